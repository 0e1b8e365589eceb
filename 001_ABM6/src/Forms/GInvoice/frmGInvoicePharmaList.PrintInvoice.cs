/*
 * Prints, previews or mails reports for the invoices ticked in column 0 of dataGridView1, and
 * handles a few other events of the invoice list form. Print reads the cmbPrintList text and
 * routes to one print method, and each method collects the IM_Id values of the ticked rows, builds
 * a parameter list and hands it to a new rptViewer. Several settings are shared across the
 * methods: ChkWithAddress sets HeaderVisible, chkPrintPreview decides whether DirectPrint is set,
 * and the blnMailFlag field decides whether the viewer is shown or sent to MailId through
 * Load_Function. The other handlers open a transaction dialog for one row, place the agent pop-up
 * list, refill the grid, and reset global selections when the form closes.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Reflection;
using System.Windows.Forms;
using ClassLibrary1;
using ABM_6.Forms;
using Weldano;
using MySql.Data;
using MySql.Data.MySqlClient;
using AmisysPeriodL;
using ABM_6.Reports.Master;
using ABM_6.Forms.Invoice;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoicePharmaList : Form
    {
        /// <summary>
        /// Opens the transaction dialog for the row under the cursor, filling it with that row's
        /// id, invoice number, date, customer name and bill amount.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                frmTranaction obj = new frmTranaction();

                DataGridViewRow dr = new DataGridViewRow();
                // The freshly created row object is discarded here; only the grid's current row is
                // used.
                dr = dataGridView1.CurrentRow;
                int intRow = dr.Index;

                // The final grid row is not treated as an invoice, so double-clicking it does
                // nothing; the print loops below skip the same row by stopping at Rows.Count - 1.
                if ((dataGridView1.Rows.Count - 1) == intRow)
                { return; }

                // IM_Id must hold a value that parses as a 64-bit number, otherwise the conversion
                // throws and the catch block reports it.
                long lngId = Convert.ToInt64(dataGridView1["IM_Id", intRow].Value.ToString());

                obj.Id = lngId;
                obj.InvoiceNum = dataGridView1["IM_StrInvNo", intRow].Value.ToString();
                // The date goes through ToString and back, so it is parsed with the current
                // culture's date format.
                obj.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", intRow].Value.ToString());
                obj.AccName = dataGridView1["CustName", intRow].Value.ToString();
                obj.Amt = dataGridView1["IM_BillAmt", intRow].Value.ToString();
                // Fixed table name handed to the dialog together with the invoice id.
                obj.TableName = "invoice_transaction";

                obj.StartPosition = FormStartPosition.CenterParent;
                // The dialog is modal, so Dispose runs only after the user closes it.
                obj.ShowDialog();
                obj.Dispose();
            }
            catch (System.Exception ex)
            {
                // Error text combines the form name, the failing method's name, the message and
                // the source; it is shown to the user and also written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void lblHeader_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// When the agent selection changes, the invoice grid is refilled from scratch through
        /// Fill_InviceGridView.
        /// </summary>
        private void alstagent_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Configures the agent pop-up list before it opens: it sits 430 pixels right of and 96
        /// pixels below the gbWork group box's location, is 420 by 350 pixels, uses the
        /// UserAccountList12 section, and is limited to the agent group number from the global
        /// settings.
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
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the ticked invoices by passing numeric id arrays to one or two rptViewer windows,
        /// chosen through the frmInvoiceMultiTypeNew dialog.
        /// </summary>
        public void Print_Invoice()
        {
            // n leaves out the final grid row, matching the double-click handler, so only rows 0
            // to Rows.Count - 2 are read.
            int n = dataGridView1.Rows.Count - 1;
            int i, intSelCount;
            intSelCount = 0;
            // The array has one slot per data row, but selected ids are packed from index 0, so
            // unticked rows leave zeros at the end; with five grid rows and rows 1 and 3 ticked,
            // arrIds becomes {id1, id3, 0, 0}.
            long[] arrIds = new long[n];
            List<long> arrIds1 = new List<long>();
            for (i = 0; i < n; i++)
            {
                long intRptId = 0;

                // Column 0 is the tick column; Convert.ToBoolean turns a null cell into false, so
                // rows never touched count as unticked.
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    intRptId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    arrIds[intSelCount] = intRptId;
                    intSelCount++;
                }
            }

            // Nothing is printed unless at least one row is ticked.
            if (intSelCount == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            else
            {
                String strType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");

                frmInvoiceMultiTypeNew obj = new frmInvoiceMultiTypeNew();
                // The modal dialog supplies the chosen item types, their ids and the report names;
                // if the user picks no item type the method stops here.
                obj.ShowDialog();
                itemType = obj.item;
                ReportNameInvoice = obj.ReportNameInvoice;
                if (itemType.Length == 0)
                    return;
                int numberOfValues = (int)itemType.Length;
                long[] arrId1 = new long[numberOfValues];
                // arrId1 is replaced by the dialog's itemid array, so the array allocated on the
                // line above is not used; the split branch below reads numberOfValues entries from
                // it, which means itemid needs at least as many entries as item.
                arrId1 = obj.itemid;

                // HeaderVisible is passed to the report as the text Y or N, depending on
                // ChkWithAddress.
                string strHeaderVisible = "N";
                if (ChkWithAddress.Checked)
                {
                    strHeaderVisible = "Y";
                }
                else
                {
                    strHeaderVisible = "N";
                }
                rptViewer Rpt = new rptViewer();
                Rpt.ReportName = ReportNameInvoice[0].ToString() + ".rpt";

                String strReportType;
                strReportType = ReportNameInvoice[0].ToString() + ".rpt";
                // strReportType ends up as the second report name when there is one, otherwise the
                // first; it equals the viewer's report name only when a single name was returned
                // or both names match.
                if (ReportNameInvoice.Length > 1)
                {
                    strReportType = ReportNameInvoice[1].ToString() + ".rpt";
                }
                // Same report for everything: one viewer receives every item id in arrId1 in a
                // single run.
                if (strReportType == Rpt.ReportName)
                {
                    Rpt.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                        Rpt.DirectPrint = "T";
                    // DMFactor comes from the MaxCounter1 key of the DBSalesGInvoiceList section
                    // in the company INI file, defaulting to 20 when the key is absent.
                    String str1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    List<AmisysItem> ParameterList = new List<AmisysItem>();
                    ParameterList.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                    ParameterList.Add(new AmisysItem("DMFactor", 0, str1, 0));
                    ParameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    Rpt.ParameterList = ParameterList;
                    // intid receives the packed selection array, trailing zeros included.
                    Rpt.intid = arrIds;
                    Rpt.Rptid = arrId1;
                    Rpt.Show();
                }
                else
                {
                    // Two different reports: the first viewer gets only the first item id, and a
                    // second viewer gets the remaining ones with the second report name.
                    Rpt.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                        Rpt.DirectPrint = "T";
                    String str1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    List<AmisysItem> ParameterList = new List<AmisysItem>();
                    ParameterList.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                    ParameterList.Add(new AmisysItem("DMFactor", 0, str1, 0));
                    ParameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    Rpt.ParameterList = ParameterList;
                    Rpt.intid = arrIds;

                    long[] arrId = new long[1];
                    arrId[0] = arrId1[0];
                    Rpt.Rptid = arrId;
                    Rpt.Show();

                    // A new rptViewer is created so the first window keeps its own report and
                    // parameters while the second one opens.
                    Rpt = new rptViewer();
                    Rpt.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                    Rpt.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                        Rpt.DirectPrint = "T";
                    str1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    ParameterList = new List<AmisysItem>();
                    ParameterList.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                    ParameterList.Add(new AmisysItem("DMFactor", 0, str1, 0));
                    ParameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    Rpt.ParameterList = ParameterList;
                    Rpt.intid = arrIds;

                    // Copies item ids from index 1 onward; with numberOfValues 3 and itemid {7, 8,
                    // 9}, the first report gets {7} and this one gets {8, 9}.
                    long[] arrId2 = new long[numberOfValues - 1];
                    for (int i15 = 0; i15 < numberOfValues - 1; i15++)
                    {
                        arrId2[i15] = arrId1[i15 + 1];
                    }
                    Rpt.Rptid = arrId2;
                    Rpt.Show();
                }
            }
        }

        /// <summary>
        /// Prints the ticked invoices like Print_Invoice, but passes the ids as comma-separated
        /// text and adds GST details; strFlag is the print type chosen in cmbPrintList.
        /// </summary>
        public void Print_Invoice1(string strFlag)
        {
            int n = dataGridView1.Rows.Count - 1;
            int i, intSelCount;
            intSelCount = 0;
            string strIds = "";
            string strIds1 = "";
            List<long> arrIds1 = new List<long>();
            for (i = 0; i < n; i++)
            {
                long intRptId = 0;

                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    intRptId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    // Ids are joined with a trailing comma, for example 12,15, before trimming.
                    strIds = strIds + intRptId.ToString() + ",";
                    intSelCount++;
                }
            }

            if (intSelCount == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            else
            {
                // Removes the final comma, so 12,15, becomes 12,15; this runs only when at least
                // one row was ticked, so the string is never empty here.
                strIds = strIds.Substring(0, strIds.Length - 1);

                String strType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                frmInvoiceMultiTypeNew obj = new frmInvoiceMultiTypeNew();
                obj.SectionName = "DBSalesGInvoiceList";

                // Plain Invoice maps to flag 0; any other value passes its last character, so
                // Invoice2 becomes 2. Print only calls this method with Invoice, Invoice1,
                // Invoice2 or Invoice3.
                if (strFlag == "Invoice")
                    obj.InvoiceFlag = "0";
                else
                    obj.InvoiceFlag = strFlag.Substring(strFlag.Length - 1);

                obj.ShowDialog();
                itemType = obj.item;
                // The dialog returns its own id list as text, which is passed to the report as
                // strIds2 next to the invoice ids in strIds1.
                strIds1 = obj.Ids;
                ReportNameInvoice = obj.ReportNameInvoice;
                if (itemType.Length == 0)
                    return;

                int numberOfValues = (int)itemType.Length;

                string strHeaderVisible = "N";
                if (ChkWithAddress.Checked)
                {
                    strHeaderVisible = "Y";
                }
                else
                {
                    strHeaderVisible = "N";
                }
                rptViewer Rpt = new rptViewer();
                Rpt.ReportName = ReportNameInvoice[0].ToString() + ".rpt";

                String strReportType;
                strReportType = ReportNameInvoice[0].ToString() + ".rpt";
                if (ReportNameInvoice.Length > 1)
                {
                    strReportType = ReportNameInvoice[1].ToString() + ".rpt";
                }
                if (strReportType == Rpt.ReportName)
                {
                    Rpt.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                        Rpt.DirectPrint = "T";
                    String str1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    List<AmisysItem> ParameterList = new List<AmisysItem>();
                    ParameterList.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                    // strIds1 carries the ticked invoice ids and strIds2 carries the ids chosen in
                    // the dialog.
                    ParameterList.Add(new AmisysItem("strIds1", 0, strIds, 0));
                    ParameterList.Add(new AmisysItem("strIds2", 0, strIds1, 0));
                    ParameterList.Add(new AmisysItem("DMFactor", 0, str1, 0));
                    ParameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    ParameterList.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    // State and StateCode are fixed text values, not read from settings.
                    ParameterList.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    ParameterList.Add(new AmisysItem("StateCode", 0, "24", 0));
                    ParameterList.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    Rpt.ParameterList = ParameterList;
                    // When blnMailFlag is set, the report is mailed to MailId through
                    // Load_Function instead of being shown; btnPrintNew_Click clears this flag
                    // before printing.
                    if (blnMailFlag)
                    {
                        Rpt.blnmail = true;
                        Rpt.ToEmail = MailId;
                        Rpt.Load_Function();
                    }
                    else
                    {
                        Rpt.Show();
                    }
                }
                else
                {
                    // Split case: both viewers get identical parameters, including the full id
                    // strings; only the report name differs.
                    Rpt.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                        Rpt.DirectPrint = "T";
                    String str1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    List<AmisysItem> ParameterList = new List<AmisysItem>();
                    ParameterList.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                    ParameterList.Add(new AmisysItem("strIds1", 0, strIds, 0));
                    ParameterList.Add(new AmisysItem("strIds2", 0, strIds1, 0));
                    ParameterList.Add(new AmisysItem("DMFactor", 0, str1, 0));
                    ParameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    ParameterList.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    ParameterList.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    ParameterList.Add(new AmisysItem("StateCode", 0, "24", 0));
                    ParameterList.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    Rpt.ParameterList = ParameterList;
                    if (blnMailFlag)
                    {
                        Rpt.blnmail = true;
                        Rpt.ToEmail = MailId;
                        Rpt.Load_Function();
                    }
                    else
                    {
                        Rpt.Show();
                    }

                    // The second viewer uses the second report name and repeats the parameter list
                    // and the mail-or-show choice.
                    Rpt = new rptViewer();
                    Rpt.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                    Rpt.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                        Rpt.DirectPrint = "T";
                    str1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    ParameterList = new List<AmisysItem>();
                    ParameterList.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                    ParameterList.Add(new AmisysItem("strIds1", 0, strIds, 0));
                    ParameterList.Add(new AmisysItem("strIds2", 0, strIds1, 0));
                    ParameterList.Add(new AmisysItem("DMFactor", 0, str1, 0));
                    ParameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    ParameterList.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    ParameterList.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    ParameterList.Add(new AmisysItem("StateCode", 0, "24", 0));
                    ParameterList.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));

                    Rpt.ParameterList = ParameterList;
                    if (blnMailFlag)
                    {
                        Rpt.blnmail = true;
                        Rpt.ToEmail = MailId;
                        Rpt.Load_Function();
                    }
                    else
                    {
                        Rpt.Show();
                    }
                }
            }
        }

        /// <summary>
        /// Prints a packing slip for the ticked, visible rows, in a double layout when Packing
        /// Slip-Double is chosen and a single layout otherwise.
        /// </summary>
        public void Print_DelivaryChallan()
        {
            int n = dataGridView1.Rows.Count - 1;
            int i, intSelCount;
            intSelCount = 0;
            List<long> arrIds = new List<long>();
            string strIds = "";
            for (i = 0; i < n; i++)
            {
                long intRptId = 0;

                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    // Rows hidden by filtering are ignored even if they are still ticked.
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        // A ticked visible row whose column 5 is empty or holds reference stops
                        // the whole print with a message, even when other ticked rows are valid.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            intRptId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIds = strIds + intRptId.ToString() + ",";
                            intSelCount++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }

                }
            }
            if (intSelCount == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            else
            {
                strIds = strIds.Substring(0, strIds.Length - 1);
                string strHeaderVisible = "N";
                if (ChkWithAddress.Checked)
                {
                    strHeaderVisible = "Y";
                }
                else
                {
                    strHeaderVisible = "N";
                }

                // Fixed heading text passed to the report as the Header parameter.
                string strName = "P A C K I N G   S L I P";

                rptViewer Rpt = new rptViewer();

                if (cmbPrintList.Text == "Packing Slip-Double")
                {
                    Rpt.ReportName = "rptPackingSlipDouble.Rpt";
                }
                else
                {
                    Rpt.ReportName = "rptPackingSlip.Rpt";
                }
                Rpt.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                    Rpt.DirectPrint = "T";
                // This report reads DMFactor from the ChallanList section of the INI file, not
                // from the invoice list section.
                String str = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
                List<AmisysItem> ParameterList = new List<AmisysItem>();
                ParameterList.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                ParameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                ParameterList.Add(new AmisysItem("DMFactor", 0, str, 0));
                ParameterList.Add(new AmisysItem("Header", 0, strName, 0));
                ParameterList.Add(new AmisysItem("strIds1", 0, strIds, 0));
                Rpt.ParameterList = ParameterList;
                Rpt.Show();
            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Clears blnMailFlag so that the print methods show or print the report rather than
        /// mailing it, then runs the print routing.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                blnMailFlag = false;
                Print();
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Picks the print method from the exact text of cmbPrintList; any text not matched by the
        /// earlier branches goes to Print_InvoiceListNew.
        /// </summary>
        public void Print()
        {
            string strChallan = cmbPrintList.Text;

            // These four invoice types share Print_Invoice1, which uses the chosen text to derive
            // the invoice flag.
            if (strChallan == "Invoice" || strChallan == "Invoice1" || strChallan == "Invoice2" || strChallan == "Invoice3")
            {
                Print_Invoice1(strChallan);
            }
            else if (cmbPrintList.Text == "Invoice Trasport")
            {
                Print_HasteInvoice();
            }
            else if (strChallan == "Challan" || strChallan == "Challan Trasport" || strChallan == "Challan-Double" || strChallan == "Packing Slip-Double" || strChallan == "Packing Slip-Triplicate" || strChallan == "Packing Slip" || strChallan == "Transport")
            {
                Print_DelivaryChallan_Double();
            }
            else if (strChallan == "GST Summary" || strChallan == "TCS Summary" || strChallan == "GST Summary-HSNDetails" || strChallan == "GST Summary-Details" || strChallan == "CustWise GST Summary" || strChallan == "CustWise GST Summary-Details")
            {
                Print_GSTSummary();
            }
            else if (cmbPrintList.Text == "InvoiceDetail")
            {
                Print_InvoiceListdetailNew();
            }
            else
            {
                Print_InvoiceListNew();
            }
        }

        /// <summary>
        /// Prints a GST or TCS summary for the ticked visible rows over the period chosen in
        /// amPeriod, then clears every tick.
        /// </summary>
        public void Print_GSTSummary()
        {
            try
            {
                string strIds = "";
                int n = dataGridView1.Rows.Count-1;
                DateTime dtFrom = amPeriod.FromDate;
                DateTime dtTo = amPeriod.ToDate;

                int selCount = 0;
                selCount = 0;
                // This loop runs over every row, including the final one that the other print
                // methods skip.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long intRptId = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            intRptId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIds = strIds + intRptId.ToString() + ",";
                            selCount++;
                        }
                    }
                }

                // With no ticked visible rows, a warning is shown and nothing is printed.
                if (selCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else
                {
                    // The length check guards the Substring call that removes the trailing comma.
                    if (strIds.Length > 0)
                    {
                        strIds = strIds.Substring(0, strIds.Length - 1);
                    }
                }


                string strHeaderVisible = "Y";
                if (ChkWithAddress.Checked)
                {
                    strHeaderVisible = "Y";
                }
                else
                {
                    strHeaderVisible = "N";
                }

                rptViewer Rpt = new rptViewer();

                // Each summary type maps to its own report file; the file name is built from the
                // combo text chosen by the user.
                if (cmbPrintList.Text == "GST Summary")
                {
                    Rpt.ReportName = "rptSalesGSTSummary.rpt";
                }
                else if (cmbPrintList.Text == "TCS Summary")
                {
                    Rpt.ReportName = "rptSalesTCSSummary.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary-Details")
                {
                    Rpt.ReportName = "rptSalesGSTSummaryDetails.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary-HSNDetails")
                {
                    Rpt.ReportName = "rptSalesGSTSummaryHSNDetails.rpt";
                }
                else if (cmbPrintList.Text == "CustWise GST Summary")
                {
                    Rpt.ReportName = "rptSalesGSTSummary_Cust.rpt";
                }
                else if (cmbPrintList.Text == "CustWise GST Summary-Details")
                {
                    Rpt.ReportName = "rptSalesGSTSummaryDetails_Cust.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary1")
                {
                    Rpt.ReportName = "rptSalesGSTSummary1.rpt";
                }

                // The header shows the period as short dates, in the form From : date   To : date.
                string strDate = "From :  " + dtFrom.ToShortDateString() + "   To :  " + dtTo.ToShortDateString();

                Rpt.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> ParameterList = new List<AmisysItem>();
                ParameterList.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                ParameterList.Add(new AmisysItem("strIds1", 0, strIds, 0));
                ParameterList.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));

                ParameterList.Add(new AmisysItem("Header", 0, strDate, 0));

                ParameterList.Add(new AmisysItem("FromDate", 0, dtFrom.ToShortDateString(), 0));
                ParameterList.Add(new AmisysItem("ToDate", 0, dtTo.ToShortDateString(), 0));
                // SubHeader carries the cmbRegisterd choice, or an empty string when --ALL-- is
                // selected.
                if (cmbRegisterd.Text != "--ALL--")
                {
                    ParameterList.Add(new AmisysItem("SubHeader", 0, cmbRegisterd.Text.ToString(), 0));
                }
                else
                {
                    ParameterList.Add(new AmisysItem("SubHeader", 0, "", 0));
                }

                Rpt.ParameterList = ParameterList;
                // This method never sets DirectPrint, so the preview checkbox has no effect on it;
                // the mail flag still decides between Load_Function and Show.
                if (blnMailFlag)
                {
                    Rpt.blnmail = true;
                    Rpt.ToEmail = MailId;
                    Rpt.Load_Function();
                }
                else
                {
                    Rpt.Show();
                }

                // After printing, Select All is unchecked and every tick cell is set to 0, so the
                // next print starts with no rows selected.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                // Same error pattern as the other handlers: the message is shown and written to
                // the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the invoice challan report for the ticked, visible rows using the same selection
        /// rules as Print_DelivaryChallan, with the combo text as the report header.
        /// </summary>
        public void Print_Challan()
        {
            int n = dataGridView1.Rows.Count - 1;
            int i, intSelCount;
            intSelCount = 0;
            List<long> arrIds = new List<long>();
            string strIds = "";
            for (i = 0; i < n; i++)
            {
                long intRptId = 0;

                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        // As in the packing slip method, one ticked row whose column 5 is empty or
                        // holds reference cancels the print for every row.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            intRptId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIds = strIds + intRptId.ToString() + ",";
                            intSelCount++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }

                }
            }
            if (intSelCount == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            else
            {
                strIds = strIds.Substring(0, strIds.Length - 1);
                string strHeaderVisible = "N";
                if (ChkWithAddress.Checked)
                {
                    strHeaderVisible = "Y";
                }
                else
                {
                    strHeaderVisible = "N";
                }

                rptViewer Rpt = new rptViewer();
                Rpt.ReportName = "rptInvoiceChallan.Rpt";
                Rpt.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                    Rpt.DirectPrint = "T";
                // This method reads the MaxCounter key, while the packing slip method reads
                // MaxCounter1 from the same ChallanList section.
                String str = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter", "20");
                List<AmisysItem> ParameterList = new List<AmisysItem>();
                ParameterList.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                ParameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                ParameterList.Add(new AmisysItem("DMFactor", 0, str, 0));
                ParameterList.Add(new AmisysItem("Header", 0, cmbPrintList.Text, 0));
                ParameterList.Add(new AmisysItem("strIds1", 0, strIds, 0));
                Rpt.ParameterList = ParameterList;
                Rpt.Show();
            }
        }
        
        

         /// <summary>
         /// When the form closes, the selected customer, item, supplier and agent ids in the global
         /// settings are reset to 0, and Program.frmZGInvoiceList is replaced with a fresh instance
         /// so later uses of that field get a new form rather than the closed one.
         /// </summary>
         private void frmGInvoicePharmaList_FormClosed(object sender, FormClosedEventArgs e)
         {
             Program.oGlobal.SelectedCustomerId = 0;
             Program.oGlobal.SelectedItemId = 0;
             Program.oGlobal.SelectedSupplierId = 0;
             Program.oGlobal.SelectedAgentId = 0;

             Program.frmZGInvoiceList = new frmGInvoicePharmaList();
         }

         /// <summary>
         /// Counts ticked rows but stops at the second one, so intSelRecs ends as 0, 1 or 2,
         /// meaning none, exactly one, or more than one. intID and the intRow field hold the id and
         /// row index of the last ticked row counted; with rows 0, 2 and 4 ticked, the loop stops
         /// at row 2 with intSelRecs 2 and intID taken from row 2. When nothing is ticked, intID
         /// keeps the value the caller passed in.
         /// </summary>
         public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
         {
             try
             {
                 int intRowCount;
                 intRowCount = dataGridView1.Rows.Count;
                 intSelRecs = 0;

                 for (int i = 0; i < (intRowCount - 1); i++)
                 {
                     if (Convert.ToBoolean(dataGridView1[0, i].Value))
                     {
                         intID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                         intSelRecs++;
                         intRow = i;

                         if (intSelRecs > 1)
                         {
                             break;
                         }
                     }
                 }
             }
             catch (System.Exception ex)
             {
                 LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                 MessageBox.Show(LogMessage);
                 Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
             }
         }

         /// <summary>
         /// Prints the fixed rptGInvoiceHDReport report for the ticked rows, passing the ids as
         /// comma-separated text.
         /// </summary>
         public void Print_HasteInvoice()
         {
             int n = dataGridView1.Rows.Count - 1;
             int i, intSelCount;
             intSelCount = 0;
             long[] arrIds = new long[n];
             List<long> arrIds1 = new List<long>();

             string strIds = "";
             string strIds1 = "";

             for (i = 0; i < n; i++)
             {
                 long intRptId = 0;

                 // Unlike the challan methods, this loop does not check row visibility, so ticked
                 // rows hidden by a filter are still printed.
                 if (Convert.ToBoolean(dataGridView1[0, i].Value))
                 {
                     intRptId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                     arrIds[intSelCount] = intRptId;
                     strIds = strIds + intRptId.ToString() + ",";
                     intSelCount++;
                 }
             }

             if (intSelCount == 0)
             {
                 MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                 return;
             }
             else
             {
                 // The trailing comma is removed, so 3,8, becomes 3,8.
                 strIds = strIds.Substring(0, strIds.Length - 1);

                 int numberOfValues = 1;
                 long[] arrId1 = new long[numberOfValues];
                 arrId1[0] = 1;
                 // strIds2 is the fixed value 1 here instead of an id list chosen in a dialog.
                 strIds1 = "1";

                 string strHeaderVisible = "N";
                 if (ChkWithAddress.Checked)
                 {
                     strHeaderVisible = "Y";
                 }
                 else
                 {
                     strHeaderVisible = "N";
                 }
                 rptViewer Rpt = new rptViewer();
                 Rpt.ReportName = "rptGInvoiceHDReport.rpt";

                 Rpt.ReportPath = Program.oGlobal.RptPath;
                 if (chkPrintPreview.Checked == false)
                     Rpt.DirectPrint = "T";
                 String str1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                 List<AmisysItem> ParameterList = new List<AmisysItem>();
                 ParameterList.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                 ParameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                 ParameterList.Add(new AmisysItem("DMFactor", 0, str1, 0));
                 ParameterList.Add(new AmisysItem("strIds1", 0, strIds, 0));
                 ParameterList.Add(new AmisysItem("strIds2", 0, strIds1, 0));
                 ParameterList.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                

                 Rpt.ParameterList = ParameterList;
                 
                // When blnMailFlag is set, the report goes to MailId through Load_Function;
                // otherwise it is shown or sent straight to the printer, depending on DirectPrint.
                if (blnMailFlag)
                {
                    Rpt.blnmail = true;
                    Rpt.ToEmail = MailId;
                    Rpt.Load_Function();
                }
                else
                {
                    Rpt.Show();
                }
             }
         }

         /// <summary>
         /// Ticking or unticking the payment-days option refills the grid at once through
         /// Fill_InviceGridView.
         /// </summary>
         private void chkWithPymtDays_Click(object sender, EventArgs e)
         {
            Fill_InviceGridView();
         }
    }
}
