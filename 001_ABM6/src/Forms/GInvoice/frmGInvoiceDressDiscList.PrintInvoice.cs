/*
 * Handles printing and sending for an invoice list form whose grid holds one invoice per row, with
 * a tick box in column 0 and columns such as IM_Id and IM_CustId. The print button reads the
 * chosen entry of cmbPrintList, runs the e-way bill or e-invoice routines, checks e-mail or
 * WhatsApp targets, and then hands off to one of the print methods. Each print method collects the
 * ticked invoice ids from the grid and builds a report viewer with a report file name, the report
 * path and a list of named parameters. It then shows, prints, mails or exports that viewer. The
 * fields MailId and WhatsAppNo are filled by the button handler before a print method reads them,
 * and the address and preview check boxes set the header flag and whether printing is direct.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data;
using Weldano;
using MySql.Data.MySqlClient;
using ClassLibrary1;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressDiscList : Form
    {
        /// <summary>
        /// Opens a modal transaction form for the invoice under the cursor, passing its id, number,
        /// date, account name and bill amount from the current grid row.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                Forms.Invoice.frmTranaction frm = new Forms.Invoice.frmTranaction();

                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                int selectedIndex = row.Index;

                // The last grid row is skipped here, as in the print loops below. When user row
                // adding is enabled, this is the grid's empty new row and holds no invoice values.
                if (dataGridView1.Rows.Count - 1 == selectedIndex)
                {
                    return;
                }

                // Each cell value is turned into a string before conversion, so a null cell in any
                // of these columns throws and ends in the catch block below.
                long invoiceId = Convert.ToInt64(dataGridView1["IM_Id", selectedIndex].Value.ToString());
                frm.Id = invoiceId;
                frm.InvoiceNum = dataGridView1["IM_StrInvNo", selectedIndex].Value.ToString();
                frm.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", selectedIndex].Value.ToString());
                frm.AccName = dataGridView1["CustName", selectedIndex].Value.ToString();
                frm.Amt = dataGridView1["IM_BillAmt", selectedIndex].Value.ToString();
                // TableName tells the popup which table to use. The popup is created above but is
                // shown only when a real invoice row was double-clicked, not the last row.
                frm.TableName = "invoice_transaction";

                frm.StartPosition = FormStartPosition.CenterParent;   // Popup Form It Will Centre Parent ..
                frm.ShowDialog();
            }
            catch (Exception ex)
            {
                // The message names this form and the failing method. It is shown to the user and
                // also written to the exception log, a pattern repeated in each catch block of
                // this file.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;     // getCurrentMethodName                 
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void lblHeader_Click(object sender, EventArgs e)
        {

        }

        //-------------------
        // We need filter according to
        // Item Agent Account

        private void alstagent_SelIndexChanged()  //  listAgent selectionIndexChange 
        {
            try
            {
                // Re-fills the invoice grid after a new agent is chosen, so the grid is rebuilt
                // for the current selection.
                Fill_InviceGridView();          // Refesh Invoice grid
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;     // getCurrentMethodName                 
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        // Agent..
        private void alstagent_ShowList()      // show listAgent ..
        {
            try
            {
                // Places the agent list relative to the gbWork group box, 430 to the right of and
                // 96 below its top-left corner. It also sets the list's company, column header
                // section and group number.
                alstagent.X_Axis = gbWork.Location.X + 430;
                alstagent.Y_Axis = gbWork.Location.Y + 96;

                alstagent.objCmp = Program.MyCmp2;
                alstagent.strSectionName = "UserAccountList12";         // For Columnheader             
                
                // The group number is taken from the global agent group setting and passed as a
                // string.
                alstagent.GrpNo = Program.oGlobal.GrpAgent.ToString();   //Group name is agent
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;     // getCurrentMethodName                 
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //------------
        // Print Invoice ( False )

        public void Print_Invoice()
        {
            // Prints the ticked invoices through the multi-type selection dialog, passing ids as
            // arrays rather than strings. It splits the chosen copy types between two viewers when
            // the dialog returns two different report names.
            int intRecords, i;
            int intSelRecs;
            
            // Rows.Count - 1 leaves out the last grid row. intId is sized to that count but filled
            // from the front only, so slots after the ticked count stay zero and are still handed
            // to the viewer.
            intRecords = dataGridView1.Rows.Count - 1;

            intSelRecs = 0;

            long[] intId = new long[intRecords];
            List<long> Id = new List<long>();

            for (i = 0; i < intRecords; i++)
            {
                long intId1 = 0;
                // Convert.ToBoolean returns false for a null cell, so rows whose tick box was
                // never touched count as unticked.
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    intId1 = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    intId[intSelRecs] = intId1;
                    intSelRecs++;
                }
            }

            // With no ticked row the user is warned and nothing is shown or printed.
            if (intSelRecs == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // This Function For Print Invoice Copy ( 4 Types)
            // Read Ini file 

            string invTypeOption = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
            // The dialog returns the chosen copy types (item), their ids (itemid) and the report
            // names. If item comes back empty, the method ends below without printing.
            Forms.Invoice.frmInvoiceMultiTypeNew frmInv = new Forms.Invoice.frmInvoiceMultiTypeNew();
            frmInv.ShowDialog();

            itemType = frmInv.item;
            ReportNameInvoice = frmInv.ReportNameInvoice;

            if (itemType.Length == 0)
            {
                return;
            }

            int intInvoice = itemType.Length;
            // The array is replaced at once by the dialog's own itemid array, so its real length
            // is whatever the dialog returns.
            long[] intInvId = new long[intInvoice];

            intInvId = frmInv.itemid;

            // HeaderVisible is "Y" when the with-address box is ticked, otherwise "N".
            string strHeader = "N";
            if (ChkWithAddress.Checked)
            {
                strHeader = "Y";
            }
            else
            {
                strHeader = "N";
            }

            //Print Multiple  Set Reportname  And parameter
            ABM_6.Reports.Master.rptViewer Print_Inv = new ABM_6.Reports.Master.rptViewer();
            Print_Inv.ReportName = ReportNameInvoice[0].ToString() + ".rpt";

            // Check for next report for Chairman Report
            string reportname = ReportNameInvoice[0].ToString() + ".rpt";
            // reportname stays equal to the first report unless a second name exists. With one
            // name, or two equal names, the check below sends all copy types to a single viewer.
            if (ReportNameInvoice.Length > 1)
            {
                reportname = ReportNameInvoice[1].ToString() + ".rpt";
            }

            if (reportname == Print_Inv.ReportName)
            {
                // In this single-report branch the viewer gets every chosen copy type id in Rptid
                // and the full ticked invoice id array in intid.
                Print_Inv.ReportPath = Program.oGlobal.RptPath;

                // DirectPrint is set to "T" only when preview is unticked; otherwise the viewer
                // keeps its own default.
                if (!chkPrintPreview.Checked)
                {
                    Print_Inv.DirectPrint = "T";
                }

                // Read From InI file

                 // DmFactor move to read from ini file
                string maxcount = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

                // DMFactor comes from MaxCounter1 in the DBSalesGInvoiceList section, with "20"
                // when the key is missing.
                List<AmisysItem> para = new List<AmisysItem>();
                para.Add(new AmisysItem("HeaderVisible", 0, strHeader, 0));
                para.Add(new AmisysItem("DMFactor", 0, maxcount, 0));
                para.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));

                Print_Inv.ParameterList = para;

                Print_Inv.intid = intId;             // Transport purpose
                Print_Inv.Rptid = intInvId;

                Print_Inv.Show();
            }
            else
            {
                // With two different report names, the first report gets only the first copy type
                // id and the second report gets the rest. For example, names A and B with copy ids
                // 7, 8 and 9 give A.rpt for 7 and B.rpt for 8 and 9.
                Print_Inv.ReportPath = Program.oGlobal.RptPath;

                if (!chkPrintPreview.Checked)
                {
                    Print_Inv.DirectPrint = "T";
                }

                // Read From InI file

                // DmFactor move to read from ini file
                string maxcount = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

                List<AmisysItem> para = new List<AmisysItem>();
                para.Add(new AmisysItem("HeaderVisible", 0, strHeader, 0));
                para.Add(new AmisysItem("DMFactor", 0, maxcount, 0));
                para.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));

                Print_Inv.ParameterList = para;

                Print_Inv.intid = intId;             // Transport purpose

                long[] longarray1 = new long[1];
                longarray1[0] = intInvId[0];
                Print_Inv.Rptid = longarray1;

                Print_Inv.Show();

                // A fresh viewer is created for the second report, so its report name, parameters
                // and ids are kept apart from the first viewer, which is already shown.
                Print_Inv = new ABM_6.Reports.Master.rptViewer();
                Print_Inv.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                Print_Inv.ReportPath = Program.oGlobal.RptPath;

                if (!chkPrintPreview.Checked)
                {
                    Print_Inv.DirectPrint = "T";
                }

                // Read From InI file

                // DmFactor move to read from ini file
                maxcount = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

                para = new List<AmisysItem>();
                para.Add(new AmisysItem("HeaderVisible", 0, strHeader, 0));
                para.Add(new AmisysItem("DMFactor", 0, maxcount, 0));
                para.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));

                Print_Inv.ParameterList = para;

                Print_Inv.intid = intId;             // Transport purpose

                // Copies intInvoice - 1 ids starting from index 1. If the dialog returned a single
                // copy id, this array is empty.
                longarray1 = new long[intInvoice-1];
                for (int j = 0; j < intInvoice-1; j++)
                {
                    longarray1[j] = intInvId[j+1];
                }
                Print_Inv.Rptid = longarray1;

                Print_Inv.Show();
            }
        }

        /// <summary>
        /// Prints ticked invoices for an invoice entry of cmbPrintList, passing ids to the reports
        /// as comma-separated strings. It then shows, prints, e-mails or sends the reports over
        /// WhatsApp, depending on the check boxes.
        /// </summary>
        public void Print_Invoice1(string strFlag)
        {
            int intRecords, i;
            int intSelRecs;
            
            intRecords = dataGridView1.Rows.Count - 1;

            intSelRecs = 0;

            string strIds = "";
            string strIdsst = "";
            List<long> Id = new List<long>();
            for (i = 0; i < intRecords; i++)
            {
                long intId1 = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    intId1 = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    // Each ticked id is followed by a comma, and the last comma is cut below. Ids
                    // 12 and 40 give "12,40," and then "12,40".
                    strIds = strIds + intId1.ToString() + ",";
                    intSelRecs++;
                }
            }

            if (intSelRecs == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // This runs only after the empty check above. With no ticked row the string would be
            // empty and Substring would throw.
            strIds = strIds.Substring(0, strIds.Length - 1);

            // This Function For Print Invoice Copy ( 4 Types)
            // Read Ini file 

            string invTypeOption = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
            Forms.Invoice.frmInvoiceMultiTypeNew frmInv = new Forms.Invoice.frmInvoiceMultiTypeNew();
            // The dialog gets the section name and a one-character invoice flag. The flag is "0"
            // for plain "Invoice"; otherwise it is the last character of the entry, so "Invoice3"
            // gives "3".
            frmInv.SectionName = "DBSalesGInvoiceList";
            if (strFlag == "Invoice")
            {
                frmInv.InvoiceFlag = "0";
            }
            else
            {
                frmInv.InvoiceFlag = strFlag.Substring(strFlag.Length - 1);
            }
            frmInv.ShowDialog();

            itemType = frmInv.item;
            // Ids holds the chosen copy ids as one string, sent to the reports as strIds2, while
            // strIds1 carries the ticked invoice ids.
            strIdsst = frmInv.Ids;
            ReportNameInvoice = frmInv.ReportNameInvoice;

            if (itemType.Length == 0)
            {
                return;
            }

            int intInvoice = itemType.Length;

            string strHeader = "N";
            if (ChkWithAddress.Checked)
            {
                strHeader = "Y";
            }
            else
            {
                strHeader = "N";
            }

            //Print Multiple  Set Reportname  And parameter
            ABM_6.Reports.Master.rptViewer Print_Inv = new ABM_6.Reports.Master.rptViewer();
            Print_Inv.ReportName = ReportNameInvoice[0].ToString() + ".rpt";

            // Check for next report for Chairman Report
            string reportname = ReportNameInvoice[0].ToString() + ".rpt";
            if (ReportNameInvoice.Length > 1)
            {
                reportname = ReportNameInvoice[1].ToString() + ".rpt";
            }

            // Read From InI file

            // DmFactor move to read from ini file
            string maxcount = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
            // Unlike Print_Invoice, both report branches below send the same parameter values. The
            // second report therefore receives the same invoice ids and copy ids as the first.
            List<AmisysItem> para = new List<AmisysItem>();
            if (reportname == Print_Inv.ReportName)
            {
                Print_Inv.ReportPath = Program.oGlobal.RptPath;

                if (!chkPrintPreview.Checked)
                {
                    Print_Inv.DirectPrint = "T";
                }
                // Besides header, ids, DMFactor and footer, the list carries the GST number, the
                // GST charges group and fixed state name and state code literals.
                para.Add(new AmisysItem("HeaderVisible", 0, strHeader, 0));
                para.Add(new AmisysItem("strIds1", 0, strIds, 0));
                para.Add(new AmisysItem("strIds2", 0, strIdsst, 0));
                para.Add(new AmisysItem("DMFactor", 0, maxcount, 0));
                para.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                para.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                para.Add(new AmisysItem("State", 0, "Gujarat", 0));
                para.Add(new AmisysItem("StateCode", 0, "24", 0));
                para.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));

                Print_Inv.ParameterList = para;

                // Only one output route runs, tested in this order: e-mail, WhatsApp by saved
                // file, WhatsApp by upload, then a plain Show. MailId must already be set, which
                // btnPrintNew_Click does after checking that all ticked rows share one customer.
                if (chkEmail.Checked)
                {
                    Print_Inv.blnmail = true;
                    Print_Inv.ToEmail = MailId;
                    // The mail and export routes call Load_Function on the viewer in place of
                    // Show.
                    Print_Inv.Load_Function();
                }
                else if (chkWhatsapp.Checked)
                {
                    string filename = "";
                    // The user picks a target file, and ".pdf" is added when missing. Cancelling
                    // ends the whole method, so nothing from this run is exported or sent.
                    SaveFileDialog sfd = new SaveFileDialog();
                    sfd.Title = "Save PDF Files";
                    DialogResult result = sfd.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        // ".pdf" is appended unless the chosen name already ends with it. On cancel
                        // nothing is exported or sent.
                        filename = sfd.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? sfd.FileName : sfd.FileName + ".pdf";
                    }
                    else
                        return;
                    Print_Inv.FileName = filename;
                    Print_Inv.blnwhatapp = true;
                    Print_Inv.ToNumber = WhatsAppNo;
                    Print_Inv.Load_Function();
                    // In this branch, after the viewer has loaded with the file name and number,
                    // sendWhatsup is called as a separate step.
                    sendWhatsup();
                }
                else if (chkwhatsappnew.Checked)
                {
                    // ExportFlag and UploadFlag are both "T" with blnwhatapp off. After
                    // Load_Function, the viewer's strAdress and strfileName are read and passed to
                    // the WhatsApp call, which runs only when a number was found.
                    Print_Inv.ExportFlag = "T";
                    Print_Inv.UploadFlag = "T";
                    Print_Inv.blnwhatapp = false;
                    Print_Inv.Load_Function();
                    if (!string.IsNullOrEmpty(WhatsAppNo))
                    {
                        Program.ObjAccountDL.callWhatsAPP_api(WhatsAppNo, "", Print_Inv.strAdress, Print_Inv.strfileName);
                    }
                }
                else
                {
                    Print_Inv.Show();
                }
            }
            else
            {
                // With two different report names, each report gets its own viewer, with the same
                // parameters and the same output route, first one then the other.
                Print_Inv.ReportPath = Program.oGlobal.RptPath;

                if (!chkPrintPreview.Checked)
                {
                    Print_Inv.DirectPrint = "T";
                }
                // Read From InI file

                // DmFactor move to read from ini file
                maxcount = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

                para = new List<AmisysItem>();
                para.Add(new AmisysItem("HeaderVisible", 0, strHeader, 0));
                para.Add(new AmisysItem("strIds1", 0, strIds, 0));
                para.Add(new AmisysItem("strIds2", 0, strIdsst, 0));
                para.Add(new AmisysItem("DMFactor", 0, maxcount, 0));
                para.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                para.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                para.Add(new AmisysItem("State", 0, "Gujarat", 0));
                para.Add(new AmisysItem("StateCode", 0, "24", 0));
                para.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));

                Print_Inv.ParameterList = para;

                if (chkEmail.Checked)
                {
                    Print_Inv.blnmail = true;
                    Print_Inv.ToEmail = MailId;
                    Print_Inv.Load_Function();
                }
                else if (chkWhatsapp.Checked)
                {
                    // Cancelling this dialog returns before the second viewer is made, so the
                    // second report is skipped as well.
                    string filename = "";
                    SaveFileDialog sfd = new SaveFileDialog();
                    sfd.Title = "Save PDF Files";
                    DialogResult result = sfd.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        filename = sfd.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? sfd.FileName : sfd.FileName + ".pdf";
                    }
                    else
                        return;
                    Print_Inv.FileName = filename;
                    Print_Inv.blnwhatapp = true;
                    Print_Inv.ToNumber = WhatsAppNo;
                    Print_Inv.Load_Function();
                }
                else if (chkwhatsappnew.Checked)
                {
                    Print_Inv.ExportFlag = "T";
                    Print_Inv.UploadFlag = "T";
                    Print_Inv.blnwhatapp = false;
                    Print_Inv.Load_Function();
                    if (!string.IsNullOrEmpty(WhatsAppNo))
                    {
                        Program.ObjAccountDL.callWhatsAPP_api(WhatsAppNo, "", Print_Inv.strAdress, Print_Inv.strfileName);
                    }
                }
                else
                {
                    Print_Inv.Show();
                }

                // A new viewer is used for the second report. The output check boxes are tested
                // again, so an e-mail or WhatsApp run produces a second, separate output for it.
                Print_Inv = new ABM_6.Reports.Master.rptViewer();
                Print_Inv.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                Print_Inv.ReportPath = Program.oGlobal.RptPath;

                if (!chkPrintPreview.Checked)
                {
                    Print_Inv.DirectPrint = "T";
                }

                // Read From InI file

                // DmFactor move to read from ini file
                maxcount = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

                para = new List<AmisysItem>();
                para.Add(new AmisysItem("HeaderVisible", 0, strHeader, 0));
                para.Add(new AmisysItem("strIds1", 0, strIds, 0));
                para.Add(new AmisysItem("strIds2", 0, strIdsst, 0));
                para.Add(new AmisysItem("DMFactor", 0, maxcount, 0));
                para.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                para.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                para.Add(new AmisysItem("State", 0, "Gujarat", 0));
                para.Add(new AmisysItem("StateCode", 0, "24", 0));
                para.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));

                Print_Inv.ParameterList = para;

                if (chkEmail.Checked)
                {
                    Print_Inv.blnmail = true;
                    Print_Inv.ToEmail = MailId;
                    Print_Inv.Load_Function();
                }
                else if (chkWhatsapp.Checked)
                {
                    // Cancelling here stops only the second report, because the first has already
                    // gone through its route.
                    string filename = "";
                    SaveFileDialog sfd = new SaveFileDialog();
                    sfd.Title = "Save PDF Files";
                    DialogResult result = sfd.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        filename = sfd.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? sfd.FileName : sfd.FileName + ".pdf";
                    }
                    else
                        return;
                    Print_Inv.FileName = filename;
                    Print_Inv.blnwhatapp = true;
                    Print_Inv.ToNumber = WhatsAppNo;
                    Print_Inv.Load_Function();
                }
                else if (chkwhatsappnew.Checked)
                {
                    Print_Inv.ExportFlag = "T";
                    Print_Inv.UploadFlag = "T";
                    Print_Inv.blnwhatapp = false;
                    Print_Inv.Load_Function();
                    if (!string.IsNullOrEmpty(WhatsAppNo))
                    {
                        Program.ObjAccountDL.callWhatsAPP_api(WhatsAppNo, "", Print_Inv.strAdress, Print_Inv.strfileName);
                    }
                }
                else
                {
                    Print_Inv.Show();
                }
            }
        }
        #region Challan
        //------------------
        // Print DelivaryChallan
        public void Print_DelivaryChallan()
        {
            // Prints a packing slip for ticked, visible rows. The double layout is used when that
            // entry is selected in cmbPrintList.
            int intRecords, i;
            int intSelRecs;

            intRecords = dataGridView1.Rows.Count - 1;

            intSelRecs = 0;

            List<long> Id = new List<long>();

            string strIds = "";

            for (i = 0; i < intRecords; i++)
            {
                long intId1 = 0;

                // A row counts only when it is both ticked and visible. A hidden ticked row is
                // passed over without any message.
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        // Column 5 is read by index, not by name. A null or "reference" value in
                        // any ticked, visible row stops the whole print with a warning, even when
                        // the other rows are valid.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")  // Reference is voucher
                        {
                            intId1 = long.Parse(dataGridView1["IM_Id", i].Value.ToString());

                            strIds = strIds + intId1.ToString() + ",";
                            intSelRecs++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }
            if (intSelRecs == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Drops the trailing comma, so "5,9," becomes "5,9".
            strIds = strIds.Substring(0, strIds.Length - 1);

            string strHeader = "N";
            if (ChkWithAddress.Checked)
            {
                strHeader = "Y";
            }
            else
            {
                strHeader = "N";
            }

            // The slip title is a fixed string, passed to the report as the Header parameter.
            string strChallanText = "P A C K I N G   S L I P";

            ABM_6.Reports.Master.rptViewer Print_Challan = new ABM_6.Reports.Master.rptViewer();

            // Any entry other than "Packing Slip-Double" uses the single packing slip report.
            if (cmbPrintList.Text == "Packing Slip-Double")
            {
                Print_Challan.ReportName = "rptPackingSlipDouble.Rpt";
            }
            else
            {
                Print_Challan.ReportName = "rptPackingSlip.Rpt";
            }
            Print_Challan.ReportPath = Program.oGlobal.RptPath;         // Fixed        

            if (!chkPrintPreview.Checked)
            {
                Print_Challan.DirectPrint = "T";
            }

            // Read From InI file

            // DmFactor move to read from ini file
            string maxcount = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");

            // DMFactor here comes from MaxCounter1 in the ChallanList section rather than the
            // invoice list section, again with "20" as the default.
            List<AmisysItem> para = new List<AmisysItem>();
            para.Add(new AmisysItem("HeaderVisible", 0, strHeader, 0));
            para.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            para.Add(new AmisysItem("DMFactor", 0, maxcount, 0));
            para.Add(new AmisysItem("Header", 0, strChallanText, 0));

            para.Add(new AmisysItem("strIds1", 0, strIds, 0));

            Print_Challan.ParameterList = para;

            // The slip always goes through Show; the e-mail and WhatsApp boxes are not read in
            // this method.
            Print_Challan.Show();
        }

        #endregion

        /// <summary>
        /// Routes the print button by the text of cmbPrintList. E-way bill and e-invoice entries go
        /// to their own routines, and the rest go to a print method after the e-mail and WhatsApp
        /// targets are checked. Any exception is shown and logged.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            #region Print
            try
            {
                // The dashed entry is a separator in the list, and choosing it does nothing.
                if (cmbPrintList.Text == "-------------")
                {
                    return;
                }

                // For EWayBill; the print actions run after the e-mail check below.
                if (cmbPrintList.Text == "E-WayBill-Gen" || cmbPrintList.Text == "E-WayBill-Cancel" || cmbPrintList.Text == "E-WayBill-GeneratePDF")
                {
                    // Generation, cancellation and PDF generation for e-way bills, and generation
                    // and cancellation for e-invoices, return before the e-mail check. These
                    // entries are therefore not held to the one-customer rule below.
                    Generate_EwayBill();
                    return;
                }
                if (cmbPrintList.Text == "E-Invoice-Gen" || cmbPrintList.Text == "E-Invoice-Cancel")
                {
                    Generate_EInvoice();
                    return;
                }

                #region CheckMailId

                // With e-mail ticked, every ticked row must share the first ticked row's
                // IM_CustId; a different customer or no ticked row stops the print. This loop
                // covers all rows, the last one included.
                if (chkEmail.Checked)
                {
                    int j = 0;
                    long CustId = 0;
                    int i;
                    for (i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            if (j == 0)
                            {
                                CustId = Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString());
                            }
                            if (CustId != Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString()))
                            {
                                MessageBox.Show("Select Same Cutomer", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            j++;
                        }
                    }
                    if (j <= 0)
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    DataTable dtCust = new DataTable();
                    // Loads the customer account and reads AD_Email from its first row. Rows[0] is
                    // read directly, so an account that returns no row throws and lands in the
                    // catch block.
                    Program.ObjAccountDL.ReadAccountNew_DataTable(CustId, ref dtCust);
                    MailId = "";
                    if (dtCust.Rows[0]["AD_Email"] != null && dtCust.Rows[0]["AD_Email"].ToString() != "")
                    {
                        // MailId is cleared first and only set when the account has an address.
                        // Otherwise it stays empty, which the check below tests.
                        MailId = dtCust.Rows[0]["AD_Email"].ToString();
                    }
                    if(MailId.ToString().Trim().Length == 0)
                    {
                        MessageBox.Show("Add E-Mail Id In This Customer ");
                        return;
                    }
                }

                #endregion
                // The e-way bill and e-invoice print entries run after the e-mail check. With
                // e-mail ticked, they run only when the ticked rows share one customer who has an
                // address.
                if (cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                {
                    Generate_EwayBill();
                    return;
                }
                if (cmbPrintList.Text == "E-Invoice-Print")
                {
                    Generate_EInvoice();
                    return;
                }
                #region 
                // Both WhatsApp boxes use the same one-customer rule. That customer's number is
                // looked up and stored in WhatsAppNo for the print methods to read.
                if (chkWhatsapp.Checked || chkwhatsappnew.Checked)
                {
                    int j = 0;
                    long CustId = 0;
                    int i;
                    for (i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            if (j == 0)
                            {
                                CustId = Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString());
                            }
                            if (CustId != Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString()))
                            {
                                MessageBox.Show("Select Same Cutomer Record", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            j++;
                        }
                    }
                    if (j <= 0)
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    WhatsAppNo = Program.ObjAccountDL.Get_WhatsAppNumber(CustId.ToString());
                }
                #endregion

                string strReportHeader = cmbPrintList.Text;

                // "Invoice" through "Invoice4" go to Print_Invoice1 with the entry text, which
                // sets the dialog's invoice flag.
                if (strReportHeader == "Invoice" || strReportHeader == "Invoice1"  || strReportHeader == "Invoice2"
                    || strReportHeader == "Invoice3" || strReportHeader == "Invoice4")
                {
                    Print_Invoice1(strReportHeader);
                }
                else if (strReportHeader == "GST Summary" || strReportHeader == "TCS Summary" || strReportHeader == "GST Summary-HSNDetails"
                    || strReportHeader == "GST Summary-Details" || strReportHeader == "CustWise GST Summary" 
                    || strReportHeader == "CustWise GST Summary-Details")
                {
                    Print_GSTSummary();
                }
                else if(cmbPrintList.Text == "Invoice Trasport")
                {
                    Print_HasteInvoice();
                }
                else if (strReportHeader == "Challan" || strReportHeader == "E-WayBill-Transport" || strReportHeader == "Challan Trasport"
                    || strReportHeader == "Challan-Image" || strReportHeader == "Challan-Double" || strReportHeader == "Packing Slip-Double" || strReportHeader == "Packing Slip-Triplicate"
                    || strReportHeader == "Packing Slip" || strReportHeader == "Transport" || strReportHeader == "Transport Sticker")
                {
                    // All challan, packing slip and transport entries go to
                    // Print_DelivaryChallan_Double. Print_DelivaryChallan and Print_Challan are
                    // not called from this handler.
                    Print_DelivaryChallan_Double();
                }
                else if(cmbPrintList.Text == "InvoiceDetail")
                {
                    Print_InvoiceListdetailNew();
                }
                else
                {
                    // Any other entry falls through to Print_InvoiceListNew.
                    Print_InvoiceListNew();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;     // getCurrentMethodName                 
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion
        }

        /// <summary>
        /// Prints the ticked, visible rows with rptInvoiceChallan. It uses the same column 5 rule
        /// as the packing slip, and any rejected row stops the whole print.
        /// </summary>
        public void Print_Challan()
        {
            int intRecords, i;
            int intSelRecs;

            intRecords = dataGridView1.Rows.Count - 1;

            intSelRecs = 0;

            List<long> Id = new List<long>();

            string strIds = "";

            for (i = 0; i < intRecords; i++)
            {
                long intId1 = 0;

                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")  // Reference is voucher
                        {
                            intId1 = long.Parse(dataGridView1["IM_Id", i].Value.ToString());

                            strIds = strIds + intId1.ToString() + ",";
                            intSelRecs++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }
            if (intSelRecs == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            strIds = strIds.Substring(0, strIds.Length - 1);


            string strHeader = "N";
            if (ChkWithAddress.Checked)
            {
                strHeader = "Y";
            }
            else
            {
                strHeader = "N";
            }

            ABM_6.Reports.Master.rptViewer Print_Challan = new ABM_6.Reports.Master.rptViewer();

            Print_Challan.ReportName = "rptInvoiceChallan.Rpt";

            Print_Challan.ReportPath = Program.oGlobal.RptPath;         // Fixed        

            if (!chkPrintPreview.Checked)
            {
                Print_Challan.DirectPrint = "T";
            }

            // This method reads MaxCounter, not MaxCounter1, from the ChallanList section, with
            // "20" as default.
            string maxcount = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter", "20");

            List<AmisysItem> para = new List<AmisysItem>();
            para.Add(new AmisysItem("HeaderVisible", 0, strHeader, 0));
            para.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            para.Add(new AmisysItem("DMFactor", 0, maxcount, 0));
            // The report header is the selected list entry text itself.
            para.Add(new AmisysItem("Header", 0, cmbPrintList.Text, 0));
            para.Add(new AmisysItem("strIds1", 0, strIds, 0));


            Print_Challan.ParameterList = para;

            Print_Challan.Show();
        }
         
        private void frmGInvoiceDressDiscList_FormClosed(object sender, FormClosedEventArgs e)
        {
            // On close, the global selected customer, item, supplier and agent ids are reset to 0.
            // The shared form reference is then replaced with a new, unshown instance, so the next
            // open starts from an empty form.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;

            Program.frmZGInvoiceList = new frmGInvoiceDressDiscList();             //Blank Form..
        }        

        //-------------------------------
        // Return Invoice Id foe Edit button ..
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            // Counts ticked rows into intSelRecs, writes an id into intID and stops at the second
            // ticked row; intRow holds the grid index of the last row read. With ticks on rows 2
            // and 5, intSelRecs ends at 2, intID holds row 5's id and intRow is 5. With no ticked
            // row, intSelRecs is 0 and intID keeps the caller's value.
            try
            {
                int intRecords, i;

                intRecords = dataGridView1.Rows.Count;

                intSelRecs = 0;

                for (i = 0; i < intRecords - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        intID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        intSelRecs++;
                        intRow = i;            // Current Row 
                        if (intSelRecs > 1)    // No Need To Derived Id for Second Id
                        {
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;     // getCurrentMethodName                 
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //------------
        // Print Invoice ( False )
        // New Changes in this Program no Need of itemType[] it will fix

        public void Print_HasteInvoice()
        {
            // Prints ticked invoices with one fixed report and no type dialog, then follows the
            // same e-mail, WhatsApp or show routes as Print_Invoice1.
            int intRecords, i;
            int intSelRecs;

            intRecords = dataGridView1.Rows.Count - 1;

            intSelRecs = 0;

            long[] intId = new long[intRecords];
            List<long> Id = new List<long>();

            string strIds = "";
            string strIds2 = "";

            for (i = 0; i < intRecords; i++)
            {
                long intId1 = 0;
                // Ticked rows count here whether or not they are visible, unlike in the challan
                // methods.
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    intId1 = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    intId[intSelRecs] = intId1;

                    strIds = strIds + intId1.ToString() + ",";
                    intSelRecs++;
                }
            }

            if (intSelRecs <= 0)
            {
                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            strIds = strIds.Substring(0, strIds.Length - 1);

            // No Need to select Report Because Of Format Fix

            // Add only one

            int intInvoice = 1;
            long[] intInvId = new long[intInvoice];
            intInvId[0] = 1;

            // The report always receives "1" as its copy id string.
            strIds2 = "1";

            //Print Multiple  Set Reportname  And parameter
            string strHeader = "N";
            if (ChkWithAddress.Checked)
            {
                strHeader = "Y";
            }
            else
            {
                strHeader = "N";
            }

            ABM_6.Reports.Master.rptViewer Print_Inv = new ABM_6.Reports.Master.rptViewer();
            // The report name is fixed, so the selected list entry only decides that this method
            // runs.
            Print_Inv.ReportName = "rptGInvoiceHDReport.rpt";

            Print_Inv.ReportPath = Program.oGlobal.RptPath;

            if (!chkPrintPreview.Checked)
            {
                Print_Inv.DirectPrint = "T";
            }

            // Read From InI file

            // DmFactor move to read from ini file
            string maxcount = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

            List<AmisysItem> para = new List<AmisysItem>();
            para.Add(new AmisysItem("HeaderVisible", 0, strHeader, 0));
            para.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            para.Add(new AmisysItem("DMFactor", 0, maxcount, 0));
            para.Add(new AmisysItem("strIds1", 0, strIds, 0));
            para.Add(new AmisysItem("strIds2", 0, strIds2, 0));
            para.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));

            Print_Inv.ParameterList = para;

            // The output order matches Print_Invoice1: e-mail, WhatsApp by saved file, WhatsApp by
            // upload, otherwise Show. MailId and WhatsAppNo must have been filled by the print
            // button first.
            if (chkEmail.Checked)
            {
                Print_Inv.blnmail = true;
                Print_Inv.ToEmail = MailId;
                Print_Inv.Load_Function();
            }
            else if (chkWhatsapp.Checked)
            {
                string filename = "";
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Title = "Save PDF Files";
                DialogResult result = sfd.ShowDialog();
                if (result == DialogResult.OK)
                {
                    filename = sfd.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? sfd.FileName : sfd.FileName + ".pdf";
                }
                else
                    return;
                Print_Inv.FileName = filename;
                Print_Inv.blnwhatapp = true;
                Print_Inv.ToNumber = WhatsAppNo;
                Print_Inv.Load_Function();
            }
            else if (chkwhatsappnew.Checked)
            {
                Print_Inv.ExportFlag = "T";
                Print_Inv.UploadFlag = "T";
                Print_Inv.blnwhatapp = false;
                Print_Inv.Load_Function();
                if (!string.IsNullOrEmpty(WhatsAppNo))
                {
                    Program.ObjAccountDL.callWhatsAPP_api(WhatsAppNo, "", Print_Inv.strAdress, Print_Inv.strfileName);
                }
            }
            else
            {
                Print_Inv.Show();
            }
        }

        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            // Clicking the payment days box re-fills the invoice grid.
            Fill_InviceGridView();
        }
    }
}
