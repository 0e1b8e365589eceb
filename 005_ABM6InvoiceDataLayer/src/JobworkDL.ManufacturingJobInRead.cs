/*
 * Loads jobwork records from MySQL, writes stock entries for the manufacturing job-in flow and
 * sets their cleared flags. The save method copies the jobwork header and each line item with a
 * positive stock quantity into a stock entry. It then refreshes that item's opening and closing
 * stock. The read method fills a new Jobwork object from one jobwork_master row joined to account,
 * city and item names. The two clearing methods update the stock reference rows and the jobwork
 * header for an Id in one command. Every method stores its connection in the shared cn field from
 * objCmp.ConnectForReader, replacing whatever cn held before.
 */
#region Using directives

using System;
using System.Windows.Forms;
using System.Reflection;
using System.Data.SqlClient;
using MySql.Data;
using MySql.Data.MySqlClient;
using MySql.Data.Types;
using System.Data.SqlTypes;
using ABM6_Account;
using ABM6_Item;
using ABM6_Challan;



#endregion

namespace ABM6_Invoice.DataLayer
{
   public partial class JobworkDL
    {

       /// <summary>
       /// Posts one incoming stock entry per qualifying line item. A single StockMaster instance is
       /// reused on every pass: the header fields are rewritten each time, and only SrNo, ItemId
       /// and Qty change per item. If any step throws, the loop stops at that item, entries already
       /// saved stay saved, and the error is reported. The method still returns normally, so the
       /// caller cannot tell how far it got.
       /// </summary>
       public void Save_JonInToStockMaster_Manufacuring(ref ABM6_Invoice.Defination.Jobwork ObjInvoice,string SaveFlag)
       {
           try
           {
               cn = objCmp.ConnectForReader(0);
               ABM6_Voucher.Defination.StockMaster objStockMaster = new ABM6_Voucher.Defination.StockMaster(objCmp, oGlobal);

               // ObjInv refers to the same Jobwork object the caller passed in, and nothing here
               // assigns a new object to either variable.
               ABM6_Invoice.Defination.Jobwork ObjInv = ObjInvoice;
               
               for (int i = 0; i < ObjInv.InvoiceItemDetail.Count; i++)
               {
                  
                   // Lines with zero or negative stock quantity are skipped entirely. For example,
                   // three lines with quantities 5, 0 and -2 produce exactly one stock entry.
                   if (ObjInv.InvoiceItemDetail[i].StockQty__IT_StockQty > 0)
                   {
                       // The header values are copied again for every item because the shared
                       // StockMaster still holds the previous item's data.
                       objStockMaster.Id__S_Id = ObjInv.Id__IM_Id;
                       objStockMaster.MacId__S_MacId = ObjInv.MacId__IM_MacId;
                       objStockMaster.RecId__S_RecId = ObjInv.RecordId__IM_RecId;
                       objStockMaster.Date__S_Date = ObjInv.Date__IM_Date;
                       objStockMaster.Year__S_Year = ObjInv.Year__IM_Year;
                       objStockMaster.EntryNo__S_EntryNo = "";
                       objStockMaster.Remarks__S_Remarks = ObjInv.Remarks1__IM_Remarks1;
                       objStockMaster.AccId__S_AccId = ObjInv.CustomerId__IM_CustId;
                       // The '+' sign marks the quantity as stock coming in for this job-in entry.
                       objStockMaster.QtySign__S_QtySign = '+';
                       // The invoice number becomes the bill number and the prefix becomes the
                       // voucher type, both as text.
                       objStockMaster.BillNo__S_BillNo = ObjInv.InvoiceNumber__IM_InvoiceNo.ToString();
                       objStockMaster.VoucherType__S_VoucherType = ObjInv.Prefix__IM_Prefix.ToString();
                       // SrNo, ItemId and Qty are turned into text and parsed back. A value whose
                       // text does not parse as int, long or double throws FormatException, which
                       // ends the loop in the catch below.
                       objStockMaster.SrNo__S_SrNo = int.Parse(ObjInv.InvoiceItemDetail[i].SrNo__IT_SrNo.ToString());
                       objStockMaster.ItemId__S_ItemId = long.Parse(ObjInv.InvoiceItemDetail[i].ItemId__IT_ItemId.ToString());
                       objStockMaster.Qty__S_Qty = double.Parse(ObjInv.InvoiceItemDetail[i].StockQty__IT_StockQty.ToString());
                       objStockMaster.Level_S_Level = 1;
                       if (objStockMaster.Qty__S_Qty > 0)
                       {
                           // These are reset on each pass because the same StockMaster object goes
                           // to Save for every item.
                           objStockMaster.SaveFlag = "New";
                           objStockMaster.WhereCondition = "";
                           LorraTor.AmiData OmyAmidata = new LorraTor.AmiData();
                           // The StockMaster is handed to Save through an AmiData variable; the
                           // assignment compiles only because StockMaster is an AmiData.
                           OmyAmidata = objStockMaster;
                           ObjAmiDL.Save(OmyAmidata);
                           // The item's stock totals are refreshed right after its entry is saved,
                           // so they include the new quantity. An item that appears on two lines
                           // is refreshed twice.
                           ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock(objStockMaster.ItemId__S_ItemId, objCmp, oGlobal,ObjAmiDL);

                       }
                   }
               }
           }

           catch
           (Exception ex)
           {

               // The text combines the class name, method name, exception message and source. It
               // is shown in a message box and then written to the exception log.
               LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
               MessageBox.Show(LogMessage);
               oGlobal.objLog.WriteExceptionLog(LogMessage);
           }


       }


