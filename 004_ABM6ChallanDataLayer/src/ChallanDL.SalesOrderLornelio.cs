/*
 * Reads one challan header from MySQL together with its linked account names and total piece
 * count, works out the next flag number for an order's transaction rows, and saves a batch of
 * report-invoice records. The two reader methods get their connection from objCmp.ConnectForReader
 * into the shared cn field, bind the id as a parameter, fill their result from a MySqlDataReader
 * and close it. The header read then passes its filled object by reference to
 * Read_Transaction_Data_Invoice_Lornelio, so the lines are added to the same instance. All three
 * methods catch every exception, show it in a message box and write it to the exception log
 * instead of rethrowing. Callers therefore get null, 0 or nothing back on failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Reflection;
using ABM6_Challan.Defination;
using LorraTor;
using System.Data.SqlClient;
using ABM6_Quote.Defination;

namespace ABM6_Challan.DataLayer
{
    public partial class ChallanDL
    {
        /// <summary>
        /// Returns the challan whose IM_Id equals Id, or null if any step throws. If no row
        /// matches, it returns a fresh Challan with default field values, after still running the
        /// transaction read for that id.
        /// </summary>
        public Challan Read_SalesOrder_ForLornelio(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(3);
                // The object is created before the query runs, so a query that returns no rows
                // still yields this default instance rather than null.
                Challan ObjInv = new Challan();
                string query = "";
                

                // The inner comma joins require matches for every account id on the header:
                // customer, sales account, supplier, customer party, haste and agent. The customer
                // must also have an account_detail row. If any one of these is missing, CM is
                // empty and no fields are filled. CT is an aggregate without GROUP BY, so it
                // always gives exactly one row. When the challan has no transaction rows, its
                // IT_Id is NULL, the LEFT JOIN finds no match and TotalQty comes back NULL.
                query = "select * from (select  IM.*,  AM.AM_AccName CustName, AM2.AM_AccName SalesAccName, AM3.AM_AccName SuppName,AM4.AM_AccName PartyNameCustomer, AD.AD_City City,H.AM_AccName HasteName, F.AM_AccName AgentName "
              + "from challan_master IM ,account_master AM , account_master AM2, account_master AM3,account_master AM4,account_master H ,account_detail AD  ,account_master F "            
              + "where  IM.IM_CustId = AD.AD_AccId and  IM.IM_CustId = AM.AM_AccId AND  IM.IM_HasteId = H.AM_AccId  AND  IM.IM_AgentId =F.AM_AccId "
              + "and  IM.IM_SalesAccId = AM2.AM_AccId And  IM.IM_SuppId = AM3.AM_AccId and  IM.IM_CPartyId = AM4.AM_AccId  and IM.IM_Id = @Id) CM "
              + "LEFT JOIN "
              + " (select  sum(IT_PCs) TotalQty,IT_Id from challan_transaction  where IT_Id = @Id) CT "
              + " ON CM.IM_Id = CT.IT_Id ";
                MySqlCommand cmd = new MySqlCommand(query, cn);
                // One parameter binds both @Id uses, in the header filter and in the quantity
                // subquery.
                cmd.Parameters.AddWithValue("@Id", Id);
                MySqlDataReader dr = cmd.ExecuteReader();
                // If the account_detail join gives more than one row for the customer, each row
                // overwrites the same fields, so the last row read wins.
                while (dr.Read())
                {
                    // A NULL column reads as DBNull, whose ToString() is an empty string.
                    // Convert.ToInt64 and the other numeric conversions throw FormatException on
                    // it, so a NULL in any unguarded numeric column sends the method to the catch
                    // block and it returns null.
                    ObjInv.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    ObjInv.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    ObjInv.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    ObjInv.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    ObjInv.Type__IM_Type = dr["IM_Type"].ToString();
                    ObjInv.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    ObjInv.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    ObjInv.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    // The indexer returns DBNull rather than null for a NULL column, so the
                    // empty-string test does the real work here. A NULL date leaves the property
                    // at its Challan default instead of throwing.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        ObjInv.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    ObjInv.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {
                        ObjInv.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    ObjInv.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    if (dr["IM_OrderDate"] != null && dr["IM_OrderDate"].ToString() != "")
                    {
                        ObjInv.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                    }
                    ObjInv.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        ObjInv.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    ObjInv.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        ObjInv.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    ObjInv.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    ObjInv.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    ObjInv.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    ObjInv.NoOFBale__IM_NoOfBale = Convert.ToInt32(dr["IM_NoOfBale"].ToString());
                    ObjInv.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    ObjInv.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    ObjInv.SalesAccName = dr["SalesAccName"].ToString();
                    ObjInv.CustomerId__IM_CustId = Convert.ToInt32(dr["IM_CustId"].ToString());
                    // long.Parse, like Convert, throws on the empty string that a NULL IM_OrderId
                    // produces.
                    ObjInv.OrderId__IM_OrderId = long.Parse(dr["IM_OrderId"].ToString());
                    ObjInv.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    ObjInv.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    ObjInv.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    ObjInv.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    ObjInv.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    ObjInv.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    // When AgentName is NULL, the guard leaves AgentName at whatever value Challan
                    // gives it by default, rather than setting it to an empty string.
                    if (dr["AgentName"] != null && dr["AgentName"].ToString() != "")
                    {
                        ObjInv.AgentName = dr["AgentName"].ToString();
                    }
                  // City has no guard, so a NULL AD_City is stored as an empty string.
                  ObjInv.City = dr["City"].ToString();
                    ObjInv.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    ObjInv.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    if (dr["HasteName"] != null && dr["HasteName"].ToString() != "")
                    {
                        ObjInv.HasteName = dr["HasteName"].ToString();
                    }
                    ObjInv.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    ObjInv.From__IM_From = dr["IM_From"].ToString();
                    ObjInv.To__IM_To = dr["IM_To"].ToString();
                    ObjInv.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    ObjInv.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    ObjInv.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    ObjInv.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    ObjInv.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    ObjInv.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    ObjInv.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    ObjInv.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    ObjInv.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    ObjInv.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    ObjInv.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    ObjInv.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    ObjInv.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    ObjInv.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    ObjInv.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    ObjInv.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    ObjInv.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    ObjInv.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    ObjInv.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    ObjInv.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    ObjInv.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    ObjInv.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    ObjInv.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    ObjInv.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    ObjInv.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    ObjInv.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    ObjInv.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    ObjInv.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    ObjInv.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    ObjInv.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    ObjInv.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    ObjInv.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    ObjInv.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    ObjInv.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    ObjInv.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    ObjInv.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    ObjInv.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    ObjInv.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    ObjInv.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    ObjInv.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    ObjInv.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    ObjInv.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    ObjInv.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    ObjInv.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    ObjInv.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    ObjInv.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    ObjInv.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    ObjInv.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    ObjInv.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    ObjInv.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    ObjInv.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    ObjInv.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    ObjInv.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    ObjInv.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    ObjInv.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    ObjInv.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    ObjInv.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    ObjInv.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    ObjInv.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    ObjInv.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    ObjInv.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                    ObjInv.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    ObjInv.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    ObjInv.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    ObjInv.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    ObjInv.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    ObjInv.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    ObjInv.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    ObjInv.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    ObjInv.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    ObjInv.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    ObjInv.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    ObjInv.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    ObjInv.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    ObjInv.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    ObjInv.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    ObjInv.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    ObjInv.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    ObjInv.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    ObjInv.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    ObjInv.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    ObjInv.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    ObjInv.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    ObjInv.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    ObjInv.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    ObjInv.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    ObjInv.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    ObjInv.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    ObjInv.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    ObjInv.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    ObjInv.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    ObjInv.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    ObjInv.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    ObjInv.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    ObjInv.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    ObjInv.PartyNameCustomer = dr["PartyNameCustomer"].ToString();
                    ObjInv.CustName = dr["CustName"].ToString();
                    ObjInv.SupplierName = dr["SuppName"].ToString();
                    // Example: with transaction rows of 10 and 15 pieces, TotalQty is 25 and is
                    // stored as 25.0. With no transaction rows it is NULL, reads as an empty
                    // string, and TotalQuntityBill keeps its default.
                    if (dr["TotalQty"] != null && dr["TotalQty"].ToString() != "")
                    {
                        ObjInv.TotalQuntityBill = Convert.ToDouble(dr["TotalQty"].ToString());
                    }
                    ObjInv.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    ObjInv.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    ObjInv.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    ObjInv.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(dr["IM_NetPymtDays"].ToString());
                    ObjInv.DiscPer__IM_DiscPer = Convert.ToDouble(dr["IM_DiscPer"].ToString());
                    ObjInv.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    ObjInv.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    ObjInv.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    ObjInv.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                }
                // MySql connections allow only one open reader at a time, so the reader is closed
                // before any further command can run on the connection.
                dr.Close();
                // The transaction rows are loaded into the same object through the ref argument,
                // using the same Id as the header.
                Read_Transaction_Data_Invoice_Lornelio(ref ObjInv, Id);
                return ObjInv;
            }
            catch (Exception ex)
            {
                // The log text joins the class name, this method's name, the exception message and
                // its source. Returning null here means callers must check for null before using
                // the result.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
            finally { }
        }


        /// <summary>
        /// Saves each rpt_invoice in the list one by one through ObjAmiDL.Save. An empty list saves
        /// nothing. A null list throws inside the try block, so it is only shown and logged.
        /// </summary>
        public void SaveTo_rpt_invoiceForIntrestCalc(List<rpt_invoice> lstRptInv)
        {
            try
            {
                AmiData ObjAmiData = new AmiData();
                rpt_invoice Obj = new rpt_invoice();
                for (int i = 0; i < lstRptInv.Count(); i++)
                {
                    
                    
                        // Each item is stamped with this machine's id, overwriting any MacId the
                        // caller set. The change is made on the caller's own list elements.
                        lstRptInv[i].MacId__IM_MacId = oGlobal.MacId;
                    
                    // Every item is flagged "New" before saving, whatever flag it carried on
                    // entry.
                    lstRptInv[i].SaveFlag = "New";
                    Obj = lstRptInv[i];
                    // The item is passed to Save as an AmiData, so rpt_invoice must be assignable
                    // to AmiData.
                    ObjAmiData = lstRptInv[i];
                    // The return value of each Save is kept in a loop-local variable and not
                    // compared to anything, so a non-throwing save is never treated as a failure.
                    int result = ObjAmiDL.Save(ObjAmiData);
                }
            }
            catch (Exception ex)
            {
                // Items before the one that threw have already been saved, and the rest of the
                // list is skipped. The method returns normally, so the caller cannot tell how far
                // it got.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }


        /// <summary>
        /// Returns one more than the highest IT_flag among the transaction rows of order Id. It
        /// returns 1 when the order has no rows, and 0 if anything throws.
        /// </summary>
        public int GetTotalSRFlagForLornelio(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(1);
                // With GROUP BY, an order that has no rows gives no result row at all. Without it,
                // MAX would return a single NULL row.
                string sqlQuery = "select  max(IT_flag) TotalFlag from challan_transaction  WHERE IT_ORDERId = @Id GROUP BY IT_ORDERId ";
                MySqlCommand cmd = new MySqlCommand(sqlQuery, cn);
                cmd.Parameters.AddWithValue("@Id", Id);
                MySqlDataReader dr = cmd.ExecuteReader();
                int FlagId = 0;
                // HasRows separates an order with no transaction rows, where FlagId stays 0, from
                // one that has rows. The GROUP BY limits the result to a single row.
                if (dr.HasRows)
                {
                    dr.Read();
                    // If every IT_flag for the order is NULL, MAX gives NULL and the empty string
                    // makes Convert.ToInt16 throw. A maximum above 32767 also throws, by overflow.
                    // Either way the method returns 0.
                    FlagId = Convert.ToInt16(dr["TotalFlag"].ToString());
                }
                // Example: existing flags 1, 2 and 3 give a maximum of 3, so 4 is returned. No
                // rows gives 0 + 1 = 1.
                FlagId = FlagId + 1;
                dr.Close();
                return FlagId;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // On success the result is at least 1 whenever the stored flags are non-negative,
                // so a 0 here marks a failure rather than a valid next flag.
                return 0;
            }
            finally { }
        }
    }
}
