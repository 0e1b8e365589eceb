using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Data;
using MySql.Data.MySqlClient;
using ABM6_Quote.Defination;
using Weldano;
using LorraTor;



namespace ABM6_Quote.DataLayer
{
    /// <summary>
    /// Data access for quotes bound to one company and one global settings object. Its instance
    /// state is the cn connection field, which almost every method overwrites before it builds its
    /// command, and OrderId, which Save fills for new quotes. Methods that call other methods of
    /// this class while a reader is still open, such as the sales order report filler, leave cn
    /// holding whatever connection the last helper stored, so code added after such a call must not
    /// assume cn still holds its own connection.
    /// </summary>
    public class QuoteDL
    {
        #region   DATA MEMBERS

        DatabaseField objDatabaseField;
        /// <summary>
        /// Company context: gives connections through ConnectForReader, the CurrentYear value that
        /// scopes numbering and lists, and MyYear, which GetId writes in front of every new header
        /// id.
        /// </summary>
        Company objCmp;
        /// <summary>
        /// Error text rebuilt in each catch block from the class name, method name, exception
        /// message and source; it is shown in a message box and then written to the exception log.
        /// </summary>
        private string LogMessage = "";
        /// <summary>
        /// Connection most recently handed out by objCmp.ConnectForReader. Each method replaces it
        /// before building its command, and helpers such as GetCity, GetTotalQty and
        /// Read_TotalReceived_AmountBy_InvoiceId replace it again even when their caller still has
        /// a reader open.
        /// </summary>
        MySqlConnection cn;
        /// <summary>
        /// Save stores the generated header id here when it saves a new quote; the Edit path leaves
        /// the field as it was, so after an edit it may hold the id of an earlier new quote.
        /// </summary>
        public Int64 OrderId = 0;
        public string Flag;

        /// <summary>
        /// Shared saver for every row this class writes: quote headers, quote lines and rpt_invoice
        /// rows. Objects reach it typed as AmiData with SaveFlag set, and its return value is kept
        /// only in locals.
        /// </summary>
        AmiDataDL ObjAmiDL;
        /// <summary>
        /// Global settings: MacId identifies this machine in record numbers, ids and rpt_invoice
        /// rows, CompanyIni is the INI path for every format and page-size setting read here, and
        /// objLog receives the error log.
        /// </summary>
        ABM6_Global oGlobal;
        #endregion

        #region  CONSTRUCTOR

        /// <summary>
        /// Stores the company and globals and builds the field helper and the AmiDataDL saver from
        /// the same company object, so saves and reads use that company's context. Unlike the other
        /// methods, this has no catch, so an exception from those constructors reaches the caller.
        /// </summary>
        public QuoteDL(Company ObjC, ABM6_Global OG)
        {
            objCmp = ObjC;
            objDatabaseField = new DatabaseField(ObjC);
            oGlobal = OG;
            ObjAmiDL = new AmiDataDL(ObjC, OG);
        }

        #endregion


        #region GET INVOICE NO

        /// <summary>
        /// Returns the next invoice number for a prefix in the current company year as the highest
        /// stored IM_InvNo plus one. Example: with rows numbered 1 to 41 under prefix Type this
        /// year, it returns 42; with no rows it returns 1. The Type argument is matched against
        /// IM_Prefix, not IM_Type.
        /// </summary>
        public int GetInvNo(string Type) //quote_master
        {
            try
            {
                // This method, GetTotalQty, GetCity and Read_TotalReceived_AmountBy_InvoiceId ask
                // for connection 1, while most other methods ask for 0 and the update reader asks
                // for 3; keep the same argument when changing a method, since helpers run while
                // other readers are open.
                cn = objCmp.ConnectForReader(1);
                int InvoiceNo = 0;  
                // The maximum is taken over prefix and year only, so every suffix used under one
                // prefix draws from the same sequence of numbers.
                MySqlCommand cmd = new MySqlCommand("select max(IM_InvNo) from quote_master where IM_Prefix=@Prefix and IM_Year = @Year", cn);
                cmd.Parameters.AddWithValue("@Prefix", Type);
                cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                MySqlDataReader dr = cmd.ExecuteReader();
                dr.Read();
                // MAX over no matching rows still returns one row whose value is NULL, which the
                // reader gives as DBNull; that is how the first quote of a prefix in a year starts
                // at 1.
                if (dr.GetValue(0) is DBNull)
                {
                    InvoiceNo = 1;
                }
                else
                {
                    // The stored maximum is parsed from its text form and incremented, so a stored
                    // 41 gives 42. A value outside the int range makes int.Parse throw and the
                    // method returns 0.
                    InvoiceNo = int.Parse(dr.GetValue(0).ToString());
                    InvoiceNo++;
                }
                dr.Close();
                return InvoiceNo;
            }
            catch (Exception ex)
            {
                // Standard handler used throughout the class: the message names the class and,
                // through reflection, the method whose catch runs, then adds the exception message
                // and source. The message box blocks until the user closes it, and only then is
                // the text logged. Returning 0 lets callers tell failure apart, since successful
                // numbering starts at 1.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Turns a numeric invoice number into its display text using the .NET custom numeric
        /// format stored under QuoteNew / InvoiceFormat in the company INI, with "0000" when the
        /// key is absent.
        /// </summary>
        public string GetInvoiceNumber(Int64 no) //quote_master
        {
            try
            {
                string strInvoicePattern = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "QuoteNew", "InvoiceFormat", "0000");
                // With the default pattern each 0 is a zero placeholder: 42 becomes "0042", and a
                // number with more digits than the pattern is not cut, so 12345 stays "12345".
                string strInvNo = no.ToString(strInvoicePattern);
                return strInvNo;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // On failure callers get null, not an empty string, and must check for it before
                // using the text.
                return null;
            }
        }
        #endregion


        #region    CHECK   DUPLICATE INVOICE NO

        /// <summary>
        /// Tells whether another quote of the current year already uses the same prefix, suffix and
        /// number. Id is the quote being checked; rows with that IM_ID are left out, so an edited
        /// quote does not count as its own duplicate.
        /// </summary>
        public Boolean IsDuplicate_InvoiceNo(string Prefix, string Suffix, int InvNo, Int64 Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string strsql = "";
                // InvNo and Id are numbers and go into the text as digits, while prefix, suffix
                // and year go in as parameters. Example: prefix "QT", suffix "", number 42 and Id
                // 510300042 count every other row this year holding QT/""/42.
                strsql = "select count(*) from quote_master where IM_Prefix= @Prefix and IM_Suffix = @Suffix and IM_InvNo = " + InvNo + " and IM_Year = @Year  and IM_ID != " + Id + "";
                MySqlCommand cmd = new MySqlCommand(strsql, cn);
                cmd.Parameters.AddWithValue("@Prefix", Prefix);
                cmd.Parameters.AddWithValue("@Suffix", Suffix);
                cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                // COUNT(*) always yields one row, so ExecuteScalar returns a value; zero means the
                // number is free, and any other count means it is taken.
                int cnt = int.Parse(cmd.ExecuteScalar().ToString());
                if (cnt == 0)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // On failure the method answers false, the same answer as "not a duplicate", after
                // showing and logging the message.
                return false;
            }
        }




        #endregion



        #region SAVE

