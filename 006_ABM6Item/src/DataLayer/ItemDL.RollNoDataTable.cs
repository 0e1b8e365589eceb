/*
 * Reads item master rows from MySQL in two forms: a list of roll-level stock records filtered in
 * memory by rate and balance, or DataTables of items joined with group, unit, HSN, yearly balance
 * and colour data. Comma-separated id lists from callers go through AddInListParameters, which
 * turns them into numbered MySqlParameter placeholders; each query method collects these in a list
 * and attaches them to its command before executing. Every query method opens its connection
 * through objCmp.ConnectForReader(0) into the shared cn field and scopes year-dependent parts with
 * objCmp.CurrentYear. On any exception each method shows a message box and writes the exception
 * log; the list method then returns null.
 */
using ABM6_Item.Defination;
using ClassLibrary1;
using System;
using MySql.Data.MySqlClient ;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;


using System.Reflection;
using LorraTor;


namespace ABM6_Item.DataLayer
{
    public partial class ItemDL : baseItem
    {
        private static string AddInListParameters(string prefix, string list, List<MySqlParameter> parameters)
        {
            List<string> names = new List<string>();
            if (list != null)
            {
                foreach (string part in list.Split(','))
                {
                    // Strips whitespace, then every leading and trailing quote character, then
                    // whitespace again, so " ' 7 ' " becomes "7".
                    string value = part.Trim().Trim('\'', '"').Trim();
                    // Skips entries left empty by doubled or trailing commas. Because names are
                    // numbered from names.Count, the numbering stays contiguous even when entries
                    // are skipped.
                    if (value == "") { continue; }
                    string name = "@" + prefix + names.Count;
                    parameters.Add(new MySqlParameter(name, value));
                    names.Add(name);
                }
            }
            return names.Count > 0 ? String.Join(",", names) : "NULL";
        }

        /// <summary>
        /// Returns one Item per item and roll number, combining inward and outward stock
        /// quantities. Derived table A is the item master, filtered by group and item. B sums the
        /// '+' stock_master quantities per item and roll and joins them to the matching voucher,
        /// transaction and account rows. C sums the '-' quantities per item and roll. A joins B as
        /// an inner join unless FilterAccType is "T", and C is always left joined. The rows read
        /// back are then filtered in memory on rate and on the in-minus-out balance.
        /// </summary>
        public List<Item> ReadAllItemNew_InventoryRollNo_12122015(ItemFilter ObjFilter)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<Item> ltDataItem = new List<Item>();

                String QueryStr = "";
                // The yyyy-MM-dd format matches MySQL DATE literals in the BETWEEN below. These
                // dates are only used when MonthType is not "0".
                String BillFromDate = ObjFilter.FromDate.ToString("yyyy-MM-dd");
                String BillToDate = ObjFilter.ToDate.ToString("yyyy-MM-dd");
                List<MySqlParameter> inListParams = new List<MySqlParameter>();
                String SalesAccIdParams = "";
                // The placeholders are built once and referenced in both the B and C subqueries,
                // so their parameters are added to the command a single time.
                if (ObjFilter.SalesAccIds != "")
                {
                    SalesAccIdParams = AddInListParameters("SalesAccId", ObjFilter.SalesAccIds, inListParams);
                }

                QueryStr = "select * from (";
                QueryStr += " select * from items where IM_Flag = 'I' AND IM_DeleteFlag != 'T'  ";

                // A GrpNo of 0 means no group filter.
                if (ObjFilter.GrpNo == 0) { } else { QueryStr = QueryStr + " and IM_GrpNo=" + ObjFilter.GrpNo; }

                if (ObjFilter.ItemId > 0) { QueryStr = QueryStr + " and IM_ItemId = " + ObjFilter.ItemId + ""; }
                // This ordering applies only inside derived table A. The final row order is set by
                // the outer ORDER BY.
                QueryStr += " order by IM_ItemName ) A";

