/*
 * Looks up next invoice numbers and display names for challan records with MySQL queries, each run
 * on a connection from objCmp.ConnectForReader that is stored in the shared cn field first. The
 * number methods read max(IM_InvNo) for objCmp.CurrentYear with optional filters and return that
 * maximum plus one, or 1 when nothing matches. The name lookups return one column for a given id,
 * or an empty string when no row exists. The two transaction readers turn challan_transaction rows
 * for one header id into ChallanTransaction objects: Readitems returns a new list and gets each
 * item name through GetItemName, while Read_Transaction_PrintData joins the item table and appends
 * to the caller's challan. Every method catches any exception, shows it in a message box, writes
 * it to the exception log and returns 0, null or nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace ABM6_Challan.DataLayer
{
    public partial class ChallanDL
    {        
        /// <summary>
        /// Next number for purchasechallan_master rows with the given prefix in the current year.
        /// Each filter argument adds its clause only when above zero, so 0 means no restriction on
        /// that field. Example: TaxtypeId 3, Month 0, Day 0, stored maximum 41 gives 42; with no
        /// matching rows it gives 1; when an exception is caught it gives 0.
        /// </summary>
        public Int32 GetInvNoTypeWise(String Type, long TaxtypeId, Int32 Month, Int32 Day)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                int count = 0;
                // Prefix and year are bound as parameters, while the numeric filters below are
                // appended to the SQL text.
                string sql = "select max(IM_InvNo) from purchasechallan_master " +
                    "  where IM_Prefix=@Prefix  and IM_Year = @Year ";

                //Tax Type
                if (TaxtypeId > 0)
                {
                    sql += "  and IM_TaxTypeId = " + TaxtypeId;
                }

                //Day
                if (Day > 0)
                {
                    // day(IM_Date) is the day of the month, so Day 5 with Month 0 matches the 5th
                    // of every month in the year.
                    sql += "  and day(IM_Date) = " + Day;
                }

                //Month
                if (Month > 0)
                {
                    // With both Month and Day set, for example 3 and 5, only rows dated 5 March of
                    // the current year count.
                    sql += " and month(IM_Date) = " + Month;
                }

                MySqlCommand cmd = new MySqlCommand(sql, cn);
                cmd.Parameters.AddWithValue("@Prefix", Type);
                cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                MySqlDataReader dt = cmd.ExecuteReader();
                // MAX without GROUP BY always yields exactly one row, so Read needs no check; the
                // value is NULL when no row matched.
                dt.Read();
                if (dt.GetValue(0) is DBNull)
                    count = 1;
                else
                {
                    // The value goes through its string form into int.Parse, so a maximum outside
                    // the Int32 range throws and ends in the catch with a result of 0.
                    count = int.Parse(dt.GetValue(0).ToString());
                    count += 1;
                }
                dt.Close();
                return count;
            }
            catch (Exception err)
            {
                // The log line carries the class name, the current method's name taken by
                // reflection, the exception message and its source.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Same query and filters as the purchase version above, run against challan_master
        /// instead; same results of max plus one, 1 when empty, 0 on error.
        /// </summary>
        public Int32 GetInvNoTypeWise_Challan(String Type, long TaxtypeId, Int32 Month, Int32 Day)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                int count = 0;
                string sql = "select max(IM_InvNo) from challan_master " +
                    "  where IM_Prefix=@Prefix  and IM_Year = @Year ";

                //Tax Type
                if (TaxtypeId > 0)
                {
                    sql += "  and IM_TaxTypeId = " + TaxtypeId;
                }

                //Day
                if (Day > 0)
                {
                    sql += "  and day(IM_Date) = " + Day;
                }

                //Month
                if (Month > 0)
                {
                    sql += " and month(IM_Date) = " + Month;
                }

                MySqlCommand cmd = new MySqlCommand(sql, cn);
                cmd.Parameters.AddWithValue("@Prefix", Type);
                cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                MySqlDataReader dt = cmd.ExecuteReader();
                dt.Read();
                if (dt.GetValue(0) is DBNull)
                    count = 1;
                else
                {
                    count = int.Parse(dt.GetValue(0).ToString());
                    count += 1;
                }
                dt.Close();
                return count;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        
        /// <summary>
        /// Prefix-and-year variant on challan_master with no tax type, month or day filter; result
        /// is max plus one, 1 when no row matches, 0 on error.
        /// </summary>
        public Int32  GetInvNoTypeWise(String Type)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                int count = 0;
                string sql = "select max(IM_InvNo) from challan_master where IM_Prefix=@Prefix and IM_Year = @Year ";
                MySqlCommand cmd = new MySqlCommand(sql, cn);
                cmd.Parameters.AddWithValue("@Prefix", Type);
                cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                MySqlDataReader dt = cmd.ExecuteReader();
                dt.Read();
                if (dt.GetValue(0) is DBNull)
                    count = 1;
                else
                {
                    count = int.Parse(dt.GetValue(0).ToString());
                    count += 1;
                }
                dt.Close();
                return count;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source; 
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        public Int32  GetInvNoTypeWise(String Type, Int64 BranchId)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                int count = 0;

                // This query has no prefix clause: it takes the maximum over every challan_master
                // row of the current year.
                string sql = "select max(IM_InvNo) from challan_master where   IM_Year = @Year ";

                // A BranchId of 0 or below leaves the account filter off, so the maximum covers
                // all accounts in the year.
                if (BranchId > 0)
                {
                    sql += " and IM_SalesAccId = " + BranchId;
                }

                MySqlCommand cmd = new MySqlCommand(sql, cn);
                cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                MySqlDataReader dt = cmd.ExecuteReader();
                dt.Read();
                if (dt.GetValue(0) is DBNull)
                    count = 1;
                else
                {
                    count = int.Parse(dt.GetValue(0).ToString());
                    count += 1;
                }
                dt.Close();
                return count;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Next number for challan_master rows of the current year whose IM_Type is the fixed value
        /// 'C', ignoring prefix and all other filters.
        /// </summary>
        public Int32  GetSalesInvNo()
        {
            try
            {
                cn = objCmp.ConnectForReader();                
                int count = 0;
                MySqlCommand cmd = new MySqlCommand("select max(IM_InvNo) from challan_master where IM_Type='C' and IM_Year = @Year", cn);
                cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                MySqlDataReader dt = cmd.ExecuteReader();
                dt.Read();
                if (dt.GetValue(0) is DBNull)
                    count = 1;
                else
                {
                    count = int.Parse(dt.GetValue(0).ToString());
                    count += 1;
                }
                dt.Close();
                return count;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source; 
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        
        /// <summary>
        /// Returns the account name for the id, an empty string when no account matches, and null
        /// when an exception is caught. This lookup passes 1 to ConnectForReader, unlike the other
        /// methods here.
        /// </summary>
        public String GetAgentName(Int64 Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(1);                
                // The id is embedded in the SQL text as a quoted literal rather than bound as a
                // parameter.
                MySqlCommand cmd = new MySqlCommand("select AM_AccName from account_master where AM_AccId='" + Id + "'", cn);
                MySqlDataReader dt = cmd.ExecuteReader();
                string val = "";
                // HasRows guards the read, so an unknown id yields an empty string instead of a
                // failed column access.
                if (dt.HasRows)
                {
                    dt.Read();
                    val = dt["AM_AccName"].ToString();                    
                }
                dt.Close();
                return val;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source; 
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Returns the item name for the id, an empty string when no item matches, and null on
        /// error; Readitems calls it once per transaction row.
        /// </summary>
        public String GetItemName(Int64 Id)
        {
            try
            {
                cn = objCmp.ConnectForReader();                
                MySqlCommand cmd = new MySqlCommand("select IM_ItemName from items where IM_ItemId='" + Id + "'", cn);
                MySqlDataReader dt = cmd.ExecuteReader();
                string val = "";
                if (dt.HasRows)
                {
                    dt.Read();
                    val = dt["IM_ItemName"].ToString();                   
                }
                dt.Close();
                return val;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source; 
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        
        /// <summary>
        /// Returns Z_KeyValue for the id from z_keywords, an empty string when no row matches, and
        /// null on error.
        /// </summary>
        public String GetKeyName(Int64 Id)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                MySqlCommand cmd = new MySqlCommand("select Z_KeyValue from z_keywords where Z_Id='" + Id + "'", cn);
                MySqlDataReader dt = cmd.ExecuteReader();
                string val = "";
                if (dt.HasRows)
                {
                    dt.Read();
                    val = dt["Z_KeyValue"].ToString();                  
                }
                dt.Close();
                return val;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source; 
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Builds a new list from every challan_transaction row whose IT_Id equals Id; the list is
        /// empty when none match, and the method returns null if any row fails to convert.
        /// </summary>
        public List<ChallanTransaction> Readitems(Int64 Id, Int32 ItemId)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                string sql; ;

                List<ChallanTransaction> Transactions = new List<ChallanTransaction>();

                // No ORDER BY, so rows come back in whatever order the server returns them, not
                // sorted by IT_SrNo.
                sql = "select * from challan_transaction where IT_Id=" + Id + " ";
                MySqlCommand cmd = new MySqlCommand(sql, cn);

                using (MySqlDataReader dt = cmd.ExecuteReader())
                {
                while (dt.Read())
                {
                    ChallanTransaction obj = new ChallanTransaction();

                    // Numeric columns pass through ToString before Convert, so a NULL column
                    // becomes an empty string, Convert throws FormatException and the whole call
                    // returns null.
                    obj.Id__IT_Id = Convert.ToInt64(dt["IT_Id"].ToString());
                    obj.SrNo__IT_SrNo = Convert.ToInt32(dt["IT_SrNo"].ToString());

                    obj.ItemId__IT_ItemId = Convert.ToInt32(dt["IT_ItemId"].ToString());

                    Int32 I_ItemId = obj.ItemId__IT_ItemId ;

                    // Each row runs a separate GetItemName query. An unknown item gives an empty
                    // name, but if that lookup fails it returns null, ItemName.ToString() then
                    // throws, and this method returns null.
                    String ItemName = GetItemName(I_ItemId);
                    obj.ItemName = ItemName.ToString();

                    obj.Pcs__IT_Pcs = Convert.ToDouble(dt["IT_Pcs"].ToString());
                    obj.Cut__IT_Cut = Convert.ToDouble(dt["IT_Cut"].ToString());
                    obj.Mtrs__IT_Mtrs = Convert.ToDouble(dt["IT_Mtrs"].ToString());
                    obj.RateType__IT_RateType = dt["IT_RateType"].ToString();

                    obj.StockQty__IT_StockQty = Convert.ToDouble(dt["IT_StockQty"].ToString());
                    obj.InvQty__IT_InvQty = Convert.ToDouble(dt["IT_InvQty"].ToString());
                    obj.Rate__IT_Rate = Convert.ToDouble(dt["IT_Rate"].ToString());
                    obj.SubTotal__IT_SubTotal = Convert.ToDouble(dt["IT_SubTotal"].ToString());
                    // This method reads IT_Desc_1 to IT_Desc_3 and IT_Remarks, while
                    // Read_Transaction_PrintData reads IT_Desc1 to IT_Desc4 and IT_Remark1 to
                    // IT_Remark4. A change to either set of column names must be matched in the
                    // method that uses it.
                    obj.Desc1__IT_Desc1 = dt["IT_Desc_1"].ToString();
                    obj.Desc2__IT_Desc2 = dt["IT_Desc_2"].ToString();
                    obj.Desc3__IT_Desc3 = dt["IT_Desc_3"].ToString();
                    obj.Remark1__IT_Remark1 = dt["IT_Remarks"].ToString();
                    obj.Extra1__IT_Extra1 = dt["IT_Extra1"].ToString();
                    obj.Extra2__IT_Extra2 = dt["IT_Extra2"].ToString();
                    obj.Extra3__IT_Extra3 = dt["IT_Extra3"].ToString();
                    obj.StockRemarks__IT_StockRemarks = dt["IT_StockRemarks"].ToString();
                    obj.RefId__IT_refId = Convert.ToInt64(dt["IT_RefId"].ToString());
                    obj.RefType__IT_RefType = dt["IT_RefType"].ToString();
                    // Cleared and ManualClear are copied as raw text; no interpretation of their
                    // values happens here.
                    obj.Cleared__IT_Cleared = dt["IT_CLeared"].ToString();
                    obj.ManualClear__IT_ManualCLeared = dt["IT_ManualCLeared"].ToString();
                    Transactions.Add(obj);
                }


                dt.Close();
                return Transactions;
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Appends one ChallanTransaction per matching row to ObjChallan.ItemDetail without
        /// clearing it first, so calling it twice for the same challan adds every line twice.
        /// </summary>
        public void Read_Transaction_PrintData(ref ABM6_Challan.Defination.Challan ObjChallan, Int64 Id)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                // The comma join with a WHERE condition is an inner join, so a transaction row
                // whose item id has no match in Items is left out. The item name comes from the
                // ItemName alias in the same query rather than from a GetItemName call per row.
                String sql = "Select IT.*,I.IM_Itemname ItemName From challan_transaction IT,Items I where IT_Id=" + Id + " and IT.IT_ItemId = I.IM_ItemId ";
                MySqlCommand cmd = new MySqlCommand(sql, cn);

                using (MySqlDataReader dt = cmd.ExecuteReader())
                {
                while (dt.Read())
                {
                    ChallanTransaction obj = new ChallanTransaction();

                    obj.Id__IT_Id = Convert.ToInt64(dt["IT_Id"].ToString());
                    obj.SrNo__IT_SrNo = Convert.ToInt32(dt["IT_SrNo"].ToString());
                    // Read_Transaction_PrintData fills Desc4 and Remark2 to Remark4, which
                    // Readitems never sets, so objects from the two readers differ in which fields
                    // are populated.
                    obj.ItemId__IT_ItemId = Convert.ToInt32(dt["IT_ItemId"].ToString());
                    obj.ItemName = dt["ItemName"].ToString();

                    obj.Pcs__IT_Pcs = Convert.ToDouble(dt["IT_Pcs"].ToString());
                    obj.Cut__IT_Cut = Convert.ToDouble(dt["IT_Cut"].ToString());
                    obj.Mtrs__IT_Mtrs = Convert.ToDouble(dt["IT_Mtrs"].ToString());
                    obj.RateType__IT_RateType = dt["IT_RateType"].ToString();

                    obj.StockQty__IT_StockQty = Convert.ToDouble(dt["IT_StockQty"].ToString());
                    obj.InvQty__IT_InvQty = Convert.ToDouble(dt["IT_InvQty"].ToString());
                    obj.Rate__IT_Rate = Convert.ToDouble(dt["IT_Rate"].ToString());
                    obj.SubTotal__IT_SubTotal = Convert.ToDouble(dt["IT_SubTotal"].ToString());
                    obj.Desc1__IT_Desc1 = dt["IT_Desc1"].ToString();
                    obj.Desc2__IT_Desc2 = dt["IT_Desc2"].ToString();
                    obj.Desc3__IT_Desc3 = dt["IT_Desc3"].ToString();
                    obj.Desc4__IT_Desc4 = dt["IT_Desc4"].ToString();

                    obj.Remark1__IT_Remark1 = dt["IT_Remark1"].ToString();
                    obj.Remark2__IT_Remark2 = dt["IT_Remark2"].ToString();
                    obj.Remark3__IT_Remark3 = dt["IT_Remark3"].ToString();
                    obj.Remark4__IT_Remark4 = dt["IT_Remark4"].ToString();
                    obj.Extra1__IT_Extra1 = dt["IT_Extra1"].ToString();
                    obj.Extra2__IT_Extra2 = dt["IT_Extra2"].ToString();
                    obj.Extra3__IT_Extra3 = dt["IT_Extra3"].ToString();

                    obj.StockRemarks__IT_StockRemarks = dt["IT_StockRemarks"].ToString();

                    obj.RefId__IT_refId = Convert.ToInt64(dt["IT_RefId"].ToString());
                    obj.RefType__IT_RefType = dt["IT_RefType"].ToString();
                    obj.Cleared__IT_Cleared = dt["IT_CLeared"].ToString();
                    obj.ManualClear__IT_ManualCLeared = dt["IT_ManualCLeared"].ToString();
                    // Rows are added one at a time, so an exception partway through leaves the
                    // earlier rows in ItemDetail.
                    ObjChallan.ItemDetail.Add(obj);
                }
                dt.Close();
                }


            }
            catch (Exception err)
            {
                // There is no return value, so a caller sees a failure only through the message
                // box and the log entry; any rows already appended stay on the challan.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
