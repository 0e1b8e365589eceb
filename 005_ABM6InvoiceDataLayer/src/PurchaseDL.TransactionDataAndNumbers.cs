/*
 * Loads the line items of a purchase invoice into a Purchase object and works out the next invoice
 * number and the next bale number for the current year. Each method opens a reader connection with
 * objCmp.ConnectForReader(0), stores it in the shared field cn and runs a single query. On any
 * exception it builds a message from the class and method names, shows it in a message box and
 * writes it to the exception log, and the number methods then return 0. Both invoice-number
 * methods take MAX(IM_InvNo) over the matching purchase_master rows of objCmp.CurrentYear and add
 * one.
 */
using System;
using System.Linq;
using LorraTor;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Reflection;
using ABM6_Invoice.Defination;


namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        #region Read Invoice

        /// <summary>
        /// Adds one PurchaseTransaction per purchase_transaction row whose IT_Id equals Id to
        /// ObjInvoice.InvoiceItemDetail, ordered by item name. The list is never cleared here, so
        /// items already in it stay, and rows added before a failing row also stay because the
        /// error is only reported, not rethrown.
        /// </summary>
        public void Read_Transaction_Data_Invoice(ref Purchase ObjInvoice, Int64 Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                // The join is written in the WHERE clause, so a transaction row whose IT_ItemId
                // has no matching items row is left out of the result.
                string sql = "Select IT.*,I.Im_ItemName ItemName from purchase_transaction IT, items I WHERE I.IM_ItemId = IT.IT_ItemId and IT.IT_Id=" + Id + "   order by I.IM_ItemName";

                MySqlCommand cmdMySQl = new MySqlCommand(sql, cn);
                MySqlDataReader SQLReader = cmdMySQl.ExecuteReader();

                while (SQLReader.Read())
                {

                    PurchaseTransaction objInvoiceItemDetail = new PurchaseTransaction();

                    // Numeric columns go through ToString before Convert, so a NULL column becomes
                    // "" and Convert throws FormatException, which ends the loop and goes to the
                    // catch block.
                    objInvoiceItemDetail.Id__IT_Id = Convert.ToInt64(SQLReader["IT_Id"].ToString());
                    objInvoiceItemDetail.SrNo__IT_SrNo = Convert.ToInt32(SQLReader["IT_SrNo"].ToString());
                    objInvoiceItemDetail.ItemId__IT_ItemId = Convert.ToInt32(SQLReader["IT_ItemId"].ToString());
                    objInvoiceItemDetail.ItemName = SQLReader["ItemName"].ToString();
                    objInvoiceItemDetail.Pcs__IT_Pcs = Convert.ToDouble(SQLReader["IT_Pcs"].ToString());
                    objInvoiceItemDetail.Packing__IT_Packing = Convert.ToDouble(SQLReader["IT_Packing"].ToString());
                    objInvoiceItemDetail.Cut__IT_Cut = Convert.ToDouble(SQLReader["IT_Cut"].ToString());
                    objInvoiceItemDetail.Mtrs__IT_Mtrs = Convert.ToDouble(SQLReader["IT_Mtrs"].ToString());
                    objInvoiceItemDetail.RateType__IT_RateType = SQLReader["IT_RateType"].ToString();
                    objInvoiceItemDetail.StockQty__IT_StockQty = Convert.ToDouble(SQLReader["IT_StockQty"].ToString());
                    objInvoiceItemDetail.InvQty__IT_InvQty = Convert.ToDouble(SQLReader["IT_InvQty"].ToString());
                    objInvoiceItemDetail.Rate__IT_Rate = Convert.ToDouble(SQLReader["IT_Rate"].ToString());
                    objInvoiceItemDetail.SubTotal__IT_SubTotal = Convert.ToDouble(SQLReader["IT_SubTotal"].ToString());
                    objInvoiceItemDetail.Desc1__IT_Desc1 = SQLReader["IT_Desc1"].ToString();
                    objInvoiceItemDetail.Desc2__IT_Desc2 = SQLReader["IT_Desc2"].ToString();
                    objInvoiceItemDetail.Desc3__IT_Desc3 = SQLReader["IT_Desc3"].ToString();
                    objInvoiceItemDetail.Desc4__IT_Desc4 = SQLReader["IT_Desc4"].ToString();
                    objInvoiceItemDetail.Remark1__IT_Remark1 = SQLReader["IT_Remark1"].ToString();
                    objInvoiceItemDetail.Remark2__IT_Remark2 = SQLReader["IT_Remark2"].ToString();
                    objInvoiceItemDetail.Extra1__IT_Extra1 = SQLReader["IT_Extra1"].ToString();
                    objInvoiceItemDetail.Extra2__IT_Extra2 = SQLReader["IT_Extra2"].ToString();
                    objInvoiceItemDetail.Extra3__IT_Extra3 = SQLReader["IT_Extra3"].ToString();
                    objInvoiceItemDetail.Extra4__IT_Extra4 = SQLReader["IT_Extra4"].ToString();
                    objInvoiceItemDetail.StockRemarks__IT_StockRemarks = SQLReader["IT_StockRemarks"].ToString();
                    objInvoiceItemDetail.RefId__IT_refId = Convert.ToInt64(SQLReader["IT_RefId"].ToString());
                    objInvoiceItemDetail.ChallanId__IT_ChallanId = Convert.ToInt64(SQLReader["IT_ChallanId"].ToString());
                    objInvoiceItemDetail.OrderId__IT_OrderId = Convert.ToInt64(SQLReader["IT_OrderId"].ToString());
                    objInvoiceItemDetail.RefType__IT_RefType = SQLReader["IT_RefType"].ToString();
                    objInvoiceItemDetail.Cleared__IT_Cleared = SQLReader["IT_CLeared"].ToString();
                    objInvoiceItemDetail.ManualClear__IT_ManualCLeared = SQLReader["IT_ManualCLeared"].ToString();
                    objInvoiceItemDetail.DiscPer__IT_DisPer = Convert.ToDouble( SQLReader["IT_DisPer"].ToString());
                    objInvoiceItemDetail.VatPer__IT_VatPer = Convert.ToDouble(SQLReader["IT_VatPer"].ToString());
                    objInvoiceItemDetail.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(SQLReader["IT_AddTaxPer"].ToString());
                    objInvoiceItemDetail.DisAmt__IT_DisAmt = Convert.ToDouble(SQLReader["IT_DisAmt"].ToString());
                    objInvoiceItemDetail.VatAmt__IT_VatAmt = Convert.ToDouble(SQLReader["IT_VatAmt"].ToString());
                    objInvoiceItemDetail.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(SQLReader["IT_AddtaxAmt"].ToString());
                    objInvoiceItemDetail.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(SQLReader["IT_ToatalRare1"].ToString());
                    objInvoiceItemDetail.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(SQLReader["IT_ToatalRare2"].ToString());
                    objInvoiceItemDetail.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(SQLReader["IT_ToatalRare3"].ToString());

                    objInvoiceItemDetail.MRP__IT_MRP = Convert.ToDouble(SQLReader["IT_MRP"].ToString());
                    objInvoiceItemDetail.PTS__IT_PTS = Convert.ToDouble(SQLReader["IT_PTS"].ToString());
                    objInvoiceItemDetail.PTR__IT_PTR = Convert.ToDouble(SQLReader["IT_PTR"].ToString());
                    objInvoiceItemDetail.FreeQty__IT_FreeQty = Convert.ToDouble(SQLReader["IT_FreeQty"].ToString());
                    // The manufacturing date is set only when the column text is not empty. A NULL
                    // date leaves MfgDate at whatever value PurchaseTransaction gives it by
                    // default.
                    if (SQLReader["IT_MfgDate"].ToString() != "" && SQLReader["IT_MfgDate"] != null)
                    {
                        objInvoiceItemDetail.MfgDate__IT_MfgDate = Convert.ToDateTime(SQLReader["IT_MfgDate"].ToString());
                    }


                    // Each row's object is added as soon as it is filled, so list order follows
                    // the query's ORDER BY on item name.
                    ObjInvoice.InvoiceItemDetail.Add(objInvoiceItemDetail);

                }

                SQLReader.Close();

            }
            catch (Exception er)
            {
                // For example, this gives "Err ~ PurchaseDL ~  Read_Transaction_Data_Invoice()  :
                // <message> Source : <source>". The same format is used in every catch block
                // below.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        #endregion

        #region Read Invoice No | Account Wise
        /// <summary>
        /// Returns the next invoice number for the prefix Type in the current year. Suffix "" drops
        /// the suffix filter, and TaxtypeId, Day or Month of zero or less drop their own filters.
        /// For example, if the highest matching IM_InvNo is 41 the result is 42, and if nothing
        /// matches it is 1. The method returns 0 only on an error.
        /// </summary>
        public Int32 GetInvNoTypeWise(string Type, string Suffix, Int64 TaxtypeId, Int32 Month, Int32 Day)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                Int32 result = 0;

                string sqlstr = "select max(IM_InvNo) from purchase_master ";
                sqlstr = sqlstr + "  where IM_Prefix=@Prefix  and IM_Year = @Year ";

                // The suffix clause and the @Suffix parameter are both guarded by Suffix != "", so
                // they must stay in step. A null Suffix passes this check and is bound as ""
                // through the ?? operator.
                if (Suffix != "")
                {
                    sqlstr = sqlstr + " and IM_suffix=@Suffix ";
                }

                if (TaxtypeId > 0)
                {
                    // TaxtypeId, Day and Month are numeric and are written straight into the SQL
                    // text instead of being bound as parameters.
                    sqlstr = sqlstr + "  and IM_TaxTypeId = " + TaxtypeId;
                }

                if (Day > 0)
                {
                    sqlstr = sqlstr + "  and day(IM_Date) = " + Day;
                }
                if (Month > 0)
                {
                    sqlstr = sqlstr + " and month(IM_Date) = " + Month;
                }
                MySqlCommand MySQLCmd = new MySqlCommand(sqlstr, cn);
                // A null Type is bound as "", so only rows with an empty prefix match.
                MySQLCmd.Parameters.AddWithValue("@Prefix", Type ?? "");
                MySQLCmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear ?? "");
                if (Suffix != "")
                {
                    MySQLCmd.Parameters.AddWithValue("@Suffix", Suffix ?? "");
                }
                MySqlDataReader SQLReader = MySQLCmd.ExecuteReader();

                SQLReader.Read();
                // MAX over zero rows still returns one row holding NULL, so Read succeeds and the
                // DBNull branch starts numbering at 1.
                if (SQLReader.GetValue(0) is System.DBNull)
                {
                    result = 1;
                }
                else
                {
                    // The stored maximum is parsed as int, so a value outside the Int32 range
                    // throws and the method returns 0 from the catch block.
                    result = int.Parse(SQLReader.GetValue(0).ToString());
                    result++;
                }
                SQLReader.Close();

                return result;
            }
            catch (Exception er)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }

        }

        /// <summary>
        /// Works like GetInvNoTypeWise, with two differences: the prefix filter is optional, and an
        /// IM_SalesAccId filter is added when salesAccId &gt; 0. For example, Type "" with
        /// salesAccId 5 and all other filters off gives one more than the highest invoice number
        /// across every prefix for account 5 in the current year.
        /// </summary>
        public int GetInvNoTypeWise_bysalesAccId(int salesAccId,string Type, string Suffix,  Int64 TaxtypeId, Int32 Month, Int32 Day)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                Int32 result = 0;

                string sqlstr = "select max(IM_InvNo) from purchase_master where  IM_Year = @Year ";
                // The prefix clause here and the @Prefix parameter added below use the same
                // condition. Adding one without the other leaves the SQL and its parameters out of
                // step.
                if (Type != "")
                { 
                    sqlstr = sqlstr + "  and IM_Prefix=@Prefix    ";
                }

                if (salesAccId > 0)
                {
                    sqlstr = sqlstr + "  and IM_SalesAccId = " + salesAccId;
                }

                if (Suffix != "")
                {
                    sqlstr = sqlstr + " and IM_suffix=@Suffix ";
                }

                if (TaxtypeId > 0)
                {
                    sqlstr = sqlstr + "  and IM_TaxTypeId = " + TaxtypeId;
                }

                if (Day > 0)
                {
                    sqlstr = sqlstr + "  and day(IM_Date) = " + Day;
                }
                if (Month > 0)
                {
                    sqlstr = sqlstr + " and month(IM_Date) = " + Month;
                }
                MySqlCommand MySQLCmd = new MySqlCommand(sqlstr, cn);
                // @Year is always bound because the base query filters on IM_Year unconditionally.
                MySQLCmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear ?? "");
                if (Type != "")
                {
                    MySQLCmd.Parameters.AddWithValue("@Prefix", Type ?? "");
                }
                if (Suffix != "")
                {
                    MySQLCmd.Parameters.AddWithValue("@Suffix", Suffix ?? "");
                }
                MySqlDataReader SQLReader = MySQLCmd.ExecuteReader();

                SQLReader.Read();
                if (SQLReader.GetValue(0) is System.DBNull)
                {
                    result = 1;
                }
                else
                {
                    // For example, a stored maximum of 7 for this account returns 8.
                    result = int.Parse(SQLReader.GetValue(0).ToString());
                    result++;
                }
                SQLReader.Close();

                return result;
            }
            catch (Exception er)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            } 
        }
        #endregion

        #region BaleNo
        /// <summary>
        /// Finds the purchase_master rows whose IM_InvNo equals the current year's highest invoice
        /// number and returns their IM_baleNo plus one. The outer query matches on invoice number
        /// alone. If several rows match, the value from the last row read is returned.
        /// </summary>
        public Int32 Read_BaleNO()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                Int32 i = 0;

                string sql = "select IM_baleNo from purchase_master where IM_InvNo in(select max(IM_InvNo) from purchase_master where IM_Year = @Year)";

                MySqlCommand MySQLCmd = new MySqlCommand(sql, cn);
                MySQLCmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear ?? "");
                MySqlDataReader SQLReader = MySQLCmd.ExecuteReader();

                while (SQLReader.Read())
                {


                    // An empty bale number is treated as 1 and then incremented, so it yields 2. A
                    // bale number of 17 yields 18.
                    if (SQLReader[0].ToString() != "")
                    {
                        i = int.Parse(SQLReader["IM_baleNo"].ToString());
                    }
                    else
                    {

                        i = 1;
                    }
                    i = i + 1;
                }

                // If the query returns no rows, i keeps its starting value and the method returns
                // 0, the same value it returns on an error.
                return i;
            }
            catch (Exception er)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }

        }
        #endregion
    }
}
