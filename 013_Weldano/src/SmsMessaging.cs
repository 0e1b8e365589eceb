/*
 * Builds SMS and WhatsApp text from templates with @-placeholders filled from an SmsVariable and a
 * company name, and sends text either through a GSM modem on a serial port (via GsmComm) or by
 * form POST to an HTTP gateway. Two builders substitute with chained case-sensitive Replace calls,
 * while the invoice builder scans the template token by token and matches case-insensitively. The
 * builders and senders share no state; a caller picks one builder and passes its result to one
 * sender. The only shared value is the static GatewayHost, which both HTTP senders put into their
 * URLs. Modem senders return "1" on success and null after showing an error box, while HTTP
 * senders return the gateway's reply body or the exception's message.
 */
using System;
using System.Linq;
using Microsoft.Win32;
using System.Windows.Forms;
using System.IO.Ports;
using GsmComm.GsmCommunication;
using GsmComm.PduConverter;
using System.IO;
using System.Net;

namespace Weldano
{
    /// <summary>
    /// Nearly every member is static; GatewayHost is a static field initializer, so the ini file is
    /// read once, before the class is first used, and later edits to it take effect only after a
    /// restart.
    /// </summary>
    public class sms
    {
        /// <summary>
        /// Host (with ":port" where it is not 80) of the SMS gateway that the web senders post to:
        /// the SMSGateway entry of the [Common] section of Amisys.ini beside the program, this
        /// machine when it is missing.
        /// </summary>
        public static string GatewayHost = ClassLibrary1.INIAccess.INIRead(AppDomain.CurrentDomain.BaseDirectory + "Amisys.ini", "Common", "SMSGateway", "127.0.0.1");

