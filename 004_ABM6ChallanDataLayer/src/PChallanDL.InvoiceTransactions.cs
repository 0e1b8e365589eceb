/*
 * Loads the line items of one purchase challan from MySQL into the InvoiceItemDetail list of a
 * PChallan. Both methods open a reader on the shared connection field cn. They select the
 * purchasechallan_transaction rows whose IT_Id equals the given Id, in IT_SrNo order, turn each
 * row column by column into a new PChallanTransaction and append it. The first method also fetches
 * the item name and HSN code. The BELSAREX method fetches the item name and adds the meters
 * already received against each line from stock_reference. Any exception is shown in a message box
 * and written to the exception log instead of being thrown to the caller.
 */
using LorraTor;
using ABM6_Challan.Defination;
using System;
using System.Linq;
using MySql.Data.MySqlClient;
using Weldano;
using System.Reflection;
using System.Windows.Forms;
namespace ABM6_Challan.DataLayer
{
    public partial class PChallanDL
    {
        /// <summary>
        /// Appends every line that shares IT_Id = Id to ObjInvoice.InvoiceItemDetail, which must
        /// already exist. The list is not cleared first, so calling this twice for the same challan
        /// adds each line twice.
        /// </summary>
        public void Read_Transaction_Data_Invoice(ref PChallan ObjInvoice, Int64 Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                // The comma joins act as inner joins, so a line whose item id or HSN id has no
                // matching row in items or g_hsn_master is left out of the result. The aliases
                // HSNCode and ItemName are the names read from the reader below.
                string sql = "Select IT.*,G.HM_HSNCode HSNCode,I.Im_ItemName ItemName from purchasechallan_transaction IT, items I ,g_hsn_master G " +
                            " WHERE I.IM_ItemId = IT.IT_ItemId and  IT.IT_HSNId = G.HM_Id and  IT.IT_Id=@Id   order by IT.IT_SrNo" ;

                MySqlCommand com = new MySqlCommand(sql, cn);
                // Id is bound as a command parameter rather than concatenated into the SQL text.
                com.Parameters.AddWithValue("@Id", Id);
                MySqlDataReader dr = com.ExecuteReader();
                while (dr.Read())
                {
                    PChallanTransaction dt = new PChallanTransaction();
                    // Numeric columns are read as strings and then converted. A NULL column
                    // becomes an empty string, which Convert rejects with a FormatException. That
                    // ends loading at that row through the catch block, and rows added before it
                    // stay in the list.
                    dt.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                    dt.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());
                    dt.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    dt.ItemName = dr["ItemName"].ToString();
                    dt.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    dt.Packing__IT_Packing = Convert.ToDouble(dr["IT_Packing"].ToString());
                    dt.Cut__IT_Cut = Convert.ToDouble(dr["IT_Cut"].ToString());
                    dt.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    dt.RateType__IT_RateType = dr["IT_RateType"].ToString();
                    dt.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());
                    dt.InvQty__IT_InvQty = Convert.ToDouble(dr["IT_InvQty"].ToString());
                    dt.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    dt.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    dt.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                    dt.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    dt.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    dt.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();
                    dt.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    dt.Remark2__IT_Remark2 = dr["IT_Remark2"].ToString();
                    dt.Remark3__IT_Remark3 = dr["IT_Remark3"].ToString();
                    dt.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                    dt.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                    dt.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
                    dt.Extra4__IT_Extra4 = dr["IT_Extra4"].ToString();
                    dt.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();
                    // These reference ids are optional. Each is assigned only when the column has
                    // a value, so an empty column leaves the property at the value
                    // PChallanTransaction starts with.
                    if (dr["IT_RefId"] != null && dr["IT_RefId"].ToString() != "")
                        dt.RefId__IT_refId = Convert.ToInt64(dr["IT_RefId"].ToString());
                    if (dr["IT_ChallanId"] != null && dr["IT_ChallanId"].ToString() != "")
                        dt.ChallanId__IT_ChallanId = Convert.ToInt64(dr["IT_ChallanId"].ToString());
                    if (dr["It_OrderId"] != null && dr["IT_OrderId"].ToString() != "")
                        dt.OrderId__IT_OrderId = Convert.ToInt64(dr["IT_OrderId"].ToString());
                    dt.RefType__IT_RefType = dr["IT_RefType"].ToString();
                    dt.Cleared__IT_Cleared = dr["IT_CLeared"].ToString();
                    dt.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString();
                    dt.DiscPer__IT_DisPer = Convert.ToDouble(dr["IT_DisPer"].ToString());
                    dt.VatPer__IT_VatPer = Convert.ToDouble(dr["IT_VatPer"].ToString());
                    dt.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(dr["IT_AddTaxPer"].ToString());
                    dt.DisAmt__IT_DisAmt = Convert.ToDouble(dr["IT_DisAmt"].ToString());
                    dt.VatAmt__IT_VatAmt = Convert.ToDouble(dr["IT_VatAmt"].ToString());
                    dt.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(dr["IT_AddtaxAmt"].ToString());
                    dt.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(dr["IT_ToatalRare1"].ToString());
                    dt.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(dr["IT_ToatalRare2"].ToString());
                    dt.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(dr["IT_ToatalRare3"].ToString());
                    dt.MRP__IT_MRP = Convert.ToDouble(dr["IT_MRP"].ToString());
                    dt.PTS__IT_PTS = Convert.ToDouble(dr["IT_PTS"].ToString());
                    dt.PTR__IT_PTR = Convert.ToDouble(dr["IT_PTR"].ToString());
                    dt.FreeQty__IT_FreeQty = Convert.ToDouble(dr["IT_FreeQty"].ToString());
                    // The manufacturing date is parsed from its string form, so it follows the
                    // current culture's date format. It stays unset when the column is empty.
                    if (dr["IT_MfgDate"].ToString() != "" && dr["IT_MfgDate"] != null )
                        dt.MfgDate__IT_MfgDate = Convert.ToDateTime(dr["IT_MfgDate"].ToString());
                    // HSNCode starts as an empty string, so callers get "" rather than null when
                    // the line has no HSN id.
                    dt.HSNCode = "";
                    if (dr["IT_HSNId"].ToString() != "" && dr["IT_HSNId"] != null)
                    {
                        dt.HSNId__IT_HSNId = Convert.ToInt64(dr["IT_HSNId"].ToString());
                        dt.HSNCode = dr["HSNCode"].ToString();
                    }
                    // Color gets the same empty-string default and is overwritten only when the
                    // column holds text.
                    dt.Color__IT_Color = "";
                    if (dr["IT_Color"].ToString() != "" && dr["IT_Color"] != null)
                    {
                        dt.Color__IT_Color = dr["IT_Color"].ToString();
                    }
                    // UnitId is assigned only when the column is non-empty; otherwise it keeps its
                    // initial value.
                    if (dr["IT_UnitId"].ToString() != "" && dr["IT_UnitId"] != null)
                    {
                        dt.UnitId__IT_UnitId = Convert.ToInt32(dr["IT_UnitId"].ToString());
                    }
                    // Lines are added in the IT_SrNo order produced by the query's ORDER BY.
                    ObjInvoice.InvoiceItemDetail.Add(dt);
                }

