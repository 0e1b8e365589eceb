/*
 * Loads one challan with the given id from a MySQL database into a Challan object. A single joined
 * query brings back the challan master row, the names of its customer, agent, haste and sales
 * accounts, the customer's city and the total pieces across its transaction lines. Each column is
 * copied onto the matching property, and nullable columns are skipped when empty. The reader is
 * then closed and the line items are loaded by Read_Transaction_Data_Invoice_VALRALIN. On any
 * exception the error is shown in a message box, written to the log, and null is returned.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using LorraTor;
using MySql.Data.MySqlClient;
using ABM6_Challan.Defination;
using ABM6_Voucher;
using Weldano;

namespace ABM6_Challan.DataLayer
{
    public partial class ChallanDL
    {
        #region Challan Details
        /// <summary>
        /// Returns a Challan filled from the master row whose IM_Id equals Id, with its transaction
        /// lines added by the follow-up call. If the query matches no row, the result is a fresh
        /// Challan with no master fields set, though the transaction call still runs on it. Callers
        /// must handle a null result, which means an exception was caught and already reported.
        /// </summary>
        public Challan Read_Challan_VALRALIN(long Id)
        {
           
            // Declared outside the try so the catch block can close a reader that is still open.
            MySqlDataReader Dt = null;
            try
            {
                // Opens the connection through objCmp and stores it in the shared cn field, which
                // the command below uses.
                cn = objCmp.ConnectForReader(0);
                // Created before the query runs, so the method returns an object even when no row
                // matches.
                Challan objChallan = new Challan();
                string strSql = "";
                // The aliases CustName, AgentName, HasteName, City and SalesName are read by these
                // exact names further down, so renaming one here means changing the matching
                // reader lookup too.
                strSql = "select  IM.*,tb.*, C.AM_AccName CustName ,A.AM_AccName AgentName , H.AM_AccName HasteName , AD.AD_City City,F.AM_AccName SalesName  ";
                strSql = strSql + "  from challan_master IM, account_master C, account_master A, account_master H ,  account_detail AD ,account_master F, ";
                // Derived table with one row per challan id, holding the sum of IT_Pcs over its
                // transaction lines. For example, lines with 10, 5 and 2 pieces give InvQty 17.
                strSql = strSql + " (select sum(IT_Pcs) InvQty,IT_Id from challan_transaction group by IT_Id) tb ";
                // All joins are inner joins. A row comes back only when the customer, agent, haste
                // and sales accounts exist, the customer has an account_detail row, and the
                // challan has at least one transaction line. If any of these is missing, the loop
                // below does not run.
                strSql = strSql + " where  IM.IM_CustId = C.AM_AccId and  IM.IM_CustId = AD.AD_AccId and  IM.IM_AgentId = A.AM_AccId and F.AM_AccId =  IM.IM_SalesAccId and tb.It_Id =  IM.IM_Id";
                // Id is a long, so only its digits are added to the SQL text.
                strSql = strSql + "  and  IM.IM_HasteId = H.AM_AccId   and  IM.IM_Id=" + Id;
                MySqlCommand cmdP = new MySqlCommand(strSql, cn);
                Dt = cmdP.ExecuteReader();
                // Normally at most one row is expected. If the customer has several account_detail
                // rows, several rows come back and each one overwrites the properties, so the last
                // row wins.
                while (Dt.Read())
                {
                    // Each value is turned into text with ToString and then parsed. Unguarded
                    // numeric columns like this one must never be NULL: a NULL gives an empty
                    // string, Convert throws FormatException, and the whole read ends in the catch
                    // and returns null.
                    objChallan.Id__IM_Id = Convert.ToInt64(Dt["IM_Id"].ToString());
                    objChallan.MacId__IM_MacId = Convert.ToInt32(Dt["IM_MacId"].ToString());
                    objChallan.RecordId__IM_RecId = Convert.ToInt32(Dt["IM_RecId"].ToString());
                    objChallan.UserId__IM_UserId = Convert.ToInt32(Dt["IM_UserId"].ToString());
                    objChallan.Type__IM_Type = Dt["IM_Type"].ToString();
                    // A NULL column is returned as DBNull, whose ToString is empty, so the
                    // empty-string test is what leaves OrderId at its default. The same pattern
                    // guards the other optional columns below.
                    if (!(Dt["IM_OrderId"].ToString() == "" || Dt["IM_OrderId"] == null))
                    {
                        objChallan.OrderId__IM_OrderId = Convert.ToInt64(Dt["IM_OrderId"].ToString());
                    }
                    if (!(Dt["IM_TaxTypeId"] == null || Dt["IM_TaxTypeId"].ToString() == ""))
                    {
                        objChallan.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(Dt["IM_TaxTypeId"].ToString());
                    }
                    if (!(Dt["IM_InvoiceTypeId"] == null || Dt["IM_InvoiceTypeId"].ToString() == ""))
                    {
                        objChallan.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(Dt["IM_InvoiceTypeId"].ToString());
                    }
                    objChallan.Prefix__IM_Prefix = Dt["IM_Prefix"].ToString();
                    objChallan.Suffix__IM_Suffix = Dt["IM_Suffix"].ToString();
                    // InvNo has no guard, so a NULL or non-numeric invoice number makes the whole
                    // read fail.
                    objChallan.InvNo__IM_InvNo = Convert.ToInt32(Dt["IM_InvNo"].ToString());
                    if (!(Dt["IM_Date"] == null || Dt["IM_Date"].ToString() == ""))
                    {
                        // The date is parsed back from its text form, so it goes through the
                        // current culture's date format both when it is written out and when it is
                        // parsed.
                        objChallan.Date__IM_Date = Convert.ToDateTime(Dt["IM_Date"].ToString());
                    }
                    objChallan.InvoiceNumber__IM_InvoiceNo = Dt["IM_InvoiceNo"].ToString();
                    if (!(Dt["IM_EntryDate"] == null || Dt["IM_EntryDate"].ToString() == ""))
                    {
                        objChallan.EntryDate__IM_EntryDate = Convert.ToDateTime(Dt["IM_EntryDate"].ToString());
                    }
                    objChallan.OrderNo__IM_OrderNo = Dt["IM_OrderNo"].ToString();
                    if (!(Dt["IM_OrderDate"] == null || Dt["IM_OrderDate"].ToString() == ""))
                    {
                        objChallan.OrderDate__IM_OrderDate = Convert.ToDateTime(Dt["IM_OrderDate"].ToString());
                    }
                    objChallan.ChallanNo__IM_ChallanNo = Dt["IM_ChallanNo"].ToString();
                    if (!(Dt["IM_ChallanDate"] == null || Dt["IM_ChallanDate"].ToString() == ""))
                    {
                        objChallan.ChallanDate__IM_ChallanDate = Convert.ToDateTime(Dt["IM_ChallanDate"].ToString());
                    }
                    objChallan.LRNo__IM_LRNo = Dt["IM_LRNo"].ToString();
                    if (!(Dt["IM_LRDate"] == null || Dt["IM_LRDate"].ToString() == ""))
                    {
                        objChallan.LRDate__IM_LRDate = Convert.ToDateTime(Dt["IM_LRDate"].ToString());
                    }
                    objChallan.CustRefNo__IM_CustRefNo = Dt["IM_CustRefNo"].ToString();
                    objChallan.OtherRef__IM_OtherRef = Dt["IM_OtherRef"].ToString();
                    objChallan.BaleNo__IM_BaleNo = Dt["IM_BaleNo"].ToString();
                    // NoOfBale has no guard, so a NULL here also sends the read to the catch
                    // block.
                    objChallan.NoOFBale__IM_NoOfBale = Convert.ToInt32(Dt["IM_NoOfBale"].ToString());
                    objChallan.CashCredit__IM_CashCredit = Dt["IM_CashCredit"].ToString();
                    objChallan.PartyId__IM_CPartyId = Convert.ToInt32(Dt["IM_CPartyId"].ToString());
                    objChallan.CustomerId__IM_CustId = Convert.ToInt32(Dt["IM_CustId"].ToString());
                    objChallan.CustName = Dt["CustName"].ToString();
                    // The party name comes from a separate GetAgentName call using the party id
                    // set on the line above, not from the joined query.
                    objChallan.PartyNameCustomer = GetAgentName(objChallan.PartyId__IM_CPartyId);
                    objChallan.City = Dt["City"].ToString();
                    objChallan.CustomerAdd__IM_CustAdd = Dt["IM_CustAdd"].ToString();
                    objChallan.PartyId__IM_CPartyId = Convert.ToInt32(Dt["IM_CPartyId"].ToString());
                    objChallan.SuppId__IM_SuppId = Convert.ToInt32(Dt["IM_SuppId"].ToString());
                    objChallan.SalesAccId__IM_SalesAccId = Convert.ToInt32(Dt["IM_SalesAccId"].ToString());
                    if (!(Dt["IM_Tax1AccId"] == null || Dt["IM_Tax1AccId"].ToString() == ""))
                    {
                        objChallan.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(Dt["IM_Tax1AccId"].ToString());
                    }
                    if (!(Dt["IM_Tax2AccId"] == null || Dt["IM_Tax2AccId"].ToString() == ""))
                    {
                        objChallan.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(Dt["IM_Tax2AccId"].ToString());
                    }
                    objChallan.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(Dt["IM_SalesDrAccId"].ToString());
                    objChallan.AgentId__IM_AgentId = Convert.ToInt32(Dt["IM_AgentId"].ToString());
                    objChallan.AgentName = Dt["AgentName"].ToString();
                    objChallan.SalesAccName = Dt["SalesName"].ToString();
                    objChallan.SubAgentId__IM_SubAgentId = Convert.ToInt32(Dt["IM_SubAgentId"].ToString());
                    objChallan.HasteId__IM_HasteId = Convert.ToInt32(Dt["IM_HasteId"].ToString());
                    objChallan.HasteName = Dt["HasteName"].ToString();
                    objChallan.TransportName__IM_Transport = Dt["IM_Transport"].ToString();
                    objChallan.From__IM_From = Dt["IM_From"].ToString();
                    objChallan.To__IM_To = Dt["IM_To"].ToString();
                    objChallan.DeliveryAt__IM_DeliveryAt = Dt["IM_DeliveryAt"].ToString();
                    objChallan.Freight__IM_Freight = Dt["IM_Freight"].ToString();
                    objChallan.Weight__IM_Weight = Dt["IM_Weight"].ToString();
                    objChallan.Courier__IM_Courier = Dt["IM_Courier"].ToString();
                    objChallan.Insurance__IM_Insurance = Dt["IM_Insurance"].ToString();
                    objChallan.Rno__IM_RNo = Dt["IM_Rno"].ToString();
                    objChallan.Remarks1__IM_Remarks1 = Dt["IM_Remarks1"].ToString();
                    objChallan.Remarks2__IM_Remarks2 = Dt["IM_Remarks2"].ToString();
                    objChallan.Remarks3__IM_Remarks3 = Dt["IM_Remarks3"].ToString();
                    objChallan.Note1__IM_Note1 = Dt["IM_Note1"].ToString();
                    objChallan.Note2__IM_Note2 = Dt["IM_Note2"].ToString();
                    objChallan.Note3__IM_Note3 = Dt["IM_Note3"].ToString();
                    // Amount columns are parsed into doubles. Percentage columns, such as the one
                    // on the next lines, are kept as text exactly as stored.
                    objChallan.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(Dt["IM_TotalAmt01"].ToString());
                    objChallan.Charges01Desc__IM_Charges01Desc = Dt["IM_Charges01Desc"].ToString();
                    objChallan.Charges01Perc__IM_Charges01Perc = Dt["IM_Charges01Perc"].ToString();
                    objChallan.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(Dt["IM_Charges01Amt"].ToString());
                    objChallan.Charges02Desc__IM_Charges02Desc = Dt["IM_Charges02Desc"].ToString();
                    objChallan.Charges02Perc__IM_Charges02Perc = Dt["IM_Charges02Perc"].ToString();
                    objChallan.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(Dt["IM_Charges02Amt"].ToString());
                    objChallan.Charges03Desc__IM_Charges03Desc = Dt["IM_Charges03Desc"].ToString();
                    objChallan.Charges03Perc__IM_Charges03Perc = Dt["IM_Charges03Perc"].ToString();
                    objChallan.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(Dt["IM_Charges03Amt"].ToString());
                    objChallan.Charges04Desc__IM_Charges04Desc = Dt["IM_Charges04Desc"].ToString();
                    objChallan.Charges04Perc__IM_Charges04Perc = Dt["IM_Charges04Perc"].ToString();
                    objChallan.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(Dt["IM_Charges04Amt"].ToString());
                    objChallan.Charges05Desc__IM_Charges05Desc = Dt["IM_Charges05Desc"].ToString();
                    objChallan.Charges05Perc__IM_Charges05Perc = Dt["IM_Charges05Perc"].ToString();
                    objChallan.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(Dt["IM_Charges05Amt"].ToString());
                    objChallan.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(Dt["IM_TotalAmt02"].ToString());
                    objChallan.Tax01Desc__IM_Tax01Desc = Dt["IM_Tax01Desc"].ToString();
                    objChallan.Tax01Perc__IM_Tax01Perc = Dt["IM_Tax01Perc"].ToString();
                    objChallan.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(Dt["IM_Tax01Amt"].ToString());
                    objChallan.Tax02Desc__IM_Tax02Desc = Dt["IM_Tax02Desc"].ToString();
                    objChallan.Tax02Perc__IM_Tax02Perc = Dt["IM_Tax02Perc"].ToString();
                    objChallan.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(Dt["IM_Tax02Amt"].ToString());
                    objChallan.Tax03Des__IM_Tax03Desc = Dt["IM_Tax03Desc"].ToString();
                    objChallan.Tax03Perc__IM_Tax03Perc = Dt["IM_Tax03Perc"].ToString();
                    objChallan.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(Dt["IM_Tax03Amt"].ToString());
                    objChallan.Tax04Desc__IM_Tax04Desc = Dt["IM_Tax04Desc"].ToString();
                    objChallan.Tax04Perc__IM_Tax04Perc = Dt["IM_Tax04Perc"].ToString();
                    objChallan.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(Dt["IM_Tax04Amt"].ToString());
                    objChallan.Tax05Desc__IM_Tax05Desc = Dt["IM_Tax05Desc"].ToString();
                    objChallan.Tax05Perc__IM_Tax05Perc = Dt["IM_Tax05Perc"].ToString();
                    objChallan.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(Dt["IM_Tax05Amt"].ToString());
                    objChallan.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(Dt["IM_TotalAmt03"].ToString());
                    objChallan.Charges06Desc__IM_Charges06Desc = Dt["IM_Charges06Desc"].ToString();
                    objChallan.Charges06Perc__IM_Charges06Perc = Dt["IM_Charges06Perc"].ToString();
                    objChallan.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(Dt["IM_Charges06Amt"].ToString());
                    objChallan.Charges07Desc__IM_Charges07Desc = Dt["IM_Charges07Desc"].ToString();
                    objChallan.Charges07Perc__IM_Charges07Perc = Dt["IM_Charges07Perc"].ToString();
                    objChallan.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(Dt["IM_Charges07Amt"].ToString());
                    objChallan.Charges08Desc__IM_Charges08Desc = Dt["IM_Charges08Desc"].ToString();
                    objChallan.Charges08Perc__IM_Charges08Perc = Dt["IM_Charges08Perc"].ToString();
                    objChallan.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(Dt["IM_Charges08Amt"].ToString());
                    objChallan.Charges09Desc__IM_Charges09Desc = Dt["IM_Charges09Desc"].ToString();
                    objChallan.Charges09Perc__IM_Charges09Perc = Dt["IM_Charges09Perc"].ToString();
                    objChallan.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(Dt["IM_Charges09Amt"].ToString());
                    objChallan.Charges10Desc__IM_Charges10Desc = Dt["IM_Charges10Desc"].ToString();
                    objChallan.Charges10Perc__IM_Charges10Perc = Dt["IM_Charges10Perc"].ToString();
                    objChallan.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(Dt["IM_Charges10Amt"].ToString());
                    objChallan.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(Dt["IM_TotalAmt04"].ToString());
                    objChallan.tax06Desc__IM_Tax06Desc = Dt["IM_Tax06Desc"].ToString();
                    objChallan.Tax06Perc__IM_Tax06Perc = Dt["IM_Tax06Perc"].ToString();
                    objChallan.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(Dt["IM_Tax06Amt"].ToString());
                    objChallan.tax07Desc__IM_Tax07Desc = Dt["IM_Tax07Desc"].ToString();
                    objChallan.Tax07Perc__IM_Tax07Perc = Dt["IM_Tax07Perc"].ToString();
                    objChallan.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(Dt["IM_Tax07Amt"].ToString());
                    objChallan.tax08Desc__IM_Tax08Desc = Dt["IM_Tax08Desc"].ToString();
                    objChallan.Tax08Perc__IM_Tax08Perc = Dt["IM_Tax08Perc"].ToString();
                    objChallan.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(Dt["IM_Tax08Amt"].ToString());
                    objChallan.tax09Desc__IM_Tax09Desc = Dt["IM_Tax09Desc"].ToString();
                    objChallan.Tax09Perc__IM_Tax09Perc = Dt["IM_Tax09Perc"].ToString();
                    objChallan.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(Dt["IM_Tax09Amt"].ToString());
                    objChallan.tax10Desc__IM_Tax10Desc = Dt["IM_Tax10Desc"].ToString();
                    objChallan.Tax10Perc__IM_Tax10Perc = Dt["IM_Tax10Perc"].ToString();
                    objChallan.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(Dt["IM_Tax10Amt"].ToString());
                    objChallan.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(Dt["IM_TotalAmt05"].ToString());
                    objChallan.Charges11Desc__IM_Charges11Desc = Dt["IM_Charges11Desc"].ToString();
                    objChallan.Charges11Perc__IM_Charges11Perc = Dt["IM_Charges11Perc"].ToString();
                    objChallan.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(Dt["IM_Charges11Amt"].ToString());
                    objChallan.Charges12Desc__IM_Charges12Desc = Dt["IM_Charges12Desc"].ToString();
                    objChallan.Charges12Perc__IM_Charges12Perc = Dt["IM_Charges12Perc"].ToString();
                    objChallan.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(Dt["IM_Charges12Amt"].ToString());
                    objChallan.Charges13Desc__IM_Charges13Desc = Dt["IM_Charges13Desc"].ToString();
                    objChallan.Charges13Perc__IM_Charges13Perc = Dt["IM_Charges13Perc"].ToString();
                    objChallan.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(Dt["IM_Charges13Amt"].ToString());
                    objChallan.Charges14Desc__IM_Charges14Desc = Dt["IM_Charges14Desc"].ToString();
                    objChallan.Charges14Perc__IM_Charges14Perc = Dt["IM_Charges14Perc"].ToString();
                    objChallan.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(Dt["IM_Charges14Amt"].ToString());
                    objChallan.Charges15Desc__IM_Charges15Desc = Dt["IM_Charges15Desc"].ToString();
                    objChallan.Charges15Perc__IM_Charges15Perc = Dt["IM_Charges15Perc"].ToString();
                    objChallan.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(Dt["IM_Charges15Amt"].ToString());
                    objChallan.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(Dt["IM_TotalAmt06"].ToString());
                    // The round-off amount is read as stored and is not recomputed from the totals
                    // here.
                    objChallan.RoundOff__IM_RndOff = Convert.ToDouble(Dt["IM_RndOff"].ToString());
                    objChallan.BillAmt__IM_BillAmt = Convert.ToDouble(Dt["IM_BillAmt"].ToString());
                    // ReceivedAmount is not read by this query, so the difference uses whatever
                    // value the Challan already holds. For example, a bill of 1180 with 200
                    // received gives a pending amount of 980.
                    objChallan.PendingAmount = objChallan.BillAmt__IM_BillAmt - objChallan.ReceivedAmount;
                    objChallan.AddInStock__IM_AddInStock = Dt["IM_AddInStock"].ToString();
                    // VoucherId has no guard, so every challan row is expected to carry a numeric
                    // voucher id, even if it is zero.
                    objChallan.VoucherId__IM_VoucherId = Convert.ToInt64(Dt["IM_VoucherId"].ToString());
                    objChallan.PymtDays__IM_PymtDays = Convert.ToInt32(Dt["IM_PymtDays"].ToString());
                    objChallan.PaymentRemarks__IM_PaymentRemarks = Dt["IM_PaymentRemarks"].ToString();
                    // When the column is empty, the property keeps its default instead of being
                    // set to an empty string.
                    if (!(Dt["IM_ChallanIds"] == null || Dt["IM_ChallanIds"].ToString() == ""))
                    {
                        objChallan.ChallanId__IM_ChallanIds = Dt["IM_ChallanIds"].ToString();
                    }
                    objChallan.Paid__IM_Paid = Dt["IM_Paid"].ToString();
                    objChallan.Cleared__IM_Cleared = Dt["IM_Cleared"].ToString();
                    // An empty discount percentage leaves DiscPer at its default rather than
                    // setting it to zero.
                    if (!(Dt["IM_DiscPer"].ToString() == "" || Dt["IM_DiscPer"] == null))
                    {
                        objChallan.DiscPer__IM_DiscPer = Convert.ToDouble(Dt["IM_DiscPer"].ToString());
                    }
                    objChallan.RcvdChallan__IM_RcvdChallan = Dt["IM_RcvdChallan"].ToString();
                    // With the inner join on tb, a returned row always has a transaction total.
                    // The guard covers the case where every IT_Pcs value in the group is NULL,
                    // which makes the SUM NULL.
                    if (!(Dt["InvQty"] == null || Dt["InvQty"].ToString() == ""))
                    {
                       objChallan.InvQty = Convert.ToDouble(Dt["InvQty"].ToString());
                    }
                }
                // The reader is closed before the transaction lines are loaded, because MySQL
                // Connector/NET allows only one open reader per connection at a time.
                Dt.Close();
                // objChallan is passed by ref so that the transaction loader adds the line items
                // to this same instance before it is returned.
                Read_Transaction_Data_Invoice_VALRALIN(ref objChallan, Id);
                return objChallan;
            }
            catch (Exception exc)
            {
                // The reader may be null if the failure came before ExecuteReader, or it may
                // already be closed if the failure came after the close above.
                if (Dt != null && !Dt.IsClosed)
                {
                    Dt.Close();
                }
                // Produces text such as "Err ~ ChallanDL ~  Read_Challan_VALRALIN()  :   <message>
                // Source : <source>". GetType() reports the runtime type, so a derived class would
                // show its own name.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                // The message box blocks the calling thread until the user dismisses it, and only
                // then is the log entry written.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null tells the caller that the load failed. No partly filled Challan is
                // returned.
                return null;
            }
        }
        #endregion
    }
}
