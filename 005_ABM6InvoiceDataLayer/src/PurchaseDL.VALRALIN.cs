/*
 * Both methods load the lines of one purchase voucher as a list of PurchaseTransaction objects.
 * Each query joins purchase_transaction to the item names, the HSN code and, through a left join,
 * the cleared flag of the matching 'P' row in stock_master. Rows come back in serial-number order
 * and are copied column by column from a MySqlDataReader. Both methods store their connection in
 * the shared cn field. Both return an empty list when the voucher has no lines, and null after any
 * exception, which they also show in a message box and write to the log.
 */
namespace ABM6_Invoice.DataLayer
{
    using ABM6_Invoice.Defination;
    using LorraTor;
    using MySql.Data.MySqlClient;
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Windows.Forms;

    public partial class PurchaseDL
    {
        /// <summary>
        /// Returns the lines of voucher Id, each with its two item names, HSN code and stock
        /// cleared flag, in IT_SrNo order, or null on any failure.
        /// </summary>
        public List<PurchaseTransaction> ReadPurchaseItem_VALRALIN(long Id, int ItemId)
        {
            // Declared outside the try so that the catch block can close a reader that is still
            // open.
            MySqlDataReader reader = null;
            try
            {
                // Overwrites the class's cn field with the connection that objCmp opens for
                // reading, so the command below runs on whatever this call returns.
                this.cn = this.objCmp.ConnectForReader(0L);
                string str = "";
                List<PurchaseTransaction> list = new List<PurchaseTransaction>();
                // The query is a derived table A, the voucher lines inner-joined to their names
                // and HSN code, which is then left-joined to stock rows. Because of this outer
                // shape, select * exposes both the IT_ columns and the S_ columns to the reader.
                str = "select * from ( ";
                string str2 = str;
                str = str2 + "select IT.*,I.IM_ItemName ItemName,B.IM_ItemName ItemName1,HM.HM_HSNCode HSNCode ";
                str = str + "  from purchase_transaction IT,items I,items B ,g_hsn_master HM ";
                // Id is a long, so it is written into the text as plain digits. The filter sits
                // inside A, before the stock join.
                str = str + " where IT_Id=" + Id + " ";
                // These are inner joins, so a line whose item, second item or HSN id has no
                // matching row is dropped from the result.
                str = str + " and  IT.IT_ItemId = I.IM_ItemId   and  IT.IT_ItemId1 = B.IM_ItemId and IT.IT_HSNId = HM.HM_Id ";
                str = str + " ) A left join  ";
                // This B is the stock subquery, a separate scope from the items alias B inside A.
                // The left join keeps lines that have no stock row, with S_ columns NULL.
                str = str + " (select S_Cleared,S_SrNo,S_Id ,S_ItemId,S_RollNo from stock_master where S_VoucherType = 'P')  B on ";
                // All four columns must match, with IT_Desc3 compared as the roll number. A NULL
                // IT_Desc3 never matches. If two stock rows match one line, that line is returned
                // twice.
                str = str + " A.IT_Id = B.S_Id and A.IT_SrNo = B.S_SrNo and A.IT_ItemId = B.S_ItemId and A.IT_Desc3 = B.S_RollNo  ";
                // Sorting is done on the outer result, so duplicated lines stay next to each
                // other.
                str = str + "  order by A.IT_Srno";
                MySqlCommand command = new MySqlCommand(str, this.cn);
                // A bad query or a connection failure throws here and ends in the catch block,
                // which returns null.
                reader = command.ExecuteReader();
                while (reader.Read())
                {
                    // Every numeric column is converted through its text form. A NULL becomes "",
                    // which Convert rejects with a FormatException, so one NULL key makes the
                    // whole call return null.
                    PurchaseTransaction item = new PurchaseTransaction {
                        Id__IT_Id = Convert.ToInt64(reader["IT_Id"].ToString()),
                        SrNo__IT_SrNo = Convert.ToInt32(reader["IT_SrNo"].ToString()),
                        ItemId__IT_ItemId = Convert.ToInt32(reader["IT_ItemId"].ToString())
                    };
                    // The indexer returns DBNull.Value for NULL, not null, so this test always
                    // passes, and a NULL name gives "".
                    if (reader["ItemName"] != null)
                    {
                        item.ItemName = reader["ItemName"].ToString();
                    }
                    item.ItemId1__IT_ItemId1 = Convert.ToInt32(reader["IT_ItemId1"].ToString());
                    if (reader["ItemName1"] != null)
                    {
                        item.ItemName1 = reader["ItemName1"].ToString();
                    }
                    if (reader["S_Cleared"] != null)
                    {
                        item.Cleard = reader["S_Cleared"].ToString();
                    }
                    // These quantity and rate columns are unguarded: any NULL among them sends the
                    // call to the catch block.
                    item.Pcs__IT_Pcs = Convert.ToDouble(reader["IT_Pcs"].ToString());
                    item.Cut__IT_Cut = Convert.ToDouble(reader["IT_Cut"].ToString());
                    item.Mtrs__IT_Mtrs = Convert.ToDouble(reader["IT_Mtrs"].ToString());
                    // String columns need no guard, because a NULL turns into "" through
                    // DBNull.ToString().
                    item.RateType__IT_RateType = reader["IT_RateType"].ToString();
                    item.InvQty__IT_InvQty = Convert.ToDouble(reader["IT_InvQty"].ToString());
                    item.StockQty__IT_StockQty = Convert.ToDouble(reader["IT_StockQty"].ToString());
                    item.Rate__IT_Rate = Convert.ToDouble(reader["IT_Rate"].ToString());
                    item.SubTotal__IT_SubTotal = Convert.ToDouble(reader["IT_SubTotal"].ToString());
                    item.Desc1__IT_Desc1 = reader["IT_Desc1"].ToString();
                    item.Desc2__IT_Desc2 = reader["IT_Desc2"].ToString();
                    item.Desc3__IT_Desc3 = reader["IT_Desc3"].ToString();
                    item.Desc4__IT_Desc4 = reader["IT_Desc4"].ToString();
                    item.Remark1__IT_Remark1 = reader["IT_Remark1"].ToString();
                    item.Extra1__IT_Extra1 = reader["IT_Extra1"].ToString();
                    item.Extra2__IT_Extra2 = reader["IT_Extra2"].ToString();
                    item.Extra3__IT_Extra3 = reader["IT_Extra3"].ToString();
                    item.Extra4__IT_Extra4 = reader["IT_Extra4"].ToString();
                    item.StockRemarks__IT_StockRemarks = reader["IT_StockRemarks"].ToString();
                    // IT_RefId must hold a number on every line, or the read fails.
                    item.RefId__IT_refId = Convert.ToInt64(reader["IT_RefId"].ToString());
                    item.RefType__IT_RefType = reader["IT_RefType"].ToString();
                    item.Cleared__IT_Cleared = reader["IT_CLeared"].ToString();
                    item.ManualClear__IT_ManualCLeared = reader["IT_ManualCLeared"].ToString();
                    // Columns guarded like this are skipped when NULL or empty, so the property
                    // keeps whatever value a new PurchaseTransaction starts with.
                    if ((reader["IT_MfgDate"] != null) && (reader["IT_MfgDate"].ToString() != ""))
                    {
                        // The date is parsed back from the text the reader produced for it.
                        item.MfgDate__IT_MfgDate = Convert.ToDateTime(reader["IT_MfgDate"].ToString());
                    }
                    if ((reader["IT_PTS"] != null) && (reader["IT_PTS"].ToString() != ""))
                    {
                        item.PTS__IT_PTS = Convert.ToDouble(reader["IT_PTS"].ToString());
                    }
                    if ((reader["IT_PTR"] != null) && (reader["IT_PTR"].ToString() != ""))
                    {
                        item.PTR__IT_PTR = Convert.ToDouble(reader["IT_PTR"].ToString());
                    }
                    if ((reader["IT_Packing"] != null) && (reader["IT_Packing"].ToString() != ""))
                    {
                        item.Packing__IT_Packing = Convert.ToDouble(reader["IT_Packing"].ToString());
                    }
                    // IT_ChallanId must be numeric on every line, or the read fails.
                    item.ChallanId__IT_ChallanId = Convert.ToInt64(reader["IT_ChallanId"].ToString());
                    // Totals, discount and GST figures are copied as stored, not recomputed. A
                    // NULL in any of them fails the read.
                    item.Total1__IT_Total1 = Convert.ToDouble(reader["IT_Total1"].ToString());
                    item.DiscPer__IT_DisPer = Convert.ToDouble(reader["IT_DisPer"].ToString());
                    item.DisAmt__IT_DisAmt = Convert.ToDouble(reader["IT_DisAmt"].ToString());
                    item.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(reader["IT_TaxablAmt"].ToString());
                    item.CGSTPer__IT_CGSTPer = Convert.ToDouble(reader["IT_CGSTPer"].ToString());
                    item.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(reader["IT_CGSTAmt"].ToString());
                    item.SGSTPer__IT_SGSTPer = Convert.ToDouble(reader["IT_SGSTPer"].ToString());
                    item.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(reader["IT_SGSTAmt"].ToString());
                    item.IGSTPer__IT_IGSTPer = Convert.ToDouble(reader["IT_IGSTPer"].ToString());
                    item.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(reader["IT_IGSTAmt"].ToString());
                    item.TotalGST__IT_TotalGST = Convert.ToDouble(reader["IT_TotalGST"].ToString());
                    if ((reader["IT_GSTPer"] != null) && (reader["IT_GSTPer"].ToString() != ""))
                    {
                        item.GSTPer__IT_GSTPer = Convert.ToDouble(reader["IT_GSTPer"].ToString());
                    }
                    if ((reader["IT_CessPer"] != null) && (reader["IT_CessPer"].ToString() != ""))
                    {
                        item.CessPer__IT_CessPer = Convert.ToDouble(reader["IT_CessPer"].ToString());
                    }
                    if ((reader["IT_CessAmt"] != null) && (reader["IT_CessAmt"].ToString() != ""))
                    {
                        item.CessAmt__IT_CessAmt = Convert.ToDouble(reader["IT_CessAmt"].ToString());
                    }
                    // Unlike the other guarded fields, HSNId gets an explicit 0 when the column is
                    // empty.
                    if ((reader["IT_HSNId"] != null) && (reader["IT_HSNId"].ToString() != ""))
                    {
                        item.HSNId__IT_HSNId = long.Parse(reader["IT_HSNId"].ToString());
                    }
                    else
                    {
                        item.HSNId__IT_HSNId = 0L;
                    }
                    // HSNCode is set to "" rather than left unset, so callers never see null here.
                    if ((reader["HSNCode"] != null) && (reader["HSNCode"].ToString() != ""))
                    {
                        item.HSNCode = reader["HSNCode"].ToString();
                    }
                    else
                    {
                        item.HSNCode = "";
                    }
                    // Each joined row becomes one entry, including lines repeated by multiple
                    // stock matches.
                    list.Add(item);
                }
                // The reader is closed here, and the catch closes it when an exception leaves
                // the loop.
                reader.Close();
                // A voucher with no lines gives an empty list, not null.
                return list;
            }
            catch (Exception exception)
            {
                // The message names the class, the current method, and the exception's message and
                // source.
                this.LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                // The message box blocks the calling thread until the user dismisses it, and the
                // log is written only after that.
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                // reader is still null if the failure happened before ExecuteReader returned, so
                // the null check is needed.
                if (reader != null && !reader.IsClosed) reader.Close();
                // null tells the caller that the read failed, as opposed to a voucher with no
                // lines.
                return null;
            }
        }

