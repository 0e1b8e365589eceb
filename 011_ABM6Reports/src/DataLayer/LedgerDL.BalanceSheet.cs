/*
 * Reads and writes ledger, balance and stock figures in a MySQL database for reports, with each
 * method opening its connection through objCmp.ConnectForReader(0) and keeping it in the shared cn
 * field. Some methods clear one machine's report rows (rpt_stockmaster, rpt_finalaccounts) before
 * they are refilled. Others sum voucher or account_balance amounts by debit/credit sign and net
 * them into one amount plus a sign. The item methods add summed stock movements to an opening
 * quantity. Every method catches any exception, shows it in a message box, logs it in all but the
 * last method, and returns 0, null or nothing, so callers must check for those values.
 */
using ABM6_Reports.Defination;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using LorraTor;

namespace ABM6_Reports.DataLayer
{
  public  partial class LedgerDL
    {

      /// <summary>
      /// Replaces this machine's rows in rpt_stockmaster. It first deletes every row whose S_MacId
      /// equals oGlobal.MacId, then passes each list entry to ObjAmiDL.Save with SaveFlag set to
      /// "New"; the id that Save returns is not used. An empty list only clears the machine's rows.
      /// The deletes and the saves share one try, so if a save throws, the rows already saved stay
      /// and the remaining entries are skipped.
      /// </summary>
      public void SaveIntoRptStockMaster(List<RptStockMaster> LstRtpLdgr)
      {
          try
          {
              
              cn = objCmp.ConnectForReader(0);
              // The delete has to run before the loop so that rows from an earlier run on the same
              // machine do not mix with the new ones.
              MySqlCommand objComm = new MySqlCommand("delete from rpt_stockmaster where S_MacId = " + oGlobal.MacId, cn);

              objComm.ExecuteNonQuery();


              for (int i = 0; i < LstRtpLdgr.Count; i++)
              {
                  RptStockMaster objrptLedgerview = new RptStockMaster();
                  objrptLedgerview.SaveFlag = "New";

                  objrptLedgerview = LstRtpLdgr[i];

                  AmiData objAmiData = new AmiData();
                  // The assignment compiles only because RptStockMaster can be assigned to
                  // AmiData, which is what lets a report row go through the generic Save.
                  objAmiData = objrptLedgerview;
                  objAmiData.SaveFlag = "New";
                  int ReturnId = ObjAmiDL.Save(objAmiData);
              }
              

          }
          catch (Exception ex)
          {
              LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
              MessageBox.Show(LogMessage);
              oGlobal.objLog.WriteExceptionLog (LogMessage);
          }
      }


      /// <summary>
      /// Loads every row of setting_bl into SettingsTB objects holding the group display name,
      /// group id, one-character type and level. Convert.ToChar throws unless T_Type is exactly one
      /// character, and the Int64 and int conversions throw on empty or non-numeric text. Any such
      /// failure goes to the catch, which returns null rather than a partial list.
      /// </summary>
      public List<SettingsTB> ReadAmtForBalanceSheet(string Strdate, string EndDate)
      {
          MySqlDataReader dr = null;
          try
          {
              List<SettingsTB> list = new List<SettingsTB>();
              cn = objCmp.ConnectForReader(0);
              string SQuery = "";
              SQuery = "select * from setting_bl";
              MySqlCommand dbCmd = new MySqlCommand(SQuery, cn);
              dr = dbCmd.ExecuteReader();
              while  (dr.Read())
              {
                  SettingsTB objSettingsTB = new SettingsTB();
                  objSettingsTB.GrpDisplayName_T_GrpDisplayName = dr["T_GrpDisplayName"].ToString();
                  objSettingsTB.GrpId__T_GrpId = Convert.ToInt64( dr["T_GrpId"].ToString());
                  objSettingsTB.Type_T_Type = Convert.ToChar( dr["T_Type"].ToString());
                  objSettingsTB.Level__T_Level = int.Parse(dr["T_Level"].ToString());
                  list.Add(objSettingsTB);
              }
              dr.Close();
              return list;
          }
          catch (Exception ex)
          {
              // The reader is closed here as well, because an exception thrown inside the loop
              // skips the Close on the success path.
              if (dr != null) dr.Close();
              LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
              MessageBox.Show(LogMessage);
              oGlobal.objLog.WriteExceptionLog(LogMessage);
              return null;
          }
      }


