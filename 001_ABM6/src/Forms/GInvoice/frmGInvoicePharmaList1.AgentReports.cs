/*
 * Builds and shows invoice reports from the rows ticked in dataGridView1, and handles the search
 * box, grid editing and the events that reload the grid. All of them share the grid: column 0 is
 * the tick box, the "IM_Id" column holds the invoice id, column 5 can hold the text "reference",
 * and a LightYellow back colour on column 1 marks a row as a reference row. The older print
 * methods clear a report table through Program.ObjInvoiceDL, refill it from the ticked ids and
 * open a report that gets only the machine id. The "New" methods instead pass the ids to rptViewer
 * as one comma-separated parameter. Most methods catch any exception, show it in a message box and
 * write it to the exception log.
 */
namespace ABM_6.Forms.GInvoice
{
    using Weldano;
    using ClassLibrary1;
    using CrystalDecisions.Windows.Forms;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Reflection;
    public partial class frmGInvoicePharmaList1 : Form
    {
        /// <summary>
        /// Prints the invoice-list detail report for the ticked rows. It refuses if any ticked,
        /// visible row is marked "reference". It then refills the report table from the selected
        /// invoice ids and either sends the report straight to the printer or opens a preview,
        /// depending on chkPrintPreview. Afterwards it clears every tick so the next print starts
        /// with nothing selected.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {

                // Counts every grid row, including the last one. The "New" variants and the
                // CellEnter handler leave the last row out.
                int RServ = dataGridView1.Rows.Count;
                String SQuery = "";

                System.Collections.Generic.List<long> intid = new System.Collections.Generic.List<long>();

                System.Windows.Forms.DataGridViewRow dr = new System.Windows.Forms.DataGridViewRow();
                // Reads the current row into the form field intRow. If the grid has no current
                // row, dr is null, and the exception goes to the catch block before anything is
                // printed.
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;
                String strIds = "";
                int Cnt = 0;
                
                // This check runs before anything is collected or written. One ticked, visible row
                // whose column 5 reads "reference" aborts the whole print, and the report table is
                // left untouched.
                for (int i = 0; i < RServ; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            if ((dataGridView1[5, i].Value != null) && (dataGridView1[5, i].Value.ToString() == "reference"))
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                }

                // Cnt is passed by reference and comes back as the selection count. A count of
                // zero or less stops the print before the report table is cleared.
                strIds = Get_Selected_Invoices(ref Cnt);

                if (Cnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The table is cleared before the insert so that rows from an earlier print are
                // not mixed into this report. Reversing the two calls would wipe the rows just
                // inserted.
                int Iret = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                Iret = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(strIds);
                ABM_6.Reports.Master.rptViewerCustomer report = new Reports.Master.rptViewerCustomer();
                report.ReportName = "InvoiceListDetail.rpt";
                SQuery = "InvoiceListDetail.rpt";
                report.ReportPath = Program.oGlobal.RptPath;
                report.ParameterFieldCount = 3;
                // The array has ten slots, but only slot 0 is set: it carries the machine id. The
                // count of 3 is passed separately as the parameter field count.
                string[] strParameter = new string[10];
                strParameter[0] = Program.oGlobal.MacId.ToString();
                // With preview off, the static direct-print call uses its own arguments, and the
                // report object created above is never shown. With preview on, the machine id goes
                // into item[0] and the viewer is opened.
                if (this.chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(SQuery, Program.oGlobal.RptPath, 3, strParameter);
                }
                else if (this.chkPrintPreview.Checked == true)
                {
                    report.item[0] = Program.oGlobal.MacId.ToString();
                    report.Show();
                }

                // Setting each tick cell to 0 makes Convert.ToBoolean read it as false, so no row
                // counts as selected on the next print.
                int RServCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < RServCount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception ex)
            {
                // Builds a message of the form "Err ~ <form name> ~  <method>()  :   <message>
                // Source : <source>". It is shown to the user and then appended to the exception
                // log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        /// <summary>
        /// Prints rptInvoiceDetailsList.rpt for the ticked, visible rows without using the report
        /// table. The invoice ids, the address and payment-days flags, a fixed sort code and a
        /// date-range header are all passed as report parameters. The report is then mailed or
        /// shown, depending on blnMailFlag.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {
                string strIds = "";
                // Rows.Count - 1 leaves the last grid row out of the reference check. The
                // CellEnter and DoubleClick handlers also treat that row as not being a selectable
                // invoice.
                int RServ = dataGridView1.Rows.Count - 1;
                for (int i = 0; i < RServ; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {

                            if ((dataGridView1[5, i].Value != null) && (dataGridView1[5, i].Value.ToString() == "reference"))
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                }
                // Only the dates are read from amPeriod here; they feed the header text built
                // further down.
                DateTime dtpFrom = amPeriod.FromDate;
                DateTime dtpTo = amPeriod.ToDate;

                int Cnt = 0;
                long[] RptId = new long[RServ];
                long InvId;
                // This loop walks every row, including the last one, and builds strIds by
                // appending each id followed by a comma. For ids 12 and 15 the result is "12,15,".
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        InvId = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            InvId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIds = strIds + InvId.ToString() + ",";
                            RptId[Cnt] = InvId;
                            Cnt = Cnt + 1;

                        }
                    }
                }

