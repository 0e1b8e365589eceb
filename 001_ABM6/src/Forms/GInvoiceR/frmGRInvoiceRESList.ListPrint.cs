/*
 * Builds and opens invoice-list, sales-register, sales-return, due-list and invoice/challan print
 * reports from the rows ticked in dataGridView1, and holds the grid-refresh and city-picker
 * handlers. Several print paths follow one order: collect the IM_Id values of ticked rows into a
 * comma-separated string, empty the staging data through
 * Program.ObjInvoiceDL.Delete_rpt_invoice(0), refill it with one of the Insert_* calls, then print
 * a named .rpt from Program.oGlobal.RptPath directly or show a viewer, as chkPrintPreview decides.
 * The viewers receive Program.oGlobal.MacId as their first item. The methods share form fields
 * such as intRow, Originaldup, itemType, ReportNameInvoice, FilterFlag and LogMessage, and each
 * non-empty one reports exceptions through a message box and the exception log.
 */
#region Using
using System;
using System.Collections.Generic;
using ObbeNix;
using System.Reflection;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Drawing;
using ABM6_Invoice.Defination;
using ABM6_Item;
using ABM6_Invoice.DataLayer;
using Weldano;
using ABM6_Account;
using LorraTor;
using ABM6_Challan;
using ABM6_Challan.Defination;
using ABM6_Challan.DataLayer;
using Excel = Microsoft.Office.Interop.Excel;
using ABM_6.Reports.Master;
using ABM6_Reports;
using ExpandableGridView;
using ABM6_Complaint;
using ABM6_Complaint.Defination;
using ABM_6.Properties;
using ClassLibrary1;
using CrystalDecisions.CrystalReports.Engine;
using ABM6_Item.Defination;
using ABM6_Item.DataLayer;
#endregion
namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGRInvoiceRESList : Form
    {
        /// <summary>
        /// Prints InvoiceListNew.rpt for the invoices returned by Get_Selected_Invoices; the
        /// invoice ids travel only through the staging insert, since the report is handed nothing
        /// but the MacId value.
        /// </summary>
        public void Print_InvoiceListOld()
        {
            try
            {
                int intRefRowCnt = dataGridView1.Rows.Count;
                string InvoiceIds = "";
                List<long> InvoiceIdsList = new List<long>();
                System.Windows.Forms.DataGridViewRow row = new System.Windows.Forms.DataGridViewRow();
                // If the grid has no current row, row is null and reading Index throws, which the
                // catch below reports before anything is staged.
                row = dataGridView1.CurrentRow;
                intRow = row.Index;
                string strOrderId = "";
                int SelCnt = 0;
                // Get_Selected_Invoices returns the id string and sets SelCnt through ref; a count
                // of zero or less warns and returns before the staging data is touched.
                strOrderId = Get_Selected_Invoices(ref SelCnt);
                if (SelCnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message",
                                          MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The delete must run before the insert so rows staged by an earlier print don't
                // end up in this report.
                int retdelete = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                retdelete = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strOrderId);

                Reports.Master.rptViewerCustomer rptView = new Reports.Master.rptViewerCustomer();
                rptView.ReportName = "InvoiceListNew.rpt";
                InvoiceIds = "InvoiceListNew.rpt";
                rptView.ReportPath = Program.oGlobal.RptPath;
                // pr has ten slots but only pr[0] is filled; the other slots stay null when pr is
                // passed to the direct print with a count of 3.
                rptView.ParameterFieldCount = 3;
                string[] pr = new string[10];
                pr[0] = Program.oGlobal.MacId.ToString();
                // With preview unchecked the static MyDirect_PrintToPrinter prints the report
                // named in InvoiceIds; otherwise the viewer instance gets item[0] and is shown.
                if (chkPrintPreview.Checked == false)
                    Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(InvoiceIds, Program.oGlobal.RptPath, 3, pr);
                else if (chkPrintPreview.Checked == true)
                {
                    rptView.item[0] = Program.oGlobal.MacId.ToString();
                    rptView.Show();
                }
                // Writing 0 into every checkbox cell untick all rows, because Convert.ToBoolean(0)
                // is false, so the next print starts with no selection.
                int irow = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < irow; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                // Produces text like "Err ~ <form name> ~  Print_InvoiceListOld()  :   <message>
                // Source : <source>", which is shown to the user and then written to the exception
                // log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Opens a sales-return list report whose invoice ids are passed as the strIds1 parameter
        /// instead of through the staging data; cmbPrintList picks the summary or detail layout.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {
                string InvoiceIds = "";
                DateTime Dt_FromDate = amPeriod.FromDate;
                DateTime Dt_ToDate = amPeriod.ToDate;

                // Both arrays are sized one below the row count, so at most Rows.Count - 1 ticked
                // visible rows fit in aiids; with zero rows the size is -1 and the allocation
                // throws into the catch.
                int intRefRowCnt = dataGridView1.Rows.Count - 1;
                int Cnt = 0;
                int Cnt1 = 0;
                long[] aiids = new long[intRefRowCnt];
                long[] RaIids = new long[intRefRowCnt];

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {

                    // Column 0 is the tick box; Convert.ToBoolean returns false for a null cell
                    // and for the 0 written when the selection is cleared.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true) //Chkbox
                    {
                        long SIm_Id = 0;
                        // Ticked rows that are hidden are skipped, so only rows currently shown in
                        // the grid are printed.
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // The id is read by position from column 2 here; a null cell makes
                            // ToString throw and a non-numeric value makes long.Parse throw, both
                            // ending in the catch.
                            SIm_Id = long.Parse(dataGridView1[2, i].Value.ToString());
                            // Each id is followed by a comma, for example 12 then 15 gives
                            // "12,15,", which the Substring below trims to "12,15".
                            InvoiceIds = InvoiceIds + SIm_Id.ToString() + ",";
                            aiids[Cnt] = SIm_Id;
                            Cnt++;

                        }

                    }


                }

                // With no ticked visible row the user is warned and no report is built.
                if (!(Cnt > 0 || Cnt1 > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (InvoiceIds.Length > 0)
                {
                    InvoiceIds = InvoiceIds.Substring(0, InvoiceIds.Length - 1);
                }

                // headerFlag is "Y" when ChkWithAddress is ticked and "N" otherwise; the
                // payment-days flag is fixed at "N" in this method.
                string headerFlag = "Y";
                if (ChkWithAddress.Checked == true)
                    headerFlag = "Y";
                else
                    headerFlag = "N";
                string Pymtdaysflg = "N";

                string Reportname = "";
                Reportname = "rptSalesReturnList.rpt";
                // The default is rptSalesReturnList.rpt; only the exact text "SalesReturnDetail"
                // switches to the detail report, since the comparison is case-sensitive.
                if (cmbPrintList.Text == "SalesReturnDetail")
                {
                    Reportname = "rptSalesReturnDetailsList.rpt";
                }

                string DateLbl = "From :  " + Dt_FromDate.ToShortDateString() + "   To :  " + Dt_ToDate.ToShortDateString();
                rptViewer rptView = new rptViewer();
                List<AmisysItem> parlst = new List<AmisysItem>();
                if (InvoiceIds.Length > 0)
                {
                    rptView.ReportName = Reportname;
                    rptView.ReportPath = Program.oGlobal.RptPath;

                    // These three named entries become the viewer's ParameterList, carrying the
                    // header flag, the joined ids and the payment-days flag.
                    parlst.Add(new AmisysItem("HeaderVisible", 0, headerFlag, 0));
                    parlst.Add(new AmisysItem("strIds1", 0, InvoiceIds, 0));
                    parlst.Add(new AmisysItem("PymtDaysFlag", 0, Pymtdaysflg, 0));
                    string Accids = "";
                    Accids = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());
                    rptView.ParameterList = parlst;

                    rptView.Show();
                }

                // Clears the tick boxes the same way as the other print methods, even when no
                // report was shown.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Splits the ticked visible rows by the text in column 5: rows marked "reference" go to
        /// InvoiceIds and RaIids, all others to InvoiceIIds and aiids. InvoiceIds is passed as
        /// strIds1, and both arrays are handed to the viewer through intid and intRefid.
        /// </summary>
        public void Print_InvoiceListWithRefrence()
        {
            try
            {
                string InvoiceIds = "";
                string InvoiceIIds = "";
                DateTime Dt_FromDate = amPeriod.FromDate;
                DateTime Dt_ToDate = amPeriod.ToDate;

                int intRefRowCnt = dataGridView1.Rows.Count - 1;
                int Cnt = 0;
                int Cnt1 = 0;
                long[] aiids = new long[intRefRowCnt];
                long[] RaIids = new long[intRefRowCnt];

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true) //Chkbox
                    {
                        long SIm_Id = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // The null check keeps rows with an empty column 5 from throwing;
                            // those rows, and any text other than lowercase "reference", fall into
                            // the non-reference group.
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                SIm_Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                RaIids[Cnt1] = SIm_Id;
                                InvoiceIds = InvoiceIds + SIm_Id.ToString() + ",";
                                Cnt1++;
                            }
                            else
                            {
                                SIm_Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                aiids[Cnt] = SIm_Id;
                                InvoiceIIds = InvoiceIIds + SIm_Id.ToString() + ",";
                                Cnt++;
                            }
                        }
                    }
                }

                if (!(Cnt > 0 || Cnt1 > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // An empty list is replaced by "0" so neither id string is ever empty; for
                // example, ticking only non-reference rows sends strIds1 as "0".
                if (InvoiceIds.Length > 0)
                {
                    InvoiceIds = InvoiceIds.Substring(0, InvoiceIds.Length - 1);
                }
                else
                    InvoiceIds = "0";
                if (InvoiceIIds.Length > 0)
                {
                    InvoiceIIds = InvoiceIIds.Substring(0, InvoiceIIds.Length - 1);
                }
                else
                    InvoiceIIds = "0";

                string headerFlag = "Y";
                if (ChkWithAddress.Checked == true)
                    headerFlag = "Y";
                else
                    headerFlag = "N";
                string Pymtdaysflg = "N";
                // Unlike Print_InvoiceListNew, the payment-days flag here follows chkWithPymtDays.
                if (chkWithPymtDays.Checked == true)
                    Pymtdaysflg = "Y";
                else
                    Pymtdaysflg = "N";

                rptViewer rptView = new rptViewer();
                // rptInvoiceList.rpt is used unless cmbPrintList reads exactly
                // "CustomerWiseSummary" or "AgentWiseSummary".
                rptView.ReportName = "rptInvoiceList.rpt";
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    rptView.ReportName = "rptCustomerWiseSummary.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    rptView.ReportName = "rptAgentWiseSummary.rpt";
                }
                // ToShortDateString follows the current culture, so the "Header" parameter text
                // changes format with the machine's regional settings.
                string DateLbl = "From :  " + Dt_FromDate.ToShortDateString() + "   To :  " + Dt_ToDate.ToShortDateString();

                rptView.ReportPath = Program.oGlobal.RptPath;

                List<AmisysItem> parlst = new List<AmisysItem>();

                parlst.Add(new AmisysItem("HeaderVisible", 0, headerFlag, 0));
                parlst.Add(new AmisysItem("strIds1", 0, InvoiceIds, 0));
                parlst.Add(new AmisysItem("PymtDaysFlag", 0, Pymtdaysflg, 0));


                // OrderBy is fixed at "D" and CurrentYear comes from Program.CurrentYear for every
                // layout.
                parlst.Add(new AmisysItem("OrderBy", 0, "D", 0));
                parlst.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                parlst.Add(new AmisysItem("Header", 0, DateLbl, 0));
                rptView.ParameterList = parlst;

                // The arrays keep their full length of Rows.Count - 1, so slots beyond Cnt or Cnt1
                // reach the viewer as 0.
                rptView.intid = aiids;
                rptView.intRefid = RaIids;
                rptView.Show();

                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Stages ticked rows in two groups: when chkShowreference is ticked, rows whose column 1
        /// back colour is LightYellow go through Insert_DataFromReference_In_RptInvoice, and then
        /// all other ticked visible rows go through Insert_Data_In_RptInvoice. The report is then
        /// chosen by cmbPrintList.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
                int intRefRowCnt = dataGridView1.Rows.Count;
                string InvoiceIds = "";
                List<long> InvoiceIdsList = new List<long>();
                System.Windows.Forms.DataGridViewRow row = new System.Windows.Forms.DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;

                // The staging data is emptied before the selection check, so even the "Please
                // Select" exit leaves it cleared.
                int retdelete = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                string strOrderId = "";
                int SelCnt = 0;
                strOrderId = "";
                if (chkShowreference.Checked == true)
                {
                    for (int i = 0; i < intRefRowCnt; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {
                            long SIm_Id = 0;

                            // Colours are compared as strings, so only cells whose style was set
                            // from the named LightYellow match; a colour built from the same ARGB
                            // values prints differently and is treated as a normal row.
                            if (dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible == true)
                                {
                                    SIm_Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    strOrderId = strOrderId + SIm_Id.ToString() + ",";
                                    SelCnt++;
                                }
                            }
                        }
                    }
                    // SelCnt is not reset after this block and keeps counting in the second loop,
                    // so two yellow rows and three other rows give a total of 5 at the check
                    // below.
                    if (SelCnt > 0)
                    {
                        strOrderId = strOrderId.Substring(0, strOrderId.Length - 1);
                        retdelete = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strOrderId);
                    }
                    else
                        strOrderId = "";
                }

                // Resetting strOrderId keeps the reference ids out of the second list.
                strOrderId = "";
                for (int i = 0; i < intRefRowCnt; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long SIm_Id = 0;

                        // When chkShowreference is unchecked, yellow rows are skipped by both
                        // loops and never printed.
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                SIm_Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strOrderId = strOrderId + SIm_Id.ToString() + ",";
                                SelCnt++;
                            }
                        }
                    }
                }

                if (strOrderId.Length > 0)
                {
                    strOrderId = strOrderId.Substring(0, strOrderId.Length - 1);
                    retdelete = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strOrderId);
                }
                else
                    strOrderId = "";
                // This check comes after the inserts, but with nothing ticked both id strings are
                // empty and no insert has run.
                if (SelCnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message",
                                          MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                ABM_6.Reports.Master.rptViewerCustomer rptView = new ABM_6.Reports.Master.rptViewerCustomer();
                // The exact text "Cust Due List" selects InvoiceList.rpt and any other text
                // selects CustWiseInvoiceList.rpt; InvoiceIds holds that file name for the direct
                // print call.
                if (cmbPrintList.Text == "Cust Due List")
                {
                    rptView.ReportName = "InvoiceList.rpt";
                    InvoiceIds = "InvoiceList.rpt";
                }
                else
                {
                    rptView.ReportName = "CustWiseInvoiceList.rpt";
                    InvoiceIds = "CustWiseInvoiceList.rpt";
                }
                rptView.ReportPath = Program.oGlobal.RptPath;
                rptView.ParameterFieldCount = 3;

                string[] pr = new string[10];
                pr[0] = Program.oGlobal.MacId.ToString();
                if (chkPrintPreview.Checked == false)
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(InvoiceIds, Program.oGlobal.RptPath, 3, pr);
                else if (chkPrintPreview.Checked == true)
                {
                    rptView.item[0] = Program.oGlobal.MacId.ToString();
                    rptView.Show();
                }

                int irow = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < irow; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Prints SalesRegister.rpt for the invoices from Get_Selected_Invoices through the same
        /// staging, direct-print and preview steps as Print_InvoiceListOld.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {
                int intRefRowCnt = dataGridView1.Rows.Count;
                string InvoiceIds = "";
                string ReportNm = "";
                List<long> InvoiceIdsList = new List<long>();
                System.Windows.Forms.DataGridViewRow row = new System.Windows.Forms.DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;

                string strOrderId = "";
                int SelCnt = 0;
                strOrderId = Get_Selected_Invoices(ref SelCnt);
                if (SelCnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message",
                                          MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                // Here the selection check runs before the delete, so cancelling with nothing
                // ticked leaves earlier staged rows in place.
                int retdelete = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice frmobj = new ABM6_Invoice.Defination.Invoice();



                // Reads the DBSalesRGInvoiceList / InvTypeOption entry from the company INI and
                // sets the shared Originaldup field to "Original" before staging.
                InvoiceIds = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "InvTypeOption", "");
                Originaldup = "Original";

                retdelete = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strOrderId);

                Reports.Master.rptViewerCustomer rptView = new Reports.Master.rptViewerCustomer();

                rptView.ReportName = "SalesRegister.rpt";
                ReportNm = "SalesRegister.rpt";

                rptView.ReportPath = Program.oGlobal.RptPath;
                rptView.ParameterFieldCount = 3;

                string[] pr = new string[10];
                pr[0] = Program.oGlobal.MacId.ToString();
                if (chkPrintPreview.Checked == false)
                    Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportNm, Program.oGlobal.RptPath, 3, pr);
                else if (chkPrintPreview.Checked == true)
                {
                    rptView.item[0] = Program.oGlobal.MacId.ToString();
                    rptView.Show();
                }

                int irow = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < irow; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The grid is refilled only while FilterFlag is "T"; any other value leaves the grid
        /// unchanged when the selection changes.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Ignores the grid ticks: it stages due data for one customer or agent over the amPeriod
        /// dates and always opens CustomerDueList.rpt in the viewer, whatever chkPrintPreview says.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                string custagent = "";
                long strid = 0;
                int retdelete = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                // The exact text "Customer" uses the id selected in alstFilter with "C"; any other
                // text uses alstagent with "A".
                if (cmbFilter.Text == "Customer")
                {
                    custagent = "C";
                    strid = alstFilter.SelId;
                }
                else
                {
                    custagent = "A";
                    strid = alstagent.SelId;
                }

                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(strid, custagent, amPeriod.FromDate, amPeriod.ToDate);

                ABM_6.Reports.Master.rptViewerCustomer rptView = new ABM_6.Reports.Master.rptViewerCustomer();
                rptView.ReportName = "CustomerDueList.rpt";
                rptView.ReportPath = Program.oGlobal.RptPath;
                rptView.ParameterFieldCount = 3;
                rptView.item[0] = Program.oGlobal.MacId.ToString();
                rptView.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Follows the same FilterFlag rule as cmbSales_SelectedIndexChanged.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Stages due data exactly as btnDueList_Click does, but opens AgentDueList.rpt.
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            {
                string custagent = "";
                long strid = 0;
                int retdelete = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                if (cmbFilter.Text == "Customer")
                {
                    custagent = "C";
                    strid = alstFilter.SelId;
                }
                else
                {
                    custagent = "A";

                    strid = alstagent.SelId;
                }

                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(strid, custagent, amPeriod.FromDate, amPeriod.ToDate);

                ABM_6.Reports.Master.rptViewerCustomer rptView = new ABM_6.Reports.Master.rptViewerCustomer();
                rptView.ReportName = "AgentDueList.rpt";
                rptView.ReportPath = Program.oGlobal.RptPath;
                rptView.ParameterFieldCount = 3;
                rptView.item[0] = Program.oGlobal.MacId.ToString();
                rptView.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label14_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Unlike the combo handlers, this refills the grid on every text change without checking
        /// FilterFlag, including the assignment made by txtCity_KeyDown.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
        {

            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Any key pressed in txtCity opens a list of group-2 keywords. The chosen text replaces
        /// the box contents, which triggers the TextChanged reload, and a TAB moves focus onward.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem selItem;
                MDI.frmList frm = new MDI.frmList();

                frm.strKeyCode = "City";
                frm.Text = "City";
                frm.intKeyNo = 2;
                // Key values 65 to 90 are the letter keys, so pressing K pre-fills the list's
                // input with "K"; other keys open the list with no input.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    frm.InputText = e.KeyCode.ToString();

                List<Keyword> items = new List<Keyword>();
                items = Program.ObjKeywordDL.FillList(2);

                List<AmisysItem> items1 = new List<AmisysItem>();
                for (int i = 0; i < items.Count; i++)
                {
                    // Each keyword becomes an AmisysItem made from KeyValue__Z_KeyValue and
                    // GrpNo__Z_GrpNo.
                    items1.Add(new AmisysItem(items[i].KeyValue__Z_KeyValue, items[i].GrpNo__Z_GrpNo));

                }
                frm.Myitems = items1;
                // The list is placed relative to gbWork, 710 pixels right of it and 30 above, with
                // a fixed size of 300 by 350.
                frm.X_Axis = this.gbWork.Location.X + 710;
                frm.Y_Axis = this.gbWork.Location.Y - 30;
                frm.W_Width = 300;
                frm.H_Height = 350;
                frm.ShowDialog();

                selItem = frm.SelItem;
                txtCity.Text = selItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Delegates to Read_InvoiceData_ToPrintNew with "Invoice" and then clears the ticks; if
        /// that call throws, the catch skips the clearing.
        /// </summary>
        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");
                int irow = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < irow; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Collects the IM_Id of every ticked row, empties the staging data and stages each invoice
        /// through InsertData_FromInvoice_ToRptInvoice. For "Invoice" it stages one copy per entry
        /// in itemType; for other flags it stages one "Original" copy. PrintFlag then selects the
        /// report.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew1(string PrintFlag)
        {
            try
            {
                int rows = dataGridView1.Rows.Count;
                string strOrderId = "";
                string ReportNm = "";
                List<long> InvoiceIdsList = new List<long>();
                System.Windows.Forms.DataGridViewRow row = new System.Windows.Forms.DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;

                for (int i = 0; i < rows; i++)
                {
                    // There is no Visible check here, so ticked rows hidden by a filter are
                    // printed too.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        InvoiceIdsList.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                    }
                }
                int RowCount = InvoiceIdsList.Count;

                if (RowCount == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); return;
                }
                int retdelete = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice frmobj = new ABM6_Invoice.Defination.Invoice();
                char headerFlag = 'T';
                // When the INI option is "T", frmInvoiceMultiTypeNew sets the shared itemType and
                // ReportNameInvoice fields; otherwise both keep their current values.
                strOrderId = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (strOrderId.ToString() == "T")
                    {
                        ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew frm = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
                        frm.ShowDialog();
                        itemType = frm.item;
                        ReportNameInvoice = frm.ReportNameInvoice;
                        // An empty itemType returns after the staging data has already been
                        // cleared.
                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                    else
                    {

                    }
                }
                else
                {
                    // Any flag other than "Invoice" stages every row as "Original".
                    Originaldup = "Original";
                }

                for (int i = 0; i < RowCount; i++)
                {
                    // chId stays empty for every flag, and the Challan/Packing Slip branch below
                    // has no body.
                    string chId = "";
                    long IM_invId = long.Parse(InvoiceIdsList[i].ToString());
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                    }
                    // headerFlag is the char 'Y' or 'N' from ChkWithAddress; it is the same on
                    // every pass.
                    if (ChkWithAddress.Checked == true)
                        headerFlag = 'Y';
                    else
                        headerFlag = 'N';
                    // Each invoice is staged once per copy type, so two invoices with three
                    // itemType entries make six inserts.
                    if (PrintFlag == "Invoice")
                    {
                        for (int j = 0; j < itemType.Length; j++)
                        {
                            Originaldup = itemType[j].ToString();

                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(IM_invId, Originaldup, chId, PrintFlag, headerFlag);

                        }
                    }
                    else
                    {

                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(IM_invId, Originaldup, chId, PrintFlag, headerFlag);
                    }
                }
                if (RowCount != 0)
                {
                    Reports.Master.rptViewerCustomer rptView = new Reports.Master.rptViewerCustomer();
                    rptView.ReportPath = Program.oGlobal.RptPath;
                    rptView.ParameterFieldCount = 3;
                    string[] pr = new string[10];
                    pr[0] = Program.oGlobal.MacId.ToString();
                    // "Challan" and "Packing Slip" both use ChallanNew.rpt, but the direct print
                    // for a packing slip passes 2 where the others pass 3. "Transport" uses
                    // Transport.rpt, and any other flag, "Invoice" included, falls to the loop
                    // below.
                    if (PrintFlag == "Challan")
                    {
                        rptView.ReportName = "ChallanNew.rpt";
                        ReportNm = "ChallanNew.rpt";
                        if (chkPrintPreview.Checked == false)
                            Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportNm, Program.oGlobal.RptPath, 3, pr);
                        else if (chkPrintPreview.Checked == true)
                        {
                            rptView.item[0] = Program.oGlobal.MacId.ToString();
                            rptView.Show();
                        }
                    }
                    else if (PrintFlag == "Transport")
                    {
                        rptView.ReportName = "Transport.rpt";
                        ReportNm = "Transport.rpt";
                        if (chkPrintPreview.Checked == false)
                            Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportNm, Program.oGlobal.RptPath, 3, pr);
                        else if (chkPrintPreview.Checked == true)
                        {
                            rptView.item[0] = Program.oGlobal.MacId.ToString();
                            rptView.Show();
                        }
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        rptView.ReportName = "ChallanNew.rpt";
                        ReportNm = "ChallanNew.rpt";
                        if (chkPrintPreview.Checked == false)
                            Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportNm, Program.oGlobal.RptPath, 2, pr);
                        else if (chkPrintPreview.Checked == true)
                        {
                            rptView.item[0] = Program.oGlobal.MacId.ToString();
                            rptView.Show();
                        }
                    }
                    else
                    {
                        // ReportNameInvoice[i] is paired with itemType[i] by index, for example
                        // "A" with its copy type printing A.rpt, so itemType needs at least as
                        // many entries as ReportNameInvoice. Each report gets MacId in slot 0 and
                        // its copy type in slot 1.
                        for (int i = 0; ReportNameInvoice.Length > i; i++)
                        {
                            // A new viewer is created for each report, so each preview opens as a
                            // separate window.
                            rptView = new Reports.Master.rptViewerCustomer();
                            rptView.ReportName = ReportNameInvoice[i].ToString() + ".rpt";
                            ReportNm = ReportNameInvoice[i].ToString() + ".rpt";
                            rptView.ReportPath = Program.oGlobal.RptPath;
                            rptView.ParameterFieldCount = 3;
                            if (chkPrintPreview.Checked == false)
                            {
                                pr[0] = Program.oGlobal.MacId.ToString();
                                pr[1] = itemType[i].ToString();
                                Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportNm, Program.oGlobal.RptPath, 3, pr);

                            }
                            else if (chkPrintPreview.Checked == true)
                            {
                                rptView.item[0] = Program.oGlobal.MacId.ToString();
                                rptView.item[1] = itemType[i].ToString();
                                rptView.Show();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