      /// <summary>
      /// Recomputes one account's closing balance from the given opening balance and sign plus that
      /// account's vouchers, and writes it to account_master. Vouchers are summed per V_Sign, and a
      /// date range is applied only when both date strings are non-empty. The method returns 1
      /// after the update and 0 on any error.
      /// </summary>
      public int CheckBalanceAccount(Int64 ID, double OpeningBal, string OpSign, string Strdate, string EndDate)
      {
          try
          {
              cn = objCmp.ConnectForReader(0);
              string SQuery = "";
              SQuery = "select sum(V_Amt)OpngBal, V_Sign from vouchers where V_AccID = " + ID;
              // When either date string is empty, all of the account's vouchers are summed
              // regardless of date.
              if (Strdate != "" && EndDate != "")
              {
                  SQuery = SQuery + " and  date(V_Date) BETWEEN   (@Strdate) AND  ( @EndDate) ";
              }
              // Grouping by V_Sign gives one summed row per sign value. A "C" row sets the credit
              // total, and a row with any other sign, including an empty one, is taken as debit.
              SQuery = SQuery + "  group by V_Sign ";
              
              double CrAmt = 0;
              double DrAmt = 0;
              MySqlCommand dbCmd = new MySqlCommand(SQuery, cn);
              dbCmd.Parameters.AddWithValue("@Strdate", Strdate);
              dbCmd.Parameters.AddWithValue("@EndDate", EndDate);
              MySqlDataReader dr = dbCmd.ExecuteReader();
              while (dr.Read())
              {
                  string VSign = dr["V_Sign"].ToString();
                  if (VSign == "C")
                  {
                      CrAmt = System.Convert.ToDouble( dr["OpngBal"].ToString());
                  }
                  else
                  {
                      DrAmt = System.Convert.ToDouble(dr["OpngBal"].ToString());
                  }
              }
              dr.Close();

              // A debit opening adds debits and subtracts credits, and a credit opening does the
              // reverse. For example, 500 D with debits 200 and credits 900 gives 500 + 200 - 900
              // = -200, which the block below turns into 200 C.
              if (OpSign == "D")
              {
                  OpeningBal = OpeningBal + DrAmt - CrAmt;
              }
              else
              {
                  OpeningBal = OpeningBal - DrAmt + CrAmt;
              }
              

              // The two checks run one after the other. After a D flips to C, the amount is
              // already positive, so the C check leaves it alone. If OpSign is neither "D" nor
              // "C", it is netted as credit above, but neither check runs, so a negative amount is
              // stored with the original sign.
              if (OpSign == "D")
              {
                  if (OpeningBal >= 0)
                  {
                  }
                  else
                  {
                      OpSign = "C";
                      OpeningBal = OpeningBal * -1;
                  }
              }

              // Example for a credit opening: 500 C with debits 800 and credits 100 gives 500 -
              // 800 + 100 = -200, stored as 200 D.
              if (OpSign == "C")
              {
                  if (OpeningBal >= 0)
                  {
                  }
                  else
                  {
                      OpSign = "D";
                      OpeningBal = OpeningBal * -1;
                  }
              }
              // A result of exactly zero keeps whatever sign it had when it is stored.
              SQuery = "Update account_master set AM_Closing = @Closing, AM_ClosingSign = @ClosingSign where Am_AccId = " + ID;
              MySqlCommand objComm = new MySqlCommand(SQuery, cn);
              objComm.Parameters.AddWithValue("@Closing", OpeningBal);
              objComm.Parameters.AddWithValue("@ClosingSign", OpSign);

              objComm.ExecuteNonQuery();
              return 1;

          }
          catch (Exception ex)
          {
              LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
              MessageBox.Show(LogMessage);
              oGlobal.objLog.WriteExceptionLog(LogMessage);
              return 0;
          }
      }


