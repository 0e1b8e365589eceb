/*
 * Handles the buttons, filter controls and keys of an invoice list form whose grid, dataGridView1,
 * uses column 0 as a tick box that marks rows for printing. Some print handlers turn the ticked,
 * visible rows into comma-separated IM_Id lists and pass them to a report viewer as parameters.
 * Others hand the ids to the invoice data layer and then print or preview a report that receives
 * only the machine id. Filter changes and the Enter key refill the grid through
 * Fill_InviceGridView, and most print handlers end by clearing select-all and setting every row's
 * tick back to 0. The handlers with a try block catch exceptions, show the message and write it to
 * the exception log.
 */
using Weldano;
using ABM6_Account.DataLayer;
using ABM6_Invoice.Defination;
using ABM6_Invoice.DataLayer;
using IxveRix.Defination;
using ABM6_Quote.Defination;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ABM6_Item.DataLayer;
using ABM6_Challan.Defination;
using ABM6_Challan.DataLayer;
using ABM_6.Reports.Master;
using ClassLibrary1;
using Microsoft.Office.Interop.Excel;
using ABM_6.Reports;
using ABM6_Item.Defination;
namespace ABM_6.Forms.GInvoice
{
    using Invoice = ABM6_Invoice.Defination.Invoice;
    public partial class frmGInvoiceBELLEVIOOnlineList : Form
    {
        /// <summary>
        /// Prints the ticked invoices in the "Transport" layout through Read_InvoiceData_ToPrint.
        /// It then clears select-all and sets column 0 of every row, the last one included, back to
        /// 0, so the next print starts with nothing ticked.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                
                Read_InvoiceData_ToPrint("Transport");
                int rowcount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < rowcount; i++)
                {
                    dataGridView1[0, i].Value = 0;

                }


            }
            catch (Exception ex)
            {
                // The message names the form and, through reflection, this method, and adds the
                // exception text and source. It is shown to the user and written to the exception
                // log, and the handler then returns normally instead of rethrowing. Every catch
                // block below follows the same steps.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Refills the grid from the current filter settings. The form's Enter handler and the
        /// filter list selection call the same method.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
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
        /// Rebuilds the user combo. A "User" placeholder with id 0 always comes first, followed by
        /// one AmisysItem per entry of Program.lstUser carrying its name and id. With an empty user
        /// list only the placeholder remains. The text is set to the first item in both cases, so
        /// the combo never starts blank.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                CmbUser.Items.Add(new AmisysItem("User", 0));
                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        CmbUser.Items.Add(new AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));

                    }
                }
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Changing the filter type drops any account chosen in alstFilter by setting its id to 0
        /// and its text to empty. btnDueList_Click later reads that SelId as the account to report
        /// on.
        /// </summary>
        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                alstFilter.SelId = 0;
                alstFilter.SelText = "";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Sets up the popup list before it opens. It is placed 430 pixels right of and 96 pixels
        /// below the gbWork group box location and sized 420 by 350. It reads its layout from the
        /// "UserAccountList12" section and is given the customer group number from the global
        /// settings.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                alstFilter.X_Axis = gbWork.Location.X + 430;
                alstFilter.Y_Axis = gbWork.Location.Y + 96;
                alstFilter.objCmp = Program.MyCmp2;
                alstFilter.W_Width = 420;
                alstFilter.H_Height = 350;
                alstFilter.strSectionName = "UserAccountList12";
                alstFilter.GrpNo = Program.oGlobal.GrpCustomer.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Picking an account in the filter list refills the grid at once, without a separate
        /// filter click.
        /// </summary>
        private void alstFilter_SelIndexChanged()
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
        /// The period change handler does no work, so changing the dates does not refill the grid
        /// from here.
        /// </summary>
        private void amPeriod_PeriodChanged()
        {

            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void alstFilter_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Follows the same steps as the Transport button, but goes through
        /// Read_InvoiceData_ToPrintNew with the "Packing Slip" layout. The tick reset afterwards
        /// runs only if the print call returns without throwing.
        /// </summary>
        private void btnPackingSlip_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Packing Slip");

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

        /// <summary>
        /// Uses the "Challan" layout through Read_InvoiceData_ToPrintNew, then unticks every row.
        /// </summary>
        private void btnChalln_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Challan");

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

        private void txtInvoiceNo_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtInvoiceNo_Leave(object sender, EventArgs e)
        {
          
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
           
        }

        private void amPeriod_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Ticks or unticks the rows to match the check box. The loop stops at rowcount - 1, so the
        /// last grid row is never changed here, while the reset after each print covers every row.
        /// The two conditions are exact opposites, so the else branch is simply the unchecked case.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkSelectAll.Checked)
                {
                    int rowcount = dataGridView1.Rows.Count;
                    for (int i = 0; i < rowcount - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (!chkSelectAll.Checked)
                {
                    int rowcount = dataGridView1.Rows.Count;
                    for (int i = 0; i < rowcount - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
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

        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Enter in the filter list is sent on as a Tab key press, which moves focus to the next
        /// control.
        /// </summary>
        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Enter)
                {
                    SendKeys.Send("{TAB}");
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
        /// Enter on the form refills the grid with the current filters.
        /// </summary>
        private void frmGInvoiceBELLEVIOOnlineList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Enter)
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
        /// Uses the Read_InvoiceData_ToPrint path with the "InvoiceList" layout, then unticks every
        /// row.
        /// </summary>
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("InvoiceList");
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

        /// <summary>
        /// Gets the selection from Get_Selected_Invoices and passes the chosen ids to the invoice
        /// data layer. It then sends the InvoiceListNew.rpt report straight to the printer or opens
        /// it in preview.
        /// </summary>
        public void Print_InvoiceListOld()
        {
            try
            {
                int rowcount = dataGridView1.Rows.Count;
                string invoiceId2 = "";
                List<long> intids1 = new List<long>();
               


                DataGridViewRow row = new DataGridViewRow();
                // Stores the current row's index in the form's intRow field. If the grid has no
                // current row, reading Index throws, the catch block reports it and nothing is
                // printed.
                row = dataGridView1.CurrentRow;
                intRow = row.Index;

                string strinvoiceId = "";
                int Selrow = 0;
                // Get_Selected_Invoices returns the id list and reports the number of chosen rows
                // through Selrow. A count of zero or less stops here, before any data layer call.
                strinvoiceId = Get_Selected_Invoices(ref Selrow);

                if (Selrow <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Delete_rpt_invoice(0) runs before Insert_Data_In_RptInvoice receives the id
                // list. The report below is given no ids, only the machine id, so it depends on
                // these two calls having run first.
                int _result = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                _result = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice( strinvoiceId);

               

                rptViewerCustomer rptobj = new rptViewerCustomer();
                rptobj.ReportName = "InvoiceListNew.rpt";
                invoiceId2 = "InvoiceListNew.rpt";
              
                rptobj.ReportPath = Program.oGlobal.RptPath;
                rptobj.ParameterFieldCount = 3;
                // Only the first of the ten slots is filled, with the machine id, while the direct
                // print call is told there are 3 parameter fields.
                string[] cParam = new string[10];
                cParam[0] = Program.oGlobal.MacId.ToString();
                // When preview is unticked, the static MyDirect_PrintToPrinter prints directly.
                // When preview is ticked, the machine id is passed as item 0 and the viewer is
                // opened.
                if (!chkPrintPreview.Checked)
                {

                    rptViewerCustomer.MyDirect_PrintToPrinter(invoiceId2, Program.oGlobal.RptPath, 3, cParam);

                }
                else if (chkPrintPreview.Checked)
                {
                    rptobj.item[0] = Program.oGlobal.MacId.ToString();
                    rptobj.Show();

                }
                rowcount = dataGridView1.Rows.Count;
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
        /// <summary>
        /// Splits the ticked, visible rows into ordinary invoices and rows whose column 5 reads
        /// "reference", and builds a comma-separated IM_Id list for each. It then opens up to two
        /// reports, one per list, chosen from cmbPrintList. The ids reach each report as its
        /// strIds1 parameter, not through the data layer.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {
                string invoiceIds = "";
                string invoiceIdref = "";
               
                DateTime frmdate = amPeriod.FromDate;
                DateTime todate = amPeriod.ToDate;


                // The arrays are sized to one less than the row count. Each selected row of a kind
                // fills the next slot of its array, so cnt and Refcnt also count the rows found.
                int count = dataGridView1.Rows.Count - 1;
                int cnt = 0;
                int Refcnt = 0;
                long[] intids = new long[count];
                long[] intidsref = new long[count];
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long InvoiceMasterid = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            // A null column 5 counts as an ordinary invoice; only the exact text
                            // "reference" sends a row to the reference list.
                            if ((dataGridView1[5, i].Value != null) && (dataGridView1[5, i].Value.ToString() == "reference"))
                            {

                               
                                // IM_Id must hold a whole number. An empty or non-numeric cell
                                // makes long.Parse throw, and the catch block ends the print.
                                InvoiceMasterid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                invoiceIdref = invoiceIdref + InvoiceMasterid.ToString() + ",";
                                intidsref[Refcnt] = InvoiceMasterid;
                                Refcnt++;

                            }
                            else
                            {

                                
                                InvoiceMasterid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                invoiceIds = invoiceIds + InvoiceMasterid.ToString() + ",";
                                intids[cnt] = InvoiceMasterid;
                                cnt++;
                            }
                            
                        }
                       
                    }
                   
                }

                // Stops when neither list received a row, which also happens when every ticked row
                // is hidden.
                if (!(cnt > 0 || Refcnt > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Drops the trailing comma: ids 12 and 15 give "12,15," and then "12,15". An empty
                // list stays empty, and its report is skipped later.
                if (invoiceIds.Length > 0)
                {
                    invoiceIds = invoiceIds.Substring(0, invoiceIds.Length - 1);

                }

                if (invoiceIdref.Length > 0)
                {
                    invoiceIdref = invoiceIdref.Substring(0, invoiceIdref.Length - 1);

                }
              
                // When the with-address box is ticked, both reports receive "Y" as HeaderVisible;
                // otherwise they receive "N".
                string HeaderVisible = "Y";
                if (ChkWithAddress.Checked)
                {
                    HeaderVisible = "Y";
                }
                else
                {
                    HeaderVisible = "N";
                }

                string InvoiceList = "";
                string InvoiceListref = "";
              

                // These defaults apply when the cmbPrintList text matches none of the names below.
                // Branches that set only InvoiceList keep the default reference report, so "Till
                // Date Cust Due List" pairs rptTillDateCustomerDueList.rpt with
                // OPReferenceList1.rpt. "Agent OutStanding Detail" and "OutStandingDetail" both
                // pick the same report.
                InvoiceList = "rptInvoiceList.rpt";
                InvoiceListref = "OPReferenceList1.rpt";

                if (cmbPrintList.Text== "CustomerWiseSummary")
                {
                    InvoiceList = "rptCustomerWiseSummary.rpt";
                    InvoiceListref = "OPCustWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    InvoiceList = "rptAgentWiseSummary.rpt";
                    InvoiceListref = "OPAgentWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List")
                {
                    InvoiceList = "rptCustDueList.rpt";
                    InvoiceListref = "OPInvoiceList1.rpt";
                }
                else if (cmbPrintList.Text == "Till Date Cust Due List")
                {
                    InvoiceList = "rptTillDateCustomerDueList.rpt";
                   
                }
                else if (cmbPrintList.Text == "CustWise Outstanding")
                {
                    InvoiceList = "rptCustDueListL.rpt";
                    InvoiceListref = "OPrptCustomerDueListL.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise OutStanding")
                {
                    InvoiceList = "rptAgentWiseDueList.rpt";
                    InvoiceListref = "OPrptAgentWiseDueList.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise CustList")
                {
                    InvoiceList = "AgentCustSummary1.rpt";
                    InvoiceListref = "OPAgentCustSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Summary")
                {
                    InvoiceList = "AgentSummary1.rpt";
                    InvoiceListref = "OPAgentSummary1.rpt";

                }
                else if (cmbPrintList.Text == "InvoiceItemList")
                {
                    InvoiceList = "rptInvoiceItemList.rpt";
                  

                }
                else if (cmbPrintList.Text == "Agent OutStanding Detail")
                {
                    InvoiceList = "rptAgentWiseDueDetailList.rpt";

                }
                else if (cmbPrintList.Text == "OutStandingDetail")
                {
                    InvoiceList = "rptAgentWiseDueDetailList.rpt";

                }
                else if (cmbPrintList.Text == "OutStanding")
                {
                    InvoiceList = "rptOutstandingCust.rpt";

                }
                else if (cmbPrintList.Text == "Cust Due List OnAccontDetail")
                {
                    InvoiceList = "rptCustDueListDetail.rpt";

                }


                // The header text uses the current culture's short date format, while Todate below
                // is sent as yyyy-MM-dd, so the report gets the end date in both forms.
                string header = "From :  " + frmdate.ToShortDateString() + "   To :  " + todate.ToShortDateString();
                rptViewer rptobj = new rptViewer();
                List<AmisysItem> lstParam = new List<AmisysItem>();
                // The ordinary report runs only if at least one ordinary invoice was chosen. It
                // receives the full parameter set, including the ledger ids from the global
                // settings.
                if (invoiceIds.Length > 0)
                {
                    rptobj.ReportName = InvoiceList;
                    rptobj.ReportPath = Program.oGlobal.RptPath;
                    lstParam.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                    lstParam.Add(new AmisysItem("strIds1", 0, invoiceIds, 0));
                    lstParam.Add(new AmisysItem("PymtDaysFlag", 0, "N", 0));
                    lstParam.Add(new AmisysItem("OrderBy", 0, "D", 0));
                    lstParam.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    lstParam.Add(new AmisysItem("Header", 0, header, 0));
                    string ToDate = amPeriod.ToDate.ToString("yyyy-MM-dd");
                    lstParam.Add(new AmisysItem("Todate", 0, ToDate.ToString(), 0));

                    string strHeaderName = "CUSTOMER DUE LIST";
                    lstParam.Add(new AmisysItem("HeaderName", 0, strHeaderName, 0));
                    string BankAccIds = "";
                    // GetIds receives the bank and cash group numbers joined by a comma, and its
                    // result is passed on as BankAccIds.
                    BankAccIds = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());
                    lstParam.Add(new AmisysItem("BankAccIds", 0, BankAccIds, 0));
                    lstParam.Add(new AmisysItem("CommIds", 0, Program.oGlobal.CommissionAcc.ToString(), 0));
                    lstParam.Add(new AmisysItem("BankId",0,Program.oGlobal.GrpBank.ToString(),0));
                    lstParam.Add(new AmisysItem("CashId", 0, Program.oGlobal.GrpCash.ToString(), 0));
                    lstParam.Add(new AmisysItem("DiscId", 0, Program.oGlobal.ReceiptDiscAcc.ToString(), 0));

                    lstParam.Add(new AmisysItem("GRId", 0, Program.oGlobal.GoodsReturnAcc.ToString(), 0));
                    lstParam.Add(new AmisysItem("RDId", 0, Program.oGlobal.RateDiffAcc.ToString(), 0));

                    rptobj.ParameterList = lstParam;
                    // With email ticked, the viewer is flagged for mail to MailId and
                    // Load_Function is called instead of Show, so this code opens no window.
                    if (chkEmail.Checked)
                    {
                        rptobj.blnmail = true;
                        rptobj.ToEmail = MailId;
                        rptobj.Load_Function();
                    }
                    else
                    {
                        rptobj.Show();
                    }
                }

                // The reference report gets a new viewer and only three parameters: HeaderVisible,
                // its own id list as strIds1, and CurrentYear. When both lists have rows, the two
                // reports are produced one after the other.
                if (invoiceIdref.Length > 0)
                {
                    rptobj = new rptViewer();
                    rptobj.ReportName = InvoiceListref;
                    rptobj.ReportPath = Program.oGlobal.RptPath;

                    lstParam = new List<AmisysItem>();
                    lstParam.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                    lstParam.Add(new AmisysItem("strIds1", 0, invoiceIdref, 0));

                    lstParam.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));

                    rptobj.ParameterList = lstParam;
                    if (chkEmail.Checked)
                    {
                        rptobj.blnmail = true;
                        rptobj.ToEmail = MailId;
                        rptobj.Load_Function();
                    }
                    else
                    {
                        rptobj.Show();
                    }
                }

                // Reached only when the selection check passed. It clears select-all and unticks
                // every row, the last one included.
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
        /// Opens one report but also hands the viewer both id arrays through intid and intRefid.
        /// Here invoiceIds collects the reference rows and invoiceIds1 the ordinary ones, and only
        /// invoiceIds1 goes into strIds1.
        /// </summary>
        public void Print_InvoiceListWithRefrence()
        {
            try
            {
                string invoiceIds = "";
                string invoiceIds1 = "";
                DateTime frmdate = amPeriod.FromDate;
                DateTime todate = amPeriod.ToDate;


                int count = dataGridView1.Rows.Count - 1;
                int cnt = 0;
                int Refcnt = 0;
                long[] intids = new long[count];
                long[] intidsref = new long[count];
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long InvoiceMasterid = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            if ((dataGridView1[5, i].Value != null) && (dataGridView1[5, i].Value.ToString() == "reference"))
                            {
                           
                                InvoiceMasterid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                intidsref[Refcnt] = InvoiceMasterid;
                                invoiceIds = invoiceIds + InvoiceMasterid.ToString() + ",";
                                Refcnt++;
                            }
                            else
                            {
                             
                                InvoiceMasterid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                intids[cnt] = InvoiceMasterid;
                                invoiceIds1 = invoiceIds1 + InvoiceMasterid.ToString() + ",";
                                cnt++;
                            }
                            
                        }
                        
                    }
                    
                }

                if (!(cnt > 0 || Refcnt > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // An empty list becomes "0" here instead of staying empty, so strIds1 is never an
                // empty string. With only reference rows ticked, the report gets "0".
                if (invoiceIds.Length > 0)
                {
                    invoiceIds = invoiceIds.Substring(0, invoiceIds.Length - 1);

                }
                else
                {
                    invoiceIds = "0";
                }

                if (invoiceIds1.Length > 0)
                {
                    invoiceIds1 = invoiceIds1.Substring(0, invoiceIds1.Length - 1);

                }
                else
                {
                    invoiceIds1 = "0";
                }

                string HeaderVisible = "Y";
                if (ChkWithAddress.Checked)
                {
                    HeaderVisible = "Y";
                }
                else
                {
                    HeaderVisible = "N";
                }

                // The report name defaults to rptInvoiceList.rpt. Only the two summary choices
                // change it, and every other cmbPrintList entry uses the default.
                rptViewer rptobj = new rptViewer();
                rptobj.ReportName = "rptInvoiceList.rpt";
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    rptobj.ReportName = "rptCustomerWiseSummary.rpt";
                } else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    rptobj.ReportName = "rptAgentWiseSummary.rpt";
                }
                string header = "From :  " + frmdate.ToShortDateString() + "   To :  " + todate.ToShortDateString();
                rptobj.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> lstParam = new List<AmisysItem>();
                lstParam.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                lstParam.Add(new AmisysItem("strIds1", 0, invoiceIds1, 0));
                lstParam.Add(new AmisysItem("PymtDaysFlag", 0, "N", 0));
                lstParam.Add(new AmisysItem("OrderBy", 0, "D", 0));
                lstParam.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                lstParam.Add(new AmisysItem("Header", 0, header, 0));

                rptobj.ParameterList = lstParam;
                // The arrays keep their full length, and the slots beyond the number of selected
                // rows stay 0.
                rptobj.intid = intids;
                rptobj.intRefid = intidsref;
                rptobj.Show();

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
        /// Builds its own id list instead of calling Get_Selected_Invoices. A row counts only if it
        /// is ticked, visible and its column 1 background is not LightYellow. The colours are
        /// compared through their ToString text.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
                int rowcount = dataGridView1.Rows.Count;
                string invoiceId2 = "";
            List<long> intids1 = new List<long>();
            


            DataGridViewRow row = new DataGridViewRow();
            row = dataGridView1.CurrentRow;
            intRow = row.Index;

            // Delete_rpt_invoice(0) runs before the selection check, so it is called even when
            // nothing is ticked and the method then returns with the message.
            int _result = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
            string strinvoiceId = "";
                int Selrow = 0;

                strinvoiceId = "";
                for (int i = 0; i < rowcount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long InvoiceMasterid = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {

                            if (dataGridView1.Rows[i].Visible)
                            {
                                InvoiceMasterid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strinvoiceId = strinvoiceId + InvoiceMasterid.ToString() + ",";
                                Selrow++;
                            }

                        }                       
                    }
                }
                // The insert runs only when at least one row qualified. For example, two
                // qualifying rows give a two-id list, Selrow 2 and a single insert call.
                if (strinvoiceId .Length > 0)
                    {
                        strinvoiceId = strinvoiceId.Substring(0, strinvoiceId.Length - 1);
                    _result = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strinvoiceId);
                }
                    else
                    {
                        strinvoiceId  = "";
                    }

                if (!(Selrow > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                rptViewerCustomer rptobj = new rptViewerCustomer();
                // "Cust Due List" prints InvoiceList.rpt; any other choice, including an empty
                // combo, prints CustWiseInvoiceList.rpt.
                if (cmbPrintList.Text == "Cust Due List")
                {
                    rptobj.ReportName = "InvoiceList.rpt";
                    invoiceId2 = "InvoiceList.rpt";
                }
                else
                {
                    rptobj.ReportName = "CustWiseInvoiceList.rpt";
                    invoiceId2 = "CustWiseInvoiceList.rpt";
                }
                rptobj.ReportPath = Program.oGlobal.RptPath;
                rptobj.ParameterFieldCount = 3;
                string[] cParam = new string[10];
                cParam[0] = Program.oGlobal.MacId.ToString();
                if (!chkPrintPreview.Checked)
                {

                    rptViewerCustomer.MyDirect_PrintToPrinter(invoiceId2, Program.oGlobal.RptPath, 3, cParam);

                }
                else if (chkPrintPreview.Checked)
                {
                    rptobj.item[0] = Program.oGlobal.MacId.ToString();
                    rptobj.Show();

                }
                rowcount = dataGridView1.Rows.Count;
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
      
        /// <summary>
        /// Follows the same delete, insert and print-or-preview steps as Print_InvoiceListOld,
        /// using SalesRegister.rpt. The selection check comes before the data layer calls.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {
                int rowcount = dataGridView1.Rows.Count;
                string invoiceIds = "";
                string invType = "";
                List<long> intids1 = new List<long>();
                


                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;

                string strinvoiceId = "";
                int Selrow = 0;
                strinvoiceId = Get_Selected_Invoices(ref Selrow);
                if (Selrow <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                int _result = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                Invoice inv = new Invoice();
                // Reads InvTypeOption from the DBSalesGInvoiceList section of the company ini
                // file, with an empty default. The shared Originaldup field is set to "Original"
                // before the insert.
                invType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");

                    Originaldup = "Original";
                  _result = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strinvoiceId);

                rptViewerCustomer rptobj = new rptViewerCustomer();
                rptobj.ReportName = "SalesRegister.rpt";
                invoiceIds = "SalesRegister.rpt";
           
                rptobj.ReportPath = Program.oGlobal.RptPath;
                rptobj.ParameterFieldCount = 3;
                string[] cParam = new string[10];
                cParam[0] = Program.oGlobal.MacId.ToString();
                if (!chkPrintPreview.Checked)
                {

                    rptViewerCustomer.MyDirect_PrintToPrinter(invoiceIds, Program.oGlobal.RptPath, 3, cParam);

                }
                else if (chkPrintPreview.Checked)
                {
                    rptobj.item[0] = Program.oGlobal.MacId.ToString();
                    rptobj.Show();

                }
                rowcount = dataGridView1.Rows.Count;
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

        /// <summary>
        /// Refills the grid only while FilterFlag is "T"; any other value lets the combo change
        /// without a refill.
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
        /// Prints the customer due list. After Delete_rpt_invoice(0), the account chosen in
        /// alstFilter goes to Insert_DueData_In_RptInvoiceNew with order type "C" and the period
        /// dates; that account is 0 after a filter type change. The report is always previewed
        /// whatever the preview and email boxes say, and the grid ticks are not reset.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
               

                string ordertype;
                long acid = 0;
                int _result = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ordertype = "C";
               
                acid = alstFilter.SelId;
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew( acid, ordertype, amPeriod.FromDate, amPeriod.ToDate);

                rptViewerCustomer rptobj = new rptViewerCustomer();
                rptobj.ReportName = "CustomerDueList.rpt";
                rptobj.ReportPath = Program.oGlobal.RptPath;
                rptobj.ParameterFieldCount = 3;
                rptobj.item[0] = Program.oGlobal.MacId.ToString();
                rptobj.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Uses the same FilterFlag gate as cmbSales_SelectedIndexChanged.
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
    }
}