                if (Cnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Drops the trailing comma, so "12,15," becomes "12,15". This string is the
                // strIds1 parameter.
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);


                }

                // "Y" when ChkWithAddress is ticked and "N" otherwise; the value goes to the
                // report as HeaderVisible.
                string Address = "Y";

                if (ChkWithAddress.Checked == true)
                {
                    Address = "Y";
                }
                else
                {
                    Address = "N";
                }
                // "Y" when chkWithPymtDays is ticked and "N" otherwise; the value is passed as
                // PymtDaysFlag.
                string vSch = "N";

                if (chkWithPymtDays.Checked == true)
                {
                    vSch = "Y";
                }
                else
                {
                    vSch = "N";
                }
                ABM_6.Reports.Master.rptViewer rptViewer1 = new Reports.Master.rptViewer();
                rptViewer1.ReportName = "rptInvoiceDetailsList.rpt";
                // Produces text such as "From :  01/04/2023   To :  31/03/2024". The date format
                // follows the current culture's short date pattern.
                string Header1 = "From :  " + dtpFrom.ToShortDateString() + "   To :  " + dtpTo.ToShortDateString();
                rptViewer1.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> LstParameter = new List<AmisysItem>();
                LstParameter.Add(new AmisysItem("HeaderVisible", 0, Address, 0));
                LstParameter.Add(new AmisysItem("strIds1", 0, strIds, 0));
                LstParameter.Add(new AmisysItem("PymtDaysFlag", 0, vSch, 0));
                // The sort code is always "D" in this method, and the current year is passed with
                // it.
                LstParameter.Add(new AmisysItem("OrderBy", 0, "D", 0));
                LstParameter.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                LstParameter.Add(new AmisysItem("Header", 0, Header1, 0));
                rptViewer1.ParameterList = LstParameter;

                // When blnMailFlag is set, the viewer is given the MailId address and
                // Load_Function is called instead of Show, so the report goes out by mail rather
                // than being opened on screen.
                if (blnMailFlag == true)
                {
                    rptViewer1.blnmail = true;
                    rptViewer1.ToEmail = MailId;
                    rptViewer1.Load_Function();
                }
                else
                {
                    rptViewer1.Show();
                }
                int RServCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < RServCount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// When the search box is left empty, this puts the placeholder text back. It also rebinds
        /// the grid to an unfiltered view of dt and recomputes the colours and totals that
        /// Set_Color_CalculateTotal applies.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text.Length.Equals(0))
                {
                    // Setting Text raises TextChanged. The handler below ignores the placeholder
                    // text, so this assignment does not start a search.
                    this.txtSerch.Text = "type what you looking";
                    // A new DataView over dt carries no row filter, so every row that a search had
                    // narrowed out comes back.
                    DataView dv = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dv;
                    Set_Color_CalculateTotal();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            // The placeholder text is skipped so that it is never treated as a search term. Any
            // other text, including an empty string, is handed to AmiGridView.Serch_New together
            // with the grid, the box and dt, all passed by reference.
            if (this.txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref this.dataGridView1, ref txtSerch, ref dt);
            }
        }
        /// <summary>
        /// Makes the whole grid editable only while the current cell is in column 0 and is not on
        /// the last row. As a result, the tick box is the only thing a user can change, and the
        /// last row cannot be ticked from the keyboard or mouse.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell dog = dataGridView1.CurrentCell;
                int RCount = dataGridView1.Rows.Count;
                int clmn = dog.ColumnIndex;
                int row = dog.RowIndex;
                if (clmn == 0 && row != RCount - 1)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }

        }
        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        private void CmbUser_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            try
            {
                // The grid is reloaded only while FilterFlag holds "T"; any other value leaves the
                // grid as it is when the user selection changes.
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
        /// Fills the report table for AgentWiseOutstanding.rpt in up to two passes. If
        /// chkShowreference is ticked, the ticked, visible LightYellow (reference) rows go in
        /// through Insert_DataFromReference_In_RptInvoice. The ticked, visible rows that are not
        /// LightYellow then go in through Insert_AgentOutsatnding_In_RptInvoiceNew. This method
        /// does not clear the ticks afterwards.
        /// </summary>
        private void Print_AgentWiseOutstanding()
        {
            try
            {
                string strIds = "";
                int iCount = 0;
                int RServ = dataGridView1.Rows.Count;
                // The report table is cleared here, before the selection check, so it is emptied
                // even when the user has ticked nothing and the method returns with a warning.
                int AddCount = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                long InvId = 0;
                strIds = "";

                if (chkShowreference.Checked)
                {
                    for (int i = 0; i < RServ; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {
                            InvId = 0;
                            // Colours are compared as strings. Color.LightYellow.ToString() gives
                            // "Color [LightYellow]", so only a cell whose colour was set from the
                            // named LightYellow matches. An equal ARGB colour prints as "Color
                            // [A=255, ...]" and does not match.
                            if (dataGridView1[1, i].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible == true)
                                {
                                    InvId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    strIds = strIds + InvId.ToString() + ",";
                                    iCount = iCount + 1;
                                }
                            }
                        }
                    }
                    // The reference ids are trimmed and inserted only when at least one was
                    // collected. strIds is reset right after, so this list is not reused by the
                    // second pass.
                    if (iCount > 0)
                    {
                        strIds = strIds.Substring(0, strIds.Length - 1);
                        AddCount = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strIds);
                    }
                    else
                    {
                        strIds = "";
                    }
                }

                // The second pass takes the opposite colour test, so each ticked row lands in at
                // most one of the two inserts.
                strIds = "";
                for (int i = 0; i < RServ; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        InvId = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != System.Drawing.Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {

                                InvId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strIds = strIds + InvId.ToString() + ",";
                                iCount = iCount + 1;
                            }
                        }
                    }
                }

                // iCount keeps counting across both passes. Ticking only reference rows therefore
                // passes this check, even though the second pass found nothing.
                if (iCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // strIds can be empty here when every ticked row was a reference row; in that case
                // the non-reference insert is skipped. For example, ticked rows 7 (yellow) and 3,
                // 9 (plain) give a reference insert of "7" and then an outstanding insert of
                // "3,9".
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                    AddCount = Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(strIds, "");
                }
                else
                {
                    strIds = "";
                }

                // The viewer gets only the report name, the report path and the machine id in
                // item[0]; the ids themselves reach the report through the table filled above.
                ABM_6.Reports.Master.rptViewerCustomer report = new Reports.Master.rptViewerCustomer();
                report.ReportName = "AgentWiseOutstanding.rpt";
                report.ReportPath = Program.oGlobal.RptPath;
                report.ParameterFieldCount = 3;
                report.item[0] = Program.oGlobal.MacId.ToString();
                report.Show();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        /// <summary>
        /// Prints rptAgentWiseDueList.rpt from the ticked, visible rows that are not LightYellow.
        /// The ids are passed as the strIds1 parameter instead of through the report table.
        /// Reference rows are always left out here, whatever chkShowreference says.
        /// </summary>
        private void Print_AgentWiseOutstandingNew()
        {
            try
            {
                string strIds = "";
                int RServ = dataGridView1.Rows.Count - 1;

                DateTime dtpFrom = amPeriod.FromDate;
                DateTime dtpTo = amPeriod.ToDate;
                int Cnt = 0;
                long[] RptId = new long[RServ];
                long InvId;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        InvId = 0;
                        // Rows whose column 1 is LightYellow are skipped, so only ordinary invoice
                        // rows reach the id list.
                        if (dataGridView1[1, i].Style.BackColor.ToString() != System.Drawing.Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                InvId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                RptId[Cnt] = InvId;
                                strIds = strIds + InvId.ToString() + ",";
                                Cnt = Cnt + 1;

                            }
                        }
                    }
                }

                if (Cnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Cnt being above zero means at least one id and its comma were appended, so there
                // is always a trailing comma to drop here.
                strIds = strIds.Substring(0, strIds.Length - 1);

                string Address = "Y";

                if (ChkWithAddress.Checked == true)
                {
                    Address = "Y";
                }
                else
                {
                    Address = "N";
                }
                ABM_6.Reports.Master.rptViewer rptViewer1 = new Reports.Master.rptViewer();
                rptViewer1.ReportName = "rptAgentWiseDueList.rpt";
                string Header1 = "From :  " + dtpFrom.ToShortDateString() + "   To :  " + dtpTo.ToShortDateString();
                rptViewer1.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> LstParameter = new List<AmisysItem>();
                // Only the address flag and the id list are passed; this report gets no date
                // header or sort code, even though Header1 is built.
                LstParameter.Add(new AmisysItem("HeaderVisible", 0, Address, 0));
                LstParameter.Add(new AmisysItem("strIds1", 0, strIds, 0));
                rptViewer1.ParameterList = LstParameter;
                rptViewer1.Show();

                int RServCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < RServCount; i++)
                {
                    dataGridView1[0, i].Value = 0;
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
        /// Fills the report table for the agent summary or the agent-wise customer list, and picks
        /// between AgentSummary.rpt and AgentCustSummary.rpt from cmbPrintList. It follows the same
        /// two-pass order as Print_AgentWiseOutstanding: reference rows first (when shown), then
        /// ordinary rows. Both passes skip the last grid row.
        /// </summary>
        private void Print_AgentWiseCustSumary()
        {
            try
            {
                string PrintOption = cmbPrintList.Text.ToString();

                string strIds = "";
                int iCount = 0;
                int RServ = dataGridView1.Rows.Count;
                int AddCount = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                // Show Reference
                strIds = "";
                // RServ is reduced to Rows.Count - 1 before either loop, so the last row is never
                // read in either pass.
                RServ = dataGridView1.Rows.Count - 1;
                if (chkShowreference.Checked)
                {
                    for (int i = 0; i < RServ; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {
                            long InvId = 0;
                            if (dataGridView1[1, i].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible == true)
                                {
                                    // Inside the reference pass, a yellow row whose column 5 reads
                                    // "reference" aborts the print only when the print option text
                                    // is exactly "Agent Summary". By then the report table has
                                    // already been cleared.
                                    if (((PrintOption == "Agent Summary") && (dataGridView1[5, i].Value != null))
                                            && (dataGridView1[5, i].Value.ToString() == "reference"))
                                    {
                                        MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return;
                                    }
                                    else
                                    {
                                        InvId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                        strIds = strIds + InvId.ToString() + ",";
                                        iCount = iCount + 1;
                                    }
                                }
                            }
                        }
                    }
                    if (iCount > 0)
                    {
                        strIds = strIds.Substring(0, strIds.Length - 1);
                        AddCount = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strIds);
                    }
                    else
                    {
                        strIds = "";
                    }
                }

                // The second pass collects the non-yellow rows. iCount carries over from the
                // reference pass, so a selection of only reference rows still passes the check
                // below.
                strIds = "";
                for (int i = 0; i < RServ; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long InvId = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != System.Drawing.Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                InvId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strIds = strIds + InvId.ToString() + ",";
                                iCount = iCount + 1;
                            }
                        }
                    }
                }

                if (iCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                    // The insert gets "C" when the option is "AgentWise CustList" and "" for any
                    // other option text. The report chosen below follows the same test.
                    if (cmbPrintList.Text == "AgentWise CustList")
                    {
                        AddCount = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strIds, "C");
                    }
                    else
                    {
                        AddCount = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strIds, "");
                    }
                }
                else
                {
                    strIds = "";
                }

                ABM_6.Reports.Master.rptViewerCustomer report = new Reports.Master.rptViewerCustomer();
                // Only the exact text "AgentWise CustList" selects AgentCustSummary.rpt; every
                // other option prints AgentSummary.rpt.
                if (cmbPrintList.Text == "AgentWise CustList")
                {
                    report.ReportName = "AgentCustSummary.rpt";
                }
                else
                {
                    report.ReportName = "AgentSummary.rpt";
                }
                report.ReportPath = Program.oGlobal.RptPath;
                report.ParameterFieldCount = 3;
                report.item[0] = Program.oGlobal.MacId.ToString();
                report.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        /// <summary>
        /// Prints AgentSummary1.rpt or AgentCustSummary1.rpt from the ticked, visible rows that are
        /// not LightYellow. The ids are passed as the strIds1 parameter. Before that, it can refuse
        /// the print when a ticked row is marked "reference".
        /// </summary>
        private void Print_AgentWiseCustSumaryNew()
        {
            try
            {
                string PrintOption = cmbPrintList.Text.ToString();

                string strIds = "";
                int RServ = dataGridView1.Rows.Count - 1;

                // Show Reference
                if (chkShowreference.Checked)
                {
                    for (int i = 0; i < RServ; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {

                                // The refusal applies only when chkShowreference is ticked and the
                                // option text is exactly "Agent summaryNew". The report choice
                                // below tests for "Agent Summary" instead, so these two tests
                                // react to different option texts.
                                if (((PrintOption == "Agent summaryNew") && (dataGridView1[5, i].Value != null))
                                    && (dataGridView1[5, i].Value.ToString() == "reference"))
                                {
                                    MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }

                            }
                        }
                    }

                }

                DateTime dtpFrom = amPeriod.FromDate;
                DateTime dtpTo = amPeriod.ToDate;
                int Cnt = 0;
                long[] RptId = new long[RServ];
                string strSql = "";
                long InvId;
                // The ids are built in strSql by appending each id and a comma. For ids 3 and 9,
                // strSql is "3,9," before the trim below.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        InvId = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != System.Drawing.Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                InvId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                RptId[Cnt] = InvId;
                                strSql = strSql + InvId.ToString() + ",";
                                Cnt = Cnt + 1;

                            }
                        }
                    }
                }



                if (Cnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                strSql = strSql.Substring(0, strSql.Length - 1);

                string Address = "Y";

                if (ChkWithAddress.Checked == true)
                {
                    Address = "Y";
                }
                else
                {
                    Address = "N";
                }
                ABM_6.Reports.Master.rptViewer rptViewer1 = new Reports.Master.rptViewer();
                // "Agent Summary" selects AgentSummary1.rpt; any other option text selects
                // AgentCustSummary1.rpt.
                if (PrintOption == "Agent Summary")
                {
                    rptViewer1.ReportName = "AgentSummary1.rpt";
                }
                else
                {
                    rptViewer1.ReportName = "AgentCustSummary1.rpt";
                }
                string Header1 = "From :  " + dtpFrom.ToShortDateString() + "   To :  " + dtpTo.ToShortDateString();
                rptViewer1.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> LstParameter = new List<AmisysItem>();
                LstParameter.Add(new AmisysItem("HeaderVisible", 0, Address, 0));
                LstParameter.Add(new AmisysItem("strIds1", 0, strSql, 0));
                rptViewer1.ParameterList = LstParameter;
                rptViewer1.Show();

                int RServCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < RServCount; i++)
                {
                    dataGridView1[0, i].Value = 0;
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
        /// Whenever this checkbox changes, the period selector is reset to month-wise with every
        /// month chosen, and then the grid is reloaded.
        /// </summary>
        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
            try
            {

                this.amPeriod.Period = "MONTHWISE";
                this.amPeriod.Month = "-------All-------";
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
        /// Reloads the grid whenever the show-reference checkbox changes.
        /// </summary>
        private void chkShowreference_CheckedChanged(object sender, EventArgs e)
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
        /// Opens the transaction dialog for the invoice on the current row. The invoice id, number,
        /// date, customer name and bill amount are read from named grid columns, and the table name
        /// is set to "invoice_transaction". The dialog is modal, so this handler waits until it is
        /// closed.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                ABM_6.Forms.Invoice.frmTranaction accgrp = new ABM_6.Forms.Invoice.frmTranaction();
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                int indx = dr.Index;
                // Double-clicking the last row does nothing, because that row is not treated as an
                // invoice in this form.
                if ((dataGridView1.Rows.Count - 1) == indx)
                {
                    return;
                }
                long tId = Convert.ToInt64(dataGridView1["IM_Id", indx].Value.ToString());
                accgrp.Id = tId;
                accgrp.InvoiceNum = dataGridView1["IM_StrInvNo", indx].Value.ToString();
                // The date is converted back from the cell's text using the current culture. Text
                // in another format makes Convert.ToDateTime throw, and the catch block reports
                // it.
                accgrp.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", indx].Value.ToString());
                accgrp.AccName = dataGridView1["CustName", indx].Value.ToString();
                accgrp.Amt = dataGridView1["IM_BillAmt", indx].Value.ToString();

                accgrp.TableName = "invoice_transaction";
                accgrp.StartPosition = FormStartPosition.CenterParent;
                accgrp.ShowDialog();



            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void lblHeader_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reloads the grid when the agent list selection changes.
        /// </summary>
        private void alstagent_SelIndexChanged()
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
        /// Prints invoices for the ticked rows in one or two report viewers. The
        /// frmInvoiceMultiTypeNew dialog supplies the selected items, their ids and up to two
        /// report names. This method has no try/catch, so any exception reaches its caller.
        /// </summary>
        public void Print_Invoice()
        {
            // Rows.Count - 1 leaves the last row out. Unlike the other print methods, there is no
            // visibility test, so ticked rows hidden by a search are printed as well.
            int RCount = this.dataGridView1.Rows.Count - 1;
            int counter = 0;
            // strid has one slot per data row, but only the first counter slots are filled. With
            // 10 data rows and 3 ticked, the array holds 3 ids followed by 7 zeros, and the whole
            // array is passed on as intid.
            long[] strid = new long[RCount];
            List<long> intid = new List<long>();
            for (int i = 0; i < RCount; i++)
            {
                long inv = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    inv = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    strid[counter] = inv;
                    counter++;
                }
            }
            if (counter == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            else
            {
                string Option = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew report = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
                // The dialog is modal; item, ReportNameInvoice and itemid are read from it only
                // after it closes. An empty item array ends the method without printing.
                report.ShowDialog();
                this.itemType = report.item;
                this.ReportNameInvoice = report.ReportNameInvoice;
                if (itemType.Length == 0)
                {
                    return;
                }
                int Count1 = itemType.Length;
                long[] Rptid = new long[Count1];
                // The array allocated on the line above is replaced by the dialog's itemid array,
                // so Rptid has whatever length the dialog produced.
                Rptid = report.itemid;

                string Address = "N";

                if (this.ChkWithAddress.Checked)
                {
                    Address = "Y";
                }
                else
                {
                    Address = "N";
                }
                ABM_6.Reports.Master.rptViewer report1 = new Reports.Master.rptViewer();
                report1.ReportName = this.ReportNameInvoice[0].ToString() + ".rpt";
                string RepName1 = this.ReportNameInvoice[0].ToString() + ".rpt";
                // RepName1 takes the second report name when there is one, otherwise the first.
                // When the two names match, or only one exists, a single viewer prints every id in
                // Rptid.
                if (this.ReportNameInvoice.Length > 1)
                {
                    RepName1 = this.ReportNameInvoice[1].ToString() + ".rpt";
                }
                if (RepName1 == report1.ReportName)
                {
                    report1.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    {
                        report1.DirectPrint = "T";
                    }
                    // DMFactor is read from the company INI file; "20" is used when the key is
                    // missing. It is passed to the report as a text parameter.
                    string DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    List<AmisysItem> LstParameter = new List<AmisysItem>();
                    LstParameter.Add(new AmisysItem("HeaderVisible", 0, Address, 0));
                    LstParameter.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                    LstParameter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    report1.ParameterList = LstParameter;
                    // The ticked invoice ids go in as intid, and the dialog's item ids as Rptid.
                    report1.intid = strid;
                    report1.Rptid = Rptid;
                    report1.Show();
                }
                else
                {
                    // When the two report names differ, the first item id goes to the first report
                    // and the rest go to the second. For itemid {4,7,9} and names {"A","B"}, A.rpt
                    // gets {4} and B.rpt gets {7,9}.
                    report1.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    {
                        report1.DirectPrint = "T";
                    }
                    string DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    List<AmisysItem> LstParameter = new List<AmisysItem>();
                    LstParameter.Add(new AmisysItem("HeaderVisible", 0, Address, 0));
                    LstParameter.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                    LstParameter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    report1.ParameterList = LstParameter;
                    report1.intid = strid;
                    long[] rptid = new long[1];
                    rptid[0] = Rptid[0];
                    report1.Rptid = rptid;
                    report1.Show();

                    // A fresh viewer is created for the second report, so the first viewer keeps
                    // its own name, parameters and ids.
                    report1 = new Reports.Master.rptViewer();
                    report1.ReportName = this.ReportNameInvoice[1].ToString() + ".rpt";
                    report1.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    {
                        report1.DirectPrint = "T";
                    }
                    DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    LstParameter = new List<AmisysItem>();
                    LstParameter.Add(new AmisysItem("HeaderVisible", 0, Address, 0));
                    LstParameter.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                    LstParameter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    report1.ParameterList = LstParameter;
                    report1.intid = strid;
                    // This array holds Count1 - 1 slots, filled from Rptid starting at index 1. If
                    // the dialog returned fewer item ids than items, the copy runs past the end of
                    // Rptid and throws.
                    rptid = new long[Count1 - 1];
                    for (int i = 0; i < Count1 - 1; i++)
                    {
                        rptid[i] = Rptid[i + 1];
                    }
                    report1.Rptid = rptid;
                    report1.Show();
                }
            }

        }
    }
}
