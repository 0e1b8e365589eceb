/*
 * Hands out the next numbers for jobwork_master records and checks for duplicates within
 * objCmp.CurrentYear. It also reads one field each from the account detail and account master
 * tables. Every method except GetId opens a reader connection through objCmp.ConnectForReader(0)
 * into the shared field cn and builds a MySQL query. The number methods take MAX of a column and
 * add one, or return 1 when no row matches. GetId makes one Int64 key from a year, a machine part
 * and a record number. Except in Update_IsMainProcess, an exception is shown in a MessageBox,
 * written to oGlobal.objLog and returned as false, 0 or null.
 */
using System;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Reflection;
using ClassLibrary1;
using LorraTor;
using ABM6_Account ;
using System.Data;
using System.Data.SqlClient;
using ABM6_Voucher;
using ABM6_Item;




namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {


       

        /// <summary>
        /// Returns true when another row of the current year matches every criterion that is not an
        /// empty string. InvoiceNo is compared with IM_CustRefNo, the column Get_LotNo_TypeWise
        /// numbers, not with IM_InvNo. If all three strings are empty, any other row in the year
        /// counts as a match. An exception also returns false, so the caller cannot tell a failed
        /// check from "no duplicate".
        /// </summary>
        public bool Check_Jobwork_LotNo_Duplication(string InvoiceNo, string Prefix, string Suffix, Int64 Id)
        {
            #region error handling
            try
            {
                #endregion


                #region Logic For Checking Duplication
                cn = objCmp.ConnectForReader(0);
                string Query = "";
                Query = "Select count(*) from jobwork_master where   IM_Year = @Year";
                
                if (InvoiceNo != "")
                {
                    Query = Query + " and IM_CustRefNo =@InvoiceNo ";
                }
                if (Prefix != "")
                {
                    Query = Query + " and IM_Prefix = @Prefix";
                }
                if (Suffix != "")
                {
                    Query = Query + " and IM_Suffix = @Suffix";
                }
                // Leaving out the row's own IM_Id lets a record being edited keep its number
                // without matching itself.
                Query = Query + " and IM_Id != " + Id + "";
                MySqlCommand cmd = new MySqlCommand (Query, cn);
                // All four parameters are bound every time, even when their condition was left out
                // of the query, so unused ones have no placeholder in the text.
                cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                cmd.Parameters.AddWithValue("@InvoiceNo", InvoiceNo);
                cmd.Parameters.AddWithValue("@Prefix", Prefix);
                cmd.Parameters.AddWithValue("@Suffix", Suffix);
                // count(*) always returns exactly one row, so ExecuteScalar has a value to parse
                // here.
                int Count = int.Parse(cmd.ExecuteScalar().ToString());

                if (Count > 0)
                {
                    return true;
                }
                return false;
                #endregion


            }
            #region Error Catching
            catch (Exception e)
            {
                // The message names the class and the current method. MessageBox.Show blocks until
                // the user closes it, and only then is the message logged.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
            #endregion
        }
        
        /// <summary>
        /// Returns true when another current-year row has the same IM_InvNo and IM_Suffix, a prefix
        /// other than 'DP', and IM_Note3 = 'T', the flag written by Update_IsMainProcess. Unlike
        /// the lot check, both filters always apply, so an empty Suffix matches only rows whose
        /// suffix is empty.
        /// </summary>
        public bool Check_MainJobIn(string InvoiceNo,string Suffix, Int64 Id)
        {
            #region error handling
            try
            {
                #endregion


                #region Logic For Checking Duplication
                cn = objCmp.ConnectForReader(0);
                string Query = "";
                Query ="Select count(*) from jobwork_master where IM_InvNo=@InvoiceNo  and IM_Suffix = @Suffix and IM_Prefix != 'DP' and IM_Year = @Year and IM_Note3 = 'T'  and IM_Id != " + Id ;

                MySqlCommand cmd = new MySqlCommand (Query, cn);
                cmd.Parameters.AddWithValue("@InvoiceNo", InvoiceNo);
                cmd.Parameters.AddWithValue("@Suffix", Suffix);
                cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                int Count = int.Parse(cmd.ExecuteScalar().ToString());
                if (Count > 0)
                {
                    return true ;
                }
                return false;
                #endregion


            }
            #region Error Catching
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
            #endregion
        }
        /// <summary>
        /// Writes IsMain into IM_Note3 of row GvId, the column Check_MainJobIn tests for 'T'. There
        /// is no try/catch, so a database error goes to the caller instead of being shown and
        /// logged.
        /// </summary>
        public void Update_IsMainProcess (Int64 GvId ,string IsMain)
        {
            cn = objCmp.ConnectForReader(0);
            string Query = "";
            Query = "update  jobwork_master set  IM_Note3 = @IsMain  where IM_Id = " + GvId  ;
            MySqlCommand cmd = new MySqlCommand (Query, cn);
            cmd.Parameters.AddWithValue("@IsMain", IsMain);

            cmd.ExecuteNonQuery();
        }
        /// <summary>
        /// Builds the key as the digits of objCmp.MyYear followed by Mac * 10^DD + RecId. For
        /// example, Flag "I", MacId 3, DD 5, RecId 42 and MyYear 24 give Mac = "1"+"0"+"3" = 103
        /// and 103 * 100000 + 42 = 10300042, then "24"+"10300042" = 2410300042. A RecId with DD or
        /// more digits overflows into the machine part.
        /// </summary>
        public Int64 GetId(string Flag, int RecId)
        {
            try
            {
                Int64 Id;
                int Mac = 0;
                // Any Flag other than "I", null included, leaves the leading digit at 0. With Flag
                // "X" and MacId 3, int.Parse("003") gives Mac 3.
                if (Flag == "I")
                {
                    Mac = 1;
                }
                else if (Flag == null)
                {
                    Mac = 0;
                }
                // Zero-pads single-digit machine ids so the machine part is always two digits.
                // A MacId of 100 or more widens the field and shifts the layout.
                if (oGlobal .MacId < 10)
                    Mac = int.Parse(Mac + "0" +oGlobal .MacId.ToString());
                else
                    Mac = int.Parse(Mac + oGlobal.MacId.ToString());

                // The width of the record part comes from the company INI file, section Common,
                // key MasterIdDigits, and is 5 when the key is absent.
                int DD = Convert.ToInt32(INIAccess.INIRead(oGlobal.CompanyIni, "Common", "MasterIdDigits", "5"));
                Int64 Digit = Convert .ToInt64 (Math .Pow ( 10 ,DD));
               
                // Digit is Int64, so the product is computed in 64 bits even though Mac is an int.
                Id = (Mac * Digit) + RecId;

                // The year is joined as text, not added, so its digits always come first. If the
                // result has too many digits for Int64, Int64.Parse throws and the catch returns
                // 0.
                string YY = objCmp .MyYear.ToString() + Id.ToString();
                Id = Int64.Parse(YY);
                return Id;
            }
            #region Error Catching
            catch (Exception e)
            {
                // A return of 0 cannot be a valid key, because a successful key always begins with
                // the year digits. Callers can therefore treat 0 as failure.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
            #endregion
        }
        /// <summary>
        /// Returns the next IM_RecId for type Flag on this machine (oGlobal.MacId) in the current
        /// year. This is the highest stored value plus one, so gaps left by deleted rows are not
        /// reused. Reader and connection are closed only on the success path.
        /// </summary>
        public int GetRecId(string Flag)
        {
            #region error handling
            try
            {
                #endregion
                cn = objCmp.ConnectForReader(0);
               

                int RecId = 0;
                MySqlCommand cmd = new MySqlCommand("select max(IM_RecId) from jobwork_master where IM_Type=@Flag and IM_MacId=" + oGlobal.MacId + " and IM_Year = @Year ", cn);
                cmd.Parameters.AddWithValue("@Flag", Flag);
                cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                MySqlDataReader rd = cmd.ExecuteReader();
                rd.Read();
                // MAX over zero rows still returns one row holding NULL, so the DBNull test is
                // what makes the first record get 1.
                if (rd.GetValue(0) is DBNull)
                {
                    RecId = 1;
                }
                else
                {
                    RecId = int.Parse(rd.GetValue(0).ToString());
                    RecId++;
                }
                rd.Close();
                cn.Close();
                return RecId;
                #region Error CAtching
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
            #endregion
        }
       
        /// <summary>
        /// Returns the next IM_InvNo for prefix Type in the current year across all suffixes. For
        /// example, rows with prefix A numbered up to 5 under one suffix and up to 2 under another
        /// give 6. The reader is closed in finally, so it is released even when parsing throws.
        /// </summary>
        public int GetInvNoTypeWise(string Type)
        {
            #region Error Handling
            try
            {
                #endregion

                cn = objCmp.ConnectForReader(0);
               
                int Num = 0;
                string Query = "select max(IM_InvNo) from jobwork_master where IM_Prefix=@Type  and IM_Year = @Year ";
                MySqlCommand cmd = new MySqlCommand(Query, cn);
                cmd.Parameters.AddWithValue("@Type", Type);
                cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                MySqlDataReader rd = cmd.ExecuteReader();
                try
                {
                    rd.Read();
                    if (rd.GetValue(0) is DBNull)
                    {
                        Num = 1;
                    }
                    else
                    {
                        // The stored maximum must be integer text. Otherwise int.Parse throws and
                        // the caller gets 0, which is never a number this method hands out on
                        // success.
                        Num = int.Parse(rd.GetValue(0).ToString());
                        Num++;
                    }
                }
                finally
                {
                    rd.Close();
                }
                return Num;

            }
            #region Error Catching
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
            #endregion
        }


        /// <summary>
        /// Same as the one-argument overload, but counts separately for each prefix and suffix
        /// pair. In the earlier example, suffix pair A with the suffix numbered up to 2 returns 3
        /// instead of 6.
        /// </summary>
        public int GetInvNoTypeWise(string Type, string Suffix)
        {
            #region Error Handling
            try
            {
                #endregion

                cn = objCmp.ConnectForReader(0);
                
                int Num = 0;
                string Query = "select max(IM_InvNo) from jobwork_master where IM_Prefix=@Type and IM_Suffix = @Suffix and IM_Year = @Year ";
                MySqlCommand cmd = new MySqlCommand(Query, cn);
                cmd.Parameters.AddWithValue("@Type", Type);
                cmd.Parameters.AddWithValue("@Suffix", Suffix);
                cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                MySqlDataReader rd = cmd.ExecuteReader();
                try
                {
                    rd.Read();
                    if (rd.GetValue(0) is DBNull)
                    {
                        Num = 1;
                    }
                    else
                    {
                        Num = int.Parse(rd.GetValue(0).ToString());
                        Num++;
                    }
                }
                finally
                {
                    rd.Close();
                }
                return Num;

            }
            #region Error Catching
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
            #endregion
        }

        /// <summary>
        /// Each filter applies only when its string is not empty, and with all four empty the count
        /// covers the whole year. InvSuffix is compared with IM_To and ChallanNo with IM_ChallanNo.
        /// </summary>
        public int GetInvNoTypeWise(string Prefix, string Suffix, string InvSuffix, string ChallanNo)
        {
            #region Error Handling
            try
            {
                #endregion

                cn = objCmp.ConnectForReader(0);
               

                int Num = 0;
                string Query = "select max(IM_InvNo) from jobwork_master where    IM_Year = @Year  ";
                if (Prefix != "")
                {
                    Query = Query + "  and IM_Prefix=@Prefix";
                }
                if (Suffix != "")
                {
                    Query = Query + " and IM_Suffix = @Suffix";
                }

                if (ChallanNo != "")
                {
                    Query = Query + " and IM_ChallanNo = @ChallanNo";
                }

                if (InvSuffix != "")
                {
                    Query = Query + " and IM_To = @InvSuffix";
                }
                MySqlCommand cmd = new MySqlCommand(Query, cn);
                // Every parameter is bound whether or not its condition was added, so the order of
                // the if blocks above does not matter.
                cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                cmd.Parameters.AddWithValue("@Prefix", Prefix);
                cmd.Parameters.AddWithValue("@Suffix", Suffix);
                cmd.Parameters.AddWithValue("@ChallanNo", ChallanNo);
                cmd.Parameters.AddWithValue("@InvSuffix", InvSuffix);
                MySqlDataReader rd = cmd.ExecuteReader();
                try
                {
                    rd.Read();
                    if (rd.GetValue(0) is DBNull)
                    {
                        Num = 1;
                    }
                    else
                    {
                        Num = int.Parse(rd.GetValue(0).ToString());
                        Num++;
                    }
                }
                finally
                {
                    rd.Close();
                }
                return Num;

            }
            #region Error Catching
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
            #endregion
        }

        /// <summary>
        /// Returns the next value of IM_CustRefNo, optionally limited to a prefix and a suffix.
        /// This is the column that Check_Jobwork_LotNo_Duplication tests as InvoiceNo, so a number
        /// from here can be checked there with the same Prefix and Suffix.
        /// </summary>
        public int Get_LotNo_TypeWise(string Prefix, string Suffix)
        {
            #region Error Handling
            try
            {
                #endregion

                cn = objCmp.ConnectForReader(0);
               

                int Num = 0;
                string Query = "select max(IM_CustRefNo) from jobwork_master where    IM_Year = @Year  ";
                if (Prefix != "")
                {
                    Query = Query + "  and IM_Prefix=@Prefix";
                }
                if (Suffix != "")
                {
                    Query = Query + " and IM_Suffix = @Suffix";
                }
               
                MySqlCommand cmd = new MySqlCommand(Query, cn);
                cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                cmd.Parameters.AddWithValue("@Prefix", Prefix);
                cmd.Parameters.AddWithValue("@Suffix", Suffix);
                MySqlDataReader rd = cmd.ExecuteReader();
                try
                {
                    rd.Read();
                    if (rd.GetValue(0) is DBNull)
                    {
                        Num = 1;
                    }
                    else
                    {
                        // If the largest IM_CustRefNo is not an integer string, int.Parse throws
                        // and the method returns 0 instead of a lot number.
                        Num = int.Parse(rd.GetValue(0).ToString());
                        Num++;
                    }
                }
                finally
                {
                    rd.Close();
                }
                return Num;

            }
            #region Error Catching
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
            #endregion
        }
        
        /// <summary>
        /// Fills only ContactPerson1__AD_CtPerson1 of a new AccountDetail from account_detail rows
        /// with AD_AccId = Id. If several rows match, the last one read wins. If none match, the
        /// object keeps its default values and is still returned, so null means only that an
        /// exception occurred.
        /// </summary>
        public ABM6_Account.AccountDetail Read(Int64 Id)
        {
            #region Error Handling
            try
            {
                //Step 1::Define the Variables
                #endregion
                cn = objCmp.ConnectForReader(0);
                string Query = "";
                ABM6_Account.AccountDetail objDetails = new ABM6_Account.AccountDetail();
                //Step 2:Write SQL for Select Existing Records
                Query = "select * from  account_detail where AD_AccId=" + Id;
                //Step 3:Create an object of Command
                MySqlCommand cmd = new MySqlCommand(Query, cn);
                MySqlDataReader rd = cmd.ExecuteReader();
                while ((rd.Read()))
                {
                    objDetails.ContactPerson1__AD_CtPerson1 = rd["AD_CtPerson1"].ToString();

                }
                rd.Close();
                return objDetails;
                #region UDF Error Handling
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
            #endregion
        }

        /// <summary>
        /// Fills only Prefix__AM_Prefix from account_master for Am_AccId = Id, with the same rules
        /// as Read: last row wins, no row gives a default object, and null means an exception.
        /// </summary>
        public ABM6_Account.Account Read_Prefix(Int64 Id)
        {
            #region Error Handling
            try
            {
                //Step 1::Define the Variables
                #endregion
                cn = objCmp.ConnectForReader(0);
                string Query = "";
                ABM6_Account.Account objActmst = new ABM6_Account.Account();
                //Step 2:Write SQL for Select Existing Records
                Query = "select * from  account_master where Am_AccId=" + Id;
                //Step 3:Create an object of Command
                MySqlCommand cmd = new MySqlCommand(Query, cn);
                MySqlDataReader rd = cmd.ExecuteReader();
                while ((rd.Read()))
                {
                    objActmst.Prefix__AM_Prefix = rd["AM_Prefix"].ToString();
                }
                rd.Close();
                return objActmst;
                #region UDF Error Handling
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
            #endregion
        }
    }
}
