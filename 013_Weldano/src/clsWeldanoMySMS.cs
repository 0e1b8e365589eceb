/*
 * Sends text messages through an HTTP SMS gateway whose host comes from Weldano.sms.GatewayHost.
 * Each of the four public methods builds a form-encoded body from the user, password, mobile
 * numbers and message text, and may add a sender id and a schedule time. It posts that body to the
 * gateway's sendsms.jsp endpoint and turns the reply into a status string. The methods share no
 * state and can be called in any order. A failure inside the request is returned as the
 * exception's message rather than thrown.
 */
using ClassLibrary1;
using System;
using System.Linq;
using System.Net;
using System.IO;
namespace Weldano
{
    /// <summary>
    /// Holds no fields, so one instance can serve any number of calls.
    /// </summary>
    public class clsWeldanoMySMS
    {
        /// <summary>
        /// Sends with both a sender id and a schedule time. On success it returns "Message Sent
        /// Successfully.", while the other three methods return "OK", so callers that check the
        /// result must match the method they called.
        /// </summary>
        public string SendSMS_DateSendorId(string mobiles, string sms, string user, string password, DateTime scheduletime, string senderid)
        {
            // Ampersands are removed from the text before encoding, so "Tom & Jerry" goes out as
            // "Tom  Jerry" with two spaces. A null sms throws here, before the try block, so that
            // exception reaches the caller instead of being returned as text.
            if (sms.Contains('&'))
            {
                sms = sms.Replace("&", "");
            }
            string replacedContect = sms;
            string str = null;
            string SmsLink = null;
            // Uses a 24-hour clock, so 3:05 PM is sent as 15:05:00 in the time part. The DateTime
            // is formatted exactly as given, with no time-zone conversion.
            string Sch_time = scheduletime.ToString("yyyy-MM-dd HH:mm:ss");
            SmsLink = "http://" + Weldano.sms.GatewayHost + "//api//sendsms.jsp?";
            // Each value is URL-encoded so that spaces, plus signs and other reserved characters
            // in the message or credentials survive form decoding on the gateway.
            str = "user=" + WebUtility.UrlEncode(user) + "&password=" + WebUtility.UrlEncode(password) + "&mobiles=" + WebUtility.UrlEncode(mobiles) + "&sms=" + WebUtility.UrlEncode(replacedContect);
            // Only the exact empty string leaves the sender id out; any other value, including
            // null, adds the senderid field.
            if (senderid != "")
            {
                str = str + "&senderid=" + WebUtility.UrlEncode(senderid);
            }
            // ToString always returns a string, so this test always passes and the scheduletime
            // field is always sent.
            if (Sch_time != null)
            {
                str = str + "&scheduletime=" + WebUtility.UrlEncode(Sch_time);
            }
            HttpWebRequest objRequest = null;
            HttpWebResponse objResponse = null;
            StreamWriter objWriter = null;
            StreamReader objReader = null;
            string readresult, actualresult = null;
            try
            {
                objRequest = (HttpWebRequest)WebRequest.Create(SmsLink);
                objRequest.Method = "POST";
                objRequest.ContentType = "application/x-www-form-urlencoded";
                // The writer is flushed and closed before GetResponse is called, so the whole body
                // has been written to the request stream by the time the reply is requested.
                objWriter = new StreamWriter(objRequest.GetRequestStream());
                objWriter.Write(str);
                objWriter.Flush();
                objWriter.Close();
                // GetResponse throws a WebException for error HTTP statuses and for network
                // failures, and the catch block below turns that into a returned message.
                objResponse = (HttpWebResponse)objRequest.GetResponse();
                objReader = new StreamReader(objResponse.GetResponseStream());
                readresult = objReader.ReadToEnd();
                objReader.Close();
                // Success is judged only by whether the reply text contains "<error>"; any other
                // reply, including an empty one, counts as sent.
                if (!readresult.Contains("<error>"))
                {
                    actualresult = "Message Sent Successfully.";
                }
                else
                {
                    actualresult = "Message not sent Successfully.";
                }
                return actualresult;
            }
            catch (Exception ex)
            {
                // Returns the exception's text instead of rethrowing, so a caller always gets a
                // string and must compare it against the known status strings to tell the outcomes
                // apart.
                return ex.Message;
            }
            finally
            {
                // Closes the writer and reader again in case an exception stopped the normal path;
                // closing a stream that is already closed has no effect.
                if (objWriter != null)
                {
                    objWriter.Close();
                }
                if (objReader != null)
                {
                    objReader.Close();
                }
                objRequest = null;
                objResponse = null;
            }
        }

