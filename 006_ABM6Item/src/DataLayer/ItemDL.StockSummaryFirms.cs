/*
 * Builds and runs MySQL queries for item stock summaries, a barcode lookup, a per-size rate
 * lookup, restoring a soft-deleted item, and updating selected item fields. Each stock summary
 * method builds one SELECT by string concatenation: an item subquery limited to IM_Flag 'I' rows
 * whose IM_DeleteFlag is not 'T', joined to stock_master totals split by S_QtySign, '+' for inward
 * and '-' for outward, and then fills the caller's DataTable through a MySqlDataAdapter. In the
 * summary methods, id filters of zero or less and empty Size or Branch strings are left out of the
 * query. Every method handles errors the same way: it builds LogMessage from the class and method
 * name, shows it in a MessageBox and writes it through oGlobal.objLog instead of rethrowing.
 */
#region NameSpaces...
using System;
using System.Linq;
using LorraTor;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Data;
#endregion NameSpaces...

namespace ABM6_Item.DataLayer
{
    public partial class ItemDL : baseItem
    {

        /// <summary>
        /// Fills dt with one row per item and colour, taken from items joined to item_color and
        /// color_master. Each row also carries the item's items_balance row for objCmp.CurrentYear
        /// and its outward (C) and inward (D) size-wise totals from stock_master for that year,
        /// matched on both item and colour. Fill adds rows to dt, so rows already in the table are
        /// kept.
        /// </summary>
        public void ReadAll_Item_StockSummary_ZENVATEC(ref DataTable dt, DateTime SDate,  long ItemId ,long GrpNo, long ColorId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);


                // Substring(0, 4) throws when CurrentYear's text is shorter than four characters,
                // and the catch below then handles it.
                string Strfycloase = objCmp.CurrentYear.ToString();
                Strfycloase = Strfycloase.Substring(0, 4);
                string Strfystart = Strfycloase + "-04-01";

                string strvdate = SDate.ToString("yyyy-MM-dd");

                string Str = "";
               
                // Subquery A uses comma joins, so an item with no item_color row produces no
                // output row. Its WHERE clause is opened here, so each later filter can be
                // appended starting with "and".
                Str = " select * from " + 
                     "  ( select I.*,  G.IM_ItemName GroupName ,CM_ColorName ColorName,CM_ColorCode ColorCode,CM_Id ColorId  " + System.Environment.NewLine +
                      "  from items I, items G,item_color IC ,color_master CM " + System.Environment.NewLine +
                      "  where I.IM_GrpNo = G.IM_ItemId  " + System.Environment.NewLine +
                      "  and I.IM_ItemId = IC.IM_ItemId and IC.IM_ColorId = CM.CM_Id " + System.Environment.NewLine;

                 // ItemId and GrpNo are written into the SQL as numbers, and a value of 0 or less
                 // means no filter. For example, ItemId 0 with GrpNo 12 lists every item of group
                 // 12.
                 if (ItemId > 0)
                 {
                     Str = Str + " and I.IM_ItemId = " + ItemId + " ";
                 }

                 if (GrpNo > 0)
                 {
                     Str = Str + " and I.IM_GrpNo = " + GrpNo + " ";
                 }
              
                 // These two conditions drop rows marked deleted and anything not flagged 'I'. The
                 // ordering is written inside derived table A, and the outer select adds none of
                 // its own.
                 Str = Str + "  and I.IM_Flag ='I'   AND  I.IM_DeleteFlag != 'T'  Order By I.IM_ItemName ) A  " + System.Environment.NewLine;


                 // The LEFT JOIN keeps items that have no balance row for the year, and their B
                 // columns come back NULL. An item with several balance rows for the year appears
                 // once per balance row.
                 Str = Str + "  LEFT JOIN  (select * from items_balance WHERE IB_Year = '" + objCmp.CurrentYear + "')B ON A.IM_ItemId = B.IB_AccId   "  +System.Environment.NewLine;


