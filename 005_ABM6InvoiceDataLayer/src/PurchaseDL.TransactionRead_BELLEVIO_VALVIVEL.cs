/*
 * Reads the line items of one purchase document, picked by IT_Id, from purchase_transaction into
 * lists of PurchaseTransaction objects. There are three query shapes: one joined to the item,
 * item-group and HSN tables, one joined to items, groups and purchase-type stock references, and
 * one with no joins. Each method gets a reader connection from objCmp.ConnectForReader() into the
 * shared cn field, builds its SQL by appending the id, and maps each row column by column. Values
 * go through ToString(), so a database NULL arrives as an empty string before any numeric parsing.
 * Any exception is shown in a message box, written to the exception log, and turned into a null
 * return.
 */
#region USING DIRECTIVES
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MySql.Data.MySqlClient;
using System.Windows.Forms;

using LorraTor;
using ABM6_Invoice.Defination;
using ABM6_Challan.Defination;

#endregion

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        #region PURCHASE TRAESACTION

        /// <summary>
        /// Returns every purchase_transaction row for the given document id, ordered by line serial
        /// number, with the item name, group id, group name, group item number and HSN code filled
        /// in from the joins. An id with no lines gives an empty list; a failure gives null.
        /// </summary>
        public List<PurchaseTransaction> Read_TransactionNew_BELLEVIO(long Id)
        {
            try
            {
                // The connection goes into the class-level cn field that all three readers share,
                // so these methods use the same connection slot rather than a local one.
                cn = objCmp.ConnectForReader();
                List<PurchaseTransaction> lstTran = new List<PurchaseTransaction>();

                String Sql = "select IT.*,I.IM_ItemName ItemName, I.IM_GrpNo GroupNo,G.IM_ItemName GroupName,G.IM_ItemNumber SrNo,H.HM_HSNCode HSNCode   ";
                Sql += " from   ";
                Sql += " purchase_transaction IT, items I, items G ,g_hsn_master H  where   ";
                // These are inner joins, so a line whose item, group item or HSN record is missing
                // is left out of the result entirely. The id is appended as a number; for Id = 15
                // the condition reads IT.IT_Id=15.
                Sql += " IT.IT_ItemId = I.IM_ItemId and  I.IM_GrpNo = G.IM_ItemId and IT.IT_HSNId = H.HM_Id and  IT.IT_Id=" + Id + "  ";
                Sql += "    order by IT.IT_SrNo";


                MySqlCommand cmd = new MySqlCommand(Sql, cn);
                // The reader stays open while the rows are mapped and is closed only after the
                // loop, so every column access below runs against the current row.
                MySqlDataReader _Reader = cmd.ExecuteReader();
                while (_Reader.Read())
                {
                    PurchaseTransaction objTran = new PurchaseTransaction();

                    objTran.Id__IT_Id = Convert.ToInt64(_Reader["IT_Id"].ToString());
                    objTran.SrNo__IT_SrNo = Convert.ToInt32(_Reader["IT_SrNo"].ToString());
                    // A NULL column reads back as an empty string, so this check leaves Flag at
                    // its default instead of passing "" to Convert.ToInt32, which would throw
                    // FormatException.
                    if (_Reader["IT_Flag"] != null && _Reader["IT_Flag"].ToString()!="")
                    {
                        objTran.Flag__IT_Flag = Convert.ToInt32(_Reader["IT_Flag"].ToString());
                    }
                    objTran.ItemId__IT_ItemId = Convert.ToInt32(_Reader["IT_ItemId"].ToString());
                   

                    objTran.Pcs__IT_Pcs = Convert.ToDouble(_Reader["IT_Pcs"].ToString());
                    objTran.Packing__IT_Packing = Convert.ToDouble(_Reader["IT_Packing"].ToString());
                    objTran.Cut__IT_Cut = Convert.ToDouble(_Reader["IT_Cut"].ToString());
                    objTran.Mtrs__IT_Mtrs = Convert.ToDouble(_Reader["IT_Mtrs"].ToString());
                    objTran.RateType__IT_RateType = _Reader["IT_RateType"].ToString();

                    objTran.StockQty__IT_StockQty = Convert.ToDouble(_Reader["IT_StockQty"].ToString());
                    objTran.InvQty__IT_InvQty = Convert.ToDouble(_Reader["IT_InvQty"].ToString());
                    objTran.Rate__IT_Rate = Convert.ToDouble(_Reader["IT_Rate"].ToString());
                    objTran.SubTotal__IT_SubTotal = Convert.ToDouble(_Reader["IT_SubTotal"].ToString());

                    objTran.Desc1__IT_Desc1 = _Reader["IT_Desc1"].ToString();
                    objTran.Desc2__IT_Desc2 = _Reader["IT_Desc2"].ToString();
                    objTran.Desc3__IT_Desc3 = _Reader["IT_Desc3"].ToString();
                    objTran.Desc4__IT_Desc4 = _Reader["IT_Desc4"].ToString();
                    objTran.Remark1__IT_Remark1 = _Reader["IT_Remark1"].ToString();
                    objTran.Remark2__IT_Remark2 = _Reader["IT_Remark2"].ToString();
                    objTran.Remark3__IT_Remark3 = _Reader["IT_Remark3"].ToString();
                    objTran.Remark4__IT_Remark4 = _Reader["IT_Remark4"].ToString();
                    objTran.Extra1__IT_Extra1 = _Reader["IT_Extra1"].ToString();
                    objTran.Extra2__IT_Extra2 = _Reader["IT_Extra2"].ToString();
                    objTran.Extra3__IT_Extra3 = _Reader["IT_Extra3"].ToString();
                    objTran.Color__IT_Color = _Reader["IT_Color"].ToString();
                    objTran.StockRemarks__IT_StockRemarks = _Reader["IT_StockRemarks"].ToString();
                    // RefId, ChallanId and OrderId are optional links, so each is parsed only when
                    // present and otherwise keeps the object's default.
                    if (_Reader["IT_RefId"] != null && _Reader["IT_RefId"].ToString() != "")
                    {
                        objTran.RefId__IT_refId = Convert.ToInt64(_Reader["IT_RefId"].ToString());
                    }
                    if (_Reader["IT_ChallanId"] != null && _Reader["IT_ChallanId"].ToString() != "")
                    {
                        objTran.ChallanId__IT_ChallanId = Convert.ToInt64(_Reader["IT_ChallanId"].ToString());
                    }
                    if (_Reader["It_OrderId"] != null && _Reader["IT_OrderId"].ToString() != "")
                    {
                        objTran.OrderId__IT_OrderId = Convert.ToInt64(_Reader["IT_OrderId"].ToString());
                    }
                    objTran.RefType__IT_RefType = _Reader["IT_RefType"].ToString();
                    objTran.Cleared__IT_Cleared = _Reader["IT_CLeared"].ToString();
                    objTran.ManualClear__IT_ManualCLeared = _Reader["IT_ManualCLeared"].ToString();

                    objTran.DiscPer__IT_DisPer = Convert.ToDouble(_Reader["IT_DisPer"].ToString());
                    objTran.VatPer__IT_VatPer = Convert.ToDouble(_Reader["IT_VatPer"].ToString());
                    objTran.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(_Reader["IT_AddTaxPer"].ToString());
                    objTran.DisAmt__IT_DisAmt = Convert.ToDouble(_Reader["IT_DisAmt"].ToString());
                    objTran.VatAmt__IT_VatAmt = Convert.ToDouble(_Reader["IT_VatAmt"].ToString());
                    objTran.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(_Reader["IT_AddtaxAmt"].ToString());

                    objTran.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(_Reader["IT_ToatalRare1"].ToString());
                    objTran.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(_Reader["IT_ToatalRare2"].ToString());
                    objTran.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(_Reader["IT_ToatalRare3"].ToString());
                    objTran.MRP__IT_MRP = Convert.ToDouble(_Reader["IT_MRP"].ToString());
                    objTran.PTS__IT_PTS = Convert.ToDouble(_Reader["IT_PTS"].ToString());
                    objTran.PTR__IT_PTR = Convert.ToDouble(_Reader["IT_PTR"].ToString());
                    // This SrNo is the group's IM_ItemNumber from the alias in the query, stored
                    // as text on the object; it is not the line's own serial number.
                    if (_Reader["SrNo"] != null)
                    {
                        objTran.SrNo = _Reader["SrNo"].ToString();
                    }

                    // The manufacture date is optional. When present it is parsed with
                    // Convert.ToDateTime, which uses the current culture's date format.
                    if (_Reader["IT_MfgDate"].ToString() != "" && _Reader["IT_MfgDate"] != null)
                    {
                        objTran.MfgDate__IT_MfgDate = Convert.ToDateTime(_Reader["IT_MfgDate"].ToString());
                    }
                    // ItemName, GroupNo and GroupName come from the joined items rows, not from
                    // purchase_transaction. Each is copied only when non-empty.
                    if (_Reader["ItemName"] != null && _Reader["ItemName"].ToString()!="")
                    {
                        objTran.ItemName = _Reader["ItemName"].ToString();
                    }
                    if (_Reader["GroupNo"] != null && _Reader["GroupNo"].ToString()!="")
                    {
                        objTran.GroupNo = Convert.ToInt64(_Reader["GroupNo"].ToString());
                    }
                    if (_Reader["GroupName"] != null && _Reader["GroupName"].ToString() != "")
                    {
                        objTran.GrpName = _Reader["GroupName"].ToString();
                    }

                    // An empty or NULL calculation basis is stored as "" explicitly, so callers
                    // always get a non-null string here.
                    if (_Reader["IT_CessCalculateOn"] != null && _Reader["IT_CessCalculateOn"].ToString() != "")
                    {
                        objTran.CessCalculateOn__IT_CessCalculateOn = _Reader["IT_CessCalculateOn"].ToString();
                    }
                    else
                    {
                        objTran.CessCalculateOn__IT_CessCalculateOn = "";
                    }

                    // The GST block (taxable amount, CGST, SGST, IGST and total GST) is read
                    // unguarded, so these columns must be filled for every line; the rate and cess
                    // columns after it are optional.
                    objTran.Total1__IT_Total1 = Convert.ToDouble(_Reader["IT_Total1"].ToString());
                    
                    objTran.DiscPer__IT_DisPer = Convert.ToDouble(_Reader["IT_DisPer"].ToString());
                    objTran.DisAmt__IT_DisAmt = Convert.ToDouble(_Reader["IT_DisAmt"].ToString());

                    objTran.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(_Reader["IT_TaxablAmt"].ToString());
                    objTran.CGSTPer__IT_CGSTPer = Convert.ToDouble(_Reader["IT_CGSTPer"].ToString());
                    objTran.CGSTAmt__IT_CGSTAmt   = Convert.ToDouble(_Reader["IT_CGSTAmt"].ToString());
                    objTran.SGSTPer__IT_SGSTPer = Convert.ToDouble(_Reader["IT_SGSTPer"].ToString());
                    objTran.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(_Reader["IT_SGSTAmt"].ToString());
                    objTran.IGSTPer__IT_IGSTPer = Convert.ToDouble(_Reader["IT_IGSTPer"].ToString());
                    objTran.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(_Reader["IT_IGSTAmt"].ToString());
                    objTran.TotalGST__IT_TotalGST = Convert.ToDouble(_Reader["IT_TotalGST"].ToString());
                    if (_Reader["IT_GSTPer"] != null && _Reader["IT_GSTPer"].ToString() != "")
                    {
                        objTran.GSTPer__IT_GSTPer = Convert.ToDouble(_Reader["IT_GSTPer"].ToString());
                    }
                    if (_Reader["IT_CessPer"] != null && _Reader["IT_CessPer"].ToString() != "")
                    {
                        objTran.CessPer__IT_CessPer = Convert.ToDouble(_Reader["IT_CessPer"].ToString());
                    }
                    if (_Reader["IT_CessAmt"] != null && _Reader["IT_CessAmt"].ToString() != "")
                    {
                        objTran.CessAmt__IT_CessAmt = Convert.ToDouble(_Reader["IT_CessAmt"].ToString());
                    }
                    // A missing HSN id falls back to 0 and a missing HSN code to "". The inner
                    // join on IT_HSNId already requires a matching HSN row, so these fallbacks
                    // only matter if the joined values themselves are empty.
                    if (_Reader["IT_HSNId"] != null && _Reader["IT_HSNId"].ToString() != "")
                    {
                        objTran.HSNId__IT_HSNId = long.Parse(_Reader["IT_HSNId"].ToString());
                    }
                    else
                    {
                        objTran.HSNId__IT_HSNId = 0;
                    }
                    if (_Reader["HSNCode"] != null && _Reader["HSNCode"].ToString() != "")
                    {
                        objTran.HSNCode =_Reader["HSNCode"].ToString();
                    }
                    else
                    {
                        objTran.HSNCode = "";
                    }


                    // One object is added per result row, in the order the query returns them,
                    // which is IT_SrNo order here.
                    lstTran.Add(objTran);
                }
                // The reader is closed only on this success path; the connection held in cn is not
                // closed in this method.
                _Reader.Close();

                return lstTran;
            }
            catch (Exception e)
            {
                // The message records the runtime class name, the method name found by reflection,
                // and the exception's message and source. It is shown to the user, then logged,
                // and null tells the caller the read failed.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Returns the lines of one purchase document with item and group names, plus the clear
        /// status from any matching purchase-type stock_reference row in Cleard. Stock, MRP, tax
        /// and GST fields are not filled by this reader.
        /// </summary>
        public List<PurchaseTransaction> Read_TransactionNew_VALVIVEL(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                List<PurchaseTransaction> lstTran = new List<PurchaseTransaction>();

                String Sql;

                // The inner query A repeats the item and group inner joins, so lines without a
                // matching item and group row are dropped before the stock join is applied.
                Sql = " select * from (";
                Sql += "select P.*,I.IM_ItemName ItemName, I.IM_GrpNo GroupNo,G.IM_ItemName GroupName   ";
                Sql += " from   ";
                Sql += " purchase_transaction P, items I, items G  where   ";
                Sql += " P.IT_ItemId = I.IM_ItemId and  I.IM_GrpNo = G.IM_ItemId and  P.IT_Id=" + Id + "  ";
                // The left join keeps every line from A even when no stock_reference row matches,
                // in which case SR_Clear is NULL. A match needs the same document id, item id and
                // serial number, and only SR_Type 'P' rows are joined. Each matching stock row
                // yields its own result row for the same line. There is no ORDER BY, so row order
                // is up to the database.
                Sql += " ) A left join ";
                Sql += " (select * from stock_reference where SR_Type = 'P') B ";
                Sql += " on A.IT_Id = B.SR_Id and A.IT_ItemId = B.SR_ItemId and A.IT_Srno = B.SR_SrNo";
                

                MySqlCommand cmd = new MySqlCommand(Sql, cn);
                MySqlDataReader _Reader = cmd.ExecuteReader();
                while (_Reader.Read())
                {
                    PurchaseTransaction objTran = new PurchaseTransaction();

                    objTran.Id__IT_Id = Convert.ToInt64(_Reader["IT_Id"].ToString());
                    objTran.SrNo__IT_SrNo = Convert.ToInt32(_Reader["IT_SrNo"].ToString());
                    objTran.ItemId__IT_ItemId = Convert.ToInt32(_Reader["IT_ItemId"].ToString());

                    // The name is first taken from GetItemName for the line's item id. It is then
                    // replaced below by the joined ItemName whenever that column is non-empty.
                    int ID = objTran.ItemId__IT_ItemId;
                    string Itemname = GetItemName(ID);
                    objTran.ItemName = Itemname.ToString();

                    objTran.Pcs__IT_Pcs = Convert.ToDouble(_Reader["IT_Pcs"].ToString());
                    objTran.Cut__IT_Cut = Convert.ToDouble(_Reader["IT_Cut"].ToString());
                    objTran.Mtrs__IT_Mtrs = Convert.ToDouble(_Reader["IT_Mtrs"].ToString());
                    objTran.RateType__IT_RateType = _Reader["IT_RateType"].ToString();

                    objTran.InvQty__IT_InvQty = Convert.ToDouble(_Reader["IT_InvQty"].ToString());
                    objTran.StockQty__IT_StockQty = Convert.ToDouble(_Reader["IT_StockQty"].ToString());
                    objTran.Rate__IT_Rate = Convert.ToDouble(_Reader["IT_Rate"].ToString());
                    objTran.SubTotal__IT_SubTotal = Convert.ToDouble(_Reader["IT_SubTotal"].ToString());

                    objTran.Desc1__IT_Desc1 = _Reader["IT_Desc1"].ToString();
                    objTran.Desc2__IT_Desc2 = _Reader["IT_Desc2"].ToString();
                    objTran.Desc3__IT_Desc3 = _Reader["IT_Desc3"].ToString();
                    objTran.Desc4__IT_Desc4 = _Reader["IT_Desc4"].ToString();
                    objTran.Remark1__IT_Remark1 = _Reader["IT_Remark1"].ToString();
                    objTran.Extra1__IT_Extra1 = _Reader["IT_Extra1"].ToString();
                    objTran.Extra2__IT_Extra2 = _Reader["IT_Extra2"].ToString();
                    objTran.Extra3__IT_Extra3 = _Reader["IT_Extra3"].ToString();
                    objTran.StockRemarks__IT_StockRemarks = _Reader["IT_StockRemarks"].ToString();
                    // Unlike the first reader, RefId is parsed without a guard, so a NULL IT_RefId
                    // makes Convert.ToInt64("") throw and the method return null.
                    objTran.RefId__IT_refId = Convert.ToInt64(_Reader["IT_RefId"].ToString());
                    objTran.RefType__IT_RefType = _Reader["IT_RefType"].ToString();
                    objTran.Cleared__IT_Cleared =  _Reader["IT_CLeared"].ToString();
                    objTran.ManualClear__IT_ManualCLeared = _Reader["IT_ManualCLeared"].ToString();

                    // MfgDate, PTS, PTR and Packing are optional in this reader and keep their
                    // defaults when empty; in the first reader PTS, PTR and Packing are parsed
                    // unguarded.
                    if (_Reader["IT_MfgDate"] != null && _Reader["IT_MfgDate"].ToString() != "")
                    {
                        objTran.MfgDate__IT_MfgDate = Convert.ToDateTime(_Reader["IT_MfgDate"].ToString());
                    }
                    if (_Reader["IT_PTS"] != null && _Reader["IT_PTS"].ToString() != "")
                    {
                        objTran.PTS__IT_PTS = Convert.ToDouble(_Reader["IT_PTS"].ToString());
                    }
                    if (_Reader["IT_PTR"] != null && _Reader["IT_PTR"].ToString() != "")
                    {
                        objTran.PTR__IT_PTR = Convert.ToDouble(_Reader["IT_PTR"].ToString());
                    }
                    if (_Reader["IT_Packing"] != null && _Reader["IT_Packing"].ToString() != "")
                    {
                        objTran.Packing__IT_Packing = Convert.ToDouble(_Reader["IT_Packing"].ToString());
                    }
                    // This overwrites the GetItemName result only when the join supplied a
                    // non-empty name, so an empty joined name keeps the earlier lookup.
                    if (_Reader["ItemName"] != null && _Reader["ItemName"].ToString()!="")
                    {
                        objTran.ItemName = _Reader["ItemName"].ToString();
                    }
                    if (_Reader["GroupNo"] != null && _Reader["GroupNo"].ToString()!="")
                    {
                        objTran.GroupNo = Convert.ToInt64(_Reader["GroupNo"].ToString());
                    }
                    if (_Reader["GroupName"] != null && _Reader["GroupName"].ToString() != "")
                    {
                        objTran.GrpName = _Reader["GroupName"].ToString();
                    }
                    // With no matching stock_reference row the left join gives NULL, which reads
                    // as "", and Cleard is then set to "" explicitly. Either way Cleard is never
                    // null.
                    if (_Reader["SR_Clear"] != null && _Reader["SR_Clear"].ToString() != "")
                    {
                        objTran.Cleard = _Reader["SR_Clear"].ToString();
                    }
                    else
                    {
                        objTran.Cleard = "";
                    }


                    lstTran.Add(objTran);
                }
                _Reader.Close();

                return lstTran;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }
        /// <summary>
        /// Reads the lines of one purchase document straight from purchase_transaction, with no
        /// joins. The item name is filled only through GetItemName, and group fields are left
        /// unset. The ItemId parameter is not used in the query.
        /// </summary>
        public List<PurchaseTransaction> ReadPurchaseItem(long Id, int ItemId, string Flag)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                List<PurchaseTransaction> lstTran = new List<PurchaseTransaction>();

                // A plain select * on the document id. Every column read below must exist in
                // purchase_transaction itself, since nothing is joined.
                String Sql = "select * from purchase_transaction where IT_Id=" + Id + " ";
                // Only this exact flag value adds ordering by IT_Desc3. Any other value, including
                // null, sends the query with no ORDER BY, and rows come back in whatever order the
                // database returns.
                if (Flag == "Nilesh")
                {
                    Sql += "  order by IT_Desc3";
                }
                MySqlCommand cmd = new MySqlCommand(Sql, cn);
                MySqlDataReader _Reader = cmd.ExecuteReader();
                while (_Reader.Read())
                {
                    PurchaseTransaction objTran = new PurchaseTransaction();

                    objTran.Id__IT_Id = Convert.ToInt64(_Reader["IT_Id"].ToString());
                    objTran.SrNo__IT_SrNo = Convert.ToInt32(_Reader["IT_SrNo"].ToString());
                    objTran.ItemId__IT_ItemId = Convert.ToInt32(_Reader["IT_ItemId"].ToString());

                    // GetItemName is called once per row, while the outer reader is still open, so
                    // the lookup runs during the loop rather than after it.
                    int ID = objTran.ItemId__IT_ItemId;
                    string Itemname = GetItemName(ID);
                    objTran.ItemName = Itemname.ToString();

                    objTran.Pcs__IT_Pcs = Convert.ToDouble(_Reader["IT_Pcs"].ToString());
                    objTran.Cut__IT_Cut = Convert.ToDouble(_Reader["IT_Cut"].ToString());
                    objTran.Mtrs__IT_Mtrs = Convert.ToDouble(_Reader["IT_Mtrs"].ToString());
                    objTran.RateType__IT_RateType = _Reader["IT_RateType"].ToString();

                    objTran.InvQty__IT_InvQty = Convert.ToDouble(_Reader["IT_InvQty"].ToString());
                    objTran.StockQty__IT_StockQty = Convert.ToDouble(_Reader["IT_StockQty"].ToString());
                    objTran.Rate__IT_Rate = Convert.ToDouble(_Reader["IT_Rate"].ToString());
                    objTran.SubTotal__IT_SubTotal = Convert.ToDouble(_Reader["IT_SubTotal"].ToString());

                    objTran.Desc1__IT_Desc1 = _Reader["IT_Desc1"].ToString();
                    objTran.Desc2__IT_Desc2 = _Reader["IT_Desc2"].ToString();
                    objTran.Desc3__IT_Desc3 = _Reader["IT_Desc3"].ToString();
                    objTran.Desc4__IT_Desc4 = _Reader["IT_Desc4"].ToString();
                    objTran.Remark1__IT_Remark1 = _Reader["IT_Remark1"].ToString();
                    objTran.Extra1__IT_Extra1 = _Reader["IT_Extra1"].ToString();
                    objTran.Extra2__IT_Extra2 = _Reader["IT_Extra2"].ToString();
                    objTran.Extra3__IT_Extra3 = _Reader["IT_Extra3"].ToString();
                    objTran.StockRemarks__IT_StockRemarks = _Reader["IT_StockRemarks"].ToString();
                    // As in the second reader, an empty IT_RefId is not guarded, so a NULL in any
                    // line makes the whole call return null.
                    objTran.RefId__IT_refId = Convert.ToInt64(_Reader["IT_RefId"].ToString());
                    objTran.RefType__IT_RefType = _Reader["IT_RefType"].ToString();
                    objTran.Cleared__IT_Cleared = _Reader["IT_CLeared"].ToString();
                    objTran.ManualClear__IT_ManualCLeared = _Reader["IT_ManualCLeared"].ToString();
                    if (_Reader["IT_MfgDate"] != null && _Reader["IT_MfgDate"].ToString() != "")
                    {
                        objTran.MfgDate__IT_MfgDate = Convert.ToDateTime(_Reader["IT_MfgDate"].ToString());
                    }
                    if (_Reader["IT_PTS"] != null && _Reader["IT_PTS"].ToString() != "")
                    {
                        objTran.PTS__IT_PTS = Convert.ToDouble(_Reader["IT_PTS"].ToString());
                    }
                    if (_Reader["IT_PTR"] != null && _Reader["IT_PTR"].ToString() != "")
                    {
                        objTran.PTR__IT_PTR = Convert.ToDouble(_Reader["IT_PTR"].ToString());
                    }
                    if (_Reader["IT_Packing"] != null && _Reader["IT_Packing"].ToString() != "")
                    {
                        objTran.Packing__IT_Packing = Convert.ToDouble(_Reader["IT_Packing"].ToString());
                    }

                    // An id with no matching lines leaves the loop without iterating, and the
                    // empty list is returned, not null.
                    lstTran.Add(objTran);
                }
                _Reader.Close();

                return lstTran;
            }
            catch (Exception e)
            {
                // The same report-and-return-null handling as the other readers. Callers must
                // check for null before iterating the result.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        #endregion
    }
}
