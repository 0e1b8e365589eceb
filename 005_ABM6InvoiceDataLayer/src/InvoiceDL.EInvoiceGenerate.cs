/*
 * Builds e-invoice JSON for selected invoices, posts it to a web endpoint, and writes the returned
 * IRN, acknowledgement number, date and QR image back to the invoice.
 * Generate_EInvoice_Http_agency loads each invoice with its customer and transport accounts,
 * checks address and GST details through message boxes, and fills a fresh Filter per invoice. It
 * then calls GetItemById for the default GST item, turns the whole invoice into a single summary
 * line, and passes the JSON to GenerateEInvoice. The methods share the class fields cn and
 * InvoiceId: the loop sets InvoiceId before each GenerateEInvoice call, whose UPDATE targets that
 * id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MySql.Data.MySqlClient;
using System.Linq;
using System.Reflection;
using LorraTor;
using ABM6_Item;
using ABM6_Voucher.Defination;
using System.Windows.Forms;
using ABM6_Account.Defination;
using ClassLibrary1;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Reads the name, description and HSN code of one item joined to its HSN master row. It
        /// replaces the shared cn with a reader connection (argument 1), so later users of cn work
        /// on this connection. When no row matches, an Item with unset fields comes back rather
        /// than null.
        /// </summary>
        public Item GetItemById(long Id)
        {
    
                cn = objCmp.ConnectForReader(1);
                string sSQL = "select IM.IM_ItemName,IM.IM_ItemDesc,HM.HM_HSNCode from items IM, g_hsn_master HM ";
                sSQL += " where IM_ItemId='" + Id + "'"
                    + " and IM.IM_HSNId = HM.HM_Id";
                MySqlCommand objCommand = new MySqlCommand(sSQL, cn);
                MySqlDataReader objReader = objCommand.ExecuteReader();
                Item oitem = new Item();
                // Only the first matching row is read. The join on IM_HSNId means an item with no
                // HSN master row yields no row at all.
                if (objReader.HasRows)
                {
                    objReader.Read();
                    // A database NULL comes back as DBNull, whose ToString is empty, so NULL and
                    // blank descriptions both end up as an empty string.
                    if (objReader["IM_ItemDesc"] != null && objReader["IM_ItemDesc"].ToString() != "")
                        oitem.ItemDesc__IM_ItemDesc = objReader["IM_ItemDesc"].ToString();
                    else
                        oitem.ItemDesc__IM_ItemDesc = "";
                    oitem.Name__IM_ItemName = objReader["IM_ItemName"].ToString();
                    oitem.HSNCode = objReader["HM_HSNCode"].ToString();
                }
                objReader.Close();
                return oitem;
           
         
        }

        /// <summary>
        /// Returns 1 once the loop finishes, whatever happened to each invoice, and 0 only when an
        /// exception escapes. An exception on one row also stops every row after it. Invoices that
        /// fail a check are skipped with a message box, and the loop moves on.
        /// </summary>
        public int Generate_EInvoice_Http_agency(string StrIds)
        {
            Filter ObjFilter = new Filter();
            string currdate = "";
            string FileName = "";
           
            try
            {
                DataTable dt = new DataTable();
                cn = objCmp.ConnectForReader(0);
                // Each comma-separated part is trimmed of spaces and single quotes and kept only
                // if it parses as a long. For example, "12,'15',x" becomes 12 and 15. A null
                // argument is treated as empty.
                string[] idParts = (StrIds ?? "").Split(',');
                List<string> idList = new List<string>();
                foreach (string idPart in idParts)
                {
                    long idValue;
                    if (long.TryParse(idPart.Trim().Trim('\''), out idValue))
                        idList.Add(idValue.ToString());
                }
                string sSQL = (Environment.NewLine ?? "");
                // The query joins account_master and account_detail twice, once for the customer
                // and once for the transporter. An invoice whose transport account has no
                // account_detail row is therefore left out of the result.
                sSQL = sSQL + "  select M.*,  AM.Am_AccName CustName,  T.Am_AccName TransportName,AD.AD_CGSTNo,AD.AD_Address1,AD.AD_Address2 ,AD.AD_Distance,AD.AD_Pin,AD.AD_GState ,AD.AD_City,TD.AD_CGSTNo TransportGSTNo,AD.AD_GStateCode ,AD.AD_Email,AD.AD_CtMob1" + Environment.NewLine;
                sSQL = sSQL + "  from invoice_master M, account_master AM,account_master T, account_detail AD,account_detail TD " + Environment.NewLine;
                sSQL = sSQL + "  where  M.IM_CustId=AM.AM_AccId   " + Environment.NewLine;
                sSQL = sSQL + "  and M.IM_CustId = AD.AD_AccId   and M.IM_TransportId = TD.AD_AccId and M.IM_TransportId = T.AM_AccId   " + Environment.NewLine;
                // Only the re-formatted numbers from idList are joined back into the IN clause.
                sSQL = sSQL + " and M.IM_id in ("+ string.Join(",", idList) + ")";
                // Rows are processed by date and then by invoice number, so the dialogs for each
                // invoice appear in that order.
                sSQL = sSQL + " Order by date(M.IM_date), M.IM_InvNo  " + Environment.NewLine;
              
                MySqlDataAdapter adp = new MySqlDataAdapter(sSQL, cn);
                adp.Fill(dt);
                for (int r = 0; r < dt.Rows.Count; r++)
                {
                    ObjFilter = new Filter();
                    // InvoiceId is a class field that GenerateEInvoice reads for its UPDATE, so it
                    // must be set here before that call for each row.
                    InvoiceId = long.Parse(dt.Rows[r]["IM_Id"].ToString());
                    ObjFilter.InvoiceNo = dt.Rows[r]["IM_StrInvNo"].ToString();
                    // When the company INI file has a non-empty prefix, the number sent is the
                    // prefix, a dash and IM_InvoiceNo; prefix AG with number 45 gives AG-45.
                    // Otherwise IM_StrInvNo is used, with IM_InvoiceNo as the fallback when it is
                    // empty.
                    string einvoice_prefix = INIAccess.INIRead(oGlobal.CompanyIni, "DBAgentCommAgencyList", "EinvoicePrefix", "");
                    if(einvoice_prefix != "")
                    {
                        ObjFilter.InvoiceNo = einvoice_prefix+"-" + dt.Rows[r]["IM_InvoiceNo"].ToString();
                    }
                    if (string.IsNullOrEmpty(ObjFilter.InvoiceNo))
                    {
                        ObjFilter.InvoiceNo = dt.Rows[r]["IM_InvoiceNo"].ToString();
                    }

                    LogMessage = "Start ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name;
                    // The timestamp is built by hand with two-digit padding and names this
                    // invoice's log file. Slashes in the invoice number become underscores so the
                    // name holds no path separator; INV/12 gives INV_12_ followed by the timestamp
                    // and .txt.
                    currdate = DateTime.Now.Date.Year + "-" + DateTime.Now.Date.Month.ToString("00") + "-" + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + "-" + DateTime.Now.Minute.ToString("00") + "-" + DateTime.Now.Second.ToString("00");
                    FileName = ObjFilter.InvoiceNo + "_" + currdate + ".txt";
                    FileName = FileName.Replace("/", "_");
                    oGlobal.objLog.WriteEinvoiceLog(FileName, LogMessage);
                    // int.Parse and the Convert calls throw on empty or non-numeric values, such
                    // as a blank AD_Distance. That ends the whole batch in the catch below instead
                    // of skipping the row.
                    ObjFilter.InvNo = int.Parse(dt.Rows[r]["IM_InvNo"].ToString());
                    ObjFilter.FromDate = Convert.ToDateTime(dt.Rows[r]["IM_Date"].ToString());
                    ObjFilter.CustId = Convert.ToInt64(dt.Rows[r]["IM_CustId"].ToString());
                    ObjFilter.CustGstNo = (dt.Rows[r]["AD_CGSTNo"].ToString());
                    ObjFilter.CustomerName = (dt.Rows[r]["CustName"].ToString());
                    // The consignee fields start as copies of the customer, so a plain invoice
                    // sends the same party for both roles.
                    ObjFilter.HasteGstNo = (dt.Rows[r]["AD_CGSTNo"].ToString());
                    ObjFilter.HasteName = (dt.Rows[r]["CustName"].ToString());
                    ObjFilter.CustAdd1 = (dt.Rows[r]["AD_Address1"].ToString());
                    ObjFilter.CustAdd2 = (dt.Rows[r]["AD_Address2"].ToString());
                    ObjFilter.CustCity = (dt.Rows[r]["AD_City"].ToString());
                    ObjFilter.CustPincode = (dt.Rows[r]["AD_Pin"].ToString());
                    ObjFilter.CustStateCode = (dt.Rows[r]["AD_GStateCode"].ToString());
                    ObjFilter.CustEmail = dt.Rows[r]["AD_Email"].ToString();
                    ObjFilter.CustMobileNo = dt.Rows[r]["AD_CtMob1"].ToString();
                    ObjFilter.Distance = int.Parse(dt.Rows[r]["AD_Distance"].ToString());
                    // The stored flag T is sent as Y. Any other value, including empty, is sent as
                    // N.
                    ObjFilter.ReverseCharge = (dt.Rows[r]["IM_ReverseCharge"].ToString());
                    if (ObjFilter.ReverseCharge == "T")
                    {
                        ObjFilter.ReverseCharge = "Y";
                    }
                    else
                    {
                        ObjFilter.ReverseCharge = "N";
                    }

                     

                    // Each failed check shows a message and moves to the next invoice without
                    // calling the service.
                    if (ObjFilter.CustCity == "")
                    {
                        MessageBox.Show("Add City In Customer Master", "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        continue;
                    }
                    if (ObjFilter.CustAdd1 == "")
                    {
                        MessageBox.Show("Add Address1 In Customer Master", "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        continue;
                    }
                    if (ObjFilter.CustGstNo == "")
                    {
                        MessageBox.Show("Add GST Number for " + ObjFilter.CustomerName, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        continue;
                    }
                    // A GST number must have exactly 15 characters unless it is the literal URP,
                    // which passes at length 3.
                    if(ObjFilter.CustGstNo.Length != 15)
                    {
                        if (ObjFilter.CustGstNo != "URP")
                        {
                            MessageBox.Show("invalid GST Number for " + ObjFilter.CustomerName, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            continue;
                        }
                    }
                    if (ObjFilter.CustPincode == "")
                    {
                        MessageBox.Show("Add Pincode for " + ObjFilter.CustomerName, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        continue;
                    }

                    // A pincode must be exactly six characters long. Its content is not checked
                    // for digits.
                    if (ObjFilter.CustPincode.Length != 6)
                    {
                        MessageBox.Show("invalid Pincode for " + ObjFilter.CustomerName, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        continue;
                    }

                    

                    // Copying the customer details again after the checks gives the consignee
                    // fields the validated values. TransactionType 1 stays unless a separate
                    // ship-to party is confirmed below.
                    ObjFilter.HasteGstNo = ObjFilter.CustGstNo;
                    ObjFilter.HasteName = ObjFilter.CustomerName;
                    ObjFilter.HasteAdd1 = ObjFilter.CustAdd1;
                    ObjFilter.HasteAdd2 = ObjFilter.CustAdd2;
                    ObjFilter.HasteCity = ObjFilter.CustCity;
                    ObjFilter.HastePincode = ObjFilter.CustPincode;
                    ObjFilter.HasteStateCode = ObjFilter.CustStateCode;
                    ObjFilter.HasteDistance = ObjFilter.Distance; ;
                    ObjFilter.TransactionType = "1";
                    // DBNull turns into an empty string, so the id is parsed only when the column
                    // holds a value. Otherwise HasteId keeps whatever the fresh Filter holds.
                    if (dt.Rows[r]["IM_HasteId"] != null && dt.Rows[r]["IM_HasteId"].ToString() != "")
                    {

                        ObjFilter.HasteId = long.Parse(dt.Rows[r]["IM_HasteId"].ToString());

                    }

                    // A positive HasteId offers a bill-to ship-to invoice. Yes loads the ship-to
                    // party into the Haste fields, checks its pincode and GST number, and sets
                    // TransactionType 2. No asks whether to send a regular invoice instead, which
                    // keeps the customer copies and type 1. A second No skips the invoice.
                    if (ObjFilter.HasteId > 0)
                    {
                        string sMessage = "Are you sure you want to generate " + Environment.NewLine;
                        sMessage = sMessage + "Bill To - Ship To EInvoice for " + Environment.NewLine;
                        sMessage = sMessage + "Bill no " + ObjFilter.InvoiceNo + " ??" + Environment.NewLine;

                        if (MessageBox.Show(sMessage, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            GetHaste_Detail_EInvoice(ref ObjFilter);
                            if (ObjFilter.HastePincode == "")
                            {
                                MessageBox.Show("Add Pincode for " + ObjFilter.HasteName, "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                continue;
                            }

                            if (ObjFilter.HastePincode.Length != 6)
                            {
                                MessageBox.Show("invalid Pincode for " + ObjFilter.HasteName, "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                continue;
                            }

                            if (ObjFilter.HasteGstNo == "")
                            {
                                MessageBox.Show("Add GST Number for " + ObjFilter.HasteName, "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                continue;
                            }
                            if (ObjFilter.HasteGstNo.Length != 15)
                            {
                                if (ObjFilter.CustGstNo != "URP")
                                {
                                    MessageBox.Show("invalid GST Number for " + ObjFilter.HasteName, "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                    continue;
                                }
                            }
                            ObjFilter.TransactionType = "2";
                        }
                        else
                        {

                            sMessage = "Do you want to generate " + Environment.NewLine;
                            sMessage = sMessage + "A Regular EInvoice for " + Environment.NewLine;
                            sMessage = sMessage + "Bill no " + ObjFilter.InvoiceNo + " ??" + Environment.NewLine;

                            if (MessageBox.Show(sMessage, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            {
                                continue;
                            }
                        }

                    }
                    else
                    {
                        if (ObjFilter.CustPincode == "")
                        {
                            MessageBox.Show("Add Pincode for " + ObjFilter.CustomerName, "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            continue;
                        }

                        if (ObjFilter.CustPincode.Length != 6)
                        {
                            MessageBox.Show("invalid Pincode for " + ObjFilter.CustomerName, "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            continue;
                        }
                    }

                    
 
                    // These totals must be on ObjFilter before get_data_master_einvoice builds the
                    // master part of the JSON from it.
                    ObjFilter.RndAmt = Convert.ToDouble(dt.Rows[r]["IM_RndOff"].ToString());
                    ObjFilter.GNetAmt = Convert.ToDouble(dt.Rows[r]["IM_GNetAmt"].ToString());
                    ObjFilter.TaxableValue = Convert.ToDouble(dt.Rows[r]["IM_GTaxable"].ToString());
                    ObjFilter.CGSTValue = Convert.ToDouble(dt.Rows[r]["IM_GCGST"].ToString());
                    ObjFilter.SGSTValue = Convert.ToDouble(dt.Rows[r]["IM_GSGST"].ToString());
                    ObjFilter.IGSTValue = Convert.ToDouble(dt.Rows[r]["IM_GIGST"].ToString());
                    ObjFilter.CessValue = Convert.ToDouble(dt.Rows[r]["IM_CessAmt"].ToString());
                    ObjFilter.TCSValue = Convert.ToDouble(dt.Rows[r]["IM_Charges11Amt"].ToString());
                    ObjFilter.BillAmt = Convert.ToDouble(dt.Rows[r]["IM_BillAmt"].ToString());
                    ObjFilter.TransportName = dt.Rows[r]["TransportName"].ToString();
                    ObjFilter.TransportGSTNo = dt.Rows[r]["TransportGSTNo"].ToString();
                    // postdata grows in two steps: the master part is built here, and
                    // get_data_Invoice_Transaction appends the line item below.
                    string postdata = get_data_master_einvoice(ObjFilter);

                    
                    // The invoice goes out as one summary line. The default GST item from oGlobal
                    // supplies the HSN code, name and description. Quantity and rate are 0, the
                    // unit is OTH, and the amounts are the invoice totals.
                    ObjFilter.No1 = 1;

                    // GetItemById replaces the shared cn connection as a side effect.
                    Item oitem = GetItemById(oGlobal.GSTDefaultItem);
                    ObjFilter.HsnName = oitem.HSNCode;
                    ObjFilter.ItemName = oitem.Name__IM_ItemName;
                    ObjFilter.ItemsDesc = oitem.ItemDesc__IM_ItemDesc;
                    ObjFilter.Qty = 0;
                    ObjFilter.UnitName = "OTH";
                    ObjFilter.Rate = 0;
                    ObjFilter.RndAmt = Convert.ToDouble(dt.Rows[r]["IM_RndOff"].ToString());
                    ObjFilter.GNetAmt = Convert.ToDouble(dt.Rows[r]["IM_GNetAmt"].ToString());
                    ObjFilter.BillAmt = Convert.ToDouble(dt.Rows[r]["IM_BillAmt"].ToString());


                    // Each tax column holds comma-separated text. The third field, when present
                    // and an integer, becomes the rate; "x,y,9" gives 9. With fewer than three
                    // fields or a non-integer third field, the rate stays as the fresh Filter
                    // holds it.
                    string sTaxPerCent = dt.Rows[r]["IM_Tax01Perc"].ToString();
                    string[] sTemp = sTaxPerCent.Split(',');
                    if (sTemp.Length > 2)
                    {
                        int iTxcs1;
                        if (Int32.TryParse(sTemp[2], out iTxcs1))
                            ObjFilter.CGSTRate = iTxcs1;
                    }

                    sTaxPerCent = dt.Rows[r]["IM_Tax02Perc"].ToString();
                    sTemp = sTaxPerCent.Split(',');
                    if (sTemp.Length > 2)
                    {
                        int iTxcs1;
                        if (Int32.TryParse(sTemp[2], out iTxcs1))
                            ObjFilter.SGSTRate = iTxcs1;
                    }


                    sTaxPerCent = dt.Rows[r]["IM_Tax03Perc"].ToString();
                    sTemp = sTaxPerCent.Split(',');
                    if (sTemp.Length > 2)
                    {
                        int iTxcs1;
                        if (Int32.TryParse(sTemp[2], out iTxcs1))
                            ObjFilter.IGSTRate = iTxcs1;
                    }
                    ObjFilter.CessRate = 0;

                   

                    // The GST rate sent is the sum of the three rates. CGST 9 and SGST 9 with IGST
                    // 0 give 18.
                    ObjFilter.GSTRate = (ObjFilter.CGSTRate + ObjFilter.SGSTRate + ObjFilter.IGSTRate);
                    ObjFilter.TaxableTraValue = ObjFilter.TaxableValue;
                    ObjFilter.TotalTraValue = ObjFilter.TaxableValue;
                    ObjFilter.IGSTTraValue = ObjFilter.IGSTValue;
                    ObjFilter.SGSTTraValue = ObjFilter.SGSTValue;
                    ObjFilter.CGSTTraValue = ObjFilter.CGSTValue;
                    ObjFilter.CessTraValue = ObjFilter.CessValue;
                    // The line value adds the taxable value and all taxes. Taxable 1000 with CGST
                    // 90, SGST 90 and no IGST or cess gives 1180. TCS, round-off and bill amount
                    // are not part of it.
                    ObjFilter.ItemValue = ObjFilter.TaxableValue + ObjFilter.IGSTValue + ObjFilter.SGSTValue + ObjFilter.CGSTValue + ObjFilter.CessValue;
                    ObjFilter.srno = 1;
                    postdata = get_data_Invoice_Transaction(ObjFilter, postdata, true);
                    // Each invoice is posted on its own, with one service call per row.
                    int FillBill = GenerateEInvoice(postdata, ObjFilter, currdate, FileName);

                }
                return 1;
            }
            catch (Exception ex)
            {
                // The log file name is the last one built, or empty when the failure came before
                // the first row.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                oGlobal.objLog.WriteEinvoiceLog(FileName, "Err  : " + LogMessage);
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Posts one invoice's JSON and stores the result. Returns 0 when the quota is used up, no
        /// token is obtained, or an exception is caught. Otherwise it returns 1, even when the
        /// service rejects the invoice; in that case the rejection is passed to save_error_new.
        /// </summary>
        public int GenerateEInvoice(string postData, Filter ObjFilter, string CurrentDate, string FileName)
        {
            try
            {
                int errorcount = 0;

                int ewaycount = 0;
                // get_ewaybill_count gives the number of calls used, and generation stops once it
                // reaches EwayCounter. A warning shows when fewer than EwayWarningCounter remain
                // but work continues. For example, a limit of 100 with 95 used and a warning level
                // of 10 reports 5 left.
                ewaycount = get_ewaybill_count();
                if (ewaycount >= this.oGlobal.EwayCounter)
                {
                    MessageBox.Show("Your API for e-Invoice/e-Wayy Bill has finished." + Environment.NewLine + " Please contact Weldano For Recharge e-Invoice/e-Way generation.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    return 0;
                }

                if (this.oGlobal.EwayCounter - ewaycount < this.oGlobal.EwayWarningCounter)
                {
                    MessageBox.Show("You have  " + (this.oGlobal.EwayCounter - ewaycount) + " e-Invoice/e-Way Bill APIs balance left in your account." + Environment.NewLine + " Please contact Weldano For Recharge e-Invoice/e-Way generation.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }


                // tokenexprity starts at the current time and token starts empty, so the check
                // below is true on every call and a new token is requested each time.
                DateTime tokenexprity = DateTime.Now;
                string token = "";
                DataTable dt = new DataTable();
                List<server_error> server_error_list = new List<server_error>();
                List<server_manager> server_manager_list = new List<server_manager>();
                if (postData.Length > 0)
                {
                    // A slash followed by a space is rewritten as a slash followed by a tab.
                    if (postData.Contains("/ "))
                    {
                        postData = postData.Replace("/ ", "/\t");
                        postData = postData.Replace("/  ", "/\t");
                        postData = postData.Replace("/   ", "/\t");
                    }
                    // Whatever the last character of the built JSON is gets dropped, and then "
                    // ]}" is appended to close it. An empty string gets only the closing text.
                    postData = postData.Substring(0, postData.Length - 1);
                }
                postData += " ]}";

                // The JSON travels inside a form body whose fields are separated by &, so any & in
                // the data would split the json1 field. It is replaced with the word and.
                postData = postData.Replace("&", "and");

                if (tokenexprity <= DateTime.Now || token == "")
                {
                    // The returned token text N stops with the expired-demo message, and 0 stops
                    // with the login message. Both return 0 without posting.
                    token = Get_Token_Einvoice(ref tokenexprity);
                    DateTime.Compare(tokenexprity, DateTime.Now);
                    if (token == "N")
                    {
                        MessageBox.Show("Your Demo for e-Invoice/e-Way bill has expired." + Environment.NewLine + " Please contact Weldano For Validating e-Invoice/E-bill generation.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        return 0;
                    }

                    if (token == "0")
                    {
                        MessageBox.Show("Token not Generated.. invalid id and password" + Environment.NewLine + " Please contact Weldano For Validating e-Invoice/E-bill generation.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        return 0;
                    }
                }

                // The JSON is logged both to a json log keyed by InvNo and to this invoice's log
                // before posting.
                oGlobal.objLog.Writejson(ObjFilter.InvNo.ToString(), postData);
                oGlobal.objLog.WriteEinvoiceLog(FileName, "Json : " + postData);
                MessageBox.Show("postdata generated", "OK", MessageBoxButtons.OK);

                string postDataNew = "";

                // The form carries the JSON plus the ASP credentials, GST number, user name,
                // password and token from oGlobal. The values are concatenated as they are.
                postDataNew = "json1=" + postData + "&aspid=" + this.oGlobal.TaxproaspId + "&asppassword=" + this.oGlobal.Taxproasppassword + "&gstno=" + this.oGlobal.GSTNo + "&user_name=" + this.oGlobal.GSTId + "&eInvPwd=" + this.oGlobal.GSTPassword + "&token=" + token+"";

                string url = oGlobal.WebURLWay + "einvbillapi1.php";



                string httpResult = "";
                // The request goes to einvbillapi1.php under WebURLWay, and the raw response is
                // logged before it is inspected.
                httpResult = webPostMethod(postDataNew, url, "GENEWAYBILL", "");

                oGlobal.objLog.WriteEinvoiceLog(FileName, "Response : " + httpResult);

                // Any of the three status keys with value 0 marks a rejection. The exception is a
                // response that also carries ErrorCode 2150, which falls through to the IRN branch
                // below.
                if ((httpResult.Contains("\"status_cd\":\"0\"") || httpResult.Contains("\"Status_cd\":\"0\"") || httpResult.Contains("\"Status\":\"0\"")) && !httpResult.Contains("\"ErrorCode\":\"2150\""))
                {
                    var message = "Invoice no :" + ObjFilter.InvoiceNo + " is not done." + Environment.NewLine;
                    MessageBox.Show(message, "Error", MessageBoxButtons.OK);

                    MessageBox.Show(httpResult, "Error", MessageBoxButtons.OK);
                    server_error ObjErrorSave = new server_error();
                    ObjErrorSave.fromgstno__e_fromgstno = this.oGlobal.GSTNo;
                    ObjErrorSave.fromname__e_fromname = this.oGlobal.CmpName;
                    ObjErrorSave.togstno__e_togstno = ObjFilter.CustGstNo;
                    ObjErrorSave.toname__e_toname = ObjFilter.CustomerName;
                    ObjErrorSave.billno__e_billno = ObjFilter.InvoiceNo;
                    ObjErrorSave.billdate__e_billdate = ObjFilter.FromDate;
                    ObjErrorSave.entrydate__e_entrydate = System.DateTime.Now;
                    ObjErrorSave.apierror__e_apierror = httpResult.ToString();
                    ObjErrorSave.error__e_error = message;
                    ObjErrorSave.type__e_type = "GENINVBILL";
                    server_error_list.Add(ObjErrorSave);
                    errorcount++;

                }
                else
                {
                    // A response that mentions Irn counts as success. Each value is cut out at
                    // fixed character offsets from its key name rather than parsed as JSON, so any
                    // change in the response's spacing or quoting shifts the extracted text.
                    if (httpResult.ToString().Contains("Irn"))
                    {

                        string EinvoiceIRN = "";
                        string EInvoiceAckNo = "";
                        string GetEInvoiceAckDate1 = "";
                        string GetEInvoiceAckDate2 = "";
                        int j = 0;
                        string Image= "";
                        // With ErrorCode 2150, the IRN starts 6 characters after Irn and runs to 7
                        // characters before the end of the whole response. AckNo starts 7
                        // characters after its key and ends at the next comma. AckDt starts 8
                        // characters after its key and stops one character before the next comma.
                        if (httpResult.Contains("\"ErrorCode\":\"2150\""))
                        {
                          j = httpResult.IndexOf("Irn");
                            GetEInvoiceAckDate2 = httpResult.Substring(j + 6);
                            EinvoiceIRN = GetEInvoiceAckDate2.Substring(0, GetEInvoiceAckDate2.Length - 7);

                            j = httpResult.IndexOf("AckNo");
                            GetEInvoiceAckDate2 = httpResult.Substring(j + 7);
                            j = GetEInvoiceAckDate2.IndexOf(",");
                            EInvoiceAckNo = GetEInvoiceAckDate2.Substring(0, j);

                            j = httpResult.IndexOf("AckDt");
                            GetEInvoiceAckDate2 = httpResult.Substring(j + 8);
                            j = GetEInvoiceAckDate2.IndexOf(",");
                            GetEInvoiceAckDate1 = GetEInvoiceAckDate2.Substring(0, j - 1);
                        }
                        else
                        {
                            // Here each value starts a fixed distance past its key: 8 for Irn, 10
                            // for AckNo and AckDt, and 16 for QrCodeImage. Each ends 2 characters
                            // before the next comma. For example, Irn at index 40 is read from 48,
                            // and a comma 70 characters further on keeps 68 characters.
                            j = httpResult.IndexOf("Irn");
                            GetEInvoiceAckDate2 = httpResult.Substring(j + 8);
                            j = GetEInvoiceAckDate2.IndexOf(",");
                            EinvoiceIRN = GetEInvoiceAckDate2.Substring(0, j-2);

                            j = httpResult.IndexOf("AckNo");
                            GetEInvoiceAckDate2 = httpResult.Substring(j + 10);
                            j = GetEInvoiceAckDate2.IndexOf(",");
                            EInvoiceAckNo = GetEInvoiceAckDate2.Substring(0, j - 2);

                            j = httpResult.IndexOf("AckDt");
                            GetEInvoiceAckDate2 = httpResult.Substring(j + 10);
                            j = GetEInvoiceAckDate2.IndexOf(",");
                            GetEInvoiceAckDate1 = GetEInvoiceAckDate2.Substring(0, j - 2);
                            if (httpResult.Contains("QrCodeImage"))
                            {
                                j = httpResult.IndexOf("QrCodeImage");
                                GetEInvoiceAckDate2 = httpResult.Substring(j + 16);
                                j = GetEInvoiceAckDate2.IndexOf(",");
                                Image = GetEInvoiceAckDate2.Substring(0, j - 2);
                            }
                            
                        }
                       
                        // The acknowledgement date text is parsed with the current culture. A form
                        // it cannot read throws into the catch, and nothing is saved for this
                        // invoice.
                        DateTime EInvoiceAckDate = Convert.ToDateTime(GetEInvoiceAckDate1);
                        cn = objCmp.ConnectForReader(0);

                        // The QR text from the response is base64. An empty Image decodes to an
                        // empty array, which is never bound because the query below leaves out the
                        // QR column.
                        var imgdat = Convert.FromBase64String(Image);
                        string query = "";
                        // The QR column is written only when an image was found, so a reply
                        // without one leaves any stored image unchanged.
                        if (Image != "")
                        {
                            query = "Update invoice_master set  IM_EInvoiceIRN = @EInvoiceIRN,IM_QrCode=@QrCode,IM_EInvoiceAckDate =@IM_EInvoiceAckDate ,IM_EInvoiceAckNo =@EInvoiceAckNo where IM_Id = @InvoiceId";
                        }
                        else
                        {
                            query = "Update invoice_master set  IM_EInvoiceIRN = @EInvoiceIRN,IM_EInvoiceAckDate =@IM_EInvoiceAckDate ,IM_EInvoiceAckNo =@EInvoiceAckNo where IM_Id = @InvoiceId";
                        }
                        MySqlCommand cmd = new MySqlCommand(query, cn);
                        cmd.Parameters.AddWithValue("@EInvoiceIRN", EinvoiceIRN);
                        cmd.Parameters.AddWithValue("@EInvoiceAckNo", EInvoiceAckNo);
                        cmd.Parameters.AddWithValue("@IM_EInvoiceAckDate", EInvoiceAckDate);
                        if(Image != "")
                        {
                            cmd.Parameters.AddWithValue("@QrCode", imgdat);
                        }
                        
                        // InvoiceId is the class field set by the caller's loop, not a value
                        // carried in ObjFilter.
                        cmd.Parameters.AddWithValue("@InvoiceId", InvoiceId);
                        cmd.ExecuteNonQuery();

                    }
                    else
                    {
                        // A reply with no status 0 and no Irn is reported with the text
                        // error_number derives from it. It is then queued as a GENINVBILL error
                        // alongside the company and customer details.
                        var message = "Invoice no :" + ObjFilter.InvoiceNo + " is not done." + Environment.NewLine;
                        message += error_number(httpResult);
                        MessageBox.Show(message, "Error", MessageBoxButtons.OK);
                        server_error ObjErrorSave = new server_error();
                        ObjErrorSave.fromgstno__e_fromgstno = this.oGlobal.GSTNo;
                        ObjErrorSave.fromname__e_fromname = this.oGlobal.CmpName;
                        ObjErrorSave.togstno__e_togstno = ObjFilter.CustGstNo;
                        ObjErrorSave.toname__e_toname = ObjFilter.CustomerName;
                        ObjErrorSave.billno__e_billno = ObjFilter.InvoiceNo;
                        ObjErrorSave.billdate__e_billdate = ObjFilter.FromDate;
                        ObjErrorSave.entrydate__e_entrydate = System.DateTime.Now;
                        ObjErrorSave.apierror__e_apierror = httpResult.ToString();
                        ObjErrorSave.error__e_error = message;
                        ObjErrorSave.type__e_type = "GENINVBILL";
                        server_error_list.Add(ObjErrorSave);
                        errorcount++;
                    }
                }
                if (server_manager_list.Count > 0)
                {
                    save_manager_new(server_manager_list);
                }
                // save_error_new runs once per invoice with the errors queued above.
                if (server_error_list.Count > 0)
                {
                    save_error_new(server_error_list);
                }
                return 1;
            }
            catch (Exception ex)
            {
                // Failures are written to the invoice log, shown to the user and added to the
                // exception log before returning 0.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                oGlobal.objLog.WriteEinvoiceLog(FileName, "Err  : " + LogMessage);
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

    }

}
