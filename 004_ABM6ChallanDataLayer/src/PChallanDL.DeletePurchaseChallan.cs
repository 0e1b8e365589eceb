/*
 * Deletes a purchase challan by its id. It reads the master row to capture any linked order id,
 * deletes the master and transaction rows, deletes the challan's stock_master rows and
 * recalculates stock for each affected item, then calls UpdateOrderClearEdit for the linked order.
 * The first method takes the stock flag and voucher prefix from the company INI file, while
 * DeletePurchaseChallan_MILEVIA always updates stock under voucher type 'PC'. Both return 0 on
 * every path, so failures are reported only through a message box and the exception log.
 */
using System;
using System.Windows;
using MySql.Data;
using MySql.Data.MySqlClient;
using LorraTor;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;


namespace ABM6_Challan.DataLayer
{
    public partial class PChallanDL
    {
        /// <summary>
        /// Id is matched against IM_Id in the master, IT_Id in the transactions and S_Id in
        /// stock_master.
        /// </summary>
        public int DeletePurchaseChallan(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string sql = "Select * from purchasechallan_master where  IM_Id = " + Id + "";
                MySqlCommand cmd = new MySqlCommand(sql, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                long OrderId = 0;
                if (dr.HasRows)
                {
                    dr.Read();
                    // A DBNull value is not null but gives "" from ToString, so a missing order id
                    // leaves OrderId at 0, as does a missing master row.
                    if (dr["IM_OrderId"] != null && dr["IM_OrderId"].ToString() != "")
                    {
                        OrderId = Convert.ToInt64(dr["IM_OrderId"].ToString());
                    }
                }
                // The reader is closed before the next commands run, because a MySQL connection
                // allows only one open reader at a time.
                dr.Close();
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd_del_Master = new MySqlCommand("delete from purchasechallan_master where IM_Id=" + Id + "", cn);
                cmd_del_Master.ExecuteNonQuery();
                MySqlCommand cmd2 = new MySqlCommand("delete from purchasechallan_transaction where IT_Id=" + Id + "", cn);
                cmd2.ExecuteNonQuery();
                // update stock 
                string StockSaveFlag = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseChallanNewLornelio", "StockSaveFlag", "T");
                // The key is read exactly as "Prefix " with its trailing space, and defaults to
                // "PC".
                string prefix = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseChallanNewLornelio", "Prefix ", "PC");
                if (StockSaveFlag.ToString() == "T")
                {
                    cn = objCmp.ConnectForReader(0);
                    // Grouping by S_ItemId gives one row per item, so an item that appears on
                    // three challan lines is recalculated once, not three times.
                    string sqlselect = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = @prefix  group by S_ItemId  ";
                    MySqlDataAdapter dadap = new MySqlDataAdapter(sqlselect, cn);
                    dadap.SelectCommand.Parameters.AddWithValue("@prefix", prefix);
                    DataTable dtab = new DataTable();
                    // The item list is filled before the delete, because the stock rows that name
                    // the items are gone afterwards.
                    dadap.Fill(dtab);
                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand cmd_del = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType=@prefix", cn);
                    cmd_del.Parameters.AddWithValue("@prefix", prefix);
                    cmd_del.ExecuteNonQuery();
                    for (int l = 0; l < dtab.Rows.Count; l++)
                    {
                        long ItemId = long.Parse(dtab.Rows[l]["S_ItemId"].ToString());
                        // Each item's stock is recalculated after its rows for this challan are
                        // deleted, so the new totals no longer include the challan.
                        ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock_Transaction(ItemId, objCmp, oGlobal, ObjAmiDL);
                    }
                }
                // The linked order is updated only after the challan is gone, and only when a
                // positive order id was found.
                if (OrderId > 0)
                {
                    UpdateOrderClearEdit(OrderId);
                }
                return 0;
            }
            catch (Exception e)
            {
                // This gives a message such as "Err ~ PChallanDL ~  DeletePurchaseChallan()  :
                // <message> Source : <source>".
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        public int DeletePurchaseChallan_MILEVIA(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string sql = "Select * from purchasechallan_master where  IM_Id = " + Id + "";
                MySqlCommand cmd = new MySqlCommand(sql, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                long OrderId = 0;
                if (dr.HasRows)
                {
                    dr.Read();
                    if (dr["IM_OrderId"] != null && dr["IM_OrderId"].ToString() != "")
                    {
                        OrderId = Convert.ToInt64(dr["IM_OrderId"].ToString());
                    }
                }
                dr.Close();
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd_del_Master = new MySqlCommand("delete from purchasechallan_master where IM_Id=" + Id + "", cn);
                cmd_del_Master.ExecuteNonQuery();
                MySqlCommand cmd2 = new MySqlCommand("delete from purchasechallan_transaction where IT_Id=" + Id + "", cn);
                cmd2.ExecuteNonQuery();
                // update stock 
                cn = objCmp.ConnectForReader(0);

                // The voucher type is fixed to 'PC' here, and no INI flag is read, so stock is
                // always updated.
                string sqlselect = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = 'PC'  group by S_ItemId  ";
                MySqlDataAdapter dadap = new MySqlDataAdapter(sqlselect, cn);
                DataTable dtab = new DataTable();
                dadap.Fill(dtab);

                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd_del = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType='PC'", cn);
                cmd_del.ExecuteNonQuery();
                // This loop has the same effect as in DeletePurchaseChallan: each item listed
                // before the delete has its opening and closing stock rebuilt.
                for (int l = 0; l < dtab.Rows.Count; l++)
                {
                    long ItemId = long.Parse(dtab.Rows[l]["S_ItemId"].ToString());
                    ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock_Transaction(ItemId, objCmp, oGlobal, ObjAmiDL);

                }
                // As in DeletePurchaseChallan, the order update follows the deletes and is skipped
                // when no order id was found.
                if (OrderId > 0)
                {
                    UpdateOrderClearEdit(OrderId);
                }
                return 0;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
    }
}
