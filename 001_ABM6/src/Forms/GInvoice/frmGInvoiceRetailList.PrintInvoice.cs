/*
 * Turns the checked rows of the retail invoice grid into report viewer windows, and handles a few
 * grid and filter events on the same list form. btnPrintNew_Click reads the print-type combo text
 * and routes to one print method. Each print method scans the column 0 checkboxes, collects the
 * IM_Id values of checked rows as an Int64 array or a comma-joined string, and stops with a
 * warning when none are checked. It then builds a list of named report parameters, such as the
 * address header flag, a copy factor read from the company INI file, the company footer and the id
 * lists, and opens one or two rptViewer forms that print directly when print preview is unchecked.
 * Invoice printing first shows frmInvoiceMultiTypeNew, whose chosen report names and ids decide
 * whether one viewer or two are opened; filter changes refill the grid through
 * Fill_InviceGridView, and closing the form clears global selection ids and replaces the shared
 * form instance.
 */
using Weldano;
using ClassLibrary1;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceRetailList : Form
    {
        #region function

        /// <summary>
        /// Refills the grid whenever the show-reference box changes. Any failure is reported by the
        /// form's shared pattern: LogMessage is built from the form name, method name, exception
        /// message and source, then shown in a message box and written to the exception log.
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
        /// Opens the transaction dialog for the current grid row. It fills the dialog from the
        /// IM_Id, IM_StrInvNo, IM_Date, CustName and IM_BillAmt cells and points it at the
        /// invoice_transaction table.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                ABM_6.Forms.Invoice.frmTranaction frmTransaction = new ABM_6.Forms.Invoice.frmTranaction();
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                int rowindex = row.Index;
                // The grid's last row is not treated as a record here, matching the print loops
                // that stop at Rows.Count - 1, so the dialog is disposed unopened and nothing
                // happens.
                if (dataGridView1.Rows.Count - 1 == rowindex)
                {
                    frmTransaction.Dispose();
                    return;
                }
                // If there is no current row, or the IM_Id cell does not hold a number, an
                // exception is raised before the dialog is shown and the catch block reports it.
                long intinvid = Convert.ToInt64(dataGridView1["IM_Id", rowindex].Value.ToString());
                frmTransaction.Id = intinvid;
                frmTransaction.InvoiceNum = dataGridView1["IM_StrInvNo", rowindex].Value.ToString();
                // The date is passed through its string form, so Convert.ToDateTime parses it
                // using the current culture.
                frmTransaction.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", rowindex].Value.ToString());
                frmTransaction.AccName = dataGridView1["CustName", rowindex].Value.ToString();
                frmTransaction.Amt = dataGridView1["IM_BillAmt", rowindex].Value.ToString();
                frmTransaction.TableName = "invoice_transaction";
                frmTransaction.StartPosition = FormStartPosition.CenterParent;
                // ShowDialog blocks until the dialog closes, so the Dispose on the next line runs
                // only after the user is finished.
                frmTransaction.ShowDialog();
                frmTransaction.Dispose();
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
        /// Called on a selection change in alstagent; rebuilding the grid applies the new choice.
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
        /// Sets up alstagent before its list is shown. It is placed at an offset of 430 by 96 from
        /// gbWork's location and sized 420 by 350, then given the company object, a section name
        /// and the group number from Program.oGlobal.GrpAgent.
        /// </summary>
        private void alstagent_ShowList()
        {
            try
            {
                // The offsets are added to gbWork's current location, so moving that group box
                // also moves the popup.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the checked invoices using id arrays. The checked IM_Id values go to the viewer's
        /// intid, while the ids chosen in frmInvoiceMultiTypeNew go to Rptid.
        /// </summary>
        public void Print_Invoice()
        {
            // rw excludes the last grid row. Ids has rw slots and is filled from the front, so
            // with 10 rows and checks on rows 2 and 5 it holds those two ids followed by seven
            // zeros.
            int rw = dataGridView1.Rows.Count - 1, intcnt = 0;
            Int64[] Ids = new Int64[rw];
            List<Int64> lst = new List<Int64>();
            for (int i = 0; i < rw; i++)
            {
                Int64 id = 0;
                // Column 0 is the selection checkbox, and a null cell counts as unchecked under
                // Convert.ToBoolean.
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    Ids[intcnt] = id;
                    intcnt = intcnt + 1;
                }
            }
            if (intcnt == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                string InvOptionList = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                Forms.Invoice.frmInvoiceMultiTypeNew frm = new Forms.Invoice.frmInvoiceMultiTypeNew();
                // The type dialog is modal, and its item, ReportNameInvoice and itemid results are
                // read after it closes. An empty item array means nothing was chosen, so printing
                // stops.
                frm.ShowDialog();
                itemType = frm.item;
                ReportNameInvoice = frm.ReportNameInvoice;
                if (itemType.Length == 0)
                {
                    frm.Dispose();
                    return;
                }
                int iCount = itemType.Length;
                Int64[] idsData = new Int64[iCount];
                // The new array is replaced by the dialog's itemid array, so from here on idsData
                // has whatever length the dialog returned.
                idsData = frm.itemid;
                frm.Dispose();
                string strWithAddress = "N";
                // HeaderVisible is "Y" when the with-address box is checked and "N" otherwise.
                if (ChkWithAddress.Checked)
                    strWithAddress = "Y";
                else
                    strWithAddress = "N";
                ABM_6.Reports.Master.rptViewer frm1 = new Reports.Master.rptViewer();
                // Report files are the dialog's chosen names with ".rpt" appended. strBrandingName
                // is the second name when there is one and otherwise equals the first.
                frm1.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                string strBrandingName = ReportNameInvoice[0].ToString() + ".rpt";
                if (ReportNameInvoice.Length > 1)
                {
                    strBrandingName = ReportNameInvoice[1].ToString() + ".rpt";
                }
                // Equal names, which includes the single-name case, mean one viewer that receives
                // every chosen id. Different names mean two viewers, with the ids split between
                // them below.
                if (strBrandingName == frm1.ReportName)
                {
                    frm1.ReportPath = Program.oGlobal.RptPath;
                    // DirectPrint is set to "T" only when print preview is unchecked; otherwise
                    // the viewer keeps its default.
                    if (!chkPrintPreview.Checked)
                        frm1.DirectPrint = "T";
                    // The copy factor comes from MaxCounter1 in the DBSalesGInvoiceList section of
                    // the company INI file. It defaults to "20" when that key is absent and is
                    // passed as DMFactor.
                    string strprintCopy = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    List<AmisysItem> oItems = new List<AmisysItem>();
                    oItems.Add(new AmisysItem("HeaderVisible", 0, strWithAddress, 0));
                    oItems.Add(new AmisysItem("DMFactor", 0, strprintCopy, 0));
                    oItems.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    frm1.ParameterList = oItems;
                    frm1.intid = Ids;
                    frm1.Rptid = idsData;
                    frm1.Show();
                }
                else
                {
                    frm1.ReportPath = Program.oGlobal.RptPath;
                    if (!chkPrintPreview.Checked)
                        frm1.DirectPrint = "T";
                    string strprintCopy = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    List<AmisysItem> oItems = new List<AmisysItem>();
                    oItems.Add(new AmisysItem("HeaderVisible", 0, strWithAddress, 0));
                    oItems.Add(new AmisysItem("DMFactor", 0, strprintCopy, 0));
                    oItems.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    frm1.ParameterList = oItems;
                    frm1.intid = Ids;
                    Int64[] idsData1 = new Int64[1];
                    // The first report gets only the first chosen id, so for itemid {5, 7, 9} it
                    // receives {5}.
                    idsData1[0] = idsData[0];
                    frm1.Rptid = idsData1;
                    frm1.Show();
                    // A new viewer instance is created for the second report, so the first window
                    // stays open with its own settings.
                    frm1 = new Reports.Master.rptViewer();
                    frm1.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                    frm1.ReportPath = Program.oGlobal.RptPath;
                    if (!chkPrintPreview.Checked)
                        frm1.DirectPrint = "T";
                    strprintCopy = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    oItems = new List<AmisysItem>();
                    oItems.Add(new AmisysItem("HeaderVisible", 0, strWithAddress, 0));
                    oItems.Add(new AmisysItem("DMFactor", 0, strprintCopy, 0));
                    oItems.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    frm1.ParameterList = oItems;
                    frm1.intid = Ids;
                    // The second report gets the remaining ids shifted down by one: for {5, 7, 9},
                    // iCount 3 gives a two-slot array {7, 9}. The loop reads idsData up to index
                    // iCount - 1, so itemid must have at least as many entries as item.
                    Int64[] idsData2 = new Int64[iCount - 1];

                    for (int j = 0; j < (iCount - 1); j++)
                    {
                        idsData2[j] = idsData[j + 1];
                    }
                    frm1.Rptid = idsData2;
                    frm1.Show();
                }
            }
        }
        /// <summary>
        /// Prints checked invoices like Print_Invoice, but passes the ids to the report as
        /// comma-separated text parameters instead of arrays. It also adds GST number, state and
        /// charges group parameters.
        /// </summary>
        public void Print_Invoice1()
        {
            int rw = dataGridView1.Rows.Count - 1, intcnt = 0;
            string strIds = "";
            string strIds2 = "";
            List<Int64> lst = new List<Int64>();
            for (int i = 0; i < rw; i++)
            {
                Int64 id = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    // Each id is followed by a comma, as in "12,15,20,".
                    strIds = strIds + id.ToString() + ",";
                    intcnt = intcnt + 1;
                }
            }
            if (intcnt == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // intcnt is above zero here, so strIds holds at least one id and one trailing
                // comma to drop, turning "12,15,20," into "12,15,20".
                strIds = strIds.Substring(0, strIds.Length - 1);
                string InvOptionList = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                Forms.Invoice.frmInvoiceMultiTypeNew frm = new Forms.Invoice.frmInvoiceMultiTypeNew();
                // Before the dialog is shown, it is given the INI section to use and the
                // InvoiceFlag "OLD". Its Ids result becomes the strIds2 parameter.
                frm.SectionName = "DBSalesGInvoiceList";
                frm.InvoiceFlag = "OLD";
                frm.ShowDialog();
                itemType = frm.item;
                strIds2 = frm.Ids;
                ReportNameInvoice = frm.ReportNameInvoice;
                // The dialog's results are copied into fields before Dispose, so the itemType
                // check below uses the copied reference.
                frm.Dispose();
                if (itemType.Length == 0)
                {
                    return;
                }
                int iCount = itemType.Length;
                string strWithAddress = "N";
                if (ChkWithAddress.Checked)
                    strWithAddress = "Y";
                else
                    strWithAddress = "N";
                ABM_6.Reports.Master.rptViewer frm1 = new Reports.Master.rptViewer();
                frm1.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                string strBrandingName = ReportNameInvoice[0].ToString() + ".rpt";
                if (ReportNameInvoice.Length > 1)
                {
                    strBrandingName = ReportNameInvoice[1].ToString() + ".rpt";
                }
                if (strBrandingName == frm1.ReportName)
                {
                    frm1.ReportPath = Program.oGlobal.RptPath;
                    if (!chkPrintPreview.Checked)
                        frm1.DirectPrint = "T";
                    string strprintCopy = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    List<AmisysItem> oItems = new List<AmisysItem>();
                    oItems.Add(new AmisysItem("HeaderVisible", 0, strWithAddress, 0));
                    oItems.Add(new AmisysItem("strIds1", 0, strIds, 0));
                    oItems.Add(new AmisysItem("strIds2", 0, strIds2, 0));
                    oItems.Add(new AmisysItem("DMFactor", 0, strprintCopy, 0));
                    oItems.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    // The GST number and charges group come from Program.oGlobal, while the State
                    // and StateCode parameters are fixed literals.
                    oItems.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    oItems.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    oItems.Add(new AmisysItem("StateCode", 0, "24", 0));
                    oItems.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    frm1.ParameterList = oItems;
                    frm1.Show();
                }
                else
                {
                    frm1.ReportPath = Program.oGlobal.RptPath;
                    if (!chkPrintPreview.Checked)
                        frm1.DirectPrint = "T";
                    string strprintCopy = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    List<AmisysItem> oItems = new List<AmisysItem>();
                    oItems.Add(new AmisysItem("HeaderVisible", 0, strWithAddress, 0));
                    oItems.Add(new AmisysItem("strIds1", 0, strIds, 0));
                    oItems.Add(new AmisysItem("strIds2", 0, strIds2, 0));
                    oItems.Add(new AmisysItem("DMFactor", 0, strprintCopy, 0));
                    oItems.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    oItems.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    oItems.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    oItems.Add(new AmisysItem("StateCode", 0, "24", 0));
                    oItems.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    frm1.ParameterList = oItems;
                    frm1.Show();
                    // Both viewers receive identical parameter values, including the same strIds1
                    // and strIds2. Only the report file differs, and it is taken from the second
                    // chosen name.
                    frm1 = new Reports.Master.rptViewer();
                    frm1.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                    frm1.ReportPath = Program.oGlobal.RptPath;
                    if (!chkPrintPreview.Checked)
                        frm1.DirectPrint = "T";
                    strprintCopy = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    oItems = new List<AmisysItem>();
                    oItems.Add(new AmisysItem("HeaderVisible", 0, strWithAddress, 0));
                    oItems.Add(new AmisysItem("strIds1", 0, strIds, 0));
                    oItems.Add(new AmisysItem("strIds2", 0, strIds2, 0));
                    oItems.Add(new AmisysItem("DMFactor", 0, strprintCopy, 0));
                    oItems.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    oItems.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    oItems.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    oItems.Add(new AmisysItem("StateCode", 0, "24", 0));
                    oItems.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    frm1.ParameterList = oItems;
                    frm1.Show();
                }
            }
        }
        /// <summary>
        /// Prints a packing slip for the checked, visible rows, passing their ids as one
        /// comma-separated strIds1 parameter.
        /// </summary>
        public void Print_DelivaryChallan()
        {
            int rw = dataGridView1.Rows.Count - 1, intcnt = 0;
            List<Int64> lst = new List<Int64>();
            string strIds = "";
            for (int i = 0; i < rw; i++)
            {
                Int64 id = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    // Hidden rows are skipped even when checked, so rows hidden by a filter stay
                    // out of the print.
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        // Column 5 must hold a value other than "reference". A single checked,
                        // visible row with a null or "reference" value aborts the whole print with
                        // a warning, even if other rows were valid.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIds = strIds + id.ToString() + ",";
                            intcnt = intcnt + 1;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }
            if (intcnt == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                strIds = strIds.Substring(0, strIds.Length - 1);
                string strWithAddress = "N";
                if (ChkWithAddress.Checked)
                    strWithAddress = "Y";
                else
                    strWithAddress = "N";
                // The header parameter is fixed to the spaced-out packing slip title.
                string strHeader = "P A C K I N G   S L I P";
                ABM_6.Reports.Master.rptViewer frm1 = new Reports.Master.rptViewer();
                // The combo text must equal "Packing Slip-Double" exactly to get the double
                // layout; any other text uses the single layout.
                if (cmbPrintList.Text == "Packing Slip-Double")
                {
                    frm1.ReportName = "rptPackingSlipDouble.Rpt";
                }
                else
                {
                    frm1.ReportName = "rptPackingSlip.Rpt";
                }
                frm1.ReportPath = Program.oGlobal.RptPath;
                if (!chkPrintPreview.Checked)
                    frm1.DirectPrint = "T";
                // The copy factor here comes from the ChallanList section rather than
                // DBSalesGInvoiceList.
                string strprintCopy = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
                List<AmisysItem> oItems = new List<AmisysItem>();
                oItems.Add(new AmisysItem("HeaderVisible", 0, strWithAddress, 0));
                oItems.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                oItems.Add(new AmisysItem("DMFactor", 0, strprintCopy, 0));
                oItems.Add(new AmisysItem("Header", 0, strHeader, 0));
                oItems.Add(new AmisysItem("strIds1", 0, strIds, 0));
                frm1.ParameterList = oItems;
                frm1.Show();
            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Routes printing by the exact, case-sensitive text of cmbPrintList. Text that matches
        /// none of the listed names falls through to Print_InvoiceListNew.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                string cmTypetext = cmbPrintList.Text;
                if (cmTypetext == "Invoice")
                {
                    Print_Invoice1();
                }
                else if (cmTypetext == "GST Summary" || cmTypetext == "TCS Summary" || cmTypetext == "GST Summary-HSNDetails" || cmTypetext == "GST Summary-Details" || cmTypetext == "CustWise GST Summary" || cmTypetext == "CustWise GST Summary-Details")
                {
                    Print_GSTSummary();
                }
                else  if (cmbPrintList.Text == "Invoice Trasport")
                {
                    Print_HasteInvoice();
                }
                else if (cmTypetext == "Challan" || cmTypetext == "Challan Trasport" || cmTypetext == "Challan-Double" || cmTypetext == "Packing Slip" || cmTypetext == "Transport")
                {
                    
                    // All five challan-style choices go to the same Print_DelivaryChallan_Double
                    // method, which takes no argument.
                    Print_DelivaryChallan_Double();
                }
                else if (cmTypetext == "InvoiceDetail")
                {
                    Print_InvoiceListdetailNew();
                }
                else
                {
                    Print_InvoiceListNew();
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
        /// Opens a GST or TCS summary report over the checked, visible rows for the period picked
        /// in amPeriod. It then clears every selection so the next print starts empty.
        /// </summary>
        public void Print_GSTSummary()
        {
            try
            {
                string strIds = "";
                int rw = dataGridView1.Rows.Count - 1;
                DateTime fDate = amPeriod.FromDate;
                DateTime Todate = amPeriod.ToDate;
                int intcnt = 0;
                // Unlike the other print loops, this one runs over every row, including the last
                // one.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        Int64 id = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIds = strIds + id.ToString() + ",";
                            intcnt = intcnt + 1;
                        }
                    }
                }
                if (intcnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // intcnt above zero already means strIds ends in a comma, so this guard always
                // passes once the check above has returned for an empty selection.
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                string strWithAddress = "Y";
                if (ChkWithAddress.Checked)
                    strWithAddress = "Y";
                else
                    strWithAddress = "N";
                ABM_6.Reports.Master.rptViewer frm1 = new Reports.Master.rptViewer();
                // Each summary name maps to its own report file.
                if (cmbPrintList.Text == "GST Summary")
                {
                    frm1.ReportName = "rptSalesGSTSummary.rpt";
                }
                else if (cmbPrintList.Text == "TCS Summary")
                {

                    frm1.ReportName = "rptSalesTCSSummary.rpt";

                }
                else if (cmbPrintList.Text == "GST Summary-Details")
                {
                    frm1.ReportName = "rptSalesGSTSummaryDetails.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary-HSNDetails")
                {
                    frm1.ReportName = "rptSalesGSTSummaryHSNDetails.rpt";
                }
                else if (cmbPrintList.Text == "CustWise GST Summary")
                {
                    
                        frm1.ReportName = "rptSalesGSTSummary_Cust.rpt";
                    
                }
                else if (cmbPrintList.Text == "CustWise GST Summary-Details")
                {
                    
                        frm1.ReportName = "rptSalesGSTSummaryDetails_Cust.rpt";
                    
                }
                else if (cmbPrintList.Text == "GST Summary1")
                {

                    frm1.ReportName = "rptSalesGSTSummary1.rpt";

                }
                // The header is "From :  " then the start date, followed by "   To :  " then the
                // end date, each in the current culture's short date format. The same short dates
                // are also passed separately as FromDate and ToDate.
                string strHeader = "From :  " + fDate.ToShortDateString() + "   To :  " + Todate.ToShortDateString();
                // No DirectPrint or DMFactor is set here, so the summary uses the viewer's
                // defaults for both.
                frm1.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> oItems = new List<AmisysItem>();
                oItems.Add(new AmisysItem("HeaderVisible", 0, strWithAddress, 0));
                oItems.Add(new AmisysItem("strIds1", 0, strIds, 0));
                oItems.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                oItems.Add(new AmisysItem("Header", 0, strHeader, 0));
                oItems.Add(new AmisysItem("FromDate", 0, fDate.ToShortDateString() , 0));
                oItems.Add(new AmisysItem("ToDate", 0, Todate.ToShortDateString(), 0));
                // SubHeader carries cmbRegisterd's text, or an empty string when it shows
                // "--ALL--".
                if (cmbRegisterd.Text != "--ALL--")
                {
                    oItems.Add(new AmisysItem("SubHeader", 0, cmbRegisterd.Text.ToString(), 0));
                }
                else
                    oItems.Add(new AmisysItem("SubHeader", 0, "", 0));
                frm1.ParameterList = oItems;
                frm1.Show();
                // After the viewer is shown, the select-all box is unchecked and every checkbox
                // cell is reset to 0, which Convert.ToBoolean reads as unchecked.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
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
        /// Uses the same selection rules as Print_DelivaryChallan: visible, checked rows only, with
        /// column 5 not null and not "reference". It prints rptInvoiceChallan with the combo text
        /// as the header, and reads the copy factor from MaxCounter rather than MaxCounter1 in
        /// ChallanList.
        /// </summary>
        public void Print_Challan()
        {
            int rw = dataGridView1.Rows.Count - 1, intcnt = 0;
            List<Int64> lst = new List<Int64>();
            string strIds = "";
            for (int i = 0; i < rw; i++)
            {
                Int64 id = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIds = strIds + id.ToString() + ",";
                            intcnt = intcnt + 1;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }
            if (intcnt == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                strIds = strIds.Substring(0, strIds.Length - 1);
                string strWithAddress = "N";
                if (ChkWithAddress.Checked)
                    strWithAddress = "Y";
                else
                    strWithAddress = "N";
                ABM_6.Reports.Master.rptViewer frm1 = new Reports.Master.rptViewer();
                frm1.ReportName = "rptInvoiceChallan.Rpt";
                frm1.ReportPath = Program.oGlobal.RptPath;
                if (!chkPrintPreview.Checked)
                    frm1.DirectPrint = "T";
                string strprintCopy = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter", "20");
                List<AmisysItem> oItems = new List<AmisysItem>();
                oItems.Add(new AmisysItem("HeaderVisible", 0, strWithAddress, 0));
                oItems.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                oItems.Add(new AmisysItem("DMFactor", 0, strprintCopy, 0));
                oItems.Add(new AmisysItem("Header", 0, cmbPrintList.Text, 0));
                oItems.Add(new AmisysItem("strIds1", 0, strIds, 0));
                frm1.ParameterList = oItems;
                frm1.Show();
            }
        }

        /// <summary>
        /// Clears the customer, item, supplier and agent ids held in Program.oGlobal. It then
        /// replaces Program.frmZGInvoiceList with a new, unshown instance, so that reference next
        /// opens a fresh form.
        /// </summary>
        private void frmGInvoiceRetailList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZGInvoiceList = new frmGInvoiceRetailList();
        }
        #endregion

        #region Function

        /// <summary>
        /// Reports through its ref arguments how many rows are checked, stopping at two, so
        /// intSelRecs ends as 0, 1 or 2. intID and intRow hold the id and row index of the last
        /// checked row seen; with checks on rows 3, 6 and 8 it returns intSelRecs 2, the id of row
        /// 6 and intRow 6. intID is left unchanged when nothing is checked, so intSelRecs must be
        /// tested first.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref Int64 intID)
        {
            try
            {
                int rw = dataGridView1.Rows.Count;
                intSelRecs = 0;
                // As in the print loops, the last grid row is not examined.
                for (int i = 0; i < rw - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        intID = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = i;
                        if (intSelRecs > 1)
                        {
                            return;
                        }
                    }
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
        /// Prints checked rows to rptInvoiceHDReport, passing the ids as the comma-separated
        /// strIds1 and fixing strIds2 to "1". Unlike Print_DelivaryChallan, it checks neither row
        /// visibility nor column 5.
        /// </summary>
        public void Print_HasteInvoice()
        {
            int rw = dataGridView1.Rows.Count - 1, intcnt = 0;
            Int64[] Ids = new Int64[rw];
            List<Int64> lst = new List<Int64>();
            string strIds = "";
            string strIds2 = "";
            for (int i = 0; i < rw; i++)
            {
                Int64 id = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    Ids[intcnt] = id;
                    strIds = strIds + id.ToString() + ",";
                    intcnt = intcnt + 1;
                }
            }
            // With no checked rows the method returns here. Otherwise execution continues past the
            // if-else to build and show the viewer.
            if (intcnt <= 0)
            {
                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else
            {
                strIds = strIds.Substring(0, strIds.Length - 1);
                int iCount = 1;
                Int64[] idsData2 = new Int64[iCount];

                idsData2[0] = 1;
                strIds2 = "1";
            }
            string strWithAddress = "N";
            if (ChkWithAddress.Checked)
                strWithAddress = "Y";
            else
                strWithAddress = "N";
            ABM_6.Reports.Master.rptViewer frm1 = new Reports.Master.rptViewer();
            frm1.ReportName = "rptInvoiceHDReport.rpt";
            frm1.ReportPath = Program.oGlobal.RptPath;
            if (!chkPrintPreview.Checked)
                frm1.DirectPrint = "T";
            string strprintCopy = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
            List<AmisysItem> oItems = new List<AmisysItem>();
            oItems.Add(new AmisysItem("HeaderVisible", 0, strWithAddress, 0));
            oItems.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            oItems.Add(new AmisysItem("DMFactor", 0, strprintCopy, 0));
            oItems.Add(new AmisysItem("strIds1", 0, strIds, 0));
            oItems.Add(new AmisysItem("strIds2", 0, strIds2, 0));

            frm1.ParameterList = oItems;
            frm1.Show();
        }
        #endregion

        /// <summary>
        /// Rebuilds the grid on each click of chkWithPymtDays, so the list reflects the new state
        /// of the box.
        /// </summary>
        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }
    }
}
