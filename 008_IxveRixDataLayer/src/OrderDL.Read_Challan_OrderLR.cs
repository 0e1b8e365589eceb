/*
 * Loads one order_master record by its id, together with the display names of its customer,
 * consignee and haste accounts, and copies every column onto a new IxveRix.Defination.Order. A
 * single SQL text joins order_master to account_master three times and to branch_master once
 * through WHERE conditions, so a row is returned only when all four lookups match. A
 * MySqlDataReader on the connection from objCmp.ConnectForReader(0) feeds a loop that copies
 * columns into the object: columns that may be NULL are checked first, and the rest are converted
 * directly. On success the Order is returned, filled or, with no matching row, untouched; on any
 * exception the reader is closed, the error is shown and logged, and null is returned.
 */
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace IxveRix.DataLayer
{
    public partial class OrderDL
    {
        /// <summary>
        /// Callers can tell the outcomes apart: null means an exception occurred, while an Order
        /// whose properties all keep their initial values means no row met the id and join
        /// conditions.
        /// </summary>
        public IxveRix.Defination.Order Read_Challan_OrderLR(long Id)
        {
            // Declared outside the try so the catch block can still reach it and close a reader
            // opened before the failure; it stays null if the failure happens before ExecuteReader
            // returns, which the catch checks for.
            MySqlDataReader dt = null;
            try
            {
                // The connection is stored in the class field cn instead of a local, and this
                // method neither closes nor disposes it; the argument 0 is passed as given.
                cn = objCmp.ConnectForReader(0);
                // Created before the query runs, so this same instance is returned even when the
                // reader yields no rows.
                IxveRix.Defination.Order Obj = new IxveRix.Defination.Order();
                string SQLStr = "";
                // Selects every order_master column plus aliased names; the loop reads CustName,
                // Consignee and HasteName by these alias strings, so renaming an alias here
                // requires changing the matching dt[...] lookup below.
                SQLStr = " select  IM.*, C.AM_AccName CustName ,A.AM_AccName Consignee , H.AM_AccName HasteName , S.BM_AccName SalesAccName  ";
                // The Id value is placed directly into the SQL text; being a long it renders as
                // plain digits, e.g. Id 42 yields IM.IM_Id=42. Alias C resolves IM_CustId and
                // alias A resolves IM_Cust2Id against account_master.
                SQLStr = SQLStr + " from order_master IM, account_master C, account_master A, account_master H, branch_master S" + " where    IM.IM_Id=" + Id + " and " + " IM.IM_CustId = C.AM_AccId and " + " IM.IM_Cust2Id = A.AM_AccId ";
                // These act as inner-join conditions, so an order whose IM_HasteId or
                // IM_SalesAccId has no match in account_master or branch_master produces no row at
                // all rather than a row with empty names.
                SQLStr = SQLStr + " and " + " IM.IM_HasteId = H.AM_AccId  and  IM.IM_SalesAccId = S.BM_AccId ";
                MySqlCommand cmd = new MySqlCommand(SQLStr, cn);
                // While this reader is open, MySql Connector/NET will not run another command on
                // the same connection, which is why both the success path and the catch close it.
                dt = cmd.ExecuteReader();
                // Every row writes into the same Obj, so if the conditions matched several rows,
                // the values of the last row read would be the ones returned.
                while (dt.Read())
                {
                    // Columns converted through ToString() without a guard must hold a value: a
                    // database NULL becomes an empty string, Convert throws FormatException, and
                    // the whole method returns null through the catch.
                    Obj.Id__IM_Id = Convert.ToInt64(dt["IM_Id"].ToString());
                    Obj.MacId__IM_MacId = Convert.ToInt32(dt["IM_MacId"].ToString());
                    Obj.RecordId__IM_RecId = Convert.ToInt32(dt["IM_RecId"].ToString());
                    Obj.UserId__IM_UserId = Convert.ToInt32(dt["IM_UserId"].ToString());
                    Obj.Type__IM_Type = dt["IM_Type"].ToString();
                    // Guarded columns are assigned only when non-empty; DBNull.Value.ToString()
                    // returns an empty string, so a NULL leaves the property at the value the new
                    // Order already holds.
                    if (dt["IM_OrderId"] != null && dt["IM_OrderId"].ToString() != "") { Obj.OrderId__IM_OrderId = Convert.ToInt64(dt["IM_OrderId"].ToString()); }
                    if (dt["IM_TaxTypeId"] != null && dt["IM_TaxTypeId"].ToString() != "") { Obj.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dt["IM_TaxTypeId"].ToString()); }
                    if (dt["IM_InvoiceTypeId"] != null && dt["IM_InvoiceTypeId"].ToString() != "") { Obj.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(dt["IM_InvoiceTypeId"].ToString()); }
                    Obj.Prefix__IM_Prefix = dt["IM_Prefix"].ToString();
                    Obj.Suffix__IM_Suffix = dt["IM_Suffix"].ToString();
                    Obj.InvNo__IM_InvNo = Convert.ToInt32(dt["IM_InvNo"].ToString());
                    // Dates are turned into strings with ToString() and parsed back with
                    // Convert.ToDateTime, both using the current culture, so the parse depends on
                    // the reader's value formatting and parsing the same way under that culture.
                    if (dt["IM_Date"] != null && dt["IM_Date"].ToString() != "") { Obj.Date__IM_Date = Convert.ToDateTime(dt["IM_Date"].ToString()); }
                    Obj.InvoiceNumber__IM_InvoiceNo = dt["IM_InvoiceNo"].ToString();
                    if (dt["IM_EntryDate"] != null && dt["IM_EntryDate"].ToString() != "") { Obj.EntryDate__IM_EntryDate = Convert.ToDateTime(dt["IM_EntryDate"].ToString()); }
                    Obj.OrderNo__IM_OrderNo = dt["IM_OrderNo"].ToString();
                    if (dt["IM_OrderDate"] != null && dt["IM_OrderDate"].ToString() != "") { Obj.OrderDate__IM_OrderDate = Convert.ToDateTime(dt["IM_OrderDate"].ToString()); }
                    Obj.ChallanNo__IM_ChallanNo = dt["IM_ChallanNo"].ToString();
                    if (dt["IM_ChallanDate"] != null && dt["IM_ChallanDate"].ToString() != "") { Obj.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dt["IM_ChallanDate"].ToString()); }
                    Obj.LRNo__IM_LRNo = dt["IM_LRNo"].ToString();
                    if (dt["IM_LRDate"] != null && dt["IM_LRDate"].ToString() != "") { Obj.LRDate__IM_LRDate = Convert.ToDateTime(dt["IM_LRDate"].ToString()); }
                    if (dt["IM_Time"] != null && dt["IM_Time"].ToString() != "") { Obj.Time__IM_Time = Convert.ToDateTime(dt["IM_Time"].ToString()); }
                    Obj.StrInvNo__IM_StrInvNo = dt["IM_StrInvNo"].ToString();
                    Obj.CustRefNo__IM_CustRefNo = dt["IM_CustRefNo"].ToString();
                    Obj.OtherRef__IM_OtherRef = dt["IM_OtherRef"].ToString();
                    Obj.BaleNo__IM_BaleNo = dt["IM_BaleNo"].ToString();
                    Obj.NoOFBale__IM_NoOfBale = Convert.ToInt32(dt["IM_NoOfBale"].ToString());
                    Obj.CashCredit__IM_CashCredit = dt["IM_CashCredit"].ToString();
                    // Unlike the others, this converts the raw column object, not its string, so a
                    // numeric flag gives true for any non-zero value and false for 0, while a
                    // string value must read True or False.
                    if (dt["IM_IsExportIGST"].ToString() != "") { Obj.IsExportIGST__IM_IsExportIGST = Convert.ToBoolean(dt["IM_IsExportIGST"]); }
                    Obj.PartyId__IM_CPartyId = Convert.ToInt32(dt["IM_CPartyId"].ToString());
                    Obj.Customer2Id__IM_Cust2Id = Convert.ToInt32(dt["IM_Cust2Id"].ToString());
                    Obj.CustomerId__IM_CustId = Convert.ToInt32(dt["IM_CustId"].ToString());
                    // Name columns come from the joined account_master aliases, not from
                    // order_master; ToString() on them yields an empty string for NULL rather than
                    // throwing.
                    Obj.CustName = dt["CustName"].ToString();
                    Obj.CustomerAdd__IM_CustAdd = dt["IM_CustAdd"].ToString();
                    Obj.PartyId__IM_CPartyId = Convert.ToInt32(dt["IM_CPartyId"].ToString());
                    Obj.SuppId__IM_SuppId = Convert.ToInt32(dt["IM_SuppId"].ToString());
                    Obj.SalesAccId__IM_SalesAccId = Convert.ToInt32(dt["IM_SalesAccId"].ToString());
                    if (dt["IM_Tax1AccId"] != null && dt["IM_Tax1AccId"].ToString() != "") { Obj.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(dt["IM_Tax1AccId"].ToString()); }
                    if (dt["IM_Tax2AccId"] != null && dt["IM_Tax2AccId"].ToString() != "") { Obj.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(dt["IM_Tax2AccId"].ToString()); }
                    Obj.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dt["IM_SalesDrAccId"].ToString());
                    Obj.AgentId__IM_AgentId = Convert.ToInt32(dt["IM_AgentId"].ToString());
                    // Consignee is the alias for the account matched through IM_Cust2Id in the
                    // WHERE clause.
                    Obj.Customer2Name = dt["Consignee"].ToString();
                    Obj.SubAgentId__IM_SubAgentId = Convert.ToInt32(dt["IM_SubAgentId"].ToString());
                    Obj.HasteId__IM_HasteId = Convert.ToInt32(dt["IM_HasteId"].ToString());
                    Obj.HasteName = dt["HasteName"].ToString();
                    Obj.TransportName__IM_Transport = dt["IM_Transport"].ToString();
                    Obj.From__IM_From = dt["IM_From"].ToString();
                    Obj.To__IM_To = dt["IM_To"].ToString();
                    Obj.DeliveryAt__IM_DeliveryAt = dt["IM_DeliveryAt"].ToString();
                    Obj.Freight__IM_Freight = dt["IM_Freight"].ToString();
                    Obj.Weight__IM_Weight = dt["IM_Weight"].ToString();
                    Obj.Courier__IM_Courier = dt["IM_Courier"].ToString();
                    Obj.Insurance__IM_Insurance = dt["IM_Insurance"].ToString();
                    Obj.Rno__IM_RNo = dt["IM_Rno"].ToString();
                    Obj.Remarks1__IM_Remarks1 = dt["IM_Remarks1"].ToString();
                    Obj.Remarks2__IM_Remarks2 = dt["IM_Remarks2"].ToString();
                    Obj.Remarks3__IM_Remarks3 = dt["IM_Remarks3"].ToString();
                    Obj.Note1__IM_Note1 = dt["IM_Note1"].ToString();
                    Obj.Note2__IM_Note2 = dt["IM_Note2"].ToString();
                    Obj.Note3__IM_Note3 = dt["IM_Note3"].ToString();
                    // Amounts and totals are read as doubles via their string form, so the current
                    // culture's decimal separator must match the one the value is formatted with;
                    // the percentage columns are kept as strings and need no parsing.
                    Obj.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dt["IM_TotalAmt01"].ToString());
                    Obj.Charges01Desc__IM_Charges01Desc = dt["IM_Charges01Desc"].ToString();
                    Obj.Charges01Perc__IM_Charges01Perc = dt["IM_Charges01Perc"].ToString();
                    Obj.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dt["IM_Charges01Amt"].ToString());
                    Obj.Charges02Desc__IM_Charges02Desc = dt["IM_Charges02Desc"].ToString();
                    Obj.Charges02Perc__IM_Charges02Perc = dt["IM_Charges02Perc"].ToString();
                    Obj.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dt["IM_Charges02Amt"].ToString());
                    Obj.Charges03Desc__IM_Charges03Desc = dt["IM_Charges03Desc"].ToString();
                    Obj.Charges03Perc__IM_Charges03Perc = dt["IM_Charges03Perc"].ToString();
                    Obj.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dt["IM_Charges03Amt"].ToString());
                    Obj.Charges04Desc__IM_Charges04Desc = dt["IM_Charges04Desc"].ToString();
                    Obj.Charges04Perc__IM_Charges04Perc = dt["IM_Charges04Perc"].ToString();
                    Obj.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dt["IM_Charges04Amt"].ToString());
                    Obj.Charges05Desc__IM_Charges05Desc = dt["IM_Charges05Desc"].ToString();
                    Obj.Charges05Perc__IM_Charges05Perc = dt["IM_Charges05Perc"].ToString();
                    Obj.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dt["IM_Charges05Amt"].ToString());
                    Obj.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dt["IM_TotalAmt02"].ToString());
                    Obj.Tax01Desc__IM_Tax01Desc = dt["IM_Tax01Desc"].ToString();
                    Obj.Tax01Perc__IM_Tax01Perc = dt["IM_Tax01Perc"].ToString();
                    Obj.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dt["IM_Tax01Amt"].ToString());
                    Obj.Tax02Desc__IM_Tax02Desc = dt["IM_Tax02Desc"].ToString();
                    Obj.Tax02Perc__IM_Tax02Perc = dt["IM_Tax02Perc"].ToString();
                    Obj.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dt["IM_Tax02Amt"].ToString());
                    Obj.Tax03Des__IM_Tax03Desc = dt["IM_Tax03Desc"].ToString();
                    Obj.Tax03Perc__IM_Tax03Perc = dt["IM_Tax03Perc"].ToString();
                    Obj.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dt["IM_Tax03Amt"].ToString());
                    Obj.Tax04Desc__IM_Tax04Desc = dt["IM_Tax04Desc"].ToString();
                    Obj.Tax04Perc__IM_Tax04Perc = dt["IM_Tax04Perc"].ToString();
                    Obj.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dt["IM_Tax04Amt"].ToString());
                    Obj.Tax05Desc__IM_Tax05Desc = dt["IM_Tax05Desc"].ToString();
                    Obj.Tax05Perc__IM_Tax05Perc = dt["IM_Tax05Perc"].ToString();
                    Obj.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dt["IM_Tax05Amt"].ToString());
                    Obj.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dt["IM_TotalAmt03"].ToString());
                    Obj.Charges06Desc__IM_Charges06Desc = dt["IM_Charges06Desc"].ToString();
                    Obj.Charges06Perc__IM_Charges06Perc = dt["IM_Charges06Perc"].ToString();
                    Obj.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dt["IM_Charges06Amt"].ToString());
                    Obj.Charges07Desc__IM_Charges07Desc = dt["IM_Charges07Desc"].ToString();
                    Obj.Charges07Perc__IM_Charges07Perc = dt["IM_Charges07Perc"].ToString();
                    Obj.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dt["IM_Charges07Amt"].ToString());
                    Obj.Charges08Desc__IM_Charges08Desc = dt["IM_Charges08Desc"].ToString();
                    Obj.Charges08Perc__IM_Charges08Perc = dt["IM_Charges08Perc"].ToString();
                    Obj.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dt["IM_Charges08Amt"].ToString());
                    Obj.Charges09Desc__IM_Charges09Desc = dt["IM_Charges09Desc"].ToString();
                    Obj.Charges09Perc__IM_Charges09Perc = dt["IM_Charges09Perc"].ToString();
                    Obj.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dt["IM_Charges09Amt"].ToString());
                    Obj.Charges10Desc__IM_Charges10Desc = dt["IM_Charges10Desc"].ToString();
                    Obj.Charges10Perc__IM_Charges10Perc = dt["IM_Charges10Perc"].ToString();
                    Obj.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dt["IM_Charges10Amt"].ToString());
                    Obj.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dt["IM_TotalAmt04"].ToString());
                    Obj.tax06Desc__IM_Tax06Desc = dt["IM_Tax06Desc"].ToString();
                    Obj.Tax06Perc__IM_Tax06Perc = dt["IM_Tax06Perc"].ToString();
                    Obj.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dt["IM_Tax06Amt"].ToString());
                    Obj.tax07Desc__IM_Tax07Desc = dt["IM_Tax07Desc"].ToString();
                    Obj.Tax07Perc__IM_Tax07Perc = dt["IM_Tax07Perc"].ToString();
                    Obj.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dt["IM_Tax07Amt"].ToString());
                    Obj.tax08Desc__IM_Tax08Desc = dt["IM_Tax08Desc"].ToString();
                    Obj.Tax08Perc__IM_Tax08Perc = dt["IM_Tax08Perc"].ToString();
                    Obj.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dt["IM_Tax08Amt"].ToString());
                    Obj.tax09Desc__IM_Tax09Desc = dt["IM_Tax09Desc"].ToString();
                    Obj.Tax09Perc__IM_Tax09Perc = dt["IM_Tax09Perc"].ToString();
                    Obj.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dt["IM_Tax09Amt"].ToString());
                    Obj.tax10Desc__IM_Tax10Desc = dt["IM_Tax10Desc"].ToString();
                    Obj.Tax10Perc__IM_Tax10Perc = dt["IM_Tax10Perc"].ToString();
                    Obj.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dt["IM_Tax10Amt"].ToString());
                    Obj.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dt["IM_TotalAmt05"].ToString());
                    Obj.Charges11Desc__IM_Charges11Desc = dt["IM_Charges11Desc"].ToString();
                    Obj.Charges11Perc__IM_Charges11Perc = dt["IM_Charges11Perc"].ToString();
                    Obj.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dt["IM_Charges11Amt"].ToString());
                    Obj.Charges12Desc__IM_Charges12Desc = dt["IM_Charges12Desc"].ToString();
                    Obj.Charges12Perc__IM_Charges12Perc = dt["IM_Charges12Perc"].ToString();
                    Obj.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dt["IM_Charges12Amt"].ToString());
                    Obj.Charges13Desc__IM_Charges13Desc = dt["IM_Charges13Desc"].ToString();
                    Obj.Charges13Perc__IM_Charges13Perc = dt["IM_Charges13Perc"].ToString();
                    Obj.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dt["IM_Charges13Amt"].ToString());
                    Obj.Charges14Desc__IM_Charges14Desc = dt["IM_Charges14Desc"].ToString();
                    Obj.Charges14Perc__IM_Charges14Perc = dt["IM_Charges14Perc"].ToString();
                    Obj.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dt["IM_Charges14Amt"].ToString());
                    Obj.Charges15Desc__IM_Charges15Desc = dt["IM_Charges15Desc"].ToString();
                    Obj.Charges15Perc__IM_Charges15Perc = dt["IM_Charges15Perc"].ToString();
                    Obj.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dt["IM_Charges15Amt"].ToString());
                    Obj.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dt["IM_TotalAmt06"].ToString());
                    Obj.RoundOff__IM_RndOff = Convert.ToDouble(dt["IM_RndOff"].ToString());
                    Obj.BillAmt__IM_BillAmt = Convert.ToDouble(dt["IM_BillAmt"].ToString());
                    // Computed rather than read: ReceivedAmount is not set anywhere in this
                    // method, so the result uses whatever the Order holds for it; e.g. BillAmt
                    // 1500 with ReceivedAmount 200 gives 1300. It must come after the BillAmt
                    // assignment above to use this row's bill amount.
                    Obj.PendingAmount = Obj.BillAmt__IM_BillAmt - Obj.ReceivedAmount;
                    Obj.AddInStock__IM_AddInStock = dt["IM_AddInStock"].ToString();
                    Obj.VoucherId__IM_VoucherId = Convert.ToInt64(dt["IM_VoucherId"].ToString());
                    Obj.PymtDays__IM_PymtDays = Convert.ToInt32(dt["IM_PymtDays"].ToString());
                    Obj.PaymentRemarks__IM_PaymentRemarks = dt["IM_PaymentRemarks"].ToString();
                    // Kept as the raw string; when empty or NULL the property is left untouched
                    // instead of being set to an empty string.
                    if (dt["IM_ChallanIds"] != null && dt["IM_ChallanIds"].ToString() != "") { Obj.ChallanId__IM_ChallanIds = dt["IM_ChallanIds"].ToString(); }
                    Obj.Paid__IM_Paid = dt["IM_Paid"].ToString();
                    Obj.Cleared__IM_Cleared = dt["IM_Cleared"].ToString();
                    if (dt["IM_DiscPer"] != null && dt["IM_DiscPer"].ToString() != "") { Obj.DiscPer__IM_DiscPer = Convert.ToDouble(dt["IM_DiscPer"].ToString()); }
                    if (dt["IM_Pcs"] != null && dt["IM_Pcs"].ToString() != "") { Obj.Pcs__IM_Pcs = Convert.ToDouble(dt["IM_Pcs"].ToString()); }
                    if (dt["IM_Mtrs"] != null && dt["IM_Mtrs"].ToString() != "") { Obj.Mtrs__IM_Mtrs = Convert.ToDouble(dt["IM_Mtrs"].ToString()); }
                    if (dt["IM_DeliverDate"] != null && dt["IM_DeliverDate"].ToString() != "") { Obj.DeliverDate__IM_DeliverDate = Convert.ToDateTime(dt["IM_DeliverDate"].ToString()); }
                    // Unguarded, so a NULL packing charge aborts the read and returns null, as
                    // with the other unguarded numeric columns.
                    Obj.PackinCharges__IM_PackingCharges = Convert.ToDouble(dt["IM_PackingCharges"].ToString());
                    Obj.RcvdChallan__IM_RcvdChallan = dt["IM_RcvdChallan"].ToString();
                    Obj.From__IM_From = dt["IM_From"].ToString();
                    Obj.To__IM_To = dt["IM_To"].ToString();
                    Obj.vehicleType__IM_vehicleType = dt["IM_vehicleType"].ToString();
                }
                // On success the reader is closed here, after the loop has consumed every row.
                dt.Close(); return Obj;
            }
            catch (Exception Err)
            {
                // The null check covers failures before ExecuteReader returned, such as in
                // ConnectForReader or while building the command; closing an open reader frees the
                // connection for later readers.
                if (dt != null && !dt.IsClosed) { dt.Close(); }
                // The message combines the runtime type name with the current method name, e.g.
                // "Err ~ OrderDL ~  Read_Challan_OrderLR()  :   " followed by the exception
                // message and its source.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                // MessageBox.Show is modal, so the log entry is written and the method returns
                // only after the user dismisses the dialog.
                MessageBox.Show(LogMessage); oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null is returned for every exception, including a conversion failure on a single
                // column, so callers never receive a partly filled Order from a failed read.
                return null;
            }
        }
    }
}
