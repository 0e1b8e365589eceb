/*
 * Loads one purchase bill by its id for the jobwork return screen and returns it as a
 * Defination.Purchase. A single MySQL query joins the bill header with three account names, the
 * customer's city, the summed meters and pieces of its transaction rows, and the summed receipts
 * from the reference table. Each header column is copied into the object, and the received status
 * is derived from the receipts. Read_RcvdMTrs then fills the received quantity for the row, and
 * after the reader is closed Read_Transaction_Data_JobWorkTransaction adds the line items to the
 * same object. Any exception is shown in a message box, written to the log, and turned into a null
 * result.
 */
using System;
using Microsoft.Office.Interop.Excel;
using System.Windows.Forms;
using System.Linq;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;
using Weldano;
using ClassLibrary1;
using LorraTor;
using ABM6_Account.DataLayer;
using ABM6_Account.Defination;
using ABM6_Item.DataLayer;
using ABM6_Item.Defination;
using ABM6_Voucher.DataLayer;
using ABM6_Voucher.Defination;
using ABM6_Reference.DataLayer;
using ABM6_Reference.Defination;
using ABM6_Challan.DataLayer;
using ABM6_Challan.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
       /// <summary>
       /// Id is used three ways in the query: as IM_Id of purchase_master, as It_Id of
       /// purchase_transaction for the quantity totals, and as R_RefId of reference for the
       /// receipts. If no header row matches, the loop body never runs and a default Purchase,
       /// still passed through the transaction reader, is returned; callers must also handle null,
       /// which comes back after any exception.
       /// </summary>
       public Defination.Purchase Read_JobworkReturn(Int64 Id)
        {

            try
            {

                // cn is a field of the class, so each call replaces the connection it holds with a
                // new one from objCmp.ConnectForReader().
                cn = objCmp.ConnectForReader();

                Defination.Purchase obj = new Defination.Purchase();

                String sSQL = "";

                // The header query is wrapped as a derived table named A so that the receipt
                // totals can be left joined onto it as a whole.
                sSQL = " select * from ( ";
                // M.* and Tb.* put every purchase_master column and the Mtrs and TotalPcs totals
                // into one row; the same account_master table is aliased three times to get the
                // customer, sales account and agent names.
                sSQL += "  select M.*,Tb.*, A.Am_AccName CustName, B.Am_AccName SalesAccName ,  C.AM_AccName AgentName,D.AD_City City ";
                sSQL += "  from purchase_master M, account_master A , account_master B,account_master C,account_detail D, ";
                // An aggregate without GROUP BY always yields exactly one row, so this cross join
                // adds the totals without multiplying the header row; with no transaction rows
                // both sums are NULL.
                sSQL += "  (select sum(IT_Mtrs) Mtrs,sum(IT_Pcs) TotalPcs from purchase_transaction where It_Id = " + Id + ") Tb  ";
                // These are inner joins, so the bill is found only if its customer, sales account
                // and agent all exist in account_master and the customer has an account_detail
                // row; if the customer has several account_detail rows, several rows come back and
                // the loop keeps the values of the last one.
                sSQL += " where  M.IM_CustId=A.AM_AccId and M.IM_SalesAccId= B.AM_AccId  and M.IM_AgentId = C.AM_AccID  and A.Am_AccID = D.AD_AccId  ";
                sSQL += " and M.IM_Id = " + Id + " ";
                // The left join keeps the bill row even when no receipts exist, and RcvdAmt then
                // comes back as DBNull. Only reference rows of type 'P' or 'PO' for this bill
                // count toward the received amount. R_date is the latest date of the matched rows.
                sSQL += " ) A left join (select sum(R_Amt) RcvdAmt,max(R_date) R_date,R_RefId from reference where     R_RefType in ('P','PO')  and R_RefId=" + Id + " group by R_RefId ) B on B.R_RefId = A.IM_Id; ";

                // The id is placed into the SQL text as a number rather than passed as a
                // parameter, so the Int64 value is formatted straight into the statement.
                MySqlCommand cmd = new MySqlCommand(sSQL, cn);
                MySqlDataReader DR = cmd.ExecuteReader();

                // Normally one row is read; every assignment below overwrites the previous one, so
                // with duplicate rows the last row wins.
                while (DR.Read())
                {
                    // Columns read without a guard must hold a value: a NULL column turns into ""
                    // through ToString(), and Convert.ToInt64("") or Convert.ToInt32("") throws a
                    // FormatException, which sends control to the catch block and makes the method
                    // return null.
                    obj.Id__IM_Id = Convert.ToInt64(DR["IM_Id"].ToString());
                    obj.MacId__IM_MacId = Convert.ToInt32(DR["IM_MacId"].ToString());
                    obj.RecordId__IM_RecId = Convert.ToInt32(DR["IM_RecId"].ToString());
                    obj.UserId__IM_UserId = Convert.ToInt32(DR["IM_UserId"].ToString());
                    obj.Type__IM_Type = DR["IM_Type"].ToString();
                    // The reader's indexer returns DBNull.Value rather than null for a SQL NULL,
                    // so the null test alone never skips; the empty-string test is what leaves
                    // TaxTypeId at its default when the column is NULL.
                    if (DR["IM_TaxTypeId"] != null && DR["IM_TaxTypeId"].ToString() != "")
                        obj.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(DR["IM_TaxTypeId"].ToString());
                    if (DR["IM_InvoiceTypeId"] != null && DR["IM_InvoiceTypeId"].ToString() != "")
                        obj.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(DR["IM_InvoiceTypeId"].ToString());
                    obj.Prefix__IM_Prefix = DR["IM_Prefix"].ToString();
                    obj.Suffix__IM_Suffix = DR["IM_Suffix"].ToString();
                    obj.InvNo__IM_InvNo = Convert.ToInt32(DR["IM_InvNo"].ToString());
                    // Nullable dates use the same guard, so a NULL IM_Date leaves Date__IM_Date at
                    // whatever the new Purchase object starts with instead of failing in
                    // Convert.ToDateTime.
                    if (DR["IM_Date"] != null && DR["IM_Date"].ToString() != "")
                        obj.Date__IM_Date = Convert.ToDateTime(DR["IM_Date"].ToString());
                    obj.InvoiceNumber__IM_InvoiceNo = DR["IM_InvoiceNo"].ToString();
                    if (DR["IM_EntryDate"] != null && DR["IM_EntryDate"].ToString() != "")
                        obj.EntryDate__IM_EntryDate = Convert.ToDateTime(DR["IM_EntryDate"].ToString());
                    obj.OrderNo__IM_OrderNo = DR["IM_OrderNo"].ToString();
                    if (DR["IM_OrderDate"] != null && DR["IM_OrderDate"].ToString() != "")
                        obj.OrderDate__IM_OrderDate = Convert.ToDateTime(DR["IM_OrderDate"].ToString());
                    obj.ChallanNo__IM_ChallanNo = DR["IM_ChallanNo"].ToString();
                    if (DR["IM_ChallanDate"] != null && DR["IM_ChallanDate"].ToString() != "")
                        obj.ChallanDate__IM_ChallanDate = Convert.ToDateTime(DR["IM_ChallanDate"].ToString());
                    obj.LRNo__IM_LRNo = DR["IM_LRNo"].ToString();
                    if (DR["IM_LRDate"] != null && DR["IM_LRDate"].ToString() != "")
                        obj.LRDate__IM_LRDate = Convert.ToDateTime(DR["IM_LRDate"].ToString());
                    obj.CustRefNo__IM_CustRefNo = DR["IM_CustRefNo"].ToString();
                    obj.OtherRef__IM_OtherRef = DR["IM_OtherRef"].ToString();
                    obj.BaleNo__IM_BaleNo = DR["IM_BaleNo"].ToString();
                    // IM_NoOfBale has no guard, so a NULL bale count makes the whole read fail and
                    // return null.
                    obj.NoOFBale__IM_NoOfBale = Convert.ToInt32(DR["IM_NoOfBale"].ToString());
                    obj.CashCredit__IM_CashCredit = DR["IM_CashCredit"].ToString();
                    obj.PartyId__IM_CPartyId = Convert.ToInt32(DR["IM_CPartyId"].ToString());
                    obj.CustomerId__IM_CustId = Convert.ToInt32(DR["IM_CustId"].ToString());
                    // CustName, SalesAccName, AgentName and City are not purchase_master columns;
                    // they come from the aliases in the select list.
                    obj.CustName = DR["CustName"].ToString();
                    obj.CustomerAdd__IM_CustAdd = DR["IM_CustAdd"].ToString();
                    obj.SuppPartyId__IM_SPartyId = Convert.ToInt32(DR["IM_SPartyId"].ToString());
                    obj.SuppId__IM_SuppId = Convert.ToInt32(DR["IM_SuppId"].ToString());
                    obj.SalesAccId__IM_SalesAccId = Convert.ToInt32(DR["IM_SalesAccId"].ToString());
                    obj.SalesAccName = DR["SalesAccName"].ToString();
                    if (DR["IM_Tax1AccId"] != null && DR["IM_Tax1AccId"].ToString() != "")
                        obj.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(DR["IM_Tax1AccId"].ToString());
                    if (DR["IM_Tax2AccId"] != null && DR["IM_Tax2AccId"].ToString() != "")
                        obj.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(DR["IM_Tax2AccId"].ToString());
                    obj.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(DR["IM_SalesDrAccId"].ToString());
                    obj.AgentId__IM_AgentId = Convert.ToInt32(DR["IM_AgentId"].ToString());
                    obj.AgentName = DR["AgentName"].ToString();
                    obj.City = DR["City"].ToString();
                    obj.SubAgentId__IM_SubAgentId = Convert.ToInt32(DR["IM_SubAgentId"].ToString());
                    obj.HasteId__IM_HasteId = Convert.ToInt32(DR["IM_HasteId"].ToString());
                    obj.TransportName__IM_Transport = DR["IM_Transport"].ToString();
                    obj.From__IM_From = DR["IM_From"].ToString();
                    obj.To__IM_To = DR["IM_To"].ToString();
                    obj.DeliveryAt__IM_DeliveryAt = DR["IM_DeliveryAt"].ToString();
                    obj.Freight__IM_Freight = DR["IM_Freight"].ToString();
                    obj.Weight__IM_Weight = DR["IM_Weight"].ToString();
                    obj.Courier__IM_Courier = DR["IM_Courier"].ToString();
                    obj.Insurance__IM_Insurance = DR["IM_Insurance"].ToString();
                    obj.Rno__IM_RNo = DR["IM_Rno"].ToString();
                    obj.Remarks1__IM_Remarks1 = DR["IM_Remarks1"].ToString();
                    obj.Remarks2__IM_Remarks2 = DR["IM_Remarks2"].ToString();
                    obj.Remarks3__IM_Remarks3 = DR["IM_Remarks3"].ToString();
                    obj.Note1__IM_Note1 = DR["IM_Note1"].ToString();
                    obj.Note2__IM_Note2 = DR["IM_Note2"].ToString();
                    obj.Note3__IM_Note3 = DR["IM_Note3"].ToString();
                    obj.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(DR["IM_TotalAmt01"].ToString());
                    obj.Charges01Desc__IM_Charges01Desc = DR["IM_Charges01Desc"].ToString();
                    obj.Charges01Perc__IM_Charges01Perc = DR["IM_Charges01Perc"].ToString();
                    obj.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(DR["IM_Charges01Amt"].ToString());
                    obj.Charges02Desc__IM_Charges02Desc = DR["IM_Charges02Desc"].ToString();
                    obj.Charges02Perc__IM_Charges02Perc = DR["IM_Charges02Perc"].ToString();
                    obj.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(DR["IM_Charges02Amt"].ToString());
                    obj.Charges03Desc__IM_Charges03Desc = DR["IM_Charges03Desc"].ToString();
                    obj.Charges03Perc__IM_Charges03Perc = DR["IM_Charges03Perc"].ToString();
                    obj.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(DR["IM_Charges03Amt"].ToString());
                    obj.Charges04Desc__IM_Charges04Desc = DR["IM_Charges04Desc"].ToString();
                    obj.Charges04Perc__IM_Charges04Perc = DR["IM_Charges04Perc"].ToString();
                    obj.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(DR["IM_Charges04Amt"].ToString());
                    obj.Charges05Desc__IM_Charges05Desc = DR["IM_Charges05Desc"].ToString();
                    obj.Charges05Perc__IM_Charges05Perc = DR["IM_Charges05Perc"].ToString();
                    obj.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(DR["IM_Charges05Amt"].ToString());
                    obj.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(DR["IM_TotalAmt02"].ToString());
                    obj.Tax01Desc__IM_Tax01Desc = DR["IM_Tax01Desc"].ToString();
                    obj.Tax01Perc__IM_Tax01Perc = DR["IM_Tax01Perc"].ToString();
                    obj.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(DR["IM_Tax01Amt"].ToString());
                    obj.Tax02Desc__IM_Tax02Desc = DR["IM_Tax02Desc"].ToString();
                    obj.Tax02Perc__IM_Tax02Perc = DR["IM_Tax02Perc"].ToString();
                    obj.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(DR["IM_Tax02Amt"].ToString());
                    obj.Tax03Des__IM_Tax03Desc = DR["IM_Tax03Desc"].ToString();
                    obj.Tax03Perc__IM_Tax03Perc = DR["IM_Tax03Perc"].ToString();
                    obj.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(DR["IM_Tax03Amt"].ToString());
                    obj.Tax04Desc__IM_Tax04Desc = DR["IM_Tax04Desc"].ToString();
                    obj.Tax04Perc__IM_Tax04Perc = DR["IM_Tax04Perc"].ToString();
                    obj.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(DR["IM_Tax04Amt"].ToString());
                    obj.Tax05Desc__IM_Tax05Desc = DR["IM_Tax05Desc"].ToString();
                    obj.Tax05Perc__IM_Tax05Perc = DR["IM_Tax05Perc"].ToString();
                    obj.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(DR["IM_Tax05Amt"].ToString());
                    obj.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(DR["IM_TotalAmt03"].ToString());
                    obj.Charges06Desc__IM_Charges06Desc = DR["IM_Charges06Desc"].ToString();
                    obj.Charges06Perc__IM_Charges06Perc = DR["IM_Charges06Perc"].ToString();
                    obj.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(DR["IM_Charges06Amt"].ToString());
                    obj.Charges07Desc__IM_Charges07Desc = DR["IM_Charges07Desc"].ToString();
                    obj.Charges07Perc__IM_Charges07Perc = DR["IM_Charges07Perc"].ToString();
                    obj.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(DR["IM_Charges07Amt"].ToString());
                    obj.Charges08Desc__IM_Charges08Desc = DR["IM_Charges08Desc"].ToString();
                    obj.Charges08Perc__IM_Charges08Perc = DR["IM_Charges08Perc"].ToString();
                    obj.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(DR["IM_Charges08Amt"].ToString());
                    obj.Charges09Desc__IM_Charges09Desc = DR["IM_Charges09Desc"].ToString();
                    obj.Charges09Perc__IM_Charges09Perc = DR["IM_Charges09Perc"].ToString();
                    obj.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(DR["IM_Charges09Amt"].ToString());
                    obj.Charges10Desc__IM_Charges10Desc = DR["IM_Charges10Desc"].ToString();
                    obj.Charges10Perc__IM_Charges10Perc = DR["IM_Charges10Perc"].ToString();
                    obj.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(DR["IM_Charges10Amt"].ToString());
                    // The tax06 to tax10 description properties start with a lower-case t, unlike
                    // the other tax properties, and must be written that way.
                    obj.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(DR["IM_TotalAmt04"].ToString());
                    obj.tax06Desc__IM_Tax06Desc = DR["IM_Tax06Desc"].ToString();
                    obj.Tax06Perc__IM_Tax06Perc = DR["IM_Tax06Perc"].ToString();
                    obj.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(DR["IM_Tax06Amt"].ToString());
                    obj.tax07Desc__IM_Tax07Desc = DR["IM_Tax07Desc"].ToString();
                    obj.Tax07Perc__IM_Tax07Perc = DR["IM_Tax07Perc"].ToString();
                    obj.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(DR["IM_Tax07Amt"].ToString());
                    obj.tax08Desc__IM_Tax08Desc = DR["IM_Tax08Desc"].ToString();
                    obj.Tax08Perc__IM_Tax08Perc = DR["IM_Tax08Perc"].ToString();
                    obj.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(DR["IM_Tax08Amt"].ToString());
                    obj.tax09Desc__IM_Tax09Desc = DR["IM_Tax09Desc"].ToString();
                    obj.Tax09Perc__IM_Tax09Perc = DR["IM_Tax09Perc"].ToString();
                    obj.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(DR["IM_Tax09Amt"].ToString());
                    obj.tax10Desc__IM_Tax10Desc = DR["IM_Tax10Desc"].ToString();
                    obj.Tax10Perc__IM_Tax10Perc = DR["IM_Tax10Perc"].ToString();
                    obj.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(DR["IM_Tax10Amt"].ToString());
                    obj.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(DR["IM_TotalAmt05"].ToString());
                    obj.Charges11Desc__IM_Charges11Desc = DR["IM_Charges11Desc"].ToString();
                    obj.Charges11Perc__IM_Charges11Perc = DR["IM_Charges11Perc"].ToString();
                    obj.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(DR["IM_Charges11Amt"].ToString());
                    obj.Charges12Desc__IM_Charges12Desc = DR["IM_Charges12Desc"].ToString();
                    obj.Charges12Perc__IM_Charges12Perc = DR["IM_Charges12Perc"].ToString();
                    obj.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(DR["IM_Charges12Amt"].ToString());
                    obj.Charges13Desc__IM_Charges13Desc = DR["IM_Charges13Desc"].ToString();
                    obj.Charges13Perc__IM_Charges13Perc = DR["IM_Charges13Perc"].ToString();
                    obj.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(DR["IM_Charges13Amt"].ToString());
                    obj.Charges14Desc__IM_Charges14Desc = DR["IM_Charges14Desc"].ToString();
                    obj.Charges14Perc__IM_Charges14Perc = DR["IM_Charges14Perc"].ToString();
                    obj.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(DR["IM_Charges14Amt"].ToString());
                    obj.Charges15Desc__IM_Charges15Desc = DR["IM_Charges15Desc"].ToString();
                    obj.Charges15Perc__IM_Charges15Perc = DR["IM_Charges15Perc"].ToString();
                    obj.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(DR["IM_Charges15Amt"].ToString());
                    obj.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(DR["IM_TotalAmt06"].ToString());
                    // Round-off and bill amount are read here; BillAmt__IM_BillAmt is the value
                    // compared below against the received amount.
                    obj.RoundOff__IM_RndOff = Convert.ToDouble(DR["IM_RndOff"].ToString());
                    obj.BillAmt__IM_BillAmt = Convert.ToDouble(DR["IM_BillAmt"].ToString());
                    // IM_RcvdDate is stored as read from the header, separately from ReceivedDate,
                    // which is derived below from the reference rows.
                    if (DR["IM_RcvdDate"] != null && DR["IM_RcvdDate"].ToString() != "")
                        obj.RcvdDate__IM_RcvdDate = Convert.ToDateTime(DR["IM_RcvdDate"].ToString());
                    obj.PendingAmount = obj.BillAmt__IM_BillAmt - obj.NetAmt__IM_NetAmt;
                    
                    if (obj.BillAmt__IM_BillAmt == obj.NetAmt__IM_NetAmt)
                        obj.ReceivedClear = "T";
                    // An empty string here means no reference row of type P or PO matched the
                    // bill, and ReceivedAmount becomes 0 while ReceivedDate keeps its default.
                    if (DR["RcvdAmt"] != null && DR["RcvdAmt"].ToString() != "")
                    {
                        obj.ReceivedAmount = Convert.ToDouble(DR["RcvdAmt"].ToString());
                        if (DR["R_date"] != null && DR["R_date"].ToString() != "")
                            obj.ReceivedDate = Convert.ToDateTime(DR["R_date"].ToString());
                    }
                    else
                        obj.ReceivedAmount = 0;

                    // ReceivedClear is set on every row read: "T" only when the bill amount equals
                    // the received total exactly as doubles, otherwise "F". For a bill of 1180
                    // with receipts of 500 and 680, RcvdAmt is 1180 and the result is "T"; with
                    // only the 500 receipt it is "F".
                    if (obj.BillAmt__IM_BillAmt == obj.ReceivedAmount)
                        obj.ReceivedClear = "T";
                    else
                        obj.ReceivedClear = "F";

                    // The nine Chrg amounts and NetAmt__IM_NetAmt are copied only when some amount
                    // has been received; with no receipts they keep the values the new Purchase
                    // object starts with.
                    if (obj.ReceivedAmount > 0)
                    {
                        obj.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(DR["IM_Chrg1Amt"].ToString());
                        obj.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(DR["IM_Chrg2Amt"].ToString());
                        obj.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(DR["IM_Chrg3Amt"].ToString());
                        obj.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(DR["IM_Chrg4Amt"].ToString());
                        obj.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(DR["IM_Chrg5Amt"].ToString());
                        obj.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(DR["IM_Chrg6Amt"].ToString());
                        obj.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(DR["IM_Chrg7Amt"].ToString());
                        obj.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(DR["IM_Chrg8Amt"].ToString());
                        obj.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(DR["IM_Chrg9Amt"].ToString());
                        obj.NetAmt__IM_NetAmt = Convert.ToDouble(DR["IM_NetAmt"].ToString());
                    }
                    obj.TotalQty = Convert.ToDouble(DR["Mtrs"].ToString());
                    obj.InvQty = Convert.ToDouble(DR["TotalPcs"].ToString());

                    // Read_RcvdMTrs is called once per row read, with the bill id and its prefix,
                    // and its result is stored as RcvdQty.
                    obj.RcvdQty = Read_RcvdMTrs(obj.Id__IM_Id, obj.Prefix__IM_Prefix );
               
                    obj.AddInStock__IM_AddInStock = DR["IM_AddInStock"].ToString();
                    // IM_VoucherId is read as Int64 to match the 64-bit bill id, while most other
                    // ids in this method are read as Int32.
                    obj.VoucherId__IM_VoucherId = Convert.ToInt64(DR["IM_VoucherId"].ToString());
                    obj.PymtDays__IM_PymtDays = Convert.ToInt32(DR["IM_PymtDays"].ToString());
                    obj.PaymentRemarks__IM_PaymentRemarks = DR["IM_PaymentRemarks"].ToString();
                    obj.ChallanId__IM_ChallanIds = DR["IM_ChallanIds"].ToString();
                    obj.Paid__IM_Paid = DR["IM_Paid"].ToString();
                    obj.Cleared__IM_Cleared = DR["IM_Cleared"].ToString();
                }
                // The reader is closed here before the line items are loaded, so the next method
                // starts with no reader open from this query.
                DR.Close();

                // The object is passed by ref and the line items are added to it using the same
                // Id; this runs even when no header row was found.
                Read_Transaction_Data_JobWorkTransaction(ref obj, Id);

                return obj;
            }
            catch (Exception err)
            {
                // The message has the form "Err ~ <runtime type name> ~  <method name>()  :
                // <error message> Source : <source>", built from reflection so it names this
                // method without a hard-coded string.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;

                // MessageBox.Show is modal, so the log entry on the next line is written only
                // after the user closes the dialog.
                MessageBox.Show(LogMessage);

                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning null here is the only failure signal; the exception itself does not
                // reach the caller.
                return null;
            }
        }

    }
}
