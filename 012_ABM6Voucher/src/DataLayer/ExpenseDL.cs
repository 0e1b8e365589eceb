/*
 * Stores each expense as two voucher rows that share one id and the entry type "EXP": serial 1
 * debits the expense account and serial 9 credits the cash or bank account. Save clones the
 * Expense into these two Voucher rows and writes them through VoucherDL. Read and
 * ReadAll_DataTable rebuild or list expenses by pairing the serial 1 and serial 9 rows. Delete
 * removes both rows and then recomputes opening and closing balances for the accounts they
 * touched. GetVchNo and Validate_RcptNo compute or check voucher numbers within the company's
 * current year, optionally narrowed to a day and month, and GetVoucherNumber formats such a number
 * from an INI pattern.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using LorraTor;
using System.Windows.Forms;
using ClassLibrary1;

namespace ABM6_Voucher.DataLayer
{
    /// <summary>
    /// Every public method catches all exceptions, shows the message in a MessageBox, writes it to
    /// the exception log, and returns a neutral value (0, null or false) instead of rethrowing.
    /// </summary>
    public class ExpenseDL
    {
        Company objCmp;
        /// <summary>
        /// Reassigned from objCmp.ConnectForReader() at the start of each database step rather than
        /// opened once in the constructor.
        /// </summary>
        MySqlConnection cn;
        ABM6_Global oGlobal;
        VoucherDL oVDL;
        AmiDataDL ObjAmiDL;
        /// <summary>
        /// Scratch buffer for the error text, overwritten by whichever catch block runs.
        /// </summary>
        string LogMessage = "";

        /// <summary>
        /// The VoucherDL and AmiDataDL helpers are built with the same company and global objects,
        /// so writes, id allocation and balance updates all target the same company.
        /// </summary>
        public ExpenseDL(Company ObjC, ABM6_Global OG)
        {
            objCmp = ObjC;
            oGlobal = OG;
            oVDL = new VoucherDL(objCmp, oGlobal);
            ObjAmiDL = new AmiDataDL(ObjC, OG);
        }

        /// <summary>
        /// SaveFlag "New" allocates fresh identifiers, "Edit" keeps the expense's own identifiers
        /// and first deletes its existing EXP rows, and any other value keeps the existing
        /// identifiers without deleting anything. Returns the voucher id, or 0 after logging if any
        /// step throws.
        /// </summary>
        public long Save(Expense oExpense, string SaveFlag)
        {
            try
            {
                long id, recid;
                int mac = oExpense.MacId__V_MacId;
                recid = oExpense.RecordId__V_RecId;
                id = oExpense.ID__V_Id;

                // For a new expense the machine id comes from the global settings, the record id
                // from VoucherDL.GetRecId for "EXP", and the voucher id is derived from that
                // record id with the "G" prefix, so the expense's own identifier fields are
                // ignored.
                if (SaveFlag == "New")
                {
                    mac = oGlobal.MacId;
                    recid = oVDL.GetRecId(mac, "EXP");
                    id = oVDL.GetId("G", Convert.ToInt64(recid));
                }
                // Debit side: serial 1 against ExpenseAccountId with sign "D". Read,
                // ReadAll_DataTable and the Read calls on VoucherDL locate this row by serial 1.
                Voucher pay = oExpense.Clone();
                pay.ID__V_Id = id;
                pay.MacId__V_MacId = mac;
                pay.RecordId__V_RecId = recid;
                pay.Year__V_Year = oExpense.Year__V_Year;
                pay.UserId__V_UserId = oExpense.UserId__V_UserId;
                pay.SerialNumber__V_SrNo = 1;
                pay.EntryType__V_EntryType = "EXP";
                pay.AccountId__V_AccId = oExpense.ExpenseAccountId;
                pay.AmountSign__V_Sign = "D";
                pay.VoucherDate__V_Date = oExpense.VoucherDate__V_Date;
                pay.ChqDate__V_ChqDate = oExpense.ChqDate__V_ChqDate;
                pay.ChqNo__V_ChqNo = oExpense.ChqNo__V_ChqNo;
                pay.Branch__V_Branch = oExpense.Branch__V_Branch;
                pay.DrawnOn__V_DrawnOn = oExpense.DrawnOn__V_DrawnOn;
                pay.BankDate__V_BankDate = oExpense.BankDate__V_BankDate;
                pay.VchFlag__V_VchFlag = oExpense.VchFlag__V_VchFlag;
                pay.Account3Id__V_Acc3Id = oExpense.Account3Id__V_Acc3Id;
                pay.vehicleId__V_vehicleId = oExpense.vehicleId__V_vehicleId;
                pay.VoucherType__V_Type = "Expense";

                // Credit side: serial 9 against CashBankAccountId with sign "C", sharing id,
                // machine id and record id with the debit row so both rows form one expense.
                Voucher Recp = oExpense.Clone();
                Recp.ID__V_Id = id;
                Recp.MacId__V_MacId = mac;
                Recp.RecordId__V_RecId = recid;
                Recp.Year__V_Year = oExpense.Year__V_Year;
                Recp.UserId__V_UserId = oExpense.UserId__V_UserId;
                Recp.SerialNumber__V_SrNo = 9;
                Recp.EntryType__V_EntryType = "EXP";
                Recp.AccountId__V_AccId = oExpense.CashBankAccountId;
                Recp.AmountSign__V_Sign = "C";
                Recp.VoucherDate__V_Date = oExpense.VoucherDate__V_Date;
                Recp.ChqDate__V_ChqDate = oExpense.ChqDate__V_ChqDate;
                Recp.ChqNo__V_ChqNo = oExpense.ChqNo__V_ChqNo;
                Recp.Branch__V_Branch = oExpense.Branch__V_Branch;
                Recp.DrawnOn__V_DrawnOn = oExpense.DrawnOn__V_DrawnOn;
                Recp.VchFlag__V_VchFlag = oExpense.VchFlag__V_VchFlag;
                Recp.BankDate__V_BankDate = oExpense.BankDate__V_BankDate;
                Recp.Account3Id__V_Acc3Id = oExpense.Account3Id__V_Acc3Id;
                Recp.vehicleId__V_vehicleId = oExpense.vehicleId__V_vehicleId;
                Recp.VoucherType__V_Type = "Expense";

                // Deleting both old rows before re-inserting lets an edit reuse the "New" insert
                // path. Without the delete, each edit would add a second pair under the same id.
                if (SaveFlag == "Edit")
                {
                    string _Query;
                    _Query = "Delete from vouchers where V_Id=" + oExpense.ID__V_Id + " and V_EntryType='EXP'";
                    cn = objCmp.ConnectForReader();
                    MySqlCommand cmd = new MySqlCommand(_Query, cn);
                    cmd.ExecuteNonQuery();
                }


                // Both rows go through VoucherDL's "New" path, even when editing, because the old
                // rows were removed above.
                oVDL.Save(pay, "New");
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
        /// Worked example: with a pattern of "yyMM0000", characters are peeled off the end until no
        /// '0' is left in the remainder. That gives the number format "0000" and the date format
        /// "yyMM", so 42 becomes the voucher date rendered as yyMM followed by "0042". With the
        /// default "00000" the remainder is empty and 42 becomes "00042".
        /// </summary>
        public string GetVoucherNumber(long no, DateTime dtdate)
        {
            try
            {
                string fs = INIAccess.INIRead(oGlobal.CompanyIni, "Common", "VNumberFormate", "00000");
                string VchNo = "";
                // Each peeled character is appended in reverse order, and peeling continues past
                // non-zero characters until the remaining prefix holds no '0' at all.
                while (fs.Contains("0"))
                {
                    int index = fs.Length;
                    VchNo += fs.Substring(index - 1, 1);
                    fs = fs.Substring(0, index - 1);
                }

                VchNo = no.ToString(VchNo);
                string retVal = "";
                // An empty remainder means the pattern was digits only, so no date prefix is
                // added.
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
        /// Always returns 0, whether the deletion succeeded or an exception was logged.
        /// </summary>
        public int Delete(long Id)
        {
            try
            {
                string SourceQuery = "";

                ////To Update Opening for Account
                cn = this.objCmp.ConnectForReader();
                // The affected account ids are read before the rows are deleted, because the
                // balance update afterwards needs to know which accounts the expense touched.
                SourceQuery = "select *  from vouchers where V_Id=" + Id + " and V_EntryType in ('EXP')";
                MySqlCommand cmd = new MySqlCommand(SourceQuery, cn);
                string[] AccIdCollection = new string[10];
                MySqlDataReader reader = cmd.ExecuteReader();
                int i = 0;
                while (reader.Read())
                {
                    AccIdCollection[i] = Convert.ToInt64(reader["V_AccId"].ToString()).ToString();
                    i++;
                }
                reader.Close();
                ///To Delete Query for Voucher
                SourceQuery = "Delete from vouchers where V_Id=" + Id + " and V_EntryType = 'EXP'";
                cn = this.objCmp.ConnectForReader();
                MySqlCommand cmd1 = new MySqlCommand(SourceQuery, cn);
                cmd1.ExecuteNonQuery();
                // Recalculation runs only after the delete, so the updated opening and closing
                // balances no longer include the removed rows. The loop stops at the first unused
                // slot.
                for (i = 0; i < AccIdCollection.Length; i++)
                {
                    if (AccIdCollection[i] != null)
                    {
                        Int64 AccId = Int64.Parse(AccIdCollection[i].ToString());
                        ABM6_Account.UpdateOP.UpdateopeningClosing(AccId, objCmp, oGlobal, ObjAmiDL);
                    }
                    else
                    {
                        break;
                    }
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
        /// Returns an Expense assembled from both voucher rows, an Expense with default fields if
        /// the reader loop body never runs, or null after logging an error.
        /// </summary>
        public Expense Read(long VoucherId)
        {

            try
            {
                Expense Pay = new Expense();
                Voucher pay, rept;
                pay = new Voucher();
                rept = new Voucher();
                cn = objCmp.ConnectForReader();
                // The left join keeps the voucher rows even when no vehicle matches, and ifnull
                // turns a missing vehicle number into an empty TrailorNo.
                string sql = " select A.*,ifnull(B.vehicleNo,'') TrailorNo from ( ";
                sql += " select * from vouchers where V_Id=" + VoucherId + " and V_EntryType = 'EXP' ";
                sql += "  ) A Left join ";
                sql += " (select V_Id VId,V_No vehicleNo from  vehicle ) B on A.V_vehicleId = B.VId ";
                MySqlCommand cmd = new MySqlCommand(sql, cn);
                MySqlDataReader reader = cmd.ExecuteReader();
                reader.Read();
                while (reader.Read())
                {
                    // Both rows are reloaded through VoucherDL by serial number: 1 gives the
                    // expense (debit) line and 9 gives the cash or bank (credit) line.
                    pay = oVDL.Read(VoucherId, 1, "Exp");
                    rept = oVDL.Read(VoucherId, 9, "Exp");

                    Pay.ID__V_Id = pay.ID__V_Id;
                    Pay.MacId__V_MacId = pay.MacId__V_MacId;
                    Pay.RecordId__V_RecId = pay.RecordId__V_RecId;
                    // Serial number 0, account id 0 and sign "A" mark the result as a combined
                    // expense rather than either stored row. The per-side accounts go into
                    // ExpenseAccountId and CashBankAccountId below.
                    Pay.SerialNumber__V_SrNo = 0;
                    Pay.VoucherDate__V_Date = pay.VoucherDate__V_Date;
                    Pay.AccountId__V_AccId = 0;
                    Pay.Amount__V_Amt = pay.Amount__V_Amt;
                    Pay.AmountSign__V_Sign = "A";
                    Pay.RefNo__V_RefNo = pay.RefNo__V_RefNo;
                    Pay.RefType__V_RefType = pay.RefType__V_RefType;
                    Pay.Remarks__V_Remarks = pay.Remarks__V_Remarks;
                    // The voucher flag, cheque, bank and third-account details come from the
                    // credit row, while the numbering, remarks and extras come from the debit row.
                    Pay.VchFlag__V_VchFlag = rept.VchFlag__V_VchFlag;
                    Pay.VoucherType__V_Type = pay.VoucherType__V_Type;
                    Pay.Prefix__V_Prefix = pay.Prefix__V_Prefix;
                    Pay.Suffix__V_Suffix = pay.Suffix__V_Suffix;
                    Pay.VchNo__V_VchNo = pay.VchNo__V_VchNo;
                    Pay.VoucherNo__V_VoucherNo = pay.VoucherNo__V_VoucherNo;
                    Pay.VoucherType2__V_Type2 = pay.VoucherType2__V_Type2;
                    Pay.Prefix2__V_Prefix2 = pay.Prefix2__V_Prefix2;
                    Pay.Suffix2__V_Suffix2 = pay.Suffix2__V_Suffix2;
                    Pay.VchNo2__V_VchNo2 = pay.VchNo2__V_VchNo2;
                    Pay.VoucherNo2__V_VoucherNo2 = pay.VoucherNo2__V_VoucherNo2;
                    Pay.Flag__V_Flag = pay.Flag__V_Flag;
                    Pay.Extra1__V_Extra1 = pay.Extra1__V_Extra1;
                    Pay.Extra2__V_Extra2 = pay.Extra2__V_Extra2;
                    Pay.Extra3__V_Extra3 = pay.Extra3__V_Extra3;

                    Pay.ExpenseAccountId = pay.AccountId__V_AccId;
                    Pay.ExpenseAccountName = pay.AccountName;
                    Pay.CashBankAccountId = rept.AccountId__V_AccId;
                    Pay.CashBankAccountName = rept.AccountName;
                    Pay.ExpenseAmount = rept.Amount__V_Amt;
                    Pay.ChqNo__V_ChqNo = rept.ChqNo__V_ChqNo;
                    Pay.ChqDate__V_ChqDate = rept.ChqDate__V_ChqDate;
                    Pay.DrawnOn__V_DrawnOn = rept.DrawnOn__V_DrawnOn;
                    Pay.Branch__V_Branch = rept.Branch__V_Branch;
                    Pay.BankDate__V_BankDate = rept.BankDate__V_BankDate;
                    Pay.Account3Id__V_Acc3Id = rept.Account3Id__V_Acc3Id;

                    Pay.TrailorNo = reader["TrailorNo"].ToString();
                    // Throws if V_vehicleId is NULL or empty, which sends control to the catch
                    // block and makes the method return null.
                    Pay.vehicleId__V_vehicleId = long.Parse(reader["V_vehicleId"].ToString());
                }
                reader.Close();
                return Pay;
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
        /// Returns the next voucher number: the highest V_VchNo among current-year expense vouchers
        /// plus one (for example 17 gives 18), 1 when MAX returns NULL because nothing matches, and
        /// 0 if no row comes back or an error is logged.
        /// </summary>
        public int GetVchNo(int Month, int Day)
        {

            try
            {
                cn = objCmp.ConnectForReader();
                int iVch = 0;
                string sql = "select max(V_VchNo) from vouchers where V_Type='Expense' and V_EntryType = 'EXP' and V_Year = @Year";
                // A day or month of zero or less adds no filter, so numbering can run per day, per
                // month, or across the whole year, depending on the caller.
                if (Day > 0)
                    sql += "  and day(V_Date) = " + Day;
                if (Month > 0)
                    sql += " and month(V_Date) = " + Month;

                MySqlCommand cmd = new MySqlCommand(sql, cn);
                cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                MySqlDataReader reader = cmd.ExecuteReader();
                if (reader.HasRows)
                {
                    reader.Read();
                    if (reader.GetValue(0) is System.DBNull )
                    {
                        iVch = 1;
                    }
                    else
                    {
                        iVch = int.Parse(reader.GetValue(0).ToString());
                        iVch++;
                    }
                }
                reader.Close();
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
        /// Returns true when no other expense voucher in the current year has this number, using
        /// the same optional day and month scope as GetVchNo. Excluding Id stops a voucher being
        /// edited from clashing with its own row.
        /// </summary>
        public bool Validate_RcptNo(long InvNo, long Id, int Month, int Day)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                string sql = "select count(*) from vouchers where V_Type = 'Expense' and V_EntryType = 'EXP' and V_Year = @Year and V_VchNo = " + InvNo + " and V_Id != " + Id;
                if (Day > 0)
                    sql += "  and day(V_Date) = " + Day;
                if (Month > 0)
                    sql += " and month(V_Date) = " + Month;

                MySqlCommand cmd = new MySqlCommand(sql, cn);
                cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                int n = int.Parse(cmd.ExecuteScalar().ToString());

                if (n == 0)
                {
                    return true;
                }
                return false;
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
        /// Rows are added to the caller's DataTable, each row pairing the serial 1 expense line
        /// with its serial 9 cash or bank line through the self-join on V_Id and V_EntryType.
        /// Account names come from account_master. If an exception is logged, dt may hold partial
        /// results.
        /// </summary>
        public void ReadAll_DataTable(ref DataTable dt, string SDate, string EDate, int ExpenseId, int CashBankId, string strStartNum, string strEndNum, int ChqNo, string VchFlag, long UserId,long vehicleId)
        {
            try
            {
                List<Expense> Lst = new List<Expense>();

                cn = this.objCmp.ConnectForReader();
                string sql = "";
                sql = sql + " select V.*,AM.AM_AccName ExpenseName ,AM1.AM_AccName CashBankName , " + System.Environment.NewLine;
                sql = sql + " V1.V_AccId CashBankId, V1.V_Amt BankAmt,V1.V_Sign BankSign, V1.V_ChqNo ChqNo,V1.V_ChqDate ChqDate,V1.V_DrawnOn DrawnOn,V1.V_Branch Branch " + System.Environment.NewLine;
                sql = sql + " from vouchers V,account_master AM ,vouchers V1,account_master AM1  " + System.Environment.NewLine;
                sql = sql + " where V.V_AccId = AM.AM_AccId and V.V_Id = V1.V_Id and V.V_EntryType = V1.V_EntryType and V1.V_AccId = AM1.AM_AccId " + System.Environment.NewLine;
                sql = sql + " and V.V_type='Expense' and V.V_EntryType ='EXP' and V.V_srno=1 and V1.V_srno=9 " + System.Environment.NewLine;

                // A filter value of zero or less, or an empty string, leaves that filter out, so
                // calling with all defaults lists every expense.
                if (ChqNo > 0)
                    sql = sql + " and V.V_ChqNo = " + ChqNo + "  " + System.Environment.NewLine;

                if (strStartNum != "" && strEndNum != "")
                    sql = sql + " and V.V_VchNo between  (@StartNum) and (@EndNum)  " + System.Environment.NewLine;

                if (ExpenseId > 0)
                    sql = sql + " and V.V_AccID = " + ExpenseId + "  " + System.Environment.NewLine;

                if (CashBankId > 0)
                    sql = sql + " and V1.V_AccID = " + CashBankId + "  " + System.Environment.NewLine;

                if (UserId > 0)
                    sql = sql + " and V.V_UserId = " + UserId + "  " + System.Environment.NewLine;

                // The string "null" selects vouchers whose flag is a single space, and any other
                // non-empty value is matched exactly through @VchFlag.
                if (VchFlag.ToString() != "")
                {
                    if (VchFlag == "null")
                        sql = sql + " and V.V_VchFlag  = ' ' " + System.Environment.NewLine;
                    else
                        sql = sql + " and V.V_VchFlag = @VchFlag" + System.Environment.NewLine;
                }
                if (vehicleId > 0)
                {
                    sql = sql + " and V.V_vehicleId  = " + vehicleId + " " + System.Environment.NewLine;
                }

                // The year filter is added only when both dates fall inside the company's
                // financial period. A range reaching outside that period is filtered by date
                // alone.
                if (SDate != null && EDate != null)
                {
                    if (Company.FromDate <= Convert.ToDateTime(SDate) && Convert.ToDateTime(EDate) <= Company.ToDate)
                    {
                        sql = sql + " And V.V_Year = @Year ";
                    }
                    sql = sql + "  and date(V.V_Date) BETWEEN   (@SDate) " +
                "AND  ( @EDate) " + System.Environment.NewLine;
                }

                sql = sql + " order by V.V_Date,V.V_VchNo ";

                // Every parameter is bound even when its placeholder was not added to the SQL, so
                // the binding does not have to mirror the conditional text above.
                MySqlDataAdapter da = new MySqlDataAdapter(sql, cn);
                da.SelectCommand.Parameters.AddWithValue("@StartNum", strStartNum);
                da.SelectCommand.Parameters.AddWithValue("@EndNum", strEndNum);
                da.SelectCommand.Parameters.AddWithValue("@VchFlag", VchFlag);
                da.SelectCommand.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                da.SelectCommand.Parameters.AddWithValue("@SDate", SDate);
                da.SelectCommand.Parameters.AddWithValue("@EDate", EDate);
                da.Fill(dt);

                cn = objCmp.ConnectForReader();

                // TrailorNo is filled by a separate vehicle lookup per row. Rows whose vehicle id
                // matches nothing, or only matches an empty number, keep a DBNull value in this
                // column.
                dt.Columns.Add("TrailorNo");
                for (int cnt = 0; cnt < dt.Rows.Count; cnt++)
                {
                    string _vehicleId = dt.Rows[cnt]["V_vehicleId"].ToString();
                    string sQuery = " select V_No TrailorNo from  vehicle  where V_Id = @VehicleId";

                    da = new MySqlDataAdapter(sQuery, cn);
                    da.SelectCommand.Parameters.AddWithValue("@VehicleId", _vehicleId);
                    DataTable dt1 = new DataTable();
                    da.Fill(dt1);
                    for (int cnt1 = 0; cnt1 < dt1.Rows.Count; cnt1++)
                    {
                        if (dt1.Rows[cnt1]["TrailorNo"] != null && dt1.Rows[cnt1]["TrailorNo"].ToString() != "")
                        {
                            dt.Rows[cnt]["TrailorNo"] = dt1.Rows[cnt1]["TrailorNo"].ToString();
                        }
                    }
                }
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
