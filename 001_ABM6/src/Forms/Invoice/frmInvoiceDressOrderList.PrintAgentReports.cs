/*
 * Handles the invoice list form's agent-commission action, grid filtering, search, row viewing and
 * report printing. The grid dataGridView1 is the shared state. Column 0 holds a selection
 * checkbox, column 5 can hold the text reference, and column 1's back color separates LightYellow
 * rows, treated as reference parts, from sales-bill rows. The print methods collect the IM_Id of
 * checked, visible rows into a comma-separated string. The older ones fill a report table through
 * Program.ObjInvoiceDL and open rptViewerCustomer with the machine id, while the New ones pass the
 * ids as rptViewer parameters. Filter handlers refill the grid through Fill_InviceGridView or
 * FillGV_ByRadioButton.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Weldano;

using ABM_6.Forms.Account;
using ABM_6.Reports.Master;
using System.Web;
namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceDressOrderList : Form
    {

        /// <summary>
        /// Opens frmAgentcommNew for the checked paid invoices of the agent chosen in alstagent.
        /// Each precondition returns early with a message: an agent must be chosen, at least one
        /// record must be counted, and no unpaid record may be among them. Only after a Yes
        /// confirmation does it set UpdateAFlag and hand the selection to the new form.
        /// </summary>
        private void btnGenerateComm_Click(object sender, EventArgs e)
        {
            //Generate Commission By agent ..
            try
            {
                // The current row index is stored in intRow before any check. With no current row,
                // CurrentRow is null, so reading Index throws and the catch block reports it.
                DataGridViewRow selectedRow = new DataGridViewRow();
                selectedRow = dataGridView1.CurrentRow;
                intRow = selectedRow.Index;
                // A SelId of zero means no agent is chosen in the filter, so focus moves to the
                // agent list for the user to pick one.
                if (alstagent.SelId == 0)
                {
                    MessageBox.Show("Please Filter by any agent First", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstagent.Focus();
                    return;
                }

                string strChallanId = "";
                int intCnt = 0; //for count no of records selected
                bool blStatus = false;// 1 if non paid recordss exists 


                //Get all select records in dataview to pass to Agent Comm frm

                strChallanId = Get_Selected_PaidInvoices(ref intCnt, ref blStatus);

                int i = strChallanId.Length;

                //validate Select Record 
                if (intCnt <= 0)
                {
                    MessageBox.Show("Please select any records You want update Agent Commission", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // blStatus comes back through the ref argument of Get_Selected_PaidInvoices. When
                // it is true, the whole request is refused rather than leaving out the unpaid
                // rows.
                if (blStatus == true)
                {
                    MessageBox.Show("Please select only Paid records", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (MessageBox.Show("Are You sure want to Generate Agent Commission", "Confirmation Generate Comm"
                   , MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // UpdateAFlag changes only on the Yes path, so a declined confirmation leaves
                    // it as it was.
                    UpdateAFlag = "F";
                    frmAgentcommNew oForm = new frmAgentcommNew();
                    // DirectFlag, the challan id string and the agent id are assigned before Show,
                    // so the new form already has them when its Load runs.
                    oForm.DirectFlag = "T";
                    oForm.strChallanId = strChallanId;
                    oForm.AgentId = alstagent.SelId;
                    // The commission form opens non-modally as a child of this form's MDI parent,
                    // so this handler returns right after Show without waiting for it.
                    oForm.MdiParent = MdiParent;
                    oForm.Show();
                }
                else
                    return;

            }
            catch (Exception Ex)
            {
                // The log text joins the form name, the running method's name from reflection, the
                // exception message and its source. It is shown to the user first and then written
                // to the exception log; the other handlers use the same pattern.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
             + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// All three radio buttons route to FillGV_ByRadioButton, so the grid refill is the same
        /// call whichever button was clicked.
        /// </summary>
        private void rdall_Click(object sender, EventArgs e)
        {
            try
            {
                FillGV_ByRadioButton();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
             + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void rdgeneomm_Click(object sender, EventArgs e)
        {
            try
            {
                FillGV_ByRadioButton();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
             + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void rdwogeneomm_Click(object sender, EventArgs e)
        {
            try
            {
                FillGV_ByRadioButton();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
             + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints InvoiceListDetail.rpt for the checked invoices, either straight to the printer or
        /// in a preview window depending on chkPrintPreview. First it refuses the whole print if
        /// any checked, visible row has reference in column 5. Then it takes the id string and
        /// count from Get_Selected_Invoices, calls Delete_rpt_invoice(0), fills the table with
        /// Insert_Data_In_RptInvoice_Details, prints, and finally clears every row's checkbox.
        /// </summary>
        public void Print_InvoiceListdetail() // Print OLD Crystal Report
        {
            // invIds is later given the report file name, which becomes the first argument of
            // MyDirect_PrintToPrinter.
            string invIds = "";
            try
            {
                int i = dataGridView1.Rows.Count;
                List<Int64> ids = new List<Int64>();
                DataGridViewRow selectedRow = new DataGridViewRow();
                selectedRow = dataGridView1.CurrentRow;
                intRow = selectedRow.Index;
                string ss = "";
                int cnt = 0;
                // This pass only validates. It scans every row, the last one included, and stops
                // at the first checked, visible row marked reference before any report data is
                // touched.
                for (int i1 = 0; i1 < i; i1++)
                {

                    // Convert.ToBoolean turns the checkbox cell value into the checked state. A
                    // null value converts to false, so unset rows count as unchecked.
                    if (Convert.ToBoolean(dataGridView1[0, i1].Value) == true)
                    {
                        if (dataGridView1.Rows[i1].Visible == true)
                        {
                            if (dataGridView1[5, i1].Value != null && (dataGridView1[5, i1].Value.ToString() == "reference"))
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                        }
                    }
                }

                // Get_Selected_Invoices returns the ids and reports the count through cnt. A zero
                // count stops here, after the reference check but before the report table is
                // changed.
                ss = Get_Selected_Invoices(ref cnt);
                if (cnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // The delete runs before the insert of the selected ids, and both come before
                // either print path. The report is therefore produced only after the table has
                // been refilled.
                int intstatus = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                intstatus = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(ss);


                // Rpt add
                rptViewerCustomer f2 = new rptViewerCustomer();
                f2.ReportName = "InvoiceListDetail.rpt";
                invIds = "InvoiceListDetail.rpt";
                f2.ReportPath = Program.oGlobal.RptPath;
                // Only item[0], the machine id, is filled. The other slots of the ten-element
                // array are left unassigned.
                f2.ParameterFieldCount = 3;
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();
                // With preview off, the static MyDirect_PrintToPrinter receives the report name,
                // path, a count of 3 and the item array. With preview on, the viewer's own item[0]
                // is set and the viewer is shown non-modally.
                if (this.chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(invIds, Program.oGlobal.RptPath, 3,
                                                            item);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    f2.item[0] = Program.oGlobal.MacId.ToString();
                    f2.Show();
                }

                // Unchecking select-all and setting every row's column 0 value to 0 means the next
                // print starts with no selection.
                i = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int j = 0; j < i; j++)
                {
                    dataGridView1[0, j].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
             + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }

        }

        /// <summary>
        /// Opens rptInvoiceDetailsList.rpt in rptViewer and passes the selection as report
        /// parameters instead of filling a report table. After the same reference-row check, it
        /// builds a comma-separated IM_Id string from checked, visible rows and reads the period
        /// from amPeriod for the header text. It then adds flags for the address header, payment
        /// days, an OrderBy of D and the current year, and clears the checkboxes once the viewer is
        /// shown.
        /// </summary>
        public void Print_InvoiceListdetailNew()  // Print new Crystal Report
        {
            try
            {


                // i is Rows.Count minus 1, so the reference check below skips the last grid row.
                int i = dataGridView1.Rows.Count-1; 
       
                
                for (int i1 = 0; i1 < i; i1++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, i1].Value) == true)
                    {
                        if (dataGridView1.Rows[i1].Visible == true)
                        {
                            if (dataGridView1[5, i1].Value != null && (dataGridView1[5, i1].Value.ToString() == "reference"))
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                        }
                    }
                }
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;

                int cnt = 0;
                long[] bilId = new long[i];
                string ss = "";
                // This loop runs over all rows, the last one included, and appends each checked,
                // visible row's IM_Id followed by a comma. For example, ids 12 and 40 give 12,40,
                // before trimming.
                for (int i1 = 0; i1 < dataGridView1.Rows.Count; i1++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, i1].Value) == true)
                    {
                        Int64 custId = 0;
                        if (dataGridView1.Rows[i1].Visible == true)
                        {
                            // Int64.Parse on the cell text throws if IM_Id is empty or not
                            // numeric. The method then ends in the catch block with nothing
                            // printed.
                            custId = Int64.Parse(dataGridView1["IM_Id", i1].Value.ToString());
                            ss = ss + custId.ToString() + ","; ;

                            bilId[cnt] = custId;
                        
                            cnt++;
                        }
                    }
                }

                if (cnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }


                // Drops the trailing comma, turning 12,40, into 12,40. Because cnt is positive at
                // this point, the string always holds at least one id and a comma.
                if (ss.Length > 0)
                {
                    ss = ss.Substring(0, ss.Length - 1);
                }

                // HeaderVisible becomes Y when ChkWithAddress is checked and N otherwise, so the
                // initial Y is always replaced.
                string withAddress = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    withAddress = "Y";
                }
                else
                {
                    withAddress = "N";
                }
                // PymtDaysFlag follows chkWithPymtDays the same way: Y when checked, N otherwise.
                string PymtDaysFlag = "N";
                if (chkWithPymtDays.Checked == true)
                {
                    PymtDaysFlag = "Y";
                }
                else
                {
                    PymtDaysFlag = "N";
                }
                // Rpt add
                rptViewer invrpt = new rptViewer();
                invrpt.ReportName = "rptInvoiceDetailsList.rpt";
                // The header puts From and To before the two period dates, each written in the
                // current culture's short date format.
                string ReportHeader = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString() + ""; ;
                invrpt.ReportPath = Program.oGlobal.RptPath;
                // Each AmisysItem is built from a parameter name, a zero, a text value and 0.0.
                // Six are added, and strIds1 carries the id list.
                List<AmisysItem> ItemList = new List<AmisysItem>();
                ItemList.Add(new AmisysItem("HeaderVisible", 0, withAddress, 0.0));
                ItemList.Add(new AmisysItem("strIds1", 0, ss, 0.0));
                ItemList.Add(new AmisysItem("PymtDaysFlag", 0, PymtDaysFlag, 0.0));
                ItemList.Add(new AmisysItem("OrderBy", 0, "D", 0.0));
                ItemList.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0.0));
                ItemList.Add(new AmisysItem("Header", 0, ReportHeader, 0.0));
                invrpt.ParameterList = ItemList;
                invrpt.Show();

                // Clearing happens only after the viewer has been shown, so a refused or failed
                // print leaves the user's selection in place.
                i = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int j = 0; j < i; j++)
                {
                    dataGridView1[0, j].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
             + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }

        }

        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// When the search box is left empty, the placeholder text is put back. The grid is then
        /// rebound to a new DataView over dt, which shows every row again, and
        /// Set_Color_CalculateTotal runs on the rebound rows.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {

                if (txtSerch.Text.Length.Equals(0))
                {
                    // Setting the placeholder raises TextChanged, and that handler's check for
                    // this same string keeps the placeholder from being searched for.
                    txtSerch.Text = "type what you looking";

                    DataView dv = new DataView(dt);

        

                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dv;
                    Set_Color_CalculateTotal();



                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
             + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Searching is skipped only while the box shows the exact placeholder text. Any other
        /// text, the empty string included, goes to AmiGridView.Serch_New with the grid, the box
        /// and dt passed by ref.
        /// </summary>
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            if (txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);

            }
        }

        /// <summary>
        /// Editing is allowed only in column 0 of rows other than the last, by switching ReadOnly
        /// for the whole grid each time a cell is entered. In a 10-row grid, entering column 0 of
        /// row 3 makes the grid editable. Entering column 0 of row 9, or any other column, makes it
        /// read-only.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                /// Do not allow cell  edit of last row

                DataGridViewCell cell = dataGridView1.CurrentCell;
                int RowCount = dataGridView1.Rows.Count;
                int ColumnIndex = cell.ColumnIndex;
                int RowIndex = cell.RowIndex;

                if (ColumnIndex != 0 || RowIndex == RowCount - 1)
                {
                    dataGridView1.ReadOnly = true;
                }
                else
                {
                    dataGridView1.ReadOnly = false;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
             + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Refills the grid on a user selection change only when FilterFlag is exactly T; any other
        /// value skips the refill.
        /// </summary>
        private void CmbUser_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            try
            {

                if (FilterFlag == "T")
                {
                    /// Fill if filter has been changed
                    Fill_InviceGridView();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
             + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds AgentWiseOutstanding.rpt from a report table filled by up to two inserts after
        /// Delete_rpt_invoice(0). When chkShowreference is checked, checked, visible LightYellow
        /// rows go to Insert_DataFromReference_In_RptInvoice. Other checked, visible rows then go
        /// to Insert_AgentOutsatnding_In_RptInvoiceNew with an empty second argument. The viewer
        /// opens with the machine id in item[0].
        /// </summary>
        private void Print_AgentWiseOutstanding()
        {
            //Agent wise due summaey with Due sale and will also show the refernce part .. 
            try
            {
                int i = dataGridView1.Rows.Count;
                int state1 = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                string ss = "";
                int cnt = 0;

                // reference parts 

                ss = "";

                // Reference rows are collected only when chkShowreference is checked; otherwise
                // LightYellow rows play no part in the report.
                if (chkShowreference.Checked == true)
                {
                    for (int i1 = 0; i1 < i; i1++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i1].Value) == true)
                        {
                            Int64 accountId = 0;
                            // The row kind is decided by comparing the ToString text of column 1's
                            // back color with that of Color.LightYellow.
                            if (dataGridView1[1, i1].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i1].Visible == true)
                                {
                                    accountId = Int64.Parse(dataGridView1["IM_Id", i1].Value.ToString());
                                    ss = ss + accountId.ToString() + ",";
                                    cnt++;
                                }
                            }

                        }
                    }

                    // The reference insert runs only when at least one id was gathered, and only
                    // after the trailing comma is removed.
                    if (cnt > 0)
                    {
                        ss = ss.Substring(0, ss.Length - 1);
                        state1 = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(ss);
                    }
                    else
                    {
                        ss = "";
                    }
                }

                // cnt keeps counting from the reference pass, so the selection check below passes
                // if either pass found a row. ss is reset so that only sales-bill ids go to the
                // second insert.
                ss = "";
                for (int i1 = 0; i1 < i; i1++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, i1].Value) == true)
                    {
                        Int64 accountId = 0;
                        // sales bill part
                        if (dataGridView1[1, i1].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i1].Visible == true)
                            {
                                accountId = Int64.Parse(dataGridView1["IM_Id", i1].Value.ToString());
                                ss = ss + accountId.ToString() + ",";
                                cnt++;
                            }
                        }
                    }
                }

                // For example, with three reference rows and no sales rows, cnt is 3 and this
                // check passes. The sales insert is then skipped because ss is empty, and the
                // report opens on the reference data alone.
                if (cnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }


                if (ss.Length > 0)
                {
                    ss = ss.Substring(0, ss.Length - 1);
                    int state2 = Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(ss, "");
                }
                else
                {
                    ss = "";
                }

                // No id list reaches the viewer, only the machine id in item[0]. The report
                // content therefore comes from what the inserts above wrote.
                rptViewerCustomer f2 = new rptViewerCustomer();
                f2.ReportName = "AgentWiseOutstanding.rpt";
                f2.ReportPath = Program.oGlobal.RptPath;
                f2.ParameterFieldCount = 3;
                f2.item[0] = Program.oGlobal.MacId.ToString();


                f2.Show();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
             + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }

        }

        /// <summary>
        /// Opens rptAgentWiseDueList.rpt in rptViewer for checked, visible sales-bill rows, meaning
        /// rows whose column 1 is not LightYellow. Reference rows and chkShowreference play no part
        /// here. The ids go in the strIds1 parameter, HeaderVisible follows ChkWithAddress, and the
        /// checkboxes are cleared after the viewer is shown.
        /// </summary>
        private void Print_AgentWiseOutstandingNew()
        {
            //Agent wise due summaey with Due sale
            try
            {
                int i = dataGridView1.Rows.Count-1;
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                int cnt = 0;
                Int64[] bilId = new long[i];
                string ss = "";
                for (int i1 = 0; i1 < dataGridView1.Rows.Count; i1++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, i1].Value) == true)
                    {
                        Int64 custId = 0;
                        // sales bill part
                        if (dataGridView1[1, i1].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {

                            if (dataGridView1.Rows[i1].Visible == true)
                            {
                                custId = Int64.Parse(dataGridView1["IM_Id", i1].Value.ToString());
                                bilId[cnt] = custId;
                                ss = ss + custId.ToString() + ",";

                                cnt++;
                            }
                        }
                    }
                }

                if (cnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }


                // No length check is needed, because cnt above zero guarantees at least one id and
                // comma.
                ss = ss.Substring(0, ss.Length - 1);

                // Rpt add
                rptViewer repAgencyDue = new rptViewer();
                repAgencyDue.ReportName = "rptAgentWiseDueList.rpt";
                string ReportHeader = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString() + ""; ;
                repAgencyDue.ReportPath = Program.oGlobal.RptPath;
                string withAddress = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    withAddress = "Y";
                }
                else
                {
                    withAddress = "N";
                }
                List<AmisysItem> ItemList = new List<AmisysItem>();
                ItemList.Add(new AmisysItem("HeaderVisible", 0, withAddress, 0.0));

                ItemList.Add(new AmisysItem("strIds1", 0, ss, 0.0));
                repAgencyDue.ParameterList = ItemList;


                repAgencyDue.Show();
                chkSelectAll.Checked = false;
                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    dataGridView1[0, j].Value = 0;
                }

                
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
             + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }

        }

        /// <summary>
        /// Fills the report table and opens AgentCustSummary.rpt when cmbPrintList reads AgentWise
        /// CustList, or AgentSummary.rpt for any other text. It uses the same two-pass order as
        /// Print_AgentWiseOutstanding, with both loops stopping before the last grid row. With
        /// PrintType Agent Summary, a checked reference row marked reference in column 5 aborts the
        /// print.
        /// </summary>
        private void Print_AgentWiseCustSumary()
        {
            try
            {

                string PrintType = cmbPrintList.Text.ToString();
                int state = 0;
                int state1 = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                string ss = "";
                int cnt = 0;

                // reference parts 

                ss = "";
                // count excludes the last grid row from both passes.
                int count = dataGridView1.Rows.Count - 1;
                
                    if (chkShowreference.Checked == true)
                    {
                        for (int i1 = 0; i1 < count; i1++)
                        {
                            if (Convert.ToBoolean(dataGridView1[0, i1].Value) == true)
                            {
                                Int64 accountId = 0;
                                if (dataGridView1[1, i1].Style.BackColor.ToString() == Color.LightYellow.ToString())
                                {
                                    if (dataGridView1.Rows[i1].Visible == true)
                                    {
                                        // The refusal fires on the first such row. At that point
                                        // earlier reference ids have only been gathered into ss
                                        // and nothing has been inserted, but Delete_rpt_invoice(0)
                                        // has already run.
                                        if (PrintType == "Agent Summary" && (dataGridView1[5, i1].Value != null && (dataGridView1[5, i1].Value.ToString() == "reference")))
                                        {
                                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                            return;
                                        }
                                        accountId = Int64.Parse(dataGridView1["IM_Id", i1].Value.ToString());
                                        ss = ss + accountId.ToString() + ",";
                                        cnt++;
                                    }
                                }

                            }
                        }

                        if (cnt > 0)
                        {
                            ss = ss.Substring(0, ss.Length - 1);
                            state1 = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(ss);
                        }
                        else
                        {
                            ss = "";
                        }
                    }             
                    // As in Print_AgentWiseOutstanding, cnt carries over from the reference pass
                    // while ss starts empty for the sales-bill ids.
                    ss = "";
                    for (int i1 = 0; i1 < count; i1++)
                    {

                        if (Convert.ToBoolean(dataGridView1[0, i1].Value) == true)
                        {
                            Int64 accountId = 0;
                            // sales bill part
                            if (dataGridView1[1, i1].Style.BackColor.ToString() != Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i1].Visible == true)
                                {
                                    accountId = Int64.Parse(dataGridView1["IM_Id", i1].Value.ToString());
                                    ss = ss + accountId.ToString() + ",";
                                    cnt++;
                                }
                            }
                        }
                    }

                    if (cnt <= 0)
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }


                    if (ss.Length > 0)
                    {
                        ss = ss.Substring(0, ss.Length - 1);
                        // The C argument is sent only when the combo text is exactly AgentWise
                        // CustList. The same text picks the report file below, so the inserted
                        // data and the report stay paired.
                        if (cmbPrintList.Text == "AgentWise CustList")
                        {
                            state = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(ss, "C");

                        }
                        else
                        {
                            state = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(ss, "");
                        }


                    }
                    else
                    {
                        ss = "";
                    }

                    rptViewerCustomer f2 = new rptViewerCustomer();
                    if (cmbPrintList.Text == "AgentWise CustList")
                    {
                        f2.ReportName = "AgentCustSummary.rpt";
                    }
                    else
                    {
                        f2.ReportName = "AgentSummary.rpt";
                    }

                    f2.ReportPath = Program.oGlobal.RptPath;
                    f2.ParameterFieldCount = 3;
                    f2.item[0] = Program.oGlobal.MacId.ToString();
                    f2.Show();

                
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
             + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Opens AgentSummary1.rpt when the combo reads Agent Summary, or AgentCustSummary1.rpt for
        /// any other text, passing sales-bill ids and the address flag as rptViewer parameters.
        /// When chkShowreference is checked, it first scans rows before the last for checked,
        /// visible rows marked reference in column 5. It refuses the print there only when the
        /// combo text is Agent summaryNew.
        /// </summary>
        private void Print_AgentWiseCustSumaryNew()
        {
            try
            {

                string PrintType = cmbPrintList.Text.ToString();
                int i = dataGridView1.Rows.Count-1;

                if (chkShowreference.Checked == true)
                {
                    for (int i1 = 0; i1 < i; i1++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i1].Value) == true)
                        {

                            if (dataGridView1.Rows[i1].Visible == true)
                            {
                                if (PrintType == "Agent summaryNew" && (dataGridView1[5, i1].Value != null && (dataGridView1[5, i1].Value.ToString() == "reference")))
                                {
                                    MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    return;
                                }
                            }
                        }
                    }
                }


                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                int cnt = 0;
                Int64[] bilId = new long[i];
                string ss = "";
                // The LightYellow test always leaves reference rows out of the id list here,
                // whatever chkShowreference says.
                for (int i1 = 0; i1 < dataGridView1.Rows.Count; i1++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, i1].Value) == true)
                    {
                        Int64 custId = 0;
                        // sales bill part
                        if (dataGridView1[1, i1].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {

                            if (dataGridView1.Rows[i1].Visible == true)
                            {
                                custId = Int64.Parse(dataGridView1["IM_Id", i1].Value.ToString());
                                bilId[cnt] = custId;
                                ss = ss + custId.ToString() + ",";
                             
                                cnt++;
                            }
                        }
                    }
                }

                if (cnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

         
                ss = ss.Substring(0, ss.Length - 1);
                string withAddress = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    withAddress = "Y";
                }
                else
                {
                    withAddress = "N";
                }
                // Rpt add
                rptViewer oForm = new rptViewer();
                // The string comparison is exact and case-sensitive, so any other spelling falls
                // to AgentCustSummary1.rpt.
                if (PrintType == "Agent Summary")
                {
                    oForm.ReportName = "AgentSummary1.rpt";
                }
                else
                {
                    oForm.ReportName = "AgentCustSummary1.rpt";
                }
                string ReportHeader = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString() + ""; ;
                oForm.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> ItemList = new List<AmisysItem>();
                ItemList.Add(new AmisysItem("HeaderVisible", 0, withAddress, 0.0));

                ItemList.Add(new AmisysItem("strIds1", 0, ss, 0.0));
                oForm.ParameterList = ItemList;
               
                oForm.Show();
                chkSelectAll.Checked = false;
                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    dataGridView1[0, j].Value = 0;
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
             + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        /// <summary>
        /// Runs on both check and uncheck. It sets amPeriod to MONTHWISE with the -------All-------
        /// month before refilling, so Fill_InviceGridView reads those settings rather than the
        /// previous period choice.
        /// </summary>
        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                amPeriod.Period = "MONTHWISE";
                amPeriod.Month = "-------All-------";
                Fill_InviceGridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
             + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
        /// The grid is refilled on every toggle, so the reference rows appear or disappear at once.
        /// </summary>
        private void chkShowreference_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
             + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens frmTranaction modally for the current row and passes its IM_Id, invoice number,
        /// date, customer name and bill amount, with TableName set to invoice_transaction.
        /// Double-clicking the last grid row does nothing. A null cell value or a date that cannot
        /// be parsed throws into the catch block.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {

            try
            {
                frmTranaction oForm = new frmTranaction();
                DataGridViewRow selectedRow = new DataGridViewRow();
                selectedRow = dataGridView1.CurrentRow;
                int SelectedRow = selectedRow.Index;

                if (dataGridView1.Rows.Count - 1 == SelectedRow)
                {
                    return;
                }
                Int64 CmpId;

                CmpId = Convert.ToInt64(dataGridView1["IM_Id", SelectedRow].Value.ToString());
                oForm.Id = CmpId;
                oForm.InvoiceNum = dataGridView1["IM_InvoiceNo", SelectedRow].Value.ToString();
                // The date cell is turned into text and back through Convert.ToDateTime, so it is
                // parsed with the current culture's date format.
                oForm.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", SelectedRow].Value.ToString());
                oForm.AccName = dataGridView1["CustName", SelectedRow].Value.ToString();
                oForm.Amt = dataGridView1["IM_BillAmt", SelectedRow].Value.ToString();
                oForm.TableName = "invoice_transaction";
                oForm.StartPosition = FormStartPosition.CenterParent;
                oForm.ShowDialog(); // if not closed then do not return

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
             + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void lblHeader_Click(object sender, EventArgs e)
        {

        }




        /// <summary>
        /// Refills the grid whenever the agent selection changes. btnGenerateComm_Click later reads
        /// the same alstagent.SelId to pick the agent.
        /// </summary>
        private void alstagent_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
             + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets alstagent's X_Axis and Y_Axis to gbWork's location plus fixed offsets, W_Width to
        /// 420 and H_Height to 350. It also sets objCmp to Program.MyCmp2, strSectionName to a
        /// fixed section, and GrpNo to Program.oGlobal.GrpAgent as a string.
        /// </summary>
        private void alstagent_ShowList()
        {

            try
            {
                alstagent.X_Axis = gbWork.Location.X + 430; ;
                alstagent.Y_Axis = gbWork.Location.Y + 96;
                alstagent.objCmp = Program.MyCmp2;
                alstagent.W_Width = 420;
                alstagent.H_Height = 350;
                alstagent.strSectionName = "UserAccountList12";
                alstagent.GrpNo = Program.oGlobal.GrpAgent.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
             + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}
