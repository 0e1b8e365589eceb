/*
 * Reads and writes purchase challan data in the purchasechallan_master table of a MySQL database,
 * scoped to the company's current year. Query methods get a reader connection from the shared
 * Company object and build a count or max query. They turn the result into a duplicate flag or the
 * next serial number. GetRecId gives the next per-machine record number, and GetId packs a flag
 * digit, the machine id, a configured digit width and the company year around it to form a key.
 * GetInvoiceNumber formats numbers with INI-configured patterns, and the two stock-reference
 * methods copy each challan item line into a Stockreference row saved through AmiDataDL. Each
 * public method except the constructor catches its own exceptions, shows a message box, writes the
 * exception log and returns a fallback value instead of rethrowing.
 */
using System;
using System.Data;

using System.Data.SqlClient;
using SqlDbType = System.Data.SqlDbType;
using DbType = System.Data.DbType;

using MySql.Data.MySqlClient;
using ABM6_Challan.Defination;
using LorraTor;
using System.Reflection;


using MessageBox = System.Windows.Forms.MessageBox;
using ABM6_Item.DataLayer;
using ABM6_Account;
using ClassLibrary1;
namespace ABM6_Challan.DataLayer
{
    public partial class PChallanDL
    {
        /// <summary>
        /// Company context: supplies reader connections, CurrentYear for the year filters and
        /// MyYear for the key prefix in GetId.
        /// </summary>
        Company objCmp;
        /// <summary>
        /// Reassigned by every query method with a fresh ConnectForReader call, so it only ever
        /// holds the connection opened most recently.
        /// </summary>
        MySqlConnection cn;
        DatabaseField objDatabaseField;

        public Int64 ChallanID;
        ABM6_Global oGlobal;
      
        AmiDataDL ObjAmiDL;

        /// <summary>
        /// Overwritten by each catch block just before it is shown and logged.
        /// </summary>
        string LogMessage = "";

        ABM6_Account.Account ObjAccount = new ABM6_Account.Account();

        /// <summary>
        /// Keeps the company and global context and builds the AmiDataDL that the stock-reference
        /// save methods use for every row they write.
        /// </summary>
        public PChallanDL(Company ObjC,ABM6_Global OG)
        {
            objCmp = ObjC;
            objDatabaseField = new DatabaseField(ObjC);

            oGlobal = OG;

            ObjAmiDL = new AmiDataDL(ObjC, OG);
        }
        /// <summary>
        /// Counts challans in the current year that have the same invoice number and prefix,
        /// excluding the record with this Id, so an edited record does not match itself. Each
        /// optional filter is added only when its argument is positive, or non-empty for Suffix.
        /// Passing 0 for TaxTypeId, Month or Day widens the check to all tax types, months or days.
        /// A null Suffix throws inside the try, and like any other failure this returns false,
        /// which the caller reads as not duplicate.
        /// </summary>
        public bool IsDuplicate_InvoiceNo(string Prefix, string Suffix, int InvNo,long Id,long TaxTypeId,int Month, int Day)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string query = "";
                query = "select count(*) from purchasechallan_master where  IM_InvNo = '" + InvNo + "' and IM_Prefix = @Prefix and IM_Year = @Year";

                if(Suffix.Length>0)
                {
                    query = query + " and IM_Suffix = @Suffix  ";
                }
                if (TaxTypeId > 0)
                {
                    query = query + " and IM_TaxTypeId = " + TaxTypeId;
                }
                if (Day > 0)
                {
                    query = query + "  and day(IM_Date) = " + Day;
                }
                if (Month > 0)
                {
                    query = query + " and month(IM_Date) = " + Month;
                }
                query = query + "  and IM_ID != " + Id;
                oGlobal.objLog.WriteLog(" Inside IsDuplicate_InvoiceNo Functiion : Query  " + query);
                MySqlCommand cmd = new MySqlCommand(query, cn);
                cmd.Parameters.AddWithValue("@Prefix", Prefix);
                cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                cmd.Parameters.AddWithValue("@Suffix", Suffix);