        /// <summary>
        /// Fills the template with plain string.Replace calls in the listed order, so only the
        /// spellings listed below are recognised; any other @-word is left in the text unchanged.
        /// </summary>
        public static string Create_Message_Invoice_Whatsapp(string SMSDes, string companyName, SmsVariable clsvariable)
        {
            string invno = clsvariable.InvNo.ToString();
            // InvNo is used when it prints as something other than "" or "0"; otherwise the text
            // InvoiceNo is used. With InvNo 0 and InvoiceNo "A12", invno becomes "A12".
            if (invno == "" || invno == "0")
            {
                invno = clsvariable.InvoiceNo;
            }
            if (clsvariable.Prefix != null && clsvariable.Prefix != "")
            {
                // With Prefix "GST" the number from above becomes "GST-A12"; a null or empty
                // prefix leaves it bare.
                invno = clsvariable.Prefix + "-" + invno;
            }
            SMSDes = SMSDes.Replace("@newl", Environment.NewLine);
            // Replace is case-sensitive, so each accepted capitalisation needs its own call:
            // "@invno" and "@InvNo" are both handled, but "@INVNO" stays in the text.
            SMSDes = SMSDes.Replace("@invno", invno);
            SMSDes = SMSDes.Replace("@InvNo", invno);
            SMSDes = SMSDes.Replace("@invoiceno", invno);
            SMSDes = SMSDes.Replace("@orderno", clsvariable.OrderNo);
            SMSDes = SMSDes.Replace("@custrefno", clsvariable.CustRefNo);
            SMSDes = SMSDes.Replace("@invdate", clsvariable.InvDate.ToString("dd-MM-yy"));
            SMSDes = SMSDes.Replace("@orderdate", clsvariable.OrderDate.ToString("dd-MM-yy"));
            SMSDes = SMSDes.Replace("@invamt", clsvariable.Amount.ToString());
            SMSDes = SMSDes.Replace("@orderamt", clsvariable.OrderAmount.ToString());
            SMSDes = SMSDes.Replace("@custname", clsvariable.CustName);
            SMSDes = SMSDes.Replace("@CustName", clsvariable.CustName);
            SMSDes = SMSDes.Replace("@suppname", clsvariable.SuppName);
            SMSDes = SMSDes.Replace("@agentname", clsvariable.AgentName);
            SMSDes = SMSDes.Replace("@lrno", clsvariable.LrNo);
            SMSDes = SMSDes.Replace("@LRNo", clsvariable.LrNo);
            SMSDes = SMSDes.Replace("@l.r.no", clsvariable.LrNo);
            SMSDes = SMSDes.Replace("@lrdate", clsvariable.LrDate.ToString("dd-MM-yy"));
            SMSDes = SMSDes.Replace("@LRDate", clsvariable.LrDate.ToString("dd-MM-yy"));
            SMSDes = SMSDes.Replace("@l.r.date", clsvariable.LrDate.ToString("dd-MM-yy"));
            SMSDes = SMSDes.Replace("@transport", clsvariable.TransportName);
            SMSDes = SMSDes.Replace("@trana", clsvariable.TransportName);
            SMSDes = SMSDes.Replace("@qty", clsvariable.Qty.ToString());
            SMSDes = SMSDes.Replace("@cmpname", companyName);
            // "@slogan" is replaced by a fixed Hindi sentence, whatever the company or customer.
            SMSDes = SMSDes.Replace("@slogan", "में आपका स्वागत है। हम आपका आर्डर जल्द से जल्द भेजने की कोशिश कर रहे है।");
            // "@namsateicon" becomes a single emoji character.
            SMSDes = SMSDes.Replace("@namsateicon", "🙏");
            // Runs after every substitution, so ampersands inside filled-in values change too: a
            // customer "R & Co" comes out as "R and Co".
            SMSDes = SMSDes.Replace("&", "and");
            return SMSDes;
        }
        public static string Create_Message_Invoice(string SMSDes, string companyName, SmsVariable clsvariable)
        {
            // The loop keeps going while any '@' remains in the unread part of the template.
            bool istrue = SMSDes.Contains("@");
            string msgtrim = "";
            for (int i = 0; istrue; i++)
            {
                string temp = "";
                int n = SMSDes.IndexOf("@");
                temp = SMSDes.Substring(0, n);
                msgtrim = msgtrim + temp;
                // From here SMSDes begins at the '@' of the current token, and msgtrim holds
                // everything already emitted.
                SMSDes = SMSDes.Substring(n);
                int m = 5;
                // Math.Min keeps Substring in range when fewer than 5 characters remain, as with a
                // trailing "@qty".
                temp = SMSDes.Substring(0, Math.Min(5, SMSDes.Length));
                // For "@newl", m stays 5, so the next cut drops exactly those five characters and
                // scanning resumes right after them, even with no space.
                if (temp.ToLower() == "@newl")
                {
                    msgtrim = msgtrim + System.Environment.NewLine;
                }
                else
                {
                    // m marks the end of the token and also where scanning resumes, so the space
                    // after a token is kept as literal text.
                    m = SMSDes.IndexOf(" ");
                    if (m > 0)
                    {
                        temp = SMSDes.Substring(0, m);
                        string s = temp.Substring(1);
                        if (s.Contains("@"))
                        {
                            // Two tokens written without a space, as in "@invdate@newl Thanks",
                            // are split at the second '@': temp becomes "@invdate" and m becomes
                            // 8, so "@newl" is read on the next pass.
                            m = temp.IndexOf('@', temp.IndexOf('@') + 1);
                            temp = SMSDes.Substring(0, m);
                        }
                    }
                    else
                    {
                        // With no space left, the whole remainder is taken as the token; m is then
                        // -1 and the remainder is dropped below.
                        temp = SMSDes;
                    }
                }
                // Same fallback as in the WhatsApp builder: InvoiceNo stands in when InvNo prints
                // as "" or "0".
                string inv1no1 = clsvariable.InvNo.ToString();
                if (inv1no1 == "" || inv1no1 == "0")
                {
                    inv1no1 = clsvariable.InvoiceNo;
                }
                // ToLower makes the match case-insensitive. A token that matches none of these
                // branches, "@newl" included (already handled above), adds nothing here.
                if (temp.ToLower() == "@invno")
                {
                    if (clsvariable.Prefix != null && clsvariable.Prefix != "")
                    {
                        // With Prefix "GST" and the number "A12", "@invno" emits "GST-A12 ".
                        msgtrim = msgtrim + clsvariable.Prefix + "-" + inv1no1 + " ";
                    }
                    else
                    {
                        msgtrim = msgtrim + clsvariable.InvoiceNo + " ";
                    }
                }
                else if (temp.ToLower() == "@invno.")
                {
                    // The variants ending in '.' emit their value followed by a period instead of
                    // a space, so a sentence can end on a placeholder.
                    if (clsvariable.Prefix != null && clsvariable.Prefix != "")
                    {
                        msgtrim = msgtrim + clsvariable.Prefix + "-" + inv1no1 + ".";
                    }
                    else
                    {
                        msgtrim = msgtrim + inv1no1 + ".";
                    }
                }
                else if (temp.ToLower() == "@orderno")
                {
                    msgtrim = msgtrim + clsvariable.OrderNo + " ";
                }
                else if (temp.ToLower() == "@custrefno")
                {
                    msgtrim = msgtrim + clsvariable.CustRefNo + " ";
                }
                else if (temp.ToLower() == "@invoiceno")
                {
                    if (clsvariable.Prefix != null && clsvariable.Prefix != "")
                    {
                        msgtrim = msgtrim + clsvariable.Prefix + "-" + clsvariable.InvoiceNo + " ";
                    }
                    else
                    {
                        msgtrim = msgtrim + clsvariable.InvoiceNo + " ";
                    }
                }
                else if (temp.ToLower() == "@invoiceno.")
                {
                    if (clsvariable.Prefix != null && clsvariable.Prefix != "")
                    {
                        msgtrim = msgtrim + clsvariable.Prefix + "-" + clsvariable.InvoiceNo + ".";
                    }
                    else
                    {
                        msgtrim = msgtrim + clsvariable.InvoiceNo + ".";
                    }
                }
                else if (temp.ToLower() == "@invdate")
                {
                    msgtrim = msgtrim + clsvariable.InvDate.ToString("dd-MM-yy") + " ";
                }
                else if (temp.ToLower() == "@orderdate")
                {
                    msgtrim = msgtrim + clsvariable.OrderDate.ToString("dd-MM-yy") + " ";
                }
                else if (temp.ToLower() == "@invamt")
                {
                    msgtrim = msgtrim + clsvariable.Amount.ToString() + " ";
                }
                else if (temp.ToLower() == "@orderamt")
                {
                    msgtrim = msgtrim + clsvariable.OrderAmount.ToString() + " ";
                }
                else if (temp.ToLower() == "@custname")
                {
                    msgtrim = msgtrim + clsvariable.CustName.ToString() + " ";
                }
                else if (temp.ToLower() == "@custname.")
                {
                    msgtrim = msgtrim + clsvariable.CustName.ToString() + ".";
                }
                else if (temp.ToLower() == "@suppname")
                {
                    msgtrim = msgtrim + clsvariable.SuppName.ToString() + " ";
                }
                else if (temp.ToLower() == "@suppname.")
                {
                    msgtrim = msgtrim + clsvariable.SuppName.ToString() + ".";
                }
                else if (temp.ToLower() == "@lrno")
                {
                    msgtrim = msgtrim + clsvariable.LrNo.ToString() + " ";
                }
                else if (temp.ToLower() == "@lrno.")
                {
                    msgtrim = msgtrim + clsvariable.LrNo.ToString() + ".";
                }
                else if (temp.ToLower() == "@l.r.no")
                {
                    msgtrim = msgtrim + clsvariable.LrNo.ToString() + " ";
                }
                else if (temp.ToLower() == "@l.r.no.")
                {
                    msgtrim = msgtrim + clsvariable.LrNo.ToString() + ".";
                }
                else if (temp.ToLower() == "@lrdate")
                {
                    msgtrim = msgtrim + clsvariable.LrDate.ToString("dd-MM-yy") + " ";
                }
                else if (temp.ToLower() == "@lrdate.")
                {
                    msgtrim = msgtrim + clsvariable.LrDate.ToString("dd-MM-yy") + ".";
                }
                else if (temp.ToLower() == "@transport.")
                {
                    msgtrim = msgtrim + clsvariable.TransportName.ToString() + ".";
                }
                else if (temp.ToLower() == "@transport")
                {
                    msgtrim = msgtrim + clsvariable.TransportName.ToString() + " ";
                }
                else if (temp.ToLower() == "@trana")
                {
                    msgtrim = msgtrim + clsvariable.TransportName.ToString() + " ";
                }
                else if (temp.ToLower() == "@qty")
                {
                    // "@qty" is followed by a period, not a space, in the output.
                    msgtrim = msgtrim + clsvariable.Qty.ToString() + ".";
                }
                else if (temp.ToLower() == "@trana.")
                {
                    msgtrim = msgtrim + clsvariable.TransportName.ToString() + ".";
                }
                else if (temp.ToLower() == "@cmpname.")
                {
                    msgtrim = msgtrim + companyName + ".";
                }
                else if (temp.ToLower() == "@cmpname")
                {
                    // "@cmpname" appends the company name with no separator; the template's own
                    // following text supplies any spacing.
                    msgtrim = msgtrim + companyName;
                }

                // Cuts the consumed token off. When m is not positive (no space found), the
                // remainder was taken whole as the token and nothing of it is kept.
                if (m > 0)
                {
                    SMSDes = SMSDes.Substring(m);
                }
                else
                {
                    SMSDes = "";
                }
                istrue = SMSDes.Contains("@");
            }

            // Literal text after the last token is appended once the loop ends; a tail of only
            // whitespace is left out.
            if (SMSDes.Trim() != "")
            {
                msgtrim = msgtrim + SMSDes;
            }
            return msgtrim;
        }
        /// <summary>
        /// Receipt templates use plain case-sensitive Replace calls, so only the exact spellings
        /// below are substituted.
        /// </summary>
        public static string Create_Message_Receipt(string SMSDes, string companyName, SmsVariable clsvariable)
        {
            string msgtrim1 = SMSDes;
            msgtrim1 = msgtrim1.Replace("@newl", System.Environment.NewLine);
            // Because "@Cust" is replaced as a plain substring, any longer word that starts with
            // it, such as "@CustName", loses those five characters to the customer name and keeps
            // the rest.
            msgtrim1 = msgtrim1.Replace("@Cust", clsvariable.CustName);
            msgtrim1 = msgtrim1.Replace("@Amt", clsvariable.Amount.ToString());
            msgtrim1 = msgtrim1.Replace("@amt", clsvariable.Amount.ToString());
            msgtrim1 = msgtrim1.Replace("@invno", clsvariable.InvoiceNo.ToString());
            // ToShortDateString follows the current culture's short date pattern, unlike the fixed
            // "dd-MM-yy" used by the invoice builders.
            msgtrim1 = msgtrim1.Replace("@invdate", clsvariable.InvDate.ToShortDateString());
            msgtrim1 = msgtrim1.Replace("@lrno", clsvariable.LrNo);
            msgtrim1 = msgtrim1.Replace("@docno", clsvariable.DocNo);
            // An empty ChqNo blanks both cheque placeholders, so a cash receipt shows no cheque
            // details. A null ChqNo fails this test and takes the first branch.
            if (clsvariable.ChqNo != "")
            {
                msgtrim1 = msgtrim1.Replace("@ChkNo", clsvariable.ChqNo);
                msgtrim1 = msgtrim1.Replace("@ChkDate", clsvariable.ChqDate.ToShortDateString());
            }
            else
            {
                msgtrim1 = msgtrim1.Replace("@ChkNo", "");
                msgtrim1 = msgtrim1.Replace("@ChkDate", "");
            }
            // The receipt date is taken from InvDate; SmsVariable has no separate receipt date
            // here.
            msgtrim1 = msgtrim1.Replace("@ReceiptDate", clsvariable.InvDate.ToShortDateString());
            msgtrim1 = msgtrim1.Replace("@AgainBillNo", clsvariable.AgainNo);
            msgtrim1 = msgtrim1.Replace("@Company Name", companyName);
            return msgtrim1;
        }
        /// <summary>
        /// Port, Baud and Time go straight to the GsmCommMain constructor. Text longer than 160
        /// characters is sent as several separate messages. Returns "1" when every part was handed
        /// to the modem, and null after an error box.
        /// </summary>
        public static string SendSMS(int Port, int Baud, int Time, string Msg, string MobNo)
        {


            GsmCommMain comm = new GsmCommMain(Port, Baud, Time);
            SerialPort comPort = new SerialPort();
            PowerModeChangedEventArgs Power = new PowerModeChangedEventArgs(PowerModes.Suspend);
            try
            {
                if (Msg.Length > 160)
                {
                    // Splits into 155-character parts. For a 400-character message the first pass
                    // sends characters 0 to 154 and leaves 245, the second sends the next 155 and
                    // leaves 90, and the else branch then sends those 90 and ends the loop.
                    bool istrue = true;
                    string msgsigle = Msg;
                    for (int i = 0; istrue; i++)
                    {
                        Msg = msgsigle.Substring(0, 155); ;
                        msgsigle = msgsigle.Substring(155, msgsigle.Length - 155);
                        // The connection is closed before every Open and closed again after every
                        // send, so each part goes out on its own fresh connection.
                        if (comm.IsOpen())
                            comm.Close();
                        if (Power.Mode != PowerModes.Resume)
                            comPort.Close();
                        SmsSubmitPdu pdu = new SmsSubmitPdu(Msg, MobNo.ToString(), "");
                        comm.Open();
                        // The check only shows a message box. SendMessage still runs, and any
                        // exception it throws lands in the catch below.
                        if (!comm.IsConnected())
                        {
                            MessageBox.Show("Not Connected");
                        }
                        comm.SendMessage(pdu);
                        comm.Close();
                        // A remainder of exactly 155 characters or fewer is sent whole as the
                        // final part, with no further split.
                        if (msgsigle.Length > 155)
                            istrue = true;
                        else
                        {
                            istrue = false;
                            if (comm.IsOpen())
                                comm.Close();
                            if (Power.Mode != PowerModes.Resume)
                                comPort.Close();
                            Msg = msgsigle;
                            pdu = new SmsSubmitPdu(Msg, MobNo.ToString(), "");
                            comm.Open();
                            if (!comm.IsConnected())
                            {
                                MessageBox.Show("Not Connected");
                            }
                            comm.SendMessage(pdu);
                            comm.Close();
                        }
                    }
                }
                else
                {
                    if (comm.IsOpen())
                        comm.Close();
                    if (Power.Mode != PowerModes.Resume)
                        comPort.Close();
                    SmsSubmitPdu pdu = new SmsSubmitPdu(Msg, MobNo.ToString(), "");
                    comm.Open();
                    if (!comm.IsConnected())
                    {
                        MessageBox.Show("Not Connected");
                    }
                    comm.SendMessage(pdu);
                    comm.Close();
                }
                return "1";
            }
            catch (Exception ex)
            {
                // Reports the error, closes the modem connection if it is still open, and returns
                // null so callers can tell failure from "1".
                MessageBox.Show("Err ~ SendSMS" + ex.Message);
                if (comm.IsOpen())
                    comm.Close();
                if (Power.Mode != PowerModes.Resume)
                    comPort.Close();
                return null;
            }

        }
        /// <summary>
        /// Opens the modem, sends Msg to MobNo as a single PDU with no length split, and closes
        /// again. It returns "1" on success and null after an error box.
        /// </summary>
        public static string ReadSMS(int Port, int Baud, int Time, string Msg, string MobNo)
        {
            try
            {
                GsmCommMain comm = new GsmCommMain(Port, Baud, Time);

                if (comm.IsOpen())
                    comm.Close();

                comm.Open();
                if (!comm.IsConnected())
                {
                    MessageBox.Show("Not Connected");
                }
                SmsSubmitPdu pdu = new SmsSubmitPdu(Msg, MobNo.ToString(), "");

                comm.SendMessage(pdu);
                comm.Close();
                return "1";
            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~ SendSMS" + ex.Message);
                return null;
            }


        }
        public static string SendSMS_WayToSMS(string UserName, string Password, string Msg, string MobNo)
        {
            try
            {
                string construct = "1";
                return construct;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~ SendSMS" + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Posts the message to the gateway's sendsms.jsp. An empty mobile number returns "" at
        /// once, without any request.
        /// </summary>
        public static string SendSMS_GateWay_New(string MobNo, string Msg, string User, string password)
        {
            if (MobNo == "") return "";
            else
            {
                string mob = MobNo;
                // Ampersands are deleted rather than encoded. The WhatsApp builder turns them into
                // "and" instead.
                if (Msg.Contains('&')) Msg = Msg.Replace("&", "");
                string msgs = Msg;
                string postData = null;
                // GatewayHost is inserted as is, so a port written in the ini file as "host:port"
                // becomes part of the URL.
                string url = "http://" + GatewayHost + "//api//sendsms.jsp?";
                // Each value is URL-encoded, so a space in the message is sent as "+" and the
                // fields stay separate.
                postData = "user=" + WebUtility.UrlEncode(User) + "&password=" + WebUtility.UrlEncode(password) + "&mobiles=" + WebUtility.UrlEncode(mob) + "&sms=" + WebUtility.UrlEncode(msgs);
                HttpWebRequest request = null;
                HttpWebResponse response = null;
                StreamWriter requestWriter = null;
                StreamReader responseReader = null;
                try
                {
                    string responseData = null;
                    request = (HttpWebRequest)WebRequest.Create(url);
                    request.Method = "POST";
                    request.ContentType = "application/x-www-form-urlencoded";
                    // The body must be written and the request stream closed before GetResponse,
                    // which sends the request and waits for the reply.
                    requestWriter = new StreamWriter(request.GetRequestStream());
                    requestWriter.Write(postData);
                    requestWriter.Flush();
                    requestWriter.Close();

                    // HttpWebRequest throws a WebException for error status codes as well as for
                    // network failures, so both end in the catch.
                    response = (HttpWebResponse)request.GetResponse();

                    responseReader = new StreamReader(response.GetResponseStream());
                    responseData = responseReader.ReadToEnd();
                    responseReader.Close();
                    return responseData;


                }
                catch (Exception ex)
                {
                    // Errors come back as the exception's message, in the same string return as a
                    // successful gateway reply, so callers must inspect the text to tell them
                    // apart.
                    return ex.Message;

                }
                finally
                {
                    // Closing a second time is harmless, and it covers the case where an exception
                    // left the writer or reader open.
                    if (requestWriter != null)
                    {
                        requestWriter.Close();
                    }
                    if (responseReader != null)
                    {
                        responseReader.Close();
                    }
                    request = null;
                    response = null;

                }
            }
        }

        /// <summary>
        /// Posts to the gateway's WebServiceSMS.aspx with different field names. It does not check
        /// for an empty mobile number before sending.
        /// </summary>
        public static string SendSMS_GateWay(string MobNo, string Msg, string User, string password)
        {
            string mob = MobNo;
            if (Msg.Contains('&')) Msg = Msg.Replace("&", "");
            string msgs = Msg;
            string size = "N";
            string postData = null;
            // mtype is always "N" and DR always "Y"; only the user, password, number and message
            // vary between calls.
            postData = "User=" + WebUtility.UrlEncode(User) + "&passwd=" + WebUtility.UrlEncode(password) + "&mobilenumber=" + WebUtility.UrlEncode(mob) + "&message=" + WebUtility.UrlEncode(msgs) + "&mtype=" + size + "&DR=Y";
            HttpWebRequest request = null;
            HttpWebResponse response = null;
            StreamWriter requestWriter = null;
            StreamReader responseReader = null;
            try
            {
                string responseData = null;
                request = (HttpWebRequest)WebRequest.Create("http://" + GatewayHost + "/WebServiceSMS.aspx?");
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                requestWriter = new StreamWriter(request.GetRequestStream());
                requestWriter.Write(postData);
                requestWriter.Flush();
                requestWriter.Close();

                response = (HttpWebResponse)request.GetResponse();

                responseReader = new StreamReader(response.GetResponseStream());
                responseData = responseReader.ReadToEnd();
                responseReader.Close();
                return responseData;


            }
            catch (Exception ex)
            {
                // As in SendSMS_GateWay_New, a failure is returned as the exception message text
                // instead of being thrown.
                return ex.Message;

            }
            finally
            {
                if (requestWriter != null)
                {
                    requestWriter.Close();
                }
                if (responseReader != null)
                {
                    responseReader.Close();
                }
                request = null;
                response = null;
            }
        }
        /// <summary>
        /// Turns each UTF-16 code unit into four upper-case hex digits: "Hi" gives "00480069", and
        /// an empty string gives "".
        /// </summary>
        public string convertHexa(string strmsg)
        {
            string strret = "";
            char[] arr = strmsg.ToCharArray();
            for (long i = 0; i <= arr.Length - 1; i++)
            {
                // Prefixing "0000" and keeping the last four characters left-pads the hex: 'A'
                // gives "41", then "000041", and finally "0041".
                strret += ("0000" + System.Convert.ToInt32(arr[i]).ToString("X")).Substring(("0000" + System.Convert.ToInt32(arr[i]).ToString("X")).Length - 4, 4);
            }
            return strret;
        }
    }
}
