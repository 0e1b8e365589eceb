/*
 * Prints reports for the invoices checked in dataGridView1 and handles the grid, search-box and
 * filter events of the invoice list form. Each print method walks the grid rows and keeps the rows
 * that are checked in column 0 and visible. Most of them split reference rows, marked by a
 * LightYellow back colour on column 1, from the other rows, and each builds a comma-separated list
 * of IM_Id values. Three methods pass that list to Program.ObjInvoiceDL, which first runs a delete
 * and then inserts the ids, and then open rptViewerCustomer with the machine id as its first item;
 * the other print methods hand the id list and option flags to rptViewer as named AmisysItem
 * parameters, and two of them can send the output by email or WhatsApp instead of showing it. Most
 * print methods end by unchecking chkSelectAll and every row's check cell, and the filter events
 * refill the grid through Fill_InviceGridView.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using ABM_6.Reports.Master;
using ABM_6.Reports;
using MySql.Data.MySqlClient;
using vb = Microsoft.VisualBasic;
using System.Linq;


namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceTMTList : System.Windows.Forms.Form
    {
        #region AgentWiseDueListNew
        /// <summary>
        /// Refuses to print when any checked, visible row has the text "reference" in column 5.
        /// Otherwise it takes the id list from Get_Selected_Invoices, runs the delete and insert
        /// through ObjInvoiceDL, and either prints InvoiceListDetail.rpt directly or previews it,
        /// depending on chkPrintPreview.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {
                // count includes the last grid row, unlike Print_InvoiceListdetailNew, whose
                // reference guard stops one row short.
                int count = dataGridView1.Rows.Count;
                System.Windows.Forms.DataGridViewRow drow = new System.Windows.Forms.DataGridViewRow();
                // drow is used only to copy the current row's index into the form field intRow.
                // With no current row, drow is null, reading Index throws, and control goes to the
                // catch block before anything prints.
                drow = dataGridView1.CurrentRow;
                intRow = drow.Index;
                string strIds = "";
                int intIds = 0;
                // This guard runs before any data call, so a rejected selection leaves the report
                // data untouched. It looks only at the column-0 check value, row visibility and
                // the exact text "reference" in column 5, so a hidden checked reference row does
                // not block printing.
                for (int  i = 0; i < count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                }

                // Get_Selected_Invoices returns the ids as a string and reports how many it found
                // through the ref argument. The count, not the string, decides whether anything
                // was selected.
                strIds = Get_Selected_Invoices(ref intIds);
                if(intIds <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


             
                
                // The delete runs before the insert of the selected ids. Both int results are
                // stored in val and overwritten without being tested, so a failing data call only
                // surfaces here if it throws.
                int val = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                val = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(strIds);
                rptViewerCustomer rpt = new rptViewerCustomer();
                rpt.ReportName ="InvoiceListDetail.rpt";
                string Reportname = "InvoiceListDetail.rpt";
               
                rpt.ReportPath = Program.oGlobal.RptPath;
                rpt.ParameterFieldCount = 3;
                // Only the first of the ten slots is filled, with the machine id. The direct-print
                // call below is told to use 3 parameter fields.
                string[] arFlag = new string[10];
                arFlag[0] = Program.oGlobal.MacId.ToString();
                // When chkPrintPreview is unchecked, the static MyDirect_PrintToPrinter sends the
                // report straight to the printer and the rpt instance created above is never
                // shown. When it is checked, the viewer opens with the machine id as its first
                // item. The else-if test is the exact complement of this one, so one of the two
                // branches always runs.
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(Reportname, Program.oGlobal.RptPath,3, arFlag);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    rpt.item[0] = Program.oGlobal.MacId.ToString();
                    rpt.Show();
                }

                // Selecting All Rows to false
                int rows = dataGridView1.Rows.Count;
                // Unchecking chkSelectAll raises its CheckedChanged event, whose handler in this
                // file is empty, so it is the loop that follows that clears each row's column-0
                // check cell.
                chkSelectAll.Checked = false;
                for (int i = 0; i < rows; i++)
                {
                    dataGridView1[0, i].Value = false;
                }
             

            }
            catch (Exception ex)
            {

                // Each catch block in this file reports a failure the same way. It joins the
                // form's Name, the enclosing method's name taken through reflection, and the
                // exception's message and source with "~" separators. It then shows that text in a
                // message box and writes it to the exception log through Program.oGlobal.objLog.
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        

        /// <summary>
        /// Has no body. The print methods set chkSelectAll.Checked to false, which lands here and
        /// does nothing, so they must uncheck the rows themselves.
        /// </summary>
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            

        }

        /// <summary>
        /// When the box is left empty, the placeholder text is put back and the grid is rebound to
        /// a new DataView over the whole dt table, which replaces whatever view the search had
        /// bound. Set_Color_CalculateTotal then runs on the rebound grid.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text.Length.Equals(0) == true)
                {
                    // Setting Text here raises txtSerch_TextChanged. The placeholder check in that
                    // handler stops this value from being searched for.
                    txtSerch.Text = "type what you looking";
                    DataView dv = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dv;
                    Set_Color_CalculateTotal();
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Each text change filters through Weldano.AmiGridView.Serch_New, which receives the grid,
        /// the box and dt by ref. The only text skipped is the exact placeholder, so typing that
        /// sentence by hand also does no search.
        /// </summary>
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            if (txtSerch.Text != "type what you looking")
                Weldano.AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
        }
        

      

        /// <summary>
        /// Makes the grid editable only while the current cell is in column 0, the column the print
        /// methods read as the selection check, and is not in the last row. Every other cell entry
        /// sets the grid back to read-only. ReadOnly applies to the whole grid, so it is decided
        /// again on each cell entry. For example, with 10 rows, entering column 0 of row index 9
        /// (rows - 1) keeps the grid read-only.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {

                DataGridViewCell c = dataGridView1.CurrentCell;
                int rows = dataGridView1.Rows.Count;
                int col = c.ColumnIndex;
                int row = c.RowIndex;

                if (col == 0 && row != rows - 1)
                    dataGridView1.ReadOnly = false;
                else
                    dataGridView1.ReadOnly = true;
            }
            catch (Exception ex)
            {

                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }

        }

        /// <summary>
        /// Has no body, so this selection change does nothing here; the refill is handled by
        /// CmbUser_SelectedIndexChanged_1.
        /// </summary>
        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Refills the grid only when FilterFlag is exactly "T". With any other value, the
        /// selection change is ignored.
        /// </summary>
        private void CmbUser_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            try
            {
                if (this.FilterFlag == "T")
                    Fill_InviceGridView();
            }
            catch (Exception ex)
            {

                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        #endregion
        /// <summary>
        /// Fills the report data in two passes, reference rows and then other rows, each through
        /// its own ObjInvoiceDL insert. It then opens AgentWiseOutstanding.rpt in
        /// rptViewerCustomer. Unlike several other print methods, it leaves the row check boxes as
        /// they were.
        /// </summary>
        private void Print_AgentWiseOutstanding()
        {
            try
            {
                string strIds = "";
                int selCount = 0;
                // rows covers every grid row, including the last one, which the cell-enter and
                // double-click handlers treat as not editable.
                int rows = dataGridView1.Rows.Count, val = 0;
                // The delete runs first, ahead of both inserts below. Its result, like the later
                // ones kept in val, is never tested.
                val = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                
                #region Reference Checked Records
                strIds = "";
                // This pass runs only when chkShowreference is checked, and its ids go to
                // Insert_DataFromReference_In_RptInvoice. A reference row is one whose column-1
                // cell back colour prints the same as Color.LightYellow. For a named colour,
                // Color.ToString gives "Color [LightYellow]", so an unnamed colour with the same
                // ARGB value does not match.
                if (chkShowreference.Checked == true)
                {
                    for (int i = 0; i < rows; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {
                            if (dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible == true)
                                {
                                    long id = 0;
                                    // long.Parse throws on an empty or non-numeric IM_Id cell,
                                    // which sends control to the catch block after the delete has
                                    // already run.
                                    id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    strIds += id.ToString() + ",";
                                    selCount++;
                                }
                            }
                        }
                    }
                    // To Append Data in Table as rpt_invoice
                    if (selCount > 0)
                    {
                        // Drops the trailing comma: ids 12, 15 and 20 build "12,15,20," and become
                        // "12,15,20".
                        strIds = strIds.Substring(0, strIds.Length - 1);
                        val = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strIds);
                    }
                    else
                        strIds = "";
                }
                #endregion

                #region Non Reference Checked Records

                // Resetting strIds keeps reference ids out of the second list. selCount is not
                // reset, so it keeps counting across both passes.
                strIds = "";
                for (int i = 0; i < rows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                long id = 0;
                                id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strIds += id.ToString() + ",";
                                selCount++;
                            }
                        }
                    }
                }

                #endregion Non Refrence Selected Records

                // Because selCount spans both passes, a selection of only reference rows passes
                // this test. In that case strIds is empty here, the outstanding insert is skipped,
                // and the report still opens.
                if (selCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                    // The non-reference ids go in with an empty second argument.
                    val = Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(strIds, "");
                }
                else
                    strIds = "";
                // The viewer receives the machine id as its first item; the id list itself is not
                // passed to the report.
                rptViewerCustomer rpt = new rptViewerCustomer();

                rpt.ReportName = "AgentWiseOutstanding.rpt";
                rpt.ReportPath = Program.oGlobal.RptPath;
                rpt.ParameterFieldCount = 3;
                rpt.item[0] = Program.oGlobal.MacId.ToString();
                rpt.Show();
               
            }
            catch (Exception ex)
            {

                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        #region AgentWiseDueListNew
        /// <summary>
        /// Makes no data-layer calls. It sends the ids of checked, visible rows without the
        /// LightYellow reference colour straight to rptAgentWiseDueList.rpt as the "strIds1"
        /// parameter, together with the HeaderVisible flag. Reference rows are left out whatever
        /// chkShowreference says.
        /// </summary>
        private void Print_AgentWiseOutstandingNew()
        {
            try
            {
                // rows is one less than the grid count and only sizes tmpIMarr. The selection loop
                // below runs over every row.
                int rows = dataGridView1.Rows.Count-1;
               
                DateTime fromdate = amPeriod.FromDate;
                DateTime todate = amPeriod.ToDate;
                int selCount = 0;
                long[] tmpIMarr = new long[rows];
                string strIds = "";

                #region Non Reference Checked Records
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long id = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                tmpIMarr[selCount] = id;
                                strIds += id.ToString() + ",";
                                selCount++;
                            }
                        }
                    }
                }
                // Returning here leaves the user's row checks in place so they can adjust the
                // selection.
                if (selCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                strIds = strIds.Substring(0, strIds.Length - 1);

                #endregion Non Refrence Selected Records
                string HeaderVisi = "Y";
                // HeaderVisible is "Y" when ChkWithAddress is checked and "N" otherwise.
                if (ChkWithAddress.Checked == true)
                {
                    HeaderVisi = "Y";
                }
                else
                {
                    HeaderVisi = "N";
                }
                rptViewer rpt = new rptViewer();


                rpt.ReportName = "rptAgentWiseDueList.rpt";
                string strheaderdt = "From :  " + fromdate.ToShortDateString() + "   To :  " + todate.ToShortDateString();

                rpt.ReportPath = Program.oGlobal.RptPath;
                System.Collections.Generic.List<AmisysItem> amItem = new System.Collections.Generic.List<AmisysItem>();

                // Parameters are passed by name, and only the string slot of each AmisysItem
                // carries data; the long and double slots are zero. strIds1 holds the
                // comma-separated ids, for example "12,15,20".
                amItem.Add(new AmisysItem("HeaderVisible", (long)0, HeaderVisi, (double)0));
                amItem.Add(new AmisysItem("strIds1", (long)0, strIds, (double)0));

                rpt.ParameterList = amItem;
                rpt.Show();

                // Selecting All Rows to false
                rows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < rows; i++)
                {
                    dataGridView1[0, i].Value = false;
                }

            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        #endregion
        #region ReportListNew
        /// <summary>
        /// Same two-pass fill as Print_AgentWiseOutstanding, but it excludes the last grid row and
        /// blocks reference-marked rows for the "Agent Summary" type. The cmbPrintList text chooses
        /// both the insert flag and the report file.
        /// </summary>
        private void Print_AgentWiseCustSumary()
        {
            try
            {
                // rpttype is read once for the reference check; the insert flag and the report
                // choice further down read cmbPrintList.Text again.
                string rpttype = cmbPrintList.Text.ToString();
                string strIds = "";
                int selCount = 0;
                int rows = dataGridView1.Rows.Count, val = 0;
                // The delete happens before the loops, so the reference abort further down returns
                // after this call has already run.
                val = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

              
                #region Reference Checked Records
                strIds = "";
                // tmprows stops one short of the grid count, so both passes skip the last row.
                int tmprows = dataGridView1.Rows.Count - 1;
                if (chkShowreference.Checked == true)
                {
                    for (int i = 0; i < tmprows; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {
                            if (dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible == true)
                                {
                                    // The "Agent Summary" block sits inside the LightYellow pass.
                                    // It therefore fires only when chkShowreference is checked and
                                    // the row's column 1 is LightYellow, and it also needs column
                                    // 5 to read exactly "reference".
                                    if (rpttype == "Agent Summary" && dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                                    {
                                        MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                        return;
                                    }

                                    long id = 0;
                                    id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    strIds += id.ToString() + ",";
                                    selCount++;
                                }
                            }
                        }
                    }
                    // To Append Data in Table as rpt_invoice
                    if (selCount > 0)
                    {
                        strIds = strIds.Substring(0, strIds.Length - 1);
                        // Receives only the LightYellow ids gathered in this pass, with the
                        // trailing comma already removed.
                        val = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strIds);
                    }
                    else
                        strIds = "";
                }
                #endregion

                #region Non Reference Checked Records

                // strIds restarts empty, but selCount carries the reference-pass count forward, as
                // in Print_AgentWiseOutstanding.
                strIds = "";
                for (int i = 0; i < tmprows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                long id = 0;
                                id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strIds += id.ToString() + ",";
                                selCount++;
                            }
                        }
                    }
                }

                #endregion Non Refrence Selected Records

                if (selCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                    // The flag is "C" only for the exact text "AgentWise CustList" and "" for any
                    // other. The same text also picks the report file below.
                    if (cmbPrintList.Text == "AgentWise CustList")
                        val = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strIds, "C");
                    else
                        val = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strIds, "");
                }
                else
                    strIds = "";

                // AgentCustSummary.rpt is used for "AgentWise CustList", and AgentSummary.rpt for
                // any other text, "Agent Summary" included.
                rptViewerCustomer rpt = new rptViewerCustomer();
                if (cmbPrintList.Text == "AgentWise CustList")
                    rpt.ReportName = "AgentCustSummary.rpt";
                else
                    rpt.ReportName = "AgentSummary.rpt";

                rpt.ReportPath = Program.oGlobal.RptPath;
                rpt.ParameterFieldCount = 3;
                rpt.item[0] = Program.oGlobal.MacId.ToString();
                rpt.Show();
            }
            catch (Exception ex)
            {

                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        #endregion
        #region AgentCustSummaryNew
        /// <summary>
        /// Checks reference rows first, then sends the ids of checked, visible rows without the
        /// LightYellow colour to AgentSummary1.rpt or AgentCustSummary1.rpt as named parameters. It
        /// then clears every row check.
        /// </summary>
        private void Print_AgentWiseCustSumaryNew()
        {
            try
            {
                string rpttype = cmbPrintList.Text.ToString();
                int rows = dataGridView1.Rows.Count - 1;
                int selCount = 0;

                #region Reference Checked Records
                // The guard runs only when chkShowreference is checked and the print type is
                // exactly "Agent summaryNew". It blocks on column 5 reading "reference" whatever
                // the row's back colour, and it skips the last grid row.
                if (chkShowreference.Checked == true)
                {
                    for (int i = 0; i < rows; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                if (rpttype == "Agent summaryNew" && dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                                {
                                    MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    return;
                                }
                            }
                        }
                    }

                }
                #endregion

                DateTime fromdate = amPeriod.FromDate;
                DateTime todate = amPeriod.ToDate;
                // The array is sized to one less than the grid count, while the selection loop
                // below walks every row.
                long[] tmpIMarr = new long[rows];
                string strIds = "";

                #region Non Reference Checked Records
                // Only rows without the LightYellow colour on column 1 are collected, so reference
                // rows never reach the report here.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long id = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                tmpIMarr[selCount] = id;
                                strIds += id.ToString() + ",";
                                selCount++;
                            }
                        }
                    }
                }
                if (selCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                strIds = strIds.Substring(0, strIds.Length - 1);

                #endregion

                //To show Complete Header or only comp.Name
                #region HeaderVisItem
                string HeaderVisi = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    HeaderVisi = "Y";
                }
                else
                {
                    HeaderVisi = "N";
                }
                #endregion

                rptViewer rpt = new rptViewer();
                // AgentSummary1.rpt is used only for the exact text "Agent Summary". Any other
                // text, "Agent summaryNew" included, gets AgentCustSummary1.rpt.
                if (rpttype == "Agent Summary")
                    rpt.ReportName = "AgentSummary1.rpt";
                else
                    rpt.ReportName = "AgentCustSummary1.rpt";
                string strheaderdt = "From :  " + fromdate.ToShortDateString() + "   To :  " + todate.ToShortDateString();

                rpt.ReportPath = Program.oGlobal.RptPath;
                System.Collections.Generic.List<AmisysItem> amItem = new System.Collections.Generic.List<AmisysItem>();

                // Same two parameters as the due list: the header flag and the comma-separated id
                // list.
                amItem.Add(new AmisysItem("HeaderVisible", (long)0, HeaderVisi, (double)0));
                amItem.Add(new AmisysItem("strIds1", (long)0, strIds, (double)0));

                rpt.ParameterList = amItem;
                rpt.Show();

                // Selecting All Rows to false
                rows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < rows; i++)
                {
                    dataGridView1[0, i].Value = false;
                }

            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        #endregion
        /// <summary>
        /// Runs on both check and uncheck, without reading the box's state. It resets amPeriod to
        /// month-wise with the all-months entry and then refills the grid.
        /// </summary>
        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                amPeriod.Period = "MONTHWISE";
                amPeriod.Month = "-------All-------";
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Has no body, so leaving a cell does nothing here.
        /// </summary>
        private void dataGridView1_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
           
        }

        /// <summary>
        /// Has no body, so changing this option does nothing here.
        /// </summary>
        private void rdwogeneomm_CheckedChanged(object sender, EventArgs e)
        {

        }
      

        /// <summary>
        /// Unlike the agent methods, this takes every checked, visible row whatever its back
        /// colour. It passes the ids, option flags, period and subheader by name to the GST or TCS
        /// report chosen in cmbPrintList, then shows, emails or sends the report through WhatsApp.
        /// </summary>
        public void Print_GSTSummary()
        {
            try
            {
                string strIds = "";
                // rows is not used for selection; it is reassigned to the full count before the
                // rows are unchecked.
                int rows = dataGridView1.Rows.Count - 1;


                DateTime fromdate = amPeriod.FromDate;
                DateTime todate = amPeriod.ToDate;
                int selCount = 0;

                #region Non Reference Checked Records
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long id = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            // Each id is followed by a comma, so three rows 12, 15 and 20 give
                            // "12,15,20," before the trim below.
                            strIds += id.ToString() + ",";
                            selCount++;
                        }


                    }
                }
                if (selCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                #endregion Non Refrence Selected Records

                #region HeaderVisItem
                string HeaderVisi = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    HeaderVisi = "Y";
                }
                else
                {
                    HeaderVisi = "N";
                }
                #endregion
                #region OrderByItem
                // OrderBy is "D" only when cmbOrderBy reads exactly "Date". Any other text, blank
                // included, gives "N".
                string OrderByitem = "D";
                if (cmbOrderBy.Text == "Date")
                {
                    OrderByitem = "D";
                }
                else
                {
                    OrderByitem = "N";
                }
                #endregion
                rptViewer rpt = new rptViewer();

                // Seven print-list texts map to seven report files. A text matching none of them
                // leaves ReportName unassigned by this method.
                if (cmbPrintList.Text == "GST Summary")
                    rpt.ReportName = "rptSalesGSTSummary.rpt";
                else if (cmbPrintList.Text == "TCS Summary")
                    rpt.ReportName = "rptSalesTCSSummary.rpt";
                else if (cmbPrintList.Text == "GST Summary-Details")
                    rpt.ReportName = "rptSalesGSTSummaryDetails.rpt";
                else if (cmbPrintList.Text == "GST Summary-HSNDetails")
                    rpt.ReportName = "rptSalesGSTSummaryHSNDetails.rpt";
                else if (cmbPrintList.Text == "CustWise GST Summary")
                    rpt.ReportName = "rptSalesGSTSummary_Cust.rpt";
                else if (cmbPrintList.Text == "CustWise GST Summary-Details")
                    rpt.ReportName = "rptSalesGSTSummaryDetails_Cust.rpt";
                else if (cmbPrintList.Text == "GST Summary1")
                    rpt.ReportName = "rptSalesGSTSummary1.rpt";


                // Both dates use ToShortDateString, so Header, FromDate and ToDate follow the
                // current culture's short date format.
                string strheaderdt = "From :  " + fromdate.ToShortDateString() + "   To :  " + todate.ToShortDateString();

                rpt.ReportPath = Program.oGlobal.RptPath;
                System.Collections.Generic.List<AmisysItem> amItem = new System.Collections.Generic.List<AmisysItem>();

                amItem.Add(new AmisysItem("HeaderVisible", (long)0, HeaderVisi, (double)0));
                amItem.Add(new AmisysItem("strIds1", (long)0, strIds, (double)0));
                amItem.Add(new AmisysItem("OrderBy", (long)0, OrderByitem, (double)0));
                // CurrentYear is passed as a string parameter from Program.CurrentYear, in the
                // string slot like the others.
                amItem.Add(new AmisysItem("CurrentYear", (long)0, Program.CurrentYear, (double)0));
                amItem.Add(new AmisysItem("Header", (long)0, strheaderdt, (double)0));
                amItem.Add(new AmisysItem("FromDate", (long)0, fromdate.ToShortDateString(), (double)0));
                amItem.Add(new AmisysItem("ToDate", (long)0, todate.ToShortDateString(), (double)0));
                // SubHeader carries cmbRegisterd's text unless it reads exactly "--ALL--", in
                // which case an empty subheader is sent.
                if (cmbRegisterd.Text != "--ALL--")
                    amItem.Add(new AmisysItem("SubHeader", (long)0, cmbRegisterd.Text.ToString(), (double)0));
                else
                    amItem.Add(new AmisysItem("SubHeader", (long)0, "", (double)0));

                rpt.ParameterList = amItem;
                // Email wins when both chkEmail and chkWhatsapp are checked. Both delivery paths
                // call Load_Function instead of Show, so no viewer window is opened for them.
                if (chkEmail.Checked == true)
                {
                    rpt.blnmail = true;
                    rpt.ToEmail = MailId;
                    rpt.Load_Function();
                }
                else if (chkWhatsapp.Checked == true)
                {
                    string pdfPath = "";
                    SaveFileDialog fd = new SaveFileDialog();
                    fd.Title = "Save PDF Files";

                    // ".pdf" is appended to whatever name the dialog returns, so choosing
                    // "summary" gives "summary.pdf". If the dialog is cancelled, FileName is set
                    // to the empty pdfPath and Load_Function still runs with blnwhatapp set.
                    if (fd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        pdfPath = fd.FileName + ".pdf";
                    }

                    rpt.FileName = pdfPath;
                    rpt.blnwhatapp = true;
                    rpt.ToNumber = WhatsAppNo;
                    rpt.Load_Function();
                }
                else
                {
                    rpt.Show();
                }

                // Selecting All Rows to false
                rows = dataGridView1.Rows.Count;
                // Selections are cleared after any of the three delivery paths, including email
                // and WhatsApp.
                chkSelectAll.Checked = false;
                for (int i = 0; i < rows; i++)
                {
                    dataGridView1[0, i].Value = false;
                }

            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Opens frmTranaction modally for the double-clicked row, filled from that row's id,
        /// invoice number, date, customer name and bill amount. A double-click on the last grid row
        /// does nothing.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // The form is constructed before the last-row check, so an instance is created
                // even when the method returns without showing it.
                ABM_6.Forms.Invoice.frmTranaction objfrmTranaction = new ABM_6.Forms.Invoice.frmTranaction();
                System.Windows.Forms.DataGridViewRow drow = new System.Windows.Forms.DataGridViewRow();
                drow = dataGridView1.CurrentRow;
                int i = drow.Index;
                if (dataGridView1.Rows.Count - 1 == i)
                {
                    return;
                }
                // Convert.ToInt64 and Convert.ToDateTime parse the cells' text; the date is read
                // in the current culture. A null or unparsable cell throws and ends in the catch
                // block before the dialog opens.
                System.Int64 id = Convert.ToInt64(dataGridView1["IM_Id", i].Value.ToString());
                objfrmTranaction.Id = id;
                objfrmTranaction.InvoiceNum = dataGridView1["IM_StrInvNo", i].Value.ToString();
                objfrmTranaction.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                objfrmTranaction.AccName = dataGridView1["CustName", i].Value.ToString();
                objfrmTranaction.Amt = dataGridView1["IM_BillAmt", i].Value.ToString();
                // The transaction form is always pointed at the fixed name "invoice_transaction".
                objfrmTranaction.TableName = "invoice_transaction";
                objfrmTranaction.StartPosition = FormStartPosition.CenterParent;
                objfrmTranaction.ShowDialog();

            }
            catch (Exception ex)
            {

                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void lblHeader_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Refills the grid on every agent-list selection change, without the FilterFlag test that
        /// CmbUser_SelectedIndexChanged_1 applies.
        /// </summary>
        private void alstagent_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {

                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Refills the grid on both check and uncheck. The print methods read chkShowreference
        /// again at print time, so its state when printing is what counts.
        /// </summary>
        private void chkShowreference_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();

            }
            catch (Exception ex)
            {

                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Positions the agent list at fixed offsets from gbWork's location and gives it the
        /// company object, section name and agent group number. These values are set again on each
        /// call.
        /// </summary>
        private void alstagent_ShowList()
        {
            try
            {
                alstagent.X_Axis = gbWork.Location.X + 430;
                alstagent.Y_Axis = gbWork.Location.Y + 96;
                alstagent.objCmp = Program.MyCmp2;
                alstagent.strSectionName = "UserAccountList12";
                alstagent.GrpNo = Program.oGlobal.GrpAgent.ToString();

            }
            catch (Exception ex)
            {

                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        #region Single Info
        /// <summary>
        /// Refuses to print when a checked, visible row other than the last has "reference" in
        /// column 5. Otherwise it sends every checked, visible row's id, with header, payment-days
        /// and ordering flags, to rptInvoiceDetailsList.rpt, and shows, emails or sends it through
        /// WhatsApp.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {
                #region Condition to restrict reference Records

                string strIds = "";
                // rows stops one short of the grid count, so the reference guard skips the last
                // row. The id loop below uses the full count.
                int rows = dataGridView1.Rows.Count - 1;
                for (int i = 0; i < rows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                }

                #endregion
                DateTime FaFromdate = amPeriod.FromDate;
                DateTime FaTodate = amPeriod.ToDate;
                int selCount = 0;
                long[] tmpIMarr = new long[rows];
                #region Non Reference Checked Records

                // Rows are collected whatever their back colour; reference rows outside the last
                // position have already been rejected by the guard above.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long id = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIds += id.ToString() + ",";
                            tmpIMarr[selCount] = id;
                            selCount++;
                        }

                    }
                }
                // Returning here leaves the grid's check boxes as the user set them.
                if (selCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                #endregion Non Refrence Selected Records


                //To show Complete Header or only comp.Name
                #region HeaderVisItem
                string HeaderVisi = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    HeaderVisi = "Y";
                }
                else
                {
                    HeaderVisi = "N";
                }
                #endregion
                #region PymtDaysFlagItemVisItem
                string PymtDaysFlag = "N";
                // PymtDaysFlag is "Y" only when chkWithPymtDays is checked.
                if (chkWithPymtDays.Checked == true)
                {
                    PymtDaysFlag = "Y";
                }
                else
                {
                    PymtDaysFlag = "N";
                }
                #endregion
                rptViewer rpt = new rptViewer();

                rpt.ReportName = "rptInvoiceDetailsList.rpt";
                // Header reads "From :  " then the start date, three spaces, "To :  " and the end
                // date, both in the culture's short date form.
                string strheaderdt = "From :  " + FaFromdate.ToShortDateString() + "   To :  " + FaTodate.ToShortDateString();

                rpt.ReportPath = Program.oGlobal.RptPath;
                System.Collections.Generic.List<AmisysItem> amItem = new System.Collections.Generic.List<AmisysItem>();

                amItem.Add(new AmisysItem("HeaderVisible", (long)0, HeaderVisi, (double)0));
                amItem.Add(new AmisysItem("strIds1", (long)0, strIds, (double)0));
                amItem.Add(new AmisysItem("PymtDaysFlag", (long)0, PymtDaysFlag, (double)0));
                amItem.Add(new AmisysItem("OrderBy", (long)0, "D", (double)0)); // Sorting By Date Assending
                amItem.Add(new AmisysItem("CurrentYear", (long)0, Program.CurrentYear, (double)0));
                amItem.Add(new AmisysItem("Header", (long)0, strheaderdt, (double)0));

                rpt.ParameterList = amItem;
                // Same delivery order as Print_GSTSummary: email first, then WhatsApp with a saved
                // PDF name, otherwise the viewer.
                if (chkEmail.Checked == true)
                {
                    rpt.blnmail = true;
                    rpt.ToEmail = MailId;
                    rpt.Load_Function();
                }
                else if (chkWhatsapp.Checked == true)
                {
                    string pdfPath = "";
                    SaveFileDialog fd = new SaveFileDialog();
                    fd.Title = "Save PDF Files";

                    if (fd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        pdfPath = fd.FileName + ".pdf";
                    }

                    rpt.FileName = pdfPath;
                    rpt.blnwhatapp = true;
                    rpt.ToNumber = WhatsAppNo;
                    rpt.Load_Function();
                }
                else
                {
                    rpt.Show();
                }


                // The check cells are cleared over the full row count, so this covers the last row
                // that the reference guard skipped.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = false;
                }
            }

            catch (Exception Ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        #endregion


    }
}
