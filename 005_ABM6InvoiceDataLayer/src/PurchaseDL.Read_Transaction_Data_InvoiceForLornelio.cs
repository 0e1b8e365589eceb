/*
 * Loads the line items of one purchase document from MySQL and appends them to the invoice object
 * the caller passes in. A join of purchase_transaction with items, filtered by the document id and
 * sorted by serial number, is read row by row, and each row is mapped column by column into a
 * PurchaseTransaction. Any exception is shown in a message box, written to the exception log and
 * then swallowed, so the caller keeps whatever rows were added before the failure.
 */
using ABM6_Invoice.Defination;
using LorraTor;
using MySql.Data.MySqlClient;
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.Odbc;
using System.Reflection;
using ABM6_Reference;
namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        /// <summary>
        /// ObjInvoice.InvoiceItemDetail must already hold a list, because rows are appended to it
        /// and never cleared first; calling this twice for the same Id adds each item twice. Every
        /// row read has IT_Id equal to Id.
        /// </summary>
        public void Read_Transaction_Data_InvoiceForLornelio(ref Purchase ObjInvoice, long Id)
        {
            // Declared outside the try block so the catch block can still reach and close the
            // reader.
            MySqlDataReader objRdr = null;
            try
            {
                cn = objCmp.ConnectForReader(0);
                // The comma join with the item-id condition acts as an inner join, so a
                // transaction row whose item id has no match in items is not returned and gets no
                // ItemName.
                string SqlStr =
                "Select IT.*,I.Im_ItemName ItemName from purchase_transaction IT , items I  ";
                // Sorting by IT_SrNo keeps the items in the same order as their serial numbers,
                // which is the order they are appended below.
                SqlStr = SqlStr + " WHERE I.IM_ItemId = IT.IT_ItemId and IT.IT_Id=@Id   order by IT.IT_SrNo";
                MySqlCommand objCmd = new MySqlCommand(SqlStr, cn);
                // The id is sent as a parameter rather than pasted into the SQL text.
                objCmd.Parameters.AddWithValue("@Id", Id);
                objRdr = objCmd.ExecuteReader();
                while (objRdr.Read())
                {
                    PurchaseTransaction objItemMaster = new PurchaseTransaction();
                    objItemMaster.Id__IT_Id = Convert.ToInt64(objRdr["IT_Id"].ToString());
                    objItemMaster.SrNo__IT_SrNo = Convert.ToInt32(objRdr["IT_SrNo"].ToString());
                    objItemMaster.ItemId__IT_ItemId = Convert.ToInt32(objRdr["IT_ItemId"].ToString());
                    objItemMaster.ItemName = objRdr["ItemName"].ToString();
                    objItemMaster.Pcs__IT_Pcs = Convert.ToDouble(objRdr["IT_Pcs"].ToString());
                    objItemMaster.Packing__IT_Packing = Convert.ToDouble(objRdr["IT_Packing"].ToString());
                    objItemMaster.Cut__IT_Cut = Convert.ToDouble(objRdr["IT_Cut"].ToString());
                    objItemMaster.Mtrs__IT_Mtrs = Convert.ToDouble(objRdr["IT_Mtrs"].ToString());
                    objItemMaster.RateType__IT_RateType = objRdr["IT_RateType"].ToString();
                    objItemMaster.StockQty__IT_StockQty = Convert.ToDouble(objRdr["IT_StockQty"].ToString());
                    objItemMaster.InvQty__IT_InvQty = Convert.ToDouble(objRdr["IT_InvQty"].ToString());
                    objItemMaster.Rate__IT_Rate = Convert.ToDouble(objRdr["IT_Rate"].ToString());
                    objItemMaster.SubTotal__IT_SubTotal = Convert.ToDouble(objRdr["IT_SubTotal"].ToString());
                    objItemMaster.Desc1__IT_Desc1 = objRdr["IT_Desc1"].ToString();
                    objItemMaster.Desc2__IT_Desc2 = objRdr["IT_Desc2"].ToString();
                    objItemMaster.Desc3__IT_Desc3 = objRdr["IT_Desc3"].ToString();
                    objItemMaster.Desc4__IT_Desc4 = objRdr["IT_Desc4"].ToString();
                    objItemMaster.Remark1__IT_Remark1 = objRdr["IT_Remark1"].ToString();
                    objItemMaster.Remark2__IT_Remark2 = objRdr["IT_Remark2"].ToString();
                    objItemMaster.Remark3__IT_Remark3 = objRdr["IT_Remark3"].ToString();
                    objItemMaster.Extra1__IT_Extra1 = objRdr["IT_Extra1"].ToString();
                    objItemMaster.Extra2__IT_Extra2 = objRdr["IT_Extra2"].ToString();
                    objItemMaster.Extra3__IT_Extra3 = objRdr["IT_Extra3"].ToString();
                    objItemMaster.Extra4__IT_Extra4 = objRdr["IT_Extra4"].ToString();
                    objItemMaster.StockRemarks__IT_StockRemarks = objRdr["IT_StockRemarks"].ToString();
                    // The indexer returns DBNull.Value for NULL, not null, so it is the
                    // empty-string test that skips NULL here. When skipped, the property keeps the
                    // default that PurchaseTransaction gives it.
                    if (objRdr["IT_RefId"] != null && objRdr["IT_RefId"].ToString() != "")
                    {
                        objItemMaster.RefId__IT_refId = Convert.ToInt64(objRdr["IT_RefId"].ToString());
                    }
                    if (objRdr["IT_ChallanId"] != null && objRdr["IT_ChallanId"].ToString() != "")
                    {
                        objItemMaster.ChallanId__IT_ChallanId = Convert.ToInt64(objRdr["IT_ChallanId"].ToString());
                    }
                    if (objRdr["It_OrderId"] != null && objRdr["IT_OrderId"].ToString() != "")
                    {
                        objItemMaster.OrderId__IT_OrderId = Convert.ToInt64(objRdr["IT_OrderId"].ToString());
                    }
                    objItemMaster.RefType__IT_RefType = objRdr["IT_RefType"].ToString();
                    objItemMaster.Cleared__IT_Cleared = objRdr["IT_CLeared"].ToString();
                    objItemMaster.ManualClear__IT_ManualCLeared = objRdr["IT_ManualCLeared"].ToString();
                    objItemMaster.DiscPer__IT_DisPer = Convert.ToDouble(objRdr["IT_DisPer"].ToString());
                    objItemMaster.VatPer__IT_VatPer = Convert.ToDouble(objRdr["IT_VatPer"].ToString());
                    objItemMaster.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(objRdr["IT_AddTaxPer"].ToString());
                    objItemMaster.DisAmt__IT_DisAmt = Convert.ToDouble(objRdr["IT_DisAmt"].ToString());
                    objItemMaster.VatAmt__IT_VatAmt = Convert.ToDouble(objRdr["IT_VatAmt"].ToString());
                    objItemMaster.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(objRdr["IT_AddtaxAmt"].ToString());
                    objItemMaster.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(objRdr["IT_ToatalRare1"].ToString());
                    objItemMaster.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(objRdr["IT_ToatalRare2"].ToString());
                    objItemMaster.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(objRdr["IT_ToatalRare3"].ToString());
                    objItemMaster.MRP__IT_MRP = Convert.ToDouble(objRdr["IT_MRP"].ToString());
                    objItemMaster.PTS__IT_PTS = Convert.ToDouble(objRdr["IT_PTS"].ToString());
                    objItemMaster.PTR__IT_PTR = Convert.ToDouble(objRdr["IT_PTR"].ToString());
                    objItemMaster.FreeQty__IT_FreeQty = Convert.ToDouble(objRdr["IT_FreeQty"].ToString());
                    // The date is parsed from its text form, so the conversion follows the current
                    // culture's date format.
                    if (objRdr["IT_MfgDate"].ToString() != "" && objRdr["IT_MfgDate"] != null)
                    {
                        objItemMaster.MfgDate__IT_MfgDate = Convert.ToDateTime(objRdr["IT_MfgDate"].ToString());
                    }
                    // int.Parse needs the flag text to be a whole number; an empty or decimal
                    // value throws and stops the read at this row.
                    objItemMaster.Flag__IT_Flag = int.Parse(objRdr["IT_Flag"].ToString());
                    // Items are added one at a time, so if a later row fails, the rows already
                    // added stay in the invoice.
                    ObjInvoice.InvoiceItemDetail.Add(objItemMaster);
                }//end of while...
                // The reader is closed here when the loop ends normally; after an exception the
                // catch closes it.
                objRdr.Close();
            }//end of try...
            catch (Exception ex)
            {
                // With a runtime type of PurchaseDL, this gives text such as "Err ~ PurchaseDL ~
                // Read_Transaction_Data_InvoiceForLornelio()  :   " followed by the exception
                // message and its source.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // The message box blocks until the user dismisses it, and the exception is not
                // rethrown, so the caller cannot tell that the load failed.
                MessageBox.Show(LogMessage); oGlobal.objLog.WriteExceptionLog(LogMessage);
                // The reader is closed only if it was opened and is still open.
                if (objRdr != null && !objRdr.IsClosed) objRdr.Close();
            }//end of catch...
        }
    }
}
