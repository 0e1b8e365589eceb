using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using MySql.Data.MySqlClient;
using Weldano;
using System.Windows.Forms;
using ABM6_reference;
using System.Reflection;
using ClassLibrary1;

namespace ABM6_Voucher.DataLayer
{
    public class VoucherDL
    {

        /// <summary>
        /// Company context. It supplies connections through ConnectForReader, plus the CurrentYear
        /// and MyYear values that limit the numbering queries and prefix generated ids.
        /// </summary>
        LorraTor.Company objCmp;
        /// <summary>
        /// Holds whichever connection the last method got. Every method that uses it assigns it
        /// first, so no method relies on the value another one left.
        /// </summary>
        MySqlConnection cn;
        /// <summary>
        /// Shared saver, built in the constructor from the same company and global objects. Every
        /// object save in this class passes through it after SaveFlag is set to New.
        /// </summary>
        LorraTor.AmiDataDL ObjAmiDL;
        /// <summary>
        /// Global settings read here: the current machine id MacId, the exception logger, the cash
        /// and bank group numbers, and the special account ids used by the receipt and payment
        /// report queries.
        /// </summary>
        LorraTor.ABM6_Global oGlobal;
        public int VId;
        /// <summary>
        /// Holds the latest error text. Each catch block rebuilds it before showing and logging it.
        /// </summary>
        string LogMessage = "";

        /// <summary>
        /// Keeps the company and global objects and creates the ObjAmiDL saver from them. No
        /// connection is opened here, because each method opens its own.
        /// </summary>
        public VoucherDL(LorraTor.Company ObjC, LorraTor.ABM6_Global OG)
        {
            objCmp = ObjC;
            ObjAmiDL = new LorraTor.AmiDataDL(ObjC, OG);
            oGlobal = OG;
        }

