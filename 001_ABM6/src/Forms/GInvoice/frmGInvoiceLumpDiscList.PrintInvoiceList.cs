/*
 * Turns the invoices ticked in dataGridView1 into report previews or direct print jobs, and
 * handles the list's filter, city-picker and amount-entry events. Each print path scans column 0
 * for ticked rows, usually skips hidden rows, and collects the IM_Id values. Those ids then go one
 * of two ways: straight to a rptViewer as a comma-separated parameter, or into a report staging
 * table through Program.ObjInvoiceDL, which is cleared with Delete_rpt_invoice(0), before a
 * rptViewerCustomer opens keyed by Program.oGlobal.MacId. The form fields itemType,
 * ReportNameInvoice and Originaldup carry the chosen copy types and report names from the
 * selection dialog through staging to printing. Every handler catches its own exceptions, shows
 * the message and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Weldano;
using ABM_6.Reports;
using ABM_6.Forms.Invoice;
using ABM6_Invoice.Defination;
using ABM6_Item;
using ABM6_Reference;
using ClassLibrary1;
using Excel = Microsoft.Office.Interop.Excel;


namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceLumpDiscList : Form
    {
        #region PrintInvoice

        #region Print_InvoiceList

        /// <summary>
        /// Splits the ticked, visible rows into two groups by the text in column 5. Rows reading
        /// "IO" go to arrRefId and strIds; all others go to arrId and strIds1. The report parameter
        /// named "strIds1" is filled from strIds, the IO group. The other group reaches the viewer
        /// only through intid. The IO group also goes to the viewer through intRefid.
        /// </summary>
        public void Print_InvoiceListWithRefrence()
        {
            try
            {
                string strIds = "", strIds1 = "";

                DateTime fromDate = amPeriod.FromDate;
                DateTime toDate = amPeriod.ToDate;

                // Both arrays have one slot fewer than the grid's row count, and k and l fill them
                // from the front. With 5 rows, two ticked IO rows and one other ticked row,
                // arrRefId becomes [a,b,0,0] and arrId becomes [c,0,0,0]. Unfilled slots stay
                // zero.
                int j = dataGridView1.Rows.Count - 1;
                int k = 0;
                int l = 0;
                long[] arrId = new long[j];
                long[] arrRefId = new long[j];

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Column 0 is the tick box. The 0 that the reset below writes converts to
                    // false, so a reset row counts as unticked.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long Id = 0;

                        // A hidden row is skipped even when it is ticked, so rows hidden by the
                        // current filter are never printed.
                        if (dataGridView1.Rows[i].Visible)
                        {
                            if (dataGridView1[5, i].Value.ToString() == "IO")
                            {
                                Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                arrRefId[l] = Id;
                                strIds = strIds + Id.ToString() + ",";
                                l = l + 1;
                            }
                            else
                            {
                                Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                arrId[k] = Id;
                                strIds1 = strIds1 + Id.ToString() + ",";
                                k = k + 1;
                            }
                        }
                    }
                }

                // Only the else branch does anything. When neither group received a row, the user
                // is warned and no viewer opens.
                if (k > 0 || l > 0)
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Drops the trailing comma, so "12,15," becomes "12,15". An empty group becomes
                // the single id 0, so the report parameter never holds an empty list.
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    strIds = "0";
                }

                if (strIds1.Length > 0)
                {
                    strIds1 = strIds1.Substring(0, strIds1.Length - 1);
                }
                else
                {
                    strIds1 = "0";
                }

                // The Y/N flag from chkWithAddress is passed as the HeaderVisible parameter. The
                // Y/N flag from chkWithPymtDays is passed below as PymtDaysFlag.
                string isAddress = "Y";
                if (chkWithAddress.Checked)
                {
                    isAddress = "Y";
                }
                else
                {
                    isAddress = "N";
                }
                string strPymtDays = "N";
                if (chkWithPymtDays.Checked)
                {
                    strPymtDays = "Y";
                }
                else
                {
                    strPymtDays = "N";
                }
                // The default report is rptInvoiceList.rpt. It is replaced only when the combo
                // text exactly matches one of the two summary names.
                ABM_6.Reports.Master.rptViewer l1 = new ABM_6.Reports.Master.rptViewer();
                l1.ReportName = "rptInvoiceList.rpt";
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    l1.ReportName = "rptCustomerWiseSummary.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    l1.ReportName = "rptAgentWiseSummary.rpt";
                }
                // ToShortDateString formats both period dates in the current culture's short date
                // pattern.
                string header = "From :  " + fromDate.ToShortDateString() + "   To :  " + toDate.ToShortDateString();

                l1.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> Objitem = new List<AmisysItem>();
                // The parameter list is handed to the viewer as a whole. OrderBy is always "D" on
                // this path, and CurrentYear comes from Program.CurrentYear.
                Objitem.Add(new AmisysItem("HeaderVisible", 0, isAddress, 0));
                Objitem.Add(new AmisysItem("strIds1", 0, strIds, 0));
                Objitem.Add(new AmisysItem("PymtDaysFlag", 0, strPymtDays, 0));
                Objitem.Add(new AmisysItem("OrderBy", 0, "D", 0));
                Objitem.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                Objitem.Add(new AmisysItem("Header", 0, header, 0));
                l1.ParameterList = Objitem;
                l1.intid = arrId;
                l1.intRefid = arrRefId;

                l1.Show();
                // The selection is cleared as soon as Show returns. The next print starts with no
                // rows ticked, including rows that are currently hidden.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                // The log line is built from the form name, the running method's name, the
                // exception message and its source. The same line is shown to the user and written
                // to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the invoice list through the staging table. It clears the table, collects the
        /// ticked, visible rows whose column 1 is not LightYellow, and inserts them with
        /// Insert_Data_In_RptInvoice. It then previews or prints a report that is keyed only by the
        /// machine id.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
                int j = dataGridView1.Rows.Count;
                string Reportname = "";
                List<long> IdList = new List<long>();
                DataGridViewRow row = new DataGridViewRow();
                // intRow records the current row's index. If the grid has no current row, row is
                // null, and reading Index throws before anything is cleared.
                row = dataGridView1.CurrentRow;
                intRow = row.Index;

                // The staging table is cleared before the selection is checked. An empty selection
                // therefore still leaves the table empty.
                int r = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                string strIds1 = "";
                int cnt = 0;
                strIds1 = "";
                strIds1 = "";
                for (int i = 0; i < j; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long strId = 0;
                        // The colours are compared by their Color.ToString text. Only a back
                        // colour set from the named LightYellow produces the same text, and such
                        // rows are left out of the list.
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                strId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strIds1 = strIds1 + strId.ToString() + ",";
                                cnt = cnt + 1;
                            }
                        }
                    }
                }
                // The insert runs only when at least one id was gathered. Its input is the
                // comma-joined list with the last comma removed, for example "4,9".
                if (strIds1.Length > 0)
                {
                    strIds1 = strIds1.Substring(0, strIds1.Length - 1);
                    r = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strIds1);
                }
                else
                {
                    strIds1 = "";
                }

                if (cnt > 0)
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                ABM_6.Reports.Master.rptViewerCustomer r1 = new ABM_6.Reports.Master.rptViewerCustomer();

                // The combo text "Cust Due List" selects InvoiceList.rpt. Any other text selects
                // CustWiseInvoiceList.rpt.
                if (cmbPrintList.Text == "Cust Due List")
                {
                    r1.ReportName = "InvoiceList.rpt";
                    Reportname = "InvoiceList.rpt";
                }
                else
                {
                    r1.ReportName = "CustWiseInvoiceList.rpt";
                    Reportname = "CustWiseInvoiceList.rpt";
                }
                r1.ReportPath = Program.oGlobal.RptPath;
                r1.ParameterFieldCount = 3;
                // Only item[0] is set, to the machine id. The direct-print call receives it
                // together with a parameter count of 3.
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();

                // When preview is unchecked, the static MyDirect_PrintToPrinter sends the report
                // straight to the printer and r1 is never shown. Otherwise the viewer gets the
                // machine id and opens.
                if (!chkPrintPreview.Checked)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(Reportname, Program.oGlobal.RptPath, 3, item);
                }
                else if (chkPrintPreview.Checked)
                {
                    r1.item[0] = Program.oGlobal.MacId.ToString();
                    r1.Show();
                }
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
        /// Prints a customer due list from the ticked, visible rows. The ids go directly to a
        /// rptViewer as the strIds1 parameter, together with the address and payment-days flags,
        /// the period header, OrderBy "D" and the title "CUSTOMER DUE LIST". Unlike the first print
        /// path, the Id array is filled but not handed to the viewer.
        /// </summary>
        private void Print_CustDueList()
        {
            try
            {
                int c = dataGridView1.Rows.Count - 1;

                DateTime fromDate = amPeriod.FromDate;
                DateTime toDate = amPeriod.ToDate;
                int k = 0;
                long[] Id = new long[c];
                string Strid = "";
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long strId = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            strId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            Id[k] = strId;
                            Strid = Strid + strId.ToString() + ",";
                            k = k + 1;
                        }
                    }
                }
                if (k > 0)
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // Because k > 0 at this point, Strid always ends with a comma. Removing the last
                // character turns "7,9," into "7,9".
                Strid = Strid.Substring(0, Strid.Length - 1);
                string isAddress = "Y";
                if (chkWithAddress.Checked)
                {
                    isAddress = "Y";
                }
                else
                {
                    isAddress = "N";
                }
                string strPymtDays = "N";
                if (chkWithPymtDays.Checked)
                {
                    strPymtDays = "Y";
                }
                else
                {
                    strPymtDays = "N";
                }
                ABM_6.Reports.Master.rptViewer r1 = new ABM_6.Reports.Master.rptViewer();
                // The combo text "Cust Due List" selects rptCustDueList.rpt. Any other text
                // selects rptCustDueListL.rpt.
                if (cmbPrintList.Text == "Cust Due List")
                {
                    r1.ReportName = "rptCustDueList.rpt";
                }
                else
                {
                    r1.ReportName = "rptCustDueListL.rpt";
                }
                string header = "From :  " + fromDate.ToShortDateString() + "   To :  " + toDate.ToShortDateString();

                r1.ReportPath = Program.oGlobal.RptPath;

                List<AmisysItem> Objitem = new List<AmisysItem>();
                Objitem.Add(new AmisysItem("HeaderVisible", 0, isAddress, 0));
                Objitem.Add(new AmisysItem("strIds1", 0, Strid, 0));
                Objitem.Add(new AmisysItem("PymtDaysFlag", 0, strPymtDays, 0));
                Objitem.Add(new AmisysItem("Header", 0, header, 0));
                Objitem.Add(new AmisysItem("OrderBy", 0, "D", 0));
                string custHeader = "CUSTOMER DUE LIST";
                Objitem.Add(new AmisysItem("HeaderName", 0, custHeader, 0));
                r1.ParameterList = Objitem;
                r1.Show();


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

        #endregion End

        #region btnSalesRegister

        /// <summary>
        /// Prints SalesRegister.rpt for the selected invoices. Get_Selected_Invoices returns the id
        /// list and sets cnt through the ref argument. Unlike btnInvoiceList1_Click, the selection
        /// is checked before the staging table is cleared, so an empty selection leaves the staged
        /// rows untouched.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {
                int j = dataGridView1.Rows.Count;
                string Reportname = "";
                string Reportname1 = "";
                List<long> IdList = new List<long>();
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                // As in the other print paths, this throws when the grid has no current row, and
                // the catch block reports it.
                intRow = row.Index;

                string strIds1 = "";
                int cnt = 0;

                strIds1 = Get_Selected_Invoices(ref cnt);

                if (cnt > 0)
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                int r = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice Inv = new ABM6_Invoice.Defination.Invoice();
                Reportname = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");

                // Originaldup is a form field that the Read_InvoiceData methods also read and
                // write, so this assignment stays in effect for later print calls.
                Originaldup = "Original";
                // The ids are inserted only after the table was cleared just above. Reversing
                // these two calls would delete the rows the report needs.
                r = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strIds1);

                ABM_6.Reports.Master.rptViewerCustomer r1 = new ABM_6.Reports.Master.rptViewerCustomer();
                r1.ReportName = "SalesRegister.rpt";
                Reportname1 = "SalesRegister.rpt";

                r1.ReportPath = Program.oGlobal.RptPath;
                r1.ParameterFieldCount = 3;
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();

                // Preview versus direct print works as in btnInvoiceList1_Click. The report is
                // keyed only by the machine id in item[0].
                if (!chkPrintPreview.Checked)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(Reportname1, Program.oGlobal.RptPath, 3, item);
                }
                else if (chkPrintPreview.Checked)
                {
                    r1.item[0] = Program.oGlobal.MacId.ToString();
                    r1.Show();
                }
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


        #endregion btnSalesRegister


        /// <summary>
        /// The grid is refilled only while FilterFlag equals "T". Any other value lets the combo
        /// change without a reload.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if(FilterFlag=="T")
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
        /// Builds a customer due list in the staging table for the current period, then always
        /// opens it in the viewer, whatever chkPrintPreview says. A customer picked in alstFilter
        /// takes precedence. Otherwise the agent from alstagent is used with ledger type "A", even
        /// when its SelId is 0.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                string ledgerType = "";
                long ledgerId = 0;
                int res = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                if (alstFilter.SelId > 0)
                {
                    ledgerType = "C";
                    ledgerId = alstFilter.SelId;
                }
                else
                {
                    ledgerType = "A";
                    ledgerId = alstagent.SelId;
                }

                // The ledger id, the ledger type and both period dates go to the data layer. The
                // data layer fills the staging table that CustomerDueList.rpt reads through the
                // machine id.
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(ledgerId, ledgerType, amPeriod.FromDate, amPeriod.ToDate);
                ABM_6.Reports.Master.rptViewerCustomer r1 = new ABM_6.Reports.Master.rptViewerCustomer();
                r1.ReportName = "CustomerDueList.rpt";
                r1.ReportPath = Program.oGlobal.RptPath;
                r1.ParameterFieldCount = 3;
                r1.item[0] = Program.oGlobal.MacId.ToString();
                r1.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Like the sales combo, this reloads the grid only while FilterFlag equals "T".
        /// </summary>
        private void cmbPaidType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if(FilterFlag=="T")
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
        /// Same staging steps as btnDueList_Click, including the rule that a customer takes
        /// precedence over an agent. The only difference is that AgentDueList.rpt is shown.
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            {
                string ledgerType = "";
                long ledgerId = 0;
                int res = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                if (alstFilter.SelId > 0)
                {
                    ledgerType = "C";
                    ledgerId = alstFilter.SelId;
                }
                else
                {
                    ledgerType = "A";
                    ledgerId = alstagent.SelId;
                }
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(ledgerId, ledgerType, amPeriod.FromDate, amPeriod.ToDate);
                ABM_6.Reports.Master.rptViewerCustomer r1 = new ABM_6.Reports.Master.rptViewerCustomer();
                r1.ReportName = "AgentDueList.rpt";
                r1.ReportPath = Program.oGlobal.RptPath;
                r1.ParameterFieldCount = 3;
                r1.item[0] = Program.oGlobal.MacId.ToString();
                r1.Show();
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
        /// Unlike the combo handlers, this reloads the grid on every text change without checking
        /// FilterFlag. The picker in txtCity_KeyDown therefore triggers a reload when it writes its
        /// result.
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
        /// Every key pressed in txtCity opens the city picker as a modal dialog. The picker lists
        /// the keyword entries of group 2, and the chosen item's text is written into the box.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem item;

                ABM_6.MDI.frmList f = new ABM_6.MDI.frmList();
                f.strKeyCode = "City";
                f.Text = "City";
                f.intKeyNo = 2;

                // KeyValue 65 to 90 covers Keys.A to Keys.Z, whose KeyCode.ToString() is a single
                // letter such as "K". That letter pre-fills the picker's search text. Other keys,
                // such as arrows or Enter, open the picker empty.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    f.InputText = e.KeyCode.ToString();
                }

                List<Keyword> itemlist = new List<Keyword>();
                itemlist = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> MyList = new List<AmisysItem>();

                for (int i = 0; i < itemlist.Count; i++)
                {
                    // Each Keyword becomes an AmisysItem built from its KeyValue__Z_KeyValue and
                    // GrpNo__Z_GrpNo.
                    MyList.Add(new AmisysItem(itemlist[i].KeyValue__Z_KeyValue, itemlist[i].GrpNo__Z_GrpNo));
                }
                f.Myitems = MyList;
                // The dialog is placed at a fixed offset from gbWork's location and given a fixed
                // 300 by 350 size.
                f.X_Axis = gbWork.Location.X + 710;
                f.Y_Axis = gbWork.Location.Y - 30;
                f.W_Width = 300;
                f.H_Height = 350;
                f.ShowDialog();
                // If SelItem is null after the dialog closes, reading Text throws and the catch
                // reports it. In that case txtCity keeps its old text.
                item = f.SelItem;
                txtCity.Text = item.Text;

                // Setting Text above has already triggered txtCity_TextChanged and a grid reload.
                // The Tab keystroke then moves focus to the next control.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #region PrintingInvoice
        /// <summary>
        /// The selection is cleared even when Read_InvoiceData_ToPrintNew returned early, because
        /// that method handles its own errors and never throws back here.
        /// </summary>
        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");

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
        /// Printing variant that takes ticked rows whether or not they are visible. For the
        /// "Invoice" flag it prints one report per entry in ReportNameInvoice, passing the matching
        /// entry of itemType in item[1]. For each unticked row it stores the current row's IM_Id in
        /// GvId, so GvId always ends up holding that one row's id.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew1(string PrintFlag)
        {
            #region try
            try
            {
                int j = dataGridView1.Rows.Count;
                string Reportname = "";
                string Reportname1 = "";
                List<long> IdList = new List<long>();
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;
                for (int i = 0; i < j; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        IdList.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                    }
                    else
                    {
                        GvId = Convert.ToInt64(dataGridView1["IM_Id", row.Index].Value.ToString());
                    }
                }
                int cnt = IdList.Count;
                if (cnt == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // The staging table is cleared only after at least one invoice was found.
                int r = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice Inv = new ABM6_Invoice.Defination.Invoice();
                char IsAdd = 'T';
                // InvTypeOption is read from the DBSalesGInvoiceList section of the company INI,
                // with "" as the default. The copy-type dialog opens only for the "Invoice" flag
                // and only when the setting is exactly "T". Otherwise itemType and
                // ReportNameInvoice keep whatever values they last held on this form.
                Reportname = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {

                    if (Reportname.ToString() == "T")
                    {
                        ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew Objrpt = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
                        Objrpt.ShowDialog();
                        itemType = Objrpt.item;
                        ReportNameInvoice = Objrpt.ReportNameInvoice;
                        // A dialog that returns no types ends the print here. The staging table
                        // has already been emptied at this point.
                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                }
                else
                {
                    // Every flag other than "Invoice" stages its rows with the copy label
                    // "Original".
                    Originaldup = "Original";
                }

                // Every selected invoice is staged before any report runs. Wrate is "False" only
                // for Challan or Packing Slip with chkwithRate unticked; in every other case it
                // stays empty.
                for (int i = 0; i < cnt; i++)
                {
                    string Wrate = "";
                    long Voucherno = long.Parse(IdList[i].ToString());
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (!chkwithRate.Checked)
                        {
                            Wrate = "False";
                        }
                    }

                    if (chkWithAddress.Checked)
                    {
                        IsAdd = 'Y';
                    }
                    else
                    {
                        IsAdd = 'N';
                    }
                    // For an invoice, one staging row is inserted per copy type. Three invoices
                    // with two types give six inserts. Afterwards Originaldup holds the last type.
                    if (PrintFlag == "Invoice")
                    {
                        for (int k = 0; k < itemType.Length; k++)
                        {
                            Originaldup = itemType[k].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(Voucherno, Originaldup, Wrate, PrintFlag, IsAdd);
                        }
                    }

                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(Voucherno, Originaldup, Wrate, PrintFlag, IsAdd);
                    }
                }
                // This test always passes, because a count of 0 already returned above.
                if (cnt != 0)
                {
                    ABM_6.Reports.Master.rptViewerCustomer r1 = new ABM_6.Reports.Master.rptViewerCustomer();
                    r1.ReportPath = Program.oGlobal.RptPath;
                    r1.ParameterFieldCount = 3;
                    string[] item = new string[10];
                    item[0] = Program.oGlobal.MacId.ToString();

                    // Challan and Packing Slip both use ChallanNew.rpt. When printing directly,
                    // Challan passes a parameter count of 3 and Packing Slip passes 2.
                    if (PrintFlag == "Challan")
                    {
                        r1.ReportName = "ChallanNew.rpt";
                        Reportname1 = "ChallanNew.rpt";

                        if (!chkPrintPreview.Checked)
                        {
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(Reportname1, Program.oGlobal.RptPath, 3, item);
                        }
                        else if (chkPrintPreview.Checked)
                        {
                            r1.item[0] = Program.oGlobal.MacId.ToString();
                            r1.Show();
                        }

                    }
                    else if (PrintFlag == "Transport")
                    {
                        r1.ReportName = "Transport.rpt";
                        Reportname1 = "Transport.rpt";

                        if (!chkPrintPreview.Checked)
                        {
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(Reportname1, Program.oGlobal.RptPath, 3, item);
                        }
                        else if (chkPrintPreview.Checked)
                        {
                            r1.item[0] = Program.oGlobal.MacId.ToString();
                            r1.Show();
                        }

                    }

                    else if (PrintFlag == "Packing Slip")
                    {
                        r1.ReportName = "ChallanNew.rpt";
                        Reportname1 = "ChallanNew.rpt";

                        if (!chkPrintPreview.Checked)
                        {
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(Reportname1, Program.oGlobal.RptPath, 2, item);
                        }
                        else if (chkPrintPreview.Checked)
                        {
                            r1.item[0] = Program.oGlobal.MacId.ToString();
                            r1.Show();
                        }
                    }
                    else
                    {
                        // This branch covers "Invoice" and any unrecognised flag. It builds a
                        // fresh viewer for each report name and pairs ReportNameInvoice[i1] with
                        // itemType[i1] by index, for example A.rpt with the first type and B.rpt
                        // with the second. itemType therefore needs at least as many entries as
                        // ReportNameInvoice.
                        for (int i1 = 0; ReportNameInvoice.Length > i1; i1++)
                        {
                            r1 = new ABM_6.Reports.Master.rptViewerCustomer();
                            r1.ReportName = ReportNameInvoice[i1].ToString() + ".rpt";
                            Reportname1 = ReportNameInvoice[i1].ToString() + ".rpt";
                            r1.ReportPath = Program.oGlobal.RptPath;
                            r1.ParameterFieldCount = 3;

                            if (!chkPrintPreview.Checked)
                            {
                                item[0] = Program.oGlobal.MacId.ToString();
                                item[1] = itemType[i1].ToString();
                                ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(Reportname1, Program.oGlobal.RptPath, 3, item);
                            }
                            else if (chkPrintPreview.Checked)
                            {
                                r1.item[0] = Program.oGlobal.MacId.ToString();
                                r1.item[1] = itemType[i1].ToString();
                                r1.Show();
                            }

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
            #endregion
        }

        /// <summary>
        /// Main invoice print path, called by btnInvoiceNew_Click. Only ticked, visible rows are
        /// staged, with one staging row per copy type for invoices. A single report is then
        /// previewed or printed. For invoices, that report is the first name in ReportNameInvoice,
        /// and only the machine id is passed, with no per-type item.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            #region try
            try
            {
                int j = dataGridView1.Rows.Count;
                string Reportname = "";
                string Reportname1 = "";
                List<long> IdList = new List<long>();

                for (int i = 0; i < j; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {                        
                        if (dataGridView1.Rows[i].Visible)
                        {
                            IdList.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        }
                    }
                }
                int cnt = IdList.Count;
                if (cnt == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // The staging table is emptied only after a non-empty selection is confirmed.
                // Every insert below therefore starts from an empty table for this machine's
                // print.
                int r = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice Inv = new ABM6_Invoice.Defination.Invoice();
                Reportname = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {

                    // As in the other variant, the copy-type dialog opens only when the INI
                    // setting is exactly "T". An empty type list stops the print with the table
                    // already cleared.
                    if (Reportname.ToString() == "T")
                    {
                        ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew Objrpt = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
                        Objrpt.ShowDialog();
                        itemType = Objrpt.item;
                        ReportNameInvoice = Objrpt.ReportNameInvoice;
                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                }
                else
                {
                    Originaldup = "Original";
                }

                for (int i = 0; i < cnt; i++)
                {
                    string Wrate = "";
                    long Voucherno = long.Parse(IdList[i].ToString());
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (!chkwithRate.Checked)
                        {
                            Wrate = "False";
                        }
                    }

                    char IsAdd = '0';
                    if (chkWithAddress.Checked)
                    {
                        IsAdd = 'Y';
                    }
                    else
                    {
                        IsAdd = 'N';
                    }
                    // Each selected invoice is inserted once per entry in itemType, with that
                    // entry as its copy label. Other flags insert once per invoice using the
                    // current Originaldup.
                    if (PrintFlag == "Invoice")
                    {
                        for (int k = 0; k < itemType.Length; k++)
                        {
                            Originaldup = itemType[k].ToString();                            
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(Voucherno, Originaldup, Wrate, PrintFlag, IsAdd);
                        }
                    }

                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(Voucherno, Originaldup, Wrate, PrintFlag, IsAdd);
                    }
                }
                if (cnt != 0)
                {
                    ABM_6.Reports.Master.rptViewerCustomer rpt = new ABM_6.Reports.Master.rptViewerCustomer();

                    if (PrintFlag == "Challan")
                    {
                        rpt.ReportName = "ChallanNew.rpt";
                        Reportname1 = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        rpt.ReportName = "Transport.rpt";
                        Reportname1 = "Transport.rpt";
                    }

                    else if (PrintFlag == "Packing Slip")
                    {
                        rpt.ReportName = "ChallanNew.rpt";
                        Reportname1 = "ChallanNew.rpt";

                    }
                    else
                    {
                        rpt.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                        Reportname1 = ReportNameInvoice[0].ToString() + ".rpt";

                    }
                    
                    rpt.ReportPath = Program.oGlobal.RptPath;
                    rpt.ParameterFieldCount = 3;
                    // ExportFlag is read from the company INI only for invoices, defaulting to
                    // "F". Only the preview viewer receives it; the direct-print call below does
                    // not.
                    if (PrintFlag == "Invoice")
                    {
                        rpt.ExportFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "ExportFlag", "F");
                    }
                    String[] item = new string[10];
                    item[0] = Program.oGlobal.MacId.ToString();
                    // Direct printing uses the local item array, while preview sets the viewer's
                    // own item[0]. Both carry only the machine id.
                    if (!chkPrintPreview.Checked)
                    {
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(Reportname1, Program.oGlobal.RptPath, 3, item);
                    }
                    else if (chkPrintPreview.Checked)
                    {
                        rpt.item[0] = Program.oGlobal.MacId.ToString();
                        rpt.Show();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion
        }
        #endregion PrintingInvoice


        #region For Amount Blank

        /// <summary>
        /// Digit filtering for the lower amount bound is delegated to KeyPressValidation.
        /// </summary>
        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountFrom, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Digit filtering for the upper amount bound is delegated to KeyPressValidation.
        /// </summary>
        private void txtAmountTo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {

                KeyPressValidation(ref txtAmountTo, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// Blocks keystrokes that would make the text an invalid amount. Digits and backspace (char
        /// 8) are always allowed. A '.' is allowed only while the text contains none yet: "12"
        /// accepts '.', but "12." rejects a second one. Letters, '-' and other control characters
        /// such as Enter are swallowed. The check looks at the whole text, so while the only dot is
        /// selected a new dot is still refused.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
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

        #endregion End

    }
        #endregion PrintingInvoice
    }
