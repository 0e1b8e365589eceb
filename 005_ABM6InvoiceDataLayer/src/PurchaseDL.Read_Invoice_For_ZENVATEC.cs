/*
 * Loads one purchase invoice from a MySQL database into a Purchase object, given its id. A single
 * query reads the purchase_master header row, joined to account names for the customer, sales
 * account, haste, agent and transport, plus the customer's city. Two aggregate subqueries add the
 * total pieces from purchase_transaction and the summed PYMT and PR amounts from reference. Each
 * column is then copied from the reader into the object. The method uses the class-level cn,
 * objCmp, LogMessage and oGlobal members. On any exception it shows a message box, writes a log
 * entry and returns null.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using ABM6_Invoice.Defination;
using LorraTor;
using MySql.Data.MySqlClient;
namespace ABM6_Invoice.DataLayer 
{
    public partial class PurchaseDL
    {
       

        /// <summary>
        /// Returns null when anything inside the try block throws. When the query finds no row, it
        /// returns a freshly constructed Purchase with default property values, so callers must
        /// tell those two outcomes apart.
        /// </summary>
        public Purchase Read_Invoice_For_ZENVATEC(Int64 Id )
        {
            try 
            {
               // This assigns the class-level cn field rather than a local, so the command below
               // runs on whatever connection ConnectForReader returns. The meaning of the argument
               // 3 is decided inside that method, not here.
               cn = objCmp.ConnectForReader(3);

               // The object is created before the query runs, so when no row comes back the loop
               // never executes and this untouched instance is what gets returned.
               Purchase obj = new Purchase();
               // The comma-separated tables with WHERE conditions behave as inner joins. The
               // header row comes back only if the customer, sales account, haste, agent and
               // transport ids each match an account_master row, and the customer id matches an
               // account_detail row. If account_detail holds several rows for that customer, the
               // header repeats once per row.
               string Qry = "";
               //FROM PUCHASE MASTER AND PURCHSE DETAIL
               Qry = " "+
               "   select * from   "+
               "   (select  IM.*,  "+
               "   AM.AM_AccName CustName, AM2.AM_AccName SalesAccName, AD.AD_City City,H.AM_AccName HasteName  "+
               "   ,AG.AM_AccName AgentName ,T.AM_AccName TransportName   "+
               "   from purchase_master IM  "+
               "   ,account_master AM , account_master AM2 ,account_detail AD ,account_master H,account_master AG,account_master T  "+
               "   where  IM.IM_CustId = AD.AD_AccId AND  IM.IM_HasteId = H.AM_AccId and  "+
               "   IM.IM_CustId = AM.AM_AccId  AND  IM.IM_AgentId = AG.AM_AccId AND  "+
               "   IM.IM_TransportId = T.AM_AccId  and  IM.IM_SalesAccId = AM2.AM_AccId   "+
               "   and IM.IM_Id = @Id) CM LEFT JOIN   "+
               "   (select  sum(IT_PCs) TotalQty,IT_Id from purchase_transaction   "+
               "   where IT_Id = @Id ) CT ON CM.IM_Id = CT.IT_Id " +
               " " +
               " left join (select Sum(R_Amt) RcvdAmt,R_RefId from reference where R_reFiD = @Id AND R_Type in ('PYMT','PR') " +
               "   ) B " +
               " on CM.IM_ID = B.R_REfId "; 

               // The two LEFT JOINed subqueries are aggregates keyed on the same id. For example,
               // transaction rows with IT_PCs 10 and 15 give TotalQty 25. Reference rows of type
               // PYMT 1000, PR 250 and some other type 500 give RcvdAmt 1250, because only PYMT
               // and PR are summed. With no matching rows, SUM yields NULL.
               MySqlCommand Qcmd = new MySqlCommand(Qry, cn);
               // The single @Id parameter fills all three places the query names it. As a result,
               // the header, the piece total and the received total are all filtered by the same
               // Id.
               Qcmd.Parameters.AddWithValue("@Id", Id);
               MySqlDataReader oReader = Qcmd.ExecuteReader();
               // Each returned row overwrites the same object, so when the header repeats, the
               // values of the last row read are the ones kept.
               while (oReader.Read())
               {
                   // Every value is turned into text and then converted. A SQL NULL arrives as
                   // DBNull.Value, whose ToString is an empty string, and converting an empty
                   // string to a number throws FormatException. The catch block then turns that
                   // into a null return, so any column read without a guard has to hold a value.
                   obj.Id__IM_Id = Convert.ToInt64(oReader["IM_Id"].ToString());
                   obj.MacId__IM_MacId = Convert.ToInt32(oReader["IM_MacId"].ToString());
                   obj.RecordId__IM_RecId = Convert.ToInt32(oReader["IM_RecId"].ToString());
                   obj.UserId__IM_UserId = Convert.ToInt32(oReader["IM_UserId"].ToString());
                   obj.Type__IM_Type = oReader["IM_Type"].ToString();
                   obj.Prefix__IM_Prefix = oReader["IM_Prefix"].ToString();
                   obj.Suffix__IM_Suffix = oReader["IM_Suffix"].ToString();
                   obj.InvNo__IM_InvNo = Convert.ToInt32(oReader["IM_InvNo"].ToString());
                   // The reader's indexer returns DBNull.Value, not null, for a SQL NULL. The
                   // empty-string test is therefore what actually skips a missing date and leaves
                   // the property at its default.
                   if (oReader["IM_Date"] != null && oReader["IM_Date"].ToString() != "")
                   {
                       // The date is formatted to text and parsed back, and both steps use the
                       // current culture. The round trip therefore depends on formatting and
                       // parsing running under the same culture settings.
                       obj.Date__IM_Date = Convert.ToDateTime(oReader["IM_Date"].ToString());
                   }
                   // Plain text columns need no guard, because a NULL here simply becomes an empty
                   // string rather than null.
                   obj.InvoiceNumber__IM_InvoiceNo = oReader["IM_InvoiceNo"].ToString();
                   if (oReader["IM_EntryDate"] != null && oReader["IM_EntryDate"].ToString() != "")
                   {
                       obj.EntryDate__IM_EntryDate = Convert.ToDateTime(oReader["IM_EntryDate"].ToString());
                   }
                   obj.OrderNo__IM_OrderNo = oReader["IM_OrderNo"].ToString();
                   if (oReader["IM_OrderDate"] != null && oReader["IM_OrderDate"].ToString() != "")
                   {
                       obj.OrderDate__IM_OrderDate = Convert.ToDateTime(oReader["IM_OrderDate"].ToString());
                   }
                   obj.ChallanNo__IM_ChallanNo = oReader["IM_ChallanNo"].ToString();
                   if (oReader["IM_ChallanDate"] != null && oReader["IM_ChallanDate"].ToString() != "")
                   {
                       obj.ChallanDate__IM_ChallanDate = Convert.ToDateTime(oReader["IM_ChallanDate"].ToString());
                   }
                   obj.LRNo__IM_LRNo = oReader["IM_LRNo"].ToString();
                   if (oReader["IM_LRDate"] != null && oReader["IM_LRDate"].ToString() != "")
                   {
                       obj.LRDate__IM_LRDate = Convert.ToDateTime(oReader["IM_LRDate"].ToString());
                   }
                   obj.CustRefNo__IM_CustRefNo = oReader["IM_CustRefNo"].ToString();
                   obj.OtherRef__IM_OtherRef = oReader["IM_OtherRef"].ToString();
                   obj.BaleNo__IM_BaleNo = oReader["IM_BaleNo"].ToString();
                   obj.NoOFBale__IM_NoOfBale = Convert.ToInt32(oReader["IM_NoOfBale"].ToString());
                   obj.CashCredit__IM_CashCredit = oReader["IM_CashCredit"].ToString();
                   obj.PartyId__IM_CPartyId = Convert.ToInt32(oReader["IM_CPartyId"].ToString());
                   obj.CustomerId__IM_CustId = Convert.ToInt32(oReader["IM_CustId"].ToString());
                   // CustName is not a purchase_master column. It is the AM_AccName from the
                   // account_master row matched on IM_CustId in the query.
                   obj.CustName = oReader["CustName"].ToString();
                   // long.Parse on the text behaves like the Convert calls around it: an empty
                   // string from a NULL column throws FormatException.
                   obj.OrderId__IM_OrderId = long.Parse(oReader["IM_OrderId"].ToString());
                   obj.CustomerAdd__IM_CustAdd = oReader["IM_CustAdd"].ToString();
                   obj.SuppPartyId__IM_SPartyId = Convert.ToInt32(oReader["IM_SPartyId"].ToString());
                   obj.SuppId__IM_SuppId = Convert.ToInt32(oReader["IM_SuppId"].ToString());
                   obj.SalesAccName = oReader["SalesAccName"].ToString();
                   obj.SalesAccId__IM_SalesAccId = Convert.ToInt32(oReader["IM_SalesAccId"].ToString());
                   // The tax type, invoice type and three tax account ids are guarded the same way
                   // as the dates. Each one keeps its default when its column is NULL instead of
                   // failing the whole read.
                   if (oReader["IM_TaxTypeId"] != null && oReader["IM_TaxTypeId"].ToString() != "")
                   {
                       obj.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(oReader["IM_TaxTypeId"].ToString());
                   }
                   if (oReader["IM_InvoiceTypeId"] != null && oReader["IM_InvoiceTypeId"].ToString() != "")
                   {
                       obj.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(oReader["IM_InvoiceTypeId"].ToString());
                   }
                   if (oReader["IM_Tax1AccId"] != null && oReader["IM_Tax1AccId"].ToString() != "")
                   {
                       obj.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(oReader["IM_Tax1AccId"].ToString());
                   }
                   if (oReader["IM_Tax2AccId"] != null && oReader["IM_Tax2AccId"].ToString() != "")
                   {
                       obj.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(oReader["IM_Tax2AccId"].ToString());
                   }
                   if (oReader["IM_Tax3AccId"] != null && oReader["IM_Tax3AccId"].ToString() != "")
                   {
                       obj.Tax3AccId__IM_Tax3AccId = Convert.ToInt32(oReader["IM_Tax3AccId"].ToString());
                   }
                   obj.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(oReader["IM_SalesDrAccId"].ToString());
                   obj.AgentId__IM_AgentId = Convert.ToInt32(oReader["IM_AgentId"].ToString());
                   obj.AgentName = oReader["AgentName"].ToString();
                   obj.TransportId__IM_TransportId = Convert.ToInt32(oReader["IM_TransportId"].ToString());
                   obj.TransportName = oReader["TransportName"].ToString();
                   // City comes from account_detail, which is joined on the customer id, so it is
                   // the customer's city rather than a value stored on the invoice.
                   obj.City = oReader["City"].ToString();
                   obj.SubAgentId__IM_SubAgentId = Convert.ToInt32(oReader["IM_SubAgentId"].ToString());
                   obj.HasteId__IM_HasteId = Convert.ToInt32(oReader["IM_HasteId"].ToString());
                   obj.HasteName = oReader["HasteName"].ToString();
                   // IM_Transport is free text stored on the invoice itself. It is separate from
                   // TransportName above, which is looked up in account_master through
                   // IM_TransportId.
                   obj.TransportName__IM_Transport = oReader["IM_Transport"].ToString();
                   obj.From__IM_From = oReader["IM_From"].ToString();
                   obj.To__IM_To = oReader["IM_To"].ToString();
                   obj.DeliveryAt__IM_DeliveryAt = oReader["IM_DeliveryAt"].ToString();
                   obj.Freight__IM_Freight = oReader["IM_Freight"].ToString();
                   obj.Weight__IM_Weight = oReader["IM_Weight"].ToString();
                   obj.Courier__IM_Courier = oReader["IM_Courier"].ToString();
                   obj.Insurance__IM_Insurance = oReader["IM_Insurance"].ToString();
                   obj.Rno__IM_RNo = oReader["IM_Rno"].ToString();
                   obj.Remarks1__IM_Remarks1 = oReader["IM_Remarks1"].ToString();
                   obj.Remarks2__IM_Remarks2 = oReader["IM_Remarks2"].ToString();
                   obj.Remarks3__IM_Remarks3 = oReader["IM_Remarks3"].ToString();
                   obj.Note1__IM_Note1 = oReader["IM_Note1"].ToString();
                   obj.Note2__IM_Note2 = oReader["IM_Note2"].ToString();
                   obj.Note3__IM_Note3 = oReader["IM_Note3"].ToString();
                   // Across the charge and tax blocks, Desc and Perc columns are kept as text
                   // while Amt and TotalAmt columns are parsed as doubles. The totals are taken as
                   // stored, not recomputed from the individual amounts here.
                   obj.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(oReader["IM_TotalAmt01"].ToString());
                   obj.Charges01Desc__IM_Charges01Desc = oReader["IM_Charges01Desc"].ToString();
                   obj.Charges01Perc__IM_Charges01Perc = oReader["IM_Charges01Perc"].ToString();
                   obj.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(oReader["IM_Charges01Amt"].ToString());
                   obj.Charges02Desc__IM_Charges02Desc = oReader["IM_Charges02Desc"].ToString();
                   obj.Charges02Perc__IM_Charges02Perc = oReader["IM_Charges02Perc"].ToString();
                   obj.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(oReader["IM_Charges02Amt"].ToString());
                   obj.Charges03Desc__IM_Charges03Desc = oReader["IM_Charges03Desc"].ToString();
                   obj.Charges03Perc__IM_Charges03Perc = oReader["IM_Charges03Perc"].ToString();
                   obj.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(oReader["IM_Charges03Amt"].ToString());
                   obj.Charges04Desc__IM_Charges04Desc = oReader["IM_Charges04Desc"].ToString();
                   obj.Charges04Perc__IM_Charges04Perc = oReader["IM_Charges04Perc"].ToString();
                   obj.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(oReader["IM_Charges04Amt"].ToString());
                   obj.Charges05Desc__IM_Charges05Desc = oReader["IM_Charges05Desc"].ToString();
                   obj.Charges05Perc__IM_Charges05Perc = oReader["IM_Charges05Perc"].ToString();
                   obj.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(oReader["IM_Charges05Amt"].ToString());
                   obj.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(oReader["IM_TotalAmt02"].ToString());
                   obj.Tax01Desc__IM_Tax01Desc = oReader["IM_Tax01Desc"].ToString();
                   obj.Tax01Perc__IM_Tax01Perc = oReader["IM_Tax01Perc"].ToString();
                   obj.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(oReader["IM_Tax01Amt"].ToString());
                   obj.Tax02Desc__IM_Tax02Desc = oReader["IM_Tax02Desc"].ToString();
                   obj.Tax02Perc__IM_Tax02Perc = oReader["IM_Tax02Perc"].ToString();
                   obj.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(oReader["IM_Tax02Amt"].ToString());
                   obj.Tax03Des__IM_Tax03Desc = oReader["IM_Tax03Desc"].ToString();
                   obj.Tax03Perc__IM_Tax03Perc = oReader["IM_Tax03Perc"].ToString();
                   obj.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(oReader["IM_Tax03Amt"].ToString());
                   obj.Tax04Desc__IM_Tax04Desc = oReader["IM_Tax04Desc"].ToString();
                   obj.Tax04Perc__IM_Tax04Perc = oReader["IM_Tax04Perc"].ToString();
                   obj.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(oReader["IM_Tax04Amt"].ToString());
                   obj.Tax05Desc__IM_Tax05Desc = oReader["IM_Tax05Desc"].ToString();
                   obj.Tax05Perc__IM_Tax05Perc = oReader["IM_Tax05Perc"].ToString();
                   obj.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(oReader["IM_Tax05Amt"].ToString());
                   obj.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(oReader["IM_TotalAmt03"].ToString());
                   obj.Charges06Desc__IM_Charges06Desc = oReader["IM_Charges06Desc"].ToString();
                   obj.Charges06Perc__IM_Charges06Perc = oReader["IM_Charges06Perc"].ToString();
                   obj.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(oReader["IM_Charges06Amt"].ToString());
                   obj.Charges07Desc__IM_Charges07Desc = oReader["IM_Charges07Desc"].ToString();
                   obj.Charges07Perc__IM_Charges07Perc = oReader["IM_Charges07Perc"].ToString();
                   obj.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(oReader["IM_Charges07Amt"].ToString());
                   obj.Charges08Desc__IM_Charges08Desc = oReader["IM_Charges08Desc"].ToString();
                   obj.Charges08Perc__IM_Charges08Perc = oReader["IM_Charges08Perc"].ToString();
                   obj.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(oReader["IM_Charges08Amt"].ToString());
                   obj.Charges09Desc__IM_Charges09Desc = oReader["IM_Charges09Desc"].ToString();
                   obj.Charges09Perc__IM_Charges09Perc = oReader["IM_Charges09Perc"].ToString();
                   obj.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(oReader["IM_Charges09Amt"].ToString());
                   obj.Charges10Desc__IM_Charges10Desc = oReader["IM_Charges10Desc"].ToString();
                   obj.Charges10Perc__IM_Charges10Perc = oReader["IM_Charges10Perc"].ToString();
                   obj.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(oReader["IM_Charges10Amt"].ToString());
                   obj.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(oReader["IM_TotalAmt04"].ToString());
                   obj.tax06Desc__IM_Tax06Desc = oReader["IM_Tax06Desc"].ToString();
                   obj.Tax06Perc__IM_Tax06Perc = oReader["IM_Tax06Perc"].ToString();
                   obj.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(oReader["IM_Tax06Amt"].ToString());
                   obj.tax07Desc__IM_Tax07Desc = oReader["IM_Tax07Desc"].ToString();
                   obj.Tax07Perc__IM_Tax07Perc = oReader["IM_Tax07Perc"].ToString();
                   obj.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(oReader["IM_Tax07Amt"].ToString());
                   obj.tax08Desc__IM_Tax08Desc = oReader["IM_Tax08Desc"].ToString();
                   obj.Tax08Perc__IM_Tax08Perc = oReader["IM_Tax08Perc"].ToString();
                   obj.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(oReader["IM_Tax08Amt"].ToString());
                   obj.tax09Desc__IM_Tax09Desc = oReader["IM_Tax09Desc"].ToString();
                   obj.Tax09Perc__IM_Tax09Perc = oReader["IM_Tax09Perc"].ToString();
                   obj.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(oReader["IM_Tax09Amt"].ToString());
                   obj.tax10Desc__IM_Tax10Desc = oReader["IM_Tax10Desc"].ToString();
                   obj.Tax10Perc__IM_Tax10Perc = oReader["IM_Tax10Perc"].ToString();
                   obj.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(oReader["IM_Tax10Amt"].ToString());
                   obj.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(oReader["IM_TotalAmt05"].ToString());
                   obj.Charges11Desc__IM_Charges11Desc = oReader["IM_Charges11Desc"].ToString();
                   obj.Charges11Perc__IM_Charges11Perc = oReader["IM_Charges11Perc"].ToString();
                   obj.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(oReader["IM_Charges11Amt"].ToString());
                   obj.Charges12Desc__IM_Charges12Desc = oReader["IM_Charges12Desc"].ToString();
                   obj.Charges12Perc__IM_Charges12Perc = oReader["IM_Charges12Perc"].ToString();
                   obj.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(oReader["IM_Charges12Amt"].ToString());
                   obj.Charges13Desc__IM_Charges13Desc = oReader["IM_Charges13Desc"].ToString();
                   obj.Charges13Perc__IM_Charges13Perc = oReader["IM_Charges13Perc"].ToString();
                   obj.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(oReader["IM_Charges13Amt"].ToString());
                   obj.Charges14Desc__IM_Charges14Desc = oReader["IM_Charges14Desc"].ToString();
                   obj.Charges14Perc__IM_Charges14Perc = oReader["IM_Charges14Perc"].ToString();
                   obj.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(oReader["IM_Charges14Amt"].ToString());
                   obj.Charges15Desc__IM_Charges15Desc = oReader["IM_Charges15Desc"].ToString();
                   obj.Charges15Perc__IM_Charges15Perc = oReader["IM_Charges15Perc"].ToString();
                   obj.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(oReader["IM_Charges15Amt"].ToString());
                   obj.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(oReader["IM_TotalAmt06"].ToString());
                   // Round-off, bill amount and net amount are read as stored in purchase_master.
                   // Like the other unguarded numeric columns, each one must be non-NULL for the
                   // read to succeed.
                   obj.RoundOff__IM_RndOff = Convert.ToDouble(oReader["IM_RndOff"].ToString());
                   obj.BillAmt__IM_BillAmt = Convert.ToDouble(oReader["IM_BillAmt"].ToString());
                   obj.NetAmt__IM_NetAmt = Convert.ToDouble(oReader["IM_NetAmt"].ToString());
                   // TotalQty comes from the purchase_transaction subquery, not from
                   // purchase_master. It is the sum of IT_PCs over the transaction rows for this
                   // id.
                   obj.TotalQuntityBill = Convert.ToDouble(oReader["TotalQty"].ToString());
                   obj.AddInStock__IM_AddInStock = oReader["IM_AddInStock"].ToString();
                   obj.VoucherId__IM_VoucherId = Convert.ToInt64(oReader["IM_VoucherId"].ToString());
                   obj.PymtDays__IM_PymtDays = Convert.ToInt32(oReader["IM_PymtDays"].ToString());
                   obj.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(oReader["IM_NetPymtDays"].ToString());
                   obj.DiscPer__IM_DiscPer = Convert.ToDouble(oReader["IM_DiscPer"].ToString());
                   obj.PaymentRemarks__IM_PaymentRemarks = oReader["IM_PaymentRemarks"].ToString();
                   // The challan ids column is kept as a single string and is not split or parsed
                   // here.
                   obj.ChallanId__IM_ChallanIds = oReader["IM_ChallanIds"].ToString();
                   obj.Paid__IM_Paid = oReader["IM_Paid"].ToString();
                   obj.Cleared__IM_Cleared = oReader["IM_Cleared"].ToString();
                   // When the invoice has no PYMT or PR reference rows, the SUM in subquery B is
                   // NULL. This guard then leaves ReceivedAmount at its default instead of
                   // failing.
                   if (oReader["RcvdAmt"] != null && oReader["RcvdAmt"].ToString() != "")
                   {
                       obj.ReceivedAmount = double.Parse(oReader["RcvdAmt"].ToString());
                   }
               }
               // The reader is closed only on this success path, after every conversion has
               // worked. That releases cn for any later command, since a MySQL connection allows
               // one open reader at a time.
               oReader.Close();

               // The object returned here holds either the values of the last row read or, if no
               // row matched, its defaults.
               return obj;
            }
            catch (Exception exc)
            {
                // The message gives the class name and the method name, followed by the exception
                // message and source, so each logged line shows where it came from. For example:
                // "Err ~ PurchaseDL ~  Read_Invoice_For_ZENVATEC()  :   ...".
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" +
                "  :   " + exc.Message + " Source : " + exc.Source;
                // MessageBox.Show is modal and blocks until the user dismisses it, so the log
                // entry on the next line is written only after the dialog closes.
                MessageBox.Show(LogMessage);
                // The same text that was shown to the user goes to the exception log through the
                // shared oGlobal.objLog instance.
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // A partly filled obj is discarded on failure, so callers never receive half-read
                // invoice data, only null.
                return null;
          }
        }
    }
}
