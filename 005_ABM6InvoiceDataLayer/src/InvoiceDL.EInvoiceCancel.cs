/*
 * Cancels invoices and loads party details, all through the shared connection field cn opened by
 * objCmp.ConnectForReader and the settings held in oGlobal. Cancel_SR only cancels in the local
 * database. Cancel_EInvoiceBill_Http first checks that the bills can be deleted and that API quota
 * remains, then reads each invoice's IRN and posts a cancel request to the e-invoice web endpoint
 * with a session token. For each invoice the endpoint accepts, it marks the invoice cancelled and
 * removes its voucher, reference and stock rows, while gathering log entries that are saved at the
 * end. GetHaste_Detail_EInvoice copies account and address fields into a Filter passed by
 * reference.
 */
using System;
using System.Linq;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using System.Net.Security;
using System.Collections.Generic;
using LorraTor;
using ABM6_Account;
using ABM6_Account.Defination;
using ABM6_Voucher;
using ABM6_Voucher.Defination;
using MySql.Data.MySqlClient;


namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Cancels locally with no web call: flags the invoice cancelled and deletes its rows from
        /// vouchers, reference and stock_master that match the same id and entry type. It returns 1
        /// on success and 0 after an exception has been shown and logged.
        /// </summary>
        public int Cancel_SR(string StrIds, string EntryType)
        {

            string QryStr;
            MySqlCommand cmd;
            try
            {
                cn = objCmp.ConnectForReader(0);



                QryStr = "";
                // The four statements run as one batch in a single ExecuteNonQuery, in the order
                // given.
                QryStr = " update invoice_master set IM_Cancelled = 'Y' where IM_Id = @Id;";
                	
                QryStr = QryStr + " delete from vouchers where V_Id = @Id and V_EntryType = @EntryType;";
                QryStr = QryStr + " delete from reference where R_Id = @Id and R_Type = @EntryType;";
                QryStr = QryStr + " delete from stock_master where S_Id = @Id and S_VoucherType = @EntryType;";
           
                
                cmd = new MySqlCommand(QryStr,cn);
                // Null arguments are sent as empty strings. StrIds is bound whole as a single
                // value and is not split into a list.
                cmd.Parameters.AddWithValue("@Id", StrIds ?? "");
                cmd.Parameters.AddWithValue("@EntryType", EntryType ?? "");
                cmd.ExecuteNonQuery();
                return 1;


            }
            catch (Exception ex)
            {
                // Every failure is both shown to the user and written to the exception log, and
                // the caller sees only the 0 result.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                return 0;
            }
        }


        
        /// <summary>
        /// Returns 1 when the loop over the selected invoices completes, even if the endpoint
        /// rejected some of them. It returns 0 on a blocked bill, exhausted quota, token failure,
        /// one of the listed GSP codes, or an exception.
        /// </summary>
        public int Cancel_EInvoiceBill_Http(string StrIds, string EntryType)
        {

            string QryStr;

            string InvId;

            // Number of e-invoice/e-way API calls already used, checked against
            // oGlobal.EwayCounter.
            int Tot_Eway_Times = 0;


            // Token expiry time. It starts at the current time, so the first row always requests a
            // token.
            DateTime Sid;
            DataTable Dt1 = new DataTable();

            // Failure records and per-call log records, written out by save_error_new and
            // save_manager_new.
            List<server_error> lstEerror = new List<server_error>();
            List<server_manager> lstmanager = new List<server_manager>();
            try
            {

                // A bill that other entries refer to cannot be cancelled, as it cannot be deleted.
                // This check runs before any quota use or network call, so it costs no API call.
                if (Validate_InvoiceDelete(StrIds) == true)
                {
                    MessageBox.Show("Sorry... This Record Can Not Be cancelled.", "Stop", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return 0;
                }

                QryStr = "";

                Tot_Eway_Times = get_ewaybill_count();
                // Once the used count reaches the limit, the method stops before any invoice is
                // read.
                if (Tot_Eway_Times >= oGlobal.EwayCounter)
                {
                    MessageBox.Show("Your API for e-Invoice/e-Way Bill has finished." + Environment.NewLine + " Please contact Weldano For Recharge e-Invoice/e-Way generation.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return 0;
                }
                else
                {
                    // A warning is shown when fewer calls remain than the warning threshold, and
                    // processing continues. For example, a limit of 100, 95 used and a threshold
                    // of 10 leave 5, so the warning appears.
                    if ((Convert.ToInt32(oGlobal.EwayCounter) - Tot_Eway_Times) >= Convert.ToInt32(oGlobal.EwayWarningCounter))
                    {

                    }

                    else
                    {
                        MessageBox.Show("You have  " + (Convert.ToInt32(oGlobal.EwayCounter) - Tot_Eway_Times) + " e-Invoice/e-Way Bill APIs balance left in your account." + Environment.NewLine + " Please contact Weldano For Recharge e-Invoice/e-Way generation.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
                Sid = DateTime.Now;
                string TokenId = "";
                cn = objCmp.ConnectForReader(0);

                string vQryStr = Environment.NewLine ?? "";

                // Builds one numbered parameter per comma-separated id. For example, "12, 15"
                // gives "@Id0,@Id1", bound to the trimmed values "12" and "15".
                string[] IdList = (StrIds ?? "").Split(',');
                string IdParams = "";
                for (int j = 0; j < IdList.Length; j++)
                {
                    IdParams = IdParams + (j == 0 ? "" : ",") + "@Id" + j;
                }

                vQryStr = vQryStr + "  select IM_Id,IM_StrInvNo,IM_EInvoiceAckNo ,IM_EInvoiceIRN,IM_EInvoiceAckDate " + Environment.NewLine;
                vQryStr = vQryStr + "  from invoice_master M " + Environment.NewLine;
                vQryStr = vQryStr + " where M.IM_id in (" + IdParams + ")";
                MySqlDataAdapter da = new MySqlDataAdapter(vQryStr, cn);
                for (int j = 0; j < IdList.Length; j++)
                {
                    da.SelectCommand.Parameters.AddWithValue("@Id" + j, IdList[j].Trim());
                }
                da.Fill(Dt1);

                // A single Filter is reused for all rows. Only InvoiceNo is assigned in this loop,
                // so the other Filter fields used in the log records keep whatever values they
                // already hold.
                Filter oFilter = new Filter();
                for (int i = 0; i <= Dt1.Rows.Count - 1; i++)
                {
                    InvId = Dt1.Rows[i]["IM_Id"].ToString();

                    oFilter.InvoiceNo = Dt1.Rows[i]["IM_StrInvNo"].ToString();
                    // QryStr holds the invoice's IRN here and is reused later for the update SQL.
                    QryStr = Dt1.Rows[i]["IM_EInvoiceIRN"].ToString();


                    // A token is fetched when none is held yet or when Sid is not later than the
                    // current time. Get_Token_Einvoice receives Sid by reference.
                    if (Sid <= DateTime.Now || TokenId == "")
                    {
                        TokenId = Get_Token_Einvoice(ref Sid);
                        // "N" and "0" are the token call's failure results, and each one stops the
                        // whole run.
                        if (TokenId == "N")
                        {
                            MessageBox.Show("Your Demo for e-Invoice/e-Way bill has expired." + Environment.NewLine + " Please contact Weldano For Validating e-Invoice/e-Way generation.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return 0;
                        }

                        if (TokenId == "0")
                        {
                            MessageBox.Show("Token not Generated.. invalid id and password" + Environment.NewLine + " Please contact Weldano For Validating e-Invoice/e-Way generation.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return 0;
                        }

                    }

                    
                    string Url = oGlobal.WebURLWay + "einvcancel.php";
                    


                    // The cancel payload is built by string concatenation with a fixed reason and
                    // remark.
                    var json1 = "{" + Environment.NewLine
                             + "\"Irn\":\"" + QryStr + "\"," + Environment.NewLine
                             + "\"CnlRsn\":\"1\"," + Environment.NewLine
                             + "\"CnlRem\":\"Wrong entry\"" + Environment.NewLine
                             + "}" + Environment.NewLine;

                    // The endpoint receives the payload together with the ASP and GST credentials
                    // as form fields.
                    var postData = "json1=" + json1
                        + "&aspid=" + oGlobal.TaxproaspId
                        + "&asppassword=" + oGlobal.Taxproasppassword
                        + "&gstno=" + oGlobal.GSTNo
                        + "&user_name=" + oGlobal.GSTId
                        + "&eInvPwd=" + oGlobal.GSTPassword
                        + "&token=" + TokenId;


                    var ajax_response = webPostMethod(postData, Url, "CANCEL","");

                    // A response containing "Status":"0" counts as rejected: it is shown to the
                    // user and queued as an error record, and the database is left unchanged.
                    if (ajax_response.Contains(@"""Status"":""0"""))
                    {
                        string Err="This EInvoice is not Cancelled, EInvice no :"+QryStr+" is not done." + Environment.NewLine ;
                        MessageBox.Show((string)ajax_response, "Error", MessageBoxButtons.OK);
                        MessageBox.Show((string)Err, "Error", MessageBoxButtons.OK);

                        server_error oEr = new server_error();
                        oEr.fromgstno__e_fromgstno = oGlobal.GSTNo;
                        oEr.fromname__e_fromname = oGlobal.CmpName;
                        oEr.togstno__e_togstno = oFilter.CustGstNo;
                        oEr.toname__e_toname = oFilter.CustomerName;
                        oEr.billno__e_billno = oFilter.InvoiceNo;
                        oEr.billdate__e_billdate = oFilter.FromDate;
                        oEr.entrydate__e_entrydate = DateTime.Now;
                        oEr.apierror__e_apierror = ajax_response.ToString();
                        oEr.error__e_error = Err;
                        oEr.type__e_type = "CANEINV";
                        lstEerror.Add(oEr);
                    }

                    else
                    {
                        // On any other response, the invoice is flagged IM_IsCancel = 1 and the
                        // whole response text is stored as its remarks. Its vouchers, reference
                        // and stock rows for the entry type are then deleted.
                        cn = objCmp.ConnectForReader(0);
                        QryStr = " Update invoice_master set IM_IsCancel= " +1 + ",   IM_EInvoiceRemarks = @Remarks where IM_Id = @Id;";
                        QryStr = QryStr + " delete from vouchers where V_Id = @Id and V_EntryType = @EntryType;";
                        QryStr = QryStr + " delete from reference where R_Id = @Id and R_Type = @EntryType;";
                        QryStr = QryStr + " delete from stock_master where S_Id = @Id and S_VoucherType = @EntryType;";
                        var cmd = new MySqlCommand(QryStr, cn);
                        cmd.Parameters.AddWithValue("@Remarks", ajax_response);
                        cmd.Parameters.AddWithValue("@Id", InvId);
                        cmd.Parameters.AddWithValue("@EntryType", EntryType ?? "");
                        cmd.ExecuteNonQuery();
                    }

                    // A log record is added for every invoice that reaches this point, whether it
                    // was accepted or rejected.
                    server_manager oLogM = new server_manager();
                    oLogM.type__e_type = "CANEINV";
                    oLogM.entrydate__e_entrydate = DateTime.Now;
                    oLogM.apiresponse__e_apiresponse = ajax_response;    
                    oLogM.fromgstno__e_fromgstno = oGlobal.GSTNo;
                    oLogM.fromname__e_fromname = oGlobal.FormName;
                    // The log status checks status_cd, a different field from the Status test used
                    // above to decide success.
                    if (ajax_response.Contains(@"""status_cd"":""0"""))
                    { oLogM.status__e_status = "0"; }
                    else
                    { oLogM.status__e_status = "1"; }
                    oLogM.action__e_action = "Cancel E-Invoice Bill";
                    oLogM.clientcode__e_clientcode = oGlobal.RegCode;
                    oLogM.clientid__e_clientid = oGlobal.RegId;
                    oLogM.clientname__e_clientname = oGlobal.RegName;
                    oLogM.custgstno__e_custgstno = oFilter.CustGstNo;
                    oLogM.custname__e_custname = oFilter.CustomerName;
                    oLogM.billno__e_billno = oFilter.InvoiceNo;
                    oLogM.billdate__e_billdate = oFilter.FromDate;
                    oLogM.billamt__e_billamt = oFilter.BillAmt;
                    oLogM.frompincode__e_frompincode = oGlobal.FormPincode;
                    oLogM.topincode__e_topincode = oFilter.CustPincode;
                    oLogM.distance__e_distance = (long)oFilter.Distance;
                    lstmanager.Add(oLogM);

                    // Any of these GSP codes ends the run at once. The logs gathered so far are
                    // saved first, and the remaining invoices are not attempted.
                    if (ajax_response.Contains("GSP752") || ajax_response.Contains("GSP100") || ajax_response.Contains("GSP101") || ajax_response.Contains("GSP102"))
                    {
                        if (lstmanager.Count > 0)
                        { save_manager_new(lstmanager); }


                        if (lstEerror.Count > 0)
                        { save_error_new(lstEerror); }


                        return 0;
                    }



                }

                // Logs are written in one batch after all rows have been handled, so an exception
                // in the loop leaves them unsaved.
                if (lstmanager.Count > 0)
                    { save_manager_new(lstmanager); }


                if (lstEerror.Count > 0)
                    { save_error_new(lstEerror); }

                return 1;


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                return 0;
            }
        }

        /// <summary>
        /// Runs a query joining account_master and account_detail for each comma-separated id in
        /// ObjFilter.HasteId, bound as numbered parameters the same way as in the cancel method.
        /// </summary>
        public void GetHaste_Detail_EInvoice(ref Filter ObjFilter)
        {
           
            cn = objCmp.ConnectForReader(0);

            string vQryStr = Environment.NewLine ?? "";

            vQryStr = vQryStr + " select   AM.Am_AccName HasteName ,AD.AD_CGSTNo,AD.AD_Address1,AD.AD_Address2 ,AD.AD_Distance,AD.AD_Pin,AD.AD_GState  ,AD.AD_City,AD.AD_GStateCode " + Environment.NewLine;
            vQryStr = vQryStr + "  from account_master AM, account_detail AD " + Environment.NewLine;
            vQryStr = vQryStr + "  where  AM.AM_AccId = AD.AD_AccId    " + Environment.NewLine;

            string[] HasteIdList = (Convert.ToString(ObjFilter.HasteId) ?? "").Split(',');
            string HasteIdParams = "";
            for (int j = 0; j < HasteIdList.Length; j++)
            {
                HasteIdParams = HasteIdParams + (j == 0 ? "" : ",") + "@HasteId" + j;
            }

            vQryStr = vQryStr + " and AM.AM_AccId in (" + HasteIdParams + ")";
            var Dt1 = new DataTable();
            
            MySqlDataAdapter da = new MySqlDataAdapter(vQryStr, cn);
            for (int j = 0; j < HasteIdList.Length; j++)
            {
                da.SelectCommand.Parameters.AddWithValue("@HasteId" + j, HasteIdList[j].Trim());
            }
            da.Fill(Dt1);
            // Each row overwrites the same Filter fields, so with several ids the last row
            // returned wins. With no rows, ObjFilter is left unchanged.
            for (int i = 0; i <= Dt1.Rows.Count - 1; i++)
            {
               
                 ObjFilter.HasteGstNo = Dt1.Rows[i]["AD_CGSTNo"].ToString();
                 ObjFilter.HasteName = Dt1.Rows[i]["HasteName"].ToString();
                 ObjFilter.HasteAdd1 = Dt1.Rows[i]["AD_Address1"].ToString();
                 ObjFilter.HasteAdd2 = Dt1.Rows[i]["AD_Address2"].ToString();
                 ObjFilter.HasteCity = Dt1.Rows[i]["AD_City"].ToString();
                 ObjFilter.HastePincode = Dt1.Rows[i]["AD_Pin"].ToString();
                 ObjFilter.HasteStateCode = Dt1.Rows[i]["AD_GStateCode"].ToString();
                 // An empty or unreadable distance is taken as 0.
                 int distance;
                 int.TryParse(Dt1.Rows[i]["AD_Distance"].ToString(), out distance);
                 ObjFilter.HasteDistance = distance;
            }
           

        }
    }
}
