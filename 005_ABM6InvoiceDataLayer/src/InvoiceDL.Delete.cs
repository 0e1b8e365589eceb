/*
 * Reads invoice and purchase line items into lists, and reverses or removes sales invoices
 * together with the vouchers, references and stock rows recorded under the same id. Every method
 * opens its own connection through objCmp, stores it in the shared cn field, and reports any
 * exception through a message box and the exception log instead of throwing. The cancel and delete
 * methods work in a fixed order. They first collect the account ids (and stock item ids) that the
 * invoice touched, then delete the dependent rows. Only then do they call the account and stock
 * recalculation helpers, so the recalculated balances leave out the removed rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Weldano;
using ABM6_Invoice.Defination;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Reflection;
using LorraTor;
using ClassLibrary1;
using ABM6_Account;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Builds one PurchaseTransaction per purchase_transaction row whose IT_Id equals Id, with
        /// rows in whatever order the database returns them. It returns an empty list when there
        /// are no rows and null when any exception is caught, so callers must tell those two cases
        /// apart.
        /// </summary>
        public List<PurchaseTransaction> ReadPurchaseItem(long Id, int ItemId)
        {
            try
            {
                // The connection is kept in the shared cn field, so it replaces whatever
                // connection an earlier call left there.
                cn = objCmp.ConnectForReader(0);
                  string CommandText;
                  List<PurchaseTransaction> Obj1 = new List<PurchaseTransaction>();
                   CommandText = "select * from purchase_transaction where IT_Id=" + Id + " ";
                   MySqlCommand MyCom = new MySqlCommand(CommandText, cn);
                   MySqlDataReader dr1 = MyCom.ExecuteReader();
                   while (dr1.Read())
                   {

                       PurchaseTransaction objPT = new PurchaseTransaction();

                       objPT.Id__IT_Id = Convert.ToInt64(dr1["IT_Id"].ToString());
                       string d1 = "";
                       // GrpName is not read from the row; every returned item has it set to an
                       // empty string.
                       objPT.GrpName = d1;
                       objPT.SrNo__IT_SrNo = Convert.ToInt32(dr1["IT_SrNo"].ToString());
                       objPT.ItemId__IT_ItemId = Convert.ToInt32(dr1["IT_ItemId"].ToString());
                       int Id1 = objPT.ItemId__IT_ItemId;
                       // The display name is fetched with a separate GetItemName call for each row
                       // while the reader is still open, so a list of n rows makes n extra
                       // lookups.
                       string d = GetItemName(Id1);
                       objPT.ItemName = d.ToString();
                       // Each numeric column is converted from its string form, so an empty or
                       // NULL value throws a FormatException and the whole read ends in the catch
                       // block with no partial list returned.
                       objPT.Pcs__IT_Pcs = Convert.ToDouble(dr1["IT_Pcs"].ToString());
                       objPT.Cut__IT_Cut = Convert.ToDouble(dr1["IT_Cut"].ToString());
                       objPT.Mtrs__IT_Mtrs = Convert.ToDouble(dr1["IT_Mtrs"].ToString());
                       objPT.RateType__IT_RateType = dr1["IT_RateType"].ToString();
                       objPT.InvQty__IT_InvQty = Convert.ToDouble(dr1["IT_InvQty"].ToString());
                       objPT.StockQty__IT_StockQty = Convert.ToDouble(dr1["IT_StockQty"].ToString());
                       objPT.Rate__IT_Rate = Convert.ToDouble(dr1["IT_Rate"].ToString());
                       objPT.SubTotal__IT_SubTotal = Convert.ToDouble(dr1["IT_SubTotal"].ToString());
                       objPT.Desc1__IT_Desc1 = dr1["IT_Desc1"].ToString();
                       objPT.Desc2__IT_Desc2 = dr1["IT_Desc2"].ToString();
                       objPT.Desc3__IT_Desc3 = dr1["IT_Desc3"].ToString();
                       objPT.Remark1__IT_Remark1 = dr1["IT_Remark1"].ToString();
                       objPT.Extra1__IT_Extra1 = dr1["IT_Extra1"].ToString();
                       objPT.Extra2__IT_Extra2 = dr1["IT_Extra2"].ToString();
                       objPT.Extra3__IT_Extra3 = dr1["IT_Extra3"].ToString();
                       objPT.StockRemarks__IT_StockRemarks = dr1["IT_StockRemarks"].ToString();
                       objPT.RefId__IT_refId = Convert.ToInt64(dr1["IT_RefId"].ToString());
                       objPT.RefType__IT_RefType = dr1["IT_RefType"].ToString();
                       objPT.Cleared__IT_Cleared = dr1["IT_CLeared"].ToString();
                       objPT.ManualClear__IT_ManualCLeared = dr1["IT_ManualCLeared"].ToString();


                       Obj1.Add(objPT);

                   }
                   dr1.Close();

                   // The list is returned only after the reader is closed; any exception before
                   // this point skips the Close and goes straight to the catch.
                   return Obj1;

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  "
                                  + MethodBase.GetCurrentMethod().Name
                                  + "()  :   " +
                                  err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);

                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null signals failure after the message box and log entry; no rows read before
                // the error reach the caller.
                return null;
            }
        }

        /// <summary>
        /// Builds one InvoiceTransaction per invoice_transaction row for the invoice Id, sorted by
        /// IT_SrNo so the list follows the line order of the invoice. Like ReadPurchaseItem, it
        /// returns an empty list for no rows and null on any caught exception.
        /// </summary>
        public List<InvoiceTransaction> ReadInvoiceItem(long Id, int ItemId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string CommandText;
                List<InvoiceTransaction> Obj1 = new List<InvoiceTransaction>();
                // Sorting by IT_SrNo makes the position in the returned list match the serial
                // number of each line.
                CommandText = "select * from invoice_transaction where IT_Id=" + Id + " order by IT_SrNo";
                MySqlCommand MyCom = new MySqlCommand(CommandText, cn);
                MySqlDataReader dr1 = MyCom.ExecuteReader();
                while (dr1.Read())
                {

                    InvoiceTransaction objIT = new InvoiceTransaction();

                    objIT.Id__IT_Id = Convert.ToInt64(dr1["IT_Id"].ToString());
                    string d1 = "";
                    objIT.GrpName = d1;
                    objIT.SrNo__IT_SrNo = Convert.ToInt32(dr1["IT_SrNo"].ToString());
                    objIT.ItemId__IT_ItemId = Convert.ToInt32(dr1["IT_ItemId"].ToString());
                    int id1 = objIT.ItemId__IT_ItemId;
                    // The item name is resolved per row through GetItemName rather than joined in
                    // the query.
                    string d = GetItemName(id1);
                    objIT.ItemName = d.ToString();
                    objIT.Pcs__IT_Pcs = Convert.ToDouble(dr1["IT_Pcs"].ToString());
                    // Packing, Desc4, Remark2 and Extra4 are read here but have no counterpart in
                    // the purchase item read.
                    objIT.Packing__IT_Packing = Convert.ToDouble(dr1["IT_Packing"].ToString());
                    objIT.Cut__IT_Cut = Convert.ToDouble(dr1["IT_Cut"].ToString());
                    objIT.Mtrs__IT_Mtrs = Convert.ToDouble(dr1["IT_Mtrs"].ToString());
                    objIT.RateType__IT_RateType = dr1["IT_RateType"].ToString();
                    objIT.StockQty__IT_StockQty = Convert.ToDouble(dr1["IT_StockQty"].ToString());
                    objIT.InvQty__IT_InvQty = Convert.ToDouble(dr1["IT_InvQty"].ToString());
                    objIT.Rate__IT_Rate = Convert.ToDouble(dr1["IT_Rate"].ToString());
                    objIT.SubTotal__IT_SubTotal = Convert.ToDouble(dr1["IT_SubTotal"].ToString());
                    objIT.Desc1__IT_Desc1 = dr1["IT_Desc1"].ToString();
                    objIT.Desc2__IT_Desc2 = dr1["IT_Desc2"].ToString();
                    objIT.Desc3__IT_Desc3 = dr1["IT_Desc3"].ToString();
                    objIT.Desc4__IT_Desc4 = dr1["IT_Desc4"].ToString();
                    objIT.Remark1__IT_Remark1 = dr1["IT_Remark1"].ToString();
                    objIT.Remark2__IT_Remark2 = dr1["IT_Remark2"].ToString();
                    objIT.Extra1__IT_Extra1 = dr1["IT_Extra1"].ToString();
                    objIT.Extra2__IT_Extra2 = dr1["IT_Extra2"].ToString();
                    objIT.Extra3__IT_Extra3 = dr1["IT_Extra3"].ToString();
                    objIT.Extra4__IT_Extra4 = dr1["IT_Extra4"].ToString();
                    objIT.StockRemarks__IT_StockRemarks = dr1["IT_StockRemarks"].ToString();
                    // The reference, challan and order ids are assigned only when the column holds
                    // a non-empty value; otherwise the property keeps whatever value a new
                    // InvoiceTransaction starts with.
                    if (dr1["IT_RefId"] != null && dr1["IT_RefId"].ToString()!="")
                    {
                        objIT.RefId__IT_refId = Convert.ToInt64(dr1["IT_RefId"].ToString());
                    }
                    if (dr1["IT_ChallanId"] != null && dr1["IT_ChallanId"].ToString() != "")
                    {
                        objIT.ChallanId__IT_ChallanId = Convert.ToInt64(dr1["IT_ChallanId"].ToString());
                    }
                    if (dr1["It_OrderId"] != null && dr1["IT_OrderId"].ToString() != "")
                    {
                        objIT.OrderId__IT_OrderId = Convert.ToInt64(dr1["IT_OrderId"].ToString());
                    }
                    objIT.RefType__IT_RefType = dr1["IT_RefType"].ToString();
                    objIT.Cleared__IT_Cleared = dr1["IT_CLeared"].ToString();
                    objIT.ManualClear__IT_ManualCLeared = dr1["IT_ManualCLeared"].ToString();
                    //For Dress Jobs
                    objIT.DiscPer__IT_DisPer = Convert.ToDouble(dr1["IT_DisPer"].ToString());
                    objIT.VatPer__IT_VatPer = Convert.ToDouble(dr1["IT_VatPer"].ToString());
                    objIT.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(dr1["IT_AddTaxPer"].ToString());
                    objIT.DisAmt__IT_DisAmt = Convert.ToDouble(dr1["IT_DisAmt"].ToString());
                    objIT.VatAmt__IT_VatAmt = Convert.ToDouble(dr1["IT_VatAmt"].ToString());
                    objIT.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(dr1["IT_AddtaxAmt"].ToString());
                    objIT.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(dr1["IT_ToatalRare1"].ToString());
                    objIT.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(dr1["IT_ToatalRare2"].ToString());
                    objIT.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(dr1["IT_ToatalRare3"].ToString());
                    //For Medical Store
                    objIT.MRP__IT_MRP = Convert.ToDouble(dr1["IT_MRP"].ToString());
                    objIT.PTS__IT_PTS = Convert.ToDouble(dr1["IT_PTS"].ToString());
                    objIT.PTR__IT_PTR = Convert.ToDouble(dr1["IT_PTR"].ToString());
                    objIT.FreeQty__IT_FreeQty = Convert.ToDouble(dr1["IT_FreeQty"].ToString());
                    // Manufacturing date and flag are optional like the reference ids: an empty
                    // string leaves the property at its initial value instead of throwing.
                    if (dr1["IT_MfgDate"].ToString() != "" && dr1["IT_MfgDate"] != null)
                    {
                        objIT.MfgDate__IT_MfgDate = Convert.ToDateTime(dr1["IT_MfgDate"].ToString());
                    }
                    if (dr1["IT_Flag"].ToString() != "" && dr1["IT_Flag"] != null)
                    {
                        objIT.Flag__IT_Flag = int.Parse(dr1["IT_Flag"].ToString());
                    }
                    // The unit id is required; an empty value ends the read in the catch block.
                    objIT.UnitId__IT_UnitId = Convert.ToInt32(dr1["IT_UnitId"].ToString());

                    Obj1.Add(objIT);

                }
                dr1.Close();

                return Obj1;

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  "
                                  + MethodBase.GetCurrentMethod().Name
                                  + "()  :   " +
                                  err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);

                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null is returned after the error is shown and logged.
                return null;
            }
        }

        /// <summary>
        /// Deletes the invoice header and then its line rows for Id, returning 1 when both
        /// statements run and 0 when an exception is caught. Vouchers, references and stock rows
        /// are left as they are, and there is no account or stock recalculation.
        /// </summary>
        public int DeleteInvoiceForBookTicket(long Id)
        {
             string strCommandText;
             try
             {
                 cn = objCmp.ConnectForReader(0);
                 // The id is written as a quoted literal, unlike the unquoted ids in the other
                 // deletes; a header that does not exist simply deletes nothing and still returns
                 // 1.
                 strCommandText = "delete from invoice_master  where IM_Id='" + Id + "'";
                 MySqlCommand cmd1 = new MySqlCommand(strCommandText, cn);
                 cmd1.ExecuteNonQuery();

                 // The line rows are deleted on the same cn connection, after the header.
                 MySqlCommand cmd2 = new MySqlCommand("delete from invoice_transaction where IT_Id='" + Id + "'", cn);
                 cmd2.ExecuteNonQuery();

                 return 1;
             }
             catch (Exception err)
             {
                 LogMessage = "Err ~ " + this.GetType().Name + " ~  "
                                   + MethodBase.GetCurrentMethod().Name
                                   + "()  :   " +
                                   err.Message + " Source : " + err.Source;
                 MessageBox.Show(LogMessage);

                 oGlobal.objLog.WriteExceptionLog(LogMessage);
                 return 0;
             }
        }

        /// <summary>
        /// Writes Flag into IM_Cancelled and, only when Flag is exactly "Y", undoes everything the
        /// invoice posted. This covers challan and order clearing, vouchers, references, stock rows
        /// and the balances that depend on them. Any other value, including null (stored as an
        /// empty string), changes only the column. It returns 1 on success and 0 when an exception
        /// is caught.
        /// </summary>
        public int CancelInvoice(long Id, string Flag,bool OrderSRNoClear_Flag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                MySqlCommand cmd = new MySqlCommand("update invoice_master set IM_Cancelled = @Flag where IM_Id=" + Id + "", cn);
                // The flag is the only value passed as a parameter; null is turned into an empty
                // string so the update still runs.
                cmd.Parameters.AddWithValue("@Flag", Flag ?? "");
                cmd.ExecuteNonQuery();
                // The reversal is done only for "Y", so cancelling twice repeats the reversal
                // against rows that may already be gone, and setting the flag back to something
                // else does not restore them.
                if (Flag == "Y")
                {
                    // Challan clearing runs while the invoice rows still exist, before any
                    // voucher, reference or stock row is removed.
                    UpdateChallanClear("", Id, "Delete");

                    //-------------Challan Decreament Against Order-------------
                    if (OrderSRNoClear_Flag == true)
                    {
                        // OrderSRNoClear_Flag selects which of the two order-clearing helpers
                        // undoes the order quantities. Both get 0 and the invoice id with the
                        // "Delete" mode.
                        UpdateOrder_SrNo_Clear_Dress_Transaction(0, Id, "Delete");
                    }
                    else
                    {
                        UpdateOrderClear_Dress_Transaction(0, Id, "Delete");
                    }
                    //----------------------------------------------------------

                    cn = objCmp.ConnectForReader(0);
                    
                    // Account ids are read first because the voucher rows that hold them are
                    // deleted next. Without them the later balance recalculation would not know
                    // which accounts to refresh.
                    string strCommandText = "select *  from vouchers where V_Id=" + Id + " and V_EntryType in ('I')";
                    MySqlCommand dcmd = new MySqlCommand(strCommandText, cn);
                    // Starts with room for ten accounts and doubles whenever it fills, so every
                    // voucher row is kept.
                    string[] acid = new string[10];
                    MySqlDataReader DR = dcmd.ExecuteReader();
                    int j = 0;
                    while (DR.Read())
                    {
                        // An account that appears on several voucher rows is stored once per row
                        // and is therefore recalculated once per row.
                        Int64 IDS = Convert.ToInt64(DR["V_AccId"].ToString());
                        // For example, on the eleventh row j equals 10, so acid grows to 20 before
                        // the id is stored at index 10.
                        if (j == acid.Length) Array.Resize(ref acid, acid.Length * 2);
                        acid[j] = IDS.ToString();
                        j = j + 1;
                    }

                     cn = objCmp.ConnectForReader(0);
                     // A fresh connection is taken here because the reader opened on the previous
                     // one is never closed.
                     MySqlCommand cmd5 = new MySqlCommand("delete from vouchers where V_Id=" + Id + " and V_EntryType='I'", cn);
                     cmd5.ExecuteNonQuery();

                // Both the invoice ('I') and TCS references recorded under this id are removed.
                MySqlCommand cmd6 = new MySqlCommand("delete from reference where R_Id=" + Id + " and R_Type='I'", cn);
                cmd6.ExecuteNonQuery();
                MySqlCommand cmd7 = new MySqlCommand("delete from reference where R_Id=" + Id + " and R_Type='TCS'", cn);
                cmd7.ExecuteNonQuery();
                

                
                // The company INI setting decides whether stock rows are reversed; a missing key
                // reads as "T", so stock is handled by default.
                string StockSaveFlag = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "StockSaveFlag", "T");
                if (StockSaveFlag.ToString() == "T")
                {
                    cn = objCmp.ConnectForReader(0);
                    // Grouping by S_ItemId gives one row per distinct item, so each item's stock
                    // is recalculated once even if it appears on several stock rows.
                    string strSql3 = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = 'I'  group by S_ItemId  ";
                    MySqlDataAdapter adp3 = new MySqlDataAdapter(strSql3, cn);
                    DataTable dt3 = new DataTable();
                    adp3.Fill(dt3);

                    cn = objCmp.ConnectForReader(0);
                    // The stock rows are deleted after the item list has been read and before any
                    // recalculation, so each recalculated closing stock leaves out this invoice.
                    MySqlCommand cmd3 = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType='I'", cn);
                    cmd3.ExecuteNonQuery();

                    for (int m = 0; m < dt3.Rows.Count; m++)
                    {
                        Int64 idl = long.Parse(dt3.Rows[m]["S_ItemId"].ToString());
                        // Each distinct item is passed to the stock recalculation helper together
                        // with the shared company, global and data-layer objects.
                        ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock_Transaction(idl, objCmp, oGlobal, ObjAmiDL);
                    }
                }

                    // acid is filled from index 0 without gaps, so the first null marks the end of
                    // the collected ids. For example, three voucher rows fill indexes 0 to 2, the
                    // loop recalculates three accounts, and it stops at index 3.
                    for (int i = 0; i < acid.Length; i++)
                    {
                        if (acid[i] != null)
                        {
                            Int64 id=long.Parse(acid[i].ToString());
                            ABM6_Account.UpdateOP.UpdateopeningClosing_Transaction(id, objCmp, oGlobal, ObjAmiDL);
                        }
                        else
                        {
                            // Reaching a null slot means every collected account has been
                            // recalculated; the loop ends without checking the remaining empty
                            // slots.
                            break;
                        }
                    }

                    
                }


                // 1 is returned for both the plain flag update and the full reversal.
                return 1;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  "
                                  + MethodBase.GetCurrentMethod().Name
                                  + "()  :   " +
                                  err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);

                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }

        }

        /// <summary>
        /// Removes the invoice and everything posted from it in this order: challan and order
        /// clearing, header, lines, vouchers, both reference types, and stock rows when the INI
        /// setting allows it. Stock items and accounts are recalculated afterwards. It returns 0
        /// both on success and when an exception is caught, so only the message box and log show a
        /// failure.
        /// </summary>
        public int DeleteInvoice(long Id,bool OrderSRNoClear_Flag)
        {
            try
            {
                // Clearing runs before the header and lines are deleted and does not depend on a
                // connection opened in this method.
                UpdateChallanClear("", Id, "Delete");

                //-------------Challan Decreament Against Order-------------
                if (OrderSRNoClear_Flag == true)
                {
                    // The flag chooses between the serial-number-based and the plain
                    // order-clearing helper, as in CancelInvoice.
                    UpdateOrder_SrNo_Clear_Dress_Transaction(0, Id, "Delete");
                }
                else
                {
                    UpdateOrderClear_Dress_Transaction(0, Id, "Delete");
                }
                //----------------------------------------------------------
                    
                    
                    cn = objCmp.ConnectForReader(0);
                    // The header and the lines are each deleted on a newly requested connection.
                    MySqlCommand cmd1 = new MySqlCommand("delete from invoice_master  where IM_Id=" + Id + "", cn);
                    cmd1.ExecuteNonQuery();

                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand cmd2 = new MySqlCommand("delete from invoice_transaction where IT_Id=" + Id + "", cn);
                    cmd2.ExecuteNonQuery();


                    cn = objCmp.ConnectForReader(0);
                    // The voucher account ids are collected before the vouchers are deleted so
                    // those accounts can be recalculated once the rows are gone.
                    string strCommandText2 = "select *  from vouchers where V_Id=" + Id + " and V_EntryType in ('I')";
                    MySqlCommand dcmd = new MySqlCommand(strCommandText2, cn);
                    // Starts with room for ten accounts and doubles whenever it fills, so every
                    // voucher row is kept.
                    string[] acid = new string[10];
                    MySqlDataReader DR1 = dcmd.ExecuteReader();
                    int j = 0;
                    while (DR1.Read())
                    {
                        Int64 IDS = Convert.ToInt64(DR1["V_AccId"].ToString());
                        if (j == acid.Length) Array.Resize(ref acid, acid.Length * 2);
                        acid[j] = IDS.ToString();
                        j = j + 1;
                    }

                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand cmd5 = new MySqlCommand("delete from vouchers where V_Id=" + Id + " and V_EntryType='I'", cn);
                    cmd5.ExecuteNonQuery();

                    // This reference delete and the TCS one after it reuse the connection of the
                    // voucher delete.
                    MySqlCommand cmd6 = new MySqlCommand("delete from reference where R_Id=" + Id + " and R_Type='I'", cn);
                    cmd6.ExecuteNonQuery();

                    MySqlCommand cmd7 = new MySqlCommand("delete from reference where R_Id=" + Id + " and R_Type='TCS'", cn);
                    cmd7.ExecuteNonQuery();

                    // The stock reversal is controlled by the same SalesInvoiceNew setting as
                    // CancelInvoice, with "T" as the default when the key is missing.
                    string StockSaveFlag = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "StockSaveFlag", "T");
                    if (StockSaveFlag.ToString() == "T")
                    {
                        cn = objCmp.ConnectForReader(0);
                        // Distinct items are read before the stock rows go, because the item ids
                        // would not be found afterwards.
                        string strSql3 = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = 'I'  group by S_ItemId  ";
                        MySqlDataAdapter adp3 = new MySqlDataAdapter(strSql3, cn);
                        DataTable dt3 = new DataTable();
                        adp3.Fill(dt3);

                        cn = objCmp.ConnectForReader(0);
                        MySqlCommand cmd3 = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType='I'", cn);
                        cmd3.ExecuteNonQuery();

                        for (int m = 0; m < dt3.Rows.Count; m++)
                        {
                            Int64 idl = long.Parse(dt3.Rows[m]["S_ItemId"].ToString());
                            ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock_Transaction(idl, objCmp, oGlobal, ObjAmiDL);
                        }
                    }

                    // The account loop stops at the first unused slot in acid, so each
                    // recalculation matches one voucher row that was read.
                    for (int i = 0; i < acid.Length; i++)
                    {
                        if (acid[i] != null)
                        {
                            Int64 id = long.Parse(acid[i].ToString());
                            ABM6_Account.UpdateOP.UpdateopeningClosing_Transaction(id, objCmp, oGlobal, ObjAmiDL);
                        }
                        else
                        {
                            break;
                        }
                    }
            
                // Success and failure both return 0.
                return 0;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  "
                                  + MethodBase.GetCurrentMethod().Name
                                  + "()  :   " +
                                  err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);

                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }


        /// <summary>
        /// Deletes an invoice's header, lines, vouchers, 'I' references and stock rows in the
        /// database named by DBName, then recalculates the affected accounts there. It does not
        /// clear challans or orders, does not delete TCS references, does not check the stock INI
        /// setting and does not recalculate item stock. OrderSRNoClear_Flag is accepted but does
        /// not affect what runs. It returns 0 on success and on a caught exception.
        /// </summary>
        public int DeleteInvoice_Another(long Id, bool OrderSRNoClear_Flag, string DBName)
        {
            try
            {
                // Every statement asks for a new connection to DBName instead of the company
                // connection used by the other methods.
                cn = objCmp.ConnectForNewConnection(DBName);
                MySqlCommand cmd1 = new MySqlCommand("delete from invoice_master  where IM_Id=" + Id + "", cn);
                cmd1.ExecuteNonQuery();

                cn = objCmp.ConnectForNewConnection(DBName);
                MySqlCommand cmd2 = new MySqlCommand("delete from invoice_transaction where IT_Id=" + Id + "", cn);
                cmd2.ExecuteNonQuery();


                cn = objCmp.ConnectForNewConnection(DBName);
                // Voucher account ids are read before the vouchers are deleted so they can be
                // recalculated afterwards; acid starts with room for ten and doubles whenever it
                // fills.
                string strCommandText2 = "select *  from vouchers where V_Id=" + Id + " and V_EntryType in ('I')";
                MySqlCommand dcmd = new MySqlCommand(strCommandText2, cn);
                string[] acid = new string[10];
                MySqlDataReader DR1 = dcmd.ExecuteReader();
                int j = 0;
                while (DR1.Read())
                {
                    Int64 IDS = Convert.ToInt64(DR1["V_AccId"].ToString());
                    if (j == acid.Length) Array.Resize(ref acid, acid.Length * 2);
                    acid[j] = IDS.ToString();
                    j = j + 1;
                }

                cn = objCmp.ConnectForNewConnection(DBName);
                MySqlCommand cmd5 = new MySqlCommand("delete from vouchers where V_Id=" + Id + " and V_EntryType='I'", cn);
                cmd5.ExecuteNonQuery();

                cn = objCmp.ConnectForNewConnection(DBName);
                MySqlCommand cmd6 = new MySqlCommand("delete from reference where R_Id=" + Id + " and R_Type='I'", cn);
                cmd6.ExecuteNonQuery();

                cn = objCmp.ConnectForNewConnection(DBName);
                // The stock rows are removed on every call, with no item list read first, so no
                // per-item stock recalculation follows.
                MySqlCommand cmd3 = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType='I'", cn);
                cmd3.ExecuteNonQuery();
                for (int i = 0; i < acid.Length; i++)
                {
                    if (acid[i] != null)
                    {
                        Int64 id = long.Parse(acid[i].ToString());
                        // Accounts are recalculated with the overload that takes DBName, so
                        // balances are refreshed in the same database the rows were deleted from.
                        ABM6_Account.UpdateOP.UpdateopeningClosing(id, objCmp, oGlobal, DBName, ObjAmiDL);
                    }
                    else
                    {
                        break;
                    }
                }

                // The result is 0 whether or not every delete ran.
                return 0;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  "
                                  + MethodBase.GetCurrentMethod().Name
                                  + "()  :   " +
                                  err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);

                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

    }
}
