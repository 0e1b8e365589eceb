/*
 * Runs report queries against the MySQL ledger tables: agent sales and receipts, account and group
 * annexures, the balance-sheet closing, the case-wise stock summary, and an item-wise roll summary
 * that is saved rather than returned. Each public method takes a reader connection from objCmp
 * into the shared cn field, builds the SQL text with objCmp.CurrentYear as the year filter, and
 * binds user-supplied strings as @ parameters. Comma-separated id lists are expanded by
 * BuildInList, which must be given the same MySqlCommand that later runs the query. Results come
 * back as typed lists or a DataTable. On any exception a method fills LogMessage, shows it in a
 * message box, writes it to oGlobal.objLog and returns null, or 0 for the insert method.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Voucher.Defination;
using System.Data;
using LorraTor;
using ABM6_Reports.Defination;
using ABM6_Invoice.Defination;
using ABM6_Account.Defination;
using ABM6_Account;


namespace ABM6_Reports.DataLayer
{
    public partial class LedgerDL
    {
        /// <summary>
        /// Builds one Invoice per agent whose invoices fall in the date range: total billed, the
        /// agent's opening balance, total PYMT references and total SR references, each summed
        /// separately so the joins cannot multiply one another's rows.
        /// </summary>
        public List<Invoice> ReadAllLeder_Agency_Agent(long FilterId, string FromDate, string ToDate, String CityName)
        {
            try
            {
                cn = objCmp.ConnectForReader(1);
                List<Invoice> _List = new List<Invoice>();
                String strSql = "";

                // Subquery A sums IM_BillAmt per agent by joining each invoice to the agent's
                // account_master and account_detail rows, which also supply the name, opening
                // balance and city.
                strSql = " select * from  ";
                strSql += "  (select sum(IM_BillAmt) BillAmt,AM.AM_AccName AccName,AM.AM_Opening,AM.AM_AccId,IM.* ,AD.AD_city City";
                strSql += " from invoice_master IM , account_master AM , account_detail AD ";
                strSql += "  where   date(IM.IM_Date) BETWEEN   (@FromDate) AND  (@ToDate) ";
                // Invoices with prefix SR are kept out of BillAmt, and only invoices of the
                // company's current year are counted.
                strSql = strSql + "  and   IM.IM_Year = '" + objCmp.CurrentYear + "' and IM_Prefix != 'SR' ";
                strSql += " and IM.IM_AgentId = AM.AM_AccId  and AM.AM_AccId = AD.AD_AccId";
                // A FilterId of zero or less adds no agent condition, so every agent with invoices
                // in the range is returned.
                if (FilterId > 0)
                {
                    strSql = strSql + " and  IM.IM_AgentId = " + FilterId;
                }

                // An empty CityName skips the city condition; any other value limits rows to
                // accounts whose AD_City equals it.
                if (CityName != "")
                {
                    strSql = strSql + "  and AD.AD_City = @CityName  ";
                }
                // Grouping by agent turns the invoice rows into one row per agent, so BillAmt is
                // that agent's total for the range.
                strSql += "    group by IM.IM_AgentId ";
                strSql += " order by AccName) A ";

                // Subquery B sums PYMT reference amounts per agent over the same dates and year;
                // being a left join, agents with no payments still appear, with RcvdAmt NULL.
                strSql += " left join (select sum(R_Amt) RcvdAmt,R_AgentId,R_Type from reference  ";
                strSql += " where   date(R_Date) BETWEEN   (@FromDate) AND  (@ToDate) ";
                strSql = strSql + "and   R_Year = '" + objCmp.CurrentYear + "' ";
                strSql += " and  R_Type = 'PYMT'  ";
                strSql += "   group by R_AgentId,R_Type)  B on ";
                strSql += " A.IM_AgentId= B.R_AgentId ";

                // Subquery C does the same for SR references, giving SrAmt per agent.
                strSql += " left join (select sum(R_Amt) SrAmt,R_AgentId,R_Type from reference  ";
                strSql += " where   date(R_Date) BETWEEN   (@FromDate) AND  (@ToDate) ";
                strSql = strSql + "and   R_Year = '" + objCmp.CurrentYear + "' ";
                strSql += " and  R_Type = 'SR'  ";
                strSql += "   group by R_AgentId,R_Type)  C on ";
                strSql += " A.IM_AgentId= C.R_AgentId ";

                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                cmd.Parameters.AddWithValue("@FromDate", FromDate);
                cmd.Parameters.AddWithValue("@ToDate", ToDate);
                cmd.Parameters.AddWithValue("@CityName", CityName);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    Invoice voObj = new Invoice();

                    if ((dr["AccName"] != null) && (dr["AccName"].ToString() != ""))
                        voObj.SuppName = dr["AccName"].ToString();
                    if ((dr["BillAmt"] != null) && (dr["BillAmt"].ToString() != ""))
                        voObj.BillAmt__IM_BillAmt = Convert.ToDouble(dr["BillAmt"].ToString());
                    // The agent's opening balance is carried in Chrg1Amt__IM_Chrg1Amt.
                    if ((dr["AM_Opening"] != null) && (dr["AM_Opening"].ToString() != ""))
                    voObj.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dr["AM_Opening"].ToString());

                    // An agent with no PYMT rows gets NULL here from the left join, so
                    // ReceivedAmount keeps its initial value.
                    if ((dr["RcvdAmt"] != null) && (dr["RcvdAmt"].ToString() != ""))
                        voObj.ReceivedAmount = Convert.ToDouble(dr["RcvdAmt"].ToString());

                    if ((dr["SRAmt"] != null) && (dr["SRAmt"].ToString() != ""))
                        voObj.SRAmt = Convert.ToDouble(dr["SRAmt"].ToString());

                    voObj.City= dr["City"].ToString();


                    _List.Add(voObj);
                }
                dr.Close();
                return _List;
            }
            catch (Exception Ex)
            {
                // Any failure, including a bad date string or a lost connection, is shown to the
                // user and logged, and the caller receives null rather than a partial list.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Returns active, non-deleted accounts with their current-year closing balance and parent
        /// group name as a DataTable, optionally narrowed by account type, group list and non-zero
        /// closing.
        /// </summary>
        public DataTable ReadAllAccount_Annexures(String AccType, string GrpNo, Boolean Flag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand();
                String strSql = "";
                // Debit and Credit are both aliases of AB_Closing, so each row carries the same
                // amount in both columns, and AB_ClosingSign is the only column that tells which
                // side it belongs to.
                strSql = " select M.*,B.AB_ClosingSign,B.AB_Closing Debit,B.AB_Closing Credit,G.AM_AccName GroupName ";
                strSql += "  from account_master M,account_balance B,account_master G ";
                // account_master is joined to itself: M is the account and G is the row whose
                // AM_AccId equals M.AM_GrpNo, supplying GroupName.
                strSql += " where M.AM_GrpNo = G.AM_AccId and  M.AM_AccId = B.AB_AccId and M.AM_Flag='A'   and M.AM_DeleteFlag != 'T'  ";

                if (AccType != "")
                {strSql = strSql + " and M.AM_AccType=@AccType";}

                // GrpNo is a comma list; for example "3,7" becomes "in ( @GrpNo_0,@GrpNo_1)", with
                // each value bound as its own parameter on cmd.
                if (GrpNo.Length > 0)
                { strSql = strSql + " and M.AM_GrpNo in ( " + BuildInList(cmd, "GrpNo", GrpNo) + ") "; }

                // With Flag false only accounts whose closing is above zero are returned; with
                // Flag true zero-balance accounts are included.
                if (Flag != true)
                {strSql += " and B.AB_Closing  > 0";}

                   

                strSql = strSql + " and B.AB_Year = '" + objCmp.CurrentYear + "' Order By GroupName,M.AM_AccName";
                cmd.CommandText = strSql;
                cmd.Connection = cn;
                // The adapter is built on cmd, so the GrpNo parameters that BuildInList already
                // added travel with it alongside @AccType.
                MySqlDataAdapter da = new MySqlDataAdapter(cmd);
                da.SelectCommand.Parameters.AddWithValue("@AccType", AccType);
                DataTable dt = new DataTable();
                da.Fill(dt);

                cn.Close();
                return dt;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }


        /// <summary>
        /// Returns every non-deleted group row (AM_Flag 'G') that has a parent, with its parent's
        /// name as GroupName and the parent's own AM_GrpNo as GrpNo.
        /// </summary>
        public DataTable ReadAllGroup_Annexures()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                String strSql = "";
                strSql = " select * from ( ";
                strSql += "  select M.* ,G.AM_AccName GroupName,G.AM_GrpNo GrpNo from account_master M,account_master G ";
                strSql += " where M.AM_GrpNo = G.AM_AccId   and M.AM_Flag='G'    and M.AM_DeleteFlag != 'T'  and M.AM_GrpNo > 0) ";
                // The left join looks up the account whose id equals that grandparent number and
                // exposes its name as PrimaryGroup; when no account has that id, PrimaryGroup is
                // NULL but the group row is kept.
                strSql += " A left join (select AM_AccName PrimaryGroup ,AM_AccId from account_master ) B on A.GrpNo = B.AM_AccId ";


                MySqlDataAdapter da = new MySqlDataAdapter(strSql, cn);
                DataTable dt = new DataTable();
                da.Fill(dt);

                cn.Close();
                return dt;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// For each item in StrItemId, counts cleared and total inward purchase rolls and sums
        /// uncleared inward quantity, then saves one RptItemLedger row per item tagged with this
        /// machine's MacId; returns 1 on success and 0 on failure.
        /// </summary>
        public int Insert_Into_RptLedger_ItemWiseSummary( string StrItemId, Boolean Rate, string FromDate, string ToDate, string CompanyId, string RollNo, string Category, double Qty, long SuppId)
        {
            try
            {
                cn = objCmp.ConnectForReader(1);
                MySqlCommand cmd = new MySqlCommand();
                // The company list is expanded once, so the three stock subqueries reuse the same
                // @CompanyId_n placeholders instead of adding the same parameter names to cmd
                // again.
                string CompanyList = CompanyId != "" ? BuildInList(cmd, "CompanyId", CompanyId) : "";
                String strSql = "";
                strSql = "";

                strSql = "  Select * from (SELECT I.IM_ItemId,I.IM_ItemName,IM_PRate1 FROM ITEMS I    ";
                // Subquery A lists the chosen items; because every other subquery is left-joined
                // to it, each listed item yields a row even with no stock movement.
                strSql = strSql + "  where I.IM_ItemId  in(" + BuildInList(cmd, "ItemId", StrItemId) + ") ";
                strSql += "  ORDER BY I.IM_ItemName) A LEFT JOIN ";
                // Subquery B counts inward purchase rolls (voucher P, sign +) marked cleared 'T'
                // within the dates and optional company, supplier, roll and category filters.
                strSql += "  (SELECT COUNT(S_ROLLNO) ClearRoll,S_ItemId FROM stock_master where   S_vouchertype = 'P'     and  S_QtySign = '+'    ";
                strSql = strSql + " and  date(S_Date) BETWEEN   (@FromDate) AND  (@ToDate) ";
                if (CompanyId != "")
                {
                    strSql = strSql + " and S_SalesAccId in (" + CompanyList + ") ";
                }
                if (SuppId > 0)
                {
                    strSql = strSql + "  and S_AccId  = '" + SuppId + "' ";
                }
                if (RollNo != "")
                {
                    strSql = strSql + "  AND S_Rollno= @RollNo ";
                }
                if (Category != "")
                {
                    strSql = strSql + "  AND S_Category= @Category ";
                }

                strSql += " and  S_Cleared= 'T' group by S_ITEMID)B  ON A.IM_ItemId = B.S_ItemId  "; 
                strSql += "  LEFT JOIN  ";

                // Subquery C applies the same filters without the cleared test, giving the total
                // rolls per item.
                strSql += " (SELECT COUNT(S_ROLLNO) TotalRoll,S_ItemId FROM stock_master where   S_vouchertype = 'P'     and  S_QtySign = '+'    ";
                strSql = strSql + " and  date(S_Date) BETWEEN   (@FromDate) AND  (@ToDate) ";
                if (CompanyId != "")
                {
                    strSql = strSql + " and S_SalesAccId in (" + CompanyList + ") ";
                }
                if (SuppId > 0)
                {
                    strSql = strSql + "  and S_AccId  = '" + SuppId + "' ";
                }
                if (RollNo != "")
                {
                    strSql = strSql + "  AND S_Rollno= @RollNo ";
                }
                if (Category != "")
                {
                    strSql = strSql + "  AND S_Category= @Category ";
                }
                strSql += "  group by S_ITEMID)C ON A.IM_ItemId = C.S_ItemId  "; 
                // Subquery D sums the quantity of inward purchase rows still marked uncleared 'F',
                // giving the pending quantity.
                strSql += "  LEFT JOIN   (SELECT sum(S_Qty) PendingQty,S_ItemId FROM stock_master where   S_vouchertype = 'P'     ";
                strSql = strSql + " and  date(S_Date) BETWEEN   (@FromDate) AND  (@ToDate) ";
                if (CompanyId != "")
                {
                    strSql = strSql + " and S_SalesAccId in (" + CompanyList + ") ";
                }
                if (SuppId > 0)
                {
                    strSql = strSql + "  and S_AccId  = '" + SuppId + "' ";
                }
                if (RollNo != "")
                {
                    strSql = strSql + "  AND S_Rollno= @RollNo ";
                }
                if (Category != "")
                {
                    strSql = strSql + "  AND S_Category= @Category ";
                }
                strSql += " and  S_QtySign = '+'     and  S_Cleared= 'F' group by S_ITEMID)D  ON A.IM_ItemId = D.S_ItemId    ";

                cmd.CommandText = strSql;
                cmd.Connection = cn;
                cmd.Parameters.AddWithValue("@FromDate", FromDate);
                cmd.Parameters.AddWithValue("@ToDate", ToDate);
                cmd.Parameters.AddWithValue("@RollNo", RollNo);
                cmd.Parameters.AddWithValue("@Category", Category);
                MySqlDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    RptItemLedger voObj = new RptItemLedger();
                    // The report row's id is the item id, so an item appears at most once in a
                    // run.
                    voObj.Id__L_Id = long.Parse(dr["Im_ItemId"].ToString());

                    voObj.MacId__L_MacId = oGlobal.MacId;
                    voObj.ItemName__L_ItemName = dr["IM_ItemName"].ToString();

                    if ((dr["ClearRoll"] != null) && (dr["ClearRoll"].ToString() != ""))
                        voObj.PTS__L_PTS = Convert.ToDouble(dr["ClearRoll"].ToString());
                    if ((dr["TotalRoll"] != null) && (dr["TotalRoll"].ToString() != ""))
                        voObj.MRP__L_MRP = Convert.ToDouble(dr["TotalRoll"].ToString());
                    if ((dr["PendingQty"] != null) && (dr["PendingQty"].ToString() != ""))
                    voObj.InwordQty__L_InwordQty = Convert.ToDouble(dr["PendingQty"].ToString());

                    // PTR holds the uncleared roll count: with 10 total rolls (MRP) and 4 cleared
                    // (PTS), PTR is 10 - 4 = 6.
                    voObj.PTR__L_PTR = voObj.MRP__L_MRP - voObj.PTS__L_PTS;

                    if (Rate != true)
                    {
                        voObj.PRate__L_PRate = Convert.ToDouble(dr["IM_PRate1"].ToString());
                    }
                    else
                    {
                        voObj.PRate__L_PRate = 0;
                    }

                    voObj.BalQty__L_BalQty = "0";
                    voObj.SaveFlag = "New";
                    // Each row is marked New and passed to ObjAmiDL.Save as an AmiData while the
                    // reader is still open; rows already saved are not undone here if a later row
                    // fails.
                    AmiData dvObj = new AmiData();
                    dvObj = voObj;
                    ObjAmiDL.Save(dvObj);
                }
                cn.Close();
                return 1;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }


        /// <summary>
        /// Builds the balance-sheet lines: for each enabled setting_finalacc row, in T_BLSeq order,
        /// it loads the group's accounts with their current-year closing and totals them into
        /// debit, credit and overall amounts.
        /// </summary>
        public List<SettingFA> ReadClosing_BalanceSheetNew(string Strdate, string EndDate)
        {
            try
            {
                List<SettingFA> _List = new List<SettingFA>();
                cn = objCmp.ConnectForReader(0);


                String strSql = "";
                strSql = "select * from setting_finalacc where T_blFlag= true  order by T_BLSeq ";

                MySqlCommand cmdsettings = new MySqlCommand(strSql, cn);
                MySqlDataReader drsettings = cmdsettings.ExecuteReader();
                while (drsettings.Read())
                {
                    SettingFA SubObj = new SettingFA();
                    double amount = 0;

                    SubObj.GrpDisplayName__T_GrpDisplayName = drsettings["T_GrpDisplayName"].ToString();
                    SubObj.GrpId__T_GrpId = Convert.ToInt64(drsettings["T_GrpId"].ToString());
                    SubObj.Type__T_Type = drsettings["T_Type"].ToString();
                    SubObj.Level__T_Level = int.Parse(drsettings["T_Level"].ToString());

                    // Account rows are read through the connection from ConnectForReader(1) rather
                    // than the one drsettings is still reading, since a MySQL connection allows
                    // one open reader at a time.
                    cn = objCmp.ConnectForReader(1);

                    strSql = "select * from (";
                    // Accounts are picked by the setting's group id; the profit-and-loss account
                    // (oGlobal.PLAccountId) and deleted accounts are left out.
                    strSql = strSql + "Select * from account_master where AM_GrpNo = " + SubObj.GrpId__T_GrpId + "  and AM_AccId != " + oGlobal.PLAccountId + "  and AM_DeleteFlag != 'T' order by AM_AccName";
                    strSql = strSql + " ) A  join  (select * from account_balance ) B on A.AM_AccId = B.AB_AccId and B.AB_Year = '" + objCmp.CurrentYear + "'  order by A.AM_AccName";
                    MySqlCommand cmd = new MySqlCommand(strSql, cn);
                    MySqlDataReader dr = cmd.ExecuteReader();
                    

                    while (dr.Read())
                    {
                        Account voObj = new Account();
                        string OpeningSignDR = "";
                        double OpeningDR = 0;

                        voObj.Id__AM_AccId = Convert.ToInt64(dr["AM_AccID"].ToString());
                        voObj.Name__AM_AccName = dr["Am_AccName"].ToString();
                        if ((dr["AB_Closing"] != null) && (dr["AB_Closing"].ToString() != ""))
                            voObj.Opening__AM_Opening = Convert.ToDouble(dr["AB_Closing"].ToString());
                        if ((dr["AB_ClosingSign"] != null) && (dr["AB_ClosingSign"].ToString() != ""))
                            voObj.OpeningSign__AM_OpeningSign = dr["AB_ClosingSign"].ToString();
                        else
                            voObj.OpeningSign__AM_OpeningSign = "";

                        if (oGlobal.GrpStock == SubObj.GrpId__T_GrpId)
                        {
                            if ((dr["AB_Closing"] != null) && (dr["AB_Closing"].ToString() != ""))
                                voObj.Opening__AM_Opening = Convert.ToDouble(dr["AB_Closing"].ToString());
                            if ((dr["AB_ClosingSign"] != null) && (dr["AB_ClosingSign"].ToString() != ""))
                                voObj.OpeningSign__AM_OpeningSign = dr["AB_ClosingSign"].ToString();

                        }


                        OpeningSignDR = voObj.OpeningSign__AM_OpeningSign;
                        OpeningDR = voObj.Opening__AM_Opening;


                        // A sign of "D" adds to DebitAmt; any other sign, including an empty one,
                        // adds to CreditAmt.
                        if (OpeningSignDR == "D")
                        {
                            SubObj.DebitAmt = SubObj.DebitAmt + OpeningDR;
                        }
                        else
                        {
                            SubObj.CreditAmt = SubObj.CreditAmt + OpeningDR;
                        }

                        // Amount adds closings without regard to sign: accounts of 500 D and 200 C
                        // give DebitAmt 500, CreditAmt 200 and Amount 700.
                        amount += OpeningDR;
                        SubObj.Amount = amount;
                        SubObj.Account.Add(voObj);

                    }
                    dr.Close();
                    _List.Add(SubObj);
                }

                drsettings.Close();

                return _List;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }

        /// <summary>
        /// Lists inward stock per item, case (roll), cut (category) and godown with its total
        /// outward quantity, optionally keeping only fully cleared or only open cases.
        /// </summary>
        public List<StockMaster> ReadAll_StockSummaryCaseNo(string StrDate, string EndDate, long SuppId, long GrpNo, long ItemId, string CutNo, string Godown, string CaseNo,string ClearFlag)
        {
            try
            {
                List<StockMaster> _List = new List<StockMaster>();

                cn = objCmp.ConnectForReader(0);

                string strsql = "";
                strsql += " select * from  ";
                strsql += " (select S.*,sum(S_Qty) InWard,I.IM_ItemName ItemName,G.IM_ItemName BrandName,AM.AM_AccName SuppName ";
                strsql += " from stock_master S,items I,account_master AM,items G ";
                strsql += " where S.S_QtySign = '+' and  AM.AM_AccId = S.S_AccId ";
                strsql += " and I.IM_ItemId = S.S_ItemId and G.IM_ItemId = S.S_ItemId2   ";
                if (GrpNo > 0)
                {
                    strsql += "  and S.S_ItemId2=" + GrpNo;
                }

                if (ItemId > 0)
                {
                    strsql += "  and S.S_ItemId=" + ItemId;
                }
                if (SuppId > 0)
                {
                    strsql += "  and S.S_AccId=" + SuppId;
                }
                if (CutNo != "")
                {
                    strsql = strsql + " and S.S_Category  = @CutNo";
                }

                if (Godown != "")
                {
                    strsql = strsql + " and S.S_Godown  = @Godown";
                }

                if (CaseNo != "")
                {
                    strsql = strsql + " and S.S_Rollno  = @CaseNo";
                }


                // When both dates are given the date range is always applied, and the current-year
                // filter is added only if the whole range lies inside the company's FromDate to
                // ToDate; unparsable dates end in the catch.
                if ((StrDate != "") && (EndDate != ""))
                {
                    if ((LorraTor.Company.FromDate <= Convert.ToDateTime(StrDate)) && (Convert.ToDateTime(EndDate) <= LorraTor.Company.ToDate))
                    { strsql = strsql + " And S_Year = '" + objCmp.CurrentYear + "' "; }
                    strsql = strsql + " and  date(S.S_Date) BETWEEN     (@StrDate) AND  (@EndDate) ";
                }

                // Grouping by item, roll, category and godown gives one inward total per case; the
                // other S.* columns come from one of that group's rows.
                strsql += "  Group by S.S_ItemId,S.S_RollNo,S.S_Category,S.S_GodOwn ORDER BY ItemName,S.S_RollNo) A ";
                strsql += " left join ";
                // Outward totals in B carry no date, year or other filter, so OutQty counts every
                // issue of the case; the join on all four keys pairs it with the matching inward
                // group.
                strsql += " (select sum(S_Qty) OutWard,S.S_ItemId,S.S_RollNo,S.S_Category,S.S_GodOwn ";
                strsql += " from stock_master S ";
                strsql += " where S.S_QtySign = '-'  Group by  ";
                strsql += " S.S_ItemId,S.S_RollNo,S.S_Category,S.S_GodOwn) B ";
                strsql += " on B.S_ItemId = A.S_ItemId and A.S_RollNo = B.S_RollNo  ";
                strsql += " and  A.S_Category =B.S_Category and A.S_GodOwn = B.S_GodOwn ";

                MySqlCommand cmd = new MySqlCommand(strsql, cn);
                cmd.Parameters.AddWithValue("@CutNo", CutNo);
                cmd.Parameters.AddWithValue("@Godown", Godown);
                cmd.Parameters.AddWithValue("@CaseNo", CaseNo);
                cmd.Parameters.AddWithValue("@StrDate", StrDate);
                cmd.Parameters.AddWithValue("@EndDate", EndDate);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    StockMaster voObj = new StockMaster(objCmp, oGlobal);

                    voObj.Id__S_Id = Convert.ToInt64(dr["S_Id"].ToString());

                    if ((dr["S_Date"] != null) && (dr["S_Date"].ToString() != ""))
                        voObj.Date__S_Date = Convert.ToDateTime(dr["S_Date"].ToString());

                    voObj.VoucherType__S_VoucherType = dr["S_VoucherType"].ToString();
                    voObj.BillNo__S_BillNo = dr["S_BillNo"].ToString();
                    voObj.Category__S_Category = dr["S_Category"].ToString();
                    voObj.RollNo__S_RollNo = dr["S_RollNo"].ToString();
                    voObj.Godown__S_Godown = dr["S_Godown"].ToString();
                    voObj.ItemId__S_ItemId = (long)Convert.ToInt32(dr["S_ItemId"].ToString());
                    voObj.ItemId2__S_ItemId2 = (long)Convert.ToInt32(dr["S_ItemId2"].ToString());
                    voObj.AccId__S_AccId = (long)Convert.ToInt32(dr["S_AccId"].ToString());

                    if ((dr["ItemName"] != null) && (dr["ItemName"].ToString() != ""))
                    voObj.ItemName = dr["ItemName"].ToString();

                    if ((dr["BrandName"] != null) && (dr["BrandName"].ToString() != ""))
                    voObj.Extra1__S_Extra1 = dr["BrandName"].ToString();

                    if ((dr["InWard"] != null) && (dr["InWard"].ToString() != ""))
                    voObj.InQty = Convert.ToDouble(dr["InWard"].ToString());

                    if ((dr["OutWard"] != null) && (dr["OutWard"].ToString() != ""))
                    voObj.OutQty = Convert.ToDouble(dr["OutWard"].ToString());

                    if ((dr["SuppName"] != null) && (dr["SuppName"].ToString() != ""))
                    voObj.AccName = dr["SuppName"].ToString();

                    // ClearFlag "T" keeps cases whose inward equals outward (100 in, 100 out), "F"
                    // keeps those that differ (100 in, 60 out), and any other value keeps every
                    // row.
                    if (ClearFlag == "T")
                    {
                        if (voObj.InQty == voObj.OutQty)
                        {
                            _List.Add(voObj);
                        }
                    }
                    else if (ClearFlag == "F")
                    {
                        if (voObj.InQty != voObj.OutQty)
                        {
                            _List.Add(voObj);
                        }
                    }
                    else
                    { _List.Add(voObj); }
                }
                dr.Close();
                return _List;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Turns a comma list into numbered parameters on cmd and returns their comma-joined names
        /// for an IN clause; the name prefix keeps different lists on one command apart.
        /// </summary>
        private static string BuildInList(MySqlCommand cmd, string name, string values)
        {
            List<string> names = new List<string>();
            string[] parts = values.Split(',');
            for (int i = 0; i < parts.Length; i++)
            {
                string pName = "@" + name + "_" + i;
                // Each value is trimmed of spaces, then of surrounding quotes, then of spaces
                // again, so " '5' , 8" binds "5" and "8" as @ItemId_0 and @ItemId_1; an empty list
                // still yields one parameter holding "".
                cmd.Parameters.AddWithValue(pName, parts[i].Trim().Trim('\'', '"').Trim());
                names.Add(pName);
            }
            return string.Join(",", names);
        }
    }
}
