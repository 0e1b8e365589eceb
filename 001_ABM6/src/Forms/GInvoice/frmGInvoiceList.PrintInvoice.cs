/*
 * Prints or sends invoices, challans and packing slips for the rows ticked in column 0 of
 * dataGridView1, and lets the user manually clear or unclear one bill. btnPrintNew_Click is the
 * entry point: it dispatches on cmbPrintList.Text and, when email or WhatsApp delivery is ticked,
 * first checks that all ticked rows belong to one customer and stores MailId or WhatsappNo, which
 * the print methods read later, so that check has to run before them. Each print method collects
 * IM_Id values from the grid, builds a parameter list for a rptViewer and then shows it, or calls
 * Load_Function for email or WhatsApp. The invoice methods ask frmInvoiceMultiTypeNew for report
 * names and type ids and open a second viewer when two different report names come back. Closing
 * the form resets the shared selection ids in Program.oGlobal and puts a new instance in
 * Program.frmZGInvoiceList.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Web;
using System.Windows.Forms;
using System.Reflection;
using Weldano;
namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceList : Form
    {
        #region "Print Invoice"
        /// <summary>
        /// Gathers ticked IM_Id values into a long array, lets the user pick invoice types in
        /// frmInvoiceMultiTypeNew, then opens one viewer or two. The array is sized to every data
        /// row, so its trailing slots stay 0 and reach the viewer together with the real ids.
        /// </summary>
        public void Print_Invoice()
        {
            System.Collections.Generic.List<long> intid = new System.Collections.Generic.List<long>();
            // The last grid row is left out of the scan, as in the other print methods here. For
            // example, 5 grid rows give n = 4, so rows 0 to 3 are checked.
            int n = dataGridView1.Rows.Count - 1;
            int i1 = 0;
            long[] intId = new long[n];
            for (int j = 0; j < n; j++)
            {
                long intid1 = 0;
                // Column 0 holds the selection tick. Convert.ToBoolean turns a null cell into
                // false, so a row that was never ticked is skipped.
                if (Convert.ToBoolean(dataGridView1[0, j].Value))
                {
                    // long.Parse throws if IM_Id is empty or not numeric, and this method has no
                    // catch of its own.
                    intid1 = long.Parse(dataGridView1["IM_Id", j].Value.ToString());
                    // i1 is both the count of ticked rows and the next free slot. Ticking rows 1
                    // and 3 out of four gives intId = {id1, id3, 0, 0}.
                    intId[i1] = intid1;
                    i1++;
                }
            }

            // With nothing ticked, the method stops before the type picker opens.
            if (i1 == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;

            }
            string GVmsg = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");

            Forms.Invoice.frmInvoiceMultiTypeNew msingleItemType = new Invoice.frmInvoiceMultiTypeNew();
            // ShowDialog blocks until the picker closes. Only then are its item, ReportNameInvoice
            // and itemid values read. An empty item array means no type was chosen, and nothing is
            // printed.
            msingleItemType.ShowDialog();
            itemType = msingleItemType.item;
            // itemType and ReportNameInvoice are form fields, so they still hold the last picker
            // result after this method returns.
            ReportNameInvoice = msingleItemType.ReportNameInvoice;
            if (itemType.Length == 0)
            {
                return;
            }
            int n1 = itemType.Length;
            long[] itemid = new long[n1];
            itemid = msingleItemType.itemid;

             // Flag becomes the HeaderVisible report parameter: "Y" when ChkWithAddress is ticked,
             // otherwise "N".
             string Flag = "N";
            if (ChkWithAddress.Checked)
            { Flag = "Y"; }
            else { Flag = "N"; }


            Reports.Master.rptViewer rpt = new Reports.Master.rptViewer();

            rpt.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
            // s starts as the first report name and is replaced by the second one if there is one.
            // So s equals rpt.ReportName when one name came back or when the first two names are
            // the same. {"rptA"} or {"rptA","rptA"} gives one viewer, and {"rptA","rptB"} gives
            // two. Only the first two names are looked at.
            string s = ReportNameInvoice[0].ToString() + ".rpt";
            if (ReportNameInvoice.Length>1)
            {
                s = ReportNameInvoice[1].ToString() + ".rpt";
            }
            if (s == rpt.ReportName)
            {
                rpt.ReportPath = Program.oGlobal.RptPath;
                // When Print Preview is unticked, DirectPrint is set to "T". Otherwise the
                // property is left as the viewer sets it.
                if (!chkPrintPreview.Checked)
                { rpt.DirectPrint = "T"; }

                // DMFactor is read from key MaxCounter1 in section DBSalesGInvoiceList of the
                // company INI file. "20" is used when the key is missing.
                string dmfactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

                List<Weldano.AmisysItem> parameters = new List<Weldano.AmisysItem>();

                parameters.Add(new Weldano.AmisysItem("HeaderVisible", 0, Flag, 0));
                parameters.Add(new Weldano.AmisysItem("DMFactor", 0, dmfactor, 0));
                parameters.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));

                rpt.ParameterList = parameters;


                rpt.intid = intId;
                // With a single report, every id from the picker goes to that one viewer.
                rpt.Rptid = itemid;
                rpt.Show();
            }
            else
            {
                rpt.ReportPath = Program.oGlobal.RptPath;
                if (!chkPrintPreview.Checked)
                { rpt.DirectPrint = "T"; }

                string dmfactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

                List<Weldano.AmisysItem> parameters = new List<Weldano.AmisysItem>();

                parameters.Add(new Weldano.AmisysItem("HeaderVisible", 0, Flag, 0));
                parameters.Add(new Weldano.AmisysItem("DMFactor", 0, dmfactor, 0));
                parameters.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));

                rpt.ParameterList = parameters;
                rpt.intid = intId;

                // With two reports, the first viewer gets only itemid[0].
                long[] rptid = new long[1];
                rptid[0] = itemid[0];
                rpt.Rptid = rptid;
                rpt.Show();

                // A separate viewer is built for the second report, with the same parameter values
                // and invoice ids as the first.
                rpt = new Reports.Master.rptViewer();
                rpt.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                rpt.ReportPath = Program.oGlobal.RptPath;
                if (!chkPrintPreview.Checked)
                { rpt.DirectPrint = "T"; }

                dmfactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                parameters = new List<Weldano.AmisysItem>();

                parameters.Add(new Weldano.AmisysItem("HeaderVisible", 0, Flag, 0));
                parameters.Add(new Weldano.AmisysItem("DMFactor", 0, dmfactor, 0));
                parameters.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));

                rpt.ParameterList = parameters;
                rpt.intid = intId;


                // The second viewer gets the remaining ids, itemid[1..]. For example, itemid {7,
                // 8, 9} gives the first viewer {7} and this one {8, 9}. The length comes from
                // itemType.Length, so the picker's item and itemid arrays are expected to be the
                // same length.
                rptid = new long[n1 - 1];

                for (int i = 0; i < (n1 - 1); i++)
                {
                    rptid[i] = itemid[i + 1];
                }
                rpt.Rptid = rptid;
                rpt.Show();
            }

        }
        /// <summary>
        /// Like Print_Invoice, but the ticked ids go to the report as the comma-separated strIds1
        /// parameter, together with GST-related parameters. Each report is then emailed, saved as a
        /// PDF for WhatsApp, or shown, depending on chkEmail and chkWhatsapp. strFlag is the combo
        /// text passed in by btnPrintNew_Click.
        /// </summary>
        public void Print_Invoice1(string strFlag)
        {
            System.Collections.Generic.List<long> intid = new System.Collections.Generic.List<long>();
            int n = dataGridView1.Rows.Count - 1;
            int i1 = 0;
            string intId = "";
            string guidid = "";
            for (int j = 0; j < n; j++)
            {
                long intid1 = 0;
                if (Convert.ToBoolean(dataGridView1[0, j].Value))
                {
                    intid1 = long.Parse(dataGridView1["IM_Id", j].Value.ToString());
                    // Each id is followed by a comma. Ticking ids 12 and 15 builds "12,15,", which
                    // the Substring below cuts to "12,15".
                    intId = intId + intid1.ToString() + ",";
                    i1++;
                }
            }

            if (i1 == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The earlier return when i1 is 0 means at least one id and one trailing comma are
            // present at this point.
            intId = intId.Substring(0, intId.Length - 1);


            string GVmsg = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
            Forms.Invoice.frmInvoiceMultiTypeNew msingleItemType = new Invoice.frmInvoiceMultiTypeNew();
            // SectionName and InvoiceFlag are set before ShowDialog so the picker has them while
            // it is open.
            msingleItemType.SectionName = "DBSalesGInvoiceList";
            if (strFlag == "Invoice")
            { msingleItemType.InvoiceFlag = "0"; }
            else
            { msingleItemType.InvoiceFlag = strFlag.Substring((strFlag.Length) - 1); }


            msingleItemType.ShowDialog();
            itemType = msingleItemType.item;
            // The picker's Ids string is passed to the report as strIds2, next to the invoice ids
            // in strIds1.
            guidid = msingleItemType.Ids;
            ReportNameInvoice = msingleItemType.ReportNameInvoice;
            if (itemType.Length == 0)
            {
                return;
            }
            int n1 = itemType.Length;
            string Flag = "N";
            if (ChkWithAddress.Checked)
            { Flag = "Y"; }
            else { Flag = "N"; }


            Reports.Master.rptViewer rpt = new Reports.Master.rptViewer();

            rpt.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
            string s = ReportNameInvoice[0].ToString() + ".rpt";
            if (ReportNameInvoice.Length > 1)
            {
                s = ReportNameInvoice[1].ToString() + ".rpt";
            }
            // This INI value and list serve the single-report branch. The two-report branch reads
            // the value again and builds a new list for each viewer.
            string dmfactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
            List<Weldano.AmisysItem> parameters = new List<Weldano.AmisysItem>();
            if (s == rpt.ReportName)
            {
                rpt.ReportPath = Program.oGlobal.RptPath;
                if (!chkPrintPreview.Checked)
                { rpt.DirectPrint = "T"; }
                

                parameters.Add(new Weldano.AmisysItem("HeaderVisible", 0, Flag, 0));
                parameters.Add(new Weldano.AmisysItem("strIds1", 0,intId , 0));
                parameters.Add(new Weldano.AmisysItem("strIds2", 0, guidid, 0));
                parameters.Add(new Weldano.AmisysItem("DMFactor", 0, dmfactor, 0));
                parameters.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                parameters.Add(new Weldano.AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                // State and StateCode are fixed literals here and are not read from settings.
                parameters.Add(new Weldano.AmisysItem("State", 0, "Gujarat", 0));
                parameters.Add(new Weldano.AmisysItem("StateCode", 0, "24", 0));
                parameters.Add(new Weldano.AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));



                rpt.ParameterList = parameters;
                // Email takes priority over WhatsApp when both boxes are ticked. Both paths call
                // Load_Function instead of Show, and they use the MailId or WhatsappNo that
                // btnPrintNew_Click stored before calling this method.
                if (chkEmail.Checked == true)
                {
                    rpt.blnmail = true;
                    rpt.ToEmail = MailId;
                    rpt.Load_Function();
                }
                else if (chkWhatsapp.Checked == true)
                {
                    string path = "";
                    SaveFileDialog sf = new SaveFileDialog();
                    sf.Title = "Save PDF Files";
                    // If the save dialog is cancelled, nothing is exported or sent. ".pdf" is
                    // appended unless the chosen name already ends with it.
                    if (sf.ShowDialog() == DialogResult.OK)
                        path = sf.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? sf.FileName : sf.FileName + ".pdf";
                    else
                        return;
                    rpt.FileName = path;
                    rpt.blnwhatapp = true;
                    rpt.ToNumber= WhatsappNo;
                    rpt.Load_Function();
                }
                else
                { 
                rpt.Show();
                }
            }
            else
            {
                // Two-report branch: the same delivery rules apply to each viewer in turn, so the
                // user gets a separate save dialog for each report when WhatsApp is ticked.
                rpt.ReportPath = Program.oGlobal.RptPath;
                if (!chkPrintPreview.Checked)
                { rpt.DirectPrint = "T"; }

                dmfactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                parameters = new List<Weldano.AmisysItem>();

                parameters.Add(new Weldano.AmisysItem("HeaderVisible", 0, Flag, 0));
                parameters.Add(new Weldano.AmisysItem("strIds1", 0, intId, 0));
                parameters.Add(new Weldano.AmisysItem("strIds2", 0, guidid, 0));
                parameters.Add(new Weldano.AmisysItem("DMFactor", 0, dmfactor, 0));
                parameters.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                parameters.Add(new Weldano.AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                parameters.Add(new Weldano.AmisysItem("State", 0, "Gujarat", 0));
                parameters.Add(new Weldano.AmisysItem("StateCode", 0, "24", 0));
                parameters.Add(new Weldano.AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));

                rpt.ParameterList = parameters;
                if (chkEmail.Checked == true)
                {
                    rpt.blnmail = true;
                    rpt.ToEmail = MailId;
                    rpt.Load_Function();
                }
                else if (chkWhatsapp.Checked == true)
                {
                    string path = "";
                    SaveFileDialog sf = new SaveFileDialog();
                    sf.Title = "Save PDF Files";
                    // Cancelling this first dialog returns before the second report is built.
                    // Cancelling the second dialog further down leaves this first report already
                    // handed to Load_Function.
                    if (sf.ShowDialog() == DialogResult.OK)
                        path = sf.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? sf.FileName : sf.FileName + ".pdf";
                    else
                        return;
                    rpt.FileName = path;
                    rpt.blnwhatapp = true;
                    rpt.ToNumber = WhatsappNo;
                    rpt.Load_Function();

                }
                else
                {
                    rpt.Show();
                }

                // The second report uses ReportNameInvoice[1] with a freshly read DMFactor and a
                // new parameter list that has the same entries.
                rpt = new Reports.Master.rptViewer();
                rpt.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                rpt.ReportPath = Program.oGlobal.RptPath;
                if (!chkPrintPreview.Checked)
                { rpt.DirectPrint = "T"; }



                dmfactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                parameters = new List<Weldano.AmisysItem>();

                parameters.Add(new Weldano.AmisysItem("HeaderVisible", 0, Flag, 0));
                parameters.Add(new Weldano.AmisysItem("strIds1", 0, intId, 0));
                parameters.Add(new Weldano.AmisysItem("strIds2", 0, guidid, 0));
                parameters.Add(new Weldano.AmisysItem("DMFactor", 0, dmfactor, 0));
                parameters.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                parameters.Add(new Weldano.AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                parameters.Add(new Weldano.AmisysItem("State", 0, "Gujarat", 0));
                parameters.Add(new Weldano.AmisysItem("StateCode", 0, "24", 0));
                parameters.Add(new Weldano.AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
               
                rpt.ParameterList = parameters;
                if (chkEmail.Checked == true)
                {
                    rpt.blnmail = true;
                    rpt.ToEmail = MailId;
                    rpt.Load_Function();
                }
                else if (chkWhatsapp.Checked == true)
                {
                    string path = "";
                    SaveFileDialog sf = new SaveFileDialog();
                    sf.Title = "Save PDF Files";
                    if (sf.ShowDialog() == DialogResult.OK)
                        path = sf.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? sf.FileName : sf.FileName + ".pdf";
                    else
                        return;
                    rpt.FileName = path;
                    rpt.blnwhatapp = true;
                    rpt.ToNumber = WhatsappNo;
                    rpt.Load_Function();

                }
                else
                {
                    rpt.Show();
                }
            }

        }
        #endregion

        #region "Print Delivery Challan" 
        /// <summary>
        /// Prints a packing slip for the ticked rows that are visible. It passes the ids as a
        /// comma-separated strIds1 string with a fixed Header text. The slip is only emailed or
        /// shown; there is no WhatsApp path here.
        /// </summary>
        public void Print_DelivaryChallan()
        {

            int n = dataGridView1.Rows.Count - 1;
            int i1 = 0;
            System.Collections.Generic.List<long> intid = new System.Collections.Generic.List<long>();
            string intId = "";
            for (int j = 0; j < n; j++)
            {
                long intid1 = 0;
                if (Convert.ToBoolean(dataGridView1[0, j].Value))
                {
                    // A ticked row that is hidden is skipped without a message.
                    if (dataGridView1.Rows[j].Visible == true)
                    {
                        // Column 5 must hold a value other than "reference". The first ticked
                        // visible row that fails this stops the whole print with a warning, so
                        // even the valid rows are not printed.
                        if (dataGridView1[5, j].Value != null && dataGridView1[5, j].Value.ToString() != "reference")
                        {
                            intid1 = long.Parse(dataGridView1["IM_Id", j].Value.ToString());
                            intId = intId + intid1.ToString() + ",";
                            i1++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }
            if (i1 == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            intId = intId.Substring(0, intId.Length - 1);
            string flag = "N";
            if (ChkWithAddress.Checked)
            { flag = "Y"; }
            else { flag = "N"; }

            string Header = "P A C K I N G   S L I P";
            Reports.Master.rptViewer rpt = new Reports.Master.rptViewer();
            // Only the exact text "Packing Slip-Double" selects the double layout. Any other combo
            // text uses the single layout.
            if(cmbPrintList.Text == "Packing Slip-Double")
            {
                rpt.ReportName = "rptPackingSlipDouble.Rpt";
            
            }
            else
            {
                rpt.ReportName = "rptPackingSlip.Rpt";
            }
            rpt.ReportPath = Program.oGlobal.RptPath;
            if (!chkPrintPreview.Checked)
            { rpt.DirectPrint = "T"; }

            // Unlike the invoice methods, DMFactor here comes from section ChallanList, key
            // MaxCounter1, with the default "20".
            string dmfactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");

            List<Weldano.AmisysItem> parameters = new List<Weldano.AmisysItem>();

            parameters.Add(new Weldano.AmisysItem("HeaderVisible", 0, flag, 0));
            parameters.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
            parameters.Add(new Weldano.AmisysItem("DMFactor", 0, dmfactor, 0));
            parameters.Add(new Weldano.AmisysItem("Header", 0, Header, 0));
            parameters.Add(new Weldano.AmisysItem("strIds1", 0, intId, 0));

            rpt.ParameterList = parameters;
            if (chkEmail.Checked == true)
            {
                rpt.blnmail = true;
                rpt.ToEmail = MailId;
                rpt.Load_Function();
            }
            else
            {
                rpt.Show();
            }


        }
        #endregion

        #region "Print Delivery Challan" 
        /// <summary>
        /// Prints the challan report for the ticked visible rows, using the same row checks as
        /// Print_DelivaryChallan. The report name is always rptInvoiceChallan.Rpt, and the combo
        /// text is passed as the Header. The report is always shown, whether or not email or
        /// WhatsApp is ticked.
        /// </summary>
        public void Print_Challan()
        {

            int n = dataGridView1.Rows.Count - 1;
            int i1 = 0;
            System.Collections.Generic.List<long> intid = new System.Collections.Generic.List<long>();
            string intId = "";
            for (int j = 0; j < n; j++)
            {
                long intid1 = 0;
                if (Convert.ToBoolean(dataGridView1[0, j].Value))
                {
                    if (dataGridView1.Rows[j].Visible == true)
                    {
                        if (dataGridView1[5, j].Value != null && dataGridView1[5, j].Value.ToString() != "reference")
                        {
                            intid1 = long.Parse(dataGridView1["IM_Id", j].Value.ToString());
                            intId = intId + intid1.ToString() + ",";
                            i1++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }
            if (i1 == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            intId = intId.Substring(0, intId.Length - 1);


            string Flag = "N";
            if (ChkWithAddress.Checked)
            { Flag = "Y"; }
            else { Flag = "N"; }

            Reports.Master.rptViewer rpt = new Reports.Master.rptViewer();
            rpt.ReportName = "rptInvoiceChallan.Rpt";
            rpt.ReportPath = Program.oGlobal.RptPath;
            if (!chkPrintPreview.Checked)
            { rpt.DirectPrint = "T"; }


            // This method reads key MaxCounter, not MaxCounter1, from section ChallanList.
            string dmfactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter", "20");


            List<Weldano.AmisysItem> parameters = new List<Weldano.AmisysItem>();

            parameters.Add(new Weldano.AmisysItem("HeaderVisible", 0, Flag, 0));
            parameters.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
            parameters.Add(new Weldano.AmisysItem("DMFactor", 0, dmfactor, 0));
            parameters.Add(new Weldano.AmisysItem("Header", 0, cmbPrintList.Text, 0));
            parameters.Add(new Weldano.AmisysItem("strIds1", 0, intId, 0));

            rpt.ParameterList = parameters;

            rpt.Show();
        }
#endregion

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }
        /// <summary>
        /// Dispatches the print button on cmbPrintList.Text. The separator entry does nothing.
        /// E-way bill and e-invoice entries go straight to their generators, skipping the customer
        /// and email checks. Other entries are validated for email or WhatsApp delivery first and
        /// then routed to a print method. Any exception from the whole chain is caught, shown and
        /// logged below.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
           
            try
            {
                if (cmbPrintList.Text == "-------------") return;
                if (cmbPrintList.Text == "E-WayBill-Gen" || cmbPrintList.Text == "E-WayBill-Cancel" || cmbPrintList.Text == "E-WayBill-GeneratePDF" || cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                {
                    Generate_EwayBill();
                    return;
                }
                if (cmbPrintList.Text == "E-Invoice-Gen" || cmbPrintList.Text == "E-Invoice-Cancel" || cmbPrintList.Text == "E-Invoice-Print")
                {
                    Generate_EInvoice();
                    return;
                }

                // Email delivery requires every ticked row to have the same IM_CustId, and that
                // customer must have an email address.
                if (chkEmail.Checked == true)
                {
                    int intCount = 0;
                    long intID = 0;

                    System.Data.DataTable dt1 = new DataTable();

                    // Unlike the print methods, this loop also includes the last grid row.
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            
                            if (intCount == 0)
                            {
                                // The first ticked row sets the reference customer. Ticked rows
                                // with customers 40, 40 and 41 stop at the third row with a
                                // warning.
                                intID = Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString());
                            }
                            if (intID != Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString()))
                            {
                                MessageBox.Show("Select Same Cutomer", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            intCount++;
                        }
                    }

                    // With no ticked rows, the method stops here and nothing is printed.
                    if (intCount <= 0)
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    dt1 = new DataTable();
                    // The account row for that customer is read into dt1. If no row comes back,
                    // Rows[0] throws and the catch below reports it.
                    Program.ObjAccountDL.ReadAccountNew_DataTable(intID, ref dt1);

                    // A blank address leaves MailId empty.
                    MailId = "";
                    if (dt1.Rows[0]["AD_Email"] != null && dt1.Rows[0]["AD_Email"].ToString() != "")
                    {
                        MailId = dt1.Rows[0]["AD_Email"].ToString();
                    }

                    // Without an email address the method returns, so nothing is printed or sent.
                    if (MailId == null || MailId.Trim().Length == 0)
                    {
                        MessageBox.Show("Add E-Mail Id In This Customer ");
                        return;
                    }
                }

                // If both boxes are ticked, both checks run, email first. The WhatsApp number is
                // stored as returned, with no check for an empty value.
                if (chkWhatsapp.Checked == true)
                {
                    int intCount = 0;
                    long intID = 0;
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {

                            if (intCount == 0)
                            {
                                intID = Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString());
                            }
                            if (intID != Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString()))
                            {
                                MessageBox.Show("Select Same Cutomer Record", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            intCount++;
                        }
                    }

                    if (intCount <= 0)
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    WhatsappNo = Program.ObjAccountDL.Get_WhatsAppNumber(intID.ToString());
                   
                }



            
                // The combo text itself is passed on, and Print_Invoice1 derives InvoiceFlag from
                // its last character.
                if (cmbPrintList.Text == "Invoice" || cmbPrintList.Text == "Invoice1" || cmbPrintList.Text == "Invoice2" || cmbPrintList.Text == "Invoice3" || cmbPrintList.Text == "Invoice4")
                {
                    Print_Invoice1(cmbPrintList.Text);
                }
                else if (cmbPrintList.Text == "GST Summary" || cmbPrintList.Text == "TCS Summary" || cmbPrintList.Text == "GST Summary-HSNDetails" || cmbPrintList.Text == "GST Summary-Details" || cmbPrintList.Text == "CustWise GST Summary" || cmbPrintList.Text == "CustWise GST Summary-Details")
                {
                    Print_GSTSummary();
                }
                else if (cmbPrintList.Text == "Invoice Trasport")
                {
                    Print_HasteInvoice();
                }
                else if (cmbPrintList.Text == "Challan" || cmbPrintList.Text == "E-WayBill-Transport" || cmbPrintList.Text == "Challan Trasport" || cmbPrintList.Text == "Challan-Double" || cmbPrintList.Text == "Packing Slip-Double" ||  cmbPrintList.Text == "Packing Slip-Triplicate" || cmbPrintList.Text == "Packing Slip" || cmbPrintList.Text == "Transport")
                {
                    Print_DelivaryChallan_Double();
                }
                else if (cmbPrintList.Text == "InvoiceDetail")
                {
                    Print_InvoiceListdetailNew();
                }
                else
                {
                    // Any entry not matched above, such as a list report, falls through to
                    // Print_InvoiceListNew.
                    Print_InvoiceListNew();
                }


            }
            catch (Exception ex)
            {
                // The log line has the form "Err ~ <form> ~ <method>() : <message> Source :
                // <source>", and it is both shown and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Clears the four shared selection ids to 0 and stores a new, unopened instance in
        /// Program.frmZGInvoiceList in place of the closed one.
        /// </summary>
        private void frmGInvoiceList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZGInvoiceList = new frmGInvoiceList();
        }
        #region "Get Selected Invoices"
        /// <summary>
        /// Reports, through ref, how many rows are ticked, counting only up to 2, along with the
        /// IM_Id of the last ticked row it reached. It also stores that row index in intRow. A
        /// caller can therefore tell none, exactly one, or more than one. Ticked rows 2, 5 and 7
        /// stop the loop at row 5, with intSelRecs = 2 and intID from row 5. With nothing ticked,
        /// intID keeps the value the caller passed in.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int rowscount = dataGridView1.Rows.Count;
                intSelRecs = 0;
                for (int i = 0; i < rowscount-1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        intID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = i;

                        // The loop stops as soon as a second ticked row is found, so the count
                        // never goes above 2.
                        if (intSelRecs > 1)
                        { break; }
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

        #endregion

        #region "Print Transport Invoice"
        /// <summary>
        /// Prints the transport invoice layout rptGInvoiceHDReport.rpt for the ticked rows, without
        /// opening the type picker. The ids go to the report as a comma-separated strIds1 string.
        /// Delivery by email, WhatsApp PDF or on screen follows the same rules as Print_Invoice1.
        /// </summary>
        public void Print_HasteInvoice()
        {
            System.Collections.Generic.List<long> intid = new System.Collections.Generic.List<long>();
            int n = dataGridView1.Rows.Count - 1;
            int i1 = 0;
            long[] intId = new long[n];
            string intId1 = "";
            string guidid = "";        
            for (int j = 0; j < n; j++)
            {
                long intid11 = 0;
                if (Convert.ToBoolean(dataGridView1[0, j].Value))
                {
                    intid11 = long.Parse(dataGridView1["IM_Id", j].Value.ToString());
                    intId[i1] = intid11;
                    intId1 = intId1 + intid11.ToString() + ",";
                    i1++;
                }
            }

            if (i1 <= 0)
            {
                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            intId1 = intId1.Substring(0, intId1.Length - 1);
            int n1 = 1;
            long[] itemid = new long[n1];
            itemid[0] = 1;
            // strIds2 is always "1" here, whereas Print_Invoice1 takes it from the picker.
            guidid = "1";
            string Flag = "N";
            if (ChkWithAddress.Checked)
            { Flag = "Y"; }
            else { Flag = "N"; }

          

            Reports.Master.rptViewer rpt = new Reports.Master.rptViewer();

            rpt.ReportName = "rptGInvoiceHDReport.rpt";
            rpt.ReportPath = Program.oGlobal.RptPath;
            if (!chkPrintPreview.Checked)
            { rpt.DirectPrint = "T"; }

            string dmfactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
            List<Weldano.AmisysItem> parameters = new List<Weldano.AmisysItem>();
            parameters.Add(new Weldano.AmisysItem("HeaderVisible", 0, Flag, 0));
            parameters.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
            parameters.Add(new Weldano.AmisysItem("DMFactor", 0, dmfactor, 0));
            parameters.Add(new Weldano.AmisysItem("strIds1", 0,intId1 , 0));
            parameters.Add(new Weldano.AmisysItem("strIds2", 0, guidid, 0));
            parameters.Add(new Weldano.AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));

            rpt.ParameterList = parameters;


            if (chkEmail.Checked == true)
            {
                rpt.blnmail = true;
                rpt.ToEmail = MailId;
                rpt.Load_Function();
            }
            else if (chkWhatsapp.Checked == true)
            {
                string path = "";
                SaveFileDialog sf = new SaveFileDialog();
                sf.Title = "Save PDF Files";
                // Cancelling the save dialog returns without sending anything. ".pdf" is added
                // unless the chosen name already ends with it.
                if (sf.ShowDialog() == DialogResult.OK)
                    path = sf.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? sf.FileName : sf.FileName + ".pdf";
                else
                    return;
                rpt.FileName = path;
                rpt.blnwhatapp = true;
                rpt.ToNumber = WhatsappNo;
                rpt.Load_Function();

            }
            else
            {
                rpt.Show();
            }
        }
        #endregion

        /// <summary>
        /// Each click on the payment-days box refills the grid through Fill_InviceGridView.
        /// </summary>
        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }

        /// <summary>
        /// Toggles the manual-clear state of the bill in the current row, not the ticked rows,
        /// after a Yes/No confirmation. The grid is then refreshed. GvId and intRow are form fields
        /// set from that row.
        /// </summary>
        private void btnManualClear_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentRow == null) return;
                // The last grid row is ignored, and so is a missing current row.
                if (!(dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index))
                {
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                else
                {
                    return;
                }
                // Colours are compared by their ToString text. A named LightYellow background
                // matches, but the same colour built from ARGB values gives different text and
                // does not match.
                if (dataGridView1[3, intRow].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not Clear this Record.");
                    return;
                }
                String strRMClear = "F";
                // An empty or null IM_RMClear is treated as "F". The Flag column below gets the
                // same treatment.
                if (dataGridView1["IM_RMClear", intRow].Value != null && dataGridView1["IM_RMClear", intRow].Value.ToString() != "")
                {
                    strRMClear = dataGridView1["IM_RMClear", intRow].Value.ToString();
                }

                String strFlag = "F";
                if (dataGridView1["Flag", intRow].Value != null && dataGridView1["Flag", intRow].Value.ToString() != "")
                {
                    strFlag = dataGridView1["Flag", intRow].Value.ToString();
                }
                // A bill with Flag "C" that was not manually cleared is reported as already clear
                // and cannot be toggled here.
                if (strFlag == "C" && strRMClear == "F") { MessageBox.Show("This bill is already Clear"); return; }

                // A manually cleared bill ("T") is offered an unclear, which writes "F". Any other
                // value is offered a clear, which writes "T".
                if (strRMClear == "T")
                {
                    switch (MessageBox.Show("Record is Already  Cleared..Are You sure want to Unclear this Record?", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            // The update and success message happen only for a positive id.
                            // Otherwise Yes does nothing before the refresh.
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

                // The grid refresh and the reset of GvId to 0 run after either answer, Yes or No.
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

        /// <summary>
        /// The period control is visible only while checkBox1 is ticked, and it follows every
        /// change of the box.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox1.Checked)
            {
                weldanoPeriod1.Visible = true;
            }
            else
            {
                weldanoPeriod1.Visible = false;
            }
        }
    }
}
