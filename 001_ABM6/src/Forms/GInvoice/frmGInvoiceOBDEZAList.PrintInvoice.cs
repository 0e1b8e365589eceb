/*
 * Print and e-invoice actions for an invoice list grid. Each action scans dataGridView1 for rows
 * whose first-column check box is ticked, reads their IM_Id values, and passes them to one or two
 * Reports.Master.rptViewer windows, either as a long[] or as a comma-separated string in the
 * strIds1 parameter. btnPrintNew_Click picks the action from the text of cmbPrintList. The actions
 * also share other settings: ChkWithAddress sets the HeaderVisible parameter, chkPrintPreview
 * decides whether DirectPrint is set, and DMFactor is read from the company INI file. The
 * e-invoice path goes through the ObjInvoiceDL HTTP calls and then refills the grid, and closing
 * the form resets the global selection ids.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ClassLibrary1;
using Weldano;
using ABM_6.Forms.Invoice;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceOBDEZAList : Form
    {
        #region PrintInvoices
        /// <summary>
        /// Prints the checked invoices as an id array. The report names and report ids come from
        /// the frmInvoiceMultiTypeNew dialog, and the method stores the chosen item types and
        /// report names in the itemType and ReportNameInvoice fields.
        /// </summary>
        public void Print_Invoice()
        {
            // The final grid row is left out of the scan, so a tick in that row is never printed.
            int intTotalRecords = dataGridView1.Rows.Count - 1;
            int intMarkedRecords = 0;
            // The array is sized for every scanned row, so slots after intMarkedRecords stay 0 and
            // go to the viewer along with the real ids.
            long[] intID = new long[intTotalRecords];
            List<long> lstID = new List<long>();

            for (int i = 0; i < intTotalRecords; i++)
            {
                long lngItemID = 0;
                // Convert.ToBoolean turns a null check box cell into false, so rows never ticked
                // are skipped.
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    // IM_Id must hold a value that parses as a long, or Int64.Parse throws. This
                    // method has no handler of its own, so the exception goes up to the caller.
                    lngItemID = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    intID[intMarkedRecords] = lngItemID;
                    intMarkedRecords++;
                }
            }

            if (intMarkedRecords == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                #region getReportName

                string a = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                frmInvoiceMultiTypeNew Obj1 = new frmInvoiceMultiTypeNew();
                // The dialog is modal, so item, ReportNameInvoice and itemid are read only after
                // the user closes it.
                Obj1.ShowDialog();
                itemType = Obj1.item;
                ReportNameInvoice = Obj1.ReportNameInvoice;
                // An empty item selection, for example from cancelling the dialog, ends the print
                // without opening a viewer.
                if (itemType.Length == 0)
                {
                    return;
                }
                #endregion

                int len = itemType.Length;
                long[] lngItemIds = new long[len];
                // The dialog's itemid array replaces the one just allocated. Later steps index it
                // from 0 to len - 1, so it must have at least as many entries as itemType.
                lngItemIds = Obj1.itemid;

                // The check box is turned into the "Y" or "N" text that the report's HeaderVisible
                // parameter receives.
                string withadd = "N";
                if (ChkWithAddress.Checked)
                {
                    withadd = "Y";
                }
                else
                {
                    withadd = "N";
                }

                Reports.Master.rptViewer Obj = new Reports.Master.rptViewer();

                Obj.ReportName = ReportNameInvoice[0].ToString() + ".rpt";

                // With only one report name, strRptName2 equals the first name, so the
                // single-viewer branch below is taken.
                string strRptName2 = ReportNameInvoice[0].ToString() + ".rpt";
                if (ReportNameInvoice.Length > 1)
                    strRptName2 = ReportNameInvoice[1].ToString() + ".rpt";

                // If both names are the same, one viewer shows every dialog id. Otherwise the
                // first report gets only the first id and the second report gets the rest. For
                // example, itemid [7, 8, 9] gives [7] to the first viewer and [8, 9] to the
                // second.
                if (strRptName2 == Obj.ReportName)
                {
                    Obj.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked != true)
                        Obj.DirectPrint = "T";

                    string strDMSize = "0";
                    // The "MaxCounter1" key in the "DBSalesGInvoiceList" section is sent as
                    // DMFactor. If the key is missing, "20" is used.
                    strDMSize = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    List<AmisysItem> plist1 = new List<AmisysItem>();
                    plist1.Add(new AmisysItem("HeaderVisible", 0, withadd)); plist1.Add(new AmisysItem("DMFactor", 0, strDMSize));
                    plist1.Add(new AmisysItem("FooterName", 0, Program.CmpName));
                    Obj.ParameterList = plist1;
                    // intid carries the selected invoice ids, and Rptid carries the report item
                    // ids from the dialog.
                    Obj.intid = intID;
                    Obj.Rptid = lngItemIds;
                    Obj.Show();
                }
                else
                {
                    Obj.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked != true)
                        Obj.DirectPrint = "T";

                    string strDMSize = "0";
                    strDMSize = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    List<AmisysItem> plist = new List<AmisysItem>();
                    plist.Add(new AmisysItem("HeaderVisible", 0, withadd)); plist.Add(new AmisysItem("DMFactor", 0, strDMSize));
                    plist.Add(new AmisysItem("FooterName", 0, Program.CmpName));
                    Obj.ParameterList = plist;
                    Obj.intid = intID;
                    long[] lngIDs = new long[1];
                    lngIDs[0] = lngItemIds[0];
                    Obj.Rptid = lngIDs;
                    Obj.Show();

                    // A new viewer instance is needed because the first one is already shown with
                    // its own report and parameters.
                    Obj = new Reports.Master.rptViewer();

                    Obj.ReportName = ReportNameInvoice[1].ToString() + ".rpt";

                    Obj.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked != true)
                        Obj.DirectPrint = "T";

                    strDMSize = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    plist = new List<AmisysItem>();
                    plist.Add(new AmisysItem("HeaderVisible", 0, withadd)); plist.Add(new AmisysItem("DMFactor", 0, strDMSize));
                    plist.Add(new AmisysItem("FooterName", 0, Program.CmpName));
                    Obj.ParameterList = plist;
                    Obj.intid = intID;
                    // The ids after the first are copied one place down. If len is 1 this array is
                    // empty.
                    lngIDs = new long[len - 1];
                    for (int i = 0; i < len - 1; i++)
                    {
                        lngIDs[i] = lngItemIds[i + 1];
                    }
                    Obj.Rptid = lngIDs;
                    Obj.Show();
                }
            }
        }
        #endregion

        #region Print all Types of invoice list
        /// <summary>
        /// Prints the checked invoices for one invoice variant and passes the ids as a
        /// comma-separated string instead of an array. strFlag is the combo text that chose this
        /// method and sets the dialog's InvoiceFlag.
        /// </summary>
        public void Print_Invoice1(string strFlag)
        {
            int intTotalRecords = dataGridView1.Rows.Count - 1;
            int intMarkedRecords = 0;
            string strID = "";
            string StrIds2 = "";
            List<long> lstID = new List<long>();

            for (int i = 0; i < intTotalRecords; i++)
            {
                long lngItemID = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    lngItemID = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    // Every id is followed by a comma, and the trailing comma is removed once at
                    // least one row is marked. For example, ids 5 and 9 give "5,9," and then
                    // "5,9".
                    strID = strID + lngItemID.ToString() + ",";
                    intMarkedRecords++;
                }
            }

            if (intMarkedRecords == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                // This runs only when intMarkedRecords is above zero, so the string is never empty
                // here and Substring is safe to call.
                strID = strID.Substring(0, strID.Length - 1);
                #region getReportName

                string a = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                frmInvoiceMultiTypeNew Obj1 = new frmInvoiceMultiTypeNew();
                Obj1.SectionName = "DBSalesGInvoiceList";
                // "Invoice" maps to flag "0", and every other variant passes its last character.
                // For example, "Invoice3" gives "3".
                if (strFlag == "Invoice")
                    Obj1.InvoiceFlag = "0";
                else
                    Obj1.InvoiceFlag = strFlag.Substring(strFlag.Length - 1);

                Obj1.ShowDialog();
                itemType = Obj1.item;
                // Ids from the dialog are passed to the report as strIds2, next to the invoice ids
                // in strIds1.
                StrIds2 = Obj1.Ids;
                ReportNameInvoice = Obj1.ReportNameInvoice;

                if (itemType.Length == 0)
                {
                    return;
                }
                #endregion

                int len = itemType.Length;

                string withadd = "N";
                if (ChkWithAddress.Checked)
                {
                    withadd = "Y";
                }
                else
                {
                    withadd = "N";
                }

                Reports.Master.rptViewer Obj = new Reports.Master.rptViewer();

                Obj.ReportName = ReportNameInvoice[0].ToString() + ".rpt";

                string strRptName2 = ReportNameInvoice[0].ToString() + ".rpt";
                if (ReportNameInvoice.Length > 1)
                    strRptName2 = ReportNameInvoice[1].ToString() + ".rpt";

                // This DMFactor read and the list created below are used only by the single-report
                // branch. The two-report branch reads the value again and builds fresh lists.
                string strDMSize = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> plist1 = new List<AmisysItem>();
                // Unlike Print_Invoice, both viewers in the two-report branch get the same strIds1
                // and strIds2. The ids are not split between the reports.
                if (strRptName2 == Obj.ReportName)
                {
                    Obj.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked != true) Obj.DirectPrint = "T";

                    plist1.Add(new AmisysItem("HeaderVisible", 0, withadd)); plist1.Add(new AmisysItem("strIds1", 0, strID));
                    plist1.Add(new AmisysItem("strIds2", 0, StrIds2)); plist1.Add(new AmisysItem("DMFactor", 0, strDMSize));
                    plist1.Add(new AmisysItem("FooterName", 0, Program.CmpName));
                    // State and StateCode are fixed text literals. GST number and charges group
                    // come from Program.oGlobal.
                    plist1.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo)); plist1.Add(new AmisysItem("State", 0, "Gujarat"));
                    plist1.Add(new AmisysItem("StateCode", 0, "24")); plist1.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString()));
                    Obj.ParameterList = plist1;
                    Obj.Show();
                }
                else
                {
                    Obj.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked != true) Obj.DirectPrint = "T";

                    strDMSize = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    plist1 = new List<AmisysItem>();
                    plist1.Add(new AmisysItem("HeaderVisible", 0, withadd)); plist1.Add(new AmisysItem("strIds1", 0, strID));
                    plist1.Add(new AmisysItem("strIds2", 0, StrIds2)); plist1.Add(new AmisysItem("DMFactor", 0, strDMSize));
                    plist1.Add(new AmisysItem("FooterName", 0, Program.CmpName));
                    plist1.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo)); plist1.Add(new AmisysItem("State", 0, "Gujarat"));
                    plist1.Add(new AmisysItem("StateCode", 0, "24")); plist1.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString()));
                    Obj.ParameterList = plist1;
                    Obj.Show();

                    // A second viewer opens the second report name with an identical parameter
                    // set.
                    Obj = new Reports.Master.rptViewer();

                    Obj.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                    Obj.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked != true)
                        Obj.DirectPrint = "T";

                    strDMSize = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    plist1 = new List<AmisysItem>();
                    plist1.Add(new AmisysItem("HeaderVisible", 0, withadd)); plist1.Add(new AmisysItem("strIds1", 0, strID));
                    plist1.Add(new AmisysItem("strIds2", 0, StrIds2)); plist1.Add(new AmisysItem("DMFactor", 0, strDMSize));
                    plist1.Add(new AmisysItem("FooterName", 0, Program.CmpName));
                    plist1.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo)); plist1.Add(new AmisysItem("State", 0, "Gujarat"));
                    plist1.Add(new AmisysItem("StateCode", 0, "24")); plist1.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString()));
                    Obj.ParameterList = plist1;
                    Obj.Show();
                }
            }
        }
        #endregion

        #region PrintDelivaryChallan
        /// <summary>
        /// Prints a packing slip for the checked, visible rows. rptPackingSlipDouble.Rpt is used
        /// when the combo reads "Packing Slip-Double", and rptPackingSlip.Rpt otherwise.
        /// </summary>
        public void Print_DelivaryChallan()
        {
            int intTotalRecords = dataGridView1.Rows.Count - 1;
            int intMarkedRecords = 0;
            List<long> lstID = new List<long>();
            string strID = "";

            for (int i = 0; i < intTotalRecords; i++)
            {
                long lngItemID = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    // Rows hidden by filtering are skipped even if ticked, so only rows the user
                    // can see are printed.
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        // Column index 5 is checked by position. A ticked visible row whose cell
                        // there is null or reads "reference" stops the whole print at once with a
                        // warning, and no partial report is produced.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            lngItemID = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strID = strID + lngItemID + ",";
                            intMarkedRecords++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                    }

                }
            }

            if (intMarkedRecords == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                strID = strID.Substring(0, strID.Length - 1);

                string withadd = "N";
                if (ChkWithAddress.Checked)
                {
                    withadd = "Y";
                }
                else
                {
                    withadd = "N";
                }

                string strHeader = "P A C K I N G   S L I P";

                Reports.Master.rptViewer Obj = new Reports.Master.rptViewer();
                if (cmbPrintList.Text == "Packing Slip-Double")
                {
                    Obj.ReportName = "rptPackingSlipDouble.Rpt";
                }
                else
                {
                    Obj.ReportName = "rptPackingSlip.Rpt";
                }

                Obj.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked != true) Obj.DirectPrint = "T";
                // This report reads its DMFactor from the "ChallanList" section rather than
                // "DBSalesGInvoiceList".
                string strDMSize = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
                List<AmisysItem> plist1 = new List<AmisysItem>();
                plist1.Add(new AmisysItem("HeaderVisible", 0, withadd)); plist1.Add(new AmisysItem("FooterName", 0, Program.CmpName));
                plist1.Add(new AmisysItem("DMFactor", 0, strDMSize)); plist1.Add(new AmisysItem("Header", 0, strHeader));
                plist1.Add(new AmisysItem("strIds1", 0, strID));
                Obj.ParameterList = plist1;
                Obj.Show();
            }
        }
        #endregion

        #region PrintInvoicedetail List
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }
        #endregion 

        #region btnprint Click
        /// <summary>
        /// Sends the Print button to a print routine chosen by the exact text of cmbPrintList.
        /// Exceptions thrown in any called routine, such as a failed Int64.Parse, are caught here,
        /// shown and written to the exception log.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                // The separator entry in the list does nothing.
                if (cmbPrintList.Text == "-------------")
                {
                    return;
                }
                // The three e-invoice entries share one routine, which reads the combo text again
                // to decide between generate, cancel and print.
                if (cmbPrintList.Text == "E-Invoice-Gen" || cmbPrintList.Text == "E-Invoice-Cancel" || cmbPrintList.Text == "E-Invoice-Print")
                {
                    Generate_EInvoice();
                    return;
                }
                string str = cmbPrintList.Text;
                if (str == "Invoice" || str == "Invoice1" || str == "Invoice2" ||
                    str == "Invoice3" || str == "Invoice4")
                {
                    Print_Invoice1(str);
                }
                else if (str == "GST Summary" || str == "TCS Summary" || str == "GST Summary-HSNDetails" ||
                    str == "GST Summary-Details" || str == "CustWise GST Summary" || str == "CustWise GST Summary-Details")
                {
                    Print_GSTSummary();
                }
                else if (cmbPrintList.Text == "Invoice Trasport")
                {
                    Print_HasteInvoice();
                }
                else if (str == "Challan" || str == "Challan Trasport" || str == "Challan-Double" ||
                    str == "Packing Slip-Double" || str == "Packing Slip-Triplicate" ||
                    str == "Packing Slip" || str == "Transport")
                {
                    // Every challan, packing slip and transport entry goes to
                    // Print_DelivaryChallan_Double, not to Print_DelivaryChallan or Print_Challan.
                    Print_DelivaryChallan_Double();
                }
                else if (cmbPrintList.Text == "InvoiceDetail")
                {
                    Print_InvoiceListdetailNew();
                }
                else
                {
                    // Any text not matched above, including anything typed that is not in the
                    // list, falls through to the general invoice list print.
                    Print_InvoiceListNew();
                }
            }
            catch (Exception ex)
            {
                // GetCurrentMethod is evaluated inside this handler, so the log names
                // btnPrintNew_Click even when the failure happened in a routine it called.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region E-Invoice Generation
        /// <summary>
        /// Generates, cancels or prints e-invoices for the checked, visible rows, depending on the
        /// combo text. Rows whose IRN state does not fit the chosen action are unticked in the
        /// grid.
        /// </summary>
        public void Generate_EInvoice()
        {
            int EInvId = 0;
            // Nothing is processed until a GST id is configured in Program.oGlobal.
            if (Program.oGlobal.GSTId == null || Program.oGlobal.GSTId == "")
            {
                MessageBox.Show("please set setting for e-invoice", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                string ewaypath = Program.oGlobal.EwayPath;
                int intMarkedRecords = 0;
                string strID = "";
                string einvioceirn = "";
                // Unlike the print methods, this loop includes the final grid row.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    ewaypath = Program.oGlobal.EwayPath;
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long lngItemID = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            string strBillNo = dataGridView1["IM_InvoiceNo", i].Value.ToString();
                            // The IRN cell decides each row's status: empty means no e-invoice
                            // exists yet. A DBNull cell converts to an empty string, so it also
                            // counts as not generated.
                            einvioceirn = dataGridView1["IM_EInvoiceIRN", i].Value.ToString();
                            string a = strBillNo + "_" + einvioceirn;
                            ewaypath = ewaypath + a + ".pdf";
                            if (cmbPrintList.Text == "E-Invoice-Gen")
                            {
                                // Generate skips invoices that already have an IRN. It warns once
                                // for each such row, unticks it and carries on with the others.
                                if (einvioceirn != "")
                                {
                                    MessageBox.Show("E-Invoice already Generate for bill no : " + strBillNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    dataGridView1[0, i].Value = false;
                                }
                                else
                                {
                                    lngItemID = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    strID = strID + lngItemID + ",";
                                    intMarkedRecords++;
                                }
                            }
                            else if (cmbPrintList.Text == "E-Invoice-Cancel")
                            {
                                // Cancel stops at the first ticked row without an IRN. That row is
                                // unticked and nothing is sent for any row.
                                if (einvioceirn == "")
                                {
                                    MessageBox.Show("E-Invoice not Generated for bill no : " + strBillNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    dataGridView1[0, i].Value = false;
                                    return;
                                }
                                else
                                {
                                    lngItemID = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    strID = strID + lngItemID + ",";
                                    intMarkedRecords++;
                                }
                            }
                            else if (cmbPrintList.Text == "E-Invoice-Print")
                            {
                                // Print unticks rows without an IRN without any message and prints
                                // only the rows that have one.
                                if (einvioceirn == "")
                                {
                                    dataGridView1[0, i].Value = false;
                                }
                                else
                                {
                                    lngItemID = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    strID = strID + lngItemID + ",";
                                    intMarkedRecords++;
                                }
                            }
                        }
                    }
                }
                if (cmbPrintList.Text == "E-Invoice-Gen")
                {
                    if (strID.Length > 0)
                        strID = strID.Substring(0, strID.Length - 1);
                    else
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // The grid is refilled after the call whatever the result, so the IRN column
                    // shows what the server call stored. The completion message appears only when
                    // the call returns a value above zero.
                    EInvId = Program.ObjInvoiceDL.Generate_EInvoice_Http(strID);
                    FillGV(ObjInvoiceFilter);
                    if (EInvId > 0)
                    {
                        MessageBox.Show("E-Invoice Generation Process Completed");
                    }
                }
                else if (cmbPrintList.Text == "E-Invoice-Cancel")
                {
                    // Cancelling needs a Yes answer first. Choosing No returns without any change.
                    if (MessageBox.Show("Are you sure you want cancel E-Invoice ??", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                    {
                        // Only one invoice can be cancelled per call. Two or more ticked rows stop
                        // with a warning before any request is sent.
                        if (intMarkedRecords > 1)
                        {
                            MessageBox.Show("Please Select only one Record for cancel ewayBill.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        if (strID.Length > 0)
                            strID = strID.Substring(0, strID.Length - 1);
                        else
                        {
                            MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        EInvId = Program.ObjInvoiceDL.Cancel_EInvoiceBill_Http(strID, "I");
                        FillGV(ObjInvoiceFilter);
                        if (EInvId > 0)
                        {
                            MessageBox.Show("E-Invoice Generation Process Completed");
                        }
                    }
                    else
                    {
                        return;
                    }
                }
                else if (cmbPrintList.Text == "E-Invoice-Print")
                {
                    // If no row qualifies for printing, the method returns without any message.
                    if (strID.Length > 0)
                        strID = strID.Substring(0, strID.Length - 1);
                    else
                        return;

                    Print_EwayBill_Einvoice(strID, "0");
                }
            }
        }

        /// <summary>
        /// Shows the e-way bill or e-invoice report for a comma-separated id string. The report
        /// file comes from the combo text: ship-to e-way bill, e-invoice, or rptEwaybill.rpt for
        /// anything else. The strtype argument is not read.
        /// </summary>
        public void Print_EwayBill_Einvoice(string StrRefIds, string strtype)
        {
            try
            {
                string strrptname = "rptEwaybill.rpt";
                if (cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                {
                    strrptname = "rptEwaybill_shipto.rpt";
                }
                else if (cmbPrintList.Text == "E-Invoice-Print")
                {
                    strrptname = "rptEInvoicebill.rpt";
                }

                Reports.Master.rptViewer Obj = new Reports.Master.rptViewer();

                List<AmisysItem> plist1 = new List<AmisysItem>();
                Obj.ReportName = strrptname;
                // DirectPrint is never set here, so chkPrintPreview has no effect on these
                // reports.
                Obj.ReportPath = Program.oGlobal.RptPath;
                // The place text is built as City,State-Pincode from the company fields. The char
                // separators are appended as text because the left operand is already a string.
                string strplace = Program.oGlobal.FormCity + ',' + Program.oGlobal.FormState + '-' + Program.oGlobal.FormPincode;

                plist1.Add(new AmisysItem("strIds1", 0, StrRefIds));
                plist1.Add(new AmisysItem("GSTNo", 0, Program.oGlobal.GSTNo));
                plist1.Add(new AmisysItem("GSTName", 0, Program.oGlobal.FormName));
                plist1.Add(new AmisysItem("Place", 0, strplace));
                Obj.ParameterList = plist1;
                Obj.Show();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Print Challan
        /// <summary>
        /// Prints rptInvoiceChallan.Rpt for the checked, visible rows. It applies the same
        /// "reference" block on column 5 as the packing slip print, and uses the combo text as the
        /// report header.
        /// </summary>
        public void Print_Challan()
        {
            int intTotalRecords = dataGridView1.Rows.Count - 1;
            int intMarkedRecords = 0;
            List<long> lstID = new List<long>();
            string strID = "";

            for (int i = 0; i < intTotalRecords; i++)
            {
                long lngItemID = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            lngItemID = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strID = strID + lngItemID + ",";
                            intMarkedRecords++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                    }

                }
            }

            if (intMarkedRecords == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                strID = strID.Substring(0, strID.Length - 1);

                string withadd = "N";
                if (ChkWithAddress.Checked)
                {
                    withadd = "Y";
                }
                else
                {
                    withadd = "N";
                }

                Reports.Master.rptViewer Obj = new Reports.Master.rptViewer();

                Obj.ReportName = "rptInvoiceChallan.Rpt";

                Obj.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked != true) Obj.DirectPrint = "T";
                // This report uses the "MaxCounter" key, not "MaxCounter1", so its DMFactor can be
                // set apart from the packing slip.
                string strDMSize = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter", "20");
                List<AmisysItem> plist1 = new List<AmisysItem>();
                plist1.Add(new AmisysItem("HeaderVisible", 0, withadd)); plist1.Add(new AmisysItem("FooterName", 0, Program.CmpName));
                plist1.Add(new AmisysItem("DMFactor", 0, strDMSize)); plist1.Add(new AmisysItem("Header", 0, cmbPrintList.Text));
                plist1.Add(new AmisysItem("strIds1", 0, strID));
                Obj.ParameterList = plist1;
                Obj.Show();
            }
        }
        #endregion Print Challan

        #region FormClosed
        /// <summary>
        /// Clears the global customer, item, supplier and agent selections so other screens do not
        /// pick up this form's choice. It also replaces the global form reference, so the next
        /// opening uses a fresh instance rather than the closed one.
        /// </summary>
        private void frmGInvoiceOBDEZAList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZGInvoiceList = new frmGInvoiceOBDEZAList();
        }
        #endregion FormClosed

        /// <summary>
        /// Counts checked rows, but stops as soon as a second one is found, so intSelRecs ends as
        /// 0, 1 or 2. intID and the intRow field hold the last checked row reached. With two
        /// selections, that is the second one. With none, intID keeps the caller's value. Callers
        /// can use this to require exactly one selected invoice.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int intColumnCellCount = dataGridView1.Rows.Count;
                // The count is reset before the scan, so the value passed in by the caller is
                // ignored.
                intSelRecs = 0;
                for (int i = 0; i < intColumnCellCount - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        intID = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = i;
                        if (intSelRecs > 1)
                            return;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region PrintHaste Invoice
        /// <summary>
        /// Prints the transport invoice report for the checked rows. It passes the ids in strIds1
        /// and the fixed value "1" in strIds2, and does not open the type dialog.
        /// </summary>
        public void Print_HasteInvoice()
        {
            int intTotalRecords = dataGridView1.Rows.Count - 1;
            int intMarkedRecords = 0;
            // The array is filled alongside the id string but is not passed to the viewer. Only
            // the string reaches the report.
            long[] intID = new long[intTotalRecords];
            List<long> lstID = new List<long>();
            string strID = "";
            string strID1 = "";
            for (int i = 0; i < intTotalRecords; i++)
            {
                long lngItemID = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    lngItemID = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    intID[intMarkedRecords] = lngItemID;
                    strID = strID + lngItemID.ToString() + ",";
                    intMarkedRecords++;
                }
            }

            // The trailing comma is removed only when at least one id was added. Otherwise a
            // warning is shown and no viewer opens.
            if (intMarkedRecords > 0)
            {
                strID = strID.Substring(0, strID.Length - 1);
                int ln = 1;
                long[] Ids = new long[ln];
                Ids[0] = 1;
                strID1 = "1";
                string withadd = "N";
                if (ChkWithAddress.Checked)
                {
                    withadd = "Y";
                }
                else
                {
                    withadd = "N";
                }

                Reports.Master.rptViewer Obj = new Reports.Master.rptViewer();

                Obj.ReportName = "rptGInvoiceHDReport.rpt";

                Obj.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked != true)
                    Obj.DirectPrint = "T";

                string strDMSize = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> plist1 = new List<AmisysItem>();
                plist1.Add(new AmisysItem("HeaderVisible", 0, withadd)); plist1.Add(new AmisysItem("FooterName", 0, Program.CmpName));
                plist1.Add(new AmisysItem("DMFactor", 0, strDMSize)); plist1.Add(new AmisysItem("strIds1", 0, strID));
                plist1.Add(new AmisysItem("strIds2", 0, strID1));
                plist1.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString()));
                Obj.ParameterList = plist1;
                Obj.Show();
            }
            else
            {
                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion PrintHaste Invoice

        /// <summary>
        /// Clicking the payment days check box reloads the grid, so any ticks in the grid are lost
        /// and must be set again before printing.
        /// </summary>
        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }
    }
}
