/*
 * Loads one purchase bill by its ID into a Purchase object for processing, together with its
 * transactions. A single MySQL query joins the purchase_master row to three account_master rows
 * (customer, sales account and agent), to the customer's account_detail city, to the summed
 * transaction metres and to the summed 'JO' stock_reference metres, and the reader copies each
 * column onto the object. After the reader is closed, Read_Transaction_Data_Purchase receives the
 * same object by reference to add the transaction lines. The method relies on the class fields cn,
 * objCmp, LogMessage and oGlobal. On any exception it closes the reader, shows and logs the
 * message and returns null.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Invoice.DataLayer;
using LorraTor;
namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        /// <summary>
        /// Read a record on the basis of Purchase ID and with all Transactions
        /// </summary>
        /// <param name="Id">Invoice ID of the Purchase for Retrieval</param>
        /// <returns>Purchase Structure object</returns>
        public Purchase Read_PurchaseForProcess(Int64 Id)
        {
            // Declared outside the try so that the catch block can see it and close it if the
            // exception happened while it was open.
            MySqlDataReader dr = null;
            try
            {
                // The connection is stored in the class field cn rather than in a local, so it is
                // shared with other members of PurchaseDL; the command below runs on it.
                cn = objCmp.ConnectForReader();
                
                // The object is created before the query runs. If no row matches, it is still
                // passed on for its transactions and returned with its default values, rather than
                // null.
                Purchase oReturn_01 = new Purchase();

                string SQL;

                // The joined master row is wrapped in the derived table p, so the left join on the
                // stock references is applied after the inner joins have picked the bill.
                SQL = " select * from ";
                // CustName, SalesAccName, AgentName and City are aliases that the reader looks up
                // by name further down, so renaming one here means changing its reader line too.
                SQL = SQL + "  (select M.*,Tb.*, A.Am_AccName CustName, B.Am_AccName SalesAccName ,  C.AM_AccName AgentName,D.AD_City City ";
                SQL = SQL + "  from purchase_master M, account_master A , account_master B,account_master C,account_detail D, ";
                // The derived table Tb holds one row with the summed IT_Mtrs of this bill's
                // purchase_transaction rows. It is cross joined, so it adds the Mtrs column to the
                // master row without changing the row count. With no transactions the sum is NULL,
                // and TotalQty below then keeps its default.
                SQL = SQL + "  (select sum(IT_Mtrs) Mtrs from purchase_transaction where It_Id = " + Id + ") Tb  ";
                // These are inner joins. The row is found only when IM_CustId, IM_SalesAccId and
                // IM_AgentId each match an account_master row and the customer account has an
                // account_detail row. If any of these is missing, the query returns no row and the
                // object keeps its defaults.
                SQL = SQL + " where  M.IM_CustId=A.AM_AccId and M.IM_SalesAccId= B.AM_AccId  and M.IM_AgentId = C.AM_AccID  and A.Am_AccID = D.AD_AccId  ";
                // Id is an Int64 and is concatenated as digits. The same value selects the master
                // row here and the transaction rows by It_Id in Tb.
                SQL = SQL + " and M.IM_Id = " + Id + ") p";
                // The left join adds TotalQty, the sum of SR_Mtrs over stock_reference rows of
                // type 'JO' whose SR_RefId equals this bill's IM_Id. The subquery groups every
                // reference, and the join then keeps only the group for this bill. With no match
                // TotalQty is NULL, and RcvdQty keeps its default.
                SQL = SQL + " left join (select SR_REfId,sum(SR_Mtrs) TotalQty from stock_reference where SR_Type = 'JO' group by SR_RefId )J on J.SR_REfId = P.IM_Id  ";


                MySqlCommand cmd;
                cmd = new MySqlCommand(SQL, cn);
                // The reader holds the connection until it is closed, and a MySQL connection
                // allows only one open reader at a time, so it is closed after the loop before any
                // further reading.
                dr = cmd.ExecuteReader();

                // Each row overwrites the same object. If the joins yield more than one row, for
                // example several account_detail rows for the customer account, the values of the
                // last row read are kept.
                while (dr.Read())
                {

                    // Every value is read as text and then converted. A NULL column gives empty
                    // text, and an unguarded Convert call throws a FormatException on it. That
                    // sends control to the catch block, and the method returns null.
                    oReturn_01.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    oReturn_01.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    oReturn_01.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    oReturn_01.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    oReturn_01.Type__IM_Type = dr["IM_Type"].ToString();
                    // A guarded column is converted only when its text is not empty; otherwise the
                    // property keeps its default value.
                    if (dr["IM_TaxTypeId"] != null && dr["IM_TaxTypeId"].ToString() != "") { oReturn_01.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dr["IM_TaxTypeId"].ToString()); }
                    if (dr["IM_InvoiceTypeId"] != null && dr["IM_InvoiceTypeId"].ToString() != "") { oReturn_01.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(dr["IM_InvoiceTypeId"].ToString()); }
                    oReturn_01.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    oReturn_01.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    oReturn_01.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    // Dates go through their text form, so Convert.ToDateTime parses, under the
                    // current culture, the string that ToString produced under that same culture.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "") { oReturn_01.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString()); }
                    oReturn_01.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "") { oReturn_01.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString()); }
                    oReturn_01.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    if (dr["IM_OrderDate"] != null && dr["IM_OrderDate"].ToString() != "") { oReturn_01.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString()); }
                    oReturn_01.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "") { oReturn_01.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString()); }
                    oReturn_01.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "") { oReturn_01.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString()); }
                    oReturn_01.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    oReturn_01.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    oReturn_01.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    // Counts and IDs such as IM_NoOfBale, IM_CPartyId and IM_SPartyId are
                    // unguarded, so for the read to succeed they must be non-NULL numbers in the
                    // database.
                    oReturn_01.NoOFBale__IM_NoOfBale = Convert.ToInt32(dr["IM_NoOfBale"].ToString());
                    oReturn_01.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    oReturn_01.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    oReturn_01.CustomerId__IM_CustId = Convert.ToInt32(dr["IM_CustId"].ToString());
                    oReturn_01.CustName = dr["CustName"].ToString();
                    oReturn_01.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    oReturn_01.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    oReturn_01.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    oReturn_01.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    oReturn_01.SalesAccName = dr["SalesAccName"].ToString();
                    if (dr["IM_Tax1AccId"] != null && dr["IM_Tax1AccId"].ToString() != "") { oReturn_01.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(dr["IM_Tax1AccId"].ToString()); }
                    if (dr["IM_Tax2AccId"] != null && dr["IM_Tax2AccId"].ToString() != "") { oReturn_01.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(dr["IM_Tax2AccId"].ToString()); }
                    oReturn_01.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    oReturn_01.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    oReturn_01.AgentName = dr["AgentName"].ToString();
                    oReturn_01.City = dr["City"].ToString();
                    oReturn_01.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    oReturn_01.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    oReturn_01.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    oReturn_01.From__IM_From = dr["IM_From"].ToString();
                    oReturn_01.To__IM_To = dr["IM_To"].ToString();
                    oReturn_01.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    oReturn_01.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    oReturn_01.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    oReturn_01.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    oReturn_01.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    oReturn_01.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    oReturn_01.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    oReturn_01.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    oReturn_01.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    oReturn_01.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    oReturn_01.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    oReturn_01.Note3__IM_Note3 = dr["IM_Note3"].ToString();

                    // Amounts are converted to double, while the Perc columns are kept as raw text
                    // with no conversion.
                    oReturn_01.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    oReturn_01.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    oReturn_01.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    oReturn_01.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    oReturn_01.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    oReturn_01.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    oReturn_01.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    oReturn_01.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    oReturn_01.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    oReturn_01.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    oReturn_01.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    oReturn_01.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    oReturn_01.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    oReturn_01.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    oReturn_01.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    oReturn_01.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());

                    oReturn_01.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    oReturn_01.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    oReturn_01.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    oReturn_01.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    oReturn_01.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    oReturn_01.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    oReturn_01.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    oReturn_01.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    oReturn_01.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    oReturn_01.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    oReturn_01.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    oReturn_01.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    oReturn_01.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    oReturn_01.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    oReturn_01.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    oReturn_01.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());

                    oReturn_01.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    oReturn_01.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    oReturn_01.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    oReturn_01.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    oReturn_01.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    oReturn_01.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    oReturn_01.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    oReturn_01.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    oReturn_01.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    oReturn_01.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    oReturn_01.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    oReturn_01.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    oReturn_01.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    oReturn_01.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    oReturn_01.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    oReturn_01.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());

                    oReturn_01.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                    oReturn_01.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    oReturn_01.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    oReturn_01.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    oReturn_01.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    oReturn_01.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    oReturn_01.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    oReturn_01.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    oReturn_01.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    oReturn_01.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    oReturn_01.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    oReturn_01.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    oReturn_01.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    oReturn_01.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    oReturn_01.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    oReturn_01.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());



                    oReturn_01.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    oReturn_01.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    oReturn_01.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    oReturn_01.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    oReturn_01.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    oReturn_01.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    oReturn_01.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    oReturn_01.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    oReturn_01.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    oReturn_01.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    oReturn_01.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    oReturn_01.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    oReturn_01.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    oReturn_01.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    oReturn_01.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    oReturn_01.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());


                    oReturn_01.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    // The round-off, the bill amount, the nine Chrg amounts and the net amount are
                    // also unguarded, so a NULL in any of them ends the read in the catch block.
                    oReturn_01.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    oReturn_01.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    oReturn_01.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dr["IM_Chrg1Amt"].ToString());
                    oReturn_01.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dr["IM_Chrg2Amt"].ToString());
                    oReturn_01.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(dr["IM_Chrg3Amt"].ToString());
                    oReturn_01.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(dr["IM_Chrg4Amt"].ToString());
                    oReturn_01.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(dr["IM_Chrg5Amt"].ToString());
                    oReturn_01.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(dr["IM_Chrg6Amt"].ToString());
                    oReturn_01.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(dr["IM_Chrg7Amt"].ToString());
                    oReturn_01.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(dr["IM_Chrg8Amt"].ToString());
                    oReturn_01.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(dr["IM_Chrg9Amt"].ToString());

                    oReturn_01.NetAmt__IM_NetAmt = Convert.ToDouble(dr["IM_NetAmt"].ToString());
                    // ReceivedAmount is filled from IM_NetAmt, the same column that sets
                    // NetAmt__IM_NetAmt on the line above.
                    oReturn_01.ReceivedAmount = Convert.ToDouble(dr["IM_NetAmt"].ToString());
                    if (dr["IM_RcvdDate"] != null && dr["IM_RcvdDate"].ToString() != "") { oReturn_01.RcvdDate__IM_RcvdDate = Convert.ToDateTime(dr["IM_RcvdDate"].ToString()); }

                    // PendingAmount is set only when the net amount is not zero. A BillAmt of 1000
                    // and a NetAmt of 400 give 600, while a NetAmt of 0 leaves PendingAmount at
                    // its default.
                    if (oReturn_01.NetAmt__IM_NetAmt != 0) { oReturn_01.PendingAmount = oReturn_01.BillAmt__IM_BillAmt - oReturn_01.NetAmt__IM_NetAmt; }
                    // ReceivedClear becomes "T" only on exact double equality of the two amounts,
                    // for example 1000 and 1000; otherwise it keeps its default. Two zero amounts
                    // also give "T", even though PendingAmount was skipped above.
                    if (oReturn_01.BillAmt__IM_BillAmt == oReturn_01.NetAmt__IM_NetAmt) { oReturn_01.ReceivedClear = "T"; }

                    // TotalQty holds the summed transaction metres, while RcvdQty, set at the end
                    // of the loop, holds the 'JO' stock reference metres. The two values come from
                    // different tables.
                    if (dr["Mtrs"] != null && dr["Mtrs"].ToString() != "") { oReturn_01.TotalQty = Convert.ToDouble(dr["Mtrs"].ToString()); }
                    oReturn_01.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    // IM_VoucherId is read as Int64, the same width as the bill ID, while most
                    // other IDs here are read as Int32.
                    oReturn_01.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    oReturn_01.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    oReturn_01.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    oReturn_01.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    oReturn_01.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    oReturn_01.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                    // The TotalQty column read here is the left-joined stock_reference sum, not
                    // the TotalQty property that was set above from Mtrs.
                    if (dr["TotalQty"] != null && dr["TotalQty"].ToString() != "") { oReturn_01.RcvdQty = Convert.ToDouble(dr["TotalQty"].ToString()); }
                }

                // The reader is closed before Read_Transaction_Data_Purchase is called, so no
                // reader from this method stays open on the connection. The object is passed by
                // ref, so whatever that call leaves in oReturn_01 is what this method returns.
                dr.Close();

                //code for transaction
                Read_Transaction_Data_Purchase(ref oReturn_01, Id);


                // When no row matched, this still returns the default-filled object after the
                // transaction read.
                return oReturn_01;
            }
            catch (Exception ex)
            {
                // The reader may still be open if a conversion failed inside the loop. If the
                // failure came after the Close above, IsClosed is true and this step is skipped.
                if (dr != null && !dr.IsClosed)
                {
                    dr.Close();
                }
                // The message names the runtime class and this method, followed by the exception
                // text and its source. It is stored in the LogMessage field.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // MessageBox.Show blocks the calling thread until the user dismisses the box, so
                // the log write below happens only after that.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // The exception is not rethrown, so a null return is the only sign of failure, and
                // callers must check for it before using the result.
                return null;
            }
        }



    }
}
