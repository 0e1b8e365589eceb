/*
 * Sends the chosen purchase invoices one at a time to an e-invoice web API and writes the returned
 * IRN, acknowledgement number and acknowledgement date back onto each purchase_master row. It
 * first checks the remaining API balance, then loads every selected header with its customer,
 * transport and linked reference data. Each row is validated, asking the user through message
 * boxes where needed, and turned into JSON by get_data_master_einvoicer plus one
 * get_data_Invoicer_Transaction call per item line. The JSON is posted with a token that is reused
 * until it expires. Usage and error records build up in two lists, which save_manager_new and
 * save_error_new store when the loop ends, when a stop code arrives or when an exception is
 * thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LorraTor;
using ABM6_Invoice.Defination;
using ABM6_Account.Defination;
using MySql.Data.MySqlClient;
using ABM6_Challan.Defination;
using ABM6_Item.Defination;
using ABM6_Voucher.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        /// <summary>
        /// Returns 1 once every row has been handled, even when some invoices failed or were
        /// skipped. Returns 0 when the API balance is used up, the token cannot be obtained, a stop
        /// code comes back or an exception is thrown.
        /// </summary>
        public int Generate_EInvoiceR_Http(string StrIds)
        {
            // Collects one server_error per invoice the API rejected. The list is only written out
            // at the exit points, so a batch that stops early still saves what it has gathered.
            List<server_error> errors = new List<server_error>();
            // Collects one server_manager usage record for every invoice that actually reached the
            // API call. Rows skipped by validation or by the user add nothing here.
            List<server_manager> server_managers = new List<server_manager>();
            try
            {
                int ErrorCount = 0;
                int ewaycount = 0;
                // Compares the count of API calls already used with the allowed total in
                // oGlobal.EwayCounter. For example, with a total of 100, 100 used stops the batch
                // at once. With 95 used and a warning level of 10, 5 is below 10, so a warning
                // showing 5 appears and the batch still runs.
                ewaycount = get_ewaybill_count();
                if (ewaycount >= oGlobal.EwayCounter)
                {
                    MessageBox.Show("Your API for e-Invoice/e-Wayy Bill has finished." + Environment.NewLine + " Please contact Weldano For Recharge e-Invoice/e-Way generation.", "Message",
        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return 0;
                }
                else if (oGlobal.EwayCounter - ewaycount < oGlobal.EwayWarningCounter)
                {
                    MessageBox.Show("You have  " + (oGlobal.EwayCounter - ewaycount) + " e-Invoice/e-Way Bill APIs balance left in your account."+ Environment.NewLine + " Please contact Weldano For Recharge e-Invoice/e-Way generation.", "Message",
        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }

                // dt2 holds the token's expiry time. It starts at the current time and t starts
                // empty, so the first row that gets as far as posting always fetches a token.
                DateTime dt2 = DateTime.Now;
                string t = "";
                string strJson = "";
                DataTable dt = new DataTable();

                // Keeps only the comma-separated pieces that parse as long integers after trimming
                // spaces and single quotes. For example, "'12', 7 ,abc" becomes "12,7". A null or
                // empty input gives an empty list.
                string safeIds = string.Join(",", (StrIds ?? "").Split(',').Select(s => s.Trim().Trim('\'')).Where(s => { long n; return long.TryParse(s, out n); }));

                cn = objCmp.ConnectForReader(0);
                // The inner query A joins each selected purchase header to the customer's account
                // and detail rows and to the transport account and detail rows. A header missing
                // any of these joined rows is not returned at all.
                string strSql = "select A.*,R.AgainstInvoiceNo from (" + Environment.NewLine;
                strSql += "  select M.*,  AM.Am_AccName CustName,  T.Am_AccName TransportName,AD.AD_CGSTNo,AD.AD_Address1,AD.AD_Address2 ,AD.AD_Distance,AD.AD_Pin,AD.AD_GState  ,AD.AD_City,TD.AD_CGSTNo TransportGSTNo,AD.AD_GStateCode ,AD.AD_Email,AD.AD_CtMob1" + Environment.NewLine;
                strSql += "  from purchase_master M, account_master AM,account_master T, account_detail AD,account_detail TD " + Environment.NewLine;
                strSql += "  where  M.IM_CustId=AM.AM_AccId   " + Environment.NewLine;
                strSql += "  and M.IM_CustId = AD.AD_AccId   and M.IM_TransportId = TD.AD_AccId and M.IM_TransportId = T.AM_AccId   " + Environment.NewLine;
                strSql += " and M.IM_id in (" + safeIds + ")";
                strSql += " ) A   ";
                // R adds up the amounts of the 'PR' reference rows for the same ids and joins the
                // R_No of the entries they point to with commas. It is a left join, so headers
                // without references still appear, with AgainstInvoiceNo null.
                strSql += "   left join ( select  sum(SR.R_Amt) RcvdAmt,SR.R_Id,group_Concat(I.R_No) AgainstInvoiceNo from reference SR ,reference I " + Environment.NewLine;
                strSql += " where  SR.R_Type = 'PR'  and SR.R_id in (" + safeIds + ") and SR.R_RefType =  I.R_Type and SR.R_RefId = I.R_Id group by SR.R_Id ) R " + Environment.NewLine;
                strSql += " on A.IM_Id = R.R_Id " + Environment.NewLine;
                // Invoices are processed in date order and then by IM_InvNo, so messages and API
                // calls follow that order.
                strSql += " Order by date(A.IM_date), A.IM_InvNo  " + Environment.NewLine;
                MySqlDataAdapter da = new MySqlDataAdapter(strSql, cn);
                da.Fill(dt);
                // A single Filter object is reused for every header and every item line. Each
                // field therefore holds whatever was last assigned until it is overwritten again.
                Filter objFilter = new Filter();

                string Str = "";
                int i = 0;
                while (i < dt.Rows.Count)
                {

                    string id = dt.Rows[i]["IM_Id"].ToString();

                    // The "PR-" prefix becomes part of the invoice number used in the prompts, the
                    // log file name, the error records and the usage records.
                    objFilter.InvoiceNo = "PR-" + dt.Rows[i]["IM_InvoiceNo"].ToString();
                    objFilter.FromDate = Convert.ToDateTime(dt.Rows[i]["IM_Date"].ToString());

                    // A DBNull from the left join turns into an empty string through ToString, so
                    // rows without references end up with an empty AgainstInvoiceNo.
                    if (dt.Rows[i]["AgainstInvoiceNo"] != null && dt.Rows[i]["AgainstInvoiceNo"].ToString() != "")
                    {
                        objFilter.AgainstInvoiceNo = dt.Rows[i]["AgainstInvoiceNo"].ToString();
                    }
                    else
                    {
                        objFilter.AgainstInvoiceNo = "";
                    }

                    objFilter.CustId = Convert.ToInt64(dt.Rows[i]["IM_CustId"].ToString());
                    objFilter.CustGstNo = dt.Rows[i]["AD_CGSTNo"].ToString();
                    objFilter.CustomerName = dt.Rows[i]["CustName"].ToString();
                    objFilter.HasteGstNo = dt.Rows[i]["AD_CGSTNo"].ToString();
                    objFilter.HasteName = dt.Rows[i]["CustName"].ToString();
                    objFilter.CustAdd1 = dt.Rows[i]["AD_Address1"].ToString();
                    objFilter.CustAdd2 = dt.Rows[i]["AD_Address2"].ToString();
                    objFilter.CustCity = dt.Rows[i]["AD_City"].ToString();
                    objFilter.CustPincode = dt.Rows[i]["AD_Pin"].ToString();
                    objFilter.CustStateCode = dt.Rows[i]["AD_GStateCode"].ToString();
                    objFilter.CustEmail = dt.Rows[i]["AD_Email"].ToString();
                    objFilter.CustMobileNo = dt.Rows[i]["AD_CtMob1"].ToString();
                    // int.Parse throws on an empty or non-numeric distance. That sends control to
                    // the catch block and ends the whole batch, unlike the checks below, which
                    // only skip one row.
                    objFilter.Distance = int.Parse(dt.Rows[i]["AD_Distance"].ToString());
                    objFilter.ReverseCharge = dt.Rows[i]["IM_ReverseCharge"].ToString();

                    // Only the stored value "T" counts as reverse charge. Anything else, including
                    // empty, is sent as "N".
                    if (objFilter.ReverseCharge == "T")
                    {
                        objFilter.ReverseCharge = "Y";
                    }
                    else
                    {
                        objFilter.ReverseCharge = "N";
                    }

                    // Each failed check shows a message, moves on to the next row and sends
                    // nothing for this invoice. The checks run in a fixed order, so only the first
                    // problem found is reported.
                    if(objFilter.CustCity == "")
                    {
                        MessageBox.Show("Add City In Customer Master", "Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        i++;
                        continue;

                    }
                    if (objFilter.CustAdd1 == "")
                    {
                        MessageBox.Show("Add Address1 In Customer Master", "Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        i++;
                        continue;

                    }
                    if (objFilter.CustGstNo == "")
                    {
                        MessageBox.Show("Add GST Number for " + objFilter.CustomerName, "Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        i++;
                        continue;

                    }
                    // A GST number must be exactly 15 characters long. The literal "URP" is the
                    // only shorter or longer value that is let through.
                    if (objFilter.CustGstNo.Length != 15)
                    {
                        if(objFilter.CustGstNo != "URP")
                        {
                            MessageBox.Show("invalid GST Number for " + objFilter.CustomerName, "Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            i++;
                            continue;
                        }

                    }
                    if (objFilter.CustPincode == "")
                    {
                        MessageBox.Show("Add Pincode for " + objFilter.CustomerName, "Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        i++;
                        continue;

                    }
                    if (objFilter.CustPincode.Length != 6)
                    {
                        MessageBox.Show("invalid Pincode for " + objFilter.CustomerName, "Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        i++;
                        continue;
                    }
                    // By default the ship-to (Haste) fields copy the bill-to customer. They only
                    // change if the user picks a Bill To - Ship To invoice below.
                    objFilter.HasteGstNo = objFilter.CustGstNo;
                    objFilter.HasteName = objFilter.CustomerName;
                    objFilter.HasteAdd1 = objFilter.CustAdd1;
                    objFilter.HasteAdd2 = objFilter.CustAdd2;
                    objFilter.HasteCity = objFilter.CustCity;
                    objFilter.HastePincode = objFilter.CustPincode;
                    objFilter.HasteStateCode = objFilter.CustStateCode;
                    objFilter.HasteDistance = objFilter.Distance;

                    // "1" is the default transaction type. It is switched to "2" only when
                    // separate ship-to details are fetched and pass the pincode checks.
                    objFilter.TransactionType = "1";
                    // objFilter is reused across rows and HasteId is only set here. A row with no
                    // IM_HasteId sets it to 0.
                    if (dt.Rows[i]["IM_HasteId"] != null && dt.Rows[i]["IM_HasteId"].ToString() != "")
                    {
                        objFilter.HasteId = long.Parse(dt.Rows[i]["IM_HasteId"].ToString());
                    }
                    else
                    {
                        objFilter.HasteId = 0;
                    }

                    // A non-zero IM_HasteId means the invoice has a separate ship-to party, and
                    // the user is asked which kind of invoice to generate.
                    if (objFilter.HasteId > 0)
                    {
                        string ask = "Are you sure you want to generate " + Environment.NewLine;
                        ask = ask + "Bill To - Ship To EInvoice for " + Environment.NewLine;
                        ask = ask + "Bill no " + objFilter.InvoiceNo + " ??" + Environment.NewLine;
                        if (MessageBox.Show(ask, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            // Replaces the copied ship-to fields with the Haste account's own
                            // details through the ref parameter. Only its pincode is validated
                            // afterwards.
                            GetHaste_Detail_EInvoicer(ref objFilter);

                            if (objFilter.HastePincode == "")
                            {
                                MessageBox.Show("Add Pincode for " + objFilter.HasteName, "Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                i++;
                                continue;

                            }
                            if (objFilter.HastePincode.Length != 6)
                            {
                                MessageBox.Show("invalid Pincode for " + objFilter.HasteName, "Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                i++;
                                continue;
                            }
                            //Bill To - Ship to
                            objFilter.TransactionType = "2";
                        }
                        else
                        {
                            // If the user declines Bill To - Ship To, a second prompt offers the
                            // regular kind. Answering No again skips the invoice. Yes keeps type
                            // "1" and the customer-copied ship-to fields.
                            string ask1 = "Do you want to generate " + Environment.NewLine;
                            ask1 = ask1 + "A Regular  EwayBill for " + Environment.NewLine;
                            ask1 = ask1 + "Bill no " + objFilter.InvoiceNo + " ??" + Environment.NewLine;
                            if (MessageBox.Show(ask1, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            {
                                i++;
                                continue;
                            }
                        }
                    }
                    else
                    {
                        if (objFilter.CustPincode == "")
                        {
                            MessageBox.Show("Add Pincode for " + objFilter.CustomerName, "Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            i++;
                            continue;

                        }
                        if (objFilter.CustPincode.Length != 6)
                        {
                            MessageBox.Show("invalid Pincode for " + objFilter.CustomerName, "Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            i++;
                            continue;
                        }
                    }
                    
                    objFilter.RndAmt = Convert.ToDouble(dt.Rows[i]["IM_RndOff"].ToString());
                    objFilter.GNetAmt = Convert.ToDouble(dt.Rows[i]["IM_GNetAmt"].ToString());
                    objFilter.TaxableValue = Convert.ToDouble(dt.Rows[i]["IM_GTaxable"].ToString());
                    objFilter.CGSTValue = Convert.ToDouble(dt.Rows[i]["IM_GCGST"].ToString());
                    objFilter.SGSTValue = Convert.ToDouble(dt.Rows[i]["IM_GSGST"].ToString());
                    objFilter.IGSTValue = Convert.ToDouble(dt.Rows[i]["IM_GIGST"].ToString());
                    objFilter.CessValue = Convert.ToDouble(dt.Rows[i]["IM_CessAmt"].ToString());
                    objFilter.BillAmt = Convert.ToDouble(dt.Rows[i]["IM_BillAmt"].ToString());
                    objFilter.TransportName = dt.Rows[i]["TransportName"].ToString();
                    objFilter.TransportGSTNo = dt.Rows[i]["TransportGSTNo"].ToString();
                    // The returned header JSON is the seed that each item call below appends to,
                    // so it must be built before the item loop starts.
                    strJson = get_data_master_einvoicer(objFilter);


                    Str = System.Environment.NewLine ?? "";
                    // Loads the item lines of this purchase, identified by IT_Id matching the
                    // header's IM_Id, together with the item name and the HSN code, GST percent
                    // and description. Item lines without a matching HSN or item row are left out
                    // by the inner joins.
                    Str = "  select IM.IM_ItemName,HM_HSNCode,HM_GSTPerc,HM_Desc,IT_RateType,IT_Pcs,IT_Mtrs,IT_Rate, " + System.Environment.NewLine;
                    Str = Str + "IT_DisAmt, IT_TotalGSt ,IT_TaxablAmt ,IT_SubTotal ,IT_Total1, " + System.Environment.NewLine;
                    Str = Str + " IT_CGSTPer,IT_SGSTPer,IT_IGSTPer,IT_CessPer ,   " + System.Environment.NewLine;
                    Str = Str + "   IT_CGSTAmt,IT_SGSTAmt,IT_IGSTAmt,IT_CessAmt   " + System.Environment.NewLine;
                    Str = Str + "   from purchase_transaction IT, g_hsn_master HM,items IM   " + System.Environment.NewLine;
                    Str = Str + "   where HM.HM_Id = IT.IT_HSnId and IT.IT_ItemId = IM.IM_ItemId   " + System.Environment.NewLine;
                    Str = Str + "   and IT.IT_Id = " + id + " " + System.Environment.NewLine;
                    DataTable dtItems = new DataTable();
                    MySqlDataAdapter daItems = new MySqlDataAdapter(Str, cn);
                    daItems.Fill(dtItems);
                    // l + 1 is the item's serial number, so lines are numbered 1, 2, 3 and so on
                    // in the order the query returns them.
                    for (int l = 0; l < dtItems.Rows.Count; l++)
                    {

                        objFilter.No1 = l + 1;
                        objFilter.HsnName = dtItems.Rows[l]["HM_HSNCode"].ToString();
                        objFilter.ItemName = dtItems.Rows[l]["IM_ItemName"].ToString();
                        objFilter.ItemsDesc = dtItems.Rows[l]["HM_Desc"].ToString();
                        // Rate type "P" sends the piece count with unit "PCS". Any other rate type
                        // sends the metre quantity with unit "MTR".
                        if (dtItems.Rows[l]["IT_RateType"].ToString() == "P")
                        {
                            objFilter.Qty = Convert.ToDouble(dtItems.Rows[l]["IT_Pcs"].ToString());

                            objFilter.UnitName = "PCS";
                        }
                        else
                        {
                            objFilter.Qty = Convert.ToDouble(dtItems.Rows[l]["IT_Mtrs"].ToString());

                            objFilter.UnitName = "MTR";
                        }
                        objFilter.Rate = Convert.ToDouble(dtItems.Rows[l]["IT_Rate"].ToString());
                        objFilter.CGSTRate = Convert.ToDouble(dtItems.Rows[l]["IT_CGSTPer"].ToString());
                        objFilter.SGSTRate = Convert.ToDouble(dtItems.Rows[l]["IT_SGSTPer"].ToString());
                        objFilter.IGSTRate = Convert.ToDouble(dtItems.Rows[l]["IT_IGSTPer"].ToString());
                        objFilter.CessRate = Convert.ToDouble(dtItems.Rows[l]["IT_CessPer"].ToString());
                        objFilter.GSTRate = Convert.ToDouble(dtItems.Rows[l]["HM_GSTPerc"].ToString());
                        objFilter.TaxableTraValue = Convert.ToDouble(dtItems.Rows[l]["IT_TaxablAmt"].ToString());
                        objFilter.IGSTTraValue = Convert.ToDouble(dtItems.Rows[l]["IT_IGSTAmt"].ToString());
                        objFilter.SGSTTraValue = Convert.ToDouble(dtItems.Rows[l]["IT_SGSTAmt"].ToString());
                        objFilter.CGSTTraValue = Convert.ToDouble(dtItems.Rows[l]["IT_CGSTAmt"].ToString());
                        objFilter.CessTraValue = Convert.ToDouble(dtItems.Rows[l]["IT_CessAmt"].ToString());
                        objFilter.TotalTraValue = Convert.ToDouble(dtItems.Rows[l]["IT_Total1"].ToString());
                        objFilter.ItemDiscount = Convert.ToDouble(dtItems.Rows[l]["IT_DisAmt"].ToString());
                        // The item value is the taxable amount plus every tax amount, with the
                        // discount not subtracted again. For example, taxable 1000, CGST 90, SGST
                        // 90, IGST 0 and cess 0 gives 1180.
                        objFilter.ItemValue = (objFilter.TaxableTraValue + objFilter.IGSTTraValue + objFilter.SGSTTraValue + objFilter.CGSTTraValue + objFilter.CessTraValue);
                        // Each call receives the JSON built so far and returns it with this item's
                        // entry appended.
                        strJson = get_data_Invoicer_Transaction(objFilter, l + 1, strJson);

                    }

                    if (strJson.Length > 0)
                    {
                        // Turns a slash followed by spaces into a slash and a tab. The longest
                        // run is replaced first, so each run becomes a single tab.
                        if (strJson.Contains("/ "))
                        {
                            strJson = strJson.Replace("/   ", "/\t");
                            strJson = strJson.Replace("/  ", "/\t");
                            strJson = strJson.Replace("/ ", "/\t");

                        }
                        // Drops the final character of the built text before the closing " ]}" is
                        // added. When strJson is empty, nothing is removed and the closing is
                        // still appended.
                        strJson = strJson.Substring(0, strJson.Length - 1);
                    }
                    strJson = strJson + " ]}";
                    // The JSON is put into the form body below without encoding, where & separates
                    // fields. An & left in a name or address would split the json1 value, so it is
                    // spelled out as "and".
                    strJson = strJson.Replace("&", "and");
                    // A new token is requested only when the stored expiry time has passed or no
                    // token exists yet. Get_Token_Einvoice also updates dt2 through ref, so later
                    // invoices reuse the same token until that new time.
                    if (dt2 <= DateTime.Now || t == "")
                    {
                        t = Get_Token_Einvoice(ref dt2);
                        int result = DateTime.Compare(dt2, DateTime.Now);
                        // "N" and "0" are the two token replies that stop the batch straight away.
                        // Usage and error rows collected so far are not saved on these exits.
                        if (t == "N")
                        {
                            MessageBox.Show("Your Demo for e-Invoice/e-Way bill has expired." + Environment.NewLine + " Please contact Weldano For Validating e-Invoice/E-bill generation.", "Message",
MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return 0;
                        }
                        if (t == "0")
                        {
                            MessageBox.Show("Token not Generated.. invalid id and password" + Environment.NewLine + " Please contact Weldano For Validating e-Invoice/E-bill generation.", "Message",
                            MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return 0;
                        }


                    }
                    // Writes the exact JSON sent for this invoice to the log, keyed by its invoice
                    // number.
                    oGlobal.objLog.Writejson(objFilter.InvoiceNo,strJson);
                    // The body carries the JSON, the ASP credentials, the company GST number, the
                    // e-invoice user and password, and the token as plain form fields.
                    string strUrl = "json1=" + strJson + "&aspid=" + oGlobal.TaxproaspId + "&asppassword=" + oGlobal.Taxproasppassword + "&gstno=" + oGlobal.GSTNo + "&user_name=" + oGlobal.GSTId + "&eInvPwd=" + oGlobal.GSTPassword + "&token=" + t;
                    string url = oGlobal.WebURLWay + "einvbillapi1.php";
                    string returnResult = webPostMethod(strUrl, url, "GENEWAYBILL","");
                    // A status of "0" under any of the three key spellings counts as a failure,
                    // unless the response also carries ErrorCode 2150. Responses with that code
                    // skip this branch and go on to the IRN parsing below.
                    if ((returnResult.Contains("\"status_cd\":\"0\"") || returnResult.Contains("\"Status_cd\":\"0\"") || returnResult.Contains("\"Status\":\"0\"")) && !returnResult.Contains("\"ErrorCode\":\"2150\""))
                    {
                        string aks = "Invoice no :" + objFilter.InvoiceNo + " is not done." + Environment.NewLine;
                        MessageBox.Show(aks, "Error", MessageBoxButtons.OK);
                        MessageBox.Show(returnResult, "Error", MessageBoxButtons.OK);
                        // The failure is shown twice, first as a short notice and then as the raw
                        // response. The record keeps both texts for save_error_new.
                        server_error error = new server_error();
                        error.fromgstno__e_fromgstno =  oGlobal.GSTNo;
                        error.fromname__e_fromname = oGlobal.CmpName;
                        error.togstno__e_togstno = objFilter.CustGstNo;
                        error.toname__e_toname = objFilter.CustomerName;
                        error.billno__e_billno = objFilter.InvoiceNo;
                        error.billdate__e_billdate = objFilter.FromDate;
                        error.entrydate__e_entrydate = DateTime.Now;
                        error.apierror__e_apierror = returnResult.ToString();
                        error.error__e_error = aks;
                        error.type__e_type = "GENINVRBILL";

                        errors.Add(error);
                        ErrorCount++;
                    }
                    else
                    {
                        // The response is read as a success if the text "Irn" appears anywhere in
                        // it. Otherwise the invoice is reported with the text error_number
                        // extracts from the response.
                        if (returnResult.ToString().Contains("Irn"))
                        {
                            string irnvalue = "";
                            string irnacknovalue = "";
                            string irnackdate = "";
                            string IValue = "";
                            int index = 0;
                            // With ErrorCode 2150 the fields are read with different offsets. IRN
                            // starts 6 characters past "Irn" and runs to 7 characters before the
                            // end of the response. AckNo starts 7 past its key and runs up to the
                            // next comma. AckDt starts 8 past its key and stops one character
                            // before the next comma.
                            if(returnResult.Contains("\"ErrorCode\":\"2150\""))
                            {
                                index = returnResult.IndexOf("Irn");

                                IValue = returnResult.Substring(index + 6);

                                irnvalue = IValue.Substring(0, IValue.Length - 7);


                                index = returnResult.IndexOf("AckNo");

                                IValue = returnResult.Substring(index + 7);
                                index = IValue.IndexOf(",");

                                irnacknovalue = IValue.Substring(0, index);

                                index = returnResult.IndexOf("AckDt");

                                IValue = returnResult.Substring(index + 8);
                                index = IValue.IndexOf(",");

                                irnackdate = IValue.Substring(0, index - 1);

                            }
                            else
                            {
                                // In the normal reply each value starts 8 or 10 characters past
                                // its key and ends 2 characters before the next comma. This fits
                                // keys and values wrapped in backslash-escaped quotes. For
                                // example, for Irn followed by backslash-quote, colon,
                                // backslash-quote, the +8 lands on the first character of the
                                // value. A missing key or comma makes Substring throw, which ends
                                // the batch through the catch block.
                                index = returnResult.IndexOf("Irn");

                                IValue = returnResult.Substring(index + 8);
                                index = IValue.IndexOf(",");

                                irnvalue = IValue.Substring(0, index - 2);


                                index = returnResult.IndexOf("AckNo");

                                IValue = returnResult.Substring(index + 10);
                                index = IValue.IndexOf(",");

                                irnacknovalue = IValue.Substring(0, index - 2);

                                index = returnResult.IndexOf("AckDt");

                                IValue = returnResult.Substring(index + 10);
                                index = IValue.IndexOf(",");

                                irnackdate = IValue.Substring(0, index - 2);

                            }


                                // Convert.ToDateTime reads the date under the current culture, and
                                // the value is stored again in a fixed yyyy-MM-dd HH:mm:ss format.
                                // A date that cannot be parsed throws and ends the batch.
                                DateTime dateTime = Convert.ToDateTime(irnackdate);
                            // A fresh connection is taken for the update. The IRN, acknowledgement
                            // number and date are bound as parameters, and the row is picked by
                            // the id read from the header query.
                            cn = objCmp.ConnectForReader(0);
                            Str = " Update purchase_master set  IM_EInvoiceIRN = @Irn," +
                                "IM_EInvoiceAckDate = @AckDate," +
                                "IM_EInvoiceAckNo = @AckNo where IM_Id = " + id + "";
                            MySqlCommand cmNews = new MySqlCommand(Str, cn);
                            cmNews.Parameters.AddWithValue("@Irn", irnvalue);
                            cmNews.Parameters.AddWithValue("@AckDate", dateTime.ToString("yyyy-MM-dd HH:mm:ss"));
                            cmNews.Parameters.AddWithValue("@AckNo", irnacknovalue);

                            cmNews.ExecuteNonQuery();
                        }
                        else
                        {
                            string aks = "Invoice no :" + objFilter.InvoiceNo + " is not done." + Environment.NewLine;
                            aks = aks + error_number(returnResult);
                            MessageBox.Show(aks, "Error", MessageBoxButtons.OK);
                            server_error error = new server_error();
                            error.fromgstno__e_fromgstno = oGlobal.GSTNo;
                            error.fromname__e_fromname = oGlobal.CmpName;
                            error.togstno__e_togstno = objFilter.CustGstNo;
                            error.toname__e_toname = objFilter.CustomerName;
                            error.billno__e_billno = objFilter.InvoiceNo;
                            error.billdate__e_billdate = objFilter.FromDate;
                            error.entrydate__e_entrydate = DateTime.Now;
                            error.apierror__e_apierror = returnResult.ToString();
                            error.error__e_error = aks;
                            error.type__e_type = "GENINVRBILL";
                            errors.Add(error);
                            ErrorCount++;
                        }
                    }
                    // A usage record is added for every invoice that was posted, whether it
                    // succeeded or failed, so the API balance reflects each call made.
                    server_manager newmanger = new server_manager();
                    newmanger.type__e_type = "GENINVRBILL";
                    newmanger.entrydate__e_entrydate = DateTime.Now;
                    newmanger.apiresponse__e_apiresponse = returnResult;
                    newmanger.fromgstno__e_fromgstno = oGlobal.GSTNo;
                    // The sender fields come from global settings, while the receiver GST number,
                    // name, pincode and distance come from the bill-to customer rather than the
                    // ship-to party.
                    newmanger.fromname__e_fromname = oGlobal.FormName;
                    // The status is "0" when status_cd or Status is "0" and "1" otherwise. The
                    // Status_cd spelling and the 2150 exception used in the failure test above are
                    // not considered here.
                    if (returnResult.Contains("\"status_cd\":\"0\""))
                    {
                        newmanger.status__e_status = "0";
                    } else
                    {
                        if (returnResult.Contains("\"Status\":\"0\""))
                        {
                            newmanger.status__e_status = "0";
                        }
                        else
                        {
                            newmanger.status__e_status = "1";
                        }
                    }
                    newmanger.action__e_action = "Generate EInvoiceR Bill";
                    newmanger.clientcode__e_clientcode = oGlobal.RegCode;
                    newmanger.clientid__e_clientid = oGlobal.RegId;
                    newmanger.clientname__e_clientname = oGlobal.RegName;
                    newmanger.custgstno__e_custgstno = objFilter.CustGstNo;
                    newmanger.custname__e_custname = objFilter.CustomerName;
                    newmanger.billno__e_billno = objFilter.InvoiceNo;
                    newmanger.billdate__e_billdate = objFilter.FromDate;
                    newmanger.billamt__e_billamt = objFilter.BillAmt;
                    newmanger.frompincode__e_frompincode = oGlobal.FormPincode;
                    newmanger.topincode__e_topincode = objFilter.CustPincode;
                    newmanger.distance__e_distance = objFilter.Distance;
                    server_managers.Add(newmanger);


                    // Any of these four codes in a response stops the batch after this invoice.
                    // Collected records are saved first, and the remaining invoices are not sent.
                    if (returnResult.Contains("GSP752") || returnResult.Contains("GSP100") || returnResult.Contains("GSP101") || returnResult.Contains("GSP102"))
                    {
                        if (server_managers.Count > 0)
                        {
                            save_manager_new(server_managers);
                        }
                        if (errors.Count > 0)
                        {
                            save_error_new(errors);
                        }
                        return 0;
                    }
                    i++;
                }
                // The normal end of the batch saves the records for every invoice that was posted.
                // The managers are saved before the errors, the same order used at the other
                // exits.
                if (server_managers.Count > 0)
                {
                    save_manager_new(server_managers);
                }
                if (errors.Count > 0)
                {
                    save_error_new(errors);
                }
                
                return 1;
            }
            catch (Exception ex)
            {
                // Any exception ends the whole batch. Usage and error rows collected so far are
                // saved first.
                if (server_managers.Count > 0)
                {
                    save_manager_new(server_managers);
                }
                if (errors.Count > 0)
                {
                    save_error_new(errors);
                }
                // The log line names the class and this method along with the exception's message
                // and source. It is shown to the user and also written to the exception log.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
    }
}
