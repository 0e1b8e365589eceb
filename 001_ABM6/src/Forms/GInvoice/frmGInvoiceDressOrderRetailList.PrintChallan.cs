/*
 * Print, bill-clearing, SMS/WhatsApp and delivery-name actions for an invoice list grid, most of
 * them driven by which rows have the first-column checkbox ticked. Most actions gather the IM_Id
 * values of the ticked rows into a comma-separated string and pass it to a report viewer, a
 * data-layer call or another dialog. Printing builds a list of named report parameters, then sends
 * the viewer to email, to WhatsApp PDF export or to its own window, checking email first. The
 * filter dropdown handlers refill the grid only while the form field FilterFlag is "T". The manual
 * clear and delivery actions store their row and id in the form fields intRow and GvId.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using ABM6_Item;
using ABM6_Account.Defination;
using MySql.Data.MySqlClient;
using System.Data.SqlClient;
using ABM_6.Forms.Account;
using ABM6_Invoice.Defination;
using ClassLibrary1;
using System.IO;
using ABM_6.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using CrystalDecisions.Shared;
using System.Net.Mail;
using CrystalDecisions.CrystalReports.Engine;
using System.Net.Mime;
using ABM6_Account;
using System.Reflection;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressOrderRetailList : Form
    {
        /// <summary>
        /// Prints invoices for the ticked rows with the report rptGInvoiceHDReport.rpt, passing the
        /// id list and a copy type of "1" as report parameters.
        /// </summary>
        public void Print_HasteInvoice()
        {
            // The last grid row is never examined, so a tick on it is ignored; the loop covers
            // indexes 0 to Rows.Count - 2.
            int iRowCount = dataGridView1.Rows.Count - 1;
            int iSelectedRecord = 0;
            long[] lId = new long[iRowCount];
            List<long> lArr = new List<long>();
            string strPrintIds = "";
            string strMsg = "";
            for (int i = 0; i < iRowCount; i++)
            {
                long lngId = 0;
                // Convert.ToBoolean turns a null cell into false, so rows whose checkbox was never
                // touched are skipped.
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    // long.Parse throws if a ticked row has an empty or non-numeric IM_Id; this
                    // method has no catch, so the exception leaves the method.
                    lngId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    lId[iSelectedRecord] = lngId;
                    strPrintIds = strPrintIds + lngId.ToString() + ",";
                    iSelectedRecord = iSelectedRecord + 1;
                }
            }
            // Returns before any report work when nothing is ticked, so the Substring below never
            // runs on an empty string.
            if (iSelectedRecord <= 0)
            {
                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            strPrintIds = strPrintIds.Substring(0, strPrintIds.Length - 1);

            // The WhatsApp number is looked up on every print, even when the WhatsApp option is
            // off; strMsg is passed as an empty string.
            string Number = Program.ObjAccountDL.Get_WhatsAppNumber(strMsg);

            string strPrintCopyType = "1";
            string strShippingDetail = "N";
            // The address choice reaches the report as the HeaderVisible parameter, "Y" or "N".
            if (ChkWithAddress.Checked == true)
            {
                strShippingDetail = "Y";
            }
            else
            {
                strShippingDetail = "N";
            }
            ABM_6.Reports.Master.rptViewer a = new ABM_6.Reports.Master.rptViewer();
            a.ReportName = "rptGInvoiceHDReport.rpt";
            a.ReportPath = Program.oGlobal.RptPath;

            // With preview unchecked the viewer is flagged for direct printing; the flag is set
            // before the output route is chosen, so it is also set on the email and WhatsApp
            // calls.
            if (!chkPrintPreview.Checked)
            {
                a.DirectPrint = "T";
            }
            // Read from the company INI file, section DBSalesGInvoiceList, key MaxCounter1, with
            // "20" when the key is missing; it is sent as the DMFactor parameter.
            string DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
            List<AmisysItem> li = new List<AmisysItem>();
            li.Add(new AmisysItem("HeaderVisible", 0, strShippingDetail, 0));
            li.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            li.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
            li.Add(new AmisysItem("strIds1", 0, strPrintIds, 0));
            li.Add(new AmisysItem("strIds2", 0, strPrintCopyType, 0));
            li.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
            a.ParameterList = li;

            // The output routes exclude each other and are checked in order: email wins when both
            // email and WhatsApp are ticked, and the viewer window opens only when neither is.
            if (chkEmail.Checked == true)
            {
                a.blnmail = true;
                // MailId is a form field; this method does not set it.
                a.ToEmail = MailId;
                a.Load_Function();
            }
            else if (chkWhatsapp.Checked == true)
            {
                string PdfFileName = "";

                SaveFileDialog saveFile = new SaveFileDialog();
                saveFile.Title = "Save PDF Files";
                // If the dialog is cancelled, nothing is exported or sent.
                if (saveFile.ShowDialog() == DialogResult.OK)
                {
                    // ".pdf" is appended unless the name already ends with it.
                    PdfFileName = saveFile.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? saveFile.FileName : saveFile.FileName + ".pdf";
                }
                else
                {
                    return;
                }
                // The chosen path is given to the viewer before Load_Function, so the export has a
                // target file.
                a.FileName = PdfFileName;

                a.blnwhatapp = true;
                a.ToNumber = Number;
                a.Load_Function();

            }
            else
            {
                a.Show();
            }
        }

        /// <summary>
        /// Reloads the grid directly, with no FilterFlag check unlike the dropdown handlers.
        /// </summary>
        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            Fill_InviceGridView();

        }

        /// <summary>
        /// Switches the manual-clear mark of the bill in the current row between "T" and "F"
        /// through ManualClear_Bill, after a Yes/No confirmation.
        /// </summary>
        private void btnManualClear_Click(object sender, EventArgs e)
        {
            try
            {


                if (dataGridView1.CurrentRow == null)
                {
                    return;
                }
                // The last grid row is refused, as in the print loops that stop before it; for any
                // other row the index and its IM_Id go into the form fields intRow and GvId.
                if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                {
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                else
                {
                    return;
                }
                // The colors are compared through their ToString text; a row whose column 3 back
                // color is LightYellow can be neither cleared nor uncleared.
                if (dataGridView1[3, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not Clear this Record.");
                    return;
                }
                else
                {
                    string strManualClear = "F";
                    // A missing or empty IM_RMClear cell counts as "F"; the Flag cell below gets
                    // the same default.
                    if (dataGridView1["IM_RMClear", intRow].Value != null && dataGridView1["IM_RMClear", intRow].Value.ToString() != "")
                    {
                        strManualClear = dataGridView1["IM_RMClear", intRow].Value.ToString();
                    }
                    string strFlag = "F";
                    if (dataGridView1["Flag", intRow].Value != null && dataGridView1["Flag", intRow].Value.ToString() != "")
                    {
                        strFlag = dataGridView1["Flag", intRow].Value.ToString();
                    }

                    // Flag "C" with IM_RMClear "F" means the bill is already cleared without a
                    // manual mark, so nothing is changed; Flag "C" with IM_RMClear "T" still
                    // reaches the unclear prompt below.
                    if (strFlag == "C" && strManualClear == "F")
                    {
                        MessageBox.Show("This bill is already Clear");
                        return;
                    }
                    else
                    {
                        // A manually cleared bill is offered for unclearing and written back as
                        // "F"; any other state is offered for clearing and written as "T".
                        if (strManualClear == "T")
                        {
                            switch (MessageBox.Show("Record is Already  Cleared..Are You sure want to Unclear this Record?", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                            {
                                case DialogResult.Yes:
                                    // If IM_Id was 0 or less, Yes changes nothing, and only the
                                    // refresh below runs.
                                    if (GvId > 0)
                                    {
                                        Program.ObjInvoiceDL.ManualClear_Bill(GvId, "F");
                                        LogMessage = "Bill UnClear Successfully.";
                                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        Program.oGlobal.objLog.WriteLog(LogMessage);
                                    }
                                    break;
                                case DialogResult.No:
                                    Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                                    break;
                            }
                        }
                        else
                        {
                            switch (MessageBox.Show("Are You sure want to Clear this Record", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                            {
                                case DialogResult.Yes:
                                    if (GvId > 0)
                                    {
                                        Program.ObjInvoiceDL.ManualClear_Bill(GvId, "T");
                                        LogMessage = "Bill  Clear Successfully.";
                                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        Program.oGlobal.objLog.WriteLog(LogMessage);
                                    }
                                    break;
                                case DialogResult.No:
                                    Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                                    break;
                            }
                        }
                        // The grid refresh and the GvId reset run whether the user answered Yes or
                        // No.
                        Update_FillGV();
                        GvId = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a failed parse of IM_Id, is shown and written to the
                // exception log and goes no further.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // The period picker is visible exactly while checkBox1 is ticked.
            if (checkBox1.Checked == true) amisysPeriod1.Visible = true;
            if (checkBox1.Checked == false) amisysPeriod1.Visible = false;
        }

        private void cmbCommission_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The grid is reloaded only while FilterFlag is "T"; with any other value a change
                // of selection leaves the grid as it is.
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Row colors and totals are worked out again on every column header click.
            Set_Color_CalculateTotal();
        }

        /// <summary>
        /// Prints challans, packing slips or transport slips for the ticked, visible rows; the
        /// report file and the Header text come from cmbPrintList.Text.
        /// </summary>
        public void Print_DelivaryChallan_Double()
        {
            int iRowCount = dataGridView1.Rows.Count - 1;
            int iSelectedRecord = 0;
            List<long> lArr = new List<long>();
            string strPrintIds = "";
            string strMsg = "";

            for (int i = 0; i < iRowCount; i++)
            {
                long lngId = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    // Hidden rows are skipped even when ticked.
                    if (dataGridView1.Rows[i].Visible == true)
                    { if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            lngId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strPrintIds = strPrintIds + lngId.ToString() + ",";
                            iSelectedRecord = iSelectedRecord + 1;
                        }
                        else
                        {
                            // A single ticked, visible row whose column 5 cell is null or holds
                            // "reference" cancels the whole print, including rows already
                            // collected.
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }
            // If no printable row was collected, only a warning is shown and no report is built.
            if (iSelectedRecord == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                strPrintIds = strPrintIds.Substring(0, strPrintIds.Length - 1);

                string Number = Program.ObjAccountDL.Get_WhatsAppNumber(strMsg);
                string strShippingDetail = "N";
                if (ChkWithAddress.Checked == true)
                {
                    strShippingDetail = "Y";
                }
                else
                {
                    strShippingDetail = "N";
                }
                // Starts as the delivery-challan header; the branches below may replace both it
                // and the report name.
                string strHeader = "D E L I V E R Y  C H A L L A N";
                ABM_6.Reports.Master.rptViewer a = new ABM_6.Reports.Master.rptViewer();
                // Default report file, kept for "Challan" and for any print type not matched
                // below.
                a.ReportName = "DeliveryChallanReport.Rpt";
                if (cmbPrintList.Text == "Challan")
                {
                    strHeader = "D E L I V E R Y  C H A L L A N";
                }
                else if (cmbPrintList.Text == "Challan-Double")
                {
                    a.ReportName = "DeliveryChallanReportDouble.Rpt";
                    strHeader = "D E L I V E R Y  C H A L L A N";
                }

                else if (cmbPrintList.Text == "Challan-Double_Order")
                {
                    a.ReportName = "DeliveryChallanReportDouble_Order.Rpt";
                    strHeader = "D E L I V E R Y  C H A L L A N";
                }

                else if (cmbPrintList.Text == "Challan Trasport")
                {
                    a.ReportName = "rptHasteChallan.Rpt";
                    strHeader = "D E L I V E R Y  C H A L L A N";
                }
                else if (cmbPrintList.Text == "Packing Slip-Double")
                {
                    a.ReportName = "rptPackingSlipDouble.Rpt";
                    strHeader = "P A C K I N G   S L I P";
                }
                else if (cmbPrintList.Text == "Packing Slip-Triplicate")
                {
                    a.ReportName = "rptPackingSlipTriplicate.Rpt";
                    strHeader = "P A C K I N G   S L I P";
                }
                else if (cmbPrintList.Text == "Packing Slip")
                {
                    a.ReportName = "rptInvoiceChallan.Rpt";
                    strHeader = "P A C K I N G   S L I P";
                }
                else if (cmbPrintList.Text == "E-WayBill-Transport")
                {
                    a.ReportName = "rptTransportEwaybill.Rpt";
                    strHeader = "T R A N S P O R T  S L I P";
                }
                else if (cmbPrintList.Text == "Challan-Image")
                {
                    // For "Challan-Image" the ids first go to
                    // InsertData_FromInvoice_ToRptItemImages; this call runs before the output
                    // route is chosen, so it also runs when the WhatsApp save dialog is later
                    // cancelled.
                    Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptItemImages(strPrintIds);
                    a.ReportName = "rptInvoiceChallanReportImages.Rpt";
                    strHeader = "D E L I V E R Y  C H A L L A N";
                }
                else if (cmbPrintList.Text == "Transport Sticker")
                {
                    a.ReportName = "rptTransportSticker.Rpt";
                    strHeader = "T R A N S P O R T  S L I P";
                }
                else if (cmbPrintList.Text == "Transport")
                {
                    // "Transport" changes only the report file; the header stays the
                    // delivery-challan text.
                    a.ReportName = "rptTransportCopy.Rpt";
                    
                }
                else
                {
                    // Any unlisted print type keeps DeliveryChallanReport.Rpt but gets the
                    // packing-slip header.
                    strHeader = "P A C K I N G   S L I P";
                }
                a.ReportPath = Program.oGlobal.RptPath;
                if (!chkPrintPreview.Checked)
                {
                    a.DirectPrint = "T";
                }
                // Same "20" fallback as the invoice print, but read from section ChallanList.
                string DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
                // Built as City,State-Pincode from the global form settings and sent as the Place
                // parameter.
                string strPlace = Program.oGlobal.FormCity + "," + Program.oGlobal.FormState + "-" + Program.oGlobal.FormPincode;
                List<AmisysItem> li = new List<AmisysItem>();
                li.Add(new AmisysItem("HeaderVisible", 0, strShippingDetail, 0));
                li.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                li.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                li.Add(new AmisysItem("Header", 0, strHeader, 0));
               
                li.Add(new AmisysItem("strIds1", 0, strPrintIds, 0));
                li.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                // The company GST number is sent twice, under strGSTNo and under GSTNo.
                li.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));

               

                li.Add(new AmisysItem("GSTNo", 0, Program.oGlobal.GSTNo, 0));
                li.Add(new AmisysItem("GSTName", 0, Program.oGlobal.FormName, 0));
                li.Add(new AmisysItem("Place", 0, strPlace, 0));
                // State and StateCode are fixed values, not taken from the global settings used
                // for Place.
                li.Add(new AmisysItem("State", 0, "Gujarat", 0));
                li.Add(new AmisysItem("StateCode", 0, "24", 0));

                a.ParameterList = li;

                // Same exclusive routing as in Print_HasteInvoice: email first, then WhatsApp PDF,
                // then the viewer window.
                if (chkEmail.Checked == true)
                {
                    a.blnmail = true;
                    a.ToEmail = MailId;
                    a.Load_Function();
                }
                else if (chkWhatsapp.Checked == true)
                {
                    string PdfFileName = "";

                    SaveFileDialog saveFile = new SaveFileDialog();
                    saveFile.Title = "Save PDF Files";
                    if (saveFile.ShowDialog() == DialogResult.OK)
                    {
                        PdfFileName = saveFile.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? saveFile.FileName : saveFile.FileName + ".pdf";
                    }
                    else
                    {
                        return;
                    }
                    a.FileName = PdfFileName;

                    a.blnwhatapp = true;
                    a.ToNumber = Number;
                    a.Load_Function();

                }
                else
                {
                    a.Show();
                }

            }
        }

        /// <summary>
        /// Sends the SMS text SMSDesc for the invoices of the ticked rows. It returns true, which
        /// tells the caller to stop, when nothing is ticked, when an account has no mobile number
        /// or after an exception, and false after a normal run.
        /// </summary>
        public bool sendSMS(string SMSDesc, string strFlag)
        {
            try
            {
                bool blnReturn = false;
                // This loop covers every row, including the last one that the print loops skip.
                int iRowCount = dataGridView1.Rows.Count;
                string strCustNum = "";
                int RecordNo = 0;
                for (int i = 0; i < iRowCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long Cust_id = 0;
                        // The value collected here is the row's IM_Id.
                        Cust_id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        strCustNum = strCustNum + Cust_id.ToString() + ",";
                        RecordNo++;
                    }
                }
                // The trailing comma is trimmed only when at least one row is ticked, so Substring
                // never sees an empty string.
                if (RecordNo > 0)
                {
                    strCustNum = strCustNum.Substring(0, strCustNum.Length - 1);
                }
                else
                {
                    strCustNum = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                List<ABM6_Account.Account> lstAccount = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> lstInvoice = new List<ABM6_Invoice.Defination.Invoice>();

                if (strCustNum != "")
                {
                    // "C" looks up by customer; any other flag, including "A" and "S" from the SMS
                    // handler, uses the agent lookup.
                    if (strFlag == "C")
                    {
                        // lstAccount is filled through ref next to the returned invoice list, and
                        // the loop below reads lstAccount[i] for lstInvoice[i], so the two lists
                        // are used index for index.
                        lstInvoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref lstAccount, strCustNum);
                    }
                    else
                    {
                        lstInvoice = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref lstAccount, strCustNum);
                    }

                    for (int i = 0; i < lstInvoice.Count; i++)
                    {
                        // The five mobile fields are joined here only to test whether any of them
                        // is set.
                        string Number = "";
                        if (lstAccount[i].AccDetails.CtMob1__AD_CtMob1 != null && lstAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            Number = lstAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (lstAccount[i].AccDetails.CtMob2__AD_CtMob2 != null && lstAccount[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            Number = Number + lstAccount[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                        }
                        if (lstAccount[i].AccDetails.CtMob3__AD_CtMob3 != null && lstAccount[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            Number = Number + lstAccount[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                        }
                        if (lstAccount[i].AccDetails.CtMob4__AD_CtMob4 != null && lstAccount[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            Number = Number + lstAccount[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                        }
                        if (lstAccount[i].AccDetails.CtMob5__AD_CtMob5 != null && lstAccount[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            Number = Number + lstAccount[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                        }

                        // An account with no mobile number ends the whole run; invoices earlier in
                        // the list have already been sent.
                        if (Number == "")
                        {
                            MessageBox.Show("Enter  Number First");
                            blnReturn = true;
                            return true;
                        }
                        // These invoice fields are what Create_Message_Invoice has available when
                        // it builds the message from the template.
                        SmsVariable clsVariable = new SmsVariable();
                        clsVariable.Prefix = lstInvoice[i].Prefix__IM_Prefix;
                        clsVariable.InvNo = lstInvoice[i].InvNo__IM_InvNo;
                        clsVariable.InvoiceNo = lstInvoice[i].InvoiceNumber__IM_InvoiceNo;
                        clsVariable.InvDate = lstInvoice[i].Date__IM_Date;
                        clsVariable.LrNo = lstInvoice[i].LRNo__IM_LRNo;
                        clsVariable.LrDate = lstInvoice[i].LRDate__IM_LRDate;
                        clsVariable.Amount = lstInvoice[i].BillAmt__IM_BillAmt;
                        clsVariable.TransportName = lstInvoice[i].TransportName__IM_Transport;
                        clsVariable.CustName = lstInvoice[i].CustName;
                        clsVariable.AgentName = lstInvoice[i].AgentName;
                        // Each non-empty mobile field gets its own send, so an account with three
                        // numbers set receives three messages for the same invoice.
                        if (lstAccount[i].AccDetails.CtMob1__AD_CtMob1 != null && lstAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            Number = lstAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                            Send_Message(SMSDesc, Number, lstInvoice[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (lstAccount[i].AccDetails.CtMob2__AD_CtMob2 != null && lstAccount[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            Number = lstAccount[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                            Send_Message(SMSDesc, Number, lstInvoice[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (lstAccount[i].AccDetails.CtMob3__AD_CtMob3 != null && lstAccount[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            Number = lstAccount[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                            Send_Message(SMSDesc, Number, lstInvoice[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (lstAccount[i].AccDetails.CtMob4__AD_CtMob4 != null && lstAccount[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            Number = lstAccount[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                            Send_Message(SMSDesc, Number, lstInvoice[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (lstAccount[i].AccDetails.CtMob5__AD_CtMob5 != null && lstAccount[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            Number = lstAccount[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                            Send_Message(SMSDesc, Number, lstInvoice[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                    }
                }
                return blnReturn;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
        /// <summary>
        /// Builds the message from the template Desc and sends it through the SMS gateway with the
        /// stored user id and password; only a reply of exactly "OK" leads to an outbox record.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo, SmsVariable clsVariable)
        {
            string Msg = sms.Create_Message_Invoice(Desc, Program.CmpName, clsVariable);
            string strReturn = "";
            strReturn = sms.SendSMS_GateWay_New(Number, Msg, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
            if (strReturn == "OK")
            {
                // The outbox sits under the application base directory, and both folder levels are
                // created when missing.
                string strPath = AppDomain.CurrentDomain.BaseDirectory;
                if (!Directory.Exists(strPath + "\\SMS"))
                {
                    Directory.CreateDirectory(strPath + "\\SMS");
                }
                if (!Directory.Exists(strPath + "\\SMS\\Outbox"))
                {
                    Directory.CreateDirectory(strPath + "\\SMS\\Outbox");
                }
                // The stamp uses the format yyyyMMdd_HHmmss. Two sends for the same invoice within
                // one second produce the same name, and FileMode.Append adds a line to that
                // file.
                string strValue = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                // With company code 3 and invoice number 105 the file is named 3_<stamp>_105.csv
                // inside SMS\Outbox.
                string strFilePath = strPath + "SMS\\Outbox\\" + Program.CmpCode.ToString() + "_" + strValue + "_" + InvNo + ".csv";
                FileStream fs = new FileStream(strFilePath, FileMode.Append, FileAccess.Write);
                StreamWriter strmWriter = new StreamWriter(fs);
                // The line written is the number followed by the Desc argument as received, not
                // the built Msg text.
                Desc = Number + "," + Desc;
                strmWriter.WriteLine(Desc);
                // Closing the writer also closes the FileStream beneath it.
                strmWriter.Close();
            }
        }
        /// <summary>
        /// Opens the SMS dialog for the customer of the first ticked row, then sends the chosen
        /// templates either as SMS when ReturnSMSType is 1 or over WhatsApp for any other value.
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;
                // Does nothing when the current row has no IM_Id.
                if (dataGridView1["IM_Id", intRow].Value == null) return;

                Form  frmsmsNew = new Forms.Invoice.frmsmsNew();
                bool blnReturn = false;
                long CustId = 0;
                // Only the first ticked row among all but the last is used; CustId stays 0 if none
                // is ticked, and that 0 is passed to the dialog.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (CustId == 0)
                        {
                            CustId = long.Parse(dataGridView1["IM_CustId", i].Value.ToString());
                            break;
                        }
                    }
                }
                ((ABM_6.Forms.Invoice.frmsmsNew)frmsmsNew).CustId = CustId;
                frmsmsNew.ShowDialog();
                // objAcc is a form field, overwritten with the dialog's account after the dialog
                // closes, whatever the user chose.
                objAcc = ((ABM_6.Forms.Invoice.frmsmsNew)frmsmsNew).ObjAcc;
                if (1 == ((ABM_6.Forms.Invoice.frmsmsNew)frmsmsNew).ReturnSMSType)
                {
                    string[] Item = ((ABM_6.Forms.Invoice.frmsmsNew)frmsmsNew).Item;
                    string[] ItemS = ((ABM_6.Forms.Invoice.frmsmsNew)frmsmsNew).ItemS;
                    string[] ItemA = ((ABM_6.Forms.Invoice.frmsmsNew)frmsmsNew).ItemA;
                    string[] SMSDesc = ((ABM_6.Forms.Invoice.frmsmsNew)frmsmsNew).SMSDescription;
                    string[] SMSDescS = ((ABM_6.Forms.Invoice.frmsmsNew)frmsmsNew).SMSDescriptionSelf;
                    string[] SMSDescA = ((ABM_6.Forms.Invoice.frmsmsNew)frmsmsNew).SMSAgentDescriptionAgent;

                    // Item and SMSDesc are read index for index, so SMSDesc needs at least as many
                    // entries as Item; the same holds for ItemA with SMSDescA and ItemS with
                    // SMSDescS.
                    if (Item != null && Item.Length > 0)
                    {
                        for (int i = 0; i < Item.Length; i++)
                        {
                            // sendSMS reads the ticked rows again on each call, so every template
                            // goes to every selected invoice.
                            blnReturn = sendSMS(SMSDesc[i], "C");
                            if (blnReturn == true)
                            {
                                // A true result from sendSMS ends the whole handler and skips the
                                // remaining template groups and the final "OK" message.
                                return;
                            }
                        }
                    }


                    // The groups run in the order customer, agent, self.
                    if (ItemA != null && ItemA.Length > 0)
                    {
                        for (int i = 0; i < ItemA.Length; i++)
                        {
                            blnReturn = sendSMS(SMSDescA[i], "A");
                            if (blnReturn == true)
                            {
                                return;
                            }
                        }
                    }

                    if (ItemS != null && ItemS.Length > 0)
                    {
                        for (int i = 0; i < ItemS.Length; i++)
                        {
                            blnReturn = sendSMS(SMSDescS[i], "S");
                            if (blnReturn == true)
                            {
                                return;
                            }
                        }
                    }
                    MessageBox.Show("OK");

                }
                else
                {
                    string[] Item = ((ABM_6.Forms.Invoice.frmsmsNew)frmsmsNew).Item;
                     string[] SMSDesc = ((ABM_6.Forms.Invoice.frmsmsNew)frmsmsNew).SMSDescription;
                                   if (SMSDesc != null && SMSDesc.Length > 0)
                    {
                       
                            // The WhatsApp path passes all descriptions and items in a single call
                            // with flag "C".
                            blnReturn = sendSMS_WhatsApp(SMSDesc, Item, "C");
                            if (blnReturn == true)
                            {
                                return;
                            }
                        
                    }
                    
                }


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbLocalOutStation_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                // Same FilterFlag gate as the other filter dropdowns.
                Fill_InviceGridView();
            }
        }

        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        /// <summary>
        /// Any key pressed in the field opens the DeliveryBy lookup list, with the pressed letter
        /// as its search text.
        /// </summary>
        private void txtDeliveryBy_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ABM_6.MDI.frmList Objfrmlist = new ABM_6.MDI.frmList();
                Objfrmlist.strKeyCode = "DeliveryBy";
                Objfrmlist.Text = "DeliveryBy";

                Objfrmlist.intKeyNo = 101;
                if (e.KeyValue >= (int)Keys.A && e.KeyValue <= (int)Keys.Z)
                {
                    Objfrmlist.InputText = e.KeyCode.ToString();
                }

                // This check overrides the one above: a letter key from A to Z gives its letter,
                // and any other key gives an empty search text.
                if ((int)e.KeyCode >= (int)Keys.A && (int)e.KeyCode <= (int)Keys.Z)
                {
                    Objfrmlist.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    Objfrmlist.InputText = "";
                }

                List<ABM6_Item.Keyword> myItems = new List<ABM6_Item.Keyword>();

                // Keyword group 101 supplies the list entries, and each one becomes an AmisysItem
                // of value and group number.
                myItems = Program.ObjKeywordDL.FillList(Objfrmlist.intKeyNo);
                List<AmisysItem> item = new List<AmisysItem>();
                for (int i = 0; i < myItems.Count; i++)
                {
                    item.Add(new AmisysItem(myItems[i].KeyValue__Z_KeyValue, myItems[i].GrpNo__Z_GrpNo));
                }

                
                Objfrmlist.Myitems = item;

                // The popup is placed from the positions of gbWork and txtTransport, not of
                // txtDeliveryBy itself, with a fixed size of 320 by 350.
                Objfrmlist.X_Axis = gbWork.Location.X + 115;
                Objfrmlist.Y_Axis = txtTransport.Location.Y-5;
                Objfrmlist.W_Width = 320;
                Objfrmlist.H_Height = 350;
                // Enter is passed to the list as its own flag, since it puts no letter in the
                // search text.
                if (e.KeyCode == Keys.Return) Objfrmlist.EnterKeyPressed = true;
                else Objfrmlist.EnterKeyPressed = false;
                Objfrmlist.ShowDialog();
                AmisysItem oItem = Objfrmlist.SelItem;
                txtDeliveryBy.Text = oItem.Text;
                // TAB is sent after a choice so focus moves to the next control.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }

        }

        /// <summary>
        /// Collects the IM_Id values of the ticked, visible rows and opens frmUpdateDeliveryName
        /// with them as ItemId.
        /// </summary>
        private void btndelivery_Click(object sender, EventArgs e)
        {
            string strIds = "";
            int iSelectedRecord = 0;
            // This loop, like sendSMS, includes the last grid row.
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    long lngId = 0;
                    if (dataGridView1.Rows[i].Visible == true)
                    { 
                        lngId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        strIds = strIds + lngId.ToString() + ",";
                        iSelectedRecord = iSelectedRecord + 1;
                    }
                }
            }

            if (iSelectedRecord > 0)
            {
                strIds = strIds.Substring(0, strIds.Length - 1);
            }
            else
            {
                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // ItemId receives the comma-separated id string, such as "12,45".
            new ABM_6.Forms.Invoice.frmUpdateDeliveryName() { ItemId=strIds.ToString()}.ShowDialog();
            // After the dialog closes the grid is reloaded and GvId is cleared, whether or not
            // anything was changed.
            Fill_InviceGridView();
            GvId = 0;
        }

        private void cmbtcs_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }
    }
}
