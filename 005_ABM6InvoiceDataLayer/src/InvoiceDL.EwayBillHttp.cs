/*
 * Generates e-way bills for a batch of invoices by posting each invoice as JSON to a web API and
 * recording what comes back. Generate_EwayBill_Http checks the API quota and loads the chosen
 * invoices with their customer and transport details. It validates GST number, pincode and
 * transport, and can switch to a ship-to party through GetHaste_Detail. It then builds the JSON
 * from a header plus HSN-grouped item lines and posts it with a token from Get_Token, which reuses
 * the newest unexpired stored token or requests and stores a new one. Successful responses write
 * the bill number and date back to invoice_master, and each posted call is queued as a log entry.
 * The queued entries are saved once: at the end, on a stopping error code, or on an exception,
 * with the class field cn reassigned before each database step.
 */
namespace ABM6_Invoice.DataLayer
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Reflection;
    using System.Windows.Forms;

    
    using MySql.Data.MySqlClient;

    using LorraTor;
    using ABM6_Account.Defination;
    using ABM6_Voucher.Defination;
    using ABM6_Item.Defination;
    using Weldano;


    public partial class InvoiceDL
    {
        /// <summary>
        /// Returns the API access token and sets Validaty to its expiry when one is found or
        /// stored. A stored row from z_ewaybill_token is preferred, and a new one is requested only
        /// when none is still valid. The result is the token, "N" when validate_ewaybill returns
        /// "N", or "0" when the API reports status_cd 0 or anything throws.
        /// </summary>
        public string Get_Token(ref DateTime Validaty)
        {

            try
            {
                // Declare Variaables start
                List<server_manager> Lstserver_manager = new List<server_manager>();

                cn = objCmp.ConnectForReader();
                string Token = "";

                // Current time as text, compared in SQL against e_validity so that only tokens not
                // yet expired qualify; the hour uses H, so it is not zero-padded.
                string otpdate = DateTime.Now.ToString("yyyy-MM-dd H:mm:ss");
                string query = " select * from z_ewaybill_token where e_validity > '" + otpdate + "' order by e_id desc limit 1" + Environment.NewLine;

                MySqlCommand cmd = new MySqlCommand(query, cn);
                MySqlDataReader rd = cmd.ExecuteReader();

                // The query has limit 1, so this runs at most once; when no unexpired row exists,
                // Token stays "" and the request path below runs.
                while (rd.Read())
                {
                    Token = rd["e_token"].ToString();
                    Validaty = Convert.ToDateTime(rd["e_validity"].ToString());
                }
                rd.Close();

                // Reached on a cache miss, or when the stored row holds an empty token.
                if (Token.Length == 0)
                {
                    Token = validate_ewaybill();
                    // "N" is returned at once, before any API call is made and before any log
                    // entry is queued.
                    if (Token == "N")
                    {
                        return Token;
                    }

                    // Form-encoded body built from oGlobal credentials; the values are appended as
                    // they are, with no encoding.
                    string senddata = "aspid="+oGlobal.TaxproaspId+"&asppassword="+oGlobal.Taxproasppassword+"&gstno="+oGlobal.GSTNo+"&gstid="+oGlobal.GSTId+"&gstpassword="+oGlobal.GSTPassword;
                    
                    // Api url start
                    string APIurl = oGlobal.WebURLWay + "ewayautapi1.php";
                    // Api url end
                    
                    string Response = webPostMethod(senddata, APIurl, "ACCESSTOKEN","");

                    // The API signals failure with the literal text "status_cd":"0" anywhere in
                    // the response; in that case nothing is stored and "0" is returned.
                    if (Response.Contains("\"status_cd\":\"0\"") == true)
                    {
                        Token = "0";
                    }
                    else
                    {
                        // The token is read by skipping the first 27 characters of the response
                        // and taking everything up to the next double quote. For example, if the
                        // text from position 27 onward is abc123"..., the token is abc123. A
                        // response shorter than 27 characters throws here, and the catch returns
                        // the failure sentinel "0".
                        string FirstSplit = Response.Substring(27);
                        Token = FirstSplit.Substring(0, FirstSplit.IndexOf('"'));
                        
                        // Stored validity is six hours ahead. A token fetched at 10:00 is stored
                        // and returned through Validaty as valid until 16:00, so callers reuse it
                        // until then.
                        otpdate = DateTime.Now.AddMinutes(360).ToString("yyyy-MM-dd H:mm:ss");
                        
                        Validaty = DateTime.Now.AddMinutes(360);

                        // Opens the connection used for the insert; the argument 1 differs from
                        // the plain read above.
                        cn = objCmp.ConnectForReader(1);
                        query = " INSERT INTO  z_ewaybill_token (e_token,e_validity,e_remarks) VALUES (@token,@validity,@remarks); " + Environment.NewLine;
                        cmd = new MySqlCommand(query, cn);
                        cmd.Parameters.AddWithValue("@token", Token);
                        cmd.Parameters.AddWithValue("@validity", otpdate);
                        // The full API response is kept as the remarks of the stored token.
                        cmd.Parameters.AddWithValue("@remarks", Response);
                        cmd.ExecuteNonQuery();
                    }


                    // Every token request that reached the API is logged, with status "0" on
                    // failure and "1" otherwise, matching the same status_cd test used above.
                    server_manager server_manager = new server_manager();
                    server_manager.type__e_type = "ACCESSTOKEN";
                    server_manager.entrydate__e_entrydate = DateTime.Now;
                    server_manager.apiresponse__e_apiresponse = Response;
                    server_manager.fromgstno__e_fromgstno = oGlobal.GSTNo;
                    server_manager.fromname__e_fromname = oGlobal.FormName;

                    if (Response.Contains("\"status_cd\":\"0\"") == true)
                    {
                        server_manager.status__e_status = "0";
                    }
                    else
                    {
                        server_manager.status__e_status = "1";
                    }

                    server_manager.action__e_action = "Access Token";
                    server_manager.clientcode__e_clientcode = oGlobal.RegCode;
                    server_manager.clientid__e_clientid = oGlobal.RegId;
                    server_manager.clientname__e_clientname = oGlobal.RegName;
                    server_manager.custgstno__e_custgstno = "";
                    server_manager.custname__e_custname = "";
                    server_manager.billno__e_billno = "";
                    server_manager.billdate__e_billdate = DateTime.Now;
                    server_manager.billamt__e_billamt = 0;
                    server_manager.frompincode__e_frompincode = "";
                    server_manager.topincode__e_topincode = "";
                    server_manager.distance__e_distance = 0;
                    Lstserver_manager.Add(server_manager);
                }

                // On a cache hit the list passed here is empty.
                save_manager_new(Lstserver_manager);
                return Token;
            }
            catch (Exception ex)
            {
                // Any exception comes back as the failure sentinel "0". The caller only tests for
                // "N" and "0".
                return "0";
            }
        }

        /// <summary>
        /// Loads the ship-to party named by ObjFilter.HasteId and writes its details onto the same
        /// Filter. The caller relies on this to turn a regular bill into a bill-to ship-to one.
        /// </summary>
        public void GetHaste_Detail(ref Filter ObjFilter)
        {

            cn = objCmp.ConnectForReader();
            string Str = Environment.NewLine ?? "";

            Str = Str + " select   AM.Am_AccName HasteName ,AD.AD_CGSTNo,AD.AD_Address1,AD.AD_Address2 ,AD.AD_Distance,AD.AD_Pin,AD.AD_GState  ,AD.AD_City,AD.AD_GStateCode " + Environment.NewLine;
            Str = Str + "  from account_master AM, account_detail AD " + Environment.NewLine;
            Str = Str + "  where  AM.AM_AccId = AD.AD_AccId    " + Environment.NewLine;
            // HasteId is a number, so the IN list holds a single id.
            Str = Str + " and AM.AM_AccId in (" + ObjFilter.HasteId + ")";

            DataTable dtMain = new DataTable();
            MySqlDataAdapter da = new MySqlDataAdapter(Str, cn);
            da.Fill(dtMain);

            // If the account has several detail rows, the last one wins; with no rows the fields
            // keep what the caller set, which is the customer's data.
            for (int i = 0; i < dtMain.Rows.Count; i++)
            {
                ObjFilter.HasteGstNo = dtMain.Rows[i]["AD_CGSTNo"].ToString();
                ObjFilter.HasteName = dtMain.Rows[i]["HasteName"].ToString();
                // The Cust* address fields are overwritten while CustGstNo and CustomerName are
                // not. The bill-to party stays the customer, and the pincode checks that follow
                // see the ship-to address.
                ObjFilter.CustAdd1 = dtMain.Rows[i]["AD_Address1"].ToString();
                ObjFilter.CustAdd2 = dtMain.Rows[i]["AD_Address2"].ToString();
                ObjFilter.CustCity = dtMain.Rows[i]["AD_City"].ToString();
                ObjFilter.CustPincode = dtMain.Rows[i]["AD_Pin"].ToString();
                ObjFilter.CustStateCode = dtMain.Rows[i]["AD_GStateCode"].ToString();
                // An empty or unreadable distance is taken as 0.
                int distance;
                int.TryParse(dtMain.Rows[i]["AD_Distance"].ToString(), out distance);
                ObjFilter.Distance = distance;
            }
        }

        /// <summary>
        /// Posts one e-way bill request per invoice id in StrIds, a comma-separated list of IM_Id
        /// values. It returns 1 when the loop finishes, even if some invoices were skipped or
        /// rejected by the API. It returns 0 when the quota is used up, no token can be had, a
        /// listed GSP code comes back, or an exception is thrown.
        /// </summary>
        public int Generate_EwayBill_Http( string StrIds)
        {

            // Replaced with a fresh Filter for each invoice, so no values carry over between
            // invoices.
            Filter ObjFilter = new Filter();

            // Holds the invoice's IM_Id, not its printed number; it keys both the item query and
            // the final update.
            string BillNo;
            string FileName = "";
            string Token = "";
            DataTable dt1 = new DataTable();
            List<server_error> Lstserver_error = new List<server_error>();
            List<server_manager> Lstserver_manager = new List<server_manager>();

            try
            {
                // With EwayCounter 500, a count of 500 or more stops the whole batch before any
                // invoice is read.
                int count = get_ewaybill_count();
                if (count >= oGlobal.EwayCounter)
                {
                    MessageBox.Show("Your API for e-Invoice/e-Way Bill has finished." + Environment.NewLine + " Please contact Weldano For Recharge e-Invoice/e-Way generation.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return 0;
                }

                // With EwayCounter 500, a count of 495 and EwayWarningCounter 10, the remaining 5
                // is below 10, so a warning is shown and the run continues.
                if ((oGlobal.EwayCounter - count) < oGlobal.EwayWarningCounter)
                {
                    MessageBox.Show("You have  " + (oGlobal.EwayCounter - count) + " e-Invoice/e-Way Bill APIs balance left in your account." + Environment.NewLine + " Please contact Weldano For Recharge e-Invoice/e-Way generation.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                DateTime Validaty = DateTime.Now;



                // An empty token makes the first invoice that passes every check call Get_Token;
                // later invoices reuse that token until Validaty passes.
                Token = "";

                dt1 = new DataTable();

                cn = objCmp.ConnectForReader();
                
                string Str = Environment.NewLine ?? "";

                // Inner joins mean that an invoice lacking a customer detail row, or a transport
                // master or detail row, is not returned at all. Such an invoice is skipped with no
                // message.
                Str = Str + "  select M.*,  AM.Am_AccName CustName,  T.Am_AccName TransportName,AD.AD_CGSTNo,AD.AD_Address1,AD.AD_Address2 ,AD.AD_Distance,AD.AD_Pin,AD.AD_GState,AD.AD_Pin ,AD.AD_City,TD.AD_CGSTNo TransportGSTNo,AD.AD_GStateCode " + Environment.NewLine;
                Str = Str + "  from invoice_master M, account_master AM,account_master T, account_detail AD,account_detail TD " + Environment.NewLine;
                Str = Str + "  where  M.IM_CustId=AM.AM_AccId   " + Environment.NewLine;
                Str = Str + "  and M.IM_CustId = AD.AD_AccId   and M.IM_TransportId = TD.AD_AccId and M.IM_TransportId = T.AM_AccId   " + Environment.NewLine;
                MySqlCommand cmdIds = new MySqlCommand();
                List<string> idParams = new List<string>();
                // Ids are bound as parameters. "12, 15,,20" gives @id0=12, @id1=15 and @id2=20,
                // because the empty part is dropped. A non-numeric part throws before anything is
                // posted, and an empty StrIds yields "in ()", which MySQL rejects, so the catch
                // returns 0.
                string[] idParts = StrIds.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                for (int k = 0; k < idParts.Length; k++)
                {
                    string paramName = "@id" + k;
                    idParams.Add(paramName);
                    cmdIds.Parameters.AddWithValue(paramName, long.Parse(idParts[k].Trim()));
                }

                Str = Str + " and M.IM_id in (" + string.Join(",", idParams) + ")";
                // Invoices are processed in date order, then by invoice number within a day.
                Str = Str + " Order by date(M.IM_date), M.IM_InvNo  " + Environment.NewLine;

                cmdIds.CommandText = Str;
                cmdIds.Connection = cn;
                MySqlDataAdapter da1 = new MySqlDataAdapter(cmdIds);
                da1.Fill(dt1);

                for (int i = 0; i < dt1.Rows.Count; i++)
                {
                    BillNo = dt1.Rows[i]["IM_Id"].ToString();
                    ObjFilter = new Filter();


                    ObjFilter.InvoiceNo = dt1.Rows[i]["IM_StrInvNo"].ToString();

                    LogMessage = "Start ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name;
                    // Timestamp in the form yyyy-MM-dd_HH-mm-ss with zero padding and no colons,
                    // since Windows file names cannot contain colons.
                    string logDate = DateTime.Now.Date.Year + "-" + DateTime.Now.Date.Month.ToString("00") + "-" + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + "-" + DateTime.Now.Minute.ToString("00") + "-" + DateTime.Now.Second.ToString("00");

                    // One log file per invoice per run, and every later log line for this invoice
                    // goes into it. The invoice number is used in the name as it is.
                    FileName = ObjFilter.InvoiceNo + "_" + logDate + ".txt";


                    oGlobal.objLog.WriteEwayLog(FileName, LogMessage);


                    // A database NULL comes back as DBNull, whose ToString is empty, so the
                    // empty-string test is what treats a missing value as goods.
                    if (dt1.Rows[i]["IM_IsService"] != null && dt1.Rows[i]["IM_IsService"].ToString() != "")
                    {
                        ObjFilter.IsService = bool.Parse(dt1.Rows[i]["IM_IsService"].ToString());
                    }
                    else
                    {
                        ObjFilter.IsService = false;
                    }



                    // The invoice date is used later as the bill date in the error and manager
                    // logs.
                    ObjFilter.FromDate = Convert.ToDateTime(dt1.Rows[i]["IM_Date"].ToString());

                    ObjFilter.CustId = Convert.ToInt64(dt1.Rows[i]["IM_CustId"].ToString());
                    ObjFilter.CustGstNo = dt1.Rows[i]["AD_CGSTNo"].ToString();
                    ObjFilter.CustomerName = dt1.Rows[i]["CustName"].ToString();


                    // The ship-to fields start as the customer's own, so a regular bill has
                    // ship-to equal to bill-to.
                    ObjFilter.HasteGstNo = dt1.Rows[i]["AD_CGSTNo"].ToString();
                    ObjFilter.HasteName = dt1.Rows[i]["CustName"].ToString();
                    ObjFilter.CustAdd1 = dt1.Rows[i]["AD_Address1"].ToString();
                    ObjFilter.CustAdd2 = dt1.Rows[i]["AD_Address2"].ToString();
                    ObjFilter.CustCity = dt1.Rows[i]["AD_City"].ToString();
                    ObjFilter.CustPincode = dt1.Rows[i]["AD_Pin"].ToString();
                    ObjFilter.CustStateCode = dt1.Rows[i]["AD_GStateCode"].ToString();


                    // An empty or unreadable distance is taken as 0.
                    int distance;
                    int.TryParse(dt1.Rows[i]["AD_Distance"].ToString(), out distance);
                    ObjFilter.Distance = distance;

                    // Each continue skips the invoice before any API call, so a skipped invoice
                    // gets a message but no log entry.
                    if (ObjFilter.CustGstNo == "")
                    {
                        MessageBox.Show("Add GST Number for " + ObjFilter.CustomerName, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        continue;
                    }


                    // A 15-character value passes with no further check. "URP", at 3 characters,
                    // is the only other accepted value; "ABC" would be rejected.
                    if (ObjFilter.CustGstNo.Length != 15)
                    {
                        if (ObjFilter.CustGstNo != "URP")
                        {
                            MessageBox.Show("invalid GST Number for " + ObjFilter.CustomerName, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            continue;
                        }
                    }

                    // "1" marks a regular bill and "2" a bill-to ship-to one. The value is saved
                    // in the final update and decides which account receives a learned distance.
                    ObjFilter.TransactionType = "1";

                    if (dt1.Rows[i]["IM_HasteId"] != null && dt1.Rows[i]["IM_HasteId"].ToString() != "")
                    {
                        ObjFilter.HasteId = long.Parse(dt1.Rows[i]["IM_HasteId"].ToString());
                    }


                    // A positive ship-to id lets the user choose between a ship-to bill and a
                    // regular one.
                    if (ObjFilter.HasteId > 0)
                    {
                        string sMsg = "Are you sure you want to generate " + Environment.NewLine;

                        sMsg = sMsg + "Bill To - Ship To EwayBill for " + Environment.NewLine;
                        sMsg = sMsg + "Bill no " + ObjFilter.InvoiceNo + " ??" + Environment.NewLine;

                        if (MessageBox.Show(sMsg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            // Replaces the address fields with the ship-to party's, so the pincode
                            // checks below test the ship-to pincode.
                            GetHaste_Detail(ref ObjFilter);

                            if (ObjFilter.CustPincode == "")
                            {
                                MessageBox.Show("Add Pincode for " + ObjFilter.HasteName, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                continue;
                            }

                            if (ObjFilter.CustPincode.Length != 6)
                            {
                                MessageBox.Show("invalid Pincode for " + ObjFilter.HasteName, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                continue;
                            }


                            // Set only after both ship-to pincode checks pass.
                            ObjFilter.TransactionType = "2";
                        }
                        else
                        {
                            // Declining the ship-to bill leads to a second question; answering No
                            // there skips the invoice.
                            sMsg = "Do you want to generate " + Environment.NewLine;

                            sMsg = sMsg + "A Regular  EwayBill for " + Environment.NewLine;
                            sMsg = sMsg + "Bill no " + ObjFilter.InvoiceNo + " ??" + Environment.NewLine;
                            if (MessageBox.Show(sMsg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            {
                                continue;
                            }

                        }
                    }
                    else
                    {
                        if (ObjFilter.CustPincode == "")
                        {
                            MessageBox.Show("Add Pincode for " + ObjFilter.CustomerName, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            continue;
                        }

                        // The pincode must be exactly 6 characters, so "12345" is rejected.
                        if (ObjFilter.CustPincode.Length != 6)
                        {
                            MessageBox.Show("invalid Pincode for " + ObjFilter.CustomerName, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            continue;
                        }

                    }



                    ObjFilter.RndAmt = Convert.ToDouble(dt1.Rows[i]["IM_RndOff"].ToString());
                    ObjFilter.GNetAmt = Convert.ToDouble(dt1.Rows[i]["IM_GNetAmt"].ToString());
                    ObjFilter.TaxableValue = Convert.ToDouble(dt1.Rows[i]["IM_GTaxable"].ToString());


                    ObjFilter.CGSTValue = Convert.ToDouble(dt1.Rows[i]["IM_GCGST"].ToString());
                    ObjFilter.SGSTValue = Convert.ToDouble(dt1.Rows[i]["IM_GSGST"].ToString());
                    ObjFilter.IGSTValue = Convert.ToDouble(dt1.Rows[i]["IM_GIGST"].ToString());
                    ObjFilter.CessValue = Convert.ToDouble(dt1.Rows[i]["IM_CessAmt"].ToString());

                    ObjFilter.BillAmt = Convert.ToDouble(dt1.Rows[i]["IM_BillAmt"].ToString());
                    // Freight is optional; when the column is empty, the field keeps the Filter's
                    // default.
                    if (dt1.Rows[i]["IM_Charges01Amt"] != null && dt1.Rows[i]["IM_Charges01Amt"].ToString() != "")
                    {
                        ObjFilter.Freightcharges = Convert.ToDouble(dt1.Rows[i]["IM_Charges01Amt"].ToString());
                    }


                    ObjFilter.TransportName = dt1.Rows[i]["TransportName"].ToString();
                    ObjFilter.TransportGSTNo = dt1.Rows[i]["TransportGSTNo"].ToString();


                    // A transport name and GST number are required for every invoice, even though
                    // the join already demanded transport rows.
                    if (ObjFilter.TransportName == "")
                    {
                        MessageBox.Show("Add Transport name for bill no " + ObjFilter.InvoiceNo);
                        continue;
                    }


                    if (ObjFilter.TransportGSTNo == "")
                    {
                        MessageBox.Show("Add Transport GSTNumber  for bill no " + ObjFilter.InvoiceNo);
                        continue;
                    }



                    string JsonMasterData = "";

                    // Goods and service invoices use different header builders, and the item
                    // builder below follows the same choice.
                    if (ObjFilter.IsService == false)
                    {
                        JsonMasterData = get_data_master(ObjFilter);
                    }
                    else
                    {
                        JsonMasterData = get_data_master_einvoice(ObjFilter);

                    }


                    Str = Environment.NewLine ?? "";

                    // Item lines are grouped by HSN and rate type. Rows of 10 and 5 pieces under
                    // one HSN with type "P", plus 12.5 meters of type "M", give two lines: 15
                    // PIECES and 12.5 METERS.
                    Str = "  select HM_HSNCode,HM_Desc,IT_RateType,sum(IT_Pcs) TotalPcs,sum(IT_Mtrs) TotalMtrs, " + Environment.NewLine;
                    Str = Str + " sum(IT_TotalGSt) TotalGST,sum(IT_TaxablAmt) TotalTaxablAmt,sum(IT_SubTotal) SubTotal, " + Environment.NewLine;
                    Str = Str + " IT_CGSTPer CGSTPer,IT_SGSTPer SGSTPer,IT_IGSTPer IGSTPer,IT_CessPer CessPer ,   " + Environment.NewLine;
                    Str = Str + "   sum(IT_CGSTAmt) CGSTAmt,sum(IT_SGSTAmt) SGSTAmt,sum(IT_IGSTAmt) IGSTAmt,sum(IT_CessAmt) CessAmt  " + Environment.NewLine;
                    Str = Str + "   from invoice_transaction IT, g_hsn_master HM   " + Environment.NewLine;
                    Str = Str + "   where HM.HM_Id = IT.IT_HSnId    " + Environment.NewLine;
                    // BillNo comes from the numeric IM_Id column, so it is a plain number in the
                    // SQL.
                    Str = Str + "   and IT.IT_Id = " + BillNo + " group by  IT_HSnId,IT_RateType " + Environment.NewLine;



                    DataTable dt33 = new DataTable();

                    MySqlDataAdapter da33 = new MySqlDataAdapter(Str, this.cn);


                    da33.Fill(dt33);

                    for (int j = 0; j < dt33.Rows.Count; j++)
                    {
                        // No1 and srno are 1-based line numbers within this invoice.
                        ObjFilter.No1 = j + 1;

                        ObjFilter.HsnName = dt33.Rows[j]["HM_HSNCode"].ToString();
                        ObjFilter.ItemName = dt33.Rows[j]["HM_Desc"].ToString();
                        ObjFilter.ItemsDesc = dt33.Rows[j]["HM_Desc"].ToString();

                        // Any rate type other than "P" is treated as meters.
                        if (dt33.Rows[j]["IT_RateType"].ToString() == "P")
                        {
                            ObjFilter.Qty = Convert.ToDouble(dt33.Rows[j]["TotalPcs"].ToString());
                            ObjFilter.UnitName = "PIECES";
                        }
                        else
                        {
                            ObjFilter.Qty = Convert.ToDouble(dt33.Rows[j]["TotalMtrs"].ToString());
                            ObjFilter.UnitName = "METERS";
                        }

                        ObjFilter.CGSTRate = Convert.ToDouble(dt33.Rows[j]["CGSTPer"].ToString());
                        ObjFilter.SGSTRate = Convert.ToDouble(dt33.Rows[j]["SGSTPer"].ToString());
                        ObjFilter.IGSTRate = Convert.ToDouble(dt33.Rows[j]["IGSTPer"].ToString());
                        ObjFilter.CessRate = Convert.ToDouble(dt33.Rows[j]["CessPer"].ToString());

                        ObjFilter.TaxableTraValue = Convert.ToDouble(dt33.Rows[j]["TotalTaxablAmt"].ToString());
                        ObjFilter.IGSTTraValue = Convert.ToDouble(dt33.Rows[j]["IGSTAmt"].ToString());
                        ObjFilter.srno = j + 1;

                        if (ObjFilter.IsService == false)
                        {
                            // Each builder call receives the text so far and returns it with this
                            // line appended.
                            JsonMasterData = get_data_Transaction(ObjFilter, JsonMasterData);
                        }
                        else
                        {
                            JsonMasterData = get_data_Invoice_Transaction(ObjFilter, JsonMasterData, true);
                        }
                    }

                    // With an empty result nothing is trimmed, and only " ]}" is sent.
                    if (JsonMasterData.Length > 0)
                    {
                        // The longest run is replaced first, so "A/  B" becomes "A/\tB".
                        if (JsonMasterData.Contains("/ ") == true)
                        {
                            JsonMasterData = JsonMasterData.Replace("/   ", "/\t");
                            JsonMasterData = JsonMasterData.Replace("/  ", "/\t");
                            JsonMasterData = JsonMasterData.Replace("/ ", "/\t");
                        }

                        // The final character of the built text is dropped before " ]}" closes it,
                        // so whatever the last builder left at the end does not survive.
                        JsonMasterData = JsonMasterData.Substring(0, JsonMasterData.Length - 1);
                    }

                    JsonMasterData = JsonMasterData + " ]}";

                    // The JSON goes into a form body whose fields are split by &, so a raw & in a
                    // description would cut the json1 field short. "Nuts & Bolts" becomes "Nuts
                    // and Bolts".
                    JsonMasterData = JsonMasterData.Replace("&", "and");

                    // The token is fetched only when none is held yet or its expiry has passed.
                    // Get_Token may hand back a stored token with its own stored expiry.
                    if (Validaty <= DateTime.Now || Token == "")
                    {
                        Token = Get_Token(ref Validaty);

                        DateTime.Compare(Validaty, DateTime.Now);
                        // "N" and "0" from Get_Token end the whole batch, not just this invoice.
                        if (Token == "N")
                        {
                            MessageBox.Show("Your Demo for e-Invoice/e-Way bill has expired." + Environment.NewLine + " Please contact Weldano For Validating e-Invoice/e-Way generation.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return 0;
                        }
                        else if (Token == "0")
                        {
                            MessageBox.Show("Token not Generated.. invalid id and password" + Environment.NewLine + " Please contact Weldano For Validating e-Invoice/e-Way generation.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return 0;
                        }

                    }

                    // The exact JSON sent is kept in the invoice's log file.
                    oGlobal.objLog.WriteEwayLog(FileName, "Json : " + JsonMasterData);

                    // The JSON is appended unencoded, which is why & was replaced above; the
                    // invoice number is sent alongside it.
                    string senddata = "json1=" + JsonMasterData + "&aspid=" + oGlobal.TaxproaspId + "&asppassword=" + oGlobal.Taxproasppassword + "&gstno=" + oGlobal.GSTNo + "&gstid=" + oGlobal.GSTId +
                         "&gstpassword=" + oGlobal.GSTPassword + "&token=" + Token + "&invoiceno=" + ObjFilter.InvoiceNo;

                    // Api url start
                    string APIurl = oGlobal.WebURLWay + "ewaybillapi1.php";
                    // Api url end

                    string Response = webPostMethod(senddata, APIurl, "GENEWAYBILL","");

                    // The raw response is logged before it is parsed, so it is kept even if
                    // parsing throws.
                    oGlobal.objLog.WriteEwayLog(FileName, "Response : " + Response);

                    // The same status_cd "0" test as in Get_Token marks a rejected invoice. A
                    // message is shown and an error record is queued, and the loop goes on to the
                    // next invoice.
                    if (Response.Contains("\"status_cd\":\"0\"") == true)
                    {
                        string errStr = "Invoice no :" + ObjFilter.InvoiceNo + " is not done."+ Environment.NewLine;
                        // error_number turns the response into text that is added to the message
                        // and stored in the error record.
                        errStr += error_number(Response);
                       
                        MessageBox.Show(errStr, "Error", MessageBoxButtons.OK);
                       
                        server_error server_error = new server_error();
                        server_error.fromgstno__e_fromgstno = oGlobal.GSTNo;
                        server_error.fromname__e_fromname = oGlobal.CmpName;
                        server_error.togstno__e_togstno = ObjFilter.CustGstNo;
                        server_error.toname__e_toname = ObjFilter.CustomerName;
                        server_error.billno__e_billno = ObjFilter.InvoiceNo;
                        server_error.billdate__e_billdate = ObjFilter.FromDate;
                        server_error.entrydate__e_entrydate = DateTime.Now;
                        server_error.apierror__e_apierror = Response.ToString();
                        server_error.error__e_error = errStr;
                        server_error.type__e_type = "GENEWAYBILL";
                        // Errors are only queued here; they are saved after the loop, on a stop
                        // code, or in the catch.
                        Lstserver_error.Add(server_error);

                    }
                    else
                    {

                        // A response that is neither a failure nor contains ewayBillNo updates
                        // nothing, but it is still logged below with status "1".
                        if (Response.ToString().Contains("ewayBillNo") == true)
                        {
                            int Start = Response.IndexOf("ewayBillNo");
                            // Skips the 10 letters of "ewayBillNo" plus two more characters, to
                            // where the number is expected to start. For
                            // ...ewayBillNo":123456789012,... the text then begins at
                            // 123456789012.
                            string Strewaybillno = Response.Substring(Start + 12);

                            Start = Strewaybillno.IndexOf(",");
                            // The bill number is everything up to the next comma, so it must be
                            // unquoted in the response.
                            string ewaybillno = Strewaybillno.Substring(0, Start);

                            // Skips 17 characters from that comma, to where the date value is
                            // expected to begin.
                            Strewaybillno = Strewaybillno.Substring(Start + 17);

                            Start = Strewaybillno.IndexOf(",");
                            // Start - 1 drops the one character just before the next comma, such
                            // as a closing quote.
                            string strewaybilldate = Strewaybillno.Substring(0, Start - 1);
                            // An unparseable date throws here, after the bill was created but
                            // before the invoice row is updated; the catch then ends the batch.
                            DateTime ewaybilldate = Convert.ToDateTime(strewaybilldate);

                            cn = objCmp.ConnectForReader();
                            // Marks the invoice as done, increments IM_EwayCtr and stores the bill
                            // number, date, transaction type and full response.
                            Str = " Update invoice_master set IM_EwayStatus='A',IM_EwayTransactionType=@transactiontype,IM_EwayFlag='T',IM_EwayCtr = (IM_EwayCtr+1), IM_EwayBillNo = @ewaybillno,IM_EwayBillDate = @ewaybilldate,IM_EwayBillRemarks = @remarks where IM_Id = " + BillNo;

                            MySqlCommand cmd2 = new MySqlCommand(Str, cn);
                            cmd2.Parameters.AddWithValue("@transactiontype", ObjFilter.TransactionType);
                            cmd2.Parameters.AddWithValue("@ewaybillno", ewaybillno);
                            // The date is stored in MySQL's yyyy-MM-dd HH:mm:ss text form.
                            cmd2.Parameters.AddWithValue("@ewaybilldate", ewaybilldate.ToString("yyyy-MM-dd HH:mm:ss"));
                            cmd2.Parameters.AddWithValue("@remarks", Response);
                            cmd2.ExecuteNonQuery();

                            // Runs only when the account had no usable distance. It reads the
                            // API's reported distance and saves it, so the next bill finds a
                            // non-zero distance.
                            if (ObjFilter.Distance == 0)
                            {
                                if (Response.ToString().Contains("Distance between these two pincodes is") == true)
                                {
                                    string apiresponse = Response;
                                    double DistanceInDouble = 0;
                                    bool success = false;

                                    // The text is taken from the first "Distance" in the response
                                    // up to the next comma.
                                    int posi = apiresponse.IndexOf("Distance");
                                    string respo = apiresponse.Substring(posi);
                                    posi = respo.IndexOf(",");
                                    respo = respo.Substring(0, posi);
                                    // Only the last four characters before the comma are read.
                                    // "...pincodes is 123," gives " 123", which trims to 123, so
                                    // the value must fit in four characters.
                                    respo = respo.Substring(respo.Length - 4);
                                    respo = respo.Trim();

                                    success = double.TryParse(respo, out DistanceInDouble);
                                    // A failed parse leaves DistanceInDouble at 0, and nothing is
                                    // written.
                                    if (DistanceInDouble > 0)
                                    {
                                        // The distance goes to the ship-to account for a type "2"
                                        // bill and to the customer otherwise.
                                        Str = " Update account_detail set AD_Distance ='" + DistanceInDouble + "' where ad_Accid = " + (ObjFilter.TransactionType == "2" ? ObjFilter.HasteId : ObjFilter.CustId) + ";";
                                        cmd2 = new MySqlCommand(Str, cn);
                                        cmd2.ExecuteNonQuery();
                                    }



                                }
                            }
                        }
                    }
                    // Every invoice that reached the API gets one manager log entry, whatever the
                    // outcome.
                    server_manager server_manager = new server_manager();
                    server_manager.type__e_type = "GENEWAYBILL";
                    server_manager.entrydate__e_entrydate = DateTime.Now;
                    server_manager.apiresponse__e_apiresponse = Response;
                    server_manager.fromgstno__e_fromgstno = oGlobal.GSTNo;
                    server_manager.fromname__e_fromname = oGlobal.FormName;

                    if (Response.Contains("\"status_cd\":\"0\"") == true)
                    {
                        server_manager.status__e_status = "0";
                    }
                    else
                    {
                        server_manager.status__e_status = "1";
                    }

                    server_manager.action__e_action = "Generate E-way Bill";
                    server_manager.clientcode__e_clientcode = oGlobal.RegCode;
                    server_manager.clientid__e_clientid = oGlobal.RegId;
                    server_manager.clientname__e_clientname = oGlobal.RegName;
                    server_manager.custgstno__e_custgstno = ObjFilter.CustGstNo;
                    server_manager.custname__e_custname = ObjFilter.CustomerName;
                    server_manager.billno__e_billno = ObjFilter.InvoiceNo;
                    server_manager.billdate__e_billdate = ObjFilter.FromDate;
                    server_manager.billamt__e_billamt = ObjFilter.BillAmt;
                    server_manager.frompincode__e_frompincode = oGlobal.FormPincode;
                    server_manager.topincode__e_topincode = ObjFilter.CustPincode;
                    server_manager.distance__e_distance = ObjFilter.Distance;
                    Lstserver_manager.Add(server_manager);

                    // Any of these codes stops the rest of the batch: the queued logs are saved
                    // and 0 is returned without writing the End line.
                    if (Response.Contains("GSP752") == true || Response.Contains("GSP100") == true || Response.Contains("GSP101") == true || Response.Contains("GSP102") == true)
                    {
                        if (Lstserver_manager.Count > 0)
                        {
                            save_manager_new(Lstserver_manager);
                        }
                        if (Lstserver_error.Count > 0)
                        {
                            save_error_new(Lstserver_error);
                        }
                        return 0;
                    }

                    LogMessage = "End ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name;
                    oGlobal.objLog.WriteEwayLog(FileName, LogMessage);
                }

                // The logs are saved once, after the loop, or in the catch below on an exception.
                if (Lstserver_manager.Count > 0)
                {
                    save_manager_new(Lstserver_manager);
                }
                if (Lstserver_error.Count > 0)
                {
                    save_error_new(Lstserver_error);
                }
                // 1 is returned even when invoices were skipped or rejected; the per-invoice
                // messages and logs carry those outcomes.
                return 1;
            }
            catch (Exception Ex)
            {
                // FileName is still "" if the failure happened before the first invoice was read.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;

                // Write into Excpetion Log
                oGlobal.objLog.WriteEwayLog(FileName, "Err  : " + LogMessage);
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Entries queued before the exception are still saved.
                if (Lstserver_manager.Count > 0)
                {
                    save_manager_new(Lstserver_manager);
                }
                if (Lstserver_error.Count > 0)
                {
                    save_error_new(Lstserver_error);
                }
                return 0;
            }
        }

       

    }
}
