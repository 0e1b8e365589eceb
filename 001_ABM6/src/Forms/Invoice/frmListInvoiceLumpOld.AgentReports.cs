/*
 * Handles the invoice list grid's events and builds printed reports from the rows a user has
 * ticked. In the grid, column 0 holds the tick, column 2 the invoice id, column 5 a "reference"
 * marker, and column 1's back colour a second reference mark. Some print routines empty a report
 * table through Program.ObjInvoiceDL, insert the chosen ids, then open rptViewerCustomer with the
 * machine id as its first parameter. Others hand the ids to rptViewer, either as a comma list in a
 * named parameter list or as id arrays. Filter controls refill the grid through
 * Fill_InviceGridView, and most methods report errors the same way, through the shared LogMessage
 * field.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
namespace ABM_6.Forms.Invoice
{
    public partial class frmListInvoiceLumpOld : Form
    {
#region "Private Method"
        /// <summary>
        /// A click refills the grid through FillGV_ByRadioButton; any exception from it is shown
        /// and logged here, not rethrown.
        /// </summary>
        private void rdwogeneomm_Click(object sender, EventArgs e)
        {
            try
            {
                FillGV_ByRadioButton();
            }
            catch (Exception ex)
            {
                // The message joins the form name, this method's name found by reflection, the
                // exception text and its source. LogMessage is one form field that each handler
                // overwrites, so it holds only the latest error.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Checks the ticked rows, gets the id list and its count from Get_Selected_Invoices,
        /// refreshes the report table with them, then sends InvoiceListDetail.rpt to the printer or
        /// opens it in the viewer.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {
                int Rcount = dataGridView1.Rows.Count;
                string strIds = "";
                System.Collections.Generic.List<Int64> longIds = new System.Collections.Generic.List<Int64>();
                DataGridViewRow oGridRow = new DataGridViewRow();
                // With no current row, CurrentRow is null and reading Index throws, so control
                // goes to the catch and nothing prints. intRow keeps the current row's index in a
                // form field.
                oGridRow = dataGridView1.CurrentRow;
                intRow = oGridRow.Index;
                string Ids = "";
                int count = 0;

                // Any checked, visible row marked "reference" in column 5 stops the whole print
                // before anything is written to the report table.
                for (int row = 0; row < Rcount; row++)
                {
                    // Convert.ToBoolean reads a null cell as false and 0 or 1 as false or true, so
                    // rows never ticked and rows cleared to 0 both drop out here.
                    if (Convert.ToBoolean(dataGridView1[0, row].Value))
                    {
                        // A ticked row that the search has hidden is not tested, so a hidden
                        // reference row does not block the print.
                        if (dataGridView1.Rows[row].Visible == true)
                        {
                            // Column 5 is compared as exact, case-sensitive text, and the null
                            // test comes first so ToString is never called on a null cell.
                            if (dataGridView1[5, row].Value != null && dataGridView1[5, row].Value.ToString() == "reference")
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                }
                // count is passed by ref, so the branch below depends on the value
                // Get_Selected_Invoices leaves in it; Ids is the text it returns, handed unchanged
                // to the insert call.
                Ids = Get_Selected_Invoices(ref count);
                if (count > 0)
                {

                    // The report table is cleared and then filled with the selected ids; the
                    // report reads it, so this order must hold.
                    int del = (int)Program.ObjInvoiceDL.Delete_rpt_invoice((long)0);
                    del = (int)Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(Ids);
                    // rptViewerCustomer takes its parameters from its item array and
                    // ParameterFieldCount, not from a named parameter list as rptViewer does.
                    Reports.Master.rptViewerCustomer frm = new Reports.Master.rptViewerCustomer();
                    frm.ReportName = "InvoiceListDetail.rpt";
                    // strIds is reused here to carry the report file name to the direct-print
                    // call; it holds no ids in this method.
                    strIds = "InvoiceListDetail.rpt";
                    frm.ReportPath = Program.oGlobal.RptPath;
                    frm.ParameterFieldCount = 3;
                    // Slot 0 of this ten-slot array gets the machine id, and the direct-print call
                    // receives the array along with the count 3.
                    string[] item = new string[10];
                    item[0] = Program.oGlobal.MacId.ToString();
                    // With preview off the report goes straight to the printer, with three
                    // parameters and the machine id first; with preview on the viewer opens
                    // instead.
                    if (chkPrintPreview.Checked != true)
                    {
                        // Because it is called on the type, this print takes the report name,
                        // path, count and parameters as arguments rather than from the frm
                        // instance.
                        Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strIds, Program.oGlobal.RptPath, 3, item);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        frm.item[0] = Program.oGlobal.MacId.ToString();
                        // Show opens the viewer without waiting, so the clearing below runs while
                        // the preview is still open.
                        frm.Show();
                    }
                    // Checkboxes are cleared only after a successful print, so a failed print
                    // keeps the selection.
                    int RcountX = dataGridView1.Rows.Count;
                    chkSelectAll.Checked = false;
                    for (int row = 0; row < RcountX; row++)
                    {
                        // Each row's tick is set to 0, which the Convert.ToBoolean tests in this
                        // form read as unticked.
                        dataGridView1[0, row].Value = 0;
                    }
                }
                else
                {
                    // Reached when count is still 0 after Get_Selected_Invoices, before the report
                    // table is touched.
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Validates the ticked rows, then joins the ticked, visible ids into a comma list. It then
        /// opens rptInvoiceDetailsList.rpt in rptViewer with named parameters for the address,
        /// payment days, order, year and period header. No report table is written.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {
                string strIds = "";
                // The check loop stops one row short of the grid, but the collecting loop below
                // covers every row.
                int Rcount = dataGridView1.Rows.Count - 1;
                for (int row = 0; row < Rcount; row++)
                {
                    // With 4 rows, Rcount is 3, so only rows 0 to 2 are tested here.
                    if (Convert.ToBoolean(dataGridView1[0, row].Value))
                    {
                        if (dataGridView1.Rows[row].Visible == true)
                        {
                            if (dataGridView1[5, row].Value != null && dataGridView1[5, row].Value.ToString() == "reference")
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                }
                // The from and to dates are used only to build the header text passed below.
                DateTime fromdt;
                DateTime todt;
                int count = 0;
                long[] longIds = new long[Rcount];
                fromdt = amPeriod.FromDate;
                todt = amPeriod.ToDate;
                
                 // Only checked, visible rows are collected; column 2 must hold a number or
                 // long.Parse throws and the catch logs it.
                 count = 0;
                for (int row = 0; row < dataGridView1.Rows.Count; row++)
                {
                    if ((Convert.ToBoolean(dataGridView1[0, row].Value)==true))
                    {
                        long Id = (long)0;
                        // A ticked but hidden row leaves Id at 0 and adds nothing, so a search
                        // filter narrows the print to what is on screen.
                        if (dataGridView1.Rows[row].Visible == true)
                        {
                            // A null cell in column 2 makes ToString throw, and text such as "12A"
                            // makes long.Parse throw. Either way the catch reports it and no
                            // viewer opens.
                            Id = (long.Parse(dataGridView1[2, row].Value.ToString()));
                            // Ids are joined in grid order; ticked ids 12 and 15 give "12,15,"
                            // before the trailing comma is cut.
                            strIds = strIds + Id.ToString()+",";
                            longIds[count] = (Id);
                            count++;
                        }
                    }
                }
                if (count > 0)
                {
                    if (strIds.Length > 0)
                    {
                        // The trailing comma is cut, e.g. "12,15," becomes "12,15".
                        strIds = strIds.Substring(0, strIds.Length - 1);
                    }
                    else
                    {
                        strIds = "";
                    }
                    // If both options are unchecked, Firm stays "Y", so the address is printed.
                    string Firm = "Y";
                    if (OptWithAddress.Checked == true)
                    {
                        Firm = "Y";
                    }
                    if (optWithoutAdd.Checked == true)
                    {
                        Firm = "N";
                    }
                    // PaymentDaysFlag is "Y" only while chkWithPymtDays is ticked, and "N"
                    // otherwise.
                    string PaymentDaysFlag = "N";
                    if (chkWithPymtDays.Checked == true)
                    {
                        PaymentDaysFlag = "Y";
                    }
                    else
                    {
                        PaymentDaysFlag = "N";
                    }
                    // rptViewer receives all its inputs through ParameterList here; unlike the
                    // table-based routines, nothing is inserted before it opens.
                    Reports.Master.rptViewer frm = new Reports.Master.rptViewer();
                    frm.ReportName = "rptInvoiceDetailsList.rpt";
                    // ToShortDateString follows the current culture, so the header's date format
                    // follows the machine's regional settings.
                    string strheader = "From :  " + fromdt.ToShortDateString() + "   To :  " + todt.ToShortDateString();
                    frm.ReportPath = Program.oGlobal.RptPath;
                    System.Collections.Generic.List<Weldano.AmisysItem> lst = new System.Collections.Generic.List<Weldano.AmisysItem>();
                    // Each entry names a report parameter and carries its string value in the
                    // third constructor argument.
                    lst.Add(new Weldano.AmisysItem("HeaderVisible", 0, Firm.ToString(), 0));
                    lst.Add(new Weldano.AmisysItem("strIds1", 0, strIds, 0));
                    lst.Add(new Weldano.AmisysItem("PymtDaysFlag", 0, PaymentDaysFlag.ToString(), 0));
                    // "D" is always sent for OrderBy; the report gets the ids as one comma list in
                    // strIds1.
                    lst.Add(new Weldano.AmisysItem("OrderBy", 0, "D", 0));
                    // CurrentYear comes from Program, not from the period picked in amPeriod.
                    lst.Add(new Weldano.AmisysItem("CurrentYear",0, Program.CurrentYear,0));
                    lst.Add(new Weldano.AmisysItem("Header",0, strheader,0));
                    
                    frm.ParameterList = lst;
                    frm.Show();
                    chkSelectAll.Checked = false;
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        // Writing 0 makes every later tick test false, so printing again at once,
                        // with nothing re-ticked, shows the "Please Select Any Record." warning.
                        dataGridView1[0, i].Value = 0;
                    }
                }
                else
                {
                    // No viewer opens, and the grid's ticks stay as they were.
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// This handler has no body; the print routines clear each row's tick in their own loops
        /// after unticking select-all.
        /// </summary>
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {

        }
        
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {

        }
        private void txtSerch_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// Runs the grid search when focus leaves the search box, then recomputes the totals, then
        /// restores the placeholder if the box is empty.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                // The placeholder text is skipped so it is never searched for; an empty box gets
                // the placeholder back after the search runs.
                if (txtSerch.Text != "type what you looking")
                {
                    Weldano.AmiGridView.Serch(ref dataGridView1, ref txtSerch);
                    // Totals are worked out again after filtering, since the search changes which
                    // rows are visible.
                    Calculate_BillTotal();

                }
                // An emptied box does not equal the placeholder, so the search above still runs
                // once with empty text before the placeholder is put back here.
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Each time a cell is entered, ReadOnly is switched for the whole grid, so editing is
        /// possible only while the current cell is an allowed tick cell.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell oCell;
                // With no current cell, CurrentCell is null and reading ColumnIndex throws into
                // the catch.
                oCell = dataGridView1.CurrentCell;
                // With 6 rows, lastrow is 6, so row 5 stays read-only even in column 0, while the
                // tick cells of rows 0 to 4 can be edited.
                int lastrow = dataGridView1.Rows.Count;
                int icol = oCell.ColumnIndex;
                int irow = oCell.RowIndex;
                // Only the checkbox column is editable, and never on the last grid row; every
                // other cell makes the grid read-only.
                if ((icol == 0) && (irow != lastrow - 1))
                {
                    dataGridView1.ReadOnly = false;
                }
                else
                {
                    dataGridView1.ReadOnly = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// FilterFlag is compared as exact text, so only "T" triggers the refill; any other value,
        /// including "t", leaves the grid as it is.
        /// </summary>
        private void CmbUser_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            try
            {
                // The grid is only refilled once FilterFlag is "T".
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

        /// <summary>
        /// Empties the report table, then inserts reference rows when chkShowreference is ticked
        /// and ordinary rows after them, each kind through its own data-layer call. It then opens
        /// AgentWiseOutstanding.rpt in rptViewerCustomer.
        /// </summary>
        private void Print_AgentWiseOutstanding()
        {
            try
            {
                string strIds = "";
                int count = 0;
                // The delete below runs before any tick is checked, so even when this method ends
                // with the select-a-record warning, the report table has already been emptied.
                int RowCount = dataGridView1.Rows.Count;
                // The report table is cleared with id 0 before anything is inserted, so the report
                // only shows rows added by this call.
                int del = (int)Program.ObjInvoiceDL.Delete_rpt_invoice((long)0);
                
                strIds = "";
                if (chkShowreference.Checked == true)
                {
                    // RowCount is the full row count here, so both loops in this method reach the
                    // last grid row.
                    for (int row = 0; row < RowCount; row++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, row].Value))
                        {
                            // Color.ToString of a named colour gives "Color [LightYellow]", while
                            // a colour built from ARGB values prints its channel values instead.
                            // So only a BackColor set from the named colour matches this test.
                            long Id = (long)0;
                            // Rows whose column 1 back colour is LightYellow are handled as
                            // reference rows here; the test compares the colours' ToString text.
                            if (dataGridView1[1, row].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[row].Visible == true)
                                {
                                    // A null or non-numeric column 2 throws here, and the catch
                                    // reports it after the table has already been emptied.
                                    Id = (long.Parse(dataGridView1[2, row].Value.ToString()));
                                    strIds = strIds + Id.ToString() + ",";
                                    count++;
                                }
                            }
                        }
                    }
                    if (count > 0)
                    {
                        // This branch runs only when at least one reference id was found, so the
                        // list passed on is never empty; "7,9," becomes "7,9".
                        strIds = strIds.Substring(0, strIds.Length - 1);
                        // Reference rows are inserted first through their own call, then the
                        // ordinary rows are added below, so both kinds land in the report table
                        // before the viewer opens.
                        del = (int)Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strIds);

                    }
                    else
                    {
                        strIds = "";
                    }
                }
                // count is not reset here, so if only reference rows were checked count stays
                // above zero, strIds stays empty, no ordinary rows are inserted, and the report
                // still opens.
                strIds = "";
                // A ticked row goes to this loop only when its column 1 colour is not LightYellow,
                // so no row is inserted by both calls.
                for (int row = 0; row < RowCount; row++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, row].Value))
                    {
                        long Id = (long)0;
                        if (dataGridView1[1, row].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[row].Visible == true)
                            {
                                Id = (long.Parse(dataGridView1[2, row].Value.ToString()));
                                strIds = strIds + Id.ToString() + ",";
                                count++;
                            }
                        }
                    }
                }
                if (count > 0)
                {
                    if (strIds.Length > 0)
                    {
                        strIds = strIds.Substring(0, strIds.Length - 1);
                        // The ordinary ids go in one call as a comma list, with an empty string as
                        // the second argument.
                        del = (int)Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(strIds,"");
                    }
                    else
                    {
                        strIds = "";
                    }
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Unlike the rptViewer routines, this one leaves the row ticks and select-all as
                // they were after opening the viewer.
                Reports.Master.rptViewerCustomer frm = new Reports.Master.rptViewerCustomer();
                frm.ReportName = "AgentWiseOutstanding.rpt";
                frm.ReportPath = Program.oGlobal.RptPath;
                frm.ParameterFieldCount = 3;
                // The machine id is the first report parameter, which appears to select this
                // machine's rows from the shared report table.
                frm.item[0] = Program.oGlobal.MacId.ToString();
                frm.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Collects the ticked, visible, non-reference ids into a comma list and opens
        /// rptAgentWiseDueList.rpt in rptViewer with that list and the address flag. The report
        /// table is not touched.
        /// </summary>
        private void Print_AgentWiseOutstandingNew()
        {
            try
            {
                int Rowcount = dataGridView1.Rows.Count - 1;
                DateTime fromdt;
                DateTime todt;
                fromdt = amPeriod.FromDate;
                todt = amPeriod.ToDate;
                
                int count = 0;
                long[] longIds = new long[Rowcount];
                string strIds = "";
                // This loop covers every row, the last one included, and skips hidden rows.
                for (int row = 0; row < dataGridView1.Rows.Count; row++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, row].Value))
                    {
                        long Id = (long)0;
                        // Reference-coloured rows are left out; only ordinary rows go to the agent
                        // due list.
                        if (dataGridView1[1, row].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[row].Visible == true)
                            {
                                Id = (long.Parse(dataGridView1[2, row].Value.ToString()));
                                longIds[count] = (Id);
                                strIds = strIds + Id.ToString() + ",";
                                count++;
                            }
                        }
                    }
                }
                if (count > 0)
                {
                    // count > 0 means at least one id was added, so there is always a trailing
                    // comma to remove.
                    strIds = strIds.Substring(0, strIds.Length - 1);
                    // If both address options are ticked, the later test wins and Firm ends as
                    // "N"; with neither ticked it stays "Y".
                    string Firm = "Y";
                    if (OptWithAddress.Checked == true)
                    {
                        Firm = "Y";
                    }
                    if (optWithoutAdd.Checked == true)
                    {
                        Firm = "N";
                    }

                    Reports.Master.rptViewer frm = new Reports.Master.rptViewer();
                    frm.ReportName = "rptAgentWiseDueList.rpt";
                    string strmonth = "From :  " + fromdt.ToShortDateString() + "   To :  " + todt.ToShortDateString();
                    frm.ReportPath = Program.oGlobal.RptPath;
                    System.Collections.Generic.List<Weldano.AmisysItem> lst = new System.Collections.Generic.List<Weldano.AmisysItem>();
                    lst.Add(new Weldano.AmisysItem("HeaderVisible", 0, Firm.ToString(), 0));
                    // The ids reach the report only as this parameter's text, for example "12,15".
                    lst.Add(new Weldano.AmisysItem("strIds1", 0, strIds, 0));
                    frm.ParameterList = lst;
                    frm.Show();
                    // The selection and select-all are cleared once the viewer is shown.
                    chkSelectAll.Checked = false;
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Follows the same table-based flow as Print_AgentWiseOutstanding, but for the summary
        /// reports. Reference rows and then ordinary rows are inserted, and the combo text picks
        /// AgentCustSummary.rpt or AgentSummary.rpt.
        /// </summary>
        private void Print_AgentWiseCustSumary()
        {
            try
            {
                // reporttype is read once here, while the later insert and report-name choices
                // read cmbPrintList.Text again.
                string reporttype = cmbPrintList.Text.ToString();
                string strIds = "", companyids="";
                int count = 0;
                // Cleared first so this run's inserts are the only rows the summary report reads.
                int del = (int)Program.ObjInvoiceDL.Delete_rpt_invoice((long)0);
                // Both loops in this method stop at Rows.Count - 1, so the last grid row is never
                // collected here; the delete above has already run by this point.
                int RowCount1 = dataGridView1.Rows.Count - 1;
                strIds = "";
                if (chkShowreference.Checked==true)
                {
                    for (int row = 0; row < RowCount1; row++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, row].Value))
                        {
                            long Id = (long)0;
                            if (dataGridView1[1, row].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                // The "Agent Summary" test sits inside the LightYellow test, so
                                // only a row that is both yellow in column 1 and marked
                                // "reference" in column 5 stops the print. A yellow row with other
                                // text in column 5 is collected as a reference row.
                                if (dataGridView1.Rows[row].Visible == true)
                                {
                                    // Reference rows can't go into the Agent Summary; the first
                                    // one found stops the whole print with a warning.
                                    if (reporttype == "Agent Summary")
                                    {
                                        if (dataGridView1[5, row].Value != null && dataGridView1[5, row].Value.ToString() == "reference")
                                        {
                                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            return;
                                        }
                                    }
                                    // Because the reference check can return early, the warning
                                    // may show after the report table has already been emptied.
                                    Id = (long.Parse(dataGridView1[2, row].Value.ToString()));
                                    strIds = strIds + Id.ToString() + ",";
                                    count++;
                                }
                            }

                        }
                    }
                    if (count > 0)
                    {
                        strIds = strIds.Substring(0, strIds.Length - 1);
                        del = (int)Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strIds);

                    }
                    else
                    {
                        strIds = "";
                    }
                }
                // count is carried over from the reference loop, as in Print_AgentWiseOutstanding.
                strIds = "";
                for (int row = 0; row < RowCount1; row++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, row].Value))
                    {
                        long Id = (long)0;
                            if (dataGridView1[1, row].Style.BackColor.ToString() != Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[row].Visible == true)
                                {
                                    Id = (long.Parse(dataGridView1[2, row].Value.ToString()));
                                    strIds = strIds + Id.ToString() + ",";
                                    count++;
                                }
                            }
                        

                    }
                }
                if (count > 0)
                {
                    if (strIds.Length > 0)
                    {
                        strIds = strIds.Substring(0, strIds.Length - 1);
                        // The "C" flag is passed only for the AgentWise CustList choice, and the
                        // same combo text picks AgentCustSummary.rpt below; keep both checks in
                        // step.
                        if (cmbPrintList.Text == "AgentWise CustList")
                        {
                            // Both calls get the same id list; only the second argument, "C" or
                            // empty, differs.
                            del = (int)Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strIds, "C");
                        }
                        else
                        {
                            del = (int)Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strIds, "");
                        }
                    }
                    else
                    {
                        strIds = "";
                    }
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                Reports.Master.rptViewerCustomer frm = new Reports.Master.rptViewerCustomer();
                if (cmbPrintList.Text == "AgentWise CustList")
                {
                    frm.ReportName = "AgentCustSummary.rpt";
                }
                else
                {
                    // Any combo text other than "AgentWise CustList", "Agent Summary" included,
                    // gives AgentSummary.rpt.
                    frm.ReportName = "AgentSummary.rpt";
                }
                frm.ReportPath = Program.oGlobal.RptPath;
                frm.ParameterFieldCount = 3;
                
                frm.item[0] = Program.oGlobal.MacId.ToString();
                // The viewer is shown without waiting, and the row ticks are left set.
                frm.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When chkShowreference is ticked, first checks the ticked rows for references. It then
        /// collects the ticked, visible, non-reference ids and opens AgentSummary1.rpt or
        /// AgentCustSummary1.rpt in rptViewer, with the ids and the address flag as parameters.
        /// </summary>
        private void Print_AgentWiseCustSumaryNew()
        {
            try
            {
                string reporttype = cmbPrintList.Text.ToString();
                int Rowcount = dataGridView1.Rows.Count - 1;
                if (chkShowreference.Checked == true)
                {
                    // This first loop only checks and never collects. It stops one row short of
                    // the grid and runs only while chkShowreference is ticked.
                    for (int row = 0; row < Rowcount; row++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, row].Value))
                        {
                            if (dataGridView1.Rows[row].Visible == true)
                            {
                                // This compares with "Agent summaryNew" while the report choice
                                // below tests "Agent Summary", so the text in cmbPrintList decides
                                // which test matches.
                                if (reporttype == "Agent summaryNew")
                                {
                                    if (dataGridView1[5, row].Value != null && dataGridView1[5, row].Value.ToString() == "reference")
                                    {
                                        MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }
                DateTime fromdt;
                DateTime todt;
                fromdt = amPeriod.FromDate;
                todt = amPeriod.ToDate;
                int count = 0;
                long[] longIds = new long[Rowcount];
                string strIds = "", companyids="";
                // This loop runs over every row, the last one included, but longIds has Rows.Count
                // - 1 slots.
                for (int row = 0; row < dataGridView1.Rows.Count; row++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, row].Value))
                    {
                        long Id = (long)0;
                            if (dataGridView1[1, row].Style.BackColor.ToString() != Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[row].Visible == true)
                                {
                                    Id = (long.Parse(dataGridView1[2, row].Value.ToString()));
                                    longIds[count] = (Id);
                                    strIds = strIds + Id.ToString() + ",";
                                    count++;
                                }
                            }
                        
                    }
                }
                if (count > 0)
                {
                    // Ids 3 and 8 give "3,8," and then "3,8".
                    strIds = strIds.Substring(0, strIds.Length - 1);
                    string Firm = "Y";
                    if (OptWithAddress.Checked == true)
                    {
                        Firm = "Y";
                    }
                    if (optWithoutAdd.Checked == true)
                    {
                        Firm = "N";
                    }
                    Reports.Master.rptViewer frm = new Reports.Master.rptViewer();

                    // Only the exact text "Agent Summary" gives AgentSummary1.rpt; any other
                    // choice gives AgentCustSummary1.rpt.
                    if (reporttype == "Agent Summary")
                    {
                        frm.ReportName = "AgentSummary1.rpt";
                    }
                    else
                    {
                        frm.ReportName = "AgentCustSummary1.rpt";
                    }
                    string strmonth = "From :  " + fromdt.ToShortDateString() + "   To :  " + todt.ToShortDateString();
                    frm.ReportPath = Program.oGlobal.RptPath;
                    System.Collections.Generic.List<Weldano.AmisysItem> lst = new System.Collections.Generic.List<Weldano.AmisysItem>();
                    // Only HeaderVisible and strIds1 are sent; these summary reports get no year
                    // or period parameter.
                    lst.Add(new Weldano.AmisysItem("HeaderVisible", 0, Firm.ToString(), 0));
                    lst.Add(new Weldano.AmisysItem("strIds1", 0, strIds, 0));
                    frm.ParameterList = lst;
                    frm.Show();
                    chkSelectAll.Checked = false;
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Showing last year switches the period to month-wise before the grid is refilled;
                // unchecking leaves the period as it is.
                if (chkshowLastyer.Checked == true)
                {
                    amPeriod.Period = "MONTHWISE";
                }
                
                // The grid is refilled on every change of the tick, whether it was set or cleared.
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            
        }

        private void rdwogeneomm_CheckedChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Any change of this tick refills the grid. The table-based print routines read the same
        /// tick to decide whether reference rows are inserted.
        /// </summary>
        private void chkShowreference_CheckedChanged(object sender, EventArgs e)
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

        /// <summary>
        /// Opens frmTranaction as a modal dialog for the current row, passing it the row's id,
        /// number, date, account name and amount, and the table name "invoice_transaction".
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            // If CurrentRow is null, reading Index throws and the catch reports it without opening
            // the dialog.
            DataGridViewRow oGridRow = new DataGridViewRow();
            try
            {
                frmTranaction oFrm = new frmTranaction();
                oGridRow = dataGridView1.CurrentRow;
                int iR = oGridRow.Index;
                // Column 2 holds the invoice id, 3 the number, 4 the date, 8 the account and 17
                // the amount; a null cell throws and the catch logs it.
                long Id = Convert.ToInt64(dataGridView1[2, iR].Value.ToString());
                oFrm.Id = Id;
                oFrm.InvoiceNum = dataGridView1[3, iR].Value.ToString();
                // The date is parsed from the cell's text with the current culture, so text that
                // does not parse throws into the catch.
                oFrm.InvDate = Convert.ToDateTime(dataGridView1[4, iR].Value.ToString());
                oFrm.AccName = dataGridView1[8, iR].Value.ToString();
                oFrm.Amt = dataGridView1[17, iR].Value.ToString();
                oFrm.TableName = "invoice_transaction";
                oFrm.StartPosition = FormStartPosition.CenterParent;
                // ShowDialog blocks until the transaction form closes; this method does not
                // refresh the grid afterwards.
                oFrm.ShowDialog();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void lblHeader_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// A change in the agent selection refills the grid at once; errors are shown and logged,
        /// not rethrown.
        /// </summary>
        private void alstagent_SelIndexChanged()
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

        /// <summary>
        /// Sets alstagent's screen position, a 420 by 350 size, its company object, its section
        /// name and the agent group number. With gbContainer at (10, 20), the list is placed at
        /// (440, 116).
        /// </summary>
        private void alstagent_ShowList()
        {
            try
            {
                // The list pops up at a fixed offset from gbContainer, with the agent group taken
                // from the global settings.
                alstagent.X_Axis = (gbContainer.Location.X + 430);
                alstagent.Y_Axis = (gbContainer.Location.Y + 96);
                alstagent.objCmp = Program.MyCmp2;
                alstagent.W_Width = 420;
                alstagent.H_Height = 350;
                alstagent.strSectionName = "UserAccountList12";
                // GrpNo is given the agent group from the global settings as text.
                alstagent.GrpNo = Program.oGlobal.GrpAgent.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Collects the ticked, visible invoice ids and asks frmInvoiceMultiTypeNew for item types
        /// and report names. It then opens one or two rptViewer windows, with the ids in intid and
        /// the item type ids in Rptid. This method has no catch, so an exception from long.Parse,
        /// the picker or a viewer passes to the caller.
        /// </summary>
        public void Print_Invoice()
        {
          
            // The last grid row is skipped, as in the other Rows.Count - 1 loops here, and only
            // visible rows are taken.
            int Rcount = dataGridView1.Rows.Count-1;
            int count = 0;
            long[] id = new long[Rcount];
            System.Collections.Generic.List<Int64> longIds = new System.Collections.Generic.List<Int64>();

            for (int i = 0; i < Rcount; i++)
            {
                long ido = (long)0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) && dataGridView1.Rows[i].Visible == true)
                {
                    ido = (long.Parse(dataGridView1[2, i].Value.ToString()));
                    id[count] = ido;
                    // count indexes id from 0, so ticked ids fill the front of the array in grid
                    // order.
                    count++;
                }
            }
            if (count == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
                string reportNm = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");
                frmInvoiceMultiTypeNew frm = new frmInvoiceMultiTypeNew();
                // ShowDialog blocks until the picker closes; its item list and report names are
                // then kept in the form fields itemType and ReportNameInvoice.
                frm.ShowDialog();
                itemType = frm.item;
                ReportNameInvoice = frm.ReportNameInvoice;
                // An empty item list from the picker means nothing was chosen, so nothing is
                // printed.
                if (itemType.Length == 0)
                {
                    return;
                }
                int itemTypeLength = itemType.Length;
                long[] itemtypeid = new long[itemTypeLength];
                itemtypeid = frm.itemid;

                // Firm stays "N" unless the with-address option is checked; the other print
                // methods start from "Y" instead.
                string Firm = "N";
                if (OptWithAddress.Checked == true)
                {
                    Firm = "Y";
                }
                else if (optWithoutAdd.Checked == true)
                {
                    Firm = "N";
                }
                Reports.Master.rptViewer frm9 = new Reports.Master.rptViewer();
                // When the picker returns one report name, or two equal names, a single viewer
                // prints every selected item type; otherwise the first item type goes to the first
                // report and the rest go to the second.
                frm9.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
               
                string reportFileName = ReportNameInvoice[0].ToString() + ".rpt";
                // Names "A" and "B" give "A.rpt" and "B.rpt", which differ, so two viewers open.
                // "A" alone, or "A" and "A", gives equal names and one viewer.
                if (ReportNameInvoice.Length > 1)
                {
                    reportFileName = ReportNameInvoice[1].ToString() + ".rpt";
                }
                if (reportFileName == frm9.ReportName)
                {
                    // Both branches set the same path, DirectPrint rule and three parameters; they
                    // differ only in how the item type ids are split between viewers.
                    frm9.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked != true)
                    {
                        // DirectPrint is set to "T" only when preview is off; with preview on, it
                        // keeps the viewer's own value.
                        frm9.DirectPrint = "T";
                    }
                    // The setting is read with "20" as the fallback when the key is missing, and
                    // it is passed as the DMFactor parameter.
                    string DM = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                    System.Collections.Generic.List<Weldano.AmisysItem> lst = new System.Collections.Generic.List<Weldano.AmisysItem>();
                    lst.Add(new Weldano.AmisysItem("HeaderVisible", 0, Firm.ToString(), 0));
                    lst.Add(new Weldano.AmisysItem("DMFactor", 0, DM.ToString(), 0));
                    lst.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                    frm9.ParameterList = lst;
                    // The checked invoice ids go to every viewer opened below; id is sized one
                    // less than the row count, so unused trailing slots stay 0.
                    frm9.intid = id;
                    // The whole itemid array from the picker goes to this single viewer, so one
                    // report covers every chosen item type.
                    frm9.Rptid = itemtypeid;
                    frm9.Show();
                }
                else
                {
                    frm9.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked != true)
                    {
                        frm9.DirectPrint = "T";
                    }
                    string DM = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                    System.Collections.Generic.List<Weldano.AmisysItem> lst = new System.Collections.Generic.List<Weldano.AmisysItem>();
                    lst.Add(new Weldano.AmisysItem("HeaderVisible", 0, Firm.ToString(), 0));
                    lst.Add(new Weldano.AmisysItem("DMFactor", 0, DM.ToString(), 0));
                    lst.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                    frm9.ParameterList = lst;
                    frm9.intid = id;
                    // The first report gets only the first chosen item type.
                    long[] rptid1 = new long[1];
                    rptid1[0] = itemtypeid[0];
                    frm9.Rptid = rptid1;
                    frm9.Show();

                    // A new viewer is created so the second report keeps its own name, parameters
                    // and ids and both windows stay open.
                    frm9 = new Reports.Master.rptViewer();
                    frm9.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                    frm9.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked != true)
                    {
                        frm9.DirectPrint = "T";
                    }
                    DM = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                    lst = new System.Collections.Generic.List<Weldano.AmisysItem>();
                    lst.Add(new Weldano.AmisysItem("HeaderVisible", 0, Firm.ToString(), 0));
                    lst.Add(new Weldano.AmisysItem("DMFactor", 0, DM.ToString(), 0));
                    lst.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                    frm9.ParameterList = lst;
                    // The second viewer receives the same invoice id array as the first.
                    frm9.intid = id;
                    // The second report gets every item type after the first; with three types
                    // chosen, rptid2 is 2 long and holds itemtypeid[1] and itemtypeid[2].
                    long[] rptid2 = new long[itemTypeLength - 1];
                    // With one item type chosen but two different names returned, rptid2 has
                    // length 0 and the second viewer gets no item type ids.
                    for (int i = 0; i < itemTypeLength - 1; i++)
                    {
                        rptid2[i] = itemtypeid[i + 1];
                    }
                    frm9.Rptid = rptid2;
                    frm9.Show();
                }
           
        }

#endregion
    }
}
