/*
 * Event handlers for an invoice list form whose grid, dataGridView1, carries a selection flag in
 * column 0 and the invoice id in the "IM_Id" column. The print handlers collect the ids of
 * checked, visible rows. They then either pass those ids to a rptViewer as report parameters, or
 * stage them through Program.ObjInvoiceDL and open a rptViewerCustomer that receives only the
 * machine id. Every print path that gets past its selection check unchecks chkSelectAll and zeroes
 * column 0 afterwards. The filter controls refill the grid through Fill_InviceGridView, most of
 * them only while FilterFlag is "T". The handlers that do work catch every exception, build
 * LogMessage from the form and method name, show it, and write it to the exception log.
 */
#region NameSpaces

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
#endregion NameSpaces

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceOBDEZAList : Form
    {
        #region Entry Events

        /// <summary>
        /// Hands the work to Read_InvoiceData_ToPrintNew with the "Challan" mode, then clears the
        /// selection. The clearing loop runs to Rows.Count, so it covers the final row too, unlike
        /// chkSelectAll_Click.
        /// </summary>
        private void btnChalln_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Challan");
                int count = dataGridView1.Rows.Count;
                // Setting Checked from code does not raise the CheckBox Click event, so
                // chkSelectAll_Click does not run here; the loop below zeroes the flags itself.
                chkSelectAll.Checked = false;
                for (int i = 0; i < (count); i++)
                {
                    // 0 is read back as false by Convert.ToBoolean in the print methods, so a
                    // zeroed row counts as unselected.
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception error)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + error.Message + " Source : " + error.Source;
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
            catch (Exception error)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + error.Message + " Source : " + error.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void amPeriod_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// By the time Click fires, an auto-checking CheckBox already holds its new state, so
        /// Checked tells which way to set the rows. Both branches stop at Rows.Count - 1 and leave
        /// the final row untouched. For example, with 5 rows, only rows 0 to 3 are set to 1 or 0.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                int count, i;
                if (chkSelectAll.Checked)
                {
                    count = dataGridView1.Rows.Count;
                    for (i = 0; i < (count - 1); i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (!chkSelectAll.Checked)
                {
                    count = dataGridView1.Rows.Count;
                    for (i = 0; i < (count - 1); i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
            }
            catch (Exception error)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + error.Message + " Source : " + error.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the LR number editor for the invoice in the current row, then refreshes the grid.
        /// If CurrentRow is null, dgr.Index throws, and the catch block reports it before any
        /// dialog opens.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dgr = new DataGridViewRow();
                dgr = dataGridView1.CurrentRow;
                this.intRow = dgr.Index;
                // The final grid row is skipped. In that case GvId keeps whatever it held before,
                // which is 0 after any earlier run of this handler because of the reset below.
                if (intRow != (dataGridView1.Rows.Count - 1))
                {
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                Forms.Invoice.frmUpdateLRNo oProperty=new Invoice.frmUpdateLRNo() { SaveFlag = "Edit",Flag="N",ItemId = Convert.ToInt64(GvId.ToString()) };

                // ShowDialog blocks until the editor closes, so Update_FillGV below reloads the
                // grid only after the edit is finished.
                oProperty.ShowDialog();

                Update_FillGV();
                // Resets the shared GvId so that a later click on the final row does not reuse
                // this invoice id.
                this.GvId = 0;               
            }
            catch (Exception error)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + error.Message + " Source : " + error.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        

        /// <summary>
        /// Turns Enter into Tab, so pressing Return in the filter list moves focus to the next
        /// control.
        /// </summary>
        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)(Keys.Return))
                {
                    System.Windows.Forms.SendKeys.Send("{TAB}");
                }
            }
            catch (Exception error)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + error.Message + " Source : " + error.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Every key pressed in the transport box opens a modal picker filled from keyword group
        /// 12. The chosen item's text goes into the box, and focus then moves on with a Tab.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string srt = txtTransport.Text.ToString();
                Weldano.AmisysItem oItem;
                MDI.frmList oProperty = new MDI.frmList();
                oProperty.strKeyCode = "Transport";
                oProperty.Text = "Transport";
                oProperty.intKeyNo = 12;
                // KeyValue 65 to 90 covers the letter keys A to Z. Only those seed the picker's
                // search text, so a key such as Enter opens it with no starting text. The
                // non-short-circuit & gives the same result as && here, because both sides are
                // plain comparisons.
                if ((e.KeyValue >= 65) & (e.KeyValue <= 90))
                {
                    oProperty.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> oData = new List<ABM6_Item.Keyword>();
                oData = Program.ObjKeywordDL.FillList(12);
                List<Weldano.AmisysItem> oItemData = new List<Weldano.AmisysItem>();

                // Each keyword becomes an AmisysItem built from its key value text and its group
                // number cast to long. This keeps the order that FillList returned.
                for (int i = 0; i < oData.Count; i++)
                {
                    oItemData.Add(new AmisysItem(oData[i].KeyValue__Z_KeyValue, (long)oData[i].GrpNo__Z_GrpNo));
                }
                oProperty.Myitems = oItemData;
                // Places the picker relative to the gbWork group box, 225 pixels to the right and
                // 5 pixels above its location, with a fixed size of 300 by 350.
                oProperty.X_Axis = gbWork.Location.X + 225;
                oProperty.Y_Axis = gbWork.Location.Y - 5;
                oProperty.W_Width = 300;
                oProperty.H_Height = 350;
                if (e.KeyCode == System.Windows.Forms.Keys.Return) { oProperty.EnterKeyPressed = true; } else { oProperty.EnterKeyPressed = false; }
                oProperty.ShowDialog();
                // If the picker returns no item, reading oItem.Text throws. The catch block then
                // reports the error, and the box keeps its old text.
                oItem = oProperty.SelItem;
                txtTransport.Text = oItem.Text;
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
            catch (Exception error)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + error.Message + " Source : " + error.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Enter at form level reloads the grid with the current filters.
        /// </summary>
        private void frmGInvoiceOBDEZAList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)(Keys.Return))
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception error)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + error.Message + " Source : " + error.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion Entry Events

        #region Invoice Print Events
        /// <summary>
        /// Same flow as btnChalln_Click, but through Read_InvoiceData_ToPrint in "InvoiceList"
        /// mode.
        /// </summary>
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("InvoiceList");
                int count = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < (count); i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception error)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + error.Message + " Source : " + error.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads the selection through Get_Selected_Invoices, which returns the comma-separated ids
        /// and sets the count through the ref argument. A zero count shows a warning and returns
        /// before the staging data is touched.
        /// </summary>
        public void Print_InvoiceListOld()
        {
            try
            {
                int intRows = dataGridView1.Rows.Count;
                string strinvoicenos = "";
                string strrefinvoicenos = "";
                List<Int64> items = new List<Int64>();
                DataGridViewRow dgr = new DataGridViewRow();
                // A null CurrentRow throws here, before any selection check. The row index is
                // stored in the shared intRow field.
                dgr = dataGridView1.CurrentRow;
                this.intRow = dgr.Index;
                string invoiceIds = "";
                int intSelectCount = 0;
                invoiceIds = Get_Selected_Invoices(ref intSelectCount);

                if (intSelectCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The staging must be rebuilt before the report runs. ar and item[0] carry only
                // the machine id, not the invoice ids, so the report can only show what
                // Delete_rpt_invoice(0) and Insert_Data_In_RptInvoice have just left in place.
                int res = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                res = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(invoiceIds);
                ABM_6.Reports.Master.rptViewerCustomer oProperty = new ABM_6.Reports.Master.rptViewerCustomer();
                oProperty.ReportName = "InvoiceListNew.rpt";
                strrefinvoicenos = "InvoiceListNew.rpt";
                oProperty.ReportPath = Program.oGlobal.RptPath;
                oProperty.ParameterFieldCount = 3;
                string[] ar = new string[10];

                ar[0] = Program.oGlobal.MacId.ToString();
                // Without preview, the report goes straight to the printer through the static
                // MyDirect_PrintToPrinter with 3 parameter fields. With preview, a non-modal
                // viewer opens, so the selection reset below runs at once.
                if (!chkPrintPreview.Checked)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strrefinvoicenos, Program.oGlobal.RptPath, 3, ar);
                }
                else if (chkPrintPreview.Checked)
                {
                    oProperty.item[0] = Program.oGlobal.MacId.ToString();
                    oProperty.Show();
                }

                int count = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < (count); i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception error)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + error.Message + " Source : " + error.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Splits the checked, visible rows into reference rows and regular rows, picks a pair of
        /// report files from cmbPrintList, and opens up to two rptViewer windows. Ids go to each
        /// report as a comma-separated string parameter.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {
                String strinvoice = "";
                String strreferenceinvoice = "";
                String custWiseStrCSummary = "";
                String AgentWiseStrCSummary = "";
                DateTime fromDate = amPeriod.FromDate;
                DateTime toDate = amPeriod.ToDate;
                int rowLength = dataGridView1.Rows.Count - 1;
                int cntinv = 0;
                int cntref = 0;
                // Ids are also stored in these arrays in selection order. cntinv and cntref count
                // the slots that are filled.
                long[] intPrintId = new long[rowLength];
                long[] intRefInvId = new long[rowLength];

                for (int i = 0; i < (dataGridView1.Rows.Count); i++)
                {
                    // Convert.ToBoolean reads 1 or true as selected, and 0 or a null cell as not
                    // selected. A fresh, never-touched row therefore counts as unchecked.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long id = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            // A row counts as a reference row only when column 5 holds exactly
                            // "reference" (case-sensitive). A null cell is tested first, so it
                            // falls to the regular branch instead of throwing.
                            if ((dataGridView1[5, i].Value != null) && (dataGridView1[5, i].Value.ToString() == "reference"))
                            {
                                id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strreferenceinvoice += id.ToString() + ",";
                                intRefInvId[cntref] = id;
                                cntref++;
                            }
                            else
                            {
                                id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strinvoice = strinvoice + id.ToString() + ",";
                                intPrintId[cntinv] = id;
                                cntinv++;
                            }

                        }
                    }
                }
                // The if branch is empty, so the method continues only when at least one row was
                // collected. With nothing selected, it warns and returns before any report opens,
                // and the checkboxes stay as they are.
                if (cntinv > 0 || cntref > 0)
                {

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Drops the trailing comma. For example, checked rows with ids 7 (regular), 9
                // (reference) and 12 (regular) give strinvoice "7,12" and strreferenceinvoice "9".
                if (strinvoice.Length > 0)
                {
                    strinvoice = strinvoice.Substring(0, strinvoice.Length - 1);
                }
                if (strreferenceinvoice.Length > 0)
                {
                    strreferenceinvoice = strreferenceinvoice.Substring(0, strreferenceinvoice.Length - 1);
                }
                // Turns the two checkboxes into the "Y"/"N" flags that the reports take as the
                // HeaderVisible and PymtDaysFlag parameters.
                string strHeaderVisible = "Y";
                if (ChkWithAddress.Checked)
                {
                    strHeaderVisible = "Y";
                }
                else
                {
                    strHeaderVisible = "N";
                }
                string strPymtDaysFlag = "N";
                if (chkWithPymtDays.Checked)
                {
                    strPymtDaysFlag = "Y";
                }
                else
                {
                    strPymtDaysFlag = "N";
                }
                string strInvoiceListRpt = "";
                string strOPInvoiceListRpt = "";

                // These defaults apply when cmbPrintList matches none of the texts below. Options
                // that set only the main report keep OPReferenceList1.rpt for reference rows.
                // "Agent OutStanding Detail" and "OutStandingDetail" both use
                // rptAgentWiseDueDetailList.rpt.
                strInvoiceListRpt = "rptInvoiceList.rpt";
                strOPInvoiceListRpt = "OPReferenceList1.rpt";
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    strInvoiceListRpt = "rptCustomerWiseSummary.rpt";
                    strOPInvoiceListRpt = "OPCustWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    strInvoiceListRpt = "rptAgentWiseSummary.rpt";
                    strOPInvoiceListRpt = "OPAgentWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List")
                {
                    strInvoiceListRpt = "rptCustDueList.rpt";
                    strOPInvoiceListRpt = "OPInvoiceList1.rpt";
                }
                else if (cmbPrintList.Text == "Till Date Cust Due List")
                {
                    strInvoiceListRpt = "rptTillDateCustomerDueList.rpt";
                }
                else if (cmbPrintList.Text == "CustWise Outstanding")
                {
                    strInvoiceListRpt = "rptCustDueListL.rpt";
                    strOPInvoiceListRpt = "OPrptCustomerDueListL.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise OutStanding")
                {
                    strInvoiceListRpt = "rptAgentWiseDueList.rpt";
                    strOPInvoiceListRpt = "OPrptAgentWiseDueList.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise CustList")
                {
                    strInvoiceListRpt = "AgentCustSummary1.rpt";
                    strOPInvoiceListRpt = "OPAgentCustSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Summary")
                {
                    strInvoiceListRpt = "AgentSummary1.rpt";
                    strOPInvoiceListRpt = "OPAgentSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent OutStanding Detail")
                {
                    strInvoiceListRpt = "rptAgentWiseDueDetailList.rpt";
                }
                else if (cmbPrintList.Text == "OutStandingDetail")
                {
                    strInvoiceListRpt = "rptAgentWiseDueDetailList.rpt";
                }
                else if (cmbPrintList.Text == "OutStanding")
                {
                    strInvoiceListRpt = "rptOutstandingCust.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List OnAccontDetail")
                {
                    strInvoiceListRpt = "rptCustDueListDetail.rpt";
                }
                // The header text uses culture-dependent short dates. The Todate parameter below
                // uses the fixed yyyy-MM-dd format, so its text does not change with regional
                // settings.
                string str = "From :  " + fromDate.ToShortDateString() + "   To :  " + toDate.ToShortDateString();
                ABM_6.Reports.Master.rptViewer oInvoice = new ABM_6.Reports.Master.rptViewer();
                List<Weldano.AmisysItem> oParameterList = new List<AmisysItem>();

                // The main report opens only when regular ids exist, and the reference report only
                // when reference ids exist. When both kinds are selected, two separate windows
                // open.
                if (strinvoice.Length > 0)
                {
                    oInvoice.ReportName = strInvoiceListRpt;
                    oInvoice.ReportPath = Program.oGlobal.RptPath;

                    // The main report gets 15 parameters: display flags, the ids, sort order "D",
                    // year, header, the to-date, the heading, and the account and group ids taken
                    // from Program.oGlobal.
                    oParameterList.Add(new Weldano.AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                    oParameterList.Add(new Weldano.AmisysItem("strIds1", 0, strinvoice, 0));
                    oParameterList.Add(new Weldano.AmisysItem("PymtDaysFlag", 0, strPymtDaysFlag, 0));
                    oParameterList.Add(new Weldano.AmisysItem("OrderBy", 0, "D", 0));
                    oParameterList.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    oParameterList.Add(new Weldano.AmisysItem("Header", 0, str, 0));
                    string srtTodate = amPeriod.ToDate.ToString("yyyy-MM-dd");
                    oParameterList.Add(new Weldano.AmisysItem("Todate", 0, srtTodate.ToString(), 0));
                    string HeaderNM = "CUSTOMER DUE LIST";
                    oParameterList.Add(new Weldano.AmisysItem("HeaderName", 0, HeaderNM, 0));
                    string accIds = "";
                    // GetIds receives the bank and cash group ids joined as "bank,cash", and its
                    // result is passed on as BankAccIds.
                    accIds = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());
                    oParameterList.Add(new Weldano.AmisysItem("BankAccIds", 0, accIds, 0));
                    oParameterList.Add(new Weldano.AmisysItem("CommIds", 0, Program.oGlobal.CommissionAcc.ToString(), 0));
                    oParameterList.Add(new Weldano.AmisysItem("BankId", 0, Program.oGlobal.GrpBank.ToString(), 0));
                    oParameterList.Add(new Weldano.AmisysItem("CashId", 0, Program.oGlobal.GrpCash.ToString(), 0));
                    oParameterList.Add(new Weldano.AmisysItem("DiscId", 0, Program.oGlobal.ReceiptDiscAcc.ToString(), 0));
                    oParameterList.Add(new Weldano.AmisysItem("GRId", 0, Program.oGlobal.GoodsReturnAcc.ToString(), 0));
                    oParameterList.Add(new Weldano.AmisysItem("RDId", 0, Program.oGlobal.RateDiffAcc.ToString(), 0));
                    oInvoice.ParameterList = oParameterList;
                    oInvoice.Show();
                }
                

                if (strreferenceinvoice.Length > 0)
                {
                    // A new viewer and a new parameter list are created, so the already shown main
                    // window keeps its own report and parameters.
                    oInvoice = new ABM_6.Reports.Master.rptViewer();
                    oInvoice.ReportName = strOPInvoiceListRpt;
                    oInvoice.ReportPath = Program.oGlobal.RptPath;
                    oParameterList = new List<Weldano.AmisysItem>();
                    // The reference report takes only 3 parameters, and strIds1 carries the
                    // reference ids.
                    oParameterList.Add(new Weldano.AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                    oParameterList.Add(new Weldano.AmisysItem("strIds1", 0, strreferenceinvoice, 0));
                    oParameterList.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    oInvoice.ParameterList = oParameterList;
                    oInvoice.Show();
                }
               
                // Both viewers open with Show, which does not block, so the selection is cleared
                // while the reports are still open.
                chkSelectAll.Checked = false;
                for (int i = 0; i < (dataGridView1.Rows.Count); i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception error)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + error.Message + " Source : " + error.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Uses the same row scan as Print_InvoiceListNew, but opens one viewer and also hands it
        /// the two id arrays. Rows marked "reference" in column 5 feed strinvoice and intRefInvId,
        /// while all other rows feed strreferenceinvoice and intPrintId.
        /// </summary>
        public void Print_InvoiceListWithRefrence()
        {
            try
            {
                String strinvoice = "";
                String strreferenceinvoice = "";
                String custWiseStrCSummary = "";
                String AgentWiseStrCSummary = "";
                DateTime fromDate = amPeriod.FromDate;
                DateTime toDate = amPeriod.ToDate;
                int rowLength = dataGridView1.Rows.Count - 1;
                int cntinv = 0;
                int cntref = 0;
                long[] intPrintId = new long[rowLength];
                long[] intRefInvId = new long[rowLength];

                for (int i = 0; i < (dataGridView1.Rows.Count); i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long id = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            // strIds1 below is built from the rows whose column 5 is "reference".
                            if ((dataGridView1[5, i].Value != null) && (dataGridView1[5, i].Value.ToString() == "reference"))
                            {
                                id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                intRefInvId[cntref] = id;
                                strinvoice = strinvoice + id.ToString() + ",";
                                cntref++;
                            }
                            else
                            {
                                id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                intPrintId[cntinv] = id;
                                strreferenceinvoice += id.ToString() + ",";
                                cntinv++;
                            }

                        }
                    }
                }
                if (cntinv > 0 || cntref > 0)
                {

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // An empty list becomes "0" instead of an empty string. For example, if only
                // regular rows are checked, strIds1 is "0".
                if (strinvoice.Length > 0)
                {
                    strinvoice = strinvoice.Substring(0, strinvoice.Length - 1);
                }
                else
                {
                    strinvoice = "0";
                }
                if (strreferenceinvoice.Length > 0)
                {
                    strreferenceinvoice = strreferenceinvoice.Substring(0, strreferenceinvoice.Length - 1);
                }
                else
                {
                    strreferenceinvoice = "0";
                }

                string strHeaderVisible = "Y";
                if (ChkWithAddress.Checked)
                {
                    strHeaderVisible = "Y";
                }
                else
                {
                    strHeaderVisible = "N";
                }
                string strPymtDaysFlag = "N";
                if (chkWithPymtDays.Checked)
                {
                    strPymtDaysFlag = "Y";
                }
                else
                {
                    strPymtDaysFlag = "N";
                }
                ABM_6.Reports.Master.rptViewer oInvoice = new ABM_6.Reports.Master.rptViewer();
                oInvoice.ReportName = "rptInvoiceList.rpt";
                // Only the two summary options change the report file. Every other cmbPrintList
                // text uses rptInvoiceList.rpt.
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    oInvoice.ReportName = "rptCustomerWiseSummary.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    oInvoice.ReportName = "rptAgentWiseSummary.rpt";
                }
                string str = "From :  " + fromDate.ToShortDateString() + "   To :  " + toDate.ToShortDateString();

                oInvoice.ReportPath = Program.oGlobal.RptPath;
                List<Weldano.AmisysItem> oParameterList = new List<AmisysItem>();
                oParameterList.Add(new Weldano.AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                oParameterList.Add(new Weldano.AmisysItem("strIds1", 0, strinvoice, 0));
                oParameterList.Add(new Weldano.AmisysItem("PymtDaysFlag", 0, strPymtDaysFlag, 0));
                oParameterList.Add(new Weldano.AmisysItem("OrderBy", 0, "D", 0));
                oParameterList.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                oParameterList.Add(new Weldano.AmisysItem("Header", 0, str, 0));
                oInvoice.ParameterList = oParameterList;
                // The viewer receives the full arrays, including unused trailing slots left at 0.
                // It can tell the filled length only through its own handling.
                oInvoice.intid = intPrintId;
                oInvoice.intRefid = intRefInvId;
                oInvoice.Show();
                chkSelectAll.Checked = false;
                for (int i = 0; i < (dataGridView1.Rows.Count); i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception error)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + error.Message + " Source : " + error.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds the staging data in two passes, with column 1's background colour marking
        /// reference rows. Then it opens InvoiceList.rpt for "Cust Due List", or
        /// CustWiseInvoiceList.rpt for any other choice, either printed directly or previewed.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
                int intRows = dataGridView1.Rows.Count;
                string strinvoicenos = "";
                string strrefinvoicenos = "";
                List<Int64> items = new List<Int64>();
                DataGridViewRow dgr = new DataGridViewRow();
                dgr = dataGridView1.CurrentRow;
                this.intRow = dgr.Index;
                // The staging is cleared before the selection is checked, so even a click that
                // ends in the "Please Select" warning has already removed the staged rows.
                int res = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                string invoiceIds = "";
                int intSelectCount = 0;
                invoiceIds = "";
                // When chkShowreference is checked, the LightYellow rows are staged through
                // Insert_DataFromReference_In_RptInvoice. When it is unchecked, those rows are
                // ignored entirely.
                if (chkShowreference.Checked)
                {
                    for (int i = 0; i < intRows; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            long id = 0;
                            // Colours are compared by their ToString text, so only a style set to
                            // the named Color.LightYellow matches. A colour with the same ARGB
                            // values but no name prints differently and is treated as a regular
                            // row.
                            if (dataGridView1[1, i].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible)
                                {
                                    id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    invoiceIds = invoiceIds + id.ToString() + ",";
                                    intSelectCount++;
                                }
                            }
                        }
                    }
                    if (intSelectCount > 0)
                    {
                        invoiceIds = invoiceIds.Substring(0, invoiceIds.Length - 1);
                        res = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(invoiceIds);
                    }
                    else
                    {
                        invoiceIds = "";
                    }
                }
                // The second pass always runs and stages the non-yellow rows through
                // Insert_Data_In_RptInvoice. intSelectCount keeps adding to the count from the
                // first pass.
                invoiceIds = "";
                for (int i = 0; i < intRows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long id = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != System.Drawing.Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                invoiceIds = invoiceIds + id.ToString() + ",";
                                intSelectCount++;
                            }
                        }
                    }
                }
                if (invoiceIds.Length > 0)
                {
                    invoiceIds = invoiceIds.Substring(0, invoiceIds.Length - 1);
                    res = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(invoiceIds);
                }
                else
                {
                    invoiceIds = "";
                }
                // The count covers both passes. For example, with chkShowreference unchecked and
                // only yellow rows checked, neither pass adds anything, so the warning appears and
                // nothing prints.
                if (intSelectCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                ABM_6.Reports.Master.rptViewerCustomer oProperty = new ABM_6.Reports.Master.rptViewerCustomer();
                if (cmbPrintList.Text == "Cust Due List")
                {
                    oProperty.ReportName = "InvoiceList.rpt";
                    strrefinvoicenos = "InvoiceList.rpt";
                }
                else
                {
                    oProperty.ReportName = "CustWiseInvoiceList.rpt";
                    strrefinvoicenos = "CustWiseInvoiceList.rpt";
                }
                
                oProperty.ReportPath = Program.oGlobal.RptPath;
                oProperty.ParameterFieldCount = 3;
                string[] ar = new string[10];

                ar[0] = Program.oGlobal.MacId.ToString();
                if (!chkPrintPreview.Checked)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strrefinvoicenos, Program.oGlobal.RptPath, 3, ar);
                }
                else if (chkPrintPreview.Checked)
                {
                    oProperty.item[0] = Program.oGlobal.MacId.ToString();
                    oProperty.Show();
                }
                
                int count = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < (count); i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception error)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + error.Message + " Source : " + error.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Stages the selected invoices and prints or previews SalesRegister.rpt. The
        /// zero-selection check comes before Delete_rpt_invoice here, so a warned click leaves the
        /// staging as it was.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {
                int intRows = dataGridView1.Rows.Count;
                string strinvoicenos = "";
                string strrefinvoicenos = "";
                List<Int64> items = new List<Int64>();
                DataGridViewRow dgr = new DataGridViewRow();
                dgr = dataGridView1.CurrentRow;
                this.intRow = dgr.Index;
                string invoiceIds = "";
                int intSelectCount = 0;
                invoiceIds = Get_Selected_Invoices(ref intSelectCount);

                if (intSelectCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int res = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice oInvoice = new ABM6_Invoice.Defination.Invoice();
                strinvoicenos = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
               
                // Sets the form's Originaldup field to "Original" before the report runs.
                Originaldup = "Original";
                res = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(invoiceIds);
                ABM_6.Reports.Master.rptViewerCustomer oProperty = new ABM_6.Reports.Master.rptViewerCustomer();
                oProperty.ReportName = "SalesRegister.rpt";
                strrefinvoicenos = "SalesRegister.rpt";
               
                oProperty.ReportPath = Program.oGlobal.RptPath;
                oProperty.ParameterFieldCount = 3;
                string[] ar = new string[10];

                ar[0] = Program.oGlobal.MacId.ToString();
                if (!chkPrintPreview.Checked)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strrefinvoicenos, Program.oGlobal.RptPath, 3, ar);
                }
                else if (chkPrintPreview.Checked)
                {
                    oProperty.item[0] = Program.oGlobal.MacId.ToString();
                    oProperty.Show();
                }

                int count = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < (count); i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception error)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + error.Message + " Source : " + error.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region FOR Agent Collection list

        /// <summary>
        /// Reloads the grid only while FilterFlag is exactly "T". Any other value, including null,
        /// makes a change in the combo do nothing.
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
            catch (Exception error)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + error.Message + " Source : " + error.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Does not use the grid selection. It stages due data for the chosen customer or agent
        /// over the amPeriod range and always opens a preview; chkPrintPreview is not consulted.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                string strFilterOn = "";
                long SelId = 0;
                int res = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                // Only the exact text "Customer" filters by customer ("C" with alstFilter's id).
                // Any other text, including empty, filters by agent ("A" with alstagent's id).
                if (cmbFilter.Text == "Customer")
                {
                    strFilterOn = "C";
                    SelId = alstFilter.SelId;
                }
                else
                {
                    strFilterOn = "A";
                    SelId = alstagent.SelId;
                }
                res = Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(SelId, strFilterOn, amPeriod.FromDate, amPeriod.ToDate);
                ABM_6.Reports.Master.rptViewerCustomer oProperty = new ABM_6.Reports.Master.rptViewerCustomer();
                oProperty.ReportName = "CustomerDueList.rpt";
                oProperty.ReportPath = Program.oGlobal.RptPath;
                oProperty.ParameterFieldCount = 3;
                oProperty.item[0] = Program.oGlobal.MacId.ToString();
                oProperty.Show();

            }
            catch (Exception error)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + error.Message + " Source : " + error.Source;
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
            catch (Exception error)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + error.Message + " Source : " + error.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Stages exactly the same due data as btnDueList_Click and differs only in opening
        /// AgentDueList.rpt.
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            {
                string strFilterOn = "";
                long SelId = 0;
                int res = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                if (cmbFilter.Text == "Customer")
                {
                    strFilterOn = "C";
                    SelId = alstFilter.SelId;
                }
                else
                {
                    strFilterOn = "A";
                    SelId = alstagent.SelId;
                }
                res = Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(SelId, strFilterOn, amPeriod.FromDate, amPeriod.ToDate);
                ABM_6.Reports.Master.rptViewerCustomer oProperty = new ABM_6.Reports.Master.rptViewerCustomer();
                oProperty.ReportName = "AgentDueList.rpt";
                oProperty.ReportPath = Program.oGlobal.RptPath;
                oProperty.ParameterFieldCount = 3;
                oProperty.item[0] = Program.oGlobal.MacId.ToString();
                oProperty.Show();

            }
            catch (Exception error)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + error.Message + " Source : " + error.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void label14_Click(object sender, EventArgs e)
        {

        }

        #endregion

        /// <summary>
        /// Reloads the grid on every change to the city text, without the FilterFlag gate. Typing a
        /// city name of n characters triggers n reloads.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception error)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + error.Message + " Source : " + error.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