        /// <summary>
        /// Saves a new voucher line when SaveFlag is New. When OpeningFlag is true it also
        /// refreshes the opening and closing figures for the voucher's account. Any other SaveFlag
        /// skips the save, but the refresh still follows OpeningFlag. It returns 0 on success and
        /// after a caught exception alike, so the result carries no success signal.
        /// </summary>
        public int Save(Voucher oVoucher, string SaveFlag, bool OpeningFlag)
        {
            try
            {
                LorraTor.AmiData oData = new LorraTor.AmiData();
                long Id = 0;
                if (SaveFlag == "New")
                {
                    // Spells the amount out in words before the save, so the stored record holds
                    // both forms. The empty second argument is passed to CurrencyToWord unchanged.
                    oVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(oVoucher.Amount__V_Amt, "");
                    // oData and oVoucher now name the same object. TableName and SaveFlag, set
                    // next, therefore land on the caller's voucher and are still there after the
                    // call.
                    oData = oVoucher;
                    oData.TableName = "vouchers";
                    oData.SaveFlag = "New";
                    Id = ObjAmiDL.Save(oData);

                }

                // Runs even when SaveFlag is not New, so a caller can refresh an account's figures
                // without saving anything.
                if (OpeningFlag == true)
                  {
                    ABM6_Account.UpdateOP.UpdateopeningClosing_Transaction(oVoucher.AccountId__V_AccId, objCmp, oGlobal, ObjAmiDL);

                  }

                return 0;
            }
            catch (Exception ex)
            {
                // Every catch in this class follows this shape: "Err ~ class name ~ method
                // name()", then the message and the Source. GetCurrentMethod gives the name of the
                // running method, here Save. The text is shown in a modal MessageBox before it is
                // written to the exception log, so a failure waits on the dialog before it is
                // logged.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Works like the three-argument Save, except that the opening and closing refresh for
        /// oVoucher's account always runs, whatever SaveFlag is. It also returns 0 on every path.
        /// </summary>
        public int Save(Voucher oVoucher, string SaveFlag)
        {
            try
            {
                LorraTor.AmiData oData = new LorraTor.AmiData();
                long Id = 0;
                if (SaveFlag == "New")
                {
                    oVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(oVoucher.Amount__V_Amt, "");
                    oData = oVoucher;
                    oData.TableName = "vouchers";
                    oData.SaveFlag = "New";
                    Id = ObjAmiDL.Save(oData);
                }
                // The refresh follows the save and runs for every SaveFlag value, including values
                // that saved nothing.
                ABM6_Account.UpdateOP.UpdateopeningClosing_Transaction(oVoucher.AccountId__V_AccId, objCmp, oGlobal, ObjAmiDL);
                return 0;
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
        /// Saves a new voucher with generated numbers, then flags the job work entries listed in
        /// its Extra1 as cleared; Delete_TypeComm undoes both steps. Returns 1 on success, and also
        /// when SaveFlag is not New (in which case nothing happens). Returns 0 after a caught
        /// exception. If the save succeeds but the update fails, the voucher stays saved and its
        /// job work entries stay unflagged.
        /// </summary>
        public int Save_Comm(ABM6_Voucher.Voucher oVoucher, string SaveFlag)
        {
            try
            {
                LorraTor.AmiData oData = new LorraTor.AmiData();
                long Id = 0;
                if (SaveFlag == "New")
                {
                    // The machine id has to be set before GetRecId runs, because record numbers
                    // are counted per machine.
                    oVoucher.MacId__V_MacId = oGlobal.MacId;
                    // The voucher's Prefix is passed as the entry type, so record numbers run
                    // separately for each prefix, machine and current year.
                    oVoucher.RecordId__V_RecId = GetRecId(oVoucher.MacId__V_MacId, oVoucher.Prefix__V_Prefix);
                    // The same Prefix is GetId's module flag: G gives module 1 and any other
                    // prefix gives module 0. With five id digits, record 42 on machine 3 becomes
                    // 10300042 for G and 300042 otherwise, before the year prefix is added.
                    oVoucher.ID__V_Id = GetId(oVoucher.Prefix__V_Prefix, oVoucher.RecordId__V_RecId);
                    oVoucher.SaveFlag = "New";
                    oVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(oVoucher.Amount__V_Amt, "");
                    oData = oVoucher;
                    oData.TableName = "vouchers";
                    oData.SaveFlag = "New";
                    Id = ObjAmiDL.Save(oData);

                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand cmd = new MySqlCommand("", cn);
                    // Extra1 holds a comma-separated list of job work ids, and each id becomes its
                    // own @ImId parameter. For example, "12,15" gives IN (@ImId0,@ImId1) and sets
                    // IM_Cleared to T on both rows.
                    string Strque = " update jobwork_master set IM_Cleared = 'T' where IM_Id in (" + AddInParameters(cmd, oVoucher.Extra1__V_Extra1, "ImId") + ") ";
                    cmd.CommandText = Strque;
                    cmd.ExecuteNonQuery();
                }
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

        private static string AddInParameters(MySqlCommand cmd, string list, string prefix)
        {
            List<string> names = new List<string>();
            // Null is treated as an empty list. RemoveEmptyEntries drops the empty pieces between
            // adjacent commas, so "a,,b" yields two parts.
            string[] parts = (list ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < parts.Length; i++)
            {
                // Strips spaces, then single quotes, then spaces again. Quoted lists like '5','6'
                // and plain lists like 5, 6 both give bare values, which are added as strings.
                string value = parts[i].Trim().Trim('\'').Trim();
                if (value == "")
                    continue;
                // Names use the original part index, so a part made only of spaces or quotes
                // leaves a gap: "a, ,b" gives @p0 and @p2. Each call on the same command needs its
                // own prefix to keep the names distinct.
                string name = "@" + prefix + i;
                cmd.Parameters.AddWithValue(name, value);
                names.Add(name);
            }
            // Joined with commas only; the caller writes the surrounding parentheses.
            return string.Join(",", names);
        }

        /// <summary>
        /// Lists one account's voucher lines between two dates. Each entry is a Voucher holding
        /// only V_Id, stored in the voucher-number property. There is one entry per stored line, so
        /// a voucher with several lines on the account appears several times. Returns an empty list
        /// when nothing matches and null after a caught exception.
        /// </summary>
        public List<Voucher> ReadAll_Voouchers_Id(long Id, String FDate, String TDate, String flag)
        {
            try
            {
                List<Voucher> lstVoucher = new List<Voucher>();
                cn = objCmp.ConnectForReader(0);
                string Strque = "";

                // date() drops the time of V_Date, and BETWEEN includes both ends, so equal FDate
                // and TDate return that whole day. The dates go in as text, so they need a form
                // MySQL can compare with a date, such as yyyy-MM-dd.
                Strque = "select * from vouchers where V_AccId=" + Id + " and date(V_Date) " + "BETWEEN @FDate and @TDate order by V_date";

                MySqlCommand cmd = new MySqlCommand(Strque, cn);
                cmd.Parameters.AddWithValue("@FDate", FDate.ToString());
                cmd.Parameters.AddWithValue("@TDate", TDate.ToString());

                MySqlDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {

                    Voucher vObj = new Voucher();

                    // Only V_Id is copied, and it goes into VoucherNo__V_VoucherNo, not the id
                    // property. All other fields keep their defaults.
                    vObj.VoucherNo__V_VoucherNo = dr["V_Id"].ToString();

                    lstVoucher.Add(vObj);
                }
                dr.Close();
                return lstVoucher;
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
        /// Builds a voucher id from a module digit, the zero-padded machine id, a record number
        /// padded to the configured width, and the company year in front. Worked example: Flag G,
        /// MacId 3, width 5, RecId 42 gives 103 × 100000 + 42 = 10300042, and with MyYear printed
        /// as 25 the result is 2510300042. Returns 0 after a caught exception, such as a
        /// non-numeric INI value or a result longer than long.Parse accepts.
        /// </summary>
        public long GetId(String Flag, long RecId)
        {
            try
            {
                long Id;
                int iModuleId = 0;

                // Only G selects module 1; null and every other string leave the module at 0.
                if (Flag == "G")
                {
                    iModuleId = 1;
                }
                else if (Flag == null)
                {
                    iModuleId = 0;
                }

                // Machine Ids below 10 are padded with a zero, so "G" with MacId 3 becomes 103
                // and MacId 9 becomes 109, while MacId 12 gives 112. With module 0,
                // int.Parse drops the leading zero, so MacId 3 gives just 3.
                if (oGlobal.MacId < 10)
                    iModuleId = int.Parse(iModuleId + "0" + oGlobal.MacId.ToString());
                else
                    iModuleId = int.Parse(iModuleId + oGlobal.MacId.ToString());

                // The record-number width comes from the MasterIdDigits entry in the Common
                // section of the company INI file, with "5" passed as the fallback.
                string nDigits = INIAccess.INIRead(oGlobal.CompanyIni, "Common", "MasterIdDigits", "5");

                int iDigits = System.Convert.ToInt32(nDigits);

                // Ten to the power of the width. Math.Pow returns a double, which is converted
                // back to long, so width 5 gives 100000.
                long iPowFactor = System.Convert.ToInt64(Math.Pow(10, iDigits));

                // Ids stay distinct only while RecId is below iPowFactor. With width 5, RecId
                // 100000 on module 103 gives 10400000, the same as RecId 0 on module 104.
                Id = (iModuleId) * iPowFactor + RecId;



                // The year is joined as text, not added, so it shifts the number left by its own
                // digit count. The joined string must not exceed long.MaxValue; otherwise
                // long.Parse throws and the method returns 0.
                string tempId = objCmp.MyYear.ToString() + Id.ToString();
                Id = long.Parse(tempId);

                return Id;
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
        /// Returns the next record number for a machine and entry type within the company's current
        /// year. That is the highest stored V_RecId plus one, or 1 when no line matches. Returns 0
        /// after a caught exception.
        /// </summary>
        public int GetRecId(long MacId, string EntryType)
        {
            try
            {
                cn = objCmp.ConnectForReader(2);

                int RecId = 0;

                // MacId goes into the SQL as a number and CurrentYear as quoted text. Only the
                // entry type is a parameter, with null sent as an empty string.
                string SQl = "select max(V_RecId) from vouchers where V_MacId=" + MacId + " and V_EntryType=@EntryType and V_Year  = '" + objCmp.CurrentYear + "'";

                MySqlCommand cmd = new MySqlCommand(SQl, cn);
                cmd.Parameters.AddWithValue("@EntryType", EntryType ?? "");

                MySqlDataReader dr = cmd.ExecuteReader();

                dr.Read();

                // MAX over no rows still returns one row holding NULL. DBNull therefore means no
                // earlier record, so numbering starts at 1; otherwise a stored 17 becomes 18.
                if (dr.GetValue(0) is DBNull)
                {
                    RecId = 1;
                }
                else
                {
                    RecId = int.Parse(dr.GetValue(0).ToString());
                    RecId++;
                }

                dr.Close();
                // This is the only method here that closes its connection, and it does so after
                // closing the reader.
                cn.Close();

                return RecId;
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
        /// Returns the next voucher number for a voucher type within the current year: the highest
        /// stored V_VchNo plus one, or 1 when that type has none yet. Unlike GetRecId, the count is
        /// not split by machine. Returns 0 after a caught exception.
        /// </summary>
        public int GetVchNo(string strType)
        {

            int VchNo;
            string Strque = "";
            MySqlCommand cmd;
            MySqlDataReader dr;

            try
            {
                cn = objCmp.ConnectForReader(0);

                VchNo = 0;

                Strque = "select max(V_VchNo) from vouchers where V_Type=@Type  and V_Year = '" + objCmp.CurrentYear + "' ";

                cmd = new MySqlCommand(Strque, cn);
                cmd.Parameters.AddWithValue("@Type", strType ?? "");

                dr = cmd.ExecuteReader();

                dr.Read();

                // MAX gives NULL when no row matches, so the first voucher of a type in a year is
                // number 1.
                if (dr.GetValue(0) is DBNull)
                {
                    VchNo = 1;
                }
                else
                {
                    VchNo = int.Parse(dr.GetValue(0).ToString());
                    VchNo++;
                }

                dr.Close();

                return VchNo;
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
        /// Pads a voucher number to at least five digits with leading zeros. The 00000 format only
        /// sets a minimum width: 7 gives 00007, 123456 stays 123456, and -7 keeps its sign as
        /// -00007.
        /// </summary>
        public string GetVoucherNo(long VchNo)
        {
            try
            {
                String lformat = "00000";

                String Flag = VchNo.ToString(lformat);

                return Flag;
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
        /// Reads the first voucher line whose V_OrderId, serial number and entry type match,
        /// together with its account name. The inner join to account_master drops lines whose
        /// account is missing. Returns an empty Voucher when nothing matches and null after a
        /// caught exception, so callers see no match and failure differently.
        /// </summary>
        public Voucher ReadForAdv(long VoucherId, int SrNo, string Type)
        {

            string strSql;
            MySqlCommand cmd;
            MySqlDataReader dr;
            Voucher VObj;

            try
            {

                // VoucherId is matched against V_OrderId, not V_Id, so this finds a line by the
                // order it belongs to. ReadAdvpymt runs the same query against V_Id.
                strSql = "select V.*,AM.AM_AccName AccName from vouchers V,account_master AM where V.V_AccId = AM.AM_AccId and  V_OrderId=" + VoucherId + " and V_SrNo=" + SrNo
                    + " and V_EntryType=@Type";

                cn = objCmp.ConnectForReader(1);

                cmd = new MySqlCommand(strSql, cn);
                cmd.Parameters.AddWithValue("@Type", Type ?? "");

                dr = cmd.ExecuteReader();

                // Created before the row check, so a query with no match still returns an object
                // with default values rather than null.
                VObj = new Voucher();

                // Only the first row is read. The query has no ORDER BY, so when several lines
                // match, MySQL decides which one comes first and the rest are ignored.
                if (dr.HasRows)
                {
                    dr.Read();

                    VObj.ID__V_Id = System.Convert.ToInt64(dr["V_Id"].ToString());
                    VObj.MacId__V_MacId = System.Convert.ToInt32(dr["V_MacId"].ToString());
                    VObj.RecordId__V_RecId = System.Convert.ToInt32(dr["V_RecId"].ToString());
                    VObj.UserId__V_UserId = System.Convert.ToInt32(dr["V_UserId"].ToString());
                    VObj.EntryType__V_EntryType = dr["V_EntryType"].ToString();
                    VObj.SerialNumber__V_SrNo = System.Convert.ToInt32(dr["V_SrNo"].ToString());

                    // Dates are copied only when the column is non-empty. A NULL date reads as
                    // DBNull, whose text is empty, so the property keeps its default.
                    if (dr["V_Date"] != null && dr["V_Date"].ToString() != "")
                        VObj.VoucherDate__V_Date = System.Convert.ToDateTime(dr["V_Date"].ToString());

                    if (dr["V_EntryDate"] != null && dr["V_EntryDate"].ToString() != "")
                        VObj.EntryDate__V_EntryDate = System.Convert.ToDateTime(dr["V_EntryDate"].ToString());

                    // Numbers are converted from their column text, so a NULL here becomes an
                    // empty string. Convert then throws FormatException and the read returns null
                    // through the catch. The same applies to V_VchNo2 and the other unguarded
                    // conversions below.
                    VObj.AccountId__V_AccId = System.Convert.ToInt32(dr["V_AccId"].ToString());
                    VObj.AccountName = dr["AccName"].ToString();
                    VObj.Amount__V_Amt = System.Convert.ToDouble(dr["V_Amt"].ToString());
                    VObj.AmountSign__V_Sign = dr["V_Sign"].ToString();
                    VObj.RefNo__V_RefNo = dr["V_RefNo"].ToString();
                    VObj.RefType__V_RefType = dr["V_RefType"].ToString();
                    VObj.BankName__V_BankName = dr["V_BankName"].ToString();
                    VObj.Remarks__V_Remarks = dr["V_Remarks"].ToString();
                    VObj.VoucherType__V_Type = dr["V_Type"].ToString();
                    VObj.Prefix__V_Prefix = dr["V_Prefix"].ToString();
                    VObj.Suffix__V_Suffix = dr["V_Suffix"].ToString();
                    VObj.VchNo__V_VchNo = System.Convert.ToInt32(dr["V_VchNo"].ToString());
                    VObj.VoucherNo__V_VoucherNo = dr["V_VoucherNo"].ToString();
                    VObj.VoucherType2__V_Type2 = dr["V_Type2"].ToString();
                    VObj.Prefix2__V_Prefix2 = dr["V_Prefix2"].ToString();
                    VObj.Suffix2__V_Suffix2 = dr["V_Suffix2"].ToString();
                    VObj.VchNo2__V_VchNo2 = System.Convert.ToInt32(dr["V_VchNo2"].ToString());
                    VObj.VoucherNo2__V_VoucherNo2 = dr["V_VoucherNo2"].ToString();
                    VObj.Flag__V_Flag = dr["V_Flag"].ToString();
                    VObj.Extra1__V_Extra1 = dr["V_Extra1"].ToString();
                    VObj.Extra2__V_Extra2 = dr["V_Extra2"].ToString();
                    VObj.Extra3__V_Extra3 = dr["V_Extra3"].ToString();

                }

                dr.Close();
                return VObj;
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
        /// Reads one voucher line by V_Id, serial number and entry type, along with the names of
        /// its main and second accounts. Both joins are left joins, so the line is returned even
        /// when either account is missing; the missing name is left empty. Returns an empty Voucher
        /// on no match and null after a caught exception.
        /// </summary>
        public Voucher Read(long VoucherId, int SrNo, string Type)
        {
            string strSql;
            MySqlCommand cmd;
            MySqlDataReader dr;
            Voucher VObj;

            try
            {
                cn = objCmp.ConnectForReader(1);

                // Subquery A picks the line first. B and C then add AccName for V_AccId and
                // CustName for V_Acc2Id, each from its own pass over account_master.
                strSql = "select * from (" + Environment.NewLine;

                strSql = strSql + "select * from vouchers where V_Id=" + VoucherId + " and V_SrNo=" + SrNo + " and V_EntryType=@Type " + Environment.NewLine;

                strSql = strSql + " ) A" + Environment.NewLine;

                strSql = strSql + " left join (select AM_AccId,AM_AccName AccName from account_master ) B  on B.AM_AccId = A.V_AccId " + Environment.NewLine;
                strSql = strSql + " left join (select AM_AccId,AM_AccName CustName from account_master ) C  on C.AM_AccId = A.V_Acc2Id " + Environment.NewLine;

                cmd = new MySqlCommand(strSql, cn);
                cmd.Parameters.AddWithValue("@Type", Type ?? "");

                dr = cmd.ExecuteReader();

                VObj = new Voucher();

                if (dr.HasRows)
                {
                    dr.Read();

                    VObj.ID__V_Id = System.Convert.ToInt64(dr["V_Id"].ToString());
                    VObj.MacId__V_MacId = System.Convert.ToInt32(dr["V_MacId"].ToString());
                    VObj.RecordId__V_RecId = System.Convert.ToInt32(dr["V_RecId"].ToString());
                    VObj.UserId__V_UserId = System.Convert.ToInt32(dr["V_UserId"].ToString());
                    VObj.EntryType__V_EntryType = dr["V_EntryType"].ToString();
                    VObj.Year__V_Year = dr["V_Year"].ToString();
                    VObj.VchFlag__V_VchFlag = dr["V_VchFlag"].ToString();
                    VObj.SerialNumber__V_SrNo = System.Convert.ToInt32(dr["V_SrNo"].ToString());

                    if (dr["V_Date"] != null && dr["V_Date"].ToString() != "")
                        VObj.VoucherDate__V_Date = System.Convert.ToDateTime(dr["V_Date"].ToString());

                    if (dr["V_EntryDate"] != null && dr["V_EntryDate"].ToString() != "")
                        VObj.EntryDate__V_EntryDate = System.Convert.ToDateTime(dr["V_EntryDate"].ToString());

                    VObj.AccountId__V_AccId = System.Convert.ToInt32(dr["V_AccId"].ToString());

                    // The second and third accounts are optional. A NULL column reads as empty
                    // text and leaves the property at its default.
                    if (dr["V_Acc2Id"] != null && dr["V_Acc2Id"].ToString() != "")
                        VObj.Account2Id__V_Acc2Id = System.Convert.ToInt32(dr["V_Acc2Id"].ToString());

                    if (dr["V_Acc3Id"] != null && dr["V_Acc3Id"].ToString() != "")
                        VObj.Account3Id__V_Acc3Id = System.Convert.ToInt32(dr["V_Acc3Id"].ToString());

                    // AccName is copied even when the left join found no account, which gives an
                    // empty string.
                    VObj.AccountName = dr["AccName"].ToString();
                    // CustName is set only when the second account was found; otherwise the
                    // property keeps the Voucher default.
                    if (dr["CustName"] != null && dr["CustName"].ToString() != "")
                        VObj.CustName = dr["CustName"].ToString();

                    VObj.Amount__V_Amt = System.Convert.ToDouble(dr["V_Amt"].ToString());

                    VObj.AmountSign__V_Sign = dr["V_Sign"].ToString();

                    VObj.TaxableAmt__V_TaxableAmt = System.Convert.ToDouble(dr["V_TaxableAmt"].ToString());
                    VObj.CGSTAmt__V_CGSTAmt = System.Convert.ToDouble(dr["V_CGSTAmt"].ToString());
                    VObj.SGSTAmt__V_SGSTAmt = System.Convert.ToDouble(dr["V_SGSTAmt"].ToString());
                    VObj.IGSTAmt__V_IGSTAmt = System.Convert.ToDouble(dr["V_IGSTAmt"].ToString());
                    VObj.GSTAmt__V_GSTAmt = System.Convert.ToDouble(dr["V_GSTAmt"].ToString());
                    VObj.RndAmt__V_RndAmt = System.Convert.ToDouble(dr["V_RndAmt"].ToString());


                    VObj.RefNo__V_RefNo = dr["V_RefNo"].ToString();

                    VObj.RefType__V_RefType = dr["V_RefType"].ToString();
                    VObj.BankName__V_BankName = dr["V_BankName"].ToString();
                    VObj.Remarks__V_Remarks = dr["V_Remarks"].ToString();
                    VObj.Extra1__V_Extra1 = dr["V_Extra1"].ToString();

                    VObj.VoucherType__V_Type = dr["V_Type"].ToString();
                    VObj.Prefix__V_Prefix = dr["V_Prefix"].ToString();
                    VObj.Suffix__V_Suffix = dr["V_Suffix"].ToString();

                    VObj.VchNo__V_VchNo = System.Convert.ToInt32(dr["V_VchNo"].ToString());
                    VObj.VoucherNo__V_VoucherNo = dr["V_VoucherNo"].ToString();
                    VObj.VoucherType2__V_Type2 = dr["V_Type2"].ToString();
                    VObj.Prefix2__V_Prefix2 = dr["V_Prefix2"].ToString();
                    VObj.Suffix2__V_Suffix2 = dr["V_Suffix2"].ToString();

                    if (dr["V_VchNo2"] != null && dr["V_VchNo2"].ToString() != "")
                        VObj.VchNo2__V_VchNo2 = System.Convert.ToInt32(dr["V_VchNo2"].ToString());

                    VObj.VoucherNo2__V_VoucherNo2 = dr["V_VoucherNo2"].ToString();

                    if (dr["V_Flag"] != null && dr["V_Flag"].ToString() != "")
                        VObj.Flag__V_Flag = dr["V_Flag"].ToString();

                    VObj.Extra1__V_Extra1 = dr["V_Extra1"].ToString();
                    VObj.Extra2__V_Extra2 = dr["V_Extra2"].ToString();
                    VObj.Extra3__V_Extra3 = dr["V_Extra3"].ToString();
                    // long.Parse also needs V_OrderId to be present; a NULL here also ends in the
                    // catch.
                    VObj.OrderId__V_OrderId = long.Parse(dr["V_OrderId"].ToString());

                    if (dr["V_ReferenceFlag"] != null && dr["V_ReferenceFlag"].ToString() != "")
                        VObj.ReferenceFlag__V_ReferenceFlag = dr["V_ReferenceFlag"].ToString();
                    else
                        VObj.ReferenceFlag__V_ReferenceFlag = "";



                    VObj.PymtMode__V_PymtMode = dr["V_PymtMode"].ToString();       // Cash  Or Bank
                    VObj.ChqNo__V_ChqNo = dr["V_ChqNo"].ToString();        // Cheque Number
                    if (dr["V_ChqDate"] != null && dr["V_ChqDate"].ToString() != "")
                        VObj.ChqDate__V_ChqDate = System.Convert.ToDateTime(dr["V_ChqDate"].ToString());    // Cheque DATED

                    VObj.DrawnOn__V_DrawnOn = dr["V_DrawnOn"].ToString();          // Drawn On  
                    VObj.Branch__V_Branch = dr["V_Branch"].ToString();

                    // A numeric cheque number, separate from the text V_ChqNo, parsed only when
                    // present.
                    if (dr["V_chqNum"] != null && dr["V_chqNum"].ToString() != "")
                        VObj.ChqNum__V_chqNum = long.Parse(dr["V_chqNum"].ToString());

                    if (dr["V_BankDate"] != null && dr["V_BankDate"].ToString() != "")
                        VObj.BankDate__V_BankDate = System.Convert.ToDateTime(dr["V_BankDate"].ToString());

                    // This second check decides the empty case: a missing or empty V_ReferenceFlag
                    // ends as F, while a non-empty flag is copied unchanged.
                    if (dr["V_ReferenceFlag"] != null && dr["V_ReferenceFlag"].ToString() != "")
                        VObj.ReferenceFlag__V_ReferenceFlag = dr["V_ReferenceFlag"].ToString();
                    else
                        VObj.ReferenceFlag__V_ReferenceFlag = "F";


                }
                dr.Close();
                return VObj;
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
        /// Same as ReadForAdv, but VoucherId is matched against V_Id. Reads the first matching line
        /// with its account name, and returns an empty Voucher on no match and null after a caught
        /// exception.
        /// </summary>
        public Voucher ReadAdvpymt(long VoucherId, int SrNo, string Type)
        {

            string strSql;
            MySqlCommand cmd;
            MySqlDataReader dr;
            Voucher VObj;

            try
            {

                strSql = "select V.*,AM.AM_AccName AccName from vouchers V,account_master AM where V.V_AccId = AM.AM_AccId and  V_Id=" + VoucherId
                    + " and V_SrNo=" + SrNo + " and V_EntryType=@Type";

                cn = objCmp.ConnectForReader(1);

                cn = objCmp.ConnectForReader(0);

                cmd = new MySqlCommand(strSql, cn);
                cmd.Parameters.AddWithValue("@Type", Type ?? "");

                dr = cmd.ExecuteReader();

                VObj = new Voucher();

                if (dr.HasRows)
                {
                    dr.Read();

                    VObj.ID__V_Id = System.Convert.ToInt64(dr["V_Id"].ToString());
                    VObj.MacId__V_MacId = System.Convert.ToInt32(dr["V_MacId"].ToString());
                    VObj.RecordId__V_RecId = System.Convert.ToInt32(dr["V_RecId"].ToString());
                    VObj.UserId__V_UserId = System.Convert.ToInt32(dr["V_UserId"].ToString());
                    VObj.EntryType__V_EntryType = dr["V_EntryType"].ToString();
                    VObj.SerialNumber__V_SrNo = System.Convert.ToInt32(dr["V_SrNo"].ToString());

                    if (dr["V_Date"] != null && dr["V_Date"].ToString() != "")
                        VObj.VoucherDate__V_Date = System.Convert.ToDateTime(dr["V_Date"].ToString());

                    if (dr["V_EntryDate"] != null && dr["V_EntryDate"].ToString() != "")
                        VObj.EntryDate__V_EntryDate = System.Convert.ToDateTime(dr["V_EntryDate"].ToString());

                    VObj.AccountId__V_AccId = System.Convert.ToInt32(dr["V_AccId"].ToString());
                    VObj.AccountName = dr["AccName"].ToString();
                    VObj.Amount__V_Amt = System.Convert.ToDouble(dr["V_Amt"].ToString());
                    VObj.AmountSign__V_Sign = dr["V_Sign"].ToString();
                    VObj.RefNo__V_RefNo = dr["V_RefNo"].ToString();
                    VObj.RefType__V_RefType = dr["V_RefType"].ToString();
                    VObj.BankName__V_BankName = dr["V_BankName"].ToString();
                    VObj.Remarks__V_Remarks = dr["V_Remarks"].ToString();
                    VObj.VoucherType__V_Type = dr["V_Type"].ToString();
                    VObj.Prefix__V_Prefix = dr["V_Prefix"].ToString();
                    VObj.Suffix__V_Suffix = dr["V_Suffix"].ToString();
                    VObj.VchNo__V_VchNo = System.Convert.ToInt32(dr["V_VchNo"].ToString());
                    VObj.VoucherNo__V_VoucherNo = dr["V_VoucherNo"].ToString();
                    VObj.VoucherType2__V_Type2 = dr["V_Type2"].ToString();
                    VObj.Prefix2__V_Prefix2 = dr["V_Prefix2"].ToString();
                    VObj.Suffix2__V_Suffix2 = dr["V_Suffix2"].ToString();
                    VObj.VchNo2__V_VchNo2 = System.Convert.ToInt32(dr["V_VchNo2"].ToString());
                    VObj.VoucherNo2__V_VoucherNo2 = dr["V_VoucherNo2"].ToString();
                    VObj.Flag__V_Flag = dr["V_Flag"].ToString();
                    VObj.Extra1__V_Extra1 = dr["V_Extra1"].ToString();
                    VObj.Extra2__V_Extra2 = dr["V_Extra2"].ToString();
                    VObj.Extra3__V_Extra3 = dr["V_Extra3"].ToString();

                }

                dr.Close();
                return VObj;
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
        /// Builds a numeric voucher number from the machine id and a record number. A MacId below
        /// 10 is written after "10", any other after "1", and the result is scaled by ten million.
        /// The same formula applies for every Flag value. Returns 0 after a caught exception.
        /// </summary>
        public int GetVchNo(string Flag, int MacId, int RecId)
        {
            try
            {
                int VchNo;
                int iId = 0;

                if (Flag == "G")
                {
                    if (MacId < 10)
                        iId = int.Parse("10" + MacId.ToString());
                    else
                        iId = int.Parse("1" + MacId.ToString());
                }
                else
                {
                    if (MacId < 10)
                        iId = int.Parse("10" + MacId.ToString());
                    else
                        iId = int.Parse("1" + MacId.ToString());
                }

                // Example: MacId 3 and RecId 25 give 103 × 10000000 + 25 = 1030000025, and MacId
                // 12 gives 1120000025. The product fits in an int only while MacId is below 100
                // (iId at most 199, product 1990000000). RecId must stay below ten million to keep
                // machines apart.
                VchNo = (iId * 10000000) + RecId;

                return VchNo;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;

            }
        }

        public void purchaseTOvouchers(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int i = 0;
                string strQuery = "";

                // There is no filter, so every purchase is visited on each run. The duplicate
                // check below is what stops repeated runs from adding the same purchase twice.
                strQuery = "select * from purchase_master ";

                MySqlCommand cmd = new MySqlCommand(strQuery, cn);

                MySqlDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {

                    Voucher vObj = new Voucher();

                    // The purchase id becomes the voucher id, and the machine, record and user ids
                    // are copied too.
                    vObj.ID__V_Id = System.Convert.ToInt64(dr["IM_Id"].ToString());
                    vObj.MacId__V_MacId = int.Parse(dr["IM_MacId"].ToString());
                    vObj.RecordId__V_RecId = int.Parse(dr["IM_RecId"].ToString());
                    vObj.UserId__V_UserId = int.Parse(dr["IM_UserId"].ToString());

                    vObj.EntryType__V_EntryType = dr["IM_Type"].ToString();
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                        vObj.VoucherDate__V_Date = System.Convert.ToDateTime(dr["IM_Date"].ToString());

                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                        vObj.EntryDate__V_EntryDate = System.Convert.ToDateTime(dr["IM_Date"].ToString());

                    vObj.AccountId__V_AccId = int.Parse(dr["IM_CustId"].ToString());
                    vObj.Amount__V_Amt = System.Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    vObj.AmountSign__V_Sign = "C";

                    vObj.SerialNumber__V_SrNo = 1;
                    vObj.RefNo__V_RefNo = dr["IM_CustRefNo"].ToString();
                    vObj.RefType__V_RefType = dr["IM_Type"].ToString();

                    vObj.VoucherType__V_Type = "Purchase";
                    // The voucher number is read for type Purchase on every row before the
                    // duplicate check. It only moves on once a saved voucher raises the stored
                    // maximum.
                    vObj.VchNo__V_VchNo = GetVchNo(vObj.VoucherType__V_Type);

                    int Id2 = vObj.VchNo__V_VchNo;
                    // GetVoucherNo pads the number, so 37 becomes 00037.
                    vObj.VoucherNo__V_VoucherNo = GetVoucherNo(Id2).ToString();

                    // A purchase counts as present when vouchers already holds any line with entry
                    // type P and this V_Id.
                    strQuery = ("select count(*)  from vouchers where V_EntryType = 'P' and V_Id =" + vObj.ID__V_Id);
                    cmd = new MySqlCommand(strQuery, cn);
                    int chk = int.Parse(cmd.ExecuteScalar().ToString());

                    if (chk == 0)
                    {
                        MessageBox.Show("ID : " + vObj.ID__V_Id);

                        LorraTor.AmiData oData = new LorraTor.AmiData();
                        vObj.SaveFlag = "New";
                        vObj.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(vObj.Amount__V_Amt, "");
                        oData = vObj;
                        ObjAmiDL.Save(oData);

                        vObj.SaveFlag = "New";
                        vObj.AmountSign__V_Sign = "D";

                        vObj.SerialNumber__V_SrNo = 9;
                        vObj.AccountId__V_AccId = Id;
                        vObj.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(vObj.Amount__V_Amt, "");
                        oData = vObj;
                        ObjAmiDL.Save(oData);
                        // Counts purchases, not lines: each added purchase writes two lines but
                        // adds 1.
                        i = i + 1;
                    }
                }
                MessageBox.Show("Record is Saved : " + i);
                dr.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Creates one open reference entry for each purchase_master row not yet in reference with
        /// type P, crediting the supplier with the bill amount. Shows each added id and the final
        /// count.
        /// </summary>
        public void purchaseTOreference()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int i = 0;
                string strQuery = "";

                strQuery = "select * from purchase_master ";

                MySqlCommand cmd = new MySqlCommand(strQuery, cn);

                MySqlDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {

                    ABM6_reference.referenceM refObj = new ABM6_reference.referenceM(objCmp, oGlobal);

                    refObj.Id__R_Id = System.Convert.ToInt64(dr["IM_Id"].ToString());
                    refObj.MacId__R_MacId = int.Parse(dr["IM_MacId"].ToString());
                    refObj.RecId__R_RecId = int.Parse(dr["IM_RecId"].ToString());
                    refObj.UserId__R_UserId = int.Parse(dr["IM_UserId"].ToString());

                    refObj.Type__R_Type = dr["IM_Type"].ToString();
                    // RefId 0 keeps this entry out of Read_Reference, which only takes references
                    // with R_RefId above 0. Clear and ManualClear start as F.
                    refObj.RefId__R_RefId = 0;
                    refObj.RefType__R_RefType = "Z";
                    refObj.No__R_No = dr["IM_CustRefNo"].ToString();

                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                        refObj.Date__R_Date = System.Convert.ToDateTime(dr["IM_Date"].ToString());

                    refObj.AccId__R_AccId = (long)System.Convert.ToInt32(dr["IM_CustId"].ToString());
                    refObj.Acc2Id__R_Acc2Id = 0;
                    refObj.Amount__R_Amt = System.Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    refObj.AmtInWords__R_AmtInWords = Weldano.AmiGridView.CurrencyToWord(refObj.Amount__R_Amt, "");
                    // Purchases are stored as credits (C); InvoiceTOreference uses D for sales.
                    refObj.Sign__R_Sign = 'C';

                    refObj.Clear__R_Clear = "F";
                    refObj.ManualClear__R_ManualClear = "F";

                    // Already present means a reference row with type P and this id exists.
                    strQuery = ("select count(*)  from reference where R_Type = 'P' and R_Id =" + refObj.Id__R_Id);

                    cmd = new MySqlCommand(strQuery, cn);

                    int chk = int.Parse(cmd.ExecuteScalar().ToString());

                    if (chk == 0)
                    {
                        MessageBox.Show("ID : " + refObj.Id__R_Id);

                        LorraTor.AmiData oData = new LorraTor.AmiData();
                        refObj.SaveFlag = "New";
                        oData = refObj;
                        ObjAmiDL.Save(oData);
                        i = i + 1;
                    }
                }

                MessageBox.Show("Record is Saved : " + i);
                dr.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        public void InvoiceTOvouchers(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int i = 0;
                string strQuery = "";

                strQuery = "select * from invoice_master  ";

                MySqlCommand cmd = new MySqlCommand(strQuery, cn);

                MySqlDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {

                    Voucher vObj = new Voucher();


                    vObj.ID__V_Id = System.Convert.ToInt64(dr["IM_Id"].ToString());
                    vObj.MacId__V_MacId = int.Parse(dr["IM_MacId"].ToString());
                    vObj.RecordId__V_RecId = int.Parse(dr["IM_RecId"].ToString());
                    vObj.UserId__V_UserId = int.Parse(dr["IM_UserId"].ToString());

                    vObj.EntryType__V_EntryType = dr["IM_Type"].ToString();
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                        vObj.VoucherDate__V_Date = System.Convert.ToDateTime(dr["IM_Date"].ToString());

                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                        vObj.EntryDate__V_EntryDate = System.Convert.ToDateTime(dr["IM_Date"].ToString());

                    vObj.AccountId__V_AccId = int.Parse(dr["IM_CustId"].ToString());
                    vObj.Amount__V_Amt = System.Convert.ToDouble(dr["IM_BillAmt"].ToString());

                    vObj.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(vObj.Amount__V_Amt, "");

                    vObj.AmountSign__V_Sign = "D";

                    vObj.SerialNumber__V_SrNo = 1;
                    // The invoice number, not the customer's reference, goes into RefNo.
                    vObj.RefNo__V_RefNo = dr["IM_InvoiceNo"].ToString();
                    vObj.RefType__V_RefType = dr["IM_Type"].ToString();

                    vObj.VoucherType__V_Type = "Sales";
                    vObj.VchNo__V_VchNo = GetVchNo(vObj.VoucherType__V_Type);

                    int Id2 = vObj.VchNo__V_VchNo;
                    vObj.VoucherNo__V_VoucherNo = GetVoucherNo(Id2).ToString();

                    strQuery = ("select count(*)  from vouchers where V_EntryType = 'I' and V_Id =" + vObj.ID__V_Id);
                    cmd = new MySqlCommand(strQuery, cn);
                    int chk = int.Parse(cmd.ExecuteScalar().ToString());

                    if (chk == 0)
                    {
                        MessageBox.Show("ID : " + vObj.ID__V_Id);

                        LorraTor.AmiData oData = new LorraTor.AmiData();
                        vObj.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(vObj.Amount__V_Amt, "");
                        vObj.SaveFlag = "New";
                        oData = vObj;
                        ObjAmiDL.Save(oData);

                        vObj.SaveFlag = "New";
                        vObj.AmountSign__V_Sign = "C";

                        vObj.SerialNumber__V_SrNo = 9;
                        vObj.AccountId__V_AccId = Id;
                        oData = vObj;
                        ObjAmiDL.Save(oData);
                        i = i + 1;

                    }
                }

                MessageBox.Show("Record is Saved : " + i);
                dr.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Creates one reference per invoice not yet present with type I. Each has debit sign D,
        /// the invoice number in R_No, RefId 0, RefType Z, and Clear and ManualClear set to F.
        /// </summary>
        public void InvoiceTOreference()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int i = 0;
                string strQuery = "";

                strQuery = "select * from invoice_master  ";

                MySqlCommand cmd = new MySqlCommand(strQuery, cn);

                MySqlDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {

                    ABM6_reference.referenceM refObj = new ABM6_reference.referenceM(objCmp, oGlobal);

                    refObj.Id__R_Id = System.Convert.ToInt64(dr["IM_Id"].ToString());
                    refObj.MacId__R_MacId = int.Parse(dr["IM_MacId"].ToString());
                    refObj.RecId__R_RecId = int.Parse(dr["IM_RecId"].ToString());
                    refObj.UserId__R_UserId = int.Parse(dr["IM_UserId"].ToString());

                    refObj.Type__R_Type = dr["IM_Type"].ToString();
                    refObj.RefId__R_RefId = 0;
                    refObj.RefType__R_RefType = "Z";
                    refObj.No__R_No = dr["IM_InvoiceNo"].ToString();

                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                        refObj.Date__R_Date = System.Convert.ToDateTime(dr["IM_Date"].ToString());

                    refObj.AccId__R_AccId = (long)int.Parse(dr["IM_CustId"].ToString());
                    refObj.Acc2Id__R_Acc2Id = 0;
                    refObj.Amount__R_Amt = double.Parse(dr["IM_BillAmt"].ToString());
                    refObj.AmtInWords__R_AmtInWords = Weldano.AmiGridView.CurrencyToWord(refObj.Amount__R_Amt, "");
                    refObj.Sign__R_Sign = 'D';

                    refObj.Clear__R_Clear = "F";
                    refObj.ManualClear__R_ManualClear = "F";

                    strQuery = ("select count(*)  from reference where R_Type = 'I' and R_Id =" + refObj.Id__R_Id);

                    cmd = new MySqlCommand(strQuery, cn);

                    int chk = int.Parse(cmd.ExecuteScalar().ToString());

                    if (chk == 0)
                    {
                        MessageBox.Show("ID : " + refObj.Id__R_Id);

                        LorraTor.AmiData oData = new LorraTor.AmiData();
                        refObj.SaveFlag = "New";
                        oData = refObj;
                        ObjAmiDL.Save(oData);

                        i = i + 1;
                    }
                }

                MessageBox.Show("Record is Saved : " + i);
                dr.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Clears this machine's rows from rpt_voucherslist so a report can be rebuilt without
        /// earlier output. Returns 1, or 0 after a caught exception.
        /// </summary>
        public int Delete_rpt_voucherslist()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                int MacId = oGlobal.MacId;
                string strSql = "delete from rpt_voucherslist where V_MacId = " + oGlobal.MacId;
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                cmd.ExecuteNonQuery();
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
        /// Clears this machine's rows from rpt_vouchers by matching V_MacId. Returns 1, or 0 after
        /// a caught exception.
        /// </summary>
        public int Delete_rpt_vouchers()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int MacId = oGlobal.MacId;
                string strSql = "delete from rpt_vouchers where V_MacId = " + oGlobal.MacId;
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                cmd.ExecuteNonQuery();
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
        /// Overload that takes the machine id from the caller and matches it against R_MacId in
        /// rpt_vouchers.
        /// </summary>
        public int Delete_rpt_vouchers(long MacId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string strSql = "delete from rpt_vouchers where R_MacId = " + MacId;
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                cmd.ExecuteNonQuery();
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
        /// Clears rpt_invoice rows whose IM_MacId equals the current machine id from oGlobal.
        /// </summary>
        public int Delete_rpt_invoice(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int MacId = oGlobal.MacId;
                string strQry = "delete from rpt_invoice where IM_MacId=" + MacId;
                MySqlCommand cmd = new MySqlCommand(strQry, cn);
                cmd.ExecuteNonQuery();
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

        public void InsertData_In_RPTVoucher_Multi(String VId, String Type, char WithAdd)
        {
            try
            {

                // One report object is created for the whole run and saved after each row, so
                // every saved record also carries fields set by earlier rows. For example, rows 9,
                // 1 and 2 of one voucher give three records, the last one holding header, Acc1 and
                // Acc2.
                ABM6_Voucher.Defination.RPTvouchers oData = new ABM6_Voucher.Defination.RPTvouchers(objCmp, oGlobal);

                cn = objCmp.ConnectForReader(0);

                String strSql = "";

                MySqlCommand cmd = new MySqlCommand("", cn);

                strSql += "select V.*,  AM.AM_AccName AccName,  AD.AD_PrintingAddress AccAdd  from vouchers V ,account_master AM ,account_detail AD";

                // The inner joins to account_master and account_detail drop lines whose account
                // lacks either row. Ordering by date and voucher number keeps a voucher's lines
                // together, but MySQL decides their serial-number order within it.
                strSql += " where  V.V_AccID = AM.Am_AccId and V.V_AccID = AD.AD_AccId  " + " and V.V_Id in (" + AddInParameters(cmd, VId, "VId") + ") and V.V_Type  = @Type order by V_Date,V_VoucherNo";

                cmd.CommandText = strSql;
                cmd.Parameters.AddWithValue("@Type", Type ?? "");

                MySqlDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    int SrNo = int.Parse(dr["V_SrNo"].ToString());
                    if (SrNo == 9)
                    {
                        oData.Id__R_Id = System.Convert.ToInt64(dr["V_Id"].ToString());
                        oData.VoucherNo__R_VoucherNo = dr["V_VoucherNo"].ToString();
                        if (dr["V_Date"] != null && dr["V_Date"].ToString() != "")
                            oData.Date__R_Date = System.Convert.ToDateTime(dr["V_Date"].ToString());
                        oData.CustName__R_CustName = dr["AccName"].ToString();
                        oData.CustAdd__R_CustAdd = dr["AccAdd"].ToString();
                        oData.CustAmt__R_CustAmt = System.Convert.ToDouble(dr["V_Amt"].ToString());
                        oData.CustAmtSign__R_CustAmtSign = dr["V_Sign"].ToString();
                        oData.Amount__R_Amount = System.Convert.ToDouble(dr["V_Amt"].ToString());
                        // Extra1 records the voucher type that was asked for.
                        oData.Extra1__R_Extra1 = Type;

                        String Extra3 = "";

                        if (dr["V_ChqDate"] != null && dr["V_ChqDate"].ToString() != "")
                            oData.ChqDate__R_ChqDate = System.Convert.ToDateTime(dr["V_ChqDate"].ToString());

                        if (dr["V_ChqNo"] != null && dr["V_ChqNo"].ToString() != "")
                            oData.ChqNo__R_ChqNo = dr["V_ChqNo"].ToString();

                        if (dr["V_DrawnOn"] != null && dr["V_DrawnOn"].ToString() != "")
                            oData.DrawnOn__R_DrawnOn = dr["V_DrawnOn"].ToString();

                        if (dr["V_Branch"] != null && dr["V_Branch"].ToString() != "")
                            oData.Branch__R_Branch = dr["V_Branch"].ToString();

                        AmiGridView objAmi = new AmiGridView();
                        // The text " only /-" is appended to CurrencyToWord's words.
                        String Amt = AmiGridView.CurrencyToWord(oData.Amount__R_Amount, "");
                        oData.AmountInWords__R_AmountInWords = Amt + " only /-";

                        // Cheque text is built only when a cheque number is set. It holds cheque
                        // number and date first, then drawn-on bank and branch when present, each
                        // segment padded with spaces. A cash voucher with no cheque fields leaves
                        // Extra3 empty.
                        if (oData.ChqNo__R_ChqNo != null)
                        {
                            if (oData.ChqNo__R_ChqNo.ToString() != "")
                            {
                                Extra3 = "Chq No : " + oData.ChqNo__R_ChqNo.ToString() + "  ";
                                Extra3 = Extra3 + " ChqDate : " + oData.ChqDate__R_ChqDate.ToShortDateString() + "   ";
                            }

                            if (oData.DrawnOn__R_DrawnOn != null && oData.DrawnOn__R_DrawnOn.ToString() != "")
                            {
                                Extra3 = Extra3 + " DrawnOn : " + oData.DrawnOn__R_DrawnOn.ToString() + "   ";
                            }

                            if (oData.Branch__R_Branch != null && oData.Branch__R_Branch.ToString() != "")
                            {
                                Extra3 = Extra3 + " Branch : " + oData.Branch__R_Branch.ToString() + "   ";
                            }
                        }

                        oData.Extra3__R_Extra3 = Extra3;

                    }

                    if (SrNo == 1)
                    {
                        oData.Acc1Name__R_Acc1Name = dr["AccName"].ToString();
                        oData.Acc1Amt__R_Acc1Amt = System.Convert.ToDouble(dr["V_Amt"].ToString());
                        oData.Acc1AmtSign__R_Acc1AmtSign = System.Convert.ToChar(dr["V_Sign"].ToString());
                    }

                    if (SrNo == 2)
                    {
                        oData.Acc2Name__R_Acc2Name = dr["AccName"].ToString();
                        oData.Acc2Amt__R_Acc2Amt = System.Convert.ToDouble(dr["V_Amt"].ToString());
                        oData.Acc2AmtSign__R_Acc2AmtSign = System.Convert.ToChar(dr["V_Sign"].ToString());
                    }
                    if (SrNo == 3)
                    {
                        oData.Acc3Name__R_Acc3Name = dr["AccName"].ToString();
                        oData.Acc3Amt__R_Acc3Amt = System.Convert.ToDouble(dr["V_Amt"].ToString());
                        oData.Acc3AmtSign__R_Acc3AmtSign = System.Convert.ToChar(dr["V_Sign"].ToString());
                    }
                    if (SrNo == 4)
                    {
                        oData.Acc4Name__R_Acc4Name = dr["AccName"].ToString();
                        oData.Acc4Amt__R_Acc4Amt = System.Convert.ToDouble(dr["V_Amt"].ToString());
                        oData.Acc4AmtSign__R_Acc4AmtSign = System.Convert.ToChar(dr["V_Sign"].ToString());
                    }
                    if (SrNo == 5)
                    {
                        oData.Acc5Name__R_Acc5Name = dr["AccName"].ToString();
                        oData.Acc5Amt__R_Acc5Amt = System.Convert.ToDouble(dr["V_Amt"].ToString());
                        oData.Acc5AmtSign__R_Acc5AmtSign = System.Convert.ToChar(dr["V_Sign"].ToString());
                    }
                    if (SrNo == 6)
                    {
                        oData.Acc6Name__R_Acc6Name = dr["AccName"].ToString();
                        oData.Acc6Amt__R_Acc6Amt = System.Convert.ToDouble(dr["V_Amt"].ToString());
                        oData.Acc6AmtSign__R_Acc6AmtSign = System.Convert.ToChar(dr["V_Sign"].ToString());
                    }
                    if (SrNo == 7)
                    {
                        oData.Acc7Name__R_Acc7Name = dr["AccName"].ToString();
                        oData.Acc7Amt__R_Acc7Amt = System.Convert.ToDouble(dr["V_Amt"].ToString());
                        oData.Acc7AmtSign__R_Acc7AmtSign = System.Convert.ToChar(dr["V_Sign"].ToString());
                    }
                    if (SrNo == 8)
                    {
                        oData.Acc8Name__R_Acc8Name = dr["AccName"].ToString();
                        oData.Acc8Amt__R_Acc8Amt = System.Convert.ToDouble(dr["V_Amt"].ToString());
                        oData.Acc9AmtSign__R_Acc9AmtSign = System.Convert.ToChar(dr["V_Sign"].ToString());
                    }
                    // Remarks come from whichever line was read last before this save.
                    oData.Remarks__R_Remarks = dr["V_Remarks"].ToString();
                    oData.SaveFlag = "New";

                    oData.MacId__R_MacId = oGlobal.MacId;

                    // WithAdd is passed unchanged into the Visible field.
                    oData.Visible__R_Visible = WithAdd;

                    LorraTor.AmiData pObj = new LorraTor.AmiData();
                    pObj = oData;
                    pObj.SaveFlag = "New";
                    int Id = ObjAmiDL.Save(pObj);
                }
                dr.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        public void InsertData_In_RPTVoucher(long VId, String Type, char WithAdd)
        {
            try
            {

                ABM6_Voucher.Defination.RPTvouchers oData = new ABM6_Voucher.Defination.RPTvouchers(objCmp, oGlobal);

                cn = objCmp.ConnectForReader(0);
                String Strque;

                Strque = " select * from (";

                Strque += "select V.*,  AM.AM_AccName AccName,  AD.AD_PrintingAddress AccAdd  from vouchers V ,account_master AM ,account_detail AD";

                Strque += " where  V.V_AccID = AM.Am_AccId and V.V_AccID = AD.AD_AccId  " + " and V.V_Id = " + VId + " and V.V_Type  = @Type ) A ";

                Strque += " left join ";

                // Subquery B pairs this voucher's references (R) with the references they point to
                // (I), matching by id and type. It concatenates the pointed-to R_No values, so a
                // receipt settling two invoices gets an InvoiceNo like 101,102. The left join
                // keeps voucher lines that settle nothing.
                Strque += " (Select R.R_Id,R.R_Type ,group_concat(I.R_No) InvoiceNo from Reference R,Reference I  ";

                Strque += " where R.R_RefId = I.R_Id and R.R_RefType =I.R_Type and R.R_Id = " + VId + "  group by R.R_Id,R.R_Type ) B ";

                // B is joined on id and entry type, so its invoice list repeats on every line of
                // the voucher.
                Strque += " on A.V_Id= B.R_Id and A.V_EntryType = B.R_Type ";

                Strque += " order by A.V_Date,A.V_VoucherNo";

                MySqlCommand cmd = new MySqlCommand(Strque, cn);
                cmd.Parameters.AddWithValue("@Type", Type ?? "");
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    int SrNo = int.Parse(dr["V_SrNo"].ToString());
                    if (SrNo == 9)
                    {
                        oData.Id__R_Id = System.Convert.ToInt64(dr["V_Id"].ToString());
                        oData.VoucherNo__R_VoucherNo = dr["V_VoucherNo"].ToString();
                        if (dr["V_Date"] != null && dr["V_Date"].ToString() != "")
                            oData.Date__R_Date = System.Convert.ToDateTime(dr["V_Date"].ToString());
                        oData.CustName__R_CustName = dr["AccName"].ToString();
                        oData.CustAdd__R_CustAdd = dr["AccAdd"].ToString();
                        oData.CustAmt__R_CustAmt = System.Convert.ToDouble(dr["V_Amt"].ToString());
                        oData.CustAmtSign__R_CustAmtSign = dr["V_Sign"].ToString();
                        oData.Amount__R_Amount = System.Convert.ToDouble(dr["V_Amt"].ToString());
                        oData.Extra1__R_Extra1 = Type;

                        String Extra3 = "";

                        if (dr["V_ChqDate"] != null && dr["V_ChqDate"].ToString() != "")
                            oData.ChqDate__R_ChqDate = System.Convert.ToDateTime(dr["V_ChqDate"].ToString());

                        if (dr["V_ChqNo"] != null && dr["V_ChqNo"].ToString() != "")
                            oData.ChqNo__R_ChqNo = dr["V_ChqNo"].ToString();

                        if (dr["V_DrawnOn"] != null && dr["V_DrawnOn"].ToString() != "")
                            oData.DrawnOn__R_DrawnOn = dr["V_DrawnOn"].ToString();

                        if (dr["V_Branch"] != null && dr["V_Branch"].ToString() != "")
                            oData.Branch__R_Branch = dr["V_Branch"].ToString();

                        AmiGridView objAmi = new AmiGridView();
                        String Amt = AmiGridView.CurrencyToWord(oData.Amount__R_Amount, "");
                        oData.AmountInWords__R_AmountInWords = Amt + " only /-";

                        if (oData.ChqNo__R_ChqNo != null)
                        {
                            if (oData.ChqNo__R_ChqNo.ToString() != "")
                            {
                                Extra3 = "Chq No : " + oData.ChqNo__R_ChqNo.ToString() + "  ";
                                Extra3 = Extra3 + " ChqDate : " + oData.ChqDate__R_ChqDate.ToShortDateString() + "   ";
                            }

                            if (oData.DrawnOn__R_DrawnOn != null && oData.DrawnOn__R_DrawnOn.ToString() != "")
                            {
                                Extra3 = Extra3 + " DrawnOn : " + oData.DrawnOn__R_DrawnOn.ToString() + "   ";
                            }

                            if (oData.Branch__R_Branch != null && oData.Branch__R_Branch.ToString() != "")
                            {
                                Extra3 = Extra3 + " Branch : " + oData.Branch__R_Branch.ToString() + "   ";
                            }
                        }

                        oData.Extra3__R_Extra3 = Extra3;

                    }

                    if (SrNo == 1)
                    {
                        oData.Acc1Name__R_Acc1Name = dr["AccName"].ToString();
                        oData.Acc1Amt__R_Acc1Amt = System.Convert.ToDouble(dr["V_Amt"].ToString());
                        oData.Acc1AmtSign__R_Acc1AmtSign = System.Convert.ToChar(dr["V_Sign"].ToString());
                    }

                    if (SrNo == 2)
                    {
                        oData.Acc2Name__R_Acc2Name = dr["AccName"].ToString();
                        oData.Acc2Amt__R_Acc2Amt = System.Convert.ToDouble(dr["V_Amt"].ToString());
                        oData.Acc2AmtSign__R_Acc2AmtSign = System.Convert.ToChar(dr["V_Sign"].ToString());
                    }
                    if (SrNo == 3)
                    {
                        oData.Acc3Name__R_Acc3Name = dr["AccName"].ToString();
                        oData.Acc3Amt__R_Acc3Amt = System.Convert.ToDouble(dr["V_Amt"].ToString());
                        oData.Acc3AmtSign__R_Acc3AmtSign = System.Convert.ToChar(dr["V_Sign"].ToString());
                    }
                    if (SrNo == 4)
                    {
                        oData.Acc4Name__R_Acc4Name = dr["AccName"].ToString();
                        oData.Acc4Amt__R_Acc4Amt = System.Convert.ToDouble(dr["V_Amt"].ToString());
                        oData.Acc4AmtSign__R_Acc4AmtSign = System.Convert.ToChar(dr["V_Sign"].ToString());
                    }
                    if (SrNo == 5)
                    {
                        oData.Acc5Name__R_Acc5Name = dr["AccName"].ToString();
                        oData.Acc5Amt__R_Acc5Amt = System.Convert.ToDouble(dr["V_Amt"].ToString());
                        oData.Acc5AmtSign__R_Acc5AmtSign = System.Convert.ToChar(dr["V_Sign"].ToString());
                    }
                    if (SrNo == 6)
                    {
                        oData.Acc6Name__R_Acc6Name = dr["AccName"].ToString();
                        oData.Acc6Amt__R_Acc6Amt = System.Convert.ToDouble(dr["V_Amt"].ToString());
                        oData.Acc6AmtSign__R_Acc6AmtSign = System.Convert.ToChar(dr["V_Sign"].ToString());
                    }
                    if (SrNo == 7)
                    {
                        oData.Acc7Name__R_Acc7Name = dr["AccName"].ToString();
                        oData.Acc7Amt__R_Acc7Amt = System.Convert.ToDouble(dr["V_Amt"].ToString());
                        oData.Acc7AmtSign__R_Acc7AmtSign = System.Convert.ToChar(dr["V_Sign"].ToString());
                    }
                    if (SrNo == 8)
                    {
                        oData.Acc8Name__R_Acc8Name = dr["AccName"].ToString();
                        oData.Acc8Amt__R_Acc8Amt = System.Convert.ToDouble(dr["V_Amt"].ToString());
                        oData.Acc9AmtSign__R_Acc9AmtSign = System.Convert.ToChar(dr["V_Sign"].ToString());
                    }
                    oData.Remarks__R_Remarks = dr["V_Remarks"].ToString();
                    oData.Remarks__RD_Remarks = "";
                    // RD_Remarks is reset to empty on each row before the invoice list is copied,
                    // so a row without the list clears what an earlier row set.
                    if (dr["InvoiceNo"] != null && dr["InvoiceNo"].ToString() != "")
                        oData.Remarks__RD_Remarks =  dr["InvoiceNo"].ToString();
                    
                }

                dr.Close();

                // Saving after the loop gives one record per voucher. If no line matched, a record
                // is still saved, carrying only the machine id and Visible values set here.
                oData.SaveFlag = "New";

                oData.MacId__R_MacId = oGlobal.MacId;

                oData.Visible__R_Visible = WithAdd;

                LorraTor.AmiData pObj = new LorraTor.AmiData();
                pObj = oData;
                pObj.SaveFlag = "New";
                int Id = ObjAmiDL.Save(pObj);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Builds one report record per invoice settled by receipt VId. Each record holds the
        /// invoice amount, amounts other vouchers already received, returns and credit notes, and
        /// this receipt's split into bank or cash, goods return, rate difference, discount and the
        /// two extra receipt accounts, plus the pending balance. AccId limits the earlier sums to
        /// the customer's own references. Records are gathered first and saved in a second loop.
        /// </summary>
        public void InsertData_In_RPTVoucher_Receipt_Detail(long VId, long AccId, char WithAdd)
        {
            try
            {
                List<ABM6_Voucher.Defination.RPTvouchers> Lobj = new List<ABM6_Voucher.Defination.RPTvouchers>();

                cn = objCmp.ConnectForReader(0);
                double A1, A2;
                A1 = 0;
                A2 = 0;

                // Placed between the quotes of IN ('...'), this text gives IN ('I','IO','RCPT'):
                // the reference types a receipt may settle.
                String InvType = "I" + @"','" + "IO" + @"','" + "RCPT";

                String StrQue = System.Environment.NewLine;
                // PendAmt = InvAmt − RcvdAmt − SrAmt, with missing sums read as 0 through Ifnull.
                // An invoice of 10000 with 3000 received earlier and a 500 return gives 6500. This
                // receipt's own amount is not subtracted.
                StrQue = "    Select A.*,C.AccountName,Ifnull(B.RcvdAmt,0)RcvdAmt,Ifnull(B1.SrAmt,0) SrAmt,Ifnull(C.BankCash,0)BankCash,Ifnull(D.GR,0)GR,Ifnull(E.RD,0)RD,Ifnull(F.BC,0)BC,Ifnull(G.BROK,0)BROK,Ifnull(I.Interest,0) Interest,H.*,(A.InvAmt - Ifnull(B.RcvdAmt,0) - Ifnull(B1.SrAmt,0)) PendAmt " + System.Environment.NewLine;
                StrQue += " from ( select R.*,  AM.AM_AccName AccName,  AD.AD_PrintingAddress AccAdd  , R1.R_Date InvDate ,R1.R_No Invno,R1.R_Id InvId, R1.R_Type InvType, " + System.Environment.NewLine;
                StrQue += " R1.R_Amt InvAmt,V.V_Amt CustomerAmt " + System.Environment.NewLine;
                StrQue += " from reference R, reference R1 ,account_master AM ,account_detail AD,vouchers V  where " + System.Environment.NewLine;
                StrQue += " R.R_AccID = AM.Am_AccId and R.R_AccID = AD.AD_AccId  AND R.R_RefId = R1.R_Id and R.R_Id = V.V_Id and R.R_Type = V.V_EntryType and V.V_SrNo = 9   and V.V_Id = " + VId + " and V.V_EntryType = 'RCPT' and R.R_Id = " + VId + "   and R.R_Type  = 'RCPT' and R.R_RefType = R1.R_Type  AND R1.R_Type IN ('" + InvType + "') " + System.Environment.NewLine;               
                StrQue += " Group by R.R_RefId, R.R_RefType Order by R1.R_Date ,R1.R_No)   A " + System.Environment.NewLine;
                StrQue += " Left Join " + System.Environment.NewLine;
                // B sums every other reference of this customer against the same invoice, leaving
                // out this receipt and the SR and CN types, as the amount received before.
                StrQue += " (select Sum(R_Amt) RcvdAmt,R_RefId,R_RefType,R_Id from reference   " + System.Environment.NewLine;
                StrQue += " where  R_AccId = " + AccId + " and R_Id !=" + VId + " and R_Type not in ('SR','CN')  GROUP BY R_RefId ,R_RefType )B   " + System.Environment.NewLine;
                StrQue += "  on A.InvId = B.R_RefId AND A.InvType = B.R_RefType    " + System.Environment.NewLine;
                StrQue += " Left Join " + System.Environment.NewLine;
                // B1 sums only SR and CN references against the invoice, again excluding this
                // receipt.
                StrQue += " (select Sum(R_Amt) SrAmt,R_RefId,R_RefType,R_Id from reference   " + System.Environment.NewLine;
                StrQue += " where  R_AccId = " + AccId + " and R_Id !=" + VId + " and R_Type in ('SR','CN')  GROUP BY R_RefId ,R_RefType )B1   " + System.Environment.NewLine;
                StrQue += "  on A.InvId = B1.R_RefId AND A.InvType = B1.R_RefType    " + System.Environment.NewLine;
                StrQue += " left join " + System.Environment.NewLine;
                // C takes this receipt's reference_transaction amount posted to accounts in the
                // cash or bank groups, with that account's name, per invoice.
                StrQue += " (Select R_Amt BankCash,R_RefId,AM.AM_AccName AccountName,R_RefType  from reference_transaction RT,account_master AM where  RT.R_AccId = AM.AM_AccId and RT.R_Id=" + VId + "  and R_RefType IN ('" + InvType + "') " + System.Environment.NewLine;
                StrQue += " and R_ACCId in (select AM_AccId FROM account_master WHERE am_GrpNo in (" + oGlobal.GrpCash + "," + oGlobal.GrpBank + "))  GROUP BY R_RefId ,R_RefType  " + System.Environment.NewLine;
                StrQue += " )C ON A.R_RefId = C.R_RefId  AND A.InvType = C.R_RefType " + System.Environment.NewLine;
                StrQue += " left join " + System.Environment.NewLine;
                StrQue += " (Select R_Amt GR,R_RefId,R_RefType from reference_transaction where R_Id=" + VId + "  and R_RefType IN ('" + InvType + "') " + System.Environment.NewLine;
                StrQue += " and R_ACCId in (" + oGlobal.GoodsReturnAcc + ")  GROUP BY R_RefId ,R_RefType  " + System.Environment.NewLine;
                StrQue += " )D ON A.R_RefId = D.R_RefId  AND A.InvType = D.R_RefType  " + System.Environment.NewLine;
                StrQue += " left join " + System.Environment.NewLine;
                StrQue += " (Select R_Amt RD,R_RefId ,R_RefType from reference_transaction where R_Id=" + VId + "  and R_RefType IN ('" + InvType + "') " + System.Environment.NewLine;
                StrQue += " and R_ACCId in (" + oGlobal.RateDiffAcc + ")  GROUP BY R_RefId ,R_RefType  " + System.Environment.NewLine;
                StrQue += " )E ON A.R_RefId = E.R_RefId  AND A.InvType = E.R_RefType  " + System.Environment.NewLine;
                StrQue += " left join " + System.Environment.NewLine;
                StrQue += " (Select R_Amt BC,R_RefId ,R_RefType from reference_transaction where R_Id=" + VId + "  and R_RefType IN ('" + InvType + "') " + System.Environment.NewLine;
                StrQue += " and R_ACCId in (" + oGlobal.ReceiptDiscAcc + ")  GROUP BY R_RefId ,R_RefType  " + System.Environment.NewLine;
                StrQue += " )F ON A.R_RefId = F.R_RefId  AND A.InvType = F.R_RefType " + System.Environment.NewLine;
                StrQue += " left join " + System.Environment.NewLine;
                StrQue += " (Select R_Amt BROK,R_RefId,R_RefType  from reference_transaction where R_Id=" + VId + "  and R_RefType IN ('" + InvType + "') " + System.Environment.NewLine;
                StrQue += " and R_ACCId in (" + oGlobal.RcptAcc5Id + ")   GROUP BY R_RefId ,R_RefType " + System.Environment.NewLine;
                StrQue += " )G ON A.R_RefId = G.R_RefId  AND A.InvType = G.R_RefType " + System.Environment.NewLine;
                StrQue += " left join " + System.Environment.NewLine;
                StrQue += " (Select R_Amt Interest,R_RefId,R_RefType  from reference_transaction where R_Id=" + VId + "  and R_RefType IN ('" + InvType + "') " + System.Environment.NewLine;
                StrQue += " and R_ACCId in (" + oGlobal.RcptAcc6Id + ")   GROUP BY R_RefId ,R_RefType " + System.Environment.NewLine;
                StrQue += " )I ON A.R_RefId = I.R_RefId  AND A.InvType = I.R_RefType " + System.Environment.NewLine;
                StrQue += " left join " + System.Environment.NewLine;
                // H is this receipt's own voucher line posted to a cash or bank account. It
                // supplies sign, cheque details and BankAmt, and is matched to every row through
                // the receipt id.
                StrQue += "( select V_Sign,V_Chqno,V_ChqDate,V_DrawnOn,V_Branch,V_Id,V_Amt BankAmt from vouchers where V_EntryType  = 'RCPT' AND v_Id = " + VId + " and v_ACCId in (select AM_AccId FROM account_master WHERE am_GrpNo in (" + oGlobal.GrpCash + "," + oGlobal.GrpBank + "))  Group By V_Id)H on A.R_Id = H.V_Id " + System.Environment.NewLine;
                StrQue += " Order by A.R_Date,A.R_No,A.InvDate,A.Invno  " + System.Environment.NewLine;

                MySqlCommand cmd = new MySqlCommand(StrQue, cn);

                MySqlDataReader dr = cmd.ExecuteReader();

                int i = 0;

                while (dr.Read())
                {
                    i = i + 1;

                    ABM6_Voucher.Defination.RPTvouchers oData = new ABM6_Voucher.Defination.RPTvouchers(objCmp, oGlobal);

                    oData.Visible__R_Visible = WithAdd;

                    oData.Id__R_Id = System.Convert.ToInt64(dr["R_Id"].ToString());
                    oData.TypeR__R_Type = dr["R_Type"].ToString();
                    oData.MacId__R_MacId = oGlobal.MacId;
                    oData.RefIdR__R_RefId = System.Convert.ToInt64(dr["R_RefId"].ToString());
                    oData.RefTypeR__R_RefType = dr["R_RefType"].ToString();
                    oData.VoucherNo__R_VoucherNo = dr["R_No"].ToString();
                    // Serial numbers are assigned 1, 2, 3… in query order, not taken from the
                    // data.
                    oData.SrNo__R_SrNo = i;
                    if (dr["R_Date"] != null && dr["R_Date"].ToString() != "")
                        oData.Date__R_Date = System.Convert.ToDateTime(dr["R_Date"].ToString());
                    oData.Extra2__R_Extra2 = dr["AccountName"].ToString();
                    // char.Parse needs exactly one character. When H found no cash or bank line,
                    // V_Sign is NULL and reads as empty, so it throws and the catch runs. Saving
                    // happens only in the second loop, so nothing is written.
                    oData.Sign__R_Sign = char.Parse(dr["V_Sign"].ToString());
                    oData.Remarks__R_Remarks = dr["R_Remarks"].ToString();
                    oData.CustName__R_CustName = dr["AccName"].ToString();
                    oData.CustAdd__R_CustAdd = dr["AccAdd"].ToString();
                    oData.InvNo__R_InvNo = dr["Invno"].ToString();
                    if (dr["InvDate"] != null && dr["InvDate"].ToString() != "")
                        oData.InvDate__R_InvDate = System.Convert.ToDateTime(dr["InvDate"].ToString());
                    // Columns map to slots as follows: BankCash to Acc1, GR to Acc2, RD to Acc3,
                    // BC to Acc4, Interest to Acc5, BROK to Acc6, SrAmt to Acc9, PendAmt to
                    // RT_Amt, CustomerAmt to CustAmt and BankAmt to RD_Amt.
                    oData.InvAmt__R_InvAmt = System.Convert.ToDouble(dr["InvAmt"].ToString());
                    oData.RcvdAmt__R_RcvdAmt = System.Convert.ToDouble(dr["RcvdAmt"].ToString());
                    oData.Acc9Amt__R_Acc9Amt = System.Convert.ToDouble(dr["SrAmt"].ToString());
                    oData.Acc1Amt__R_Acc1Amt = System.Convert.ToDouble(dr["BankCash"].ToString());
                    A1 = A1 + oData.Acc1Amt__R_Acc1Amt;
                    oData.Acc2Amt__R_Acc2Amt = System.Convert.ToDouble(dr["GR"].ToString());
                    oData.Acc3Amt__R_Acc3Amt = System.Convert.ToDouble(dr["RD"].ToString());
                    oData.Acc4Amt__R_Acc4Amt = System.Convert.ToDouble(dr["BC"].ToString());
                    oData.Acc5Amt__R_Acc5Amt = System.Convert.ToDouble(dr["Interest"].ToString());
                    oData.Acc6Amt__R_Acc6Amt = System.Convert.ToDouble(dr["BROK"].ToString());
                    oData.Amount__R_Amount = System.Convert.ToDouble(dr["R_Amt"].ToString());
                    A2 = A2 + oData.Amount__R_Amount;
                    oData.Amt__RT_Amt = System.Convert.ToDouble(dr["PendAmt"].ToString());
                    oData.CustAmt__R_CustAmt = System.Convert.ToDouble(dr["CustomerAmt"].ToString());
                    oData.Amt__RD_Amt = System.Convert.ToDouble(dr["BankAmt"].ToString());
                    // Receipt cheque text spans several lines: it starts with a line break and
                    // each segment ends with one.
                    String Extra3 = "" + Environment.NewLine;
                    if (dr["V_ChqDate"] != null && dr["V_ChqDate"].ToString() != "")
                        oData.ChqDate__R_ChqDate = System.Convert.ToDateTime(dr["V_ChqDate"].ToString());

                    if (dr["V_ChqNo"] != null && dr["V_ChqNo"].ToString() != "")
                        oData.ChqNo__R_ChqNo = dr["V_ChqNo"].ToString();

                    if (dr["V_DrawnOn"] != null && dr["V_DrawnOn"].ToString() != "")
                        oData.DrawnOn__R_DrawnOn = dr["V_DrawnOn"].ToString();

                    if (dr["V_Branch"] != null && dr["V_Branch"].ToString() != "")
                        oData.Branch__R_Branch = dr["V_Branch"].ToString();

                    if (oData.ChqNo__R_ChqNo != null)
                    {
                        if (oData.ChqNo__R_ChqNo.ToString() != "")
                        {
                            Extra3 = "Chq No : " + oData.ChqNo__R_ChqNo.ToString() + "  " + System.Environment.NewLine;
                            Extra3 = Extra3 + " ChqDate : " + oData.ChqDate__R_ChqDate.ToShortDateString() + "   " + System.Environment.NewLine;
                        }

                        if (oData.DrawnOn__R_DrawnOn != null && oData.DrawnOn__R_DrawnOn.ToString() != "")
                        {
                            Extra3 = Extra3 + " DrawnOn : " + oData.DrawnOn__R_DrawnOn.ToString() + "   " + System.Environment.NewLine;
                        }

                        if (oData.Branch__R_Branch != null && oData.Branch__R_Branch.ToString() != "")
                        {
                            Extra3 = Extra3 + " Branch : " + oData.Branch__R_Branch.ToString() + "   " + System.Environment.NewLine;
                        }
                    }

                    oData.Extra3__R_Extra3 = Extra3;

                    Lobj.Add(oData);
                }
                // The reader is closed before any save, so a failure while reading leaves nothing
                // written.
                dr.Close();

                for (i = 0; i < Lobj.Count; i++)
                {
                    Lobj[i].SaveFlag = "New";

                    Lobj[i].MacId__R_MacId = oGlobal.MacId;

                    Lobj[i].Visible__R_Visible = WithAdd;

                    AmiGridView objAmi = new AmiGridView();
                   
                    string Amt = AmiGridView.CurrencyToWord(Lobj[i].CustAmt__R_CustAmt, "");
                    Lobj[i].AmountInWords__R_AmountInWords = Amt + " only /-" + System.Environment.NewLine;

                    LorraTor.AmiData pObj = new LorraTor.AmiData();
                    pObj = Lobj[i];
                    pObj.SaveFlag = "New";
                    int Id = ObjAmiDL.Save(pObj);
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Payment counterpart of the receipt detail. It builds one report record per bill settled
        /// by payment VId, with earlier payments, purchase returns and debit notes kept in separate
        /// columns. Each record also holds this payment's split over cash or bank, purchase return,
        /// rate difference, discount and two extra payment accounts, plus the pending balance.
        /// Records are collected first and saved afterwards.
        /// </summary>
        public void InsertData_In_RPTVoucher_Payment_Detail(long VId, long AccId, char WithAdd)
        {
            try
            {
                List<ABM6_Voucher.Defination.RPTvouchers> Lobj = new List<ABM6_Voucher.Defination.RPTvouchers>();

                cn = objCmp.ConnectForReader(0);
                double A1, A2;
                A1 = 0;
                A2 = 0;

                // Expands to IN ('P','PO','T','TO','AC','SC','PYMT'), the reference types a
                // payment may settle.
                String InvType = "P" + @"','" + "PO" + @"','" + "T" + @"','" + "TO" + @"','" + "AC" + @"','" + "SC" + @"','" + "PYMT";

                String StrQue = "";
                // PendAmt = InvAmt − RcvdAmt − SrAmt − DebitNoteAmt, with each missing sum read as
                // 0. A 10000 bill with 4000 paid, a 1000 return and a 500 debit note leaves 4500.
                StrQue = "    Select A.*,C.AccountName,Ifnull(B.RcvdAmt,0)RcvdAmt,Ifnull(B1.SrAmt,0)SrAmt,Ifnull(B2.DebitNoteAmt,0) DebitNoteAmt,Ifnull(C.BankCash,0)BankCash,Ifnull(D.GR,0)GR,Ifnull(E.RD,0)RD,Ifnull(F.BC,0)BC,Ifnull(G.BROK,0)BROK,Ifnull(I.Interest,0) Interest,H.*,(A.InvAmt - Ifnull(B.RcvdAmt,0) - Ifnull(B1.SrAmt,0)  - Ifnull(B2.DebitNoteAmt,0)) PendAmt " + System.Environment.NewLine;
                StrQue += " from ( select R.*,  AM.AM_AccName AccName,  AD.AD_PrintingAddress AccAdd  , R1.R_Date InvDate ,R1.R_No Invno,R1.R_Id InvId, R1.R_Type InvType, " + System.Environment.NewLine;
                StrQue += " R1.R_Amt InvAmt,V.V_Amt CustomerAmt " + System.Environment.NewLine;
                StrQue += " from reference R, reference R1 ,account_master AM ,account_detail AD,vouchers V  where " + System.Environment.NewLine;
                StrQue += " R.R_AccID = AM.Am_AccId and R.R_AccID = AD.AD_AccId  AND R.R_RefId = R1.R_Id  and R.R_Id = V.V_Id and R.R_Type = V.V_EntryType and V.V_SrNo = 9   and V.V_Id = " + VId + " and R.R_Id = " + VId + " and R.R_Type  = 'PYMT' and R.R_RefType = R1.R_Type  AND R1.R_Type IN ('"+InvType+"') " + System.Environment.NewLine;
                StrQue += " Group by R.R_RefId, R.R_RefType Order by R1.R_Date ,R1.R_No) " + System.Environment.NewLine;
                StrQue += " A Left Join " + System.Environment.NewLine;
                StrQue += " (select Sum(R_Amt) RcvdAmt,R_RefId,R_RefType,R_Id from reference   " + System.Environment.NewLine;
                // B sums earlier references against the bill, excluding PR and DN types and this
                // payment.
                StrQue += " where  R_AccId = " + AccId + " and R_Id !=" + VId + " and R_Type not in ('PR','DN') GROUP BY R_RefId ,R_RefType )B   " + System.Environment.NewLine;
                StrQue += "  on A.InvId = B.R_RefId AND A.InvType = B.R_RefType    " + System.Environment.NewLine;
                StrQue += "  Left Join " + System.Environment.NewLine;
                StrQue += " (select Sum(R_Amt) SrAmt,R_RefId,R_RefType,R_Id from reference   " + System.Environment.NewLine;
                // B1 takes PR references only, and B2 below takes DN references only, so the two
                // reductions appear as separate columns.
                StrQue += " where  R_AccId = " + AccId + " and R_Id !=" + VId + " and R_Type in ('PR') GROUP BY R_RefId ,R_RefType ) B1   " + System.Environment.NewLine;
                StrQue += "  on A.InvId = B1.R_RefId AND A.InvType = B1.R_RefType    " + System.Environment.NewLine;
                StrQue += "  Left Join " + System.Environment.NewLine;
                StrQue += " (select Sum(R_Amt) DebitNoteAmt,R_RefId,R_RefType,R_Id from reference   " + System.Environment.NewLine;
                StrQue += " where  R_AccId = " + AccId + " and R_Id !=" + VId + " and R_Type in ('DN') GROUP BY R_RefId ,R_RefType ) B2   " + System.Environment.NewLine;
                StrQue += "  on A.InvId = B2.R_RefId AND A.InvType = B2.R_RefType    " + System.Environment.NewLine;
                StrQue += " left join " + System.Environment.NewLine;
                StrQue += " (Select R_Amt BankCash,R_RefId,AM.AM_AccName AccountName,R_RefType  from reference_transaction RT,account_master AM where  RT.R_AccId = AM.AM_AccId and RT.R_Id=" + VId + "  and R_RefType IN ('" + InvType + "') " + System.Environment.NewLine;
                StrQue += " and R_ACCId in (select AM_AccId FROM account_master WHERE am_GrpNo in (" + oGlobal.GrpCash + "," + oGlobal.GrpBank + "))  GROUP BY R_RefId ,R_RefType  " + System.Environment.NewLine;
                StrQue += " )C ON A.R_RefId = C.R_RefId  AND A.InvType = C.R_RefType " + System.Environment.NewLine;
                StrQue += " left join " + System.Environment.NewLine;
                StrQue += " (Select R_Amt GR,R_RefId,R_RefType from reference_transaction where R_Id=" + VId + "  and R_RefType IN ('" + InvType + "') " + System.Environment.NewLine;
                StrQue += " and R_ACCId in (" + oGlobal.PurchaseReturnedAcc + ")  GROUP BY R_RefId ,R_RefType  " + System.Environment.NewLine;
                StrQue += " )D ON A.R_RefId = D.R_RefId  AND A.InvType = D.R_RefType  " + System.Environment.NewLine;
                StrQue += " left join " + System.Environment.NewLine;
                StrQue += " (Select R_Amt RD,R_RefId ,R_RefType from reference_transaction where R_Id=" + VId + "  and R_RefType IN ('" + InvType + "') " + System.Environment.NewLine;
                StrQue += " and R_ACCId in (" + oGlobal.PurchaseRDAcc + ")  GROUP BY R_RefId ,R_RefType  " + System.Environment.NewLine;
                StrQue += " )E ON A.R_RefId = E.R_RefId  AND A.InvType = E.R_RefType  " + System.Environment.NewLine;
                StrQue += " left join " + System.Environment.NewLine;
                StrQue += " (Select R_Amt BC,R_RefId ,R_RefType from reference_transaction where R_Id=" + VId + "  and R_RefType IN ('" + InvType + "') " + System.Environment.NewLine;
                StrQue += " and R_ACCId in (" + oGlobal.PaymentDiscAcc + ")  GROUP BY R_RefId ,R_RefType  " + System.Environment.NewLine;
                StrQue += " )F ON A.R_RefId = F.R_RefId  AND A.InvType = F.R_RefType " + System.Environment.NewLine;
                StrQue += " left join " + System.Environment.NewLine;
                StrQue += " (Select R_Amt BROK,R_RefId,R_RefType  from reference_transaction where R_Id=" + VId + "  and R_RefType IN ('" + InvType + "') " + System.Environment.NewLine;
                StrQue += " and R_ACCId in (" + oGlobal.PymtAcc5Id + ")   GROUP BY R_RefId ,R_RefType " + System.Environment.NewLine;
                StrQue += " )G ON A.R_RefId = G.R_RefId  AND A.InvType = G.R_RefType " + System.Environment.NewLine;
                StrQue += " left join " + System.Environment.NewLine;
                StrQue += " (Select R_Amt Interest,R_RefId,R_RefType  from reference_transaction where R_Id=" + VId + "  and R_RefType IN ('" + InvType + "') " + System.Environment.NewLine;
                StrQue += " and R_ACCId in (" + oGlobal.PymtAcc6Id + ")   GROUP BY R_RefId ,R_RefType " + System.Environment.NewLine;
                StrQue += " )I ON A.R_RefId = I.R_RefId  AND A.InvType = I.R_RefType " + System.Environment.NewLine;
                StrQue += " left join " + System.Environment.NewLine;
                // H supplies this payment's cash or bank line. Without one, V_Sign is empty,
                // char.Parse throws, and nothing is saved.
                StrQue += "( select V_Sign,V_Chqno,V_ChqDate,V_DrawnOn,V_Branch,V_Id,V_Amt BankAmt from vouchers where V_EntryType  = 'PYMT' AND v_Id = " + VId + " and v_ACCId in (select AM_AccId FROM account_master WHERE am_GrpNo in (" + oGlobal.GrpCash + "," + oGlobal.GrpBank + "))  Group By V_Id)H on A.R_Id = H.V_Id " + System.Environment.NewLine;
                StrQue += " Order by A.R_Date,A.R_No,A.InvDate,A.Invno  " + System.Environment.NewLine;

                MySqlCommand cmd = new MySqlCommand(StrQue, cn);

                MySqlDataReader dr = cmd.ExecuteReader();

                int i = 0;

                while (dr.Read())
                {
                    i = i + 1;

                    ABM6_Voucher.Defination.RPTvouchers oData = new ABM6_Voucher.Defination.RPTvouchers(objCmp, oGlobal);

                    oData.Visible__R_Visible = WithAdd;

                    oData.Id__R_Id = System.Convert.ToInt64(dr["R_Id"].ToString());
                    oData.TypeR__R_Type = dr["R_Type"].ToString();
                    oData.MacId__R_MacId = oGlobal.MacId;
                    oData.RefIdR__R_RefId = System.Convert.ToInt64(dr["R_RefId"].ToString());
                    oData.RefTypeR__R_RefType = dr["R_RefType"].ToString();
                    oData.VoucherNo__R_VoucherNo = dr["R_No"].ToString();
                    oData.SrNo__R_SrNo = i;
                    if (dr["R_Date"] != null && dr["R_Date"].ToString() != "")
                        oData.Date__R_Date = System.Convert.ToDateTime(dr["R_Date"].ToString());
                    oData.Extra2__R_Extra2 = dr["AccountName"].ToString();
                    oData.Sign__R_Sign = char.Parse(dr["V_Sign"].ToString());
                    oData.Remarks__R_Remarks = dr["R_Remarks"].ToString();
                    oData.CustName__R_CustName = dr["AccName"].ToString();
                    oData.CustAdd__R_CustAdd = dr["AccAdd"].ToString();
                    oData.InvNo__R_InvNo  = dr["Invno"].ToString();
                    if (dr["InvDate"] != null && dr["InvDate"].ToString() != "")
                        oData.InvDate__R_InvDate = System.Convert.ToDateTime(dr["InvDate"].ToString());
                    oData.InvAmt__R_InvAmt = System.Convert.ToDouble(dr["InvAmt"].ToString());
                    oData.RcvdAmt__R_RcvdAmt = System.Convert.ToDouble(dr["RcvdAmt"].ToString());
                    oData.Acc1Amt__R_Acc1Amt = System.Convert.ToDouble(dr["BankCash"].ToString());
                    A1 = A1 + oData.Acc1Amt__R_Acc1Amt; 
                    oData.Acc2Amt__R_Acc2Amt = System.Convert.ToDouble(dr["GR"].ToString());
                    oData.Acc3Amt__R_Acc3Amt = System.Convert.ToDouble(dr["RD"].ToString());
                    oData.Acc4Amt__R_Acc4Amt = System.Convert.ToDouble(dr["BC"].ToString());
                    oData.Acc5Amt__R_Acc5Amt = System.Convert.ToDouble(dr["Interest"].ToString());
                    oData.Acc6Amt__R_Acc6Amt = System.Convert.ToDouble(dr["BROK"].ToString());
                    oData.Acc9Amt__R_Acc9Amt = System.Convert.ToDouble(dr["SrAmt"].ToString());
                    // DebitNoteAmt is kept in PendingAmt__R_PendingAmt; the pending balance itself
                    // goes to RT_Amt below.
                    oData.PendingAmt__R_PendingAmt = System.Convert.ToDouble(dr["DebitNoteAmt"].ToString());

                    oData.Amount__R_Amount = System.Convert.ToDouble(dr["R_Amt"].ToString());
                    A2 = A2 + oData.Amount__R_Amount;
                    oData.Amt__RT_Amt = System.Convert.ToDouble(dr["PendAmt"].ToString());
                    oData.CustAmt__R_CustAmt = System.Convert.ToDouble(dr["CustomerAmt"].ToString());
                    oData.Amt__RD_Amt = System.Convert.ToDouble(dr["BankAmt"].ToString());
                    // Here the cheque text stays on one line, with segments separated only by
                    // spaces.
                    String Extra3 = "";

                    if (dr["V_ChqDate"] != null && dr["V_ChqDate"].ToString() != "")
                        oData.ChqDate__R_ChqDate = System.Convert.ToDateTime(dr["V_ChqDate"].ToString());

                    if (dr["V_ChqNo"] != null && dr["V_ChqNo"].ToString() != "")
                        oData.ChqNo__R_ChqNo = dr["V_ChqNo"].ToString();

                    if (dr["V_DrawnOn"] != null && dr["V_DrawnOn"].ToString() != "")
                        oData.DrawnOn__R_DrawnOn = dr["V_DrawnOn"].ToString();

                    if (dr["V_Branch"] != null && dr["V_Branch"].ToString() != "")
                        oData.Branch__R_Branch = dr["V_Branch"].ToString();

                    if (oData.ChqNo__R_ChqNo != null)
                    {
                        if (oData.ChqNo__R_ChqNo.ToString() != "")
                        {
                            Extra3 = "Chq No : " + oData.ChqNo__R_ChqNo.ToString() + "  ";
                            Extra3 = Extra3 + " ChqDate : " + oData.ChqDate__R_ChqDate.ToShortDateString() + "   ";
                        }

                        if (oData.DrawnOn__R_DrawnOn != null && oData.DrawnOn__R_DrawnOn.ToString() != "")
                        {
                            Extra3 = Extra3 + " DrawnOn : " + oData.DrawnOn__R_DrawnOn.ToString() + "   ";
                        }

                        if (oData.Branch__R_Branch != null && oData.Branch__R_Branch.ToString() != "")
                        {
                            Extra3 = Extra3 + " Branch : " + oData.Branch__R_Branch.ToString() + "   ";
                        }
                    }

                    oData.Extra3__R_Extra3 = Extra3;

                    Lobj.Add(oData);
                }
                dr.Close();

                for (i = 0; i < Lobj.Count; i++)
                {
                    Lobj[i].SaveFlag = "New";

                    Lobj[i].MacId__R_MacId = oGlobal.MacId;

                    Lobj[i].Visible__R_Visible = WithAdd;

                    AmiGridView objAmi = new AmiGridView();
                    string Amt = AmiGridView.CurrencyToWord(Lobj[i].CustAmt__R_CustAmt, "");
                    Lobj[i].AmountInWords__R_AmountInWords = Amt + " only /-";

                    LorraTor.AmiData pObj = new LorraTor.AmiData();
                    pObj = Lobj[i];
                    pObj.SaveFlag = "New";
                    int Id = ObjAmiDL.Save(pObj);
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Builds one report record for a single voucher of the given type from all its lines,
        /// adding the party's first mobile number. Every line overwrites the same fields, so the
        /// last line read decides them, and the record is saved once after the loop.
        /// </summary>
        public void InsertData_In_RPTVoucher_OBDEZA(long VId, String Type, char WithAdd)
        {
            try
            {

                ABM6_Voucher.Defination.RPTvouchers oData = new ABM6_Voucher.Defination.RPTvouchers(objCmp, oGlobal);

                cn = objCmp.ConnectForReader(0);

                String strSql = "";

                strSql += "select V.*,  AM.AM_AccName AccName,  AD.AD_Mobile1 Mobile1,  AD.AD_PrintingAddress AccAdd  from vouchers V ,account_master AM ,account_detail AD";

                // There is no serial-number filter and no ORDER BY, so MySQL decides which line is
                // read last and therefore supplies name, amount and remarks.
                strSql += " where  V.V_AccID = AM.Am_AccId and V.V_AccID = AD.AD_AccId  " + " and V.V_Id = " + VId + " and V.V_Type  = @Type";

                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                cmd.Parameters.AddWithValue("@Type", Type ?? "");

                MySqlDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    oData.Id__R_Id = System.Convert.ToInt64(dr["V_Id"].ToString());
                    oData.VoucherNo__R_VoucherNo = dr["V_VoucherNo"].ToString();
                    if (dr["V_Date"] != null && dr["V_Date"].ToString() != "")
                        oData.Date__R_Date = System.Convert.ToDateTime(dr["V_Date"].ToString());
                    oData.CustName__R_CustName = dr["AccName"].ToString();
                    oData.CustAdd__R_CustAdd = dr["AccAdd"].ToString();
                    oData.CustAmt__R_CustAmt = System.Convert.ToDouble(dr["V_Amt"].ToString());
                    oData.Amount__R_Amount = System.Convert.ToDouble(dr["V_Amt"].ToString());
                    oData.Extra1__R_Extra1 = Type;

                    String Extra3 = "";

                    if (dr["V_ChqDate"] != null && dr["V_ChqDate"].ToString() != "")
                        oData.ChqDate__R_ChqDate = System.Convert.ToDateTime(dr["V_ChqDate"].ToString());

                    if (dr["V_ChqNo"] != null && dr["V_ChqNo"].ToString() != "")
                        oData.ChqNo__R_ChqNo = dr["V_ChqNo"].ToString();

                    if (dr["V_DrawnOn"] != null && dr["V_DrawnOn"].ToString() != "")
                        oData.DrawnOn__R_DrawnOn = dr["V_DrawnOn"].ToString();

                    if (dr["V_Branch"] != null && dr["V_Branch"].ToString() != "")
                        oData.Branch__R_Branch = dr["V_Branch"].ToString();

                    // The mobile number is stored in the invoice-number field of the report
                    // record.
                    if (dr["Mobile1"] != null && dr["Mobile1"].ToString() != "")
                        oData.InvNo__R_InvNo = dr["Mobile1"].ToString();
                    
                    AmiGridView objAmi = new AmiGridView();
                    String Amt = AmiGridView.CurrencyToWord(oData.Amount__R_Amount, "");
                    oData.AmountInWords__R_AmountInWords = Amt + " only /-";

                    if (oData.ChqNo__R_ChqNo != null)
                    {
                        if (oData.ChqNo__R_ChqNo.ToString() != "")
                        {
                            Extra3 = "Chq No : " + oData.ChqNo__R_ChqNo.ToString() + "  ";
                            Extra3 = Extra3 + " ChqDate : " + oData.ChqDate__R_ChqDate.ToShortDateString() + "   ";
                        }

                        if (oData.DrawnOn__R_DrawnOn != null && oData.DrawnOn__R_DrawnOn.ToString() != "")
                        {
                            Extra3 = Extra3 + " DrawnOn : " + oData.DrawnOn__R_DrawnOn.ToString() + "   ";
                        }

                        if (oData.Branch__R_Branch != null && oData.Branch__R_Branch.ToString() != "")
                        {
                            Extra3 = Extra3 + " Branch : " + oData.Branch__R_Branch.ToString() + "   ";
                        }
                    }

                    oData.Extra3__R_Extra3 = Extra3;

                    // Acc1Name repeats the account name, and Extra2 carries V_Extra2 unchanged.
                    oData.Acc1Name__R_Acc1Name = dr["AccName"].ToString();
                    oData.Extra2__R_Extra2 = dr["V_Extra2"].ToString();
                    oData.Remarks__R_Remarks = dr["V_Remarks"].ToString();
                }

                dr.Close();

                // The record is saved even when no line matched; it then carries only the machine
                // id and Visible.
                oData.SaveFlag = "New";

                oData.MacId__R_MacId = oGlobal.MacId;

                oData.Visible__R_Visible = WithAdd;

                LorraTor.AmiData pObj = new LorraTor.AmiData();
                pObj = oData;
                pObj.SaveFlag = "New";
                int Id = ObjAmiDL.Save(pObj);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        public int InsertData_In_RptvouchersDebit(string vouchersListId, string VType)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                String Strsql;

                Strsql = "";

                ABM6_Voucher.Defination.RptvouchersList oData = new ABM6_Voucher.Defination.RptvouchersList();

                MySqlCommand cmd = new MySqlCommand("", cn);

                Strsql += " Select A.*,B.CreditId, B.CreditAmt,B.CreditSign,AM2.AM_AccName CreditAcc,  AM.AM_AccName DebitAcc from ";
                Strsql += " (select * from vouchers where v_type=@VType and v_srno=1 and  V_Id in (" + AddInParameters(cmd, vouchersListId, "VId") + ")) A,";
                Strsql += " (select V_Id, V_AccId CreditId, V_Amt CreditAmt,V_Sign CreditSign, V_Type from vouchers where v_type=@VType and v_srno=9) B, ";
                Strsql += " account_master AM ,  account_master AM2  where  A.V_Id= B.V_Id  And A.V_AccId=AM.AM_AccId And B.CreditId=AM2.Am_AccId ";

                cmd.CommandText = Strsql;
                cmd.Parameters.AddWithValue("@VType", VType ?? "");

                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    // One object is reused and saved for every row. Each field this loop writes is
                    // rewritten on each row.
                    oData.Id__V_Id = System.Convert.ToInt64(dr["V_Id"].ToString());
                    // The record takes the current machine id, not the voucher's.
                    oData.MacId__V_MacId = oGlobal.MacId;
                    oData.RecId__V_RecId = System.Convert.ToInt32(dr["V_RecId"].ToString());
                    oData.UserId__V_UserId = System.Convert.ToInt32(dr["V_UserId"].ToString());
                    oData.EntryType__V_EntryType = dr["V_EntryType"].ToString();

                    if (dr["V_Date"] != null && dr["V_Date"].ToString() != "")
                        oData.Date__V_Date = System.Convert.ToDateTime(dr["V_Date"].ToString());

                    oData.CreditAC__V_CreditAC = dr["CreditAcc"].ToString();
                    oData.CreditAccId__V_CreditAccId = System.Convert.ToInt64(dr["CreditId"].ToString());
                    oData.CreditAmt__V_CreditAmt = System.Convert.ToDouble(dr["CreditAmt"].ToString());
                    oData.DebitAC__V_DebitAC = dr["DebitAcc"].ToString();
                    oData.DebitAccId__V_DebitAccId = System.Convert.ToInt64(dr["V_AccId"].ToString());
                    oData.DebitAmt__V_DebitAmt = System.Convert.ToDouble(dr["V_amt"].ToString());
                    oData.Amt__V_Amt = System.Convert.ToDouble(dr["V_amt"].ToString());
                    oData.Type__V_Type = dr["V_Type"].ToString();
                    oData.VchNo__V_VchNo = System.Convert.ToInt32(dr["V_VchNo"].ToString());
                    oData.vouchersNo__V_vouchersNo = dr["V_VoucherNo"].ToString();
                    // The voucher remarks are carried in Extra1.
                    oData.Extra1__V_Extra1 = dr["V_Remarks"].ToString();
                    oData.SaveFlag = "New";

                    int Id = 0;

                    LorraTor.AmiData pObj = new LorraTor.AmiData();

                    pObj = oData;
                    Id = ObjAmiDL.Save(pObj);
                }

                dr.Close();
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

        public int InsertData_In_RptvouchersCredit(string vouchersListId, string VType)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                String Strsql;

                Strsql = "";

                ABM6_Voucher.Defination.RptvouchersList oData = new ABM6_Voucher.Defination.RptvouchersList();

                MySqlCommand cmd = new MySqlCommand("", cn);

                Strsql += " Select A.*,B.DebitId, B.DebitAmt,B.DebitSign,AM2.AM_AccName DebitAcc,  AM.AM_AccName CreditAcc from ";
                Strsql += " (select * from vouchers where v_type=@VType and v_srno=1 and  V_Id in (" + AddInParameters(cmd, vouchersListId, "VId") + ")) A,";
                Strsql += " (select V_Id, V_AccId DebitId, V_Amt DebitAmt,V_Sign DebitSign, V_Type from vouchers where v_type=@VType and v_srno=9) B, ";
                Strsql += " account_master AM ,  account_master AM2  where  A.V_Id= B.V_Id  And A.V_AccId=AM.AM_AccId ANd B.DebitId=AM2.Am_AccId ";

                cmd.CommandText = Strsql;
                cmd.Parameters.AddWithValue("@VType", VType ?? "");

                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    oData.Id__V_Id = System.Convert.ToInt64(dr["V_Id"].ToString());
                    oData.MacId__V_MacId = oGlobal.MacId;
                    oData.RecId__V_RecId = System.Convert.ToInt32(dr["V_RecId"].ToString());
                    oData.UserId__V_UserId = System.Convert.ToInt32(dr["V_UserId"].ToString());
                    oData.EntryType__V_EntryType = dr["V_EntryType"].ToString();

                    if (dr["V_Date"] != null && dr["V_Date"].ToString() != "")
                        oData.Date__V_Date = System.Convert.ToDateTime(dr["V_Date"].ToString());

                    oData.CreditAC__V_CreditAC = dr["CreditAcc"].ToString();
                    oData.CreditAccId__V_CreditAccId = System.Convert.ToInt64(dr["V_AccId"].ToString());
                    oData.CreditAmt__V_CreditAmt = System.Convert.ToDouble(dr["V_Amt"].ToString());
                    oData.DebitAC__V_DebitAC = dr["DebitAcc"].ToString();
                    oData.DebitAccId__V_DebitAccId = System.Convert.ToInt64(dr["DebitId"].ToString());
                    oData.DebitAmt__V_DebitAmt = System.Convert.ToDouble(dr["DebitAmt"].ToString());
                    oData.Amt__V_Amt = System.Convert.ToDouble(dr["V_amt"].ToString());
                    oData.Type__V_Type = dr["V_Type"].ToString();
                    oData.VchNo__V_VchNo = System.Convert.ToInt32(dr["V_VchNo"].ToString());
                    oData.vouchersNo__V_vouchersNo = dr["V_VoucherNo"].ToString();
                    oData.Extra1__V_Extra1 = dr["V_Remarks"].ToString();
                    oData.SaveFlag = "New";


                    int Id = 0;

                    LorraTor.AmiData pObj = new LorraTor.AmiData();
                    pObj = oData;
                    Id = ObjAmiDL.Save(pObj);
                }
                dr.Close();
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
        /// Saves one list record supplied by the caller after setting SaveFlag to New and its flag
        /// to Y; the caller's object keeps those changes. Returns 1, or 0 after a caught exception.
        /// </summary>
        public int InsertData_In_Rptvouchers(ABM6_Voucher.Defination.RptvouchersList LstRptVch)
        {
            try
            {

                LstRptVch.SaveFlag = "New";
                LstRptVch.Flag__V_Flag = "Y";

                LorraTor.AmiData pObj = new LorraTor.AmiData();
                pObj = LstRptVch;
                int Id = ObjAmiDL.Save(pObj);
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
        /// Saves each list record as New, in list order. An exception stops the loop: earlier
        /// records stay saved and later ones are not attempted.
        /// </summary>
        public void SaveIntoRptVoucherList(List<ABM6_Voucher.Defination.RptvouchersList> LstRtpVchList)
        {
            try
            {
                for (int i = 0; i < LstRtpVchList.Count; i++)
                {
                    ABM6_Voucher.Defination.RptvouchersList LstRVList = new ABM6_Voucher.Defination.RptvouchersList();
                    LstRVList = LstRtpVchList[i];
                    LstRVList.SaveFlag = "New";
                    LorraTor.AmiData pObj = new LorraTor.AmiData();
                    pObj = LstRVList;
                    pObj.SaveFlag = "New";
                    int Id = ObjAmiDL.Save(pObj);
                }
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Saves caller-built vouchers as New under this machine, user 1 and the company's current
        /// year, overwriting those fields on the caller's objects. An exception stops at the
        /// failing voucher, and earlier ones stay saved.
        /// </summary>
        public void Transfervouchers(List<Voucher> Lstvouchers)
        {
            try
            {
                for (int i = 0; i < Lstvouchers.Count; i++)
                {
                    LorraTor.AmiData pObj = new LorraTor.AmiData();

                    Lstvouchers[i].SaveFlag = "New";

                    Lstvouchers[i].MacId__V_MacId = oGlobal.MacId;
                    Lstvouchers[i].UserId__V_UserId = 1;
                    Lstvouchers[i].Year__V_Year = objCmp.CurrentYear;

                    pObj = Lstvouchers[i];
                    int Id = ObjAmiDL.Save(pObj);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void InsertData_Into_RPTVoucherForFactory(long VId, string Type, char WithAdd)
        {
            try
            {

                ABM6_Voucher.Defination.RPTvouchers oData = new ABM6_Voucher.Defination.RPTvouchers(objCmp, oGlobal);

                cn = objCmp.ConnectForReader(0);
                String strSql = "";

                strSql = " select V.*,  AM.AM_AccName,  AD.AD_City, AD.AD_BankName ,  AD.AD_BranchName,  AD.AD_IFCSCode,  AD.AD_BankACnum from   vouchers V  , account_master AM ,  account_detail AD where   V.V_AccId = AM.AM_AccId and V.V_AccId = AD.AD_AccId  and V.V_SrNo = 9   and V.V_Id = " + VId + " and V.V_Type  = @Type";

                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                cmd.Parameters.AddWithValue("@Type", Type ?? "");

                MySqlDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    int SrNo = int.Parse(dr["V_SrNo"].ToString());

                    oData.MacId__R_MacId = oGlobal.MacId;
                    oData.Id__R_Id = System.Convert.ToInt64(dr["V_Id"].ToString());
                    if (dr["V_Date"] != null && dr["V_Date"].ToString() != "")
                        oData.Date__R_Date = System.Convert.ToDateTime(dr["V_Date"].ToString());
                    // Bank details reuse general fields: city goes to Cust2Name, bank name to
                    // Extra1, branch to Branch, AD_IFCSCode to Extra2, account number to ChqNo,
                    // and the voucher type to Extra3.
                    oData.CustName__R_CustName = dr["AM_AccName"].ToString();
                    oData.Cust2Name__R_Cust2Name = dr["AD_City"].ToString();
                    oData.Extra1__R_Extra1 = dr["AD_BankName"].ToString();
                    oData.Branch__R_Branch = dr["AD_BranchName"].ToString();
                    oData.Extra2__R_Extra2 = dr["AD_IFCSCode"].ToString();
                    oData.ChqNo__R_ChqNo = dr["AD_BankACnum"].ToString();
                    oData.Amount__R_Amount = System.Convert.ToDouble(dr["V_Amt"].ToString());
                    oData.Extra3__R_Extra3 = Type;

                    AmiGridView objAmi = new AmiGridView();
                    String Amt = AmiGridView.CurrencyToWord(oData.Amount__R_Amount, "");
                    oData.AmountInWords__R_AmountInWords = Amt + " only /-";

                    oData.Remarks__R_Remarks = dr["V_Remarks"].ToString();
                }

                dr.Close();

                oData.SaveFlag = "New";

                oData.MacId__R_MacId = oGlobal.MacId;

                oData.Visible__R_Visible = WithAdd;

                LorraTor.AmiData pObj = new LorraTor.AmiData();
                pObj = oData;
                pObj.SaveFlag = "New";
                int Id = ObjAmiDL.Save(pObj);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lists every voucher line for one account dated from FROM to TO inclusive, oldest first,
        /// with its account name, as Voucher objects. Returns an empty list when none match and
        /// null after a caught exception.
        /// </summary>
        public List<Voucher> ReadForInterestCalulate(long ACCID, string FROM, string TO)
        {
            string Strsql;
            List<Voucher> LstVoucherT;
            MySqlCommand cmd;
            MySqlDataReader dr;
            Voucher voucherT;

            try
            {
                cn = objCmp.ConnectForReader(0);

                Strsql = "";

                LstVoucherT = new List<Voucher>();

                cn = objCmp.ConnectForReader(1);
                Strsql = "select V.*,AM.AM_AccName AccName from vouchers V,account_master AM where V.V_AccId = " + ACCID + "  and V.V_AccId = AM.AM_AccId";

                // date() strips the time, so BETWEEN covers all of the TO day. FROM and TO go in
                // as text, with null becoming empty.
                Strsql = Strsql + "   And date(V.V_Date) BETWEEN (@FROM) and (@TO) order by V.V_Date";

                cmd = new MySqlCommand(Strsql, cn);
                cmd.Parameters.AddWithValue("@FROM", FROM ?? "");
                cmd.Parameters.AddWithValue("@TO", TO ?? "");

                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    voucherT = new Voucher();
                    voucherT.ID__V_Id = System.Convert.ToInt64(dr["V_Id"].ToString());
                    voucherT.MacId__V_MacId = System.Convert.ToInt32(dr["V_MacId"].ToString());
                    voucherT.RecordId__V_RecId = System.Convert.ToInt32(dr["V_RecId"].ToString());
                    voucherT.UserId__V_UserId = System.Convert.ToInt32(dr["V_UserId"].ToString());
                    voucherT.EntryType__V_EntryType = dr["V_EntryType"].ToString();
                    voucherT.SerialNumber__V_SrNo = System.Convert.ToInt32(dr["V_SrNo"].ToString());

                    if (dr["V_Date"] != null && dr["V_Date"].ToString() != "")
                        voucherT.VoucherDate__V_Date = System.Convert.ToDateTime(dr["V_Date"].ToString());

                    if (dr["V_EntryDate"] != null && dr["V_EntryDate"].ToString() != "")
                        voucherT.EntryDate__V_EntryDate = System.Convert.ToDateTime(dr["V_EntryDate"].ToString());

                    voucherT.AccountId__V_AccId = System.Convert.ToInt32(dr["V_AccId"].ToString());
                    voucherT.AccountName = dr["AccName"].ToString();
                    voucherT.Amount__V_Amt = System.Convert.ToDouble(dr["V_Amt"].ToString());
                    voucherT.AmountSign__V_Sign = dr["V_Sign"].ToString();
                    voucherT.RefNo__V_RefNo = dr["V_RefNo"].ToString();
                    voucherT.RefType__V_RefType = dr["V_RefType"].ToString();
                    voucherT.BankName__V_BankName = dr["V_BankName"].ToString();
                    voucherT.Remarks__V_Remarks = dr["V_Remarks"].ToString();
                    voucherT.VoucherType__V_Type = dr["V_Type"].ToString();
                    voucherT.Prefix__V_Prefix = dr["V_Prefix"].ToString();
                    voucherT.Suffix__V_Suffix = dr["V_Suffix"].ToString();
                    voucherT.VchNo__V_VchNo = System.Convert.ToInt32(dr["V_VchNo"].ToString());
                    voucherT.VoucherNo__V_VoucherNo = dr["V_VoucherNo"].ToString();
                    voucherT.VoucherType2__V_Type2 = dr["V_Type2"].ToString();
                    voucherT.Prefix2__V_Prefix2 = dr["V_Prefix2"].ToString();
                    voucherT.Suffix2__V_Suffix2 = dr["V_Suffix2"].ToString();
                    // V_VchNo2 is converted without a check, so a NULL there makes the whole read
                    // return null.
                    voucherT.VchNo2__V_VchNo2 = System.Convert.ToInt32(dr["V_VchNo2"].ToString());
                    voucherT.VoucherNo2__V_VoucherNo2 = dr["V_VoucherNo2"].ToString();
                    voucherT.Flag__V_Flag = dr["V_Flag"].ToString();
                    voucherT.Extra1__V_Extra1 = dr["V_Extra1"].ToString();
                    voucherT.Extra2__V_Extra2 = dr["V_Extra2"].ToString();
                    voucherT.Extra3__V_Extra3 = dr["V_Extra3"].ToString();

                    LstVoucherT.Add(voucherT);
                }
                dr.Close();
                return LstVoucherT;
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
        /// Saves each report record as New in list order. An exception stops the loop, and earlier
        /// records are kept.
        /// </summary>
        public void SaveIntoRptVoucher(List<ABM6_Voucher.Defination.RPTvouchers> LstRtpVchList)
        {
            try
            {
                for (int i = 0; i < LstRtpVchList.Count; i++)
                {
                    ABM6_Voucher.Defination.RPTvouchers LstRVList = new ABM6_Voucher.Defination.RPTvouchers(objCmp,oGlobal);
                    LstRVList = LstRtpVchList[i];
                    LstRVList.SaveFlag = "New";
                    LorraTor.AmiData pObj = new LorraTor.AmiData();
                    pObj = LstRVList;
                    pObj.SaveFlag = "New";
                    int Id = ObjAmiDL.Save(pObj);
                }
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Totals one account's credit and debit amounts for dates from Fromdate to Todate
        /// inclusive. Credits are returned, and debits go out through the ref parameter Debit.
        /// Example: lines C 500, C 700 and D 800 return 1200 and set Debit to 800. With no lines, 0
        /// is returned and Debit keeps the caller's value; after a caught exception 0 is returned.
        /// </summary>
        public double ReadCreditDebit_DepreciationCalc(ref double Debit, long AccId, DateTime Fromdate, DateTime Todate)
        {
            string Strque;
            MySqlCommand cmd;
            MySqlDataReader dr;

            try
            {
                cn = objCmp.ConnectForReader(0);
                Double Credit = 0;
                // Both dates are written into the SQL as yyyy-MM-dd text, and grouping by V_SIGN
                // gives at most one row per sign.
                Strque = "select sum(V_Amt) Amount, V_SIGN from vouchers  where V_Accid = " + AccId + " AND date(V_Date) BETWEEN " + "('" + Fromdate.ToString("yyyy-MM-dd") + "') and " + "('" + Todate.ToString("yyyy-MM-dd") + "') GROUP BY V_SIGN";
                cmd = new MySqlCommand(Strque, cn);

                dr = cmd.ExecuteReader();

                while (dr.Read())
                {

                    // Only the sign C counts as credit. Any other group, such as D or a NULL sign,
                    // is written to Debit, and the last one read wins.
                    if (dr["V_SIGN"].ToString() == "C")
                    {
                        if (dr["Amount"] != null && dr["Amount"].ToString() != "")
                            Credit = System.Convert.ToDouble(dr["Amount"].ToString());
                    }
                    else
                    {
                        if (dr["Amount"] != null && dr["Amount"].ToString() != "")
                            Debit = System.Convert.ToDouble(dr["Amount"].ToString());
                    }
                }

                // The reader is left open when the method returns.
                return Credit;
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
        /// Sets or clears the bank clearing date on every line of one voucher of a given type.
        /// Returns 1, or 0 after a caught exception.
        /// </summary>
        public int Update_vouchersForBankRecon(DateTime BankDate, long VId, String VType)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                String Strque = "";

                // A BankDate whose short-date text equals 01/01/0001 is taken as no date and
                // clears V_BankDate to NULL. Any other date is written as yyyy-MM-dd.
                if (BankDate.ToShortDateString() != "01/01/0001")
                {
                    Strque = "update vouchers set V_BankDate = '" + BankDate.ToString("yyyy-MM-dd") + "' where V_Id=" + VId + " AND V_Type = @VType ";
                }
                else
                {
                    Strque = "update vouchers set V_BankDate = null where V_Id=" + VId + " AND V_Type = @VType ";
                }

                MySqlCommand cmd = new MySqlCommand(Strque, cn);
                cmd.Parameters.AddWithValue("@VType", VType ?? "");

                cmd.ExecuteNonQuery();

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
        /// Undoes Save_Comm: it marks the job work entries listed in the voucher's Extra1 as not
        /// cleared (F), then deletes all the voucher's lines of entry type Flag. Returns 1, or 0
        /// after a caught exception. If the delete fails after the update, the entries stay
        /// unflagged and the voucher remains.
        /// </summary>
        public int Delete_TypeComm(long Id, String Flag)
        {
            try
            {


                cn = objCmp.ConnectForReader(0);

                string sqlQuery = "select V_Extra1 from vouchers where V_Id = " + Id + " ";
                MySqlCommand cmd = new MySqlCommand(sqlQuery, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                String Quolist = "";
                // If several lines share the id, the Extra1 of the last one read is used; with no
                // lines, the list is empty.
                while (dr.Read())
                {
                    Quolist = dr["V_Extra1"].ToString();
                }
                MySqlCommand upCmd = new MySqlCommand("", cn);
                // Uses the same parameter scheme as Save_Comm, so "12,15" becomes IN
                // (@ImId0,@ImId1).
                String upStr = " update jobwork_master set IM_Cleared = 'F' where IM_Id in (" + AddInParameters(upCmd, Quolist, "ImId") + ")";
                upCmd.CommandText = upStr;

                cn = objCmp.ConnectForReader(0);
                upCmd.ExecuteNonQuery();

                cn = objCmp.ConnectForReader(0);
                // Matches on V_Id alone, with the entry type as a parameter, so every
                // serial-number line of the voucher is removed.
                string strSql = "delete  from vouchers where V_Id=" + Id + " and V_EntryType  = @Flag";

                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd1 = new MySqlCommand(strSql, cn);
                cmd1.Parameters.AddWithValue("@Flag", Flag ?? "");
                cmd1.ExecuteNonQuery();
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
        /// Rebuilds line-level reference allocations for every voucher of entry type Strtype that
        /// settles other references. Each voucher line other than 9 is spread over that voucher's
        /// references, largest amount first. The resulting rows are saved through Save_ReferenceT,
        /// one batch per voucher.
        /// </summary>
        public void Read_Reference(string Strtype)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                // Only references with R_RefId above 0 count, which leaves out the RefId 0 entries
                // made by purchaseTOreference and InvoiceTOreference. Grouping by R_Id gives one
                // row per voucher.
                String strSql = " select * from reference where R_Type =@Type and R_Refid > 0 group by R_Id ";

                MySqlDataAdapter da = new MySqlDataAdapter(strSql, cn);
                da.SelectCommand.Parameters.AddWithValue("@Type", Strtype ?? "");
                DataTable dt1 = new DataTable();
                da.Fill(dt1);

                for (int j = 0; j < dt1.Rows.Count; j++)
                {
                    DataTable Voucherdt = new DataTable();
                    DataTable selecteddt = new DataTable();
                    Int64 Rid = Convert.ToInt64(dt1.Rows[j]["R_Id"].ToString());
                    cn = objCmp.ConnectForReader(0);
                    strSql = " select * from vouchers where V_EntryType =@Type and V_Id = " + Rid + " and V_SrNo != 9";
                    da = new MySqlDataAdapter(strSql, cn);
                    da.SelectCommand.Parameters.AddWithValue("@Type", Strtype ?? "");

                    da.Fill(Voucherdt);

                    cn = objCmp.ConnectForReader(0);
                    // Sorted largest first, so each line fills the biggest open reference before
                    // moving to smaller ones.
                    strSql = " select * from reference where R_Type =@Type and  R_Id  = " + Rid + " order by R_Amt Desc";
                    da = new MySqlDataAdapter(strSql, cn);
                    da.SelectCommand.Parameters.AddWithValue("@Type", Strtype ?? "");

                    da.Fill(selecteddt);

                    // A fresh list per voucher, so Save_ReferenceT receives only this voucher's
                    // allocations.
                    List<ABM6_reference.referenceT> LstRef = new List<ABM6_reference.referenceT>();

                    for (int i = 0; i < Voucherdt.Rows.Count; i++)
                    {


                        Double VchAmt = Convert.ToDouble(Voucherdt.Rows[i]["V_Amt"].ToString());
                        int VchAccId = Convert.ToInt32(Voucherdt.Rows[i]["V_AccId"].ToString());
                        int VchSrNo = Convert.ToInt32(Voucherdt.Rows[i]["V_SrNo"].ToString());

                        for (int J = 0; J < selecteddt.Rows.Count; J++)
                        {
                            String Flag = "";
                            // A DataRow returns DBNull, not null, for a missing value, so an unset
                            // flag reads as empty and the reference counts as open.
                            if (selecteddt.Rows[J]["R_Flag"] != null)
                            {
                                Flag = selecteddt.Rows[J]["R_Flag"].ToString();
                            }
                            // D marks a reference fully taken by earlier lines of this voucher.
                            // The mark exists only in the in-memory table and is not written back.
                            if (Flag != "D")
                            {
                                ABM6_reference.referenceT LsrRef = new ABM6_reference.referenceT(objCmp, oGlobal);

                                Double SelAmt = Convert.ToDouble(selecteddt.Rows[J]["R_Amt"].ToString());
                                Int64 RefId = Convert.ToInt64(selecteddt.Rows[J]["R_RefId"].ToString());
                                LsrRef.Id__R_Id = Rid;
                                LsrRef.Type__R_Type = Strtype;
                                LsrRef.RefId__R_RefId = RefId;
                                LsrRef.RefType__R_RefType = selecteddt.Rows[J]["R_RefType"].ToString();
                                LsrRef.SrNo__R_SrNo = VchSrNo;
                                LsrRef.AccId__R_AccId = VchAccId;
                                // Payment allocations are debits; every other type is a credit.
                                if (Strtype == "PYMT")
                                {
                                    LsrRef.Sign__R_Sign = "D";
                                }
                                else
                                {
                                    LsrRef.Sign__R_Sign = "C";
                                }
                                // When the line's remaining amount covers the whole reference, the
                                // reference is closed. Otherwise the line's remainder is
                                // allocated, the reference's open amount is reduced in the table,
                                // and the line is used up.
                                if (VchAmt >= SelAmt)
                                {
                                    VchAmt = VchAmt - SelAmt;
                                    LsrRef.Amt__R_Amt = SelAmt;
                                    selecteddt.Rows[J]["R_Flag"] = "D";
                                }
                                else
                                {
                                    LsrRef.Amt__R_Amt = VchAmt;
                                    selecteddt.Rows[J]["R_Amt"] = SelAmt - VchAmt;
                                    VchAmt = 0;
                                }
                                LstRef.Add(LsrRef);

                            }
                        }

                    }
                    // Saved per voucher. An error inside Save_ReferenceT is caught there, so this
                    // loop carries on with the next voucher.
                    Save_ReferenceT(LstRef);
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Saves each allocation as New in list order. An exception stops the loop, is shown and
        /// logged, and the method returns normally with earlier rows saved.
        /// </summary>
        public void Save_ReferenceT(List<ABM6_reference.referenceT> lstref)
        {
            try
            {
                LorraTor.AmiData pObj = new LorraTor.AmiData();

                for (int i = 0; i < lstref.Count; i++)
                {
                    lstref[i].SaveFlag = "New";
                    
                    pObj = lstref[i];
                    int Id = ObjAmiDL.Save(pObj);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns the id and name of every account in the given comma-separated groups that is not
        /// flagged deleted, sorted by name. Returns null after a caught exception.
        /// </summary>
        public List<ABM6_Account.Account> comboPaymentType_CALRIVIO(string GrpIds)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                List<ABM6_Account.Account> lstCtg = new List<ABM6_Account.Account>();

                MySqlCommand cmd = new MySqlCommand("", cn);

                // Group numbers become @GrpNo0, @GrpNo1… through AddInParameters. In SQL,
                // AM_DeleteFlag != 'T' is not true for NULL, so accounts whose flag is NULL are
                // also left out.
                String Strque = "select * from account_master where AM_GrpNo in (" + AddInParameters(cmd, GrpIds, "GrpNo") + ") and AM_DeleteFlag != 'T' order by AM_AccName";

                cmd.CommandText = Strque;

                MySqlDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    ABM6_Account.Account NewCtg = new ABM6_Account.Account();
                    NewCtg.Id__AM_AccId = System.Convert.ToInt32(dr["AM_AccId"].ToString());
                    NewCtg.Name__AM_AccName = dr["AM_AccName"].ToString();

                    lstCtg.Add(NewCtg);
                }

                dr.Close();

                return lstCtg;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

    }
}
