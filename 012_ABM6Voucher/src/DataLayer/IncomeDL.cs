using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using LorraTor;
using System.Windows.Forms;
using ClassLibrary1;

namespace ABM6_Voucher.DataLayer
{
    /// <summary>
    /// Income vouchers (entry type "INC", voucher type "Income"), kept like ExpenseDL keeps
    /// expenses: two voucher rows sharing V_Id, serial 1 on the income account and serial 9 on the
    /// cash or bank account.
    /// </summary>
    public class IncomeDL
    {
        Company objCmp;
        MySqlConnection cn;
        ABM6_Global oGlobal;
        VoucherDL oVDL;
        AmiDataDL ObjAmiDL;
        string LogMessage = "";

        public IncomeDL(Company ObjC, ABM6_Global OG)
        {
            objCmp = ObjC;
            oGlobal = OG;
            oVDL = new VoucherDL(objCmp, oGlobal);
            ObjAmiDL = new AmiDataDL(ObjC, OG);
        }

        /// <summary>
        /// Writes one income as two voucher rows that share V_Id, MacId and RecId: serial 1 is the
        /// credit to the income account and serial 9 is the debit to cash or bank. A new voucher
        /// draws fresh ids; "Edit" keeps the ids on oIncome and rewrites both rows. Returns the
        /// voucher id, or 0 on any error after showing and logging the message.
        /// </summary>
        public long Save(Income oIncome, string SaveFlag)
        {
            try
            {
                long id, recid;
                int mac = oIncome.MacId__V_MacId;
                recid = oIncome.RecordId__V_RecId;
                id = oIncome.ID__V_Id;

                if (SaveFlag == "New")
                {
                    mac = oGlobal.MacId;
                    recid = oVDL.GetRecId(mac, "INC");
                    id = oVDL.GetId("G", Convert.ToInt64(recid));
                }
                Voucher inc = oIncome.Clone();
                inc.ID__V_Id = id;
                inc.MacId__V_MacId = mac;
                inc.RecordId__V_RecId = recid;
                inc.Year__V_Year = oIncome.Year__V_Year;
                inc.UserId__V_UserId = oIncome.UserId__V_UserId;
                inc.SerialNumber__V_SrNo = 1;
                inc.EntryType__V_EntryType = "INC";
                inc.AccountId__V_AccId = oIncome.IncomeAccountId;
                inc.AmountSign__V_Sign = "C";
                inc.VoucherDate__V_Date = oIncome.VoucherDate__V_Date;
                inc.ChqDate__V_ChqDate = oIncome.ChqDate__V_ChqDate;
                inc.ChqNo__V_ChqNo = oIncome.ChqNo__V_ChqNo;
                inc.Branch__V_Branch = oIncome.Branch__V_Branch;
                inc.DrawnOn__V_DrawnOn = oIncome.DrawnOn__V_DrawnOn;
                inc.BankDate__V_BankDate = oIncome.BankDate__V_BankDate;
                inc.VchFlag__V_VchFlag = oIncome.VchFlag__V_VchFlag;
                inc.VoucherType__V_Type = "Income";

                Voucher Recp = oIncome.Clone();
                Recp.ID__V_Id = id;
                Recp.MacId__V_MacId = mac;
                Recp.RecordId__V_RecId = recid;
                Recp.Year__V_Year = oIncome.Year__V_Year;
                Recp.UserId__V_UserId = oIncome.UserId__V_UserId;
                Recp.SerialNumber__V_SrNo = 9;
                Recp.EntryType__V_EntryType = "INC";
                Recp.AccountId__V_AccId = oIncome.CashBankAccountId;
                Recp.AmountSign__V_Sign = "D";
                Recp.VoucherDate__V_Date = oIncome.VoucherDate__V_Date;
                Recp.ChqDate__V_ChqDate = oIncome.ChqDate__V_ChqDate;
                Recp.ChqNo__V_ChqNo = oIncome.ChqNo__V_ChqNo;
                Recp.Branch__V_Branch = oIncome.Branch__V_Branch;
                Recp.DrawnOn__V_DrawnOn = oIncome.DrawnOn__V_DrawnOn;
                Recp.BankDate__V_BankDate = oIncome.BankDate__V_BankDate;
                Recp.VchFlag__V_VchFlag = oIncome.VchFlag__V_VchFlag;
                Recp.VoucherType__V_Type = "Income";

                if (SaveFlag == "Edit")
                {
                    cn = objCmp.ConnectForReader();
                    MySqlCommand cmd = new MySqlCommand("Delete from vouchers where V_Id = @Id and V_EntryType = 'INC'", cn);
                    cmd.Parameters.AddWithValue("@Id", oIncome.ID__V_Id);
                    cmd.ExecuteNonQuery();
                }

                oVDL.Save(inc, "New");
                oVDL.Save(Recp, "New");
                return id;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// The printed voucher number: the company's "VNumberFormate" (date pattern followed by
        /// zeros, e.g. "yyMM00000") applied to the voucher date and number, as ExpenseDL does.
        /// </summary>
        public string GetVoucherNumber(long no, DateTime dtdate)
        {
            try
            {
                string fs = INIAccess.INIRead(oGlobal.CompanyIni, "Common", "VNumberFormate", "00000");
                string VchNo = "";
                while (fs.Contains("0"))
                {
                    int index = fs.Length;
                    VchNo += fs.Substring(index - 1, 1);
                    fs = fs.Substring(0, index - 1);
                }

                VchNo = no.ToString(VchNo);
                string retVal = "";
                if (fs.Length > 0)
                {
                    retVal = dtdate.Date.ToString(fs);
                    retVal += VchNo;
                }
                else
                {
                    retVal = VchNo;
                }

                return retVal;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Deletes both sides of an income voucher, then recalculates the opening and closing
        /// balances of the accounts it touched (read before the delete). Always returns 0.
        /// </summary>
        public int Delete(long Id)
        {
            try
            {
                List<long> AccIds = new List<long>();

                cn = this.objCmp.ConnectForReader();
                MySqlCommand cmd = new MySqlCommand("select V_AccId from vouchers where V_Id = @Id and V_EntryType = 'INC'", cn);
                cmd.Parameters.AddWithValue("@Id", Id);
                MySqlDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    AccIds.Add(Convert.ToInt64(reader["V_AccId"].ToString()));
                }
                reader.Close();

                cn = this.objCmp.ConnectForReader();
                MySqlCommand cmd1 = new MySqlCommand("Delete from vouchers where V_Id = @Id and V_EntryType = 'INC'", cn);
                cmd1.Parameters.AddWithValue("@Id", Id);
                cmd1.ExecuteNonQuery();

                foreach (long AccId in AccIds)
                {
                    ABM6_Account.UpdateOP.UpdateopeningClosing(AccId, objCmp, oGlobal, ObjAmiDL);
                }
                return 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Builds one Income from the serial 1 row (income side) and the serial 9 row (cash or
        /// bank side). The amount and the cheque details come from the cash or bank side. Returns
        /// an empty Income when the voucher is not found, and null on error.
        /// </summary>
        public Income Read(long VoucherId)
        {
            try
            {
                Income Inc = new Income();
                Voucher inc = oVDL.Read(VoucherId, 1, "INC");
                Voucher rept = oVDL.Read(VoucherId, 9, "INC");

                Inc.ID__V_Id = inc.ID__V_Id;
                Inc.MacId__V_MacId = inc.MacId__V_MacId;
                Inc.RecordId__V_RecId = inc.RecordId__V_RecId;
                Inc.UserId__V_UserId = inc.UserId__V_UserId;
                Inc.Year__V_Year = inc.Year__V_Year;
                Inc.SerialNumber__V_SrNo = 0;
                Inc.VoucherDate__V_Date = inc.VoucherDate__V_Date;
                Inc.AccountId__V_AccId = 0;
                Inc.Amount__V_Amt = rept.Amount__V_Amt;
                Inc.AmountSign__V_Sign = "A";
                Inc.RefNo__V_RefNo = inc.RefNo__V_RefNo;
                Inc.RefType__V_RefType = inc.RefType__V_RefType;
                Inc.Remarks__V_Remarks = inc.Remarks__V_Remarks;
                Inc.VchFlag__V_VchFlag = rept.VchFlag__V_VchFlag;
                Inc.VoucherType__V_Type = inc.VoucherType__V_Type;
                Inc.Prefix__V_Prefix = inc.Prefix__V_Prefix;
                Inc.Suffix__V_Suffix = inc.Suffix__V_Suffix;
                Inc.VchNo__V_VchNo = inc.VchNo__V_VchNo;
                Inc.VoucherNo__V_VoucherNo = inc.VoucherNo__V_VoucherNo;

                Inc.IncomeAccountId = inc.AccountId__V_AccId;
                Inc.IncomeAccountName = inc.AccountName;
                Inc.CashBankAccountId = rept.AccountId__V_AccId;
                Inc.CashBankAccountName = rept.AccountName;
                Inc.IncomeAmount = rept.Amount__V_Amt;
                Inc.ChqNo__V_ChqNo = rept.ChqNo__V_ChqNo;
                Inc.ChqDate__V_ChqDate = rept.ChqDate__V_ChqDate;
                Inc.DrawnOn__V_DrawnOn = rept.DrawnOn__V_DrawnOn;
                Inc.Branch__V_Branch = rept.Branch__V_Branch;
                Inc.BankDate__V_BankDate = rept.BankDate__V_BankDate;
                return Inc;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Returns the next income voucher number in the company's current year (1 when none
        /// exist), or 0 on error. Positive Month and Day narrow the count to vouchers of that
        /// month and day.
        /// </summary>
        public int GetVchNo(int Month, int Day)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                int iVch = 0;
                string sql = "select max(V_VchNo) from vouchers where V_Type='Income' and V_EntryType = 'INC' and V_Year = @Year";
                if (Month > 0)
                    sql += " and month(V_Date) = @Month";
                if (Day > 0)
                    sql += " and day(V_Date) = @Day";

                MySqlCommand cmd = new MySqlCommand(sql, cn);
                cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                cmd.Parameters.AddWithValue("@Month", Month);
                cmd.Parameters.AddWithValue("@Day", Day);
                object max = cmd.ExecuteScalar();
                if (max == null || max is DBNull)
                {
                    iVch = 1;
                }
                else
                {
                    iVch = int.Parse(max.ToString());
                    iVch++;
                }
                return iVch;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Returns true when no other income voucher of the current year uses InvNo (the voucher
        /// Id itself is left out; 0 for a new one), false when one does or on error.
        /// </summary>
        public bool Validate_RcptNo(long InvNo, long Id, int Month, int Day)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                string sql = "select count(*) from vouchers where V_Type = 'Income' and V_EntryType = 'INC' and V_Year = @Year and V_VchNo = @InvNo and V_Id != @Id";
                if (Month > 0)
                    sql += " and month(V_Date) = @Month";
                if (Day > 0)
                    sql += " and day(V_Date) = @Day";

                MySqlCommand cmd = new MySqlCommand(sql, cn);
                cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                cmd.Parameters.AddWithValue("@InvNo", InvNo);
                cmd.Parameters.AddWithValue("@Id", Id);
                cmd.Parameters.AddWithValue("@Month", Month);
                cmd.Parameters.AddWithValue("@Day", Day);
                int n = int.Parse(cmd.ExecuteScalar().ToString());

                return n == 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }

        /// <summary>
        /// Fills dt with one row per income voucher: the serial 1 row (V, income side, with
        /// IncomeName) joined to the serial 9 row (V1, cash or bank side, with CashBankName and its
        /// cheque columns). A filter of 0 or less, or an empty string, is not applied; VchFlag
        /// "null" selects vouchers whose flag is a single space.
        /// </summary>
        public void ReadAll_DataTable(ref DataTable dt, string SDate, string EDate, int IncomeId, int CashBankId, string strStartNum, string strEndNum, int ChqNo, string VchFlag, long UserId)
        {
            try
            {
                cn = this.objCmp.ConnectForReader();
                string sql = "";
                sql = sql + " select V.*,AM.AM_AccName IncomeName ,AM1.AM_AccName CashBankName , " + System.Environment.NewLine;
                sql = sql + " V1.V_AccId CashBankId, V1.V_Amt BankAmt,V1.V_Sign BankSign, V1.V_ChqNo ChqNo,V1.V_ChqDate ChqDate,V1.V_DrawnOn DrawnOn,V1.V_Branch Branch " + System.Environment.NewLine;
                sql = sql + " from vouchers V,account_master AM ,vouchers V1,account_master AM1  " + System.Environment.NewLine;
                sql = sql + " where V.V_AccId = AM.AM_AccId and V.V_Id = V1.V_Id and V.V_EntryType = V1.V_EntryType and V1.V_AccId = AM1.AM_AccId " + System.Environment.NewLine;
                sql = sql + " and V.V_type='Income' and V.V_EntryType ='INC' and V.V_srno=1 and V1.V_srno=9 " + System.Environment.NewLine;

                if (ChqNo > 0)
                    sql = sql + " and V1.V_ChqNo = @ChqNo " + System.Environment.NewLine;

                if (strStartNum != "" && strEndNum != "")
                    sql = sql + " and V.V_VchNo between  (@StartNum) and (@EndNum)  " + System.Environment.NewLine;

                if (IncomeId > 0)
                    sql = sql + " and V.V_AccID = @IncomeId " + System.Environment.NewLine;

                if (CashBankId > 0)
                    sql = sql + " and V1.V_AccID = @CashBankId " + System.Environment.NewLine;

                if (UserId > 0)
                    sql = sql + " and V.V_UserId = @UserId " + System.Environment.NewLine;

                if (VchFlag != "")
                {
                    if (VchFlag == "null")
                        sql = sql + " and V.V_VchFlag  = ' ' " + System.Environment.NewLine;
                    else
                        sql = sql + " and V.V_VchFlag = @VchFlag" + System.Environment.NewLine;
                }

                if (SDate != null && EDate != null)
                {
                    // As in ExpenseDL: the year condition only when the whole range lies inside
                    // the company's current period.
                    if (Company.FromDate <= Convert.ToDateTime(SDate) && Convert.ToDateTime(EDate) <= Company.ToDate)
                    {
                        sql = sql + " And V.V_Year = @Year ";
                    }
                    sql = sql + "  and date(V.V_Date) BETWEEN   (@SDate) AND  ( @EDate) " + System.Environment.NewLine;
                }

                sql = sql + " order by V.V_Date,V.V_VchNo ";

                MySqlDataAdapter da = new MySqlDataAdapter(sql, cn);
                da.SelectCommand.Parameters.AddWithValue("@ChqNo", ChqNo.ToString());
                da.SelectCommand.Parameters.AddWithValue("@StartNum", strStartNum);
                da.SelectCommand.Parameters.AddWithValue("@EndNum", strEndNum);
                da.SelectCommand.Parameters.AddWithValue("@IncomeId", IncomeId);
                da.SelectCommand.Parameters.AddWithValue("@CashBankId", CashBankId);
                da.SelectCommand.Parameters.AddWithValue("@UserId", UserId);
                da.SelectCommand.Parameters.AddWithValue("@VchFlag", VchFlag);
                da.SelectCommand.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                da.SelectCommand.Parameters.AddWithValue("@SDate", SDate);
                da.SelectCommand.Parameters.AddWithValue("@EDate", EDate);
                da.Fill(dt);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
