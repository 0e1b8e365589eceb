/*
 * Gathers invoice data for export and reporting, and moves the results out of the program as JSON,
 * CSV, FTP uploads and e-mail. The two invoice readers build MySQL queries on the shared
 * connection field cn, which they get from objCmp. Both bind comma-separated invoice ids through
 * IdParameters. The JSON writer and parser work on the same flat layout of string-valued objects,
 * and ToCSV writes any DataTable to a file. Most methods catch every exception, show it in a
 * MessageBox and, apart from the FTP and e-mail methods, write it to the log via the shared
 * LogMessage field.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Weldano;
using LorraTor;
using ABM6_Challan.Defination;
using System.IO;
using System.Security.Cryptography;
using System.Net;
using System.Text;
using ABM6_Voucher.Defination;
using System.Text.RegularExpressions;
using System.Linq;
using ClassLibrary1;
using System.Collections.Generic;
using System.Net.Mail;
using MySql.Data.MySqlClient;
using ABM6_Quote.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Fills dt with invoice lines of tax type 10 for the filter's date range. Derived table A
        /// joins master, transactions, customer account and detail, HSN and item rows, and applies
        /// the optional filters. It is then left-joined to derived table B, which gives the numbers
        /// an SR reference points back to. dt is replaced by a new empty table before any query
        /// work, so after an error the caller gets an empty table, not its old one.
        /// </summary>
        public void ReadAll_Invoice_CSV(ref System.Data.DataTable dt, InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                dt = new DataTable();
                cn = objCmp.ConnectForReader();

                string strsql = Environment.NewLine ?? "";
                // Dates are formatted as yyyy-MM-dd so they compare as text with MySQL's date() of
                // IM_Date in the BETWEEN below.
                string FromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string ToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                string RFromDate = ObjInvoiceFilter.RFromDate.ToString("yyyy-MM-dd");
                string RToDate = ObjInvoiceFilter.RToDate.ToString("yyyy-MM-dd");

                strsql += " select * from ( " + Environment.NewLine;
                // The sums add up to one row per invoice and GST rate only when OtherRefNo is "I",
                // because only then is the Group by below appended.
                strsql += "  select M.*,C.*, A.AM_AccAlias CustName ,HM.HM_GSTPerc HM_GSTPerc,HM.HM_HSNCode HSNCode,I.IM_ItemName ItemName, " + Environment.NewLine;
                strsql += " sum(IT_SGSTAmt) SGSTAmt,sum(IT_CGSTAmt) CGSTAmt,sum(IT_IGSTAmt) IGSTAmt,sum(IT_CessAmt) CessAmt,IT_UnitId, " + Environment.NewLine;
                strsql += " sum(IT_TaxablAmt) TaxablAmt,sum(IT_Total1) Total1,sum(IT_SubTotal) SubTotal,sum(IT_Pcs) Qty,sum(IT_Mtrs) Mtrs,IT_RateType ,IT_GSTPer GSTPer " + Environment.NewLine;
                strsql += "   from invoice_master M,invoice_transaction IT , account_master A, account_detail C ,g_hsn_master HM,items I" + Environment.NewLine;
                // IT_Id on a transaction row holds the master IM_Id, so each invoice line is
                // paired with its header.
                strsql += "  where M.IM_TaxTypeId = 10 and  M.IM_Id = IT.IT_Id  and IT.IT_HsnId = HM.HM_Id  " + Environment.NewLine;
                strsql += "  and I.IM_ItemId = IT.IT_ItemId and M.IM_CustId=A.AM_AccId   " + Environment.NewLine;
                strsql +=  "  and M.IM_CustId = C.AD_AccId  " + Environment.NewLine;
                // The year condition is added only when the whole requested range lies inside the
                // company period from LorraTor.Company. If either end falls outside that period,
                // the query searches all years for the date range.
                if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                {
                    strsql += " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                }

                strsql += " and date(M.IM_Date) BETWEEN ('" + FromDate + "') and ('" + ToDate + "')" + Environment.NewLine;
                // Rows whose IM_Remarks3 is 'UnRegistered' are always excluded, whatever the other
                // filters say.
                strsql += " and IM_Remarks3 != 'UnRegistered' " + Environment.NewLine;
                // "I" drops rows with 'SR' as prefix or suffix, and "SR" keeps only suffix 'SR'.
                // Any other InvType adds no condition, so both kinds are returned.
                if (ObjInvoiceFilter.InvType == "I")
                {
                    strsql += "  and M.IM_Prefix != 'SR' and  M.IM_Suffix != 'SR' " + Environment.NewLine;
                }
                else if (ObjInvoiceFilter.InvType == "SR")
                {
                    strsql += "  and M.IM_Suffix = 'SR'   " + Environment.NewLine;
                }
                if (ObjInvoiceFilter.GstInvoiceType != null && ObjInvoiceFilter.GstInvoiceType != "")
                {
                    strsql += " and M.IM_Remarks3 = @GstInvoiceType" + Environment.NewLine;

                }
                if (ObjInvoiceFilter.LocalOutStation != null && ObjInvoiceFilter.LocalOutStation != "")
                {

                    // "L" keeps invoices with no IGST total and "O" keeps those with IGST above
                    // zero. Any other value adds no condition.
                    if (ObjInvoiceFilter.LocalOutStation == "L")
                    {
                        strsql += " and M.IM_GIGST = 0" + Environment.NewLine;
                    }
                    else if (ObjInvoiceFilter.LocalOutStation == "O")
                    {
                        strsql += " and M.IM_GIGST > 0" + Environment.NewLine;
                    }
                }

                if (ObjInvoiceFilter.OtherRefNo == "I")
                {
                    strsql += "   Group by M.IM_Id,IT.IT_GSTPer " + Environment.NewLine;
                }

                // "N" sorts by invoice number first. Null or any other value sorts by date first,
                // then by invoice number.
                if (ObjInvoiceFilter.OrderByFlag != null && ObjInvoiceFilter.OrderByFlag == "N")
                {
                    strsql += "   Order by M.IM_InvoiceNo,date(M.IM_date) " + Environment.NewLine;
                }
                else
                {
                    strsql += "   Order by date(M.IM_date), M.IM_InvoiceNo  " + Environment.NewLine;
                }
                strsql += "  ) A  " + Environment.NewLine;
                strsql += "   left join   " + Environment.NewLine;
                // For each reference row of type 'SR', B collects the R_No values of the rows it
                // refers to, using group_concat. The prefix comes from the matching invoice_master
                // row, or the reference type when none matches. For example, prefix AB with
                // numbers 12 and 15 gives PrefixAgainInvNo "AB-12,15".
                strsql += " ( select M.R_Id, M.AgainInvNo,concat(ifnull(IM_Prefix,RType),'-',M.AgainInvNo) PrefixAgainInvNo,M.AgainInvDate  from ( " + Environment.NewLine;
                strsql += " select SR.R_Id,I.R_Id InvoiceId,I.R_Type RType,group_concat(I.R_No) AgainInvNo,I.R_Date AgainInvDate   " + Environment.NewLine;
                strsql += "   from reference SR,reference I where SR.R_Type = 'SR' and SR.R_RefId = I.R_Id    " + Environment.NewLine;
                strsql += "   and SR.R_RefType = I.R_Type group by SR.R_Id ) M " + Environment.NewLine;
                strsql += "   left join  (select IM_Prefix,IM_Id,IM_Type from invoice_master ) D on M.InvoiceId = D.IM_Id  and M.RType = D.IM_Type " + Environment.NewLine;
                // The left join keeps invoices that have no SR reference; their B columns are
                // null.
                strsql += "  )  B on A.IM_Id = B.R_Id   " + Environment.NewLine;

                MySqlDataAdapter MyDA = new MySqlDataAdapter(strsql, cn);
                MyDA.SelectCommand.Parameters.AddWithValue("@GstInvoiceType", ObjInvoiceFilter.GstInvoiceType);
                MyDA.Fill(dt);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Returns one header row per invoice whose id is in StrIds, ordered by date and then
        /// invoice number, with customer, agent, city and customer GST number. Returns null after
        /// an error, so callers must check before using the result.
        /// </summary>
        public DataTable ReadAll_InvoiceList_GST_CSV(string StrIds)
        {
            try
            {
                DataTable dt = new DataTable();
                cn = objCmp.ConnectForReader();
                List<MySqlParameter> IdParams = new List<MySqlParameter>();


                string strsql = Environment.NewLine ?? "";
                // @cmpGstNo is selected as a constant column, so every row carries the company GST
                // number from oGlobal.GSTNo.
                strsql += " select @cmpGstNo cmpGstNo,M.IM_Year, M.IM_Id,M.IM_InvNo,M.IM_InvoiceNo,M.IM_StrInvNo ,M.IM_Date,IM_LRNo,IM_LRDate,IM_CustRefNo,IM_DiscPer,  " + Environment.NewLine;
                strsql += " IM_Transport,IM_GTotalAmt01,IM_GDiscAmt,IM_DiscPer,IM_GTaxable,IM_GCGST,IM_GSGST,IM_GIGST,IM_GST,IM_CessAmt,IM_GNetAmt,IM_RndOff,M.IM_BillAmt, " + Environment.NewLine;
                strsql += " IM_BaleNo,IM_NoOfBale,M.IM_GrAmt,M.IM_NetAMT,M.IM_VchNo,M.IM_Pcs ,M.IM_Mtrs,  " + Environment.NewLine;
                strsql += " A.AM_AccName CustName ,B.AM_AccName AgentName, C.AD_City City,C.AD_CGSTNo CustGSTNo " + Environment.NewLine;
                strsql += " from invoice_master M , account_master A, account_master B, account_detail C" + Environment.NewLine;
                // Agent and customer are inner joins, so an invoice whose IM_AgentId or IM_CustId
                // has no account row is left out of the result.
                strsql += " where M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.AM_AccId  " + Environment.NewLine;
                strsql += " and M.IM_CustId = C.AD_AccId  " + Environment.NewLine;

                // IdParameters adds one parameter per id to IdParams and returns their names. An
                // empty or null StrIds gives "in ( NULL )", which matches no row, so the table
                // comes back empty.
                strsql += " and M.IM_Id  in ( " + IdParameters(StrIds, IdParams) + " )" + Environment.NewLine;
                strsql += " Order by date(M.IM_date), M.IM_InvNo  " + Environment.NewLine;

                MySqlDataAdapter MyDA = new MySqlDataAdapter(strsql, cn);
                MyDA.SelectCommand.Parameters.AddWithValue("@cmpGstNo", oGlobal.GSTNo);
                MyDA.SelectCommand.Parameters.AddRange(IdParams.ToArray());
                MyDA.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        private string IdParameters(string StrIds, List<MySqlParameter> Params)
        {
            string[] Ids = (StrIds ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            List<string> Names = new List<string>();
            for (int k = 0; k < Ids.Length; k++)
            {
                string Name = "@Id" + k;
                Names.Add(Name);
                Params.Add(new MySqlParameter(Name, Ids[k].Trim().Trim('\'')));
            }
            return Names.Count > 0 ? string.Join(",", Names) : "NULL";
        }

        /// <summary>
        /// Writes each row as a JSON object with every value as a quoted string from ToString, so
        /// numbers become text and DBNull becomes "". Line breaks inside a value are removed. For
        /// example, columns Id and Name with row 1, A give [{"Id":"1","Name":"A"}]. A table with no
        /// rows returns "" rather than "[]", and an error also returns "".
        /// </summary>
        public string DataTableToJSONWithStringBuilder(DataTable table)
        {
            try
            {
                var JSONString = new StringBuilder();
                if (table.Rows.Count > 0)
                {


                    JSONString.Append("[");
                    for (int i = 0; i < table.Rows.Count; i++)
                    {
                        JSONString.Append("{");
                        for (int j = 0; j < table.Columns.Count; j++)
                        {
                            string ss = table.Rows[i][j].ToString();
                            ss = ss.Replace(Environment.NewLine, "");
                            // A comma follows every pair except the last column's, so no object
                            // ends with a trailing comma.
                            if (j < table.Columns.Count - 1)
                            {
                                JSONString.Append("\"" + table.Columns[j].ColumnName.ToString() + "\":" + "\"" + ss + "\",");
                            }
                            else if (j == table.Columns.Count - 1)
                            {
                                JSONString.Append("\"" + table.Columns[j].ColumnName.ToString() + "\":" + "\"" + ss + "\"");
                            }
                        }
                        /*end Of String*/
                        if (i == table.Rows.Count - 1)
                        {
                            JSONString.Append("}");
                        }
                        else
                        {
                            JSONString.Append("},");
                        }
                    }
                    JSONString.Append("]");
                }
                return JSONString.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return "";
            }

        }
        /// <summary>
        /// Overwrites strFilePath (append is false) with a header line and one line per row, fields
        /// separated by commas. Errors are shown and logged, not thrown, so the caller cannot tell
        /// from the return whether the file is complete.
        /// </summary>
        public void ToCSV(ref DataTable dtDataTable, string strFilePath)
        {
            StreamWriter sw = null;
            try
            {
                sw = new StreamWriter(strFilePath, false);
                //headers  
                for (int i = 0; i < dtDataTable.Columns.Count; i++)
                {
                    // Writing a DataColumn writes its ToString text, which is the column name for
                    // an ordinary column.
                    sw.Write(dtDataTable.Columns[i]);
                    if (i < dtDataTable.Columns.Count - 1)
                    {
                        sw.Write(",");
                    }
                }
                sw.Write(sw.NewLine);
                foreach (DataRow dr in dtDataTable.Rows)
                {
                    for (int i = 0; i < dtDataTable.Columns.Count; i++)
                    {
                        // A DBNull field writes nothing, but the separator after it is still
                        // written, so the row keeps its column count.
                        if (!Convert.IsDBNull(dr[i]))
                        {
                            string value = dr[i].ToString();
                            // Values containing a comma, double quote or line break are wrapped in
                            // double quotes, with embedded quotes doubled, so the field count per
                            // line matches the header.
                            if (value.Contains(',') || value.Contains('"') || value.Contains('\r') || value.Contains('\n'))
                            {
                                // For example, the value a "b",c becomes "a ""b"",c".
                                value = String.Format("\"{0}\"", value.Replace("\"", "\"\""));
                                sw.Write(value);
                            }
                            else
                            {
                                sw.Write(dr[i].ToString());
                            }
                        }
                        if (i < dtDataTable.Columns.Count - 1)
                        {
                            sw.Write(",");
                        }
                    }
                    sw.Write(sw.NewLine);
                }
                // The file is closed here on success, and by the finally block after an exception.
                sw.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            {
                if (sw != null)
                {
                    sw.Close();
                }
            }
        }
        /// <summary>
        /// Rebuilds a DataTable from flat JSON of the kind DataTableToJSONWithStringBuilder
        /// produces, with all columns typed as string. The first pass collects column names in
        /// first-seen order across all records, so records with different keys share one table. The
        /// second pass fills the rows. For example, [{"A":"1","B":"x"},{"A":"2"}] gives columns A
        /// and B, and the second row's B stays DBNull. Returns null after an error.
        /// </summary>
        public DataTable GetJSONToDataTableUsingMethod(string JSONData)
        {
            try
            {
                DataTable dt = new DataTable();//Final DataTable

                // Records are separated only where the exact text "},{" appears, after every
                // square bracket has been removed.
                string[] RecordSplits = System.Text.RegularExpressions.Regex.Split(
                  JSONData.Replace("[", "").Replace("]", ""), "},{");//Removing '[' and ']' and splitting record by record and loading into an Array


                List<string> ColumnsName = new List<string>();
                foreach (string Record in RecordSplits)
                {
                    string[] ColumnNameSplits = System.Text.RegularExpressions.Regex.Split(
                      (Record.Replace("{", "").Replace("}", "")), ",");//Removing '{', '}' and splitting each record by ','

                    foreach (string ColumnNameSplit in ColumnNameSplits)
                    {
                        try
                        {
                            // The name ends at the first colon, so later colons stay in the value.
                            // For example, "T":"10:30" gives column T with value 10:30. A piece
                            // with no colon makes Substring throw, which is rethrown with the
                            // piece in the message and ends in the outer catch.
                            int idx = ColumnNameSplit.IndexOf(':');
                            string ColumnName = ColumnNameSplit.Substring(0, idx).Replace("\"", "").Trim();
                            if (!ColumnsName.Contains(ColumnName))
                                ColumnsName.Add(ColumnName);
                        }
                        catch (Exception)
                        {
                            throw new Exception(string.Format("Error Parsing Column Name : {0}", ColumnNameSplit));
                        }
                    }
                }
                //Add Columns
                foreach (string ColumnName in ColumnsName)
                {
                    dt.Columns.Add(ColumnName);
                }

                foreach (string Record in RecordSplits)
                {

                    string[] ColumnValuesSplits = System.Text.RegularExpressions.Regex.Split(
                      (Record.Replace("{", "").Replace("}", "")), ",");//Removing '{', '}' and splitting each record by ','
                    DataRow dr = dt.NewRow();
                    foreach (string ColumnValueSplit in ColumnValuesSplits)
                    {
                        try
                        {
                            // Unlike the column pass, a piece that fails here is skipped silently,
                            // and the row is still added with the remaining fields.
                            int idx = ColumnValueSplit.IndexOf(':');
                            string ColumnName = ColumnValueSplit.Substring(0, idx).Replace("\"", "").Trim();
                            string Columnvalue = ColumnValueSplit.Substring(idx + 1).Replace("\"", "").Trim();
                            // The column always exists here, because the first pass added every
                            // name found in these same records.
                            dr[ColumnName] = Columnvalue;
                        }
                        catch (Exception)
                        {
                        }
                    }
                    dt.Rows.Add(dr);
                }
                return dt;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Uploads a backup file to the FTP server into a folder named after today's date, creating
        /// that folder first if the listing does not show it. oGlobal.ftpServerIP is used directly
        /// as the request URI and has the date appended with no separator, so it must be an ftp URI
        /// that ends with a slash. Any failure, including an unreachable server, is only shown in a
        /// MessageBox.
        /// </summary>
        public void UpLoad_BackUp(string LastDataBackUpFile)
        {
            string CmpName = "";            
            try
            {
                string appNameWithPath = Application.StartupPath + @"\" + "Weldano" + ".InI";
                // The name read from key LastLogin in section Common of Weldano.InI, next to the
                // executable, becomes the prefix of the uploaded file name.
                CmpName = INIAccess.INIRead(appNameWithPath, "Common", "LastLogin", "Brasadex");

                string CurrDate = DateTime.Now.ToString("yyyy-MM-dd");
                // Get the object used to communicate with the server.
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(oGlobal.ftpServerIP);
                request.Credentials = new NetworkCredential(oGlobal.ftpUserID, oGlobal.ftpPassword);
                request.Method = WebRequestMethods.Ftp.ListDirectory;
                bool FolderFlag = false;
                using (WebResponse listResponse = request.GetResponse())
                using (StreamReader sr = new StreamReader(listResponse.GetResponseStream()))
                {
                    //Display all the subdirectories
                    string str = sr.ReadLine();
                    // ListDirectory returns one entry per line. An entry counts only if it equals
                    // today's yyyy-MM-dd text exactly, and the loop stops at the first match.
                    while (str != null)
                    {
                        if (str == CurrDate)
                        {
                            FolderFlag = true;
                            break;
                        }
                        Console.WriteLine(str);
                        str = sr.ReadLine();
                    }
                }
                // If creating the folder fails, the exception skips the upload and goes to the
                // catch below.
                if (FolderFlag == false)
                {
                    request = (FtpWebRequest)WebRequest.Create(oGlobal.ftpServerIP + CurrDate);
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

                FileInfo selectedFile = new FileInfo(LastDataBackUpFile);
                using (WebClient client = new WebClient())
                {
                    client.Credentials = new System.Net.NetworkCredential(oGlobal.ftpUserID, oGlobal.ftpPassword);
                    // The target is the server URI, then the date folder, a slash, the company
                    // name, an underscore and the file's own name. For example, company X and file
                    // db.sql are stored as X_db.sql inside today's folder.
                    client.UploadFile(oGlobal.ftpServerIP + CurrDate + '/' + CmpName + '_' + selectedFile.Name, WebRequestMethods.Ftp.UploadFile, LastDataBackUpFile);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// Sends one message with FileName attached through the Gmail SMTP server on port 587 with
        /// SSL, using the sender address and password in oGlobal. A footer of blank lines, "Thanks
        /// &amp; regards" and the company name is appended to strBody. Returns true after a
        /// successful send, or false after showing the error, such as a bad address, a missing
        /// attachment file or a rejected login.
        /// </summary>
        public Boolean Send_Email(string FileName, string ToEmail, string strSubject, string strBody)
        {
            try
            {
                string strFooter = "";
                strFooter += Environment.NewLine + Environment.NewLine + Environment.NewLine;
                strFooter += "Thanks & regards" + Environment.NewLine + Environment.NewLine;
                strFooter += oGlobal.CmpName;
                strBody += strFooter;
                using (MailMessage mail = new MailMessage())
                using (SmtpClient SmtpServer = new SmtpClient("smtp.gmail.com"))
                {
                    mail.From = new MailAddress(oGlobal.FromEmailId);
                    // MailAddressCollection.Add accepts a comma-separated list, so ToEmail can
                    // name several recipients.
                    mail.To.Add(ToEmail);
                    mail.Subject = strSubject;
                    mail.Body = strBody;
                    mail.Attachments.Add(new Attachment(FileName));

                    SmtpServer.Port = 587;
                    SmtpServer.Credentials = new System.Net.NetworkCredential(oGlobal.FromEmailId, oGlobal.FromEmailPassword);
                    SmtpServer.EnableSsl = true;
                    SmtpServer.Send(mail);
                    // These run only after a successful send. On failure, the using blocks
                    // dispose the message and its open attachment.
                    mail.Attachments.Clear();
                    mail.Dispose();
                    return true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Refreshes rpt_item_images for the items on the given invoices. For each transaction
        /// row's item it deletes that item's stored rows, then inserts the item's image if the file
        /// exists. An item that appears on several lines is deleted and reinserted once per line,
        /// so it ends with at most one row. Errors stop the loop, so items after a failure are not
        /// processed.
        /// </summary>
        public void InsertData_FromInvoice_ToRptItemImages(string StrIds)
        {
            try
            {
                List<rpt_invoice> InvoiceList = new List<rpt_invoice>();
                cn = objCmp.ConnectForReader();
                List<MySqlParameter> IdParams = new List<MySqlParameter>();
                string strsql = " select IT_ItemId from  invoice_transaction where IT_Id in (" + IdParameters(StrIds, IdParams) + ") order by IT_ItemId";
                MySqlDataAdapter MyDA = new MySqlDataAdapter(strsql, cn);
                MyDA.SelectCommand.Parameters.AddRange(IdParams.ToArray());
                DataTable dt = new DataTable();
                MyDA.Fill(dt);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    long SelData = Convert.ToInt64(dt.Rows[i]["IT_ItemId"].ToString());
                    // A new connection is taken for each item and stored in cn, and both the
                    // delete and the insert run on it.
                    cn = objCmp.ConnectForReader();
                    strsql = " delete from rpt_item_images  where IM_ItemId = " + SelData + "  ; ";

                    MySqlCommand cmd = new MySqlCommand(strsql, cn);
                    cmd.ExecuteNonQuery();
                    // The folder is ItemImagesPath plus CmpCode, or ItemImagesPath alone when
                    // SaveMessgeItemFlag is "Y". Item 42, for example, is then read from that
                    // folder's Item subfolder as 42.jpeg.
                    string fullFilePath = oGlobal.ItemImagesPath + oGlobal.CmpCode;
                    if (oGlobal.SaveMessgeItemFlag == "Y")
                    {
                        fullFilePath = oGlobal.ItemImagesPath;
                    }
                    fullFilePath = fullFilePath + @"\Item\";
                    fullFilePath = fullFilePath + SelData + ".jpeg";
                    if (File.Exists(fullFilePath))
                    {
                        byte[] imgTrans;
                        imgTrans = File.ReadAllBytes(fullFilePath);
                        if (imgTrans != null)
                        {
                            // The insert gives no column list, so the four values must match the
                            // table's column order: item id, MacId, image path and image.
                            string strSql = "INSERT INTO  rpt_item_images VALUES (@ItemId,@MacId,@ImagePath,@Image)";
                            MySqlCommand cmdTrans = new MySqlCommand(strSql, cn);
                            cmdTrans.Parameters.Add("@ItemId", MySqlDbType.Decimal);
                            cmdTrans.Parameters.Add("@MacId", MySqlDbType.Decimal);
                            cmdTrans.Parameters.Add("@ImagePath", MySqlDbType.String);
                            cmdTrans.Parameters.Add("@Image", MySqlDbType.MediumBlob);
                            cmdTrans.Parameters["@ItemId"].Value = SelData;
                            cmdTrans.Parameters["@Image"].Value = imgTrans;
                            cmdTrans.ExecuteNonQuery();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }




    }

}
