/*
 * Loads every job-work master row for one order id from MySQL, together with a worker name from
 * the account table and a haste name from the items table. Each result row is copied column by
 * column into a new Jobwork object, and the objects are returned in a list. Any exception is shown
 * in a message box, written to the log, and turned into a null return. The method uses members
 * declared elsewhere in the partial class (cn, objCmp, LogMessage, oGlobal): it assigns cn, writes
 * LogMessage, and reads the other two.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Data.Odbc;
using LorraTor;



namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {


        /// <summary>
        /// Returns an empty list when no row has the given order id, and null when anything throws.
        /// Callers must check for null before using the list, because the list is returned only on
        /// the success path.
        /// </summary>
        public List<ABM6_Invoice.Defination.Jobwork> Read_JobworkNew_BELSAREX(Int64 Id)
        {
            // Declared outside the try so the catch block can still reach and close the reader if
            // the failure happens after it opens.
            MySqlDataReader objRs = null;
            try
            {
                // The connection returned by ConnectForReader is stored in the shared cn field and
                // then used by the command built below.
                cn = objCmp.ConnectForReader(0L);

                List<ABM6_Invoice.Defination.Jobwork> lstOrderBook = new List<ABM6_Invoice.Defination.Jobwork>();
                String Str;
                Str = "";


                // The query wraps jobwork_master in a derived table A filtered on IM_OrderId, then
                // left-joins the names onto it. The left joins keep master rows even when no
                // account or item matches; in that case WorkerName or Haste comes back NULL. For
                // example, Id 42 produces "select * from ( select * from jobwork_master IM where
                // IM_OrderId = 42 ) A left join ...".
                Str = "select * from (";
                Str += "  select * from jobwork_master  IM  ";
                Str +=  "  where  IM_OrderId = " + Id + " ) A ";
                Str += "  left join  (select Am_AccId ,AM_AccName WorkerName from account_master  ) B on A.IM_CustId =  B.AM_AccId ";
                Str += "  left join  (select IM_ItemId ,IM_ItemName Haste from Items  ) C on A.IM_HasteId =  C.IM_ItemId ";
                // Every row already shares the same IM_OrderId, so the effective order of the
                // returned list is ascending IM_Id.
                Str += "  Order By A.IM_OrderId,A.IM_Id ";

                MySqlCommand sqlAS;

                sqlAS = new MySqlCommand(Str, cn);

                // The reader streams rows forward only, so each column must be read inside the
                // loop while its row is current.
                objRs = sqlAS.ExecuteReader();

                // One Jobwork object is built per result row; a row that fails any conversion
                // aborts the whole read, and no partial list is returned.
                while (objRs.Read())
                {
                    ABM6_Invoice.Defination.Jobwork oOrderBook = new ABM6_Invoice.Defination.Jobwork();
                    // Numeric columns go through ToString and then a Convert call. A database NULL
                    // arrives as DBNull, whose ToString is "", and converting "" to a number
                    // throws FormatException. So a NULL in any unguarded numeric column sends
                    // control to the catch, and the call returns null.
                    oOrderBook.Id__IM_Id = Convert.ToInt64(objRs["IM_Id"].ToString());
                    oOrderBook.MacId__IM_MacId = Convert.ToInt32(objRs["IM_MacId"].ToString());
                    oOrderBook.RecordId__IM_RecId = Convert.ToInt32(objRs["IM_RecId"].ToString());
                    oOrderBook.UserId__IM_UserId = Convert.ToInt32(objRs["IM_UserId"].ToString());
                    oOrderBook.Type__IM_Type = objRs["IM_Type"].ToString();
                    oOrderBook.Prefix__IM_Prefix = objRs["IM_Prefix"].ToString();
                    oOrderBook.Suffix__IM_Suffix = objRs["IM_Suffix"].ToString();
                    oOrderBook.InvNo__IM_InvNo = Convert.ToInt32(objRs["IM_InvNo"].ToString());
                    oOrderBook.Year__IM_Year = objRs["IM_Year"].ToString();
                    // The indexer returns DBNull rather than null for a NULL column, so the
                    // empty-string test is the part that actually skips it. A skipped date leaves
                    // the property at whatever the Jobwork constructor set. Convert.ToDateTime
                    // parses the text using the current culture.
                    if (!(objRs["IM_Date"] == null || objRs["IM_Date"].ToString() == ""))
                    {
                        oOrderBook.Date__IM_Date = Convert.ToDateTime(objRs["IM_Date"].ToString());
                    }
                    oOrderBook.InvoiceNumber__IM_InvoiceNo = objRs["IM_InvoiceNo"].ToString();
                    if (!(objRs["IM_EntryDate"] == null || objRs["IM_EntryDate"].ToString() == ""))
                    {
                        oOrderBook.EntryDate__IM_EntryDate = Convert.ToDateTime(objRs["IM_EntryDate"].ToString());
                    }

                    oOrderBook.OrderNo__IM_OrderNo = objRs["IM_OrderNo"].ToString();
                    oOrderBook.ChallanNo__IM_ChallanNo = objRs["IM_ChallanNo"].ToString();
                    if (!(objRs["IM_ChallanDate"] == null || objRs["IM_ChallanDate"].ToString() == ""))
                    {
                        oOrderBook.ChallanDate__IM_ChallanDate = Convert.ToDateTime(objRs["IM_ChallanDate"].ToString());
                    }
                    oOrderBook.LRNo__IM_LRNo = objRs["IM_LRNo"].ToString();
                    if (!(objRs["IM_LRDate"] == null || objRs["IM_LRDate"].ToString() == ""))
                    {
                        oOrderBook.LRDate__IM_LRDate = Convert.ToDateTime(objRs["IM_LRDate"].ToString());
                    }
                    oOrderBook.CustRefNo__IM_CustRefNo = objRs["IM_CustRefNo"].ToString();
                    oOrderBook.OtherRef__IM_OtherRef = objRs["IM_OtherRef"].ToString();
                    oOrderBook.BaleNo__IM_BaleNo = objRs["IM_BaleNo"].ToString();
                    // int.Parse behaves like the Convert calls here: it accepts digit text and
                    // throws on the empty string a NULL produces.
                    oOrderBook.NoOFBale__IM_NoOfBale = int.Parse(objRs["IM_NoOfBale"].ToString());
                    oOrderBook.CashCredit__IM_CashCredit = objRs["IM_CashCredit"].ToString();
                    oOrderBook.PartyId__IM_CPartyId = Convert.ToInt32(objRs["IM_CPartyId"].ToString());
                    oOrderBook.CustomerAdd__IM_CustAdd = objRs["IM_CustAdd"].ToString();
                    oOrderBook.CustomerId__IM_CustId = int.Parse(objRs["IM_CustId"].ToString());
                    // WorkerName is the alias given to AM_AccName in join B, matched through
                    // IM_CustId. It becomes "" when no account row matches.
                    oOrderBook.CustName = objRs["WorkerName"].ToString();
                    oOrderBook.SuppPartyId__IM_SPartyId = Convert.ToInt32(objRs["IM_SPartyId"].ToString());
                    oOrderBook.SalesAccId__IM_SalesAccId = Convert.ToInt32(objRs["IM_SalesAccId"].ToString());
                    oOrderBook.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(objRs["IM_SalesDrAccId"].ToString());
                    oOrderBook.SuppId__IM_SuppId = Convert.ToInt32(objRs["IM_SuppId"].ToString());
                    oOrderBook.Paid__IM_Paid = objRs["IM_Paid"].ToString();
                    oOrderBook.SubAgentId__IM_SubAgentId = Convert.ToInt32(objRs["IM_SubAgentId"].ToString());
                    oOrderBook.HasteId__IM_HasteId = Convert.ToInt32(objRs["IM_HasteId"].ToString());
                    // Haste is the alias for IM_ItemName in join C, matched through IM_HasteId.
                    // Like WorkerName, it is "" when the item is missing.
                    oOrderBook.HasteName = objRs["Haste"].ToString();
                    oOrderBook.TransportName__IM_Transport = objRs["IM_Transport"].ToString();
                    oOrderBook.From__IM_From = objRs["IM_From"].ToString();
                    oOrderBook.To__IM_To = objRs["IM_To"].ToString();
                    oOrderBook.DeliveryAt__IM_DeliveryAt = objRs["IM_DeliveryAt"].ToString();
                    oOrderBook.Freight__IM_Freight = objRs["IM_Freight"].ToString();
                    oOrderBook.Weight__IM_Weight = objRs["IM_Weight"].ToString();
                    oOrderBook.Courier__IM_Courier = objRs["IM_Courier"].ToString();
                    oOrderBook.Insurance__IM_Insurance = objRs["IM_Insurance"].ToString();
                    oOrderBook.Rno__IM_RNo = objRs["IM_Rno"].ToString();
                    oOrderBook.Remarks1__IM_Remarks1 = objRs["IM_Remarks1"].ToString();
                    oOrderBook.Remarks2__IM_Remarks2 = objRs["IM_Remarks2"].ToString();
                    oOrderBook.Remarks3__IM_Remarks3 = objRs["IM_Remarks3"].ToString();
                    oOrderBook.Note1__IM_Note1 = objRs["IM_Note1"].ToString();
                    oOrderBook.Note2__IM_Note2 = objRs["IM_Note2"].ToString();
                    oOrderBook.Note3__IM_Note3 = objRs["IM_Note3"].ToString();
                    // Amount columns are parsed to double using the current culture's decimal
                    // separator. The percentage and description columns beside them are kept as
                    // raw strings.
                    oOrderBook.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(objRs["IM_TotalAmt01"].ToString());
                    oOrderBook.Tax01Desc__IM_Tax01Desc = objRs["IM_Tax01Desc"].ToString();
                    oOrderBook.Tax01Perc__IM_Tax01Perc = objRs["IM_Tax01Perc"].ToString();
                    oOrderBook.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(objRs["IM_Tax01Amt"].ToString());
                    oOrderBook.Tax02Desc__IM_Tax02Desc = objRs["IM_Tax02Desc"].ToString();
                    oOrderBook.Tax02Perc__IM_Tax02Perc = objRs["IM_Tax02Perc"].ToString();
                    oOrderBook.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(objRs["IM_Tax02Amt"].ToString());
                    oOrderBook.Tax03Des__IM_Tax03Desc = objRs["IM_Tax03Desc"].ToString();
                    oOrderBook.Tax03Perc__IM_Tax03Perc = objRs["IM_Tax03Perc"].ToString();
                    oOrderBook.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(objRs["IM_Tax03Amt"].ToString());
                    oOrderBook.Tax04Desc__IM_Tax04Desc = objRs["IM_Tax04Desc"].ToString();
                    oOrderBook.Tax04Perc__IM_Tax04Perc = objRs["IM_Tax04Perc"].ToString();
                    oOrderBook.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(objRs["IM_Tax04Amt"].ToString());
                    oOrderBook.Tax05Desc__IM_Tax05Desc = objRs["IM_Tax05Desc"].ToString();
                    oOrderBook.Tax05Perc__IM_Tax05Perc = objRs["IM_Tax05Perc"].ToString();
                    oOrderBook.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(objRs["IM_Tax05Amt"].ToString());
                    oOrderBook.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(objRs["IM_TotalAmt03"].ToString());
                    oOrderBook.tax06Desc__IM_Tax06Desc = objRs["IM_Tax06Desc"].ToString();
                    oOrderBook.Tax06Perc__IM_Tax06Perc = objRs["IM_Tax06Perc"].ToString();
                    oOrderBook.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(objRs["IM_Tax06Amt"].ToString());
                    oOrderBook.tax07Desc__IM_Tax07Desc = objRs["IM_Tax07Desc"].ToString();
                    oOrderBook.Tax07Perc__IM_Tax07Perc = objRs["IM_Tax07Perc"].ToString();
                    oOrderBook.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(objRs["IM_Tax07Amt"].ToString());
                    oOrderBook.tax08Desc__IM_Tax08Desc = objRs["IM_Tax08Desc"].ToString();
                    oOrderBook.Tax08Perc__IM_Tax08Perc = objRs["IM_Tax08Perc"].ToString();
                    oOrderBook.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(objRs["IM_Tax08Amt"].ToString());
                    oOrderBook.tax09Desc__IM_Tax09Desc = objRs["IM_Tax09Desc"].ToString();
                    oOrderBook.Tax09Perc__IM_Tax09Perc = objRs["IM_Tax09Perc"].ToString();
                    oOrderBook.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(objRs["IM_Tax09Amt"].ToString());
                    oOrderBook.tax10Desc__IM_Tax10Desc = objRs["IM_Tax10Desc"].ToString();
                    oOrderBook.Tax10Perc__IM_Tax10Perc = objRs["IM_Tax10Perc"].ToString();
                    oOrderBook.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(objRs["IM_Tax10Amt"].ToString());
                    oOrderBook.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(objRs["IM_TotalAmt05"].ToString());
                    oOrderBook.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(objRs["IM_TotalAmt06"].ToString());
                    oOrderBook.RoundOff__IM_RndOff = Convert.ToDouble(objRs["IM_RndOff"].ToString());
                    oOrderBook.BillAmt__IM_BillAmt = Convert.ToDouble(objRs["IM_BillAmt"].ToString());
                    // Only these charge amounts are guarded. A NULL charge leaves its property at
                    // its default instead of failing the row, unlike the total and tax amounts
                    // above.
                    if (!(objRs["IM_Chrg1Amt"] == null || objRs["IM_Chrg1Amt"].ToString() == ""))
                    {
                        oOrderBook.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(objRs["IM_Chrg1Amt"].ToString());
                    }
                    if (!(objRs["IM_Chrg2Amt"] == null || objRs["IM_Chrg2Amt"].ToString() == ""))
                    {
                        oOrderBook.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(objRs["IM_Chrg2Amt"].ToString());
                    }
                    if (!(objRs["IM_Chrg3Amt"] == null || objRs["IM_Chrg3Amt"].ToString() == ""))
                    {
                        oOrderBook.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(objRs["IM_Chrg3Amt"].ToString());
                    }
                    if (!(objRs["IM_Chrg4Amt"] == null || objRs["IM_Chrg4Amt"].ToString() == ""))
                    {
                        oOrderBook.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(objRs["IM_Chrg4Amt"].ToString());
                    }
                    if (!(objRs["IM_Chrg5Amt"] == null || objRs["IM_Chrg5Amt"].ToString() == ""))
                    {
                        oOrderBook.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(objRs["IM_Chrg5Amt"].ToString());
                    }
                    if (!(objRs["IM_Chrg9Amt"] == null || objRs["IM_Chrg9Amt"].ToString() == ""))
                    {
                        oOrderBook.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(objRs["IM_Chrg9Amt"].ToString());
                    }
                    oOrderBook.AddInStock__IM_AddInStock = objRs["IM_AddInStock"].ToString();
                    oOrderBook.VoucherId__IM_VoucherId = Convert.ToInt64(objRs["IM_VoucherId"].ToString());
                    oOrderBook.PymtDays__IM_PymtDays = Convert.ToInt32(objRs["IM_PymtDays"].ToString());
                    oOrderBook.PaymentRemarks__IM_PaymentRemarks = objRs["IM_PaymentRemarks"].ToString();
                    oOrderBook.ChallanId__IM_ChallanIds = objRs["IM_ChallanIds"].ToString();
                    // This test is against null only, and the reader yields DBNull for a NULL
                    // column. A NULL therefore becomes "" here rather than leaving the property
                    // unset.
                    if (objRs["IM_Next"] != null)
                    {
                        oOrderBook.Next__IM_Next = objRs["IM_Next"].ToString();
                    }
                    if (objRs["IM_Previous"] != null)
                    {
                        oOrderBook.Previous__IM_Previous = objRs["IM_Previous"].ToString();
                    }
                   
                    oOrderBook.Cleared__IM_Cleared = objRs["IM_Cleared"].ToString();
                    // Read as a 64-bit value, like IM_Id and IM_VoucherId; the other id columns
                    // above are read as 32-bit.
                    oOrderBook.RefId__IM_RefId = Convert.ToInt64(objRs["IM_RefId"].ToString());
                    // Follows the same DBNull-to-empty-string guard as the other optional dates,
                    // so a missing delivery date keeps the property's default.
                    if (!(objRs["IM_DeliverDate"] == null || objRs["IM_DeliverDate"].ToString() == ""))
                    {
                        oOrderBook.DeliverDate__IM_DeliverDate = Convert.ToDateTime(objRs["IM_DeliverDate"].ToString());
                    }
                   
                    // Rows are appended in reader order, so the list keeps the IM_Id ordering from
                    // the query.
                    lstOrderBook.Add(oOrderBook);
                }
                // The reader is closed here on success and in the catch on an exception; the
                // connection is never closed here in either case.
                objRs.Close();
                return lstOrderBook;
            }
            catch (Exception ex)
            {
                // The reader is null when the failure happens before ExecuteReader returns, for
                // example while connecting or building the command. The IsClosed test prevents a
                // second Close.
                if (objRs != null && !objRs.IsClosed)
                {
                    objRs.Close();
                }
                // The message has the form "Err ~ JobworkDL ~  Read_JobworkNew_BELSAREX()  :
                // <message> Source : <source>". GetType() reports the runtime type of the
                // instance, and GetCurrentMethod supplies the method name.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // The message box blocks the calling thread until the user dismisses it. The log
                // entry below is written only after that.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning null rather than an empty list lets callers tell a failed read apart
                // from an order that has no rows.
                return null;
            }
        }



    }
}
