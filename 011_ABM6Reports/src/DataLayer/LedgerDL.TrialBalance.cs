/*
 * Reads voucher lines, account lists, trial balance settings and account totals from a MySQL
 * database for reporting, as part of the LedgerDL class. Each method gets its connection through
 * objCmp and builds SQL text by joining ids and numbers into the string. Where a method has string
 * filters, it binds them as parameters. It then maps reader rows onto Voucher, account or settings
 * objects, or fills the caller's DataTable. The three ReadRevers methods take a voucher id, an
 * entry type and the caller's serial number, and return other lines of that voucher chosen
 * relative to that serial number. Every method catches exceptions, shows the message in a box and
 * writes it through oGlobal.objLog, then returns null, 0 or nothing rather than rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Reflection;
using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Account;
using ABM6_Item;
using ABM6_Voucher;
using ABM6_Invoice;
using ABM6_Challan;
using ABM6_Reference;
using Weldano;
using ABM6_Reports.Defination;

namespace ABM6_Reports.DataLayer
{
    public partial class LedgerDL
    {
        /// <summary>
        /// Returns the lines of voucher ID with entry type Type, and with V_Type equal to VType
        /// when VType is non-empty, leaving out the line at serial SrNo. A voucher with more than
        /// two lines is returned in two parts: the line at serial srArray on its own, and the
        /// remaining lines summed by sign. The list is empty when nothing matches, and null only
        /// after an exception.
        /// </summary>
        public List<Voucher> ReadReversAccName(long ID, string Type, string VType, int SrNo, string Flag, string DBName)
        {
            try
            {
                MySqlConnection con;
                // A non-empty DBName is passed to ConnectForNewConnection. An empty one falls back
                // to reader connection 0, the same call the other methods use.
                if (DBName.Length > 0)
                {
                    con = objCmp.ConnectForNewConnection(DBName);
                }
                else
                {
                    con = objCmp.ConnectForReader(0);
                }

                List<Voucher> olist = new List<Voucher>();

                string srArray;
                // Picks the one serial number that stays unsummed in the union query: 1 when the
                // caller sits at 9, and 9 for any other SrNo. For example, SrNo 1 gives "9", SrNo
                // 9 gives "1", and SrNo 4 also gives "9".
                if (SrNo == 9)
                {
                    srArray = "1";
                }
                else
                {
                    srArray = "9";
                }
                string sql = "";
                // The line count decides which query shape is used below. The count applies the
                // same Type and optional VType filters as the later queries, so all of them see
                // the same set of lines.
                sql = "select count(*) from vouchers where V_Id = " + ID + " and V_EntryType = @Type ";
                if (VType != "")
                {
                    sql += "  and V_Type = @VType";
                }
                MySqlCommand cmdTotal = new MySqlCommand(sql, con);
                cmdTotal.Parameters.AddWithValue("@Type", Type);
                cmdTotal.Parameters.AddWithValue("@VType", VType);
                int va2 = int.Parse(cmdTotal.ExecuteScalar().ToString());

                // With three or more lines the other side may hold several accounts, so they are
                // summed. With two or fewer lines, each remaining line is returned as it is
                // stored.
                if (va2 > 2)
                {
                    // First half of the union: the srArray line with its own amount. It is aliased
                    // as Amount, Sign and AccName so that both halves share column names for the
                    // reader loop.
                    sql = " select V.* , V_Amt Amount,V_Sign Sign,  AM.AM_AccName AccName  from vouchers V  ,account_master AM   " + Environment.NewLine;
                    sql = sql + " where AM.AM_AccId = V.V_AccID and V.V_Id = " + ID + "  and V.V_EntryType = @Type    " + Environment.NewLine;
                    sql = sql + " and V.V_SRNo  in (" + srArray + ")  " + Environment.NewLine;
                    if (VType != "")
                    {
                        sql += "  and V_Type = @VType";
                    }
                    // UNION, rather than UNION ALL, drops rows that are identical across or within
                    // the two halves.
                    sql = sql + " union  " + Environment.NewLine;
                    sql = sql + " select V.* ,sum(V_Amt) Amount ,V_Sign Sign, group_concat(AM.AM_AccName) AccName  from vouchers V  ,account_master AM   " + Environment.NewLine;
                    sql = sql + " where AM.AM_AccId = V.V_AccID and V.V_Id = " + ID + "  and V.V_EntryType = @Type    " + Environment.NewLine;
                    sql = sql + " and V.V_SRNo not in (" + srArray + "," + SrNo + ") ";
                    if (VType != "")
                    {
                        sql += "  and V_Type = @VType";
                    }

                    // "S" yields one summed row per sign, and "D" one row per sign and account.
                    // Any other Flag adds no grouping clause.
                    if (Flag == "S")
                    {
                        sql = sql + " group by V_sign " + Environment.NewLine;
                    }
                    if (Flag == "D")
                    {
                        sql = sql + " group by V_sign,V_AccId " + Environment.NewLine;
                    }

                    MySqlCommand cmd = new MySqlCommand(sql, con);
                    cmd.Parameters.AddWithValue("@Type", Type);
                    cmd.Parameters.AddWithValue("@VType", VType);
                    MySqlDataReader dr = cmd.ExecuteReader();
                    while (dr.Read())
                    {
                        Voucher oVch = new Voucher();
                        oVch.AccountId__V_AccId = System.Convert.ToInt32(dr["V_AccId"].ToString());
                        oVch.AccountName = dr["AccName"].ToString();
                        // Reads the Amount and Sign aliases rather than V_Amt and V_Sign, so
                        // summed rows carry their totals.
                        oVch.Amount__V_Amt = System.Convert.ToDouble(dr["Amount"].ToString());
                        oVch.AmountSign__V_Sign = dr["Sign"].ToString();
                        oVch.SerialNumber__V_SrNo = int.Parse(dr["V_Srno"].ToString());
                        olist.Add(oVch);
                    }
                    dr.Close();

                }
                else
                {
                    // Two-or-fewer case: every line except SrNo, with raw V_Amt and V_Sign. For a
                    // two-line voucher this is the single opposite line.
                    sql = "select V.* ,  AM.AM_AccName AccName  from vouchers V  ,account_master AM  where AM.AM_AccId = V.V_AccID and  V.V_Id = " + ID + " and V.V_EntryType =@Type and V.V_SRNo not in ( " + SrNo + ")";
                    if (VType != "")
                    {
                        sql += "  and V.V_Type = @VType";
                    }
                    MySqlCommand cmd = new MySqlCommand(sql, con);
                    cmd.Parameters.AddWithValue("@Type", Type);
                    cmd.Parameters.AddWithValue("@VType", VType);
                    MySqlDataReader dr = cmd.ExecuteReader();
                    while (dr.Read())
                    {
                        Voucher oVch = new Voucher();
                        oVch.AccountId__V_AccId = System.Convert.ToInt32(dr["V_AccId"].ToString());
                        oVch.AccountName = dr["AccName"].ToString();
                        oVch.Amount__V_Amt = System.Convert.ToDouble(dr["V_Amt"].ToString());
                        oVch.AmountSign__V_Sign = dr["V_Sign"].ToString();
                        oVch.SerialNumber__V_SrNo = int.Parse(dr["V_Srno"].ToString());
                        olist.Add(oVch);
                    }
                    dr.Close();
                }
                return olist;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Returns the lines of voucher ID whose serial equals SrNo, but only when the voucher has
        /// more than one matching line. Otherwise the list is empty. The join uses V_Acc3ID, so
        /// AccName is the name of the account in V_Acc3ID, while AccountId still comes from
        /// V_AccId.
        /// </summary>
        public List<Voucher> ReadReversAccName_JV(long ID, string Type, string VType, int SrNo)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<Voucher> olist = new List<Voucher>();
                string sql = "";
                sql = "select count(*) from vouchers where V_Id = " + ID + " and V_EntryType = @Type ";
                if (VType != "")
                {
                    sql += "  and V_Type = @VType";
                }
                MySqlCommand cmdTotal = new MySqlCommand(sql, cn);
                cmdTotal.Parameters.AddWithValue("@Type", Type);
                cmdTotal.Parameters.AddWithValue("@VType", VType);
                // The count uses the same Type and optional VType filters as the detail query
                // below.
                int va2 = int.Parse(cmdTotal.ExecuteScalar().ToString());
                if (va2 > 1)
                {
                    // Unlike ReadReversAccName, this keeps the SrNo line instead of excluding it.
                    sql = "select V.* ,  AM.AM_AccName AccName  from vouchers V  ,account_master AM  where AM.AM_AccId = V.V_Acc3ID and V.V_Id = " + ID + " and V.V_EntryType =@Type and V.V_SRNo  in ( " + SrNo + ")";
                    if (VType != "")
                    {
                        sql += "  and V.V_Type = @VType";
                    }
                    MySqlCommand cmd = new MySqlCommand(sql, cn);
                    cmd.Parameters.AddWithValue("@Type", Type);
                    cmd.Parameters.AddWithValue("@VType", VType);
                    MySqlDataReader dr = cmd.ExecuteReader();
                    while (dr.Read())
                    {
                        Voucher oVch = new Voucher();
                        oVch.AccountId__V_AccId = System.Convert.ToInt32(dr["V_AccId"].ToString());
                        oVch.AccountName = dr["AccName"].ToString();
                        oVch.Amount__V_Amt = System.Convert.ToDouble(dr["V_Amt"].ToString());
                        oVch.AmountSign__V_Sign = dr["V_Sign"].ToString();
                        oVch.SerialNumber__V_SrNo = int.Parse(dr["V_Srno"].ToString());
                        olist.Add(oVch);
                    }
                    dr.Close();
                }
                return olist;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        public Voucher ReadReversAccNameForReciept(long ID, string Type, int SrNo)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                Voucher oVch = new Voucher();
                string sql = "";
                if (Type == "TDS")
                {
                    if (SrNo == 1)
                    {
                        sql = "select V.* ,  AM.AM_AccName AccName  from vouchers V  ,account_master AM  where AM.AM_AccId = V.V_AccID and  V.V_Id = " + ID + " and V.V_EntryType =@Type and V.V_SRNo  in (9)";
                    }
                    else
                    {
                        sql = "select V.* ,  AM.AM_AccName AccName  from vouchers V  ,account_master AM  where AM.AM_AccId = V.V_AccID and  V.V_Id = " + ID + " and V.V_EntryType =@Type and V.V_SRNo  in (1)";
                    }
                }
                else
                {
                    if (SrNo == 9)
                    {
                        sql = "select V.* ,  AM.AM_AccName AccName  from vouchers V  ,account_master AM  where AM.AM_AccId = V.V_AccID and  V.V_Id = " + ID + " and V.V_EntryType =@Type and V.V_SRNo  in (1)";
                    }
                    else
                    {
                        sql = "select V.* ,  AM.AM_AccName AccName  from vouchers V  ,account_master AM  where AM.AM_AccId = V.V_AccID and  V.V_Id = " + ID + " and V.V_EntryType =@Type and V.V_SRNo  in (9)";
                    }
                }
                MySqlCommand cmd = new MySqlCommand(sql, cn);
                cmd.Parameters.AddWithValue("@Type", Type);
                MySqlDataReader dr = cmd.ExecuteReader();
                // Each row overwrites the same object, so the last row read wins. With no rows, a
                // Voucher with unset fields is returned rather than null. SerialNumber is never
                // filled here.
                while (dr.Read())
                {
                    oVch.AccountId__V_AccId = System.Convert.ToInt32(dr["V_AccId"].ToString());
                    oVch.AccountName = dr["AccName"].ToString();
                    oVch.Amount__V_Amt = System.Convert.ToDouble(dr["V_Amt"].ToString());
                    oVch.AmountSign__V_Sign = dr["V_Sign"].ToString();
                }
                dr.Close();
                return oVch;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Fills dt with accounts that have AM_Flag 'A' and are not marked deleted, together with
        /// their detail row, their group's name, and the Credit and Debit totals of their vouchers
        /// dated from SDate to EDate. Because of the left joins, an account with no vouchers in the
        /// range still appears, with null Credit and Debit. Empty strings and non-positive ids
        /// switch their filters off.
        /// </summary>
        public void ReadAllAccountNew_Aug_17(ref DataTable dt, DateTime SDate, DateTime EDate, string AccType,
            long GrpNo, string TextName, long AgentId, string Orderby, string State)
        {
            try
            {

                cn = objCmp.ConnectForReader(0);
                string b = objCmp.CurrentYear.ToString();
                b = b.Substring(0, 4);
                // Dates are formatted as yyyy-MM-dd and embedded in quotes. Because date(V_Date)
                // drops the time part, both end days are fully included.
                string CurrentYear_Start_Date = SDate.ToString("yyyy-MM-dd");
                string CurrentYear_End_Date = EDate.ToString("yyyy-MM-dd");

                string sql = "";

                sql = "";
                sql = "select * from (";
                sql += " select M.* ,D.*,  AM.AM_AccName GroupName  ";
                sql += "  from account_master M,account_detail D,account_master AM  ";
                // Account_master is joined twice: M is the account itself, and AM is its group,
                // looked up through M.AM_GrpNo to supply GroupName.
                sql += "  where AM.AM_AccId = M.AM_GrpNo   and M.AM_AccId=D.AD_AccId and M.AM_Flag='A'      and M.AM_DeleteFlag !='T'    ";
                if (AccType != "")
                {
                    sql += " and M.AM_AccType=@AccType";
                }
                if (GrpNo > 0)
                {
                    sql = sql + " and M.AM_GrpNo=" + GrpNo + "";
                }
                if (TextName != "")
                {
                    sql = sql + " and M.AM_AccName like @TextName";
                }
                if (State != "")
                {
                    // A state filter matches either of the two state columns of account_detail.
                    sql = sql + " and  (D.AD_GState = @State or  D.AD_State = @State)";
                }
                if (AgentId > 0)
                {
                    sql = sql + " and D.AD_AgentId1 = " + AgentId + "";
                }
                sql += "  ) A";
                sql += " left join ";
                sql += "  ( select sum(V_Amt) Credit,V_AccId CAccId from vouchers ";
                sql += "  where  date(V_Date) BETWEEN   ('" + CurrentYear_Start_Date + "') AND ('" + CurrentYear_End_Date + "') and V_Sign  = 'C'  ";
                // When the whole range falls inside Company.FromDate to Company.ToDate, the
                // vouchers are also limited to V_Year equal to the current year. A range that
                // reaches outside that period sums vouchers from all years. The credit and debit
                // subqueries apply the same test, so both totals cover the same vouchers.
                if (Company.FromDate <= SDate && EDate <= Company.ToDate)
                {
                    sql = sql + " And V_Year = '" + objCmp.CurrentYear + "' ";
                }
                sql += "   group by V_AccId ) C on A.Am_AccId = C.CAccId ";
                sql += " left join ";
                sql += "  ( select sum(V_Amt) Debit,V_AccId DAccId from vouchers ";
                sql += "  where  date(V_Date) BETWEEN   ('" + CurrentYear_Start_Date + "') AND ('" + CurrentYear_End_Date + "') and V_Sign  = 'D'  ";
                if (Company.FromDate <= SDate && EDate <= Company.ToDate)
                {
                    sql = sql + " And V_Year = '" + objCmp.CurrentYear + "' ";
                }
                sql += "   group by V_AccId ) D on A.Am_AccId = D.DAccId ";

                // Orderby is only tested for being non-empty. Any value sorts by account name, and
                // an empty value leaves the order unspecified.
                if (Orderby != "")
                {
                    sql += " Order By A.AM_AccName ";
                }
                MySqlDataAdapter da = new MySqlDataAdapter(sql, cn);
                da.SelectCommand.Parameters.AddWithValue("@AccType", AccType);
                // TextName is wrapped in % so it matches anywhere in the account name. For
                // example, "ram" matches "Param". All three parameters are always added, whether
                // or not their clauses were appended.
                da.SelectCommand.Parameters.AddWithValue("@TextName", "%" + TextName + "%");
                da.SelectCommand.Parameters.AddWithValue("@State", State);
                // Fill adds rows to whatever dt already holds, so the caller should pass an empty
                // table for a fresh report.
                da.Fill(dt);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads every row of settings_tb, in the order the database returns them, into SettingsTB
        /// objects. char.Parse needs exactly one character, so an empty or longer value in a flag
        /// or type column throws, and the method then returns null.
        /// </summary>
        public List<SettingsTB> ReadAllTrailBalance()
        {
            try
            {
                List<SettingsTB> olist = new List<SettingsTB>();
                cn = objCmp.ConnectForReader(0);
                string sql = "";


                sql = "Select * from settings_tb";



                MySqlCommand cmd = new MySqlCommand(sql, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    SettingsTB oSetting = new SettingsTB();
                    oSetting.Id__T_Id = int.Parse(dr["T_Id"].ToString());
                    oSetting.No__T_No = int.Parse(dr["T_No"].ToString());
                    oSetting.GrpId__T_GrpId = System.Convert.ToInt64(dr["T_GrpId"].ToString());
                    oSetting.GrpName__T_GrpName = dr["T_GrpName"].ToString();
                    oSetting.GrpDisplayName_T_GrpDisplayName = dr["T_GrpDisplayName"].ToString();
                    oSetting.Type_T_Type = char.Parse(dr["T_Type"].ToString());
                    oSetting.Level__T_Level = int.Parse(dr["T_Level"].ToString());
                    oSetting.ShowGrpName__T_ShowGrpName = char.Parse(dr["T_ShowGrpName"].ToString());
                    oSetting.ShowLedgers__T_ShowLedgers = char.Parse(dr["T_ShowLedgers"].ToString());
                    oSetting.ShowLedgerClsgBal__T_ShowLedgerClsgBal = char.Parse(dr["T_ShowLedgerClsgBal"].ToString());

                    olist.Add(oSetting);
                }

                return olist;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Reads the setting_finalacc rows flagged for the trial balance, at level 0 and not marked
        /// deleted, ordered by T_TBSeq. Here T_Type is kept as a string and T_No is not read. The
        /// single-character Show columns still go through char.Parse, which throws on empty or
        /// longer values.
        /// </summary>
        public List<ABM6_Account.Defination.SettingFA> ReadAllTrailBalanceNew()
        {
            try
            {
                List<ABM6_Account.Defination.SettingFA> olist = new List<ABM6_Account.Defination.SettingFA>();
                cn = objCmp.ConnectForReader(0);
                string sql = "";


                sql = "select * from setting_finalacc where T_tbFlag= true and T_Level = 0 and T_DeleteFlag != 'T'  order by T_TBSeq";



                MySqlCommand cmd = new MySqlCommand(sql, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    ABM6_Account.Defination.SettingFA oSetting = new ABM6_Account.Defination.SettingFA();
                    oSetting.Id__T_Id = int.Parse(dr["T_Id"].ToString());
                    oSetting.GrpId__T_GrpId = System.Convert.ToInt64(dr["T_GrpId"].ToString());
                    oSetting.GrpName__T_GrpName = dr["T_GrpName"].ToString();
                    oSetting.GrpDisplayName__T_GrpDisplayName = dr["T_GrpDisplayName"].ToString();
                    oSetting.Type__T_Type = dr["T_Type"].ToString();
                    oSetting.Level__T_Level = int.Parse(dr["T_Level"].ToString());
                    oSetting.ShowGrpName__T_ShowGrpName = char.Parse(dr["T_ShowGrpName"].ToString());
                    oSetting.ShowLedgers__T_ShowLedgers = char.Parse(dr["T_ShowLedgers"].ToString());
                    oSetting.ShowLedgerClsgBal__T_ShowLedgerClsgBal = char.Parse(dr["T_ShowLedgerClsgBal"].ToString());

                    olist.Add(oSetting);
                }

                return olist;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Lists the non-deleted accounts directly under group GrpNo, leaving out
        /// oGlobal.PLAccountId. Two kinds of account are combined: accounts flagged 'G', and any
        /// account that has an account_balance row for the current year. UNION collapses an account
        /// that meets both conditions into one entry. The ORDER BY sorts the combined result by
        /// name.
        /// </summary>
        public List<ABM6_Account.Account> ReadAllAccountByGroupNo_SubGroup(long GrpNo)
        {
            try
            {
                List<ABM6_Account.Account> olist = new List<ABM6_Account.Account>();

                cn = objCmp.ConnectForReader(0);
                string sql = "";
                // The first select has no account_balance join, so 'G' accounts are listed even
                // without a balance row.
                sql = "      select AM_AccId,AM_AccName,AM_Flag   from account_master AM where AM.AM_DeleteFlag != 'T'  and AM.AM_GrpNo = " + GrpNo + " and AM.AM_AccId != '" + this.oGlobal.PLAccountId + "'   and AM_Flag='G' union ";

                sql += " select AM_AccId,AM_AccName,AM_Flag  ";
                sql += " from account_master  AM,account_balance AB  ";
                // Joining account_balance on AB_Year keeps only non-'G' accounts that have a row
                // for objCmp.CurrentYear. An account with several such rows would appear once,
                // because UNION drops identical rows.
                sql += " where AM.AM_DeleteFlag != 'T' and AM.AM_GrpNo = " + GrpNo + " and AM.AM_AccId != '" + this.oGlobal.PLAccountId + "' and AB.AB_AccID = AM.AM_AccId and AB.AB_Year = '" + this.objCmp.CurrentYear + "' ";
                sql += "   order by AM_AccName ";
                MySqlCommand cmd = new MySqlCommand(sql, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    ABM6_Account.Account oAccount = new ABM6_Account.Account();
                    oAccount.Id__AM_AccId = int.Parse(dr["AM_AccId"].ToString());
                    oAccount.Name__AM_AccName = dr["AM_AccName"].ToString();
                    oAccount.Flag__AM_Flag = dr["AM_Flag"].ToString();

                    olist.Add(oAccount);

                }
                dr.Close();
                return olist;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }

        /// <summary>
        /// Lists every account whose AM_GrpNo is GrpNo, sorted by name and leaving out
        /// oGlobal.PLAccountId. There is no delete-flag test, so deleted accounts are included.
        /// Only the id and name are filled.
        /// </summary>
        public List<ABM6_Account.Account> ReadAllAccountByGroupNo_Group(long GrpNo)
        {
            try
            {
                List<ABM6_Account.Account> olist = new List<ABM6_Account.Account>();

                cn = objCmp.ConnectForReader(0);
                string sql = "";
                sql = " select AM_AccId, AM_AccName   ";
                sql += " from account_master  AM  ";
                sql += " where AM.AM_GrpNo = " + GrpNo + " and AM.AM_AccId != '" + this.oGlobal.PLAccountId + "' ";
                sql += " order by AM.AM_AccName ";
                MySqlCommand cmd = new MySqlCommand(sql, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    ABM6_Account.Account oAccount = new ABM6_Account.Account();
                    oAccount.Id__AM_AccId = int.Parse(dr["AM_AccId"].ToString());
                    oAccount.Name__AM_AccName = dr["AM_AccName"].ToString();

                    olist.Add(oAccount);

                }
                dr.Close();
                return olist;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Removes all rpt_ledger rows whose L_MacId equals MacId. Returns 1 whenever the delete
        /// runs, even if no rows matched, and 0 only after an exception.
        /// </summary>
        public int Delete_rpt_ledgerList(long MacId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                MySqlCommand cmd = new MySqlCommand("delete from rpt_ledger where L_MacId = " + MacId, cn);

                cmd.ExecuteNonQuery();

                return 1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
    }

}
