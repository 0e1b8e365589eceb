/*
 * Reads account records from a MySQL database, for one account or a list of accounts, into either
 * an Account object or a DataTable the caller supplies. Each method gets a connection from
 * objCmp.ConnectForReader and stores it in the shared cn field. It then builds a SQL string and
 * runs it through a MySqlDataReader or fills the table with a MySqlDataAdapter. Queries that
 * depend on the year bind objCmp.CurrentYear to @Year. On any exception every method builds the
 * same LogMessage text, shows it in a message box and writes it to oGlobal.objLog; methods with a
 * return value then return null, and the void ones simply return.
 */
using System;
using System.Data;
using System.Linq;
using LorraTor;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Reflection;
namespace ABM6_Account.DataLayer
{
    public partial class AccountDL
    {
        /// <summary>
        /// Returns a new Account where only the AccDetails address fields are set, taken from
        /// account_detail for AccId. If no row matches, the loop never runs and the Account keeps
        /// whatever its constructor sets. If several rows match, the last one wins, because each
        /// pass overwrites the same fields.
        /// </summary>
        public Account Read_Detail_of_Account(long AccId)
        {
            try
            {
                // cn is a shared field, so this call replaces any connection an earlier method
                // left in it.
                cn = objCmp.ConnectForReader(1);
                string strsql = "";
               strsql += " select AD_Address1,AD_Address2,AD_Address3,AD_Area,AD_City ,";
              strsql += " AD_City,AD_Pin,AD_State,AD_PrintingAddress";
                strsql += " from  account_detail where AD_AccId = " + AccId + System.Environment.NewLine + "";
                MySqlCommand command = new MySqlCommand(strsql, cn);
                MySqlDataReader dr = command.ExecuteReader();
                Account dt = new Account();
                while (dr.Read())
                {
                    dt.AccDetails.Address1__AD_Address1 = dr["AD_Address1"].ToString();
                    dt.AccDetails.Address2__AD_Address2 = dr["AD_Address2"].ToString();
                    dt.AccDetails.Address3__AD_Address3 = dr["AD_Address3"].ToString();
                    dt.AccDetails.Area__AD_Area = dr["AD_Area"].ToString();
                    dt.AccDetails.City__AD_City = dr["AD_City"].ToString();
                    dt.AccDetails.PinCode__AD_Pin = dr["AD_Pin"].ToString();
                    dt.AccDetails.State__AD_State = dr["AD_State"].ToString();
                    dt.AccDetails.PrintingAddress__AD_PrintingAddress = dr["AD_PrintingAddress"].ToString();
                }
                dr.Close();
                return dt;
            }
            catch (Exception exc)
            {
                // The text looks like "Err ~ AccountDL ~  Read_Detail_of_Account()  :   <message>
                // Source : <source>". GetType() gives the runtime type, so a derived class would
                // show its own name.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // A null result means the call failed. An account with no detail row still comes
                // back as a non-null Account, so callers must tell the two apart.
                return null;
            }
        }