                 // C adds up outward movements for the current year per item and colour, naming
                 // each size column with an Out prefix.
                 Str = Str + "  LEFT JOIN  (select sum(S_Qty)OutQty,sum(S_S) OutS,sum(S_M) OutM,sum(S_L) OutL,sum(S_XL) OutXL,sum(S_2XL) Out2XL,sum(S_3XL) Out3XL " + System.Environment.NewLine +
                           "  ,sum(S_4XL) Out4XL,S_ItemID OutItemId,S_ColorIds OutColorId  " + System.Environment.NewLine +
                           "  ,sum(S_XS) OutXS,sum(S_5XL) Out5XL,sum(S_6XL) Out6XL,sum(S_7XL) Out7XL,sum(S_8XL) Out8XL,sum(S_9XL) Out9XL,sum(S_10XL) Out10XL " + System.Environment.NewLine +
                           "  from stock_master   where S_Year = '" + objCmp.CurrentYear + "' and  S_QtySign  = '-'   " + System.Environment.NewLine;
                    
                // ItemId is repeated inside C and D so the totals only cover that item. GrpNo has
                // no counterpart here because stock_master is filtered by item alone, and the join
                // to A discards totals for other groups.
                if (ItemId > 0)
                {
                    Str = Str + " and S_ItemID = " + ItemId + " ";
                 }         
                
                // Grouping by item and colour gives at most one C row per A row, so this LEFT JOIN
                // does not repeat item rows.
                Str = Str +  "  group by S_ItemID,S_ColorIds " + System.Environment.NewLine +
                            "  ) C  on A.IM_ItemId = C.OutItemId   and A.ColorId = C.OutColorId " + System.Environment.NewLine;
                 
                 // D mirrors C for inward movements, but it applies abs() to each size column
                 // before summing, while InQty sums S_Qty as stored. For example, S_S values of 3
                 // and -2 give InS 5.
                 Str = Str + "  LEFT JOIN   (select sum(S_Qty)InQty,sum(abs(S_S)) InS,sum(abs(S_M)) InM,sum(abs(S_L)) InL,sum(abs(S_XL)) InXL,sum(abs(S_2XL)) In2XL,sum(abs(S_3XL)) In3XL " + System.Environment.NewLine +
                           "  ,sum(abs(S_4XL)) In4XL,S_ItemID InItemId,S_ColorIds InColorId " + System.Environment.NewLine +
                           "  ,sum(abs(S_XS)) InXS,sum(abs(S_5XL)) In5XL,sum(abs(S_6XL)) In6XL,sum(abs(S_7XL)) In7XL,sum(abs(S_8XL)) In8XL,sum(abs(S_9XL)) In9XL,sum(abs(S_10XL)) In10XL " + System.Environment.NewLine +
                           "  from stock_master  where  S_Year = '" + objCmp.CurrentYear + "' and  S_QtySign  = '+'   " + System.Environment.NewLine;
                        
                if (ItemId> 0)
                {
                     Str = Str + " and S_ItemID = " + ItemId + " ";
                  }         
                
                Str = Str +  "  group by S_ItemID,S_ColorIds " + System.Environment.NewLine +
                            "  ) D on A.IM_ItemId = D.InItemId and A.ColorId = D.InColorId " + System.Environment.NewLine;

               
               // The colour filter is applied to the outer result rather than inside A, so C and D
               // are still summed for all colours before other colours are dropped.
               if (ColorId > 0)
                 {
                     Str = Str + "  where A.ColorId = " + ColorId + " ";
                 }
 
                MySqlDataAdapter da = new MySqlDataAdapter(Str, cn);
                da.Fill(dt);
            }
            catch (Exception Ex)
            {
                // After the message is shown and logged, the method returns normally, and the
                // caller sees only what dt holds.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Follows the same pattern as ReadAll_Item_StockSummary_ZENVATEC but without colours: one
        /// row per item with its current-year balance. C and D are grouped by S_ItemID only, so all
        /// colours of an item are added together, and there is no colour parameter or outer WHERE.
        /// </summary>
        public void ReadAll_Item_StockSummary_Res(ref DataTable dt, DateTime SDate, long ItemId, long GrpNo)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);


                string Strfycloase = objCmp.CurrentYear.ToString();
                Strfycloase = Strfycloase.Substring(0, 4);
                string Strfystart = Strfycloase + "-04-01";

                string strvdate = SDate.ToString("yyyy-MM-dd");

                string Str = "";

