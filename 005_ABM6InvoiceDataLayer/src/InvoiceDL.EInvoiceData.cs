/*
 * Builds the e-invoice request JSON by hand, fetches or reuses a portal access token, and cancels
 * a bill in the database. get_data_master_einvoice writes the transaction, document, seller,
 * buyer, dispatch, ship-to, value and optional e-way-bill sections, then leaves the ItemList array
 * open. get_data_Invoice_Transaction is then called once per item to append one item object, and
 * the caller closes the array and the outer object. Get_Token_Einvoice reads a still-valid token
 * from z_einvoice_token or posts credentials to the portal, stores the new token and logs the
 * call. Cancel_Bill flags the invoice as cancelled and deletes its vouchers, references and stock
 * rows. The methods share the cn connection field and the oGlobal settings, and the JSON builder
 * writes its cleaned company and customer text back into oGlobal and objfilter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ABM6_Invoice.DataLayer;
using System.Data.SqlClient;
using System.Windows.Forms;
using ABM6_Item.DataLayer;
using MySql.Data.MySqlClient;
using System.Text.RegularExpressions;
using System.Globalization;




#region Company - Invoice DAta Layer
namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {


        #region get_data_master_einvoice 

        /// <summary>
        /// Builds the opening of the e-invoice JSON by string concatenation up to the open ItemList
        /// array; get_data_Invoice_Transaction appends the items, and the caller must close the
        /// array and the object. Buyer and ship-to names and addresses are JSON-escaped; other
        /// values are not, so only the cleanup below keeps quotes and line breaks in check.
        /// </summary>
        public string get_data_master_einvoice(ABM6_Voucher.Defination.Filter objfilter)
        {

            // Each member is put on its own line with Environment.NewLine; the line breaks are
            // only whitespace between tokens and do not change what the JSON means.
            string json = "{" + Environment.NewLine;
            json = json + "\"Version\":\"1.1\"," + Environment.NewLine;
            json = json + "\"TranDtls\":{" + Environment.NewLine;
            json = json + "\"TaxSch\":\"GST\"," + Environment.NewLine;
            json = json + "\"SupTyp\":\"B2B\"," + Environment.NewLine;
            // ReverseCharge is placed between quotes exactly as the caller supplies it; nothing
            // here checks or maps its value.
            json = json + "\"RegRev\":\"" + objfilter.ReverseCharge + "\"," + Environment.NewLine;


            // EcmGstin is written as the JSON literal null, not as a quoted string.
            json = json + "\"EcmGstin\":null," + Environment.NewLine;
            // This is the last member of TranDtls, so it has no trailing comma; a member added
            // after it needs a comma on this line.
            json = json + "\"IgstOnIntra\":\"N\"" + Environment.NewLine;
            json = json + "}," + Environment.NewLine;

            json = json + "\"DocDtls\":{" + Environment.NewLine;
            json = json + "\"Typ\":\"INV\"," + Environment.NewLine;
            json = json + "\"No\":\"" + objfilter.InvoiceNo + "\"," + Environment.NewLine;
            // The invariant culture keeps the separator as '/' in day/month/year order whatever
            // the machine's regional settings are.
            json = json + "\"Dt\":\"" + objfilter.FromDate.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture)+ "\"" + Environment.NewLine;
            json = json + "}," + Environment.NewLine;

            #region Seller
            json = json + "\"SellerDtls\":{" + Environment.NewLine;
            json = json + "\"Gstin\":\"" + oGlobal.GSTNo.ToUpper() + "\"," + Environment.NewLine;

            // The replacement is written back into oGlobal.FormName, so it stays for later calls,
            // the dispatch block below and the server-manager log in Get_Token_Einvoice; for
            // example "A & B" becomes "A and B".
            oGlobal.FormName = Regex.Replace(oGlobal.FormName.Trim(), @"&", "and");
            json = json + "\"LglNm\":\"" + oGlobal.FormName + "\"," + Environment.NewLine;
            json = json + "\"TrdNm\":\"" + oGlobal.FormName + "\"," + Environment.NewLine;

            // An address line is left out when it is blank. Every optional member ends with a
            // comma because Pin always comes last and closes the block.
            if (oGlobal.FormAdd1.Trim() != "")
            {
                // Tabs, carriage returns and line feeds are removed without putting a space in
                // their place, so "Line1\r\nLine2" becomes "Line1Line2".
                if (oGlobal.FormAdd1.Contains("\n")) { oGlobal.FormAdd1 = Regex.Replace(oGlobal.FormAdd1.Trim(), @"\t|\n|\r", ""); }
                oGlobal.FormAdd1 = Regex.Replace(oGlobal.FormAdd1.Trim(), @"&", "and");
                json = json + "\"Addr1\":\"" + oGlobal.FormAdd1.Trim() + "\"," + Environment.NewLine;
            }
            if (oGlobal.FormAdd2.Trim() != "")
            {
                if (oGlobal.FormAdd2.Contains("\n")) { oGlobal.FormAdd2 = Regex.Replace(oGlobal.FormAdd2.Trim(), @"\t|\n|\r", ""); }
                oGlobal.FormAdd2 = Regex.Replace(oGlobal.FormAdd2.Trim(), @"&", "and");
                json = json + "\"Addr2\":\"" + oGlobal.FormAdd2.Trim() + "\"," + Environment.NewLine;
            }
            // Unlike the buyer's city, Loc and Stcd are always written here, even when they are
            // empty.
            json = json + "\"Loc\":\"" + oGlobal.FormCity + "\"," + Environment.NewLine;
            json = json + "\"Stcd\":\"" + oGlobal.FormStateCode + "\"," + Environment.NewLine;

            if (oGlobal.CompanyPhoneNo != "")
            {
                json = json + "\"Ph\":\"" + oGlobal.CompanyPhoneNo + "\"," + Environment.NewLine;
            }
            if (oGlobal.CompanyEmail != "")
            {
                json = json + "\"Em\":\"" + oGlobal.CompanyEmail + "\"," + Environment.NewLine;
            }
            // Pin is written without quotes as a JSON number, so FormPincode must hold only digits
            // for the output to stay valid JSON.
            json = json + "\"Pin\":" + oGlobal.FormPincode + Environment.NewLine;

            json = json + "}," + Environment.NewLine;
            #endregion

            #region Buyer
            json = json + "\"BuyerDtls\":{" + Environment.NewLine;
            json = json + "\"Gstin\":\"" + objfilter.CustGstNo.ToUpper() + "\"," + Environment.NewLine;

            // The same ampersand replacement as for the seller, but it writes the result back into
            // objfilter.CustomerName.
            objfilter.CustomerName = Regex.Replace(objfilter.CustomerName.Trim(), @"&", "and");
            json = json + "\"LglNm\":\"" + JsonText(objfilter.CustomerName) + "\"," + Environment.NewLine;
            json = json + "\"TrdNm\":\"" + JsonText(objfilter.CustomerName) + "\"," + Environment.NewLine;
            // Pos and Stcd both take CustStateCode, so the two always carry the same value.
            json = json + "\"Pos\":\"" + objfilter.CustStateCode + "\"," + Environment.NewLine;
            if (objfilter.CustAdd1.Trim() != "")
            {
                if (objfilter.CustAdd1.Contains("\n")) { objfilter.CustAdd1 = Regex.Replace(objfilter.CustAdd1.Trim(), @"\t|\n|\r", ""); }
                objfilter.CustAdd1 = Regex.Replace(objfilter.CustAdd1.Trim(), @"&", "and");
                json = json + "\"Addr1\":\"" + JsonText(objfilter.CustAdd1.Trim()) + "\"," + Environment.NewLine;
            }
            if (objfilter.CustAdd2.Trim() != "")
            {
                if (objfilter.CustAdd2.Contains("\n")) { objfilter.CustAdd2 = Regex.Replace(objfilter.CustAdd2.Trim(), @"\t|\n|\r", ""); }
                objfilter.CustAdd2 = Regex.Replace(objfilter.CustAdd2.Trim(), @"&", "and");
                json = json + "\"Addr2\":\"" + JsonText(objfilter.CustAdd2.Trim()) + "\"," + Environment.NewLine;
            }

            // The buyer's Loc is left out entirely when CustCity is empty, while the seller's Loc
            // is always present.
            if (objfilter.CustCity != "")
            {
                json = json + "\"Loc\":\"" + objfilter.CustCity + "\"," + Environment.NewLine;
            }
            json = json + "\"Stcd\":\"" + objfilter.CustStateCode + "\"," + Environment.NewLine;
            if (objfilter.CustMobileNo != "")
            {
                json = json + "\"Ph\":\"" + objfilter.CustMobileNo + "\"," + Environment.NewLine;
            }
            if (objfilter.CustEmail != "")
            {
                json = json + "\"Em\":\"" + objfilter.CustEmail + "\"," + Environment.NewLine;
            }
            // Pin is unquoted and is the last member of BuyerDtls, so it has no comma.
            json = json + "\"Pin\":" + objfilter.CustPincode + Environment.NewLine;


            json = json + "}," + Environment.NewLine;

            #endregion

            #region Dispatch Details
            json = json + "\"DispDtls\":{" + Environment.NewLine;

            // The dispatch block reuses the seller's name and address. The seller block has
            // already trimmed these values, stripped their line breaks and replaced '&', so
            // repeating the cleanup below has no further effect.
            json = json + "\"Nm\":\"" + oGlobal.FormName + "\"," + Environment.NewLine;
            if (oGlobal.FormAdd1.Trim() != "")
            {
                if (oGlobal.FormAdd1.Contains("\n")) { oGlobal.FormAdd1 = Regex.Replace(oGlobal.FormAdd1.Trim(), @"\t|\n|\r", ""); }
                oGlobal.FormAdd1 = Regex.Replace(oGlobal.FormAdd1.Trim(), @"&", "and");
                json = json + "\"Addr1\":\"" + oGlobal.FormAdd1.Trim() + "\"," + Environment.NewLine;
            }
            if (oGlobal.FormAdd2.Trim() != "")
            {
                if (oGlobal.FormAdd2.Contains("\n")) { oGlobal.FormAdd2 = Regex.Replace(oGlobal.FormAdd2.Trim(), @"\t|\n|\r", ""); }
                oGlobal.FormAdd2 = Regex.Replace(oGlobal.FormAdd2.Trim(), @"&", "and");
                json = json + "\"Addr2\":\"" + oGlobal.FormAdd2.Trim() + "\"," + Environment.NewLine;
            }
            json = json + "\"Loc\":\"" + oGlobal.FormCity + "\"," + Environment.NewLine;
            // Here Pin is not the last member, so it takes a comma, and Stcd closes the block
            // instead.
            json = json + "\"Pin\":" + oGlobal.FormPincode + "," + Environment.NewLine;
            json = json + "\"Stcd\":\"" + oGlobal.FormStateCode + "\"" + Environment.NewLine;


            json = json + "}," + Environment.NewLine;
            #endregion

            #region Ship
            json = json + "\"ShipDtls\":{" + Environment.NewLine;
            // Ship-to details come from the Haste fields of the filter, and the GSTIN is
            // uppercased just as it is for the buyer.
            json = json + "\"Gstin\":\"" + objfilter.HasteGstNo.ToUpper() + "\"," + Environment.NewLine;

            objfilter.HasteName = Regex.Replace(objfilter.HasteName.Trim(), @"&", "and");
            json = json + "\"LglNm\":\"" + JsonText(objfilter.HasteName) + "\"," + Environment.NewLine;
            json = json + "\"TrdNm\":\"" + JsonText(objfilter.HasteName) + "\"," + Environment.NewLine;
            if (objfilter.HasteAdd1.Trim() != "")
            {
                if (objfilter.HasteAdd1.Contains("\n")) { objfilter.HasteAdd1 = Regex.Replace(objfilter.HasteAdd1.Trim(), @"\t|\n|\r", ""); }
                objfilter.HasteAdd1 = Regex.Replace(objfilter.HasteAdd1.Trim(), @"&", "and");
                json = json + "\"Addr1\":\"" + JsonText(objfilter.HasteAdd1.Trim()) + "\"," + Environment.NewLine;
            }
            if (objfilter.HasteAdd2.Trim() != "")
            {
                if (objfilter.HasteAdd2.Contains("\n")) { objfilter.HasteAdd2 = Regex.Replace(objfilter.HasteAdd2.Trim(), @"\t|\n|\r", ""); }
                objfilter.HasteAdd2 = Regex.Replace(objfilter.HasteAdd2.Trim(), @"&", "and");
                json = json + "\"Addr2\":\"" + JsonText(objfilter.HasteAdd2.Trim()) + "\"," + Environment.NewLine;
            }
            // Loc is always written for ship-to, even when HasteCity is blank.
            json = json + "\"Loc\":\"" + objfilter.HasteCity + "\"," + Environment.NewLine;
            json = json + "\"Pin\":" + objfilter.HastePincode + "," + Environment.NewLine;
            json = json + "\"Stcd\":\"" + objfilter.HasteStateCode + "\"" + Environment.NewLine;

            json = json + "}," + Environment.NewLine;
            #endregion

            #region Value Details
            json = json + "\"ValDtls\":{" + Environment.NewLine;
            // All value-detail amounts are written unquoted as JSON numbers.
            json = json + "\"AssVal\":" + objfilter.TaxableValue + "," + Environment.NewLine;
            json = json + "\"CgstVal\":" + objfilter.CGSTValue + "," + Environment.NewLine;
            json = json + "\"SgstVal\":" + objfilter.SGSTValue + "," + Environment.NewLine;
            json = json + "\"IgstVal\":" + objfilter.IGSTValue + "," + Environment.NewLine;
            json = json + "\"CesVal\":" + objfilter.CessValue + "," + Environment.NewLine;
            // StCesVal and Discount are fixed at 0 whatever the invoice holds.
            json = json + "\"StCesVal\":0," + Environment.NewLine;
            json = json + "\"Discount\":0," + Environment.NewLine;
            // The parentheses make the numeric sum happen before string concatenation. For
            // example, TCS 18 and freight 100 give 118; without them the text would read "18100".
            json = json + "\"OthChrg\":" + (objfilter.TCSValue + objfilter.Freightcharges) + "," + Environment.NewLine;
            json = json + "\"RndOffAmt\":" + objfilter.RndAmt + "," + Environment.NewLine;
            json = json + "\"TotInvVal\":" + objfilter.BillAmt + "," + Environment.NewLine;
            // TotInvValFc repeats BillAmt. It is the last member, so it has no comma.
            json = json + "\"TotInvValFc\":" + objfilter.BillAmt +Environment.NewLine;
            json = json + "}," + Environment.NewLine;
            #endregion

            #region EWayBill
            // The EwbDtls block is written only when TransportGSTNo is exactly 15 characters long;
            // with any other length the whole block is skipped.
            if (objfilter.TransportGSTNo.Length == 15)
            {
                json = json + "\"EwbDtls\":{" + Environment.NewLine;
                json = json + "\"TransId\":\"" + objfilter.TransportGSTNo.ToUpper() + "\"," + Environment.NewLine;
                json = json + "\"TransName\":\"" + objfilter.TransportName + "\"," + Environment.NewLine;
                json = json + "\"Distance\":" + objfilter.Distance + "," + Environment.NewLine;
                // The vehicle type "R" and transport mode "1" are fixed values for every invoice.
                json = json + "\"VehType\":\"R\"," + Environment.NewLine;
                json = json + "\"TransMode\":\"1\"" + Environment.NewLine;
                json = json + "}," + Environment.NewLine;
            }
            #endregion

            // The array is left open with no item and no line break; each item appended later
            // begins with "{" or ",{".
            json = json + "\"ItemList\":[";

            return json;

        }
        #endregion

        #region get_data_Invoice_Transaction
        /// <summary>
        /// Appends one item object to the passed JSON and returns the longer string. Only srno 1
        /// gets no leading comma, so items must be numbered from 1 in call order; for example,
        /// calls with srno 1, 2 and 3 add "{…}", ",{…}" and ",{…}".
        /// </summary>
        public string get_data_Invoice_Transaction(ABM6_Voucher.Defination.Filter objfilter, string json, bool isservice)
        {


            if (objfilter.srno == 1)
            {
                json = json + "{" + Environment.NewLine;
            }
            else
            {
                json = json + ",{" + Environment.NewLine;

            }

            // SlNo is written as a quoted string, while Qty and the amounts below are unquoted
            // numbers.
            json = json + "\"SlNo\":\"" + objfilter.srno + "\"," + Environment.NewLine;
            json = json + "\"productName\":\"" + JsonText(objfilter.ItemName) + "\"," + Environment.NewLine;
            //for Service Item
            if (isservice == true)
            {
                json = json + "\"IsServc\":\"Y\"," + Environment.NewLine;

            }
            else
            {
                json = json + "\"IsServc\":\"N\"," + Environment.NewLine;

            }
            json = json + "\"HsnCd\":\"" + objfilter.HsnName + "\"," + Environment.NewLine;
            json = json + "\"Qty\":" + objfilter.Qty + "," + Environment.NewLine;
            json = json + "\"UnitPrice\":" + objfilter.Rate + "," + Environment.NewLine;
            json = json + "\"FreeQty\":0," + Environment.NewLine;
            json = json + "\"Unit\":\"" + objfilter.UnitName + "\"," + Environment.NewLine;
            json = json + "\"cgstRate\":" + objfilter.CGSTRate + "," + Environment.NewLine;
            json = json + "\"sgstRate\":" + objfilter.SGSTRate + "," + Environment.NewLine;
            json = json + "\"igstRate\":" + objfilter.IGSTRate + "," + Environment.NewLine;
            json = json + "\"CesRt\":" + objfilter.CessRate + "," + Environment.NewLine;
            json = json + "\"CgstAmt\":" + objfilter.CGSTTraValue + "," + Environment.NewLine;
            json = json + "\"SgstAmt\":" + objfilter.SGSTTraValue + "," + Environment.NewLine;
            json = json + "\"IgstAmt\":" + objfilter.IGSTTraValue + "," + Environment.NewLine;
            json = json + "\"CesAmt\":" + objfilter.CessTraValue + "," + Environment.NewLine;
            // GstRt is the sum of the three rates; for example CGST 9 + SGST 9 + IGST 0 = 18. The
            // parentheses keep the addition numeric.
            json = json + "\"GstRt\":" + (objfilter.CGSTRate + objfilter.SGSTRate + objfilter.IGSTRate) + "," + Environment.NewLine;
            json = json + "\"TotAmt\":" + objfilter.TotalTraValue + "," + Environment.NewLine;
            json = json + "\"Discount\":" + objfilter.ItemDiscount + "," + Environment.NewLine;
            json = json + "\"AssAmt\":" + objfilter.TaxableTraValue + "," + Environment.NewLine;

            // TotItemVal is the last member, so it has no comma; the next line closes the item
            // object.
            json = json + "\"TotItemVal\":" + objfilter.ItemValue + Environment.NewLine;

            json = json + " }" + Environment.NewLine;

            return json;
        }
        #endregion

        #region  Token Generation Version

        /// <summary>
        /// Returns a portal access token, reusing a cached one while it is valid. On a new fetch it
        /// saves the token, logs the call through the server manager and returns the token, or "0" on
        /// portal failure or any error.
        /// </summary>
        public string Get_Token_Einvoice(ref DateTime Validaty)
        {
            try
            {
                List<ABM6_Account.Defination.server_manager> sm_list = new List<ABM6_Account.Defination.server_manager>();
                // objCmp.ConnectForReader puts its connection into the shared cn field, which the
                // query below uses.
                cn = objCmp.ConnectForReader(0);
                string Token = "";
                string currentdate = DateTime.Now.ToString("yyyy-MM-dd H:mm:ss");
                // Only a token whose stored validity is later than the current time qualifies, and
                // the highest e_id is taken first.
                string mquery = " select * from z_einvoice_token where e_validity > '" + currentdate + "' order by e_id desc limit 1" + Environment.NewLine;
                MySqlCommand cmdmquery = new MySqlCommand(mquery, cn);
                MySqlDataReader mdr = cmdmquery.ExecuteReader();
                // The query is limited to one row, so the loop runs at most once; here Validaty is
                // changed only when a cached token is found, and a new fetch sets it below.
                while (mdr.Read())
                {
                    Token = mdr["e_token"].ToString();
                    Validaty = Convert.ToDateTime(mdr["e_validity"].ToString());
                }
                mdr.Close();
                // An empty Token means no cached row matched, so a new token has to be fetched.
                if (Token.Length == 0)
                {
                    // "N" (e-invoice not enabled for the company) goes straight back to the
                    // caller, which stops the batch; no token is asked for.
                    Token = validate_ewaybill();
                    // Any result of validate_ewaybill other than "N" is discarded, because both
                    // branches below assign Token again.
                    if (Token == "N")
                    {
                        return Token;
                    }
                    // The credentials come from oGlobal and are sent as a form body to the
                    // configured web URL plus the script name.
                    string p_data = "aspid=" + oGlobal.TaxproaspId + "&asppassword=" + oGlobal.Taxproasppassword + "&gstno=" + oGlobal.GSTNo + "&user_name=" + oGlobal.GSTId + "&eInvPwd=" + oGlobal.GSTPassword;
                    string _url = oGlobal.WebURLWay + "einvautapi1.php";
                    string requestString = webPostMethod(p_data, _url, "ACCESSTOKEN", "");
                    // A status_cd of "0" in the response counts as failure, and the caller gets
                    // "0", the same value the catch block returns.
                    if (requestString.Contains("\"status_cd\":\"0\""))
                    {
                        Token = "0";
                    }
                    else
                    {
                        //Gets the Request String
                        int index = requestString.IndexOf("\"AuthToken\"");
                        // Finds the closing quote of the token value; it assumes another field
                        // follows AuthToken, so a response where AuthToken is the last field makes
                        // IndexOf return -1 and Substring throws, which the catch turns into a
                        // returned "0".
                        int lastcoma = requestString.IndexOf("\",\"", index);
                        // The offset 13 is the 11 characters of "\"AuthToken\"" plus the colon and
                        // the opening quote, so the substring starts at the first character of the
                        // token and runs up to the closing quote.
                        Token = requestString.Substring(index + 13, lastcoma - index - 13);

                        //Gets the Token Expiry

                        index = requestString.IndexOf("\"TokenExpiry\"");
                        currentdate = DateTime.Now.AddMinutes(360).ToString("yyyy-MM-dd H:mm:ss");
                        // The offset 15 is the 13 characters of "\"TokenExpiry\"" plus the colon
                        // and the quote. The 19 characters taken match a timestamp laid out as
                        // "yyyy-MM-dd HH:mm:ss".
                        currentdate = requestString.Substring(index + 15, 19);

                        //Saving to Table
                        cn = objCmp.ConnectForReader(1);
                        mquery = " INSERT INTO  z_einvoice_token (e_token,e_validity,e_remarks) VALUES (@Token,@Validity,@Remarks); " + Environment.NewLine;
                        cmdmquery = new MySqlCommand(mquery, cn);
                        cmdmquery.Parameters.AddWithValue("@Token", Token);
                        cmdmquery.Parameters.AddWithValue("@Validity", currentdate);
                        // The full portal response is kept as the remark on the stored token row.
                        cmdmquery.Parameters.AddWithValue("@Remarks", requestString);
                        cmdmquery.ExecuteNonQuery();
                        // The caller's Validaty becomes the expiry the portal reported, parsed
                        // with the invariant culture.
                        Validaty = Convert.ToDateTime(currentdate, CultureInfo.InvariantCulture);
                    }
                    //Server Manager

                    ABM6_Account.Defination.server_manager sm = new ABM6_Account.Defination.server_manager();
                    sm.type__e_type = "ACCESSTOKEN";
                    sm.entrydate__e_entrydate = System.DateTime.Now;
                    sm.apiresponse__e_apiresponse = requestString;
                    sm.fromgstno__e_fromgstno = oGlobal.GSTNo;
                    sm.fromname__e_fromname = oGlobal.FormName;


                    if (requestString.Contains("\"status_cd\":\"0\""))
                    {
                        // Mirrors the failure check above: "0" for a failed response, "1"
                        // otherwise.
                        sm.status__e_status = "0";
                    }
                    else
                    {
                        sm.status__e_status = "1";
                    }

                    sm.action__e_action = "Access Token Invoice";
                    sm.clientcode__e_clientcode = oGlobal.RegCode;

                    sm.clientid__e_clientid = oGlobal.RegId;
                    sm.clientname__e_clientname = oGlobal.RegName;
                    // The customer, bill and pincode fields are blank or zero because a token call
                    // belongs to no invoice.
                    sm.custgstno__e_custgstno = "";
                    sm.custname__e_custname = "";
                    sm.billno__e_billno = "";
                    sm.billdate__e_billdate = System.DateTime.Now;
                    sm.billamt__e_billamt = 0;
                    sm.frompincode__e_frompincode = "";
                    sm.topincode__e_topincode = "";
                    sm.distance__e_distance = 0;
                    sm_list.Add(sm);

                }
                // This runs on both paths, and it receives an empty list when a cached token was
                // reused.
                save_manager_new(sm_list);


                return Token;
            }
            catch (Exception xx)
            {
                // Every exception, including a parse failure or a database error, gives the same
                // "0" as a portal rejection.
                return "0";
            }
        }
        #endregion  

        /// <summary>
        /// Runs four statements as one command: it flags the invoice_master row as cancelled and
        /// deletes the matching voucher, reference and stock rows. It returns 1 when the command
        /// completes, or 0 after showing and logging the error.
        /// </summary>
        public int Cancel_Bill(string StrIds, string EntryType)
        {
            string stritem = "";
            MySqlCommand cmditem;
            try
            {
                cn = objCmp.ConnectForReader(0);
                stritem = "";

                // The invoice row is kept and only flagged, and it is matched by IM_Id alone. The
                // rows deleted after it are matched by both the id and the entry type.
                stritem = " update invoice_master set IM_Cancelled = 'Y' where IM_Id = @Id;";
                stritem = stritem + " delete from vouchers where V_Id = @Id and V_EntryType = @EntryType;";
                stritem = stritem + " delete from reference where R_Id = @Id and R_Type = @EntryType;";
                stritem = stritem + " delete from stock_master where S_Id = @Id and S_VoucherType = @EntryType;";
                cmditem = new MySqlCommand(stritem, cn);
                // StrIds is bound whole as a single parameter value, and the same @Id is used in
                // all four statements.
                cmditem.Parameters.AddWithValue("@Id", StrIds);
                cmditem.Parameters.AddWithValue("@EntryType", EntryType);
                cmditem.ExecuteNonQuery();
                // The result is 1 even when no row matched, because the number of affected rows is
                // not checked.
                return 1;
            }
            catch (Exception ex)
            {
                // The message combines the class name, the method name, the exception text and its
                // source; it is shown in a message box and then written to the exception log.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
    }
}
#endregion
