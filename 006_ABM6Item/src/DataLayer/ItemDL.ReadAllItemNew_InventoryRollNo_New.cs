/*
 * Builds a per-roll stock report for items from stock_master. A first grouped query finds the item
 * ids that have inward entries matching the filter: sales returns when Flag is "T", purchases
 * otherwise. For each of those ids, a second query joins the item master (A) with per-roll inward
 * totals (B) and per-roll outward totals (C), and each row becomes an Item carrying in and out
 * quantities. Rate and balance-quantity conditions from ItemFilter are applied in C# after the
 * rows are read. AddFilterParameters binds the named parameters that both queries use, and
 * SplitSalesAccIds and SalesAccIdPlaceholders split the account list the same way, so every
 * @SalesAccIdN placeholder has a matching value.
 */
using System;
using System.Data;
using ABM6_Item.Defination;

using System.Collections.Generic;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Reflection;
using LorraTor;
using System.Linq;






namespace ABM6_Item.DataLayer
{
    public partial class ItemDL : baseItem
    {

        public List<Item> ReadAllItemNew_InventoryRollNo_New(ItemFilter ObjFilter)
        {
            List<Item> oItems;
            string vSql;
            int Filter;
            string fromDate, toDate;
            // Declared outside the try so the catch block can close a reader that is still open
            // when an exception is thrown.
            MySqlDataReader dr = null;

            try
            {
                oItems = new List<Item>();


                vSql = "";
                Filter = 0;
                Filter = vSql.Length;
                Filter = Filter - 1;


                // Both dates are formatted as year-month-day text because they are pasted into the
                // SQL as string literals and compared against date(S_Date).
                fromDate = ObjFilter.FromDate.ToString("yyyy-MM-dd");
                toDate = ObjFilter.ToDate.ToString("yyyy-MM-dd");
                // The first query only collects distinct item ids (Group By S_ItemId) that have
                // qualifying inward stock; the per-roll detail is fetched later, one item at a
                // time.
                vSql = vSql + "   select S_ItemId ";
                vSql = vSql + " from stock_master S ";
                // Flag "T" switches the report to sales-return entries ('SR'); any other value
                // reads purchase entries ('P'). The inner query makes the same choice, so the two
                // queries stay aligned.
                if (ObjFilter.Flag == "T")
                    vSql = vSql + "   where   S_vouchertype = 'SR'   ";

                else
                    vSql = vSql + " where   S_vouchertype = 'P'   ";

                // Only inward movements (sign '+') decide which items appear at all.
                vSql = vSql + "  and  S_QtySign = '+'  ";

                // An ItemId of 0 or less means every item; a positive id limits the report to that
                // single item.
                if (ObjFilter.ItemId > 0) vSql = vSql + " and S_ItemId = " + ObjFilter.ItemId;

                // An empty string means no filter. The bound value gets a trailing % in
                // AddFilterParameters, so this is a prefix match on the bill number.
                if (ObjFilter.CustRefNo != "") vSql = vSql + " and S_BillNo like @CustRefNo ";
                // The placeholders are generated as @SalesAccId0, @SalesAccId1 and so on, one per
                // comma-separated id, and AddFilterParameters binds the same names in the same
                // order.
                if (ObjFilter.SalesAccIds != "") vSql = vSql + " and S_SalesAccId in (" + SalesAccIdPlaceholders(ObjFilter.SalesAccIds) + ") ";
                if (ObjFilter.SuppId > 0) vSql = vSql + "  and S.S_AccId  = '" + ObjFilter.SuppId + "' ";

                if (ObjFilter.RollNo != "") vSql = vSql + "  AND S_Rollno= @RollNo ";
                if (ObjFilter.Category != "") vSql = vSql + "  AND S_Category= @Category ";
                // A single space in Cleared means the cleared state is not filtered; any other
                // character must equal S_Cleared.
                if (ObjFilter.Cleared != ' ') vSql = vSql + "  AND S_Cleared= @Cleared ";

                // When LastYearFlag is "T", both the financial-year and date-range conditions are
                // dropped, so entries from every year and date are included.
                if (ObjFilter.LastYearFlag == "T")
                {
                }
                else
                {
                    vSql = vSql + " AND   S_Year = '" + objCmp.CurrentYear + "'   ";

                    vSql = vSql + " and  date(S_Date) BETWEEN   ('" + fromDate + "') AND  ( '" + toDate + "') ";

                }
                vSql = vSql + "  Group By S_ItemId   ";

                // cn is a connection field shared with the rest of the class. It is closed right
                // after Fill, because the second query opens its own connection for each item.
                cn = objCmp.ConnectForReader(0);

                MySqlDataAdapter da = new MySqlDataAdapter(vSql, cn);
                // Every filter parameter is added, including those whose placeholders the SQL text
                // leaves out because their filter is empty.
                AddFilterParameters(da.SelectCommand, ObjFilter);

                DataTable dt_Item = new DataTable();

                da.Fill(dt_Item);

                cn.Close();


                // One detail query is run for each item id returned by the first query, in the
                // order the ids come back.
                for (int j = 0; j < dt_Item.Rows.Count; j++)
                {
                    // Overwriting ItemId makes every "ItemId > 0" condition below restrict the
                    // detail query to this item. The caller's filter object is left holding the
                    // last id processed.
                    ObjFilter.ItemId = long.Parse(dt_Item.Rows[j]["S_ItemId"].ToString());

                    // Derived table A holds active items (IM_Flag 'I' and not marked deleted),
                    // ordered by name and optionally limited to one group.
                    vSql = "select * from (";
                    vSql = vSql + " select * from items where IM_Flag = 'I'  AND IM_DeleteFlag != 'T' ";
                    // GrpNo 0 means all groups.
                    if (ObjFilter.GrpNo == 0)
                    {
                    }
                    else
                    {
                        vSql = vSql + " and IM_GrpNo=" + ObjFilter.GrpNo;
                    }
                    if (ObjFilter.ItemId > 0) vSql = vSql + " and IM_ItemId = " + ObjFilter.ItemId;
                    vSql = vSql + " order by IM_ItemName ) A";
                    // FilterAccType "T" uses a left join, so an item with no matching inward roll
                    // still produces a row whose B columns are null. Otherwise an inner join drops
                    // such items.
                    if (ObjFilter.FilterAccType == "T")
                        vSql = vSql + " Left join ";
                    else
                        vSql = vSql + " join ";
                    // Derived table B sums inward quantity per item, roll and serial number. It
                    // also carries the supplier name and the line's shade, TP, OZ and width
                    // columns, under the aliases the reader uses below.
                    vSql = vSql + "   (select Sum(s_qty) InWord,S_ItemId,S_Rollno RollNo,S_Category Category,S_Qtysign,S_SalesAccId,S_Cleared,S_Id,S_BillNo,S_Date,S_AccId,S_Rate,IM_LRNo LrNo,IM_Id,AM.AM_AccName SuppName,IT.it_extra1 Shade, It_Desc4 TP,IT_Extra3 OZ,IT_Extra4 Width,S_Year  ";
                    vSql = vSql + " from stock_master S ,account_master AM ,";
                    // Sales returns read the invoice tables and purchases read the purchase
                    // tables. Both are aliased IM and IT, so the shared join conditions that
                    // follow work for either choice.
                    if (ObjFilter.Flag == "T")
                        vSql = vSql + " invoice_master IM , invoice_transaction IT  where   S_vouchertype = 'SR'   ";
                    
                    
                    else
                        vSql = vSql + " purchase_master IM, purchase_transaction IT  where   S_vouchertype = 'P'   ";


                    // Each stock row is tied to its voucher line by voucher id, item, roll number
                    // (IT_Desc3), serial number and, on the next line, category (IT_Desc1), and to
                    // its account for the supplier name.
                    vSql = vSql + "  and  S_QtySign = '+'   and S.S_Id = IM.IM_Id  and IM.IM_Id = IT.It_Id and S.S_ItemId = IT.IT_ItemId and S.S_Rollno = IT.IT_Desc3   AND S.S_SRNo = IT.IT_SRNo";
                    vSql = vSql + " AND S.S_Category = IT.IT_Desc1 and AM.AM_AccId = S.S_AccId ";

                    // The LR number prefix filter exists only in the detail query, so the first
                    // query can return item ids that end up with no rows here.
                    if (ObjFilter.LRNo != "") vSql = vSql + " and IM.IM_LRNo like @LRNo ";
                    if (ObjFilter.ItemId > 0) vSql = vSql + " and S_ItemId = " + ObjFilter.ItemId;
                    if (ObjFilter.CustRefNo != "") vSql = vSql + " and S_BillNo like @CustRefNo ";
                    if (ObjFilter.SalesAccIds != "") vSql = vSql + " and S_SalesAccId in (" + SalesAccIdPlaceholders(ObjFilter.SalesAccIds) + ") ";
                    if (ObjFilter.SuppId > 0) vSql = vSql + "  and S.S_AccId  = '" + ObjFilter.SuppId + "' ";

                    if (ObjFilter.RollNo != "") vSql = vSql + "  AND S_Rollno= @RollNo ";
                    if (ObjFilter.Category != "") vSql = vSql + "  AND S_Category= @Category ";
                    if (ObjFilter.Cleared != ' ') vSql = vSql + "  AND S_Cleared= @Cleared ";

                    if (ObjFilter.LastYearFlag == "T")
                    {
                    }
                    else
                    {
                        vSql = vSql + " AND   S_Year = '" + objCmp.CurrentYear + "'   ";

                        vSql = vSql + " and  date(S_Date) BETWEEN   ('" + fromDate + "') AND  ( '" + toDate + "') ";

                    }
                    // Grouping by roll and serial number gives one B row per roll line, which is
                    // joined to A on item id.
                    vSql = vSql + "  Group By S_ItemId,S_RollNo,S_SrNo) B on A.Im_ItemId = B.S_ItemId  ";
                    // Derived table C sums outward quantity per item and roll. It is left-joined,
                    // so rolls with no outward movement keep a null OutWord.
                    vSql = vSql + " left join (select Sum(S_qty) OutWord,S_ItemId,S_Rollno,S_Qtysign,S_SalesAccId ";
                    // For sales returns with Cleared 'F', outward rows are joined to
                    // invoice_transaction to get IT_RefId. Further down, that column ties each
                    // outward total to the specific inward voucher in B (C.IT_RefId = B.S_Id).
                    if (ObjFilter.Flag == "T" && ObjFilter.Cleared == 'F')
                        vSql = vSql + ",IT_RefId from stock_master, invoice_transaction  where S_QtySign = '-' and S_Id = IT_Id";
                    else
                        vSql = vSql + " from stock_master  where S_QtySign = '-'";
                    if (ObjFilter.SalesAccIds != "") vSql = vSql + " and S_SalesAccId in( " + SalesAccIdPlaceholders(ObjFilter.SalesAccIds) + ") ";

                    if (ObjFilter.RollNo != "") vSql = vSql + "  AND S_Rollno= @RollNo ";
                    if (ObjFilter.Category != "") vSql = vSql + "  AND S_Category= @Category ";
                    vSql = vSql + "  AND S_VoucherType IN ('I','PR')    ";
                    if (ObjFilter.Flag == "T")
                        vSql = vSql + "  AND S_EntryNo = 'SR' ";
                    else
                        vSql = vSql + "  AND S_EntryNo != 'SR' ";

                    if (ObjFilter.ItemId > 0) vSql = vSql + " and S_ItemId = " + ObjFilter.ItemId;
                    // Outward totals are matched to inward rows by item and roll number, so every
                    // serial-number line of the same roll sees the same OutWord.
                    vSql = vSql + "  Group By S_ItemId,S_RollNo) C on A.Im_ItemId = C.S_ItemId and C.S_Rollno = B.Rollno ";
                    if (ObjFilter.Flag == "T" && ObjFilter.Cleared == 'F')
                        vSql = vSql + " and C.IT_RefId = B.S_Id";

                    // Rows come back sorted by item name, then bill number, then roll, and are
                    // added to the result in that order.
                    vSql = vSql + " order by A.IM_ItemName,B.S_BillNo, B.RollNo ";


                    cn = objCmp.ConnectForReader(0);

                    // The same parameter set is bound here as for the first query, with ItemId now
                    // holding the current item.
                    MySqlCommand cmd = new MySqlCommand(vSql, cn);
                    AddFilterParameters(cmd, ObjFilter);


                    // This reader must be closed before the loop opens the next item's command,
                    // which is done after the while loop.
                    dr = cmd.ExecuteReader();

                    while (dr.Read())
                    {
                        Item objItem = new Item();

                        // These item-master columns are read without a null check. They come from
                        // table A, which is the left side of every join.
                        objItem.Id__IM_ItemId = Convert.ToInt32(dr["IM_ItemId"]);
                        objItem.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                        objItem.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                        objItem.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                        objItem.Code__IM_ItemCode = dr["IM_ItemCode"].ToString();
                        objItem.Name__IM_ItemName = dr["IM_ItemName"].ToString();
                        objItem.DisplayName__IM_ItemAlias = dr["IM_ItemAlias"].ToString();
                        // ToString on a database null yields an empty string, so these checks skip
                        // null columns and leave the property at its default.
                        if (dr["IM_ItemDesc"].ToString() != "" && dr["IM_ItemDesc"] != null)
                        {
                            objItem.ItemDesc__IM_ItemDesc = dr["IM_ItemDesc"].ToString();
                        }
                        objItem.GroupNo__IM_GrpNo = Convert.ToInt32(dr["IM_GrpNo"].ToString());
                        if (dr["IM_Opening"].ToString() != "" && dr["IM_Opening"] != null)
                        {
                            objItem.Opening__IM_Opening = Convert.ToDouble(dr["IM_Opening"]);
                        }
                        else
                        {
                            objItem.Opening__IM_Opening = 0;
                        }

                        if (dr["IM_ReOrderLevel"].ToString() != "" && dr["IM_ReOrderLevel"] != null)
                        {
                            objItem.ReOrderLevel__IM_ReOrderLevel = Convert.ToInt32(dr["IM_ReOrderLevel"]);
                        }

                        objItem.UnitId__IM_UnitId = Convert.ToInt32(dr["IM_UnitId"]);
                        if (dr["IM_SRate1"].ToString() != "" && dr["IM_SRate1"] != null)
                        {
                            objItem.SaleRate1__IM_SRate1 = Convert.ToDouble(dr["IM_SRate1"].ToString());
                        }
                        // Year comes from the stock row's S_Year, not from the item table.
                        objItem.Year__IM_Year = dr["S_Year"].ToString();

                        // PurchaseRate1 is filled from the stock row's rate S_Rate instead of the
                        // item's own purchase rate. This is the value the rate filter below
                        // compares.
                        if (dr["S_Rate"].ToString() != "" && dr["S_Rate"] != null)
                        {
                            objItem.PurchaseRate1__IM_PRate1 = Convert.ToDouble(dr["S_Rate"].ToString());
                        }
                        if (dr["IM_PRate2"].ToString() != "" && dr["IM_PRate2"] != null)
                        {
                            objItem.PurchaseRate2__IM_PRate2 = Convert.ToDouble(dr["IM_PRate2"].ToString());
                        }
                        if (dr["IM_PRate3"].ToString() != "" && dr["IM_PRate3"] != null)
                        {
                            objItem.PurchaseRate3__IM_PRate3 = Convert.ToDouble(dr["IM_PRate3"].ToString());
                        }
                        if (dr["IM_PRate4"].ToString() != "" && dr["IM_PRate4"] != null)
                        {
                            objItem.PurchaseRate4__IM_PRate4 = Convert.ToDouble(dr["IM_PRate4"].ToString());
                        }
                        if (dr["IM_Packing"].ToString() != "" && dr["IM_Packing"] != null)
                        {
                            objItem.Packing__IM_Packing = dr["IM_Packing"].ToString();
                        }
                        if (dr["IM_ExpDate"].ToString() != "" && dr["IM_ExpDate"] != null)
                        {
                            objItem.ExpDate__IM_ExpDate = Convert.ToDateTime(dr["IM_ExpDate"].ToString());
                        }
                        if (dr["IM_MfgDate"].ToString() != "" && dr["IM_MfgDate"] != null)
                        {
                            objItem.MFGdate__IM_MfgDate = Convert.ToDateTime(dr["IM_MfgDate"].ToString());
                        }
                        if (dr["IM_BrandId"].ToString() != "" && dr["IM_BrandId"] != null)
                        {
                            objItem.BrandId__IM_BrandId = Convert.ToInt64(dr["IM_BrandId"].ToString());
                        }
                        objItem.Composition__IM_Composition = dr["IM_Composition"].ToString();
                        objItem.ItemNumber__IM_ItemNumber = dr["IM_ItemNumber"].ToString();
                        if (dr["IM_ItemNo"].ToString() != "" && dr["IM_ItemNo"] != null)
                        {
                            objItem.ItemNo__IM_ItemNo = Convert.ToInt32(dr["IM_ItemNo"].ToString());
                        }
                        if (dr["IM_Vat"].ToString() != "" && dr["IM_Vat"] != null)
                        {
                            objItem.Vat__IM_Vat = Convert.ToDouble(dr["IM_Vat"].ToString());
                        }
                        if (dr["IM_AddTax"].ToString() != "" && dr["IM_AddTax"] != null)
                        {
                            objItem.AddTax__IM_AddTax = Convert.ToDouble(dr["IM_AddTax"].ToString());
                        }

                        // InWord and OutWord are the B and C sums. OutQty stays unset when C had
                        // no matching row.
                        if (dr["InWord"].ToString() != "" && dr["InWord"] != null)
                        {
                            objItem.InQty = Convert.ToDouble(dr["InWord"]);
                        }

                        if (dr["OutWord"].ToString() != "" && dr["OutWord"] != null)
                        {
                            objItem.OutQty = Convert.ToDouble(dr["OutWord"]);
                        }

                        if (dr["RollNo"].ToString() != "" && dr["RollNo"] != null)
                        {
                            objItem.RollNo = dr["RollNo"].ToString();
                        }

                        if (dr["Category"].ToString() != "" && dr["Category"] != null)
                        {
                            objItem.Category = dr["Category"].ToString();
                        }

                        if (dr["S_BillNo"].ToString() != "" && dr["S_BillNo"] != null)
                        {
                            objItem.InvoiceNo = dr["S_BillNo"].ToString();
                        }

                        if (dr["S_Id"].ToString() != "" && dr["S_Id"] != null)
                        {
                            objItem.InvoiceId = dr["S_Id"].ToString();
                        }

                        if (dr["LrNo"].ToString() != "" && dr["LrNo"] != null)
                        {
                            objItem.LRNo = dr["LrNo"].ToString();
                        }


                        if (dr["SuppName"].ToString() != "" && dr["SuppName"] != null)
                        {
                            objItem.AccName = dr["SuppName"].ToString();
                        }


                        if (dr["S_AccId"].ToString() != "" && dr["S_AccId"] != null)
                        {
                            objItem.AccId = long.Parse(dr["S_AccId"].ToString());
                        }

                        // The stock entry date S_Date replaces the item's manufacturing date read
                        // above, so MFGdate ends up holding the entry date whenever one exists.
                        if (dr["S_Date"] != null && dr["S_Date"].ToString() != "")
                        {
                            objItem.MFGdate__IM_MfgDate = Convert.ToDateTime(dr["S_Date"].ToString());
                        }

                        if (dr["Shade"] != null && dr["Shade"].ToString() != "")
                        {
                            objItem.Shade = dr["Shade"].ToString();
                        }

                        if (dr["OZ"] != null && dr["OZ"].ToString() != "")
                        {
                            objItem.OZ = dr["OZ"].ToString();
                        }

                        if (dr["Width"] != null && dr["Width"].ToString() != "")
                        {
                            objItem.Width = dr["Width"].ToString();
                        }
                        
                        
                        if (dr["TP"] != null && dr["TP"].ToString() != "")
                        {
                            // The TP column (It_Desc4) is exposed as TotalPcs.
                            objItem.TotalPcs = dr["TP"].ToString();
                        }





                        // Extra4 carries the stock row's cleared flag.
                        objItem.Extra4__IM_Extra4 = dr["S_Cleared"].ToString();

                        double Saledrate = objItem.PurchaseRate1__IM_PRate1;
                        // A Rate of -1 turns the rate filter off, and an operator outside the five
                        // listed lets every row through. Failing rows are skipped with continue,
                        // so they never reach the list.
                        if (ObjFilter.Rate != -1)
                        {
                            if (ObjFilter.RateOperator == "=")
                            {
                                if (Saledrate != ObjFilter.Rate)
                                    continue;
                            }
                            else if (ObjFilter.RateOperator == ">")
                            {
                                if (Saledrate <= ObjFilter.Rate)
                                    continue;
                            }
                            else if (ObjFilter.RateOperator == ">=")
                            {
                                // For ">=", a row is skipped only when its rate is below the
                                // filter. For example, a rate of 10 against 12 is skipped, while
                                // 12 is kept.
                                if (Saledrate < ObjFilter.Rate && Saledrate != ObjFilter.Rate)
                                    continue;
                            }
                            else if (ObjFilter.RateOperator == "<")
                            {
                                if (Saledrate >= ObjFilter.Rate)
                                    continue;
                            }

                            else if (ObjFilter.RateOperator == "<=")
                            {
                                if (Saledrate > ObjFilter.Rate && Saledrate != ObjFilter.Rate)
                                    continue;
                            }
                        }

                        // The balance is inward minus outward quantity. For example, InWord 50 and
                        // OutWord 20 give 30, which passes a Qty filter of 30 with "=", ">=" or
                        // "<=".
                        double Totalqty = objItem.InQty - objItem.OutQty;
                        // A Qty of -1 turns the quantity filter off, and the operators work the
                        // same way as for the rate.
                        if (ObjFilter.Qty != -1)
                        {
                            if (ObjFilter.QtyOperator == "=")
                            {
                                if (Totalqty != ObjFilter.Qty)
                                    continue;
                            }
                            else if (ObjFilter.QtyOperator == ">")
                            {
                                if (Totalqty <= ObjFilter.Qty)
                                    continue;
                            }
                            else if (ObjFilter.QtyOperator == ">=")
                            {
                                if (Totalqty < ObjFilter.Qty && Totalqty != ObjFilter.Qty)
                                    continue;
                            }
                            else if (ObjFilter.QtyOperator == "<")
                            {
                                if (Totalqty >= ObjFilter.Qty)
                                    continue;
                            }

                            else if (ObjFilter.QtyOperator == "<=")
                            {
                                if (Totalqty > ObjFilter.Qty && Totalqty != ObjFilter.Qty)
                                    continue;
                            }
                        }


                        oItems.Add(objItem);

                    }

                    // Closing here lets the next iteration open a new reader.
                    dr.Close();
                }

                // An empty list means no item matched; null is returned only when an exception was
                // caught.
                return oItems;

            }
            catch (Exception Ex)
            {
                // On any failure the open reader is closed, and the message, naming this class and
                // method, is shown to the user and written to the exception log.
                if (dr != null) dr.Close();
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show("" + LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        private static void AddFilterParameters(MySqlCommand cmd, ItemFilter ObjFilter)
        {
            cmd.Parameters.AddWithValue("@CustRefNo", ObjFilter.CustRefNo + "%");
            cmd.Parameters.AddWithValue("@LRNo", ObjFilter.LRNo + "%");
            cmd.Parameters.AddWithValue("@RollNo", ObjFilter.RollNo);
            cmd.Parameters.AddWithValue("@Category", ObjFilter.Category);
            cmd.Parameters.AddWithValue("@Cleared", ObjFilter.Cleared.ToString());
            if (!string.IsNullOrEmpty(ObjFilter.SalesAccIds))
            {
                string[] salesAccIds = SplitSalesAccIds(ObjFilter.SalesAccIds);
                for (int i = 0; i < salesAccIds.Length; i++)
                    cmd.Parameters.AddWithValue("@SalesAccId" + i, salesAccIds[i]);
            }
        }

        /// <summary>
        /// Splits on commas and strips spaces and single quotes from each part. For example, "'12',
        /// 15" becomes "12" and "15". Empty parts are kept, so a trailing comma produces an empty
        /// id.
        /// </summary>
        private static string[] SplitSalesAccIds(string ids)
        {
            return ids.Split(',').Select(s => s.Trim().Trim('\'').Trim()).ToArray();
        }

        private static string SalesAccIdPlaceholders(string ids)
        {
            return string.Join(",", SplitSalesAccIds(ids).Select((s, i) => "@SalesAccId" + i));
        }

      
    }
}