                // With a left join, items that have no matching inward stock still appear, with
                // null B columns. With the plain join, only items that have inward rows are
                // returned.
                if (ObjFilter.FilterAccType == "T") {
                    QueryStr += " Left join ";
                }
                else{
                    QueryStr += " join ";
                }
                // The aliases InWord, RollNo, Category, LrNo, SuppName, Shade, TP, OZ and Width
                // are the names the reader loop below looks up, so renaming any of them here
                // breaks the mapping.
                QueryStr += "   (select Sum(s_qty) InWord,S_ItemId,S_Rollno RollNo,S_Category Category,S_Qtysign,S_SalesAccId,S_Cleared,S_Id,S_BillNo,S_Date,S_AccId,S_Rate,IM_LRNo LrNo,IM_Id,AM.AM_AccName SuppName,IT.it_extra1 Shade, It_Desc4 TP,IT_Extra3 OZ,IT_Extra4 Width  ";
                QueryStr += " from stock_master S ,account_master AM ,";

                
                // Flag "T" takes inward stock from the invoice tables with voucher type 'SR'; any
                // other value takes it from the purchase tables with voucher type 'P'. Both pairs
                // are aliased IM and IT, so the join conditions that follow work for either
                // source.
                if (ObjFilter.Flag == "T")
                {
                    QueryStr += " invoice_master IM , invoice_transaction IT  where   S_vouchertype = 'SR'   ";
                }
                else
                {
                    QueryStr += " purchase_master IM, purchase_transaction IT  where   S_vouchertype = 'P'   ";           
                }

                // A stock row is tied to its voucher by S_Id, and to its transaction line by item,
                // roll number (IT_Desc3) and category (IT_Desc1). Only '+' rows count as inward.
                QueryStr += "  and  S_QtySign = '+'   and S.S_Id = IM.IM_Id  and IM.IM_Id = IT.It_Id and S.S_ItemId = IT.IT_ItemId and S.S_Rollno = IT.IT_Desc3   ";
                QueryStr += " AND S.S_Category = IT.IT_Desc1 and AM.AM_AccId = S.S_AccId ";
                if (ObjFilter.LRNo != "")
                {
                    // LRNo and CustRefNo are prefix matches. Their parameters are added to the
                    // command whether or not these clauses are present.
                    QueryStr = QueryStr + " and IM.IM_LRNo like CONCAT(@LRNo, '%') ";
                }

                if (ObjFilter.ItemId > 0) { QueryStr = QueryStr + " and S_ItemId = " + ObjFilter.ItemId + ""; }
                if (ObjFilter.CustRefNo != "")
                {
                    QueryStr = QueryStr + " and S_BillNo like CONCAT(@CustRefNo, '%') ";
                }

                if (ObjFilter.SalesAccIds != "")
                {
                    QueryStr = QueryStr + " and S_SalesAccId in (" + SalesAccIdParams + ") ";
                }

                if (ObjFilter.SuppId > 0) { QueryStr = QueryStr + "  and S.S_AccId  = '" + ObjFilter.SuppId + "' "; }
                if (ObjFilter.RollNo != "") { QueryStr = QueryStr + "  AND S_Rollno= @RollNo "; }
                if (ObjFilter.Category != "") { QueryStr = QueryStr + "  AND S_Category= @Category "; }
                // A Cleared value of ' ' (a space) disables the cleared filter. Any other
                // character is compared as a one-character string, bound at the AddWithValue for
                // @Cleared.
                if (ObjFilter.Cleared != ' ') { QueryStr = QueryStr + "  AND S_Cleared= @Cleared "; }
                // A MonthType of "0" drops both the year and the date-range conditions from B. C
                // is limited to CurrentYear in every case.
                if (ObjFilter.MonthType == "0")
                {
                }
                else
                {
                    QueryStr = QueryStr + " AND   S_Year = '" + this.objCmp.CurrentYear + "'   ";
                    QueryStr = QueryStr + " and  date(S_Date) BETWEEN   ('" + BillFromDate + "') AND  ( '" + BillToDate + "') ";
                }
                // B holds one row per item and roll and is matched to A on the item id.
                QueryStr += "  Group By S_ItemId,S_RollNo) B on A.Im_ItemId = B.S_ItemId  ";


