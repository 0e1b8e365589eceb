/*
 * Checks the sender e-mail settings and switches the print button's caption between e-mail,
 * WhatsApp and print as the two mutually exclusive checkboxes change. It also builds a WhatsApp
 * message from the checked invoice rows of the grid and opens WhatsApp Web links for it. The
 * message is built from the grid, the sms helper and the INI footer setting, while the recipients
 * come from the three contact slots in objAcc's account details. Errors in each routine are
 * formatted into LogMessage, shown to the user and written to the exception log.
 */
using System;
using System.Windows.Forms;
using Weldano;
using ABM6_Account;
using CrystalDecisions.Shared;
using ABM6_Challan;
using System.Diagnostics;
using IxveRix;
using ABM6_Invoice;
using ExpandableGridView;
using ABM6_Complaint;
using ABM6_Quote;
namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceList : Form
    {
        /// <summary>
        /// Only checks anything when e-mail is selected; the sender address and password must both
        /// be non-empty, and either missing shows the same setup hint and yields false.
        /// </summary>
        public bool Validate_Mail()
        {
            try
            {
                if (this.chkEmail.Checked == true)
                {
                    string msg = "";
                    msg = "Please configure email" + Environment.NewLine;
                    msg += " Menu : Setting -> SMS and E-Mail Setting ";

                    if (Program.oGlobal.FromEmailId == "")
                    {
                        MessageBox.Show(msg, " Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                    if (Program.oGlobal.FromEmailPassword == "")
                    {
                        MessageBox.Show(msg, " Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                }
                return true;
            }
            catch (Exception ec)
            {
                // The log line combines the type name, the current method name, the exception
                // message and its source.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ec.Message + " Source : " + ec.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
        private void chkEmail_CheckedChanged(object sender, EventArgs e)
        {
            // When e-mail is checked while WhatsApp is checked, unchecking WhatsApp fires its
            // handler, which sets the caption to "&Print". This branch therefore sets "E-Mail"
            // only after that, so the e-mail caption wins.
            if (this.chkEmail.Checked == true)
            {
                this.chkWhatsapp.Checked = false;
                // The result is not used, so the warning dialog is the only effect and the
                // checkbox stays checked.
                Validate_Mail();

                this.btnPrintNew.Text = "E-Mail";
            }
            else
            {
                this.btnPrintNew.Text = "&Print";
            }
        }
        private void chkWhatsapp_CheckedChanged(object sender, EventArgs e)
        {
            // Mirrors the e-mail handler: unchecking e-mail fires its handler and resets the
            // caption first, then this branch sets "&Whatsapp".
            if (this.chkWhatsapp.Checked == true)
            {
                this.chkEmail.Checked = false;
                this.btnPrintNew.Text = "&Whatsapp";

            }
            else
            {
                this.btnPrintNew.Text = "&Print";

            }
        }
        /// <summary>
        /// SMSDescription supplies one or two message templates, and itemType[0] becomes the bold
        /// heading. Every checked row must belong to the same customer.
        /// </summary>
        public bool sendSMS_WhatsApp(string[] SMSDescription, string[] itemType, string strFlag)
        {
            try
            {
                string SMSMessage = "";
                string pdfFilepath = "";
                bool ret = false;
                int lastRow = dataGridView1.Rows.Count;
                int iCnt = 0;
                string tempCode = "";
                for (int i = 0; i < lastRow; i++)
                {
                    // Column 0 is the row selection checkbox.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (tempCode == "")
                        {
                            // The first checked row fixes the customer id that all later checked
                            // rows are compared against.
                            tempCode = dataGridView1["IM_CustId", i].Value.ToString();
                        }

                        if (tempCode != dataGridView1["IM_CustId", i].Value.ToString())
                        {
                            // A mismatch stops before any link is opened, so a mixed selection
                            // sends nothing.
                            MessageBox.Show("Please Select Same Custmoers Bill For Send To Whatsapp ", "", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return ret;
                        }

                        SmsVariable updateSms = new SmsVariable();
                        // Optional columns are copied only when the grid has them. The date, LR,
                        // amount and transport columns are read unconditionally, so a missing
                        // column or null cell throws and lands in the catch block.
                        if (dataGridView1.Columns.Contains("IM_InvoiceNo") == true)
                        {
                            updateSms.InvoiceNo = dataGridView1["IM_InvoiceNo", i].Value.ToString();
                        }
                        if (dataGridView1.Columns.Contains("IM_CustRefNo") == true)
                        {
                            updateSms.CustRefNo = dataGridView1["IM_CustRefNo", i].Value.ToString();
                        }
                        updateSms.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                        updateSms.LrNo = dataGridView1["IM_LRNo", i].Value.ToString();
                        updateSms.LrDate = Convert.ToDateTime(dataGridView1["IM_LRDate", i].Value.ToString());
                        updateSms.Amount = Convert.ToDouble(dataGridView1["IM_BillAmt", i].Value.ToString());
                        updateSms.TransportName = dataGridView1["IM_Transport", i].Value.ToString();
                        if (dataGridView1.Columns.Contains("CustName") == true)
                        {
                            updateSms.CustName = dataGridView1["CustName", i].Value.ToString();
                        }
                        if (dataGridView1.Columns.Contains("SuppName") == true)
                        {
                            updateSms.SuppName = dataGridView1["SuppName", i].Value.ToString();
                        }
                        if (dataGridView1.Columns.Contains("AgentName") == true)
                        {
                            updateSms.AgentName = dataGridView1["AgentName", i].Value.ToString();
                        }
                        SMSMessage = SMSDescription[0];
                        // Each template is rendered per row and followed by a blank line. For
                        // example, two checked rows with two templates give four blocks in this
                        // order: row1/template1, row1/template2, row2/template1, row2/template2.
                        pdfFilepath += sms.Create_Message_Invoice_Whatsapp(SMSMessage, Program.CmpName, updateSms) + Environment.NewLine + Environment.NewLine;
                        if (SMSDescription.Length > 1)
                        {
                            SMSMessage = SMSDescription[1];
                            pdfFilepath += sms.Create_Message_Invoice_Whatsapp(SMSMessage, Program.CmpName, updateSms) + Environment.NewLine + Environment.NewLine;
                        }

                        iCnt = iCnt + 1;
                    }
                }
                if (iCnt > 0)
                {
                    string mesg = "";
                    // Asterisks around the text make it bold in WhatsApp.
                    string orderType = "*" + itemType[0] + "*";
                    mesg = orderType + Environment.NewLine + Environment.NewLine + pdfFilepath;
                    // The footer setting is read with "T" as the last argument. "F" adds no
                    // footer, "T" adds the company name, and any other value is used as the footer
                    // text itself.
                    string Color = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "amicompanyfooter", "T");
                    if (Color != "F")
                    {
                        mesg += "*" + (Color == "T" ? Program.CmpName : Color) + "*";
                    }

                    // The message goes into a URL query, so it is percent-encoded and line
                    // breaks become %0a.
                    mesg = Uri.EscapeDataString(mesg).Replace("%0D%0A", "%0a");
                    string pdfDoc = "";

                    int i = 0;
                    // Each of the three contact slots whose flag is 'T' and whose mobile is
                    // non-empty opens its own browser link with the same text. The variable i
                    // counts how many links were opened.
                    if (objAcc.AccDetails.CtChk1__AD_CtChk1 == 'T' && objAcc.AccDetails.CtMob1__AD_CtMob1 != "")
                    {
                        // The stored mobile number is appended after the fixed "91" prefix.
                        pdfDoc = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob1__AD_CtMob1 + "&text=" + mesg;
                        System.Diagnostics.Process.Start(pdfDoc);
                        i++;
                    }
                    if (objAcc.AccDetails.CtChk2__AD_CtChk2 == 'T' && objAcc.AccDetails.CtMob2__AD_CtMob2 != "")
                    {
                        pdfDoc = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob2__AD_CtMob2 + "&text=" + mesg;
                        System.Diagnostics.Process.Start(pdfDoc);
                        i++;
                    }
                    if (objAcc.AccDetails.CtChk3__AD_CtChk3 == 'T' && objAcc.AccDetails.CtMob3__AD_CtMob3 != "")
                    {
                        pdfDoc = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob3__AD_CtMob3 + "&text=" + mesg;
                        System.Diagnostics.Process.Start(pdfDoc);
                        i++;
                    }
                    // With no usable contact, the link carries only the text, so the recipient is
                    // picked in WhatsApp itself.
                    if (i == 0)
                    {
                        pdfDoc = "https://web.whatsapp.com/send/?app_absent=1&text=" + mesg;
                        System.Diagnostics.Process.Start(pdfDoc);
                    }
                }
                else
                {
                    // Reached when no row is checked; nothing is opened.
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                return ret;
            }
            catch (Exception ec)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ec.Message + " Source : " + ec.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, not from a finalizer,
            // and the base form is disposed in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
