/*
 * Reads and updates account contact data in MySQL, sends messages through an HTTP GET gateway and
 * logs them, and uploads files to an FTP server. Each database method opens the shared cn field
 * through objCmp and runs one query or command on it. On an exception it builds LogMessage, shows
 * it in a message box, writes it to oGlobal's exception log, and returns null, 0 or nothing.
 * Messages go from callWhatsAPP_api through SendWhatsApp and webGETMethodWhatsApp, then
 * SendWhatsApp_insertEntry records them through ObjAmiDL. Both the send path and the logging path
 * read the instance id and access token from oGlobal, so these must be set before either runs.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using LorraTor;
using MySql.Data.MySqlClient;
using System.Windows;
using System.Windows.Forms;

namespace ABM6_Account.DataLayer
{
    public partial class AccountDL
    {
        /// <summary>
        /// Turns any value into text for a query parameter. Convert.ToString on a null object gives
        /// an empty string, so a null property is stored as "" and never as SQL NULL.
        /// </summary>
        private static string ToSqlText(object value)
        {
            return Convert.ToString(value);
        }

        #region "Contact Data"
        /// <summary>
        /// Writes the WhatsApp number to Account_Master and the three contact persons, check flags,
        /// contact mobiles and Mobile1 to Account_Detail, both for the same CustId. It returns
        /// nothing, so a caller learns of a failure only from the message box and the log.
        /// </summary>
        public void Update_ContactDetail(long CustId, Account ObjAcc)
        {
            try
            {

                // The connection is stored in the shared cn field, so this method uses whichever
                // connection objCmp hands back for argument 1 at the time of the call.
                cn = objCmp.ConnectForReader(1);


                string strSQL = "";
                DataTable dt = new DataTable();

                MySqlCommand cmd;

                {
                    // Two UPDATE statements are joined with ";" and run by a single
                    // ExecuteNonQuery. For example, CustId 42 yields "where AM_AccId = 42;"
                    // followed by the Account_Detail update ending in "where AD_AccId = 42".
                    strSQL = " update Account_Master set AM_WhatsappNo = @WhatsappNo where AM_AccId = " + CustId + ";" + Environment.NewLine;
                    strSQL = strSQL + " update Account_Detail set AD_CtPerson1 = @CtPerson1, ";
                    strSQL = strSQL + " AD_CtPerson2 = @CtPerson2, ";
                    strSQL = strSQL + " AD_CtPerson3 = @CtPerson3, ";
                    strSQL = strSQL + " AD_CtChk1 = @CtChk1, ";
                    strSQL = strSQL + " AD_CtChk2 =@CtChk2, ";
                    strSQL = strSQL + " AD_CtChk3 = @CtChk3, ";
                    strSQL = strSQL + " AD_CtMob1 = @CtMob1, ";
                    strSQL = strSQL + " AD_CtMob2 = @CtMob2, ";
                    strSQL = strSQL + " AD_CtMob3 = @CtMob3, ";
                    strSQL = strSQL + " AD_Mobile1 = @Mobile1 ";
                    strSQL = strSQL + " where AD_AccId = " + CustId;

                    // Every placeholder in the text has a matching parameter below. Each value
                    // passes through ToSqlText, so an empty field overwrites the column with ""
                    // rather than keeping its old value.
                    cmd = new MySqlCommand(strSQL, cn);
                    cmd.Parameters.AddWithValue("@WhatsappNo", ToSqlText(ObjAcc.WhatsappNo__AM_WhatsappNo));
                    cmd.Parameters.AddWithValue("@CtPerson1", ToSqlText(ObjAcc.AccDetails.ContactPerson1__AD_CtPerson1));
                    cmd.Parameters.AddWithValue("@CtPerson2", ToSqlText(ObjAcc.AccDetails.ContactPerson2__AD_CtPerson2));
                    cmd.Parameters.AddWithValue("@CtPerson3", ToSqlText(ObjAcc.AccDetails.ContactPerson3__AD_CtPerson3));
                    cmd.Parameters.AddWithValue("@CtChk1", ToSqlText(ObjAcc.AccDetails.CtChk1__AD_CtChk1));
                    cmd.Parameters.AddWithValue("@CtChk2", ToSqlText(ObjAcc.AccDetails.CtChk2__AD_CtChk2));
                    cmd.Parameters.AddWithValue("@CtChk3", ToSqlText(ObjAcc.AccDetails.CtChk3__AD_CtChk3));
                    cmd.Parameters.AddWithValue("@CtMob1", ToSqlText(ObjAcc.AccDetails.CtMob1__AD_CtMob1));
                    cmd.Parameters.AddWithValue("@CtMob2", ToSqlText(ObjAcc.AccDetails.CtMob2__AD_CtMob2));
                    cmd.Parameters.AddWithValue("@CtMob3", ToSqlText(ObjAcc.AccDetails.CtMob3__AD_CtMob3));
                    cmd.Parameters.AddWithValue("@Mobile1", ToSqlText(ObjAcc.AccDetails.Mobile1__AD_Mobile1));
                    // If either statement fails, the catch below reports it. Rows already changed
                    // by the first statement are not rolled back here.
                    cmd.ExecuteNonQuery();
                }

                cn.Close();

            }
            catch (Exception ex)
            {

                // The message joins the runtime class name, the current method name, the exception
                // text and its source, e.g. "Err ~ AccountDL ~  Update_ContactDetail()  :
                // <message> Source : <source>".
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// CALLED FROM wa_msgs form
        /// </summary>
        /// <param name="CustId"></param>
        public DataTable Read_MobileNo_ForSMS(long CustId)
        {

            // Returns the WhatsApp number, five contact mobiles, Mobile1, five contact persons and
            // five check flags for each account that has both a master row and a detail row. On
            // any error it returns null, so callers must check for null before reading rows.
            try
            {

                cn = objCmp.ConnectForReader(1);


                string strSQL = "";
                DataTable dt = new DataTable();
                // The comma-separated FROM list plus the AM_AccId = AD_AccId condition forms an
                // inner join. An account without a detail row therefore never appears in the
                // result.
                strSQL = " select AM_AccId,AD_AccId,AM_WhatsappNo,AD_CtMob1,AD_CtMob2,AD_CtMob3,AD_CtMob4,AD_CtMob5,AD_Mobile1, ";
                strSQL = strSQL + " AD_CtPerson1,AD_CtPerson2,AD_CtPerson3,AD_CtPerson4,AD_CtPerson5, ";
                strSQL = strSQL + " AD_CtChk1,AD_CtChk2,AD_CtChk3,AD_CtChk4,AD_CtChk5 ";
                strSQL = strSQL + " from Account_Master AM,Account_Detail AD ";
                strSQL = strSQL + " where AM.AM_AccId = AD.AD_AccId ";

                // A CustId of zero or below adds no filter and returns every joined account. A
                // positive CustId narrows the result to at most that one account.
                if(CustId >0 )
                {
                    strSQL = strSQL + " and  AM.AM_AccId = " + CustId;

                }
                
                // The adapter opens and reads through cn and fills dt. With no match the table
                // comes back with its columns but no rows, rather than as null.
                MySqlDataAdapter da = new MySqlDataAdapter(strSQL, cn);
                da.Fill(dt);
                cn.Close();

                return dt;
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                return null;
            }
        }

        #endregion

        #region "For inquiry Form Only"
        /// <summary>
        /// Fills the caller's table, passed by ref, with every master and detail column for
        /// accounts whose am_flag is 'A' and whose am_deleteflag is not 'T', sorted by am_accname.
        /// On an error nothing is returned, so the caller sees only the rows that reached dt before
        /// the failure.
        /// </summary>
        public void Read_AccountNew_DataTable_inquiry(ref DataTable dt, long AccId, long GrpNo)
        {
            //For Select Query
            try
            {

                cn = objCmp.ConnectForReader(1);


                string strSQL = "";
                strSQL = strSQL + " select M.*,D.* ";
                strSQL = strSQL + " from account_master M,account_detail D";
                // am_deleteflag != 'T' excludes rows where the flag is NULL, because a comparison
                // with NULL is not true in MySQL.
                strSQL = strSQL + " where  M.am_accid=D.ad_accid  and M.am_flag='A' AND M.am_deleteflag != 'T' ";

                // Each filter is applied only when its id is positive. For example, AccId 0 with
                // GrpNo 5 lists every active account in group 5, and 0 and 0 lists every active
                // account.
                if (AccId > 0)
                { strSQL = strSQL + " and M.am_accid =" + AccId; }

                if (GrpNo > 0)
                { strSQL = strSQL + " and M.am_grpno =" + GrpNo; }
                strSQL = strSQL + " Order By M.am_accname  ";

                MySqlDataAdapter da = new MySqlDataAdapter(strSQL, cn);

                // Fill adds rows to the table the caller passed in. Calling this twice with the
                // same table adds the rows again unless the caller clears it first.
                da.Fill(dt);
                cn.Close();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Updates the area, fax, three contact persons, three contact mobiles and three check
        /// flags of one account_detail row. It returns 1 once ExecuteNonQuery completes and 0 after
        /// a reported error. The return value does not reflect how many rows matched, so an
        /// UpdateId with no row still gives 1.
        /// </summary>
        public int Update_ContactDetail_inquiry(Int64 UpdateId, Account ObjAcc)
        {

            //Function To Update Contact Details from Inquiry
            //For Update Query
            try
            {
                // This method asks objCmp for a connection with argument 0, while the read methods
                // in this file pass 1.
                cn = objCmp.ConnectForReader(0);


                // The SET list is built one field at a time. The area clause comes first with no
                // comma, and every later clause starts with ",", so the order of these blocks must
                // stay as it is.
                string strSQL = "update account_detail set ";

                // An empty text field is written as a literal value instead of a parameter. A null
                // field is not equal to "", so it takes the parameter branch, and ToSqlText then
                // turns it into "".
                if (ObjAcc.AccDetails.Area__AD_Area != "")
                {
                    strSQL = strSQL + "  ad_area = @Area ";
                }
                else
                {
                    // An empty area is stored as an empty string, while the other empty text
                    // fields below are stored as NULL.
                    strSQL = strSQL + "  ad_area = '' ";
                }

                if (ObjAcc.AccDetails.Fax__AD_Fax != "")
                {
                    strSQL = strSQL + "  ,ad_fax = @Fax ";
                }
                else
                {
                    strSQL = strSQL + "  ,ad_fax = null ";
                }

                if (ObjAcc.AccDetails.ContactPerson1__AD_CtPerson1 != "")
                {
                    strSQL = strSQL + "  ,ad_ctperson1 = @CtPerson1 ";
                }
                else
                {
                    strSQL = strSQL + "  ,ad_ctperson1 = null ";
                }

                if (ObjAcc.AccDetails.ContactPerson2__AD_CtPerson2 != "")
                {
                    strSQL = strSQL + " ,ad_ctperson2 = @CtPerson2  ";
                }
                else
                {
                    strSQL = strSQL + "  ,ad_ctperson2 = null ";
                }

                if (ObjAcc.AccDetails.ContactPerson3__AD_CtPerson3 != "")
                {
                    strSQL = strSQL + " , ad_ctperson3 = @CtPerson3  ";
                }
                else
                {
                    strSQL = strSQL + " , ad_ctperson3 = null ";
                }

                if (ObjAcc.AccDetails.CtMob1__AD_CtMob1 != "")
                {
                    strSQL = strSQL + " , ad_ctmob1 = @CtMob1   ";
                }
                else
                {
                    strSQL = strSQL + " , ad_ctmob1 = null  ";
                }

                if (ObjAcc.AccDetails.CtMob2__AD_CtMob2 != "")
                {
                    strSQL = strSQL + " , ad_ctmob2 = @CtMob2 ";
                }
                else
                {
                    strSQL = strSQL + " , ad_ctmob2 = null  ";
                }

                if (ObjAcc.AccDetails.CtMob3__AD_CtMob3 != "")
                {
                    strSQL = strSQL + " , ad_ctmob3 = @CtMob3  ";
                }
                else
                {
                    strSQL = strSQL + " , ad_ctmob3 = null ";
                }

                // The three check flags are always set from parameters, with no empty-value
                // branch, so they are overwritten on every call.
                strSQL = strSQL + " , ad_ctchk1 = @CtChk1  ";
                strSQL = strSQL + " , ad_ctchk2 = @CtChk2  ";
                strSQL = strSQL + " , ad_ctchk3 = @CtChk3  ";



                // For example, UpdateId 42 gives "update account_detail set ad_area = @Area , ...
                // where ad_accid = 42". Only the row with that id is changed.
                strSQL = strSQL + " where ad_accid = " + UpdateId + " ";

                MySqlCommand cmd = new MySqlCommand(strSQL, cn);
                // All parameters are added whether or not the SQL text uses them. A parameter
                // whose field took the literal NULL branch is simply left unreferenced by the
                // command.
                cmd.Parameters.AddWithValue("@Area", ToSqlText(ObjAcc.AccDetails.Area__AD_Area));
                cmd.Parameters.AddWithValue("@Fax", ToSqlText(ObjAcc.AccDetails.Fax__AD_Fax));
                cmd.Parameters.AddWithValue("@CtPerson1", ToSqlText(ObjAcc.AccDetails.ContactPerson1__AD_CtPerson1));
                cmd.Parameters.AddWithValue("@CtPerson2", ToSqlText(ObjAcc.AccDetails.ContactPerson2__AD_CtPerson2));
                cmd.Parameters.AddWithValue("@CtPerson3", ToSqlText(ObjAcc.AccDetails.ContactPerson3__AD_CtPerson3));
                cmd.Parameters.AddWithValue("@CtMob1", ToSqlText(ObjAcc.AccDetails.CtMob1__AD_CtMob1));
                cmd.Parameters.AddWithValue("@CtMob2", ToSqlText(ObjAcc.AccDetails.CtMob2__AD_CtMob2));
                cmd.Parameters.AddWithValue("@CtMob3", ToSqlText(ObjAcc.AccDetails.CtMob3__AD_CtMob3));
                cmd.Parameters.AddWithValue("@CtChk1", ToSqlText(ObjAcc.AccDetails.CtChk1__AD_CtChk1));
                cmd.Parameters.AddWithValue("@CtChk2", ToSqlText(ObjAcc.AccDetails.CtChk2__AD_CtChk2));
                cmd.Parameters.AddWithValue("@CtChk3", ToSqlText(ObjAcc.AccDetails.CtChk3__AD_CtChk3));
                cmd.ExecuteNonQuery();

                return 1;

            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        #endregion

        #region "For WHATSAPP"
        /// <summary>
        /// Sends a text message by calling a gateway URL with GET and returns the gateway's
        /// response body. It returns "" when the instance id or access token is empty, and also
        /// when the request fails.
        /// </summary>
        public string SendWhatsApp(string Number, string strMessage)
        {
            try
            {
                // The number is prefixed with "91" as given. For example, "12345" becomes
                // "9112345", and no other cleanup is done to it.
                string UrlToCall = "91" + Number;
                // Both settings are checked before any request is made, so an unconfigured install
                // shows a message box and sends nothing.
                if (oGlobal.instance_id_whatsapp=="")
                {
                    System.Windows.Forms.MessageBox.Show("Whats App Settings to be done...(InstanceId Not Set");
                    return "";
                }

                if (oGlobal.access_token_whatsapp == "")
                {
                    System.Windows.Forms.MessageBox.Show("Whats App Settings to be done...(AccessToken Not Set)");
                    return "";
                }

                // Only the message is escaped. A null message becomes an empty wamsg, and the
                // number, instance id and token are appended to the query string unchanged.
                string UrlToCall1 = "http://projects.example/wa/wa_send.php?wano=" + UrlToCall + "&wamsg=" + Uri.EscapeDataString(strMessage ?? "") + "&instanceid=" + oGlobal.instance_id_whatsapp + "&accesstoken=" + oGlobal.access_token_whatsapp;
                string p = webGETMethodWhatsApp(UrlToCall1);

                return p;
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return "";

            }

        }

        /// <summary>
        /// Works like the two-argument SendWhatsApp when mediaurl is null or empty. Otherwise it
        /// calls the media endpoint and adds the escaped media URL and file name to the query
        /// string.
        /// </summary>
        public string SendWhatsApp(string Number, string strMessage,string mediaurl,string filename)
        {
            try
            {
                string UrlToCall = "91" + Number;
                if (oGlobal.instance_id_whatsapp == "")
                {
                    System.Windows.Forms.MessageBox.Show("Whats App Settings to be done...(InstanceId Not Set");
                    return "";
                }

                if (oGlobal.access_token_whatsapp == "")
                {
                    System.Windows.Forms.MessageBox.Show("Whats App Settings to be done...(AccessToken Not Set)");
                    return "";
                }

               

                string UrlToCall1 = "http://projects.example/wa/wa_send.php?wano=" + UrlToCall + "&wamsg=" + Uri.EscapeDataString(strMessage ?? "") + "&instanceid=" + oGlobal.instance_id_whatsapp + "&accesstoken=" + oGlobal.access_token_whatsapp;
                if (!string.IsNullOrEmpty(mediaurl))
                {
                    // The media URL is rebuilt in full rather than appended to the plain one, so
                    // the endpoint name changes while the first four query values stay the same.
                    UrlToCall1 = "http://projects.example/wa/wa_send_media.php?wano=" + UrlToCall + "&wamsg=" + Uri.EscapeDataString(strMessage ?? "") + "&instanceid=" + oGlobal.instance_id_whatsapp + "&accesstoken=" + oGlobal.access_token_whatsapp;
                    // A null filename becomes an empty filename value. mediaurl is known to be
                    // non-empty at this point, so it is escaped directly.
                    UrlToCall1 = UrlToCall1 + "&mediaurl=" + Uri.EscapeDataString(mediaurl) + "&filename=" + Uri.EscapeDataString(filename ?? "");

                }
                string p = webGETMethodWhatsApp(UrlToCall1);

                return p;
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return "";

            }

        }

        /// <summary>
        /// Records a message in the wa_msgs store with its type, the "91"-prefixed number, the
        /// text, the current token and instance id, and the local time. It returns whatever
        /// ObjAmiDL.Save returns, or 0 when an exception occurs.
        /// </summary>
        public int SendWhatsApp_insertEntry(string Type,string Number, string strMessage)
        {
            try
            {
                string UrlToCall = "91" + Number;

                wa_msgs objwa = new wa_msgs();
                // SaveFlag "New" is passed to ObjAmiDL.Save together with the record.
                objwa.SaveFlag = "New";
                objwa.type__w_type = Type;
                objwa.number__w_number = UrlToCall;
                objwa.msg__w_msg = strMessage;
                objwa.token__w_token = oGlobal.access_token_whatsapp;
                objwa.instanceid__w_instanceid = oGlobal.instance_id_whatsapp;
                objwa.date__w_date = System.DateTime.Now;

                AmiData obj = new AmiData();
                // The freshly created AmiData is replaced by objwa, so Save receives the wa_msgs
                // record through the AmiData reference.
                obj = objwa;
                int status = ObjAmiDL.Save(obj);

                return status;
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }


        /// <summary>
        /// Performs a GET request and returns the whole response body as text. On any failure,
        /// including a non-success HTTP status that makes GetResponse throw, it shows the error
        /// text and returns "".
        /// </summary>
        public string webGETMethodWhatsApp(string URL)
        {
            try
            {
                string responeStr = "";

                // ServicePointManager.SecurityProtocol applies to the whole process, so this
                // assignment also sets the protocols for any later HTTPS connection made by other
                // code.
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12 | System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls;

                System.Net.HttpWebRequest wr = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(URL);
                wr.Method = "GET";
                wr.Credentials = System.Net.CredentialCache.DefaultCredentials;
                wr.UserAgent = "Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 7.1; Trident/5.0)";
                wr.Accept = "/";
                wr.UseDefaultCredentials = true;
                wr.Proxy.Credentials = System.Net.CredentialCache.DefaultCredentials;
                wr.ContentType = "application/x-www-form-urlencoded";
                // GetResponse blocks until the server answers or the request times out.
                System.Net.WebResponse resp = wr.GetResponse();

                System.IO.StreamReader sr = new System.IO.StreamReader(resp.GetResponseStream());
                // ReadToEnd reads the body using the reader's default UTF-8 decoding.
                responeStr = sr.ReadToEnd();


                sr.Close();
                return responeStr;
            }
            catch (Exception ex)
            {
                // Unlike the other methods in this file, this catch does not write to the
                // exception log. The caller receives only the empty string.
                System.Windows.Forms.MessageBox.Show(ex.Message);


                return "";
            }
        }


        //METHOD TO CALL WHATSAPP API DIRECTLY
        public void callWhatsAPP_api(string Number, string strMessage, string MediaPath, string FileName)
        {
            // The response text and the save status are both discarded. The entry is recorded as
            // "Text" even when a media URL is passed, and it is recorded whether or not the send
            // returned anything.
            string ss = SendWhatsApp(Number, strMessage, MediaPath, FileName);
            int kk = SendWhatsApp_insertEntry("Text", Number, strMessage);
        }

        /// <summary>
        /// Uploads the local file at FilePath into a folder on the FTP server named by clientid. On
        /// success it overwrites FilePath, through ref, with an https address built from the
        /// clientid and filename. On failure it shows the error and leaves FilePath unchanged.
        /// </summary>
        public void UpLoad_BackUp(ref string FilePath, ref string filename)
        {
            try
            {


                string uri = "ftp://203.0.113.10//";
                string username = "FTP_USERNAME";
                string password = "FTP_PASSWORD";

                string clientid = "";

                string appPath = System.Windows.Forms.Application.StartupPath + "\\Weldano.ini";
                // clientid comes from the "local" section of an ini file in the application
                // folder. When the key is not present, the given default is used.
                clientid = ClassLibrary1.INIAccess.INIRead(appPath, "local", "clientid", "6d000");

                string foldername = ClassLibrary1.INIAccess.INIRead(System.Windows.Forms.Application.StartupPath + @"\Amisys.InI", "Common", "LastLogin", "Demo");
                string dateFolder = DateTime.Now.ToString("yyyy-MM-dd");

                //lets check whether the client folder exists or not

                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(uri);
                request.Credentials = new NetworkCredential(username, password);
                request.Method = WebRequestMethods.Ftp.ListDirectory;

                // The listing of the server root is read one name per line. Each name is compared
                // exactly with clientid, so a difference in case or trailing text counts as not
                // found.
                StreamReader streamReader = new StreamReader(request.GetResponse().GetResponseStream());
                string directory = streamReader.ReadLine();
                bool found = false;

                while (directory != null)
                {

                    if (directory == clientid)
                    {
                        found = true;
                        break;
                    }
                    directory = streamReader.ReadLine();

                }
                streamReader.Close();

                // The folder is created only when the listing has no match. If MakeDirectory
                // fails, for instance because the folder already exists under a different
                // spelling, the whole upload stops in the catch.
                if (!found)
                {
                    //If not exist then create one.

                    request = (FtpWebRequest)WebRequest.Create(uri + clientid);
                    request.Credentials = new NetworkCredential(username, password);
                    request.UsePassive = true;
                    request.UseBinary = true;
                    request.KeepAlive = false;
                    Console.WriteLine("Getting the response");

                    request.Method = WebRequestMethods.Ftp.MakeDirectory;
                    using (var resp = (FtpWebResponse)request.GetResponse())
                    {
                        Console.WriteLine(resp.StatusCode);
                    }

                }

                // Get the object used to communicate with the server.
                WebClient request1 = new WebClient();

                // For example, clientid "c1" and filename "a.zip" give the FTP root followed by
                // "c1/a.zip".
                string url = uri + clientid + "/" + filename;

                // Upload the file from the local computer to the FTP server.
                request1.Credentials = new NetworkCredential(username, password);

                // UploadFile sends the local file's bytes with the FTP STOR command, and the
                // server may overwrite a file of the same name.
                request1.UploadFile(url, WebRequestMethods.Ftp.UploadFile, FilePath);

                 // This address is assigned only after the upload returns, so callers can tell
                 // success from failure by whether FilePath changed.
                 FilePath = "https://test.example/wa/"+ clientid + "/" + filename;


                request1.Dispose();
            }
            catch (Exception ex)
            {


                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Does the same folder check and upload as UpLoad_BackUp, but it returns the FTP URL of
        /// the uploaded file instead of rewriting the path. Neither ref argument is changed. It
        /// returns "" after showing the error when any step fails.
        /// </summary>
        public string UpLoad_BackUp1(ref string LastDataBackUpFile, ref string filename)
        {
            try
            {
                string uri = "ftp://203.0.113.10//";
                string username = "FTP_USERNAME";
                string password = "FTP_PASSWORD";
                string dateFolder = DateTime.Now.ToString("yyyy-MM-dd");

                string clientid;
                string appPath = System.Windows.Forms.Application.StartupPath + "\\Weldano.ini";
                // Uses the same ini key and default as UpLoad_BackUp, so both methods write into
                // the same client folder.
                clientid = ClassLibrary1.INIAccess.INIRead(appPath, "local", "clientid", "6d000");

                //lets check whether the client folder exists or not

                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(uri);
                request.Credentials = new NetworkCredential(username, password);
                request.Method = WebRequestMethods.Ftp.ListDirectory;

                StreamReader streamReader = new StreamReader(request.GetResponse().GetResponseStream());
                string directory = streamReader.ReadLine();
                bool found = false;

                // Each listed name that is not a match is echoed to the console before the next
                // one is read. The loop ends at the first match or when the listing runs out.
                while (directory != null)
                {
                    if (directory == clientid)
                    {
                        found = true;
                        break;
                    }
                    Console.WriteLine(directory);
                    directory = streamReader.ReadLine();
                }
                streamReader.Close();

                if (!found)
                {
                    //If not exist then create one.

                    request = (FtpWebRequest)WebRequest.Create(uri + clientid);
                    request.Credentials = new NetworkCredential(username, password);
                    request.UsePassive = true;
                    request.UseBinary = true;
                    request.KeepAlive = false;
                    Console.WriteLine("Getting the response");

                    request.Method = WebRequestMethods.Ftp.MakeDirectory;
                    using (var resp = (FtpWebResponse)request.GetResponse())
                    {
                        Console.WriteLine(resp.StatusCode);
                    }
                }

                string url = uri + clientid + "/" + filename;

                // Upload the file from the local computer to the FTP server.
                using (WebClient client = new WebClient())
                {
                    client.Credentials = new NetworkCredential(username, password);
                    // The using block disposes the WebClient even when UploadFile throws.
                    client.UploadFile(url, WebRequestMethods.Ftp.UploadFile, LastDataBackUpFile);
                }

                return url;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
                return "";
            }
        }

        #endregion

        #region "Backup"
        /// <summary>
        /// Returns every row of the account_master and account_detail join with all columns, or
        /// null on error.
        /// </summary>
        public DataTable ReadAccountByDate(DateTime ModifiedDate, DateTime lastSync)
        {
            try
            {

                cn = objCmp.ConnectForReader(1);

                string strSQL = "";
                DataTable dt = new DataTable();
                // The backtick-quoted table name and the unquoted one are treated alike by MySQL
                // here. The join drops accounts that have no detail row.
                strSQL = " SELECT * FROM `account_master` AM,account_detail AD where AM.AM_accid = AD.Ad_accid ";
                MySqlDataAdapter da = new MySqlDataAdapter(strSQL, cn);
                da.Fill(dt);
                cn.Close();
                return dt;
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Returns all account_balance rows for one account id. An id with no rows gives an empty
        /// table, and an error gives null.
        /// </summary>
        public DataTable ReadAccountBalanceByAccountId(long AccId)
        {
            try
            {

                cn = objCmp.ConnectForReader(1);

                string strSQL = "";
                DataTable dt = new DataTable();
                // For example, AccId 42 produces "where AB_accid = 42 ", so every balance row
                // stored for that id is returned.
                strSQL = " SELECT * FROM `account_balance` where AB_accid = " + AccId + " ";
                MySqlDataAdapter da = new MySqlDataAdapter(strSQL, cn);
                da.Fill(dt);
                cn.Close();
                return dt;
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Takes AccIds as a comma-separated list of ids and returns the matching joined account
        /// rows, most recently modified first, or null on error.
        /// </summary>
        public DataTable ReadAccountByDate(string AccIds)
        {
            try
            {

                cn = objCmp.ConnectForReader(1);

                string strSQL = "";
                DataTable dt = new DataTable();
                strSQL = " SELECT * FROM `account_master` AM,account_detail AD where AM.AM_accid = AD.Ad_accid ";
                // The text is placed inside IN ( ) as given. For example, "3,7" gives "in (3,7)".
                // An empty string gives "in ()", which MySQL rejects, so the method returns null.
                strSQL = strSQL + " and AM.AM_accId in (" + AccIds + ")   ";
                // The sort is descending by AM_ModifiedDate, so the first row is the most recently
                // modified account.
                strSQL = strSQL + " order by AM.AM_ModifiedDate desc";
                MySqlDataAdapter da = new MySqlDataAdapter(strSQL, cn);
                da.Fill(dt);
                cn.Close();
                return dt;
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        #endregion
    }
}
