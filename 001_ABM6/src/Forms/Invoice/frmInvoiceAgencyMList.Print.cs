/*
 * Turns the rows ticked in the invoice grid into report viewer windows, and sends SMS messages for
 * the grid's current row. btnPrintNew_Click reads the report type from cmbPrintList, checks any
 * filter that type needs, and hands off to one of the print methods. Most of those methods collect
 * the IM_Id of every checked, visible row of dataGridView1 into a comma-separated string, pick a
 * .rpt file from the same combo text, and pass the string with header flags to a new rptViewer.
 * After showing a report, the list printers untick every row and chkSelectAll, so each print
 * starts from an empty selection. The SMS handler opens a dialog and sends messages item by item
 * until one send call returns true.
 */
#region "Imports"
using System;
using System.Windows.Forms;
using System.Reflection;
using ClassLibrary1;
using System.Data.Odbc;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using ABM6_Utilites;

#endregion

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceAgencyMList : Form
    {
        #region "Events"

        /// <summary>
        /// Dispatches on the exact text of cmbPrintList, and text that matches no branch does
        /// nothing. Several list types share Invoice_ListNew, which reads the combo text again to
        /// pick its .rpt file, so a new list type needs a branch here and a matching case there.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                string rpt = cmbPrintList.Text.ToString();

                if (cmbPrintList.Text == "Invoice")
                {
                    Print_Invoice1();
                }
                else if (cmbPrintList.Text == "InvoiceList" || cmbPrintList.Text == "InvoiceList-Signature")
                {
                    Invoice_ListNew();
                }
                else if (cmbPrintList.Text == "InvoiceListDetail")
                {
                    Print_InvoiceListdetailNew();
                }
                else if (cmbPrintList.Text == "Coverting Letter")
                {
                    // A covering letter needs a customer from either list. The check passes if
                    // either alstCustomer or alstCustParty has text, and focus goes to
                    // alstCustParty when both are empty.
                    if (alstCustomer.SelText == "" && alstCustParty.SelText == "")
                    {
                        MessageBox.Show("select customer name first", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        alstCustParty.Focus();
                        return;
                    }
                    Invoice_ListNew();
                }
                else if (cmbPrintList.Text == "Agentwise List")
                {
                    // The agent and transport lists return early without printing when their
                    // filter is empty, and the grid selection is left as it is.
                    if (alstAgent.SelText == "")
                    {
                        MessageBox.Show("select agent name first", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        alstAgent.Focus();
                        return;
                    }
                    Invoice_ListNew();
                }
                else if (cmbPrintList.Text == "Transport")
                {
                    if (txtTransport.Text == "")
                    {
                        MessageBox.Show("select Transport name first", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txtTransport.Focus();
                        return;
                    }
                    Invoice_ListNew();
                }
                else if (cmbPrintList.Text == "Supp-DueList")
                {
                    // The older due lists run the existing button handlers with this handler's
                    // sender and event args.
                    btnSuppDueList_Click(sender, e);
                }
                else if (cmbPrintList.Text == "Cust-dueList")
                {
                    btnDueList_Click(sender, e);
                }
                else if (cmbPrintList.Text == "Agent-dueList")
                {
                    // Agent-dueList and Agent-DueListNew below reach different methods, and the
                    // string comparison is case-sensitive, so the combo text must match exactly.
                    AgentDueList();
                }
                else if (cmbPrintList.Text == "Supp-DueListNew" || cmbPrintList.Text == "Supp-DueListTotal")
                {
                    // Both supplier variants go to one method, which chooses between the total
                    // report and the detail report from the same combo text.
                    Print_SuppDueList();
                }
                else if (cmbPrintList.Text == "Cust-DueListNew" || cmbPrintList.Text == "Cust-DueListNew1" || cmbPrintList.Text == "Cust-DueListTotal")
                {
                    // Three customer variants share one method. Cust-DueListNew1 falls through to
                    // that method's final else.
                    Print_CustDueList();
                }

                else if (cmbPrintList.Text == "Agent-DueListNew")
                {
                    Print_AgentDueList();
                }
                else if (cmbPrintList.Text == "Bills & Payments")
                {
                    Print_BillPaymentDetails();
                }
                else if (cmbPrintList.Text == "Bills & Payments New")
                {
                    Print_BillWisepayment();
                }
            }
            catch (Exception ex)
            {
                // An exception that is not caught inside the called method ends up here. The
                // message names the form, this method, and the exception's text and source. It is
                // shown to the user and then written to the exception log.
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens InvoiceDReport.rpt for the checked rows and passes their ids through the viewer's
        /// intid array rather than a comma string. Rows are scanned only up to Rows.Count - 1, so
        /// the grid's final row is never read. There is no try block here, so an exception goes to
        /// the caller.
        /// </summary>
        public void print_Invoice()
        {
            int Count = dataGridView1.Rows.Count - 1;
            int cnt = 0;
            // listSelId has one slot per scanned row, and only its first cnt slots are filled.
            // With five rows scanned and rows 1 and 3 ticked, the array is {id1, id3, 0, 0, 0},
            // and that whole array is handed to the viewer.
            Int64[] listSelId = new Int64[Count];
            List<Int64> SelRows = new List<Int64>();
            for (int i = 0; i < Count; ++i)
            {
                Int64 value = 0;

                // Column 0 holds the tick. Convert.ToBoolean turns a null cell into false, so rows
                // that were never ticked are skipped.
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    value = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    listSelId[cnt] = value;

                    cnt += 1;
                }
            }
            if (cnt == 0)
            {
                System.Windows.Forms.MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                Int64[] menuId = new Int64[1];
                menuId[0] = 1;
                // HeaderVisible defaults to N here and becomes Y only when rbtnWithAdd is checked.
                // The list printers further down default to Y instead.
                string bHead = "N";
                if (rbtnWithAdd.Checked == true)
                {
                    bHead = "Y";
                }
                else if (rbtnWithoutAdd.Checked == true)
                {
                    bHead = "N";
                }
                ABM_6.Reports.Master.rptViewer rptview = new Reports.Master.rptViewer();
                rptview.ReportName = "InvoiceDReport.rpt";
                rptview.ReportPath = Program.oGlobal.RptPath;
                rptview.DirectPrint = "F";
                // DMFactor is read from the MaxCounter1 key of the InvoiceAgencyList section in
                // the company INI file, with "20" as the default argument. It is passed to the
                // report as text.
                string max = INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "MaxCounter1", "20");
                rptview.ParameterList = new List<Weldano.AmisysItem>
                {
                    new Weldano.AmisysItem("HeaderVisible", 0, bHead, 0d), new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0d),new Weldano.AmisysItem("DMFactor", 0, max, 0d)
                };
                rptview.intid = listSelId;
                rptview.Rptid = menuId;

                rptview.Show();
            }
        }
        /// <summary>
        /// Prints the checked rows with one or two reports chosen in the frmInvoiceMultiTypeNew
        /// dialog. The dialog's item and ReportNameInvoice results are stored in the form fields
        /// itemType and ReportNameInvoice, so they stay set after this method ends. Like
        /// print_Invoice, it stops one row short of the grid end and has no try block.
        /// </summary>
        public void print_InvoiceAgency()
        {
            int Count = dataGridView1.Rows.Count - 1;
            int cnt = 0;
            string strid = "";
            string rptid = "";
            Int64[] listSelId = new Int64[Count];
            List<Int64> SelRows = new List<Int64>();
            for (int i = 0; i < Count; ++i)
            {
                Int64 value = 0;

                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    value = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    listSelId[cnt] = value;
                    strid = strid + value.ToString() + ",";
                    cnt += 1;
                }
            }
            if (cnt == 0)
            {
                System.Windows.Forms.MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            else
            {
                // Ids are joined with a trailing comma, which is cut off once at least one row is
                // known to be ticked. Ids 12 and 15 give "12,", then "12,15,", and finally
                // "12,15".
                strid = strid.Substring(0, strid.Length - 1);

                frmInvoiceMultiTypeNew frmvch = new frmInvoiceMultiTypeNew();
                frmvch.SectionName = "InvoiceAgencyList";
                // ShowDialog blocks until the dialog closes. When the returned item array is
                // empty, the method returns without opening a viewer.
                frmvch.ShowDialog();
                itemType = frmvch.item;
                rptid = frmvch.Ids;
                ReportNameInvoice = frmvch.ReportNameInvoice;
                if (itemType.Length == 0)
                {
                    return;
                }
                int itemcnt = itemType.Length;
                Int64[] menuId = new Int64[itemcnt];
                 menuId = frmvch.itemid;
                string bHead = "N";
                if (rbtnWithAdd.Checked == true)
                {
                    bHead = "Y";
                }
                else if (rbtnWithoutAdd.Checked == true)
                {
                    bHead = "N";
                }

                ABM_6.Reports.Master.rptViewer rptview = new Reports.Master.rptViewer();

                // The first report name always goes to the first viewer. rptname takes the second
                // name when there is one, so the two names match only when the dialog returned a
                // single name or two equal names, and in that case one viewer is shown.
                rptview.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                string rptname = ReportNameInvoice[0].ToString() + ".rpt";
                if (ReportNameInvoice.Length > 1)
                {
                    rptname = ReportNameInvoice[1].ToString() + ".rpt";
                }

                if (rptname == rptview.ReportName)
                {
                    rptview.ReportPath = Program.oGlobal.RptPath;
                    rptview.DirectPrint = "F";
                    string max = INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "MaxCounter1", "20");
                    rptview.ParameterList = new List<Weldano.AmisysItem>
                    {         new Weldano.AmisysItem("HeaderVisible", 0, bHead, 0d),
                        new Weldano.AmisysItem("FooterName",0, Program.CmpName, 0d),
                        new Weldano.AmisysItem("DMFactor", 0, max, 0d),
                        new Weldano.AmisysItem("strIds1", 0, strid, 0d)
                    };
                    rptview.Show();
                }
                else
                {
                    // With two different names, the first viewer gets only strIds1. A fresh viewer
                    // is then built for the second report, and it also receives the dialog's Ids
                    // string as strIds2, so two windows open one after the other.
                    rptview.ReportPath = Program.oGlobal.RptPath;
                    string max = INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "MaxCounter1", "20");
                    rptview.ParameterList = new List<Weldano.AmisysItem>
                    {         new Weldano.AmisysItem("HeaderVisible", 0, bHead, 0d),
                        new Weldano.AmisysItem("FooterName",0, Program.CmpName, 0d),
                        new Weldano.AmisysItem("DMFactor", 0, max, 0d),
                        new Weldano.AmisysItem("strIds1", 0, strid, 0d)
                    };
                    rptview.Show();

                    rptview = new Reports.Master.rptViewer();
                    rptview.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                    rptview.ReportPath = Program.oGlobal.RptPath;
                    rptview.DirectPrint = "F";
                    max = INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "MaxCounter1", "20");
                    rptview.ParameterList = new List<Weldano.AmisysItem>
                    {         new Weldano.AmisysItem("HeaderVisible", 0, bHead, 0d),
                        new Weldano.AmisysItem("FooterName",0, Program.CmpName, 0d),
                        new Weldano.AmisysItem("DMFactor", 0, max, 0d),
                        new Weldano.AmisysItem("strIds1", 0, strid, 0d),
                        new Weldano.AmisysItem("strIds2", 0, rptid, 0d)
                   };
                    rptview.Show();
                }
            }
        }

        /// <summary>
        /// Prints the invoice list, covering letter, agentwise, transport and signature lists from
        /// the checked rows. Unlike print_Invoice, it walks every row and skips hidden ones. The
        /// ids reach the report as a comma string in strIds1, and a period line and a filter
        /// summary become the Header and SubHeader parameters.
        /// </summary>
        public void Invoice_ListNew()
        {
            try
            {

                DateTime myFrom = amPeriod.FromDate;

                DateTime myto = amPeriod.ToDate;

                int Count = dataGridView1.Rows.Count - 1;
                int cnt = 0;
                Int64[] listSelId = new Int64[Count];
                List<Int64> SelRows = new List<Int64>();
                string strid = "";
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        Int64 value = 0;
                        // A ticked row that is hidden is passed over without being counted, so cnt
                        // and strid reflect only rows that are currently visible, for example
                        // those left after a grid filter.
                        if (dataGridView1.Rows[i].Visible)
                        {
                            value = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            listSelId[cnt] = value;
                            strid = strid + value.ToString() + ",";
                            cnt += 1;
                        }

                    }

                }

                // When no visible row is ticked, the method warns and returns before the trailing
                // comma is trimmed. This keeps Substring from being called with a length of -1 on
                // an empty string.
                if (cnt <= 0)
                {

                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else
                {
                    strid = strid.Substring(0, strid.Length - 1);
                    // HeaderVisible starts as Y and stays Y when neither radio button is checked.
                    // rbtnWithoutAdd is tested last, so N wins if both were somehow checked.
                    string bHead = "Y";
                    if (rbtnWithAdd.Checked == true)
                    {
                        bHead = "Y";
                    }
                    if (rbtnWithoutAdd.Checked == true)
                    {
                        bHead = "N";
                    }
                    // This file name is kept only when the combo text matches none of the cases
                    // below. Every caller in btnPrintNew_Click passes one of the listed texts.
                    string ReportName = "TransportStatementListNew.rpt";

                    if (cmbPrintList.Text == "InvoiceList")
                    {
                        ReportName = "InvoiceAgencyList1.Rpt";

                        // For InvoiceList, any customer or supplier selection switches from the
                        // general list to a customer-specific or supplier-specific version.
                        if (alstCustParty.SelId != 0 || alstSupplierParty.SelId != 0 || alstCustomer.SelId != 0 || alstSupplier1.SelId != 0)
                        {

                            // && binds tighter than ||, so this condition reads: alstCustParty is
                            // set, or alstCustomer is set with both supplier lists clear. A
                            // customer-party selection therefore picks the customer report even
                            // when a supplier is also chosen.
                            if (alstCustParty.SelId != 0 || alstCustomer.SelId != 0 && alstSupplierParty.SelId == 0 && alstSupplier1.SelId == 0)
                            {
                                ReportName = "InvoiceAgencyListCust1.Rpt";
                            }

                            // The supplier check runs after the customer one and overwrites its
                            // result when true. With alstCustParty and alstSupplierParty both set,
                            // the first test gives InvoiceAgencyListCust1.Rpt and this one
                            // replaces it with InvoiceAgencyListSupp1.Rpt. With only alstCustomer
                            // and alstSupplier1 set, neither test holds and InvoiceAgencyList1.Rpt
                            // stays.
                            if (alstSupplierParty.SelId != 0 || alstSupplier1.SelId != 0 && alstCustParty.SelId == 0 && alstCustomer.SelId == 0)
                            {

                                ReportName = "InvoiceAgencyListSupp1.Rpt";
                            }


                        }

                    }
                    else if (cmbPrintList.Text == "Coverting Letter")
                    {
                        ReportName = "CoveringLetter1.rpt";
                    }
                    else if (cmbPrintList.Text == "Agentwise List")
                    {
                        ReportName = "LetterForLRNew1.rpt";
                    }
                    else if (cmbPrintList.Text == "Transport")
                    {
                        ReportName = "TransportStatementList1.rpt";
                    }
                    else if (cmbPrintList.Text == "InvoiceList-Signature")
                    {
                        ReportName = "rptInvoiceAgencyListSignature.rpt";
                    }




                    // SubHeader lists each active filter as a labelled segment, in this order:
                    // customer, customer party, supplier, supplier party, agent, transport, city.
                    // With customer A and city B it becomes " Cust - A  City - B".
                    string Headers = "";
                    if (alstCustomer.SelId > 0)
                    {
                        Headers = Headers + " Cust - " + alstCustomer.SelText;
                    }
                    if (alstCustParty.SelId > 0)
                    {
                        Headers = Headers + "  Cust - " + alstCustParty.SelText;
                    }
                    if (alstSupplier1.SelId > 0)
                    {
                        Headers = Headers + "  Supp - " + alstSupplier1.SelText;
                    }
                    if (alstSupplierParty.SelId > 0)
                    {
                        Headers = Headers + "  Supp - " + alstSupplierParty.SelText;
                    }
                    if (alstAgent.SelId > 0)
                    {
                        Headers = Headers + "  Agent - " + alstAgent.SelText;
                    }

                    if (txtTransport.Text != "")
                    {
                        Headers = Headers + "  Transport - " + txtTransport.Text.ToString();
                    }
                    if (txtCity.Text != "")
                    {
                        Headers = Headers + "  City - " + txtCity.Text.ToString();
                    }


                    ABM_6.Reports.Master.rptViewer rptview = new Reports.Master.rptViewer();
                    rptview.ReportName = ReportName;



                    // Both ends of the amPeriod range are written in the current culture's short
                    // date format.
                    string header1 = "From :  " + myFrom.ToShortDateString() + "   To :  " + myto.ToShortDateString();
                    rptview.ReportPath = Program.oGlobal.RptPath;
                    rptview.ParameterList = new List<Weldano.AmisysItem>
                    {         new Weldano.AmisysItem("HeaderVisible", 0, bHead, 0d),
                        new Weldano.AmisysItem("FooterName",0, Program.CmpName, 0d), new Weldano.AmisysItem("Header", 0, header1, 0d), new Weldano.AmisysItem("SubHeader", 0, Headers, 0d),new Weldano.AmisysItem("strIds1", 0, strid, 0d)
                    };


                    rptview.Show();

                    // After the viewer opens, the select-all box is cleared and 0 is written into
                    // every row's tick cell, so the next print starts with nothing selected.
                    chkSelectAll.Checked = false;
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }

                }
            }
            catch (Exception ex)
            {
                // Failures in row reading, report choice or viewer setup are caught and logged
                // here, so they do not reach the dispatcher's own catch.
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Prints a customer due list for the checked, visible rows, selecting rows the same way as
        /// Invoice_ListNew. Only HeaderVisible, fixed at Y, and the ids are passed, with the ids
        /// under the name StrIds rather than strIds1. No period line or filter text reaches this
        /// report.
        /// </summary>
        private void Print_CustDueList()
        {
            try
            {

                int Count = dataGridView1.Rows.Count - 1;
                DateTime myFrom = amPeriod.FromDate;
                DateTime myto = amPeriod.ToDate;
                int cnt = 0;
                Int64[] listSelId = new Int64[Count];
                string strid = "";
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        Int64 value = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            value = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            listSelId[cnt] = value;
                            strid = strid + value.ToString() + ",";
                            cnt += 1;
                        }

                    }

                }

                if (cnt <= 0)
                {

                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                else
                {
                    strid = strid.Substring(0, strid.Length - 1);
                    string bHead = "Y";
                    bHead = "Y";
                    ABM_6.Reports.Master.rptViewer rptview = new Reports.Master.rptViewer();
                    // Cust-DueListNew and Cust-DueListTotal each have their own file. Any other
                    // text, which from btnPrintNew_Click means Cust-DueListNew1, uses
                    // CustomerDueListNew2.rpt.
                    if (cmbPrintList.Text == "Cust-DueListNew")
                    {

                        rptview.ReportName = "CustomerDueListNew1.rpt";
                    }
                    else if (cmbPrintList.Text == "Cust-DueListTotal")
                    {

                        rptview.ReportName = "CustomerDueListTotal.rpt";
                    }

                    else
                    {

                        rptview.ReportName = "CustomerDueListNew2.rpt";
                    }

                    string header1 = "From :  " + myFrom.ToShortDateString() + "   To :  " + myto.ToShortDateString();
                    rptview.ReportPath = Program.oGlobal.RptPath;
                    rptview.DirectPrint = "F";
                    rptview.ParameterList = new List<Weldano.AmisysItem>
                    {         new Weldano.AmisysItem("HeaderVisible", 0, bHead, 0d),
                         new Weldano.AmisysItem("StrIds", 0, strid, 0d)
                    };

                    rptview.Show();

                    chkSelectAll.Checked = false;
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints a supplier due list for the checked, visible rows. It uses the same selection and
        /// reset steps as Print_CustDueList and adds a PymtDaysFlag parameter.
        /// </summary>
        private void Print_SuppDueList()
        {
            try
            {

                int Count = dataGridView1.Rows.Count - 1;
                DateTime myFrom = amPeriod.FromDate;
                DateTime myto = amPeriod.ToDate;
                int cnt = 0;
                Int64[] listSelId = new Int64[Count];
                string strid = "";
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        Int64 value = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            value = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            listSelId[cnt] = value;
                            strid = strid + value.ToString() + ",";
                            cnt += 1;
                        }

                    }

                }

                if (cnt <= 0)
                {

                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                else
                {
                    strid = strid.Substring(0, strid.Length - 1);
                    string bHead = "Y";
                    bHead = "Y";

                    // PymtDaysFlag is Y when chkWithPymtDays is ticked and N otherwise, and it is
                    // passed as text like the other flags.
                    string paymDayFlag = "N";
                    if (chkWithPymtDays.Checked == true)
                    {
                        paymDayFlag = "Y";
                    }
                    else
                    {
                        paymDayFlag = "N";
                    }

                    ABM_6.Reports.Master.rptViewer rptview = new Reports.Master.rptViewer();
                    // Only Supp-DueListTotal uses the total report. Supp-DueListNew and any other
                    // text get rptSupplierDueListA.rpt.
                    if (cmbPrintList.Text == "Supp-DueListTotal")
                    {

                        rptview.ReportName = "SupplierDueListTotal.rpt";
                    }
                    else
                    {
                        rptview.ReportName = "rptSupplierDueListA.rpt";
                    }

                    string header1 = "From :  " + myFrom.ToShortDateString() + "   To :  " + myto.ToShortDateString();
                    rptview.ReportPath = Program.oGlobal.RptPath;
                    rptview.DirectPrint = "F";
                    rptview.ParameterList = new List<Weldano.AmisysItem>
                    {         new Weldano.AmisysItem("HeaderVisible", 0, bHead, 0d),
                         new Weldano.AmisysItem("StrIds", 0, strid, 0d),
                         new Weldano.AmisysItem("PymtDaysFlag", 0, paymDayFlag, 0d)
                    };
                    rptview.Show();

                    chkSelectAll.Checked = false;
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints rptAgentWiseDueListA.rpt and shares the supplier list's row selection,
        /// payment-days flag and parameter names. It has a single report with no choice based on
        /// the combo text.
        /// </summary>
        private void Print_AgentDueList()
        {
            try
            {

                int Count = dataGridView1.Rows.Count - 1;
                DateTime myFrom = amPeriod.FromDate;
                DateTime myto = amPeriod.ToDate;
                int cnt = 0;
                Int64[] listSelId = new Int64[Count];
                string strid = "";
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        Int64 value = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            value = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            listSelId[cnt] = value;
                            strid = strid + value.ToString() + ",";
                            cnt += 1;
                        }

                    }

                }

                if (cnt <= 0)
                {

                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                else
                {
                    strid = strid.Substring(0, strid.Length - 1);
                    string bHead = "Y";
                    bHead = "Y";

                    string paymDayFlag = "N";
                    if (chkWithPymtDays.Checked == true)
                    {
                        paymDayFlag = "Y";
                    }
                    else
                    {
                        paymDayFlag = "N";
                    }

                    ABM_6.Reports.Master.rptViewer rptview = new Reports.Master.rptViewer();

                    rptview.ReportName = "rptAgentWiseDueListA.rpt";

                    string header1 = "From :  " + myFrom.ToShortDateString() + "   To :  " + myto.ToShortDateString();
                    rptview.ReportPath = Program.oGlobal.RptPath;
                    rptview.DirectPrint = "F";
                    rptview.ParameterList = new List<Weldano.AmisysItem>
                    {         new Weldano.AmisysItem("HeaderVisible", 0, bHead, 0d),
                         new Weldano.AmisysItem("StrIds", 0, strid, 0d),
                         new Weldano.AmisysItem("PymtDaysFlag", 0, paymDayFlag, 0d)
                    };
                    rptview.Show();

                    chkSelectAll.Checked = false;
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints InvoiceListDetailAgencyNew.rpt for the checked, visible rows, with the header
        /// flag taken from the radio buttons as in Invoice_ListNew. Only HeaderVisible and strIds1
        /// are passed, so no period or filter line reaches this report.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {

                string strid = "";
                int Count = dataGridView1.Rows.Count - 1;
                DateTime myFrom = amPeriod.FromDate;
                DateTime myto = amPeriod.ToDate;
                int cnt = 0;
                Int64[] listSelId = new Int64[Count];
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        Int64 value = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            value = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strid = strid + value.ToString() + ",";
                            listSelId[cnt] = value;
                            cnt += 1;
                        }

                    }

                }

                if (cnt <= 0)
                {

                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                else
                {
                    // cnt is above zero here, so strid already ends in a comma, and the length
                    // check only guards the trim.
                    if (strid.Length > 0)
                    {
                        strid = strid.Substring(0, strid.Length - 1);
                    }
                    string bHead = "Y";
                    if (rbtnWithAdd.Checked == true)
                    {
                        bHead = "Y";
                    }
                    if (rbtnWithoutAdd.Checked == true)
                    {
                        bHead = "N";
                    }


                    string header1 = "From :  " + myFrom.ToShortDateString() + "   To :  " + myto.ToShortDateString();
                    ABM_6.Reports.Master.rptViewer rptview = new Reports.Master.rptViewer();
                    rptview.ReportName = "InvoiceListDetailAgencyNew.rpt";

                    rptview.ReportPath = Program.oGlobal.RptPath;
                    rptview.ParameterList = new List<Weldano.AmisysItem>
                    {         new Weldano.AmisysItem("HeaderVisible", 0, bHead, 0d), new Weldano.AmisysItem("strIds1", 0, strid, 0d)
                    };

                    rptview.Show();

                    chkSelectAll.Checked = false;
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sends SMS messages for the grid's current row. The frmsms dialog returns two pairs of
        /// parallel arrays: items with their descriptions for the party, and items with their
        /// descriptions for the agent. Each L.R. or Due item calls the matching send method with
        /// the description at the same index.
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            try
            {

                DataGridViewRow dgvr = new DataGridViewRow();
                // The current row's index is stored in the form field intRow. A row whose IM_Id
                // cell is null ends the handler before the dialog opens.
                dgvr = dataGridView1.CurrentRow;
                intRow = dgvr.Index;

                if (dataGridView1["IM_Id", intRow].Value == null)
                {
                    return;
                }
                string[] retItem; string[] retItemAgent; string[] retDescription; string[] retDescriptionAgent;

                frmsms frmvch = new frmsms();
                Boolean IsSMSalert = false;

                frmvch.ShowDialog();
                retItem = frmvch.Item;
                retDescription = frmvch.SMSDescription;
                retItemAgent = frmvch.ItemA;
                retDescriptionAgent = frmvch.SMSAgentDescriptionAgent;

                // A null item array skips the party loop, and items other than L.R. and Due are
                // ignored. The description array is read at the same index as the item array, so
                // it must be at least as long.
                if (retItem != null)
                {
                    if (retItem.Length > 0)
                    {
                        for (int x = 0; x < retItem.Length; x++)
                        {
                            if (retItem[x] == "L.R.")
                            {
                                // A true result from any send ends the whole handler, so later
                                // party items and the entire agent list are skipped. A false
                                // result moves on to the next item.
                                IsSMSalert = sendSMS_LRNo(retDescription[x]);
                                if (IsSMSalert == true)
                                {
                                    return;
                                }
                            }
                            else if (retItem[x] == "Due")
                            {
                                IsSMSalert = sendSMS_Due(retDescription[x]);
                                if (IsSMSalert == true)
                                {
                                    return;
                                }
                            }

                        }
                    }
                }
                // The agent arrays are reached only when no party send returned true. They follow
                // the same rules, using the agent send methods.
                if (retItemAgent != null)
                {
                    if (retItemAgent.Length > 0)
                    {
                        for (int x = 0; x < retItemAgent.Length; x++)
                        {
                            if (retItemAgent[x] == "L.R.")
                            {
                                IsSMSalert = sendSMS_LRNo_Agent(retDescriptionAgent[x]);
                                if (IsSMSalert == true)
                                {
                                    return;
                                }


                            }
                            else if (retItemAgent[x] == "Due")
                            {
                                IsSMSalert = sendSMS_Due_Agent(retDescriptionAgent[x]);
                                if (IsSMSalert == true)
                                {
                                    return;
                                }
                            }


                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the dialog or the send methods are reported and logged here, as
                // is a null current row. They use the same format as the print handlers.
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
