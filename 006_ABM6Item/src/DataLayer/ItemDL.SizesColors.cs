/*
 * Reads item data from MySQL for the item screens. One method fills a Product from an item row
 * joined to its group row. The others fill DataTables with catalogue links, sizes, colours, rate
 * rows and stock balances. Every method opens its connection through objCmp.ConnectForReader and
 * keeps it in the shared cn field, so calls are meant to run one after another, not side by side.
 * The stock methods add up stock_master quantities signed '+' as inward and '-' as outward, then
 * subtract them per colour, size or godown. Each method catches its own errors, shows them and
 * logs them, so callers get an empty or partly filled table, or null from ReadProductNew, instead
 * of an exception.
 */
using ABM6_Item.Defination;
using MySql.Data.MySqlClient;
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;

namespace ABM6_Item.DataLayer
{
    public partial class ItemDL : baseItem
    {
        /// <summary>
        /// Builds a Product for the item whose id and flag match. The self-join on items supplies
        /// the group's item name as GroupName, so an item whose IM_GrpNo matches no items row is
        /// not found at all. When nothing matches, an empty Product with default property values is
        /// returned, not null.
        /// </summary>
        public Product ReadProductNew(long ItemId, string Flag)
        {
            try
            {
                // The connection goes into the shared cn field. This method passes 1, while the
                // DataTable readers below pass 0.
                cn = objCmp.ConnectForReader(1);
                Product objProduct = new Product();
                // The item id is concatenated into the SQL text as a number, while the flag is
                // bound through the @Flag parameter added next.
                MySqlCommand cmd = new MySqlCommand("select  IM.*,I.IM_ItemName GroupName from items IM, items I   where  IM.IM_GrpNo =I.IM_ItemId and  IM.IM_ItemId="
                    + ItemId + " and  IM.IM_Flag=@Flag", cn);
                cmd.Parameters.AddWithValue("@Flag", Flag);
                MySqlDataReader objMySqlDataReader = cmd.ExecuteReader();
                if (objMySqlDataReader.HasRows)
                {
                    // Only the first returned row is copied into the Product; any further rows are
                    // ignored.
                    objMySqlDataReader.Read();
                    objProduct.Id__IM_ItemId = Convert.ToInt32(objMySqlDataReader["IM_ItemId"].ToString());
                    objProduct.MacId__IM_MacId = Convert.ToInt32(objMySqlDataReader["IM_MacId"].ToString());
                    objProduct.RecordId__IM_RecId = Convert.ToInt32(objMySqlDataReader["IM_RecId"].ToString());
                    objProduct.UserId__IM_UserId = Convert.ToInt32(objMySqlDataReader["IM_UserId"].ToString());
                    objProduct.Year__IM_Year = objMySqlDataReader["IM_Year"].ToString();
                    objProduct.Code__IM_ItemCode = objMySqlDataReader["IM_ItemCode"].ToString();
                    objProduct.Name__IM_ItemName = objMySqlDataReader["IM_ItemName"].ToString();
                    objProduct.DisplayName__IM_ItemAlias = objMySqlDataReader["IM_ItemAlias"].ToString();
                    objProduct.ItemDesc__IM_ItemDesc = objMySqlDataReader["IM_ItemDesc"].ToString();
                    objProduct.Prefix__IM_Prefix = objMySqlDataReader["IM_Prefix"].ToString();
                    objProduct.GroupNo__IM_GrpNo = Convert.ToInt32(objMySqlDataReader["IM_GrpNo"].ToString());
                    objProduct.GroupName = objMySqlDataReader["GroupName"].ToString();
                    objProduct.Opening__IM_Opening = Convert.ToDouble(objMySqlDataReader["IM_Opening"].ToString());
                    objProduct.Closing__IM_Closing = Convert.ToDouble(objMySqlDataReader["IM_Closing"].ToString());
                    objProduct.ReOrderLevel__IM_ReOrderLevel = Convert.ToDouble(objMySqlDataReader["IM_ReOrderLevel"].ToString());
                    objProduct.UnitId__IM_UnitId = Convert.ToInt32(objMySqlDataReader["IM_UnitId"].ToString());
                    // The unit name is looked up with the unit id parsed on the line above, so
                    // that parse must succeed first.
                    objProduct.UnitName = GetUnitName(objProduct.UnitId__IM_UnitId);

                    // The rate columns are optional. DBNull turns into an empty string, so this
                    // test skips the column and the property keeps its default. Only four purchase
                    // rates and one sale rate are read.
                    if (objMySqlDataReader["IM_PRate1"] != null && objMySqlDataReader["IM_PRate1"].ToString() != "")
                    {
                        objProduct.PurchaseRate1__IM_PRate1 = Convert.ToDouble(objMySqlDataReader["IM_PRate1"].ToString());
                    }
                    if (objMySqlDataReader["IM_PRate2"] != null && objMySqlDataReader["IM_PRate2"].ToString() != "")
                    {
                        objProduct.PurchaseRate2__IM_PRate2 = Convert.ToDouble(objMySqlDataReader["IM_PRate2"].ToString());
                    }
                    if (objMySqlDataReader["IM_PRate3"] != null && objMySqlDataReader["IM_PRate3"].ToString() != "")
                    {
                        objProduct.PurchaseRate3__IM_PRate3 = Convert.ToDouble(objMySqlDataReader["IM_PRate3"].ToString());
                    }
                    if (objMySqlDataReader["IM_PRate4"] != null && objMySqlDataReader["IM_PRate4"].ToString() != "")
                    {
                        objProduct.PurchaseRate4__IM_PRate4 = Convert.ToDouble(objMySqlDataReader["IM_PRate4"].ToString());
                    }
                    if (objMySqlDataReader["IM_SRate1"] != null && objMySqlDataReader["IM_SRate1"].ToString() != "")
                    {
                        objProduct.SaleRate1__IM_SRate1 = Convert.ToDouble(objMySqlDataReader["IM_SRate1"].ToString());
                    }
                    objProduct.Packing__IM_Packing = objMySqlDataReader["IM_Packing"].ToString();
                    // For the date, brand, item-number and tax columns the empty-string test comes
                    // first. Because DBNull is not null, that test is the one that actually skips
                    // a missing value.
                    if (objMySqlDataReader["IM_ExpDate"].ToString() != "" && objMySqlDataReader["IM_ExpDate"] != null)
                    {
                        // The date is parsed from its string form, so both the ToString and the
                        // Convert.ToDateTime use the current culture's date format.
                        objProduct.ExpDate__IM_ExpDate = Convert.ToDateTime(objMySqlDataReader["IM_ExpDate"].ToString());
                    }
                    if (objMySqlDataReader["IM_MfgDate"].ToString() != "" && objMySqlDataReader["IM_MfgDate"] != null)
                    {
                        objProduct.MFGdate__IM_MfgDate = Convert.ToDateTime(objMySqlDataReader["IM_MfgDate"].ToString());
                    }
                    if (objMySqlDataReader["IM_BrandId"].ToString() != "" && objMySqlDataReader["IM_BrandId"] != null)
                    {
                        objProduct.BrandId__IM_BrandId = Convert.ToInt64(objMySqlDataReader["IM_BrandId"].ToString());
                    }
                    objProduct.Composition__IM_Composition = objMySqlDataReader["IM_Composition"].ToString();
                    objProduct.ItemNumber__IM_ItemNumber = objMySqlDataReader["IM_ItemNumber"].ToString();
                    if (objMySqlDataReader["IM_ItemNo"].ToString() != "" && objMySqlDataReader["IM_ItemNo"] != null)
                    {
                        objProduct.ItemNo__IM_ItemNo = Convert.ToInt32(objMySqlDataReader["IM_ItemNo"].ToString());
                    }
                    if (objMySqlDataReader["IM_Vat"].ToString() != "" && objMySqlDataReader["IM_Vat"] != null)
                    {
                        objProduct.Vat__IM_Vat = Convert.ToDouble(objMySqlDataReader["IM_Vat"].ToString());
                    }
                    if (objMySqlDataReader["IM_AddTax"].ToString() != "" && objMySqlDataReader["IM_AddTax"] != null)
                    {
                        objProduct.AddTax__IM_AddTax = Convert.ToDouble(objMySqlDataReader["IM_AddTax"].ToString());
                    }

                    // The brand name is looked up from the brand id. If IM_BrandId was empty, the
                    // lookup gets the property's default id.
                    objProduct.BrandName = GetItemName(objProduct.BrandId__IM_BrandId);
                }
                // Closing the reader frees cn for the next command; a MySQL connection allows only
                // one open reader at a time.
                objMySqlDataReader.Close();
                return objProduct;
            }
            catch (Exception ex)
            {
                // The log text joins the class name, the method name, the exception message and
                // its source. The same text is shown in a message box and written through
                // oGlobal.objLog. Every catch block in this class builds it the same way.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning null lets a caller tell a failed read apart from a missing item, which
                // gives an empty Product instead.
                return null;
            }
        }
        /// <summary>
        /// Adds catalogue rows to the caller's table. Each row is joined to its linked item, that
        /// item's group and one colour. Because these are inner joins, a row whose linked item,
        /// group or colour has no match is dropped. An ItemId of 0 or less lists the whole
        /// catalogue. dt is not recreated, so Fill adds rows to whatever the table already holds.
        /// </summary>
        public void ReadAll_CatalogueItem(long ItemId, ref DataTable dt)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string Str = "";
                Str = "  ";
                Str = Str + "  SELECT IC.*,I.IM_ItemName ItemName,CM_ColorCode ColorCode ,CM_ColorName ColorName  ,G.IM_ItemName GrpName,G.IM_ItemId GrpId  " + System.Environment.NewLine;
                Str = Str + "  FROM  item_catalogue IC ,Items I,color_master cm,items G " + System.Environment.NewLine;
                Str = Str + "  where IC.IM_LinkItemId = I.IM_ItemId and I.IM_GrpNo = G.IM_ItemId  " + System.Environment.NewLine;
                // The colour join tests IM_ColorIds for equality with a single CM_Id.
                Str = Str + "  and IC.IM_ColorIds = CM.CM_Id " + System.Environment.NewLine;
                // The item filter is added only for a positive id; otherwise no filter on
                // IC.IM_ItemId is applied.
                if (ItemId > 0)
                {
                    Str = Str + " and IC.IM_ItemId = " + ItemId;
                }
                Str = Str + " ORDER BY I.IM_ItemName; " + System.Environment.NewLine;
                MySqlDataAdapter sda = new MySqlDataAdapter(Str, cn);
                sda.Fill(dt);
                cn.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lists every size in size_master, left-joined to this item's item_size row. Sizes with no
        /// row for the item still appear, and their IM_SRate, IM_PRate and IM_SRate2 come back as 0
        /// through ifnull. Example: sizes 1, 2 and 3 with an item_size row only for size 2 give
        /// three rows, and sizes 1 and 3 show all three rates as 0. Rows are ordered by S_Id and
        /// added to the caller's table.
        /// </summary>
        public void ReadAll_Size(long ItemId, ref DataTable dt)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string Str = "";
                Str = " select A.*,ifnull(IM_SRate,0) IM_SRate,ifnull(IM_PRate,0) IM_PRate,ifnull(IM_SRate2,0) IM_SRate2  " + System.Environment.NewLine;
                Str = Str + " from (  SELECT * FROM  size_master ) A left join " + System.Environment.NewLine;
                Str = Str + " (select *  from item_size where IM_ItemId =" + ItemId + ") B on A.S_Id = B.IM_SizeId  " + System.Environment.NewLine;
                Str = Str + " ORDER BY A.S_Id; " + System.Environment.NewLine;
                MySqlDataAdapter sda = new MySqlDataAdapter(Str, cn);
                sda.Fill(dt);
                cn.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Gives the same size list as ReadAll_Size, also joined to the item's stock_master rows
        /// with voucher type 'IO'. C is joined on B.IM_ItemId only, not on the size, so each size
        /// linked to the item is paired with every 'IO' row of that item. Example: two linked sizes
        /// and three 'IO' rows give six rows. Each unlinked size still appears once, with NULL in
        /// the B and C columns.
        /// </summary>
        public void ReadAll_Size_Stock(long ItemId, ref DataTable dt)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string Str = "";
                Str = " select A.*,ifnull(IM_SRate,0) IM_SRate,ifnull(IM_PRate,0) IM_PRate,ifnull(IM_SRate2,0) IM_SRate2 ,B.IM_ItemId ,C.* " + System.Environment.NewLine;
                Str = Str + " from (  SELECT * FROM  size_master ) A left join " + System.Environment.NewLine;
                Str = Str + " (select *  from item_size where IM_ItemId =" + ItemId + ") B on A.S_Id = B.IM_SizeId  " + System.Environment.NewLine;
                Str = Str + "  left join (select * from stock_master where S_VoucherType = 'IO'  and S_ITemId =" + ItemId + ") C on B.IM_ItemId = C.S_ITemId ";
                Str = Str + " ORDER BY A.S_Id; " + System.Environment.NewLine;
                MySqlDataAdapter sda = new MySqlDataAdapter(Str, cn);
                sda.Fill(dt);
                cn.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Replaces dt with a new table of colours whose CM_DeleteFlag is 'F'. Each row gets an
        /// extra ColorName column in the form name, dash, code. ColorIds is a comma-separated list.
        /// An empty string or "0" returns all such colours, and a null value throws on Length and
        /// is caught.
        /// </summary>
        public void ReadAll_Color(ref System.Data.DataTable dt, string ColorIds)
        {
            try
            {
                dt = new DataTable();
                cn = objCmp.ConnectForReader(0);
                // ids stays null when no filter is built, and the binding loop below checks that
                // to skip adding parameters.
                string[] ids = null;
                string Str = " select cm.*,concat(CM_ColorName,' - ',CM_ColorCode) ColorName ";
                Str += " from color_master cm where CM_DeleteFlag = 'F' ";
                if (ColorIds.Length > 0 && ColorIds != "0")
                {
                    // Each id gets its own placeholder. Example: "4, 7" splits into "4" and " 7"
                    // and builds "in (@ColorId0,@ColorId1)".
                    ids = ColorIds.Split(',');
                    string names = "";
                    for (int i = 0; i < ids.Length; i++)
                    {
                        names += (i > 0 ? "," : "") + "@ColorId" + i;
                    }
                    Str = Str + " and CM.CM_Id in (" + names + ")";
                }
                Str += " order by Cm_ColorName ";
                MySqlDataAdapter sda = new MySqlDataAdapter(Str, cn);
                if (ids != null)
                {
                    for (int i = 0; i < ids.Length; i++)
                    {
                        // Placeholders and values share the index i, so the names built above line
                        // up with the values bound here. Trim turns " 7" into "7" before it is
                        // bound.
                        sda.SelectCommand.Parameters.AddWithValue("@ColorId" + i, ids[i].Trim());
                    }
                }
                sda.Fill(dt);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Replaces dt with the rate_list rows whose R_Id equals the given id, in ascending order
        /// of R_FromQty.
        /// </summary>
        public void ReadAll_RateList(ref System.Data.DataTable dt, long ItemId)
        {
            try
            {
                dt = new DataTable();
                cn = objCmp.ConnectForReader(0);
                string Str = " select * from rate_list where R_Id = " + ItemId + " order by R_FromQty";
                MySqlDataAdapter sda = new MySqlDataAdapter(Str, cn);
                sda.Fill(dt);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Works out stock per colour for one item. Subquery A sums inward '+' quantities per
        /// colour and joins color_master for the colour details. B sums outward '-' quantities per
        /// colour, and Stock is InQty minus OutQty, with a missing sum counted as 0. Since A drives
        /// the left join, a colour with only outward rows, or with no color_master row, is left
        /// out. Example: inward 10 and 4 with outward 6 for one colour give InQty 14, OutQty 6 and
        /// Stock 8.
        /// </summary>
        public void ReadAll_Color_DNX(ref System.Data.DataTable dt, long ItemId, bool blnflag)
        {
            try
            {
                dt = new DataTable();
                cn = objCmp.ConnectForReader(0);
                string Str = "";
                Str = "";
                Str = Str + " select A.*,ifnull(A.InQty,0) InQty,ifnull(B.outQty,0) OutQty ,(ifnull(A.InQty,0) -ifnull(B.outQty,0)) Stock from  " + System.Environment.NewLine;
                Str = Str + "   (select sum(S_Qty) InQty,S_ItemID,S_ColorIds,CM.* ,concat(CM_ColorName,' - ',CM_ColorCode) ColorName  " + System.Environment.NewLine;
                Str = Str + "   from stock_master  S,color_master CM     " + System.Environment.NewLine;
                Str = Str + "    where  S.S_ColorIds = CM.CM_Id  and S_QtySign  = '+'    " + System.Environment.NewLine;
                Str = Str + "   and S_ItemID  = " + ItemId + "     " + System.Environment.NewLine;
                Str = Str + "   group by S_ItemID,S_ColorIds ) A   " + System.Environment.NewLine;
                Str = Str + "   left join   " + System.Environment.NewLine;
                Str = Str + "   (select sum(S_Qty) OutQty,S_ItemID,S_ColorIds  from stock_master        " + System.Environment.NewLine;
                Str = Str + "    where  S_QtySign  = '-'     " + System.Environment.NewLine;
                Str = Str + "   and S_ItemID  = " + ItemId + "     " + System.Environment.NewLine;
                Str = Str + "   group by S_ItemID,S_ColorIds )  " + System.Environment.NewLine;
                Str = Str + "   B on A.S_ItemID = B.S_ItemID   and A.S_ColorIds = B.S_ColorIds  " + System.Environment.NewLine;
                Str = Str + "   GROUP BY A.S_ColorIds  " + System.Environment.NewLine;

                // With blnflag true, HAVING keeps only the groups whose computed Stock is above 0,
                // so the 8 in the example stays while a balance of 0 or less is dropped.
                if (blnflag)
                {
                    Str = Str + "   having stock > 0 " + System.Environment.NewLine;
                }
                MySqlDataAdapter sda = new MySqlDataAdapter(Str, cn);
                sda.Fill(dt);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs the same in-minus-out calculation as ReadAll_Color_DNX, grouped by S_Size instead
        /// of colour. A ColorIds above 0 limits both sums to that colour; 0 or less adds up across
        /// all colours. Inward rows still need a matching color_master row to be counted.
        /// </summary>
        public void ReadAll_Size_DNX(ref System.Data.DataTable dt, long ItemId, long ColorIds, bool blnflag)
        {
            try
            {
                dt = new DataTable();
                cn = objCmp.ConnectForReader(0);
                string Str = "";
                Str = "";
                Str = Str + " select A.*,ifnull(A.InQty,0) InQty,ifnull(B.outQty,0) OutQty ,(ifnull(A.InQty,0) -ifnull(B.outQty,0)) Stock from  " + System.Environment.NewLine;
                Str = Str + "   (select sum(S_Qty) InQty,S_ItemID,S_Size,CM.* ,concat(CM_ColorName,' - ',CM_ColorCode) ColorName  " + System.Environment.NewLine;
                Str = Str + "   from stock_master  S,color_master CM     " + System.Environment.NewLine;
                Str = Str + "    where  S.S_ColorIds = CM.CM_Id  and S_QtySign  = '+'    " + System.Environment.NewLine;
                Str = Str + "   and S_ItemID  = " + ItemId + "     " + System.Environment.NewLine;
                // The colour filter goes into both subqueries, so the inward and outward totals
                // for a size cover the same colour.
                if (ColorIds > 0)
                {
                    Str = Str + "   and S_ColorIds  = " + ColorIds + "     " + System.Environment.NewLine;
                }
                Str = Str + "   group by S_ItemID,S_Size ) A   " + System.Environment.NewLine;
                Str = Str + "   left join   " + System.Environment.NewLine;
                Str = Str + "   (select sum(S_Qty) OutQty,S_ItemID,S_Size  from stock_master        " + System.Environment.NewLine;
                Str = Str + "    where  S_QtySign  = '-'     " + System.Environment.NewLine;
                Str = Str + "   and S_ItemID  = " + ItemId + "     " + System.Environment.NewLine;
                if (ColorIds > 0)
                {
                    Str = Str + "   and S_ColorIds  = " + ColorIds + "     " + System.Environment.NewLine;
                }
                Str = Str + "   group by S_ItemID,S_Size )  " + System.Environment.NewLine;
                // Pairing on item and size lines up each size's outward total with its inward
                // total; a size with no outward rows gets OutQty 0.
                Str = Str + "   B on A.S_ItemID = B.S_ItemID   and A.S_Size = B.S_Size  " + System.Environment.NewLine;
                Str = Str + "   GROUP BY A.S_Size  " + System.Environment.NewLine;
                if (blnflag)
                {
                    Str = Str + "   having stock > 0 " + System.Environment.NewLine;
                }
                MySqlDataAdapter sda = new MySqlDataAdapter(Str, cn);
                sda.Fill(dt);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs the same in-minus-out calculation, grouped by S_Godown, for each godown holding the
        /// item. It can be narrowed to one colour when ColorIds is above 0 and to one size when
        /// Size is not empty. A null Size throws on Length and is caught.
        /// </summary>
        public void ReadAll_Branch_DNX(ref System.Data.DataTable dt, long ItemId, long ColorIds, string Size, bool blnflag)
        {
            try
            {
                dt = new DataTable();
                cn = objCmp.ConnectForReader(0);
                string Str = "";
                Str = "";
                Str = Str + " select A.*,ifnull(A.InQty,0) InQty,ifnull(B.outQty,0) OutQty ,(ifnull(A.InQty,0) -ifnull(B.outQty,0)) Stock from  " + System.Environment.NewLine;
                Str = Str + "   (select sum(S_Qty) InQty,S_ItemID,S_Godown,CM.* ,concat(CM_ColorName,' - ',CM_ColorCode) ColorName  " + System.Environment.NewLine;
                Str = Str + "   from stock_master  S,color_master CM     " + System.Environment.NewLine;
                Str = Str + "    where  S.S_ColorIds = CM.CM_Id  and S_QtySign  = '+'    " + System.Environment.NewLine;
                Str = Str + "   and S_ItemID  = " + ItemId + "     " + System.Environment.NewLine;
                if (ColorIds > 0)
                {
                    Str = Str + "   and S_ColorIds  = " + ColorIds + "     " + System.Environment.NewLine;
                }
                if (Size.Length > 0)
                {
                    // Size is passed as the @Size placeholder, not as concatenated text, and the
                    // same placeholder is written again in the outward subquery.
                    Str = Str + "   and S_Size  = @Size     " + System.Environment.NewLine;
                }
                Str = Str + "   group by S_ItemID,S_Godown ) A   " + System.Environment.NewLine;
                Str = Str + "   left join   " + System.Environment.NewLine;
                Str = Str + "   (select sum(S_Qty) OutQty,S_ItemID,S_Godown  from stock_master        " + System.Environment.NewLine;
                Str = Str + "    where  S_QtySign  = '-'     " + System.Environment.NewLine;
                Str = Str + "   and S_ItemID  = " + ItemId + "     " + System.Environment.NewLine;
                if (ColorIds > 0)
                {
                    Str = Str + "   and S_ColorIds  = " + ColorIds + "     " + System.Environment.NewLine;
                }
                if (Size.Length > 0)
                {
                    Str = Str + "   and S_Size  = @Size     " + System.Environment.NewLine;
                }
                Str = Str + "   group by S_ItemID,S_Godown )  " + System.Environment.NewLine;
                Str = Str + "   B on A.S_ItemID = B.S_ItemID   and A.S_Godown = B.S_Godown  " + System.Environment.NewLine;
                Str = Str + "   GROUP BY A.S_Godown  " + System.Environment.NewLine;
                if (blnflag)
                {
                    Str = Str + "   having stock > 0 " + System.Environment.NewLine;
                }
                MySqlDataAdapter sda = new MySqlDataAdapter(Str, cn);
                // The parameter is bound only when Size is not empty, which matches the
                // placeholder being written only in that case. One binding serves both places
                // @Size appears.
                if (Size.Length > 0)
                {
                    sda.SelectCommand.Parameters.AddWithValue("@Size", Size);
                }
                sda.Fill(dt);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Lists every colour whose CM_DeleteFlag is not 'T' and whose CM_Id is above 0. Each
        /// colour is left-joined to this item's item_color row, so B columns are NULL for colours
        /// not linked to the item. Ctr adds the item's order_transaction row count for the colour
        /// to its stock_master row count. Example: two order rows and three stock rows in one
        /// colour give Ctr 5, and an unused colour gives 0.
        /// </summary>
        public void ReadAll_Color(long ItemId, ref DataTable dt)
        {
            try
            {
                // Unlike the overload taking a colour-id string, this one does not recreate dt, so
                // Fill adds rows to the caller's existing table.
                cn = objCmp.ConnectForReader(0);
                string Str = "";
                Str = " select A.*,B.*,(ifnull(O.orderCtr,0) + ifnull(S.StockCtr,0) ) Ctr from ( SELECT * FROM  color_master where CM_DeleteFlag != 'T'  and CM_Id > 0 ) A  " + System.Environment.NewLine;
                Str = Str + " left join   (select * from item_color where IM_ItemId =" + ItemId + ") B " + System.Environment.NewLine;
                Str = Str + " on A.CM_Id = B.IM_ColorId "  + System.Environment.NewLine;
                Str = Str + " left join   ( select count(*) orderCtr,IT_ColorIds from order_transaction where IT_ItemId = " + ItemId + " group by IT_ColorIds, IT_ItemId  )  O " + System.Environment.NewLine;
                Str = Str + " on A.CM_Id = O.IT_ColorIds " + System.Environment.NewLine;
                Str = Str + " left join   ( select count(*) StockCtr,S_ColorIds from stock_master where S_ItemID = " + ItemId + " group by S_ColorIds, S_ItemID  )  S " + System.Environment.NewLine;
                Str = Str + " on A.CM_Id = S.S_ColorIds " + System.Environment.NewLine;
                Str = Str + " ORDER BY CM_ColorName; " + System.Environment.NewLine; 
                MySqlDataAdapter sda = new MySqlDataAdapter(Str, cn);
                sda.Fill(dt);
                cn.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
