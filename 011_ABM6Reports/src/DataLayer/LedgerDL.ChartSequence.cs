/*
 * Reads and updates the MySQL data behind ledger reports: an account's current-year closing
 * balance, per-period invoice totals for a chart, balance-sheet groups with their accounts' signed
 * balances, a per-item, per-roll stock summary, and two small writes on setting_finalacc and
 * rpt_gst. Every method reopens the shared connection field cn through objCmp.ConnectForReader(0)
 * and builds SQL text, mixing inlined values with MySqlCommand parameters. Readers on that
 * connection are opened one at a time and closed before the next query runs, because a
 * MySqlConnection allows only one open reader. All methods except Update_Sequence catch any
 * exception, show it in a message box, write it to oGlobal.objLog and return 0 or null, so callers
 * must check for those values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorraTor;
using MySql.Data.MySqlClient;
using ABM6_Account;
using ABM6_Voucher;
using System.Windows.Forms;
using ABM6_Voucher.Defination;
using System.Reflection;
using ABM6_Account.Defination;
using System.Data;

namespace ABM6_Reports.DataLayer
{
    public partial class LedgerDL
    {
        /// <summary>
        /// Returns the current-year closing amount of account AccId from account_balance and writes
        /// that row's closing sign into OpSign.
        /// </summary>
        public double GetOpeninBalanceForTrialNew1(long AccId, DateTime SDate, ref string OpSign, int Level)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                double Op = 0;
                string Strqry = "";
                string fromDate = "";
                string Year = objCmp.CurrentYear.Substring(0, 4);
                fromDate = Year + "-04-01";

                string EndDate = SDate.ToString("yyyy-MM-dd");

                Strqry = "select * from (";
                // A deleted account (AM_DeleteFlag 'T') or one with no balance row for
                // objCmp.CurrentYear yields no row, so the method returns 0 and leaves OpSign as
                // the caller passed it.
                Strqry = Strqry + " select * from account_master where AM_AccId = " + AccId + " and AM_DeleteFlag != 'T'";
                Strqry = Strqry + " ) A   join  (select * from account_balance ) B"
                             + " on A.AM_AccId = B.AB_AccId and B.AB_Year = '" + objCmp.CurrentYear + "'  ";


                Strqry = Strqry + "  order by A.AM_AccName";
                MySqlCommand cmd = new MySqlCommand(Strqry, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                if (dr.HasRows)
                {
                    // Only the first joined row is read; any further rows for the same account and
                    // year are ignored.
                    dr.Read();
                    // A NULL column reads as DBNull, whose text is empty, so NULL and blank both
                    // give 0 here and an empty sign below.
                    if (dr["AB_Closing"] != null && dr["AB_Closing"].ToString() != "")
                    {
                        Op = Convert.ToDouble(dr["AB_Closing"].ToString());
                    }
                    else
                    {
                        Op = 0;
                    }
                    if (dr["AB_ClosingSign"] != null && dr["AB_ClosingSign"].ToString() != "")
                    {
                        OpSign = dr["AB_ClosingSign"].ToString();
                    }
                    else
                    {
                        OpSign = "";
                    }
                }
                dr.Close();
                return Op;
            }
            catch (Exception ex)
            {
                // The message names the class and method, e.g. "Err ~ LedgerDL ~
                // GetOpeninBalanceForTrialNew1() : ...", and is shown and logged; the 0 returned
                // looks the same as a real zero balance.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Returns one voucher per date range, in FDate order, whose Amount__V_Amt is the summed
        /// IM_BillAmt of invoices for GrpNo as customer when Type is "Customer" and as supplier for
        /// any other Type.
        /// </summary>
        public List<ABM6_Voucher.Voucher> Read_Account_ForChart(long GrpNo, string Type, string[] FDate, string[] Tdate, string Prefix)
        {
            try
            {
                List<ABM6_Voucher.Voucher> ol = new List<ABM6_Voucher.Voucher>();

                cn = objCmp.ConnectForReader(0);
                string qry = "";
                // Tdate must hold at least as many entries as FDate; a shorter array throws
                // IndexOutOfRangeException, which the catch turns into a null result.
                for (int i = 0; i < FDate.Length; i++)
                {
                    qry = "select sum(IM_BillAmt) Amount from invoice_master where ";
                    if (Type == "Customer")
                    {
                        qry = qry + "   IM_CustId = " + GrpNo + " ";
                    }
                    else
                    {
                        qry = qry + "   IM_SuppId = " + GrpNo + " ";
                    }



                    if (i < FDate.Length)
                    {
                        qry = qry + "  and date(IM_Date) BETWEEN (@FDate) and (@TDate)";
                    }

                    // Prefix "SR" sums only SR invoices; any other value sums every prefix except
                    // SR and AC.
                    if (Prefix == "SR")
                    {
                        qry += " and  IM_Prefix  in ('SR') ";
                    }
                    else
                    {
                        qry += " and  IM_Prefix not in ('SR','AC') ";
                    }
                    // A new command is built per period, so @FDate and @TDate are bound afresh to
                    // FDate[i] and Tdate[i] each time.
                    MySqlCommand cmd = new MySqlCommand(qry, cn);
                    if (i < FDate.Length)
                    {
                        cmd.Parameters.AddWithValue("@FDate", FDate[i].ToString());
                        cmd.Parameters.AddWithValue("@TDate", Tdate[i].ToString());
                    }
                    MySqlDataReader dr = cmd.ExecuteReader();
                    // SUM without GROUP BY always returns exactly one row, so every period adds
                    // one voucher; with no matching invoices the sum is NULL and becomes 0. Three
                    // ranges therefore always give three vouchers.
                    if (dr.HasRows)
                    {
                        ABM6_Voucher.Voucher p = new ABM6_Voucher.Voucher();
                        dr.Read();
                        if (dr["Amount"] != null && dr["Amount"].ToString() != "")
                        {
                            p.Amount__V_Amt = Convert.ToDouble(dr["Amount"].ToString());
                        }
                        else
                        {
                            p.Amount__V_Amt = 0;
                        }
                        ol.Add(p);
                    }
                    // Closing here is required before the next period's ExecuteReader on the same
                    // connection.
                    dr.Close();
                }

                return ol;
            }
            catch (Exception ex)
            {
                // Returns null rather than a partial list, so a failure in any period loses the
                // results of all periods.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Builds one SettingFA per flagged setting_finalacc row, in T_BLSeq order, holding that
        /// group's accounts with their current-year closing balances turned into a positive amount
        /// and a D or C sign, plus the group's debit, credit and combined totals.
        /// </summary>
        public List<SettingFA> ReadAmtForBalanceSheetNewD_280117(string Strdate, string EndDate, string strFormate)
        {
            try
            {
                List<SettingFA> oSFACollection = new List<SettingFA>();

                cn = objCmp.ConnectForReader(0);
                string Year = objCmp.CurrentYear.ToString();

                Year = Year.Substring(0, 4);
                string fromDate = Year + "-04-01";

                string toDate = EndDate;
                string Qry = "";


                // All flagged groups are loaded into a DataTable first, so the per-group readers
                // below can run on cn without this query's reader still open.
                Qry = "select * from setting_finalacc where T_blFlag= true  order by T_BLSeq ";
                MySqlDataAdapter adpt = new MySqlDataAdapter(Qry, cn);
                DataTable dt = new DataTable();
                adpt.Fill(dt);
                for (int i = 0; i < dt.Rows.Count; i++)
                {


                    SettingFA oSFA = new SettingFA();
                    // Running totals for one group; they restart at zero for each setting row.
                    double OpAmt = 0;
                    double DrTAmt = 0;
                    double CRTAmt = 0;
                    oSFA.GrpDisplayName__T_GrpDisplayName = dt.Rows[i]["T_GrpDisplayName"].ToString();
                    oSFA.GrpId__T_GrpId = Convert.ToInt64(dt.Rows[i]["T_GrpId"].ToString());
                    oSFA.Type__T_Type = dt.Rows[i]["T_Type"].ToString();
                    oSFA.Level__T_Level = int.Parse(dt.Rows[i]["T_Level"].ToString());

                    Qry = "select * from (";

                    // The account oGlobal.PLAccountId is left out of every group; deleted accounts
                    // and accounts without a balance row for the current year are dropped by the
                    // inner join.
                    Qry = Qry + "Select * from account_master where AM_GrpNo = " + oSFA.GrpId__T_GrpId + " and AM_DeleteFlag != 'T' and AM_AccId != " + oGlobal.PLAccountId + "  order by AM_AccName";
                    Qry = Qry + " ) A  join  (select * from account_balance ) B"
                         + " on A.AM_AccId = B.AB_AccId and B.AB_Year = '" + objCmp.CurrentYear + "'  order by A.AM_AccName";

                    MySqlCommand cmd = new MySqlCommand(Qry, cn);
                    MySqlDataReader dr = cmd.ExecuteReader();
                    while (dr.Read())
                    {


                        Account oA = new Account();
                        string Op = "";
                        double OpAmt1 = 0;
                        oA.Id__AM_AccId = Convert.ToInt64(dr["AM_AccID"].ToString());
                        oA.Name__AM_AccName = dr["Am_AccName"].ToString();

                        if (dr["AB_Opening"] != null && dr["AB_Opening"].ToString() != "")
                        {
                            oA.Opening__AM_Opening = Convert.ToDouble(dr["AB_Opening"].ToString());
                        }

                        if (dr["AB_OpeningSign"] != null && dr["AB_OpeningSign"].ToString() != "")
                        {
                            oA.OpeningSign__AM_OpeningSign = dr["AB_OpeningSign"].ToString();
                        }
                        else
                        {
                            oA.OpeningSign__AM_OpeningSign = "";
                        }

                        // For the stock group (oGlobal.GrpStock) the closing figures replace the
                        // opening ones here.
                        if (oGlobal.GrpStock == oSFA.GrpId__T_GrpId)
                        {
                            if (dr["AB_Closing"] != null && dr["AB_Closing"].ToString() != "")
                            {
                                oA.Opening__AM_Opening = Convert.ToDouble(dr["AB_Closing"].ToString());
                            }

                            if (dr["AB_ClosingSign"] != null && dr["AB_ClosingSign"].ToString() != "")
                            {
                                oA.OpeningSign__AM_OpeningSign = dr["AB_ClosingSign"].ToString();
                            }
                        }

                        // The amount and sign finally stored on the account are recomputed below
                        // from AB_Closing and AB_ClosingSign alone, so the values set so far only
                        // stand until then.
                        Op = oA.OpeningSign__AM_OpeningSign;
                        OpAmt1 = oA.Opening__AM_Opening;

                        string Sign = "";
                        double CB = 0;
                        double DB = 0;
                        if (dr["AB_ClosingSign"] != null && dr["AB_ClosingSign"].ToString() != "")
                        {
                            Sign = dr["AB_ClosingSign"].ToString();
                        }
                        // The closing amount goes into DB only for sign D; every other sign,
                        // including none, puts it into CB.
                        if (Sign == "D")
                        {
                            if (dr["AB_Closing"] != null && dr["AB_Closing"].ToString() != "")
                            {
                                DB = Convert.ToDouble(dr["AB_Closing"].ToString());
                            }
                        }
                        else
                        {
                            if (dr["AB_Closing"] != null && dr["AB_Closing"].ToString() != "")
                            {
                                CB = Convert.ToDouble(dr["AB_Closing"].ToString());
                            }
                        }
                        Op = Sign;
                        // With no sign DB is always 0, so a nonzero closing picks C and a zero
                        // closing picks D: closing 300 with no sign gives C 300, closing 0 gives D
                        // 0.
                        if (Op == "")
                        {
                            if (Math.Abs(CB) > Math.Abs(DB))
                            {
                                Op = "C";

                            }
                            else
                            {
                                Op = "D";
                            }
                        }


                        if (Op == "D")
                        {
                            OpAmt1 = DB;
                        }
                        else
                        {
                            OpAmt1 = CB;
                        }

                        // A negative amount becomes positive on the other side: closing -500 with
                        // sign D becomes C 500. The D check runs first, and a D turned into C is
                        // then positive, so the C check leaves it alone; -500 with sign C becomes
                        // D 500.
                        if (Op == "D")
                        {
                            if (OpAmt1 >= 0)
                            {
                            }
                            else
                            {
                                Op = "C";
                                OpAmt1 = OpAmt1 * -1;
                            }
                        }

                        if (Op == "C")
                        {


                            if (OpAmt1 >= 0)
                            {
                            }
                            else
                            {
                                Op = "D";
                                OpAmt1 = OpAmt1 * -1;
                            }
                        }

                        oA.Opening__AM_Opening = OpAmt1;
                        oA.OpeningSign__AM_OpeningSign = Op;

                        // Any sign other than D, including an unrecognised one, counts toward the
                        // credit total; DebitAmt and CreditAmt are only assigned once their side
                        // receives an amount.
                        if (Op == "D")
                        {
                            DrTAmt += OpAmt1;
                            oSFA.DebitAmt = DrTAmt;
                        }
                        else
                        {
                            CRTAmt += OpAmt1;
                            oSFA.CreditAmt = CRTAmt;
                        }
                        // Amount adds the positive amounts of both sides rather than netting them:
                        // debit 200 and credit 500 give Amount 700.
                        OpAmt += OpAmt1;

                        oSFA.Amount = OpAmt;

                        oSFA.Account.Add(oA);
                    }
                    // Must be closed before the next group's ExecuteReader on cn.
                    dr.Close();


                    // Format "2" appends total rows with no id or name after the group's accounts,
                    // the credit total before the debit total, each only when above zero.
                    if (strFormate == "2")
                    {
                        if (oSFA.CreditAmt > 0)
                        {
                            Account pA = new Account();
                            pA.OpeningSign__AM_OpeningSign = "C";
                            pA.Opening__AM_Opening = oSFA.CreditAmt;
                            oSFA.Account.Add(pA);
                        }

                        if (oSFA.DebitAmt > 0)
                        {
                            Account pA = new Account();
                            pA.OpeningSign__AM_OpeningSign = "D";
                            pA.Opening__AM_Opening = oSFA.DebitAmt;
                            oSFA.Account.Add(pA);
                        }
                    }


                    oSFACollection.Add(oSFA);
                }
                return oSFACollection;
            }
            catch (Exception ex)
            {
                // Any failure, such as a non-numeric T_GrpId or T_Level, discards every group read
                // so far and returns null.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Returns one StockMaster per item and roll with the summed inward ('+') and outward ('-')
        /// quantities from stock_master and their difference as Opening, optionally limited by
        /// item, item group, roll number and date range.
        /// </summary>
        public List<StockMaster> ReadAll_StockSummaryVNT(string StrDate, string EndDate, long SuppId, long GrpNo, long ItemId, string CaseNo, string ClearFlag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<StockMaster> ol = new List<StockMaster>();
                string Qry = "";

                Qry = "";
                // MySQL has no FULL OUTER JOIN, so the query unions a left join that keeps every
                // item and roll with inward stock and a right join that keeps every one with
                // outward stock; the outer select groups by item and roll so a pair found in both
                // halves comes out once.
                Qry += " select * from ( select P.S_ItemId,P.S_RollNo,P.S_Id,P.Inward,I.Outward,P.Itemname,P.ItemGroup from  " + Environment.NewLine;
                Qry += " ( select Sum(S_Qty) Inward,S_ItemId,S_RollNo,S_Id,I.IM_Itemname Itemname ,G.IM_ItemName ItemGroup " + Environment.NewLine;
                Qry += " from stock_master ,items I,items G " + Environment.NewLine;
                Qry += " where S_ItemId = I.IM_ItemId and G.IM_ItemId = I.IM_GrpNo and  S_QtySign = '+'  " + Environment.NewLine;
                // Item, group and roll filters are only applied to the subquery that also supplies
                // the item names, and the join limits the opposite-direction subquery to the same
                // items and rolls. Both subqueries take the year and date filters.
                if (ItemId > 0)
                {
                    Qry += " and S_ItemId = " + ItemId + " " + Environment.NewLine;
                }
                if (GrpNo > 0)
                {
                    Qry += " and I.IM_GrpNo = " + GrpNo + " " + Environment.NewLine;
                }



                // CaseNo must not be null, or the NullReferenceException ends in the catch; an
                // empty string skips the roll filter.
                if (CaseNo.Length > 0)
                {
                    Qry += " and S_RollNo = @CaseNo " + Environment.NewLine;
                }

                // The date filter applies only when both dates are given; the S_Year filter is
                // added only when that range lies inside LorraTor.Company.FromDate to
                // LorraTor.Company.ToDate, so a range outside it is not limited to the current
                // year.
                if (StrDate != "" && EndDate != "")
                {
                    if (LorraTor.Company.FromDate <= Convert.ToDateTime(StrDate) && Convert.ToDateTime(EndDate) <= LorraTor.Company.ToDate)
                    {
                        Qry += " And S_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    Qry += " and  date(S_Date) BETWEEN   (@StrDate) AND  ( @EndDate) ";
                }

                Qry = Qry + " group by S_ItemId,S_RollNo) P  " + Environment.NewLine;
                Qry = Qry + " left join   " + Environment.NewLine;
                Qry = Qry + " ( select Sum(S_Qty) Outward,S_ItemId ItemId,S_RollNo RollNo from stock_master  where S_QtySign = '-' " + Environment.NewLine;
                if (StrDate != "" && EndDate != "")
                {
                    if (LorraTor.Company.FromDate <= Convert.ToDateTime(StrDate) && Convert.ToDateTime(EndDate) <= LorraTor.Company.ToDate)
                    {
                        // Two subqueries take the year through the @Year parameter and two inline
                        // objCmp.CurrentYear; both get the same value under the same condition.
                        Qry += " And S_Year = @Year ";
                    }
                    Qry += " and  date(S_Date) BETWEEN   (@StrDate) AND  ( @EndDate) ";
                }
                Qry = Qry + " group by S_ItemId,S_RollNo ) I " + Environment.NewLine;
                Qry = Qry + " on P.S_ItemId = I.ItemId and P.S_RollNo = I.RollNo  " + Environment.NewLine;
                Qry = Qry + " union  " + Environment.NewLine;
                Qry = Qry + " select I.S_ItemId,I.S_RollNo,I.S_Id,P.Inward,I.Outward,I.Itemname,I.ItemGroup from  " + Environment.NewLine;
                Qry = Qry + " ( select Sum(S_Qty) Inward,S_ItemId ItemId,S_RollNo RollNo from stock_master  where S_QtySign = '+'  " + Environment.NewLine;
                if (StrDate != "" && EndDate != "")
                {
                    if (LorraTor.Company.FromDate <= Convert.ToDateTime(StrDate) && Convert.ToDateTime(EndDate) <= LorraTor.Company.ToDate)
                    {
                        Qry += " And S_Year = @Year ";
                    }
                    Qry += " and  date(S_Date) BETWEEN   (@StrDate) AND  ( @EndDate) ";
                }
                Qry = Qry + " group by S_ItemId,S_RollNo ) P   " + Environment.NewLine;
                Qry = Qry + " right join   " + Environment.NewLine;
                Qry = Qry + " (select Sum(S_Qty) Outward,S_ItemId,S_RollNo ,S_Id,I.IM_Itemname Itemname ,G.IM_ItemName ItemGroup  " + Environment.NewLine;
                Qry = Qry + " from stock_master,items I,items G " + Environment.NewLine;
                Qry = Qry + " where S_ItemId = I.IM_ItemId and G.IM_ItemId = I.IM_GrpNo and S_QtySign = '-'  " + Environment.NewLine;

                if (ItemId > 0)
                {
                    Qry += " and S_ItemId = " + ItemId + " " + Environment.NewLine;
                }
                if (GrpNo > 0)
                {
                    Qry += " and I.IM_GrpNo = " + GrpNo + " " + Environment.NewLine;
                }

                if (CaseNo.Length > 0)
                {
                    Qry += " and S_RollNo = @CaseNo " + Environment.NewLine;
                }
                if (StrDate != "" && EndDate != "")
                {
                    if (LorraTor.Company.FromDate <= Convert.ToDateTime(StrDate) && Convert.ToDateTime(EndDate) <= LorraTor.Company.ToDate)
                    {
                        Qry += " And S_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    Qry += " and  date(S_Date) BETWEEN   (@StrDate) AND  ( @EndDate) ";
                }
                Qry = Qry + " group by S_ItemId,S_RollNo ) I " + Environment.NewLine;
                Qry = Qry + " on P.ItemId = I.S_ItemId and P.RollNo = I.S_RollNo  " + Environment.NewLine;
                Qry = Qry + " order by ItemGroup,ItemName,S_RollNo " + Environment.NewLine;
                Qry += "  ) A group by S_ItemId,S_RollNo ";

                MySqlCommand cmd = new MySqlCommand(Qry, cn);
                if (CaseNo.Length > 0)
                {
                    cmd.Parameters.AddWithValue("@CaseNo", CaseNo);
                }
                // Parameters are added under the same tests that added their placeholders, so each
                // placeholder present in the text receives a value.
                if (StrDate != "" && EndDate != "")
                {
                    cmd.Parameters.AddWithValue("@StrDate", StrDate);
                    cmd.Parameters.AddWithValue("@EndDate", EndDate);
                    if (LorraTor.Company.FromDate <= Convert.ToDateTime(StrDate) && Convert.ToDateTime(EndDate) <= LorraTor.Company.ToDate)
                    {
                        cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                    }
                }
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    StockMaster IL = new StockMaster(objCmp, oGlobal);
                    IL.Id__S_Id = Convert.ToInt64(dr["S_Id"].ToString());
                    IL.RollNo__S_RollNo = dr["S_RollNo"].ToString();
                    // S_ItemId is read as a 32-bit integer, so an id beyond int range throws and
                    // the method returns null.
                    IL.ItemId__S_ItemId = Convert.ToInt32(dr["S_ItemId"].ToString());
                    if (dr["ItemName"] != null && dr["ItemName"].ToString() != "")
                    {
                        IL.ItemName = dr["ItemName"].ToString();
                    }
                    if (dr["ItemGroup"] != null && dr["ItemGroup"].ToString() != "")
                    {
                        IL.Extra1__S_Extra1 = dr["ItemGroup"].ToString();
                    }
                    // Inward is NULL for rolls with only outward stock and Outward is NULL for
                    // rolls with only inward stock; the matching quantity is then left as
                    // StockMaster sets it.
                    if (dr["InWard"] != null && dr["InWard"].ToString() != "")
                    {
                        IL.InQty = Convert.ToDouble(dr["InWard"].ToString());
                    }
                    if (dr["Outward"] != null && dr["Outward"].ToString() != "")
                    {
                        IL.OutQty = Convert.ToDouble(dr["Outward"].ToString());
                    }
                    // E.g. inward 50 and outward 20 give Opening 30.
                    IL.Opening = IL.InQty - IL.OutQty;
                    ol.Add(IL);
                }
                dr.Close();
                return ol;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }


        /// <summary>
        /// Writes seqno into the setting_finalacc column named FieldName for the group T_GrpId =
        /// Id; with no try/catch, any error reaches the caller.
        /// </summary>
        public void Update_Sequence(long Id, int seqno, string FieldName)
        {
            cn = objCmp.ConnectForReader(0);
            List<StockMaster> ol = new List<StockMaster>();
            string Qry = "";

            Qry = " update setting_finalacc set ";
            // Backticks inside FieldName are doubled so the name stays a single quoted identifier,
            // and null becomes an empty name; seqno is sent as a quoted literal that MySQL
            // converts to the column's type.
            Qry = Qry + "`" + (FieldName ?? "").Replace("`", "``") + "`" + " = '" + seqno + "' where  T_GrpId = " + Id;
            MySqlCommand cmd = new MySqlCommand(Qry, cn);
            cmd.ExecuteNonQuery();
        }


        /// <summary>
        /// Deletes all rpt_gst rows stored for MacId and returns 1 even when none matched; returns
        /// 0 after showing and logging an error.
        /// </summary>
        public int Delete_rpt_gst(long MacId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand("delete from rpt_gst where G_MacId =" + MacId, cn);
                cmd.ExecuteNonQuery();
                return 1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

    }
}
