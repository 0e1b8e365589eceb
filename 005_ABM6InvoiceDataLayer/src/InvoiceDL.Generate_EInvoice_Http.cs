/*
 * Sends a batch of invoices, chosen by a comma-separated list of ids, to an e-invoice web endpoint
 * one at a time, and writes the returned IRN, acknowledgement and QR data back to each invoice
 * row. Generate_EInvoice_Http first checks a usage quota. It then loads the invoice headers with
 * their customer and transport details, checks each customer's address, GST number and pincode,
 * and may ask whether to bill one party and ship to another. For each invoice it builds a JSON
 * text with get_data_master_einvoice and get_data_Invoice_Transaction, gets or reuses a token,
 * posts the JSON with credentials from oGlobal, and reads the answer by substring search. Usage
 * and error records gathered per invoice are saved together when the batch ends, stops early or
 * throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Challan.Defination;
using System.Data;
using System.Reflection;
using System.Runtime.InteropServices;
using Excel = Microsoft.Office.Interop.Excel;
using ABM6_Invoice.Defination;
using ABM6_Item;
using ABM6_Voucher;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {


        /// <summary>
        /// Returns 1 when the loop runs to its end, even if some invoices were rejected or skipped.
        /// Returns 0 when the quota is used up, no token is obtained, a response holds one of the
        /// stop codes, or anything throws.
        /// </summary>
        public int Generate_EInvoice_Http(string StrIds)
        {
            // Declared outside the try, with fileName1 and the two record lists, so the catch
            // block can still log to the current invoice's file and save what was gathered.
            ABM6_Voucher.Defination.Filter obj = new ABM6_Voucher.Defination.Filter();
            string fileName1 = "";
            // Error records, one per invoice the endpoint rejected. They are saved only in bulk,
            // by save_error_new.
            List<ABM6_Account.Defination.server_error> slist = new List<ABM6_Account.Defination.server_error>();
            // Usage records, one per invoice that was actually posted, whether it succeeded or
            // failed. They are saved by save_manager_new.
            List<ABM6_Account.Defination.server_manager> managerlist = new List<ABM6_Account.Defination.server_manager>();
            try
            {
                int Errcount = 0;

                int counter = 0; ;
                // Quota check: with EwayCounter 100 and a count of 100 or more, nothing is sent
                // and 0 is returned. With a count of 95 and EwayWarningCounter 10, the balance of
                // 5 is below 10, so a warning shows and the batch goes on.
                counter = get_ewaybill_count();
                if (counter >= oGlobal.EwayCounter)
                {
                    MessageBox.Show("Your API for e-Invoice/e-Wayy Bill has finished." + System.Environment.NewLine + " Please contact Weldano For Recharge e-Invoice/e-Way generation.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return 0;
                }
                if ((oGlobal.EwayCounter - counter) < oGlobal.EwayWarningCounter)
                {
                    MessageBox.Show("You have  " + (oGlobal.EwayCounter - counter) + " e-Invoice/e-Way Bill APIs balance left in your account." + System.Environment.NewLine + " Please contact Weldano For Recharge e-Invoice/e-Way generation.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }

                // Starts as the current time with an empty token, so the first invoice always asks
                // for a token. This value is later passed by ref to Get_Token_Einvoice.
                DateTime dt = DateTime.Now;
                string token = "";
                DataTable dt1 = new DataTable();

                // Opens the shared cn connection used by both selects. The update further down
                // opens it again.
                cn = objCmp.ConnectForReader(0);

                // Each comma part is trimmed of spaces and single quotes and kept only if it
                // parses as a long. Example: "'12', '15',x" gives @Id0 = 12 and @Id1 = 15, and "x"
                // is dropped. A null or empty input gives "in (NULL)", which matches no row, so
                // the loop never runs and 1 is returned.
                string[] idParts = (StrIds ?? "").Split(',');
                List<string> idNames = new List<string>();
                List<long> idValues = new List<long>();
                foreach (string idPart in idParts)
                {
                    long idValue;
                    if (long.TryParse(idPart.Trim().Trim('\''), out idValue))
                    {
                        idNames.Add("@Id" + idValues.Count);
                        idValues.Add(idValue);
                    }
                }

                string strSql = Environment.NewLine ?? "";
                // Inner joins: an invoice is left out when its customer or its transport id has no
                // matching account_master and account_detail row. The transport's GST number comes
                // from the second account_detail alias, TD.
                strSql = strSql + "  select M.*,  AM.Am_AccName CustName,  T.Am_AccName TransportName,AD.AD_CGSTNo,AD.AD_Address1,AD.AD_Address2 ,AD.AD_Distance,AD.AD_Pin,AD.AD_GState ,AD.AD_City,TD.AD_CGSTNo TransportGSTNo,AD.AD_GStateCode ,AD.AD_Email,AD.AD_CtMob1" + Environment.NewLine;
                strSql = strSql + "  from invoice_master M, account_master AM,account_master T, account_detail AD,account_detail TD " + Environment.NewLine;
                strSql = strSql + "  where  M.IM_CustId=AM.AM_AccId   " + Environment.NewLine;
                strSql = strSql + "  and M.IM_CustId = AD.AD_AccId   and M.IM_TransportId = TD.AD_AccId and M.IM_TransportId = T.AM_AccId   " + Environment.NewLine;
                // Only the generated placeholder names go into the SQL text; the parsed values are
                // bound as parameters in the loop below.
                strSql = strSql + " and M.IM_id in (" + (idNames.Count > 0 ? string.Join(",", idNames) : "NULL") + ")";
                // Invoices are processed in date order, then by invoice number within a day.
                strSql = strSql + " Order by date(M.IM_date), M.IM_InvNo  " + Environment.NewLine;

                MySqlDataAdapter da = new MySqlDataAdapter(strSql, cn);
                for (int k = 0; k < idValues.Count; k++)
                {
                    da.SelectCommand.Parameters.AddWithValue(idNames[k], idValues[k]);
                }
                da.Fill(dt1);
                int j = 0;
                for (j = 0; j < dt1.Rows.Count; j++)
                {
                    obj = new ABM6_Voucher.Defination.Filter();
                    // The invoice's IM_Id, kept as text. It is the key for the item query (IT_Id)
                    // and for the final update.
                    string sabc = dt1.Rows[j]["IM_Id"].ToString();
                    obj.InvoiceNo = dt1.Rows[j]["IM_StrInvNo"].ToString();
                    LogMessage = "Start ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name;
                    // Timestamp in yyyy-MM-dd_HH-mm-ss form. It gives each invoice run its own log
                    // file name.
                    string strdat = DateTime.Now.Year + "-" + DateTime.Now.Date.Month.ToString("00") + "-" + DateTime.Now.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + "-" + DateTime.Now.Minute.ToString("00") + "-" + DateTime.Now.Second.ToString("00");
                    fileName1 = obj.InvoiceNo + "_" + strdat + ".txt";
                    // Slashes in the invoice number would be read as folders in a path. For
                    // example, invoice "A/12" logs to "A_12_<timestamp>.txt".
                    fileName1 = fileName1.Replace("/", "_");

                    oGlobal.objLog.WriteEinvoiceLog(fileName1, LogMessage);

                    // These parses throw on an empty or non-numeric value, which is caught below
                    // and ends the whole batch with 0.
                    obj.InvNo = int.Parse(dt1.Rows[j]["IM_InvNo"].ToString());
                    // Convert.ToDateTime and Convert.ToInt64 on text also throw on empty or badly
                    // formed values, which ends the batch in the catch.
                    obj.FromDate = Convert.ToDateTime(dt1.Rows[j]["IM_Date"].ToString());
                    obj.CustId = Convert.ToInt64(dt1.Rows[j]["IM_CustId"].ToString());
                    obj.CustGstNo = dt1.Rows[j]["AD_CGSTNo"].ToString();
                    obj.CustomerName = dt1.Rows[j]["CustName"].ToString();
                    obj.HasteGstNo = dt1.Rows[j]["AD_CGSTNo"].ToString();
                    obj.HasteName = dt1.Rows[j]["CustName"].ToString();
                    obj.CustAdd1 = dt1.Rows[j]["AD_Address1"].ToString();
                    obj.CustAdd2 = dt1.Rows[j]["AD_Address2"].ToString();
                    obj.CustCity = dt1.Rows[j]["AD_City"].ToString();
                    obj.CustPincode = dt1.Rows[j]["AD_Pin"].ToString();
                    obj.CustStateCode = dt1.Rows[j]["AD_GStateCode"].ToString();
                    obj.CustEmail = dt1.Rows[j]["AD_Email"].ToString();
                    obj.CustMobileNo = dt1.Rows[j]["AD_CtMob1"].ToString();
                    // An empty or unreadable distance is taken as 0.
                    int distance;
                    int.TryParse(dt1.Rows[j]["AD_Distance"].ToString(), out distance);
                    obj.Distance = distance;
                    obj.ReverseCharge = dt1.Rows[j]["IM_ReverseCharge"].ToString();

                    // Only the stored value "T" maps to "Y". Anything else, including an empty
                    // value, is sent as "N".
                    if (obj.ReverseCharge.ToString() == "T")
                    {
                        obj.ReverseCharge = "Y";
                    }
                    else
                    {
                        obj.ReverseCharge = "N";
                    }
                    // Each validation failure shows a message and moves on to the next invoice. It
                    // does so before any usage or error record is added, so a skipped invoice
                    // leaves no record.
                    if (obj.CustCity == "")
                    {
                        MessageBox.Show("Add City In Customer Master", "Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        continue;
                    }

                    if (obj.CustAdd1 == "")
                    {
                        MessageBox.Show("Add Address1 In Customer Master", "Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        continue;
                    }

                    if (obj.CustGstNo == "")
                    {
                        MessageBox.Show("Add GST Number for " + obj.CustomerName, "Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        continue;
                    }

                    // A GST number must be exactly 15 characters, except that the literal "URP" is
                    // accepted at any length.
                    if (obj.CustGstNo.Length != 15)
                    {
                        if (obj.CustGstNo != "URP")
                        {
                            MessageBox.Show("invalid GST Number for " + obj.CustomerName, "Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            continue;
                        }
                    }

                    if (obj.CustPincode == "")
                    {
                        MessageBox.Show("Add Pincode for " + obj.CustomerName, "Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        continue;
                    }
                    if (obj.CustPincode.Length != 6)
                    {
                        MessageBox.Show("invalid Pincode for " + obj.CustomerName, "Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        continue;
                    }
                    // By default the ship-to fields copy the bill-to customer, and TransactionType
                    // "1" is sent. Only a confirmed and valid separate ship-to party below changes
                    // this to "2".
                    obj.HasteGstNo = obj.CustGstNo;
                    obj.HasteName = obj.CustomerName;
                    obj.HasteAdd1 = obj.CustAdd1;
                    obj.HasteAdd2 = obj.CustAdd2;
                    obj.HasteCity = obj.CustCity;
                    obj.HastePincode = obj.CustPincode;
                    obj.HasteStateCode = obj.CustStateCode;
                    obj.HasteDistance = obj.Distance;
                    obj.TransactionType = "1";
                    // A blank IM_HasteId leaves HasteId as the fresh Filter object holds it. A
                    // non-numeric value makes long.Parse throw.
                    if (dt1.Rows[j]["IM_HasteId"] != null && (dt1.Rows[j]["IM_HasteId"].ToString() != ""))
                    {
                        obj.HasteId = long.Parse(dt1.Rows[j]["IM_HasteId"].ToString());
                    }
                    if (obj.HasteId > 0)
                    {
                        string strMessage = "Are you sure you want to generate " + Environment.NewLine;
                        strMessage = strMessage + "Bill To - Ship To EInvoice for " + Environment.NewLine;
                        strMessage = strMessage + "Bill no " + obj.InvoiceNo + " ??" + Environment.NewLine;
                        // On Yes, GetHaste_Detail_EInvoice receives obj by ref, and its ship-to
                        // pincode and GST number are then checked by the same rules as the
                        // customer's. On No, a second question follows. Answering No again skips
                        // the invoice, and Yes sends it as a regular invoice with the copied
                        // customer fields.
                        if (MessageBox.Show(strMessage, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            GetHaste_Detail_EInvoice(ref obj);

                            if (obj.HastePincode == "")
                            {
                                MessageBox.Show("Add Pincode for " + obj.HasteName, "Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                continue;
                            }
                            if (obj.HastePincode.Length != 6)
                            {
                                MessageBox.Show("invalid Pincode for " + obj.HasteName, "Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                continue;
                            }

                            if (obj.HasteGstNo == "")
                            {
                                MessageBox.Show("Add GST Number for " + obj.HasteName, "Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                continue;
                            }

                            if (obj.HasteGstNo.Length != 15)
                            {
                                if (obj.HasteGstNo != "URP")
                                {
                                    MessageBox.Show("invalid GST Number for " + obj.HasteName, "Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                    continue;
                                }
                            }
                            obj.TransactionType = "2";
                        }
                        else
                        {
                            strMessage = "Do you want to generate " + Environment.NewLine;
                            strMessage = strMessage + "A Regular EInvoice for " + Environment.NewLine;
                            strMessage = strMessage + "Bill no " + obj.InvoiceNo + " ??" + Environment.NewLine;
                            if (MessageBox.Show(strMessage, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            {
                                continue;
                            }
                        }
                    }
                    else
                    {
                        if (obj.CustPincode == "")
                        {
                            MessageBox.Show("Add Pincode for " + obj.CustomerName, "Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            continue;
                        }
                        if (obj.CustPincode.Length != 6)
                        {
                            MessageBox.Show("invalid Pincode for " + obj.CustomerName, "Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            continue;
                        }
                    }
                    // Header amounts are parsed from text, so an empty value throws and ends the
                    // batch. Freight is the one amount that is read only when present.
                    obj.RndAmt = System.Convert.ToDouble(dt1.Rows[j]["IM_RndOff"].ToString());
                    obj.GNetAmt = System.Convert.ToDouble(dt1.Rows[j]["IM_GNetAmt"].ToString());
                    obj.TaxableValue = System.Convert.ToDouble(dt1.Rows[j]["IM_GTaxable"].ToString());
                    obj.CGSTValue = System.Convert.ToDouble(dt1.Rows[j]["IM_GCGST"].ToString());
                    obj.SGSTValue = System.Convert.ToDouble(dt1.Rows[j]["IM_GSGST"].ToString());
                    obj.IGSTValue = System.Convert.ToDouble(dt1.Rows[j]["IM_GIGST"].ToString());
                    obj.CessValue = System.Convert.ToDouble(dt1.Rows[j]["IM_CessAmt"].ToString());
                    obj.TCSValue = System.Convert.ToDouble(dt1.Rows[j]["IM_Charges11Amt"].ToString());
                    if (dt1.Rows[j]["IM_Charges01Amt"] != null && (dt1.Rows[j]["IM_Charges01Amt"].ToString() != ""))
                    {
                        obj.Freightcharges = System.Convert.ToDouble(dt1.Rows[j]["IM_Charges01Amt"].ToString());
                    }

                    obj.BillAmt = System.Convert.ToDouble(dt1.Rows[j]["IM_BillAmt"].ToString());
                    obj.TransportName = dt1.Rows[j]["TransportName"].ToString();
                    obj.TransportGSTNo = dt1.Rows[j]["TransportGSTNo"].ToString();
                    string strjson = "";
                    // The header JSON is built first. Each item row below passes the growing text
                    // back in, so items are appended in query order.
                    strjson = get_data_master_einvoice(obj);

                    strSql = Environment.NewLine ?? "";
                    strSql = "  select IM.IM_ItemName,HM_HSNCode,HM_GSTPerc,HM_Desc,IT_RateType,IT_Pcs,IT_Mtrs,IT_Rate, " + Environment.NewLine;
                    strSql = strSql + "IT_DisAmt,IT_DisAmt1, IT_TotalGSt ,IT_TaxablAmt ,IT_SubTotal ,IT_Total1, " + Environment.NewLine;
                    strSql = strSql + " IT_CGSTPer,IT_SGSTPer,IT_IGSTPer,IT_CessPer ,   " + Environment.NewLine;
                    strSql = strSql + "   IT_CGSTAmt,IT_SGSTAmt,IT_IGSTAmt,IT_CessAmt   " + Environment.NewLine;
                    strSql = strSql + "   from invoice_transaction IT, g_hsn_master HM,items IM   " + Environment.NewLine;
                    strSql = strSql + "   where HM.HM_Id = IT.IT_HSnId and IT.IT_ItemId = IM.IM_ItemId   " + Environment.NewLine;
                    strSql = strSql + "   and IT.IT_Id = @ItId " + Environment.NewLine;

                    DataTable dt2 = new DataTable();
                    MySqlDataAdapter da2 = new MySqlDataAdapter(strSql, cn);
                    da2.SelectCommand.Parameters.AddWithValue("@ItId", sabc);
                    da2.Fill(dt2);

                    // The same obj is reused for every item row, and each row overwrites the item
                    // fields before the text is appended. The header fields set above stay the
                    // same.
                    for (int i = 0; i < dt2.Rows.Count; i++)
                    {
                        obj.No1 = i + 1;
                        obj.HsnName = (dt2.Rows[i]["HM_HSNCode"].ToString());
                        obj.ItemName = (dt2.Rows[i]["IM_ItemName"].ToString());
                        obj.ItemsDesc = dt2.Rows[i]["HM_Desc"].ToString();
                        // Rate type "P" sends the piece count with unit "PCS". Any other rate type
                        // sends metres with unit "MTR".
                        if (dt2.Rows[i]["IT_RateType"].ToString() == "P")
                        {
                            obj.Qty = (Convert.ToDouble(dt2.Rows[i]["IT_Pcs"].ToString()));
                            obj.UnitName = "PCS";
                        }
                        else
                        {
                            obj.Qty = (Convert.ToDouble(dt2.Rows[i]["IT_Mtrs"].ToString()));
                            obj.UnitName = "MTR";
                        }
                        obj.Rate = (Convert.ToDouble(dt2.Rows[i]["IT_Rate"].ToString()));
                        obj.CGSTRate = (Convert.ToDouble(dt2.Rows[i]["IT_CGSTPer"].ToString()));
                        obj.SGSTRate = (Convert.ToDouble(dt2.Rows[i]["IT_SGSTPer"].ToString()));
                        obj.IGSTRate = (Convert.ToDouble(dt2.Rows[i]["IT_IGSTPer"].ToString()));
                        obj.CessRate = (Convert.ToDouble(dt2.Rows[i]["IT_CessPer"].ToString()));
                        // Only one of the split or integrated rates is normally non-zero, so the
                        // sum is the total rate. For example, 9 + 9 + 0 gives 18.
                        obj.GSTRate = obj.CGSTRate + obj.SGSTRate + obj.IGSTRate;



                        obj.TaxableTraValue = (Convert.ToDouble(dt2.Rows[i]["IT_TaxablAmt"].ToString()));
                        obj.IGSTTraValue = (Convert.ToDouble(dt2.Rows[i]["IT_IGSTAmt"].ToString()));
                        obj.SGSTTraValue = (Convert.ToDouble(dt2.Rows[i]["IT_SGSTAmt"].ToString()));
                        obj.CGSTTraValue = (Convert.ToDouble(dt2.Rows[i]["IT_CGSTAmt"].ToString()));
                        obj.CessTraValue = (Convert.ToDouble(dt2.Rows[i]["IT_CessAmt"].ToString()));
                        obj.TotalTraValue = (Convert.ToDouble(dt2.Rows[i]["IT_Total1"].ToString()));
                        obj.ItemDiscount = (Convert.ToDouble(dt2.Rows[i]["IT_DisAmt"].ToString()));
                        // The second discount is added only when present. For example, 50 and 20
                        // send an ItemDiscount of 70.
                        if (dt2.Rows[i]["IT_DisAmt1"] != null && (dt2.Rows[i]["IT_DisAmt1"].ToString() != ""))
                        {
                            obj.ItemDiscount += (Convert.ToDouble(dt2.Rows[i]["IT_DisAmt1"].ToString()));
                        }
                        // The item value is the taxable amount plus all taxes. For example, 1000 +
                        // 0 + 90 + 90 + 0 gives 1180.
                        obj.ItemValue = obj.TaxableTraValue + obj.IGSTTraValue + obj.SGSTTraValue + obj.CGSTTraValue + obj.CessTraValue;
                        obj.srno = i + 1;
                        strjson = get_data_Invoice_Transaction(obj, strjson, false);
                    }

                    if (strjson.Length > 0)
                    {
                        // A "/" followed by up to three spaces is turned into "/\t" before sending;
                        // the longest run is replaced first.
                        if (strjson.Contains("/ "))
                        {
                            // Longest run first: if "/ " were replaced first, "/   " would become
                            // "/\t  " and keep two spaces.
                            strjson = strjson.Replace("/   ", "/\t");
                            strjson = strjson.Replace("/  ", "/\t");
                            strjson = strjson.Replace("/ ", "/\t");
                        }

                        // The last character of the built text is dropped before the item list is
                        // closed with " ]}". That closing is appended even when nothing was built.
                        strjson = strjson.Substring(0, strjson.Length - 1);
                    }
                    strjson = strjson + " ]}";
                    // The JSON is placed unescaped in a form body whose fields are separated by
                    // "&". An "&" in a name or address would cut the json1 field short, so it
                    // becomes "and".
                    strjson = strjson.Replace("&", "and");


                    // The token is refreshed only when there is none yet or dt has passed. Because
                    // dt goes by ref, a later time set by Get_Token_Einvoice lets the following
                    // invoices in the batch reuse the token.
                    if ((dt <= DateTime.Now) || (token == ""))
                    {
                        token = Get_Token_Einvoice(ref dt);
                        // "N" and "0" are the two token answers that stop the whole batch at once.
                        // Records gathered for earlier invoices in this batch are not saved on
                        // this path.
                        if (token == "N")
                        {
                            MessageBox.Show("Your Demo for e-Invoice/e-Way bill has expired." + System.Environment.NewLine + " Please contact Weldano For Validating e-Invoice/E-bill generation.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return 0;
                        }
                        if (token == "0")
                        {
                            MessageBox.Show("Token not Generated.. invalid id and password" + System.Environment.NewLine + " Please contact Weldano For Validating e-Invoice/E-bill generation.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return 0;
                        }
                    }

                    oGlobal.objLog.Writejson(obj.InvNo.ToString(), strjson);
                    oGlobal.objLog.WriteEinvoiceLog(fileName1, "Json : " + strjson);
                    // Everything goes as one form-style string: the JSON, the service credentials,
                    // the seller GST number, the e-invoice login and the token.
                    string postData = "json1=" + strjson + "&aspid=" + oGlobal.TaxproaspId + "&asppassword=" + oGlobal.Taxproasppassword + "&gstno=" + oGlobal.GSTNo + "&user_name=" + oGlobal.GSTId + "&eInvPwd=" + oGlobal.GSTPassword + "&token=" + token;
                    string URI = oGlobal.WebURLWay + "einvbillapi1.php";
                    string responses = webPostMethod(postData, URI, "GENEWAYBILL", "");

                    oGlobal.objLog.WriteEinvoiceLog(fileName1, "Response : " + responses);

                    // A status of "0", under any of the three spellings, counts as rejected,
                    // except when the response also carries ErrorCode "2150". Such a response
                    // falls to the else branch and is parsed for an IRN like a success.
                    if ((responses.Contains("\"status_cd\":\"0\"") || responses.Contains("\"Status_cd\":\"0\"") || responses.Contains("\"Status\":\"0\"")) && !responses.Contains("\"ErrorCode\":\"2150\""))
                    {

                        string message = "Invoice no :" + obj.InvoiceNo + " is not done." + System.Environment.NewLine;
                        MessageBox.Show(message, "Error", MessageBoxButtons.OK);
                        // Shows the raw response after the short message and stores it in the
                        // error record, so the user and the saved record both hold the full text.
                        MessageBox.Show(responses, "Error", MessageBoxButtons.OK);
                        ABM6_Account.Defination.server_error objEr = new ABM6_Account.Defination.server_error();
                        objEr.fromgstno__e_fromgstno = oGlobal.GSTNo;
                        objEr.fromname__e_fromname = oGlobal.CmpName;
                        objEr.togstno__e_togstno = obj.CustGstNo;
                        objEr.toname__e_toname = obj.CustomerName;
                        objEr.billno__e_billno = obj.InvoiceNo;
                        objEr.billdate__e_billdate = obj.FromDate;
                        objEr.entrydate__e_entrydate = System.DateTime.Now;
                        objEr.apierror__e_apierror = responses.ToString();
                        objEr.error__e_error = message;
                        objEr.type__e_type = "GENINVBILL";
                        slist.Add(objEr);
                        Errcount++;
                    }

                    else
                    {
                        // Success is judged only by the text "Irn" appearing anywhere in the
                        // response.
                        if (responses.ToString().Contains("Irn"))
                        {
                            string Irn = "";
                            string AckNo = "";
                            string AckDt = "";
                            string strQr = "";
                            string strtemp = "";
                            int Idx = 0;
                            if (responses.Contains("\"ErrorCode\":\"2150\""))
                            {
                                // For an ErrorCode "2150" response the IRN is taken from a fixed
                                // offset after "Irn" to seven characters before the end of the
                                // whole response. AckNo and AckDt are cut at the next comma.
                                Idx = responses.IndexOf("Irn");
                                strtemp = responses.Substring(Idx + 6);
                                Irn = strtemp.Substring(0, strtemp.Length - 7);

                                Idx = responses.IndexOf("AckNo");
                                strtemp = responses.Substring(Idx + 7);
                                Idx = strtemp.IndexOf(",");
                                AckNo = strtemp.Substring(0, Idx);

                                Idx = responses.IndexOf("AckDt");
                                strtemp = responses.Substring(Idx + 8);
                                Idx = strtemp.IndexOf(",");
                                AckDt = strtemp.Substring(0, Idx - 1);

                            }
                            else
                            {
                                // Each value is cut from a fixed number of characters after its
                                // key to just before the next comma. The result depends on the
                                // exact key spelling, quoting and spacing of the response. A
                                // missing key or comma makes Substring throw, which ends the
                                // batch.
                                Idx = responses.IndexOf("Irn");
                                strtemp = responses.Substring(Idx + 8);
                                Idx = strtemp.IndexOf(",");
                                Irn = strtemp.Substring(0, Idx - 2);

                                Idx = responses.IndexOf("AckNo");
                                strtemp = responses.Substring(Idx + 10);
                                Idx = strtemp.IndexOf(",");
                                AckNo = strtemp.Substring(0, Idx - 2);

                                Idx = responses.IndexOf("AckDt");
                                strtemp = responses.Substring(Idx + 10);
                                Idx = strtemp.IndexOf(",");
                                AckDt = strtemp.Substring(0, Idx - 2);

                                if (responses.Contains("QrCodeImage"))
                                {
                                    Idx = responses.IndexOf("QrCodeImage");
                                    strtemp = responses.Substring(Idx + 16);
                                    Idx = strtemp.IndexOf(",");
                                    strQr = strtemp.Substring(0, Idx - 2);
                                }
                            }
                            // A date that does not parse throws here, so the invoice row stays
                            // un-updated and the batch stops in the catch.
                            DateTime dtAckdate = Convert.ToDateTime(AckDt);

                            cn = objCmp.ConnectForReader(0);
                            // An empty QR string decodes to an empty array. The QR column is only
                            // written when the text was found, which is why there are two forms of
                            // the update.
                            byte[] bd1 = Convert.FromBase64String(strQr);
                            string strSq;
                            if (strQr != "")
                            {
                                strSq = "Update invoice_master set  IM_EInvoiceIRN = @EInvoiceIRN,IM_QrCode=@QrCode,IM_EInvoiceAckDate =@IM_EInvoiceAckDate ,IM_EInvoiceAckNo =@EInvoiceAckNo where IM_Id = @InvoiceId";
                            }
                            else
                            {
                                strSq = "Update invoice_master set  IM_EInvoiceIRN = @EInvoiceIRN,IM_EInvoiceAckDate =@IM_EInvoiceAckDate ,IM_EInvoiceAckNo =@EInvoiceAckNo where IM_Id = @InvoiceId";
                            }
                            MySqlCommand cmd1 = new MySqlCommand(strSq, cn);
                            cmd1.Parameters.AddWithValue("@EInvoiceIRN", Irn);
                            cmd1.Parameters.AddWithValue("@EInvoiceAckNo", AckNo);
                            cmd1.Parameters.AddWithValue("@IM_EInvoiceAckDate", dtAckdate);
                            if (strQr != "")
                            {
                                cmd1.Parameters.AddWithValue("@QrCode", bd1);
                            }
                            cmd1.Parameters.AddWithValue("@InvoiceId", sabc);
                            cmd1.ExecuteNonQuery();
                        }
                        else
                        {

                            // A response with no status "0" and no "Irn" is also a failure. Its
                            // message adds the text error_number derives from the response.
                            string message = "Invoice no :" + obj.InvoiceNo + " is not done." + System.Environment.NewLine;
                            message += error_number(responses);
                            MessageBox.Show(message, "Error", MessageBoxButtons.OK);
                            ABM6_Account.Defination.server_error objEr = new ABM6_Account.Defination.server_error();
                            objEr.fromgstno__e_fromgstno = oGlobal.GSTNo;
                            objEr.fromname__e_fromname = oGlobal.CmpName;
                            objEr.togstno__e_togstno = obj.CustGstNo;
                            objEr.toname__e_toname = obj.CustomerName;
                            objEr.billno__e_billno = obj.InvoiceNo;
                            objEr.billdate__e_billdate = obj.FromDate;
                            objEr.entrydate__e_entrydate = System.DateTime.Now;
                            objEr.apierror__e_apierror = responses.ToString();
                            objEr.error__e_error = message;
                            objEr.type__e_type = "GENINVBILL";
                            slist.Add(objEr);
                            Errcount++;
                        }

                    }

                    // A usage record is added for every invoice that reached the post, whatever
                    // the outcome.
                    ABM6_Account.Defination.server_manager objMn = new ABM6_Account.Defination.server_manager();
                    objMn.type__e_type = "GENINVBILL";
                    objMn.entrydate__e_entrydate = System.DateTime.Now;
                    objMn.apiresponse__e_apiresponse = responses;
                    objMn.fromgstno__e_fromgstno = oGlobal.GSTNo;
                    objMn.fromname__e_fromname = oGlobal.FormName;
                    // The usage record marks status "0" for either spelling of status_cd or a
                    // "Status" of "0". Any other response is recorded as "1".
                    if (responses.Contains("\"status_cd\":\"0\"") || responses.Contains("\"Status_cd\":\"0\""))
                    {
                        objMn.status__e_status = "0";
                    }
                    else
                    {
                        if (responses.Contains("\"Status\":\"0\""))
                        {
                            objMn.status__e_status = "0";
                        }
                        else
                        {
                            objMn.status__e_status = "1";
                        }
                    }
                    objMn.action__e_action = "Generate EInvoice Bill";
                    objMn.clientcode__e_clientcode = oGlobal.RegCode;
                    objMn.clientid__e_clientid = oGlobal.RegId;
                    objMn.clientname__e_clientname = oGlobal.RegName;
                    objMn.custgstno__e_custgstno = obj.CustGstNo;
                    objMn.custname__e_custname = obj.CustomerName;
                    objMn.billno__e_billno = obj.InvoiceNo;
                    objMn.billdate__e_billdate = obj.FromDate;
                    objMn.billamt__e_billamt = obj.BillAmt;
                    objMn.frompincode__e_frompincode = oGlobal.FormPincode;
                    objMn.topincode__e_topincode = obj.CustPincode;
                    objMn.distance__e_distance = obj.Distance;
                    managerlist.Add(objMn);
                    // A response with any of these four codes saves the records gathered so far
                    // and stops the batch with 0, so the later invoices are not sent.
                    if ((responses.Contains("GSP752")) || (responses.Contains("GSP100")) || (responses.Contains("GSP101")) || (responses.Contains("GSP102")))
                    {
                        if (managerlist.Count > 0)
                        {
                            save_manager_new(managerlist);
                        }
                        if (slist.Count > 0)
                        {
                            save_error_new(slist);
                        }
                        return 0;
                    }

                    // The end marker is only logged for invoices that ran through the whole body.
                    // An invoice skipped with continue ends its log after the start line.
                    LogMessage = "End ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name;
                    oGlobal.objLog.WriteEinvoiceLog(fileName1, LogMessage);
                }

                // Usage and error records are written once, at the end of the batch. An
                // exception thrown mid-batch saves the records gathered so far in the catch below.
                if (managerlist.Count > 0)
                {
                    save_manager_new(managerlist);
                }
                if (slist.Count > 0)
                {
                    save_error_new(slist);
                }
                return 1;

            }
            catch (Exception ex)
            {
                // fileName1 is the log file of the invoice being processed when the exception
                // happened. It is still empty if the failure came before the first invoice.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                oGlobal.objLog.WriteEinvoiceLog(fileName1, "Err  : " + LogMessage);
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                if (managerlist.Count > 0)
                {
                    save_manager_new(managerlist);
                }
                if (slist.Count > 0)
                {
                    save_error_new(slist);
                }
                return 0;
            }
        }

    }
}
