/*
 * Sends e-way bill cancel and generate requests to a web endpoint for invoices picked by a
 * comma-separated id list, and records each outcome in the database. Both public methods follow
 * the same path. They check the remaining API quota, then load invoice and account rows through a
 * query whose id list BindIdList binds as parameters. They get an access token when none is held
 * or it has expired, post a form-style request through webPostMethod, and update invoice_master on
 * success. Log records queue in server_manager and server_error lists, which save_manager_new and
 * save_error_new write before the method returns. Both methods share the class's cn connection
 * field and the oGlobal settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Account;
using ABM6_Account.Defination;
using ABM6_Challan;
using ABM6_Voucher;
using ABM6_Item;
using ClassLibrary1;
using ABM6_Invoice;
using ABM6_Voucher.Defination;
using System.Reflection;
using ABM6_Reference;
using System.Drawing.Imaging;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Posts a cancel request for each invoice row matching StrIds. It returns 1 when the loop
        /// runs to the end, and 0 when the quota is used up, no token can be had, a listed server
        /// code appears in a response, or an exception is caught. A 1 does not mean every cancel
        /// succeeded, because failures are only shown and queued as server_error records. Each
        /// request carries the single EwaybillNo argument, with the row's invoice number as the
        /// invoiceno field.
        /// </summary>
        public int Cancel_EwayBill_Http(string StrIds, string EwaybillNo)
        {
            try
            {
                int cnt;
                // get_ewaybill_count supplies the number of API calls already used, which is
                // compared with oGlobal.EwayCounter before any request is made.
                cnt = get_ewaybill_count();

                // With EwayCounter 100 and cnt of 100 or more, the method stops here and returns 0
                // without touching the database.
                if (cnt >= oGlobal.EwayCounter)
                {

                    MessageBox.Show("Your API for e-Invoice/e-Way Bill has finished." + Environment.NewLine + " Please contact Weldano For Recharge e-Invoice/e-Way generation.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);

                    return 0;
                }
                else if ((oGlobal.EwayCounter - cnt) < oGlobal.EwayWarningCounter)
                {
                    // Reached only when calls remain. With EwayCounter 100, cnt 95 and
                    // EwayWarningCounter 10, the balance of 5 is below 10, so this warning shows 5
                    // and processing carries on.
                    MessageBox.Show("You have  " + (oGlobal.EwayCounter - cnt) + " e-Invoice/e-Way Bill APIs balance left in your account." + Environment.NewLine + " Please contact Weldano For Recharge e-Invoice/e-Way generation.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);

                }


                string accesstoken;

                // expiry starts at the current time and accesstoken starts empty, so the first row
                // always requests a token. Get_Token then moves expiry forward through its ref
                // argument.
                System.DateTime expiry = System.DateTime.Now;
                accesstoken = "";
                DataTable dt = new DataTable();
                // cn is a class field, so the connection set here is the one the adapter and the
                // later commands use.
                cn = objCmp.ConnectForReader(0);
                List<server_error> s_e = new List<server_error>();
                List<server_manager> s_m = new List<server_manager>();
                string sqlstring;
                sqlstring = Environment.NewLine;
                // Joins each invoice to its customer's account and detail rows and to its
                // transport's account and detail rows. An invoice whose customer or transport has
                // no matching row in either table drops out of the result.
                sqlstring += "  select M.*,  AM.Am_AccName CustName,  T.Am_AccName TransportName," +
               "AD.AD_CGSTNo,AD.AD_Address1,AD.AD_Address2 ,AD.AD_Distance,AD.AD_Pin,AD.AD_GState,AD.AD_Pin " +
                "  ,AD.AD_City,TD.AD_CGSTNo TransportGSTNo,AD.AD_GStateCode " + Environment.NewLine;
                sqlstring += "  from invoice_master M, account_master AM,account_master T, account_detail AD,account_detail TD " + Environment.NewLine;
                sqlstring += "  where  M.IM_CustId=AM.AM_AccId   " + Environment.NewLine;
                sqlstring += "  and M.IM_CustId = AD.AD_AccId   and M.IM_TransportId = TD.AD_AccId and M.IM_TransportId = T.AM_AccId   " + Environment.NewLine;
                MySqlCommand selectCmd = new MySqlCommand("", cn);
                // BindIdList adds @id0, @id1 and so on to selectCmd and returns their names, so
                // the id values never enter the SQL text.
                sqlstring += " and M.IM_id in (" + BindIdList(selectCmd, StrIds, "id") + ")";
                // Rows come back by invoice date, then invoice number, and the cancel requests are
                // sent in that order.
                sqlstring += " Order by date(M.IM_date), M.IM_InvNo  " + Environment.NewLine;
                selectCmd.CommandText = sqlstring;


                MySqlDataAdapter da = new MySqlDataAdapter(selectCmd);
                da.Fill(dt);

                // A single Filter object is reused across rows. Each row reassigns every field
                // that the request and the log records read.
                ABM6_Voucher.Defination.Filter frminvoice = new ABM6_Voucher.Defination.Filter();
                int i = 0;

                // Each row is one invoice. A failed cancel is shown and queued, and the loop moves
                // on to the next invoice.
                for (i = 0; i < dt.Rows.Count; i++)
                {

                    string id = dt.Rows[i]["IM_Id"].ToString();
                    frminvoice.InvoiceNo = dt.Rows[i]["IM_StrInvNo"].ToString();
                    frminvoice.FromDate = Convert.ToDateTime(dt.Rows[i]["IM_Date"].ToString());
                    frminvoice.CustGstNo = dt.Rows[i]["AD_CGSTNo"].ToString();

                    frminvoice.CustomerName = dt.Rows[i]["CustName"].ToString();

                    // The haste GST number and name are filled from the customer columns, the same
                    // values as CustGstNo and CustomerName.
                    frminvoice.HasteGstNo = dt.Rows[i]["AD_CGSTNo"].ToString();

                    frminvoice.HasteName = dt.Rows[i]["CustName"].ToString();

                    frminvoice.CustAdd1 = dt.Rows[i]["AD_Address1"].ToString();
                    frminvoice.CustAdd2 = dt.Rows[i]["AD_Address2"].ToString();
                    frminvoice.CustCity = dt.Rows[i]["AD_City"].ToString();
                    frminvoice.CustPincode = dt.Rows[i]["AD_Pin"].ToString();
                    frminvoice.CustStateCode = dt.Rows[i]["AD_GStateCode"].ToString();
                    // An empty or unreadable distance is taken as 0.
                    int distance;
                    int.TryParse(dt.Rows[i]["AD_Distance"].ToString(), out distance);
                    frminvoice.Distance = distance;
                    frminvoice.TransactionType = "1";

                    // HasteId is set only when the column holds non-empty text. long.Parse throws
                    // on non-numeric text, which ends the call in the catch block with 0.
                    if (dt.Rows[i]["IM_HasteId"] != null && dt.Rows[i]["IM_HasteId"].ToString() != "")
                    {
                        frminvoice.HasteId = long.Parse(dt.Rows[i]["IM_HasteId"].ToString());
                    }


                    frminvoice.RndAmt = Convert.ToDouble(dt.Rows[i]["IM_RndOff"].ToString());
                    frminvoice.GNetAmt = Convert.ToDouble(dt.Rows[i]["IM_GNetAmt"].ToString());
                    frminvoice.TaxableValue = Convert.ToDouble(dt.Rows[i]["IM_GTaxable"].ToString());



                    frminvoice.CGSTValue = Convert.ToDouble(dt.Rows[i]["IM_GCGST"].ToString());
                    frminvoice.SGSTValue = Convert.ToDouble(dt.Rows[i]["IM_GSGST"].ToString());
                    frminvoice.IGSTValue = Convert.ToDouble(dt.Rows[i]["IM_GIGST"].ToString());
                    frminvoice.CessValue = Convert.ToDouble(dt.Rows[i]["IM_CessAmt"].ToString());
                    frminvoice.BillAmt = Convert.ToDouble(dt.Rows[i]["IM_BillAmt"].ToString());

                    frminvoice.TransportName = dt.Rows[i]["TransportName"].ToString();
                    frminvoice.TransportGSTNo = dt.Rows[i]["TransportGSTNo"].ToString();
                    // A token is requested only when none is held or the stored expiry has passed,
                    // so later rows in the same call reuse it.
                    if (expiry <= System.DateTime.Now || accesstoken == "")
                    {
                        accesstoken = Get_Token(ref expiry);

                        System.DateTime.Compare(expiry, System.DateTime.Now);
                        // Get_Token returns "N" or "0" in place of a token for the two refusal
                        // cases. Either one shows a message and returns 0 at once, and records
                        // queued in s_m and s_e for earlier rows are not saved on this path.
                        if (accesstoken == "N")
                        {
                            MessageBox.Show("Your Demo for e-Invoice/e-Way bill has expired." + Environment.NewLine + " Please contact Weldano For Validating e-Invoice/e-Way generation.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                            return 0;
                        }
                        else if (accesstoken == "0")
                        {
                            MessageBox.Show("Token not Generated.. invalid id and password" + Environment.NewLine + " Please contact Weldano For Validating e-Invoice/e-Way generation.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                            return 0;
                        }


                    }
                    string jsoncancelstring;



                    // The cancel body is built by string concatenation. EwaybillNo is inserted as
                    // given, while the reason code and the remark are fixed.
                    jsoncancelstring = "{" + Environment.NewLine;
                    jsoncancelstring = jsoncancelstring + "\"ewbNo\":\"" + EwaybillNo + "\"," + Environment.NewLine;
                    jsoncancelstring = jsoncancelstring + "\"cancelRsnCode\":2," + Environment.NewLine;
                    jsoncancelstring = jsoncancelstring + "\"cancelRmrk\":\"Cancelled the bill\"" + Environment.NewLine;
                    jsoncancelstring = jsoncancelstring + "}" + Environment.NewLine;


                    // Builds the form-style body. json1 carries the cancel JSON, and the other
                    // fields carry the ASP and GST credentials from oGlobal, the token and the
                    // invoice number, all joined by & separators.
                    string postString = "json1=" + jsoncancelstring + "&aspid=" + oGlobal.TaxproaspId +
                        "&asppassword=" + oGlobal.Taxproasppassword + "&gstno=" + oGlobal.GSTNo + "&gstid=" + oGlobal.GSTId + "&gstpassword=" + oGlobal.GSTPassword +
                        "&token=" + accesstoken + "&invoiceno=" + frminvoice.InvoiceNo;
                    string url = oGlobal.WebURLWay + "ewaybillapicancel1.php";

                    // webPostMethod gets the "CANCEL" label and an empty fourth argument, and the
                    // text it returns drives every check below.
                    string response = webPostMethod(postString, url, "CANCEL", "");

                    // Only a response containing "status_cd":"0" counts as failure. Any other
                    // text, including one with no status field, takes the success branch and
                    // updates the invoice.
                    if (response.Contains("\"status_cd\":\"0\""))
                    {
                        string e_error;
                        e_error = "This Ewaybill" + " is not Cancelled, EwayNo no :" + EwaybillNo + " is not done." + Environment.NewLine;
                        // The text from error_number follows the first line of the message shown
                        // to the user and stored in the error record.
                        e_error += error_number(response);
                        MessageBox.Show(e_error, "Error", MessageBoxButtons.OK);

                        // The failure is queued, not written at once. s_e is saved only when the
                        // loop ends or a listed server code stops it.
                        server_error objserver = new server_error();
                        objserver.fromgstno__e_fromgstno = oGlobal.GSTNo;
                        objserver.fromname__e_fromname = oGlobal.CmpName;
                        objserver.togstno__e_togstno = frminvoice.CustGstNo;
                        objserver.toname__e_toname = frminvoice.CustomerName;
                        objserver.billno__e_billno = frminvoice.InvoiceNo;
                        objserver.billdate__e_billdate = frminvoice.FromDate;
                        objserver.entrydate__e_entrydate = System.DateTime.Now;
                        objserver.apierror__e_apierror = response.ToString();
                        objserver.error__e_error = e_error;
                        objserver.type__e_type = "CANEWB";
                        s_e.Add(objserver);

                    }
                    else
                    {
                        cn = objCmp.ConnectForReader(0);
                        // Sets status 'A' and flag 'F', increments IM_EwayCtr, clears the stored
                        // e-way bill number and keeps the whole response in IM_EwayBillRemarks. id
                        // is the IM_Id of the row just read.
                        string SqlQry1 = " Update invoice_master set IM_EwayStatus='A',IM_EwayFlag='F',IM_EwayCtr = (IM_EwayCtr+1), IM_EwayBillNo = '',IM_EwayBillRemarks = @remarks where IM_Id = " + id;


                        MySqlCommand cmd = new MySqlCommand(SqlQry1, cn);
                        // The response is bound as a parameter, so quotes inside it do not alter
                        // the statement.
                        cmd.Parameters.AddWithValue("@remarks", response);
                        cmd.ExecuteNonQuery();
                    }
                    // A server_manager record is queued for every posted request, whether it
                    // succeeded or failed.
                    server_manager objserv = new server_manager();
                    objserv.type__e_type = "CANEWB";
                    objserv.entrydate__e_entrydate = System.DateTime.Now;
                    objserv.apiresponse__e_apiresponse = response;
                    objserv.fromgstno__e_fromgstno = oGlobal.GSTNo;
                    objserv.fromname__e_fromname = oGlobal.FormName;
                    // Uses the same test as the branch above: status "0" when the failure marker
                    // is present, "1" otherwise.
                    if (response.Contains("\"status_cd\":\"0\""))
                    {
                        objserv.status__e_status = "0";
                    }
                    else
                    {
                        objserv.status__e_status = "1";
                    }
                    objserv.action__e_action = "Cancel E-way Bill";
                    objserv.clientcode__e_clientcode = oGlobal.RegCode;
                    objserv.clientid__e_clientid = oGlobal.RegId;
                    objserv.clientname__e_clientname = oGlobal.RegName;
                    objserv.custgstno__e_custgstno = frminvoice.CustGstNo;
                    objserv.custname__e_custname = frminvoice.CustomerName;
                    objserv.billno__e_billno = frminvoice.InvoiceNo;
                    objserv.billdate__e_billdate = frminvoice.FromDate;
                    objserv.billamt__e_billamt = frminvoice.BillAmt;
                    objserv.frompincode__e_frompincode = oGlobal.FormPincode;
                    objserv.topincode__e_topincode = frminvoice.CustPincode;
                    objserv.distance__e_distance = frminvoice.Distance;
                    s_m.Add(objserv);

                    // A response holding any of these four codes saves the records queued so far
                    // and returns 0, so the remaining rows are not attempted.
                    if (response.Contains("GSP752") || response.Contains("GSP100") || response.Contains("GSP101") || response.Contains("GSP102"))//for server down
                    {
                        if (s_m.Count > 0)
                        {
                            save_manager_new(s_m);
                        }
                        if (s_e.Count > 0)
                        {
                            save_error_new(s_e);
                        }
                        return 0;
                    }
                }
                // After the last row both queues are written, each only when it holds entries, and
                // the method returns 1.
                if (s_m.Count > 0)
                {
                    save_manager_new(s_m);
                }
                if (s_e.Count > 0)
                {
                    save_error_new(s_e);
                }
                return 1;
            }
            catch (Exception ex)
            {
                // Any exception from parsing, the database or the post ends here. The class and
                // method names, the exception message and its source are shown and written to the
                // exception log, and queued records are not saved.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Builds and posts one e-way bill generation request that covers all the invoices in
        /// StrIds together. On success it stores the returned number and date on every one of those
        /// invoices. It returns 1 when the loop completes, and 0 for a used-up quota, a token
        /// failure, a listed server code or an exception. A failed validation only shows a message
        /// and skips the post, so the method still returns 1.
        /// </summary>
        public int Generate_EwayBill_Http_Multi(string StrIds)
        {
            try
            {
                int cnt;
                // Same quota rule as the cancel path: stop at or above EwayCounter, and warn when
                // fewer than EwayWarningCounter calls remain.
                cnt = get_ewaybill_count();

                if (cnt >= oGlobal.EwayCounter)
                {

                    MessageBox.Show("Your API for e-Invoice/e-Way Bill has finished." + Environment.NewLine + " Please contact Weldano For Recharge e-Invoice/e-Way generation.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);

                    return 0;
                }
                else if ((oGlobal.EwayCounter - cnt) < oGlobal.EwayWarningCounter)
                {
                    MessageBox.Show("You have  " + (oGlobal.EwayCounter - cnt) + " e-Invoice/e-Way Bill APIs balance left in your account." + Environment.NewLine + " Please contact Weldano For Recharge e-Invoice/e-Way generation.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);

                }


                string accesstoken;

                System.DateTime expiry = System.DateTime.Now;
                accesstoken = "";
                DataTable dt = new DataTable();
                cn = objCmp.ConnectForReader(0);
                List<server_error> s_e = new List<server_error>();
                List<server_manager> s_m = new List<server_manager>();
                string sqlstring;
                sqlstring = Environment.NewLine;
                // With sum and group_concat and no GROUP BY, MySQL returns a single row for all
                // the selected invoices. The amounts are totals and strinvno lists every invoice
                // number, while IM_Id, IM_Date and the account columns come from one of the
                // matched rows. If nothing matches, that row holds NULLs and the date conversion
                // below throws into the catch block.
                sqlstring += "  select IM_Id,group_concat(im_InvNo) strinvno,IM_StrInvNo,IM_Date,sum(IM_RndOff) IM_RndOff,sum(IM_GNetAmt) IM_GNetAmt,sum(IM_GTaxable) IM_GTaxable," +
                            "sum(IM_GCGST) IM_GCGST,sum(IM_GSGST) IM_GSGST,sum(IM_GIGST) IM_GIGST,sum(IM_CessAmt) IM_CessAmt,sum(IM_BillAmt) IM_BillAmt,  AM.Am_AccName CustName,  T.Am_AccName TransportName," +
                             "AD.AD_CGSTNo,AD.AD_Address1,AD.AD_Address2 ,AD.AD_Distance,AD.AD_Pin,AD.AD_GState,AD.AD_Pin " +
                "  ,AD.AD_City,TD.AD_CGSTNo TransportGSTNo,AD.AD_GStateCode " + Environment.NewLine;
                sqlstring += "  from invoice_master M, account_master AM,account_master T, account_detail AD,account_detail TD " + Environment.NewLine;
                sqlstring += "  where  M.IM_CustId=AM.AM_AccId   " + Environment.NewLine;
                sqlstring += "  and M.IM_CustId = AD.AD_AccId   and M.IM_TransportId = TD.AD_AccId and M.IM_TransportId = T.AM_AccId   " + Environment.NewLine;
                MySqlCommand selectCmd = new MySqlCommand("", cn);
                sqlstring += " and M.IM_id in (" + BindIdList(selectCmd, StrIds, "id") + ")";
                selectCmd.CommandText = sqlstring;


                MySqlDataAdapter da = new MySqlDataAdapter(selectCmd);
                da.Fill(dt);

                // One Filter object carries the header fields and, later, each item's fields into
                // the JSON builders.
                ABM6_Voucher.Defination.Filter frminvoice = new ABM6_Voucher.Defination.Filter();
                int i = 0;

                // With the single combined row, the loop body runs once.
                for (i = 0; i < dt.Rows.Count; i++)
                {

                    string strinvno = dt.Rows[i]["strinvno"].ToString();
                    // group_concat separates the numbers with commas, and replacing them with
                    // dashes turns "101,102,103" into "101-102-103". That joined text is the
                    // invoice number sent and logged.
                    strinvno = strinvno.Replace(",", "-");
                    // id is read here, but the update below targets every id in StrIds.
                    string id = dt.Rows[i]["IM_Id"].ToString();



                    frminvoice.InvoiceNo = strinvno;
                    frminvoice.FromDate = Convert.ToDateTime(dt.Rows[i]["IM_Date"].ToString());
                    frminvoice.CustGstNo = dt.Rows[i]["AD_CGSTNo"].ToString();


                    frminvoice.CustomerName = dt.Rows[i]["CustName"].ToString();

                    frminvoice.HasteGstNo = dt.Rows[i]["AD_CGSTNo"].ToString();

                    frminvoice.HasteName = dt.Rows[i]["CustName"].ToString();

                    frminvoice.CustAdd1 = dt.Rows[i]["AD_Address1"].ToString();
                    frminvoice.CustAdd2 = dt.Rows[i]["AD_Address2"].ToString();
                    frminvoice.CustCity = dt.Rows[i]["AD_City"].ToString();
                    frminvoice.CustPincode = dt.Rows[i]["AD_Pin"].ToString();
                    frminvoice.CustStateCode = dt.Rows[i]["AD_GStateCode"].ToString();
                    // int.Parse throws on an empty or non-numeric distance, ending the call
                    // through the catch block. A parsed 0 is rejected by the check below.
                    frminvoice.Distance = int.Parse(dt.Rows[i]["AD_Distance"].ToString());
                    // The checks run in a fixed order: customer GST number, distance, pincode
                    // present, pincode length, transport name, transport GST number. The first one
                    // that fails shows its message, and the row is skipped with no request sent.
                    if (frminvoice.CustGstNo == "")
                    {
                        MessageBox.Show("Add GST Number for " + frminvoice.CustomerName);
                    }
                    else
                    {
                        if (frminvoice.Distance == 0)
                        {
                            MessageBox.Show("Add Distance for " + frminvoice.CustomerName);
                        }
                        else
                        {
                            if (frminvoice.CustPincode == "")
                            {
                                MessageBox.Show("Add Pincode for " + frminvoice.CustomerName);
                            }
                            else
                            {

                                // Any pincode of up to six characters passes, so a four-digit
                                // value is accepted. A longer one reaches the invalid-pincode
                                // message at the end.
                                if (frminvoice.CustPincode.Length <= 6)
                                {


                                    frminvoice.RndAmt = Convert.ToDouble(dt.Rows[i]["IM_RndOff"].ToString());
                                    frminvoice.GNetAmt = Convert.ToDouble(dt.Rows[i]["IM_GNetAmt"].ToString());
                                    frminvoice.TaxableValue = Convert.ToDouble(dt.Rows[i]["IM_GTaxable"].ToString());



                                    frminvoice.CGSTValue = Convert.ToDouble(dt.Rows[i]["IM_GCGST"].ToString());
                                    frminvoice.SGSTValue = Convert.ToDouble(dt.Rows[i]["IM_GSGST"].ToString());
                                    frminvoice.IGSTValue = Convert.ToDouble(dt.Rows[i]["IM_GIGST"].ToString());
                                    frminvoice.CessValue = Convert.ToDouble(dt.Rows[i]["IM_CessAmt"].ToString());
                                    frminvoice.BillAmt = Convert.ToDouble(dt.Rows[i]["IM_BillAmt"].ToString());

                                    frminvoice.TransportName = dt.Rows[i]["TransportName"].ToString();
                                    frminvoice.TransportGSTNo = dt.Rows[i]["TransportGSTNo"].ToString();

                                    if (frminvoice.TransportName == "")
                                    {
                                        MessageBox.Show("Add Transport name for bill no " + frminvoice.InvoiceNo);

                                    }
                                    else
                                    {
                                        if (frminvoice.TransportGSTNo == "")
                                        {
                                            MessageBox.Show("Add Transport GSTNumber  for bill no " + frminvoice.InvoiceNo);

                                        }
                                        else
                                        {

                                            string jsonstringforwebapi;
                                            // get_data_master starts the request JSON from the
                                            // header fields set above, and get_data_Transaction
                                            // then adds one entry per item row.
                                            jsonstringforwebapi = get_data_master(frminvoice);


                                            //Item Details---------------

                                            sqlstring = Environment.NewLine;
                                            // Item lines are totalled per HSN code and rate type,
                                            // so several invoice lines sharing both become one
                                            // entry. The tax percentages come from one line of
                                            // each group.
                                            sqlstring = "  select HM_HSNCode,HM_Desc,IT_RateType,sum(IT_Pcs) TotalPcs,sum(IT_Mtrs) TotalMtrs, " + Environment.NewLine;
                                            sqlstring += " sum(IT_TotalGSt) TotalGST,sum(IT_TaxablAmt) TotalTaxablAmt,sum(IT_SubTotal) SubTotal, " + Environment.NewLine;
                                            sqlstring += " IT_CGSTPer CGSTPer,IT_SGSTPer SGSTPer,IT_IGSTPer IGSTPer,IT_CessPer CessPer ,   " + Environment.NewLine;
                                            sqlstring += "   sum(IT_CGSTAmt) CGSTAmt,sum(IT_SGSTAmt) SGSTAmt,sum(IT_IGSTAmt) IGSTAmt,sum(IT_CessAmt) CessAmt  " + Environment.NewLine;
                                            sqlstring += "   from invoice_transaction IT, g_hsn_master HM   " + Environment.NewLine;
                                            sqlstring += "   where HM.HM_Id = IT.IT_HSnId    " + Environment.NewLine;
                                            MySqlCommand itemCmd = new MySqlCommand("", cn);
                                            // The new command gets its own @id parameters from
                                            // BindIdList, because parameters bound to selectCmd
                                            // belong only to that command.
                                            sqlstring += "   and IT.IT_Id in (" + BindIdList(itemCmd, StrIds, "id") + ") group by  IT_HSnId,IT_RateType " + Environment.NewLine;
                                            itemCmd.CommandText = sqlstring;

                                            DataTable item = new DataTable();
                                            da = new MySqlDataAdapter(itemCmd);
                                            da.Fill(item);
                                            int j;
                                            for (j = 0; j < item.Rows.Count; j++)
                                            {


                                                // No1 numbers the items from 1 in the order the
                                                // grouped rows come back.
                                                frminvoice.No1 = j + 1;
                                                frminvoice.HsnName = item.Rows[j]["HM_HSNCode"].ToString();

                                                frminvoice.ItemName = item.Rows[j]["HM_Desc"].ToString();

                                                frminvoice.ItemsDesc = item.Rows[j]["HM_Desc"].ToString();

                                                // Rate type "P" reports the piece total as PIECES.
                                                // Any other rate type, including an empty one,
                                                // reports the metre total as METERS.
                                                if (item.Rows[j]["IT_RateType"].ToString() == "P")
                                                {
                                                    frminvoice.Qty = Convert.ToDouble(item.Rows[j]["TotalPcs"].ToString());
                                                    frminvoice.UnitName = "PIECES";
                                                }
                                                else
                                                {
                                                    frminvoice.Qty = Convert.ToDouble(item.Rows[j]["TotalMtrs"].ToString());
                                                    frminvoice.UnitName = "METERS";
                                                }

                                                frminvoice.CGSTRate = Convert.ToDouble(item.Rows[j]["CGSTPer"].ToString());
                                                frminvoice.SGSTRate = Convert.ToDouble(item.Rows[j]["SGSTPer"].ToString());
                                                frminvoice.IGSTRate = Convert.ToDouble(item.Rows[j]["IGSTPer"].ToString());
                                                frminvoice.CessRate = Convert.ToDouble(item.Rows[j]["CessPer"].ToString());
                                                frminvoice.TaxableTraValue = Convert.ToDouble(item.Rows[j]["TotalTaxablAmt"].ToString());
                                                frminvoice.IGSTTraValue = Convert.ToDouble(item.Rows[j]["IGSTAmt"].ToString());

                                                // get_data_Transaction receives the JSON built so
                                                // far and returns it with this item added.
                                                jsonstringforwebapi = get_data_Transaction(frminvoice, jsonstringforwebapi);
                                            }


                                            if (jsonstringforwebapi.Length > 0)
                                            {
                                                if (jsonstringforwebapi.Contains("/ "))
                                                {
                                                    jsonstringforwebapi = jsonstringforwebapi.Replace("/ ", "/\t");
                                                    jsonstringforwebapi = jsonstringforwebapi.Replace("/  ", "/\t");
                                                    jsonstringforwebapi = jsonstringforwebapi.Replace("/   ", "/\t");
                                                }
                                                // Drops the final character of the built text before
                                                // " ]}" closes the item list and the object.
                                                jsonstringforwebapi = jsonstringforwebapi.Substring(0, jsonstringforwebapi.Length - 1);
                                            }
                                            jsonstringforwebapi += " ]}";
                                            // Every & becomes "and" because the JSON travels
                                            // inside a &-separated form body, where a bare & would
                                            // end the json1 field.
                                            jsonstringforwebapi = jsonstringforwebapi.Replace("&", "and");


                                            // Same token rule as the cancel path: reuse the token
                                            // until expiry passes, and stop with 0 on "N" or "0".
                                            if (expiry <= System.DateTime.Now || accesstoken == "")
                                            {
                                                accesstoken = Get_Token(ref expiry);

                                                System.DateTime.Compare(expiry, System.DateTime.Now);
                                                if (accesstoken == "N")
                                                {
                                                    MessageBox.Show("Your Demo for e-Invoice/e-Way bill has expired." + Environment.NewLine + " Please contact Weldano For Validating e-Invoice/e-Way generation.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                                                    return 0;
                                                }
                                                else if (accesstoken == "0")
                                                {
                                                    MessageBox.Show("Token not Generated.. invalid id and password" + Environment.NewLine + " Please contact Weldano For Validating e-Invoice/e-Way generation.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                                                    return 0;
                                                }


                                            }




                                            string postString = "json1=" + jsonstringforwebapi + "&aspid=" + oGlobal.TaxproaspId +
                                                "&asppassword=" + oGlobal.Taxproasppassword + "&gstno=" + oGlobal.GSTNo + "&gstid=" + oGlobal.GSTId + "&gstpassword=" + oGlobal.GSTPassword +
                                                "&token=" + accesstoken + "&invoiceno=" + frminvoice.InvoiceNo;
                                            string url = oGlobal.WebURLWay + "ewaybillapi1.php";

                                            // Generation posts to ewaybillapi1.php under the
                                            // "GENEWAYBILL" label. The response text drives the
                                            // failure test, the number parsing and the log
                                            // records.
                                            string response = webPostMethod(postString, url, "GENEWAYBILL", "");

                                            // Same failure test as the cancel path. Only the
                                            // "status_cd":"0" marker sends the request to the
                                            // error queue.
                                            if (response.Contains("\"status_cd\":\"0\""))
                                            {
                                                string e_error;
                                                e_error = "Invoice no :" + frminvoice.InvoiceNo + " is not done." + Environment.NewLine;
                                                e_error += error_number(response);
                                                MessageBox.Show(e_error, "Error", MessageBoxButtons.OK);

                                                server_error objserver = new server_error();
                                                objserver.fromgstno__e_fromgstno = oGlobal.GSTNo;
                                                objserver.fromname__e_fromname = oGlobal.CmpName;
                                                objserver.togstno__e_togstno = frminvoice.CustGstNo;
                                                objserver.toname__e_toname = frminvoice.CustomerName;
                                                objserver.billno__e_billno = frminvoice.InvoiceNo;
                                                objserver.billdate__e_billdate = frminvoice.FromDate;
                                                objserver.entrydate__e_entrydate = System.DateTime.Now;
                                                objserver.apierror__e_apierror = response.ToString();
                                                objserver.error__e_error = e_error;
                                                objserver.type__e_type = "GENEWAYBILL";
                                                s_e.Add(objserver);

                                            }
                                            else
                                            {
                                                // A non-failure response without the ewayBillNo text
                                                // leaves the invoices unchanged, though the manager
                                                // record below still gets status "1".
                                                if (response.ToString().Contains("ewayBillNo"))
                                                {

                                                    int index1 = response.IndexOf("ewayBillNo");

                                                    // Offset 12 skips the 10-character key plus the two
                                                    // characters after it, the closing quote and the
                                                    // colon. For text like "ewayBillNo":123456,"..." the
                                                    // number is read up to the next comma as 123456.
                                                    string pStr = response.Substring(index1 + 12);

                                                    index1 = pStr.IndexOf(",");
                                                    string ewaybillno = pStr.Substring(0, index1);

                                                    // From that comma, 17 characters are skipped, which
                                                    // is the length of ,"ewayBillDate":" when that key
                                                    // comes right after the number. The date runs to the
                                                    // next comma, and index1 - 1 drops its closing
                                                    // quote.
                                                    pStr = pStr.Substring(index1 + 17);
                                                    index1 = pStr.IndexOf(",");
                                                    string ewaybilldate = pStr.Substring(0, index1 - 1);

                                                    // Convert.ToDateTime parses in the current culture.
                                                    // Text that does not parse throws into the catch
                                                    // block after the request has already been posted.
                                                    DateTime ewaydate = Convert.ToDateTime(ewaybilldate);
                                                    cn = objCmp.ConnectForReader(0);
                                                    MySqlCommand cmd = new MySqlCommand("", cn);
                                                    // Every invoice in StrIds gets the same e-way bill
                                                    // number, the date written as yyyy-MM-dd HH:mm:ss,
                                                    // status 'A', flag 'T', an incremented IM_EwayCtr
                                                    // and the full response as remarks. The number and
                                                    // remarks are parameters, and the id list is bound
                                                    // again on this command.
                                                    string SqlQry1 = " Update invoice_master set IM_EwayStatus='A',IM_EwayFlag='T',IM_EwayCtr = (IM_EwayCtr+1), IM_EwayBillNo = @ewaybillno,IM_EwayBillDate = '" + ewaydate.ToString("yyyy-MM-dd HH:mm:ss") + "',IM_EwayBillRemarks = @remarks where IM_Id in (" + BindIdList(cmd, StrIds, "id") + ")";
                                                    cmd.CommandText = SqlQry1;


                                                    cmd.Parameters.AddWithValue("@ewaybillno", ewaybillno);
                                                    cmd.Parameters.AddWithValue("@remarks", response);
                                                    cmd.ExecuteNonQuery();
                                                }

                                            }
                                            // A server_manager record is queued for the posted
                                            // request whatever its outcome, with status "0" on the
                                            // failure marker and "1" otherwise.
                                            server_manager objserv = new server_manager();
                                            objserv.type__e_type = "GENEWAYBILL";
                                            objserv.entrydate__e_entrydate = System.DateTime.Now;
                                            objserv.apiresponse__e_apiresponse = response;
                                            objserv.fromgstno__e_fromgstno = oGlobal.GSTNo;
                                            objserv.fromname__e_fromname = oGlobal.FormName;
                                            if (response.Contains("\"status_cd\":\"0\""))
                                            {
                                                objserv.status__e_status = "0";
                                            }
                                            else
                                            {
                                                objserv.status__e_status = "1";
                                            }
                                            objserv.action__e_action = "GENEWAYBILL";
                                            objserv.clientcode__e_clientcode = oGlobal.RegCode;
                                            objserv.clientid__e_clientid = oGlobal.RegId;
                                            objserv.clientname__e_clientname = oGlobal.RegName;
                                            objserv.custgstno__e_custgstno = frminvoice.CustGstNo;
                                            objserv.custname__e_custname = frminvoice.CustomerName;
                                            objserv.billno__e_billno = frminvoice.InvoiceNo;
                                            objserv.billdate__e_billdate = frminvoice.FromDate;
                                            objserv.billamt__e_billamt = frminvoice.BillAmt;
                                            objserv.frompincode__e_frompincode = oGlobal.FormPincode;
                                            objserv.topincode__e_topincode = frminvoice.CustPincode;
                                            objserv.distance__e_distance = frminvoice.Distance;
                                            s_m.Add(objserv);


                                            // Only these two codes stop the run here, while the
                                            // cancel path also stops on GSP101 and GSP102. The
                                            // queues are saved before returning 0.
                                            if (response.Contains("GSP752") || response.Contains("GSP100"))//for server down
                                            {
                                                if (s_m.Count > 0)
                                                {
                                                    save_manager_new(s_m);
                                                }
                                                if (s_e.Count > 0)
                                                {
                                                    save_error_new(s_e);
                                                }
                                                return 0;
                                            }
                                        }
                                    }

                                }
                                else
                                {
                                    // Reached when the pincode is longer than six characters, and
                                    // the row is skipped with no request.
                                    MessageBox.Show("invalid Pincode for " + frminvoice.CustomerName);

                                }
                            }
                        }
                    }



                }

                // Both queues are written when they hold entries, and 1 is returned even if a
                // validation or the request failed.
                if (s_m.Count > 0)
                {
                    save_manager_new(s_m);
                }
                if (s_e.Count > 0)
                {
                    save_error_new(s_e);
                }
                return 1;
            }
            catch (Exception ex)
            {
                // Any exception ends here. The class and method names, the message and the source
                // are shown and logged, and queued records are not saved.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        private string BindIdList(MySqlCommand cmd, string ids, string prefix)
        {
            string[] parts = ids.Split(',');
            List<string> names = new List<string>();
            for (int k = 0; k < parts.Length; k++)
            {
                string name = "@" + prefix + k;
                cmd.Parameters.AddWithValue(name, parts[k].Trim().Trim('\''));
                names.Add(name);
            }
            return string.Join(",", names);
        }
    }
}
