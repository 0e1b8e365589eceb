/*
 * Sends the selected credit notes to the e-invoice service one at a time and stores the reference
 * numbers it returns. It first checks the API balance, then reads the notes and their customers,
 * and checks each customer's address, GSTIN and PIN. For each note that passes, it builds one JSON
 * line, gets or reuses a token, posts the request and parses the reply. A successful reply adds a
 * row to z_einvoices. Each note that reaches the service adds a record to list_manager, and each
 * failure also adds one to list_error; both lists are saved only when the run stops normally.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using ABM6_Voucher.Defination;
using ABM6_Account.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Generates e-invoices (document type CRN) for the comma-separated credit-note voucher ids
        /// in StrIds, as the credit note list asks for them. Each note is one line: its HSN, taxable
        /// amount and GST from the customer row (V_SrNo = 1). A note the service accepts gets its
        /// IRN, acknowledgement number and date in z_einvoices (e_Type 'CN', e_entrytype 'Credit'),
        /// which the list and Cancel_ECreditNote_Http read. Returns 0 when the API balance is used
        /// up, the token call fails, a GSP752/GSP100/GSP101/GSP102 response arrives or an exception
        /// is thrown; else 1.
        /// </summary>
        public int Generate_EInvoiceCreditNote_Http(string StrIds)
        {
            Filter e = new Filter();
            string logger = "";
            try
            {
                // The number of calls used so far is checked against the account limit. For
                // example, with EwayCounter 1000, 995 used and EwayWarningCounter 10, the run goes
                // on after a warning that 5 are left. With 1000 used, it stops before any note is
                // read.
                int max_eway_counter = get_ewaybill_count();
                if (max_eway_counter >= oGlobal.EwayCounter)
                {
                    MessageBox.Show("Your API for e-Invoice/e-Wayy Bill has finished." + Environment.NewLine + " Please contact Weldano For Recharge e-Invoice/e-Way generation.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return 0;
                }
                if ((oGlobal.EwayCounter - max_eway_counter) < oGlobal.EwayWarningCounter)
                {
                    MessageBox.Show("You have  " + (oGlobal.EwayCounter - max_eway_counter) + " e-Invoice/e-Way Bill APIs balance left in your account." + Environment.NewLine + " Please contact Weldano For Recharge e-Invoice/e-Way generation.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                DateTime dtDemoExpired = DateTime.Now;
                string Token_No = "";
                DataTable dt_Vch = new DataTable();
                List<server_error> list_error = new List<server_error>();
                List<server_manager> list_manager = new List<server_manager>();

                // cn is a field of the class, so this connection, and the one opened later for the
                // insert, replace whatever it held before.
                cn = objCmp.ConnectForReader(0);

                // Only the row with V_SrNo = 1 of each note is read, so each note gives exactly
                // one data row. The reference subquery joins to the documents the note refers to
                // and concatenates their numbers into AgainstInvoiceNo, which is null when no
                // reference exists. Rows are sorted by day and then by voucher number.
                string str_Vch = "select A.*,R.AgainstInvoiceNo from (" + Environment.NewLine;
                str_Vch = str_Vch + "  select V.*, AM.Am_AccName CustName, AD.AD_CGSTNo, AD.AD_Address1, AD.AD_Address2, AD.AD_Distance, AD.AD_Pin, AD.AD_City, AD.AD_GStateCode, AD.AD_Email, AD.AD_CtMob1, HM.HM_HSNCode, HM.HM_Desc" + Environment.NewLine;
                str_Vch = str_Vch + "  from vouchers V inner join account_master AM on V.V_AccId = AM.AM_AccId inner join account_detail AD on V.V_AccId = AD.AD_AccId" + Environment.NewLine;
                str_Vch = str_Vch + "  left join g_hsn_master HM on V.V_HSNId = HM.HM_Id" + Environment.NewLine;
                str_Vch = str_Vch + "  where V.V_EntryType = 'CN' and V.V_SrNo = 1 and find_in_set(V.V_Id, @Ids) > 0" + Environment.NewLine;
                str_Vch = str_Vch + " ) A left join ( select R.R_Id, group_concat(I.R_No) AgainstInvoiceNo from reference R, reference I" + Environment.NewLine;
                str_Vch = str_Vch + "  where R.R_Type = 'CN' and R.R_RefType = I.R_Type and R.R_RefId = I.R_Id group by R.R_Id ) R on A.V_Id = R.R_Id" + Environment.NewLine;
                str_Vch = str_Vch + " order by date(A.V_Date), A.V_VchNo";
                MySqlDataAdapter ad_Vch = new MySqlDataAdapter(str_Vch, cn);
                // find_in_set matches whole items of a plain comma list, so spaces and quotes are
                // stripped first. For example, "12, '15'" becomes "12,15". A null StrIds becomes
                // "", which matches no voucher, so the loop never runs and the method returns 1.
                ad_Vch.SelectCommand.Parameters.AddWithValue("@Ids", (StrIds ?? "").Replace(" ", "").Replace("'", ""));
                ad_Vch.Fill(dt_Vch);

                for (int intR = 0; intR < dt_Vch.Rows.Count; intR++)
                {
                    DataRow dr = dt_Vch.Rows[intR];
                    // Each note gets a new Filter, so no value from the previous note carries
                    // over.
                    e = new Filter();
                    string V_Id = dr["V_Id"].ToString();
                    e.InvoiceNo = dr["V_VoucherNo"].ToString();

                    LogMessage = "Start ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name;
                    string date_time_log = DateTime.Now.Date.Year + "-" + DateTime.Now.Date.Month.ToString("00") + "-" + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + "-" + DateTime.Now.Minute.ToString("00") + "-" + DateTime.Now.Second.ToString("00");
                    // Each note has its own log file, named CN-<voucher
                    // no>_<yyyy-MM-dd_HH-mm-ss>.txt. The exception handler writes to the file of
                    // the note being processed at the time.
                    logger = "CN-" + e.InvoiceNo + "_" + date_time_log + ".txt";
                    oGlobal.objLog.WriteEinvoiceLog(logger, LogMessage);

                    e.FromDate = Convert.ToDateTime(dr["V_Date"].ToString());
                    e.AgainstInvoiceNo = dr["AgainstInvoiceNo"].ToString();
                    e.CustId = Convert.ToInt64(dr["V_AccId"].ToString());
                    e.CustGstNo = dr["AD_CGSTNo"].ToString();
                    e.CustomerName = dr["CustName"].ToString();
                    e.CustAdd1 = dr["AD_Address1"].ToString();
                    e.CustAdd2 = dr["AD_Address2"].ToString();
                    e.CustCity = dr["AD_City"].ToString();
                    e.CustPincode = dr["AD_Pin"].ToString();
                    e.CustStateCode = dr["AD_GStateCode"].ToString();
                    e.CustEmail = dr["AD_Email"].ToString();
                    e.CustMobileNo = dr["AD_CtMob1"].ToString();
                    // Only a V_ReverseFlag of "T" marks reverse charge. Any other value, including
                    // an empty one, gives "N".
                    e.ReverseCharge = dr["V_ReverseFlag"].ToString() == "T" ? "Y" : "N";
                    // A note that fails any of these four checks is skipped after a message. It
                    // gets no API call, no manager or error record and no token use, and it does
                    // not change the return value.
                    if (e.CustCity == "")
                    {
                        MessageBox.Show("Add City In Customer Master", "Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        continue;
                    }
                    if (e.CustAdd1 == "")
                    {
                        MessageBox.Show("Add Address1 In Customer Master", "Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        continue;
                    }
                    // A GSTIN must be exactly 15 characters long, unless it is the literal "URP",
                    // which is let through.
                    if (e.CustGstNo.Length != 15 && e.CustGstNo != "URP")
                    {
                        MessageBox.Show("invalid GST Number for " + e.CustomerName, "Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        continue;
                    }
                    if (e.CustPincode.Length != 6)
                    {
                        MessageBox.Show("invalid Pincode for " + e.CustomerName, "Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        continue;
                    }
                    // The Haste fields receive the same customer values, so both sets of party
                    // details in the request are identical.
                    e.HasteGstNo = e.CustGstNo;
                    e.HasteName = e.CustomerName;
                    e.HasteAdd1 = e.CustAdd1;
                    e.HasteAdd2 = e.CustAdd2;
                    e.HasteCity = e.CustCity;
                    e.HastePincode = e.CustPincode;
                    e.HasteStateCode = e.CustStateCode;

                    // ToAmt turns a database null into 0, so missing amounts are sent as zero
                    // instead of throwing an error.
                    e.TaxableValue = ToAmt(dr["V_TaxableAmt"]);
                    e.CGSTValue = ToAmt(dr["V_CGSTAmt"]);
                    e.SGSTValue = ToAmt(dr["V_SGSTAmt"]);
                    e.IGSTValue = ToAmt(dr["V_IGSTAmt"]);
                    e.RndAmt = ToAmt(dr["V_RndAmt"]);
                    e.BillAmt = ToAmt(dr["V_Amt"]);

                    // The header part of the JSON is built first. The line builder then receives
                    // this string and returns it with the line added.
                    string json_str = get_data_master_eCreditnote(e);

                    // The note's one line: its HSN, the taxable amount as quantity 1, and the GST
                    // rate split as the note's amounts are (IGST, or half CGST and half SGST).
                    double GSTRate = ToAmt(dr["V_GSTRate"]);
                    e.ItemName = dr["HM_Desc"].ToString();
                    e.HsnName = dr["HM_HSNCode"].ToString();
                    e.Qty = 1;
                    e.UnitName = "OTH";
                    e.Rate = e.TaxableValue;
                    // The rate split follows whichever tax the note carries. For example,
                    // V_GSTRate 18 with IGST 0 gives CGST 9 and SGST 9. With IGST above 0,
                    // IGSTRate is 18 and the CGST and SGST rates stay unset.
                    if (e.IGSTValue > 0)
                    {
                        e.IGSTRate = GSTRate;
                    }
                    else
                    {
                        e.CGSTRate = GSTRate / 2;
                        e.SGSTRate = GSTRate / 2;
                    }
                    e.TaxableTraValue = e.TaxableValue;
                    e.TotalTraValue = e.TaxableValue;
                    e.CGSTTraValue = e.CGSTValue;
                    e.SGSTTraValue = e.SGSTValue;
                    e.IGSTTraValue = e.IGSTValue;
                    // The line value is the taxable amount plus all three tax amounts. For
                    // example, 1000 + 0 + 90 + 90 = 1180.
                    e.ItemValue = e.TaxableTraValue + e.IGSTTraValue + e.SGSTTraValue + e.CGSTTraValue;
                    json_str = get_data_Transaction_eCreditNote(e, 1, json_str);
                    // This appends the closing bracket and brace that end the line array and the
                    // JSON object.
                    json_str = json_str + " ]}";
                    // The JSON travels as the json1 form field in an &-joined body. A literal & in
                    // a name or address would cut that field short, so each & is replaced with
                    // "and".
                    json_str = json_str.Replace("&", "and");

                    // A token is fetched for the first note that gets this far, because Token_No
                    // starts out empty. It is fetched again only after the expiry time that
                    // Get_Token_Einvoice returns through dtDemoExpired. Every other note reuses
                    // the token held in memory.
                    if (dtDemoExpired <= DateTime.Now || Token_No == "")
                    {
                        Token_No = Get_Token_Einvoice(ref dtDemoExpired);
                        // "N" and "0" are the two failure results from the token call. Either one
                        // ends the whole run with 0, and the manager and error records collected
                        // so far are not saved.
                        if (Token_No == "N")
                        {
                            MessageBox.Show("Your Demo for e-Invoice/e-Way bill has expired." + Environment.NewLine + " Please contact Weldano For Validating e-Invoice/E-bill generation.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return 0;
                        }
                        if (Token_No == "0")
                        {
                            MessageBox.Show("Token not Generated.. invalid id and password" + Environment.NewLine + " Please contact Weldano For Validating e-Invoice/E-bill generation.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return 0;
                        }
                    }

                    oGlobal.objLog.Writejson(e.InvoiceNo, json_str);
                    oGlobal.objLog.WriteEinvoiceLog(logger, "Json : " + json_str);
                    // The credentials and the token go in the same form body as the JSON.
                    string sParam = "json1=" + json_str + "&aspid=" + oGlobal.TaxproaspId + "&asppassword=" + oGlobal.Taxproasppassword + "&gstno=" + oGlobal.GSTNo + "&user_name=" + oGlobal.GSTId + "&eInvPwd=" + oGlobal.GSTPassword + "&token=" + Token_No;
                    string sUrl = oGlobal.WebURLWay + "einvbillapi1.php";
                    string response_data = webPostMethod(sParam, sUrl, "GENEWAYBILL", "");
                    oGlobal.objLog.WriteEinvoiceLog(logger, "Response : " + response_data);

                    // A reply counts as failed if any of the three status fields is "0", or if the
                    // text "Irn" appears nowhere in it.
                    bool failed = response_data.Contains("\"status_cd\":\"0\"") || response_data.Contains("\"Status_cd\":\"0\"") || response_data.Contains("\"Status\":\"0\"") || !response_data.Contains("Irn");
                    if (failed)
                    {
                        // error_number turns the reply into readable text. That text is shown to
                        // the user and also kept as the error record's message.
                        string RespStr = "Credit Note no :" + e.InvoiceNo + " is not done." + Environment.NewLine + error_number(response_data);
                        MessageBox.Show(RespStr, "Error", MessageBoxButtons.OK);
                        server_error objserver_error = new server_error();
                        objserver_error.fromgstno__e_fromgstno = oGlobal.GSTNo;
                        objserver_error.fromname__e_fromname = oGlobal.CmpName;
                        objserver_error.togstno__e_togstno = e.CustGstNo;
                        objserver_error.toname__e_toname = e.CustomerName;
                        objserver_error.billno__e_billno = e.InvoiceNo;
                        objserver_error.billdate__e_billdate = e.FromDate;
                        objserver_error.entrydate__e_entrydate = DateTime.Now;
                        objserver_error.apierror__e_apierror = response_data;
                        objserver_error.error__e_error = RespStr;
                        objserver_error.type__e_type = "GENINVCNBILL";
                        list_error.Add(objserver_error);
                    }
                    else
                    {
                        // Same cut of the reply as the invoice generation: "Irn":"...", "AckNo":..., "AckDt":"..."
                        int index = response_data.IndexOf("Irn");
                        string Conv_str1 = response_data.Substring(index + 8);
                        string Irn = Conv_str1.Substring(0, Conv_str1.IndexOf(",") - 2);
                        index = response_data.IndexOf("AckNo");
                        Conv_str1 = response_data.Substring(index + 10);
                        string AckNo = Conv_str1.Substring(0, Conv_str1.IndexOf(",") - 2);
                        index = response_data.IndexOf("AckDt");
                        Conv_str1 = response_data.Substring(index + 10);
                        // The acknowledgement date is parsed with the current culture's date
                        // rules.
                        DateTime AckDate = Convert.ToDateTime(Conv_str1.Substring(0, Conv_str1.IndexOf(",") - 2));

                        cn = objCmp.ConnectForReader(0);
                        // The row is keyed by the voucher id and marked 'CN'/'Credit'. This pair
                        // is how a generated credit note is found again later.
                        string StrIns = "Insert into z_einvoices (e_Id, e_Type, e_entrytype, e_EInvoiceIRN, e_EInvoiceAckNo, e_EInvoiceAckDate) values (@Id, 'CN', 'Credit', @Irn, @AckNo, @AckDate)";
                        MySqlCommand cmd1 = new MySqlCommand(StrIns, cn);
                        cmd1.Parameters.AddWithValue("@Id", V_Id);
                        cmd1.Parameters.AddWithValue("@Irn", Irn);
                        cmd1.Parameters.AddWithValue("@AckNo", AckNo);
                        cmd1.Parameters.AddWithValue("@AckDate", AckDate);
                        cmd1.ExecuteNonQuery();
                    }

                    // Every note that reached the service is recorded here, whether it passed or
                    // failed, with status "1" or "0".
                    server_manager objserver_manager = new server_manager();
                    objserver_manager.type__e_type = "GENINVCNBILL";
                    objserver_manager.entrydate__e_entrydate = DateTime.Now;
                    objserver_manager.apiresponse__e_apiresponse = response_data;
                    objserver_manager.fromgstno__e_fromgstno = oGlobal.GSTNo;
                    objserver_manager.fromname__e_fromname = oGlobal.FormName;
                    objserver_manager.status__e_status = failed ? "0" : "1";
                    objserver_manager.action__e_action = "Generate EInvoice CreditNote";
                    objserver_manager.clientcode__e_clientcode = oGlobal.RegCode;
                    objserver_manager.clientid__e_clientid = oGlobal.RegId;
                    objserver_manager.clientname__e_clientname = oGlobal.RegName;
                    objserver_manager.custgstno__e_custgstno = e.CustGstNo;
                    objserver_manager.custname__e_custname = e.CustomerName;
                    objserver_manager.billno__e_billno = e.InvoiceNo;
                    objserver_manager.billdate__e_billdate = e.FromDate;
                    objserver_manager.billamt__e_billamt = e.BillAmt;
                    objserver_manager.frompincode__e_frompincode = oGlobal.FormPincode;
                    objserver_manager.topincode__e_topincode = e.CustPincode;
                    list_manager.Add(objserver_manager);

                    // These reply codes stop the rest of the batch. The records collected so far
                    // are saved before returning 0.
                    if (response_data.Contains("GSP752") || response_data.Contains("GSP100") || response_data.Contains("GSP101") || response_data.Contains("GSP102"))
                    {
                        if (list_manager.Count > 0) save_manager_new(list_manager);
                        if (list_error.Count > 0) save_error_new(list_error);
                        return 0;
                    }
                }
                // The method returns 1 even if some notes failed or were skipped. Per-note results
                // appear only in the messages, logs and saved records.
                if (list_manager.Count > 0) save_manager_new(list_manager);
                if (list_error.Count > 0) save_error_new(list_error);
                return 1;
            }
            catch (Exception Exc)
            {
                // An exception during any note stops the run. The records collected so far in both
                // lists are not saved. If logger is still empty because no note had started yet,
                // the error goes to a log file with that empty name.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                oGlobal.objLog.WriteEinvoiceLog(logger, "Err  : " + LogMessage);
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Null, database nulls (whose text is empty) and text that cannot be parsed all give 0.
        /// Parsing follows the current culture.
        /// </summary>
        private static double ToAmt(object Value)
        {
            double d;
            return Value != null && double.TryParse(Value.ToString(), out d) ? d : 0;
        }
    }
}
