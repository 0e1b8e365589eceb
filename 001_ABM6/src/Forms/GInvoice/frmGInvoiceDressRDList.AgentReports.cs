/*
 * Prints invoice and agent reports for the rows ticked in dataGridView1, and handles the grid,
 * search box and filter events around them. Each print method scans the grid for ticked rows:
 * column 0 is the tick box, and rows are usually limited to visible ones. It joins their IM_Id
 * values into a comma-separated string. The older methods stage that data through
 * Program.ObjInvoiceDL, calling Delete_rpt_invoice before an insert, and then open
 * rptViewerCustomer with the machine id as its first item. The "New" methods pass the id string
 * directly to rptViewer as the "strIds1" parameter. Several methods clear every tick afterwards,
 * and most handlers catch exceptions, show them and write them to the exception log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Weldano;
using ClassLibrary1;
using ABM_6.Forms.Invoice;
using ABM_6.Reports;




namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressRDList : Form
    {
        #region ---------------Function GridViewRow Print  12-02-2013 --------------------

        /// <summary>
        /// Prints the InvoiceListDetail.rpt report for the ticked invoices. It refuses the whole
        /// job if any ticked visible row is marked "reference" in column 5. It then takes the id
        /// list and count from Get_Selected_Invoices, runs the delete-then-insert staging calls,
        /// and either sends the report straight to the printer or shows a preview. Finally it
        /// clears every tick.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {
                int rowCount = this.dataGridView1.Rows.Count;
                string InvId = "";
                List<long> _OutList = new List<long>();
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                // Stores the current row's index in the form-level intRow. If no row is current,
                // dr is null, and reading Index throws into the catch below.
                intRow = dr.Index;
                string ids = "";
                int CntId = 0;
                for (int j = 0; j < rowCount; j++)
                {
                    // Convert.ToBoolean turns a null cell value into false, and it also reads the
                    // 0 written by the reset loop below as false. Only cells holding true or a
                    // non-zero number count as ticked.
                    if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                    {
                        if (dataGridView1.Rows[j].Visible == true)
                        {
                            // This check runs before any staging call, so a blocked print leaves
                            // the report data untouched. One ticked visible "reference" row is
                            // enough to stop the print, even if other ticked rows are valid.
                            if (dataGridView1[5, j].Value != null && dataGridView1[5, j].Value.ToString() == "reference")
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                                return;
                            }
                        }
                    }
                }
                // CntId is filled through ref by Get_Selected_Invoices. A count of zero or less
                // ends the method before anything is deleted or inserted.
                ids = Get_Selected_Invoices(ref CntId);

                if (CntId <= 0)
                {

                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return;
                }

                // The delete runs before the insert of the selected ids, and the order matters for
                // what the report later reads. Both calls store their result in intIns, which is
                // never checked afterwards.
                int intIns = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                intIns = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(ids);

                ABM_6.Reports.Master.rptViewerCustomer myF = new ABM_6.Reports.Master.rptViewerCustomer();

                InvId = "InvoiceListDetail.rpt";
                myF.ReportName = "InvoiceListDetail.rpt";
                myF.ReportPath = Program.oGlobal.RptPath;
                // The viewer is told to expect three parameter fields. In myitem, only slot 0 of
                // the ten is given a value, the machine id; the other slots stay null.
                myF.ParameterFieldCount = 3;
                string[] myitem = new string[10];
                myitem[0] = Program.oGlobal.MacId.ToString();
                // An unticked preview box prints directly through the static
                // MyDirect_PrintToPrinter, so the myF form built above is never shown. A ticked
                // box copies the machine id into myF.item[0] and opens the viewer.
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(InvId, Program.oGlobal.RptPath, 3, myitem);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    myF.item[0] = Program.oGlobal.MacId.ToString();
                    myF.Show();
                }

                // Clears the selection after every successful print. Each tick cell is set to 0,
                // which the next scan reads as false. The chkSelectAll_CheckedChanged handler in
                // this file is empty, so unticking chkSelectAll does nothing further through it.
                int intRowCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int j = 0; j < intRowCount; j++)
                {
                    dataGridView1[0, j].Value = 0;
                }
            }
            catch (Exception ex)
            {
                // The log text has the form "Err ~ <form name> ~ <method>() : <message> Source :
                // <source>". It is shown to the user and also written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }


        #endregion  Function -Print All No data



        /// <summary>
        /// Builds rptInvoiceDetailsList.rpt directly from the ticked visible rows, with no database
        /// staging. The ids, header flags, payment-days flag, sort code, year and a date-range
        /// caption go in as named parameters. The report is then emailed, saved and sent by
        /// WhatsApp, or previewed, and the ticks are cleared unless the save dialog is cancelled.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {

                string ids = "";
                // The "reference" check loop uses this count and stops before the grid's last row,
                // but the collecting loop below runs over every row. strArr is sized from this
                // same count.
                int dgvRowCount = dataGridView1.Rows.Count - 1;

                for (int i = 0; i < dgvRowCount; i++)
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


                DateTime FrmDt = amPeriod.FromDate;
                DateTime ToDt = amPeriod.ToDate;

                int k = 0;
                long[] strArr = new long[dgvRowCount];
                long invid;

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        invid = 0;

                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // Ticked, visible rows contribute their IM_Id. For example, rows with
                            // ids 12 and 40 build "12,40,", which becomes "12,40" after the trim
                            // below. A null or non-numeric IM_Id makes long.Parse throw into the
                            // catch.
                            invid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            ids = ids + invid.ToString() + ",";
                            strArr[k] = invid;
                            k++;

                        }
                    }
                }

                if (k <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return;
                }

                // Because of the k > 0 guard above, ids is never empty here. The only thing
                // removed is the trailing comma.
                if (ids.Length > 0)
                {
                    ids = ids.Substring(0, ids.Length - 1);
                }

                // The report receives "Y" or "N" strings, not booleans: HeaderVisible follows
                // ChkWithAddress, and PymtDaysFlag follows chkWithPymtDays.
                string strHeaderVisible = "Y";

                if (ChkWithAddress.Checked)
                {
                    strHeaderVisible = "Y";
                }
                else
                {
                    strHeaderVisible = "N";
                }

                string PymtDays = "N";

                if (chkWithPymtDays.Checked)
                {
                    PymtDays = "Y";
                }
                else
                {
                    PymtDays = "N";
                }

                Reports.Master.rptViewer myF = new ABM_6.Reports.Master.rptViewer();
                myF.ReportName = "rptInvoiceDetailsList.rpt";

                // ToShortDateString uses the current culture, so the caption's date format depends
                // on the machine's regional settings.
                string strHeader = "From :  " + FrmDt.ToShortDateString() + "   To :  " + ToDt.ToShortDateString();

                myF.ReportPath = Program.oGlobal.RptPath;
                // The report matches parameters by name. "OrderBy" is always "D" here, and
                // "CurrentYear" comes from Program.CurrentYear.
                List<AmisysItem> parameterList = new List<AmisysItem>();
                parameterList.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                parameterList.Add(new AmisysItem("strIds1", 0, ids, 0));
                parameterList.Add(new AmisysItem("PymtDaysFlag", 0, PymtDays, 0));
                parameterList.Add(new AmisysItem("OrderBy", 0, "D", 0));
                parameterList.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                parameterList.Add(new AmisysItem("Header", 0, strHeader, 0));
                myF.ParameterList = parameterList;

                // Email takes priority over WhatsApp, and WhatsApp over preview. Both send paths
                // call Load_Function instead of Show, after setting the viewer's mail or WhatsApp
                // flag and the recipient.
                if (chkEmail.Checked)
                {
                    myF.blnmail = true;
                    myF.ToEmail = MailId;
                    myF.Load_Function();
                }
                else if (chkWhatsapp.Checked)
                {
                    string saveFilePath = "";
                    SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                    saveFileDialog1.Title = "Save PDF Files";

                    // If the save dialog is cancelled, nothing is sent. When a name is chosen,
                    // ".pdf" is added to it unless it already has that extension.
                    if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        saveFilePath = saveFileDialog1.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? saveFileDialog1.FileName : saveFileDialog1.FileName + ".pdf";
                    }
                    else
                    {
                        // Cancelling the save dialog leaves the method before the reset loop, so
                        // the user's ticks stay in place.
                        return;
                    }
                    myF.FileName = saveFilePath;
                    myF.blnwhatapp = true;
                    myF.ToNumber = WhatsAppNo;
                    myF.Load_Function();
                }
                else
                {
                    myF.Show();
                }

                int intRowCount = dataGridView1.Rows.Count;

                chkSelectAll.Checked = false;

                for (int j = 0; j < intRowCount; j++)
                {
                    dataGridView1[0, j].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }


        #region ------------------ chkSelectAll_CheckedChanged ---------------------
        /// <summary>
        /// Left empty, so toggling chkSelectAll neither ticks nor clears any rows through this
        /// handler.
        /// </summary>
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// When the search box is left empty, the placeholder text is put back and the grid is
        /// rebound to a fresh DataView over the full dt, which drops any search filter. Totals and
        /// colours are then redone by Set_Color_CalculateTotal. Writing the placeholder fires
        /// TextChanged, which skips searching for exactly that text.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
                    DataView dw = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dw;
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

        #region  ------------------ txtSerch_TextChanged ------------------
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            // The placeholder string must match the one written in txtSerch_Leave character for
            // character. Otherwise, restoring it would start a search for the placeholder itself.
            if (txtSerch.Text != "type what you looking")
            {
                // The grid, search box and source table are all passed by ref to
                // Weldano.AmiGridView.Serch_New, so that call may replace any of them.
                Weldano.AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }


        }
        #endregion

        /// <summary>
        /// The grid becomes editable only while the current cell is in the tick column and not on
        /// the last row. For example, with 10 rows, cell (0,3) can be edited, while (0,9) and (2,3)
        /// are read-only. This is what keeps every other column, and the last row's tick, from
        /// being changed by the user.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cCell = dataGridView1.CurrentCell;
                int intrCount = dataGridView1.Rows.Count;
                int colIndex = cCell.ColumnIndex;
                int rowIndex = cCell.RowIndex;
                // A single & evaluates both comparisons, but since both are plain integer tests
                // the result is the same as with &&.
                if (colIndex == 0 & rowIndex != intrCount - 1)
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
                // The grid is refilled only when the form-level FilterFlag is "T". While it holds
                // any other value, changing the user selection has no effect.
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

        #region

        /// <summary>
        /// Stages agent outstanding data in two passes and opens AgentWiseOutstanding.rpt. Rows
        /// whose column 1 is painted LightYellow are handled by the reference pass, and only when
        /// chkShowreference is ticked. All other ticked visible rows go through
        /// Insert_AgentOutsatnding_In_RptInvoiceNew. Ticks are not cleared afterwards.
        /// </summary>
        private void Print_AgentWiseOutstanding()
        {
            try
            {
                string ids = "";
                int CntTrnId = 0;
                int intRowCount = dataGridView1.Rows.Count;

                // The delete runs before either insert, even when the method later stops because
                // nothing is selected.
                int intIns = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ids = "";
                if (chkShowreference.Checked == true)
                {
                    for (int j = 0; j < intRowCount; j++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                        {
                            long CtrId = 0;

                            // The colours are compared as strings, so a match needs the cell's
                            // BackColor to be the named Color.LightYellow. The same shade built
                            // from ARGB values prints differently and is treated as a
                            // non-reference row.
                            if (dataGridView1[1, j].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[j].Visible == true)
                                {
                                    CtrId = long.Parse(dataGridView1["IM_Id", j].Value.ToString());
                                    ids = ids + CtrId.ToString() + ",";
                                    CntTrnId++;
                                }
                            }
                        }
                    }
                    if (CntTrnId > 0)
                    {
                        ids = ids.Substring(0, ids.Length - 1);
                        intIns = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(ids);
                    }
                    else
                    {
                        ids = "";
                    }
                }

                // ids is reset here so that the reference ids already sent to the first insert are
                // not sent again. CntTrnId is not reset, so it counts rows from both passes.
                ids = "";
                for (int j = 0; j < intRowCount; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                    {
                        long CtrId = 0;

                        if (dataGridView1[1, j].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[j].Visible == true)
                            {
                                CtrId = long.Parse(dataGridView1["IM_Id", j].Value.ToString());
                                ids = ids + CtrId.ToString() + ",";
                                CntTrnId++;
                            }
                        }
                    }
                }

                // Because the count spans both passes, a selection of only yellow rows gets
                // through this check. For example, with chkShowreference on, two yellow rows
                // ticked and no others ticked, CntTrnId is 2, ids stays empty, only the reference
                // insert runs, and the report still opens.
                if (CntTrnId <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (ids.Length > 0)
                {
                    ids = ids.Substring(0, ids.Length - 1);
                    intIns = Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(ids, "");
                }
                else
                {
                    ids = "";
                }

                ABM_6.Reports.Master.rptViewerCustomer myF = new ABM_6.Reports.Master.rptViewerCustomer();
                myF.ReportName = "AgentWiseOutstanding.rpt";
                myF.ReportPath = Program.oGlobal.RptPath;
                myF.ParameterFieldCount = 3;
                myF.item[0] = Program.oGlobal.MacId.ToString();
                myF.Show();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Passes the ids of ticked, visible, non-yellow rows to rptAgentWiseDueList.rpt as
        /// "strIds1", along with the HeaderVisible flag, and then clears all ticks. Yellow rows are
        /// skipped whatever chkShowreference says.
        /// </summary>
        private void Print_AgentWiseOutstandingNew()
        {
            try
            {
                string ids = "";
                int dgvRowCnt = dataGridView1.Rows.Count - 1;
                DateTime FrmDt = amPeriod.FromDate;
                DateTime ToDt = amPeriod.ToDate;

                int i = 0;
                long[] strArr = new long[dgvRowCnt];
                ids = "";

                long CtrId;

                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                    {
                        CtrId = 0;


                        if (dataGridView1[1, j].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {

                            if (dataGridView1.Rows[j].Visible == true)
                            {
                                CtrId = long.Parse(dataGridView1["IM_Id", j].Value.ToString());

                                strArr[i] = CtrId;

                                ids = ids + CtrId.ToString() + ",";
                                i++;
                            }
                        }
                    }
                }

                if (i <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // At least one id has been appended once i > 0, so ids ends with a comma that this
                // line removes.
                ids = ids.Substring(0, ids.Length - 1);

                string strHeaderVisible = "Y";

                if (ChkWithAddress.Checked)
                {
                    strHeaderVisible = "Y";
                }
                else
                {
                    strHeaderVisible = "N";
                }


                Reports.Master.rptViewer myF = new ABM_6.Reports.Master.rptViewer();
                myF.ReportName = "rptAgentWiseDueList.rpt";
                string strHeader = "From :  " + FrmDt.ToShortDateString() + "   To :  " + ToDt.ToShortDateString();

                myF.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> parameterList = new List<AmisysItem>();
                parameterList.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                parameterList.Add(new AmisysItem("strIds1", 0, ids, 0));
                myF.ParameterList = parameterList;
                myF.Show();

                int intRowCount = dataGridView1.Rows.Count;

                chkSelectAll.Checked = false;

                for (int j = 0; j < intRowCount; j++)
                {
                    dataGridView1[0, j].Value = 0;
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
        /// Works like Print_AgentWiseOutstanding, with two differences. Both scans stop before the
        /// grid's last row. The combo text chooses both the insert mode and the report: "AgentWise
        /// CustList" uses mode "C" with AgentCustSummary.rpt, and any other text uses "" with
        /// AgentSummary.rpt.
        /// </summary>
        private void Print_AgentWiseCustSumary()
        {
            try
            {
                string CutListName = cmbPrintList.Text.ToString();
                string ids = "";
                int CntTrnId = 0;
                int intIns = 0;

                int intIns1 = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ids = "";
                int intRowCount = dataGridView1.Rows.Count - 1;
                if (chkShowreference.Checked == true)
                {
                    for (int j = 0; j < intRowCount; j++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                        {
                            long TrnId = 0;

                            if (dataGridView1[1, j].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[j].Visible == true)
                                {

                                    // This check applies only in the reference pass, to yellow
                                    // rows, and only while the combo reads "Agent Summary". When
                                    // it stops the method, Delete_rpt_invoice has already run and
                                    // no insert follows.
                                    if (CutListName == "Agent Summary" && dataGridView1[5, j].Value != null && dataGridView1[5, j].Value.ToString() == "reference")
                                    {
                                        MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                                        return;
                                    }
                                    TrnId = long.Parse(dataGridView1["IM_Id", j].Value.ToString());

                                    ids = ids + TrnId.ToString() + ",";
                                    CntTrnId++;
                                }
                            }
                        }
                    }
                    if (CntTrnId > 0)
                    {
                        ids = ids.Substring(0, ids.Length - 1);
                        intIns = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(ids);
                    }
                    else
                    {
                        ids = "";
                    }
                }
                ids = "";
                for (int j = 0; j < intRowCount; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                    {
                        long TrnId = 0;

                        if (dataGridView1[1, j].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[j].Visible == true)
                            {
                                TrnId = long.Parse(dataGridView1["IM_Id", j].Value.ToString());

                                ids = ids + TrnId.ToString() + ",";
                                CntTrnId++;
                            }
                        }
                    }
                }
                // As in the outstanding report, CntTrnId includes the reference pass. A selection
                // made only of yellow rows therefore reaches the report with nothing inserted by
                // the second pass.
                if (CntTrnId <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (ids.Length > 0)
                {
                    ids = ids.Substring(0, ids.Length - 1);
                    // The same exact, case-sensitive combo text is tested again below to choose
                    // the report file. The insert mode and the report always change together.
                    if (cmbPrintList.Text == "AgentWise CustList")
                    {
                        intIns = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(ids, "C");
                    }
                    else
                    {
                        intIns = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(ids, "");
                    }
                }
                else
                {
                    ids = "";
                }

                ABM_6.Reports.Master.rptViewerCustomer myF = new ABM_6.Reports.Master.rptViewerCustomer();
                if (cmbPrintList.Text == "AgentWise CustList")
                {
                    myF.ReportName = "AgentCustSummary.rpt";
                }
                else
                {
                    myF.ReportName = "AgentSummary.rpt";
                }
                myF.ReportPath = Program.oGlobal.RptPath;
                myF.ParameterFieldCount = 3;
                myF.item[0] = Program.oGlobal.MacId.ToString();
                myF.Show();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Passes ticked, visible, non-yellow rows to AgentSummary1.rpt or AgentCustSummary1.rpt as
        /// "strIds1", then clears all ticks. The "reference" guard checks any ticked visible row,
        /// without a colour test. It only applies when chkShowreference is ticked and the combo
        /// reads "Agent summaryNew".
        /// </summary>
        private void Print_AgentWiseCustSumaryNew()
        {
            try
            {
                string CutListName = cmbPrintList.Text.ToString();
                int dgvRowCnt = dataGridView1.Rows.Count - 1;
                if (chkShowreference.Checked == true)
                {
                    for (int j = 0; j < dgvRowCnt; j++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                        {
                            if (dataGridView1.Rows[j].Visible == true)
                            {
                                // The text tested here, "Agent summaryNew", differs from the
                                // "Agent Summary" used below to choose the report. The guard and
                                // the report choice never apply to the same combo text.
                                if (CutListName == "Agent summaryNew" && dataGridView1[5, j].Value != null && dataGridView1[5, j].Value.ToString() == "reference")
                                {
                                    MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                                    return;
                                }
                            }
                        }
                    }
                }

                DateTime FrmDt = amPeriod.FromDate;
                DateTime ToDt = amPeriod.ToDate;

                int i = 0;
                long[] strArr = new long[dgvRowCnt];
                string ids = "";

                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                    {
                        long TrnId = 0;

                        if (dataGridView1[1, j].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[j].Visible == true)
                            {
                                TrnId = long.Parse(dataGridView1["IM_Id", j].Value.ToString());

                                strArr[i] = TrnId;
                                ids = ids + TrnId.ToString() + ",";
                                i++;
                            }
                        }
                    }
                }
                if (i <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                ids = ids.Substring(0, ids.Length - 1);

                string strHeaderVisible = "Y";

                if (ChkWithAddress.Checked)
                {
                    strHeaderVisible = "Y";
                }
                else
                {
                    strHeaderVisible = "N";
                }

                Reports.Master.rptViewer myF = new ABM_6.Reports.Master.rptViewer();
                // Only the exact text "Agent Summary" selects AgentSummary1.rpt. Every other combo
                // text, including "Agent summaryNew", gets AgentCustSummary1.rpt.
                if (CutListName == "Agent Summary")
                {
                    myF.ReportName = "AgentSummary1.rpt";
                }
                else
                {
                    myF.ReportName = "AgentCustSummary1.rpt";
                }



                string strHeader = "From :  " + FrmDt.ToShortDateString() + "   To :  " + ToDt.ToShortDateString();

                myF.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> parameterList = new List<AmisysItem>();
                parameterList.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                parameterList.Add(new AmisysItem("strIds1", 0, ids, 0));
                myF.ParameterList = parameterList;
                myF.Show();

                int intRowCount = dataGridView1.Rows.Count;

                chkSelectAll.Checked = false;

                for (int j = 0; j < intRowCount; j++)
                {
                    dataGridView1[0, j].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        /// <summary>
        /// This runs on both tick and untick. It sets the period control to month-wise with every
        /// month selected and then reloads the grid.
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
        /// The grid is reloaded on both tick and untick. This refreshes the data the print methods
        /// check for LightYellow and "reference" rows.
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

        #region --------------------- dataGridView1_DoubleClick ---------------------


        /// <summary>
        /// Opens the transaction form as a modal dialog for the double-clicked invoice. It passes
        /// the row's IM_Id, invoice number, date, customer name and bill amount, with
        /// "invoice_transaction" as the table. Double-clicking the grid's last row does nothing.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {

                Forms.Invoice.frmTranaction myF1 = new Forms.Invoice.frmTranaction();

                DataGridViewRow dr = new DataGridViewRow();

                dr = dataGridView1.CurrentRow;

                // This local intRow hides the form field of the same name, so a double-click
                // leaves the field unchanged.
                int intRow = dr.Index;
                if (dataGridView1.Rows.Count - 1 == intRow)
                {
                    return;
                }


                long id = Convert.ToInt64(dataGridView1["IM_Id", intRow].Value.ToString());

                myF1.Id = id;
                myF1.InvoiceNum = dataGridView1["IM_StrInvNo", intRow].Value.ToString(); ;
                // The date is turned into text and parsed back with the current culture, so the
                // cell text must be in a format that culture reads.
                myF1.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", intRow].Value.ToString());
                myF1.AccName = dataGridView1["CustName", intRow].Value.ToString();
                myF1.Amt = dataGridView1["IM_BillAmt", intRow].Value.ToString();
                myF1.TableName = "invoice_transaction";

                myF1.StartPosition = FormStartPosition.CenterParent;
                myF1.ShowDialog();
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }

        }

        #endregion

        private void lblHeader_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Every selection change in the agent list reloads the grid, with any failure shown and
        /// logged here.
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
        /// Places the agent list relative to the gbWork group box and sizes it at 420 by 350. For
        /// example, with gbWork at (12, 40), the list appears at (442, 136). The list also gets the
        /// company object, a section name, and the agent group number as a string.
        /// </summary>
        private void alstagent_ShowList()
        {
            try
            {
                alstagent.X_Axis = this.gbWork.Location.X + 430;
                alstagent.Y_Axis = this.gbWork.Location.Y + 96;
                alstagent.objCmp = Program.MyCmp2;
                alstagent.W_Width = 420;
                alstagent.H_Height = 350;
                alstagent.strSectionName = "UserAccountList12";
                alstagent.GrpNo = Program.oGlobal.GrpAgent.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Prints the ticked invoices through one or two rptViewer windows, using the report names
        /// and type ids picked in frmInvoiceMultiTypeNew. It has no try/catch, so any exception
        /// goes to the caller. Unlike the other print methods, it ignores row visibility, does no
        /// "reference" check, and leaves the ticks in place.
        /// </summary>
        public void Print_Invoice()
        {
            int intRow = this.dataGridView1.Rows.Count - 1;
            int intCntId = 0;
            // The array is as long as the rows scanned, not the number ticked. With 5 grid rows
            // and 2 ticked, strArr is [id1, id2, 0, 0], and the trailing zeros are passed on as
            // intid.
            long[] strArr = new long[intRow];
            List<long> _OutList = new List<long>();

            for (int j = 0; j < intRow; j++)
            {

                long id = 0;

                if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                {
                    id = long.Parse(dataGridView1["IM_Id", j].Value.ToString());
                    strArr[intCntId] = id;
                    intCntId++;
                }
            }
            if (intCntId == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else
            {
                string TypeOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew myF1 = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();

                myF1.ShowDialog();

                itemType = myF1.item;
                ReportNameInvoice = myF1.ReportNameInvoice;
                // Closing the type dialog without choosing anything gives an empty item array and
                // ends the method before any viewer is created.
                if (itemType.Length == 0)
                {
                    return;
                }

                int intItmType = itemType.Length;
                long[] InvoiceTypeid = new long[intItmType];
                // The array allocated on the line above is replaced by the dialog's own itemid
                // array. That array supplies the report type ids for the viewers.
                InvoiceTypeid = myF1.itemid;

                string strIsHeaderVisible = "N";

                if (ChkWithAddress.Checked)
                {
                    strIsHeaderVisible = "Y";
                }
                else
                {
                    strIsHeaderVisible = "N";
                }

                Reports.Master.rptViewer myF = new ABM_6.Reports.Master.rptViewer();

                myF.ReportName = ReportNameInvoice[0].ToString() + ".rpt";

                string PrintIntReport = ReportNameInvoice[0].ToString() + ".rpt";
                // There is a second report only when the dialog returns more than one name. For
                // example, names ["A","B"] open two viewers, while ["A"] or ["A","A"] open one
                // viewer that gets every type id.
                if (ReportNameInvoice.Length > 1)
                {
                    PrintIntReport = ReportNameInvoice[1].ToString() + ".rpt";
                }

                if (PrintIntReport == myF.ReportName)
                {
                    myF.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    {
                        myF.DirectPrint = "T";

                    }
                    // DMFactor comes from the MaxCounter1 key in the company ini file and falls
                    // back to "20" when the key is missing. It is read again for each viewer.
                    string PrintIntPurchase = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

                    List<AmisysItem> parameterList = new List<AmisysItem>();
                    parameterList.Add(new AmisysItem("HeaderVisible", 0, strIsHeaderVisible, 0));
                    parameterList.Add(new AmisysItem("DMFactor", 0, PrintIntPurchase, 0));
                    parameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));

                    myF.ParameterList = parameterList;
                    myF.intid = strArr;
                    myF.Rptid = InvoiceTypeid;
                    myF.Show();
                }
                else
                {
                    myF.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    {
                        myF.DirectPrint = "T";

                    }
                    string PrintIntPurchase = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

                    List<AmisysItem> parameterList = new List<AmisysItem>();
                    parameterList.Add(new AmisysItem("HeaderVisible", 0, strIsHeaderVisible, 0));
                    parameterList.Add(new AmisysItem("DMFactor", 0, PrintIntPurchase, 0));
                    parameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));

                    myF.ParameterList = parameterList;
                    myF.intid = strArr;
                    long[] _Arr = new long[1];
                    // The first viewer prints only the first chosen type.
                    _Arr[0] = InvoiceTypeid[0];
                    myF.Rptid = _Arr;
                    myF.Show();
                    // Rpt2

                    myF = new ABM_6.Reports.Master.rptViewer();

                    myF.ReportName = ReportNameInvoice[1].ToString() + ".rpt";

                    myF.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    {
                        myF.DirectPrint = "T";

                    }
                    PrintIntPurchase = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

                    parameterList = new List<AmisysItem>();
                    parameterList.Add(new AmisysItem("HeaderVisible", 0, strIsHeaderVisible, 0));
                    parameterList.Add(new AmisysItem("DMFactor", 0, PrintIntPurchase, 0));
                    parameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));

                    myF.ParameterList = parameterList;
                    myF.intid = strArr;
                    // The second viewer gets the remaining type ids, from index 1 on. For example,
                    // itemid [3,7,9] gives the first viewer [3] and this viewer [7,9]. Both
                    // viewers print the same invoice array.
                    _Arr = new long[intItmType - 1];
                    for (int j = 0; j < intItmType - 1; j++)
                    {
                        _Arr[j] = InvoiceTypeid[j + 1];
                    }
                    myF.Rptid = _Arr;
                    myF.Show();

                }

            }
        }

    }
}
