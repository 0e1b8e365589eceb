/*
 * Builds report-viewer jobs for invoices, challans, packing slips and GST summaries from the rows
 * ticked in dataGridView1, and btnPrintNew_Click picks which builder runs from cmbPrintList.Text.
 * Every builder collects the IM_Id of ticked rows and fills a list of named AmisysItem parameters
 * for a new rptViewer, most of them with a counter read from the company INI file. The viewer is
 * then shown, printed directly when chkPrintPreview is clear, mailed, or saved as a PDF and sent
 * to a number. btnPrintNew_Click must run first on the mail and chkWhatsapp paths, because it
 * fills the MailId and WhatsAppNo fields that the builders read. The form fields itemType and
 * ReportNameInvoice are overwritten by each invoice builder from the type dialog it opens.
 */
using Weldano;
using ObbeNix;
using ClassLibrary1;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressOrderReverseList : Form
    {
        /// <summary>
        /// Passes the selected invoice ids to the viewer as a long array (intid) and the chosen
        /// item types as Rptid, splitting the item types over two viewers when the type dialog
        /// returns two different report names.
        /// </summary>
        public void Print_Invoice()
        {
            int loop;
            int count;
            count = 0;
            int RecordCount;
            // The last grid row is never examined because the loop stops one short of Rows.Count.
            RecordCount = dataGridView1.Rows.Count - 1;
            // Sized for every examined row, not only the ticked ones, so with 5 examined rows of
            // which 2 are ticked the array is {id1, id2, 0, 0, 0}, and that whole array becomes
            // frm.intid.
            long[] AMid = new long[RecordCount];
            List<long> AMList = new List<long>();
            long AMId;
            for (loop = 0; loop < RecordCount; loop++)
            {
                AMId = 0;
                if (Convert.ToBoolean(dataGridView1[0, loop].Value))
                    {
                        // long.Parse throws on an empty or non-numeric IM_Id, and this method has
                        // no catch of its own, so the exception reaches the caller.
                        AMId = long.Parse(dataGridView1["IM_Id", loop].Value.ToString());
                        AMid[count] = AMId;
                        count++;
                    }
            }

            // Nothing ticked means no dialog and no report, only a warning.
            if (count == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            string DMFactor;
            
                string option = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                // The modal type dialog supplies three results read right after it closes: item
                // (the chosen types), itemid (their ids) and ReportNameInvoice (one or more report
                // names without the ".rpt" extension).
                Invoice.frmInvoiceMultiTypeNew frmITO = new Invoice.frmInvoiceMultiTypeNew();              
                frmITO.ShowDialog();
                itemType = frmITO.item;
                ReportNameInvoice = frmITO.ReportNameInvoice;
                // An empty type list ends the method without printing anything.
                if (itemType.Length == 0)
                {
                    return;
                }
                long[] itemid = new long[itemType.Length];
                // ItemCount later sizes the second viewer's id list, so itemid is expected to hold
                // at least ItemCount entries.
                int ItemCount = itemType.Length;
                itemid = frmITO.itemid;
                // "Y" or "N" is sent as the HeaderVisible parameter, following ChkWithAddress.
                string Header = "N";
                if (ChkWithAddress.Checked == true)
                {
                    Header = "Y";
                }
                else
                {
                    Header = "N";
                }
                ABM_6.Reports.Master.rptViewer frm = new ABM_6.Reports.Master.rptViewer();
                frm.ReportName = ReportNameInvoice[0].ToString() + ".rpt";

                // strReport ends up equal to frm.ReportName when the dialog gave one name or gave
                // the same name twice; only a different second name sends the code to the
                // two-viewer branch.
                string strReport = ReportNameInvoice[0].ToString() + ".rpt";
                if (ReportNameInvoice.Length > 1)
                    strReport = ReportNameInvoice[1].ToString() + ".rpt";

                if (strReport == frm.ReportName)
                {
                    frm.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    {
                        // Direct printing is requested only when preview is unticked; otherwise
                        // DirectPrint keeps whatever value the viewer starts with.
                        frm.DirectPrint = "T";
                    }
                    
                    // MaxCounter1 in the DBSalesGInvoiceList section, defaulting to "20", is
                    // passed to the report as DMFactor.
                    DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    List<AmisysItem> objParameter = new List<AmisysItem>();
                    objParameter.Add(new AmisysItem("HeaderVisible", 0, Header, 0));
                    objParameter.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                    objParameter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));

                    frm.ParameterList = objParameter;
                    frm.intid = AMid;
                    // In the single-report case the one viewer receives every chosen item id.
                    frm.Rptid = itemid;
                    frm.Show();

                }
                else
                {
                    frm.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    {
                        frm.DirectPrint = "T";
                    }

                    DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    List<AmisysItem> objParameter = new List<AmisysItem>();
                    objParameter.Add(new AmisysItem("HeaderVisible", 0, Header, 0));
                    objParameter.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                    objParameter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    frm.ParameterList = objParameter;
                    frm.intid = AMid;
                    // The first report of a pair gets only the first chosen item id.
                    long[] shref = new long[1]; ;
                    shref[0] = itemid[0];
                    frm.Rptid = shref;
                    frm.Show();

                    // A fresh viewer is created for the second report; the first viewer stays open
                    // or printing on its own.
                    frm = new ABM_6.Reports.Master.rptViewer();
                    frm.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                    frm.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    {
                        frm.DirectPrint = "T";
                    }
                    DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    objParameter = new List<AmisysItem>();
                    objParameter.Add(new AmisysItem("HeaderVisible", 0, Header, 0));
                    objParameter.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                    objParameter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    frm.ParameterList = objParameter;
                    frm.intid = AMid;
                    // The second report gets the remaining ids: with ItemCount 3 and itemid {7, 8,
                    // 9}, shref becomes {8, 9}, and with ItemCount 1 it would be an empty array.
                    shref = new long[ItemCount - 1];
                    for (int loop1 = 0; loop1 < ItemCount - 1; loop1++)
                    {
                        shref[loop1] = itemid[loop1+1];
                    }
                    frm.Rptid = shref;
                    frm.Show();

                }

            
        }
        /// <summary>
        /// Works like Print_Invoice but sends ids as comma-joined strings, strIds1 for the ticked
        /// invoices and strIds2 from the type dialog, and adds GST parameters and mail or
        /// chkWhatsapp delivery. Both viewers in the two-report case get the same id strings and
        /// differ only in ReportName. With chkWhatsapp ticked each viewer asks for its own file, so
        /// cancelling the second save dialog leaves the first report already sent.
        /// </summary>
        public void Print_Invoice1(string strFlag)
        {
            int loop;
            int count;
            count = 0;
            int RecordCount;
            RecordCount = dataGridView1.Rows.Count - 1;
            long AMId;
            string strIds1 = "";
            string strIds2 = "";
            string strPath = "";
            string MobileNo = "";
            for (loop = 0; loop < RecordCount; loop++)
            {
                AMId = 0;
                if (Convert.ToBoolean(dataGridView1[0, loop].Value))
                {
                    AMId = long.Parse(dataGridView1["IM_Id", loop].Value.ToString());
                    // Each ticked id is followed by a comma, so ids 12 and 15 give "12,15," before
                    // trimming.
                    strIds1 = strIds1 + AMId.ToString() + ",";
                    count++;
                }
            }
            if (count == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Safe only because count is at least 1 here; "12,15," becomes "12,15".
            strIds1 = strIds1.Substring(0, strIds1.Length - 1);
            // The WhatsApp number is the one btnPrintNew_Click found for the ticked customer.
            MobileNo = WhatsAppNo;
            string option = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
            Invoice.frmInvoiceMultiTypeNew frmITO = new Invoice.frmInvoiceMultiTypeNew();           
            frmITO.SectionName = "DBSalesGInvoiceList";
            // "Invoice" maps to flag "0" and any other entry to its last character, so "Invoice3"
            // gives "3"; an empty strFlag would make Substring throw.
            if (strFlag == "Invoice")
                frmITO.InvoiceFlag = "0";
            else
                frmITO.InvoiceFlag = strFlag.Substring(strFlag.Length - 1);
            frmITO.ShowDialog();
            itemType = frmITO.item;
            strIds2 = frmITO.Ids;
            ReportNameInvoice = frmITO.ReportNameInvoice;
            // The dialog's results are all read before it is disposed.
            frmITO.Dispose();
            if (itemType.Length == 0)
            {
                return;
            }
            int ItemCount = itemType.Length;
            string Header = "N";
            if (ChkWithAddress.Checked == true)
            {
                Header = "Y";
            }
            else
            {
                Header = "N";
            }

            ABM_6.Reports.Master.rptViewer frm = new ABM_6.Reports.Master.rptViewer();
            frm.ReportName = ReportNameInvoice[0].ToString() + ".rpt";

            string strReport = ReportNameInvoice[0].ToString() + ".rpt";
            // Only the first two report names are ever used; a third name in ReportNameInvoice is
            // ignored.
            if (ReportNameInvoice.Length > 1)
                strReport = ReportNameInvoice[1].ToString() + ".rpt";

            // Read once here for the single-report branch and read again in the other branch with
            // the same key and default.
            string DMPath = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
            List<AmisysItem> objParameterreport = new List<AmisysItem>();
            if (strReport == frm.ReportName)
            {
                frm.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    frm.DirectPrint = "T";
                }
                objParameterreport.Add(new AmisysItem("HeaderVisible", 0, Header, 0));
                objParameterreport.Add(new AmisysItem("strIds1", 0, strIds1, 0));
                objParameterreport.Add(new AmisysItem("strIds2", 0, strIds2, 0));
                objParameterreport.Add(new AmisysItem("DMFactor", 0, DMPath, 0));
                objParameterreport.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                objParameterreport.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                // State and StateCode are fixed literals rather than values from settings or the
                // customer record.
                objParameterreport.Add(new AmisysItem("State", 0, "Gujarat", 0));
                objParameterreport.Add(new AmisysItem("StateCode", 0, "24", 0));
                objParameterreport.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                frm.ParameterList = objParameterreport;
                // Mail takes precedence over chkWhatsapp when both are ticked; Load_Function
                // produces and sends the report instead of Show, using the MailId found in
                // btnPrintNew_Click.
                if (chkEmail.Checked == true)
                {
                    frm.blnmail = true;
                    frm.ToEmail = MailId;
                    frm.Load_Function();
                }
                else if (chkWhatsapp.Checked == true)
                {
                    // The PDF file name comes from the user each time; the existing rules for
                    // cancel and extension apply to every such dialog below.
                    string path = "";
                    SaveFileDialog savefile = new SaveFileDialog();
                    savefile.Title = "Save PDF Files";
                    // If the save dialog is cancelled, nothing is sent. Otherwise ".pdf" is
                    // appended only when the chosen name does not already end in it.
                    if (savefile.ShowDialog() == DialogResult.OK)
                    {
                        path = savefile.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? savefile.FileName : savefile.FileName + ".pdf";
                    }
                    else
                    {
                        return;
                    }
                    frm.FileName = path;
                    frm.blnwhatapp = true;
                    // MobileNo may be empty if btnPrintNew_Click found ticked rows for more than
                    // one customer.
                    frm.ToNumber = MobileNo;
                    frm.Load_Function();
                }
                else
                {
                    // With neither mail nor chkWhatsapp ticked, the viewer is shown, and it prints
                    // directly if DirectPrint was set above.
                    frm.Show();
                }
                
            }
            else
            {
                // Same steps as the single-report branch, repeated for the first report of a pair.
                frm.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    frm.DirectPrint = "T";
                }
                DMPath = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                objParameterreport = new List<AmisysItem>();
                objParameterreport.Add(new AmisysItem("HeaderVisible", 0, Header, 0));
                objParameterreport.Add(new AmisysItem("strIds1", 0, strIds1, 0));
                objParameterreport.Add(new AmisysItem("strIds2", 0, strIds2, 0));
                objParameterreport.Add(new AmisysItem("DMFactor", 0, DMPath, 0));
                objParameterreport.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                objParameterreport.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                objParameterreport.Add(new AmisysItem("State", 0, "Gujarat", 0));
                objParameterreport.Add(new AmisysItem("StateCode", 0, "24", 0));
                objParameterreport.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                frm.ParameterList = objParameterreport;
                if (chkEmail.Checked == true)
                {
                    frm.blnmail = true;
                    frm.ToEmail = MailId;
                    frm.Load_Function();
                }
                else if (chkWhatsapp.Checked == true)
                {
                    string path = "";
                    SaveFileDialog savefile = new SaveFileDialog();
                    savefile.Title = "Save PDF Files";
                    if (savefile.ShowDialog() == DialogResult.OK)
                    {
                        path = savefile.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? savefile.FileName : savefile.FileName + ".pdf";
                    }
                    else
                    {
                        return;
                    }
                    frm.FileName = path;
                    frm.blnwhatapp = true;
                    frm.ToNumber = MobileNo;
                    frm.Load_Function();
                }
                else
                {
                    frm.Show();
                }

                // The second report reuses Header, strIds1, strIds2 and MobileNo from above; only
                // its ReportName differs.
                frm = new ABM_6.Reports.Master.rptViewer();
                frm.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                frm.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    frm.DirectPrint = "T";
                }
                DMPath = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                objParameterreport = new List<AmisysItem>();
                objParameterreport.Add(new AmisysItem("HeaderVisible", 0, Header, 0));
                objParameterreport.Add(new AmisysItem("strIds1", 0, strIds1, 0));
                objParameterreport.Add(new AmisysItem("strIds2", 0, strIds2, 0));
                objParameterreport.Add(new AmisysItem("DMFactor", 0, DMPath, 0));
                objParameterreport.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                objParameterreport.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                objParameterreport.Add(new AmisysItem("State", 0, "Gujarat", 0));
                objParameterreport.Add(new AmisysItem("StateCode", 0, "24", 0));
                objParameterreport.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                frm.ParameterList = objParameterreport;
                if (chkEmail.Checked == true)
                {
                    frm.blnmail = true;
                    frm.ToEmail = MailId;
                    frm.Load_Function();
                }
                else if (chkWhatsapp.Checked == true)
                {
                    string path = "";
                    SaveFileDialog savefile = new SaveFileDialog();
                    savefile.Title = "Save PDF Files";
                    if (savefile.ShowDialog() == DialogResult.OK)
                    {
                        path = savefile.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? savefile.FileName : savefile.FileName + ".pdf";
                    }
                    else
                    {
                        // Cancelling here returns after the first report of the pair has already
                        // been shown, mailed or sent.
                        return;
                    }
                    frm.FileName = path;
                    frm.blnwhatapp = true;
                    frm.ToNumber = MobileNo;
                    frm.Load_Function();
                }
                else
                {
                    frm.Show();
                }
            }
        }
        /// <summary>
        /// Prints the fixed report rptGInvoice.Rpt for the ticked visible rows, with mail as the
        /// only alternative to showing the viewer.
        /// </summary>
        public void Print_Invoice2()
        {
            int loop;
            int count;
            count = 0;
            int RecordCount;
            RecordCount = dataGridView1.Rows.Count - 1;
            List<long> AMList = new List<long>();
            long AMId;
            string strIds1 = "";
    
            for (loop = 0; loop < RecordCount; loop++)
            {
                AMId = 0;
                if (Convert.ToBoolean(dataGridView1[0, loop].Value))
                {
                    // Ticked rows that are hidden, for example by a grid filter, are skipped
                    // silently rather than rejected.
                    if (dataGridView1.Rows[loop].Visible == true)
                    {
                        // Any visible ticked row whose sixth column is empty or holds "reference"
                        // aborts the whole print, even when other ticked rows are valid.
                        if (dataGridView1[5, loop].Value != null && dataGridView1[5, loop].Value.ToString() != "reference")
                        {
                            AMId = long.Parse(dataGridView1["IM_Id", loop].Value.ToString());
                            strIds1 = strIds1 + AMId.ToString() + ",";
                            count++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }
            if (count == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The trailing comma is removed; count being above zero guarantees at least one id is
            // present.
            strIds1 = strIds1.Substring(0, strIds1.Length - 1);
            string Header = "N";
            if (ChkWithAddress.Checked == true)
            {
                Header = "Y";
            }
            else
            {
                Header = "N";
            }
            ABM_6.Reports.Master.rptViewer frm = new ABM_6.Reports.Master.rptViewer();
            // Uses MaxCounter2 of the same INI section, where the invoice builders above use
            // MaxCounter1.
            string DingMsgPath = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter2", "20");

            // btnPrintNew_Click calls this method for "Invoice9", so the report name is set on
            // that path.
            if (cmbPrintList.Text == "Invoice9")
                frm.ReportName = "rptGInvoice.Rpt";
           
            frm.ReportPath = Program.oGlobal.RptPath;
            if (chkPrintPreview.Checked == false)
            {
                frm.DirectPrint = "T";
            }
            
            List<AmisysItem> objParameterreport = new List<AmisysItem>();
            objParameterreport.Add(new AmisysItem("HeaderVisible", 0, Header, 0));
            objParameterreport.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            objParameterreport.Add(new AmisysItem("DMFactor", 0, DingMsgPath, 0));
            objParameterreport.Add(new AmisysItem("strIds1", 0, strIds1, 0));
            frm.ParameterList = objParameterreport;
            // This builder has no chkWhatsapp branch; with only chkWhatsapp ticked the viewer is
            // simply shown.
            if (chkEmail.Checked == true)
            {
                frm.blnmail = true;
                frm.ToEmail = MailId;
                frm.Load_Function();
            }
            else
            {

                frm.Show();
            }
        }
        /// <summary>
        /// Prints a packing slip for the ticked visible rows, choosing the double layout only for
        /// the "Packing Slip-Double" entry and the single layout for any other text.
        /// </summary>
        public void Print_DelivaryChallan()
        {
            int loop;
            int count;
            count = 0;
            int RecordCount;
            RecordCount = dataGridView1.Rows.Count - 1;
            List<long> AMList = new List<long>();
            long AMId;
            string strIds1 = "";

            for (loop = 0; loop < RecordCount; loop++)
            {
                AMId = 0;
                if (Convert.ToBoolean(dataGridView1[0, loop].Value))
                {
                    if (dataGridView1.Rows[loop].Visible == true)
                    {
                        if (dataGridView1[5, loop].Value != null && dataGridView1[5, loop].Value.ToString() != "reference")
                        {
                            AMId = long.Parse(dataGridView1["IM_Id", loop].Value.ToString());
                            strIds1 = strIds1 + AMId.ToString() + ",";
                            count++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }
            if (count == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            strIds1 = strIds1.Substring(0, strIds1.Length - 1);
            string Header = "N";
            if (ChkWithAddress.Checked == true)
            {
                Header = "Y";
            }
            else
            {
                Header = "N";
            }
            // Fixed spaced title passed to the report as its Header parameter.
            string Header1 = "P A C K I N G   S L I P";
            ABM_6.Reports.Master.rptViewer frm = new ABM_6.Reports.Master.rptViewer();
            if (cmbPrintList.Text == "Packing Slip-Double")
            {
                frm.ReportName = "rptPackingSlipDouble.Rpt";
            }
            else
            {
                frm.ReportName = "rptPackingSlip.Rpt";
            }
            
            frm.ReportPath = Program.oGlobal.RptPath;
            if (chkPrintPreview.Checked == false)
            {
                frm.DirectPrint = "T";
            }
            // Reads its counter from the ChallanList section, not from DBSalesGInvoiceList.
            string DingMsgPath = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
            List<AmisysItem> objParameterreport = new List<AmisysItem>();
            objParameterreport.Add(new AmisysItem("HeaderVisible", 0, Header, 0));
            objParameterreport.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            objParameterreport.Add(new AmisysItem("DMFactor", 0, DingMsgPath, 0));
            objParameterreport.Add(new AmisysItem("Header", 0, Header1, 0));
            objParameterreport.Add(new AmisysItem("strIds1", 0, strIds1, 0));
            frm.ParameterList = objParameterreport;
            // MailId is only filled by btnPrintNew_Click when chkEmail was ticked there; no
            // chkWhatsapp branch exists here.
            if (chkEmail.Checked == true)
            {
                frm.blnmail = true;
                frm.ToEmail = MailId;
                frm.Load_Function();
            }
            else
            {

                frm.Show();
            }
        }

        /// <summary>
        /// Checks the ticked rows for the chosen delivery mode, looks up the customer's mail
        /// address or send number, then routes by the combo text to one builder. Every error thrown
        /// inside, including those from the builders, is shown and logged by the catch.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                // Cleared on every click so a number found for an earlier selection is never
                // reused; it stays empty unless a single customer is found below.
                WhatsAppNo = "";
                // The separator entry in the list does nothing.
                if (cmbPrintList.Text == "-------------")
                    return;
                int cnt;
                long intId;
                int RowCount;
                // Mail needs every ticked row to belong to one customer, except for "Export
                // Invoices", which skips this check.
                if (chkEmail.Checked == true && cmbPrintList.Text!="Export Invoices")
                {
                    cnt = 0;
                    intId = 0;
                    // Unlike most builders, this loop covers every grid row, including the last
                    // one.
                    for (RowCount = 0; RowCount < dataGridView1.Rows.Count; RowCount++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, RowCount].Value))
                        {
                            if (cnt == 0)
                            {
                                // The first ticked row fixes the customer that all later ticked
                                // rows must match.
                                intId = Convert.ToInt64(dataGridView1["IM_CustId", RowCount].Value.ToString());
                            }
                            if (intId != Convert.ToInt64(dataGridView1["IM_CustId", RowCount].Value.ToString()))
                            {
                                MessageBox.Show("Select Same Cutomer Record", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                                return;
                            }
                            cnt = cnt + 1;
                        }
                    }
                    if (cnt <= 0)
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    DataTable dt = new DataTable();
                    // Fills dt from the account record; dt.Rows[0] below assumes at least one row
                    // came back, and an empty table throws into the catch.
                    Program.ObjAccountDL.ReadAccountNew_DataTable(intId, ref dt);
                    MailId = "";
                    // A null or empty AD_Email leaves MailId empty, which the next check rejects.
                    if (dt.Rows[0]["AD_Email"] != null && dt.Rows[0]["AD_Email"].ToString() != "")
                    {
                        MailId = dt.Rows[0]["AD_Email"].ToString();
                    }
                    // Stops before any report is built, so the builders never run with an empty
                    // MailId on the mail path.
                    if (MailId.ToString().Trim().Length == 0)
                    {
                        MessageBox.Show("Add E-Mail Id In This Customer ");
                        return;
                    }
                }
                bool CustCheck = false;
                // Unlike the mail check, mixed customers do not stop the click; they only leave
                // WhatsAppNo empty.
                if (chkWhatsapp.Checked == true)
                {
                    cnt = 0;
                    intId = 0;
                    for (RowCount = 0; RowCount < dataGridView1.Rows.Count; RowCount++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, RowCount].Value))
                        {
                            if (cnt == 0)
                            {
                                intId = Convert.ToInt64(dataGridView1["IM_CustId", RowCount].Value.ToString());
                            }
                            if (intId != Convert.ToInt64(dataGridView1["IM_CustId", RowCount].Value.ToString()))
                            {
                                // Any ticked row for a second customer sets this, so with
                                // customers 4, 4 and 9 ticked no number is looked up.
                                CustCheck = true;
                            }
                            cnt = cnt + 1;
                        }
                    }
                    if (cnt <= 0)
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    if (CustCheck == false)
                    {
                        WhatsAppNo = Program.ObjAccountDL.Get_WhatsAppNumber(intId.ToString());
                    }
                }
                // E-way bill and e-invoice entries return before the switch, but still only after
                // the mail and chkWhatsapp checks above have passed.
                if (cmbPrintList.Text == "E-WayBill-Gen" || cmbPrintList.Text == "E-WayBill-Cancel" || cmbPrintList.Text == "E-WayBill-GeneratePDF" || cmbPrintList.Text == "E-WayBill-Print"|| cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                {
                    Generate_EwayBill();
                    return;
                }
                if (cmbPrintList.Text == "E-Invoice-Gen" || cmbPrintList.Text == "E-Invoice-Cancel" || cmbPrintList.Text == "E-Invoice-Print")
                {
                    Generate_EInvoice();
                    return;
                }

                string option = cmbPrintList.Text;
                switch (option)
                {

                    // The combo text is passed on, so Print_Invoice1 can turn "Invoice2" into
                    // invoice flag "2".
                    case "Invoice":
                    case "Invoice1":
                    case "Invoice2":
                    case "Invoice3":
                    case "Invoice4":
                        Print_Invoice1(option);
                        break;
                    case "Invoice9":
                        Print_Invoice2();
                        break;
                    case "GST Summary":
                    case "TCS Summary":
                    case "GST Summary-HSNDetails":
                    case "GST Summary-Details":
                    case "CustWise GST Summary":
                    case "CustWise GST Summary-Details":
                        Print_GSTSummary();
                        break;
                    case "Invoice Trasport":
                        Print_HasteInvoice();
                        break;
                    case "Challan":
                    case "E-WayBill-Transport":
                    case "Challan Trasport":
                    case "Challan-Double":
                    case "Challan-Image":
                    case "Challan-Double_Order":
                    case "Packing Slip":
                    case "Packing Slip-Double":
                    case "Packing Slip-Triplicate":
                    case "Transport":
                    case "Transport Sticker":
                        // Every challan, packing slip and transport entry shares one builder,
                        // which receives no argument and so must read cmbPrintList.Text itself if
                        // it needs the entry.
                        Print_DelivaryChallan_Double();
                        break;
                    case "InvoiceDetail":
                        Print_InvoiceListdetailNew();
                        break;
                    case "Export Invoices":
                        Read_DataforUpload();
                        break;
                    // Any entry not listed, such as "GST Summary1", goes to Print_InvoiceListNew.
                    default:
                        Print_InvoiceListNew();
                        break;
                }
            }
            catch (Exception ex)
            {
                // Message format is "Err ~ <form name> ~  btnPrintNew_Click()  :   <message>
                // Source : <source>", shown to the user and then written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints a GST or TCS summary for the ticked visible rows over the period in amPeriod,
        /// then clears all ticks. Its parameters carry dates and the registered filter instead of
        /// the invoice counter.
        /// </summary>
        public void Print_GSTSummary()
        {
            try
            {
                string strIds1 = "";
                int RecordCount;
                RecordCount = dataGridView1.Rows.Count - 1;
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                int reccnt = 0;
                string FillDate = "";
                string MobileNo = "";
                // This loop covers every row, including the last one that the invoice builders
                // skip, and it has no check on the sixth column.
                for (int loop = 0; loop < dataGridView1.Rows.Count; loop++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, loop].Value))
                    {
                        long AMId = 0;
                        // Hidden ticked rows are left out of both the id list and reccnt.
                        if (dataGridView1.Rows[loop].Visible == true)
                        {
                            AMId = long.Parse(dataGridView1["IM_Id", loop].Value.ToString());
                            strIds1 = strIds1 + AMId.ToString() + ",";
                            reccnt++;
                        }
                    }
                }
                if (reccnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Always true at this point, since reccnt is at least 1 and each counted id adds
                // text.
                if (strIds1.Length > 0)
                {
                    strIds1 = strIds1.Substring(0, strIds1.Length - 1);
                }
                // The WhatsApp number is the one btnPrintNew_Click found for the ticked customer.
                MobileNo = WhatsAppNo;
                string Header = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    Header = "Y";
                }
                else
                {
                    Header = "N";
                }
                ABM_6.Reports.Master.rptViewer frm = new ABM_6.Reports.Master.rptViewer();
                // The report follows the combo text; for text matching none of these names,
                // ReportName keeps the viewer's own value.
                if (cmbPrintList.Text == "GST Summary")
                    frm.ReportName = "rptSalesGSTSummary.rpt";
                else if (cmbPrintList.Text == "TCS Summary")
                    frm.ReportName = "rptSalesTCSSummary.rpt";
                else if (cmbPrintList.Text == "GST Summary-Details")
                    frm.ReportName = "rptSalesGSTSummaryDetails.rpt";
                else if (cmbPrintList.Text == "GST Summary-HSNDetails")
                    frm.ReportName = "rptSalesGSTSummaryHSNDetails.rpt";
                else if (cmbPrintList.Text == "CustWise GST Summary")
                    frm.ReportName = "rptSalesGSTSummary_Cust.rpt";
                else if (cmbPrintList.Text == "CustWise GST Summary-Details")
                    frm.ReportName = "rptSalesGSTSummaryDetails_Cust.rpt";
                else if (cmbPrintList.Text == "GST Summary1")
                    frm.ReportName = "rptSalesGSTSummary1.rpt";
                // ToShortDateString follows the current culture, so the header text depends on the
                // machine's date format.
                string Header1 = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();

                // DirectPrint is never set here, so chkPrintPreview has no effect on summaries.
                frm.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> objParameterRpt = new List<AmisysItem>();
                objParameterRpt.Add(new AmisysItem("HeaderVisible", 0, Header, 0));
                objParameterRpt.Add(new AmisysItem("strIds1", 0, strIds1, 0));
                objParameterRpt.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                objParameterRpt.Add(new AmisysItem("Header", 0, Header1, 0));
                objParameterRpt.Add(new AmisysItem("FromDate", 0, FromDate.ToShortDateString(), 0));
                objParameterRpt.Add(new AmisysItem("ToDate", 0, ToDate.ToShortDateString(), 0));
                // SubHeader is blank for "--ALL--" and otherwise repeats the chosen registration
                // filter text.
                if (cmbRegisterd.Text.ToString() != "--ALL--")
                {
                    objParameterRpt.Add(new AmisysItem("SubHeader", 0, cmbRegisterd.Text.ToString(), 0));
                }
                else
                {
                    objParameterRpt.Add(new AmisysItem("SubHeader", 0, "", 0));
                }
                frm.ParameterList = objParameterRpt;
                if (chkEmail.Checked == true)
                {
                    frm.blnmail = true;
                    frm.ToEmail = MailId;
                    frm.Load_Function();
                }
                else if (chkWhatsapp.Checked == true)
                {
                    string path = "";
                    SaveFileDialog savefile = new SaveFileDialog();
                    savefile.Title = "Save PDF Files";
                    if (savefile.ShowDialog() == DialogResult.OK)
                    {
                        path = savefile.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? savefile.FileName : savefile.FileName + ".pdf";
                    }
                    else
                    {
                        return;
                    }
                    frm.FileName = path;
                    frm.blnwhatapp = true;
                    frm.ToNumber = MobileNo;
                    frm.Load_Function();
                }
                else
                {
                    frm.Show();
                }

                // Clears the selection after the report goes out; a cancelled save dialog or an
                // exception returns before this, leaving the ticks in place.
                chkSelectAll.Checked = false;
                for (int loop = 0; loop < dataGridView1.Rows.Count; loop++)
                {
                    // The value 0 converts to false, matching the Convert.ToBoolean reads used to
                    // detect ticks.
                    dataGridView1[0, loop].Value = 0;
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
        /// Prints rptInvoiceChallan.Rpt for the ticked visible rows, applying the same sixth-column
        /// rejection as Print_Invoice2.
        /// </summary>
        public void Print_Challan()
        {
            int loop;
            int count;
            count = 0;
            int RecordCount;
            RecordCount = dataGridView1.Rows.Count - 1;
            List<long> AMList = new List<long>();
            long AMId;

            string strIds1 = "";

            for (loop = 0; loop < RecordCount; loop++)
            {
                AMId = 0;
                if (Convert.ToBoolean(dataGridView1[0, loop].Value))
                {
                    if (dataGridView1.Rows[loop].Visible == true)
                    {
                        // A null or "reference" value in the sixth column of any visible ticked
                        // row cancels the whole print.
                        if (dataGridView1[5, loop].Value != null && dataGridView1[5, loop].Value.ToString() != "reference")
                        {
                            AMId = long.Parse(dataGridView1["IM_Id", loop].Value.ToString());
                            strIds1 = strIds1 + AMId.ToString() + ",";
                            count++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }
            if (count == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            strIds1 = strIds1.Substring(0, strIds1.Length - 1);
            string Header = "N";
            if (ChkWithAddress.Checked == true)
            {
                Header = "Y";
            }
            else
            {
                Header = "N";
            }
            ABM_6.Reports.Master.rptViewer frm = new ABM_6.Reports.Master.rptViewer();

            frm.ReportName = "rptInvoiceChallan.Rpt";

            frm.ReportPath = Program.oGlobal.RptPath;
            if (chkPrintPreview.Checked == false)
            {
                frm.DirectPrint = "T";
            }
            // Uses the key MaxCounter in ChallanList, while Print_DelivaryChallan reads
            // MaxCounter1 from the same section.
            string DingMsgPath = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter", "20");
            List<AmisysItem> objParameterreport = new List<AmisysItem>();
            objParameterreport.Add(new AmisysItem("HeaderVisible", 0, Header, 0));
            objParameterreport.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            objParameterreport.Add(new AmisysItem("DMFactor", 0, DingMsgPath, 0));
            // The report title is the combo entry text itself.
            objParameterreport.Add(new AmisysItem("Header", 0, cmbPrintList.Text, 0));
            objParameterreport.Add(new AmisysItem("strIds1", 0, strIds1, 0));
            frm.ParameterList = objParameterreport;
            // Always shown; mail and chkWhatsapp settings are not consulted by this builder.
            frm.Show();
        }

        /// <summary>
        /// Clears the global selection ids so other screens do not pick up this form's choices,
        /// then replaces the shared Program.frmZGInvoiceList reference with a new, not yet shown
        /// instance, since this one is closing.
        /// </summary>
        private void frmGInvoiceDressOrderReverseList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZGInvoiceList = new frmGInvoiceDressOrderReverseList();
        }          
    }
}