       /// <summary>
       /// Returns a Jobwork filled from the jobwork_master row whose IM_Id equals Id, or null if
       /// any exception occurs. If no row matches, an empty Jobwork with default field values is
       /// returned instead of null. Because the joins are inner joins, a missing account,
       /// account_detail or item row also counts as no match.
       /// </summary>
       public ABM6_Invoice.Defination.Jobwork Read_JobworkInNew_Manufacturing(long Id)
       {
           try
           {
               cn = objCmp.ConnectForReader(0);
               string SqlText;
               ABM6_Invoice.Defination.Jobwork Df_Inv = new ABM6_Invoice.Defination.Jobwork();
               // Account A supplies the customer's name as WorkerName, B the supplier name, C the
               // customer's city, and D the sales account name. The items table is matched against
               // IM_AgentId, so ItemName comes from the agent id column.
               SqlText = "" +
                       "   select M.*, A.Am_AccName WorkerName ,B.AM_AccName SuppName, C.AD_City City,D.AM_AccName SalesAcc,I.IM_ItemName ItemName  " +
                       "  from jobwork_master M, account_master A, account_master B,account_detail C,account_master D,items I " +
                       " where  M.IM_CustId=A.AM_AccId  and M.IM_SuppId= B.Am_AccId  and M.IM_CustId = C.AD_AccId   " +
                       " and M.IM_SalesAccId = D.AM_AccID  and M.IM_AgentId = I.IM_ItemId" +
                       " and M.IM_Id  = " + Id +" " + Environment.NewLine;
               MySqlCommand cmd;
               MySqlDataReader dr;
               cmd = new MySqlCommand(SqlText, cn);
               // The reader runs on the shared cn connection, which is why it must be closed
               // before that connection is used again.
               dr = cmd.ExecuteReader();
               try
               {
               // Every row overwrites the same object, so if the joins return several rows, the
               // last row read wins. This happens, for example, when a customer has two
               // account_detail rows.
               while (dr.Read())
               {
                   // Numeric columns go through ToString first, so an SQL NULL becomes an empty
                   // string. Converting that empty string throws FormatException, and the whole
                   // read then returns null.
                   Df_Inv.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                   Df_Inv.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                   Df_Inv.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                   Df_Inv.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                   Df_Inv.Type__IM_Type = dr["IM_Type"].ToString();

                   Df_Inv.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();

                   Df_Inv.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                   Df_Inv.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());

                   // The reader returns DBNull rather than null for SQL NULL, so the empty-string
                   // test is what skips a missing date. The date property is then left at its
                   // default.
                   if (dr["IM_Date"] != null && (dr["IM_Date"].ToString() != ""))
                   {
                       Df_Inv.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                   }

                   Df_Inv.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                   if (dr["IM_EntryDate"] != null && (dr["IM_EntryDate"].ToString() != ""))
                   {
                       Df_Inv.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                   }

                   Df_Inv.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                   Df_Inv.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                     Df_Inv.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }

                   Df_Inv.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
            if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
            {
                Df_Inv.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
            }

            Df_Inv.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
            Df_Inv.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
            Df_Inv.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
            // int.Parse behaves like the Convert calls here: an empty or non-numeric value throws
            // and the read returns null.
            Df_Inv.NoOFBale__IM_NoOfBale = int.Parse(dr["IM_NoOfBale"].ToString());
                   Df_Inv.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
            Df_Inv.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
            Df_Inv.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();

            Df_Inv.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());
            // The customer's display name comes from the WorkerName alias, that is, account A
            // joined on IM_CustId.
            Df_Inv.CustName = dr["WorkerName"].ToString();



            // AgentId and AgentName are filled from IM_AgentId and the item name joined on it.
            Df_Inv.AgentId__IM_AgentId = int.Parse(dr["IM_AgentId"].ToString());
            Df_Inv.AgentName = dr["ItemName"].ToString();

            Df_Inv.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
            Df_Inv.SalesAccName = dr["SalesAcc"].ToString();
            Df_Inv.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
            Df_Inv.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());

