/*
 * Prints the selected records of the invoice list grid and lets a user mark one bill as manually
 * cleared. Every print routine scans dataGridView1 for rows whose first column is checked, takes
 * each record id from the IM_Id column, and either keeps the ids in an array or joins them into a
 * comma-separated string. It then opens one or two rptViewer windows with a report name, the
 * shared report path, a direct-print flag and a list of named report parameters. btnPrintNew_Click
 * picks the print routine from the text of cmbPrintList. The manual-clear handler stores the row
 * and id in the intRow and GvId fields, writes the new state through Program.ObjInvoiceDL, and
 * then calls Update_FillGV, which reads that one bill again and rebinds the sorted table dt.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using AmisysPeriodL;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceDressList : Form
    {
        /// <summary>
        /// Prints invoices through the report viewer's id arrays rather than through string
        /// parameters. The checked ids go into intid, and the report ids chosen in
        /// frmInvoiceMultiTypeNew go into Rptid. Depending on the report names the dialog returns,
        /// one viewer or two viewers are opened.
        /// </summary>
        public void Print_Invoice()
        {
            // The scan stops one row short of Rows.Count, so the grid's last row is never read;
            // every other print routine here uses the same bound.
            int introw = dataGridView1.Rows.Count - 1;
            int k = 0;
            // The array has one slot per scanned row, and only the first k slots are filled. For
            // example, with 5 scanned rows and rows 1 and 3 checked, intid becomes {id1, id3, 0,
            // 0, 0}.
            Int64[] intid = new Int64[introw];
            List<Int64> intid1 = new List<long>();
            for (int i = 0; i < introw; i++)
            {


                Int64 id = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {

                    id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());

                    intid[k] = id;
                    k++;
                }


            }

            // k counts the checked rows, so zero means nothing was selected and only the warning
            // is shown.
            if (k == 0)
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            else
            {

                //set the param and print the grid

                string strInv = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");

                // ShowDialog is modal, so item, ReportNameInvoice and itemid are read only after
                // the user closes the dialog. The results are kept in the form fields itemType and
                // ReportNameInvoice.
                frmInvoiceMultiTypeNew objf = new frmInvoiceMultiTypeNew();
                objf.ShowDialog();
                itemType = objf.item;
                ReportNameInvoice = objf.ReportNameInvoice;

                // An empty item array ends the method before ReportNameInvoice[0] is read, so
                // nothing prints.
                if (itemType.Length == 0)
                    return;

                int i1 = itemType.Length;
             
                Int64[] itemid = new Int64[i1];

                itemid = objf.itemid;

                string strWPa = (ChkWithAddress.Checked == true) ? "Y" : "N";

                ABM_6.Reports.Master.rptViewer obj = new Reports.Master.rptViewer();
                // ".rpt" is appended to the first report name to form the file name;
                // strReportName1 below does the same with the second name when there is one.
                obj.ReportName = ReportNameInvoice[0].ToString() + ".rpt";

                
                string strReportName1 = ReportNameInvoice[0].ToString() + ".rpt";
                // strReportName1 equals obj.ReportName when the dialog returns only one name, or
                // when both names are the same. That equality chooses the single-viewer branch.
                if (ReportNameInvoice.Length > 1)
                {
                    strReportName1 = ReportNameInvoice[1].ToString() + ".rpt"; 
                } 

               // This branch opens one viewer that receives every report id in itemid. The else
               // branch splits the ids across two viewers, one for each report name.
               if (strReportName1 == obj.ReportName)
                {
                    obj.ReportPath = Program.oGlobal.RptPath;
                    // The viewer gets DirectPrint "T" only when preview is unchecked; otherwise
                    // the flag is left unset.
                    if (chkPrintPreview.Checked == false)
                        obj.DirectPrint = "T";

                    string strDMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");

                    List<AmisysItem> list2 = new List<AmisysItem>();
                    list2.Add(new AmisysItem("HeaderVisible", 0, strWPa, 0));
                    list2.Add(new AmisysItem("DMFactor", 0, strDMFactor, 0));
                    list2.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    obj.ParameterList = list2;

                    // Here the record ids travel as arrays on the viewer (intid and Rptid), not as
                    // parameters, unlike in Print_Invoice1.
                    obj.intid = intid;
                    obj.Rptid = itemid;


                    obj.Show();
                }
                else
                {
                    obj.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                        obj.DirectPrint = "T";

                    string strDMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");

                    List<AmisysItem> list2 = new List<AmisysItem>();
                    list2.Add(new AmisysItem("HeaderVisible", 0, strWPa, 0));
                    list2.Add(new AmisysItem("DMFactor", 0, strDMFactor, 0));
                    list2.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    obj.ParameterList = list2;

                    obj.intid = intid;
                    // The first viewer receives only the first report id, under the first report
                    // name.
                    long[] itemid1 = new long[1];
                    itemid1[0] = itemid[0];
                    obj.Rptid = itemid1;

                    obj.Show();

                    // A new viewer instance is needed for the second report, because the first one
                    // is already showing. Its parameters are rebuilt from the same values.
                    obj = new Reports.Master.rptViewer();

                    obj.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                    obj.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                        obj.DirectPrint = "T";

                    strDMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");

                    list2 = new List<AmisysItem>();
                    list2.Add(new AmisysItem("HeaderVisible", 0, strWPa, 0));
                    list2.Add(new AmisysItem("DMFactor", 0, strDMFactor, 0));
                    list2.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    obj.ParameterList = list2;

                    obj.intid = intid;
                    // The second viewer gets the remaining ids. For example, if itemid is {7, 8,
                    // 9} and the names are {A, B}, viewer A gets {7} and viewer B gets {8, 9}. The
                    // array size comes from itemType.Length, so itemid must have at least that
                    // many entries.
                    long[] itemid2 = new long[i1-1];
                    for (int j = 0; j < i1 - 1; j++)
                    {
                        itemid2[j] = itemid[j + 1];
                    }
                    obj.Rptid = itemid2;

                    obj.Show();
                }

            }
        }

        /// <summary>
        /// Invoice variant used by the "Invoice" print option. The selected ids and the dialog's
        /// packet ids are passed as the comma-separated parameters strIds1 and strIds2 instead of
        /// as arrays.
        /// </summary>
        public void Print_Invoice1()
        {
            int introw = dataGridView1.Rows.Count - 1;
            int containsSelection = 0;
            string ids="",Packetids ="";
            List<Int64> intid1 = new List<long>();
            for (int i = 0; i < introw; i++)
            {


                Int64 id = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {

                    id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    // Each id is written with a trailing comma, so two selections give, for
                    // example, "12,15,".
                    ids = ids + id.ToString() + ",";
                    containsSelection++;
                }


            }

            if (containsSelection == 0)
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            else
            {

                // This removes the final comma, so "12,15," becomes "12,15". It is reached only
                // when at least one row was counted, so the string is never empty here.
                ids = ids.Substring(0, ids.Length - 1);
                //set the param and print the grid

                string strInv = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");

                frmInvoiceMultiTypeNew objf = new frmInvoiceMultiTypeNew();
                       // The section name and the "OLD" flag are set before ShowDialog, so the
                       // dialog can use them while it is open.
                       objf.SectionName = "DBSalesInvoiceList";
                       objf.InvoiceFlag = "OLD";

                objf.ShowDialog();
                itemType = objf.item;
                // Ids returns the dialog's selection as a ready-made string and is passed
                // unchanged as strIds2.
                Packetids=objf.Ids;
                ReportNameInvoice = objf.ReportNameInvoice;
                if (itemType.Length == 0)
                    return;

                int i1 = itemType.Length;

                string strWPa = (ChkWithAddress.Checked == true) ? "Y" : "N";

                ABM_6.Reports.Master.rptViewer obj = new Reports.Master.rptViewer();
                obj.ReportName = ReportNameInvoice[0].ToString() + ".rpt";


                string strReportName1 = ReportNameInvoice[0].ToString() + ".rpt";
                if (ReportNameInvoice.Length > 1)
                {
                    strReportName1 = ReportNameInvoice[1].ToString() + ".rpt";
                } 

                // This uses the same one-or-two report rule as Print_Invoice. Here, though, both
                // viewers receive identical parameter lists and differ only in report name.
                if (strReportName1 == obj.ReportName)
                {
                    obj.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                        obj.DirectPrint = "T";

                    string strDMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");

                    List<AmisysItem> list2 = new List<AmisysItem>();
                    list2.Add(new AmisysItem("HeaderVisible", 0, strWPa, 0));
                    list2.Add(new AmisysItem("strIds1", 0,ids , 0));
                    list2.Add(new AmisysItem("strIds2", 0, Packetids, 0));
                    list2.Add(new AmisysItem("DMFactor", 0, strDMFactor, 0));
                    list2.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    obj.ParameterList = list2;

                    obj.Show();
                }
                else
                {
                    obj.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                        obj.DirectPrint = "T";

                    string strDMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");

                    List<AmisysItem> list2 = new List<AmisysItem>();
                    list2.Add(new AmisysItem("HeaderVisible", 0, strWPa, 0));
                    list2.Add(new AmisysItem("strIds1", 0, ids, 0));
                    list2.Add(new AmisysItem("strIds2", 0, Packetids, 0));
                    list2.Add(new AmisysItem("DMFactor", 0, strDMFactor, 0));
                    list2.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    obj.ParameterList = list2;

                    obj.Show();

                    // The second viewer repeats the full parameter list, including both id
                    // strings, and changes only ReportName.
                    obj = new Reports.Master.rptViewer();

                    obj.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                    obj.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                        obj.DirectPrint = "T";

                    strDMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");

                    list2 = new List<AmisysItem>();
                    list2.Add(new AmisysItem("HeaderVisible", 0, strWPa, 0));
                    list2.Add(new AmisysItem("strIds1", 0, ids, 0));
                    list2.Add(new AmisysItem("strIds2", 0, Packetids, 0));
                    list2.Add(new AmisysItem("DMFactor", 0, strDMFactor, 0));
                    list2.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    obj.ParameterList = list2;

                    obj.Show();
                }

            }
        }
        /// <summary>
        /// Prints packing slips for the checked, visible rows, with the ids joined into strIds1.
        /// "Packing Slip-Double" in cmbPrintList selects the double layout.
        /// </summary>
        public void Print_DelivaryChallan()
        {
            int introw = dataGridView1.Rows.Count - 1;
            int k = 0;
            List<Int64> intid = new List<long>();
            string strids = "";
            for (int i = 0; i < introw; i++)
            {
                Int64 id = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    // Checked rows that are hidden in the grid are skipped silently and are not
                    // printed.
                    if (dataGridView1.Rows[i].Visible)
                    {
                        // Column 5 of a checked visible row must hold a value other than
                        // "reference". A single failing row stops the whole print, even if other
                        // rows were valid.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strids = strids + id.ToString() + ",";
                            k++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }

                    }
                }
            }

            if (k == 0)
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            else
            {
                // The trailing comma is trimmed here, in the same way as in Print_Invoice1.
                strids = strids.Substring(0, strids.Length - 1);

                string strWPa = (ChkWithAddress.Checked == true) ? "Y" : "N";

                string strHeader = "P A C K I N G   S L I P";

                
                ABM_6.Reports.Master.rptViewer obj = new Reports.Master.rptViewer();
                if (cmbPrintList.Text == "Packing Slip-Double")
                {
                    obj.ReportName = "rptPackingSlipDouble.Rpt";
                }
                else
                {
                    obj.ReportName = "rptPackingSlip.Rpt";
                }
                obj.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                    obj.DirectPrint = "T";

                // The DMFactor value comes from key MaxCounter1 in the ChallanList section of the
                // company INI file, and falls back to "20" when the key is absent.
                string strDMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");

                List<AmisysItem> list2 = new List<AmisysItem>();
                list2.Add(new AmisysItem("HeaderVisible", 0, strWPa, 0));
                list2.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                list2.Add(new AmisysItem("DMFactor", 0, strDMFactor, 0));
                list2.Add(new AmisysItem("Header", 0, strHeader, 0));
                list2.Add(new AmisysItem("strIds1", 0, strids, 0));
                obj.ParameterList = list2;
                obj.Show();

            }

        }
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Maps the print option text to a routine. "Invoice" goes to Print_Invoice1, and "Invoice
        /// Trasport" goes to Print_HasteInvoice. The five challan, packing slip and transport
        /// options go to Print_DelivaryChallan_Double, "InvoiceDetail" goes to
        /// Print_InvoiceListdetailNew, and any other text goes to Print_InvoiceListNew.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                string Flag = cmbPrintList.Text;
                if (Flag == "Invoice")
                {
                    Print_Invoice1();
                }
                else if (cmbPrintList.Text == "Invoice Trasport" )
                {
                    Print_HasteInvoice();
                }
                else if (Flag == "Challan" || Flag == "Challan Trasport" || Flag == "Challan-Double" || Flag == "Packing Slip" || Flag == "Transport")
                {
                    Print_DelivaryChallan_Double();
                }
                else if (Flag == "InvoiceDetail")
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
                // Any exception from the chosen routine is shown to the user and written to the
                // exception log, with the form and method name in the message.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                                                                   + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Challan print that uses the same row checks as Print_DelivaryChallan. It differs in
        /// three ways: it always uses rptInvoiceChallan, reads key MaxCounter instead of
        /// MaxCounter1, and passes the combo text itself as the Header parameter.
        /// </summary>
        public void Print_Challan()
        {
            int introw = dataGridView1.Rows.Count - 1;
            int k = 0;
            List<Int64> intid = new List<long>();
            string strids = "";
            for (int i = 0; i < introw; i++)
            {
                Int64 id = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strids = strids + id.ToString() + ",";
                            k++;
                        }
                        else
                        {
                            // As in the other challan prints, one checked visible row with an
                            // empty or "reference" column 5 cancels the whole print.
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }

                    }
                }
            }

            if (k == 0)
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            else
            {
                strids = strids.Substring(0, strids.Length - 1);

                string strWPa = (ChkWithAddress.Checked == true) ? "Y" : "N";

                ABM_6.Reports.Master.rptViewer obj = new Reports.Master.rptViewer();
                obj.ReportName = "rptInvoiceChallan.Rpt";
                obj.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                    obj.DirectPrint = "T";

                string strDMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter", "20");

                List<AmisysItem> list2 = new List<AmisysItem>();
                list2.Add(new AmisysItem("HeaderVisible", 0, strWPa, 0));
                list2.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                list2.Add(new AmisysItem("DMFactor", 0, strDMFactor, 0));
                list2.Add(new AmisysItem("Header", 0, cmbPrintList.Text, 0));
                list2.Add(new AmisysItem("strIds1", 0, strids, 0));
                obj.ParameterList = list2;
                obj.Show();

            }

        }

        /// <summary>
        /// Clears the global selected customer, item, supplier and agent ids when the form closes.
        /// It then replaces Program.frmZInvoiceList with a fresh instance, so later uses of that
        /// global do not get the closed form.
        /// </summary>
        private void frmInvoiceDressList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;

            Program.frmZInvoiceList = new frmInvoiceDressList();
        }







        /// <summary>
        /// Reports through the ref arguments whether zero, one or more rows are checked. The scan
        /// returns as soon as a second checked row is found, so intSelRecs ends at 0, 1 or 2.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref Int64 intID)
        {
            try
            {
                int introw = dataGridView1.Rows.Count;
                intSelRecs = 0;
                // With no checked row, intSelRecs is 0 and intID keeps whatever value the caller
                // passed in.
                for (int i = 0; i < introw - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        // intID and the intRow field track the latest checked row. When two rows
                        // are checked they end up holding the second one.
                        intID = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        intSelRecs++;
                        intRow = i;
                        if (intSelRecs > 1)
                            return;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                                                                   + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints rptInvoiceHDReport for the checked rows. The ids go in strIds1, and strIds2 is
        /// always "1".
        /// </summary>
        public void Print_HasteInvoice()
        {
            int introw = dataGridView1.Rows.Count - 1;
            int k = 0;
            Int64[] intid = new Int64[introw];
            List<Int64> intid1 = new List<long>();

            string strIds1 = "";

            string strIds2 = "";
            for (int i = 0; i < introw; i++)
            {


                Int64 id = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());

                    intid[k] = id;
                    strIds1 = strIds1 + id.ToString() + ",";
                    k++;
                }


            }

            if (k > 0)
            {
                // This trims the trailing comma of the joined ids, for example turning "4,9," into
                // "4,9".
                strIds1 = strIds1.Substring(0, strIds1.Length - 1);

                int i1 = 1;

                Int64[] itemid = new Int64[i1];

                itemid[0] = 1;
                strIds2 = "1";

                string strWPa = (ChkWithAddress.Checked == true) ? "Y" : "N";

                ABM_6.Reports.Master.rptViewer obj = new Reports.Master.rptViewer();

                obj.ReportName = "rptInvoiceHDReport.rpt";

                obj.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                    obj.DirectPrint = "T";

                string strDMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");

                List<AmisysItem> list2 = new List<AmisysItem>();
                list2.Add(new AmisysItem("HeaderVisible", 0, strWPa, 0));
                list2.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                list2.Add(new AmisysItem("DMFactor", 0, strDMFactor, 0));
                list2.Add(new AmisysItem("strIds1", 0, strIds1, 0));
                list2.Add(new AmisysItem("strIds2", 0, strIds2, 0));

                obj.ParameterList = list2;


                obj.Show();
            }
            else
            {
                // Unlike the other print routines, the no-selection message here reads "Please
                // Select Any Record.".
                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

        }

        /// <summary>
        /// Clicking the payment-days check box reloads the grid through Fill_InviceGridView.
        /// </summary>
        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }
        /// <summary>
        /// Toggles the manual-clear state of the current row's bill, after asking for confirmation,
        /// and then refreshes that row.
        /// </summary>
        private void btnManualClear_Click(object sender, EventArgs e)
        {
            try
            {
                // There is nothing to act on without a current row.
                if (dataGridView1.CurrentRow == null)
                    return;
                // The last grid row is treated as not a record, which matches the bound used by
                // the print scans. Only other rows set intRow and GvId.
                if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                {
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = Int64.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                else
                     return;



                // A LightYellow background in column 3 marks a row that cannot be cleared. The
                // colours are compared through their ToString text.
                if (dataGridView1[3, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not Clear this Record.");
                    return;
                }

                string Manualclear = "F";
                
                // An empty or null IM_RMClear cell counts as "F", meaning not manually cleared.
                // The Flag column below is defaulted to "F" in the same way.
                if (dataGridView1["IM_RMClear", intRow].Value != null
                    && dataGridView1["IM_RMClear", intRow].Value.ToString() != "")
                    Manualclear = dataGridView1["IM_RMClear", intRow].Value.ToString();

                string Flag = "F";
                if (dataGridView1["Flag", intRow].Value != null && dataGridView1["Flag", intRow].Value.ToString() != "")
                    Flag = dataGridView1["Flag", intRow].Value.ToString();

                // A bill with Flag "C" that was not manually cleared is reported as already clear,
                // and nothing is changed.
                if (Flag == "C" && Manualclear == "F")
                {
                    MessageBox.Show("This bill is already Clear");
                    return;
                }

                // A bill that is already manually cleared ("T") is offered an unclear, which
                // writes "F". Any other bill is offered a clear, which writes "T".
                if (Manualclear == "T")
                {

                    switch (MessageBox.Show("Record is Already  Cleared..Are You sure want to Unclear this Record?", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {

                        case DialogResult.Yes:
                            // The write is skipped when GvId is not positive. Answering No only
                            // writes a log line.
                            if (GvId > 0)
                            {
                                Program.ObjInvoiceDL.ManualClear_Bill(GvId, "F");
                                LogMessage = "Bill UnClear Successfully.";

                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }
                            break;
                        case DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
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
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;
                    }

                }
                // Update_FillGV reads GvId, so it must run before GvId is reset to 0 on the next
                // line. It also runs when the user answered No.
                Update_FillGV();
                GvId = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                        + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox1.Checked == true)
            {
                weldanoPeriod1.Visible = true;
            }
            else
                weldanoPeriod1.Visible = false;
        }

        /// <summary>
        /// Reloads the single bill GvId from the data layer with the current ObjInvoiceFilter. It
        /// swaps that row into dt, restores the sort order and rebinds the grid.
        /// </summary>
        public void Update_FillGV()
        {
            DataTable udtBill = new DataTable();
            Program.ObjInvoiceDL.ReadAll_InvoiceList_211116(ref udtBill, ObjInvoiceFilter, GvId);
            if (udtBill.Rows.Count > 0)
            {
                // For example, a GvId of 42 gives the filter IM_Id='42'. The code expects dt to
                // contain that id, because drr[0] is read without a check.
                DataRow[] drr = dt.Select(string.Concat("IM_Id='", GvId, "'"));
                    int Index = dt.Rows.IndexOf(drr[0]);
                    dt.Rows.RemoveAt(Index);
                    // ImportRow places the fresh row at the end of dt, which is why the table is
                    // sorted again below.
                    dt.ImportRow(udtBill.Rows[0]);
            }

            // When the data layer returns no row, dt is left as it is but is still re-sorted and
            // rebound.
            DataView dataView = new DataView(dt);
            // Rows are sorted by date, and rows with the same date are sorted by invoice number.
            dataView.Sort = " IM_date Asc, IM_InvoiceNo Asc";

            // ToTable produces a new table in the sorted order, and that table replaces dt as the
            // grid's data source.
            dt = dataView.ToTable();


            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dataGridView1.DataSource = dt;
            // Colours and totals are recomputed after rebinding.
            Set_Color_CalculateTotal();
        }

        /// <summary>
        /// Refills the grid on a commission change, but only while FilterFlag is "T".
        /// </summary>
        private void cmbCommission_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                       + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// After each column header click, Set_Color_CalculateTotal recomputes the colours and
        /// totals for the row order the click leaves.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            Set_Color_CalculateTotal();
        }





        /// <summary>
        /// Prints challan, packing slip or transport copies for the checked, visible rows. It uses
        /// the same row checks and id string as Print_DelivaryChallan, and the print option text
        /// chooses the report file and the header text.
        /// </summary>
        public void Print_DelivaryChallan_Double()
        {
            int introw = dataGridView1.Rows.Count - 1;
            int k = 0;
            List<Int64> intid = new List<long>();
            string strids = "";
            for (int i = 0; i < introw; i++)
            {
                Int64 id = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strids = strids + id.ToString() + ",";
                            k++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }

                    }
                }
            }

            if (k == 0)
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            else
            {
                strids = strids.Substring(0, strids.Length - 1);

                string strWPa = (ChkWithAddress.Checked == true) ? "Y" : "N";

                string strHeader = "D E L I V E R Y  C H A L L A N";
                ABM_6.Reports.Master.rptViewer obj = new Reports.Master.rptViewer();
                // DeliveryChallanReport with the delivery challan header is the default, and it is
                // what the "Challan" option uses.
                obj.ReportName = "DeliveryChallanReport.Rpt";
                if (cmbPrintList.Text == "Challan")
                {
                    strHeader = "D E L I V E R Y  C H A L L A N";
                }
                else if (cmbPrintList.Text == "Challan-Double")
                {
                    obj.ReportName = "DeliveryChallanReportDouble.Rpt";
                    strHeader = "D E L I V E R Y  C H A L L A N";
                }
                else if (cmbPrintList.Text == "Challan Trasport")
                {
                    obj.ReportName = "rptHasteChallan.Rpt";
                    strHeader = "D E L I V E R Y  C H A L L A N";
                }
                else
                {
                    // Any option not named above gets the packing slip header. For example,
                    // "Packing Slip" prints DeliveryChallanReport.Rpt with that header.
                    strHeader = "P A C K I N G   S L I P";
                }


                obj.ReportPath = Program.oGlobal.RptPath;

                // "Transport" switches the report to rptTransportCopy but keeps the packing slip
                // header set above.
                if (cmbPrintList.Text == "Transport")
                    obj.ReportName = "rptTransportCopy.Rpt";

                if (chkPrintPreview.Checked == false)
                    obj.DirectPrint = "T";

                // All the options handled by this method take DMFactor from key MaxCounter1 in the
                // ChallanList section, with "20" as the default.
                string strDMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");

                List<AmisysItem> list2 = new List<AmisysItem>();
                list2.Add(new AmisysItem("HeaderVisible", 0, strWPa, 0));
                list2.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                list2.Add(new AmisysItem("DMFactor", 0, strDMFactor, 0));
                list2.Add(new AmisysItem("Header", 0, strHeader, 0));
                list2.Add(new AmisysItem("strIds1", 0, strids, 0));
                obj.ParameterList = list2;
                obj.Show();

            }

        }
    }
}
