/*
 * Drives the grid's e-invoice and e-way bill actions, the report print for them, and a WhatsApp
 * message for the chosen bills. Each action method reads the ticked, visible rows of dataGridView1
 * and builds a comma-separated list of IM_Id values from the rows that suit the mode in
 * cmbPrintList. It then hands that list to Program.ObjInvoiceDL or to Print_EwayBill_Einvoice, and
 * calls FillGV(ObjInvoiceFilter) to reload the grid after each data-layer call. The WhatsApp
 * method instead joins one text block per ticked row and opens web.whatsapp.com send links for the
 * account's enabled contact numbers. All of them depend on the combo box text matching the exact
 * mode strings tested here.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Weldano;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceZENVATECList1 : Form
    {
        /// <summary>
        /// Runs the e-invoice mode shown in cmbPrintList: "E-Invoice-Gen", "E-Invoice-Cancel" or
        /// "E-Invoice-Print". Any other text runs the row scan but does nothing afterwards.
        /// </summary>
        public void Generate_EInvoice()
        {
            // A null or empty GSTId stops every e-invoice mode before any row is read.
            if (Program.oGlobal.GSTId == null || Program.oGlobal.GSTId == "")
            {
                MessageBox.Show("please set setting for e-invoice", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                // num3 counts the accepted rows and str2 collects their IM_Id values, each
                // followed by a comma. str3 holds the IRN of the last ticked visible row that was
                // read.
                int num3 = 0;
                string str2 = "";
                string str3 = "";
                // Column 0 is the tick box. Ticked rows that are hidden, for example by a filter,
                // are skipped entirely.
                for (int index = 0; index < dataGridView1.Rows.Count; ++index)
                {
                    if (Convert.ToBoolean(dataGridView1[0, index].Value))
                    {
                        long result = 0;
                        if (dataGridView1.Rows[index].Visible)
                        {
                            string str4 = dataGridView1["IM_InvoiceNo", index].Value.ToString();
                            str3 = dataGridView1["IM_EInvoiceIRN", index].Value.ToString();
                            // In generate mode a row that already has an IRN is unticked and
                            // reported, and the scan then goes on to the next row.
                            if (cmbPrintList.Text == "E-Invoice-Gen")
                            {
                                if (str3 != "")
                                {
                                    MessageBox.Show("E-Invoice already Generate for bill no : " + str4 + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    dataGridView1[0, index].Value = false;
                                }
                                else
                                {
                                    result = long.Parse(dataGridView1["IM_Id", index].Value.ToString());
                                    str2 = str2 + result.ToString() + ",";
                                    ++num3;
                                }
                            }
                            else if (cmbPrintList.Text == "E-Invoice-Cancel")
                            {
                                // In cancel mode the first ticked row without an IRN unticks
                                // itself and ends the whole method, so no cancel request is sent
                                // for any row.
                                if (str3 == "")
                                {
                                    MessageBox.Show("E-Invoice not Generated for bill no : " + str4 + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    dataGridView1[0, index].Value = false;
                                    return;
                                }
                                result = long.Parse(dataGridView1["IM_Id", index].Value.ToString());
                                str2 = str2 + result.ToString() + ",";
                                ++num3;
                            }
                            else if (cmbPrintList.Text == "E-Invoice-Print")
                            {
                                // In print mode rows without an IRN are unticked silently and left
                                // out of the list.
                                if (str3 == "")
                                {
                                    dataGridView1[0, index].Value = false;
                                }
                                else
                                {
                                    result = long.Parse(dataGridView1["IM_Id", index].Value.ToString());
                                    str2 = str2 + result.ToString() + ",";
                                    ++num3;
                                }
                            }
                        }
                    }
                }
                // The trailing comma is cut off before the call. For example, ids 15 and 22 give
                // "15,22," and then "15,22".
                if (cmbPrintList.Text == "E-Invoice-Gen")
                {
                    if (str2.Length > 0)
                        str2 = str2.Substring(0, str2.Length - 1);
                    else
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    // The grid is reloaded whatever the call returns, and the completion message
                    // shows only when the result is above zero.
                    int num4 = Program.ObjInvoiceDL.Generate_EInvoice_Http(str2);
                    FillGV(ObjInvoiceFilter);
                    if (num4 > 0)
                    {
                        MessageBox.Show("E-Invoice Generation Process Completed");
                    }
                }
                else if (cmbPrintList.Text == "E-Invoice-Cancel")
                {
                    // The user confirms before the count is checked, so saying Yes with two rows
                    // ticked still ends on the one-record warning.
                    if (MessageBox.Show("Are you sure you want cancel E-Invoice ??", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Cancelling accepts exactly one row; two or more accepted rows are
                        // refused as a group.
                        if (num3 > 1)
                        {
                            MessageBox.Show("Please Select only one Record for cancel ewayBill.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        else
                        {
                            if (str2.Length > 0)
                                str2 = str2.Substring(0, str2.Length - 1);
                            else
                            {
                                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                            // The "I" argument is passed as given to the data layer together with
                            // the single IM_Id.
                            int num4 = Program.ObjInvoiceDL.Cancel_EInvoiceBill_Http(str2, "I");
                            FillGV(ObjInvoiceFilter);
                            if (num4 > 0)
                            {
                                MessageBox.Show("E-Invoice Generation Process Completed");
                            }
                        }
                    }
                    else
                        return;
                }
                else if (cmbPrintList.Text == "E-Invoice-Print")
                {
                    // With no row to print the method returns without a message, unlike generate
                    // and cancel.
                    if (str2.Length > 0)
                        str2 = str2.Substring(0, str2.Length - 1);
                    else
                        return;
                    this.Print_EwayBill_Einvoice(str2, "0");
                }
            }
        }

        /// <summary>
        /// Runs the e-way bill mode shown in cmbPrintList: generate, cancel, generate PDF, or print
        /// in the normal or ship-to layout. It uses the same tick-and-collect scan as
        /// Generate_EInvoice, but reads IM_StrInvno and IM_EwayBillNo.
        /// </summary>
        public void Generate_EwayBill()
        {
            if (Program.oGlobal.GSTId == null || Program.oGlobal.GSTId == "")
            {
                MessageBox.Show("please set setting for e-waybill ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                int num3 = 0;
                string str2 = "";
                string str3 = "";
                for (int index = 0; index < dataGridView1.Rows.Count; ++index)
                {
                    if (Convert.ToBoolean(dataGridView1[0, index].Value))
                    {
                        long result = 0;
                        if (dataGridView1.Rows[index].Visible)
                        {
                            string str4 = dataGridView1["IM_StrInvno", index].Value.ToString();
                            str3 = dataGridView1["IM_EwayBillNo", index].Value.ToString();
                            // Expected PDF path for the row: EwayPath, then invoice number,
                            // underscore and e-way bill number, then ".pdf". For example, invoice
                            // A12 with bill 331 gives EwayPath + "A12_331.pdf".
                            string str5 = Program.oGlobal.EwayPath + (str4 + "_" + str3) + ".pdf";
                            if (cmbPrintList.Text == "E-WayBill-Gen")
                            {
                                if (str3 != "")
                                {
                                    MessageBox.Show("E-WayBill already Generate for bill no : " + str4 + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    dataGridView1[0, index].Value = false;
                                }
                                else
                                {
                                    result = long.Parse(dataGridView1["IM_Id", index].Value.ToString());
                                    str2 = str2 + result.ToString() + ",";
                                    ++num3;
                                }
                            }
                            else if (cmbPrintList.Text == "E-WayBill-Cancel")
                            {
                                if (str3 == "")
                                {
                                    MessageBox.Show("E-WayBill not Generated for bill no : " + str4 + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    dataGridView1[0, index].Value = false;
                                    return;
                                }
                                result = long.Parse(dataGridView1["IM_Id", index].Value.ToString());
                                str2 = str2 + result.ToString() + ",";
                                ++num3;
                            }
                            else if (cmbPrintList.Text == "E-WayBill-GeneratePDF")
                            {
                                // When that PDF already exists it is opened through the shell at
                                // once and its id is not added. Only rows without a saved file go
                                // on to be fetched.
                                if (File.Exists(str5))
                                {
                                    System.Diagnostics.Process.Start(str5);
                                }
                                else
                                {
                                    // Rows with no e-way bill number cannot have a PDF made, so
                                    // they are unticked and reported.
                                    if (str3 == "")
                                    {
                                        MessageBox.Show("E-WayBill not Generate for bill no : " + str4 + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                        dataGridView1[0, index].Value = false;
                                    }
                                    else
                                    {
                                        result = long.Parse(dataGridView1["IM_Id", index].Value.ToString());
                                        str2 = str2 + result.ToString() + ",";
                                        ++num3;
                                    }
                                }
                            }
                            else if (cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                            {
                                // Both print layouts take only rows that have an e-way bill
                                // number; the rest are unticked without a message.
                                if (str3 == "")
                                {
                                    dataGridView1[0, index].Value = false;
                                }
                                else
                                {
                                    result = long.Parse(dataGridView1["IM_Id", index].Value.ToString());
                                    str2 = str2 + result.ToString() + ",";
                                    ++num3;
                                }
                            }
                        }
                    }
                }
                // After the scan, the same trailing-comma trim and empty-list check as the
                // e-invoice generate path apply here.
                if (cmbPrintList.Text == "E-WayBill-Gen")
                {
                    if (str2.Length > 0)
                        str2 = str2.Substring(0, str2.Length - 1);
                    else
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    int num4 = Program.ObjInvoiceDL.Generate_EwayBill_Http(str2);
                    FillGV(ObjInvoiceFilter);
                    if (num4 > 0)
                    {
                        MessageBox.Show("Done");
                    }
                }
                else if (cmbPrintList.Text == "E-WayBill-Cancel")
                {
                    // Unlike e-invoice cancel, no confirmation is asked here, and more than one
                    // accepted row is refused.
                    if (num3 > 1)
                    {
                        MessageBox.Show("Please Select only one Record for cancel ewayBill.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else
                    {
                        if (str2.Length > 0)
                            str2 = str2.Substring(0, str2.Length - 1);
                        else
                        {
                            MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                        // str3 is passed alongside the id. With exactly one accepted row, it holds
                        // that row's e-way bill number, because every other ticked visible row
                        // would already have returned from the scan.
                        int num4 = Program.ObjInvoiceDL.Cancel_EwayBill_Http(str2, str3);
                        FillGV(ObjInvoiceFilter);
                        if (num4 > 0)
                        {
                            MessageBox.Show("Done");
                        }
                    }
                }
                else if (cmbPrintList.Text == "E-WayBill-GeneratePDF")
                {
                    // If every ticked row already had its PDF on disk the list is empty, and the
                    // method returns quietly after those files were opened.
                    if (str2.Length > 0)
                        str2 = str2.Substring(0, str2.Length - 1);
                    else
                        return;
                    // The return value is not checked here, and the grid is reloaded afterwards.
                    Program.ObjInvoiceDL.Generate_EwayBill_Http_Print(str2);
                    FillGV(ObjInvoiceFilter);
                }
                else if (cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                {
                    if (str2.Length > 0)
                        str2 = str2.Substring(0, str2.Length - 1);
                    else
                        return;
                    this.Print_EwayBill_Einvoice(str2, "0");
                }
            }
        }

        /// <summary>
        /// Opens the report viewer with the id list and the company's GST details. The report file
        /// is chosen by the current cmbPrintList text: "E-WayBill(ShipTo)-Print" and
        /// "E-Invoice-Print" have their own files, and any other text uses rptEwaybill.rpt.
        /// </summary>
        public void Print_EwayBill_Einvoice(string StrRefIds, string strtype)
        {
            try
            {
                string str1 = "rptEwaybill.rpt";
                if (cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                    str1 = "rptEwaybill_shipto.rpt";
                else if (cmbPrintList.Text == "E-Invoice-Print")
                    str1 = "rptEInvoicebill.rpt";
                Reports.Master.rptViewer rptViewer = new Reports.Master.rptViewer();
                List<AmisysItem> weldanoItemList = new List<AmisysItem>();
                rptViewer.ReportName = str1;
                rptViewer.ReportPath = Program.oGlobal.RptPath;
                // Place is built as "City,State-Pincode". For example, city X, state Y and pincode
                // 123 give "X,Y-123".
                string str2 = Program.oGlobal.FormCity + "," + Program.oGlobal.FormState + "-" + Program.oGlobal.FormPincode;
                // The report receives four named parameters: the comma-separated ids as strIds1,
                // GSTNo, the company name as GSTName, and Place.
                weldanoItemList.Add(new AmisysItem("strIds1", 0L, StrRefIds, 0.0));
                weldanoItemList.Add(new AmisysItem("GSTNo", 0L, Program.oGlobal.GSTNo, 0.0));
                weldanoItemList.Add(new AmisysItem("GSTName", 0L, Program.oGlobal.FormName, 0.0));
                weldanoItemList.Add(new AmisysItem("Place", 0L, str2, 0.0));
                rptViewer.ParameterList = weldanoItemList;
                rptViewer.Show();
            }
            catch (Exception ex)
            {
                // Any failure is shown to the user and written to the exception log in the form
                // "Err ~ form ~ method() : message Source : source".
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Builds one WhatsApp text from all ticked rows of a single customer and opens a send link
        /// in the browser for it. It returns false after opening the links or when customers
        /// differ, and true when nothing is ticked or an exception is caught.
        /// </summary>
        public bool sendSMS_WhatsApp(string[] SMSDescription, string[] itemType, string strFlag)
        {
            try
            {
                var message_img = "";
                string Message_sms = "";
                bool val = false;
                // This scan checks only the tick box, so ticked rows hidden from view are included
                // here.
                int count = dataGridView1.Rows.Count;
                int n = 0;
                string CustId = "";
                for (int i = 0; i < count; i++)
                {


                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        // The first ticked row fixes the customer. Any later ticked row with a
                        // different IM_CustId stops the method before any link is opened.
                        if (CustId == "")
                        {
                            CustId = dataGridView1["IM_CustId", i].Value.ToString();
                        }
                        if (CustId != dataGridView1["IM_CustId", i].Value.ToString())
                        {
                            MessageBox.Show("Please Select Same Custmoers Bill For Send To Whatsapp ", "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return val;
                        }


                        // Optional columns such as invoice number, customer reference and party
                        // names are filled only when the grid has them, so the same code serves
                        // grids with different columns.
                        SmsVariable sv = new SmsVariable();
                        if (dataGridView1.Columns.Contains("IM_InvoiceNo"))
                        {
                            sv.InvoiceNo = dataGridView1["IM_InvoiceNo", i].Value.ToString();
                        }
                        if (dataGridView1.Columns.Contains("IM_CustRefNo"))
                        {
                            sv.CustRefNo = dataGridView1["IM_CustRefNo", i].Value.ToString();
                        }

                        // The date, LR and amount columns are read without a Columns.Contains
                        // check, so the grid must always have them. A blank LR date or amount is
                        // left at its default value.
                        sv.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                        sv.LrNo = Convert.ToString(dataGridView1["IM_LRNo", i].Value);
                        string strLrDate = Convert.ToString(dataGridView1["IM_LRDate", i].Value).Trim();
                        if (strLrDate != "")
                        {
                            sv.LrDate = Convert.ToDateTime(strLrDate);
                        }
                        string strBillAmt = Convert.ToString(dataGridView1["IM_BillAmt", i].Value).Trim();
                        if (strBillAmt != "")
                        {
                            sv.Amount = Convert.ToDouble(strBillAmt);
                        }
                        sv.TransportName = dataGridView1["IM_Transport", i].Value.ToString();
                        if (dataGridView1.Columns.Contains("CustName"))
                        {

                            sv.CustName = dataGridView1["CustName", i].Value.ToString();
                        }
                        if (dataGridView1.Columns.Contains("SuppName"))
                        {

                            sv.SuppName = dataGridView1["SuppName", i].Value.ToString();
                        }
                        if (dataGridView1.Columns.Contains("AgentName"))
                        {
                            sv.AgentName = dataGridView1["AgentName", i].Value.ToString();
                        }

                        // SMSDescription[0] is the template used for every row. A second template,
                        // when given, adds another block for the same row, and each block ends
                        // with a blank line.
                        message_img = SMSDescription[0];
                        Message_sms += sms.Create_Message_Invoice_Whatsapp(message_img, Program.CmpName, sv);
                        Message_sms = Message_sms + Environment.NewLine + Environment.NewLine;
                        if (SMSDescription.Length > 1)
                        {
                            message_img = SMSDescription[1];
                            Message_sms += sms.Create_Message_Invoice_Whatsapp(message_img, Program.CmpName, sv);
                            Message_sms = Message_sms + Environment.NewLine + Environment.NewLine;
                        }
                        n++;

                    }
                }
                // n counts the rows that produced text; with none the user is told to select a
                // record.
                if (n > 0)
                {
                    string textMessage = "";
                    // The title is itemType[0] wrapped in asterisks, followed by a blank line
                    // before the row blocks.
                    string titleMessage = "*" + itemType[0] + "*";
                    textMessage = titleMessage + Environment.NewLine + Environment.NewLine + Message_sms;

                    // The footer comes from the SMS section of the company INI file, and defaults
                    // to "T" when the key is absent.
                    string foot = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "amicompanyfooter", "T");
                    // "F" means no footer, "T" means the company name, and any other value is used
                    // as the footer text itself. The footer is appended directly after the last
                    // block's blank line.
                    if (foot != "F")
                    {
                        foot = "*" + (foot == "T" ? Program.CmpName : foot) + "*";
                        textMessage = textMessage + foot;
                    }
                    // Line breaks are written as %0A so they survive in the URL's text parameter.
                    // All other reserved characters in the message are percent-encoded as well.
                    textMessage = Uri.EscapeDataString(textMessage.Replace("\r\n", "\n"));

                    // urlCount counts the contact numbers a link was opened for.
                    string url = "";
                    int urlCount = 0;

                    // Each of the three account contacts gets its own link only when its check
                    // flag is 'T' and its mobile is not empty. The number is prefixed with 91, so
                    // one message can open up to three browser tabs.
                    if (((ABM6_Account.baseAccount)objAcc).AccDetails.CtChk1__AD_CtChk1 == 'T' && ((ABM6_Account.baseAccount)objAcc).AccDetails.CtMob1__AD_CtMob1 != "")
                    {
                        url = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + ((ABM6_Account.baseAccount)objAcc).AccDetails.CtMob1__AD_CtMob1 + "&text=" + textMessage;
                        System.Diagnostics.Process.Start(url);
                        urlCount++;
                    }
                    if (((ABM6_Account.baseAccount)objAcc).AccDetails.CtChk2__AD_CtChk2 == 'T' && ((ABM6_Account.baseAccount)objAcc).AccDetails.CtMob2__AD_CtMob2 != "")
                    {
                        url = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + ((ABM6_Account.baseAccount)objAcc).AccDetails.CtMob2__AD_CtMob2 + "&text=" + textMessage;
                        System.Diagnostics.Process.Start(url);
                        urlCount++;
                    }
                    if (((ABM6_Account.baseAccount)objAcc).AccDetails.CtChk3__AD_CtChk3 == 'T' && ((ABM6_Account.baseAccount)objAcc).AccDetails.CtMob3__AD_CtMob3 != "")
                    {
                        url = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + ((ABM6_Account.baseAccount)objAcc).AccDetails.CtMob3__AD_CtMob3 + "&text=" + textMessage;
                        System.Diagnostics.Process.Start(url);
                        urlCount++;
                    }
                    // When no contact qualifies, the link carries only the text, so the recipient
                    // is picked in WhatsApp itself.
                    if (urlCount == 0)
                    {
                        url = "https://web.whatsapp.com/send/?app_absent=1&text=" + textMessage;
                        System.Diagnostics.Process.Start(url);
                    }
                }
                else
                {
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // Returning true here matches the exception path, while the customer mismatch
                    // above returns false.
                    return true;
                }

                return val;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
        /// <summary>
        /// Switches the caption of the shared print button between Whatsapp and Print. The
        /// ampersand sets the Alt-key mnemonic letter.
        /// </summary>
        private void chkWhatsapp_CheckedChanged(object sender, EventArgs e)
        {
            if (chkWhatsapp.Checked)
            {
                btnPrintNew.Text = "&Whatsapp";
            }
            else
            {
                btnPrintNew.Text = "&Print";
            }
        }
        /// <summary>
        /// Disposes the designer's component container, when it exists, before the base form
        /// cleanup runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
