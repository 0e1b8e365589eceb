/*
 * Copies order headers and order item lines into rpt_invoice rows, saves sales orders with their
 * item lines, and keeps quote and comp_master clearance flags in step. The two report methods take
 * a comma-separated id list, which BuildInListParameters turns into MySQL parameters for an IN
 * clause. They read the matching rows, map each one into a new rpt_invoice and hand it to
 * ObjAmiDL.Save. SaveFor_Soltemex saves the header first and then each line, linked by the header
 * id, and finally passes the lines' item, rate and HSN ids to Update_CustomerWise_Item_Rate. The
 * methods share the cn field, overwriting it whenever they connect. Each public method catches its
 * exceptions, shows and logs LogMessage and does not rethrow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using IxveRix.Defination;
using LorraTor;
using ABM6_Item;
using ABM6_Account;
using Weldano;
using ABM6_Quote.Defination;
using ABM6_Reference.Defination;
using System.Reflection;
namespace IxveRix.DataLayer
{
    public partial class OrderDL
    {
        #region Template Code below

        /// <summary>
        /// Saves one rpt_invoice per order id in strInvList and returns 0 once every row is saved,
        /// or -1 if anything throws. The query is an inner join to three account_master rows
        /// (agent, customer and sales account) and to the customer's account_detail, so an order
        /// missing any of these produces no row and is silently skipped.
        /// </summary>
        public int Insert_Data_In_RptInvoice(string strInvList)
        {
            try
            {

                // A fresh object is filled and saved for every row, so a field the loop does not
                // set keeps its default rather than the previous order's value.
                rpt_invoice objXsdChallan = new rpt_invoice();
                // Overwrites the shared cn field; the reader opened on it below is closed only on
                // the success path.
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand("", cn);
                string strQry = " select   OM.*,A.AM_AccName AgentName,C.AM_AccName CustName, P.AD_City City,S.AM_AccName SalesAccName   ";
                strQry += " from order_master OM  , account_master C, account_master A,account_detail P,account_master S  ";
                strQry += " where    OM.IM_AgentId = A.Am_Accid and P.AD_AccId =   OM.IM_CustId  and S.Am_AccId =   OM.IM_SalesAccId";
                strQry += " and   OM.IM_CustId = C.AM_AccId      ";
                // Each id becomes its own parameter, e.g. "'12', 15" gives "@InId0,@InId1" with
                // values "12" and "15". A null or blank list adds no parameters and leaves the
                // parentheses empty.
                strQry += " and   OM.IM_Id in (" + BuildInListParameters(cmd, strInvList) + ")";

                cmd.CommandText = strQry;
                MySqlDataReader MyDataReader = cmd.ExecuteReader();
                while (MyDataReader.Read())
                {
                    // Replaces the object from the previous row, so no value carries over between
                    // orders.
                    objXsdChallan = new rpt_invoice();
                    // Numeric columns are parsed from their string form. A NULL value becomes an
                    // empty string and Convert throws, which ends the whole batch in the catch
                    // block while earlier orders stay saved.
                    objXsdChallan.Id__IM_Id = Convert.ToInt64(MyDataReader["IM_Id"].ToString());
                    // The MacId comes from the current global session, not from the stored order.
                    objXsdChallan.MacId__IM_MacId = oGlobal.MacId;
                    objXsdChallan.RecordId__IM_RecId = Convert.ToInt32(MyDataReader["IM_RecId"].ToString());
                    objXsdChallan.UserId__IM_UserId = Convert.ToInt32(MyDataReader["IM_UserId"].ToString());
                    objXsdChallan.Type__IM_Type = MyDataReader["IM_Prefix"].ToString();
                    // The piece total is not read from this query; GetTotalQty computes it from
                    // the order id.
                    objXsdChallan.Pcs__IT_Pcs = GetTotalQty(objXsdChallan.Id__IM_Id);
                    objXsdChallan.InvNo__IM_InvNo = Convert.ToInt32(MyDataReader["IM_InvNo"].ToString());
                    // Date columns are converted only when they are non-empty. Otherwise the date
                    // field keeps the new row's default.
                    if (MyDataReader["IM_Date"] != null && MyDataReader["IM_Date"].ToString() != "")
                    {
                        objXsdChallan.Date__IM_Date = Convert.ToDateTime(MyDataReader["IM_Date"].ToString());
                    }

                    objXsdChallan.InvoiceNumber__IM_InvoiceNo = MyDataReader["IM_InvoiceNo"].ToString();
                        if (MyDataReader["IM_EntryDate"] != null && MyDataReader["IM_EntryDate"].ToString() != "")
                        {
                            objXsdChallan.EntryDate__IM_EntryDate = Convert.ToDateTime(MyDataReader["IM_EntryDate"].ToString());
                        }
                    objXsdChallan.OrderNo__IM_OrderNo = MyDataReader["IM_OrderNo"].ToString();
                    if (MyDataReader["IM_OrderDate"] != null && MyDataReader["IM_OrderDate"].ToString() != "")
                    {
                        objXsdChallan.OrderDate__IM_OrderDate = Convert.ToDateTime(MyDataReader["IM_OrderDate"].ToString());
                    }
                    objXsdChallan.ChallanNo__IM_ChallanNo = MyDataReader["IM_ChallanNo"].ToString();
                    if (MyDataReader["IM_ChallanDate"] != null && MyDataReader["IM_ChallanDate"].ToString() != "")
                    {
                        objXsdChallan.ChallanDate__IM_ChallanDate = Convert.ToDateTime(MyDataReader["IM_ChallanDate"].ToString());
                    }
                    objXsdChallan.LRNo__IM_LRNo = MyDataReader["IM_LRNo"].ToString();
                    if (MyDataReader["IM_LRDate"] != null && MyDataReader["IM_LRDate"].ToString() != "")
                    {
                        objXsdChallan.LRDate__IM_LRDate = Convert.ToDateTime(MyDataReader["IM_LRDate"].ToString());
                    }
                    objXsdChallan.CustRefNo__IM_CustRefNo = MyDataReader["IM_CustRefNo"].ToString();
                    objXsdChallan.OtherRef__IM_OtherRef = MyDataReader["IM_OtherRef"].ToString();
                    objXsdChallan.BaleNo__IM_BaleNo = MyDataReader["IM_BaleNo"].ToString();
                    objXsdChallan.CashCredit__IM_CashCredit = MyDataReader["IM_CashCredit"].ToString();
                    objXsdChallan.PartyId__IM_CPartyId = Convert.ToInt32(MyDataReader["IM_CPartyId"].ToString());
                    // SalesAccName, CustName, City and AgentName are the column aliases from the
                    // joined account tables in the select list.
                    objXsdChallan.SalesAccName__IM_SalesAccName = MyDataReader["SalesAccName"].ToString();
                    objXsdChallan.CustomerId__IM_CustId = Convert.ToInt32(MyDataReader["IM_CustId"].ToString());
                    objXsdChallan.CustomerName__IM_CustName = MyDataReader["CustName"].ToString();
                    objXsdChallan.City__IM_City = MyDataReader["City"].ToString();
                    objXsdChallan.SuppPartyId__IM_SPartyId = Convert.ToInt32(MyDataReader["IM_SPartyId"].ToString());
                    objXsdChallan.SuppId__IM_SuppId = Convert.ToInt32(MyDataReader["IM_SuppId"].ToString());
                    objXsdChallan.SalesAccId__IM_SalesAccId = Convert.ToInt32(MyDataReader["IM_SalesAccId"].ToString());
                    objXsdChallan.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(MyDataReader["IM_SalesDrAccId"].ToString());
                    objXsdChallan.AgentId__IM_AgentId = Convert.ToInt32(MyDataReader["IM_AgentId"].ToString());
                    objXsdChallan.AgentName__IM_AgentName = MyDataReader["AgentName"].ToString();
                    objXsdChallan.SubAgentId__IM_SubAgentId = Convert.ToInt32(MyDataReader["IM_SubAgentId"].ToString());
                    objXsdChallan.HasteId__IM_HasteId = Convert.ToInt32(MyDataReader["IM_HasteId"].ToString());
                    objXsdChallan.TransportName__IM_Transport = MyDataReader["IM_Transport"].ToString();
                    objXsdChallan.From__IM_From = MyDataReader["IM_From"].ToString();
                    objXsdChallan.To__IM_To = MyDataReader["IM_To"].ToString();
                    objXsdChallan.DeliveryAt__IM_DeliveryAt = MyDataReader["IM_DeliveryAt"].ToString();
                    objXsdChallan.Freight__IM_Freight = MyDataReader["IM_Freight"].ToString();
                    objXsdChallan.Weight__IM_Weight = MyDataReader["IM_Weight"].ToString();
                    objXsdChallan.Courier__IM_Courier = MyDataReader["IM_Courier"].ToString();
                    objXsdChallan.Insurance__IM_Insurance = MyDataReader["IM_Insurance"].ToString();
                    objXsdChallan.Rno__IM_RNo = MyDataReader["IM_Rno"].ToString();
                    objXsdChallan.Remarks1__IM_Remarks1 = MyDataReader["IM_Remarks1"].ToString();
                    objXsdChallan.Remarks2__IM_Remarks2 = MyDataReader["IM_Remarks2"].ToString();
                    objXsdChallan.Remarks3__IM_Remarks3 = MyDataReader["IM_Remarks3"].ToString();
                    objXsdChallan.Note1__IM_Note1 = MyDataReader["IM_Note1"].ToString();
                    objXsdChallan.Note2__IM_Note2 = MyDataReader["IM_Note2"].ToString();
                    objXsdChallan.Note3__IM_Note3 = MyDataReader["IM_Note3"].ToString();
                    objXsdChallan.BillAmt__IM_BillAmt = Convert.ToDouble(MyDataReader["IM_BillAmt"].ToString());
                    objXsdChallan.SubTotal__IT_SubTotal = objXsdChallan.PendingAmount;
                    // Report rows are always stamped Original and visible 'Y'. SaveFlag "New" is
                    // the same flag SaveFor_Soltemex sets on lines it stores afresh.
                    objXsdChallan.OriinalDuplicate__IM_OriginalDup = "Original";
                    objXsdChallan.Visible__IM_Visible = 'Y';
                    objXsdChallan.SaveFlag = "New";
                long lId = 0;
                AmiData objAmiData = new AmiData();
                objAmiData = objXsdChallan;
                // Save runs inside the read loop, one call per order, while the reader is still
                // open on cn.
                lId = Convert.ToInt64(ObjAmiDL.Save(objAmiData));
                }

                MyDataReader.Close();
                return 0;

            }
            catch (Exception ex)
            {
                // Produces text such as "Err ~ OrderDL ~  Insert_Data_In_RptInvoice()  :
                // <message> Source : <source>". GetType() gives the runtime type name.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                // The message box is modal, so the log entry is written only after the user
                // dismisses it.
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return -1;
            }
        }

        /// <summary>
        /// Builds one rpt_invoice per distinct item across the order lines whose IT_Id is in
        /// strInvList. It returns 1 on success and 0 on failure, unlike the 0 / -1 convention of
        /// Insert_Data_In_RptInvoice. WithAdd is stored as the Visible flag.
        /// </summary>
        public int Insert_Data_In_RptInvoiceForitemsummory(string strInvList, string WithAdd)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand("", cn);
                // The grouping is by item only, so TotalPcs sums pieces over every listed order.
                // For example, item 7 on two lines with 3 and 5 pieces gives one row with TotalPcs
                // 8. The other IT.* columns, such as IT_Mtrs and IT_SubTotal, come from a single
                // line of the group and are not totals. Lines whose item has no items row are
                // dropped by the join.
                string strQry = "select IT.*,I.IM_ItemName ItemName,sum(IT.IT_Pcs) TotalPcs from order_transaction IT,items I " +
                                " where I.IM_ItemId = IT.IT_ItemId and IT.IT_Id in (" + BuildInListParameters(cmd, strInvList) + ") " +
                                " group by IT.IT_ItemId ";

                cmd.CommandText = strQry;
                MySqlDataReader MyDataReader = cmd.ExecuteReader();
                // All rows are collected first, so the reader is closed before any Save call runs.
                List<rpt_invoice> RptList = new List<rpt_invoice>();
                while (MyDataReader.Read())
                {
                    // Pcs takes the summed TotalPcs rather than the IT_Pcs of the single line that
                    // supplies the other columns.
                    RptList.Add(new rpt_invoice
                    {
                        Id__IT_Id = Convert.ToInt64(MyDataReader["IT_Id"].ToString()),
                        SrNo__IT_SrNo = Convert.ToInt32(MyDataReader["IT_SrNo"].ToString()),
                        ItemId__IT_ItemId = Convert.ToInt32(MyDataReader["IT_ItemId"].ToString()),
                        ItemName__IT_ItemName = (MyDataReader["ItemName"].ToString()),
                        Pcs__IT_Pcs = Convert.ToDouble(MyDataReader["TotalPcs"].ToString()),
                        Cut__IT_Cut = Convert.ToDouble(MyDataReader["IT_Cut"].ToString()),
                        Mtrs__IT_Mtrs = Convert.ToDouble(MyDataReader["IT_Mtrs"].ToString()),
                        RateType__IT_RateType = (MyDataReader["IT_RateType"].ToString()),
                        StockQty__IT_StockQty = Convert.ToDouble(MyDataReader["IT_StockQty"].ToString()),
                        InvQty__IT_InvQty = Convert.ToDouble(MyDataReader["IT_InvQty"].ToString()),
                        Rate__IT_Rate = Convert.ToDouble(MyDataReader["IT_Rate"].ToString()),
                        SubTotal__IT_SubTotal = Convert.ToDouble(MyDataReader["IT_SubTotal"].ToString()),                        
                        Desc1__IT_Desc1 = MyDataReader["IT_Desc1"].ToString(),
                        Desc2__IT_Desc2 = MyDataReader["IT_Desc2"].ToString(),
                        Desc3__IT_Desc3 = MyDataReader["IT_Desc3"].ToString(),
                        Desc4__IT_Desc4 = MyDataReader["IT_Desc4"].ToString(),
                        Remark1__IT_Remark1 = (MyDataReader["IT_Remark1"].ToString()),
                        Remark2__IT_Remark2 = (MyDataReader["IT_Remark2"].ToString()),
                        Remark3__IT_Remark3 = (MyDataReader["IT_Remark3"].ToString()),
                        Remark4__IT_Remark4 = (MyDataReader["IT_Remark4"].ToString()),
                        Extra1__IT_Extra1 = MyDataReader["IT_Extra1"].ToString(),
                        Extra2__IT_Extra2 = MyDataReader["IT_Extra2"].ToString(),
                        Extra3__IT_Extra3 = MyDataReader["IT_Extra3"].ToString(),
                        StockRemarks__IT_StockRemarks = MyDataReader["IT_StockRemarks"].ToString(),
                        RefId__IT_refId = Convert.ToDouble(MyDataReader["IT_RefId"].ToString()),
                        RefType__IT_RefType = (MyDataReader["IT_RefType"].ToString()),
                        Cleared__IT_Cleared = (MyDataReader["IT_CLeared"].ToString()),
                        ManualClear__IT_ManualCLeared = (MyDataReader["IT_ManualCLeared"].ToString()),
                    });
                }
                MyDataReader.Close();
                // With no matching lines the loop does nothing and the method still returns 1.
                for (int i = 0; i < RptList.Count; i++)
                {
                    long lId = 0;
                    AmiData objAmiData = new AmiData();
                    RptList[i].MacId__IM_MacId = oGlobal.MacId;
                    // Convert.ToChar on a string needs exactly one character. "Y" gives 'Y', but
                    // "Yes" or "" throws on the first row, before anything is saved, and the
                    // method returns 0.
                    RptList[i].Visible__IM_Visible = Convert.ToChar(WithAdd.ToString());
                    objAmiData = RptList[i];
                    objAmiData.SaveFlag = "New";
                    lId = Convert.ToInt64(ObjAmiDL.Save(objAmiData));
                }
                return 1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;

            }
        }

        private static string BuildInListParameters(MySqlCommand cmd, string strList)
        {
            List<string> names = new List<string>();
            // A null list is treated as empty, so the result is an empty string with no parameters
            // added.
            foreach (string part in (strList ?? "").Split(','))
            {
                // Whitespace is trimmed, then every leading and trailing single quote, then
                // whitespace again. For example, " ' 12 ' " becomes "12".
                string value = part.Trim().Trim('\'').Trim();
                if (value == "")
                    continue;
                string name = "@InId" + names.Count;
                cmd.Parameters.AddWithValue(name, value);
                names.Add(name);
            }
            return string.Join(",", names);
        }

        #endregion

        #region Order Save Lornelio ----

        /// <summary>
        /// Saves an order header and all its item lines and returns the header id, or 0 on any
        /// exception. A SaveFlag other than "New" or "Edit" saves nothing and returns the id
        /// already on the object. ObjOrder must really be an Order, because both paths cast it
        /// after the header is saved.
        /// </summary>
        public long SaveFor_Soltemex(IxveRix.Defination.baseOrder ObjOrder)
        {
            try
            {
                AmiData oAmiData = new AmiData();
                List<ABM6_Item.Item> objMacItemMasters = new List<ABM6_Item.Item>();

                if (ObjOrder.SaveFlag == "New")
                {
                    ObjOrder.MacId__IM_MacId = oGlobal.MacId;
                    // A new order takes a fresh record id, and GetId builds the order id from the
                    // order type and that record id. It is kept in the shared OrderId field as
                    // well as on the header.
                    ObjOrder.RecordId__IM_RecId = GetRecId_PurchaseOrderLornelio();
                    OrderId = GetId(ObjOrder.Type__IM_Type, ObjOrder.RecordId__IM_RecId);
                    ObjOrder.Id__IM_Id = Convert.ToInt64(OrderId);
                    // The amount in words is recomputed from BillAmt on every save, in both the
                    // New and Edit paths.
                    ObjOrder.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjOrder.BillAmt__IM_BillAmt, "");
                    oAmiData = ObjOrder;
                    ObjAmiDL.Save(oAmiData);
                    Order Invoice = (Order)ObjOrder;
                    for (int i = 0; i < Invoice.InvoiceItemDetail.Count; i++)
                    {
                        ABM6_Item.Item objMacItem = new ABM6_Item.Item();
                        // Each line contributes its item id, rate and HSN id to the list later
                        // used to update customer-wise item rates.
                        objMacItem.Id__IM_ItemId = Convert.ToInt64(Invoice.InvoiceItemDetail[i].ItemId__IT_ItemId);
                        objMacItem.SaleRate1__IM_SRate1 = Invoice.InvoiceItemDetail[i].Rate__IT_Rate;
                        objMacItem.HSNId__IM_HSNId = Invoice.InvoiceItemDetail[i].HSNId__IT_HSNId;
                        // Every line takes the header id as its IT_Id, which is the key later used
                        // to find, delete and report the lines of this order.
                        Invoice.InvoiceItemDetail[i].Id__IT_Id = OrderId;
                        Invoice.InvoiceItemDetail[i].SaveFlag = "New";
                        oAmiData = Invoice.InvoiceItemDetail[i];
                        ObjAmiDL.Save(oAmiData);
                        objMacItemMasters.Add(objMacItem);
                    }
                    // Runs only after all lines are saved. An exception in the loop skips the rate
                    // update but leaves the header and earlier lines saved.
                    Update_CustomerWise_Item_Rate(ref objMacItemMasters, ObjOrder);
                }
                else if (ObjOrder.SaveFlag == "Edit")
                {
                    // An edit re-saves the header, deletes every stored line of the order and
                    // inserts the current lines again as "New". Deleting first keeps lines from
                    // being duplicated, and lines removed from the order disappear. A failure
                    // after the delete leaves only the lines saved so far.
                    ObjOrder.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjOrder.BillAmt__IM_BillAmt, "");
                    oAmiData = ObjOrder;
                    ObjAmiDL.Save(oAmiData);
                    cn = objCmp.ConnectForReader(0);
                    string str = "Delete from order_transaction where IT_Id=@IT_Id";
                    MySqlCommand cmd = new MySqlCommand(str, cn);
                    cmd.Parameters.AddWithValue("@IT_Id", ObjOrder.Id__IM_Id);
                    cmd.ExecuteNonQuery();
                    Order Invoice = (Order)ObjOrder;
                    for (int i = 0; i < Invoice.InvoiceItemDetail.Count; i++)
                    {
                        ABM6_Item.Item objMacItem = new ABM6_Item.Item();
                        objMacItem.Id__IM_ItemId = Convert.ToInt64(Invoice.InvoiceItemDetail[i].ItemId__IT_ItemId);
                        objMacItem.SaleRate1__IM_SRate1 = Invoice.InvoiceItemDetail[i].Rate__IT_Rate;
                        objMacItem.HSNId__IM_HSNId = Invoice.InvoiceItemDetail[i].HSNId__IT_HSNId;
                        Invoice.InvoiceItemDetail[i].Id__IT_Id = ObjOrder.Id__IM_Id;
                        Invoice.InvoiceItemDetail[i].SaveFlag = "New";
                        oAmiData = Invoice.InvoiceItemDetail[i];
                        ObjAmiDL.Save(oAmiData);
                        objMacItemMasters.Add(objMacItem);
                    }
                    Update_CustomerWise_Item_Rate(ref objMacItemMasters, ObjOrder);
                }

                return ObjOrder.Id__IM_Id;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// For each item line with Flag 0, writes the line's clearance flags and its order id back
        /// to the quote line it came from. It then marks the whole quote cleared 'T' or not 'F'.
        /// Lines with any other Flag are left untouched.
        /// </summary>
        public void UpdateQuoteClearForLornelio(IxveRix.Defination.baseOrder objChallan, string DeleteFlag)
        {
            try
            {
                string strQry = "";

                Order objOrder = (Order)objChallan;
                cn = objCmp.ConnectForReader(0);
                for (int i = 0; i < objOrder.InvoiceItemDetail.Count; i++)
                {
                    string SrNo = objOrder.InvoiceItemDetail[i].SrNo__IT_SrNo.ToString();
                    string ID = objOrder.InvoiceItemDetail[i].Id__IT_Id.ToString();
                    string ItemID = objOrder.InvoiceItemDetail[i].ItemId__IT_ItemId.ToString();
                    string QuoteId = objOrder.InvoiceItemDetail[i].OrderId__IT_OrderId.ToString();
                    // CLeared and ComClearedManual start from the line's own values; the manual
                    // flag may be forced to "T" below.
                    string CLeared = objOrder.InvoiceItemDetail[i].Cleared__IT_Cleared;
                    string ComClearedManual = objOrder.InvoiceItemDetail[i].ManualClear__IT_ManualCLeared;

                    int ChallanQty = 0;
                    int InvQty = 0;
                    int TotalQty = 0;
                    int Flag = objOrder.InvoiceItemDetail[i].Flag__IT_Flag;

                    if (Flag == 0)
                    {
                        // Counts other order lines marked it_extra1 = 'T' that refer to the same
                        // quote, item and serial number.
                        strQry = "  SELECT count(*) challan from order_transaction where  it_extra1= 'T' " +
                           "   and it_orderId = @QuoteId  " +
                             "   and      IT_ItemId = @ItemId and IT_SRNo = @SrNo    ";
                        MySqlCommand cmdNew = new MySqlCommand(strQry, cn);
                        cmdNew.Parameters.AddWithValue("@QuoteId", QuoteId);
                        cmdNew.Parameters.AddWithValue("@ItemId", ItemID);
                        cmdNew.Parameters.AddWithValue("@SrNo", SrNo);
                        MySqlDataReader MyDataReader = cmdNew.ExecuteReader();
                        while (MyDataReader.Read())
                        {
                            ChallanQty = int.Parse(MyDataReader["challan"].ToString());
                            InvQty = int.Parse(MyDataReader["invoice"].ToString());
                            TotalQty = ChallanQty + InvQty;
                        }

                        // Any such referencing line marks the quote line as manually cleared,
                        // whatever the line's own manual flag was.
                        if (TotalQty > 0)
                            ComClearedManual = "T";
                        // The update and the count that follows use the connection returned by
                        // ConnectForReader(2), which replaces cn.
                        cn = objCmp.ConnectForReader(2);
                        string strQry1 = "Update  quote_transaction set IT_Cleared =@Cleared,IT_ManualCleared = @ManualCleared,IT_OrderId = @OrderId" +
                                        "  where IT_Id = @QuoteId and IT_ItemId = @ItemId and IT_SRNo = @SrNo" +
                                        " ";
                        MySqlCommand cmdnew = new MySqlCommand(strQry1, cn);
                        cmdnew.Parameters.AddWithValue("@Cleared", CLeared);
                        cmdnew.Parameters.AddWithValue("@ManualCleared", ComClearedManual);
                        // The quote line is matched by its quote id, item and serial number, and
                        // records the id of this order line as its OrderId.
                        cmdnew.Parameters.AddWithValue("@OrderId", ID);
                        cmdnew.Parameters.AddWithValue("@QuoteId", QuoteId);
                        cmdnew.Parameters.AddWithValue("@ItemId", ItemID);
                        cmdnew.Parameters.AddWithValue("@SrNo", SrNo);
                        cmdnew.ExecuteNonQuery();

                        cn = objCmp.ConnectForReader(2);
                        // A quote line counts as open only when neither flag is 'T'. A NULL flag
                        // makes the comparison NULL, so such a line is not counted as open.
                        strQry = "select count(*) from quote_transaction where IT_Id= @QuoteOrderId and IT_Cleared !='T' and IT_ManualCleared != 'T'";
                        MySqlCommand cmdnew2 = new MySqlCommand(strQry, cn);
                        cmdnew2.Parameters.AddWithValue("@QuoteOrderId", objChallan.OrderId__IM_OrderId);
                        int count = int.Parse(cmdnew2.ExecuteScalar().ToString());
                        // For example, a quote with three lines, two cleared and one manually
                        // cleared, gives a count of 0 and the master is set to 'T'. One line with
                        // neither flag 'T' gives 1 and sets 'F'. The master is found through the
                        // header's OrderId, while the lines are matched through each line's own
                        // OrderId.
                        if (count == 0)
                        {
                            strQry = "Update  quote_master set IM_Cleared ='T' where IM_Id = @QuoteOrderId ";

                            MySqlCommand cmdnew1 = new MySqlCommand(strQry, cn);
                            cmdnew1.Parameters.AddWithValue("@QuoteOrderId", objChallan.OrderId__IM_OrderId);
                            cmdnew1.ExecuteNonQuery();
                        }
                        else
                        {
                            strQry = "Update  quote_master set IM_Cleared ='F' where IM_Id = @QuoteOrderId ";

                            MySqlCommand cmdnew1 = new MySqlCommand(strQry, cn);
                            cmdnew1.Parameters.AddWithValue("@QuoteOrderId", objChallan.OrderId__IM_OrderId);
                            cmdnew1.ExecuteNonQuery();

                        }
                    }
                    cn.Close();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        /// <summary>
        /// Sets comp_master.cm_clear for the row whose cm_Id is OrderID. The value is false only
        /// when Flag is exactly "Delete". Any other value, including "delete", an empty string or
        /// null, sets it to true.
        /// </summary>
        public void UpdateProposalClear(string OrderID, string Flag)
        {
            try
            {
                string strQry = "";

                // Connects through ConnectForReader(1), unlike the other methods here, and
                // overwrites the shared cn.
                cn = objCmp.ConnectForReader(1);
                if (Flag != "Delete")
                {
                    strQry = "update comp_master set cm_clear = true  where cm_Id = @OrderID  ";
                    MySqlCommand cmdnew = new MySqlCommand(strQry, cn);
                    cmdnew.Parameters.AddWithValue("@OrderID", OrderID);
                    cmdnew.ExecuteNonQuery();

                }
                else
                {
                    strQry = "update comp_master set cm_clear = false  where cm_Id = @OrderID  ";
                    MySqlCommand cmdnew = new MySqlCommand(strQry, cn);
                    cmdnew.Parameters.AddWithValue("@OrderID", OrderID);
                    cmdnew.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