        /// <summary>
        /// Sends immediately with an optional sender id and no schedule time; on success it returns
        /// "OK".
        /// </summary>
        public string SendSMS_WithSenderId(string mobiles, string sms, string user, string password, string senderid)
        {
            if (sms.Contains('&'))
            {
                sms = sms.Replace("&", "");
            }
            string replacedContect = sms;
            string str = null;
            string SmsLink = null;
            SmsLink = "http://" + Weldano.sms.GatewayHost + "//api//sendsms.jsp?";
            str = "user=" + WebUtility.UrlEncode(user) + "&password=" + WebUtility.UrlEncode(password) + "&mobiles=" + WebUtility.UrlEncode(mobiles) + "&sms=" + WebUtility.UrlEncode(replacedContect);
            // As in the scheduled variant, only an empty string leaves out the senderid field.
            if (senderid != "")
            {
                str = str + "&senderid=" + WebUtility.UrlEncode(senderid);
            }
            HttpWebRequest objRequest = null;
            HttpWebResponse objResponse = null;
            StreamWriter objWriter = null;
            StreamReader objReader = null;
            try
            {
                string readresult = null;
                objRequest = (HttpWebRequest)WebRequest.Create(SmsLink);
                objRequest.Method = "POST";
                objRequest.ContentType = "application/x-www-form-urlencoded";
                objWriter = new StreamWriter(objRequest.GetRequestStream());
                objWriter.Write(str);
                objWriter.Flush();
                objWriter.Close();
                objResponse = (HttpWebResponse)objRequest.GetResponse();
                objReader = new StreamReader(objResponse.GetResponseStream());
                readresult = objReader.ReadToEnd();
                objReader.Close();
                // Maps the gateway's reply to one of two fixed strings, so the raw reply text
                // never reaches the caller.
                if (readresult.Contains("<error>"))
                {
                    readresult = "Message not sent Successfully.";
                }
                else
                {
                    readresult = "OK";
                }
                return readresult;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            finally
            {
                if (objWriter != null)
                {
                    objWriter.Close();
                }
                if (objReader != null)
                {
                    objReader.Close();
                }
                objRequest = null;
                objResponse = null;
            }
        }

        /// <summary>
        /// Sends at a scheduled time with no sender id field; the time is formatted the same way as
        /// in SendSMS_DateSendorId.
        /// </summary>
        public string SendSMS_WithDate(string mobiles, string sms, string user, string password, DateTime scheduletime)
        {
            if (sms.Contains('&'))
            {
                sms = sms.Replace("&", "");
            }
            string replacedContect = sms;
            string str = null;
            string SmsLink = null;
            string Sch_time = scheduletime.ToString("yyyy-MM-dd HH:mm:ss");
            SmsLink = "http://" + Weldano.sms.GatewayHost + "//api//sendsms.jsp?";
            str = "user=" + WebUtility.UrlEncode(user) + "&password=" + WebUtility.UrlEncode(password) + "&mobiles=" + WebUtility.UrlEncode(mobiles) + "&sms=" + WebUtility.UrlEncode(replacedContect);
            // The formatted time is never null, so every call from this method includes
            // scheduletime.
            if (Sch_time != null)
            {
                str = str + "&scheduletime=" + WebUtility.UrlEncode(Sch_time);
            }
            HttpWebRequest objRequest = null;
            HttpWebResponse objResponse = null;
            StreamWriter objWriter = null;
            StreamReader objReader = null;
            try
            {
                string readresult = null;
                objRequest = (HttpWebRequest)WebRequest.Create(SmsLink);
                objRequest.Method = "POST";
                objRequest.ContentType = "application/x-www-form-urlencoded";
                objWriter = new StreamWriter(objRequest.GetRequestStream());
                objWriter.Write(str);
                objWriter.Flush();
                objWriter.Close();
                objResponse = (HttpWebResponse)objRequest.GetResponse();
                objReader = new StreamReader(objResponse.GetResponseStream());
                readresult = objReader.ReadToEnd();
                objReader.Close();
                // A reply containing "<error>" gives "Message not sent Successfully."; any other
                // reply gives "OK".
                if (readresult.Contains("<error>"))
                {
                    readresult = "Message not sent Successfully.";
                }
                else
                {
                    readresult = "OK";
                }
                return readresult;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            finally
            {
                if (objWriter != null)
                {
                    objWriter.Close();
                }
                if (objReader != null)
                {
                    objReader.Close();
                }
                objRequest = null;
                objResponse = null;
            }
        }

        /// <summary>
        /// The simplest variant: only user, password, mobiles and sms are posted, with neither a
        /// sender id nor a schedule time.
        /// </summary>
        public string SendSMS(string mobiles, string sms, string user, string password)
        {

            // The same ampersand removal as in the other methods, and it also runs outside the try
            // block.
            if (sms.Contains('&'))
            {
                sms = sms.Replace("&", "");
            }
            string replacedContect = sms;
            string str = null;
            string SmsLink = null;
            SmsLink = "http://" + Weldano.sms.GatewayHost + "//api//sendsms.jsp?";
            str = "user=" + WebUtility.UrlEncode(user) + "&password=" + WebUtility.UrlEncode(password) + "&mobiles=" + WebUtility.UrlEncode(mobiles) + "&sms=" + WebUtility.UrlEncode(replacedContect);
            HttpWebRequest objRequest = null;
            HttpWebResponse objResponse = null;
            StreamWriter objWriter = null;
            StreamReader objReader = null;
            try
            {
                string readresult = null;
                objRequest = (HttpWebRequest)WebRequest.Create(SmsLink);
                objRequest.Method = "POST";
                objRequest.ContentType = "application/x-www-form-urlencoded";
                objWriter = new StreamWriter(objRequest.GetRequestStream());
                objWriter.Write(str);
                objWriter.Flush();
                objWriter.Close();
                objResponse = (HttpWebResponse)objRequest.GetResponse();
                objReader = new StreamReader(objResponse.GetResponseStream());
                readresult = objReader.ReadToEnd();
                objReader.Close();
                // Uses the same "<error>" test as the other variants, so a reply with no error tag
                // is reported as "OK".
                if (readresult.Contains("<error>"))
                {
                    readresult = "Message not sent Successfully.";
                }
                else
                {
                    readresult = "OK";
                }

                return readresult;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            finally
            {
                // This cleanup matches the other methods; the response object is only released by
                // setting its reference to null.
                if (objWriter != null)
                {
                    objWriter.Close();
                }
                if (objReader != null)
                {
                    objReader.Close();
                }
                objRequest = null;
                objResponse = null;
            }
        }
    }
}
