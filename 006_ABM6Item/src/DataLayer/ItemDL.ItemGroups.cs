/*
 * Reads item data from MySQL in three ways: the colours attached to one item, one group or
 * subgroup record with its parent group's name, and a list of items with their current-year
 * balance rows that is turned into report rows and saved. Each method sets the shared cn member
 * through objCmp.ConnectForReader before it queries. On any exception, each method builds
 * LogMessage, shows it in a MessageBox and writes it to oGlobal.objLog. The group readers then
 * return null, and the void methods simply return.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using MySql.Data.MySqlClient;
using System.Collections.Generic;
using System.Data;

namespace ABM6_Item.DataLayer
{
    public partial class ItemDL : baseItem
    {
        #region " Function "

        /// <summary>
        /// Loads the colour rows joined to color_master for one item into the caller's table. Hide
        /// must not be null. An empty Hide leaves the hide filter out, and any other value keeps
        /// only rows whose IM_Hide equals it.
        /// </summary>
        public void ReadAll_ColorItem(long ItemId, ref DataTable dt, string Hide)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string Str = "";
                Str = " select * from item_color I,color_master C where I.IM_ColorId = C.CM_Id ";
                // ItemId is a long, so it is written straight into the SQL text. Hide is bound as
                // a parameter further down.
                Str = Str + " and  I.IM_ItemId =" + ItemId + " ";
                // This test and the one before AddWithValue must stay in step, so @Hide is
                // declared exactly when the SQL refers to it.
                if (Hide.Length > 0)
                {
                    Str = Str + " and  I.IM_Hide =@Hide";
                }

                Str = Str + "  ORDER BY CM_ColorName";

                MySqlDataAdapter adapter = new MySqlDataAdapter(Str, cn);
                if (Hide.Length > 0)
                {
                    adapter.SelectCommand.Parameters.AddWithValue("@Hide", Hide);
                }
                // Fill adds the result rows to dt. Rows the caller already had in the table are
                // not cleared here.
                adapter.Fill(dt);

                cn.Close();


            }

            catch (Exception ex)
            {
                // The message reads like "Err ~ ItemDL ~  ReadAll_ColorItem()  :   <message>
                // Source : <source>". GetType() gives the runtime type, so a subclass would show
                // its own name.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   "
                + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public ItemGroup ReadItemGRPNew(long ItemId, string Flag)
        {
            try
            {
                cn = objCmp.ConnectForReader(1);
                ItemGroup Itm = new ItemGroup();

                MySqlCommand cmd = new MySqlCommand("select  IM.*,I.IM_ItemName GroupName from items IM, items I " +
                 "  where  IM.IM_GrpNo =I.IM_ItemId and  IM.IM_ItemId=" + ItemId + " and  IM.IM_Flag=@Flag", cn);
                // A null Flag is sent as an empty string. It therefore matches rows whose IM_Flag
                // is empty, not rows where it is SQL NULL.
                cmd.Parameters.AddWithValue("@Flag", Flag ?? "");

                MySqlDataReader dr = cmd.ExecuteReader();

                // Only the first matching row is mapped. Any further rows are ignored.
                if (dr.HasRows)
                {
                    dr.Read();
                    Itm.Id__IM_ItemId = Convert.ToInt32(dr["IM_ItemId"].ToString());
                    Itm.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    Itm.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    Itm.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    Itm.Code__IM_ItemCode = dr["IM_ItemCode"].ToString();
                    Itm.Name__IM_ItemName = dr["IM_ItemName"].ToString();
                    Itm.DisplayName__IM_ItemAlias = dr["IM_ItemAlias"].ToString();
                    Itm.ItemDesc__IM_ItemDesc = dr["IM_ItemDesc"].ToString();
                    Itm.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    Itm.GroupNo__IM_GrpNo = Convert.ToInt32(dr["IM_GrpNo"].ToString());
                    Itm.GroupName = dr["GroupName"].ToString();
                    Itm.Closing__IM_Closing = Convert.ToDouble(dr["IM_Closing"].ToString());
                    Itm.ReOrderLevel__IM_ReOrderLevel = Convert.ToDouble(dr["IM_ReOrderLevel"].ToString());
                    Itm.UnitId__IM_UnitId = Convert.ToInt32(dr["IM_UnitId"].ToString());
                    // The unit name comes from the separate GetUnitName lookup on the id just
                    // read, not from this query.
                    Itm.UnitName = GetUnitName(Itm.UnitId__IM_UnitId);
                    // The reader returns DBNull for an SQL NULL, so the empty-string test is what
                    // skips NULL rates. A skipped property keeps the value it had when the
                    // ItemGroup was created.
                    if (dr["IM_PRate1"] != null && dr["IM_PRate1"].ToString() != "")
                    {
                        Itm.PurchaseRate1__IM_PRate1 = Convert.ToDouble(dr["IM_PRate1"].ToString());
                    }
                    if (dr["IM_PRate2"] != null && dr["IM_PRate2"].ToString() != "")
                    {
                        Itm.PurchaseRate2__IM_PRate2 = Convert.ToDouble(dr["IM_PRate2"].ToString());
                    }
                    if (dr["IM_PRate3"] != null && dr["IM_PRate3"].ToString() != "")
                    {
                        Itm.PurchaseRate3__IM_PRate3 = Convert.ToDouble(dr["IM_PRate3"].ToString());
                    }
                    if (dr["IM_PRate4"] != null && dr["IM_PRate4"].ToString() != "")
                    {
                        Itm.PurchaseRate4__IM_PRate4 = Convert.ToDouble(dr["IM_PRate4"].ToString());
                    }
                    if (dr["IM_SRate1"] != null && dr["IM_SRate1"].ToString() != "")
                    {
                        Itm.SaleRate1__IM_SRate1 = Convert.ToDouble(dr["IM_SRate1"].ToString());
                    }
                    Itm.Packing__IM_Packing = dr["IM_Packing"].ToString();
                    // These guards mirror the rate checks, with the two tests swapped. For a
                    // DBNull column, the ToString() test alone decides, and the date stays at its
                    // initial value.
                    if (dr["IM_ExpDate"].ToString() != "" && dr["IM_ExpDate"] != null)
                    {
                        Itm.ExpDate__IM_ExpDate = Convert.ToDateTime(dr["IM_ExpDate"].ToString());
                    }
                    if (dr["IM_MfgDate"].ToString() != "" && dr["IM_MfgDate"] != null)
                    {
                        Itm.MFGdate__IM_MfgDate = Convert.ToDateTime(dr["IM_MfgDate"].ToString());
                    }
                    if (dr["IM_BrandId"].ToString() != "" && dr["IM_BrandId"] != null)
                    {
                        // The brand id is read as Int64, unlike the Int32 ids above, and feeds the
                        // BrandName lookup at the end.
                        Itm.BrandId__IM_BrandId = Convert.ToInt64(dr["IM_BrandId"].ToString());
                    }
                    Itm.Composition__IM_Composition = dr["IM_Composition"].ToString();
                    Itm.ItemNumber__IM_ItemNumber = dr["IM_ItemNumber"].ToString();
                    if (dr["IM_ItemNo"].ToString() != "" && dr["IM_ItemNo"] != null)
                    {
                        Itm.ItemNo__IM_ItemNo = Convert.ToInt32(dr["IM_ItemNo"].ToString());
                    }
                    if (dr["IM_Vat"].ToString() != "" && dr["IM_Vat"] != null)
                    {
                        Itm.Vat__IM_Vat = Convert.ToDouble(dr["IM_Vat"].ToString());
                    }
                    if (dr["IM_AddTax"].ToString() != "" && dr["IM_AddTax"] != null)
                    {
                        Itm.AddTax__IM_AddTax = Convert.ToDouble(dr["IM_AddTax"].ToString());
                    }
                    Itm.Extra5__IM_Extra5 = dr["IM_Extra5"].ToString();
                    Itm.Extra4__IM_Extra4 = dr["IM_Extra4"].ToString();
                    Itm.Extra3__IM_Extra3 = dr["IM_Extra3"].ToString();
                    // Remark3 is set explicitly to "" when the column is empty, so it never keeps
                    // an earlier value.
                    if (dr["IM_Remark3"].ToString() != "" && dr["IM_Remark3"] != null)
                    {
                        Itm.Remark3__IM_Remark3 = dr["IM_Remark3"].ToString();
                    }
                    else
                    {
                        Itm.Remark3__IM_Remark3 = "";
                    }
                    // BrandName is resolved through GetItemName using the brand id. When
                    // IM_BrandId was empty, the lookup uses whatever initial id the ItemGroup
                    // holds.
                    Itm.BrandName = GetItemName(Itm.BrandId__IM_BrandId);
                }
                dr.Close();

                return Itm;



            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   "
                + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers must treat null as a failed read. A readable but unmatched id gives an
                // empty object instead.
                return null;
            }
        }
        /// <summary>
        /// Uses the same self-join and flag filter as ReadItemGRPNew, but fills an ItemSubGroup. It
        /// maps the same columns up to IM_Extra5 and leaves out Extra4, Extra3 and Remark3.
        /// </summary>
        public ItemSubGroup ReadItemSubGrpNew(long ItemId, string Flag)
        {
            try
            {
                cn = objCmp.ConnectForReader(1);
                ItemSubGroup Itm = new ItemSubGroup();

                MySqlCommand cmd = new MySqlCommand("select  IM.*,I.IM_ItemName GroupName from items IM, items I " +
                "  where  IM.IM_GrpNo =I.IM_ItemId and  IM.IM_ItemId=" + ItemId + " and  IM.IM_Flag=@Flag", cn);
                // As in the group reader, a null Flag is compared as an empty string.
                cmd.Parameters.AddWithValue("@Flag", Flag ?? "");

                MySqlDataReader dr = cmd.ExecuteReader();

                if (dr.HasRows)
                {
                    dr.Read();
                    Itm.Id__IM_ItemId = Convert.ToInt32(dr["IM_ItemId"].ToString());
                    Itm.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    Itm.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    Itm.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    Itm.Code__IM_ItemCode = dr["IM_ItemCode"].ToString();
                    Itm.Name__IM_ItemName = dr["IM_ItemName"].ToString();
                    Itm.DisplayName__IM_ItemAlias = dr["IM_ItemAlias"].ToString();
                    Itm.ItemDesc__IM_ItemDesc = dr["IM_ItemDesc"].ToString();
                    Itm.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    // GroupNo and GroupName describe the parent row reached through IM_GrpNo. An
                    // item whose parent row is missing produces no row at all.
                    Itm.GroupNo__IM_GrpNo = Convert.ToInt32(dr["IM_GrpNo"].ToString());
                    Itm.GroupName = dr["GroupName"].ToString();
                    Itm.Closing__IM_Closing = Convert.ToDouble(dr["IM_Closing"].ToString());
                    Itm.ReOrderLevel__IM_ReOrderLevel = Convert.ToDouble(dr["IM_ReOrderLevel"].ToString());
                    Itm.UnitId__IM_UnitId = Convert.ToInt32(dr["IM_UnitId"].ToString());
                    Itm.UnitName = GetUnitName(Itm.UnitId__IM_UnitId);
                    if (dr["IM_PRate1"] != null && dr["IM_PRate1"].ToString() != "")
                    {
                        Itm.PurchaseRate1__IM_PRate1 = Convert.ToDouble(dr["IM_PRate1"].ToString());
                    }
                    if (dr["IM_PRate2"] != null && dr["IM_PRate2"].ToString() != "")
                    {
                        Itm.PurchaseRate2__IM_PRate2 = Convert.ToDouble(dr["IM_PRate2"].ToString());
                    }
                    if (dr["IM_PRate3"] != null && dr["IM_PRate3"].ToString() != "")
                    {
                        Itm.PurchaseRate3__IM_PRate3 = Convert.ToDouble(dr["IM_PRate3"].ToString());
                    }
                    if (dr["IM_PRate4"] != null && dr["IM_PRate4"].ToString() != "")
                    {
                        Itm.PurchaseRate4__IM_PRate4 = Convert.ToDouble(dr["IM_PRate4"].ToString());
                    }
                    if (dr["IM_SRate1"] != null && dr["IM_SRate1"].ToString() != "")
                    {
                        Itm.SaleRate1__IM_SRate1 = Convert.ToDouble(dr["IM_SRate1"].ToString());
                    }
                    Itm.Packing__IM_Packing = dr["IM_Packing"].ToString();
                    if (dr["IM_ExpDate"].ToString() != "" && dr["IM_ExpDate"] != null)
                    {
                        Itm.ExpDate__IM_ExpDate = Convert.ToDateTime(dr["IM_ExpDate"].ToString());
                    }
                    if (dr["IM_MfgDate"].ToString() != "" && dr["IM_MfgDate"] != null)
                    {
                        Itm.MFGdate__IM_MfgDate = Convert.ToDateTime(dr["IM_MfgDate"].ToString());
                    }
                    if (dr["IM_BrandId"].ToString() != "" && dr["IM_BrandId"] != null)
                    {
                        Itm.BrandId__IM_BrandId = Convert.ToInt64(dr["IM_BrandId"].ToString());
                    }
                    Itm.Composition__IM_Composition = dr["IM_Composition"].ToString();
                    Itm.ItemNumber__IM_ItemNumber = dr["IM_ItemNumber"].ToString();
                    if (dr["IM_ItemNo"].ToString() != "" && dr["IM_ItemNo"] != null)
                    {
                        Itm.ItemNo__IM_ItemNo = Convert.ToInt32(dr["IM_ItemNo"].ToString());
                    }
                    if (dr["IM_Vat"].ToString() != "" && dr["IM_Vat"] != null)
                    {
                        Itm.Vat__IM_Vat = Convert.ToDouble(dr["IM_Vat"].ToString());
                    }
                    if (dr["IM_AddTax"].ToString() != "" && dr["IM_AddTax"] != null)
                    {
                        Itm.AddTax__IM_AddTax = Convert.ToDouble(dr["IM_AddTax"].ToString());
                    }
                    Itm.Extra5__IM_Extra5 = dr["IM_Extra5"].ToString();

                    // BrandName is filled last, after the brand id has been read or left at its
                    // initial value.
                    Itm.BrandName = GetItemName(Itm.BrandId__IM_BrandId);
                }
                dr.Close();

                return Itm;



            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   "
                + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Reads the items listed in LstAccId with their unit code and current-year balance, builds
        /// one Rptitems per row, and saves the whole list under the current machine id. LstAccId is
        /// a comma-separated list of item ids, and each id may be wrapped in single quotes.
        /// </summary>
        public void Insert_Data_In_RPT_ItemList(string LstAccId, char WithAddress)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                string SqlTxt = "select * from (";
                SqlTxt = SqlTxt + "select I.*,UM.UM_UnitCode UnitName from items I,unit_master UM where I.IM_UnitId=UM.UM_Id and ";
                // For example, "'12', 15,," splits into "'12'" and " 15", because the empty pieces
                // are dropped. These give placeholders @AccId0 and @AccId1.
                string[] accIds = (LstAccId ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                List<string> accParams = new List<string>();
                for (int i = 0; i < accIds.Length; i++)
                {
                    accParams.Add("@AccId" + i);
                }
                // With no ids, the list becomes IN (NULL), which matches no item. The query still
                // runs, and an empty list is passed to Save.
                SqlTxt = SqlTxt + "I.IM_ItemId in (" + (accParams.Count > 0 ? string.Join(",", accParams) : "NULL") + ")";
                // The left join keeps items that have no items_balance row for the year. B's
                // columns are then NULL for those items.
                SqlTxt = SqlTxt + " ) A left join (select * from items_balance  ) B on ";
                // CurrentYear is concatenated into the SQL in quotes, not bound as a parameter.
                SqlTxt = SqlTxt + " A.IM_ItemId = B.IB_AccId and B.IB_Year = '" + objCmp.CurrentYear + "' ";
                SqlTxt = SqlTxt + " order by A.IM_ItemName ";

                MySqlCommand cmd = new MySqlCommand(SqlTxt, cn);
                // Values are bound in the same order as the placeholders. Trim() removes spaces
                // first, then Trim('\'') removes the quotes, so " '12'" becomes "12".
                for (int i = 0; i < accIds.Length; i++)
                {
                    cmd.Parameters.AddWithValue(accParams[i], accIds[i].Trim().Trim('\''));
                }
                MySqlDataReader dr = cmd.ExecuteReader();

                List<ABM6_Item.Defination.Rptitems> lst = new List<ABM6_Item.Defination.Rptitems>();
                while (dr.Read())
                {
                    ABM6_Item.Defination.Rptitems rptitems = new ABM6_Item.Defination.Rptitems(objCmp, oGlobal);
                    //Header
                    rptitems.Id__IM_ItemId = Convert.ToInt32(dr["IM_ItemId"]);
                    // MacId is taken from oGlobal, not from the row. Every report row is tagged
                    // with the current machine, matching the id passed to Save.
                    rptitems.MacId__IM_MacId = oGlobal.MacId;
                    rptitems.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    rptitems.ItemCode__IM_ItemCode = dr["IM_ItemCode"].ToString();
                    rptitems.Name__IM_ItemName = dr["IM_ItemName"].ToString();
                    rptitems.Desc__IM_ItemDesc = dr["IM_ItemDesc"].ToString();
                    rptitems.UnitName__IM_UnitName = dr["UnitName"].ToString();
                    // A missing opening quantity is stored as 0. A missing reorder level, rate or
                    // tax instead keeps its initial value.
                    if (dr["IM_Opening"].ToString() != "" && dr["IM_Opening"] != null)
                    {
                        rptitems.Opening__IM_Opening = Convert.ToDouble(dr["IM_Opening"]);
                    }
                    else
                    {
                        rptitems.Opening__IM_Opening = 0;
                    }
                    if (dr["IM_ReOrderLevel"].ToString() != "" && dr["IM_ReOrderLevel"] != null)
                    {
                        rptitems.ReOrderLevel__IM_ReOrderLevel = Convert.ToDouble(dr["IM_ReOrderLevel"]);
                    }

                    // UnitId is required in the same way as the item id. The inner join on
                    // unit_master also drops items whose unit id has no match.
                    rptitems.UnitId__IM_UnitId = Convert.ToInt32(dr["IM_UnitId"]);
                    if (dr["IM_PRate1"].ToString() != "" && dr["IM_PRate1"] != null)
                    {
                        rptitems.PurchaseRate1__IM_PRate1 = Convert.ToDouble(dr["IM_PRate1"]);
                    }
                    if (dr["IM_PRate2"].ToString() != "" && dr["IM_PRate2"] != null)
                    {
                        rptitems.PurchaseRate2__IM_PRate2 = Convert.ToDouble(dr["IM_PRate2"]);
                    }
                    if (dr["IM_PRate3"].ToString() != "" && dr["IM_PRate3"] != null)
                    {
                        rptitems.PurchaseRate3__IM_PRate3 = Convert.ToDouble(dr["IM_PRate3"]);
                    }
                    if (dr["IM_PRate4"].ToString() != "" && dr["IM_PRate4"] != null)
                    {
                        rptitems.PurchaseRate4__IM_PRate4 = Convert.ToDouble(dr["IM_PRate4"]);
                    }
                    rptitems.Packing__IM_Packing = dr["IM_Packing"].ToString();
                    // All four sale rates are copied here, while the group readers copy only the
                    // first.
                    if (dr["IM_SRate1"].ToString() != "" && dr["IM_SRate1"] != null)
                    {
                        rptitems.SaleRate1__IM_SRate1 = Convert.ToDouble(dr["IM_SRate1"]);
                    }
                    if (dr["IM_SRate2"].ToString() != "" && dr["IM_SRate2"] != null)
                    {
                        rptitems.SaleRate2__IM_SRate2 = Convert.ToDouble(dr["IM_SRate2"]);
                    }
                    if (dr["IM_SRate3"].ToString() != "" && dr["IM_SRate3"] != null)
                    {
                        rptitems.SaleRate3__IM_SRate3 = Convert.ToDouble(dr["IM_SRate3"]);
                    }
                    if (dr["IM_SRate4"].ToString() != "" && dr["IM_SRate4"] != null)
                    {
                        rptitems.SaleRate4__IM_SRate4 = Convert.ToDouble(dr["IM_SRate4"]);
                    }
                    if (dr["IM_Vat"].ToString() != "" && dr["IM_Vat"] != null)
                    {
                        rptitems.Vat__IM_Vat = Convert.ToDouble(dr["IM_Vat"].ToString());
                    }
                    if (dr["IM_AddTax"].ToString() != "" && dr["IM_AddTax"] != null)
                    {
                        rptitems.AddTax__IM_AddTax = Convert.ToDouble(dr["IM_AddTax"].ToString());
                    }
                    rptitems.Composition__IM_Composition = dr["IM_Composition"].ToString();
                    lst.Add(rptitems);
                }
                // The reader is closed before Save runs, so all rows are collected first. Any
                // failure while reading means Save is never called.
                dr.Close();

                // A fresh Rptitems instance serves only to call Save with the collected list and
                // the machine id.
                ABM6_Item.Defination.Rptitems itm = new ABM6_Item.Defination.Rptitems(objCmp, oGlobal);
                itm.Save(lst, oGlobal.MacId);

            }
            catch (Exception ex)
            {
                // Failures are reported in the same way as the other methods. The method returns
                // nothing, so callers cannot tell from the call whether the save happened.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   "
                + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

    }
}
