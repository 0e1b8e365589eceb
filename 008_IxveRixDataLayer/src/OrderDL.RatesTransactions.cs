/*
 * Keeps a per-party item rate list in step with order entry and reads how much of an order is
 * still pending delivery. The two update methods do the same thing: for each priced line they
 * count matching rate_list rows, then either overwrite R_Rate on those rows or hand a new RateList
 * to ObjRateListDL.Save. The first method keys rows by a party id chosen from a company INI
 * setting, and the second keys them by customer, item and size. The two read methods subtract
 * summed challan and invoice quantities from ordered quantities, returning either a filtered list
 * or a filled DataTable. Every method reassigns the shared cn field through
 * objCmp.ConnectForReader() before running its SQL, and sends any exception to a message box and
 * the exception log instead of throwing it to the caller.
 */
#region Import Directives
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using ClassLibrary1;
using LorraTor;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Data;
using IxveRix.Defination;
using ABM6_Item;

#endregion


namespace IxveRix.DataLayer
{
    public partial class OrderDL
    {
        /// <summary>
        /// Writes each item's SaleRate1__IM_SRate1 into rate_list under one party id. The INI
        /// setting decides which party that is. For example, setting "4" with AgentId__IM_AgentId
        /// 12 and an item 7 priced at 250 leaves rate_list holding R_CustId 12, R_ItemId 7, R_Rate
        /// 250, whether that row already existed or not.
        /// </summary>
        public void Update_CustomerWise_Item_Rate(ref List<ABM6_Item.Item> ObjItem, baseOrder ObjInvoice)
        {
            try
            {
                // Stays 0 for any setting other than "2", "4" or "5", such as "3" or an unexpected
                // value, so the guard below skips all writes.
                Int64 CustId = 0;

                // The value is compared as a string, so it must match "1", "2", "4" or "5"
                // exactly, with no padding, for a branch to run.
                string s = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "SalesOrderNew", "ItemRateType", "1");

                if (s == "1") //No Rate List
                {
                    return;
                }
                else if (s == "2") // Customer wise rate
                {
                    CustId = ObjInvoice.CustomerId__IM_CustId;
                }
                else if (s == "4") // Agent wise rate
                {
                    CustId = ObjInvoice.AgentId__IM_AgentId;
                }
                else if (s == "5") // Transporter wise rate
                {
                    // Uses the order's rate list id as the party key. When that id is 0, it uses
                    // the customer id in its place.
                    CustId = ObjInvoice.RateListId__IM_RateListId;
                    if (ObjInvoice.RateListId__IM_RateListId == 0)
                    {
                        CustId = ObjInvoice.CustomerId__IM_CustId;
                    }
                }

                // A zero or negative party id means the order gives no party to attach rates to,
                // so nothing is written.
                if (CustId > 0)
                {
                    for (int i = 0; i < ObjItem.Count; i++)
                    {
                        // Items with a zero or negative sale rate are left out, so an unpriced
                        // item never overwrites a rate that is already stored.
                        if (ObjItem[i].SaleRate1__IM_SRate1 > 0)
                        {
                            // cn is a shared field that is replaced on every priced item. The
                            // count, the update and the values passed to Save all use whatever it
                            // holds at that point.
                            cn = objCmp.ConnectForReader();
                            string cs = "select count(*) from rate_list where R_CustId = " + CustId + " and R_ItemId = " + ObjItem[i].Id__IM_ItemId;
                            MySqlCommand cm_c = new MySqlCommand(cs, cn);
                            // count(*) comes back as a numeric scalar and is parsed through its
                            // string form. A result of 0 chooses the insert branch below.
                            int Count = int.Parse(cm_c.ExecuteScalar().ToString());
                            // If earlier saves left duplicate rows for the same party and item,
                            // the count is above 1 and the update below changes all of them
                            // together.
                            if (Count > 0)
                            {
                                MySqlCommand cm = new MySqlCommand("UPdate rate_list Set R_Rate=" + ObjItem[i].SaleRate1__IM_SRate1 + " where R_ItemId=" + ObjItem[i].Id__IM_ItemId + " and R_CustId = " + CustId + "", cn);
                                cm.ExecuteNonQuery();
                            }
                            else
                            {
                                RateList objRateList = new RateList();
                                objRateList.CustId__R_CustId = CustId;
                                objRateList.ItemId__R_ItemId = ObjItem[i].Id__IM_ItemId;
                                objRateList.Rate__R_Rate = ObjItem[i].SaleRate1__IM_SRate1;
                                // The "New" flag marks the object for ObjRateListDL.Save as a row
                                // to create, because the count just showed that none exists.
                                objRateList.SaveFlag = "New";
                                int j = ObjRateListDL.Save(objRateList);
                            }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                // Each exception is caught here, shown and logged, and the method then returns
                // normally. Items handled before the failure keep their new rates, later items are
                // not touched, and the caller gets no sign that anything failed.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Records the rate of each order line once for each garment size that has a quantity on
        /// that line. Rows are keyed by customer, item and the R_Size text. Unlike the method
        /// above, it ignores the ItemRateType setting and always uses the customer id.
        /// </summary>
        public void Update_CustomerWise_Item_Rate_Size(baseOrder ObjInvoice)
        {
            try
            {
                Int64 CustId = ObjInvoice.CustomerId__IM_CustId;
                // Casts the base order to Order to reach InvoiceItemDetail. If another baseOrder
                // subtype is passed, the cast throws, which the catch below reports before any row
                // is written.
                Order Obj = (Order)ObjInvoice;
                for (int i = 0; i < Obj.InvoiceItemDetail.Count; i++)
                {
                    // A line with a zero rate is skipped for every size, even when it has size
                    // quantities.
                    if (Obj.InvoiceItemDetail[i].Rate__IT_Rate > 0)
                    {
                        // Each size block below follows the same steps: a positive quantity in
                        // that size column leads to a count on customer, item and size, then an
                        // update or a save of a new row. Example: a line at rate 180 with S 2, M 0
                        // and L 3 writes or updates the 'S' and 'L' rows at 180 and leaves 'M'
                        // alone. Only the sizes S, M, L, XL, 2XL, 3XL and 4XL are checked.
                        if (Obj.InvoiceItemDetail[i].S__IT_S > 0)
                        {
                            cn = objCmp.ConnectForReader();
                            // The size letter is part of the key, so one customer and item can
                            // hold a separate rate row for each size.
                            string cs = "select count(*) from rate_list where R_CustId = " + CustId + " and R_ItemId = " + Obj.InvoiceItemDetail[i].ItemId__IT_ItemId + " and R_Size = 'S'";
                            MySqlCommand cm_c = new MySqlCommand(cs, cn);
                            int Count = int.Parse(cm_c.ExecuteScalar().ToString());
                            // A count above zero updates every row for this customer, item and
                            // size, and each one gets the same line rate.
                            if (Count > 0)
                            {
                                MySqlCommand cm = new MySqlCommand("UPdate rate_list Set R_Rate=" + Obj.InvoiceItemDetail[i].Rate__IT_Rate + " where R_ItemId=" + Obj.InvoiceItemDetail[i].ItemId__IT_ItemId + " and R_CustId = " + CustId + " and R_Size = 'S'", cn);
                                cm.ExecuteNonQuery();
                            }
                            else
                            {
                                RateList objRateList = new RateList();
                                objRateList.CustId__R_CustId = CustId;
                                // R_Size must be stored as exactly the text the count query
                                // compares against. Otherwise the next save would not find this
                                // row and would add another.
                                objRateList.Size__R_Size = "S";
                                objRateList.ItemId__R_ItemId = Obj.InvoiceItemDetail[i].ItemId__IT_ItemId;
                                objRateList.Rate__R_Rate = Obj.InvoiceItemDetail[i].Rate__IT_Rate;
                                objRateList.SaveFlag = "New";
                                int j = ObjRateListDL.Save(objRateList);
                            }
                        }
                        // The same steps as the S block, with the key 'M'.
                        if (Obj.InvoiceItemDetail[i].M__IT_M > 0)
                        {
                            cn = objCmp.ConnectForReader();
                            string cs = "select count(*) from rate_list where R_CustId = " + CustId + " and R_ItemId = " + Obj.InvoiceItemDetail[i].ItemId__IT_ItemId + " and R_Size = 'M'";
                            MySqlCommand cm_c = new MySqlCommand(cs, cn);
                            int Count = int.Parse(cm_c.ExecuteScalar().ToString());
                            if (Count > 0)
                            {
                                MySqlCommand cm = new MySqlCommand("UPdate rate_list Set R_Rate=" + Obj.InvoiceItemDetail[i].Rate__IT_Rate + " where R_ItemId=" + Obj.InvoiceItemDetail[i].ItemId__IT_ItemId + " and R_CustId = " + CustId + " and R_Size = 'M'", cn);
                                cm.ExecuteNonQuery();
                            }
                            else
                            {
                                RateList objRateList = new RateList();
                                objRateList.CustId__R_CustId = CustId;
                                objRateList.Size__R_Size = "M";
                                objRateList.ItemId__R_ItemId = Obj.InvoiceItemDetail[i].ItemId__IT_ItemId;
                                objRateList.Rate__R_Rate = Obj.InvoiceItemDetail[i].Rate__IT_Rate;
                                objRateList.SaveFlag = "New";
                                int j = ObjRateListDL.Save(objRateList);
                            }
                        }
                        // The same steps, with the key 'L'.
                        if (Obj.InvoiceItemDetail[i].L__IT_L > 0)
                        {
                            cn = objCmp.ConnectForReader();
                            string cs = "select count(*) from rate_list where R_CustId = " + CustId + " and R_ItemId = " + Obj.InvoiceItemDetail[i].ItemId__IT_ItemId + " and R_Size = 'L'";
                            MySqlCommand cm_c = new MySqlCommand(cs, cn);
                            int Count = int.Parse(cm_c.ExecuteScalar().ToString());
                            if (Count > 0)
                            {
                                MySqlCommand cm = new MySqlCommand("UPdate rate_list Set R_Rate=" + Obj.InvoiceItemDetail[i].Rate__IT_Rate + " where R_ItemId=" + Obj.InvoiceItemDetail[i].ItemId__IT_ItemId + " and R_CustId = " + CustId + " and R_Size = 'L'", cn);
                                cm.ExecuteNonQuery();
                            }
                            else
                            {
                                RateList objRateList = new RateList();
                                objRateList.CustId__R_CustId = CustId;
                                objRateList.Size__R_Size = "L";
                                objRateList.ItemId__R_ItemId = Obj.InvoiceItemDetail[i].ItemId__IT_ItemId;
                                objRateList.Rate__R_Rate = Obj.InvoiceItemDetail[i].Rate__IT_Rate;
                                objRateList.SaveFlag = "New";
                                int j = ObjRateListDL.Save(objRateList);
                            }
                        }
                        // The same steps, with the key 'XL'.
                        if (Obj.InvoiceItemDetail[i].XL__IT_XL > 0)
                        {
                            cn = objCmp.ConnectForReader();
                            string cs = "select count(*) from rate_list where R_CustId = " + CustId + " and R_ItemId = " + Obj.InvoiceItemDetail[i].ItemId__IT_ItemId + " and R_Size = 'XL'";
                            MySqlCommand cm_c = new MySqlCommand(cs, cn);
                            int Count = int.Parse(cm_c.ExecuteScalar().ToString());
                            if (Count > 0)
                            {
                                MySqlCommand cm = new MySqlCommand("UPdate rate_list Set R_Rate=" + Obj.InvoiceItemDetail[i].Rate__IT_Rate + " where R_ItemId=" + Obj.InvoiceItemDetail[i].ItemId__IT_ItemId + " and R_CustId = " + CustId + " and R_Size = 'XL'", cn);
                                cm.ExecuteNonQuery();
                            }
                            else
                            {
                                RateList objRateList = new RateList();
                                objRateList.CustId__R_CustId = CustId;
                                objRateList.Size__R_Size = "XL";
                                objRateList.ItemId__R_ItemId = Obj.InvoiceItemDetail[i].ItemId__IT_ItemId;
                                objRateList.Rate__R_Rate = Obj.InvoiceItemDetail[i].Rate__IT_Rate;
                                objRateList.SaveFlag = "New";
                                int j = ObjRateListDL.Save(objRateList);
                            }
                        }
                        // The same steps, with the key '2XL'. The property name TwoXL__IT_2XL is
                        // matched to the text '2XL'.
                        if (Obj.InvoiceItemDetail[i].TwoXL__IT_2XL > 0)
                        {
                            cn = objCmp.ConnectForReader();
                            string cs = "select count(*) from rate_list where R_CustId = " + CustId + " and R_ItemId = " + Obj.InvoiceItemDetail[i].ItemId__IT_ItemId + " and R_Size = '2XL'";
                            MySqlCommand cm_c = new MySqlCommand(cs, cn);
                            int Count = int.Parse(cm_c.ExecuteScalar().ToString());
                            if (Count > 0)
                            {
                                MySqlCommand cm = new MySqlCommand("UPdate rate_list Set R_Rate=" + Obj.InvoiceItemDetail[i].Rate__IT_Rate + " where R_ItemId=" + Obj.InvoiceItemDetail[i].ItemId__IT_ItemId + " and R_CustId = " + CustId + " and R_Size = '2XL'", cn);
                                cm.ExecuteNonQuery();
                            }
                            else
                            {
                                RateList objRateList = new RateList();
                                objRateList.CustId__R_CustId = CustId;
                                objRateList.Size__R_Size = "2XL";
                                objRateList.ItemId__R_ItemId = Obj.InvoiceItemDetail[i].ItemId__IT_ItemId;
                                objRateList.Rate__R_Rate = Obj.InvoiceItemDetail[i].Rate__IT_Rate;
                                objRateList.SaveFlag = "New";
                                int j = ObjRateListDL.Save(objRateList);
                            }
                        }
                        // The same steps, with the key '3XL'.
                        if (Obj.InvoiceItemDetail[i].ThreeXL__IT_3XL > 0)
                        {
                            cn = objCmp.ConnectForReader();
                            string cs = "select count(*) from rate_list where R_CustId = " + CustId + " and R_ItemId = " + Obj.InvoiceItemDetail[i].ItemId__IT_ItemId + " and R_Size = '3XL'";
                            MySqlCommand cm_c = new MySqlCommand(cs, cn);
                            int Count = int.Parse(cm_c.ExecuteScalar().ToString());
                            if (Count > 0)
                            {
                                MySqlCommand cm = new MySqlCommand("UPdate rate_list Set R_Rate=" + Obj.InvoiceItemDetail[i].Rate__IT_Rate + " where R_ItemId=" + Obj.InvoiceItemDetail[i].ItemId__IT_ItemId + " and R_CustId = " + CustId + " and R_Size = '3XL'", cn);
                                cm.ExecuteNonQuery();
                            }
                            else
                            {
                                RateList objRateList = new RateList();
                                objRateList.CustId__R_CustId = CustId;
                                objRateList.Size__R_Size = "3XL";
                                objRateList.ItemId__R_ItemId = Obj.InvoiceItemDetail[i].ItemId__IT_ItemId;
                                objRateList.Rate__R_Rate = Obj.InvoiceItemDetail[i].Rate__IT_Rate;
                                objRateList.SaveFlag = "New";
                                int j = ObjRateListDL.Save(objRateList);
                            }
                        }
                        // The same steps, with the key '4XL'. This is the last size checked.
                        if (Obj.InvoiceItemDetail[i].FourXL__IT_4XL > 0)
                        {
                            cn = objCmp.ConnectForReader();
                            string cs = "select count(*) from rate_list where R_CustId = " + CustId + " and R_ItemId = " + Obj.InvoiceItemDetail[i].ItemId__IT_ItemId + " and R_Size = '4XL'";
                            MySqlCommand cm_c = new MySqlCommand(cs, cn);
                            int Count = int.Parse(cm_c.ExecuteScalar().ToString());
                            if (Count > 0)
                            {
                                MySqlCommand cm = new MySqlCommand("UPdate rate_list Set R_Rate=" + Obj.InvoiceItemDetail[i].Rate__IT_Rate + " where R_ItemId=" + Obj.InvoiceItemDetail[i].ItemId__IT_ItemId + " and R_CustId = " + CustId + " and R_Size = '4XL'", cn);
                                cm.ExecuteNonQuery();
                            }
                            else
                            {
                                RateList objRateList = new RateList();
                                objRateList.CustId__R_CustId = CustId;
                                objRateList.Size__R_Size = "4XL";
                                objRateList.ItemId__R_ItemId = Obj.InvoiceItemDetail[i].ItemId__IT_ItemId;
                                objRateList.Rate__R_Rate = Obj.InvoiceItemDetail[i].Rate__IT_Rate;
                                objRateList.SaveFlag = "New";
                                int j = ObjRateListDL.Save(objRateList);
                            }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                // As in the first method, a failure partway through leaves the earlier sizes and
                // lines saved and returns without telling the caller.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns the lines of one order that still have quantity left to deliver. It subtracts
        /// the summed challan and invoice pieces from each line's ordered pieces. It returns an
        /// empty list when every line is fully covered, cleared or manually cleared, and null when
        /// an exception occurs.
        /// </summary>
        public List<OrderTransaction> ReadTransactionForBallagee(long SelectedId)
        {
            try
            {
                List<OrderTransaction> objList = new List<OrderTransaction>();

                string SqlStr = "";
                SqlStr = "select * from ";
                SqlStr = SqlStr + " (select OT.*,I.IM_ItemName ItemName ";
                SqlStr = SqlStr + " from  order_transaction OT  ,items I";
                // The inner query OT keeps only lines of this order that are neither cleared nor
                // manually cleared, together with each item's name.
                SqlStr = SqlStr + " where OT.IT_ItemId = I.IM_ItemId " +
                                "and OT.IT_Id = " + SelectedId +
                        " and OT.IT_Cleared != 'T' and IT_Manualcleared != 'T') OT LEFT JOIN";

                // CT sums pieces from uncleared challan rows with IT_Flag 0 across all orders. The
                // join on order id, item id and serial number then matches each sum to its order
                // line.
                SqlStr = SqlStr + " (select sum(IT_Pcs) InvQty , IT_OrderId ,IT_ItemId, It_SRNo from challan_transaction where IT_Flag = 0  and IT_Cleared !='T'";
                SqlStr = SqlStr + "  Group by IT_SrNO,IT_OrderId) CT";
                SqlStr = SqlStr + " on OT.IT_Id = CT.IT_OrderId AND OT.IT_ItemId = CT.IT_ItemId  and OT.IT_SrNo = CT.IT_SrNo";

                // IT1 sums invoice pieces for this order only, counting rows with IT_Flag 0 and
                // IT_Extra2 '0'. Both joins are LEFT joins, so a line with no challan or invoice
                // still appears, with null sums.
                SqlStr = SqlStr + " left join(select sum(It_Pcs) InvoiceQTY ,IT_OrderId ,IT_ItemId, It_SRNo from invoice_transaction where IT_OrderId = " + SelectedId + " and  IT_Flag = 0  and IT_Extra2 = '0' group by IT_SrNO,IT_OrderId) IT1  ";
                SqlStr = SqlStr + "  ON  OT.IT_Id = IT1.IT_OrderId AND OT.IT_ItemId = IT1.IT_ItemId  and OT.IT_SrNo = IT1.IT_SrNo";

                cn = objCmp.ConnectForReader();
                MySqlCommand SelectCommand = new MySqlCommand(SqlStr, cn);
                MySqlDataReader mySqlDataReader = SelectCommand.ExecuteReader();

                while (mySqlDataReader.Read())
                {
                    // These totals are reset for each row, so a null sum on one line cannot carry
                    // over a value from the line before it.
                    double MRP = 0;
                    double InvQty = 0;
                    double InvcQty = 0;
                    double TotalInvQty = 0;

                    OrderTransaction ls = new OrderTransaction();
                    ls.Id__IT_Id = Convert.ToInt64(mySqlDataReader["It_Id"].ToString());
                    ls.ItemId__IT_ItemId = Convert.ToInt32(mySqlDataReader["IT_ItemId"].ToString());
                    ls.ItemName = mySqlDataReader["Itemname"].ToString();

                    // The local named MRP holds the ordered IT_Pcs, not a price. It is the
                    // quantity that the delivered totals are subtracted from.
                    MRP = Convert.ToDouble(mySqlDataReader["IT_Pcs"].ToString());
                    ls.Rate__IT_Rate = Convert.ToDouble(mySqlDataReader["IT_Rate"].ToString());
                    ls.SubTotal__IT_SubTotal = Convert.ToDouble(mySqlDataReader["IT_SubTotal"].ToString());
                    ls.Desc2__IT_Desc2 = mySqlDataReader["IT_Desc2"].ToString();
                    ls.Desc3__IT_Desc3 = mySqlDataReader["IT_Desc3"].ToString();
                    ls.SrNo__IT_SrNo = int.Parse(mySqlDataReader["IT_SRNo"].ToString());
                    ls.Remark1__IT_Remark1 = mySqlDataReader["IT_Remark1"].ToString();
                    ls.Remark3__IT_Remark3 = mySqlDataReader["IT_Remark3"].ToString();

                    // A sum with no matching challan rows comes back as DBNull, and its ToString()
                    // gives an empty string. This test therefore leaves InvQty at 0 in that case.
                    if (mySqlDataReader["InvQty"] != null && mySqlDataReader["InvQty"].ToString() != "")
                    {
                        InvQty = Convert.ToDouble(mySqlDataReader["InvQty"].ToString());
                    }
                    if (mySqlDataReader["InvoiceQTY"] != null && mySqlDataReader["InvoiceQTY"].ToString() != "")
                    {
                        InvcQty = Convert.ToDouble(mySqlDataReader["InvoiceQTY"].ToString());
                    }
                    // Challan and invoice pieces are added together as one delivered total.
                    // Example: ordered 100, challan 30, invoice 20 gives a total of 50.
                    TotalInvQty = InvQty + InvcQty;

                    // The returned object reuses fields for other purposes: MRP__IT_MRP holds
                    // ordered pieces, Mtrs__IT_Mtrs holds delivered pieces, and Pcs__IT_Pcs holds
                    // what remains. With the numbers above, these are 100, 50 and 50.
                    ls.MRP__IT_MRP = MRP;
                    ls.Mtrs__IT_Mtrs = TotalInvQty;
                    ls.Pcs__IT_Pcs = MRP - TotalInvQty;

                    // A line is kept only while ordered pieces are more than delivered pieces.
                    // Delivering exactly 100 of 100, or more, drops the line.
                    if (ls.MRP__IT_MRP > ls.Mtrs__IT_Mtrs)
                    {
                        objList.Add(ls);
                    }
                }
                // The reader is closed only on this success path. An exception while reading goes
                // straight to the catch.
                mySqlDataReader.Close();

                return objList;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // null, not an empty list, tells the caller that the read failed. An empty list
                // means the read worked and nothing was pending.
                return null;
            }
        }
        /// <summary>
        /// Fills dt with the pending quantities for an order, in total and for each size from XS to
        /// 10XL. It joins item, group and colour details to each line. ItemId, SrNo and No narrow
        /// the lines only when they are positive. DataAdapter.Fill adds rows to whatever dt already
        /// holds.
        /// </summary>
        public void ReadTransactionForZENVATEC(Int64 SelectedId, int ItemId, int SrNo, int No, ref DataTable dt)
        {
            try
            {
                string SqlStr = "";
                // ifnull turns a missing invoice sum into 0, so a line with no invoices shows
                // InvQty 0 and Pending equal to its full IT_Pcs. Example: IT_Pcs 12 with 5
                // invoiced gives InvQty 5 and Pending 7.
                SqlStr = SqlStr + "  select A.*,ifnull(B.InvQty,0) InvQty, (A.IT_Pcs - ifnull(B.InvQty,0))  Pending,  " + Environment.NewLine;
                // Despite the Inv prefix, these size columns hold the remaining quantity, not the
                // invoiced one. Example: IT_M 4 with 1 invoiced in M gives InvM 3.
                SqlStr = SqlStr + "  (A.IT_XS - ifnull(B.InvXS,0))  InvXS,  " + Environment.NewLine;
                SqlStr = SqlStr + "  (A.IT_S - ifnull(B.InvS,0))  InvS,  " + Environment.NewLine;
                SqlStr = SqlStr + "  (A.IT_M - ifnull(B.InvM,0))  InvM,(A.IT_L - ifnull(B.InvL,0))  InvL,  " + Environment.NewLine;
                SqlStr = SqlStr + "  (A.IT_XL - ifnull(B.InvXL,0))  InvXL,(A.IT_2XL- ifnull(B.Inv2XL,0))  Inv2XL,  " + Environment.NewLine;
                SqlStr = SqlStr + "  (A.IT_3XL - ifnull(B.Inv3XL,0))  Inv3XL,(A.IT_4XL - ifnull(B.Inv4XL,0))  Inv4XL,  " + Environment.NewLine;
                SqlStr = SqlStr + "  (A.IT_5XL - ifnull(B.Inv5XL,0))  Inv5XL,(A.IT_6XL - ifnull(B.Inv6XL,0))  Inv6XL,  " + Environment.NewLine;
                SqlStr = SqlStr + "  (A.IT_7XL - ifnull(B.Inv7XL,0))  Inv7XL,(A.IT_8XL - ifnull(B.Inv8XL,0))  Inv8XL,  " + Environment.NewLine;
                SqlStr = SqlStr + "  (A.IT_9XL - ifnull(B.Inv9XL,0))  Inv9XL,(A.IT_10XL - ifnull(B.Inv10XL,0))  Inv10XL  " + Environment.NewLine;
                SqlStr = SqlStr + "  from  (  " + Environment.NewLine;
                SqlStr = SqlStr + "  select OT.*,I.IM_ItemName ItemName ,G.IM_Itemname GrpName ,I.IM_GrpNo GrpId ,CM.CM_ColorCode ColorCode " + Environment.NewLine;
                SqlStr = SqlStr + "  from  order_transaction OT  ,items I,items G ,color_master CM " + Environment.NewLine;
                // These are inner joins, so a line whose item, group item or colour id has no
                // matching row is left out of the result altogether.
                SqlStr = SqlStr + "  where OT.IT_ItemId = I.IM_ItemId  and   G.IM_ItemId = I.IM_GrpNo     and OT.IT_ColorIds = CM.CM_Id " + Environment.NewLine;
                SqlStr = SqlStr + "  and OT.IT_Id = " + SelectedId + "  " + Environment.NewLine;

                // A value of 0 or less in ItemId, SrNo or No adds no condition, so that argument
                // does not narrow the result.
                if (ItemId > 0)
                {
                    SqlStr = SqlStr + "  and OT.IT_ItemId = " + ItemId + "  " + Environment.NewLine;
                }
                if (SrNo > 0)
                {
                    SqlStr = SqlStr + "  and OT.IT_SrNo = " + SrNo + "  " + Environment.NewLine;
                }
                if (No > 0)
                {
                    SqlStr = SqlStr + "  and OT.IT_Itemid1 = " + No + "  " + Environment.NewLine;
                }

                // As in the list read above, cleared and manually cleared lines never appear, so
                // their quantities are not reported as pending.
                SqlStr = SqlStr + "  and OT.IT_Cleared != 'T' and IT_Manualcleared != 'T')  A  " + Environment.NewLine;
                SqlStr = SqlStr + "  LEFT JOIN (select sum(IT_Pcs) InvQty, sum(IT_XS) InvXS , sum(IT_S) InvS,sum(IT_M) InvM,sum(IT_L) InvL,  " + Environment.NewLine;
                SqlStr = SqlStr + "  sum(IT_XL) InvXL,sum(IT_2XL) Inv2XL,sum(IT_3XL) Inv3XL,sum(IT_4XL) Inv4XL,  " + Environment.NewLine;
                SqlStr = SqlStr + "  sum(IT_5XL) Inv5XL,sum(IT_6XL) Inv6XL,sum(IT_7XL) Inv7XL,sum(IT_8XL) Inv8XL,sum(IT_9XL) Inv9XL,sum(IT_10XL) Inv10XL,  " + Environment.NewLine;
                SqlStr = SqlStr + "  IT_OrderId OrderId, IT_ItemId ItemId, IT_Flag Flag  ,IT_ItemId1 ItemId1  " + Environment.NewLine;
                // B sums invoice rows across all orders that have a positive IT_OrderId. The join
                // condition below is what narrows those sums to the selected order.
                SqlStr = SqlStr + "  from invoice_transaction where IT_OrderId > 0  " + Environment.NewLine;
                // Grouping by flag, item, order and IT_Itemid1 gives one sum row per combination.
                // That is why the join needs all four keys to match a single order line.
                SqlStr = SqlStr + "  Group by IT_Flag,IT_ItemId,IT_OrderId,IT_Itemid1 ) B  " + Environment.NewLine;
                // Invoice rows are matched to order lines by comparing the invoice's IT_Flag with
                // the order line's IT_SrNo, not a serial column in the invoice.
                SqlStr = SqlStr + "  on A.IT_Id = B.OrderId AND A.IT_ItemId = B.ItemId  and A.IT_SrNo = B.Flag   and A.IT_ItemId1 = B.ItemId1 " + Environment.NewLine;
                // Rows come back sorted by item name, then serial number, then IT_ItemId1. Rows
                // for the same item therefore sit next to each other in dt.
                SqlStr = SqlStr + " order by A.ItemName,A.IT_SrNo,A.IT_ItemId1";

                cn = objCmp.ConnectForReader();
                MySqlDataAdapter mySqlDataAdapter = new MySqlDataAdapter(SqlStr, cn);
                // Fill runs the query and loads the rows into dt.
                mySqlDataAdapter.Fill(dt);
            }
            catch (Exception Ex)
            {
                // On failure, dt keeps whatever it held before the call, plus any rows Fill had
                // already added. The caller gets no exception, only the message box and the log
                // entry.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
