/*
 * Loads order header rows for a comma-separated list of ids and turns each row into a
 * Defination.Order. Read_Order_MAT stores a reader connection in the shared cn field and builds an
 * IN list with one named parameter per id. It then runs a single query that joins each order
 * header to its customer, agent, haste and sales accounts, to the customer's account detail, and
 * to a per-order piece total. Each result row is copied field by field into a new Order. Any
 * exception is shown in a message box, written to the log and turned into a null return.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Windows.Forms;

namespace IxveRix.DataLayer
{
    public partial class OrderDL
    {
        /// <summary>
        /// Returns an empty list when Id is null or when no order matches, and null when anything
        /// inside the try block throws. Callers must treat these two results differently. A null
        /// result means the read failed; an empty list means there was nothing to read.
        /// </summary>
        public List<Defination.Order> Read_Order_MAT(string Id)
        {
            // The connection call is also inside this try, so a failure to connect takes the same
            // message-box-and-null path as a failed query or a bad column value.
            try
            {
                // The connection goes into the class field cn rather than a local, so other
                // members of OrderDL that use cn see this connection. This method closes only the
                // reader, not cn.
                cn = objCmp.ConnectForReader(0);
                string cmdText = "";
                List<Defination.Order> oItems = new List<Defination.Order>();

                // A null Id gives no parts at all, so no query is run and an empty list is
                // returned. A value such as "12, 15" gives two parts, and their spaces are
                // trimmed when they are bound.
                string[] idParts = Id == null ? new string[0] : Id.Split(',');
                // Length is zero only in the null case. Split on an empty string still gives one
                // part, so Id = "" binds a single empty value to @Id0 and runs the query.
                if (idParts.Length == 0)
                    return oItems;
                // One placeholder name is made per id part, in the same order. For "12, 15" this
                // gives @Id0 and @Id1, which become "IN (@Id0,@Id1)" in the query below.
                List<string> idNames = new List<string>();
                for (int i = 0; i < idParts.Length; i++)
                    idNames.Add("@Id" + i);

                // The aliases CustName, AgentName, HasteName, City and SalesName are read back by
                // these exact names in the loop. Renaming an alias here means also changing the
                // matching dt["..."] lookup, or that lookup throws.
                cmdText = "select  IM.* " +
                        ",tb.* " +
                        ", C.AM_AccName CustName " +
                        ",A.AM_AccName AgentName " +
                        ", H.AM_AccName HasteName " +
                        ", AD.AD_City City " +
                        ",F.AM_AccName SalesName " +
                        " ";

                // account_master appears four times, under the aliases C, A, H and F, and each is
                // joined on a different order column. These are comma joins filtered in WHERE, so
                // they act as inner joins. An order whose customer, agent, sales account, account
                // detail or transactions are missing is left out of the result. A customer with
                // several account_detail rows makes the same order appear once per detail row. The
                // derived table tb sums IT_Pcs per IT_Id, so each order gets a single InvQty
                // total.
                cmdText += "  from order_master IM, account_master C, account_master A, account_master H " +
                    ",  account_detail AD " +
                    ",account_master F, " +
                    " (select sum(IT_Pcs) InvQty,IT_Id from order_transaction group by IT_Id) tb " +
                    " where " +
                    " IM.IM_CustId = C.AM_AccId and " +
                    " IM.IM_CustId = AD.AD_AccId and " +
                    " IM.IM_AgentId = A.AM_AccId and " +
                    " F.AM_AccId =  IM.IM_SalesAccId and " +
                    " tb.It_Id =  IM.IM_Id";

                // The haste join is added here rather than in the WHERE clause above, and it is an
                // inner join like the others. The IN list contains only parameter names, never the
                // caller's text, so the id values reach the server only as bound parameters.
                cmdText = cmdText + "  and  IM.IM_HasteId = H.AM_AccId " +
                         "   and  IM.IM_Id IN (" + string.Join(",", idNames) + ") ";

                MySqlCommand cmd = new MySqlCommand(cmdText, cn);
                // Index i pairs each placeholder with its own trimmed part, so " 15" is bound to
                // @Id1 as "15". The number of parameters always equals the number of placeholders
                // built above.
                for (int i = 0; i < idParts.Length; i++)
                    cmd.Parameters.AddWithValue(idNames[i], idParts[i].Trim());
                // The reader stays open on cn for the whole loop. The reader is closed after the
                // loop only when no exception occurs, because the catch block does not close it.
                MySqlDataReader dt = cmd.ExecuteReader();
                // Each row becomes one Order. Rows come back in whatever order the server returns
                // them, because the query has no ORDER BY.
                while (dt.Read())
                {
                    Defination.Order oTrans = new Defination.Order();
                    // Unguarded columns are converted through their text form. A database NULL
                    // gives an empty string, Convert then throws FormatException, and the whole
                    // call returns null. So every column converted without a guard must be
                    // non-null in every matching row.
                    oTrans.Id__IM_Id = Convert.ToInt64(dt["IM_Id"].ToString());
                    oTrans.MacId__IM_MacId = Convert.ToInt32(dt["IM_MacId"].ToString());
                    oTrans.RecordId__IM_RecId = Convert.ToInt32(dt["IM_RecId"].ToString());
                    oTrans.UserId__IM_UserId = Convert.ToInt32(dt["IM_UserId"].ToString());
                    oTrans.Type__IM_Type = dt["IM_Type"].ToString();
                    // The guarded columns are the ones allowed to be NULL. The empty-string test
                    // is what filters out a DBNull value. When a guard skips a column, the
                    // property keeps whatever value a new Order starts with.
                    if (dt["IM_OrderId"].ToString() != "" && dt["IM_OrderId"] != null)
                        oTrans.OrderId__IM_OrderId = Convert.ToInt64(dt["IM_OrderId"].ToString());
                    if (dt["IM_TaxTypeId"] != null && dt["IM_TaxTypeId"].ToString() != "")
                        oTrans.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dt["IM_TaxTypeId"].ToString());
                    if (dt["IM_InvoiceTypeId"] != null && dt["IM_InvoiceTypeId"].ToString() != "")
                        oTrans.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(dt["IM_InvoiceTypeId"].ToString());
                    oTrans.Prefix__IM_Prefix = dt["IM_Prefix"].ToString();
                    oTrans.Suffix__IM_Suffix = dt["IM_Suffix"].ToString();
                    oTrans.InvNo__IM_InvNo = Convert.ToInt32(dt["IM_InvNo"].ToString());
                    // Dates are turned into text and parsed back with Convert.ToDateTime. Both
                    // steps use the current culture, so the round trip depends on the two steps
                    // using the same settings.
                    if (dt["IM_Date"] != null && dt["IM_Date"].ToString() != "")
                        oTrans.Date__IM_Date = Convert.ToDateTime(dt["IM_Date"].ToString());
                    oTrans.InvoiceNumber__IM_InvoiceNo = dt["IM_InvoiceNo"].ToString();
                    if (dt["IM_EntryDate"] != null && dt["IM_EntryDate"].ToString() != "")
                        oTrans.EntryDate__IM_EntryDate = Convert.ToDateTime(dt["IM_EntryDate"].ToString());
                    oTrans.OrderNo__IM_OrderNo = dt["IM_OrderNo"].ToString();
                    if (dt["IM_OrderDate"] != null && dt["IM_OrderDate"].ToString() != "")
                        oTrans.OrderDate__IM_OrderDate = Convert.ToDateTime(dt["IM_OrderDate"].ToString());
                    oTrans.ChallanNo__IM_ChallanNo = dt["IM_ChallanNo"].ToString();
                    if (dt["IM_ChallanDate"] != null && dt["IM_ChallanDate"].ToString() != "")
                        oTrans.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dt["IM_ChallanDate"].ToString());
                    oTrans.LRNo__IM_LRNo = dt["IM_LRNo"].ToString();
                    if (dt["IM_LRDate"] != null && dt["IM_LRDate"].ToString() != "")
                        oTrans.LRDate__IM_LRDate = Convert.ToDateTime(dt["IM_LRDate"].ToString());
                    oTrans.CustRefNo__IM_CustRefNo = dt["IM_CustRefNo"].ToString();
                    oTrans.OtherRef__IM_OtherRef = dt["IM_OtherRef"].ToString();
                    oTrans.BaleNo__IM_BaleNo = dt["IM_BaleNo"].ToString();
                    oTrans.NoOFBale__IM_NoOfBale = Convert.ToInt32(dt["IM_NoOfBale"].ToString());
                    oTrans.CashCredit__IM_CashCredit = dt["IM_CashCredit"].ToString();
                    oTrans.PartyId__IM_CPartyId = Convert.ToInt32(dt["IM_CPartyId"].ToString());
                    oTrans.CustomerId__IM_CustId = Convert.ToInt32(dt["IM_CustId"].ToString());
                    oTrans.CustName = dt["CustName"].ToString();
                    // The party name is not part of the joined query. It comes from a separate
                    // GetAgentName call, made once per row while this reader is still open.
                    oTrans.PartyNameCustomer = GetAgentName(oTrans.PartyId__IM_CPartyId);
                    oTrans.City = dt["City"].ToString();
                    oTrans.CustomerAdd__IM_CustAdd = dt["IM_CustAdd"].ToString();
                    oTrans.PartyId__IM_CPartyId = Convert.ToInt32(dt["IM_CPartyId"].ToString());
                    oTrans.SuppId__IM_SuppId = Convert.ToInt32(dt["IM_SuppId"].ToString());
                    oTrans.SalesAccId__IM_SalesAccId = Convert.ToInt32(dt["IM_SalesAccId"].ToString());
                    if (dt["IM_Tax1AccId"] != null && dt["IM_Tax1AccId"].ToString() != "")
                        oTrans.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(dt["IM_Tax1AccId"].ToString());
                    if (dt["IM_Tax2AccId"] != null && dt["IM_Tax2AccId"].ToString() != "")
                        oTrans.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(dt["IM_Tax2AccId"].ToString());
                    oTrans.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dt["IM_SalesDrAccId"].ToString());
                    oTrans.AgentId__IM_AgentId = Convert.ToInt32(dt["IM_AgentId"].ToString());
                    oTrans.AgentName = dt["AgentName"].ToString();
                    oTrans.SalesAccName = dt["SalesName"].ToString();
                    oTrans.SubAgentId__IM_SubAgentId = Convert.ToInt32(dt["IM_SubAgentId"].ToString());
                    oTrans.HasteId__IM_HasteId = Convert.ToInt32(dt["IM_HasteId"].ToString());
                    oTrans.HasteName = dt["HasteName"].ToString();
                    oTrans.TransportName__IM_Transport = dt["IM_Transport"].ToString();
                    oTrans.From__IM_From = dt["IM_From"].ToString();
                    oTrans.To__IM_To = dt["IM_To"].ToString();
                    oTrans.DeliveryAt__IM_DeliveryAt = dt["IM_DeliveryAt"].ToString();
                    oTrans.Freight__IM_Freight = dt["IM_Freight"].ToString();
                    oTrans.Weight__IM_Weight = dt["IM_Weight"].ToString();
                    oTrans.Courier__IM_Courier = dt["IM_Courier"].ToString();
                    oTrans.Insurance__IM_Insurance = dt["IM_Insurance"].ToString();
                    oTrans.Rno__IM_RNo = dt["IM_Rno"].ToString();
                    oTrans.Remarks1__IM_Remarks1 = dt["IM_Remarks1"].ToString();
                    oTrans.Remarks2__IM_Remarks2 = dt["IM_Remarks2"].ToString();
                    oTrans.Remarks3__IM_Remarks3 = dt["IM_Remarks3"].ToString();
                    oTrans.Note1__IM_Note1 = dt["IM_Note1"].ToString();
                    oTrans.Note2__IM_Note2 = dt["IM_Note2"].ToString();
                    oTrans.Note3__IM_Note3 = dt["IM_Note3"].ToString();
                    // Amount and total columns are parsed as double from their text form, using
                    // the current culture. The matching Perc columns are kept as raw strings, so
                    // any numeric use of a percentage has to parse it later.
                    oTrans.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dt["IM_TotalAmt01"].ToString());
                    oTrans.Charges01Desc__IM_Charges01Desc = dt["IM_Charges01Desc"].ToString();
                    oTrans.Charges01Perc__IM_Charges01Perc = dt["IM_Charges01Perc"].ToString();
                    oTrans.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dt["IM_Charges01Amt"].ToString());
                    oTrans.Charges02Desc__IM_Charges02Desc = dt["IM_Charges02Desc"].ToString();
                    oTrans.Charges02Perc__IM_Charges02Perc = dt["IM_Charges02Perc"].ToString();
                    oTrans.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dt["IM_Charges02Amt"].ToString());
                    oTrans.Charges03Desc__IM_Charges03Desc = dt["IM_Charges03Desc"].ToString();
                    oTrans.Charges03Perc__IM_Charges03Perc = dt["IM_Charges03Perc"].ToString();
                    oTrans.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dt["IM_Charges03Amt"].ToString());
                    oTrans.Charges04Desc__IM_Charges04Desc = dt["IM_Charges04Desc"].ToString();
                    oTrans.Charges04Perc__IM_Charges04Perc = dt["IM_Charges04Perc"].ToString();
                    oTrans.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dt["IM_Charges04Amt"].ToString());
                    oTrans.Charges05Desc__IM_Charges05Desc = dt["IM_Charges05Desc"].ToString();
                    oTrans.Charges05Perc__IM_Charges05Perc = dt["IM_Charges05Perc"].ToString();
                    oTrans.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dt["IM_Charges05Amt"].ToString());
                    oTrans.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dt["IM_TotalAmt02"].ToString());
                    oTrans.Tax01Desc__IM_Tax01Desc = dt["IM_Tax01Desc"].ToString();
                    oTrans.Tax01Perc__IM_Tax01Perc = dt["IM_Tax01Perc"].ToString();
                    oTrans.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dt["IM_Tax01Amt"].ToString());
                    oTrans.Tax02Desc__IM_Tax02Desc = dt["IM_Tax02Desc"].ToString();
                    oTrans.Tax02Perc__IM_Tax02Perc = dt["IM_Tax02Perc"].ToString();
                    oTrans.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dt["IM_Tax02Amt"].ToString());
                    oTrans.Tax03Des__IM_Tax03Desc = dt["IM_Tax03Desc"].ToString();
                    oTrans.Tax03Perc__IM_Tax03Perc = dt["IM_Tax03Perc"].ToString();
                    oTrans.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dt["IM_Tax03Amt"].ToString());
                    oTrans.Tax04Desc__IM_Tax04Desc = dt["IM_Tax04Desc"].ToString();
                    oTrans.Tax04Perc__IM_Tax04Perc = dt["IM_Tax04Perc"].ToString();
                    oTrans.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dt["IM_Tax04Amt"].ToString());
                    oTrans.Tax05Desc__IM_Tax05Desc = dt["IM_Tax05Desc"].ToString();
                    oTrans.Tax05Perc__IM_Tax05Perc = dt["IM_Tax05Perc"].ToString();
                    oTrans.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dt["IM_Tax05Amt"].ToString());
                    oTrans.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dt["IM_TotalAmt03"].ToString());
                    oTrans.Charges06Desc__IM_Charges06Desc = dt["IM_Charges06Desc"].ToString();
                    oTrans.Charges06Perc__IM_Charges06Perc = dt["IM_Charges06Perc"].ToString();
                    oTrans.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dt["IM_Charges06Amt"].ToString());
                    oTrans.Charges07Desc__IM_Charges07Desc = dt["IM_Charges07Desc"].ToString();
                    oTrans.Charges07Perc__IM_Charges07Perc = dt["IM_Charges07Perc"].ToString();
                    oTrans.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dt["IM_Charges07Amt"].ToString());
                    oTrans.Charges08Desc__IM_Charges08Desc = dt["IM_Charges08Desc"].ToString();
                    oTrans.Charges08Perc__IM_Charges08Perc = dt["IM_Charges08Perc"].ToString();
                    oTrans.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dt["IM_Charges08Amt"].ToString());
                    oTrans.Charges09Desc__IM_Charges09Desc = dt["IM_Charges09Desc"].ToString();
                    oTrans.Charges09Perc__IM_Charges09Perc = dt["IM_Charges09Perc"].ToString();
                    oTrans.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dt["IM_Charges09Amt"].ToString());
                    oTrans.Charges10Desc__IM_Charges10Desc = dt["IM_Charges10Desc"].ToString();
                    oTrans.Charges10Perc__IM_Charges10Perc = dt["IM_Charges10Perc"].ToString();
                    oTrans.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dt["IM_Charges10Amt"].ToString());
                    oTrans.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dt["IM_TotalAmt04"].ToString());
                    oTrans.tax06Desc__IM_Tax06Desc = dt["IM_Tax06Desc"].ToString();
                    oTrans.Tax06Perc__IM_Tax06Perc = dt["IM_Tax06Perc"].ToString();
                    oTrans.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dt["IM_Tax06Amt"].ToString());
                    oTrans.tax07Desc__IM_Tax07Desc = dt["IM_Tax07Desc"].ToString();
                    oTrans.Tax07Perc__IM_Tax07Perc = dt["IM_Tax07Perc"].ToString();
                    oTrans.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dt["IM_Tax07Amt"].ToString());
                    oTrans.tax08Desc__IM_Tax08Desc = dt["IM_Tax08Desc"].ToString();
                    oTrans.Tax08Perc__IM_Tax08Perc = dt["IM_Tax08Perc"].ToString();
                    oTrans.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dt["IM_Tax08Amt"].ToString());
                    oTrans.tax09Desc__IM_Tax09Desc = dt["IM_Tax09Desc"].ToString();
                    oTrans.Tax09Perc__IM_Tax09Perc = dt["IM_Tax09Perc"].ToString();
                    oTrans.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dt["IM_Tax09Amt"].ToString());
                    oTrans.tax10Desc__IM_Tax10Desc = dt["IM_Tax10Desc"].ToString();
                    oTrans.Tax10Perc__IM_Tax10Perc = dt["IM_Tax10Perc"].ToString();
                    oTrans.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dt["IM_Tax10Amt"].ToString());
                    oTrans.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dt["IM_TotalAmt05"].ToString());
                    oTrans.Charges11Desc__IM_Charges11Desc = dt["IM_Charges11Desc"].ToString();
                    oTrans.Charges11Perc__IM_Charges11Perc = dt["IM_Charges11Perc"].ToString();
                    oTrans.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dt["IM_Charges11Amt"].ToString());
                    oTrans.Charges12Desc__IM_Charges12Desc = dt["IM_Charges12Desc"].ToString();
                    oTrans.Charges12Perc__IM_Charges12Perc = dt["IM_Charges12Perc"].ToString();
                    oTrans.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dt["IM_Charges12Amt"].ToString());
                    oTrans.Charges13Desc__IM_Charges13Desc = dt["IM_Charges13Desc"].ToString();
                    oTrans.Charges13Perc__IM_Charges13Perc = dt["IM_Charges13Perc"].ToString();
                    oTrans.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dt["IM_Charges13Amt"].ToString());
                    oTrans.Charges14Desc__IM_Charges14Desc = dt["IM_Charges14Desc"].ToString();
                    oTrans.Charges14Perc__IM_Charges14Perc = dt["IM_Charges14Perc"].ToString();
                    oTrans.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dt["IM_Charges14Amt"].ToString());
                    oTrans.Charges15Desc__IM_Charges15Desc = dt["IM_Charges15Desc"].ToString();
                    oTrans.Charges15Perc__IM_Charges15Perc = dt["IM_Charges15Perc"].ToString();
                    oTrans.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dt["IM_Charges15Amt"].ToString());
                    oTrans.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dt["IM_TotalAmt06"].ToString());
                    oTrans.RoundOff__IM_RndOff = Convert.ToDouble(dt["IM_RndOff"].ToString());
                    oTrans.BillAmt__IM_BillAmt = Convert.ToDouble(dt["IM_BillAmt"].ToString());
                    // ReceivedAmount is not read from any column in this method. The pending
                    // amount therefore subtracts whatever value a fresh Order holds. For example,
                    // if that value is 0, a BillAmt of 1500 gives a PendingAmount of 1500.
                    oTrans.PendingAmount = oTrans.BillAmt__IM_BillAmt - oTrans.ReceivedAmount;
                    oTrans.AddInStock__IM_AddInStock = dt["IM_AddInStock"].ToString();
                    // The voucher id is read as a 64-bit value, like the order id, while most
                    // other ids here are 32-bit. A voucher id above Int32.MaxValue still converts.
                    oTrans.VoucherId__IM_VoucherId = Convert.ToInt64(dt["IM_VoucherId"].ToString());
                    oTrans.PymtDays__IM_PymtDays = Convert.ToInt32(dt["IM_PymtDays"].ToString());
                    oTrans.PaymentRemarks__IM_PaymentRemarks = dt["IM_PaymentRemarks"].ToString();
                    // When this guard skips the column, ChallanId keeps the value a new Order
                    // starts with, rather than being set to an empty string.
                    if (dt["IM_ChallanIds"] != null && dt["IM_ChallanIds"].ToString() != "")
                        oTrans.ChallanId__IM_ChallanIds = dt["IM_ChallanIds"].ToString();
                    oTrans.Paid__IM_Paid = dt["IM_Paid"].ToString();
                    oTrans.Cleared__IM_Cleared = dt["IM_Cleared"].ToString();
                    if (dt["IM_DiscPer"].ToString() != "" && dt["IM_DiscPer"] != null)
                        oTrans.DiscPer__IM_DiscPer = Convert.ToDouble(dt["IM_DiscPer"].ToString());
                    oTrans.RcvdChallan__IM_RcvdChallan = dt["IM_RcvdChallan"].ToString();
                    // InvQty comes from the tb sum, not from order_master. The inner join on tb
                    // means every returned order has transaction rows. The guard still matters
                    // because SUM returns NULL when every IT_Pcs value in the group is NULL.
                    if (dt["InvQty"] != null && dt["InvQty"].ToString() != "")
                        oTrans.InvQty = Convert.ToDouble(dt["InvQty"].ToString());
                    // Orders are added in read order, so list positions match the order of the
                    // reader's rows.
                    oItems.Add(oTrans);
                }
                // Closing the reader frees cn for the next command. Without this, a later reader
                // on the same connection would fail while this one is still open.
                dt.Close();




                // The list may be empty even for a non-empty Id. This happens when no id matches,
                // or when a matching order fails one of the inner joins.
                return oItems;
            }
            catch (Exception Ex)
            {
                // The message is built from the runtime type name and the current method's name.
                // For OrderDL it reads "Err ~ OrderDL ~  Read_Order_MAT()  :   " followed by the
                // exception message and its source.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                // The message box blocks until the user dismisses it. The log write on the next
                // line happens only after that, so on a non-interactive host the log entry waits
                // on the dialog.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // A null return tells the caller that the read failed. Any orders already added to
                // the list before the exception are discarded along with it.
                return null;
            }
        }
    }
}
