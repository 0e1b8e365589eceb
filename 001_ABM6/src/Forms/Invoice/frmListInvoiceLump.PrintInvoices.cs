/*
 * Prints invoices, challans, packing slips and transport slips for the invoice list grid, and
 * builds customer SMS text from the same selection. Column 0 of dataGridView1 holds the row
 * checkboxes, and each action reads the IM_Id of the checked rows. Printing calls
 * Program.ObjInvoiceDL to delete and then insert report rows. It then either sends a .rpt report
 * straight to the printer or opens rptViewerCustomer when chkPrintPreview is checked. The SMS
 * methods join the selected ids into a comma list, fetch invoices with a parallel list of customer
 * accounts and expand @-tokens in a template for each invoice. Each non-empty method catches
 * exceptions, shows the formatted message and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Invoice.Defination;
using ABM6_Invoice;
using System.Linq;
using System.IO;
using ABM6_Account;
using System.Reflection;
using ABM_6.Reports.Master;
using ClassLibrary1;

namespace ABM_6.Forms.Invoice
{
    public partial class frmListInvoiceLump : Form
    {
        #region Events

        /// <summary>
        /// Prints the checked invoices through Read_InvoiceData_ToPrintNew, then clears every row
        /// checkbox and the select-all box so the next print starts with nothing selected.
        /// </summary>
        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {
            try
            {
                // The print step reads the checkbox column, so the reset below must run after it.
                // If it ran first, nothing would be selected and the print would stop at its
                // "select any invoice" warning.
                Read_InvoiceData_ToPrintNew("Invoice");
                int intRowCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked= false;
                for (int i = 0; i < intRowCount; i++)
                {
                    // Setting the cell to 0 unchecks it, because the print methods test the cell
                    // with Convert.ToBoolean and 0 converts to false.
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
        /// Older variant of Read_InvoiceData_ToPrintNew. It takes checked rows whether or not they
        /// are visible, and for invoices it prints one report per chosen copy type, passing that
        /// type as the second report parameter. The other print flags follow the same
        /// insert-then-print path as the main method.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew1(string PrintFlag)
        {
            #region Local Variable Declaration
            int intRecCount;    // GRID ROW COUNT VARIABLE
            string originalCopy = "";
            string ReportName = "";
            List<long> gvids = new List<long>();
            #endregion
            try
            {
                intRecCount = dataGridView1.Rows.Count;
                DataGridViewRow gridRow = new DataGridViewRow();

                // CurrentRow is read before anything else, so with no current row the Index access
                // throws and the catch block reports it before any data is touched.
                gridRow = dataGridView1.CurrentRow;
                intRow = gridRow.Index;

                int j = 0;
                while (j < intRecCount)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value))
                    {
                        gvids.Add(long.Parse(dataGridView1["IM_Id", j].Value.ToString()));
                    }
                    else
                    {
                        // For every unchecked row, this branch stores the IM_Id of the current row
                        // (not row j) in the GvId field. It overwrites the same value on each
                        // pass.
                        GvId = Convert.ToInt64(dataGridView1["IM_Id", gridRow.Index].Value.ToString());                      
                    }
                    j = j + 1;
                }
                int intToPrint = gvids.Count;
                if (intToPrint == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return; 
                }
                // Runs once per print, before the dialog and before any
                // InsertData_FromInvoice_ToRptInvoice call in the loop below.
                int Delete_id = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice objinvInvoice = new ABM6_Invoice.Defination.Invoice();
                var InvoiceType = 'T';
                // The InvTypeOption value under DBSalesInvoiceList in the company INI decides
                // whether the copy-type dialog is shown. Only the exact value "T" shows it.
                var a = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "").ToString();
                if (PrintFlag == "Invoice")
                {
                    if (a.ToString() == "T")
                    {
                        var frmInvoiceType = new frmInvoiceMultiTypeNew();
                        frmInvoiceType.ShowDialog();
                        itemType = frmInvoiceType.item;
                        ReportNameInvoice = frmInvoiceType.ReportNameInvoice;
                        // An empty selection in the dialog ends the print. This happens after the
                        // delete call above has already run.
                        if (itemType.Length == 0) { return; }
                    }
                    else
                    {
                    }
                }
                else
                {
                    // Challan, Transport and Packing Slip prints insert a single row per invoice
                    // labelled "Original".
                    Originaldup = "Original";
                }
                int int_ToPrint;
                int_ToPrint = 0;
                while (int_ToPrint < intToPrint)
                {
                    var withRate = "";
                    long gid = long.Parse(gvids[int_ToPrint].ToString());
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        // withRate is "False" only for a Challan or Packing Slip with chkwithRate
                        // unchecked. In every other case it stays an empty string.
                        if (!chkwithRate.Checked) { withRate = "False"; }
                    }
                    // The 'T' set above is replaced on every pass, so the value sent to the insert
                    // is 'Y' or 'N' from chkWithAddress.
                    if (chkWithAddress.Checked)
                        InvoiceType = 'Y';
                    else
                        InvoiceType = 'N';
                    if (PrintFlag == "Invoice")
                    {
                        // One insert per copy type for each invoice. For example, 2 selected
                        // invoices with 3 chosen types give 6 inserted rows.
                        for (int flg = 0; flg < itemType.Length; flg++)
                        {
                            Originaldup = itemType[flg].ToString();

                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(gid, Originaldup, withRate, PrintFlag, InvoiceType);
                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(gid, Originaldup, withRate, PrintFlag, InvoiceType);
                    }
                    int_ToPrint = int_ToPrint + 1;
                }
                if (intToPrint != 0)
                {
                    var objViewer = new rptViewerCustomer();

                    objViewer.ReportPath = Program.oGlobal.RptPath;
                    objViewer.ParameterFieldCount = 3;
                    // Only param[0] (the machine id) is filled here. The invoice branch below also
                    // fills param[1].
                    string[] param = new string[10];
                    param[0] = Program.oGlobal.MacId.ToString();
                    if (PrintFlag == "Challan")
                    {
                        objViewer.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                        if (!chkPrintPreview.Checked)
                        {
                            rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, param);
                        }
                        else if (chkPrintPreview.Checked)
                        {
                            objViewer.item[0] = Program.oGlobal.MacId.ToString();
                            objViewer.Show();
                        }
                    }
                    else if (PrintFlag == "Transport")
                    {
                        objViewer.ReportName = "Transport.rpt";
                        ReportName = "Transport.rpt";
                        if (!chkPrintPreview.Checked)
                        {
                            rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, param);
                        }
                        else if (chkPrintPreview.Checked)
                        {
                            objViewer.item[0] = Program.oGlobal.MacId.ToString();
                            objViewer.Show();
                        }
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        objViewer.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                        if (!chkPrintPreview.Checked)
                        {
                            // Packing Slip passes 2 as the parameter count where Challan and
                            // Transport pass 3. Both slips use ChallanNew.rpt.
                            rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 2, param);
                        }
                        else if (chkPrintPreview.Checked)
                        {
                            objViewer.item[0] = Program.oGlobal.MacId.ToString();
                            objViewer.Show();
                        }
                    }
                    else
                    {
                        // Prints one report per entry in ReportNameInvoice and pairs entry i with
                        // itemType[i]. The two arrays must be the same length and in the same
                        // order, or the index throws and the catch block reports it.
                        for (int i = 0; ReportNameInvoice.Length > i; i++)
                        {
                            // A new viewer is created for each report, so in preview mode each
                            // copy type opens its own window.
                            objViewer = new rptViewerCustomer();

                            objViewer.ReportName = ReportNameInvoice[i].ToString() + ".rpt";
                            ReportName = ReportNameInvoice[i].ToString() + ".rpt";
                            objViewer.ReportPath = Program.oGlobal.RptPath;
                            objViewer.ParameterFieldCount = 3;
                            if (!chkPrintPreview.Checked)
                            {
                                param[0] = Program.oGlobal.MacId.ToString();
                                param[1] = itemType[i].ToString();
                                rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, param);
                            }
                            else if (chkPrintPreview.Checked)
                            {
                                objViewer.item[0] = Program.oGlobal.MacId.ToString();
                                objViewer.item[1] = itemType[i].ToString();
                                objViewer.Show();
                            }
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
        /// Main print path used by the buttons. It gathers the checked rows that are visible and
        /// fills the report rows for each invoice (once per copy type for invoices). It then prints
        /// or previews a single report whose name depends on PrintFlag.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            int intRecCount;    // GRID ROW COUNT VARIABLE
            string originalCopy = "";
            string ReportName = "";
            List<long> gvids = new List<long>();
            try
            {
                intRecCount = dataGridView1.Rows.Count;

                for (int j = 0; j < intRecCount; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value))
                    {
                        // Hidden rows are skipped even when checked, so rows filtered out of view
                        // are not printed.
                        if (dataGridView1.Rows[j].Visible) 
                        {
                        gvids.Add(long.Parse(dataGridView1["IM_Id", j].Value.ToString()));
                        }
                    }
                    else
                    {

                    }
                }
                int intToPrint = gvids.Count;
                if (intToPrint == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The delete call runs once per print, before the dialog and before any insert.
                // Cancelling the dialog below therefore still leaves it done.
                int Delete_id = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice objinvInvoice = new ABM6_Invoice.Defination.Invoice();
                var InvoiceType = 'T';
                var a = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "").ToString();
                if (PrintFlag == "Invoice")
                {
                    if (a.ToString() == "T")
                    {
                        var frmInvoiceType = new frmInvoiceMultiTypeNew();
                        frmInvoiceType.ShowDialog();
                        // itemType and ReportNameInvoice are form fields. When InvTypeOption is
                        // not "T", the values from an earlier dialog in this form are reused. If
                        // the dialog was never shown, reading itemType.Length fails and the catch
                        // block reports it.
                        itemType = frmInvoiceType.item;
                        ReportNameInvoice = frmInvoiceType.ReportNameInvoice;
                        if (itemType.Length == 0) { return; }
                    }
                    else
                    {
                    }
                }
                else
                {
                    Originaldup = "Original";
                }
                // For example, with PrintFlag "Challan", 3 selected invoices and chkwithRate
                // unchecked, this loop makes 3 inserts with ("Original", "False", "Challan", 'Y'
                // or 'N').
                for (int j = 0; j < intToPrint; j++)
                {
                    var withRate = "";
                    long gid = long.Parse(gvids[j].ToString());
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (!chkwithRate.Checked) { withRate = "False"; }
                    }
                    if (chkWithAddress.Checked)
                        InvoiceType = 'Y';
                    else
                        InvoiceType = 'N';
                    if (PrintFlag == "Invoice")
                    {
                        // Each copy type becomes the Originaldup value of its own insert, so an
                        // invoice appears once per chosen type in the report data.
                        for (int flg = 0; flg < itemType.Length; flg++)
                        {
                            Originaldup = itemType[flg].ToString();

                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(gid, Originaldup, withRate, PrintFlag, InvoiceType);
                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(gid, Originaldup, withRate, PrintFlag, InvoiceType);
                    }
                }

                var objViewer = new rptViewerCustomer();

                if (intToPrint != 0)
                {

                    // Challan and Packing Slip share ChallanNew.rpt, and Transport uses
                    // Transport.rpt. Any other flag takes the first ReportNameInvoice entry plus
                    // ".rpt", so only one invoice layout is printed even when several copy types
                    // were inserted.
                    if (PrintFlag == "Challan")
                    {
                        objViewer.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        objViewer.ReportName = "Transport.rpt";
                        ReportName = "Transport.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        objViewer.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                    }
                    else
                    {
                        objViewer.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                        ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                    }
                    objViewer.ReportPath = Program.oGlobal.RptPath;
                    objViewer.ParameterFieldCount = 3;
                    if (PrintFlag == "Invoice")
                    {
                        // ExportFlag is read from DBSalesInvoiceList in the company INI only for
                        // invoices, with "F" as the default when the key is absent.
                        objViewer.ExportFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "ExportFlag", "F");
                    }
                    string[] param = new string[10];
                    param[0] = Program.oGlobal.MacId.ToString();
                    if (!chkPrintPreview.Checked)
                    {
                        // Direct printing sends parameter count 3 for every flag here, with only
                        // param[0] filled.
                        rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, param);
                    }
                    else if (chkPrintPreview.Checked)
                    {
                        // Preview passes the machine id as the viewer's first item. The viewer is
                        // shown modeless, so this method returns while it is open.
                        objViewer.item[0] = Program.oGlobal.MacId.ToString();
                        objViewer.Show();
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
        /// Restricts the lower amount filter to a decimal number through KeyPressValidation.
        /// </summary>
        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountFrom, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same decimal-only rule as txtAmountFrom, applied to the upper amount filter.
        /// </summary>
        private void txtAmountTo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountTo, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Accepts digits and backspace (char 8), plus a single '.' while the box has none. Setting
        /// e.Handled to true drops the key.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // For example, in "12.5" a typed '.' is rejected but '7' and backspace pass. In
                // "125" a '.' passes once. The check reads the current text, so replacing a
                // selected '.' still counts as text that contains one.
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        

        /// <summary>
        /// Every change to the transport filter reloads the grid, once per keystroke.
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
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

        private void cmbInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Chooses an action from the text of cmbPrintList. InvoiceList, CustomerWiseSummary,
        /// AgentWiseSummary and any text with no matching branch do nothing.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow gridRow = new DataGridViewRow();

                // CurrentRow is read first and its index is stored in intRow. With no current row
                // this throws, and no action runs.
                gridRow = dataGridView1.CurrentRow;
                intRow = gridRow.Index;
                var PrintType = cmbPrintList.Text.ToString();
              
                if (PrintType == "Invoice")
                {
                    btnPrint_Click1(sender, e);
                }
                else if (PrintType == "InvoiceList" || PrintType == "CustomerWiseSummary" || PrintType == "AgentWiseSummary")
                {
                }
                else if (PrintType == "InvoiceDetail")
                {
                    Print_InvoiceListdetail();
                }
                else if (PrintType == "Cust Due List")
                {
                    // "Cust Due List" and "CustWise Outstanding" both go to btnInvoiceList1_Click,
                    // which receives the same sender and arguments.
                    btnInvoiceList1_Click(sender, e);
                }
                else if (PrintType == "CustWise Outstanding")
                {
                    btnInvoiceList1_Click(sender, e);
                }
                else if (PrintType == "Delivery Challan")
                {
                    btnChalln_Click(sender, e);
                }
                else if (PrintType == "Transport"  )
                {
                    btnTransport_Click(sender, e);
                }
                else if (PrintType == "Packing Slip")
                {
                    btnPackingSlip_Click(sender, e);
                }
                else if (PrintType == "Agent Due List")
                {
                     btnAgenDuelist_Click(sender, e);
                }
                else if (PrintType == "AgentWise OutStanding")
                {
                   Print_AgentWiseOutstanding();
                }
                else if (PrintType == "AgentWise CustList" )
                {
                    // "AgentWise CustList" and "Agent Summary" both call
                    // Print_AgentWiseCustSumary.
                    Print_AgentWiseCustSumary();
                }
                else if (PrintType == "Agent Summary")
                {
                    Print_AgentWiseCustSumary();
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
        /// Writes one CSV file per selected invoice into the SMS folder under the application base
        /// directory. Each file holds a single line: the customer's Mobile1 number, a comma and the
        /// expanded message. With no checked rows it does nothing and shows no message.
        /// </summary>
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            try
            {
                #region Local Variable Declaration
                int intRecCount; //GRID ROW COUNT VARIABLE
                string sIMID = "";
                int iCount = 0;
                long gvids = 0;
                List<ABM6_Account.Account> cus = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> inv = new List<ABM6_Invoice.Defination.Invoice>();
                #endregion

                intRecCount = dataGridView1.Rows.Count;

                for (int intRow = 0; intRow < intRecCount; intRow++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, intRow].Value))
                    {
                        gvids = 0;
                        gvids = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                        // The ids are joined with a trailing comma. For example, checked rows with
                        // IM_Id 12 and 40 give "12,40," and the trim below makes it "12,40".
                        sIMID = sIMID + gvids.ToString() + ",";
                        iCount = iCount + 1;

                    }
                }
                if (iCount > 0)
                {
                    sIMID = sIMID.Substring(0, sIMID.Length - 1);
                }
                else
                {
                    sIMID = "";
                }
                cus = new List<ABM6_Account.Account>();
                inv = new List<ABM6_Invoice.Defination.Invoice>();
                if (sIMID != "")
                {
                    // cus is filled through ref alongside inv. The loop reads cus[i] for inv[i],
                    // so it relies on the two lists lining up by index.
                    inv = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref cus, sIMID);
                    for (int i = 0; i < inv.Count; i++)
                    {

                        string SMSFormat = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";
                        // The template comes from key SMS1 in section SMS of the company INI. The
                        // hard-coded text is used only when that key is missing.
                        string SMSRegFormat = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", SMSFormat);
                        string SMSMsg = (cus[i]).AccDetails.Mobile1__AD_Mobile1.ToString() + ",";

                        bool pendingFormat = SMSRegFormat.Contains("@");
                        int j = 0;
                        // Each pass copies the text before the next '@' and then tries to resolve
                        // the token that starts there. With the default template, "Your bill no "
                        // is copied and "@Invno" becomes the invoice number plus a space. The text
                        // " dated " is then copied, and so on. The final "@Cmpname" has no space
                        // after it and is replaced by the company name.
                        while (pendingFormat == true)
                        {
                            string SMSToken = "";
                            int startIndex1 = SMSRegFormat.IndexOf("@");
                            SMSToken = SMSRegFormat.Substring(0, startIndex1);
                            SMSMsg = SMSMsg + SMSToken;
                            SMSRegFormat = SMSRegFormat.Substring(startIndex1);
                            // A token ends at the next space. The last token has no trailing
                            // space, so endIndex is -1 and only the exact "@Cmpname" tail is
                            // handled; any other unmatched token is copied as written.
                            int endIndex = SMSRegFormat.IndexOf(" ");
                            if (endIndex > 0)
                            {
                                // The token runs up to the first space and is compared exactly.
                                // Case matters: the code checks "@invamt" in lower case and
                                // "@Invno" in mixed case.
                                SMSToken = SMSRegFormat.Substring(0, endIndex);

                                if (SMSToken == "@Invno")
                                {
                                    SMSMsg = SMSMsg + (inv[i]).InvoiceNumber__IM_InvoiceNo.ToString() + " ";
                                    SMSRegFormat = SMSRegFormat.Substring(endIndex);
                                }
                                else if (SMSToken == "@Invdate")
                                {
                                    SMSMsg = SMSMsg + (inv[i]).Date__IM_Date.ToShortDateString() + " ";
                                    SMSRegFormat = SMSRegFormat.Substring(endIndex);
                                }
                                else if (SMSToken == "@invamt")
                                {
                                    SMSMsg = SMSMsg + (inv[i]).BillAmt__IM_BillAmt.ToString() + " ";
                                    SMSRegFormat = SMSRegFormat.Substring(endIndex);
                                }
                                // This catches "@Cmpname" only when it is the whole remainder at
                                // this point. Usually the remainder still begins with a space
                                // here, so the next pass handles it.
                                if (SMSRegFormat == "@Cmpname")
                                {
                                    SMSRegFormat = "";
                                    SMSMsg += Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (SMSRegFormat == "@Cmpname")
                                {
                                    SMSRegFormat = "";
                                    SMSMsg += Program.CmpName.ToString();
                                }
                            }
                            // An unrecognised token still starts with '@' here. It is copied as
                            // text and cut off so the loop moves forward. Without this step, the
                            // same '@' would be found on every pass and the loop would not end.
                            if (SMSRegFormat.StartsWith("@"))
                            {
                                SMSMsg = SMSMsg + (endIndex > 0 ? SMSRegFormat.Substring(0, endIndex) : SMSRegFormat);
                                SMSRegFormat = endIndex > 0 ? SMSRegFormat.Substring(endIndex) : "";
                            }
                            pendingFormat = SMSRegFormat.Contains("@");
                        }
                        // Whatever follows the last '@' token, such as trailing text, is added to
                        // the message.
                        SMSMsg += SMSRegFormat;

                        string messageFilePath = AppDomain.CurrentDomain.BaseDirectory;
                        // Outbox is created only together with SMS, on a run where SMS did not
                        // exist yet. The CSV files themselves are written into SMS.
                        if (!System.IO.Directory.Exists(messageFilePath + "\\SMS"))
                        {
                            System.IO.Directory.CreateDirectory(messageFilePath + "\\SMS");

                            if (!System.IO.Directory.Exists(messageFilePath + "\\SMS\\Outbox"))
                            {
                                System.IO.Directory.CreateDirectory(messageFilePath + "\\SMS\\Outbox");
                            }
                        }
                        // The stamp has the form yyyyMMdd_HHmmss, built from separate DateTime.Now
                        // reads with two-digit month, day, hour, minute and second.
                        string pendingFileName = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                        // The file name is CmpCode_stamp_InvNo.csv. Two invoices give separate
                        // files even within the same second because InvNo differs.
                        string pendingFile = messageFilePath + "SMS\\" + Program.CmpCode.ToString() + "_" + pendingFileName + "_" + (inv[i]).InvNo__IM_InvNo.ToString() + ".csv";
                        // FileMode.Create replaces any existing file with the same name. Closing
                        // the writer closes the underlying stream too.
                        FileStream fsPending = new FileStream(pendingFile, FileMode.Create, FileAccess.Write);
                        StreamWriter pendingstream = new StreamWriter(fsPending);
                        pendingstream.WriteLine(SMSMsg);
                        pendingstream.Close();
                    }
                    // Shown once after all files are written, and only when at least one invoice
                    // id was selected.
                    MessageBox.Show("Success......");

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbPrintList_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Payment days accept digits and backspace only, so no decimal point or sign can be typed.
        /// </summary>
        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPaymentDays_TextChanged(object sender, EventArgs e)
        {

        }

        private void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The grid reloads on a cash/credit change only while FilterFlag is "T". Otherwise
                // the selection just changes without a refresh.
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
        /// Expands a lorry-receipt template for each selected invoice and passes the text to
        /// Send_Message. It returns true when nothing is selected, when a customer has no CtMob1
        /// number, or when an exception occurs. It returns false after sending to every invoice.
        /// </summary>
        public bool sendSMS_LRNo(string SMSDesc)
        {
            try
            {
                bool isError = false;
                #region Local Variable Declaration
                int intRecCount; //GRID ROW COUNT VARIABLE
                string sIMID = "";
                int iCount = 0;
                long gvids = 0;
                List<ABM6_Account.Account> cus = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> inv = new List<ABM6_Invoice.Defination.Invoice>();
                #endregion

                intRecCount = dataGridView1.Rows.Count;

                for (int intRow = 0; intRow < intRecCount; intRow++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, intRow].Value))
                    {
                        gvids = 0;
                        gvids = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                        sIMID = sIMID + gvids.ToString() + ",";
                        iCount = iCount + 1;

                    }
                }
                if (iCount > 0)
                {
                    sIMID = sIMID.Substring(0, sIMID.Length - 1);
                }
                else
                {
                    sIMID = "";

                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // With no rows checked, the method warns and returns true without reading any
                    // invoices.
                    return true;
                }
                cus = new List<ABM6_Account.Account>();
                inv = new List<ABM6_Invoice.Defination.Invoice>();
                if (sIMID != "")
                {
                    // As in btnSendSMS_Click, cus[i] is read for inv[i], so the two lists must
                    // line up by index.
                    inv = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref cus, sIMID);
                    for (int i = 0; i < inv.Count; i++)
                    {

                        string SMSFormat = SMSDesc;
                        string SMSMsg = "";
                        string customerNumber = "";
                        // The number is taken from CtMob1, not the Mobile1 field used by the CSV
                        // export. Null and empty both count as missing.
                        if (cus[i].AccDetails.CtMob1__AD_CtMob1 != null && cus[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            customerNumber = cus[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (customerNumber == "")
                        {
                            MessageBox.Show("Enter Customer Number First");
                            isError = true;
                            // Stops at the first customer without a number. Earlier invoices in
                            // this loop have already been passed to Send_Message, and later ones
                            // are not processed.
                            return true;
                        }
                        bool pendingFormat = SMSFormat.Contains("@");
                        int j = 0;
                        while (pendingFormat == true)
                        {
                            string SMSToken = "";
                            int startIndex1 = SMSFormat.IndexOf("@");
                            SMSToken = SMSFormat.Substring(0, startIndex1);
                            SMSMsg += SMSToken;
                            SMSFormat = SMSFormat.Substring(startIndex1);
                            // Tokens are split on spaces and include their trailing dot
                            // ("@L.R.No.", "@LRDate."). A token written otherwise is copied as it
                            // stands.
                            int endIndex = SMSFormat.IndexOf(" ");
                            if (endIndex > 0)
                            {
                                SMSToken = SMSFormat.Substring(0, endIndex);

                                // "@trana" becomes the transport name followed by a space.
                                if (SMSToken == "@trana")
                                {
                                    SMSMsg = SMSMsg + (inv[i]).TransportName__IM_Transport.ToString() + " ";
                                    SMSFormat = SMSFormat.Substring(endIndex);
                                }
                                else if (SMSToken == "@L.R.No.")
                                {
                                    SMSMsg = SMSMsg + (inv[i]).LRNo__IM_LRNo.ToString() + ". ";
                                    SMSFormat = SMSFormat.Substring(endIndex);
                                }
                                else if (SMSToken == "@LRDate.")
                                {
                                    // The LR date is formatted as dd-MM-yy. Because the token
                                    // itself ends in a dot, ". " is written after the value.
                                    SMSMsg = SMSMsg + (inv[i]).LRDate__IM_LRDate.ToString("dd-MM-yy") + ". ";
                                    SMSFormat = SMSFormat.Substring(endIndex);
                                }
                                // After a token is consumed the remainder begins with a space. So
                                // a template ending "... @LRDate. @Cmpname." leaves " @Cmpname."
                                // here, which is matched with its leading space and replaced by "
                                // ~ " and the company name.
                                if (SMSFormat == " @Cmpname.")
                                {
                                    SMSFormat = "";
                                    SMSMsg += " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                // Reached when no space follows the '@'. The tail must be exactly
                                // "@Cmpname." with its dot; any other unmatched tail is copied as
                                // written.
                                if (SMSFormat == "@Cmpname.")
                                {
                                    SMSFormat = "";
                                    SMSMsg += " ~ " + Program.CmpName.ToString();
                                }
                            }
                            // An unrecognised token is copied as written and cut off so the next
                            // IndexOf("@") moves forward. Otherwise the loop would stop on the
                            // same token each time.
                            if (SMSFormat.StartsWith("@"))
                            {
                                SMSMsg = SMSMsg + (endIndex > 0 ? SMSFormat.Substring(0, endIndex) : SMSFormat);
                                SMSFormat = endIndex > 0 ? SMSFormat.Substring(endIndex) : "";
                            }
                            pendingFormat = SMSFormat.Contains("@");
                        }
                        SMSMsg += SMSFormat;
                        // The invoice's InvNo goes with the text and number, one call per invoice.
                        Send_Message(SMSMsg, customerNumber, (inv[i]).InvNo__IM_InvNo.ToString());
                    }
                }
                return isError;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        public bool sendSMS_Due(string SMSDesc)
        {
            try
            {
                #region Local Variable Declaration
                bool isError = false;
                int intRecCount; //GRID ROW COUNT VARIABLE
                string sIMID = "";
                int iCount = 0;
                long gvids = 0;
                List<ABM6_Account.Account> cus = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> inv = new List<ABM6_Invoice.Defination.Invoice>();
                #endregion

                intRecCount = dataGridView1.Rows.Count;

                for (int intRow = 0; intRow < intRecCount; intRow++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, intRow].Value))
                    {
                        gvids = 0;
                        gvids = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                        sIMID = sIMID + gvids.ToString() + ",";
                        iCount = iCount + 1;

                    }
                }
                if (iCount > 0)
                {
                    sIMID = sIMID.Substring(0, sIMID.Length - 1);
                }
                else
                {
                    sIMID = "";

                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                cus = new List<ABM6_Account.Account>();
                inv = new List<ABM6_Invoice.Defination.Invoice>();
                if (sIMID != "")
                {
                    inv = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref cus, sIMID);
                    for (int i = 0; i < inv.Count; i++)
                    {
                    string SMSFormat = SMSDesc;
                        string _SMSFormat = SMSDesc;

                        string SMSMsg = "";
                        string customerNumber = "";
                        if (cus[i].AccDetails.CtMob1__AD_CtMob1 != null && cus[i].AccDetails.CtMob1__AD_CtMob1.ToString()!="")
                        {
                            customerNumber = cus[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (customerNumber == "")
                        {
                            MessageBox.Show("Enter Customer Number First");
                            isError = true;
                            return true;
                        }
                        // The template is copied per invoice from SMSDesc, so each invoice starts
                        // from the full text.
                        bool pendingFormat = _SMSFormat.Contains("@");
                        int j = 0;
                        while (pendingFormat == true)
                        {
                            string SMSToken = "";
                            int startIndex1 = _SMSFormat.IndexOf("@");
                            SMSToken = _SMSFormat.Substring(0, startIndex1);
                            SMSMsg += SMSToken;
                            _SMSFormat = _SMSFormat.Substring(startIndex1);
                            int endIndex = _SMSFormat.IndexOf(" ");
                            if (endIndex > 0)
                            {
                                SMSToken = _SMSFormat.Substring(0, endIndex);

                                if (SMSToken == "@Invno")
                                {
                                    // The invoice number is written as Prefix, a hyphen and InvNo.
                                    // For example, prefix "A" with number 57 gives "A-57 ".
                                    SMSMsg = SMSMsg + (inv[i]).Prefix__IM_Prefix + "-"+ (inv[i]).InvNo__IM_InvNo.ToString() + " ";
                                    _SMSFormat = _SMSFormat.Substring(endIndex);
                                }
                                else if (SMSToken == "@Invdate")
                                {
                                    // The date gets no trailing space here, unlike the other
                                    // tokens. The space that follows "@Invdate" in the template
                                    // comes back when the remaining text is copied on the next
                                    // pass.
                                    SMSMsg = SMSMsg + (inv[i]).Date__IM_Date.ToString("dd-MM-yy");
                                    _SMSFormat = _SMSFormat.Substring(endIndex);
                                }
                                else if (SMSToken == "@invamt")
                                {
                                    SMSMsg = SMSMsg + (inv[i]).BillAmt__IM_BillAmt.ToString() + " ";
                                    _SMSFormat = _SMSFormat.Substring(endIndex);
                                }
                                if (_SMSFormat == "@Cmpname.")
                                {
                                    _SMSFormat = "";
                                    SMSMsg += " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                // The template must end with exactly "@Cmpname." including its
                                // dot. It becomes " ~ " and the company name. Any other unmatched
                                // tail goes through the copy step below.
                                if (_SMSFormat == "@Cmpname.")
                                {
                                    _SMSFormat = "";
                                    SMSMsg += " ~ " + Program.CmpName.ToString();
                                }
                            }
                            if (_SMSFormat.StartsWith("@"))
                            {
                                SMSMsg = SMSMsg + (endIndex > 0 ? _SMSFormat.Substring(0, endIndex) : _SMSFormat);
                                _SMSFormat = endIndex > 0 ? _SMSFormat.Substring(endIndex) : "";
                            }
                            pendingFormat = _SMSFormat.Contains("@");
                        }
                        SMSMsg += _SMSFormat;
                        // Each invoice's text goes to Send_Message with the customer's CtMob1
                        // number and InvNo, one call per invoice.
                        Send_Message(SMSMsg, customerNumber, (inv[i]).InvNo__IM_InvNo.ToString());
                    }
                }
                // Reaching here means every selected invoice was passed to Send_Message, so
                // isError is still false.
                return isError;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }


    }
}
