/*
 * Builds an e-invoice request body as hand-assembled JSON text, in two stages.
 * get_data_master_einvoicer writes the header: transaction and document details, seller, buyer,
 * dispatch and ship-to parties, totals and, when a 15-character transporter GSTIN is given, the
 * e-way bill block. It returns the text left open just after "ItemList":[.
 * get_data_Invoicer_Transaction is then called once per item, with serial numbers counting up from
 * 1, and each call gives back the text it received plus one more item object. Values come from a
 * shared Filter object, and the header method also reads company fields on oGlobal and rewrites
 * them in place.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data.OleDb;
using LorraTor;
using ABM6_Account;
using ABM6_Voucher;
using System.Windows.Forms;
using ABM6_Voucher.Defination;
using ABM6_Item;
using System.Text.RegularExpressions;

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        #region Global Variables
        #endregion

        #region get_data

        /// <summary>
        /// builds the document header JSON for the e-invoice API
        /// </summary>
        /// <param name="objfilter"></param>
        /// <returns></returns>
        public string get_data_master_einvoicer(ABM6_Voucher.Defination.Filter objfilter)
        {

            // Each string value is placed between quotes exactly as it stands after the
            // replacements below, while numbers are written unquoted through their default
            // ToString form, each member followed by a line break.
            string data = "{" + System.Environment.NewLine;
            data = data + "\"Version\":\"1.1\"," + System.Environment.NewLine;
            data = data + "\"TranDtls\":{" + System.Environment.NewLine;
            data = data + "\"TaxSch\":\"GST\"," + System.Environment.NewLine;
            data = data + "\"SupTyp\":\"B2B\"," + System.Environment.NewLine;
            // ReverseCharge is written in quotes as it stands, with no mapping from another type,
            // so its string form is exactly what appears in RegRev.
            data = data + "\"RegRev\":\"" + objfilter.ReverseCharge + "\"," + System.Environment.NewLine;
            data = data + "\"EcmGstin\":null," + System.Environment.NewLine;
            data = data + "\"IgstOnIntra\":\"N\"" + System.Environment.NewLine;
            data = data + "}," + System.Environment.NewLine;
            data = data + "\"DocDtls\":{" + System.Environment.NewLine;
            data = data + "\"Typ\":\"DBN\"," + System.Environment.NewLine;
            data = data + "\"No\":\"" + objfilter.InvoiceNo + "\"," + System.Environment.NewLine;
            // ToShortDateString follows the current culture's short date pattern, so the date text
            // depends on the machine's regional settings.
            data = data + "\"Dt\":\"" + objfilter.FromDate.ToShortDateString() + "\"" + System.Environment.NewLine;
            data = data + "}," + System.Environment.NewLine;
            data = data + "\"SellerDtls\":{" + System.Environment.NewLine;
            // The GSTIN is upper-cased. ToUpper here and the Trim calls below throw if their field
            // is null, so these properties must be set, though empty strings are allowed.
            data = data + "\"Gstin\":\"" + oGlobal.GSTNo.ToUpper() + "\"," + System.Environment.NewLine;
            // Every name and address line gets "&" replaced by "and", and the result is stored
            // back into the source field, so this method permanently changes oGlobal and objfilter
            // for any later code; for example "Shah & Sons " becomes "Shah and Sons".
            oGlobal.FormName = System.Text.RegularExpressions.Regex.Replace(oGlobal.FormName.Trim(), @"&", @"and");
            data = data + "\"LglNm\":\"" + oGlobal.FormName + "\"," + System.Environment.NewLine;
            data = data + "\"TrdNm\":\"" + oGlobal.FormName + "\"," + System.Environment.NewLine;
            // Addr1 and Addr2 are left out entirely when blank after trimming, rather than written
            // as empty strings.
            if (oGlobal.FormAdd1.Trim() != "")
            {
                // Tabs and carriage returns are stripped only when the text also holds a line
                // feed; "Road\r\nMarket" becomes "RoadMarket", with no space between the joined
                // lines.
                if (oGlobal.FormAdd1.Contains("\n"))
                {
                    oGlobal.FormAdd1 = System.Text.RegularExpressions.Regex.Replace(oGlobal.FormAdd1.Trim(), @"\t|\n|\r", "");
                }
                oGlobal.FormAdd1 = System.Text.RegularExpressions.Regex.Replace(oGlobal.FormAdd1.Trim(), @"&", @"and");
                data = data + "\"Addr1\":\"" + oGlobal.FormAdd1.Trim() + "\"," + System.Environment.NewLine;
            }
            if (oGlobal.FormAdd2.Trim() != "")
            {
                if (oGlobal.FormAdd2.Contains("\n"))
                {
                    oGlobal.FormAdd2 = System.Text.RegularExpressions.Regex.Replace(oGlobal.FormAdd2.Trim(), @"\t|\n|\r", "");
                }
                oGlobal.FormAdd2 = System.Text.RegularExpressions.Regex.Replace(oGlobal.FormAdd2.Trim(), @"&", @"and");
                data = data + "\"Addr2\":\"" + oGlobal.FormAdd2.Trim() + "\"," + System.Environment.NewLine;
            }
            data = data + "\"Loc\":\"" + oGlobal.FormCity + "\"," + System.Environment.NewLine;
            data = data + "\"Stcd\":\"" + oGlobal.FormStateCode + "\"," + System.Environment.NewLine;
            // Phone and email are optional and each ends with a comma, which gives valid JSON only
            // because Pin is always written after them as the block's last member, with no
            // trailing comma.
            if (oGlobal.CompanyPhoneNo != "")
            {
                data = data + "\"Ph\":\"" + oGlobal.CompanyPhoneNo + "\"," + System.Environment.NewLine;
            }
            if (oGlobal.CompanyEmail != "")
            {
                data = data + "\"Em\":\"" + oGlobal.CompanyEmail + "\"," + System.Environment.NewLine;
            }
            // Pin is written unquoted, so FormPincode must render as a bare number; an empty value
            // would leave "Pin": with nothing after it.
            data = data + "\"Pin\":" + oGlobal.FormPincode + "" + System.Environment.NewLine;
            data = data + "}," + System.Environment.NewLine;
            data = data + "\"BuyerDtls\":{" + System.Environment.NewLine;
            // The buyer block uses CustStateCode for both Pos and Stcd, so the place of supply
            // written here is always the buyer's state.
            data = data + "\"Gstin\":\"" + objfilter.CustGstNo.ToUpper() + "\"," + System.Environment.NewLine;
            objfilter.CustomerName = System.Text.RegularExpressions.Regex.Replace(objfilter.CustomerName.Trim(), @"&", @"and");
            data = data + "\"LglNm\":\"" + objfilter.CustomerName + "\"," + System.Environment.NewLine;
            data = data + "\"TrdNm\":\"" + objfilter.CustomerName + "\"," + System.Environment.NewLine;
            data = data + "\"Pos\":\"" + objfilter.CustStateCode + "\"," + System.Environment.NewLine;
            if (objfilter.CustAdd1.Trim() != "")
            {
                if (objfilter.CustAdd1.Contains("\n"))
                {
                    objfilter.CustAdd1 = System.Text.RegularExpressions.Regex.Replace(objfilter.CustAdd1.Trim(), @"\t|\n|\r", "");
                }
                objfilter.CustAdd1 = System.Text.RegularExpressions.Regex.Replace(objfilter.CustAdd1.Trim(), @"&", @"and");
                data = data + "\"Addr1\":\"" + objfilter.CustAdd1.Trim() + "\"," + System.Environment.NewLine;
            }

            if (objfilter.CustAdd2.Trim() != "")
            {
                if (objfilter.CustAdd2.Contains("\n"))
                {
                    objfilter.CustAdd2 = System.Text.RegularExpressions.Regex.Replace(objfilter.CustAdd2.Trim(), @"\t|\n|\r", "");
                }
                objfilter.CustAdd2 = System.Text.RegularExpressions.Regex.Replace(objfilter.CustAdd2.Trim(), @"&", @"and");
                data = data + "\"Addr2\":\"" + objfilter.CustAdd2.Trim() + "\"," + System.Environment.NewLine;
            }
            // Unlike the seller block, the buyer's Loc member is left out when CustCity is empty.
            if (objfilter.CustCity != "")
            {
                data = data + "\"Loc\":\"" + objfilter.CustCity + "\"," + System.Environment.NewLine;
            }
            data = data + "\"Stcd\":\"" + objfilter.CustStateCode + "\"," + System.Environment.NewLine;
            if (objfilter.CustMobileNo != "")
            {
                data = data + "\"Ph\":\"" + objfilter.CustMobileNo + "\"," + System.Environment.NewLine;
            }
            if (objfilter.CustEmail != "")
            {
                data = data + "\"Em\":\"" + objfilter.CustEmail + "\"," + System.Environment.NewLine;
            }
            data = data + "\"Pin\":" + objfilter.CustPincode + "" + System.Environment.NewLine;
            data = data + "}," + System.Environment.NewLine;
            // The dispatch block reuses the company name and address. The cleanup repeated below
            // changes nothing, because the seller block has already stored the cleaned values back
            // into oGlobal under the same conditions.
            data = data + "\"DispDtls\":{" + System.Environment.NewLine;
            data = data + "\"Nm\":\"" + oGlobal.FormName + "\"," + System.Environment.NewLine;
            if (oGlobal.FormAdd1.Trim() != "")
            {
                if (oGlobal.FormAdd1.Contains("\n"))
                {
                    oGlobal.FormAdd1 = System.Text.RegularExpressions.Regex.Replace(oGlobal.FormAdd1.Trim(), @"\t|\n|\r", "");
                }
                oGlobal.FormAdd1 = System.Text.RegularExpressions.Regex.Replace(oGlobal.FormAdd1.Trim(), @"&", @"and");
                data = data + "\"Addr1\":\"" + oGlobal.FormAdd1.Trim() + "\"," + System.Environment.NewLine;
            }
            if (oGlobal.FormAdd2.Trim() != "")
            {
                if (oGlobal.FormAdd2.Contains("\n"))
                {
                    oGlobal.FormAdd2 = System.Text.RegularExpressions.Regex.Replace(oGlobal.FormAdd2.Trim(), @"\t|\n|\r", "");
                }
                oGlobal.FormAdd2 = System.Text.RegularExpressions.Regex.Replace(oGlobal.FormAdd2.Trim(), @"&", @"and");
                data = data + "\"Addr2\":\"" + oGlobal.FormAdd2.Trim() + "\"," + System.Environment.NewLine;
            }
            data = data + "\"Loc\":\"" + oGlobal.FormCity + "\"," + System.Environment.NewLine;
            // Here Pin is followed by Stcd, so Pin carries the comma and Stcd closes the block,
            // the reverse order of the seller and buyer blocks.
            data = data + "\"Pin\":" + oGlobal.FormPincode + "," + System.Environment.NewLine;
            data = data + "\"Stcd\":\"" + oGlobal.FormStateCode + "\"" + System.Environment.NewLine;
            data = data + "}," + System.Environment.NewLine;
            data = data + "\"ShipDtls\":{" + System.Environment.NewLine;
            // Ship-to details come from the Haste fields of the Filter and are cleaned the same
            // way as the buyer's, including writing the cleaned text back.
            data = data + "\"Gstin\":\"" + objfilter.HasteGstNo.ToUpper() + "\"," + System.Environment.NewLine;
            objfilter.HasteName = System.Text.RegularExpressions.Regex.Replace(objfilter.HasteName.Trim(), @"&", @"and");
            data = data + "\"LglNm\":\"" + objfilter.HasteName + "\"," + System.Environment.NewLine;
            data = data + "\"TrdNm\":\"" + objfilter.HasteName + "\"," + System.Environment.NewLine;
            if (objfilter.HasteAdd1.Trim() != "")
            {
                if (objfilter.HasteAdd1.Contains("\n"))
                {
                    objfilter.HasteAdd1 = System.Text.RegularExpressions.Regex.Replace(objfilter.HasteAdd1.Trim(), @"\t|\n|\r", "");
                }
                objfilter.HasteAdd1 = System.Text.RegularExpressions.Regex.Replace(objfilter.HasteAdd1.Trim(), @"&", @"and");
                data = data + "\"Addr1\":\"" + objfilter.HasteAdd1.Trim() + "\"," + System.Environment.NewLine;
            }
            if (objfilter.HasteAdd2.Trim() != "")
            {
                if (objfilter.HasteAdd2.Contains("\n"))
                {
                    objfilter.HasteAdd2 = System.Text.RegularExpressions.Regex.Replace(objfilter.HasteAdd2.Trim(), @"\t|\n|\r", "");
                }
                objfilter.HasteAdd2 = System.Text.RegularExpressions.Regex.Replace(objfilter.HasteAdd2.Trim(), @"&", @"and");
                data = data + "\"Addr2\":\"" + objfilter.HasteAdd2.Trim() + "\"," + System.Environment.NewLine;
            }
            data = data + "\"Loc\":\"" + objfilter.HasteCity + "\"," + System.Environment.NewLine;
            data = data + "\"Pin\":" + objfilter.HastePincode + "," + System.Environment.NewLine;
            data = data + "\"Stcd\":\"" + objfilter.HasteStateCode + "\"" + System.Environment.NewLine;
            data = data + "}," + System.Environment.NewLine;
            data = data + "\"ValDtls\":{" + System.Environment.NewLine;
            // Totals are copied straight from the Filter. Nothing is summed or checked against the
            // item lines here, and Discount and OthChrg are fixed at 0.
            data = data + "\"AssVal\":" + objfilter.TaxableValue + "," + System.Environment.NewLine;
            data = data + "\"CgstVal\":" + objfilter.CGSTValue + "," + System.Environment.NewLine;
            data = data + "\"SgstVal\":" + objfilter.SGSTValue + "," + System.Environment.NewLine;
            data = data + "\"IgstVal\":" + objfilter.IGSTValue + "," + System.Environment.NewLine;
            data = data + "\"CesVal\":" + objfilter.CessValue + "," + System.Environment.NewLine;
            data = data + "\"StCesVal\":" + objfilter.CessValue + "," + System.Environment.NewLine;
            data = data + "\"Discount\":0," + System.Environment.NewLine;
            data = data + "\"OthChrg\":0," + System.Environment.NewLine;
            data = data + "\"RndOffAmt\":" + objfilter.RndAmt + "," + System.Environment.NewLine;
            data = data + "\"TotInvVal\":" + objfilter.BillAmt + "," + System.Environment.NewLine;
            data = data + "\"TotInvValFc\":" + objfilter.BillAmt + "" + System.Environment.NewLine;
            data = data + "}," + System.Environment.NewLine;
            // The e-way bill block is added only when TransportGSTNo is exactly 15 characters
            // long; an empty or shorter value skips it, and a null value throws on Length. Its
            // closing "}," supplies the comma that ItemList needs.
            if (objfilter.TransportGSTNo.Length == 15)
            {
                data = data + "\"EwbDtls\":{" + System.Environment.NewLine;
                data = data + "\"TransId\":\"" + objfilter.TransportGSTNo.ToUpper() + "\"," + System.Environment.NewLine;
                data = data + "\"TransName\":\"" + objfilter.TransportName + "\"," + System.Environment.NewLine;
                data = data + "\"Distance\":" + objfilter.Distance + "," + System.Environment.NewLine;
                data = data + "\"VehType\":\"R\"," + System.Environment.NewLine;
                data = data + "\"TransMode\":\"1\"" + System.Environment.NewLine;
                data = data + "}," + System.Environment.NewLine;
            }
            // The array is opened but not closed, so the returned text must pass through
            // get_data_Invoicer_Transaction for each item and then receive "]" and "}" before it
            // is valid JSON.
            data = data + "\"ItemList\":[";
            return data;
        }

        /// <summary>
        /// appends one item line to the e-invoice JSON for the API
        /// </summary>
        /// <param name="objfilter"></param>
        /// <param name="srno"></param>
        /// <param name="json"></param>
        /// <returns></returns>
        public string get_data_Invoicer_Transaction(ABM6_Voucher.Defination.Filter objfilter, int srno, string json)
        {

            // srno chooses the separator: the first item opens with "{" right after "[", and every
            // later one with ",{". Calling with 1, 2, 3 gives [{...},{...},{...}. Starting at any
            // number other than 1 puts a comma directly after "[", and calling with 1 twice leaves
            // two objects with no comma between them.
            if (srno == 1)
            {
                json = json + "{" + System.Environment.NewLine;
            }
            else
            {
                json = json + ",{" + System.Environment.NewLine;
            }
            // SlNo is written as a quoted string of srno, while the quantities, rates and amounts
            // that follow are unquoted.
            json = json + "\"SlNo\":\"" + srno + "\"," + System.Environment.NewLine;
            // ItemName, HsnName and UnitName are written without the "&" replacement or line-break
            // removal that the header fields receive.
            json = json + "\"productName\":\"" + objfilter.ItemName + "\"," + System.Environment.NewLine;
            json = json + "\"IsServc\":\"N\"," + System.Environment.NewLine;
            json = json + "\"HsnCd\":\"" + objfilter.HsnName + "\"," + System.Environment.NewLine;
            // Rates and amounts are copied as given, and no amount is derived from Qty and Rate
            // here, so the Filter must already hold values that agree with each other and with the
            // header totals.
            json = json + "\"Qty\":" + objfilter.Qty + "," + System.Environment.NewLine;
            json = json + "\"UnitPrice\":" + objfilter.Rate + "," + System.Environment.NewLine;
            json = json + "\"FreeQty\":0," + System.Environment.NewLine;
            json = json + "\"Unit\":\"" + objfilter.UnitName + "\"," + System.Environment.NewLine;
            json = json + "\"cgstRate\":" + objfilter.CGSTRate + "," + System.Environment.NewLine;
            json = json + "\"sgstRate\":" + objfilter.SGSTRate + "," + System.Environment.NewLine;
            json = json + "\"igstRate\":" + objfilter.IGSTRate + "," + System.Environment.NewLine;
            json = json + "\"cessRate\":" + objfilter.CessRate + "," + System.Environment.NewLine;
            json = json + "\"CgstAmt\":" + objfilter.CGSTTraValue + "," + System.Environment.NewLine;
            json = json + "\"SgstAmt\":" + objfilter.SGSTTraValue + "," + System.Environment.NewLine;
            json = json + "\"IgstAmt\":" + objfilter.IGSTTraValue + "," + System.Environment.NewLine;
            json = json + "\"CesAmt\":" + objfilter.CessTraValue + "," + System.Environment.NewLine;
            json = json + "\"GstRt\":" + objfilter.GSTRate + "," + System.Environment.NewLine;
            json = json + "\"TotAmt\":" + objfilter.TotalTraValue + "," + System.Environment.NewLine;
            json = json + "\"Discount\":" + objfilter.ItemDiscount + "," + System.Environment.NewLine;
            json = json + "\"AssAmt\":" + objfilter.TaxableTraValue + "," + System.Environment.NewLine;
            json = json + "\"TotItemVal\":" + objfilter.ItemValue + "" + System.Environment.NewLine;
            // The object is closed without a trailing comma; the comma before the next item comes
            // from that item's own call.
            json = json + " }" + System.Environment.NewLine;
            // The returned string contains everything passed in json, so the caller must keep the
            // result and pass it into the next call.
            return json;
        }
        #endregion get_data
    }
}
