/*
 * Lists invoices in a grid, prints reports for the rows the user checks, launches agent-commission
 * generation and refills the grid when filters change. Column 0 of dataGridView1 holds each row's
 * check state. The print methods turn the checked rows' IM_Id values into either a comma-separated
 * string or a long array. They pass these, with option flags taken from the form's check boxes, to
 * a Reports.Master.rptViewer, and most of them then clear the checks. Filter handlers call
 * Fill_InviceGridView, and most of them act only when FilterFlag is "T". The search box filters
 * the rows held in dt. Most handlers catch every exception, show it and write it to the exception
 * log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Weldano;
using System.Reflection;
using MySql.Data.MySqlClient;
using ClassLibrary1;
using ABM_6.Reports;
using ABM_6.Forms.Invoice;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceVALRALINList : System.Windows.Forms.Form
    {
        /// <summary>
        /// Needs an agent picked in alstagent (SelId not 0) and at least one selected invoice.
        /// Get_Selected_PaidInvoices returns the ids and sets noOfRecords and a by ref. When a
        /// comes back true the whole selection is rejected before any confirmation appears. On Yes,
        /// UpdateAFlag is set to "F" and frmAgentcommNew opens with DirectFlag "T", the ids and the
        /// agent id.
        /// </summary>
        private void btnGenerateComm_Click(object sender, EventArgs e)
        {
            try
            {
                // Records the current row index in intRow first. With no current row, oRow is
                // null, Index throws, and the catch below reports it.
                DataGridViewRow oRow = new DataGridViewRow();
                oRow = this.dataGridView1.CurrentRow;
                intRow = oRow.Index;
                //For COmm----------------------------------------------------------------------
                if (alstagent.SelId == 0)
                {
                    MessageBox.Show("Please Filter by any agent First", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstagent.Focus();
                    return;
                }
                string strIds = "";
                int noOfRecords = 0;
                bool a = false;
                strIds = Get_Selected_PaidInvoices(ref noOfRecords, ref a);
                int H;
                H = strIds.Length;
                if (noOfRecords > 0)
                {
                    if (a == true) { MessageBox.Show("Please select only Paid records", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); return; }
                    DialogResult result1 = MessageBox.Show("Are You sure want to Generate Agent Commission", "Confirmation Generate Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    switch (result1)
                    {
                        case DialogResult.Yes:
                            UpdateAFlag = "F";
                            Invoice.frmAgentcommNew oZAgentcomm = new Invoice.frmAgentcommNew();
                            oZAgentcomm.DirectFlag = "T";

                            oZAgentcomm.strChallanId = strIds;
                            oZAgentcomm.AgentId = alstagent.SelId;


                            // The commission form opens as a non-modal MDI child, so this method
                            // returns at once and the grid's checks are left as they are.
                            oZAgentcomm.MdiParent = this.MdiParent;
                            oZAgentcomm.Show();


                            break;
                        case DialogResult.No:
                            break;
                    }

                }//----------Check Sel REcords <0------------------- 
                else
                {
                    MessageBox.Show("Please select any records You want update Agent Commission", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                // Log line format: "Err ~ <form Name> ~ <method>() : <message> Source : <source>".
                // It is shown in a message box and also written to the exception log. Every catch
                // block in this form builds the same text.
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the invoice detail list for the checked, visible rows. A first pass aborts the
        /// whole print if any such row has "reference" in column 5. A second pass joins the IM_Id
        /// values into ss; for example, ids 12 and 15 give "12,15," and then "12,15" once the
        /// trailing comma is trimmed. The ids and flags go to rptInvoiceDetailsList.rpt, and
        /// afterwards every row's check is cleared.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {
                string ss = "";
                // TT is one less than the row count, so the reference check and the size of
                // arrInvIds leave out the final grid row.
                int TT = dataGridView1.Rows.Count - 1;
                for (int i = 0; i < TT; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference") { MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); return; }
                        }
                    }
                }
                DateTime fromdt = amPeriod.FromDate;
                DateTime todt = amPeriod.ToDate;
                int Tn = 0;
                long[] arrInvIds = new long[TT];

                // This pass runs over every row, and only rows that are both checked and visible
                // add an id.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long invId = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            invId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            ss = ss + invId.ToString() + ",";
                            arrInvIds[Tn] = invId;
                            Tn++;
                        }
                    }
                }
                // Tn counts only visible checked rows. Rows that are checked but hidden, for
                // example by the search, do not count toward this test.
                if (Tn <= 0) { MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); return; }

                //============ Header Visible Window ============
                if (ss.Length > 0) { ss = ss.Substring(0, ss.Length - 1); }
                string stkvisible = "Y";
                // HeaderVisible is "Y" when the with-address box is checked and "N" otherwise.
                if (chkWithAddress.Checked == true) { stkvisible = "Y"; } else { stkvisible = "N"; }

                string flag = "N";

                // PymtDaysFlag is "Y" when the payment-days box is checked and "N" otherwise.
                if (chkWithPymtDays.Checked == true) { flag = "Y"; } else { flag = "N"; }

                Reports.Master.rptViewer oItemViewer = new Reports.Master.rptViewer();
                List<AmisysItem> oparam;

                oItemViewer.ReportName = "rptInvoiceDetailsList.rpt";

                // The header uses the current culture's short date format for both ends of
                // amPeriod.
                string headertxt = "From :  " + fromdt.ToShortDateString() + "   To :  " + todt.ToShortDateString();
                oItemViewer.ReportPath = Program.oGlobal.RptPath;
                oparam = new List<AmisysItem>();
                oparam.Add(new AmisysItem("HeaderVisible", 0, stkvisible));
                oparam.Add(new AmisysItem("strIds1", 0, ss));
                oparam.Add(new AmisysItem("PymtDaysFlag", 0, flag));
                // The sort order sent to the report is always "D".
                oparam.Add(new AmisysItem("OrderBy", 0, "D"));
                oparam.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear));
                oparam.Add(new AmisysItem("Header", 0, headertxt));
                oItemViewer.ParameterList = oparam;
                oItemViewer.Show();

                // Runs after the viewer is shown: turns off Select All and writes 0 into column 0
                // of every row, including the last.
                this.chkSelectAll.Checked = false;

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    this.dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The grid is editable only while the current cell is in column 0 and not on the final
        /// row, so only the check column can be changed. For example, with R = 10, cells in row 9
        /// keep the grid read-only.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int R = dataGridView1.Rows.Count;
                int col = cell.ColumnIndex;
                int row = cell.RowIndex;
                if (col == 0 && row != R - 1) { dataGridView1.ReadOnly = false; } else { dataGridView1.ReadOnly = true; }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Refills the grid only when FilterFlag is "T"; any other value leaves the grid unchanged.
        /// </summary>
        private void CmbUser_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T") { Fill_InviceGridView(); }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Checking the box sets amPeriod.Period to "MONTHWISE" before the refill. Unchecking
        /// leaves the period as it is but still refills.
        /// </summary>
        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkshowLastyer.Checked == true)
                {
                    amPeriod.Period = "MONTHWISE";
                }
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Refills on every change, with no FilterFlag check.
        /// </summary>
        private void chkShowreference_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Opens the transaction dialog modally for the current row. It passes IM_Id, IM_StrInvNo,
        /// column 4 parsed as a date, column 8 as the account name and column 17 as the amount
        /// text. Columns 4, 8 and 17 are read by position, so moving grid columns changes what is
        /// passed. A null cell or an unparsable date throws and is reported by the catch.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                Invoice.frmTranaction o = new Invoice.frmTranaction();
                DataGridViewRow oRow = new DataGridViewRow();
                oRow = dataGridView1.CurrentRow;
                int i = oRow.Index;
                long Id = Convert.ToInt64(dataGridView1["IM_Id", i].Value.ToString());
                o.Id = Id;
                o.InvoiceNum = dataGridView1["IM_StrInvNo", i].Value.ToString();
                o.InvDate = Convert.ToDateTime(dataGridView1[4, i].Value.ToString());
                o.AccName = dataGridView1[8, i].Value.ToString();
                o.Amt = dataGridView1[17, i].Value.ToString();
                o.TableName = "invoice_transaction";
                o.StartPosition = FormStartPosition.CenterParent;
                o.ShowDialog();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void lblHeader_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Refills the grid each time the agent selection changes.
        /// </summary>
        private void alstagent_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sets up alstagent's popup before it opens. The popup is placed at gbWork's location
        /// offset by 430 across and 96 down, and sized 420 by 350. It uses the "UserAccountList12"
        /// section and takes its group number from the global agent group.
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Dispatches on the exact text of cmbPrintList. Any text that matches none of the listed
        /// values falls through to Print_InvoiceListNew.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                string cmdtxt = cmbPrintList.Text;
                if (cmdtxt == "Invoice" || cmdtxt == "Invoice1" || cmdtxt == "Invoice2" || cmdtxt == "Invoice3" || cmdtxt == "Invoice4")
                {
                    Print_Invoice1(cmdtxt);
                }
                else if (cmdtxt == "GST Summary" || cmdtxt == "TCS Summary" || cmdtxt == "GST Summary-HSNDetails" || cmdtxt == "GST Summary-Details" || cmdtxt == "CustWise GST Summary" || cmdtxt == "CustWise GST Summary-Details")
                {
                    Print_GSTSummary();
                }
                else if (cmdtxt == "Delivery Challan" || cmdtxt == "Packing Slip")
                {
                    Print_DelivaryChallan();
                }
                else if (cmdtxt == "InvoiceDetail")
                {
                    Print_InvoiceListdetailNew();
                }
                else if (cmdtxt == "Transport")
                {
                    // Transport printing reuses the transport button handler with the same sender
                    // and arguments.
                    btnTransport_Click(sender, e);
                }
                else if (cmdtxt == "AgentWise CustList" || cmdtxt == "AgentWise CustList-Detail")
                {
                    Print_AgentWiseCustListDetail();
                }
                else { Print_InvoiceListNew(); }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Collects the checked, visible rows' ids the same way as the detail print, but without
        /// the "reference" check. The report file is chosen by the exact cmbPrintList text.
        /// FromDate and ToDate are added as separate parameters.
        /// </summary>
        public void Print_GSTSummary()
        {
            try
            {
                string ss = "";
                int TT = dataGridView1.Rows.Count - 1;
                DateTime fromdt = amPeriod.FromDate;
                DateTime todt = amPeriod.ToDate; int Tn = 0;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long intID = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            intID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            ss = ss + intID.ToString() + ",";
                            Tn++;
                        }
                    }
                }
                if (Tn <= 0) { MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); return; }

                //============ Header Visible Window ============
                if (ss.Length > 0) { ss = ss.Substring(0, ss.Length - 1); }
                string stkvisible = "Y";
                if (chkWithAddress.Checked == true) { stkvisible = "Y"; } else { stkvisible = "N"; }

                Reports.Master.rptViewer oItemViewer = new Reports.Master.rptViewer();
                if (cmbPrintList.Text == "GST Summary") { oItemViewer.ReportName = "rptSalesGSTSummary.rpt"; }
                else if (cmbPrintList.Text == "TCS Summary") { oItemViewer.ReportName = "rptSalesTCSSummary.rpt"; }
                else if (cmbPrintList.Text == "GST Summary-Details") { oItemViewer.ReportName = "rptSalesGSTSummaryDetails.rpt"; }
                else if (cmbPrintList.Text == "GST Summary-HSNDetails") { oItemViewer.ReportName = "rptSalesGSTSummaryHSNDetails.rpt"; }
                else if (cmbPrintList.Text == "CustWise GST Summary") { oItemViewer.ReportName = "rptSalesGSTSummary_Cust.rpt"; }
                else if (cmbPrintList.Text == "CustWise GST Summary-Details") { oItemViewer.ReportName = "rptSalesGSTSummaryDetails_Cust.rpt"; }
                else if (cmbPrintList.Text == "GST Summary1") { oItemViewer.ReportName = "rptSalesGSTSummary1.rpt"; }
                string headertxt = "From :  " + fromdt.ToShortDateString() + "   To :  " + todt.ToShortDateString();

                oItemViewer.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> oparam = new List<AmisysItem>();
                oparam.Add(new AmisysItem("HeaderVisible", 0, stkvisible));
                oparam.Add(new AmisysItem("strIds1", 0, ss));
                oparam.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear));
                oparam.Add(new AmisysItem("Header", 0, headertxt));
                oparam.Add(new AmisysItem("FromDate", 0, fromdt.ToShortDateString()));
                oparam.Add(new AmisysItem("ToDate", 0, todt.ToShortDateString()));
                // SubHeader carries the registered-type filter text, or an empty string when
                // "--ALL--" is selected.
                if (cmbRegisterd.Text != "--ALL--") { oparam.Add(new AmisysItem("SubHeader", 0, cmbRegisterd.Text.ToString())); } else { oparam.Add(new AmisysItem("SubHeader", 0, "")); }

                oItemViewer.ParameterList = oparam;
                oItemViewer.Show();

                this.chkSelectAll.Checked = false;

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    this.dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Collects checked rows, leaving out the final grid row, then asks frmInvoiceMultiTypeNew
        /// which invoice types and reports to use. There is no try block here, so exceptions reach
        /// the catch in button1_Click. If the dialog returns one report name, or two that are the
        /// same, one viewer is shown. Otherwise two viewers are shown, one per report, with
        /// identical parameters.
        /// </summary>
        public void Print_Invoice1(string strFlag)
        {
            int TT = dataGridView1.Rows.Count - 1;
            int noOfRecords = 0;
            string strIds1 = "", strIds2 = "";
            List<long> arrInvIds = new List<long>();
            for (int i = 0; i < TT; i++)
            {
                long intID = 0;
                if (Convert.ToBoolean(this.dataGridView1[0, i].Value) == true)
                {
                    intID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    strIds1 = strIds1 + intID.ToString() + ",";
                    noOfRecords++;
                }
            }
            // The zero check guarantees strIds1 ends with a comma, so the Substring that follows
            // always has a character to drop.
            if (noOfRecords == 0) { MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning); return; }
            strIds1 = strIds1.Substring(0, strIds1.Length - 1);

            ///==========================================
            string valueDB = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
            Invoice.frmInvoiceMultiTypeNew foptionWithType = new Invoice.frmInvoiceMultiTypeNew();
            foptionWithType.SectionName = "DBSalesGInvoiceList";
            // InvoiceFlag is "0" for plain "Invoice"; otherwise it is the last character of the
            // option. For example, "Invoice3" gives "3".
            if (strFlag == "Invoice") { foptionWithType.InvoiceFlag = "0"; } else { foptionWithType.InvoiceFlag = strFlag.Substring(strFlag.Length - 1); }
            foptionWithType.ShowDialog();
            // The dialog hands back the chosen item types, a second id list and the report names.
            // These are kept in the form's fields itemType and ReportNameInvoice.
            itemType = foptionWithType.item;
            strIds2 = foptionWithType.Ids;
            ReportNameInvoice = foptionWithType.ReportNameInvoice;
            // An empty item type means nothing was chosen, so nothing is printed.
            if (itemType.Length == 0) { return; }

            int LenType = itemType.Length;

            //============ Header Visible Window ============
            string stkvisible = "N";
            if (chkWithAddress.Checked == true) { stkvisible = "Y"; } else { stkvisible = "N"; }
            ///==========================================
            Reports.Master.rptViewer oItemViewer = new Reports.Master.rptViewer();
            List<AmisysItem> oparam;

            oItemViewer.ReportName = ReportNameInvoice[0].ToString() + ".rpt";


            // rptName2 defaults to the first report name and changes only when a second name was
            // returned. The comparison below then decides between one viewer and two.
            string rptName2 = ReportNameInvoice[0].ToString() + ".rpt";

            if (ReportNameInvoice.Length > 1)
            {
                rptName2 = ReportNameInvoice[1].ToString() + ".rpt";
            }
            ///===For New Dm Design Pass Counter for 10 record in 1st Page Remaning In Next Page ==========
            string MaxCounter1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

            if (rptName2 == oItemViewer.ReportName)
            {
                oItemViewer.ReportPath = Program.oGlobal.RptPath;
                // With print preview unchecked, DirectPrint is set to "T".
                if (!chkPrintPreview.Checked) { oItemViewer.DirectPrint = "T"; }
                oparam = new List<AmisysItem>();
                oparam.Add(new AmisysItem("HeaderVisible", 0, stkvisible));
                oparam.Add(new AmisysItem("strIds1", 0, strIds1));
                oparam.Add(new AmisysItem("strIds2", 0, strIds2));
                oparam.Add(new AmisysItem("DMFactor", 0, MaxCounter1));
                oparam.Add(new AmisysItem("FooterName", 0, Program.CmpName));
                oparam.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo));
                // State and StateCode are fixed literals rather than values read from settings.
                oparam.Add(new AmisysItem("State", 0, "Gujarat"));
                oparam.Add(new AmisysItem("StateCode", 0, "24"));
                oparam.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString()));
                oItemViewer.ParameterList = oparam;
                oItemViewer.Show();
            }
            else
            {
                oItemViewer.ReportPath = Program.oGlobal.RptPath;
                if (!chkPrintPreview.Checked) { oItemViewer.DirectPrint = "T"; }
                MaxCounter1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                //=====================================
                oparam = new List<AmisysItem>();
                oparam.Add(new AmisysItem("HeaderVisible", 0, stkvisible));
                oparam.Add(new AmisysItem("strIds1", 0, strIds1));
                oparam.Add(new AmisysItem("strIds2", 0, strIds2));
                oparam.Add(new AmisysItem("DMFactor", 0, MaxCounter1));
                oparam.Add(new AmisysItem("FooterName", 0, Program.CmpName));
                oparam.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo));
                oparam.Add(new AmisysItem("State", 0, "Gujarat"));
                oparam.Add(new AmisysItem("StateCode", 0, "24"));
                oparam.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString()));
                oItemViewer.ParameterList = oparam;
                oItemViewer.Show();
                ///=============2nd Copymethod---------------------------
                ///=======================================================
                oItemViewer = new Reports.Master.rptViewer();
                oItemViewer.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                oItemViewer.ReportPath = Program.oGlobal.RptPath;
                if (!chkPrintPreview.Checked) { oItemViewer.DirectPrint = "T"; }
                MaxCounter1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                //=========================================
                oparam = new List<AmisysItem>();
                oparam.Add(new AmisysItem("HeaderVisible", 0, stkvisible));
                oparam.Add(new AmisysItem("strIds1", 0, strIds1));
                oparam.Add(new AmisysItem("strIds2", 0, strIds2));
                oparam.Add(new AmisysItem("DMFactor", 0, MaxCounter1));
                oparam.Add(new AmisysItem("FooterName", 0, Program.CmpName));
                oparam.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo));
                oparam.Add(new AmisysItem("State", 0, "Gujarat"));
                oparam.Add(new AmisysItem("StateCode", 0, "24"));
                oparam.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString()));
                oItemViewer.ParameterList = oparam;
                oItemViewer.Show();
            }

        }
        /// <summary>
        /// Prints a delivery challan or packing slip from the checked, visible rows. Ids are passed
        /// as a long array through intid, not as a string. Any checked, visible row whose column 5
        /// is null or "reference" aborts the print. The combo text goes in as Header, so the same
        /// DeliveryChallanReport.Rpt serves both print options.
        /// </summary>
        public void Print_DelivaryChallan()
        {
            int TT = dataGridView1.Rows.Count - 1;
            int noOfRecords = 0;
            // The arrays have TT slots, and the ids fill them from index 0. Slots beyond
            // noOfRecords stay 0.
            long[] arrInvIds = new long[TT];
            List<long> mvarNumber = new List<long>();
            long[] Rptidtype = new long[TT];
            for (int i = 0; i < TT; i++)
            {
                long intID = 0;
                if (Convert.ToBoolean(this.dataGridView1[0, i].Value) == true)
                {
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            intID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            arrInvIds[noOfRecords] = intID;
                            noOfRecords++;
                        }
                        else { MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); return; }
                    }
                }
            }
            if (noOfRecords == 0) { MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning); return; }

            string stkvisible = "N";
            if (chkWithAddress.Checked == true) { stkvisible = "Y"; } else { stkvisible = "N"; }
            // This line is reached only when noOfRecords is above 0, which means TT is at least 1,
            // so index 0 exists. The first Rptid entry is 1 and the rest stay 0.
            Rptidtype[0] = 1;
            Reports.Master.rptViewer oItemViewer = new Reports.Master.rptViewer();
            oItemViewer.ReportName = "DeliveryChallanReport.Rpt";
            oItemViewer.ReportPath = Program.oGlobal.RptPath;
            if (!chkPrintPreview.Checked) { oItemViewer.DirectPrint = "T"; }
            // The counter is read from the "ChallanList" section instead of the invoice-list
            // section, again defaulting to "20".
            string MaxCounter1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
            List<AmisysItem> oparam;

            oparam = new List<AmisysItem>();
            oparam.Add(new AmisysItem("HeaderVisible", 0, stkvisible));
            oparam.Add(new AmisysItem("FooterName", 0, Program.CmpName));
            oparam.Add(new AmisysItem("DMFactor", 0, MaxCounter1));
            oparam.Add(new AmisysItem("Header", 0, cmbPrintList.Text));
            oItemViewer.ParameterList = oparam;
            oItemViewer.intid = arrInvIds;
            oItemViewer.Rptid = Rptidtype;

            oItemViewer.Show();

        }
        /// <summary>
        /// Resets the global selected customer, item, supplier and agent ids to 0. It also stores a
        /// new instance of this form in Program.frmZGInvoiceList, so the next opening uses a fresh
        /// form.
        /// </summary>
        private void frmGInvoiceVALRALINList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZGInvoiceList = new frmGInvoiceVALRALINList();
        }
        /// <summary>
        /// Counts checked rows, leaving out the final grid row, and returns as soon as a second one
        /// is found, so intSelRecs ends as 0, 1 or 2. intID and intRow hold the last checked row
        /// seen. For example, with rows 3 and 7 checked it returns at row 7 with a count of 2. With
        /// none checked, intID keeps the caller's value.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int TotRecs = this.dataGridView1.Rows.Count;
                intSelRecs = 0;
                for (int i = 0; i < TotRecs - 1; i++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value) == true)
                    {
                        intID = long.Parse(this.dataGridView1["IM_Id", i].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = i;
                        if (intSelRecs > 1)
                            return;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Refills on every click, with no FilterFlag check.
        /// </summary>
        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }

        /// <summary>
        /// On leaving an empty search box, the placeholder text is put back. The grid is then
        /// rebound to a new, unfiltered view of dt, and Set_Color_CalculateTotal runs again.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
                    DataView dv;
                    dv = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dv;
                    this.Set_Color_CalculateTotal();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            // Skips the search while the box holds the placeholder, so putting the placeholder
            // back in txtSerch_Leave does not start a search for it.
            if (txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref this.dataGridView1, ref this.txtSerch, ref dt);
            }
        }

        /// <summary>
        /// Refills the grid only when FilterFlag is "T".
        /// </summary>
        private void cmbLocalOutStation_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T") { Fill_InviceGridView(); }
        }

        /// <summary>
        /// Refills the grid only when FilterFlag is "T".
        /// </summary>
        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T") { Fill_InviceGridView(); }
        }

    }
}
