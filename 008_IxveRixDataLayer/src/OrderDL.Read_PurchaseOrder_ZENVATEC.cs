/*
 * Reads one purchase order header from MySQL by its id and returns it as an Order, with account
 * names, city and tax numbers looked up through joins on the account tables. One row from the
 * reader is copied field by field into the Order, converting numeric and date columns from their
 * text form. After the reader closes, line data is added through Read_Transaction_Data_Invoice and
 * reference entries through referenceD.ReadAll. It depends on the class-level cn, objCmp, oGlobal
 * and LogMessage members. Any exception is shown to the user, written to the exception log, and
 * turns the result into null.
 */
using System;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Reflection;

using IxveRix.Defination;
using ABM6_reference;
using LorraTor;

namespace IxveRix.DataLayer
{
    public partial class OrderDL
    {

        #region Read

        //            Operation       :       Read
        //            Identifier      :       Read_PurchaseOrder_ZENVATEC
        //            Arguments       :       Id
        //            Returns         :       Order object

        public Order Read_PurchaseOrder_ZENVATEC(Int64 Id)
        {
            // The single try spans the connection, the query, every conversion and both follow-up
            // reads, so a failure at any step (including one bad column value) ends in the catch
            // and the caller gets null instead of a partly filled order.
            try
            {

                // The connection is stored in the shared cn field rather than a local, and the
                // command below is bound to it.
                cn = objCmp.ConnectForReader(3);
                // The Order is created before the query runs, so when no row matches the id the
                // method still returns this object with default property values rather than null.
                Order mclsclsOrder = new Order();
                string strq = "";

                // The aliases CustName, SalesAccName, SuppName, PartyNameCustomer,
                // PartyNameSupplier, City, CSTNO, TINNO and TransportName are the exact keys read
                // from the reader below; renaming one here without changing its rd[...] lookup
                // makes that lookup throw.
                strq = "select  IM.*,  AM.AM_AccName CustName, AM2.AM_AccName SalesAccName, AM3.AM_AccName SuppName,AM4.AM_AccName PartyNameCustomer,AM5.AM_AccName PartyNameSupplier, AD.AD_City City ,  AD.AD_CSTNo  CSTNO,  AD.AD_TinNo  TINNO,T.AM_AccName TransportName ";
                // account_master appears six times under different aliases so that each account id
                // on the order can be resolved to its own name in one query.
                strq += " from order_master IM    ,account_master AM , account_master AM2, account_master AM3,account_master AM4 , account_master AM5 ,account_detail AD , account_master T";
                // These comma joins act as inner joins: the header row comes back only if the
                // customer, transport, sales account, supplier and both party ids all exist in
                // account_master and the customer also has an account_detail row; if any is
                // missing, no row is returned and the default Order is what gets returned.
                strq += " where  IM.IM_CustId = AD.AD_AccId and  IM.IM_CustId = AM.AM_AccId and  IM.IM_TransportId = T.AM_AccId  and  IM.IM_SalesAccId = AM2.AM_AccId And  IM.IM_SuppId = AM3.AM_AccId and  IM.IM_CPartyId = AM4.AM_AccId and  IM.IM_SPartyId = AM5.AM_AccId ";
                // The id is bound as a parameter rather than concatenated into the SQL text.
                strq = strq + " and IM.IM_Id = @Id";

                MySqlCommand cmd = new MySqlCommand(strq, cn);
                cmd.Parameters.AddWithValue("@Id", Id);
                // The reader is not in a using block; it is closed explicitly once the header is
                // copied, and only on the path without an exception.
                MySqlDataReader rd = cmd.ExecuteReader();

                // The loop body overwrites every property on each pass, so if the joins yield more
                // than one row (for example several account_detail rows for one customer) the last
                // row read is the one kept.
                while (rd.Read())
                {

              

                    // Numeric columns go through ToString and Convert; a NULL comes back as
                    // DBNull, whose text is empty, and Convert.ToInt64 or ToInt32 of an empty
                    // string throws FormatException, so a NULL in any unguarded numeric column
                    // sends the whole read to the catch.
                    mclsclsOrder.Id__IM_Id = Convert.ToInt64(rd["IM_Id"].ToString());
                    mclsclsOrder.MacId__IM_MacId = Convert.ToInt32(rd["IM_MacId"].ToString());
                    mclsclsOrder.RecordId__IM_RecId = Convert.ToInt32(rd["IM_RecId"].ToString());
                    mclsclsOrder.UserId__IM_UserId = Convert.ToInt32(rd["IM_UserId"].ToString());
                    // Text columns need no guard: a NULL simply becomes an empty string.
                    mclsclsOrder.Type__IM_Type = (rd["IM_Type"]).ToString();
                    mclsclsOrder.Prefix__IM_Prefix = (rd["IM_Prefix"]).ToString();
                    mclsclsOrder.Suffix__IM_Suffix = (rd["IM_Suffix"]).ToString();
                    mclsclsOrder.InvNo__IM_InvNo = Convert.ToInt32(rd["IM_InvNo"].ToString());
                    // A NULL date arrives as DBNull, so it is the empty-text test that skips it
                    // and leaves the date property at its default instead of throwing in
                    // Convert.ToDateTime.
                    if (rd["IM_Date"] != null && rd["IM_Date"].ToString() != "")
                        mclsclsOrder.Date__IM_Date = Convert.ToDateTime(rd["IM_Date"].ToString());
                    mclsclsOrder.InvoiceNumber__IM_InvoiceNo = (rd["IM_InvoiceNo"]).ToString();
                    if (rd["IM_EntryDate"] != null && rd["IM_EntryDate"].ToString() != "")
                        mclsclsOrder.EntryDate__IM_EntryDate = Convert.ToDateTime(rd["IM_EntryDate"].ToString());
                    mclsclsOrder.OrderNo__IM_OrderNo = (rd["IM_OrderNo"]).ToString();
                    if (rd["IM_OrderDate"] != null && rd["IM_OrderDate"].ToString() != "")
                        mclsclsOrder.OrderDate__IM_OrderDate = Convert.ToDateTime(rd["IM_OrderDate"].ToString());
                    mclsclsOrder.ChallanNo__IM_ChallanNo = (rd["IM_ChallanNo"]).ToString();
                    if (rd["IM_ChallanDate"] != null && rd["IM_ChallanDate"].ToString() != "")
                        mclsclsOrder.ChallanDate__IM_ChallanDate = Convert.ToDateTime(rd["IM_ChallanDate"].ToString());
                    mclsclsOrder.LRNo__IM_LRNo = (rd["IM_LRNo"]).ToString();
                    if (rd["IM_LRDate"] != null && rd["IM_LRDate"].ToString() != "")
                        mclsclsOrder.LRDate__IM_LRDate = Convert.ToDateTime(rd["IM_LRDate"].ToString());
                    mclsclsOrder.CustRefNo__IM_CustRefNo = (rd["IM_CustRefNo"]).ToString();
                    mclsclsOrder.OtherRef__IM_OtherRef = (rd["IM_OtherRef"]).ToString();
                    mclsclsOrder.BaleNo__IM_BaleNo = (rd["IM_BaleNo"]).ToString();
                    // Bale count is unguarded like the other integers, so it must not be NULL.
                    mclsclsOrder.NoOFBale__IM_NoOfBale = Convert.ToInt32(rd["IM_NoOfBale"].ToString());
                    mclsclsOrder.CashCredit__IM_CashCredit = (rd["IM_CashCredit"]).ToString();
                    mclsclsOrder.PartyId__IM_CPartyId = Convert.ToInt32(rd["IM_CPartyId"].ToString());
                    // SalesAccName is the AM2 account name matched on IM_SalesAccId, not a column
                    // of order_master.
                    mclsclsOrder.SalesAccName = (rd["SalesAccName"]).ToString();
                    mclsclsOrder.CustomerId__IM_CustId = Convert.ToInt32(rd["IM_CustId"].ToString());
                    mclsclsOrder.CustomerAdd__IM_CustAdd = (rd["IM_CustAdd"]).ToString();
                    mclsclsOrder.SuppPartyId__IM_SPartyId = Convert.ToInt32(rd["IM_SPartyId"].ToString());
                    mclsclsOrder.SuppId__IM_SuppId = Convert.ToInt32(rd["IM_SuppId"].ToString());
                    mclsclsOrder.SalesAccId__IM_SalesAccId = Convert.ToInt32(rd["IM_SalesAccId"].ToString());
                    mclsclsOrder.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(rd["IM_SalesDrAccId"].ToString());
                    mclsclsOrder.AgentId__IM_AgentId = Convert.ToInt32(rd["IM_AgentId"].ToString());
                    mclsclsOrder.TransportId__IM_TransportId = Convert.ToInt32(rd["IM_TransportId"].ToString());
                    // TransportName comes from the T alias, matched on IM_TransportId.
                    mclsclsOrder.TransportName = (rd["TransportName"]).ToString();
                    // City comes from the customer's account_detail row; when empty it is left
                    // unassigned rather than set to an empty string.
                    if (rd["City"] != null && rd["City"].ToString() != "")
                        mclsclsOrder.City = (rd["City"]).ToString();
                    mclsclsOrder.SubAgentId__IM_SubAgentId = Convert.ToInt32(rd["IM_SubAgentId"].ToString());
                    mclsclsOrder.HasteId__IM_HasteId = Convert.ToInt32(rd["IM_HasteId"].ToString());
                    mclsclsOrder.From__IM_From = (rd["IM_From"]).ToString();
                    mclsclsOrder.To__IM_To = (rd["IM_To"]).ToString();
                    mclsclsOrder.DeliveryAt__IM_DeliveryAt = (rd["IM_DeliveryAt"]).ToString();
                    mclsclsOrder.Freight__IM_Freight = (rd["IM_Freight"]).ToString();
                    mclsclsOrder.Weight__IM_Weight = (rd["IM_Weight"]).ToString();
                    mclsclsOrder.Courier__IM_Courier = (rd["IM_Courier"]).ToString();
                    mclsclsOrder.Insurance__IM_Insurance = (rd["IM_Insurance"]).ToString();
                    mclsclsOrder.Rno__IM_RNo = (rd["IM_Rno"]).ToString();
                    mclsclsOrder.Remarks1__IM_Remarks1 = (rd["IM_Remarks1"]).ToString();
                    mclsclsOrder.Remarks2__IM_Remarks2 = (rd["IM_Remarks2"]).ToString();
                    mclsclsOrder.Remarks3__IM_Remarks3 = (rd["IM_Remarks3"]).ToString();
                    // Note1 is filled from the customer's CST number in account_detail, not from
                    // the order's own IM_Note1 column, and is left unassigned when that number is
                    // empty.
                    if (rd["CSTNO"] != null && rd["CSTNO"].ToString() != "")
                        mclsclsOrder.Note1__IM_Note1 = (rd["CSTNO"]).ToString();
                    // Note2 likewise takes the customer's TIN number from account_detail, guarded
                    // the same way.
                    if (rd["TINNO"] != null && rd["TINNO"].ToString() != "")
                        mclsclsOrder.Note2__IM_Note2 = (rd["TINNO"]).ToString();
                    // Note3, unlike the first two notes, is taken straight from the order row.
                    mclsclsOrder.Note3__IM_Note3 = (rd["IM_Note3"]).ToString();
                    // Amount columns become doubles through their text form; like the integers
                    // they are unguarded, so a NULL amount aborts the read.
                    mclsclsOrder.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(rd["IM_TotalAmt01"].ToString());
                    // Each charge slot has three columns: description, percentage and amount; the
                    // percentage is kept as a string while only the amount is converted to a
                    // number.
                    mclsclsOrder.Charges01Desc__IM_Charges01Desc = (rd["IM_Charges01Desc"]).ToString();
                    mclsclsOrder.Charges01Perc__IM_Charges01Perc = (rd["IM_Charges01Perc"]).ToString();
                    mclsclsOrder.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(rd["IM_Charges01Amt"].ToString());
                    mclsclsOrder.Charges02Desc__IM_Charges02Desc = (rd["IM_Charges02Desc"]).ToString();
                    mclsclsOrder.Charges02Perc__IM_Charges02Perc = (rd["IM_Charges02Perc"]).ToString();
                    mclsclsOrder.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(rd["IM_Charges02Amt"].ToString());
                    mclsclsOrder.Charges03Desc__IM_Charges03Desc = (rd["IM_Charges03Desc"]).ToString();
                    mclsclsOrder.Charges03Perc__IM_Charges03Perc = (rd["IM_Charges03Perc"]).ToString();
                    mclsclsOrder.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(rd["IM_Charges03Amt"].ToString());
                    mclsclsOrder.Charges04Desc__IM_Charges04Desc = (rd["IM_Charges04Desc"]).ToString();
                    mclsclsOrder.Charges04Perc__IM_Charges04Perc = (rd["IM_Charges04Perc"]).ToString();
                    mclsclsOrder.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(rd["IM_Charges04Amt"].ToString());
                    mclsclsOrder.Charges05Desc__IM_Charges05Desc = (rd["IM_Charges05Desc"]).ToString();
                    mclsclsOrder.Charges05Perc__IM_Charges05Perc = (rd["IM_Charges05Perc"]).ToString();
                    mclsclsOrder.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(rd["IM_Charges05Amt"].ToString());
                    // The amounts are laid out in groups of five slots, each followed by a total
                    // column: charges 01–05 then TotalAmt02, taxes 01–05 then TotalAmt03, charges
                    // 06–10 then TotalAmt04, taxes 06–10 then TotalAmt05, charges 11–15 then
                    // TotalAmt06; these totals are read as stored, not recomputed here.
                    mclsclsOrder.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(rd["IM_TotalAmt02"].ToString());
                    // Tax slots follow the same description, percentage, amount pattern as the
                    // charge slots.
                    mclsclsOrder.Tax01Desc__IM_Tax01Desc = (rd["IM_Tax01Desc"]).ToString();
                    mclsclsOrder.Tax01Perc__IM_Tax01Perc = (rd["IM_Tax01Perc"]).ToString();
                    mclsclsOrder.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(rd["IM_Tax01Amt"].ToString());
                    mclsclsOrder.Tax02Desc__IM_Tax02Desc = (rd["IM_Tax02Desc"]).ToString();
                    mclsclsOrder.Tax02Perc__IM_Tax02Perc = (rd["IM_Tax02Perc"]).ToString();
                    mclsclsOrder.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(rd["IM_Tax02Amt"].ToString());
                    mclsclsOrder.Tax03Des__IM_Tax03Desc = (rd["IM_Tax03Desc"]).ToString();
                    mclsclsOrder.Tax03Perc__IM_Tax03Perc = (rd["IM_Tax03Perc"]).ToString();
                    mclsclsOrder.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(rd["IM_Tax03Amt"].ToString());
                    mclsclsOrder.Tax04Desc__IM_Tax04Desc = (rd["IM_Tax04Desc"]).ToString();
                    mclsclsOrder.Tax04Perc__IM_Tax04Perc = (rd["IM_Tax04Perc"]).ToString();
                    mclsclsOrder.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(rd["IM_Tax04Amt"].ToString());
                    mclsclsOrder.Tax05Desc__IM_Tax05Desc = (rd["IM_Tax05Desc"]).ToString();
                    mclsclsOrder.Tax05Perc__IM_Tax05Perc = (rd["IM_Tax05Perc"]).ToString();
                    mclsclsOrder.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(rd["IM_Tax05Amt"].ToString());
                    mclsclsOrder.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(rd["IM_TotalAmt03"].ToString());
                    mclsclsOrder.Charges06Desc__IM_Charges06Desc = (rd["IM_Charges06Desc"]).ToString();
                    mclsclsOrder.Charges06Perc__IM_Charges06Perc = (rd["IM_Charges06Perc"]).ToString();
                    mclsclsOrder.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(rd["IM_Charges06Amt"].ToString());
                    mclsclsOrder.Charges07Desc__IM_Charges07Desc = (rd["IM_Charges07Desc"]).ToString();
                    mclsclsOrder.Charges07Perc__IM_Charges07Perc = (rd["IM_Charges07Perc"]).ToString();
                    mclsclsOrder.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(rd["IM_Charges07Amt"].ToString());
                    mclsclsOrder.Charges08Desc__IM_Charges08Desc = (rd["IM_Charges08Desc"]).ToString();
                    mclsclsOrder.Charges08Perc__IM_Charges08Perc = (rd["IM_Charges08Perc"]).ToString();
                    mclsclsOrder.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(rd["IM_Charges08Amt"].ToString());
                    mclsclsOrder.Charges09Desc__IM_Charges09Desc = (rd["IM_Charges09Desc"]).ToString();
                    mclsclsOrder.Charges09Perc__IM_Charges09Perc = (rd["IM_Charges09Perc"]).ToString();
                    mclsclsOrder.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(rd["IM_Charges09Amt"].ToString());
                    mclsclsOrder.Charges10Desc__IM_Charges10Desc = (rd["IM_Charges10Desc"]).ToString();
                    mclsclsOrder.Charges10Perc__IM_Charges10Perc = (rd["IM_Charges10Perc"]).ToString();
                    mclsclsOrder.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(rd["IM_Charges10Amt"].ToString());
                    mclsclsOrder.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(rd["IM_TotalAmt04"].ToString());
                    mclsclsOrder.tax06Desc__IM_Tax06Desc = (rd["IM_Tax06Desc"]).ToString();
                    mclsclsOrder.Tax06Perc__IM_Tax06Perc = (rd["IM_Tax06Perc"]).ToString();
                    mclsclsOrder.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(rd["IM_Tax06Amt"].ToString());
                    mclsclsOrder.tax07Desc__IM_Tax07Desc = (rd["IM_Tax07Desc"]).ToString();
                    mclsclsOrder.Tax07Perc__IM_Tax07Perc = (rd["IM_Tax07Perc"]).ToString();
                    mclsclsOrder.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(rd["IM_Tax07Amt"].ToString());
                    mclsclsOrder.tax08Desc__IM_Tax08Desc = (rd["IM_Tax08Desc"]).ToString();
                    mclsclsOrder.Tax08Perc__IM_Tax08Perc = (rd["IM_Tax08Perc"]).ToString();
                    mclsclsOrder.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(rd["IM_Tax08Amt"].ToString());
                    mclsclsOrder.tax09Desc__IM_Tax09Desc = (rd["IM_Tax09Desc"]).ToString();
                    mclsclsOrder.Tax09Perc__IM_Tax09Perc = (rd["IM_Tax09Perc"]).ToString();
                    mclsclsOrder.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(rd["IM_Tax09Amt"].ToString());
                    mclsclsOrder.tax10Desc__IM_Tax10Desc = (rd["IM_Tax10Desc"]).ToString();
                    mclsclsOrder.Tax10Perc__IM_Tax10Perc = (rd["IM_Tax10Perc"]).ToString();
                    mclsclsOrder.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(rd["IM_Tax10Amt"].ToString());
                    mclsclsOrder.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(rd["IM_TotalAmt05"].ToString());
                    mclsclsOrder.Charges11Desc__IM_Charges11Desc = (rd["IM_Charges11Desc"]).ToString();
                    mclsclsOrder.Charges11Perc__IM_Charges11Perc = (rd["IM_Charges11Perc"]).ToString();
                    mclsclsOrder.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(rd["IM_Charges11Amt"].ToString());
                    mclsclsOrder.Charges12Desc__IM_Charges12Desc = (rd["IM_Charges12Desc"]).ToString();
                    mclsclsOrder.Charges12Perc__IM_Charges12Perc = (rd["IM_Charges12Perc"]).ToString();
                    mclsclsOrder.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(rd["IM_Charges12Amt"].ToString());
                    mclsclsOrder.Charges13Desc__IM_Charges13Desc = (rd["IM_Charges13Desc"]).ToString();
                    mclsclsOrder.Charges13Perc__IM_Charges13Perc = (rd["IM_Charges13Perc"]).ToString();
                    mclsclsOrder.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(rd["IM_Charges13Amt"].ToString());
                    mclsclsOrder.Charges14Desc__IM_Charges14Desc = (rd["IM_Charges14Desc"]).ToString();
                    mclsclsOrder.Charges14Perc__IM_Charges14Perc = (rd["IM_Charges14Perc"]).ToString();
                    mclsclsOrder.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(rd["IM_Charges14Amt"].ToString());
                    mclsclsOrder.Charges15Desc__IM_Charges15Desc = (rd["IM_Charges15Desc"]).ToString();
                    mclsclsOrder.Charges15Perc__IM_Charges15Perc = (rd["IM_Charges15Perc"]).ToString();
                    mclsclsOrder.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(rd["IM_Charges15Amt"].ToString());
                    mclsclsOrder.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(rd["IM_TotalAmt06"].ToString());
                    // Round-off and bill amount are read as stored and are not checked against the
                    // totals above.
                    mclsclsOrder.RoundOff__IM_RndOff = Convert.ToDouble(rd["IM_RndOff"].ToString());
                    mclsclsOrder.BillAmt__IM_BillAmt = Convert.ToDouble(rd["IM_BillAmt"].ToString());
                    // The two party names come from the AM4 and AM5 aliases, matched on
                    // IM_CPartyId and IM_SPartyId.
                    mclsclsOrder.PartyNameCustomer = (rd["PartyNameCustomer"]).ToString();
                    mclsclsOrder.CustName = (rd["CustName"]).ToString();
                    mclsclsOrder.SupplierName = (rd["SuppName"]).ToString();
                    mclsclsOrder.PartyNameSupplier = (rd["PartyNameSupplier"]).ToString();
                    // Total quantity is fetched with the method's Id argument, while the next line
                    // uses the IM_Id just read; both hold the same value here because the query
                    // filters on IM_Id = @Id.
                    mclsclsOrder.TotalQuntityBill = GetTotalQty(Id);
                    mclsclsOrder.InvQty = ReadInvoiceOrderQty(mclsclsOrder.Id__IM_Id);
                    mclsclsOrder.AddInStock__IM_AddInStock = (rd["IM_AddInStock"]).ToString();
                    // VoucherId is read as Int64, matching the width of the order id, while the
                    // other ids are read as Int32.
                    mclsclsOrder.VoucherId__IM_VoucherId = Convert.ToInt64(rd["IM_VoucherId"].ToString());
                    mclsclsOrder.PymtDays__IM_PymtDays = Convert.ToInt32(rd["IM_PymtDays"].ToString());
                    mclsclsOrder.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(rd["IM_NetPymtDays"].ToString());
                    mclsclsOrder.DiscPer__IM_DiscPer = Convert.ToDouble(rd["IM_DiscPer"].ToString());
                    mclsclsOrder.PaymentRemarks__IM_PaymentRemarks = (rd["IM_PaymentRemarks"]).ToString();
                    // Challan ids are kept as one string exactly as stored, without splitting.
                    mclsclsOrder.ChallanId__IM_ChallanIds = (rd["IM_ChallanIds"]).ToString();
                    mclsclsOrder.Paid__IM_Paid=(rd["IM_Paid"]).ToString();
                    mclsclsOrder.Cleared__IM_Cleared=(rd["IM_Cleared"]).ToString();  

                }
                // The header reader is closed before the transaction and reference reads below
                // run.
                rd.Close();
                // The order is passed by ref so Read_Transaction_Data_Invoice can fill in its line
                // data; it runs even when no header row matched, using the requested Id.
                Read_Transaction_Data_Invoice(ref mclsclsOrder, Id);
                // The reference reader is built from the same objCmp and oGlobal that this class
                // uses.
                ABM6_reference.referenceD obj=new ABM6_reference.referenceD(objCmp,oGlobal);
               // Int64.Parse(Id.ToString()) yields the same value as Id; it is passed with the
               // literal "OA" to ReadAll, and the result is stored in RefD.
               mclsclsOrder.RefD= obj.ReadAll(Int64.Parse(Id.ToString()),"OA");
               // A normal return gives either the filled order or, when no row matched, an Order
               // with defaults plus whatever the two follow-up reads added.
               return mclsclsOrder;

            }

            catch (Exception er)
            {
                // Example text: "Err ~ OrderDL ~  Read_PurchaseOrder_ZENVATEC()  :   <message> Source :
                // <source>". GetType gives the runtime type name.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + er.Message
            + " Source : " + er.Source;
                // MessageBox.Show blocks until the user dismisses it, so the exception log entry
                // below is written only after that.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning null lets callers tell a failed read apart from an id with no matching
                // row, which still returns an Order object.
                return null;
            }

        }//End of Read PO 
        #endregion
    }//End of Class
}//End of NameSpace
