/*
 * Reads order lines and challan lines from MySQL and pairs each line with the matching rows from
 * the other side, returning a flat list of Invoice objects with one entry per transaction row.
 * ReadAll_OrderAgainChallan starts from the order tables and attaches the challan pieces summed
 * per order and item. ReadAll_ChallanAgainOrderChallan starts from the challan tables and attaches
 * the linked order line's pieces and clearance flags. Both build the SQL text from optional filter
 * clauses whose values go in as command parameters, and both open a reader connection into the
 * shared cn field. On any exception they show and log a message and return null instead of a list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ABM6_Invoice.Defination;
using ABM6_Voucher.DataLayer;
using ABM6_Account.DataLayer;
using Weldano;
using ABM6_Account.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Returns one Invoice per order_transaction row that passes the filter, with InvQty
        /// replaced by the pieces already received on challans for that order and item.
        /// </summary>
        public List<ABM6_Invoice.Defination.Invoice> ReadAll_OrderAgainChallan(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                // Overwrites the shared cn field, so the connection used here is whatever
                // ConnectForReader(0) hands back for this call.
                cn = objCmp.ConnectForReader(0);
                List<Invoice> InvoiceList = new List<Invoice>();
                String WhereClause = "";
                // Both bounds are sent as yyyy-MM-dd text parameters, not as DateTime values.
                String FromeDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                String ToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand();

                // Despite its name, WhereClause accumulates the whole statement: a derived table A
                // of order lines, left-joined to a derived table B of challan totals.
                WhereClause = " select * from  ";
                WhereClause += "(select OT.*,OM.IM_ID,OM.IM_CustId,OM.IM_InvoiceNo,OM.IM_Date,I.IM_ItemName,OM.IM_LRNo ";
                WhereClause += "  from order_master OM ,order_transaction OT ,items I ";
                WhereClause += " where OT.IT_Id =   OM.IM_id   and OT.IT_ItemId = I.IM_ItemId";

                // The year restriction is added only when the requested range lies entirely inside
                // the company's FromDate..ToDate period. A range that starts before the company's
                // FromDate, or ends after its ToDate, searches every year and relies on the date
                // range alone.
                if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                {
                    WhereClause = WhereClause + " And OM.IM_Year = @CurrentYear ";
                    cmd.Parameters.AddWithValue("@CurrentYear", Convert.ToString(objCmp.CurrentYear));
                }
                // BETWEEN is inclusive at both ends, so orders dated exactly on FromDate or ToDate
                // are included.
                WhereClause = WhereClause + " And   OM.IM_Date BETWEEN (@FromDate) and (@ToDate)  ";
                cmd.Parameters.AddWithValue("@FromDate", FromeDate);
                cmd.Parameters.AddWithValue("@ToDate", ToDate);
                // A CustId of 0 means no customer filter.
                if (ObjInvoiceFilter.CustId != 0)
                {
                    WhereClause = WhereClause + " and   OM.IM_CustId=@CustId";
                    cmd.Parameters.AddWithValue("@CustId", ObjInvoiceFilter.CustId);
                }
                // The clause is skipped only when InvoiceNo renders as an empty string. BETWEEN
                // with the same parameter on both sides acts as an equality test.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    WhereClause = WhereClause + " and   OM.IM_InvoiceNo between  (@InvoiceNo) and (@InvoiceNo)";
                    cmd.Parameters.AddWithValue("@InvoiceNo", ObjInvoiceFilter.InvoiceNo);
                }
                // Matches LR numbers by prefix: an LRNo of "LR1" also matches "LR10" and "LR123".
                // Both null and "" skip the filter.
                if ((ObjInvoiceFilter.LRNo != null) && (ObjInvoiceFilter.LRNo != ""))
                {
                    WhereClause = WhereClause + " and   OM.IM_LRNo like @LRNo";
                    cmd.Parameters.AddWithValue("@LRNo", ObjInvoiceFilter.LRNo + "%");
                }
                // Zero or negative ItemId means no item filter.
                if (ObjInvoiceFilter.ItemId > 0)
                {
                    WhereClause = WhereClause + " and OT.IT_ItemId  =@ItemId";
                    cmd.Parameters.AddWithValue("@ItemId", ObjInvoiceFilter.ItemId);
                }
                // Closes derived table A. Every filter above has been appended inside A, so none
                // of them restrict B.
                WhereClause += "   order by OT.IT_Id,OT.IT_SrNo  ) A Left join ";
                // B totals IT_Pcs per order and item across all challan lines. For example, two
                // challan lines of 4 and 6 pieces for the same order and item give RcvdPcs 10.
                WhereClause += "  (select sum(IT_Pcs) RcvdPcs,IT_OrderId,IT_ItemId,IT_SRNo from challan_transaction group by IT_ItemId,IT_OrderId) B   ";
                // A left join keeps every order line. RcvdPcs comes back NULL for order lines that
                // no challan refers to.
                WhereClause += "  on B.IT_OrderId = A.IM_ID   and A.IT_ItemId = B.IT_ItemId  ";

                cmd.CommandText = WhereClause;
                cmd.Connection = cn;
                MySql.Data.MySqlClient.MySqlDataReader Reader = cmd.ExecuteReader();

                while (Reader.Read())
                {
                    Invoice objInvoice = new Invoice();

                    objInvoice.Id__IM_Id = Convert.ToInt64(Reader["IM_Id"].ToString());
                    // A SQL NULL arrives as DBNull, whose ToString() is empty. The "" test is what
                    // actually skips NULL dates, because the null test is always true for DBNull.
                    if ((Reader["IM_Date"] != null) && (Reader["IM_Date"].ToString() != ""))
                    {
                        objInvoice.Date__IM_Date = Convert.ToDateTime(Reader["IM_Date"].ToString());
                    }
                    objInvoice.InvoiceNumber__IM_InvoiceNo = Reader["IM_InvoiceNo"].ToString();
                    // The LR number from order_master is stored in CustRefNo.
                    objInvoice.CustRefNo__IM_CustRefNo = Reader["IM_LRNo"].ToString();

                    objInvoice.ItemTransaction.Id__IT_Id = Convert.ToInt64(Reader["IT_Id"].ToString());
                    objInvoice.ItemTransaction.SrNo__IT_SrNo = Convert.ToInt32(Reader["IT_SrNo"].ToString());
                    objInvoice.ItemTransaction.ItemId__IT_ItemId = Convert.ToInt32(Reader["IT_ItemId"].ToString());
                    if ((Reader["IM_ItemName"] != null) && (Reader["IM_ItemName"].ToString() != ""))
                    {
                        objInvoice.ItemTransaction.ItemName = Reader["IM_ItemName"].ToString();
                    }
                    objInvoice.ItemTransaction.Pcs__IT_Pcs = Convert.ToDouble(Reader["IT_Pcs"].ToString());
                    objInvoice.ItemTransaction.Packing__IT_Packing = Convert.ToDouble(Reader["IT_Packing"].ToString());
                    objInvoice.ItemTransaction.Cut__IT_Cut = Convert.ToDouble(Reader["IT_Cut"].ToString());
                    objInvoice.ItemTransaction.Mtrs__IT_Mtrs = Convert.ToDouble(Reader["IT_Mtrs"].ToString());
                    objInvoice.ItemTransaction.RateType__IT_RateType = Reader["IT_RateType"].ToString();
                    objInvoice.ItemTransaction.StockQty__IT_StockQty = Convert.ToDouble(Reader["IT_StockQty"].ToString());
                    // This value is overwritten below by RcvdPcs or 0, so the order line's own
                    // IT_InvQty never survives into the result.
                    objInvoice.ItemTransaction.InvQty__IT_InvQty = Convert.ToDouble(Reader["IT_InvQty"].ToString());
                    objInvoice.ItemTransaction.Rate__IT_Rate = Convert.ToDouble(Reader["IT_Rate"].ToString());
                    objInvoice.ItemTransaction.SubTotal__IT_SubTotal = Convert.ToDouble(Reader["IT_SubTotal"].ToString());
                    objInvoice.ItemTransaction.Desc1__IT_Desc1 = Reader["IT_Desc1"].ToString();
                    objInvoice.ItemTransaction.Desc2__IT_Desc2 = Reader["IT_Desc2"].ToString();
                    objInvoice.ItemTransaction.Desc3__IT_Desc3 = Reader["IT_Desc3"].ToString();
                    objInvoice.ItemTransaction.Desc4__IT_Desc4 = Reader["IT_Desc4"].ToString();
                    objInvoice.ItemTransaction.Remark1__IT_Remark1 = Reader["IT_Remark1"].ToString();
                    objInvoice.ItemTransaction.Remark2__IT_Remark2 = Reader["IT_Remark2"].ToString();
                    objInvoice.ItemTransaction.Remark3__IT_Remark3 = Reader["IT_Remark3"].ToString();
                    objInvoice.ItemTransaction.Remark4__IT_Remark4 = Reader["IT_Remark4"].ToString();
                    objInvoice.ItemTransaction.Extra1__IT_Extra1 = Reader["IT_Extra1"].ToString();
                    objInvoice.ItemTransaction.Extra2__IT_Extra2 = Reader["IT_Extra2"].ToString();
                    objInvoice.ItemTransaction.Extra3__IT_Extra3 = Reader["IT_Extra3"].ToString();
                    objInvoice.ItemTransaction.Extra4__IT_Extra4 = Reader["IT_Extra4"].ToString();
                    objInvoice.ItemTransaction.StockRemarks__IT_StockRemarks = Reader["IT_StockRemarks"].ToString();
                    // The reference, challan and order ids are optional: each is set only when its
                    // column is non-NULL.
                    if ((Reader["IT_RefId"] != null) && (Reader["IT_RefId"].ToString() != "")) { objInvoice.ItemTransaction.RefId__IT_refId = Convert.ToInt64(Reader["IT_RefId"].ToString()); }
                    if ((Reader["IT_ChallanId"] != null) && (Reader["IT_ChallanId"].ToString() != "")) { objInvoice.ItemTransaction.ChallanId__IT_ChallanId = Convert.ToInt64(Reader["IT_ChallanId"].ToString()); }
                    if ((Reader["It_OrderId"] != null) && (Reader["IT_OrderId"].ToString() != "")) { objInvoice.ItemTransaction.OrderId__IT_OrderId = Convert.ToInt64(Reader["IT_OrderId"].ToString()); }
                    objInvoice.ItemTransaction.RefType__IT_RefType = Reader["IT_RefType"].ToString();
                    objInvoice.ItemTransaction.Cleared__IT_Cleared = Reader["IT_CLeared"].ToString();
                    objInvoice.ItemTransaction.ManualClear__IT_ManualCLeared = Reader["IT_ManualCLeared"].ToString();
                    objInvoice.ItemTransaction.DiscPer__IT_DisPer = Convert.ToDouble(Reader["IT_DisPer"].ToString());
                    objInvoice.ItemTransaction.VatPer__IT_VatPer = Convert.ToDouble(Reader["IT_VatPer"].ToString());
                    objInvoice.ItemTransaction.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(Reader["IT_AddTaxPer"].ToString());
                    objInvoice.ItemTransaction.DisAmt__IT_DisAmt = Convert.ToDouble(Reader["IT_DisAmt"].ToString());
                    objInvoice.ItemTransaction.VatAmt__IT_VatAmt = Convert.ToDouble(Reader["IT_VatAmt"].ToString());
                    objInvoice.ItemTransaction.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(Reader["IT_AddtaxAmt"].ToString());
                    objInvoice.ItemTransaction.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(Reader["IT_ToatalRare1"].ToString());
                    objInvoice.ItemTransaction.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(Reader["IT_ToatalRare2"].ToString());
                    objInvoice.ItemTransaction.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(Reader["IT_ToatalRare3"].ToString());
                    objInvoice.ItemTransaction.MRP__IT_MRP = Convert.ToDouble(Reader["IT_MRP"].ToString());
                    objInvoice.ItemTransaction.PTS__IT_PTS = Convert.ToDouble(Reader["IT_PTS"].ToString());
                    objInvoice.ItemTransaction.PTR__IT_PTR = Convert.ToDouble(Reader["IT_PTR"].ToString());
                    objInvoice.ItemTransaction.FreeQty__IT_FreeQty = Convert.ToDouble(Reader["IT_FreeQty"].ToString());
                    if ((Reader["IT_MfgDate"].ToString() != "") && (Reader["IT_MfgDate"] != null))
                    {
                        objInvoice.ItemTransaction.MfgDate__IT_MfgDate = Convert.ToDateTime(Reader["IT_MfgDate"].ToString());
                    }
                    // When the left join found no challan lines, RcvdPcs is NULL and InvQty
                    // becomes 0, so callers always see a number here.
                    if ((Reader["RcvdPcs"].ToString() != "") && (Reader["RcvdPcs"] != null))
                    {
                        objInvoice.ItemTransaction.InvQty__IT_InvQty = Convert.ToDouble(Reader["RcvdPcs"].ToString());
                    }
                    else
                    {
                        objInvoice.ItemTransaction.InvQty__IT_InvQty = 0;
                    }

                    InvoiceList.Add(objInvoice);


                }
                // The reader is closed only on the success path.
                Reader.Close();
                return InvoiceList;
            }
            catch (Exception exc)
            {
                // The message carries the class name, the method name, the exception text and its
                // source. It is shown to the user in a MessageBox, which blocks until dismissed,
                // and is then written to the exception log.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : "+exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                // Callers get null rather than an empty list on failure and must check for it
                // before iterating.
                return null;
            }

        }




        /// <summary>
        /// Returns one Invoice per challan_transaction row that passes the filter, paired with the
        /// order_transaction row it points to, if any.
        /// </summary>
        public List<ABM6_Invoice.Defination.Invoice> ReadAll_ChallanAgainOrderChallan(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                // Uses the same shared cn field as the order-side read, replacing whatever
                // connection it held.
                cn = objCmp.ConnectForReader(0);
                List<Invoice> InvoiceList = new List<Invoice>();
                String WhereClause = "";
                String FromeDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                String ToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand();

                // Derived table A renames the challan columns (CorderId, ChallanNo, challanDate,
                // CSrNo, challanItem, CItemId, CPcs, challanID). These aliases keep them apart
                // from the order_transaction columns brought in by B, and the reader loop looks
                // them up by these aliases. This query has no date or year filter, even though
                // FromDate and ToDate are formatted above.
                WhereClause = "   select * from ( ";
                WhereClause += " select   OM.IM_Orderid CorderId,OM.IM_CustId,OM.IM_InvoiceNo ChallanNo,OM.IM_Date challanDate,OT.IT_SrNo CSrNo,I.IM_ItemName challanItem,OT.IT_ItemId CItemId,OT.IT_Pcs CPcs,OT.IT_id challanID  ";
                WhereClause += " from challan_master OM,challan_transaction OT,items I ";
                WhereClause += " where OT.IT_Id =   OM.IM_id   and OT.IT_ItemId = I.IM_ItemId  ";

                if (ObjInvoiceFilter.CustId != 0)
                {
                    WhereClause = WhereClause + " and   OM.IM_CustId=@CustId";
                    cmd.Parameters.AddWithValue("@CustId", ObjInvoiceFilter.CustId);
                }
                // PartyId is compared against the challan master's IM_Orderid column, so a nonzero
                // PartyId restricts the result to challans raised against that order id.
                if (ObjInvoiceFilter.PartyId != 0)
                {
                    WhereClause = WhereClause + " and   OM.IM_Orderid=@PartyId";
                    cmd.Parameters.AddWithValue("@PartyId", ObjInvoiceFilter.PartyId);
                }
                if (ObjInvoiceFilter.ItemId > 0)
                {
                    WhereClause = WhereClause + " and OT.IT_ItemId  = @ItemId";
                    cmd.Parameters.AddWithValue("@ItemId", ObjInvoiceFilter.ItemId);
                }
                // Ordering by challan id and then serial number is applied inside A, before the
                // join.
                WhereClause += "  order by challanID,CSrNo   ) A left join";
                // B exposes the order line's item, id, pieces and both clearance flags. A challan
                // line matches when its item and its order id equal B's IT_ItemId and IT_ID.
                WhereClause += " (select IT_CLeared,IT_ManualCleared ,IT_ItemId,IT_ID,IT_Pcs from  order_transaction ) B on ";
                WhereClause += "  A.CItemId = B.IT_ItemId and A.CorderId =  B.IT_ID ";

                cmd.CommandText = WhereClause;
                cmd.Connection = cn;
                MySql.Data.MySqlClient.MySqlDataReader Reader = cmd.ExecuteReader();

                while (Reader.Read())
                {
                    Invoice objInvoice = new Invoice();

                    // Each challan column is copied only when non-NULL, so missing values leave
                    // the Invoice defaults in place.
                    if (Reader["ChallanNo"] != null && Reader["ChallanNo"].ToString() != "") { objInvoice.ChallanNo__IM_ChallanNo = Reader["ChallanNo"].ToString(); }
                    if (Reader["challanDate"] != null && Reader["challanDate"].ToString() != "") { objInvoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(Reader["challanDate"].ToString()); }
                    if (Reader["challanID"] != null && Reader["challanID"].ToString() != "") { objInvoice.ChallanId__IM_ChallanIds = Reader["challanID"].ToString(); }
                    // The challan line's serial number is stored in Flag, not in SrNo.
                    if (Reader["CSrNo"] != null && Reader["CSrNo"].ToString() != "") { objInvoice.ItemTransaction.Flag__IT_Flag = Int32.Parse(Reader["CSrNo"].ToString()); }
                    // The challan's item id and name go into ItemId1 and ItemName1.
                    if (Reader["CItemId"] != null && Reader["CItemId"].ToString() != "") { objInvoice.ItemTransaction.ItemId1__IT_ItemId1 = Int32.Parse(Reader["CItemId"].ToString()); }
                    if (Reader["challanItem"] != null && Reader["challanItem"].ToString() != "") { objInvoice.ItemTransaction.ItemName1 = Reader["challanItem"].ToString(); }
                    // The pieces on the challan line are stored in PTS.
                    if (Reader["CPcs"] != null && Reader["CPcs"].ToString() != "") { objInvoice.ItemTransaction.PTS__IT_PTS = double.Parse(Reader["CPcs"].ToString()); }
                    if (Reader["CorderId"] != null && Reader["CorderId"].ToString() != "") { objInvoice.OrderId__IM_OrderId = Convert.ToInt64(Reader["CorderId"].ToString()); }
                    // IT_Pcs here can only come from B, because A renamed its own pieces column to
                    // CPcs. InvQty therefore holds the ordered pieces, or 0 when no order line
                    // matched.
                    if (Reader["IT_Pcs"] != null && Reader["IT_Pcs"].ToString() != "")
                    {
                        objInvoice.ItemTransaction.InvQty__IT_InvQty = Convert.ToDouble(Reader["IT_Pcs"].ToString());
                    }
                    else
                    {
                        objInvoice.ItemTransaction.InvQty__IT_InvQty = 0;
                    }
                    // Without a matching order line, both clearance flags default to "F".
                    if (Reader["IT_Cleared"] != null && Reader["IT_Cleared"].ToString() != "")
                    {
                        objInvoice.ItemTransaction.Cleared__IT_Cleared = Reader["IT_Cleared"].ToString();
                    }
                    else
                    {
                        objInvoice.ItemTransaction.Cleared__IT_Cleared = "F";
                    }
                    if (Reader["IT_ManualCLeared"] != null && Reader["IT_ManualCLeared"].ToString() != "")
                    {
                        objInvoice.ItemTransaction.ManualClear__IT_ManualCLeared = Reader["IT_ManualCLeared"].ToString();
                    }
                    else
                    {
                        objInvoice.ItemTransaction.ManualClear__IT_ManualCLeared = "F";
                    }

                    InvoiceList.Add(objInvoice);


                }
                // As in the order-side read, the reader is closed only when the loop completes
                // without an exception.
                Reader.Close();
                return InvoiceList;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                // A failed read returns null after the message has been shown and logged.
                return null;
            }

        }





    }
}
