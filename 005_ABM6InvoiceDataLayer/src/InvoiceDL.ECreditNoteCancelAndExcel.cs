/*
 * Cancels e-invoiced credit notes through an HTTP service, and reads invoice data for Excel
 * exports, per-customer grouping, item summaries and order quantity checks. The cancel routine
 * runs a fixed sequence: it checks the API quota, reads the selected vouchers with their stored
 * IRN, gets a token, posts one cancellation per voucher, and marks each accepted voucher
 * cancelled. Every attempt is collected as a log record, and refusals also become error records;
 * both lists are saved together at the end or at an early stop. The read methods all reopen the
 * shared cn connection and splice the caller's id list into an IN clause. Most of them report
 * failures by message box and exception log instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Data;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Excel = Microsoft.Office.Interop.Excel;
using System.Drawing.Printing;
using System.Drawing.Imaging;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        #region Cancel By Http
        /// <summary>
        /// Returns 1 when the loop over the selected vouchers finishes, even if some cancellations
        /// were refused. Returns 0 when the quota is used up, the token call returns "N" or "0", a
        /// reply carries one of the stop codes, or an exception is caught. Vouchers updated before
        /// an early stop stay updated.
        /// </summary>
        public int Cancel_ECreditNote_Http(string StrIds, string EntryType)
        {
            try
            {
                string IRN = "";
                int Ewaycounter = 0;
                // The quota check runs before any database or network work. Once usage reaches
                // oGlobal.EwayCounter, nothing is attempted.
                Ewaycounter = get_ewaybill_count();
                if (Ewaycounter >= oGlobal.EwayCounter)
                {
                    MessageBox.Show("Your API for e-Invoice/e-Way Bill has finished." + Environment.NewLine + " Please contact Weldano For Recharge e-Invoice/e-Way generation.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return 0;
                }
                // This is a warning only, and execution continues. For example, a limit of 1000, a
                // usage of 995 and a warning counter of 10 leave 5, which is below 10, so the
                // message is shown.
                if (oGlobal.EwayCounter - Ewaycounter < oGlobal.EwayWarningCounter)
                {
                    MessageBox.Show("You have  " + (oGlobal.EwayCounter - Ewaycounter) + " e-Invoice/e-Way Bill APIs balance left in your account." + Environment.NewLine + " Please contact Weldano For Recharge e-Invoice/e-Way generation.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                DateTime TokenDate = DateTime.Now;
                string GSPtoken = "";
                DataTable dt = new DataTable();
                List<ABM6_Account.Defination.server_error> objError = new List<ABM6_Account.Defination.server_error>();
                ABM6_Account.Defination.server_error objError1;
                List<ABM6_Account.Defination.server_manager> objSM = new List<ABM6_Account.Defination.server_manager>();
                ABM6_Account.Defination.server_manager objSM1;
                // Only the row with V_SrNo = 1 is read for each voucher, so each voucher yields
                // one loop pass. The left join keeps vouchers that have no CN/Credit e-invoice
                // row; for those the IRN column reads as DBNull, which ToString turns into an
                // empty string.
                cn = objCmp.ConnectForReader(0);
                string sql = " select * from ( " + Environment.NewLine;
                sql = sql + "  select V_Id ,V_VoucherNo  from vouchers V " + Environment.NewLine;
                sql = sql + " where V.V_Id in (" + SafeIdList(StrIds) + ") and V_SrNo =1 and V_EntryType = @EntryType ";
                sql = sql + "  ) A left join " + Environment.NewLine;
                sql = sql + "  ( select * " + Environment.NewLine;
                sql = sql + "  from  z_einvoices where  e_Type = 'CN' and e_entrytype = 'Credit'  " + Environment.NewLine;
                sql = sql + "  ) E on A.V_Id = E.e_Id  " + Environment.NewLine;
                MySqlDataAdapter da = new MySqlDataAdapter(sql, cn);
                da.SelectCommand.Parameters.AddWithValue("@EntryType", EntryType);
                da.Fill(dt);
                ABM6_Voucher.Defination.Filter objfilter = new ABM6_Voucher.Defination.Filter();

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string invid = dt.Rows[i]["V_Id"].ToString();
                    objfilter.InvoiceNo = dt.Rows[i]["V_VoucherNo"].ToString();
                    IRN = dt.Rows[i]["e_EInvoiceIRN"].ToString();
                    // GSPtoken starts empty, so the first pass always fetches a token. Later
                    // passes fetch again only when TokenDate is not later than now. TokenDate goes
                    // by ref, so Get_Token_Einvoice can move it forward and avoid a fetch per
                    // voucher.
                    if (TokenDate <= DateTime.Now || GSPtoken == "")
                    {

                        GSPtoken = Get_Token_Einvoice(ref TokenDate);

                        // "N" and "0" are sentinel returns from the token call. Either one aborts
                        // the whole batch before any record lists are saved.
                        if (GSPtoken == "N")
                        {
                            MessageBox.Show("Your Demo for e-Invoice/e-Way bill has expired." + Environment.NewLine + " Please contact Weldano For Validating e-Invoice/e-Way generation.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return 0;
                        }
                        else if (GSPtoken == "0")
                        {
                            MessageBox.Show("Token not Generated.. invalid id and password" + Environment.NewLine + " Please contact Weldano For Validating e-Invoice/e-Way generation.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return 0;
                        }
                    }


                    // The JSON body is built by string concatenation with the IRN inserted as is.
                    // The reason code and remark are the same fixed values for every voucher.
                    string str = "{" + Environment.NewLine;
                    str = str + "\"Irn\":\"" + IRN + "\"," + Environment.NewLine;
                    str = str + "\"CnlRsn\":\"1\"," + Environment.NewLine;
                    str = str + "\"CnlRem\":\"Wrong entry\"" + Environment.NewLine;
                    str = str + "}" + Environment.NewLine;
                    // The JSON and the account credentials travel together as a single form-style
                    // string posted to einvcancel.php under oGlobal.WebURLWay.
                    string datass = "json1=" + str + "&aspid=" + oGlobal.TaxproaspId + "&asppassword=" + oGlobal.Taxproasppassword + "&gstno=" + oGlobal.GSTNo + "&user_name=" + oGlobal.GSTId + "&eInvPwd=" + oGlobal.GSTPassword + "&token=" + GSPtoken;
                    string url_ = oGlobal.WebURLWay + "einvcancel.php";
                    string iroutput = webPostMethod(datass, url_, "CANCEL", "");


                    // A "Status":"0" reply means the service refused the cancellation, and a reply
                    // that is not JSON, such as an exception message from webPostMethod, means it
                    // was never made. Either is queued as an error record and the voucher is left
                    // unchanged. Any other reply marks the voucher cancelled.
                    if (iroutput.Contains("\"Status\":\"0\"") || !iroutput.TrimStart().StartsWith("{"))
                    {
                        string logred = "This EInvoice is not Cancelled, EInvice no :" + IRN + " is not done." + Environment.NewLine;
                        MessageBox.Show(iroutput, "Error", MessageBoxButtons.OK);
                        MessageBox.Show(logred, "Error", MessageBoxButtons.OK);
                        // Only InvoiceNo is set on objfilter in this loop, so the remaining filter
                        // fields carry whatever the new Filter object holds.
                        objError1 = new ABM6_Account.Defination.server_error();
                        objError1.fromgstno__e_fromgstno = oGlobal.GSTNo;
                        objError1.fromname__e_fromname = oGlobal.CmpName;
                        objError1.togstno__e_togstno = objfilter.CustGstNo;
                        objError1.toname__e_toname = objfilter.CustomerName;
                        objError1.billno__e_billno = objfilter.InvoiceNo;
                        objError1.billdate__e_billdate = objfilter.FromDate;
                        objError1.entrydate__e_entrydate = DateTime.Now;
                        objError1.apierror__e_apierror = iroutput.ToString();
                        objError1.error__e_error = logred;
                        objError1.type__e_type = "CANEINV";
                        objError.Add(objError1);
                    }
                    else
                    {
                        // The update is filtered by both id and entry type, which matches the
                        // select above, so only the voucher just cancelled is flagged.
                        cn = objCmp.ConnectForReader(0);
                        sql = " Update vouchers set V_IsCancel= 1 where V_Id = @V_Id and V_EntryType = @EntryType;";
                        MySqlCommand cmd = new MySqlCommand(sql, cn);
                        cmd.Parameters.AddWithValue("@V_Id", invid);
                        cmd.Parameters.AddWithValue("@EntryType", EntryType);
                        cmd.ExecuteNonQuery();
                    }

                    // A log record is added for every voucher, whether it was cancelled or
                    // refused. The raw service reply is kept in it.
                    objSM1 = new ABM6_Account.Defination.server_manager();
                    objSM1.type__e_type = "CANEINV";
                    objSM1.entrydate__e_entrydate = DateTime.Now;
                    objSM1.apiresponse__e_apiresponse = iroutput;
                    objSM1.fromgstno__e_fromgstno = oGlobal.GSTNo;
                    objSM1.fromname__e_fromname = oGlobal.FormName;

                    // This status comes from the "status_cd" field, which is a separate test from
                    // the "Status" check that decided success. Any reply without "status_cd":"0"
                    // is recorded as "1".
                    if (iroutput.Contains("\"status_cd\":\"0\""))
                    {
                        objSM1.status__e_status = "0";

                    }
                    else
                    {
                        objSM1.status__e_status = "1";
                    }

                    objSM1.action__e_action = "Cancel E-Invoice Bill";
                    objSM1.clientcode__e_clientcode = oGlobal.RegCode;
                    objSM1.clientid__e_clientid = oGlobal.RegId;
                    objSM1.clientname__e_clientname = oGlobal.RegName;

                    objSM1.custgstno__e_custgstno = objfilter.CustGstNo;
                    objSM1.custname__e_custname = objfilter.CustomerName;
                    objSM1.billno__e_billno = objfilter.InvoiceNo;
                    objSM1.billdate__e_billdate = objfilter.FromDate;
                    objSM1.billamt__e_billamt = objfilter.BillAmt;
                    objSM1.frompincode__e_frompincode = oGlobal.FormPincode;
                    objSM1.topincode__e_topincode = objfilter.CustPincode;
                    objSM1.distance__e_distance = (long)objfilter.Distance;
                    objSM.Add(objSM1);


                    // Any of these four codes in a reply stops the batch. The records gathered so
                    // far, including this voucher's, are saved first, so no attempt goes unlogged,
                    // and later vouchers are not tried.
                    if (iroutput.Contains("GSP752") || iroutput.Contains("GSP100") || iroutput.Contains("GSP101") || iroutput.Contains("GSP102"))
                    {
                        if (objSM.Count > 0)
                        {
                            save_manager_new(objSM);
                        }
                        if (objError.Count > 0)
                        {
                            save_error_new(objError);
                        }
                        return 0;
                    }

                }

                // Both lists are saved once, after the loop, so a batch makes at most one save
                // call per list.
                if (objSM.Count > 0)
                {
                    save_manager_new(objSM);
                }
                if (objError.Count > 0)
                {
                    save_error_new(objError);
                }


                return 1;

            }
            catch (Exception ex)
            {
                // An exception anywhere above, including one from a save, discards the unsaved
                // record lists and returns 0.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        #endregion


        /// <summary>
        /// Fills the caller's table with one row per selected invoice and its supplier name,
        /// ordered by supplier, then date, then customer reference. Fill appends rows, so a table
        /// that already holds rows keeps them. On error the table holds whatever was filled before
        /// the failure.
        /// </summary>
        public void Read_outstandingForExcel(ref DataTable dt, string StrIds)
        {
            try
            {

                cn = objCmp.ConnectForReader(0);
                string strQry = Environment.NewLine;
                strQry += " select IM.IM_CustRefNo,IM.IM_Date,IM.IM_Pcs,IM.IM_GTotalAmt01,IM.IM_GDiscAmt,IM.IM_GST,IM.IM_BillAmt,AMS.AM_AccName SuppName " + Environment.NewLine;
                strQry += "  from  Invoice_Master IM , account_master AMS  " + Environment.NewLine;
                strQry += "   where IM.IM_SuppId  = AMS.AM_AccId " + Environment.NewLine;
                strQry += " and IM.IM_id in (" + SafeIdList(StrIds) + ")";
                strQry += "  order by AMS.AM_AccName,IM.IM_Date,IM.IM_Custrefno";
                MySqlDataAdapter da = new MySqlDataAdapter(strQry, cn);
                da.Fill(dt);
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Besides the supplier, each invoice must also match a customer account through the AM
        /// join. An invoice whose customer id has no account_master row drops out of the totals.
        /// </summary>
        public void Read_outstandingAgeiningForExcel(ref DataTable dt, string StrIds)
        {
            try
            {

                cn = objCmp.ConnectForReader(0);
                string strQry = Environment.NewLine;
                // Pending amount is bill minus net minus returned amount. For example, a bill of
                // 1000 with 600 net and 100 returned leaves 300. Rows are grouped by year and
                // month name, so the same month in different years forms separate groups, and
                // IM_Date is taken from an arbitrary row of the group.
                strQry += "   select   AMS.AM_AccName SuppName,Monthname(IM_Date) Monthname,IM_Date ,sum(IM_BillAmt) BillAmt,sum(IM_BillAmt- IM_NetAmt - IM_GrAmt) PendingAmt " + Environment.NewLine;
                strQry += "  from  Invoice_Master IM , account_master AM, account_master AMS   " + Environment.NewLine;
                strQry += "     where  IM.IM_CustId = AM.AM_AccId and IM.IM_SuppId  = AMS.AM_AccId  " + Environment.NewLine;
                strQry += " and IM.IM_id in (" + SafeIdList(StrIds) + ")";
                strQry += "  group by AMS.AM_AccName ,Year(IM_Date),Monthname(IM_Date) order by AMS.AM_AccName,IM_Date ";
                MySqlDataAdapter da = new MySqlDataAdapter(strQry, cn);
                da.Fill(dt);
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns one row per invoice line, not per invoice. Each row carries the header columns,
        /// customer and transport names, customer address details, item, HSN code and unit.
        /// </summary>
        public void Read_Invoice_BELLEVIO_ForExcel(ref DataTable dt, string StrIds)
        {
            try
            {

                cn = objCmp.ConnectForReader(0);
                string strQry = Environment.NewLine;
                strQry += "  select M.*,  AM.Am_AccName CustName,  T.Am_AccName TransportName,AD.AD_CGSTNo GSTNo,AD.AD_Address1,AD.AD_Address2 ,AD.AD_Distance,AD.AD_Pin,AD.AD_GState ,AD.AD_City,TD.AD_CGSTNo TransportGSTNo,AD.AD_GStateCode ,AD.AD_Email,AD.AD_CtMob1," + Environment.NewLine;
                strQry += " IT.*,I.IM_ItemName ItemName, H.HM_HSNCode HSNCode , UM.UM_Unit " + Environment.NewLine;
                // All joins are inner joins. An invoice drops out entirely when its transport or
                // customer has no account_detail row, or when an item lacks a unit or HSN match.
                strQry += "  from invoice_master M,invoice_transaction IT,items I,g_hsn_master H, account_master AM,account_master T, account_detail AD,account_detail TD  , Unit_Master UM " + Environment.NewLine;
                strQry += "  where  M.IM_CustId=AM.AM_AccId and M.IM_Id=IT.IT_Id and IT.IT_ItemId = I.IM_ItemId and IT.IT_HSNId = H.HM_Id  and I.IM_UnitId=UM.UM_Id " + Environment.NewLine;
                strQry += "  and M.IM_CustId = AD.AD_AccId   and M.IM_TransportId = TD.AD_AccId and M.IM_TransportId = T.AM_AccId   " + Environment.NewLine;
                strQry += " and M.IM_id in (" + SafeIdList(StrIds) + ")";
                strQry += " Order by date(M.IM_date), M.IM_InvNo  " + Environment.NewLine;
                MySqlDataAdapter da = new MySqlDataAdapter(strQry, cn);
                da.Fill(dt);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns the same line-level rows as the invoice export, and adds the amounts from SR
        /// reference rows attached to each invoice.
        /// </summary>
        public void Read_SR_BELLEVIO_ForExcel(ref DataTable dt, string StrIds)
        {
            try
            {

                cn = objCmp.ConnectForReader(0);
                string strQry = " select * from ( " + Environment.NewLine;
                strQry += "  select M.*,  AM.Am_AccName CustName,  T.Am_AccName TransportName,AD.AD_CGSTNo GSTNo,AD.AD_Address1,AD.AD_Address2 ,AD.AD_Distance,AD.AD_Pin,AD.AD_GState ,AD.AD_City,TD.AD_CGSTNo TransportGSTNo,AD.AD_GStateCode ,AD.AD_Email,AD.AD_CtMob1," + Environment.NewLine;
                strQry += " IT.*,I.IM_ItemName ItemName, H.HM_HSNCode HSNCode , UM.UM_Unit " + Environment.NewLine;
                strQry += "  from invoice_master M,invoice_transaction IT,items I,g_hsn_master H, account_master AM,account_master T, account_detail AD,account_detail TD  , Unit_Master UM " + Environment.NewLine;
                strQry += "  where  M.IM_CustId=AM.AM_AccId and M.IM_Id=IT.IT_Id and IT.IT_ItemId = I.IM_ItemId and IT.IT_HSNId = H.HM_Id  and I.IM_UnitId=UM.UM_Id " + Environment.NewLine;
                strQry += "  and M.IM_CustId = AD.AD_AccId   and M.IM_TransportId = TD.AD_AccId and M.IM_TransportId = T.AM_AccId   " + Environment.NewLine;
                strQry += " and M.IM_id in (" + SafeIdList(StrIds) + ")";
                strQry += " Order by date(M.IM_date), M.IM_InvNo   " + Environment.NewLine;
                strQry += "  ) A   " + Environment.NewLine;
                // For each SR reference id, this sums R_Amt and concatenates the numbers of the
                // referenced rows. Invoices with no SR rows get nulls here because of the left
                // join. Because A holds lines, every line of an invoice repeats the same received
                // amount. InvoiceDate comes from one arbitrary row of the group.
                strQry += "   left join ( select  sum(SR.R_Amt) RcvdAmt,SR.R_Id,group_Concat(I.R_No) InvoiceNo,I.R_Date InvoiceDate from reference SR ,reference I " + Environment.NewLine;
                strQry += " where  SR.R_Type = 'SR'  and SR.R_id in (" + SafeIdList(StrIds) + ") and SR.R_RefType =  I.R_Type and SR.R_RefId = I.R_Id group by SR.R_Id ) R " + Environment.NewLine;
                strQry += " on A.IM_Id = R.R_Id " + Environment.NewLine;
                MySqlDataAdapter da = new MySqlDataAdapter(strQry, cn);
                da.Fill(dt);
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }


        /// <summary>
        /// Groups the given invoices by customer and returns one comma-separated id string per
        /// customer. The customer id itself is not returned. Returns null on error.
        /// </summary>
        public List<string> Get_CustomerIdsByCustId(string StrIds)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                ABM6_Invoice.Defination.Invoice objDef = new Defination.Invoice();
                string strQry = "";
                strQry = " select IM_CustId,group_concat(IM_Id) Ids from invoice_master where IM_Id in (" + SafeIdList(StrIds) + ") group by IM_CustId ";
                List<string> objUsers = new List<string>();
                MySqlCommand cmd = new MySqlCommand(strQry, cn);
                MySqlDataReader objSdr = cmd.ExecuteReader();
                while (objSdr.Read())
                {
                    // As an example, invoices 5 and 7 for one customer and 9 for another give two
                    // entries, "5,7" and "9". The order of ids inside each string is not fixed by
                    // the query.
                    string id = objSdr["Ids"].ToString();
                    objUsers.Add(id);
                }
                return objUsers;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }


        /// <summary>
        /// Reads only and never writes. It returns one row per distinct item across the given
        /// invoices, or null on error.
        /// </summary>
        public DataTable InsertRecordByInvoice(string invoiceIds)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string sql = "select  IT.IT_ItemId,I.IM_ItemName,I.IM_Extra5,I.IM_SRate1,IM.IM_InvoiceNo,I.IM_ImagesName ";
                sql += "  from invoice_transaction IT,items I, invoice_master IM ";
                sql += " where IT_Id in ( " + SafeIdList(invoiceIds) + ") and IT.IT_ItemId = I.IM_ItemId and IM.IM_Id = IT.IT_ID ";
                // Grouping by item alone means the invoice number and other non-item columns come
                // from one arbitrary line of that item.
                sql += "  group by it_itemid";
                MySqlDataAdapter adp = new MySqlDataAdapter(sql, cn);
                DataTable tbl = new DataTable();
                adp.Fill(tbl);
                return tbl;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }

        /// <summary>
        /// Places the upload in a folder named by today's date in yyyy-MM-dd form on the FTP
        /// server. The folder is created only when the root listing has no entry with exactly that
        /// name.
        /// </summary>
        public void UpLoad_BackUp()
        {
            try
            {
                string LocalFile = "";
                // Reads the last login from the ini file, falling back to "Guest". The name
                // prefixes the uploaded file so that uploads from different users land side by
                // side in the same date folder.
                string CurrentUser = ClassLibrary1.INIAccess.INIRead(Application.StartupPath + "\\Weldano.InI", "Common", "LastLogin", "Guest");
                string dt = DateTime.Now.ToString("yyyy-MM-dd");
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(oGlobal.ftpServerIP);
                request.Credentials = new NetworkCredential(oGlobal.ftpUserID, oGlobal.ftpPassword);
                request.Method = WebRequestMethods.Ftp.ListDirectory;

                WebResponse listResp = request.GetResponse();
                StreamReader sr = new StreamReader(listResp.GetResponseStream());
                string line = sr.ReadLine();
                bool dirStatus = false;
                // The loop stops at the first exact match. Listing entries that carry a path or a
                // trailing slash do not match and would lead to a create attempt.
                while (line != null)
                {
                    if (line == dt)
                    {
                        dirStatus = true;
                        break;
                    }
                    Console.WriteLine(line);
                    line = sr.ReadLine();
                }
                sr.Close();
                listResp.Close();
                if (!dirStatus)
                {
                    // oGlobal.ftpServerIP is joined directly to the folder name, so it must end in
                    // a slash for the folder to sit under it. A create on a folder that already
                    // exists makes GetResponse throw, which goes to the catch below.
                    request = (FtpWebRequest)WebRequest.Create(oGlobal.ftpServerIP + dt);
                    request.Credentials = new NetworkCredential(oGlobal.ftpUserID, oGlobal.ftpPassword);
                    request.UsePassive = true;
                    request.UseBinary = true;
                    request.KeepAlive = false;
                    Console.WriteLine("Getting the response");
                    request.Method = WebRequestMethods.Ftp.MakeDirectory;
                    using (var resp = (FtpWebResponse)request.GetResponse())
                    {
                        Console.WriteLine(resp.StatusCode);
                    }
                }
                // LocalFile is still the empty string at this point, so FileInfo throws here. The
                // catch block below reports this and every other FTP error.
                FileInfo originalFileInfo = new FileInfo(LocalFile);
                using (WebClient ftpClient = new WebClient())
                {
                    ftpClient.Credentials = new NetworkCredential(oGlobal.ftpUserID, oGlobal.ftpPassword);
                    // The target is the date folder, then the user name, an underscore and the
                    // local file's name.
                    ftpClient.UploadFile(oGlobal.ftpServerIP + dt + "/" + CurrentUser + "_" + originalFileInfo.Name, WebRequestMethods.Ftp.UploadFile, LocalFile);

                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }
        /// <summary>
        /// Sums the pieces already invoiced for one item across the given orders. Lines belonging
        /// to invoice ChallanId are left out, which lets the invoice being edited be excluded from
        /// its own total. For example, order lines of 4 and 6 pieces, where the 4 belongs to
        /// ChallanId, return 6. There is no catch here, so database errors reach the caller.
        /// </summary>
        public double GetInvoiceQty(string orderid, string itemid, long ChallanId)
        {
            cn = objCmp.ConnectForReader(0);
            string strQry = "select sum(IT_Pcs) InvoiceQty from invoice_transaction   ";
            // The item id is bound as a parameter, while the order ids and ChallanId are placed
            // into the SQL text.
            strQry = strQry + " where It_orderId in ( " + SafeIdList(orderid) + ") and IT_ItemId = @ItemId and IT_Id != " + ChallanId;
            MySqlCommand cmd = new MySqlCommand(strQry, cn);
            cmd.Parameters.AddWithValue("@ItemId", itemid);
            MySqlDataReader objSdr = cmd.ExecuteReader();
            double InvoicedQty = 0;
            while (objSdr.Read())
            {
                // SUM returns a single row with NULL when no line matches. That NULL reads as
                // DBNull, whose string is empty, so the result stays 0.
                if (objSdr["InvoiceQty"] != null && objSdr["InvoiceQty"].ToString() != "")
                    InvoicedQty = Convert.ToDouble(objSdr["InvoiceQty"].ToString());

            }
            return InvoicedQty;


        }

    }

}
