/*
 * Reads the purchase challan transaction rows whose IT_Id equals the given id, together with the
 * item name, second item name, item group and HSN code, and returns them as a list of
 * PChallanTransaction objects. The method opens a reader connection through objCmp into the cn
 * member and runs one SQL query built as a string. It then copies each row into a new object
 * column by column, converting each value from its string form. On any exception it shows the
 * message in a dialog, writes it to the exception log through oGlobal and returns null.
 */
using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using LorraTor;
using System.Windows.Forms;
using System.Reflection;

namespace ABM6_Challan.DataLayer
{
    public partial class PChallanDL
    {

        /// <summary>
        /// Returns an empty list when nothing matches, including a transaction whose IT_ItemId has
        /// no row in items, since the inner join drops it. Returns null only on an error, so
        /// callers must check for both cases.
        /// </summary>
        public List<PChallanTransaction> Read_PurchaseChallanTransactionNew(Int64 Id)
        {
            try
            {
                // The connection is kept in the cn member. Only the reader is closed further down;
                // the connection is left open here.
                cn = objCmp.ConnectForReader(0);
                // Despite its name, whereclause holds the whole SELECT statement, built up piece
                // by piece.
                String whereclause;
                List<PChallanTransaction> objRet = new List<PChallanTransaction>();

                // The aliases ItemName, ItemName1, GroupNo, GroupName and HSNCode are the exact
                // names the reader looks up below. Renaming one here breaks its lookup. P.*
                // supplies every IT_ column read by name.
                whereclause = "select P.*,I.IM_ItemName ItemName,I1.IM_Itemname ItemName1, I.IM_GrpNo GroupNo,G.IM_ItemName GroupName ,HM.HM_HSNCode HSNCode  ";
                whereclause = whereclause + " from   ";
                // The item join is an inner join. The second item, item group and HSN rows are
                // left joins, so a line missing any of them is still loaded with those fields
                // empty.
                whereclause = whereclause + " purchasechallan_transaction P inner join items I on P.IT_ItemId = I.IM_ItemId left join items I1 on P.IT_ItemId1 = I1.IM_ItemId ";
                whereclause = whereclause + " left join items G on I.IM_GrpNo = G.IM_ItemId left join g_hsn_master HM on HM.HM_Id = P.IT_HSNId  where   ";
                // The Int64 id is concatenated straight into the text, so an Id of 125 gives
                // "P.IT_Id=125". No parameter object is used.
                whereclause = whereclause + " P.IT_Id=" + Id + "  ";

                MySqlCommand cmd = new MySqlCommand(whereclause, cn);
                MySqlDataReader dt = cmd.ExecuteReader();
                while (dt.Read())
                {
                    PChallanTransaction objinner = new PChallanTransaction();

                    // Unguarded columns like these must not be NULL. A NULL value reads as DBNull,
                    // whose ToString() is "", and Convert or Parse of "" throws a FormatException.
                    // That sends the whole call to the catch block, and it returns null rather
                    // than a partial list.
                    objinner.Id__IT_Id = Convert.ToInt64(dt["IT_Id"].ToString());
                    objinner.SrNo__IT_SrNo = Convert.ToInt32(dt["IT_SrNo"].ToString());
                    objinner.ItemId__IT_ItemId = Convert.ToInt32(dt["IT_ItemId"].ToString());
                    objinner.ItemId1__IT_ItemId1 = Convert.ToInt32(dt["IT_ItemId1"].ToString());
                    objinner.Pcs__IT_Pcs = Convert.ToDouble(dt["IT_Pcs"].ToString());
                    objinner.Cut__IT_Cut = Convert.ToDouble(dt["IT_Cut"].ToString());
                    objinner.Mtrs__IT_Mtrs = Convert.ToDouble(dt["IT_Mtrs"].ToString());
                    objinner.RateType__IT_RateType = dt["IT_RateType"].ToString();
                    objinner.InvQty__IT_InvQty = Convert.ToDouble(dt["IT_InvQty"].ToString());
                    objinner.StockQty__IT_StockQty = Convert.ToDouble(dt["IT_StockQty"].ToString());
                    objinner.FreeQty__IT_FreeQty = Convert.ToDouble(dt["IT_FreeQty"].ToString());
                    objinner.ChallanId__IT_ChallanId = long.Parse(dt["IT_ChallanId"].ToString());
                    objinner.Rate__IT_Rate = Convert.ToDouble(dt["IT_Rate"].ToString());
                    objinner.SubTotal__IT_SubTotal = Convert.ToDouble(dt["IT_SubTotal"].ToString());
                    objinner.Desc1__IT_Desc1 = dt["IT_Desc1"].ToString();
                    objinner.Desc2__IT_Desc2 = dt["IT_Desc2"].ToString();
                    objinner.Desc3__IT_Desc3 = dt["IT_Desc3"].ToString();
                    objinner.Desc4__IT_Desc4 = dt["IT_Desc4"].ToString();
                    objinner.Flag__IT_Flag = int.Parse(dt["IT_Flag"].ToString());
                    objinner.Remark1__IT_Remark1 = dt["IT_Remark1"].ToString();
                    objinner.Remark4__IT_Remark4 = dt["IT_Remark4"].ToString();
                    objinner.Remark3__IT_Remark3 = dt["IT_Remark3"].ToString();
                    objinner.Extra1__IT_Extra1 = dt["IT_Extra1"].ToString();
                    objinner.Extra2__IT_Extra2 = dt["IT_Extra2"].ToString();
                    objinner.Extra3__IT_Extra3 = dt["IT_Extra3"].ToString();
                    objinner.Extra4__IT_Extra4 = dt["IT_Extra4"].ToString();
                    objinner.StockRemarks__IT_StockRemarks = dt["IT_StockRemarks"].ToString();

                    objinner.RefId__IT_refId = Convert.ToInt64(dt["IT_RefId"].ToString());
                    objinner.OrderId__IT_OrderId = Convert.ToInt64(dt["IT_OrderId"].ToString());
                    objinner.RefType__IT_RefType = dt["IT_RefType"].ToString();
                    objinner.Cleared__IT_Cleared = dt["IT_CLeared"].ToString();
                    objinner.ManualClear__IT_ManualCLeared = dt["IT_ManualCLeared"].ToString();

                    // The indexer returns DBNull rather than null for a NULL column, so the
                    // empty-string test is what skips it. A skipped property keeps the default it
                    // had when the object was constructed.
                    if (dt["IT_ExpDate"] != null && dt["IT_ExpDate"].ToString() != "")
                    {
                        objinner.ExpDate__IT_ExpDate = Convert.ToDateTime(dt["IT_ExpDate"].ToString());
                    }
                    if (dt["IT_CustRefDate"] != null && dt["IT_CustRefDate"].ToString() != "")
                    {
                        objinner.CustRefDate__IT_CustRefDate = Convert.ToDateTime(dt["IT_CustRefDate"].ToString());

                    }
                    objinner.CustRefNo__IT_CustRefNo = dt["IT_CustRefNo"].ToString();
                    if (dt["IT_MfgDate"] != null && dt["IT_MfgDate"].ToString() != "")
                    {
                        objinner.MfgDate__IT_MfgDate = Convert.ToDateTime(dt["IT_MfgDate"].ToString());
                    }
                    if (dt["IT_PTS"] != null && dt["IT_PTS"].ToString() != "")
                    {
                        objinner.PTS__IT_PTS = Convert.ToDouble(dt["IT_PTS"].ToString());
                    }                    
                    if (dt["IT_PTR"] != null && dt["IT_PTR"].ToString() != "")
                    {
                        objinner.PTR__IT_PTR = Convert.ToDouble(dt["IT_PTR"].ToString());
                    }
                    if (dt["IT_Packing"] != null && dt["IT_Packing"].ToString() != "")
                    {
                        objinner.Packing__IT_Packing = Convert.ToDouble(dt["IT_Packing"].ToString());
                    }
                    // ItemName comes from the inner join, but ItemName1, GroupNo and GroupName
                    // come from left joins. They can be NULL, in which case they are simply left
                    // unset.
                    if (dt["ItemName"] != null && dt["ItemName"].ToString() != "")
                    {
                        objinner.ItemName =dt["ItemName"].ToString();
                    }
                    if (dt["ItemName1"] != null && dt["ItemName1"].ToString() != "")
                    {
                        objinner.ItemName1 = dt["ItemName1"].ToString();
                    }
                    // GroupNo is parsed as Int64 from I.IM_GrpNo. A non-numeric value here would
                    // still throw, because the guard only catches NULL or empty.
                    if (dt["GroupNo"] != null && dt["GroupNo"].ToString() != "")
                    {
                        objinner.GroupNo =Convert.ToInt64(dt["GroupNo"].ToString());
                    }
                    if (dt["GroupName"] != null && dt["GroupName"].ToString() != "")
                    {
                        objinner.GrpName = dt["GroupName"].ToString();
                    }
                    if (dt["IT_Size"] != null && dt["IT_Size"].ToString() != "")
                    {
                        objinner.Size__IT_Size = dt["IT_Size"].ToString();
                    }
                    if (dt["IT_Color"] != null && dt["IT_Color"].ToString() != "")
                    {
                        objinner.Color__IT_Color = dt["IT_Color"].ToString();
                    }
                    if (dt["IT_ColorIds"] != null && dt["IT_ColorIds"].ToString() != "")
                    {
                        objinner.ColorIds__IT_ColorIds = dt["IT_ColorIds"].ToString();
                    }
                    // The totals, discount and CGST, SGST and IGST columns are read without a
                    // guard, so every row needs a value in each of them. Only GSTPer and the cess
                    // fields below may be NULL.
                    objinner.Total1__IT_Total1 = Convert.ToDouble(dt["IT_Total1"].ToString());
                    objinner.DiscPer__IT_DisPer = Convert.ToDouble(dt["IT_DisPer"].ToString());
                    objinner.DisAmt__IT_DisAmt = Convert.ToDouble(dt["IT_DisAmt"].ToString());
                    objinner.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dt["IT_TaxablAmt"].ToString());
                    objinner.CGSTPer__IT_CGSTPer =Convert.ToDouble(dt["IT_CGSTPer"].ToString());
                    objinner.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dt["IT_CGSTAmt"].ToString());
                    objinner.SGSTPer__IT_SGSTPer = Convert.ToDouble(dt["IT_SGSTPer"].ToString());
                    objinner.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dt["IT_SGSTAmt"].ToString());
                    objinner.IGSTPer__IT_IGSTPer =Convert.ToDouble(dt["IT_IGSTPer"].ToString());
                    objinner.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dt["IT_IGSTAmt"].ToString());
                    objinner.TotalGST__IT_TotalGST = Convert.ToDouble(dt["IT_TotalGST"].ToString());
                    if (dt["IT_GSTPer"] != null && dt["IT_GSTPer"].ToString() != "")
                    {
                        objinner.GSTPer__IT_GSTPer =Convert.ToDouble(dt["IT_GSTPer"].ToString());
                    }
                    if (dt["IT_CessPer"] != null && dt["IT_CessPer"].ToString() != "")
                    {
                        objinner.CessPer__IT_CessPer = Convert.ToDouble(dt["IT_CessPer"].ToString());
                    }
                    if (dt["IT_CessAmt"] != null && dt["IT_CessAmt"].ToString() != "")
                    {
                        objinner.CessAmt__IT_CessAmt = Convert.ToDouble(dt["IT_CessAmt"].ToString());
                    }

