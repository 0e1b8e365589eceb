/*
 * Reads item groups, opening-stock figures and per-item stock movement from MySQL tables through
 * the shared connection field cn, which each method reassigns from objCmp before querying. The
 * opening-stock methods start from a stored opening value or from items_balance closing figures,
 * then adjust by signed stock_master sums. The analysis method builds one joined query that
 * returns item details with in and out quantities for a date range. Every method catches its own
 * exceptions, shows and logs the message, and returns null or 0 instead of throwing.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using LorraTor;
using System.Reflection;
using System.Data.SqlTypes;
using System.Diagnostics.Tracing;

namespace ABM6_Item.DataLayer
{
    public partial class ItemDL:baseItem
    {
        #region  Select Record
        /// <summary>
        /// With Id 0 it returns every group row passing the IM_Flag, delete-flag and IM_GrpNo
        /// filters. With a positive Id it returns only the groups whose IM_GrpNo equals Id, filling
        /// fewer fields. A negative Id matches neither branch, so an empty list is returned.
        /// </summary>
        public List<ItemGroup> ReadAllgrpItem_Process(long Id)
        {
            try
            {
                List<ItemGroup> L_itmgrp = new List<ItemGroup>();

                if (Id == 0)
                {
                    cn = objCmp.ConnectForReader();
                    // Only this branch fills prefix, machine, record and user ids and a group
                    // name.
                    MySqlCommand cmd = new MySqlCommand("select * from items where IM_Flag='G' AND IM_DeleteFlag != 'T'  and im_grpno>10001 ", cn);
                    MySqlDataReader dr = cmd.ExecuteReader();
                    while (dr.Read())
                    {
                        ItemGroup oItem = new ItemGroup();

                        oItem.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                        oItem.Id__IM_ItemId = Convert.ToInt32(dr["IM_ItemId"]);
                        oItem.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                        oItem.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                        oItem.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                        oItem.Code__IM_ItemCode = dr["IM_ItemCode"].ToString();
                        oItem.Name__IM_ItemName = dr["IM_ItemName"].ToString();
                        oItem.DisplayName__IM_ItemAlias = dr["IM_ItemAlias"].ToString();
                        oItem.GroupNo__IM_GrpNo = Convert.ToInt32(dr["IM_GrpNo"].ToString());
                        Id = oItem.Id__IM_ItemId;
                        // GroupName is taken from the second GetItemName call, the one made with
                        // the row's group number, because that assignment comes last.
                        string GrpName = GetItemName(Id);
                        oItem.GroupName = GrpName.ToString();
                        oItem.GroupName = GetItemName(oItem.GroupNo__IM_GrpNo);
                        oItem.ItemDesc__IM_ItemDesc = dr["IM_ItemDesc"].ToString();


                        L_itmgrp.Add(oItem);
                    }
                    // The reader is closed before returning so the connection in cn is not left
                    // with an open reader for the next command.
                    dr.Close();

                }
                else if (Id > 0)
                {

                    cn = objCmp.ConnectForReader();
                    MySqlCommand cmd = new MySqlCommand("select * from items where IM_Flag='G' AND IM_DeleteFlag != 'T' and IM_GrpNo='" + Id + "' ", cn);
                    MySqlDataReader dr = cmd.ExecuteReader();
                    while (dr.Read())
                    {
                        ItemGroup oItem = new ItemGroup();

                        // Here IM_ItemDesc goes into Remark1__IM_Remark1 rather than
                        // ItemDesc__IM_ItemDesc, so callers of the two branches read the
                        // description from different properties.
                        oItem.Id__IM_ItemId = Convert.ToInt32(dr["IM_ItemId"]);
                        oItem.Code__IM_ItemCode = dr["IM_ItemCode"].ToString();
                        oItem.Name__IM_ItemName = dr["IM_ItemName"].ToString();
                        oItem.DisplayName__IM_ItemAlias = dr["IM_ItemAlias"].ToString();
                        oItem.GroupNo__IM_GrpNo = Convert.ToInt32(dr["IM_GrpNo"].ToString());
                        Id = oItem.Id__IM_ItemId;
                        oItem.Remark1__IM_Remark1 = dr["IM_ItemDesc"].ToString();
                        L_itmgrp.Add(oItem);
                    }
                    dr.Close();
                }
                return L_itmgrp;
            }
            catch (Exception ex)
            {

                // On any failure, including a column conversion error, the message is shown in a
                // dialog and written to the exception log, and callers receive null rather than a
                // partial list.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }


        }

        /// <summary>
        /// The stored opening comes from the items row whose IM_ItemId is BatchId, and the
        /// movements come from stock_master rows matching both ItemId and BatchId. Rows signed "-"
        /// are subtracted and every other sign is added. Example: opening 100, "+" sum 40 and "-"
        /// sum 15 give 100 + 40 - 15 = 125.
        /// </summary>
        public double GetOpeningStockSummary(long ItemId, long BatchId)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                double OpngQty = 0;
                double OpngQtyIn = 0;
                double OpngQtyOut = 0;
                string qry = "";

                // The left join keeps the items row even when there is no items_balance row for
                // objCmp.CurrentYear, so IM_Opening can still be read.
                qry = "select * from (";
                qry += " select * from items where IM_ItemId = " + BatchId;
                qry += " ) A left join (select * from items_balance  ) B on  A.IM_ItemId = B.IB_AccId and B.IB_Year = '" + objCmp.CurrentYear + "' ";

                MySqlCommand oCmd = new MySqlCommand(qry, cn);
                MySqlDataReader odr;


                odr = oCmd.ExecuteReader();
                // Only the first row is read. If no items row matches, the opening stays 0.
                if (odr.HasRows == true)
                {
                    odr.Read();
                    if (odr["IM_Opening"].ToString() != "" && odr["IM_Opening"] != null)
                    {
                        OpngQty = Convert.ToDouble(odr["IM_Opening"]);
                    }
                    else
                    {
                        OpngQty = 0;
                    }

                }
                // A MySQL connection allows only one open data reader, so this reader must be
                // closed before the next ExecuteReader runs on cn.
                odr.Close();
                cn.Clone();


                // Grouping by S_QtySign returns at most one summed row per distinct sign value,
                // and each row is added to or subtracted from the opening below.
                qry = "select sum(S_Qty)OpngQty,S_QtySign  from stock_master where S_ItemID = " + ItemId + " and S_ItemId2 = " + BatchId + "";
               
                qry += "  group by S_QtySign ";
                MySqlCommand cmd = new MySqlCommand(qry, cn);
                MySqlDataReader dr = cmd.ExecuteReader();

                if (dr.HasRows == true)
                {

                    while (dr.Read())
                    {
                        string S_QtySign = "";
                        S_QtySign = dr["S_QtySign"].ToString();

                        // A "-" row goes into OpngQtyIn, and any other sign, including an empty
                        // one, goes into OpngQtyOut. The names are kept as they stand, and the
                        // final line subtracts OpngQtyIn.
                        if (S_QtySign== "-")
                        {
                            OpngQtyIn = Convert.ToDouble(dr["OpngQty"].ToString());
                        }
                        else
                        {
                            OpngQtyOut = Convert.ToDouble(dr["OpngQty"].ToString());
                        }
                       
                    }

                }
                dr.Close();
                // When no stock_master rows match, both sums stay 0 and the result is just the
                // stored opening.
                OpngQty = OpngQty + OpngQtyOut - OpngQtyIn;
                return OpngQty;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning 0 on error cannot be told apart from a genuine zero balance by the
                // caller.
                return 0;
            }
        }

        /// <summary>
        /// This works like the two-argument overload, except that AccId selects both the items row
        /// and the stock_master rows. Movements are not narrowed by S_ItemId2, so they are summed
        /// across every S_ItemId2 value for the item.
        /// </summary>
        public double GetOpeningStockSummary(long AccId)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                double OpngQty = 0;
                double OpngQtyIn = 0;
                double OpngQtyOut = 0;
                string qry = "";

                qry = "select * from (";
                qry += " select * from items where IM_ItemId = " + AccId;
                qry += " ) A left join (select * from items_balance  ) B on  A.IM_ItemId = B.IB_AccId and B.IB_Year = '" + objCmp.CurrentYear + "' ";

                MySqlCommand oCmd = new MySqlCommand(qry, cn);
                MySqlDataReader odr;


                odr = oCmd.ExecuteReader();
                if (odr.HasRows == true)
                {
                    odr.Read();
                    if (odr["IM_Opening"].ToString() != "" && odr["IM_Opening"] != null)
                    {
                        OpngQty = Convert.ToDouble(odr["IM_Opening"]);
                    }
                    else
                    {
                        OpngQty = 0;
                    }

                }
                odr.Close();
                cn.Clone();


                 // Only S_ItemID is filtered, so all batches of the item add to the "+" and "-"
                 // sums.
                 qry = "select sum(S_Qty)OpngQty,S_QtySign  from stock_master where S_ItemID = " + AccId + "";

                qry += "  group by S_QtySign ";
                MySqlCommand cmd = new MySqlCommand(qry, cn);
                MySqlDataReader dr = cmd.ExecuteReader();

                if (dr.HasRows == true)
                {

                    while (dr.Read())
                    {
                        string S_QtySign = "";
                        S_QtySign = dr["S_QtySign"].ToString();

                        if (S_QtySign == "-")
                        {
                            OpngQtyIn = Convert.ToDouble(dr["OpngQty"].ToString());
                        }
                        else
                        {
                            OpngQtyOut = Convert.ToDouble(dr["OpngQty"].ToString());
                        }

                    }

                }
                dr.Close();
                // Example: opening 0, "+" sum 30 and "-" sum 30 give 0.
                OpngQty = OpngQty + OpngQtyOut - OpngQtyIn;
                return OpngQty;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// The result is the IB_Closing of the current year for AccId, taken from the database
        /// behind ConnectForReader plus each database named in the DBName column of
        /// objCmp.dtCmpName. Example: closings of 50 and 20 and one database with no row give 70.
        /// </summary>
        public double GetOpeningStockSummary_All(long AccId)
        {
            //This function is use give a summariesd Opening Alll Account type
            try
            {
                cn = objCmp.ConnectForReader();
                double OpeningSummary = 0;
                double CurrentYearOpeningSummary = 0;
                

                // Only the first matching items_balance row counts in each database, even if
                // several rows share the account and year.
                string qry = "select * from items_balance where IB_AccId = " + AccId + "  and IB_Year = '" + objCmp.CurrentYear + "';";
                MySqlCommand cmd = new MySqlCommand(qry, cn);
                MySqlDataReader dr = cmd.ExecuteReader();

                if (dr.HasRows == true)
                {
                    dr.Read();
                    // A NULL or empty closing counts as 0, so that database adds nothing.
                    if (dr["IB_Closing"].ToString() != "" && dr["IB_Closing"] != null)
                    {
                        CurrentYearOpeningSummary = Convert.ToDouble(dr["IB_Closing"]);
                    }
                    else
                    {
                        CurrentYearOpeningSummary = 0;
                    }
                    OpeningSummary = OpeningSummary + CurrentYearOpeningSummary;
                }
                dr.Close();



                // Each listed database is queried on its own connection from
                // ConnectForNewConnection, and that connection replaces the one held in cn.
                for (int i = 0; i < objCmp.dtCmpName.Rows.Count; i++)
                {
                    string dbName = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
                    cn = objCmp.ConnectForNewConnection(dbName);

                    qry = "select * from items_balance where IB_AccId = " + AccId + "  and IB_Year = '" + objCmp.CurrentYear + "';";
                    cmd = new MySqlCommand(qry, cn);
                    dr = cmd.ExecuteReader();

                    if (dr.HasRows == true)
                    {
                        dr.Read();
                        if (dr["IB_Closing"].ToString() != "" && dr["IB_Closing"] != null)
                        {
                            CurrentYearOpeningSummary = Convert.ToDouble(dr["IB_Closing"]);
                        }
                        else
                        {
                            CurrentYearOpeningSummary = 0;
                        }
                        // A database with no matching row leaves the total unchanged, because the
                        // addition sits inside the HasRows check.
                        OpeningSummary = OpeningSummary + CurrentYearOpeningSummary;
                    }
                    dr.Close();
                }

                // If any database fails to connect or query, the catch returns 0 rather than the
                // sum gathered so far.
                return OpeningSummary;
               
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// The result lists active items, each with its group name and its summed in and out
        /// stock_master quantities between FromDate and ToDate. GrpNo and ItemId narrow the list
        /// only when they are greater than 0, and Location narrows it only when it is not empty.
        /// FromDate and ToDate must be parseable by Convert.ToDateTime, otherwise the catch returns
        /// null.
        /// </summary>
        public List<Item> ReadAllItem_analysis(long ItemId, string Flag, long GrpNo, String FromDate, String ToDate, String Location)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                List<Item> oItemList = new List<Item>();

                string Qry = "";


                Qry = "   select * from  (select I.*,G.IM_ItemName GrpName   from items I ,items G  ";
                Qry += "where I.IM_Flag = 'I'   AND I.IM_DeleteFlag != 'T' ";

                if (GrpNo > 0)
                {
                    Qry += " and I.IM_GrpNo=" + GrpNo;
                }
                if (ItemId > 0)
                {
                    Qry += " and I.IM_ItemId  = " + ItemId;
                }
                // Location is bound as a parameter, and @Location is added to the command only
                // when this clause appears in the query text.
                if (Location != "")
                {
                    Qry += " and I.IM_Extra5  = @Location";
                }
                // The subquery is aliased A, and the movement sums are joined to it by IM_ItemId.
                Qry += " and G.IM_ItemId  = I.IM_GrpNo ) A";

                //Out
                Qry += "   left join (select sum(S_Qty) OutQty,S_ItemId from stock_master where S_QtySign ='-' ";

                // The S_Year filter is added only when the whole requested range lies within
                // Company.FromDate to Company.ToDate. A range reaching outside it takes movements
                // from any year. Example: a range inside the company year adds S_Year =
                // CurrentYear, while a FromDate before Company.FromDate does not.
                if (Company.FromDate <= Convert.ToDateTime(FromDate) && Convert.ToDateTime(ToDate) <= Company.ToDate)
                {
                    Qry += " And S_Year = '" + objCmp.CurrentYear + "' ";
                }
                // B1 sums the "-" signed quantities per item as OutQty. Because it is a left join,
                // items with no movement still appear, with a NULL OutQty.
                Qry += " and S_Date BETWEEN   (@FromDate) AND  (@ToDate)   group by S_ItemId) B1  on A.IM_ItemId = B1.S_ItemId   ";

                // In
                Qry += " left join (select sum(S_Qty) InQty,S_ItemId from stock_master where S_QtySign ='+'  ";

                if (Company.FromDate <= Convert.ToDateTime(FromDate) && Convert.ToDateTime(ToDate) <= Company.ToDate)
                {
                    Qry += " And S_Year = '" + objCmp.CurrentYear + "' ";
                }

                // B2 sums the "+" signed quantities as InQty, using the same year and date
                // conditions as B1 so the two sums cover the same period.
                Qry += "and S_Date BETWEEN   (@FromDate) AND  (@ToDate)   group by S_ItemId)   B2 on A.IM_ItemId = B2.S_ItemId ";

                Qry += " order by A.IM_ItemName; ";

                MySqlCommand cmd = new MySqlCommand(Qry, cn);
                // The dates are bound as the original strings, so the S_Date comparison uses the
                // text the caller passed, while the year check above uses the parsed values.
                if (Location != "")
                {
                    cmd.Parameters.AddWithValue("@Location", Location);
                }
                cmd.Parameters.AddWithValue("@FromDate", FromDate);
                cmd.Parameters.AddWithValue("@ToDate", ToDate);
                MySqlDataReader dr = cmd.ExecuteReader();

                // Each row becomes one Item. Nullable columns are copied only when they are not
                // empty, otherwise the property keeps its default value.
                while (dr.Read())
                {
                    Item olocItems_oloc = new Item();

                    olocItems_oloc.Id__IM_ItemId = Convert.ToInt32(dr["IM_ItemId"]);
                    olocItems_oloc.Code__IM_ItemCode = dr["IM_ItemCode"].ToString();
                    olocItems_oloc.Name__IM_ItemName = dr["IM_ItemName"].ToString();
                    olocItems_oloc.DisplayName__IM_ItemAlias = dr["IM_ItemAlias"].ToString();
                    if (dr["IM_ItemDesc"].ToString() != "" && dr["IM_ItemDesc"] != null)
                    {
                        olocItems_oloc.ItemDesc__IM_ItemDesc = dr["IM_ItemDesc"].ToString();
                    }
                    olocItems_oloc.Extra5__IM_Extra5 = dr["IM_Extra5"].ToString();
                    olocItems_oloc.GroupNo__IM_GrpNo = Convert.ToInt32(dr["IM_GrpNo"].ToString());
                    olocItems_oloc.GroupName = dr["GrpName"].ToString();
                    // The opening is set to 0 explicitly when it is empty. The other optional
                    // numeric fields are simply left unassigned.
                    if (dr["IM_Opening"].ToString() != "" && dr["IM_Opening"] != null)
                    {
                        olocItems_oloc.Opening__IM_Opening = Convert.ToDouble(dr["IM_Opening"]);
                    }
                    else
                    {
                        olocItems_oloc.Opening__IM_Opening = 0;
                    }
                    if (dr["IM_SRate1"].ToString() != "" && dr["IM_SRate1"] != null)
                    {
                        olocItems_oloc.SaleRate1__IM_SRate1 = Convert.ToDouble(dr["IM_SRate1"].ToString());
                    }
                    if (dr["IM_PRate1"].ToString() != "" && dr["IM_PRate1"] != null)
                    {
                        olocItems_oloc.PurchaseRate1__IM_PRate1 = Convert.ToDouble(dr["IM_PRate1"].ToString());
                    }
                    if (dr["IM_PRate2"].ToString() != "" && dr["IM_PRate2"] != null)
                    {
                        olocItems_oloc.PurchaseRate2__IM_PRate2 = Convert.ToDouble(dr["IM_PRate2"].ToString());
                    }
                    if (dr["IM_PRate3"].ToString() != "" && dr["IM_PRate3"] != null)
                    {
                        olocItems_oloc.PurchaseRate3__IM_PRate3 = Convert.ToDouble(dr["IM_PRate3"].ToString());
                    }
                    if (dr["IM_PRate4"].ToString() != "" && dr["IM_PRate4"] != null)
                    {
                        olocItems_oloc.PurchaseRate4__IM_PRate4 = Convert.ToDouble(dr["IM_PRate4"].ToString());
                    }
                    if (dr["IM_Packing"].ToString() != "" && dr["IM_Packing"] != null)
                    {
                        olocItems_oloc.Packing__IM_Packing = dr["IM_Packing"].ToString();
                    }
                    if (dr["IM_ExpDate"].ToString() != "" && dr["IM_ExpDate"] != null)
                    {
                        olocItems_oloc.ExpDate__IM_ExpDate = Convert.ToDateTime(dr["IM_ExpDate"].ToString());
                    }
                    if (dr["IM_MfgDate"].ToString() != "" && dr["IM_MfgDate"] != null)
                    {
                        olocItems_oloc.MFGdate__IM_MfgDate = Convert.ToDateTime(dr["IM_MfgDate"].ToString());
                    }
                    if (dr["IM_BrandId"].ToString() != "" && dr["IM_BrandId"] != null)
                    {
                        olocItems_oloc.BrandId__IM_BrandId = Convert.ToInt64(dr["IM_BrandId"].ToString());
                    }
                    olocItems_oloc.Composition__IM_Composition = dr["IM_Composition"].ToString();
                    olocItems_oloc.ItemNumber__IM_ItemNumber = dr["IM_ItemNumber"].ToString();
                    if (dr["IM_ItemNo"].ToString() != "" && dr["IM_ItemNo"] != null)
                    {
                        olocItems_oloc.ItemNo__IM_ItemNo = Convert.ToInt32(dr["IM_ItemNo"].ToString());
                    }
                    if (dr["IM_Vat"].ToString() != "" && dr["IM_Vat"] != null)
                    {
                        olocItems_oloc.Vat__IM_Vat = Convert.ToDouble(dr["IM_Vat"].ToString());
                    }
                    if (dr["IM_AddTax"].ToString() != "" && dr["IM_AddTax"] != null)
                    {
                        olocItems_oloc.AddTax__IM_AddTax = Convert.ToDouble(dr["IM_AddTax"].ToString());
                    }
                    // InQty and OutQty are NULL for items with no matching movement in the range,
                    // so the properties keep their default value.
                    if (dr["InQty"].ToString() != "" && dr["InQty"] != null)
                    {
                        olocItems_oloc.InQty = Convert.ToDouble(dr["InQty"].ToString());
                    }
                    if (dr["OutQty"].ToString() != "" && dr["OutQty"] != null)
                    {
                        olocItems_oloc.OutQty = Convert.ToDouble(dr["OutQty"].ToString());
                    }
                    oItemList.Add(olocItems_oloc);
                }
                dr.Close();
                // Rows come back ordered by item name because of the ORDER BY on A.IM_ItemName.
                return oItemList;
            }
            catch (Exception ex)
            {
                // Any error, such as a bad date string or a failed conversion, yields null, so
                // callers must check for null before using the list.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }
    }
    #endregion

}
