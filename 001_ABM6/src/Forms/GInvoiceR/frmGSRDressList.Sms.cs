/*
 * Handles the printing, SMS, e-mail/WhatsApp and manual-clear actions of an invoice list form, and
 * each action works from the rows ticked in column 0 of dataGridView1. The print methods gather
 * the IM_Id values of the ticked rows into one comma-separated string. They choose a report file
 * and a title from the text of cmbPrintList, and hand these to a report viewer as a list of named
 * parameters, together with settings read from the company INI file. btnPrintNew_Click first makes
 * sure that every ticked row belongs to one customer when e-mail or WhatsApp is ticked, and then
 * picks a print path from the list text. btnsms_Click builds one message per ticked row from an
 * INI template and passes it to Send_Message, which records each message the gateway accepts in a
 * CSV file. State is shared through form fields (LogMessage, intRow, GvId, MailId, WhatsAppNo,
 * FilterFlag) and through Program.oGlobal.
 */
namespace ABM_6.Forms.GInvoiceR {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;
    using ABM6_Account;
    using Weldano;
    using ClassLibrary1;

    public partial class frmGSRDressList : Form {

        /// <summary>
        /// Opens the packing slip report for the ticked rows. The double layout is used when the
        /// print list reads "Packing Slip-Double", and the single layout for any other text, while
        /// the title is always the packing slip heading. Ticked rows that are hidden, for example
        /// by a filter, are skipped without a message.
        /// </summary>
        public void Print_DelivaryChallan() {
            // The scan stops one row before the end, so the last grid row is never read. The other
            // row scans in this file do the same, except the two customer checks in
            // btnPrintNew_Click.
            int num2 = dataGridView1.Rows.Count - 1;
            int intSel = 0;
            List<long> tnos = new List<long>();
            string str3 = "";
            for (int i = 0; i < num2; i++) {
                long num4 = 0L;
                if (Convert.ToBoolean(dataGridView1[0, i].Value)) {
                    if (dataGridView1.Rows[i].Visible) {
                        // A ticked visible row whose column 5 is empty or holds "reference"
                        // cancels the whole print with a message. This happens even when other
                        // ticked rows are valid, and nothing is sent to the viewer.
                        if ((dataGridView1[5, i].Value != null) && (dataGridView1[5, i].Value.ToString() != "reference")) {
                            num4 = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            // Each id is followed by a comma. For example, ticked rows with IM_Id
                            // 12 and 57 give "12,57,", and the trailing comma is cut later to
                            // leave "12,57".
                            str3 = str3 + num4.ToString() + ",";
                            intSel++;
                        }
                        else {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }
                }
            }
            // intSel counts only the rows that passed the checks, so zero means that no visible
            // row was ticked.
            if (intSel == 0) {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
            }
            else {
                // The substring cannot fail here, because intSel > 0 means the string holds at
                // least one id followed by a comma.
                str3 = str3.Substring(0, str3.Length - 1);
                string str6 = "N";
                // HeaderVisible is passed as "Y" when With Address is ticked and as "N" otherwise.
                if (ChkWithAddress.Checked) {
                    str6 = "Y";
                }
                else {
                    str6 = "N";
                }
                string str7 = "P A C K I N G   S L I P";
                ABM_6.Reports.Master.rptViewer viewer = new ABM_6.Reports.Master.rptViewer();
                if (cmbPrintList.Text == "Packing Slip-Double") {
                    viewer.ReportName = "rptPackingSlipDouble.Rpt";
                }
                else {
                    viewer.ReportName = "rptPackingSlip.Rpt";
                }
                viewer.ReportPath = Program.oGlobal.RptPath;
                // DirectPrint is set to "T" only when preview is off. With preview on, the
                // property is left at its default.
                if (!chkPrintPreview.Checked) {
                    viewer.DirectPrint = "T";
                }
                // DMFactor comes from the MaxCounter1 key of the ChallanList section and falls
                // back to "20" when the key is missing. Print_Challan reads MaxCounter from the
                // same section instead.
                string str8 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
                List<AmisysItem> list1 = new List<AmisysItem>();
                list1.Add(new AmisysItem("HeaderVisible", 0L, str6, 0.0));
                list1.Add(new AmisysItem("FooterName", 0L, Program.CmpName, 0.0));
                list1.Add(new AmisysItem("DMFactor", 0L, str8, 0.0));
                list1.Add(new AmisysItem("Header", 0L, str7, 0.0));
                list1.Add(new AmisysItem("strIds1", 0L, str3, 0.0));
                viewer.ParameterList = list1;
                viewer.Show();
            }
        }

        /// <summary>
        /// Runs only its checks when chkEmail is ticked. If either the sender e-mail id or the
        /// password in the global settings is empty, it shows the same configuration hint and
        /// returns false. It returns true when e-mail is not ticked or both values are set. An
        /// exception is logged and shown, and the method still returns true.
        /// </summary>
        public bool Validate_Mail() {
            try {
                if (chkEmail.Checked) {
                    string msg = "";
                    msg = "Please configure email" + Environment.NewLine;
                    msg += " Menu : Setting -> SMS and E-Mail Setting ";
                    if (Program.oGlobal.FromEmailId == "") {
                        MessageBox.Show(msg, " Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                    if (Program.oGlobal.FromEmailPassword == "") {
                        MessageBox.Show(msg, " Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                }
                return true;
            }
            catch (Exception exception) {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        /// <summary>
        /// Checks the selection for e-mail or WhatsApp, then sends the request to one of four print
        /// paths according to the text of cmbPrintList. Every failed check shows a message and
        /// returns before anything is printed.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e) {
            try {

                // The divider entry of the list does nothing.
                if (cmbPrintList.Text == "-------------") {
                    return;
                }
             
                int intSelRecs = 0;
                long cNo = 0;
                DataTable CData;
                // For e-mail with any list entry except "Export Invoices", all ticked rows must
                // share one IM_CustId, and the first ticked row sets the customer to match. For
                // example, ticked rows with customers 7, 7 and 9 stop at the third row with
                // "Select Same Cutomer".
                if (chkEmail.Checked && (cmbPrintList.Text != "Export Invoices")) {
                    intSelRecs = 0;
                    cNo = 0L;
                    // This check scans every row, including the last one that the print methods
                    // skip.
                    for (int i = 0; i < dataGridView1.Rows.Count; i++) {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value)) {
                            if (intSelRecs == 0) {
                                cNo = Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString());
                            }
                            if (cNo != Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString())) {
                                MessageBox.Show("Select Same Cutomer", "warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                            intSelRecs++;
                        }
                    }
                    if (intSelRecs <= 0) {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    CData = new DataTable();
                    // The customer's account row is read. A non-empty AD_Email goes into MailId,
                    // and the action stops when MailId is still blank after trimming.
                    Program.ObjAccountDL.ReadAccountNew_DataTable(cNo, ref CData);
                    if ((CData.Rows[0]["AD_Email"] != null) && (CData.Rows[0]["AD_Email"].ToString() != "")) {
                        MailId = CData.Rows[0]["AD_Email"].ToString();
                    }
                    if (MailId.ToString().Trim().Length == 0) {
                        MessageBox.Show("Add E-Mail Id In This Customer ");
                        return;
                    }
                }
                // The WhatsApp check repeats the same-customer rule on its own and stores the
                // customer's number in WhatsAppNo. The CheckedChanged handlers below keep chkEmail
                // and chkWhatsapp from being ticked at the same time.
                if (chkWhatsapp.Checked) {
                    intSelRecs = 0;
                    cNo = 0L;
                    for (int i = 0; i < dataGridView1.Rows.Count; i++) {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value)) {
                            if (intSelRecs == 0) {
                                cNo = Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString());
                            }
                            if (cNo != Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString())) {
                                MessageBox.Show("Select Same Cutomer Record", "warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                            intSelRecs++;
                        }
                    }
                    if (intSelRecs <= 0) {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    WhatsAppNo = Program.ObjAccountDL.Get_WhatsAppNumber(cNo.ToString());
                }
                // The branches are tried in order. The three E-Invoice entries go to
                // Generate_EInvoice, and "Invoice" through "Invoice3" go to Print_Invoice1 with
                // the chosen text. Any text that is not one of the six GST/TCS summary names goes
                // to Print_InvoiceListNew, and those six names go to Print_GSTSummary.
                string strPrintList = this.cmbPrintList.Text;
                if (((this.cmbPrintList.Text == "E-Invoice-Gen") || (this.cmbPrintList.Text == "E-Invoice-Cancel")) || (this.cmbPrintList.Text == "E-Invoice-Print")) {
                    this.Generate_EInvoice();
                }
                else if ((((this.cmbPrintList.Text == "Invoice") || (this.cmbPrintList.Text == "Invoice1")) || (this.cmbPrintList.Text == "Invoice2")) || (this.cmbPrintList.Text == "Invoice3")) {
                    this.Print_Invoice1(this.cmbPrintList.Text);
                }
                else if (((((strPrintList != "GST Summary") && (strPrintList != "TCS Summary")) && ((strPrintList != "GST Summary-HSNDetails") && (strPrintList != "GST Summary-Details"))) && (strPrintList != "CustWise GST Summary")) && (strPrintList != "CustWise GST Summary-Details")) {
                    this.Print_InvoiceListNew();
                }
                else {
                    this.Print_GSTSummary();
                }
            }
            catch (Exception exception) {
                // An error is written with the form name and method name, then shown and logged,
                // and the click ends there.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Uses the same row rules as Print_DelivaryChallan, but the report is always
        /// rptInvoiceChallan.Rpt, the title is the list text itself, and DMFactor comes from the
        /// MaxCounter key.
        /// </summary>
        public void Print_Challan() {
            int num2 = dataGridView1.Rows.Count - 1;
            int intSel = 0;
            List<long> tnos = new List<long>();
            string str3 = "";
            for (int i = 0; i < num2; i++) {
                long num4 = 0L;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) ) {
                    if (dataGridView1.Rows[i].Visible) {
                        if ((dataGridView1[5, i].Value != null) && (dataGridView1[5, i].Value.ToString() != "reference")) {
                            num4 = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            str3 = str3 + num4.ToString() + ",";
                            intSel++;
                        }
                        else {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }
                }
            }
            if (intSel == 0) {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else {
                str3 = str3.Substring(0, str3.Length - 1);
                string str7 = "N";
                if (ChkWithAddress.Checked) {
                    str7 = "Y";
                }
                else {
                    str7 = "N";
                }
                ABM_6.Reports.Master.rptViewer viewer = new ABM_6.Reports.Master.rptViewer();
                viewer.ReportName = "rptInvoiceChallan.Rpt";
                viewer.ReportPath = Program.oGlobal.RptPath;
                if (!chkPrintPreview.Checked) {
                    viewer.DirectPrint = "T";
                }
                string str8 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter", "20");
                List<AmisysItem> list1 = new List<AmisysItem>();
                list1.Add(new AmisysItem("HeaderVisible", 0L, str7, 0.0));
                list1.Add(new AmisysItem("FooterName", 0L, Program.CmpName, 0.0));
                list1.Add(new AmisysItem("DMFactor", 0L, str8, 0.0));
                // The header shows exactly what cmbPrintList shows, for example "Challan".
                list1.Add(new AmisysItem("Header", 0L, this.cmbPrintList.Text, 0.0));
                list1.Add(new AmisysItem("strIds1", 0L, str3, 0.0));
                viewer.ParameterList = list1;
                viewer.Show();
            }
        }

        /// <summary>
        /// Sets the four selected ids in the global settings back to 0. It then replaces
        /// Program.frmZGSalesReturnList with a new instance of this form, so that later use of that
        /// reference gets a fresh form instead of this closed one.
        /// </summary>
        private void frmGSRDressList_FormClosed(object sender, FormClosedEventArgs e) {
            Program.oGlobal.SelectedCustomerId = 0L;
            Program.oGlobal.SelectedItemId = 0L;
            Program.oGlobal.SelectedSupplierId = 0L;
            Program.oGlobal.SelectedAgentId = 0L;
            Program.frmZGSalesReturnList = new frmGSRDressList();

        }

        /// <summary>
        /// Counts the ticked rows and returns as soon as a second one is found, so intSelRecs ends
        /// as 0, 1 or 2. intID and the intRow field take the IM_Id and index of the last row
        /// counted. For example, with rows 1, 4 and 6 ticked, the scan stops at row 4 with a count
        /// of 2, and intRow is 4. With no row ticked, intID and intRow keep the values they had
        /// before.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID) {
            try {
                int num2 = dataGridView1.Rows.Count;
                intSelRecs = 0;
                for (int i = 0; i < (num2 - 1); i++) {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value)) {
                        intID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        intSelRecs++;
                        intRow = i;
                        if (intSelRecs > 1)
                            return;

                    }
                }
            }
            catch (Exception exception) {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the rptGInvoiceHDReport.rpt report for every ticked row. Unlike the challan
        /// methods, it checks neither visibility nor column 5, so ticked rows hidden by a filter
        /// are printed too.
        /// </summary>
        public void Print_HasteInvoice() {
            int length = dataGridView1.Rows.Count - 1;
            int intSel = 0;

            long[] ids = new long[length];
            List<long> all = new List<long>();
            string str3 = "";
         
            string str7 = "";
     
            for (int i = 0; i < length; i++) {
                long num4 = 0L;
                if (Convert.ToBoolean(dataGridView1[0, i].Value)) {
                    num4 = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    ids[intSel] = num4;
                    str3 = str3 + num4.ToString() + ",";
                    intSel++;
                }
            }
            if (intSel <= 0) {
                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
            }
            else {
                // The trailing comma is removed. For example, "3,8," becomes "3,8".
                str3 = str3.Substring(0, str3.Length - 1);
                int num5 = 1;
                long[] strOrderIds1 = new long[num5];
                strOrderIds1[0] = 1L;
                // strIds2 is always "1", whatever rows are ticked.
                str7 = "1";
                string str9 = "N";
                if (this.ChkWithAddress.Checked) {
                    str9 = "Y";
                }
                else {
                    str9 = "N";
                }
                var viewer = new ABM_6.Reports.Master.rptViewer();
                viewer.ReportName = "rptGInvoiceHDReport.rpt";
                viewer.ReportPath = Program.oGlobal.RptPath;
                if (!chkPrintPreview.Checked) {
                    viewer.DirectPrint = "T";
                }
                // DMFactor comes from the MaxCounter1 key of the DBSalesRGInvoiceList section, and
                // ChargesGroup comes from the GST charges group in the global settings.
                string str10 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> list1 = new List<AmisysItem>();
                list1.Add(new AmisysItem("HeaderVisible", 0L, str9, 0.0));
                list1.Add(new AmisysItem("FooterName", 0L, Program.CmpName, 0.0));
                list1.Add(new AmisysItem("DMFactor", 0L, str10, 0.0));
                list1.Add(new AmisysItem("strIds1", 0L, str3, 0.0));
                list1.Add(new AmisysItem("strIds2", 0L, str7, 0.0));
                list1.Add(new AmisysItem("ChargesGroup", 0L, Program.oGlobal.GSTChargesGroup.ToString(), 0.0));
                viewer.ParameterList = list1;
                viewer.Show();
            }
        }

        /// <summary>
        /// Refills the grid on every click. Unlike the combo handlers, it does not check FilterFlag
        /// first.
        /// </summary>
        private void chkWithPymtDays_Click(object sender, EventArgs e) {
            Fill_InviceGridView();
        }

        private void cmbCommission_SelectedIndexChanged(object sender, EventArgs e) {
            try {
                // The grid is reloaded only while FilterFlag is "T". With any other value, a new
                // selection leaves the grid as it is.
                if (FilterFlag == "T") {
                    Fill_InviceGridView();
                }

            }
            catch (Exception exception) {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox1_Enter(object sender, EventArgs e) {

        }

        /// <summary>
        /// Each click on a column header runs the colouring and total calculation again.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e) {
            Set_Color_CalculateTotal();
        }

        /// <summary>
        /// Uses the same row rules as Print_DelivaryChallan, but both the report file and the title
        /// follow the list text.
        /// </summary>
        public void Print_DelivaryChallan_Double() {
            int num2 = dataGridView1.Rows.Count - 1;
            int intSel = 0;
            List<long> tnos = new List<long>();
            string str3 = "";
            for (int i = 0; i < num2; i++) {
                long num4 = 0L;
                if (Convert.ToBoolean(dataGridView1[0, i].Value)) {
                    if (dataGridView1.Rows[i].Visible) {
                        if ((dataGridView1[5, i].Value != null) && (dataGridView1[5, i].Value.ToString() != "reference")) {
                            num4 = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            str3 = str3 + num4.ToString() + ",";
                            intSel++;
                        }
                        else {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }
                }
            }
            if (intSel == 0) {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else {
                str3 = str3.Substring(0, str3.Length - 1);
                string str7 = "N";
                if (ChkWithAddress.Checked) {
                    str7 = "Y";
                }
                else {
                    str7 = "N";
                }
                string str5 = "D E L I V E R Y  C H A L L A N";
                // For example, "Challan-Double" gives DeliveryChallanReport.Rpt with the delivery
                // challan title, and "Packing Slip" gives rptInvoiceChallan.Rpt with the packing
                // slip title. Text not listed keeps DeliveryChallanReport.Rpt and gets the packing
                // slip title.
                ABM_6.Reports.Master.rptViewer viewer = new ABM_6.Reports.Master.rptViewer();
                viewer.ReportName = "DeliveryChallanReport.Rpt";
                if (cmbPrintList.Text == "Challan") {
                    str5 = "D E L I V E R Y  C H A L L A N";
                    viewer.ReportName = "rptInvoiceChallan.Rpt";
                }
                else if (cmbPrintList.Text == "Challan-Double") {
                    viewer.ReportName = "DeliveryChallanReport.Rpt";
                    str5 = "D E L I V E R Y  C H A L L A N";
                }
                else if (cmbPrintList.Text == "Packing Slip-Double") {
                    viewer.ReportName = "rptPackingSlipDouble.Rpt";
                    str5 = "P A C K I N G   S L I P";
                }
                else if (cmbPrintList.Text == "Packing Slip-Triplicate") {
                    viewer.ReportName = "rptPackingSlipTriplicate.Rpt";
                    str5 = "P A C K I N G   S L I P";
                }
                else if (cmbPrintList.Text == "Packing Slip") {
                    viewer.ReportName = "rptInvoiceChallan.Rpt";
                    str5 = "P A C K I N G   S L I P";
                }
                else if (cmbPrintList.Text == "Challan Trasport") {
                    viewer.ReportName = "rptHasteChallan.Rpt";
                    str5 = "D E L I V E R Y  C H A L L A N";
                }
                else {
                    str5 = "P A C K I N G   S L I P";
                }
                viewer.ReportPath = Program.oGlobal.RptPath;
                // This check runs after the chain above. For "Transport", the chain reaches the
                // final else and gets the packing slip title, then the report file is replaced
                // here with rptTransportCopy.Rpt.
                if (cmbPrintList.Text == "Transport") {
                    viewer.ReportName = "rptTransportCopy.Rpt";
                }
                if (!chkPrintPreview.Checked) {
                    viewer.DirectPrint = "T";
                }
                // DMFactor uses MaxCounter1, as in Print_DelivaryChallan.
                string str8 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
                List<AmisysItem> list1 = new List<AmisysItem>();
                list1.Add(new AmisysItem("HeaderVisible", 0L, str7, 0.0));
                list1.Add(new AmisysItem("FooterName", 0L, Program.CmpName, 0.0));
                list1.Add(new AmisysItem("DMFactor", 0L, str8, 0.0));
                list1.Add(new AmisysItem("Header", 0L, str5, 0.0));
                list1.Add(new AmisysItem("strIds1", 0L, str3, 0.0));
                viewer.ParameterList = list1;
                viewer.Show();
            }
        }

        private void cmbLocalOutStation_SelectedIndexChanged(object sender, EventArgs e) {
            if (FilterFlag == "T") {
                Fill_InviceGridView();
            }
        }

        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e) {
            if (FilterFlag == "T") {
                Fill_InviceGridView();
            }
        }

        /// <summary>
        /// Sends one message per ticked row to every enabled contact number of that row's customer,
        /// and then shows "Done".
        /// </summary>
        private void btnsms_Click(object sender, EventArgs e) {
            try {
                Account o = new Account();
                string str5;
                string mobileNo;
                for (int i = 0; i < (dataGridView1.Rows.Count - 1); i++) {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value)) {
                        str5 = "";
                        // The account is loaded again for each row. A customer with three ticked
                        // invoices therefore receives three messages on each enabled number.
                        long custId = Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString());
                        o = Program.ObjAccountDL.ReadAccountNew(custId);
                        // The template comes from the SRSMS1 key of the SMS section, and the
                        // built-in default contains @-placeholders. Send_Message passes the
                        // template, together with the values set on variable below, to the message
                        // builder.
                        str5 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SRSMS1", "Your Credit note of bill no: @AgainBillNo amount @amt is acccepted and your credit note no is @invno. Thank You  ~ @Company Name");
                        SmsVariable variable = new SmsVariable();
                        variable.InvoiceNo = dataGridView1["IM_InvoiceNo", i].Value.ToString();
                        variable.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                        variable.Amount = Convert.ToDouble(dataGridView1["IM_BillAmt", i].Value.ToString());
                        variable.CustName = dataGridView1["CustName", i].Value.ToString();
                        variable.AgainNo = dataGridView1["InvNo", i].Value.ToString();
                        // When ShowRefNo is "T", AgainNo takes IM_OtherRef instead of InvNo.
                        if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "ShowRefNo", "F") == "T") {
                            variable.AgainNo = dataGridView1["IM_OtherRef", i].Value.ToString();
                        }
                        // An empty IM_Note3 cell gives an empty DocNo.
                        if (dataGridView1["IM_Note3", i].Value != null) {
                            variable.DocNo = dataGridView1["IM_Note3", i].Value.ToString();
                        }
                        else {
                            variable.DocNo = "";
                        }
                        mobileNo = "";
                        // Each of the five contact slots is checked on its own: the flag must be
                        // 'T' and the mobile number must not be empty. The same number stored in
                        // two slots is texted twice.
                        if (o.AccDetails.CtChk1__AD_CtChk1 == 'T') {
                            mobileNo = o.AccDetails.CtMob1__AD_CtMob1;
                            if (mobileNo != "") {
                                Send_Message(str5, mobileNo, variable.InvoiceNo, variable);
                            }
                        }
                        if (o.AccDetails.CtChk2__AD_CtChk2 == 'T') {
                            mobileNo = o.AccDetails.CtMob2__AD_CtMob2;
                            if (mobileNo != "") {
                                Send_Message(str5, mobileNo, variable.InvoiceNo, variable);
                            }
                        }
                        if (o.AccDetails.CtChk3__AD_CtChk3 == 'T') {
                            mobileNo = o.AccDetails.CtMob3__AD_CtMob3;
                            if (mobileNo != "") {
                                Send_Message(str5, mobileNo, variable.InvoiceNo, variable);
                            }
                        }
                        if (o.AccDetails.CtChk4__AD_CtChk4 == 'T') {
                            mobileNo = o.AccDetails.CtMob4__AD_CtMob4;
                            if (mobileNo != "") {
                                Send_Message(str5, mobileNo, variable.InvoiceNo, variable);
                            }
                        }
                        if (o.AccDetails.CtChk5__AD_CtChk5 == 'T') {
                            mobileNo = o.AccDetails.CtMob5__AD_CtMob5;
                            if (mobileNo != "") {
                                Send_Message(str5, mobileNo, variable.InvoiceNo, variable);
                            }
                        }
                        // The warning appears only when no flagged contact has a number, so
                        // nothing was texted.
                        if (!((o.AccDetails.CtChk1__AD_CtChk1 == 'T' && o.AccDetails.CtMob1__AD_CtMob1 != "")
                            || (o.AccDetails.CtChk2__AD_CtChk2 == 'T' && o.AccDetails.CtMob2__AD_CtMob2 != "")
                            || (o.AccDetails.CtChk3__AD_CtChk3 == 'T' && o.AccDetails.CtMob3__AD_CtMob3 != "")
                            || (o.AccDetails.CtChk4__AD_CtChk4 == 'T' && o.AccDetails.CtMob4__AD_CtMob4 != "")
                            || (o.AccDetails.CtChk5__AD_CtChk5 == 'T' && o.AccDetails.CtMob5__AD_CtMob5 != ""))) {
                            MessageBox.Show("Mobile No Not Found in " + variable.InvoiceNo);
                        }
                    }
                }
                // "Done" is shown once the loop ends, whatever the gateway replied, because
                // Send_Message returns nothing. An exception stops the loop, so rows after the
                // failing one are not texted.
                MessageBox.Show("Done");
            }
            catch (Exception exception) {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds the message text from the template, the company name and the variables, and sends
        /// it with the SMS user id and password from the global settings. Only a gateway reply of
        /// exactly "OK" writes a record. Any other reply leaves no trace here. InvNo is used only
        /// in the file name.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo, SmsVariable clsVariable) {
            string mMsgContent = Weldano.sms.Create_Message_Receipt(Desc, Program.CmpName, clsVariable);
            string str3 = "";
            str3 = Weldano.sms.SendSMS_GateWay_New(Number, mMsgContent, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
            if (str3 == "OK") {
                // The SMS and SMS\Outbox folders under the application's base directory are
                // created when they do not exist.
                string str4 = AppDomain.CurrentDomain.BaseDirectory;
                if (!System.IO.Directory.Exists(str4 + @"\SMS")) {
                    System.IO.Directory.CreateDirectory(str4 + @"\SMS");
                }
                if (!System.IO.Directory.Exists(str4 + @"\SMS\Outbox")) {
                    System.IO.Directory.CreateDirectory(str4 + @"\SMS\Outbox");
                }
                // The stamp uses local time in the form year, two-digit month and day, an
                // underscore, then two-digit hour, minute and second. For example, 9:05:03 becomes
                // "090503" after the underscore.
                string str = string.Concat(new[] { DateTime.Now.Date.Year.ToString(), DateTime.Now.Date.Month.ToString("00"), DateTime.Now.Date.Day.ToString("00"), "_", DateTime.Now.Hour.ToString("00"), DateTime.Now.Minute.ToString("00"), DateTime.Now.Second.ToString("00") });
                // The file name is the company code, the stamp and the invoice number joined by
                // underscores, with a .csv extension.
                string path = str4 + @"SMS\Outbox\" + Program.CmpCode.ToString() + "_" + str.ToString() + "_" + InvNo + ".csv";
                // FileMode.Append adds to an existing file. Two numbers texted for the same
                // invoice within one second share a name, and both lines remain.
                System.IO.FileStream stream = new System.IO.FileStream(path, System.IO.FileMode.Append, System.IO.FileAccess.Write);
                System.IO.StreamWriter writer = new System.IO.StreamWriter(stream);
                // Each CSV line is "number,message". A comma inside the message adds extra
                // fields to that line.
                mMsgContent = Number + "," + mMsgContent;
                writer.WriteLine(mMsgContent);
                // Closing the writer flushes it and also closes the file stream beneath it.
                writer.Close();
            }
        }

        /// <summary>
        /// Switches the manual-clear flag of the invoice in the current row after the user
        /// confirms, then reloads the grid.
        /// </summary>
        private void btnOnAccountClear_Click(object sender, EventArgs e) {
            try {
                if (dataGridView1.CurrentRow == null)
                    return;

                // When the current row is the last grid row, nothing happens. Otherwise intRow and
                // GvId take that row's index and IM_Id.
                if ((dataGridView1.Rows.Count - 1) != dataGridView1.CurrentRow.Index) {
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                else
                    return;

                // A row whose column 3 background is LightYellow cannot be cleared. The colours
                // are compared by their string forms.
                if (dataGridView1[3, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString()) {
                    MessageBox.Show("You can not Clear this Record.");
                    return;
                }
                // An empty IM_RMClear counts as "F". For example, an empty value asks to clear the
                // invoice and calls ManualClear_From_OnAccAmt(GvId, "T"), while a value of "T"
                // asks to unclear it and passes "F".
                string str = "F";
                if ((dataGridView1["IM_RMClear", intRow].Value != null) && (dataGridView1["IM_RMClear", intRow].Value.ToString() != "")) {
                    str = dataGridView1["IM_RMClear", intRow].Value.ToString();
                }
                if (str == "T") {
                    switch (MessageBox.Show("Record is Already  Cleared..Are You sure want to Unclear this Record?", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question)) {
                        case DialogResult.Yes: {
                            // A GvId of 0 or less skips the update without any message.
                            if (GvId > 0) {
                                Program.ObjInvoiceDL.ManualClear_From_OnAccAmt(GvId, "F");
                                LogMessage = "Bill UnClear Successfully.";

                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }
                            break;
                        }
                        case DialogResult.No: {
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;
                        }
                    }
                }
                else {
                    switch (MessageBox.Show("Are You sure want to Clear this Record", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question)) {
                        case DialogResult.Yes: {
                            if (GvId > 0) {
                                Program.ObjInvoiceDL.ManualClear_From_OnAccAmt(GvId, "T");
                                LogMessage = "Bill  Clear Successfully.";
                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }
                            break;
                        }
                        case DialogResult.No: {
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;
                        }
                    }
                }
                // The grid is reloaded and GvId is reset to 0 whether the user answered Yes or No.
                Update_FillGV();
                GvId = 0;
            }
            catch (Exception exception) {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Unticking chkEmail first runs its own handler, which sets the button to "&amp;Print".
        /// This handler sets its label afterwards, so the WhatsApp label is the one that remains.
        /// </summary>
        private void chkWhatsapp_CheckedChanged(object sender, EventArgs e) {
            if (chkWhatsapp.Checked) {
                chkEmail.Checked = false;
                btnPrintNew.Text = "&Whatsapp";
            }
            else {
                btnPrintNew.Text = "&Print";
            }
        }

        private void chkEmail_CheckedChanged(object sender, EventArgs e) {
            if (chkEmail.Checked) {
                chkWhatsapp.Checked = false;
                // The result of Validate_Mail is not used here. The box stays ticked even when the
                // mail settings are missing, and only the warning is shown.
                Validate_Mail();
                btnPrintNew.Text = "E-Mail";
            }
            else {
                btnPrintNew.Text = "&Print";
            }
        }
    }
}