                // count(*) always returns one numeric value, so the parse only fails if the
                // command itself fails.
                int i = int.Parse(cmd.ExecuteScalar().ToString());
                oGlobal.objLog.WriteLog( "Count  " + i);

                // Any count above zero, not just exactly one, counts as a duplicate.
                if (i == 0)
                {

                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception d)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + d.Message + " Source : " + d.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }

        }
        /// <summary>
        /// Computes the next invoice number as max(IM_InvNo) + 1 for the prefix in the current
        /// year, narrowed by tax type, day and month only when those are positive. For example, if
        /// the highest matching number is 41, the result is 42. With no matching rows the result is
        /// 1. Valid results therefore start at 1, so the 0 returned on error can be told apart.
        /// </summary>
        public int GetInvNoTypeWise(string Type, long TaxtypeId,int Month, int Day)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int n = 0;
                string query = "select max(IM_InvNo) from purchasechallan_master ";

                query = query+ "  where IM_Prefix=@Prefix  and IM_Year = @Year ";
                
                if (TaxtypeId > 0)
                {
                    query = query + "  and IM_TaxTypeId = " + TaxtypeId;
                }
                if (Day > 0)
                {
                    query = query + "  and day(IM_Date) = " + Day;
                }
                if (Month > 0)
                {
                    query = query + " and month(IM_Date) = " + Month;
                }
                
                
                MySqlCommand cmd = new MySqlCommand(query, cn);
                cmd.Parameters.AddWithValue("@Prefix", Type);
                cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);

                MySqlDataReader reader = cmd.ExecuteReader();

                // An aggregate query always yields exactly one row, so Read is not checked. max
                // over no rows gives NULL, which is why DBNull is tested next.
                reader.Read();

                if (reader.GetValue(0) is DBNull)
                {
                    n = 1;
                }
                else
                {
                    n = int.Parse(reader.GetValue(0).ToString());
                    n = n + 1;
                }
                reader.Close();



                return n;
            }
            catch (Exception d)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + d.Message + " Source : " + d.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
       
        /// <summary>
        /// Builds a date-prefixed invoice number from the NumberFormate key of the given INI
        /// section, with "00000" as the default.
        /// </summary>
        public string GetInvoiceNumber(Int64 no, string SectionName, DateTime dtdate)
        {
            try
            {
                string NumFormat = INIAccess.INIRead(oGlobal.CompanyIni, SectionName, "NumberFormate", "00000");
                string NumFormatYr = "";

                // Peels characters off the end while any '0' remains anywhere in the format.
                // Everything from the first '0' to the end becomes the numeric format, in reverse
                // order, and only the text before the first '0' is left as a date format. Example:
                // "MM0000" gives NumFormatYr "0000" and NumFormat "MM". For a date in March and
                // number 7, the result is "03" + "0007" = "030007".
                while (NumFormat.Contains("0")==true)
                {
                  int i=  NumFormat.Length;

                  NumFormatYr = NumFormatYr + NumFormat.Substring(i-1,1);

                  NumFormat = NumFormat.Substring(0, i - 1);

                }
            
                string str1 = no.ToString(NumFormatYr);

                string str = "";

                // With the default "00000" the whole format is peeled into the numeric part, so no
                // date text is added: 7 becomes "00007".
                if (NumFormat.Length > 0)
                {


                    str = dtdate.Date.ToString(NumFormat);
                 
                    str = str + str1;
                }
                else
                {
                    str = str1;
                }

               

                return str;
            }
            catch (Exception d)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + d.Message + " Source : " + d.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Formats the number with the InvoiceFormat key of the ChallanItemNew section, default
        /// "0000". For example, 42 gives "0042". A number wider than the pattern is not cut: 12345
        /// stays "12345". Returns null on error.
        /// </summary>
        public string GetInvoiceNumber(Int64 no)
        {
            try
            {
                string NumFormat = INIAccess.INIRead(oGlobal.CompanyIni, "ChallanItemNew", "InvoiceFormat", "0000");

                string str = no.ToString(NumFormat);

                

                return str;
            }
            catch (Exception d)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + d.Message + " Source : " + d.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }
        /// <summary>
        /// Reports whether the same supplier already has a challan with this bill reference in the
        /// current year, ignoring the record with this Id so that re-saving an existing challan
        /// does not flag itself.
        /// </summary>
        public bool IsDuplicate_Record(long SuppId,string BillNo,long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string query = "";

                query = "select count(*) from purchasechallan_master where IM_CustId =" + SuppId + " and IM_CustRefNo = @BillNo"
                          + " and IM_Year = @Year" + "  and IM_ID != " + Id;

                oGlobal.objLog.WriteLog(" Inside IsDuplicate_Record Functiion : Query  " + query);
                
                MySqlCommand cmd = new MySqlCommand(query, cn);
                cmd.Parameters.AddWithValue("@BillNo", BillNo);
                cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);

                int i = int.Parse(cmd.ExecuteScalar().ToString());

                oGlobal.objLog.WriteLog("Count    :" + i);

                if (i == 0)
                {

                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception d)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + d.Message + " Source : " + d.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }

        }
        /// <summary>
        /// Unlike the longer overload, this one always compares the suffix, so an empty suffix
        /// matches only rows stored with an empty suffix. Its parameters run Prefix, InvNo, Suffix,
        /// Id, which differs from the other overload's order.
        /// </summary>
        public bool IsDuplicate_InvoiceNo(string Prefix, int InvNo,string Suffix, long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string query = "";
                query = "select count(*) from purchasechallan_master where IM_Prefix= @Prefix and IM_InvNo = " + InvNo + " and IM_Suffix = @Suffix and IM_Year = @Year"
                          + "  and IM_ID != " + Id;
                MySqlCommand cmd = new MySqlCommand(query, cn);
                cmd.Parameters.AddWithValue("@Prefix", Prefix);
                cmd.Parameters.AddWithValue("@Suffix", Suffix);
                cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);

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
            catch (Exception d)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + d.Message + " Source : " + d.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }

        }
        /// <summary>
        /// Returns the highest IM_InvNo for this prefix in the current year plus one, or 1 when the
        /// prefix has no rows yet. Returns 0 on error.
        /// </summary>
        public int GetInvNoTypeWise(string Type)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int n = 0;
                string query = "select max(IM_InvNo) from purchasechallan_master where IM_Prefix=@Prefix and IM_Year = @Year ";
                
                MySqlCommand cmd = new MySqlCommand(query, cn);
                cmd.Parameters.AddWithValue("@Prefix", Type);
                cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);

                MySqlDataReader reader = cmd.ExecuteReader();

                reader.Read();

                if (reader.GetValue(0) is DBNull)
                {
                    n = 1;
                }
                else
                {
                    n = int.Parse(reader.GetValue(0).ToString());
                    n = n + 1;
                }
                reader.Close();



                return n;
            }
            catch (Exception d)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + d.Message + " Source : " + d.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Numbering here is shared across prefixes: the query filters only on the current year
        /// and, when BranchId is positive, on IM_SalesAccId. With BranchId 0 the result is the
        /// year-wide maximum plus one.
        /// </summary>
        public int GetInvNoTypeWise(string Type, long BranchId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int n = 0;
                string query = "select max(IM_InvNo) from purchasechallan_master where   IM_Year = @Year ";

                if (BranchId > 0)
                {
                    query = query + " and IM_SalesAccId = " + BranchId;
                }

                MySqlCommand cmd = new MySqlCommand(query, cn);
                cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);

                MySqlDataReader reader = cmd.ExecuteReader();

                reader.Read();

                if (reader.GetValue(0) is DBNull)
                {
                    n = 1;
                }
                else
                {
                    n = int.Parse(reader.GetValue(0).ToString());
                    n = n + 1;
                }
                reader.Close();



                return n;
            }
            catch (Exception d)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + d.Message + " Source : " + d.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Next number for rows of type 'C' in the current year, across all prefixes. Returns 1
        /// when there are none and 0 on error.
        /// </summary>
        public int GetInvNo()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int n = 0;
                MySqlCommand cmd = new MySqlCommand("select max(IM_InvNo) from purchasechallan_master where IM_Type='C' and IM_Year = @Year", cn);
                cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);

                MySqlDataReader reader = cmd.ExecuteReader();

                reader.Read();

                if (reader.GetValue(0) is DBNull)
                {
                    n = 1;
                }
                else
                {
                    n = int.Parse(reader.GetValue(0).ToString());
                    n = n + 1;
                }
                reader.Close();



                return n;
            }
            catch (Exception d)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + d.Message + " Source : " + d.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Builds a record key from a flag, the machine id, the record number and the company year.
        /// Example: flag "C", machine 5, MasterIdDigits 5 and RecId 23 give MacId 105, then 105 *
        /// 100000 + 23 = 10500023. With MyYear 3 the final key is 310500023.
        /// </summary>
        public Int64 GetId(string Flag, Int32 RecId)
        {
            try
            {
                Int64 Id;
                int MacId = 0;

                // Only "C" selects leading digit 1; every other flag, null included, leaves MacId
                // at 0. That leading 0 disappears in int.Parse, so flag "D" with machine 5 gives
                // MacId 5 and a shorter key, 500023 before the year prefix.
                if (Flag == "C")
                {
                    MacId = 1;
                }
                else
                {
                    if (Flag == null)
                    {
                        MacId = 0;
                    }

                }

                // Pads the machine id to two digits after the flag digit. Example: flag "C" (1)
                // and machine 5 give "1" + "0" + "5" = 105, and machine 12 gives "1" + "12" = 112.
                // A machine id of exactly 9 is padded as well, so flag 1 gives "109".
                if (oGlobal.MacId <= 9)
                    MacId = int.Parse(MacId + "0" + oGlobal.MacId.ToString());

                else
                    MacId = int.Parse(MacId + oGlobal.MacId.ToString());

                // The record number must stay below 10^n, or it carries into the machine digits:
                // with n = 5, RecId 100000 would raise 105 to 106.
                int n = Convert.ToInt32(INIAccess.INIRead(oGlobal.CompanyIni, "Common", "MasterIdDigits", "5"));

                Int64 i = Convert.ToInt64(Math.Pow(10, n));

                Id = MacId * i + RecId;

                // The year is joined as text rather than added, so the key grows by the year's
                // digit count. A result too large for long makes long.Parse throw, and the method
                // then returns 0.
                string idyr = objCmp.MyYear.ToString() + Id.ToString();

                Id = long.Parse(idyr);

                return Id;
            }
            catch (Exception d)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + d.Message + " Source : " + d.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Next record number for this type on this machine (oGlobal.MacId) in the current year:
        /// the stored maximum plus one, or 1 if none. GetId takes this value as its RecId.
        /// </summary>
        public Int32 GetRecId(string Flag )
        {

            try
            {

                cn = objCmp.ConnectForReader(0);
                int n = 0;
                MySqlCommand cmd = new MySqlCommand("select max(IM_RecId) from purchasechallan_master where IM_Type=@Flag"
                                                    + " and IM_MacId=" + oGlobal.MacId
                                                    + " and IM_Year = @Year", cn);
                cmd.Parameters.AddWithValue("@Flag", Flag);
                cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);

                MySqlDataReader reader = cmd.ExecuteReader();

                reader.Read();

                if (reader.GetValue(0) is DBNull)
                {
                    n = 1;
                }
                else
                {
                    n = int.Parse(reader.GetValue(0).ToString());
                    n = n + 1;
                }
                reader.Close();



                return n;
            }
            catch (Exception d)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + d.Message + " Source : " + d.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }

        }
        /// <summary>
        /// Writes one stock reference row per challan item line, copying the header's id, machine,
        /// record, user, date, year and prefix onto each row. Rows are saved one at a time through
        /// AmiDataDL. If a line throws, the loop stops at that line and any remaining lines are not
        /// processed.
        /// </summary>
        public void Save_InvoiceToStockRefernce(ref basePChallan ObjInvoice,string SaveFlag)
         {
             try
             {
                 // Throws if the object is not a PChallan; the catch below then shows and logs the
                 // error.
                 PChallan ObjPChallan = (PChallan)ObjInvoice;

                 for (int i = 0; i < ObjPChallan.InvoiceItemDetail.Count; i++)
                 {

                     ABM6_Voucher.Defination.Stockreference ObjStokRef = new ABM6_Voucher.Defination.Stockreference();

                     ObjStokRef.Id__SR_Id = ObjPChallan.Id__IM_Id;
                     ObjStokRef.MacId__SR_MacId = ObjPChallan.MacId__IM_MacId;
                     ObjStokRef.RecId__SR_RecId = ObjPChallan.RecordId__IM_RecId;
                     ObjStokRef.UserId__SR_UserId = ObjPChallan.UserId__IM_UserId;
                     ObjStokRef.Date__SR_Date = ObjPChallan.Date__IM_Date;
                     ObjStokRef.Year__SR_Year = ObjPChallan.Year__IM_Year;
                     ObjStokRef.Type__SR_Type = ObjPChallan.Prefix__IM_Prefix;
                    

                     if (ObjPChallan.InvoiceItemDetail[i].Remark1__IT_Remark1 != null)
                     {
                         ObjStokRef.Remarks__SR_Remarks = ObjPChallan.InvoiceItemDetail[i].Remark1__IT_Remark1;
                     }
                     ObjStokRef.AccId__SR_AccId = (long)ObjPChallan.CustomerId__IM_CustId;
                     ObjStokRef.RefNo__SR_RefNo = ObjInvoice.InvoiceNumber__IM_InvoiceNo;
                     ObjStokRef.InvNo__SR_InvNo = ObjPChallan.CustRefNo__IM_CustRefNo.ToString();
                     // SrNo and ItemId pass through ToString and Parse, so a null or non-numeric
                     // value throws and stops the loop at this line.
                     ObjStokRef.SrNo__SR_SRNo = int.Parse(ObjPChallan.InvoiceItemDetail[i].SrNo__IT_SrNo.ToString());
                     ObjStokRef.ItemId__SR_ItemId = long.Parse(ObjPChallan.InvoiceItemDetail[i].ItemId__IT_ItemId.ToString());
                     
                     if (ObjPChallan.InvoiceItemDetail[i].Desc3__IT_Desc3 != null)
                     {
                         ObjStokRef.BaleNo__SR_BaleNo = ObjPChallan.InvoiceItemDetail[i].Desc3__IT_Desc3.ToString();
                     }
                     ObjStokRef.UnitId__SR_UnitId = ObjPChallan.InvoiceItemDetail[i].UnitId__IT_UnitId;
                     if (ObjPChallan.InvoiceItemDetail[i].Color__IT_Color != null)
                     {
                         ObjStokRef.Color__SR_Color = ObjPChallan.InvoiceItemDetail[i].Color__IT_Color.ToString();
                     }

                     // Quantity comes from pieces when the rate type is "P", otherwise from
                     // metres. Example: Pcs 10 and Mtrs 55.5 give Qty 10 for "P" and 55.5 for
                     // anything else.
                     if (ObjPChallan.InvoiceItemDetail[i].RateType__IT_RateType == "P")
                     {
                         ObjStokRef.Qty__SR_Qty = double.Parse(ObjPChallan.InvoiceItemDetail[i].Pcs__IT_Pcs.ToString());
                     }
                     else
                     {
                         ObjStokRef.Qty__SR_Qty = double.Parse(ObjPChallan.InvoiceItemDetail[i].Mtrs__IT_Mtrs.ToString());
                     }

                     // Mtrs is set equal to Qty, so for a "P" line the stored metres hold the
                     // piece count.
                     ObjStokRef.Mtrs__SR_Mtrs = ObjStokRef.Qty__SR_Qty;

                     ObjStokRef.Rate__SR_Rate = double.Parse(ObjPChallan.InvoiceItemDetail[i].Rate__IT_Rate.ToString());
                     ObjStokRef.RefId__SR_RefId = 0;
                     ObjStokRef.RefType__SR_RefType = "Z";
                     ObjStokRef.Level__SR_Level = 1;
                     ObjStokRef.JobType__SR_JobType = "I";
                     ObjStokRef.Clear__SR_Clear = "F";

                   
                    

                     // The line is marked cleared only when the received quantity exactly equals
                     // the item's metres, even for piece-rated lines. A received quantity of 0 or
                     // below leaves it "F".
                     if (ObjPChallan.InvoiceItemDetail[i].RcvdQty > 0)
                     {
                         if (ObjPChallan.InvoiceItemDetail[i].RcvdQty == ObjPChallan.InvoiceItemDetail[i].Mtrs__IT_Mtrs)
                         {
                             ObjStokRef.Clear__SR_Clear = "T";
                         }
                         else
                             ObjStokRef.Clear__SR_Clear = "F";
                     }

                     ObjStokRef.ManualClear__SR_ManualClear = "F";
                    


                     // Item lines with Extra4 equal to "N" get no stock reference row; null or any
                     // other value is saved.
                     if (ObjPChallan.InvoiceItemDetail[i].Extra4__IT_Extra4 != "N")
                     {
                         ObjStokRef.SaveFlag = "New";
                         ObjStokRef.WhereCondition = "";

                         AmiData ObjAmiData1 = new AmiData();

                         // The Stockreference itself is handed to Save, so the AmiData created on
                         // the line above is not used.
                         ObjAmiData1 = ObjStokRef;

                         ObjAmiDL.Save(ObjAmiData1);
                     }
                 }
             }
             catch (Exception d)
             {
                 LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + d.Message + " Source : " + d.Source;
                 MessageBox.Show(LogMessage);
                 oGlobal.objLog.WriteExceptionLog(LogMessage);
             }
         }
        /// <summary>
        /// Same per-line copy as Save_InvoiceToStockRefernce, with these differences: Qty always
        /// comes from pieces and Mtrs from metres, and RefNo comes from the item's Desc1 rather
        /// than the challan's invoice number. Bale number, unit, colour, level and job type are not
        /// set here.
        /// </summary>
        public void Save_InvoiceToStockRefernce_MAT(ref basePChallan ObjInvoice, string SaveFlag)
         {
             try
             {
                 PChallan ObjPChallan = (PChallan)ObjInvoice;

                 for (int i = 0; i < ObjPChallan.InvoiceItemDetail.Count; i++)
                 {

                     ABM6_Voucher.Defination.Stockreference ObjStokRef = new ABM6_Voucher.Defination.Stockreference();

                     ObjStokRef.Id__SR_Id = ObjPChallan.Id__IM_Id;
                     ObjStokRef.MacId__SR_MacId = ObjPChallan.MacId__IM_MacId;
                     ObjStokRef.RecId__SR_RecId = ObjPChallan.RecordId__IM_RecId;
                     ObjStokRef.UserId__SR_UserId = ObjPChallan.UserId__IM_UserId;
                     ObjStokRef.Date__SR_Date = ObjPChallan.Date__IM_Date;
                     ObjStokRef.Year__SR_Year = ObjPChallan.Year__IM_Year;
                     ObjStokRef.Type__SR_Type = ObjPChallan.Prefix__IM_Prefix;

                     if (ObjPChallan.InvoiceItemDetail[i].Remark1__IT_Remark1 != null)
                     {
                         ObjStokRef.Remarks__SR_Remarks = ObjPChallan.InvoiceItemDetail[i].Remark1__IT_Remark1;
                     }
                     ObjStokRef.AccId__SR_AccId = (long)ObjPChallan.CustomerId__IM_CustId;
                     // The customer reference goes to InvNo, and RefNo stays unset unless Desc1 is
                     // non-null.
                     ObjStokRef.InvNo__SR_InvNo = ObjPChallan.CustRefNo__IM_CustRefNo.ToString();
                     ObjStokRef.SrNo__SR_SRNo = int.Parse(ObjPChallan.InvoiceItemDetail[i].SrNo__IT_SrNo.ToString());
                     ObjStokRef.ItemId__SR_ItemId = long.Parse(ObjPChallan.InvoiceItemDetail[i].ItemId__IT_ItemId.ToString());


                     // Qty and Mtrs are kept separate here. Example: Pcs 10 and Mtrs 55.5 are
                     // stored as 10 and 55.5.
                     ObjStokRef.Qty__SR_Qty = double.Parse(ObjPChallan.InvoiceItemDetail[i].Pcs__IT_Pcs.ToString());
                     ObjStokRef.Mtrs__SR_Mtrs = double.Parse(ObjPChallan.InvoiceItemDetail[i].Mtrs__IT_Mtrs.ToString());
                     ObjStokRef.Rate__SR_Rate = double.Parse(ObjPChallan.InvoiceItemDetail[i].Rate__IT_Rate.ToString());
                     ObjStokRef.RefId__SR_RefId = 0;
                     ObjStokRef.RefType__SR_RefType = "Z";
                     if (ObjPChallan.InvoiceItemDetail[i].Desc1__IT_Desc1 != null)
                     {
                         ObjStokRef.RefNo__SR_RefNo = ObjPChallan.InvoiceItemDetail[i].Desc1__IT_Desc1.ToString();
                     }


                     ObjStokRef.Clear__SR_Clear = "F";

                     // Clearing again compares the received quantity with metres only. Example:
                     // RcvdQty 55.5 against Mtrs 55.5 gives "T", while RcvdQty 10 gives "F".
                     if (ObjPChallan.InvoiceItemDetail[i].RcvdQty > 0)
                     {
                         if (ObjPChallan.InvoiceItemDetail[i].RcvdQty == ObjPChallan.InvoiceItemDetail[i].Mtrs__IT_Mtrs)
                         {
                             ObjStokRef.Clear__SR_Clear = "T";
                         }
                         else
                             ObjStokRef.Clear__SR_Clear = "F";
                     }

                     ObjStokRef.ManualClear__SR_ManualClear = "F";

                     // As in the other save method, lines flagged "N" in Extra4 are skipped; every
                     // other line is saved as a new row.
                     if (ObjPChallan.InvoiceItemDetail[i].Extra4__IT_Extra4 != "N")
                     {
                         ObjStokRef.SaveFlag = "New";
                         ObjStokRef.WhereCondition = "";

                         AmiData ObjAmiData1 = new AmiData();

                         ObjAmiData1 = ObjStokRef;

                         ObjAmiDL.Save(ObjAmiData1);
                     }
                 }
             }
             catch (Exception d)
             {
                 LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + d.Message + " Source : " + d.Source;
                 MessageBox.Show(LogMessage);
                 oGlobal.objLog.WriteExceptionLog(LogMessage);
             }
         }
    }
}
