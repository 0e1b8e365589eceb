/*
 * Loads the purchase order transaction lines whose IT_Id equals the given id from MySQL into
 * OrderTransaction objects, with the main item name, the second item name, the item group and the
 * HSN code joined in. The single method builds one SQL text and runs it through a reader on the
 * class's shared connection field cn. It maps each returned row to a new object, field by field.
 * Columns read without a guard must hold convertible values, while guarded columns leave the
 * object's default in place when empty. Any failure shows a message box, writes the same text to
 * the exception log and returns null instead of a list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IxveRix.Defination;
using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Voucher.Defination;
using ABM6_Voucher.DataLayer;
using ABM6_Account.Defination;
using System.Windows.Forms;
using ABM6_Item.DataLayer;
using ABM6_Item.Defination;

namespace IxveRix.DataLayer
{
    public partial class OrderDL
    {
        #region Variable
        #endregion

        #region Cmd For Purchase Order Read Id
        /// <summary>
        /// Returns one object per matching row. An id with no rows gives an empty list, while any
        /// exception gives null, so callers must tell these two cases apart.
        /// </summary>
        public List<OrderTransaction> Read_PurchaseOrderTransactionNew(Int64  Id)
        {
            try
            {
                // cn is a field shared across the partial class, and the command below is built on
                // the connection stored here.
                cn = objCmp.ConnectForReader(0L);
                string strQuery;
                // The list is created before the query runs, so a run that returns no rows still
                // yields an empty list rather than null.
                List<OrderTransaction> Collect_PurchaseOrderTransaction = new List<OrderTransaction>();

                // The joined columns get aliases (ItemName, ItemName1, GroupNo, GroupName,
                // HSNCode) because P.* already brings in the IT_ columns. The reader below looks
                // these values up by alias, so renaming an alias here breaks those lookups.
                strQuery = "select P.*,I.IM_ItemName ItemName,I1.IM_Itemname ItemName1, I.IM_GrpNo GroupNo,G.IM_ItemName GroupName ,HM.HM_HSNCode HSNCode  ";
                strQuery += " from   ";
                // The item join is an inner join. The second item, group and HSN rows are left
                // joins, so a line missing any of them is still loaded with those fields empty.
                strQuery += " order_transaction P inner join items I on P.IT_ItemId = I.IM_ItemId left join items I1 on P.IT_ItemId1 = I1.IM_ItemId ";
                // G is a second copy of items, looked up by the first item's IM_GrpNo. The group
                // name therefore comes from the item's own group row, not from the transaction
                // row.
                strQuery += " left join items G on I.IM_GrpNo = G.IM_ItemId left join g_hsn_master HM on HM.HM_Id = P.IT_HSNId  where   "; 
                // The Int64 id is appended as its decimal text, so for Id 42 the clause reads
                // P.IT_Id=42. The query has no ORDER BY, so the list follows whatever order the
                // server returns the rows in.
                strQuery += " P.IT_Id=" + Id + "  ";
                
                MySqlCommand cmd_One = new MySqlCommand(strQuery, cn);
                // The reader holds the connection while its rows are read, and it is closed only
                // after the loop finishes.
                MySqlDataReader dtPurOrdTransaction = cmd_One.ExecuteReader();

                while (dtPurOrdTransaction.Read())
                {
                    OrderTransaction objPurchaseOrderTransaction = new OrderTransaction();
                    // Columns read this way, with no emptiness test, must never be NULL. A NULL
                    // comes back as DBNull, whose ToString() is an empty string, and converting an
                    // empty string throws a FormatException. That exception lands in the catch and
                    // makes the whole call return null.
                    objPurchaseOrderTransaction.Id__IT_Id = Convert.ToInt64(dtPurOrdTransaction["IT_Id"].ToString());
                    objPurchaseOrderTransaction.SrNo__IT_SrNo  = Convert.ToInt32(dtPurOrdTransaction["IT_SrNo"].ToString());
                    objPurchaseOrderTransaction.ItemId__IT_ItemId = Convert.ToInt32(dtPurOrdTransaction["IT_ItemId"].ToString());
                    objPurchaseOrderTransaction.ItemId1__IT_ItemId1 = Convert.ToInt32(dtPurOrdTransaction["IT_ItemId1"].ToString());
                    objPurchaseOrderTransaction.Pcs__IT_Pcs = Convert.ToDouble(dtPurOrdTransaction["IT_Pcs"].ToString());
                    objPurchaseOrderTransaction.Cut__IT_Cut = Convert.ToDouble(dtPurOrdTransaction["IT_Cut"].ToString());
                    objPurchaseOrderTransaction.Mtrs__IT_Mtrs = Convert.ToDouble(dtPurOrdTransaction["IT_Mtrs"].ToString());
                    objPurchaseOrderTransaction.RateType__IT_RateType = dtPurOrdTransaction["IT_RateType"].ToString();
                    objPurchaseOrderTransaction.InvQty__IT_InvQty = Convert.ToDouble(dtPurOrdTransaction["IT_InvQty"].ToString());
                    objPurchaseOrderTransaction.StockQty__IT_StockQty = Convert.ToDouble(dtPurOrdTransaction["IT_StockQty"].ToString());
                    objPurchaseOrderTransaction.FreeQty__IT_FreeQty = Convert.ToDouble(dtPurOrdTransaction["IT_FreeQty"].ToString());
                    objPurchaseOrderTransaction.ChallanId__IT_ChallanId = long.Parse(dtPurOrdTransaction["IT_ChallanId"].ToString()); 
                    objPurchaseOrderTransaction.Rate__IT_Rate = Convert.ToDouble(dtPurOrdTransaction["IT_Rate"].ToString());
                    objPurchaseOrderTransaction.SubTotal__IT_SubTotal = Convert.ToDouble(dtPurOrdTransaction["IT_SubTotal"].ToString());
                    objPurchaseOrderTransaction.Desc1__IT_Desc1 = dtPurOrdTransaction["IT_Desc1"].ToString();
                    objPurchaseOrderTransaction.Desc2__IT_Desc2 = dtPurOrdTransaction["IT_Desc2"].ToString();
                    objPurchaseOrderTransaction.Desc3__IT_Desc3 = dtPurOrdTransaction["IT_Desc3"].ToString();
                    objPurchaseOrderTransaction.Desc4__IT_Desc4 = dtPurOrdTransaction["IT_Desc4"].ToString();
                    objPurchaseOrderTransaction.Flag__IT_Flag = int.Parse(dtPurOrdTransaction["IT_Flag"].ToString());
                    objPurchaseOrderTransaction.Remark1__IT_Remark1  = dtPurOrdTransaction["IT_Remark1"].ToString();
                    objPurchaseOrderTransaction.Remark4__IT_Remark4 = dtPurOrdTransaction["IT_Remark4"].ToString();
                    objPurchaseOrderTransaction.Remark3__IT_Remark3 = dtPurOrdTransaction["IT_Remark3"].ToString();
                    objPurchaseOrderTransaction.Extra1__IT_Extra1 = dtPurOrdTransaction["IT_Extra1"].ToString();
                    objPurchaseOrderTransaction.Extra2__IT_Extra2 = dtPurOrdTransaction["IT_Extra2"].ToString();
                    objPurchaseOrderTransaction.Extra3__IT_Extra3 = dtPurOrdTransaction["IT_Extra3"].ToString();
                    objPurchaseOrderTransaction.Extra4__IT_Extra4 = dtPurOrdTransaction["IT_Extra4"].ToString();
                    objPurchaseOrderTransaction.StockRemarks__IT_StockRemarks = dtPurOrdTransaction["IT_StockRemarks"].ToString();
                    objPurchaseOrderTransaction.RefId__IT_refId = Convert.ToInt64(dtPurOrdTransaction["IT_RefId"].ToString());
                    objPurchaseOrderTransaction.RefType__IT_RefType = dtPurOrdTransaction["IT_RefType"].ToString();
                    objPurchaseOrderTransaction.Cleared__IT_Cleared = dtPurOrdTransaction["IT_CLeared"].ToString();
                    objPurchaseOrderTransaction.ManualClear__IT_ManualCLeared = dtPurOrdTransaction["IT_ManualCLeared"].ToString();
                    // The empty-string test is what catches a NULL column here, since DBNull turns
                    // into an empty string. When the column is empty, the date keeps the value a
                    // new OrderTransaction starts with. PTS, PTR, Packing, size, colour, GST rate
                    // and cess below follow the same pattern.
                    if ((dtPurOrdTransaction["IT_MfgDate"] != null) && (dtPurOrdTransaction["IT_MfgDate"].ToString() != ""))
                    objPurchaseOrderTransaction.MfgDate__IT_MfgDate = Convert.ToDateTime(dtPurOrdTransaction["IT_MfgDate"].ToString());
                    if ((dtPurOrdTransaction["IT_ExpDate"] != null) && (dtPurOrdTransaction["IT_ExpDate"].ToString() != ""))
                    objPurchaseOrderTransaction.ExpDate__IT_ExpDate = Convert.ToDateTime(dtPurOrdTransaction["IT_ExpDate"].ToString());
                    if ((dtPurOrdTransaction["IT_CustRefDate"] != null) && (dtPurOrdTransaction["IT_CustRefDate"].ToString() != ""))
                    objPurchaseOrderTransaction.CustRefDate__IT_CustRefDate = Convert.ToDateTime(dtPurOrdTransaction["IT_CustRefDate"].ToString());
                    objPurchaseOrderTransaction.CustRefNo__IT_CustRefNo = dtPurOrdTransaction["IT_CustRefNo"].ToString();
                    if ((dtPurOrdTransaction["IT_PTS"] != null) && (dtPurOrdTransaction["IT_PTS"].ToString() != ""))
                    objPurchaseOrderTransaction.PTS__IT_PTS = Convert.ToDouble(dtPurOrdTransaction["IT_PTS"].ToString());
                    if ((dtPurOrdTransaction["IT_PTR"] != null) && (dtPurOrdTransaction["IT_PTR"].ToString() != ""))
                    objPurchaseOrderTransaction.PTR__IT_PTR = Convert.ToDouble(dtPurOrdTransaction["IT_PTR"].ToString());
                    if ((dtPurOrdTransaction["IT_Packing"] != null) && (dtPurOrdTransaction["IT_Packing"].ToString() != ""))
                    objPurchaseOrderTransaction.Packing__IT_Packing = Convert.ToDouble(dtPurOrdTransaction["IT_Packing"].ToString());
                    // ItemName comes from the inner-joined item, so it is present for every row
                    // returned. ItemName1 and GroupName come from left joins and keep their
                    // defaults when the second item or the group row is missing.
                    if ((dtPurOrdTransaction["ItemName"] != null) && (dtPurOrdTransaction["ItemName"].ToString() != ""))
                    objPurchaseOrderTransaction.ItemName = dtPurOrdTransaction["ItemName"].ToString();
                    if ((dtPurOrdTransaction["ItemName1"] != null) && (dtPurOrdTransaction["ItemName1"].ToString() != ""))
                    objPurchaseOrderTransaction.ItemName1 = dtPurOrdTransaction["ItemName1"].ToString();
                    // GroupNo is parsed as an Int64 from the item's IM_GrpNo, and an item with no
                    // group number leaves GroupNo at its default.
                    if ((dtPurOrdTransaction["GroupNo"] != null) && (dtPurOrdTransaction["GroupNo"].ToString() != ""))
                    objPurchaseOrderTransaction.GroupNo = Convert.ToInt64(dtPurOrdTransaction["GroupNo"].ToString());
                    if ((dtPurOrdTransaction["GroupName"] != null) && (dtPurOrdTransaction["GroupName"].ToString() != ""))
                    objPurchaseOrderTransaction.GrpName = dtPurOrdTransaction["GroupName"].ToString();
                    if ((dtPurOrdTransaction["IT_Size"] != null) && (dtPurOrdTransaction["IT_Size"].ToString() != ""))
                    objPurchaseOrderTransaction.Size__IT_Size  = dtPurOrdTransaction["IT_Size"].ToString();
                    if ((dtPurOrdTransaction["IT_Color"] != null) && (dtPurOrdTransaction["IT_Color"].ToString() != ""))
                    objPurchaseOrderTransaction.Color__IT_Color  = dtPurOrdTransaction["IT_Color"].ToString();
                    if ((dtPurOrdTransaction["IT_ColorIds"] != null) && (dtPurOrdTransaction["IT_ColorIds"].ToString() != ""))
                    objPurchaseOrderTransaction.ColorIds__IT_ColorIds = dtPurOrdTransaction["IT_ColorIds"].ToString();
                    // The totals, discount and CGST, SGST and IGST columns up to TotalGST are
                    // unguarded, so they fall under the same non-NULL rule as the first block. The
                    // GST rate and cess columns below are guarded.
                    objPurchaseOrderTransaction.Total1__IT_Total1 = Convert.ToDouble(dtPurOrdTransaction["IT_Total1"].ToString());
                    objPurchaseOrderTransaction.DisPer__IT_DisPer = Convert.ToDouble(dtPurOrdTransaction["IT_DisPer"].ToString());
                    objPurchaseOrderTransaction.DisAmt__IT_DisAmt = Convert.ToDouble(dtPurOrdTransaction["IT_DisAmt"].ToString());
                    objPurchaseOrderTransaction.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dtPurOrdTransaction["IT_TaxablAmt"].ToString());
                    objPurchaseOrderTransaction.CGSTPer__IT_CGSTPer = Convert.ToDouble(dtPurOrdTransaction["IT_CGSTPer"].ToString());
                    objPurchaseOrderTransaction.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dtPurOrdTransaction["IT_CGSTAmt"].ToString());
                    objPurchaseOrderTransaction.SGSTPer__IT_SGSTPer = Convert.ToDouble(dtPurOrdTransaction["IT_SGSTPer"].ToString());
                    objPurchaseOrderTransaction.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dtPurOrdTransaction["IT_SGSTAmt"].ToString());
                    objPurchaseOrderTransaction.IGSTPer__IT_IGSTPer = Convert.ToDouble(dtPurOrdTransaction["IT_IGSTPer"].ToString());
                    objPurchaseOrderTransaction.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dtPurOrdTransaction["IT_IGSTAmt"].ToString());
                    objPurchaseOrderTransaction.TotalGST__IT_TotalGST  = Convert.ToDouble(dtPurOrdTransaction["IT_TotalGST"].ToString());
                    if ((dtPurOrdTransaction["IT_GSTPer"] != null) && (dtPurOrdTransaction["IT_GSTPer"].ToString() != ""))
                    objPurchaseOrderTransaction.GSTPer__IT_GSTPer = Convert.ToDouble(dtPurOrdTransaction["IT_GSTPer"].ToString());
                    if ((dtPurOrdTransaction["IT_CessPer"] != null) && (dtPurOrdTransaction["IT_CessPer"].ToString() != ""))
                    objPurchaseOrderTransaction.CessPer__IT_CessPer = Convert.ToDouble(dtPurOrdTransaction["IT_CessPer"].ToString());
                    if ((dtPurOrdTransaction["IT_CessAmt"] != null) && (dtPurOrdTransaction["IT_CessAmt"].ToString() != ""))
                    objPurchaseOrderTransaction.CessAmt__IT_CessAmt = Convert.ToDouble(dtPurOrdTransaction["IT_CessAmt"].ToString());

                    // Unlike the guarded fields above, HSNId and HSNCode get explicit fallbacks, 0
                    // and an empty string, so both always hold a defined value. HSNCode is also
                    // empty when IT_HSNId points to no g_hsn_master row, because that table is
                    // left-joined.
                    if ((dtPurOrdTransaction["IT_HSNId"] != null) && (dtPurOrdTransaction["IT_HSNId"].ToString() != ""))
                        objPurchaseOrderTransaction.HSNId__IT_HSNId = long.Parse(dtPurOrdTransaction["IT_HSNId"].ToString());
                    else
                        objPurchaseOrderTransaction.HSNId__IT_HSNId = 0;
                    if ((dtPurOrdTransaction["HSNCode"] != null) && (dtPurOrdTransaction["HSNCode"].ToString() != ""))
                        objPurchaseOrderTransaction.HSNCode = dtPurOrdTransaction["HSNCode"].ToString(); 
                    else
                        objPurchaseOrderTransaction.HSNCode = "";
                    // UnitId has no fallback, so an empty column leaves it at the object's default
                    // value.
                    if ((dtPurOrdTransaction["IT_UnitId"] != null) && (dtPurOrdTransaction["IT_UnitId"].ToString() != ""))
                        objPurchaseOrderTransaction.UnitId__IT_UnitId = Convert.ToInt32(dtPurOrdTransaction["IT_UnitId"].ToString()); 
                    // Each row adds exactly one object, in reader order. If the join returns
                    // several rows for the same id, each becomes its own entry.
                    Collect_PurchaseOrderTransaction.Add(objPurchaseOrderTransaction);
                }
                // Closing the reader before returning frees the connection for the next command
                // that runs on cn.
                dtPurOrdTransaction.Close();
                return Collect_PurchaseOrderTransaction;
            }
            catch (Exception er)
            {
                // The message combines the runtime class name, the current method name found by
                // reflection, and the exception's message and source. The log entry therefore
                // shows where the failure happened.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;

                // MessageBox.Show blocks until the user closes the dialog, so the log entry below
                // is written only after that.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null, not an empty list, signals failure, so code that iterates the result
                // without a null check will throw.
                return null;
            }
        }
        #endregion
    }
}
