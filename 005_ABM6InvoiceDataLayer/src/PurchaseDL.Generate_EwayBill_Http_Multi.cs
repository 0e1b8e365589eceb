/*
 * Generates one e-way bill over HTTP for a comma-separated set of purchase ids, then records each
 * attempt. It first checks the remaining API balance. It then reads one combined header row for
 * the ids and checks the customer and transport fields. Next it builds a JSON payload from
 * get_data_master and one get_data_Transaction call per HSN and rate-type group, and gets a token
 * before the first post. On success it writes the returned bill number and date back. Log rows
 * collected in plist and ilist are saved at the end, or early on a GSP752/GSP100 response.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;

using MySql.Data.MySqlClient;


namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        private static string AddIdParameters(MySqlCommand cmd, string ids, string prefix)
        {
            string[] parts = ids.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            List<string> names = new List<string>();
            for (int i = 0; i < parts.Length; i++)
            {
                string name = "@" + prefix + i;
                cmd.Parameters.AddWithValue(name, long.Parse(parts[i].Trim()));
                names.Add(name);
            }
            return string.Join(",", names);
        }

        /// <summary>
        /// Returns 1 when the loop finishes, even if rows were skipped by validation or rejected by
        /// the server. Returns 0 when the balance is used up, the token cannot be obtained, a
        /// GSP752/GSP100 response arrives, or any exception is caught.
        /// </summary>
        public int Generate_EwayBill_Http_Multi(string StrIds)
        {
            try
            {
                // Compares generations already used with the allowed total. For example, a counter
                // of 100 with 100 used stops here. With 95 used and a warning threshold of 10, the
                // 5-call warning below is shown and processing continues.
                int ewaycount = get_ewaybill_count();
                if (ewaycount >= oGlobal.EwayCounter)
                {
                    MessageBox.Show("Your API for e-Invoice/e-Way Bill has finished." + Environment.NewLine + " Please contact Weldano For Recharge e-Invoice/e-Way generation.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return 0;
                }
                if (oGlobal.EwayCounter - ewaycount < oGlobal.EwayWarningCounter)
                {
                    MessageBox.Show("You have  " + (oGlobal.EwayCounter - ewaycount) + " e-Invoice/e-Way Bill APIs balance left in your account." + Environment.NewLine + " Please contact Weldano For Recharge e-Invoice/e-Way generation.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                // Setting the expiry to now with an empty token makes the check before the first
                // post always fetch a token. Later rows reuse it until Get_Token's reported expiry
                // passes.
                DateTime tokenExpiryDate = DateTime.Now;
                string Token = "";
                DataTable dt = new DataTable();
                List<ABM6_Account.Defination.server_error> ilist = new List<ABM6_Account.Defination.server_error>();
                List<ABM6_Account.Defination.server_manager> plist = new List<ABM6_Account.Defination.server_manager>();
                cn = objCmp.ConnectForReader(0);
                string Qry = Environment.NewLine + "";

                // The SUM and GROUP_CONCAT aggregates have no GROUP BY, so MySQL folds every
                // matched purchase into a single row. The non-aggregated columns come from one of
                // those rows. The loop below therefore builds one e-way bill covering all ids
                // together.
                Qry = Environment.NewLine + "	select IM_Id,group_concat(im_InvNo) strinvno,IM_StrInvNo,IM_Date,sum(IM_RndOff) IM_RndOff,sum(IM_GNetAmt) IM_GNetAmt,sum(IM_GTaxable) IM_GTaxable,sum(IM_GCGST) IM_GCGST,sum(IM_GSGST) IM_GSGST,sum(IM_GIGST) IM_GIGST,sum(IM_CessAmt) IM_CessAmt,sum(IM_BillAmt) IM_BillAmt,  AM.Am_AccName CustName,  T.Am_AccName TransportName,AD.AD_CGSTNo,AD.AD_Address1,AD.AD_Address2 ,AD.AD_Distance,AD.AD_Pin,AD.AD_GState,AD.AD_Pin ,AD.AD_City,TD.AD_CGSTNo TransportGSTNo,AD.AD_GStateCode " + Environment.NewLine;
                Qry += " 	from purchase_master M, account_master AM,account_master T, account_detail AD,account_detail TD " + Environment.NewLine;
                Qry += " 	where  M.IM_CustId=AM.AM_AccId   " + Environment.NewLine;
                Qry += " 	and M.IM_CustId = AD.AD_AccId   and M.IM_TransportId = TD.AD_AccId and M.IM_TransportId = T.AM_AccId   " + Environment.NewLine;
                MySqlCommand selCmd = new MySqlCommand("", cn);
                // The ids are bound as parameters through AddIdParameters rather than pasted into
                // the SQL text.
                Qry += " and M.IM_id in (" + AddIdParameters(selCmd, StrIds, "mid") + ")";
                selCmd.CommandText = Qry;

                MySqlDataAdapter adpt = new MySqlDataAdapter(selCmd);
                adpt.Fill(dt);

                ABM6_Voucher.Defination.Filter objRpt = new ABM6_Voucher.Defination.Filter();
                for (int dtrow = 0; dtrow < dt.Rows.Count; dtrow++)
                {
                    string invoicenolist = dt.Rows[dtrow]["strinvno"].ToString();
                    // Joins the invoice numbers with dashes instead of commas, so "101,102"
                    // becomes "101-102". This combined value is used as the bill number in
                    // messages, the post data and the log records.
                    invoicenolist = invoicenolist.Replace(",", "-");

                    objRpt.InvoiceNo = invoicenolist;
                    objRpt.FromDate = Convert.ToDateTime(dt.Rows[dtrow]["IM_Date"].ToString());


                    objRpt.CustGstNo = dt.Rows[dtrow]["AD_CGSTNo"].ToString();
                    objRpt.CustomerName = dt.Rows[dtrow]["CustName"].ToString();
                    // The consignee GST number and name reuse the customer's values from the same
                    // row.
                    objRpt.HasteGstNo = dt.Rows[dtrow]["AD_CGSTNo"].ToString();
                    objRpt.HasteName = dt.Rows[dtrow]["CustName"].ToString();
                    objRpt.CustAdd1 = dt.Rows[dtrow]["AD_Address1"].ToString();
                    objRpt.CustAdd2 = dt.Rows[dtrow]["AD_Address2"].ToString();
                    objRpt.CustCity = dt.Rows[dtrow]["AD_City"].ToString();
                    objRpt.CustPincode = dt.Rows[dtrow]["AD_Pin"].ToString();
                    objRpt.CustStateCode = dt.Rows[dtrow]["AD_GStateCode"].ToString();
                    // int.Parse throws on an empty or non-integer distance. The outer catch then
                    // ends the whole run instead of skipping the row.
                    objRpt.Distance = int.Parse(dt.Rows[dtrow]["AD_Distance"].ToString());
                    // Each failed check shows a message and skips the row with continue, before
                    // any request or log record is made. Pincodes longer than six characters are
                    // rejected, but shorter non-empty ones pass.
                    if (objRpt.CustGstNo == "")
                    {
                        MessageBox.Show("Add GST Number for " + objRpt.CustomerName);
                        continue;
                    }
                    if (objRpt.Distance == 0)
                    {
                        MessageBox.Show("Add Distance for " + objRpt.CustomerName);
                        continue;
                    }
                    if (objRpt.CustPincode == "")
                    {
                        MessageBox.Show("Add Pincode for " + objRpt.CustomerName);
                        continue;
                    }
                    if (objRpt.CustPincode.Length > 6)
                    {
                        MessageBox.Show("invalid Pincode for " + objRpt.CustomerName);
                        continue;
                    }
                    objRpt.RndAmt = Convert.ToDouble(dt.Rows[dtrow]["IM_RndOff"].ToString());
                    objRpt.GNetAmt = Convert.ToDouble(dt.Rows[dtrow]["IM_GNetAmt"].ToString());

                    objRpt.TaxableValue = Convert.ToDouble(dt.Rows[dtrow]["IM_GTaxable"].ToString());
                    objRpt.CGSTValue = Convert.ToDouble(dt.Rows[dtrow]["IM_GCGST"].ToString());
                    objRpt.SGSTValue = Convert.ToDouble(dt.Rows[dtrow]["IM_GSGST"].ToString());
                    objRpt.IGSTValue = Convert.ToDouble(dt.Rows[dtrow]["IM_GIGST"].ToString());
                    objRpt.CessValue = Convert.ToDouble(dt.Rows[dtrow]["IM_CessAmt"].ToString());
                    objRpt.BillAmt = Convert.ToDouble(dt.Rows[dtrow]["IM_BillAmt"].ToString());
                    objRpt.TransportName = dt.Rows[dtrow]["TransportName"].ToString();
                    objRpt.TransportGSTNo = dt.Rows[dtrow]["TransportGSTNo"].ToString();
                    if (objRpt.TransportName == "")
                    {
                        MessageBox.Show("Add Transport name for bill no " + objRpt.InvoiceNo);
                        continue;
                    }
                    if (objRpt.TransportGSTNo == "")
                    {
                        MessageBox.Show("Add Transport GSTNumber  for bill no " + objRpt.InvoiceNo);
                        continue;
                    }
                    // get_data_master returns the start of the JSON payload. Each item group is
                    // appended to it in turn, and the result of each call is passed to the next.
                    string Tmp1 = get_data_master(objRpt);
                    Qry = Environment.NewLine + " ";
                    Qry = " select HM_HSNCode,HM_Desc,IT_RateType,sum(IT_Pcs) TotalPcs,sum(IT_Mtrs) TotalMtrs, " + Environment.NewLine;
                    Qry += " sum(IT_TotalGSt) TotalGST,sum(IT_TaxablAmt) TotalTaxablAmt,sum(IT_SubTotal) SubTotal, " + Environment.NewLine;
                    Qry += " IT_CGSTPer CGSTPer,IT_SGSTPer SGSTPer,IT_IGSTPer IGSTPer,IT_CessPer CessPer ,   " + Environment.NewLine;
                    Qry += "   sum(IT_CGSTAmt) CGSTAmt,sum(IT_SGSTAmt) SGSTAmt,sum(IT_IGSTAmt) IGSTAmt,sum(IT_CessAmt) CessAmt  " + Environment.NewLine;
                    Qry += "   from invoice_transaction IT, g_hsn_master HM   " + Environment.NewLine;
                    Qry += "   where HM.HM_Id = IT.IT_HSnId    " + Environment.NewLine;
                    MySqlCommand subCmd = new MySqlCommand("", cn);
                    // Item lines are grouped by HSN and rate type, so each group becomes one line
                    // of the payload with summed pieces, metres, taxable value and tax amounts.
                    Qry += "   and IT.IT_Id in (" + AddIdParameters(subCmd, StrIds, "tid") + ") group by  IT_HSnId,IT_RateType " + Environment.NewLine;
                    subCmd.CommandText = Qry;
                    MySqlDataAdapter adpt1 = new MySqlDataAdapter(subCmd);
                    DataTable dtSub = new DataTable();
                    adpt1.Fill(dtSub);


                    for (int m = 0; m < dtSub.Rows.Count; m++)
                    {
                        // Line numbers start at 1 and follow the order of the grouped rows.
                        objRpt.No1 = m + 1;
                        objRpt.HsnName = dtSub.Rows[m]["HM_HSNCode"].ToString();
                        objRpt.ItemName = dtSub.Rows[m]["HM_Desc"].ToString();

                        objRpt.ItemsDesc = dtSub.Rows[m]["HM_Desc"].ToString();
                        // Rate type "P" reports the summed pieces as the quantity in PIECES. Any
                        // other value reports the summed metres in METERS.
                        if (dtSub.Rows[m]["IT_RateType"].ToString() == "P")
                        {
                            objRpt.Qty = Convert.ToDouble(dtSub.Rows[m]["TotalPcs"].ToString());
                            objRpt.UnitName = "PIECES";
                        }
                        else
                        {
                            objRpt.Qty = Convert.ToDouble(dtSub.Rows[m]["TotalMtrs"].ToString());
                            objRpt.UnitName = "METERS";
                        }

                        objRpt.CGSTRate = Convert.ToDouble(dtSub.Rows[m]["CGSTPer"].ToString());
                        objRpt.SGSTRate = Convert.ToDouble(dtSub.Rows[m]["SGSTPer"].ToString());
                        objRpt.IGSTRate = Convert.ToDouble(dtSub.Rows[m]["IGSTPer"].ToString());
                        objRpt.CessRate = Convert.ToDouble(dtSub.Rows[m]["CessPer"].ToString());
                        objRpt.TaxableTraValue = Convert.ToDouble(dtSub.Rows[m]["TotalTaxablAmt"].ToString());
                        objRpt.IGSTTraValue = Convert.ToDouble(dtSub.Rows[m]["IGSTAmt"].ToString());
                        Tmp1 = get_data_Transaction(objRpt, Tmp1);
                    }
                    // Rewrites a slash followed by spaces as a slash followed by a tab. It then
                    // drops the final character left by the last appended item before the array
                    // and object are closed with " ]}". An empty payload skips both steps and gets
                    // only the closing brackets.
                    if (Tmp1.Length > 0)
                    {
                        if (Tmp1.Contains("/ "))
                        {
                            Tmp1 = Tmp1.Replace("/ ", "/\t");
                            Tmp1 = Tmp1.Replace("/  ", "/\t");
                            Tmp1 = Tmp1.Replace("/   ", "/\t");
                        }
                        Tmp1 = Tmp1.Substring(0, Tmp1.Length - 1);
                    }
                    Tmp1 = Tmp1 + " ]}";
                    // The payload is sent inside form data whose fields are separated by "&". A
                    // literal ampersand in names or addresses would split the json1 field, so it
                    // is replaced with the word "and".
                    Tmp1 = Tmp1.Replace("&", "and");
                    if (tokenExpiryDate <= DateTime.Now || Token == "")
                    {
                        Token = Get_Token(ref tokenExpiryDate);

                        // Get_Token signals failure with special values rather than an exception.
                        // "N" means the demo period has ended and "0" means the credentials were
                        // refused. Either one aborts the whole run with 0 before anything is
                        // saved.
                        if (Token == "N")
                        {
                            MessageBox.Show("Your Demo for e-Invoice/e-Way bill has expired." + Environment.NewLine + " Please contact Weldano For Validating e-Invoice/e-Way generation.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return 0;
                        }
                        if (Token == "0")
                        {
                            MessageBox.Show("Token not Generated.. invalid id and password" + Environment.NewLine + " Please contact Weldano For Validating e-Invoice/e-Way generation.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return 0;
                        }
                    }
                    // Builds a form-style body holding the JSON, the credentials from oGlobal, the
                    // token and the combined invoice number. The values are joined without
                    // encoding, as received.
                    string ramasstPostData2 = "json1=" + Tmp1 + "&aspid=" + oGlobal.TaxproaspId + "&asppassword=" + oGlobal.Taxproasppassword + "&gstno=" + oGlobal.GSTNo + "&gstid=" + oGlobal.GSTId + "&gstpassword=" + oGlobal.GSTPassword + "&token=" + Token + "&invoiceno=" + objRpt.InvoiceNo + "";
                    string serverURL = oGlobal.WebURLWay + "ewaybillapi1.php";

                    string response = webPostMethod(ramasstPostData2, serverURL, "GENEWAYBILL", "");

                    // A status_cd of 0 marks a rejection. The message shows error_number's reading
                    // of the response, and an error record is queued in ilist for saving later.
                    if (response.Contains("\"status_cd\":\"0\""))
                    {
                        string msg = "Invoice no :" + objRpt.InvoiceNo + " is not done." + Environment.NewLine;
                        msg += error_number(response);
                        MessageBox.Show(msg, "Error", MessageBoxButtons.OK);

                        ABM6_Account.Defination.server_error rw1 = new ABM6_Account.Defination.server_error();
                        rw1.fromgstno__e_fromgstno = oGlobal.GSTNo;
                        rw1.fromname__e_fromname = oGlobal.CmpName;
                        rw1.togstno__e_togstno = objRpt.CustGstNo;
                        rw1.toname__e_toname = objRpt.CustomerName;
                        rw1.billno__e_billno = objRpt.InvoiceNo;
                        rw1.billdate__e_billdate = objRpt.FromDate;
                        rw1.entrydate__e_entrydate = System.DateTime.Now;
                        rw1.apierror__e_apierror = response.ToString() ;
                        rw1.error__e_error = msg;
                        rw1.type__e_type = "GENEWAYBILL";
                        ilist.Add(rw1);


                    }
                    else
                    {
                        // Success is recognised only when the response text contains ewayBillNo. A
                        // response with neither marker updates nothing but is still logged below.
                        if (response.ToString().Contains("ewayBillNo"))
                        {

                            // Pulls values out of the raw text by position rather than with a JSON
                            // parser. Skipping 12 characters passes the name plus the closing
                            // quote and colon, so `ewayBillNo":123,` gives "123". After that
                            // comma, 17 characters are skipped to reach the date, and the
                            // character just before the next comma is dropped. A change in
                            // response layout would shift these offsets.
                            int start = response.IndexOf("ewayBillNo");
                            string innerigst = response.Substring(start + 12);
                            start = innerigst.IndexOf(",");
                            string ewbno = innerigst.Substring(0, start);
                            innerigst = innerigst.Substring(start + 17);
                            start = innerigst.IndexOf(",");
                            string ewbdatein = innerigst.Substring(0, start - 1);
                            DateTime ewbdate = Convert.ToDateTime(ewbdatein);
                            cn = objCmp.ConnectForReader(0);
                            MySqlCommand cmd1 = new MySqlCommand("", cn);
                            // Marks every id in the set with the same bill number and date, and
                            // increments its counter. The full response is stored as remarks and
                            // the date is written in MySQL datetime format.
                            Qry = " Update invoice_master set IM_EwayStatus='A',IM_EwayFlag='T',IM_EwayCtr = (IM_EwayCtr+1), IM_EwayBillNo = @EwayBillNo,IM_EwayBillDate = @EwayBillDate,IM_EwayBillRemarks = @EwayBillRemarks where IM_Id in (" + AddIdParameters(cmd1, StrIds, "uid") + ")";
                            cmd1.CommandText = Qry;
                            cmd1.Parameters.AddWithValue("@EwayBillNo", ewbno);
                            cmd1.Parameters.AddWithValue("@EwayBillDate", ewbdate.ToString("yyyy-MM-dd HH:mm:ss"));
                            cmd1.Parameters.AddWithValue("@EwayBillRemarks", response);
                            cmd1.ExecuteNonQuery();

                        }

                    }
                    {
                        // Every row that reaches a post gets a manager record, with status "0" for
                        // a rejection and "1" otherwise. Skipped rows get none.
                        ABM6_Account.Defination.server_manager rw = new ABM6_Account.Defination.server_manager();
                        rw.type__e_type = "GENEWAYBILL";
                        rw.entrydate__e_entrydate = System.DateTime.Now;
                        rw.apiresponse__e_apiresponse = response;
                        rw.fromgstno__e_fromgstno = oGlobal.GSTNo;
                        rw.fromname__e_fromname = oGlobal.FormName;
                        if (response.Contains("\"status_cd\":\"0\""))
                        {
                            rw.status__e_status = "0";
                        }
                        else
                        {
                            rw.status__e_status = "1";
                        }

                        rw.action__e_action = "GENEWAYBILL";
                        rw.clientcode__e_clientcode = oGlobal.RegCode;
                        rw.clientid__e_clientid = oGlobal.RegId;
                        rw.clientname__e_clientname = oGlobal.RegName;
                        rw.custgstno__e_custgstno = objRpt.CustGstNo;
                        rw.custname__e_custname = objRpt.CustomerName;
                        rw.billno__e_billno = objRpt.InvoiceNo;
                        rw.billdate__e_billdate = objRpt.FromDate;
                        rw.billamt__e_billamt = objRpt.BillAmt;
                        rw.frompincode__e_frompincode = oGlobal.FormPincode;
                        rw.topincode__e_topincode = objRpt.CustPincode;
                        rw.distance__e_distance = objRpt.Distance;
                        plist.Add(rw);
                    }

                    // These two response codes stop further processing. The records gathered so
                    // far are saved first, so attempts already made are not lost.
                    if (response.Contains("GSP752") || response.Contains("GSP100"))
                    {
                        if (plist.Count > 0)
                        {
                            save_manager_new(plist);
                        }
                        if (ilist.Count > 0)
                        {
                            save_error_new(ilist);
                        }
                        return 0;
                    }

                }
                // Records are written in one batch after the loop. An exception anywhere above
                // skips this step, and all queued records are dropped.
                if (plist.Count > 0)
                {
                    save_manager_new(plist);
                }
                if (ilist.Count > 0)
                {
                    save_error_new(ilist);
                }

                return 1;
            }
            catch (Exception ex)
            {
                // The log line names the class and this method, followed by the exception message
                // and source. The line is shown to the user and also written to the exception log.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                            + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage); return 0;
            }

        }
    }
}
