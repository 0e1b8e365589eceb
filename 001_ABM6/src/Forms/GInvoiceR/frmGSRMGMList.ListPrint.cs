/*
 * Prints and previews lists of the invoices ticked in dataGridView1, and handles a few filter and
 * picker events on the same form. Several print paths follow one order. They collect the ids of
 * ticked, visible rows, clear the staging data with Delete_rpt_invoice(0), stage the chosen ids
 * through an ObjInvoiceDL insert, and then either print the report directly or open a
 * rptViewerCustomer preview. In both cases the machine id is the first report value.
 * Print_InvoiceListNew and Print_InvoiceListWithRefrence instead hand the ids to a rptViewer as
 * parameters. The form fields intRow, Originaldup, itemType and ReportNameInvoice are shared with
 * the rest of the class.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using Weldano;

using ABM_6.Reports.Master;

using ABM6_Reference.Defination;

using ABM6_Voucher.Defination;

using IxveRix.Defination;

using ABM6_Invoice.Defination;

using ClassLibrary1;
using System.Reflection;
using ABM6_Item;
using System.Net.NetworkInformation;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRMGMList : Form
    {
        /// <summary>
        /// Prints the InvoiceListNew report for the invoices returned by Get_Selected_Invoices. The
        /// report gets no id parameter: it is opened only after the selected ids have been staged
        /// with Insert_Data_In_RptInvoice.
        /// </summary>
        public void Print_InvoiceListOld()
        {
            try
            {
                int rowCnt = dataGridView1.Rows.Count;
                string ReportName = "";
                List<long> intSalesId = new List<long>();
                DataGridViewRow oRow = new DataGridViewRow();

                // Reading CurrentRow.Index throws when the grid has no current row. The catch
                // below then reports the error and nothing is printed.
                oRow = dataGridView1.CurrentRow;
                intRow = oRow.Index;
                string strInvIDs = "";
                int TotInv = 0;
                // Get_Selected_Invoices returns the selected ids as a string and sets TotInv
                // through the ref argument. A count of zero or less stops the method before any
                // staging data is touched.
                strInvIDs = Get_Selected_Invoices(ref TotInv);
                if (TotInv <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Order matters here: the staging data is cleared first and then refilled with
                // only this selection. Without the delete, rows from an earlier print would stay
                // in it.
                int nResult = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                nResult = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strInvIDs);


                rptViewerCustomer objReport = new rptViewerCustomer();
                objReport.ReportName = "InvoiceListNew.rpt";
                ReportName = "InvoiceListNew.rpt";

                objReport.ReportPath = Program.oGlobal.RptPath;
                objReport.ParameterFieldCount = 3;
                string[] ar = new string[5 + 5];
                ar[0] = Program.oGlobal.MacId.ToString();


                // With preview off, the static direct-print call receives the file name, the
                // report path, the count 3 and the array whose first entry is the machine id. With
                // preview on, the same machine id goes into the viewer's first item before Show.
                if (!chkPrintPreview.Checked)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, ar);
                }
                else if (chkPrintPreview.Checked)
                {
                    objReport.item[0] = Program.oGlobal.MacId.ToString();
                    objReport.Show();
                }
                // Every row's tick cell is reset to 0 and chkSelectAll is unchecked, so the next
                // print starts with nothing selected.
                int CtrlCnt = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < CtrlCnt; i++)
                {
                    this.dataGridView1[0, i].Value = 0;
                }

            }

            catch (Exception ex)
            {
                // Every catch in this file builds the same text: form name, current method name
                // found through reflection, exception message and source. The text is shown to the
                // user and then written to the exception log, and the exception goes no further.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints a sales return list from the ticked rows by passing their ids as a report
        /// parameter. No staging table is used.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {
                string ReportName = "";
                DateTime dtFromDate = amPeriod.FromDate;
                DateTime dtToDate = amPeriod.ToDate;
                int rowCnt = dataGridView1.Rows.Count-1;
                int intInvID = 0;
                int intInvId = 0; ;
                long[] intInvIdArr = new long[rowCnt];
                long[] intReftId = new long[rowCnt];
              

                // Only rows that are both ticked and visible are taken. The id comes from column
                // index 2, not from the IM_Id column by name. For example, visible ticked rows
                // with ids 7 and 12 build "7,12,".
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long liInvId = 0;
                                                

                        if (dataGridView1.Rows[i].Visible)
                        {

                            liInvId = long.Parse(dataGridView1[2, i].Value.ToString());
                            ReportName = ReportName + liInvId.ToString() + ",";
                            intInvIdArr[intInvID] = liInvId;
                            intInvID = intInvID + 1;

                        }
                    }
                }

                // intInvId is never changed, so whether the report runs depends only on intInvID,
                // the count of collected ids.
                if (intInvID > 0 || intInvId>0)
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (ReportName.Length > 0)
                {
                    // Removes the trailing comma, so "7,12," becomes "7,12".
                    ReportName = ReportName.Substring(0, ReportName.Length - 1);
                }


                string strHeaderVisible = "Y";
                // HeaderVisible is "Y" when ChkWithAddress is ticked and "N" otherwise.
                // PymtDaysFlag is always "N" on this path.
                if (ChkWithAddress.Checked)
                {
                    strHeaderVisible = "Y";
                }
                else
                {
                    strHeaderVisible = "N";
                }
                string strWithPymtDays = "N";



                string rptFile = "rptSalesReturnList.rpt";

                // The list type picks the report file. Only the exact text "SalesReturnDetail"
                // selects the detail layout; any other text uses rptSalesReturnList.rpt.
                if (cmbPrintList.Text == "SalesReturnDetail")
                {
                    rptFile = "rptSalesReturnDetailsList.rpt";
                }
                

              
                string strHeader = "From :  " + dtFromDate.ToShortDateString() + "   To :  " + dtToDate.ToShortDateString();

                ABM_6.Reports.Master.rptViewer frmRpt = new ABM_6.Reports.Master.rptViewer();
                List<AmisysItem> AL = new List<AmisysItem>();
                // ReportName here is the comma-joined id list, not a file name. A single id such
                // as "7" has length 1 and still opens the report.
                if (ReportName.Length > 0)
                {
                    frmRpt.ReportName = rptFile;
                    frmRpt.ReportPath = Program.oGlobal.RptPath;
                    AL.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                    AL.Add(new AmisysItem("strIds1", 0, ReportName, 0));
                    AL.Add(new AmisysItem("PymtDaysFlag", 0, strWithPymtDays, 0));
                    string CashbankIds = "";
                    CashbankIds = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());

                    frmRpt.ParameterList = AL;
                    frmRpt.Show();
                }
                int CtrlCnt = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < CtrlCnt; i++)
                {
                    this.dataGridView1[0, i].Value = 0;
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
        /// Prints an invoice list or summary that treats reference rows apart from ordinary invoice
        /// rows. Reference ids go into a parameter and a second array; invoice ids go into the
        /// viewer's intid array.
        /// </summary>
        public void Print_InvoiceListWithRefrence()
        {
            try
            {
                string ReportName = "";
                string ReportName2 = "";
                DateTime dtFromDate = amPeriod.FromDate;
                DateTime dtToDate = amPeriod.ToDate;
                int rowCnt = dataGridView1.Rows.Count - 1;
                int intInvID = 0;
                int intRefID = 0;
                // Both arrays are sized from the grid's row count minus one, and only their first
                // entries are filled. Any unfilled entries stay 0.
                long[] intInvIdArr = new long[rowCnt];
                long[] intReftId = new long[rowCnt];



                for (int i = 0; i <= dataGridView1.Rows.Count-1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long liInvId = 0;

                        if (dataGridView1.Rows[i].Visible)
                        {
                            
                            // A row counts as a reference only when column 5 holds exactly the
                            // text "reference". An empty cell or any other text puts the row in
                            // the ordinary invoice list. For example, ticked rows 3 (reference), 8
                            // and 9 give ReportName2 "3,", ReportName "8,9,", intReftId starting
                            // {3} and intInvIdArr starting {8, 9}.
                            if (dataGridView1[5,i].Value != null && dataGridView1[5, i].Value.ToString() == "reference" )
                            {
                                liInvId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                ReportName2 = ReportName2 + liInvId.ToString() + ",";
                                intReftId[intRefID] = liInvId;
                                intRefID = intRefID + 1;
                            }
                            else
                            {
                                liInvId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                ReportName = ReportName + liInvId.ToString() + ",";
                                intInvIdArr[intInvID] = liInvId;
                                intInvID = intInvID + 1;
                            }
                            

                        }
                    }
                }

                // The warning is shown only when neither list found a row, so a selection made of
                // reference rows alone still prints.
                if (intInvID > 0 || intRefID > 0)
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Each id list loses its trailing comma, or becomes "0" when it is empty. The
                // strIds1 parameter below therefore always carries at least one value.
                if (ReportName.Length > 0)
                {
                    ReportName = ReportName.Substring(0, ReportName.Length - 1);
                }
                else { ReportName = "0"; }

                if (ReportName2.Length > 0)
                {
                    ReportName2 = ReportName2.Substring(0, ReportName2.Length - 1);
                }
                else { ReportName2 = "0"; }

                string strHeaderVisible = "Y";
                if (ChkWithAddress.Checked)
                {
                    strHeaderVisible = "Y";
                }
                else
                {
                    strHeaderVisible = "N";
                }
                string strWithPymtDays = "N";
                if (chkWithPymtDays.Checked)
                {
                    strWithPymtDays = "Y";
                }
                else
                {
                    strWithPymtDays = "N";
                }

                ABM_6.Reports.Master.rptViewer frmRpt = new ABM_6.Reports.Master.rptViewer();
                frmRpt.ReportName = "rptInvoiceList.rpt";
                // rptInvoiceList.rpt is the default. The exact texts "CustomerWiseSummary" and
                // "AgentWiseSummary" switch to the summary layouts.
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    frmRpt.ReportName = "rptCustomerWiseSummary.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    frmRpt.ReportName = "rptAgentWiseSummary.rpt";
                }

                string strHeader = "From :  " + dtFromDate.ToShortDateString() + "   To :  " + dtToDate.ToShortDateString();
                frmRpt.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> AL = new List<AmisysItem>();
                AL.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                // strIds1 receives the reference id text ReportName2. The ordinary invoice ids
                // reach the viewer only through the intid array set below.
                AL.Add(new AmisysItem("strIds1", 0, ReportName2, 0));
                AL.Add(new AmisysItem("PymtDaysFlag", 0, strWithPymtDays, 0));
                // OrderBy is fixed at "D". The header line is built from the amPeriod range in
                // short date format.
                AL.Add(new AmisysItem("OrderBy", 0, "D", 0));
                
                AL.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));

                AL.Add(new AmisysItem("Header", 0, strHeader, 0));
                frmRpt.ParameterList = AL;
                frmRpt.intid = intInvIdArr;
                frmRpt.intRefid = intReftId;
                frmRpt.Show();
                int CtrlCnt = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < CtrlCnt; i++)
                {
                    this.dataGridView1[0, i].Value = 0;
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
        /// Stages and prints a customer due list or a customer-wise invoice list. Reference rows
        /// and ordinary rows are staged through two different inserts.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {

                int rowCnt = dataGridView1.Rows.Count;
                string rptFile = "";
                List<long> intSalesId = new List<long>();
                DataGridViewRow oRow = new DataGridViewRow();

                oRow = dataGridView1.CurrentRow;
                intRow = oRow.Index;
                // The staging data is cleared before any row is checked, so it is cleared even
                // when the warning below stops the print.
                int RetVal = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                string strInvIDs = "";
                int TotInv = 0;
                strInvIDs = "";
                // This first pass runs only when chkShowreference is ticked. It takes ticked,
                // visible rows whose column 1 cell is back-coloured LightYellow and stages them
                // through Insert_DataFromReference_In_RptInvoice.
                if (chkShowreference.Checked)
                {
                    for (int i = 0; i < rowCnt; i++)
                    {
                        
                            if (Convert.ToBoolean(dataGridView1[0, i].Value))
                            {
                            long Id = 0;
                            // The colours are compared by their ToString text. Only a cell whose
                            // colour shows the same text as the named LightYellow matches.
                            if (dataGridView1[1, i].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible)
                                {
                                    Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    strInvIDs = strInvIDs + Id.ToString() + ",";
                                    TotInv = TotInv + 1;

                                }
                            }

                        }
                    }
                    if (TotInv > 0)
                    {
                        strInvIDs = strInvIDs.Substring(0, strInvIDs.Length - 1);
                       RetVal = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strInvIDs);
                    }
                    else
                    {
                        strInvIDs = "";
                    }
                }

                // The second pass starts a fresh id string but keeps adding to TotInv. The warning
                // at the end therefore appears only when neither pass found a row.
                strInvIDs = "";
                for (int i = 0; i < rowCnt; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long Id = 0;                        
                        


                        // This pass takes every ticked, visible row that is not LightYellow,
                        // whether or not chkShowreference is ticked.
                        if (dataGridView1[1, i].Style.BackColor.ToString() != System.Drawing.Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strInvIDs = strInvIDs + Id.ToString() + ",";
                                TotInv = TotInv + 1;

                            }
                        }

                    }
                }
                if (strInvIDs.Length > 0)
                {
                    strInvIDs = strInvIDs.Substring(0, strInvIDs.Length - 1);
                    RetVal = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strInvIDs);
                }
                else
                {
                    strInvIDs = "";
                }
             

                if (TotInv <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
             


                rptViewerCustomer objReport = new rptViewerCustomer();

                // Only the exact text "Cust Due List" picks InvoiceList.rpt; any other list type
                // prints CustWiseInvoiceList.rpt.
                if (cmbPrintList.Text == "Cust Due List")
                {
                    objReport.ReportName = "InvoiceList.rpt";
                    rptFile = "InvoiceList.rpt";
                    
                }
                else
                {
                    objReport.ReportName = "CustWiseInvoiceList.rpt";
                    rptFile = "CustWiseInvoiceList.rpt";
                    
                }

                objReport.ReportPath = Program.oGlobal.RptPath;
                objReport.ParameterFieldCount = 3;
                string[] ar = new string[5 + 5];
                ar[0] = Program.oGlobal.MacId.ToString();


                if (!chkPrintPreview.Checked)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(rptFile, Program.oGlobal.RptPath, 3, ar);
                }
                else if (chkPrintPreview.Checked)
                {
                    objReport.item[0] = Program.oGlobal.MacId.ToString();
                    objReport.Show();
                }
                int CtrlCnt = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < CtrlCnt; i++)
                {
                    this.dataGridView1[0, i].Value = 0;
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
        /// Prints the SalesRegister report for the selected invoices, using the same clear, stage,
        /// then print or preview order as Print_InvoiceListOld.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {
                int rowCnt = dataGridView1.Rows.Count;
                string ReportName = "";
                string ReportName2 = "";
                List<long> intSalesId = new List<long>();
                DataGridViewRow oRow = new DataGridViewRow();

                oRow = dataGridView1.CurrentRow;
                intRow = oRow.Index;
                string strInvIDs = "";
                int TotInv = 0;
                strInvIDs = Get_Selected_Invoices(ref TotInv);
                if (TotInv <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int RetVal = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice oInvoice = new ABM6_Invoice.Defination.Invoice();

                // The InvTypeOption value read from the company INI file is stored in ReportName,
                // but the report file used on this path is fixed.
                ReportName = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "InvTypeOption", "");
                // Sets the shared Originaldup field to "Original" before staging.
                Originaldup = "Original";
                RetVal = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strInvIDs);

                rptViewerCustomer objReport = new rptViewerCustomer();
                objReport.ReportName = "SalesRegister.rpt";
                ReportName2 = "SalesRegister.rpt";

                objReport.ReportPath = Program.oGlobal.RptPath;
                objReport.ParameterFieldCount = 3;
                string[] ar = new string[5 + 5];
                ar[0] = Program.oGlobal.MacId.ToString();

                if (!chkPrintPreview.Checked)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(ReportName2, Program.oGlobal.RptPath, 3, ar);
                }
                else if (chkPrintPreview.Checked)
                {
                    objReport.item[0] = Program.oGlobal.MacId.ToString();
                    objReport.Show();
                }
                int CtrlCnt = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < CtrlCnt; i++)
                {
                    this.dataGridView1[0, i].Value = 0;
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
        /// Refills the invoice grid only while FilterFlag is "T". At any other value, changing the
        /// combo box leaves the grid as it is.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints a customer due list for the amPeriod date range. It does not use the ticked rows.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                string FilterType = "";
                long FilterId = 0;
                int RetVal = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                // Only the exact text "Customer" filters by the selected customer (type "C"). Any
                // other text filters by the selected agent (type "A").
                if (cmbFilter.Text == "Customer")
                {
                    FilterType = "C";
                    FilterId = alstFilter.SelId;
                }
                else
                {
                    FilterType = "A";
                    FilterId = alstagent.SelId;
                }


                // The due rows are staged from the filter id, the filter type and both period
                // dates. The report then always opens as a preview; this path has no direct-print
                // branch.
                RetVal = Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(FilterId, FilterType, amPeriod.FromDate, amPeriod.ToDate);

                rptViewerCustomer objReport = new rptViewerCustomer();
                objReport.ReportName = "CustomerDueList.rpt";

                objReport.ReportPath = Program.oGlobal.RptPath;
                objReport.ParameterFieldCount = 3;
                objReport.item[0] = Program.oGlobal.MacId.ToString();

                objReport.Show();
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// Same rule as cmbSales: the grid is refilled only while FilterFlag is "T".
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same staging as btnDueList_Click, including the customer or agent choice from cmbFilter.
        /// Only the report file differs.
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            {
                string FilterType = "";
                long FilterId = 0;
                int RetVal = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                if (cmbFilter.Text == "Customer")
                {
                    FilterType = "C";
                    FilterId = alstFilter.SelId;
                }
                else
                {
                    FilterType = "A";
                    FilterId = alstagent.SelId;
                }

                RetVal = Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(FilterId, FilterType, amPeriod.FromDate, amPeriod.ToDate);


                rptViewerCustomer objReport = new rptViewerCustomer();
                objReport.ReportName = "AgentDueList.rpt";

                objReport.ReportPath = Program.oGlobal.RptPath;

                objReport.ParameterFieldCount = 3;
                objReport.item[0] = Program.oGlobal.MacId.ToString();
                objReport.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label14_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Unlike the combo handlers, every change to the city text refills the grid, whatever
        /// FilterFlag holds. Setting txtCity.Text from the picker below also fires this handler
        /// when the text changes.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key pressed in the city box opens a modal picker filled from keyword list 2,
        /// positioned from the gbWork group box.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem SelItem;
                MDI.frmList frmList = new MDI.frmList();

                frmList.strKeyCode = "City";
                frmList.Text = "City";
                frmList.intKeyNo = 2;
                // Key values 65 to 90 are the letter keys A to Z. For those, the key name is
                // passed as the picker's starting text, so pressing M starts the search at "M".
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmList.InputText = e.KeyCode.ToString();
                }
                List<Keyword> AL = new List<Keyword>();
                AL = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> items = new List<AmisysItem>();
                for (int i = 0; i < AL.Count; i++)
                {
                    items.Add(new AmisysItem(AL[i].KeyValue__Z_KeyValue, AL[i].GrpNo__Z_GrpNo));
                }
                frmList.Myitems = items;
                frmList.X_Axis = gbWork.Location.X + 710;
                frmList.Y_Axis = gbWork.Location.Y - 30;
                frmList.W_Width = 300;
                frmList.H_Height = 350;

                frmList.ShowDialog();
                SelItem = frmList.SelItem;

                // The chosen item's text replaces the city, and a Tab is sent so focus moves to
                // the next control.
                txtCity.Text = SelItem.Text;
                SendKeys.Send("{TAB}");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Calls Read_InvoiceData_ToPrintNew with the "Invoice" flag, then clears the ticks and
        /// chkSelectAll.
        /// </summary>
        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");

                int cnt = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < cnt; i++)
                {
                    this.dataGridView1[0, i].Value = 0;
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
        /// Stages every ticked, visible invoice into the report staging data, one insert per
        /// invoice and copy type. It then prints or previews the report that matches PrintFlag.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew1(string PrintFlag)
        {
            try
            {
                int rowCnt = dataGridView1.Rows.Count;
                string ReportName = "";
                string ReportName2 = "";
                List<long> intSalesId = new List<long>();
                DataGridViewRow oRow = new DataGridViewRow();
                oRow = dataGridView1.CurrentRow;
                intRow = oRow.Index;

                for (int i = 0; i < rowCnt; i++)
                {
                    // Like the other list methods, this loop checks Rows[i].Visible.
                    // Ticked rows hidden by a filter are not printed.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) && dataGridView1.Rows[i].Visible)
                    {
                        intSalesId.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                    }
                }


                int cnt = intSalesId.Count;
                // The count is checked before the staging data is cleared, so an empty selection
                // leaves the staging data unchanged.
                if (cnt == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int RetVal = Program.ObjInvoiceDL.Delete_rpt_invoice(0);


                ABM6_Invoice.Defination.Invoice oInvoice = new ABM6_Invoice.Defination.Invoice();
                char PrintWithAddress = 'T';


                ReportName = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "InvTypeOption", "");
                // For "Invoice" with InvTypeOption set to "T", a dialog fills the shared fields
                // itemType and ReportNameInvoice. An empty itemType ends the method after the
                // staging data has already been cleared. With any other option value, those fields
                // keep whatever values they already held.
                if (PrintFlag == "Invoice")
                {
                    if (ReportName.ToString() == "T")
                    {
                        ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew frmInvoiceTypeMulti = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
                        frmInvoiceTypeMulti.ShowDialog();
                        itemType = frmInvoiceTypeMulti.item;
                        ReportNameInvoice = frmInvoiceTypeMulti.ReportNameInvoice;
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
                    // Every flag other than "Invoice" stages with Originaldup set to "Original".
                    Originaldup = "Original";
                }
                for (int i = 0; i < cnt; i++)
                {
                    string strIds = "";
                    long InvId = long.Parse(intSalesId[i].ToString());

                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {

                    }

                    
                    // PrintWithAddress starts as 'T' but is always replaced: 'Y' when
                    // ChkWithAddress is ticked, 'N' otherwise.
                    if (ChkWithAddress.Checked)
                    {
                        PrintWithAddress = 'Y';
                    }
                    else
                    {
                        PrintWithAddress = 'N';
                    }
                    if (PrintFlag == "Invoice")
                    {
                        // An invoice is staged once for each copy type in itemType. For example,
                        // two invoices with three copy types make six inserts. strIds is always
                        // empty here.
                        for (int ii = 0; ii < itemType.Length; ii++)
                        {
                            Originaldup = itemType[ii].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(InvId, Originaldup, strIds, PrintFlag, PrintWithAddress);
                        }
                    }
                    else
                    {

                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(InvId, Originaldup, strIds, PrintFlag, PrintWithAddress);
                    }


                }

                if (cnt != 0)
                {
                    rptViewerCustomer objReport = new rptViewerCustomer();


                    objReport.ReportPath = Program.oGlobal.RptPath;
                    objReport.ParameterFieldCount = 3;
                    string[] ar = new string[5 + 5];
                    ar[0] = Program.oGlobal.MacId.ToString();

                    if (PrintFlag == "Challan")
                    {
                        objReport.ReportName = "ChallanNew.rpt";
                        ReportName2 = "ChallanNew.rpt";

                        if (!chkPrintPreview.Checked)
                        {
                            rptViewerCustomer.MyDirect_PrintToPrinter(ReportName2, Program.oGlobal.RptPath, 3, ar);
                        }
                        else if (chkPrintPreview.Checked)
                        {
                            objReport.item[0] = Program.oGlobal.MacId.ToString();
                            objReport.Show();
                        }
                    }
                    else if (PrintFlag == "Transport")
                    {
                        objReport.ReportName = "Transport.rpt";
                        ReportName2 = "Transport.rpt";

                        if (!chkPrintPreview.Checked)
                        {
                            rptViewerCustomer.MyDirect_PrintToPrinter(ReportName2, Program.oGlobal.RptPath, 3, ar);
                        }
                        else if (chkPrintPreview.Checked)
                        {
                            objReport.item[0] = Program.oGlobal.MacId.ToString();
                            objReport.Show();
                        }
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        objReport.ReportName = "ChallanNew.rpt";
                        ReportName2 = "ChallanNew.rpt";

                        // Packing Slip uses the same ChallanNew.rpt as Challan, but direct
                        // printing passes the count 2 instead of 3.
                        if (!chkPrintPreview.Checked)
                        {
                            rptViewerCustomer.MyDirect_PrintToPrinter(ReportName2, Program.oGlobal.RptPath, 2, ar);
                        }
                        else if (chkPrintPreview.Checked)
                        {
                            objReport.item[0] = Program.oGlobal.MacId.ToString();
                            objReport.Show();
                        }
                    }
                    else
                    {
                       

                        // Every flag not matched above, including "Invoice", prints one report per
                        // ReportNameInvoice entry and pairs entry ii with itemType[ii] by index.
                        // For example, names {"A", "B"} and types {"Original", "Copy"} print A.rpt
                        // with "Original" and B.rpt with "Copy". itemType must therefore have at
                        // least as many entries as ReportNameInvoice.
                        for (int ii = 0; ReportNameInvoice.Length > ii; ii++)
                        {
                            // A new viewer is made for each report, so each preview opens its own
                            // window with its own file name and copy type.
                            objReport = new rptViewerCustomer();
                            objReport.ReportName = ReportNameInvoice[ii].ToString() + ".rpt";
                            ReportName2 = ReportNameInvoice[ii].ToString() + ".rpt";

                            objReport.ReportPath = Program.oGlobal.RptPath;
                            objReport.ParameterFieldCount = 3;
                            if (!chkPrintPreview.Checked)
                            {
                                ar[0] = Program.oGlobal.MacId.ToString();
                                ar[1] = itemType[ii].ToString();
                                rptViewerCustomer.MyDirect_PrintToPrinter(ReportName2, Program.oGlobal.RptPath, 3, ar);
                            }
                            else if (chkPrintPreview.Checked)
                            {
                                objReport.item[0] = Program.oGlobal.MacId.ToString();
                                objReport.item[1] = itemType[ii].ToString();
                                objReport.Show();
                            }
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

    }
}
