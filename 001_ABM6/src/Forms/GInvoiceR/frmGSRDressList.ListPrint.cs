/*
 * Lets the user pick transport and city values from keyword lists, reloads the invoice grid when
 * Enter is pressed or a filter changes, and prints invoice lists, sales-return lists, a sales
 * register and due lists. Most print paths read the checkbox in column 0 of each visible grid row
 * to collect invoice ids, then take one of two routes. One route stages the ids through
 * Program.ObjInvoiceDL, after calling Delete_rpt_invoice(0) first, and opens rptViewerCustomer
 * with the machine id as its first parameter. The other route passes the ids as named parameters
 * to rptViewer. After a report is sent, every row checkbox is reset and chkSelectAll is cleared,
 * so the next print starts with no selection.
 */
using System;
using System.Collections.Generic;
using Weldano;
using System.Windows.Forms;
using System.Data.SqlClient;
using ABM_6.MDI;
using ABM6_Reports.Defination;
using System.Drawing;
using _Amisy = Weldano.AmisysItem;
using ABM6_Item.Defination;
using ABM6_Invoice.Defination;
using System.Reflection;
using ABM_6.Reports;
using Microsoft.Win32;
using ClassLibrary1;
using ABM_6.Reports.Master;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRDressList : Form
    {
        /// <summary>
        /// Opens the frmList picker modally on a key press in the transport box, fills it with the
        /// keyword entries returned for the picker's intKeyNo, and writes the chosen entry's text
        /// back into the box.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string strKey = txtTransport.Text.ToString();
                Weldano.AmisysItem repItem;
                frmList frmListObj = new frmList();
                frmListObj.strKeyCode = "Transport";
                frmListObj.Text = "Transport";
                frmListObj.intKeyNo = 12;
                // Keys A to Z have KeyValue 65 to 90, so pressing a letter seeds the picker's
                // search with that letter. For example, pressing T passes "T". Other keys open the
                // picker with no seed text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmListObj.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> MyItemsList = new List<ABM6_Item.Keyword>();
                // The keyword list is fetched using the number set on the picker just above, so
                // the two lines must keep using the same value.
                MyItemsList = Program.ObjKeywordDL.FillList(frmListObj.intKeyNo);
                List<Weldano.AmisysItem> reptype = new List<Weldano.AmisysItem>();
                for (int i = 0; i < MyItemsList.Count; i++)
                {
                    // Each keyword becomes an AmisysItem made from its key value text and its
                    // group number cast to long, in the order FillList returns them.
                    reptype.Add(new Weldano.AmisysItem(MyItemsList[i].KeyValue__Z_KeyValue, (long)MyItemsList[i].GrpNo__Z_GrpNo));
                }

                frmListObj.Myitems = reptype;
                // The picker is placed relative to the gbWork group box, offset 225 to the right
                // and 5 up, at a fixed size of 300 by 350.
                frmListObj.X_Axis = gbWork.Location.X + 225;
                frmListObj.Y_Axis = gbWork.Location.Y - 5;
                frmListObj.W_Width = 300;
                frmListObj.H_Height = 350;
                // Tells the picker whether it was opened by the Return key, as opposed to a letter
                // or another key.
                if (e.KeyCode == Keys.Return)
                    frmListObj.EnterKeyPressed = true;
                else
                    frmListObj.EnterKeyPressed = false;
                frmListObj.ShowDialog();
                // The picker's selection is cast back to a AmisysItem; only its Text is kept in
                // the box.
                repItem = ((Weldano.AmisysItem)(frmListObj.SelItem));
                txtTransport.Text = repItem.Text;
                // Sending TAB moves focus to the next control once the box has been filled.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                // Each handler in this form uses the same pattern: the form name, method name,
                // exception message and source go into LogMessage, which is shown to the user and
                // written to the exception log. The exception is not rethrown.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Pressing Enter (character 13) reloads the invoice grid. Other keys are ignored.
        /// </summary>
        private void frmGSRDressList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)13)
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
        /// Passes the "InvoiceList" mode to Read_InvoiceData_ToPrint, then clears the selection.
        /// </summary>
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("InvoiceList");
                int Rws;
                Rws = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < Rws; i++)
                {
                    // Setting the cell to 0 unchecks the row, because Convert.ToBoolean(0) is
                    // false, so later selection loops skip it.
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
        /// Prints the checked invoices through the staging route. Get_Selected_Invoices returns the
        /// id string and reports how many rows it picked through the ref count.
        /// </summary>
        public void Print_InvoiceListOld()
        {
            try
            {
                int rows = dataGridView1.Rows.Count;
                String strReportFileName = "";
                List<long> linvoiceid = new List<long>();
                DataGridViewRow dgivr = new DataGridViewRow();
                dgivr = dataGridView1.CurrentRow;
                // intRow records the grid's current row. If the grid has no current row, dgivr is
                // null and reading Index throws, which ends in the catch block.
                intRow = dgivr.Index;
                string istrId = "";
                int intCount = 0;
                istrId = Get_Selected_Invoices(ref intCount);
                // A zero count stops here, before the staging table is touched and before the
                // selection is cleared.
                if (intCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Delete_rpt_invoice(0) runs before Insert_Data_In_RptInvoice, so whatever it
                // removes is gone before the selected ids are added. The report then reads the
                // staged rows.
                int ret = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ret = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(istrId);
                rptViewerCustomer frmrpt = new rptViewerCustomer();
                frmrpt.ReportName = "InvoiceListNew.rpt";
                strReportFileName = "InvoiceListNew.rpt";
                frmrpt.ReportPath = Program.oGlobal.RptPath;
                // Three parameter fields are declared, and only the first slot of MYStr is filled,
                // with the machine id. The report uses it to find this machine's staged rows.
                frmrpt.ParameterFieldCount = 3;
                string[] MYStr = new string[10];
                MYStr[0] = Program.oGlobal.MacId.ToString();
                // With preview off, the report goes straight to the printer through the static
                // MyDirect_PrintToPrinter. With preview on, a viewer is shown with item[0] set to
                // the machine id. Exactly one branch runs.
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(strReportFileName, Program.oGlobal.RptPath, 3, MYStr);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    frmrpt.item[0] = Program.oGlobal.MacId.ToString();
                    frmrpt.Show();
                }
                int Rws;
                Rws = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < Rws; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            #region "Catch Block"
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion
        }
        /// <summary>
        /// Prints a sales-return list without staging. The ids of checked, visible rows, read from
        /// column 2, are joined into a comma list and passed to rptViewer as the strIds1 parameter,
        /// together with the header, payment-days and period parameters.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {
                // the below code is for the Invoice List printings
                string istrId = "";
                DateTime idtFromDate = amPeriod.FromDate;
                DateTime idtToDate = amPeriod.ToDate;
                int rows = dataGridView1.Rows.Count - 1;
                int intCount = 0, intCount1 = 0;
                long[] lRefvaluess = new long[rows];
                long[] ltempvss = new long[rows];
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Convert.ToBoolean treats a null cell value as false, so rows whose checkbox
                    // was never touched are skipped.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long tempv = 0;
                        // Rows hidden by filtering are left out even if they are checked.
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // Column 2 must hold a whole number. A value that does not parse
                            // throws and ends in the catch block, with nothing printed.
                            tempv = long.Parse(dataGridView1[2, i].Value.ToString());
                            // Ids 15 and 22 build "15,22,". The trailing comma is removed further
                            // down, giving "15,22".
                            istrId = istrId + (tempv).ToString() + ",";
                            lRefvaluess[intCount] = tempv;
                            intCount++;
                        }
                    }
                }
                // intCount1 stays 0 in this method, so only intCount decides whether the print
                // goes ahead. Nothing happens in the true branch; the warning and return are in
                // the else.
                if (intCount > 0 || intCount1 > 0)
                {

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (istrId.Length > 0)
                {
                    istrId = istrId.Substring(0, istrId.Length - 1);
                }
                // The HeaderVisible parameter is "Y" when ChkWithAddress is checked and "N" when
                // it is not.
                string strHeader = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    strHeader = "Y";
                }
                else
                {
                    strHeader = "N";
                }
                // In this method the payment-days flag is always "N".
                string strPymtDays = "N";
                string sSql = "";
                // The plain return list report is the default. The detail report is used only when
                // cmbPrintList shows exactly "SalesReturnDetail".
                sSql = "rptSalesReturnList.rpt";
                if (cmbPrintList.Text == "SalesReturnDetail")
                {
                    sSql = "rptSalesReturnDetailsList.rpt";

                }
                // Header text made from the short date forms of the period's start and end, placed
                // after "From :" and "To :".
                string strHeader1 = "From :  " + idtFromDate.ToShortDateString() + "   To :  " + idtToDate.ToShortDateString();

                ABM_6.Reports.Master.rptViewer FrmCustromRpt = new rptViewer();
                List<Weldano.AmisysItem> paramList = new List<Weldano.AmisysItem>();
                // This test always passes at this point, because a positive intCount means at
                // least one id was appended to istrId.
                if (istrId.Length > 0)
                {
                    FrmCustromRpt.ReportName = sSql;
                    FrmCustromRpt.ReportPath = Program.oGlobal.RptPath;
                    // Parameters are matched to the report by name: HeaderVisible, strIds1,
                    // PymtDaysFlag, FromDate, ToDate and Header.
                    paramList.Add(new Weldano.AmisysItem("HeaderVisible", 0, strHeader, 0));
                    paramList.Add(new Weldano.AmisysItem("strIds1", 0, istrId, 0));
                    paramList.Add(new Weldano.AmisysItem("PymtDaysFlag", 0, strPymtDays, 0));
                    paramList.Add(new Weldano.AmisysItem("FromDate", 0, idtFromDate.ToShortDateString(), 0));
                    paramList.Add(new Weldano.AmisysItem("ToDate", 0, idtToDate.ToShortDateString(), 0));
                    paramList.Add(new Weldano.AmisysItem("Header", 0, strHeader1, 0));
                    string ids = "";
                    ids = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank + "," + Program.oGlobal.GrpCash);
                    FrmCustromRpt.ParameterList = paramList;
                    // Email takes precedence over WhatsApp. Both call Load_Function instead of
                    // showing the viewer; the viewer opens on screen only when neither box is
                    // checked.
                    if (chkEmail.Checked == true)
                    {
                        FrmCustromRpt.blnmail = true;
                        // The recipient is taken from the form's MailId field.
                        FrmCustromRpt.ToEmail = MailId;
                        FrmCustromRpt.Load_Function();
                    }
                    else if (chkWhatsapp.Checked == true)
                    {
                        string strfilename = "";
                        SaveFileDialog savefile = new SaveFileDialog();
                        savefile.Title = "Save PDF Files";
                        // The viewer receives the full path from the save dialog along with the
                        // form's WhatsAppNo field.
                        if (savefile.ShowDialog() == DialogResult.OK)
                        {
                            // .pdf is added to the name the user gives. If the save dialog is
                            // cancelled, nothing is sent.
                            strfilename = savefile.FileName + ".pdf";
                        }
                        else
                        {
                            // Returning here skips the checkbox reset below, so a cancelled save
                            // keeps the user's selection.
                            return;
                        }
                        FrmCustromRpt.FileName = strfilename;
                        FrmCustromRpt.blnwhatapp = true;
                        FrmCustromRpt.ToNumber = WhatsAppNo;
                        FrmCustromRpt.Load_Function();
                    }
                    else
                    {
                        FrmCustromRpt.Show();
                    }
                }
                // The reset runs only after a report has been sent. The early returns above leave
                // the checked rows as they were.
                int Rws;
                Rws = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < Rws; i++)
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
        /// Prints an invoice list or a customer-wise or agent-wise summary through rptViewer.
        /// Checked, visible rows are split by the text in column 5. Rows reading "reference" go
        /// into istrId and ltempvs; all other rows go into istrId1 and lRefvalues. Only istrId is
        /// sent as strIds1, while both arrays go to the viewer as intid and intRefid.
        /// </summary>
        public void Print_InvoiceListWithRefrence()
        {
            try
            {
                // the below code is for the Invoice List printings
                string istrId = "";
                string istrId1 = "";
                DateTime idtFromDate = amPeriod.FromDate;
                DateTime idtToDate = amPeriod.ToDate;
                int rows = dataGridView1.Rows.Count - 1;
                int intCount = 0, intCount1 = 0;
                long[] lRefvalues = new long[rows];
                long[] ltempvs = new long[rows];
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long tempv = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // The null check comes before ToString, so an empty column 5 cell
                            // counts as a non-reference row instead of throwing. The match is
                            // exact and case-sensitive.
                            if (dataGridView1[5, i].Value != null
                               && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                // In both branches the id comes from the column named IM_Id, not
                                // from column 2 as in the sales-return print.
                                tempv = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                ltempvs[intCount1] = tempv;
                                istrId = istrId + (tempv).ToString() + ",";
                                intCount1++;
                            }
                            else
                            {
                                tempv = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                lRefvalues[intCount] = tempv;
                                istrId1 = istrId1 + (tempv).ToString() + ",";
                                intCount++;
                            }
                        }
                    }
                }
                // A selection in either group is enough to continue.
                if (intCount > 0 || intCount1 > 0)
                {

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // An empty list becomes "0", so strIds1 is never empty. For example, selecting
                // only non-reference rows 7 and 9 gives istrId "0" and istrId1 "7,9".
                if (istrId.Length > 0)
                {
                    istrId = istrId.Substring(0, istrId.Length - 1);
                }
                else { istrId = "0"; }
                if (istrId1.Length > 0)
                {
                    istrId1 = istrId1.Substring(0, istrId1.Length - 1);
                }
                else { istrId1 = "0"; }
                string strHeader = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    strHeader = "Y";
                }
                else
                {
                    strHeader = "N";
                }
                string strPymtDays = "N";
                // The payment-days flag follows chkWithPymtDays: "Y" when checked, "N" when not.
                if (chkWithPymtDays.Checked == true)
                {
                    strPymtDays = "Y";
                }
                else
                {
                    strPymtDays = "N";
                }
                ABM_6.Reports.Master.rptViewer frmrpt = new rptViewer();
                // rptInvoiceList.rpt is the default and is replaced only for the exact
                // cmbPrintList texts "CustomerWiseSummary" and "AgentWiseSummary".
                frmrpt.ReportName = "rptInvoiceList.rpt";
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    frmrpt.ReportName = "rptCustomerWiseSummary.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    frmrpt.ReportName = "rptAgentWiseSummary.rpt";
                }
                string strHeader1 = "From :  " + idtFromDate.ToShortDateString() + "   To :  " + idtToDate.ToShortDateString();
                frmrpt.ReportPath = Program.oGlobal.RptPath;
                List<Weldano.AmisysItem> paramList = new List<Weldano.AmisysItem>();
                paramList.Add(new Weldano.AmisysItem("HeaderVisible", 0, strHeader, 0));
                paramList.Add(new Weldano.AmisysItem("strIds1", 0, istrId, 0));
                paramList.Add(new Weldano.AmisysItem("PymtDaysFlag", 0, strPymtDays, 0));
                // OrderBy is fixed to "D", and CurrentYear comes from Program.CurrentYear.
                paramList.Add(new Weldano.AmisysItem("OrderBy", 0, "D", 0));
                paramList.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                paramList.Add(new Weldano.AmisysItem("Header", 0, strHeader1, 0));

                frmrpt.ParameterList = paramList;
                // Both arrays keep their full length. Slots after the filled ones stay 0, because
                // new long arrays start zeroed. Code that reads them has to stop at the zeros or
                // ignore them.
                frmrpt.intid = lRefvalues;
                frmrpt.intRefid = ltempvs;
                // This path always shows the viewer; there is no email, WhatsApp or direct-print
                // option.
                frmrpt.Show();
                int Rws;
                Rws = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < Rws; i++)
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
        /// Stages the checked invoices in two passes, using cell 1's background colour to tell them
        /// apart. LightYellow rows are treated as reference rows and are staged only when
        /// chkShowreference is checked; all other rows are always staged. The result is then
        /// printed or previewed through rptViewerCustomer.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
                int rows = dataGridView1.Rows.Count;
                String strReportFileName = "";
                List<long> linvoiceid = new List<long>();
                DataGridViewRow dgivr = new DataGridViewRow();
                dgivr = dataGridView1.CurrentRow;
                intRow = dgivr.Index;
                string istrId = "";
                // The staging table is cleared before the selection is checked, so it is emptied
                // even if the method later stops with the warning.
                int ret = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                string istrId1 = "";
                int intCount = 0;
                istrId1 = "";
                if (chkShowreference.Checked == true)
                {
                    for (int i = 0; i < rows; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {
                            long tempv = 0;
                            // Colours are compared by their string form. A match needs the cell
                            // colour to have been set as the named LightYellow, because an unnamed
                            // colour with the same value prints as ARGB components.
                            if (dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible == true)
                                {
                                    tempv = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    istrId1 = istrId1 + (tempv).ToString() + ",";
                                    intCount++;
                                }
                            }
                        }
                    }
                    // The trailing comma is trimmed, and reference ids are staged through
                    // Insert_DataFromReference_In_RptInvoice, only when at least one yellow row
                    // was picked.
                    if (intCount > 0)
                    {
                        istrId1 = istrId1.Substring(0, istrId1.Length - 1);
                        ret = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(istrId1);
                    }
                    else
                    {
                        istrId1 = "";
                    }
                }

                istrId = "";
                // The second pass ignores chkShowreference and collects every checked, visible row
                // that is not LightYellow.
                for (int i = 0; i < rows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long tempv = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                tempv = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                istrId = istrId + (tempv).ToString() + ",";
                                // intCount carries on from the first pass, so it counts both
                                // groups. Two yellow rows and one plain row give 3.
                                intCount++;
                            }
                        }
                    }
                }
                if (istrId.Length > 0)
                {
                    istrId = istrId.Substring(0, istrId.Length - 1);
                    ret = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(istrId);
                }
                else
                {
                    istrId = "";
                }
                // This check comes after both inserts. A print with nothing selected has already
                // cleared the staging table when the warning appears.
                if (intCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // the below code is for the Invoice List printings
                rptViewerCustomer frmrpt = new rptViewerCustomer();
                // "Cust Due List" selects InvoiceList.rpt. Any other text in cmbPrintList selects
                // CustWiseInvoiceList.rpt.
                if (cmbPrintList.Text == "Cust Due List")
                {
                    frmrpt.ReportName = "InvoiceList.rpt";
                    strReportFileName = "InvoiceList.rpt";
                }
                else
                {
                    frmrpt.ReportName = "CustWiseInvoiceList.rpt";
                    strReportFileName = "CustWiseInvoiceList.rpt";
                }
                frmrpt.ReportPath = Program.oGlobal.RptPath;
                frmrpt.ParameterFieldCount = 3;
                string[] MYStr = new string[10];
                MYStr[0] = Program.oGlobal.MacId.ToString();
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(strReportFileName, Program.oGlobal.RptPath, 3, MYStr);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    frmrpt.item[0] = Program.oGlobal.MacId.ToString();
                    frmrpt.Show();
                }
                int Rws;
                Rws = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < Rws; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            #region "Catch Block"
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion
        }


        /// <summary>
        /// Prints SalesRegister.rpt for the checked invoices using the same staging steps as
        /// Print_InvoiceListOld: collect the ids, clear the table, insert, then print directly or
        /// preview with the machine id.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {
                int rows = dataGridView1.Rows.Count;
                String strReportFileName = "";
                string CustrepName = "";
                List<long> linvoiceid = new List<long>();
                DataGridViewRow dgivr = new DataGridViewRow();
                dgivr = dataGridView1.CurrentRow;
                intRow = dgivr.Index;
                string istrId = "";
                int intCount = 0;
                istrId = Get_Selected_Invoices(ref intCount);
                if (intCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int ret = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice Invobj = new ABM6_Invoice.Defination.Invoice();
                // Reads the InvTypeOption key from the DBSalesRGInvoiceList section of the company
                // INI file into CustrepName.
                CustrepName = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "InvTypeOption", "");
                // Sets the form field Originaldup to "Original" before the report is produced.
                Originaldup = "Original";
                ret = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(istrId);
                rptViewerCustomer frmrpt = new rptViewerCustomer();
                frmrpt.ReportName = "SalesRegister.rpt";
                strReportFileName = "SalesRegister.rpt";
                frmrpt.ReportPath = Program.oGlobal.RptPath;
                frmrpt.ParameterFieldCount = 3;
                string[] MYStr = new string[10];
                MYStr[0] = Program.oGlobal.MacId.ToString();
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(strReportFileName, Program.oGlobal.RptPath, 3, MYStr);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    frmrpt.item[0] = Program.oGlobal.MacId.ToString();
                    frmrpt.Show();
                }
                int Rws;
                Rws = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < Rws; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            #region "Catch Block"
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion
        }

        /// <summary>
        /// Reloads the grid when the sales selection changes, but only while FilterFlag is "T".
        /// Changes made while it holds any other value do not reload.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the customer due list for the chosen period without reading grid selections. The
        /// filter combo decides the mode: "Customer" passes "C" with alstFilter's selected id, and
        /// any other text passes "A" with alstagent's selected id. The data is staged by
        /// Insert_DueData_In_RptInvoiceNew, and the report is always previewed.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                string istrId = "";
                long iAccNo = 0;
                int ret = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                if (cmbFilter.Text == "Customer")
                {
                    istrId = "C";
                    iAccNo = alstFilter.SelId;
                }
                else
                {
                    istrId = "A";
                    iAccNo = alstagent.SelId;
                }
                // Staging uses the period's FromDate and ToDate, so the due list covers only that
                // range.
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(iAccNo, istrId, amPeriod.FromDate, amPeriod.ToDate);
                rptViewerCustomer frmrpt = new rptViewerCustomer();
                frmrpt.ReportName = "CustomerDueList.rpt";
                frmrpt.ReportPath = Program.oGlobal.RptPath;
                frmrpt.ParameterFieldCount = 3;
                frmrpt.item[0] = Program.oGlobal.MacId.ToString();
                frmrpt.Show();
            }
            #region "Catch Block"
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion
        }

        /// <summary>
        /// Same FilterFlag "T" gate as the sales combo: changing the paid type reloads the grid
        /// only when the flag allows it.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Stages the due data exactly as btnDueList_Click does and differs only in opening
        /// AgentDueList.rpt.
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            {
                string istrId = "";
                long iAccNo = 0;
                int ret = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                if (cmbFilter.Text == "Customer")
                {
                    istrId = "C";
                    iAccNo = alstFilter.SelId;
                }
                else
                {
                    istrId = "A";
                    iAccNo = alstagent.SelId;
                }
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(iAccNo, istrId, amPeriod.FromDate, amPeriod.ToDate);
                rptViewerCustomer frmrpt = new rptViewerCustomer();
                frmrpt.ReportName = "AgentDueList.rpt";
                frmrpt.ReportPath = Program.oGlobal.RptPath;
                frmrpt.ParameterFieldCount = 3;
                frmrpt.item[0] = Program.oGlobal.MacId.ToString();
                frmrpt.Show();
            }
            #region "Catch Block"
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion
        }

        private void label14_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Unlike the combo handlers, every change to the city text reloads the grid with no
        /// FilterFlag check, including each keystroke and the value set by the city picker.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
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
        /// City picker. It works like the transport picker but uses its own keyword group and
        /// screen offset, never sets EnterKeyPressed, and disposes the picker after use.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem repItem;
                frmList frmListObj = new frmList();
                frmListObj.strKeyCode = "City";
                frmListObj.Text = "City";
                frmListObj.intKeyNo = 2;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmListObj.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> MyItemsList = new List<ABM6_Item.Keyword>();
                MyItemsList = Program.ObjKeywordDL.FillList(frmListObj.intKeyNo);
                List<Weldano.AmisysItem> reptype = new List<Weldano.AmisysItem>();
                for (int i = 0; i < MyItemsList.Count; i++)
                {
                    reptype.Add(new Weldano.AmisysItem(MyItemsList[i].KeyValue__Z_KeyValue, (long)MyItemsList[i].GrpNo__Z_GrpNo));
                }

                frmListObj.Myitems = reptype;
                frmListObj.X_Axis = gbWork.Location.X + 710;
                frmListObj.Y_Axis = gbWork.Location.Y - 10;
                frmListObj.W_Width = 300;
                frmListObj.H_Height = 350;
                frmListObj.ShowDialog();
                // SelItem is read before Dispose so the selection is taken while the picker still
                // exists.
                repItem = ((Weldano.AmisysItem)(frmListObj.SelItem));
                frmListObj.Dispose();
                // Setting the text also fires txtCity_TextChanged, which reloads the grid before
                // focus moves on.
                txtCity.Text = repItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Passes the "Invoice" mode to Read_InvoiceData_ToPrintNew, then unchecks every row and
        /// clears select-all.
        /// </summary>
        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");
                int Rws;
                Rws = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < Rws; i++)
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


    }
}
