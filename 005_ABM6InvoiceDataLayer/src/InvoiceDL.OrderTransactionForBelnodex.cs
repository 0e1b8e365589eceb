/*
 * Reads order lines for building an invoice against an order, and applies a per-challan update for
 * a list of challan ids. The id-list method splits a comma-separated string into numbers and
 * passes each one, in order, to the single-id overload. The two reader methods build one MySQL
 * query around an order's order_transaction lines joined to item names. To that they join summed
 * invoice_transaction and challan_transaction quantities per serial number and item, plus an HSN
 * code. They map each row into an InvoiceTransaction, derive the quantity fields, filter the rows
 * and return them. All three methods share the class fields cn, objCmp, LogMessage and oGlobal,
 * and report any exception through a message box and the exception log instead of rethrowing it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ABM6_Invoice.Defination;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Reflection;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Takes a comma-separated string of challan ids, such as "12,15,20", and calls the (long,
        /// long) overload once for each id, in the order given. Duplicate ids are not removed, so
        /// each one is passed as many times as it appears.
        /// </summary>
        public void UpdateChallanFlagForLornelio(long OrderId, string challanId)
        {
            try
            {
                List<Int64> ChallanId = new List<long>();
                int i = 0;
                // A comma is appended so every token, the last included, ends in a comma. Each
                // pass cuts the text before the first comma and removes that token with its comma:
                // "12,15" becomes "12,15," then "15," then "" and the loop stops.
                string tmp1 = challanId + ",";
                while (tmp1.Length > 0)
                {
                    int position = tmp1.IndexOf(",");
                    string tmp1str = tmp1.Substring(0,position);
                    tmp1 = tmp1.Remove(0,tmp1str.Length+1);
                    // An empty token, from an empty input, a leading or trailing comma or ",," in
                    // the middle, makes Int64.Parse throw a FormatException. Text that is not a
                    // number throws too. Either way control goes to the catch block.
                    Int64 num = Int64.Parse(tmp1str);
                    ChallanId.Add(num);
                    i++;
                }
                // Updates start only after the whole string has parsed, so a bad token means none
                // of the ids is passed on. An exception from one overload call stops the remaining
                // calls, but calls already made are not undone.
                for (int j = 0; j < ChallanId.Count; j++)
                {
                    UpdateChallanFlagForLornelio(OrderId, ChallanId[j]);
                }
            }
            catch (Exception ErrMsg)
            {
                // The log text joins the class name, this method's name, the exception message and
                // its source. It is shown to the user and then written to the exception log, and
                // the method returns normally.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ErrMsg.Message + " Source : " + ErrMsg.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// Returns the lines of order Id that still have quantity left to invoice, or null if
        /// anything throws. For each line, Pcs holds the ordered quantity and Mtrs holds what is
        /// already covered by direct invoices plus challans. PTR holds the difference between the
        /// two.
        /// </summary>
        public List<InvoiceTransaction> Read_OrderTransactionForBelnodex(Int64 Id)
        {
            MySqlDataReader dr = null;
            try
            {

                List<InvoiceTransaction> objDBO = new List<InvoiceTransaction>();
                cn = objCmp.ConnectForReader(0L);
                string SQL = "";
                // OT1 holds the order's lines with item names. Because the test is
                // IT_ManualCleared != 'T', lines where that column is NULL are excluded along with
                // the 'T' lines. IT sums quantities of invoice rows with IT_Challanid = 0 for each
                // serial number and item, and HM supplies the HSN code for IT_HSNId. CT sums
                // challan quantities in the same way. CT.it_flag = 0 is placed in the ON clause,
                // so a line with only flagged challan rows is kept but gets a NULL ChallanQty.
                SQL = "   select * from (" +
                        "SELECT OT.*,I.IM_ItemName ItemName FROM" +
                        "      order_transaction OT , items I where OT.IT_ItemId = I.IM_ItemId " +
                        " and OT.IT_ID = " + Id + " and OT.IT_ManualCleared != 'T')OT1" +
                        "    LEFT JOIN" +
                        "   (SELECT IT_ID, IT_OrderId ,IT_SRNO,SUM(IT_PCS) InvQty,IT_HSNId FROM invoice_transaction where It_OrderId = " + Id + " and IT_Challanid =0" +
                        "    group by IT_SRNO,IT_ItemId )IT on OT1.IT_ID = IT.IT_OrderId " +
                        " and OT1.IT_SRNO = IT.IT_SRNO " +
                        "  left join (select HM_Id,HM_HSNCode HSNCode from g_hsn_master ) HM on HM.HM_Id = IT.IT_HSNId " +
                        "  LEFT JOIN " +
                        "(SELECT SUM(IT_PCS) ChallanQty,it_flag ,IT_OrderID,IT_ID CTID, IT_CHALLANID CTCHALLANID ,IT_SRNO,IT_CLEARED from challan_transaction where IT_OrderId" +
                   " = " + Id + "  group by IT_SRNO,IT_ItemId) CT" +
                   "   ON OT1.IT_ID = CT.IT_OrderID " +
                   " and OT1.IT_SRNO = CT.IT_SRNO and CT.it_flag =0";

                MySqlCommand Cmd = new MySqlCommand(SQL, cn);
                dr = Cmd.ExecuteReader();
                while (dr.Read())
                {
                    double AllInvQty = 0,
                        InvQty = 0,
                        ChallanQty = 0,
                        BalQty = 0;
                    InvoiceTransaction objDAO = new InvoiceTransaction();
                    // A database NULL arrives as DBNull, whose ToString() is empty, so the
                    // empty-string test is what skips NULL columns and leaves the property at its
                    // default.
                    if (dr["It_Id"] != null && dr["It_Id"].ToString() != "")
                    {
                        objDAO.Id__IT_Id = Convert.ToInt64(dr["It_Id"].ToString());
                    }
                    if (dr["IT_ItemId"] != null && dr["IT_ItemId"].ToString() != "")
                    {
                        objDAO.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    }
                    objDAO.ItemName = dr["ItemName"].ToString();
                    if (dr["IT_Rate"] != null && dr["IT_Rate"].ToString() != "")
                    {
                        objDAO.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    }
                    if (dr["IT_SubTotal"] != null && dr["IT_SubTotal"].ToString() != "")
                    {
                        objDAO.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    }
                    
                    objDAO.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    objDAO.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    objDAO.SrNo__IT_SrNo = int.Parse( dr["IT_SRNo"].ToString());
                    objDAO.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    objDAO.Remark3__IT_Remark3 = dr["IT_Remark3"].ToString();
                    
                    if (dr["InvQty"] != null && dr["InvQty"].ToString() != "")
                    {
                        InvQty = Convert.ToDouble(dr["InvQty"].ToString());
                    }
                    if (dr["ChallanQty"] != null && dr["ChallanQty"].ToString() != "")
                    {
                        ChallanQty = Convert.ToDouble(dr["ChallanQty"].ToString());
                    }
                    // Example: ordered 100, invoiced 30, challaned 20 gives BalQty 50. When both
                    // sums are NULL or zero, BalQty is 0 and Mtrs keeps the value the
                    // InvoiceTransaction constructor gave it.
                    BalQty = InvQty + ChallanQty;
                    if (BalQty != 0)
                    {
                        objDAO.Mtrs__IT_Mtrs = BalQty;
                    }
                    if (dr["IT_Pcs"] != null && dr["IT_Pcs"].ToString() != "")
                    {
                        AllInvQty = Convert.ToDouble(dr["IT_Pcs"].ToString());
                        objDAO.Pcs__IT_Pcs = AllInvQty;
                    }

                    // With the numbers above, PTR is 100 - 50 = 50. It is computed from BalQty and
                    // not from Mtrs, so it equals the ordered quantity when nothing has been
                    // covered yet.
                    objDAO.PTR__IT_PTR = AllInvQty - BalQty;
                                     
                    objDAO.Total1__IT_Total1 = Convert.ToDouble(dr["IT_Total1"].ToString());
                    objDAO.DiscPer__IT_DisPer = Convert.ToDouble(dr["IT_DisPer"].ToString());
                    objDAO.DisAmt__IT_DisAmt = Convert.ToDouble(dr["IT_DisAmt"].ToString());
                    objDAO.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dr["IT_TaxablAmt"].ToString());
                    objDAO.CGSTPer__IT_CGSTPer = Convert.ToDouble(dr["IT_CGSTPer"].ToString());
                    objDAO.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dr["IT_CGSTAmt"].ToString());
                    objDAO.SGSTPer__IT_SGSTPer = Convert.ToDouble(dr["IT_SGSTPer"].ToString());
                    objDAO.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dr["IT_SGSTAmt"].ToString());
                    objDAO.IGSTPer__IT_IGSTPer = Convert.ToDouble(dr["IT_IGSTPer"].ToString());
                    objDAO.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dr["IT_IGSTAmt"].ToString());
                    objDAO.TotalGST__IT_TotalGST = Convert.ToDouble(dr["IT_TotalGST"].ToString());
                    if (dr["IT_GSTPer"] != null && dr["IT_GSTPer"].ToString() != "")
                    {
                        objDAO.GSTPer__IT_GSTPer = Convert.ToDouble(dr["IT_GSTPer"].ToString());
                    }
                    if (dr["IT_CessPer"] != null && dr["IT_CessPer"].ToString() != "")
                    {
                        objDAO.CessPer__IT_CessPer = Convert.ToDouble(dr["IT_CessPer"].ToString());
                    }
                    if (dr["IT_CessAmt"] != null && dr["IT_CessAmt"].ToString() != "")
                    {
                        objDAO.CessAmt__IT_CessAmt = Convert.ToDouble(dr["IT_CessAmt"].ToString());
                    }
                    if (dr["IT_HSNId"] != null && dr["IT_HSNId"].ToString() != "")
                    {
                        objDAO.HSNId__IT_HSNId = long.Parse(dr["IT_HSNId"].ToString());
                    }
                    else
                    {
                        objDAO.HSNId__IT_HSNId = 0;
                    }
                    if (dr["HSNCode"] != null && dr["HSNCode"].ToString() != "")
                    {
                        objDAO.HSNCode = dr["HSNCode"].ToString();
                    }
                    else
                    {
                        objDAO.HSNCode = "";
                    }
                    objDAO.Extra2__IT_Extra2 = "0";
                    // A line is kept only when its covered quantity does not exceed the ordered
                    // quantity and is not exactly equal to it. The one exception is an ordered
                    // quantity of 0. Example: ordered 100 and covered 100 is dropped, covered 50
                    // is kept, covered 120 is dropped.
                    if (objDAO.Mtrs__IT_Mtrs <= objDAO.Pcs__IT_Pcs)
                    {
                        if (objDAO.Mtrs__IT_Mtrs != objDAO.Pcs__IT_Pcs || objDAO.Pcs__IT_Pcs == 0)
                        {
                            objDBO.Add(objDAO);
                        }
                    }
                }
                dr.Close();
                
                return objDBO;
            }
            catch (Exception ErrMsg)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ErrMsg.Message + " Source : " + ErrMsg.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                if (dr != null && !dr.IsClosed)
                {
                    dr.Close();
                }
                // On failure the caller gets null rather than an empty list, so callers must test
                // for null before using the result.
                return null;
            }
        }

        /// <summary>
        /// Reads order Id's lines for editing the invoice EditId. Unlike the read above, it has no
        /// IT_ManualCleared filter on the order lines. Rows are returned only for lines that the
        /// invoice EditId actually contains. Returns null if anything throws.
        /// </summary>
        public List<InvoiceTransaction> Read_OrderTransactionForBelnodexEdit(Int64 Id, long EditId)
        {
            MySqlDataReader dr = null;
            try
            {

                List<InvoiceTransaction> objDBO = new List<InvoiceTransaction>();
                cn = objCmp.ConnectForReader(0L);
                string SQL = "";
                // Here the IT subquery joins g_hsn_master with an inner join, so invoice rows
                // whose IT_HSNId has no master row add nothing to InvQty or InvId. IT also returns
                // the invoice's it_extra1 as InvManualCleared.
                SQL = "   select * from (" +
                        "SELECT OT.*,I.IM_ItemName ItemName FROM" +
                        "      order_transaction OT , items I where OT.IT_ItemId = I.IM_ItemId " +
                        " and OT.IT_ID = " + Id + ")OT1" +
                        " LEFT JOIN" +
                        "      (SELECT IT_ID InvId, IT_OrderId ,IT_SRNO,SUM(IT_PCS) InvQty,it_extra1 InvManualCleared," +
                        "HM.HM_HsnCode HSNCode " +
                        "  FROM invoice_transaction IT,g_hsn_master HM where It_OrderId = " + Id +
                        " and HM.HM_Id = IT.IT_HSNId and IT_Challanid =0 ";
                // When EditId is positive, IT covers only the invoice rows whose IT_ID is EditId.
                // InvQty is then the quantity of the edited invoice for each serial number and
                // item.
                if (EditId > 0)
                { 
                    SQL = SQL + "AND IT_ID = " + EditId + " ";
                }

                SQL = SQL + "   group by IT_SRNO,IT_ItemId )IT on OT1.IT_ID = IT.IT_OrderId " +
                        " and OT1.IT_SRNO = IT.IT_SRNO " +
                        "   LEFT JOIN " +
                        "(SELECT SUM(IT_PCS) ChallanQty ,IT_OrderID,IT_ID CTID, IT_CHALLANID CTCHALLANID ,IT_SRNO,IT_CLEARED , group_concat(it_extra1) chnManualClear " +
                        " from challan_transaction where IT_OrderId" +
                   " = " + Id + " ";
                // CT has no it_flag condition, unlike the read above. It also returns every
                // matching challan row's it_extra1 as the comma-joined chnManualClear.
                SQL = SQL + " group by IT_SRNO,IT_ItemId) CT" +
                   "   ON OT1.IT_ID = CT.IT_OrderID " +
                   " and OT1.IT_SRNO = CT.IT_SRNO ";
                // IT1 sums the order's other direct invoices, meaning rows with it_challanid = 0
                // and IT_FLAG = 0 and IT_EXTRA2 = 0. When EditId is positive, the edited invoice
                // is left out. IT1 is matched on serial number and item id.
                SQL = SQL + " LEFT JOIN " +
                        " (SELECT IT_ID , IT_OrderId ,IT_SRNO,SUM(IT_PCS) AllInvQty ,IT_ItemId " +
                        "   FROM invoice_transaction where It_OrderId = " + Id + " " +
                        " and it_challanid = 0 ";
                if (EditId > 0)
                {
                    SQL = SQL + "AND IT_ID != " + EditId + " ";
                }
                SQL = SQL + "  AND IT_FLAG = 0 AND IT_EXTRA2 = 0" +
                        "    group by IT_SRNO,IT_ItemId )IT1 on OT1.IT_ID = IT1.IT_OrderId " +
                        " and OT1.IT_SRNO = IT1.IT_SRNO " +
                        " and OT1.IT_ItemId = IT1.IT_ItemId  ";

                MySqlCommand Cmd = new MySqlCommand(SQL, cn);
                dr = Cmd.ExecuteReader();
                while (dr.Read())
                {
                    double AllInvQty = 0,
                        InvQty = 0,
                        ChallanQty = 0,
                        TotalQty = 0;
                    Int64 InvId = 0;
                    InvoiceTransaction objDAO = new InvoiceTransaction();
                    if (dr["It_Id"] != null && dr["It_Id"].ToString() != "")
                    {
                        objDAO.Id__IT_Id = Convert.ToInt64(dr["It_Id"].ToString());
                    }
                    if (dr["IT_ItemId"] != null && dr["IT_ItemId"].ToString() != "")
                    {
                        objDAO.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    }
                    objDAO.ItemName = dr["ItemName"].ToString();

                    if (dr["IT_Rate"] != null && dr["IT_Rate"].ToString() != "")
                    {
                        objDAO.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    }
                    if (dr["IT_SubTotal"] != null && dr["IT_SubTotal"].ToString() != "")
                    {
                        objDAO.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    }
                    
                    objDAO.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    objDAO.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    objDAO.SrNo__IT_SrNo = int.Parse( dr["IT_SRNo"].ToString());
                    objDAO.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    objDAO.Remark3__IT_Remark3 = dr["IT_Remark3"].ToString();
                    
                    if (dr["InvQty"] != null && dr["InvQty"].ToString() != "")
                    {
                        InvQty = Convert.ToDouble(dr["InvQty"].ToString());
                    }

                    if (dr["IT_Pcs"] != null && dr["IT_Pcs"].ToString() != "")
                    {
                        AllInvQty = Convert.ToDouble(dr["IT_Pcs"].ToString());
                        
                        objDAO.Pcs__IT_Pcs = AllInvQty;
                    }
                    if (dr["AllInvQty"] != null && dr["AllInvQty"].ToString() != "")
                    {
                        TotalQty = Convert.ToDouble(dr["AllInvQty"].ToString());
                    }
                    // SaveFlag is read from the newly built object, so the branch depends on its
                    // constructor default. Example: ordered 100, this invoice 30, other invoices
                    // 20, challans 10. The "New" branch gives Mtrs 70. The other branch gives Mtrs
                    // 10 + 20 = 30 and PTR 30, the quantity that is already on the edited invoice.
                    if (objDAO.SaveFlag == "New")
                    {
                        ChallanQty = AllInvQty - InvQty;
                        objDAO.Mtrs__IT_Mtrs = ChallanQty;
                    }
                    else
                    {
                        if (dr["ChallanQty"] != null && dr["ChallanQty"].ToString() != "")
                        {
                            ChallanQty = Convert.ToDouble(dr["ChallanQty"].ToString());
                        }
                        objDAO.Mtrs__IT_Mtrs = ChallanQty + TotalQty;

                        objDAO.PTR__IT_PTR = InvQty;
                    }
                    if(dr["IT_Flag"] != null && dr["IT_Flag"].ToString() !="")
                    {
                        objDAO.Flag__IT_Flag= Convert.ToInt16(dr["IT_Flag"].ToString());
                    }

                    objDAO.Extra2__IT_Extra2 = "0";
                    // IT_ManualCLeared comes from the order line through OT.*. Extra1 receives the
                    // edited invoice's it_extra1. ChnManualClear is set to "" when no challan row
                    // matched.
                    objDAO.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString();
                    objDAO.Extra1__IT_Extra1 = dr["InvManualCleared"].ToString();
                    if (dr["chnManualClear"] != null && dr["chnManualClear"].ToString() != "")
                    {
                        objDAO.ChnManualClear = dr["chnManualClear"].ToString();
                    }
                    else
                    {
                        objDAO.ChnManualClear = "";
                    }
                    if (dr["InvId"] != null && dr["InvId"].ToString() != "")
                    {
                        InvId = long.Parse( dr["InvId"].ToString());
                    }

                    objDAO.Total1__IT_Total1 = Convert.ToDouble(dr["IT_Total1"].ToString());
                    objDAO.DiscPer__IT_DisPer = Convert.ToDouble(dr["IT_DisPer"].ToString());
                    objDAO.DisAmt__IT_DisAmt = Convert.ToDouble(dr["IT_DisAmt"].ToString());
                    objDAO.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dr["IT_TaxablAmt"].ToString());
                    objDAO.CGSTPer__IT_CGSTPer = Convert.ToDouble(dr["IT_CGSTPer"].ToString());
                    objDAO.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dr["IT_CGSTAmt"].ToString());
                    objDAO.SGSTPer__IT_SGSTPer = Convert.ToDouble(dr["IT_SGSTPer"].ToString());
                    objDAO.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dr["IT_SGSTAmt"].ToString());
                    objDAO.IGSTPer__IT_IGSTPer = Convert.ToDouble(dr["IT_IGSTPer"].ToString());
                    objDAO.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dr["IT_IGSTAmt"].ToString());
                    objDAO.TotalGST__IT_TotalGST = Convert.ToDouble(dr["IT_TotalGST"].ToString());
                    if (dr["IT_GSTPer"] != null && dr["IT_GSTPer"].ToString() != "")
                    {
                        objDAO.GSTPer__IT_GSTPer = Convert.ToDouble(dr["IT_GSTPer"].ToString());
                    }
                    if (dr["IT_CessPer"] != null && dr["IT_CessPer"].ToString() != "")
                    {
                        objDAO.CessPer__IT_CessPer = Convert.ToDouble(dr["IT_CessPer"].ToString());
                    }
                    if (dr["IT_CessAmt"] != null && dr["IT_CessAmt"].ToString() != "")
                    {
                        objDAO.CessAmt__IT_CessAmt = Convert.ToDouble(dr["IT_CessAmt"].ToString());
                    }
                    if (dr["IT_HSNId"] != null && dr["IT_HSNId"].ToString() != "")
                    {
                        objDAO.HSNId__IT_HSNId = long.Parse(dr["IT_HSNId"].ToString());
                    }
                    else
                    {
                        objDAO.HSNId__IT_HSNId = 0;
                    }
                    if (dr["HSNCode"] != null && dr["HSNCode"].ToString() != "")
                    {
                        objDAO.HSNCode = dr["HSNCode"].ToString();
                    }
                    else
                    {
                        objDAO.HSNCode = "";
                    }


                    // Rows are added only inside this test, so an EditId of zero or less always
                    // yields an empty list. A line is kept when it appears in the edited invoice
                    // (InvId > 0) and either has a nonzero quantity there or its order line is
                    // manually cleared ("T").
                    if (EditId > 0)
                    {
                        if (InvId > 0 && (InvQty != 0 || (objDAO.ManualClear__IT_ManualCLeared == "T")))
                        {
                            objDBO.Add(objDAO);
                        }
                    }
                }
                // The reader is closed here, or in the catch block on error. The connection from
                // ConnectForReader is not closed here.
                dr.Close();
                
                return objDBO;
            }
            catch (Exception ErrMsg)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ErrMsg.Message + " Source : " + ErrMsg.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                if (dr != null && !dr.IsClosed)
                {
                    dr.Close();
                }
                // As in the read above, a failure returns null after the message is shown and
                // logged, and the reader is closed if it is still open.
                return null;
            }
        }


    }
}