                // A is limited only by the group join I.IM_GrpNo = G.IM_ItemId, so an item whose
                // group row is missing from items does not appear.
                Str = " select * from " +
                    "  ( select I.*,  G.IM_ItemName GroupName " + System.Environment.NewLine +
                      "  from items I, items G " + System.Environment.NewLine +
                      "  where I.IM_GrpNo = G.IM_ItemId  " + System.Environment.NewLine;

                if (ItemId > 0)
                {
                    Str = Str + " and I.IM_ItemId = " + ItemId + " ";
                }

                if (GrpNo > 0)
                {
                    Str = Str + " and I.IM_GrpNo = " + GrpNo + " ";
                }

                Str = Str + "  and I.IM_Flag ='I'   AND  I.IM_DeleteFlag != 'T'  Order By I.IM_ItemName ) A  " + System.Environment.NewLine;

                Str = Str + "  LEFT JOIN  (select * from items_balance WHERE IB_Year = '" + objCmp.CurrentYear + "')B ON A.IM_ItemId = B.IB_AccId   " + System.Environment.NewLine;


                Str = Str + "  LEFT JOIN  (select sum(S_Qty)OutQty,sum(S_S) OutS,sum(S_M) OutM,sum(S_L) OutL,sum(S_XL) OutXL,sum(S_2XL) Out2XL,sum(S_3XL) Out3XL " + System.Environment.NewLine +
                           "  ,sum(S_4XL) Out4XL,S_ItemID OutItemId  " + System.Environment.NewLine +
                           "  ,sum(S_XS) OutXS,sum(S_5XL) Out5XL,sum(S_6XL) Out6XL,sum(S_7XL) Out7XL,sum(S_8XL) Out8XL,sum(S_9XL) Out9XL,sum(S_10XL) Out10XL " + System.Environment.NewLine +
                           "  from stock_master   where S_Year = '" + objCmp.CurrentYear + "' and  S_QtySign  = '-'   " + System.Environment.NewLine;

                if (ItemId > 0)
                {
                    Str = Str + " and S_ItemID = " + ItemId + " ";
                }

                // Grouping by item alone gives one C row per item, so the join on OutItemId cannot
                // repeat A's rows.
                Str = Str + "  group by S_ItemID " + System.Environment.NewLine +
                            "  ) C  on A.IM_ItemId = C.OutItemId  " + System.Environment.NewLine;

                Str = Str + "  LEFT JOIN   (select sum(S_Qty)InQty,sum(abs(S_S)) InS,sum(abs(S_M)) InM,sum(abs(S_L)) InL,sum(abs(S_XL)) InXL,sum(abs(S_2XL)) In2XL,sum(abs(S_3XL)) In3XL " + System.Environment.NewLine +
                            "  ,sum(abs(S_4XL)) In4XL,S_ItemID InItemId " + System.Environment.NewLine +
                            "  ,sum(abs(S_XS)) InXS,sum(abs(S_5XL)) In5XL,sum(abs(S_6XL)) In6XL,sum(abs(S_7XL)) In7XL,sum(abs(S_8XL)) In8XL,sum(abs(S_9XL)) In9XL,sum(abs(S_10XL)) In10XL " + System.Environment.NewLine +
                            "  from stock_master  where  S_Year = '" + objCmp.CurrentYear + "' and  S_QtySign  = '+'   " + System.Environment.NewLine;

                if (ItemId > 0)
                {
                    Str = Str + " and S_ItemID = " + ItemId + " ";
                }

                Str = Str + "  group by S_ItemID " + System.Environment.NewLine +
                            "  ) D on A.IM_ItemId = D.InItemId  " + System.Environment.NewLine;

