/*
 * Reads and updates order data in a MySQL database: the open lines of one or more orders with the
 * quantity still left after invoicing, an item's pending piece total, one order's status note, and
 * the lines of a single order appended to an Order object. Each method opens its connection
 * through objCmp.ConnectForReader into the shared cn field, runs one main command, and copies
 * reader columns by name onto OrderTransaction fields. All four methods catch any exception, build
 * the same LogMessage text, show it in a message box and write it to oGlobal.objLog, then return
 * null, 0 or nothing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Item;
using IxveRix.Defination;
using LorraTor;
using ABM6_Account;
using IxveRix;
using ABM6_Voucher;
using MySql.Data.MySqlClient;

namespace IxveRix.DataLayer
{
    public partial class OrderDL
    {
        /// <summary>
        /// Returns the uncleared lines of the orders whose ids are listed in Id, separated by
        /// commas, with Pcs reduced by the pieces already invoiced against each line, or null if
        /// anything throws.
        /// </summary>
        public List<OrderTransaction> Read_Transaction_Data_ForInvoice_Common(string Id)
        {
            
            try
            {
                cn = objCmp.ConnectForReader(0);
               

                string sSqlCmd;
                List<OrderTransaction> ItemList = new List<OrderTransaction>();

                // An Id such as "12, '15'" splits into "12" and " '15'", and the binding loop
                // below trims spaces and then single quotes, so plain and quoted lists both work;
                // an empty Id still gives one element, an empty string.
                string[] IdList = Id.Split(',');
                string sIdParams = "";
                // Builds one placeholder per id, so three ids give "@Id0,@Id1,@Id2"; the values
                // are bound as parameters instead of being pasted into the IN list, and this
                // loop's count must match the binding loop below.
                for (int i = 0; i < IdList.Length; i++)
                {
                    sIdParams += (i == 0 ? "" : ",") + "@Id" + i;
                }

                // Lines come from the order ids in Id, skip lines whose IT_Cleared is 'T', and
                // need a matching item and group row, so a line whose item or group is missing
                // from items is silently dropped. The rows are sorted by item name and serial
                // number after the left join.
                sSqlCmd = "select * from ( Select IT.*,I.IM_ItemName ItemName,G.IM_ItemName GroupName, G.IM_ItemId GrpNo  from order_transaction IT, items I  ,items G";
                sSqlCmd = sSqlCmd + "  WHERE I.IM_ItemId = IT.IT_ItemId and I.IM_GrpNo = G.IM_ItemId and IT.IT_Id in (" + sIdParams + ") and IT_Cleared != 'T'   order by I.IM_ItemName,IT.IT_SrNo";
                sSqlCmd += " )A   left join ";
                // B totals invoiced pieces per order id, item and serial number across all
                // invoices, so a line invoiced twice, for 3 and then 2 pieces, gets InvoiceQty 5.
                sSqlCmd += "  (select IT_ID,IT_SRno,IT_ItemId,IT_orderId,sum(IT_Pcs) InvoiceQty from invoice_transaction  group By IT_orderId,IT_ItemId,IT_SRno) B ON ";
                // Invoice rows point back to their order through IT_orderId, and the serial number
                // and item must also match, so an order line that was never invoiced gets a NULL
                // InvoiceQty from the left join.
                sSqlCmd += "  A.IT_ID = B.IT_orderId and A.IT_SRNo = B.IT_SRNo and A.IT_ItemId = B.IT_ItemId  ";
                // The ordering is repeated on the outer query because a derived table's order is
                // not kept through the join.
                sSqlCmd += " order by A.ItemName, A.IT_SrNo";

                MySqlCommand cmd = new MySqlCommand(sSqlCmd, cn);
                for (int i = 0; i < IdList.Length; i++)
                {
                    cmd.Parameters.AddWithValue("@Id" + i, IdList[i].Trim().Trim('\''));
                }
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read() == true)
                {
                    OrderTransaction objTransaction = new OrderTransaction();
                    objTransaction.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                    objTransaction.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());
                    objTransaction.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    objTransaction.ItemName = dr["ItemName"].ToString();
                    objTransaction.GrpName = dr["GroupName"].ToString();
                    objTransaction.GrpNo = Int64.Parse(dr["GrpNo"].ToString());

                    double pcs = 0;

                    pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());

                    // With no invoice rows, InvoiceQty is DBNull, whose ToString is empty, so
                    // RcvdQty keeps the object's default and the subtraction below uses that
                    // default.
                    if (dr["InvoiceQty"] != null && dr["InvoiceQty"].ToString() != "")
                    {
                        objTransaction.RcvdQty = Convert.ToDouble(dr["InvoiceQty"].ToString());
                    }

                    // Pcs becomes the quantity still to invoice: 10 ordered and 4 invoiced gives
                    // RcvdQty 4 and Pcs 6. It goes negative if more was invoiced than ordered.
                    objTransaction.Pcs__IT_Pcs = pcs - objTransaction.RcvdQty;
                    
                    

                    objTransaction.Packing__IT_Packing = Convert.ToDouble(dr["IT_Packing"].ToString());

                    objTransaction.Cut__IT_Cut = Convert.ToDouble(dr["IT_Cut"].ToString());
                    objTransaction.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());

                    objTransaction.RateType__IT_RateType = dr["IT_RateType"].ToString();

                    
                    objTransaction.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());
                    objTransaction.InvQty__IT_InvQty = Convert.ToDouble(dr["IT_InvQty"].ToString());
                    objTransaction.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    objTransaction.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    objTransaction.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                    objTransaction.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    objTransaction.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    objTransaction.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();
                    objTransaction.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    objTransaction.Remark2__IT_Remark2 = dr["IT_Remark2"].ToString();
                    objTransaction.Remark3__IT_Remark3 = dr["IT_Remark3"].ToString();
                    objTransaction.Remark4__IT_Remark4 = dr["IT_Remark4"].ToString();
                    objTransaction.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                    objTransaction.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                    objTransaction.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
                    objTransaction.Extra4__IT_Extra4 = dr["IT_Extra4"].ToString();

                    objTransaction.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();

                    // The reference, challan and order ids are optional, and each is set only when
                    // its column holds a value, so a missing one keeps the object's default.
                    if (dr["IT_RefId"] != null && dr["IT_RefId"].ToString() != "")
                    {
                        objTransaction.RefId__IT_refId = Convert.ToInt64(dr["IT_RefId"].ToString());
                    }
                    if (dr["IT_ChallanId"] != null && dr["IT_ChallanId"].ToString() != "")
                    {
                        objTransaction.ChallanId__IT_ChallanId = Convert.ToInt64(dr["IT_ChallanId"].ToString());
                    }
                    if (dr["It_OrderId"] != null && dr["IT_OrderId"].ToString() != "")
                    {
                        objTransaction.OrderId__IT_OrderId = Convert.ToInt64(dr["IT_OrderId"].ToString());
                    }
                    objTransaction.RefType__IT_RefType = dr["IT_RefType"].ToString();
                    objTransaction.Cleared__IT_Cleared = dr["IT_CLeared"].ToString();
                    objTransaction.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString();

                    objTransaction.DisPer__IT_DisPer = Convert.ToDouble(dr["IT_DisPer"].ToString());
                    objTransaction.VatPer__IT_VatPer = Convert.ToDouble(dr["IT_VatPer"].ToString());
                    objTransaction.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(dr["IT_AddTaxPer"].ToString());

                    objTransaction.DisAmt__IT_DisAmt = Convert.ToDouble(dr["IT_DisAmt"].ToString());
                    objTransaction.VatAmt__IT_VatAmt = Convert.ToDouble(dr["IT_VatAmt"].ToString());
                    objTransaction.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(dr["IT_AddtaxAmt"].ToString());
                    objTransaction.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(dr["IT_ToatalRare1"].ToString());
                    objTransaction.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(dr["IT_ToatalRare2"].ToString());
                    objTransaction.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(dr["IT_ToatalRare3"].ToString());
                    objTransaction.MRP__IT_MRP = Convert.ToDouble(dr["IT_MRP"].ToString());
                    objTransaction.PTS__IT_PTS = Convert.ToDouble(dr["IT_PTS"].ToString());
                    objTransaction.PTR__IT_PTR = Convert.ToDouble(dr["IT_PTR"].ToString());
                    objTransaction.FreeQty__IT_FreeQty = Convert.ToDouble(dr["IT_FreeQty"].ToString());
                    // The manufacturing date is set only when present; otherwise MfgDate keeps its
                    // default.
                    if ((dr["IT_MfgDate"].ToString() != "") && (dr["IT_MfgDate"] != null))
                    {
                        objTransaction.MfgDate__IT_MfgDate = Convert.ToDateTime(dr["IT_MfgDate"].ToString());
                    }
                    objTransaction.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                    objTransaction.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    objTransaction.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    objTransaction.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();



                    
                    ItemList.Add(objTransaction);
                }

                // Only the reader is closed here; this method does not close cn.
                dr.Close();

                return ItemList;
            }
            catch (Exception ex)
            {
                // The message holds the runtime class name, the method name, the exception text
                // and its source. Because null is returned after the message is shown and logged,
                // callers must handle a null list.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Totals the pieces of every uncleared order line for ItemId across all orders, with no
        /// invoiced quantity subtracted; returns 0 when no line matches or on error.
        /// </summary>
        public double GetPendingPcs(int ItemId)
        {
            try
            {
                double Pcs = 0;
                cn = objCmp.ConnectForReader(0);
                // SUM over no matching rows still returns one row, with a NULL PendingPcs, which
                // the check below leaves as 0.
                string sSqlCmd = "Select sum(IT_Pcs) PendingPcs  from order_transaction where IT_ItemId = " + ItemId + " and IT_Cleared != 'T'";
                MySqlCommand cmd = new MySqlCommand(sSqlCmd, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read() == true)
                {
                    // An aggregate without GROUP BY yields a single row, so this loop assigns Pcs
                    // at most once.
                    if (dr["PendingPcs"] != null && dr["PendingPcs"].ToString() != "")
                    {
                        Pcs = double.Parse(dr["PendingPcs"].ToString());
                    }



                }
                dr.Close();


                return Pcs;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }


        /// <summary>
        /// Writes Flag into IM_Note3 of the order_master row whose IM_Id equals Id. It returns Id
        /// whether or not a row matched, and returns 0 after an error. Flag is bound as a
        /// parameter, while Id is written straight into the text as a number.
        /// </summary>
        public long UPdate_OrderStatus(long Id, string Flag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                string sSqlCmd = " update order_master  Set ";
                sSqlCmd = sSqlCmd + " IM_Note3 = @Flag  ";

                sSqlCmd = sSqlCmd + " where IM_Id=" + Id + " ";
                MySqlCommand cmdItem = new MySqlCommand(sSqlCmd, cn);
                cmdItem.Parameters.AddWithValue("@Flag", Flag);
                cmdItem.ExecuteNonQuery();
                return Id;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
     
        /// <summary>
        /// Appends the lines of order Id to ObjInvoice.InvoiceItemDetail in serial-number order;
        /// that list must already exist. Entries already in the list are kept, so calling this
        /// twice adds the same lines twice.
        /// </summary>
        public void Read_Transaction_Data_Order(ref IxveRix.Defination.Order ObjInvoice, long Id)
        {
            // Declared outside the try so the catch can close a reader that a failure left open.
            MySqlDataReader dr = null;

            try
            {
                cn = objCmp.ConnectForReader(1);
                string sSqlCmd = "";
                sSqlCmd = " ";
                // This is an inner join with items, so a line whose item is missing is left out.
                // There is no IT_Cleared filter here, so cleared lines are included as well.
                sSqlCmd += " Select IT.*,I.IM_ItemName MyItemName from order_transaction IT, items I where ";
                sSqlCmd += " IT.IT_Id=" + Id + " and IT.IT_ItemId=I.IM_ItemId order by IT.IT_SrNo";
                MySqlCommand cmd = new MySqlCommand(sSqlCmd, cn);
                dr = cmd.ExecuteReader();
                while (dr.Read() == true)
                {
                    OrderTransaction objTransaction = new OrderTransaction();
                    objTransaction.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                    objTransaction.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());
                    objTransaction.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    objTransaction.ItemName = dr["MyItemName"].ToString();

                    // Unlike the invoice reader above, Pcs here is the full ordered quantity with
                    // nothing subtracted.
                    objTransaction.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    
                    objTransaction.DisAmt__IT_DisAmt = Convert.ToDouble(dr["IT_DisAmt"].ToString());
                    objTransaction.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(dr["IT_AddtaxAmt"].ToString());
                    objTransaction.VatAmt__IT_VatAmt = Convert.ToDouble(dr["IT_VatAmt"].ToString());
                    objTransaction.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(dr["IT_ToatalRare1"].ToString());

                    objTransaction.Cut__IT_Cut = Convert.ToDouble(dr["IT_Cut"].ToString());
                    objTransaction.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());

                    objTransaction.RateType__IT_RateType = dr["IT_RateType"].ToString();


                    objTransaction.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());

                    objTransaction.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    objTransaction.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    objTransaction.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                    objTransaction.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    objTransaction.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    objTransaction.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();
                    objTransaction.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    objTransaction.Remark2__IT_Remark2 = dr["IT_Remark2"].ToString();
                    objTransaction.Remark3__IT_Remark3 = dr["IT_Remark3"].ToString();
                    objTransaction.Remark4__IT_Remark4 = dr["IT_Remark4"].ToString();
                    objTransaction.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                    objTransaction.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                    objTransaction.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();

                    objTransaction.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();
                    
                    // IT_RefId may be NULL, and it is assigned only when present, so a missing
                    // one keeps the object's default.
                    if (dr["IT_RefId"] != null && dr["IT_RefId"].ToString() != "")
                    {
                        objTransaction.RefId__IT_refId = Convert.ToDouble(dr["IT_RefId"].ToString());
                    }
                    objTransaction.RefType__IT_RefType = dr["IT_RefType"].ToString();

                    objTransaction.Cleared__IT_Cleared = dr["IT_CLeared"].ToString();
                    objTransaction.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString();

                    // IT_Flag is parsed as an int only when it holds a value, so an empty flag
                    // keeps the object's default.
                    if ((dr["IT_Flag"].ToString() != "") && (dr["IT_Flag"] != null))
                    {
                        objTransaction.Flag__IT_Flag = int.Parse(dr["IT_Flag"].ToString());
                    }

                    // The manufacturing date is parsed only when present; DateTime.Parse uses the
                    // current culture to read the text form.
                    if ((dr["IT_MfgDate"].ToString() != "") && (dr["IT_MfgDate"] != null))
                    {
                        objTransaction.MfgDate__IT_MfgDate = DateTime.Parse(dr["IT_MfgDate"].ToString());
                    }


                    // Replaces the IT_StockQty value read above with GetOpeningStockSummary's
                    // result for the item, so callers see that result rather than the stored
                    // column.
                    objTransaction.StockQty__IT_StockQty = GetOpeningStockSummary(objTransaction.ItemId__IT_ItemId);


                    // Each line is added as soon as it is mapped, so if a later row throws, the
                    // lines already added stay in the caller's list.
                    ObjInvoice.InvoiceItemDetail.Add(objTransaction);
                }
                dr.Close();



            }
            catch (Exception ex)
            {
                // Closes a reader left open by an exception. The method returns nothing, so a
                // caller learns of the failure only through the message box and the log.
                if (dr != null && !dr.IsClosed)
                {
                    dr.Close();
                }
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
