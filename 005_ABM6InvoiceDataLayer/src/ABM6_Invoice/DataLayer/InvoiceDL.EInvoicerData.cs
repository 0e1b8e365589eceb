/*
 * Builds the request text for an e-invoice and keeps the rate-list reference numbers of invoices
 * in step. get_data_master_einvoicer concatenates the header sections from the shared oGlobal
 * company fields and a Filter, and returns text that ends inside an open ItemList array. The
 * caller then passes that text through get_data_Invoicer_Transaction once per item, numbering
 * items from 1, and closes the array and outer object itself. The ship-to fields read by the
 * header are the ones GetHaste_Detail_EInvoicer fills from the account tables, so that lookup
 * comes first. GetRefNo_CovertingLetter proposes the next number for the current year, and
 * updateRefNo_CovertingLetter writes a number to a list of invoice ids.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Reference.DataLayer;
using ABM6_Reference;
using ABM6_Challan.DataLayer;
using ABM6_Challan;
using ABM6_Voucher;


namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {

        #region Variable Decleration
        
        /// <summary>
        /// Returns the header part of the request, built line by line with Environment.NewLine
        /// between fields. It has side effects: it rewrites oGlobal.FormName, FormAdd1 and
        /// FormAdd2, and the Filter's customer and ship-to names and addresses. In each, "&amp;" is
        /// replaced by "and", and tabs and line breaks are dropped from the addresses. The cleaned
        /// values stay in those shared objects after the call.
        /// </summary>
        public string get_data_master_einvoicer(ABM6_Voucher.Defination.Filter objfilter)
        {
            string strJson = "{" + Environment.NewLine;
            strJson = strJson + "\"Version\":\"1.1\"," + Environment.NewLine;
            strJson = strJson + "\"TranDtls\":{" + Environment.NewLine;
            strJson = strJson + "\"TaxSch\":\"GST\"," + Environment.NewLine;
            strJson = strJson + "\"SupTyp\":\"B2B\"," + Environment.NewLine;
            // RegRev is copied from the filter as given, quoted, with no mapping.
            strJson = strJson + "\"RegRev\":\"" + objfilter.ReverseCharge + "\"," + Environment.NewLine;
            strJson = strJson + "\"EcmGstin\":null," + Environment.NewLine;
            strJson = strJson + "\"IgstOnIntra\":\"N\"" + Environment.NewLine;
            strJson = strJson + "}," + Environment.NewLine;

            strJson = strJson + "\"DocDtls\":{" + Environment.NewLine;
            strJson = strJson + "\"Typ\":\"CRN\"," + Environment.NewLine;
            strJson = strJson + "\"No\":\"" + objfilter.InvoiceNo + "\"," + Environment.NewLine;
            // The document date comes from FromDate. The format has two-digit day and month
            // separated by slashes, and the invariant culture keeps those separators independent
            // of the machine settings.
            strJson = strJson + "\"Dt\":\"" + objfilter.FromDate.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture) + "\"" + Environment.NewLine;
            strJson = strJson + "}," + Environment.NewLine;

            strJson = strJson + "\"SellerDtls\":{" + Environment.NewLine;
            strJson = strJson + "\"Gstin\":\"" + oGlobal.GSTNo.ToUpper() + "\"," + Environment.NewLine;
            // The cleaned name is stored back into oGlobal, so later sections here (DispDtls) and
            // any later caller see "and" instead of "&".
            oGlobal.FormName = Regex.Replace(oGlobal.FormName.Trim(), "&", "and");
            strJson = strJson + "\"LglNm\":\"" + oGlobal.FormName + "\"," + Environment.NewLine;
            strJson = strJson + "\"TrdNm\":\"" + oGlobal.FormName + "\"," + Environment.NewLine;
            if (oGlobal.FormAdd1.Trim() != "")
            {
                // Line breaks are only stripped when a "\n" is present; a lone "\r" or tab is
                // left. For example, "A & B\n Road" becomes "A & B Road" and then "A and B Road".
                if (oGlobal.FormAdd1.Contains("\n"))
                { oGlobal.FormAdd1 = Regex.Replace(oGlobal.FormAdd1.Trim(), @"\t|\n|\r", ""); }
                oGlobal.FormAdd1 = Regex.Replace(oGlobal.FormAdd1.Trim(), "&", "and");
                strJson = strJson + "\"Addr1\":\"" + oGlobal.FormAdd1.Trim() + "\"," + Environment.NewLine;
            }
            if (oGlobal.FormAdd2.Trim() != "")
            {
                if (oGlobal.FormAdd2.Contains("\n"))
                { oGlobal.FormAdd2 = Regex.Replace(oGlobal.FormAdd2.Trim(), @"\t|\n|\r", ""); }
                oGlobal.FormAdd2 = Regex.Replace(oGlobal.FormAdd2.Trim(), "&", "and");
                strJson = strJson + "\"Addr2\":\"" + oGlobal.FormAdd2.Trim() + "\"," + Environment.NewLine;
            }
            strJson = strJson + "\"Loc\":\"" + oGlobal.FormCity + "\"," + Environment.NewLine;
            strJson = strJson + "\"Stcd\":\"" + oGlobal.FormStateCode + "\"," + Environment.NewLine;
            // Phone and email keys are left out entirely when the value is empty, rather than sent
            // as empty strings.
            if (oGlobal.CompanyPhoneNo != "")
            {
                strJson = strJson + "\"Ph\":\"" + oGlobal.CompanyPhoneNo + "\"," + Environment.NewLine;
            }
            if (oGlobal.CompanyEmail != "")
            {
                strJson = strJson + "\"Em\":\"" + oGlobal.CompanyEmail + "\"," + Environment.NewLine;
            }
            // Pin is the last field of the seller block, so it carries no trailing comma, and it
            // is written unquoted as a number.
            strJson = strJson + "\"Pin\":" + oGlobal.FormPincode + "" + Environment.NewLine;
            strJson = strJson + "}," + Environment.NewLine;
            strJson = strJson + "\"BuyerDtls\":{" + Environment.NewLine;
            strJson = strJson + "\"Gstin\":\"" + objfilter.CustGstNo.ToUpper() + "\"," + Environment.NewLine;
            objfilter.CustomerName = Regex.Replace(objfilter.CustomerName.Trim(), "&", "and");
            // Customer and ship-to names and addresses are passed through JsonText, while the
            // seller fields above are inserted as they stand.
            strJson = strJson + "\"LglNm\":\"" + JsonText(objfilter.CustomerName) + "\"," + Environment.NewLine;
            strJson = strJson + "\"TrdNm\":\"" + JsonText(objfilter.CustomerName) + "\"," + Environment.NewLine;
            // The place of supply is set from the customer's state code, the same value used for
            // Stcd below.
            strJson = strJson + "\"Pos\":\"" + objfilter.CustStateCode + "\"," + Environment.NewLine;
            if (objfilter.CustAdd1.Trim() != "")
            {
                if (objfilter.CustAdd1.Contains("\n"))
                { objfilter.CustAdd1 = Regex.Replace(objfilter.CustAdd1.Trim(), @"\t|\n|\r", ""); }
                objfilter.CustAdd1 = Regex.Replace(objfilter.CustAdd1.Trim(), "&", "and");
                strJson = strJson + "\"Addr1\":\"" + JsonText(objfilter.CustAdd1.Trim()) + "\"," + Environment.NewLine;
            }
            if (objfilter.CustAdd2.Trim() != "")
            {
                if (objfilter.CustAdd2.Contains("\n"))
                { objfilter.CustAdd2 = Regex.Replace(objfilter.CustAdd2.Trim(), @"\t|\n|\r", ""); }
                objfilter.CustAdd2 = Regex.Replace(objfilter.CustAdd2.Trim(), "&", "and");
                strJson = strJson + "\"Addr2\":\"" + JsonText(objfilter.CustAdd2.Trim()) + "\"," + Environment.NewLine;
            }
            if (objfilter.CustCity != "")
            {
                strJson = strJson + "\"Loc\":\"" + objfilter.CustCity + "\"," + Environment.NewLine;
            }
            strJson = strJson + "\"Stcd\":\"" + objfilter.CustStateCode + "\"," + Environment.NewLine;
            if (objfilter.CustMobileNo != "")
            {
                strJson = strJson + "\"Ph\":\"" + objfilter.CustMobileNo + "\"," + Environment.NewLine;
            }
            if (objfilter.CustEmail != "")
            {
                strJson = strJson + "\"Em\":\"" + objfilter.CustEmail + "\"," + Environment.NewLine;
            }
            strJson = strJson + "\"Pin\":" + objfilter.CustPincode + "" + Environment.NewLine;
            strJson = strJson + "}," + Environment.NewLine;
            strJson = strJson + "\"DispDtls\":{" + Environment.NewLine;
            // The dispatch block repeats the seller's name and address. The cleanup steps run
            // again on values already cleaned above, so they change nothing the second time.
            strJson = strJson + "\"Nm\":\"" + oGlobal.FormName + "\"," + Environment.NewLine;
            if (oGlobal.FormAdd1.Trim() != "")
            {
                if (oGlobal.FormAdd1.Contains("\n"))
                { oGlobal.FormAdd1 = Regex.Replace(oGlobal.FormAdd1.Trim(), @"\t|\n|\r", ""); }
                oGlobal.FormAdd1 = Regex.Replace(oGlobal.FormAdd1.Trim(), "&", "and");
                strJson = strJson + "\"Addr1\":\"" + oGlobal.FormAdd1.Trim() + "\"," + Environment.NewLine;
            }
            if (oGlobal.FormAdd2.Trim() != "")
            {
                if (oGlobal.FormAdd2.Contains("\n"))
                { oGlobal.FormAdd2 = Regex.Replace(oGlobal.FormAdd2.Trim(), @"\t|\n|\r", ""); }
                oGlobal.FormAdd2 = Regex.Replace(oGlobal.FormAdd2.Trim(), "&", "and");
                strJson = strJson + "\"Addr2\":\"" + oGlobal.FormAdd2.Trim() + "\"," + Environment.NewLine;
            }
            strJson = strJson + "\"Loc\":\"" + oGlobal.FormCity + "\"," + Environment.NewLine;
            // In this block Pin is followed by Stcd, so Pin keeps its comma and Stcd closes the
            // object.
            strJson = strJson + "\"Pin\":" + oGlobal.FormPincode + "," + Environment.NewLine;
            strJson = strJson + "\"Stcd\":\"" + oGlobal.FormStateCode + "\"" + Environment.NewLine;
            strJson = strJson + "}," + Environment.NewLine;
            strJson = strJson + "\"ShipDtls\":{" + Environment.NewLine;
            // ToUpper is called on the ship-to GSTIN directly, so HasteGstNo must be non-null
            // before this method is called.
            strJson = strJson + "\"Gstin\":\"" + objfilter.HasteGstNo.ToUpper() + "\"," + Environment.NewLine;
       
            objfilter.HasteName = Regex.Replace(objfilter.HasteName.Trim(), "&", "and");
            strJson = strJson + "\"LglNm\":\"" + JsonText(objfilter.HasteName) + "\"," + Environment.NewLine;
            strJson = strJson + "\"TrdNm\":\"" + JsonText(objfilter.HasteName) + "\"," + Environment.NewLine;
            if (objfilter.HasteAdd1.Trim() != "")
            {
                if (objfilter.HasteAdd1.Contains("\n"))
                { objfilter.HasteAdd1 = Regex.Replace(objfilter.HasteAdd1.Trim(), @"\t|\n|\r", ""); }
                objfilter.HasteAdd1 = Regex.Replace(objfilter.HasteAdd1.Trim(), "&", "and");
                strJson = strJson + "\"Addr1\":\"" + JsonText(objfilter.HasteAdd1.Trim()) + "\"," + Environment.NewLine;
            }
            if (objfilter.HasteAdd2.Trim() != "")
            {
                if (objfilter.HasteAdd2.Contains("\n"))
                { objfilter.HasteAdd2 = Regex.Replace(objfilter.HasteAdd2.Trim(), @"\t|\n|\r", ""); }
                objfilter.HasteAdd2 = Regex.Replace(objfilter.HasteAdd2.Trim(), "&", "and");
                strJson = strJson + "\"Addr2\":\"" + JsonText(objfilter.HasteAdd2.Trim()) + "\"," + Environment.NewLine;
            }
            strJson = strJson + "\"Loc\":\"" + objfilter.HasteCity + "\"," + Environment.NewLine;
            strJson = strJson + "\"Pin\":" + objfilter.HastePincode + "," + Environment.NewLine;
            strJson = strJson + "\"Stcd\":\"" + objfilter.HasteStateCode + "\"" + Environment.NewLine;
            strJson = strJson + "}," + Environment.NewLine;
            strJson = strJson + "\"ValDtls\":{" + Environment.NewLine;
            // Amounts are inserted unquoted using each value's default string form. CessValue is
            // used for both CesVal and StCesVal, and the TCS amount is sent as OthChrg.
            strJson = strJson + "\"AssVal\":" + objfilter.TaxableValue + "," + Environment.NewLine;
            strJson = strJson + "\"CgstVal\":" + objfilter.CGSTValue + "," + Environment.NewLine;
            strJson = strJson + "\"SgstVal\":" + objfilter.SGSTValue + "," + Environment.NewLine;
            strJson = strJson + "\"IgstVal\":" + objfilter.IGSTValue + "," + Environment.NewLine;
            strJson = strJson + "\"CesVal\":" + objfilter.CessValue + "," + Environment.NewLine;
            strJson = strJson + "\"StCesVal\":" + objfilter.CessValue + "," + Environment.NewLine;
            strJson = strJson + "\"Discount\":0," + Environment.NewLine;
            strJson = strJson + "\"OthChrg\":" + objfilter.TCSValue + "," + Environment.NewLine;
            strJson = strJson + "\"RndOffAmt\":" + objfilter.RndAmt + "," + Environment.NewLine;
            // TotInvValFc repeats BillAmt and is the last field, so it has no trailing comma.
            strJson = strJson + "\"TotInvVal\":" + objfilter.BillAmt + "," + Environment.NewLine;
            strJson = strJson + "\"TotInvValFc\":" + objfilter.BillAmt + Environment.NewLine;
            strJson = strJson + "}," + Environment.NewLine;
            // The e-way bill block is only added when the transporter GSTIN is exactly 15
            // characters long. Otherwise the whole EwbDtls object is omitted, not sent empty.
            if (objfilter.TransportGSTNo.Length == 15)
            {
                strJson = strJson + "\"EwbDtls\":{" + Environment.NewLine;
                strJson = strJson + "\"TransId\":\"" + objfilter.TransportGSTNo.ToUpper() + "\"," + Environment.NewLine;
                strJson = strJson + "\"TransName\":\"" + objfilter.TransportName + "\"," + Environment.NewLine;
                strJson = strJson + "\"Distance\":" + objfilter.Distance + "," + Environment.NewLine;
                strJson = strJson + "\"VehType\":\"R\"," + Environment.NewLine;
                strJson = strJson + "\"TransMode\":\"1\"" + Environment.NewLine;
                strJson = strJson + "}," + Environment.NewLine;
            }
            // The array is opened without a newline or closing bracket. Item objects are appended
            // directly after it by get_data_Invoicer_Transaction.
            strJson = strJson + "\"ItemList\":[";


            return strJson;
        }
        /// <summary>
        /// Appends one item object to json and returns the longer text. The item fields are read
        /// from the Filter, so the caller loads each item's values into the filter before each
        /// call.
        /// </summary>
        public string get_data_Invoicer_Transaction(ABM6_Voucher.Defination.Filter objfilter, int srno,string json)
        {
            

            // srno decides the separator. Item 1 opens with "{", and every other number opens with
            // ",{". The first call must therefore use 1, or the array starts with a comma. For
            // example, calls with 1, 2 and 3 produce "{...},{...},{...}".
            if (srno == 1)
            {
                json = json + "{" + Environment.NewLine;
            }
            else
            {
                json = json + ",{" + Environment.NewLine;
            }

            // SlNo is written as a quoted string, while the quantities, rates and amounts that
            // follow are unquoted numbers.
            json = json + "\"SlNo\":\"" + srno + "\"," + Environment.NewLine;
            json = json + "\"productName\":\"" + JsonText(objfilter.ItemName) + "\"," + Environment.NewLine;
            json = json + "\"IsServc\":\"N\"," + Environment.NewLine;
            json = json + "\"HsnCd\":\"" + objfilter.HsnName + "\"," + Environment.NewLine;

            json = json + "\"Qty\":" + objfilter.Qty + "," + Environment.NewLine;
            json = json + "\"UnitPrice\":" + objfilter.Rate + "," + Environment.NewLine;
            // FreeQty is always 0 and IsServc always "N" here, whatever the filter holds.
            json = json + "\"FreeQty\":0," + Environment.NewLine;
            json = json + "\"Unit\":\"" + objfilter.UnitName + "\"," + Environment.NewLine;
            json = json + "\"cgstRate\":" + objfilter.CGSTRate + "," + Environment.NewLine;
            json = json + "\"sgstRate\":" + objfilter.SGSTRate + "," + Environment.NewLine;
            json = json + "\"igstRate\":" + objfilter.IGSTRate + "," + Environment.NewLine;
            json = json + "\"cessRate\":" + objfilter.CessRate + "," + Environment.NewLine;
            json = json + "\"CgstAmt\":" + objfilter.CGSTTraValue + "," + Environment.NewLine;
            json = json + "\"SgstAmt\":" + objfilter.SGSTTraValue + "," + Environment.NewLine;
            json = json + "\"IgstAmt\":" + objfilter.IGSTTraValue + "," + Environment.NewLine;
            json = json + "\"CesAmt\":" + objfilter.CessTraValue + "," + Environment.NewLine;
            json = json + "\"GstRt\":" + objfilter.GSTRate + "," + Environment.NewLine;
            json = json + "\"TotAmt\":" + objfilter.TotalTraValue + "," + Environment.NewLine;
            json = json + "\"Discount\":" + objfilter.ItemDiscount + "," + Environment.NewLine;
            json = json + "\"AssAmt\":" + objfilter.TaxableTraValue + "," + Environment.NewLine;
            // TotItemVal is the last field of the item, so it has no trailing comma.
            json = json + "\"TotItemVal\":" + objfilter.ItemValue + Environment.NewLine;
            json = json + " }" + Environment.NewLine;
            return json;

        }
        #endregion



        #region Procedure : GetHaste_Detail_EInvoicer
        /// <summary>
        /// Looks up ship-to name, GSTIN, address, city, pin, state code and distance for the
        /// account id(s) in HasteId, and writes them into the passed filter. Errors are shown in a
        /// message box and logged, not rethrown, so the filter can be left partly filled.
        /// </summary>
        public void GetHaste_Detail_EInvoicer(ref ABM6_Voucher.Defination.Filter ObjFilter)
        {
            try
            {
                // The shared cn field is replaced by a new reader connection on each call.
                cn = objCmp.ConnectForReader(0);
                string strSQL = Environment.NewLine;

                strSQL = strSQL + " select   AM.Am_AccName HasteName ,AD.AD_CGSTNo,AD.AD_Address1,AD.AD_Address2 ,AD.AD_Distance,AD.AD_Pin,AD.AD_GState  ,AD.AD_City,AD.AD_GStateCode " + Environment.NewLine;
                strSQL = strSQL + "  from account_master AM, account_detail AD " + Environment.NewLine;
                strSQL = strSQL + "  where  AM.AM_AccId = AD.AD_AccId    " + Environment.NewLine;
                // HasteId may hold a comma-separated list. Each piece gets its own parameter @Id0,
                // @Id1, and so on, so the IN list is fully parameterised. A null or empty HasteId
                // gives one empty parameter, and then no rows match.
                string[] arrIds = (Convert.ToString(ObjFilter.HasteId) ?? "").Split(',');
                List<string> lstParams = new List<string>();
                for (int i = 0; i < arrIds.Length; i++)
                {
                    lstParams.Add("@Id" + i);
                }
                strSQL = strSQL + " and AM.AM_AccId in (" + string.Join(",", lstParams) + ")";
                DataTable dt = new DataTable();
                MySqlDataAdapter da = new MySqlDataAdapter(strSQL, cn);
                for (int i = 0; i < arrIds.Length; i++)
                {
                    // Surrounding spaces and single quotes are stripped from each id, so an input
                    // such as "'12', '15'" binds the values 12 and 15.
                    da.SelectCommand.Parameters.AddWithValue(lstParams[i], arrIds[i].Trim().Trim('\''));
                }
                da.Fill(dt);
                // Every returned row overwrites the same filter fields, so with several ids only
                // the last row's values remain. The query has no ORDER BY, so which row that is is
                // not fixed. When no rows come back, the filter keeps its earlier values.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    ObjFilter.HasteGstNo = dt.Rows[i]["AD_CGSTNo"].ToString();
                    ObjFilter.HasteName = dt.Rows[i]["HasteName"].ToString();
                    ObjFilter.HasteAdd1 = dt.Rows[i]["AD_Address1"].ToString();
                    ObjFilter.HasteAdd2 = dt.Rows[i]["AD_Address2"].ToString();
                    ObjFilter.HasteCity = dt.Rows[i]["AD_City"].ToString();
                    ObjFilter.HastePincode = dt.Rows[i]["AD_Pin"].ToString();
                    ObjFilter.HasteStateCode = dt.Rows[i]["AD_GStateCode"].ToString();
                    // An empty or unreadable distance is taken as 0.
                    int distance;
                    int.TryParse(dt.Rows[i]["AD_Distance"].ToString(), out distance);
                    ObjFilter.HasteDistance = distance;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Procedure : GetRefNo_CovertingLetter
        /// <summary>
        /// To Get Converting Letter No
        /// </summary>
        public int GetRefNo_CovertingLetter()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int intRefNo = 0;
                MySqlDataAdapter AdpRefNo = new MySqlDataAdapter("select max(IM_RateListId) InvNo from invoice_master where IM_Year = @Year ", cn);
                AdpRefNo.SelectCommand.Parameters.AddWithValue("@Year", Convert.ToString(objCmp.CurrentYear));
                DataTable dtRefNo = new DataTable();
                AdpRefNo.Fill(dtRefNo);
                if (dtRefNo.Rows.Count > 0)
                {
                    // MAX over no matching rows still returns one row holding DBNull, whose string
                    // form is empty. That case skips the increment and leaves 0.
                    if (dtRefNo.Rows[0]["InvNo"] != null && dtRefNo.Rows[0]["InvNo"].ToString() != "")
                    {
                        // int.Parse throws on a value that is non-numeric or too large for an int;
                        // the catch then shows and logs the error and returns 0.
                        intRefNo = int.Parse(dtRefNo.Rows[0]["InvNo"].ToString());
                        intRefNo = intRefNo + 1;
                    }
                }

                return intRefNo;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        #endregion
        #region Procedure : updateRefNo_CovertingLetter
        /// <summary>
        /// To Update Converting Letter No in Invoice Master
        /// </summary>
        public void updateRefNo_CovertingLetter(string StrRefIds, string RefNo)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand();
                cmd.Connection = cn;
                // Ids are split and bound as @Id0, @Id1, and so on, after trimming spaces and
                // single quotes, the same way as in GetHaste_Detail_EInvoicer. An empty or null
                // list becomes one empty id, which matches nothing.
                string[] arrIds = (StrRefIds ?? "").Split(',');
                List<string> lstParams = new List<string>();
                for (int i = 0; i < arrIds.Length; i++)
                {
                    string strParam = "@Id" + i;
                    lstParams.Add(strParam);
                    cmd.Parameters.AddWithValue(strParam, arrIds[i].Trim().Trim('\''));
                }
                // RefNo is bound as the string passed in, and the database converts it for the
                // column.
                cmd.Parameters.AddWithValue("@RefNo", RefNo);
                cmd.CommandText = "update invoice_master set IM_RateListId = @RefNo  where IM_Id in (" + string.Join(",", lstParams) + ") ";
                // The update runs outside any transaction. A failure is shown and logged but not
                // reported to the caller, who cannot tell from the method whether any rows
                // changed.
                cmd.ExecuteNonQuery();
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage );
            }
        }

        #endregion
    }
}
