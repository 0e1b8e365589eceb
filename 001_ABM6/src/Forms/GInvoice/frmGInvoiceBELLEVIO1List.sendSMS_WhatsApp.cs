/*
 * Builds one WhatsApp message from the invoices ticked in dataGridView1 and hands a WhatsApp Web
 * send link for it to Process.Start. sendSMS_WhatsApp walks the grid and requires all ticked rows
 * to share one IM_CustId. For each ticked row it fills a Weldano.SmsVariable, which
 * Weldano.sms.Create_Message_Invoice_Whatsapp turns into text in one or two languages. The text is
 * framed with a bold item-type header and an optional company footer read from the company INI
 * file, URL-encoded, and sent to each enabled contact mobile on objAcc.AccDetails. Dispose
 * releases the form's designer components.
 */
using System;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.Windows.Forms;
using ABM_6;
using ABM6_Account;
using ABM6_Item;
using LorraTor;
using ABM6_Reference;
using ABM6_Reports;
using Weldano;
using ClassLibrary1;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceBELLEVIO1List : Form
    {
        /// <summary>
        /// Returns false after links are opened or when the ticked rows belong to different
        /// customers, and true when nothing is ticked or an exception is caught; Hascallback stays
        /// false throughout, so every false result comes from it. Only SMSDescription[0],
        /// SMSDescription[1] if present, and itemType[0] are read.
        /// </summary>
        public bool sendSMS_WhatsApp(string[] SMSDescription, string[] itemType, string strFlag)
        {
            try
            {
                string Language = "";
                string strmessage = "";
                bool Hascallback = false;
                int Getrawscount = dataGridView1.Rows.Count;
                int EligibleCustcount = 0;
                string FirstcustId = "";

                // Column 0 holds the tick box; each ticked row appends its message blocks to
                // strmessage, so the final text lists invoices in grid order.
                for (int i = 0; i < Getrawscount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        // FirstcustId is taken from the first ticked row; a later ticked row with
                        // another IM_CustId stops the whole send before any link opens, e.g. ticks
                        // on customers 12 and 15 show the error and return false.
                        if (FirstcustId == "")
                        {
                            FirstcustId = dataGridView1["IM_CustId", i].Value.ToString();
                        }
                        if (FirstcustId != dataGridView1["IM_CustId", i].Value.ToString())
                        {
                            MessageBox.Show("Please Select Same Custmoers Bill For Send To Whatsapp ", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return Hascallback;
                        }
                        Weldano.SmsVariable InvoiceDetail = new Weldano.SmsVariable();
                        // Invoice number, customer reference and the three names are copied only
                        // if those columns exist; the date, LR, amount and transport columns are
                        // read unconditionally, so a missing column or a value that does not
                        // convert throws and lands in the catch block.
                        if (dataGridView1.Columns.Contains("IM_InvoiceNo"))
                            InvoiceDetail.InvoiceNo = dataGridView1["IM_InvoiceNo", i].Value.ToString();
                        if (dataGridView1.Columns.Contains("IM_CustRefNo"))
                            InvoiceDetail.CustRefNo = dataGridView1["IM_CustRefNo", i].Value.ToString();

                        InvoiceDetail.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());

                        InvoiceDetail.LrNo = dataGridView1["IM_LRNo", i].Value.ToString();
                        InvoiceDetail.LrDate = Convert.ToDateTime(dataGridView1["IM_LRDate", i].Value.ToString());

                        InvoiceDetail.Amount = Convert.ToDouble(dataGridView1["IM_BillAmt", i].Value.ToString());
                        InvoiceDetail.TransportName = dataGridView1["IM_Transport", i].Value.ToString();

                        if (dataGridView1.Columns.Contains("CustName"))
                            InvoiceDetail.CustName = dataGridView1["CustName", i].Value.ToString();
                        if (dataGridView1.Columns.Contains("SuppName"))
                            InvoiceDetail.SuppName = dataGridView1["SuppName", i].Value.ToString();
                        if (dataGridView1.Columns.Contains("AgentName"))
                            InvoiceDetail.AgentName = dataGridView1["AgentName", i].Value.ToString();

                        // Each invoice gets a block in the first language followed by a blank
                        // line, then a second block in SMSDescription[1] if one was passed.
                        Language = SMSDescription[0];
                        strmessage += Weldano.sms.Create_Message_Invoice_Whatsapp(Language, Program.CmpName, InvoiceDetail);

                        strmessage += System.Environment.NewLine + System.Environment.NewLine;
                        if (SMSDescription.Length > 1)
                        {

                            Language = SMSDescription[1];
                            strmessage += Weldano.sms.Create_Message_Invoice_Whatsapp(Language, Program.CmpName, InvoiceDetail);

                            strmessage += System.Environment.NewLine + System.Environment.NewLine;
                        }
                        EligibleCustcount += 1;
                    }
                }

                if (EligibleCustcount > 0)
                {
                    string SMSHeader = "";
                    // The asterisks make the item type bold in WhatsApp formatting, and the header
                    // is separated from the invoice blocks by a blank line.
                    string sms1 = "*" + itemType[0] + "*";
                    SMSHeader = sms1 + System.Environment.NewLine + System.Environment.NewLine + strmessage;

                    // The footer setting defaults to T. Once wrapped in asterisks, *F* means no
                    // footer, *T* appends the company name in bold, and any other value, e.g.
                    // Regards, is appended as *Regards* right after the last blank line.
                    string strsmscompanyfooter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "amicompanyfooter", "T");
                    strsmscompanyfooter = "*" + strsmscompanyfooter + "*";
                    if (strsmscompanyfooter != "*F*")
                    {
                        SMSHeader += (strsmscompanyfooter == "*T*" ? "*" + Program.CmpName + "*" : strsmscompanyfooter);
                    }

                    // Line breaks become %0a so the text keeps its lines in the URL query. Other
                    // reserved characters are percent-encoded so the whole text stays in one
                    // query value.
                    SMSHeader = Uri.EscapeDataString(SMSHeader.Replace("\r\n", "\n"));
                    string url1 = "";

                    int urlcount = 0;

                    // Each of the three contact slots opens its own chat when its check flag is
                    // 'T' and its mobile is non-empty; the digits 91 are prefixed to the stored
                    // number, and urlcount records how many chats were opened.
                    if (objAcc.AccDetails.CtChk1__AD_CtChk1 == 'T' & objAcc.AccDetails.CtMob1__AD_CtMob1 != "")
                    {
                        url1 = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob1__AD_CtMob1 + "&text=" + SMSHeader;
                        System.Diagnostics.Process.Start(url1);
                        urlcount += 1;
                    }

                    if (objAcc.AccDetails.CtChk2__AD_CtChk2 == 'T' & objAcc.AccDetails.CtMob2__AD_CtMob2 != "")
                    {
                        url1 = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob2__AD_CtMob2 + "&text=" + SMSHeader;
                        System.Diagnostics.Process.Start(url1);
                        urlcount += 1;
                    }


                    if (objAcc.AccDetails.CtChk3__AD_CtChk3 == 'T' & objAcc.AccDetails.CtMob3__AD_CtMob3 != "")
                    {
                        url1 = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob3__AD_CtMob3 + "&text=" + SMSHeader;
                        System.Diagnostics.Process.Start(url1);
                        urlcount += 1;
                    }


                    // With no enabled contact, the link carries only the text, leaving the
                    // recipient to be chosen in WhatsApp.
                    if (urlcount == 0)
                    {
                        url1 = "https://web.whatsapp.com/send/?app_absent=1&text=" + SMSHeader;
                        System.Diagnostics.Process.Start(url1);
                    }
                }
                else
                {
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                return Hascallback;
            }
            catch (Exception ex)
            {
                // The error text names the form, the current method and the exception source; it
                // is shown to the user, then written to the exception log, and the method reports
                // true.
                this.LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return true;

            }
        }

        /// <summary>
        /// disposing is true only on an explicit Dispose call; then the designer components
        /// container is released before the base Form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