                QueryStr += " left join (select Sum(s_qty) OutWord,S_ItemId,S_Rollno,S_Qtysign,S_SalesAccId ";
                // When Flag is "T" and Cleared is 'F', C also joins invoice_transaction and groups
                // by IT_RefId, so each outward total is tied to the inward voucher it references
                // (C.IT_RefId = B.S_Id). Otherwise C holds one outward total per item and roll.
                if (ObjFilter.Flag == "T" && ObjFilter.Cleared == 'F')
                {
                    QueryStr += ",IT_RefId from stock_master, invoice_transaction  where S_QtySign = '-' and S_Id = IT_Id";
                }
                else
                {
                    QueryStr += " from stock_master  where S_QtySign = '-'";
                }
                if (ObjFilter.SalesAccIds != "")
                {
                    QueryStr = QueryStr + " and S_SalesAccId in( " + SalesAccIdParams + ") ";
                }
                if (ObjFilter.RollNo != "") { QueryStr = QueryStr + "  AND S_Rollno= @RollNo "; }
                if (ObjFilter.Category != "") { QueryStr = QueryStr + "  AND S_Category= @Category "; }
                // Outward rows are limited to voucher type 'I'. The S_EntryNo condition then keeps
                // or excludes 'SR' entries so that C follows the same Flag split as B.
                QueryStr += "  AND S_VoucherType = 'I' ";
                if (ObjFilter.Flag == "T"){ QueryStr += "  AND S_EntryNo = 'SR' "; }
                else { QueryStr += "  AND S_EntryNo != 'SR' ";}


                QueryStr = QueryStr + " AND   S_Year = '" + this.objCmp.CurrentYear + "'   ";
                if (ObjFilter.ItemId > 0) { QueryStr = QueryStr + " and S_ItemId = " + ObjFilter.ItemId + ""; }
                // C is matched on both item and roll number, so each outward total lands on the
                // roll it belongs to. Rolls with no outward movement get a null OutWord.
                QueryStr += "  Group By S_ItemId,S_RollNo" + (ObjFilter.Flag == "T" && ObjFilter.Cleared == 'F' ? ",IT_RefId" : "") + ") C on A.Im_ItemId = C.S_ItemId and C.S_Rollno = B.Rollno ";
                if (ObjFilter.Flag == "T" && ObjFilter.Cleared == 'F')
                {
                    QueryStr += " and C.IT_RefId = B.S_Id";
                }


                QueryStr += " order by A.IM_ItemName,B.S_BillNo, B.RollNo ";
                MySqlCommand cmd = new MySqlCommand(QueryStr, cn);
                // The in-list parameters go in first, followed by the five fixed named parameters.
                // The fixed ones are always added, even when their clause was not appended.
                foreach (MySqlParameter p in inListParams) { cmd.Parameters.Add(p); }
                cmd.Parameters.AddWithValue("@LRNo", ObjFilter.LRNo);
                cmd.Parameters.AddWithValue("@CustRefNo", ObjFilter.CustRefNo);
                cmd.Parameters.AddWithValue("@RollNo", ObjFilter.RollNo);
                cmd.Parameters.AddWithValue("@Category", ObjFilter.Category);
                cmd.Parameters.AddWithValue("@Cleared", ObjFilter.Cleared.ToString());
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    Item itm = new Item();
                    // select * over the joined derived tables exposes the IM_ item columns from A
                    // alongside the B and C columns.
                    itm.Id__IM_ItemId = Convert.ToInt32(dr["IM_ItemId"]);
                    itm.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    itm.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    itm.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    itm.Code__IM_ItemCode = dr["IM_ItemCode"].ToString();
                    itm.Name__IM_ItemName = dr["IM_ItemName"].ToString();
                    itm.DisplayName__IM_ItemAlias = dr["IM_ItemAlias"].ToString();

