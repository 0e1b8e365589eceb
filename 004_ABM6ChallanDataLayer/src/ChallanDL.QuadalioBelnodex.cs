/*
 * Deletes a challan with its linked rows, and loads the lines of an order for editing a challan.
 * DeleteChallan_ForQuadalio reads the challan's order id first, deletes the master and transaction
 * rows, and can delete the challan's stock rows and recalculate stock for each item. It then
 * updates the linked order's flag. ReadTransactionForBelnodex_ForEdit lists an order's uncleared
 * lines, each with the pieces already issued by other challans. Both methods reassign the shared
 * field cn from objCmp.ConnectForReader(0) and, on error, show and log a message instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using LorraTor;
using ABM6_Utilites;
using System.Data;
using System.Reflection;
using ABM6_Challan;
using ClassLibrary1;

namespace ABM6_Challan.DataLayer
{
    public partial class ChallanDL
    {
        public int DeleteChallan_ForQuadalio(long Id)
        {
            // Stays 0 when no challan row exists or IM_OrderId is empty, which skips the order
            // update at the end.
            long OrddID=0;
            try
            {
                cn = objCmp.ConnectForReader(0);

                // The order id must be read here, before the master row that holds it is deleted.
                string Qry = "Select * from challan_master where  IM_Id = " + Id + "";
                MySqlCommand cmd = new MySqlCommand(Qry, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                if (dr.HasRows)
                {
                    // Only the first matching row is read, so IM_Id is taken to name a single
                    // challan.
                    dr.Read();
                    if (dr["IM_OrderId"] != null && dr["IM_OrderId"].ToString() != "")
                    {
                        OrddID = Convert.ToInt64(dr["IM_OrderId"].ToString());
                    }
                }
                // The reader is closed before the next command, because a MySQL connection cannot
                // run another command while a reader is open on it.
                dr.Close();
                cn = objCmp.ConnectForReader(0);
                MySqlCommand command = new MySqlCommand("delete from challan_master where IM_Id=" + Id, cn);
                command.ExecuteNonQuery();

                // Transaction rows are keyed by IT_Id, the same value as the master's IM_Id.
                MySqlCommand command1 = new MySqlCommand("delete from challan_transaction where IT_Id=" + Id, cn);
                command1.ExecuteNonQuery();

                // Stock cleanup runs only when this company INI setting reads "T". A missing key
                // also yields "T".
                string StockSaveFlag = INIAccess.INIRead(this.oGlobal.CompanyIni, "ChallanItemNew", "StockSaveFlag", "T");
                if (StockSaveFlag.ToString() == "T")
                {
                    ///Check Items
                    cn = objCmp.ConnectForReader(0);
                    // Item ids are collected before the delete below removes the rows that name
                    // them. Grouping by S_ItemId gives one row per item, so each item is
                    // recalculated once.
                    string myQry = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = 'C'  group by S_ItemId  ";
                    MySqlDataAdapter COSAdapter = new MySqlDataAdapter(myQry, cn);
                    DataTable COS = new DataTable();
                    COSAdapter.Fill(COS);

                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand command11 = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType='C'", cn);
                    command11.ExecuteNonQuery();

                    // Each item is recalculated only after this challan's stock rows are gone.
                    for (int i = 0; i < COS.Rows.Count; i++)
                    {
                        long Itemid = long.Parse(COS.Rows[i]["S_ItemId"].ToString());
                        ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock(Itemid, this.objCmp, this.oGlobal, this.ObjAmiDL);
                    }

                }

                // Runs only for a challan linked to an order.
                if (OrddID > 0)
                {

                    this.UpdateOrderFlagForQuadalio(OrddID);
                }
                // Returns 0 on success and -1 on failure.
                return 0;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return -1;
            }
        }

        /// <summary>
        /// SelectedId picks the order (OT.IT_Id). Id is the challan being edited, and it is left
        /// out of the issued totals so its own pieces are not counted as already issued.
        /// </summary>
        public List<ChallanTransaction> ReadTransactionForBelnodex_ForEdit(long SelectedId, long Id)
        {         
                try
                {
                    List<ChallanTransaction> ChallanTransactionList = new List<ChallanTransaction>();

                    cn = objCmp.ConnectForReader(0);
                    string Qry = "";

                    Qry = "select * from ";
                    Qry = Qry + " (select OT.*,I.IM_ItemName ItemName ";
                    Qry = Qry + " from  order_transaction OT  ,items I";
                    // Order lines flagged as cleared or manually cleared are left out.
                    Qry = Qry + " where OT.IT_ItemId = I.IM_ItemId and OT.IT_Id = " + SelectedId + " and OT.IT_Cleared != 'T' and OT.IT_Manualcleared != 'T') OT LEFT JOIN";
                    // Adds up IT_Pcs for each order and serial number across every challan except
                    // the one being edited.
                    Qry = Qry + " (select sum(IT_Pcs) InvQty , IT_OrderId ,IT_ItemId, It_SRNo from challan_transaction where IT_Id != " + Id + " ";
                    Qry = Qry + "  Group by IT_SrNO,IT_OrderId) CT";
                    // The LEFT JOIN keeps order lines that no other challan has used yet. For
                    // those lines InvQty is null.
                    Qry = Qry + " on OT.IT_Id = CT.IT_OrderId AND OT.IT_ItemId = CT.IT_ItemId  and OT.IT_SrNo = CT.IT_SrNo";

                  
                    MySqlCommand command = new MySqlCommand(Qry, cn);                 
                    MySqlDataReader dr = command.ExecuteReader();

                    
                    double Qty = 0, SuccessQty = 0;

                    while (dr.Read())
                    {
                        ChallanTransaction ChallanTransactionDetails1 = new ChallanTransaction();
                        // Reset on every row so that one line's issued quantity does not carry
                        // over to the next.
                        SuccessQty = 0;

                        ChallanTransactionDetails1.Id__IT_Id = Convert.ToInt64(dr["It_Id"].ToString());
                        ChallanTransactionDetails1.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                        ChallanTransactionDetails1.ItemName = dr["Itemname"].ToString();
                        Qty = Convert.ToDouble(dr["IT_Pcs"].ToString());
                        ChallanTransactionDetails1.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                        ChallanTransactionDetails1.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                        ChallanTransactionDetails1.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                        ChallanTransactionDetails1.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                        ChallanTransactionDetails1.SrNo__IT_SrNo = int.Parse(dr["IT_SRNo"].ToString());
                        ChallanTransactionDetails1.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                        ChallanTransactionDetails1.Remark3__IT_Remark3 = dr["IT_Remark3"].ToString();

                        // A null InvQty gives an empty string here, so SuccessQty stays 0.
                        if (dr["InvQty"] != null && dr["InvQty"].ToString() != "")
                        {
                           SuccessQty = Convert.ToDouble(dr["InvQty"].ToString());
                        }
                        // MRP carries the ordered pieces and Mtrs the pieces already issued. For
                        // example, 10 pieces ordered with 4 on other challans gives MRP 10 and
                        // Mtrs 4.
                        ChallanTransactionDetails1.MRP__IT_MRP = Qty;
                        ChallanTransactionDetails1.Mtrs__IT_Mtrs = SuccessQty;

                        ChallanTransactionList.Add(ChallanTransactionDetails1);
                    }
                    dr.Close();

                    return ChallanTransactionList;
                }
                catch (Exception Ex)
                {
                    LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source ;
                    MessageBox.Show(LogMessage);
                    oGlobal.objLog.WriteExceptionLog(LogMessage);
                    // Callers get null rather than an empty list on failure and must check for it.
                    return null;
                }
        }
    }
}
