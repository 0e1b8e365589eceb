/*
 * Reads receipt vouchers from the vouchers table, deletes them, and fetches the extra amount lines
 * that go with each one. Each receipt is stored as several rows that share one V_Id. The row with
 * serial number 9 holds the customer side, the row with serial number 1 holds the cash or bank
 * side, and rows with other serial numbers hold further amounts. ReadAll and ReadAll_ForCom join
 * the 9 and 1 rows into one Receipt per voucher, then make per-row calls to GetAgainstInv and
 * GetDiscAmount or GetDiscAmount_ForCom to fill the invoice and amount fields. Every method
 * reassigns the shared cn field before it runs a query. On any exception, each method shows the
 * error, logs it, and returns a neutral value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Windows.Forms;

using ABM6_Account;
using LorraTor;
using Weldano;

namespace ABM6_Voucher.DataLayer
{
    public partial class ReceiptDL
    {
        /// <summary>
        /// Returns one Receipt per 'Receipt' voucher that passes the optional filters, or null if
        /// any step throws. An int or long filter of zero, an empty number range and an empty
        /// VchFlag all mean "no filter". A positive AgentId keeps only receipts that have at least
        /// one invoice reference for that agent.
        /// </summary>
        public List<Receipt> ReadAll(string SDate, string EDate, int CashBankId, int CustomerId, string strStartNum, string strEndNum, int ChqNo,
           string VchFlag, long UserId, int AgentId)
        {
            try
            {
                List<Receipt> oRcptCol = new List<Receipt>();

                // Connection index 0 carries the outer reader for the whole loop below. The
                // per-row lookups open theirs from index 1, because this reader stays open while
                // they run.
                cn = objCmp.ConnectForReader(0);

                string strSql = "";
                // A supplies every voucher column. B adds the cash or bank line, and the two
                // account_master aliases supply the customer name and the bank name.
                strSql = "Select A.*,B.BankId, B.BankAmt,B.BankSign,B.ChqNo,B.ChqDate,B.DrawnOn,B.Branch,  AM.AM_AccName CustName,AM2.AM_AccName BankName from";
                // Serial number 9 marks the customer row of a receipt. Only these rows feed the
                // A.* columns read below.
                strSql = strSql + " (select * from vouchers where v_type='Receipt' and v_srno=9) A, ";
                // When CashBankId is 0, receipts through any cash or bank account are included.
                // Otherwise B is narrowed to that account before the join.
                if (CashBankId == 0)
                    strSql = strSql + " (select V_Id, V_AccId BankId, V_Amt BankAmt,V_Sign BankSign, V_Type,V_ChqNo ChqNo,V_ChqDate ChqDate,V_DrawnOn DrawnOn,V_Branch Branch from vouchers where v_type='Receipt' and v_srno=1) B,";
                else
                    strSql = strSql + " (select V_Id, V_AccId BankId, V_Amt BankAmt,V_Sign BankSign, V_Type ,V_ChqNo ChqNo,V_ChqDate ChqDate,V_DrawnOn DrawnOn,V_Branch Branch from vouchers where   v_type='Receipt' and v_srno=1 and V_AccId = " + CashBankId + " ) B,";
                strSql = strSql + " account_master AM , ";
                strSql = strSql + " account_master AM2 ";
                // The join pairs each voucher's serial-9 row with its serial-1 row. A voucher that
                // lacks either row, or whose account is missing from account_master, drops out of
                // the result.
                strSql = strSql + " where A.V_Id= B.V_Id and A.V_Type=B.V_Type";
                strSql = strSql + " And A.V_AccId=AM.AM_AccId";
                strSql = strSql + " ANd B.BankId=AM2.Am_AccId";

                // Cheque number 0 or below means no cheque filter.
                if (ChqNo > 0)
                {
                    strSql = strSql + " and A.V_ChqNo = " + ChqNo + "  ";
                }

                // The range applies only when both bounds are given. A lone start or end number is
                // ignored.
                if (strStartNum != "" && strEndNum != "")
                    strSql = strSql + " and A.V_VchNo between  (@StartNum) and (@EndNum)  ";
                // VchFlag "" skips the flag filter. The literal text "null" matches rows whose
                // flag is a single space, and any other value is matched exactly through @VchFlag.
                if (VchFlag.ToString() != "")
                {
                    if (VchFlag == "null")
                    {
                        strSql = strSql + " and A.V_VchFlag  = ' ' ";
                    }
                    else
                    {
                        strSql = strSql + " and A.V_VchFlag = @VchFlag";
                    }
                }

                // The customer filter is applied to the serial-9 row, which holds the customer
                // account.
                if (CustomerId > 0)
                {
                    strSql = strSql + " and A.V_AccId = " + CustomerId;
                }
                if (UserId > 0)
                    strSql = strSql + " and A.V_UserId = " + UserId + "  ";



                // Both dates must be non-null for the date filter. The ORDER BY is appended only
                // here, so without dates the row order is whatever MySQL returns.
                if ((SDate != null) && (EDate != null))
                {
                    // The year filter is added only when the range lies fully inside the company's
                    // FromDate–ToDate span. A range that crosses that span omits the V_Year
                    // condition, so rows from any year in the date range come back.
                    if ((Company.FromDate <= Convert.ToDateTime(SDate)) && (Convert.ToDateTime(EDate) <= Company.ToDate))
                    {
                        strSql = strSql + " And A.V_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    strSql = strSql + " and A.V_Date BETWEEN   (@SDate) AND  (@EDate)   order by A.V_Date,A.V_VchNo";
                }

                // All five parameters are added every time. Those whose placeholders were not
                // appended to the SQL are simply not used by the statement.
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                cmd.Parameters.AddWithValue("@StartNum", strStartNum);
                cmd.Parameters.AddWithValue("@EndNum", strEndNum);
                cmd.Parameters.AddWithValue("@VchFlag", VchFlag);
                cmd.Parameters.AddWithValue("@SDate", SDate);
                cmd.Parameters.AddWithValue("@EDate", EDate);
                MySql.Data.MySqlClient.MySqlDataReader dt = cmd.ExecuteReader();

                if (dt.HasRows)
                {
                    while (dt.Read())
                    {

                        Receipt objRCPT = new Receipt();
                        // Values are read through ToString and then converted. A NULL in a numeric
                        // column becomes "" and makes the conversion throw, which ends the whole
                        // read in the catch block.
                        objRCPT.ID__V_Id = Convert.ToInt64(dt["V_Id"].ToString());
                        objRCPT.MacId__V_MacId = Convert.ToInt32(dt["V_MacId"].ToString());
                        objRCPT.RecordId__V_RecId = Convert.ToInt32(dt["V_RecId"].ToString());
                        // Serial number, account id, amount and sign are set to fixed values
                        // rather than read from A. The customer and bank figures are carried in
                        // the dedicated fields below instead.
                        objRCPT.SerialNumber__V_SrNo = 0;
                        // The voucher date is set only when the column is non-empty. Otherwise the
                        // property keeps the Receipt's default.
                        if (dt["V_Date"] != null && dt["V_Date"].ToString() != "")
                        {
                            objRCPT.VoucherDate__V_Date = Convert.ToDateTime(dt["V_Date"].ToString());
                        }
       
                        objRCPT.UserId__V_UserId = Convert.ToInt32(dt["V_UserId"].ToString());
                        objRCPT.AccountId__V_AccId = 0;
                        objRCPT.Amount__V_Amt = 0;
                        objRCPT.AmountSign__V_Sign = "A";
                        objRCPT.RefNo__V_RefNo = dt["V_RefNo"].ToString();
                        objRCPT.RefType__V_RefType = dt["V_RefType"].ToString();
                        objRCPT.Remarks__V_Remarks = dt["V_Remarks"].ToString();
                        objRCPT.VoucherType__V_Type = dt["V_Type"].ToString();
                        objRCPT.Prefix__V_Prefix = dt["V_Prefix"].ToString();
                        objRCPT.Suffix__V_Suffix = dt["V_Suffix"].ToString();
                        objRCPT.VchNo__V_VchNo = Convert.ToInt32(dt["V_VchNo"].ToString());
                        objRCPT.VoucherNo__V_VoucherNo = dt["V_VoucherNo"].ToString();
                        // The customer account and amount come from the serial-9 row (A). The
                        // cash/bank account and amount come from the serial-1 row (B) through its
                        // aliased columns.
                        objRCPT.CustomerAccountId = Convert.ToInt64(dt["V_AccId"].ToString());
                        objRCPT.CustomerAccountName = dt["CustName"].ToString();
                        objRCPT.CashBankAccountId = Convert.ToInt64(dt["BankId"].ToString());
                        objRCPT.CashBankAccountName = dt["BankName"].ToString();
                        objRCPT.CashBankAmount = Convert.ToDouble(dt["BankAmt"].ToString());
                        objRCPT.CustomerAmount = Convert.ToDouble(dt["V_Amt"].ToString());
                        objRCPT.ChqNo__V_ChqNo = dt["ChqNo"].ToString();
                        if (dt["ChqDate"] != null && dt["ChqDate"].ToString() != "")
                        {
                            objRCPT.ChqDate__V_ChqDate = Convert.ToDateTime(dt["ChqDate"].ToString());
                        }
                        
                        objRCPT.DrawnOn__V_DrawnOn = dt["DrawnOn"].ToString();
                        objRCPT.Branch__V_Branch = dt["Branch"].ToString();
                        objRCPT.Extra3__V_Extra3 = dt["V_Extra3"].ToString();
                        objRCPT.VchFlag__V_VchFlag = dt["V_VchFlag"].ToString();
                        objRCPT.Extra2__V_Extra2 = dt["V_Extra2"].ToString();

                        // Defaults of 0 stay in place for any serial number that GetDiscAmount
                        // finds no row for.
                        double dblAccAmt3 = 0, dblAccAmt4 = 0, dblAccAmt5 = 0, dblAccAmt6 = 0, dblAccAmt2 = 0;
                        string strAgency = "";

                        string strNum;
                        strNum = GetVoucherNumber(objRCPT.VchNo__V_VchNo, objRCPT.VoucherDate__V_Date);
                        double RefAmt = 0;
                        // RefAmt and strAgency are filled by reference. The returned Invno is
                        // later used to decide whether the receipt is kept when an agent is given.
                        objRCPT.Invno = GetAgainstInv(objRCPT.ID__V_Id, objRCPT.VoucherNo__V_VoucherNo, "RCPT", "I", ref RefAmt, AgentId, ref strAgency);

                        // Serial 4's amount comes back as the return value. Serials 2, 3, 5 and 6
                        // arrive through the ref arguments.
                        dblAccAmt4 = GetDiscAmount(objRCPT.ID__V_Id, ref dblAccAmt2, ref dblAccAmt3, ref dblAccAmt5, ref dblAccAmt6);
                        objRCPT.RefAmt = RefAmt;
                        objRCPT.AgentName = strAgency;
                        objRCPT.Account2Amt = dblAccAmt2;
                        objRCPT.Account3Amt = dblAccAmt3;
                        objRCPT.Account4Amt = dblAccAmt4;
                        objRCPT.Account5Amt = dblAccAmt5;
                        objRCPT.Account6Amt = dblAccAmt6;
                        // With an agent, a receipt whose Invno is empty is skipped. With AgentId 0
                        // every joined row is added.
                        if (AgentId > 0)
                        {
                            if (objRCPT.Invno.Length > 0)
                            {
                                oRcptCol.Add(objRCPT);
                            }
                        }
                        else
                        {
                            oRcptCol.Add(objRCPT);
                        }                        
                    }
                }
                // Closing the reader frees the index-0 connection for later commands.
                dt.Close();
                return oRcptCol;
            }
            catch (Exception ex)
            {
                // The message carries the class and method name, so log entries from each method
                // in this file can be told apart. The list return becomes null, which callers must
                // tell apart from an empty list.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Works the same way as ReadAll, but for 'ReceiptC' vouchers and entry type 'RCPTC'. It
        /// has no flag or agent filter, reads no V_Extra or V_VchFlag columns, and collects amounts
        /// only for serial numbers 2, 3 and 4.
        /// </summary>
        public List<Receipt> ReadAll_ForCom(string SDate, string EDate, int CashBankId, int CustomerId, string strStartNum, string strEndNum, int ChqNo,
            long UserId)
        {
            try
            {
                List<Receipt> oRcptCol = new List<Receipt>();

                cn = objCmp.ConnectForReader(0);

                string strSql = "";
                strSql = "Select A.*,B.BankId, B.BankAmt,B.BankSign,B.ChqNo,B.ChqDate,B.DrawnOn,B.Branch,  AM.AM_AccName CustName,AM2.AM_AccName BankName from";
                strSql = strSql + " (select * from vouchers where v_type='ReceiptC' and v_srno=9) A, ";
                if (CashBankId == 0)
                    strSql = strSql + " (select V_Id, V_AccId BankId, V_Amt BankAmt,V_Sign BankSign, V_Type,V_ChqNo ChqNo,V_ChqDate ChqDate,V_DrawnOn DrawnOn,V_Branch Branch from vouchers where v_type='ReceiptC' and v_srno=1) B,";
                else
                    strSql = strSql + " (select V_Id, V_AccId BankId, V_Amt BankAmt,V_Sign BankSign, V_Type ,V_ChqNo ChqNo,V_ChqDate ChqDate,V_DrawnOn DrawnOn,V_Branch Branch from vouchers where   v_type='ReceiptC' and v_srno=1 and V_AccId = " + CashBankId + " ) B,";
                strSql = strSql + " account_master AM , ";
                strSql = strSql + " account_master AM2 ";
                strSql = strSql + " where A.V_Id= B.V_Id and A.V_Type=B.V_Type";
                strSql = strSql + " And A.V_AccId=AM.AM_AccId";
                strSql = strSql + " ANd B.BankId=AM2.Am_AccId";

                if (ChqNo > 0)
                {
                    strSql = strSql + " and A.V_ChqNo = " + ChqNo + "  ";
                }


                if (strStartNum != "" && strEndNum != "")
                    strSql = strSql + " and A.V_VchNo between  (@StartNum) and (@EndNum)  ";
                if (CustomerId > 0)
                {
                    strSql = strSql + " and A.V_AccId = " + CustomerId;
                }
                if (UserId > 0)
                    strSql = strSql + " and A.V_UserId = " + UserId + "  ";



                if ((SDate != null) && (EDate != null))
                {
                    if ((Company.FromDate <= Convert.ToDateTime(SDate)) && (Convert.ToDateTime(EDate) <= Company.ToDate))
                    {
                        strSql = strSql + " And A.V_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    // The ORDER BY here is by voucher number alone, unlike ReadAll, which orders
                    // by date first.
                    strSql = strSql + " and A.V_Date BETWEEN   (@SDate) AND  (@EDate)   order by A.V_VchNo";
                }

                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                cmd.Parameters.AddWithValue("@StartNum", strStartNum);
                cmd.Parameters.AddWithValue("@EndNum", strEndNum);
                cmd.Parameters.AddWithValue("@SDate", SDate);
                cmd.Parameters.AddWithValue("@EDate", EDate);
                MySql.Data.MySqlClient.MySqlDataReader dt = cmd.ExecuteReader();

                if (dt.HasRows)
                {
                    while (dt.Read())
                    {

                        Receipt objRCPT = new Receipt();
                        objRCPT.ID__V_Id = Convert.ToInt64(dt["V_Id"].ToString());
                        objRCPT.MacId__V_MacId = Convert.ToInt32(dt["V_MacId"].ToString());
                        objRCPT.RecordId__V_RecId = Convert.ToInt32(dt["V_RecId"].ToString());
                        objRCPT.SerialNumber__V_SrNo = 0;
                        if (dt["V_Date"] != null && dt["V_Date"].ToString() != "")
                        {
                            objRCPT.VoucherDate__V_Date = Convert.ToDateTime(dt["V_Date"].ToString());
                        }
                        objRCPT.UserId__V_UserId = Convert.ToInt32(dt["V_UserId"].ToString());
                        objRCPT.AccountId__V_AccId = 0;
                        objRCPT.Amount__V_Amt = 0;
                        objRCPT.AmountSign__V_Sign = "A";
                        objRCPT.RefNo__V_RefNo = dt["V_RefNo"].ToString();
                        objRCPT.RefType__V_RefType = dt["V_RefType"].ToString();
                        objRCPT.Remarks__V_Remarks = dt["V_Remarks"].ToString();
                        objRCPT.VoucherType__V_Type = dt["V_Type"].ToString();
                        objRCPT.Prefix__V_Prefix = dt["V_Prefix"].ToString();
                        objRCPT.Suffix__V_Suffix = dt["V_Suffix"].ToString();
                        objRCPT.VchNo__V_VchNo = Convert.ToInt32(dt["V_VchNo"].ToString());
                        objRCPT.VoucherNo__V_VoucherNo = dt["V_VoucherNo"].ToString();
                        objRCPT.CustomerAccountId = Convert.ToInt64(dt["V_AccId"].ToString());
                        objRCPT.CustomerAccountName = dt["CustName"].ToString();
                        objRCPT.CashBankAccountId = Convert.ToInt64(dt["BankId"].ToString());
                        objRCPT.CashBankAccountName = dt["BankName"].ToString();
                        objRCPT.CashBankAmount = Convert.ToDouble(dt["BankAmt"].ToString());
                        objRCPT.CustomerAmount = Convert.ToDouble(dt["V_Amt"].ToString());
                        objRCPT.ChqNo__V_ChqNo = dt["ChqNo"].ToString();
                        if (dt["ChqDate"] != null && dt["ChqDate"].ToString() != "")
                        {
                            objRCPT.ChqDate__V_ChqDate = Convert.ToDateTime(dt["ChqDate"].ToString());
                        }
                        objRCPT.DrawnOn__V_DrawnOn = dt["DrawnOn"].ToString();
                        objRCPT.Branch__V_Branch = dt["Branch"].ToString();

                        double dblAccAmt2 = 0, dblAccAmt3 = 0, dblAccAmt4 = 0;
                        string strAgency = "";
                        string strNum;
                        strNum = GetVoucherNumber(objRCPT.VchNo__V_VchNo, objRCPT.VoucherDate__V_Date);
                        double RefAmt = 0;
                        // Agent id 0 is passed, so no agent narrowing applies, and every row is
                        // added below whatever Invno comes back.
                        objRCPT.Invno = GetAgainstInv(objRCPT.ID__V_Id, objRCPT.VoucherNo__V_VoucherNo, "RCPTC", "I", ref RefAmt, 0, ref strAgency);
                        dblAccAmt4 = GetDiscAmount_ForCom(objRCPT.ID__V_Id, ref dblAccAmt2, ref dblAccAmt3);
                        objRCPT.RefAmt = RefAmt;
                        objRCPT.AgentName = strAgency;
                        objRCPT.Account2Amt = dblAccAmt2;
                        objRCPT.Account3Amt = dblAccAmt3;
                        objRCPT.Account4Amt = dblAccAmt4;
                        oRcptCol.Add(objRCPT);
                    }
                }
                dt.Close();
                return oRcptCol;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Scans the voucher's other 'RCPTC' rows, excluding serial numbers 1 and 9. Serial 2's
        /// amount goes into GRAmt, serial 3's into RDAmt, and serial 4's is returned. If a serial
        /// number repeats, the last row read wins, and a missing one leaves the caller's value as
        /// it was.
        /// </summary>
        public double GetDiscAmount_ForCom(long Id, ref double GRAmt, ref double RDAmt)
        {
            try
            {                
                // Index 1 is used because ReadAll_ForCom still holds an open reader on the index-0
                // connection when it calls this method.
                cn = objCmp.ConnectForReader(1);
                string strSql = " select * from vouchers where V_Id = " + Id + " and V_EntryType = 'RCPTC' and V_SrNo not in(1,9) ";
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                MySql.Data.MySqlClient.MySqlDataReader dt = cmd.ExecuteReader();
                double dblAmt = 0;
                while (dt.Read())
                {
                    // For example, rows with serial 2 = 50 and serial 4 = 10 set GRAmt to 50,
                    // leave RDAmt at the caller's 0, and return 10.
                    int iSrNo = int.Parse(dt["V_srno"].ToString());
                    if (iSrNo == 2)
                    {
                        GRAmt = Convert.ToDouble(dt["V_Amt"].ToString());
                    }
                    if (iSrNo == 3)
                    {
                        RDAmt = Convert.ToDouble(dt["V_Amt"].ToString());
                    }
                    if (iSrNo == 4)
                    {
                        dblAmt = Convert.ToDouble(dt["V_Amt"].ToString());
                    }
                }
                dt.Close();
                return dblAmt;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning 0 on error looks the same as a voucher with no serial-4 row.
                return 0;
            }
        }



        /// <summary>
        /// Does the same as GetDiscAmount_ForCom for 'RCPT' rows, and also routes serial 5 into
        /// Acc5Amt and serial 6 into Acc6Amt. Any other serial number besides 1 and 9 is read but
        /// ignored.
        /// </summary>
        public double GetDiscAmount(long Id, ref double GRAmt, ref double RDAmt, ref double Acc5Amt, ref double Acc6Amt)
        {
            try
            {
                cn = objCmp.ConnectForReader(1);
                string strSql = " select * from vouchers where V_Id = " + Id + " and V_EntryType = 'RCPT' and V_SrNo not in(1,9) ";
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                MySql.Data.MySqlClient.MySqlDataReader dt = cmd.ExecuteReader();
                double dblAmt = 0;
                while (dt.Read())
                {
                    int iSrNo = int.Parse(dt["V_srno"].ToString());
                    if (iSrNo == 2)
                    {
                        GRAmt = Convert.ToDouble(dt["V_Amt"].ToString());
                    }
                    if (iSrNo == 3)
                    {
                        RDAmt = Convert.ToDouble(dt["V_Amt"].ToString());
                    }
                    if (iSrNo == 4)
                    {
                        dblAmt = Convert.ToDouble(dt["V_Amt"].ToString());
                    }
                    if (iSrNo == 5)
                    {
                        Acc5Amt = Convert.ToDouble(dt["V_Amt"].ToString());
                    }
                    if (iSrNo == 6)
                    {
                        Acc6Amt = Convert.ToDouble(dt["V_Amt"].ToString());
                    }
                }
                dt.Close();
                return dblAmt;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Returns true when the voucher has at least one row that points to a BANKRCPT record, and
        /// false when it has none or the query fails.
        /// </summary>
        public bool Validate_Delete(long Id)
        {
            try
            {
                string strSql = "select count(*) from vouchers where V_Id=" + Id.ToString() + " and V_EntryType='RCPT' and V_RefType = 'BANKRCPT'";
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                int i = int.Parse(cmd.ExecuteScalar().ToString());
                if (i == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }

        /// <summary>
        /// Removes voucher id's 'RCPT' rows together with its bank-receipt links, then refreshes
        /// the affected account balances. It returns 1 on success and 0 on any exception. Each
        /// statement runs on its own, so an exception partway through leaves the earlier statements
        /// applied.
        /// </summary>
        public int Delete(long id)
        {
            try
            {                
                cn = objCmp.ConnectForReader(0);

                // The link rows are found through V_RefNo on the voucher rows. That is why they
                // must go before the voucher rows are deleted, since afterwards the subqueries
                // would match nothing.
                string strSql = "delete from u_reciept_transaction where RT_VoucherId = " + id + " and  RT_Id in (select V_RefNo from vouchers where V_Id=" + id.ToString() + " and V_EntryType='RCPT' and V_RefType ='BANKRCPT' );";

                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                cmd.ExecuteNonQuery();

                // Counts what is left under the same receipt-master ids after this voucher's lines
                // were removed, so the code can decide whether the master record still has lines.
                strSql = "select count(*) from u_reciept_transaction where RT_Id in (select V_RefNo from vouchers where V_Id=" + id.ToString() + " and V_EntryType='RCPT' and V_RefType ='BANKRCPT' );";
                cn = objCmp.ConnectForReader(1);
                cmd = new MySqlCommand(strSql, cn);
                int i = int.Parse(cmd.ExecuteScalar().ToString());
                // With no lines left, the master record is deleted as well.
                if (i == 0)
                {
                    strSql="delete from u_reciept_master where   RM_Id in (select V_RefNo from vouchers where V_Id=" + id.ToString() + " and V_EntryType='RCPT' and V_RefType ='BANKRCPT' );";
                    cmd = new MySqlCommand(strSql, cn);
                    cmd.ExecuteNonQuery();
                }
                else
                {
                    // Otherwise the master total is rebuilt from the remaining lines. For example,
                    // a master holding 100 from this voucher and 40 from another ends with a total
                    // of 40.
                    strSql = "select sum(RT_Amt) Amt from u_reciept_transaction where RT_Id in (select V_RefNo from vouchers where V_Id=" + id.ToString() + " and V_EntryType='RCPT' and V_RefType ='BANKRCPT' );";
                    cn = objCmp.ConnectForReader(1);
                    cmd = new MySqlCommand(strSql, cn);
                    MySqlDataReader dt;
                    dt = cmd.ExecuteReader();
                    double dblAmt = 0;
                    string strWords = "";
                    if (dt.HasRows)
                    {
                        dt.Read();
                        // A SUM over no matching rows gives NULL. In that case the total stays 0
                        // and the words stay empty.
                        if (dt["Amt"] != null && dt["Amt"].ToString() != "")
                        {
                            dblAmt = Convert.ToDouble(dt["Amt"].ToString());
                            strWords = AmiGridView.CurrencyToWord(dblAmt, "");
                        }
                    }
                    
                    // Both the numeric total and its amount-in-words text are rewritten, so the
                    // two stay in agreement.
                    strSql = "update u_reciept_master set RM_TotalAmt = " + dblAmt + ",RM_AmtInWords = '" + strWords + "'  where   RM_Id in (select V_RefNo from vouchers where V_Id=" + id.ToString() + " and V_EntryType='RCPT' and V_RefType ='BANKRCPT' );";
                    cn = objCmp.ConnectForReader(0);
                    cmd = new MySqlCommand(strSql, cn);
                    cmd.ExecuteNonQuery();
                }




                //Fetch All Account Id
                cn = objCmp.ConnectForReader(0);
                // Account ids are collected before the voucher rows are deleted, because they can
                // no longer be read from the table afterwards.
                strSql = "select *  from vouchers where V_Id=" + id + " and V_EntryType in ('RCPT')";
                MySqlCommand cmd_op = new MySqlCommand(strSql, cn);
                // Ids are stored in order from slot 0, so the first null slot marks the end of
                // what was read.
                string[] strAccId = new string[10];
                MySqlDataReader cadr_op = cmd_op.ExecuteReader();
                int j = 0;
                while (cadr_op.Read())
                {
                    strAccId[j] = Convert.ToInt64(cadr_op["V_AccId"].ToString()).ToString();
                    j = j + 1;
                }




                // Removes every row of this voucher with entry type 'RCPT', whatever its serial
                // number.
                strSql = "Delete from vouchers where V_Id=" + id + " and V_EntryType='RCPT'";
                cn = objCmp.ConnectForReader(0);
                cmd = new MySqlCommand(strSql, cn);
                cmd.ExecuteNonQuery();

                // Both calls are made with the voucher id once its rows are gone.
                Update_NetAmountIn_invoice_master_Edit(id, "Delete");
                Delete_From_reference_Master_Transaction(id, "RCPT");

                //Delete From Op And Closing
                for (j = 0; j < strAccId.Length; j++)
                {
                    // The loop stops at the first empty slot, so only the ids read above are
                    // processed.
                    if (strAccId[j] != null)
                    {

                        long lAccId = long.Parse(strAccId[j].ToString());
                        // Runs once for each row read above, so an account that appears on two
                        // rows is refreshed twice.
                        ABM6_Account.UpdateOP.UpdateopeningClosing_Transaction(lAccId, objCmp, oGlobal, ObjAmiDL);
                    }
                    else
                    {
                        break;
                    }
                }

                return 1;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
    }
}
