/*
 * Reads purchase challan transaction lines from MySQL into a challan object, and works out the
 * next flag number for the lines of one order. Both methods open a reader connection through
 * objCmp into the shared field cn and run a parameterized query. On any exception, each method
 * builds a message from the class and method name, shows it in a message box and writes it to the
 * exception log through oGlobal.objLog, so callers never see the exception. Lines are appended to
 * the challan's existing item list, which is never cleared here.
 */
using System;
using MySql.Data.MySqlClient;
using Weldano;
using System.Windows.Forms;
using System.Reflection;
using System.Data.OleDb;
using LorraTor;
using ABM6_Challan.Defination;


namespace ABM6_Challan.DataLayer
{
    public partial class PChallanDL
    {
         #region ============= Common Function Of Transaction Details ================

        /// <summary>
        /// Adds one PChallanTransaction to ObjInvoice.InvoiceItemDetail for each row whose IT_Id
        /// equals Id, sorted by item name. If a row fails to convert, loading stops there and the
        /// lines already added stay in the list.
        /// </summary>
        public void Read_PurchaseChallanTransactionLornelio(ref Defination.PChallan ObjInvoice, Int64 Id)
        {
            try
            {



                // The command below uses this connection, and this method disposes only the
                // reader.
                cn = objCmp.ConnectForReader(0);

                

                // The comma join with the WHERE condition acts as an inner join, so a transaction
                // line with no matching items row is not returned at all.
                String Qry = "Select IT.*,I.Im_ItemName ItemName from purchasechallan_transaction IT, items I  ";

                Qry += " WHERE I.IM_ItemId = IT.IT_ItemId and IT.IT_Id=@Id   order by I.IM_ItemName";
                                    

                

                MySqlCommand mSqlCmd = new MySqlCommand(Qry, cn);
                // Id is passed as a parameter rather than spliced into the SQL text.
                mSqlCmd.Parameters.AddWithValue("@Id", Id);
                using (MySqlDataReader DtReader = mSqlCmd.ExecuteReader())
                {
                PChallanTransaction InvItemDetail;

                while (DtReader.Read())
                {
                    InvItemDetail = new PChallanTransaction();

                    // Numeric columns are converted from their string form. A NULL column becomes
                    // an empty string, which makes Convert throw a FormatException, and that
                    // exception ends the whole load in the catch block.
                    InvItemDetail.Id__IT_Id = Convert.ToInt64(DtReader["IT_Id"].ToString());
                    InvItemDetail.SrNo__IT_SrNo = Convert.ToInt32(DtReader["IT_SrNo"].ToString());
                    InvItemDetail.ItemId__IT_ItemId = Convert.ToInt32(DtReader["IT_ItemId"].ToString());
                    InvItemDetail.ItemName = DtReader["ItemName"].ToString();
                    InvItemDetail.Pcs__IT_Pcs = Convert.ToDouble(DtReader["IT_Pcs"].ToString());
                    InvItemDetail.Packing__IT_Packing = Convert.ToDouble(DtReader["IT_Packing"].ToString());
                    InvItemDetail.Cut__IT_Cut = Convert.ToDouble(DtReader["IT_Cut"].ToString());
                    InvItemDetail.Mtrs__IT_Mtrs = Convert.ToDouble(DtReader["IT_Mtrs"].ToString());
                    InvItemDetail.RateType__IT_RateType = DtReader["IT_RateType"].ToString();
                    InvItemDetail.StockQty__IT_StockQty = Convert.ToDouble(DtReader["IT_StockQty"].ToString());
                    InvItemDetail.InvQty__IT_InvQty = Convert.ToDouble(DtReader["IT_InvQty"].ToString());
                    InvItemDetail.Rate__IT_Rate = Convert.ToDouble(DtReader["IT_Rate"].ToString());
                    InvItemDetail.SubTotal__IT_SubTotal = Convert.ToDouble(DtReader["IT_SubTotal"].ToString());

                    InvItemDetail.Desc1__IT_Desc1 = DtReader["IT_Desc1"].ToString();
                    InvItemDetail.Desc2__IT_Desc2 = DtReader["IT_Desc2"].ToString();
                    InvItemDetail.Desc3__IT_Desc3 = DtReader["IT_Desc3"].ToString();
                    InvItemDetail.Desc4__IT_Desc4 = DtReader["IT_Desc4"].ToString();
                    InvItemDetail.Remark1__IT_Remark1 = DtReader["IT_Remark1"].ToString();
                    InvItemDetail.Remark3__IT_Remark3 = DtReader["IT_Remark3"].ToString();

                    InvItemDetail.Extra1__IT_Extra1 = DtReader["IT_Extra1"].ToString();
                    InvItemDetail.Extra2__IT_Extra2 = DtReader["IT_Extra2"].ToString();
                    InvItemDetail.Extra3__IT_Extra3 = DtReader["IT_Extra3"].ToString();
                    InvItemDetail.Extra4__IT_Extra4 = DtReader["IT_Extra4"].ToString();

                    InvItemDetail.StockRemarks__IT_StockRemarks = DtReader["IT_StockRemarks"].ToString();

                    // A NULL value reads as DBNull, whose ToString is empty, so the empty-string
                    // test is what leaves these optional ids at their defaults.
                    if (DtReader["IT_RefId"] != null && DtReader["IT_RefId"].ToString() != "")
                        InvItemDetail.RefId__IT_refId = Convert.ToInt64(DtReader["IT_RefId"].ToString());

                    if (DtReader["IT_ChallanId"] != null && DtReader["IT_ChallanId"].ToString() != "")
                        InvItemDetail.ChallanId__IT_ChallanId = Convert.ToInt64(DtReader["IT_ChallanId"].ToString());

                    if (DtReader["It_OrderId"] != null && DtReader["IT_OrderId"].ToString() != "")
                        InvItemDetail.OrderId__IT_OrderId = Convert.ToInt64(DtReader["IT_OrderId"].ToString());
                    
                    InvItemDetail.RefType__IT_RefType = DtReader["IT_RefType"].ToString();
                    InvItemDetail.Cleared__IT_Cleared = DtReader["IT_CLeared"].ToString();
                    InvItemDetail.ManualClear__IT_ManualCLeared = DtReader["IT_ManualCLeared"].ToString();

                    InvItemDetail.DiscPer__IT_DisPer = Convert.ToDouble(DtReader["IT_DisPer"].ToString());
                    InvItemDetail.VatPer__IT_VatPer = Convert.ToDouble(DtReader["IT_VatPer"].ToString());
                    InvItemDetail.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(DtReader["IT_AddTaxPer"].ToString());

                    InvItemDetail.DisAmt__IT_DisAmt = Convert.ToDouble(DtReader["IT_DisAmt"].ToString());
                    InvItemDetail.VatAmt__IT_VatAmt = Convert.ToDouble(DtReader["IT_VatAmt"].ToString());
                    InvItemDetail.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(DtReader["IT_AddtaxAmt"].ToString());

                    InvItemDetail.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(DtReader["IT_ToatalRare1"].ToString());
                    InvItemDetail.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(DtReader["IT_ToatalRare2"].ToString());
                    InvItemDetail.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(DtReader["IT_ToatalRare3"].ToString());
                    InvItemDetail.MRP__IT_MRP = Convert.ToDouble(DtReader["IT_MRP"].ToString());
                    InvItemDetail.PTS__IT_PTS = Convert.ToDouble(DtReader["IT_PTS"].ToString());
                    InvItemDetail.PTR__IT_PTR = Convert.ToDouble(DtReader["IT_PTR"].ToString());
                    InvItemDetail.FreeQty__IT_FreeQty = Convert.ToDouble(DtReader["IT_FreeQty"].ToString());

                    InvItemDetail.Flag__IT_Flag = Convert.ToInt32(DtReader["IT_Flag"].ToString());

                    // The manufacture date is set only when the column is non-empty. It is parsed
                    // from its string form, so the current culture decides how the date text is
                    // read.
                    if (DtReader["IT_MfgDate"].ToString() != "" && DtReader["IT_MfgDate"] != null)
                    {
                        InvItemDetail.MfgDate__IT_MfgDate = Convert.ToDateTime(DtReader["IT_MfgDate"].ToString());
                    }
                    // The line is appended to whatever the list already holds, so reading the same
                    // Id twice into one object duplicates its lines.
                    ObjInvoice.InvoiceItemDetail.Add(InvItemDetail);
                }

                DtReader.Close();
                }


            }
            catch (Exception ex)
            {
                // The error is reported and logged but not rethrown, so the caller cannot tell a
                // failed read from a challan that has fewer lines.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

      

        #endregion

        #region ============= Common Function Get Flag No For Lornelio ================

        /// <summary>
        /// Returns one more than the highest IT_flag stored for the order Id, or 1 when the order
        /// has no lines. For example, stored flags 1, 2 and 3 give 4. It returns 0 on any error,
        /// which a caller can tell apart from a normal result as long as stored flags are not
        /// negative.
        /// </summary>
        public int GetTotalSRFlagForLornelio(long Id)
        {
            try
            {

                cn = objCmp.ConnectForReader(1);
                // Because the filter is on a single order id, GROUP BY yields at most one row.
                String Qry = "select  max(IT_flag) TotalFlag from purchasechallan_transaction  WHERE IT_ORDERId = @Id GROUP BY IT_ORDERId ";
                MySqlCommand mSqlCmd = new MySqlCommand(Qry, cn);
                mSqlCmd.Parameters.AddWithValue("@Id", Id);
                using (MySqlDataReader DtReader = mSqlCmd.ExecuteReader())
                {

                int retval = 0;
                if (DtReader.HasRows)
                {
                    DtReader.Read();
                    // Convert.ToInt16 throws when the maximum exceeds 32767, and also when it is
                    // NULL, because the empty string cannot be parsed. Either case returns 0
                    // through the catch block.
                    retval = Convert.ToInt16(DtReader["TotalFlag"].ToString());
                }
                // The increment also runs when no rows matched, which is why an order with no
                // lines gets 1.
                retval++;

                DtReader.Close();

                return retval;
                }


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // 0 is the failure value; the message has already been shown and logged.
                return 0;
            }
        }
        #endregion

    }
}
