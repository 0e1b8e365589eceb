/*
 * Reads inward stock lines per roll for stock-return or purchase vouchers from MySQL, narrowed by
 * an ItemFilter. The first overload runs one query over stock, account and item rows, maps each
 * row into an Item, then drops rows whose rate or remaining quantity fails the filter's
 * comparison. The second overload first collects matching item ids, then for each id runs a query
 * joining item details, inward sums with their voucher line, and outward sums, appending the rows
 * to the caller's DataTable. Both build sales-account IN lists with SalesAccIdList and bind them
 * with AddSalesAccIdParameters. On an exception both show and log the message and return null.
 */
using System;using System.Collections.Generic;using System.Text;using System.Data;using System.Reflection;using MySql.Data.MySqlClient;using LorraTor;using ABM6_Item.Defination;
namespace ABM6_Item.DataLayer
{public partial class ItemDL : baseItem
    {
        /// <summary>
        /// Returns one Item per grouped inward stock row, or null after an exception has been shown
        /// and logged. Voucher type follows Flag: "T" selects 'SR' rows, any other value selects
        /// 'P' rows. Text filters are skipped when empty, and numeric ids when zero or below.
        /// </summary>
        public List<Item> ReadAllItemNew_InventoryRollNo(ItemFilter ObjFilter)        {            MySqlDataReader dr = null;            try            {                List<Item> lstImg = new List<Item>();                string strCmd = "";                int len = 0;                len = strCmd.Length;                len--;                string FromDate = ObjFilter.FromDate.ToString("yyyy-MM-dd"); ;                string ToDate = ObjFilter.ToDate.ToString("yyyy-MM-dd"); ;                strCmd = "";
                // InWord is the entry's own quantity and Outword comes from S_RcvdStock on the
                // same row; these aliases are the column names read back below. TP, OZ, Width and
                // Shade map to S_Add1, S_Add2, S_Add3 and S_Add5.
                strCmd += "   select s_qty InWord,S_ItemId,S_Rollno RollNo,S_Category Category,S_Qtysign,S_SalesAccId,S_Cleared,S_Id,S_BillNo,S_Date,S_AccId,S_Rate,AM.AM_AccName SuppName,S_Year,IM_ItemName ,S_Add1 TP,S_Add2 OZ ,S_Add3 Width,S_Add5 Shade ,S_LrNo LrNo,S_RcvdStock Outword,S_Extra3 ";
                // Only '+' entries are read, and the comma joins drop any stock row without a
                // matching item or account.
                strCmd += " from stock_master S ,account_master AM , items I";                strCmd += " where    S_QtySign = '+'  and S.S_ItemId = I.IM_ItemId   and AM.AM_AccId = S.S_AccId ";                if (ObjFilter.Flag == "T")                {                    strCmd += "   and   S_vouchertype = 'SR'   ";                }                else                {                    strCmd += "  and  ( S_vouchertype = 'P') ";                                 }
                // CustRefNo is a prefix match: the bound value gets a trailing %, so "INV1"
                // matches "INV1", "INV12" and so on.
                if (ObjFilter.ItemId > 0)                {                    strCmd += " and S_ItemId = " + ObjFilter.ItemId;                }                if (ObjFilter.CustRefNo != "")                {                    strCmd += " and S_BillNo like @CustRefNo ";                }
                // The IN list holds one placeholder per comma-separated id; the values are bound
                // after the command is created.
                if (ObjFilter.LRNo != "")                {                    strCmd += " and S_LrNo like @LRNo ";                }                if (ObjFilter.SalesAccIds != "")                {                    strCmd += " and S_SalesAccId in (" + SalesAccIdList(ObjFilter.SalesAccIds) + ") ";                }                if (ObjFilter.SuppId > 0)                {                    strCmd += "  and S.S_AccId  = '" + ObjFilter.SuppId + "' ";                }
                // strCleared "T" keeps cleared rows, "F" keeps rows whose S_Cleared is not 'T',
                // and any other value applies no cleared filter. LastYearFlag "T" lifts both the
                // year and the date limits; otherwise rows must belong to objCmp.CurrentYear and
                // fall between FromDate and ToDate inclusive, compared on the date part only.
                if (ObjFilter.RollNo != "")                {                    strCmd += "  AND S_Rollno= @RollNo ";                }                if (ObjFilter.Category != "")                {                    strCmd += "  AND S_Category= @Category ";                }                if (ObjFilter.strCleared == "T")                {                    strCmd += "  AND S_Cleared= 'T' ";                }                else if (ObjFilter.strCleared == "F")                {                    strCmd += "  AND S_Cleared != 'T' ";                }                if (ObjFilter.LastYearFlag == "T")                {                                     }                else                {                    strCmd += " AND   S_Year = '" + objCmp.CurrentYear + "'   ";                    strCmd += " and  date(S_Date) BETWEEN   ('" + FromDate + "') AND  ( '" + ToDate + "') ";                }
                // Grouping by item, roll and serial number yields one row per stock line.
                strCmd += "  Group By S_ItemId,S_RollNo,S_SrNo ";

                // All four named parameters are added whether or not their clause was appended;
                // @CustRefNo and @LRNo get a trailing % for the prefix match.
                strCmd += " order by IM_ItemName,S_BillNo, S_RollNo ";                 cn = objCmp.ConnectForReader();                MySqlCommand cmd = new MySqlCommand(strCmd, cn);                cmd.Parameters.AddWithValue("@CustRefNo", ObjFilter.CustRefNo + "%");                cmd.Parameters.AddWithValue("@LRNo", ObjFilter.LRNo + "%");                cmd.Parameters.AddWithValue("@RollNo", ObjFilter.RollNo);                cmd.Parameters.AddWithValue("@Category", ObjFilter.Category);                AddSalesAccIdParameters(cmd.Parameters, ObjFilter.SalesAccIds);                dr = cmd.ExecuteReader();

                while (dr.Read())                {                    Item ObjCatalog = new Item();                    ObjCatalog.Id__IM_ItemId = Convert.ToInt32(dr["S_ItemId"]);                    ObjCatalog.Name__IM_ItemName = dr["IM_ItemName"].ToString();
                    // A database null reads back as an empty string through ToString, so these
                    // checks leave the property at its default for null columns; the rate is
                    // parsed from its text form.
                    if (dr["S_Rate"].ToString() != "" && dr["S_Rate"] != null)                    {                        ObjCatalog.PurchaseRate1__IM_PRate1 = Convert.ToDouble(dr["S_Rate"].ToString());                    }
                    if (dr["InWord"].ToString() != "" && dr["InWord"] != null)                    {                        ObjCatalog.InQty =Convert.ToDouble(dr["InWord"]);                    }
                    // OutQty comes from S_RcvdStock on the same stock row, not from separate
                    // outward entries.
                    if (dr["OutWord"].ToString() != "" && dr["OutWord"] != null)                    {                        ObjCatalog.OutQty = Convert.ToDouble(dr["OutWord"]);                    }
                    // Roll, category, bill number and stock id are copied as text; InvoiceId
                    // carries S_Id.
                    if (dr["RollNo"].ToString() != "" && dr["RollNo"] != null)                    {                        ObjCatalog.RollNo = dr["RollNo"].ToString();                    }                    if (dr["Category"].ToString() != "" && dr["Category"] != null)                    {                        ObjCatalog.Category = dr["Category"].ToString();                    }                    if (dr["S_BillNo"].ToString() != "" && dr["S_BillNo"] != null)                    {                        ObjCatalog.InvoiceNo = dr["S_BillNo"].ToString();                    }                    if (dr["S_Id"].ToString() != "" && dr["S_Id"] != null)                    {                        ObjCatalog.InvoiceId = dr["S_Id"].ToString();                    }
                    if (dr["LrNo"].ToString() != "" && dr["LrNo"] != null)                    {                        ObjCatalog.LRNo = dr["LrNo"].ToString();                    }
                    // AccId is parsed as a long from its text, so a non-numeric value throws and
                    // ends in the catch block.
                    if (dr["SuppName"].ToString() != "" && dr["SuppName"] != null)                    {                        ObjCatalog.AccName = dr["SuppName"].ToString();                    }                    if (dr["S_AccId"].ToString() != "" && dr["S_AccId"] != null)                    {                        ObjCatalog.AccId = long.Parse(dr["S_AccId"].ToString());                    }
                    // The stock date goes into the manufacturing-date property; it is parsed from
                    // its text form using the current culture.
                    if (dr["S_Date"] != null && dr["S_Date"].ToString() != "")                    {                        ObjCatalog.MFGdate__IM_MfgDate = Convert.ToDateTime(dr["S_Date"].ToString());                    }                    if (dr["Shade"] != null && dr["Shade"].ToString() != "")                    {                        ObjCatalog.Shade = dr["Shade"].ToString();                    }                    if (dr["OZ"] != null && dr["OZ"].ToString() != "")                    {                        ObjCatalog.OZ = dr["OZ"].ToString();                    }                    if (dr["Width"] != null && dr["Width"].ToString() != "")                    {                        ObjCatalog.Width = dr["Width"].ToString();                    }
                    // Extra4__IM_Extra4 carries the raw S_Cleared flag and is copied even when
                    // empty.
                    if (dr["TP"] != null && dr["TP"].ToString() != "")                    {                        ObjCatalog.TotalPcs = dr["TP"].ToString();                    }                    ObjCatalog.Extra4__IM_Extra4 = dr["S_Cleared"].ToString();
                    // A cleared row with no recorded outward quantity counts as fully issued: with
                    // InQty 12 and OutQty 0, OutQty becomes 12 and the balance below is 0.
                    if (ObjCatalog.Extra4__IM_Extra4 == "T")                    {
                        if (ObjCatalog.OutQty == 0)                        {                            ObjCatalog.OutQty = ObjCatalog.InQty;                        }                    }
                    double v1 = ObjCatalog.PurchaseRate1__IM_PRate1;                    
                    // A Rate of -1 turns this filter off. Otherwise the row is skipped unless its
                    // rate satisfies the operator against the filter value, and ">=" and "<=" also
                    // keep equal rates. For example, Rate 100 with "<=" skips a row priced 120 and
                    // keeps one at 100. An operator outside these five applies no rate check.
                    if(ObjFilter.Rate != -1)                    {                        if (ObjFilter.RateOperator == "=" )                        {                            if (v1 != ObjFilter.Rate) continue;                        }                        else if (ObjFilter.RateOperator == ">")                        {                            if (v1 <= ObjFilter.Rate) continue;                        }                        else if (ObjFilter.RateOperator == ">=")                        {                            if (v1 < ObjFilter.Rate && v1 != ObjFilter.Rate) continue;                        }                        else if (ObjFilter.RateOperator == "<")                        {                            if (v1 >= ObjFilter.Rate) continue;                        }                        else if (ObjFilter.RateOperator == "<=")                        {                            if (v1 > ObjFilter.Rate && v1 != ObjFilter.Rate) continue;                        }                    }
                    // The quantity filter tests the balance InQty minus OutQty the same way, with
                    // -1 turning it off: InQty 10 and OutQty 4 give 6, which passes "> 5" and
                    // fails "= 5". A row is added only if it passes both filters.
                    double qty = (ObjCatalog.InQty - ObjCatalog.OutQty);                    if(ObjFilter.Qty != -1)                    {                        if (ObjFilter.QtyOperator == "=")                        {                            if (qty != ObjFilter.Qty) continue;                        }                        else if (ObjFilter.QtyOperator == ">")                        {                            if (qty <= ObjFilter.Qty) continue;                        }                        else if (ObjFilter.QtyOperator == ">=")                        {                            if (qty < ObjFilter.Qty && qty != ObjFilter.Qty) continue;                        }                        else if (ObjFilter.QtyOperator == "<")                        {                            if (qty >= ObjFilter.Qty) continue;                        }                        else if (ObjFilter.QtyOperator == "<=")                        {                            if (qty > ObjFilter.Qty && qty != ObjFilter.Qty) continue;                        }                    }                    lstImg.Add(ObjCatalog);                }                dr.Close();
                // On error the reader is closed if one was opened, then a message naming the class
                // and method is shown in a message box and written to the exception log before
                // null is returned, so callers must handle null.
                return lstImg;            }            catch (Exception Ex)            {                if (dr != null) dr.Close();                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;                System.Windows.Forms.MessageBox.Show(LogMessage);                oGlobal.objLog.WriteExceptionLog(LogMessage);                return null;            }        }        public List<Item> ReadAllItemNew_InventoryRollNo(ItemFilter ObjFilter, ref DataTable refdt)        {            try            {                List<Item> lstImg = new List<Item>();                string strCmd = "";                int len = 0;                len = strCmd.Length;                len--;                string FromDate = ObjFilter.FromDate.ToString("yyyy-MM-dd"); ;                string ToDate = ObjFilter.ToDate.ToString("yyyy-MM-dd"); ;                strCmd = ""; 
                // Phase one of the second overload: collect the distinct item ids of '+' stock
                // rows of the chosen voucher type that pass the stock-level filters. It reads
                // stock_master alone, so the LRNo filter waits for the per-item query. Results
                // reach the caller only through refdt.
                strCmd += "   select S_ItemId ";                strCmd += " from stock_master S ";                if (ObjFilter.Flag == "T")                {                    strCmd += "   where   S_vouchertype = 'SR'   ";                }                else                {                    strCmd += " where   S_vouchertype = 'P'   ";                }
                strCmd += "  and  S_QtySign = '+'  ";                if (ObjFilter.ItemId > 0)                {
                    strCmd += " and S_ItemId = " + ObjFilter.ItemId;                }                if (ObjFilter.CustRefNo != "")                {                    strCmd += " and S_BillNo like @CustRefNo ";                }                if (ObjFilter.SalesAccIds != "")                {                    strCmd += " and S_SalesAccId in (" + SalesAccIdList(ObjFilter.SalesAccIds) + ") ";                }                if (ObjFilter.SuppId > 0)                {                    strCmd += "  and S.S_AccId  = '" + ObjFilter.SuppId + "' ";                }
                // Here Cleared is a character: a space means no filter, and any other character
                // must equal S_Cleared exactly.
                if (ObjFilter.RollNo != "")                {                    strCmd += "  AND S_Rollno= @RollNo ";                }                if (ObjFilter.Category != "")                {                    strCmd += "  AND S_Category= @Category ";                }                if (ObjFilter.Cleared != ' ')                {                    strCmd += "  AND S_Cleared= '" + ObjFilter.Cleared + "' ";                }                if (ObjFilter.LastYearFlag == "T")                {                                    }                else                {                    strCmd += " AND   S_Year = '" + objCmp.CurrentYear + "'   ";                    strCmd += " and  date(S_Date) BETWEEN   ('" + FromDate + "') AND  ( '" + ToDate + "') ";                }
                // @LRNo is not bound here because this query has no LRNo clause.
                strCmd += "  Group By S_ItemId   ";                cn = objCmp.ConnectForReader();                MySqlDataAdapter da = new MySqlDataAdapter(strCmd, cn);                da.SelectCommand.Parameters.AddWithValue("@CustRefNo", ObjFilter.CustRefNo + "%");                da.SelectCommand.Parameters.AddWithValue("@RollNo", ObjFilter.RollNo);                da.SelectCommand.Parameters.AddWithValue("@Category", ObjFilter.Category);                AddSalesAccIdParameters(da.SelectCommand.Parameters, ObjFilter.SalesAccIds);                DataTable dt = new DataTable();
                // The id list is read in full and the connection closed before the per-item
                // queries obtain their own connections.
                da.Fill(dt);                cn.Close();
                // Each pass overwrites ItemId on the caller's filter with the current id, so the
                // ItemId clauses below restrict the query to that item, and the filter keeps the
                // last id after the call. Derived table A holds that item only if it is an active,
                // not deleted 'I' item in the requested group, where GrpNo 0 means any group.
                for (int r = 0; r < dt.Rows.Count; r++)                {                    ObjFilter.ItemId = long.Parse(dt.Rows[r]["S_ItemId"].ToString());                    strCmd = "";                    strCmd += " select * from (";                    strCmd += " select * from items where IM_Flag = 'I'  AND IM_DeleteFlag != 'T' ";                    if (ObjFilter.GrpNo != 0)                    {                        strCmd += " and IM_GrpNo="+ObjFilter.GrpNo;                    }
                    if (ObjFilter.ItemId > 0)                    {                        strCmd += " and IM_ItemId = " + ObjFilter.ItemId;                    }                    strCmd += " order by IM_ItemName ) A";
                    // FilterAccType "T" keeps item A even when it has no matching inward rows,
                    // leaving B's columns null; otherwise such an item produces no row.
                    if (ObjFilter.FilterAccType == "T")                    {                        strCmd += " Left join ";                    }                    else                    {                        strCmd += " join ";                    }
                    // B sums inward quantity per item, roll and serial number. It takes shade, TP,
                    // OZ and width from the voucher line rather than the stock row, and the LR
                    // number from the voucher header.
                    strCmd += "   (select Sum(s_qty) InWord,S_ItemId,S_Rollno RollNo,S_Category Category,S_Qtysign,S_SalesAccId,S_Cleared,S_Id,S_BillNo,S_Date,S_AccId,S_Rate,IM_LRNo LrNo,IM_Id,AM.AM_AccName SuppName,IT.it_extra1 Shade, It_Desc4 TP,IT_Extra3 OZ,IT_Extra4 Width,S_Year  ";
                    // Flag "T" pairs 'SR' stock rows with the invoice tables; otherwise 'P' rows
                    // pair with the purchase tables. Both are aliased IM and IT, so the rest of
                    // the text is shared.
                    strCmd += " from stock_master S ,account_master AM ,";                    if (ObjFilter.Flag == "T")                    {                        strCmd += " invoice_master IM , invoice_transaction IT  where   S_vouchertype = 'SR'   ";                    }                    else                    {                        strCmd += " purchase_master IM, purchase_transaction IT  where   S_vouchertype = 'P'   ";                    }
                    // A stock row links to its voucher line by voucher id, item, roll (IT_Desc3),
                    // serial number and, next, category (IT_Desc1).
                    strCmd += "  and  S_QtySign = '+'   and S.S_Id = IM.IM_Id  and IM.IM_Id = IT.It_Id and S.S_ItemId = IT.IT_ItemId and S.S_Rollno = IT.IT_Desc3   AND S.S_SRNo = IT.IT_SRNo";
                    // LRNo here is a prefix match on the voucher header's IM_LRNo.
                    strCmd += " AND S.S_Category = IT.IT_Desc1 and AM.AM_AccId = S.S_AccId ";                    if (ObjFilter.LRNo != "")                    {                        strCmd += " and IM.IM_LRNo like @LRNo ";                    }                    if (ObjFilter.ItemId > 0)                    {                        strCmd += " and S_ItemId = " + ObjFilter.ItemId;                    }                    if (ObjFilter.CustRefNo != "")                    {                        strCmd += " and S_BillNo like @CustRefNo ";                    }                    if (ObjFilter.SalesAccIds != "")                    {                        strCmd += " and S_SalesAccId in (" + SalesAccIdList(ObjFilter.SalesAccIds) + ") ";                    }                    if (ObjFilter.SuppId > 0)                    {                        strCmd += "  and S.S_AccId  = '" + ObjFilter.SuppId + "' ";                    }
                    // The cleared, year and date rules match phase one, so each item's rows come
                    // from the same window that selected the item.
                    if (ObjFilter.RollNo != "")                    {                        strCmd += "  AND S_Rollno= @RollNo ";                    }                    if (ObjFilter.Category != "")                    {                        strCmd += "  AND S_Category= @Category ";                    }                    if (ObjFilter.Cleared != ' ')                    {                        strCmd += "  AND S_Cleared= '" + ObjFilter.Cleared + "' ";                    }                    if (ObjFilter.LastYearFlag == "T")                    {                                        }                    else                    {                        strCmd += " AND   S_Year = '" + objCmp.CurrentYear + "'   ";                        strCmd += " and  date(S_Date) BETWEEN   ('" + FromDate + "') AND  ( '" + ToDate + "') ";                    }
                    strCmd += "  Group By S_ItemId,S_RollNo,S_SrNo) B on A.Im_ItemId = B.S_ItemId  ";
                    // C sums outward '-' quantity per item and roll. For uncleared returns (Flag
                    // "T" with Cleared 'F') it also carries the invoice line's IT_RefId, so
                    // outward rows can be tied to the return they reference.
                    strCmd += " left join (select Sum(S_qty) OutWord,S_ItemId,S_Rollno,S_Qtysign,S_SalesAccId ";                    if (ObjFilter.Flag == "T" && ObjFilter.Cleared == 'F')                    {                        strCmd += ",IT_RefId from stock_master, invoice_transaction  where S_QtySign = '-' and S_Id = IT_Id";                    }                    else                    {                        strCmd += " from stock_master  where S_QtySign = '-'";                    }
                    // Outward rows are limited to 'I' and 'PR' voucher types and split by whether
                    // S_EntryNo is 'SR', following Flag. C joins on item and roll, and in the
                    // uncleared-return case also on IT_RefId equal to B's stock id; with no match
                    // OutWord is null.
                    if (ObjFilter.SalesAccIds != "")                    {                        strCmd += " and S_SalesAccId in( " + SalesAccIdList(ObjFilter.SalesAccIds) + ") ";                    }                    if (ObjFilter.RollNo != "")                    {                        strCmd += "  AND S_Rollno= @RollNo ";                    }                    if (ObjFilter.Category != "")                    {                        strCmd += "  AND S_Category= @Category ";                    }                    strCmd += "  AND S_VoucherType IN ('I','PR')    ";                    if (ObjFilter.Flag == "T")                    {                        strCmd += "  AND S_EntryNo = 'SR' ";                    }                    else                    {                        strCmd += "  AND S_EntryNo != 'SR' ";                    }                    if (ObjFilter.ItemId > 0)                    {                        strCmd += " and S_ItemId = " + ObjFilter.ItemId;                    }                    strCmd += "  Group By S_ItemId,S_RollNo) C on A.Im_ItemId = C.S_ItemId and C.S_Rollno = B.Rollno ";                    if (ObjFilter.Flag == "T" && ObjFilter.Cleared == 'F')                    {                        strCmd += " and C.IT_RefId = B.S_Id";                    }
                    // Fill appends this item's rows to refdt. After the loop refdt holds every
                    // item's rows in phase-one order, with each item's block sorted by bill and
                    // roll. A new connection is obtained for each item.
                    strCmd += " order by A.IM_ItemName,B.S_BillNo, B.RollNo ";                     cn = objCmp.ConnectForReader();                    MySqlDataAdapter da1 = new MySqlDataAdapter(strCmd, cn);                    da1.SelectCommand.Parameters.AddWithValue("@LRNo", ObjFilter.LRNo + "%");                    da1.SelectCommand.Parameters.AddWithValue("@CustRefNo", ObjFilter.CustRefNo + "%");                    da1.SelectCommand.Parameters.AddWithValue("@RollNo", ObjFilter.RollNo);                    da1.SelectCommand.Parameters.AddWithValue("@Category", ObjFilter.Category);                    AddSalesAccIdParameters(da1.SelectCommand.Parameters, ObjFilter.SalesAccIds);                    da1.Fill(refdt);
                }                return lstImg;            }            catch (Exception Ex)            {                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;                System.Windows.Forms.MessageBox.Show(LogMessage);                oGlobal.objLog.WriteExceptionLog(LogMessage);                return null;            }        }

        private static string SalesAccIdList(string salesAccIds)
        {
            // Empty elements still count, so "3,,7" yields three placeholders.
            string[] ids = salesAccIds.Split(',');
            string[] names = new string[ids.Length];
            for (int i = 0; i < ids.Length; i++)
            {
                names[i] = "@SalesAccId" + i;
            }
            return string.Join(",", names);
        }

        /// <summary>
        /// Binds values for the placeholders made by SalesAccIdList. Both split the string the same
        /// way, so names and values line up when the same list is passed to each. In the second
        /// overload the names appear in more than one subquery, and one binding serves them all.
        /// </summary>
        private static void AddSalesAccIdParameters(MySqlParameterCollection parameters, string salesAccIds)
        {
            // A null or empty list binds nothing; for an empty list the callers also add no IN
            // clause.
            if (string.IsNullOrEmpty(salesAccIds)) return;
            string[] ids = salesAccIds.Split(',');
            for (int i = 0; i < ids.Length; i++)
            {
                // Each value is trimmed of spaces, then of surrounding single or double quotes,
                // then of spaces again, so " '7' " is bound as the string "7".
                parameters.AddWithValue("@SalesAccId" + i, ids[i].Trim().Trim('\'', '"').Trim());
            }
        }
    }}