                dr.Close();
            }
            catch (Exception ex)
            {

                // The message has the form "Err ~ <class> ~ <method>() : <error> Source :
                // <source>". The same text is shown to the user and written to the log. The method
                // then returns normally, so a caller can only detect failure from the items that
                // are missing.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the same list as Read_Transaction_Data_Invoice but skips the HSN join and does not
        /// read Remark3, HSN, Color or UnitId. Instead it sets RcvdQty from stock_reference. It
        /// also appends without clearing and reports errors the same way.
        /// </summary>
        public void Read_Transaction_Data_Invoice_BELSAREX(ref PChallan ObjInvoice, Int64 Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                string sql = "";
                // Subquery A holds the challan lines joined to their item names. Subquery B sums
                // SR_Mtrs per SR_SrNo for stock_reference rows with SR_RefId = Id and SR_RefType
                // 'P'. The left join keeps lines that have no matching stock rows. For example,
                // rows of 10 and 15.5 metres for SrNo 2 give that line RcvdMtrs 25.5, while SrNo 3
                // with no rows gets NULL.
                sql += " select * from ( ";
                sql += " Select IT.*,I.Im_ItemName ItemName from purchasechallan_transaction IT, items I   ";
                sql += " WHERE I.IM_ItemId = IT.IT_ItemId and IT.IT_Id=@Id  ) A ";
                sql += " left join ";
                sql += " (select sum(SR_Mtrs) RcvdMtrs,SR_RefId,SR_SrNo from stock_reference  ";
                sql += " where SR_RefId = @Id and SR_RefType  = 'P' Group by SR_RefId, SR_SrNo) B ";
                // Matching on both the id and the serial number attaches each received total to
                // its own line. It does not repeat the challan-wide total on every line.
                sql += " on A.IT_Id = B.Sr_RefId and A.IT_SrNo = B.SR_SrNo ";
                sql += " order by A.IT_SrNo " ;

                MySqlCommand com = new MySqlCommand(sql, cn);
                com.Parameters.AddWithValue("@Id", Id);
                MySqlDataReader dr = com.ExecuteReader();
                while (dr.Read())
                {
                    PChallanTransaction dt = new PChallanTransaction();
                    // As in the first method, a NULL in any numeric column converted here raises a
                    // FormatException and stops the loop at that row.
                    dt.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                    dt.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());
                    dt.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    dt.ItemName = dr["ItemName"].ToString();
                    dt.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    dt.Packing__IT_Packing = Convert.ToDouble(dr["IT_Packing"].ToString());
                    dt.Cut__IT_Cut = Convert.ToDouble(dr["IT_Cut"].ToString());
                    dt.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    dt.RateType__IT_RateType = dr["IT_RateType"].ToString();
                    dt.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());
                    dt.InvQty__IT_InvQty = Convert.ToDouble(dr["IT_InvQty"].ToString());
                    dt.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    dt.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    dt.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                    dt.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    dt.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    dt.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();
                    dt.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    dt.Remark2__IT_Remark2 = dr["IT_Remark2"].ToString();
                    dt.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                    dt.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                    dt.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
                    dt.Extra4__IT_Extra4 = dr["IT_Extra4"].ToString();
                    dt.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();
                    if (dr["IT_RefId"] != null && dr["IT_RefId"].ToString() != "")
                        dt.RefId__IT_refId = Convert.ToInt64(dr["IT_RefId"].ToString());
                    if (dr["IT_ChallanId"] != null && dr["IT_ChallanId"].ToString() != "")
                        dt.ChallanId__IT_ChallanId = Convert.ToInt64(dr["IT_ChallanId"].ToString());
                    if (dr["It_OrderId"] != null && dr["IT_OrderId"].ToString() != "")
                        dt.OrderId__IT_OrderId = Convert.ToInt64(dr["IT_OrderId"].ToString());
                    dt.RefType__IT_RefType = dr["IT_RefType"].ToString();
                    dt.Cleared__IT_Cleared = dr["IT_CLeared"].ToString();
                    dt.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString();
                    dt.DiscPer__IT_DisPer = Convert.ToDouble(dr["IT_DisPer"].ToString());
                    dt.VatPer__IT_VatPer = Convert.ToDouble(dr["IT_VatPer"].ToString());
                    dt.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(dr["IT_AddTaxPer"].ToString());
                    dt.DisAmt__IT_DisAmt = Convert.ToDouble(dr["IT_DisAmt"].ToString());
                    dt.VatAmt__IT_VatAmt = Convert.ToDouble(dr["IT_VatAmt"].ToString());
                    dt.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(dr["IT_AddtaxAmt"].ToString());
                    dt.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(dr["IT_ToatalRare1"].ToString());
                    dt.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(dr["IT_ToatalRare2"].ToString());
                    dt.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(dr["IT_ToatalRare3"].ToString());
                    dt.MRP__IT_MRP = Convert.ToDouble(dr["IT_MRP"].ToString());
                    dt.PTS__IT_PTS = Convert.ToDouble(dr["IT_PTS"].ToString());
                    dt.PTR__IT_PTR = Convert.ToDouble(dr["IT_PTR"].ToString());
                    dt.FreeQty__IT_FreeQty = Convert.ToDouble(dr["IT_FreeQty"].ToString());
                    if (dr["IT_MfgDate"].ToString() != "" && dr["IT_MfgDate"] != null)
                        dt.MfgDate__IT_MfgDate = Convert.ToDateTime(dr["IT_MfgDate"].ToString());
                    // RcvdMtrs is NULL for lines with no received stock. Its string form is then
                    // empty, so RcvdQty keeps its initial value instead of being set to zero here.
                    if (dr["RcvdMtrs"] != null && dr["RcvdMtrs"].ToString() != "")
                        dt.RcvdQty = Convert.ToDouble(dr["RcvdMtrs"].ToString());

                    // Each line is appended in IT_SrNo order, matching the outer ORDER BY on
                    // A.IT_SrNo.
                    ObjInvoice.InvoiceItemDetail.Add(dt);
                }

                dr.Close();
            }
            catch (Exception ex)
            {

                // Failures use the same handling as the first method: the error text is shown to
                // the user, logged, and not rethrown.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
