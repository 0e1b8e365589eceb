/*
 * Prints reports for the invoices ticked in dataGridView1 and handles a few grid, filter and form
 * events. Each print method walks the grid rows and keeps those whose first cell is checked. Most
 * of them also filter on row visibility, on the back colour of column 1 or on the text in column
 * 5. They join the IM_Id values of the kept rows into a comma-separated string or a long array.
 * They then configure a rptViewer (report name, report path, direct-print flag and a parameter
 * list) and show it. btnPrintNew_Click picks the print path from the text of cmbPrintList. The
 * filter events only reload the grid through Fill_InviceGridView. Closing the form clears the
 * selected ids in Program.oGlobal and puts a new instance into Program.frmZGSalesReturnList.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRGroceryList : Form
    {
        #region METHODS

        /// <summary>
        /// Prints the agent-wise due list for the ticked grid rows. Only rows that are checked,
        /// visible and whose column-1 cell is not LightYellow contribute an IM_Id. If at least one
        /// id is found, it opens rptAgentWiseDueList.rpt with the ids and the address flag as
        /// parameters, then clears every tick. Otherwise it warns and returns without opening
        /// anything.
        /// </summary>
        private void Print_AgentWiseOutstandingNew()
        {
            try
            {
                // F is one less than the row count and sets the length of NewArr. The loop below
                // still visits every row, including the last.
                int F = dataGridView1.Rows.Count - 1;
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                int intCount = 0;

                // NewArr is filled in step with intCount, so only its first intCount slots hold
                // ids. The report itself receives only the joined string strNewArrItem.
                long[] NewArr = new long[F];
                string strNewArrItem = "";

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                    {
                        long intId = 0;
                        // Cells painted LightYellow in column 1 are left out here. In
                        // Print_AgentWiseCustSumary those same rows are the ones sent to the
                        // reference insert.
                        if (this.dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                // Reads IM_Id by column name. A null or non-numeric value throws,
                                // and the catch block below reports the error.
                                intId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                NewArr[intCount] = intId;
                                strNewArrItem = strNewArrItem + intId.ToString() + ",";
                                intCount = intCount + 1;
                            }
                        }
                    }
                }
                // intCount counts only the rows that passed all three checks. Ticked rows that are
                // hidden or LightYellow therefore still lead to the "Please Select" warning.
                if (intCount > 0)
                {
                    // Drops the trailing comma left by the join, so "12,15," becomes "12,15".
                    strNewArrItem = strNewArrItem.Substring(0, strNewArrItem.Length - 1);
                    // The initial "Y" is always overwritten: the flag ends up "Y" when
                    // ChkWithAddress is checked and "N" otherwise.
                    string strI = "Y"; if (ChkWithAddress.Checked) { strI = "Y"; } else { strI = "N"; }
                    ABM_6.Reports.Master.rptViewer form1 = new ABM_6.Reports.Master.rptViewer();

                    form1.ReportName = "rptAgentWiseDueList.rpt";
                    string strHeader = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();
                    string strHeader1 = "Agent Wise Due List For Selected Agents";

                    form1.ReportPath = Program.oGlobal.RptPath;

                    List<Weldano.AmisysItem> item = new List<Weldano.AmisysItem>();
                    // Parameters are passed by name. HeaderVisible carries the address flag and
                    // strIds1 carries the comma-separated invoice ids.
                    item.Add(new Weldano.AmisysItem("HeaderVisible", 0, strI, 0));
                    item.Add(new Weldano.AmisysItem("strIds1", 0, strNewArrItem, 0));
                    form1.ParameterList = item;

                    form1.Show();

                    // After the viewer is shown, the select-all box and every row's check cell are
                    // reset, so the next print starts with nothing selected.
                    chkSelectAll.Checked = false;
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        this.dataGridView1[0, i].Value = 0;
                    }
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;

                }
            }
            catch (Exception Ex)
            {
                // Builds the log text from the form name, the current method name, the exception
                // message and its source. The text is shown to the user and written to the
                // exception log instead of being rethrown.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Builds the agent summary or agent-wise customer list by first staging rows through
        /// Program.ObjInvoiceDL. It then opens rptViewerCustomer, which receives only the machine
        /// id as its first parameter. When chkShowreference is checked, LightYellow rows go to
        /// Insert_DataFromReference_In_RptInvoice. All other checked, visible rows go to
        /// Insert_AgentCustList_In_RptInvoiceNew.
        /// </summary>
        private void Print_AgentWiseCustSumary()
        {
            try
            {

                string strtype = cmbPrintList.Text.ToString();
                string strid = "";
                int strcount1 = 0;

                Int32 intTypeCount1;
                // Delete_rpt_invoice(0) runs before any insert, on every call, including calls
                // that later stop at a warning.
                int q1 = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                strid = "";

                int F = dataGridView1.Rows.Count - 1;
                // The reference pass runs only when the reference checkbox is on. Like the second
                // pass, it stops before the grid's last row (i < F).
                if (chkShowreference.Checked)
                {
                    for (int i = 0; i < F; i++)
                    {
                        if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                        {
                            long intId = 0;

                            if (this.dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible)
                                {
                                    // In "Agent Summary" mode, a reference row (column 5 equals
                                    // "reference") aborts the whole print. Any rows already
                                    // inserted by this point stay inserted.
                                    if (strtype == "Agent Summary" && dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                                    {
                                        MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return;
                                    }

                                    intId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    strid = strid + intId.ToString() + ",";
                                    strcount1 = strcount1 + 1;
                                }
                            }
                        }
                    }
                    // The reference insert runs only when at least one LightYellow row was
                    // collected. Its trailing comma is trimmed first, so "4,9," becomes "4,9".
                    if (strcount1 > 0)
                    {
                        strid = strid.Substring(0, strid.Length - 1);
                        intTypeCount1 = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strid);
                    }
                    else
                    {
                        strid = "";
                    }
                }

                // strid is cleared but strcount1 is not. Reference rows counted above therefore
                // still count toward the "Please Select" check below.
                strid = "";
                for (int i = 0; i < F; i++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                    {
                        long intId = 0;
                        if (this.dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                intId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strid = strid + intId.ToString() + ",";
                                strcount1 = strcount1 + 1;
                            }
                        }
                    }
                }
                // Stops with a warning only when neither pass counted a row.
                if (strcount1 <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Runs the second insert only when the non-reference pass found ids. If only
                // reference rows were selected, the report opens on the reference inserts alone.
                if (strid.Length > 0)
                {
                    strid = strid.Substring(0, strid.Length - 1);
                    // "AgentWise CustList" passes "C" as the second argument, and every other
                    // print type passes an empty string. The same text later chooses
                    // AgentCustSummary.rpt over AgentSummary.rpt.
                    if (cmbPrintList.Text == "AgentWise CustList")
                    {
                        Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strid, "C");
                    }
                    else
                    {
                        Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strid, "");
                    }
                }
                else
                {
                    strid = "";
                }

                ABM_6.Reports.Master.rptViewerCustomer form1 = new ABM_6.Reports.Master.rptViewerCustomer();
                if (cmbPrintList.Text == "AgentWise CustList")
                {
                    form1.ReportName = "AgentCustSummary.rpt";
                }
                else
                {
                    form1.ReportName = "AgentSummary.rpt";
                }
                form1.ReportPath = Program.oGlobal.RptPath;
                // The viewer is told to expect three parameter fields, but only item[0] is set
                // here, to the machine id taken from Program.oGlobal.MacId.
                form1.ParameterFieldCount = 3;
                form1.item[0] = Program.oGlobal.MacId.ToString();
                form1.Show();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Does the same agent summary through rptViewer, with the ids passed as a report parameter
        /// instead of staged through the data layer. The reference pre-check only stops the print
        /// when the selected print type equals "Agent summaryNew". The report name then depends on
        /// whether the type equals "Agent Summary". The remaining flow matches
        /// Print_AgentWiseOutstandingNew: collect, trim, show, clear ticks.
        /// </summary>
        private void Print_AgentWiseCustSumaryNew()
        {
            try
            {
                string strtype = cmbPrintList.Text.ToString();
                int F = dataGridView1.Rows.Count - 1;
                // This pre-check only looks at checked, visible rows with column 5 set to
                // "reference". It returns before any report is built, so nothing is shown.
                if (chkShowreference.Checked)
                {
                    for (int i = 0; i < F; i++)
                    {
                        if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                if (strtype == "Agent summaryNew" && dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                                {
                                    MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                            }
                        }
                    }
                }

                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;

                int intCount = 0;

                // NewArr is sized F, one less than the row count, while the loop below runs over
                // every row.
                long[] NewArr = new long[F];
                string strNewArrItem = "";

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                    {
                        long intId = 0;
                        if (this.dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                intId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                NewArr[intCount] = intId;
                                strNewArrItem = strNewArrItem + intId.ToString() + ",";
                                intCount = intCount + 1;
                            }
                        }
                    }
                }
                if (intCount > 0)
                {
                    strNewArrItem = strNewArrItem.Substring(0, strNewArrItem.Length - 1);

                    string strI = "Y"; if (ChkWithAddress.Checked) { strI = "Y"; } else { strI = "N"; }
                    ABM_6.Reports.Master.rptViewer form1 = new ABM_6.Reports.Master.rptViewer();

                    // The exact text "Agent Summary" selects AgentSummary1.rpt, and any other
                    // print type falls through to AgentCustSummary1.rpt.
                    if (strtype == "Agent Summary")
                    {
                        form1.ReportName = "AgentSummary1.rpt";
                    }
                    else
                    {
                        form1.ReportName = "AgentCustSummary1.rpt";
                    }

                    string strHeader = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();
                    string strHeader1 = "Agent Wise Due List For Selected Agents";
                    form1.ReportPath = Program.oGlobal.RptPath;

                    List<Weldano.AmisysItem> item = new List<Weldano.AmisysItem>();
                    item.Add(new Weldano.AmisysItem("HeaderVisible", 0, strI, 0));
                    // The report receives the same two parameters as the due list: HeaderVisible
                    // and strIds1, the comma-separated ids.
                    item.Add(new Weldano.AmisysItem("strIds1", 0, strNewArrItem, 0));
                    form1.ParameterList = item;

                    form1.Show();

                    chkSelectAll.Checked = false;
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        this.dataGridView1[0, i].Value = 0;
                    }
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Toggling this box resets the period control to month-wise with the "-------All-------"
        /// month selected, then reloads the grid with that filter.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
        /// Reloads the grid so that it reflects the new state of the reference checkbox.
        /// </summary>
        private void chkShowreference_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the transaction form as a modal dialog for the invoice on the current row. Id,
        /// number, date, customer name and bill amount are copied from that row's named columns.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                Forms.Invoice.frmTranaction frm = new Forms.Invoice.frmTranaction();
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                int intRowIndex = dr.Index;

                // The grid's last row is treated as not being an invoice, so a double-click on it
                // does nothing.
                if ((dataGridView1.Rows.Count - 1) == intRowIndex)
                { return; }
                long intInvoiceId = Convert.ToInt64(dataGridView1["IM_Id", intRowIndex].Value.ToString());

                frm.Id = intInvoiceId;
                frm.InvoiceNum = dataGridView1["IM_InvoiceNo", intRowIndex].Value.ToString();
                // The date cell is converted through its string form, so the text must parse as a
                // date in the current culture or the catch block reports it.
                frm.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", intRowIndex].Value.ToString());
                frm.AccName = dataGridView1["CustName", intRowIndex].Value.ToString();
                frm.Amt = dataGridView1["IM_BillAmt", intRowIndex].Value.ToString();
                // The dialog is pointed at the "invoice_transaction" table.
                frm.TableName = "invoice_transaction";
                frm.StartPosition = FormStartPosition.CenterParent;
                frm.ShowDialog();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void lblHeader_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// A change of selection in the agent list reloads the grid.
        /// </summary>
        private void alstagent_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets where and how the agent list popup appears, relative to the gbWork group box. With
        /// gbWork at (10, 20), the list opens at X = 425 + 10 + 5 = 440 and Y = 90 + 20 + 6 = 116,
        /// sized 420 by 350.
        /// </summary>
        private void alstagent_ShowList()
        {
            try
            {
                alstagent.X_Axis = 425 + this.gbWork.Location.X + 5;
                alstagent.Y_Axis = 90 + this.gbWork.Location.Y + 6;
                alstagent.objCmp = Program.MyCmp2;
                alstagent.W_Width = 420;
                alstagent.H_Height = 350;
                // The list reads its settings from section "UserAccountList12" and is limited to
                // the agent group number from Program.oGlobal.GrpAgent.
                alstagent.strSectionName = "UserAccountList12";
                alstagent.GrpNo = Program.oGlobal.GrpAgent.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the checked invoices after the user picks invoice types in
        /// frmInvoiceMultiTypeNew. When that dialog returns one report name, or two equal names,
        /// one viewer is opened for all chosen type ids. Otherwise two viewers are opened: the
        /// first report gets the first type id and the second report gets the remaining ids. This
        /// method has no try/catch of its own, so exceptions go to the caller.
        /// </summary>
        public void Print_Invoice()
        {
            int F = dataGridView1.Rows.Count - 1;
            int intCount = 0;
            long[] NewArr = new long[F];
            List<Int64> lstInvoice = new List<Int64>();
            for (int i = 0; i < F; i++)
            {
                Int64 intId = 0;
                // Only the checked state is tested here. Hidden and LightYellow rows are included,
                // and the ids are passed as a long array, not a string.
                if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                {
                    intId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    NewArr[intCount] = intId;
                    intCount = intCount + 1;
                }
            }

            if (intCount <= 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                string strType = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "InvTypeOption", "");
                Forms.Invoice.frmInvoiceMultiTypeNew form1 = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
                // The dialog is modal. Its selected items, type ids and report names are read back
                // only after it closes.
                form1.ShowDialog();
                this.itemType = form1.item;
                this.ReportNameInvoice = form1.ReportNameInvoice;
                // An empty selection from the dialog means the user chose nothing, so the method
                // returns without printing.
                if (itemType.Length == 0)
                {
                    return;
                }

                int schemeTypeCount = itemType.Length;
                long[] schemeTypeId = new long[schemeTypeCount];
                schemeTypeId = form1.itemid;
                string strHeaderVisible = "N"; if (ChkWithAddress.Checked) { strHeaderVisible = "Y"; } else { strHeaderVisible = "N"; }

                ABM_6.Reports.Master.rptViewer Frm = new ABM_6.Reports.Master.rptViewer();
                Frm.ReportName = this.ReportNameInvoice[0].ToString() + ".rpt";
                string strReport1 = this.ReportNameInvoice[0].ToString() + ".rpt";
                // When a second report name exists, strReport1 switches to it. Otherwise it stays
                // equal to ReportName, which selects the single-viewer branch below.
                if (this.ReportNameInvoice.Length > 1)
                {
                    strReport1 = this.ReportNameInvoice[1].ToString() + ".rpt";
                }

                // MaxCounter1 is read from the company INI section DBSalesRGInvoiceList and
                // defaults to "20". It is passed to the report as the DMFactor parameter.
                string strMaxItemInInvoice1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");
                List<Weldano.AmisysItem> item = null;

                if (strReport1 == Frm.ReportName)
                {
                    Frm.ReportPath = Program.oGlobal.RptPath;
                    // With preview off, DirectPrint is set to "T" so that the viewer prints
                    // directly.
                    if (!chkPrintPreview.Checked)
                    {
                        Frm.DirectPrint = "T";
                    }

                    item = new List<Weldano.AmisysItem>();
                    item.Add(new Weldano.AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                    item.Add(new Weldano.AmisysItem("DMFactor", 0, strMaxItemInInvoice1, 0));
                    item.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                    Frm.ParameterList = item;
                    Frm.intid = NewArr;
                    Frm.Rptid = schemeTypeId;
                    Frm.Show();
                }
                else
                {

                    Frm.ReportPath = Program.oGlobal.RptPath;
                    if (!chkPrintPreview.Checked)
                    {
                        Frm.DirectPrint = "T";
                    }

                    item = new List<Weldano.AmisysItem>();
                    item.Add(new Weldano.AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                    item.Add(new Weldano.AmisysItem("DMFactor", 0, strMaxItemInInvoice1, 0));
                    item.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                    Frm.ParameterList = item;
                    Frm.intid = NewArr;

                    // Split case: if the dialog returned type ids [3, 7, 9], the first viewer gets
                    // Rptid [3].
                    long[] NewArr1 = new long[1];
                    NewArr1[0] = schemeTypeId[0];
                    Frm.Rptid = NewArr1;
                    Frm.Show();

                    // A second viewer is created for the second report name. Both viewers stay
                    // open independently.
                    Frm = new ABM_6.Reports.Master.rptViewer();
                    Frm.ReportName = this.ReportNameInvoice[1].ToString() + ".rpt";
                    Frm.ReportPath = Program.oGlobal.RptPath;
                    if (!chkPrintPreview.Checked)
                    {
                        Frm.DirectPrint = "T";
                    }

                    strMaxItemInInvoice1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");

                    item = new List<Weldano.AmisysItem>();
                    item.Add(new Weldano.AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                    item.Add(new Weldano.AmisysItem("DMFactor", 0, strMaxItemInInvoice1, 0));
                    item.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                    Frm.ParameterList = item;
                    Frm.intid = NewArr;

                    // The second viewer gets the remaining type ids. For [3, 7, 9] this is [7, 9],
                    // which is schemeTypeCount - 1 = 2 entries copied from index 1 onward.
                    NewArr1 = new long[schemeTypeCount - 1];
                    for (int k = 0; k < schemeTypeCount - 1; k++)
                    {
                        NewArr1[k] = schemeTypeId[(k + 1)];
                    }
                    Frm.Rptid = NewArr1;
                    Frm.Show();
                }
            }
        }

        /// <summary>
        /// Prints the checked invoices as GST-style reports whose ids are passed as comma-separated
        /// strings. strIds1 holds the grid ids and strIds2 holds the ids returned by the type
        /// dialog. strFlag is the print type text from btnPrintNew_Click. The one-report and
        /// two-report split follows the same name comparison as Print_Invoice.
        /// </summary>
        public void Print_Invoice1(string strFlag)
        {
            int F = dataGridView1.Rows.Count - 1;
            int intCount = 0;
            string strId = "";
            string strId1 = "";
            List<Int64> lstInvoice = new List<Int64>();
            for (int i = 0; i < F; i++)
            {
                Int64 intId = 0;
                // Like Print_Invoice, only the checked state filters the rows, over every row
                // except the grid's last one.
                if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                {
                    intId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    strId = strId + intId.ToString() + ",";
                    intCount = intCount + 1;
                }
            }

            if (intCount == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                strId = strId.Substring(0, strId.Length - 1);
                string strType = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "InvTypeOption", "");
                Forms.Invoice.frmInvoiceMultiTypeNew form1 = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
                form1.SectionName = "DBSalesRGInvoiceList";

                // "Invoice" maps to flag "0", and any other text passes its last character. For
                // example, "Invoice2" gives "2" and "Invoice3" gives "3".
                if (strFlag == "Invoice")
                {
                    form1.InvoiceFlag = "0";
                }
                else
                {
                    form1.InvoiceFlag = strFlag.Substring(strFlag.Length - 1);
                }
                form1.ShowDialog();
                this.itemType = form1.item;
                // Ids holds the ids the dialog returns. It is forwarded unchanged as strIds2.
                strId1 = form1.Ids;
                this.ReportNameInvoice = form1.ReportNameInvoice;
                if (itemType.Length == 0)
                {
                    return;
                }

                int schemeTypeCount = itemType.Length;

                string strHeaderVisible = "N"; if (ChkWithAddress.Checked) { strHeaderVisible = "Y"; } else { strHeaderVisible = "N"; }

                ABM_6.Reports.Master.rptViewer Frm = new ABM_6.Reports.Master.rptViewer();
                Frm.ReportName = this.ReportNameInvoice[0].ToString() + ".rpt";
                string strReport1 = this.ReportNameInvoice[0].ToString() + ".rpt";
                if (this.ReportNameInvoice.Length > 1)
                {
                    strReport1 = this.ReportNameInvoice[1].ToString() + ".rpt";
                }

                string strMaxItemInInvoice1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");
                List<Weldano.AmisysItem> item = new List<Weldano.AmisysItem>();
                if (strReport1 == Frm.ReportName)
                {
                    Frm.ReportPath = Program.oGlobal.RptPath;
                    if (!chkPrintPreview.Checked)
                    {
                        Frm.DirectPrint = "T";
                    }

                    // Besides the ids, every viewer receives the address flag, DMFactor, the
                    // company name as the footer, the GST number, the GST charges group, and the
                    // fixed literals "Gujarat" and "24" for State and StateCode.
                    item.Add(new Weldano.AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                    item.Add(new Weldano.AmisysItem("strIds1", 0, strId, 0));
                    item.Add(new Weldano.AmisysItem("strIds2", 0, strId1, 0));
                    item.Add(new Weldano.AmisysItem("DMFactor", 0, strMaxItemInInvoice1, 0));
                    item.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                    item.Add(new Weldano.AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    item.Add(new Weldano.AmisysItem("State", 0, "Gujarat", 0));
                    item.Add(new Weldano.AmisysItem("StateCode", 0, "24", 0));
                    item.Add(new Weldano.AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    Frm.ParameterList = item;
                    Frm.Show();
                }
                else
                {
                    Frm.ReportPath = Program.oGlobal.RptPath;
                    if (!chkPrintPreview.Checked)
                    {
                        Frm.DirectPrint = "T";
                    }

                    item = new List<Weldano.AmisysItem>();
                    item.Add(new Weldano.AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                    item.Add(new Weldano.AmisysItem("strIds1", 0, strId, 0));
                    item.Add(new Weldano.AmisysItem("strIds2", 0, strId1, 0));
                    item.Add(new Weldano.AmisysItem("DMFactor", 0, strMaxItemInInvoice1, 0));
                    item.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                    item.Add(new Weldano.AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    item.Add(new Weldano.AmisysItem("State", 0, "Gujarat", 0));
                    item.Add(new Weldano.AmisysItem("StateCode", 0, "24", 0));
                    item.Add(new Weldano.AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    Frm.ParameterList = item;
                    Frm.Show();

                    // The second viewer uses the second report name with an identical parameter
                    // list. In this method both reports therefore receive the full set of ids, and
                    // only the report file differs.
                    Frm = new ABM_6.Reports.Master.rptViewer();
                    Frm.ReportName = this.ReportNameInvoice[1].ToString() + ".rpt";
                    Frm.ReportPath = Program.oGlobal.RptPath;
                    if (!chkPrintPreview.Checked)
                    {
                        Frm.DirectPrint = "T";
                    }

                    strMaxItemInInvoice1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");

                    item = new List<Weldano.AmisysItem>();
                    item.Add(new Weldano.AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                    item.Add(new Weldano.AmisysItem("strIds1", 0, strId, 0));
                    item.Add(new Weldano.AmisysItem("strIds2", 0, strId1, 0));
                    item.Add(new Weldano.AmisysItem("DMFactor", 0, strMaxItemInInvoice1, 0));
                    item.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                    item.Add(new Weldano.AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    item.Add(new Weldano.AmisysItem("State", 0, "Gujarat", 0));
                    item.Add(new Weldano.AmisysItem("StateCode", 0, "24", 0));
                    item.Add(new Weldano.AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    Frm.ParameterList = item;
                    Frm.Show();
                }
            }
        }

        /// <summary>
        /// Prints a packing slip for the checked, visible rows. Any such row whose column 5 is null
        /// or "reference" aborts the whole print with a warning. The ids go to the report as a
        /// comma-separated strIds1 parameter, together with a fixed spaced-out title passed as
        /// Header.
        /// </summary>
        public void Print_DelivaryChallan()
        {
            int F;
            F = dataGridView1.Rows.Count - 1;
            int intCount = 0;
            List<Int64> lstInvoice = new List<Int64>();
            string strInvoiceIds = "";
            for (int i = 0; i < F; i++)
            {
                long intId = 0;
                if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        // A null column-5 value counts as not printable, just like "reference",
                        // because the null check and the text check are joined by &&.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            intId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strInvoiceIds = strInvoiceIds + intId.ToString() + ",";
                            intCount = intCount + 1;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }

            if (intCount == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                strInvoiceIds = strInvoiceIds.Substring(0, strInvoiceIds.Length - 1);
                string strI = "N"; if (ChkWithAddress.Checked) { strI = "Y"; } else { strI = "N"; }
                string strTitle = "P A C K I N G   S L I P";
                ABM_6.Reports.Master.rptViewer form1 = new ABM_6.Reports.Master.rptViewer();
                // "Packing Slip-Double" selects the double-slip layout, and any other print type
                // uses the single layout.
                if (cmbPrintList.Text == "Packing Slip-Double")
                {

                    form1.ReportName = "rptPackingSlipDouble.Rpt";
                }
                else
                {
                    form1.ReportName = "rptPackingSlip.Rpt";
                }               
                form1.ReportPath = Program.oGlobal.RptPath;
                if (!chkPrintPreview.Checked)
                {
                    form1.DirectPrint = "T";
                }

                // DMFactor here comes from MaxCounter1 in the ChallanList INI section, default
                // "20".
                string strMaxItemInInvoice1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
                List<Weldano.AmisysItem> item = new List<Weldano.AmisysItem>();

                item.Add(new Weldano.AmisysItem("HeaderVisible", 0, strI, 0));
                item.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                item.Add(new Weldano.AmisysItem("DMFactor", 0, strMaxItemInInvoice1, 0));
                item.Add(new Weldano.AmisysItem("Header", 0, strTitle, 0));
                item.Add(new Weldano.AmisysItem("strIds1", 0, strInvoiceIds, 0));
                form1.ParameterList = item;
                form1.Show();
            }

        }


        #endregion
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Sends the print button to a print method chosen by the exact text of cmbPrintList. The
        /// four invoice types go to Print_Invoice1, which receives that text as its flag. The six
        /// GST and TCS summary types go to Print_GSTSummary. Every other type goes to
        /// Print_InvoiceListNew. Exceptions from any of these paths are caught, shown and logged
        /// here.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                string strtype = cmbPrintList.Text;

                if (cmbPrintList.Text == "Invoice" || cmbPrintList.Text == "Invoice1" || cmbPrintList.Text == "Invoice2" || cmbPrintList.Text == "Invoice3")
                {
                    Print_Invoice1(cmbPrintList.Text);
                }
                else if (strtype == "GST Summary" || strtype == "TCS Summary" || strtype == "GST Summary-HSNDetails" || strtype == "GST Summary-Details" || strtype == "CustWise GST Summary" || strtype == "CustWise GST Summary-Details")
                {
                    Print_GSTSummary();
                }
                else
                {
                    Print_InvoiceListNew();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the delivery challan report for the checked, visible rows, using the same
        /// reference check as the packing slip. The differences are the report file, the Header
        /// parameter and the INI key: Header is the selected print type text, and DMFactor is read
        /// from key MaxCounter (default "20") in the ChallanList section.
        /// </summary>
        public void Print_Challan()
        {
            int F;
            F = dataGridView1.Rows.Count - 1;
            int intCount = 0;
            List<Int64> lstInvoice = new List<Int64>();
            string strInvoiceIds = "";
            for (int i = 0; i < F; i++)
            {
                long intId = 0;
                if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        // One non-printable row stops the whole print, even if other rows were
                        // valid.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            intId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strInvoiceIds = strInvoiceIds + intId.ToString() + ",";
                            intCount = intCount + 1;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }

            if (intCount == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // Trims the trailing comma, so "21,22," becomes "21,22" before it is passed as
                // strIds1.
                strInvoiceIds = strInvoiceIds.Substring(0, strInvoiceIds.Length - 1);
                string strI = "N"; if (ChkWithAddress.Checked) { strI = "Y"; } else { strI = "N"; }

                ABM_6.Reports.Master.rptViewer form1 = new ABM_6.Reports.Master.rptViewer();
                form1.ReportName = "rptInvoiceChallan.Rpt";
                form1.ReportPath = Program.oGlobal.RptPath;
                if (!chkPrintPreview.Checked)
                {
                    form1.DirectPrint = "T";
                }

                string strMaxItemInInvoice1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter", "20");
                List<Weldano.AmisysItem> item = new List<Weldano.AmisysItem>();

                item.Add(new Weldano.AmisysItem("HeaderVisible", 0, strI, 0));
                item.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                item.Add(new Weldano.AmisysItem("DMFactor", 0, strMaxItemInInvoice1, 0));
                item.Add(new Weldano.AmisysItem("Header", 0, cmbPrintList.Text, 0));
                item.Add(new Weldano.AmisysItem("strIds1", 0, strInvoiceIds, 0));
                form1.ParameterList = item;
                form1.Show();
            }

        }
        /// <summary>
        /// On close, resets the shared customer, item, supplier and agent selections to 0 so that
        /// other forms do not pick up this form's last selection.
        /// </summary>
        private void frmGSRGroceryList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;

            // Replaces the global reference with a new unopened instance, so the next open shows a
            // fresh form rather than the closed one.
            Program.frmZGSalesReturnList = new frmGSRGroceryList();
        }
    }
}