                    // Each optional column is copied only when its text is non-empty. A DBNull
                    // converts to "" through ToString, so null columns leave the property at
                    // whatever value Item gives it by default.
                    if (dr["IM_ItemDesc"].ToString() != "" && dr["IM_ItemDesc"] != null)
                    {
                        itm.ItemDesc__IM_ItemDesc = dr["IM_ItemDesc"].ToString();
                    }
                    itm.GroupNo__IM_GrpNo = Convert.ToInt32(dr["IM_GrpNo"].ToString());

                    if (dr["IM_Opening"].ToString() != "" && dr["IM_Opening"] != null)
                    {
                        itm.Opening__IM_Opening = Convert.ToDouble(dr["IM_Opening"]);
                    }
                    else
                    {
                        // Opening falls back to 0 when the column is empty.
                        itm.Opening__IM_Opening = 0;
                    }
                    if (dr["IM_ReOrderLevel"].ToString() != "" && dr["IM_ReOrderLevel"] != null)
                    {
                        itm.ReOrderLevel__IM_ReOrderLevel = Convert.ToInt32(dr["IM_ReOrderLevel"]);
                    }
                    itm.UnitId__IM_UnitId = Convert.ToInt32(dr["IM_UnitId"]);
                    if (dr["IM_SRate1"].ToString() != "" && dr["IM_SRate1"] != null)
                    {
                        itm.SaleRate1__IM_SRate1 = Convert.ToDouble(dr["IM_SRate1"].ToString());
                    }
                    if (dr["S_Rate"].ToString() != "" && dr["S_Rate"] != null)
                    {
                        // PurchaseRate1 is taken from the stock row's S_Rate rather than from the
                        // item master, and it is the value the rate filter below compares.
                        itm.PurchaseRate1__IM_PRate1 = Convert.ToDouble(dr["S_Rate"].ToString());
                    }
                    if (dr["IM_PRate2"].ToString() != "" && dr["IM_PRate2"] != null)
                    {
                        itm.PurchaseRate2__IM_PRate2 = Convert.ToDouble(dr["IM_PRate2"].ToString());
                    }
                    if (dr["IM_PRate3"].ToString() != "" && dr["IM_PRate3"] != null)
                    {
                        itm.PurchaseRate3__IM_PRate3 = Convert.ToDouble(dr["IM_PRate3"].ToString());
                    }
                    if (dr["IM_PRate4"].ToString() != "" && dr["IM_PRate4"] != null)
                    {
                        itm.PurchaseRate4__IM_PRate4 = Convert.ToDouble(dr["IM_PRate4"].ToString());
                    }
                    if (dr["IM_Packing"].ToString() != "" && dr["IM_Packing"] != null)
                    {
                        itm.Packing__IM_Packing = dr["IM_Packing"].ToString();
                    }
                    if (dr["IM_ExpDate"].ToString() != "" && dr["IM_ExpDate"] != null)
                    {
                        itm.ExpDate__IM_ExpDate = Convert.ToDateTime(dr["IM_ExpDate"].ToString());
                    }
                    if (dr["IM_MfgDate"].ToString() != "" && dr["IM_MfgDate"] != null)
                    {
                        itm.MFGdate__IM_MfgDate = Convert.ToDateTime(dr["IM_MfgDate"].ToString());
                    }
                    if (dr["IM_BrandId"].ToString() != "" && dr["IM_BrandId"] != null)
                    {
                        itm.BrandId__IM_BrandId = Convert.ToInt64(dr["IM_BrandId"].ToString());
                    }
                    itm.Composition__IM_Composition = dr["IM_Composition"].ToString();
                    itm.ItemNumber__IM_ItemNumber = dr["IM_ItemNumber"].ToString();

                    if (dr["IM_ItemNo"].ToString() != "" && dr["IM_ItemNo"] != null)
                    {
                        itm.ItemNo__IM_ItemNo = Convert.ToInt32(dr["IM_ItemNo"].ToString());
                    }


                    if (dr["IM_Vat"].ToString() != "" && dr["IM_Vat"] != null)
                    {
                        itm.Vat__IM_Vat = Convert.ToDouble(dr["IM_Vat"].ToString());
                    }

