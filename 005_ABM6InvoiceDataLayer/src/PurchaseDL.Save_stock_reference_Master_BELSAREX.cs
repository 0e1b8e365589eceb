/*
 * Part of PurchaseDL that rewrites a purchase invoice's stock_reference rows with MySQL commands,
 * using connections taken from objCmp. The method first resets the source rows that this invoice's
 * existing rows point to, then deletes those existing rows. It then walks the Purchase's
 * StockSummory list, saving each line and writing its clear flag back to its source row. The
 * shared field cn is reassigned before each step.
 */
using System;
using System.Linq;
using MySql.Data.MySqlClient;
using ABM6_Invoice.Defination;
using ABM6_Account.DataLayer;
using ABM6_Challan.DataLayer;
using ABM6_Challan.Defination;
using ABM6_Item;
using ABM6_Item.Defination;
using LorraTor;

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {




        /// <summary>
        /// Rebuilds this invoice's stock_reference rows: releases the source lines it drew from,
        /// deletes its own rows, saves the current lines with quantity, then sets each source
        /// line's cleared flag. Errors are logged and rethrown, so the caller reports the failed
        /// save; a failure part way still leaves the earlier steps applied.
        /// </summary>
        public void Save_stock_reference_Master_BELSAREX(ref BaseInvoice ObjInvoice, long Id, int RecId)
        {
            try
            {
                AmiData e = new AmiData();
                cn = objCmp.ConnectForReader(0);
                string strsql = "select * from stock_reference where SR_Id=@Id and SR_Type=@Type";
                MySqlCommand objSales = new MySqlCommand(strsql, cn);
                objSales.Parameters.AddWithValue("@Id", Id);
                objSales.Parameters.AddWithValue("@Type", ObjInvoice.Prefix__IM_Prefix);

                MySqlDataReader aReader;
                aReader = objSales.ExecuteReader();

                while (aReader.Read())
                {
                    // This update runs on the connection from ConnectForReader(1) while the reader
                    // from ConnectForReader(0) is still open, because MySqlConnection does not
                    // allow another command on a connection that has an open reader.
                    cn = objCmp.ConnectForReader(1);
                    strsql = "update  stock_reference set SR_Clear = 'F' where SR_Id=@RefId" +
                        " and SR_Type = @RefType and SR_ItemId = @ItemId" +
                        " and SR_SrNo = @SrNo";
                    MySqlCommand objUpd = new MySqlCommand(strsql, cn);
                    // The SR_refId, SR_refType, SR_ItemId and SR_SrNo columns of the invoice's own
                    // row identify the source row, which gets SR_Clear 'F'.
                    objUpd.Parameters.AddWithValue("@RefId", aReader["SR_refId"].ToString());
                    objUpd.Parameters.AddWithValue("@RefType", aReader["SR_refType"]);
                    objUpd.Parameters.AddWithValue("@ItemId", aReader["SR_ItemId"].ToString());
                    objUpd.Parameters.AddWithValue("@SrNo", aReader["SR_SrNo"]);
                    objUpd.ExecuteNonQuery();
                }
                // The reader must be closed before the index-0 connection is used again for the
                // delete.
                aReader.Close();
                objSales.Dispose();

                cn = objCmp.ConnectForReader(0);
                // The delete has to come after the release loop, since the deleted rows hold the
                // only SR_refId values that identify which sources to reset.
                strsql = "Delete from stock_reference where SR_Id=@Id and SR_Type=@Type";
                MySqlCommand objDelSales = new MySqlCommand(strsql, cn);
                objDelSales.Parameters.AddWithValue("@Id", Id);
                objDelSales.Parameters.AddWithValue("@Type", ObjInvoice.Prefix__IM_Prefix);
                objDelSales.ExecuteNonQuery();



                // Casting to Purchase throws InvalidCastException for any other BaseInvoice; the
                // catch below logs that exception and rethrows it.
                for (int i = 0; i < ((Purchase)ObjInvoice).StockSummory.Count; i++)
                {
                    long RefId = ((Purchase)ObjInvoice).StockSummory[i].RefId__SR_RefId;
                    // Only lines with positive meters are stored again. A line with Mtrs 0 gets no
                    // row of its own, but the update below still sets its source row's clear flag.
                    if (((Purchase)ObjInvoice).StockSummory[i].Mtrs__SR_Mtrs > 0)
                    {
                        ((Purchase)ObjInvoice).StockSummory[i].Id__SR_Id = Id;
                        ((Purchase)ObjInvoice).StockSummory[i].MacId__SR_MacId = ((Purchase)ObjInvoice).MacId__IM_MacId;
                        ((Purchase)ObjInvoice).StockSummory[i].RecId__SR_RecId = ((Purchase)ObjInvoice).RecordId__IM_RecId;

                        e = ((Purchase)ObjInvoice).StockSummory[i];
                        e.SaveFlag = "New";
                        long ii = ObjAmiDL.Save(e);
                        if (ii == 1)
                        {
                            ii = Convert.ToInt64(Id);
                        }
                    }

                    // This runs for every line, whatever its meters, and overwrites the 'F' set
                    // earlier with the line's own Clear value.
                    strsql = "update stock_reference Set SR_Clear=@Clear where SR_Id=@RefId and SR_Type= @RefType and SR_SrNo=@SrNo and SR_ItemId=@ItemId";
                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand objSR_Clr = new MySqlCommand(strsql, cn);
                    objSR_Clr.Parameters.AddWithValue("@Clear", ((Purchase)ObjInvoice).StockSummory[i].Clear__SR_Clear);
                    objSR_Clr.Parameters.AddWithValue("@RefId", ((Purchase)ObjInvoice).StockSummory[i].RefId__SR_RefId);
                    objSR_Clr.Parameters.AddWithValue("@RefType", ((Purchase)ObjInvoice).StockSummory[i].RefType__SR_RefType);
                    objSR_Clr.Parameters.AddWithValue("@SrNo", ((Purchase)ObjInvoice).StockSummory[i].SrNo__SR_SRNo);
                    objSR_Clr.Parameters.AddWithValue("@ItemId", ((Purchase)ObjInvoice).StockSummory[i].ItemId__SR_ItemId);
                    objSR_Clr.ExecuteNonQuery();
                }

            }
            catch (Exception ex)
            {
                // The log entry records the class name, method name, exception message and source;
                // the bare throw keeps the original stack trace.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                this.oGlobal.objLog.WriteExceptionLog(LogMessage);
                throw;
            }
        }    

    }
}
