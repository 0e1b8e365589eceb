/*
 * Reads stock and ledger figures for reports from MySQL tables through the class's shared
 * connection field cn, which each method sets again with objCmp.ConnectForReader(0) before it
 * queries. Each method builds its SQL text step by step and adds an optional filter only when that
 * filter's value is set. String filters are bound as named parameters, while numeric ids, dates
 * and the current year are written straight into the text. Results come back in one of three ways:
 * as lists of StockMaster or Account objects, as rows added to a caller's DataTable, or as a
 * quantity balance with inward and outward totals passed out through ref parameters. Every method
 * handles exceptions the same way: it shows a message box, writes the exception log through
 * oGlobal, and returns null, 0 or nothing.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using LorraTor;
using ABM6_Account;
using MySql.Data.MySqlClient;
using ABM6_Voucher.Defination;
using System.Collections.Generic;
using ABM6_Item;

namespace ABM6_Reports.DataLayer
{
    public partial class LedgerDL
    {
        #region===============ReadReversItemName==============
        /// <summary>
        /// Looks up the accounts tied to one stock voucher entry, identified by its id, voucher
        /// type and serial number, and returns one StockMaster per matching stock_master row,
        /// carrying only the account id and that account's name. An empty list means no row
        /// matched; null means the query failed.
        /// </summary>
        public List<ABM6_Voucher.Defination.StockMaster> ReadReversItemName(long ID, string Type, int SrNo)
        {
            string strSql = "";
            try
            {
                cn = objCmp.ConnectForReader(0);

                List<ABM6_Voucher.Defination.StockMaster> objStockMasterList = new List<ABM6_Voucher.Defination.StockMaster>();

                // The inner join keeps only stock rows whose S_AccID has an account_master row. ID
                // and SrNo are numbers placed straight into the text, so the in (...) list holds a
                // single serial number, while Type is bound as a parameter.
                strSql = "select V.* ,  AM.AM_AccName AccName  from stock_master V ,account_master AM  " +
                    "where AM.AM_AccId = V.S_AccID and V.S_Id = " + ID + " and " +
                    " V.S_VoucherType =@Type and V.S_SRNo in ( " + SrNo + ")";

                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                // A null Type is bound as an empty string.
                cmd.Parameters.AddWithValue("@Type", Type ?? "");
                MySqlDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    ABM6_Voucher.Defination.StockMaster objStockMaster = new ABM6_Voucher.Defination.StockMaster(objCmp, oGlobal);

                    objStockMaster.AccId__S_AccId = Convert.ToInt32(dr["S_AccId"].ToString());
                    // Remarks carries the joined account name, not the row's S_Remarks, so callers
                    // read the name from this property.
                    objStockMaster.Remarks__S_Remarks = dr["AccName"].ToString();

                    objStockMasterList.Add(objStockMaster);
                }
                // The reader is closed before returning because a MySQL connection allows only one
                // open reader at a time, and later queries reuse cn.
                dr.Close();

                return objStockMasterList;
            }
            catch (Exception ex)
            {
                // The message names the class, the failing method, the error text and its source;
                // it is shown to the user and written to the exception log, and the caller gets
                // null instead of a list.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        #endregion

        #region================ReadAllNagativeLedger=============
        /// <summary>
        /// Returns active, non-deleted ledger accounts with a positive closing amount whose closing
        /// sign differs from the sign of the top-level group of the same account type, each joined
        /// to its current-year balance row. An empty AccType or a zero GrpNo means no filter on
        /// that field.
        /// </summary>
        public List<Account> ReadAllNagativeLedger(string AccType, long GrpNo)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<Account> objList = new List<Account>();

                string strSql = "";

                strSql = "select * from (";

                // M is the ledger account, AM is its direct parent group (found through
                // M.AM_GrpNo) and S is the root group of the same account type (flag 'G', no
                // parent). AccName is the parent's name and GrpName is the root's name.
                strSql += " select M.*,  AM.AM_AccName AccName,S.Am_AccName GrpName,S.AM_ClosingSign Sign";
                // account_detail D adds no selected columns, but as an inner join it keeps only
                // accounts that have a detail row.
                strSql += " from account_master M,account_detail D,account_master AM ,account_master S";
                strSql += " where AM.AM_AccId = M.AM_GrpNo and S.AM_AccType = M.AM_AccType and S.Am_Flag = 'G' and S.AM_GrpNo = 0 ";
                // This condition is what picks the rows: an account whose closing sign matches its
                // root group's sign is dropped, and one with the other sign is kept.
                strSql += " and S.Am_ClosingSign not in (M.Am_ClosingSign)";
                strSql += " and M.AM_AccId=D.AD_AccId and M.AM_Flag='A' " +
                    "    and M.AM_DeleteFlag !='T'  " +
                    "  and M.AM_Closing>0";

                if (AccType != "")
                {
                    strSql += " and M.AM_AccType=@AccType";
                }

                if (GrpNo != 0)
                {
                    // GrpNo narrows the list to direct children of one group.
                    strSql += " and M.AM_GrpNo=" + GrpNo;
                }

                // This ordering sits inside the derived table; the row order the caller sees comes
                // from the outer order by account name.
                strSql += " Order By S.Am_AccName";

                // The left join keeps accounts that have no account_balance row for the current
                // year; their AB_ columns come back as DBNull.
                strSql = strSql +
                        " ) A left join  (select * from account_balance )" +
                          " B on A.AM_AccId = B.AB_AccId " +
                          " and B.AB_Year = '" + objCmp.CurrentYear + "' " +
                          " order by A.AM_AccName";


                MySqlCommand cmdOp = new MySqlCommand(strSql, cn);
                cmdOp.Parameters.AddWithValue("@AccType", AccType ?? "");
                MySqlDataReader dr = cmdOp.ExecuteReader();

                while (dr.Read())
                {
                    Account objAccount = new Account();

                    objAccount.Id__AM_AccId = Convert.ToInt32(dr["AM_AccId"].ToString());
                    objAccount.Code__AM_AccCode = dr["AM_AccCode"].ToString();
                    objAccount.Name__AM_AccName = dr["AM_AccName"].ToString();
                    objAccount.DisplayName__AM_AccAlias = dr["AM_AccAlias"].ToString();

                    objAccount.AccType__AM_AccType = dr["AM_AccType"].ToString();
                    objAccount.GroupNo__AM_GrpNo = int.Parse(dr["AM_GrpNo"].ToString());
                    // GroupName holds the direct parent group's name, not the root group's.
                    objAccount.GroupName = dr["AccName"].ToString();

                    // A DBNull field becomes an empty string through ToString, so the empty check
                    // is what sets Opening to 0 for accounts without a balance row.
                    if (dr["AB_Opening"] != null && dr["AB_Opening"].ToString() != "")
                    {
                        objAccount.Opening__AM_Opening = Convert.ToDouble(dr["AB_Opening"].ToString());
                    }
                    else
                    {
                        objAccount.Opening__AM_Opening = 0.00;
                    }

                    // ********** For Closing Calculation **********
                    if (dr["AB_OpeningSign"] != null && dr["AB_OpeningSign"].ToString() != "")
                    {
                        objAccount.OpeningSign__AM_OpeningSign = dr["AB_OpeningSign"].ToString();
                    }
                    else
                    {
                        objAccount.OpeningSign__AM_OpeningSign = "";
                    }

                    // Closing comes from account_master, not from the balance row, and it is never
                    // empty here because the query requires AM_Closing > 0.
                    objAccount.Closing__AM_Closing = Convert.ToDouble(dr["AM_Closing"].ToString());

                    objAccount.ClosingSign__AM_ClosingSign = dr["AM_ClosingSign"].ToString();
                    objAccount.Remarks__AM_Remarks = dr["AM_Remarks"].ToString();

                    // SaveFlag carries the root group's name for the report.
                    objAccount.SaveFlag = dr["GrpName"].ToString();

                    objList.Add(objAccount);

                }
                dr.Close();

                return objList;
            }
            catch (Exception ex)
            {
                // Same reporting as the other methods; the caller gets null.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        #endregion

        #region ================Read_PendingStock======================
        /// <summary>
        /// Adds to the caller's DataTable each inward stock_reference row ('+') in the filter's
        /// date range, together with account and item names and a Barcode made from the item name
        /// and serial number. When the same item and serial has an outward ('-') row, the row also
        /// gets that outward row's reference type, bill number, date and customer. The caller must
        /// pass a non-null table, and an error is only reported, not returned.
        /// </summary>
        public void Read_PendingStock_ZENVATEC(ref DataTable dt, ABM6_Voucher.Defination.Filter ObjFilter)
        {
            string strSql = "";
            try
            {
                cn = objCmp.ConnectForReader(0);

                strSql = "";
                strSql = strSql + " select *,concat(ItemName,SR_SerialNo) Barcode from ( " + System.Environment.NewLine;
                strSql = strSql + " select SR.*,AM.AM_AccName AccName,I.IM_ItemName ItemName  " + System.Environment.NewLine;
                strSql = strSql + " from stock_reference SR,account_master AM,Items I  " + System.Environment.NewLine;
                strSql = strSql + " where SR.SR_AccId = AM.AM_AccId and SR.SR_ItemId  = I.IM_ItemId " + System.Environment.NewLine;
                strSql = strSql + " and SR_ProcessType = '+' " + System.Environment.NewLine;

                // The year column is used only when the requested range lies wholly inside the
                // company's FromDate–ToDate span; a range reaching outside that span searches all
                // years by date alone.
                if (Company.FromDate <= ObjFilter.FromDate && ObjFilter.ToDate <= Company.ToDate)
                {
                    strSql = strSql + " And SR.SR_Year = '" + objCmp.CurrentYear + "' ";
                }

                // Dates are written as yyyy-MM-dd literals, the date form MySQL reads.
                strSql = strSql + " and SR.SR_Date between ('" + ObjFilter.FromDate.ToString("yyyy-MM-dd") + "') and ('" + ObjFilter.ToDate.ToString("yyyy-MM-dd") + "') " +
                    System.Environment.NewLine;

                // Numeric filters apply only when they are above zero, so 0 means all customers,
                // all item groups or all items.
                if (ObjFilter.CustId > 0)
                    strSql += " and SR.SR_AccId = " + ObjFilter.CustId + " " + System.Environment.NewLine; ;
                if (ObjFilter.ItemGroup > 0)
                    strSql += " and I.IM_GrpNo = " + ObjFilter.ItemGroup + " " + System.Environment.NewLine;
                if (ObjFilter.ItemId > 0)
                    strSql += " and SR.SR_ITemId = " + ObjFilter.ItemId + " " + System.Environment.NewLine;

                if (ObjFilter.InvType != null && ObjFilter.InvType.Length > 0)
                    strSql += " and SR.SR_Type =@InvType " + System.Environment.NewLine;
                if (ObjFilter.Godown != null && ObjFilter.Godown.Length > 0)
                    strSql += " and SR.SR_Godown =@Godown " + System.Environment.NewLine;
                if (ObjFilter.Size != null && ObjFilter.Size.Length > 0)
                    strSql += " and SR.SR_Size =@Size " + System.Environment.NewLine;
                // A ColorIdS of "0" is treated like no colour filter. The whole string is bound as
                // one value, so in (...) compares SR_ColorIds against that single string.
                if (ObjFilter.ColorIdS != null && ObjFilter.ColorIdS.Length > 0 && ObjFilter.ColorIdS != "0")
                    strSql += " and SR.SR_ColorIds in (@ColorIdS) " + System.Environment.NewLine;

                strSql = strSql + " order by SR_Date,SR_InvNo " + System.Environment.NewLine;

                strSql = strSql + " ) A left join " + System.Environment.NewLine;
                strSql = strSql + " (select SR_ItemId ItemId,SR_SerialNo SerialNo,SR_RefType RefType,SR_InvNo BillNo,SR_Date InvDate,AM.AM_AccName CustName " + System.Environment.NewLine;
                // Grouping by item and serial gives one outward row per serial, so each inward row
                // is matched to at most one outward row and is never repeated.
                strSql = strSql + " from stock_reference SR,account_master AM where SR.SR_AccId = AM.AM_AccId and SR_ProcessType = '-' group by SR_ItemId,SR_SerialNo " + System.Environment.NewLine;
                strSql = strSql + " ) B on A.SR_ItemId = B.ItemId and A.SR_SerialNo = B.SerialNo  " + System.Environment.NewLine;
                // Cleared 'C' keeps serials that already have an outward bill, 'P' keeps those
                // still pending, and any other value keeps both.
                if (ObjFilter.Cleared == 'C')
                {
                    strSql += " where !isnull(B.BillNo) ";
                }
                else if (ObjFilter.Cleared == 'P')
                {
                    strSql += " where isnull(B.BillNo) ";
                }

                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                // All four string parameters are bound whether or not their condition was added,
                // with null values bound as empty strings.
                cmd.Parameters.AddWithValue("@InvType", ObjFilter.InvType ?? "");
                cmd.Parameters.AddWithValue("@Godown", ObjFilter.Godown ?? "");
                cmd.Parameters.AddWithValue("@Size", ObjFilter.Size ?? "");
                cmd.Parameters.AddWithValue("@ColorIdS", ObjFilter.ColorIdS ?? "");
                MySqlDataAdapter da = new MySqlDataAdapter(cmd);
                // Fill adds the result rows to the table passed in.
                da.Fill(dt);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region=========Opening with outward and inward=====
        /// <summary>
        /// Returns the stock quantity of one item over a date range: OpeningBal plus the inward
        /// total minus the outward total from stock_master rows in that range, with optional
        /// category, godown and roll number filters. The inward total goes out through DOPBal and
        /// the outward total through COPBal, while OpeningBal is read but not changed.
        /// </summary>
        public double GetBalanceforStockSummary(long AccId, DateTime SDate, DateTime EDate,
            string Category, string Godown, string RollNo, ref double COPBal, ref double DOPBal, ref double OpeningBal)
        {
            double balance = 0;
            string strsql = "";
            string SDate1 = SDate.ToString("yyyy-MM-dd");
            string EDate1 = EDate.ToString("yyyy-MM-dd");
            try
            {
                cn = objCmp.ConnectForReader(0);
                strsql = "";
                // AccId is compared with S_ItemID, so here it is an item id. Grouping by S_QtySign
                // yields one summed row for each distinct sign value.
                strsql = "select sum(S_Qty)OpngQty,S_QtySign  from stock_master where S_ItemID = " + AccId;
                // The same year rule applies as in the pending-stock query: S_Year is used only
                // when the whole range lies inside the company's span.
                if (Company.FromDate <= Convert.ToDateTime(SDate) && Convert.ToDateTime(EDate) <= Company.ToDate)
                {
                    strsql = strsql + " And S_Year = '" + objCmp.CurrentYear + "' ";
                }
                // date() drops any time part of S_Date, so rows at any time on EDate are counted.
                strsql = strsql + " and  date(S_Date) BETWEEN   ('" + SDate1 + "') AND  ( '" + EDate1 + "') ";
                if (Category != "")
                {
                    strsql = strsql + " and S_Category  = @Category";
                }

                if (Godown != "")
                {
                    strsql = strsql + " and S_Godown  = @Godown";
                }

                if (RollNo != "")
                {
                    strsql = strsql + " and S_Rollno  = @RollNo";
                }
                strsql += "  group by S_QtySign ";

                MySqlCommand cmd = new MySqlCommand(strsql, cn);
                cmd.Parameters.AddWithValue("@Category", Category ?? "");
                cmd.Parameters.AddWithValue("@Godown", Godown ?? "");
                cmd.Parameters.AddWithValue("@RollNo", RollNo ?? "");
                MySqlDataReader dr = cmd.ExecuteReader();
                // Records whether a non-'-' group has been read yet, so the first such group
                // replaces the caller's DOPBal and later ones add to it.
                bool inwardSeen = false;

                // With no matching rows, COPBal and DOPBal keep the values the caller passed in,
                // and the balance is built from them.
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        string genType = "";
                        genType = dr["S_QtySign"].ToString();
                        // Any sign other than '-' counts as inward, including a NULL sign, which
                        // ToString turns into "". For example, groups '+' = 20 and NULL = 5 give
                        // DOPBal = 25.
                        if (genType == "-")
                        {
                            COPBal = Convert.ToDouble(dr["OpngQty"].ToString());
                        }
                        else { DOPBal = (inwardSeen ? DOPBal : 0) + Convert.ToDouble(dr["OpngQty"].ToString()); inwardSeen = true; }

                    }
                }
                dr.Close();

                // For example, OpeningBal 10, inward 25 and outward 8 give a balance of 27.
                balance = OpeningBal + DOPBal - COPBal;

                return balance;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // On error the method returns 0, and COPBal and DOPBal may already hold values
                // from rows read before the failure.
                return 0;
            }
        }

        /// <summary>
        /// Works like GetBalanceforStockSummary but adds a Size filter and has no financial-year
        /// condition, so the date range alone limits the rows across years.
        /// </summary>
        public double GetBalanceforStockSummary_Size(long AccId, DateTime SDate, DateTime EDate, string Size,
            string Category, string Godown, string RollNo, ref double COPBal, ref double DOPBal, ref double OpeningBal)
        {
            double balance = 0;
            string strsql = "";
            string SDate1 = SDate.ToString("yyyy-MM-dd");
            string EDate1 = EDate.ToString("yyyy-MM-dd");
            try
            {
                cn = objCmp.ConnectForReader(0);
                strsql = "";
                strsql = "select sum(S_Qty)OpngQty,S_QtySign  from stock_master where S_ItemID = " + AccId;
                strsql = strsql + " and  date(S_Date) BETWEEN   ('" + SDate1 + "') AND  ( '" + EDate1 + "') ";
                if (Category != "")
                {
                    strsql = strsql + " and S_Category  = @Category";
                }

                if (Godown != "")
                {
                    strsql = strsql + " and S_Godown  = @Godown";
                }

                if (RollNo != "")
                {
                    strsql = strsql + " and S_Rollno  = @RollNo";
                }
                if (Size != "")
                {
                    // An empty Size means all sizes.
                    strsql = strsql + " and S_Size  = @Size";
                }

                strsql += "  group by S_QtySign ";

                MySqlCommand cmd = new MySqlCommand(strsql, cn);
                cmd.Parameters.AddWithValue("@Category", Category ?? "");
                cmd.Parameters.AddWithValue("@Godown", Godown ?? "");
                cmd.Parameters.AddWithValue("@RollNo", RollNo ?? "");
                cmd.Parameters.AddWithValue("@Size", Size ?? "");
                MySqlDataReader dr = cmd.ExecuteReader();

                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        string genType = "";
                        genType = dr["S_QtySign"].ToString();
                        if (genType == "-")
                        {
                            COPBal = Convert.ToDouble(dr["OpngQty"].ToString());
                        }
                        else { DOPBal = Convert.ToDouble(dr["OpngQty"].ToString()); }

                    }
                }
                dr.Close();

                // As before, no matching rows leave the caller's COPBal and DOPBal in the result.
                balance = OpeningBal + DOPBal - COPBal;

                return balance;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Returns an item's stock balance, starting from its current-year opening in items_balance
        /// and adding inward minus outward quantities in the date range. Through OpSign it reports
        /// whether the result is zero or positive ('+') or negative ('-'), and the caller supplies
        /// no opening figure.
        /// </summary>
        public double GetBalanceforStockSummary_Pharma(long AccId, DateTime SDate, DateTime EDate,
            string Category, string Godown, string RollNo, ref string OpSign, ref double COPBal, ref double DOPBal)
        {
            double balance = 0;

            string strsql = "";
            string SDate1 = SDate.ToString("yyyy-MM-dd");
            string EDate1 = EDate.ToString("yyyy-MM-dd");
            try
            {
                cn = objCmp.ConnectForReader(0);

                balance = 0;

                strsql = "";
                // The left join keeps the item even when it has no items_balance row for the
                // current year; IB_Opening is then DBNull.
                strsql = "select IM_Opening,IB_Opening,IM_ItemId from (";

                strsql = strsql + " select * from items where IM_ItemId = " + AccId;
                strsql = strsql + " ) A left join (select * from items_balance  )" +
                                  " B on  A.IM_ItemId = B.IB_AccId and B.IB_Year = '" + objCmp.CurrentYear + "' ";

                MySqlCommand cmd = new MySqlCommand(strsql, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                if (dr.HasRows)
                {
                    // Only the first row is read.
                    dr.Read();

                    balance = 0;

                    // A DBNull opening gives "" through ToString, which leaves balance at 0.
                    if (dr["IB_Opening"].ToString() != "" && dr["IB_Opening"] != null)
                    {
                        balance = Convert.ToDouble(dr["IB_Opening"]);
                    }
                }
                // The first reader must be closed before the second command runs, because a MySQL
                // connection allows only one open reader at a time.
                dr.Close();

                strsql = "";
                // This query matches on S_ItemID2, whereas the other balance methods match on
                // S_ItemID.
                strsql = "select sum(S_Qty)OpngQty,S_QtySign  from stock_master where S_ItemID2 = " + AccId;

                if (Company.FromDate <= Convert.ToDateTime(SDate) && Convert.ToDateTime(EDate) <= Company.ToDate)
                {
                    strsql = strsql + " And S_Year = '" + objCmp.CurrentYear + "' ";
                }

                strsql = strsql + " and  date(S_Date) BETWEEN   ('" + SDate1 + "') AND  ( '" + EDate1 + "') ";
                if (Category != "")
                {
                    strsql = strsql + " and S_Category  = @Category";
                }

                if (Godown != "")
                {
                    strsql = strsql + " and S_Godown  = @Godown";
                }

                if (RollNo != "")
                {
                    strsql = strsql + " and S_Rollno  = @RollNo";
                }
                strsql += "  group by S_QtySign ";

                MySqlCommand cmd1 = new MySqlCommand(strsql, cn);
                cmd1.Parameters.AddWithValue("@Category", Category ?? "");
                cmd1.Parameters.AddWithValue("@Godown", Godown ?? "");
                cmd1.Parameters.AddWithValue("@RollNo", RollNo ?? "");
                MySqlDataReader dr1 = cmd1.ExecuteReader();

                // With no matching rows, the caller's COPBal and DOPBal are used unchanged.
                if (dr1.HasRows)
                {
                    while (dr1.Read())
                    {
                        string genType = "";
                        genType = dr1["S_QtySign"].ToString();
                        if (genType == "-")
                        {
                            COPBal = Convert.ToDouble(dr1["OpngQty"].ToString());
                        }
                        else { DOPBal = Convert.ToDouble(dr1["OpngQty"].ToString()); }

                    }
                }
                dr1.Close();

                // For example, opening 5, inward 3 and outward 10 give -2 with OpSign "-", and a
                // balance of exactly 0 gets "+".
                balance = balance + DOPBal - COPBal;

                if (balance >= 0)
                {
                    OpSign = "+";
                }
                else
                {
                    OpSign = "-";
                }
                return balance;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        #endregion
    }
}
