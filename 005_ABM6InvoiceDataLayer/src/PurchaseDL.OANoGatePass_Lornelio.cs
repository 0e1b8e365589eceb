/*
 * Reads purchase-side records from MySQL for selection and edit screens: open orders for a
 * customer, open gate-pass challans with or without an order, and challan or purchase lines with
 * their ordered, challan and billed quantities, plus the next line flag number. Each method
 * obtains a reader through objCmp.ConnectForReader and stores it in the class's cn field, builds
 * parameterised SQL, maps each row onto Purchase or PurchaseTransaction, closes the reader and
 * returns the result. On any exception the shared LogMessage field is built, shown in a MessageBox
 * and written through oGlobal.objLog. The list readers then return null and the flag readers
 * return 0, so callers must tell a failure apart from an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;

using MySql.Data.MySqlClient;
using LorraTor;

using ABM6_Invoice.Defination;


namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        /// <summary>
        /// Returns orders the customer can still pick. Because AND binds tighter than OR, a row
        /// matches when it belongs to CustId with the given prefix and is not cleared, or when its
        /// id is the order of an uncleared challan for CustId, which skips the prefix test. When
        /// OrderId is above zero, that order's own row is also matched.
        /// </summary>
        public List<ABM6_Invoice.Defination.Purchase> ReadOANoforLornelio(long CustId, long OrderId, string prefix)
        {
            string strSql = "";
            try
            {
                cn = objCmp.ConnectForReader((int)PelneLiaDL.GlobalDL.DBTYPE.Transaction);

                List<ABM6_Invoice.Defination.Purchase> tList = new List<ABM6_Invoice.Defination.Purchase>();
                strSql = "   SELECT * FROM order_master WHERE IM_CUSTID = @CustId and im_prefix = @Prefix and IM_Cleared != 'T' or     IM_Id in (select IM_OrderId from purchasechallan_master where IM_CustId = @CustId and IM_Cleared != 'T') ";

                // With OrderId 0 the third branch is never appended. @OrderId is still bound
                // below, but it only takes part in the query when this clause is present.
                if (OrderId > 0)
                {
                    strSql += "  or im_id = @OrderId";
                }
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                cmd.Parameters.AddWithValue("@CustId", CustId);
                // A null prefix is sent as an empty string, so the first branch then matches only
                // rows whose prefix is stored as an empty string.
                cmd.Parameters.AddWithValue("@Prefix", prefix ?? "");
                cmd.Parameters.AddWithValue("@OrderId", OrderId);

                MySqlDataReader rd = cmd.ExecuteReader();

                while (rd.Read())
                {
                    Purchase tPurch = new Purchase();
                    // Numeric columns go through ToString and Parse, so a NULL id, customer or
                    // payment-days value raises an exception. The whole call then ends in the
                    // catch block and returns null rather than a partial list.
                    tPurch.Id__IM_Id = Int64.Parse(rd["IM_ID"].ToString());
                    tPurch.CustomerId__IM_CustId = int.Parse(rd["IM_CustId"].ToString());
                    tPurch.Prefix__IM_Prefix = rd["IM_Prefix"].ToString();
                    tPurch.Suffix__IM_Suffix = rd["IM_Suffix"].ToString();
                    tPurch.InvoiceNumber__IM_InvoiceNo = rd["IM_InvoiceNo"].ToString();
                    tPurch.OrderNo__IM_OrderNo = rd["IM_OrderNo"].ToString();

                    // A NULL date reads as an empty string here, so the date property keeps its
                    // default instead of failing the row.
                    if (rd["IM_OrderDate"] != null && rd["IM_OrderDate"].ToString() != "")
                        tPurch.OrderDate__IM_OrderDate = Convert.ToDateTime(rd["IM_OrderDate"].ToString());

                    if (rd["IM_Date"] != null && rd["IM_Date"].ToString() != "")
                        tPurch.Date__IM_Date = Convert.ToDateTime(rd["IM_Date"].ToString());

                    tPurch.PymtDays__IM_PymtDays = int.Parse(rd["IM_PymtDays"].ToString());
                    tPurch.PaymentRemarks__IM_PaymentRemarks = rd["IM_PaymentRemarks"].ToString();


                    tList.Add(tPurch);

                }

                rd.Close();

                return tList;


            }
            catch (Exception ErrMsg)
            {
                // The message has the form "Err ~ PurchaseDL ~ ReadOANoforLornelio() : <message>
                // Source : <source>", taking the runtime class name and the current method name.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ErrMsg.Message + " Source : " + ErrMsg.Source;
                MessageBox.Show(LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;

            }
        }



        /// <summary>
        /// Returns the uncleared challans of order Id for CustId that have at least one transaction
        /// line with positive pieces. When the caller is editing this same order (Id equals
        /// EditOrderId) and passes a challan id, that challan is also included. Example: Id=5,
        /// EditOrderId=5, challanid=12 adds challan 12 even if it is cleared. With EditOrderId=7
        /// only open challans are returned.
        /// </summary>
        public List<ABM6_Invoice.Defination.Purchase> ReadGPforLornelio(long Id, long CustId, long challanid, long EditOrderId)
        {
            string strSql = "";
            try
            {
                cn = objCmp.ConnectForReader((int)PelneLiaDL.GlobalDL.DBTYPE.Transaction);

                List<ABM6_Invoice.Defination.Purchase> tList = new List<ABM6_Invoice.Defination.Purchase>();

                strSql = " select * from ";
                strSql += " ( select * from purchasechallan_master  where IM_OrderId = @Id and IM_CustId = @CustId and IM_Cleared != 'T'  ";

                if (Id == EditOrderId)
                {
                    if (challanid > 0)
                    {
                        // This OR sits inside the parenthesised subquery, so it adds challan
                        // @ChallanId regardless of the order, customer and cleared filters. It
                        // still must survive the join below.
                        strSql += " OR IM_ID = @ChallanId";
                    }
                }
                // The inner join with per-challan positive piece totals drops any challan whose
                // lines all have zero or negative pieces, including the edited one. The summed pcs
                // column is not read back.
                strSql += " )A join  ( select sum(it_pcs) pcs,IT_Id from purchasechallan_transaction where it_pcs > 0 group by It_Id) B  ";
                strSql += "  on A.IM_Id = B.IT_Id ";
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                cmd.Parameters.AddWithValue("@Id", Id);
                cmd.Parameters.AddWithValue("@CustId", CustId);
                cmd.Parameters.AddWithValue("@ChallanId", challanid);

                MySqlDataReader rd = cmd.ExecuteReader();




                while (rd.Read())
                {
                    Purchase tPurch = new Purchase();
                    tPurch.Id__IM_Id = Int64.Parse(rd["IM_ID"].ToString());
                    tPurch.CustRefNo__IM_CustRefNo = rd["IM_CustRefNo"].ToString();
                    tPurch.Prefix__IM_Prefix = rd["IM_Prefix"].ToString();
                    tPurch.Suffix__IM_Suffix = rd["IM_Suffix"].ToString();
                    tPurch.InvoiceNumber__IM_InvoiceNo = rd["IM_InvoiceNo"].ToString();
                    // IM_OrderId must be non-NULL or Int64.Parse throws and the method returns
                    // null.
                    tPurch.OrderId__IM_OrderId = Int64.Parse(rd["IM_OrderId"].ToString());

                    if (rd["IM_OrderDate"] != null && rd["IM_OrderDate"].ToString() != "")
                        tPurch.OrderDate__IM_OrderDate = Convert.ToDateTime(rd["IM_OrderDate"].ToString());

                    if (rd["IM_Date"] != null && rd["IM_Date"].ToString() != "")
                        tPurch.Date__IM_Date = Convert.ToDateTime(rd["IM_Date"].ToString());




                    tList.Add(tPurch);

                }

                rd.Close();

                return tList;


            }
            catch (Exception ErrMsg)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ErrMsg.Message + " Source : " + ErrMsg.Source;
                MessageBox.Show(LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;

            }
        }

        /// <summary>
        /// Returns uncleared challans of CustId that are not linked to any order (IM_OrderId = 0)
        /// and have a non-zero bill amount. ChallanId is not sent to the database. It only decides,
        /// against Editchallanid, which extra clause is appended.
        /// </summary>
        public List<ABM6_Invoice.Defination.Purchase> ReadGPforLornelioWithoutOrder(long CustId, long ChallanId, long Editchallanid)
        {
            string strSql = "";
            try
            {
                cn = objCmp.ConnectForReader((int)PelneLiaDL.GlobalDL.DBTYPE.Transaction);

                List<ABM6_Invoice.Defination.Purchase> tList = new List<ABM6_Invoice.Defination.Purchase>();
                strSql = "SELECT * FROM purchasechallan_master where IM_OrderId = 0  and IM_CustId = @CustId  and IM_Cleared != 'T' and im_billamt != 0  ";

                // Example: ChallanId=9 and Editchallanid=9 appends AND, narrowing the result to
                // challan 9 only if it still passes every other filter. ChallanId=3 and
                // Editchallanid=9 appends OR, returning all open no-order challans plus challan 9
                // with no filters on it. Editchallanid 0 appends nothing.
                if (Editchallanid > 0)
                {
                    if (ChallanId == Editchallanid)
                    {


                        strSql += "   and IM_ID = @EditChallanId";
                    }
                    else
                    {
                        strSql += "   OR IM_ID = @EditChallanId";
                    }
                }


                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                cmd.Parameters.AddWithValue("@CustId", CustId);
                cmd.Parameters.AddWithValue("@EditChallanId", Editchallanid);

                MySqlDataReader rd = cmd.ExecuteReader();




                while (rd.Read())
                {
                    Purchase tPurch = new Purchase();
                    tPurch.Id__IM_Id = Int64.Parse(rd["IM_ID"].ToString());
                    tPurch.CustRefNo__IM_CustRefNo = rd["IM_CustRefNo"].ToString();
                    tPurch.Prefix__IM_Prefix = rd["IM_Prefix"].ToString();
                    tPurch.InvoiceNumber__IM_InvoiceNo = rd["IM_InvoiceNo"].ToString();
                    tPurch.OrderId__IM_OrderId = Int64.Parse(rd["IM_OrderId"].ToString());

                    if (rd["IM_OrderDate"] != null && rd["IM_OrderDate"].ToString() != "")
                        tPurch.OrderDate__IM_OrderDate = Convert.ToDateTime(rd["IM_OrderDate"].ToString());

                    if (rd["IM_Date"] != null && rd["IM_Date"].ToString() != "")
                        tPurch.Date__IM_Date = Convert.ToDateTime(rd["IM_Date"].ToString());


                    tList.Add(tPurch);

                }

                rd.Close();

                return tList;


            }
            catch (Exception ErrMsg)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ErrMsg.Message + " Source : " + ErrMsg.Source;
                MessageBox.Show(LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;

            }
        }



        #region DataEntry_Maintenance
        /// <summary>
        /// Returns one more than the highest IT_flag among purchase_transaction lines of order id.
        /// It returns 1 when the order has no lines and 0 when the call fails. Example: stored
        /// flags 0, 1, 2 give 3. Unlike the list readers, it opens the Masters connection type.
        /// </summary>
        public int GetTotalSRFlagForLornelio(long id)
        {
            try
            {

                int TotalSRflag = 0;


                cn = objCmp.ConnectForReader((int)PelneLiaDL.GlobalDL.DBTYPE.Masters);

                string strSql = "select  max(IT_flag) TotalFlag from purchase_transaction  WHERE IT_ORDERID = @Id GROUP BY IT_ORDERID ";
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                cmd.Parameters.AddWithValue("@Id", id);

                MySqlDataReader rd = cmd.ExecuteReader();



                if (rd.HasRows)
                {
                    rd.Read();
                    // If lines exist but every IT_flag is NULL, MAX yields NULL, the string is
                    // empty and Convert.ToInt16 throws, so the result is 0. Values outside the
                    // Int16 range also throw.
                    TotalSRflag = Convert.ToInt16(rd["TotalFlag"].ToString());

                }
                // The increment runs whether or not a row was read, which is what makes an order
                // with no lines yield 1.
                TotalSRflag++;

                rd.Close();

                return TotalSRflag;
            }
            catch (Exception ErrMsg)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ErrMsg.Message + " Source : " + ErrMsg.Source;
                MessageBox.Show(LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }

        }
        /// <summary>
        /// Same as GetTotalSRFlagForLornelio, but keyed on the document id IT_Id instead of the
        /// order id. The result is max flag plus one, 1 when the document has no lines, and 0 on
        /// failure.
        /// </summary>
        public int GetTotalSRFlag_MAT(long id)
        {
            try
            {

                int TotalSRflag = 0;


                cn = objCmp.ConnectForReader((int)PelneLiaDL.GlobalDL.DBTYPE.Masters);

                string strSql = "select  max(IT_flag) TotalFlag from purchase_transaction  WHERE IT_Id= @Id GROUP BY IT_Id ";
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                cmd.Parameters.AddWithValue("@Id", id);

                MySqlDataReader rd = cmd.ExecuteReader();



                if (rd.HasRows)
                {
                    rd.Read();
                    // As in the order-keyed version, a NULL maximum or a value beyond Int16 range
                    // ends in the catch block and returns 0.
                    TotalSRflag = Convert.ToInt16(rd["TotalFlag"].ToString());

                }
                TotalSRflag++;

                rd.Close();

                return TotalSRflag;
            }
            catch (Exception ErrMsg)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ErrMsg.Message + " Source : " + ErrMsg.Source;
                MessageBox.Show(LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }

        }
        #endregion

        /// <summary>
        /// Lists lines of challan GPID that are not manually cleared and still have pieces left to
        /// bill. Each line is left-joined to three things: ordered pieces per serial number from
        /// order Id (only for lines with flag 0 whose order matches), the item name, and pieces
        /// already entered on purchase lines against this challan with flag 0. Several
        /// PurchaseTransaction fields are reused to carry these quantities rather than their own
        /// meanings.
        /// </summary>
        public List<PurchaseTransaction> Read_GatePassTransactionForBelnodex(long Id, long GPID)
        {
            string strSql = "";
            try
            {
                List<PurchaseTransaction> pList = new List<PurchaseTransaction>();
                cn = objCmp.ConnectForReader((int)PelneLiaDL.GlobalDL.DBTYPE.Transaction);
                // Every join is LEFT, so a challan line with no order, item or purchase match
                // still appears with NULL columns. The mapping below tolerates that only for
                // OrderQty, IT_Pcs and challanpcs.
                strSql = "select * from (select  * from purchasechallan_transaction  where it_id = @GPID  AND IT_MANUALCLEARED != 'T')CT LEFT JOIN (SELECT SUM(IT_PCS) OrderQty,IT_Id OTID ,IT_SRNO ITSRNO FROM order_transaction where It_id = @Id GROUP BY IT_SRNO )OT  ON CT.IT_OrderId = OT.OTID AND CT.IT_SRNO = OT.ITSRNO  AND CT.IT_FLAG = 0 left join (select IM_ITEMNAME ITNAME ,IM_ITEMID from items )I on CT.IT_ITEMID = I.IM_ITEMID  left join  (select sum(it_pcs) challanpcs ,it_challanid ,IT_SRNO ITSRNO from purchase_transaction where it_challanid =  @GPID AND IT_FLAG = 0 group by it_srno,it_itemid )IT on CT.IT_ID = IT.IT_ChallanID and CT.IT_SRNO = IT.ITSRNO  ";

                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                cmd.Parameters.AddWithValue("@GPID", GPID);
                cmd.Parameters.AddWithValue("@Id", Id);

                MySqlDataReader rd = cmd.ExecuteReader();
                double OrderQty;

                while (rd.Read())
                {
                    // OrderQty is declared outside the loop and reset for each row so that a
                    // missing order quantity cannot carry over from the previous line.
                    OrderQty = 0;
                    PurchaseTransaction tPurchTrans = new PurchaseTransaction();
                    tPurchTrans.Id__IT_Id = Convert.ToInt64(rd["It_Id"].ToString());
                    tPurchTrans.ItemId__IT_ItemId = Convert.ToInt32(rd["IT_ItemId"].ToString());
                    tPurchTrans.ItemName = rd["ITNAME"].ToString();
                    tPurchTrans.Rate__IT_Rate = Convert.ToDouble(rd["IT_Rate"].ToString());
                    tPurchTrans.SubTotal__IT_SubTotal = Convert.ToDouble(rd["IT_SubTotal"].ToString());
                    tPurchTrans.Desc2__IT_Desc2 = rd["IT_Desc2"].ToString();
                    tPurchTrans.Desc3__IT_Desc3 = rd["IT_Desc3"].ToString();
                    tPurchTrans.SrNo__IT_SrNo = int.Parse(rd["IT_SRNo"].ToString());
                    tPurchTrans.Remark1__IT_Remark1 = rd["IT_Remark1"].ToString();
                    tPurchTrans.Remark3__IT_Remark3 = rd["IT_Remark3"].ToString();
                    if (rd["OrderQty"] != null && rd["OrderQty"].ToString() != "")
                        OrderQty = Convert.ToDouble(rd["OrderQty"].ToString());
                    else
                        OrderQty = 0;
                    // Pcs is set only for a non-zero order quantity. Otherwise it keeps its
                    // default.
                    if (OrderQty != 0)
                        tPurchTrans.Pcs__IT_Pcs = OrderQty;
                    // MRP carries the challan line's own pieces, InvQty the pieces already billed
                    // against it, and Extra2 the challan line flag as text.
                    if (rd["IT_Pcs"] != null && rd["IT_Pcs"].ToString() != "")
                        tPurchTrans.MRP__IT_MRP = Convert.ToDouble(rd["IT_Pcs"].ToString());
                    if (rd["challanpcs"] != null && rd["challanpcs"].ToString() != "")
                        tPurchTrans.InvQty__IT_InvQty = Convert.ToDouble(rd["challanpcs"].ToString());

                    tPurchTrans.Extra2__IT_Extra2 = rd["IT_Flag"].ToString();

                    // A line is kept only while challan pieces exceed billed pieces. Example:
                    // challan 10 and billed 4 is kept, while billed 10 is dropped. With no billed
                    // rows InvQty stays at its default, so the line is kept whenever its pieces
                    // exceed that default.
                    if (tPurchTrans.MRP__IT_MRP > tPurchTrans.InvQty__IT_InvQty)
                    {
                        pList.Add(tPurchTrans);
                    }

                }

                rd.Close();

                return pList;
            }
            catch (Exception ErrMsg)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ErrMsg.Message + " Source : " + ErrMsg.Source;
                MessageBox.Show(LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Edit-mode counterpart that starts from the lines of purchase document EditId, one row
        /// per serial number and item pair. Each row is left-joined to the matching challan line of
        /// order Id, the order quantity per serial number, the item name, and the total pieces
        /// purchased per challan, serial and item across order Id with flag 0. Unlike the non-edit
        /// reader it returns every row without filtering.
        /// </summary>
        public List<PurchaseTransaction> Read_GatePassTransactionForBelnodexEdit(long Id, long GPID, long EditId)
        {
            string strSql = "";
            try
            {
                List<PurchaseTransaction> pList = new List<PurchaseTransaction>();
                cn = objCmp.ConnectForReader((int)PelneLiaDL.GlobalDL.DBTYPE.Transaction);
                // The challan and order joins apply only to purchase lines with flag 0 and challan
                // lines with flag 0. For other lines those columns arrive as NULL, which is why
                // every read below is guarded.
                strSql = " select * from (select * from purchase_transaction where it_id =  @EditId group by it_srno,it_itemid )IT LEFT JOIN (select  it_srno,it_itemid,it_orderid,it_id ,IT_FLAG CTFLAG,IT_PCS ITPCS from purchasechallan_transaction  where it_Orderid = @Id  )CT on 		CT.IT_ID = IT.IT_ChallanID  	and CT.IT_SRNO = IT.IT_SRNO AND CT.IT_Itemid = IT.IT_ItemId  AND IT.IT_FLAG = 0 left join   (SELECT SUM(IT_PCS) OrderQty,IT_Id OTID ,IT_SRNO ITSRNO   FROM order_transaction where It_id = @Id  GROUP BY IT_SRNO )OT   ON CT.IT_OrderId = OT.OTID AND CT.IT_SRNO = OT.ITSRNO  AND CT.CTFLAG = 0   left join    (select IM_ITEMNAME ITNAME ,IM_ITEMID from items )I on IT.IT_ITEMID = I.IM_ITEMID   left join    (select sum(it_pcs) Totalchallanpcs,IT_ChallanID ,IT_SRNO ,IT_OrderID ,IT_ItemId ,IT_FLAG from purchase_transaction   where it_Orderid =  @Id  and it_challanid != 0 and IT_FLAG = 0 group by it_srno,it_itemid ,it_challanid)IT1  on CT.it_id = IT1.it_challanid and CT.IT_OrderID = IT1.It_OrderId      and CT.IT_SRNO = IT1.IT_SRNO  AND  IT1.IT_ItemId = CT.IT_Itemid   AND IT1.IT_FLAG = 0 ";

                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                cmd.Parameters.AddWithValue("@EditId", EditId);
                cmd.Parameters.AddWithValue("@Id", Id);

                MySqlDataReader rd = cmd.ExecuteReader();
                double OrderQty, challanpcs, billedpcs, ChallanMrp, bal;



                while (rd.Read())
                {
                    // All per-row quantities are reset here because they are declared outside the
                    // loop.
                    OrderQty = 0;
                    challanpcs = 0;
                    billedpcs = 0;
                    ChallanMrp = 0;
                    bal = 0;
                    PurchaseTransaction tPurchTrans = new PurchaseTransaction();
                    if (rd["It_Id"] != null && rd["It_Id"].ToString() != "")
                        tPurchTrans.Id__IT_Id = Convert.ToInt64(rd["It_Id"].ToString());
                    if (rd["IT_ItemId"] != null && rd["IT_ItemId"].ToString() != "")
                        tPurchTrans.ItemId__IT_ItemId = Convert.ToInt32(rd["IT_ItemId"].ToString());
                    tPurchTrans.ItemName = rd["ITNAME"].ToString();
                    if (rd["IT_Rate"] != null && rd["IT_Rate"].ToString() != "")
                        tPurchTrans.Rate__IT_Rate = Convert.ToDouble(rd["IT_Rate"].ToString());
                    if (rd["IT_SubTotal"] != null && rd["IT_SubTotal"].ToString() != "")
                        tPurchTrans.SubTotal__IT_SubTotal = Convert.ToDouble(rd["IT_SubTotal"].ToString());
                    if (rd["IT_Desc2"] != null && rd["IT_Desc2"].ToString() != "")
                        tPurchTrans.Desc2__IT_Desc2 = rd["IT_Desc2"].ToString();
                    if (rd["IT_Desc3"] != null && rd["IT_Desc3"].ToString() != "")
                        tPurchTrans.Desc3__IT_Desc3 = rd["IT_Desc3"].ToString();
                    if (rd["IT_SRNo"] != null && rd["IT_SRNo"].ToString() != "")
                        tPurchTrans.SrNo__IT_SrNo = int.Parse(rd["IT_SRNo"].ToString());
                    if (rd["IT_Remark1"] != null && rd["IT_Remark1"].ToString() != "")
                        tPurchTrans.Remark1__IT_Remark1 = rd["IT_Remark1"].ToString();
                    if (rd["IT_Remark3"] != null && rd["IT_Remark3"].ToString() != "")
                        tPurchTrans.Remark3__IT_Remark3 = rd["IT_Remark3"].ToString();
                    if (rd["OrderQty"] != null && rd["OrderQty"].ToString() != "")
                        OrderQty = Convert.ToDouble(rd["OrderQty"].ToString());
                    else
                        OrderQty = 0;
                    if (OrderQty != 0)
                        tPurchTrans.Pcs__IT_Pcs = OrderQty;
                    // MRP carries the challan line's pieces, as in the non-edit reader. ChallanMrp
                    // only mirrors that value.
                    if (rd["ITPCS"] != null && rd["ITPCS"].ToString() != "")
                    {
                        tPurchTrans.MRP__IT_MRP = Convert.ToDouble(rd["ITPCS"].ToString());
                        ChallanMrp = tPurchTrans.MRP__IT_MRP;
                    }
                    // billedpcs is the pieces on the edited document's own line and is also stored
                    // in PTR.
                    if (rd["IT_Pcs"] != null && rd["IT_Pcs"].ToString() != "")
                        billedpcs = Convert.ToDouble(rd["IT_Pcs"].ToString());
                    // When no purchase total is found, challanpcs is set equal to billedpcs so the
                    // balance below comes out as 0.
                    if (rd["Totalchallanpcs"] != null && rd["Totalchallanpcs"].ToString() != "")
                        challanpcs = Convert.ToDouble(rd["Totalchallanpcs"].ToString());
                    else
                        challanpcs = billedpcs;
                    // The balance is the absolute difference between total purchased pieces and
                    // this document's pieces, that is, pieces billed by other documents for the
                    // same challan line. Example: total 7 and this document 3 gives 4. Total 3 and
                    // this document 3 gives 0.
                    if (challanpcs > billedpcs)
                    {
                        bal = challanpcs - billedpcs;
                    }
                    else
                    {
                        bal = billedpcs - challanpcs;
                    }
                    tPurchTrans.InvQty__IT_InvQty = bal;
                    tPurchTrans.PTR__IT_PTR = billedpcs;
                    if (rd["IT_Flag"] != null && rd["IT_Flag"].ToString() != "")
                        tPurchTrans.Flag__IT_Flag = Convert.ToInt16(rd["IT_Flag"].ToString());
                    // Extra2 takes the challan line flag, while Flag holds the purchase line's own
                    // flag, so callers can compare the two.
                    if (rd["CTFLAG"] != null && rd["CTFLAG"].ToString() != "")
                        tPurchTrans.Extra2__IT_Extra2 = rd["CTFLAG"].ToString();
                    if (rd["IT_Extra1"] != null && rd["IT_Extra1"].ToString() != "")
                        tPurchTrans.Extra1__IT_Extra1 = rd["IT_Extra1"].ToString();

                    pList.Add(tPurchTrans);

                }

                rd.Close();



                return pList;
            }
            catch (Exception ErrMsg)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ErrMsg.Message + " Source : " + ErrMsg.Source;
                MessageBox.Show(LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }


    }
}