                    if (dr["IM_AddTax"].ToString() != "" && dr["IM_AddTax"] != null)
                    {
                        itm.AddTax__IM_AddTax = Convert.ToDouble(dr["IM_AddTax"].ToString());
                    }
                    if (dr["InWord"].ToString() != "" && dr["InWord"] != null)
                    {
                        itm.InQty = Convert.ToDouble(dr["InWord"]);
                    }
                    if (dr["OutWord"].ToString() != "" && dr["OutWord"] != null)
                    {
                        // OutWord is null when no C row matched, so OutQty is left unset in that
                        // case.
                        itm.OutQty = Convert.ToDouble(dr["OutWord"]);
                    }
                    if (dr["RollNo"].ToString() != "" && dr["RollNo"] != null)
                    {
                        itm.RollNo = dr["RollNo"].ToString();
                    }
                    if (dr["Category"].ToString() != "" && dr["Category"] != null)
                    {
                        itm.Category = dr["Category"].ToString();
                    }
                    if (dr["S_BillNo"].ToString() != "" && dr["S_BillNo"] != null)
                    {
                        itm.InvoiceNo = dr["S_BillNo"].ToString();
                    }
                    if (dr["S_Id"].ToString() != "" && dr["S_Id"] != null)
                    {
                        itm.InvoiceId = dr["S_Id"].ToString();
                    }
                    if (dr["LrNo"].ToString() != "" && dr["LrNo"] != null)
                    {
                        itm.LRNo = dr["LrNo"].ToString();
                    }
                    if (dr["SuppName"].ToString() != "" && dr["SuppName"] != null)
                    {
                        itm.AccName = dr["SuppName"].ToString();
                    }
                    if (dr["S_AccId"].ToString() != "" && dr["S_AccId"] != null)
                    {
                        itm.AccId = long.Parse(dr["S_AccId"].ToString());
                    }
                    if (dr["S_Date"] != null && dr["S_Date"].ToString() != "")
                    {
                        // When the stock row has a date, it overwrites the MfgDate read earlier
                        // from IM_MfgDate.
                        itm.MFGdate__IM_MfgDate = Convert.ToDateTime(dr["S_Date"].ToString());
                    }
                    if (dr["Shade"] != null && dr["Shade"].ToString() != "")
                    {
                        itm.Shade = dr["Shade"].ToString();
                    }
                    if (dr["OZ"] != null && dr["OZ"].ToString() != "")
                    {
                        itm.OZ = dr["OZ"].ToString();
                    }
                    if (dr["Width"] != null && dr["Width"].ToString() != "")
                    {
                        itm.Width = dr["Width"].ToString();
                    }
                    if (dr["TP"] != null && dr["TP"].ToString() != "")
                    {
                        itm.TotalPcs = dr["TP"].ToString();
                    }




                    // The stock row's S_Cleared value is carried in Extra4.
                    itm.Extra4__IM_Extra4 = dr["S_Cleared"].ToString();

                    double Rate = itm.PurchaseRate1__IM_PRate1;

                    // A filter Rate of -1 disables the rate check, and an unrecognised operator
                    // keeps the row. For example, with Rate 120 and filter "> 100" the row is
                    // kept, while "< 100" skips it through continue.
                    if (ObjFilter.Rate != -1)
                    {
                        if (ObjFilter.RateOperator == "=")
                        {
                            if (Rate != ObjFilter.Rate) { continue; }
                        }
                        else if (ObjFilter.RateOperator == ">")
                        {
                            if (!(Rate > ObjFilter.Rate)) { continue; }
                        }
                        else if (ObjFilter.RateOperator == ">=")
                        {
                            if (!(Rate >= ObjFilter.Rate) && Rate != ObjFilter.Rate) { continue; }
                        }
                        else if (ObjFilter.RateOperator == "<")
                        {
                            if (!(Rate < ObjFilter.Rate)) { continue; }
                        }
                        else if (ObjFilter.RateOperator == "<=")
                        {
                            if (!(Rate <= ObjFilter.Rate) && Rate != ObjFilter.Rate) { continue; }
                        }
                    }