      /// <summary>
      /// Nets all account opening balances for objCmp.CurrentYear. It sums AB_Opening per sign,
      /// counting "C" as credit and every other sign as debit, then returns the difference as a
      /// positive amount and sets sign to the larger side. For example, debits of 1500 and credits
      /// of 1000 return 500 with sign "D". When the two totals are equal, including when there are
      /// no rows, it returns 0 and leaves sign as the caller passed it.
      /// </summary>
      public double GetOpeningBalanceforBalSheet(ref string sign)
      {
          try
          {
              cn = objCmp.ConnectForReader(0);
              double result = 0;
              
              string strSql = "";
              strSql = " select   AB_OpeningSign,sum(AB_Opening) Amount from account_balance where AB_Year = @Year group by AB_OPeningSign";

              MySqlCommand dbCmd = new MySqlCommand(strSql, cn);
              dbCmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
              MySqlDataReader dr = dbCmd.ExecuteReader();
              double CrAmt = 0;
              double DrAmt= 0;
              while (dr.Read())
              {
                  string Opsign = "";
                  Opsign = dr["AB_OpeningSign"].ToString();
                  if (Opsign == "C")
                  {
                      // The totals accumulate rather than assign, so several non-"C" sign groups,
                      // such as "D" and an empty sign, all add to the debit side.
                      CrAmt = CrAmt + System.Convert.ToDouble(dr["Amount"].ToString());
                  }
                  else
                  {
                      DrAmt = DrAmt + System.Convert.ToDouble(dr["Amount"].ToString());
                  }
              }
              dr.Close();

              if (DrAmt > CrAmt)
              {
                  result = DrAmt - CrAmt;
                  sign = "D";
              }
              if (CrAmt > DrAmt)
              {
                  result = CrAmt - DrAmt;
                  sign = "C";
              }
              return result;
          }
          catch (Exception ex)
          {
              LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
              MessageBox.Show(LogMessage);
              oGlobal.objLog.WriteExceptionLog(LogMessage);
              return 0;
          }
      }

      /// <summary>
      /// Performs the same netting as GetOpeningBalanceforBalSheet, but for the Year string passed
      /// in instead of objCmp.CurrentYear. When debits and credits are equal, it returns 0 and
      /// leaves sign unchanged.
      /// </summary>
      public double GetOpeningBalanceforLastBalSheet(ref string sign,string Year)
      {
          try
          {
              cn = objCmp.ConnectForReader(0);
              double result = 0;

              string strSql = "";
              strSql = " select   AB_OpeningSign,sum(AB_Opening) Amount from account_balance where AB_Year = @Year group by AB_OPeningSign";

              MySqlCommand dbCmd = new MySqlCommand(strSql, cn);
              dbCmd.Parameters.AddWithValue("@Year", Year);
              MySqlDataReader dr = dbCmd.ExecuteReader();
              double CrAmt = 0;
              double DrAmt = 0;
              while (dr.Read())
              {
                  string Opsign = "";
                  Opsign = dr["AB_OpeningSign"].ToString();
                  if (Opsign == "C")
                  {
                      CrAmt = CrAmt + System.Convert.ToDouble(dr["Amount"].ToString());
                  }
                  else
                  {
                      DrAmt = DrAmt + System.Convert.ToDouble(dr["Amount"].ToString());
                  }
              }
              dr.Close();

              if (DrAmt > CrAmt)
              {
                  result = DrAmt - CrAmt;
                  sign = "D";
              }
              if (CrAmt > DrAmt)
              {
                  result = CrAmt - DrAmt;
                  sign = "C";
              }
              return result;
          }
          catch (Exception ex)
          {
              LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
              MessageBox.Show(LogMessage);
              oGlobal.objLog.WriteExceptionLog(LogMessage);
              return 0;
          }
      }