        /// <summary>
        /// Reads the same voucher lines as ReadPurchaseItem_VALRALIN and adds Unit, UnitId and
        /// Remark4. The same null versus empty-list rule applies.
        /// </summary>
        public List<PurchaseTransaction> Read_TransactionNew_VALRALIN(long Id, int ItemId)
        {
            // Declared outside the try so that the catch block can close it.
            MySqlDataReader reader = null;
            try
            {
                // This also replaces the shared cn field.
                this.cn = this.objCmp.ConnectForReader(0L);
                string str = "";
                List<PurchaseTransaction> list = new List<PurchaseTransaction>();
                str = "select * from ( ";
                string str2 = str;
                // Adds the unit name, under the alias Unit, to the columns of the first method.
                str = str2 + "select IT.*,I.IM_ItemName ItemName,B.IM_ItemName ItemName1 ,UM.UM_Unit Unit ,HM.HM_HSNCode HSNCode ";
                // unit_master is an extra inner join here, so a line whose IT_UnitId has no unit
                // row is left out. That makes this method possibly return fewer lines than
                // ReadPurchaseItem_VALRALIN for the same voucher.
                str = str + "  from purchase_transaction IT,items I,items B ,unit_master UM,g_hsn_master HM ";
                // The join conditions come first here and the voucher filter follows, so the
                // condition order differs from the first method while the logic stays the same.
                str = str + " where IT.IT_ItemId = I.IM_ItemId   and  IT.IT_ItemId1 = B.IM_ItemId and UM.UM_Id = IT.IT_UnitId  and HM.HM_Id = IT.IT_HSNId";
                // Id is appended as digits, inside the derived table.
                str = str + " and   IT_Id=" + Id + " ";
                str = str + " ) A left join  ";
                // Stock rows are matched exactly as in ReadPurchaseItem_VALRALIN: type 'P', plus
                // voucher id, serial number, item and roll number.
                str = str + " (select S_Cleared,S_SrNo,S_Id ,S_ItemId,S_RollNo from stock_master where S_VoucherType = 'P')  B on ";
                str = str + " A.IT_Id = B.S_Id and A.IT_SrNo = B.S_SrNo and A.IT_ItemId = B.S_ItemId and A.IT_Desc3 = B.S_RollNo  ";
                // The outer result is ordered by serial number, as in the first method.
                str = str + "  order by A.IT_Srno";
                MySqlCommand command = new MySqlCommand(str, this.cn);
                reader = command.ExecuteReader();
                while (reader.Read())
                {
                    // Conversions from here on follow the same rules as the first method:
                    // unguarded NULLs fail the whole read, and guarded ones are skipped.
                    PurchaseTransaction item = new PurchaseTransaction {
                        Id__IT_Id = Convert.ToInt64(reader["IT_Id"].ToString()),
                        SrNo__IT_SrNo = Convert.ToInt32(reader["IT_SrNo"].ToString()),
                        ItemId__IT_ItemId = Convert.ToInt32(reader["IT_ItemId"].ToString())
                    };
                    if (reader["ItemName"] != null)
                    {
                        item.ItemName = reader["ItemName"].ToString();
                    }
                    item.ItemId1__IT_ItemId1 = Convert.ToInt32(reader["IT_ItemId1"].ToString());
                    if (reader["ItemName1"] != null)
                    {
                        item.ItemName1 = reader["ItemName1"].ToString();
                    }
                    if (reader["S_Cleared"] != null)
                    {
                        item.Cleard = reader["S_Cleared"].ToString();
                    }
                    item.Pcs__IT_Pcs = Convert.ToDouble(reader["IT_Pcs"].ToString());
                    item.Cut__IT_Cut = Convert.ToDouble(reader["IT_Cut"].ToString());
                    item.Mtrs__IT_Mtrs = Convert.ToDouble(reader["IT_Mtrs"].ToString());
                    item.RateType__IT_RateType = reader["IT_RateType"].ToString();
                    item.InvQty__IT_InvQty = Convert.ToDouble(reader["IT_InvQty"].ToString());
                    item.StockQty__IT_StockQty = Convert.ToDouble(reader["IT_StockQty"].ToString());
                    item.Rate__IT_Rate = Convert.ToDouble(reader["IT_Rate"].ToString());
                    item.SubTotal__IT_SubTotal = Convert.ToDouble(reader["IT_SubTotal"].ToString());
                    item.Desc1__IT_Desc1 = reader["IT_Desc1"].ToString();
                    item.Desc2__IT_Desc2 = reader["IT_Desc2"].ToString();
                    item.Desc3__IT_Desc3 = reader["IT_Desc3"].ToString();
                    item.Desc4__IT_Desc4 = reader["IT_Desc4"].ToString();
                    item.Remark1__IT_Remark1 = reader["IT_Remark1"].ToString();
                    // Remark4 is read only by this method.
                    item.Remark4__IT_Remark4 = reader["IT_Remark4"].ToString();
                    item.Extra1__IT_Extra1 = reader["IT_Extra1"].ToString();
                    item.Extra2__IT_Extra2 = reader["IT_Extra2"].ToString();
                    item.Extra3__IT_Extra3 = reader["IT_Extra3"].ToString();
                    item.Extra4__IT_Extra4 = reader["IT_Extra4"].ToString();
                    item.StockRemarks__IT_StockRemarks = reader["IT_StockRemarks"].ToString();
                    item.RefId__IT_refId = Convert.ToInt64(reader["IT_RefId"].ToString());
                    item.RefType__IT_RefType = reader["IT_RefType"].ToString();
                    item.Cleared__IT_Cleared = reader["IT_CLeared"].ToString();
                    item.ManualClear__IT_ManualCLeared = reader["IT_ManualCLeared"].ToString();
                    if ((reader["IT_MfgDate"] != null) && (reader["IT_MfgDate"].ToString() != ""))
                    {
                        item.MfgDate__IT_MfgDate = Convert.ToDateTime(reader["IT_MfgDate"].ToString());
                    }
                    if ((reader["IT_PTS"] != null) && (reader["IT_PTS"].ToString() != ""))
                    {
                        item.PTS__IT_PTS = Convert.ToDouble(reader["IT_PTS"].ToString());
                    }
                    if ((reader["IT_PTR"] != null) && (reader["IT_PTR"].ToString() != ""))
                    {
                        item.PTR__IT_PTR = Convert.ToDouble(reader["IT_PTR"].ToString());
                    }
                    if ((reader["IT_Packing"] != null) && (reader["IT_Packing"].ToString() != ""))
                    {
                        item.Packing__IT_Packing = Convert.ToDouble(reader["IT_Packing"].ToString());
                    }
                    item.ChallanId__IT_ChallanId = Convert.ToInt64(reader["IT_ChallanId"].ToString());
                    // Unit is guarded, so an empty unit name leaves the property at its default.
                    if ((reader["Unit"] != null) && (reader["Unit"].ToString() != ""))
                    {
                        item.Unit = reader["Unit"].ToString();
                    }
                    // UnitId is converted to an int only when the column has a value.
                    if ((reader["IT_UnitId"] != null) && (reader["IT_UnitId"].ToString() != ""))
                    {
                        item.UnitId__IT_UnitId = Convert.ToInt32(reader["IT_UnitId"].ToString());
                    }
                    // Totals and GST figures are copied as stored. Any NULL among them fails the
                    // read.
                    item.Total1__IT_Total1 = Convert.ToDouble(reader["IT_Total1"].ToString());
                    item.DiscPer__IT_DisPer = Convert.ToDouble(reader["IT_DisPer"].ToString());
                    item.DisAmt__IT_DisAmt = Convert.ToDouble(reader["IT_DisAmt"].ToString());
                    item.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(reader["IT_TaxablAmt"].ToString());
                    item.CGSTPer__IT_CGSTPer = Convert.ToDouble(reader["IT_CGSTPer"].ToString());
                    item.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(reader["IT_CGSTAmt"].ToString());
                    item.SGSTPer__IT_SGSTPer = Convert.ToDouble(reader["IT_SGSTPer"].ToString());
                    item.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(reader["IT_SGSTAmt"].ToString());
                    item.IGSTPer__IT_IGSTPer = Convert.ToDouble(reader["IT_IGSTPer"].ToString());
                    item.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(reader["IT_IGSTAmt"].ToString());
                    item.TotalGST__IT_TotalGST = Convert.ToDouble(reader["IT_TotalGST"].ToString());
                    if ((reader["IT_GSTPer"] != null) && (reader["IT_GSTPer"].ToString() != ""))
                    {
                        item.GSTPer__IT_GSTPer = Convert.ToDouble(reader["IT_GSTPer"].ToString());
                    }
                    if ((reader["IT_CessPer"] != null) && (reader["IT_CessPer"].ToString() != ""))
                    {
                        item.CessPer__IT_CessPer = Convert.ToDouble(reader["IT_CessPer"].ToString());
                    }
                    if ((reader["IT_CessAmt"] != null) && (reader["IT_CessAmt"].ToString() != ""))
                    {
                        item.CessAmt__IT_CessAmt = Convert.ToDouble(reader["IT_CessAmt"].ToString());
                    }
                    // HSNId falls back to 0 when the column is empty.
                    if ((reader["IT_HSNId"] != null) && (reader["IT_HSNId"].ToString() != ""))
                    {
                        item.HSNId__IT_HSNId = long.Parse(reader["IT_HSNId"].ToString());
                    }
                    else
                    {
                        item.HSNId__IT_HSNId = 0L;
                    }
                    // HSNCode falls back to "" so that it is never null.
                    if ((reader["HSNCode"] != null) && (reader["HSNCode"].ToString() != ""))
                    {
                        item.HSNCode = reader["HSNCode"].ToString();
                    }
                    else
                    {
                        item.HSNCode = "";
                    }
                    // Each joined row is added as one entry.
                    list.Add(item);
                }
                // As in the first method, the reader is closed here or by the catch.
                reader.Close();
                // An empty list means the voucher has no lines that pass the joins.
                return list;
            }
            catch (Exception exception)
            {
                // The log message has the same format as in the first method, naming this method.
                this.LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                // This blocks until the user dismisses it, before the log is written.
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                // The reader is closed only if ExecuteReader returned one and it is still open.
                if (reader != null && !reader.IsClosed) reader.Close();
                // null signals failure to the caller.
                return null;
            }
        }
    }
}
