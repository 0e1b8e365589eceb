/*
 * Loads one purchase challan record by its numeric id from a MySQL database and returns it as a
 * fully populated PChallan object, or null when anything throws. The method builds a single SELECT
 * that joins the challan master row to the account and branch tables for display names, then
 * copies each column into the matching property, converting through strings. After the row is read
 * and the reader closed, a second lookup through referenceD attaches the related "OA" detail rows
 * to the same object. Errors are reported three ways at once: a message box, the exception log on
 * oGlobal, and a null return to the caller.
 */
using System;
using System.Linq;
using MySql.Data.MySqlClient;
using LorraTor;
using System.Windows.Forms;
using ABM6_reference;

namespace ABM6_Challan.DataLayer
{
    public partial class PChallanDL
    {

        #region READ DATA
        //********************No Base Class*******************
        public ABM6_Challan.Defination.PChallan Read_Challan_LR(Int64 Id)
        {
            // Declared outside the try block so the catch handler can still see the reader and
            // close it if the failure happened while rows were being read.
            MySqlDataReader dr = null;
            try
            {

                // Assigns the shared cn field rather than a local, so the connection is the one
                // held by this PChallanDL instance; the command below runs on whatever this call
                // returns.
                cn = objCmp.ConnectForReader(0);
                // Created before the query runs, so if no row matches the id, the loop never runs
                // and this object is still returned with only its constructor defaults, plus the
                // RefD list read further down.
                ABM6_Challan.Defination.PChallan Clm = new Defination.PChallan();

                string Qur = "";

                // Selects every master column plus four display names: the customer name and two
                // party names come from account_master, joined three times under the aliases C, A
                // and H, and the sales account name comes from branch_master under S.
                Qur = " select  IM.*, C.AM_AccName CustName ,A.AM_AccName Expense1 , H.AM_AccName Expense2 , S.BM_AccName SalesAccName  ";
                Qur = Qur + " from purchasechallan_master IM, account_master C, account_master A, account_master H, branch_master S";
                // The joins are inner joins written in the WHERE clause, so a challan whose
                // customer, C-party, S-party or sales account id has no matching row returns
                // nothing at all. Id is an Int64, so its concatenated text is only digits and an
                // optional minus sign.
                Qur = Qur + " where    IM.IM_Id=" + Id + " and  IM.IM_CustId = C.AM_AccId and  IM.IM_CPartyId = A.AM_AccId ";
                Qur = Qur + " and  IM.IM_SPartyId = H.AM_AccId  and  IM.IM_SalesAccId = S.BM_AccId ";

                MySqlCommand cmd = new MySqlCommand(Qur, cn);

                // Runs synchronously on the open connection; the reader must be closed before
                // referenceD issues its own query further down.
                dr = cmd.ExecuteReader();

                // A matching id is expected to yield one row; if several rows came back, each
                // later row would overwrite the properties set by the one before, and the last row
                // wins.
                while (dr.Read())
                {

                    // Every value is read as text first and then parsed. A SQL NULL reaches
                    // ToString() as DBNull, which gives an empty string, so an unguarded numeric
                    // or date column that is NULL makes Convert throw a FormatException and sends
                    // control to the catch block.
                    Clm.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    Clm.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    Clm.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    Clm.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    Clm.Type__IM_Type = Convert.ToString(dr["IM_Type"].ToString());
                    // This is the pattern for nullable columns. The empty-string test is what
                    // catches SQL NULL, because the reader hands back DBNull rather than a C#
                    // null. When the test fails, the property keeps its default instead of
                    // throwing.
                    if ((Convert.ToString(dr["IM_OrderId"].ToString()) != "") && (dr["IM_OrderId"] != null))
                    {
                        Clm.OrderId__IM_OrderId = Convert.ToInt64(dr["IM_OrderId"].ToString());
                    }
                    if ((dr["IM_TaxTypeId"] != null) && (Convert.ToString(dr["IM_TaxTypeId"].ToString()) != ""))
                    {
                        Clm.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dr["IM_TaxTypeId"].ToString());
                    }
                    if ((dr["IM_InvoiceTypeId"] != null) && (Convert.ToString(dr["IM_InvoiceTypeId"].ToString()) != ""))
                    {
                        Clm.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(dr["IM_InvoiceTypeId"].ToString());
                    }
                    Clm.Prefix__IM_Prefix = Convert.ToString(dr["IM_Prefix"].ToString());
                    Clm.Suffix__IM_Suffix = Convert.ToString(dr["IM_Suffix"].ToString());
                    // Unlike OrderId or TaxTypeId, InvNo has no empty check, so a NULL or
                    // non-numeric invoice number aborts the whole read and the method returns
                    // null.
                    Clm.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    // Date and time columns are turned into text and parsed back with
                    // Convert.ToDateTime, which uses the current thread culture. The text the
                    // reader produces must therefore parse under that same culture, or the read
                    // fails.
                    if ((dr["IM_Date"] != null) && (Convert.ToString(dr["IM_Date"].ToString()) != ""))
                    {
                        Clm.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    if ((dr["IM_Time"] != null) && (Convert.ToString(dr["IM_Time"].ToString()) != ""))
                    {
                        Clm.Time__IM_Time = Convert.ToDateTime(dr["IM_Time"].ToString());
                    }
                    Clm.InvoiceNumber__IM_InvoiceNo = Convert.ToString(dr["IM_InvoiceNo"].ToString());
                    if ((dr["IM_EntryDate"] != null) && (Convert.ToString(dr["IM_EntryDate"].ToString()) != ""))
                    {
                        Clm.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    Clm.OrderNo__IM_OrderNo = Convert.ToString(dr["IM_OrderNo"].ToString());
                    if ((dr["IM_OrderDate"] != null) && (Convert.ToString(dr["IM_OrderDate"].ToString()) != ""))
                    {
                        Clm.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                    }
                    Clm.ChallanNo__IM_ChallanNo = Convert.ToString(dr["IM_ChallanNo"].ToString());
                    if ((dr["IM_ChallanDate"] != null) && (Convert.ToString(dr["IM_ChallanDate"].ToString()) != ""))
                    {
                        Clm.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    Clm.LRNo__IM_LRNo = Convert.ToString(dr["IM_LRNo"].ToString());
                    if ((dr["IM_LRDate"] != null) && (Convert.ToString(dr["IM_LRDate"].ToString()) != ""))
                    {
                        Clm.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    Clm.StrInvNo__IM_StrInvNo = Convert.ToString(dr["IM_StrInvNo"].ToString());
                    Clm.CustRefNo__IM_CustRefNo = Convert.ToString(dr["IM_CustRefNo"].ToString());
                    Clm.OtherRef__IM_OtherRef = Convert.ToString(dr["IM_OtherRef"].ToString());
                    Clm.BaleNo__IM_BaleNo = Convert.ToString(dr["IM_BaleNo"].ToString());
                    // NoOfBale, the party ids, the supplier id and the sales account id below are
                    // all unguarded Int32 parses, so each of these columns must hold a number for
                    // the read to succeed.
                    Clm.NoOFBale__IM_NoOfBale = Convert.ToInt32(dr["IM_NoOfBale"].ToString());
                    Clm.CashCredit__IM_CashCredit = Convert.ToString(dr["IM_CashCredit"].ToString());
                    Clm.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    Clm.Customer2Id__IM_Cust2Id = Convert.ToInt32(dr["IM_Cust2Id"].ToString());
                    Clm.CustomerId__IM_CustId = Convert.ToInt32(dr["IM_CustId"].ToString());
                    // CustName is not a master column. It is the AM_AccName alias from the C join,
                    // looked up through IM_CustId.
                    Clm.CustName = Convert.ToString(dr["CustName"].ToString());
                    Clm.CustomerAdd__IM_CustAdd = Convert.ToString(dr["IM_CustAdd"].ToString());
                    Clm.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    Clm.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    Clm.EwayBillNo__IM_EwayBillNo = Convert.ToString(dr["IM_EwayBillNo"].ToString());
                    Clm.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    if ((dr["IM_Tax1AccId"] != null) && (Convert.ToString(dr["IM_Tax1AccId"].ToString()) != ""))
                    {
                        Clm.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(dr["IM_Tax1AccId"].ToString());
                    }
                    if ((dr["IM_Tax2AccId"] != null) && (Convert.ToString(dr["IM_Tax2AccId"].ToString()) != ""))
                    {
                        Clm.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(dr["IM_Tax2AccId"].ToString());
                    }
                    Clm.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    Clm.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    // Expense1 and Expense2 are the account names joined through IM_CPartyId and
                    // IM_SPartyId, so PartyNameCustomer and PartyNameSupplier hold names, not ids.
                    Clm.PartyNameCustomer = Convert.ToString(dr["Expense1"].ToString());
                    Clm.PartyNameSupplier = Convert.ToString(dr["Expense2"].ToString());
                    Clm.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    Clm.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    Clm.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    Clm.TransportName__IM_Transport = Convert.ToString(dr["IM_Transport"].ToString());
                    Clm.From__IM_From = Convert.ToString(dr["IM_From"].ToString());
                    Clm.To__IM_To = Convert.ToString(dr["IM_To"].ToString());
                    Clm.DeliveryAt__IM_DeliveryAt = Convert.ToString(dr["IM_DeliveryAt"].ToString());
                    Clm.Freight__IM_Freight = Convert.ToString(dr["IM_Freight"].ToString());
                    Clm.Weight__IM_Weight = Convert.ToString(dr["IM_Weight"].ToString());
                    Clm.Courier__IM_Courier = Convert.ToString(dr["IM_Courier"].ToString());
                    Clm.Insurance__IM_Insurance = Convert.ToString(dr["IM_Insurance"].ToString());
                    Clm.Rno__IM_RNo = Convert.ToString(dr["IM_Rno"].ToString());
                    Clm.Remarks1__IM_Remarks1 = Convert.ToString(dr["IM_Remarks1"].ToString());
                    Clm.Remarks2__IM_Remarks2 = Convert.ToString(dr["IM_Remarks2"].ToString());
                    Clm.Remarks3__IM_Remarks3 = Convert.ToString(dr["IM_Remarks3"].ToString());
                    Clm.Note1__IM_Note1 = Convert.ToString(dr["IM_Note1"].ToString());
                    Clm.Note2__IM_Note2 = Convert.ToString(dr["IM_Note2"].ToString());
                    Clm.Note3__IM_Note3 = Convert.ToString(dr["IM_Note3"].ToString());
                    Clm.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    Clm.Charges01Desc__IM_Charges01Desc = Convert.ToString(dr["IM_Charges01Desc"].ToString());
                    Clm.Charges01Perc__IM_Charges01Perc = Convert.ToString(dr["IM_Charges01Perc"].ToString());
                    Clm.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    Clm.Charges02Desc__IM_Charges02Desc = Convert.ToString(dr["IM_Charges02Desc"].ToString());
                    Clm.Charges02Perc__IM_Charges02Perc = Convert.ToString(dr["IM_Charges02Perc"].ToString());
                    Clm.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    Clm.Charges03Desc__IM_Charges03Desc = Convert.ToString(dr["IM_Charges03Desc"].ToString());
                    Clm.Charges03Perc__IM_Charges03Perc = Convert.ToString(dr["IM_Charges03Perc"].ToString());
                    Clm.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    Clm.Charges04Desc__IM_Charges04Desc = Convert.ToString(dr["IM_Charges04Desc"].ToString());
                    Clm.Charges04Perc__IM_Charges04Perc = Convert.ToString(dr["IM_Charges04Perc"].ToString());
                    Clm.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    Clm.Charges05Desc__IM_Charges05Desc = Convert.ToString(dr["IM_Charges05Desc"].ToString());
                    Clm.Charges05Perc__IM_Charges05Perc = Convert.ToString(dr["IM_Charges05Perc"].ToString());
                    Clm.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    Clm.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    Clm.Tax01Desc__IM_Tax01Desc = Convert.ToString(dr["IM_Tax01Desc"].ToString());
                    Clm.Tax01Perc__IM_Tax01Perc = Convert.ToString(dr["IM_Tax01Perc"].ToString());
                    Clm.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    Clm.Tax02Desc__IM_Tax02Desc = Convert.ToString(dr["IM_Tax02Desc"].ToString());
                    Clm.Tax02Perc__IM_Tax02Perc = Convert.ToString(dr["IM_Tax02Perc"].ToString());
                    Clm.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    Clm.Tax03Des__IM_Tax03Desc = Convert.ToString(dr["IM_Tax03Desc"].ToString());
                    Clm.Tax03Perc__IM_Tax03Perc = Convert.ToString(dr["IM_Tax03Perc"].ToString());
                    Clm.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    Clm.Tax04Desc__IM_Tax04Desc = Convert.ToString(dr["IM_Tax04Desc"].ToString());
                    Clm.Tax04Perc__IM_Tax04Perc = Convert.ToString(dr["IM_Tax04Perc"].ToString());
                    Clm.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    Clm.Tax05Desc__IM_Tax05Desc = Convert.ToString(dr["IM_Tax05Desc"].ToString());
                    Clm.Tax05Perc__IM_Tax05Perc = Convert.ToString(dr["IM_Tax05Perc"].ToString());
                    Clm.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    Clm.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    Clm.Charges06Desc__IM_Charges06Desc = Convert.ToString(dr["IM_Charges06Desc"].ToString());
                    Clm.Charges06Perc__IM_Charges06Perc = Convert.ToString(dr["IM_Charges06Perc"].ToString());
                    Clm.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    Clm.Charges07Desc__IM_Charges07Desc = Convert.ToString(dr["IM_Charges07Desc"].ToString());
                    Clm.Charges07Perc__IM_Charges07Perc = Convert.ToString(dr["IM_Charges07Perc"].ToString());
                    Clm.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    Clm.Charges08Desc__IM_Charges08Desc = Convert.ToString(dr["IM_Charges08Desc"].ToString());
                    Clm.Charges08Perc__IM_Charges08Perc = Convert.ToString(dr["IM_Charges08Perc"].ToString());
                    Clm.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    Clm.Charges09Desc__IM_Charges09Desc = Convert.ToString(dr["IM_Charges09Desc"].ToString());
                    Clm.Charges09Perc__IM_Charges09Perc = Convert.ToString(dr["IM_Charges09Perc"].ToString());
                    Clm.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    Clm.Charges10Desc__IM_Charges10Desc = Convert.ToString(dr["IM_Charges10Desc"].ToString());
                    Clm.Charges10Perc__IM_Charges10Perc = Convert.ToString(dr["IM_Charges10Perc"].ToString());
                    Clm.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    Clm.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                    Clm.tax06Desc__IM_Tax06Desc = Convert.ToString(dr["IM_Tax06Desc"].ToString());
                    Clm.Tax06Perc__IM_Tax06Perc = Convert.ToString(dr["IM_Tax06Perc"].ToString());
                    Clm.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    Clm.tax07Desc__IM_Tax07Desc = Convert.ToString(dr["IM_Tax07Desc"].ToString());
                    Clm.Tax07Perc__IM_Tax07Perc = Convert.ToString(dr["IM_Tax07Perc"].ToString());
                    Clm.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    Clm.tax08Desc__IM_Tax08Desc = Convert.ToString(dr["IM_Tax08Desc"].ToString());
                    Clm.Tax08Perc__IM_Tax08Perc = Convert.ToString(dr["IM_Tax08Perc"].ToString());
                    Clm.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    Clm.tax09Desc__IM_Tax09Desc = Convert.ToString(dr["IM_Tax09Desc"].ToString());
                    Clm.Tax09Perc__IM_Tax09Perc = Convert.ToString(dr["IM_Tax09Perc"].ToString());
                    Clm.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    Clm.tax10Desc__IM_Tax10Desc = Convert.ToString(dr["IM_Tax10Desc"].ToString());
                    Clm.Tax10Perc__IM_Tax10Perc = Convert.ToString(dr["IM_Tax10Perc"].ToString());
                    Clm.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    Clm.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    Clm.Charges11Desc__IM_Charges11Desc = Convert.ToString(dr["IM_Charges11Desc"].ToString());
                    Clm.Charges11Perc__IM_Charges11Perc = Convert.ToString(dr["IM_Charges11Perc"].ToString());
                    Clm.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    Clm.Charges12Desc__IM_Charges12Desc = Convert.ToString(dr["IM_Charges12Desc"].ToString());
                    Clm.Charges12Perc__IM_Charges12Perc = Convert.ToString(dr["IM_Charges12Perc"].ToString());
                    Clm.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    Clm.Charges13Desc__IM_Charges13Desc = Convert.ToString(dr["IM_Charges13Desc"].ToString());
                    Clm.Charges13Perc__IM_Charges13Perc = Convert.ToString(dr["IM_Charges13Perc"].ToString());
                    Clm.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    Clm.Charges14Desc__IM_Charges14Desc = Convert.ToString(dr["IM_Charges14Desc"].ToString());
                    Clm.Charges14Perc__IM_Charges14Perc = Convert.ToString(dr["IM_Charges14Perc"].ToString());
                    Clm.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    Clm.Charges15Desc__IM_Charges15Desc = Convert.ToString(dr["IM_Charges15Desc"].ToString());
                    Clm.Charges15Perc__IM_Charges15Perc = Convert.ToString(dr["IM_Charges15Perc"].ToString());
                    Clm.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    Clm.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    // RndOff and BillAmt are copied as stored; nothing here recomputes the bill
                    // from the totals, charges and taxes above.
                    Clm.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    Clm.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    // Only charges 11 to 15 carry an account id in the row, and each is required
                    // to be numeric.
                    Clm.Charges11AccId__IM_Charges11AccId = Convert.ToInt32(dr["IM_Charges11AccId"].ToString());
                    Clm.Charges12AccId__IM_Charges12AccId = Convert.ToInt32(dr["IM_Charges12AccId"].ToString());
                    Clm.Charges13AccId__IM_Charges13AccId = Convert.ToInt32(dr["IM_Charges13AccId"].ToString());
                    Clm.Charges14AccId__IM_Charges14AccId = Convert.ToInt32(dr["IM_Charges14AccId"].ToString());
                    Clm.Charges15AccId__IM_Charges15AccId = Convert.ToInt32(dr["IM_Charges15AccId"].ToString());
                    // ReceivedAmount is not read from this row, so the difference uses whatever
                    // value the new PChallan already holds. If that is still 0, a BillAmt of 1500
                    // gives a PendingAmount of 1500. The line must stay after the BillAmt
                    // assignment, or it would subtract from an unset bill amount.
                    Clm.PendingAmount = Clm.BillAmt__IM_BillAmt - Clm.ReceivedAmount;
                    Clm.AddInStock__IM_AddInStock = Convert.ToString(dr["IM_AddInStock"].ToString());
                    // VoucherId is parsed as Int64, matching the width of the challan id, while
                    // most other ids here are Int32.
                    Clm.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    Clm.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    Clm.PaymentRemarks__IM_PaymentRemarks = Convert.ToString(dr["IM_PaymentRemarks"].ToString());
                    // The challan id list is kept as one string exactly as stored; a NULL leaves
                    // the property at its default rather than setting an empty string.
                    if ((dr["IM_ChallanIds"] != null) && (Convert.ToString(dr["IM_ChallanIds"].ToString()) != ""))
                    {
                        Clm.ChallanId__IM_ChallanIds = Convert.ToString(dr["IM_ChallanIds"].ToString());
                    }
                    Clm.Paid__IM_Paid = Convert.ToString(dr["IM_Paid"].ToString());
                    Clm.Cleared__IM_Cleared = Convert.ToString(dr["IM_Cleared"].ToString());
                    // DiscPer is the only guarded floating-point column, so a NULL discount is
                    // tolerated while a NULL in any amount column is not.
                    if ((Convert.ToString(dr["IM_DiscPer"].ToString()) != "") && (dr["IM_DiscPer"] != null))
                    {
                        Clm.DiscPer__IM_DiscPer = Convert.ToDouble(dr["IM_DiscPer"].ToString());
                    }
                    Clm.RcvdChallan__IM_RcvdChallan = Convert.ToString(dr["IM_RcvdChallan"].ToString());
                    Clm.From__IM_From = Convert.ToString(dr["IM_From"].ToString());
                    Clm.To__IM_To = Convert.ToString(dr["IM_To"].ToString());
                    Clm.vehicleType__IM_vehicleType = Convert.ToString(dr["IM_vehicleType"].ToString());
                    Clm.vehicleNo__IM_vehicleNo = Convert.ToString(dr["IM_vehicleNo"].ToString());
                    Clm.DeliverdBy__IM_DeliverdBy = Convert.ToString(dr["IM_DeliverdBy"].ToString());
                    Clm.PackedBy__IM_PackedBy = Convert.ToString(dr["IM_PackedBy"].ToString());
                    // The twelve Chrg amounts, the delivery, packing and commission figures are
                    // all required numeric columns parsed with the same culture rules as the
                    // amounts above.
                    Clm.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dr["IM_Chrg1Amt"].ToString());
                    Clm.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dr["IM_Chrg2Amt"].ToString());
                    Clm.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(dr["IM_Chrg3Amt"].ToString());
                    Clm.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(dr["IM_Chrg4Amt"].ToString());
                    Clm.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(dr["IM_Chrg5Amt"].ToString());
                    Clm.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(dr["IM_Chrg6Amt"].ToString());
                    Clm.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(dr["IM_Chrg7Amt"].ToString());
                    Clm.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(dr["IM_Chrg8Amt"].ToString());
                    Clm.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(dr["IM_Chrg9Amt"].ToString());
                    Clm.Chrg10Amt__IM_Chrg10Amt = Convert.ToDouble(dr["IM_Chrg10Amt"].ToString());
                    Clm.Chrg11Amt__IM_Chrg11Amt = Convert.ToDouble(dr["IM_Chrg11Amt"].ToString());
                    Clm.Chrg12Amt__IM_Chrg12Amt = Convert.ToDouble(dr["IM_Chrg12Amt"].ToString());
                    Clm.DeliveryCharges__IM_DeliveryCharges = Convert.ToDouble(dr["IM_DeliveryCharges"].ToString());
                    Clm.PackinCharges__IM_PackingCharges = Convert.ToDouble(dr["IM_PackingCharges"].ToString());
                    Clm.CommAmt__IM_CommAmt = Convert.ToDouble(dr["IM_CommAmt"].ToString());
                    Clm.CommRcvd__IM_CommRcvd = Convert.ToDouble(dr["IM_CommRcvd"].ToString());
                    Clm.SComm__IM_SComm = Convert.ToDouble(dr["IM_SComm"].ToString());
                    Clm.PackingPaidFlag__IM_PackingPaidFlag = Convert.ToString(dr["IM_PackingPaidFlag"].ToString());

                }
                // Closed before the referenceD lookup, because a MySQL connection allows only one
                // open data reader at a time, and ReadAll may use the same connection through
                // objCmp.
                dr.Close();
                
                #region Read Other Amount Details

                // Built from the same objCmp and oGlobal fields this class uses. The "OA" argument
                // selects the kind of reference rows fetched for this id, and the result is
                // attached to Clm.RefD.
                referenceD objReference = new referenceD(objCmp, oGlobal); ;
                // long.Parse(Id.ToString()) yields the same value as Id. An exception thrown
                // inside ReadAll is caught below, so a failure there also discards the master data
                // already read and returns null.
                Clm.RefD = objReference.ReadAll(long.Parse(Id.ToString()), "OA");

                #endregion
                // The caller receives the populated object only when both the master read and the
                // reference read finished without an exception.
                return Clm;

            }
            catch (Exception Ex)
            {
                // The reader may already be closed if the failure came after the loop, for example
                // from referenceD, so IsClosed is checked before closing again.
                if (dr != null && !dr.IsClosed)
                {
                    dr.Close();
                }
                // The message combines the runtime class name, the current method name, the
                // exception message and its source, so log entries can be traced back to this
                // read.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                // MessageBox.Show is modal and blocks the calling thread until the user dismisses
                // it. The exception log is written only after that, and the null is returned only
                // after that as well.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers must test for null, because every failure path, including a single bad
                // column value, ends here instead of rethrowing.
                return null;
            }
        }
        #endregion
    }
}
