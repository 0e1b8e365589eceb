/*
 * Prints invoices, delivery challans and packing slips for the rows ticked in dataGridView1, and
 * lets the user mark one bill as cleared or not cleared. Each print routine walks the grid's
 * checkbox column (column 0), collects the IM_Id of every ticked row into a long array or a
 * comma-joined string, then fills an rptViewer with a report file name, Program.oGlobal.RptPath
 * and a parameter list before showing it. Every parameter list carries HeaderVisible (Y/N from
 * ChkWithAddress), DMFactor read from the company INI and FooterName from Program.CmpName; some
 * routines also pass the ids as strIds1/strIds2 or a printed Header title. btnPrintNew_Click picks
 * the routine from cmbPrintList's text. btnManualClear_Click records the current row in the intRow
 * and GvId fields, calls Program.ObjInvoiceDL.ManualClear_Bill, and then Update_FillGV uses GvId
 * to swap in the refreshed row of the shared dt table and rebind the grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using System.Drawing.Drawing2D;
using System.Drawing.Text;

using Weldano;
using ABM_6.Reports.Master;
using ClassLibrary1;
using System.Data.OleDb;

using System.Reflection;

using ABM6_Invoice;
namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceDressOrderList : Form
    {

        #region--------------- Button Click Event Presses for poup windows -------------
        /// <summary>
        /// Prints the ticked invoices through the report names that frmInvoiceMultiTypeNew returns.
        /// When only one report name is returned, or the first two match, one viewer gets every
        /// item id. Otherwise the first report gets only the first item id and the second report
        /// gets the remaining ones. Invoice ids go to each viewer as a long array (intid), not as a
        /// parameter string.
        /// </summary>
        public void Print_Invoice()
        {
            int intcount;
            int intRows;
            int intselrecs;

            // The loop below stops before the grid's last row, as every grid walk in this form
            // does, so that row is never read even if ticked.
            intcount = dataGridView1.Rows.Count - 1;
            intselrecs = 0;
            // The array is sized to all rows considered, not to the ticked ones. Only the first
            // intselrecs slots get ids and the rest stay 0. For example, 10 rows with rows 2, 5
            // and 7 ticked give [id2, id5, id7, 0, 0, 0, 0, 0, 0, 0].
            long[] intid = new long[intcount];
            List<Int64> intsel = new List<Int64>();

            for (intRows = 0; intRows < intcount; intRows++)
            {
                long newid = 0;

                // Column 0 holds the tick. A null cell value converts to false, so an untouched
                // row is skipped.
                if (Convert.ToBoolean(dataGridView1[0, intRows].Value) == true)
                {
                    // long.Parse throws on an empty or non-numeric IM_Id. There is no catch here,
                    // so the exception leaves this method.
                    newid = long.Parse(dataGridView1["IM_Id", intRows].Value.ToString());
                    intid[intselrecs] = newid;
                    intselrecs = intselrecs + 1;
                }
            }

            // With nothing ticked the user is warned and no dialog or report is opened.
            if (intselrecs == 0)
            {
                MessageBox.Show("Select Record To Print","", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            string InvTypeOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");
         
                    // The dialog is modal. Its item, itemid and ReportNameInvoice values are read
                    // only after it closes.
                    frmInvoiceMultiTypeNew oInvForm = new frmInvoiceMultiTypeNew();
                    oInvForm.ShowDialog();


                    // itemType and ReportNameInvoice are form fields, so each print call
                    // overwrites what the previous call left in them.
                    itemType = oInvForm.item;
                    ReportNameInvoice = oInvForm.ReportNameInvoice;

                    // An empty item array from the dialog ends the method without showing any
                    // report.
                    if (itemType.Length == 0)
                    {
                        return;
                    }

                    int ItemPrintCount = itemType.Length;
                    Int64[] ItmId = new Int64[ItemPrintCount];
                    // ItmId takes the dialog's itemid array, so the split further down relies on
                    // itemid having at least itemType.Length entries.
                    ItmId = oInvForm.itemid;
                    string Header="N";
                      
                    // HeaderVisible is passed to the report as the string "Y" or "N", not as a
                    // boolean.
                    if (ChkWithAddress.Checked == true)
                    {
                        Header = "Y";
                    }
                    else
                    {
                        Header = "N";                  
                    
                    
                    }
                      

                    rptViewer oReportView = new rptViewer();
                    // The report file is the first returned name plus the ".rpt" extension.
                    oReportView.ReportName = ReportNameInvoice[0].ToString() + ".rpt";


                    // Memo holds the second name when at least two exist, otherwise the first. So
                    // ["A"] gives "A.rpt", which equals the viewer's name and takes the
                    // single-viewer branch, while ["A","B"] gives "B.rpt" and takes the two-viewer
                    // branch.
                    string Memo = ReportNameInvoice[0].ToString() + ".rpt";
                    if (ReportNameInvoice.Length > 1)
                    {
                        Memo = ReportNameInvoice[1].ToString() + ".rpt";
                    }
                    

                    string DMFactor;
                    List<Weldano.AmisysItem> reportParamList;


                    if (Memo == oReportView.ReportName)
                    {

                        oReportView.ReportPath = Program.oGlobal.RptPath;
                        // DirectPrint is set to "T" only when preview is unticked. With preview
                        // ticked the property is left as the viewer's own default.
                        if (chkPrintPreview.Checked == false)
                        {
                            oReportView.DirectPrint = "T";
                        }
                        // DMFactor comes from the MaxCounter1 key of the DBSalesInvoiceList
                        // section, with "20" passed as the fallback argument. It is passed on as a
                        // string.
                        DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                        reportParamList = new List<Weldano.AmisysItem>();

                        reportParamList.Add(new Weldano.AmisysItem("HeaderVisible", 0, Header, 0));
                        reportParamList.Add(new Weldano.AmisysItem("DMFactor", 0, DMFactor, 0));
                        reportParamList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));

                        oReportView.ParameterList = reportParamList;

                        // The whole intid array goes to the viewer, including its trailing zero
                        // slots.
                        oReportView.intid = intid;
                        oReportView.Rptid = ItmId;
                        oReportView.Show();
                    }
                    else
                    {
                        oReportView.ReportPath = Program.oGlobal.RptPath;
                        if (chkPrintPreview.Checked == false)
                        {
                            oReportView.DirectPrint = "T";
                        }
                        DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                        reportParamList = new List<Weldano.AmisysItem>();

                        reportParamList.Add(new Weldano.AmisysItem("HeaderVisible", 0, Header, 0));
                        reportParamList.Add(new Weldano.AmisysItem("DMFactor", 0, DMFactor, 0));
                        reportParamList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                            
                        oReportView.ParameterList = reportParamList;

                        oReportView.intid = intid;
                        // The first report of the pair receives only the first item id.
                        long[] itid= new long[1];
                        itid[0]=ItmId[0];
                        oReportView.Rptid = itid;
                        oReportView.Show();

                        // A second, separate viewer is built for the second report name. Each
                        // viewer gets its own freshly built parameter list with identical values.
                        oReportView = new rptViewer();
                        oReportView.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                        oReportView.ReportPath = Program.oGlobal.RptPath;
                        if (chkPrintPreview.Checked == false)
                        {
                            oReportView.DirectPrint = "T";
                        }
                        DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                        reportParamList = new List<Weldano.AmisysItem>();

                        reportParamList.Add(new Weldano.AmisysItem("HeaderVisible", 0, Header, 0));
                        reportParamList.Add(new Weldano.AmisysItem("DMFactor", 0, DMFactor, 0));
                        reportParamList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));

                        oReportView.ParameterList = reportParamList;
                        oReportView.intid = intid;
                        // The second report receives every item id after the first. For example,
                        // ItmId [7, 8, 9] with ItemPrintCount 3 gives itid [8, 9].
                        itid = new long[ItemPrintCount - 1];
                        for (int im = 0; im < ItemPrintCount - 1; im++)
                        {

                            itid[im] = ItmId[im + 1];
                        }
                        oReportView.Rptid = itid;

                        oReportView.Show();

                    }

        }

        /// <summary>
        /// Same flow as Print_Invoice, but the ids travel as report parameters instead of arrays.
        /// strIds1 is the comma-joined ticked invoice ids and strIds2 is the dialog's Ids string.
        /// In the two-report case both viewers receive the same parameter values; only the report
        /// name differs.
        /// </summary>
        public void Print_Invoice1()
        {
            int intcount;
            int intRows;
            int intselrecs;
            string Ids1 = "";
            string Ids2 = "";

            intcount = dataGridView1.Rows.Count - 1;
            intselrecs = 0;
            
            List<Int64> intsel = new List<Int64>();

            for (intRows = 0; intRows < intcount; intRows++)
            {
                long newid = 0;

                if (Convert.ToBoolean(dataGridView1[0, intRows].Value) == true)
                {
                    newid = long.Parse(dataGridView1["IM_Id", intRows].Value.ToString());
                    // Each ticked id is followed by a comma, e.g. "12,15,20,".
                    Ids1 = Ids1 + newid.ToString() + ",";
                    intselrecs = intselrecs + 1;
                }
            }

            if (intselrecs == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Drops the trailing comma ("12,15,20," becomes "12,15,20"). The zero-selection guard
            // above ensures the string is not empty at this point.
            Ids1 = Ids1.Substring(0, Ids1.Length - 1);

            string InvTypeOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");

            frmInvoiceMultiTypeNew oInvForm = new frmInvoiceMultiTypeNew();
            // SectionName and InvoiceFlag must be set before ShowDialog so the dialog can use them
            // while it is open.
            oInvForm.SectionName = "DBSalesInvoiceList";
            oInvForm.InvoiceFlag = "OLD";
            oInvForm.ShowDialog();


            itemType = oInvForm.item;
            // Ids2 is passed through unchanged as the strIds2 parameter.
            Ids2 = oInvForm.Ids;
            ReportNameInvoice = oInvForm.ReportNameInvoice;

            // An empty item array from the dialog stops here, before any viewer is created.
            if (itemType.Length == 0)
            {
                return;
            }

            int ItemPrintCount = itemType.Length;
           
            string Header = "N";

            if (ChkWithAddress.Checked == true)
            {
                Header = "Y";
            }
            else
            {
                Header = "N";


            }


            rptViewer oReportView = new rptViewer();
            oReportView.ReportName = ReportNameInvoice[0].ToString() + ".rpt";


            string Memo = ReportNameInvoice[0].ToString() + ".rpt";
            // Same Memo rule as in Print_Invoice: a single viewer when there is one name or the
            // first two names match.
            if (ReportNameInvoice.Length > 1)
            {
                Memo = ReportNameInvoice[1].ToString() + ".rpt";
            }


            string DMFactor;
            List<Weldano.AmisysItem> reportParamList;


            if (Memo == oReportView.ReportName)
            {

                oReportView.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    oReportView.DirectPrint = "T";
                }
                DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                reportParamList = new List<Weldano.AmisysItem>();

                reportParamList.Add(new Weldano.AmisysItem("HeaderVisible", 0, Header, 0));
                // The viewer receives no id arrays in this routine, so the report depends on
                // strIds1 and strIds2 alone.
                reportParamList.Add(new Weldano.AmisysItem("strIds1", 0, Ids1, 0));
                reportParamList.Add(new Weldano.AmisysItem("strIds2", 0, Ids2, 0));
                reportParamList.Add(new Weldano.AmisysItem("DMFactor", 0, DMFactor, 0));
                reportParamList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));

                oReportView.ParameterList = reportParamList;

                oReportView.Show();
            }
            else
            {
                oReportView.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    oReportView.DirectPrint = "T";
                }
                DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                reportParamList = new List<Weldano.AmisysItem>();

                reportParamList.Add(new Weldano.AmisysItem("HeaderVisible", 0, Header, 0));
                reportParamList.Add(new Weldano.AmisysItem("strIds1", 0, Ids1, 0));
                reportParamList.Add(new Weldano.AmisysItem("strIds2", 0, Ids2, 0));
                reportParamList.Add(new Weldano.AmisysItem("DMFactor", 0, DMFactor, 0));
                reportParamList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));

                oReportView.ParameterList = reportParamList;

                oReportView.Show();

                // The second report gets exactly the same five parameters as the first; unlike
                // Print_Invoice, nothing is split between the two.
                oReportView = new rptViewer();
                oReportView.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                oReportView.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    oReportView.DirectPrint = "T";
                }
                DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                reportParamList = new List<Weldano.AmisysItem>();

                reportParamList.Add(new Weldano.AmisysItem("HeaderVisible", 0, Header, 0));
                reportParamList.Add(new Weldano.AmisysItem("strIds1", 0, Ids1, 0));
                reportParamList.Add(new Weldano.AmisysItem("strIds2", 0, Ids2, 0));
                reportParamList.Add(new Weldano.AmisysItem("DMFactor", 0, DMFactor, 0));
                reportParamList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));

                oReportView.ParameterList = reportParamList;
                oReportView.Show();

            }

        }


        //----------------------------delivary Challan----------------
        public void Print_DelivaryChallan()
        {
            // Prints a packing slip for the ticked visible rows, using the double layout when
            // cmbPrintList reads "Packing Slip-Double". The selected ids go to the report as the
            // comma-joined strIds1 parameter.
            int intcount;
            int intRows;
            int intselrecs;
            intcount = dataGridView1.Rows.Count - 1;
            intselrecs = 0;
            List<Int64> intsel = new List<Int64>();
            string intid = "";
            for (intRows = 0; intRows < intcount; intRows++)
            {
                long newid = 0;

                if (Convert.ToBoolean(dataGridView1[0, intRows].Value) == true)
                {
                    // Ticked rows that are hidden are skipped silently and are not counted.
                    if (dataGridView1.Rows[intRows].Visible == true)
                    {
                        // A ticked visible row whose column 5 is null or reads "reference" stops
                        // the whole print with a warning, even when other ticked rows are valid.
                        if (dataGridView1[5, intRows].Value != null && dataGridView1[5, intRows].Value.ToString() != "reference")
                        {
                            newid = long.Parse(dataGridView1["IM_Id", intRows].Value.ToString());
                            intid = intid + newid.ToString() + ",";
                            intselrecs = intselrecs + 1;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                    }
                }
            }

            if (intselrecs == 0)
            {
                MessageBox.Show("Select Record To Print","", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Strips the trailing comma. At least one id is present here because of the guard just
            // above.
            intid = intid.Substring(0, intid.Length - 1);

            string Header;
            if (ChkWithAddress.Checked == true)
            {
                Header = "Y";
            }
            else
            {
                Header = "N";
            }


            // The printed title is always the packing-slip text in this routine, whichever layout
            // is chosen.
            string Mheader = "P A C K I N G   S L I P";

            rptViewer oReportView = new rptViewer();

            // The layout choice depends on an exact text match; any other combo text prints the
            // single layout.
            if (cmbPrintList.Text == "Packing Slip-Double")
            {
              oReportView.ReportName = "rptPackingSlipDouble.Rpt";
            }
            else
            {
                oReportView.ReportName = "rptPackingSlip.Rpt";
            }
            oReportView.ReportPath = Program.oGlobal.RptPath;

            if (chkPrintPreview.Checked == false)
            {
                oReportView.DirectPrint = "T";
            }


            // DMFactor here comes from the ChallanList section's MaxCounter1 key, not from the
            // invoice section.
            string DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");

            List<Weldano.AmisysItem> reportParamList = new List<Weldano.AmisysItem>();
           
            reportParamList.Add(new Weldano.AmisysItem("HeaderVisible", 0, Header, 0));
            reportParamList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
            reportParamList.Add(new Weldano.AmisysItem("DMFactor", 0, DMFactor, 0));
            reportParamList.Add(new Weldano.AmisysItem("Header", 0, Mheader, 0));
            reportParamList.Add(new Weldano.AmisysItem("strIds1", 0, intid, 0));
            oReportView.ParameterList = reportParamList;

            oReportView.Show();


        }

        #endregion

        #region--------------- Form Events -------------

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }
        
        /// <summary>
        /// Chooses the print routine from cmbPrintList's exact text, so the strings, including the
        /// "Trasport" spelling, must match the combo items. "Invoice" goes to Print_Invoice1,
        /// "Invoice Trasport" to Print_HasteInvoice, and the challan, packing and transport texts
        /// to Print_DelivaryChallan_Double. "InvoiceDetail" goes to Print_InvoiceListdetailNew, and
        /// any other text to Print_InvoiceListNew.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                if (cmbPrintList.Text == "Invoice")
                {
                            Print_Invoice1();
                }
                else if (cmbPrintList.Text == "Invoice Trasport")
                {
                            Print_HasteInvoice();
                }
                else if(cmbPrintList.Text =="Challan"||cmbPrintList.Text == "Challan Trasport"||cmbPrintList.Text == "Challan-Double"
                    || cmbPrintList.Text == "Packing Slip"||cmbPrintList.Text == "Transport")
                {
                            Print_DelivaryChallan_Double();
                }
                else if (cmbPrintList.Text == "InvoiceDetail")
                {
                    Print_InvoiceListdetailNew();
              
                }
                else 
                {
                    Print_InvoiceListNew();
                }
            }
            catch(Exception ex) 
            {
                // An exception thrown inside any print routine is caught here. The message names
                // this handler, because GetCurrentMethod runs in the catch; it is then shown to
                // the user and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Prints the ticked visible rows as a challan with the fixed rptInvoiceChallan report,
        /// using the same row rules as the other challan routines. The combo text itself is passed
        /// as the printed Header.
        /// </summary>
        public void Print_Challan()
        {
            int intcount;
            int intRows;
            int intselrecs;
            intcount = dataGridView1.Rows.Count - 1;
            intselrecs = 0;
            List<Int64> intsel = new List<Int64>();
            string intid = "";
            for (intRows = 0; intRows < intcount; intRows++)
            {
                long newid = 0;

                if (Convert.ToBoolean(dataGridView1[0, intRows].Value) == true)
                {
                    if (dataGridView1.Rows[intRows].Visible == true)
                    {
                        // A null or "reference" value in column 5 of any ticked visible row ends
                        // the print before anything is shown.
                        if (dataGridView1[5, intRows].Value != null&&dataGridView1[5, intRows].Value.ToString()!="reference")
                        {
                            newid = long.Parse(dataGridView1["IM_Id", intRows].Value.ToString());
                            intid = intid + newid.ToString() + ",";
                            intselrecs = intselrecs + 1;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                    }
                }
            }

            if (intselrecs == 0)
            {
                MessageBox.Show("Select Record To Print","", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Trims the trailing comma from the id list. The guard above ensures the string has at
            // least one id here.
            intid = intid.Substring(0, intid.Length - 1);

            string Header;
            if (ChkWithAddress.Checked == true)
            {
                Header = "Y";
            }
            else
            {
                Header = "N";
            }




            rptViewer oReportView = new rptViewer();
            oReportView.ReportName = "rptInvoiceChallan.Rpt"; 
            oReportView.ReportPath = Program.oGlobal.RptPath;

            if (chkPrintPreview.Checked == false)
            {
                oReportView.DirectPrint = "T";
            }


            // Unlike the other challan routines, this one reads the MaxCounter key rather than
            // MaxCounter1.
            string DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter", "20");

            List<Weldano.AmisysItem> reportParamList = new List<Weldano.AmisysItem>();

            reportParamList.Add(new Weldano.AmisysItem("HeaderVisible", 0, Header, 0));
            reportParamList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
            reportParamList.Add(new Weldano.AmisysItem("DMFactor", 0, DMFactor, 0));
            // The Header parameter is whatever text cmbPrintList shows at the moment of printing.
            reportParamList.Add(new Weldano.AmisysItem("Header", 0, cmbPrintList.Text, 0));
            reportParamList.Add(new Weldano.AmisysItem("strIds1", 0, intid, 0));
            oReportView.ParameterList = reportParamList;

            oReportView.Show();


        }

        #endregion

        #region--------------- Form Close Event -------------
        /// <summary>
        /// Clears the global selected customer, item, supplier and agent ids. It then puts a new
        /// instance of this form in Program.frmZInvoiceList, so the next open uses a fresh form
        /// instead of the closed one.
        /// </summary>
        private void frmInvoiceDressOrderList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;

            Program.frmZInvoiceList = new frmInvoiceDressOrderList();
        }

        #endregion

        #region --------------- get slected invoices -------------
        /// <summary>
        /// Counts ticked rows but stops at the second one, so intSelRecs ends as 0, 1 or 2, where 2
        /// means "more than one". intID and the intRow field hold the last ticked row examined.
        /// With nothing ticked, both keep the values they had before the call.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            int intRows, intCount;

            try
            {

                intCount = dataGridView1.Rows.Count;
                intSelRecs = 0;
                // The upper bound Count - 1 leaves out the last grid row, matching the print
                // loops.
                for (intRows = 0; intRows < intCount - 1; intRows++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, intRows].Value))
                    {
                        intID = long.Parse(dataGridView1["IM_Id", intRows].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = intRows;
                        // Returns as soon as a second ticked row is found. In that case intID
                        // holds the second row's id, not the first.
                        if (intSelRecs > 1)
                        {
                            return;
                        }
                    }
                }
            }
            catch(Exception ex) 
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Prints the ticked invoices with the fixed rptInvoiceHDReport report and no type dialog.
        /// The ids go as the strIds1 string, and strIds2 is the fixed string "1".
        /// </summary>
        public void Print_HasteInvoice()
        {
            int intcount;
            int intRows;
            int intselrecs;

            intcount = dataGridView1.Rows.Count - 1;
            intselrecs = 0;
            long[] intid = new long[intcount];
            List<Int64> intsel = new List<Int64>();

            string NewIds="";
            string newid2 = "";

            for (intRows = 0; intRows < intcount; intRows++)
            {
                long newid = 0;

                // The loop fills both the intid array and the comma-joined NewIds, but only NewIds
                // reaches the report.
                if (Convert.ToBoolean(dataGridView1[0, intRows].Value) == true)
                {
                    newid = long.Parse(dataGridView1["IM_Id", intRows].Value.ToString());
                    intid[intselrecs] = newid;
                    NewIds = NewIds + newid.ToString() + ",";
                    intselrecs = intselrecs + 1;
                }
            }

            // Any count of zero or below ends the method with a warning and no viewer.
            if (intselrecs <= 0)
            {

                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;

            }
            // Removes the trailing comma. The guard above ensures at least one id was appended.
            NewIds = NewIds.Substring(0, NewIds.Length - 1);

            int ItemPrintCount = 1;
            long[] ItmId = new Int64[ItemPrintCount];
            ItmId[0] = 1;
            // strIds2 is always "1" for this report.
            newid2 = "1";
            
            string Header = "N";

            if (ChkWithAddress.Checked == true)
            {
                Header = "Y";
            }
            else
            {
                Header = "N";


            }


            rptViewer oReportView = new rptViewer();
            oReportView.ReportName = "rptInvoiceHDReport.rpt";


            string DMFactor;
            List<Weldano.AmisysItem> reportParamList;


            oReportView.ReportPath = Program.oGlobal.RptPath;
            if (chkPrintPreview.Checked == false)
            {
                oReportView.DirectPrint = "T";
            }
            DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
            reportParamList = new List<Weldano.AmisysItem>();

            reportParamList.Add(new Weldano.AmisysItem("HeaderVisible", 0, Header, 0));
            reportParamList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
            reportParamList.Add(new Weldano.AmisysItem("DMFactor", 0, DMFactor, 0));
            reportParamList.Add(new Weldano.AmisysItem("strIds1", 0, NewIds, 0));
            reportParamList.Add(new Weldano.AmisysItem("strIds2", 0, newid2, 0));

            oReportView.ParameterList = reportParamList;

            oReportView.Show();

        }
        /// <summary>
        /// Clicking the payment-days option reloads the whole grid through Fill_InviceGridView.
        /// </summary>
        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }

        /// <summary>
        /// Toggles the manual-clear flag of the bill in the current row after a Yes/No
        /// confirmation. It then reloads just that row and resets GvId to 0.
        /// </summary>
        private void btnManualClear_Click(object sender, EventArgs e)
        {

            try
            {
                // With no current row there is nothing to clear.
                if (dataGridView1.CurrentRow == null)
                {
                    return;
                }
                // The grid's last row is excluded here, as it is in the print loops.
                if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                {
                    return;
                }
                else
                {
                    // intRow and GvId are form fields; Update_FillGV later reads GvId to find the
                    // row to refresh.
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                // A LightYellow back color on column 3 marks a row that may not be cleared. Colors
                // are compared by ToString, which matches only when the cell was styled with the
                // named Color.LightYellow; a color built from the same ARGB values prints
                // differently and would not match.
                if (dataGridView1[3, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not Clear this Record.");
                    return;
                }
                // RMFlag defaults to "F" when IM_RMClear is null or empty; a value of "T" means
                // the bill was cleared manually.
                string RMFlag = "F";
                if (dataGridView1["IM_RMClear", intRow].Value != null && dataGridView1["IM_RMClear", intRow].Value.ToString() != "")
                {
                    RMFlag = dataGridView1["IM_RMClear", intRow].Value.ToString();
                }
                // BillFlag defaults to "F" when the Flag column is null or empty.
                string BillFlag = "F";
                if (dataGridView1["Flag", intRow].Value != null && dataGridView1["Flag", intRow].Value.ToString() != "")
                {
                    BillFlag = dataGridView1["Flag", intRow].Value.ToString();
                }

                // A bill whose Flag is "C" but which was not cleared manually counts as already
                // clear, so no toggle is offered.
                if (BillFlag == "C" && RMFlag == "F")
                {
                    MessageBox.Show("This bill is already Clear");
                    return;
                }

                // A manually cleared bill ("T") is offered an unclear, which writes "F". Any other
                // RMFlag value takes the clear path below, which writes "T".
                if (RMFlag == "T")
                {
                    switch (MessageBox.Show("Record is Already  Cleared..Are You sure want to Unclear this Record?", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case System.Windows.Forms.DialogResult.Yes:
                            // The GvId > 0 check means a row whose IM_Id parses to zero or a
                            // negative number is never sent to the data layer.
                            if (GvId > 0)
                            {

                                Program.ObjInvoiceDL.ManualClear_Bill(GvId, "F");
                                LogMessage = "Bill UnClear Successfully.";      
                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Program.oGlobal.objLog.WriteLog(LogMessage);

                            }
                            break;


                        case System.Windows.Forms.DialogResult.No:

                            // Answering No only writes a log entry; nothing is changed in the
                            // data.
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;


                    }
                }
                else
                {
                    // Reached for any RMFlag other than "T". Confirming sets the flag to "T".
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

                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;


                    }

                }

                // Runs whichever button was pressed, so the row is reloaded even after a No. GvId
                // is then reset to 0.
                Update_FillGV();
                GvId = 0;
            }
            catch(Exception ex) 
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// Shows the period selector only while checkBox1 is ticked.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox1.Checked == true)
            {
                this.amisysPeriod1.Visible = true;
            }
            else
            {
                this.amisysPeriod1.Visible = false;
            
            }
        }

        /// <summary>
        /// Reloads the single invoice GvId under the current ObjInvoiceFilter and, when a row comes
        /// back, swaps it into dt in place of the old row with the same IM_Id. dt is then re-sorted
        /// and rebound. It requires dt to hold a row for GvId whenever dtFilter is not empty,
        /// because drow[0] is read without a check.
        /// </summary>
        public void Update_FillGV()
        {

            DataTable dtFilter = new DataTable();
            Program.ObjInvoiceDL.ReadAll_InvoiceList_GARREREL(ref dtFilter, ObjInvoiceFilter, GvId);
           
            if (dtFilter.Rows.Count > 0)
            {
                // The id is compared as a quoted string in the DataTable filter expression.
                DataRow[] drow = dt.Select("IM_Id='" + GvId + "'");
                int index = dt.Rows.IndexOf(drow[0]);
                dt.Rows.RemoveAt(index);
                // ImportRow appends the refreshed row at the end of dt, so the sort below is what
                // puts it back in its place.
                dt.ImportRow(dtFilter.Rows[0]); 
            }
            
            DataView dv = new DataView(dt);
            // Rows are ordered by IM_date first, then by IM_InvoiceNo within the same date.
            dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";

            // ToTable builds a new DataTable, so the dt field now refers to the sorted copy rather
            // than the old table.
            dt = dv.ToTable();

            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;


            // After rebinding, Set_Color_CalculateTotal reapplies the row colors and totals, which
            // the yellow-row check in btnManualClear_Click relies on.
            dataGridView1.DataSource = dt;
            Set_Color_CalculateTotal();
        }

        private void cmbCommission_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The grid is reloaded only while FilterFlag is "T"; otherwise changing the
                // selection does nothing.
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();

                }
            }
            catch(Exception ex) 
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reapplies the row colors and totals when a column header is clicked.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            Set_Color_CalculateTotal();
        }

        //----------------------------delivary Challan----------------
        public void Print_DelivaryChallan_Double()
        {
            // Prints every challan, packing-slip and transport variant that btnPrintNew_Click
            // routes here, using the same row rules as Print_DelivaryChallan. "Challan" uses
            // DeliveryChallanReport, "Challan-Double" its Double layout and "Challan Trasport"
            // rptHasteChallan, all with the delivery-challan title. "Transport" uses
            // rptTransportCopy, and any other text keeps DeliveryChallanReport; both of these get
            // the packing-slip title.
            int intcount;
            int intRows;
            int intselrecs;
            intcount = dataGridView1.Rows.Count - 1;
            intselrecs = 0;
            List<Int64> intsel = new List<Int64>();
            string intid = "";
            for (intRows = 0; intRows < intcount; intRows++)
            {
                long newid = 0;

                if (Convert.ToBoolean(dataGridView1[0, intRows].Value) == true)
                {
                    if (dataGridView1.Rows[intRows].Visible == true)
                    {
                        // A ticked visible row with a null or "reference" column 5 aborts the
                        // whole print with a warning.
                        if (dataGridView1[5, intRows].Value != null && dataGridView1[5, intRows].Value.ToString() != "reference")
                        {
                            newid = long.Parse(dataGridView1["IM_Id", intRows].Value.ToString());
                            intid = intid + newid.ToString() + ",";
                            intselrecs = intselrecs + 1;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                    }
                }
            }

            if (intselrecs == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Trims the trailing comma from the id list; the guard above ensures it is not empty.
            intid = intid.Substring(0, intid.Length - 1);

            string Header;
            if (ChkWithAddress.Checked == true)
            {
                Header = "Y";
            }
            else
            {
                Header = "N";
            }


            string Mheader = "D E L I V E R Y  C H A L L A N";

            rptViewer oReportView = new rptViewer();

            // DeliveryChallanReport is the default report name, kept by "Challan", "Packing Slip"
            // and any other text not handled below.
            oReportView.ReportName = "DeliveryChallanReport.Rpt";
            if (cmbPrintList.Text == "Challan")
            {
                Mheader = "D E L I V E R Y  C H A L L A N";
            }
            else if (cmbPrintList.Text == "Challan-Double")
            {
                oReportView.ReportName = "DeliveryChallanReportDouble.Rpt";
                Mheader = "D E L I V E R Y  C H A L L A N";
            }
            else if (cmbPrintList.Text == "Challan Trasport")
            {
                oReportView.ReportName = "rptHasteChallan.Rpt";
                Mheader = "D E L I V E R Y  C H A L L A N";
            }
            else
            {
                // Both "Packing Slip" and "Transport" reach this branch and get the packing-slip
                // title.
                Mheader = "P A C K I N G   S L I P";
            }
            oReportView.ReportPath = Program.oGlobal.RptPath;
            // "Transport" replaces the report name after the title was already chosen, so the
            // transport copy prints with the packing-slip title.
            if (cmbPrintList.Text == "Transport")
            {
                oReportView.ReportName = "rptTransportCopy.Rpt";
            }
            if (chkPrintPreview.Checked == false)
            {
                oReportView.DirectPrint = "T";
            }


            // DMFactor is read from ChallanList's MaxCounter1 key, with "20" as the fallback
            // argument.
            string DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");

            List<Weldano.AmisysItem> reportParamList = new List<Weldano.AmisysItem>();

            reportParamList.Add(new Weldano.AmisysItem("HeaderVisible", 0, Header, 0));
            reportParamList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
            reportParamList.Add(new Weldano.AmisysItem("DMFactor", 0, DMFactor, 0));
            reportParamList.Add(new Weldano.AmisysItem("Header", 0, Mheader, 0));
            reportParamList.Add(new Weldano.AmisysItem("strIds1", 0, intid, 0));
            oReportView.ParameterList = reportParamList;

            oReportView.Show();


        }

    }
}
