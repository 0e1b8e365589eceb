/*
 * Prints invoices, packing slips and challans for the rows ticked in dataGridView1, and handles
 * several other events of the list form. Each print method collects the IM_Id values of the ticked
 * rows into a comma-separated string and builds a rptViewer with a named parameter list. Depending
 * on which check box is ticked, the report is then emailed, saved for WhatsApp, exported and
 * uploaded, or shown. btnPrintNew_Click is the entry point. It checks that the ticked rows share
 * one customer, fills the MailId or WhatsAppNo fields that the print methods read later, and then
 * picks a print method by the exact text of cmbPrintList, so that lookup must come before the
 * print call. The remaining handlers manually clear or unclear a bill, reset global selections on
 * close, and refill or recolour the grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ABM_6.Reports.Master;
using ABM_6.Forms.Invoice;
namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressList : Form
    {
        /// <summary>
        /// strFlag is the print-list text. The method opens the multi-type dialog, which supplies
        /// the item types, a second id list and one or two report names. It then prints one report,
        /// or two reports in sequence when the dialog returns a second name that differs from the
        /// first.
        /// </summary>
        public void Print_Invoice1(string strFlag)
        {
            // The loop stops before the last grid row, so that row is never read even when it is
            // ticked.
            int intRec = dataGridView1.Rows.Count - 1;
            int p = 0;
            string Ids = "";
            string Ids2 = "";
            List<long> intids = new List<long>();
            for (int i = 0; i < intRec; i++)
            {
                long nTmp = 0;
                // Column 0 holds the tick. Each ticked row's IM_Id is appended with a trailing
                // comma, so ids 12 and 15 give "12,15,".
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    nTmp = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    Ids = Ids + nTmp.ToString() + ",";
                    p++;
                }
            }
            // p counts the ticked rows. With none, the warning is shown and no dialog or report
            // opens.
            if (p == 0)
            {
                MessageBox.Show("Select Record To Print", "",
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else
            {
                // Dropping the last character turns "12,15," into "12,15". Because p > 0, the
                // string holds at least one id and one comma, so Length - 1 is never negative.
                Ids = Ids.Substring(0, Ids.Length - 1);

                string strInvTypeOption = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");

                    Forms.Invoice.frmInvoiceMultiTypeNew objInvType = new Forms.Invoice.frmInvoiceMultiTypeNew();
                    objInvType.SectionName = "DBSalesGInvoiceList";
                    // "Invoice" maps to flag "0". Every other entry passes only its last
                    // character, so "Invoice3" gives "3". btnPrintNew_Click sends only "Invoice"
                    // through "Invoice4" here.
                    if (strFlag == "Invoice")
                    {
                        objInvType.InvoiceFlag = "0";
                    }
                    else
                    {
                        objInvType.InvoiceFlag = strFlag.Substring(strFlag.Length - 1);
                    }

                    // The dialog is modal, so item, Ids and ReportNameInvoice are read only after
                    // it closes, into the itemType and ReportNameInvoice fields of this form.
                    objInvType.ShowDialog();
                    itemType = objInvType.item;
                    Ids2 = objInvType.Ids;
                    ReportNameInvoice = objInvType.ReportNameInvoice;

                    // An empty item array ends the print here with no viewer created.
                    if (itemType.Length == 0)
                    {
                        return;
                    }

                int intItemTypeLen = itemType.Length;

                // HeaderVisible is "Y" when ChkWithAddress is ticked and "N" otherwise.
                string Headerdisplay = "N";
                if (ChkWithAddress.Checked)
                {
                    Headerdisplay = "Y";
                }
                else
                {
                    Headerdisplay = "N";
                }

                Reports.Master.rptViewer varForm = new Reports.Master.rptViewer();
                // The first viewer always uses ReportNameInvoice[0]. strRptName switches to [1]
                // when a second name exists. With {"A","B"}, "B.rpt" differs from "A.rpt" and both
                // reports print. With {"A"} or {"A","A"}, the names match and only the
                // single-report branch runs. The == comparison is case-sensitive.
                varForm.ReportName = ReportNameInvoice[0].ToString() + ".rpt";

                
                string strRptName = ReportNameInvoice[0].ToString() + ".rpt";
                if(ReportNameInvoice.Length > 1)
                    strRptName = ReportNameInvoice[1].ToString() + ".rpt";

                // "20" is passed as the default value for the MaxCounter1 key of the
                // DBSalesGInvoiceList section.
                string strDMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni,
                                    "DBSalesGInvoiceList", "MaxCounter1", "20");

                List<Weldano.AmisysItem> ParameterItem = new List<Weldano.AmisysItem>();

                // Single-report path: one viewer, configured once.
                if (strRptName == varForm.ReportName)
                {
                    varForm.ReportPath = Program.oGlobal.RptPath;
                    // When Print preview is not ticked, DirectPrint is set to "T". Otherwise
                    // DirectPrint is left at its default.
                    if (chkPrintPreview.Checked == false)
                    {
                        varForm.DirectPrint = "T";
                    }

                    // The parameter set is the header flag, both id lists, DMFactor, company
                    // footer, GST number, the literal State and StateCode values, and the GST
                    // charges group.
                    ParameterItem.Add(new Weldano.AmisysItem("HeaderVisible", 0, Headerdisplay, 0));
                    ParameterItem.Add(new Weldano.AmisysItem("strIds1", 0, Ids, 0));
                    ParameterItem.Add(new Weldano.AmisysItem("strIds2", 0, Ids2, 0));
                    ParameterItem.Add(new Weldano.AmisysItem("DMFactor", 0, strDMFactor, 0));
                    ParameterItem.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                    ParameterItem.Add(new Weldano.AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    ParameterItem.Add(new Weldano.AmisysItem("State", 0, "Gujarat", 0));
                    ParameterItem.Add(new Weldano.AmisysItem("StateCode", 0, "24", 0));
                    ParameterItem.Add(new Weldano.AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    varForm.ParameterList = ParameterItem;

                    // The delivery options are tested in a fixed order: email, WhatsApp, new
                    // WhatsApp, then on-screen. Only the first ticked option runs. MailId must
                    // already have been filled by btnPrintNew_Click.
                    if (chkEmail.Checked)
                    {
                        varForm.blnmail = true;
                        varForm.ToEmail = MailId;
                        varForm.Load_Function();
                    }
                    else if (chkWhatsapp.Checked)
                    {
                        string strRManPath = "";
                        SaveFileDialog Att = new SaveFileDialog();
                        Att.Title = "Save PDF Files";
                        // If the save dialog is cancelled, strRManPath stays empty and that empty
                        // FileName is passed on. Otherwise ".pdf" is appended to the chosen name,
                        // so "Bill" becomes "Bill.pdf".
                        if (Att.ShowDialog() == DialogResult.OK)
                        {
                            strRManPath = (Att.FileName) + ".pdf";
                        }

                        varForm.FileName = strRManPath;

                        varForm.blnwhatapp = true;
                        varForm.ToNumber = WhatsAppNo;
                        varForm.Load_Function();
                    }
                    else if (chkwhatsappnew.Checked)
                    {
                        // The report is exported and uploaded through the viewer. strAdress and
                        // strfileName are read only after Load_Function returns, and the API call
                        // is skipped when WhatsAppNo is null or empty.
                        varForm.ExportFlag = "T";
                        varForm.UploadFlag = "T";

                        varForm.blnwhatapp = false;
                        varForm.Load_Function();

                        if (!string.IsNullOrEmpty(WhatsAppNo))
                        {
                            Program.ObjAccountDL.callWhatsAPP_api(WhatsAppNo, "", varForm.strAdress, varForm.strfileName);
                        }
                    }
                    else
                    {
                        varForm.Show();
                    }
                }
                else
                {
                    // Two-report path. The report named ReportNameInvoice[0] is built and
                    // delivered first, then a new viewer handles ReportNameInvoice[1] with the
                    // same delivery choice. Email or WhatsApp sending therefore happens twice, and
                    // the save dialog can appear twice.
                    varForm.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    {
                        varForm.DirectPrint = "T";
                    }

                    // DMFactor is read again from the same key, so both reports receive the same
                    // value.
                    strDMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni,
                                        "DBSalesGInvoiceList", "MaxCounter1", "20");

                    ParameterItem = new List<Weldano.AmisysItem>();

                    ParameterItem.Add(new Weldano.AmisysItem("HeaderVisible", 0, Headerdisplay, 0));
                    ParameterItem.Add(new Weldano.AmisysItem("strIds1", 0, Ids, 0));
                    ParameterItem.Add(new Weldano.AmisysItem("strIds2", 0, Ids2, 0));
                    ParameterItem.Add(new Weldano.AmisysItem("DMFactor", 0, strDMFactor, 0));
                    ParameterItem.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                    ParameterItem.Add(new Weldano.AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    ParameterItem.Add(new Weldano.AmisysItem("State", 0, "Gujarat", 0));
                    ParameterItem.Add(new Weldano.AmisysItem("StateCode", 0, "24", 0));
                    ParameterItem.Add(new Weldano.AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    varForm.ParameterList = ParameterItem;

                    if (chkEmail.Checked)
                    {
                        varForm.blnmail = true;
                        varForm.ToEmail = MailId;
                        varForm.Load_Function();
                    }
                    else if (chkWhatsapp.Checked)
                    {
                        string strRManPath = "";
                        SaveFileDialog Att = new SaveFileDialog();
                        Att.Title = "Save PDF Files";
                        if (Att.ShowDialog() == DialogResult.OK)
                        {
                            strRManPath = (Att.FileName) + ".pdf";
                        }

                        varForm.FileName = strRManPath;

                        varForm.blnwhatapp = true;
                        varForm.ToNumber = WhatsAppNo;
                        varForm.Load_Function();
                    }
                    else if (chkwhatsappnew.Checked)
                    {
                        varForm.ExportFlag = "T";
                        varForm.UploadFlag = "T";

                        varForm.blnwhatapp = false;
                        varForm.Load_Function();

                        if (!string.IsNullOrEmpty(WhatsAppNo))
                        {
                            Program.ObjAccountDL.callWhatsAPP_api(WhatsAppNo, "", varForm.strAdress, varForm.strfileName);
                        }
                    }
                    else
                    {
                        varForm.Show();
                    }

                    // A fresh viewer keeps the second report from inheriting the first viewer's
                    // settings or its Load_Function state.
                    varForm = new Reports.Master.rptViewer();
                    // Index 1 exists here because strRptName can differ from the first name only
                    // when ReportNameInvoice has more than one entry.
                    varForm.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                    varForm.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    {
                        varForm.DirectPrint = "T";
                    }

                    strDMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni,
                                        "DBSalesGInvoiceList", "MaxCounter1", "20");

                    ParameterItem = new List<Weldano.AmisysItem>();

                    ParameterItem.Add(new Weldano.AmisysItem("HeaderVisible", 0, Headerdisplay, 0));
                    ParameterItem.Add(new Weldano.AmisysItem("strIds1", 0, Ids, 0));
                    ParameterItem.Add(new Weldano.AmisysItem("strIds2", 0, Ids2, 0));
                    ParameterItem.Add(new Weldano.AmisysItem("DMFactor", 0, strDMFactor, 0));
                    ParameterItem.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                    ParameterItem.Add(new Weldano.AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    ParameterItem.Add(new Weldano.AmisysItem("State", 0, "Gujarat", 0));
                    ParameterItem.Add(new Weldano.AmisysItem("StateCode", 0, "24", 0));
                    ParameterItem.Add(new Weldano.AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    varForm.ParameterList = ParameterItem;

                    if (chkEmail.Checked)
                    {
                        varForm.blnmail = true;
                        varForm.ToEmail = MailId;
                        varForm.Load_Function();
                    }
                    else if (chkWhatsapp.Checked)
                    {
                        // A separate save dialog names the PDF of the second report.
                        string strRManPath = "";
                        SaveFileDialog Att = new SaveFileDialog();
                        Att.Title = "Save PDF Files";
                        if (Att.ShowDialog() == DialogResult.OK)
                        {
                            strRManPath = (Att.FileName) + ".pdf";
                        }

                        varForm.FileName = strRManPath;

                        varForm.blnwhatapp = true;
                        varForm.ToNumber = WhatsAppNo;
                        varForm.Load_Function();
                    }
                    else if (chkwhatsappnew.Checked)
                    {
                        varForm.ExportFlag = "T";
                        varForm.UploadFlag = "T";

                        varForm.blnwhatapp = false;
                        varForm.Load_Function();

                        if (!string.IsNullOrEmpty(WhatsAppNo))
                        {
                            Program.ObjAccountDL.callWhatsAPP_api(WhatsAppNo, "", varForm.strAdress, varForm.strfileName);
                        }
                    }
                    else
                    {
                        varForm.Show();
                    }
                }
            }
        }
        /// <summary>
        /// Prints a packing slip for the visible ticked rows. It offers no email or WhatsApp path;
        /// the viewer is always shown.
        /// </summary>
        public void Print_DelivaryChallan()
        {
            int intRec = dataGridView1.Rows.Count - 1;
            int p = 0;
            List<long> intids = new List<long>();
            string Ids = "";
            for (int i = 0; i < intRec; i++)
            {
                long nTmp = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    // Hidden rows are skipped even when ticked, so filtered-out rows never reach
                    // the report.
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        // A ticked visible row whose column 5 is null or equals "reference" aborts
                        // the whole print, and any ids already gathered are discarded.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            nTmp = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            Ids = Ids + nTmp.ToString() + ",";
                            p++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }

            }
            if (p == 0)
            {
                MessageBox.Show("Select Record To Print", "",
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else
            {
                Ids = Ids.Substring(0, Ids.Length - 1);

                string Headerdisplay = "N";
                if (ChkWithAddress.Checked)
                {
                    Headerdisplay = "Y";
                }
                else
                {
                    Headerdisplay = "N";
                }

                // This fixed text is passed as the Header parameter.
                string strHeader = "P A C K I N G   S L I P";
                Reports.Master.rptViewer varForm = new Reports.Master.rptViewer();
                // Only the exact text "Packing Slip-Double" selects the double report; any other
                // list text gets the single layout.
                if (cmbPrintList.Text == "Packing Slip-Double")
                {
                    varForm.ReportName = "rptPackingSlipDouble.Rpt";
                }
                else
                {
                    varForm.ReportName = "rptPackingSlip.Rpt";
                }

                varForm.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    varForm.DirectPrint = "T";
                }

                // This method reads the ChallanList section, not the invoice section, again with
                // "20" as the default.
                string strDMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni,
                                    "ChallanList", "MaxCounter1", "20");

                List<Weldano.AmisysItem> ParameterItem = new List<Weldano.AmisysItem>();
                ParameterItem.Add(new Weldano.AmisysItem("HeaderVisible", 0, Headerdisplay, 0));
                ParameterItem.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                ParameterItem.Add(new Weldano.AmisysItem("DMFactor", 0, strDMFactor, 0));
                ParameterItem.Add(new Weldano.AmisysItem("Header", 0, strHeader, 0));
                ParameterItem.Add(new Weldano.AmisysItem("strIds1", 0, Ids, 0));
                varForm.ParameterList = ParameterItem;

                varForm.Show();

            }
        }
        /// <summary>
        /// Entry point for the print button. It validates the selection, looks up contact data when
        /// email or WhatsApp is ticked, and then dispatches on the exact text of cmbPrintList.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                // The separator entry of the print list does nothing.
                if (cmbPrintList.Text == "-------------")
                {
                    return;
                }

                // "Export Invoices" skips the email check even when email is ticked.
                if (chkEmail.Checked && cmbPrintList.Text != "Export Invoices")
                {
                    int ch = 0; Int64 Custid = 0;
                    // This loop covers every row, including the last one that the print methods
                    // skip.
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            // The first ticked row sets Custid, and each later ticked row must
                            // match it. Customers 7, 7, 9 stop with a warning at the third row.
                            if (ch == 0) Custid = Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString());
                            if (Custid != Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString()))
                            {
                                MessageBox.Show("Select Same Cutomer", "warning",
                                           MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            ch++;
                        }
                    }
                    // ch counts the ticked rows. With zero, nothing is looked up or printed.
                    if (ch <= 0)
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    DataTable dt = new DataTable();
                    // The customer's account is read into dt. If dt has no rows, dt.Rows[0] throws
                    // and the catch below shows and logs the error.
                    Program.ObjAccountDL.ReadAccountNew_DataTable(Custid, ref dt);
                    // Only the first account row is read. An empty AD_Email leaves MailId empty,
                    // and that value is then checked.
                    MailId = "";
                    if (dt.Rows[0]["AD_Email"] != null && dt.Rows[0]["AD_Email"].ToString() != "")
                    {
                        MailId = dt.Rows[0]["AD_Email"].ToString();
                    }
                    if (MailId.ToString().Trim().Length == 0)
                    {
                        MessageBox.Show("Add E-Mail Id In This Customer ");
                        return;
                    }
                }
                // This check is separate from the email check, so with both email and WhatsApp
                // ticked, both validations and both lookups run.
                if (chkWhatsapp.Checked || chkwhatsappnew.Checked)
                {
                    int ch = 0; Int64 Custid = 0;
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            if (ch == 0) Custid = Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString());
                            if (Custid != Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString()))
                            {
                                MessageBox.Show("Select Same Cutomer Record", "warning",
                                           MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            ch++;
                        }
                    }
                    if (ch <= 0)
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // WhatsAppNo is stored in a field. The print methods later pass it as ToNumber
                    // or to the WhatsApp API call.
                    WhatsAppNo = Program.ObjAccountDL.Get_WhatsAppNumber(Custid.ToString());
                }


                // Dispatch uses exact, case-sensitive text. Any text not listed, other than the
                // separator, falls through to Print_InvoiceListNew.
                if (cmbPrintList.Text == "E-WayBill-Gen" || cmbPrintList.Text == "E-WayBill-Cancel" || cmbPrintList.Text == "E-WayBill-GeneratePDF" ||
                    cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                {
                    Generate_EwayBill();
                }
                else if (cmbPrintList.Text == "E-Invoice-Gen" || cmbPrintList.Text == "E-Invoice-Cancel" || cmbPrintList.Text == "E-Invoice-Print")
                {
                    Generate_EInvoice();
                }
                else if (cmbPrintList.Text == "Invoice" || cmbPrintList.Text == "Invoice1" || cmbPrintList.Text == "Invoice2"
                    || cmbPrintList.Text == "Invoice3" || cmbPrintList.Text == "Invoice4")
                {
                    // Only these five entries reach Print_Invoice1, so its strFlag is always one
                    // of them.
                    Print_Invoice1(cmbPrintList.Text);
                }
                else if (cmbPrintList.Text == "GST Summary" || cmbPrintList.Text == "TCS Summary" || cmbPrintList.Text == "CustWise TCS Summary"
                    || cmbPrintList.Text == "GST Summary-HSNDetails" || cmbPrintList.Text == "GST Summary-Details" || cmbPrintList.Text == "GST Summary-HSNDetails"
                    || cmbPrintList.Text == "CustWise GST Summary" || cmbPrintList.Text == "CustWise GST Summary-Details")
                {
                    Print_GSTSummary();
                }
                else if (cmbPrintList.Text == "Haste Invoice Trasport")
                {
                    Print_HasteInvoice();
                }
                else if (cmbPrintList.Text == "Challan" || cmbPrintList.Text == "Challan-Image" || cmbPrintList.Text == "E-WayBill-Transport"
                    || cmbPrintList.Text == "Haste Challan Trasport" || cmbPrintList.Text == "Challan-Double" || cmbPrintList.Text == "Packing Slip-Double" 
                    || cmbPrintList.Text == "Packing Slip-Triplicate" || cmbPrintList.Text == "Packing Slip" || cmbPrintList.Text == "Transport" 
                    || cmbPrintList.Text == "Transport Sticker")
                {
                    // All challan, packing-slip and transport entries go to
                    // Print_DelivaryChallan_Double, which receives no argument.
                    Print_DelivaryChallan_Double();
                }
                else if (cmbPrintList.Text == "InvoiceDetail")
                {
                    Print_InvoiceListdetailNew();
                }
                else if (cmbPrintList.Text == "Export Invoices")
                {
                    Read_DataforUpload();
                }
                else
                {
                    Print_InvoiceListNew();
                }

            }
            catch (Exception er)
            {
                // The log text joins the form name, this method's name, the exception message and
                // its source. It is shown to the user and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                                          "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints rptInvoiceChallan for the visible ticked rows. It follows the packing-slip rules,
        /// but reads the MaxCounter key and passes the current print-list text as the header.
        /// </summary>
        public void Print_Challan()
        {
            int intRec = dataGridView1.Rows.Count - 1;
            int p = 0;
            List<long> intids = new List<long>();
            string Ids = "";
            for (int i = 0; i < intRec; i++)
            {
                long nTmp = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    // Hidden ticked rows are skipped, as in the packing-slip print.
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        // A null or "reference" value in column 5 of a ticked visible row cancels
                        // the whole print.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            nTmp = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            Ids = Ids + nTmp.ToString() + ",";
                            p++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }

            }
            if (p == 0)
            {
                MessageBox.Show("Select Record To Print", "",
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else
            {
                Ids = Ids.Substring(0, Ids.Length - 1);

                string Headerdisplay = "N";
                if (ChkWithAddress.Checked)
                {
                    Headerdisplay = "Y";
                }
                else
                {
                    Headerdisplay = "N";
                }

                Reports.Master.rptViewer varForm = new Reports.Master.rptViewer();
                varForm.ReportName = "rptInvoiceChallan.Rpt";
                varForm.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    varForm.DirectPrint = "T";
                }

                // The key here is MaxCounter, not the MaxCounter1 key read by the other print
                // methods.
                string strDMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni,
                                    "ChallanList", "MaxCounter", "20");

                List<Weldano.AmisysItem> ParameterItem = new List<Weldano.AmisysItem>();
                ParameterItem.Add(new Weldano.AmisysItem("HeaderVisible", 0, Headerdisplay, 0));
                ParameterItem.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                ParameterItem.Add(new Weldano.AmisysItem("DMFactor", 0, strDMFactor, 0));
                // The report header shows the exact entry chosen in cmbPrintList.
                ParameterItem.Add(new Weldano.AmisysItem("Header", 0, cmbPrintList.Text, 0));
                ParameterItem.Add(new Weldano.AmisysItem("strIds1", 0, Ids, 0));
                varForm.ParameterList = ParameterItem;

                varForm.Show();

            }
        }
        /// <summary>
        /// On close, the four global selection ids are reset to 0, and Program.frmZGInvoiceList is
        /// given a new instance so the next opening uses a form that has not been closed.
        /// </summary>
        private void frmGInvoiceDressList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZGInvoiceList = new frmGInvoiceDressList();
        }
        /// <summary>
        /// Reports through its ref arguments how many rows are ticked, stopping at two, along with
        /// an IM_Id and the row index of the last ticked row it read.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int RecCount = dataGridView1.Rows.Count;
                // intSelRecs is reset but intID is not, so when nothing is ticked, intID keeps the
                // caller's value and intRow is unchanged.
                intSelRecs = 0;
                for (int i = 0; i < RecCount - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        intID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        intSelRecs++;
                        intRow = i;
                        // The method returns at the second ticked row, so the count is only 0, 1
                        // or 2. With rows 3 and 8 ticked, the result is 2, with row 8's id and
                        // intRow 8. The last grid row is never examined.
                        if (intSelRecs > 1)
                            return;
                    }
                }
            }
            catch (Exception er)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                                          "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints rptGInvoiceHDReport for the ticked rows without opening the type dialog. It uses
        /// a fixed item type of 1 and "1" as the second id list, with the same delivery options as
        /// the invoice print.
        /// </summary>
        public void Print_HasteInvoice()
        {
            int intRec = dataGridView1.Rows.Count - 1;
            int p = 0;
            // The array is sized to the number of scanned rows, and p never exceeds that number,
            // so intids[p] stays in bounds.
            long[] intids = new long[intRec];
            List<long> intids1 = new List<long>();
            string Ids = "";
            string Ids2 = "";
            for (int i = 0; i < intRec; i++)
            {
                long nTmp = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    nTmp = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    intids[p] = nTmp;
                    Ids = Ids + nTmp.ToString() + ",";
                    p++;
                }
            }
            if (p <= 0)
            {
                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else
            {
                Ids = Ids.Substring(0, Ids.Length - 1);

                int intItemTypeLen = 1;
                // This local itemType shadows the form's itemType field within this method.
                long[] itemType = new long[intItemTypeLen];

                itemType[0] = 1;
                Ids2 = "1";

                string Headerdisplay = "N";
                if (ChkWithAddress.Checked)
                {
                    Headerdisplay = "Y";
                }
                else
                {
                    Headerdisplay = "N";
                }

                Reports.Master.rptViewer varForm = new Reports.Master.rptViewer();
                varForm.ReportName = "rptGInvoiceHDReport.rpt";
                varForm.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    varForm.DirectPrint = "T";
                }

                string strDMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni,
                                    "DBSalesGInvoiceList", "MaxCounter1", "20");

                // This parameter list omits the GST number, State and StateCode entries that the
                // invoice print passes.
                List<Weldano.AmisysItem> ParameterItem = new List<Weldano.AmisysItem>();
                ParameterItem.Add(new Weldano.AmisysItem("HeaderVisible", 0, Headerdisplay, 0));
                ParameterItem.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                ParameterItem.Add(new Weldano.AmisysItem("DMFactor", 0, strDMFactor, 0));
                ParameterItem.Add(new Weldano.AmisysItem("strIds1", 0, Ids, 0));
                ParameterItem.Add(new Weldano.AmisysItem("strIds2", 0, Ids2, 0));
                ParameterItem.Add(new Weldano.AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                varForm.ParameterList = ParameterItem;
                // Same delivery order as the invoice print: email, WhatsApp, new WhatsApp,
                // otherwise on-screen.
                if (chkEmail.Checked)
                {
                    varForm.blnmail = true;
                    varForm.ToEmail = MailId;
                    varForm.Load_Function();
                }
                else if (chkWhatsapp.Checked)
                {
                    // If the save dialog is cancelled, an empty FileName is passed on; otherwise
                    // ".pdf" is appended to the chosen name.
                    string strRManPath = "";
                    SaveFileDialog Att = new SaveFileDialog();
                    Att.Title = "Save PDF Files";
                    if (Att.ShowDialog() == DialogResult.OK)
                    {
                        strRManPath = (Att.FileName) + ".pdf";
                    }

                    varForm.FileName = strRManPath;

                    varForm.blnwhatapp = true;
                    varForm.ToNumber = WhatsAppNo;
                    varForm.Load_Function();
                }
                else if (chkwhatsappnew.Checked)
                {
                    varForm.ExportFlag = "T";
                    varForm.UploadFlag = "T";

                    varForm.blnwhatapp = false;
                    varForm.Load_Function();

                    if (!string.IsNullOrEmpty(WhatsAppNo))
                    {
                        Program.ObjAccountDL.callWhatsAPP_api(WhatsAppNo, "", varForm.strAdress, varForm.strfileName);
                    }
                }
                else
                {
                    varForm.Show();
                }
            }
        }
        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            // Toggling the payment-days option rebuilds the grid.
            Fill_InviceGridView();
        }

        /// <summary>
        /// Toggles the manual clear status of the bill in the current row, after confirmation, then
        /// refreshes the grid.
        /// </summary>
        private void btnManualClear_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentRow == null)
                {
                    return;
                }
                else
                {
                    // The last grid row, at index Count - 1, is ignored, as in the print loops.
                    // Otherwise intRow and GvId are set from the current row.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }

                // A row whose column 3 has a LightYellow background cannot be cleared. The test
                // compares the string forms of the two colours.
                if (dataGridView1[3, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not Clear this Record.");
                    return;
                }

                // IM_RMClear and Flag both default to "F" when their cell is null or empty.
                string strRMClear = "F";
                if (dataGridView1["IM_RMClear", intRow].Value != null)
                {
                    if (dataGridView1["IM_RMClear", intRow].Value.ToString() != "")
                    {
                        strRMClear = dataGridView1["IM_RMClear", intRow].Value.ToString();
                    }
                }
                string strFlag = "F";
                if (dataGridView1["Flag", intRow].Value != null)
                {
                    if (dataGridView1["Flag", intRow].Value.ToString() != "")
                    {
                        strFlag = dataGridView1["Flag", intRow].Value.ToString();
                    }
                }

                // Flag "C" with IM_RMClear "F" is reported as already clear, and nothing is
                // changed.
                if (strFlag == "C" && strRMClear == "F")
                {
                    MessageBox.Show("This bill is already Clear");
                    return;
                }

                // IM_RMClear "T" offers an unclear, which writes "F". Any other value offers a
                // clear, which writes "T".
                if (strRMClear == "T")
                {
                    DialogResult result = MessageBox.Show("Record is Already  Cleared..Are You sure want to Unclear this Record?", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    switch (result)
                    {
                        case DialogResult.Yes:
                            {
                                // The database call runs only for a positive GvId.
                                if (GvId > 0)
                                {
                                    Program.ObjInvoiceDL.ManualClear_Bill(GvId, "F");
                                    LogMessage = "Bill UnClear Successfully.";
                                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    Program.oGlobal.objLog.WriteLog(LogMessage);
                                }
                            }
                            break;
                        case DialogResult.No:
                            {
                                // Answering No only writes a log line.
                                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                                                            "() ~   User selected No to delete the record.");
                            }
                            break;
                    }
                }
                else
                {
                    DialogResult result = MessageBox.Show("Are You sure want to Clear this Record", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    switch (result)
                    {
                        case DialogResult.Yes:
                            {
                                if (GvId > 0)
                                {
                                    Program.ObjInvoiceDL.ManualClear_Bill(GvId, "T");
                                    LogMessage = "Bill  Clear Successfully.";
                                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    Program.oGlobal.objLog.WriteLog(LogMessage);
                                }
                            }
                            break;
                        case DialogResult.No:
                            {
                                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                                                            "() ~   User selected No to delete the record.");
                            }
                            break;
                    }
                }
                // The grid is refilled and GvId is reset to 0 after either answer, including No.
                Update_FillGV();
                GvId = 0;
            }
            catch (Exception er)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                                           "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // The period control is visible only while checkBox1 is ticked.
            if (checkBox1.Checked)
            {
                amisysPeriod1.Visible = true;
            }
            else
            {
                amisysPeriod1.Visible = false;
            }
        }

        private void cmbCommission_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The grid is refilled only when FilterFlag is "T". Any other value leaves the
                // grid unchanged on a commission change.
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception er)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                                         "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Every column header click calls Set_Color_CalculateTotal.
            Set_Color_CalculateTotal();
        }
    }
}