        public string get_Email(string StrIds)
        {
            try
            {
                string strEmail = "";
                cn = objCmp.ConnectForReader(1);
                string SqlStr = "";
                SqlStr += " select   AD_Email" + System.Environment.NewLine + "";
                SqlStr += " from  account_detail AD  " + System.Environment.NewLine + "";
                MySqlCommand command = new MySqlCommand();
                // A null StrIds throws here and an empty one splits into one empty element that
                // long.Parse rejects. In either case the catch returns null, and any id that is
                // not a number does the same.
                string[] ids = StrIds.Split(',');
                string[] paramNames = new string[ids.Length];
                for (int i = 0; i < ids.Length; i++)
                {
                    paramNames[i] = "@Id" + i;
                    // The trims run in order: outer whitespace, then quote marks, then whitespace
                    // that sat inside the quotes. For example, " ' 7 ' " becomes "' 7 '", then " 7
                    // ", then "7".
                    command.Parameters.AddWithValue(paramNames[i], long.Parse(ids[i].Trim().Trim('\'').Trim()));
                }
                // The placeholder list is added only after the loop, because how many placeholders
                // are needed is known only once the input is split.
                SqlStr += " where AD.AD_AccId in (" + string.Join(",", paramNames) + ")" + System.Environment.NewLine + "";
                // The command was created empty, so its text and connection are set here, after
                // the parameters.
                command.CommandText = SqlStr;
                command.Connection = cn;
                MySqlDataReader dr = command.ExecuteReader();
              
                while (dr.Read())
                {
                    // Each non-empty address is appended, separated by commas.
                    string email = dr["AD_Email"].ToString();
                    // A NULL column also gives an empty string, because DBNull.ToString() returns
                    // String.Empty, so NULL emails are skipped too. The query has no ORDER BY, so
                    // the joined emails come in whatever order the server returns them.
                    if (email != "")
                        strEmail += (strEmail == "" ? "" : ",") + email;
                }
                dr.Close();

                // The result is an empty string, not null, when every matching row has an empty
                // email or no row matches.
                return strEmail;
            }
            catch (Exception exc)
            {

                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }


        /// <summary>
        /// Joins account_detail to account_master on the account id and fills the alias plus the
        /// address and bank fields. An account missing either its master row or its detail row
        /// yields no rows, and then a default Account is returned. If several rows come back, the
        /// last one wins.
        /// </summary>
        public Account Read_Master_Detail_of_Account(long AccId)
        {
            try
            {
                cn = objCmp.ConnectForReader(1);
                string strsql = "";
                strsql += " select AM_AccAlias,AD_Address1,AD_Address2,AD_Address3,AD_Area, AD_BankName ,AD_BankACnum," + System.Environment.NewLine + "";
                strsql += " AD_BranchName,AD_IFCSCode,AD_City,AD_Pin,AD_State,AD_PrintingAddress" + System.Environment.NewLine + "";
                // The comma join, together with the where condition on the next line, acts as an
                // inner join.
                strsql += " from  account_detail AD ,account_master AM " + System.Environment.NewLine + "";
                strsql += " where AD.AD_AccId= AM.AM_AccId " + System.Environment.NewLine + "";

                strsql += " and AD.AD_AccId = " + AccId + System.Environment.NewLine + "";
                MySqlCommand command = new MySqlCommand(strsql, cn);
                MySqlDataReader dr = command.ExecuteReader();
                Account dt = new Account();
                while (dr.Read())
                {
                    dt.DisplayName__AM_AccAlias = dr["AM_AccAlias"].ToString();
                    dt.AccDetails.Address1__AD_Address1 = dr["AD_Address1"].ToString();
                    dt.AccDetails.Address2__AD_Address2 = dr["AD_Address2"].ToString();
                    dt.AccDetails.Address3__AD_Address3 = dr["AD_Address3"].ToString();
                    dt.AccDetails.Area__AD_Area = dr["AD_Area"].ToString();
                    dt.AccDetails.City__AD_City = dr["AD_City"].ToString();
                    dt.AccDetails.PinCode__AD_Pin = dr["AD_Pin"].ToString();
                    dt.AccDetails.State__AD_State = dr["AD_State"].ToString();
                    dt.AccDetails.BankAcNum__AD_BankACnum = dr["AD_BankACnum"].ToString();
                    dt.AccDetails.BankName__AD_BankName = dr["AD_BankName"].ToString();
                    dt.AccDetails.BranchName__AD_BranchName = dr["AD_BranchName"].ToString();
                    dt.AccDetails.IFCSCode__AD_IFCSCode = dr["AD_IFCSCode"].ToString();
                    dt.AccDetails.PrintingAddress__AD_PrintingAddress = dr["AD_PrintingAddress"].ToString();
                }
                dr.Close();
                 return dt;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source ;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Fills dt with one account's agent, transport, contact, credit limit, city and party id,
        /// plus the agent's name as SubAgent and the account's account_balance columns for the
        /// current year. The inner match on AM2 drops the account when AD_AgentId1 has no master
        /// row. The left join keeps the account, with null balance columns, when it has no balance
        /// row for the year.
        /// </summary>
        public void ReadAccountOnChangeAccount(long AccId, ref DataTable dt, string strtype)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string strsql = "select A.*,B.* from (" + System.Environment.NewLine + "";
                strsql += "  select AD.AD_AccId , AD.AD_AgentId1, AD.AD_Transport, AD.AD_CtPerson1, AD.AD_CreditLimit, AD.AD_City, AD.AD_PartyId, AM2.AM_AccName SubAgent " + System.Environment.NewLine + "";
                strsql += "  from  account_detail AD   ,account_master AM2   " + System.Environment.NewLine + "";
                strsql += "  where AM2.AM_AccId = AD.AD_AgentId1 " + System.Environment.NewLine + "";
                strsql += "  and AD.AD_AccId='" + AccId + " ' " + System.Environment.NewLine + "";
                strsql += "  ) A  " + System.Environment.NewLine + "";
                // Only the year is bound as a parameter; the account id is written into the SQL
                // text.
                strsql += " left join  (select * from account_balance where AB_Year = @Year ) B " + System.Environment.NewLine + "";
                strsql += "  on A.AD_AccId = B.AB_AccId " + System.Environment.NewLine + "";
                MySqlDataAdapter dataAdapt = new MySqlDataAdapter(strsql, cn);
                dataAdapt.SelectCommand.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                // Fill adds rows to whatever dt already holds, so a caller that reuses the table
                // should clear it first.
                dataAdapt.Fill(dt);
                cn.Close();

            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Fills dt with one account's full detail and master columns. It adds named lookups for
        /// group, sub-agent, rate list and transport, the sub-agent's commission as AComm, and the
        /// account's current-year balance. It also adds salesamt, the current-year sum of V_Amt
        /// over vouchers whose V_EntryType equals strtype. Every join inside A is an inner join, so
        /// a missing group, agent, rate list, transport or agent detail row removes the account
        /// entirely.
        /// </summary>
        public void ReadAccountNew_salesamt_DataTable(long AccId, ref DataTable dt, string strtype)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                // ifnull turns the null from the left join into 0. For example, an account with no
                // vouchers of type strtype this year gets salesamt 0 rather than null.
                string strsql = "select A.*,B.*,ifnull(C.salesamt,0) salesamt from (" + System.Environment.NewLine + "";
                strsql += "  select AD.*,  AM.*,AM1.AM_AccName GrpName,AM2.AM_AccName SubAgent,R.AM_AccName RateList ,T.AM_AccName TransportName ,ADA.AD_Comm AComm " + System.Environment.NewLine + "";
                strsql += "  from  account_detail AD ,account_master AM ,account_master AM1 ,account_master AM2 ,account_master R,account_master T,account_detail ADA  " + System.Environment.NewLine + "";
                strsql += "  where AM2.AM_AccId = AD.AD_AgentId1 and  AM.AM_GrpNo = AM1.Am_AccId and AM.AM_AccId=AD.AD_AccId " + System.Environment.NewLine + "";
                // ADA is the agent's own detail row, reached through AM2, and it is what supplies
                // AComm.
                strsql += "  and R.AM_AccId=AD.AD_RateListId and T.AM_AccId = AD.AD_TransportId and AM2.AM_AccId = ADA.AD_AccId" + System.Environment.NewLine + "";
                strsql += "  and AM.AM_AccId='" + AccId + " ' " + System.Environment.NewLine + "";
                strsql += "  ) A  " + System.Environment.NewLine + "";
                strsql += " left join  (select * from account_balance where AB_Year = @Year ) B " + System.Environment.NewLine + "";
                strsql += "  on A.AM_AccId = B.AB_AccId " + System.Environment.NewLine + "";
                // Vouchers are summed per account before the join, so each account meets one
                // salesamt row rather than one row per voucher, and its balance columns are not
                // repeated.
                strsql += " left join  (select sum(V_Amt)  salesamt,V_AccId from vouchers where V_EntryType = @EntryType  and V_Year = @Year group by V_AccId  ) C " + System.Environment.NewLine + "";
                strsql += "  on A.AM_AccId = C.V_AccId " + System.Environment.NewLine + "";
                strsql += "  order by A.AM_AccName " + System.Environment.NewLine + "";
                MySqlDataAdapter dataAdapt = new MySqlDataAdapter(strsql, cn);
                dataAdapt.SelectCommand.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                dataAdapt.SelectCommand.Parameters.AddWithValue("@EntryType", strtype);
                dataAdapt.Fill(dt);
                cn.Close();

            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Fills dt with every detail and master column, ordered by account name, for accounts that
        /// have both rows. strtype plays no part in the query.
        /// </summary>
        public void ReadAccountNew_AccountDetail_DataTable(long AccId, ref DataTable dt, string strtype)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                string strsql = @" " + Environment.NewLine + @"  select AD.*,  AM.*  " + Environment.NewLine + @"  from  account_detail AD ,account_master AM   " + Environment.NewLine + @"  where  AM.AM_AccId=AD.AD_AccId " + Environment.NewLine + @"";
                // An AccId of 25 limits the result to that one account. An AccId of zero or below
                // adds no filter, so every account is returned.
                if (AccId > 0)
                    strsql += @"  and  AM.AM_AccId = " + AccId + @" " + Environment.NewLine + @"";

                strsql += @"  order by AM.AM_AccName " + Environment.NewLine + @"";
                MySqlDataAdapter dataAdapt = new MySqlDataAdapter(strsql, cn);
                dataAdapt.Fill(dt);
                cn.Close();

            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Fills dt with a single row whose salesamt is the sum of IM_BillAmt over current-year
        /// invoices that have both CustId and SuppId. SUM over no rows gives NULL, so the row holds
        /// DBNull when no invoice qualifies, and callers must check for it.
        /// </summary>
        public void ReadAccountNew_Agencysalesamt_DataTable(long CustId,long SuppId,ref DataTable dt)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                string strsql = " select sum(IM_BillAmt)  salesamt from invoice_master ";
                // Invoices with prefix SR or AC, or with suffix SR, are left out. A NULL suffix or
                // prefix also fails these tests, because a comparison with NULL is never true.
                strsql+="  where IM_Prefix not in ('SR','AC') and IM_Suffix != 'SR'  and IM_Year = @Year  ";
                strsql += " and  IM_CustId   = " + CustId + "  and IM_SuppId = " + SuppId + " ";
                MySqlDataAdapter dataAdapt = new MySqlDataAdapter(strsql, cn);
                dataAdapt.SelectCommand.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                dataAdapt.Fill(dt);
                cn.Close();
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Fills dt with one account's detail and master columns plus the agent's name as SubAgent.
        /// It returns no balance or sales figures. An account whose AD_AgentId1 matches no master
        /// row is left out.
        /// </summary>
        public void ReadAccountNew_salesamt_DataTable_retali(long AccId, ref DataTable dt, string strtype)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                string strsql = " ";
                strsql += "  select AD.*,  AM.*,AM2.AM_AccName SubAgent " + System.Environment.NewLine + "";
                strsql += "  from  account_detail AD ,account_master AM ,account_master AM2  " + System.Environment.NewLine + "";
                strsql += "  where AM2.AM_AccId = AD.AD_AgentId1 and AM.AM_AccId=AD.AD_AccId " + System.Environment.NewLine + "";
              
                strsql += "  and AM.AM_AccId='" + AccId + " ' " + System.Environment.NewLine + "";
                strsql += "  order by AM.AM_AccName " + System.Environment.NewLine + "";
                MySqlDataAdapter dataAdapt = new MySqlDataAdapter(strsql, cn);
                dataAdapt.Fill(dt);
                cn.Close();

            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        
        /// <summary>
        /// Fills dt with one account's detail and master columns plus the group, sub-agent, rate
        /// list and transport names, then left-joins its current-year balance. A missing lookup row
        /// drops the account, while a missing balance row only leaves the balance columns null.
        /// </summary>
        public void ReadAccountNew_DataTable(long AccId, ref DataTable dt)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                string strsql = "select * from (" + System.Environment.NewLine + "";
                strsql += "  select AD.*,  AM.*,AM1.AM_AccName GrpName,AM2.AM_AccName SubAgent,R.AM_AccName RateList ,T.AM_AccName TransportName  " + System.Environment.NewLine + "";
                strsql += "  from  account_detail AD ,account_master AM ,account_master AM1 ,account_master AM2 ,account_master R,account_master T " + System.Environment.NewLine + "";
                strsql += "  where AM2.AM_AccId = AD.AD_AgentId1 and  AM.AM_GrpNo = AM1.Am_AccId and AM.AM_AccId=AD.AD_AccId " + System.Environment.NewLine + "";
                strsql += "  and R.AM_AccId=AD.AD_RateListId and T.AM_AccId = AD.AD_TransportId " + System.Environment.NewLine + "";
                strsql += "  and AM.AM_AccId='" + AccId + " ' " + System.Environment.NewLine + "";
                strsql += "  ) A  " + System.Environment.NewLine + "";
                // Filtering by year inside the subquery, not in the outer where, is what lets an
                // account with no balance row for the year still appear.
                strsql += " left join  (select * from account_balance where AB_Year = @Year ) B " + System.Environment.NewLine + "";
                strsql += "  on A.AM_AccId = B.AB_AccId " + System.Environment.NewLine + "";
                strsql += "  order by A.AM_AccName " + System.Environment.NewLine + "";
                MySqlDataAdapter dataAdapt = new MySqlDataAdapter(strsql, cn);
                dataAdapt.SelectCommand.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                dataAdapt.Fill(dt);
                cn.Close();

            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }


        /// <summary>
        /// Fills dt with every master and detail column for AccId, plus A.AM_AccName as AgentName.
        /// A is matched on the same id as AM, so AgentName holds the account's own AM_AccName. This
        /// reader passes 1 to ConnectForReader, where the other table readers pass 0.
        /// </summary>
        public void ReadAccountNew_DataTable_ZENVATEC(long AccId, ref DataTable dt)
        {
            try
            {
                cn = objCmp.ConnectForReader(1);

                string strsql = " SELECT *,A.AM_AccName AgentName FROM account_master AM,account_detail AD,account_master A WHERE AM.AM_ACCID = AD_ACCID AND AM.AM_ACCID = A.AM_ACCID AND AM.AM_AccId = " + AccId + " ";
                MySqlDataAdapter dataAdapt = new MySqlDataAdapter(strsql, cn);
                dataAdapt.Fill(dt);
                cn.Close();

            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
    }

}
