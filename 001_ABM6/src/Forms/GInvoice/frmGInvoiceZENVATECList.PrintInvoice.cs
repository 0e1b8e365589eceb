/*
 * Prints, emails or sends over WhatsApp the documents for the invoices ticked in dataGridView1.
 * Print reads the text of cmbPrintList and sends the request to the matching method. When email is
 * ticked, it first finds the customer's address and stores it in MailId. The invoice methods join
 * the IM_Id values of the ticked rows into a comma list and open frmInvoiceMultiTypeNew. That
 * dialog returns a second id list, an item type and one or two report names, which are kept in the
 * form fields itemType and ReportNameInvoice. Each method then fills one parameter list per report
 * from checkboxes and Program.oGlobal settings, and hands it to a rptViewer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using ClassLibrary1;
using Weldano;
using ABM_6.Reports.Master;
using ABM_6.Forms;
using ABM_6.Forms.Invoice;


namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceZENVATECList : Form
    {
        /// <summary>
        /// Builds the GST invoice for the ticked rows. strFlag is the cmbPrintList text that Print
        /// passes in, and it only decides InvoiceFlag when the text is neither "Invoice" nor
        /// "ExportInvoice". The report can go out in three ways, checked in this order: email when
        /// chkEmail is ticked, WhatsApp when chkWhatsapp is ticked, otherwise an on-screen viewer.
        /// </summary>
        public void GST_Print_Invoice1(string strFlag)
        {
            // The loop stops one short of Rows.Count, so the last grid row is never read here.
            Int32 mintListCount = dataGridView1.Rows.Count - 1;
            Int32 mintSrNo = 0;
            Int64 intid = 0;
            String mstrIds1 = "";
            String mstrIds2 = "";
            for (Int32 i = 0; i < mintListCount; i++)
            {
                intid = 0;
                // Column 0 holds the tick. For example, if rows 0 and 2 are ticked with IM_Id 15
                // and 22, mstrIds1 ends as "15,22," and mintSrNo as 2.
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    intid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    mstrIds1 = mstrIds1 + intid.ToString() + ",";
                    mintSrNo = mintSrNo + 1;
                }
            }

            // With nothing ticked, the user is warned and the selection dialog never opens.
            if (mintSrNo == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Removes the trailing comma, so "15,22," becomes "15,22". The string cannot be empty
            // here, because mintSrNo > 0 means at least one id and its comma were appended.
            mstrIds1 = mstrIds1.Substring(0, mstrIds1.Length - 1);
            string itemtype = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
            // SectionName and InvoiceFlag must be set before ShowDialog, because the dialog reads
            // them while it is open. Its results are only read after it closes.
            frmInvoiceMultiTypeNew Report = new frmInvoiceMultiTypeNew();
            Report.SectionName = "DBSalesGInvoiceList";
            Report.InvoiceFlag = "OLD";
            if (cmbPrintList.Text == "Invoice")
            {
                Report.InvoiceFlag = "0";
            }
            // This if/else continues the check above, so any text other than "Invoice" or
            // "ExportInvoice" ends up in the else branch and gets the flag set there.
            else if (cmbPrintList.Text == "ExportInvoice")
            {
                Report.InvoiceFlag = "ExportInvoice";
            }
            else
            {
                // Uses the last character of the combo text. "Invoice1" gives "1", "Invoice2"
                // gives "2" and "Invoice_WithoutLogo" gives "o".
                Report.InvoiceFlag = strFlag.Substring(strFlag.Length - 1);
            }
            // ShowDialog is modal, so the lines below run only after the user closes the selection
            // dialog.
            Report.ShowDialog();

            // Report.Ids becomes the strIds2 parameter of every report. An empty item type means
            // the dialog returned no choice, so the method ends without printing anything.
            this.itemType = Report.item;
            mstrIds2 = Report.Ids;
            this.ReportNameInvoice = Report.ReportNameInvoice;
            if (itemType.Length == 0)
            {
                return;
            }

            // The report receives "Y" or "N" as HeaderVisible, depending on ChkWithAddress.
            String hdn = "N";
            if (ChkWithAddress.Checked)
            {
                hdn = "Y";
            }
            else
            {
                hdn = "N";
            }
            // AddressFlag is "2" only when radioButton2 is checked; otherwise it is "1".
            String Addrflag = "1";
            if (radioButton2.Checked)
            {
                Addrflag = "2";
            }
            String CustAddrflag = "F";
            if (chkHideAddress.Checked)
            {
                CustAddrflag = "T";
            }
            // The mapping is inverted here: a ticked chkLogo sends "F" and an unticked one sends
            // "T". chkFency below works the same way for the item-name flag.
            String chkLog = "T";
            if (chkLogo.Checked)
            {
                chkLog = "F";
            }
            String chkitemname = "T";
            if (chkFency.Checked)
            {
                chkitemname = "F";
            }
            // Assumes ReportNameInvoice has at least one entry. RptName takes the second name when
            // there is one. The comparison below then picks one report or two: a single name such
            // as ["GInv"] gives "GInv.rpt" on both sides and one report, while ["GInv","GInvCopy"]
            // gives different names and two reports.
            rptViewer Invoice_Invoice = new rptViewer();
            Invoice_Invoice.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
            String RptName = ReportNameInvoice[0].ToString() + ".rpt";
            if (ReportNameInvoice.Length > 1)
            {
                RptName = ReportNameInvoice[1].ToString() + ".rpt";
            }

            // Only one report is needed, either because there is one name or because both names
            // are the same.
            if (RptName == Invoice_Invoice.ReportName)
            {
                Invoice_Invoice.ReportPath = Program.oGlobal.RptPath;
                // The MaxCounter1 key is read from the DBSalesGInvoiceList section, with "20"
                // passed as the fallback argument. The value is sent to the report as DMFactor.
                String maxCouter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> oParameter = new List<AmisysItem>();
                oParameter.Add(new AmisysItem("HeaderVisible", 0, hdn, 0));
                oParameter.Add(new AmisysItem("strIds1", 0, mstrIds1, 0));
                oParameter.Add(new AmisysItem("strIds2", 0, mstrIds2, 0));
                oParameter.Add(new AmisysItem("DMFactor", 0, maxCouter, 0));
                oParameter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                oParameter.Add(new AmisysItem("AddressFlag", 0, Addrflag, 0));
                oParameter.Add(new AmisysItem("CustAddressFlag", 0, CustAddrflag, 0));
                // The four sales accounts come from the global settings and are sent as strings.
                oParameter.Add(new AmisysItem("SalesAcc1", 0, Program.oGlobal.SalesCompany1.ToString(), 0));
                oParameter.Add(new AmisysItem("SalesAcc2", 0, Program.oGlobal.SalesCompany2.ToString(), 0));
                oParameter.Add(new AmisysItem("SalesAcc3", 0, Program.oGlobal.SalesCompany3.ToString(), 0));
                oParameter.Add(new AmisysItem("SalesAcc4", 0, Program.oGlobal.SalesCompany4.ToString(), 0));
                oParameter.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                // State and StateCode are fixed literals in the code and are not read from the
                // company settings.
                oParameter.Add(new AmisysItem("State", 0, "Gujarat", 0));
                oParameter.Add(new AmisysItem("StateCode", 0, "24", 0));
                oParameter.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                oParameter.Add(new AmisysItem("Logo", 0, chkLog, 0));
                oParameter.Add(new AmisysItem("Itemname", 0, chkitemname, 0));
                Invoice_Invoice.ParameterList = oParameter;
                // Email takes priority over WhatsApp when both are ticked. MailId is expected to
                // have been filled by Print's email check before this method runs.
                if (chkEmail.Checked)
                {
                    Invoice_Invoice.blnmail = true;
                    Invoice_Invoice.ToEmail = MailId;
                    Invoice_Invoice.Load_Function();
                }
                else if (chkWhatsapp.Checked)
                {
                    String path;
                    path = "";
                    // For WhatsApp, the user first chooses where the PDF goes. Then FileName,
                    // blnwhatapp and ToNumber are set on the viewer, and Load_Function is called
                    // instead of showing it.
                    SaveFileDialog ss1 = new SaveFileDialog();
                    ss1.Title = "Save PDF Files";
                    if (ss1.ShowDialog() == DialogResult.OK)
                    {
                        // ".pdf" is added to the chosen name unless it already ends with it. If
                        // the dialog is cancelled, nothing is sent.
                        path = ss1.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? ss1.FileName : ss1.FileName + ".pdf";
                    }
                    else
                    {
                        // Cancelling the save dialog leaves the method, so nothing is sent.
                        return;
                    }
                    Invoice_Invoice.FileName = path;
                    Invoice_Invoice.blnwhatapp = true;
                    Invoice_Invoice.ToNumber = WhatsAppNo;
                    Invoice_Invoice.Load_Function();
                }
                else
                {
                    // With neither email nor WhatsApp ticked, the report is shown in the viewer.
                    Invoice_Invoice.Show();
                }
            }
            else
            {
                // Two different report names: the first report is produced and delivered here,
                // then a second viewer repeats the same steps for the second name.
                Invoice_Invoice.ReportPath = Program.oGlobal.RptPath;
                String maxCouter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> oParameter = new List<AmisysItem>();
                oParameter.Add(new AmisysItem("HeaderVisible", 0, hdn, 0));
                oParameter.Add(new AmisysItem("strIds1", 0, mstrIds1, 0));
                oParameter.Add(new AmisysItem("strIds2", 0, mstrIds2, 0));
                oParameter.Add(new AmisysItem("DMFactor", 0, maxCouter, 0));
                oParameter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                oParameter.Add(new AmisysItem("AddressFlag", 0, Addrflag, 0));
                oParameter.Add(new AmisysItem("CustAddressFlag", 0, CustAddrflag, 0));
                oParameter.Add(new AmisysItem("SalesAcc1", 0, Program.oGlobal.SalesCompany1.ToString(), 0));
                oParameter.Add(new AmisysItem("SalesAcc2", 0, Program.oGlobal.SalesCompany2.ToString(), 0));
                oParameter.Add(new AmisysItem("SalesAcc3", 0, Program.oGlobal.SalesCompany3.ToString(), 0));
                oParameter.Add(new AmisysItem("SalesAcc4", 0, Program.oGlobal.SalesCompany4.ToString(), 0));
                oParameter.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                oParameter.Add(new AmisysItem("State", 0, "Gujarat", 0));
                oParameter.Add(new AmisysItem("StateCode", 0, "24", 0));
                oParameter.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                oParameter.Add(new AmisysItem("Logo", 0, chkLog, 0));
                oParameter.Add(new AmisysItem("ItemName", 0, chkitemname, 0));
                Invoice_Invoice.ParameterList = oParameter;

                if (chkEmail.Checked)
                {
                    Invoice_Invoice.blnmail = true;
                    Invoice_Invoice.ToEmail = MailId;
                    Invoice_Invoice.Load_Function();
                }
                else if (chkWhatsapp.Checked)
                {
                    String path;
                    path = "";
                    SaveFileDialog ss1 = new SaveFileDialog();
                    ss1.Title = "Save PDF Files";
                    if (ss1.ShowDialog() == DialogResult.OK)
                    {
                        path = ss1.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? ss1.FileName : ss1.FileName + ".pdf";
                    }
                    else
                    {
                        // Cancelling this first save dialog returns before the second report is
                        // built, so neither report is sent.
                        return;
                    }
                    Invoice_Invoice.FileName = path;
                    Invoice_Invoice.blnwhatapp = true;
                    Invoice_Invoice.ToNumber = WhatsAppNo;
                    Invoice_Invoice.Load_Function();
                }
                else
                {
                    Invoice_Invoice.Show();
                }

                // A new rptViewer instance is used, so the first viewer keeps its own report and
                // parameters. The parameter list is rebuilt from the same values, and only
                // ReportName changes.
                Invoice_Invoice = new rptViewer();
                Invoice_Invoice.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                Invoice_Invoice.ReportPath = Program.oGlobal.RptPath;
                maxCouter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                oParameter = new List<AmisysItem>();
                oParameter.Add(new AmisysItem("HeaderVisible", 0, hdn, 0));
                oParameter.Add(new AmisysItem("strIds1", 0, mstrIds1, 0));
                oParameter.Add(new AmisysItem("strIds2", 0, mstrIds2, 0));
                oParameter.Add(new AmisysItem("DMFactor", 0, maxCouter, 0));
                oParameter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                oParameter.Add(new AmisysItem("AddressFlag", 0, Addrflag, 0));
                oParameter.Add(new AmisysItem("CustAddressFlag", 0, CustAddrflag, 0));
                oParameter.Add(new AmisysItem("SalesAcc1", 0, Program.oGlobal.SalesCompany1.ToString(), 0));
                oParameter.Add(new AmisysItem("SalesAcc2", 0, Program.oGlobal.SalesCompany2.ToString(), 0));
                oParameter.Add(new AmisysItem("SalesAcc3", 0, Program.oGlobal.SalesCompany3.ToString(), 0));
                oParameter.Add(new AmisysItem("SalesAcc4", 0, Program.oGlobal.SalesCompany4.ToString(), 0));
                oParameter.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                oParameter.Add(new AmisysItem("State", 0, "Gujarat", 0));
                oParameter.Add(new AmisysItem("StateCode", 0, "24", 0));
                oParameter.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                oParameter.Add(new AmisysItem("Logo", 0, chkLog, 0));
                oParameter.Add(new AmisysItem("ItemName", 0, chkitemname, 0));
                Invoice_Invoice.ParameterList = oParameter;
                if (chkEmail.Checked)
                {
                    Invoice_Invoice.blnmail = true;
                    Invoice_Invoice.ToEmail = MailId;
                    Invoice_Invoice.Load_Function();
                }
                else if (chkWhatsapp.Checked)
                {
                    String path;
                    path = "";
                    // In WhatsApp mode the user is asked for a second file path, so each report is
                    // saved to its own PDF.
                    SaveFileDialog ss1 = new SaveFileDialog();
                    ss1.Title = "Save PDF Files";
                    if (ss1.ShowDialog() == DialogResult.OK)
                    {
                        path = ss1.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? ss1.FileName : ss1.FileName + ".pdf";
                    }
                    else
                    {
                        // Cancelling here returns after the first report has already been sent or
                        // shown.
                        return;
                    }
                    Invoice_Invoice.FileName = path;
                    Invoice_Invoice.blnwhatapp = true;
                    Invoice_Invoice.ToNumber = WhatsAppNo;
                    Invoice_Invoice.Load_Function();
                }
                else
                {
                    Invoice_Invoice.Show();
                }
            }
        }
        /// <summary>
        /// Older invoice print path. It uses the DBSalesInvoiceList section and a fixed "New" flag,
        /// and its parameter list has no GST, state, logo or item-name entries. The delivery choice
        /// comes from the blnMailFlag field rather than the checkboxes, and there is no WhatsApp
        /// option.
        /// </summary>
        public void Print_Invoice1()
        {
            Int32 mintListCount = dataGridView1.Rows.Count - 1;
            Int32 mintSrNo = 0;
            Int64 intid = 0;
            String mstrIds1 = "";
            String mstrIds2 = "";
            for (Int32 i = 0; i < mintListCount; i++)
            {
                intid = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    // The row selection is the same as in GST_Print_Invoice1: only ticked rows
                    // count, and the last grid row is skipped.
                    intid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    mstrIds1 = mstrIds1 + intid.ToString() + ",";
                    mintSrNo = mintSrNo + 1;
                }
            }

            if (mintSrNo == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            mstrIds1 = mstrIds1.Substring(0, mstrIds1.Length - 1);
            string itemtype = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");
            frmInvoiceMultiTypeNew Report = new frmInvoiceMultiTypeNew();
            Report.InvoiceFlag = "New";
            Report.SectionName = "DBSalesInvoiceList";
            // Closing the dialog with no item type ends the method at the check below, before any
            // viewer is created.
            Report.ShowDialog();

            this.itemType = Report.item;
            mstrIds2 = Report.Ids;
            this.ReportNameInvoice = Report.ReportNameInvoice;
            if (itemType.Length == 0)
            {
                return;
            }

            String hdn = "N";
            if (ChkWithAddress.Checked)
            {
                hdn = "Y";
            }
            else
            {
                hdn = "N";
            }
            String Addrflag = "1";
            if (radioButton2.Checked)
            {
                Addrflag = "2";
            }
            String CustAddrflag = "F";
            if (chkHideAddress.Checked)
            {
                CustAddrflag = "T";
            }
            rptViewer Invoice_Invoice = new rptViewer();
            Invoice_Invoice.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
            String RptName = ReportNameInvoice[0].ToString() + ".rpt";
            // The choice between one and two reports follows the same name comparison as in
            // GST_Print_Invoice1.
            if (ReportNameInvoice.Length > 1)
            {
                RptName = ReportNameInvoice[1].ToString() + ".rpt";
            }

            if (RptName == Invoice_Invoice.ReportName)
            {
                Invoice_Invoice.ReportPath = Program.oGlobal.RptPath;
                String maxCouter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> oParameter = new List<AmisysItem>();
                oParameter.Add(new AmisysItem("HeaderVisible", 0, hdn, 0));
                oParameter.Add(new AmisysItem("AddressFlag", 0, Addrflag, 0));
                oParameter.Add(new AmisysItem("strIds1", 0, mstrIds1, 0));
                oParameter.Add(new AmisysItem("strIds2", 0, mstrIds2, 0));
                oParameter.Add(new AmisysItem("DMFactor", 0, maxCouter, 0));
                oParameter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                oParameter.Add(new AmisysItem("CustAddressFlag", 0, CustAddrflag, 0));
                oParameter.Add(new AmisysItem("SalesAcc1", 0, Program.oGlobal.SalesCompany1.ToString(), 0));
                oParameter.Add(new AmisysItem("SalesAcc2", 0, Program.oGlobal.SalesCompany2.ToString(), 0));
                oParameter.Add(new AmisysItem("SalesAcc3", 0, Program.oGlobal.SalesCompany3.ToString(), 0));
                oParameter.Add(new AmisysItem("SalesAcc4", 0, Program.oGlobal.SalesCompany4.ToString(), 0));
                Invoice_Invoice.ParameterList = oParameter;

                // blnMailFlag selects email, using the current MailId; otherwise the report is
                // shown.
                if (blnMailFlag)
                {
                    Invoice_Invoice.blnmail = true;
                    Invoice_Invoice.ToEmail = MailId;
                    Invoice_Invoice.Load_Function();
                }
                else
                {
                    Invoice_Invoice.Show();
                }
            }
            else
            {
                Invoice_Invoice.ReportPath = Program.oGlobal.RptPath;
                String maxCouter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> oParameter = new List<AmisysItem>();
                oParameter.Add(new AmisysItem("HeaderVisible", 0, hdn, 0));
                oParameter.Add(new AmisysItem("AddressFlag", 0, Addrflag, 0));
                oParameter.Add(new AmisysItem("strIds1", 0, mstrIds1, 0));
                oParameter.Add(new AmisysItem("strIds2", 0, mstrIds2, 0));
                oParameter.Add(new AmisysItem("DMFactor", 0, maxCouter, 0));
                oParameter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                oParameter.Add(new AmisysItem("CustAddressFlag", 0, CustAddrflag, 0));
                oParameter.Add(new AmisysItem("SalesAcc1", 0, Program.oGlobal.SalesCompany1.ToString(), 0));
                oParameter.Add(new AmisysItem("SalesAcc2", 0, Program.oGlobal.SalesCompany2.ToString(), 0));
                oParameter.Add(new AmisysItem("SalesAcc3", 0, Program.oGlobal.SalesCompany3.ToString(), 0));
                oParameter.Add(new AmisysItem("SalesAcc4", 0, Program.oGlobal.SalesCompany4.ToString(), 0));
                Invoice_Invoice.ParameterList = oParameter;

                if (blnMailFlag)
                {
                    Invoice_Invoice.blnmail = true;
                    Invoice_Invoice.ToEmail = MailId;
                    Invoice_Invoice.Load_Function();
                }
                else
                {
                    Invoice_Invoice.Show();
                }

                // The second report gets a fresh viewer and a rebuilt parameter list that differs
                // only in ReportName.
                Invoice_Invoice = new rptViewer();
                Invoice_Invoice.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                Invoice_Invoice.ReportPath = Program.oGlobal.RptPath;
                maxCouter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                oParameter = new List<AmisysItem>();
                oParameter.Add(new AmisysItem("HeaderVisible", 0, hdn, 0));
                oParameter.Add(new AmisysItem("AddressFlag", 0, Addrflag, 0));
                oParameter.Add(new AmisysItem("strIds1", 0, mstrIds1, 0));
                oParameter.Add(new AmisysItem("strIds2", 0, mstrIds2, 0));
                oParameter.Add(new AmisysItem("DMFactor", 0, maxCouter, 0));
                oParameter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                oParameter.Add(new AmisysItem("CustAddressFlag", 0, CustAddrflag, 0));
                oParameter.Add(new AmisysItem("SalesAcc1", 0, Program.oGlobal.SalesCompany1.ToString(), 0));
                oParameter.Add(new AmisysItem("SalesAcc2", 0, Program.oGlobal.SalesCompany2.ToString(), 0));
                oParameter.Add(new AmisysItem("SalesAcc3", 0, Program.oGlobal.SalesCompany3.ToString(), 0));
                oParameter.Add(new AmisysItem("SalesAcc4", 0, Program.oGlobal.SalesCompany4.ToString(), 0));
                Invoice_Invoice.ParameterList = oParameter;
                if (blnMailFlag)
                {
                    Invoice_Invoice.blnmail = true;
                    Invoice_Invoice.ToEmail = MailId;
                    Invoice_Invoice.Load_Function();
                }
                else
                {
                    Invoice_Invoice.Show();
                }
            }
            // Both fields are cleared only when the method reaches its end. The early returns for
            // no ticked row or no item type leave blnMailFlag and MailId as they were.
            blnMailFlag = false;
            MailId = "";
        }
        /// <summary>
        /// Prints a delivery challan, a transport e-way bill or a packing slip for the ticked rows.
        /// It opens no selection dialog, so only strIds1 is passed, and delivery follows the same
        /// email, then WhatsApp, then screen order.
        /// </summary>
        public void Print_Challan()
        {
            Int32 mintListCount = dataGridView1.Rows.Count - 1;
            Int32 mintSrNo = 0;
            String mstrIds1 = "";
            for (Int32 i = 0; i < mintListCount; i++)
            {
                Int64 stkid = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    // A row counts only when it is both ticked and visible, so hidden rows are
                    // skipped even if their tick is set.
                    if (dataGridView1.Rows[i].Visible)
                    {
                        stkid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        mstrIds1 = mstrIds1 + stkid.ToString() + ",";
                        mintSrNo = mintSrNo + 1;
                    }
                }
            }

            if (mintSrNo == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            mstrIds1 = mstrIds1.Substring(0, mstrIds1.Length - 1);
            String hdn = "N";
            if (ChkWithAddress.Checked)
            {
                hdn = "Y";
            }
            else
            {
                hdn = "N";
            }
            String CustAddrflag = "F";
            if (chkHideAddress.Checked)
            {
                CustAddrflag = "T";
            }
            String chkLog = "T";
            if (chkLogo.Checked)
            {
                chkLog = "F";
            }
            String chkitemname = "T";
            if (chkFency.Checked)
            {
                chkitemname = "F";
            }
            rptViewer Revised_Challan = new rptViewer();
            // "Delivery Challan" maps to DeliveryChallanReport1.Rpt and "E-WayBill-Transport" to
            // rptTransportEwaybill.Rpt. Any other text, such as "Delivery Challan-Rate" or
            // "Packing Slip", uses DeliveryChallanReport.Rpt.
            if (cmbPrintList.Text == "Delivery Challan")
            {
                Revised_Challan.ReportName = "DeliveryChallanReport1.Rpt";
            }
            else if (cmbPrintList.Text == "E-WayBill-Transport")
            {
                Revised_Challan.ReportName = "rptTransportEwaybill.Rpt";
            }
            else
            {
                Revised_Challan.ReportName = "DeliveryChallanReport.Rpt";
            }
            Revised_Challan.ReportPath = Program.oGlobal.RptPath;

            String Header = cmbPrintList.Text;
            // Only the two delivery challan texts get the spaced delivery challan title. Every
            // other text, including "E-WayBill-Transport", gets the packing slip title.
            if (cmbPrintList.Text == "Delivery Challan" || cmbPrintList.Text == "Delivery Challan-Rate")
            {
                Header = "D E L I E V R Y  C H A L L A N";
            }
            else
            {
                Header = "P A C K I N G  S L I P";
            }
            String Addrflag = "1";
            if (radioButton2.Checked)
            {
                Addrflag = "2";
            }
            // The challan reads its own MaxCounterD key from the DBSalesInvoiceList section, with
            // "20" as the fallback argument. It does not use MaxCounter1.
            String maxCouter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounterD", "20");
            // Joins the form's city, state and pincode. For example, city "A", state "B" and
            // pincode "123" give "A,B-123".
            String Place = Program.oGlobal.FormCity + "," + Program.oGlobal.FormState + "-" + Program.oGlobal.FormPincode;
            List<AmisysItem> oParameter = new List<AmisysItem>();
            oParameter.Add(new AmisysItem("HeaderVisible", 0, hdn, 0));
            oParameter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            oParameter.Add(new AmisysItem("DMFactor", 0, maxCouter, 0));
            oParameter.Add(new AmisysItem("Header", 0, Header, 0));
            oParameter.Add(new AmisysItem("strIds1", 0, mstrIds1, 0));
            oParameter.Add(new AmisysItem("AddressFlag", 0, Addrflag, 0));
            oParameter.Add(new AmisysItem("CustAddressFlag", 0, CustAddrflag, 0));
            oParameter.Add(new AmisysItem("Logo", 0, chkLog, 0));
            oParameter.Add(new AmisysItem("Itemname", 0, chkitemname, 0));
            oParameter.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
            // The same GST number is sent under both the strGSTNo and GSTNo parameter names.
            oParameter.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
            oParameter.Add(new AmisysItem("GSTNo", 0, Program.oGlobal.GSTNo, 0));
            oParameter.Add(new AmisysItem("GSTName", 0, Program.oGlobal.FormName, 0));
            oParameter.Add(new AmisysItem("Place", 0, Place, 0));
            oParameter.Add(new AmisysItem("State", 0, "Gujarat", 0));
            oParameter.Add(new AmisysItem("StateCode", 0, "24", 0));
            Revised_Challan.ParameterList = oParameter;
            if (chkEmail.Checked)
            {
                Revised_Challan.blnmail = true;
                Revised_Challan.ToEmail = MailId;
                Revised_Challan.Load_Function();
            }
            else if (chkWhatsapp.Checked)
            {
                String path;
                path = "";
                SaveFileDialog ss1 = new SaveFileDialog();
                ss1.Title = "Save PDF Files";
                if (ss1.ShowDialog() == DialogResult.OK)
                {
                    path = ss1.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? ss1.FileName : ss1.FileName + ".pdf";
                }
                else
                {
                    // Cancelling the save dialog leaves the method without sending the challan.
                    return;
                }
                Revised_Challan.FileName = path;
                Revised_Challan.blnwhatapp = true;
                Revised_Challan.ToNumber = WhatsAppNo;
                Revised_Challan.Load_Function();
            }
            else
            {
                Revised_Challan.Show();
            }
        }
        /// <summary>
        /// Clears blnMailFlag before printing, so a mail request left over from an earlier action
        /// does not send this print by email.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            blnMailFlag = false;
            Print();
        }

        /// <summary>
        /// Entry point for every print option. It runs the email pre-check when needed, then calls
        /// the method that matches the cmbPrintList text. Exceptions from this method and from
        /// anything it calls are caught below, shown to the user and logged.
        /// </summary>
        public void Print()
        {
            try
            {
                // The dashed entry works as a separator in the list and does nothing.
                if (cmbPrintList.Text == "-------------")
                {
                    return;
                }

                // The email pre-check applies to every option except "Export Invoices", including
                // the E-Invoice and E-WayBill options handled further down.
                if (chkEmail.Checked && cmbPrintList.Text != "Export Invoices")
                {
                    Int32 Cnt = 0;
                    long AccID = 0;
                    Int32 i;
                    // Unlike the print loops, this one runs up to Rows.Count - 1 inclusive, so the
                    // last grid row is checked too.
                    for (i = 0; i <= (dataGridView1.Rows.Count - 1); i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            // The first ticked row fixes AccID. For example, ticked rows with
                            // customers 7, 7 and 9 pass the first two rows and stop with a warning
                            // at the third.
                            if (Cnt == 0)
                                AccID = Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString());
                            if (AccID != Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString()))
                            {
                                MessageBox.Show("Select Same Cutomer", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            Cnt = Cnt + 1;
                        }
                    }
                    // Reached only when every ticked row has the same customer. Here it catches
                    // the case where no row is ticked.
                    if (!(Cnt > 0))
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    DataTable dt = new DataTable();
                    // Reads the customer account and uses only its first row. MailId is reset
                    // first, so an address from an earlier print is never reused for this
                    // customer.
                    Program.ObjAccountDL.ReadAccountNew_DataTable(AccID, ref dt);
                    MailId = "";
                    if (dt.Rows[0]["AD_Email"] != null && dt.Rows[0]["AD_Email"].ToString() != "")
                    {
                        MailId = dt.Rows[0]["AD_Email"].ToString();
                    }
                    // Without an email address on the account, nothing is printed or sent.
                    if (MailId.ToString().Trim().Length == 0)
                    {
                        MessageBox.Show("Add E-Mail Id In This Customer ");
                        return;
                    }
                }
                // The E-Invoice and E-WayBill options are handled by their own methods and return
                // immediately, so the print dispatch below is skipped.
                if (cmbPrintList.Text == "E-Invoice-Gen" || cmbPrintList.Text == "E-Invoice-Cancel" || cmbPrintList.Text == "E-Invoice-Print")
                {
                    Generate_EInvoice();
                    return;
                }
                else if (cmbPrintList.Text == "E-WayBill-Gen" || cmbPrintList.Text == "E-WayBill-Cancel" || cmbPrintList.Text == "E-WayBill-GeneratePDF" || cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                {
                    Generate_EwayBill();
                    return;
                }

                if (cmbPrintList.Text == "GST Summary" || cmbPrintList.Text == "TCS Summary" || cmbPrintList.Text == "GST Summary-HSNDetails" || cmbPrintList.Text == "GST Summary-Details" || cmbPrintList.Text == "CustWise GST Summary" || cmbPrintList.Text == "CustWise GST Summary-Details")
                {
                    Print_GSTSummary();
                }
                else if (cmbPrintList.Text == "Invoice" || cmbPrintList.Text == "Invoice1" || cmbPrintList.Text == "Invoice2" || cmbPrintList.Text == "Invoice_WithoutLogo" || cmbPrintList.Text == "ExportInvoice")
                {
                    // The combo text is passed through so that GST_Print_Invoice1 can use its last
                    // character as the invoice flag.
                    GST_Print_Invoice1(cmbPrintList.Text);
                }
                else if (cmbPrintList.Text == "Delivery Challan" || cmbPrintList.Text == "E-WayBill-Transport" || cmbPrintList.Text == "Delivery Challan-Rate" || cmbPrintList.Text == "Packing Slip")
                {
                    Print_Challan();
                }
                else if (cmbPrintList.Text == "InvoiceDetail")
                {
                    Print_InvoiceListdetailNew();
                }
                else if (cmbPrintList.Text == "Transport")
                {
                    btnTransport_Click();
                }
                else
                {
                    // Any text not matched above falls through to Print_InvoiceListNew.
                    Print_InvoiceListNew();
                }
            }
            catch (Exception ex)
            {
                // The log line joins the form's Name, the name of this method and the exception's
                // message and source. For example, "Err ~ <form name> ~  Print()  :   <message>
                // Source : <source>".
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
