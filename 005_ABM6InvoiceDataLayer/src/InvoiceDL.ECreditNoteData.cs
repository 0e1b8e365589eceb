/*
 * Builds a GST credit-note document as JSON text by string concatenation, in two steps.
 * get_data_master_eCreditnote writes the header sections: transaction, document, seller, buyer,
 * dispatch, ship-to and value totals. It returns the text with "ItemList":[ still open.
 * get_data_Transaction_eCreditNote is then called once per line item with that text, and appends
 * one item object each time. While building the text, the master method also writes cleaned name
 * and address strings back into oGlobal and the Filter object.
 */
using LorraTor;
using ABM6_Voucher.Defination;
using System;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Returns the header part only; the array and outer object stay open, so the text is not
        /// valid JSON until item objects and the closing brackets are appended. Numbers are
        /// appended with their default formatting under the current culture. Only the date is
        /// formatted with the invariant culture.
        /// </summary>
        public string get_data_master_eCreditnote(Filter objfilter)
        {
            string json = "{" + Environment.NewLine;
            json = json + "\"Version\":\"1.1\"," + Environment.NewLine;
            json = json + "\"TranDtls\":{" + Environment.NewLine;
            json = json + "\"TaxSch\":\"" + "GST" + "\"," + Environment.NewLine;
            json = json + "\"SupTyp\":\"" + "B2B" + "\"," + Environment.NewLine;
            // ReverseCharge is inserted as-is inside quotes, so the caller must supply the exact
            // flag text expected in this field.
            json = json + "\"RegRev\":\"" + objfilter.ReverseCharge + "\"," + Environment.NewLine;
            json = json + "\"EcmGstin\":" + "null" + "," + Environment.NewLine;
            json = json + "\"IgstOnIntra\":\"" + "N" + "\"" + Environment.NewLine;
            json = json + "}," + Environment.NewLine;
            json = json + "\"DocDtls\":{" + Environment.NewLine;
            json = json + "\"Typ\":\"" + "CRN" + "\"," + Environment.NewLine;
            json = json + "\"No\":\"" + objfilter.InvoiceNo + "\"," + Environment.NewLine;
            // FromDate serves as the document date, formatted day/month/year with the invariant
            // culture, so 5 March 2024 becomes "05/03/2024" whatever the machine's locale.
            json = json + "\"Dt\":\"" + objfilter.FromDate.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture) + "\"" + Environment.NewLine;
            json = json + "}," + Environment.NewLine;
            json = json + "\"SellerDtls\":{" + Environment.NewLine;
            json = json + "\"Gstin\":\"" + oGlobal.GSTNo.ToUpper() + "\"," + Environment.NewLine;
            // The cleaned name is stored back into oGlobal.FormName, so later reads, including
            // DispDtls below and any code after this call, see the replaced text.
            oGlobal.FormName = (Regex.Replace(oGlobal.FormName.Trim(), "&", "and"));
            json = json + "\"LglNm\":\"" + oGlobal.FormName + "\"," + Environment.NewLine;
            json = json + "\"TrdNm\":\"" + oGlobal.FormName + "\"," + Environment.NewLine;
            // An address line is written only when it is non-blank after trimming; each written
            // line ends with a comma because Loc and later keys always follow.
            if (oGlobal.FormAdd1.Trim() != "")
            {
                // Tabs and carriage returns are stripped only when the text contains a newline, so
                // a lone tab or "\r" is kept. For example, "A & B\r\nRoad" becomes "A & BRoad",
                // then "A and BRoad" after the next step.
                if (oGlobal.FormAdd1.Contains("\n"))
                {
                    oGlobal.FormAdd1 = System.Text.RegularExpressions.Regex.Replace(oGlobal.FormAdd1.Trim(), @"\t|\n|\r", "");
                }
                // "&" is replaced by the word "and", and the result is stored back into oGlobal,
                // so the DispDtls pass below finds nothing left to replace.
                oGlobal.FormAdd1 = (Regex.Replace(oGlobal.FormAdd1.Trim(), "&", "and"));
                json = json + "\"Addr1\":\"" + oGlobal.FormAdd1.Trim() + "\"," + Environment.NewLine;
            }
            if (oGlobal.FormAdd2.Trim() != "")
            {
                if (oGlobal.FormAdd2.Contains("\n"))
                {
                    oGlobal.FormAdd2 = System.Text.RegularExpressions.Regex.Replace(oGlobal.FormAdd2.Trim(), @"\t|\n|\r", "");
                }
                oGlobal.FormAdd2 = (Regex.Replace(oGlobal.FormAdd2.Trim(), "&", "and"));
                json = json + "\"Addr2\":\"" + oGlobal.FormAdd2.Trim() + "\"," + Environment.NewLine;
            }
            json = json + "\"Loc\":\"" + oGlobal.FormCity + "\"," + Environment.NewLine;
            json = json + "\"Stcd\":\"" + oGlobal.FormStateCode + "\"," + Environment.NewLine;
            // Phone and email are omitted entirely when empty rather than written as empty
            // strings.
            if (oGlobal.CompanyPhoneNo != "")
            {
                json = json + "\"Ph\":\"" + oGlobal.CompanyPhoneNo + "\"," + Environment.NewLine;
            }
            if (oGlobal.CompanyEmail != "")
            {
                json = json + "\"Em\":\"" + oGlobal.CompanyEmail + "\"," + Environment.NewLine;
            }
            // Pin is written unquoted as a JSON number and is the last seller key, so it carries
            // no trailing comma.
            json = json + "\"Pin\":" + oGlobal.FormPincode + "" + Environment.NewLine;
            json = json + "}," + Environment.NewLine;
            json = json + "\"BuyerDtls\":{" + Environment.NewLine;
            // Buyer values come from the Filter object; the name and addresses are cleaned, stored
            // back into objfilter and passed through JsonText before insertion.
            json = json + "\"Gstin\":\"" + objfilter.CustGstNo.ToUpper() + "\"," + Environment.NewLine;
            objfilter.CustomerName = Regex.Replace(objfilter.CustomerName.Trim(), "&", "and");
            // The same cleaned customer name fills both the legal and trade name fields.
            json = json + "\"LglNm\":\"" + JsonText(objfilter.CustomerName) + "\"," + Environment.NewLine;
            json = json + "\"TrdNm\":\"" + JsonText(objfilter.CustomerName) + "\"," + Environment.NewLine;
            json = json + "\"Pos\":\"" + objfilter.CustStateCode + "\"," + Environment.NewLine;
            // This repeats the seller address rules: write only when non-blank, strip tabs and
            // line breaks only if a newline is present, then replace "&".
            if (objfilter.CustAdd1.Trim() != "")
            {
                if (objfilter.CustAdd1.Contains("\n"))
                {
                    objfilter.CustAdd1 = System.Text.RegularExpressions.Regex.Replace(objfilter.CustAdd1.Trim(), @"\t|\n|\r", "");
                }
                objfilter.CustAdd1 = (Regex.Replace(objfilter.CustAdd1.Trim(), "&", "and"));
                json = json + "\"Addr1\":\"" + JsonText(objfilter.CustAdd1.Trim()) + "\"," + Environment.NewLine;
            }

            if (objfilter.CustAdd2.Trim() != "")
            {
                if (objfilter.CustAdd2.Contains("\n"))
                {
                    objfilter.CustAdd2 = System.Text.RegularExpressions.Regex.Replace(objfilter.CustAdd2.Trim(), @"\t|\n|\r", "");
                }
                objfilter.CustAdd2 = (Regex.Replace(objfilter.CustAdd2.Trim(), "&", "and"));
                json = json + "\"Addr2\":\"" + JsonText(objfilter.CustAdd2.Trim()) + "\"," + Environment.NewLine;
            }
            // Buyer city is optional, unlike the seller's; Stcd always follows, so the trailing
            // comma stays valid when Loc is skipped.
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
            json = json + "\"Pin\":" + objfilter.CustPincode + "" + Environment.NewLine;
            json = json + "}," + Environment.NewLine;
            // Dispatch details reuse the seller's name and address; FormName was already cleaned
            // above.
            json = json + "\"DispDtls\":{" + Environment.NewLine;
            json = json + "\"Nm\":\"" + oGlobal.FormName + "\"," + Environment.NewLine;
            // This reruns the same cleaning on the oGlobal addresses. Because the values were
            // stored back earlier, it normally changes nothing and only re-emits them.
            if (oGlobal.FormAdd1.Trim() != "")
            {
                if (oGlobal.FormAdd1.Contains("\n"))
                {
                    oGlobal.FormAdd1 = System.Text.RegularExpressions.Regex.Replace(oGlobal.FormAdd1.Trim(), @"\t|\n|\r", "");
                }
                oGlobal.FormAdd1 = (Regex.Replace(oGlobal.FormAdd1.Trim(), "&", "and"));
                json = json + "\"Addr1\":\"" + oGlobal.FormAdd1.Trim() + "\"," + Environment.NewLine;
            }
            if (oGlobal.FormAdd2.Trim() != "")
            {
                if (oGlobal.FormAdd2.Contains("\n"))
                {
                    oGlobal.FormAdd2 = System.Text.RegularExpressions.Regex.Replace(oGlobal.FormAdd2.Trim(), @"\t|\n|\r", "");
                }
                oGlobal.FormAdd2 = (Regex.Replace(oGlobal.FormAdd2.Trim(), "&", "and"));
                json = json + "\"Addr2\":\"" + oGlobal.FormAdd2.Trim() + "\"," + Environment.NewLine;
            }

            json = json + "\"Loc\":\"" + oGlobal.FormCity + "\"," + Environment.NewLine;
            json = json + "\"Pin\":" + oGlobal.FormPincode + "," + Environment.NewLine;
            json = json + "\"Stcd\":\"" + oGlobal.FormStateCode + "\"" + Environment.NewLine;
            json = json + "}," + Environment.NewLine;
            // Ship-to details come from the Haste* fields of the Filter object, cleaned and
            // escaped the same way as the buyer. Pin sits before Stcd here, so Stcd is the last
            // key without a comma.
            json = json + "\"ShipDtls\":{" + Environment.NewLine;
            json = json + "\"Gstin\":\"" + objfilter.HasteGstNo.ToUpper() + "\"," + Environment.NewLine;
            objfilter.HasteName = Regex.Replace(objfilter.HasteName.Trim(), "&", "and");
            json = json + "\"LglNm\":\"" + JsonText(objfilter.HasteName) + "\"," + Environment.NewLine;
            json = json + "\"TrdNm\":\"" + JsonText(objfilter.HasteName) + "\"," + Environment.NewLine;
            if (objfilter.HasteAdd1.Trim() != "")
            {
                if (objfilter.HasteAdd1.Contains("\n"))
                {
                    objfilter.HasteAdd1 = System.Text.RegularExpressions.Regex.Replace(objfilter.HasteAdd1.Trim(), @"\t|\n|\r", "");
                }
                objfilter.HasteAdd1 = (Regex.Replace(objfilter.HasteAdd1.Trim(), "&", "and"));
                json = json + "\"Addr1\":\"" + JsonText(objfilter.HasteAdd1.Trim()) + "\"," + Environment.NewLine;
            }

            if (objfilter.HasteAdd2.Trim() != "")
            {
                if (objfilter.HasteAdd2.Contains("\n"))
                {
                    objfilter.HasteAdd2 = System.Text.RegularExpressions.Regex.Replace(objfilter.HasteAdd2.Trim(), @"\t|\n|\r", "");
                }
                objfilter.HasteAdd2 = (Regex.Replace(objfilter.HasteAdd2.Trim(), "&", "and"));
                json = json + "\"Addr2\":\"" + JsonText(objfilter.HasteAdd2.Trim()) + "\"," + Environment.NewLine;
            }
            json = json + "\"Loc\":\"" + objfilter.HasteCity + "\"," + Environment.NewLine;
            json = json + "\"Pin\":" + objfilter.HastePincode + "," + Environment.NewLine;
            json = json + "\"Stcd\":\"" + objfilter.HasteStateCode + "\"" + Environment.NewLine;
            json = json + "}," + Environment.NewLine;
            // The totals are taken directly from the Filter fields and are not recomputed from the
            // items.
            json = json + "\"ValDtls\":{" + Environment.NewLine;
            json = json + "\"AssVal\":" + objfilter.TaxableValue + "," + Environment.NewLine;
            json = json + "\"CgstVal\":" + objfilter.CGSTValue + "," + Environment.NewLine;
            json = json + "\"SgstVal\":" + objfilter.SGSTValue + "," + Environment.NewLine;
            json = json + "\"IgstVal\":" + objfilter.IGSTValue + "," + Environment.NewLine;
            json = json + "\"CesVal\":" + objfilter.CessValue + "," + Environment.NewLine;
            // Both cess total fields carry CessValue.
            json = json + "\"StCesVal\":" + objfilter.CessValue + "," + Environment.NewLine;
            // The document-level discount is fixed at 0; per-item discounts go in each item's
            // Discount field.
            json = json + "\"Discount\":" + 0 + "," + Environment.NewLine;
            // TCSValue is reported under other charges.
            json = json + "\"OthChrg\":" + objfilter.TCSValue + "," + Environment.NewLine;
            json = json + "\"RndOffAmt\":" + objfilter.RndAmt + "," + Environment.NewLine;
            json = json + "\"TotInvVal\":" + objfilter.BillAmt + "," + Environment.NewLine;
            json = json + "\"TotInvValFc\":" + objfilter.BillAmt + "" + Environment.NewLine;
            json = json + "}," + Environment.NewLine;
            // The item array is opened with no newline, and the method returns here. The caller
            // must append items with get_data_Transaction_eCreditNote and then close the array and
            // the root object.
            json = json + "\"ItemList\":[" + "";
            return json;
        }
        /// <summary>
        /// Appends one item object to json and returns the extended text. Calls must be chained,
        /// passing each result into the next call, with srno counting from 1 in item order.
        /// </summary>
        public string get_data_Transaction_eCreditNote(Filter objfilter, int srno, string json)
        {

            // Only srno 1 omits the separating comma, so the first item must use 1. A first call
            // with any other value would put a comma directly after "[".
            if (srno == 1)
            {
                json = json + "{" + Environment.NewLine;
            }
            else
            {
                json = json + "," + "{" + Environment.NewLine;
            }
            // SlNo is written as a quoted string, although it is an int here.
            json = json + "\"SlNo\":\"" + srno + "\"," + Environment.NewLine;
            json = json + "\"productName\":\"" + JsonText(objfilter.ItemName) + "\"," + Environment.NewLine;
            json = json + "\"IsServc\":\"" + "N" + "\"," + Environment.NewLine;
            json = json + "\"HsnCd\":\"" + objfilter.HsnName + "\"," + Environment.NewLine;
            // Qty, rate, tax amounts and values are written unquoted with the current culture's
            // default number formatting.
            json = json + "\"Qty\":" + objfilter.Qty + "," + Environment.NewLine;
            json = json + "\"UnitPrice\":" + objfilter.Rate + "," + Environment.NewLine;
            json = json + "\"FreeQty\":" + 0 + "," + Environment.NewLine;
            json = json + "\"Unit\":\"" + objfilter.UnitName + "\"," + Environment.NewLine;
            json = json + "\"cgstRate\":" + objfilter.CGSTRate + "," + Environment.NewLine;
            json = json + "\"sgstRate\":" + objfilter.SGSTRate + "," + Environment.NewLine;
            json = json + "\"igstRate\":" + objfilter.IGSTRate + "," + Environment.NewLine;
            json = json + "\"cessRate\":" + objfilter.CessRate + "," + Environment.NewLine;
            json = json + "\"CgstAmt\":" + objfilter.CGSTTraValue + "," + Environment.NewLine;
            json = json + "\"SgstAmt\":" + objfilter.SGSTTraValue + "," + Environment.NewLine;
            json = json + "\"IgstAmt\":" + objfilter.IGSTTraValue + "," + Environment.NewLine;
            json = json + "\"CesAmt\":" + objfilter.CessTraValue + "," + Environment.NewLine;
            // The combined GST rate is the sum of the three rates. For example, CGST 9 + SGST 9 +
            // IGST 0 gives 18, and an inter-state item with IGST 18 and the others 0 also gives
            // 18.
            json = json + "\"GstRt\":" + (objfilter.CGSTRate + objfilter.SGSTRate + objfilter.IGSTRate) + "," + Environment.NewLine;
            json = json + "\"TotAmt\":" + objfilter.TotalTraValue + "," + Environment.NewLine;
            json = json + "\"Discount\":" + objfilter.ItemDiscount + "," + Environment.NewLine;
            json = json + "\"AssAmt\":" + objfilter.TaxableTraValue + "," + Environment.NewLine;
            json = json + "\"TotItemVal\":" + objfilter.ItemValue + "" + Environment.NewLine;
            // No comma is added after the closing brace; the next call adds it before its own
            // object.
            json = json + " }" + Environment.NewLine;
            return json;
        }
    }
}
