/*
 * Turns a purchase invoice's item lines into stock reference records, writes per-item tax,
 * purchase-rate and MRP values back to the items table, and looks up an account's name or city.
 * Save_InvoiceToStockRefernce builds one Stockreference per invoice item from header and line
 * fields and hands each to ObjAmiDL.Save as a new record. The three Update_Item methods and the
 * two lookups run one parameterised MySQL statement per item or lookup on a connection from
 * objCmp, kept in the shared cn field. Every method catches its own exceptions, shows the message
 * in a MessageBox, writes it to the exception log and does not rethrow, so callers learn of a
 * failure only through the null string the lookups return.
 */
using ABM6_Challan.Defination;
using ABM6_Invoice.Defination;
using ABM6_Item;
using LorraTor;
using ABM6_Voucher.Defination;
using ABM6_Voucher;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using ABM6_Reference;
using Weldano;


namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        public void Save_InvoiceToStockRefernce(ref BaseInvoice ObjInvoice, string SaveFlag)
        {
            try
            {
                // The invoice must really be a Purchase; any other BaseInvoice throws here, lands
                // in the catch block, and no stock rows are saved.
                Defination.Purchase ObjPurchase = (Defination.Purchase)ObjInvoice;

                for (int i = 0; i < ObjPurchase.InvoiceItemDetail.Count; i++)
                {
                    Stockreference objStockReference = new Stockreference();
                    // Header values are repeated on every row, so all stock references from one
                    // invoice share its ids, date, year, type, account and customer reference
                    // number (stored as InvNo).
                    objStockReference.Id__SR_Id = ObjPurchase.Id__IM_Id;
                    objStockReference.MacId__SR_MacId = ObjPurchase.MacId__IM_MacId;
                    objStockReference.RecId__SR_RecId = ObjPurchase.RecordId__IM_RecId;
                    objStockReference.UserId__SR_UserId = ObjPurchase.UserId__IM_UserId;
                    objStockReference.Date__SR_Date = ObjPurchase.Date__IM_Date;
                    objStockReference.Year__SR_Year = ObjPurchase.Year__IM_Year;
                    objStockReference.Type__SR_Type = ObjPurchase.Type__IM_Type;
                    objStockReference.AccId__SR_AccId = (long)ObjPurchase.CustomerId__IM_CustId;
                    objStockReference.InvNo__SR_InvNo = ObjPurchase.CustRefNo__IM_CustRefNo.ToString();
                    // SrNo and ItemId are parsed from their text form, so a value that is not a
                    // whole number throws and ends the loop, leaving rows already saved in place.
                    objStockReference.SrNo__SR_SRNo = int.Parse(ObjPurchase.InvoiceItemDetail[i].SrNo__IT_SrNo.ToString());
                    objStockReference.UnitId__SR_UnitId = ObjPurchase.InvoiceItemDetail[i].UnitId__IT_UnitId;
                    objStockReference.ItemId__SR_ItemId = long.Parse(ObjPurchase.InvoiceItemDetail[i].ItemId__IT_ItemId.ToString());
                    // Rate type "P" counts pieces, anything else counts metres: with Pcs 10 and
                    // Mtrs 25.5, type "P" gives Qty 10, while any other type gives Qty 25.5.
                    if (ObjPurchase.InvoiceItemDetail[i].RateType__IT_RateType == "P")
                    {
                        objStockReference.Qty__SR_Qty = double.Parse(ObjPurchase.InvoiceItemDetail[i].Pcs__IT_Pcs.ToString());

                    }
                    else
                    {
                        objStockReference.Qty__SR_Qty = double.Parse(ObjPurchase.InvoiceItemDetail[i].Mtrs__IT_Mtrs.ToString());
                    }
                    // Mtrs always mirrors Qty, so for a "P" line it holds the piece count, not the
                    // line's metres.
                    objStockReference.Mtrs__SR_Mtrs = objStockReference.Qty__SR_Qty;
                    objStockReference.Rate__SR_Rate = double.Parse(ObjPurchase.InvoiceItemDetail[i].Rate__IT_Rate.ToString());
                    // A null colour, size or colour-id list leaves that field as the new
                    // Stockreference has it; Remarks below takes Desc3 with no null check.
                    if (ObjPurchase.InvoiceItemDetail[i].Color__IT_Color != null)
                    {
                        objStockReference.Color__SR_Color = ObjPurchase.InvoiceItemDetail[i].Color__IT_Color.ToString();
                    }
                    if (ObjPurchase.InvoiceItemDetail[i].Size__IT_Size != null)
                    {
                        objStockReference.Size__SR_Size = ObjPurchase.InvoiceItemDetail[i].Size__IT_Size.ToString();
                    }
                    if (ObjPurchase.InvoiceItemDetail[i].ColorIds__IT_ColorIds != null)
                    {
                        objStockReference.ColorIds__SR_ColorIds = ObjPurchase.InvoiceItemDetail[i].ColorIds__IT_ColorIds;
                    }
                    objStockReference.Remarks__SR_Remarks = ObjPurchase.InvoiceItemDetail[i].Desc3__IT_Desc3;
                    objStockReference.RefId__SR_RefId = 0;
                    objStockReference.RefType__SR_RefType = "Z";
                    objStockReference.Clear__SR_Clear = "F";
                    // Clear stays "F" unless the line carries a non-null, non-empty Cleard value,
                    // which is copied as text.
                    if (ObjPurchase.InvoiceItemDetail[i].Cleard != null && ObjPurchase.InvoiceItemDetail[i].Cleard.ToString() != "")
                    {
                        objStockReference.Clear__SR_Clear = ObjPurchase.InvoiceItemDetail[i].Cleard.ToString();
                    }
                    objStockReference.ManualClear__SR_ManualClear = "F";
                    // The purchase's RefId replaces the 0 set above; only a positive RefId
                    // switches RefType from "Z" to "P", so 0 or a negative value keeps "Z".
                    objStockReference.RefId__SR_RefId = ObjPurchase.RefId__IM_RefId;
                    if (objStockReference.RefId__SR_RefId > 0)
                    {
                        objStockReference.RefType__SR_RefType = "P";
                    }


                    // Each record goes to the save layer flagged as new with an empty
                    // WhereCondition.
                    objStockReference.SaveFlag = "New";
                    objStockReference.WhereCondition = "";

                    AmiData objAmiData = new AmiData();
                    objAmiData = objStockReference;
                    // Rows are saved one call at a time with no transaction spanning the loop, so
                    // a failure on one item keeps the earlier rows and skips the later ones.
                    ObjAmiDL.Save(objAmiData);
                }
            }
            catch (Exception ex)
            {
                // The message names the class and method for the log; the exception is swallowed,
                // so the caller continues as if the save succeeded.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Update_Item_VatTax(ref List<ABM6_Item.Item> ObjItem)
        {
            try
            {
                for (int Row = 0; Row < ObjItem.Count; Row++)
                {
                    // A connection is fetched from objCmp for every row and stored in the shared
                    // cn field before the statement is built on it.
                    cn = objCmp.ConnectForReader();
                    // Writes both VAT and additional tax for the item matched by IM_ItemId; an id
                    // with no matching row changes nothing and raises no error.
                    MySqlCommand cmd = new MySqlCommand("UPdate items Set IM_Vat =@Vat, IM_AddTax = @AddTax where IM_ItemId=@ItemId ", cn);
                    // Each list element is cast to baseItem; an element of another type throws and
                    // stops the remaining updates, while earlier rows stay updated.
                    cmd.Parameters.AddWithValue("@Vat", ((ABM6_Item.baseItem)ObjItem[Row]).Vat__IM_Vat);
                    cmd.Parameters.AddWithValue("@AddTax", ((ABM6_Item.baseItem)ObjItem[Row]).AddTax__IM_AddTax);
                    cmd.Parameters.AddWithValue("@ItemId", ((ABM6_Item.baseItem)ObjItem[Row]).Id__IM_ItemId);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Update_Item_Rate(ref List<ABM6_Item.Item> ObjItem)
        {
            try
            {
                for (int Row = 0; Row < ObjItem.Count; Row++)
                {
                    cn = objCmp.ConnectForReader();
                    // Only IM_PRate1 is written, taken from each item's PurchaseRate1 value; an
                    // empty list runs no statements.
                    MySqlCommand cmd = new MySqlCommand("UPdate items Set IM_PRate1=@PRate1 where IM_ItemId=@ItemId", cn);
                    cmd.Parameters.AddWithValue("@PRate1", ((ABM6_Item.baseItem)ObjItem[Row]).PurchaseRate1__IM_PRate1);
                    cmd.Parameters.AddWithValue("@ItemId", ((ABM6_Item.baseItem)ObjItem[Row]).Id__IM_ItemId);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Update_Item_MRPRate(ref List<ABM6_Item.Item> ObjItem)
        {
            try
            {
                for (int Row = 0; Row < ObjItem.Count; Row++)
                {
                    cn = objCmp.ConnectForReader();
                    // The MRP value is stored in the IM_Remark1 column of items, so code reading
                    // MRP back must read that column.
                    MySqlCommand cmd = new MySqlCommand("UPdate items Set IM_Remark1  =@MRP where IM_ItemId=@ItemId", cn);
                    cmd.Parameters.AddWithValue("@MRP", ((ABM6_Item.baseItem)ObjItem[Row]).MRP);
                    cmd.Parameters.AddWithValue("@ItemId", ((ABM6_Item.baseItem)ObjItem[Row]).Id__IM_ItemId);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }




        /// <summary>
        /// Returns the account's AM_AccName from account_master, an empty string when no row
        /// matches, or null when the query fails.
        /// </summary>
        public string GetAgentName(long ID)
        {
            try
            {
                cn = objCmp.ConnectForReader(1);
                MySqlCommand cmd = new MySqlCommand("select AM_AccName from account_master where AM_AccId=@AccId", cn);
                cmd.Parameters.AddWithValue("@AccId", ID);
                MySqlDataReader reader = cmd.ExecuteReader();
                var mesg = "";
                // Only the first matching row is read; any further rows are ignored.
                if (reader.HasRows == true)
                {
                    reader.Read();
                    mesg = reader["AM_AccName"].ToString();
                }
                // The reader is closed before returning so the shared connection can run the next
                // command.
                reader.Close();
                return mesg;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null signals a failed query, distinct from the empty string returned for an
                // unknown account.
                return null;
            }
        }

        public string GetCity(long ID)
        {
            try
            {
                cn = objCmp.ConnectForReader();

                // Reads AD_City from account_detail for the account, returning an empty string
                // when no detail row exists and the first city when several do.
                MySqlCommand cmd = new MySqlCommand("select AD_City from  account_detail where AD_AccId=@AccId", cn);
                cmd.Parameters.AddWithValue("@AccId", ID);
                MySqlDataReader reader = cmd.ExecuteReader();
                var City = "";
                if (reader.HasRows == true)
                {
                    reader.Read();
                    City = reader["AD_City"].ToString();
                }
                reader.Close();
                return City;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // As in GetAgentName, null here means the lookup threw rather than that the city
                // is blank.
                return null;
            }
        }
    }
}
