/*
 * Queries purchase invoices and generates e-way bills for them through a web API. Callers pass
 * comma-separated id strings, and each one goes through ToSafeIdList, which keeps only numeric ids
 * before they are spliced into SQL IN lists. For each selected invoice, Generate_EwayBill_Http
 * checks the remaining API balance, loads the invoice with its party and transport details and
 * validates it. It then builds a JSON payload from the header and the HSN-grouped lines, posts it
 * with a reused access token and writes the returned bill number and date back to the invoice. The
 * public methods catch exceptions instead of throwing them, and all but validate_ewaybill show the
 * message and write it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using MySql.Data.MySqlClient;
using ABM6_Account.Defination;
using ABM6_Voucher;
using ABM6_Account;

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        /// <summary>
        /// Reports whether any company row has the e-way flag set. The query returns only rows
        /// matching 'Y', so the result is that flag value when at least one such row exists, and
        /// "N" otherwise or on any exception.
        /// </summary>
        public string validate_ewaybill()
        {
            try
            {
                // The reader is closed before the result is returned.
                localcn = objCmp.LocalConnectForReader();
                string ssql = "";
                string strewaybill = "N";
                ssql = " select * from cmp_master where cm_ewayflag = 'Y'";
                MySqlCommand cmd = new MySqlCommand(ssql, localcn);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    // Rows returned already match the 'Y' filter, so the last non-empty flag value
                    // read becomes the result.
                    if (dr["cm_ewayflag"] != null && dr["cm_ewayflag"].ToString() != "")
                    {
                        strewaybill = dr["cm_ewayflag"].ToString();
                    }
                }
                dr.Close();
                return strewaybill;
            }
            catch (Exception)
            {
                return "N";
            }
        }

        /// <summary>
        /// Stamps a job number, a job date and a worker account onto every purchase whose id is in
        /// the comma-separated PurchaseId list. Returns 1 after the update runs and 0 when it
        /// throws. The worker id written to IM_Supp2Id is the column that
        /// ReadAll_PurchaseList_WorkerName joins on.
        /// </summary>
        public long UPdate_MillNo_Invoice(long workerId, string JobNo, DateTime JobDate, string PurchaseId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string strqry = " update purchase_master  Set IM_AONo=@JobNo  ";
                // Only the date part is written, formatted as yyyy-MM-dd. JobNo goes through a
                // parameter, and a null job number is stored as an empty string.
                strqry += " , IM_AODate='" + JobDate.ToString("yyyy-MM-dd") + "' ";
                strqry += "  ,IM_Supp2Id = " + workerId + " ";
                // Ids are reduced to numbers first, so an input such as "5, '7',abc" becomes
                // "5,7".
                strqry += "  where IM_Id in  (" + ToSafeIdList(PurchaseId) + ")";
                MySqlCommand cmd = new MySqlCommand(strqry, cn);
                cmd.Parameters.AddWithValue("@JobNo", JobNo ?? "");
                cmd.ExecuteNonQuery();
                return 1;
            }
            catch (Exception Ex)
            {
                LogMessage = ("Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source);
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }


        /// <summary>
        /// Appends to the caller's table the purchases listed in StrIds, together with the name of
        /// the account stored in IM_Supp2Id, returned as WorkerName. The join is inner, so a
        /// purchase whose IM_Supp2Id matches no account row is left out.
        /// </summary>
        public void ReadAll_PurchaseList_WorkerName(ref DataTable dt, string StrIds)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string strSql = Environment.NewLine;
                strSql += " select M.*,W.AM_AccName WorkerName  " + Environment.NewLine;
                strSql += "  from purchase_master M,account_master W ";
                strSql += "  where M.IM_Supp2Id = W.AM_AccId ";
                strSql += "  and M.IM_Id in (" + ToSafeIdList(StrIds) + ")";
                MySqlDataAdapter da = new MySqlDataAdapter(strSql, cn);
                da.Fill(dt);
                cn.Close();
            }
            catch (Exception Ex)
            {
                LogMessage = ("Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source);
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads one row per invoice line for the listed purchases. Each row combines header
        /// columns, customer and transport names, customer address and contact details, item name,
        /// HSN code and unit. All joins are inner, so an invoice without a customer detail row, a
        /// transport account, an HSN match or a unit match returns no lines. Rows are sorted by
        /// invoice date, then invoice number.
        /// </summary>
        public void Read_Purchase_BELLEVIO_ForExcel(ref DataTable dt, string StrIds)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string sSql = Environment.NewLine;
                sSql += "  select M.*,  AM.Am_AccName CustName,  T.Am_AccName TransportName,AD.AD_CGSTNo GSTNo,AD.AD_Address1,AD.AD_Address2 ,AD.AD_Distance,AD.AD_Pin,AD.AD_GState ,AD.AD_City,TD.AD_CGSTNo TransportGSTNo,AD.AD_GStateCode ,AD.AD_Email,AD.AD_CtMob1," + Environment.NewLine;
                sSql += " IT.*,I.IM_ItemName ItemName, H.HM_HSNCode HSNCode , UM.UM_Unit " + Environment.NewLine;
                sSql += "  from purchase_master M,purchase_transaction IT,items I,g_hsn_master H, account_master AM,account_master T, account_detail AD,account_detail TD  , Unit_Master UM " + Environment.NewLine;
                sSql += "  where  M.IM_CustId=AM.AM_AccId and M.IM_Id=IT.IT_Id and IT.IT_ItemId = I.IM_ItemId and IT.IT_HSNId = H.HM_Id  and I.IM_UnitId=UM.UM_Id " + Environment.NewLine;
                sSql += "  and M.IM_CustId = AD.AD_AccId   and M.IM_TransportId = TD.AD_AccId and M.IM_TransportId = T.AM_AccId   " + Environment.NewLine;
                sSql += " and M.IM_id in (" + ToSafeIdList(StrIds) + ")";
                sSql += " Order by date(M.IM_date), M.IM_InvNo  " + Environment.NewLine;
                MySqlDataAdapter da = new MySqlDataAdapter(sSql, cn);
                da.Fill(dt);
            }
            catch (Exception Ex)
            {
                LogMessage = ("Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source);
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Turns a comma-separated id string into a list of plain integers for an SQL IN clause.
        /// Each piece is trimmed of spaces and single quotes and kept only if it parses as a long.
        /// Example: " 12,'15', x ,-3" gives "12,15,-3". Null or empty input, or input with no
        /// numeric piece, returns an empty string.
        /// </summary>
        private static string ToSafeIdList(string ids)
        {
            if (string.IsNullOrEmpty(ids))
            {
                return "";
            }
            List<string> parts = new List<string>();
            foreach (string part in ids.Split(','))
            {
                long id;
                if (long.TryParse(part.Trim(' ', '\''), out id))
                {
                    // Writing out the parsed number rather than the original text means only
                    // digits and a sign can reach the query.
                    parts.Add(id.ToString());
                }
            }
            return string.Join(",", parts);
        }

        /// <summary>
        /// Generates an e-way bill for each listed purchase invoice and returns 1 when the loop
        /// finishes. It returns 0 when the balance is used up, when no token is obtained, when the
        /// response carries one of the stop codes, or when an exception occurs. Invoices that fail
        /// local checks, or that the user declines, are skipped with a message and do not change
        /// the return value.
        /// </summary>
        public int Generate_EwayBill_Http(string StrIds)
        {
            ABM6_Voucher.Defination.Filter objfill = new ABM6_Voucher.Defination.Filter();
            string strfilename = "";
            try
            {
                // Balance check before any work. With EwayCounter 100 and 95 calls counted, 5
                // remain; if EwayWarningCounter is 10, the warning is shown but generation still
                // goes ahead. At 100 or more used, the method stops with 0.
                int cou = get_ewaybill_count();
                if (cou >= oGlobal.EwayCounter)
                {
                    System.Windows.Forms.MessageBox.Show("Your API for e-Invoice/e-Way Bill has finished." + Environment.NewLine + " Please contact Weldano For Recharge e-Invoice/e-Way generation.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    return 0;
                }
                int availablecou = oGlobal.EwayCounter - cou;
                if (availablecou < oGlobal.EwayWarningCounter)
                {
                    System.Windows.Forms.MessageBox.Show("You have  " + availablecou + " e-Invoice/e-Way Bill APIs balance left in your account."+ Environment.NewLine + " Please contact Weldano For Recharge e-Invoice/e-Way generation.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
                string fle = "";
                // Holds the token expiry. It starts at the current time, so the first invoice that
                // reaches the post requests a token. Get_Token receives it by reference, and the
                // time it leaves there decides when a later invoice fetches a fresh token instead
                // of reusing TaxproApiGetAccessToken.
                DateTime dtdegatetime = DateTime.Now;
                string TaxproApiGetAccessToken = "";
                DataTable dt = new DataTable();
                // Results of each post are collected in these lists. save_manager_new and
                // save_error_new write them in one go at the end of the batch, or before the early
                // return on a stop code.
                List<server_error> error = new List<server_error>();
                List<server_manager> server = new List<server_manager>();

                cn = objCmp.ConnectForReader(0);
                string sSql = Environment.NewLine;
                // Header query: one row per invoice with the customer's name, address, pincode,
                // state code and distance, plus the transport account's name and GST number. Inner
                // joins drop invoices that lack a customer detail row or a transport account.
                sSql += "  select M.*,  AM.Am_AccName CustName,  T.Am_AccName TransportName,AD.AD_CGSTNo,AD.AD_Address1,AD.AD_Address2 ,AD.AD_Distance,AD.AD_Pin,AD.AD_GState,AD.AD_Pin ,AD.AD_City,TD.AD_CGSTNo TransportGSTNo,AD.AD_GStateCode " + Environment.NewLine;
                sSql += "  from purchase_master M, account_master AM,account_master T, account_detail AD,account_detail TD " + Environment.NewLine;
                sSql += "  where  M.IM_CustId=AM.AM_AccId   " + Environment.NewLine;
                sSql += "  and M.IM_CustId = AD.AD_AccId   and M.IM_TransportId = TD.AD_AccId and M.IM_TransportId = T.AM_AccId   " + Environment.NewLine;
                sSql += " and M.IM_id in (" + ToSafeIdList(StrIds) + ")";
                sSql += " Order by date(M.IM_date), M.IM_InvNo  " + Environment.NewLine;
                MySqlDataAdapter fill = new MySqlDataAdapter(sSql, cn);
                fill.Fill(dt);

                for (int k = 0; k < dt.Rows.Count; k++)
                {
                    string ic = dt.Rows[k]["IM_Id"].ToString();
                    objfill = new ABM6_Voucher.Defination.Filter();
                    objfill.InvoiceNo = dt.Rows[k]["IM_StrInvNo"].ToString();
                    LogMessage = ("Start ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name);
                    // Builds a timestamp of the form yyyy-MM-dd_HH-mm-ss. Combined with the
                    // invoice number, it names the log file that receives every log line for this
                    // invoice, so runs in different seconds write separate files.
                    fle = DateTime.Now.Date.Year + "-" + DateTime.Now.Date.Month.ToString("00") + "-" + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + "-" + DateTime.Now.Minute.ToString("00") + "-" + DateTime.Now.Second.ToString("00");
                    strfilename = objfill.InvoiceNo + "_" + fle + ".txt";
                    oGlobal.objLog.WriteEwayLog(strfilename, LogMessage);
                    objfill.FromDate = System.Convert.ToDateTime(dt.Rows[k]["IM_Date"].ToString());
                    objfill.CustId = System.Convert.ToInt64(dt.Rows[k]["IM_CustId"].ToString());
                    objfill.CustGstNo = dt.Rows[k]["AD_CGSTNo"].ToString();
                    objfill.CustomerName = dt.Rows[k]["CustName"].ToString();
                    // The ship-to fields start as copies of the bill-to customer. They are passed
                    // on as they are unless GetHaste_Detail changes objfill in the ship-to branch.
                    objfill.HasteGstNo = dt.Rows[k]["AD_CGSTNo"].ToString();
                    objfill.HasteName = dt.Rows[k]["CustName"].ToString();
                    objfill.CustAdd1 = dt.Rows[k]["AD_Address1"].ToString();
                    objfill.CustAdd2 = dt.Rows[k]["AD_Address2"].ToString();
                    objfill.CustCity = dt.Rows[k]["AD_City"].ToString();
                    objfill.CustPincode = dt.Rows[k]["AD_Pin"].ToString();
                    objfill.CustStateCode = dt.Rows[k]["AD_GStateCode"].ToString();
                    // An empty or unreadable distance is taken as 0.
                    int distance;
                    int.TryParse(dt.Rows[k]["AD_Distance"].ToString(), out distance);
                    objfill.Distance = distance;
                    // GST checks: an empty number skips the invoice, and so does a number whose
                    // length is not 15, except the literal value "URP", which is accepted despite
                    // its length.
                    if (objfill.CustGstNo == "")
                    {
                        System.Windows.Forms.MessageBox.Show("Add GST Number for " + objfill.CustomerName, "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        continue;
                    }
                    else if (objfill.CustGstNo.Length != 15)
                    {
                        if (objfill.CustGstNo != "URP")
                        {
                            System.Windows.Forms.MessageBox.Show("invalid GST Number for " + objfill.CustomerName, "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            continue;
                        }
                    }

                    // Type "1" is the regular bill. It changes to "2" only when the user confirms
                    // a bill-to/ship-to bill, and the value is saved with the invoice on success.
                    objfill.TransactionType = "1";

                    // A blank ship-to id leaves HasteId at the value a new Filter starts with,
                    // which decides the branch below.
                    if (dt.Rows[k]["IM_HasteId"] != null && dt.Rows[k]["IM_HasteId"].ToString() != "")
                    {
                        objfill.HasteId = long.Parse(dt.Rows[k]["IM_HasteId"].ToString());
                    }
                    if (objfill.HasteId > 0)
                    {
                        string msgest = "Are you sure you want to generate " + Environment.NewLine;
                        msgest += "Bill To - Ship To EwayBill for " + Environment.NewLine;
                        msgest += "Bill no " + objfill.InvoiceNo + " ??" + Environment.NewLine;
                        // Declining the ship-to bill does not skip the invoice. A second question
                        // offers a regular bill, and only a No there skips it.
                        if (System.Windows.Forms.MessageBox.Show(msgest, "Question", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                        {
                            GetHaste_Detail(ref objfill);
                            // This check runs after GetHaste_Detail, so it validates whatever
                            // pincode objfill holds after that call; exactly six characters are
                            // required.
                            if (objfill.CustPincode == "")
                            {
                                System.Windows.Forms.MessageBox.Show("Add Pincode for " + objfill.HasteName, "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                continue;
                            }
                            else if (objfill.CustPincode.Length != 6)
                            {
                                System.Windows.Forms.MessageBox.Show("invalid Pincode for " + objfill.HasteName, "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                continue;
                            }
                            objfill.TransactionType = "2";
                        }
                        else
                        {
                            string msgsh = "Do you want to generate " + Environment.NewLine;
                            msgsh += "A Regular  EwayBill for " + Environment.NewLine;
                            msgsh += "Bill no " + objfill.InvoiceNo + " ??" + Environment.NewLine;
                            if (System.Windows.Forms.MessageBox.Show(msgsh, "Question", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                            {
                                continue;
                            }
                        }
                    }
                    else
                    {
                        // Regular bill: the customer's pincode must be present and exactly six
                        // characters long.
                        if (objfill.CustPincode == "")
                        {
                            System.Windows.Forms.MessageBox.Show("Add Pincode for " + objfill.CustomerName, "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            continue;
                        }
                        else if (objfill.CustPincode.Length != 6)
                        {
                            System.Windows.Forms.MessageBox.Show("invalid Pincode for " + objfill.CustomerName, "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            continue;
                        }
                    }

                    // These conversions throw on a null or non-numeric column. That ends the whole
                    // batch through the catch block rather than skipping just this invoice.
                    objfill.RndAmt = (System.Convert.ToDouble(dt.Rows[k]["IM_RndOff"].ToString()));
                    objfill.GNetAmt = (System.Convert.ToDouble(dt.Rows[k]["IM_GNetAmt"].ToString()));
                    objfill.TaxableValue = (System.Convert.ToDouble(dt.Rows[k]["IM_GTaxable"].ToString()));
                    objfill.CGSTValue = (System.Convert.ToDouble(dt.Rows[k]["IM_GCGST"].ToString()));
                    objfill.SGSTValue = (System.Convert.ToDouble(dt.Rows[k]["IM_GSGST"].ToString()));
                    objfill.IGSTValue = (System.Convert.ToDouble(dt.Rows[k]["IM_GIGST"].ToString()));
                    objfill.CessValue = (System.Convert.ToDouble(dt.Rows[k]["IM_CessAmt"].ToString()));
                    objfill.BillAmt = (System.Convert.ToDouble(dt.Rows[k]["IM_BillAmt"].ToString()));

                    objfill.TransportName = dt.Rows[k]["TransportName"].ToString();
                    objfill.TransportGSTNo = dt.Rows[k]["TransportGSTNo"].ToString();
                    // Both the transport name and the transport GST number are required; a missing
                    // one skips the invoice with a message.
                    if (objfill.TransportName == "")
                    {
                        System.Windows.Forms.MessageBox.Show("Add Transport name for bill no " + objfill.InvoiceNo);
                        continue;
                    }
                    if (objfill.TransportGSTNo == "")
                    {
                        System.Windows.Forms.MessageBox.Show("Add Transport GSTNumber  for bill no " + objfill.InvoiceNo);
                        continue;
                    }
                    // get_data_master builds the starting text of the payload from the header
                    // fields. Each item line is then added by get_data_Transaction, which takes
                    // the text so far and returns it extended.
                    string input = get_data_master(objfill);

                    sSql = Environment.NewLine;
                    // Item query: the lines of this invoice are grouped by HSN and rate type.
                    // Pieces, meters, taxable value and tax amounts are summed per group, while
                    // the tax percentages are taken from one row of the group.
                    sSql = "  select HM_HSNCode,HM_Desc,IT_RateType,sum(IT_Pcs) TotalPcs,sum(IT_Mtrs) TotalMtrs, " + Environment.NewLine;
                    sSql += " sum(IT_TotalGSt) TotalGST,sum(IT_TaxablAmt) TotalTaxablAmt,sum(IT_SubTotal) SubTotal, " + Environment.NewLine;
                    sSql += " IT_CGSTPer CGSTPer,IT_SGSTPer SGSTPer,IT_IGSTPer IGSTPer,IT_CessPer CessPer ,   " + Environment.NewLine;
                    sSql += "   sum(IT_CGSTAmt) CGSTAmt,sum(IT_SGSTAmt) SGSTAmt,sum(IT_IGSTAmt) IGSTAmt,sum(IT_CessAmt) CessAmt  " + Environment.NewLine;
                    sSql += "   from purchase_transaction IT, g_hsn_master HM   " + Environment.NewLine;
                    sSql += "   where HM.HM_Id = IT.IT_HSnId    " + Environment.NewLine;
                    // ic comes from the IM_Id column of the header query, so only a stored id is
                    // placed here.
                    sSql += "   and IT.IT_Id = " + ic + " group by  IT_HSnId,IT_RateType " + Environment.NewLine;
                    DataTable dt1 = new DataTable();
                    fill = new MySqlDataAdapter(sSql, cn);
                    fill.Fill(dt1);

                    for (int i = 0; i < dt1.Rows.Count; i++)
                    {
                        // Item numbers start at 1 and follow the order of the grouped rows.
                        objfill.No1 = i + 1;
                        objfill.HsnName = (dt1.Rows[i]["HM_HSNCode"].ToString());
                        objfill.ItemName = (dt1.Rows[i]["HM_Desc"].ToString());
                        objfill.ItemsDesc = (dt1.Rows[i]["HM_Desc"].ToString());

                        // Rate type "P" reports the summed pieces as PIECES; any other rate type
                        // reports the summed meters as METERS.
                        if (dt1.Rows[i]["IT_RateType"].ToString() == "P")
                        {
                            objfill.Qty = (System.Convert.ToDouble(dt1.Rows[i]["TotalPcs"].ToString()));
                            objfill.UnitName = "PIECES";
                        }
                        else
                        {
                            objfill.Qty = (System.Convert.ToDouble(dt1.Rows[i]["TotalMtrs"].ToString()));
                            objfill.UnitName = "METERS";
                        }

                        objfill.CGSTRate = (System.Convert.ToDouble(dt1.Rows[i]["CGSTPer"].ToString()));
                        objfill.SGSTRate = (System.Convert.ToDouble(dt1.Rows[i]["SGSTPer"].ToString()));
                        objfill.IGSTRate = (System.Convert.ToDouble(dt1.Rows[i]["IGSTPer"].ToString()));
                        objfill.CessRate = (System.Convert.ToDouble(dt1.Rows[i]["CessPer"].ToString()));
                        objfill.TaxableTraValue = (System.Convert.ToDouble(dt1.Rows[i]["TotalTaxablAmt"].ToString()));
                        objfill.IGSTTraValue = (System.Convert.ToDouble(dt1.Rows[i]["IGSTAmt"].ToString()));
                        input = get_data_Transaction(objfill, input);

                    }

                    // Drops the final character of the assembled text before the closing " ]}" is
                    // added. When the text is empty, only " ]}" is appended.
                    if (input.Length > 0)
                    {
                        // A slash followed by one to three spaces becomes a slash followed by a
                        // tab. The longest run is replaced first, so "/   " turns into a single
                        // tab rather than a tab followed by leftover spaces.
                        if (input.Contains("/ "))
                        {
                            input = input.Replace("/   ", "/\t");
                            input = input.Replace("/  ", "/\t");
                            input = input.Replace("/ ", "/\t");
                        }
                        input = input.Substring(0, input.Length - 1);
                    }
                    input = input + " ]}";
                    // The payload travels as one form field in a string joined with '&', so an
                    // ampersand inside it would cut the field short. Every ampersand is therefore
                    // replaced with the word "and".
                    input = input.Replace("&", "and");
                    if (dtdegatetime <= DateTime.Now || TaxproApiGetAccessToken == "")
                    {
                        TaxproApiGetAccessToken = Get_Token(ref dtdegatetime);
                        // Get_Token signals failure with "N" or "0". Either value ends the batch
                        // with 0 before anything is posted for this invoice.
                        if (TaxproApiGetAccessToken == "N")
                        {
                            System.Windows.Forms.MessageBox.Show("Your Demo for e-Invoice/e-Way bill has expired." + Environment.NewLine + " Please contact Weldano For Validating e-Invoice/e-Way generation.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            return 0;
                        }
                        if (TaxproApiGetAccessToken == "0")
                        {
                            System.Windows.Forms.MessageBox.Show("Token not Generated.. invalid id and password" + Environment.NewLine + " Please contact Weldano For Validating e-Invoice/e-Way generation.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            return 0;
                        }
                    }
                    oGlobal.objLog.WriteEwayLog(strfilename, "Json : " + input);
                    // The payload and credentials are joined as name=value pairs without encoding
                    // here, and webPostMethod receives the finished string along with the tag
                    // GENEWAYBILL.
                    String Paramval = "json1=" + input + "&aspid=" + oGlobal.TaxproaspId + "&asppassword=" + oGlobal.Taxproasppassword
                                        + "&gstno=" + oGlobal.GSTNo + "&gstid=" + oGlobal.GSTId + "&gstpassword=" + oGlobal.GSTPassword + "&token=" + TaxproApiGetAccessToken + "&invoiceno=" + objfill.InvoiceNo;
                    String strUrl = oGlobal.WebURLWay + "ewaybillapi1.php";


                    String TaxproApiStatus = webPostMethod(Paramval, strUrl, "GENEWAYBILL", "");
                    oGlobal.objLog.WriteEwayLog(strfilename, "Response : " + TaxproApiStatus);
                    // A status_cd of "0" in the response is treated as failure. The text from
                    // error_number is shown, an error record is queued and nothing is written to
                    // the invoice.
                    if (TaxproApiStatus.Contains("\"status_cd\":\"0\""))
                    {
                        string msgest = "Invoice no :" + objfill.InvoiceNo + " is not done." + Environment.NewLine;
                        msgest += error_number(TaxproApiStatus);
                        System.Windows.Forms.MessageBox.Show(msgest, "Error", System.Windows.Forms.MessageBoxButtons.OK);
                        server_error se = new server_error();
                        se.fromgstno__e_fromgstno = oGlobal.GSTNo;
                        se.fromname__e_fromname = oGlobal.CmpName;
                        se.togstno__e_togstno = objfill.CustGstNo;
                        se.toname__e_toname = objfill.CustomerName;
                        se.billno__e_billno = objfill.InvoiceNo;
                        se.billdate__e_billdate = objfill.FromDate;
                        se.entrydate__e_entrydate = System.DateTime.Now;
                        se.apierror__e_apierror = TaxproApiStatus.ToString();
                        se.error__e_error = msgest;
                        se.type__e_type = "GENEWAYBILL";
                        error.Add(se);
                    }
                    else if (TaxproApiStatus.ToString().Contains("ewayBillNo"))
                    {
                        // Success is recognised by the ewayBillNo key, and the bill number is cut
                        // out of the raw text by position rather than parsed as JSON. Offset 12
                        // skips the key's 10 letters plus its closing quote and colon. So for
                        // ...ewayBillNo":331001234567,... the text up to the next comma gives
                        // 331001234567.
                        int kk = TaxproApiStatus.IndexOf("ewayBillNo");
                        string sty = TaxproApiStatus.Substring(kk + 12);
                        kk = sty.IndexOf(",");
                        string strEwayBillNo = sty.Substring(0, kk);
                        // Skipping 17 characters assumes one following key whose comma, quotes,
                        // 12-letter name, colon and opening quote fill exactly that width. The
                        // date then runs to the next comma minus one character, which drops its
                        // closing quote before Convert.ToDateTime parses it.
                        sty = sty.Substring(kk + 17);
                        kk = sty.IndexOf(",");
                        string dt2 = sty.Substring(0, kk - 1);
                        DateTime oraTime = Convert.ToDateTime(dt2);


                        cn = objCmp.ConnectForReader(0);
                        // On success the invoice is marked with status 'A' and flag 'T', and its
                        // counter is incremented. The bill number, transaction type, parsed date
                        // and full response text are stored with it.
                        sSql = " Update purchase_master set IM_EwayStatus='A',IM_EwayTransactionType=@TransactionType,IM_EwayFlag='T',IM_EwayCtr = (IM_EwayCtr+1), IM_EwayBillNo = @EwayBillNo,IM_EwayBillDate = '" + oraTime.ToString("yyyy-MM-dd HH:mm:ss") + "',IM_EwayBillRemarks = @EwayBillRemarks where IM_Id = " + ic + "";
                        MySqlCommand cmd = new MySqlCommand(sSql, cn);
                        cmd.Parameters.AddWithValue("@TransactionType", objfill.TransactionType ?? "");
                        cmd.Parameters.AddWithValue("@EwayBillNo", strEwayBillNo);
                        cmd.Parameters.AddWithValue("@EwayBillRemarks", TaxproApiStatus);
                        cmd.ExecuteNonQuery();

                        // When the customer had no saved distance, the distance reported in the
                        // response is stored on the customer's account detail. The header query
                        // then reads it for that customer's later bills.
                        if (objfill.Distance == 0)
                        {
                            if (TaxproApiStatus.ToString().Contains("Distance between these two pincodes is"))
                            {
                                string sty1 = TaxproApiStatus;
                                double aa = 0;
                                bool right = false;
                                // Takes the text from "Distance" up to the next comma and parses
                                // only its last four characters after trimming. For example,
                                // "...pincodes is 245" gives " 245", then 245. A value that does
                                // not parse, or that is 0, leaves the account unchanged.
                                int kkk = sty1.IndexOf("Distance");
                                string cc1 = sty1.Substring(kkk);
                                kkk = cc1.IndexOf(",");
                                string lst = cc1.Substring(0, kkk);
                                lst = lst.Substring(lst.Length - 4);
                                lst = lst.Trim();
                                right = double.TryParse(lst, out aa);
                                if (aa > 0)
                                {
                                    //=======================Update distance in customer
                                    sSql = " Update account_detail set AD_Distance ='" + aa + "' where ad_Accid = " + objfill.CustId + ";";
                                    cmd = new MySqlCommand(sSql, cn);
                                    cmd.ExecuteNonQuery();
                                }
                            }
                        }
                    }
                    // A result record is queued for each invoice whose response is processed, with
                    // status "0" for a failure response and "1" otherwise.
                    server_manager mas = new server_manager();
                    mas.type__e_type = "GENEWAYBILL";
                    mas.entrydate__e_entrydate = System.DateTime.Now;
                    mas.apiresponse__e_apiresponse = TaxproApiStatus;
                    mas.fromgstno__e_fromgstno = oGlobal.GSTNo;
                    mas.fromname__e_fromname = oGlobal.FormName;
                    if (TaxproApiStatus.Contains("\"status_cd\":\"0\""))
                    {
                        mas.status__e_status = "0";
                    }
                    else
                    {
                        mas.status__e_status = "1";
                    }
                    mas.action__e_action = "Generate E-way Bill";
                    mas.clientcode__e_clientcode = oGlobal.RegCode;
                    mas.clientid__e_clientid = oGlobal.RegId;
                    mas.clientname__e_clientname = oGlobal.RegName;
                    mas.custgstno__e_custgstno = objfill.CustGstNo;
                    mas.custname__e_custname = objfill.CustomerName;
                    mas.billno__e_billno = objfill.InvoiceNo;
                    mas.billdate__e_billdate = objfill.FromDate;
                    mas.billamt__e_billamt = objfill.BillAmt;
                    mas.frompincode__e_frompincode = oGlobal.FormPincode;
                    mas.topincode__e_topincode = objfill.CustPincode;
                    mas.distance__e_distance = objfill.Distance;
                    server.Add(mas);
                    // Any of these codes in the response saves the records gathered so far and
                    // stops the batch with 0, so later invoices in the list are not attempted.
                    if (TaxproApiStatus.Contains("GSP752") || TaxproApiStatus.Contains("GSP100") || TaxproApiStatus.Contains("GSP101") || TaxproApiStatus.Contains("GSP102"))
                    {
                        if (server.Count > 0)
                        {
                            save_manager_new(server);
                        }
                        if (error.Count > 0)
                        {
                            save_error_new(error);
                        }
                        return 0;
                    }
                    LogMessage = ("End ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name);
                    oGlobal.objLog.WriteEwayLog(strfilename, LogMessage);
                }
                // Normal end: the queued result and error records are saved once for the whole
                // batch.
                if (server.Count > 0)
                {
                    save_manager_new(server);
                }
                if (error.Count > 0)
                {
                    save_error_new(error);
                }
                return 1;
            }
            catch (Exception Ex)
            {
                // Any exception ends the whole batch with 0. The message also goes to the log file
                // of the invoice being processed when it occurred.
                LogMessage = ("Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source);
                oGlobal.objLog.WriteEwayLog(strfilename, "Err  : " + LogMessage);
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
    }
}
