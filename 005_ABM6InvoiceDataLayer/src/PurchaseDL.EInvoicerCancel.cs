/*
 * Cancels registered e-invoices through a web service and keeps the local call logs that a usage
 * quota is counted from. Cancel_EInvoiceRBill_Http checks the quota with get_ewaybill_count, loads
 * the chosen invoice rows, gets a token from Get_Token_Einvoice, posts each cancellation through
 * webPostMethod, and clears the invoice's e-invoice fields when the reply counts as a success.
 * Each cancellation post is recorded as a server_manager entry and each failed one also as a
 * server_error entry. save_manager_new and save_error_new write these lists at the end of the
 * batch or when it stops on certain response codes. BindIdList turns comma-separated id text into
 * SQL parameters for the IN lists of both queries.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ABM6_Voucher.Defination;
using System.IO;
using System.Net;
using MySql.Data.MySqlClient;
using System.Collections.Generic;
using ABM6_Account.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {

        #region Methods
        /// <summary>
        /// Cancels every invoice whose id is in StrIds, one web request per row, and returns 1 when
        /// the loop finishes or 0 when it stops early. It stops early on an exhausted quota, a
        /// token sentinel, one of the listed response codes, or an exception. The IRNNo argument is
        /// replaced by each row's stored IRN before it is used, so the value passed in never
        /// reaches the request.
        /// </summary>
        public int Cancel_EInvoiceRBill_Http(string StrIds,string IRNNo)
        {
            try
            {
                // The count covers all logged calls except token requests, and every cancellation
                // attempt adds one logged call. If the count query fails, 0 is returned and the
                // check below passes.
                int count = get_ewaybill_count();
                // Worked example: with EwayCounter 500 and 500 logged calls, the batch stops
                // before any request is made. The same happens once the count goes past the limit.
                if (count >= oGlobal.EwayCounter)
                {
                    MessageBox.Show("Your API for e-Invoice/e-Way Bill has finished." + Environment.NewLine + " Please contact Weldano For Recharge e-Invoice/e-Way generation.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return 0;
                }
                // Worked example: with EwayCounter 500, WarningCounter 10 and 495 logged calls, 5
                // < 10 shows "5 ... left" and the batch goes on. With 480 logged calls, 20 is not
                // below 10 and no warning appears.
                if ((oGlobal.EwayCounter - count )< oGlobal.EwayWarningCounter)
                {
                    MessageBox.Show("You have  " + (oGlobal.EwayCounter - count) + " e-Invoice/e-Way Bill APIs balance left in your account." + Environment.NewLine + " Please contact Weldano For Recharge e-Invoice/e-Way generation.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // dateTime starts as the current time, so the check in the loop sees an expired
                // validity and fetches a token on the first row.
                DateTime dateTime = DateTime.Now;
                string Accesstoken = "";
                DataTable dt = new DataTable();
                List<server_error> lsterror = new List<server_error>();
                List<server_manager> lstmanager = new List<server_manager>();
                cn = objCmp.ConnectForReader(0);
                string sqry = Environment.NewLine;
                sqry = sqry + "  select IM_Id,IM_InvoiceNo,IM_EInvoiceAckNo ,IM_EInvoiceIRN,IM_EInvoiceAckDate " + Environment.NewLine;
                sqry = sqry + "  from invoice_master M " + Environment.NewLine;
                MySqlCommand cmds = new MySqlCommand();
                cmds.Connection = cn;
                // One parameter is added per id, for example @imid0,@imid1 for "7,9", so the id
                // text itself never goes into the SQL string.
                sqry = sqry + " where M.IM_id in (" + BindIdList(cmds, StrIds, "imid") + ")";
                cmds.CommandText = sqry;
                MySqlDataAdapter adp = new MySqlDataAdapter(cmds);
                adp.Fill(dt);
                // One Filter serves every row, and only InvoiceNo is set in this method. The
                // customer, date, amount, pincode and distance values copied into the log records
                // are whatever a new Filter holds.
                Filter Objfilter = new Filter();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string resp;
                    string ID = dt.Rows[i]["IM_Id"].ToString();
                    Objfilter.InvoiceNo = dt.Rows[i]["IM_InvoiceNo"].ToString();
                    IRNNo = dt.Rows[i]["IM_EInvoiceIRN"].ToString();
                    // A token is fetched when none is held yet or when the validity returned with
                    // the last stored token has passed. Get_Token_Einvoice changes dateTime only
                    // when it finds a stored token. After it requests a fresh one, dateTime keeps
                    // its old value and the next row calls it again, which then reads the newly
                    // stored row.
                    if (dateTime <= DateTime.Now || Accesstoken == "")
                    {
                        Accesstoken = Get_Token_Einvoice(ref dateTime);
                        var result = DateTime.Compare(dateTime, DateTime.Now);
                        // "N" and "0" are the only sentinels checked here, and either one stops
                        // the whole batch before any request is made. Any other string is used as
                        // the token.
                        if (Accesstoken == "N")
                        {
                            MessageBox.Show("Your Demo for e-Invoice/e-Way bill has expired." + Environment.NewLine + " Please contact Weldano For Validating e-Invoice/e-Way generation.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return 0;
                        }
                        if( Accesstoken == "0")
                        {
                            MessageBox.Show("Token not Generated.. invalid id and password" + Environment.NewLine + " Please contact Weldano For Validating e-Invoice/e-Way generation.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return 0;
                        }
                    }
                    // The cancel reason code "1" and the remark "Wrong entry" are fixed, so every
                    // invoice in the batch is cancelled with the same reason.
                    var json = "{" + Environment.NewLine;
                    json = json + "\"Irn\":\"" + IRNNo + "\","+ Environment.NewLine;
                    json = json + "\"CnlRsn\":\"1\"," + Environment.NewLine;
                    json = json + "\"CnlRem\":\"Wrong entry\"" + Environment.NewLine;
                    json = json + "}" + Environment.NewLine;
                   

                    // The JSON body and the account credentials from oGlobal are sent as form
                    // fields, together with the current token.
                    var postData = "json1=" + json + "&aspid=" + oGlobal.TaxproaspId +
                        "&asppassword=" + oGlobal.Taxproasppassword +
                        "&gstno=" + oGlobal.GSTNo +
                        "&user_name=" + oGlobal.GSTId +
                        "&eInvPwd=" + oGlobal.GSTPassword +
                        "&token=" + Accesstoken;

                    var URL = oGlobal.WebURLWay + "einvcancel.php";
                    resp = webPostMethod(postData,URL, "CANCEL", "");
                    // A row counts as failed when the response contains this exact Status
                    // marker, or when it is not JSON, such as an exception message from
                    // webPostMethod.
                    if( resp.Contains("\"Status\":\"0\"") || !resp.TrimStart().StartsWith("{")) 
                    {
                        // Both the raw response and a summary naming the IRN are shown, and the
                        // summary is also kept as the error text of the log entry.
                        string error = "This EInvoice is not Cancelled, EInvice no :" + IRNNo + " is not done."+ Environment.NewLine ;
                        MessageBox.Show(resp, "Error", MessageBoxButtons.OK);
                        MessageBox.Show(error , "Error", MessageBoxButtons.OK);
                        server_error objerr = new server_error();
                        objerr.fromgstno__e_fromgstno = oGlobal.GSTNo;
                        objerr.fromname__e_fromname = oGlobal.CmpName;
                        objerr.togstno__e_togstno = Objfilter.CustGstNo;
                        objerr.toname__e_toname = Objfilter.CustomerName;
                        objerr.billno__e_billno = Objfilter.InvoiceNo;
                        objerr.billdate__e_billdate = Objfilter.FromDate;
                        objerr.entrydate__e_entrydate = DateTime.Now;
                        objerr.apierror__e_apierror = resp.ToString();
                        objerr.error__e_error = error;
                        objerr.type__e_type = "CANEINV";
                        lsterror.Add(objerr);
                    }
                    else
                    {
                        // On success, the IRN, the acknowledgement number and the acknowledgement
                        // date are cleared, and the whole response text is kept as remarks. ID is
                        // the row's own IM_Id, so only that invoice changes.
                        cn = objCmp.ConnectForReader(0);
                        sqry = " Update invoice_master set   IM_EInvoiceIRN = '', IM_EInvoiceAckNo='',IM_EInvoiceAckDate =null,IM_EInvoiceRemarks = @remarks where IM_Id = @id";
                        MySqlCommand cmdu = new MySqlCommand(sqry, cn);
                        cmdu.Parameters.AddWithValue("@remarks", resp);
                        cmdu.Parameters.AddWithValue("@id", ID);
                        cmdu.ExecuteNonQuery();
                    }
                    // A manager record is added for every row, whether or not it failed. This is
                    // what makes each attempt count against the quota on later runs.
                    server_manager objman = new server_manager();
                    objman.type__e_type = "CANEINV";
                    objman.entrydate__e_entrydate = DateTime.Now;
                    objman.apiresponse__e_apiresponse = resp;
                    objman.fromgstno__e_fromgstno = oGlobal.GSTNo;
                    objman.fromname__e_fromname = oGlobal.FormName;
                    // The logged status comes from status_cd alone and is "1" for any reply
                    // without status_cd "0". This is separate from the failure test above, so a
                    // row can be logged as an error and still carry status "1".
                    if (resp.Contains("\"status_cd\":\"0\""))
                    {
                        objman.status__e_status = "0";
                    }
                    else
                    {
                        objman.status__e_status = "1";
                    }
                    objman.action__e_action = "Cancel E-Invoice Bill";
                    objman.clientcode__e_clientcode = oGlobal.RegCode;
                    objman.clientid__e_clientid = oGlobal.RegId;
                    objman.clientname__e_clientname = oGlobal.RegName;
                    objman.custgstno__e_custgstno = Objfilter.CustGstNo;
                    objman.custname__e_custname = Objfilter.CustomerName;
                    objman.billno__e_billno = Objfilter.InvoiceNo;
                    objman.billdate__e_billdate = Objfilter.FromDate;
                    objman.billamt__e_billamt = Objfilter.BillAmt;
                    objman.frompincode__e_frompincode = oGlobal.FormPincode;
                    objman.topincode__e_topincode = Objfilter.CustPincode;
                    objman.distance__e_distance = (long)Objfilter.Distance;
                    lstmanager.Add(objman);

                    // These response codes end the whole batch. The logs gathered so far,
                    // including the current row, are saved first, so that none of the attempts
                    // already made is lost.
                    if (resp.Contains("GSP752") || resp.Contains("GSP100") || resp.Contains("GSP101") || resp.Contains("GSP102"))
                    {
                        if (lstmanager.Count > 0)
                        {
                            save_manager_new(lstmanager);
                        }
                        if (lsterror.Count > 0)
                        {
                            save_error_new(lsterror);
                        }
                        return 0;
                    }
                }
                if (lstmanager.Count > 0)
                {
                    save_manager_new(lstmanager);
                }
                if (lsterror.Count > 0)
                {
                    save_error_new(lsterror);
                }
                return 1;
            }
            catch (Exception ex)
            {
                // The message names the class and this method. In this path the gathered manager
                // and error lists are not saved, so calls made before the exception are not
                // logged.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Loads the account name and detail row for ObjFilter.HasteId and copies them into
        /// ObjFilter. With several matching rows the last one wins. With none, ObjFilter is left
        /// unchanged.
        /// </summary>
        public void GetHaste_Detail_EInvoicer(ref ABM6_Voucher.Defination.Filter ObjFilter)
        {
            
            cn = objCmp.ConnectForReader(0);
            string sqry = Environment.NewLine;
            sqry = sqry + " select   AM.Am_AccName HasteName ,AD.AD_CGSTNo,AD.AD_Address1,AD.AD_Address2 ,AD.AD_Distance,AD.AD_Pin,AD.AD_GState  ,AD.AD_City,AD.AD_GStateCode " + Environment.NewLine;
            sqry = sqry + "  from account_master AM, account_detail AD " + Environment.NewLine;
            sqry = sqry + "  where  AM.AM_AccId = AD.AD_AccId    " + Environment.NewLine;
            MySqlCommand cmds = new MySqlCommand();
            cmds.Connection = cn;
            // HasteId is turned into text and then bound as parameters, so a single id becomes
            // @accid0.
            sqry = sqry + " and AM.AM_AccId in (" + BindIdList(cmds, Convert.ToString(ObjFilter.HasteId), "accid") + ")";
            cmds.CommandText = sqry;
            DataTable dt = new DataTable();
            MySqlDataAdapter adpt = new MySqlDataAdapter(cmds);
            adpt.Fill(dt);
            for (int j = 0; j < dt.Rows.Count; j++)
            {
                ObjFilter.HasteGstNo = dt.Rows[j]["AD_CGSTNo"].ToString();
                ObjFilter.HasteName = dt.Rows[j]["HasteName"].ToString();
                ObjFilter.HasteAdd1 = dt.Rows[j]["AD_Address1"].ToString();
                ObjFilter.HasteAdd2 = dt.Rows[j]["AD_Address2"].ToString();
                ObjFilter.HasteCity = dt.Rows[j]["AD_City"].ToString();
                ObjFilter.HastePincode = dt.Rows[j]["AD_Pin"].ToString();
                ObjFilter.HasteStateCode = dt.Rows[j]["AD_GStateCode"].ToString();
                // int.Parse throws a FormatException when AD_Distance is null or empty, because
                // DBNull turns into an empty string. Nothing in this method catches it.
                ObjFilter.HasteDistance = int.Parse(dt.Rows[j]["AD_Distance"].ToString());
            }
        }

        private static string BindIdList(MySqlCommand cmd, string ids, string prefix)
        {
            List<string> names = new List<string>();
            if (ids != null)
            {
                foreach (string part in ids.Split(','))
                {
                    // Whitespace and the single or double quotes around each piece are removed, so
                    // quoted id lists bind the bare value.
                    string value = part.Trim().Trim('\'', '"').Trim();
                    if (value.Length == 0) continue;
                    // The suffix is the count of names added so far, so skipped empty pieces leave
                    // no gaps in the numbering.
                    string name = "@" + prefix + names.Count;
                    cmd.Parameters.AddWithValue(name, value);
                    names.Add(name);
                }
            }
            return string.Join(",", names);
        }

        /// <summary>
        /// Copies whatever is left of the stream into memory and returns it as an array. It is used
        /// when the response length is not known in advance.
        /// </summary>
        private static byte[] ReadAllFrom(Stream source)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                source.CopyTo(ms);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Counts the rows logged in the local ewayaapi_manager table, leaving out ACCESSTOKEN
        /// entries, so only real API calls use up the quota. Any failure returns 0.
        /// </summary>
        public int get_ewaybill_count()
        {
            try
            {
                localcn = objCmp.LocalConnectForReader();
                string sqry = "";
                
                sqry = "SELECT   count(*) from ewayaapi_manager where  e_type not in ('ACCESSTOKEN');";
                MySqlCommand cmdu = new MySqlCommand(sqry, localcn);
                int cnt = int.Parse(cmdu.ExecuteScalar().ToString());
                return cnt;
            }
            catch (Exception ex)
            {
                return 0;
            }
        }


        /// <summary>
        /// Inserts one ewayaapi_manager row per record over the local connection. The e_apiresponse
        /// column receives an empty string literal, so the response text held in the record is not
        /// written here, and clientid has no column in the insert.
        /// </summary>
        public void save_manager_new(List<ABM6_Account.Defination.server_manager> objlstmanager)
        {
            try
            {
                localcn = objCmp.LocalConnectForReader();
                for (int i = 0; i < objlstmanager.Count; i++)
                {
                    var sqry = "INSERT INTO ewayaapi_manager (e_type  ,  e_entrydate  ,  e_fromgstno  ,  e_fromname  ,  e_status  ,  e_apiresponse  ,  e_clientname  ,  e_clientcode  ,  e_action  ,  e_billno  ,  e_billdate  ,  e_custgstno  ,  e_custname  ,  e_frompincode  ,  e_topincode  ,  e_distance,e_billamt"
                               + "  ) VALUES ";
                    sqry = sqry + "(";
                    sqry = sqry + "@type,";
                    sqry = sqry + "@entrydate,";
                    sqry = sqry + "@fromgstno,";
                    sqry = sqry + "@fromname,";
                    sqry = sqry + "@status,";
                    sqry = sqry + "'' ,";
                    sqry = sqry + "@clientname,";
                    sqry = sqry + "@clientcode,";
                    sqry = sqry + "@action,";
                    sqry = sqry + "@billno,";
                    sqry = sqry + "@billdate,";
                    sqry = sqry + "@custgstno,";
                    sqry = sqry + "@custname,";
                    sqry = sqry + "@frompincode,";
                    sqry = sqry + "@topincode,";
                    sqry = sqry + "@distance,";
                    sqry = sqry + "@billamt );";

                    MySqlCommand cmdu = new MySqlCommand(sqry, localcn);
                    cmdu.Parameters.AddWithValue("@type", objlstmanager[i].type__e_type);
                    // Dates are sent as "yyyy-MM-dd HH:mm:ss" text, not as DateTime values.
                    cmdu.Parameters.AddWithValue("@entrydate", objlstmanager[i].entrydate__e_entrydate.ToString("yyyy-MM-dd HH:mm:ss"));
                    cmdu.Parameters.AddWithValue("@fromgstno", objlstmanager[i].fromgstno__e_fromgstno);
                    cmdu.Parameters.AddWithValue("@fromname", objlstmanager[i].fromname__e_fromname);
                    cmdu.Parameters.AddWithValue("@status", objlstmanager[i].status__e_status);
                    cmdu.Parameters.AddWithValue("@clientname", objlstmanager[i].clientname__e_clientname);
                    cmdu.Parameters.AddWithValue("@clientcode", objlstmanager[i].clientcode__e_clientcode);
                    cmdu.Parameters.AddWithValue("@action", objlstmanager[i].action__e_action);
                    cmdu.Parameters.AddWithValue("@billno", objlstmanager[i].billno__e_billno);
                    cmdu.Parameters.AddWithValue("@billdate", objlstmanager[i].billdate__e_billdate.ToString("yyyy-MM-dd HH:mm:ss"));
                    cmdu.Parameters.AddWithValue("@custgstno", objlstmanager[i].custgstno__e_custgstno);
                    cmdu.Parameters.AddWithValue("@custname", objlstmanager[i].custname__e_custname);
                    cmdu.Parameters.AddWithValue("@frompincode", objlstmanager[i].frompincode__e_frompincode);
                    cmdu.Parameters.AddWithValue("@topincode", objlstmanager[i].topincode__e_topincode);
                    cmdu.Parameters.AddWithValue("@distance", objlstmanager[i].distance__e_distance);
                    cmdu.Parameters.AddWithValue("@billamt", objlstmanager[i].billamt__e_billamt);
                    // Any exception ends the loop silently. The records after the failing one are
                    // not inserted and the caller is not told.
                    cmdu.ExecuteNonQuery();



                }

            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Inserts one ewayaapi_errorlog row per error record over the local connection. Any
        /// exception is swallowed in the same way as in save_manager_new.
        /// </summary>
        public void save_error_new(List<ABM6_Account.Defination.server_error> objlsterror)
        {
            try
            {
                localcn = objCmp.LocalConnectForReader();
                for (int i = 0; i < objlsterror.Count; i++)
                {
                    var sqry = "INSERT INTO ewayaapi_errorlog (e_entrydate,e_type,e_fromgstno,e_fromname,e_togstno,e_toname,e_billno,e_billdate,e_apierror,e_error) VALUES ";
                    sqry = sqry + "(";
                    sqry = sqry + "@entrydate,";
                    sqry = sqry + "@type,";
                    sqry = sqry + "@fromgstno,";
                    sqry = sqry + "@fromname,";
                    sqry = sqry + "@togstno,";
                    sqry = sqry + "@toname,";
                    sqry = sqry + "@billno,";
                    sqry = sqry + "@billdate,";
                    sqry = sqry + "@apierror,";
                    sqry = sqry + "@error );";
                    MySqlCommand cmdu = new MySqlCommand(sqry, localcn);
                    // The entry date is the time of saving, not the entrydate stored in the
                    // record.
                    cmdu.Parameters.AddWithValue("@entrydate", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    cmdu.Parameters.AddWithValue("@type", objlsterror[i].type__e_type);
                    cmdu.Parameters.AddWithValue("@fromgstno", objlsterror[i].fromgstno__e_fromgstno);
                    cmdu.Parameters.AddWithValue("@fromname", objlsterror[i].fromname__e_fromname);
                    cmdu.Parameters.AddWithValue("@togstno", objlsterror[i].togstno__e_togstno);
                    cmdu.Parameters.AddWithValue("@toname", objlsterror[i].toname__e_toname);
                    cmdu.Parameters.AddWithValue("@billno", objlsterror[i].billno__e_billno);
                    // Only the date part of the bill date is written here.
                    cmdu.Parameters.AddWithValue("@billdate", objlsterror[i].billdate__e_billdate.ToString("yyyy-MM-dd"));
                    cmdu.Parameters.AddWithValue("@apierror", objlsterror[i].apierror__e_apierror);
                    cmdu.Parameters.AddWithValue("@error", objlsterror[i].error__e_error);
                    cmdu.ExecuteNonQuery();
                }


            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Returns a stored token that is still valid, or requests a new one and stores it. The
        /// results are "N" when validation refuses, "0" when the service reports status_cd 0, or
        /// "0" on error. Validaty is set only when a stored token is found.
        /// </summary>
        public string Get_Token_Einvoice(ref DateTime Validaty)
        {
            try
            {
                List<server_manager> lstmanager = new List<server_manager>();
                // The token table is read through ConnectForReader(0), while the insert below uses
                // ConnectForReader(1).
                cn = objCmp.ConnectForReader(0);
                string authToken = "";
                DateTime dateTime = DateTime.Now;
                var datetimestr = dateTime.ToString("yyyy-MM-dd H:mm:ss");

                // Picks the newest row (highest e_id) whose validity is still later than the
                // current time.
                string sqry = " select * from z_einvoice_token where e_validity > '" + datetimestr + "' order by e_id desc limit 1" + Environment.NewLine;
                MySqlCommand cmdm = new MySqlCommand(sqry, cn);
                MySqlDataReader msr = cmdm.ExecuteReader();
                // The limit of 1 means the loop runs at most once. authToken stays empty when no
                // row is still valid.
                while (msr.Read())
                {
                    authToken = msr["e_token"].ToString();
                    Validaty = Convert.ToDateTime(msr["e_validity"].ToString());
                }
                msr.Close();
                if (authToken.Length == 0)
                {
                    // Validation runs only when a new token is needed, and an "N" result is
                    // returned before any request is sent.
                    var resp = validate_ewaybill();
                    if (resp == "N")
                    {
                        return resp;
                    }

                    var json = "aspid=" + oGlobal.TaxproaspId +
                        "&asppassword=" + oGlobal.Taxproasppassword +
                        "&gstno=" + oGlobal.GSTNo +
                        "&user_name=" + oGlobal.GSTId +
                        "&eInvPwd=" + oGlobal.GSTPassword;
                   
                    var URL = oGlobal.WebURLWay + "einvautapi1.php";
                    string respToken = webPostMethod(json, URL, "ACCESSTOKEN", "");
                    // A status_cd of "0" gives the "0" sentinel and nothing is stored. The call is
                    // still logged below.
                    if(respToken.Contains("\"status_cd\":\"0\""))
                    {
                        authToken = "0";
                    }
                    else
                    {
                        // The offset 13 is the length of "AuthToken" in quotes plus the colon and
                        // opening quote. Worked example: for {"AuthToken":"abc","TokenExpiry":...}
                        // the substring starts at the 'a' and ends before the next "," sequence,
                        // giving "abc". If the AuthToken key is missing, Substring throws and the
                        // catch returns "0".
                        int I = respToken.IndexOf("\"AuthToken\"");
                        int j = respToken.IndexOf("\",\"", I);
                        authToken = respToken.Substring(I + 13, j - I - 13);
                        I = respToken.IndexOf("\"TokenExpiry\"");
                        DateTime dateTime2 = DateTime.Now;
                        dateTime2 = dateTime2.AddMinutes(360);
                        var datetimestr2 = dateTime2.ToString("yyyy-MM-dd H:mm:ss");
                        // The stored validity is the 19 characters after "TokenExpiry" plus the
                        // colon and opening quote (13 + 2 = 15), which matches a "yyyy-MM-dd
                        // HH:mm:ss" timestamp. The value computed just above is overwritten.
                        datetimestr2 = respToken.Substring(I + 15, 19);
                        cn = objCmp.ConnectForReader(1);
                        sqry = " INSERT INTO  z_einvoice_token (e_token,e_validity,e_remarks) VALUES (@token,@validity,@remarks); " + Environment.NewLine;

                        MySqlCommand cmdu = new MySqlCommand(sqry, cn);
                        cmdu.Parameters.AddWithValue("@token", authToken);
                        cmdu.Parameters.AddWithValue("@validity", datetimestr2);
                        cmdu.Parameters.AddWithValue("@remarks", respToken);
                        cmdu.ExecuteNonQuery();
                    }
                    // Token requests are logged with type ACCESSTOKEN, which get_ewaybill_count
                    // leaves out of the quota.
                    server_manager objman = new server_manager();
                    objman.type__e_type = "ACCESSTOKEN";
                    objman.entrydate__e_entrydate = DateTime.Now;
                    objman.apiresponse__e_apiresponse = respToken;
                    objman.fromgstno__e_fromgstno = oGlobal.GSTNo;
                    objman.fromname__e_fromname = oGlobal.FormName;
                    if (respToken.Contains("\"status_cd\":\"0\""))
                    {
                        objman.status__e_status = "0";
                    }
                    else
                    {
                        objman.status__e_status = "1";
                    }
                    objman.action__e_action = "Access Token Invoice";
                    objman.clientcode__e_clientcode = oGlobal.RegCode;
                    objman.clientid__e_clientid = oGlobal.RegId;
                    objman.clientname__e_clientname = oGlobal.RegName;
                    objman.custgstno__e_custgstno = "";
                    objman.custname__e_custname = "";
                    objman.billno__e_billno = "";
                    objman.billdate__e_billdate = DateTime.Now;
                    objman.billamt__e_billamt = 0;
                    objman.frompincode__e_frompincode = "";
                    objman.topincode__e_topincode = "";
                    objman.distance__e_distance = 0;
                    lstmanager.Add(objman);
                }

                // When a stored token was reused, the list is empty and nothing is inserted.
                save_manager_new(lstmanager);
                return authToken;
            }
            catch (Exception ex)
            {
                // Any exception gives "0", which the cancel loop reports as a token failure and
                // then stops.
                return "0";
            }


        }


        /// <summary>
        /// Sends postData as a UTF-8 form POST to URL and returns the response body as text. For
        /// strtype "PRINT" it saves the body as a PDF instead and returns an empty string. On
        /// failure it shows the exception message and returns that message, which is not JSON.
        /// </summary>
        public string webPostMethod(string postData,string URL, string strtype,string strbillno)
        {
            WebResponse response = null;
            try
            {


                string obj = "";

                HttpWebRequest wr = (HttpWebRequest)WebRequest.Create(URL);
                wr.Method = "POST";

                wr.ContentType = "application/x-www-form-urlencoded";
                wr.Accept = "/";
                wr.Credentials = CredentialCache.DefaultCredentials;
                wr.UserAgent = "Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 7.1; Trident/5.0)";
                byte[] byte1 = System.Text.Encoding.UTF8.GetBytes(postData);
                wr.ContentLength = byte1.Length;
                System.IO.Stream str = wr.GetRequestStream();
                str.Write(byte1, 0, byte1.Length);
                str.Close();
                response = wr.GetResponse();
                str = response.GetResponseStream();
                if (strtype == "PRINT")
                {
                    // The PDF goes to oGlobal.EwayPath when it is set, otherwise to an EwayBill
                    // folder under the startup path. The file is named after strbillno.
                    string @path = System.Windows.Forms.Application.StartupPath + "\\EwayBill\\";
                    if (oGlobal.EwayPath != null) { @path = oGlobal.EwayPath; }
                    var pdfPath = @path + strbillno + ".pdf";
                    BinaryReader stream = new BinaryReader(str);
                    // The read size comes from the Content-Length header; without that header the
                    // body is read to the end instead.
                    byte[] response2A = response.ContentLength >= 0 ? stream.ReadBytes((int)response.ContentLength) : ReadAllFrom(str);
                    File.WriteAllBytes(pdfPath, response2A);
                    // The saved PDF is then opened with the shell's default handler for the file.
                    System.Diagnostics.Process.Start(pdfPath);
                }
                else
                {
                    StreamReader stre = new StreamReader(str);
                    obj = stre.ReadToEnd();
                    stre.Close();
                }
                str.Close();
                response.Close();
                return obj;
            }
            catch (Exception ex)
            {
                // The response is closed here only if one was received before the exception.
                if (response != null) response.Close();
                MessageBox.Show(ex.Message);
                return ex.Message;
            }
        }
        #endregion
    }

}
