/*
 * Reads report data from MySQL: lookup lists of items and accounts, and item-wise bill lines for
 * customers or suppliers, returned either in caller-supplied DataTables or as lists of
 * CustomerWiseitems. Every public method opens its own reader connection through
 * objCmp.ConnectForReader(0) into the shared cn field, builds its SQL by joining table names
 * chosen from INI settings with filter values, then fills or maps the result. INI lookups use
 * oGlobal.CompanyIni, and the CurrentYear year filter comes from objCmp. Exceptions are caught in
 * each method, shown in a message box and written through oGlobal.objLog; list methods then return
 * null, while DataTable methods keep whatever was already filled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ClassLibrary1;
using System.Windows.Forms;
using System.Reflection;
using MySql.Data.MySqlClient;
using System.Data;
using ABM6_Account;
using ABM6_Item;
using LorraTor;
using ABM6_Reports.Defination;
using ABM6_Voucher.Defination;

namespace ABM6_Reports.DataLayer
{
    public class CustomerWilseItemDL
    {
        Company objCmp;
        /// <summary>
        /// Holds the connection of the latest call; each public method reassigns it before running
        /// its query.
        /// </summary>
        MySqlConnection cn;
        /// <summary>
        /// Global settings used here for the INI path (CompanyIni), the exception log (objLog) and
        /// MtrsUnit in ReadAll.
        /// </summary>
        ABM6_Global oGlobal;
        /// <summary>
        /// Shared by all catch blocks; holds the text of the most recent error.
        /// </summary>
        string LogMessage = "";

        /// <summary>
        /// Only stores the two objects; no connection is opened until a read method runs.
        /// </summary>
        public CustomerWilseItemDL(Company ObjC, ABM6_Global OG)
        {
            objCmp = ObjC;
            oGlobal = OG;
        }

        /// <summary>
        /// Returns items whose IM_Flag equals Flag and that are not flagged deleted, sorted by
        /// name; returns null after showing and logging an error.
        /// </summary>
        public List<ABM6_Item.Item> ReadAllItem(string Flag)
        {
            try
            {

                // Each call opens a fresh reader connection through the company object before
                // querying.
                cn = objCmp.ConnectForReader(0);

                List<ABM6_Item.Item> lstItem =
                    new List<ABM6_Item.Item>();

                string strSql = "";

                // A row whose IM_DeleteFlag is NULL is also left out, because NULL != 'T' is not
                // true in SQL.
                strSql = "select * from items where IM_Flag=@Flag  AND IM_DeleteFlag != 'T'" +
                    "  order by IM_ItemName";

                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                // Flag is bound as a parameter rather than concatenated into the text.
                cmd.Parameters.AddWithValue("@Flag", Flag);

                MySqlDataReader dbRdr = cmd.ExecuteReader();

                while (dbRdr.Read() == true)
                {
                    ABM6_Item.Item Item =
                          new ABM6_Item.Item();
                    // Only id and name are copied; every other Item property keeps its default
                    // value.
                    Item.Id__IM_ItemId = Convert.ToInt32(dbRdr["IM_ItemId"]);
                    Item.Name__IM_ItemName = dbRdr["IM_ItemName"].ToString();
                    lstItem.Add(Item);
                }
                dbRdr.Close();
                return lstItem;

            }
            catch (Exception ex)
            {
                // Produces text such as "Err ~ CustomerWilseItemDL ~  ReadAllItem()  :   <message>
                // Source : <source>", which is shown and then logged.
                LogMessage = "Err ~ " + GetType().Name + " ~  " +
                MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers must check for null, which means the read failed.
                return null;
            }
        }

        /// <summary>
        /// Returns accounts in group GrpNo with their city from account_detail, sorted by account
        /// name; null on error.
        /// </summary>
        public List<ABM6_Account.Account> ReadAllCustomer(long GrpNo)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                List<ABM6_Account.Account> lstCust =
                    new List<ABM6_Account.Account>();

                string strSql = "";

                // Inner join on the account id, so an account with no account_detail row is not
                // returned. GrpNo is a long and is written as a number, e.g. 12 gives "AM.Am_Grpno
                // = 12".
                strSql = "select AM.*,  AD.AD_City from account_master AM , " +
                              " account_detail AD where AM.Am_AccId = AD.Ad_AccId " +
                              " and AM.Am_Grpno = " + GrpNo + " order by Am_AccName";

                MySqlCommand cmd = new MySqlCommand(strSql, cn);

                MySqlDataReader dbRdr = cmd.ExecuteReader();

                while (dbRdr.Read() == true)
                {

                    ABM6_Account.Account AcntM =
                     new ABM6_Account.Account();

                    AcntM.Id__AM_AccId = Convert.ToInt64(dbRdr["AM_AccId"].ToString());
                    AcntM.Name__AM_AccName = dbRdr["AM_AccName"].ToString();
                    // City comes from the joined account_detail row.
                    AcntM.AccDetails.City__AD_City = dbRdr["AD_City"].ToString();
                    lstCust.Add(AcntM);
                }
                dbRdr.Close();
                return lstCust;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " +
                    MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Fills dt with item lines for the filter's date range, taken from sales tables when Type
        /// is "Customer" and from purchase tables otherwise. Quantities are summed per group, and a
        /// Sign column marks return lines. Nothing is returned; errors are shown and logged.
        /// </summary>
        public void ReadAll_DataTable(Filter ObjFilter, ref DataTable dt)
        {
            try
            {

                cn = objCmp.ConnectForReader(0);

                string strSql = "";
                string TranMaster = "";
                string TranTran = "";
                string Deftran = "";
                string StartDate;
                string EndDate;

                // Compared exactly, so any other Type, null included, takes the purchase branch.
                if (ObjFilter.Type == "Customer")
                {
                    // Read with default "I"; only the value "C" picks the challan tables, and any
                    // other value picks the invoice tables.
                    Deftran = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "Common", "InvoiceDefaultStockFlag", "I");

                    if (Deftran == "C")
                    {

                        TranMaster = "challan_master";
                        TranTran = "challan_transaction";
                    }
                    else
                    {
                        // The trailing space is harmless, because " IM" is appended after the
                        // table name.
                        TranMaster = "invoice_master ";
                        TranTran = "invoice_transaction";
                    }
                }
                else
                {
                    Deftran = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "Common", "PurchaseDefaultStockFlag", "I");


                    if (Deftran == "C")
                    {

                        TranMaster = "purchasechallan_master";
                        TranTran = "purchasechallan_transaction";
                    }
                    else
                    {
                        TranMaster = "purchase_master";
                        TranTran = "purchase_transaction";
                    }
                }



                // In .NET custom formats the '/' is the current culture's date separator, so the
                // text follows that culture's separator.
                StartDate = ObjFilter.FromDate.ToString("yyyy/MM/dd");
                EndDate = ObjFilter.ToDate.ToString("yyyy/MM/dd");

                // Turns a comma list into bare values, e.g. "'A', 'B'" becomes A and B, and the
                // next line then makes "@ReturnFlag0,@ReturnFlag1". A null ReturnFlag throws here
                // and ends in the catch block.
                List<string> returnFlags = SplitValueList(ObjFilter.ReturnFlag);
                string returnFlagParams = string.Join(",", returnFlags.Select((v, i) => "@ReturnFlag" + i));

                strSql += @" select   IM_Id,IM_CustId,IM_InvoiceNo,IM_LRNo,IM_Suffix,IM_Date,IM_SalesAccId,IM_HasteId,IM_AgentId,IM_Remarks1,IT.IT_RateType, " + Environment.NewLine;

                // Sign is '-' when the bill's suffix is one of the return values and '+'
                // otherwise; pieces, metres and subtotal are summed per group.
                strSql += @"  if(im_suffix in (" + returnFlagParams + "),'-','+') Sign,sum(IT.IT_Pcs) Qty,sum(IT.IT_Mtrs) Mtrs,sum(IT.IT_SubTotal) SubTotal," + Environment.NewLine;

                strSql += @" IT.IT_Rate,IT.IT_RateType,IT.IT_ItemId,IT.IT_Id,IT.IT_Desc2 Desc2,IT.IT_Desc3 Desc3,IT.IT_Remark1 Remark1,  " + Environment.NewLine;
                strSql += @"  AM.AM_AccName AccName,I.IM_ItemName ItemName,I.IM_ItemDesc ItemRemarks,A.AM_AccName Agent,H.AM_AccName Haste  " + Environment.NewLine;

                // account_master is joined three times: AM is the bill's party, A the agent and H
                // the haste account. These are inner joins, so a bill whose agent or haste id has
                // no account row is dropped.
                strSql += @"  from  " + TranMaster + " IM," + TranTran + " IT,items I,account_master AM  ,account_master A,account_master H  " + Environment.NewLine;

                strSql += @"  where  IM.IM_Id = IT.IT_Id and  IM.IM_CustID = AM.AM_AccId and I.IM_ItemId = IT.IT_ItemId  " + Environment.NewLine;

                strSql += @"  and  IM.IM_AgentId = A.AM_AccId and  IM.IM_HasteId = H.AM_AccId  " + Environment.NewLine;

                // Bills with prefix AC or SC never appear in this report.
                strSql += @"  and IM.IM_Prefix not in ('AC','SC')   " + Environment.NewLine;

                // The year column is filtered only when the whole range lies within
                // LorraTor.Company's FromDate..ToDate. A range outside it is searched by date
                // alone, across all years.
                if ((LorraTor.Company.FromDate <= ObjFilter.FromDate) && (ObjFilter.ToDate <= LorraTor.Company.ToDate))
                {
                    strSql += " And IM.IM_Year = @CurrentYear ";
                }


                // date() drops any time part, so bills at any time on the end day are included.
                strSql += " And   date(IM.IM_Date) BETWEEN ('" + StartDate + "') and ('" + EndDate + "') " + Environment.NewLine;


                // Zero or negative ids mean "all"; positive ids are written straight into the SQL.
                if (ObjFilter.CustId > 0)
                {
                    strSql += "  and  IM.IM_CustId =" + ObjFilter.CustId + " ";
                }

                if (ObjFilter.HasteId > 0)
                {
                    strSql += "  and  IM.IM_HasteId =" + ObjFilter.HasteId + " ";
                }
                if (ObjFilter.ItemId > 0)
                {
                    strSql += " and IT.IT_ItemId = " + ObjFilter.ItemId + " ";
                }

                // For any value other than "F", return-suffix lines are removed, so Sign is then
                // always '+'. With "F", SplitValueList gives ["F"], nothing is removed, and Sign
                // is '-' only for suffix F.
                if (ObjFilter.ReturnFlag != "F")
                {
                    strSql += "  and  IM.IM_Suffix  not in  (" + returnFlagParams + ") " + Environment.NewLine;
                }


                // StockSumFlag "T" groups by date and item only, merging every bill line of the
                // same item on one day. Otherwise the line number and bill id are added, so each
                // bill line stays separate.
                if ("T" == ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "Common", "StockSumFlag", "F"))
                {
                    strSql = strSql + " Group by IM.IM_Date,IT.IT_ItemId ";

                }
                else
                {
                    strSql = strSql + " Group by IM.IM_Date,IT.IT_ItemId,IT.IT_SrNo,IM.IM_Id";

                }

                 // Fill adds rows to the caller's dt and does not clear it first. Parameters are
                 // added after the SQL text is final, and @CurrentYear is bound even when the year
                 // clause was not added.
                 MySqlDataAdapter mysqlda = new MySqlDataAdapter(strSql,cn);
                mysqlda.SelectCommand.Parameters.AddWithValue("@CurrentYear", objCmp.CurrentYear);
                for (int i = 0; i < returnFlags.Count; i++)
                {
                    mysqlda.SelectCommand.Parameters.AddWithValue("@ReturnFlag" + i, returnFlags[i]);
                }
                mysqlda.Fill(dt);


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " +
                    MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Splits on commas, trims each part, and removes one pair of enclosing single quotes.
        /// Example: "'A', B" gives A and B; an empty string gives one empty value.
        /// </summary>
        private static List<string> SplitValueList(string list)
        {
            List<string> values = new List<string>();
            foreach (string part in list.Split(','))
            {
                string value = part.Trim();
                // The length check keeps a lone "'" from being cut to a negative length; it is
                // kept as is.
                if (value.Length >= 2 && value[0] == '\'' && value[value.Length - 1] == '\'')
                {
                    value = value.Substring(1, value.Length - 2);
                }
                values.Add(value);
            }
            return values;
        }

        /// <summary>
        /// Fills dtsales with invoice lines of one item, newest first, optionally for one customer.
        /// Then fills dtpurchase with purchase lines of the same item from all suppliers, with the
        /// supplier name. If the second query fails, dtsales stays filled.
        /// </summary>
        public void ReadAll_DataTable_History(Filter ObjFilter, ref DataTable dtsales, ref DataTable dtpurchase)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                string strSql = "";

                strSql += @" select IM_InvoiceNo,date(IM_Date) BillDate,IT_Pcs,IT_FreeQty,IT_Rate,IT_Mrp ,IT_PTS,IT_PTR " + Environment.NewLine;
                strSql += @" from invoice_master IM,invoice_transaction IT where IM.IM_Id = IT.IT_Id " + Environment.NewLine;
                // ItemId is applied with no > 0 check, so 0 matches only lines stored with item id
                // 0.
                strSql += @" and IT.IT_ItemId = " + ObjFilter.ItemId + " ";

                if (ObjFilter.CustId > 0)
                {
                    strSql += @" and IM.IM_CustId = " + ObjFilter.CustId + " " + Environment.NewLine;
                }

                strSql += @" order by IM_Date Desc; " + Environment.NewLine;

                MySqlDataAdapter mysqlda = new MySqlDataAdapter(strSql, cn);
                mysqlda.Fill(dtsales);


                // Assigned with '=' so the purchase query starts from an empty string rather than
                // extending the sales one.
                strSql = @" select AM_AccName CustName,IM_InvoiceNo,IM_CustRefNo,date(IM_Date) BillDate,IT_Pcs,IT_FreeQty,IT_Rate,IT_Mrp ,IT_PTS,IT_PTR  " + Environment.NewLine;
                strSql += @" from purchase_master IM,purchase_transaction IT ,account_master am where IM.IM_Id = IT.IT_Id  " + Environment.NewLine;
                // The purchase query has no customer filter; CustId affects only dtsales.
                strSql += @" and IT.IT_ItemId  = " + ObjFilter.ItemId + "  and IM.im_custid = AM.AM_AccId " + Environment.NewLine;

                strSql += @" order by IM_Date Desc " + Environment.NewLine;
                mysqlda = new MySqlDataAdapter(strSql, cn);
                mysqlda.Fill(dtpurchase);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " +
                     MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills two tables with per-month totals of pieces, free quantity and their sum for one
        /// item in objCmp.CurrentYear. dtsales is limited to one customer. dtpurchase is also read
        /// from the invoice tables but covers all customers.
        /// </summary>
        public void ReadAll_DataTable_MonthlyHistory(Filter ObjFilter, ref DataTable dtsales, ref DataTable dtpurchase)
        {
            try
            {

                cn = objCmp.ConnectForReader(0);

                string strSql = "";

                // Total is summed per row as pieces plus free quantity. In SQL, a row with a NULL
                // in either column adds NULL, and SUM skips it.
                strSql = "SELECT sum(IT_PCS) IT_PCs,sum(IT_FreeQty) IT_FreeQty,sum((IT_PCS+IT_FreeQty)) Total, month(im_date) Month  " + Environment.NewLine;
                strSql += "  FROM invoice_transaction IT,invoice_master IM  where  IM.IM_Id = IT.IT_Id and IT_Itemid =  " + ObjFilter.ItemId + " " + Environment.NewLine;
                // CustId is applied without a > 0 check, so 0 matches only bills with customer id
                // 0.
                strSql += " and IM.im_year = @CurrentYear  and IM.IM_CustId = " + ObjFilter.CustId + " " + Environment.NewLine;

                // Months are grouped by number only, so the im_year filter is what keeps each
                // month to one year value.
                strSql = strSql + " group by month(im_date) ";

                MySqlDataAdapter mysqlda = new MySqlDataAdapter(strSql, cn);
                mysqlda.SelectCommand.Parameters.AddWithValue("@CurrentYear", objCmp.CurrentYear);
                mysqlda.Fill(dtsales);


                strSql = " SELECT sum(IT_PCS) IT_PCs,sum(IT_FreeQty) IT_FreeQty,sum((IT_PCS+IT_FreeQty)) Total, month(im_date) Month  " + Environment.NewLine;
                strSql += "  FROM invoice_transaction IT,invoice_master IM  where IM.IM_Id = IT.IT_Id and IT_Itemid =  " + ObjFilter.ItemId + " " + Environment.NewLine;
                strSql += " and IM.im_year = @CurrentYear   " + Environment.NewLine;

                strSql = strSql + " group by month(im_date) ";

                mysqlda = new MySqlDataAdapter(strSql, cn);
                mysqlda.SelectCommand.Parameters.AddWithValue("@CurrentYear", objCmp.CurrentYear);
                mysqlda.Fill(dtpurchase);


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " +
                    MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// Same query family as ReadAll_DataTable, but mapped row by row into CustomerWiseitems.
        /// Returns are identified by sales account id ReturnId instead of by suffix, and Total is
        /// computed in code. Returns null on error.
        /// </summary>
        public List<CustomerWiseitems> ReadAll(long CustId, long ItemId, string AccType, long ReturnId,
            DateTime dtF, DateTime dtT, string ReturnFlag, long HasteId)
        {
            try
            {

                cn = objCmp.ConnectForReader(0);

                List<CustomerWiseitems> lstCustomerWiseitems =
                    new List<CustomerWiseitems>();

                string strSql = "";
                string TranMaster = "";
                string TranTran = "";
                string Deftran = "";
                string StartDate;
                string EndDate;

                if (AccType == "Customer")
                {
                    Deftran = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "Common", "InvoiceDefaultStockFlag", "I");

                    if (Deftran == "C")
                    {

                        TranMaster = "challan_master";
                        TranTran = "challan_transaction";
                    }
                    else
                    {
                        TranMaster = "invoice_master ";
                        TranTran = "invoice_transaction";
                    }
                }
                else
                {
                    Deftran = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "Common", "PurchaseDefaultStockFlag", "I");


                    if (Deftran == "C")
                    {

                        TranMaster = "purchasechallan_master";
                        TranTran = "purchasechallan_transaction";
                    }
                    else
                    {
                        TranMaster = "purchase_master";
                        TranTran = "purchase_transaction";
                    }
                }


                StartDate = dtF.ToString("yyyy/MM/dd");
                EndDate = dtT.ToString("yyyy/MM/dd");

                // UnitId comes from the item row and later decides whether Total uses metres or
                // pieces.
                strSql += @" select   IM_Id,IM_CustId,IM_InvoiceNo,IM_LRNo,IM_Date,IM_SalesAccId,IM_HasteId,IM_AgentId,IM_Remarks1,IT.IT_RateType,sum(IT.IT_Pcs) IT_Pcs,sum(IT.IT_Mtrs) IT_Mtrs,IT.IT_Rate,IT.IT_PTR,IT.IT_ItemId,IT.IT_Id,IT.IT_Desc3,  AM.AM_AccName,I.IM_ItemName,I.IM_UnitId UnitId ,A.AM_AccName Agent,H.AM_AccName Haste";

                strSql += "  from " + TranMaster + " IM," + TranTran + " IT,items I,account_master AM  ,account_master A,account_master H";
                strSql += " where  IM.IM_Id = IT.IT_Id and  IM.IM_CustID = AM.AM_AccId and I.IM_ItemId = IT.IT_ItemId  ";

                strSql += " and  IM.IM_AgentId = A.AM_AccId and  IM.IM_HasteId = H.AM_AccId and IM.IM_Prefix not in ('AC','SC') ";

                // The year filter is applied only when dtF..dtT lies inside the company's
                // FromDate..ToDate; otherwise only the dates limit the rows.
                if ((LorraTor.Company.FromDate <= dtF) && (dtT <= LorraTor.Company.ToDate))
                {
                    strSql += " And IM.IM_Year = @CurrentYear ";
                }

                strSql += " And   date(IM.IM_Date) BETWEEN ('" + StartDate + "') and ('" + EndDate + "')";

                if (CustId > 0)
                {
                    strSql += "  and  IM.IM_CustId =" + CustId + " ";
                }

                if (HasteId > 0)
                {
                    strSql += "  and  IM.IM_HasteId =" + HasteId + " ";
                }
                if (ItemId > 0)
                {
                    strSql += " and IT.IT_ItemId = " + ItemId + " ";
                }
                // Here "F" removes bills posted to ReturnId. In ReadAll_DataTable, any value other
                // than "F" removes return lines instead.
                if (ReturnFlag == "F")
                {
                    strSql += " and  IM.IM_SalesAccId != " + ReturnId + " ";
                }

                // Same grouping switch as ReadAll_DataTable; with "T", one object stands for all
                // lines of an item on one day.
                if ("T" == ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "Common", "StockSumFlag", "F"))
                {
                    strSql = strSql + " Group by IM.IM_Date,IT.IT_ItemId ";

                }
                else
                {
                    strSql = strSql + " Group by IM.IM_Date,IT.IT_ItemId,IT.IT_SrNo,IM.IM_Id";

                }

                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                cmd.Parameters.AddWithValue("@CurrentYear", objCmp.CurrentYear);

                MySqlDataReader dbRdr = cmd.ExecuteReader();

                while (dbRdr.Read() == true)
                {
                    CustomerWiseitems CWI =
                     new CustomerWiseitems();

                    CWI.Id = System.Convert.ToInt64(dbRdr["IM_Id"].ToString());
                    CWI.CustomerId = System.Convert.ToInt64(dbRdr["IM_CustId"].ToString());
                    CWI.ItemId = int.Parse(dbRdr["IT_ItemId"].ToString());
                    CWI.BillNo = dbRdr["IM_InvoiceNo"].ToString();
                    CWI.LRNo = dbRdr["IM_LRNo"].ToString();
                    // A database NULL comes back as DBNull, whose ToString() is empty, so the
                    // empty-string test is what skips NULL dates and leaves Date at its default.
                    if (dbRdr["IM_Date"] != null && dbRdr["IM_Date"].ToString() != "")
                    {
                        CWI.Date = System.Convert.ToDateTime(dbRdr["IM_Date"].ToString());
                    }
                    CWI.RateType = dbRdr["IT_RateType"].ToString();
                    CWI.Mtrs = System.Convert.ToDouble(dbRdr["IT_Mtrs"].ToString());
                    CWI.QTY = System.Convert.ToDouble(dbRdr["IT_PCS"].ToString());

                    // UnitId stays at its default when the item has no unit.
                    if (dbRdr["UnitId"] != null && dbRdr["UnitId"].ToString() != "")
                    {
                        CWI.UnitId = long.Parse(dbRdr["UnitId"].ToString());
                    }


                    // Compared as strings, so ReturnId 55 matches IM_SalesAccId "55". For
                    // customers, a match gives '+' and other bills '-'; for suppliers it is the
                    // other way round.
                    if (AccType == "Customer")
                    {
                        if (dbRdr["IM_SalesAccId"].ToString() == ReturnId.ToString())
                        {
                            CWI.QtySign = "+";
                        }
                        else
                        {
                            CWI.QtySign = "-";
                        }
                    }
                    else
                    {
                        if (dbRdr["IM_SalesAccId"].ToString() == ReturnId.ToString())
                        {
                            CWI.QtySign = "-";
                        }
                        else
                        {
                            CWI.QtySign = "+";
                        }
                    }


                    CWI.Rate = System.Convert.ToDouble(dbRdr["IT_Rate"].ToString());

                    CWI.PTR = System.Convert.ToDouble(dbRdr["IT_PTR"].ToString());
                    CWI.HasteId = System.Convert.ToInt64(dbRdr["IM_HasteId"].ToString());
                    CWI.AgentId = System.Convert.ToInt64(dbRdr["IM_AgentId"].ToString());
                    CWI.Remarks = dbRdr["IM_Remarks1"].ToString();
                    // When MtrsUnit is set (> 0) and the item's unit equals it, Total is Rate ×
                    // Mtrs, otherwise Rate × QTY. Example: Rate 10, Mtrs 25, QTY 2 gives 250 for a
                    // metre item and 20 for any other. Rate comes from one row of the group, while
                    // Mtrs and QTY are group sums.
                    if (oGlobal.MtrsUnit > 0)
                    {
                        if (CWI.UnitId == oGlobal.MtrsUnit)
                        {
                            CWI.Total = CWI.Rate * CWI.Mtrs;
                        }
                        else
                        {
                            CWI.Total = CWI.Rate * CWI.QTY;
                        }
                    }
                    else
                    {
                        CWI.Total = CWI.Rate * CWI.QTY;
                    }


                    // CaseNo is taken from the IT_Desc3 column.
                    CWI.CaseNo = dbRdr["IT_Desc3"].ToString();

                    CWI.ItemName = dbRdr["IM_ItemName"].ToString();
                    CWI.CustName = dbRdr["AM_AccName"].ToString();
                    CWI.Agent = dbRdr["Agent"].ToString();
                    CWI.Haste = dbRdr["Haste"].ToString();

                    lstCustomerWiseitems.Add(CWI);
                }
                dbRdr.Close();

                return lstCustomerWiseitems;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " +
                    MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Returns sale lines (AccType "Customer") or purchase lines (any other value) with batch
        /// and item names. There is no date or year filter, and each optional filter is applied
        /// only when its id is positive. Returns null on error.
        /// </summary>
        public List<CustomerWiseitems> ReadAllForPharma(long CustId, long ItemId,
             long BatchId, string AccType)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                List<CustomerWiseitems> lstCustomerWiseitems =
                    new List<CustomerWiseitems>();

                string strSql = "";

                if (AccType == "Customer")
                {
                    strSql += "select IT.*,  IM.*, I.IM_ItemName  BatchName,  AM.AM_AccName,G.IM_ItemName ItemName ,G.IM_ItemId ItemId ";
                    strSql += " from invoice_master IM , invoice_transaction IT , items  I,items G, account_master AM ";
                    strSql += " where IT.IT_Id =  IM.IM_Id and  IM.IM_CustId= AM.AM_Accid and IT.IT_ItemId = I.IM_ItemId  and  I.IM_GrpNo = G.IM_ItemId ";
                    if (CustId > 0)
                    {
                        strSql += "  and  IM.IM_CustId =" + CustId + " ";
                    }
                    if (ItemId > 0)
                    {
                        strSql += " and IT.IT_ItemId = " + ItemId + " ";
                    }
                    if (BatchId > 0)
                    {
                        // BatchId is compared with IT_ItemId1, not with IT_ItemId, which the
                        // ItemId filter uses.
                        strSql = strSql + " and IT.IT_ItemId1  =" + BatchId;
                    }
                }
                else
                {
                    strSql += "select IT.*,  IM.*, I.IM_ItemName  BatchName,  AM.AM_AccName,G.IM_ItemName ItemName ,G.IM_ItemId ItemId ";
                    strSql += " from  purchase_master IM , purchase_transaction IT, items  I,items G, account_master AM ";
                    strSql += " where IT.IT_Id =  IM.IM_Id and  IM.IM_CustId= AM.AM_Accid and IT.IT_ItemId = I.IM_ItemId  and  I.IM_GrpNo = G.IM_ItemId ";
                    if (CustId > 0)
                    {
                        strSql += "  and  IM.IM_CustId =" + CustId + " ";
                    }
                    if (ItemId > 0)
                    {
                        strSql += " and IT.IT_ItemId = " + ItemId + " ";
                    }
                    if (BatchId > 0)
                    {
                        strSql = strSql + " and IT.IT_ItemId1  =" + BatchId;
                    }
                }

                MySqlCommand cmd = new MySqlCommand(strSql, cn);

                MySqlDataReader dbRdr = cmd.ExecuteReader();

                while (dbRdr.Read() == true)
                {
                    CustomerWiseitems CWI =
                     new CustomerWiseitems();

                    // IT_Id equals IM_Id through the join, so Id is the bill id.
                    CWI.Id = System.Convert.ToInt64(dbRdr["IT_Id"].ToString());
                    CWI.CustomerId = System.Convert.ToInt64(dbRdr["IM_CustId"].ToString());
                    CWI.CustName = dbRdr["AM_AccName"].ToString();
                    // ItemId is the parent item from G, and BatchId is the line's own IT_ItemId.
                    CWI.ItemId = int.Parse(dbRdr["ItemId"].ToString());
                    CWI.ItemName = dbRdr["ItemName"].ToString();
                    CWI.BatchId = int.Parse(dbRdr["IT_ItemId"].ToString());
                    CWI.BatchName = dbRdr["BatchName"].ToString();
                    // Joins prefix and number with " - ", e.g. prefix "X" and number "12" give "X
                    // - 12".
                    CWI.BillNo = dbRdr["IM_Prefix"].ToString() + " - " + dbRdr["IM_InvoiceNo"].ToString();

                    if (dbRdr["IM_Date"] != null && dbRdr["IM_Date"].ToString() != "")
                    {
                        CWI.Date = System.Convert.ToDateTime(dbRdr["IM_Date"].ToString());
                    }
                    // QTY is paid pieces plus free quantity, while Total is the stored IT_SubTotal
                    // rather than Rate × QTY.
                    CWI.QTY = System.Convert.ToDouble(dbRdr["IT_Pcs"].ToString());
                    CWI.QTY = CWI.QTY + System.Convert.ToDouble(dbRdr["IT_FreeQty"].ToString());

                    CWI.Rate = double.Parse(dbRdr["IT_Rate"].ToString());
                    CWI.Total = double.Parse(dbRdr["IT_SubTotal"].ToString());
                    lstCustomerWiseitems.Add(CWI);
                }
                dbRdr.Close();
                return lstCustomerWiseitems;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " +
                    MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Always reads invoice tables. AccType decides which party columns link AM and H, which
        /// column CustId filters, and the sort order. AmountFrom and AmountTo bound IT_Rate, with
        /// -1 meaning no bound. Returns null on error.
        /// </summary>
        public List<CustomerWiseitems> ReadAll_Agency(long CustId, long ItemId,
           string AccType, long ReturnId, DateTime dtF, DateTime dtT, string ReturnFlag, long AgentId,
           double AmountFrom, double AmountTo)
        {
            try
            {

                cn = objCmp.ConnectForReader(0);

                List<CustomerWiseitems> lstCustomerWiseitems =
                    new List<CustomerWiseitems>();

                string strSql = "";
                string TranMaster = "";
                string TranTran = "";
                string StartDate;
                string EndDate;


                TranMaster = "invoice_master ";
                TranTran = "invoice_transaction";

                StartDate = dtF.ToString("yyyy/MM/dd");
                EndDate = dtT.ToString("yyyy/MM/dd");

                strSql += @" select  IM.*,IT.*,  AM.AM_AccName Customer,I.IM_ItemName ,A.AM_AccName Agent,H.AM_AccName CustomerMain";

                strSql += "  from " + TranMaster + " IM," + TranTran + " IT,items I,account_master AM  ,account_master A,account_master H";
                // AM and H are not linked here; every AccType branch below adds their join
                // conditions, so they are never left unjoined.
                strSql += " where  IM.IM_Id = IT.IT_Id  and I.IM_ItemId = IT.IT_ItemId  ";

                strSql += " and  IM.IM_AgentId = A.AM_AccId  ";


                if ((LorraTor.Company.FromDate <= dtF) && (dtT <= LorraTor.Company.ToDate))
                {
                    strSql += " And IM.IM_Year = @CurrentYear ";
                }

                // This report filters and later sets Date by IM_EntryDate, not IM_Date.
                strSql += " And   IM.IM_EntryDate BETWEEN ('" + StartDate + "') and ('" + EndDate + "')";

                // "Customer" filters by IM_CustId and "Customer Main" by IM_CPartyId. "Supplier
                // Main" filters by IM_SPartyId, and any other value by IM_SuppId. The clause
                // follows the closing parenthesis directly, which SQL accepts without a space.
                if (AccType == "Customer")
                {
                    strSql += "and  IM.IM_CustID = AM.AM_AccId  and IM.IM_CPartyID = H.AM_AccId";

                    if (CustId > 0)
                    {
                        strSql += "  and  IM.IM_CustId =" + CustId + " ";
                    }
                }
                else
                {
                    if (AccType == "Customer Main")
                    {
                        strSql += "and  IM.IM_CustID = AM.AM_AccId  and IM.IM_CPartyID = H.AM_AccId";

                        if (CustId > 0)
                        {
                            strSql += "  and  IM.IM_CPartyId =" + CustId + " ";
                        }
                    }
                    else
                    {
                        if (AccType == "Supplier Main")
                        {
                            strSql += "and  IM.IM_SuppId = AM.AM_AccId  and IM.IM_SPartyId = H.AM_AccId";

                            if (CustId > 0)
                            {
                                strSql += "  and  IM.IM_SPartyId =" + CustId + " ";
                            }
                        }
                        else
                        {
                            strSql += "and  IM.IM_SuppId = AM.AM_AccId  and IM.IM_SPartyId = H.AM_AccId";

                            if (CustId > 0)
                            {
                                strSql += "  and  IM.IM_SuppId =" + CustId + " ";
                            }
                        }
                    }
                }


                if (AgentId > 0)
                {
                    strSql += "  and  IM.IM_AgentId =" + AgentId + " ";
                }
                if (ItemId > 0)
                {
                    strSql += " and IT.IT_ItemId = " + ItemId + " ";
                }
                // -1 disables a bound, e.g. AmountFrom 100 with AmountTo -1 keeps only rates of
                // 100 or more.
                if (AmountFrom != -1)
                {
                    strSql += " and IT.IT_Rate >= " + AmountFrom;
                }

                if (AmountTo != -1)
                {
                    strSql += " and IT.IT_Rate <= " + AmountTo;
                }

                // As in ReadAll, "F" removes bills posted to ReturnId.
                if (ReturnFlag == "F")
                {
                    strSql += " and  IM.IM_SalesAccId != " + ReturnId + " ";
                }

                // "Customer" and "Supplier Main" sort by AM's name first, while the other two sort
                // by H's name, then by item, entry date and number.
                if (AccType == "Customer")
                {
                    strSql += " Order By AM.AM_AccName,I.IM_ItemName,IM.IM_EntryDate, IM.IM_InvNo ";
                }
                else
                {
                    if (AccType == "Customer Main")
                    {
                        strSql += " Order By H.AM_AccName,I.IM_ItemName,IM.IM_EntryDate, IM.IM_InvNo ";
                    }
                    else
                    {
                        if (AccType == "Supplier Main")
                        {
                            strSql += " Order By AM.AM_AccName,I.IM_ItemName,IM.IM_EntryDate, IM.IM_InvNo ";
                        }
                        else
                        {
                            strSql += " Order By H.AM_AccName,I.IM_ItemName,IM.IM_EntryDate, IM.IM_InvNo ";
                        }
                    }
                }

                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                cmd.Parameters.AddWithValue("@CurrentYear", objCmp.CurrentYear);

                MySqlDataReader dbRdr = cmd.ExecuteReader();

                while (dbRdr.Read() == true)
                {
                    CustomerWiseitems CWI =
                     new CustomerWiseitems();

                    CWI.Id = System.Convert.ToInt64(dbRdr["IM_Id"].ToString());

                    // "Customer" and "Customer Main" read the customer and C-party columns; every
                    // other AccType reads the supplier and S-party columns.
                    if (AccType == "Customer")
                    {
                        CWI.CustomerId = System.Convert.ToInt64(dbRdr["IM_CustId"].ToString());
                        CWI.CustomerMainId= System.Convert.ToInt64(dbRdr["IM_CPartyId"].ToString());
                    }
                    else
                        if (AccType == "Customer Main")
                        {
                            CWI.CustomerId = System.Convert.ToInt64(dbRdr["IM_CustId"].ToString());
                            CWI.CustomerMainId = System.Convert.ToInt64(dbRdr["IM_CPartyId"].ToString());
                        }
                        else if (AccType == "Supplier Main")
                        {
                            CWI.CustomerId = System.Convert.ToInt64(dbRdr["IM_SuppId"].ToString());
                            CWI.CustomerMainId = System.Convert.ToInt64(dbRdr["IM_SPartyId"].ToString());
                        }
                        else
                        {
                            CWI.CustomerId = System.Convert.ToInt64(dbRdr["IM_SuppId"].ToString());
                            CWI.CustomerMainId = System.Convert.ToInt64(dbRdr["IM_SPartyId"].ToString());
                        }
                    CWI.ItemId = int.Parse(dbRdr["IT_ItemId"].ToString());
                    // BillNo is taken from IM_CustRefNo, not IM_InvoiceNo.
                    CWI.BillNo = dbRdr["IM_CustRefNo"].ToString();
                    CWI.LRNo = dbRdr["IM_LRNo"].ToString();
                    if (dbRdr["IM_EntryDate"] != null && dbRdr["IM_EntryDate"].ToString() != "")
                    {
                        CWI.Date = System.Convert.ToDateTime(dbRdr["IM_EntryDate"].ToString());
                    }
                    CWI.RateType = dbRdr["IT_RateType"].ToString();
                    // Mtrs is read from IT_Cut in this report.
                    CWI.Mtrs = System.Convert.ToDouble(dbRdr["IT_Cut"].ToString());
                    CWI.QTY = System.Convert.ToDouble(dbRdr["IT_PCS"].ToString());

                    // Unlike ReadAll, the sign does not depend on AccType: a bill posted to
                    // ReturnId is '+' and any other is '-'.
                    if (dbRdr["IM_SalesAccId"].ToString() == ReturnId.ToString())
                    {
                        CWI.QtySign = "+";
                    }
                    else
                    {
                        CWI.QtySign = "-";
                    }

                    CWI.Rate = System.Convert.ToDouble(dbRdr["IT_Rate"].ToString());
                    CWI.HasteId = System.Convert.ToInt64(dbRdr["IM_HasteId"].ToString());
                    CWI.AgentId = System.Convert.ToInt64(dbRdr["IM_AgentId"].ToString());
                    CWI.Remarks = dbRdr["IM_Remarks1"].ToString();
                    // Always Rate × QTY; MtrsUnit is not consulted here.
                    CWI.Total = CWI.Rate * CWI.QTY;
                    CWI.ItemName = dbRdr["IM_ItemName"].ToString();
                    // CustNameMain is H's name, the main party chosen by the AccType join.
                    CWI.CustNameMain = dbRdr["CustomerMain"].ToString();
                    CWI.CustName = dbRdr["Customer"].ToString();
                    CWI.Agent = dbRdr["Agent"].ToString();

                    lstCustomerWiseitems.Add(CWI);
                }
                dbRdr.Close();

                return lstCustomerWiseitems;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " +
                    MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
    }
}