                MySqlDataAdapter da = new MySqlDataAdapter(Str, cn);
                da.Fill(dt);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Returns IM_SRate from item_size for the given item id and size, both bound as
        /// parameters. If several rows match, the last one read wins, and if none match the result
        /// stays 0, the same value the error path returns.
        /// </summary>
        public double Read_size_rate(string ItemId, string strsize)
        {
            string StrCmd;
            MySqlCommand cmd;
            MySqlDataReader dr;

            double size_rate =0;

            try
            {
                cn = objCmp.ConnectForReader(0);

                StrCmd = "select IM_SRate from    item_size where im_itemid = @ItemId and im_size = @Size";
                cmd = new MySqlCommand(StrCmd, cn);
                cmd.Parameters.AddWithValue("@ItemId", ItemId);
                cmd.Parameters.AddWithValue("@Size", strsize);
                dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    // A NULL IM_SRate turns into an empty string, which double.Parse rejects, so
                    // the catch runs and 0 is returned. Parsing follows the current culture.
                    size_rate = double.Parse(dr["IM_SRate"].ToString());
                }

                return size_rate;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Fills dt with items filtered by ItemId and GrpNo, joined to inward totals C and outward
        /// totals B per item and size across all S_Year values. Stock is computed as IM_Opening +
        /// InQty - OutQty, with a missing total counted as 0. For example, opening 10, inward 7 and
        /// no outward gives 17.
        /// </summary>
        public void ReadAll_Item_StockSummary_Size(ref DataTable dt, DateTime SDate, long ItemId, long GrpNo ,string Size)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                string Strfycloase = objCmp.CurrentYear.ToString();
                Strfycloase = Strfycloase.Substring(0, 4);
                string Strfystart = Strfycloase + "-04-01";
                string strvdate = SDate.ToString("yyyy-MM-dd");

           

                // The ifnull calls make Stock a number even for an item that has no movements of
                // one sign.
                string Str =" select A.*,B.*,C.*,ifnull(B.OutQty,0) OutQty,ifnull(C.InQty,0) InQty ,(A.IM_Opening +ifnull(C.InQty,0) -ifnull(B.OutQty,0)) Stock from ( " + System.Environment.NewLine;
                Str = Str + " select IM_ItemId,IM_Opening,IM_Itemname,IM_ItemCode,IM_PRate1 " + System.Environment.NewLine;
                Str = Str + " from items I  WHERE IM_DeleteFlag != 'T' and IM_Flag = 'I'" + System.Environment.NewLine;

                if (ItemId > 0)
                {
                    Str = Str + " and I.IM_ItemId =" + ItemId + "";
                }

                if (GrpNo > 0)
                {
                    Str = Str + " and I.IM_GrpNo =" + GrpNo;
                }

                // The LEFT JOIN keeps items with no inward rows. C can return several rows per
                // item, one per size, so the output has a row per item and inward size.
                Str = Str + " ) A  left join " + System.Environment.NewLine;
                Str = Str + " (select sum(S_Qty) InQty,S_ItemID,S_Id ,S_VoucherType,S_Size ,S_Godown,S_Rate from stock_master S   " + System.Environment.NewLine;
                Str = Str + "  where S_QtySign  = '+'  " + System.Environment.NewLine;

                if (ItemId > 0)
                {
                    Str = Str + " and S_ItemID   = "+ ItemId +" ";
                }

                // Size is bound as the @Size parameter, and the same placeholder appears in both C
                // and B, so one AddWithValue below serves both. A null Size throws on Length and
                // ends in the catch.
                if (Size.Length > 0)
                {
                    Str = Str + " and S_Size  = @Size ";
                }
                Str = Str + " group by S_ItemID,S_Size )  C on A.IM_ItemId = C.S_ItemID " + System.Environment.NewLine;
                Str = Str + " left join " + System.Environment.NewLine;
                Str = Str + " (select sum(S_Qty) OutQty,S_ItemID,S_Size Size  from stock_master      " + System.Environment.NewLine;
                Str = Str + "  where  S_QtySign  = '-'   " + System.Environment.NewLine;
                if (ItemId > 0 )
                {
                    Str = Str + " and S_ItemID   = "+ ItemId +" ";
                }
                if (Size.Length > 0)
                {
                    Str = Str + " and S_Size  = @Size ";
                }
                // B is matched on item and on size, and the size condition is added on the next
                // line. Outward totals therefore join the inward row of the same size, and a size
                // with only outward movements has no C row to attach to, so it does not appear.
                Str = Str + " group by   S_ItemID,S_Size )  B on A.IM_ItemId = B.S_ItemID " + System.Environment.NewLine;
                Str = Str + " and C.S_Size = B.Size";
               
                
                Str = Str + " order by A.IM_Itemname ";

                MySqlDataAdapter da = new MySqlDataAdapter(Str, cn);
                // The parameter is added only when the query text contains @Size, which follows
                // the same Length test as the two conditions above.
                if (Size.Length > 0)
                {
                    da.SelectCommand.Parameters.AddWithValue("@Size", Size);
                }
                da.Fill(dt);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Works like ReadAll_Item_StockSummary_Size, but also splits rows by colour and can filter
        /// by ColorId and by Branch, which is compared with S_Godown. The colour name comes from
        /// color_master through S_ColorIds.
        /// </summary>
        public void ReadAll_Item_StockSummary_ZENMELIN(ref DataTable dt, DateTime SDate, long ItemId, long GrpNo , long ColorId , string Size , string Branch)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                string Strfycloase = objCmp.CurrentYear.ToString();
                Strfycloase = Strfycloase.Substring(0, 4);
                string Strfystart = Strfycloase + "-04-01";
                string strvdate = SDate.ToString("yyyy-MM-dd");



                string Str = " select A.*,B.*,C.*,ifnull(B.OutQty,0) OutQty,ifnull(C.InQty,0) InQty ,(A.IM_Opening +ifnull(C.InQty,0) -ifnull(B.OutQty,0)) Stock from ( " + System.Environment.NewLine;
                Str = Str + " select IM_ItemId,IM_Opening,IM_Itemname,IM_ItemCode,IM_PRate1 " + System.Environment.NewLine;
                Str = Str + " from items I  WHERE IM_DeleteFlag != 'T' and IM_Flag = 'I'" + System.Environment.NewLine;

                if (ItemId > 0)
                {
                    Str = Str + " and I.IM_ItemId =" + ItemId + "";
                }

                if (GrpNo > 0)
                {
                    Str = Str + " and I.IM_GrpNo =" + GrpNo;
                }

                // This is an inner join, unlike the left join in the size method. Items with no
                // inward movement that passes the filters are left out entirely.
                Str = Str + " ) A  join " + System.Environment.NewLine;
                Str = Str + " (select sum(S_Qty) InQty,S_ItemID,S_Id ,S_VoucherType,CM.CM_ColorName ColorName,S_ColorIds,S_Size ,S_Godown,S_Rate from stock_master S,color_master CM     " + System.Environment.NewLine;
                Str = Str + "  where S.S_ColorIds = CM.CM_Id and  S_QtySign  = '+'  " + System.Environment.NewLine;

                if (ItemId > 0)
                {
                    Str = Str + " and S_ItemID   = " + ItemId + " ";
                }

                if (ColorId > 0)
                {
                    Str = Str + " and S_ColorIds  = " + ColorId + " ";
                }

                if (Size.Length > 0)
                {
                    Str = Str + " and S_Size  = @Size ";
                }
                // Branch, like Size, is bound as a parameter, and a null value throws on Length.
                if (Branch.Length > 0)
                {
                    Str = Str + " and S_Godown  = @Branch ";
                }

                Str = Str + " group by S_ItemID,S_ColorIds,S_Size )  C on A.IM_ItemId = C.S_ItemID " + System.Environment.NewLine;
          
                Str = Str + " left join " + System.Environment.NewLine;
                Str = Str + " (select sum(S_Qty) OutQty,S_ItemID, S_ColorIds ColorIds,S_Size Size  from stock_master      " + System.Environment.NewLine;
                Str = Str + "  where  S_QtySign  = '-'   " + System.Environment.NewLine;

                if (ItemId > 0)
                {
                    Str = Str + " and S_ItemID   = " + ItemId + " ";
                }

                if (ColorId > 0)
                {
                    Str = Str + " and S_ColorIds  = " + ColorId + " ";
                }

                if (Size.Length > 0)
                {
                    Str = Str + " and S_Size  = @Size ";
                }
                if (Branch.Length > 0)
                {
                    Str = Str + " and S_Godown  = @Branch ";
                }
                // B is matched to C on item, colour and size, so each row pairs inward and outward
                // totals for one item, colour and size. Because A holds one row per item,
                // IM_Opening is added into Stock on every colour and size row of that item.
                Str = Str + " group by   S_ItemID,S_ColorIds,S_Size )  B on A.IM_ItemId = B.S_ItemID " + System.Environment.NewLine;

                Str = Str + " and C.S_ColorIds = B.ColorIds and C.S_Size = B.Size";


                Str = Str + " order by A.IM_Itemname ";

                MySqlDataAdapter da = new MySqlDataAdapter(Str, cn);
                if (Size.Length > 0)
                {
                    da.SelectCommand.Parameters.AddWithValue("@Size", Size);
                }
                if (Branch.Length > 0)
                {
                    da.SelectCommand.Parameters.AddWithValue("@Branch", Branch);
                }
                da.Fill(dt);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Fills dt with every items row whose IM_Extra5 equals the barcode. No flag or delete
        /// filter is applied, so any matching row is returned, and an empty table means no match.
        /// </summary>
        public void Read_ItemFromBarcode(string StrBarcode, ref DataTable dt)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                     string Str = "";

                     Str = " select * from items where IM_Extra5 = @Barcode";

                     MySqlDataAdapter da = new MySqlDataAdapter(Str, cn);
                     da.SelectCommand.Parameters.AddWithValue("@Barcode", StrBarcode);
                     da.Fill(dt);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Restores a deleted item by name, together with its balance rows and its group if that
        /// group is also deleted. In Edit mode the item being edited is removed first through
        /// Delete_Torvavo. It returns 1 when the steps run and 0 after an error.
        /// </summary>
        public int Save_ItemName_Retrive(string Name, String SaveFlag, long EditId, string Flag)
        {

            try
            {
                // The test is exact and case-sensitive: only "Edit" calls Delete_Torvavo, and its
                // result is stored without being checked.
                if (SaveFlag == "Edit")
                {
                    int @delete;
                    @delete = Delete_Torvavo(EditId,Flag);
                }

                string Str;
                long i_id=0;
                long grp_id = 0;
                cn = objCmp.ConnectForReader(1);
                Str = "";

                // Looks only for deleted rows with this exact name. If several match, the last one
                // read supplies i_id and grp_id; if none match, both stay 0 and the updates below
                // target id 0.
                Str = "select IM_ItemId,IM_GrpNo from Items where IM_ItemName=@Name  AND IM_DeleteFlag ='T' ";

                MySqlCommand cmd = new MySqlCommand(Str, cn);
                cmd.Parameters.AddWithValue("@Name", Name);
                MySqlDataReader dr;
                dr = cmd.ExecuteReader();
                
                while (dr.Read())
                {
                    i_id = long.Parse(dr["IM_ItemId"].ToString());
                    grp_id = long.Parse(dr["IM_GrpNo"].ToString());
                }

                //Item Master Update
                cn = objCmp.ConnectForReader(0);
                // Clears the delete flag and sets IM_Year to the current year, but only on a row
                // whose IM_Flag equals Flag. Otherwise no item row changes, while the balance
                // update below still runs.
                MySqlCommand cmd1 = new MySqlCommand("Update  items set IM_DeleteFlag = 'F',IM_Year = '" + objCmp.CurrentYear + "'"+
                    "   where IM_ItemId='" + i_id + "' and IM_Flag=@Flag", cn);
                cmd1.Parameters.AddWithValue("@Flag", Flag);
                cmd1.ExecuteNonQuery();

                //Item Balance Update
                cn = objCmp.ConnectForReader(0);
                // Balance rows are restored for every year of the item, because only IB_AccId is
                // tested.
                cmd1 = new MySqlCommand("Update  items_balance set IB_DeleteFlag = 'F'     where IB_AccId='" + i_id + "' ", cn);
                cmd1.ExecuteNonQuery();

                //Group Master Update
                cn = objCmp.ConnectForReader(2);
                Str = "";
                // Checks whether the item's group is itself deleted. The group row is restored
                // only when this query returns it, and the update below also requires IM_Flag 'G'.
                Str = "select IM_ItemId from items where IM_DeleteFlag ='T'  and IM_ItemId = " + grp_id;

                MySqlCommand cmd2 = new MySqlCommand(Str, cn);
                MySqlDataReader dr2;
                dr2 = cmd2.ExecuteReader();

                // 1 is returned after this loop even when no row matched the name, so the result
                // only shows that no exception occurred.
                while (dr2.Read())
                {
                    long gid = 0;
                    gid = long.Parse(dr2["IM_ItemId"].ToString());

                     cn = objCmp.ConnectForReader(0);
                    MySqlCommand cmd3 = new MySqlCommand("Update  items set IM_DeleteFlag = 'F',IM_Year = '" + objCmp.CurrentYear + "'" + 
                    "  where IM_ItemId='" + gid + "'and IM_Flag='G' ", cn);                
                    cmd3.ExecuteNonQuery();
                } return 1;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // The caller receives 0 here, and any updates that ran before the exception are
                // not undone by this method.
                return 0;
            }

        }

        /// <summary>
        /// Updates the items row whose IM_ItemId matches ObjItem's id, and does nothing when that
        /// id is 0 or less. Vat, AddTax, the rates, the reorder level and MRP are written into the
        /// SQL text, while the text fields are passed through parameters.
        /// </summary>
        public void Update_Item_FromList(Item ObjItem)
        {
            try
            {
                   string Qry;

                   if (ObjItem.Id__IM_ItemId > 0)
                   {
                       cn = objCmp.ConnectForReader(0);

                       Qry = "Update  items set IM_Vat = " + ObjItem.Vat__IM_Vat + ", ";
                       Qry = Qry + " IM_AddTax = " + ObjItem.AddTax__IM_AddTax + ", ";

                       // Extra5, Extra4 and ItemDesc1 are set only when non-null and non-empty, so
                       // a blank value leaves the stored one unchanged. Remark1 and Remark2 are
                       // always set, and a null becomes an empty string.
                       if (ObjItem.Extra5__IM_Extra5 != null)
                       {
                           if (ObjItem.Extra5__IM_Extra5 != "")
                           {
                               Qry = Qry + " IM_Extra5 = @Extra5, ";
                           }
                       }
                       if (ObjItem.Extra4__IM_Extra4 != null)
                       {
                           if (ObjItem.Extra4__IM_Extra4 != "")
                           {
                               Qry = Qry + " IM_Extra4 = @Extra4, ";
                           }
                       }
                       if (ObjItem.ItemDesc1__IM_ItemDesc1 != null)
                       {
                           if (ObjItem.ItemDesc1__IM_ItemDesc1 != "")
                           {
                               Qry = Qry + " IM_ItemDesc1 = @ItemDesc1, ";
                           }
                       }
                        

                       Qry = Qry + " IM_Remark1 = @Remark1, ";
                       Qry = Qry + " IM_Remark2 = @Remark2, ";

                       Qry = Qry + " IM_PRate1 = " + ObjItem.PurchaseRate1__IM_PRate1 + ", ";
                       
                       Qry = Qry + " IM_SRate1 = " + ObjItem.SaleRate1__IM_SRate1 + ", ";
                       Qry = Qry + " IM_ReOrderLevel = " + ObjItem.ReOrderLevel__IM_ReOrderLevel + " ,";
                       // IM_MRP ends the SET list without a trailing comma, which is why the
                       // optional name clause below starts with one.
                       Qry = Qry + " IM_MRP = " + ObjItem.MRP__IM_MRP+ " ";
  

                       // ToString().Trim() on a null name throws and ends in the catch, while a
                       // blank name keeps the stored name.
                       if (ObjItem.Name__IM_ItemName.ToString().Trim() != "")
                       {
                           Qry = Qry + ", IM_ItemName = @ItemName";
                       }


                       Qry = Qry + " where IM_ItemId='" + ObjItem.Id__IM_ItemId + "' ";
                       MySqlCommand cmd = new MySqlCommand(Qry, cn);
                       // All six parameters are added whether or not their placeholder appears in
                       // the query text.
                       cmd.Parameters.AddWithValue("@Extra5", ObjItem.Extra5__IM_Extra5);
                       cmd.Parameters.AddWithValue("@Extra4", ObjItem.Extra4__IM_Extra4);
                       cmd.Parameters.AddWithValue("@ItemDesc1", ObjItem.ItemDesc1__IM_ItemDesc1);
                       cmd.Parameters.AddWithValue("@Remark1", (object)ObjItem.Remark1__IM_Remark1 ?? "");
                       cmd.Parameters.AddWithValue("@Remark2", (object)ObjItem.Remark2__IM_Remark2 ?? "");
                       cmd.Parameters.AddWithValue("@ItemName", ObjItem.Name__IM_ItemName);
                       cmd.ExecuteNonQuery();
                   }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

    }

}