      /// <summary>
      /// Clears the rpt_finalaccounts rows for the given machine id before a final-accounts report
      /// is rebuilt. On failure the error is shown and logged but not returned, so the caller
      /// cannot tell whether the rows were removed.
      /// </summary>
      public void Delete_rpt_finalaccounts(long MacId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                MySqlCommand dbCmd = new MySqlCommand("delete from rpt_finalaccounts where T_MacId = " + MacId, cn);

                dbCmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

      /// <summary>
      /// Computes one item's stock quantity as at the day before SDate. It starts from the item's
      /// items_balance opening for the current year, adds '+' stock_master quantities and subtracts
      /// '-' quantities dated from 1 April of the year code through SDate minus one day. Movements
      /// can be filtered by colour, size and godown. For example, an opening of 100 with 40 in and
      /// 25 out gives 115.
      /// </summary>
      public double GetOpeninItem_New(long AccId, DateTime SDate, long ColorId, string Size, string Branch)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                double result = 0;
                string strsql = "";
                string dtpToDate = "";

                // The year code is the first four characters of CurrentYear, so a shorter value
                // makes Substring throw and the method return 0.
                string YearCode = objCmp.CurrentYear.Substring(0, 4);
                dtpToDate = YearCode + "-04-01";
                // Movements dated on SDate itself are excluded. When SDate is 1 April of the year
                // code, the end date falls before the start, BETWEEN matches nothing, and only the
                // opening is returned.
                DateTime edDatestr = SDate.AddDays(-1);
                string edDate = edDatestr.ToString("yyyy-MM-dd");

                // A is the item row left-joined to its items_balance row for the year, B is the
                // summed outgoing quantity and C the summed incoming quantity. ifnull turns a
                // missing sum into 0, so the conversions below never see an empty value.
                strsql = " select A.*,ifnull(B.OutQty,0) OutQty,ifnull(C.InQty,0) InQty from ( " + Environment.NewLine;
                strsql = strsql + " select IB_Opening,IM_Opening,IM_ItemId from (" + Environment.NewLine;
                strsql = strsql + " select IM_ItemId,IM_Opening from items where IM_ItemId = " + AccId + Environment.NewLine;

                // If the item has no items_balance row for the year, IB_Opening comes back null
                // and the opening counts as 0.
                strsql = strsql + " ) A left join (select IB_AccId,IB_Opening from items_balance where   IB_Year = @Year  ) B  " + Environment.NewLine;
                strsql = strsql + " on A.IM_ItemId = B.IB_AccId " + Environment.NewLine;
                strsql = strsql + " ) A left join " + Environment.NewLine;
                strsql = strsql + " (select sum(S_Qty) OutQty,S_ItemID  from stock_master where S_ItemID   = " + AccId + "     " + Environment.NewLine;
                // Each filter is added only when its value is given: ColorId above zero, or a
                // non-empty Size or Branch. The same filters are repeated in the incoming subquery
                // so both totals cover the same stock. A null Size or Branch throws on Length.
                if (ColorId > 0)
                {
                    strsql = strsql + " and  S_ColorIds = '" + ColorId + "'";
                }
                if (Size.Length > 0)
                {
                    strsql = strsql + " and  S_Size = @Size";
                }
                if (Branch.Length > 0)
                {
                    strsql = strsql + " and  S_GoDown = @Branch";
                }
                strsql = strsql + "  and  date(S_Date) BETWEEN   ('" + dtpToDate + "') AND  ( '" + edDate + "')  and  S_QtySign  = '-')  B on A.IM_ItemId = B.S_ItemID " + Environment.NewLine;

                strsql = strsql + " left join " + Environment.NewLine;
                strsql = strsql + " (select sum(S_Qty) InQty,S_ItemID  from stock_master where S_ItemID  = " + AccId + "    " + Environment.NewLine;
                if (ColorId > 0)
                {
                    strsql = strsql + " and  S_ColorIds = '" + ColorId + "'";
                }
                if (Size.Length > 0)
                {
                    strsql = strsql + " and  S_Size = @Size";
                }
                if (Branch.Length > 0)
                {
                    strsql = strsql + " and  S_GoDown = @Branch";
                }
                strsql = strsql + "  and  date(S_Date) BETWEEN   ('" + dtpToDate + "') AND  ( '" + edDate + "')  and  S_QtySign  = '+')  C on A.IM_ItemId = C.S_ItemID " + Environment.NewLine;
                               
                MySqlCommand dbCmd = new MySqlCommand(strsql, cn);
                // Size and Branch are always added as parameters, but the SQL refers to them only
                // when the matching filter was appended.
                dbCmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                dbCmd.Parameters.AddWithValue("@Size", Size);
                dbCmd.Parameters.AddWithValue("@Branch", Branch);
                MySqlDataReader dr = dbCmd.ExecuteReader();
                // The result is reset on each row, so if several rows match, the last one decides.
                // If the item id matches no row, the method returns 0.
                while (dr.Read())
                {
                    result = 0;
                    // A null IB_Opening converts to an empty string through ToString, so the check
                    // skips it and the opening stays 0.
                    if ((dr["IB_Opening"].ToString() != "") && (dr["IB_Opening"] != null))
                    {
                        result = Convert.ToDouble(dr["IB_Opening"]);
                    }

                    double Out = Convert.ToDouble(dr["OutQty"].ToString());
                    double In = Convert.ToDouble(dr["InQty"].ToString());
                    result = result + In - Out;
                }
                dr.Close();
                return result;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

      /// <summary>
      /// Returns a DataTable, ordered by item name, of items with their current-year items_balance
      /// row plus OutQty and InQty summed per item from 1 April to the day before SDate. A GrpNo or
      /// AccId above zero narrows the list to one group or one item, and zero means all. The stock
      /// figure is not computed here, so callers combine the columns themselves. The method returns
      /// null on error.
      /// </summary>
      public DataTable GetOpeninItem_Quavalia(long AccId, long GrpNo, DateTime SDate)
        {
            try
            {
                DataTable dt = new DataTable();
                cn = objCmp.ConnectForReader(0);
                string strsql = "";
                string dtpToDate = "";

                string YearCode = objCmp.CurrentYear.Substring(0, 4);
                dtpToDate = YearCode + "-04-01";
                DateTime edDatestr = SDate.AddDays(-1);
                string edDate = edDatestr.ToString("yyyy-MM-dd");


                strsql = " select A.*,ifnull(B.OutQty,0) OutQty,ifnull(C.InQty,0) InQty from ( " + Environment.NewLine;
                strsql = strsql + " select IM_ItemId,IM_Opening,IB_Opening,IM_Itemname,IM_ItemCode,IM_PRate1,IM_ImagesName " + Environment.NewLine;
                strsql = strsql + " from items I,items_balance IB " + Environment.NewLine;
                // This is an inner join, so items with no items_balance row for the year are left
                // out entirely.
                strsql = strsql + " where  IB_Year = @Year  and  I.IM_ItemId = IB.IB_AccId " + Environment.NewLine;
                if (GrpNo > 0)
                {
                    strsql = strsql + " and I.IM_GrpNo=" + GrpNo;
                }
                if (AccId > 0)
                {
                   strsql = strsql + " and I.IM_ItemId =" + AccId;
                }
                                
                strsql = strsql + " ) A left join " + Environment.NewLine;
                strsql = strsql + " (select sum(S_Qty) OutQty,S_ItemID  from stock_master      " + Environment.NewLine;
                strsql = strsql + "  where  S_QtySign  = '-'  and  date(S_Date) BETWEEN   ('" + dtpToDate + "') AND  ( '" + edDate + "') " + Environment.NewLine;
                if (AccId > 0)
                {
                    strsql = strsql + " and S_ItemID   = " + AccId + " ";
                }
                // Grouping by S_ItemID gives each item its own totals. The movement subqueries
                // ignore GrpNo, but the left join keeps only the items selected in A.
                strsql = strsql + " group by S_ItemID )  B on A.IM_ItemId = B.S_ItemID " + Environment.NewLine;
                strsql = strsql + " left join " + Environment.NewLine;
                strsql = strsql + " (select sum(S_Qty) InQty,S_ItemID  from stock_master     " + Environment.NewLine;
                strsql = strsql + "  where  S_QtySign  = '+'  and  date(S_Date) BETWEEN   ('" + dtpToDate + "') AND  ( '" + edDate + "') " + Environment.NewLine;
                if (AccId > 0)
                {
                    strsql = strsql + " and S_ItemID   = " + AccId + " ";
                }
                strsql = strsql + " group by S_ItemID )  C on A.IM_ItemId = C.S_ItemID " + Environment.NewLine;
                strsql = strsql + " order by A.IM_Itemname ";

                MySqlDataAdapter objEmpAdp = new MySqlDataAdapter(strsql, cn);
                objEmpAdp.SelectCommand.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                objEmpAdp.Fill(dt);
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
        /// Returns one item's all-time stock as IM_Opening plus every '+' quantity minus every '-'
        /// quantity in stock_master, with no date limit. Movements can be narrowed by colour id,
        /// size and godown, and the Stock column is computed in SQL. The table has one row when the
        /// item exists and none otherwise, and the method returns null on error. ColorId, Size and
        /// Branch must not be null because their Length is read.
        /// </summary>
        public DataTable GetOpening_DNX(int ItemId, string ColorId, string Size, string Branch)
        {

            try
            {
                DataTable dt = new DataTable();
                cn = objCmp.ConnectForReader(0);
                string strsql = "";
                // ifnull covers missing movement sums, but a null IM_Opening still makes Stock
                // null under MySQL arithmetic.
                strsql = " select A.*,ifnull(B.OutQty,0) OutQty,ifnull(C.InQty,0) InQty ,(A.IM_Opening +ifnull(C.InQty,0) -ifnull(B.OutQty,0)) Stock from ( " + Environment.NewLine;
                strsql = strsql + " select IM_ItemId,IM_Opening,IM_Itemname,IM_ItemCode,IM_PRate1 " + Environment.NewLine;
                strsql = strsql + " from items I " + Environment.NewLine;
                strsql = strsql + " where I.IM_ItemId =" + ItemId;
                strsql = strsql + " ) A left join " + Environment.NewLine;
                strsql = strsql + " (select sum(S_Qty) OutQty,S_ItemID  from stock_master      " + Environment.NewLine;
                strsql = strsql + "  where  S_QtySign  = '-'   " + Environment.NewLine;
                strsql = strsql + " and S_ItemID   = " + ItemId + " ";
                if (ColorId.Length > 0)
                {
                    strsql = strsql + " and S_ColorIds  = @ColorId ";
                }
                if (Size.Length > 0)
                {
                    strsql = strsql + " and S_Size  = @Size ";
                }
                if (Branch.Length > 0)
                {
                    strsql = strsql + " and S_Godown  = @Branch ";
                }

                strsql = strsql + " group by S_ItemID )  B on A.IM_ItemId = B.S_ItemID " + Environment.NewLine;
                strsql = strsql + " left join " + Environment.NewLine;
                strsql = strsql + " (select sum(S_Qty) InQty,S_ItemID  from stock_master     " + Environment.NewLine;
                strsql = strsql + "  where  S_QtySign  = '+'  " + Environment.NewLine;
                strsql = strsql + " and S_ItemID   = " + ItemId + " ";
                if (ColorId.Length > 0)
                {
                    strsql = strsql + " and S_ColorIds  = @ColorId ";
                }
                if (Size.Length > 0)
                {
                    strsql = strsql + " and S_Size  = @Size ";
                }
                if (Branch.Length > 0)
                {
                    strsql = strsql + " and S_Godown  = @Branch ";
                }
                strsql = strsql + " group by S_ItemID )  C on A.IM_ItemId = C.S_ItemID " + Environment.NewLine;
                strsql = strsql + " order by A.IM_Itemname ";

                MySqlDataAdapter objEmpAdp = new MySqlDataAdapter(strsql, cn);
                objEmpAdp.SelectCommand.Parameters.AddWithValue("@ColorId", ColorId);
                objEmpAdp.SelectCommand.Parameters.AddWithValue("@Size", Size);
                objEmpAdp.SelectCommand.Parameters.AddWithValue("@Branch", Branch);
                objEmpAdp.Fill(dt);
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
      /// Computes the quantity of item AccId, optionally limited to batch BatchId, before SDate.
      /// The opening comes from IM_Opening of the items row whose IM_ItemId equals BatchId.
      /// Stock_master quantities dated strictly before SDate are then added for '+' rows and
      /// subtracted for '-' rows.
      /// </summary>
      public double GetOpeninItem_Pharma(long AccId, long BatchId, DateTime SDate)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                double result = 0;
                string strsql = "";
                string dtpToDate = "";

                string YearCode = objCmp.CurrentYear.Substring(0, 4);
                dtpToDate = YearCode + "-04-01";
                // This assignment replaces the 1 April date, so only SDate bounds the movements
                // and every earlier movement counts.
                dtpToDate = SDate.ToString("yyyy-MM-dd");
                strsql = "select IB_Opening,IM_Opening,IM_ItemId from (";
                // The opening row is looked up by BatchId. When no items row has that id, for
                // example with BatchId 0, there is no row and the opening is 0.
                strsql = strsql + " select * from items where IM_ItemId = " + BatchId;
                strsql = strsql + " ) A left join (select * from items_balance  ) B on  A.IM_ItemId = B.IB_AccId and B.IB_Year = @Year ";
                

                MySqlCommand dbCmd = new MySqlCommand(strsql, cn);
                dbCmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                MySqlDataReader dr = dbCmd.ExecuteReader();
                // Only the first row is read. A null IM_Opening becomes an empty string through
                // ToString and leaves the opening at 0.
                if (dr.HasRows)
                {
                    dr.Read();
                    result = 0;
                    if ((dr["IM_Opening"].ToString() != "") && (dr["IM_Opening"] != null))
                    {
                        result = Convert.ToDouble(dr["IM_Opening"]);
                    }
                    
                }
                dr.Close();

                strsql = "select sum(S_Qty)OpngQty,S_QtySign  from stock_master where S_ItemID = " + AccId;
                if (BatchId > 0)
                {
                    strsql = strsql + "  and S_ItemID2 = " + BatchId;
                }
                
                // The strict less-than excludes movements dated on SDate itself.
                strsql = strsql + " and  date(S_Date) < '" + dtpToDate + "' ";
                strsql = strsql +"  group by S_QtySign ";
                double DrAmt = 0;
                double CrAmt = 0;

                MySqlCommand dbCmd1 = new MySqlCommand(strsql, cn);
                MySqlDataReader dr1 = dbCmd1.ExecuteReader();
                if (dr1.HasRows)
                {
                    while (dr1.Read())
                    {
                        string strQtyext = "";
                        strQtyext = dr1["S_QtySign"].ToString();
                        // Rows with the '-' sign subtract and rows with any other sign add. For
                        // example, an opening of 50 with +30 and -20 gives 60.
                        if (strQtyext == "-")
                        {
                            DrAmt = Convert.ToDouble(dr1["OpngQty"].ToString());
                        }
                        else
                        {
                            CrAmt = CrAmt + Convert.ToDouble(dr1["OpngQty"].ToString());
                        }
                   }
                }

                dr1.Close();

                result = result + CrAmt - DrAmt;
                return result;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                return 0;
            }
        }
    }
}
