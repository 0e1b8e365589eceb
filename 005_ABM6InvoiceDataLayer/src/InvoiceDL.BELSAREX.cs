/*
 * Writes and undoes the stock_reference rows that tie a raw-material invoice's lines to the
 * purchase rolls they came from. Saving on "Edit" first calls the delete routine, which resets
 * every roll the old rows pointed at to uncleared and removes those rows. It then writes one fresh
 * "I" row per line and sets each roll's clear flag again. Both methods replace the shared cn field
 * before each command and use no transaction. Errors are shown and logged, not rethrown.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Voucher.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Writes the stock references of a raw-material (BELSAREX) invoice: one "I" row per line,
        /// pointing at the purchase roll it was picked from (the line's OrderId, type "P"), and sets
        /// that purchase row's clear flag to the line's Cleard. On "Edit" the references saved
        /// before are undone first (Delete_StockRefernceBELSAREX).
        /// </summary>
        public void Save_InvoiceToStockRefernceBELSAREX(ref BaseInvoice ObjInvoice, string SaveFlag)
        {
            try
            {
                // Only the exact, case-sensitive text "Edit" runs the undo step; any other value
                // goes straight to writing rows.
                if (SaveFlag == "Edit")
                {
                    // The undo runs before the new rows are written, so a roll dropped from the
                    // edited invoice stays uncleared, while kept rolls get their flag set again
                    // below.
                    Delete_StockRefernceBELSAREX(ObjInvoice.Id__IM_Id);
                }

                // If ObjInvoice is not a Defination.Invoice, this cast throws, the catch reports
                // it, and nothing is written.
                Defination.Invoice objInvoice = (Defination.Invoice)ObjInvoice;
                for (int i = 0; i < objInvoice.InvoiceItemDetail.Count; i++)
                {
                    Stockreference Stock = new Stockreference();
                    // Every row of this invoice shares the invoice id as SR_Id, which is what
                    // Delete_StockRefernceBELSAREX searches on. Lines are told apart by SrNo.
                    Stock.Id__SR_Id = objInvoice.Id__IM_Id;
                    Stock.MacId__SR_MacId = objInvoice.MacId__IM_MacId;
                    Stock.RecId__SR_RecId = objInvoice.RecordId__IM_RecId;
                    Stock.Year__SR_Year = objInvoice.Year__IM_Year;
                    Stock.UserId__SR_UserId = objInvoice.UserId__IM_UserId;
                    Stock.InvNo__SR_InvNo = objInvoice.InvoiceNumber__IM_InvoiceNo;
                    Stock.Date__SR_Date = objInvoice.Date__IM_Date;
                    Stock.Type__SR_Type = "I";
                    Stock.AccId__SR_AccId = objInvoice.CustomerId__IM_CustId;
                    Stock.SrNo__SR_SRNo = objInvoice.InvoiceItemDetail[i].SrNo__IT_SrNo;
                    Stock.ItemId__SR_ItemId = objInvoice.InvoiceItemDetail[i].ItemId__IT_ItemId;
                    Stock.Mtrs__SR_Mtrs = objInvoice.InvoiceItemDetail[i].Mtrs__IT_Mtrs;
                    // Qty is filled from metres too, so both columns hold the same number.
                    Stock.Qty__SR_Qty = objInvoice.InvoiceItemDetail[i].Mtrs__IT_Mtrs;
                    Stock.Rate__SR_Rate = objInvoice.InvoiceItemDetail[i].Rate__IT_Rate;
                    Stock.Remarks__SR_Remarks = objInvoice.InvoiceItemDetail[i].Desc3__IT_Desc3;
                    // The line's OrderId is the SR_Id of the purchase row this reference points
                    // at. The update below matches on it with type 'P'.
                    Stock.RefId__SR_RefId = objInvoice.InvoiceItemDetail[i].OrderId__IT_OrderId;
                    Stock.RefType__SR_RefType = "P";
                    Stock.Clear__SR_Clear = "F";
                    Stock.ManualClear__SR_ManualClear = "F";
                    Stock.SaveFlag = "New";
                    Stock.WhereCondition = "";
                    AmiData objAmiData = new AmiData();
                    objAmiData = Stock;
                    ObjAmiDL.Save(objAmiData);

                    // The purchase roll is cleared when the whole of it went out on this line.
                    string Clear = objInvoice.InvoiceItemDetail[i].Cleard;
                    // A null or empty value is written as "F", so such a line leaves the roll
                    // uncleared rather than storing an empty flag.
                    if (Clear == null || Clear == "")
                    {
                        Clear = "F";
                    }
                    cn = objCmp.ConnectForReader(0);
                    // The match uses id, type and item only, so every purchase row sharing that id
                    // and item receives the same flag.
                    MySqlCommand cmd = new MySqlCommand("update stock_reference Set SR_Clear=@Clear where SR_Id=@RefId and SR_Type='P' and SR_ItemId=@ItemId", cn);
                    cmd.Parameters.AddWithValue("@Clear", Clear);
                    cmd.Parameters.AddWithValue("@RefId", Stock.RefId__SR_RefId);
                    cmd.Parameters.AddWithValue("@ItemId", Stock.ItemId__SR_ItemId);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                // Lines saved before a failure stay saved, and the rest of the loop is skipped.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Undoes the stock references of a raw-material invoice: each purchase roll its "I" rows
        /// point at is set back to uncleared, then those rows are deleted.
        /// </summary>
        public void Delete_StockRefernceBELSAREX(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                // The rows are read before deleting because each reset needs that row's RefId,
                // RefType and ItemId.
                MySqlDataAdapter da = new MySqlDataAdapter("select * from stock_reference where SR_Id=@Id and SR_Type='I'", cn);
                da.SelectCommand.Parameters.AddWithValue("@Id", Id);
                DataTable dt = new DataTable();
                da.Fill(dt);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    cn = objCmp.ConnectForReader(0);
                    // The stored RefType is used rather than a fixed 'P', so the reset hits
                    // whatever row type the reference recorded.
                    MySqlCommand cmd = new MySqlCommand("update stock_reference set SR_Clear='F' where SR_Id=@RefId and SR_Type=@RefType and SR_ItemId=@ItemId", cn);
                    cmd.Parameters.AddWithValue("@RefId", dt.Rows[i]["SR_RefId"].ToString());
                    cmd.Parameters.AddWithValue("@RefType", dt.Rows[i]["SR_RefType"].ToString());
                    cmd.Parameters.AddWithValue("@ItemId", dt.Rows[i]["SR_ItemId"].ToString());
                    cmd.ExecuteNonQuery();
                }

                // The delete runs only after every reset succeeds. If a reset throws, the catch
                // skips it and the "I" rows remain.
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmdDelete = new MySqlCommand("delete from stock_reference where SR_Id=@Id and SR_Type='I'", cn);
                cmdDelete.Parameters.AddWithValue("@Id", Id);
                cmdDelete.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
