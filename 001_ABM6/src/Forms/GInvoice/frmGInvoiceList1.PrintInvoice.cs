/*
 * Prints, e-mails or sends by WhatsApp the invoices ticked in the list grid, and also manually
 * clears a bill and handles a few filter and grid events. btnPrintNew_Click reads the print-list
 * text. For e-mail or WhatsApp it first checks that every ticked row has the same customer, then
 * fills the shared MailId and WhatsAppNo fields. After that it dispatches to a print method. The
 * print methods here scan the ticks in column 0 and collect IM_Id values. They build a parameter
 * list (header visibility, DMFactor read from the company INI, footer name and others) and hand it
 * to one or two rptViewer instances, which show, print directly or send the report. Invoice
 * printing first opens frmInvoiceMultiTypeNew modally, and the report names and type ids it
 * returns decide whether one viewer or two are built. Closing the form resets the global selection
 * ids and replaces the shared form instance.
 */
using Weldano;
using ClassLibrary1;
using ABM_6.Reports.Master;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceList1 : Form
    {
        /// <summary>
        /// Prints the ticked invoices with the report chosen in the type dialog. Invoice ids go to
        /// the viewer as a long array in intid, and report type ids go in Rptid, rather than as
        /// comma-separated parameter strings. There is no try block here, so a parse failure
        /// reaches the caller.
        /// </summary>
        public void Print_Invoice()
        {
            // The grid keeps its trailing new-row placeholder, so the last row is excluded; with 6
            // rows, rows 0 to 4 are scanned.
            int intNoRecords = dataGridView1.Rows.Count - 1;
            // Count is both the number of ticked rows and the next free slot in lngid.
            int Count = 0;
            // Sized for every data row, so slots past the selected count stay 0 and are passed to
            // the viewer along with the selected ids.
            long[] lngid=new long[intNoRecords];
            List<long> lstid = new List<long>();
            for (int intrec = 0; intrec < intNoRecords; intrec++)
            {
                long lngModuleId = 0;
                // Column 0 is the selection check box; an empty cell converts to false, so
                // unticked rows are skipped.
                if (Convert.ToBoolean(dataGridView1[0, intrec].Value))
                {
                    // long.Parse throws on an empty or non-numeric IM_Id cell. A ticked row
                    // without a valid id therefore stops the whole print.
                    lngModuleId = long.Parse(dataGridView1["IM_Id", intrec].Value.ToString());
                    // Ids are packed from slot 0 upward in grid order, whatever the row positions.
                    // Ticks on rows 1 and 3 of five fill lngid[0] and lngid[1].
                    lngid[Count] = lngModuleId;
                    Count++;
                }
            }
            // The check runs after the full scan, so the warning appears only when no row at all
            // is ticked.
            if (Count == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The value read here is never used below; the type choice comes from the dialog
            // instead.
            string blnvat = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
           
                // ShowDialog blocks until the type dialog closes. Only after that are its item,
                // ReportNameInvoice and itemid results read.
                ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew objref1 = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
            
                objref1.ShowDialog();
                // itemType and ReportNameInvoice are form fields, so the last dialog choice stays
                // on the form after this method returns.
                itemType = objref1.item;
                ReportNameInvoice = objref1.ReportNameInvoice;
                // An empty item array means the user closed the type dialog without choosing, so
                // nothing is printed.
                if (itemType.Length == 0)
                {
                    return;
                }
                // intLenRpt is the number of chosen types. It sizes the split of type ids between
                // the two viewers below.
                Int32 intLenRpt = itemType.Length;
                long[] lngID = new long[intLenRpt];
                // This replaces the array allocated above, so its length follows the dialog's
                // itemid, not intLenRpt.
                lngID = objref1.itemid;
                // HeaderVisible becomes the "HeaderVisible" report parameter. It is "Y" only while
                // the with-address box is ticked.
                string HeaderVisible = "N";
                if (ChkWithAddress.Checked)
                {
                    HeaderVisible = "Y";
                }
                else { HeaderVisible = "N"; }

                // Viewer properties are all set before Show. The same object later becomes the
                // first of two viewers when the dialog returns two different names.
                rptViewer obj = new rptViewer();

                // The dialog returns one or two report names. When both are equal, or only one is
                // given, a single viewer gets every chosen type id.
                obj.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                string LocalInvRepName = ReportNameInvoice[0].ToString() + ".rpt";
                // With a single name, LocalInvRepName equals obj.ReportName and the single-viewer
                // branch runs.
                if (ReportNameInvoice.Length > 1)
                { LocalInvRepName = ReportNameInvoice[1].ToString() + ".rpt"; }
                if (LocalInvRepName == obj.ReportName)
                {
                    obj.ReportPath = Program.oGlobal.RptPath;
                    // DirectPrint "T" is set only when preview is unticked. Otherwise the property
                    // keeps the viewer's own value.
                    if (chkPrintPreview.Checked == false) { obj.DirectPrint = "T"; }
                    // The "MaxCounter1" key in the "DBSalesGInvoiceList" section falls back to
                    // "20" when absent. The value is passed unchanged as the DMFactor string.
                    string strmaxcnt = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    List<AmisysItem> lstitems = new List<AmisysItem>();
                    lstitems.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                    lstitems.Add(new AmisysItem("DMFactor", 0, strmaxcnt, 0));
                    lstitems.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    obj.ParameterList = lstitems;
                    // intid receives the full-length lngid, including its trailing zero slots.
                    obj.intid = lngid;
                    // In the single-report case the viewer gets every type id the dialog returned,
                    // not only the first.
                    obj.Rptid = lngID;
                    obj.Show();
                }
                else
                {
                    // This branch builds two viewers with identical parameters and invoice ids.
                    // They differ only in report name and in which type ids each receives.
                    obj.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false) { obj.DirectPrint = "T"; }
                    string strmaxcnt = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    List<AmisysItem> lstitems = new List<AmisysItem>();
                    lstitems.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                    lstitems.Add(new AmisysItem("DMFactor", 0, strmaxcnt, 0));
                    lstitems.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    obj.ParameterList = lstitems;
                    obj.intid = lngid;
                    // When the second name differs, the first report gets only the first type id,
                    // lngID[0].
                    long[] lngrptid = new long[1];
                    // Reading lngID[0] relies on the dialog's itemid holding at least one entry.
                    lngrptid[0] = lngID[0];
                    obj.Rptid = lngrptid;
                    obj.Show();
                    // A new viewer instance is created for the second report. The first window has
                    // already been shown and stays independent.
                    obj = new rptViewer();
                    obj.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                    obj.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false) { obj.DirectPrint = "T"; }
                    // The counter is read a third time with the same section, key and default, so
                    // it yields the same value.
                    strmaxcnt = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    lstitems = new List<AmisysItem>();
                    lstitems.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                    lstitems.Add(new AmisysItem("DMFactor", 0, strmaxcnt, 0));
                    lstitems.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    obj.ParameterList = lstitems;
                    obj.intid = lngid;
                    // The second report gets the remaining ids; with three chosen types it
                    // receives lngID[1] and lngID[2]. The same invoice ids go to both viewers.
                    lngrptid = new long[intLenRpt - 1];
                    for (int i = 0; i < intLenRpt - 1; i++)
                    {
                        // The copy reads lngID up to index intLenRpt - 1. It therefore needs
                        // itemid to be at least as long as item.
                        lngrptid[i] = lngID[i + 1];
                    }
                    obj.Rptid = lngrptid;
                    obj.Show();
                }
            
        }
       
        /// <summary>
        /// strFlag is the print-list text. "Invoice" maps to flag "0", and "Invoice1" to "Invoice4"
        /// map to their last character, "1" to "4".
        /// </summary>
        public void Print_Invoice1(string strFlag)
        {
            // The trailing new-row placeholder is excluded here as in Print_Invoice. Ticked ids
            // are gathered as a string, not as an array.
            int intNoRecords = dataGridView1.Rows.Count - 1;
            int Count = 0;
            // strids1 collects the ticked invoice ids. strids2 is filled from the dialog's Ids
            // after it closes.
            string strids1 = "";
            string strids2 = "";
            List<long> lstid = new List<long>();
            for (int intrec = 0; intrec < intNoRecords; intrec++)
            {
                long lngModuleId = 0;
                if (Convert.ToBoolean(dataGridView1[0, intrec].Value))
                {
                    // long.Parse throws on a null or non-numeric IM_Id. The exception reaches the
                    // try in btnPrintNew_Click, which reports it.
                    lngModuleId = long.Parse(dataGridView1["IM_Id", intrec].Value.ToString());
                    // Builds a comma-separated id list for the report parameter; ids 12 and 15
                    // give "12,15," before the trailing comma is cut.
                    strids1=strids1+ lngModuleId.ToString()+",";    
                    Count++;
                }
            }
            if (Count == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Count is at least 1 here, so strids1 ends in a comma that can be removed safely.
            strids1=strids1.Substring(0,strids1.Length -1);
            string blnvat = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
            
            // Unlike Print_Invoice, the dialog gets a section name and an invoice flag before it
            // is shown.
            ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew objref1 = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
            objref1.SectionName="DBSalesGInvoiceList";
            if(strFlag=="Invoice"){
                objref1.InvoiceFlag="0";
            }else
            {
                // Any text other than "Invoice" passes its last character as the flag. From
                // btnPrintNew_Click that is "1" to "4".
                objref1.InvoiceFlag=strFlag.Substring(strFlag.Length-1);
            }
            objref1.ShowDialog();
            itemType = objref1.item;
            // Ids is passed on unchanged as the strIds2 parameter of every viewer built below.
            strids2 = objref1.Ids;
            ReportNameInvoice = objref1.ReportNameInvoice;
            // An empty item array returns before any viewer is created, even when e-mail or
            // WhatsApp is ticked.
            if (itemType.Length == 0)
            {
                return;
            }
            Int32 intLenRpt = itemType.Length;
            string HeaderVisible = "N";
            if (ChkWithAddress.Checked)
            {
                HeaderVisible = "Y";
            }
            else { HeaderVisible = "N"; }

              rptViewer obj = new rptViewer();

            // The report name is the dialog's first name plus ".rpt". A name "A" loads "A.rpt"
            // from Program.oGlobal.RptPath.
            obj.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
            string LocalInvRepName = ReportNameInvoice[0].ToString() + ".rpt";
            if (ReportNameInvoice.Length > 1 )
            { LocalInvRepName = ReportNameInvoice[1].ToString() + ".rpt"; }
            // Read once before the branch. Both branches pass it as DMFactor.
            string strmaxcnt = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
            List<AmisysItem> lstitems = null;
            if (LocalInvRepName == obj.ReportName)
            {
                obj.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false) { obj.DirectPrint = "T"; }
                lstitems = new List<AmisysItem>();
                lstitems.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                // This path sends invoice ids only as the comma list in strIds1. intid and Rptid
                // are left unset on these viewers.
                lstitems.Add(new AmisysItem("strIds1", 0, strids1, 0));
                lstitems.Add(new AmisysItem("strIds2", 0, strids2, 0));
                lstitems.Add(new AmisysItem("DMFactor", 0, strmaxcnt, 0));
                lstitems.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                // GST number, charges group and footer come from the shared Program globals at
                // print time.
                lstitems.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                // The state name and code are fixed values, not read from company settings.
                lstitems.Add(new AmisysItem("State", 0, "Gujarat", 0));
                lstitems.Add(new AmisysItem("StateCode", 0, "24", 0));
                lstitems.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                obj.ParameterList = lstitems;
                // E-mail takes precedence over WhatsApp when both boxes are ticked. The e-mail and
                // WhatsApp paths call Load_Function instead of showing the viewer.
                if (chkEmail.Checked == true)
                {
                    obj.blnmail = true;
                    // MailId is the form field that btnPrintNew_Click filled from the first ticked
                    // row's customer.
                    obj.ToEmail = MailId;
                    obj.Load_Function();
                }
                else if (chkWhatsapp.Checked == true)
                {
                    string path;
                    path = "";


                    // No file filter is set on the save dialog. The ".pdf" check below decides the
                    // final extension.
                    SaveFileDialog save = new SaveFileDialog();
                    save.Title = "Save PDF Files";
                    // If the save dialog is cancelled, nothing is sent.
                    if (save.ShowDialog() == DialogResult.OK)
                    {
                        // The extension is appended only when the chosen name does not already
                        // end in ".pdf".
                        path = save.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? save.FileName : save.FileName + ".pdf";
                    }
                    else
                    {
                        return;
                    }
                 
                    obj.FileName = path;
                    obj.blnwhatapp = true;
                    // WhatsAppNo was filled by btnPrintNew_Click before this method was called.
                    obj.ToNumber = WhatsAppNo;
                    obj.Load_Function();
                }
                else
                {
                    obj.Show();
                }
            }
            else
            {
                // Unlike Print_Invoice, both viewers here get the same strIds1 and strIds2 values.
                // Type ids are not split between the two reports.
                obj.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false) { obj.DirectPrint = "T"; }
                // The same INI value is read again here; it cannot differ from the value read
                // above.
                strmaxcnt = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                lstitems = new List<AmisysItem>();
                lstitems.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                lstitems.Add(new AmisysItem("strIds1", 0, strids1, 0));
                lstitems.Add(new AmisysItem("strIds2", 0, strids2, 0));
                lstitems.Add(new AmisysItem("DMFactor", 0, strmaxcnt, 0));
                lstitems.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                lstitems.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                lstitems.Add(new AmisysItem("State", 0, "Gujarat", 0));
                lstitems.Add(new AmisysItem("StateCode", 0, "24", 0));
                lstitems.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                obj.ParameterList = lstitems;
                // Each of the two viewers is sent separately, so e-mail mode sends two separate
                // reports to the same address.
                if (chkEmail.Checked == true)
                {
                    obj.blnmail = true;
                    obj.ToEmail = MailId;
                    obj.Load_Function();
                }
                else if (chkWhatsapp.Checked == true)
                {
                    string path;
                    path = "";

                    SaveFileDialog save = new SaveFileDialog();
                    save.Title = "Save PDF Files";
                    if (save.ShowDialog() == DialogResult.OK)
                    {
                        path = save.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? save.FileName : save.FileName + ".pdf";
                    }
                    else
                    {
                        // Cancelling the first save dialog returns before the second viewer is
                        // built, so neither report is sent.
                        return;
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


                // Second report of a two-name choice. In WhatsApp mode the user is asked for a
                // separate file for each report.
                obj = new rptViewer();
                // ReportNameInvoice[1] exists here because this branch runs only when the second
                // name differs from the first.
                obj.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                obj.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false) { obj.DirectPrint = "T"; }
                strmaxcnt = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                lstitems = new List<AmisysItem>();
                lstitems.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                lstitems.Add(new AmisysItem("strIds1", 0, strids1, 0));
                lstitems.Add(new AmisysItem("strIds2", 0, strids2, 0));
                lstitems.Add(new AmisysItem("DMFactor", 0, strmaxcnt, 0));
                lstitems.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                lstitems.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                lstitems.Add(new AmisysItem("State", 0, "Gujarat", 0));
                lstitems.Add(new AmisysItem("StateCode", 0, "24", 0));
                lstitems.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                obj.ParameterList = lstitems;
                if (chkEmail.Checked == true)
                {
                    obj.blnmail = true;
                    obj.ToEmail = MailId;
                    obj.Load_Function();
                }
                else if (chkWhatsapp.Checked == true)
                {
                    string path;
                    path = "";


                    SaveFileDialog save = new SaveFileDialog();
                    save.Title = "Save PDF Files";
                    if (save.ShowDialog() == DialogResult.OK)
                    {
                        path = save.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? save.FileName : save.FileName + ".pdf";
                    }
                    else
                    {
                        // Cancelling here leaves the first report already sent or shown. Only the
                        // second one is dropped.
                        return;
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
        /// <summary>
        /// Only visible, ticked rows count. A ticked row whose column 5 is empty or "reference"
        /// stops the whole print, even after valid rows have already been collected.
        /// </summary>
        public void Print_DelivaryChallan()
        {
            // Same scan as the invoice methods, with two extra checks on each ticked row:
            // visibility and column 5.
            int intNoRecords = dataGridView1.Rows.Count - 1;
            int Count = 0;
            List<long> lstid = new List<long>();
            string strids1 = "";
            for (int intrec = 0; intrec < intNoRecords; intrec++)
            {
                long lngModuleId = 0;
                if (Convert.ToBoolean(dataGridView1[0, intrec].Value))
                {
                    // A ticked row that is hidden, for example by a filter, is skipped silently
                    // rather than printed or rejected.
                    if (dataGridView1.Rows[intrec].Visible)
                    {
                        // Column 5 is addressed by index, not by name. Moving grid columns changes
                        // which value is tested.
                        if (dataGridView1[5, intrec].Value != null && dataGridView1[5, intrec].Value.ToString() != "reference")
                        {
                            lngModuleId = long.Parse(dataGridView1["IM_Id", intrec].Value.ToString());
                            strids1 = strids1 + lngModuleId.ToString()+",";
                            Count++;
                        } else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }
            if (Count == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Count is at least 1 here, so the trailing comma exists and can be removed.
            strids1=strids1.Substring(0,strids1.Length -1);
            string HeaderVisible = "N";
            if (ChkWithAddress.Checked)
            {
                HeaderVisible = "Y";
            }
            else { HeaderVisible = "N"; }

            // This fixed title is sent as the "Header" parameter. Print_Challan instead sends the
            // print-list text.
            string Header = "P A C K I N G   S L I P";
            
            rptViewer obj = new rptViewer();
            // Any list text other than "Packing Slip-Double" prints the single packing-slip
            // layout.
            if (cmbPrintList.Text == "Packing Slip-Double")
            {
                obj.ReportName = "rptPackingSlipDouble.Rpt";
            }
            else
            {
                obj.ReportName = "rptPackingSlip.Rpt";

            }
            obj.ReportPath = Program.oGlobal.RptPath;
            if (chkPrintPreview.Checked == false) { obj.DirectPrint = "T"; }
            // The print counter is read from the "ChallanList" section, not from the invoice-list
            // section.
            string strmaxcnt = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
            List<AmisysItem> lstitems = new List<AmisysItem>();
            lstitems.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
            lstitems.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            lstitems.Add(new AmisysItem("DMFactor", 0, strmaxcnt, 0));
            // The parameter order differs from the invoice methods. The list is matched by names
            // such as "Header" and "strIds1".
            lstitems.Add(new AmisysItem("Header", 0, Header, 0));
            lstitems.Add(new AmisysItem("strIds1", 0, strids1, 0));
            obj.ParameterList = lstitems;
            obj.Show();
        }

        /// <summary>
        /// Entry point for every print-list choice. The whole body is inside one try, so any
        /// exception from the checks or print methods ends as a message box and an exception-log
        /// line.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                // The dashed entry is a separator in the print list, not a printable choice.
                if (cmbPrintList.Text == "-------------")
                {
                    return;
                }
                // E-way bill entries are handled before the e-mail and WhatsApp checks, so those
                // options do not apply to them.
                if (cmbPrintList.Text == "E-WayBill-Gen" || cmbPrintList.Text == "E-WayBill-Cancel" || cmbPrintList.Text == "E-WayBill-GeneratePDF" || cmbPrintList.Text =="E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                {
                    // Generate_EwayBill handles every e-way bill entry, and the method returns
                    // right after it.
                    Generate_EwayBill();
                    return;
                }
                    // The e-mail check runs before any print method, so a missing e-mail address
                    // stops the print before any report is built.
                    if (chkEmail.Checked == true)
                    {
                        #region "Email"
                        // intNoRecords counts ticked rows here, not grid rows as it does in the
                        // print methods.
                        Int32 intNoRecords = 0;
                        Int32 Count = 0;
                        long lngcustid = 0;
                        // This loop covers every grid row, including the trailing new row, unlike
                        // the print methods.
                        for (; Count < dataGridView1.Rows.Count; Count++)
                        {
                            if (Convert.ToBoolean(dataGridView1[0, Count].Value))
                            {
                                if (intNoRecords == 0)
                                {
                                    // Value.ToString() throws on a null IM_CustId. The catch at
                                    // the end of this method then reports the error.
                                    lngcustid = Convert.ToInt64(dataGridView1["IM_CustId", Count].Value.ToString());
                                }
                                // Every ticked row must belong to one customer, because the
                                // address is taken from the first ticked row's customer.
                                if (lngcustid != Convert.ToInt64(dataGridView1["IM_CustId", Count].Value.ToString()))
                                {
                                    MessageBox.Show("Select Same Cutomer", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                                // With ticks on customers 7, 7 and 9, the loop stops at the third
                                // row with the same-customer warning, before any print.
                                intNoRecords++;
                            }
                        }
                        if (intNoRecords <= 0)
                        {
                            MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        DataTable dttable = new DataTable();
                        // The customer's account row is filled into dttable through the ref
                        // parameter. The address columns are then read from its first row.
                        Program.ObjAccountDL.ReadAccountNew_DataTable(lngcustid, ref dttable);
                        // This reads row 0 without checking that the table has rows. If the
                        // customer has no e-mail, MailId is left empty.
                        MailId = "";
                        if (dttable.Rows[0]["AD_Email"] != null && dttable.Rows[0]["AD_Email"].ToString() != "")  //Email
                        {
                            MailId = dttable.Rows[0]["AD_Email"].ToString();
                        }
                        if (MailId.ToString().Trim().Length == 0)
                        {
                            MessageBox.Show("Add E-Mail Id In This Customer ");
                            return;
                        }
                        #endregion
                    }
                // When both boxes are ticked, both checks run. Each one can stop the print on its
                // own.
                if (chkWhatsapp.Checked == true)
                {
                    #region "WhatsApp"
                    Int32 intNoRecords = 0;
                    Int32 Count = 0;
                    long lngcustid = 0;
                    // Same scan as the e-mail block, with its own counters. Either block alone can
                    // stop the print.
                    for (; Count < dataGridView1.Rows.Count; Count++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, Count].Value))
                        {
                            if (intNoRecords == 0)
                            {
                                lngcustid = Convert.ToInt64(dataGridView1["IM_CustId", Count].Value.ToString());
                            }
                            if (lngcustid != Convert.ToInt64(dataGridView1["IM_CustId", Count].Value.ToString()))
                            {
                                MessageBox.Show("Select Same Cutomer Record", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            intNoRecords++;
                        }
                    }
                    if (intNoRecords <= 0)
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // The returned number is stored without a check for empty. It is used only
                    // when Print_Invoice1 runs in WhatsApp mode.
                    WhatsAppNo = Program.ObjAccountDL.Get_WhatsAppNumber(lngcustid.ToString());
                    #endregion
                }
                string strType = cmbPrintList.Text;
                // Exact text matches only. A list entry spelled differently drops into the final
                // else branch.
                if (strType == "Invoice" || strType == "Invoice1" || strType == "Invoice2" || strType == "Invoice3" || strType == "Invoice4")
                {
                        // Only Print_Invoice1 and Print_HasteInvoice use MailId. Print_Invoice1 is
                        // also the only one that uses WhatsAppNo.
                        Print_Invoice1(strType);
                }
                else if (strType == "GST Summary" || strType == "TCS Summary" || strType=="GST Summary-HSNDetails" || strType == "GST Summary-Details" || strType == "CustWise GST Summary" || strType=="CustWise GST Summary-Details")
                {
                    Print_GSTSummary();
                }
                else if (cmbPrintList.Text == "Invoice Trasport")
                {
                    Print_HasteInvoice();

                }
                else if (strType == "Challan" || strType == "E-WayBill-Transport" || strType == "Challan Trasport" || strType == "Challan-Double" || strType == "Packing Slip-Double" || strType == "Packing Slip-Triplicate" || strType =="Packing Slip" || strType =="Transport" )
                {
                    // Eight different list entries all go to Print_DelivaryChallan_Double.
                    Print_DelivaryChallan_Double();

                }
                else if (strType == "InvoiceDetail")
                {
                    Print_InvoiceListdetailNew();
                }
                else
                {
                    // Any list text not matched above falls through to the plain invoice list.
                    Print_InvoiceListNew();
                }
            }
            catch (Exception ex)
            {
                // The message has the form "Err ~ form ~ method() : message Source : source". It
                // is shown to the user and also written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Same selection rules as Print_DelivaryChallan: visible ticked rows only, with a stop on
        /// a null or "reference" column 5. It prints rptInvoiceChallan.Rpt instead.
        /// </summary>
        public void Print_Challan()
        {
            int intNoRecords = dataGridView1.Rows.Count - 1;
            int Count = 0;
            List<long> lstid = new List<long>();
            string strids1 = "";
            for (int intrec = 0; intrec < intNoRecords; intrec++)
            {
                long lngModuleId = 0;
                if (Convert.ToBoolean(dataGridView1[0, intrec].Value))
                {
                    if (dataGridView1.Rows[intrec].Visible)
                    {
                        if (dataGridView1[5, intrec].Value != null && dataGridView1[5, intrec].Value.ToString() != "reference")
                        {
                            lngModuleId = long.Parse(dataGridView1["IM_Id", intrec].Value.ToString());
                            strids1 = strids1 + lngModuleId.ToString() + ",";
                            Count++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            // The return drops ids already collected from earlier rows, so one bad
                            // ticked row blocks the whole batch.
                            return;
                        }
                    }
                }
            }
            if (Count == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            strids1 = strids1.Substring(0, strids1.Length - 1);
            string HeaderVisible = "N";
            if (ChkWithAddress.Checked)
            {
                HeaderVisible = "Y";
            }
            else { HeaderVisible = "N"; }
            rptViewer obj = new rptViewer();

                obj.ReportName = "rptInvoiceChallan.Rpt";
            obj.ReportPath = Program.oGlobal.RptPath;
            if (chkPrintPreview.Checked == false) { obj.DirectPrint = "T"; }
            // This reads "MaxCounter", while the packing slip reads "MaxCounter1" from the same
            // section.
            string strmaxcnt = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter", "20");
            List<AmisysItem> lstitems = new List<AmisysItem>();
            lstitems.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
            lstitems.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            lstitems.Add(new AmisysItem("DMFactor", 0, strmaxcnt, 0));
            // The current print-list text becomes the report header, so the title follows the
            // chosen entry.
            lstitems.Add(new AmisysItem("Header", 0, cmbPrintList.Text, 0));
            lstitems.Add(new AmisysItem("strIds1", 0, strids1, 0));
            obj.ParameterList = lstitems;
            obj.Show();
        }
        /// <summary>
        /// After the list closes, the four shared selection ids are 0.
        /// </summary>
        private void frmGInvoiceList1_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // This replaces the shared form instance, so the next open starts with a fresh grid
            // and fresh fields.
            Program.frmZGInvoiceList = new frmGInvoiceList1();
        }
        
        /// <summary>
        /// Stops at the second ticked row, so intSelRecs is 0, 1 or 2. At 2, intID and intRow point
        /// to the second selection. Callers should act only when the result is 1.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            // intSelRecs is reset to 0 on entry. intID keeps its incoming value when no row is
            // ticked.
            try
            {
                int intRecs = dataGridView1.Rows.Count;
                intSelRecs = 0; 
                // intRecs - 1 excludes the trailing new-row placeholder, as the print methods do.
                for (int iLop = 0; iLop < intRecs - 1; iLop++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, iLop].Value))
                    {
                        intID = long.Parse(dataGridView1["IM_Id", iLop].Value.ToString());
                        
                        intSelRecs = intSelRecs + 1;
                        // intRow is a form field that btnManualClear_Click also writes. A call
                        // here changes the row that field points to.
                        intRow = iLop;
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
        /// Prints every ticked invoice on the fixed rptGInvoiceHDReport.rpt layout, without the
        /// type dialog. E-mail is honoured, but with only WhatsApp ticked the viewer is simply
        /// shown.
        /// </summary>
        public void Print_HasteInvoice()
        {
            int intNoRecords = dataGridView1.Rows.Count - 1;
            int Count = 0;
            long[] lngid = new long[intNoRecords];
            List<long> lstid = new List<long>();
            string strids1="";
            string strids2="Y";
            for (int intrec = 0; intrec < intNoRecords; intrec++)
            {
                long lngModuleId = 0;
                if (Convert.ToBoolean(dataGridView1[0, intrec].Value))
                {
                    lngModuleId = long.Parse(dataGridView1["IM_Id", intrec].Value.ToString());
                    lngid[Count] = lngModuleId;
                    strids1=strids1+ lngModuleId.ToString()+",";
                    Count++;
                }
            }
            // Count <= 0 is the same test as Count == 0 here, because Count only grows from 0.
            if (Count <=0)
            {
                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // With ids 12 and 15, strids1 goes from "12,15," to "12,15".
            strids1=strids1.Substring(0,strids1.Length -1);

            // The report type id is always fixed at 1 here. This overwrites the initial "Y" in
            // strids2.
            Int32 arayvar = 1;
            long[] lngrptid = new long[arayvar];
            lngrptid[0] = 1;
            strids2 = "1";
            string HeaderVisible = "N";
            if (ChkWithAddress.Checked)
            {
                HeaderVisible = "Y";
            }
            else { HeaderVisible = "N"; }
            
            rptViewer obj = new rptViewer();
            
                obj.ReportName = "rptGInvoiceHDReport.rpt";
            
            obj.ReportPath = Program.oGlobal.RptPath;
            if (chkPrintPreview.Checked == false) { obj.DirectPrint = "T"; }
           
            // Uses the invoice-list section's "MaxCounter1" with default "20", like the other
            // invoice methods.
            string strmaxcnt = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
            List<AmisysItem> lstitems = new List<AmisysItem>();
           
            lstitems.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
            lstitems.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            lstitems.Add(new AmisysItem("DMFactor", 0, strmaxcnt, 0));
            lstitems.Add(new AmisysItem("strIds1", 0, strids1, 0));
            lstitems.Add(new AmisysItem("strIds2", 0, strids2, 0));
            // Unlike Print_Invoice1, no GST number or state parameters are sent, only the charges
            // group.
            lstitems.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
            obj.ParameterList = lstitems;
            if (chkEmail.Checked == true)
            {
                obj.blnmail = true;
                // MailId comes from btnPrintNew_Click's e-mail block, which ran because chkEmail
                // is ticked.
                obj.ToEmail = MailId;
                obj.Load_Function();
               
            }
            else
            {
                obj.Show();
            }
            
        }
        #region "FilterControls"
        #region "CheckChanged"

        /// <summary>
        /// Each click reloads the grid through Fill_InviceGridView.
        /// </summary>
        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }
        #endregion "CheckChanged"
        #endregion "FilterControls"
       
        /// <summary>
        /// Toggles the manual-clear state of the current row's bill through ManualClear_Bill after
        /// a Yes/No confirmation. It then reloads the grid.
        /// </summary>
        private void btnManualClear_Click(object sender, EventArgs e)
        {
            try
            {
                #region "Line1"
                // With no current row, for example an empty grid, nothing happens.
                if (dataGridView1.CurrentRow == null) { return; }
                // The trailing new-row placeholder holds no invoice, so selecting it does nothing.
                if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                {
                    // intRow and GvId are form fields. GvId is reset to 0 at the end of a normal
                    // run.
                    intRow = dataGridView1.CurrentRow.Index;
                    // long.Parse throws on an empty IM_Id. The catch below reports it and leaves
                    // GvId unchanged.
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                else
                {
                    return;
                }
                #endregion
                #region "Line2"
                // A light-yellow third cell marks rows that cannot be cleared. Colours are
                // compared through their string forms.
                if (dataGridView1[3, intRow].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not Clear this Record.");
                    return;
                }
                string strManCrk = "F";
                // A null or empty IM_RMClear counts as "F", not manually cleared.
                if (dataGridView1["IM_RMClear", intRow].Value != null && dataGridView1["IM_RMClear", intRow].Value.ToString() != "")
                {
                    strManCrk = dataGridView1["IM_RMClear", intRow].Value.ToString();
                }
                string strClearFlag = "F";
                // A null or empty Flag counts as "F". Only "C" is treated as cleared below.
                if (dataGridView1["Flag", intRow].Value != null && dataGridView1["Flag", intRow].Value.ToString() != "")
                {
                    strClearFlag = dataGridView1["Flag", intRow].Value.ToString();
                }

                // A bill cleared by the system ("C" without a manual flag) cannot be toggled
                // manually.
                if (strClearFlag == "C" && strManCrk == "F")
                {
                    MessageBox.Show("This bill is already Clear");
                    return;
                }
                #endregion
                // Manual clear toggles: "T" becomes "F" and anything else becomes "T".
                if (strManCrk == "T")
                {
                    #region "UnClear"
                    // Answer Yes sends "F" to ManualClear_Bill, which reverses an earlier manual
                    // clear.
                    switch (MessageBox.Show("Record is Already  Cleared..Are You sure want to Unclear this Record?", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:

                            // A GvId of 0 or less sends nothing to the database, but the success
                            // message is skipped too.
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
                    #endregion
                }
                else
                {
                    #region "Clear"
                    // Answer Yes sends "T". This runs for any IM_RMClear value other than "T",
                    // including an empty one.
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
                    #endregion
                }
                // The grid is refreshed even when the user answers No.
                Update_FillGV();
                // Resetting GvId keeps a later click from acting on this bill's id.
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
            // The period control is visible only while checkBox1 is ticked. Unticking hides it
            // again.
            if (checkBox1.Checked == true) { amisysPeriod1.Visible = true; } else { amisysPeriod1.Visible = false; }
        }
     
        private void cmbCommission_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The grid reloads only while FilterFlag is "T". Any other value leaves the grid
                // unchanged.
                if (FilterFlag == "T") { Fill_InviceGridView(); }
            }
            catch (Exception ex)
            {
                // Errors from the reload are shown and logged here, so they do not leave the
                // handler.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Set_Color_CalculateTotal runs again after every header click on the grid.
            Set_Color_CalculateTotal();
        }
    }
}
