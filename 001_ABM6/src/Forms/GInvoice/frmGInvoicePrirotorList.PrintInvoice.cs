/*
 * Builds report-viewer jobs for invoices, challans and packing slips from the rows ticked in the
 * first column of dataGridView1, and handles a few other list-screen events. btnPrintNew_Click is
 * the entry point. It sends e-way bill entries to Generate_EwayBill. When e-mail or messaging is
 * on, it checks that every ticked row belongs to one customer and stores that customer's MailId or
 * WhatsAppNo. It then calls a print method chosen by the text of cmbPrintList. Each print method
 * gathers the IM_Id values of the ticked rows, reads a counter setting from
 * Program.oGlobal.CompanyIni, fills an AmisysItem parameter list and hands it to an rptViewer,
 * which is either shown or sent through Load_Function. The invoice methods first open
 * frmInvoiceMultiTypeNew to pick report names and type ids, and open a second viewer when two
 * different report names come back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using ClassLibrary1;
using Weldano;
using ABM_6.Forms.Invoice;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoicePrirotorList : Form
    {
        /// <summary>
        /// Prints invoices by passing the selected ids to the viewer as an Int64 array in intid and
        /// the chosen type ids in Rptid, rather than as comma-joined string parameters. It has no
        /// e-mail or messaging path. The viewer is always shown.
        /// </summary>
        public void Print_Invoice()
        {
            // The scan stops one row short of Rows.Count, so the last grid row is never read.
            int rows = dataGridView1.Rows.Count - 1;
            int intSelected = 0;
            // The array has one slot per scanned row and is filled from index 0. With 5 rows
            // scanned and rows 1 and 3 ticked, slots 0 and 1 hold their ids, slots 2 to 4 stay 0,
            // and the whole 5-slot array is what intid receives.
            Int64[] arrValues = new Int64[rows];
            List<long> arr = new List<long>(); 
            for (int no = 0; no < rows; no++)
            {
                Int64 nVal = 0;
                // Convert.ToBoolean turns a null cell value into false, so an untouched checkbox
                // counts as not ticked.
                if (Convert.ToBoolean(dataGridView1[0, no].Value))
                {
                    // Int64.Parse throws on an empty or non-numeric IM_Id. Nothing here catches
                    // it, so the exception goes to the caller.
                    nVal = Int64.Parse(dataGridView1["IM_Id", no].Value.ToString());
                    arrValues[intSelected] = nVal;
                    intSelected += 1;
                }
            }

            if (intSelected == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                string ReadManualMode = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew frmInvoiceMultiType = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
                // ShowDialog blocks until the chooser closes. Only after that are its item,
                // ReportNameInvoice and itemid members read.
                frmInvoiceMultiType.ShowDialog();
                itemType = frmInvoiceMultiType.item;
                ReportNameInvoice = frmInvoiceMultiType.ReportNameInvoice;

                // An empty item array means no type was picked, so the method returns without
                // opening any viewer.
                if (itemType.Length == 0) { return; }

                // cnt comes from the item array and later indexes the itemid array, so itemid
                // needs at least cnt entries.
                int cnt = itemType.Length;
                Int64[] invTypeid = new long[cnt];
                invTypeid = frmInvoiceMultiType.itemid;

                string strPrintsubAddress = "N";
                // The address checkbox becomes the HeaderVisible parameter as the string "Y" or
                // "N".
                if (ChkWithAddress.Checked) { strPrintsubAddress = "Y"; }
                else { strPrintsubAddress = "N"; }

                { 

                ABM_6.Reports.Master.rptViewer rv = new ABM_6.Reports.Master.rptViewer();
                rv.ReportName = ReportNameInvoice[0].ToString() + ".rpt";

                // strAll holds the second report name when there is one, otherwise the first. If
                // the names are rptA and rptA, it equals rv.ReportName and a single viewer
                // receives every type id. If they are rptA and rptB, the else branch opens two
                // viewers.
                string strAll = ReportNameInvoice[0].ToString() + ".rpt";
                if (ReportNameInvoice.Length>1)
                    strAll = ReportNameInvoice[1].ToString() + ".rpt";

                if (strAll == rv.ReportName)
                {
                    rv.ReportPath = Program.oGlobal.RptPath;
                    if (!this.chkPrintPreview.Checked)
                        rv.DirectPrint = "T";

                    // MaxCounter1 is read from the DBSalesGInvoiceList section, with "20" when the
                    // key is missing. It is passed on as the DMFactor string without being parsed.
                    string dMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    List<AmisysItem> lstParameter = new List<AmisysItem>();
                    lstParameter.Add(new AmisysItem("HeaderVisible", 0, strPrintsubAddress, 0));
                    lstParameter.Add(new AmisysItem("DMFactor", 0, dMFactor, 0));
                    lstParameter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    rv.ParameterList = lstParameter;
                    rv.intid = arrValues;
                    rv.Rptid = invTypeid;
                    rv.Show();
                }
                else
                {
                    rv.ReportPath = Program.oGlobal.RptPath;
                    if (!this.chkPrintPreview.Checked)
                        rv.DirectPrint = "T";

                    string dMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    List<AmisysItem> lstParameter = new List<AmisysItem>();
                    lstParameter.Add(new AmisysItem("HeaderVisible", 0, strPrintsubAddress, 0));
                    lstParameter.Add(new AmisysItem("DMFactor", 0, dMFactor, 0));
                    lstParameter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    rv.ParameterList = lstParameter;
                    rv.intid = arrValues;
                    // The first viewer of the pair receives only the first type id.
                    Int64[] rpt=new long[1];
                    rpt[0] = invTypeid[0];
                    rv.Rptid = rpt;
                    rv.Show();

                    // A fresh viewer is created for the second report name, so its parameter list
                    // and ids are set on a separate object from the one already shown.
                    rv = new ABM_6.Reports.Master.rptViewer();
                    rv.ReportName = ReportNameInvoice[1].ToString() + ".rpt";

                    rv.ReportPath = Program.oGlobal.RptPath;
                    if (!this.chkPrintPreview.Checked)
                        rv.DirectPrint = "T";

                    dMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    lstParameter = new List<AmisysItem>();
                    lstParameter.Add(new AmisysItem("HeaderVisible", 0, strPrintsubAddress, 0));
                    lstParameter.Add(new AmisysItem("DMFactor", 0, dMFactor, 0));
                    lstParameter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    rv.ParameterList = lstParameter;
                    rv.intid = arrValues;
                    
                    // The second viewer takes the remaining cnt-1 type ids. For cnt 3 and itemid
                    // {4,7,9}, the first viewer gets {4} and this one gets {7,9}.
                    rpt = new long[cnt-1];
                    for (int i = 0; i < cnt-1; i++)
                    {
                        rpt[i] = invTypeid[i+1];
                    }
                    rv.Rptid = rpt;

                    rv.Show();
                }
                }
            }
        } 

        /// <summary>
        /// Invoice printing used by btnPrintNew_Click for the Invoice to Invoice4 entries. Selected
        /// ids go to the report as one comma-separated strIds1 string and chosen type ids as
        /// strIds2, and each viewer is e-mailed, sent as a saved PDF or shown. strFlag sets the
        /// chooser's InvoiceFlag: "Invoice" gives "0", and any other value gives its last
        /// character, so "Invoice3" gives "3".
        /// </summary>
        public void Print_Invoice1(string strFlag)
        {
            int rows = dataGridView1.Rows.Count - 1;
            int intSelected = 0;
            string strValues = "";
            string strId2 = "";
            List<long> arr = new List<long>();
            for (int no = 0; no < rows; no++)
            {
                Int64 nVal = 0;
                if (Convert.ToBoolean(dataGridView1[0, no].Value))
                {
                    nVal = Int64.Parse(dataGridView1["IM_Id", no].Value.ToString());
                    // Each id is followed by a comma that is trimmed after the scan. Ids 12 and 15
                    // build "12,15,", which becomes "12,15".
                    strValues += nVal.ToString() + ",";
                    intSelected += 1;
                }
            }

            if (intSelected == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // intSelected is above zero here, so the string has at least one trailing comma to
                // remove.
                strValues = strValues.Substring(0, strValues.Length - 1);

                string ReadManualMode = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew frmInvoiceMultiType = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
                // SectionName and InvoiceFlag are set before ShowDialog so the chooser has them
                // while it is open.
                frmInvoiceMultiType.SectionName = "DBSalesGInvoiceList";
                if (strFlag == "Invoice")
                    frmInvoiceMultiType.InvoiceFlag = "0";
                else
                    frmInvoiceMultiType.InvoiceFlag = strFlag.Substring(strFlag.Length-1);
                
                frmInvoiceMultiType.ShowDialog();
                itemType = frmInvoiceMultiType.item;
                // Ids is a single comma-separated string. In the two-report case below it is split
                // at its first comma.
                strId2 = frmInvoiceMultiType.Ids;
                ReportNameInvoice = frmInvoiceMultiType.ReportNameInvoice;

                if (itemType.Length == 0) { return; }

                int cnt = itemType.Length;

                string strPrintsubAddress = "N";
                if (ChkWithAddress.Checked) { strPrintsubAddress = "Y"; }
                else { strPrintsubAddress = "N"; }

                ABM_6.Reports.Master.rptViewer rv = new ABM_6.Reports.Master.rptViewer();
                rv.ReportName = ReportNameInvoice[0].ToString() + ".rpt";

                string strAll = ReportNameInvoice[0].ToString() + ".rpt";
                if (ReportNameInvoice.Length > 1)
                    strAll = ReportNameInvoice[1].ToString() + ".rpt";

                // The setting and the parameter list made here are used only by the single-report
                // branch. The else branch reads and builds them again.
                string dMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> lstParameter = new List<AmisysItem>();

                if (strAll == rv.ReportName)
                {
                    rv.ReportPath = Program.oGlobal.RptPath;
                    if (!this.chkPrintPreview.Checked)
                        rv.DirectPrint = "T";

                    lstParameter.Add(new AmisysItem("HeaderVisible", 0, strPrintsubAddress, 0));
                    lstParameter.Add(new AmisysItem("strIds1", 0, strValues, 0));
                    lstParameter.Add(new AmisysItem("strIds2", 0, strId2, 0));
                    lstParameter.Add(new AmisysItem("DMFactor", 0, dMFactor, 0));
                    lstParameter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    lstParameter.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    // State and StateCode are fixed literals rather than values read from
                    // settings.
                    lstParameter.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    lstParameter.Add(new AmisysItem("StateCode", 0, "24", 0));
                    lstParameter.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    rv.ParameterList = lstParameter; 
                    
                    // E-mail takes priority over messaging, and the viewer is only shown when
                    // neither is ticked. MailId was filled by btnPrintNew_Click after its
                    // same-customer check.
                    if (chkEmail.Checked)
                    {
                        rv.blnmail = true;
                        rv.ToEmail = MailId;
                        // For mail and messaging, Load_Function is called instead of Show, so the
                        // report goes out without the viewer window being opened here.
                        rv.Load_Function();
                    }
                    else if (chkWhatsapp.Checked)
                    {
                        string filePath = "";
                        System.Windows.Forms.SaveFileDialog SaveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
                        SaveFileDialog1.Title = "Save PDF Files";
                        if (SaveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            // ".pdf" is appended unless the chosen name already ends with it. A
                            // cancelled dialog exports and sends nothing.
                            filePath = SaveFileDialog1.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? SaveFileDialog1.FileName : SaveFileDialog1.FileName + ".pdf";
                        }
                        else
                            return;
                        rv.FileName = filePath;
                        rv.blnwhatapp = true;
                        // WhatsAppNo was looked up by btnPrintNew_Click for the single customer of
                        // the ticked rows.
                        rv.ToNumber = WhatsAppNo;
                        rv.Load_Function();
                    }
                    else rv.Show();
                }
                else
                {
                    rv.ReportPath = Program.oGlobal.RptPath;
                    if (!this.chkPrintPreview.Checked)
                        rv.DirectPrint = "T";

                    dMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    lstParameter = new List<AmisysItem>();
                    lstParameter.Add(new AmisysItem("HeaderVisible", 0, strPrintsubAddress, 0));
                    lstParameter.Add(new AmisysItem("strIds1", 0, strValues, 0));
                    // The first viewer gets only the text before the first comma, so "4,7,9" gives
                    // "4". Text with no comma is passed whole.
                    lstParameter.Add(new AmisysItem("strIds2", 0, strId2.Split(',')[0], 0));
                    lstParameter.Add(new AmisysItem("DMFactor", 0, dMFactor, 0));
                    lstParameter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    lstParameter.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    lstParameter.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    lstParameter.Add(new AmisysItem("StateCode", 0, "24", 0));
                    lstParameter.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    rv.ParameterList = lstParameter;
                    if (chkEmail.Checked)
                    {
                        rv.blnmail = true;
                        rv.ToEmail = MailId;
                        rv.Load_Function();
                    }
                    else if (chkWhatsapp.Checked)
                    {
                        string filePath = "";
                        System.Windows.Forms.SaveFileDialog SaveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
                        SaveFileDialog1.Title = "Save PDF Files";
                        if (SaveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            filePath = SaveFileDialog1.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? SaveFileDialog1.FileName : SaveFileDialog1.FileName + ".pdf";
                        }
                        else
                            return;
                        rv.FileName = filePath;
                        rv.blnwhatapp = true;
                        rv.ToNumber = WhatsAppNo;
                        rv.Load_Function();
                    }
                    else rv.Show();

                    // A separate viewer handles the second report name with its own freshly built
                    // parameter list.
                    rv = new ABM_6.Reports.Master.rptViewer();
                    rv.ReportName = ReportNameInvoice[1].ToString() + ".rpt";

                    rv.ReportPath = Program.oGlobal.RptPath;
                    if (!this.chkPrintPreview.Checked)
                        rv.DirectPrint = "T";

                    dMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    lstParameter = new List<AmisysItem>();
                    lstParameter.Add(new AmisysItem("HeaderVisible", 0, strPrintsubAddress, 0));
                    lstParameter.Add(new AmisysItem("strIds1", 0, strValues, 0));
                    // The second viewer gets the text after the first comma, so "4,7,9" gives
                    // "7,9". With no comma, IndexOf returns -1 and Substring(0) returns the whole
                    // string, so both viewers receive the same ids.
                    lstParameter.Add(new AmisysItem("strIds2", 0, strId2.Substring(strId2.IndexOf(',') + 1), 0));
                    lstParameter.Add(new AmisysItem("DMFactor", 0, dMFactor, 0));
                    lstParameter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    lstParameter.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    lstParameter.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    lstParameter.Add(new AmisysItem("StateCode", 0, "24", 0));
                    lstParameter.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    rv.ParameterList = lstParameter;

                    if (chkEmail.Checked)
                    {
                        rv.blnmail = true;
                        rv.ToEmail = MailId;
                        rv.Load_Function();
                    }
                    else if (chkWhatsapp.Checked)
                    {
                        string filePath = "";
                        System.Windows.Forms.SaveFileDialog SaveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
                        SaveFileDialog1.Title = "Save PDF Files";
                        if (SaveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            filePath = SaveFileDialog1.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? SaveFileDialog1.FileName : SaveFileDialog1.FileName + ".pdf";
                        }
                        else
                            return;
                        rv.FileName = filePath;
                        rv.blnwhatapp = true;
                        rv.ToNumber = WhatsAppNo;
                        rv.Load_Function();
                    }
                    else rv.Show();
                }
            }
        }

        /// <summary>
        /// Prints packing slips for ticked rows that are visible. Column 5 of every such row must
        /// be non-null and not "reference". One failing row shows a warning and stops the whole
        /// print, even after other rows were accepted. The report file depends on whether the combo
        /// text is exactly "Packing Slip-Double".
        /// </summary>
        public void Print_DelivaryChallan()
        {
            int rows = dataGridView1.Rows.Count - 1;
            int intSelected = 0;
            List<long> arr = new List<long>();
            string strValues = "";
            for (int no = 0; no < rows; no++)
            {
                Int64 nVal = 0;
                if (Convert.ToBoolean(dataGridView1[0, no].Value))
                {
                    
                    // Rows that are hidden are skipped even when ticked, and they do not trigger
                    // the "reference" warning.
                    if (dataGridView1.Rows[no].Visible == true)
                    { 
                    if (dataGridView1[5, no].Value != null && dataGridView1[5, no].Value.ToString() != "reference")
                    {
                        nVal = Int64.Parse(dataGridView1["IM_Id", no].Value.ToString());
                        strValues += nVal.ToString() + ",";
                        intSelected += 1;
                    }
                    else
                    {
                        MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                     }
                }
            }
            if (intSelected == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                strValues = strValues.Substring(0, strValues.Length - 1);

                string strPrintsubAddress = "N";
                if (ChkWithAddress.Checked) { strPrintsubAddress = "Y"; }
                else { strPrintsubAddress = "N"; }
                // The header passed to the report is this fixed spaced-out text, not the combo
                // entry.
                string dispHead = "P A C K I N G   S L I P";
                ABM_6.Reports.Master.rptViewer rv = new ABM_6.Reports.Master.rptViewer();
                if (cmbPrintList.Text == "Packing Slip-Double")
                {
                    rv.ReportName = "rptPackingSlipDouble.Rpt";
                }
                else
                {
                    rv.ReportName = "rptPackingSlip.Rpt";
                }

                rv.ReportPath = Program.oGlobal.RptPath;
                if (!this.chkPrintPreview.Checked)
                    rv.DirectPrint = "T";

                // The counter is read from the ChallanList section under MaxCounter1, while
                // Print_Challan reads MaxCounter from the same section.
                string dMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
                List<AmisysItem> lstParameter = new List<AmisysItem>();
                lstParameter.Add(new AmisysItem("HeaderVisible", 0, strPrintsubAddress, 0));
                lstParameter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                lstParameter.Add(new AmisysItem("DMFactor", 0, dMFactor, 0));
                lstParameter.Add(new AmisysItem("Header", 0, dispHead, 0));
                lstParameter.Add(new AmisysItem("strIds1", 0, strValues, 0));
                rv.ParameterList = lstParameter;
                rv.Show();
            }
        }

        /// <summary>
        /// Dispatches the chosen print-list entry. Exceptions from the checks and from every print
        /// method it calls end up in the catch at the bottom.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                // The dashed separator entry does nothing.
                if (cmbPrintList.Text == "-------------")
                    return;
                // E-way bill entries other than printing are handled before the e-mail and
                // messaging checks, so those checks never apply to them. Printing runs after the
                // e-mail check.
                if (cmbPrintList.Text == "E-WayBill-Gen" || cmbPrintList.Text == "E-WayBill-Cancel" || cmbPrintList.Text=="E-WayBill-GeneratePDF")
                {
                    Generate_EwayBill();
                    return;
                }
                if (chkEmail.Checked)
                {
                    int intTotalRecords = 0;
                    Int64 intCustId = 0;
                    // These same-customer loops scan every row, including the last one that the
                    // print methods skip.
                    for (int intR = 0; intR < dataGridView1.Rows.Count; ++intR)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, intR].Value))
                        {
                            // The first ticked row sets the customer. Any later ticked row with a
                            // different IM_CustId stops the action, so customers 101, 101, 205
                            // stop at the third ticked row.
                            if (intTotalRecords == 0)
                            {
                                intCustId = Convert.ToInt64(dataGridView1["IM_CustId", intR].Value.ToString());
                            }
                            if (intCustId != Convert.ToInt64(dataGridView1["IM_CustId", intR].Value.ToString()))
                            {
                                MessageBox.Show("Select Same Cutomer", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            intTotalRecords += 1;
                        }
                    }
                    if (intTotalRecords <= 0)
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    System.Data.DataTable DtAcId = new DataTable();
                    // The lookup fills DtAcId by reference. If it returns no rows, Rows[0] throws
                    // and the catch below reports it.
                    Program.ObjAccountDL.ReadAccountNew_DataTable(intCustId, ref DtAcId);
                    // The address comes from the first row returned for the customer. A blank
                    // AD_Email leaves MailId empty.
                    MailId = "";
                    if (DtAcId.Rows[0]["AD_Email"] != null && DtAcId.Rows[0]["AD_Email"].ToString() != "")
                    {
                        MailId = DtAcId.Rows[0]["AD_Email"].ToString();
                    }
                    if (MailId.ToString().Trim().Length == 0)
                    {
                        MessageBox.Show("Add E-Mail Id In This Customer ");
                        return;
                    } 
                }
                if (cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                {
                    Generate_EwayBill();
                    return;
                }
                if (chkWhatsapp.Checked)
                {
                    int intTotalRecords = 0;
                    Int64 intCustId = 0;
                    for (int intR = 0; intR < dataGridView1.Rows.Count; ++intR)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, intR].Value))
                        {
                            if (intTotalRecords == 0)
                            {
                                intCustId = Convert.ToInt64(dataGridView1["IM_CustId", intR].Value.ToString());
                            }
                            if (intCustId != Convert.ToInt64(dataGridView1["IM_CustId", intR].Value.ToString()))
                            {
                                MessageBox.Show("Select Same Cutomer Record", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            intTotalRecords += 1;
                        }
                    }
                    if (intTotalRecords <= 0)
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // The number is fetched for the customer id as a string and is not checked for
                    // being empty before use.
                    WhatsAppNo = Program.ObjAccountDL.Get_WhatsAppNumber(intCustId.ToString());
                }

                // Entries are matched by exact text. Any entry not listed, including names
                // differing only in case or spacing, falls through to Print_InvoiceListNew.
                string strReportName = cmbPrintList.Text;

                if (strReportName == "Invoice" || strReportName== "Invoice1" || strReportName == "Invoice2" || strReportName == "Invoice3" || strReportName == "Invoice4")
                {
                    Print_Invoice1(strReportName);
                }
                else if (strReportName == "GST Summary" || strReportName == "TCS Summary" || strReportName == "GST Summary-HSNDetails" || strReportName == "GST Summary-Details" || strReportName == "CustWise GST Summary" || strReportName == "CustWise GST Summary-Details")
                {
                    Print_GSTSummary();
                }
                else if (cmbPrintList.Text == "Invoice Trasport")
                {
                    Print_HasteInvoice();
                }
                else if (strReportName == "Challan" || strReportName == "E-WayBill-Transport" || strReportName == "Challan Trasport" || strReportName == "Challan-Double" || strReportName == "Packing Slip-Double" || strReportName == "Packing Slip-Triplicate" || strReportName == "Packing Slip"  || strReportName == "Transport")
                {
                    // "E-WayBill-Transport" and "Transport" are also routed to the challan printer
                    // rather than to the e-way bill or invoice paths.
                    Print_DelivaryChallan_Double();
                }
                else if (strReportName == "InvoiceDetail")
                {
                    Print_InvoiceListdetailNew();
                }
                else
                {
                        Print_InvoiceListNew();
                }
            }
            catch (Exception ex)
            {
                // The message joins the form name, this method's name, the exception message and
                // its source. It is shown to the user and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints rptInvoiceChallan.Rpt for ticked, visible rows, using the same column-5
        /// "reference" rule as Print_DelivaryChallan. The report header is the current combo text.
        /// There is no e-mail or messaging path.
        /// </summary>
        public void Print_Challan()
        {
            int rows = dataGridView1.Rows.Count - 1;
            int intSelected = 0;
            List<long> arr = new List<long>();
            string strValues = "";
            for (int no = 0; no < rows; no++)
            {
                Int64 nVal = 0;
                if (Convert.ToBoolean(dataGridView1[0, no].Value))
                {
                    if (dataGridView1.Rows[no].Visible == true)
                    { 
                    if (dataGridView1[5, no].Value != null && dataGridView1[5, no].Value.ToString() != "reference")
                    {
                        nVal = Int64.Parse(dataGridView1["IM_Id", no].Value.ToString());
                        strValues += nVal.ToString() + ",";
                        intSelected += 1;
                    }
                    else
                    {
                        MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    }
                }
            }
            if (intSelected == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                strValues = strValues.Substring(0, strValues.Length - 1);

                string strPrintsubAddress = "N";
                if (ChkWithAddress.Checked) { strPrintsubAddress = "Y"; }
                else { strPrintsubAddress = "N"; }

                ABM_6.Reports.Master.rptViewer rv = new ABM_6.Reports.Master.rptViewer();
                rv.ReportName = "rptInvoiceChallan.Rpt";
                rv.ReportPath = Program.oGlobal.RptPath;
                if (!this.chkPrintPreview.Checked)
                    rv.DirectPrint = "T";

                string dMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter", "20");
                List<AmisysItem> lstParameter = new List<AmisysItem>();
                lstParameter.Add(new AmisysItem("HeaderVisible", 0, strPrintsubAddress, 0));
                lstParameter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                lstParameter.Add(new AmisysItem("DMFactor", 0, dMFactor, 0));
                lstParameter.Add(new AmisysItem("Header", 0, cmbPrintList.Text, 0));
                lstParameter.Add(new AmisysItem("strIds1", 0, strValues, 0));
                rv.ParameterList = lstParameter;
                rv.Show();
            }
        }

        /// <summary>
        /// On close, clears the four shared selection ids and replaces Program.frmZGInvoiceList
        /// with a new instance, so the global reference no longer points at the closed form.
        /// </summary>
        private void frmGInvoicePrirotorList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZGInvoiceList = new frmGInvoicePrirotorList();
        }

        /// <summary>
        /// Counts ticked rows, stopping as soon as the count passes 1. The caller can therefore
        /// tell none, one, or more than one apart. intID and intRow hold the last ticked row read:
        /// with one tick that is the only one, with more it is the second. With none, intID keeps
        /// the value it came in with.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref Int64 intID)
        {
            try
            {
                int intRecs = dataGridView1.Rows.Count;
                intSelRecs = 0;
                for (int intR = 0; intR < intRecs - 1; ++intR)
                {
                    if (Convert.ToBoolean(dataGridView1[0, intR].Value))
                    {
                        intID = Int64.Parse(dataGridView1["IM_Id", intR].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = intR;
                        if (intSelRecs > 1)
                        {
                            return;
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
        /// Prints rptGInvoiceHDReport.rpt for the ticked rows without opening the type chooser.
        /// strIds2 is always "1". Delivery follows the same order as the invoice printer: e-mail,
        /// then a saved PDF for messaging, else the viewer is shown.
        /// </summary>
        public void Print_HasteInvoice()
        {
            int rows = dataGridView1.Rows.Count - 1;
            int intSelected = 0;
            Int64[] arrValues = new Int64[rows];
            List<long> arr = new List<long>(); 
            string strValues = "";
            string strId2 = "";
            for (int no = 0; no < rows; no++)
            {
                Int64 nVal = 0;
                if (Convert.ToBoolean(dataGridView1[0, no].Value))
                {
                    nVal = Int64.Parse(dataGridView1["IM_Id", no].Value.ToString());
                    arrValues[intSelected] = nVal;
                    strValues += nVal.ToString() + ",";
                    intSelected += 1;
                }
            }

            // The empty check runs before the trailing-comma trim, so the Substring below always
            // has a comma to remove.
            if (intSelected <= 0)
            {
                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            strValues = strValues.Substring(0, strValues.Length - 1);

            int cnt = 1; 
            Int64[] invTypeid = new Int64[cnt];
            invTypeid[0] = 1;
                strId2 = "1";
                string strPrintsubAddress = "N";
                if (ChkWithAddress.Checked) { strPrintsubAddress = "Y"; }
                else { strPrintsubAddress = "N"; }

                    ABM_6.Reports.Master.rptViewer rv = new ABM_6.Reports.Master.rptViewer();
                    rv.ReportName = "rptGInvoiceHDReport.rpt";

                    rv.ReportPath = Program.oGlobal.RptPath;
                    if (!this.chkPrintPreview.Checked)
                        rv.DirectPrint = "T";

                    string dMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    List<AmisysItem> lstParameter = new List<AmisysItem>();
                    lstParameter.Add(new AmisysItem("HeaderVisible", 0, strPrintsubAddress, 0));
                    lstParameter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    lstParameter.Add(new AmisysItem("DMFactor", 0, dMFactor, 0));
                    lstParameter.Add(new AmisysItem("strIds1", 0, strValues, 0));
                    lstParameter.Add(new AmisysItem("strIds2", 0, strId2, 0));
                    lstParameter.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    rv.ParameterList = lstParameter;

                    if (chkEmail.Checked)
                    {
                        rv.blnmail = true;
                        rv.ToEmail = MailId;
                        rv.Load_Function();
                    }
                    else if (chkWhatsapp.Checked)
                    {
                        string filePath = "";
                        System.Windows.Forms.SaveFileDialog SaveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
                        SaveFileDialog1.Title = "Save PDF Files";
                        if (SaveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            filePath = SaveFileDialog1.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? SaveFileDialog1.FileName : SaveFileDialog1.FileName + ".pdf";
                        }
                        else
                            return;
                        rv.FileName = filePath;
                        rv.blnwhatapp = true;
                        rv.ToNumber = WhatsAppNo;
                        rv.Load_Function();
                    }
                    else rv.Show();
        }

        /// <summary>
        /// Ticking or unticking the payment-days option reloads the grid at once.
        /// </summary>
        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }

        /// <summary>
        /// Flips the manual-clear state of the current row's bill after a confirmation. It refuses
        /// the placeholder last row, yellow-marked rows and bills that are already cleared by other
        /// means.
        /// </summary>
        private void btnManualClear_Click(object sender, EventArgs e)
        {
            
            try
            {
                 if (dataGridView1.CurrentRow == null) { return; }
                 // The last grid row is treated as having no bill and is ignored.
                 if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                 {
                     return;
                 }
                 else
                 {
                     intRow = dataGridView1.CurrentRow.Index;
                     // GvId is parsed before the checks below, so an unparsable IM_Id throws into
                     // the catch even for rows that would later be refused.
                     GvId = Int64.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                 }
                 // The colour check compares the cell's BackColor by its string form with
                 // LightYellow's.
                 if (dataGridView1[3, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                 {
                     MessageBox.Show("You can not Clear this Record.");
                     return;
                 }
                 string strRmClear = "F";
                 // A null or empty IM_RMClear counts as "F", and the same default applies to Flag
                 // below.
                 if (dataGridView1["IM_RMClear", intRow].Value != null && dataGridView1["IM_RMClear", intRow].Value.ToString() != "") 
                 {
                     strRmClear = dataGridView1["IM_RMClear", intRow].Value.ToString();
                 }
                 string strFlag = "F";
                 if (dataGridView1["Flag", intRow].Value != null && dataGridView1["Flag", intRow].Value.ToString() != "")
                 {
                     strFlag = dataGridView1["Flag", intRow].Value.ToString();
                 }
                 // Flag "C" with IM_RMClear "F" means the bill is cleared without the manual flag,
                 // so it cannot be toggled here.
                 if (strFlag == "C" && strRmClear == "F")
                 { 
                     MessageBox.Show("This bill is already Clear");
                     return; 
                 }

                 // IM_RMClear "T" offers to unclear, which sends "F". Any other value offers to
                 // clear, which sends "T".
                 if (strRmClear == "T")
                 {
                     
                     switch (MessageBox.Show("Record is Already  Cleared..Are You sure want to Unclear this Record?", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                     {
                         case DialogResult.Yes:
                             // A GvId of zero or less skips the update and its success message,
                             // but the grid is still refreshed.
                             if (GvId > 0)
                             {
                                 Program.ObjInvoiceDL.ManualClear_Bill(GvId, "F");
                                 LogMessage = "Bill UnClear Successfully.";
                                 MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                 Program.oGlobal.objLog.WriteLog(LogMessage);
                             }
                             break;
                         case DialogResult.No:
                             Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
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
                             Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                             break;
                     }
                 }
                 // The grid reloads and GvId resets after either answer, including No.
                 Update_FillGV();
                 GvId = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // The period selector is shown only while checkBox1 is ticked.
            if (checkBox1.Checked == true)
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
                // The grid reloads on a commission change only while FilterFlag is "T".
                if(FilterFlag == "T")
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }
    }
}
