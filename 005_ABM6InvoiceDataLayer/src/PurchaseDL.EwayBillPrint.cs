/*
 * Fetches and prints e-way bills for a comma-separated list of invoice ids, and loads an account's
 * GST and address details into a filter. Generate_EwayBill_Http_Print first checks the API usage
 * count against the limits in oGlobal. It then reads the invoices with their customer details and
 * gets a token from Get_Token. Get_Token reuses an unexpired token stored in z_ewaybill_token, or
 * requests and stores a new one. For each invoice a fetch request and then a print request go to
 * endpoints under oGlobal.WebURLWay; every call is logged as a server_manager entry and every
 * failure as a server_error entry, and both lists are saved at the end or when a stop code is
 * seen. All three methods reassign the shared cn connection field.
 */
using System;
using MySql.Data.MySqlClient;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;

using LorraTor;
using ABM6_Account;
using ABM6_Item;
using ABM6_Challan;
using ABM6_Voucher;
using ABM6_Reference;
using ABM6_Account.Defination;
using ABM6_Invoice.DataLayer;

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        public int Generate_EwayBill_Http_Print(string StrIds)
        {
            try
            {
                int CounterCof = this.get_ewaybill_count();
                // Usage gate. With EwayCounter 100 and a count of 100 or more, the method stops
                // here and returns 0 before any request is sent.
                if (CounterCof >= oGlobal.EwayCounter)
                {
                    MessageBox.Show("Your API for e-Invoice/e-Way Bill has finished." + Environment.NewLine + " Please contact Weldano For Recharge e-Invoice/e-Way generation.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return 0;

                }
                // The warning does not stop the run. With EwayCounter 100, a count of 95 and
                // EwayWarningCounter 10, the remaining 5 is below 10, so the user sees "5 ...
                // balance left" and processing goes on.
                if (oGlobal.EwayCounter - CounterCof < oGlobal.EwayWarningCounter)
                {
                    MessageBox.Show("You have  " + (oGlobal.EwayCounter - CounterCof) + " e-Invoice/e-Way Bill APIs balance left in your account." + Environment.NewLine + " Please contact Weldano For Recharge e-Invoice/e-Way generation.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }

                // Starting at the current time makes the validity check below true on the first
                // invoice, so a token is always fetched before the first request.
                DateTime DatValidity = DateTime.Now;
                string Token = "";




                DataTable oDs = new DataTable();
                List<server_error> ErrorList = new List<server_error>();
                List<server_manager> MnagerList = new List<server_manager>();//add for save api

                cn = objCmp.ConnectForReader(0);

                // An empty StrIds still gives one element, so the query runs with a single empty
                // id and returns no rows. The method then returns 1 without sending any request.
                string[] IdList = StrIds.Split(',');
                string IdParams = "";
                for (int k = 0; k < IdList.Length; k++)
                {
                    // Builds one placeholder per id. For example, "5,7,9" becomes
                    // "@id0,@id1,@id2", and the ids are bound separately below.
                    IdParams += (k > 0 ? "," : "") + "@id" + k;
                }

                var SqlCmd = System.Environment.NewLine ?? "";
                // These are inner joins. An invoice whose customer or transport has no
                // account_detail row is dropped from the result and gets no e-way bill request. A
                // customer with several account_detail rows makes the invoice appear once per row.
                SqlCmd += "  select M.*,  AM.Am_AccName CustName,  T.Am_AccName TransportName,AD.AD_CGSTNo,AD.AD_Address1,AD.AD_Distance,AD.AD_Address2 ,AD.AD_Pin,AD.AD_GState,AD.AD_Pin ,AD.AD_City,TD.AD_CGSTNo TransportGSTNo,AD.AD_GStateCode " + System.Environment.NewLine;
                SqlCmd += "  from invoice_master M, account_master AM,account_master T, account_detail AD,account_detail TD " + System.Environment.NewLine;
                SqlCmd += "  where  M.IM_CustId=AM.AM_AccId   " + System.Environment.NewLine;
                SqlCmd += "  and M.IM_CustId = AD.AD_AccId   and M.IM_TransportId = TD.AD_AccId and M.IM_TransportId = T.AM_AccId   " + System.Environment.NewLine;
                SqlCmd += " and M.IM_id in (" + IdParams + ")";
                // Requests are sent in invoice date order, then by invoice number within a date.
                SqlCmd += " Order by date(M.IM_date), M.IM_InvNo  " + System.Environment.NewLine;


                MySqlDataAdapter da = new MySqlDataAdapter(SqlCmd, cn);
                for (int k = 0; k < IdList.Length; k++)
                {
                    // Spaces and then single quotes are stripped, so "'12', '13'" binds 12 and 13.
                    da.SelectCommand.Parameters.AddWithValue("@id" + k, IdList[k].Trim().Trim('\''));
                }
                da.Fill(oDs);
                // One Filter is reused for every row. Each field read later is reassigned per row,
                // so nothing carries over from the previous invoice.
                ABM6_Voucher.Defination.Filter objftr = new ABM6_Voucher.Defination.Filter();
                for (int i = 0; i < oDs.Rows.Count; i++)
                {
                    string InvId = oDs.Rows[i]["IM_Id"].ToString();
                    objftr.InvoiceNo = oDs.Rows[i]["IM_StrInvNo"].ToString();
                    // A date or amount that cannot be parsed (here or at the BillAmt line) throws.
                    // The catch at the end then returns 0 for the whole batch, and the lists built
                    // so far are not saved.
                    objftr.FromDate = Convert.ToDateTime(oDs.Rows[i]["IM_Date"].ToString());

                    objftr.CustGstNo = oDs.Rows[i]["AD_CGSTNo"].ToString();
                    objftr.CustomerName = oDs.Rows[i]["CustName"].ToString();
                    objftr.CustAdd1 = oDs.Rows[i]["AD_Address1"].ToString();
                    objftr.CustAdd2 = oDs.Rows[i]["AD_Address2"].ToString();
                    objftr.CustCity = oDs.Rows[i]["AD_City"].ToString();
                    objftr.CustPincode = oDs.Rows[i]["AD_Pin"].ToString();
                    objftr.CustStateCode = oDs.Rows[i]["AD_GStateCode"].ToString();
                    // An empty or null distance is recorded as 0.
                    int RowDistance;
                    objftr.Distance = int.TryParse(oDs.Rows[i]["AD_Distance"].ToString(), out RowDistance) ? RowDistance : 0;
                    objftr.BillAmt = double.Parse(oDs.Rows[i]["IM_BillAmt"].ToString());
                    objftr.EWayBillNo = oDs.Rows[i]["IM_EwayBillNo"].ToString();

                    // Get_Token may return "N" (validation refused), "0" (service rejected
                    // credentials or the lookup failed), or the token. Both codes are caught here.
                    if (DatValidity <= DateTime.Now || Token == "")
                    {
                        // Get_Token sets DatValidity to the stored expiry or to six hours ahead.
                        // Later invoices reuse the same token until that time passes.
                        Token = this.Get_Token(ref DatValidity);
                        if (Token == "N")
                        {
                            MessageBox.Show("Your Demo for e-Invoice/e-Way bill has expired." + Environment.NewLine + " Please contact Weldano For Validating e-Invoice/e-Way generation.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return 0;
                        }

                        if (Token == "0")
                        {
                            MessageBox.Show("Token not Generated.. invalid id and password" + Environment.NewLine + " Please contact Weldano For Validating e-Invoice/e-Way generation.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return 0;
                        }


                    }



                    //get ewaybill
                    string urlencoded = "";
                    string URL = "";



                    // Values are joined as they are, with no URL encoding. The eway number comes
                    // from IM_EwayBillNo of the current invoice.
                    urlencoded = "&aspid=" + oGlobal.TaxproaspId
                   + "&asppassword=" + oGlobal.Taxproasppassword
                   + "&gstno=" + oGlobal.GSTNo
                   + "&gstid=" + oGlobal.GSTId
                   + "&gstpassword=" + oGlobal.GSTPassword
                   + "&token=" + Token
                   + "&ewayno=" + objftr.EWayBillNo;

                    URL = oGlobal.WebURLWay + "ewaygetapi1.php";
                    string jsonString = webPostMethod(urlencoded, URL, "GetEwayBill", "");
                    string jsonString1 = jsonString;
                    // Failure is detected only by this substring. Any reply without
                    // "status_cd":"0", including one with no status_cd at all, counts as success
                    // and gets status "1" below.
                    if (jsonString.Contains("\"status_cd\":\"0\""))
                    {
                        string strErr1 = "Invoice no :" + objftr.InvoiceNo + " is not done." + System.Environment.NewLine;
                        strErr1 += this.error_number(jsonString);
                        System.Windows.Forms.MessageBox.Show(strErr1, "Error", System.Windows.Forms.MessageBoxButtons.OK);


                        server_error mu1 = new server_error();
                        mu1.fromgstno__e_fromgstno = oGlobal.GSTNo;
                        mu1.fromname__e_fromname = oGlobal.FormName;
                        mu1.togstno__e_togstno = objftr.CustGstNo;
                        mu1.toname__e_toname = objftr.CustomerName;
                        mu1.billno__e_billno = objftr.InvoiceNo;
                        mu1.billdate__e_billdate = objftr.FromDate;
                        mu1.entrydate__e_entrydate = DateTime.Now;
                        mu1.apierror__e_apierror = jsonString.ToString();
                        mu1.error__e_error = strErr1;
                        mu1.type__e_type = "GetEwayBill";
                        ErrorList.Add(mu1);



                    }
                    // A log entry is added for every fetch call, whether it succeeded or failed.
                    // ErrorList receives only the failures.
                    server_manager mu = new server_manager();


                    mu.type__e_type = "GetEwayBill";
                    mu.entrydate__e_entrydate = DateTime.Now;
                    mu.apiresponse__e_apiresponse = jsonString;
                    mu.fromgstno__e_fromgstno = oGlobal.GSTNo;
                    mu.fromname__e_fromname = oGlobal.FormName;

                    if (jsonString.Contains("\"status_cd\":\"0\""))
                    {
                        mu.status__e_status = "0";
                    }
                    else
                    {
                        mu.status__e_status = "1";
                    }

                    mu.action__e_action = "Get E-way Bill";
                    mu.clientcode__e_clientcode = oGlobal.RegCode;
                    mu.clientid__e_clientid = oGlobal.RegId;
                    mu.clientname__e_clientname = oGlobal.RegName;
                    mu.custgstno__e_custgstno = objftr.CustGstNo;
                    mu.custname__e_custname = objftr.CustomerName;
                    mu.billno__e_billno = objftr.InvoiceNo;
                    mu.billdate__e_billdate = objftr.FromDate;
                    mu.billamt__e_billamt = objftr.BillAmt;
                    mu.frompincode__e_frompincode = oGlobal.FormPincode;
                    mu.topincode__e_topincode = objftr.CustPincode;
                    mu.distance__e_distance = objftr.Distance;
                    MnagerList.Add(mu);


                    // Either code in the fetch reply ends the whole batch. The logs gathered so
                    // far are saved and 0 is returned, so later invoices are not processed.
                    if (jsonString1.Contains("GSP752") || jsonString1.Contains("GSP100"))
                    {
                        if (MnagerList.Count > 0)
                        {
                            this.save_manager_new(MnagerList);
                        }


                        if (ErrorList.Count > 0)
                        {
                            this.save_error_new(ErrorList);
                        }
                        return 0;
                    }

                    // Label passed with the print request. For invoice "A12" and eway number
                    // "9001" it is "A12_9001".
                    string ans = objftr.InvoiceNo + "_" + objftr.EWayBillNo;

                    urlencoded = "";
                    URL = "";
                    // json1 carries the raw reply text without URL encoding; the server reads each
                    // field as it is sent.
                    urlencoded = "json1=" + jsonString1
                    + "&aspid=" + oGlobal.TaxproaspId
                    + "&asppassword=" + oGlobal.Taxproasppassword
                    + "&gstno=" + oGlobal.GSTNo
                    + "&gstid=" + oGlobal.GSTId
                    + "&gstpassword=" + oGlobal.GSTPassword
                    + "&token=" + Token
                    + "&invoiceno=" + objftr.InvoiceNo;

                    // The print request is still sent when the fetch call above reported
                    // "status_cd":"0", as long as neither stop code appeared. In that case the
                    // failed reply itself becomes json1.
                    URL = oGlobal.WebURLWay + "ewayprintapi1.php";

                    string jsonString1_1 = webPostMethod(urlencoded, URL, "PRINT", ans);


                    if (jsonString1_1.Contains("\"status_cd\":\"0\""))
                    {
                        string strErr = "Invoice no :" + objftr.InvoiceNo + " is not done." + System.Environment.NewLine;
                        strErr += this.error_number(jsonString1_1);
                        System.Windows.Forms.MessageBox.Show(strErr, "Error", System.Windows.Forms.MessageBoxButtons.OK);
                        server_error mu1 = new server_error();
                        mu1.fromgstno__e_fromgstno = oGlobal.GSTNo;
                        mu1.fromname__e_fromname = oGlobal.FormName;
                        mu1.togstno__e_togstno = objftr.CustGstNo;
                        mu1.toname__e_toname = objftr.CustomerName;
                        mu1.billno__e_billno = objftr.InvoiceNo;
                        mu1.billdate__e_billdate = objftr.FromDate;
                        mu1.entrydate__e_entrydate = DateTime.Now;
                        mu1.apierror__e_apierror = jsonString1_1.ToString();
                        mu1.error__e_error = strErr;
                        mu1.type__e_type = "PRINT";
                        ErrorList.Add(mu1);
                    }


                    // Same logging as for the fetch call, with type "PRINT", so each invoice
                    // normally adds two server_manager entries.
                    server_manager mu1_t = new server_manager();


                    mu1_t.type__e_type = "PRINT";
                    mu1_t.entrydate__e_entrydate = DateTime.Now;
                    mu1_t.apiresponse__e_apiresponse = jsonString1_1;
                    mu1_t.fromgstno__e_fromgstno = oGlobal.GSTNo;
                    mu1_t.fromname__e_fromname = oGlobal.FormName;

                    if (jsonString1_1.Contains("\"status_cd\":\"0\""))
                    {
                        mu1_t.status__e_status = "0";
                    }
                    else
                    {
                        mu1_t.status__e_status = "1";
                    }
                    mu1_t.action__e_action = "Print E-way Bill";
                    mu1_t.clientcode__e_clientcode = oGlobal.RegCode;
                    mu1_t.clientid__e_clientid = oGlobal.RegId;
                    mu1_t.clientname__e_clientname = oGlobal.RegName;
                    mu1_t.custgstno__e_custgstno = objftr.CustGstNo;
                    mu1_t.custname__e_custname = objftr.CustomerName;
                    mu1_t.billno__e_billno = objftr.InvoiceNo;
                    mu1_t.billdate__e_billdate = objftr.FromDate;
                    mu1_t.billamt__e_billamt = objftr.BillAmt;
                    mu1_t.frompincode__e_frompincode = oGlobal.FormPincode;
                    mu1_t.topincode__e_topincode = objftr.CustPincode;
                    mu1_t.distance__e_distance = objftr.Distance;
                    MnagerList.Add(mu1_t);





                    // A stop code in the print reply also ends the batch after the logs are saved.
                    if (jsonString1_1.Contains("GSP752") || jsonString1_1.Contains("GSP100"))
                    {
                        if (MnagerList.Count > 0)
                        {
                            this.save_manager_new(MnagerList);
                        }


                        if (ErrorList.Count > 0)
                        {
                            this.save_error_new(ErrorList);
                        }
                        return 0;
                    }
                }
                // Normal end: the logs are saved once. The method returns 1 even when individual
                // invoices failed; those failures show up only in the message boxes and in the
                // saved error list.
                if (MnagerList.Count > 0)
                {
                    this.save_manager_new(MnagerList);
                }


                if (ErrorList.Count > 0)
                {
                    this.save_error_new(ErrorList);
                }
                return (1);


            }
            catch (Exception ex)
            {
                // The log text contains the class name, the method name, and the exception's
                // message and source. It is shown to the user and also written to the exception
                // log.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }


        /// <summary>
        /// Returns the newest stored token that is still valid, or else requests a new one.
        /// Validaty is set only when a stored token is found or a new one is obtained. On exception
        /// "0" is returned.
        /// </summary>
        public string Get_Token(ref DateTime Validaty)
        {
            try
            {
                string reply;
                List<server_manager> MnagerList = new List<server_manager>();//add for save api
                cn = objCmp.ConnectForReader(0);
                string Token = "";

                // Only rows whose validity is later than the current time qualify. The current
                // time is written as text in 24-hour form with no leading zero on the hour (for
                // example "9:05:00"). The newest row by e_id wins.
                string SqlCmd = " select * from z_ewaybill_token where e_validity > '" + DateTime.Now.ToString("yyyy-MM-dd H:mm:ss") + "' order by e_id desc limit 1" + System.Environment.NewLine;

                MySqlCommand cmd = new MySqlCommand(SqlCmd, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                // Because of the limit, this loop runs at most once. When no row qualifies, Token
                // stays empty and Validaty is left unchanged.
                while (dr.Read())
                {
                    Token = dr["e_token"].ToString();
                    Validaty = Convert.ToDateTime(dr["e_validity"].ToString());
                }
                dr.Close();
                if (Token.Length == 0)
                {
                    Token = this.validate_ewaybill();


                    // "N" is returned straight away, so no request is sent and no log entry is
                    // saved.
                    if (Token == "N")
                    {
                        return Token;


                    }
                    else
                    {

                        string URL = "";


                        string urlencoded = "aspid=" + oGlobal.TaxproaspId
                            + "&asppassword=" + oGlobal.Taxproasppassword
                            + "&gstno=" + oGlobal.GSTNo
                            + "&gstid=" + oGlobal.GSTId
                            + "&gstpassword=" + oGlobal.GSTPassword;
                        URL = oGlobal.WebURLWay + "ewayautapi1.php";
                        reply = webPostMethod(urlencoded, URL, "ACCESSTOKEN","");

                        // On a rejected request, "0" is returned. Nothing is stored and Validaty
                        // is left unchanged.
                        if (reply.Contains("\"status_cd\":\"0\""))
                        {
                            Token = "0";
                        }
                        else
                        {

                            // The token is taken from index 27 up to the next double quote. A
                            // reply shorter than 27 characters, or one with no quote after that
                            // point, throws, and the catch returns "0".
                            var TokenJSON = reply.Substring(27);
                            var TokenJSON1 = TokenJSON.Substring(0, TokenJSON.IndexOf('"'));
                            Token = TokenJSON1;
                            DateTime Validat = DateTime.Now;
                            // A new token is treated as valid for 360 minutes, that is, six hours.
                            Validat = Validat.AddMinutes(360.0);

                            string Validat1 = Validat.ToString("yyyy-MM-dd H:mm:ss");
                            // Validaty is computed from a second read of the clock, so it can
                            // differ slightly from the stored value.
                            Validaty = DateTime.Now.AddMinutes(360.0);
                            // The cn field is replaced here, so it holds this connection once
                            // Get_Token returns.
                            cn = objCmp.ConnectForReader(1);
                            urlencoded = " INSERT INTO  z_ewaybill_token (e_token,e_validity,e_remarks) VALUES (@token,@validity,@remarks); " + System.Environment.NewLine;

                            cmd = new MySqlCommand(urlencoded, cn);
                            cmd.Parameters.AddWithValue("@token", Token);
                            cmd.Parameters.AddWithValue("@validity", Validat1);
                            // The full service reply is kept in e_remarks next to the token.
                            cmd.Parameters.AddWithValue("@remarks", reply);
                            cmd.ExecuteNonQuery();




                        }


                        // A log entry is made only when a new token was requested, whether or not
                        // the request succeeded. The invoice fields are left blank or zero.
                        server_manager mu;
                        mu = new server_manager();


                        mu.type__e_type = "ACCESSTOKEN";
                        mu.entrydate__e_entrydate = DateTime.Now;
                        mu.apiresponse__e_apiresponse = reply;
                        mu.fromgstno__e_fromgstno = oGlobal.GSTNo;
                        mu.fromname__e_fromname = oGlobal.FormName;

                        if (reply.Contains("\"status_cd\":\"0\""))
                        {
                            mu.status__e_status = "0";
                        }
                        else
                        {
                            mu.status__e_status = "1";
                        }

                        mu.action__e_action = "Access Token";
                        mu.clientcode__e_clientcode = oGlobal.RegCode;
                        mu.clientid__e_clientid = oGlobal.RegId;
                        mu.clientname__e_clientname = oGlobal.RegName;
                        mu.custgstno__e_custgstno = "";
                        mu.custname__e_custname = "";
                        mu.billno__e_billno = "";
                        mu.billdate__e_billdate = DateTime.Now;
                        mu.billamt__e_billamt = 0;
                        mu.frompincode__e_frompincode = "";
                        mu.topincode__e_topincode = "";
                        mu.distance__e_distance = 0;
                        MnagerList.Add(mu);

                    }
                }

                // When a stored token was reused, this call receives an empty list.
                this.save_manager_new(MnagerList);

                return (Token);
            }
            catch (Exception ex)
            {
                return "0";
            }

        }


        public void GetHaste_Detail(ref ABM6_Voucher.Defination.Filter ObjFilter)
        {
            cn = objCmp.ConnectForReader(0);
            System.Data.DataTable oDs = new System.Data.DataTable();
            // An empty HasteId still gives one id, which binds to an empty value. If no account
            // matches, the query returns no rows and ObjFilter is left as it was.
            string[] HasteIds = Convert.ToString(ObjFilter.HasteId).Split(',');
            string HasteParams = "";
            for (int k = 0; k < HasteIds.Length; k++)
            {
                HasteParams += (k > 0 ? "," : "") + "@haste" + k;
            }
            string SqlCmd;
            SqlCmd = System.Environment.NewLine + " select   AM.Am_AccName HasteName ,AD.AD_CGSTNo,AD.AD_Address1,AD.AD_Address2 ,AD.AD_Distance,AD.AD_Pin,AD.AD_GState  ,AD.AD_City,AD.AD_GStateCode " + System.Environment.NewLine;
            SqlCmd += "  from account_master AM, account_detail AD " + System.Environment.NewLine;
            SqlCmd += "  where  AM.AM_AccId = AD.AD_AccId    " + System.Environment.NewLine;
            SqlCmd += " and AM.AM_AccId in (" + HasteParams + ")";
            MySqlDataAdapter da = new MySqlDataAdapter(SqlCmd, cn);
            for (int k = 0; k < HasteIds.Length; k++)
            {
                // Spaces and single quotes are stripped as in the invoice query, so "'21'" binds
                // 21.
                da.SelectCommand.Parameters.AddWithValue("@haste" + k, HasteIds[k].Trim().Trim('\''));
            }
            da.Fill(oDs);
            // Each row overwrites the same fields. With several ids the last row returned wins,
            // and since the query has no ORDER BY, which row comes last is up to the database.
            for (int i = 0; i < oDs.Rows.Count; i++)
            {
                ObjFilter.HasteGstNo = oDs.Rows[i]["AD_CGSTNo"].ToString();
                ObjFilter.HasteName = oDs.Rows[i]["HasteName"].ToString();
                // These are the Cust* fields, so any customer address already in the filter is
                // replaced by this account's address.
                ObjFilter.CustAdd1 = oDs.Rows[i]["AD_Address1"].ToString();
                ObjFilter.CustAdd2 = oDs.Rows[i]["AD_Address2"].ToString();
                ObjFilter.CustCity = oDs.Rows[i]["AD_City"].ToString();
                ObjFilter.CustPincode = oDs.Rows[i]["AD_Pin"].ToString();
                ObjFilter.CustStateCode = oDs.Rows[i]["AD_GStateCode"].ToString();
                // An empty or unreadable distance is taken as 0.
                int distance;
                int.TryParse(oDs.Rows[i]["AD_Distance"].ToString(), out distance);
                ObjFilter.Distance = distance;
            }
        }
    }
}
