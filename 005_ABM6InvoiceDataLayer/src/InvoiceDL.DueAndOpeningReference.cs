/*
 * Reads rows of the reference table joined with account_master and account_detail, works out
 * billed, received, sales-return and pending amounts, and then either saves each row as a new
 * report record through ObjAmiDL.Save or adds it to a caller's invoice list.
 * Insert_DueData_In_RptInvoiceNew calls Read_TotalReceived_AmountBy_ReferemceId once per row to
 * sum settlement entries, while Insert_DataFromReference_In_RptInvoice and
 * ReadAll_Openingreference get received totals from a grouped left join. Every method that queries
 * sets the shared connection field cn through objCmp.ConnectForReader and, on an exception, fills
 * the shared LogMessage field, shows it in a message box and writes it to the exception log.
 * AddInListParameters turns a comma-separated string into named parameters for SQL IN lists, and
 * GetInvNo_SalesReturnZALMEVEL returns the next number for an invoice_master prefix and suffix.
 */
using System;
using System.Collections.Generic;
using LorraTor;
using MySql.Data.MySqlClient;
using System.Windows.Forms;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Saves one report row for each reference entry with R_Clear = 'F' that matches the
        /// filters. Flag "A" means ID is an agent ID and no type filter is applied; any other Flag
        /// is a comma-separated type list, and ID is then an account ID. Returns 1 after the loop
        /// finishes and 0 when anything throws.
        /// </summary>
        public int Insert_DueData_In_RptInvoiceNew(long ID,string Flag, DateTime FromDate, DateTime ToDate, bool YearFlag)
        {
            try
            {
                // A single rpt_invoice object is filled and saved for every row, so a field that a
                // row does not assign keeps the value from the previous row.
                ABM6_Quote.Defination.rpt_invoice OMAmiData = new ABM6_Quote.Defination.rpt_invoice();
                // The per-row call to Read_TotalReceived_AmountBy_ReferemceId reassigns cn with
                // ConnectForReader(1) while this reader is still open; after that, this method
                // reads only through dt.
                cn = objCmp.ConnectForReader(0);
                string sql = "";
                MySqlCommand cmd = new MySqlCommand();
                // The yyyy-MM-dd form is the date literal format MySQL compares against R_Date.
                string From = FromDate.ToString("yyyy-MM-dd");
                string To = ToDate.ToString("yyyy-MM-dd");

                sql = "select RM. *, AM.AM_AccName CustName, AD.AD_City City ";
                sql += "  from  reference RM ,account_master AM ,  account_detail AD   ";
                sql += " where  RM.R_AccId = AM.AM_AccId and RM.R_AccId = AD.AD_AccId and RM.R_AccId = AM.AM_AccId " +
                " and RM.R_Clear = 'F' ";
                // For example, Flag "IS,IO" adds parameters @Type0 and @Type1 to cmd and the
                // condition R_Type in (@Type0,@Type1).
                if (Flag != "A")
                {
                    sql = sql + " and  RM.R_Type in (" + AddInListParameters(cmd, Flag, "Type") + ")   ";
                }
                // An ID of zero or below adds no account or agent condition, so every matching
                // account is included.
                if (ID > 0)
                {
                    
                    if (Flag == "A")
                    {
                        sql = sql + " and RM.R_AgentId = " + ID;
                    }
                    else
                    {
                        sql = sql + " and  RM.R_AccId = " + ID + " ";
                    }
                }
                // The bracket opened here is closed on the ORDER BY line, so that the optional OR
                // on the next lines stays grouped with the date range and does not bypass the
                // R_Clear and type conditions.
                sql = sql + " and (RM.R_Date BETWEEN ('" + From + "') and ('" + To + "')";
                if (YearFlag == false)
                {
                    // month() of any non-null date lies between 1 and 12, so when YearFlag is
                    // false this OR lets every dated row through, and From and To stop limiting
                    // the result.
                    sql = sql + "  or month(RM.R_Date)  between ('1') and ('12')  ";
                }
                sql = sql + "   ) order by RM.R_Date;";
                
                cmd.Connection = cn;
                cmd.CommandText = sql;
                MySqlDataReader dt = cmd.ExecuteReader();
                while (dt.Read())
                {
                    OMAmiData.Id__IM_Id = Convert.ToInt64(dt["R_Id"].ToString());
                    // MacId comes from the running session and not from the row, so the saved
                    // report rows carry the current machine's ID.
                    OMAmiData.MacId__IM_MacId = oGlobal.MacId;
                    OMAmiData.RecordId__IM_RecId = System.Convert.ToInt32(dt["R_RecId"].ToString());
                    OMAmiData.UserId__IM_UserId = Convert.ToInt32(dt["R_UserId"].ToString());
                    OMAmiData.Type__IM_Type = dt["R_Type"].ToString();
                    OMAmiData.InvoiceNumber__IM_InvoiceNo = dt["R_No"].ToString();
                    if (dt["R_Date"] != null && dt["R_Date"].ToString() != "")
                    {
                        OMAmiData.Date__IM_Date = Convert.ToDateTime(dt["R_Date"].ToString());
                    }
                    OMAmiData.CustomerId__IM_CustId = Convert.ToInt32(dt["R_AccId"].ToString());
                    if (dt["R_AgentId"] != null && dt["R_AgentId"].ToString() != "")
                    {
                        OMAmiData.AgentId__IM_AgentId = Convert.ToInt32(dt["R_AgentId"].ToString());
                    }
                    else
                    {
                        OMAmiData.AgentId__IM_AgentId = 0;
                    }
                    OMAmiData.CustomerName__IM_CustName = dt["CustName"].ToString();
                    OMAmiData.City__IM_City = dt["City"].ToString();
                    // R_Year is passed on as the year filter. An empty value makes the receipt
                    // query skip its R_Year condition.
                    String YearFlag1 = dt["R_Year"].ToString();

                    OMAmiData.AgentName__IM_AgentName = GetAgentName(OMAmiData.AgentId__IM_AgentId);
                    OMAmiData.BillAmt__IM_BillAmt = Convert.ToDouble(dt["R_Amt"].ToString());

                    //To get total received & sales return amount
                    long RefId = OMAmiData.Id__IM_Id;
                    long CustId = OMAmiData.CustomerId__IM_CustId;
                    string Type = dt["R_Type"].ToString();
                    ABM6_reference.referenceM objInvoiceDL = new ABM6_reference.referenceM(objCmp, oGlobal);
                    // The referenceM built on the line above is replaced by the returned object.
                    // If the call fails it returns null, the next line then throws, and this
                    // method's catch returns 0 after a second message box.
                    objInvoiceDL = Read_TotalReceived_AmountBy_ReferemceId(RefId,Type, CustId,YearFlag1);
                    OMAmiData.ReceivedAmount = objInvoiceDL.TotalAmountRcvd;
                    // The report reuses the Rate column for the received total and the MRP column
                    // for the sales-return total.
                    OMAmiData.Rate__IT_Rate = objInvoiceDL.TotalAmountRcvd;
                    OMAmiData.MRP__IT_MRP = objInvoiceDL.SrAmt;
                    OMAmiData.EntryDate__IM_EntryDate = objInvoiceDL.Date__R_Date;

                    // Pending is the bill less receipts less sales returns. For example, bill
                    // 1000, received 600 and returns 150 give 250, which is also copied into
                    // SubTotal.
                    OMAmiData.PendingAmount = OMAmiData.BillAmt__IM_BillAmt - OMAmiData.ReceivedAmount - OMAmiData.MRP__IT_MRP;
                    OMAmiData.SubTotal__IT_SubTotal = OMAmiData.PendingAmount;
                    OMAmiData.Visible__IM_Visible = 'Y';

                    // With YearFlag true, an entry whose received total equals the bill amount is
                    // not saved, using an exact double comparison. For example, bill 500 and
                    // received 500 is skipped, while bill 500 and received 499.5 is saved.
                    if (YearFlag == true)
                    {
                        if (OMAmiData.Rate__IT_Rate != OMAmiData.BillAmt__IM_BillAmt)
                        {
                            long NewID = 0;
                            OMAmiData.SaveFlag = "New";
                            LorraTor.AmiData objAmiData = new LorraTor.AmiData();
                            // objAmiData refers to the same instance as OMAmiData, so the save
                            // sees every field set above, including SaveFlag "New".
                            objAmiData = OMAmiData;
                            NewID = System.Convert.ToInt64(ObjAmiDL.Save(objAmiData));
                        }
                    }
                    else
                    {
                        long NewID = 0;
                        OMAmiData.SaveFlag = "New";
                        LorraTor.AmiData objAmiData = new LorraTor.AmiData();
                        objAmiData = OMAmiData;
                        NewID = System.Convert.ToInt64(ObjAmiDL.Save(objAmiData));
                    }

                }
                dt.Close();

                return 1;
            }
            catch (Exception ex)
            {

                // Builds text of the form "Err ~ <runtime class name> ~ <method name>() :
                // <message> Source : <source>". The same format is used by every catch block in
                // this class.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                return 0;


            }
        }

        /// <summary>
        /// Returns a new referenceM holding the receipt total in TotalAmountRcvd, the sales-return
        /// total in SrAmt and an R_Date in Date__R_Date, for the entries that point at RefId for
        /// account CustId. Values with no matching rows stay at the object's defaults. Returns null
        /// when anything throws.
        /// </summary>
        public ABM6_reference.referenceM Read_TotalReceived_AmountBy_ReferemceId(long RefId,string Type,long CustId,string YearFlag)
        {
            try
            {
                string sql = "";
                cn = objCmp.ConnectForReader(1);
                ABM6_reference.referenceM objInvoiceDL;

                // Type "IS" sums debit ('D') entries; every other type sums credit ('C') entries.
                // Both exclude entries flagged 'SR'.
                if (Type == "IS")
                {
                    sql = "select sum(R_Amt)RcdAmt,R_Date,R_Type  from reference where R_RefId =" + RefId + 
                    " and R_AccId = " + CustId + " and R_Sign = 'D' and R_RefType = @Type  and R_FLAG != 'SR'  ";
                }
                else
                {
                    // An empty year drops the R_Year condition from the receipt part only. The
                    // sales-return part below always compares R_Year with @Year, so an empty year
                    // there matches only rows whose R_Year is empty.
                    if (YearFlag != "")
                    {
                        sql = "select sum(R_Amt)RcdAmt,R_Date,R_Type  from reference where R_RefId =" + RefId
                        + " and R_AccId = " + CustId + " and R_Sign = 'C' and R_RefType = @Type"
                        + " and R_FLAG != 'SR' and R_Year = @Year ";
                    }
                    else
                    {
                        sql = "select sum(R_Amt)RcdAmt,R_Date,R_Type  from reference where R_RefId =" + RefId
                        + " and R_AccId = " + CustId + " and R_Sign = 'C' and R_RefType = @Type  and R_FLAG != 'SR'   ";
                    }
                }

                // Each part of the UNION is an aggregate without GROUP BY, so each returns exactly
                // one row even when nothing matches, with a NULL sum and NULL R_Date and R_Type.
                // UNION also merges the two rows if they are identical.
                sql = sql + "UNION select sum(R_Amt)SRAmt,R_Date,R_Type  from reference where R_RefId =" + RefId
                   + " and R_AccId = " + CustId + " and R_Sign = 'D' and R_RefType = @Type"
                   + "  and R_FLAG = 'SR' and R_Year = @Year  ";

                objInvoiceDL = new ABM6_reference.referenceM(objCmp, oGlobal);
                MySqlCommand cmd = new MySqlCommand(sql, cn);
                // Null arguments are bound as empty strings, so the parameters always exist for
                // both placeholders.
                cmd.Parameters.AddWithValue("@Type", Type ?? "");
                cmd.Parameters.AddWithValue("@Year", YearFlag ?? "");
                MySqlDataReader dt = cmd.ExecuteReader();
                
                while (dt.Read())
                {

                    // A NULL R_Type arrives as DBNull, whose ToString() is empty, so rows from an
                    // aggregate with no matches are skipped here.
                    if (dt["R_Type"] != null && dt["R_Type"].ToString() != "")
                    {
                        // Only rows whose R_Type is "RCPT" count as received money. If several
                        // rows qualify, each one overwrites the total; they are not added
                        // together.
                        if (dt["R_Type"].ToString() == "RCPT")
                        {
                            if (dt["RcdAmt"] != null && dt["RcdAmt"].ToString() != "")
                            {
                                if (dt["R_Date"] != null && dt["R_Date"].ToString() != "")
                                    objInvoiceDL.Date__R_Date = Convert.ToDateTime(dt["R_date"]);

                                objInvoiceDL.TotalAmountRcvd = Convert.ToDouble(dt["RcdAmt"].ToString());
                            }
                            else
                            {
                                objInvoiceDL.TotalAmountRcvd = 0;
                            }
                        }
                        else if (dt["R_Type"].ToString() == "SR")
                        {
                            // SR rows are also read through "RcdAmt", because a UNION takes its
                            // column names from the first SELECT, so the SRAmt alias never appears
                            // in the result.
                            if (dt["RcdAmt"] != null && dt["RcdAmt"].ToString() != "")
                            {
                                objInvoiceDL.SrAmt = Convert.ToDouble(dt["RcdAmt"].ToString());
                            }
                            else
                            {
                                objInvoiceDL.SrAmt = 0;
                            }
                        }
                    }
                }

                dt.Close();
                return objInvoiceDL;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                                + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Appends one Invoice to LstInvoice for each reference row of type 'IO' that matches the
        /// filter, with its received total, received date and pending amount. Nothing is cleared
        /// first. On an exception, the rows added before the failure stay in the list, and the
        /// reader is closed.
        /// </summary>
        public void ReadAll_Openingreference(ref List<ABM6_Invoice.Defination.Invoice> LstInvoice, Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            MySqlDataReader dt = null;
            try
            {
                cn = objCmp.ConnectForReader(0);

                string strInvList = "";
                int Length = 0;
                Length = strInvList.Length;
                Length--;

                string DayFrom = ObjInvoiceFilter.FromDate.Day.ToString();
                string MonthFrom = ObjInvoiceFilter.FromDate.Month.ToString();
                string YearFrom = ObjInvoiceFilter.FromDate.Year.ToString();
                string DayTo = ObjInvoiceFilter.ToDate.Day.ToString();
                string MonthTo = ObjInvoiceFilter.ToDate.Month.ToString();
                string YearTo= ObjInvoiceFilter.ToDate.Year.ToString();

                string From = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string To = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                strInvList = "";

         

                strInvList += " select * from   (select M.*, A.Am_AccName CustName ,B.AM_AccName AgentName, C.AD_City City ";
                strInvList += "  from reference M , account_master A, account_master B,account_detail C  ";
                strInvList += " where  M.R_AccId=A.AM_AccId  and M.R_AgentId= B.Am_AccId  and M.R_AccId = C.AD_AccId   ";

                // AmiMonthId 0 accepts any month. Otherwise only the month of R_Date is compared,
                // for any year and day: FromDate in month 4 and ToDate in month 6 accept months 4,
                // 5 and 6. When the From month is later than the To month, for example 11 and 2,
                // BETWEEN matches no month.
                if (ObjInvoiceFilter.AmiMonthId == 0)
                {
                    strInvList += "  and month(M.R_Date)  between ('1') and ('12')   ";
                }
                else
                {
                    strInvList += "  and month(M.R_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')   ";
                }

                // CustId is used as an account ID for "Customer" and as an agent ID for "Agent".
                // Zero, or any other FilterAccType, adds no account condition.
                if (ObjInvoiceFilter.FilterAccType.ToString() == "Customer")
                {
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        strInvList = strInvList + " and M.R_AccId=" + ObjInvoiceFilter.CustId;
                    }
                }
                else if (ObjInvoiceFilter.FilterAccType.ToString() == "Agent")
                {
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        strInvList = strInvList + " and M.R_AgentId=" + ObjInvoiceFilter.CustId;
                    }
                }
                // The bounds come from strStartNum and strEndNum, not from InvoiceNo; InvoiceNo
                // being non-empty only switches the range condition on.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    strInvList = strInvList + " and M.R_No between  (@StartNum) and (@EndNum)";
                }
                // -1 is the "no bound" value for both amount limits. Any other value, including 0,
                // adds the condition.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    strInvList = strInvList + " and M.R_Amt >= " + ObjInvoiceFilter.AmountFrom;
                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    strInvList = strInvList + " and M.R_Amt <= " + ObjInvoiceFilter.AmountTo;
                }
                // Closes the inner subquery, aliased A, and restricts it to R_Type 'IO'.
                strInvList = strInvList + "  and M.R_Type = 'IO') A   ";
                // Sums every entry whose R_RefType is 'IO', grouped per referenced ID. Invoices
                // with no such entry get a NULL RcvdAmount through the left join, which the loop
                // treats as 0. RcvdClear and RcvdDate come from a single row of each group.
                strInvList = strInvList + "  left join (Select sum(R_Amt) RcvdAmount,R_Clear RcvdClear,R_Date RcvdDate,R_REfId  from reference where  R_RefType = 'IO' group by R_RefId) b on A.R_Id = b.R_REfId  ";
                strInvList = strInvList + "   Order by A.R_date, A.R_No   ";

                MySqlCommand cmd = new MySqlCommand(strInvList, cn);
                cmd.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum ?? "");
                cmd.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum ?? "");
                dt = cmd.ExecuteReader();
                while (dt.Read())
                {
                    ABM6_Invoice.Defination.Invoice OMAmiData = new ABM6_Invoice.Defination.Invoice();
                    OMAmiData.Id__IM_Id = Convert.ToInt64(dt["R_Id"].ToString());
                    OMAmiData.MacId__IM_MacId = System.Convert.ToInt32(dt["R_MacId"].ToString());
                    OMAmiData.RecordId__IM_RecId = System.Convert.ToInt32(dt["R_RecId"].ToString());
                    OMAmiData.UserId__IM_UserId = Convert.ToInt32(dt["R_UserId"].ToString());
                    OMAmiData.Type__IM_Type = dt["R_Type"].ToString();
                    OMAmiData.Year__IM_Year = dt["R_Year"].ToString();
                    // R_No must parse as an integer; a non-numeric number throws and ends the
                    // whole read in the catch block.
                    OMAmiData.InvNo__IM_InvNo = Convert.ToInt32(dt["R_No"].ToString());
                    OMAmiData.InvoiceNumber__IM_InvoiceNo = OMAmiData.InvNo__IM_InvNo.ToString();
                    if (dt["R_Date"] != null && dt["R_Date"].ToString() != "")
                    {
                        OMAmiData.Date__IM_Date = Convert.ToDateTime(dt["R_Date"].ToString());
                    }
                    OMAmiData.CustomerId__IM_CustId = int.Parse(dt["R_AccId"].ToString());
                    OMAmiData.CustName = dt["CustName"].ToString();
                    OMAmiData.City = dt["City"].ToString();
                    OMAmiData.AgentId__IM_AgentId = Convert.ToInt32(dt["R_AgentId"].ToString());
                    OMAmiData.AgentName = dt["AgentName"].ToString();
                    OMAmiData.BillAmt__IM_BillAmt = Convert.ToDouble(dt["R_Amt"].ToString());
                    if (dt["RcvdAmount"] != null && dt["RcvdAmount"].ToString() != "")
                    {
                        OMAmiData.ReceivedAmount = Convert.ToDouble(dt["RcvdAmount"].ToString());
                    }
                    else
                    {
                        OMAmiData.ReceivedAmount = 0;
                    }

                    if (dt["RcvdDate"] != null && dt["RcvdDate"].ToString() != "")
                    {
                        OMAmiData.ReceivedDate = Convert.ToDateTime(dt["RcvdDate"].ToString());
                    }

                    // For example, bill 800 and received 300 give pending 500; with nothing
                    // received, pending equals the bill.
                    if (OMAmiData.ReceivedAmount != 0)
                    {
                        OMAmiData.PendingAmount = OMAmiData.BillAmt__IM_BillAmt - OMAmiData.ReceivedAmount;
                    }
                    else
                    {
                        OMAmiData.PendingAmount = OMAmiData.BillAmt__IM_BillAmt;
                    }

                    // ReceivedClear is set to "T" only on an exact match of the two doubles;
                    // otherwise it keeps the Invoice default.
                    if (OMAmiData.BillAmt__IM_BillAmt == OMAmiData.ReceivedAmount)
                    {
                        OMAmiData.ReceivedClear = "T";
                    }

                    OMAmiData.Cleared__IM_Cleared = dt["R_Clear"].ToString();
                    OMAmiData.Prefix__IM_Prefix = "";
                    // An empty prefix and the suffix "reference" mark these list entries as coming
                    // from the reference table.
                    OMAmiData.Suffix__IM_Suffix = "reference";
                    LstInvoice.Add(OMAmiData);
                }
                dt.Close();
            }
            catch (Exception ex)
            {
                // The reader is closed before logging so that it is not left open after the
                // failure.
                if (dt != null && !dt.IsClosed)
                {
                    dt.Close();
                }

                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// strInvList is a comma-separated list of reference IDs, such as "12,15". Each matching
        /// 'IO' row is saved as a new "Original" report row, with received and pending amounts
        /// taken from the grouped settlement join. Returns 1 on success and -1 on an exception.
        /// </summary>
        public int Insert_DataFromReference_In_RptInvoice(string strInvList)
        {
            MySqlDataReader dt = null;
            try
            {
                cn = objCmp.ConnectForReader(0);

                string sql = "  select * from  ";
                sql += " (select   OM.*,A.AM_AccName AgentName,C.AM_AccName CustName, P.AD_City City";
                sql += " from reference  OM , account_master C, account_master A,account_detail P ";
                sql += " where    OM.R_AgentId = A.AM_Accid and P.AD_AccId =   OM.R_AccId ";
                sql += " and   OM.R_AccId = C.AM_AccId     and OM.R_Type = 'IO'     ";
                MySqlCommand cmd = new MySqlCommand();
                // The IN parameters are added to this same cmd, which is why the command is
                // created before the SQL is complete. An empty or blank list produces "in ()",
                // which MySQL rejects, so the method returns -1.
                sql = sql + " and   OM.R_Id in (" + AddInListParameters(cmd, strInvList, "InvId") + ") ) A";
                // RefDate and RefClear come from one entry of each settlement group; RcvdAmount is
                // the sum of all entries in the group.
                sql += " left join (Select sum(R_Amt) RcvdAmount,R_Clear  RefClear,R_Date RefDate,R_REfId  from reference where  R_RefType = 'IO' group by R_RefId) b on A.R_Id = b.R_REfId; ";

                cmd.Connection = cn;
                cmd.CommandText = sql;
                dt = cmd.ExecuteReader();
                while (dt.Read())
                {
                    ABM6_Quote.Defination.rpt_invoice OMAmiData = new ABM6_Quote.Defination.rpt_invoice();
                    OMAmiData.Id__IM_Id = Convert.ToInt64(dt["R_Id"].ToString());
                    OMAmiData.MacId__IM_MacId = oGlobal.MacId;
                    OMAmiData.RecordId__IM_RecId = System.Convert.ToInt32(dt["R_RecId"].ToString());
                    OMAmiData.UserId__IM_UserId = Convert.ToInt32(dt["R_UserId"].ToString());
                    OMAmiData.Type__IM_Type = dt["R_Type"].ToString();
                    OMAmiData.InvNo__IM_InvNo = Convert.ToInt32(dt["R_No"].ToString());
                    if (dt["R_Date"] != null && dt["R_Date"].ToString() != "")
                    {
                        OMAmiData.Date__IM_Date = Convert.ToDateTime(dt["R_Date"].ToString());
                    }

                    OMAmiData.InvoiceNumber__IM_InvoiceNo = dt["R_No"].ToString();
                    OMAmiData.CustomerId__IM_CustId = Convert.ToInt32(dt["R_AccId"].ToString());
                    OMAmiData.CustomerName__IM_CustName = dt["CustName"].ToString();
                    OMAmiData.City__IM_City = dt["City"].ToString();
                    OMAmiData.AgentId__IM_AgentId = Convert.ToInt32(dt["R_AgentId"].ToString());
                    OMAmiData.AgentName__IM_AgentName = dt["AgentName"].ToString();
                    OMAmiData.BillAmt__IM_BillAmt = Convert.ToDouble(dt["R_Amt"].ToString());

                    if (dt["RcvdAmount"] != null && dt["RcvdAmount"].ToString() != "")
                    {
                        OMAmiData.ReceivedAmount = Convert.ToDouble(dt["RcvdAmount"].ToString());
                        // Rate mirrors the received amount, as in the due-data report, with 0 when
                        // no settlement exists.
                        OMAmiData.Rate__IT_Rate = OMAmiData.ReceivedAmount;
                    }
                    else
                    {
                        OMAmiData.ReceivedAmount = 0;
                        OMAmiData.Rate__IT_Rate = OMAmiData.ReceivedAmount;
                    }

                    // With received 0, pending is the full bill; for example, bill 1200 and
                    // received 200 give 1000, also copied into SubTotal.
                    if (OMAmiData.ReceivedAmount != 0)
                    {
                        OMAmiData.PendingAmount = OMAmiData.BillAmt__IM_BillAmt - OMAmiData.ReceivedAmount;
                    }
                    else
                    {
                        OMAmiData.PendingAmount = OMAmiData.BillAmt__IM_BillAmt;
                    }
                    OMAmiData.SubTotal__IT_SubTotal = OMAmiData.PendingAmount;

                    // EntryDate is set only when the row has a settlement date; otherwise it keeps
                    // the rpt_invoice default.
                    if (dt["RefDate"] != null && dt["RefDate"].ToString() != "")
                    {
                        OMAmiData.EntryDate__IM_EntryDate = Convert.ToDateTime(dt["RefDate"].ToString());
                    }
                    OMAmiData.OriinalDuplicate__IM_OriginalDup = "Original";
                    OMAmiData.Visible__IM_Visible = 'Y';

                    OMAmiData.SaveFlag = "New";
                    long NewID = 0;
                    LorraTor.AmiData objAmiData = new LorraTor.AmiData();
                    objAmiData = OMAmiData;
                    NewID = System.Convert.ToInt64(ObjAmiDL.Save(objAmiData));
                }

                dt.Close();
                return 1;
            }
            catch (Exception ex)
            {
                if (dt != null && !dt.IsClosed)
                {
                    dt.Close();
                }

                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                       + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return -1;
            }
        }

        /// <summary>
        /// Returns one more than the highest IM_InvNo for the given prefix and suffix in
        /// objCmp.CurrentYear, so a maximum of 41 gives 42. Returns 1 when no invoice matches and 0
        /// when anything throws.
        /// </summary>
        public int GetInvNo_SalesReturnZALMEVEL(string Prefix, string Suffix)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int strInvNo = 0;
                string sql = "select max(IM_InvNo) from invoice_master  where IM_Prefix=@Prefix and IM_Suffix = @Suffix and IM_Year = '" + objCmp.CurrentYear + "' ";
                MySqlCommand cmd = new MySqlCommand(sql, cn);
                cmd.Parameters.AddWithValue("@Prefix", Prefix ?? "");
                cmd.Parameters.AddWithValue("@Suffix", Suffix ?? "");
                MySqlDataReader dt = cmd.ExecuteReader();
                // MAX() without GROUP BY always returns exactly one row, so the result of Read is
                // not checked; with no matches that row holds DBNull.
                dt.Read();
                if (dt.GetValue(0) is System.DBNull)
                {
                    strInvNo = 1;
                }
                else
                {
                    strInvNo = int.Parse(dt.GetValue(0).ToString());
                    strInvNo++;
                }
                dt.Close();
                return strInvNo;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                              + "()  :   " + ex.Message + " Source : " + ex.Source;                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        private static string AddInListParameters(MySqlCommand cmd, string list, string prefix)
        {
            List<string> names = new List<string>();
            // A null list is treated as empty, and the method then returns an empty string.
            foreach (string item in (list ?? "").Split(','))
            {
                string value = item.Trim();
                // Empty items are skipped, and the index comes from names.Count, so ",5,,7" still
                // yields @p0 and @p1 with no gaps.
                if (value.Length == 0)
                    continue;
                // Only a single pair of surrounding single quotes is removed; quotes inside an
                // item stay part of the value.
                if (value.Length >= 2 && value[0] == '\'' && value[value.Length - 1] == '\'')
                    value = value.Substring(1, value.Length - 2);
                string name = "@" + prefix + names.Count;
                cmd.Parameters.AddWithValue(name, value);
                names.Add(name);
            }
            return string.Join(",", names);
        }

        
    }
}
