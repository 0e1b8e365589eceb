/*
 * Builds e-way bill JSON as plain text and cancels e-way bills for purchase records by posting to
 * a web service. get_data_master opens a JSON object with the document header and opens its
 * itemList array. get_data_Transaction appends one item object per call to the text it is given,
 * so callers pass the master text and then each item in turn. Cancel_EwayBill_Http_PR checks the
 * API quota, loads the purchase rows for the given ids, gets a token when needed and posts one
 * cancel request per row. It updates the record on success and collects log entries, which it
 * saves at the end or when it stops early. It shares the class fields cn, objCmp, oGlobal and
 * LogMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Data;
using System.Reflection;

using MySql.Data.MySqlClient;

using LorraTor;
using ABM6_Account;
using ABM6_Account.Defination;
using ABM6_Item;
using ABM6_Voucher;
using ABM6_Voucher.Defination;
using System.Windows.Forms;
namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        /// <summary>
        /// Returns the header half of an e-way bill document, taking the sender from oGlobal and
        /// the receiver, totals and transport from objfilter. The text ends inside the open
        /// itemList array, so it is not valid JSON until items and the closing brackets are
        /// appended.
        /// </summary>
        public string get_data_master(Filter objfilter)
        {
            // Each field sits on its own line, and every value is concatenated as it is without
            // escaping. A quote inside a name or address therefore ends up in the output
            // unchanged.
            string json = "{" + Environment.NewLine;
            json = json + "\"supplyType\":\"O\"," + Environment.NewLine;
            json = json + "\"subSupplyType\":\"1\"," + Environment.NewLine;
            json = json + "\"subSupplyDesc\":\" \"," + Environment.NewLine;
            json = json + "\"docType\":\"" + "Delivery Challan" + "\"," + Environment.NewLine;
            json = json + "\"docNo\":\"" + objfilter.InvoiceNo + "\"," + Environment.NewLine;
            // ToShortDateString follows the current culture, so the date format depends on the
            // machine's regional settings.
            json = json + "\"docDate\":\"" + objfilter.FromDate.ToShortDateString() + "\"," + Environment.NewLine;
            json = json + "\"fromGstin\":\"" + oGlobal.GSTNo + "\"," + Environment.NewLine;
            json = json + "\"fromTrdName\":\"" + oGlobal.FormName + "\"," + Environment.NewLine;
            json = json + "\"fromAddr1\":\"" + oGlobal.FormAdd1 + "\"," + Environment.NewLine;
            json = json + "\"fromAddr2\":\"" + oGlobal.FormAdd2 + "\"," + Environment.NewLine;
            json = json + "\"fromPlace\":\"" + oGlobal.FormCity + "\"," + Environment.NewLine;
            // Pincode and state codes are written without quotes, so they must already be plain
            // numbers for the text to parse as JSON.
            json = json + "\"fromPincode\":" + oGlobal.FormPincode + "," + Environment.NewLine;
            json = json + "\"actFromStateCode\":" + oGlobal.FormStateCode + "," + Environment.NewLine;
            json = json + "\"fromStateCode\":" + oGlobal.FormStateCode + "," + Environment.NewLine;
            json = json + "\"toGstin\":\"" + objfilter.CustGstNo + "\"," + Environment.NewLine;
            json = json + "\"toTrdName\":\"" + objfilter.CustomerName + "\"," + Environment.NewLine;
            json = json + "\"toAddr1\":\"" + objfilter.CustAdd1 + "\"," + Environment.NewLine;
            json = json + "\"toAddr2\":\"" + objfilter.CustAdd2 + "\"," + Environment.NewLine;
            json = json + "\"toPlace\":\"" + objfilter.CustCity + "\"," + Environment.NewLine;
            json = json + "\"toPincode\":\"" + objfilter.CustPincode + "\"," + Environment.NewLine;
            json = json + "\"actToStateCode\":" + objfilter.CustStateCode + "," + Environment.NewLine;
            json = json + "\"toStateCode\":" + objfilter.CustStateCode + "," + Environment.NewLine;

            json = json + "\"transactionType\":" + objfilter.TransactionType + "," + Environment.NewLine;
            json = json + "\"dispatchFromGSTIN\":\"" + oGlobal.GSTNo + "\"," + Environment.NewLine;
            json = json + "\"dispatchFromTradeName\":\"" + oGlobal.FormName + "\"," + Environment.NewLine;
            json = json + "\"shipToGSTIN\":\"" + objfilter.HasteGstNo + "\"," + Environment.NewLine;
            json = json + "\"shipToTradeName\":\"" + objfilter.HasteName + "\"," + Environment.NewLine;

            // Numeric totals are written with the default double-to-string conversion, which also
            // follows the current culture's decimal separator.
            json = json + "\"otherValue\":" + objfilter.RndAmt + "," + Environment.NewLine;

            json = json + "\"totalValue\":" + objfilter.TaxableValue + "," + Environment.NewLine;
            json = json + "\"cgstValue\":" + objfilter.CGSTValue + "," + Environment.NewLine;
            json = json + "\"sgstValue\":" + objfilter.SGSTValue + "," + Environment.NewLine;
            json = json + "\"igstValue\":" + objfilter.IGSTValue + "," + Environment.NewLine;
            json = json + "\"cessValue\":" + objfilter.CessValue + "," + Environment.NewLine;
            json = json + "\"cessNonAdvolValue\":" + objfilter.CessValue + "," + Environment.NewLine;

            json = json + "\"totInvValue\":" + objfilter.BillAmt + "," + Environment.NewLine;

            json = json + "\"transporterId\":\"" + objfilter.TransportGSTNo + "\"," + Environment.NewLine;
            json = json + "\"transporterName\":\"" + objfilter.TransportName + "\"," + Environment.NewLine;

            json = json + "\"transDocNo\":\"\"," + Environment.NewLine;
            json = json + "\"transMode\":\"\"," + Environment.NewLine;
            json = json + "\"transDistance\":\"" + objfilter.Distance + "\"," + Environment.NewLine;
            json = json + "\"transDocDate\":\"\"," + Environment.NewLine;
            json = json + "\"vehicleNo\":\"\"," + Environment.NewLine;
            json = json + "\"vehicleType\":\"R\"," + Environment.NewLine;
            // The array is left open here for get_data_Transaction to fill.
            json = json + "\"itemList\":[";

            return json;
        }

        /// <summary>
        /// Appends one item object to json and returns the longer string. Callers chain it by
        /// passing back the previous result, for example get_data_Transaction(f,
        /// get_data_master(f)).
        /// </summary>
        public string get_data_Transaction(Filter objfilter, string json)
        {

            json = json + "{" + Environment.NewLine;
            json = json + "\"productName\":\"" + objfilter.ItemName + "\"," + Environment.NewLine;
            json = json + "\"productDesc\":\"" + objfilter.ItemsDesc + "\"," + Environment.NewLine;
            // The HSN code is written without quotes, so HsnName must hold digits only.
            json = json + "\"hsnCode\":" + objfilter.HsnName + "," + Environment.NewLine;
            json = json + "\"quantity\":" + objfilter.Qty + "," + Environment.NewLine;
            json = json + "\"qtyUnit\":\"PCS\"," + Environment.NewLine;
            json = json + "\"cgstRate\":" + objfilter.CGSTRate + "," + Environment.NewLine;
            json = json + "\"sgstRate\":" + objfilter.SGSTRate + "," + Environment.NewLine;
            json = json + "\"igstRate\":" + objfilter.IGSTRate + "," + Environment.NewLine;
            json = json + "\"cessRate\":" + objfilter.CessRate + "," + Environment.NewLine;
            json = json + "\"cessNonAdvol\":" + objfilter.CessRate + "," + Environment.NewLine;
            json = json + "\"taxableAmount\":" + objfilter.TaxableTraValue + Environment.NewLine;
            // Each item is followed by a comma, and that includes the last one, so the code that
            // closes the array decides what comes after it.
            json = json + "},";
            return json;
        }



        /// <summary>
        /// Returns 1 when every row was processed and 0 when the method stops early or throws.
        /// Failed cancellations for single rows are logged but still lead to 1.
        /// </summary>
        public Int32 Cancel_EwayBill_Http_PR(string StrIds, string EwaybillNo)
        {
            try
            {
                // The quota is checked once, before any rows are read, and not again inside the
                // loop.
                Int32 EwayCnt = get_ewaybill_count();

                // Example: EwayCounter 1000 and 1000 calls used means no calls are made and the
                // method returns 0.
                if (EwayCnt >= oGlobal.EwayCounter)
                {
                    MessageBox.Show("Your API for e-Invoice/e-Way Bill has finished." + Environment.NewLine + " Please contact Weldano For Recharge e-Invoice/e-Way generation.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return 0;
                }

                // Example: counter 1000, used 995 and warning level 10 give a balance of 5, which
                // is below 10, so the user is warned and processing continues.
                if ((oGlobal.EwayCounter - EwayCnt) < oGlobal.EwayWarningCounter)
                {
                    MessageBox.Show("You have  " + (oGlobal.EwayCounter - EwayCnt) + " e-Invoice/e-Way Bill APIs balance left in your account." + Environment.NewLine + " Please contact Weldano For Recharge e-Invoice/e-Way generation.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }


                // An opndate equal to the current time plus an empty token makes the first row
                // always request a token.
                DateTime opndate = System.DateTime.Now;
                string token = "";
                System.Data.DataTable dt = new System.Data.DataTable();

                // serverr gathers failed cancellations and servem gathers one audit entry per
                // attempted row. Both are saved together through save_manager_new and
                // save_error_new.
                List<server_error> serverr = new List<server_error>();
                List<server_manager> servem = new List<server_manager>();

                // The same connection field cn is replaced again for the update further down.
                cn = objCmp.ConnectForReader();

                // Ids arrive as one comma-separated string. Empty pieces are dropped and each
                // piece becomes a numbered parameter, so "'12', '15'" yields @id0 and @id1.
                string[] idList = (StrIds ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                List<string> idParams = new List<string>();
                for (int p = 0; p < idList.Length; p++)
                {
                    idParams.Add("@id" + p);
                }

                string QryStr = System.Environment.NewLine;
                QryStr = QryStr + "  select M.*,  AM.Am_AccName CustName,";
                QryStr = QryStr + "  T.Am_AccName TransportName," ;
                QryStr = QryStr + "AD.AD_CGSTNo,AD.AD_Address1,AD.AD_Address2 ,AD.AD_Distance,AD.AD_Pin,AD.AD_GState,AD.AD_Pin ,AD.AD_City," ;
                QryStr = QryStr + "TD.AD_CGSTNo TransportGSTNo,AD.AD_GStateCode " + Environment.NewLine;
                // Implicit inner joins mean a purchase is returned only when both its customer and
                // its transporter have rows in account_master and account_detail.
                QryStr = QryStr + "  from purchase_master M, account_master AM,account_master T, account_detail AD,account_detail TD " + Environment.NewLine;
                QryStr = QryStr + "  where  M.IM_CustId=AM.AM_AccId   " + Environment.NewLine;
                QryStr = QryStr + "  and M.IM_CustId = AD.AD_AccId   and M.IM_TransportId = TD.AD_AccId and M.IM_TransportId = T.AM_AccId   " + Environment.NewLine;
                // The IN list is built from parameter names only, and the values are bound below.
                QryStr = QryStr + " and M.IM_id in (" + string.Join(",", idParams) + ")";
                QryStr = QryStr + " Order by date(M.IM_date), M.IM_InvNo  " + Environment.NewLine;
                MySqlDataAdapter da = new MySqlDataAdapter(QryStr, cn);
                for (int p = 0; p < idList.Length; p++)
                {
                    // Spaces and single quotes around each id are stripped, so "'12'" and " 12"
                    // both bind as 12.
                    da.SelectCommand.Parameters.AddWithValue(idParams[p], idList[p].Trim().Trim('\''));
                }
                // Rows come back ordered by invoice date and then invoice number, which sets the
                // order of the cancel requests.
                da.Fill(dt);
                // One Filter object is reused for all rows. Fields set only under a condition,
                // such as HasteId, keep the previous row's value when that condition fails.
                Filter objfilter = new Filter();
                for (int rwCnt = 0; rwCnt < dt.Rows.Count; rwCnt++)
                {
                    

                    string id = dt.Rows[rwCnt]["IM_Id"].ToString();
                    objfilter.InvoiceNo = dt.Rows[rwCnt]["IM_StrInvNo"].ToString();
                    objfilter.FromDate = Convert.ToDateTime(dt.Rows[rwCnt]["IM_Date"].ToString());
                    objfilter.CustGstNo = dt.Rows[rwCnt]["AD_CGSTNo"].ToString();
                    objfilter.CustomerName = dt.Rows[rwCnt]["CustName"].ToString();
                    // The ship-to party is filled from the customer's own GST number and name.
                    objfilter.HasteGstNo = dt.Rows[rwCnt]["AD_CGSTNo"].ToString();
                    objfilter.HasteName = dt.Rows[rwCnt]["CustName"].ToString();
                    objfilter.CustAdd1 = dt.Rows[rwCnt]["AD_Address1"].ToString();
                    objfilter.CustAdd2 = dt.Rows[rwCnt]["AD_Address2"].ToString();

                    objfilter.CustCity = dt.Rows[rwCnt]["AD_City"].ToString();
                    objfilter.CustPincode = dt.Rows[rwCnt]["AD_Pin"].ToString();
                    objfilter.CustStateCode = dt.Rows[rwCnt]["AD_GStateCode"].ToString();
                    // int.Parse throws on an empty or non-numeric distance, which sends control to
                    // the catch block and returns 0.
                    objfilter.Distance = int.Parse(dt.Rows[rwCnt]["AD_Distance"].ToString());
                    objfilter.TransactionType = "1";

                    // HasteId is set only when the column holds a non-empty value.
                    if (dt.Rows[rwCnt]["IM_HasteId"] != null && dt.Rows[rwCnt]["IM_HasteId"].ToString() != "")
                    {
                        objfilter.HasteId = long.Parse(dt.Rows[rwCnt]["IM_HasteId"].ToString());
                    }
                    objfilter.RndAmt = Convert.ToDouble(dt.Rows[rwCnt]["IM_RndOff"].ToString());
                    objfilter.GNetAmt = Convert.ToDouble(dt.Rows[rwCnt]["IM_GNetAmt"].ToString());
                    objfilter.TaxableValue = Convert.ToDouble(dt.Rows[rwCnt]["IM_GTaxable"].ToString());

                    objfilter.CGSTValue = Convert.ToDouble(dt.Rows[rwCnt]["IM_GCGST"].ToString());
                    objfilter.SGSTValue = Convert.ToDouble(dt.Rows[rwCnt]["IM_GSGST"].ToString());
                    objfilter.IGSTValue = Convert.ToDouble(dt.Rows[rwCnt]["IM_GIGST"].ToString());
                    objfilter.CessValue = Convert.ToDouble(dt.Rows[rwCnt]["IM_CessAmt"].ToString());
                    objfilter.BillAmt = Convert.ToDouble(dt.Rows[rwCnt]["IM_BillAmt"].ToString());


                    objfilter.TransportName = dt.Rows[rwCnt]["TransportName"].ToString();
                    objfilter.TransportGSTNo = dt.Rows[rwCnt]["TransportGSTNo"].ToString();

                    // Get_Token gets opndate by reference, so it can move the refresh time
                    // forward. A new token is requested once that time has passed.
                    if (opndate <= System.DateTime.Now || token == "")
                    {
                        token = Get_Token(ref opndate);
                        // "N" and "0" are sentinel replies from Get_Token. Both return 0 at once,
                        // before any log entries collected so far are saved.
                        if (token == "N")
                        {
                            MessageBox.Show("Your Demo for e-Invoice/e-Way bill has expired." + Environment.NewLine + " Please contact Weldano For Validating e-Invoice/e-Way generation.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return 0;
                        }
                        if (token == "0")
                        {
                            MessageBox.Show("Token not Generated.. invalid id and password" + Environment.NewLine + " Please contact Weldano For Validating e-Invoice/e-Way generation.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return 0;
                        }
                    }
                    string json;
                    // The cancel payload uses reason code 2 and a fixed remark. Every row posts
                    // the same EwaybillNo passed into the method.
                    json = "{" + Environment.NewLine;
                    json = json + "\"ewbNo\":\"" + EwaybillNo + "\"," + Environment.NewLine;
                    json = json + "\"cancelRsnCode\":2," + Environment.NewLine;
                    json = json + "\"cancelRmrk\":\"Cancelled the bill\"" + Environment.NewLine;
                    json = json + "}" + Environment.NewLine;


                    // Credentials, the token and the JSON are joined into one form-style body, and
                    // invoiceno comes from the current row.
                    string postData = "json1=" + json + "&aspid=" + oGlobal.TaxproaspId + "&asppassword=" + oGlobal.Taxproasppassword + "&gstno=" + oGlobal.GSTNo + "&gstid=" + oGlobal.GSTId + "&gstpassword=" + oGlobal.GSTPassword + "&token=" + token + "&invoiceno=" + objfilter.InvoiceNo;
                    string url = oGlobal.WebURLWay + "ewaybillapicancel1.php";

                    // webPostMethod posts to the cancel endpoint under the "CANCEL" label and
                    // returns the raw response text.
                    string sJSONResponse = webPostMethod(postData, url, "CANCEL", "");

                    // A status_cd of "0" in the response counts as a failure, and any other
                    // response counts as success.
                    if (sJSONResponse.Contains("\"status_cd\":\"0\""))
                    {
                        string msg = "This Ewaybill is not Cancelled, EwayNo no :" + EwaybillNo + " is not done." + Environment.NewLine;
                        msg = msg + error_number(sJSONResponse);

                        MessageBox.Show(msg, "Error", MessageBoxButtons.OK);

                        // Each failure is recorded with sender, receiver, bill details and the raw
                        // API text, tagged "CANEWB".
                        server_error serv = new server_error();
                        serv.fromgstno__e_fromgstno = oGlobal.GSTNo;
                        serv.fromname__e_fromname = oGlobal.CmpName;
                        serv.togstno__e_togstno = objfilter.CustGstNo;
                        serv.toname__e_toname = objfilter.CustomerName;
                        serv.billno__e_billno = objfilter.InvoiceNo;
                        serv.billdate__e_billdate = objfilter.FromDate;
                        serv.entrydate__e_entrydate = System.DateTime.Now;
                        serv.apierror__e_apierror = sJSONResponse.ToString();
                        serv.error__e_error = msg;
                        serv.type__e_type = "CANEWB";
                        serverr.Add(serv);

                    }
                    else
                    {
                        // A fresh connection is taken for the update, and the row id comes from
                        // the selected record.
                        cn = objCmp.ConnectForReader();
                        // On success the e-way status becomes 'A' and the flag 'F', the counter
                        // goes up by one, the stored bill number is cleared and the full response
                        // is kept as remarks.
                        QryStr = " Update invoice_master set IM_EwayStatus='A',IM_EwayFlag='F',IM_EwayCtr = (IM_EwayCtr+1), IM_EwayBillNo = '',IM_EwayBillRemarks = @remarks where IM_Id = @id";
                        MySqlCommand cmd = new MySqlCommand(QryStr, cn);
                        cmd.Parameters.AddWithValue("@remarks", sJSONResponse);
                        cmd.Parameters.AddWithValue("@id", id);
                        cmd.ExecuteNonQuery();

                    }

                    // An audit entry is added for every row whatever the outcome, with status "1"
                    // for success and "0" for failure.
                    server_manager servm = new server_manager();
                    servm.type__e_type = "CANEWB";
                    servm.entrydate__e_entrydate = System.DateTime.Now;
                    servm.apiresponse__e_apiresponse = sJSONResponse;
                    servm.fromgstno__e_fromgstno = oGlobal.GSTNo;
                    servm.fromname__e_fromname = oGlobal.FormName;
                    if (sJSONResponse.Contains("\"status_cd\":\"0\""))
                    {
                        servm.status__e_status = "0";
                    }
                    else
                    {
                        servm.status__e_status = "1";
                    }
                    servm.action__e_action = "Cancel E-way Bill";
                    servm.clientcode__e_clientcode = oGlobal.RegCode;
                    servm.clientid__e_clientid = oGlobal.RegId;
                    servm.clientname__e_clientname = oGlobal.RegName;
                    servm.custgstno__e_custgstno = objfilter.CustGstNo;
                    servm.custname__e_custname = objfilter.CustomerName;
                    servm.billno__e_billno = objfilter.InvoiceNo;
                    servm.billdate__e_billdate = objfilter.FromDate;
                    servm.billamt__e_billamt = objfilter.BillAmt;
                    servm.frompincode__e_frompincode = oGlobal.FormPincode;
                    servm.topincode__e_topincode = objfilter.CustPincode;
                    servm.distance__e_distance = objfilter.Distance;

                    servem.Add(servm);
                    // Any of these GSP codes in the response stops the loop. Entries collected up
                    // to and including this row are saved, and the method returns 0.
                    if (sJSONResponse.Contains("GSP752") || sJSONResponse.Contains("GSP100") || sJSONResponse.Contains("GSP101") || sJSONResponse.Contains("GSP102"))
                    {
                        if (servem.Count > 0)
                        {
                            save_manager_new(servem);
                        }
                        if (serverr.Count > 0)
                        {
                            save_error_new(serverr);
                        }
                        return 0;
                    }
                }

                // Normal completion saves all collected audit and error entries in one pass each.
                if (servem.Count > 0)
                {
                    save_manager_new(servem);
                }
                if (serverr.Count > 0)
                {
                    save_error_new(serverr);
                }
                // A return of 1 means the loop finished, not that every cancellation succeeded.
                return 1;
            }
            catch (Exception ex)
            {
                // The log line holds the class name, method name, message and source. It is shown
                // to the user and written to the exception log, and then 0 is returned.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }

        }
    }
}
