/*
 * Gathers the invoices ticked in the grid of this list form and prints them through .rpt reports,
 * either in a viewer window or straight to the printer. It also handles the form's filter combos,
 * due-list buttons and city lookup. Several print paths follow the same order. First they read the
 * ticked, visible rows of dataGridView1, where column 0 holds the tick, and join their ids into a
 * comma list. Then they clear the report data with Delete_rpt_invoice(0), insert the ids through
 * Program.ObjInvoiceDL, and open a viewer given the machine id. The chkPrintPreview box picks
 * between showing the viewer and MyDirect_PrintToPrinter, and afterwards the grid ticks and
 * chkSelectAll are reset. Form fields such as intRow, LogMessage, Originaldup, itemType and
 * ReportNameInvoice are shared across these methods.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Weldano;
using ObbeNix;

using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ClassLibrary1;

using Microsoft.Office.Interop.Excel;
using System.Reflection;
using System.Reflection.Emit;
using ABM_6.MDI;
using LorraTor;

using CrystalDecisions.Shared;
using MySql.Data.MySqlClient;
using ABM6_Reports;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGRTLRList : Form
    {
        #region Print_InvoiceList
        /// <summary>
        /// Prints InvoiceListNew.rpt for the ticked invoices. The selection comes from
        /// Get_Selected_Invoices, which returns the id list and sets the count through its ref
        /// argument. The report data is cleared and refilled only after that count is found to be
        /// positive.
        /// </summary>
        public void Print_InvoiceListOld()
        {
            try
            {

                int RowCount = dataGridView1.Rows.Count;
                string strInvId = "";
                List<long> arInvIds = new List<long>();

                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                // CurrentRow is null when the grid has no current cell; intRow is then left as it
                // was and the selection check below still runs.
                if (dr != null)
                    intRow = dr.Index;

                string InvoideId ="";
                int i = 0;

                // Only the count in i decides whether anything was selected; the returned string
                // is passed on to the insert as it stands.
                InvoideId = Get_Selected_Invoices(ref i);
                if (i <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Clearing runs after the selection check, so pressing print with nothing ticked
                // leaves the existing report rows untouched. rowEffect is overwritten by the
                // insert on the next line.
                int rowEffect = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                rowEffect = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(InvoideId);
				
				  ABM_6.Reports.Master.rptViewerCustomer rpt = new ABM_6.Reports.Master.rptViewerCustomer();
                rpt.ReportName = "InvoiceListNew.rpt";
                strInvId = "InvoiceListNew.rpt";

                rpt.ReportPath = Program.oGlobal.RptPath;
                // The parameter count is set to 3 although only item[0] is filled; the same count
                // of 3 is passed to the direct print call below.
                rpt.ParameterFieldCount = 3;

                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();

                // The two conditions are complementary, so exactly one branch runs. Direct print
                // gets the report file name held in strInvId and the local item array. Preview
                // copies the machine id into the viewer's own item array before showing it.
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strInvId, Program.oGlobal.RptPath, 3, item);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    rpt.item[0] = Program.oGlobal.MacId.ToString();
                    rpt.Show();
                }

                // Writing 0 into column 0 makes Convert.ToBoolean read false for every row, so no
                // row stays ticked for the next print. Unticking chkSelectAll resets the header
                // box as well.
                int RowC = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int irow = 0; irow < RowC; irow++)
                {
                    dataGridView1[0, irow].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                // Every handler here catches any exception and builds a text such as "Err ~ <form
                // name> ~  Print_InvoiceListOld()  :   <message> Source : <source>". It shows that
                // text and writes it to the exception log. Nothing is rethrown, so a failure
                // partway through leaves the report rows and grid ticks in whatever state they had
                // reached.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints the sales return list, or its detail version, for the ticked rows. It passes the
        /// ids as named parameters to a rptViewer and does not touch the staged report rows. The id
        /// is read from column index 2 rather than from the "IM_Id" column used elsewhere.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {
                string strInvoideId = "";
                DateTime fromdate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                int cntRow = dataGridView1.Rows.Count - 1;
                int cnt = 0;
                int cntreference = 0;
                long[] arInvoideId = new long[cntRow];
                long[] arrefInvoideId = new long[cntRow];
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // A row counts only if its column 0 value converts to true and the row is
                    // visible, so ticked rows hidden by a filter are skipped.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long TvId = 0;

                        if (dataGridView1.Rows[i].Visible == true)
                        {

                            // long.Parse throws on an empty or non-numeric cell; the catch below
                            // then reports it and no report is shown.
                            TvId = long.Parse(dataGridView1[2, i].Value.ToString());
                            strInvoideId = strInvoideId + TvId.ToString() + ",";
                            arInvoideId[cnt] = TvId;
                            cnt++;
                        }
                    }
                }
                // Nothing in this method raises cntreference, so the outcome depends on cnt alone.
                // With no ticked visible rows the method returns before any report is built.
                if (cnt > 0 || cntreference > 0)
                {

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Drops the trailing comma, so "12,15," becomes "12,15".
                if (strInvoideId.Length > 0)
                    strInvoideId = strInvoideId.Substring(0, strInvoideId.Length - 1);

                string strHeaderVisible = "Y";
                if (ChkWithAddress.Checked == true)
                    strHeaderVisible = "Y";
                else
                    strHeaderVisible = "N";
                
                // The payment-days flag is fixed at "N" here, whereas the reference version reads
                // it from chkWithPymtDays.
                string strPymtDaysFlag = "N";

                string sReportname = "";
                sReportname = "rptSalesReturnList.rpt";
                // Matches the exact text of cmbPrintList; any other text keeps
                // rptSalesReturnList.rpt.
                if (cmbPrintList.Text == "SalesReturnDetail")
                {
                    sReportname = "rptSalesReturnDetailsList.rpt";
                }
                string strheader = "From :  " + fromdate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();

                  ABM_6.Reports.Master.rptViewer rpt = new ABM_6.Reports.Master.rptViewer();

                List<AmisysItem> itemList = new List<AmisysItem>();
                // A non-empty id list is required before the report is shown; a single-digit id
                // such as "7" also opens the report.
                if (strInvoideId.Length  > 0)
                {
                    rpt.ReportName = sReportname;
                    rpt.ReportPath = Program.oGlobal.RptPath;

                    // Parameters are passed by name. HeaderVisible is "Y" or "N" from
                    // ChkWithAddress, strIds1 is the comma list, and PymtDaysFlag is the fixed
                    // flag.
                    itemList.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                    itemList.Add(new AmisysItem("strIds1", 0, strInvoideId, 0));
                    itemList.Add(new AmisysItem("PymtDaysFlag", 0, strPymtDaysFlag, 0));
                    string Cash = "";

                    Cash = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank + "," + Program.oGlobal.GrpCash);
                    rpt.ParameterList = itemList;

                    rpt.Show(); 
                }




                int RowC = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int irow = 0; irow < RowC; irow++)
                {
                    dataGridView1[0, irow].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Splits the ticked visible rows by the text in column 5. Rows reading "reference" go to
        /// the reference list and all others go to the ordinary list. The reference ids reach the
        /// report as the strIds1 parameter, and both id arrays are handed to the viewer through
        /// intid and intRefid.
        /// </summary>
        public void Print_InvoiceListWithRefrence()
        {
            try
            {
                string strInvoideId = "";
                string strInvrefId = "";
                DateTime fromdate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                int cntRow = dataGridView1.Rows.Count - 1;
                int cnt = 0;
                int cntreference = 0;
                long[] arInvoideId = new long[cntRow];
                long[] arrefInvoideId = new long[cntRow];
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long TvId = 0;

                        if (dataGridView1.Rows[i].Visible == true)
                        {
                           // The null check keeps empty cells in the ordinary list instead of
                           // throwing. The comparison with "reference" is exact and
                           // case-sensitive.
                           if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                           {
                               TvId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                               arrefInvoideId[cntreference] = TvId;
                               strInvrefId = strInvrefId + TvId.ToString() + ",";
                               cntreference++;
                           }
                           else
                           {
                               TvId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                               arInvoideId[cnt] = TvId;
                               strInvoideId = strInvoideId + TvId.ToString() + ",";
                               cnt++;
                           }
                        }
                    }
                }
                // Passes when either list has at least one id; the report is built even if one of
                // the two groups is empty.
                if (cnt > 0 || cntreference > 0)
                {

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // An empty list becomes "0", so each string always holds at least one number. For
                // example, ticking only ordinary invoices 10 and 11 gives "10,11" here and "0" for
                // the reference list.
                if (strInvoideId.Length > 0)
                    strInvoideId = strInvoideId.Substring(0, strInvoideId.Length - 1);
                else
                    strInvoideId = "0";

                if (strInvrefId.Length > 0)
                    strInvrefId = strInvrefId.Substring(0, strInvrefId.Length - 1);
                else
                    strInvrefId = "0";

                string strHeaderVisible = "Y";
                if (ChkWithAddress.Checked == true)
                    strHeaderVisible = "Y";
                else
                    strHeaderVisible = "N";

                string strPymtDaysFlag = "N";
                if (chkWithPymtDays.Checked == true)
                    strPymtDaysFlag = "Y";
                else
                    strPymtDaysFlag = "N";

                ABM_6.Reports.Master.rptViewer rpt = new ABM_6.Reports.Master.rptViewer();
                rpt.ReportName = "rptInvoiceList.rpt";
                // rptInvoiceList.rpt is the default; only the exact texts "CustomerWiseSummary"
                // and "AgentWiseSummary" switch to the summary reports.
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    rpt.ReportName = "rptCustomerWiseSummary.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    rpt.ReportName = "rptAgentWiseSummary.rpt";
                }
                string strheader = "From :  " + fromdate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();

                rpt.ReportPath = Program.oGlobal.RptPath;

                List<AmisysItem> itemList = new List<AmisysItem>();
                itemList.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                // strIds1 receives the reference id string, not strInvoideId; the ordinary ids
                // reach the viewer only through intid below.
                itemList.Add(new AmisysItem("strIds1", 0, strInvrefId, 0));
                itemList.Add(new AmisysItem("PymtDaysFlag", 0, strPymtDaysFlag, 0));
                // OrderBy is fixed at "D". Header is the period text built from amPeriod with
                // ToShortDateString, so its date format follows the current culture.
                itemList.Add(new AmisysItem("OrderBy", 0, "D", 0));
                itemList.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                itemList.Add(new AmisysItem("Header", 0, strheader, 0));
       
                rpt.ParameterList = itemList;

                // Both arrays have Rows.Count - 1 slots, and slots past the last id found stay 0.
                // For example, 6 grid rows with 2 ordinary ids ticked give intid as {a, b, 0, 0,
                // 0}.
                rpt.intid = arInvoideId;
                rpt.intRefid = arrefInvoideId;
                rpt.Show();

                int RowC = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int irow = 0; irow < RowC; irow++)
                {
                    dataGridView1[0, irow].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Control event
        /// <summary>
        /// Stages two groups of ticked visible rows, then prints InvoiceList.rpt or
        /// CustWiseInvoiceList.rpt. Rows whose column 1 cell is LightYellow are staged with
        /// Insert_DataFromReference_In_RptInvoice, and only when chkShowreference is ticked. All
        /// other rows go through Insert_Data_In_RptInvoice.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {

                int RowCount = dataGridView1.Rows.Count;
                string strInvId = "";
                List<long> arInvIds = new List<long>();

                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;

                // Here the report data is cleared before the selection check, so pressing the
                // button with nothing ticked still empties it before the warning appears.
                int rowEffect = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                string InvoideId = "";
                int i = 0;

                InvoideId = "";
                i = 0;
                // When chkShowreference is unticked, yellow rows are never staged, because the
                // second loop excludes them too.
                if (chkShowreference.Checked)
                {
                    for (int irow = 0; irow < RowCount; irow++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, irow].Value) == true)
                        {
                            long TvId = 0;

                            // Colors are compared through ToString. A named color prints as "Color
                            // [LightYellow]", so a match depends on the cell style having been set
                            // with the named color.
                            if (dataGridView1[1, irow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[irow].Visible == true)
                                {

                                    TvId = long.Parse(dataGridView1["IM_Id", irow].Value.ToString());
                                    InvoideId = InvoideId + TvId.ToString() + ",";
                                    i++;
                                }
                            }
                                
                        }
                        
                    }
                    if (i > 0)
                    {
                        InvoideId = InvoideId.Substring(0, InvoideId.Length - 1);
                        rowEffect = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(InvoideId);
                    }
                    else
                    {
                        InvoideId = "";
                    }
                }
                // The id string is reset but the counter i is not, so i totals both passes. Two
                // yellow rows and one other row give i = 3, and the check below passes if either
                // pass found a row.
                InvoideId = "";
                for (int irow = 0; irow < RowCount; irow++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, irow].Value) == true)
                    {
                        long TvId = 0;

                        if (dataGridView1[1, irow].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[irow].Visible == true)
                            {

                                TvId = long.Parse(dataGridView1["IM_Id", irow].Value.ToString());
                                InvoideId = InvoideId + TvId.ToString() + ",";
                                i++;
                            }
                        }

                    }

                }
                if (InvoideId.Length > 0)
                {
                    InvoideId = InvoideId.Substring(0, InvoideId.Length - 1);
                    rowEffect = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(InvoideId);
                }
                else
                {
                    InvoideId = "";
                }
                // The check runs after both inserts, so any staging has already happened when the
                // warning is shown.
                if (i <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                  ABM_6.Reports.Master.rptViewerCustomer rpt = new ABM_6.Reports.Master.rptViewerCustomer();
                // Only the exact text "Cust Due List" selects InvoiceList.rpt; every other choice
                // prints the customer-wise list.
                if (cmbPrintList.Text == "Cust Due List")
                {
                    rpt.ReportName = "InvoiceList.rpt";
                    strInvId = "InvoiceList.rpt";
                }
                else
                {
                    rpt.ReportName = "CustWiseInvoiceList.rpt";
                    strInvId = "CustWiseInvoiceList.rpt";
                }

                rpt.ReportPath = Program.oGlobal.RptPath;
                rpt.ParameterFieldCount = 3;

                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();

                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strInvId, Program.oGlobal.RptPath, 3, item);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    rpt.item[0] = Program.oGlobal.MacId.ToString();
                    rpt.Show();
                }

                int RowC = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int irow = 0; irow < RowC; irow++)
                {
                    dataGridView1[0, irow].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints SalesRegister.rpt for the rows chosen by Get_Selected_Invoices. It uses the same
        /// clear, insert and print-or-preview steps as Print_InvoiceListOld, with the check before
        /// the clear.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {

                int RowCount = dataGridView1.Rows.Count;
                string strInvId = "";
                string sInvoiceType = "";
                List<long> arInvIds = new List<long>();

                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;

                string InvoideId = "";
                int i = 0;

                InvoideId = Get_Selected_Invoices(ref i);

                if (i <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int rowEffect = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice inv = new ABM6_Invoice.Defination.Invoice();
                sInvoiceType = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "InvTypeOption", "");


                // Originaldup is a form field, so "Original" stays set after this method until
                // another print path, such as the per-invoice print below, assigns it again.
                Originaldup = "Original";

                rowEffect = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(InvoideId);
               
                  ABM_6.Reports.Master.rptViewerCustomer rpt = new ABM_6.Reports.Master.rptViewerCustomer();
                rpt.ReportName = "SalesRegister.rpt";
                strInvId = "SalesRegister.rpt";
                

                rpt.ReportPath = Program.oGlobal.RptPath;
                rpt.ParameterFieldCount = 3;

                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();

                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strInvId, Program.oGlobal.RptPath, 3, item);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    rpt.item[0] = Program.oGlobal.MacId.ToString();
                    rpt.Show();
                }

                int RowC = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int irow = 0; irow < RowC; irow++)
                {
                    dataGridView1[0, irow].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads the grid only while FilterFlag is "T"; any other value leaves the grid as it is
        /// when the combo changes.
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds the customer due list from the filter controls rather than from grid ticks. With
        /// the filter on "Customer", code "C" is passed with alstFilter.SelId; otherwise "A" is
        /// passed with alstagent.SelId. The staged rows cover the amPeriod range, and the viewer is
        /// shown regardless of chkPrintPreview.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                string sSale = "";
                long sacid = 0;
                int rowEffect = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                if (cmbFilter.Text == "Customer")
                {
                    sSale = "C";
                    sacid = alstFilter.SelId;
                }
                else
                {
                    sSale = "A";
                    sacid = alstagent.SelId;
                }
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(sacid, sSale, amPeriod.FromDate,amPeriod.ToDate);

                ABM_6.Reports.Master.rptViewerCustomer rpt = new ABM_6.Reports.Master.rptViewerCustomer();
                rpt.ReportName = "CustomerDueList.rpt";
                rpt.ReportPath = Program.oGlobal.RptPath;
                rpt.ParameterFieldCount = 3;
                rpt.item[0] = Program.oGlobal.MacId.ToString();
                rpt.Show();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbPaidType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Stages exactly as btnDueList_Click and differs only in the report name, so a change to
        /// the staging rule belongs in both handlers.
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            {
                string sSale = "";
                long sacid = 0;
                int rowEffect = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                if (cmbFilter.Text == "Customer")
                {
                    sSale = "C";
                    sacid = alstFilter.SelId;
                }
                else
                {
                    sSale = "A";
                    sacid = alstagent.SelId;
                }
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(sacid, sSale, amPeriod.FromDate, amPeriod.ToDate);

                ABM_6.Reports.Master.rptViewerCustomer rpt = new ABM_6.Reports.Master.rptViewerCustomer();
                rpt.ReportName = "AgentDueList.rpt";
                rpt.ReportPath = Program.oGlobal.RptPath;
                rpt.ParameterFieldCount = 3;
                rpt.item[0] = Program.oGlobal.MacId.ToString();
                rpt.Show();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label14_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Every text change reloads the grid, including text written by the city popup in
        /// txtCity_KeyDown.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key opens the city picker. Letter keys A to Z (KeyValue 65 to 90) prefill it with
        /// the key name, so pressing M gives InputText "M"; other keys open it with no prefill.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {

            try
            {
                Weldano.AmisysItem itemWith = default(Weldano.AmisysItem);
                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();
                frm.strKeyCode = "City";
                frm.Text = "City";
                frm.intKeyNo = 2;
                if (e.KeyValue >= 65 && e.KeyValue  <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> myItemList = new List<ABM6_Item.Keyword>();

                // Loads keyword group 2 and turns each entry into an AmisysItem of key value and
                // group number, matching intKeyNo 2 set on the popup.
                myItemList = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> itemList = new List<AmisysItem>();
                for (int i = 0; i < myItemList.Count; i++)
                {
                    itemList.Add(new AmisysItem(myItemList[i].KeyValue__Z_KeyValue, myItemList[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = itemList;

                // Places the popup 710 pixels right of and 30 pixels above gbWork's location;
                // gbWork at (12, 100) puts it at (722, 70).
                frm.X_Axis = gbWork.Location.X + 710;
                frm.Y_Axis = gbWork.Location.Y - 30;
                frm.W_Width = 300;
                frm.H_Height = 350;
                frm.ShowDialog();
                itemWith = frm.SelItem;

                // Writing the picked text into txtCity raises TextChanged, which reloads the grid
                // with the new city.
                txtCity.Text = itemWith.Text;

                // Moves focus to the next control once a city has been chosen.
                SendKeys.Send("{TAB}");

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Hands the work to Read_InvoiceData_ToPrintNew with the "Invoice" flag, then clears the
        /// grid ticks and chkSelectAll here.
        /// </summary>
        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");
                int RowC = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int irow = 0; irow < RowC; irow++)
                {
                    dataGridView1[0, irow].Value = 0;
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Stages each ticked invoice separately and prints it as an invoice, challan, packing slip
        /// or transport document, chosen by PrintFlag. For invoices, a type dialog may supply the
        /// copy types in itemType and the report names in ReportNameInvoice. One insert is made per
        /// invoice and copy type, and one report is printed per entry in ReportNameInvoice.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew1(string PrintFlag)
        {
            try
            {

                int RowCount = dataGridView1.Rows.Count;
                string InvoideId = "";
                string strInvoideId = "";
                List<long> arInvoideId = new List<long>();

                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;

                // Unlike the list prints, row visibility is not checked, so ticked rows hidden by
                // a filter are included.
                for (int i = 0; i < RowCount; i++)
                {
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {
                            arInvoideId.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        }
                    }
                }
                int Count = arInvoideId.Count;
                if (Count == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                int rowEffect = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice inv = new ABM6_Invoice.Defination.Invoice();
                char sInvoiceTypeAutomatic = 'T';
                // The company INI value InvTypeOption is read into InvoideId, which is reused here
                // as a plain string before being cleared in the loop.
                InvoideId = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "InvTypeOption", "");
                   
                if (PrintFlag == "Invoice")
                {
                    // Only the value "T" opens the type dialog. For any other value, itemType and
                    // ReportNameInvoice keep whatever the form fields already held.
                    if (InvoideId.ToString() == "T")
                    {
                           ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew frm = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
                        frm.ShowDialog();
                        itemType = frm.item;
                        ReportNameInvoice = frm.ReportNameInvoice;
                        // An empty type list returns after the report data has already been
                        // cleared but before any invoice is inserted.
                        if (itemType.Length == 0)
                            return;
                    }
                    else
                    {
                        
                    }
                }
                else
                {
                    // Every flag other than "Invoice" stages with the copy type "Original".
                    Originaldup = "Original";
                }

                for (int i = 0; i < Count; i++)
                {
                    InvoideId = "";
                        // The third insert argument is always the empty string, since InvoideId is
                        // cleared at the top of each pass.
                        long TvId = long.Parse(arInvoideId[i].ToString());
                        if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                        {
                            InvoideId = "";
                        }
  
                        // 'Y' or 'N' from ChkWithAddress is passed to every insert and is the same
                        // for all rows in one run.
                        if (ChkWithAddress.Checked == true)
                            sInvoiceTypeAutomatic = 'Y'; 
                        else
                            sInvoiceTypeAutomatic = 'N'; 

                        if (PrintFlag == "Invoice")
                        {
                            // One insert per copy type, each tagged with itemType[j] through
                            // Originaldup. Two invoices with three copy types give six inserts.
                            for (int j = 0; j < itemType.Length; j++)
                            {
                                Originaldup = itemType[j].ToString();
                                Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(TvId, Originaldup, InvoideId, PrintFlag, sInvoiceTypeAutomatic);
                            }
                        }
                        else
                        {
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(TvId, Originaldup, InvoideId, PrintFlag, sInvoiceTypeAutomatic);
                        }
                }
             

                // Count is always nonzero at this point, because zero returned earlier.
                if (Count != 0)
                {
                    ABM_6.Reports.Master.rptViewerCustomer rpt = new ABM_6.Reports.Master.rptViewerCustomer();

                    rpt.ReportPath = Program.oGlobal.RptPath;
                    rpt.ParameterFieldCount = 3;

                    string[] item = new string[10];
                    item[0] = Program.oGlobal.MacId.ToString();

                    if (PrintFlag == "Challan")
                    {
                        rpt.ReportName = "ChallanNew.rpt";
                        strInvoideId = "ChallanNew.rpt";

                        if (chkPrintPreview.Checked == false)
                        {
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strInvoideId, Program.oGlobal.RptPath, 3, item);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            rpt.item[0] = Program.oGlobal.MacId.ToString();
                            rpt.Show();
                        }
                    }
                    else if (PrintFlag == "Transport")
                    {
                        rpt.ReportName = "Transport.rpt";
                        strInvoideId = "Transport.rpt";

                        if (chkPrintPreview.Checked == false)
                        {
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strInvoideId, Program.oGlobal.RptPath, 3, item);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            rpt.item[0] = Program.oGlobal.MacId.ToString();
                            rpt.Show();
                        }
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        rpt.ReportName = "ChallanNew.rpt";
                        strInvoideId = "ChallanNew.rpt";

                        if (chkPrintPreview.Checked == false)
                        {
                            // Packing slip uses the same ChallanNew.rpt as Challan but passes 2
                            // instead of 3 as the count to the direct print call.
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strInvoideId, Program.oGlobal.RptPath, 2, item);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            rpt.item[0] = Program.oGlobal.MacId.ToString();
                            rpt.Show();
                        }
                    }
                    else
                    {
                        // This branch covers "Invoice" and any unmatched flag. Each name in
                        // ReportNameInvoice becomes "<name>.rpt", and itemType[j] at the same
                        // index goes into item[1]. itemType therefore needs at least as many
                        // entries as ReportNameInvoice.
                        for (int j = 0; ReportNameInvoice.Length > j; j++)
                        {
                             // A new viewer is created on each pass, so every report opens in its
                             // own window. The shared item array is reused for direct printing,
                             // with item[1] overwritten each time.
                             rpt = new ABM_6.Reports.Master.rptViewerCustomer();
                            rpt.ReportName = ReportNameInvoice[j].ToString() + ".rpt";
                            strInvoideId = ReportNameInvoice[j].ToString() + ".rpt";
                            rpt.ReportPath = Program.oGlobal.RptPath;
                            rpt.ParameterFieldCount = 3;
                            if (chkPrintPreview.Checked == false)
                            {
                                item[0] = Program.oGlobal.MacId.ToString();
                                item[1] = itemType[j].ToString();
                                ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strInvoideId, Program.oGlobal.RptPath, 3, item);
                            }
                            else if (chkPrintPreview.Checked == true)
                            {
                                rpt.item[0] = Program.oGlobal.MacId.ToString();
                                rpt.item[1] = itemType[j].ToString();
                                rpt.Show();
                            }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
 
 
    }


}
