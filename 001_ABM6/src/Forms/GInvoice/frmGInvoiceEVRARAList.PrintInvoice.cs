/*
 * Prints, emails or shares sales invoices, challans, packing slips and GST summaries picked by
 * ticking rows in the form's invoice grid. btnPrintNew_Click is the entry point: it checks the
 * email or WhatsApp target first, then calls the print method that matches the text in
 * cmbPrintList. Each print method collects the checked rows' IM_Id values into a comma-separated
 * list. It then fills an rptViewer with a report file name, the report path and a parameter list,
 * and shows it, prints it directly or sends it. Several form fields are shared between methods:
 * MailId and WhatsAppNo are set by the click handler before the print methods read them, and
 * itemType and ReportNameInvoice are filled from the invoice-type dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Data.Odbc;
using System.Data.OleDb;
using ClassLibrary1;
using Microsoft.Office.Interop.Excel;
using System.Net.Mail;
using ABM_6.Forms.Voucher;
using System.Web;
using System.Web.Script.Serialization;
using Newtonsoft.Json.Linq;
using System.Security.Policy;
using System.Reflection;
using System.Runtime.CompilerServices;
namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceEVRARAList : Form
    {
        /// <summary>
        /// Prints invoices in one of two ways, depending on the report names returned by the
        /// invoice-type dialog. strFlag is the print option text, for example "Invoice" or
        /// "Invoice3". If the dialog returns one report name, or two names that are equal, one
        /// report is sent through the chosen channel. If it returns two different names, two
        /// viewers are created, one for each report, and both get the same parameters.
        /// </summary>
        public void Print_Invoice1(string strFlag)
        {
            // The loop stops one row short of Rows.Count, so the grid's last row is never checked
            // for selection here.
            int intRowCount = (dataGridView1.Rows.Count) - 1;
            int k = 0;
            string StrIds = "";
            string StrIds1 = "";

            List<long> strSelectedInvs = new List<long>();

            for (int i = 0; i < intRowCount; i++)
            {
                long Id = 0;
                // Column 0 holds the row's tick box. When it converts to true, the row's IM_Id is
                // added to StrIds with a comma after it, and k counts how many were taken.
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    StrIds = StrIds + Id.ToString() + ",";
                    k++;
                }
            }
            if (k == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // k is at least 1 at this point, so StrIds ends in a comma and is not empty; removing
            // the last character turns "12,15," into "12,15".
            StrIds = StrIds.Substring(0, StrIds.Length - 1);

            // The dialog reads its settings from the "DBSalesGInvoiceList" INI section. When it
            // closes, it supplies the chosen item types, a second id list and the report names
            // that the code below depends on.
            ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew obj = new Invoice.frmInvoiceMultiTypeNew();
            string sInvTypeOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                obj.SectionName = "DBSalesGInvoiceList";
                // InvoiceFlag passes the numbered variant to the dialog. Plain "Invoice" maps to
                // "0", and any other option passes its last character, so "Invoice2" gives "2".
                if (strFlag == "Invoice")
                {
                    obj.InvoiceFlag = "0";
                }
                else
                {
                    // Only the last character is taken, so this works only for single-digit
                    // suffixes. The dispatcher sends nothing beyond "Invoice4".
                    obj.InvoiceFlag = strFlag.Substring(strFlag.Length - 1);
                }

                // The dialog is modal, so obj.item, obj.Ids and obj.ReportNameInvoice are read
                // only after the user has closed it.
                obj.ShowDialog();
                
                itemType = obj.item;
                StrIds1 = obj.Ids;

            ReportNameInvoice = obj.ReportNameInvoice;


            // An empty item list, for example when nothing was chosen in the dialog, ends the
            // print with no message.
            if (itemType.Length == 0)
            {
                return;
            }

            int N = itemType.Length;


            // "Y" or "N" is passed to the reports as HeaderVisible, following the With Address
            // check box.
            string strWithHead = "N";
            if (ChkWithAddress.Checked)
            {
                strWithHead = "Y";
            }
            else
            {
                strWithHead = "N";
            }
            // The first report name gets ".rpt" added. XYZ starts out equal to it and only changes
            // when a second name exists.
            ABM_6.Reports.Master.rptViewer viewer = new Reports.Master.rptViewer();
            viewer.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
            // When a second name exists, XYZ takes it. So XYZ equals viewer.ReportName exactly
            // when there is one report, or when the two names are the same. Example: names
            // {"A","A"} give a single print, and {"A","B"} print A and then B.
            string XYZ = ReportNameInvoice[0].ToString() + ".rpt";
            if (ReportNameInvoice.Length > 1)
            {
                XYZ = ReportNameInvoice[1].ToString() + ".rpt";
            }
            // MaxCounter1 is read from the INI file, with "20" as the default when it is missing,
            // and is passed as the DMFactor parameter.
            string strMaxCntr = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
            List<Weldano.AmisysItem> LstParameter = new List<Weldano.AmisysItem>();
            // This is the single-report branch. It is the only path that can send the report by
            // WhatsApp.
            if (XYZ == viewer.ReportName)
            {
                viewer.ReportPath = Program.oGlobal.RptPath;
                // When Print Preview is not ticked, DirectPrint "T" makes the viewer print without
                // showing a preview.
                if (chkPrintPreview.Checked == false)
                {
                    viewer.DirectPrint = "T";
                }
                // strIds1 carries the ticked grid ids and strIds2 carries the ids returned by the
                // dialog. State and StateCode are fixed literals and are not read from settings.
                LstParameter.Add(new Weldano.AmisysItem("HeaderVisible", 0, strWithHead, 0));
                LstParameter.Add(new Weldano.AmisysItem("strIds1", 0, StrIds, 0));
                LstParameter.Add(new Weldano.AmisysItem("strIds2", 0, StrIds1, 0));
                LstParameter.Add(new Weldano.AmisysItem("DMFactor", 0, strMaxCntr, 0));
                LstParameter.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                LstParameter.Add(new Weldano.AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                LstParameter.Add(new Weldano.AmisysItem("State", 0, "Gujarat", 0));
                LstParameter.Add(new Weldano.AmisysItem("StateCode", 0, "24", 0));
                LstParameter.Add(new Weldano.AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                viewer.ParameterList = LstParameter;
                // The channels are checked in order: email, then WhatsApp, then the newer
                // WhatsApp, and otherwise the report is shown on screen. Only the first ticked one
                // runs. The email channel depends on MailId, which btnPrintNew_Click set
                // beforehand.
                if (chkEmail.Checked)
                {
                    viewer.blnmail = true;
                    viewer.ToEmail = MailId;
                    viewer.Load_Function();
                }
                else if (chkWhatsapp.Checked)
                {
                    // The user picks where the PDF is saved, and ".pdf" is added to the chosen
                    // name. If the dialog is cancelled, savedFilePath stays empty and is still
                    // passed to the viewer.
                    string savedFilePath = "";
                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    saveFileDialog.Title = "Save PDF Files";
                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        savedFilePath = saveFileDialog.FileName + ".pdf";
                    }
                    viewer.FileName = savedFilePath;
                    viewer.blnwhatapp = true;
                    viewer.ToNumber = WhatsAppNo;
                    viewer.Load_Function();
                }
                else if (chkwhatsappnew.Checked)
                {
                    // With ExportFlag and UploadFlag set, Load_Function exports and uploads the
                    // report instead of showing it. The viewer's strAdress and strfileName results
                    // are then passed to the WhatsApp API call.
                    viewer.ExportFlag = "T";
                    viewer.UploadFlag = "T";
                    viewer.blnwhatapp = false;
                    viewer.Load_Function();
                    // The API is called only when btnPrintNew_Click found a WhatsApp number for
                    // the customer. Without one, the export still happens but nothing is sent.
                    if (!string.IsNullOrEmpty(WhatsAppNo))
                    {
                        Program.ObjAccountDL.callWhatsAPP_api(WhatsAppNo, "", viewer.strAdress, viewer.strfileName);
                    }
                }
                else
                {
                    viewer.Show();
                }
            }
            else
             {

                // This is the two-report branch. It is reached only when ReportNameInvoice has at
                // least two entries, so the index [1] used below exists.
                viewer.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    viewer.DirectPrint = "T";
                }
                strMaxCntr = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                LstParameter = new List<Weldano.AmisysItem>();
                LstParameter.Add(new Weldano.AmisysItem("HeaderVisible", 0, strWithHead, 0));
                LstParameter.Add(new Weldano.AmisysItem("strIds1", 0, StrIds, 0));
                LstParameter.Add(new Weldano.AmisysItem("strIds2", 0, StrIds1, 0));
                LstParameter.Add(new Weldano.AmisysItem("DMFactor", 0, strMaxCntr, 0));
                LstParameter.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                LstParameter.Add(new Weldano.AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                LstParameter.Add(new Weldano.AmisysItem("State", 0, "Gujarat", 0));
                LstParameter.Add(new Weldano.AmisysItem("StateCode", 0, "24", 0));
                LstParameter.Add(new Weldano.AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                viewer.ParameterList = LstParameter;
                // The first report is always shown or printed, even when Email is ticked; only the
                // second report can be emailed.
                viewer.Show();
                // A new viewer is needed for the second report because the first one has already
                // been shown with its own name and parameters.
                viewer = new Reports.Master.rptViewer();
                viewer.ReportName = ReportNameInvoice[1].ToString()+ ".rpt";
                

                viewer.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    viewer.DirectPrint = "T";
                }
                strMaxCntr = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                LstParameter = new List<Weldano.AmisysItem>();
                LstParameter.Add(new Weldano.AmisysItem("HeaderVisible", 0, strWithHead, 0));
                LstParameter.Add(new Weldano.AmisysItem("strIds1", 0, StrIds, 0));
                LstParameter.Add(new Weldano.AmisysItem("strIds2", 0, StrIds1, 0));
                LstParameter.Add(new Weldano.AmisysItem("DMFactor", 0, strMaxCntr, 0));
                LstParameter.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                LstParameter.Add(new Weldano.AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                LstParameter.Add(new Weldano.AmisysItem("State", 0, "Gujarat", 0));
                LstParameter.Add(new Weldano.AmisysItem("StateCode", 0, "24", 0));
                LstParameter.Add(new Weldano.AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                viewer.ParameterList = LstParameter;
                // In this branch only email is handled for the second report. If a WhatsApp option
                // is ticked, that report is simply shown.
                if (chkEmail.Checked == true)
                {
                    viewer.blnmail = true;
                    viewer.ToEmail = MailId;
                    viewer.Load_Function();
                }
                else
                {
                    viewer.Show();
                }


            } 
        }
        /// <summary>
        /// Prints packing slips for the ticked rows. If any ticked row cannot be printed, the whole
        /// print stops. The report file is chosen from the Double or Triplicate option, with the
        /// single packing slip as the default.
        /// </summary>
        public void Print_DelivaryChallan()
        {
            // As in Print_Invoice1, the grid's last row is left out of the scan.
            int intRowCount = (dataGridView1.Rows.Count) - 1;
            int k = 0;
            List<long> strSelectedInvs = new List<long>();
            string StrIds = "";

            for (int i = 0; i < intRowCount; i++)
            {
                long Id = 0;
                // A ticked row that is hidden, for example after the grid has been filtered, is
                // skipped and does not count.
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        // Column 5 must hold a value other than "reference". If a visible ticked
                        // row fails this test, the method shows a warning and returns, and rows
                        // that were already collected are not printed.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            StrIds = StrIds + Id.ToString() + ",";
                            k++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }
            if (k == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The trailing comma is removed after the k check, so StrIds always has at least one
            // id here.
            StrIds = StrIds.Substring(0, StrIds.Length - 1);
            string strWithHead = "N";
            if (ChkWithAddress.Checked)
            {
                strWithHead = "Y";
            }
            else
            {
                strWithHead = "N";
            }
            // This text is passed to the report as its Header parameter.
            string strPrintName = "P A C K I N G   S L I P";
            ABM_6.Reports.Master.rptViewer viewer = new Reports.Master.rptViewer();
            // The report file comes from the exact combo text, and any other text falls back to
            // rptPackingSlip.Rpt.
            if (cmbPrintList.Text == "Packing Slip-Double")
            {
                viewer.ReportName = "rptPackingSlipDouble.Rpt";
            }
            else if (cmbPrintList.Text == "Packing Slip-Triplicate")
            {
                viewer.ReportName = "rptPackingSlipTriplicate.Rpt";
            }
            else
            {
                viewer.ReportName = "rptPackingSlip.Rpt";
            }
            viewer.ReportPath = Program.oGlobal.RptPath;
            if (chkPrintPreview.Checked == false)
            {
                viewer.DirectPrint = "T";
            }
            // Challan reports read MaxCounter1 from the "ChallanList" INI section, not from the
            // invoice section.
            string strMaxCntr = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
            List<Weldano.AmisysItem> LstParameter = new List<Weldano.AmisysItem>();
            LstParameter.Add(new Weldano.AmisysItem("HeaderVisible", 0, strWithHead, 0));
            LstParameter.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
            LstParameter.Add(new Weldano.AmisysItem("DMFactor", 0, strMaxCntr, 0));
            LstParameter.Add(new Weldano.AmisysItem("Header", 0, strPrintName, 0));
            LstParameter.Add(new Weldano.AmisysItem("strIds1", 0, StrIds, 0));
            viewer.ParameterList = LstParameter;
            viewer.Show();
        }
        /// <summary>
        /// This empty handler means clicking a cell's content has no effect here.
        /// </summary>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }
        /// <summary>
        /// Handles the print button. It first checks the email or WhatsApp target for the ticked
        /// rows and stores MailId or WhatsAppNo. It then sends e-way bill and e-invoice options to
        /// their own methods and every other option to a print method. Any exception is caught,
        /// shown to the user and written to the log.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                // The separator entry in the list does nothing.
                if (cmbPrintList.Text == "-------------")
                {
                    return;
                }

                int k = 0;
                long AccHead = 0;
                // This email check is skipped for "Export Invoices", which never emails. The
                // ticked rows must all belong to one customer, because only that customer's
                // address receives the mail.
                if (chkEmail.Checked == true && cmbPrintList.Text != "Export Invoices")
                {
                    k = 0;
                    AccHead = 0;
                    // This loop goes over every row, including the last one that the print methods
                    // leave out.
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            // The first ticked row sets AccHead, and every later ticked row must
                            // have the same IM_CustId. Example: customer ids 7, 7, 9 stop the loop
                            // at the third row with a warning.
                            if (k == 0)
                            {
                                AccHead = Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString());
                            }
                            if (AccHead != Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString()))
                            {
                                MessageBox.Show("Select Same Cutomer", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            k = k + 1;
                        }
                    }

                    // If no row is ticked, k stays 0.
                    if (k <= 0)
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // The customer's account record is read into objdt, and the email is taken
                    // from its first row's AD_Email column.
                    System.Data.DataTable objdt = new System.Data.DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable(AccHead, ref objdt);

                    MailId = "";
                    if (objdt.Rows[0]["AD_Email"] != null && objdt.Rows[0]["AD_Email"].ToString() != "")
                    {
                        // MailId is cleared first, so a customer with no email leaves it empty and
                        // the emptiness check below stops the send.
                        MailId = objdt.Rows[0]["AD_Email"].ToString();
                    }
                    // Trim means an address made only of spaces counts as missing.
                    if (MailId.ToString().Trim().Length == 0)
                    {
                        MessageBox.Show("Add E-Mail Id In This Customer ");
                        return;
                    }
                }
                // Both WhatsApp options use the same one-customer rule as email, and they fetch
                // the customer's WhatsApp number into WhatsAppNo. This check runs even when Email
                // is also ticked, so both checks can apply.
                if (chkWhatsapp.Checked == true || chkwhatsappnew.Checked)
                {
                    k = 0;
                    AccHead = 0;
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            if (k == 0)
                            {
                                AccHead = Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString());
                            }
                            if (AccHead != Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString()))
                            {
                                MessageBox.Show("Select Same Cutomer Record", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            k = k + 1;
                        }
                    }

                    if (k <= 0)
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // Get_WhatsAppNumber takes the customer id as a string. Print_Invoice1 later
                    // skips sending when the returned number is null or empty.
                    WhatsAppNo = Program.ObjAccountDL.Get_WhatsAppNumber(AccHead.ToString());
                }

                // E-way bill actions return straight after Generate_EwayBill, so none of the print
                // methods below run for them.
                if (cmbPrintList.Text == "E-WayBill-Gen" || cmbPrintList.Text == "E-WayBill-Cancel" || cmbPrintList.Text == "E-WayBill-GeneratePDF" || cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                {
                    Generate_EwayBill();
                    return;
                }
                // E-invoice actions are handled by Generate_EInvoice in the same way.
                if (cmbPrintList.Text == "E-Invoice-Gen" || cmbPrintList.Text == "E-Invoice-Cancel" || cmbPrintList.Text == "E-Invoice-Print")
                {
                    Generate_EInvoice();
                    return;
                }

                string sss = cmbPrintList.Text;
                // Any of the five invoice variants goes to Print_Invoice1 with its own text, which
                // it turns into the invoice flag.
                if (sss == "Invoice" || sss == "Invoice1" || sss == "Invoice2" || sss == "Invoice3" || sss == "Invoice4")
                {
                    Print_Invoice1(sss);
                }
                else if (sss == "GST Summary" || sss == "TCS Summary" || sss == "GST Summary-HSNDetails" || sss == "GST Summary-Details" || sss == "CustWise GST Summary" || sss == "CustWise GST Summary-Details")
                {
                    Print_GSTSummary();
                }
                
                else if (cmbPrintList.Text == "Invoice Trasport")
                {
                    Print_HasteInvoice();
                }

                else if (sss == "Challan" || sss == "E-WayBill-Transport" || sss == "Challan-Double" || sss == "Packing Slip" || sss == "Transport")
                {
                    // Challan, Packing Slip, Transport and E-WayBill-Transport all share one
                    // method, which picks the report file and header from the combo text.
                    Print_DelivaryChallan_Double();
                }
                else if (sss == "InvoiceDetail")
                {
                    Print_InvoiceListdetailNew();
                }
                else if (sss == "Export Invoices")
                {
                    // "Export Invoices" does not print; it hands over to Read_DataforUpload.
                    Read_DataforUpload();
                }
                else
                {
                    // Any option not matched above prints through Print_InvoiceListNew.
                    Print_InvoiceListNew();
                }
            }
            catch (System.Exception ex)
            {
                // The log line has the form "Err ~ <form name> ~  <method>()  :   <message> Source
                // : <source>". GetCurrentMethod names this handler, not the method that threw.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Prints a GST or TCS summary for the ticked visible rows, using the report chosen from
        /// the combo text. It passes the period from amPeriod as From and To parameters and as a
        /// header line. After sending, it clears every row's tick so the next print starts with
        /// nothing selected.
        /// </summary>
        public void Print_GSTSummary()
        {
           try
           {
            string StrIds = "";
            int intRowCount = (dataGridView1.Rows.Count) - 1;
            DateTime dtfrm, dtto;
            dtfrm = amPeriod.FromDate;
            dtto = amPeriod.ToDate;
            int k = 0;
            // Unlike the invoice and challan methods, this loop includes the grid's last row.
            // Hidden rows are still skipped.
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    long Id = 0;
                    if (dataGridView1.Rows[i].Visible)
                    {
                        Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        StrIds = StrIds + Id.ToString() + ",";
                        k++;
                    }
                }
            }
            if (k <= 0)
            {
                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }


            // Because k > 0 was checked just above, this length test always passes here.
            if (StrIds.Length > 0)
            {
                StrIds = StrIds.Substring(0, StrIds.Length - 1);
            }

            // HeaderVisible follows the With Address box, so the "Y" set when the variable is
            // declared is always replaced.
            string strWithHead = "Y";
            if (ChkWithAddress.Checked)
            {
                strWithHead = "Y";
            }
            else
            {
                strWithHead = "N";
            }
            ABM_6.Reports.Master.rptViewer viewer = new Reports.Master.rptViewer();
            // If the text matches none of these entries, ReportName is never set on the viewer.
            if (cmbPrintList.Text == "GST Summary")
            {
                viewer.ReportName = "rptSalesGSTSummary.rpt";
            }
            else if (cmbPrintList.Text == "TCS Summary")
            {
                viewer.ReportName = "rptSalesTCSSummary.rpt";
            }
            else if (cmbPrintList.Text == "GST Summary-Details")
            {
                viewer.ReportName = "rptSalesGSTSummaryDetails.rpt";
            }
            else if (cmbPrintList.Text == "GST Summary-HSNDetails")
            {
                viewer.ReportName = "rptSalesGSTSummaryHSNDetails.rpt";
            }
            else if (cmbPrintList.Text == "CustWise GST Summary")
            {
                viewer.ReportName = "rptSalesGSTSummary_Cust.rpt";
            }
            else if (cmbPrintList.Text == "CustWise GST Summary-Details")
            {
                viewer.ReportName = "rptSalesGSTSummaryDetails_Cust.rpt";
            }
            else if (cmbPrintList.Text == "GST Summary1")
            {
                viewer.ReportName = "rptSalesGSTSummary1.rpt";
            }
            // The header reads "From :  <from date>   To :  <to date>", using the short date
            // format of the current culture. The same dates are also passed on their own as
            // FromDate and ToDate.
            string strPH = "From :  " + dtfrm.ToShortDateString() + "   To :  " + dtto.ToShortDateString();
            viewer.ReportPath = Program.oGlobal.RptPath;
            List<Weldano.AmisysItem> LstParameter = new List<Weldano.AmisysItem>();
            LstParameter.Add(new Weldano.AmisysItem("HeaderVisible", 0, strWithHead, 0));
            LstParameter.Add(new Weldano.AmisysItem("strIds1", 0, StrIds, 0));
            LstParameter.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
            LstParameter.Add(new Weldano.AmisysItem("Header", 0, strPH, 0));
            LstParameter.Add(new Weldano.AmisysItem("FromDate", 0, dtfrm.ToShortDateString(), 0));
            LstParameter.Add(new Weldano.AmisysItem("ToDate", 0, dtto.ToShortDateString(), 0));
            // SubHeader holds the registration filter from cmbRegisterd. "--ALL--" is replaced by
            // an empty string so that the report shows no filter text.
            if (cmbRegisterd.Text != "--ALL--")
            {
                LstParameter.Add(new Weldano.AmisysItem("SubHeader", 0, cmbRegisterd.Text.ToString(), 0));
            }
            else
            {
                LstParameter.Add(new Weldano.AmisysItem("SubHeader", 0, "", 0));
            }

            viewer.ParameterList = LstParameter;
            // Emailing uses the MailId that btnPrintNew_Click checked. Otherwise the report is
            // shown, because this method never sets DirectPrint.
            if (chkEmail.Checked == true)
            {
                viewer.blnmail = true;
                viewer.ToEmail = MailId;
                viewer.Load_Function();
            }
            else
            {
                viewer.Show();
            }
            // Writing 0 into column 0 unticks each row, because Convert.ToBoolean(0) is false.
            chkSelectAll.Checked = false;
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                dataGridView1[0, i].Value = 0;
            }
         }
           catch (System.Exception ex)
           {
               LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
               MessageBox.Show(LogMessage);
               Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
           }
        }
        /// <summary>
        /// Prints delivery challans, transport slips or packing slips for the ticked visible rows,
        /// using the same rule as Print_DelivaryChallan for which rows can be printed. Several
        /// check boxes become "T"/"F" flags that the report uses to choose which copies and fields
        /// to print. The report file and header text depend on the option chosen.
        /// </summary>
        public void Print_DelivaryChallan_Double()
        {
            int intRowCount = (dataGridView1.Rows.Count) - 1;
            int k = 0;
            List<long> strSelectedInvs = new List<long>();
            string StrIds = "";

            // The last row is left out and hidden rows are skipped, as in Print_DelivaryChallan.
            for (int i = 0; i < intRowCount; i++)
            {
                long Id = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        // A visible ticked row whose column 5 is null or "reference" stops the
                        // whole print.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            StrIds = StrIds + Id.ToString() + ",";
                            k++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }
            if (k == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            StrIds = StrIds.Substring(0, StrIds.Length - 1);
            string strWithHead = "N";
            if (ChkWithAddress.Checked)
            {
                strWithHead = "Y";
            }
            else
            {
                strWithHead = "N";
            }

            // Customer, Self and Insurance start as "F" and turn "T" when their boxes are ticked.
            // They are passed as CustAdd, Self and Insurance.
            string strPrintCustomer = "F";
            string strPrintSelf = "F";
            string strPrintInsurance = "F";
            string strWithOutrate = "T";
            if (chkcustAdd.Checked == true)
            {
                strPrintCustomer = "T";
            }
            if (chkInsurance.Checked == true)
            {
                strPrintInsurance = "T";
            }
            if (chkSelf.Checked == true)
            {
                strPrintSelf = "T";
            }
            // strWithOutrate starts as "T" and turns "F" when the box is not ticked, so the
            // WithRate parameter simply follows chkWithOutrate.Checked.
            if (chkWithOutrate.Checked == false)
            {
                strWithOutrate = "F";
            }


            string strPrintName = "D E L I V E R Y  C H A L L A N";
            ABM_6.Reports.Master.rptViewer viewer = new Reports.Master.rptViewer();
            // rptDeliveryChallanReport is the default. "Challan" and "Packing Slip" keep it; only
            // the header text differs between them.
            viewer.ReportName = "rptDeliveryChallanReport.Rpt";
            // Any text not listed here, such as "Packing Slip", falls into the last branch and
            // gets the packing slip header.
            if (cmbPrintList.Text == "Challan" || cmbPrintList.Text == "Transport")
            {
                strPrintName = "D E L I V E R Y  C H A L L A N";
            }
            else if (cmbPrintList.Text == "Challan-Double")
            {
                viewer.ReportName = "DeliveryChallanReportDouble.Rpt";
                strPrintName = "D E L I V E R Y  C H A L L A N";
            }
            else if (cmbPrintList.Text == "E-WayBill-Transport")
            {
                viewer.ReportName = "rptTransportEwaybill.Rpt";
                strPrintName = "T R A N S P O R T  S L I P";
            }
            else
            {
                strPrintName = "P A C K I N G   S L I P";
            }            
            viewer.ReportPath = Program.oGlobal.RptPath;
            // "Transport" keeps the delivery challan header but gets its own report file. That
            // file is set here, after the branch above had left the default in place.
            if (cmbPrintList.Text == "Transport")
            { 
                viewer.ReportName = "rptTransportCopy.Rpt";
            }
            if (chkPrintPreview.Checked == false)
            {
                viewer.DirectPrint = "T";
            }
            string strMaxCntr = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
            // Place is made as "<city>,<state>-<pincode>" from the company form settings.
            string strPlace = Program.oGlobal.FormCity + "," + Program.oGlobal.FormState + "-" + Program.oGlobal.FormPincode;
            List<Weldano.AmisysItem> LstParameter = new List<Weldano.AmisysItem>();
            LstParameter.Add(new Weldano.AmisysItem("HeaderVisible", 0, strWithHead, 0));
            LstParameter.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
            LstParameter.Add(new Weldano.AmisysItem("DMFactor", 0, strMaxCntr, 0));
            LstParameter.Add(new Weldano.AmisysItem("Header", 0, strPrintName, 0));
            LstParameter.Add(new Weldano.AmisysItem("strIds1", 0, StrIds, 0));
            LstParameter.Add(new Weldano.AmisysItem("CustAdd", 0, strPrintCustomer, 0));
            LstParameter.Add(new Weldano.AmisysItem("Insurance", 0, strPrintInsurance, 0));
            LstParameter.Add(new Weldano.AmisysItem("Self", 0, strPrintSelf, 0));
            LstParameter.Add(new Weldano.AmisysItem("WithRate", 0, strWithOutrate, 0));
            LstParameter.Add(new Weldano.AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
            LstParameter.Add(new Weldano.AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
            LstParameter.Add(new Weldano.AmisysItem("GSTNo", 0, Program.oGlobal.GSTNo, 0));
            LstParameter.Add(new Weldano.AmisysItem("GSTName", 0, Program.oGlobal.FormName, 0));
            LstParameter.Add(new Weldano.AmisysItem("Place", 0, strPlace, 0));
            LstParameter.Add(new Weldano.AmisysItem("State", 0, "Gujarat", 0));
            LstParameter.Add(new Weldano.AmisysItem("StateCode", 0, "24", 0));
            viewer.ParameterList = LstParameter;
                // Ticking Email sends the report to MailId; otherwise the report is shown, or
                // printed directly when Print Preview is off.
                if (chkEmail.Checked == true)
                {
                    viewer.blnmail = true;
                    viewer.ToEmail = MailId;
                    viewer.Load_Function();
                }
                else
                {
                    viewer.Show();
                }            
        }
        /// <summary>
        /// Prints the rptInvoiceChallan report for the ticked visible rows, using the same rule on
        /// column 5 as the other challan methods. It reads MaxCounter instead of MaxCounter1 from
        /// the "ChallanList" INI section. It passes the combo text itself as the Header parameter.
        /// </summary>
        public void Print_Challan()
        {
            int intRowCount = (dataGridView1.Rows.Count) - 1;
            int k = 0;
            List<long> strSelectedInvs = new List<long>();
            string StrIds = "";

            for (int i = 0; i < intRowCount; i++)
            {
                long Id = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            StrIds = StrIds + Id.ToString() + ",";
                            k++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }
            if (k == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            StrIds = StrIds.Substring(0, StrIds.Length - 1);
            string strWithHead = "N";
            if (ChkWithAddress.Checked)
            {
                strWithHead = "Y";
            }
            else
            {
                strWithHead = "N";
            }
            ABM_6.Reports.Master.rptViewer viewer = new Reports.Master.rptViewer();
            viewer.ReportName = "rptInvoiceChallan.Rpt";
            viewer.ReportPath = Program.oGlobal.RptPath;
            if (chkPrintPreview.Checked == false)
            {
                viewer.DirectPrint = "T";
            }
            string strMaxCntr = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter", "20");
            List<Weldano.AmisysItem> LstParameter = new List<Weldano.AmisysItem>();
            LstParameter.Add(new Weldano.AmisysItem("HeaderVisible", 0, strWithHead, 0));
            LstParameter.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
            LstParameter.Add(new Weldano.AmisysItem("DMFactor", 0, strMaxCntr, 0));
            // The header printed is whatever text is in cmbPrintList, not a fixed title.
            LstParameter.Add(new Weldano.AmisysItem("Header", 0, cmbPrintList.Text, 0));
            LstParameter.Add(new Weldano.AmisysItem("strIds1", 0, StrIds, 0));
            viewer.ParameterList = LstParameter;
            viewer.Show();
        }
        /// <summary>
        /// When the form closes, the shared selection ids are reset so that other screens do not
        /// pick up this form's customer, item, supplier or agent.
        /// </summary>
        private void frmGInvoiceEVRARAList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // A new instance is stored in Program.frmZGInvoiceList, so the next time the list is
            // opened it uses a fresh form and not this closed one.
            Program.frmZGInvoiceList = new frmGInvoiceEVRARAList();
        }
        /// <summary>
        /// Reports whether none, one or several rows are ticked. intSelRecs comes back as 0, 1 or
        /// 2, because the scan stops when it finds the second ticked row. intID and the intRow
        /// field hold the last ticked row it saw; when no row is ticked, intID keeps the value the
        /// caller passed in.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int iRowCount = dataGridView1.Rows.Count;
                intSelRecs = 0;
                // The grid's last row is left out, as in the print methods.
                for (int i = 0; i < iRowCount - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        intID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = i;
                        // Example: if rows 1 and 3 are ticked, row 1 gives a count of 1, and row 3
                        // gives a count of 2 and returns with row 3's id and index. The caller
                        // only needs to know whether more than one row is ticked.
                        if (intSelRecs > 1)
                        {
                            return;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints the rptGInvoiceHDReport invoice for every ticked row, whether or not the row is
        /// visible. It passes the id list as strIds1 and a fixed copy list "1" as strIds2. It can
        /// send by email or show the report, depending on the Email box.
        /// </summary>
        public void Print_HasteInvoice()
        {
             int intRowCount = (dataGridView1.Rows.Count) - 1;
             int k = 0;
             // The array has one slot per row that is scanned, so it can hold every selected id.
             // It is filled in step with k.
             long[] strSelectedInvs = new long[intRowCount];
             List<long> lstSelectedInvs = new List<long>();
             string StrIds = "";
             string strPrintCopy = "";

             for (int i = 0; i < intRowCount; i++)
             {
                 long Id = 0;
                 if (Convert.ToBoolean(dataGridView1[0, i].Value))
                 {
                     
                     Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                     strSelectedInvs[k] = Id;
                     StrIds = StrIds + Id.ToString() + ",";
                     k++;
                   
                 }
             }
             if (k <= 0)
             {
                 MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                 return;
             }
            // Because of the k check above, there is at least one id, so trimming the last
            // character leaves a valid list.
            StrIds = StrIds.Substring(0, StrIds.Length - 1);

            int len1 = 1;
            long[] strPrintCopy1 = new long[len1];
            strPrintCopy1[0] = 1;
            // strIds2 always receives "1", so the report is asked for a single copy.
            strPrintCopy = "1";

            string strWithHead = "N";
            if (ChkWithAddress.Checked)
            {
                strWithHead = "Y";
            }
            else
            {
                strWithHead = "N";
            }
            ABM_6.Reports.Master.rptViewer viewer = new Reports.Master.rptViewer();
   
            viewer.ReportName = "rptGInvoiceHDReport.rpt";
            
            viewer.ReportPath = Program.oGlobal.RptPath;
            if (chkPrintPreview.Checked == false)
            {
                viewer.DirectPrint = "T";
            }
            // This method reads MaxCounter1 from the invoice INI section, like Print_Invoice1, not
            // from the challan section.
            string strMaxCntr = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
            List<Weldano.AmisysItem> LstParameter = new List<Weldano.AmisysItem>();
            LstParameter.Add(new Weldano.AmisysItem("HeaderVisible", 0, strWithHead, 0));
            LstParameter.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
            LstParameter.Add(new Weldano.AmisysItem("DMFactor", 0, strMaxCntr, 0));
            LstParameter.Add(new Weldano.AmisysItem("strIds1", 0, StrIds, 0));
            LstParameter.Add(new Weldano.AmisysItem("strIds2", 0, strPrintCopy, 0));
            LstParameter.Add(new Weldano.AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
            viewer.ParameterList = LstParameter;
            if (chkEmail.Checked == true)
            {
                viewer.blnmail = true;
                viewer.ToEmail = MailId;
                viewer.Load_Function();
            }
            else
            {
                viewer.Show();
            }            
        }
        /// <summary>
        /// Clicking the payment-days box reloads the grid through Fill_InviceGridView, so any ticks
        /// made before the reload may be lost.
        /// </summary>
        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }
    }
}
