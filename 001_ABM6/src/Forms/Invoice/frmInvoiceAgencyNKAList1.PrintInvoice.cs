/*
 * Sends SMS messages for checked invoice rows and opens report viewers that print invoices, lists,
 * envelopes and due lists. Each action starts from dataGridView1, where column 0 holds the check
 * mark and IM_Id (IM_CPartyId for envelopes) holds the id; the checked ids are gathered into a
 * long array, a comma-joined string, or both. The SMS path runs from btnSMSSeviceNew_Click through
 * the templates chosen in frmsms to sendSMS_Due_Agent, which fills placeholders for each invoice
 * and passes every finished text to Send_Message. The print paths build AmisysItem parameter lists
 * and hand them to rptViewer instances whose reports are loaded from Program.oGlobal.RptPath. The
 * methods share form fields such as itemType, ReportNameInvoice, intRow and LogMessage, and most
 * of them catch errors, show them and write them to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Weldano;
using ABM_6.Reports.Master;
using ClassLibrary1;
using ABM6_Invoice.Defination;
using Excel = Microsoft.Office.Interop.Excel;
using System.Reflection;
using System.Net.NetworkInformation;
using System.IO;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceAgencyNKAList1 : Form
    {

        /// <summary>
        /// Builds one SMS for each invoice behind the checked rows, sent to the mobile number of
        /// the matching account, and returns true when the caller should stop sending further
        /// message types. A true result comes from an empty selection, a missing number or an
        /// exception; false means the loop ran to the end.
        /// </summary>
        public bool sendSMS_Due_Agent(string SMSDesc)
        {
            try
            {
                bool IsCancelled = false;
                // Every grid row is scanned, including the last one, so the row in column 0 must
                // hold a value Convert.ToBoolean accepts or the catch below ends the method.
                int rowcount = dataGridView1.Rows.Count;
                string strIds = "";
                int strcount = 0;

                for (int i = 0; i < rowcount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long id = 0;
                        id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        // Ids are joined with a trailing comma, for example 12, 15 and 20 give
                        // "12,15,20,"; the Substring below drops the final comma.
                        strIds = strIds + id.ToString() + ",";
                        strcount++;
                    }
                }
                if (strcount > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    strIds = "";
                    MessageBox.Show("Select any Record.... ", "Message",
                          MessageBoxButtons.OK,
                          MessageBoxIcon.Asterisk);
                    // An empty selection returns true, so btnSMSSeviceNew_Click treats it like a
                    // cancel and sends no later template.
                    return true;
                }
                List<ABM6_Account.Account> AccL = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> InvL =
                      new List<ABM6_Invoice.Defination.Invoice>();

                if (strIds != "")
                {
                    // AccL is filled through the ref argument alongside the returned invoices, and
                    // the loop below pairs them by position: AccL[k] must be the account for
                    // InvL[k].
                    InvL = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref AccL, strIds);
                    for (int k = 0; k < InvL.Count; k++)
                    {

                        string U = SMSDesc;
                        string getval = SMSDesc;
                        string SendMessage = "";
                        string sNumber = "";

                        if (AccL[k].AccDetails.CtMob1__AD_CtMob1 != null && AccL[k].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            sNumber = AccL[k].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        // A single invoice whose account has no mobile number stops the whole run,
                        // and invoices after it get no SMS; messages already sent to earlier
                        // invoices are not undone.
                        if (sNumber == "")
                        {
                            MessageBox.Show("Enter Agent  Number First");
                            IsCancelled = true;
                            return true;
                        }

                        // The template is consumed from the left: text before each "@" is copied
                        // as it stands, then the word starting at "@" is replaced or copied. For
                        // "Inv @Invno ~ @Cmpname." the first pass copies "Inv ", replaces "@Invno"
                        // with CustRefNo plus a space and leaves " ~ @Cmpname."; the second pass
                        // copies " ~ " and replaces the last word, giving "Inv R1  ~  ~ " followed
                        // by the company name when CustRefNo is R1.
                        bool F = getval.Contains("@");
                        int I = 0;
                        while (F == true)
                        {
                            string GetNumberFromMessage = "";
                            int index = getval.IndexOf("@");
                            GetNumberFromMessage = getval.Substring(0, index);
                            SendMessage = SendMessage + GetNumberFromMessage;
                            // getval now begins at the "@", so the IndexOf below finds the space
                            // that ends the placeholder word.
                            getval = getval.Substring(index);
                            int spasceposition = getval.IndexOf(" ");
                            // A placeholder only counts as one when a space follows it; at
                            // position 0 the text would be an empty word, and -1 means the
                            // placeholder is the last word of the template.
                            if (spasceposition > 0)
                            {
                                GetNumberFromMessage = getval.Substring(0, spasceposition);

                                // The names are compared with exact case, so "@InvNo" or "@InvAmt"
                                // match no branch and are copied unchanged by the block further
                                // down.
                                if (GetNumberFromMessage == "@Invno")
                                {
                                    SendMessage = SendMessage + InvL[k].CustRefNo__IM_CustRefNo.ToString() + " ";
                                    // Cutting at the space leaves the space in getval, so the next
                                    // pass copies it and the output carries two spaces after each
                                    // replaced value.
                                    getval = getval.Substring(spasceposition);
                                }
                                else if (GetNumberFromMessage == "@Invdate")
                                {
                                    // The invoice date is written day-month-two digit year,
                                    // separated by hyphens.
                                    SendMessage = SendMessage + InvL[k].Date__IM_Date.ToString("dd-MM-yy") + " ";
                                    getval = getval.Substring(spasceposition);
                                }
                                else if (GetNumberFromMessage == "@CustName")
                                {
                                    SendMessage = SendMessage + InvL[k].CustName.ToString() + " ";
                                    getval = getval.Substring(spasceposition);
                                }
                                else if (GetNumberFromMessage == "@invamt")
                                {
                                    SendMessage = SendMessage + InvL[k].BillAmt__IM_BillAmt.ToString() + " ";
                                    getval = getval.Substring(spasceposition);
                                }
                                if (getval == "@Cmpname.")
                                {
                                    getval = "";
                                    SendMessage = SendMessage + " ~ " + Program.CmpName.ToString();
                                }

                            }
                            else
                            {
                                // With no space after the "@", the placeholder is the last word.
                                // Only "@Cmpname." is handled here; any other is copied below.
                                if (getval == "@Cmpname.")
                                {
                                    getval = "";
                                    SendMessage = SendMessage + " ~ " + Program.CmpName.ToString();
                                }
                            }

                            // A placeholder that no branch above consumed is copied as it
                            // stands, up to the next space or the end, so the next pass moves on.
                            if (getval.StartsWith("@"))
                            {
                                // spasceposition was measured on this same getval, because no
                                // branch changed it, so it marks the end of the unknown word; with
                                // no space the rest of the text is the word. For "@Foo bar" this
                                // copies "@Foo" and leaves " bar".
                                int TagEnd = spasceposition > 0 ? spasceposition : getval.Length;
                                SendMessage = SendMessage + getval.Substring(0, TagEnd);
                                getval = getval.Substring(TagEnd);
                            }
                            // Each pass either replaces or copies the word at the "@", so getval
                            // gets shorter every time and the loop ends once no "@" is left.
                            F = getval.Contains("@");
                            I++;
                        }
                        // Whatever follows the last placeholder is added as plain text, so the
                        // template may end with ordinary words.
                        SendMessage = SendMessage + getval;

                        // The invoice number, not CustRefNo, goes to Send_Message and ends up in
                        // the outbox file name.
                        Send_Message(SendMessage, sNumber, InvL[k].InvNo__IM_InvNo.ToString());

                    }
                }
                return IsCancelled;
            }

            catch (Exception Ex)
            {
                // Any exception, such as a non-numeric IM_Id or fewer accounts than invoices, is
                // shown, logged and reported as a cancel.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }

        }

        /// <summary>
        /// Sends one message through the channel chosen by Program.oGlobal.smsFlag and, when the
        /// reply is exactly "OK", records the number and text in a CSV file under SMS\Outbox. With
        /// any other flag value no channel is called, the reply stays empty and no file is written.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo)
        {
            string strresult = "";
            string replyMessages = "";
            // "D" passes the Port, Baud and Time settings to SendSMS, while "G" and "W" pass
            // account credentials to their own SendSMS calls.
            if (Program.oGlobal.smsFlag == "D")
            {
                replyMessages = Weldano.sms.SendSMS(Program.oGlobal.Port, Program.oGlobal.Baud, Program.oGlobal.Time, Desc, Number);
            }
            else if (Program.oGlobal.smsFlag == "G")
            {
                replyMessages = Weldano.sms.SendSMS_GateWay(Number, Desc, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
                // Only the gateway path shows its reply: the first two characters when they read
                // "OK", otherwise the full reply text; a reply of one character or less leaves
                // strresult empty, so the full reply is shown.
                if (replyMessages.Length > 1)
                    strresult = replyMessages.Substring(0, 2);
                if (strresult == "OK")
                {
                    MessageBox.Show(strresult);
                }
                else
                {
                    MessageBox.Show(replyMessages);
                }
            }
            else if (Program.oGlobal.smsFlag == "W")
            {
                replyMessages = Weldano.sms.SendSMS_WayToSMS(Program.oGlobal.userName, Program.oGlobal.passWord, Desc, Number);
            }

            // The outbox file needs the whole reply to equal "OK", so a gateway reply that only
            // starts with "OK" is shown as OK but writes no file.
            if (replyMessages == "OK")
            {
                string AppPath = AppDomain.CurrentDomain.BaseDirectory;
                // Both folders are created in order, parent first, so the CSV can be opened even
                // on a fresh install.
                if (!Directory.Exists(AppPath + "\\SMS"))
                {
                    Directory.CreateDirectory(AppPath + "\\SMS");
                }
                if (!Directory.Exists(AppPath + "\\SMS\\Outbox"))
                {
                    Directory.CreateDirectory(AppPath + "\\SMS\\Outbox");
                }
                // The stamp is the date as yyyyMMdd, an underscore, then the time as HHmmss from
                // the clock at this moment.
                string strID = new StringBuilder().Append(DateTime.Now.Date.Year).Append(DateTime.Now.Date.Month.ToString("00"))
                .Append(DateTime.Now.Date.Day.ToString("00")).Append("_").Append(DateTime.Now.Hour.ToString("00")).Append(DateTime.Now.Minute.ToString("00")).Append(DateTime.Now.Second.ToString("00")).ToString();


                // The name joins company code, stamp and invoice number, for example code 3 and
                // invoice 45 give 3_<yyyyMMdd>_<HHmmss>_45.csv; FileMode.Create replaces a file of
                // the same name, so a second send for the same invoice in the same second
                // overwrites the first record.
                string sFileName = AppPath + "SMS\\Outbox\\" + Program.CmpCode.ToString() + "_" + strID + "_" + InvNo + ".csv";
                FileStream fileStream = new FileStream(sFileName, FileMode.Create, FileAccess.Write);
                StreamWriter streamWriter = new StreamWriter((Stream)fileStream);
                // The single CSV line is the number, a comma, then the message text as it was
                // sent.
                Desc = Number + "," + Desc;
                streamWriter.WriteLine(Desc);
                streamWriter.Close();
            }

        }
        /// <summary>
        /// Asks the user in frmsms which message templates to send and runs them, first the
        /// customer list Item with SMSDescription and then the agent list ItemA with
        /// SMSAgentDescriptionAgent.
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow obj1 = new DataGridViewRow();
                obj1 = dataGridView1.CurrentRow;
                // The current row index is kept in the intRow field; the click does nothing when
                // that row has no IM_Id.
                intRow = obj1.Index;

                if (dataGridView1["IM_Id", intRow].Value == null)
                {
                    return;
                }

                string[] itemName;
                string[] itemName1;
                string[] sms;
                string[] sms1;

                frmsms frm = new frmsms();
                bool IsCancelled = false;
                frm.ShowDialog();

                // Item and SMSDescription are read as parallel arrays, so sms[i] is the template
                // for itemName[i]; the same holds for itemName1 and sms1.
                itemName = frm.Item;
                sms = frm.SMSDescription;
                itemName1 = frm.ItemA;
                sms1 = frm.SMSAgentDescriptionAgent;
                if (itemName != null && itemName.Length > 0)
                {
                    for (int i = 0; i < itemName.Length; i++)
                    {
                        // Only the names "L.R." and "Due" start a send; any other item name is
                        // skipped without a message.
                        if (itemName[i] == "L.R.")
                        {
                            IsCancelled = sendSMS_LRNo(sms[i]);
                            if (IsCancelled)
                            {
                                // A true result from any sender ends the click at once, so later
                                // templates, including all agent templates, are not sent.
                                return;
                            }
                        }
                        else if (itemName[i] == "Due")
                        {
                            IsCancelled = sendSMS_Due(sms[i]);
                            if (IsCancelled)
                            {
                                return;
                            }
                        }

                    }
                }
                if (itemName1 != null && itemName1.Length > 0)
                {
                    for (int i = 0; i < itemName1.Length; i++)
                    {
                        if (itemName1[i] == "L.R.")
                        {
                            IsCancelled = sendSMS_LRNo_Agent(sms1[i]);
                            if (IsCancelled)
                            {
                                return;
                            }
                        }
                        else if (itemName1[i] == "Due")
                        {
                            // Agent "Due" templates go through sendSMS_Due_Agent in this file,
                            // which fills the placeholders per invoice.
                            IsCancelled = sendSMS_Due_Agent(sms1[i]);
                            if (IsCancelled)
                            {
                                return;
                            }
                        }

                    }
                }

            }

            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Opens invoice reports for the checked rows, passing the ids as long arrays in intid and
        /// the ids chosen in frmInvoiceMultiTypeNew in Rptid. This method has no catch, so an
        /// exception here reaches the caller.
        /// </summary>
        public void print_Invoice()
        {
            // The loop stops before the grid's last row, and IdArray keeps that full length, so
            // slots past the checked ids stay 0 when the array goes to the viewer.
            int rowcount = dataGridView1.Rows.Count - 1;
            int strcount = 0;
            long[] IdArray = new long[rowcount];
            List<long> itemIDL = new List<long>();
            for (int i = 0; i < rowcount; i++)
            {
                long id = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    IdArray[strcount] = id;
                    strcount++;
                }
            }
            if (strcount == 0)
            {
                MessageBox.Show("Select Record To Print", "",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }
            string sType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "InvTypeOption", "");
            frmInvoiceMultiTypeNew frm = new frmInvoiceMultiTypeNew();
            frm.SectionName = "InvoiceAgencyList";
            frm.ShowDialog();
            this.itemType = frm.item;
            this.ReportNameInvoice = frm.ReportNameInvoice;
            // An empty item list from the dialog means nothing was chosen, and nothing is printed.
            if (itemType.Length == 0)
            {
                return;
            }
            int count = itemType.Length;
            // The new array is replaced by frm.itemid on the next line; the two-report branch
            // below relies on itemid holding at least as many entries as itemType.
            long[] IdArrayStr = new long[count];
            IdArrayStr = frm.itemid;
            string header = "N";

            // The header flag starts as "N" and becomes "Y" only when rbtnWithAdd is checked.
            if (rbtnWithAdd.Checked == true)
            {
                header = "Y";
            }
            else if (rbtnWithoutAdd.Checked == true)
            {
                header = "N";
            }


            rptViewer rptV = new rptViewer();
            rptV.ReportName = this.ReportNameInvoice[0].ToString() + ".rpt";

            string ReportName0 = this.ReportNameInvoice[0].ToString() + ".rpt";
            // ReportName0 equals the first report name when the dialog returned one name or two
            // equal names; that case prints one report with every chosen id.
            if (ReportNameInvoice.Length > 1)
            {
                ReportName0 = this.ReportNameInvoice[1].ToString() + ".rpt";
            }


            if (ReportName0 == rptV.ReportName)
            {
                rptV.ReportPath = Program.oGlobal.RptPath;

                rptV.DirectPrint = "F";

                string MaxCounter1 = INIAccess.INIRead(Program.oGlobal.CompanyIni,
                            "InvoiceAgencyList", "MaxCounter1", "20");

                // HeaderVisible, FooterName and DMFactor are the report parameters; DMFactor comes
                // from MaxCounter1 in the InvoiceAgencyList section, "20" when the entry is
                // missing.
                List<AmisysItem> ParaL = new List<AmisysItem>();

                ParaL.Add(new AmisysItem("HeaderVisible", 0, header, 0));
                ParaL.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                ParaL.Add(new AmisysItem("DMFactor", 0, MaxCounter1, 0));

                rptV.ParameterList = ParaL;
                rptV.intid = IdArray;
                rptV.Rptid = IdArrayStr;
                rptV.Show();
            }
            else
            {
                rptV.ReportPath = Program.oGlobal.RptPath;

                rptV.DirectPrint = "F";

                string MaxCounter1 = INIAccess.INIRead(Program.oGlobal.CompanyIni,
                            "InvoiceAgencyList", "MaxCounter1", "20");

                List<AmisysItem> ParaL = new List<AmisysItem>();

                ParaL.Add(new AmisysItem("HeaderVisible", 0, header, 0));
                ParaL.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                ParaL.Add(new AmisysItem("DMFactor", 0, MaxCounter1, 0));

                rptV.ParameterList = ParaL;
                rptV.intid = IdArray;
                // With two different reports the first chosen id goes to the first report and the
                // rest to the second: names A and B with ids 5, 7 and 9 show A.rpt with 5 and
                // B.rpt with 7 and 9.
                long[] IdArrayStr0 = new long[1];
                IdArrayStr0[0] = IdArrayStr[0];
                rptV.Rptid = IdArrayStr0;
                rptV.Show();

                // A second viewer instance is created so that both reports stay open at the same
                // time.
                rptV = new rptViewer();
                rptV.ReportName = this.ReportNameInvoice[1].ToString() + ".rpt";
                rptV.ReportPath = Program.oGlobal.RptPath;

                rptV.DirectPrint = "F";

                MaxCounter1 = INIAccess.INIRead(Program.oGlobal.CompanyIni,
                            "InvoiceAgencyList", "MaxCounter1", "20");

                ParaL = new List<AmisysItem>();

                ParaL.Add(new AmisysItem("HeaderVisible", 0, header, 0));
                ParaL.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                ParaL.Add(new AmisysItem("DMFactor", 0, MaxCounter1, 0));

                rptV.ParameterList = ParaL;
                rptV.intid = IdArray;
                long[] IdArrayStr1 = new long[count - 1];
                for (int i = 0; i < count - 1; i++)
                {
                    IdArrayStr1[i] = IdArrayStr[i + 1];
                }
                rptV.Rptid = IdArrayStr1;
                rptV.Show();
            }

        }

        /// <summary>
        /// Prints the same invoice reports as print_Invoice, but passes the ids as comma-joined
        /// strings in report parameters strIds1 (checked grid rows) and strIds2 (frm.Ids from the
        /// dialog) instead of as arrays.
        /// </summary>
        public void Print_Invoice_QUERY()
        {
            try
            {
                // As in print_Invoice, the grid's last row is not scanned.
                int rowcount = dataGridView1.Rows.Count - 1;
                int strcount = 0;
                string IdArray = "";
                string IdArrayStr = "";
                List<long> itemIDL = new List<long>();
                for (int i = 0; i < rowcount; i++)
                {
                    long id = 0;
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        IdArray = IdArray + id.ToString() + ",";
                        strcount++;
                    }
                }
                if (strcount == 0)
                {
                    MessageBox.Show("Select Record To Print", "",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }
                // Drops the trailing comma; strcount above is at least 1 here, so the string is
                // never empty.
                IdArray = IdArray.Substring(0, IdArray.Length - 1);

                frmInvoiceMultiTypeNew frm = new frmInvoiceMultiTypeNew();
                frm.SectionName = "InvoiceAgencyList";
                frm.ShowDialog();
                itemType = frm.item;
                IdArrayStr = frm.Ids;
                ReportNameInvoice = frm.ReportNameInvoice;
                if (itemType.Length == 0)
                {
                    return;
                }
                int count = itemType.Length;
                string header = "N";

                // Unlike print_Invoice, any state other than rbtnWithAdd checked gives "N".
                if (rbtnWithAdd.Checked == true)
                {
                    header = "Y";
                }
                else
                {
                    header = "N";
                }


                rptViewer rptV = new rptViewer();
                rptV.ReportName = this.ReportNameInvoice[0].ToString() + ".rpt";

                string dupli = this.ReportNameInvoice[0].ToString() + ".rpt";
                if (ReportNameInvoice.Length > 1)
                {
                    dupli = this.ReportNameInvoice[1].ToString() + ".rpt";
                }


                // One report name, or two equal names, shows one viewer; otherwise both reports
                // open, each with the same full id strings.
                if (dupli == rptV.ReportName)
                {
                    rptV.ReportPath = Program.oGlobal.RptPath;

                    string MaxCounter1 = INIAccess.INIRead(Program.oGlobal.CompanyIni,
                                "InvoiceAgencyList", "MaxCounter1", "20");

                    List<AmisysItem> ParaL = new List<AmisysItem>();

                    ParaL.Add(new AmisysItem("HeaderVisible", 0, header, 0));
                    ParaL.Add(new AmisysItem("strIds1", 0, IdArray, 0));
                    ParaL.Add(new AmisysItem("strIds2", 0, IdArrayStr, 0));
                    // FooterName here reads Program.oGlobal.CmpName, while the other print methods
                    // read Program.CmpName.
                    ParaL.Add(new AmisysItem("FooterName", 0, Program.oGlobal.CmpName, 0));
                    ParaL.Add(new AmisysItem("DMFactor", 0, MaxCounter1, 0));

                    rptV.ParameterList = ParaL;
                    rptV.Show();
                }
                else
                {

                    rptV.ReportPath = Program.oGlobal.RptPath;

                    // The two-report branch reads MaxCounter1 from the DBSalesInvoiceList section,
                    // not InvoiceAgencyList, still with "20" as default.
                    string MaxCounter1 = INIAccess.INIRead(Program.oGlobal.CompanyIni,
                                "DBSalesInvoiceList", "MaxCounter1", "20");

                    List<AmisysItem> ParaL = new List<AmisysItem>();

                    ParaL.Add(new AmisysItem("HeaderVisible", 0, header, 0));
                    ParaL.Add(new AmisysItem("strIds1", 0, IdArray, 0));
                    ParaL.Add(new AmisysItem("strIds2", 0, IdArrayStr, 0));
                    ParaL.Add(new AmisysItem("FooterName", 0, Program.oGlobal.CmpName, 0));
                    ParaL.Add(new AmisysItem("DMFactor", 0, MaxCounter1, 0));

                    rptV.ParameterList = ParaL;
                    rptV.Show();

                    rptV = new rptViewer();
                    rptV.ReportName = this.ReportNameInvoice[1].ToString() + ".rpt";
                    rptV.ReportPath = Program.oGlobal.RptPath;

                    MaxCounter1 = INIAccess.INIRead(Program.oGlobal.CompanyIni,
                                "DBSalesInvoiceList", "MaxCounter1", "20");

                    ParaL = new List<AmisysItem>();

                    ParaL.Add(new AmisysItem("HeaderVisible", 0, header, 0));
                    ParaL.Add(new AmisysItem("strIds1", 0, IdArray, 0));
                    ParaL.Add(new AmisysItem("strIds2", 0, IdArrayStr, 0));
                    ParaL.Add(new AmisysItem("FooterName", 0, Program.oGlobal.CmpName, 0));
                    ParaL.Add(new AmisysItem("DMFactor", 0, MaxCounter1, 0));

                    rptV.ParameterList = ParaL;
                    rptV.Show();
                }
            }

            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints a list report of the checked, visible invoices for the period in amPeriod, with a
        /// subheader that names the active filters, and then clears every check mark.
        /// </summary>
        public void Invoice_ListNew()
        {
            try
            {

                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;

                int rowcount = dataGridView1.Rows.Count - 1;
                int strcount = 0;
                long[] IdArray = new long[rowcount];
                List<long> itemIDL = new List<long>();
                string strIds = "";
                // All rows are scanned here, but a row counts only when it is both checked and
                // visible, so rows hidden by a filter are left out even when checked.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long id = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            IdArray[strcount] = id;
                            strIds = strIds + id.ToString() + ",";
                            strcount++;
                        }
                    }
                }
                if (!(strcount > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message",
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                strIds = strIds.Substring(0, strIds.Length - 1);
                // The header defaults to "Y" when neither radio button is checked, and "N" only
                // when rbtnWithoutAdd is.
                string header = "Y";
                if (rbtnWithAdd.Checked == true)
                {
                    header = "Y";
                }
                if (rbtnWithoutAdd.Checked == true)
                {
                    header = "N";
                }
                // cmbPrintList.Text picks the report by exact text; any other text falls back to
                // TransportStatementListNew.rpt.
                string RepName = "TransportStatementListNew.rpt";
                if (cmbPrintList.Text == "InvoiceList")
                {
                    RepName = "InvoiceAgencyList1.Rpt";
                }
                else if (cmbPrintList.Text == "Coverting Letter")
                {
                    RepName = "CoveringLetter1.rpt";
                }
                else if (cmbPrintList.Text == "Agentwise List")
                {
                    RepName = "LetterForLRNew1.rpt";
                }
                else if (cmbPrintList.Text == "Transport")
                {
                    RepName = "TransportStatementList1.rpt";
                }
                string strSubHeader = "";
                // A SelId of "0" means no customer is chosen in that list; each active filter adds
                // its label and text, so customer C and city K give " Cust - C  City - K".
                if (alstCustomer1.SelId != "0")
                {
                    strSubHeader = strSubHeader + " Cust - " + alstCustomer1.SelText;
                }
                if (alstCustParty1.SelId != "0")
                {
                    strSubHeader = strSubHeader + "  Cust - " + alstCustParty1.SelText;
                }
                if (alstSupplier1.SelId != "0")
                {
                    strSubHeader = strSubHeader + "  Supp - " + alstSupplier1.SelText;
                }
                if (alstSupplierParty1.SelId != "0")
                {
                    strSubHeader = strSubHeader + "  Supp - " + alstSupplierParty1.SelText;
                }
                // The agent list compares SelId as a number, so only a value above 0 adds the
                // agent.
                if (alstAgent.SelId > 0)
                {
                    strSubHeader = strSubHeader + "  Agent - " + alstAgent.SelText;
                }
                if (txtTransport.Text != "")
                {
                    strSubHeader = strSubHeader + "  Transport - " + txtTransport.Text.ToString();
                }
                if (txtCity.Text != "")
                {
                    strSubHeader = strSubHeader + "  City - " + txtCity.Text.ToString();
                }
                rptViewer rptV = new rptViewer();
                rptV.ReportName = RepName;

                // Both dates are written with ToShortDateString, so the header follows the
                // machine's short date format.
                string strHeader = "From :  " + FromDate.ToShortDateString()
                    + "   To :  " + ToDate.ToShortDateString();

                rptV.ReportPath = Program.oGlobal.RptPath;

                List<AmisysItem> ParaL = new List<AmisysItem>();

                ParaL.Add(new AmisysItem("HeaderVisible", 0, header, 0));
                ParaL.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                ParaL.Add(new AmisysItem("Header", 0, strHeader, 0));
                ParaL.Add(new AmisysItem("SubHeader", 0, strSubHeader, 0));
                ParaL.Add(new AmisysItem("strIds1", 0, strIds, 0));

                rptV.ParameterList = ParaL;
                rptV.Show();

                // After the viewer opens, the select-all box and every row's check mark are
                // cleared so the next print starts with no selection.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints envelopes through rptEnvelopeInvoice.rpt for the checked, visible rows, then
        /// clears every check mark.
        /// </summary>
        public void Invoice_Envelope()
        {
            try
            {

                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;

                int rowcount = dataGridView1.Rows.Count - 1;
                int strcount = 0;
                long[] IdArray = new long[rowcount];
                List<long> itemIDL = new List<long>();
                string strIds = "";
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long id = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // The id taken here is IM_CPartyId, not IM_Id, so a party on several
                            // checked invoices is listed once per invoice.
                            id = long.Parse(dataGridView1["IM_CPartyId", i].Value.ToString());
                            IdArray[strcount] = id;
                            strIds = strIds + id.ToString() + ",";
                            strcount++;
                        }
                    }
                }
                if (!(strcount > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message",
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                strIds = strIds.Substring(0, strIds.Length - 1);

                string RepName = "rptEnvelopeInvoice.rpt";

                rptViewer rptV = new rptViewer();
                rptV.ReportName = RepName;

                rptV.ReportPath = Program.oGlobal.RptPath;

                List<AmisysItem> ParaL = new List<AmisysItem>();

                // The comma-joined party ids are the only parameter this report gets.
                ParaL.Add(new AmisysItem("StrIds", 0, strIds, 0));

                rptV.ParameterList = ParaL;
                rptV.Show();

                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints a customer due list for the checked, visible invoices, limited to the period in
        /// amPeriod, then clears every check mark.
        /// </summary>
        private void Print_CustDueList()
        {
            try
            {
                int rowcount = dataGridView1.Rows.Count - 1;
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                int count = 0;
                long[] IdArray = new long[rowcount];
                string strIds = "";
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long id = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            IdArray[count] = id;
                            strIds = strIds + id.ToString() + ",";
                            count++;
                        }
                    }
                }
                if (!(count > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message",
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                strIds = strIds.Substring(0, strIds.Length - 1);

                string strQueryFilter = "";
                string chrg = "";

                // lastDate holds the period start and firstDate the period end, so the filter
                // reads between start and end; both use yyyy-MM-dd.
                string lastDate = FromDate.ToString("yyyy-MM-dd");
                string firstDate = ToDate.ToString("yyyy-MM-dd");
                // The filter is passed as text for the report to add to its query, so it begins
                // with " and " and must follow an existing condition there.
                strQueryFilter = " and IM.IM_Date between ('" + lastDate + "') and ('" + firstDate + "') ";

                // Program.oGlobal.chrg2 goes to the report as SaleRAccId.
                chrg = Program.oGlobal.chrg2.ToString();

                string header = "Y";
                header = "Y";

                rptViewer rptV = new rptViewer();
                // "Cust-dueList" picks CustomerDueListNew1.rpt; any other text in cmbPrintList
                // picks CustomerDueListNew2.rpt.
                if (cmbPrintList.Text == "Cust-dueList")
                {
                    rptV.ReportName = "CustomerDueListNew1.rpt";
                }
                else
                {
                    rptV.ReportName = "CustomerDueListNew2.rpt";
                }
                string strHeader = "From :  " + FromDate.ToShortDateString()
                    + "   To :  " + ToDate.ToShortDateString();

                rptV.ReportPath = Program.oGlobal.RptPath;

                rptV.DirectPrint = "F";
                List<AmisysItem> ParaL = new List<AmisysItem>();

                ParaL.Add(new AmisysItem("HeaderVisible", 0, header, 0));
                // The report gets the ids, the date filter text and both dates as separate
                // parameters.
                ParaL.Add(new AmisysItem("StrIds", 0, strIds, 0));
                ParaL.Add(new AmisysItem("strQueryFilter", 0, strQueryFilter, 0));
                ParaL.Add(new AmisysItem("FromDate", 0, lastDate, 0));
                ParaL.Add(new AmisysItem("ToDate", 0, firstDate, 0));
                ParaL.Add(new AmisysItem("SaleRAccId", 0, chrg, 0));

                rptV.ParameterList = ParaL;
                rptV.Show();

                // After the viewer opens, the select-all box and every row's check mark are
                // cleared.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints the supplier due list SuppDueListNew1.rpt with the same ids, date filter, dates
        /// and SaleRAccId parameters as Print_CustDueList, then clears every check mark.
        /// </summary>
        private void Print_SuppDueList()
        {
            try
            {
                int rowcount = dataGridView1.Rows.Count - 1;
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                int count = 0;
                long[] IdArray = new long[rowcount];
                string strIds = "";
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long id = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            IdArray[count] = id;
                            strIds = strIds + id.ToString() + ",";
                            count++;
                        }
                    }
                }
                if (!(count > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message",
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                strIds = strIds.Substring(0, strIds.Length - 1);

                string strQueryFilter = "";
                string chrg = "";

                string lastDate = FromDate.ToString("yyyy-MM-dd");
                string firstDate = ToDate.ToString("yyyy-MM-dd");
                // The filter uses the period start first and the period end second, both as
                // yyyy-MM-dd.
                strQueryFilter = " and IM.IM_Date between ('" + lastDate + "') and ('" + firstDate + "') ";

                chrg = Program.oGlobal.chrg2.ToString();

                string header = "Y";
                header = "Y";

                rptViewer rptV = new rptViewer();
                rptV.ReportName = "SuppDueListNew1.rpt";

                string strHeader = "From :  " + FromDate.ToShortDateString()
                    + "   To :  " + ToDate.ToShortDateString();

                rptV.ReportPath = Program.oGlobal.RptPath;

                rptV.DirectPrint = "F";

                List<AmisysItem> ParaL = new List<AmisysItem>();

                ParaL.Add(new AmisysItem("HeaderVisible", 0, header, 0));
                ParaL.Add(new AmisysItem("StrIds", 0, strIds, 0));
                ParaL.Add(new AmisysItem("strQueryFilter", 0, strQueryFilter, 0));
                ParaL.Add(new AmisysItem("FromDate", 0, lastDate, 0));
                ParaL.Add(new AmisysItem("ToDate", 0, firstDate, 0));
                ParaL.Add(new AmisysItem("SaleRAccId", 0, chrg, 0));

                rptV.ParameterList = ParaL;
                rptV.Show();

                // After the viewer opens, the select-all box and every row's check mark are
                // cleared so the next print starts with no selection.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
