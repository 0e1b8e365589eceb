/*
 * Prints selected invoice-list rows and handles a few grid and filter events for the
 * frmGSRPharmaList1 form. Each print method scans dataGridView1 for rows whose column-0 checkbox
 * is ticked and reads their IM_Id values. Most of them join those ids into a comma-separated
 * string that is passed to a report viewer as a named parameter; Print_Invoice instead passes an
 * id array. Shared form controls steer every report: ChkWithAddress becomes the "HeaderVisible"
 * value "Y" or "N", chkPrintPreview being unticked sets DirectPrint to "T", and cmbPrintList's
 * text picks both the method and the report file. The print methods that open
 * frmInvoiceMultiTypeNew store its choices in the form fields itemType and ReportNameInvoice
 * before they build the viewers.
 */
#region

using System;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using ABM_6.Forms.Invoice;
using ABM_6.Reports.Master;
using System.Collections.Generic;
using System.Reflection;
using ClassLibrary1;

#endregion

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRPharmaList1 : Form
    {
        /// <summary>
        /// Builds the agent-wise due list report from the checked, visible rows whose column-1 cell
        /// is not LightYellow. The ids go to rptAgentWiseDueList.rpt as the "strIds1" parameter.
        /// All checkboxes are cleared once the viewer is open.
        /// </summary>
        private void Print_AgentWiseOutstandingNew()
        {
            try
            {
                // One less than the grid's row count; it sizes itemid, while the loop below walks
                // every row.
                int rowcount = dataGridView1.Rows.Count - 1;
                DateTime dtpFromDate = this.amPeriod.FromDate;
                DateTime dtpToDate = this.amPeriod.ToDate;
                int count = 0;
                long[] itemid = new long[rowcount];
                string strIds1 = "";
                long id = default(long);
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Column 0 holds the selection checkbox; Convert.ToBoolean turns its cell
                    // value into the ticked state.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        id = 0;
                        // Colours are compared through their ToString text, so only cells whose
                        // back colour renders exactly as LightYellow are skipped here.
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                itemid[count] = id;
                                // Each id is followed by a comma; for example, ids 12 and 15 give
                                // "12,15," here and "12,15" after the trailing comma is trimmed.
                                strIds1 = strIds1 + id.ToString() + ",";
                                count++;
                            }
                        }
                    }
                }
                // This guard must run before the trim, because Substring(0, Length - 1) on an
                // empty string would get a negative length and throw.
                if (!(count > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return;
                }

                strIds1 = strIds1.Substring(0, strIds1.Length - 1);
                // "Y" shows the address header in the report and "N" hides it, following
                // ChkWithAddress.
                string header = "Y";
                if (ChkWithAddress.Checked)
                {
                    header = "Y";
                }
                else
                {
                    header = "N";
                }

                rptViewer oForm = new rptViewer();
                {
                    var withBlock = oForm;
                    withBlock.ReportName = "rptAgentWiseDueList.rpt";
                    string strDateRanage = "From :  " + dtpFromDate.ToShortDateString() + "   To :  " +
                                           dtpToDate.ToShortDateString();

                    // The report file is resolved against the shared report folder held in
                    // Program.oGlobal.
                    oForm.ReportPath = Program.oGlobal.RptPath;
                    List<AmisysItem> lstParameter = new List<AmisysItem>();
                    {
                        // Parameters are passed by name, so these strings must match the parameter
                        // names the report file declares.
                        lstParameter.Add(new AmisysItem("HeaderVisible", 0, header, 0));
                        lstParameter.Add(new AmisysItem("strIds1", 0, strIds1, 0));
                    }
                    oForm.ParameterList = lstParameter;
                    oForm.Show();
                }
                // The selection is cleared only after Show returns, so the next print starts with
                // no row ticked.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Setting the cell to 0 makes Convert.ToBoolean read it as false on the next
                    // scan.
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                // The logged text has the form "Err ~ <form name> ~  <method>()  :   <message>
                // Source : <source>". The same format is used by each handler in this form.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                             ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the rpt_invoice data through Program.ObjInvoiceDL and then opens a customer report
        /// viewer. Delete_rpt_invoice(0) runs first. When chkShowreference is ticked, the ids of
        /// LightYellow (reference) rows are then inserted through
        /// Insert_DataFromReference_In_RptInvoice. The ids of the other checked rows go through
        /// Insert_AgentCustList_In_RptInvoiceNew after that.
        /// </summary>
        private void Print_AgentWiseCustSumary()
        {
            try
            {
                // The combo text decides both the reference-row check below and which report file
                // is opened.
                string flag = cmbPrintList.Text.ToString();

                string strIds = "";
                int count = 0;
                int j = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                strIds = "";

                int RowCount = dataGridView1.Rows.Count - 1;
                if (chkShowreference.Checked)
                {
                    // This loop and the one below stop at RowCount, so the grid's last row is
                    // never collected here.
                    for (int i = 0; i < RowCount; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            long id = 0;
                            // This pass picks only the LightYellow rows, which is the opposite of
                            // the pass below.
                            if (dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible)
                                {
                                    // In "Agent Summary" mode, a ticked reference row whose column
                                    // 5 reads "reference" aborts the whole print. The delete above
                                    // has already run by then, and no insert follows.
                                    if (flag == "Agent Summary" && dataGridView1[5, i].Value != null &&
                                        dataGridView1[5, i].Value.ToString() == "reference")
                                    {
                                        MessageBox.Show("You Can not Print This Record", "Message",
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Warning);
                                        return;
                                    }
                                    id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    strIds = strIds + id.ToString() + ",";
                                    count++;
                                }
                            }
                        }
                    }
                    if (count > 0)
                    {
                        // The reference ids are inserted as one comma-joined string. For example,
                        // "5,9" inserts the data for rows 5 and 9 in one call.
                        strIds = strIds.Substring(0, strIds.Length - 1);
                        j = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strIds);
                    }
                    else
                    {
                        strIds = "";
                    }
                }
                // strIds is emptied for the second pass, but count keeps the number of reference
                // rows already taken. A run that picked only reference rows therefore passes the
                // "Please Select" check and reaches the report with no second insert.
                strIds = "";
                for (int i = 0; i < RowCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long id = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strIds = strIds + id.ToString() + ",";
                                count++;
                            }
                        }
                    }
                }
                if (!(count > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return;
                }

                // The length test is what protects the trim when count came only from reference
                // rows.
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                    if (cmbPrintList.Text == "AgentWise CustList")
                    {
                        // "C" is passed only for "AgentWise CustList"; every other list text sends
                        // an empty flag.
                        Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strIds, "C");
                    }
                    else
                    {
                        Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strIds, "");
                    }
                }
                else
                {
                    strIds = "";
                }
                rptViewerCustomer oForm = new rptViewerCustomer();
                {
                    var withBlock = oForm;
                    if (cmbPrintList.Text == "AgentWise CustList")
                    {
                        withBlock.ReportName = "AgentCustSummary.rpt";
                    }
                    else
                    {
                        withBlock.ReportName = "AgentSummary.rpt";
                    }

                    withBlock.ReportPath = Program.oGlobal.RptPath;
                    // The viewer is told to expect three parameter fields, and item[0] carries the
                    // machine id from Program.oGlobal.
                    withBlock.ParameterFieldCount = 3;
                    withBlock.item[0] = Program.oGlobal.MacId.ToString();

                    withBlock.Show();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                             ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens AgentSummary1.rpt or AgentCustSummary1.rpt for the checked, visible,
        /// non-LightYellow rows, using the same id string and header parameters as the due-list
        /// report. It first rejects reference rows when chkShowreference is ticked, and it clears
        /// all checkboxes at the end.
        /// </summary>
        private void Print_AgentWiseCustSumaryNew()
        {
            try
            {
                string flag = cmbPrintList.Text.ToString();
                int RowCount = dataGridView1.Rows.Count - 1;
                if (chkShowreference.Checked)
                {
                    for (int i = 0; i < RowCount; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            // This validation pass checks visibility only, not the LightYellow
                            // colour, so any checked visible row marked "reference" in column 5
                            // can stop the print.
                            if (dataGridView1.Rows[i].Visible)
                            {
                                // The comparison is case-sensitive, so it fires only when the
                                // combo text is exactly "Agent summaryNew".
                                if (flag == "Agent summaryNew" && dataGridView1[5, i].Value != null &&
                                    dataGridView1[5, i].Value.ToString() == "reference")
                                {
                                    MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);
                                    return;
                                }
                            }
                        }
                    }
                }
                DateTime dtpFromDate = this.amPeriod.FromDate;
                DateTime dtpToDate = this.amPeriod.ToDate;
                int count = 0;
                long[] itemid = new long[RowCount];
                string strIds1 = "";
                // Unlike the check above, this loop runs over every grid row, including the last
                // one.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long id = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                itemid[count] = id;
                                strIds1 = strIds1 + id.ToString() + ",";
                                count++;
                            }
                        }
                    }
                }
                if (!(count > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return;
                }
                strIds1 = strIds1.Substring(0, strIds1.Length - 1);

                string header = "Y";
                if (ChkWithAddress.Checked)
                {
                    header = "Y";
                }
                else
                {
                    header = "N";
                }

                rptViewer oForm = new rptViewer();
                {
                    var withBlock = oForm;
                    // Only the exact text "Agent Summary" selects AgentSummary1.rpt; any other
                    // text opens AgentCustSummary1.rpt.
                    if (cmbPrintList.Text == "Agent Summary")
                    {
                        withBlock.ReportName = "AgentSummary1.rpt";
                    }
                    else
                    {
                        withBlock.ReportName = "AgentCustSummary1.rpt";
                    }

                    string strDateRanage = "From :  " + dtpFromDate.ToShortDateString() + "   To :  " +
                                           dtpToDate.ToShortDateString();

                    withBlock.ReportPath = Program.oGlobal.RptPath;
                    List<AmisysItem> lstParameter = new List<AmisysItem>();
                    {
                        lstParameter.Add(new AmisysItem("HeaderVisible", 0, header, 0));
                        lstParameter.Add(new AmisysItem("strIds1", 0, strIds1, 0));
                    }
                    withBlock.ParameterList = lstParameter;
                    withBlock.Show();
                }
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                             ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the period control to month-wise with the all-months entry and then calls
        /// Fill_InviceGridView. This happens on every toggle, whichever way the box changes.
        /// </summary>
        private void chkshowLastyer_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            try
            {
                amPeriod.Period = "MONTHWISE";
                amPeriod.Month = "-------All-------";

                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                             ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void rdwogeneomm_CheckedChanged(System.Object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Toggling the reference option only calls Fill_InviceGridView again; reference rows are
        /// handled at print time by the print methods.
        /// </summary>
        private void chkShowreference_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                             ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens frmTranaction as a modal dialog for the current row. It passes the row's id,
        /// invoice number, date, customer name and bill amount, plus the fixed table name
        /// "invoice_transaction".
        /// </summary>
        private void dataGridView1_DoubleClick(System.Object sender, System.EventArgs e)
        {
            try
            {
                frmTranaction frmInstance = new frmTranaction();
                DataGridViewRow CurRow = new DataGridViewRow();
                // The new row created above is replaced at once by the grid's current row.
                CurRow = dataGridView1.CurrentRow;
                int iRow = CurRow.Index;
                // A double click on the grid's last row index does nothing.
                if ((dataGridView1.Rows.Count - 1) == iRow)
                {
                    return;
                }
                // Values are read by column name; a missing or null cell throws here, and the
                // handler below shows and logs the error.
                long BillId = Convert.ToInt64(dataGridView1["IM_Id", iRow].Value.ToString());
                frmInstance.Id = BillId;
                frmInstance.InvoiceNum = (dataGridView1["IM_InvoiceNo", iRow].Value.ToString());
                // The date cell is converted through its string form, so it must parse as a
                // DateTime in the current culture.
                frmInstance.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", iRow].Value.ToString());
                frmInstance.AccName = (dataGridView1["CustName", iRow].Value.ToString());
                frmInstance.Amt = (dataGridView1["IM_BillAmt", iRow].Value.ToString());
                frmInstance.TableName = "invoice_transaction";
                frmInstance.StartPosition = FormStartPosition.CenterParent;
                frmInstance.ShowDialog();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                             ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void lblHeader_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// A new agent choice calls Fill_InviceGridView again, under the same error logging as the
        /// other handlers.
        /// </summary>
        private void alstagent_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                             ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets where and how the agent pick list appears before it is shown. The position is an
        /// offset from the gbWork group box's location, and the fixed width and height give its
        /// size. The company, the settings section "UserAccountList12" and the agent group number
        /// from Program.oGlobal are also set here.
        /// </summary>
        private void alstagent_ShowList()
        {
            try
            {
                alstagent.X_Axis = gbWork.Location.X + 430;
                alstagent.Y_Axis = gbWork.Location.Y + 96;
                alstagent.objCmp = Program.MyCmp2;
                alstagent.W_Width = 420;
                alstagent.H_Height = 350;
                alstagent.strSectionName = "UserAccountList12";
                alstagent.GrpNo = Program.oGlobal.GrpAgent.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                             ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the checked rows through the report names chosen in frmInvoiceMultiTypeNew. A
        /// single viewer is opened when there is one report name, or when the first two names
        /// match. Otherwise the first report receives only the first chosen id, and the second
        /// report receives the rest.
        /// </summary>
        public void Print_Invoice()
        {
            int RowCount = dataGridView1.Rows.Count - 1;
            int count = 0;
            // The array is sized to RowCount, not to the number of checked rows, so unused slots
            // stay 0 and are passed to the viewer as well.
            long[] itemid = new long[RowCount];
            List<long> lstItemId = new List<long>();
            for (int i = 0; i < RowCount; i++)
            {
                long id = 0;
                // This method does not check visibility, row colour or the "reference" marker;
                // every ticked row except the last is taken.
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    itemid[count] = id;
                    count++;
                }
            }
            if (count == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            string InvTypeOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "InvTypeOption",
                "");

            frmInvoiceMultiTypeNew oForm = new frmInvoiceMultiTypeNew();
            oForm.ShowDialog();
            // itemType and ReportNameInvoice are form fields, so the dialog's choices stay on the
            // form after this call.
            itemType = oForm.item;
            ReportNameInvoice = oForm.ReportNameInvoice;
            // An empty choice means the dialog was left without picking a type, so nothing is
            // printed.
            if (itemType.Length == 0)
            {
                return;
            }
            int Rptcount = itemType.Length;
            long[] Rptid = new long[Rptcount];

            // The dialog's own array replaces the one allocated above, so Rptid's length comes
            // from oForm.itemid, while Rptcount comes from itemType.
            Rptid = oForm.itemid;

            string header = "N";
            if (ChkWithAddress.Checked)
            {
                header = "Y";
            }
            else
            {
                header = "N";
            }
            rptViewer orpt = new rptViewer();
            orpt.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
            string FirstRptName = ReportNameInvoice[0].ToString() + ".rpt";
            // FirstRptName ends up equal to ReportName when there is one name, or when names[0]
            // and names[1] are the same. That decides which branch below runs.
            if (ReportNameInvoice.Length > 1)
            {
                FirstRptName = ReportNameInvoice[1].ToString() + ".rpt";
            }
            if (FirstRptName == orpt.ReportName)
            {
                orpt.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    orpt.DirectPrint = "T";
                }
                // DMFactor is read from the company INI file under
                // DBSalesRGInvoiceList/MaxCounter1, with "20" used when the key is absent.
                string DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1",
                    "20");
                List<AmisysItem> items = new List<AmisysItem>();
                items.Add(new AmisysItem("HeaderVisible", 0, header, 0));
                items.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                items.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                orpt.ParameterList = items;
                orpt.intid = itemid;
                orpt.Rptid = Rptid;
                orpt.Show();
            }
            else
            {
                orpt.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    orpt.DirectPrint = "T";
                }
                string DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1",
                    "20");
                List<AmisysItem> items = new List<AmisysItem>();
                items.Add(new AmisysItem("HeaderVisible", 0, header, 0));
                items.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                items.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                orpt.ParameterList = items;
                orpt.intid = itemid;
                // In the two-report case the first viewer gets only Rptid[0].
                long[] Rptid1 = new long[1];
                Rptid1[0] = Rptid[0];
                orpt.Rptid = Rptid1;
                orpt.Show();

                orpt = new rptViewer();
                orpt.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                orpt.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    orpt.DirectPrint = "T";
                }
                DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");
                items = new List<AmisysItem>();
                items.Add(new AmisysItem("HeaderVisible", 0, header, 0));
                items.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                items.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                orpt.ParameterList = items;
                orpt.intid = itemid;
                // The second viewer receives the remaining Rptcount - 1 ids. For example, with
                // names {A, B} and Rptid {7, 8, 9}, report A gets {7} and report B gets {8, 9}.
                Rptid1 = new long[(Rptcount - 1)];
                for (int j = 0; j < (Rptcount - 1); j++)
                {
                    Rptid1[j] = Rptid[j + 1];
                }
                orpt.Rptid = Rptid1;
                orpt.Show();
            }
        }

        /// <summary>
        /// Prints invoices by passing id strings instead of arrays. "strIds1" carries the checked
        /// grid rows and "strIds2" the ids chosen in frmInvoiceMultiTypeNew, together with GST
        /// number, state, state code and charges-group parameters. When the dialog returns two
        /// different report names, both viewers receive the same parameters.
        /// </summary>
        public void Print_Invoice1(string strFlag)
        {
            int RowCount = dataGridView1.Rows.Count - 1;
            int count = 0;

            string ids1 = "";
            string ids2 = "";
            List<long> lstItemId = new List<long>();
            for (int i = 0; i < RowCount; i++)
            {
                long id = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    // Every checked row except the last is joined as "id,", and the trailing comma
                    // is trimmed once the count is known to be non-zero.
                    ids1 = ids1 + id.ToString() + ",";
                    count++;
                }
            }
            if (count == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else
            {
                ids1 = ids1.Substring(0, ids1.Length - 1);
            }

            string InvTypeOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "InvTypeOption",
                "");

            frmInvoiceMultiTypeNew oForm = new frmInvoiceMultiTypeNew();
            oForm.SectionName = "DBSalesRGInvoiceList";
            // "Invoice" maps to flag "0"; any other text passes its last character, so "Invoice1"
            // becomes "1".
            if (strFlag == "Invoice")
            {
                oForm.InvoiceFlag = "0";
            }
            else
            {
                oForm.InvoiceFlag = strFlag.Substring((strFlag.Length - 1));
            }
            oForm.ShowDialog();
            itemType = oForm.item;
            // ids2 comes straight from the dialog's Ids property and is passed on unchanged.
            ids2 = oForm.Ids;
            ReportNameInvoice = oForm.ReportNameInvoice;
            if (itemType.Length == 0)
            {
                return;
            }
            int Rptcount = itemType.Length;

            string header = "N";
            if (ChkWithAddress.Checked)
            {
                header = "Y";
            }
            else
            {
                header = "N";
            }
            rptViewer orpt = new rptViewer();
            orpt.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
            string FirstRptName = ReportNameInvoice[0].ToString() + ".rpt";
            // As in Print_Invoice, the branch below opens one viewer unless two different report
            // names were chosen.
            if (ReportNameInvoice.Length > 1)
            {
                FirstRptName = ReportNameInvoice[1].ToString() + ".rpt";
            }
            string DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1",
                "20");
            // In the single-report branch this list is filled directly; the two-report branch
            // replaces it with fresh lists.
            List<AmisysItem> items = new List<AmisysItem>();
            if (FirstRptName == orpt.ReportName)
            {
                orpt.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    orpt.DirectPrint = "T";
                }

                items.Add(new AmisysItem("HeaderVisible", 0, header, 0));
                items.Add(new AmisysItem("strIds1", 0, ids1, 0));
                items.Add(new AmisysItem("strIds2", 0, ids2, 0));
                items.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                items.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                items.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                // The state name and state code are fixed strings, sent the same way in both
                // branches.
                items.Add(new AmisysItem("State", 0, "Gujarat", 0));
                items.Add(new AmisysItem("StateCode", 0, "24", 0));
                items.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));

                orpt.ParameterList = items;
                orpt.Show();
            }
            else
            {
                orpt.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    orpt.DirectPrint = "T";
                }
                DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");
                items = new List<AmisysItem>();

                items.Add(new AmisysItem("HeaderVisible", 0, header, 0));
                items.Add(new AmisysItem("strIds1", 0, ids1, 0));
                items.Add(new AmisysItem("strIds2", 0, ids2, 0));
                items.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                items.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                items.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                items.Add(new AmisysItem("State", 0, "Gujarat", 0));
                items.Add(new AmisysItem("StateCode", 0, "24", 0));
                items.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));

                orpt.ParameterList = items;
                orpt.Show();

                // The second viewer is a new instance, so the first one stays open with its own
                // settings.
                orpt = new rptViewer();
                orpt.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                orpt.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    orpt.DirectPrint = "T";
                }
                DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");
                items = new List<AmisysItem>();

                items.Add(new AmisysItem("HeaderVisible", 0, header, 0));
                items.Add(new AmisysItem("strIds1", 0, ids1, 0));
                items.Add(new AmisysItem("strIds2", 0, ids2, 0));
                items.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                items.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                items.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                items.Add(new AmisysItem("State", 0, "Gujarat", 0));
                items.Add(new AmisysItem("StateCode", 0, "24", 0));
                items.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));

                orpt.ParameterList = items;
                orpt.Show();
            }
        }

        /// <summary>
        /// Prints a packing slip for the checked, visible rows. A row counts only when column 5 is
        /// present and not "reference". If any checked visible row fails that test, nothing is
        /// printed.
        /// </summary>
        public void Print_DelivaryChallan()
        {
            int RowCount = dataGridView1.Rows.Count - 1;
            int count = 0;
            List<long> lstItemId = new List<long>();
            string strId = "";
            for (int i = 0; i < RowCount; i++)
            {
                long id = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        // A null column-5 value aborts the print exactly as the "reference" value
                        // does.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strId = strId + id.ToString() + ",";
                            count++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }
            if (count == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else
            {
                strId = strId.Substring(0, strId.Length - 1);
            }

            string header = "N";
            if (ChkWithAddress.Checked)
            {
                header = "Y";
            }
            else
            {
                header = "N";
            }

            string title = "P A C K I N G   S L I P";
            rptViewer orpt = new rptViewer();
            // Only the exact text "Packing Slip-Double" selects the double layout; every other
            // text uses the single slip.
            if (cmbPrintList.Text == "Packing Slip-Double")
            {
                orpt.ReportName = "rptPackingSlipDouble.Rpt";
            }
            else
            {
                orpt.ReportName = "rptPackingSlip.Rpt";
            }
            orpt.ReportPath = Program.oGlobal.RptPath;
            if (chkPrintPreview.Checked == false)
            {
                orpt.DirectPrint = "T";
            }
            // The challan section's MaxCounter1 key is read, with "20" used when it is absent.
            string DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");

            List<AmisysItem> items = new List<AmisysItem>();
            items.Add(new AmisysItem("HeaderVisible", 0, header, 0));
            items.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            items.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
            items.Add(new AmisysItem("Header", 0, title, 0));

            items.Add(new AmisysItem("strIds1", 0, strId, 0));

            orpt.ParameterList = items;
            orpt.Show();
        }

        private void dataGridView1_CellContentClick(System.Object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Routes the print button by the combo text. "Invoice" and "Invoice1" go to
        /// Print_Invoice1, the six listed GST and TCS summary texts go to Print_GSTSummary, and
        /// anything else goes to Print_InvoiceListNew. Errors from these calls are shown and logged
        /// here.
        /// </summary>
        private void btnPrintNew_Click(System.Object sender, EventArgs e)
        {
            try
            {
                string flag = cmbPrintList.Text;
                if (cmbPrintList.Text == "Invoice" || cmbPrintList.Text == "Invoice1")
                {
                    Print_Invoice1(cmbPrintList.Text);
                }
                else if (flag == "GST Summary" || flag == "TCS Summary" || flag == "GST Summary-HSNDetails" ||
                         flag == "GST Summary-Details" || flag == "CustWise GST Summary" ||
                         flag == "CustWise GST Summary-Details")
                {
                    Print_GSTSummary();
                }
                else
                {
                    Print_InvoiceListNew();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                             ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints rptInvoiceChallan.Rpt for the checked, visible rows, rejecting the whole print if
        /// one of them has a null or "reference" column-5 value. The report's "Header" parameter is
        /// the combo text itself.
        /// </summary>
        public void Print_Challan()
        {
            int RowCount = dataGridView1.Rows.Count - 1;
            int count = 0;
            List<long> lstItemId = new List<long>();
            string strId = "";
            for (int i = 0; i < RowCount; i++)
            {
                long id = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strId = strId + id.ToString() + ",";
                            count++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }
            if (count == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else
            {
                strId = strId.Substring(0, strId.Length - 1);
            }

            string header = "N";
            if (ChkWithAddress.Checked)
            {
                header = "Y";
            }
            else
            {
                header = "N";
            }
            rptViewer orpt = new rptViewer();
            orpt.ReportName = "rptInvoiceChallan.Rpt";
            orpt.ReportPath = Program.oGlobal.RptPath;
            if (chkPrintPreview.Checked == false)
            {
                orpt.DirectPrint = "T";
            }
            // This method reads key MaxCounter, not MaxCounter1, from the ChallanList section.
            string DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter", "20");

            List<AmisysItem> items = new List<AmisysItem>();
            items.Add(new AmisysItem("HeaderVisible", 0, header, 0));
            items.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            items.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
            items.Add(new AmisysItem("Header", 0, cmbPrintList.Text, 0));

            items.Add(new AmisysItem("strIds1", 0, strId, 0));

            orpt.ParameterList = items;
            orpt.Show();
        }

        /// <summary>
        /// On close, the selected customer, item, supplier and agent ids on Program.oGlobal are
        /// reset to 0. Program.frmZGSalesReturnList then gets a new instance, so that field no
        /// longer points to the closed form.
        /// </summary>
        private void frmGSRPharmaList1_FormClosed(Object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZGSalesReturnList = new frmGSRPharmaList1();
        }
    }
}