            Df_Inv.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
            Df_Inv.SuppName = dr["SuppName"].ToString();

            Df_Inv.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
            Df_Inv.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
            Df_Inv.TransportName__IM_Transport = dr["IM_Transport"].ToString();
            Df_Inv.From__IM_From = dr["IM_From"].ToString();
            Df_Inv.To__IM_To = dr["IM_To"].ToString();
            Df_Inv.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
            Df_Inv.Freight__IM_Freight = dr["IM_Freight"].ToString();
            Df_Inv.Weight__IM_Weight = dr["IM_Weight"].ToString();
            Df_Inv.Courier__IM_Courier = dr["IM_Courier"].ToString();
            Df_Inv.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
            Df_Inv.Rno__IM_RNo = dr["IM_Rno"].ToString();
            Df_Inv.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
            Df_Inv.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
            Df_Inv.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
            Df_Inv.Note1__IM_Note1 = dr["IM_Note1"].ToString();
            Df_Inv.Note2__IM_Note2 = dr["IM_Note2"].ToString();
            Df_Inv.Note3__IM_Note3 = dr["IM_Note3"].ToString();
            // Amounts are parsed from text with the current culture, so the stored value must be
            // in a form that culture accepts.
            Df_Inv.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
            Df_Inv.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
            // Percentage columns are kept as text without parsing, so a NULL percentage becomes an
            // empty string instead of an error.
            Df_Inv.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
            Df_Inv.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
            Df_Inv.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
            Df_Inv.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
            Df_Inv.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
            Df_Inv.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
            Df_Inv.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
            Df_Inv.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
            Df_Inv.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
            Df_Inv.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
            Df_Inv.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
            Df_Inv.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
            Df_Inv.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
            Df_Inv.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
            // The columns come in groups of charges and taxes, each group followed by a TotalAmt
            // column. All values are copied as stored, and nothing is recomputed from them here.
            Df_Inv.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
            Df_Inv.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
            Df_Inv.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
            Df_Inv.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
            Df_Inv.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
            Df_Inv.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
            Df_Inv.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
            Df_Inv.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
            Df_Inv.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
            Df_Inv.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
            Df_Inv.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
            Df_Inv.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
            Df_Inv.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
            Df_Inv.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
            Df_Inv.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
            Df_Inv.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
            Df_Inv.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
            Df_Inv.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
            Df_Inv.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
            Df_Inv.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
            Df_Inv.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
            Df_Inv.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
            Df_Inv.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
            Df_Inv.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
            Df_Inv.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
            Df_Inv.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
            Df_Inv.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
            Df_Inv.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
            Df_Inv.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
            Df_Inv.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
            Df_Inv.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
            Df_Inv.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
            Df_Inv.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
            Df_Inv.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
            Df_Inv.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
            Df_Inv.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
            Df_Inv.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
            Df_Inv.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
            Df_Inv.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
            Df_Inv.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
            Df_Inv.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
            Df_Inv.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
            Df_Inv.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
            Df_Inv.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
            Df_Inv.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
            Df_Inv.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
            Df_Inv.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
            Df_Inv.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
            Df_Inv.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
            Df_Inv.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
            Df_Inv.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
            Df_Inv.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
            Df_Inv.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
            Df_Inv.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
            Df_Inv.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
            Df_Inv.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
            Df_Inv.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
            Df_Inv.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
            Df_Inv.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
            Df_Inv.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
            Df_Inv.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
            Df_Inv.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
            Df_Inv.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
            Df_Inv.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
            Df_Inv.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
            Df_Inv.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
            Df_Inv.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());

