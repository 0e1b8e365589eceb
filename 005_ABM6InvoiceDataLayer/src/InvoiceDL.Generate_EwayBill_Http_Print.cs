/*
 * Fetches and prints e-way bills for a comma-separated set of invoice ids. It first checks the
 * remaining API balance, then loads each invoice with its customer and transporter details from
 * MySQL. For each row it calls a remote get endpoint and passes that JSON response on to a print
 * endpoint. One token from Get_Token is reused across rows until the time held in dtClose passes.
 * Every call adds a log record to list_server, and failed calls also add one to list_error; both
 * lists are saved together when the run ends or when a response carries GSP752 or GSP100.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Account;
using System.Windows.Forms;
using System.Data;



namespace ABM6_Invoice.DataLayer
{
   public partial class InvoiceDL
    {
        /// <summary>
        /// StrIds is a comma-separated list of invoice ids, and spaces and single quotes around
        /// each id are stripped, so both 5,7 and '5','7' select the same rows. Returns 1 when every
        /// row is handled or there are no ids, and 0 when the run stops early.
        /// </summary>
        public int Generate_EwayBill_Http_Print(string StrIds)
        {
            try
            {

                // get_ewaybill_count gives the calls used so far, and oGlobal.EwayCounter is the
                // allowance. Example: with a counter of 500, a count of 500 stops here with 0. A
                // count of 480 with a warning counter of 50 leaves 20, which is below 50, so a
                // warning shows and processing continues.
                int cnt = get_ewaybill_count();
                if (cnt >= oGlobal.EwayCounter)
                {
                    MessageBox.Show("Your API for e-Invoice/e-Way Bill has finished." + Environment.NewLine + " Please contact Weldano For Recharge e-Invoice/e-Way generation.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return 0;
                }
                else if ((oGlobal.EwayCounter - cnt) < oGlobal.EwayWarningCounter)
                {
                    MessageBox.Show("You have  " + (oGlobal.EwayCounter - cnt) + " e-Invoice/e-Way Bill APIs balance left in your account." + Environment.NewLine + " Please contact Weldano For Recharge e-Invoice/e-Way generation.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // dtClose starts at now and Witdemo12 starts empty, so the first row always
                // requests a token. Get_Token receives dtClose by ref, so a later expiry it writes
                // keeps the same token for the following rows.
                DateTime dtClose = DateTime.Now;
                string Witdemo12 = "";

                // Filled once by the invoice query below; each row is one invoice.
                DataTable dt = new DataTable();

                // Both lists collect records across all rows and are saved in one batch rather
                // than per call.
                List<ABM6_Account.Defination.server_error> list_error; //error list;
                list_error = new List<ABM6_Account.Defination.server_error>();

                List<ABM6_Account.Defination.server_manager> list_server;
                list_server = new List<ABM6_Account.Defination.server_manager>();

                // One filter object is reused for every row, and each field read below is
                // overwritten before it is used.
                ABM6_Voucher.Defination.Filter oFilter = new ABM6_Voucher.Defination.Filter();

                // The adapter below runs on this shared connection field.
                cn = objCmp.ConnectForReader(0);

                // A null or empty input gives no ids. In that case no query runs, and the method
                // returns 1 with nothing logged.
                string[] ids = (StrIds ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                if (ids.Length == 0)
                    return 1;
                // One placeholder per id, so three ids give @id0,@id1,@id2, and the values are
                // bound as parameters instead of being pasted into the SQL text.
                List<string> idParams = new List<string>();
                for (int p = 0; p < ids.Length; p++)
                    idParams.Add("@id" + p);

                string query = "";

                query = System.Environment.NewLine + "";
                // Inner joins link the invoice to the customer's account and detail rows through
                // IM_CustId and to the transporter's through IM_TransportId. An invoice with no
                // matching row on either side drops out of the result.
                query += "  select M.*,  AM.Am_AccName CustName, ";
                query += " T.Am_AccName TransportName,AD.AD_CGSTNo,AD.AD_Address1,AD.AD_Distance,AD.AD_Address2 ,AD.AD_Pin,AD.AD_GState,AD.AD_Pin ,AD.AD_City,TD.AD_CGSTNo TransportGSTNo,AD.AD_GStateCode " + System.Environment.NewLine;
                query += "  from invoice_master M, account_master AM,account_master T, account_detail AD,account_detail TD " + System.Environment.NewLine;
                query += "  where  M.IM_CustId=AM.AM_AccId   " + System.Environment.NewLine;
                query += "  and M.IM_CustId = AD.AD_AccId   and M.IM_TransportId = TD.AD_AccId and M.IM_TransportId = T.AM_AccId   " + System.Environment.NewLine;
                query += " and M.IM_id in (" + string.Join(",", idParams) + ")";
                // Rows come in calendar-date order with the time ignored, then by invoice number,
                // so the remote calls run in that order.
                query += " Order by date(M.IM_date), M.IM_InvNo  " + System.Environment.NewLine;
                MySqlDataAdapter da = new MySqlDataAdapter(query, cn);
                for (int p = 0; p < ids.Length; p++)
                    da.SelectCommand.Parameters.AddWithValue(idParams[p], ids[p].Trim(' ', '\''));
                da.Fill(dt);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    String strEwayId = dt.Rows[i]["IM_Id"].ToString();
                    oFilter.InvoiceNo = dt.Rows[i]["IM_StrInvNo"].ToString();
                    // The date is turned into text and parsed back using the current culture, and
                    // a value that cannot be parsed throws to the catch.
                    oFilter.FromDate = Convert.ToDateTime(dt.Rows[i]["IM_Date"].ToString());
                    oFilter.CustGstNo = dt.Rows[i]["AD_CGSTNo"].ToString();
                    oFilter.CustomerName = dt.Rows[i]["CustName"].ToString();
                    oFilter.CustAdd1 = dt.Rows[i]["AD_Address1"].ToString();
                    oFilter.CustAdd2 = dt.Rows[i]["AD_Address2"].ToString();
                    oFilter.CustCity = dt.Rows[i]["AD_City"].ToString();
                    oFilter.CustPincode = dt.Rows[i]["AD_Pin"].ToString();
                    oFilter.CustStateCode = dt.Rows[i]["AD_GStateCode"].ToString();
                    // An empty or unreadable distance is taken as 0. A blank or non-numeric bill
                    // amount throws, which reaches the catch and stops the remaining invoices.
                    int distance;
                    int.TryParse(dt.Rows[i]["AD_Distance"].ToString(), out distance);
                    oFilter.Distance = distance;
                    oFilter.BillAmt = double.Parse(dt.Rows[i]["IM_BillAmt"].ToString());
                    // The e-way bill number is sent as ewayno on the get call and also forms part
                    // of the print file name.
                    oFilter.EWayBillNo = dt.Rows[i]["IM_EwayBillNo"].ToString();


                    // A new token is fetched when the stored expiry has passed or none exists yet.
                    // A result of N or 0 stops the run with 0 and saves nothing, not even the
                    // records gathered from earlier rows.
                    if (dtClose <= DateTime.Now || Witdemo12 == "")
                    {
                        Witdemo12 = Get_Token(ref dtClose);
                        if (Witdemo12 == "N")
                        {
                            MessageBox.Show("Your Demo for e-Invoice/e-Way bill has expired." + Environment.NewLine + " Please contact Weldano For Validating e-Invoice/e-Way generation.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return 0;
                        }
                        if (Witdemo12 == "0")
                        {
                            MessageBox.Show("Token not Generated.. invalid id and password" + Environment.NewLine + " Please contact Weldano For Validating e-Invoice/e-Way generation.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return 0;
                        }
                    }



                    string url5 = "";
                    string p5 = "";
                    // The get call's form body carries the ASP and GST credentials from oGlobal,
                    // the current token and the bill number.
                    url5 = "&aspid=" + oGlobal.TaxproaspId + "&asppassword=" + oGlobal.Taxproasppassword + "&gstno=" + oGlobal.GSTNo + "&gstid=" + oGlobal.GSTId + "&gstpassword=" + oGlobal.GSTPassword + "&token=" + Witdemo12 + "&ewayno=" + oFilter.EWayBillNo;
                    p5 = oGlobal.WebURLWay + "ewaygetapi1.php";
                    String GetResponse = "";
                    String GetResponsemodify = "";

                    // Labelled GetEwayBill with an empty file name; the print call below passes a
                    // real file name instead.
                    GetResponse = webPostMethod(url5, p5, "GetEwayBill", "");
                    // The GetEwayBill response is passed as json1 to the print call. The form body
                    // is joined with "&", so a literal "&" in it is replaced with "and", as the
                    // generate call does.
                    GetResponsemodify = GetResponse.Replace("&", "and");
                    // A status_cd of 0 in the raw response text marks a failure. The shown message
                    // joins the invoice number with error_number's reading of the response and is
                    // stored in the error record too. The row still goes on to logging and
                    // printing.
                    if (GetResponse.Contains("\"status_cd\":\"0\""))
                    {
                        string errorDTl1 = "Invoice no :" + oFilter.InvoiceNo + " is not done." + Environment.NewLine;
                        errorDTl1 = errorDTl1 + error_number(GetResponse);
                        MessageBox.Show(errorDTl1, "Error", MessageBoxButtons.OK);
                        ABM6_Account.Defination.server_error oErr;
                        oErr = new ABM6_Account.Defination.server_error();
                        oErr.fromgstno__e_fromgstno = oGlobal.GSTNo;
                        oErr.fromname__e_fromname = oGlobal.FormName;
                        oErr.togstno__e_togstno = oFilter.CustGstNo;
                        oErr.toname__e_toname = oFilter.CustomerName;
                        oErr.billno__e_billno = oFilter.InvoiceNo;
                        oErr.billdate__e_billdate = oFilter.FromDate;
                        oErr.entrydate__e_entrydate = DateTime.Now;
                        oErr.apierror__e_apierror = GetResponse.ToString();
                        oErr.error__e_error = errorDTl1;
                        oErr.type__e_type = "GetEwayBill";
                        list_error.Add(oErr);
                    }
                    // One log record per call, whether it failed or not. Its status mirrors the
                    // status_cd check: 0 for a failure, 1 for any other response.
                    ABM6_Account.Defination.server_manager mng;
                    mng = new ABM6_Account.Defination.server_manager();
                    mng.type__e_type = "GetEwayBill";
                    mng.entrydate__e_entrydate = DateTime.Now;
                    mng.apiresponse__e_apiresponse = GetResponse;
                    mng.fromgstno__e_fromgstno = oGlobal.GSTNo;
                    mng.fromname__e_fromname = oGlobal.FormName;
                    if (GetResponse.Contains("\"status_cd\":\"0\""))
                    {
                        mng.status__e_status = "0";
                    }
                    else
                    {
                        mng.status__e_status = "1";
                    }
                    mng.action__e_action = "Get E-way Bill";
                    mng.clientcode__e_clientcode = oGlobal.RegCode;
                    mng.clientid__e_clientid = oGlobal.RegId;

                    mng.clientname__e_clientname = oGlobal.RegName;
                    mng.custgstno__e_custgstno = oFilter.CustGstNo;
                    mng.custname__e_custname = oFilter.CustomerName;
                    mng.billno__e_billno = oFilter.InvoiceNo;
                    mng.billdate__e_billdate = oFilter.FromDate;
                    mng.billamt__e_billamt = oFilter.BillAmt;
                    mng.frompincode__e_frompincode = oGlobal.FormPincode;
                    mng.topincode__e_topincode = oFilter.CustPincode;
                    mng.distance__e_distance = oFilter.Distance;
                    list_server.Add(mng);

                    // GSP752 or GSP100 in the response ends the whole run. Records gathered so
                    // far, including this call's, are saved first, and 0 is returned, so the
                    // remaining invoices are skipped.
                    if (GetResponse.Contains("GSP752") || GetResponse.Contains("GSP100"))
                    {
                        if (list_server.Count > 0)
                            save_manager_new(list_server);

                        if (list_error.Count > 0)
                            save_error_new(list_error);

                        return 0;
                    }

                    // Name handed to the print call, for example invoice 12 with bill 3456 gives
                    // 12_3456.
                    string filename = oFilter.InvoiceNo + "_" + oFilter.EWayBillNo;
                    //Ewayprintapi1.php file url

                    string url4 = "";
                    string p4 = "";

                    // The whole get response, with its & characters replaced, goes in as json1,
                    // followed by the same credentials and token plus the invoice number.
                    url4 = "json1=" + GetResponsemodify + "&aspid=" + oGlobal.TaxproaspId + "&asppassword=" + oGlobal.Taxproasppassword + "&gstno=" + oGlobal.GSTNo + "&gstid=" + oGlobal.GSTId + "&gstpassword=" + oGlobal.GSTPassword + "&token=" + Witdemo12 + "&invoiceno=" + oFilter.InvoiceNo;
                    p4 = oGlobal.WebURLWay + "ewayprintapi1.php";
                    String response18 = "";
                    response18 = webPostMethod(url4, p4, "PRINT", filename);
                    // Same failure check and error record as for the get call, with the type set
                    // to PRINT.
                    if (response18.Contains("\"status_cd\":\"0\""))
                    {
                        string errorDTl1 = "Invoice no :" + oFilter.InvoiceNo + " is not done." + Environment.NewLine;
                        errorDTl1 = errorDTl1 + error_number(response18);
                        MessageBox.Show(errorDTl1, "Error", MessageBoxButtons.OK);
                        ABM6_Account.Defination.server_error oErr;
                        oErr = new ABM6_Account.Defination.server_error();
                        oErr.fromgstno__e_fromgstno = oGlobal.GSTNo;
                        oErr.fromname__e_fromname = oGlobal.FormName;
                        oErr.togstno__e_togstno = oFilter.CustGstNo;
                        oErr.toname__e_toname = oFilter.CustomerName;
                        oErr.billno__e_billno = oFilter.InvoiceNo;
                        oErr.billdate__e_billdate = oFilter.FromDate;
                        oErr.entrydate__e_entrydate = DateTime.Now;
                        oErr.apierror__e_apierror = response18.ToString();
                        oErr.error__e_error = errorDTl1;
                        oErr.type__e_type = "PRINT";
                        list_error.Add(oErr);
                    }
                    // A new object is made here, so the get record already in list_server stays a
                    // separate entry.
                    mng = new ABM6_Account.Defination.server_manager();
                    mng.type__e_type = "PRINT";
                    mng.entrydate__e_entrydate = DateTime.Now;
                    mng.apiresponse__e_apiresponse = response18;
                    mng.fromgstno__e_fromgstno = oGlobal.GSTNo;
                    mng.fromname__e_fromname = oGlobal.FormName;
                    if (response18.Contains("\"status_cd\":\"0\""))
                    {
                        mng.status__e_status = "0";
                    }
                    else
                    {
                        mng.status__e_status = "1";
                    }
                    mng.action__e_action = "Print E-way Bill";
                    mng.clientcode__e_clientcode = oGlobal.RegCode;
                    mng.clientid__e_clientid = oGlobal.RegId;
                    mng.clientname__e_clientname = oGlobal.RegName;
                    mng.custgstno__e_custgstno = oFilter.CustGstNo;
                    mng.custname__e_custname = oFilter.CustomerName;
                    mng.billno__e_billno = oFilter.InvoiceNo;
                    mng.billdate__e_billdate = oFilter.FromDate;
                    mng.billamt__e_billamt = oFilter.BillAmt;
                    mng.frompincode__e_frompincode = oGlobal.FormPincode;
                    mng.topincode__e_topincode = oFilter.CustPincode;
                    mng.distance__e_distance = oFilter.Distance;
                    list_server.Add(mng);

                    // The same stop rule as after the get call applies to the print response.
                    if (response18.Contains("GSP752") || response18.Contains("GSP100"))
                    {
                        if (list_server.Count > 0)
                            save_manager_new(list_server);

                        if (list_error.Count > 0)
                            save_error_new(list_error);

                        return 0;
                    }

                }
                // Reached only when no row stopped the run, so these lists hold the records of
                // every call made.
                if (list_server.Count > 0)
                    save_manager_new(list_server);

                if (list_error.Count > 0)
                    save_error_new(list_error);

                return 1;
            }
            catch (Exception Ex)
            {
                // Any exception, such as a failed query or an unreadable bill amount, is shown and
                // written to the exception log. Records gathered before it are not saved.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(this.LogMessage);
                oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return 0;
            }

        }

    }
}
