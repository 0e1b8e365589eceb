/*
 * Prints, exports and messages the invoices listed in dataGridView1, where column 0 is a check box
 * and column 2 holds the invoice number. Print paths first clear the report staging data with
 * Delete_rpt_invoice, then call InsertData_FromInvoice_ToRptInvoice once for each checked invoice
 * and copy type, and then either print a Crystal report directly or open it in rptViewerCustomer,
 * passing Program.oGlobal.MacId as the first parameter. The fields itemType, ReportNameInvoice and
 * Originaldup are set while the copy type is chosen and read by the insert and print loops that
 * follow, so that choice must happen first. btnPrint_Click routes the cmbPrintList text to the
 * matching handler. The other handlers export VAT rows into a copy of an Excel template, write one
 * SMS text file per selected invoice from an INI message template, and filter key presses in
 * numeric text boxes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using ClassLibrary1;
using ABM6_Invoice.Defination;
using System.Data.SqlClient;
using System.IO;
using ObbeNix;
using ABM6_Account;
using System.Windows.Forms.DataVisualization.Charting;
using ABM_6.Reports.Master;
using ExpandableGridView;
using ABM6_Challan.Defination;
using CrystalDecisions.CrystalReports.Engine;

namespace ABM_6.Forms.Invoice
{
    public partial class frmListInvoiceAMI : Form
    {
        /// <summary>
        /// Stages every checked invoice and prints or previews it. For invoices it opens a separate
        /// report for each entry of ReportNameInvoice and passes the matching itemType entry as the
        /// second parameter. Unlike Read_InvoiceData_ToPrintNew, it also counts checked rows that
        /// are hidden. dataGridView1.CurrentRow must not be null, or the read of its Index throws
        /// and the exception is logged before anything is staged.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew1(string PrintFlag)
        {
            try
            {
                int nRowCount = this.dataGridView1.Rows.Count;
                string invokeType = "";
                string repname = "";
                List<long> lstInvnty = new List<long>();

                DataGridViewRow row = new DataGridViewRow();
                row = this.dataGridView1.CurrentRow;
                intRow = row.Index;

                // Rows are included on the check box in column 0 whether they are visible or not.
                // long.Parse throws on a blank or non-numeric cell in column 2, which drops into
                // the catch and stops the whole print.
                for (int i = 0; i < nRowCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        lstInvnty.Add(long.Parse(this.dataGridView1[2, i].Value.ToString()));
                    }
                }


                int lstItemCount = lstInvnty.Count;

                // Returning here leaves the staging data from the previous print in place, because
                // it has not been cleared yet.
                if (lstItemCount == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Staging data is cleared before any insert so the report holds only this run's
                // invoices. The returned count is not used.
                int v = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice invDef = new ABM6_Invoice.Defination.Invoice();

                char DupSeparate = 'T';
                // Only the value "T" makes the user pick copy types in frmInvoiceMultiTypeNew. Any
                // other value, including the empty default when the key is absent, takes the
                // single type from cmbInvoiceType.
                invokeType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                frmInvoiceMultiTypeNew frm;
                if (PrintFlag == "Invoice")
                {
                    if (invokeType.ToString() == "T")
                    {
                        frm = new frmInvoiceMultiTypeNew();
                        frm.ShowDialog();

                        // item and ReportNameInvoice from the dialog are used as parallel arrays:
                        // entry i of itemType goes with entry i of ReportNameInvoice in the print
                        // loop. An empty item array ends the method after the staging data has
                        // already been cleared.
                        this.itemType = frm.item;
                        this.ReportNameInvoice = frm.ReportNameInvoice;
                        if (this.itemType.Length == 0)
                        {
                            return;
                        }
                    }
                    else
                    {
                        // The selected AmisysItem gives both values: Text becomes the copy type
                        // and Text2 the report name without ".rpt", each wrapped in a one-element
                        // array. The cast throws if no item is selected.
                        this.Originaldup = ((AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        repname = ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                        this.itemType = new string[] { this.Originaldup };
                        this.ReportNameInvoice = new string[] { ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() };
                    }

                }
                else
                {
                    // Challan, transport and packing slip prints stage each invoice once, under
                    // the fixed copy type "Original".
                    this.Originaldup = "Original";
                }


                for (int ik = 0; ik < lstItemCount; ik++)
                {
                    string strdummy = "";
                    long inntNum = long.Parse(lstInvnty[ik].ToString());

                    // DupSeparate starts as 'T' and becomes 'Y' or 'N' from the two address radio
                    // buttons. If neither is checked it stays 'T'. The result is the same for
                    // every invoice in the loop.
                    if (OptWithAddress.Checked)
                    {
                        DupSeparate = 'Y';
                    }
                    else if (optWithoutAdd.Checked)
                    {
                        DupSeparate = 'N';
                    }


                    if (PrintFlag == "Invoice")
                    {
                        // Each invoice is inserted once for each copy type. For example, 3 checked
                        // invoices with types Original and Duplicate give 6 insert calls.
                        // Originaldup is left holding the last type.
                        for (int i = 0; i < itemType.Length; i++)
                        {
                            this.Originaldup = itemType[i].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(inntNum, this.Originaldup, strdummy, PrintFlag, DupSeparate);
                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(inntNum, this.Originaldup, strdummy, PrintFlag, DupSeparate);
                    }
                }




                // Always true at this point, because a zero count has already returned.
                if (lstItemCount != 0)
                {
                    ABM_6.Reports.Master.rptViewerCustomer frmHFReport = new ABM_6.Reports.Master.rptViewerCustomer();

                    frmHFReport.ReportPath = Program.oGlobal.RptPath;
                    frmHFReport.ParameterFieldCount = 3;

                    // Slot 0 always carries the MacId and, for invoices, slot 1 carries the copy
                    // type. The other slots stay null.
                    string[] item = new string[10];
                    item[0] = Program.oGlobal.MacId.ToString();

                    if (PrintFlag == "Challan")
                    {
                        frmHFReport.ReportName = "ChallanNew.rpt";
                        repname = "ChallanNew.rpt";

                        if (!chkPrintPreview.Checked)
                        {
                            // Without preview the static helper prints repname straight away. With
                            // preview the viewer is shown without blocking, so the method returns
                            // while the report window is still open.
                            rptViewerCustomer.MyDirect_PrintToPrinter(repname, Program.oGlobal.RptPath, 3, item);
                        }
                        else if (chkPrintPreview.Checked)
                        {
                            frmHFReport.item[0] = Program.oGlobal.MacId.ToString();
                            frmHFReport.Show();
                        }
                    }
                    else if (PrintFlag == "Transport")
                    {
                        frmHFReport.ReportName = "Transport.rpt";
                        repname = "Transport.rpt";
                        if (!chkPrintPreview.Checked)
                        {
                            rptViewerCustomer.MyDirect_PrintToPrinter(repname, Program.oGlobal.RptPath, 3, item);
                        }
                        else if (chkPrintPreview.Checked)
                        {
                            frmHFReport.item[0] = Program.oGlobal.MacId.ToString();
                            frmHFReport.Show();
                        }
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        frmHFReport.ReportName = "ChallanNew.rpt";
                        repname = "ChallanNew.rpt";
                        if (!chkPrintPreview.Checked)
                        {
                            // Packing slip uses the same ChallanNew.rpt as the challan print, but
                            // passes 2 instead of 3 to the direct print. The viewer path still
                            // uses ParameterFieldCount 3.
                            rptViewerCustomer.MyDirect_PrintToPrinter(repname, Program.oGlobal.RptPath, 2, item);
                        }
                        else if (chkPrintPreview.Checked)
                        {
                            frmHFReport.item[0] = Program.oGlobal.MacId.ToString();
                            frmHFReport.Show();
                        }
                    }
                    else
                    {
                        // One report runs for each copy type. For example, ReportNameInvoice
                        // {"InvA","InvB"} with itemType {"Original","Duplicate"} prints InvA.rpt
                        // with "Original", then InvB.rpt with "Duplicate". Slots 0 and 1 of the
                        // shared item array are reassigned on each pass.
                        for (int i = 0; ReportNameInvoice.Length > i; i++)
                        {
                            // A new viewer is created on each pass so that several previews can be
                            // open at once. The viewer created before the branch is replaced on
                            // the first pass.
                            frmHFReport = new ABM_6.Reports.Master.rptViewerCustomer();
                            frmHFReport.ReportName = ReportNameInvoice[i].ToString() + ".rpt";
                            repname = ReportNameInvoice[i].ToString() + ".rpt";
                            frmHFReport.ReportPath = Program.oGlobal.RptPath;
                            frmHFReport.ParameterFieldCount = 3;

                            if (!chkPrintPreview.Checked)
                            {
                                item[0] = Program.oGlobal.MacId.ToString();
                                item[1] = itemType[i].ToString();
                                rptViewerCustomer.MyDirect_PrintToPrinter(repname, Program.oGlobal.RptPath, 3, item);
                            }
                            else if (chkPrintPreview.Checked)
                            {
                                frmHFReport.item[0] = Program.oGlobal.MacId.ToString();
                                frmHFReport.item[1] = itemType[i].ToString();
                                frmHFReport.Show();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Every handler in this file logs in the same format: the form name, the current
                // method name found through reflection, the exception message and its source. The
                // text is shown to the user and then written through objLog.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Follows the same staging steps as Read_InvoiceData_ToPrintNew1, but takes only checked
        /// rows that are visible and runs a single report. For invoices that report is
        /// ReportNameInvoice[0], with no copy-type parameter, so every staged copy type goes into
        /// that one run.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {

            try
            {
                int nRowCount = this.dataGridView1.Rows.Count;
                string invokeType = "";
                string repname = "";
                List<long> lstInvnty = new List<long>();

                for (int i = 0; i < nRowCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        // Rows hidden by filtering are skipped even when their check box is set.
                        if (this.dataGridView1.Rows[i].Visible)
                        {
                            lstInvnty.Add(long.Parse(this.dataGridView1[2, i].Value.ToString()));
                        }

                    }
                }


                int lstItemCount = lstInvnty.Count;

                if (lstItemCount == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                int v = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice invDef = new ABM6_Invoice.Defination.Invoice();

                char DupSeparate = 'T';
                invokeType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                frmInvoiceMultiTypeNew frm;
                if (PrintFlag == "Invoice")
                {
                    if (invokeType.ToString() == "T")
                    {
                        frm = new frmInvoiceMultiTypeNew();
                        frm.ShowDialog();

                        this.itemType = frm.item;
                        this.ReportNameInvoice = frm.ReportNameInvoice;
                        if (this.itemType.Length == 0)
                        {
                            return;
                        }
                    }
                    else
                    {
                        this.Originaldup = ((AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        repname = ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                        this.itemType = new string[] { this.Originaldup };
                        this.ReportNameInvoice = new string[] { ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() };
                    }

                }
                else
                {
                    this.Originaldup = "Original";
                }


                for (int ik = 0; ik < lstItemCount; ik++)
                {
                    string strdummy = "";
                    long inntNum = long.Parse(lstInvnty[ik].ToString());
                    if (OptWithAddress.Checked)
                    {
                        DupSeparate = 'Y';
                    }
                    else if (optWithoutAdd.Checked)
                    {
                        DupSeparate = 'N';
                    }


                    if (PrintFlag == "Invoice")
                    {
                        for (int i = 0; i < itemType.Length; i++)
                        {
                            this.Originaldup = itemType[i].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(inntNum, this.Originaldup, strdummy, PrintFlag, DupSeparate);
                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(inntNum, this.Originaldup, strdummy, PrintFlag, DupSeparate);
                    }
                }




                if (lstItemCount != 0)
                {
                    ABM_6.Reports.Master.rptViewerCustomer frmHFReport = new ABM_6.Reports.Master.rptViewerCustomer();

                    if (PrintFlag == "Challan")
                    {
                        frmHFReport.ReportName = "ChallanNew.rpt";
                        repname = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        frmHFReport.ReportName = "Transport.rpt";
                        repname = "Transport.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        frmHFReport.ReportName = "ChallanNew.rpt";
                        repname = "ChallanNew.rpt";
                    }
                    else
                    {
                        // Only the first report name is used, even when the dialog returned
                        // several. On the cmbInvoiceType path this is that item's Text2.
                        frmHFReport.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                        repname = ReportNameInvoice[0].ToString() + ".rpt";
                    }

                    frmHFReport.ReportPath = Program.oGlobal.RptPath;
                    frmHFReport.ParameterFieldCount = 3;

                    string[] item = new string[10];
                    item[0] = Program.oGlobal.MacId.ToString();
                    // Both the direct print and the preview pass only the MacId, in slot 0.
                    if (!chkPrintPreview.Checked)
                    {


                        rptViewerCustomer.MyDirect_PrintToPrinter(repname, Program.oGlobal.RptPath, 3, item);
                    }
                    else if (chkPrintPreview.Checked)
                    {
                        frmHFReport.item[0] = Program.oGlobal.MacId.ToString();

                        frmHFReport.Show();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sends each key typed in the lower amount box through the shared decimal filter.
        /// </summary>
        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountFrom, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sends each key typed in the upper amount box through the same decimal filter.
        /// </summary>
        private void txtAmountTo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountTo, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Accepts a key by leaving e.Handled false and drops it by setting e.Handled true. Digits
        /// (ASCII 48 to 57) and backspace (8) always pass. The period (46) passes only while the
        /// text has no period yet. For example, typing '.' into "125" is accepted, but typing it
        /// into "12.5" is dropped. Other control characters, such as Enter (13), are dropped too. t
        /// is only read, even though it is passed by ref.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {

                if (t.Text.Contains('.'))
                {
                    if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8) && (e.KeyChar != 46))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }

                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The grid is refilled on every change to the transport text, so each keystroke runs a new
        /// load.
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Routes on the exact text shown in cmbPrintList; text that matches no branch does
        /// nothing. "Cust Due List" and "CustWise Outstanding" both go to btnInvoiceList1_Click.
        /// "AgentWise CustList" and "Agent Summary" both go to Print_AgentWiseCustSumary.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // intRow is stored before routing. If the grid has no current row, row is null,
                // the exception is logged and nothing is printed.
                DataGridViewRow row = new DataGridViewRow();
                row = this.dataGridView1.CurrentRow;
                intRow = row.Index;
                string type = cmbPrintList.Text.ToString();
                if (type == "Invoice")
                {
                    btnPrint_Click1(sender, e);
                }
                else if (type == "InvoiceNew")
                {
                    btnPrintNew_Click(sender, e);
                }
                else if (type == "InvoiceList")
                {
                    Print_InvoiceList();
                }
                else if (type == "InvoiceDetail")
                {
                    Print_InvoiceListdetail();
                }
                else if (type == "Cust Due List")
                {
                    btnInvoiceList1_Click(sender, e);
                }
                else if (type == "CustWise Outstanding")
                {
                    btnInvoiceList1_Click(sender, e);
                }
                else if (type == "Delivery Challan")
                {
                    btnChalln_Click(sender, e);
                }
                else if (type == "Transport")
                {
                    btnTransport_Click(sender, e);
                }
                else if (type == "Packing Slip")
                {
                    btnPackingSlip_Click(sender, e);
                }
                else if (type == "Agent Due List")
                {
                    btnAgenDuelist_Click(sender, e);
                }
                else if (type == "AgentWise OutStanding")
                {
                    Print_AgentWiseOutstanding();
                }
                else if (type == "AgentWise CustList")
                {
                    Print_AgentWiseCustSumary();
                }
                else if (type == "Agent Summary")
                {
                    Print_AgentWiseCustSumary();
                }
                else if (type == "Vat Report")
                {
                    btnVatreport_Click(sender, e);
                }
                else if (type == "Export In Excel")
                {
                    BtnExportExcel_Click(sender, e);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the staging data, then fills it through ReadAll_ForVatSummary using the amPeriod
        /// range, the sales account, status "I", zero invoice and voucher numbers and "D". If the
        /// returned count is above zero, Vatsummary.RPT opens in the viewer with the MacId as
        /// parameter; otherwise a no-record message is shown.
        /// </summary>
        private void btnVatreport_Click(object sender, EventArgs e)
        {
            try
            {
                int x = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                string Status = "";
                long lInvntryNo = 0;
                long lVoucherNo = 0;
                long lSalesAccCode = 0;
                char Dupseparate = 'N';
                string strperiod = "";
                string strmonth = "";

                DateTime FromDate;
                DateTime ToDate;


                FromDate = amPeriod.FromDate;
                ToDate = amPeriod.ToDate;
                strperiod = amPeriod.Period;
                // The month name is passed only for MONTHWISE periods; every other period sends an
                // empty string.
                if (amPeriod.Period == "MONTHWISE")
                {
                    strmonth = amPeriod.MonthName.ToString();
                }
                // Dupseparate starts as 'N' here, not 'T' as in the print methods, and only
                // OptWithAddress changes it.
                if (this.OptWithAddress.Checked)
                {
                    Dupseparate = 'Y';

                }


                Status = "I";
                // An account value of 0 stops the report and moves focus back to cmbsales. The
                // cast throws if no item is selected.
                lSalesAccCode = ((AmisysItem)cmbsales.SelectedItem).Value;
                if (lSalesAccCode == 0)
                {
                    MessageBox.Show("Please Select One Sales Account", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    cmbsales.Focus();
                    return;
                }

                int listCount = 0;
                listCount = Program.ObjInvoiceDL.ReadAll_ForVatSummary(Status, lInvntryNo, lVoucherNo, Dupseparate, FromDate, ToDate, strperiod, strmonth, lSalesAccCode, "D");
                if (listCount > 0)
                {

                    rptViewerCustomer frmHFReport = new rptViewerCustomer();
                    frmHFReport.ReportName = "Vatsummary.RPT";
                    frmHFReport.ReportPath = Program.oGlobal.RptPath;
                    frmHFReport.ParameterFieldCount = 3;
                    frmHFReport.item[0] = Program.oGlobal.MacId.ToString();
                    frmHFReport.Show();
                    frmHFReport.Show();
                }
                else
                {
                    MessageBox.Show("No Record Found In This Date....", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads VAT rows with ReadAll_ForVat and copies the template Q2_VAT_DET_201A.xls from the
        /// application folder into its Vat subfolder, under a name built from the period and
        /// account. It then opens the copy through Excel interop, writes one row per record and
        /// saves it.
        /// </summary>
        private void BtnExportExcel_Click(object sender, EventArgs e)
        {
            try
            {
                string Status = "";
                long lSalesAccCode = 0;
                long lchallanNo = 0;
                long InvntryNo = 0;


                List<ABM6_Quote.Defination.rpt_invoice> Clist = new List<ABM6_Quote.Defination.rpt_invoice>();

                DateTime FromDate;
                DateTime ToDate;


                // Only the date range and the sales account filter the rows. The lchallanNo and
                // InvntryNo values stay 0.
                FromDate = amPeriod.FromDate;
                ToDate = amPeriod.ToDate;


                Status = "I";
                lSalesAccCode = ((AmisysItem)cmbsales.SelectedItem).Value;
                if (lSalesAccCode == 0)
                {
                    MessageBox.Show("Please Select One Sales Account", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    cmbsales.Focus();
                    return;
                }
                Clist = Program.ObjInvoiceDL.ReadAll_ForVat(FromDate, ToDate, Status, lchallanNo, InvntryNo, lSalesAccCode, "D");

                if (Clist.Count == 0)
                {
                    MessageBox.Show("No Record Found In This Date....", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                string AppDir = AppDomain.CurrentDomain.BaseDirectory;
                // The Vat folder is created on first use, so File.Copy below always has a target
                // directory.
                if (!Directory.Exists(AppDir + "Vat"))
                {
                    Directory.CreateDirectory(AppDir + "Vat");
                }
                string strSourceFile = AppDir + "Q2_VAT_DET_201A.xls";
                string strName = "";
                // The file name is built in parts. MONTHWISE with the month "-------All-------"
                // gives "AllMonth"; another month gives its name; any other period gives
                // "dd-MM-yyyy-TO-dd-MM-yyyy". Then "-" and the account text, or "-All" for
                // "---All---", and ".xls" are added. Example: "AllMonth-All.xls".
                if (amPeriod.Period == "MONTHWISE")
                {
                    if (amPeriod.MonthName == "-------All-------")
                    {
                        strName = "AllMonth";
                    }
                    else
                    {
                        strName = amPeriod.MonthName;
                    }
                }
                else
                {
                    strName = amPeriod.FromDate.ToString("dd-MM-yyyy") + "-" + "TO-" + amPeriod.ToDate.ToString("dd-MM-yyyy");
                }
                if (cmbsales.Text != "---All---")
                {
                    strName = strName + "-" + cmbsales.Text.ToString();
                }
                else
                {
                    strName += "-" + "All";
                }

                strName = strName + ".xls";
                string strTargetFile = AppDir + @"Vat\" + strName;

                // An existing file of the same name is replaced by a fresh template copy, so an
                // earlier export for the same period and account is overwritten. File.Copy throws
                // if the template is not in the application folder.
                if (File.Exists(strTargetFile))
                {
                    File.Delete(strTargetFile);  //if file present...delete the file
                    File.Copy(strSourceFile, strTargetFile);  //then copy new file....
                }
                else
                {
                    File.Copy(strSourceFile, strTargetFile);  //copy new file....
                }

                Microsoft.Office.Interop.Excel.Application excelApp = new Microsoft.Office.Interop.Excel.ApplicationClass();
                Microsoft.Office.Interop.Excel.Workbooks workBooks;
                Microsoft.Office.Interop.Excel.Workbook workBook;
                object missing = System.Reflection.Missing.Value;

                workBooks = excelApp.Workbooks;
                // This rebuilt path is the same as strTargetFile.
                strName = AppDomain.CurrentDomain.BaseDirectory + @"Vat\" + strName;
                workBook = workBooks.Open(strName, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing);
                Microsoft.Office.Interop.Excel.Worksheet ws = (Microsoft.Office.Interop.Excel.Worksheet)workBook.ActiveSheet;
                Microsoft.Office.Interop.Excel.Range RG = ws.UsedRange;

                int rCount = RG.Rows.Count;
                int cCount = RG.Columns.Count;
                List<int> ilist = new List<int>();
                List<string> stlist = new List<string>();

                // Records are written from row 5 downward, one per row, in columns 2 to 10. The
                // columns hold "Prefix-InvoiceNo", the short date, customer name, TIN number, an
                // empty column 6, then TotalAmt04, Tax06Amt, Tax07Amt and BillAmt.
                int incrmt = 5;
                for (int i = 0; i < Clist.Count; i++)
                {

                    RG.Cells[incrmt, 2] = Clist[i].Prefix.ToString() + "-" + Clist[i].InvoiceNumber__IM_InvoiceNo.ToString();
                    RG.Cells[incrmt, 3] = Clist[i].Date__IM_Date.ToShortDateString();
                    RG.Cells[incrmt, 4] = Clist[i].CustomerName__IM_CustName.ToString();
                    RG.Cells[incrmt, 5] = Clist[i].TinNo__IM_TinNo.ToString();
                    RG.Cells[incrmt, 6] = "";
                    RG.Cells[incrmt, 7] = Clist[i].TotalAmt04__IM_TotalAmt04;
                    RG.Cells[incrmt, 8] = Clist[i].Tax06Amt__IM_Tax06Amt;
                    RG.Cells[incrmt, 9] = Clist[i].Tax07Amt__IM_Tax07Amt;
                    RG.Cells[incrmt, 10] = Clist[i].BillAmt__IM_BillAmt;

                    incrmt++;


                }
                // The save goes to the copied file under Vat. The template itself is never opened.
                workBook.Save();
                workBooks.Close();
                MessageBox.Show("Success....", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Collects the checked invoice numbers into a comma list and reads the matching invoices
        /// and customers. For each invoice it builds one line: the customer's Mobile1, a comma,
        /// then the INI message with its placeholders filled. Each line is written to its own file
        /// in the SMS folder.
        /// </summary>
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            try
            {
                int nRowCount = this.dataGridView1.Rows.Count;
                string INVNOS = "";
                int icnt = 0;
                for (int i = 0; i < nRowCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long idii;
                        idii = 0;
                        idii = long.Parse(this.dataGridView1[2, i].Value.ToString());
                        INVNOS = INVNOS + idii.ToString() + ",";
                        icnt++;
                    }
                }
                // The trailing comma is dropped: checked rows 101 and 205 give "101,205". With no
                // checked rows the list is empty and the method ends without a message.
                if (icnt > 0)
                {
                    INVNOS = INVNOS.Substring(0, INVNOS.Length - 1);
                }
                else
                {
                    INVNOS = "";
                }

                List<ABM6_Account.Account> cList = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> iList = new List<ABM6_Invoice.Defination.Invoice>();

                if (INVNOS != "")
                {
                    //read INI data and replace code.
                    iList = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref cList, INVNOS);

                    for (int i = 0; i < iList.Count; i++)
                    {
                        // This default text is used when the SMS1 key in the SMS section of the
                        // company INI is absent.
                        string fromSms = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";

                        string AutoSMS_Mess = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", fromSms);
                        string strMoblNo = cList[i].AccDetails.Mobile1__AD_Mobile1.ToString() + ",";
                        // Find character "@"
                        bool bPresnt = AutoSMS_Mess.Contains("@");
                        // Each pass copies the text before the next '@', then takes the token up
                        // to the next space. @Invno, @Invdate and @invamt are matched with exact
                        // case and replaced by the value plus a space. For the default template,
                        // "Your bill no " is copied and "@Invno" becomes for example "12 ". The
                        // template's own space follows, giving two spaces, and the same happens
                        // for the date and amount.
                        while (bPresnt)
                        {
                            string strmess = "";

                            int j = AutoSMS_Mess.IndexOf("@");
                            strmess = AutoSMS_Mess.Substring(0, j);
                            strMoblNo = strMoblNo + strmess;
                            AutoSMS_Mess = AutoSMS_Mess.Substring(j);
                            int ln = AutoSMS_Mess.IndexOf(" ");

                            // ln cannot be 0, because the remaining text starts with '@'. -1 means
                            // the token is the last word of the template.
                            if (ln > 0)
                            {
                                strmess = AutoSMS_Mess.Substring(0, ln);

                                if (strmess == "@Invno")
                                {
                                    strMoblNo = strMoblNo + iList[i].InvoiceNumber__IM_InvoiceNo.ToString() + " ";
                                    AutoSMS_Mess = AutoSMS_Mess.Substring(ln);
                                }
                                else if (strmess == "@Invdate")
                                {
                                    strMoblNo = strMoblNo + iList[i].Date__IM_Date.ToShortDateString() + " ";
                                    AutoSMS_Mess = AutoSMS_Mess.Substring(ln);
                                }
                                else if (strmess == "@invamt")
                                {
                                    strMoblNo = strMoblNo + iList[i].BillAmt__IM_BillAmt.ToString() + " ";
                                    AutoSMS_Mess = AutoSMS_Mess.Substring(ln);
                                }
                                else
                                {
                                    // An unknown token such as "@abc" is copied unchanged.
                                    strMoblNo = strMoblNo + strmess;
                                    AutoSMS_Mess = AutoSMS_Mess.Substring(ln);
                                }
                                if (AutoSMS_Mess == "@Cmpname")
                                {
                                    AutoSMS_Mess = "";
                                    strMoblNo += Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                // A trailing @Cmpname is reached here, as the whole remaining
                                // text, and is replaced by Program.CmpName. Any other last token
                                // is copied as it is.
                                if (AutoSMS_Mess == "@Cmpname")
                                {
                                    AutoSMS_Mess = "";
                                    strMoblNo += Program.CmpName.ToString();
                                }
                                else
                                {
                                    strMoblNo += AutoSMS_Mess;
                                    AutoSMS_Mess = "";
                                }
                            }
                            bPresnt = AutoSMS_Mess.Contains("@");
                        }
                        // Adds whatever text follows the last placeholder. For example, "@Invno
                        // thanks" leaves " thanks", which has no '@', so the loop exits and the
                        // text is added here.
                        strMoblNo += AutoSMS_Mess;

                        string path = AppDomain.CurrentDomain.BaseDirectory;

                        // The SMS folder is created when it is missing, and Outbox inside it is
                        // created only in that same case.
                        if (!System.IO.Directory.Exists(path + @"\SMS"))
                        {
                            System.IO.Directory.CreateDirectory(path + @"\SMS");
                            if (!System.IO.Directory.Exists(path + @"\SMS\Outbox"))
                            {
                                System.IO.Directory.CreateDirectory(path + @"\SMS" + @"\Outbox");
                            }
                        }






                        // Builds a timestamp in the form yyyyMMdd_HHmmss from separate reads of
                        // the clock, with month, day, hour, minute and second padded to two
                        // digits.
                        object[] str = new object[7];
                        str[0] = DateTime.Now.Date.Year;
                        str[1] = DateTime.Now.Date.Month.ToString("00");
                        str[2] = DateTime.Now.Date.Day.ToString("00");
                        str[3] = "_";
                        str[4] = DateTime.Now.Hour.ToString("00");
                        str[5] = DateTime.Now.Minute.ToString("00");
                        str[6] = DateTime.Now.Second.ToString("00");
                        string result = string.Concat(str);

                        // The name is CmpCode_timestamp_InvNo.csv. InvNo keeps the files apart
                        // when several are written in the same second. FileMode.Create overwrites
                        // a file that already has the same name.
                        string path2 = path + @"SMS\" + Program.CmpCode.ToString() + "_" + result + "_" + iList[i].InvNo__IM_InvNo.ToString() + ".csv";

                        var myFile = new FileStream(path2, FileMode.Create, FileAccess.Write);
                        var myWriter = new StreamWriter(myFile);
                        // Each file holds a single line: the mobile number, a comma and the filled
                        // message.
                        myWriter.WriteLine(strMoblNo);
                        myWriter.Close();
                    }
                    MessageBox.Show("Success......");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbPrintList_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Payment days take only digits (48 to 57) and backspace (8); unlike KeyPressValidation,
        /// the period is always dropped.
        /// </summary>
        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {

                if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPaymentDays_TextChanged(object sender, EventArgs e)
        {

        }
        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The grid is refilled only when FilterFlag equals "T"; otherwise a change of cash or
        /// credit selection has no effect.
        /// </summary>
        private void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
