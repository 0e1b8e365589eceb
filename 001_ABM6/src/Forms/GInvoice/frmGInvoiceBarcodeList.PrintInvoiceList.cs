/*
 * Prints lists and documents for the invoices ticked in dataGridView1, and keeps the grid's
 * filters and number boxes in step with user input. Every print path first gathers the IM_Id
 * values of checked rows (column 0). Most paths also skip hidden rows.
 * Print_InvoiceListWithRefrence hands those ids straight to the report viewer as a parameter and
 * two arrays. The other paths clear the rpt_invoice staging data through Program.ObjInvoiceDL,
 * refill it for the chosen ids, then print or preview an .rpt file from Program.oGlobal.RptPath
 * with the machine id as the first report value. The fields Originaldup, itemType,
 * ReportNameInvoice and intRow carry state between these steps, and most print paths end by
 * unticking every row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using ABM6_Invoice.Defination;
using Weldano;
using ABM6_Item;
using ABM6_Reference;
using MySql.Data.MySqlClient;
using ABM_6.MDI;
using ABM_6.Reports.Master;
using ClassLibrary1;
using System.Data.OleDb;
using ABM6_Voucher.Defination;
using ABM_6.Forms.Invoice;
using System.Net.Mail;
using ABM6_Reports.Defination;
using _Excel = Microsoft.Office.Interop.Excel;
namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceBarcodeList : Form
    {        
        #region Print_List_With_Refrence
        /// <summary>
        /// Splits the checked, visible rows into two groups by the text in column 5. Rows whose
        /// column 5 reads exactly "reference" go to refid and strIds. All other rows go to id and
        /// strCommaSeperatedIds, including rows where column 5 is null. The report parameters and
        /// both arrays then go to an rptViewer, which is shown without a modal wait.
        /// </summary>
        public void Print_InvoiceListWithRefrence()
        {
            try
            {
                // strIds collects the reference ids and strCommaSeperatedIds the others; each id
                // is appended with a trailing comma, which is trimmed below.
                string strIds = ""; string strCommaSeperatedIds = "";
                DateTime dtFromDate = amPeriod.FromDate; DateTime dtToDate = amPeriod.ToDate;
                // Both arrays get one slot fewer than the grid's row count. They are filled from
                // index 0 by j and k, so any slot beyond the selected count stays 0.
                int rc = dataGridView1.Rows.Count - 1;
                int j = 0; int k = 0;
                long[] id = new long[rc]; long[] refid = new long[rc];
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Column 0 is the tick column. Convert.ToBoolean treats a null or 0 value as
                    // false, so unticked and reset rows are both skipped.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long ID = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            
                            if (dataGridView1[5, i].Value != null)
                            {
                                // Only an exact, case-sensitive "reference" marks a row as a
                                // reference invoice. Any other text falls to the non-reference
                                // branch.
                                if (dataGridView1[5, i].Value.ToString() == "reference")
                                {
                                    ID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    refid[k] = ID;
                                    strIds = strIds + ID.ToString() + ",";
                                    k = k + 1;
                                }
                                else
                                {
                                    ID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    id[j] = ID;
                                    strCommaSeperatedIds = strCommaSeperatedIds + ID.ToString() + ",";
                                    j = j + 1;
                                }
                            }
                            else
                            {
                                ID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                id[j] = ID;
                                strCommaSeperatedIds = strCommaSeperatedIds + ID.ToString() + ",";
                                j = j + 1;
                            }
                        }
                    }
                }
               
                // Only checked and visible rows were counted, so a row that is ticked but hidden
                // by a filter does not count as a selection.
                if (j > 0 || k>0)
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Example: ticked ids 12 (reference), 15 and 18 give strIds "12" and
                // strCommaSeperatedIds "15,18". An empty group becomes "0" instead of an empty
                // string.
                if(strIds.Length>0)
                    strIds = strIds.Substring(0, strIds.Length - 1);
                else
                    strIds = "0";
                if (strCommaSeperatedIds.Length > 0)
                    strCommaSeperatedIds = strCommaSeperatedIds.Substring(0, strCommaSeperatedIds.Length - 1);
                else
                    strCommaSeperatedIds = "0";

                // HeaderBit follows ChkWithAddress and PymtDaysFlag follows chkWithPymtDays. Each
                // is passed to the report as "Y" or "N".
                string HeaderBit = "Y";
                if (ChkWithAddress.Checked)
                { HeaderBit = "Y"; }
                else { HeaderBit = "N"; }
                string PymtDaysFlag = "N";
                if (chkWithPymtDays.Checked)
                { PymtDaysFlag = "Y"; }
                else { PymtDaysFlag = "N"; }
                // The report defaults to rptInvoiceList.rpt. Only the exact combo texts
                // "CustomerWiseSummary" and "AgentWiseSummary" choose a summary report instead.
                rptViewer Frs = new rptViewer();
                Frs.ReportName = "rptInvoiceList.rpt";
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    Frs.ReportName = "rptCustomerWiseSummary.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    Frs.ReportName = "rptAgentWiseSummary.rpt";
                }

                // The header text uses the short date format of the current culture for both ends
                // of the amPeriod range.
                string Header = "From :  " + dtFromDate.ToShortDateString() + "   To :  " + dtToDate.ToShortDateString();
                Frs.ReportPath = Program.oGlobal.RptPath;

                // The parameters are matched by name. Only the reference ids go in as a string
                // (strIds1). The non-reference ids reach the viewer only through the intid array,
                // and strCommaSeperatedIds is not added to this list.
                List<AmisysItem> strItems = new List<AmisysItem>();
                strItems.Add(new AmisysItem("HeaderVisible", 0, HeaderBit));
                strItems.Add(new AmisysItem("strIds1", 0, strIds));
                strItems.Add(new AmisysItem("PymtDaysFlag", 0, PymtDaysFlag));
                strItems.Add(new AmisysItem("OrderBy", 0, "D"));
                strItems.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear));
                strItems.Add(new AmisysItem("Header", 0, Header));
                Frs.ParameterList = strItems;
                Frs.intid = id;
                Frs.intRefid = refid;
                Frs.Show();

                // Resets the selection after the viewer opens. Writing 0 into column 0 reads back
                // as unticked through Convert.ToBoolean.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                // Errors are reported as form name, method name, message and source. The same text
                // is shown to the user and written to the exception log, and the method then ends
                // without rethrowing.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region btnInvoiceList_Click
        /// <summary>
        /// Prints a due or customer-wise invoice list from the rpt_invoice staging data. Ticked
        /// rows are split by the back colour of column 1: LightYellow rows are staged from
        /// reference data, and all other rows are staged from invoices.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
                int gridRows = dataGridView1.Rows.Count;
                string AgentPrName = "";
                List<long> lst = new List<long>();
                DataGridViewRow drow = new DataGridViewRow();
                // Stores the current row index in the intRow field. This reads CurrentRow, so a
                // grid with no current row throws here and ends in the catch block.
                drow = dataGridView1.CurrentRow;
                intRow = drow.Index;
                // Staging data is cleared before any rows are checked. The delete therefore
                // happens even when the user has selected nothing and gets the warning further
                // down.
                int isubmit = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                string strIds = "";
                int k = 0;
                strIds = "";
                // The reference pass runs only when chkShowreference is ticked. Without it,
                // LightYellow rows are never staged from either source.
                if (chkShowreference.Checked)
                {
                    for (int i = 0; i < gridRows; i++)
                    {

                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            long ID = 0;
                            // The colours are compared by their string form. A named LightYellow
                            // prints as "Color [LightYellow]", so only a cell colour set from that
                            // named colour matches.
                            if (dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible)
                                {
                                    ID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    strIds = strIds + ID.ToString() + ",";
                                    k = k + 1;
                                }
                            }
                        }
                    }
                    if (k > 0)
                    {
                        // Trims the trailing comma before the id list goes to the data layer. With
                        // k at 0 the insert is skipped.
                        strIds = strIds.Substring(0, strIds.Length - 1);
                        isubmit = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strIds);
                    }
                    else
                    {
                        strIds = "";
                    }
                }
                // k is not reset, so it counts the ticked rows from both passes. The
                // empty-selection check below therefore covers reference and non-reference rows
                // together.
                strIds = "";
                for (int i = 0; i < gridRows; i++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long ID = 0;
                        // This is the complement of the reference test, so each ticked, visible
                        // row is staged by at most one of the two passes.
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                ID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strIds = strIds + ID.ToString() + ",";
                                k = k + 1;
                            }
                        }
                    }
                }
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                    isubmit = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strIds);
                }
                else
                {
                    strIds = "";
                }
                // This check comes after both inserts, so a warning here leaves rpt_invoice
                // cleared and empty.
                if (k > 0)
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                rptViewerCustomer Frs = new rptViewerCustomer();
                // "Cust Due List" selects InvoiceList.rpt; any other combo text prints
                // CustWiseInvoiceList.rpt. AgentPrName keeps the same name for direct printing.
                if (cmbPrintList.Text == "Cust Due List")
                {
                    Frs.ReportName = "InvoiceList.rpt";
                    AgentPrName = "InvoiceList.rpt";
                }
                else
                {
                    Frs.ReportName = "CustWiseInvoiceList.rpt";
                    AgentPrName = "CustWiseInvoiceList.rpt";
                }
                Frs.ReportPath = Program.oGlobal.RptPath;
                Frs.ParameterFieldCount = 3;
                // item1 carries the report values for direct printing. Only slot 0 is filled, with
                // the machine id, which ties the output to this machine's staged rows.
                string[] item1 = new string[10];
                item1[0] = Program.oGlobal.MacId.ToString();
                // When print preview is off, the report goes straight to the printer and the
                // viewer form built above is not shown. When it is on, the viewer gets the same
                // machine id and opens.
                if (!chkPrintPreview.Checked)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(AgentPrName, Program.oGlobal.RptPath, 3, item1);
                }
                else if (chkPrintPreview.Checked)
                {
                    Frs.item[0] = Program.oGlobal.MacId.ToString();
                    Frs.Show();
                }

                int rc = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < rc; i++)
                {
                    dataGridView1[0, i].Value = 0;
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
        #region
        /// <summary>
        /// Prints SalesRegister.rpt for the selected invoices. Unlike the invoice list, it checks
        /// the selection before clearing the staging data, so an empty selection leaves rpt_invoice
        /// untouched.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
             try
             {
                int gridRows = dataGridView1.Rows.Count;
                string AgentPrName = "";
                string Su_aa2 = "";
                List<long> lst = new List<long>();
                DataGridViewRow drow = new DataGridViewRow();
                drow = dataGridView1.CurrentRow;
                intRow = drow.Index;
                string strIds = "";

                int k = 0;
                // Get_Selected_Invoices returns the id list and reports the number of selected
                // rows through k. A count of zero or less stops the method before any data is
                // changed.
                strIds = Get_Selected_Invoices(ref k);
                if (k <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int isubmit = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice objTSI = new ABM6_Invoice.Defination.Invoice();
                Su_aa2 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                // Sets the shared Originaldup field to "Original" before the invoices are staged.
                Originaldup = "Original";
                isubmit = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strIds);
               
                rptViewerCustomer Frs = new rptViewerCustomer();
                Frs.ReportName = "SalesRegister.rpt";
                Su_aa2 = "SalesRegister.rpt";
                Frs.ReportPath = Program.oGlobal.RptPath;
                Frs.ParameterFieldCount = 3;
                string[] item1 = new string[10];
                item1[0] = Program.oGlobal.MacId.ToString();
                if (!chkPrintPreview.Checked)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(Su_aa2, Program.oGlobal.RptPath, 3, item1);
                }
                else if (chkPrintPreview.Checked)
                {
                    Frs.item[0] = Program.oGlobal.MacId.ToString();
                    Frs.Show();
                }

                int rc = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < rc; i++)
                {
                    dataGridView1[0, i].Value = 0;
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
        #region cmbSales_SelectedIndexChanged
        /// <summary>
        /// Refills the grid on a sales change only while FilterFlag is "T". While the flag holds
        /// any other value, the selection change leaves the grid as it is.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region 
        /// <summary>
        /// Builds a customer due list for the amPeriod range. The staging data is refilled either
        /// for one customer or for one agent, and the report always opens in the viewer, even when
        /// print preview is unticked.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
             try
            {
                string Flag = "";
                long filterId = 0;
                int r = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                // Only the exact text "Customer" filters by the customer picked in alstFilter. Any
                // other filter text uses the agent picked in alstagent, with flag "A".
                if (cmbFilter.Text == "Customer")
                {
                    Flag = "C";
                    filterId = alstFilter.SelId;
                }
                else
                {
                    Flag = "A";
                    filterId = alstagent.SelId;
                }

                 // The return value of this insert is not checked; the report opens whatever the
                 // staging table holds afterwards.
                 Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(filterId, Flag, amPeriod.FromDate, amPeriod.ToDate);
                rptViewerCustomer Fuk = new rptViewerCustomer();
                 Fuk.ReportName = "CustomerDueList.rpt";
               
                Fuk.ReportPath = Program.oGlobal.RptPath;
                Fuk.ParameterFieldCount = 3;
                Fuk.item[0] = Program.oGlobal.MacId.ToString();
                Fuk.Show();
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region cmbPaidType_SelectedIndexChanged
        /// <summary>
        /// Like the sales combo, a paid-type change refills the grid only while FilterFlag is "T".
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region btnAgenDuelist_Click
        /// <summary>
        /// Builds the same due data as btnDueList_Click for the same filter choice and period, but
        /// shows AgentDueList.rpt.
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
             try
            {
                string Flag = "";
                long filterId = 0;
                int r = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                if (cmbFilter.Text == "Customer")
                {
                    Flag = "C";
                    filterId = alstFilter.SelId;
                }
                else
                {
                    Flag = "A";
                    filterId = alstagent.SelId;
                }

                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(filterId, Flag, amPeriod.FromDate, amPeriod.ToDate);
                rptViewerCustomer Fuk = new rptViewerCustomer();
                Fuk.ReportName = "AgentDueList.rpt";
               
                Fuk.ReportPath = Program.oGlobal.RptPath;
                Fuk.ParameterFieldCount = 3;
                Fuk.item[0] = Program.oGlobal.MacId.ToString();
                Fuk.Show();
                
             }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        private void label14_Click(object sender, EventArgs e)
        {

        }
        #region txtCity_TextChanged
        /// <summary>
        /// Refills the grid on every change to the city text, with no FilterFlag check. A city set
        /// from the picker in txtCity_KeyDown therefore refreshes the grid too.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                 Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region txtCity_KeyDown
        /// <summary>
        /// Opens a city picker on any key press in txtCity. It lists keywords from group 2 and
        /// writes the picked text into the box.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem oRItem; frmList oFrmList = new frmList();
                oFrmList.strKeyCode = "City";
                oFrmList.Text = "City";
                oFrmList.intKeyNo = 2;
                // Key values 65 to 90 are the letter keys A to Z. Only for these is the key's name
                // passed on as the picker's starting search text; any other key opens the picker
                // unfiltered.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    oFrmList.InputText = e.KeyCode.ToString();
                }
                List<Keyword> KWList = new List<Keyword>(); KWList = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> items = new List<AmisysItem>();
                for (int i = 0; i < KWList.Count; i++)
                {
                    // Each keyword becomes a list item made from its value and group number.
                    items.Add(new AmisysItem(KWList[i].KeyValue__Z_KeyValue, KWList[i].GrpNo__Z_GrpNo));
                }

                oFrmList.Myitems = items;
                // The picker is placed relative to the gbWork group box: 710 pixels to the right
                // of it and 30 pixels above it.
                oFrmList.X_Axis = gbWork.Location.X + 710;
                oFrmList.Y_Axis = gbWork.Location.Y - 30;
                oFrmList.W_Width = 300;
                oFrmList.H_Height = 350;

                // The picker is modal, so SelItem is read only after it closes.
                oFrmList.ShowDialog();
                oRItem = oFrmList.SelItem;
                txtCity.Text = oRItem.Text;
                // Sending TAB moves focus off txtCity after a pick, so the next key press does not
                // reopen the picker at once.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region btnInvoiceNew_Click
        /// <summary>
        /// Prints invoices for the ticked rows through Read_InvoiceData_ToPrintNew, then unticks
        /// every row. The rows are unticked even when printing stopped early on an empty selection
        /// or a cancelled type dialog.
        /// </summary>
        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {
             try
            {

                Read_InvoiceData_ToPrintNew("Invoice");
                 int rc = dataGridView1.Rows.Count;
                 chkSelectAll.Checked = false;
                 for (int i = 0; i < rc; i++)
                 {
                     dataGridView1[0, i].Value = 0;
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
        #region Read_InvoiceData_ToPrintNew
        /// <summary>
        /// Stages and prints invoice, challan, transport or packing-slip documents for every ticked
        /// row, whether visible or not. For invoices it prints one report per name that the
        /// multi-type dialog returns.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew1(string PrintFlag)
        {
            try
            {
                
                int gridRows = dataGridView1.Rows.Count;
                string WINAppExe = "";
                string combotext = "";
                string reportname = "";
                List<long> lst = new List<long>();
                DataGridViewRow drow = new DataGridViewRow();
                drow = dataGridView1.CurrentRow;
                intRow = drow.Index;
                for (int i = 0; i < gridRows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        lst.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                    }
                }
                int noofrows = (lst.Count);
                if (noofrows == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // rpt_invoice is cleared before the type dialog opens. Returning from that dialog
                // with no types leaves the table empty.
                int Success = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice objTSI = new ABM6_Invoice.Defination.Invoice();
                char WITHRATE = 'T';
                // The InvTypeOption key decides how invoice copy types are chosen. "T" opens
                // frmInvoiceMultiTypeNew, which fills the itemType and ReportNameInvoice fields.
                // Any other value takes a single copy type and report name from cmbInvoiceType.
                WINAppExe = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");


                if (PrintFlag == "Invoice")
                    {
                        if (WINAppExe.ToString() == "T")
                        {
                            Forms.Invoice.frmInvoiceMultiTypeNew frm = new Forms.Invoice.frmInvoiceMultiTypeNew();
                            frm.ShowDialog();
                            itemType = frm.item;
                            ReportNameInvoice = frm.ReportNameInvoice;
                            if (itemType.Length == 0)
                            {
                                return;
                            }
                        }
                        else
                        {
                            Originaldup = ((AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                            reportname = ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                        }
                    }
                else
                {
                    Originaldup = "Original";
                }
                
                

                for (int i = 0; i < noofrows; i++)
                {
                    combotext = "";
                    long SelID = long.Parse(lst[i].ToString());
                    // For challans and packing slips, an unticked chkwithRate passes "False" to
                    // the staging insert. Every other case passes an empty string.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (!chkwithRate.Checked)
                        {
                            combotext = "False";
                        }
                    }


                    // WITHRATE is set from ChkWithAddress, as 'Y' or 'N', and is passed to every
                    // staging insert.
                    if (ChkWithAddress.Checked)
                    { WITHRATE = 'Y'; }
                    else { WITHRATE = 'N'; }


                    // Each invoice is staged once per copy type. For example, 2 ticked invoices
                    // with types Original and Duplicate make 4 inserts, each with its own
                    // Originaldup value.
                    if (PrintFlag == "Invoice")
                    {
                        for (int m = 0; m < itemType.Length; m++)
                        {
                           
                                Originaldup = itemType[m].ToString();
                                
                                Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(SelID, Originaldup, combotext, PrintFlag, WITHRATE);
                            
                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(SelID, Originaldup, combotext, PrintFlag, WITHRATE);
                    }
                }

                if (noofrows != 0)
                {
                    rptViewerCustomer Fuk = new rptViewerCustomer();
                    Fuk.ReportPath = Program.oGlobal.RptPath;
                    Fuk.ParameterFieldCount = 3;
                    // item1 holds the report values for direct printing. Slot 0 is the machine id,
                    // and slot 1 is filled only in the multi-report invoice branch.
                    string[] item1 = new string[10];
                    item1[0] = Program.oGlobal.MacId.ToString();

                    // Challans and packing slips both print ChallanNew.rpt. Direct printing passes
                    // 2 as the count for packing slips and 3 for the others.
                    if (PrintFlag == "Challan")
                    {
                        Fuk.ReportName = "ChallanNew.rpt";
                        reportname = "ChallanNew.rpt";

                        if (!chkPrintPreview.Checked)
                        {


                            rptViewerCustomer.MyDirect_PrintToPrinter(reportname, Program.oGlobal.RptPath, 3, item1);


                        }
                        else if (chkPrintPreview.Checked)
                        {
                            Fuk.item[0] = Program.oGlobal.MacId.ToString();
                            Fuk.Show();
                        }
                    }
                    else if (PrintFlag == "Transport")
                    {
                        Fuk.ReportName = "Transport.rpt";
                        reportname = "Transport.rpt";
                        if (!chkPrintPreview.Checked)
                        {


                            rptViewerCustomer.MyDirect_PrintToPrinter(reportname, Program.oGlobal.RptPath, 3, item1);


                        }
                        else if (chkPrintPreview.Checked)
                        {
                            Fuk.item[0] = Program.oGlobal.MacId.ToString();
                            Fuk.Show();
                        }
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        Fuk.ReportName = "ChallanNew.rpt";
                        reportname = "ChallanNew.rpt";

                        if (!chkPrintPreview.Checked)
                        {


                            rptViewerCustomer.MyDirect_PrintToPrinter(reportname, Program.oGlobal.RptPath, 2, item1);

                        }
                        else if (chkPrintPreview.Checked)
                        {
                            Fuk.item[0] = Program.oGlobal.MacId.ToString();
                            Fuk.Show();
                        }
                    }
                    else
                    {
                        // A new viewer is made for each report name. itemType is read with the
                        // same index p, so each report is paired with the copy type at the same
                        // position, and that type goes into slot 1 of the report values.
                        for(int p=0;ReportNameInvoice.Length>p;p++)
                        {
                            Fuk = new rptViewerCustomer();
                            Fuk.ReportName = ReportNameInvoice[p].ToString() + ".rpt";
                            reportname = ReportNameInvoice[p].ToString() + ".rpt";
                            Fuk.ReportPath = Program.oGlobal.RptPath;
                            Fuk.ParameterFieldCount = 3;

                            if (!chkPrintPreview.Checked)
                            {

                                // item1 is reused across iterations. Slot 1 is overwritten for
                                // each report before it is sent to the printer.
                                item1[0] = Program.oGlobal.MacId.ToString();
                                item1[1] = itemType[p].ToString();
                                rptViewerCustomer.MyDirect_PrintToPrinter(reportname, Program.oGlobal.RptPath, 3, item1);


                            }
                            else if (chkPrintPreview.Checked)
                            {
                                Fuk.item[0] = Program.oGlobal.MacId.ToString();
                                Fuk.item[1] = itemType[p].ToString();
                                Fuk.Show();
                            }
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
        #region Read_InvoiceData_ToPrintNew
        /// <summary>
        /// Stages the ticked, visible rows like Read_InvoiceData_ToPrintNew1, then prints or
        /// previews a single report. For invoices, that report is the first name in
        /// ReportNameInvoice.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {
                
                int gridRows = dataGridView1.Rows.Count;
                string WINAppExe = "";
                string combotext = "";
                string reportname = "";
                List<long> lst = new List<long>();
                for (int i = 0; i < gridRows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        // Rows hidden by a filter are skipped even when ticked. This differs from
                        // Read_InvoiceData_ToPrintNew1, which stages every ticked row.
                        if (dataGridView1.Rows[i].Visible)
                        {
                            lst.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        }
                    }
                }
                int noofrows = (lst.Count);
                if (noofrows == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int Success = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice objTSI = new ABM6_Invoice.Defination.Invoice();
                char WITHRATE = 'T';
                WINAppExe = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");


                if (PrintFlag == "Invoice")
                {
                    // The exact value "T" opens the multi-type dialog. A dialog that returns no
                    // types ends the method before any insert.
                    if (WINAppExe.ToString() == "T")
                    {
                        Forms.Invoice.frmInvoiceMultiTypeNew frm = new Forms.Invoice.frmInvoiceMultiTypeNew();
                        frm.ShowDialog();
                        itemType = frm.item;
                        ReportNameInvoice = frm.ReportNameInvoice;
                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                    else
                    {
                        Originaldup = ((AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        reportname = ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }
                }
                else
                {
                    Originaldup = "Original";
                }
                
                

                for (int i = 0; i < noofrows; i++)
                {
                    combotext = "";
                    long SelID = long.Parse(lst[i].ToString());
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (!chkwithRate.Checked)
                        {
                            combotext = "False";
                        }
                    }


                    if (ChkWithAddress.Checked)
                    { WITHRATE = 'Y'; }
                    else { WITHRATE = 'N'; }


                    // Each invoice gets one staged entry per copy type, as in
                    // Read_InvoiceData_ToPrintNew1. The single report printed below then covers
                    // all of those entries.
                    if (PrintFlag == "Invoice")
                    {
                        for (int m = 0; m < itemType.Length; m++)
                        {
                           
                                Originaldup = itemType[m].ToString();
                                
                                Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(SelID, Originaldup, combotext, PrintFlag, WITHRATE);
                            
                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(SelID, Originaldup, combotext, PrintFlag, WITHRATE);
                    }
                }

                if (noofrows != 0)
                {
                    rptViewerCustomer Fuk = new rptViewerCustomer();
                    // Challans and packing slips both use ChallanNew.rpt and Transport uses
                    // Transport.rpt. Any other flag uses the first name in ReportNameInvoice,
                    // which the multi-type dialog last filled.
                    if (PrintFlag == "Challan")
                    {
                        Fuk.ReportName = "ChallanNew.rpt";
                        reportname = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        Fuk.ReportName = "Transport.rpt";
                        reportname = "Transport.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        Fuk.ReportName = "ChallanNew.rpt";
                        reportname = "ChallanNew.rpt";
                    }
                    else
                    {
                        Fuk.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                        reportname = ReportNameInvoice[0].ToString() + ".rpt";
                    }
                    Fuk.ReportPath = Program.oGlobal.RptPath;
                    Fuk.ParameterFieldCount = 3;
                    // Only invoices read ExportFlag from the company INI, with "F" used when the
                    // key is missing. Other document types leave the viewer's ExportFlag
                    // unchanged.
                    if (PrintFlag == "Invoice")
                    {
                        Fuk.ExportFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "ExportFlag", "F");
                    }
                    string[] item1 = new string[10];
                    item1[0] = Program.oGlobal.MacId.ToString();
                    // Direct printing always passes 3 here, packing slips included, with only the
                    // machine id in item1.
                    if (!chkPrintPreview.Checked)
                    {
                       
                        rptViewerCustomer.MyDirect_PrintToPrinter(reportname, Program.oGlobal.RptPath, 3, item1);

                    }
                    else if (chkPrintPreview.Checked)
                    {
                        Fuk.item[0] = Program.oGlobal.MacId.ToString();
                        Fuk.Show();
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
        
        #region txtAmountFrom_KeyPress
        /// <summary>
        /// Limits the lower amount box to a number with at most one decimal point.
        /// </summary>
        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountFrom, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region txtAmountTo_KeyPress
        private void txtAmountTo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
               KeyPressValidation(ref txtAmountTo, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region KeyPressValidation
        /// <summary>
        /// Decides from the box's current text whether to accept a key. Digits and backspace
        /// (character 8) are always accepted. A point is accepted only while the text has none, so
        /// typing "." into "12.5" is rejected. Setting Handled to true drops the key.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // The test covers the whole text, so a point is still refused when the existing
                // point is selected and would be overwritten.
                if (t.Text.Contains('.'))
                {
                    if (((e.KeyChar < '0') || (e.KeyChar > '9')) && (e.KeyChar != 8))
                        e.Handled = true;
                    else
                        e.Handled = false;
                }
                else
                {
                    if (((e.KeyChar < '0') || (e.KeyChar > '9')) && (e.KeyChar != 8) && (e.KeyChar != '.'))
                        e.Handled = true;
                    else
                        e.Handled = false;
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
        #region
        /// <summary>
        /// Refills the grid on every change to the transport text, with no FilterFlag check, like
        /// the city box.
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                 Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// The handler is empty. A new invoice type takes effect only when a print path reads
        /// cmbInvoiceType.SelectedItem.
        /// </summary>
        private void cmbInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
    }
}
