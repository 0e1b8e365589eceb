/*
 * Reads single fields and records from account_master, and removes an account along with its rows
 * in account_detail, account_balance, reference, person_detail and setting_finalacc. Each method
 * opens a connection through objCmp.ConnectForReader, stores it in the shared cn field, builds its
 * SQL and then reads from it or executes it. A lookup takes its value from the first row, or
 * returns a default when nothing matches. Delete_Torvavo marks rows with a 'T' delete flag, while
 * Delete removes rows outright. Both branch on the flag argument, and for "A" they first read
 * AM_GrpNo to choose which reference rows go. Every catch builds LogMessage from the class and
 * method name, shows it in a message box, writes it to oGlobal.objLog and returns a fixed fallback
 * value.
 */
namespace ABM6_Account.DataLayer
{
    using LorraTor;
    using ABM6_Reference;
    using MySql.Data.MySqlClient;
    using System;
    using System.Reflection;
    using System.Windows.Forms;

    public partial class AccountDL
    {
        /// <summary>
        /// Loads the row whose AM_AccId is grpId and whose AM_Flag is 'G' into a new AccountGroup.
        /// When no row matches, the caller gets an AccountGroup with default field values rather
        /// than null; null comes only from the catch.
        /// </summary>
        public AccountGroup ReadGrp(long grpId)
        {
            try
            {
                this.cn = this.objCmp.ConnectForReader(0L);
                MySqlCommand command = new MySqlCommand("select * from account_master where AM_AccId=" + grpId + " and AM_Flag='G'", this.cn);
                MySqlDataReader reader = command.ExecuteReader();
                AccountGroup group = new AccountGroup();
                if (reader.HasRows)
                {
                    reader.Read();
                    // Each numeric column goes through ToString and then Convert.ToInt32. A DBNull
                    // column becomes an empty string and throws FormatException, and a value
                    // outside the int range throws OverflowException; either one ends in the
                    // catch, which returns null.
                    group.Id__AM_AccId = Convert.ToInt32(reader["AM_AccId"].ToString());
                    group.MacId__AM_MacId = Convert.ToInt32(reader["AM_MacId"].ToString());
                    group.recordId__AM_RecId = Convert.ToInt32(reader["AM_RecId"].ToString());
                    group.UserId__AM_UserId = Convert.ToInt32(reader["AM_UserId"].ToString());
                    group.Code__AM_AccCode = reader["AM_AccCode"].ToString();
                    group.Name__AM_AccName = reader["AM_AccName"].ToString();
                    group.DisplayName__AM_AccAlias = reader["AM_AccAlias"].ToString();
                    group.AccType__AM_AccType = reader["AM_AccType"].ToString();
                    group.GroupNo__AM_GrpNo = Convert.ToInt32(reader["AM_GrpNo"].ToString());
                    group.Level__AM_Level = Convert.ToInt32(reader["AM_Level"].ToString());
                    group.Remarks__AM_Remarks = reader["AM_Remarks"].ToString();
                }
                reader.Close();
                this.cn.Close();
                return group;
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Returns true while any row not marked deleted ('T') names Id as its AM_GrpNo or as its
        /// AM_SubGrpNo. The sub-group query runs only when the group count is zero. Example: for Id
        /// 12, with no live row having AM_GrpNo 12 and one having AM_SubGrpNo 12, the counts are 0
        /// then 1, so the result is true.
        /// </summary>
        public bool Validate_ChkUnderGrpDelete(long Id)
        {
            try
            {
                this.cn = this.objCmp.ConnectForReader(0L);
                string str = "select count(*) from account_master where AM_GrpNo='" + Id + "'  and AM_DeleteFlag != 'T' ";
                if (Convert.ToInt32(new MySqlCommand(str, this.cn).ExecuteScalar().ToString()) > 0)
                {
                    return true;
                }
                str = "select count(*) from account_master where AM_SubGrpNo ='" + Id + "'  and AM_DeleteFlag != 'T' ";
                if (Convert.ToInt32(new MySqlCommand(str, this.cn).ExecuteScalar().ToString()) > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                // An error gives the same answer as finding child rows, so a failed check never
                // reports the group as free to delete.
                return true;
            }
        }

        /// <summary>
        /// Marks the account as deleted instead of removing it. For "G" it zeroes AM_Opening and
        /// sets AM_DeleteFlag 'T' on the master row, flags the account_detail rows and removes
        /// setting_finalacc rows whose T_GrpId matches. For "A" it also clears reference rows by
        /// group, deletes account_balance rows and flags person_detail. Any other flag changes
        /// nothing. The result is 0 on every path, including errors, so it does not report success.
        /// </summary>
        public int Delete_Torvavo(long GrpId, string flag)
        {
            try
            {
                string str;
                MySqlCommand command;
                this.cn = this.objCmp.ConnectForReader(0L);
                if (flag == "G")
                {
                    str = "Update   account_master Set AM_Opening = 0, AM_DeleteFlag = 'T'  where AM_AccId=" + GrpId;
                    command = new MySqlCommand(str, this.cn);
                    command.ExecuteNonQuery();
                    str = "Update  account_detail Set AD_DeleteFlag = 'T' where AD_AccId=" + GrpId;
                    command = new MySqlCommand(str, this.cn);
                    command.ExecuteNonQuery();
                    str = " delete from  setting_finalacc  where  T_GrpId=" + GrpId;
                    command = new MySqlCommand(str, this.cn);
                    command.ExecuteNonQuery();
                }
                else if (flag == "A")
                {
                    MySqlCommand command3;
                    this.cn = this.objCmp.ConnectForReader(0L);
                    // This branch runs only when flag is "A", so the query matches AM_Flag = 'A'.
                    // If no such row exists, Read returns false and reading AM_GrpNo throws, so
                    // the catch runs before anything in this branch has changed.
                    str = "Select AM_GrpNo from account_master Where AM_AccId = " + GrpId + " and AM_Flag = '" + flag + "'";
                    MySqlCommand command2 = new MySqlCommand(str, this.cn);
                    MySqlDataReader reader = command2.ExecuteReader();
                    reader.Read();
                    long num = Convert.ToInt64(reader["AM_GrpNo"].ToString());
                    reader.Close();
                    // The account's group number decides which reference rows are removed: 'IO'
                    // rows when it equals oGlobal.GrpCustomer, and 'PO' rows when it equals
                    // GrpSupplier or GrpWorker. The two tests are separate, so if the group values
                    // coincide, both deletes run. Example: when num equals GrpSupplier, only the
                    // 'PO' delete runs.
                    if (num == this.oGlobal.GrpCustomer)
                    {
                        // Each statement in this branch takes a fresh connection from
                        // ConnectForReader before it runs, and that connection replaces cn.
                        this.cn = this.objCmp.ConnectForReader(0L);
                        str = "delete from  reference where R_Type = 'IO' and R_AccId = " + GrpId;
                        MySqlCommand command4 = new MySqlCommand(str, this.cn);
                        command4.ExecuteNonQuery();
                    }
                    if ((num == this.oGlobal.GrpSupplier) || (num == this.oGlobal.GrpWorker))
                    {
                        this.cn = this.objCmp.ConnectForReader(0L);
                        str = "delete from  reference where R_Type = 'PO' and R_AccId = " + GrpId;
                        MySqlCommand command5 = new MySqlCommand(str, this.cn);
                        command5.ExecuteNonQuery();
                    }
                    // The master and detail rows are flagged rather than deleted, matching the "G"
                    // branch. The account_balance rows, however, are removed outright.
                    this.cn = this.objCmp.ConnectForReader(0L);
                    str = "Update   account_master Set  AM_Opening = 0, AM_DeleteFlag = 'T'  where AM_AccId=" + GrpId;
                    command3 = new MySqlCommand(str, this.cn);
                    command3.ExecuteNonQuery();
                    this.cn = this.objCmp.ConnectForReader(0L);
                    str = "Update   account_detail Set AD_DeleteFlag = 'T' where AD_AccId=" + GrpId;
                    command3 = new MySqlCommand(str, this.cn);
                    command3.ExecuteNonQuery();
                    this.cn = this.objCmp.ConnectForReader(0L);
                    str = "delete from  account_balance  where  AB_AccId=" + GrpId;
                    command3 = new MySqlCommand(str, this.cn);
                    command3.ExecuteNonQuery();
                    // Unlike the other statements here, this update gets its connection from
                    // ConnectForReader(1L). It keys person_detail by PD_Id, using the same id as
                    // the account.
                    this.cn = this.objCmp.ConnectForReader(1L);
                    str = "Update  person_detail  Set PD_DeleteFlag = 'T' Where  PD_Id = " + GrpId;
                    MySqlCommand command6 = new MySqlCommand(str, this.cn);
                    command6.ExecuteNonQuery();
                }
                return 0;
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Removes rows permanently, with the branches chosen by flag. "G" deletes the
        /// account_detail rows, the account_master row and the setting_finalacc rows for T_GrpId.
        /// "SG" deletes only the detail and master rows. "A" deletes references by group, then the
        /// detail, balance and person_detail rows, and the master row last. Other flags do nothing,
        /// and the result is always 0.
        /// </summary>
        public int Delete(long GrpId, string flag)
        {
            try
            {
                string str;
                MySqlCommand command;
                this.cn = this.objCmp.ConnectForReader(0L);
                if (flag == "G")
                {
                    str = "delete from  account_detail where AD_AccId=" + GrpId;
                    command = new MySqlCommand(str, this.cn);
                    command.ExecuteNonQuery();
                    str = "delete from account_master where AM_AccId=" + GrpId;
                    command = new MySqlCommand(str, this.cn);
                    command.ExecuteNonQuery();
                    str = "delete from setting_finalacc where  T_GrpId=" + GrpId;
                    command = new MySqlCommand(str, this.cn);
                    command.ExecuteNonQuery();
                }
                else if ((flag == "SG") == true)
                {
                    str = "delete from  account_detail where AD_AccId=" + GrpId;
                    command = new MySqlCommand(str, this.cn);
                    command.ExecuteNonQuery();
                    str = "delete from account_master where AM_AccId=" + GrpId;
                    command = new MySqlCommand(str, this.cn);
                    command.ExecuteNonQuery();
                }
                else if (flag == "A")
                {
                    MySqlCommand command3;
                    MySqlCommand command5;
                    MySqlCommand command7;
                    this.cn = this.objCmp.ConnectForReader(0L);
                    // AM_GrpNo must be read before any delete, because the master row that holds
                    // it is removed at the end of this branch. If no "A" row exists, reading the
                    // column throws and nothing is deleted.
                    str = "Select AM_GrpNo from account_master Where AM_AccId = " + GrpId + " and AM_Flag = '" + flag + "'";
                    MySqlCommand command2 = new MySqlCommand(str, this.cn);
                    MySqlDataReader reader = command2.ExecuteReader();
                    reader.Read();
                    long num = Convert.ToInt64(reader["AM_GrpNo"].ToString());
                    reader.Close();
                    if (num == this.oGlobal.GrpCustomer)
                    {
                        this.cn = this.objCmp.ConnectForReader(0L);
                        str = "Delete from reference Where R_Type = 'IO' and R_AccId = " + GrpId;
                        command3 = new MySqlCommand(str, this.cn);
                        command3.ExecuteNonQuery();
                    }
                    // Supplier and worker groups have their 'PO' references removed, as in
                    // Delete_Torvavo.
                    if ((num == this.oGlobal.GrpSupplier) || (num == this.oGlobal.GrpWorker))
                    {
                        this.cn = this.objCmp.ConnectForReader(0L);
                        str = "Delete from reference Where R_Type = 'PO' and R_AccId = " + GrpId;
                        command5 = new MySqlCommand(str, this.cn);
                        command5.ExecuteNonQuery();
                    }
                    // Here person_detail is deleted through ConnectForReader(0L), whereas
                    // Delete_Torvavo updates it through ConnectForReader(1L).
                    this.cn = this.objCmp.ConnectForReader(0L);
                    str = "delete from  account_detail where AD_AccId=" + GrpId;
                    command = new MySqlCommand(str, this.cn);
                    command.ExecuteNonQuery();
                    this.cn = this.objCmp.ConnectForReader(0L);
                    str = "delete from account_balance where  AB_AccId=" + GrpId;
                    command = new MySqlCommand(str, this.cn);
                    command.ExecuteNonQuery();
                    this.cn = this.objCmp.ConnectForReader(0L);
                    str = "Delete from person_detail Where  PD_Id = " + GrpId;
                    command7 = new MySqlCommand(str, this.cn);
                    command7.ExecuteNonQuery();
                    // The account_master row goes only after its detail, balance, person and
                    // reference rows have been removed.
                    this.cn = this.objCmp.ConnectForReader(0L);
                    str = "delete from account_master where AM_AccId=" + GrpId;
                    command = new MySqlCommand(str, this.cn);
                    command.ExecuteNonQuery();
                }
                return 0;
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Reads the live account row (AM_Flag 'A', AM_DeleteFlag not 'T') for Accid and returns an
        /// Account holding its id, name, opening sign and opening amount. When no row matches, the
        /// caller gets an Account with default fields; null comes only from an error.
        /// </summary>
        public ABM6_Account.Account Opeing_Amount(long Accid, string FDate, string TDate)
        {
            try
            {
                this.cn = this.objCmp.ConnectForReader(0L);
                ABM6_Account.Account account = new ABM6_Account.Account();
                decimal num = 0M;
                string str = "select * from account_master where AM_Flag='A'  and AM_DeleteFlag !='T' and AM_AccId=" + Accid;
                MySqlCommand command = new MySqlCommand(str, this.cn);
                MySqlDataReader reader = command.ExecuteReader();
                // The loop adds each row's AM_Opening to a decimal running total and stores the
                // total as a double after every row. With one matching row, Opening equals that
                // row's amount. If rows of 100 and 50 both matched, Opening would be 150, while
                // the name and sign would come from the last row read.
                while (reader.Read())
                {
                    account.Id__AM_AccId = Convert.ToInt32(reader["AM_AccId"].ToString());
                    account.Name__AM_AccName = reader["AM_AccName"].ToString();
                    account.OpeningSign__AM_OpeningSign = reader["AM_OpeningSign"].ToString();
                    num += Convert.ToDecimal(reader["AM_Opening"].ToString());
                    account.Opening__AM_Opening = Convert.ToDouble(num);
                }
                reader.Close();
                return account;
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Returns AM_AccName for ID, an empty string when no row matches, and null only when an
        /// exception occurs, so callers can tell an unknown id from a failure. The id is compared
        /// as a quoted value.
        /// </summary>
        public string GetName(long ID)
        {
            try
            {
                this.cn = this.objCmp.ConnectForReader(2);
                MySqlCommand command = new MySqlCommand("select AM_AccName from account_master where AM_AccId='" + ID + "'", this.cn);
                MySqlDataReader reader = command.ExecuteReader();
                string str = "";
                if (reader.HasRows)
                {
                    reader.Read();
                    str = reader["AM_AccName"].ToString();
                }
                reader.Close();
                return str;
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Returns the account's AM_GrpNo, or 0 when no row matches or any error occurs. A DBNull
        /// group number gives an empty string, which makes long.Parse throw, so it also comes back
        /// as 0 through the catch.
        /// </summary>
        public long Get_GrpNo(long ID)
        {
            try
            {
                this.cn = this.objCmp.ConnectForReader(2);
                MySqlCommand command = new MySqlCommand("select AM_GrpNo from account_master where AM_AccId='" + ID + "'", this.cn);
                MySqlDataReader reader = command.ExecuteReader();
                long num = 0L;
                if (reader.HasRows)
                {
                    reader.Read();
                    num = long.Parse(reader["AM_GrpNo"].ToString());
                }
                reader.Close();
                return num;
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return 0L;
            }
        }

        public string Get_WhatsAppNumber(string AccId)
        {
            try
            {
                string str = "";
                if (AccId == "")
                {
                    return str;
                }
                this.cn = this.objCmp.ConnectForReader(2);
                MySqlCommand command = new MySqlCommand("select AM_WhatsappNo from account_master where AM_AccId=@AccId", this.cn);
                command.Parameters.AddWithValue("@AccId", AccId);
                MySqlDataReader reader = command.ExecuteReader();
                if (reader.HasRows)
                {
                    reader.Read();
                    str = reader["AM_WhatsappNo"].ToString();
                }
                reader.Close();
                return str;
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return "";
            }
        }

        /// <summary>
        /// Joins account_master to account_detail on the account id and prefers AM_WhatsappNo,
        /// falling back to AD_CtMob1. Because of the inner join, an account without a detail row
        /// returns an empty string even when its master row has a number.
        /// </summary>
        public string Get_WhatsAppNumber_agency(string AccId)
        {
            try
            {
                string str = "";
                if (AccId == "")
                {
                    return str;
                }
                this.cn = this.objCmp.ConnectForReader(2);
                MySqlCommand command = new MySqlCommand("select am.AM_WhatsappNo,ad.AD_CtMob1 from account_master am , account_detail ad where am.am_Accid = ad.ad_Accid and am.AM_AccId=@AccId", this.cn);
                command.Parameters.AddWithValue("@AccId", AccId);
                MySqlDataReader reader = command.ExecuteReader();
                if (reader.HasRows)
                {
                    reader.Read();
                    str = reader["AM_WhatsappNo"].ToString();
                    // A DBNull AM_WhatsappNo becomes an empty string through ToString, so both a
                    // null column and a blank value fall back to the detail mobile number.
                    // Example: with AM_WhatsappNo empty and AD_CtMob1 filled, the result is the
                    // AD_CtMob1 value.
                    if (string.IsNullOrEmpty(str))
                    {
                        str = reader["AD_CtMob1"].ToString();
                    }
                }
                reader.Close();
                return str;
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return "";
            }
        }

        /// <summary>
        /// Follows the same pattern as GetName but reads AM_AccAlias: an empty string when no row
        /// matches, null on error.
        /// </summary>
        public string GetDisplayName(long ID)
        {
            try
            {
                this.cn = this.objCmp.ConnectForReader(2);
                MySqlCommand command = new MySqlCommand("select AM_AccAlias from account_master where AM_AccId='" + ID + "'", this.cn);
                MySqlDataReader reader = command.ExecuteReader();
                string str = "";
                if (reader.HasRows)
                {
                    reader.Read();
                    str = reader["AM_AccAlias"].ToString();
                }
                reader.Close();
                return str;
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Overloads object.GetType with a long parameter and returns AM_AccType for Id, using
        /// ConnectForReader(0L) where the other name lookups use 2. The catch's base.GetType()
        /// still calls the parameterless runtime method, so the log keeps the class name.
        /// </summary>
        public string GetType(long Id)
        {
            try
            {
                this.cn = this.objCmp.ConnectForReader(0L);
                MySqlCommand command = new MySqlCommand("select AM_AccType from account_master where AM_AccId='" + Id + "'", this.cn);
                MySqlDataReader reader = command.ExecuteReader();
                string str = "";
                if (reader.HasRows)
                {
                    reader.Read();
                    str = reader["AM_AccType"].ToString();
                }
                reader.Close();
                return str;
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return null;
            }
        }
    }
}
