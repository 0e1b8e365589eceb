/*
 * Turns the rows ticked in dataGridView1 into reports, and marks or unmarks single bills as
 * manually cleared. btnPrintNew_Click first checks the chosen delivery option. For email or
 * WhatsApp it requires that every ticked row belongs to one customer, and it loads MailId or
 * WhatsAppNo for that customer. It then hands off to one print method based on the text of
 * cmbPrintList. Each print method joins the IM_Id values of the ticked rows into a comma-separated
 * string and builds a list of named report parameters for a new rptViewer, which is then emailed,
 * saved for WhatsApp or shown. btnManualClear_Click reads the current row's clear flags, sets or
 * removes the manual clear mark through ManualClear_Bill after a confirmation, and refreshes the
 * grid.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using ClassLibrary1;
using ABM_6.Reports.Master;
using Weldano;
using System.Drawing;
using MySql.Data.MySqlClient;
using System.Drawing.Imaging;
namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceRESList : Form
    {
        #region Packing Slip Print

        /// <summary>
        /// Prints a packing slip for the ticked rows. The double report is chosen only when
        /// cmbPrintList reads exactly "Packing Slip-Double", and the Header parameter is always the
        /// packing slip caption. It reads MailId and WhatsAppNo as they were last set, which
        /// btnPrintNew_Click does before any printing.
        /// </summary>
        public void Print_DelivaryChallan()
        {
            // The last grid row is left out of the scan; btnManualClear_Click also treats the last
            // row index as having no bill.
            int intRecs = dataGridView1.Rows.Count - 1;
            int k = 0;
            List<long> allvalues1 = new List<long>();
            
            string allvalues="";

            for (int i = 0; i < intRecs; i++)
            {
                long intId = 0;
                // Column 0 holds the tick, and a null cell converts to false, so unticked rows are
                // skipped. Ticked rows that are hidden are skipped without any message.
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        // A ticked, visible row whose column 5 is empty or reads "reference"
                        // cancels the whole print, including any ids already collected.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5,i].Value.ToString() != "reference")
                        {                        intId = long.Parse(dataGridView1["IM_Id",i].Value.ToString());
                            // Ids are appended as text in grid order, each followed by a comma.
                            allvalues += intId.ToString() + ",";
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

            // k counts the collected ids, so zero means no printable row was ticked.
            if (k == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            else
            {
                // Drops the trailing comma. For example, ids 12 and 15 build "12,15," and this
                // leaves "12,15". Because k is above zero here, the string is never empty.
                allvalues = allvalues.Substring(0, allvalues.Length - 1);

                string strHeaderVisible = "N";
                // HeaderVisible is "Y" only when ChkWithAddress is ticked, otherwise "N".
                if (ChkWithAddress.Checked)
                {
                    strHeaderVisible = "Y";
                }
                else
                {
                    strHeaderVisible = "N";
                }
               string strHeader = "P A C K I N G   S L I P";

                ABM_6.Reports.Master.rptViewer frm = new ABM_6.Reports.Master.rptViewer();
                // Only the exact text "Packing Slip-Double" selects the double report; any other
                // text uses rptPackingSlip.Rpt.
                if (cmbPrintList.Text == "Packing Slip-Double")
                {
                    frm.ReportName = "rptPackingSlipDouble.Rpt";
                }
                else
                {
                    frm.ReportName = "rptPackingSlip.Rpt";
                }

                frm.ReportPath = Program.oGlobal.RptPath;
                // DirectPrint is set to "T" only when preview is unticked. The last branch below
                // still calls Show in either case.
                if (!chkPrintPreview.Checked)
                {
                    frm.DirectPrint = "T";
                }
               
                // DMFactor is read from the ChallanList section, key MaxCounter1, of the company
                // INI file, with "20" passed as the last argument of the read.
                String DMfactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
                // Parameters are matched by name, so these names must match what the report
                // expects; strIds1 carries the joined ids.
                List<AmisysItem> pmtrList = new List<AmisysItem>();
                pmtrList.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0.00d));
                pmtrList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0.00d));
                pmtrList.Add(new AmisysItem("DMFactor", 0, DMfactor, 0.00d));
                pmtrList.Add(new AmisysItem("Header", 0, strHeader, 0.00d));
                pmtrList.Add(new AmisysItem("strIds1", 0, allvalues, 0.00d));
                frm.ParameterList = pmtrList;

                // Email wins over WhatsApp when both boxes are ticked; MailId must already hold
                // the customer's address.
                if (chkEmail.Checked)
                {
                    frm.blnmail = true;
                    frm.ToEmail = MailId;
                    frm.Load_Function();
                }
                else if (chkWhatsapp.Checked)
                {
                    string strPdfPath = "";
                    SaveFileDialog save = new SaveFileDialog();
                    save.Title = "Save PDF Files";
                    // If the save dialog is cancelled, nothing is sent.
                    if (save.ShowDialog() == DialogResult.OK)
                    {
                        // ".pdf" is added when the chosen name lacks it.
                        strPdfPath = save.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? save.FileName : save.FileName + ".pdf";
                    }
                    else
                    {
                        return;
                    }

                    // The chosen PDF path and the number in WhatsAppNo are given to the viewer
                    // before Load_Function runs.
                    frm.FileName = strPdfPath;
                    frm.blnwhatapp = true;
                    frm.ToNumber = WhatsAppNo;
                    frm.Load_Function();
                }
                else
                {
                    // With neither email nor WhatsApp ticked, the viewer opens as a window.
                    frm.Show(); //Preview Print Challan
                }
               
            }

        }

        #endregion

        /// <summary>
        /// Handles the print button. It validates the delivery options, then dispatches on
        /// cmbPrintList.Text. The order matters because MailId and WhatsAppNo, which the print
        /// methods read, are filled here before any dispatch.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                // The dashed entry is a separator in the list and does nothing.
                if (cmbPrintList.Text == "-------------")
                {
                    return;
                }

                int intCustCount;
                long intCustId;
                // This first email check covers every print type except "Export Invoices". It runs
                // before the e-way bill branch, so e-way bill actions also get a checked address.
                if (chkEmail.Checked)
                {
                    if (cmbPrintList.Text != "Export Invoices")
                    {
                        intCustCount = 0;
                        intCustId = 0;
                        // The first ticked row fixes intCustId, and every later ticked row must
                        // match it. For example, ticked rows for customers 7, 7 and 9 stop at the
                        // third row with a warning. Unlike the print methods, this scan includes
                        // the last grid row.
                        for (int index = 0; index < dataGridView1.Rows.Count; index++)
                        {
                            if (Convert.ToBoolean(dataGridView1[0, index].Value))
                            {
                                if (intCustCount == 0)
                                {
                                    intCustId = Convert.ToInt64(dataGridView1["IM_CustId", index].Value.ToString());
                                }
                                if (intCustId != Convert.ToInt64(dataGridView1["IM_CustId", index].Value.ToString()))
                                {
                                    MessageBox.Show("Select Same Cutomer", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }

                                intCustCount = intCustCount + 1;
                            }
                        }

                        if (intCustCount <= 0)
                        {
                            MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                            return;
                        }

                        else
                        {
                            DataTable dt = new DataTable();
                            // If the account lookup returns no rows, dt.Rows[0] throws, and the
                            // catch at the end of this method shows and logs the error.
                            Program.ObjAccountDL.ReadAccountNew_DataTable(intCustId, ref dt);
                            MailId = "";
                            if (dt.Rows[0]["AD_Email"] != null && dt.Rows[0]["AD_Email"].ToString() != "")
                            {
                                MailId = dt.Rows[0]["AD_Email"].ToString();
                            }
                            // A customer with no email leaves MailId empty, and the check below
                            // stops the send.
                            if (MailId.ToString().Trim().Length == 0)
                            {
                                MessageBox.Show("Add E-Mail Id In This Customer ");
                                return;
                            }
                        }
                    }
                }
                // WhatsApp runs the same one-customer check, then stores that customer's number in
                // WhatsAppNo for the print methods.
                if (chkWhatsapp.Checked)
                {
                    intCustCount = 0;
                    intCustId = 0;
                    for (int index = 0; index < dataGridView1.Rows.Count; index++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, index].Value))
                        {
                            if (intCustCount == 0)
                            {
                                intCustId = Convert.ToInt64(dataGridView1["IM_CustId", index].Value.ToString());
                            }
                            if (intCustId != Convert.ToInt64(dataGridView1["IM_CustId", index].Value.ToString()))
                            {
                                MessageBox.Show("Select Same Cutomer Record", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }

                            intCustCount = intCustCount + 1;
                        }
                    }

                    if (intCustCount <= 0)
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        return;
                    }
                    else
                    {
                        // The customer id is passed to the lookup as text.
                        WhatsAppNo = Program.ObjAccountDL.Get_WhatsAppNumber(intCustId.ToString());
                    }
                }

                // All five e-way bill actions go to Generate_EwayBill. They return before the
                // second email check and before the print dispatch.
                if (cmbPrintList.Text == "E-WayBill-Gen" || cmbPrintList.Text == "E-WayBill-Cancel" || cmbPrintList.Text =="E-WayBill-GeneratePDF" || cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text =="E-WayBill(ShipTo)-Print")
                {
                    Generate_EwayBill();
                    return;
                }

                // This email check has no "Export Invoices" exception, so every remaining print
                // type, Export Invoices included, needs one customer with an address when email is
                // ticked. For the other types it repeats the result of the first check.
                if (chkEmail.Checked)
                {
                    intCustCount = 0;
                    intCustId = 0;
                    for (int index = 0; index < dataGridView1.Rows.Count; index++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, index].Value))
                        {
                            if (intCustCount == 0)
                            {
                                intCustId = Convert.ToInt64(dataGridView1["IM_CustId", index].Value.ToString());
                            }
                            if (intCustId != Convert.ToInt64(dataGridView1["IM_CustId", index].Value.ToString()))
                            {
                                MessageBox.Show("Select Same Cutomer", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }

                            intCustCount = intCustCount + 1;
                        }
                    }

                    if (intCustCount <= 0)
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        return;
                    }

                    else
                    {
                        DataTable dt = new DataTable();
                        Program.ObjAccountDL.ReadAccountNew_DataTable(intCustId, ref dt);
                        MailId = "";
                        if (dt.Rows[0]["AD_Email"] != null && dt.Rows[0]["AD_Email"].ToString() != "")
                        {
                            MailId = dt.Rows[0]["AD_Email"].ToString();
                        }
                        if (MailId.ToString().Trim().Length == 0)
                        {
                            MessageBox.Show("Add E-Mail Id In This Customer ");
                            return;
                        }

                    }
                }

                // Dispatch is by exact text match. An entry whose text appears in none of these
                // lists falls through to the final default, Print_InvoiceListNew.
                string strPrint = cmbPrintList.Text;
                if (strPrint == "Invoice" || strPrint == "Invoice1" || strPrint == "Invoice2" || strPrint == "Invoice3" || strPrint == "Invoice4")
                {
                    // The five invoice variants share one method, which receives the chosen name.
                    Print_Invoice1(strPrint);
                    return;
                }
                else if (strPrint == "GST Summary" || strPrint == "TCS Summary" || strPrint == "GST Summary-HSNDetails" || strPrint == "GST Summary-Details" || strPrint == "CustWise GST Summary" || strPrint == "CustWise GST Summary-Details")
                {
                    // All six summary names share Print_GSTSummary, which takes no argument.
                    Print_GSTSummary();
                    return;
                }
                // This test reads cmbPrintList.Text directly, which holds the same value as
                // strPrint.
                if (cmbPrintList.Text == "Invoice Trasport")
                {
                    Print_HasteInvoice();
                    return;
                }
               
               else if (strPrint == "Challan" || strPrint == "E-WayBill-Transport" || strPrint == "Challan Trasport" || strPrint == "Challan-Double" || strPrint == "Packing Slip-Double" || strPrint == "Packing Slip-Triplicate" || strPrint == "Packing Slip" || strPrint == "Transport" || strPrint == "Transport Sticker" )
                {
                    // Every challan, packing slip and transport entry goes to
                    // Print_DelivaryChallan_Double, which picks the report file and caption from
                    // the same text.
                    Print_DelivaryChallan_Double();
                    return;
                }
                else if (strPrint == "InvoiceDetail")
                {
                    // This branch has no return, but nothing follows the chain, so the effect is
                    // the same.
                    Print_InvoiceListdetailNew();
                }
                else
                {
                    Print_InvoiceListNew(); //Preview Print Invoice
                }

            }
            catch (Exception ex)
            {
                // The log line has the form "Err ~ form name ~ method name() : message Source :
                // source". It is shown to the user and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region Challan Print
        /// <summary>
        /// Follows the same selection and delivery steps as Print_DelivaryChallan, with three
        /// differences. It always uses rptInvoiceChallan.Rpt, reads the INI key MaxCounter rather
        /// than MaxCounter1, and passes the combo box text itself as the Header parameter.
        /// </summary>
        public void Print_Challan()
        {
            // As in the other challan methods, the last grid row is excluded, and a ticked visible
            // row with an empty or "reference" column 5 aborts the print.
            int intRecs = dataGridView1.Rows.Count - 1;
            int k = 0;
            List<long> allvalues1 = new List<long>();
            string allvalues="";

            for (int i = 0; i < intRecs; i++)
            {
                long intId = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            intId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            allvalues += intId.ToString() + ",";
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
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            else
            {
                // Cuts the trailing comma; k is at least 1 at this point.
                allvalues = allvalues.Substring(0, allvalues.Length - 1);

                string strHeaderVisible = "N";
                if (ChkWithAddress.Checked)
                {
                    strHeaderVisible = "Y";
                }
                else
                {
                    strHeaderVisible = "N";
                }

                ABM_6.Reports.Master.rptViewer frm = new ABM_6.Reports.Master.rptViewer();
                frm.ReportName = "rptInvoiceChallan.Rpt";
                frm.ReportPath = Program.oGlobal.RptPath;
                if (!chkPrintPreview.Checked)
                {
                    frm.DirectPrint = "T";
                }

              
                // Unlike Print_DelivaryChallan, this reads key MaxCounter, so the two reports can
                // have different DMFactor values in the same INI file.
                string DMfactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter", "20");
                List<AmisysItem> pmtrList = new List<AmisysItem>();
                pmtrList.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0.00d));
                pmtrList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0.00d));
                pmtrList.Add(new AmisysItem("DMFactor", 0, DMfactor, 0.00d)); 
                // The Header parameter is the visible list text, for example "Challan", rather
                // than a spaced-out caption as in the other challan methods.
                pmtrList.Add(new AmisysItem("Header", 0, cmbPrintList.Text, 0.00d));
                pmtrList.Add(new AmisysItem("strIds1", 0, allvalues, 0.00d));
                frm.ParameterList = pmtrList;

                // Email is tried first, then WhatsApp with a chosen PDF path, and otherwise the
                // viewer is shown.
                if (chkEmail.Checked)
                {
                    frm.blnmail = true;
                    frm.ToEmail = MailId;
                    frm.Load_Function();
                }
               else if (chkWhatsapp.Checked)
                {
                    string strPdfPath = "";
                    SaveFileDialog save = new SaveFileDialog();
                    save.Title = "Save PDF Files";
                    if (save.ShowDialog() == DialogResult.OK)
                    {
                        strPdfPath = save.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? save.FileName : save.FileName + ".pdf";
                    }
                    else
                    {
                        return;
                    }

                    frm.FileName = strPdfPath;
                    frm.blnwhatapp = true;
                    frm.ToNumber = WhatsAppNo;
                    frm.Load_Function();

                }
                else
                {
                    frm.Show(); //Preview Print Challan
                }
            }

        }
        #endregion
        /// <summary>
        /// On close, the shared selection ids in Program.oGlobal are reset to 0.
        /// Program.frmZGInvoiceList is replaced by a new instance, so the next open gets a fresh
        /// form without the old selections.
        /// </summary>
        private void frmGInvoiceRESList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZGInvoiceList = new frmGInvoiceRESList();

        }


        /// <summary>
        /// Reports through ref parameters how many rows are ticked, capped at 2. The loop returns
        /// as soon as a second ticked row is found, so callers can tell none, one or more than one.
        /// intID and the intRow field end up pointing at the last ticked row counted, which is the
        /// only one or the second one.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int intRecs = dataGridView1.Rows.Count;
                // intID is not reset. With no ticked rows it keeps the caller's value and
                // intSelRecs is 0.
                intSelRecs = 0;
                // The bound intRecs - 1 skips the last grid row.
                for (int i = 0; i < intRecs - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        intID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        intSelRecs += 1;
                        // intRow is a form field, so this also overwrites the row index that
                        // btnManualClear_Click sets and reads.
                        intRow = i;
                        if (intSelRecs > 1)
                        {
                            return;
                        }
                    }
                }

            }

            catch (Exception ex)
            {
                // After an error the count may be partial; the message is shown and logged in the
                // same form as in btnPrintNew_Click.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #region print Invoice Trasport


        /// <summary>
        /// Prints the rptGInvoiceHDReport.rpt report for every ticked row. Unlike the challan
        /// methods, it checks neither row visibility nor column 5, so hidden ticked rows and
        /// "reference" rows are included.
        /// </summary>
        public void Print_HasteInvoice()
        {
            int intRecs = dataGridView1.Rows.Count - 1;
            int k = 0;
            // intID is sized to the number of scanned rows, so k never passes its bounds; ticked
            // ids are stored in row order.
            long[] intID = new long[intRecs];
            List<long> allvalues1 = new List<long>();
            string allvalues= "";
            string allvalues2 = "";
            
            for (int i = 0; i < intRecs; i++)
            {
                long intId = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    intId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    intID[k] = intId;

                    allvalues += intId.ToString() + ",";
                    k++;
                }
            }

            // With no ticked rows, the user is asked to select one and nothing is built.
            if (k <= 0)
            {
                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            else
            {
                allvalues = allvalues.Substring(0, allvalues.Length - 1);
                int blnBCopy = 1;
                long[] intItemArr = new long[blnBCopy];
                intItemArr[0] = 1;
                
                // strIds2 is always the fixed string "1".
                allvalues2 = "1";
                
                string strHeaderVisible = "N";
                if (ChkWithAddress.Checked)
                {
                    strHeaderVisible = "Y";
                }
                else
                {
                     strHeaderVisible = "N";
                }

                ABM_6.Reports.Master.rptViewer frm = new ABM_6.Reports.Master.rptViewer();
                frm.ReportName = "rptGInvoiceHDReport.rpt";              
                frm.ReportPath = Program.oGlobal.RptPath;
                if (!chkPrintPreview.Checked)
                {
                    frm.DirectPrint = "T";
                }
               
                // DMFactor for this report comes from section DBSalesGInvoiceList, key
                // MaxCounter1.
                String DMfact = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
               
                List<AmisysItem> pmtrList = new List<AmisysItem>();
                pmtrList.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0.00d));
                pmtrList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0.00d));
                pmtrList.Add(new AmisysItem("DMFactor", 0, DMfact, 0.00d));
                pmtrList.Add(new AmisysItem("strIds1", 0, allvalues, 0.00d));
               pmtrList.Add(new AmisysItem("strIds2", 0, allvalues2, 0.00d));
                // ChargesGroup passes Program.oGlobal.GSTChargesGroup as text.
                pmtrList.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0.00d));
                frm.ParameterList = pmtrList;

                // Delivery follows the challan methods: email first, then WhatsApp, otherwise the
                // viewer.
                if (chkEmail.Checked)
                {
                    frm.blnmail = true;
                    frm.ToEmail = MailId;
                    frm.Load_Function();
                }

                else if (chkWhatsapp.Checked)
                {
                    string strPdfPath = "";
                    SaveFileDialog save = new SaveFileDialog();
                    save.Title = "Save PDF Files";
                    if (save.ShowDialog() == DialogResult.OK)
                    {
                        strPdfPath = save.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? save.FileName : save.FileName + ".pdf";
                    }
                    else
                    {
                        return;
                    }

                    frm.FileName = strPdfPath;
                    frm.blnwhatapp = true;
                    frm.ToNumber = WhatsAppNo;
                    frm.Load_Function();
                    
                }
                else
                {
                    frm.Show(); //Preview Print Invoice
                }


            }
        }


        #endregion Print Invoice Trasport

        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            // Clicking the payment days box reloads the grid through Fill_InviceGridView.
            Fill_InviceGridView();
        }

        /// <summary>
        /// Sets or removes the manual clear mark on the current grid row's bill after a Yes/No
        /// prompt, then refreshes the grid. The current row decides which bill is changed, not the
        /// ticked rows.
        /// </summary>
        private void btnManualClear_Click(object sender, EventArgs e)
        {
            #region code
            try
            {
                if (dataGridView1.CurrentRow == null)
                {
                    return;
                }
                // The last row index is treated as having no bill. For any other row, the index
                // goes to intRow and its IM_Id to GvId.
                if ((dataGridView1.Rows.Count - 1) != dataGridView1.CurrentRow.Index)
                {
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                else
                {
                    return;
                }
                // A row whose column 3 is painted LightYellow cannot be cleared; the colours are
                // compared by their ToString text.
                if (dataGridView1[3, intRow].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not Clear this Record.");
                    return;
                }


                // IM_RMClear defaults to "F" when its cell is null or empty, and "T" marks a
                // manual clear.
                string Iflage = "F";
                if (dataGridView1["IM_RMClear", intRow].Value != null && dataGridView1["IM_RMClear", intRow].Value.ToString() != "")
                {
                    Iflage = dataGridView1["IM_RMClear", intRow].Value.ToString();
                }

                // Flag also defaults to "F" when its cell is null or empty.
                string flage = "F";
                if (dataGridView1["Flag", intRow].Value != null && dataGridView1["Flag", intRow].Value.ToString() != "")
                {
                    flage = dataGridView1["Flag", intRow].Value.ToString();
                }
                 
                // A bill flagged "C" without a manual mark is refused. For example, Flag "C" with
                // an empty IM_RMClear stops here, while Flag "C" with IM_RMClear "T" goes on to
                // the unclear prompt.
                if (flage == "C" && Iflage == "F")
                {
                    MessageBox.Show("This bill is already Clear");
                    return;
                }


                // With the manual mark set, Yes calls ManualClear_Bill with "F" to remove it;
                // otherwise Yes calls it with "T" to set it.
                if (Iflage == "T")
                {
                    switch (MessageBox.Show("Record is Already  Cleared..Are You sure want to Unclear this Record?", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            {
                                // GvId must be positive; a non-positive id leaves the bill
                                // untouched and shows no message.
                                if (GvId > 0)
                                {
                                    Program.ObjInvoiceDL.ManualClear_Bill(GvId, "F");
                                    LogMessage = "Bill UnClear Successfully.";
                                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    Program.oGlobal.objLog.WriteLog(LogMessage);
                                    break;
                                }
                                else
                                {
                                    break;
                                }
                            }
                        case DialogResult.No:
                            {
                                // Choosing No only writes a log line.
                                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                                break;
                            }
                    }
                }
                else
                {
                    switch (MessageBox.Show("Are You sure want to Clear this Record", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            {
                                if (GvId > 0)
                                {
                                    Program.ObjInvoiceDL.ManualClear_Bill(GvId, "T");
                                    LogMessage = "Bill  Clear Successfully.";
                                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    Program.oGlobal.objLog.WriteLog(LogMessage);
                                    break;
                                }
                                break;
                            }
                        case DialogResult.No:
                            {
                                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                                break;
                            }
                    }
                }


                // The grid is refreshed after either answer, and GvId is reset to 0 so the next
                // click starts from a fresh id.
                Update_FillGV();
                GvId = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion code
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox1.Checked)
            {
                // amisysPeriod1 is visible only while checkBox1 is ticked.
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
               // The grid is refilled only when FilterFlag is "T"; any other value leaves it
               // unchanged.
               if(FilterFlag=="T")
                    Fill_InviceGridView();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Each header click re-runs Set_Color_CalculateTotal, so row colours and totals are
            // applied again after a column click, which in a DataGridView can reorder the rows.
            Set_Color_CalculateTotal();
        }

        /// <summary>
        /// Prints challan, packing slip and transport reports for the ticked rows. Both the report
        /// file and the Header caption are chosen from the exact text of cmbPrintList. Row
        /// selection and delivery follow the same steps as Print_DelivaryChallan, and extra company
        /// and GST parameters are added.
        /// </summary>
        public void Print_DelivaryChallan_Double()
        {
            int intRecs = dataGridView1.Rows.Count - 1;
            int k = 0;
            List<long> allvalues1 = new List<long>();
            string allvalues = "";

            for (int i = 0; i < intRecs; i++)
            {
                long intId = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        // A ticked visible row with an empty or "reference" column 5 stops the
                        // whole print.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            intId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            allvalues += intId.ToString() + ",";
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
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            else
            {
                // Removes the trailing comma; at least one id is present here.
                allvalues = allvalues.Substring(0, allvalues.Length - 1);
                string strHeaderVisible = "N";
                if (ChkWithAddress.Checked)
                {
                    strHeaderVisible = "Y";
                }
                else
                {
                    strHeaderVisible = "N";
                }
                string strHeader = "D E L I V E R Y  C H A L L A N";
                ABM_6.Reports.Master.rptViewer frm = new ABM_6.Reports.Master.rptViewer();
                // DeliveryChallanReport.Rpt is the starting report. A name that matches no branch
                // keeps it but gets the packing slip caption from the final else.
                frm.ReportName = "DeliveryChallanReport.Rpt";
                // "Challan" and "Packing Slip" share rptInvoiceChallan.Rpt and differ only in
                // Header. The three transport names use the transport slip caption, each with its
                // own report.
                if (cmbPrintList.Text == "Challan")
                {
                    strHeader = "D E L I V E R Y  C H A L L A N";
                    frm.ReportName = "rptInvoiceChallan.Rpt";
                }
                else if (cmbPrintList.Text == "Challan-Double")
                {
                    frm.ReportName = "DeliveryChallanReport.Rpt";
                    strHeader = "D E L I V E R Y  C H A L L A N";
                }
                else if (cmbPrintList.Text == "Packing Slip-Double")
                {
                    frm.ReportName = "rptPackingSlipDouble.Rpt";
                    strHeader = "P A C K I N G   S L I P";
                }
                else if (cmbPrintList.Text == "Packing Slip-Triplicate")
                {
                    frm.ReportName = "rptPackingSlipTriplicate.Rpt";
                    strHeader = "P A C K I N G   S L I P";
                }
                else if (cmbPrintList.Text == "Packing Slip")
                {
                    frm.ReportName = "rptInvoiceChallan.Rpt";
                    strHeader = "P A C K I N G   S L I P";
                }
                else if (cmbPrintList.Text == "E-WayBill-Transport")
                {
                    frm.ReportName = "rptTransportEwaybill.Rpt";
                    strHeader = "T R A N S P O R T  S L I P";
                }
                else if (cmbPrintList.Text == "Challan Trasport")
                {
                    frm.ReportName = "rptHasteChallan.Rpt";
                    strHeader = "D E L I V E R Y  C H A L L A N";
                }
                else if (cmbPrintList.Text == "Transport")
                {
                    frm.ReportName = "rptTransportCopy.Rpt";
                    strHeader = "T R A N S P O R T  S L I P";
                }
                else if (cmbPrintList.Text == "Transport Sticker")
                {
                    frm.ReportName = "rptTransportSticker.Rpt";
                    strHeader = "T R A N S P O R T  S L I P";
                }
                else
                {
                    strHeader = "P A C K I N G   S L I P";
                }
                frm.ReportPath = Program.oGlobal.RptPath;
                if (!chkPrintPreview.Checked)
                {
                    frm.DirectPrint = "T";
                }
               
                // DMFactor uses the same ChallanList and MaxCounter1 entry as
                // Print_DelivaryChallan.
                String DMfactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
                // Place joins city, state and pincode as city,state-pincode. For example, "X", "Y"
                // and "1" give "X,Y-1".
                string Place = Program.oGlobal.FormCity + "," + Program.oGlobal.FormState +"-"+ Program.oGlobal.FormPincode;
                List<AmisysItem> pmtrList = new List<AmisysItem>();
                pmtrList.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0.00d));
                pmtrList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0.00d));
                pmtrList.Add(new AmisysItem("DMFactor", 0, DMfactor, 0.00d)); 
                pmtrList.Add(new AmisysItem("Header", 0, strHeader, 0.00d));
                pmtrList.Add(new AmisysItem("strIds1", 0, allvalues, 0.00d));
              
                pmtrList.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0.00d));

                // strGSTNo and GSTNo both carry the same value, Program.oGlobal.GSTNo.
                pmtrList.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0.00d));
                pmtrList.Add(new AmisysItem("GSTNo", 0, Program.oGlobal.GSTNo, 0.00d));
                pmtrList.Add(new AmisysItem("GSTName", 0, Program.oGlobal.FormName, 0.00d));
                pmtrList.Add(new AmisysItem("Place", 0, Place, 0.00d));

                // State and StateCode are fixed literals, not read from Program.oGlobal as Place
                // is.
                pmtrList.Add(new AmisysItem("State", 0, "Gujarat", 0.00d));
                pmtrList.Add(new AmisysItem("StateCode", 0, "24", 0.00d));

                frm.ParameterList = pmtrList;

                // Email, WhatsApp or the on-screen viewer, as in the other print methods. MailId
                // and WhatsAppNo hold whatever btnPrintNew_Click last stored.
                if (chkEmail.Checked)
                {
                    frm.blnmail = true;
                    frm.ToEmail = MailId;
                    frm.Load_Function();
                }
                else if (chkWhatsapp.Checked)
                {
                    string strPdfPath = "";
                    SaveFileDialog save = new SaveFileDialog();
                    save.Title = "Save PDF Files";
                    if (save.ShowDialog() == DialogResult.OK)
                    {
                        strPdfPath = save.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? save.FileName : save.FileName + ".pdf";
                    }
                    else
                    {
                        return;
                    }

                    frm.FileName = strPdfPath;
                    frm.blnwhatapp = true;
                    frm.ToNumber = WhatsAppNo;
                    frm.Load_Function();
                }
                else
                {
                    frm.Show(); //Preview Print Challan
                }
            }

        }
    }
}