            // RefId and VoucherId are read as 64-bit values, matching the long Id used for jobwork
            // rows.
            Df_Inv.RefId__IM_RefId = Convert.ToInt64(dr["IM_RefId"].ToString());

            Df_Inv.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
            Df_Inv.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
            Df_Inv.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
            Df_Inv.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
            // The challan ids are kept as a single string exactly as stored, without being split
            // into separate ids.
            Df_Inv.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
            Df_Inv.Paid__IM_Paid = dr["IM_Paid"].ToString();
            Df_Inv.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();

               }
               }
               finally
               {
               // The reader is closed whether or not reading throws, so the shared connection is
               // left free for later commands.
               dr.Close();
               }
               // By the time this returns, the finally block has already closed the reader.
               return Df_Inv;


           }

           catch (Exception ex)
           {
               // Same reporting as in the save method, but null is returned, so callers must check
               // for it before using the result.
               LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
               MessageBox.Show(LogMessage);
               oGlobal.objLog.WriteExceptionLog(LogMessage);
               return null;
           }

           

       }

       /// <summary>
       /// Sets both the cleared and manual-cleared columns to Flag on the 'JO' stock_reference rows
       /// for Id and on the jobwork_master header. Both updates are sent as one command. No try
       /// block surrounds this code, so any database error reaches the caller, unlike the read and
       /// save methods.
       /// </summary>
       public void ManualClear_Jobout(long Id, string Flag)
       {
           cn = objCmp.ConnectForReader(1);
           string SqlText;
           MySqlCommand cmd;
           // Id goes into the statement text as a number, while Flag is bound once as @Flag and
           // used by all four assignments.
           SqlText = " update stock_reference Set SR_Clear=@Flag, SR_ManualClear = @Flag  where SR_Id ="+Id + "  and SR_Type='JO'; " +
           "  update jobwork_master Set IM_Cleared=@Flag, IM_ManualCLeared = @Flag  where IM_Id =" + Id + "  ";
    
           cmd = new MySqlCommand(SqlText, cn);
           cmd.Parameters.AddWithValue("@Flag", Flag);
           cmd.ExecuteNonQuery();

       }

       /// <summary>
       /// Works the same way as ManualClear_Jobout, except that the stock_reference rows are chosen
       /// by type 'JI'. The jobwork_master update is identical. Exceptions likewise propagate to
       /// the caller.
       /// </summary>
       public void ManualClear_JobIn(long Id, string Flag)
       {
           cn = objCmp.ConnectForReader(1);
           string SqlText;
           MySqlCommand cmd;
           SqlText = " update stock_reference Set SR_Clear=@Flag, SR_ManualClear = @Flag  where SR_Id =" + Id + "  and SR_Type='JI'; " +
           "  update jobwork_master Set IM_Cleared=@Flag, IM_ManualCLeared = @Flag  where IM_Id =" + Id + "  ";
 
           cmd = new MySqlCommand(SqlText, cn);
           // One @Flag parameter serves both statements, so the stock reference rows and the
           // header always get the same value.
           cmd.Parameters.AddWithValue("@Flag", Flag);
           cmd.ExecuteNonQuery();

       }




    }
}
