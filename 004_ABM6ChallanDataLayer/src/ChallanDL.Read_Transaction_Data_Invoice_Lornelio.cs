/*
 * Reads the stored line rows for one record from challan_transaction, joined to items for the item
 * name, and appends each row as a ChallanTransaction to the ItemDetail list of the Challan passed
 * in. The reader runs on the connection returned by objCmp.ConnectForReader(0), which is kept in
 * the shared field cn. Rows arrive ordered by serial number, then by item name. If anything
 * throws, an open reader is closed, the formatted message is shown in a message box and then
 * written to the exception log, and rows added before the failure stay in the list.
 */
using System;
using System.Reflection;
using LorraTor ;
using MySql.Data.MySqlClient ;
using System.Windows.Forms ;
using ABM6_Account.Defination;
using ABM6_Item.Defination;
using ABM6_Voucher ;
using ABM6_Account ;
using ABM6_Challan.Defination;



namespace ABM6_Challan.DataLayer
{
    public partial class ChallanDL

    {

        ////////////////////////////// Read Transaction /////////////////////////////////////////
        public void Read_Transaction_Data_Invoice_Lornelio(ref ABM6_Challan.Defination.Challan ObjInvoice, long Id)
        {

            MySqlDataReader dr = null;
            try
            {
                cn = objCmp.ConnectForReader(0);
                // The item name is aliased as ItemName so it can be read by that name below. The
                // inner join keeps only rows whose item id matches an items row.
                string strQuery = "Select IT.*,I.Im_ItemName ItemName from challan_transaction IT, items I  ";

               
                    // Id is appended as its decimal text, so Id 15 gives "... and IT.IT_Id=15
                    // order by IT.IT_SrNo, I.IM_ItemName". Every row returned therefore carries
                    // the same IT_Id.
                    strQuery = strQuery + " WHERE I.IM_ItemId = IT.IT_ItemId and IT.IT_Id=" + Id + "   order by IT.IT_SrNo, I.IM_ItemName";

                MySqlCommand cmcLed = new MySqlCommand(strQuery, cn);

                dr = cmcLed.ExecuteReader();

                // One new object is built per row. When no rows match, ItemDetail is left as it
                // was.
                while (dr.Read())
                {

                    ChallanTransaction objchalantransaction = new ChallanTransaction();

                    // Numeric columns are converted through their string form. A NULL column reads
                    // as DBNull, whose text is empty, so Convert throws FormatException and
                    // control jumps to the catch block.
                    objchalantransaction.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());

                    objchalantransaction.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());

                    objchalantransaction.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());

                    objchalantransaction.ItemName = dr["ItemName"].ToString();

                    objchalantransaction.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());

                    objchalantransaction.Packing__IT_Packing = Convert.ToDouble(dr["IT_Packing"].ToString());

                    objchalantransaction.Cut__IT_Cut = Convert.ToDouble(dr["IT_Cut"].ToString());

                    objchalantransaction.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());

                    objchalantransaction.RateType__IT_RateType = dr["IT_RateType"].ToString();

                    objchalantransaction.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());

                    objchalantransaction.InvQty__IT_InvQty = Convert.ToDouble(dr["IT_InvQty"].ToString());

                    objchalantransaction.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());

                    objchalantransaction.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());

                    objchalantransaction.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();

                    objchalantransaction.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();

                    objchalantransaction.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();

                    objchalantransaction.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();

                    objchalantransaction.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();

                    objchalantransaction.Remark3__IT_Remark3 = dr["IT_Remark3"].ToString();

                    objchalantransaction.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();

                    objchalantransaction.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();

                    objchalantransaction.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();

                    objchalantransaction.Extra4__IT_Extra4 = dr["IT_Extra4"].ToString();

                    objchalantransaction.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();


                    // The reader returns DBNull rather than null for an empty column, so the
                    // empty-string test is what skips it. When skipped, the property keeps
                    // whatever value a new ChallanTransaction starts with.
                    if (dr["IT_RefId"] != null && dr["IT_RefId"].ToString() != "")
                    {
                        objchalantransaction.RefId__IT_refId = Convert.ToInt64(dr["IT_RefId"].ToString());

                    }

                    if (dr["IT_ChallanId"] != null && dr["IT_ChallanId"].ToString() != "")
                    {
                        objchalantransaction.ChallanId__IT_ChallanId = Convert.ToInt64(dr["IT_ChallanId"].ToString());

                    }


                    if (dr["It_OrderId"] != null && dr["IT_OrderId"].ToString() != "")
                        objchalantransaction.OrderId__IT_OrderId = Convert.ToInt64(dr["IT_OrderId"].ToString());


                    objchalantransaction.RefType__IT_RefType = dr["IT_RefType"].ToString();

                    objchalantransaction.Cleared__IT_Cleared = dr["IT_CLeared"].ToString();

                    objchalantransaction.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString();

                    objchalantransaction.DiscPer__IT_DisPer = Convert.ToDouble(dr["IT_DisPer"].ToString());

                    objchalantransaction.VatPer__IT_VatPer = Convert.ToDouble(dr["IT_VatPer"].ToString());

                    objchalantransaction.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(dr["IT_AddTaxPer"].ToString());

                    objchalantransaction.DisAmt__IT_DisAmt = Convert.ToDouble(dr["IT_DisAmt"].ToString());

                    objchalantransaction.VatAmt__IT_VatAmt = Convert.ToDouble(dr["IT_VatAmt"].ToString());

                    objchalantransaction.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(dr["IT_AddtaxAmt"].ToString());

                    objchalantransaction.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(dr["IT_ToatalRare1"].ToString());

                    objchalantransaction.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(dr["IT_ToatalRare2"].ToString());

                    objchalantransaction.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(dr["IT_ToatalRare3"].ToString());

                    objchalantransaction.MRP__IT_MRP = Convert.ToDouble(dr["IT_MRP"].ToString());

                    objchalantransaction.PTS__IT_PTS = Convert.ToDouble(dr["IT_PTS"].ToString());

                    objchalantransaction.PTR__IT_PTR = Convert.ToDouble(dr["IT_PTR"].ToString());

                    objchalantransaction.FreeQty__IT_FreeQty = Convert.ToDouble(dr["IT_FreeQty"].ToString());

                    objchalantransaction.Flag__IT_Flag = Convert.ToInt32(dr["IT_Flag"].ToString());


                    // The date text is parsed with the current culture's rules. An empty column
                    // leaves MfgDate at the value a new ChallanTransaction starts with.
                    if (dr["IT_MfgDate"].ToString() != "" && dr["IT_MfgDate"] != null)
                    {
                        objchalantransaction.MfgDate__IT_MfgDate = Convert.ToDateTime(dr["IT_MfgDate"].ToString());
                    }




                    // Rows are appended without clearing the list first. Calling the method twice
                    // for the same Id lists every row twice.
                    ObjInvoice.ItemDetail.Add(objchalantransaction);
                }

                // The reader is closed here only when all rows were read. On failure, the catch
                // block closes it instead.
                dr.Close();

            }

            catch (Exception err)
            {
                // The reader may still be null if the connection or command failed before
                // ExecuteReader. It may also already be closed, which is why both checks are made.
                if (dr != null && !dr.IsClosed)
                    dr.Close();

                // The message has the form "Err ~ ChallanDL ~
                // Read_Transaction_Data_Invoice_Lornelio()  :   <message> Source : <source>".
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;

                // The message box is modal, so the log entry is written only after the user
                // dismisses it.
                MessageBox.Show(LogMessage);

                // The exception is not rethrown. A caller gets back a Challan that may hold only
                // part of the rows.
                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }


        }
    }
}
