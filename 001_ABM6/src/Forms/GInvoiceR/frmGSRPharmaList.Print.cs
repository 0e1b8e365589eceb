/*
 * Turns the rows ticked in column 0 of dataGridView1 into report runs. Each print method walks the
 * grid and keeps the checked rows that pass its own filters, such as row visibility, the
 * LightYellow marker on column 1 or the "reference" value in column 5. It collects their IM_Id
 * values as a comma-separated string or as an Int64 array. The ids, flags from controls such as
 * ChkWithAddress and chkPrintPreview, and values read from the company INI file go to report
 * viewers, which always open with Show and so do not block this form. btnPrintNew_Click picks the
 * routine from the cmbPrintList text, and the invoice routines first show a dialog whose report
 * names decide whether one or two viewers open. The other handlers reload the grid, open an
 * invoice's transactions, place the agent popup and reset the shared selection ids in
 * Program.oGlobal when the form closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRPharmaList : Form
    {
        #region Print
        /// <summary>
        /// Prints rptAgentWiseDueList.rpt for the checked, visible rows whose column 1 is not
        /// LightYellow, then clears every checkbox. The ids reach the report as one comma-separated
        /// string parameter. Any exception is shown and logged, not rethrown.
        /// </summary>
        private void Print_AgentWiseOutstandingNew()
        {
            try
            {
                // TotRows is one less than the row count and only sizes intid here; the loop below
                // walks every row, including the last.
                int TotRows = dataGridView1.Rows.Count - 1;

                DateTime dtFrom = amPeriod.FromDate;
                DateTime dtTo = amPeriod.ToDate;

                int count = 0;
                Int64[] intid = new Int64[TotRows];
                string strIds = "";
                Int64 invoid = 0;


                // Convert.ToBoolean reads a null cell as false, and it also reads the 0 written
                // after printing as false. Colours are compared through their ToString text.
                // Example: checked rows with IM_Id 101 and 205 give strIds "101,205," and count 2.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        invoid = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                // The IM_Id cell is parsed through its text, so a null or
                                // non-numeric value throws and the catch block reports it.
                                invoid = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                intid[count] = invoid;
                                strIds = strIds + invoid.ToString() + ",";
                                count++;

                            }
                        }
                    }

                // The trim below would throw on an empty string, so the report runs only when at
                // least one row was collected.
                if (count > 0)
                {
                    // Drops the trailing comma, e.g. "101,205," becomes "101,205".
                    strIds = strIds.Substring(0, strIds.Length - 1);

                    // The report receives HeaderVisible "Y" when ChkWithAddress is ticked and "N"
                    // otherwise.
                    string HeaderVisible = "Y";
                    if (ChkWithAddress.Checked)
                    {
                        HeaderVisible = "Y";
                    }
                    else
                    {
                        HeaderVisible = "N";
                    }



                    // The viewer gets the report file name, the folder from
                    // Program.oGlobal.RptPath and two named parameters, HeaderVisible and strIds1.
                    Reports.Master.rptViewer frmrpt = new Reports.Master.rptViewer();
                    frmrpt.ReportName = "rptAgentWiseDueList.rpt";
                    string strPeriod1 = "From :  " + dtFrom.ToShortDateString() + "   To :  " + dtTo.ToShortDateString();
                    frmrpt.ReportPath = Program.oGlobal.RptPath;
                    List<Weldano.AmisysItem> Parr33 = new List<Weldano.AmisysItem>();
                    Parr33.Add(new Weldano.AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                    Parr33.Add(new Weldano.AmisysItem("strIds1", 0, strIds, 0));
                    frmrpt.ParameterList = Parr33;
                    frmrpt.Show();
                    // Show does not wait, so the selection is cleared right after the viewer
                    // opens. The ids are already copied into the string parameter.
                    chkSelectAll.Checked = false;
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        dataGridView1[0, i].Value = 0;

                    }

                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Please Select Any Record.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                }

            }
            catch (Exception ex)
            {
                // Errors are formatted as "Err ~ <form name> ~ <method>() : <message> Source :
                // <source>", shown in a message box and written to the exception log. The method
                // then returns. The other try blocks here follow the same pattern.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; System.Windows.Forms.MessageBox.Show(LogMessage);; Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Builds the agent summary or agent customer list in two steps: it fills a report table
        /// through the data layer, then opens rptViewerCustomer. That viewer receives the machine
        /// id, not the id list. The grid is scanned twice: once for LightYellow rows when
        /// chkShowreference is ticked, and once for all other rows.
        /// </summary>
        private void Print_AgentWiseCustSumary()
        {
            try
            {
                string strname = cmbPrintList.Text.ToString();
                string strIds = "";
                int count = 0;
                // Delete_rpt_invoice(0) runs before both insert calls below. Its return value is
                // overwritten by the later calls.
                int flag = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                strIds = "";
                // Both scans stop before the last grid row.
                int TotRows = dataGridView1.Rows.Count - 1;

                // The first pass looks only at checked, visible rows whose column 1 is
                // LightYellow. For "Agent Summary", a selected row with "reference" in column 5
                // stops the whole print with a message before any of these rows are inserted.
                if (chkShowreference.Checked == true)
                {
                    for (int i = 0; i < TotRows; i++)
                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {
                            Int64 invoid = 0;
                            if (dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible == true)
                                {
                                    if (strname == "Agent Summary" && dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                                    {
                                        System.Windows.Forms.MessageBox.Show("You Can not Print This Record", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                                        return;
                                    }
                                    invoid = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    strIds = strIds + invoid.ToString() + ",";
                                    count++;
                                }
                            }
                        }
                    // This pass's ids go to Insert_DataFromReference_In_RptInvoice as one
                    // comma-separated string, e.g. "101,205". With no such rows nothing is
                    // inserted.
                    if (count > 0)
                    {
                        strIds = strIds.Substring(0, strIds.Length - 1);

                        flag = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strIds);
                    }
                    else
                    {
                        strIds = "";
                    }
                }

                // strIds is reset for the second pass but count is not, so rows from the first
                // pass still count toward the check below. Example: with only one LightYellow row
                // selected, count is 1 and strIds is empty, so the insert is skipped and the
                // report still opens.
                strIds = "";
                // The second pass keeps checked, visible rows whose column 1 is not LightYellow.
                for (int i = 0; i < TotRows; i++)
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        Int64 invoid = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                invoid = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strIds = strIds + invoid.ToString() + ",";
                                count++;
                            }
                        }
                    }

                // This message appears only when neither pass collected a row.
                if (count == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please Select Any Record.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    return;
                }

                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                    // "C" is passed only when cmbPrintList reads exactly "AgentWise CustList"; any
                    // other text passes an empty string. The same check below chooses
                    // AgentCustSummary.rpt over AgentSummary.rpt.
                    if (cmbPrintList.Text == "AgentWise CustList")
                    {
                        flag = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strIds, "C");
                    }
                    else
                    {
                        flag = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strIds, "");
                    }
                }
                else
                {
                    strIds = "";
                }

                Reports.Master.rptViewerCustomer frm = new Reports.Master.rptViewerCustomer();

                if (cmbPrintList.Text == "AgentWise CustList")
                {
                    frm.ReportName = "AgentCustSummary.rpt";
                }
                else
                {
                    frm.ReportName = "AgentSummary.rpt";
                }

                frm.ReportPath = Program.oGlobal.RptPath;
                // The viewer is told of 3 parameter fields. This method fills item[0] with
                // Program.oGlobal.MacId as text.
                frm.ParameterFieldCount = 3;
                frm.item[0] = Program.oGlobal.MacId.ToString();

                frm.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; System.Windows.Forms.MessageBox.Show(LogMessage);; Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Works like Print_AgentWiseOutstandingNew with two differences. It first refuses to print
        /// when chkShowreference is ticked, cmbPrintList reads "Agent summaryNew" and a selected
        /// visible row has "reference" in column 5. It also picks between AgentSummary1.rpt and
        /// AgentCustSummary1.rpt.
        /// </summary>
        private void Print_AgentWiseCustSumaryNew()
        {
            try
            {
                string strname = cmbPrintList.Text.ToString();
                int TotRows = dataGridView1.Rows.Count - 1;

                // This check loop stops before the last row, while the id loop below walks every
                // row.
                if (chkShowreference.Checked == true)
                {
                    for (int i = 0; i < TotRows; i++)
                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                if (strname == "Agent summaryNew" && dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                                {
                                    System.Windows.Forms.MessageBox.Show("You Can not Print This Record", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                                    return;
                                }
                            }
                        }
                }

                DateTime dtFrom = amPeriod.FromDate;
                DateTime dtTo = amPeriod.ToDate;

                int count = 0;
                Int64[] intid = new Int64[TotRows];
                string strIds = "";
                Int64 invoid = 0;


                // Uses the same filter as the outstanding print: checked, column 1 not
                // LightYellow, and visible.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        invoid = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                invoid = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                intid[count] = invoid;
                                strIds = strIds + invoid.ToString() + ",";
                                count++;

                            }
                        }
                    }

                if (count > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);

                    string HeaderVisible = "Y";
                    if (ChkWithAddress.Checked)
                    {
                        HeaderVisible = "Y";
                    }
                    else
                    {
                        HeaderVisible = "N";
                    }


                    Reports.Master.rptViewer frmrpt = new Reports.Master.rptViewer();
                    // Only the exact text "Agent Summary" selects AgentSummary1.rpt. Any other
                    // text, including "Agent summaryNew", gets AgentCustSummary1.rpt.
                    if (strname == "Agent Summary")
                    {
                        frmrpt.ReportName = "AgentSummary1.rpt";
                    }
                    else
                    {
                        frmrpt.ReportName = "AgentCustSummary1.rpt";
                    }
                    string strPeriod1 = "From :  " + dtFrom.ToShortDateString() + "   To :  " + dtTo.ToShortDateString();
                    frmrpt.ReportPath = Program.oGlobal.RptPath;
                    List<Weldano.AmisysItem> Parr33 = new List<Weldano.AmisysItem>();
                    Parr33.Add(new Weldano.AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                    Parr33.Add(new Weldano.AmisysItem("strIds1", 0, strIds, 0));
                    frmrpt.ParameterList = Parr33;
                    frmrpt.Show();
                    // As in the outstanding print, the selection is cleared once the non-blocking
                    // viewer has opened.
                    chkSelectAll.Checked = false;
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        dataGridView1[0, i].Value = 0;

                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Please Select Any Record.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; System.Windows.Forms.MessageBox.Show(LogMessage);; Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion   

        /// <summary>
        /// Resets amPeriod to a month-wise period with the all-months entry, then reloads the grid
        /// through Fill_InviceGridView.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; System.Windows.Forms.MessageBox.Show(LogMessage);; Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dataGridView1_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
        }
        private void rdwogeneomm_CheckedChanged(object sender, EventArgs e)
        {

        }

        #region EventMethod
        /// <summary>
        /// Reloads the grid, so the rows present, including the LightYellow and reference rows the
        /// print methods test for, follow this box.
        /// </summary>
        private void chkShowreference_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; System.Windows.Forms.MessageBox.Show(LogMessage);; Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Opens the transaction form modally for the current row with table name
        /// "invoice_transaction". It passes the invoice id, number, date, customer name and bill
        /// amount from named columns.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {

            try
            {
                ABM_6.Forms.Invoice.frmTranaction frmTran = new Forms.Invoice.frmTranaction();
                DataGridViewRow dgr = new DataGridViewRow();
                dgr = dataGridView1.CurrentRow;
                int RowNo = dgr.Index;
                // Double-clicking the last grid row does nothing, in line with the print loops
                // that stop before it.
                if (dataGridView1.Rows.Count - 1 == RowNo)
                {
                    return;
                }
                Int64 IM_Id = Convert.ToInt64(dataGridView1["IM_Id", RowNo].Value.ToString());
                frmTran.Id = IM_Id;
                frmTran.InvoiceNum = dataGridView1["IM_InvoiceNo", RowNo].Value.ToString();
                // The date is parsed from its string form, so it follows the current culture's
                // date format.
                frmTran.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", RowNo].Value.ToString());
                frmTran.AccName = dataGridView1["CustName", RowNo].Value.ToString();
                frmTran.Amt = dataGridView1["IM_BillAmt", RowNo].Value.ToString();
                frmTran.TableName = "invoice_transaction";
                frmTran.StartPosition = FormStartPosition.CenterParent;
                frmTran.ShowDialog();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; System.Windows.Forms.MessageBox.Show(LogMessage);; Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void lblHeader_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Reloads the grid whenever the alstagent selection changes.
        /// </summary>
        private void alstagent_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; System.Windows.Forms.MessageBox.Show(LogMessage);; Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Places the alstagent popup at an offset of 430 by 96 from gbWork's location, sized 420
        /// by 350. Its section name is fixed, and its group number comes from
        /// Program.oGlobal.GrpAgent.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; System.Windows.Forms.MessageBox.Show(LogMessage);; Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region PrintV
        /// <summary>
        /// Prints invoices for every checked row before the last one, with no visibility or colour
        /// filter. The ids go to the viewer as an Int64 array through intid, not as a string. There
        /// is no try block here, so exceptions reach the caller.
        /// </summary>
        public void Print_Invoice()
        {
            int totRows = dataGridView1.Rows.Count - 1;
            int count = 0;

            Int64[] intid = new Int64[totRows];

            List<long> Arrlist = new List<long>();
            // count indexes intid, so the first count entries hold the selected ids in grid order
            // and the rest stay 0.
            for (int i = 0; i < totRows; i++)
            {
                Int64 invoid = 0;

                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    invoid = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    intid[count] = invoid;
                    count++;
                }
            }

            if (count == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                string VchTypeOption = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "InvTypeOption", "");
                // The modal dialog supplies the chosen item types, their ids in itemid and one or
                // two report names. The types and names are stored on the form in itemType and
                // ReportNameInvoice. An empty item list ends the print here.
                ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew frmShow = new Forms.Invoice.frmInvoiceMultiTypeNew();
                frmShow.ShowDialog();
                itemType = frmShow.item;
                ReportNameInvoice = frmShow.ReportNameInvoice;
                if (itemType.Length == 0)
                {
                    return;
                }

                int arrCount = itemType.Length;
                Int64[] id = new Int64[arrCount];
                // id becomes the dialog's itemid array. The two-report branch reads arrCount
                // entries from it, so itemid must hold at least as many entries as item.
                id = frmShow.itemid;

                string HeaderVisible = "N";
                if (ChkWithAddress.Checked)
                {
                    HeaderVisible = "Y";
                }
                else
                {
                    HeaderVisible = "N";
                }

                Reports.Master.rptViewer frm = new Reports.Master.rptViewer();
                frm.ReportName = ReportNameInvoice[0].ToString() + ".rpt";

                // strRptTaxInvoice equals the first name when only one name comes back or both
                // names match; otherwise it holds the second name. Equal names print once, and
                // different names print two reports.
                string strRptTaxInvoice = ReportNameInvoice[0].ToString() + ".rpt";
                if (ReportNameInvoice.Length > 1)
                {
                    strRptTaxInvoice = ReportNameInvoice[1].ToString() + ".rpt";
                }

                // One viewer gets every dialog id in Rptid. DirectPrint "T" skips the preview when
                // chkPrintPreview is unticked. DMFactor comes from MaxCounter1 in the
                // DBSalesRGInvoiceList section, default "20".
                if (strRptTaxInvoice == frm.ReportName)
                {
                    frm.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    {
                        frm.DirectPrint = "T";
                    }
                    string strMaxCounter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");

                    List<Weldano.AmisysItem> Parr33 = new List<Weldano.AmisysItem>();
                    Parr33.Add(new Weldano.AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                    Parr33.Add(new Weldano.AmisysItem("DMFactor", 0, strMaxCounter, 0));
                    Parr33.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                    frm.ParameterList = Parr33;
                    frm.intid = intid;
                    frm.Rptid = id;
                    frm.Show();
                }
                else
                {
                    // Two viewers open with the same invoice ids and parameters. The first report
                    // gets only the first dialog id, and the second gets the rest. Example: itemid
                    // {7, 9, 12} gives Rptid {7} for the first report and {9, 12} for the second.
                    frm.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    {
                        frm.DirectPrint = "T";
                    }
                    string strMaxCounter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");

                    List<Weldano.AmisysItem> Parr33 = new List<Weldano.AmisysItem>();
                    Parr33.Add(new Weldano.AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                    Parr33.Add(new Weldano.AmisysItem("DMFactor", 0, strMaxCounter, 0));
                    Parr33.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                    frm.ParameterList = Parr33;
                    frm.intid = intid;

                    Int64[] intid1 = new Int64[1];

                    intid1[0] = id[0];
                    frm.Rptid = intid1;
                    frm.Show();
                    frm = new Reports.Master.rptViewer();
                    frm.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                    frm.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    {
                        frm.DirectPrint = "T";
                    }
                    strMaxCounter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");

                    Parr33 = new List<Weldano.AmisysItem>();
                    Parr33.Add(new Weldano.AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                    Parr33.Add(new Weldano.AmisysItem("DMFactor", 0, strMaxCounter, 0));
                    Parr33.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                    frm.ParameterList = Parr33;
                    frm.intid = intid;

                    // Copies arrCount - 1 entries starting at id[1], so a single-entry selection
                    // would give the second report an empty Rptid.
                    Int64[] intid2 = new Int64[arrCount - 1];

                    for (int i = 0; i < arrCount - 1; i++)
                    {
                        intid2[i] = id[i + 1];
                    }

                    frm.Rptid = intid2;
                    frm.Show();
                }
            }
        }

        /// <summary>
        /// Like Print_Invoice, but the invoice ids go as the comma-separated string strIds1 and the
        /// dialog's Ids string as strIds2. It also passes the GST number, fixed state values and
        /// the GST charges group. strFlag tells the dialog which invoice variant to offer.
        /// </summary>
        public void Print_Invoice1(string strFlag)
        {

            int totRows = dataGridView1.Rows.Count - 1;
            int count = 0;
            string strIds = "";
            string Ids = "";

            List<long> Arrlist = new List<long>();
            // Every checked row before the last is taken, with no visibility or colour filter.
            for (int i = 0; i < totRows; i++)
            {
                Int64 invoid = 0;

                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    invoid = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    strIds = strIds + invoid.ToString() + ",";
                    count++;
                }
            }

            if (count == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            else
            {
                strIds = strIds.Substring(0, strIds.Length - 1);

                string VchTypeOption = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "InvTypeOption", "");

                ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew frmShow = new Forms.Invoice.frmInvoiceMultiTypeNew();
                frmShow.SectionName = "DBSalesRGInvoiceList";
                // "Invoice" maps to InvoiceFlag "0". Any other flag passes its last character,
                // e.g. "Invoice1" gives "1". The Substring call needs a non-empty flag.
                if (strFlag == "Invoice")
                {
                    frmShow.InvoiceFlag = "0";
                }
                else
                {
                    frmShow.InvoiceFlag = strFlag.Substring(strFlag.Length - 1);
                }
                frmShow.ShowDialog();
                itemType = frmShow.item;
                Ids = frmShow.Ids;
                ReportNameInvoice = frmShow.ReportNameInvoice;

                // An empty selection from the dialog ends the print before any viewer opens.
                if (itemType.Length == 0)
                {
                    return;
                }

                int arrCount = itemType.Length;


                string HeaderVisible = "N";
                if (ChkWithAddress.Checked)
                {
                    HeaderVisible = "Y";
                }
                else
                {
                    HeaderVisible = "N";
                }

                Reports.Master.rptViewer frm = new Reports.Master.rptViewer();
                frm.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                string strRptTaxInvoice = ReportNameInvoice[0].ToString() + ".rpt";
                if (ReportNameInvoice.Length > 1)
                {
                    strRptTaxInvoice = ReportNameInvoice[1].ToString() + ".rpt";
                }

                string strMaxCounter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");

                List<Weldano.AmisysItem> Parr33 = new List<Weldano.AmisysItem>();
                // With one report name, or two equal names, a single viewer opens. Otherwise both
                // reports open with identical parameter lists that differ only in ReportName.
                if (strRptTaxInvoice == frm.ReportName)
                {
                    frm.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    {
                        frm.DirectPrint = "T";
                    }

                    Parr33.Add(new Weldano.AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                    Parr33.Add(new Weldano.AmisysItem("strIds1", 0, strIds, 0));
                    Parr33.Add(new Weldano.AmisysItem("strIds2", 0, Ids, 0));
                    Parr33.Add(new Weldano.AmisysItem("DMFactor", 0, strMaxCounter, 0));
                    Parr33.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                    Parr33.Add(new Weldano.AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    // State and StateCode are fixed literals here, not read from settings.
                    Parr33.Add(new Weldano.AmisysItem("State", 0, "Gujarat", 0));
                    Parr33.Add(new Weldano.AmisysItem("StateCode", 0, "24", 0));
                    Parr33.Add(new Weldano.AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    frm.ParameterList = Parr33;
                    frm.Show();
                }
                else
                {
                    frm.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    {
                        frm.DirectPrint = "T";
                    }
                    strMaxCounter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");

                    Parr33 = new List<Weldano.AmisysItem>();
                    Parr33.Add(new Weldano.AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                    Parr33.Add(new Weldano.AmisysItem("strIds1", 0, strIds, 0));
                    Parr33.Add(new Weldano.AmisysItem("strIds2", 0, Ids, 0));
                    Parr33.Add(new Weldano.AmisysItem("DMFactor", 0, strMaxCounter, 0));
                    Parr33.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                    Parr33.Add(new Weldano.AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    Parr33.Add(new Weldano.AmisysItem("State", 0, "Gujarat", 0));
                    Parr33.Add(new Weldano.AmisysItem("StateCode", 0, "24", 0));
                    Parr33.Add(new Weldano.AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    frm.ParameterList = Parr33;
                    frm.Show();
                    frm = new Reports.Master.rptViewer();
                    frm.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                    frm.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    {
                        frm.DirectPrint = "T";
                    }
                    strMaxCounter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");

                    Parr33 = new List<Weldano.AmisysItem>();
                    Parr33.Add(new Weldano.AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                    Parr33.Add(new Weldano.AmisysItem("strIds1", 0, strIds, 0));
                    Parr33.Add(new Weldano.AmisysItem("strIds2", 0, Ids, 0));
                    Parr33.Add(new Weldano.AmisysItem("DMFactor", 0, strMaxCounter, 0));
                    Parr33.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                    Parr33.Add(new Weldano.AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    Parr33.Add(new Weldano.AmisysItem("State", 0, "Gujarat", 0));
                    Parr33.Add(new Weldano.AmisysItem("StateCode", 0, "24", 0));
                    Parr33.Add(new Weldano.AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    frm.ParameterList = Parr33;
                    frm.Show();
                }
            }
        }

        /// <summary>
        /// Prints a packing slip for checked, visible rows before the last one. A selected visible
        /// row whose column 5 is null or "reference" aborts the whole print with a message, so no
        /// partial slip is produced.
        /// </summary>
        public void Print_DelivaryChallan()
        {
            int totRows = dataGridView1.Rows.Count - 1;
            int count = 0;

            List<long> Arrlist = new List<long>();
            string strIds = "";

            for (int i = 0; i < totRows; i++)
            {
                Int64 invoid = 0;

                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            invoid = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIds = strIds + invoid.ToString() + ",";
                            count++;
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("You Can not Print This Record", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                            return;
                        }
                    }
                }
            }

            if (count == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                strIds = strIds.Substring(0, strIds.Length - 1);

                string HeaderVisible = "N";
                if (ChkWithAddress.Checked)
                {
                    HeaderVisible = "Y";
                }
                else
                {
                    HeaderVisible = "N";
                }

                // This spaced title text becomes the report's Header parameter.
                string Header = "P A C K I N G   S L I P";

                Reports.Master.rptViewer frm = new Reports.Master.rptViewer();
                // "Packing Slip-Double" selects rptPackingSlipDouble.Rpt; any other list text uses
                // rptPackingSlip.Rpt.
                if (cmbPrintList.Text == "Packing Slip-Double")
                {
                    frm.ReportName = "rptPackingSlipDouble.Rpt";
                }
                else
                {
                    frm.ReportName = "rptPackingSlip.Rpt";
                }
                
                frm.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    frm.DirectPrint = "T";
                }
                // DMFactor comes from MaxCounter1 in the ChallanList section of the company INI,
                // default "20".
                string strMaxCounter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");

                List<Weldano.AmisysItem> Parr33 = new List<Weldano.AmisysItem>();
                Parr33.Add(new Weldano.AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                Parr33.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                Parr33.Add(new Weldano.AmisysItem("DMFactor", 0, strMaxCounter, 0));
                Parr33.Add(new Weldano.AmisysItem("Header", 0, Header, 0));
                Parr33.Add(new Weldano.AmisysItem("strIds1", 0, strIds, 0));
                frm.ParameterList = Parr33;
                frm.Show();
            }
        }
        #endregion

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Routes the print button by the cmbPrintList text. "Invoice" and "Invoice1" go to
        /// Print_Invoice1 with that text as the flag. The six GST and TCS summary names go to
        /// Print_GSTSummary, and any other text goes to Print_InvoiceListNew. Exceptions from these
        /// calls are shown and logged here.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                string strListPrint = cmbPrintList.Text;
                if (cmbPrintList.Text == "Invoice" || cmbPrintList.Text == "Invoice1")//Invoice
                {
                    Print_Invoice1(cmbPrintList.Text);
                }
                else if (strListPrint == "GST Summary" || strListPrint == "TCS Summary" || strListPrint == "GST Summary-HSNDetails" || strListPrint == "GST Summary-Details" || strListPrint == "CustWise GST Summary" || strListPrint == "CustWise GST Summary-Details")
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; System.Windows.Forms.MessageBox.Show(LogMessage);; Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Uses the same row rules as Print_DelivaryChallan but prints rptInvoiceChallan.Rpt. It
        /// reads DMFactor from key MaxCounter rather than MaxCounter1 in ChallanList, and uses the
        /// current cmbPrintList text as Header.
        /// </summary>
        public void Print_Challan()
        {
            int totRows = dataGridView1.Rows.Count - 1;
            int count = 0;

            List<long> Arrlist = new List<long>();
            string strIds = "";
            for (int i = 0; i < totRows; i++)
            {
                Int64 invoid = 0;

                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            invoid = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIds = strIds + invoid.ToString() + ",";
                            count++;
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("You Can not Print This Record", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                            return;
                        }
                    }
                }
            }

            if (count == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                strIds = strIds.Substring(0, strIds.Length - 1);

                string HeaderVisible = "N";
                if (ChkWithAddress.Checked)
                {
                    HeaderVisible = "Y";
                }
                else
                {
                    HeaderVisible = "N";
                }

                Reports.Master.rptViewer frm = new Reports.Master.rptViewer();
                frm.ReportName = "rptInvoiceChallan.Rpt";
                frm.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    frm.DirectPrint = "T";
                }
                string strMaxCounter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter", "20");

                List<Weldano.AmisysItem> Parr33 = new List<Weldano.AmisysItem>();
                Parr33.Add(new Weldano.AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                Parr33.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                Parr33.Add(new Weldano.AmisysItem("DMFactor", 0, strMaxCounter, 0));
                Parr33.Add(new Weldano.AmisysItem("Header", 0, cmbPrintList.Text, 0));
                Parr33.Add(new Weldano.AmisysItem("strIds1", 0, strIds, 0));
                frm.ParameterList = Parr33;
                frm.Show();
            }
        }
        /// <summary>
        /// Resets the selected customer, item, supplier and agent ids in Program.oGlobal to 0. It
        /// then replaces Program.frmZGSalesReturnList with a new instance, so that shared reference
        /// no longer points at this closed form.
        /// </summary>
        private void frmGSRPharmaList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZGSalesReturnList = new frmGSRPharmaList();
        }
    }
}
