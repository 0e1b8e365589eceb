/*
 * Loads the stored lines of one purchase invoice from MySQL and turns each row read into a
 * PurchaseTransaction, in two variants that share the same query and mapping. Each method takes a
 * reader connection from objCmp into the shared field cn, runs a parameterised select that joins
 * the line table to the item, group and HSN master tables, copies each row into a new object, and
 * closes the reader before returning the list. The second variant maps the same columns except the
 * remark-2, expiry-date, customer-reference and godown fields. On an exception, both show the
 * error text in a message box, write it to the exception log and return null instead of a list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Reflection;
using ABM6_Invoice.Defination;
using System.Windows.Forms;



namespace ABM6_Invoice.DataLayer
{
    // Data Layer for purchase
    public partial class PurchaseDL
    {
        /// <summary>
        /// Reads the item rows of a purchase invoice
        /// </summary>
        /// <param name="Id">purchase invoice id</param>
        /// <returns>the item rows, or null on error</returns>
        public List<ABM6_Invoice.Defination.PurchaseTransaction> Read_TransactionNew(Int64 Id)
        {
            // A failure anywhere inside, including a conversion on a single row, abandons the
            // whole read, and the caller gets null rather than the rows read so far. So null means
            // an error, and an empty list means no lines matched.
            try
            {

                // The connection is stored in the class field cn, replacing whatever that field
                // held for other PurchaseDL methods, and the command below runs on it.
                cn = objCmp.ConnectForReader(0);
                String sSql;
                List<ABM6_Invoice.Defination.PurchaseTransaction> ssaleInvoice = new List<ABM6_Invoice.Defination.PurchaseTransaction>();
                // The joined names are aliased as ItemName, ItemName1, GroupNo, GroupName and
                // HSNCode so the reader can find them by name alongside the P.* columns. Renaming
                // an alias means changing the matching dr[...] lookup below.
                sSql = "select P.*,I.IM_ItemName ItemName,I1.IM_Itemname ItemName1, I.IM_GrpNo GroupNo,G.IM_ItemName GroupName ,HM.HM_HSNCode HSNCode  ";
                sSql += " from   ";
                sSql += " purchase_transaction P inner join items I on P.IT_ItemId = I.IM_ItemId left join items I1 on P.IT_ItemId1 = I1.IM_ItemId ";
                sSql += " left join items G on I.IM_GrpNo = G.IM_ItemId left join g_hsn_master HM on HM.HM_Id = P.IT_HSNId  where   ";

                // The item join is an inner join. The second item, item group and HSN rows are
                // left joins, so a line missing any of them is still loaded with those fields
                // empty.
                sSql += " P.IT_Id=@Id  ";

                // Because the item join is an inner join, a line whose IT_ItemId has no items row
                // is not returned at all. The query has no ORDER BY, so it does not fix the order
                // of lines in the list.
                MySqlCommand cmd = new MySqlCommand(sSql, cn);
                // The id is bound as a parameter rather than pasted into the SQL text, and
                // AddWithValue takes the parameter type from the Int64 value.
                cmd.Parameters.AddWithValue("@Id", Id);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    PurchaseTransaction sTransPT = new PurchaseTransaction();
                    sTransPT.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                    sTransPT.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());
                    sTransPT.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    // IT_ItemId1 is converted unconditionally even though its item join is a left
                    // join. So the column itself must be non-NULL, while the item it points to may
                    // be missing, in which case ItemName1 is simply not set.
                    sTransPT.ItemId1__IT_ItemId1 = Convert.ToInt32(dr["IT_ItemId1"].ToString());
                    sTransPT.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    sTransPT.Cut__IT_Cut = Convert.ToDouble(dr["IT_Cut"].ToString());
                    sTransPT.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    sTransPT.RateType__IT_RateType = dr["IT_RateType"].ToString();
                    sTransPT.InvQty__IT_InvQty = Convert.ToDouble(dr["IT_InvQty"].ToString());
                    sTransPT.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());
                    sTransPT.FreeQty__IT_FreeQty = Convert.ToDouble(dr["IT_FreeQty"].ToString());
                    sTransPT.ChallanId__IT_ChallanId = long.Parse(dr["IT_ChallanId"].ToString());
                    sTransPT.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    sTransPT.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    sTransPT.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                    sTransPT.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    sTransPT.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    sTransPT.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();
                    sTransPT.Flag__IT_Flag = int.Parse(dr["IT_Flag"].ToString());
                    sTransPT.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    sTransPT.Remark2__IT_Remark2 = dr["IT_Remark2"].ToString();
                    sTransPT.Remark4__IT_Remark4 = dr["IT_Remark4"].ToString();
                    sTransPT.Remark3__IT_Remark3 = dr["IT_Remark3"].ToString();
                    sTransPT.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                    sTransPT.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                    sTransPT.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
                    sTransPT.Extra4__IT_Extra4 = dr["IT_Extra4"].ToString();
                    sTransPT.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();
                    sTransPT.RefId__IT_refId = Convert.ToInt64(dr["IT_RefId"].ToString());
                    sTransPT.RefType__IT_RefType = dr["IT_RefType"].ToString();
                    sTransPT.Cleared__IT_Cleared = dr["IT_CLeared"].ToString();
                    sTransPT.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString();
                    // From here, optional columns are guarded. A NULL yields DBNull, whose
                    // ToString() is empty, so the assignment is skipped and the property keeps the
                    // value a new PurchaseTransaction starts with. Dates are parsed back from
                    // their text form with Convert.ToDateTime.
                    if (dr["IT_MfgDate"] != null && dr["IT_MfgDate"].ToString() != "")
                        sTransPT.MfgDate__IT_MfgDate = Convert.ToDateTime(dr["IT_MfgDate"].ToString());
                    if (dr["IT_PTS"] != null && dr["IT_PTS"].ToString() != "")
                        sTransPT.PTS__IT_PTS = Convert.ToDouble(dr["IT_PTS"].ToString());
                    if (dr["IT_PTR"] != null && dr["IT_PTR"].ToString() != "")
                        sTransPT.PTR__IT_PTR = Convert.ToDouble(dr["IT_PTR"].ToString());
                    if (dr["IT_Packing"] != null && dr["IT_Packing"].ToString() != "")
                        sTransPT.Packing__IT_Packing = Convert.ToDouble(dr["IT_Packing"].ToString());
                    // ItemName is empty only when the item row holds an empty or NULL name, since
                    // the item join is an inner join. ItemName1 and GroupName are also empty when
                    // the second item or the group row is missing.
                    if (dr["ItemName"] != null && dr["ItemName"].ToString() != "")
                        sTransPT.ItemName = dr["ItemName"].ToString();
                    if (dr["ItemName1"] != null && dr["ItemName1"].ToString() != "")
                        sTransPT.ItemName1 = dr["ItemName1"].ToString();
                    // GroupNo comes from the item row itself, so it can be set even when the group
                    // row is missing. For example, IM_GrpNo 12 with no items row 12 gives GroupNo
                    // 12 and leaves GrpName unset.
                    if (dr["GroupNo"] != null && dr["GroupNo"].ToString() != "")
                        sTransPT.GroupNo = Convert.ToInt64(dr["GroupNo"].ToString());
                    if (dr["GroupName"] != null && dr["GroupName"].ToString() != "")
                        sTransPT.GrpName = dr["GroupName"].ToString();

                    if (dr["IT_Size"] != null && dr["IT_Size"].ToString() != "")
                        sTransPT.Size__IT_Size = dr["IT_Size"].ToString();
                    if (dr["IT_Color"] != null && dr["IT_Color"].ToString() != "")
                        sTransPT.Color__IT_Color = dr["IT_Color"].ToString();
                    if (dr["IT_ColorIds"] != null && dr["IT_ColorIds"].ToString() != "")
                        sTransPT.ColorIds__IT_ColorIds = dr["IT_ColorIds"].ToString();

                    // IT_Total1, the discount columns and the CGST, SGST and IGST split have no
                    // guard, so a NULL in any of them fails the read.
                    sTransPT.Total1__IT_Total1 = Convert.ToDouble(dr["IT_Total1"].ToString());

                    sTransPT.DiscPer__IT_DisPer = Convert.ToDouble(dr["IT_DisPer"].ToString());
                    sTransPT.DisAmt__IT_DisAmt = Convert.ToDouble(dr["IT_DisAmt"].ToString());
                    sTransPT.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dr["IT_TaxablAmt"].ToString());
                    sTransPT.CGSTPer__IT_CGSTPer = Convert.ToDouble(dr["IT_CGSTPer"].ToString());
                    sTransPT.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dr["IT_CGSTAmt"].ToString());
                    sTransPT.SGSTPer__IT_SGSTPer = Convert.ToDouble(dr["IT_SGSTPer"].ToString());
                    sTransPT.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dr["IT_SGSTAmt"].ToString());
                    sTransPT.IGSTPer__IT_IGSTPer = Convert.ToDouble(dr["IT_IGSTPer"].ToString());
                    sTransPT.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dr["IT_IGSTAmt"].ToString());
                    sTransPT.TotalGST__IT_TotalGST = Convert.ToDouble(dr["IT_TotalGST"].ToString());
                    // The GST and cess percentages and the cess amount are optional, unlike the
                    // split GST columns above.
                    if (dr["IT_GSTPer"] != null && dr["IT_GSTPer"].ToString() != "")
                        sTransPT.GSTPer__IT_GSTPer = Convert.ToDouble(dr["IT_GSTPer"].ToString());
                    if (dr["IT_CessPer"] != null && dr["IT_CessPer"].ToString() != "")
                        sTransPT.CessPer__IT_CessPer = Convert.ToDouble(dr["IT_CessPer"].ToString());
                    if (dr["IT_CessAmt"] != null && dr["IT_CessAmt"].ToString() != "")
                        sTransPT.CessAmt__IT_CessAmt = Convert.ToDouble(dr["IT_CessAmt"].ToString());


                    // This sets 0 explicitly when the field is empty, unlike most optional fields,
                    // which keep their defaults.
                    if (dr["IT_HSNId"] != null && dr["IT_HSNId"].ToString() != "")
                        sTransPT.HSNId__IT_HSNId = long.Parse(dr["IT_HSNId"].ToString());
                    else
                        sTransPT.HSNId__IT_HSNId = 0;
                    // HSNCode comes from the left-joined HSN master. IT_HSNId 5 with no
                    // g_hsn_master row whose HM_Id is 5 gives HSNId 5 and HSNCode "", while a NULL
                    // IT_HSNId gives 0 and "".
                    if (dr["HSNCode"] != null && dr["HSNCode"].ToString() != "")
                        sTransPT.HSNCode = dr["HSNCode"].ToString();
                    else
                        sTransPT.HSNCode = "";
                    // The unit id is left at its initial value when the column is NULL.
                    if (dr["IT_UnitId"] != null && dr["IT_UnitId"].ToString() != "")
                        sTransPT.UnitId__IT_UnitId = Convert.ToInt32(dr["IT_UnitId"].ToString());



                    // purchase details
                    if (dr["IT_ExpDate"] != null && dr["IT_ExpDate"].ToString() != "")
                        sTransPT.ExpDate__IT_ExpDate = Convert.ToDateTime(dr["IT_ExpDate"].ToString());
                    if (dr["IT_CustRefDate"] != null && dr["IT_CustRefDate"].ToString() != "")
                        sTransPT.CustRefDate__IT_CustRefDate = Convert.ToDateTime(dr["IT_CustRefDate"].ToString());
                    if (dr["IT_Godown"] != null && dr["IT_Godown"].ToString() != "")
                        sTransPT.Godown__IT_Godown = dr["IT_Godown"].ToString();
                    // IT_CustRefNo is copied without a guard. A NULL here becomes an empty string
                    // rather than an exception, because only the numeric and date conversions fail
                    // on empty text.
                    sTransPT.CustRefNo__IT_CustRefNo = dr["IT_CustRefNo"].ToString();
                    ssaleInvoice.Add(sTransPT);

                }
                // Closing the reader after the last row lets the connection in cn run another
                // command.
                dr.Close();
                // An invoice id with no lines reaches here with an empty list, not null.
                return ssaleInvoice;
            }
            catch (Exception ex)
            {
                // The text has the form "Err ~ PurchaseDL ~  Read_TransactionNew()  :   <message>
                // Source : <source>", built from the runtime type name and the current method's
                // name. It is kept in the shared LogMessage field.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // MessageBox.Show blocks until the user closes the box, so the log entry below is
                // written only after that.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null is the only failure signal the caller receives; the exception itself is not
                // rethrown.
                return null;
            }
        }



        /// <summary>
        /// Reads the item rows of a purchase invoice without the purchase details
        /// </summary>
        /// <param name="Id">purchase invoice id</param>
        /// <returns>the item rows, or null on error</returns>
        public List<ABM6_Invoice.Defination.PurchaseTransaction> Read_TransactionNew_ZENVATEC(Int64 Id)
        {
            // This uses the same query, row mapping and error handling as Read_TransactionNew, and
            // only the set of mapped columns differs. A change to a shared column or join
            // therefore has to be made in both methods.
            try
            {

                // This also replaces the shared cn field with a fresh reader connection.
                cn = objCmp.ConnectForReader(0);
                String sSql;
                List<ABM6_Invoice.Defination.PurchaseTransaction> ssaleInvoice = new List<ABM6_Invoice.Defination.PurchaseTransaction>();
                sSql = "select P.*,I.IM_ItemName ItemName,I1.IM_Itemname ItemName1, I.IM_GrpNo GroupNo,G.IM_ItemName GroupName ,HM.HM_HSNCode HSNCode  ";
                sSql += " from   ";
                sSql += " purchase_transaction P inner join items I on P.IT_ItemId = I.IM_ItemId left join items I1 on P.IT_ItemId1 = I1.IM_ItemId ";
                sSql += " left join items G on I.IM_GrpNo = G.IM_ItemId left join g_hsn_master HM on HM.HM_Id = P.IT_HSNId  where   ";

                // The same joins as in Read_TransactionNew, so a line missing its second item,
                // group or HSN entry is still loaded here too.
                sSql += " P.IT_Id=@Id  ";

                MySqlCommand cmd = new MySqlCommand(sSql, cn);
                cmd.Parameters.AddWithValue("@Id", Id);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    PurchaseTransaction sTransPT = new PurchaseTransaction();
                    // The unguarded conversions throw on NULL exactly as in Read_TransactionNew,
                    // failing the whole call.
                    sTransPT.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                    sTransPT.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());
                    sTransPT.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    sTransPT.ItemId1__IT_ItemId1 = Convert.ToInt32(dr["IT_ItemId1"].ToString());
                    sTransPT.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    sTransPT.Cut__IT_Cut = Convert.ToDouble(dr["IT_Cut"].ToString());
                    sTransPT.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    sTransPT.RateType__IT_RateType = dr["IT_RateType"].ToString();
                    sTransPT.InvQty__IT_InvQty = Convert.ToDouble(dr["IT_InvQty"].ToString());
                    sTransPT.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());
                    sTransPT.FreeQty__IT_FreeQty = Convert.ToDouble(dr["IT_FreeQty"].ToString());
                    sTransPT.ChallanId__IT_ChallanId = long.Parse(dr["IT_ChallanId"].ToString());
                    sTransPT.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    sTransPT.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    sTransPT.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                    sTransPT.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    sTransPT.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    sTransPT.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();
                    sTransPT.Flag__IT_Flag = int.Parse(dr["IT_Flag"].ToString());
                    sTransPT.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    // IT_Remark2 is not read in this variant, so Remark2 keeps the value a new
                    // PurchaseTransaction starts with.
                    sTransPT.Remark4__IT_Remark4 = dr["IT_Remark4"].ToString();
                    sTransPT.Remark3__IT_Remark3 = dr["IT_Remark3"].ToString();
                    sTransPT.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                    sTransPT.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                    sTransPT.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
                    sTransPT.Extra4__IT_Extra4 = dr["IT_Extra4"].ToString();
                    sTransPT.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();
                    sTransPT.RefId__IT_refId = Convert.ToInt64(dr["IT_RefId"].ToString());
                    sTransPT.RefType__IT_RefType = dr["IT_RefType"].ToString();
                    sTransPT.Cleared__IT_Cleared = dr["IT_CLeared"].ToString();
                    sTransPT.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString();
                    if (dr["IT_MfgDate"] != null && dr["IT_MfgDate"].ToString() != "")
                        sTransPT.MfgDate__IT_MfgDate = Convert.ToDateTime(dr["IT_MfgDate"].ToString());
                    if (dr["IT_PTS"] != null && dr["IT_PTS"].ToString() != "")
                        sTransPT.PTS__IT_PTS = Convert.ToDouble(dr["IT_PTS"].ToString());
                    if (dr["IT_PTR"] != null && dr["IT_PTR"].ToString() != "")
                        sTransPT.PTR__IT_PTR = Convert.ToDouble(dr["IT_PTR"].ToString());
                    if (dr["IT_Packing"] != null && dr["IT_Packing"].ToString() != "")
                        sTransPT.Packing__IT_Packing = Convert.ToDouble(dr["IT_Packing"].ToString());
                    if (dr["ItemName"] != null && dr["ItemName"].ToString() != "")
                        sTransPT.ItemName = dr["ItemName"].ToString();
                    if (dr["ItemName1"] != null && dr["ItemName1"].ToString() != "")
                        sTransPT.ItemName1 = dr["ItemName1"].ToString();
                    if (dr["GroupNo"] != null && dr["GroupNo"].ToString() != "")
                        sTransPT.GroupNo = Convert.ToInt64(dr["GroupNo"].ToString());
                    if (dr["GroupName"] != null && dr["GroupName"].ToString() != "")
                        sTransPT.GrpName = dr["GroupName"].ToString();

                    if (dr["IT_Size"] != null && dr["IT_Size"].ToString() != "")
                        sTransPT.Size__IT_Size = dr["IT_Size"].ToString();
                    if (dr["IT_Color"] != null && dr["IT_Color"].ToString() != "")
                        sTransPT.Color__IT_Color = dr["IT_Color"].ToString();
                    if (dr["IT_ColorIds"] != null && dr["IT_ColorIds"].ToString() != "")
                        sTransPT.ColorIds__IT_ColorIds = dr["IT_ColorIds"].ToString();

                    sTransPT.Total1__IT_Total1 = Convert.ToDouble(dr["IT_Total1"].ToString());

                    sTransPT.DiscPer__IT_DisPer = Convert.ToDouble(dr["IT_DisPer"].ToString());
                    sTransPT.DisAmt__IT_DisAmt = Convert.ToDouble(dr["IT_DisAmt"].ToString());
                    sTransPT.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dr["IT_TaxablAmt"].ToString());
                    sTransPT.CGSTPer__IT_CGSTPer = Convert.ToDouble(dr["IT_CGSTPer"].ToString());
                    sTransPT.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dr["IT_CGSTAmt"].ToString());
                    sTransPT.SGSTPer__IT_SGSTPer = Convert.ToDouble(dr["IT_SGSTPer"].ToString());
                    sTransPT.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dr["IT_SGSTAmt"].ToString());
                    sTransPT.IGSTPer__IT_IGSTPer = Convert.ToDouble(dr["IT_IGSTPer"].ToString());
                    sTransPT.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dr["IT_IGSTAmt"].ToString());
                    sTransPT.TotalGST__IT_TotalGST = Convert.ToDouble(dr["IT_TotalGST"].ToString());
                    if (dr["IT_GSTPer"] != null && dr["IT_GSTPer"].ToString() != "")
                        sTransPT.GSTPer__IT_GSTPer = Convert.ToDouble(dr["IT_GSTPer"].ToString());
                    if (dr["IT_CessPer"] != null && dr["IT_CessPer"].ToString() != "")
                        sTransPT.CessPer__IT_CessPer = Convert.ToDouble(dr["IT_CessPer"].ToString());
                    if (dr["IT_CessAmt"] != null && dr["IT_CessAmt"].ToString() != "")
                        sTransPT.CessAmt__IT_CessAmt = Convert.ToDouble(dr["IT_CessAmt"].ToString());


                    // As in the first method, a NULL IT_HSNId maps to 0, and a missing HSN master
                    // row maps to an empty HSNCode.
                    if (dr["IT_HSNId"] != null && dr["IT_HSNId"].ToString() != "")
                        sTransPT.HSNId__IT_HSNId = long.Parse(dr["IT_HSNId"].ToString());
                    else
                        sTransPT.HSNId__IT_HSNId = 0;
                    if (dr["HSNCode"] != null && dr["HSNCode"].ToString() != "")
                        sTransPT.HSNCode = dr["HSNCode"].ToString();
                    else
                        sTransPT.HSNCode = "";
                    if (dr["IT_UnitId"] != null && dr["IT_UnitId"].ToString() != "")
                        sTransPT.UnitId__IT_UnitId = Convert.ToInt32(dr["IT_UnitId"].ToString());

                    // No expiry date, customer reference date or number, or godown is read before
                    // the row is added, so those properties keep their initial values.
                    ssaleInvoice.Add(sTransPT);

                }
                dr.Close();
                // An invoice id with no lines gives an empty list here, and null is returned only
                // from the catch block.
                return ssaleInvoice;
            }
            catch (Exception ex)
            {
                // The entry is logged under this method's own name, Read_TransactionNew_ZENVATEC,
                // so log lines show which variant failed.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
    }
}
