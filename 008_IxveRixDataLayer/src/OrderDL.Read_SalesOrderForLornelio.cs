/*
 * Loads one sales order by its order_master id into an Order object. It copies the order's own
 * columns and adds names and customer details from joined account tables. Control runs in a fixed
 * order: open a reader connection through objCmp into the shared field cn, run one joined SELECT,
 * and copy the columns inside the row loop. It then closes the reader, hands the object by
 * reference to Read_Transaction_Data_Invoice, and attaches the result of referenceD.ReadAll. Any
 * exception closes an open reader, shows and logs a message through oGlobal, and makes the method
 * return null.
 */
using System;
using LorraTor;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using IxveRix.Defination;
using System.Reflection;
using ABM6_reference;

namespace IxveRix.DataLayer
{
    public partial class OrderDL
    {
        #region Sales_Order
        /// <summary>
        /// Uses class fields set up elsewhere in the partial class: cn, objCmp, oGlobal and
        /// LogMessage. If any step throws, the method returns null. If no order row matches, it
        /// returns a default-valued Order, and the transaction and reference reads still run for
        /// that Id.
        /// </summary>
        public Order Read_SalesOrderForLornelio(Int64 Id)
        {
            // Declared outside the try so the catch block can close it if a failure happens while
            // it is still open.
            MySqlDataReader dr = null;
            try
            {
                // The connection is stored in the shared field cn, so other methods of this class
                // that use cn see it after this call; the argument 3 is passed as-is.
                cn = objCmp.ConnectForReader(3);

                // Created before the query runs, so if no row comes back this default object is
                // still what the later reads fill and what is returned.
                Order objOMST = new Order();
                string Query = "";

                // Every later fragment begins with a space or a comma, which keeps the joined SQL
                // valid where the previous fragment ends with a bare word such as "and"; keep that
                // when editing. The five account_master aliases resolve names for five different
                // account ids on the order.
                Query = "select  IM.*,";
                Query += " AM.AM_AccName CustName";
                Query += ", AM2.AM_AccName SalesAccName";
                Query += ", AM3.AM_AccName SuppName";
                Query += ", AM4.AM_AccName PartyNameCustomer";
                Query += ", AM5.AM_AccName PartyNameSupplier";
                Query += ", AD.AD_City City";
                Query += ", AD.AD_CSTNo CSTNO";
                Query += ", AD.AD_TinNo TINNO";
                Query += " from order_master IM    ";
                Query += ",account_master AM ";
                Query += ", account_master AM2";
                Query += ", account_master AM3";
                Query += ", account_master AM4 ";
                Query += ", account_master AM5 ";
                Query += ",account_detail AD ";


                // Listing the tables with commas and matching them here acts as an inner join, so
                // if any of the six referenced ids has no matching account row, the order yields
                // no row at all.
                Query += " where ";
                // account_detail is matched only on the customer id, so if it holds several rows
                // for that account, the query returns several rows.
                Query += " IM.IM_CustId = AD.AD_AccId and ";
                Query += " IM.IM_CustId = AM.AM_AccId and";
                Query += " IM.IM_SalesAccId = AM2.AM_AccId And";
                Query += " IM.IM_SuppId = AM3.AM_AccId and";
                Query += " IM.IM_CPartyId = AM4.AM_AccId and";
                Query += " IM.IM_SPartyId = AM5.AM_AccId";

                // Id is an Int64, so the appended text is only digits with an optional minus sign;
                // for Id 1205 the clause reads "and IM.IM_Id = 1205".
                Query += " and IM.IM_Id = " + Id;


                MySqlCommand cmd1 = new MySqlCommand(Query, cn);

                dr = cmd1.ExecuteReader();

                // Each row read overwrites the properties, so with several rows the last one wins;
                // with zero rows the body never runs.
                while (dr.Read())
                {
                    // Numeric columns go through ToString and then Convert. A SQL NULL arrives as
                    // DBNull, whose ToString is empty, and Convert.ToInt64("") throws
                    // FormatException, which sends control to the catch and makes the method
                    // return null. A value outside Int32 range in a ToInt32 column likewise throws
                    // OverflowException.
                    objOMST.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    objOMST.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    objOMST.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    objOMST.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    objOMST.Type__IM_Type = dr["IM_Type"].ToString();
                    objOMST.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    objOMST.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    objOMST.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    // The empty-string test is what skips a SQL NULL date, since the indexer
                    // returns DBNull rather than null; a skipped date keeps the Order's default.
                    // Convert.ToDateTime parses the text using the current culture.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "") { objOMST.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString()); }
                    objOMST.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "") { objOMST.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString()); }
                    objOMST.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    if (dr["IM_OrderDate"] != null && dr["IM_OrderDate"].ToString() != "") { objOMST.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString()); }
                    objOMST.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "") { objOMST.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString()); }
                    objOMST.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "") { objOMST.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString()); }
                    objOMST.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    objOMST.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    objOMST.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    objOMST.NoOFBale__IM_NoOfBale = Convert.ToInt32(dr["IM_NoOfBale"].ToString());
                    objOMST.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    objOMST.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    // SalesAccName comes from alias AM2, the account joined on IM_SalesAccId.
                    objOMST.SalesAccName = dr["SalesAccName"].ToString();
                    objOMST.CustomerId__IM_CustId = Convert.ToInt32(dr["IM_CustId"].ToString());
                    objOMST.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    objOMST.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    objOMST.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    objOMST.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    objOMST.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    objOMST.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    // City is read from the customer's account_detail row, not from order_master,
                    // and is left unset when empty.
                    if (dr["City"] != null && dr["City"].ToString() != "") { objOMST.City = dr["City"].ToString(); }
                    objOMST.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    objOMST.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    objOMST.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    objOMST.From__IM_From = dr["IM_From"].ToString();
                    objOMST.To__IM_To = dr["IM_To"].ToString();
                    objOMST.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    objOMST.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    objOMST.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    objOMST.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    objOMST.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    objOMST.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    objOMST.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    objOMST.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    objOMST.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    // Note1 and Note2 are filled from the customer's CSTNO and TINNO in
                    // account_detail rather than from the order's own note columns. They keep
                    // their default when those are empty, while Note3 is taken from IM_Note3.
                    if (dr["CSTNO"] != null && dr["CSTNO"].ToString() != "") { objOMST.Note1__IM_Note1 = dr["CSTNO"].ToString(); }
                    if (dr["TINNO"] != null && dr["TINNO"].ToString() != "") { objOMST.Note2__IM_Note2 = dr["TINNO"].ToString(); }
                    objOMST.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    objOMST.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    objOMST.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    objOMST.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    objOMST.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    objOMST.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    objOMST.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    objOMST.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    objOMST.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    objOMST.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    objOMST.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    objOMST.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    objOMST.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    objOMST.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    objOMST.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    objOMST.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    objOMST.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    objOMST.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    objOMST.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    objOMST.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    objOMST.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    objOMST.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    objOMST.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    objOMST.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    objOMST.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    objOMST.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    objOMST.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    objOMST.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    objOMST.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    objOMST.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    objOMST.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    objOMST.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    objOMST.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    objOMST.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    objOMST.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    objOMST.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    objOMST.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    objOMST.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    objOMST.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    objOMST.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    objOMST.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    objOMST.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    objOMST.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    objOMST.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    objOMST.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    objOMST.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    objOMST.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    objOMST.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    objOMST.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    objOMST.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                    objOMST.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    objOMST.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    objOMST.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    objOMST.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    objOMST.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    objOMST.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    objOMST.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    objOMST.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    objOMST.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    objOMST.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    objOMST.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    objOMST.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    objOMST.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    objOMST.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    objOMST.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    objOMST.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    objOMST.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    objOMST.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    objOMST.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    objOMST.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    objOMST.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    objOMST.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    objOMST.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    objOMST.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    objOMST.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    objOMST.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    objOMST.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    objOMST.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    objOMST.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    objOMST.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    objOMST.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    objOMST.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    objOMST.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    objOMST.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    // These four names come from aliases AM4, AM, AM3 and AM5, joined on
                    // IM_CPartyId, IM_CustId, IM_SuppId and IM_SPartyId respectively.
                    objOMST.PartyNameCustomer = dr["PartyNameCustomer"].ToString();
                    objOMST.CustName = dr["CustName"].ToString();
                    objOMST.SupplierName = dr["SuppName"].ToString();
                    objOMST.PartyNameSupplier = dr["PartyNameSupplier"].ToString();
                    // This call and the next run once per row while the reader is still open. This
                    // one gets the parameter Id and the next gets the id just read from the row;
                    // the WHERE clause makes the two equal.
                    objOMST.TotalQuntityBill = GetTotalQty(Id);
                    objOMST.InvQty = ReadInvoiceOrderQty(objOMST.Id__IM_Id);
                    objOMST.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    // VoucherId is read as Int64, unlike the account ids above, which are
                    // converted to Int32.
                    objOMST.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    objOMST.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    objOMST.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(dr["IM_NetPymtDays"].ToString());
                    objOMST.DiscPer__IM_DiscPer = Convert.ToDouble(dr["IM_DiscPer"].ToString());
                    objOMST.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    objOMST.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    objOMST.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    objOMST.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                }

                // MySqlConnection allows only one open data reader at a time, so closing it here
                // lets any later command issued on cn run.
                dr.Close();

                //************Reading Transaction Data**********//
                Read_Transaction_Data_Invoice(ref  objOMST, Id);

                //******** Reference Data ********/
                ABM6_reference.referenceD objDRef = new ABM6_reference.referenceD(objCmp, oGlobal);
                // The ref call just above may fill or replace objOMST before this line. RefD takes
                // whatever referenceD.ReadAll returns for this order id, with "OA" passed as
                // given. An exception there also ends in the catch below, and the partly filled
                // Order is discarded.
                objOMST.RefD = objDRef.ReadAll(Id, "OA");

                // On success the reader has been closed, but cn is left as it is; this method does
                // not close the connection.
                return objOMST;
            }
            catch (Exception ex)
            {
                // Guards two cases: the reader was never created because the failure came before
                // ExecuteReader, or it was already closed at the normal close step.
                if (dr != null && !dr.IsClosed)
                {
                    dr.Close();
                }
                // Example message: "Err ~ OrderDL ~  Read_SalesOrderForLornelio()  :   <message>
                // Source : <source>". GetType() gives the runtime type, so a subclass's name would
                // appear instead.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // MessageBox.Show blocks the calling thread until the user dismisses it, and the
                // exception log is written only after that.
                MessageBox.Show(LogMessage); oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers get null for every kind of failure, so they must test for it before
                // using the result.
                return null;
            }
        }
        #endregion

    }
}
