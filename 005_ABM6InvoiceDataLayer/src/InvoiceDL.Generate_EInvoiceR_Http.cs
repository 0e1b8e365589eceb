/*
 * Sends the chosen invoices, one by one, to an e-invoice web endpoint under bill numbers prefixed
 * "SR-", and stores the returned IRN, acknowledgement number, acknowledgement date and QR image
 * back on invoice_master. Each invoice row is loaded and checked, then turned into a JSON payload:
 * get_data_master_einvoicer builds the header and get_data_Invoicer_Transaction appends one entry
 * per item line. A token from Get_Token_Einvoice is kept and reused across invoices until its
 * expiry time passes. Each posted invoice adds a server_manager record, and each failed one adds a
 * server_error record. Both lists are saved together by save_manager_new and save_error_new after
 * the loop, on a stop code, or in the catch block.
 */
using System;
using System.Collections.Generic;
using System.Linq;


using System.Reflection;
using System.Data.OleDb;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using ABM6_Voucher.Defination;
using ABM6_Account.Defination;
using LorraTor;

namespace ABM6_Invoice.DataLayer
{ 
    public partial class InvoiceDL
    {
        public int Generate_EInvoiceR_Http(string StrIds)
        {
            // Replaced with a fresh Filter for every invoice row, so ship-to and item fields from
            // one invoice never carry into the next.
            Filter e = new Filter();
            string logger = "";
            // Both lists gather records across the whole batch and are written in one call each,
            // so records pile up in memory until one of the save points is reached.
            List<server_error> list_error = new List<server_error>();
            List<server_manager> list_manager = new List<server_manager>();
            try
            {
                int no = 0;
                // Quota check against the allowance in oGlobal.EwayCounter. For example, with an
                // allowance of 500 and 500 already used, the method stops at once with 0 before
                // any database work.
                int max_eway_counter = get_ewaybill_count();
                if (max_eway_counter >= oGlobal.EwayCounter)
                {
                    MessageBox.Show("Your API for e-Invoice/e-Wayy Bill has finished." + Environment.NewLine + " Please contact Weldano For Recharge e-Invoice/e-Way generation.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return 0;
                }
                // Warns but carries on when the remaining balance is below the warning level. For
                // example, 500 − 490 = 10 left with a warning level of 20 shows "10 … balance
                // left".
                if ((oGlobal.EwayCounter - max_eway_counter) < oGlobal.EwayWarningCounter)
                {
                    MessageBox.Show("You have  " + (oGlobal.EwayCounter - max_eway_counter) + " e-Invoice/e-Way Bill APIs balance left in your account." + Environment.NewLine + " Please contact Weldano For Recharge e-Invoice/e-Way generation.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                //start e-Invoice Fill
                DateTime dtDemoExpired = DateTime.Now;
                // An empty token, together with an expiry time of "now", makes the first invoice
                // that reaches the post fetch a token.
                string Token_No = "";
                DataTable dt_Inv = new DataTable();

                // cn is a shared connection field, used by both adapters below and replaced again
                // before the update.
                cn = objCmp.ConnectForReader(0);

                List<string> id_params = new List<string>();
                List<long> id_values = new List<long>();
                foreach (string id_part in (StrIds ?? "").Split(','))
                {
                    long id_value;
                    if (long.TryParse(id_part.Trim().Trim('\'', '"'), out id_value))
                    {
                        // Parameter names are numbered by the count of values already kept, so
                        // id_params[i] always pairs with id_values[i].
                        id_params.Add("@Id" + id_values.Count);
                        id_values.Add(id_value);
                    }
                }
                // Only the generated parameter names go into the SQL text, never the raw id text.
                string StrIdParams = string.Join(",", id_params);

                // The inner select joins each invoice with its customer's account and detail rows
                // and its transport's account and detail rows. The left join adds, per invoice id,
                // the sum of matching 'SR' reference amounts and a group_concat of the referenced
                // numbers as AgainstInvoiceNo. An invoice with no such reference gets NULL there.
                string str_Invoice = "select A.*,R.AgainstInvoiceNo from (" + Environment.NewLine;
                str_Invoice = str_Invoice + "  select M.*,  AM.Am_AccName CustName,  T.Am_AccName TransportName,AD.AD_CGSTNo,AD.AD_Address1,AD.AD_Address2 ,AD.AD_Distance,AD.AD_Pin,AD.AD_GState  ,AD.AD_City,TD.AD_CGSTNo TransportGSTNo,AD.AD_GStateCode ,AD.AD_Email,AD.AD_CtMob1" + Environment.NewLine;
                str_Invoice = str_Invoice + "  from invoice_master M, account_master AM,account_master T, account_detail AD,account_detail TD " + Environment.NewLine;
                str_Invoice = str_Invoice + "  where  M.IM_CustId=AM.AM_AccId   " + Environment.NewLine;
                // These are inner joins, so an invoice whose customer or transport has no
                // account_detail row is not returned and is silently left out of the batch.
                str_Invoice = str_Invoice + "  and M.IM_CustId = AD.AD_AccId   and M.IM_TransportId = TD.AD_AccId and M.IM_TransportId = T.AM_AccId   " + Environment.NewLine;
                str_Invoice = str_Invoice + " and M.IM_id in (" + StrIdParams + ")";
                str_Invoice += " ) A   ";
                str_Invoice = str_Invoice + "   left join ( select  sum(SR.R_Amt) RcvdAmt,SR.R_Id,group_Concat(I.R_No) AgainstInvoiceNo from reference SR ,reference I " + Environment.NewLine;
                // The same @Id names appear twice in the query. One AddWithValue per name below
                // serves both places.
                str_Invoice = str_Invoice + " where  SR.R_Type = 'SR'  and SR.R_id in (" + StrIdParams + ") and SR.R_RefType =  I.R_Type and SR.R_RefId = I.R_Id group by SR.R_Id ) R " + Environment.NewLine;
                str_Invoice = str_Invoice + " on A.IM_Id = R.R_Id " + Environment.NewLine;
                // Invoices are sent in date order, then by invoice number within a day.
                str_Invoice = str_Invoice + " Order by date(A.IM_date), A.IM_InvNo  " + Environment.NewLine;

                MySqlDataAdapter ad_Invoice = new MySqlDataAdapter(str_Invoice, cn);
                for (int intP = 0; intP < id_values.Count; intP++)
                {
                    ad_Invoice.SelectCommand.Parameters.AddWithValue(id_params[intP], id_values[intP]);
                }
                ad_Invoice.Fill(dt_Inv);
                for (int intR_Inv = 0; intR_Inv < dt_Inv.Rows.Count; intR_Inv++)
                {
                    e = new Filter();
                    string IM_Id = dt_Inv.Rows[intR_Inv]["IM_Id"].ToString();
                    e.InvoiceNo = dt_Inv.Rows[intR_Inv]["IM_InvoiceNo"].ToString();
                    // The "SR-" prefix is added before the log file name is built, but the
                    // IM_AddInStock suffix comes after it. For example, invoice 104 with suffix
                    // "A" is sent as "SR-104-A" but logs to a file starting "SR-104_".
                    e.InvoiceNo = "SR-" + e.InvoiceNo;

                    LogMessage = "Start ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name;
                    // Builds a yyyy-MM-dd_HH-mm-ss stamp so each invoice run gets its own log
                    // file.
                    string date_time_log = DateTime.Now.Date.Year + "-" + DateTime.Now.Date.Month.ToString("00") + "-" + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + "-" + DateTime.Now.Minute.ToString("00") + "-" + DateTime.Now.Second.ToString("00");
                    logger = e.InvoiceNo + "_" + date_time_log + ".txt";
                    oGlobal.objLog.WriteEinvoiceLog(logger, LogMessage);

                    if (dt_Inv.Rows[intR_Inv]["IM_AddInStock"].ToString().Length > 0)
                    {
                        e.InvoiceNo = e.InvoiceNo + "-" + dt_Inv.Rows[intR_Inv]["IM_AddInStock"].ToString();
                    }
                    // Converts the date through its string form. A value that does not parse
                    // throws, and the catch block then ends the whole batch.
                    e.FromDate = Convert.ToDateTime(dt_Inv.Rows[intR_Inv]["IM_Date"].ToString());
                    // A NULL from the left join turns into an empty string through ToString, so
                    // the test reduces to "has references or not".
                    if (dt_Inv.Rows[intR_Inv]["AgainstInvoiceNo"] != null && dt_Inv.Rows[intR_Inv]["AgainstInvoiceNo"].ToString() != "")
                    {
                        e.AgainstInvoiceNo = dt_Inv.Rows[intR_Inv]["AgainstInvoiceNo"].ToString();
                    }
                    else
                    {
                        e.AgainstInvoiceNo = "";
                    }
                    e.CustId = Convert.ToInt64(dt_Inv.Rows[intR_Inv]["IM_CustId"].ToString());
                    e.CustGstNo = dt_Inv.Rows[intR_Inv]["AD_CGSTNo"].ToString();
                    e.CustomerName = dt_Inv.Rows[intR_Inv]["CustName"].ToString();
                    // The ship-to fields start as copies of the customer and are copied again
                    // after validation. Only the bill-to/ship-to path below replaces them.
                    e.HasteGstNo = dt_Inv.Rows[intR_Inv]["AD_CGSTNo"].ToString();
                    e.HasteName = dt_Inv.Rows[intR_Inv]["CustName"].ToString();
                    e.CustAdd1 = dt_Inv.Rows[intR_Inv]["AD_Address1"].ToString();
                    e.CustAdd2 = dt_Inv.Rows[intR_Inv]["AD_Address2"].ToString();
                    e.CustCity = dt_Inv.Rows[intR_Inv]["AD_City"].ToString();
                    e.CustPincode = dt_Inv.Rows[intR_Inv]["AD_Pin"].ToString();
                    e.CustStateCode = dt_Inv.Rows[intR_Inv]["AD_GStateCode"].ToString();
                    e.CustEmail = dt_Inv.Rows[intR_Inv]["AD_Email"].ToString();
                    e.CustMobileNo = dt_Inv.Rows[intR_Inv]["AD_CtMob1"].ToString();
                    // An empty or unreadable distance is taken as 0.
                    int distance;
                    int.TryParse(dt_Inv.Rows[intR_Inv]["AD_Distance"].ToString(), out distance);
                    e.Distance = distance;
                    e.ReverseCharge = dt_Inv.Rows[intR_Inv]["IM_ReverseCharge"].ToString();
                    // Only "T" maps to "Y". Every other value, including empty, maps to "N".
                    if (e.ReverseCharge == "T")
                    {
                        e.ReverseCharge = "Y";
                    }
                    else
                    {
                        e.ReverseCharge = "N";
                    }
                    // Checks run in a fixed order: city, address 1, GST number, then pincode. The
                    // first failure shows a message and skips this invoice without an API call or
                    // any server record.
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
                    if (e.CustGstNo == "")
                    {
                        MessageBox.Show("Add GST Number for " + e.CustomerName, "Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        continue;
                    }
                    // Accepts a 15-character GST number or the literal "URP". For example, a
                    // 14-character number is rejected and the invoice is skipped.
                    if (e.CustGstNo.Length != 15)
                    {
                        if (e.CustGstNo != "URP")
                        {
                            MessageBox.Show("invalid GST Number for " + e.CustomerName, "Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            continue;
                        } 
                    }
                    if (e.CustPincode == "")
                    {
                        MessageBox.Show("Add Pincode for " + e.CustomerName, "Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        continue;
                    }
                    if (e.CustPincode.Length != 6)
                    {
                        MessageBox.Show("invalid Pincode for " + e.CustomerName, "Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        continue;
                    }
                    // By default the ship-to party is the customer and TransactionType is "1".
                    e.HasteGstNo = e.CustGstNo;
                    e.HasteName = e.CustomerName;
                    e.HasteAdd1 = e.CustAdd1;
                    e.HasteAdd2 = e.CustAdd2;
                    e.HasteCity = e.CustCity;
                    e.HastePincode = e.CustPincode;
                    e.HasteStateCode = e.CustStateCode;
                    e.HasteDistance = e.Distance;
                    e.TransactionType = "1";

                    // HasteId is parsed only when the column is non-empty. long.Parse throws on
                    // non-numeric text, which ends the batch through the catch block.
                    if (dt_Inv.Rows[intR_Inv]["IM_HasteId"] != null && dt_Inv.Rows[intR_Inv]["IM_HasteId"].ToString() != "")
                        e.HasteId = long.Parse(dt_Inv.Rows[intR_Inv]["IM_HasteId"].ToString());

                    // With a ship-to id the user picks one of two paths. Yes loads the ship-to
                    // details, checks their pincode and sets TransactionType "2". No asks a second
                    // question, and No again skips the invoice. Yes to the second question keeps
                    // type "1" with the customer as ship-to.
                    if (e.HasteId > 0)
                    {
                        string showbillmessage = "Are you sure you want to generate " + Environment.NewLine;
                        showbillmessage = showbillmessage + "Bill To - Ship To EInvoice for " + Environment.NewLine;
                        showbillmessage = showbillmessage + "Bill no " + e.InvoiceNo + " ??" + Environment.NewLine;
                        if (MessageBox.Show(showbillmessage, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            // Passed by ref so the loaded ship-to details replace the copies made
                            // from the customer.
                            GetHaste_Detail_EInvoicer(ref e);
                            if (e.HastePincode == "")
                            {
                                MessageBox.Show("Add Pincode for " + e.HasteName, "Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                continue;
                            }
                            if (e.HastePincode.Length != 6)
                            {
                                MessageBox.Show("invalid Pincode for " + e.HasteName, "Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                continue;
                            }
                            e.TransactionType = "2";
                        }
                        else
                        {
                            string showbillmessage_eway = "Do you want to generate " + Environment.NewLine;
                            showbillmessage_eway = showbillmessage_eway + "A Regular  EwayBill for " + Environment.NewLine;
                            showbillmessage_eway = showbillmessage_eway + "Bill no " + e.InvoiceNo + " ??" + Environment.NewLine;
                            if (MessageBox.Show(showbillmessage_eway, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            {
                                continue;
                            }
                        
                        }
                    }
                    else
                    {
                        if (e.CustPincode == "")
                        {
                            MessageBox.Show("Add Pincode for " + e.CustomerName, "Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            continue;
                        }

                        if (e.CustPincode.Length != 6)
                        {
                            MessageBox.Show("invalid Pincode for " + e.CustomerName, "Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            continue;
                        }
                       
                    }
                    e.RndAmt = Convert.ToDouble(dt_Inv.Rows[intR_Inv]["IM_RndOff"].ToString());
                    e.GNetAmt = Convert.ToDouble(dt_Inv.Rows[intR_Inv]["IM_GNetAmt"].ToString());

                    e.TaxableValue = Convert.ToDouble(dt_Inv.Rows[intR_Inv]["IM_GTaxable"].ToString());
                    e.CGSTValue = Convert.ToDouble(dt_Inv.Rows[intR_Inv]["IM_GCGST"].ToString());
                    e.SGSTValue = Convert.ToDouble(dt_Inv.Rows[intR_Inv]["IM_GSGST"].ToString());
                    e.IGSTValue = Convert.ToDouble(dt_Inv.Rows[intR_Inv]["IM_GIGST"].ToString());
                    e.CessValue = Convert.ToDouble(dt_Inv.Rows[intR_Inv]["IM_CessAmt"].ToString());


                    e.BillAmt = Convert.ToDouble(dt_Inv.Rows[intR_Inv]["IM_BillAmt"].ToString());
                    // The TCS value comes from the IM_Charges11Amt column.
                    e.TCSValue = Convert.ToDouble(dt_Inv.Rows[intR_Inv]["IM_Charges11Amt"].ToString());

                    e.TransportName = dt_Inv.Rows[intR_Inv]["TransportName"].ToString();
                    e.TransportGSTNo = dt_Inv.Rows[intR_Inv]["TransportGSTNo"].ToString();

                    // json_str starts as the header JSON. Each item call below receives the
                    // growing string and returns it with that item appended.
                    string json_str = get_data_master_einvoicer(e);
                    string StrInv = @Environment.NewLine + "";

                    // Picks invoice_transaction rows whose IT_Id equals this invoice's IM_Id,
                    // joined to their HSN and item rows. A line without a matching HSN or item row
                    // is dropped from the payload.
                    StrInv = "  select IM.IM_ItemName,HM_HSNCode,HM_GSTPerc,HM_Desc,IT_RateType,IT_Pcs,IT_Mtrs,IT_Rate, " + Environment.NewLine;
                    StrInv = StrInv + "IT_DisAmt, IT_TotalGSt ,IT_TaxablAmt ,IT_SubTotal ,IT_Total1, " + Environment.NewLine;
                    StrInv = StrInv + " IT_CGSTPer,IT_SGSTPer,IT_IGSTPer,IT_CessPer ,   " + Environment.NewLine;
                    StrInv = StrInv + "   IT_CGSTAmt,IT_SGSTAmt,IT_IGSTAmt,IT_CessAmt   " + Environment.NewLine;
                    StrInv = StrInv + "   from invoice_transaction IT, g_hsn_master HM,items IM   " + Environment.NewLine;
                    StrInv = StrInv + "   where HM.HM_Id = IT.IT_HSnId and IT.IT_ItemId = IM.IM_ItemId   " + Environment.NewLine;
                    StrInv = StrInv + "   and IT.IT_Id = @ItId " + Environment.NewLine;

                    DataTable dt_Bill_Inv = new DataTable();
                    MySqlDataAdapter ad_Bill_Inv = new MySqlDataAdapter(StrInv, cn);
                    ad_Bill_Inv.SelectCommand.Parameters.AddWithValue("@ItId", IM_Id);
                    ad_Bill_Inv.Fill(dt_Bill_Inv);
                    for (int intR_Bill_Inv = 0; intR_Bill_Inv < dt_Bill_Inv.Rows.Count; intR_Bill_Inv++)
                    {
                        // Item serial numbers are 1-based: the first line is No1 = 1.
                        e.No1 = intR_Bill_Inv + 1;
                        e.HsnName = dt_Bill_Inv.Rows[intR_Bill_Inv]["HM_HSNCode"].ToString();
                        e.ItemName = dt_Bill_Inv.Rows[intR_Bill_Inv]["IM_ItemName"].ToString();
                        e.ItemsDesc = dt_Bill_Inv.Rows[intR_Bill_Inv]["HM_Desc"].ToString();
                        // Rate type "P" sends the piece count with unit "PCS". Any other type
                        // sends metres with unit "MTR".
                        if (dt_Bill_Inv.Rows[intR_Bill_Inv]["IT_RateType"].ToString() == "P")
                        {
                            e.Qty = Convert.ToDouble(dt_Bill_Inv.Rows[intR_Bill_Inv]["IT_Pcs"].ToString());
                            e.UnitName = "PCS";
                        }
                        else
                        {
                            e.Qty = Convert.ToDouble(dt_Bill_Inv.Rows[intR_Bill_Inv]["IT_Mtrs"].ToString());
                            e.UnitName = "MTR";
                        }
                        e.Rate = Convert.ToDouble(dt_Bill_Inv.Rows[intR_Bill_Inv]["IT_Rate"].ToString());

                        e.CGSTRate = Convert.ToDouble(dt_Bill_Inv.Rows[intR_Bill_Inv]["IT_CGSTPer"].ToString());
                        e.SGSTRate = Convert.ToDouble(dt_Bill_Inv.Rows[intR_Bill_Inv]["IT_SGSTPer"].ToString());
                        e.IGSTRate = Convert.ToDouble(dt_Bill_Inv.Rows[intR_Bill_Inv]["IT_IGSTPer"].ToString());
                        e.CessRate = Convert.ToDouble(dt_Bill_Inv.Rows[intR_Bill_Inv]["IT_CessPer"].ToString());

                        // The GST rate is the sum of CGST, SGST and IGST without cess. For
                        // example, 2.5 + 2.5 + 0 = 5.
                        e.GSTRate = e.CGSTRate + e.SGSTRate + e.IGSTRate;

                        e.TaxableTraValue = Convert.ToDouble(dt_Bill_Inv.Rows[intR_Bill_Inv]["IT_TaxablAmt"].ToString());
                        e.IGSTTraValue = Convert.ToDouble(dt_Bill_Inv.Rows[intR_Bill_Inv]["IT_IGSTAmt"].ToString());
                        e.SGSTTraValue = Convert.ToDouble(dt_Bill_Inv.Rows[intR_Bill_Inv]["IT_SGSTAmt"].ToString());
                        e.CGSTTraValue = Convert.ToDouble(dt_Bill_Inv.Rows[intR_Bill_Inv]["IT_CGSTAmt"].ToString());
                        e.CessTraValue = Convert.ToDouble(dt_Bill_Inv.Rows[intR_Bill_Inv]["IT_CessAmt"].ToString());

                        e.TotalTraValue = Convert.ToDouble(dt_Bill_Inv.Rows[intR_Bill_Inv]["IT_Total1"].ToString());
                        e.ItemDiscount = Convert.ToDouble(dt_Bill_Inv.Rows[intR_Bill_Inv]["IT_DisAmt"].ToString());
                        // Line value is taxable amount plus all four taxes, with the discount not
                        // subtracted. For example, 1000 + 0 + 25 + 25 + 0 = 1050.
                        e.ItemValue = e.TaxableTraValue + e.IGSTTraValue + e.SGSTTraValue + e.CGSTTraValue + e.CessTraValue;
                        // The same Filter is reused for every line, so each line's fields
                        // overwrite the previous ones before being appended.
                        json_str = get_data_Invoicer_Transaction(e, intR_Bill_Inv + 1, json_str);
                    }
                    if (json_str.Length > 0)
                    {
                        // A slash followed by up to three spaces becomes a slash followed by a tab;
                        // the longest run is replaced first.
                        if (json_str.Contains("/ "))
                        {
                            json_str = json_str.Replace("/   ", "/\t");
                            json_str = json_str.Replace("/  ", "/\t");
                            json_str = json_str.Replace("/ ", "/\t");
                        }
                        // Drops the final character of the built text before " ]}" closes it.
                        json_str = json_str.Substring(0, json_str.Length - 1);
                    }
                    json_str = json_str + " ]}";

                    // Every '&' is replaced because the JSON travels inside a '&'-separated form
                    // body. A stray '&' would cut the json1 value short.
                    json_str = json_str.Replace("&", "and");
                    // A new token is fetched only when none is held yet or its expiry has passed.
                    // Get_Token_Einvoice updates dtDemoExpired through ref, so later invoices
                    // reuse the token. The "N" and "0" results return 0 at once, before the
                    // gathered records are saved.
                    if (dtDemoExpired <= DateTime.Now || Token_No == "")
                    {
                        Token_No = Get_Token_Einvoice(ref dtDemoExpired);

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

                    // The payload goes both to a JSON log named by invoice number and to this
                    // invoice's run log.
                    oGlobal.objLog.Writejson(e.InvoiceNo, json_str);
                    oGlobal.objLog.WriteEinvoiceLog(logger, "Json : " + json_str);
                    // The values are joined into the body as they stand, with no encoding step.
                    string sParam = "json1=" + json_str + "&aspid=" + oGlobal.TaxproaspId + "&asppassword=" + oGlobal.Taxproasppassword + "&gstno=" + oGlobal.GSTNo + "&user_name=" + oGlobal.GSTId + "&eInvPwd=" + oGlobal.GSTPassword + "&token=" + Token_No;
                    string sUrl = oGlobal.WebURLWay + "einvbillapi1.php";
                    // The third argument marks this call as "GENEWAYBILL" in webPostMethod.
                    string response_data = webPostMethod(sParam, sUrl, "GENEWAYBILL", "");



                    oGlobal.objLog.WriteEinvoiceLog(logger, "Response : " + response_data);

                    // A status of 0 under any of the three key spellings means failure, except
                    // when error code 2150 is present. Such responses fall through to the IRN
                    // parsing below, using its 2150 branch.
                    if ((response_data.Contains("\"status_cd\":\"0\"") ||  response_data.Contains("\"Status_cd\":\"0\"") || response_data.Contains("\"Status\":\"0\"")) && !response_data.Contains("\"ErrorCode\":\"2150\""))
                    {
                        string RespStr = "Invoice no :" + e.InvoiceNo + " is not done." + Environment.NewLine;
                        MessageBox.Show(RespStr, "Error", MessageBoxButtons.OK);


                        MessageBox.Show(response_data, "Error", MessageBoxButtons.OK);

                        // A failure record names both parties, the bill and the raw API text, and
                        // is saved later with the rest of the batch.
                        server_error objserver_error = new server_error();

                        objserver_error.fromgstno__e_fromgstno = oGlobal.GSTNo;
                        objserver_error.fromname__e_fromname = oGlobal.CmpName;
                        objserver_error.togstno__e_togstno = e.CustGstNo;
                        objserver_error.toname__e_toname = e.CustomerName;
                        objserver_error.billno__e_billno = e.InvoiceNo;
                        objserver_error.billdate__e_billdate = e.FromDate;
                        objserver_error.entrydate__e_entrydate = DateTime.Now;
                        objserver_error.apierror__e_apierror = response_data.ToString();
                        objserver_error.error__e_error = RespStr;
                        objserver_error.type__e_type = "GENINVRBILL";
                        list_error.Add(objserver_error);
                        no++;
                    }
                    else
                    {
                        // Success is judged only by the text "Irn" appearing anywhere in the
                        // response.
                        if (response_data.ToString().Contains("Irn"))
                        {
                            string Irn = "";
                            string AckNo = "";
                            string EInvoiceValidatedOn = "";
                            string AckDt = "";
                            string QrCodeImage = "";
                            int index = 0;
                            // For error code 2150 the values are cut at fixed offsets. The IRN
                            // starts 6 characters after the first "Irn" and runs to the end minus
                            // its last 7 characters. AckNo starts 7 characters after "AckNo" and
                            // runs up to the next comma. The date starts 8 characters after
                            // "AckDt" and stops one character before the next comma. No QR image
                            // is read on this path.
                            if (response_data.Contains("\"ErrorCode\":\"2150\""))
                            {
                                index = response_data.IndexOf("Irn");
                                string Conv_str1 = response_data.Substring(index + 6);

                                Irn = Conv_str1.Substring(0, Conv_str1.Length - 7);

                                index = response_data.IndexOf("AckNo");
                                Conv_str1 = response_data.Substring(index + 7);
                                index = Conv_str1.IndexOf(",");
                                AckNo = Conv_str1.Substring(0, index);

                                index = response_data.IndexOf("AckDt");
                                Conv_str1 = response_data.Substring(index + 8);
                                index = Conv_str1.IndexOf(",");
                                EInvoiceValidatedOn = Conv_str1.Substring(0, index - 1);

                            }
                            else
                            {
                                // On the normal path the offsets differ. For example, if "Irn" is
                                // found at index 40, reading starts at 48 and the IRN is what lies
                                // before the next comma, minus 2 characters. AckNo and AckDt start
                                // 10 characters after their keys and are trimmed the same way.
                                index = response_data.IndexOf("Irn");
                                string Conv_str1 = response_data.Substring(index + 8);
                                index = Conv_str1.IndexOf(",");
                                Irn = Conv_str1.Substring(0, index - 2);

                                index = response_data.IndexOf("AckNo");
                                Conv_str1 = response_data.Substring(index + 10);
                                index = Conv_str1.IndexOf(",");
                                AckNo = Conv_str1.Substring(0, index - 2);

                                index = response_data.IndexOf("AckDt");
                                Conv_str1 = response_data.Substring(index + 10);
                                index = Conv_str1.IndexOf(",");
                                EInvoiceValidatedOn = Conv_str1.Substring(0, index - 2);


                                // The QR text starts 16 characters after "QrCodeImage" and is
                                // taken up to the next comma minus 2 characters.
                                if (response_data.Contains("QrCodeImage"))
                                {
                                    index = response_data.IndexOf("QrCodeImage");
                                    Conv_str1 = response_data.Substring(index + 16);
                                    index = Conv_str1.IndexOf(",");
                                    QrCodeImage = Conv_str1.Substring(0, index - 2);
                                }
                            }

                            // The acknowledgement date must parse as a DateTime. If it does not,
                            // the exception ends the batch in the catch block, after the API has
                            // already accepted this invoice.
                            DateTime EInvoiceValidatedOn1 =Convert.ToDateTime(EInvoiceValidatedOn);

                            cn = objCmp.ConnectForReader(0);
                            // An empty QR string decodes to an empty array. The bytes are only
                            // bound when a QR image was found.
                            byte[] bytes = Convert.FromBase64String(QrCodeImage);
                            StrInv = "";
                            // Without a QR image the update leaves IM_QrCode as it is instead of
                            // overwriting it.
                            if (QrCodeImage != "")
                            {
                                StrInv = "Update invoice_master set  IM_EInvoiceIRN = @EInvoiceIRN,IM_QrCode=@QrCode,IM_EInvoiceAckDate =@IM_EInvoiceAckDate ,IM_EInvoiceAckNo =@EInvoiceAckNo where IM_Id = @InvoiceId";
                            }
                            else {
                                StrInv = "Update invoice_master set  IM_EInvoiceIRN = @EInvoiceIRN,IM_EInvoiceAckDate =@IM_EInvoiceAckDate ,IM_EInvoiceAckNo =@EInvoiceAckNo where IM_Id = @InvoiceId";
                            }
                            MySqlCommand cmd1 = new MySqlCommand(StrInv, cn);
                            cmd1.Parameters.AddWithValue("@EInvoiceIRN", Irn);
                            cmd1.Parameters.AddWithValue("@EInvoiceAckNo", AckNo);
                            cmd1.Parameters.AddWithValue("@IM_EInvoiceAckDate", EInvoiceValidatedOn1);
                            if (QrCodeImage != "")
                                {
                                cmd1.Parameters.AddWithValue("@QrCode", bytes);
                            }
                            cmd1.Parameters.AddWithValue("@InvoiceId", IM_Id);
                            cmd1.ExecuteNonQuery();
                        }
                        else
                        {
                            string RespStr = "Invoice no :" + e.InvoiceNo + " is not done." + Environment.NewLine;
                            // error_number turns the response into the message text shown to the
                            // user and stored with the failure.
                            RespStr += error_number(response_data);
                            MessageBox.Show(RespStr, "Error", MessageBoxButtons.OK);

                            server_error objserver_error = new server_error();
                            objserver_error.fromgstno__e_fromgstno = oGlobal.GSTNo;
                            objserver_error.fromname__e_fromname = oGlobal.CmpName;
                            objserver_error.togstno__e_togstno = e.CustGstNo;
                            objserver_error.toname__e_toname = e.CustomerName;
                            objserver_error.billno__e_billno = e.InvoiceNo;
                            objserver_error.billdate__e_billdate = e.FromDate;
                            objserver_error.entrydate__e_entrydate = DateTime.Now;
                            objserver_error.apierror__e_apierror = response_data.ToString();
                            objserver_error.error__e_error = RespStr;
                            objserver_error.type__e_type = "GENINVRBILL";
                            list_error.Add(objserver_error);
                            no++;
                        }
                    }

                    // A manager record is added for every invoice that reached the post, whether
                    // it succeeded or failed.
                    server_manager objserver_manager = new server_manager();
                    objserver_manager.type__e_type = "GENINVRBILL";
                    objserver_manager.entrydate__e_entrydate = DateTime.Now;
                    objserver_manager.apiresponse__e_apiresponse = response_data;
                    objserver_manager.fromgstno__e_fromgstno = oGlobal.GSTNo;
                    // The sender name here comes from oGlobal.FormName, while failure records use
                    // oGlobal.CmpName.
                    objserver_manager.fromname__e_fromname = oGlobal.FormName;

                    // The "status_cd", "Status_cd" and "Status" keys mark status 0 here.
                    if (response_data.Contains("\"status_cd\":\"0\"") || response_data.Contains("\"Status_cd\":\"0\""))
                    {
                        // This status ignores the 2150 exception used above. A 2150 response that
                        // also carries status 0 is stored as "0" even though its IRN was saved.
                        objserver_manager.status__e_status = "0";
                    }
                    else if (response_data.Contains("\"Status\":\"0\""))
                    {
                        objserver_manager.status__e_status = "0";
                    }
                    else
                    {
                        objserver_manager.status__e_status = "1";
                    }

                    objserver_manager.action__e_action = "Generate EInvoiceR Bill";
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
                    objserver_manager.distance__e_distance = e.Distance;

                    list_manager.Add(objserver_manager);

                    // Any of these response codes stops the batch. Records gathered so far are
                    // saved, the remaining invoices are not sent, and 0 is returned.
                    if (response_data.Contains("GSP752") || response_data.Contains("GSP100") || response_data.Contains("GSP101") || response_data.Contains("GSP102"))
                    {
                        if (list_manager.Count > 0)
                        {
                            save_manager_new(list_manager);
                        }
                        if (list_error.Count > 0)
                        {
                            save_error_new(list_error);
                        }
                        return 0;
                    }
                    // Written only for invoices that reached the post, since earlier skips leave
                    // the loop before this line.
                    LogMessage = "End ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name;
                    oGlobal.objLog.WriteEinvoiceLog(logger, LogMessage);

                }
                // Reached after every row was either sent or skipped. It returns 1 whatever the
                // individual outcomes were.
                if (list_manager.Count > 0)
                {
                    save_manager_new(list_manager);
                }
                if (list_error.Count > 0)
                {
                    save_error_new(list_error);
                }
                return 1;
            }
            catch (Exception Exc)
            {
                // The error is logged and shown, and the records collected before it are saved.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " +System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "+Exc.Message+" Source : "+Exc.Source;
                oGlobal.objLog.WriteEinvoiceLog(logger, "Err  : " + LogMessage);
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                if (list_manager.Count > 0)
                {
                    save_manager_new(list_manager);
                }
                if (list_error.Count > 0)
                {
                    save_error_new(list_error);
                }
                // Any exception returns 0, and invoices after the failing one are not processed.
                return 0;
            }
        }
    }
}