        /// <summary>
        /// Writes a quote header and all its lines and returns the header id. For SaveFlag "New" it
        /// generates the record number and id first; for "Edit" it keeps the existing id. Either
        /// way, the lines are always written as new rows under the header id.
        /// </summary>
        public Int64 Save(baseQuote ObjOrder)
        {
            try
            {
                AmiData objADL = new AmiData();
                Int64 _Id = 0;
                // The argument must be a Quote at run time because only Quote carries the
                // InvoiceItemDetail list; any other baseQuote makes the cast throw, and the catch
                // returns 0.
                Quote me = (Quote)ObjOrder;
                // SaveFlag is compared exactly, including letter case. Any value other than "New"
                // or "Edit" skips both branches, writes nothing and returns the Id the object
                // already holds.
                if (ObjOrder.SaveFlag == "New")
                {
                    // The steps run in this order because GetId packs the record number into the
                    // id: GetRecId must run first, and the id must be on the header before the
                    // lines copy it.
                    ObjOrder.MacId__IM_MacId = oGlobal.MacId;
                    ObjOrder.RecordId__IM_RecId = GetRecId();
                    // The quote Type is passed as GetId's flag, so Type "O" adds a leading 1
                    // before the machine digits and any other type adds 0.
                    OrderId = GetId(ObjOrder.Type__IM_Type, ObjOrder.RecordId__IM_RecId);
                    ObjOrder.Id__IM_Id = Convert.ToInt64(OrderId);
                    // Amount in words is recomputed from the bill amount just before each save, so
                    // the stored words always follow the stored amount.
                    ObjOrder.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjOrder.BillAmt__IM_BillAmt, "");
                    // The header is handed to the saver as AmiData, the base type the saver
                    // accepts, with the SaveFlag the caller set; it is saved before its lines.
                    objADL = ObjOrder;
                    _Id = ObjAmiDL.Save(objADL);
                    // Each line receives the new header id in Id__IT_Id, which is how
                    // quote_transaction rows are tied to their header, and is marked New before
                    // saving.
                    for (int cnt = 0; cnt < me.InvoiceItemDetail.Count; cnt++)
                    {
                        me.InvoiceItemDetail[cnt].Id__IT_Id = OrderId;
                        me.InvoiceItemDetail[cnt].SaveFlag = "New";
                        objADL = me.InvoiceItemDetail[cnt];
                        // _Id is overwritten by each save and replaced by the header id before
                        // returning, so the saver's return values do not reach the caller.
                        _Id = ObjAmiDL.Save(objADL);
                    }
                }
                else if (ObjOrder.SaveFlag == "Edit")
                {
                    ObjOrder.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjOrder.BillAmt__IM_BillAmt, "");
                    objADL = ObjOrder;
                    _Id = ObjAmiDL.Save(objADL);
                    // On edit, every existing line of this header is deleted and the current list
                    // is inserted again, so lines removed on screen disappear and changed lines
                    // come back as new rows. The delete must come before the inserts; reversing
                    // them would delete the lines just written.
                    cn = objCmp.ConnectForReader(0);
                    string strsql = "Delete from quote_transaction where IT_Id=" + ObjOrder.Id__IM_Id + "";
                    MySqlCommand cmd = new MySqlCommand(strsql, cn);
                    cmd.ExecuteNonQuery();
                    for (int cnt = 0; cnt < me.InvoiceItemDetail.Count; cnt++)
                    {
                        // The Edit path uses the header's own Id because OrderId is filled only
                        // when a new quote is saved.
                        me.InvoiceItemDetail[cnt].Id__IT_Id = ObjOrder.Id__IM_Id;
                        me.InvoiceItemDetail[cnt].SaveFlag = "New";
                        objADL = me.InvoiceItemDetail[cnt];
                        _Id = ObjAmiDL.Save(objADL);
                    }
                }
                // The returned value is always the header id on the object: the generated one for
                // a new quote, the caller's one for an edit.
                _Id = ObjOrder.Id__IM_Id;
                return _Id;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Statements that already ran before the exception are not undone here; the caller
                // only sees 0.
                return 0;
            }
        }

        /// <summary>
        /// Returns the next record number for this machine in the current company year: highest
        /// IM_RecId plus one, or 1 when the machine has no quotes yet. Counting per machine lets
        /// several machines number quotes without reading each other's sequences.
        /// </summary>
        public int GetRecId()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int Id = 0;
                // The machine id goes into the text as digits; the year goes in as a parameter.
                MySqlCommand cmd = new MySqlCommand("select max(IM_RecId) from quote_master where  IM_MacId=" + oGlobal.MacId + " and IM_Year = @Year", cn);
                cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                MySqlDataReader dr = cmd.ExecuteReader();
                dr.Read();
                // MAX over no rows yields NULL, so a machine's first quote of the year gets record
                // number 1.
                if (dr.GetValue(0) is DBNull)
                {
                    Id = 1;
                }
                else
                {
                    Id = int.Parse(dr.GetValue(0).ToString());
                    Id++;
                }
                dr.Close();
                return Id;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // A failure returns 0, which GetId would then pack into the id as record number 0.
                return 0;
            }
        }


        /// <summary>
        /// Builds a numeric header id from the flag digit, the machine id, the record number and
        /// the company year. The record number fills the low digits, whose width comes from the
        /// INI; the flag and machine digits sit above them, and MyYear is written in front as text.
        /// </summary>
        public long GetId(string Flag, int RecId)
        {
            try
            {
                long _number;
                int MacId = 0, _numLen = 0;
                long _hunThou;
                string _Mynum;
                // Flag "O" gives a leading 1; null and any other text both leave 0.
                if (Flag == "O")
                {
                    MacId = 1;
                }
                else if (Flag == null)
                {
                    MacId = 0;
                }

                // Machine ids below 10 get a "0" before them so that they take two digits.
                if (oGlobal.MacId < 10)
                    MacId = int.Parse(MacId + "0" + oGlobal.MacId.ToString());
                else
                    MacId = int.Parse(MacId + oGlobal.MacId.ToString());

                // Width of the record part comes from Common / MasterIdDigits in the company INI,
                // 5 when absent; non-numeric text makes Convert throw and the method returns 0.
                _numLen = System.Convert.ToInt32(ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "Common", "MasterIdDigits", "5"));
                // Math.Pow works in double and the result is converted to long, so 5 digits give
                // 100000.
                _hunThou = System.Convert.ToInt64(Math.Pow(10, _numLen));
                // Example: flag "O" and machine 3 give MacId 103, and record 42 gives 103 * 100000
                // + 42 = 10300042. The record number has to stay below 10 to the power of the
                // width, because 103 * 100000 + 100000 equals 10400000, the value machine 104
                // would get for record 0.
                _number = ((MacId * _hunThou) + (RecId));
                // The year is joined as text, not added: with MyYear 5, 10300042 becomes
                // "510300042". With a null flag, machine 3 gives MacId 3, so record 42 gives
                // 300042 and then "5300042".
                _Mynum = objCmp.MyYear.ToString() + _number.ToString();
                // If the joined digits exceed the long range, long.Parse throws and the method
                // returns 0.
                _number = long.Parse(_Mynum);
                return _number;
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


        #region QuoteList For Evtaria

        /// <summary>
        /// Returns the quote headers that match a filter object, each with customer, sales account,
        /// city and haste names, total line pieces, received pieces and the count of manually
        /// cleared lines. The SQL is built piece by piece: fixed joins, then one clause per filter
        /// that is set, then the year and date rules, the prefix and the outer left joins.
        /// </summary>
        public List<ABM6_Quote.Defination.Quote> ReadAll_QuoteListForSoltemex(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<ABM6_Quote.Defination.Quote> _QuoteList = new List<ABM6_Quote.Defination.Quote>();
                List<MySqlParameter> lstParams = new List<MySqlParameter>();

                string strSql = "";

                // Both dates are written as yyyy-MM-dd text, which drops any time part; the query
                // compares them with date(IM_Date), so every quote on the ToDate day is included.
                string strStartDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string strEndDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // The inner query joins the header to its customer account, sales account,
                // customer detail and haste account, plus tb, the per-quote sum of line pieces.
                // All of these are inner joins, so a quote with no lines or with any of these
                // accounts missing does not appear in the list.
                strSql = strSql + "select * from  ( select M.*,tb.*," +
                            " A.Am_AccName CustName ,B.AM_AccName SalesAccName, C.AD_City City,E.AM_AccName HasteName " +
                            "  from quote_master M, account_master A, account_master B,account_detail C,account_master E ," +
                            "  (select T.IT_Id ItemId,sum(T.IT_PCs) TotalQty from quote_transaction T group by T.IT_Id) tb " +
                            " where " +
                            "  M.IM_CustId=A.AM_AccId " +
                            "  and M.IM_Id=tb.ItemId " +
                            "  and  M.IM_SalesAccId= B.Am_AccId  and M.IM_CustId = C.AD_AccId " +
                            "  and E.AM_AccId = M.IM_HasteId";




                // CustId 0 means any customer, and UserId applies only when it is positive.
                if (ObjInvoiceFilter.CustId != 0)
                {
                    strSql = strSql + " and M.IM_CustId=" + ObjInvoiceFilter.CustId + "";
                }
                if (ObjInvoiceFilter.UserId > 0)
                {
                    strSql = strSql + " and M.IM_UserId=" + ObjInvoiceFilter.UserId + "";
                }
                // When the invoice number filter is set, the range comes from strStartNum and
                // strEndNum on the filter object and is passed as parameters.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    strSql = strSql + " and M.IM_InvoiceNo between " +
                                     " (@StartNum)  and (@EndNum)";
                    lstParams.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum));
                    lstParams.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum));
                }
                // LRNo, City, DeliveryAt and TransportName must not be null, since ToLower is
                // called on each first; a null ends in the catch and the method returns null. The
                // text "null" in any letter case selects empty values; here LRNo is also reset to
                // "" on the caller's filter object, and the comparison is made against IM_OrderNo.
                if (ObjInvoiceFilter.LRNo.ToLower() == "null")
                {
                    ObjInvoiceFilter.LRNo = "";
                    strSql = strSql + " and M.IM_OrderNo = @LRNo";
                    lstParams.Add(new MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo));
                }
                else
                    if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo != "")
                    {
                        strSql = strSql + " and M.IM_OrderNo = @LRNo";
                        lstParams.Add(new MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo));
                    }

                // City "null" selects customers with an empty city in account_detail; any other
                // non-empty text must match exactly, and empty text means any city.
                if (ObjInvoiceFilter.City.ToLower() == "null")
                {
                    strSql = strSql + " and C.AD_City = ''";
                }
                else
                    if (ObjInvoiceFilter.City.ToString() != "")
                    {
                        strSql = strSql + " and C.AD_City = @City";
                        lstParams.Add(new MySqlParameter("@City", ObjInvoiceFilter.City));
                    }
                // Same rule for the delivery place: "null" means empty, empty means any, and other
                // text must match exactly.
                if (ObjInvoiceFilter.DeliveryAt.ToLower() == "null")
                {
                    strSql = strSql + " and M.IM_DeliveryAt = '' ";
                }
                else
                    if (ObjInvoiceFilter.DeliveryAt.ToString() != "")
                    {
                        strSql = strSql + " and M.IM_DeliveryAt = @DeliveryAt";
                        lstParams.Add(new MySqlParameter("@DeliveryAt", ObjInvoiceFilter.DeliveryAt));
                    }
                // Same rule for the transport name on the header.
                if (ObjInvoiceFilter.TransportName.ToLower() == "null")
                {
                    strSql = strSql + " and M.IM_Transport = '' ";
                }
                else
                     if (ObjInvoiceFilter.TransportName.ToString() != "")
                     {
                         strSql = strSql + " and M.IM_Transport = @Transport";
                         lstParams.Add(new MySqlParameter("@Transport", ObjInvoiceFilter.TransportName.ToString()));
                     }

                // -1 is the "no bound" value for both amounts. Example: AmountFrom 1000 with
                // AmountTo -1 keeps bills of 1000 or more, with no upper limit.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    strSql = strSql + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + "";
                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    strSql = strSql + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + "";
                }



                // Empty Flag applies no cleared filter, "T" keeps only quotes cleared with 'T',
                // and any other text keeps quotes whose IM_Cleared is not 'T'.
                if (ObjInvoiceFilter.Flag != "")
                {
                    if (ObjInvoiceFilter.Flag != "T")
                    {
                        strSql = strSql + " and M.IM_Cleared != 'T'";
                    }
                    else
                    {
                        strSql = strSql + " and M.IM_Cleared = @Cleared";
                        lstParams.Add(new MySqlParameter("@Cleared", ObjInvoiceFilter.Flag));
                    }
                }

                // A null LastYearFlag takes the same path as any value other than "T": optional
                // year match plus the date range.
                if (ObjInvoiceFilter.LastYearFlag != null)
                {
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {

                        // With "T", a row passes if its date is in the range or its month is in
                        // the month range, whatever its year. The bracket holds the OR so that the
                        // prefix clause added later still applies to every row.
                        strSql = strSql + " And (date(M.IM_Date) BETWEEN ('" + strStartDate + "') and ('" + strEndDate + "')";
                        // With AmiMonthId 0 the months run from 1 to 12, which every dated row
                        // meets, so the date range no longer narrows the list. Otherwise FromDate
                        // month 4 and ToDate month 6 keep rows from April to June of any year,
                        // plus rows inside the dates.
                        if (ObjInvoiceFilter.AmiMonthId == 0)
                            strSql = strSql + "  or month(M.IM_Date)  between ('1') and ('12')  ) ";
                        else
                            strSql = strSql + "  or month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')  ) ";
                    }
                    else
                    {
                        // The current-year match is added only when the whole requested range lies
                        // inside the company's FromDate and ToDate; a range reaching outside it
                        // drops the year clause and filters by date alone.
                        if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                        {
                            strSql = strSql + " And M.IM_Year = @Year ";
                            lstParams.Add(new MySqlParameter("@Year", objCmp.CurrentYear));
                        }
                        strSql = strSql + " And date(M.IM_Date) BETWEEN ('" + strStartDate + "') and ('" + strEndDate + "')";

                    }

                }
                else
                {
                    if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                    {
                        strSql = strSql + " And M.IM_Year = @Year ";
                        lstParams.Add(new MySqlParameter("@Year", objCmp.CurrentYear));
                    }

                    strSql = strSql + " And date(M.IM_Date) BETWEEN ('" + strStartDate + "') and ('" + strEndDate + "')";
                }

                // The Type filter is compared with IM_Prefix, and the bracket closes the inner
                // query.
                strSql = strSql + " and M.IM_Prefix = @Type ) ";
                lstParams.Add(new MySqlParameter("@Type", ObjInvoiceFilter.Type));


                // MySQL requires an alias on every derived table, and IM1 is also the name the
                // outer joins and ORDER BY use.
                strSql += " IM1 ";
               
                // Received pieces are summed from order_transaction by It_OrderId and attached
                // with a left join, so quotes with no matching order lines remain in the list with
                // a NULL RcvdPcs.
                strSql += " left join (select sum(It_Pcs) RcvdPcs,It_OrderId OrderId from order_transaction   group by It_OrderId) cm1 ";
                strSql += "on IM1.IM_Id = CM1.OrderId ";

                // Counts, per quote, the lines whose manual cleared mark is 'T'; the left join
                // keeps quotes that have none.
                strSql += "left join (select IT_Id ItemId1,count(IT_manualcleared) manualcleared from quote_transaction where it_manualcleared = 'T' group by IT_Id) tb1 on IM1.IM_Id=tb1.ItemId1 ";

                strSql += " Order by IM1.IM_Date, IM1.IM_InvoiceNo";

                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                // Parameters are collected while the text is built and attached only afterwards.
                // Each name is added at most once because the two branches that add @Year cannot
                // both run.
                foreach (MySqlParameter param in lstParams)
                {
                    cmd.Parameters.Add(param);
                }
               
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    // Reset for every row so one quote's received pieces never carry over to the
                    // next.
                    Double CMQtyind=0;
                    Double CFQtyind=0;
               
                    ABM6_Quote.Defination.Quote _Quote = new ABM6_Quote.Defination.Quote();
                    // Columns read without a check are expected to be non-NULL: a NULL gives empty
                    // text, the conversion throws, and the whole call returns null instead of a
                    // partial list.
                    _Quote.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    _Quote.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    _Quote.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    _Quote.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    _Quote.Year__IM_Year = dr["IM_Year"].ToString();
                    _Quote.Type__IM_Type = dr["IM_Type"].ToString();
                    // DBNull turns into empty text, so this check is what skips NULL columns; the
                    // property then keeps the default of the new Quote.
                    if (dr["IM_TaxTypeId"] != null && dr["IM_TaxTypeId"].ToString() != "")
                    {
                        _Quote.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dr["IM_TaxTypeId"].ToString());
                    }
                    if (dr["IM_InvoiceTypeId"] != null && dr["IM_InvoiceTypeId"].ToString() != "")
                    {
                        _Quote.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(dr["IM_InvoiceTypeId"].ToString());
                    }
                    _Quote.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    _Quote.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    _Quote.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        _Quote.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    _Quote.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {
                        _Quote.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    _Quote.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    if (dr["IM_OrderDate"] != null && dr["IM_OrderDate"].ToString() != "")
                    {
                        _Quote.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                    }
                    _Quote.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        _Quote.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    _Quote.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        _Quote.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    _Quote.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    _Quote.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    _Quote.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    // Number of bales is parsed with int.Parse, so the column must hold a whole
                    // number.
                    _Quote.NoOFBale__IM_NoOfBale = int.Parse(dr["IM_NoOfBale"].ToString());
                    _Quote.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    _Quote.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    _Quote.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    _Quote.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());
                    // CustName, City and later SalesAccName and HasteName come from the aliases in
                    // the inner query, not from quote_master.
                    _Quote.CustName = dr["CustName"].ToString();
                    _Quote.City = dr["City"].ToString();
                    _Quote.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    _Quote.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    if (dr["IM_Tax1AccId"] != null && dr["IM_Tax1AccId"].ToString() != "")
                    {
                        _Quote.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(dr["IM_Tax1AccId"].ToString());
                    }
                    if (dr["IM_Tax2AccId"] != null && dr["IM_Tax2AccId"].ToString() != "")
                    {
                        _Quote.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(dr["IM_Tax2AccId"].ToString());
                    }
                    _Quote.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    _Quote.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    _Quote.SalesAccName = dr["SalesAccName"].ToString();
                    _Quote.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    _Quote.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    _Quote.HasteName = dr["HasteName"].ToString();
                    _Quote.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    _Quote.From__IM_From = dr["IM_From"].ToString();
                    _Quote.To__IM_To = dr["IM_To"].ToString();
                    _Quote.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    _Quote.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    _Quote.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    _Quote.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    _Quote.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    _Quote.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    _Quote.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    _Quote.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    _Quote.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    _Quote.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    _Quote.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    _Quote.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    _Quote.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    _Quote.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    _Quote.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    _Quote.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    _Quote.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    _Quote.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    _Quote.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    _Quote.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    _Quote.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    _Quote.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    _Quote.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    _Quote.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    _Quote.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    _Quote.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    _Quote.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    _Quote.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    _Quote.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    _Quote.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    _Quote.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    _Quote.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    _Quote.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    _Quote.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    _Quote.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    _Quote.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    _Quote.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    _Quote.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    _Quote.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    _Quote.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    _Quote.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    _Quote.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    _Quote.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    _Quote.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    _Quote.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    _Quote.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    _Quote.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    _Quote.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    _Quote.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    _Quote.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    _Quote.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    _Quote.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    _Quote.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    _Quote.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    _Quote.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    _Quote.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    _Quote.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    _Quote.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    _Quote.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    _Quote.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    _Quote.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                    _Quote.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    _Quote.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    _Quote.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    _Quote.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    _Quote.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    _Quote.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    _Quote.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    _Quote.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    _Quote.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    _Quote.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    _Quote.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    _Quote.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    _Quote.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    _Quote.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    _Quote.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    _Quote.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    _Quote.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    _Quote.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    _Quote.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    _Quote.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    _Quote.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    _Quote.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    _Quote.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    _Quote.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    _Quote.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    _Quote.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    _Quote.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    _Quote.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    _Quote.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    _Quote.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    _Quote.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    _Quote.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    _Quote.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    _Quote.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    // TotalQty is the per-quote sum of line pieces from tb; the inner join means
                    // it is present for every returned quote.
                    _Quote.TotalQuntityBill = Convert.ToDouble(dr["TotalQty"].ToString());
                    _Quote.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    _Quote.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    _Quote.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    _Quote.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    if (dr["IM_ChallanIds"] != null && dr["IM_ChallanIds"].ToString() != "")
                    {
                        _Quote.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    }
                    _Quote.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    _Quote.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                    // RcvdPcs is NULL when no order line refers to this quote, and then the
                    // received quantity stays 0.
                    if (dr["RcvdPcs"] != null && dr["RcvdPcs"].ToString() != "")
                    { CMQtyind = Double.Parse(dr["RcvdPcs"].ToString()); }
                    // ManualCleared is set only when at least one line is manually cleared;
                    // otherwise it keeps the Quote's default.
                    if (dr["manualcleared"] != null && dr["manualcleared"].ToString() != "")
                    { _Quote.ManualCleared = int.Parse(dr["manualcleared"].ToString()); }

                    // InvQty takes the pieces received against this quote in order_transaction, 0
                    // when there are none.
                    _Quote.InvQty = CMQtyind + CFQtyind;
                    _QuoteList.Add(_Quote);
                }
                dr.Close();
                // No matching rows give an empty list, while failure gives null, so callers can
                // tell the two apart.
                return _QuoteList;
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }


        #endregion





        #region Delete Data in rpt_invoice

        /// <summary>
        /// Clears this machine's rows from rpt_invoice before a report is filled again. The
        /// statement is keyed only by machine id, so every report row written by this machine is
        /// removed together, and the Id argument plays no part.
        /// </summary>
        public int Delete_rpt_invoice(Int64 Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int MacId = oGlobal.MacId;
                MySqlCommand cmd = new MySqlCommand("delete from rpt_invoice where IM_MacId=" + MacId + "", cn);
                cmd.ExecuteNonQuery();
                // 1 means the delete ran and 0 means it failed.
                return 1;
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


        #region DELETE


        /// <summary>
        /// Deletes a quote header and then its lines, both selected by the same id.
        /// </summary>
        public int DeleteOrder(Int64 Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd2 = new MySqlCommand("delete from quote_master where IM_Id=" + Id + "", cn);
                cmd2.ExecuteNonQuery();
                MySqlCommand cmd = new MySqlCommand("delete from quote_transaction where IT_Id=" + Id + "", cn);
                cmd.ExecuteNonQuery();
                // The method returns 0 whether or not the deletes succeed; a failure shows only
                // through the message box and the log.
                return 0;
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



        #region  READ DATA

        /// <summary>
        /// Loads one quote header by id for editing, together with customer, sales account,
        /// supplier and both party names, the customer's city, CST and TIN numbers, total line
        /// pieces, manually cleared line count and challan pieces.
        /// </summary>
        public Quote Read_QuoteForLornelioForUpdate(Int64 Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(3);                   
                Quote _Quote = new Quote();
               
                string strsql = "";

                // The inner part joins the header to five account_master rows and the customer's
                // account_detail row. All are inner joins, so if any of these accounts is missing,
                // no row comes back and the method returns an empty Quote.
                strsql = "  select * from (select  IM.*, ";
                strsql = strsql + " AM.AM_AccName CustName, AM2.AM_AccName SalesAccName, AM3.AM_AccName SuppName,AM4.AM_AccName  ";
                strsql = strsql + " PartyNameCustomer,AM5.AM_AccName PartyNameSupplier, AD.AD_City City ,  AD.AD_CSTNo  CSTNO,  AD.AD_TinNo TINNO  ";
                strsql = strsql + " from quote_master IM    ,account_master AM , account_master AM2, account_master AM3,account_master ";
                strsql = strsql + " AM4 , account_master AM5 ,account_detail AD where  IM.IM_CustId = AD.AD_AccId and  IM.IM_CustId = AM.AM_AccId ";
                strsql = strsql + " and  IM.IM_SalesAccId = AM2.AM_AccId And  IM.IM_SuppId = AM3.AM_AccId and  IM.IM_CPartyId = AM4.AM_AccId ";
                
                strsql = strsql + " and  IM.IM_SPartyId = AM5.AM_AccId  and  IM.IM_Id = " + Id + ") M left join   ";


                // SUM without GROUP BY always returns one row. With no lines, it_id is NULL, the
                // left join finds no match and TotalQty stays NULL, which the reader turns into 0.
                strsql = strsql + " (select  sum(IT_PCs) TotalQty,it_id OMITID from quote_transaction  where IT_Id = " + Id + ") OM ON " +

                "  OM.OMITID = M.IM_ID left join   ";
                // COUNT likewise returns one row, but IT_id is NULL when no line is manually
                // cleared, so the join leaves ManualClearedCnt NULL and ManualCleared untouched.
                strsql = strsql + " (select count(*) ManualClearedCnt ,IT_id from quote_transaction where IT_ManualCleared = 'T' and IT_Id = " + Id + ") tb " +

                "  on tb.It_Id = M.Im_Id   ";


                // ChallanPcs sums the pieces of quote_transaction rows whose It_OrderId is this
                // quote and whose It_Flag is 0.
                strsql = strsql + "  lEFT join" +


                    "(Select sum(It_Pcs) ChallanPcs,It_OrderId BOrderID from quote_transaction where It_OrderId = " + Id + " and It_Flag =0 )B on B.BOrderID = M.Im_id  ";

                MySqlCommand cmd = new MySqlCommand(strsql, cn);
                MySqlDataReader dr = cmd.ExecuteReader();

                // Every row read is copied into the same Quote object, so if several rows came
                // back the last one would win.
                while (dr.Read())
                {
                    // Reset per row so a missing total or challan figure reads as 0 rather than a
                    // value from an earlier row.
                    Double CMQty = 0, CFQty = 0;
                     _Quote.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    _Quote.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    _Quote.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    _Quote.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    _Quote.Type__IM_Type = dr["IM_Type"].ToString();
                    _Quote.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    _Quote.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    _Quote.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        _Quote.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    _Quote.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {
                        _Quote.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    _Quote.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    if (dr["IM_OrderDate"] != null && dr["IM_OrderDate"].ToString() != "")
                    {
                        _Quote.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                    }
                    _Quote.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        _Quote.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    _Quote.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        _Quote.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    _Quote.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    _Quote.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    _Quote.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    _Quote.NoOFBale__IM_NoOfBale = Convert.ToInt32(dr["IM_NoOfBale"].ToString());
                    _Quote.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    _Quote.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    _Quote.SalesAccName = dr["SalesAccName"].ToString();
                    _Quote.CustomerId__IM_CustId = Convert.ToInt32(dr["IM_CustId"].ToString());
                    _Quote.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    _Quote.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    _Quote.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    _Quote.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    _Quote.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    _Quote.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    if (dr["City"] != null && dr["City"].ToString() != "")
                    {
                        _Quote.City = dr["City"].ToString();
                    }
                    _Quote.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    _Quote.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    _Quote.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    _Quote.From__IM_From = dr["IM_From"].ToString();
                    _Quote.To__IM_To = dr["IM_To"].ToString();
                    _Quote.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    _Quote.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    _Quote.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    _Quote.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    _Quote.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    _Quote.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    _Quote.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    _Quote.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    _Quote.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    // Note1 and Note2 take the customer's CST and TIN numbers from account_detail,
                    // not the header's own note columns. When those values are empty, the notes
                    // keep the new Quote's defaults.
                    if (dr["CSTNO"] != null && dr["CSTNO"].ToString() != "")
                    {
                        _Quote.Note1__IM_Note1 = dr["CSTNO"].ToString();
                    }
                    if (dr["TINNO"] != null && dr["TINNO"].ToString() != "")
                    {
                        _Quote.Note2__IM_Note2 = dr["TINNO"].ToString();
                    }
                    _Quote.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    _Quote.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    _Quote.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    _Quote.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    _Quote.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    _Quote.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    _Quote.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    _Quote.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    _Quote.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    _Quote.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    _Quote.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    _Quote.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    _Quote.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    _Quote.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    _Quote.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    _Quote.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    _Quote.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    _Quote.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    _Quote.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    _Quote.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    _Quote.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    _Quote.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    _Quote.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    _Quote.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    _Quote.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    _Quote.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    _Quote.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    _Quote.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    _Quote.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    _Quote.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    _Quote.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    _Quote.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    _Quote.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    _Quote.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    _Quote.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    _Quote.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    _Quote.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    _Quote.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    _Quote.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    _Quote.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    _Quote.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    _Quote.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    _Quote.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    _Quote.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    _Quote.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    _Quote.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    _Quote.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    _Quote.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    _Quote.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    _Quote.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                    _Quote.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    _Quote.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    _Quote.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    _Quote.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    _Quote.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    _Quote.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    _Quote.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    _Quote.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    _Quote.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    _Quote.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    _Quote.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    _Quote.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    _Quote.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    _Quote.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    _Quote.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    _Quote.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    _Quote.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    _Quote.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    _Quote.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    _Quote.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    _Quote.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    _Quote.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    _Quote.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    _Quote.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    _Quote.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    _Quote.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    _Quote.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    _Quote.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    _Quote.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    _Quote.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    _Quote.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    _Quote.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    _Quote.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    _Quote.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    _Quote.PartyNameCustomer = dr["PartyNameCustomer"].ToString(); _Quote.CustName = dr["CustName"].ToString();
                    _Quote.SupplierName = dr["SuppName"].ToString();
                    _Quote.PartyNameSupplier = dr["PartyNameSupplier"].ToString();
                    if (dr["TotalQty"] != null && dr["TotalQty"].ToString() != "")
                    { CMQty = Convert.ToDouble(dr["TotalQty"].ToString()); }
                    if (dr["ManualClearedCnt"] != null && dr["ManualClearedCnt"].ToString() != "")
                    { _Quote.ManualCleared = int.Parse(dr["ManualClearedCnt"].ToString()); }
                    if (dr["ChallanPcs"] != null && dr["ChallanPcs"].ToString() != "")
                    { CFQty = Convert.ToDouble(dr["ChallanPcs"].ToString()); }
                    // TotalQuntityBill is the sum of this quote's line pieces, while InvQty holds
                    // the challan pieces counted above.
                    _Quote.TotalQuntityBill = CMQty;
                    _Quote.InvQty = CFQty;
                    _Quote.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    _Quote.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    _Quote.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    // Net payment days and discount percent are read here but not by the list
                    // reader, so only a quote loaded this way carries them.
                    _Quote.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(dr["IM_NetPymtDays"].ToString());
                    _Quote.DiscPer__IM_DiscPer = Convert.ToDouble(dr["IM_DiscPer"].ToString());
                    _Quote.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    _Quote.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    _Quote.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    _Quote.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                }
                dr.Close();
                // When no row matched, the result is a new Quote with default values, not null;
                // null means the query failed.
                return _Quote;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }


        #endregion


        #region ReadTransaction  New
        /// <summary>
        /// Loads the item lines for a header Id from quote_transaction, ordered by serial number.
        /// The inner joins to items, group item and unit drop lines whose item, group or unit is
        /// missing. Returns null on failure.
        /// </summary>
        public List<QuoteTransaction> Read_TransactionNew(Int64 Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<QuoteTransaction> _ProductList = new List<QuoteTransaction>();
                string strsql = "", strsqlad = "";

                // Items is joined twice: once as the line's item, for name, IM_Extra3 company,
                // IM_Extra5 barcode and group number, and once as the group row, through IM_GrpNo,
                // for the group name. The unit name comes from unit_master.
                strsql = "select IT.*,I.IM_ItemName ItemName,I.IM_Extra3 CompanyName,I.IM_Extra5 BarCode, I.IM_GrpNo GroupNo,G.IM_ItemName GroupName,UM.UM_Unit Unit    ";

                strsql = strsql + " from   ";
                strsql = strsql + " quote_transaction IT, items I, items G ,unit_master UM   ";
                strsql = strsql + " where IT.IT_ItemId = I.IM_ItemId and I.IM_GrpNo = G.IM_ItemId and IT.IT_UnitId = UM.UM_Id and  IT.IT_Id=" + Id + "  ";

                // Lines come back in serial-number order, which is the order they are shown and
                // saved again by Save.
                strsql = strsql + "    order by IT.IT_SRNo";

                MySqlCommand cmd = new MySqlCommand(strsql, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    QuoteTransaction ProductDetail1 = new QuoteTransaction();
                    // Header id, serial number, item ids and the numeric amounts must be non-NULL;
                    // empty text makes a conversion throw and the whole read return null.
                    ProductDetail1.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                    ProductDetail1.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());
                    if (dr["IT_Flag"] != null && dr["IT_Flag"].ToString() != "")
                    {
                        ProductDetail1.Flag__IT_Flag = Convert.ToInt32(dr["IT_Flag"].ToString());
                    }
                    ProductDetail1.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    ProductDetail1.ItemId1__IT_ItemId1 = Convert.ToInt32(dr["IT_ItemId1"].ToString());

                    ProductDetail1.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    ProductDetail1.Packing__IT_Packing = Convert.ToDouble(dr["IT_Packing"].ToString());
                    ProductDetail1.Cut__IT_Cut = Convert.ToDouble(dr["IT_Cut"].ToString());
                    ProductDetail1.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    ProductDetail1.RateType__IT_RateType = dr["IT_RateType"].ToString();
                    ProductDetail1.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());
                    ProductDetail1.InvQty__IT_InvQty = Convert.ToDouble(dr["IT_InvQty"].ToString());
                    ProductDetail1.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    ProductDetail1.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    ProductDetail1.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                    ProductDetail1.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    ProductDetail1.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    ProductDetail1.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();
                    ProductDetail1.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    ProductDetail1.Remark2__IT_Remark2 = dr["IT_Remark2"].ToString();
                    ProductDetail1.Remark3__IT_Remark3 = dr["IT_Remark3"].ToString();
                    ProductDetail1.Remark4__IT_Remark4 = dr["IT_Remark4"].ToString();
                    ProductDetail1.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                    ProductDetail1.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                    ProductDetail1.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
                    ProductDetail1.Extra4__IT_Extra4 = dr["IT_Extra4"].ToString();
                    ProductDetail1.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();
                    if (dr["IT_RefId"] != null && dr["IT_RefId"].ToString() != "")
                    {
                        ProductDetail1.RefId__IT_refId = Convert.ToInt64(dr["IT_RefId"].ToString());
                    }
                    if (dr["IT_ChallanId"] != null && dr["IT_ChallanId"].ToString() != "")
                    {
                        ProductDetail1.ChallanId__IT_ChallanId = Convert.ToInt64(dr["IT_ChallanId"].ToString());
                    }
                    if (dr["It_OrderId"] != null && dr["IT_OrderId"].ToString() != "")
                    {
                        ProductDetail1.OrderId__IT_OrderId = Convert.ToInt64(dr["IT_OrderId"].ToString());
                    }
                    if (dr["IT_UnitId"] != null && dr["IT_UnitId"].ToString() != "")
                    {
                        ProductDetail1.UnitId__IT_UnitId = Convert.ToInt32(dr["IT_UnitId"].ToString());
                    }
                    if (dr["Unit"] != null && dr["Unit"].ToString() != "")
                    {
                        ProductDetail1.Unit = dr["Unit"].ToString();
                    }
                    // Godown is never left unset: a NULL column becomes empty text.
                    if (dr["IT_Godown"] != null && dr["IT_Godown"].ToString() != "")
                    {
                        ProductDetail1.Godown__IT_Godown = dr["IT_Godown"].ToString();
                    }
                    else
                    {
                        ProductDetail1.Godown__IT_Godown = "";
                    }
                    // A missing stock flag defaults to "Y".
                    if (dr["IT_StockFlag"] != null && dr["IT_StockFlag"].ToString() != "")
                    {
                        ProductDetail1.StockFlag__IT_StockFlag = dr["IT_StockFlag"].ToString();
                    }
                    else
                    {
                        ProductDetail1.StockFlag__IT_StockFlag = "Y";
                    }
                    ProductDetail1.RefType__IT_RefType = dr["IT_RefType"].ToString();
                    ProductDetail1.Cleared__IT_Cleared = dr["IT_CLeared"].ToString();
                    ProductDetail1.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString();
                    if (dr["IT_ExpDate"] != null && dr["IT_ExpDate"].ToString() != "")
                    {
                        ProductDetail1.ExpDate__IT_ExpDate = Convert.ToDateTime(dr["IT_ExpDate"].ToString());
                    }
                    if (dr["IT_CustRefDate"] != null && dr["IT_CustRefDate"].ToString() != "")
                    {
                        ProductDetail1.CustRefDate__IT_CustRefDate = Convert.ToDateTime(dr["IT_CustRefDate"].ToString());
                    }
                    ProductDetail1.CustRefNo__IT_CustRefNo = dr["IT_CustRefNo"].ToString();
                    if (dr["IT_MfgDate"] != null && dr["IT_MfgDate"].ToString() != "")
                    {
                        ProductDetail1.MfgDate__IT_MfgDate = Convert.ToDateTime(dr["IT_MfgDate"].ToString());
                    }
                    ProductDetail1.VatPer__IT_VatPer = Convert.ToDouble(dr["IT_VatPer"].ToString());
                    ProductDetail1.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(dr["IT_AddTaxPer"].ToString());
                    ProductDetail1.VatAmt__IT_VatAmt = Convert.ToDouble(dr["IT_VatAmt"].ToString());
                    ProductDetail1.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(dr["IT_AddtaxAmt"].ToString());
                    ProductDetail1.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(dr["IT_ToatalRare1"].ToString());
                    ProductDetail1.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(dr["IT_ToatalRare2"].ToString());
                    ProductDetail1.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(dr["IT_ToatalRare3"].ToString());
                    ProductDetail1.MRP__IT_MRP = Convert.ToDouble(dr["IT_MRP"].ToString());
                    ProductDetail1.PTS__IT_PTS = Convert.ToDouble(dr["IT_PTS"].ToString());
                    ProductDetail1.PTR__IT_PTR = Convert.ToDouble(dr["IT_PTR"].ToString());
                    ProductDetail1.FreeQty__IT_FreeQty = Convert.ToDouble(dr["IT_FreeQty"].ToString());
                    if (dr["IT_MfgDate"].ToString() != "" && dr["IT_MfgDate"] != null)
                    {
                        ProductDetail1.MfgDate__IT_MfgDate = Convert.ToDateTime(dr["IT_MfgDate"].ToString());
                    }
                    if (dr["ItemName"] != null && dr["ItemName"].ToString() != "")
                    {
                        ProductDetail1.ItemName = dr["ItemName"].ToString();
                    }
                    if (dr["GroupNo"] != null && dr["GroupNo"].ToString() != "")
                    {
                        ProductDetail1.GroupNo = Convert.ToInt64(dr["GroupNo"].ToString());
                    }
                    if (dr["GroupName"] != null && dr["GroupName"].ToString() != "")
                    {
                        ProductDetail1.GrpName = dr["GroupName"].ToString();
                    }

                    ProductDetail1.Total1__IT_Total1 = Convert.ToDouble(dr["IT_Total1"].ToString());
                    ProductDetail1.DisAmt__IT_DisAmt = Convert.ToDouble(dr["IT_DisAmt"].ToString());
                    ProductDetail1.DisPer1__IT_DisPer1 = Convert.ToDouble(dr["IT_DisPer1"].ToString());
                    ProductDetail1.DisAmt1__IT_DisAmt1 = Convert.ToDouble(dr["IT_DisAmt1"].ToString());
                    ProductDetail1.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dr["IT_TaxablAmt"].ToString());
                    ProductDetail1.CGSTPer__IT_CGSTPer = Convert.ToDouble(dr["IT_CGSTPer"].ToString());
                    ProductDetail1.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dr["IT_CGSTAmt"].ToString());
                    ProductDetail1.SGSTPer__IT_SGSTPer = Convert.ToDouble(dr["IT_SGSTPer"].ToString());
                    ProductDetail1.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dr["IT_SGSTAmt"].ToString());
                    ProductDetail1.IGSTPer__IT_IGSTPer = Convert.ToDouble(dr["IT_IGSTPer"].ToString());
                    ProductDetail1.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dr["IT_IGSTAmt"].ToString());
                    ProductDetail1.TotalGST__IT_TotalGST = Convert.ToDouble(dr["IT_TotalGST"].ToString());
                    if (dr["IT_GSTPer"] != null && dr["IT_GSTPer"].ToString() != "")
                        ProductDetail1.GSTPer__IT_GSTPer = Convert.ToDouble(dr["IT_GSTPer"].ToString());
                    if (dr["IT_CessPer"] != null && dr["IT_CessPer"].ToString() != "")
                        ProductDetail1.CessPer__IT_CessPer = Convert.ToDouble(dr["IT_CessPer"].ToString());
                    if (dr["IT_CessAmt"] != null && dr["IT_CessAmt"].ToString() != "")
                        ProductDetail1.CessAmt__IT_CessAmt = Convert.ToDouble(dr["IT_CessAmt"].ToString());
                    if (dr["IT_GSTPer"] != null && dr["IT_GSTPer"].ToString() != "")
                        ProductDetail1.GSTPer__IT_GSTPer = Convert.ToDouble(dr["IT_GSTPer"].ToString());
                    // A missing HSN id becomes 0, so later code can test for 0 instead of checking
                    // an unset value.
                    if (dr["IT_HSNId"] != null && dr["IT_HSNId"].ToString() != "")
                        ProductDetail1.HSNId__IT_HSNId = long.Parse(dr["IT_HSNId"].ToString());
                    else
                        ProductDetail1.HSNId__IT_HSNId = 0;
                    ProductDetail1.Color__IT_Color = dr["IT_Color"].ToString();
                    ProductDetail1.ColorIds__IT_ColorIds = dr["IT_ColorIds"].ToString();
                    ProductDetail1.Size__IT_Size = dr["IT_Size"].ToString();
                    ProductDetail1.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();
                    // Convert.ToBoolean on text accepts only True or False, in any letter case,
                    // plus surrounding spaces. Any other text, including the empty text of a NULL,
                    // throws and makes the whole read return null.
                    ProductDetail1.IsExportIGST__IT_IsExportIGST = Convert.ToBoolean(dr["IT_IsExportIGST"].ToString());
                    _ProductList.Add(ProductDetail1);
                }
                dr.Close();
                // A header with no lines, or whose lines have no item, group or unit rows, yields
                // an empty list.
                return _ProductList;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }


        #endregion

      



        #region Insert Data in rpt_invoice
        /// <summary>
        /// Reads the order_master headers named in a comma-separated id list and writes one
        /// rpt_invoice row per header, adding total pieces, a formatted number and period text
        /// taken from the arguments. It returns 0 after all rows are saved and -1 on failure.
        /// </summary>
        public int Insert_Data_In_RptInvoiceForLornelioList(string strInvList, DateTime dt1, DateTime dt2, string Month, string Period, char withadd)
        {
            try
            {
                // One rpt_invoice object serves every row. Fields that are set only when their
                // column is non-empty keep the previous header's value when the current header has
                // NULL there.
                ABM6_Quote.Defination.rpt_invoice objRpt_Invoice = new ABM6_Quote.Defination.rpt_invoice();
                cn = objCmp.ConnectForReader(0);
                string strSql = "";
                // Agent, customer and customer detail are inner joins, so headers missing any of
                // them produce no report row.
                strSql = " select   OM.*,A.AM_AccName AgentName,C.AM_AccName CustName, P.AD_City City   ";
                strSql = strSql + " from order_master OM  , account_master C, account_master A,account_detail P  ";
                strSql = strSql + " where    OM.IM_AgentId = A.Am_Accid and P.AD_AccId =   OM.IM_CustId  ";
                strSql = strSql + " and   OM.IM_CustId = C.AM_AccId      ";
                List<MySqlParameter> lstParams = new List<MySqlParameter>();
                // The list is split on commas with empty entries removed, and each entry is
                // trimmed; blank entries are skipped. Example: "12, ,34" becomes the parameters
                // @InvId0 = 12 and @InvId1 = 34.
                string[] arrInvIds = strInvList.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                string strInParams = "";
                for (int i = 0; i < arrInvIds.Length; i++)
                {
                    string strId = arrInvIds[i].Trim();
                    if (strId == "")
                        continue;
                    // Parameter names come from the count already added, so skipped blanks leave
                    // no gaps. Text that is not a whole number makes Int64.Parse throw, and the
                    // method returns -1.
                    string strParamName = "@InvId" + lstParams.Count;
                    if (strInParams != "")
                        strInParams = strInParams + ",";
                    strInParams = strInParams + strParamName;
                    lstParams.Add(new MySqlParameter(strParamName, Int64.Parse(strId)));
                }
                // An empty or all-blank list leaves the IN list empty, which MySQL rejects as a
                // syntax error, so the call ends in the catch and returns -1.
                strSql = strSql + " and   OM.IM_Id in (" + strInParams + ")";

                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                foreach (MySqlParameter param in lstParams)
                {
                    cmd.Parameters.Add(param);
                }
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {

                    objRpt_Invoice.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());

                    // The row is stamped with this machine's id, not the one stored on the header,
                    // which is what lets Delete_rpt_invoice clear this machine's rows later.
                    objRpt_Invoice.MacId__IM_MacId = oGlobal.MacId;
                    objRpt_Invoice.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    objRpt_Invoice.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    objRpt_Invoice.Type__IM_Type = dr["IM_Type"].ToString();
                    // Pieces come from GetTotalQty, which runs its own query and replaces cn while
                    // this reader is still open.
                    objRpt_Invoice.Pcs__IT_Pcs = GetTotalQty(objRpt_Invoice.Id__IM_Id);



                    string p = dr["IM_Prefix"].ToString(); string sf = dr["IM_Suffix"].ToString();

                    objRpt_Invoice.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        objRpt_Invoice.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    // Example: prefix "QT", number "12" and suffix "A" give "QT - 12- A"; with an
                    // empty suffix the result is "QT - 12".
                    if (sf != "")
                        objRpt_Invoice.InvoiceNumber__IM_InvoiceNo = p + " - " + dr["IM_InvoiceNo"].ToString() + "- " + sf;
                    else
                        objRpt_Invoice.InvoiceNumber__IM_InvoiceNo = p + " - " + dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {
                        objRpt_Invoice.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    objRpt_Invoice.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    objRpt_Invoice.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    // The order date is stored in the challan date field of the report row.
                    if (dr["IM_OrderDate"] != null && dr["IM_OrderDate"].ToString() != "")
                    {
                        objRpt_Invoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                    }
                    objRpt_Invoice.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        objRpt_Invoice.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    objRpt_Invoice.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    objRpt_Invoice.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    objRpt_Invoice.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    objRpt_Invoice.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    objRpt_Invoice.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    objRpt_Invoice.CustomerId__IM_CustId = Convert.ToInt32(dr["IM_CustId"].ToString());
                    objRpt_Invoice.CustomerName__IM_CustName = dr["CustName"].ToString();
                    objRpt_Invoice.City__IM_City = dr["City"].ToString();
                    objRpt_Invoice.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    objRpt_Invoice.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    objRpt_Invoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    objRpt_Invoice.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    objRpt_Invoice.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    objRpt_Invoice.AgentName__IM_AgentName = dr["AgentName"].ToString();
                    objRpt_Invoice.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    objRpt_Invoice.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    objRpt_Invoice.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    objRpt_Invoice.From__IM_From = dr["IM_From"].ToString();
                    objRpt_Invoice.To__IM_To = dr["IM_To"].ToString();
                    objRpt_Invoice.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    objRpt_Invoice.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    objRpt_Invoice.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    objRpt_Invoice.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    objRpt_Invoice.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    objRpt_Invoice.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    objRpt_Invoice.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    objRpt_Invoice.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    objRpt_Invoice.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    objRpt_Invoice.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    objRpt_Invoice.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    objRpt_Invoice.Note3__IM_Note3 = dr["IM_Note3"].ToString();

                    objRpt_Invoice.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    // PendingAmount is not computed in this method, so SubTotal takes whatever
                    // value the shared rpt_invoice object already holds.
                    objRpt_Invoice.SubTotal__IT_SubTotal = objRpt_Invoice.PendingAmount;

                    // For "DATEWISE" the From and To fields read from the header are replaced with
                    // the two dates as short date text in the current culture; for any other
                    // period the month text goes into Extra3 instead.
                    if (Period == "DATEWISE")
                    {
                        objRpt_Invoice.From__IM_From = dt1.ToShortDateString();
                        objRpt_Invoice.To__IM_To = dt2.ToShortDateString();
                    }
                    else
                    {
                        // The month text must equal "-------All-------" exactly to mean all
                        // months; it then becomes the two years joined by "-".
                        if (Month == "-------All-------")
                        {
                            objRpt_Invoice.Extra3__IT_Extra3 = dt1.Year.ToString() + "-" + dt2.Year.ToString();
                        }
                        else
                        {
                            objRpt_Invoice.Extra3__IT_Extra3 = Month;
                        }
                    }
                    objRpt_Invoice.OriinalDuplicate__IM_OriginalDup = "Original";
                    // The caller's withadd character is stored as the row's visibility flag.
                    objRpt_Invoice.Visible__IM_Visible = withadd;
                    objRpt_Invoice.SaveFlag = "New";
                    Int64 _Id = 0;
                    AmiData objADL = new AmiData();
                    objADL = objRpt_Invoice;
                    // Every header is saved as a new row, so calling twice without
                    // Delete_rpt_invoice in between writes the rows twice.
                    _Id = Convert.ToInt64(ObjAmiDL.Save(objADL));
                }
                dr.Close();
                // Rows saved before a failure stay in rpt_invoice even though the method returns
                // -1.
                return 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return -1;
            }
        }
        #endregion

        #region GET TOTAL QTY

        /// <summary>
        /// Returns the total pieces of the order_transaction lines with the given IT_Id, 0 when
        /// there are none or when the query fails.
        /// </summary>
        public Double GetTotalQty(long id)
        {
            Double TotalQty = 0;
            try
            {
                cn = objCmp.ConnectForReader(1);
                // SUM without GROUP BY returns one row, and its value is NULL when no line
                // matches; that NULL reads as empty text and leaves the total at 0.
                string strsql = "select  sum(IT_PCs) TotalQty from order_transaction  where IT_Id = " + id + "";

                MySqlCommand cmd = new MySqlCommand(strsql, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                if (dr.HasRows)
                {
                    dr.Read();

                    if (dr["TotalQty"].ToString() != "")
                        TotalQty = Convert.ToDouble(dr["TotalQty"].ToString());
                }
                dr.Close();


                return TotalQty;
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

        #region Insert Data in rpt_invoice for Sales Order List 

        /// <summary>
        /// Builds print rows for each quote id in the list: one rpt_invoice row per quote line,
        /// carrying header fields, the line's item, pieces and rate, the amount received and
        /// pending, and the amount in words. Each quote's rows are then paged and padded by
        /// SaveTo_rpt_invoice_Remarks.
        /// </summary>
        public int Insert_Data_In_RptInoiceForSalesOrder(List<Int64> strInvList, char withadd)
        {
            try
            {

                // The connection is requested once, before the loop. From the second id on, the
                // command uses whatever cn holds after the previous id, which GetCity, the
                // received-amount reader and the paging method have each replaced in turn.
                cn = objCmp.ConnectForReader(0);
                for (int cnt = 0; cnt < strInvList.Count; cnt++)
                {
                    // A fresh list per id means paging, serial numbers and blank padding restart
                    // for each quote.
                    List<ABM6_Quote.Defination.rpt_invoice> LstRptInv = new List<ABM6_Quote.Defination.rpt_invoice>();
                    // The join returns one row per quote line. The inner join to items drops lines
                    // whose item is missing, and the customer account and detail must both exist.
                    string strSql = "Select * from (SELECT  IM.*,IT.*,I.IM_ItemName itemname,  AM.AM_AccName CustName,  AD.AD_City City,  AD.AD_CSTNo  CSTNO,  AD.AD_TinNo  TINNO,  AD.AD_PrintingAddress printAddress";
                    strSql = strSql + "   from quote_master IM   ,quote_transaction IT,account_master AM ,account_detail AD ,items I";
                    strSql = strSql + "   where  IM.IM_Id = IT.IT_Id  and  IM.IM_CustId = AM.AM_AccId and  IM.IM_CustId = AD.AD_AccId and IT.IT_ItemId = I.IM_ItemId ";
                    strSql = strSql + "   and  IM.IM_Id  in (" + strInvList[cnt] + ")) A left join";
                    // GPNo joins the customer reference numbers of order_master rows whose
                    // IM_OrderId is this quote. The aggregate returns one row; with no match its
                    // IM_OrderId is NULL, so GPNo stays NULL and the challan number is left unset.
                    strSql = strSql + "(SELECT group_concat(IM_CustRefNo) GPNo,IM_OrderId FROM order_master where IM_OrderId = " + strInvList[cnt] + " ) B On B.IM_OrderId = A.IM_Id ";


                    MySqlCommand cmd = new MySqlCommand(strSql, cn);
                    MySqlDataReader dr = cmd.ExecuteReader();

                    while (dr.Read())
                    {
                        // Unlike the list filler, each line gets its own object, because the whole
                        // list is kept until the paging step.
                        ABM6_Quote.Defination.rpt_invoice objRpt_Invoice = new ABM6_Quote.Defination.rpt_invoice();
                        objRpt_Invoice.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                        objRpt_Invoice.MacId__IM_MacId = oGlobal.MacId;
                        objRpt_Invoice.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                        objRpt_Invoice.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                        objRpt_Invoice.Type__IM_Type = dr["IM_Type"].ToString();
                        objRpt_Invoice.PrintingAddress__IM_PrintingAddress = dr["printAddress"].ToString();
                        objRpt_Invoice.Prefix = dr["IM_PREFIX"].ToString();
                        string sf = dr["IM_Suffix"].ToString();
                        objRpt_Invoice.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                        if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                        {
                            objRpt_Invoice.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                        }
                        // Example: prefix "QT", number "12" and suffix "A" give "QT- 12- A", or
                        // "QT- 12" without a suffix.
                        if (sf != "")
                            objRpt_Invoice.InvoiceNumber__IM_InvoiceNo = objRpt_Invoice.Prefix + "- " + dr["IM_InvoiceNo"].ToString() + "- " + sf;
                        else
                            objRpt_Invoice.InvoiceNumber__IM_InvoiceNo = objRpt_Invoice.Prefix + "- " + dr["IM_InvoiceNo"].ToString();

                        if (dr["IM_TaxTypeId"] != null && dr["IM_TaxTypeId"].ToString() != "")
                        {
                            objRpt_Invoice.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dr["IM_TaxTypeId"].ToString());
                        }
                        if (dr["IM_InvoiceTypeId"] != null && dr["IM_InvoiceTypeId"].ToString() != "")
                        {
                            objRpt_Invoice.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(dr["IM_InvoiceTypeId"].ToString());
                        }
                        if (dr["CSTNO"] != null && dr["CSTNO"].ToString() != "")
                        {
                            objRpt_Invoice.CSTNo__IM_CSTNo = dr["CSTNO"].ToString();
                        }
                        if (dr["TINNO"] != null && dr["TINNO"].ToString() != "")
                        {
                            objRpt_Invoice.TinNo__IM_TinNo = dr["TINNO"].ToString();
                        }


                        if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                        {
                            objRpt_Invoice.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                        }
                        if (dr["IM_OrderNo"] != null && dr["IM_OrderNo"].ToString() != "")
                        {
                            objRpt_Invoice.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                        }
                        // Payment days are parsed with int.Parse, so a NULL column makes the whole
                        // call return -1.
                        objRpt_Invoice.PymtDays__IM_PymtDays = int.Parse(dr["IM_PymtDays"].ToString());
                        objRpt_Invoice.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();

                        if (dr["GPNo"] != null && dr["GPNo"].ToString() != "")
                        {
                            objRpt_Invoice.ChallanNo__IM_ChallanNo = dr["GPNo"].ToString();
                        }
                        if (dr["IM_OrderDate"] != null && dr["IM_OrderDate"].ToString() != "")
                        {
                            objRpt_Invoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                        }
                        objRpt_Invoice.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                        if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                        {
                            objRpt_Invoice.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                        }
                        objRpt_Invoice.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                        objRpt_Invoice.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                        objRpt_Invoice.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                        objRpt_Invoice.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                        objRpt_Invoice.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                        objRpt_Invoice.CustomerId__IM_CustId = Convert.ToInt32(dr["IM_CustId"].ToString());
                        objRpt_Invoice.CustomerName__IM_CustName = dr["CustName"].ToString();
                        // City comes from GetCity's separate query, which replaces cn while this
                        // reader is open.
                        objRpt_Invoice.City__IM_City = GetCity(objRpt_Invoice.CustomerId__IM_CustId);
                        objRpt_Invoice.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                        objRpt_Invoice.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                        objRpt_Invoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());

                        if (dr["IM_Tax1AccId"] != null && dr["IM_Tax1AccId"].ToString() != "")
                        {
                            objRpt_Invoice.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(dr["IM_Tax1AccId"].ToString());
                        }
                        if (dr["IM_Tax2AccId"] != null && dr["IM_Tax2AccId"].ToString() != "")
                        {
                            objRpt_Invoice.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(dr["IM_Tax2AccId"].ToString());
                        }

                        objRpt_Invoice.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                        objRpt_Invoice.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                        objRpt_Invoice.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                        objRpt_Invoice.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                        objRpt_Invoice.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                        objRpt_Invoice.From__IM_From = dr["IM_From"].ToString();
                        objRpt_Invoice.To__IM_To = dr["IM_To"].ToString();
                        objRpt_Invoice.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                        objRpt_Invoice.Freight__IM_Freight = dr["IM_Freight"].ToString();
                        objRpt_Invoice.Weight__IM_Weight = dr["IM_Weight"].ToString();
                        objRpt_Invoice.Courier__IM_Courier = dr["IM_Courier"].ToString();
                        objRpt_Invoice.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                        objRpt_Invoice.Rno__IM_RNo = dr["IM_Rno"].ToString();
                        objRpt_Invoice.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                        objRpt_Invoice.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                        objRpt_Invoice.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                        objRpt_Invoice.Note1__IM_Note1 =  dr["IM_Note1"].ToString();
                        objRpt_Invoice.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                        objRpt_Invoice.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                        objRpt_Invoice.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());

                        // Received amount and date come from the reference table for this quote id
                        // and type. If that reader fails it returns null, the next line throws,
                        // and the method returns -1.
                        ABM6_reference.referenceM objref = new ABM6_reference.referenceM(objCmp, oGlobal);
                        objref = Read_TotalReceived_AmountBy_InvoiceId(objRpt_Invoice.Id__IM_Id, objRpt_Invoice.Type__IM_Type);
                        objRpt_Invoice.ReceivedAmount = objref.Amount__R_Amt;
                        objRpt_Invoice.Rate__IT_Rate = objref.Amount__R_Amt;
                        // EntryDate now holds the receipt date from the reference table, replacing
                        // the header's entry date read above, so the printed entry date is the
                        // receipt date.
                        objRpt_Invoice.EntryDate__IM_EntryDate = objref.Date__R_Date;
                        // Pending is bill minus received: a bill of 11800 with 5000 received
                        // leaves 6800, which also goes into SubTotal. The Rate set from the
                        // received amount is replaced by the line rate further down.
                        objRpt_Invoice.PendingAmount = objRpt_Invoice.BillAmt__IM_BillAmt - objRpt_Invoice.ReceivedAmount;
                        objRpt_Invoice.SubTotal__IT_SubTotal = objRpt_Invoice.PendingAmount;
                        objRpt_Invoice.ItemName__IT_ItemName = dr["itemname"].ToString();
                        // Line pieces and rate are parsed with double.Parse in the current
                        // culture, so both columns must be non-NULL.
                        objRpt_Invoice.Pcs__IT_Pcs = double.Parse(dr["IT_Pcs"].ToString());
                        objRpt_Invoice.Rate__IT_Rate = double.Parse(dr["IT_Rate"].ToString());
                        objRpt_Invoice.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                        objRpt_Invoice.Remark3__IT_Remark3 = dr["IT_Remark3"].ToString();


                        objRpt_Invoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                        objRpt_Invoice.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                        objRpt_Invoice.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                        objRpt_Invoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                        objRpt_Invoice.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                        objRpt_Invoice.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                        objRpt_Invoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                        objRpt_Invoice.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                        objRpt_Invoice.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                        objRpt_Invoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                        objRpt_Invoice.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                        objRpt_Invoice.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                        objRpt_Invoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                        objRpt_Invoice.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                        objRpt_Invoice.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                        objRpt_Invoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                        objRpt_Invoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                        objRpt_Invoice.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                        objRpt_Invoice.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                        objRpt_Invoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                        objRpt_Invoice.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                        objRpt_Invoice.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                        objRpt_Invoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                        objRpt_Invoice.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                        objRpt_Invoice.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                        objRpt_Invoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                        objRpt_Invoice.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                        objRpt_Invoice.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                        objRpt_Invoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                        objRpt_Invoice.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                        objRpt_Invoice.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                        objRpt_Invoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                        objRpt_Invoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                        objRpt_Invoice.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                        objRpt_Invoice.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                        objRpt_Invoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                        objRpt_Invoice.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                        objRpt_Invoice.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                        objRpt_Invoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                        objRpt_Invoice.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                        objRpt_Invoice.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                        objRpt_Invoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                        objRpt_Invoice.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                        objRpt_Invoice.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                        objRpt_Invoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                        objRpt_Invoice.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                        objRpt_Invoice.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                        objRpt_Invoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                        objRpt_Invoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                        objRpt_Invoice.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                        objRpt_Invoice.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                        objRpt_Invoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                        objRpt_Invoice.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                        objRpt_Invoice.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                        objRpt_Invoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                        objRpt_Invoice.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                        objRpt_Invoice.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                        objRpt_Invoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                        objRpt_Invoice.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                        objRpt_Invoice.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                        objRpt_Invoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                        objRpt_Invoice.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                        objRpt_Invoice.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                        objRpt_Invoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                        objRpt_Invoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                        objRpt_Invoice.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                        objRpt_Invoice.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                        objRpt_Invoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                        objRpt_Invoice.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                        objRpt_Invoice.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                        objRpt_Invoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                        objRpt_Invoice.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                        objRpt_Invoice.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                        objRpt_Invoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                        objRpt_Invoice.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                        objRpt_Invoice.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                        objRpt_Invoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                        objRpt_Invoice.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();


                        objRpt_Invoice.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();

                        // Keeps the third comma-separated field of the Charges15 percentage and
                        // adds " % ", for example "3,4,5,6" becomes "5 % ". When no further
                        // comma follows, the remaining text is kept, so "3,4,5" also gives
                        // "5 % ".
                        string t = objRpt_Invoice.Charges15Perc__IM_Charges15Perc; //3,4,5
                        // With fewer commas, each IndexOf that finds none returns -1 and
                        // Substring(0) keeps the text, so "3,4" yields "4 % ", "3" yields "3 % "
                        // and an empty value yields " % ".
                        int ind = t.IndexOf(',');
                        t = t.Substring(ind + 1);
                        ind = t.IndexOf(',');
                        t = t.Substring(ind + 1);
                        ind = t.IndexOf(',');
                        if (ind >= 0)
                            t = t.Substring(0, ind);
                        objRpt_Invoice.Charges15Perc__IM_Charges15Perc = t + " % ";

                        objRpt_Invoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                        objRpt_Invoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                        objRpt_Invoice.OriinalDuplicate__IM_OriginalDup = "Original";
                        objRpt_Invoice.Visible__IM_Visible = withadd;

                        // Words come from the bill amount with " Only " appended, so the stored
                        // text always ends with that word.
                        string number = Weldano.AmiGridView.CurrencyToWord(objRpt_Invoice.BillAmt__IM_BillAmt, "") + " Only ";
                        objRpt_Invoice.BillAmountInWords__IM_BillAountInWords = number;

                        LstRptInv.Add(objRpt_Invoice);
                    }
                    // The reader is closed before paging and saving begin, and the list is handed
                    // over only when every line of this quote has been read.
                    dr.Close();
                    // The section name "SalesOrderList" selects the page size from the INI section
                    // of the same name.
                    SaveTo_rpt_invoice_Remarks(LstRptInv, "SalesOrderList");
                }
                return 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return -1;
            }
        }

        /// <summary>
        /// Returns the city of an account from account_detail, "" when the account has no detail
        /// row and null on failure.
        /// </summary>
        public string GetCity(Int64 ID)
        {
            try
            {
                cn = objCmp.ConnectForReader(1);

                MySqlCommand cmd = new MySqlCommand("Select AD_City from  account_detail where AD_AccId=" + ID.ToString() + "", cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                string City = "";
                // Only the first row is read, so if an account had several detail rows, the first
                // one returned would give the city.
                if (dr.HasRows)
                {
                    dr.Read();
                    City = dr["AD_City"].ToString();
                }

                dr.Close();
                return City;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Writes a quote's report rows with serial numbers and page numbers, then adds blank rows
        /// so the last page comes out full. Lines per page come from the company INI and drop to
        /// the remark page size when any row has a first remark. Finally every row of the header is
        /// stamped with the highest serial and the remark count.
        /// </summary>
        public void SaveTo_rpt_invoice_Remarks(List<ABM6_Quote.Defination.rpt_invoice> lstRptInv, string SectionType)
        {
            try
            {
                AmiData objADL = new AmiData();

                int _SaveId = 0;
                int _qid = 0;
                int TotalLines = 0, PerPageLines = 0, x = 0, MaxLines = 0, CF = 0;
                ABM6_Quote.Defination.rpt_invoice objIP = new ABM6_Quote.Defination.rpt_invoice();

                // Section names are matched exactly. "Transport" and "Packing Slip" share the
                // ChallanList size, and any other name, "Challan" included, reads MaxCounter from
                // a section of its own name, 13 when absent.
                if (SectionType.ToString() == "Invoice")
                {
                    TotalLines = Read_MaxCounter_ForReport("SalesInvoiceList");
                }
                else if (SectionType.ToString() == "Order")
                {
                    TotalLines = Read_MaxCounter_ForReport("OrderItemList");
                }
                else if (SectionType.ToString() == "SalesOrderList")
                {
                    TotalLines = Read_MaxCounter_ForReport("SalesOrderList");
                }
                else if (SectionType.ToString() == "Transport")
                {
                    TotalLines = Read_MaxCounter_ForReport("ChallanList");
                }
                else if (SectionType.ToString() == "Packing Slip")
                {
                    TotalLines = Read_MaxCounter_ForReport("ChallanList");
                }

                else
                {
                    string LastCount = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, SectionType, "MaxCounter", "13");
                    TotalLines = Convert.ToInt32(LastCount.ToString());
                }



                // CF counts the rows that have a first remark, so Remark1 must not be null on any
                // row.
                for (int i = 0; i < lstRptInv.Count; i++)
                {
                    if (lstRptInv[i].Remark1__IT_Remark1.ToString().Length > 0)
                    {
                        CF++;
                    }
                }

                // If any row carries a remark, the page size becomes MaxCounterR from the caller's
                // section, 5 when absent, replacing the size chosen above.
                if (CF > 0)
                {
                    string LastCount = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, SectionType, "MaxCounterR", "5");
                    TotalLines = Convert.ToInt32(LastCount.ToString());
                }

                // _qid is the number of rows per page; TotalLines still equals it here and is
                // reused below as the count of blank rows to add.
                _qid = TotalLines;
                // PerPageLines is the current page number, starting at 1; each row is stored with
                // it as its DBFactor.
                PerPageLines = 1;
                x = 0;
                for (int i = 0; i < lstRptInv.Count; i++)
                {
                    // "Challan" and "Packing Slip" get fixed print titles; every other section
                    // name is used as the title itself.
                    if (SectionType == "Challan")
                    {
                        lstRptInv[x].InvoiceType__IM_InvoiceType = "DELIVERY CHALLAN";
                    }
                    else if (SectionType == "Packing Slip")
                    {
                        lstRptInv[x].InvoiceType__IM_InvoiceType = "PACKING SLIP";
                    }
                    else
                    {
                        lstRptInv[x].InvoiceType__IM_InvoiceType = SectionType.ToString();
                    }

                    // Serial numbers are 1-based and follow list order.
                    lstRptInv[x].SrNo__IT_SrNo = (x + 1);
                    lstRptInv[x].DBFactor__IM_DFactor = PerPageLines;

                    lstRptInv[x].SaveFlag = "New";
                    // objIP ends up holding the last row saved; it is later the template for the
                    // blank rows and supplies the header id for the final update.
                    objIP = lstRptInv[x];
                    objADL = lstRptInv[x];

                    _SaveId = ObjAmiDL.Save(objADL);

                    // The page advances once the row count reaches page times page size: with 20
                    // per page, row 20 gives 20 / 1 = 20 and row 40 gives 40 / 2 = 20. So 45 rows
                    // land on pages 1, 2 and 3, with rows 41 to 45 on page 3.
                    if ((x + 1) / PerPageLines == _qid)
                    {
                        PerPageLines++;
                    }
                    x++;
                }

                // After the loop x is the row count. When the rows fill whole pages exactly, for
                // example 20 rows with 20 per page, TotalLines becomes 20 - 21 = -1 and MaxLines
                // stays 0, so no blank rows are added.
                if (x == TotalLines || (x > 0 && x % _qid == 0))
                {
                    TotalLines = TotalLines - (x + 1);
                }
                else
                {
                    // Otherwise MaxLines is (x + 1) modulo the page size and the blank count is
                    // the page size minus that. Example: 5 rows with 20 per page give MaxLines 6
                    // and 14 blank rows.
                    MaxLines = (x + 1) % _qid;
                    if (MaxLines > 0)
                    {
                        TotalLines = TotalLines - MaxLines;
                    }

                }

                // Blank rows continue the serial numbers: after 5 rows they take 6 to 19. Each is
                // the last data row with its line fields cleared, so it keeps that row's header
                // fields and page number, and it is always visible. An empty list gives x 0 and
                // MaxLines 1, so the page size less one blank rows are written from a new
                // rpt_invoice.
                if (MaxLines > 0)
                {
                    for (int i = 1; i <= TotalLines; i++)
                    {
                        x++;
                        Clear_Print_Transaction(ref objIP);
                        objIP.SrNo__IT_SrNo = x;
                        objIP.Visible__IM_Visible = 'Y';
                        objIP.SaveFlag = "New";
                        objADL = objIP;
                        _SaveId = ObjAmiDL.Save(objADL);

                    }
                }
                else if (MaxLines == 0 && x + 1 < _qid)
                {

                    for (int i = 1; i <= TotalLines; i++)
                    {
                        x++;
                        Clear_Print_Transaction(ref objIP);
                        objIP.SrNo__IT_SrNo = x;
                        objIP.Visible__IM_Visible = 'Y';
                        objIP.SaveFlag = "New";
                        objADL = objIP;
                        _SaveId = ObjAmiDL.Save(objADL);

                    }


                }
                // The highest serial written, blank rows included.
                int LastSrNo = 0;
                LastSrNo = x;
                cn = objCmp.ConnectForReader(0);
                // Every rpt_invoice row of the last row's header id gets the highest serial in
                // IM_MaxSrNo and the remark count in IT_Flag, so all rows of one quote carry the
                // same values.
                MySqlCommand cmd = new MySqlCommand("Update rpt_invoice Set IM_MaxSrNo=" + LastSrNo + ", IT_Flag = " + CF + " where IM_Id=" + objIP.Id__IM_Id + "", cn);
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Empties the line fields of a report row so it can be saved as a blank padding row.
        /// Header fields, DBFactor and visibility are left as they are, and IT_Id is set from IM_Id
        /// so the blank row still belongs to the same header.
        /// </summary>
        public void Clear_Print_Transaction(ref ABM6_Quote.Defination.rpt_invoice objIP)
        {
            try
            {
                objIP.Id__IT_Id = objIP.Id__IM_Id;
                objIP.ItemId__IT_ItemId = 0;
                objIP.SrNo__IT_SrNo = 0;
                objIP.ItemName__IT_ItemName = "";
                objIP.Pcs__IT_Pcs = 0;
                objIP.Cut__IT_Cut = 0;
                objIP.Mtrs__IT_Mtrs = 0;
                objIP.RateType__IT_RateType = "";
                objIP.StockQty__IT_StockQty = 0;
                objIP.InvQty__IT_InvQty = 0;
                objIP.Rate__IT_Rate = 0;
                objIP.SubTotal__IT_SubTotal = 0;
                objIP.Desc1__IT_Desc1 = "";
                objIP.Desc2__IT_Desc2 = "";
                objIP.Desc3__IT_Desc3 = "";
                objIP.Desc4__IT_Desc4 = "";
                objIP.Remark1__IT_Remark1 = "";
                objIP.Remark2__IT_Remark2 = "";
                objIP.Remark3__IT_Remark3 = "";
                objIP.Remark4__IT_Remark4 = "";
                objIP.Extra1__IT_Extra1 = "";
                objIP.Extra2__IT_Extra2 = "";
                objIP.Extra3__IT_Extra3 = "";
                objIP.StockRemarks__IT_StockRemarks = "";
                objIP.RefId__IT_refId = 0;
                objIP.RefType__IT_RefType = "";
                objIP.Cleared__IT_Cleared = "";
                objIP.ManualClear__IT_ManualCLeared = "";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion



        #region Read_MaxCounter_ForReport
        /// <summary>
        /// Reads the MaxCounter page size from the given INI section, 20 when the key is absent.
        /// Non-numeric text makes int.Parse throw, and the method returns 0.
        /// </summary>
        public int Read_MaxCounter_ForReport(string SectionName)
        {
            try
            {
              
                string LastCount = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, SectionName.ToString(), "MaxCounter", "20");
                return int.Parse(LastCount.ToString());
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



        #region Read Total Received Amount for invoice ID
        /// <summary>
        /// Returns a reference object holding the total received against an invoice id and
        /// reference type, with the date and clear mark of the last reference row read; null on
        /// failure.
        /// </summary>
        public ABM6_reference.referenceM Read_TotalReceived_AmountBy_InvoiceId(Int64 InvId, string Type)
        {
            try
            {
                cn = objCmp.ConnectForReader(1);
                // The subquery repeats the same total on every row. Example: two rows of 3000 and
                // 2000 both show 5000 in RcdAmt. The single @RefType parameter fills both places
                // where its name appears.
                string strsql = "select R_date,R_Clear,(Select sum(R_Amt) from reference where R_RefId =" + InvId + " and R_RefType = @RefType) RcdAmt from reference where R_refId=" + InvId + " and R_RefType= @RefType";
                double Amt = 0;
                ABM6_reference.referenceM objReference = new ABM6_reference.referenceM(objCmp, oGlobal);
                MySqlCommand cmd = new MySqlCommand(strsql, cn);
                cmd.Parameters.AddWithValue("@RefType", Type);
                MySqlDataReader dr = cmd.ExecuteReader();
                // Each row overwrites date, clear mark and amount, so the date and clear mark are
                // those of the last row read; with no ORDER BY, which row that is is up to the
                // server.
                while (dr.Read())
                {

                    if (dr["RcdAmt"] != null && dr["RcdAmt"].ToString() != "")
                    {
                        if (dr["R_date"] != null && dr["R_date"].ToString() != "")
                        {
                            objReference.Date__R_Date = Convert.ToDateTime(dr["R_date"]);
                        }
                        objReference.Clear__R_Clear = dr["R_Clear"].ToString();
                        Amt = Convert.ToDouble(dr["RcdAmt"].ToString());
                        objReference.Amount__R_Amt = Amt;
                    }
                    else
                    {
                        // RcdAmt is NULL only when every matching R_Amt is NULL, and then the
                        // amount is set to 0.
                        Amt = 0;
                        objReference.Amount__R_Amt = Amt;
                    }
                }
                dr.Close();
                // With no matching reference row the loop never runs, and the object comes back
                // with the values its constructor gave it.
                return objReference;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }
        #endregion




    }
}
