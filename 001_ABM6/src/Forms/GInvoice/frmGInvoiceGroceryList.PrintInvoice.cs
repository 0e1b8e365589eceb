/*
 * Prints, mails and manually clears the invoices ticked in dataGridView1, and handles a few grid
 * and filter events. btnPrintNew_Click checks the selection, reads the customer's mail address
 * into MailId when mailing is ticked, and then hands off to a print method chosen by the text of
 * cmbPrintList. Each print method joins the IM_Id values of the ticked rows into a comma-separated
 * string. It builds a list of named report parameters and opens a rptViewer, which either shows
 * the report or, with chkEmail ticked, mails it to MailId through Load_Function. Form fields such
 * as MailId, itemType, ReportNameInvoice, intRow, GvId and LogMessage carry state between these
 * handlers, so MailId must be set by the click handler before a print method mails.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Weldano;
using MySql.Data.MySqlClient;
namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceGroceryList : Form
    {
        /// <summary>
        /// Prints the selected invoices with the report layouts picked in frmInvoiceMultiTypeNew.
        /// strFlag is the print-list text, such as "Invoice" or "Invoice1" to "Invoice4". The
        /// dialog returns the item selection, a second id list and one or two report names. The
        /// method runs one viewer per distinct report name, and each viewer gets the same
        /// parameters.
        /// </summary>
        public void Print_Invoice1(string strFlag)
        {
            // The loop stops one short of Rows.Count, so the last grid row is never read.
            int rwSelect = dataGridView1.Rows.Count - 1;
            int intSelect = 0;
            String LisIds = "";
            string LisIds1 = "";
            System.Collections.Generic.List<long> selList = new System.Collections.Generic.List<long>();
            for (int i = 0; i < rwSelect; i++)
            {
                long intID = 0;
                // Column 0 holds the tick box, and only rows whose value converts to true are
                // collected.
                if (System.Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    intID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    LisIds = LisIds + intID.ToString() + ",";
                    intSelect++;
                }
            }
            if (intSelect == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The early return above guarantees at least one id, so a trailing comma is always
            // present to cut, e.g. "12,15," becomes "12,15".
            LisIds = LisIds.Substring(0, LisIds.Length - 1);
           

            string strInvTypeOption = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
            ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew oInvoiceMultiType = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
            oInvoiceMultiType.SectionName = "DBSalesGInvoiceList";
            // The flag passed to the dialog is the last character of the print-list text, e.g.
            // "Invoice3" gives "3", while plain "Invoice" has no digit and is mapped to "0".
            if (strFlag == "Invoice")
            {
                oInvoiceMultiType.InvoiceFlag = "0";
            }
            else
            {
                oInvoiceMultiType.InvoiceFlag = strFlag.Substring(strFlag.Length - 1);
            }

            // ShowDialog blocks, so item, Ids and ReportNameInvoice are read only after the user
            // closes the dialog.
            oInvoiceMultiType.ShowDialog();
            itemType = oInvoiceMultiType.item;
            LisIds1 = oInvoiceMultiType.Ids;
            ReportNameInvoice = oInvoiceMultiType.ReportNameInvoice;

            // An empty item selection means nothing was chosen in the dialog, so nothing is
            // printed.
            if (itemType.Length == 0)
                return;

            int intcnt = itemType.Length;
            string HeaderVisible = "N";
            if (ChkWithAddress.Checked)
                HeaderVisible = "Y";
            else
                HeaderVisible = "N";


            ABM_6.Reports.Master.rptViewer oRpt = new ABM_6.Reports.Master.rptViewer();
            // FirstStr starts equal to ReportName and changes only when a second name exists, e.g.
            // {"rptA"} gives "rptA.rpt" for both and one report, while {"rptA","rptB"} gives
            // "rptB.rpt" and two reports.
            oRpt.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
            String FirstStr = ReportNameInvoice[0].ToString() + ".rpt";
            if (ReportNameInvoice.Length > 1)
                FirstStr = ReportNameInvoice[1].ToString() + ".rpt";

            // DMFactor is read from the company INI section "DBSalesGInvoiceList", key
            // "MaxCounter1", and falls back to "20" when the key is absent.
            string strdmfactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
            System.Collections.Generic.List<AmisysItem> parms = new System.Collections.Generic.List<AmisysItem>();
            // When both names match, a single viewer prints. Two identical names in the dialog
            // result also land here and print once.
            if (FirstStr == oRpt.ReportName)
            {
                oRpt.ReportPath = Program.oGlobal.RptPath;
                if (!chkPrintPreview.Checked)
                {
                    oRpt.DirectPrint = "T";
                }
                // strIds1 carries the ticked grid ids and strIds2 carries the ids returned by the
                // dialog. State and StateCode are fixed literals, not read from settings.
                parms.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                parms.Add(new AmisysItem("strIds1", 0, LisIds, 0));
                parms.Add(new AmisysItem("strIds2", 0, LisIds1, 0));
                parms.Add(new AmisysItem("DMFactor", 0, strdmfactor, 0));
                parms.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                parms.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                parms.Add(new AmisysItem("State", 0, "Gujarat", 0));
                parms.Add(new AmisysItem("StateCode", 0, "24", 0));
                parms.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                oRpt.ParameterList = parms;
                // Mailing uses MailId as filled in by btnPrintNew_Click's e-mail validation, and
                // Load_Function replaces Show in this path.
                if (chkEmail.Checked == true)
                {
                    oRpt.blnmail = true;
                    oRpt.ToEmail = MailId;
                    oRpt.Load_Function();
                }
                else
                    oRpt.Show();
            }
            else
            {
                oRpt.ReportPath = Program.oGlobal.RptPath;
                if (!chkPrintPreview.Checked)
                {
                    oRpt.DirectPrint = "T";
                }
                strdmfactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                // A new list is built, so this viewer's parameters are kept apart from the list
                // instance of the single-report path.
                parms = new System.Collections.Generic.List<AmisysItem>();
                parms.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                parms.Add(new AmisysItem("strIds1", 0, LisIds, 0));
                parms.Add(new AmisysItem("strIds2", 0, LisIds1, 0));
                parms.Add(new AmisysItem("DMFactor", 0, strdmfactor, 0));
                parms.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                parms.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                parms.Add(new AmisysItem("State", 0, "Gujarat", 0));
                parms.Add(new AmisysItem("StateCode", 0, "24", 0));
                parms.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                oRpt.ParameterList = parms;
                if (chkEmail.Checked == true)
                {
                    oRpt.blnmail = true;
                    oRpt.ToEmail = MailId;
                    oRpt.Load_Function();
                }
                else
                    oRpt.Show();
                // The second viewer prints ReportNameInvoice[1], which exists here because
                // FirstStr differed from the first name, and it receives the same parameter values
                // as the first viewer.
                ABM_6.Reports.Master.rptViewer orpt2 = new ABM_6.Reports.Master.rptViewer();
                orpt2.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                orpt2.ReportPath = Program.oGlobal.RptPath;
                if (!chkPrintPreview.Checked)
                {
                    orpt2.DirectPrint = "T";
                }
                strdmfactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                parms = new System.Collections.Generic.List<AmisysItem>();
                parms.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                parms.Add(new AmisysItem("strIds1", 0, LisIds, 0));
                parms.Add(new AmisysItem("strIds2", 0, LisIds1, 0));
                parms.Add(new AmisysItem("DMFactor", 0, strdmfactor, 0));
                parms.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                parms.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                parms.Add(new AmisysItem("State", 0, "Gujarat", 0));
                parms.Add(new AmisysItem("StateCode", 0, "24", 0));
                parms.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                orpt2.ParameterList = parms;
                if (chkEmail.Checked == true)
                {
                    orpt2.blnmail = true;
                    orpt2.ToEmail = MailId;
                    orpt2.Load_Function(); 
                }
                else
                    orpt2.Show();
            }
        }
        /// <summary>
        /// Prints a packing slip for the ticked, visible rows, as a double layout when "Packing
        /// Slip-Double" is chosen. Unlike the invoice paths, it has no mail option and always opens
        /// the viewer.
        /// </summary>
        public void Print_DelivaryChallan()
        {
            int rwSelect = dataGridView1.Rows.Count - 1;
            int intSelect = 0;
            System.Collections.Generic.List<long> selList = new System.Collections.Generic.List<long>();
            String LisIds = "";
            for (int i = 0; i < rwSelect; i++)
            {
                long intID = 0;
                if (System.Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    // Ticked rows hidden by a filter are skipped without a message.
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        // A visible ticked row whose column 5 is empty or reads "reference" stops
                        // the whole print, even if other rows were already collected.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            intID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            LisIds = LisIds + intID.ToString() + ",";
                            intSelect++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }

                }
            }
            if (intSelect == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            LisIds = LisIds.Substring(0, LisIds.Length - 1);

            string HeaderVisible = "N";
            if (ChkWithAddress.Checked)
                HeaderVisible = "Y";
            else
                HeaderVisible = "N";
            string H = "P A C K I N G   S L I P";
            ABM_6.Reports.Master.rptViewer orptviewer = new ABM_6.Reports.Master.rptViewer();
            // Any print-list text other than "Packing Slip-Double" falls back to the single
            // packing slip layout.
            if (cmbPrintList.Text == "Packing Slip-Double")
                orptviewer.ReportName = "rptPackingSlipDouble.Rpt";
            else
                orptviewer.ReportName = "rptPackingSlip.Rpt";
            orptviewer.ReportPath = Program.oGlobal.RptPath;
            if (!chkPrintPreview.Checked)
            {
                orptviewer.DirectPrint = "T";
            }
            // Challan printing reads its DMFactor from the "ChallanList" INI section rather than
            // the invoice section.
            string dblDmFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
            System.Collections.Generic.List<AmisysItem> parms = new System.Collections.Generic.List<AmisysItem>();
            parms.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
            parms.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            parms.Add(new AmisysItem("DMFactor", 0, dblDmFactor, 0));
            parms.Add(new AmisysItem("Header", 0, H, 0));
            parms.Add(new AmisysItem("strIds1", 0, LisIds, 0));
            orptviewer.ParameterList = parms;
            orptviewer.Show();
        }
        /// <summary>
        /// Print button handler: it validates the selection, loads the mail address when mailing,
        /// and dispatches to a print method by the print-list text. Any exception from the chosen
        /// path is shown and written to the exception log.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                // The dashed entry acts as a separator in the list and does nothing.
                if (cmbPrintList.Text == "-------------")
                    return;

                // E-way bill options return before the e-mail checks, so they never require a
                // single customer or a mail address.
                if (cmbPrintList.Text == "E-WayBill-Gen" || cmbPrintList.Text == "E-WayBill-Cancel" || cmbPrintList.Text == "E-WayBill-GeneratePDF" || cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                {
                    Generate_EwayBill();
                    return;
                }
                #region EMail Validation
                if (this.chkEmail.Checked == true)
                {
                    int i;
                    Int64 xCustId = 0;
                    int rwSelect = 0;
                    // This loop runs over every row, including the last one the print methods
                    // skip.
                    for (i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {
                            // The first ticked row fixes the customer. Every later ticked row must
                            // carry the same IM_CustId, so one mail goes to one address, e.g.
                            // customers 7,7,9 stop at the third row.
                            if (rwSelect == 0)
                            {
                                xCustId = Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString());
                            }
                            if (xCustId != Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString()))
                            {
                                MessageBox.Show("Select Same Cutomer", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            rwSelect++;
                        }
                    }
                    if (rwSelect <= 0)
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    DataTable dtEmailVal_Account = new DataTable();
                    // Only the first row of the returned account table is read. If it has no rows,
                    // Rows[0] throws and the catch below reports the error.
                    Program.ObjAccountDL.ReadAccountNew_DataTable(xCustId, ref dtEmailVal_Account);
                    // MailId is cleared first and replaced only when the account holds an
                    // address, so an empty address stops the mailing below.
                    MailId = "";
                    if (dtEmailVal_Account.Rows[0]["AD_Email"] != null && dtEmailVal_Account.Rows[0]["AD_Email"].ToString() != "")
                    {
                        MailId = dtEmailVal_Account.Rows[0]["AD_Email"].ToString();
                    }
                    if (MailId.ToString().Trim().Length == 0)
                    {
                        MessageBox.Show("Add E-Mail Id In This Customer ");
                        return;
                    }
                }
                #endregion
                // Several names share a method, such as all challan, packing and transport names
                // going to Print_DelivaryChallan_Double. Any name not listed falls through to
                // Print_InvoiceListNew.
                String strPrintName = cmbPrintList.Text;
                if (strPrintName == "Invoice" || strPrintName == "Invoice1" || strPrintName == "Invoice2" || strPrintName == "Invoice3" || strPrintName == "Invoice4")
                {
                    Print_Invoice1(strPrintName);
                    
                }
                else if (strPrintName == "GST Summary" || strPrintName == "TCS Summary" || strPrintName == "GST Summary-HSNDetails" || strPrintName == "GST Summary-Details" || strPrintName == "CustWise GST Summary" || strPrintName == "CustWise GST Summary-Details")
                    Print_GSTSummary();
                else if (cmbPrintList.Text == "Invoice Trasport")
                    Print_HasteInvoice();
                else if (strPrintName == "Challan" || strPrintName == "E-WayBill-Transport" || strPrintName == "Challan Trasport" || strPrintName == "Challan-Double" || strPrintName == "Packing Slip-Double" || strPrintName == "Packing Slip-Triplicate" || strPrintName == "Packing Slip" || strPrintName == "Transport" || strPrintName == "Transport Sticker")
                    Print_DelivaryChallan_Double();
                else if (strPrintName == "InvoiceDetail")
                    Print_InvoiceListdetailNew();
                else
                    this.Print_InvoiceListNew();
            }
            catch (Exception ex)
            {
                // The log text records the form name, this method's name, the message and the
                // source. It is both shown to the user and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints the ticked, visible rows with the rptInvoiceChallan layout. It follows the same
        /// row rules as Print_DelivaryChallan.
        /// </summary>
        public void Print_Challan()
        {
            int rwSelect = dataGridView1.Rows.Count - 1;
            int intSelect = 0;
            System.Collections.Generic.List<long> selList = new System.Collections.Generic.List<long>();
            String LisIds = "";
            for (int i = 0; i < rwSelect; i++)
            {
                long intID = 0;
                if (System.Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            intID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            LisIds = LisIds + intID.ToString() + ",";
                            intSelect++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }

                }
            }
            if (intSelect == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            LisIds = LisIds.Substring(0, LisIds.Length - 1);

            string HeaderVisible = "N";
            if (ChkWithAddress.Checked)
                HeaderVisible = "Y";
            else
                HeaderVisible = "N";
            ABM_6.Reports.Master.rptViewer orptviewer = new ABM_6.Reports.Master.rptViewer();
            orptviewer.ReportName = "rptInvoiceChallan.Rpt";
            orptviewer.ReportPath = Program.oGlobal.RptPath;
            if (!chkPrintPreview.Checked)
            {
                orptviewer.DirectPrint = "T";
            }
            // This reads key "MaxCounter", not "MaxCounter1" like the other challan prints, with
            // the same "20" default.
            string dblDmFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter", "20");
            System.Collections.Generic.List<AmisysItem> parms = new System.Collections.Generic.List<AmisysItem>();
            parms.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
            parms.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            parms.Add(new AmisysItem("DMFactor", 0, dblDmFactor, 0));
            // The report header is the print-list text itself rather than a fixed title.
            parms.Add(new AmisysItem("Header", 0, cmbPrintList.Text, 0));
            parms.Add(new AmisysItem("strIds1", 0, LisIds, 0));
            orptviewer.ParameterList = parms;
            orptviewer.Show();
        }
        /// <summary>
        /// Clears the global selected customer, item, supplier and agent ids, so another screen
        /// does not pick up this form's choices. It then puts a new instance in
        /// Program.frmZGInvoiceList, because a closed form cannot be shown again.
        /// </summary>
        private void frmGInvoiceGroceryList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZGInvoiceList = new frmGInvoiceGroceryList();
        }

        /// <summary>
        /// Counts the ticked rows but stops at two, so intSelRecs ends as 0, 1 or 2. intID and
        /// this.intRow hold the last ticked row examined, which is the second one when more than
        /// one is ticked. With none ticked, intID keeps the caller's value.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int rwCnt = dataGridView1.Rows.Count;
                intSelRecs = 0;
                // As in the print methods, the last row is left out of the scan.
                for (int i = 0; i < rwCnt - 1; i++)
                {
                    if (System.Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        intID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        intSelRecs += 1;
                        this.intRow = i;
                        if (intSelRecs > 1)
                        {
                            // Returning at the second hit lets callers tell one selection from
                            // many without scanning the rest of the grid.
                            return;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints the ticked invoices with the transport invoice layout. strIds2 is the fixed "1",
        /// and DMFactor comes from the invoice INI section.
        /// </summary>
        public void Print_HasteInvoice()
        {
            int rwSelect = dataGridView1.Rows.Count - 1;
            int intSelect = 0;
            // intSelect can never exceed rwSelect, so the array index stays in range. Only the
            // comma string is passed to the report.
            long[] cellValues = new long[rwSelect];
            System.Collections.Generic.List<long> selList = new System.Collections.Generic.List<long>();
            String LisIds = "";
            string LisIds1 = "";
            for (int i = 0; i < rwSelect; i++)
            {
                long intID = 0;
                if (System.Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    intID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    cellValues[intSelect] = intID;
                    LisIds = LisIds + intID.ToString() + ",";
                    intSelect++;
                }
            }
            if (intSelect <= 0)
            {
                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            LisIds = LisIds.Substring(0, LisIds.Length - 1);
            Int32 intCtnNo = 1;
            long[] IntCtn = new long[intCtnNo];
            IntCtn[0] = 1;
            // The second id parameter is the literal "1" instead of a dialog result as in
            // Print_Invoice1.
            LisIds1 = "1";
            string HeaderVisible = "N";
            if (ChkWithAddress.Checked)
                HeaderVisible = "Y";
            else
                HeaderVisible = "N";
            ABM_6.Reports.Master.rptViewer oRpt = new ABM_6.Reports.Master.rptViewer();
            oRpt.ReportName = "rptGInvoiceHDReport.rpt";
            oRpt.ReportPath = Program.oGlobal.RptPath;
            if (!chkPrintPreview.Checked)
                oRpt.DirectPrint = "T";

            string strdmfactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
            System.Collections.Generic.List<AmisysItem> parms = new System.Collections.Generic.List<AmisysItem>();
            parms.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
            parms.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            parms.Add(new AmisysItem("DMFactor", 0, strdmfactor, 0));
            parms.Add(new AmisysItem("strIds1", 0, LisIds, 0));
            parms.Add(new AmisysItem("strIds2", 0, LisIds1, 0));
            parms.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
            oRpt.ParameterList = parms;
            // Mailing uses the MailId set during the click handler's validation.
            if (chkEmail.Checked == true)
            {
                oRpt.blnmail = true;
                oRpt.ToEmail = MailId;
                oRpt.Load_Function();
            }
            else
                oRpt.Show();
        }
        /// <summary>
        /// Ticking or unticking payment days reloads the grid so the shown columns match.
        /// </summary>
        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            this.Fill_InviceGridView();
        }
        /// <summary>
        /// Toggles the manual-clear state of the current row's bill after a confirmation. A bill
        /// whose RMClear is "T" is offered unclearing, and otherwise it is offered clearing. Rows
        /// coloured light yellow in column 3 and bills already flagged "C" without a manual clear
        /// are refused.
        /// </summary>
        private void btnManualClear_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentRow == null)
                {
                    return;
                }
                // The current row must not be the last grid row, which the rest of the form also
                // excludes. GvId then takes that row's IM_Id.
                if (!(dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index))
                {
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                else
                    return;
                // Colours are compared as strings, so only a cell set to the named LightYellow
                // matches. An ARGB-built colour of the same value prints differently and is not
                // refused.
                if (dataGridView1[3, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not Clear this Record.");
                    return;
                }
                // Empty or null cells default to "F" for both RMClear and Flag, so a blank row is
                // treated as not cleared.
                string RMClear = "F";
                if (dataGridView1["IM_RMClear", intRow].Value != null && dataGridView1["IM_RMClear", intRow].Value.ToString() != "")
                    RMClear = dataGridView1["IM_RMClear", intRow].Value.ToString();
                string strFlag = "F";
                if (dataGridView1["Flag", intRow].Value != null && dataGridView1["Flag", intRow].Value.ToString() != "")
                    strFlag = dataGridView1["Flag", intRow].Value.ToString();
                // If record already Clear
                if (strFlag == "C" && RMClear == "F")
                {
                    MessageBox.Show("This bill is already Clear");
                    return;
                }
                if (RMClear == "T") // Then Set F
                {
                    switch (MessageBox.Show("Record is Already  Cleared..Are You sure want to Unclear this Record?", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:

                            // The guard skips the database call when the row's id parsed to zero
                            // or less.
                            if (GvId > 0)
                            {
                                Program.ObjInvoiceDL.ManualClear_Bill(GvId, "F");
                                LogMessage = "Bill UnClear Successfully.";
                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }
                            break;

                        case DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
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
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;
                    }
                }
                // The grid is refreshed and GvId reset whichever button was pressed, so a stale id
                // is not reused by the next call.
                Update_FillGV();
                GvId = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // The amisysPeriod1 control is visible only while checkBox1 is ticked.
            if (checkBox1.Checked)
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
                // Selection changes reload the grid only while FilterFlag is "T". Otherwise the
                // change has no effect on the grid.
                if (FilterFlag == "T")
                {
                    this.Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Every column header click reruns the row colouring and totals.
            Set_Color_CalculateTotal();
        }
        /// <summary>
        /// Prints challans, packing slips and transport copies for the ticked, visible rows,
        /// choosing the layout and spaced header text from cmbPrintList. It keeps the same row
        /// rules as Print_DelivaryChallan, adds GST and place parameters, and can mail to MailId.
        /// </summary>
        public void Print_DelivaryChallan_Double()
        {
            int rwSelect = dataGridView1.Rows.Count - 1;
            int intSelect = 0;
            System.Collections.Generic.List<long> selList = new System.Collections.Generic.List<long>();
            String LisIds = "";
            for (int i = 0; i < rwSelect; i++)
            {
                long intID = 0;
                if (System.Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            intID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            LisIds = LisIds + intID.ToString() + ",";
                            intSelect++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }

                }
            }
            if (intSelect == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            LisIds = LisIds.Substring(0, LisIds.Length - 1);

            string HeaderVisible = "N";
            if (ChkWithAddress.Checked)
                HeaderVisible = "Y";
            else
                HeaderVisible = "N";
            string H = "D E L I V E R Y  C H A L L A N";
            ABM_6.Reports.Master.rptViewer orptviewer = new ABM_6.Reports.Master.rptViewer();
            // These are the defaults for any print-list text not matched below: the
            // DeliveryChallanReport layout with a packing-slip header set in the final else.
            orptviewer.ReportName = "DeliveryChallanReport.Rpt";
            // Text-to-layout map: "Challan" and "Packing Slip" share rptInvoiceChallan but differ
            // in header, e.g. "Transport" gives rptTransportCopy with the transport header.
            if (cmbPrintList.Text == "Challan")
            {
                H = "D E L I V E R Y  C H A L L A N";
                orptviewer.ReportName = "rptInvoiceChallan.Rpt";
            }
            else if (cmbPrintList.Text == "Challan-Double")
            {
                orptviewer.ReportName = "DeliveryChallanReport.Rpt";
                H = "D E L I V E R Y  C H A L L A N";
            }
            else if (cmbPrintList.Text == "Packing Slip-Double")
            {
                orptviewer.ReportName = "rptPackingSlipDouble.Rpt";
                H = "P A C K I N G   S L I P";
            }
            else if (cmbPrintList.Text == "Packing Slip-Triplicate")
            {
                orptviewer.ReportName = "rptPackingSlipTriplicate.Rpt";
                H = "P A C K I N G   S L I P";
            }
            else if (cmbPrintList.Text == "Packing Slip")
            {
                orptviewer.ReportName = "rptInvoiceChallan.Rpt";
                H = "P A C K I N G   S L I P";
            }
            else if (cmbPrintList.Text == "Challan Trasport")
            {
                orptviewer.ReportName = "rptHasteChallan.Rpt";
                H = "D E L I V E R Y  C H A L L A N";
            }
            else if (cmbPrintList.Text == "Transport")
            {
                orptviewer.ReportName = "rptTransportCopy.Rpt";
                H = "T R A N S P O R T  S L I P";
            }
            else if (cmbPrintList.Text == "E-WayBill-Transport")
            {
                orptviewer.ReportName = "rptTransportEwaybill.Rpt";
                H = "T R A N S P O R T  S L I P";
            }
            else if (cmbPrintList.Text == "Transport Sticker")
            {
                orptviewer.ReportName = "rptTransportSticker.Rpt";
                H = "T R A N S P O R T  S L I P";
            }
            else
            {
                H = "P A C K I N G   S L I P";
            }
            orptviewer.ReportPath = Program.oGlobal.RptPath;
            if (!chkPrintPreview.Checked)
            {
                orptviewer.DirectPrint = "T";
            }
            // Challan layouts read "MaxCounter1" from the "ChallanList" section, defaulting to
            // "20".
            string dblDmFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");

            // Place is built as city, comma, state, dash, pincode, e.g. city "A", state "B" and
            // pincode "123456" give "A,B-123456".
            String strCusAdd = Program.oGlobal.FormCity + "," + Program.oGlobal.FormState + "-" + Program.oGlobal.FormPincode;
            System.Collections.Generic.List<AmisysItem> parms = new System.Collections.Generic.List<AmisysItem>();
            parms.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
            parms.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            parms.Add(new AmisysItem("DMFactor", 0, dblDmFactor, 0));
            parms.Add(new AmisysItem("Header", 0, H, 0));
            parms.Add(new AmisysItem("strIds1", 0, LisIds, 0));
            parms.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
            // The same GST number is sent under both "strGSTNo" and "GSTNo".
            parms.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
            parms.Add(new AmisysItem("GSTNo", 0, Program.oGlobal.GSTNo, 0));
            parms.Add(new AmisysItem("GSTName", 0, Program.oGlobal.FormName, 0));
            parms.Add(new AmisysItem("Place", 0, strCusAdd, 0));
            parms.Add(new AmisysItem("State", 0, "Gujarat", 0));
            parms.Add(new AmisysItem("StateCode", 0, "24", 0));
            orptviewer.ParameterList = parms;
            // With mailing ticked, the report is sent to MailId through Load_Function instead of
            // being shown.
            if (chkEmail.Checked == true)
            {
                orptviewer.blnmail = true;
                orptviewer.ToEmail = MailId;
                orptviewer.Load_Function();
            }
            else
            {
                orptviewer.Show();
            }
        }
    }
}
