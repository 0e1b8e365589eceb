/*
 * Reads order headers from MySQL for a report filter and turns each row into an Order object.
 * ReadAll_OrderList builds one SELECT by string concatenation: a fixed join of order_master with
 * the customer, agent and haste accounts, the customer's account_detail row and a per-order
 * quantity total, then appends a date range and optional filters taken from the InvoiceFilter.
 * Text filter values travel as MySqlParameter objects while numeric ones are written into the SQL
 * text. Each row is copied field by field into an Order, and ReadChallanOrderQty is called per
 * order to fill InvQty. Any exception closes the reader, is shown in a message box, is logged, and
 * makes the method return null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace IxveRix.DataLayer
{
    public partial class OrderDL
    {
        #region Order
        /// <summary>
        /// Returns the matching orders sorted by IM_InvoiceNo: an empty list when nothing matches,
        /// null when anything throws, so callers must handle both cases separately.
        /// </summary>
        public List<IxveRix.Defination.Order> ReadAll_OrderList(Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            // Declared outside the try so the catch block can still see it and close it if the
            // failure happens after ExecuteReader.
            MySqlDataReader drd = null;
            try
            {
                // The command built below runs on the connection returned by ConnectForReader(0).
                cn = objCmp.ConnectForReader(0);
                List<IxveRix.Defination.Order> OrderList = new List<IxveRix.Defination.Order>();
                // Collects the parameters for the filters that are sent as placeholders; they are
                // attached to the command in one step just before it executes.
                List<MySqlParameter> SQLParams = new List<MySqlParameter>();
                // Starts empty and only grows; every optional clause appended later begins with "
                // and", so those clauses can be added in any order, but ORDER BY must come last.
                string SQLString = "";
                // Both bounds keep only the calendar day, because the query compares them against
                // date(M.IM_Date), so the time part of the filter and of the stored value plays no
                // role.
                string FromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string ToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // M.* and tb.* bring in every order_master column plus ItemId and TotalQty; the
                // three account_master joins are aliased so that CustName, AgentName and HasteName
                // come from different account rows.
                SQLString += " select M.*,tb.*, A.Am_AccName CustName ,B.AM_AccName AgentName, C.AD_City City,E.AM_AccName HasteName  ";
                SQLString += "  from order_master M, account_master A, account_master B,account_detail C,account_master E ,";
                // The subquery sums IT_PCs per IT_Id across all of order_transaction. It is joined
                // on M.IM_Id = tb.ItemId, so IT_Id is matched to the order id. An order with no
                // transaction rows has no tb row and is therefore left out.
                SQLString += "  (select T.IT_Id ItemId,sum(T.IT_PCs) TotalQty from order_transaction T group by T.IT_Id) tb ";
                // These are inner joins written in the WHERE clause. An order drops out if its
                // customer, agent or haste id has no account_master row, or its customer has no
                // account_detail row. A customer with two account_detail rows makes the order
                // appear twice.
                SQLString += " where  M.IM_CustId=A.AM_AccId  and M.IM_Id=tb.ItemId  and M.IM_AgentId= B.Am_AccId  and M.IM_CustId = C.AD_AccId   and E.AM_AccId = M.IM_HasteId";

                // The year restriction is added only when the whole requested range lies inside
                // LorraTor.Company's period. A range that reaches outside it is matched by date
                // alone, across every IM_Year.
                if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                {
                    SQLString = SQLString + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                }
                // This clause is always present. BETWEEN is inclusive at both ends, so orders
                // dated on FromDate or on ToDate are included.
                SQLString += "  and  date(M.IM_Date) BETWEEN  ('" + FromDate + "') and ('" + ToDate + "')";

                // CustId is read for all three account types and only picks which order column it
                // is compared with. A CustId of 0 means no party filter. Any other FilterAccType
                // value adds no party clause at all.
                if (ObjInvoiceFilter.FilterAccType.ToString() == "Customer")
                {
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        SQLString += " and M.IM_CustId=" + ObjInvoiceFilter.CustId + "";
                    }
                }
                else if (ObjInvoiceFilter.FilterAccType.ToString() == "Agent")
                {
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        SQLString += " and M.IM_AgentId=" + ObjInvoiceFilter.CustId + "";
                    }
                }
                else if (ObjInvoiceFilter.FilterAccType.ToString() == "Haste")
                {
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        SQLString += " and M.IM_HasteId=" + ObjInvoiceFilter.CustId + "";
                    }
                }

                // The presence of InvoiceNo switches the range on, but the bounds come from
                // strStartNum and strEndNum, not from InvoiceNo itself.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    SQLString += " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    SQLParams.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum));
                    SQLParams.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum));
                }

                // LRNo gets a trailing % appended, so it is a prefix match. For example, "AB"
                // becomes LIKE 'AB%' and matches "AB12" and "AB". Any % or _ already inside LRNo
                // also acts as a wildcard.
                if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo != "")
                {
                    SQLString += " and M.IM_LRNo like @LRNo";
                    SQLParams.Add(new MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo + "%"));
                }

                // IM_Transport must equal the name exactly; no wildcard is added here.
                if (ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    SQLString += " and M.IM_Transport = @Transport";
                    SQLParams.Add(new MySqlParameter("@Transport", ObjInvoiceFilter.TransportName.ToString()));
                }

                // -1 marks an open bound. For example, AmountFrom 500 with AmountTo -1 adds only
                // IM_BillAmt >= 500. With both set, the two clauses together give an inclusive
                // range.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    SQLString += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + "";
                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    SQLString += " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + "";
                }
                // CashCredit is checked for "" before null. If it is null, the first comparison is
                // simply false, so no exception arises.
                if(ObjInvoiceFilter.CashCredit != "" && ObjInvoiceFilter.CashCredit != null)
                {
                    SQLString += " and M.IM_CashCredit = @CashCredit";
                    SQLParams.Add(new MySqlParameter("@CashCredit", ObjInvoiceFilter.CashCredit));
                }
                // UserId of 0 or below leaves orders from every user in the result.
                if (ObjInvoiceFilter.UserId > 0)
                {
                    SQLString += " and M.IM_UserId=" + ObjInvoiceFilter.UserId + "";
                }
                SQLString += " Order by M.IM_InvoiceNo";
                MySqlCommand cmd = new MySqlCommand(SQLString, cn);
                cmd.Parameters.AddRange(SQLParams.ToArray());
                // Parameters must be attached before this call; every placeholder added above has
                // a matching MySqlParameter in SQLParams.
                drd = cmd.ExecuteReader();
                while (drd.Read())
                {
                    // A new Order is created for each row, so no values carry over from one row to
                    // the next.
                    IxveRix.Defination.Order objOrder = new Defination.Order();
                    // Each value is turned into text and then parsed. A NULL column reads as
                    // DBNull, whose ToString is "", and parsing "" throws. An unguarded column
                    // holding NULL therefore ends the whole read in the catch block with a null
                    // result.
                    objOrder.Id__IM_Id = Convert.ToInt64(drd["IM_Id"].ToString());
                    objOrder.MacId__IM_MacId = Convert.ToInt32(drd["IM_MacId"].ToString());
                    objOrder.RecordId__IM_RecId = Convert.ToInt32(drd["IM_RecId"].ToString());
                    objOrder.UserId__IM_UserId = Convert.ToInt32(drd["IM_UserId"].ToString());
                    objOrder.Type__IM_Type = drd["IM_Type"].ToString();
                    // The != null test is always true for a column that exists. The "" comparison
                    // is what catches DBNull, and then the property keeps its default instead of
                    // the conversion throwing.
                    if (drd["IM_TaxTypeId"] != null && drd["IM_TaxTypeId"].ToString() != "")
                    {
                        objOrder.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(drd["IM_TaxTypeId"].ToString());
                    }
                    if (drd["IM_InvoiceTypeId"] != null && drd["IM_InvoiceTypeId"].ToString() != "")
                    {
                        objOrder.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(drd["IM_InvoiceTypeId"].ToString());
                    }
                    objOrder.Prefix__IM_Prefix = drd["IM_Prefix"].ToString();
                    objOrder.Suffix__IM_Suffix = drd["IM_Suffix"].ToString();
                    objOrder.InvNo__IM_InvNo = Convert.ToInt32(drd["IM_InvNo"].ToString());
                    if (drd["IM_Date"] != null && drd["IM_Date"].ToString() != "")
                    {
                        // The date is rendered to text and parsed again under the current culture,
                        // so both steps use the same culture settings.
                        objOrder.Date__IM_Date = Convert.ToDateTime(drd["IM_Date"].ToString());
                    }
                    objOrder.InvoiceNumber__IM_InvoiceNo = drd["IM_InvoiceNo"].ToString();
                    if (drd["IM_EntryDate"] != null && drd["IM_EntryDate"].ToString() != "")
                    {
                        objOrder.EntryDate__IM_EntryDate = Convert.ToDateTime(drd["IM_EntryDate"].ToString());
                    }
                    objOrder.OrderNo__IM_OrderNo = drd["IM_OrderNo"].ToString();
                    objOrder.ChallanNo__IM_ChallanNo = drd["IM_ChallanNo"].ToString();
                    if (drd["IM_ChallanDate"] != null && drd["IM_ChallanDate"].ToString() != "")
                    {
                        objOrder.ChallanDate__IM_ChallanDate = Convert.ToDateTime(drd["IM_ChallanDate"].ToString());
                    }
                    objOrder.LRNo__IM_LRNo = drd["IM_LRNo"].ToString();
                    if (drd["IM_LRDate"] != null && drd["IM_LRDate"].ToString() != "")
                    {
                        objOrder.LRDate__IM_LRDate = Convert.ToDateTime(drd["IM_LRDate"].ToString());
                    }
                    objOrder.CustRefNo__IM_CustRefNo = drd["IM_CustRefNo"].ToString();
                    objOrder.OtherRef__IM_OtherRef = drd["IM_OtherRef"].ToString();
                    objOrder.BaleNo__IM_BaleNo = drd["IM_BaleNo"].ToString();
                    // int.Parse and Convert.ToInt32 behave the same on these strings; both throw
                    // on "" or on a value outside the Int32 range.
                    objOrder.NoOFBale__IM_NoOfBale = int.Parse(drd["IM_NoOfBale"].ToString());
                    objOrder.CashCredit__IM_CashCredit = drd["IM_CashCredit"].ToString();
                    objOrder.PartyId__IM_CPartyId = Convert.ToInt32(drd["IM_CPartyId"].ToString());
                    objOrder.CustomerAdd__IM_CustAdd = drd["IM_CustAdd"].ToString();
                    objOrder.CustomerId__IM_CustId = int.Parse(drd["IM_CustId"].ToString());
                    // CustName, City, AgentName and HasteName come from the joined account tables,
                    // not from order_master, through the aliases set in the SELECT list.
                    objOrder.CustName = drd["CustName"].ToString();
                    objOrder.City = drd["City"].ToString();
                    objOrder.SuppPartyId__IM_SPartyId = Convert.ToInt32(drd["IM_SPartyId"].ToString());
                    objOrder.SalesAccId__IM_SalesAccId = Convert.ToInt32(drd["IM_SalesAccId"].ToString());
                    if (drd["IM_Tax1AccId"] != null && drd["IM_Tax1AccId"].ToString() != "")
                    {
                        objOrder.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(drd["IM_Tax1AccId"].ToString());
                    }
                    if (drd["IM_Tax2AccId"] != null && drd["IM_Tax2AccId"].ToString() != "")
                    {
                        objOrder.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(drd["IM_Tax2AccId"].ToString());
                    }
                    objOrder.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(drd["IM_SalesDrAccId"].ToString());
                    objOrder.AgentId__IM_AgentId = Convert.ToInt32(drd["IM_AgentId"].ToString());
                    objOrder.AgentName = drd["AgentName"].ToString();
                    objOrder.SubAgentId__IM_SubAgentId = Convert.ToInt32(drd["IM_SubAgentId"].ToString());
                    objOrder.HasteId__IM_HasteId = Convert.ToInt32(drd["IM_HasteId"].ToString());
                    objOrder.HasteName = drd["HasteName"].ToString();
                    objOrder.TransportName__IM_Transport = drd["IM_Transport"].ToString();
                    objOrder.From__IM_From = drd["IM_From"].ToString();
                    objOrder.To__IM_To = drd["IM_To"].ToString();
                    objOrder.DeliveryAt__IM_DeliveryAt = drd["IM_DeliveryAt"].ToString();
                    objOrder.Freight__IM_Freight = drd["IM_Freight"].ToString();
                    objOrder.Weight__IM_Weight = drd["IM_Weight"].ToString();
                    objOrder.Courier__IM_Courier = drd["IM_Courier"].ToString();
                    objOrder.Insurance__IM_Insurance = drd["IM_Insurance"].ToString();
                    objOrder.Rno__IM_RNo = drd["IM_Rno"].ToString();
                    objOrder.Remarks1__IM_Remarks1 = drd["IM_Remarks1"].ToString();
                    objOrder.Remarks2__IM_Remarks2 = drd["IM_Remarks2"].ToString();
                    objOrder.Remarks3__IM_Remarks3 = drd["IM_Remarks3"].ToString();
                    objOrder.Note1__IM_Note1 = drd["IM_Note1"].ToString();
                    objOrder.Note2__IM_Note2 = drd["IM_Note2"].ToString();
                    objOrder.Note3__IM_Note3 = drd["IM_Note3"].ToString();
                    objOrder.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(drd["IM_TotalAmt01"].ToString());
                    objOrder.Charges01Desc__IM_Charges01Desc = drd["IM_Charges01Desc"].ToString();
                    // The percentage columns are kept as strings, unlike the Amt columns, so an
                    // empty or NULL percentage never throws.
                    objOrder.Charges01Perc__IM_Charges01Perc = drd["IM_Charges01Perc"].ToString();
                    objOrder.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(drd["IM_Charges01Amt"].ToString());
                    objOrder.Charges02Desc__IM_Charges02Desc = drd["IM_Charges02Desc"].ToString();
                    objOrder.Charges02Perc__IM_Charges02Perc = drd["IM_Charges02Perc"].ToString();
                    objOrder.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(drd["IM_Charges02Amt"].ToString());
                    objOrder.Charges03Desc__IM_Charges03Desc = drd["IM_Charges03Desc"].ToString();
                    objOrder.Charges03Perc__IM_Charges03Perc = drd["IM_Charges03Perc"].ToString();
                    objOrder.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(drd["IM_Charges03Amt"].ToString());
                    objOrder.Charges04Desc__IM_Charges04Desc = drd["IM_Charges04Desc"].ToString();
                    objOrder.Charges04Perc__IM_Charges04Perc = drd["IM_Charges04Perc"].ToString();
                    objOrder.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(drd["IM_Charges04Amt"].ToString());
                    objOrder.Charges05Desc__IM_Charges05Desc = drd["IM_Charges05Desc"].ToString();
                    objOrder.Charges05Perc__IM_Charges05Perc = drd["IM_Charges05Perc"].ToString();
                    objOrder.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(drd["IM_Charges05Amt"].ToString());
                    objOrder.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(drd["IM_TotalAmt02"].ToString());
                    objOrder.Tax01Desc__IM_Tax01Desc = drd["IM_Tax01Desc"].ToString();
                    objOrder.Tax01Perc__IM_Tax01Perc = drd["IM_Tax01Perc"].ToString();
                    objOrder.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(drd["IM_Tax01Amt"].ToString());
                    objOrder.Tax02Desc__IM_Tax02Desc = drd["IM_Tax02Desc"].ToString();
                    objOrder.Tax02Perc__IM_Tax02Perc = drd["IM_Tax02Perc"].ToString();
                    objOrder.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(drd["IM_Tax02Amt"].ToString());
                    objOrder.Tax03Des__IM_Tax03Desc = drd["IM_Tax03Desc"].ToString();
                    objOrder.Tax03Perc__IM_Tax03Perc = drd["IM_Tax03Perc"].ToString();
                    objOrder.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(drd["IM_Tax03Amt"].ToString());
                    objOrder.Tax04Desc__IM_Tax04Desc = drd["IM_Tax04Desc"].ToString();
                    objOrder.Tax04Perc__IM_Tax04Perc = drd["IM_Tax04Perc"].ToString();
                    objOrder.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(drd["IM_Tax04Amt"].ToString());
                    objOrder.Tax05Desc__IM_Tax05Desc = drd["IM_Tax05Desc"].ToString();
                    objOrder.Tax05Perc__IM_Tax05Perc = drd["IM_Tax05Perc"].ToString();
                    objOrder.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(drd["IM_Tax05Amt"].ToString());
                    objOrder.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(drd["IM_TotalAmt03"].ToString());
                    objOrder.Charges06Desc__IM_Charges06Desc = drd["IM_Charges06Desc"].ToString();
                    objOrder.Charges06Perc__IM_Charges06Perc = drd["IM_Charges06Perc"].ToString();
                    objOrder.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(drd["IM_Charges06Amt"].ToString());
                    objOrder.Charges07Desc__IM_Charges07Desc = drd["IM_Charges07Desc"].ToString();
                    objOrder.Charges07Perc__IM_Charges07Perc = drd["IM_Charges07Perc"].ToString();
                    objOrder.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(drd["IM_Charges07Amt"].ToString());
                    objOrder.Charges08Desc__IM_Charges08Desc = drd["IM_Charges08Desc"].ToString();
                    objOrder.Charges08Perc__IM_Charges08Perc = drd["IM_Charges08Perc"].ToString();
                    objOrder.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(drd["IM_Charges08Amt"].ToString());
                    objOrder.Charges09Desc__IM_Charges09Desc = drd["IM_Charges09Desc"].ToString();
                    objOrder.Charges09Perc__IM_Charges09Perc = drd["IM_Charges09Perc"].ToString();
                    objOrder.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(drd["IM_Charges09Amt"].ToString());
                    objOrder.Charges10Desc__IM_Charges10Desc = drd["IM_Charges10Desc"].ToString();
                    objOrder.Charges10Perc__IM_Charges10Perc = drd["IM_Charges10Perc"].ToString();
                    objOrder.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(drd["IM_Charges10Amt"].ToString());
                    objOrder.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(drd["IM_TotalAmt04"].ToString());
                    objOrder.tax06Desc__IM_Tax06Desc = drd["IM_Tax06Desc"].ToString();
                    objOrder.Tax06Perc__IM_Tax06Perc = drd["IM_Tax06Perc"].ToString();
                    objOrder.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(drd["IM_Tax06Amt"].ToString());
                    objOrder.tax07Desc__IM_Tax07Desc = drd["IM_Tax07Desc"].ToString();
                    objOrder.Tax07Perc__IM_Tax07Perc = drd["IM_Tax07Perc"].ToString();
                    objOrder.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(drd["IM_Tax07Amt"].ToString());
                    objOrder.tax08Desc__IM_Tax08Desc = drd["IM_Tax08Desc"].ToString();
                    objOrder.Tax08Perc__IM_Tax08Perc = drd["IM_Tax08Perc"].ToString();
                    objOrder.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(drd["IM_Tax08Amt"].ToString());
                    objOrder.tax09Desc__IM_Tax09Desc = drd["IM_Tax09Desc"].ToString();
                    objOrder.Tax09Perc__IM_Tax09Perc = drd["IM_Tax09Perc"].ToString();
                    objOrder.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(drd["IM_Tax09Amt"].ToString());
                    objOrder.tax10Desc__IM_Tax10Desc = drd["IM_Tax10Desc"].ToString();
                    objOrder.Tax10Perc__IM_Tax10Perc = drd["IM_Tax10Perc"].ToString();
                    objOrder.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(drd["IM_Tax10Amt"].ToString());
                    objOrder.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(drd["IM_TotalAmt05"].ToString());
                    objOrder.Charges11Desc__IM_Charges11Desc = drd["IM_Charges11Desc"].ToString();
                    objOrder.Charges11Perc__IM_Charges11Perc = drd["IM_Charges11Perc"].ToString();
                    objOrder.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(drd["IM_Charges11Amt"].ToString());
                    objOrder.Charges12Desc__IM_Charges12Desc = drd["IM_Charges12Desc"].ToString();
                    objOrder.Charges12Perc__IM_Charges12Perc = drd["IM_Charges12Perc"].ToString();
                    objOrder.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(drd["IM_Charges12Amt"].ToString());
                    objOrder.Charges13Desc__IM_Charges13Desc = drd["IM_Charges13Desc"].ToString();
                    objOrder.Charges13Perc__IM_Charges13Perc = drd["IM_Charges13Perc"].ToString();
                    objOrder.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(drd["IM_Charges13Amt"].ToString());
                    objOrder.Charges14Desc__IM_Charges14Desc = drd["IM_Charges14Desc"].ToString();
                    objOrder.Charges14Perc__IM_Charges14Perc = drd["IM_Charges14Perc"].ToString();
                    objOrder.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(drd["IM_Charges14Amt"].ToString());
                    objOrder.Charges15Desc__IM_Charges15Desc = drd["IM_Charges15Desc"].ToString();
                    objOrder.Charges15Perc__IM_Charges15Perc = drd["IM_Charges15Perc"].ToString();
                    objOrder.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(drd["IM_Charges15Amt"].ToString());
                    objOrder.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(drd["IM_TotalAmt06"].ToString());
                    objOrder.RoundOff__IM_RndOff = Convert.ToDouble(drd["IM_RndOff"].ToString());
                    objOrder.BillAmt__IM_BillAmt = Convert.ToDouble(drd["IM_BillAmt"].ToString());
                    // TotalQty is the sum of IT_PCs from the grouped subquery, which is the total
                    // piece count across all of this order's transaction lines.
                    objOrder.TotalQuntityBill = Convert.ToDouble(drd["TotalQty"].ToString());
                    objOrder.AddInStock__IM_AddInStock = drd["IM_AddInStock"].ToString();
                    objOrder.VoucherId__IM_VoucherId= Convert.ToInt64(drd["IM_VoucherId"].ToString());
                    objOrder.PymtDays__IM_PymtDays = Convert.ToInt32(drd["IM_PymtDays"].ToString());
                    objOrder.PaymentRemarks__IM_PaymentRemarks = drd["IM_PaymentRemarks"].ToString();
                    // When IM_ChallanIds is NULL or empty, the property is left at whatever
                    // default Order gives it instead of being set to "".
                    if (drd["IM_ChallanIds"] != null && drd["IM_ChallanIds"].ToString() != "")
                    {
                        objOrder.ChallanId__IM_ChallanIds = drd["IM_ChallanIds"].ToString();
                    }
                    objOrder.Paid__IM_Paid = drd["IM_Paid"].ToString();
                    objOrder.Cleared__IM_Cleared = drd["IM_Cleared"].ToString();
                    // Called once for each returned order, with its IM_Id, while drd is still open
                    // and positioned on this row.
                    objOrder.InvQty = ReadChallanOrderQty(objOrder.Id__IM_Id);
                    OrderList.Add(objOrder);
                }
                // The reader is closed here. On the exception path it is closed in the catch block.
                drd.Close();
                // When the loop read no rows, this is an empty list, not null.
                return OrderList;
            }
            catch (Exception ex)
            {
                // drd is still null if the failure came before ExecuteReader, for example while
                // connecting or building the query. IsClosed avoids a second Close.
                if (drd != null && !drd.IsClosed)
                {
                    drd.Close();
                }
                // Produces text such as "Err ~ OrderDL ~  ReadAll_OrderList()  :   <message>
                // Source : <source>". GetType() gives the runtime type name, so a subclass would
                // show its own name.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // MessageBox.Show blocks until the user dismisses it, so the log entry below is
                // written only after that.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null marks failure, which sets it apart from the empty list returned when no
                // order matched.
                return null;
            }
        }
        #endregion
    }
}
