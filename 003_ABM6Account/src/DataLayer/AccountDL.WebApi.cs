/*
 * Reads road distances and stored URL rows from MySQL, sets an account's blacklist flag, and
 * exchanges data with web services over HTTP. The GST lookup builds a form body and passes it to
 * the two-argument webPostMethod. The account upload splits a DataTable into batches and turns
 * each row, plus that account's balance rows, into AccountList objects. Each batch is serialized
 * to JSON and posted through the four-argument webPostMethod, which reports failure through the
 * shared PostFailed field. Failures are mostly shown in a message box and turned into a default
 * return value. The database methods use the partial class's cn, objCmp, oGlobal and LogMessage
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.Data;
using MySql.Data.MySqlClient;
using ABM6_Global = LorraTor.ABM6_Global;
using System.Web.Script.Serialization;
using System.Net;
using System.Text;
using System.IO;
using System.Diagnostics;
using SyncModels;
using ClassLibrary1;


namespace ABM6_Account.DataLayer
{
    public partial class AccountDL
    {
        /// <summary>
        /// Returns the d_km value of the distance_master row whose from and to pins match. If
        /// several rows match, the last one with a non-empty d_km wins. It returns 0 when no row
        /// matches, when d_km is empty, or on any exception, including a d_km that Convert.ToInt32
        /// cannot parse. For example, a matching row with d_km "12" gives 12, and a non-numeric
        /// value such as "12.5" throws and gives 0.
        /// </summary>
        public int Read_dustance(string Frompin, string Topin)
        {
            try
            {
                // Connect 
                cn = objCmp.ConnectForReader(0);
                string strQry = "";
                // Stays 0 unless a matching row supplies a usable d_km.
                int dis = 0;

                // Query 
                strQry = " select * from distance_master where d_frompin = @frompin and d_topin = @topin" + System.Environment.NewLine;

                // Data Reader
                MySqlCommand cmdRd = new MySqlCommand(strQry, cn);
                // Both pins are bound as parameters, so their text is sent as values and never
                // becomes part of the SQL.
                cmdRd.Parameters.AddWithValue("@frompin", Frompin);
                cmdRd.Parameters.AddWithValue("@topin", Topin);
                MySqlDataReader DtRd = cmdRd.ExecuteReader();
                while (DtRd.Read())
                {
                    // A NULL column comes back as DBNull, whose ToString is empty, so the second
                    // test is what skips NULL distances.
                    if (DtRd["d_km"] != null && DtRd["d_km"].ToString() != "")
                    {
                        dis = Convert.ToInt32(DtRd["d_km"].ToString());
                    }
                }
                // The reader is closed before returning so the shared connection can run its next
                // command.
                DtRd.Close();
                return dis;
            }
            catch (Exception Ex)
            {
                // Every failure collapses to 0, so callers cannot tell "no distance stored" apart
                // from a database or parse error.
                return 0;
            }
        }

        /// <summary>
        /// Sends the configured asp id, asp password and the GST number as a form-encoded body to
        /// WebURLWay plus "searchgstinpayer.php", and returns the raw reply text. webPostMethod
        /// catches its own errors and returns the exception message, so a network failure reaches
        /// the caller as that message rather than as "". The catch below covers only failures while
        /// building the request strings.
        /// </summary>
        public string Get_GSTDtailfrom_API(string GSTNo)
        {
            try
            {
                // The fields are joined as key=value pairs separated by '&', the
                // application/x-www-form-urlencoded layout that webPostMethod declares. The values
                // are inserted as they are.
                string url2 = "aspid=" + oGlobal.TaxproaspId + "&asppassword=" + oGlobal.Taxproasppassword + "&gstno=" + GSTNo;
                // WebURLWay is joined directly to the page name, so it must end with '/' for the
                // address to be valid.
                string url3 = oGlobal.WebURLWay + "searchgstinpayer.php";
                string res2 = webPostMethod(url2, url3);
                return res2;
            }
            catch (Exception ex)
            {
                // The log line has the form "Err ~ ClassName ~  MethodName()  :   message Source :
                // source", the same format the other logging catches in this class use.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // An empty string marks a failure that happened before the request was sent.
                return "";
            }
        }

        /// <summary>
        /// Performs an HTTP GET on the given URL and returns the whole response body as text. On
        /// any failure it shows the error in a message box and returns the exception's message. A
        /// returned string may therefore be either server data or an error text.
        /// </summary>
        public string webGetMethod(string URL)
        {
            try
            {
                string webUrl = URL; //Server WEB API METHOD URL

                WebRequest request = WebRequest.Create(webUrl);
                request.Method = "GET";
                // SecurityProtocol is a process-wide setting, so this line also changes the TLS
                // versions allowed for every later request in the application. It is set before
                // GetResponse, so it applies to this request's connection.
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12 | System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls;
                request.ContentType = "application/json; charset=utf-8";
                // The current Windows user's credentials are offered to the server and, two lines
                // below, to the proxy, so hosts and proxies that need integrated authentication
                // can be reached.
                request.Credentials = CredentialCache.DefaultCredentials;
                request.UseDefaultCredentials = true;
                request.Proxy.Credentials = CredentialCache.DefaultCredentials;

                // GetResponse throws a WebException for HTTP error statuses as well as network
                // faults. Both reach the catch and return the message instead of a body.
                WebResponse ws = request.GetResponse();
                Stream data = ws.GetResponseStream();
                // The reader decodes the body as UTF-8 by default unless the stream begins with a
                // byte order mark.
                StreamReader reader = new StreamReader(data);
                string ss = reader.ReadToEnd();

                return ss;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return ex.Message;
            }

        }

        /// <summary>
        /// Posts postData as a UTF-8 form body to URL and returns the response text. On failure it
        /// closes any response already received, shows a message box and returns the exception
        /// message. Unlike the four-argument overload, it does not set PostFailed.
        /// </summary>
        public string webPostMethod(string postData, string URL)
        {
            WebResponse response = null;
            try
            {
                string retVal = "";

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(URL);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                // The Accept and UserAgent values are sent as they are. Some servers check the
                // UserAgent header before they will answer.
                request.Accept = "/";
                request.Credentials = CredentialCache.DefaultCredentials;
                request.UserAgent = "Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 7.1; Trident/5.0)";

                // ContentLength must count bytes, not characters. A 10-character string holding
                // one two-byte UTF-8 character gives 11, and a wrong length makes the send fail or
                // truncate. It also has to be set before GetRequestStream is called.
                byte[] data = Encoding.UTF8.GetBytes(postData);
                request.ContentLength = data.Length;

                Stream tempStream = request.GetRequestStream();
                tempStream.Write(data, 0, data.Length);
                // Closing the request stream finishes the body. It must happen before GetResponse,
                // which sends the request and waits for the reply.
                tempStream.Close();

                response = request.GetResponse();

                tempStream = response.GetResponseStream();

                StreamReader rdr = new StreamReader(tempStream);
                // The entire reply is buffered into one string, so a very large response is held
                // in memory at once.
                retVal = rdr.ReadToEnd();

                rdr.Close();
                tempStream.Close();
                response.Close();

                return retVal;
            }
            catch (Exception ex)
            {
                // The response is closed here only if GetResponse succeeded and the failure came
                // later, such as while reading the body. This releases the underlying connection.
                if (response != null) response.Close();
                MessageBox.Show(ex.Message);
                return ex.Message;
            }
        }

        // Set by webPostMethod when its post failed (its reply is then the error's message).
        bool PostFailed;

        /// <summary>
        /// Posts postData like the two-argument overload and also records the outcome in
        /// PostFailed, so callers can check that field right after the call instead of parsing the
        /// reply. When strtype is "PRINT", the reply is treated as a PDF file. It is saved as
        /// strbillno.pdf, opened with the system's associated program, and the method returns "".
        /// For any other strtype the reply text is returned.
        /// </summary>
        public string webPostMethod(string postData, string URL, string strtype, string strbillno)
        {
            // The flag is cleared first so a failure from an earlier call does not carry over into
            // this one.
            PostFailed = false;
            WebResponse response = null;
            try
            {
                string retVal = "";

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(URL);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                request.Accept = "/";
                request.Credentials = CredentialCache.DefaultCredentials;
                request.UserAgent = "Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 7.1; Trident/5.0)";
                byte[] data = Encoding.UTF8.GetBytes(postData);
                request.ContentLength = data.Length;

                Stream tempStream = request.GetRequestStream();
                tempStream.Write(data, 0, data.Length);
                tempStream.Close();
                response = request.GetResponse();
                tempStream = response.GetResponseStream();
                if (strtype == "PRINT")
                {
                    // The default folder is an EwayBill subfolder of the executable's directory.
                    // It is used only when EwayPath is null.
                    string strpath = Application.StartupPath + "\\EwayBill\\";
                    if (oGlobal.EwayPath != null)
                    {
                        // EwayPath is used exactly as stored, and the bill number is appended to
                        // it directly. It must therefore end with a path separator. For example,
                        // "C:\Bills" with bill 123 becomes "C:\Bills123.pdf".
                        strpath = oGlobal.EwayPath;
                    }
                    string strFileName = strpath + strbillno + ".pdf";
                    var br = new BinaryReader(tempStream);
                    // Exactly Content-Length bytes are read. If the server sends no
                    // Content-Length, ContentLength is -1, and ReadBytes throws on a negative
                    // count. That lands in the catch and sets PostFailed.
                    Byte[] lnByte = br.ReadBytes((Int32)response.ContentLength);
                    // WriteAllBytes replaces any existing file of the same name and throws if the
                    // target folder does not exist.
                    System.IO.File.WriteAllBytes(strFileName, lnByte);
                    // Process.Start on a file path opens it with the program registered for .pdf
                    // files. If no such program exists, it throws and the post is reported as
                    // failed even though the file was saved.
                    Process.Start(strFileName);
                }
                else
                {
                    StreamReader rdr = new StreamReader(tempStream);
                    retVal = rdr.ReadToEnd();
                    rdr.Close();
                }

                // The stream and response are closed on both paths before returning, which frees
                // the connection for later requests.
                tempStream.Close();
                response.Close();

                return retVal;
            }
            catch (Exception ex)
            {
                if (response != null) response.Close();
                // A failure is marked only after the response is closed, and the exception message
                // is returned as the reply.
                PostFailed = true;
                MessageBox.Show(ex.Message);
                return ex.Message;
            }
        }

        /// <summary>
        /// Uploads every row of dt to URL in batches and returns 1 when every batch was posted, or
        /// 0 at the first failed batch or on any exception. Each row must hold both account master
        /// and account detail columns, and AM_AccId is used to load that account's balance rows. An
        /// empty table needs no batches and returns 1 without any request.
        /// </summary>
        public int insertaccountDataToServer(DataTable dt, string URL)
        {
            try
            {
                // The batch size comes from the "breacknumber" key in the "Common" section of the
                // company INI file and defaults to 100. A non-numeric value throws in int.Parse,
                // and a value of 0 causes a divide-by-zero in the next line. Both end in the catch
                // and return 0.
                int breaknumber = int.Parse(INIAccess.INIRead(oGlobal.CompanyIni, "Common", "breacknumber", "100"));
                int loopnumber = 1;
                // This is ceiling division. With 250 rows and a batch size of 100, 250 % 100 = 50
                // > 0, so there are 250 / 100 + 1 = 3 batches. With 200 rows there are exactly 2.
                if (dt.Rows.Count % breaknumber > 0)
                {
                    loopnumber = dt.Rows.Count / breaknumber + 1;
                }
                else
                {
                    loopnumber = dt.Rows.Count / breaknumber;
                }


                string retVal = "";
                for (int j = 0; j <= loopnumber - 1; j++)
                {
                    string sendData = "json1=[";
                    // j2 is the exclusive end of the batch, clamped to the row count. For 250 rows
                    // and size 100, batch j = 2 gets j2 = 300, clamped to 250, so it covers rows
                    // 200 to 249.
                    int j2 = breaknumber * (j + 1);
                    if (j2 > dt.Rows.Count) j2 = dt.Rows.Count;
                    List<AccountList> lst = new List<AccountList>();
                    for (int i = j * breaknumber; i <= j2 - 1; i++)
                    {
                        sendData += "{";
                        AccountList li = new AccountList();
                        // Required numeric columns are parsed with long.Parse without a guard. An
                        // empty or NULL value throws, which aborts the whole upload and returns 0,
                        // including any batches not yet sent.
                        li.accountmaster.AM_AccId = long.Parse(dt.Rows[i]["AM_AccId"].ToString());
                        li.accountmaster.AM_AccName = dt.Rows[i]["AM_AccName"].ToString();
                        li.accountmaster.AM_AccAlias = dt.Rows[i]["AM_AccAlias"].ToString();
                        li.accountmaster.AM_AccCode = dt.Rows[i]["AM_AccCode"].ToString();
                        li.accountmaster.AM_AccType = dt.Rows[i]["AM_AccType"].ToString();
                        li.accountmaster.AM_AccType = dt.Rows[i]["AM_AccType"].ToString();
                        li.accountmaster.AM_CustType = dt.Rows[i]["AM_CustType"].ToString();
                        li.accountmaster.AM_Flag = dt.Rows[i]["AM_Flag"].ToString();
                        li.accountmaster.AM_GrpNo = long.Parse(dt.Rows[i]["AM_GrpNo"].ToString());
                        li.accountmaster.AM_SubGrpNo = long.Parse(dt.Rows[i]["AM_SubGrpNo"].ToString());
                        li.accountmaster.AM_Level = long.Parse(dt.Rows[i]["AM_Level"].ToString());
                        li.accountmaster.AM_Year = dt.Rows[i]["AM_Year"].ToString();
                        // Optional columns are parsed only when non-empty. Otherwise the field
                        // keeps whatever default AccountList gives it.
                        if (dt.Rows[i]["AM_Opening"] != null && dt.Rows[i]["AM_Opening"].ToString() != "") li.accountmaster.AM_Opening = decimal.Parse(dt.Rows[i]["AM_Opening"].ToString());
                        if (dt.Rows[i]["AM_Closing"] != null && dt.Rows[i]["AM_Closing"].ToString() != "") li.accountmaster.AM_Closing = decimal.Parse(dt.Rows[i]["AM_Closing"].ToString());
                        li.accountmaster.AM_OpeningSign = dt.Rows[i]["AM_OpeningSign"].ToString();
                        li.accountmaster.AM_ClosingSign = dt.Rows[i]["AM_ClosingSign"].ToString();
                        li.accountmaster.AM_Remarks = dt.Rows[i]["AM_Remarks"].ToString();
                        li.accountmaster.AM_Prefix = dt.Rows[i]["AM_Prefix"].ToString();
                        li.accountmaster.AM_Suffix = dt.Rows[i]["AM_Suffix"].ToString();
                        li.accountmaster.AM_OpeningFlag = dt.Rows[i]["AM_OpeningFlag"].ToString();
                        li.accountmaster.AM_DeleteFlag = dt.Rows[i]["AM_DeleteFlag"].ToString();
                        if (dt.Rows[i]["AM_EntryDate"] != null && dt.Rows[i]["AM_EntryDate"].ToString() != "") li.accountmaster.AM_EntryDate = DateTime.Parse(dt.Rows[i]["AM_EntryDate"].ToString());
                        // The cast stores the parsed date into a nullable property. A blank date
                        // leaves it unset rather than giving it a placeholder value.
                        if (dt.Rows[i]["AM_ModifiedDate"] != null && dt.Rows[i]["AM_ModifiedDate"].ToString() != "") li.accountmaster.AM_ModifiedDate = (Nullable<DateTime>)DateTime.Parse(dt.Rows[i]["AM_ModifiedDate"].ToString());
                        li.accountmaster.AM_MacId = long.Parse(dt.Rows[i]["AM_MacId"].ToString());
                        li.accountmaster.AM_RecId = long.Parse(dt.Rows[i]["AM_RecId"].ToString());
                        li.accountmaster.AM_UserId = long.Parse(dt.Rows[i]["AM_UserId"].ToString());
                        li.accountmaster.AM_SubType = dt.Rows[i]["AM_SubType"].ToString();
                        li.accountmaster.AM_Suffix = dt.Rows[i]["AM_Suffix"].ToString();
                        if (dt.Rows[i]["AM_ModifiedDate"] != null && dt.Rows[i]["AM_UpOpening"].ToString() != "") li.accountmaster.AM_UpOpening = dt.Rows[i]["AM_UpOpening"].ToString();

                        // AD_AccId and AD_UserId are also parsed without a guard, so each row
                        // needs a matching account detail.
                        li.accountdetails.AD_AccId = long.Parse(dt.Rows[i]["AD_AccId"].ToString());
                        li.accountdetails.AD_UserId = long.Parse(dt.Rows[i]["AD_UserId"].ToString());
                        li.accountdetails.AD_Brand = dt.Rows[i]["AD_Brand"].ToString();
                        li.accountdetails.AD_CtPerson1 = dt.Rows[i]["AD_CtPerson1"].ToString();
                        li.accountdetails.AD_CtPerson2 = dt.Rows[i]["AD_CtPerson2"].ToString();
                        li.accountdetails.AD_CtPerson3 = dt.Rows[i]["AD_CtPerson3"].ToString();
                        li.accountdetails.AD_CtPerson4 = dt.Rows[i]["AD_CtPerson4"].ToString();
                        li.accountdetails.AD_CtPerson5 = dt.Rows[i]["AD_CtPerson5"].ToString();
                        li.accountdetails.AD_Address1 = dt.Rows[i]["AD_Address1"].ToString();
                        li.accountdetails.AD_Address2 = dt.Rows[i]["AD_Address2"].ToString();
                        li.accountdetails.AD_Address3 = dt.Rows[i]["AD_Address3"].ToString();
                        li.accountdetails.AD_Area = dt.Rows[i]["AD_Area"].ToString();
                        li.accountdetails.AD_City = dt.Rows[i]["AD_City"].ToString();
                        li.accountdetails.AD_Pin = dt.Rows[i]["AD_Pin"].ToString();
                        li.accountdetails.AD_State = dt.Rows[i]["AD_State"].ToString();
                        li.accountdetails.AD_Country = dt.Rows[i]["AD_Country"].ToString();
                        li.accountdetails.AD_Phone_O1 = dt.Rows[i]["AD_Phone_O1"].ToString();
                        li.accountdetails.AD_Phone_O2 = dt.Rows[i]["AD_Phone_O2"].ToString();
                        li.accountdetails.AD_Phone_R = dt.Rows[i]["AD_Phone_R"].ToString();
                        li.accountdetails.AD_Fax = dt.Rows[i]["AD_Fax"].ToString();
                        li.accountdetails.AD_Mobile1 = dt.Rows[i]["AD_Mobile1"].ToString();
                        li.accountdetails.AD_Mobile2 = dt.Rows[i]["AD_Mobile2"].ToString();
                        li.accountdetails.AD_Email = dt.Rows[i]["AD_Email"].ToString();
                        li.accountdetails.AD_Website = dt.Rows[i]["AD_Website"].ToString();
                        li.accountdetails.AD_DLNo1 = dt.Rows[i]["AD_DLNo1"].ToString();
                        li.accountdetails.AD_DLNo2 = dt.Rows[i]["AD_DLNo2"].ToString();
                        li.accountdetails.AD_CSTNo = dt.Rows[i]["AD_CSTNo"].ToString();
                        li.accountdetails.AD_TinNo = dt.Rows[i]["AD_TinNo"].ToString();
                        li.accountdetails.AD_PANNo = dt.Rows[i]["AD_PANNo"].ToString();
                        li.accountdetails.AD_AadharNo = dt.Rows[i]["AD_AadharNo"].ToString();
                        li.accountdetails.AD_LicenceNo = dt.Rows[i]["AD_LicenceNo"].ToString();
                        li.accountdetails.AD_Website = dt.Rows[i]["AD_Website"].ToString();
                        if (dt.Rows[i]["AD_Licencedate"] != null && dt.Rows[i]["AD_Licencedate"].ToString() != "") li.accountdetails.AD_Licencedate = (Nullable<DateTime>)DateTime.Parse(dt.Rows[i]["AD_Licencedate"].ToString());
                        li.accountdetails.AD_ECCNo = dt.Rows[i]["AD_ECCNo"].ToString();
                        li.accountdetails.AD_ESICNo = dt.Rows[i]["AD_ESICNo"].ToString();
                        li.accountdetails.AD_OANo = dt.Rows[i]["AD_OANo"].ToString();
                        li.accountdetails.AD_RegistrationNo = dt.Rows[i]["AD_RegistrationNo"].ToString();
                        li.accountdetails.AD_PFNo = dt.Rows[i]["AD_PFNo"].ToString();
                        // Optional detail ids and rates follow the same rule: blank means left
                        // unset, and non-blank text must parse or the upload aborts.
                        if (dt.Rows[i]["AD_TaxTypeId"] != null && dt.Rows[i]["AD_TaxTypeId"].ToString() != "") li.accountdetails.AD_TaxTypeId = long.Parse(dt.Rows[i]["AD_TaxTypeId"].ToString());
                        if (dt.Rows[i]["AD_InvTypeId"] != null && dt.Rows[i]["AD_InvTypeId"].ToString() != "") li.accountdetails.AD_InvTypeId = long.Parse(dt.Rows[i]["AD_InvTypeId"].ToString());
                        if (dt.Rows[i]["AD_TaxPer"] != null && dt.Rows[i]["AD_TaxPer"].ToString() != "") li.accountdetails.AD_TaxPer = decimal.Parse(dt.Rows[i]["AD_TaxPer"].ToString());
                        li.accountdetails.AD_TaxForm = dt.Rows[i]["AD_TaxForm"].ToString();
                        li.accountdetails.AD_TaxFormDesc = dt.Rows[i]["AD_TaxFormDesc"].ToString();
                        li.accountdetails.AD_VatType = dt.Rows[i]["AD_VatType"].ToString();
                        if (dt.Rows[i]["AD_UsedInVat"] != null && dt.Rows[i]["AD_UsedInVat"].ToString() != "") li.accountdetails.AD_UsedInVat = dt.Rows[i]["AD_UsedInVat"].ToString();
                        if (dt.Rows[i]["AD_Tax1AccId"] != null && dt.Rows[i]["AD_Tax1AccId"].ToString() != "") li.accountdetails.AD_Tax1AccId = long.Parse(dt.Rows[i]["AD_Tax1AccId"].ToString());
                        if (dt.Rows[i]["AD_TDSPer"] != null && dt.Rows[i]["AD_TDSPer"].ToString() != "") li.accountdetails.AD_TDSPer = decimal.Parse(dt.Rows[i]["AD_TDSPer"].ToString());
                        if (dt.Rows[i]["AD_TDSFlag"] != null && dt.Rows[i]["AD_TDSFlag"].ToString() != "") li.accountdetails.AD_TDSFlag = dt.Rows[i]["AD_TDSFlag"].ToString();
                        if (dt.Rows[i]["AD_TCSPer"] != null && dt.Rows[i]["AD_TCSPer"].ToString() != "") li.accountdetails.AD_TCSPer = decimal.Parse(dt.Rows[i]["AD_TCSPer"].ToString());
                        if (dt.Rows[i]["AD_TCSFlag"] != null && dt.Rows[i]["AD_TCSFlag"].ToString() != "") li.accountdetails.AD_TCSFlag = dt.Rows[i]["AD_TCSFlag"].ToString();
                        li.accountdetails.AD_MainParty = dt.Rows[i]["AD_MainParty"].ToString();
                        li.accountdetails.AD_Transport = dt.Rows[i]["AD_Transport"].ToString();
                        if (dt.Rows[i]["AD_AgentId1"] != null && dt.Rows[i]["AD_AgentId1"].ToString() != "") li.accountdetails.AD_AgentId1 = long.Parse(dt.Rows[i]["AD_AgentId1"].ToString());
                        if (dt.Rows[i]["AD_AgentId2"] != null && dt.Rows[i]["AD_AgentId2"].ToString() != "") li.accountdetails.AD_AgentId2 = long.Parse(dt.Rows[i]["AD_AgentId2"].ToString());
                        if (dt.Rows[i]["AD_HasteId"] != null && dt.Rows[i]["AD_HasteId"].ToString() != "") li.accountdetails.AD_HasteId = long.Parse(dt.Rows[i]["AD_HasteId"].ToString());
                        if (dt.Rows[i]["AD_PartyId"] != null && dt.Rows[i]["AD_PartyId"].ToString() != "") li.accountdetails.AD_PartyId = long.Parse(dt.Rows[i]["AD_PartyId"].ToString());
                        if (dt.Rows[i]["AD_TransportId"] != null && dt.Rows[i]["AD_TransportId"].ToString() != "") li.accountdetails.AD_TransportId = long.Parse(dt.Rows[i]["AD_TransportId"].ToString());
                        if (dt.Rows[i]["AD_ShowInAll"] != null && dt.Rows[i]["AD_ShowInAll"].ToString() != "") li.accountdetails.AD_ShowInAll = dt.Rows[i]["AD_ShowInAll"].ToString();
                        if (dt.Rows[i]["AD_CreditLimit"] != null && dt.Rows[i]["AD_CreditLimit"].ToString() != "") li.accountdetails.AD_CreditLimit = decimal.Parse(dt.Rows[i]["AD_CreditLimit"].ToString());
                        if (dt.Rows[i]["AD_Discount"] != null && dt.Rows[i]["AD_Discount"].ToString() != "") li.accountdetails.AD_Discount = decimal.Parse(dt.Rows[i]["AD_Discount"].ToString());
                        if (dt.Rows[i]["AD_Discount2"] != null && dt.Rows[i]["AD_Discount2"].ToString() != "") li.accountdetails.AD_Discount2 = decimal.Parse(dt.Rows[i]["AD_Discount2"].ToString());
                        if (dt.Rows[i]["AD_RDRate"] != null && dt.Rows[i]["AD_RDRate"].ToString() != "") li.accountdetails.AD_RDRate = decimal.Parse(dt.Rows[i]["AD_RDRate"].ToString());
                        if (dt.Rows[i]["AD_CommRate"] != null && dt.Rows[i]["AD_CommRate"].ToString() != "") li.accountdetails.AD_CommRate = decimal.Parse(dt.Rows[i]["AD_CommRate"].ToString());
                        // Unlike most guards, these two trim first, so a value of only spaces is
                        // treated as blank instead of failing to parse.
                        if (dt.Rows[i]["AD_QtyDisc"] != null && dt.Rows[i]["AD_QtyDisc"].ToString().Trim() != "") li.accountdetails.AD_QtyDisc = decimal.Parse(dt.Rows[i]["AD_QtyDisc"].ToString());
                        if (dt.Rows[i]["AD_CreditDays"] != null && dt.Rows[i]["AD_CreditDays"].ToString().Trim() != "") li.accountdetails.AD_CreditDays = int.Parse(dt.Rows[i]["AD_CreditDays"].ToString());
                        if (dt.Rows[i]["AD_APPDays"] != null && dt.Rows[i]["AD_APPDays"].ToString() != "") li.accountdetails.AD_APPDays = int.Parse(dt.Rows[i]["AD_APPDays"].ToString());
                        if (dt.Rows[i]["AD_Comm"] != null && dt.Rows[i]["AD_Comm"].ToString() != "") li.accountdetails.AD_Comm = dt.Rows[i]["AD_Comm"].ToString();
                        li.accountdetails.AD_CommType = dt.Rows[i]["AD_CommType"].ToString();
                        li.accountdetails.AD_BlackCustFlag = dt.Rows[i]["AD_BlackCustFlag"].ToString();
                        li.accountdetails.AD_CINNo = dt.Rows[i]["AD_CINNo"].ToString();
                        li.accountdetails.AD_DeliveryAt = dt.Rows[i]["AD_DeliveryAt"].ToString();
                        li.accountdetails.AD_DeleteFlag = dt.Rows[i]["AD_DeleteFlag"].ToString();
                        li.accountdetails.AD_Remarks = dt.Rows[i]["AD_Remarks"].ToString();
                        li.accountdetails.AD_CGSTNo = dt.Rows[i]["AD_CGSTNo"].ToString();
                        li.accountdetails.AD_IGSTNo = dt.Rows[i]["AD_IGSTNo"].ToString();
                        li.accountdetails.AD_SGSTNo = dt.Rows[i]["AD_SGSTNo"].ToString();
                        li.accountdetails.AD_GState = dt.Rows[i]["AD_GState"].ToString();
                        li.accountdetails.AD_GStateCode = dt.Rows[i]["AD_GStateCode"].ToString();
                        li.accountdetails.AD_GSTType = dt.Rows[i]["AD_GSTType"].ToString();
                        if (dt.Rows[i]["AD_LicenceExpdate"] != null && dt.Rows[i]["AD_LicenceExpdate"].ToString() != "") li.accountdetails.AD_LicenceExpdate = DateTime.Parse(dt.Rows[i]["AD_LicenceExpdate"].ToString());
                        li.accountdetails.AD_ReferenceName = dt.Rows[i]["AD_ReferenceName"].ToString();
                        li.accountdetails.AD_ReferenceNo = dt.Rows[i]["AD_ReferenceNo"].ToString();
                        li.accountdetails.AD_ReputedPersonName = dt.Rows[i]["AD_ReputedPersonName"].ToString();
                        li.accountdetails.AD_ReputedPersonNo = dt.Rows[i]["AD_ReputedPersonNo"].ToString();
                        li.accountdetails.AD_Chithiday = dt.Rows[i]["AD_Chithiday"].ToString();
                        li.accountdetails.AD_FromTime = dt.Rows[i]["AD_FromTime"].ToString();
                        li.accountdetails.AD_ToTime = dt.Rows[i]["AD_ToTime"].ToString();
                        li.accountdetails.AD_LoginId = dt.Rows[i]["AD_LoginId"].ToString();
                        li.accountdetails.AD_LoginPassword = dt.Rows[i]["AD_LoginPassword"].ToString();
                        li.accountdetails.AD_ItemRateType = dt.Rows[i]["AD_ItemRateType"].ToString();
                        li.accountdetails.AD_CIR = dt.Rows[i]["AD_CIR"].ToString();
                        if (dt.Rows[i]["AD_Birthdate"] != null && dt.Rows[i]["AD_Birthdate"].ToString() != "") li.accountdetails.AD_Birthdate = (Nullable<DateTime>)DateTime.Parse(dt.Rows[i]["AD_Birthdate"].ToString());
                        if (dt.Rows[i]["AD_PODCharges"] != null && dt.Rows[i]["AD_PODCharges"].ToString() != "") li.accountdetails.AD_PODCharges = decimal.Parse(dt.Rows[i]["AD_PODCharges"].ToString());
                        li.accountdetails.AD_ExtraNo1 = dt.Rows[i]["AD_ExtraNo1"].ToString();
                        li.accountdetails.AD_ExtraNo2 = dt.Rows[i]["AD_ExtraNo2"].ToString();

                        // Each account's balance rows are fetched with a separate database read,
                        // so an upload runs one query per row of dt.
                        DataTable dt_accountbalance = ReadAccountBalanceByAccountId(li.accountmaster.AM_AccId);
                        for (int ii = 0; ii <= dt_accountbalance.Rows.Count - 1; ii++)
                        {
                            AccountList.Accountbalance li_accountbalance = new AccountList.Accountbalance();
                            li_accountbalance.AB_Id = long.Parse(dt_accountbalance.Rows[ii]["AB_Id"].ToString());
                            li_accountbalance.AB_Year1 = long.Parse(dt_accountbalance.Rows[ii]["AB_Year1"].ToString());
                            li_accountbalance.AB_Year2 = long.Parse(dt_accountbalance.Rows[ii]["AB_Year2"].ToString());
                            li_accountbalance.AB_AccId = long.Parse(dt_accountbalance.Rows[ii]["AB_AccId"].ToString());
                            li_accountbalance.AB_Year = dt_accountbalance.Rows[ii]["AB_Year"].ToString();
                            li_accountbalance.AB_OpeningSign = dt_accountbalance.Rows[ii]["AB_OpeningSign"].ToString();
                            li_accountbalance.AB_ClosingSign = dt_accountbalance.Rows[ii]["AB_ClosingSign"].ToString();
                            // Opening and closing balances are parsed without a guard, so a blank
                            // balance value aborts the upload.
                            li_accountbalance.AB_Opening = decimal.Parse(dt_accountbalance.Rows[ii]["AB_Opening"].ToString());
                            li_accountbalance.AB_Closing = decimal.Parse(dt_accountbalance.Rows[ii]["AB_Closing"].ToString());
                            // AB_DeleteFlag is read only when the balance table has that column.
                            // "T" maps to true, and any other non-empty value maps to false.
                            if(dt_accountbalance.Columns.Contains("AB_DeleteFlag"))
                            {
                                if (dt_accountbalance.Rows[ii]["AB_DeleteFlag"] != null && dt_accountbalance.Rows[ii]["AB_DeleteFlag"].ToString() != "") li_accountbalance.AB_DeleteFlag = dt_accountbalance.Rows[ii]["AB_DeleteFlag"].ToString() == "T";
                            }
                            li.accountbalance.Add(li_accountbalance);
                        }

                        lst.Add(li);
                    }

                    var serializer = new JavaScriptSerializer();
                    // The whole batch is serialized into one JSON array of AccountList objects,
                    // and that array becomes the POST body.
                    string serializedData = serializer.Serialize(lst);

                    string pageURL = URL;
                    // Only the first batch carries deleteflag=T, and all later ones carry F, so
                    // the server can tell the opening batch of an upload from the ones that
                    // follow. The parameter is added with '&', so URL must already contain a query
                    // string.
                    if (j == 0)
                        pageURL += "&deleteflag=T";
                    else
                        pageURL += "&deleteflag=F";

                    // An empty strtype selects the text path, so no file is written. The reply
                    // text is kept in retVal, but only PostFailed decides whether the upload goes
                    // on.
                    retVal = webPostMethod(serializedData, pageURL, "", "");
                    // The upload stops at the first failed batch. Batches already accepted by the
                    // server are not undone, so a retry sends them again from the start.
                    if (PostFailed)
                        return 0;
                }

                return 1;
            }
            catch (Exception ex)
            {
                // The message box is the only report of a thrown error, and the caller sees just
                // 0.
                MessageBox.Show(ex.Message);
                return 0;
            }

        }

        /// <summary>
        /// Sets AD_BlackCustFlag to Status on the account_detail row or rows of the given account.
        /// A missing account updates zero rows without any error. Failures are shown in a message
        /// box and logged, and nothing is returned to the caller.
        /// </summary>
        public void account_statusupdate_forblacklist(long AccId, string Status)
        {
            try
            {
                // Connect 
                cn = objCmp.ConnectForReader(0);
                string strQry = "";

                // Query 
                strQry = " update account_detail set AD_BlackCustFlag=@status where AD_AccId = " + AccId;

                // Command
                MySqlCommand cmdRd = new MySqlCommand(strQry, cn);
                // Status is bound as a parameter. AccId is a long, so its concatenated text can
                // only be digits and an optional minus sign.
                cmdRd.Parameters.AddWithValue("@status", Status);
                // ExecuteNonQuery returns the affected row count, which is ignored here, so the
                // caller cannot learn whether any row changed.
                cmdRd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the caller's DataTable with every row of url_master. It uses connection 1 of
        /// objCmp, whereas the other database methods here use connection 0. Fill adds rows to
        /// whatever dt already holds, so pass an empty table to get a fresh list. Errors are shown,
        /// logged and leave dt partly or wholly unfilled.
        /// </summary>
        public void ReadAll_URL(ref DataTable dt)
        {
            try
            {
                // Connect
                cn = objCmp.ConnectForReader(1);
                string strQry = "";

                // Query
                strQry = " SELECT * FROM url_master ";

                // Adapter
                MySqlDataAdapter cmdAd = new MySqlDataAdapter(strQry, cn);
                cmdAd.Fill(dt);
                // The connection is closed once the adapter has copied all rows into dt, since the
                // table no longer needs it.
                cn.Close();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}
