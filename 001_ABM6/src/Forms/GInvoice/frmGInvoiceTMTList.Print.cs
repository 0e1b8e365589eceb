/*
 * Runs the list form's print menu: btnPrintNew_Click reads the chosen entry in cmbPrintList, hands
 * e-way bill and e-invoice actions to their generators, and routes every other entry to one report
 * builder. Before the print builders run, the e-mail and WhatsApp boxes make the click check that
 * all ticked rows share one IM_CustId, and it loads that customer's mail id into MailId or number
 * into WhatsAppNo. Each builder collects the ticked IM_Id values of dataGridView1 into a comma
 * list and fills a rptViewer with parameters. It then either mails the report, saves it as a PDF
 * for WhatsApp, or shows it, with direct printing when preview is off. Get_Selected_Invoices
 * counts the ticked rows for callers that need exactly one invoice.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using ClassLibrary1;
using Weldano;

namespace ABM_6.Forms.GInvoice
{
    // The print dispatch of the list and the members it calls that no piece of this list holds,
    // as the built twin frmGInvoiceDressRDList has them.
    partial class frmGInvoiceTMTList
    {
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                // The dashed entry is a separator in the list, so choosing it does nothing.
                if (cmbPrintList.Text == "-------------")
                {
                    return;
                }
                // Portal actions other than printing return before the e-mail and WhatsApp checks,
                // so those boxes have no effect on them. Print actions run after the e-mail check.
                if (cmbPrintList.Text == "E-WayBill-Gen" || cmbPrintList.Text == "E-WayBill-Cancel" || cmbPrintList.Text == "E-WayBill-GeneratePDF")
                {
                    Generate_EwayBill();
                    return;
                }
                if (cmbPrintList.Text == "E-Invoice-Gen" || cmbPrintList.Text == "E-Invoice-Cancel")
                {
                    Generate_EInvoice();
                    return;
                }
                // Column 0 is the tick box. The first ticked row fixes lCustid, and any later
                // ticked row with another IM_CustId ends the click with a warning. For example,
                // ticked rows for customers 7, 7 and 9 stop at the third row, and nothing is
                // printed.
                if (chkEmail.Checked == true)
                {
                    int iC = 0;
                    long lCustid = 0;
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            if (iC == 0)
                            {
                                lCustid = Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString());
                            }
                            if (lCustid != Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString()))
                            {
                                MessageBox.Show("Select Same Cutomer", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            iC = iC + 1;
                        }
                    }
                    if (iC <= 0)
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        return;
                    }
                    // Only the first row of the account table is read. An AD_Email that is null or
                    // blank leaves MailId empty, and the click then stops with a prompt to add an
                    // address.
                    System.Data.DataTable dt = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable(lCustid, ref dt);
                    // MailId is form state read later by every print builder when chkEmail is
                    // ticked, so it is cleared here before each lookup.
                    MailId = "";
                    if (dt.Rows[0]["AD_Email"] != null && dt.Rows[0]["AD_Email"].ToString() != "")
                    {
                        MailId = dt.Rows[0]["AD_Email"].ToString();
                    }
                    if (MailId.ToString().Trim().Length == 0)
                    {
                        System.Windows.Forms.MessageBox.Show("Add E-Mail Id In This Customer ");
                        return;
                    }
                }
                // These print actions come after the e-mail check but before the WhatsApp block,
                // so chkWhatsapp never stops or alters them.
                if (cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                {
                    Generate_EwayBill();
                    return;
                }
                if (cmbPrintList.Text == "E-Invoice-Print")
                {
                    Generate_EInvoice();
                    return;
                }
                // This uses the same same-customer rule as the e-mail block, but stores the number
                // in WhatsAppNo for the builders. When both boxes are ticked, both checks run, and
                // the builders test chkEmail first, so the report is mailed.
                if (chkWhatsapp.Checked == true)
                {
                    int iC = 0;
                    long lCustid = 0;
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            if (iC == 0)
                            {
                                lCustid = Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString());
                            }
                            if (lCustid != Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString()))
                            {
                                MessageBox.Show("Select Same Cutomer Record", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            iC = iC + 1;
                        }
                    }
                    if (iC <= 0)
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        return;
                    }
                    WhatsAppNo = Program.ObjAccountDL.Get_WhatsAppNumber(lCustid.ToString());
                }
                string strFlag = cmbPrintList.Text;
                // "Invoice" through "Invoice5" share one builder. The suffix picks the invoice
                // flag inside Print_Invoice1.
                if (strFlag == "Invoice" || strFlag == "Invoice1" || strFlag == "Invoice2" || strFlag == "Invoice3" || strFlag == "Invoice4" || strFlag == "Invoice5")
                {
                    Print_Invoice1(strFlag);
                }
                else if (strFlag == "GST Summary" || strFlag == "TCS Summary" || strFlag == "GST Summary-HSNDetails" || strFlag == "GST Summary-Details" || strFlag == "CustWise GST Summary" || strFlag == "CustWise GST Summary-Details")
                {
                    Print_GSTSummary();
                }
                else if (cmbPrintList.Text == "Invoice Trasport")
                {
                    Print_HasteInvoice();
                }
                else if (strFlag == "Challan" || strFlag == "E-WayBill-Transport" || strFlag == "Challan Trasport" || strFlag == "Challan-Image" || strFlag == "Challan-Double"
                    || strFlag == "Packing Slip-Double" || strFlag == "Packing Slip-Triplicate" || strFlag == "Packing Slip" || strFlag == "Transport")
                {
                    Print_DelivaryChallan_Double();
                }
                else if (strFlag == "InvoiceDetail")
                {
                    Print_InvoiceListdetailNew();
                }
                else
                {
                    Print_InvoiceListNew();
                }
            }
            catch (Exception err)
            {
                // The message carries the form name and this method's name, so a logged error can
                // be traced to the print click.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds and sends the invoice report for the ticked rows, after frmInvoiceMultiTypeNew
        /// has chosen the item types, extra ids and report names. When that form returns two
        /// different report names, this prints two reports in turn with the same parameters, for
        /// example an invoice and an e-way bill layout.
        /// </summary>
        public void Print_Invoice1(string strFlag)
        {
            // The loop stops one row short of the grid's count, so the last grid row is never
            // read.
            int iJ = dataGridView1.Rows.Count - 1;
            int iC = 0;
            string strGetIds = "";
            string strGetIds1 = "";
            List<long> strActualIds1 = new List<long>();

            for (int i = 0; i < iJ; i++)
            {
                long lId = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    lId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    // The ids are joined with a trailing comma, which is cut off below. For
                    // example, ticked ids 12 and 15 give "12,15," and then "12,15".
                    strGetIds = strGetIds + lId.ToString() + ","; // This information sent to Invoice 
                    iC = iC + 1;
                }
            }
            if (iC == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                // This runs only when at least one row was ticked, so the string ends with a comma
                // and Substring cannot go below zero.
                strGetIds = strGetIds.Substring(0, strGetIds.Length - 1);
                string InvTypeOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");

                Invoice.frmInvoiceMultiTypeNew ObjfrmInvoiceMultiType = new Invoice.frmInvoiceMultiTypeNew();

                ObjfrmInvoiceMultiType.SectionName = "DBSalesGInvoiceList";


                // The flag is "0" for plain "Invoice" and otherwise the last character of the
                // entry, so "Invoice3" gives "3". This works only while the suffix is a single
                // digit.
                if (strFlag == "Invoice")
                {
                    ObjfrmInvoiceMultiType.InvoiceFlag = "0";
                }
                else
                {
                    ObjfrmInvoiceMultiType.InvoiceFlag = strFlag.Substring(strFlag.Length - 1);
                }

                // The dialog is modal. Its item, Ids and ReportNameInvoice are read only after it
                // closes. An empty item array ends the print without a report.
                ObjfrmInvoiceMultiType.ShowDialog();

                itemType = ObjfrmInvoiceMultiType.item;
                strGetIds1 = ObjfrmInvoiceMultiType.Ids;
                ReportNameInvoice = ObjfrmInvoiceMultiType.ReportNameInvoice;
                if (itemType.Length == 0)
                {
                    return;
                }
                int t1 = itemType.Length;

                string strHeader = "N";
                if (ChkWithAddress.Checked)
                {
                    strHeader = "Y";
                }
                else
                {
                    strHeader = "N";
                }

                // The report file name is the chosen name plus ".rpt". The second name, when
                // present, is the e-way bill report.
                Reports.Master.rptViewer rptInvoice = new Reports.Master.rptViewer();
                rptInvoice.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                string ReportNameEwaybill = ReportNameInvoice[0].ToString() + ".rpt";
                if (ReportNameInvoice.Length > 1)
                {
                    ReportNameEwaybill = ReportNameInvoice[1].ToString() + ".rpt";
                }
                string strMax1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> strParameter = new List<AmisysItem>();

                // With one name, or two equal names, the two file names match and only one report
                // is produced. For example, ["rptA"] gives "rptA.rpt" twice and takes this branch,
                // while ["rptA","rptB"] takes the else branch. That branch can therefore index [1]
                // safely.
                if (ReportNameEwaybill == rptInvoice.ReportName)
                {
                    rptInvoice.ReportPath = Program.oGlobal.RptPath;

                    // Leaving preview unticked sets DirectPrint to "T", so the report goes to the
                    // printer rather than the viewer.
                    if (!chkPrintPreview.Checked)
                    {
                        rptInvoice.DirectPrint = "T";
                    }

                    // strIds1 carries the ticked invoice ids, and strIds2 carries the ids returned
                    // by the type dialog. State and StateCode are fixed values here, not read from
                    // settings.
                    strParameter.Add(new AmisysItem("HeaderVisible", 0, strHeader, 0));
                    strParameter.Add(new AmisysItem("strIds1", 0, strGetIds, 0));
                    strParameter.Add(new AmisysItem("strIds2", 0, strGetIds1, 0));
                    strParameter.Add(new AmisysItem("DMFactor", 0, strMax1, 0));
                    strParameter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    strParameter.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    strParameter.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    strParameter.Add(new AmisysItem("StateCode", 0, "24", 0));
                    strParameter.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    rptInvoice.ParameterList = strParameter;
                    // The three outputs exclude each other, and e-mail wins over WhatsApp. Only
                    // the screen path calls Show. The e-mail and WhatsApp paths call Load_Function
                    // instead.
                    if (chkEmail.Checked == true)
                    {
                        rptInvoice.blnmail = true;
                        rptInvoice.ToEmail = MailId;
                        rptInvoice.Load_Function();
                    }
                    else if (chkWhatsapp.Checked == true)
                    {
                        string fileName = "";
                        SaveFileDialog fileSave = new SaveFileDialog();
                        fileSave.Title = "Save PDF Files";
                        // If the save dialog is cancelled, fileName stays "" and that empty name
                        // is still passed to the viewer. Otherwise ".pdf" is appended to whatever
                        // name was typed.
                        if (fileSave.ShowDialog() == DialogResult.OK)
                        {
                            fileName = fileSave.FileName + ".pdf";
                        }
                        rptInvoice.FileName = fileName;
                        rptInvoice.blnwhatapp = true;
                        rptInvoice.ToNumber = WhatsAppNo;
                        rptInvoice.Load_Function();
                    }
                    else
                    {
                        rptInvoice.Show();
                    }
                }
                else
                {
                    #region Invoice Rdlc Report
                    // The first of two reports is sent with the first name set above. Its
                    // parameter list is built again with the same values as in the single-report
                    // branch.
                    rptInvoice.ReportPath = Program.oGlobal.RptPath;

                    if (!chkPrintPreview.Checked)
                    {
                        rptInvoice.DirectPrint = "T";
                    }
                    strMax1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    strParameter = new List<AmisysItem>();
                    strParameter.Add(new AmisysItem("HeaderVisible", 0, strHeader, 0));
                    strParameter.Add(new AmisysItem("strIds1", 0, strGetIds, 0));
                    strParameter.Add(new AmisysItem("strIds2", 0, strGetIds1, 0));
                    strParameter.Add(new AmisysItem("DMFactor", 0, strMax1, 0));
                    strParameter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    strParameter.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    strParameter.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    strParameter.Add(new AmisysItem("StateCode", 0, "24", 0));
                    strParameter.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    rptInvoice.ParameterList = strParameter;
                    if (chkEmail.Checked == true)
                    {
                        rptInvoice.blnmail = true;
                        rptInvoice.ToEmail = MailId;
                        rptInvoice.Load_Function();
                    }
                    else if (chkWhatsapp.Checked == true)
                    {
                        string fileName = "";
                        SaveFileDialog fileSave = new SaveFileDialog();
                        fileSave.Title = "Save PDF Files";
                        if (fileSave.ShowDialog() == DialogResult.OK)
                        {
                            fileName = fileSave.FileName + ".pdf";
                        }
                        rptInvoice.FileName = fileName;
                        rptInvoice.blnwhatapp = true;
                        rptInvoice.ToNumber = WhatsAppNo;
                        rptInvoice.Load_Function();
                    }
                    else
                    {
                        rptInvoice.Show();
                    }
                    #endregion

                    #region Eway Bill Rdlc Report
                    // A new viewer is needed for the second report because the first one keeps its
                    // own name, parameters and send flags. In WhatsApp mode the save dialog
                    // therefore opens a second time for this file.
                    rptInvoice = new Reports.Master.rptViewer();
                    rptInvoice.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                    rptInvoice.ReportPath = Program.oGlobal.RptPath;

                    if (!chkPrintPreview.Checked)
                    {
                        rptInvoice.DirectPrint = "T";
                    }
                    strMax1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    strParameter = new List<AmisysItem>();
                    strParameter.Add(new AmisysItem("HeaderVisible", 0, strHeader, 0));
                    strParameter.Add(new AmisysItem("strIds1", 0, strGetIds, 0));
                    strParameter.Add(new AmisysItem("strIds2", 0, strGetIds1, 0));
                    strParameter.Add(new AmisysItem("DMFactor", 0, strMax1, 0));
                    strParameter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    strParameter.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    strParameter.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    strParameter.Add(new AmisysItem("StateCode", 0, "24", 0));
                    strParameter.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    rptInvoice.ParameterList = strParameter;
                    if (chkEmail.Checked == true)
                    {
                        rptInvoice.blnmail = true;
                        rptInvoice.ToEmail = MailId;
                        rptInvoice.Load_Function();
                    }
                    else if (chkWhatsapp.Checked == true)
                    {
                        string fileName = "";
                        SaveFileDialog fileSave = new SaveFileDialog();
                        fileSave.Title = "Save PDF Files";
                        if (fileSave.ShowDialog() == DialogResult.OK)
                        {
                            fileName = fileSave.FileName + ".pdf";
                        }
                        rptInvoice.FileName = fileName;
                        rptInvoice.blnwhatapp = true;
                        rptInvoice.ToNumber = WhatsAppNo;
                        rptInvoice.Load_Function();
                    }
                    else
                    {
                        rptInvoice.Show();
                    }
                    #endregion
                }

            }
        }

        /// <summary>
        /// intSelRecs ends as 0, 1 or 2, because the loop returns as soon as a second ticked row is
        /// found. intID and the field intRow hold the last ticked row read. So with exactly one
        /// ticked row, they identify that invoice. Like the print loops, the scan skips the last
        /// grid row.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                // The count is reset here, but intID is not, so with no ticked rows the caller's
                // value is left as it was.
                Int32 Rows2 = dataGridView1.Rows.Count; intSelRecs = 0;
                for (Int32 i = 0; i < Rows2 - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        intID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        intSelRecs = intSelRecs + 1; intRow = i;
                        // Stopping at two is enough for callers that only need to know whether
                        // more than one row is ticked.
                        if (intSelRecs > 1)
                            return;
                    }
                }
            }
            catch (Exception ex)
            {
                // An error is shown and logged rather than rethrown, so the caller receives
                // whatever counts were reached before the failure.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the fixed transport report rptGInvoiceHDReport for the ticked invoices, with the
        /// same e-mail, WhatsApp or screen choice as Print_Invoice1. It does not open the invoice
        /// type dialog, so strIds2 is always "1".
        /// </summary>
        public void Print_HasteInvoice()
        {
            int Rows1 = dataGridView1.Rows.Count - 1;

            int selRows = 0;
            // The array is sized to the rows scanned, so it can hold every ticked id even when all
            // rows are ticked.
            long[] lngIDs = new long[Rows1];
            List<long> NotPrint = new List<long>();
            string strIds = "";
            string strIds1 = "";
            for (int i = 0; i < Rows1; i++)
            {
                Int64 iID = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    iID = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    lngIDs[selRows] = iID;
                    strIds = strIds + iID.ToString() + ",";
                    selRows++;
                }
            }

            // An empty selection stops here, so the trimming below always runs on a string that
            // ends with a comma.
            if (selRows <= 0)
            {
                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }

            if (strIds.Length > 0)
            {
                strIds = strIds.Substring(0, strIds.Length - 1);
            }

            int LengthConfirm = 1;
            long[] TempID = new long[LengthConfirm];
            TempID[0] = 1;
            // This replaces the id list that the type dialog supplies in Print_Invoice1.
            strIds1 = "1";

            string strHeaderVisible = "N";
            if (ChkWithAddress.Checked == true)
            {
                strHeaderVisible = "Y";
            }
            else
            {
                strHeaderVisible = "N";
            }



            Reports.Master.rptViewer obj = new Reports.Master.rptViewer();
            obj.ReportName = "rptGInvoiceHDReport.rpt";
            obj.ReportPath = Program.oGlobal.RptPath;
            if (chkPrintPreview.Checked == false)
            {
                obj.DirectPrint = "T";
            }
            string maxLines = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

            // This report gets six parameters. Unlike the invoice report, it receives no GST
            // number, state or state code.
            List<AmisysItem> Letters = new List<AmisysItem>();

            Letters.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible));
            Letters.Add(new AmisysItem("FooterName", 0, Program.CmpName));
            Letters.Add(new AmisysItem("DMFactor", 0, maxLines));
            //Setting Filter
            Letters.Add(new AmisysItem("strIds1", 0, strIds));
            Letters.Add(new AmisysItem("strIds2", 0, strIds1));

            Letters.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString()));
            obj.ParameterList = Letters;

            // MailId and WhatsAppNo come from btnPrintNew_Click. When this is called another way,
            // they keep whatever that click last stored.
            if (chkEmail.Checked == true)
            {


                obj.blnmail = true;
                obj.ToEmail = MailId;

                obj.Load_Function();
            }
            else if (chkWhatsapp.Checked == true)
            {

                string path = "";
                SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                saveFileDialog1.Title = "Save PDF Files";
                // As in Print_Invoice1, cancelling the dialog leaves the path empty, and the
                // viewer still receives it.
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    path = saveFileDialog1.FileName + ".pdf";
                }
                obj.FileName = path;


                obj.blnwhatapp = true;
                obj.ToNumber = WhatsAppNo;
                obj.Load_Function();
            }
            else
            {
                obj.Show();
            }
        }
    }
}