                    // Stored as 0 when empty, so callers can test 0 for "no HSN".
                    if (dt["IT_HSNId"] != null && dt["IT_HSNId"].ToString() != "")
                    {
                        objinner.HSNId__IT_HSNId = long.Parse(dt["IT_HSNId"].ToString());
                    }
                    else
                    {
                        objinner.HSNId__IT_HSNId = 0;
                    }
                    // Unlike the other optional text fields, HSNCode is set explicitly to "" when
                    // the left join to g_hsn_master finds no row. Callers therefore never see it
                    // unset.
                    if (dt["HSNCode"] != null && dt["HSNCode"].ToString() != "")
                    { 
                        objinner.HSNCode = dt["HSNCode"].ToString();
                    }
                    else
                    {
                        objinner.HSNCode = "";
                    }
                    // UnitId stays at its default when IT_UnitId is NULL; it is not set to 0 the
                    // way HSNId is.
                    if (dt["IT_UnitId"] != null && dt["IT_UnitId"].ToString() != "")
                    {
                        objinner.UnitId__IT_UnitId = Convert.ToInt32(dt["IT_UnitId"].ToString());
                    }
                    // Rows are added in the order the reader returns them. The query has no ORDER
                    // BY, so that order is not fixed by this code.
                    objRet.Add(objinner);
                }
                dt.Close();

                return objRet;

            }
            catch (Exception ex)
            {
                // The message includes the runtime type name and this method's name. It reads like
                // "Err ~ PChallanDL ~  Read_PurchaseChallanTransactionNew()  :   " followed by the
                // exception message and its source.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // MessageBox.Show blocks until the user closes the dialog, so the log entry is
                // written only after that.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
    }
}
