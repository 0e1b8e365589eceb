/*
 * Runs the grid's e-invoice and e-waybill actions, with the action chosen by the text in
 * cmbPrintList. Generate_EInvoice and Generate_EwayBill each scan the visible, ticked rows of
 * dataGridView1. For each row they check the IRN or e-waybill number against the action, untick
 * rows that do not qualify, and gather the IM_Id values into a comma-separated list. That list
 * goes to a Program.ObjInvoiceDL call or to Print_EwayBill_Einvoice, which either shows a report
 * viewer or hands it MailId, depending on chkEmail. Two event handlers refill the grid on a filter
 * change and relabel the print button for WhatsApp.
 */
using Weldano;
using SyncModels;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using ABM_6.Forms.Invoice;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceMDSList : Form
    {
        /// <summary>
        /// Only the texts E-Invoice-Gen, E-Invoice-Cancel and E-Invoice-Print do anything here.
        /// With any other text the loop gathers no ids and none of the branches after it runs.
        /// </summary>
        public void Generate_EInvoice()
        {
            int lintResult = 0;
            // Stops before touching the grid when no GSTId is set, treating null and empty alike.
            if (Program.oGlobal.GSTId == null || Program.oGlobal.GSTId == "")
            {
                MessageBox.Show("please set setting for e-invoice", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            string EwayPath = Program.oGlobal.EwayPath;
            int SelectCount = 0;
            string StrRefIds = "";
            string EwayBillnnullorempty = "";
            // Walks every grid row. A row counts only when column 0 converts to true and the row
            // is visible, so a ticked row that is hidden is skipped.
            for (int RCnt = 0; RCnt < this.dataGridView1.Rows.Count; RCnt++)
            {
                EwayPath = Program.oGlobal.EwayPath;
                // Convert.ToBoolean gives false for a null cell, so a row whose tick cell was
                // never set counts as not selected.
                if (Convert.ToBoolean(this.dataGridView1[0, RCnt].Value))
                {

                    long IntRefId = 0;
                    if (this.dataGridView1.Rows[RCnt].Visible)
                    {
                        // These cells must hold a value, because ToString on a null Value throws.
                        // A DBNull cell turns into an empty string, which the checks below read as
                        // "no IRN".
                        string strinvno = this.dataGridView1["IM_InvoiceNo", RCnt].Value.ToString();
                        EwayBillnnullorempty = this.dataGridView1["IM_EInvoiceIRN", RCnt].Value.ToString();
                        string csinvno = strinvno + "_" + EwayBillnnullorempty;
                        EwayPath = EwayPath + csinvno + ".pdf";
                        if (cmbPrintList.Text == "E-Invoice-Gen")
                        {
                            // Generation only takes rows without an IRN. A row that already has
                            // one gets a warning and is unticked, and the scan moves on to the
                            // next row.
                            if (EwayBillnnullorempty != "")
                            {
                                MessageBox.Show("E-Invoice already Generate for bill no : " + strinvno + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                this.dataGridView1[0, RCnt].Value = (bool)false;
                            }
                            else
                            {
                                // IM_Id must parse as a long, or long.Parse throws. Each accepted
                                // id is added with a trailing comma, so ids 12 and 15 give
                                // "12,15,".
                                IntRefId = long.Parse(this.dataGridView1["IM_Id", RCnt].Value.ToString().ToString());
                                StrRefIds += IntRefId.ToString() + ",";
                                SelectCount++;
                            }
                        }
                        else if (cmbPrintList.Text == "E-Invoice-Cancel")
                        {
                            // The first ticked row without an IRN is unticked and ends the whole
                            // method. Nothing is sent for any row, including ids already gathered,
                            // and later rows are not examined.
                            if (EwayBillnnullorempty == "")
                            {
                                MessageBox.Show("E-Invoice not Generated for bill no : " + strinvno + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                this.dataGridView1[0, RCnt].Value = (bool)false;
                                return;
                            }

                            IntRefId = long.Parse(this.dataGridView1["IM_Id", RCnt].Value.ToString().ToString());
                            StrRefIds += IntRefId.ToString() + ",";
                            SelectCount++;
                        }
                        else if (cmbPrintList.Text == "E-Invoice-Print")
                        {
                            // Printing needs an IRN on every ticked visible row, and the first row
                            // without one ends the method, the same way cancel does.
                            if (EwayBillnnullorempty == "")
                            {
                                MessageBox.Show("E-Invoice not Generate for bill no : " + strinvno + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                this.dataGridView1[0, RCnt].Value = (bool)false;
                                return;
                            }

                            IntRefId = long.Parse(this.dataGridView1["IM_Id", RCnt].Value.ToString().ToString());
                            StrRefIds += IntRefId.ToString() + ",";
                            SelectCount++;
                        }
                    }
                }
            }
            // After the scan, the same text decides what happens to the gathered ids.
            if (cmbPrintList.Text == "E-Invoice-Gen")
            {
                if (StrRefIds.Length > 0)
                {
                    // Drops the trailing comma, turning "12,15," into "12,15". An empty list means
                    // no row qualified, so the user is told and nothing is sent.
                    StrRefIds = StrRefIds.Substring(0, StrRefIds.Length - 1);
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The grid is refilled whatever the call returns. The completion message appears
                // only for a positive result.
                lintResult = Program.ObjInvoiceDL.Generate_EInvoice_Http(StrRefIds);
                FillGV(ObjInvoiceFilter);
                if (lintResult > 0)
                {
                    MessageBox.Show("E-Invoice Generation Process Completed");
                }
            }

            else if (cmbPrintList.Text == "E-Invoice-Cancel")
            {
                // The confirmation comes before the count and empty checks, so the user is asked
                // even when no id was gathered.
                DialogResult dlgResult = MessageBox.Show("Are you sure you want cancel E-Invoice ??", "Message",
                   MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (dlgResult == DialogResult.Yes)
                {
                    // Cancellation handles one invoice only. With more than one id gathered, it
                    // warns and sends nothing.
                    if (SelectCount > 1)
                    {
                        MessageBox.Show("Please Select only one Record for cancel ewayBill.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        if (StrRefIds.Length > 0)
                        {
                            StrRefIds = StrRefIds.Substring(0, StrRefIds.Length - 1);
                        }
                        else
                        {
                            MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        // The single id goes with the fixed argument "I". As with generation, the
                        // grid is refilled and only a positive result is announced.
                        lintResult = Program.ObjInvoiceDL.Cancel_EInvoiceBill_Http(StrRefIds, "I");
                        FillGV(ObjInvoiceFilter);
                        if (lintResult > 0)
                        {
                            MessageBox.Show("E-Invoice Cancellation Process Completed");
                        }
                    }
                }
                else
                {
                    return;
                }
            }
            else if (cmbPrintList.Text == "E-Invoice-Print")
            {
                if (StrRefIds.Length > 0)
                {
                    StrRefIds = StrRefIds.Substring(0, StrRefIds.Length - 1);
                }
                else
                {
                    // Print returns silently when no row qualified, unlike generation, which shows
                    // a warning.
                    return;
                }
                // Print_EwayBill_Einvoice picks its report from cmbPrintList.Text, which here
                // selects rptEInvoicebill.rpt.
                Print_EwayBill_Einvoice(StrRefIds, "0");
            }
        }
        /// <summary>
        /// Follows the same scan-then-dispatch shape as Generate_EInvoice, but reads IM_StrInvno
        /// and IM_EwayBillNo and handles five E-WayBill texts. The plain and ShipTo print texts
        /// share one branch.
        /// </summary>
        public void Generate_EwayBill()
        {
            int lintResult = 0;
            if (Program.oGlobal.GSTId == null || Program.oGlobal.GSTId == "")
            {
                MessageBox.Show("please set setting for e-waybill ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            string EwayPath = Program.oGlobal.EwayPath;
            int SelectCount = 0;
            string StrRefIds = "";
            string EwayBillnnullorempty = "";
            for (int RCnt = 0; RCnt < this.dataGridView1.Rows.Count; RCnt++)
            {
                EwayPath = Program.oGlobal.EwayPath;
                if (Convert.ToBoolean(this.dataGridView1[0, RCnt].Value))
                {

                    long IntRefId = 0;
                    if (this.dataGridView1.Rows[RCnt].Visible)
                    {
                        string strinvno = this.dataGridView1["IM_StrInvno", RCnt].Value.ToString();
                        EwayBillnnullorempty = this.dataGridView1["IM_EwayBillNo", RCnt].Value.ToString();
                        string csinvno = strinvno + "_" + EwayBillnnullorempty;
                        // EwayPath is reset from the global at the top of each row and then gets
                        // "<invoice no>_<e-waybill no>.pdf" added. For example, INV7 with number
                        // 1234 gives the configured path followed by INV7_1234.pdf. Only the
                        // GeneratePDF branch reads it.
                        EwayPath = EwayPath + csinvno + ".pdf";
                        if (cmbPrintList.Text == "E-WayBill-Gen")
                        {
                            // A row that already has an e-waybill number is unticked with a
                            // warning and the scan continues, as in e-invoice generation.
                            if (EwayBillnnullorempty != "")
                            {
                                MessageBox.Show("E-WayBill already Generate for bill no : " + strinvno + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                this.dataGridView1[0, RCnt].Value = (bool)false;
                            }
                            else
                            {
                                IntRefId = long.Parse(this.dataGridView1["IM_Id", RCnt].Value.ToString().ToString());
                                StrRefIds += IntRefId.ToString() + ",";
                                SelectCount++;
                            }
                        }
                        else if (cmbPrintList.Text == "E-WayBill-Cancel")
                        {
                            // The first ticked row without a number ends the method, so any
                            // earlier gathered ids are dropped.
                            if (EwayBillnnullorempty == "")
                            {
                                MessageBox.Show("E-WayBill not Generated for bill no : " + strinvno + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                this.dataGridView1[0, RCnt].Value = (bool)false;
                                return;
                            }
                            IntRefId = long.Parse(this.dataGridView1["IM_Id", RCnt].Value.ToString().ToString());
                            StrRefIds += IntRefId.ToString() + ",";
                            SelectCount++;
                        }
                        else if (cmbPrintList.Text == "E-WayBill-GeneratePDF")
                        {
                            // An existing PDF is opened at once through Process.Start and its row
                            // is not gathered. Only rows with a number but no file go to the PDF
                            // call. A row with neither is unticked without stopping the scan.
                            if (File.Exists(EwayPath))
                            {
                                System.Diagnostics.Process.Start(EwayPath);
                            }
                            else
                            {
                                if (EwayBillnnullorempty == "")
                                {
                                    MessageBox.Show("E-WayBill not Generate for bill no : " + strinvno + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    this.dataGridView1[0, RCnt].Value = (bool)false;
                                }
                                else
                                {

                                    IntRefId = long.Parse(this.dataGridView1["IM_Id", RCnt].Value.ToString().ToString());
                                    StrRefIds += IntRefId.ToString() + ",";
                                    SelectCount++;
                                }
                            }
                        }
                        else if (this.cmbPrintList.Text == "E-WayBill-Print" || this.cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                        {
                            // Both print texts need a number on every ticked visible row, and the
                            // first row without one ends the method.
                            if (EwayBillnnullorempty == "")
                            {
                                MessageBox.Show("E-WayBill not Generate for bill no : " + strinvno + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                this.dataGridView1[0, RCnt].Value = (bool)false;
                                return;
                            }
                            IntRefId = long.Parse(this.dataGridView1["IM_Id", RCnt].Value.ToString().ToString());
                            StrRefIds += IntRefId.ToString() + ",";
                            SelectCount++;
                        }
                    }
                }
            }
            // Generation works like e-invoice generation but reports only "Done" on a positive
            // result.
            if (cmbPrintList.Text == "E-WayBill-Gen")
            {
                if (StrRefIds.Length > 0)
                {
                    StrRefIds = StrRefIds.Substring(0, StrRefIds.Length - 1);
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                lintResult = Program.ObjInvoiceDL.Generate_EwayBill_Http(StrRefIds);
                FillGV(ObjInvoiceFilter);
                if (lintResult > 0)
                {
                    MessageBox.Show("Done");
                }
            }
            else if (cmbPrintList.Text == "E-WayBill-Cancel")
            {
                // There is no confirmation prompt here, unlike e-invoice cancel. More than one
                // gathered id only shows a warning.
                if (SelectCount > 1)
                {
                    MessageBox.Show("Please Select only one Record for cancel ewayBill.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {

                    if (StrRefIds.Length > 0)
                    {
                        StrRefIds = StrRefIds.Substring(0, StrRefIds.Length - 1);
                    }
                    else
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // In cancel mode, every visible ticked row is either gathered or ends the
                    // method. Reaching here with one id therefore means EwayBillnnullorempty still
                    // holds that row's e-waybill number, which is passed along with the id.
                    lintResult = Program.ObjInvoiceDL.Cancel_EwayBill_Http(StrRefIds, EwayBillnnullorempty);
                    FillGV(ObjInvoiceFilter);
                    if (lintResult > 0)
                    {
                        MessageBox.Show("Done");
                    }
                }
            }
            else if (cmbPrintList.Text == "E-WayBill-GeneratePDF")
            {
                if (StrRefIds.Length > 0)
                {
                    StrRefIds = StrRefIds.Substring(0, StrRefIds.Length - 1);
                }
                else
                {
                    return;
                }
                // The result of the PDF call is not checked. The grid is refilled either way and
                // no message is shown.
                Program.ObjInvoiceDL.Generate_EwayBill_Http_Print(StrRefIds);
                FillGV(ObjInvoiceFilter);
            }
            else if (this.cmbPrintList.Text == "E-WayBill-Print" || this.cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
            {
                if (StrRefIds.Length > 0)
                {
                    StrRefIds = StrRefIds.Substring(0, StrRefIds.Length - 1);
                }
                else
                {
                    return;
                }
                // The report will be rptEwaybill.rpt for plain print or rptEwaybill_shipto.rpt for
                // ShipTo print.
                Print_EwayBill_Einvoice(StrRefIds, "0");
            }
        }
        /// <summary>
        /// The report file follows cmbPrintList.Text. ShipTo print uses rptEwaybill_shipto.rpt,
        /// E-Invoice-Print uses rptEInvoicebill.rpt, and any other text keeps rptEwaybill.rpt. Any
        /// exception is formatted with the form and method name, shown, and written to the
        /// exception log.
        /// </summary>
        public void Print_EwayBill_Einvoice(string StrRefIds, string strtype)
        {
            try
            {
                string strprintreport = "rptEwaybill.rpt";
                if (cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                {
                    strprintreport = "rptEwaybill_shipto.rpt";
                }
                else if (cmbPrintList.Text == "E-Invoice-Print")
                {
                    strprintreport = "rptEInvoicebill.rpt";
                }
                
                {
                    ABM_6.Reports.Master.rptViewer frm = new ABM_6.Reports.Master.rptViewer();
                    List<AmisysItem> lstPar = new List<AmisysItem>();
                    frm.ReportName = strprintreport;
                    frm.ReportPath = Program.oGlobal.RptPath;
                    // Place is built as city, comma, state, dash, pincode, for example
                    // "City,State-123456".
                    string place = Program.oGlobal.FormCity + "," + Program.oGlobal.FormState + "-" + Program.oGlobal.FormPincode;
                    // The id list reaches the report as parameter strIds1, along with the firm's
                    // GSTNo, FormName as GSTName, and the place string.
                    lstPar.Add(new AmisysItem("strIds1", 0, StrRefIds.ToString(), 0));
                    lstPar.Add(new AmisysItem("GSTNo", 0, Program.oGlobal.GSTNo, 0));
                    lstPar.Add(new AmisysItem("GSTName", 0, Program.oGlobal.FormName, 0));
                    lstPar.Add(new AmisysItem("Place", 0, place, 0));
                    frm.ParameterList = lstPar;
                    // With chkEmail ticked, the viewer gets blnmail and MailId and Load_Function
                    // is called, and the viewer is never shown. Otherwise the viewer is shown
                    // modelessly.
                    if (chkEmail.Checked)
                    {
                        frm.blnmail = true;
                        frm.ToEmail = MailId;
                        frm.Load_Function();
                    }
                    else
                    {

                        frm.Show();
                    }
                }
            }
            catch (System.Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        /// <summary>
        /// Refills the grid on a filter change only when FilterFlag is "T". With any other flag
        /// value the change does nothing.
        /// </summary>
        private void cmbFilterByInvoices_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.FilterFlag == "T")
            {
                this.Fill_InviceGridView();
            }
        }

        /// <summary>
        /// Sets the label back to "&amp;Print" first so that unticking restores it. The &amp; makes
        /// P the button's access key.
        /// </summary>
        private void chkwhatsappnew_CheckedChanged(object sender, EventArgs e)
        {
            this.btnPrintNew.Text = "&Print";
            if (this.chkwhatsappnew.Checked)
            {
                this.btnPrintNew.Text = "WhatsApp";
            }
        }
    }
}