                    // The balance is inward minus outward; for example, 50 in and 20 out gives 30.
                    // With a Qty filter of ">= 30" that row is kept, and with "< 30" it is
                    // skipped. A filter Qty of -1 disables this check.
                    double Qty = itm.InQty - itm.OutQty;

                    if (ObjFilter.Qty != -1)
                    {
                        if (ObjFilter.QtyOperator == "=")
                        {
                            if (Qty != ObjFilter.Qty) { continue; }
                        }
                        else if (ObjFilter.QtyOperator == ">")
                        {
                            if (!(Qty > ObjFilter.Qty)) { continue; }
                        }
                        else if (ObjFilter.QtyOperator == ">=")
                        {
                            if (!(Qty >= ObjFilter.Qty) && Qty != ObjFilter.Qty) { continue; }
                        }
                        else if (ObjFilter.QtyOperator == "<")
                        {
                            if (!(Qty < ObjFilter.Qty)) { continue; }
                        }
                        else if (ObjFilter.QtyOperator == "<=")
                        {
                            if (!(Qty <= ObjFilter.Qty) && Qty != ObjFilter.Qty) { continue; }
                        }
                    }


                    // Only rows that pass both the rate and the quantity filters reach the list.
                    ltDataItem.Add(itm);
                }
                dr.Close();
                return ltDataItem;
            }
            catch (Exception ex)
            {
                // The message carries the class and method names. It is shown to the user and
                // logged, and null is returned, so callers must be ready for a null list.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Fills dt with items of the given flag, together with their group name, brand name, unit
        /// code and HSN code, all taken through implicit inner joins. An item whose group, brand,
        /// unit or HSN row does not match is therefore left out. The yearly opening and closing
        /// balance and the item's concatenated colours are then left joined. Name is matched as a
        /// prefix of the item name.
        /// </summary>
        public void ReadAllItemNew_DataTable(ref DataTable dt, String Name, String Flag, String BarCode, Int64 GrpNo, String ItemIds, String NotGrpNo, Int64 HSNId, Int64 BrandId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                String QueryStr = "";

                QueryStr = " select * from  " + Environment.NewLine;
                QueryStr = QueryStr + " (select A.*, B.IM_Itemname GroupName, C.IM_Itemname BrandName,UM.UM_UnitCode UnitName , G.HM_HSNCode HSNCode " + Environment.NewLine;
                QueryStr = QueryStr + " from items A, unit_master UM, items B ,items C ,g_hsn_master G" + Environment.NewLine;
                QueryStr = QueryStr + " where A.IM_Flag = @Flag " + Environment.NewLine;
                QueryStr = QueryStr + " AND A.IM_DeleteFlag != 'T' AND B.IM_DeleteFlag != 'T' " + Environment.NewLine;
                QueryStr = QueryStr + " and  A.IM_GrpNo = B.IM_ItemId and A.IM_UnitId = UM.UM_Id and G.HM_Id = A.IM_HSNId   " + Environment.NewLine;
                QueryStr += " and  A.IM_BrandId = C.IM_ItemId ";
                // A GrpNo of 0 means no group filter.
                if (GrpNo == 0) { } else { QueryStr = QueryStr + " and A.IM_GrpNo=" + GrpNo; }

                if (Name.Length > 0) { QueryStr = QueryStr + " and A.IM_ItemName like CONCAT(@Name, '%')"; }
                // The bar code is an exact match on IM_Extra5.
                if (BarCode.Length > 0) { QueryStr = QueryStr + " and A.IM_Extra5 = @BarCode"; }

                if (BrandId > 0) { QueryStr = QueryStr + " and A.IM_BrandId = '" + BrandId + "'"; }

                List<MySqlParameter> inListParams = new List<MySqlParameter>();
                if (ItemIds != "")
                {
                    // ItemIds restricts the result to the listed items and NotGrpNo excludes the
                    // listed groups. Their distinct prefixes keep the placeholder names apart, for
                    // example @ItemId0 and @NotGrpNo0.
                    QueryStr = QueryStr + " and A.IM_ItemID in (" + AddInListParameters("ItemId", ItemIds, inListParams) + ") ";
                }
                if (NotGrpNo != "")
                {
                    QueryStr = QueryStr + " and A.IM_GrpNo not in (" + AddInListParameters("NotGrpNo", NotGrpNo, inListParams) + ")";
                }
                if (HSNId > 0) { QueryStr = QueryStr + " and A.IM_HSNId =" + HSNId  ; }
                QueryStr = QueryStr + " order by A.IM_ItemCode ) A " + Environment.NewLine;
                QueryStr = QueryStr + " left join   " + Environment.NewLine;
                // The balance for CurrentYear is matched on IB_AccId against the item id. Being a
                // left join, it gives null closing and opening values for items that have no
                // balance row.
                QueryStr = QueryStr + " (select IB_Closing,IB_Opening,IB_AccId from items_balance where IB_Year = '" + objCmp.CurrentYear + "') B on A.IM_ItemId = B.IB_AccId   " + Environment.NewLine;
                QueryStr = QueryStr + " left join  " + Environment.NewLine;
                // group_concat collapses all of an item's colours into comma-separated ColorCode
                // and ColorName strings, one row per item.
                QueryStr = QueryStr + " (select I.IM_ItemId ItemId,group_concat(CM_ColorCode ) ColorCode,group_concat(CM_ColorName ) ColorName  " + Environment.NewLine;
                QueryStr = QueryStr + " from item_color I, color_master C where I.IM_ColorId = C.CM_Id " + Environment.NewLine;
                QueryStr = QueryStr + " group by IM_ItemId ) D on A.IM_ItemId = D.ItemId; " + Environment.NewLine; 
                MySqlDataAdapter da = new MySqlDataAdapter(QueryStr, cn);
                foreach (MySqlParameter p in inListParams) { da.SelectCommand.Parameters.Add(p); }
                da.SelectCommand.Parameters.AddWithValue("@Flag", Flag);
                da.SelectCommand.Parameters.AddWithValue("@Name", Name);
                da.SelectCommand.Parameters.AddWithValue("@BarCode", BarCode);
                // Fill adds the result rows to the DataTable the caller passed in.
                da.Fill(dt);
                cn.Close();
            }
            catch (Exception ex)
            {
                // The error is shown and logged, and dt keeps whatever rows it held before the
                // failure.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills dt much like the overload above, but without the brand join, so items are not
        /// required to match a brand row. Name is matched as a prefix of the item code instead of
        /// the item name. The company INI setting ShowItemClosingBalance decides whether every item
        /// column is selected or only a fixed subset of them.
        /// </summary>
        public void ReadAllItemNew_DataTable(ref DataTable dt, String Name, String Flag, String BarCode, Int64 GrpNo, String ItemIds, String NotGrpNo, Int64 HSNId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                String QueryStr = "";

                QueryStr = " select * from  " + Environment.NewLine;
                // When the key is missing, the INI read returns "F", which selects the explicit
                // column list.
                if (INIAccess.INIRead(this.oGlobal.CompanyIni, "Common", "ShowItemClosingBalance", "F") == "T")
                {
                    QueryStr = QueryStr + " (select A.*, B.IM_Itemname GroupName,UM.UM_UnitCode UnitName , G.HM_HSNCode HSNCode " + Environment.NewLine;
                }
                else
                {
                    // This column list decides which item columns the caller's DataTable receives,
                    // so a column missing here is absent from dt.
                    QueryStr = QueryStr + " (select " + Environment.NewLine;
                    QueryStr += " A.im_itemid,A.im_year,A.im_itemcode,A.im_itemname,A.im_itemalias,A.im_itemdesc,A.im_flag,A.im_grpno, ";
                    QueryStr += " A.im_unitid,A.im_prate1,A.im_prate2,A.im_srate1,A.im_srate2, A.im_hsnid, A.im_hsncode,A.im_extra5,A.im_prefix, ";
                    QueryStr += " A.im_mrp, A.im_pcspercarton, A.im_imagesname ";
                    
                    QueryStr += " ,  A.im_opening ";
                    QueryStr = QueryStr + " , " + Environment.NewLine;
                    QueryStr = QueryStr + " B.IM_Itemname GroupName,UM.UM_UnitCode UnitName , G.HM_HSNCode HSNCode " + Environment.NewLine;
                }
                QueryStr = QueryStr + " from items A, unit_master UM, items B ,g_hsn_master G" + Environment.NewLine;
                QueryStr = QueryStr + " where A.IM_Flag = @Flag " + Environment.NewLine;
                QueryStr = QueryStr + " AND A.IM_DeleteFlag != 'T' AND B.IM_DeleteFlag != 'T' " + Environment.NewLine;
                QueryStr = QueryStr + " and  A.IM_GrpNo = B.IM_ItemId and A.IM_UnitId = UM.UM_Id and G.HM_Id = A.IM_HSNId   " + Environment.NewLine;
                if (GrpNo == 0) { } else { QueryStr = QueryStr + " and A.IM_GrpNo=" + GrpNo; }

                // Name is a prefix match on IM_ItemCode in this overload.
                if (Name.Length > 0) { QueryStr = QueryStr + " and A.IM_ItemCode like CONCAT(@Name, '%')"; }
                if (BarCode.Length > 0) { QueryStr = QueryStr + " and A.IM_Extra5 = @BarCode"; }

                List<MySqlParameter> inListParams = new List<MySqlParameter>();
                if (ItemIds != "")
                {
                    QueryStr = QueryStr + " and A.IM_ItemID in (" + AddInListParameters("ItemId", ItemIds, inListParams) + ") ";
                }
                if (NotGrpNo != "")
                {
                    QueryStr = QueryStr + " and A.IM_GrpNo not in (" + AddInListParameters("NotGrpNo", NotGrpNo, inListParams) + ")";
                }

                if (HSNId > 0) { QueryStr = QueryStr + " and A.IM_HSNId =" + HSNId  ; }
                QueryStr = QueryStr + " order by A.IM_ItemCode ) A " + Environment.NewLine;
                QueryStr = QueryStr + " left join   " + Environment.NewLine;
                // The balance join and the colour join that follow match those in the BrandId
                // overload, so dt gains the same IB_ and colour columns.
                QueryStr = QueryStr + " (select IB_Closing,IB_Opening,IB_AccId from items_balance where IB_Year = '" + this.objCmp.CurrentYear + "') B on A.IM_ItemId = B.IB_AccId   " + Environment.NewLine;
                QueryStr = QueryStr + " left join  " + Environment.NewLine;
                QueryStr = QueryStr + " (select I.IM_ItemId ItemId,group_concat(CM_ColorCode ) ColorCode,group_concat(CM_ColorName ) ColorName  " + Environment.NewLine;
                QueryStr = QueryStr + " from item_color I, color_master C where I.IM_ColorId = C.CM_Id " + Environment.NewLine;
                QueryStr = QueryStr + " group by IM_ItemId ) D on A.IM_ItemId = D.ItemId; " + Environment.NewLine; 
                MySqlDataAdapter da = new MySqlDataAdapter(QueryStr, cn);
                foreach (MySqlParameter p in inListParams) { da.SelectCommand.Parameters.Add(p); }
                da.SelectCommand.Parameters.AddWithValue("@Flag", Flag);
                da.SelectCommand.Parameters.AddWithValue("@Name", Name);
                da.SelectCommand.Parameters.AddWithValue("@BarCode", BarCode);
                // Fill adds the result rows to the caller's DataTable, after the in-list and named
                // parameters are attached.
                da.Fill(dt);
                cn.Close();
            }
            catch (Exception ex)
            {
                // The error is shown and logged, and dt keeps whatever rows it held before the
                // failure.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
