/*
 * Reads item master rows from MySQL into DataTables for several list and report screens. Each
 * method builds one SELECT string step by step from its filter arguments. Most readers take one
 * kind of item row, join it to its group row in the same items table and to its unit, then join
 * the balance for objCmp.CurrentYear. Text filters go in as bound parameters, while numeric
 * filters are appended as literals. Comma-separated id lists first pass through ToIdList, so only
 * parsed integers reach the SQL. On any exception, every reader shows a message box, writes the
 * exception log and returns without rethrowing.
 */
using MySql.Data.MySqlClient;
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
namespace ABM6_Item.DataLayer
{
    public partial class ItemDL : baseItem
    {
        /// <summary>
        /// Fills dt with items whose IM_Flag equals Flag. Each row carries its group name, unit
        /// code, current-year opening and closing, HSN code, and comma-joined colour codes and
        /// names. Empty strings and zero numbers switch their filter off. For example, GrpNo 5,
        /// Name "AB" and HSNId 0 give only items of group 5 whose name starts with AB, with no HSN
        /// filter. Group and unit are inner joins, so an item whose group row is flagged 'T' or
        /// missing is left out, as is one whose unit is missing.
        /// </summary>
        public void ReadAllItemNew_DataTable_GBR(ref DataTable dt, string Name, string Flag,
            string BarCode, long GrpNo, string ItemIds, string NotGrpNo, long HSNId)
        {
            try
            {
                // Normalises both id lists before they are spliced into IN clauses, so " 12, 7"
                // becomes "12,7". A non-numeric entry throws, the catch below reports it, and no
                // query runs.
                ItemIds = ToIdList(ItemIds);
                NotGrpNo = ToIdList(NotGrpNo);

                cn = objCmp.ConnectForReader(0);
                string sqlSelect = "";
                sqlSelect = " select * from  " + Environment.NewLine;
                sqlSelect = sqlSelect + " (select A.*, B.IM_Itemname GroupName,UM.UM_UnitCode UnitName  " + Environment.NewLine;
                sqlSelect = sqlSelect + " from items A, unit_master UM, items B " + Environment.NewLine;
                // A and B are both the items table: A gives the listed rows, and B is the row
                // whose IM_ItemId equals A's IM_GrpNo, whose name becomes GroupName.
                sqlSelect = sqlSelect + " where A.IM_Flag = @Flag " + Environment.NewLine;
                sqlSelect = sqlSelect + " AND A.IM_DeleteFlag != 'T' AND B.IM_DeleteFlag != 'T' " + Environment.NewLine;
                sqlSelect = sqlSelect + " and  A.IM_GrpNo = B.IM_ItemId and A.IM_UnitId = UM.UM_Id    " + Environment.NewLine;
                // GrpNo is a long, so it is appended as a literal. Only 0 turns the group filter
                // off, so a negative value is still applied.
                if (GrpNo != 0)
                {
                    sqlSelect = sqlSelect + " and A.IM_GrpNo=" + GrpNo;
                }
                if (Name.Length > 0)
                {
                    // Name matches as a prefix here. The ZENVATEC and RES readers match it anywhere in
                    // the item name.
                    sqlSelect = sqlSelect + " and A.IM_ItemName like concat(@Name, '%')";
                }
                // BarCode must equal IM_Extra5 exactly, with no wildcard.
                if (BarCode.Length > 0)
                {
                    sqlSelect = sqlSelect + " and A.IM_Extra5 = @BarCode";
                }
                // An empty list adds no clause, while "3,9" restricts the result to items 3 and 9.
                if (ItemIds != "")
                {
                    sqlSelect = sqlSelect + " and A.IM_ItemID in (" + ItemIds + ") ";
                }
                // NotGrpNo drops whole groups, so "4,8" removes every item whose IM_GrpNo is 4 or
                // 8.
                if (NotGrpNo != "")
                {
                    sqlSelect = sqlSelect + " and A.IM_GrpNo not in (" + NotGrpNo + ")";
                }
                if (HSNId > 0)
                {
                    sqlSelect = sqlSelect + " and A.IM_HSNId =" + HSNId;
                }
                // Closes the filtered derived table A. The joins after it add columns but never
                // remove items, because all of them are left joins.
                sqlSelect = sqlSelect + " order by A.IM_ItemName ) A " + Environment.NewLine;
                sqlSelect = sqlSelect + " left join   " + Environment.NewLine;
                // HSN is a left join here, so an item with no matching g_hsn_master row is kept
                // with a null HSNCode, unlike the two readers below.
                sqlSelect = sqlSelect + " (select  HM_Id,HM_HSNCode HSNCode  from g_hsn_master ) H on A.IM_HSNId = H.HM_Id   " + Environment.NewLine;
                sqlSelect = sqlSelect + " left join  " + Environment.NewLine;
                // Only the balance row for objCmp.CurrentYear is joined. An item with no row for
                // that year gets null IB_Opening and IB_Closing.
                sqlSelect = sqlSelect + " (select IB_Closing,IB_Opening,IB_AccId from items_balance where IB_Year = @Year) B on A.IM_ItemId = B.IB_AccId   " + Environment.NewLine;
                sqlSelect = sqlSelect + " left join  " + Environment.NewLine;
                // group_concat gives one row per item, with its colour codes and names each joined
                // by commas. An item with two colours yields "C1,C2", and an item with none gets
                // nulls, so this join does not multiply item rows.
                sqlSelect = sqlSelect + " (select I.IM_ItemId ItemId,group_concat(CM_ColorCode ) ColorCode,group_concat(CM_ColorName ) ColorName  " + Environment.NewLine;
                sqlSelect = sqlSelect + " from item_color I, color_master C where I.IM_ColorId = C.CM_Id " + Environment.NewLine;
                sqlSelect = sqlSelect + " group by IM_ItemId ) D on A.IM_ItemId = D.ItemId; " + Environment.NewLine;
                MySqlDataAdapter vMySqlDataAdap = new MySqlDataAdapter(sqlSelect, cn);
                // All four parameters are bound even when their clause was not appended, so these
                // lines stay unconditional.
                vMySqlDataAdap.SelectCommand.Parameters.AddWithValue("@Flag", Flag);
                vMySqlDataAdap.SelectCommand.Parameters.AddWithValue("@Name", Name);
                vMySqlDataAdap.SelectCommand.Parameters.AddWithValue("@BarCode", BarCode);
                vMySqlDataAdap.SelectCommand.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                // Fill adds rows to the table the caller passed in rather than replacing it.
                vMySqlDataAdap.Fill(dt);
                cn.Close();

            }
            catch (Exception ex)
            {
                // Errors end here, including a bad entry in ItemIds or NotGrpNo. The text is shown
                // and logged, and the method returns normally with dt as it stands.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills dt like the GBR reader, with three differences. Name matches anywhere in the item
        /// name, Status and StockStatus add filters, and HSN is an inner join, so items without a
        /// g_hsn_master row are dropped. Status must not be null because its Length is read; a null
        /// StockStatus simply adds no filter.
        /// </summary>
        public void ReadAllItemNew_ZENVATEC_DataTable(ref DataTable dt, string Name, string Flag,
            string BarCode, long GrpNo, string ItemIds, string NotGrpNo, long HSNId, string Status, string StockStatus)
        {
            try
            {
                ItemIds = ToIdList(ItemIds);
                NotGrpNo = ToIdList(NotGrpNo);

                cn = objCmp.ConnectForReader(0);
                string sqlSelect = "";
                sqlSelect = " select * from  " + Environment.NewLine;
                sqlSelect = sqlSelect + " (select A.*, B.IM_Itemname GroupName,UM.UM_UnitCode UnitName, G.HM_HSNCode HSNCode " + Environment.NewLine;
                sqlSelect = sqlSelect + " from items A, unit_master UM, items B ,g_hsn_master  G " + Environment.NewLine;
                sqlSelect = sqlSelect + " where A.IM_Flag = @Flag " + Environment.NewLine;
                sqlSelect = sqlSelect + " AND A.IM_DeleteFlag != 'T' AND B.IM_DeleteFlag != 'T' " + Environment.NewLine;
                // Joining HSN in the inner query makes it restrict which items appear, not just
                // add HSNCode.
                sqlSelect = sqlSelect + " and  A.IM_GrpNo = B.IM_ItemId and A.IM_UnitId = UM.UM_Id  and G.HM_Id = A.IM_HSNId " + Environment.NewLine;
                if (GrpNo != 0)
                {
                    sqlSelect = sqlSelect + " and A.IM_GrpNo=" + GrpNo;
                }
                // Status "--All--" or empty skips this filter. Any other value matches as a
                // substring, so "Act" also matches a status that merely contains those letters.
                if ((Status.Length > 0) && (Status != "--All--"))
                {
                    sqlSelect = sqlSelect + " and A.IM_Status   like concat('%', @Status, '%')";
                }
                if (Name.Length > 0)
                {
                    sqlSelect = sqlSelect + " and A.IM_ItemName like concat('%', @Name, '%')";
                }
                if (BarCode.Length > 0)
                {
                    sqlSelect = sqlSelect + " and A.IM_Extra5 = @BarCode";
                }
                if (ItemIds != "")
                {
                    sqlSelect = sqlSelect + " and A.IM_ItemID in (" + ItemIds + ") ";
                }
                if (NotGrpNo != "")
                {
                    sqlSelect = sqlSelect + " and A.IM_GrpNo not in (" + NotGrpNo + ")";
                }
                if (HSNId > 0)
                {
                    sqlSelect = sqlSelect + " and A.IM_HSNId =" + HSNId;
                }
                sqlSelect = sqlSelect + " order by A.IM_ItemName ) A " + Environment.NewLine;
                sqlSelect = sqlSelect + " left join   " + Environment.NewLine;
                // Unlike the GBR reader, B brings every items_balance column for the year, so all
                // of them sit next to the item's columns.
                sqlSelect = sqlSelect + " (select * from items_balance where IB_Year = @Year) B on A.IM_ItemId = B.IB_AccId   " + Environment.NewLine;
                sqlSelect = sqlSelect + " left join  " + Environment.NewLine;
                sqlSelect = sqlSelect + " (select I.IM_ItemId ItemId,group_concat(CM_ColorCode ) ColorCode,group_concat(CM_ColorName ) ColorName  " + Environment.NewLine;
                sqlSelect = sqlSelect + " from item_color I, color_master C where I.IM_ColorId = C.CM_Id " + Environment.NewLine;
                sqlSelect = sqlSelect + " group by IM_ItemId ) D on A.IM_ItemId = D.ItemId " + Environment.NewLine;
                // The stock test is a WHERE on the outer query, applied after the joins. Exactly
                // "STOCK=0", "STOCK>0" or "STOCK<0" adds the matching test on IB_Closing, and any
                // other value adds none. Because B is a left join, an item with no current-year
                // balance row has a null IB_Closing and fails all three tests.
                if (StockStatus != "--All--")
                {
                    if (StockStatus == "STOCK=0")
                    {
                        sqlSelect = sqlSelect + " where B.IB_Closing = 0 " + Environment.NewLine;
                    }
                    else
                    {
                        if (StockStatus == "STOCK>0")
                        {
                            sqlSelect = sqlSelect + " where B.IB_Closing > 0" + Environment.NewLine;
                        }
                        else
                        {
                            if (StockStatus == "STOCK<0")
                            {
                                sqlSelect = sqlSelect + " where B.IB_Closing < 0" + Environment.NewLine;
                            }
                        }
                    }
                }
                MySqlDataAdapter vMySqlDataAdap = new MySqlDataAdapter(sqlSelect, cn);
                vMySqlDataAdap.SelectCommand.Parameters.AddWithValue("@Flag", Flag);
                // @Status is bound even when the status clause was skipped.
                vMySqlDataAdap.SelectCommand.Parameters.AddWithValue("@Status", Status);
                vMySqlDataAdap.SelectCommand.Parameters.AddWithValue("@Name", Name);
                vMySqlDataAdap.SelectCommand.Parameters.AddWithValue("@BarCode", BarCode);
                vMySqlDataAdap.SelectCommand.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                vMySqlDataAdap.Fill(dt);
                cn.Close();

            }
            catch (Exception ex)
            {
                // Failures are shown and logged here, and the method returns normally.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Works like ReadAllItemNew_ZENVATEC_DataTable, but also adds an Opening column taken from the
        /// stock rows of voucher type 'IO'.
        /// </summary>
        public void ReadAllItemNew_RES_DataTable(ref DataTable dt, string Name, string Flag,
         string BarCode, long GrpNo, string ItemIds, string NotGrpNo, long HSNId, string Status, string StockStatus)
        {
            try
            {
                ItemIds = ToIdList(ItemIds);
                NotGrpNo = ToIdList(NotGrpNo);

                cn = objCmp.ConnectForReader(0);
                string sqlSelect = "";
                // The outer select names A, B and Opening, so D.S_ItemId is not returned. ifnull
                // turns a missing 'IO' row into Opening 0.
                sqlSelect = " select A.*,B.*,ifnull(D.Opening,0) Opening  from  " + Environment.NewLine;
                sqlSelect = sqlSelect + " (select A.*, B.IM_Itemname GroupName,UM.UM_UnitCode UnitName, G.HM_HSNCode HSNCode " + Environment.NewLine;
                sqlSelect = sqlSelect + " from items A, unit_master UM, items B ,g_hsn_master  G " + Environment.NewLine;
                sqlSelect = sqlSelect + " where A.IM_Flag = @Flag " + Environment.NewLine;
                sqlSelect = sqlSelect + " AND A.IM_DeleteFlag != 'T' AND B.IM_DeleteFlag != 'T' " + Environment.NewLine;
                sqlSelect = sqlSelect + " and  A.IM_GrpNo = B.IM_ItemId and A.IM_UnitId = UM.UM_Id  and G.HM_Id = A.IM_HSNId " + Environment.NewLine;
                // The filters from here to the inner ORDER BY match the ZENVATEC reader clause for
                // clause, including the substring Name match.
                if (GrpNo != 0)
                {
                    sqlSelect = sqlSelect + " and A.IM_GrpNo=" + GrpNo;
                }
                if ((Status.Length > 0) && (Status != "--All--"))
                {
                    sqlSelect = sqlSelect + " and A.IM_Status   like concat('%', @Status, '%')";
                }
                if (Name.Length > 0)
                {
                    sqlSelect = sqlSelect + " and A.IM_ItemName like concat('%', @Name, '%')";
                }
                if (BarCode.Length > 0)
                {
                    sqlSelect = sqlSelect + " and A.IM_Extra5 = @BarCode";
                }
                if (ItemIds != "")
                {
                    sqlSelect = sqlSelect + " and A.IM_ItemID in (" + ItemIds + ") ";
                }
                if (NotGrpNo != "")
                {
                    sqlSelect = sqlSelect + " and A.IM_GrpNo not in (" + NotGrpNo + ")";
                }
                if (HSNId > 0)
                {
                    sqlSelect = sqlSelect + " and A.IM_HSNId =" + HSNId;
                }
                sqlSelect = sqlSelect + " order by A.IM_ItemName ) A " + Environment.NewLine;
                sqlSelect = sqlSelect + " left join   " + Environment.NewLine;
                sqlSelect = sqlSelect + " (select * from items_balance where IB_Year = @Year) B on A.IM_ItemId = B.IB_AccId   " + Environment.NewLine;
                sqlSelect = sqlSelect + " left join  " + Environment.NewLine;
                // D is not grouped, so each 'IO' stock row of an item yields its own output row.
                // An item with two such rows appears twice, one row for each S_Qty.
                sqlSelect = sqlSelect + " (select  S_Qty Opening,S_ItemId" + Environment.NewLine;
                sqlSelect = sqlSelect + " from stock_master where S_voucherType = 'IO'" + Environment.NewLine;
                sqlSelect = sqlSelect + " ) D on A.IM_ItemId = D.S_ItemId " + Environment.NewLine;
                // Same stock filter as the ZENVATEC reader, applied after the Opening join.
                if (StockStatus != "--All--")
                {
                    if (StockStatus == "STOCK=0")
                    {
                        sqlSelect = sqlSelect + " where B.IB_Closing = 0 " + Environment.NewLine;
                    }
                    else
                    {
                        if (StockStatus == "STOCK>0")
                        {
                            sqlSelect = sqlSelect + " where B.IB_Closing > 0" + Environment.NewLine;
                        }
                        else
                        {
                            if (StockStatus == "STOCK<0")
                            {
                                sqlSelect = sqlSelect + " where B.IB_Closing < 0" + Environment.NewLine;
                            }
                        }
                    }
                }
                MySqlDataAdapter vMySqlDataAdap = new MySqlDataAdapter(sqlSelect, cn);
                vMySqlDataAdap.SelectCommand.Parameters.AddWithValue("@Flag", Flag);
                vMySqlDataAdap.SelectCommand.Parameters.AddWithValue("@Status", Status);
                vMySqlDataAdap.SelectCommand.Parameters.AddWithValue("@Name", Name);
                vMySqlDataAdap.SelectCommand.Parameters.AddWithValue("@BarCode", BarCode);
                vMySqlDataAdap.SelectCommand.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                vMySqlDataAdap.Fill(dt);
                cn.Close();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills dt with items flagged 'I' that have positive closing stock in the current year,
        /// each with its group name as GrpName and its IB_Closing. GrpNo filters only when above 0.
        /// ItemName, when given, must equal the item name exactly, and it must not be null because
        /// its Length is read.
        /// </summary>
        public void ReadAllItemNew_DataTable_Aging(ref DataTable dt, long GrpNo, string ItemName)
        {
            try
            {

                cn = objCmp.ConnectForReader(0);

                string sqlSelect = "";
                sqlSelect = " select * from ( ";
                sqlSelect = sqlSelect + " select I.*,G.IM_ItemName GrpName  " + Environment.NewLine;
                sqlSelect = sqlSelect + " from items I ,items G" + Environment.NewLine;
                sqlSelect = sqlSelect + " where I.IM_GrpNo = G.IM_ItemId and I.IM_Flag ='I' and I.IM_DeleteFlag != 'T' " + Environment.NewLine;
                if (GrpNo > 0)
                {
                    sqlSelect = sqlSelect + " and I.IM_GrpNo=" + GrpNo;
                }
                if (ItemName.Length > 0)
                {
                    sqlSelect = sqlSelect + " and I.IM_ItemName = @ItemName";
                }
                sqlSelect = sqlSelect + " Order by I.IM_ItemName ";
                sqlSelect = sqlSelect + " ) A join ";
                // This join is inner and keeps only IB_Closing > 0, so items with zero, negative
                // or no balance for the year are removed, not just left with nulls.
                sqlSelect = sqlSelect + "( select IB_Closing,IB_AccId from items_balance where IB_Year = @Year and IB_Closing > 0 ";
                sqlSelect = sqlSelect + " ) B on  A.IM_ItemId = B.IB_AccId";
                MySqlDataAdapter vMySqlDataAdap = new MySqlDataAdapter(sqlSelect, cn);
                vMySqlDataAdap.SelectCommand.Parameters.AddWithValue("@ItemName", ItemName);
                vMySqlDataAdap.SelectCommand.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                vMySqlDataAdap.Fill(dt);
                cn.Close();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Returns a new table with at most one row: the latest S_Date among stock_master rows for
        /// ItemId whose S_qtysign is '+'. No year filter applies, so rows from any year count. An
        /// item with no such row gives an empty table, and an exception gives null, so a caller has
        /// to handle both.
        /// </summary>
        public DataTable ReadAllStock_DataTable_Aging(long ItemId)
        {
            try
            {
                DataTable dt = new DataTable();
                cn = objCmp.ConnectForReader(0);
                string sqlSelect = "";
                sqlSelect = sqlSelect + "  select S_Date,S_ItemId from stock_master where S_qtysign = '+'  ";
                sqlSelect = sqlSelect + " and S_ItemId = " + ItemId;
                // When two rows share the latest date, the ORDER BY does not decide which one
                // LIMIT 1 returns.
                sqlSelect = sqlSelect + "   ORDER by S_Date DESC  LIMIT 1";
                MySqlDataAdapter vMySqlDataAdap = new MySqlDataAdapter(sqlSelect, cn);
                vMySqlDataAdap.Fill(dt);
                cn.Close();
                return dt;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Uses the same item query as the aging reader's inner part but has no balance join, so
        /// items are listed whatever their stock.
        /// </summary>
        public void ReadAllItemNew_DataTable(ref DataTable dt, long GrpNo, string ItemName)
        {
            try
            {

                cn = objCmp.ConnectForReader(0);

                string sqlSelect = "";
                sqlSelect = " select I.*,G.IM_ItemName GrpName  " + Environment.NewLine;
                sqlSelect = sqlSelect + " from items I ,items G" + Environment.NewLine;
                sqlSelect = sqlSelect + " where I.IM_GrpNo = G.IM_ItemId and I.IM_Flag ='I' and I.IM_DeleteFlag != 'T' " + Environment.NewLine;
                if (GrpNo > 0)
                {
                    sqlSelect = sqlSelect + " and I.IM_GrpNo=" + GrpNo;
                }
                if (ItemName.Length > 0)
                {
                    sqlSelect = sqlSelect + " and I.IM_ItemName = @ItemName";
                }
                sqlSelect = sqlSelect + " Order by I.IM_ItemName ";
                MySqlDataAdapter vMySqlDataAdap = new MySqlDataAdapter(sqlSelect, cn);
                // @ItemName is bound even when no name clause was added.
                vMySqlDataAdap.SelectCommand.Parameters.AddWithValue("@ItemName", ItemName);
                vMySqlDataAdap.Fill(dt);
                cn.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills dt with items of the given Flag, each with an MRP, group name, unit code,
        /// current-year balance, and retail and wholesale rates from rate_list. Flag "P" uses a
        /// base query without HSN. Any other flag inner joins g_hsn_master and adds HSNCode and
        /// GSTPerc, so items without an HSN row drop out there. Name and CmpName match as prefixes,
        /// while colour and design number must match exactly.
        /// </summary>
        public void ReadAllItemNew_DataTable_BELLEVIO(ref DataTable dt, string Name, string Flag,
        long GrpNo, long HSNId, string CmpName, string color, string designno)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string sqlSelect = "";
                MySqlDataAdapter vMySqlDataAdap;
                if (Flag == "P")
                {
                    // MRP is IM_Remark1, or 0 when that is null. The group alias B is itself a
                    // subquery, so only group rows flagged 'I' and not 'T' can supply GroupName.
                    sqlSelect = "select * from ( select I.*,ifnull(I.IM_Remark1,0) MRP, B.GroupName,UM.UM_UnitCode UnitName from (Select * from items where IM_Flag = @Flag AND IM_DeleteFlag != 'T' ) I, (select IM_ItemId, IM_ItemName GroupName from items where IM_Flag ='I' and   IM_DeleteFlag != 'T' ) B, unit_master UM where I.IM_GrpNo = B.IM_ItemId  and I.IM_UnitId = UM.UM_Id  ";
                }
                else
                {
                    sqlSelect = "select * from ( ";
                    sqlSelect = sqlSelect + "select I.*,ifnull(I.IM_Remark1,0) MRP, G.IM_ItemName GroupName,UM.UM_UnitCode UnitName ,HM.HM_HSNCode HSNCode, HM.HM_GSTPerc GSTPerc";
                    sqlSelect = sqlSelect + " from items I, items G ,unit_master UM,g_hsn_master HM  ";
                    // In this branch G has no flag or delete test.
                    sqlSelect = sqlSelect + "  where I.IM_GrpNo = G.IM_ItemId  and I.IM_UnitId = UM.UM_Id and I.IM_HsnId = HM.HM_Id ";              
                    sqlSelect = sqlSelect + " and I.IM_Flag = @Flag  AND I.IM_DeleteFlag != 'T'  ";
                }
                // These clauses use alias I, which exists in both branches, so they attach to
                // whichever base query was chosen.
                if (GrpNo != 0)
                {
                    sqlSelect = sqlSelect + " and I.IM_GrpNo=" + GrpNo;
                }
                if (Name.Length > 0)
                {
                    sqlSelect = sqlSelect + " and I.IM_ItemName like concat(@Name, '%')";
                }
                if (designno.Length > 0)
                {
                    sqlSelect = sqlSelect + " and I.IM_ItemDesc1 = @DesignNo";
                }
                if (color.Length > 0)
                {
                    sqlSelect = sqlSelect + " and I.IM_Extra4 = @Color";
                }
                if (CmpName.Length > 0)
                {
                    // A prefix match on IM_Extra3: "Ab" matches "Abc" but not "xAb".
                    sqlSelect = sqlSelect + " and I.IM_Extra3 like concat(@CmpName, '%')";
                }
                if (HSNId > 0)
                {
                    sqlSelect = sqlSelect + " and I.IM_HSNId =" + HSNId;
                }
                sqlSelect = sqlSelect + " order by I.IM_ItemName";
                // The year test sits in the ON clause, so an item with no balance row for the year
                // still appears, with null balance columns.
                sqlSelect = sqlSelect + " ) A left join (select * from items_balance  ) B on  A.IM_ItemId = B.IB_AccId and B.IB_Year = @Year ";
                sqlSelect = sqlSelect + " left join  ";
                sqlSelect = sqlSelect + " ( select ifnull(R_Rate,0) RetailRate,R_GRate,R_FromQty,R_ToQty,R_ItemId from rate_list ";
                // The retail ids come from oGlobal.RateListRetailId as text. Each rate_list row
                // that matches both those ids and the item yields its own output row, so two
                // retail rows for one item give two rows.
                sqlSelect = sqlSelect + " where R_CustId in (" + oGlobal.RateListRetailId + ") ";
                sqlSelect = sqlSelect + " ) R ";
                sqlSelect = sqlSelect + " on R.R_ItemId = A.IM_ItemId";
                sqlSelect = sqlSelect + "  left join  (select ifnull(R_Rate,0) wholesaleRate,R_ItemId from rate_list ";
                // Wholesale rates join the same way from oGlobal.RateListWholeSaleId. Retail and
                // wholesale matches multiply, so 2 retail and 3 wholesale rows give 6 rows for
                // that item.
                sqlSelect = sqlSelect + " where R_CustId in (" + oGlobal.RateListWholeSaleId + ") ";
                sqlSelect = sqlSelect + " ) W ";
                sqlSelect = sqlSelect + " on W.R_ItemId = A.IM_ItemId";
                vMySqlDataAdap = new MySqlDataAdapter(sqlSelect, cn);
                // Every parameter is bound whether or not its clause was added.
                vMySqlDataAdap.SelectCommand.Parameters.AddWithValue("@Flag", Flag);
                vMySqlDataAdap.SelectCommand.Parameters.AddWithValue("@Name", Name);
                vMySqlDataAdap.SelectCommand.Parameters.AddWithValue("@DesignNo", designno);
                vMySqlDataAdap.SelectCommand.Parameters.AddWithValue("@Color", color);
                vMySqlDataAdap.SelectCommand.Parameters.AddWithValue("@CmpName", CmpName);
                vMySqlDataAdap.SelectCommand.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                vMySqlDataAdap.Fill(dt);
                cn.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rewrites a comma-separated id list so that each entry is a parsed long. For example, "
        /// 12, 007 ,-3" becomes "12,7,-3", and null or empty input comes back unchanged. An empty
        /// entry, as in "1,,2" or a trailing comma, throws FormatException, and so does any
        /// non-integer. A value beyond the range of long throws OverflowException, and the calling
        /// readers catch both exceptions.
        /// </summary>
        private static string ToIdList(string ids)
        {
            if (string.IsNullOrEmpty(ids))
            {
                return ids;
            }
            string[] parts = ids.Split(',');
            for (int i = 0; i < parts.Length; i++)
            {
                // NumberStyles.Integer allows surrounding spaces and a leading sign. The invariant
                // culture keeps parsing and the minus sign the same whatever the machine culture
                // is.
                parts[i] = long.Parse(parts[i].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
            }
            return string.Join(",", parts);
        }
    }
}
