/*
 * Sends HTTP requests to outside web services and reads and writes e-way bill records and sales or
 * outstanding reports in MySQL. The web methods build a request, write any body, and return the
 * response text. In print mode they save the response bytes as a PDF and open it. On an exception
 * they show a message box and return the exception message in place of the response. The database
 * methods share the instance fields objCmp, localcn, cn and LogMessage, and each call reassigns
 * its connection field before running its commands.
 */
#region NameSpaces

using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using MySql.Data.MySqlClient;
using System.Net;
using System.Net.Security;
using System.Data.Common;



using ABM6_Item.DataLayer;


using LorraTor;

using ABM6_Voucher.Defination;
using ABM6_Account.Defination;

using ABM6_Reference.Defination;

using ABM6_Invoice.Defination;


using Weldano;
#endregion

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Posts postData as a UTF-8 form-encoded body using the current Windows credentials. When
        /// strtype is exactly "PRINT" (case-sensitive), the response is saved as
        /// "&lt;strbillno&gt;.pdf", opened, and an empty string is returned. Any other strtype
        /// returns the response body as text.
        /// </summary>
        public string webPostMethod(string postData, string URL,string strtype,string strbillno)
        {
            // Declared before the try so the catch block can close a response that was already
            // received when a later step threw.
            WebResponse response = null;
            try
            {
                string strResult="";

                HttpWebRequest httpWReq = (HttpWebRequest)WebRequest.Create(URL);
                httpWReq.Method = "POST";
                httpWReq.ContentType = "application/x-www-form-urlencoded";
                httpWReq.Accept = "/";
                httpWReq.Credentials = CredentialCache.DefaultCredentials;
                httpWReq.UserAgent =
                            "Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 7.1; Trident/5.0)";

                // ContentLength must be the byte count, not the character count: "a=é" has 3
                // characters but encodes to 4 UTF-8 bytes.
                byte[] data = System.Text.Encoding.UTF8.GetBytes(postData);
                httpWReq.ContentLength = data.Length;
                // The body has to be written and its stream closed before GetResponse, which is
                // the call that sends the request and waits for the reply.
                Stream stream = httpWReq.GetRequestStream();
                stream.Write(data, 0, data.Length);
                stream.Close();

                // Get response from Web server 
                response = httpWReq.GetResponse();
                stream = response.GetResponseStream();
                if (strtype == "PRINT")
                {
                    // The default folder sits under the application's start directory and ends
                    // with a backslash. A non-null oGlobal.EwayPath replaces it and is joined
                    // directly to the bill number, so it needs its own trailing separator:
                    // "C:\Eway\" with bill "123" gives "C:\Eway\123.pdf".
                    string strpath = Application.StartupPath + "\\EwayBill\\";
                    if (oGlobal.EwayPath != null)
                    {
                        strpath = oGlobal.EwayPath;
                    }
                    string savePath = strpath + strbillno + ".pdf";
                    BinaryReader bs1 = new BinaryReader(stream);
                    // Reads as many bytes as the server declared in the Content-Length header,
                    // cast to int.
                    byte[] files = bs1.ReadBytes((int)response.ContentLength);

                    // WriteAllBytes replaces an existing file of the same name, so printing the
                    // same bill again overwrites the earlier PDF.
                    File.WriteAllBytes(savePath, files);

                    // Hands the saved path to the shell so the PDF opens in whichever program is
                    // associated with .pdf files.
                    System.Diagnostics.Process.Start(savePath);
                }
                else
                {
                    StreamReader reader = new StreamReader(stream);
                    strResult = reader.ReadToEnd();
                    reader.Close();
                }


                // The print branch never wraps the stream in a reader, so the stream is closed
                // here. Closing the response then releases the connection for reuse.
                stream.Close();
                response.Close();

                return strResult;
            }
            catch (Exception ex)
            {
                // After showing the message, the method returns it as its result, so callers
                // receive error text in the same string they would parse as a response.
                if (response != null) response.Close();
                MessageBox.Show(ex.Message);
                return ex.Message;
            }
        }


        /// <summary>
        /// Sends a GET to URL and returns the whole response body as text, or the exception message
        /// after showing it.
        /// </summary>
        public string webGetMethod(string URL)
        {
            try
            {
                string strResult = "";
                                
                HttpWebRequest httpWReq = (HttpWebRequest)WebRequest.Create(URL);
                httpWReq.Method = "GET";
                httpWReq.Credentials = CredentialCache.DefaultCredentials;
                httpWReq.UserAgent =
                            "Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 7.1; Trident/5.0)";
                httpWReq.Accept = "/";

                // Besides the server credentials, the default Windows credentials are also given
                // to the proxy, so a proxy that asks for Windows authentication can pass the
                // request on.
                httpWReq.UseDefaultCredentials = true;
                httpWReq.Proxy.Credentials = CredentialCache.DefaultCredentials;

                // A GET sends no body; this only sets the Content-Type header.
                httpWReq.ContentType = "application/x-www-form-urlencoded";

                WebResponse response = httpWReq.GetResponse();
                StreamReader reader = new StreamReader(response.GetResponseStream());
                strResult = reader.ReadToEnd();
                
                // Closing the reader also closes the response stream it wraps.
                reader.Close();
                return strResult;

            }

            catch (Exception ex)
            {
               
                MessageBox.Show(ex.Message);
                return ex.Message;
            }
        }

        /// <summary>
        /// Empty strings select defaults: URL becomes the print endpoint built from oGlobal values,
        /// strMethod becomes "POST", and strcontentType becomes "application/json". When StrType is
        /// exactly "Print", the response is saved as "&lt;InvoiceNo&gt;.pdf" in the root of drive
        /// D, opened, sent to print, and an empty string is returned. Any other StrType returns the
        /// body text.
        /// </summary>
        public string webPostMethod1(string postData, string URL, string StrType, string strcontentType, string strMethod, string InvoiceNo)
        {
            try
            {
                if (URL == "")
                {
                    // The query string carries oGlobal.TaxproaspId, oGlobal.Taxproasppassword and
                    // oGlobal.GSTNo as the aspid, password and gstin parameters.
                    URL = "https://api.taxprogsp.co.in/aspapi/v1.0/printewb?&aspid=" + oGlobal.TaxproaspId +
                        "&password=" + oGlobal.Taxproasppassword + "&gstin="+oGlobal.GSTNo;
                }

                if (strMethod == "")
                {
                    strMethod = "POST";
                }

                if (strcontentType == "")
                {
                    strcontentType = "application/json";
                }

                string strResult="";
                 


                HttpWebRequest httpWReq = (HttpWebRequest)WebRequest.Create(URL);
                httpWReq.Method = strMethod;
                httpWReq.ContentType = strcontentType;

                // The writer is flushed and closed before GetResponse, because the body must be
                // complete before the request goes out. The using block's dispose at the end
                // repeats that close, which StreamWriter permits.
                using (var streamWriter = new StreamWriter(httpWReq.GetRequestStream()))
                {
                    string json = postData;

                    streamWriter.Write(json);
                    streamWriter.Flush();
                    streamWriter.Close();
                    // Get response from Web server 
                    HttpWebResponse httpResponse = (HttpWebResponse)httpWReq.GetResponse();
                    string ss = httpResponse.ContentType;

                    Stream stream = httpResponse.GetResponseStream();


                    // This check is case-sensitive and spelled "Print", unlike the "PRINT" check
                    // in webPostMethod, so a caller must pass the spelling each method expects.
                    if (StrType == "Print")
                    {
                        BinaryReader bs1 = new BinaryReader(stream);
                        byte[] files = bs1.ReadBytes((int)httpResponse.ContentLength);


                        string savePath = @"D:\";

                        savePath = savePath + InvoiceNo + ".pdf";
                        File.WriteAllBytes(savePath, files);

                        System.Diagnostics.Process.Start(savePath);
                        // The earlier Process.Start opens the file for viewing. This second
                        // process uses the "Print" verb to ask the associated program to print it,
                        // so both actions happen.
                        ProcessStartInfo info
                            = new ProcessStartInfo(savePath);
                        info.Verb = "Print";
                        Process p = new Process();
                        p.StartInfo = info;
                        p.Start();
                    }
                    else
                    {
                        // Only this branch assigns strResult, which is why the print path returns
                        // an empty string.
                        StreamReader reader = new StreamReader(stream);
                        strResult = reader.ReadToEnd();
                    }

                }
                return strResult;


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return ex.Message;
            }
        }

        /// <summary>
        /// Sends a GET that declares a JSON content type and uses default credentials on both the
        /// request and its proxy. Returns the body text, or the exception message after showing it.
        /// </summary>
        public string webGETMethod_Invoice(string URL)
        {
            try
            {

                string url1 = URL;
                System.Net.WebRequest req = System.Net.WebRequest.Create(url1);

                req.Method = "GET";
                // ServicePointManager.SecurityProtocol is a static, process-wide setting. It is
                // set here before GetResponse so this request's TLS handshake may use 1.2 or 1.1,
                // and the setting stays in force for every later connection in the process.
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12 | System.Net.SecurityProtocolType.Tls11;
                req.ContentType = "application/json; charset=utf-8";

                req.Credentials = CredentialCache.DefaultCredentials;
                req.UseDefaultCredentials = true;
                req.Proxy.Credentials = CredentialCache.DefaultCredentials;


                System.Net.WebResponse resp = req.GetResponse();
                System.IO.Stream stream = resp.GetResponseStream();
                System.IO.StreamReader sr = new System.IO.StreamReader(stream);
                string strr = sr.ReadToEnd();
                
                return strr;
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message);
                return ex.Message;
            }
        }



        /// <summary>
        /// Posts PostData as a UTF-8 JSON body and returns the response text. It sets no
        /// credentials or protocol itself, so it uses whatever process-wide SecurityProtocol was
        /// last set, for example by webGETMethod_Invoice.
        /// </summary>
        public string webPostMethod_Invoice(string URL,string PostData)
        {
            try
            {
                
                string url1 = URL;
                System.Net.WebRequest req = System.Net.WebRequest.Create(url1);

                req.Method = "POST";
                req.ContentType = "application/json; charset=utf-8";

                // POST
                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(PostData);
                // The request stream is written and closed before GetResponse, so the full body is
                // sent before the reply is awaited.
                System.IO.Stream os = req.GetRequestStream();
                os.Write(bytes, 0, bytes.Length);
                os.Close();

                System.Net.WebResponse resp = req.GetResponse();
                System.IO.Stream stream = resp.GetResponseStream();
                System.IO.StreamReader sr = new System.IO.StreamReader(stream);
                string strr = sr.ReadToEnd();

                return strr;
            }
            catch (Exception ex)
            {
                
                MessageBox.Show(ex.Message);
                return ex.Message;
            }
        }


        /// <summary>
        /// Returns the e-way flag of company master rows that the query selects. The result is the
        /// stored flag text of the last such row, or "N" when no row matches or any exception
        /// occurs.
        /// </summary>
        public string validate_ewaybill()
        {
            try
            {

                localcn = objCmp.LocalConnectForReader();
                string strselect = "";
                string strewayflag = "N";

                strselect = " select * from cmp_master where cm_ewayflag = 'Y'";

                MySqlCommand cmd1 = new MySqlCommand(strselect, localcn);



                MySqlDataReader sqlReader = cmd1.ExecuteReader();

                while (sqlReader.Read())
                {
                    // A DBNull column value converts to an empty string, so the second test skips
                    // it as well as a blank flag.
                    if (sqlReader["cm_ewayflag"] != null && sqlReader["cm_ewayflag"].ToString() != "" )
                    {
                        strewayflag = sqlReader["cm_ewayflag"].ToString();
                    }
                }
                sqlReader.Close();

                return strewayflag;


            }
            catch (Exception ex)
            {
                return "N";
            }
        }

        /// <summary>
        /// Counts e-way history rows whose type is not ACCESSTOKEN. Rows with a NULL e_type are
        /// also left out, because NOT IN against NULL is never true. Any exception, including a
        /// count too large for int.Parse, returns 0, the same as an empty table.
        /// </summary>
        public int get_ewaybill_count()
        {
            try
            {
                localcn = objCmp.LocalConnectForReader();
                string strselect = "";

                strselect = "SELECT   count(*) from ewayaapi_manager where  e_type not in ('ACCESSTOKEN');";
                MySqlCommand cmd1 = new MySqlCommand(strselect, localcn);

                int fileExists = int.Parse(cmd1.ExecuteScalar().ToString());

                return fileExists;


            }
            catch (Exception ex)
            {
                return 0;
            }
        }

        /// <summary>
        /// Convert.ToString(object) gives an empty string for null, so null properties are stored
        /// as empty text rather than SQL NULL. Numbers are formatted with the current culture.
        /// </summary>
        private static string ToSqlText(object value)
        {
            return Convert.ToString(value);
        }

        /// <summary>
        /// Inserts one ewayaapi_manager row per list item, all on the same connection and outside
        /// any transaction. If one insert fails, rows already inserted stay, the remaining items
        /// are skipped, and the error is shown and logged. An empty list inserts nothing.
        /// </summary>
        public void save_manager_new(List<server_manager> objlstmanager)
        {
            try
            {
                localcn = objCmp.LocalConnectForReader();
                for (int i = 0; i < objlstmanager.Count; i++)
                {
                    server_manager objmanager = objlstmanager[i];

                    string StrSql = " INSERT INTO ewayaapi_manager (";
                    StrSql += " e_type  ,  ";
                    StrSql += " e_entrydate ,  ";
                    StrSql += " e_fromgstno ,  ";
                    StrSql += " e_fromname  ,  ";
                    StrSql += " e_status  ,  ";
                    StrSql += " e_apiresponse   ,  ";
                    StrSql += " e_clientname  ,  ";
                    StrSql += " e_clientcode  ,  ";
                    StrSql += " e_action  ,  ";
                    StrSql += " e_billno   ,  ";
                    StrSql += " e_billdate  ,  ";
                    StrSql += " e_custgstno ,  ";
                    StrSql += " e_custname  ,  ";
                    StrSql += " e_frompincode   ,  ";
                    StrSql += " e_topincode ,  ";
                    StrSql += " e_distance,  ";
                    StrSql += " e_billamt  ";

                    StrSql += " ) VALUES ";
                    StrSql += "(";
                    StrSql += "@type,";
                    StrSql += "@entrydate,";
                    StrSql += "@fromgstno,";
                    StrSql += "@fromname,";
                    StrSql += "@status,";
                    // e_apiresponse is always written as an empty string literal; no value from
                    // objmanager is bound to it.
                    StrSql += "'" + "" + "',";
                    StrSql += "@clientname,";
                    StrSql += "@clientcode,";
                    StrSql += "@action,";
                    StrSql += "@billno,";
                    StrSql += "@billdate,";
                    StrSql += "@custgstno,";
                    StrSql += "@custname,";
                    StrSql += "@frompincode,";
                    StrSql += "@topincode,";
                    StrSql += "@distance,";
                    StrSql += "@billamt );";

                    MySqlCommand cmd200 = new MySqlCommand(StrSql, localcn);
                    cmd200.Parameters.AddWithValue("@type", ToSqlText(objmanager.type__e_type));
                    // Dates are sent as text in "yyyy-MM-dd HH:mm:ss" form, with HH as a 24-hour
                    // clock, so 3 PM is written as 15.
                    cmd200.Parameters.AddWithValue("@entrydate", objmanager.entrydate__e_entrydate.ToString("yyyy-MM-dd HH:mm:ss"));
                    cmd200.Parameters.AddWithValue("@fromgstno", ToSqlText(objmanager.fromgstno__e_fromgstno));
                    cmd200.Parameters.AddWithValue("@fromname", ToSqlText(objmanager.fromname__e_fromname));
                    cmd200.Parameters.AddWithValue("@status", ToSqlText(objmanager.status__e_status));
                    cmd200.Parameters.AddWithValue("@clientname", ToSqlText(objmanager.clientname__e_clientname));
                    cmd200.Parameters.AddWithValue("@clientcode", ToSqlText(objmanager.clientcode__e_clientcode));
                    cmd200.Parameters.AddWithValue("@action", ToSqlText(objmanager.action__e_action));
                    cmd200.Parameters.AddWithValue("@billno", ToSqlText(objmanager.billno__e_billno));
                    cmd200.Parameters.AddWithValue("@billdate", objmanager.billdate__e_billdate.ToString("yyyy-MM-dd HH:mm:ss"));
                    cmd200.Parameters.AddWithValue("@custgstno", ToSqlText(objmanager.custgstno__e_custgstno));
                    cmd200.Parameters.AddWithValue("@custname", ToSqlText(objmanager.custname__e_custname));
                    cmd200.Parameters.AddWithValue("@frompincode", ToSqlText(objmanager.frompincode__e_frompincode));
                    cmd200.Parameters.AddWithValue("@topincode", ToSqlText(objmanager.topincode__e_topincode));
                    cmd200.Parameters.AddWithValue("@distance", ToSqlText(objmanager.distance__e_distance));
                    cmd200.Parameters.AddWithValue("@billamt", ToSqlText(objmanager.billamt__e_billamt));

                    cmd200.ExecuteNonQuery();

                }
               
            }
            catch (Exception ex)
            {
                // Produces text such as "Err ~ InvoiceDL ~  save_manager_new()  :   <message>
                // Source : <source>". GetType().Name gives the runtime type's name.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Inserts one ewayaapi_errorlog row per item. e_entrydate is the local time at insert
        /// rather than a value from the item, and the bill date keeps only its date part. An
        /// exception stops the loop at the failing item and is discarded without any message or
        /// log.
        /// </summary>
        public void save_error_new(List<server_error> objlsterror)
        {
            try
            {
                localcn = objCmp.LocalConnectForReader();
                for (int i=0; i < objlsterror.Count;i++)
                {
                    string StrSql = " INSERT INTO ewayaapi_errorlog (e_entrydate    ,  e_type  ,  e_fromgstno ,  e_fromname  ,  e_togstno  ,  e_toname  ,  e_billno   ,  e_billdate  ,  e_apierror  , e_error) VALUES ";
                    StrSql += "(";
                    StrSql += "@entrydate,";
                    StrSql += "@type,";
                    StrSql += "@fromgstno,";
                    StrSql += "@fromname,";
                    StrSql += "@togstno,";
                    StrSql += "@toname,";
                    StrSql += "@billno,";
                    StrSql += "@billdate,";
                    StrSql += "@apierror,";
                    StrSql += "@error );";

                    MySqlCommand cmd200 = new MySqlCommand(StrSql, localcn);
                    cmd200.Parameters.AddWithValue("@entrydate", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    cmd200.Parameters.AddWithValue("@type", ToSqlText(objlsterror[i].type__e_type));
                    cmd200.Parameters.AddWithValue("@fromgstno", ToSqlText(objlsterror[i].fromgstno__e_fromgstno));
                    cmd200.Parameters.AddWithValue("@fromname", ToSqlText(objlsterror[i].fromname__e_fromname));
                    cmd200.Parameters.AddWithValue("@togstno", ToSqlText(objlsterror[i].togstno__e_togstno));
                    cmd200.Parameters.AddWithValue("@toname", ToSqlText(objlsterror[i].toname__e_toname));
                    cmd200.Parameters.AddWithValue("@billno", ToSqlText(objlsterror[i].billno__e_billno));
                    cmd200.Parameters.AddWithValue("@billdate", objlsterror[i].billdate__e_billdate.ToString("yyyy-MM-dd"));
                    cmd200.Parameters.AddWithValue("@apierror", ToSqlText(objlsterror[i].apierror__e_apierror));
                    cmd200.Parameters.AddWithValue("@error", ToSqlText(objlsterror[i].error__e_error));

                    cmd200.ExecuteNonQuery();

                }

            }
            catch (Exception ex)
            {
            
            }
        }

        /// <summary>
        /// Returns history rows other than ACCESSTOKEN whose entry date falls within the filter
        /// range, or null on any exception. PaidType "A" means every status, and any other value
        /// must match e_status exactly. A null PaidType still adds the status clause, which then
        /// matches no row. A null or empty Type means every type.
        /// </summary>
        public DataTable Read_Ewayhistory( Filter ObjFilter)
        {
            try
            {
                localcn = objCmp.LocalConnectForReader();
                DataTable Dt = new DataTable();
                string StrSql = "";
                StrSql = "select * From ewayaapi_manager where   e_type not in ('ACCESSTOKEN') " ;

                // The SQL clause and its parameter are added under identical conditions. They must
                // stay in step, because a placeholder with no value, or a value with no
                // placeholder, makes the command fail.
                if(ObjFilter.PaidType != "A")
                    StrSql += " and e_status = @status  ";

                if (ObjFilter.Type != null && ObjFilter.Type != "" )
                    StrSql += " and e_type = @type  ";

                // date() drops the time part and BETWEEN includes both ends. A From and To on the
                // same day therefore return every row from that whole day.
                StrSql += "  and date(e_entrydate) BETWEEN ('" + ObjFilter.FromDate.ToString("yyyy-MM-dd") + "') and  ('" + ObjFilter.ToDate.ToString("yyyy-MM-dd") + "')";
                MySqlDataAdapter DaEWAYHISTORY = new MySqlDataAdapter(StrSql, localcn);

                if (ObjFilter.PaidType != "A")
                    DaEWAYHISTORY.SelectCommand.Parameters.AddWithValue("@status", ObjFilter.PaidType);

                if (ObjFilter.Type != null && ObjFilter.Type != "")
                    DaEWAYHISTORY.SelectCommand.Parameters.AddWithValue("@type", ObjFilter.Type);

                DaEWAYHISTORY.Fill(Dt);
                return Dt;

            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Appends rows to the caller's dtsales, since Fill adds to a table rather than replacing
        /// it. Each row is one item and rate with summed pieces and metres: two lines of one item
        /// at rate 100 with 5 and 3 pieces give one row of 8. An ItemId or CustId of 0 or less
        /// applies no filter on that field.
        /// </summary>
        public void ReadAll_CustomerwiseItem_DataTable_History(Filter ObjFilter, ref DataTable dtsales)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string MyStrSql = "";
                string FromDate = ObjFilter.FromDate.ToString("yyyy/MM/dd");
                string ToDate = ObjFilter.ToDate.ToString("yyyy/MM/dd");

                MyStrSql += "  select IM_InvoiceNo,date(IM_Date) BillDate,sum(IT_Pcs) IT_Pcs,sum(IT_Mtrs) IT_Mtrs,IT_Rate,IT_Mrp,IM_ItemName ItemName    " + Environment.NewLine;
                MyStrSql += " from invoice_master IM,invoice_transaction IT ,items I  " + Environment.NewLine;
                MyStrSql += " where IM.IM_Id = IT.IT_Id and IT.IT_ItemId = I.IM_ItemId" + Environment.NewLine;

                if( ObjFilter.ItemId > 0)
                    MyStrSql += " and IT.IT_ItemId = " + ObjFilter.ItemId   + " " + Environment.NewLine;

                if (ObjFilter.CustId > 0)
                    MyStrSql += " and IM.IM_CustId = " + ObjFilter.CustId + " " + Environment.NewLine;

                MyStrSql += "  group by IT_ItemId,IT.IT_Rate  " + Environment.NewLine;
                MyStrSql += " order by IM_Date Desc; " + Environment.NewLine;


                MySqlDataAdapter myAdapter = new MySqlDataAdapter(MyStrSql, cn);
                myAdapter.Fill(dtsales);
                

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills three tables from one filter. dt1 holds invoices without the SR prefix that still
        /// have an amount pending. dt2 holds, per account, receipt vouchers minus referenced
        /// receipts. dt3 holds the same calculation for SR entries. A CustId above 0 limits all
        /// three queries to that account. An exception stops the remaining queries, leaving the
        /// later tables as they were passed in.
        /// </summary>
        public void ReadAll_CustomerwiseOutstanding_DataTable_History(Filter ObjFilter, ref DataTable dt1, ref DataTable dt2, ref DataTable dt3)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string MyStrSql = "";
                string FromDate = ObjFilter.FromDate.ToString("yyyy/MM/dd");
                string ToDate = ObjFilter.ToDate.ToString("yyyy/MM/dd");

                // Pending is bill minus GR minus net amounts. Bill 1000, GR 100 and net 600 give
                // 300 and the row is kept by the filter below; with net 900 it gives 0 and the row
                // is excluded.
                MyStrSql += " select IM.IM_BillAmt,IM_GrAmt,IM_NetAMT,(IM_BillAmt-IM_GrAmt-IM_NetAMT) Pending ,IM.IM_Id,IM.IM_CustId,IM.IM_InvoiceNo,IM.IM_Date  " + Environment.NewLine;
                MyStrSql += "  from  invoice_master IM  " + Environment.NewLine;
                MyStrSql += "  WHERE  IM.IM_Prefix != 'SR'   " + Environment.NewLine;

                if (ObjFilter.CustId > 0)
                    MyStrSql += " and IM.IM_CustId = " + ObjFilter.CustId + " " + Environment.NewLine;

                MyStrSql += " and  (IM_BillAmt-IM_GrAmt-IM_NetAMT) > 0 ";

                MyStrSql += "  ORDER BY IM.IM_Date desc, IM.IM_InvoiceNo desc " + Environment.NewLine;

                MySqlDataAdapter myAdapter = new MySqlDataAdapter(MyStrSql, cn);
                myAdapter.Fill(dt1);

                // The left join keeps accounts that have vouchers but no matching references, and
                // ifnull turns their missing total into 0. Vouchers totalling 500 with no
                // references give 500 pending.
                MyStrSql = " select (V.VchAmt  - ifnull(R1.TotalRcvd,0)) Pending from ( " + Environment.NewLine;

                MyStrSql += " select Sum(V_Amt) VchAmt,V_AccId  from vouchers " + Environment.NewLine;
                MyStrSql += "  where V_EntryType = 'RCPT'   " + Environment.NewLine;
                if (ObjFilter.CustId > 0)
                    MyStrSql += " and  V_AccId = " + ObjFilter.CustId + " " + Environment.NewLine;

                MyStrSql += "  Group by V_AccId) V " + Environment.NewLine;

                MyStrSql += " left join  " + Environment.NewLine;

                MyStrSql += " (select Sum(R_Amt) TotalRcvd,R_AccId  from reference " + Environment.NewLine;
                MyStrSql += "  where R_Type = 'RCPT'  " + Environment.NewLine;
                if (ObjFilter.CustId > 0)
                    MyStrSql += " and  R_AccId = " + ObjFilter.CustId + " " + Environment.NewLine;

                MyStrSql += "  Group by R_AccId) R1 " + Environment.NewLine;

                MyStrSql += " on V.V_AccId = R1.R_AccId " + Environment.NewLine;

                myAdapter = new MySqlDataAdapter(MyStrSql, cn);
                myAdapter.Fill(dt2);

                // Same as the dt2 query but for entries of type 'SR' in both vouchers and
                // reference.
                MyStrSql = " select (V.VchAmt  - ifnull(R1.TotalRcvd,0)) Pending from ( " + Environment.NewLine;

                MyStrSql += " select Sum(V_Amt) VchAmt,V_AccId  from vouchers " + Environment.NewLine;
                MyStrSql += "  where V_EntryType = 'SR'   " + Environment.NewLine;
                if (ObjFilter.CustId > 0)
                    MyStrSql += " and  V_AccId = " + ObjFilter.CustId + " " + Environment.NewLine;

                MyStrSql += "  Group by V_AccId) V " + Environment.NewLine;

                MyStrSql += " left join  " + Environment.NewLine;

                MyStrSql += " (select Sum(R_Amt) TotalRcvd,R_AccId  from reference " + Environment.NewLine;
                MyStrSql += "  where R_Type = 'SR'  " + Environment.NewLine;
                if (ObjFilter.CustId > 0)
                    MyStrSql += " and  R_AccId = " + ObjFilter.CustId + " " + Environment.NewLine;

                MyStrSql += "  Group by R_AccId) R1 " + Environment.NewLine;

                MyStrSql += " on V.V_AccId = R1.R_AccId " + Environment.NewLine;

                myAdapter = new MySqlDataAdapter(MyStrSql, cn);
                myAdapter.Fill(dt3);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens a connection to the DBName database and looks up the invoice matching the given
        /// number, prefix and tax type, with suffix 'T' in objCmp.CurrentYear. It then loads only
        /// that row's Id, MacId and RecordId into a new Invoice. With no match, InvId stays 0 and
        /// the returned Invoice's fields are not set from any row. Any exception is shown, logged
        /// and returns null.
        /// </summary>
        public Invoice Read_Datafrom_AnotherCompany(string DBName, Invoice ObjInvoice)
        {
            try
            {
                string StrSql = "";

                cn = objCmp.ConnectForNewConnection(DBName);

                // The tax type id is joined into the SQL text as a number, while the invoice
                // number, prefix and year are bound as parameters.
                StrSql = "select * from invoice_master IM  where IM_InvNo = @invno  and IM_Prefix = @prefix and IM_Year = @year and IM_Suffix = 'T'  and IM_TaxTypeId = " + ObjInvoice.TaxTypeId__IM_TaxTypeId + "";
                MySqlCommand myCommand = new MySqlCommand(StrSql, cn);
                myCommand.Parameters.AddWithValue("@invno", ObjInvoice.InvNo__IM_InvNo);
                myCommand.Parameters.AddWithValue("@prefix", ObjInvoice.Prefix__IM_Prefix);
                myCommand.Parameters.AddWithValue("@year", objCmp.CurrentYear);
                MySqlDataReader sqlreader = myCommand.ExecuteReader();
                long InvId = 0;
                // If several rows match, the id of the last one read is kept.
                while (sqlreader.Read())
                {
                    InvId = Convert.ToInt64(sqlreader["IM_Id"].ToString());
                }
                sqlreader.Close();

                Invoice objInv = new Invoice();

                // The second query reads by the id found above, so it runs even when InvId is
                // still 0.
                StrSql = "select * from invoice_master IM  where  IM.IM_Id=" + InvId;
                myCommand = new MySqlCommand(StrSql, cn);
                sqlreader = myCommand.ExecuteReader();
                while (sqlreader.Read())
                {
                    objInv.Id__IM_Id = Convert.ToInt64(sqlreader["IM_Id"].ToString());
                    objInv.MacId__IM_MacId = Convert.ToInt32(sqlreader["IM_MacId"].ToString());
                    objInv.RecordId__IM_RecId = Convert.ToInt32(sqlreader["IM_RecId"].ToString());
                }
                sqlreader.Close();


                return objInv;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

    }
}
