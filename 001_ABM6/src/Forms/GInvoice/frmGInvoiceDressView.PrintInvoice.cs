/*
 * Prints invoices, delivery challans, packing slips and related reports for the rows ticked in the
 * invoice grid, and handles a few other list actions. btnPrintNew_Click is the entry point. It
 * first checks that email or message sending targets a single customer and loads that customer's
 * address or number into MailId or WhatsAppNo, then routes on the text of cmbPrintList to a print
 * method. The print methods here collect IM_Id values from rows whose first column is ticked and
 * build a parameter list: a header-with-address flag from ChkWithAddress, DMFactor from the
 * company INI, and the footer name. They hand this list to one or two rptViewer instances, which
 * are shown, flagged for direct printing when preview is off, or passed to Load_Function for
 * sending. The invoice methods also store the report names and types picked in
 * frmInvoiceMultiTypeNew in the form's itemType and ReportNameInvoice fields.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using System.Data.OleDb;
using System.Data;
using CrystalDecisions.CrystalReports.Engine;
using System.Drawing;
using System.Reflection;
using ABM_6.Forms.Account;
using ABM_6.Forms.Invoice;
using ABM_6.Reports.Master;
using ClassLibrary1;
using Newtonsoft.Json;
using System.Web;
using System.Dynamic;
using System.Net.Security;
namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressView : Form
    {
        #region Print_Option_and_Methods
        /// <summary>
        /// Prints the ticked invoices with the layouts chosen in frmInvoiceMultiTypeNew. The
        /// selected ids go to the viewer as a long array (intid), not as the comma-joined parameter
        /// that Print_Invoice1 builds.
        /// </summary>
        public void Print_Invoice()
        {
            // The last grid row is left out of the scan, here and in the other methods below that
            // stop at Rows.Count - 1. arrId is sized to all scanned rows, so the slots after the
            // ticked ids stay 0: with 5 rows (4 scanned) and rows 1 and 3 ticked, it becomes {id1,
            // id3, 0, 0}.
            int tot_rows = dataGridView1.Rows.Count - 1, tot_recs = 0;
            long[] arrId = new long[tot_rows];
            List<long> items = new List<long>();
            for (int i = 0; i < tot_rows; i++)
            {
                long id = 0;
                // Column 0 holds the tick box, and a null cell converts to false, so untouched
                // rows count as unticked.
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    // A ticked row with an empty or non-numeric IM_Id makes long.Parse throw here.
                    id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    arrId[tot_recs] = id;
                    tot_recs++;
                }
            }
            // Returns before the type dialog opens when nothing is ticked.
            if (tot_recs == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            string intMaxCount = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
            frmInvoiceMultiTypeNew objFrmInvoiceMultTypeNew = new frmInvoiceMultiTypeNew();
            // The dialog is modal, so its item, itemid and ReportNameInvoice values are read only
            // after it closes. An empty item array means no invoice type was picked, and the
            // method stops.
            objFrmInvoiceMultTypeNew.ShowDialog();
            itemType = objFrmInvoiceMultTypeNew.item;
            ReportNameInvoice = objFrmInvoiceMultTypeNew.ReportNameInvoice;
            if (itemType.Length == 0)
            {
                return;
            }
            // The split branch copies arrayCount - 1 entries from itemid starting at index 1, so
            // itemid is expected to hold at least as many entries as item.
            int arrayCount = itemType.Length;
            long[] inv = new long[arrayCount];
            // The array allocated on the line above is replaced by the dialog's own itemid array.
            inv = objFrmInvoiceMultTypeNew.itemid;

            // "Y" or "N" is passed to the report as HeaderVisible.
            string compWithAddress = "N";
            if (ChkWithAddress.Checked == true)
            {
                compWithAddress = "Y";
            }
            else
            {
                compWithAddress = "N";
            }
            rptViewer objRptViewer = new rptViewer();
            objRptViewer.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
            String strReportName = ReportNameInvoice[0].ToString() + ".rpt";
            // Only the first two report names decide the layout. strReportName becomes the second
            // name when there is one, otherwise the first, and is then compared with the first.
            if (ReportNameInvoice.Length > 1)
            {
                strReportName = ReportNameInvoice[1].ToString() + ".rpt";
            }
            // A single name, or a second name equal to the first, means one viewer gets every
            // chosen type id. With names {"A","B"} and inv {10,20,30}, the else branch runs:
            // viewer A gets {10} and viewer B gets {20,30}.
            if (strReportName == objRptViewer.ReportName)
            {
                objRptViewer.ReportPath = Program.oGlobal.RptPath;
                // DirectPrint is set to "T" only when preview is unchecked; otherwise the viewer
                // keeps its own value.
                if (chkPrintPreview.Checked == false) { objRptViewer.DirectPrint = "T"; }
                // DMFactor is read from MaxCounter1 under DBSalesGInvoiceList in the company INI,
                // with "20" passed as the default.
                string intPrint = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> lstParameter = new List<AmisysItem>();
                lstParameter.Add(new AmisysItem("HeaderVisible", 0, compWithAddress, 0));
                lstParameter.Add(new AmisysItem("DMFactor", 0, intPrint, 0));
                lstParameter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                objRptViewer.ParameterList = lstParameter;
                objRptViewer.intid = arrId;
                objRptViewer.Rptid = inv;

                objRptViewer.Show();
            }
            else
            {
                objRptViewer.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false) { objRptViewer.DirectPrint = "T"; }
                string intPrint = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> lstParameter = new List<AmisysItem>();
                lstParameter.Add(new AmisysItem("HeaderVisible", 0, compWithAddress, 0));
                lstParameter.Add(new AmisysItem("DMFactor", 0, intPrint, 0));
                lstParameter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                objRptViewer.ParameterList = lstParameter;
                objRptViewer.intid = arrId;
                // The first viewer receives only the first chosen type id.
                long[] invId = new long[1];
                invId[0] = inv[0];
                objRptViewer.Rptid = invId;
                objRptViewer.Show();
                // The second viewer uses the second report name and the remaining type ids, and
                // shares the same arrId of selected invoices.
                rptViewer objRptViewer1 = new rptViewer();
                objRptViewer1.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                objRptViewer1.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false) { objRptViewer1.DirectPrint = "T"; }
                intPrint = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                lstParameter = new List<AmisysItem>();
                lstParameter.Add(new AmisysItem("HeaderVisible", 0, compWithAddress, 0));
                lstParameter.Add(new AmisysItem("DMFactor", 0, intPrint, 0));
                lstParameter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                objRptViewer1.ParameterList = lstParameter;
                objRptViewer1.intid = arrId;
                // Copies inv[1] through inv[arrayCount - 1]; with arrayCount 3, that is inv[1] and
                // inv[2].
                invId = new long[arrayCount - 1];
                for (int i = 0; i < arrayCount - 1; i++)
                {
                    invId[i] = inv[i + 1];
                }
                objRptViewer1.Rptid = invId;
                objRptViewer1.Show();
            }

        }

        /// <summary>
        /// Prints the ticked invoices with the chosen layouts and can send the result by email or
        /// message instead of showing it. The selected ids go to the report as a comma-joined
        /// strIds1, and the dialog's Ids go as strIds2. strFlag is the combo text, "Invoice"
        /// through "Invoice4", passed by btnPrintNew_Click.
        /// </summary>
        public void Print_Invoice1(string strFlag)
        {
            int tot_rows = dataGridView1.Rows.Count - 1, tot_recs = 0;
            string strIdSelected = "";
            string strIdSelected2 = "";
            List<long> items = new List<long>();
            for (int i = 0; i < tot_rows; i++)
            {
                long id = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    // Builds text such as "12,15,18,", which loses its trailing comma after the
                    // loop.
                    strIdSelected = strIdSelected + id.ToString() + ",";
                    tot_recs++;
                }
            }
            // Besides warning the user, this return keeps the Substring below from receiving a
            // length of -1 when no id was added.
            if (tot_recs == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            strIdSelected = strIdSelected.Substring(0, strIdSelected.Length - 1);
            string intMaxCount = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
            frmInvoiceMultiTypeNew objFrmInvoiceMultTypeNew = new frmInvoiceMultiTypeNew();
            objFrmInvoiceMultTypeNew.SectionName = "DBSalesGInvoiceList";
            // "Invoice" maps to flag "0", and any other text gives its last character, so
            // "Invoice3" gives "3". The dialog receives this as InvoiceFlag along with the
            // DBSalesGInvoiceList section name.
            if (strFlag == "Invoice")
                objFrmInvoiceMultTypeNew.InvoiceFlag = "0";
            else
            objFrmInvoiceMultTypeNew.InvoiceFlag = strFlag.Substring(strFlag.Length - 1);
            objFrmInvoiceMultTypeNew.ShowDialog();
            itemType = objFrmInvoiceMultTypeNew.item;
            // The dialog's Ids text is passed unchanged as the strIds2 report parameter.
            strIdSelected2 = objFrmInvoiceMultTypeNew.Ids;
            ReportNameInvoice = objFrmInvoiceMultTypeNew.ReportNameInvoice;
            if (itemType.Length == 0)
            {
                return;
            }
            int arrayCount = itemType.Length;

            string compWithAddress = "N";
            if (ChkWithAddress.Checked == true)
            {
                compWithAddress = "Y";
            }
            else
            {
                compWithAddress = "N";
            }
            rptViewer objRptViewer = new rptViewer();
            objRptViewer.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
            String strReportName = ReportNameInvoice[0].ToString() + ".rpt";
            if (ReportNameInvoice.Length > 1)
            {
                strReportName = ReportNameInvoice[1].ToString() + ".rpt";
            }
            // Same single or split decision as in Print_Invoice, but here both viewers in the
            // split branch receive the same strIds1 and strIds2; only the report name differs
            // between them.
            if (strReportName == objRptViewer.ReportName)
            {
                objRptViewer.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false) { objRptViewer.DirectPrint = "T"; }
                string intPrint = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> lstParameter = new List<AmisysItem>();
                lstParameter.Add(new AmisysItem("HeaderVisible", 0, compWithAddress, 0));
                lstParameter.Add(new AmisysItem("strIds1", 0, strIdSelected, 0));
                lstParameter.Add(new AmisysItem("strIds2", 0, strIdSelected2, 0));
                lstParameter.Add(new AmisysItem("DMFactor", 0, intPrint, 0));
                lstParameter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                lstParameter.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                // State and state code are fixed values sent alongside the GST number and charges
                // group.
                lstParameter.Add(new AmisysItem("State", 0, "Gujarat", 0));
                lstParameter.Add(new AmisysItem("StateCode", 0, "24", 0));
                lstParameter.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
            
                objRptViewer.ParameterList = lstParameter;
                // Email wins over message when both boxes are ticked. Both paths call
                // Load_Function instead of Show, using the MailId or WhatsAppNo that
                // btnPrintNew_Click filled for the single selected customer.
                if (chkEmail.Checked == true)
                {
                    objRptViewer.blnmail = true;

                    objRptViewer.ToEmail = MailId;
                    objRptViewer.Load_Function();
                }
                else if (chkWhatsapp.Checked == true)
                {
                    // The message path needs a PDF file name on the viewer before Load_Function
                    // runs.
                    string filename = "";
                    SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                    saveFileDialog1.Title = "Save PDF Files";
                    // If the save dialog is cancelled, nothing is sent.
                    if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // ".pdf" is appended when the name lacks it, so a name typed with the
                        // extension is kept as it is.
                        filename = saveFileDialog1.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? saveFileDialog1.FileName : saveFileDialog1.FileName + ".pdf";
                    }
                    else
                    {
                        return;
                    }
                    objRptViewer.FileName = filename;
                    objRptViewer.blnwhatapp = true;
                    objRptViewer.ToNumber = WhatsAppNo;
                    objRptViewer.Load_Function();
                }
                else
                {
                    objRptViewer.Show();
                }
            }
            else
            {
                // The first report is delivered or shown before the second viewer is built.
                objRptViewer.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false) { objRptViewer.DirectPrint = "T"; }
                string intPrint = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> lstParameter = new List<AmisysItem>();
                lstParameter.Add(new AmisysItem("HeaderVisible", 0, compWithAddress, 0));
                lstParameter.Add(new AmisysItem("strIds1", 0, strIdSelected, 0));
                lstParameter.Add(new AmisysItem("strIds2", 0, strIdSelected2, 0));
                lstParameter.Add(new AmisysItem("DMFactor", 0, intPrint, 0));
                lstParameter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                lstParameter.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                lstParameter.Add(new AmisysItem("State", 0, "Gujarat", 0));
                lstParameter.Add(new AmisysItem("StateCode", 0, "24", 0));
                lstParameter.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                objRptViewer.ParameterList = lstParameter;
                if (chkEmail.Checked == true)
                {
                    objRptViewer.blnmail = true;
                    objRptViewer.ToEmail = MailId;
                    objRptViewer.Load_Function();
                }
                else if (chkWhatsapp.Checked == true)
                {
                    string filename = "";
                    SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                    saveFileDialog1.Title = "Save PDF Files";
                    if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        filename = saveFileDialog1.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? saveFileDialog1.FileName : saveFileDialog1.FileName + ".pdf";
                    }
                    else
                    {
                        return;
                    }
                    objRptViewer.FileName = filename;
                    objRptViewer.blnwhatapp = true;
                    objRptViewer.ToNumber = WhatsAppNo;
                    objRptViewer.Load_Function();

                }
                else
                {
                    objRptViewer.Show();
                }
                // By this point the first report has already gone out. Cancelling the second save
                // dialog returns at that point, with only the first report delivered.
                rptViewer objRptViewer1 = new rptViewer();
                objRptViewer1.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                objRptViewer1.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false) { objRptViewer1.DirectPrint = "T"; }
                intPrint = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                lstParameter = new List<AmisysItem>();
                lstParameter.Add(new AmisysItem("HeaderVisible", 0, compWithAddress, 0));
                lstParameter.Add(new AmisysItem("strIds1", 0, strIdSelected, 0));
                lstParameter.Add(new AmisysItem("strIds2", 0, strIdSelected2, 0));
                lstParameter.Add(new AmisysItem("DMFactor", 0, intPrint, 0));
                lstParameter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                lstParameter.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                lstParameter.Add(new AmisysItem("State", 0, "Gujarat", 0));
                lstParameter.Add(new AmisysItem("StateCode", 0, "24", 0));
                lstParameter.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                objRptViewer1.ParameterList = lstParameter;
                if (chkEmail.Checked == true)
                {
                    objRptViewer1.blnmail = true;
                    objRptViewer1.ToEmail = MailId;
                    objRptViewer1.Load_Function();
                }
                else if (chkWhatsapp.Checked == true)
                {
                    string filename = "";
                    SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                    saveFileDialog1.Title = "Save PDF Files";
                    if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        filename = saveFileDialog1.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? saveFileDialog1.FileName : saveFileDialog1.FileName + ".pdf";
                    }
                    else
                    {
                        return;
                    }
                    objRptViewer1.FileName = filename;
                    objRptViewer1.blnwhatapp = true;
                    objRptViewer1.ToNumber = WhatsAppNo;
                    objRptViewer1.Load_Function();
                }
                else
                {
                    objRptViewer1.Show();
                }
            }

        }

        /// <summary>
        /// Prints packing slips for the ticked, visible rows. The double layout is used when
        /// cmbPrintList reads "Packing Slip-Double", and the single layout otherwise.
        /// </summary>
        public void Print_DelivaryChallan()
        {
            int tot_rows = dataGridView1.Rows.Count - 1, tot_recs = 0;
            List<long> items = new List<long>();
            String strIds = "";

            for (int i = 0; i < tot_rows; i++)
            {
                long id = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    // Ticked rows that are hidden are skipped without any message.
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        // A ticked, visible row whose column 5 is empty or reads "reference" stops
                        // the whole print, even when other ticked rows are valid.
                        if ((dataGridView1[5, i].Value != null) && (dataGridView1[5, i].Value.ToString() != "reference"))
                        {

                            id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIds = strIds + id.ToString() + ",";
                            tot_recs++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }
            if (tot_recs == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Safe to trim here because tot_recs > 0 guarantees at least one id and its comma.
            strIds = strIds.Substring(0, strIds.Length - 1);
            string compWithAddress = "N";
            if (ChkWithAddress.Checked == true)
            {
                compWithAddress = "Y";
            }
            else
            {
                compWithAddress = "N";
            }
            // The spaced title is passed as the Header parameter.
            string strHeader = "P A C K I N G   S L I P";
            rptViewer objRptViewer = new rptViewer();
            if (cmbPrintList.Text == "Packing Slip-Double")
                objRptViewer.ReportName = "rptPackingSlipDouble.Rpt";
            else
                objRptViewer.ReportName = "rptPackingSlip.Rpt";
            objRptViewer.ReportPath = Program.oGlobal.RptPath;
            if (chkPrintPreview.Checked == false) { objRptViewer.DirectPrint = "T"; }

            // Reads MaxCounter1 from the ChallanList section rather than from the invoice section.
            string intPrint = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");

            List<AmisysItem> lstParameter = new List<AmisysItem>();
            lstParameter.Add(new AmisysItem("HeaderVisible", 0, compWithAddress, 0));
            lstParameter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            lstParameter.Add(new AmisysItem("DMFactor", 0, intPrint, 0));
            lstParameter.Add(new AmisysItem("Header", 0, strHeader, 0));
            lstParameter.Add(new AmisysItem("strIds1", 0, strIds, 0));
            objRptViewer.ParameterList = lstParameter;
 
                objRptViewer.Show();
            
        }
        #endregion Print_Option_and_Methods

        /// <summary>
        /// Entry point of the print button. It first validates email or message sending, then
        /// routes on the exact text of cmbPrintList. Text that matches none of the listed entries
        /// falls through to Print_InvoiceListNew.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                // The dashed separator entry in the list does nothing.
                if (this.cmbPrintList.Text == "-------------")
                {
                    return;
                }
                // The email checks are skipped for "Export Invoices".
                if (chkEmail.Checked == true && cmbPrintList.Text != "Export Invoices")
                {
                    int selectCount = 0;
                    long accountId = 0;
                    // This scan covers every grid row, including the last one that the print
                    // methods leave out. The first ticked row fixes accountId, and any later
                    // ticked row with a different IM_CustId aborts, so one customer's address
                    // serves the whole send.
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            if (selectCount == 0)
                            {
                                accountId = Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString());

                            }
                            if (accountId != Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString()))
                            {
                                MessageBox.Show("Select Same Cutomer" , "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }

                            selectCount++;
                        }

                    }
                    if (selectCount <= 0)
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    DataTable dt3 = new DataTable();
                    // Reads the customer's account row into dt3; the Rows[0] access below expects
                    // at least one row to be returned.
                    Program.ObjAccountDL.ReadAccountNew_DataTable(accountId, ref dt3);

                    // MailId is cleared first and only assigned when AD_Email has text, so the
                    // check below tests this customer's address.
                    MailId = "";
                    if (dt3.Rows[0]["AD_Email"] != null && dt3.Rows[0]["AD_Email"].ToString() != "")
                    {
                        MailId = dt3.Rows[0]["AD_Email"].ToString();
                    }
                    // A blank or whitespace-only address stops the click before anything is
                    // printed.
                    if (MailId.ToString().Trim().Length == 0)
                    {
                        MessageBox.Show("Add E-Mail Id In This Customer ");
                        return;
                    }
                }
                // This check runs independently of the email check, is not skipped for "Export
                // Invoices", and fills WhatsAppNo for the single selected customer.
                if (chkWhatsapp.Checked == true)
                {
                    int selectCount = 0;
                    long accountId = 0;
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            if (selectCount == 0)
                            {
                                accountId = Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString());

                            }
                            if (accountId != Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString()))
                            {
                                MessageBox.Show("Select Same Cutomer Record", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }

                            selectCount++;
                        }

                    }
                    if (selectCount <= 0)
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    WhatsAppNo = Program.ObjAccountDL.Get_WhatsAppNumber(accountId.ToString());
                }
                // E-way bill and e-invoice entries go to their own handlers and return straight
                // away.
                if (cmbPrintList.Text == "E-WayBill-Gen" || cmbPrintList.Text == "E-WayBill-Cancel" ||
                    cmbPrintList.Text == "E-WayBill-GeneratePDF" || cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                {
                    this.Generate_EwayBill();
                    return;
                }
                else if (cmbPrintList.Text == "E-Invoice-Gen" || cmbPrintList.Text == "E-Invoice-Cancel" ||
                    cmbPrintList.Text == "E-Invoice-Print" )
                {
                    this.Generate_EInvoice();
                    return;
                }
                else if (cmbPrintList.Text == "Invoice" || cmbPrintList.Text == "Invoice1" ||
                    cmbPrintList.Text == "Invoice2" || cmbPrintList.Text == "Invoice3" ||
                    cmbPrintList.Text == "Invoice4"
                    )
                {
                    this.Print_Invoice1(cmbPrintList.Text);
                }
                else if (cmbPrintList.Text == "GST Summary" || cmbPrintList.Text == "TCS Summary"
                        || cmbPrintList.Text == "CustWise TCS Summary" || cmbPrintList.Text == "GST Summary-HSNDetails"
                        || cmbPrintList.Text == "GST Summary-Details" || cmbPrintList.Text == "GST Summary-HSNDetails"
                    || cmbPrintList.Text == "CustWise GST Summary" || cmbPrintList.Text == "CustWise GST Summary-Details"
                        )
                {
                    this.Print_GSTSummary();
                }
                else if (cmbPrintList.Text == "Haste Invoice Trasport")
                {
                    this.Print_HasteInvoice();
                }
                else if (cmbPrintList.Text == "Challan" || cmbPrintList.Text == "Challan-Image" ||
                    cmbPrintList.Text == "E-WayBill-Transport" || cmbPrintList.Text == "Haste Challan Trasport"
                    || cmbPrintList.Text == "Challan-Double" || cmbPrintList.Text == "Packing Slip-Double"
                    || cmbPrintList.Text == "Packing Slip-Triplicate" || cmbPrintList.Text == "Packing Slip"|| cmbPrintList.Text == "Transport"
                    || cmbPrintList.Text == "Transport Sticker" )
                {
                    this.Print_DelivaryChallan_Double();
                }
                else if (cmbPrintList.Text == "InvoiceDetail")
                {
                    this.Print_InvoiceListdetailNew();
                }
                else
                    if (cmbPrintList.Text == "Export Invoices")
                    {
                        this.Read_DataforUpload();
                    }
                else
                {
                    this.Print_InvoiceListNew();
                }
                
            }
            catch (Exception Ex)
            {
                // Any exception from the chosen handler is caught here, shown, and written to the
                // exception log as "Err ~ form ~ method() : message Source : source".
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        /// <summary>
        /// Prints the ticked, visible rows on rptInvoiceChallan using the same row rules as
        /// Print_DelivaryChallan. It reads MaxCounter instead of MaxCounter1 and uses the combo
        /// text as the Header.
        /// </summary>
        public void Print_Challan()
        {
            int tot_rows = dataGridView1.Rows.Count - 1, tot_recs = 0;
            List<long> items = new List<long>();
            String strIds = "";

            for (int i = 0; i < tot_rows; i++)
            {
                long id = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        if ((dataGridView1[5, i].Value != null) && (dataGridView1[5, i].Value.ToString() != "reference"))
                        {

                            id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIds = strIds + id.ToString() + ",";
                            tot_recs++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }
            if (tot_recs == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            strIds = strIds.Substring(0, strIds.Length - 1);
            string compWithAddress = "N";
            if (ChkWithAddress.Checked == true)
            {
                compWithAddress = "Y";
            }
            else
            {
                compWithAddress = "N";
            }
            rptViewer objRptViewer = new rptViewer();
            objRptViewer.ReportName = "rptInvoiceChallan.Rpt";
            objRptViewer.ReportPath = Program.oGlobal.RptPath;
            if (chkPrintPreview.Checked == false) { objRptViewer.DirectPrint = "T"; }
            string intPrint = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter", "20");

            List<AmisysItem> lstParameter = new List<AmisysItem>();
            lstParameter.Add(new AmisysItem("HeaderVisible", 0, compWithAddress, 0));
            lstParameter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            lstParameter.Add(new AmisysItem("DMFactor", 0, intPrint, 0));
            lstParameter.Add(new AmisysItem("Header", 0, cmbPrintList.Text, 0));
            lstParameter.Add(new AmisysItem("strIds1", 0, strIds, 0));
            objRptViewer.ParameterList = lstParameter;

            objRptViewer.Show();

        }

        /// <summary>
        /// Event Raised when the form is been closed.
        /// </summary>
        /// 

        private void frmGInvoiceDressView_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The shared selection ids in Program.oGlobal are reset to 0 on close.
            // Program.frmZGInvoiceList is replaced with a new instance, so that reference no
            // longer points to this closed form.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZGInvoiceList = new frmGInvoiceDressView();

        }
        /// <summary>
        /// Get Selected Invoice Count
        /// </summary>
        /// <param name="intSelRecs">Selected Inv Count</param>
        /// <param name="intID">Selected Invoice's Id</param>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                // Counts ticked rows but stops at the second, so intSelRecs ends as 0, 1 or 2 and
                // callers can only tell none, one or more than one. intID holds the last ticked id
                // seen and stays untouched when nothing is ticked; this.intRow records that row.
                // With rows 0, 2 and 4 ticked, it returns after row 2 with 2 and row 2's id.
                int intRecs = this.dataGridView1.Rows.Count;
                intSelRecs = 0;
                for (int intRow = 0; intRow < (intRecs - 1); intRow++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, intRow].Value))
                    {
                        intID = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                        intSelRecs = intSelRecs + 1; this.intRow = intRow;
                        if (intSelRecs > 1) { return; }
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Prints the ticked invoices on rptGInvoiceHDReport without opening the type dialog.
        /// Output goes to email, message or the viewer, as in Print_Invoice1.
        /// </summary>
        public void Print_HasteInvoice()
        {
            int tot_rows = dataGridView1.Rows.Count - 1, tot_recs = 0;
            long[] arrId = new long[tot_rows];
            List<long> items = new List<long>();
            string strIdSelected = "";
            string strIdSelected2 = "";
            for (int i = 0; i < tot_rows; i++)
            {
                long id = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    arrId[tot_recs] = id;
                    strIdSelected = strIdSelected + id.ToString() + ",";
                    tot_recs++;
                }
            }
            // Also keeps the Substring below valid by ensuring at least one id was added.
            if (tot_recs <= 0)
            {
                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            strIdSelected = strIdSelected.Substring(0, strIdSelected.Length - 1);
            int arrayCount = 1;
            long[] inv = new long[arrayCount];
            inv[0] = 1;
            // strIds2 is fixed at "1" instead of coming from the type dialog.
            strIdSelected2 = "1";

            string compWithAddress = "N";
            if (ChkWithAddress.Checked == true)
            {
                compWithAddress = "Y";
            }
            else
            {
                compWithAddress = "N";
            }
            rptViewer objRptViewer = new rptViewer();
            objRptViewer.ReportName = "rptGInvoiceHDReport.rpt";
            objRptViewer.ReportPath = Program.oGlobal.RptPath;
            if (chkPrintPreview.Checked == false) { objRptViewer.DirectPrint = "T"; }
            string intPrint = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
            List<AmisysItem> lstParameter = new List<AmisysItem>();
            lstParameter.Add(new AmisysItem("HeaderVisible", 0, compWithAddress, 0));
            lstParameter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            lstParameter.Add(new AmisysItem("DMFactor", 0, intPrint, 0));
            lstParameter.Add(new AmisysItem("strIds1", 0, strIdSelected, 0));
            lstParameter.Add(new AmisysItem("strIds2", 0, strIdSelected2, 0));
            lstParameter.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
            objRptViewer.ParameterList = lstParameter;
            if (chkEmail.Checked == true)
            {
                objRptViewer.blnmail = true;
                objRptViewer.ToEmail = MailId;
                objRptViewer.Load_Function();
            }
            else if (chkWhatsapp.Checked == true)
            {
                string filename = "";
                SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                saveFileDialog1.Title = "Save PDF Files";
                if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    filename = saveFileDialog1.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? saveFileDialog1.FileName : saveFileDialog1.FileName + ".pdf";
                }
                else
                {
                    return;
                }
                objRptViewer.FileName = filename;
                objRptViewer.blnwhatapp = true;
                objRptViewer.ToNumber = WhatsAppNo;
                objRptViewer.Load_Function();
            }
            else
            {
                objRptViewer.Show();
            }
        }

        /// <summary>
        /// Ticking the payment-days box reloads the grid through Fill_InviceGridView.
        /// </summary>
        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }

        /// <summary>
        /// Toggles the manual clear mark of the invoice on the current grid row after a
        /// confirmation, then refreshes the grid.
        /// </summary>
        private void btnManualClear_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentRow == null)
                {
                    return;
                }
                // The last row index is ignored, as in the print methods that leave out the last
                // row. GvId takes the row's IM_Id.
                if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                {
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                else
                {
                    return;
                }
                // Rows whose column 3 is painted LightYellow cannot be cleared; the colours are
                // compared by their string form.
                if (dataGridView1[3, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not Clear this Record.");
                    return;
                }
                // IM_RMClear and Flag both default to "F" when their cells are empty.
                string strClear = "F";
                if (dataGridView1["IM_RMClear", intRow].Value != null && dataGridView1["IM_RMClear", intRow].Value.ToString() != "")
                {
                    strClear = dataGridView1["IM_RMClear", intRow].Value.ToString();
                }
                string strFlag = "F";
                if (dataGridView1["Flag", intRow].Value != null && dataGridView1["Flag", intRow].Value.ToString() != "")
                {
                    strFlag = dataGridView1["Flag", intRow].Value.ToString();
                }
                // A Flag of "C" while IM_RMClear is not "T" is reported as already clear, and the
                // row is left as is.
                if (strFlag == "C" && strClear == "F")
                {
                    MessageBox.Show("This bill is already Clear");
                    return;
                }
                // When IM_RMClear is "T", the user is offered an unclear through
                // ManualClear_Bill(GvId, "F"); any other value offers a clear with "T". The GvId >
                // 0 check skips the call when the row's id is 0.
                if (strClear == "T")
                {
                    switch (MessageBox.Show("Record is Already  Cleared..Are You sure want to Unclear this Record?", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case System.Windows.Forms.DialogResult.Yes:
                            if (GvId > 0)
                            {
                                Program.ObjInvoiceDL.ManualClear_Bill(GvId, "F");
                                LogMessage = "Bill UnClear Successfully.";
                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }
                            break;
                        case System.Windows.Forms.DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;
                    }
                }
                else
                {
                    switch (MessageBox.Show("Are You sure want to Clear this Record", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case System.Windows.Forms.DialogResult.Yes:
                            if (GvId > 0)
                            {
                                Program.ObjInvoiceDL.ManualClear_Bill(GvId, "T");
                                LogMessage = "Bill  Clear Successfully.";
                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }
                            break;
                        case System.Windows.Forms.DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;
                    }
                }
                // The grid is refreshed whichever answer was given, and GvId goes back to 0
                // afterwards.
                Update_FillGV();
                GvId = 0;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The period picker amisysPeriod1 is visible only while checkBox1 is ticked.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox1.Checked == true)
            {
                ((Control)amisysPeriod1).Visible = true;
            }
            else
            {
                ((Control)amisysPeriod1).Visible = false;
            }
        }

    }
}
