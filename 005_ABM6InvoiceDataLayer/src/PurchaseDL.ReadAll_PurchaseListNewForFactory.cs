/*
 * Builds and runs a filtered purchase listing query against MySQL, then turns each result row into
 * a Purchase object. The query joins purchase_master with five aliases of account_master, the
 * customer's account_detail row and a per-invoice sum of metres from purchase_transaction. It then
 * appends one WHERE condition for each filter field that is set on the InvoiceFilter. Text filters
 * go in as MySqlParameters, while ids, amounts, the year and the dates are written straight into
 * the SQL text. Rows are copied field by field, a few derived values are computed and
 * Read_RcvdMTrs is called for each row; any exception is shown to the user and logged, and null is
 * returned instead of a list.
 */
using System;
using System.Collections.Generic; 
using System.Linq;
using MySql.Data.MySqlClient;
using LorraTor;
using System.Windows.Forms;
using ABM6_Invoice.Defination;
using Weldano;

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        /// <summary>
        /// Returns one Purchase per matching row, ordered by IM_Date, then IM_InvNo, then
        /// IM_InvoiceNo. An empty list means the query ran but nothing matched, while null means an
        /// exception was caught, so callers need to tell these apart. A null filter fails at the
        /// first member access inside the try block and so also ends in the null return.
        /// </summary>
        public List<Purchase> ReadAll_PurchaseListNewForFactory(InvoiceFilter ObjInvoiceFilter)
        {
            // Declared outside the try so the catch block can close a reader that is still open
            // when a row fails to convert.
            MySqlDataReader dt = null;
            try
            {
                // cn is a class field set from objCmp.ConnectForReader(), and the command below
                // runs on it.
                cn = objCmp.ConnectForReader();

                List<Purchase> PurchaseList = new List<Purchase>();

                string SQL = "";
                // Collects the named parameters for the text filters. Each name added here must
                // match the @ placeholder appended to SQL in the same branch, and the parameters
                // are attached to the command only once the full text is built.
                List<MySqlParameter> parameters = new List<MySqlParameter>();
                // The yyyy-MM-dd form lines up with what MySQL's date() yields, so the BETWEEN at
                // the end compares calendar days whatever the time part of IM_Date is.
                string strFromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");                
                string strToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");


                // M.* and Tb.* bring every purchase_master column plus Mtrs and It_Id. The five
                // aliased names CustName, AgentName, City, SalesAcc and DriverName are what the
                // mapping loop reads by name, so renaming an alias here breaks the matching
                // dt[...] lookups.
                SQL += " select M.*,Tb.*, A.Am_AccName CustName ,B.AM_AccName AgentName, C.AD_City City,D.AM_AccName SalesAcc,E.AM_AccName DriverName  ";
                // Comma joins with their conditions in the WHERE clause act as inner joins. A
                // purchase is left out when its customer, agent, counterparty or sales account has
                // no account_master row, or its customer has no account_detail row, and more than
                // one account_detail row for a customer repeats the purchase.
                SQL += "  from purchase_master M, account_master A, account_master B,account_detail C,account_master D ,account_master E, ";
                // Tb totals IT_Mtrs per invoice id, so a purchase with lines of 10, 20 and 5
                // metres gets Mtrs 35. A purchase with no transaction lines has no Tb row and is
                // dropped by the join on M.IM_Id = Tb.It_Id.
                SQL += " (select sum(IT_Mtrs) Mtrs ,It_Id from purchase_transaction group by IT_Id ) Tb ";
                // The base WHERE holds only join conditions, so every filter below can simply
                // start with and.
                SQL  += " where  M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId  and M.IM_CustId = C.AD_AccId  and M.IM_CpartyId = E.AM_AccId and M.IM_Id = Tb.It_Id   and M.IM_SalesAccId = D.AM_AccID ";

                // FilterAccType picks which purchase column CustId is compared with; when it is
                // null, no party filter is added even if CustId is set.
                if (ObjInvoiceFilter.FilterAccType != null)
                {
                    // Compared through ToString(), so the value must read exactly Supplier,
                    // including case and spacing, to filter on the customer column.
                    if (ObjInvoiceFilter.FilterAccType.ToString() == "Supplier")
                    {
                        // CustId 0 means no party was chosen, and the type is then ignored.
                        if (ObjInvoiceFilter.CustId != 0)
                        {
                            SQL += " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                        }
                    }
                    else if (ObjInvoiceFilter.FilterAccType.ToString() == "Supp Agent")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                        {
                            SQL += " and M.IM_AgentId=" + ObjInvoiceFilter.CustId;
                        }
                    }
                    else
                    {
                        // Any type other than Supplier or Supp Agent, including an empty string,
                        // filters on IM_CpartyId. This is the same column the DriverName join
                        // uses.
                        if (ObjInvoiceFilter.CustId != 0)
                        {
                            SQL += " and M.IM_CpartyId=" + ObjInvoiceFilter.CustId;
                        }
                    }
                }

                // An empty City means no city filter. A null City passes this test, and the else
                // branch then binds an empty string, so only rows with an empty AD_City match.
                if (ObjInvoiceFilter.City != "")
                {
                    // The literal text null is a sentinel from the caller meaning customers with
                    // no city. The query matches it as an AD_City of a single space, not SQL NULL.
                    if (ObjInvoiceFilter.City == "null")
                    {
                        SQL += " and C.AD_City  = ' ' ";
                    }
                    else
                    {
                        SQL += " and C.AD_City = @City";
                        parameters.Add(new MySqlParameter("@City", ObjInvoiceFilter.City ?? ""));
                    }
                }
                // An exact match on IM_InvoiceNo; the value is bound as text whatever its declared
                // type.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    SQL += " and M.IM_InvoiceNo = @InvoiceNo";
                    parameters.Add(new MySqlParameter("@InvoiceNo", ObjInvoiceFilter.InvoiceNo.ToString()));
                }
                // Applied to IM_CustRefNo as a prefix match. The trailing % makes an input of 12
                // match 12, 123 and 12A.
                if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo.ToString() != "")
                {
                    SQL += " and M.IM_CustRefNo like @LRNo";
                    parameters.Add(new MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo.ToString() + "%"));
                }
                // Transport is an exact match; null and empty both skip it.
                if (ObjInvoiceFilter.TransportName != null && ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    SQL += " and M.IM_Transport = @Transport";
                    parameters.Add(new MySqlParameter("@Transport", ObjInvoiceFilter.TransportName.ToString()));
                }
                // DeliveryAt uses the same null sentinel as City and selects rows whose
                // IM_DeliveryAt is a single space.
                if (ObjInvoiceFilter.DeliveryAt.ToString() != "")
                {
                    if (ObjInvoiceFilter.DeliveryAt == "null")
                    {
                        SQL += " and M.IM_DeliveryAt  = ' ' ";
                    }
                    else
                    {
                        SQL += " and M.IM_DeliveryAt = @DeliveryAt";
                        parameters.Add(new MySqlParameter("@DeliveryAt", ObjInvoiceFilter.DeliveryAt.ToString()));
                    }
                }

                // InvType is matched against IM_Prefix, the value that is also passed to
                // Read_RcvdMTrs for each row.
                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType.ToString() != "")
                {
                    SQL += " and M.IM_Prefix = @InvType";
                    parameters.Add(new MySqlParameter("@InvType", ObjInvoiceFilter.InvType.ToString()));
                }
                // -1 marks an open bound, and both limits are inclusive, so AmountFrom 500 and
                // AmountTo 1000 keep bills of exactly 500 and 1000. A bound of 0 is applied, not
                // skipped.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    SQL += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    SQL += " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                }
                if (ObjInvoiceFilter.CashCredit != null && ObjInvoiceFilter.CashCredit != "")
                {
                    SQL += " and M.IM_CashCredit = @CashCredit";
                    parameters.Add(new MySqlParameter("@CashCredit", ObjInvoiceFilter.CashCredit));
                }
                // Only positive ids filter; 0 or a negative value leaves all sales accounts and
                // users in.
                if (ObjInvoiceFilter.SalesId > 0)
                {
                    SQL += "  and M.IM_SalesAccId =" + ObjInvoiceFilter.SalesId;
                }
                if (ObjInvoiceFilter.UserId > 0)
                {
                    SQL += " and M.IM_UserId =" + ObjInvoiceFilter.UserId;
                }
                // The year restriction is added only when the whole requested range lies inside
                // the company period. A range that starts before Company.FromDate or ends after
                // Company.ToDate returns rows from any IM_Year within the dates.
                if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                {
                    SQL += " And M.IM_Year = '" + objCmp.CurrentYear  + "' ";
                }
                // The date range is always applied and is inclusive at both ends because date()
                // drops the time part. A ToDate on the same day as FromDate therefore returns that
                // one whole day.
                SQL += "  and  date(M.IM_Date) BETWEEN  ('" + strFromDate + "') and ('" + strToDate + "') Order By M.IM_Date, M.IM_InvNo,M.IM_InvoiceNo";
                MySqlCommand cmd = new MySqlCommand(SQL, cn);
                // Parameters are added only after the SQL is complete; MySql.Data binds them by
                // name, so their order in the list does not matter.
                cmd.Parameters.AddRange(parameters.ToArray());
                dt = cmd.ExecuteReader();
                // Each row is copied into a new Purchase before the next Read, because the reader
                // only moves forward.
                while (dt.Read())
                {
                    Purchase purchase = new Purchase();
                    // Numeric columns go through ToString() and then Convert. A SQL NULL reads as
                    // DBNull, whose text is empty, so a NULL in any of these columns throws
                    // FormatException and the catch returns null for the whole list.
                    purchase.Id__IM_Id = Convert.ToInt64(dt["IM_Id"].ToString());
                    purchase.MacId__IM_MacId = Convert.ToInt32(dt["IM_MacId"].ToString());
                    purchase.RecordId__IM_RecId = Convert.ToInt32(dt["IM_RecId"].ToString());
                    purchase.UserId__IM_UserId = Convert.ToInt32(dt["IM_UserId"].ToString());
                    purchase.Type__IM_Type = dt["IM_Type"].ToString();
                    purchase.Prefix__IM_Prefix = dt["IM_Prefix"].ToString();
                    purchase.Suffix__IM_Suffix = dt["IM_Suffix"].ToString();
                    purchase.InvNo__IM_InvNo = Convert.ToInt32(dt["IM_InvNo"].ToString());

                    // Date columns are checked first and left at the Purchase default when empty,
                    // so a NULL date does not end the read the way a NULL number does.
                    if (dt["IM_Date"] != null && dt["IM_Date"].ToString() != "")
                    {
                        purchase.Date__IM_Date = Convert.ToDateTime(dt["IM_Date"].ToString());
                    }
                    
                    purchase.InvoiceNumber__IM_InvoiceNo = dt["IM_InvoiceNo"].ToString();
                    if (dt["IM_EntryDate"] != null && dt["IM_EntryDate"].ToString() != "")
                    {
                        purchase.EntryDate__IM_EntryDate = Convert.ToDateTime(dt["IM_EntryDate"].ToString());
                    }
                   
                    purchase.OrderNo__IM_OrderNo = dt["IM_OrderNo"].ToString();
                    purchase.ChallanNo__IM_ChallanNo = dt["IM_ChallanNo"].ToString();
                    if (dt["IM_ChallanDate"] != null && dt["IM_ChallanDate"].ToString() != "")
                    {
                        purchase.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dt["IM_ChallanDate"].ToString());
                    }
                    purchase.LRNo__IM_LRNo = dt["IM_LRNo"].ToString();
                    if (dt["IM_LRDate"] != null && dt["IM_LRDate"].ToString() != "")
                    {
                        purchase.LRDate__IM_LRDate = Convert.ToDateTime(dt["IM_LRDate"].ToString());
                    }
                    purchase.CustRefNo__IM_CustRefNo = dt["IM_CustRefNo"].ToString();
                    purchase.OtherRef__IM_OtherRef = dt["IM_OtherRef"].ToString();
                    purchase.BaleNo__IM_BaleNo = dt["IM_BaleNo"].ToString();
                    purchase.NoOFBale__IM_NoOfBale = int.Parse(dt["IM_NoOfBale"].ToString());
                    purchase.CashCredit__IM_CashCredit = dt["IM_CashCredit"].ToString();
                    purchase.PartyId__IM_CPartyId = Convert.ToInt32(dt["IM_CPartyId"].ToString());
                    // DriverName comes from alias E, the account_master row for IM_CpartyId.
                    purchase.DriverName = dt["DriverName"].ToString();
                    purchase.CustomerAdd__IM_CustAdd = dt["IM_CustAdd"].ToString();
                   
                    purchase.CustomerId__IM_CustId = int.Parse(dt["IM_CustId"].ToString());
                    // CustName and City come from aliases A and C, both keyed on IM_CustId.
                    purchase.CustName = dt["CustName"].ToString();
                    purchase.City = dt["City"].ToString();
                  
                    purchase.SuppPartyId__IM_SPartyId = Convert.ToInt32(dt["IM_SPartyId"].ToString());
                    // SalesAcc is alias D, joined on IM_SalesAccId.
                    purchase.SalesAccName = dt["SalesAcc"].ToString();
                    purchase.SalesAccId__IM_SalesAccId = Convert.ToInt32(dt["IM_SalesAccId"].ToString());
                   
                    purchase.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dt["IM_SalesDrAccId"].ToString());
                    purchase.AgentId__IM_AgentId = Convert.ToInt32(dt["IM_AgentId"].ToString());
                    // AgentName is alias B, joined on IM_AgentId.
                    purchase.AgentName = dt["AgentName"].ToString();
                    purchase.SubAgentId__IM_SubAgentId = Convert.ToInt32(dt["IM_SubAgentId"].ToString());
                    purchase.HasteId__IM_HasteId = Convert.ToInt32(dt["IM_HasteId"].ToString());
                    purchase.TransportName__IM_Transport = dt["IM_Transport"].ToString();
                    purchase.From__IM_From = dt["IM_From"].ToString();
                    purchase.To__IM_To = dt["IM_To"].ToString();
                    purchase.DeliveryAt__IM_DeliveryAt = dt["IM_DeliveryAt"].ToString();
                    purchase.Freight__IM_Freight = dt["IM_Freight"].ToString();
                    purchase.Weight__IM_Weight = dt["IM_Weight"].ToString();
                    purchase.Courier__IM_Courier = dt["IM_Courier"].ToString();
                    purchase.Insurance__IM_Insurance = dt["IM_Insurance"].ToString();
                    purchase.Rno__IM_RNo = dt["IM_Rno"].ToString();
                    purchase.Remarks1__IM_Remarks1 = dt["IM_Remarks1"].ToString();
                    purchase.Remarks2__IM_Remarks2 = dt["IM_Remarks2"].ToString();
                    purchase.Remarks3__IM_Remarks3 = dt["IM_Remarks3"].ToString();
                    purchase.Note1__IM_Note1 = dt["IM_Note1"].ToString();
                    purchase.Note2__IM_Note2 = dt["IM_Note2"].ToString();
                    purchase.Note3__IM_Note3 = dt["IM_Note3"].ToString();
                    // The amounts come in repeating blocks. TotalAmt01 is followed by Charges01 to
                    // 05, TotalAmt02 by Tax01 to 05, TotalAmt03 by Charges06 to 10, TotalAmt04 by
                    // Tax06 to 10 and TotalAmt05 by Charges11 to 15, ending at TotalAmt06. Each
                    // charge or tax has a text description, a percent kept as text and an amount
                    // parsed as double.
                    purchase.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dt["IM_TotalAmt01"].ToString());
                    purchase.Charges01Desc__IM_Charges01Desc = dt["IM_Charges01Desc"].ToString();
                    purchase.Charges01Perc__IM_Charges01Perc = dt["IM_Charges01Perc"].ToString();
                    purchase.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dt["IM_Charges01Amt"].ToString());
                    purchase.Charges02Desc__IM_Charges02Desc = dt["IM_Charges02Desc"].ToString();
                    purchase.Charges02Perc__IM_Charges02Perc = dt["IM_Charges02Perc"].ToString();
                    purchase.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dt["IM_Charges02Amt"].ToString());
                    purchase.Charges03Desc__IM_Charges03Desc = dt["IM_Charges03Desc"].ToString();
                    purchase.Charges03Perc__IM_Charges03Perc = dt["IM_Charges03Perc"].ToString();
                    purchase.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dt["IM_Charges03Amt"].ToString());
                    purchase.Charges04Desc__IM_Charges04Desc = dt["IM_Charges04Desc"].ToString();
                    purchase.Charges04Perc__IM_Charges04Perc = dt["IM_Charges04Perc"].ToString();
                    purchase.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dt["IM_Charges04Amt"].ToString());
                    purchase.Charges05Desc__IM_Charges05Desc = dt["IM_Charges05Desc"].ToString();
                    purchase.Charges05Perc__IM_Charges05Perc = dt["IM_Charges05Perc"].ToString();
                    purchase.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dt["IM_Charges05Amt"].ToString());
                    purchase.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dt["IM_TotalAmt02"].ToString());
                    purchase.Tax01Desc__IM_Tax01Desc = dt["IM_Tax01Desc"].ToString();
                    purchase.Tax01Perc__IM_Tax01Perc = dt["IM_Tax01Perc"].ToString();
                    purchase.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dt["IM_Tax01Amt"].ToString());
                    purchase.Tax02Desc__IM_Tax02Desc = dt["IM_Tax02Desc"].ToString();
                    purchase.Tax02Perc__IM_Tax02Perc = dt["IM_Tax02Perc"].ToString();
                    purchase.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dt["IM_Tax02Amt"].ToString());
                    purchase.Tax03Des__IM_Tax03Desc = dt["IM_Tax03Desc"].ToString();
                    purchase.Tax03Perc__IM_Tax03Perc = dt["IM_Tax03Perc"].ToString();
                    purchase.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dt["IM_Tax03Amt"].ToString());
                    purchase.Tax04Desc__IM_Tax04Desc = dt["IM_Tax04Desc"].ToString();
                    purchase.Tax04Perc__IM_Tax04Perc = dt["IM_Tax04Perc"].ToString();
                    purchase.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dt["IM_Tax04Amt"].ToString());
                    purchase.Tax05Desc__IM_Tax05Desc = dt["IM_Tax05Desc"].ToString();
                    purchase.Tax05Perc__IM_Tax05Perc = dt["IM_Tax05Perc"].ToString();
                    purchase.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dt["IM_Tax05Amt"].ToString());
                    purchase.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dt["IM_TotalAmt03"].ToString());
                    purchase.Charges06Desc__IM_Charges06Desc = dt["IM_Charges06Desc"].ToString();
                    purchase.Charges06Perc__IM_Charges06Perc = dt["IM_Charges06Perc"].ToString();
                    purchase.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dt["IM_Charges06Amt"].ToString());
                    purchase.Charges07Desc__IM_Charges07Desc = dt["IM_Charges07Desc"].ToString();
                    purchase.Charges07Perc__IM_Charges07Perc = dt["IM_Charges07Perc"].ToString();
                    purchase.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dt["IM_Charges07Amt"].ToString());
                    purchase.Charges08Desc__IM_Charges08Desc = dt["IM_Charges08Desc"].ToString();
                    purchase.Charges08Perc__IM_Charges08Perc = dt["IM_Charges08Perc"].ToString();
                    purchase.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dt["IM_Charges08Amt"].ToString());
                    purchase.Charges09Desc__IM_Charges09Desc = dt["IM_Charges09Desc"].ToString();
                    purchase.Charges09Perc__IM_Charges09Perc = dt["IM_Charges09Perc"].ToString();
                    purchase.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dt["IM_Charges09Amt"].ToString());
                    purchase.Charges10Desc__IM_Charges10Desc = dt["IM_Charges10Desc"].ToString();
                    purchase.Charges10Perc__IM_Charges10Perc = dt["IM_Charges10Perc"].ToString();
                    purchase.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dt["IM_Charges10Amt"].ToString());
                    purchase.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dt["IM_TotalAmt04"].ToString());
                    purchase.tax06Desc__IM_Tax06Desc = dt["IM_Tax06Desc"].ToString();
                    purchase.Tax06Perc__IM_Tax06Perc = dt["IM_Tax06Perc"].ToString();
                    purchase.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dt["IM_Tax06Amt"].ToString());
                    purchase.tax07Desc__IM_Tax07Desc = dt["IM_Tax07Desc"].ToString();
                    purchase.Tax07Perc__IM_Tax07Perc = dt["IM_Tax07Perc"].ToString();
                    purchase.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dt["IM_Tax07Amt"].ToString());
                    purchase.tax08Desc__IM_Tax08Desc = dt["IM_Tax08Desc"].ToString();
                    purchase.Tax08Perc__IM_Tax08Perc = dt["IM_Tax08Perc"].ToString();
                    purchase.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dt["IM_Tax08Amt"].ToString());
                    purchase.tax09Desc__IM_Tax09Desc = dt["IM_Tax09Desc"].ToString();
                    purchase.Tax09Perc__IM_Tax09Perc = dt["IM_Tax09Perc"].ToString();
                    purchase.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dt["IM_Tax09Amt"].ToString());
                    purchase.tax10Desc__IM_Tax10Desc = dt["IM_Tax10Desc"].ToString();
                    purchase.Tax10Perc__IM_Tax10Perc = dt["IM_Tax10Perc"].ToString();
                    purchase.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dt["IM_Tax10Amt"].ToString());
                    purchase.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dt["IM_TotalAmt05"].ToString());
                    purchase.Charges11Desc__IM_Charges11Desc = dt["IM_Charges11Desc"].ToString();
                    purchase.Charges11Perc__IM_Charges11Perc = dt["IM_Charges11Perc"].ToString();
                    purchase.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dt["IM_Charges11Amt"].ToString());
                    purchase.Charges12Desc__IM_Charges12Desc = dt["IM_Charges12Desc"].ToString();
                    purchase.Charges12Perc__IM_Charges12Perc = dt["IM_Charges12Perc"].ToString();
                    purchase.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dt["IM_Charges12Amt"].ToString());
                    purchase.Charges13Desc__IM_Charges13Desc = dt["IM_Charges13Desc"].ToString();
                    purchase.Charges13Perc__IM_Charges13Perc = dt["IM_Charges13Perc"].ToString();
                    purchase.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dt["IM_Charges13Amt"].ToString());
                    purchase.Charges14Desc__IM_Charges14Desc = dt["IM_Charges14Desc"].ToString();
                    purchase.Charges14Perc__IM_Charges14Perc = dt["IM_Charges14Perc"].ToString();
                    purchase.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dt["IM_Charges14Amt"].ToString());
                    purchase.Charges15Desc__IM_Charges15Desc = dt["IM_Charges15Desc"].ToString();
                    purchase.Charges15Perc__IM_Charges15Perc = dt["IM_Charges15Perc"].ToString();
                    purchase.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dt["IM_Charges15Amt"].ToString());
                    purchase.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dt["IM_TotalAmt06"].ToString());
                    // RndOff and BillAmt come next, then nine Chrg amounts and NetAmt, all of
                    // which throw on NULL like the other numbers.
                    purchase.RoundOff__IM_RndOff = Convert.ToDouble(dt["IM_RndOff"].ToString());
                    purchase.BillAmt__IM_BillAmt = Convert.ToDouble(dt["IM_BillAmt"].ToString());
                    purchase.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dt["IM_Chrg1Amt"].ToString());
                    purchase.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dt["IM_Chrg2Amt"].ToString());
                    purchase.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(dt["IM_Chrg3Amt"].ToString());
                    purchase.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(dt["IM_Chrg4Amt"].ToString());
                    purchase.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(dt["IM_Chrg5Amt"].ToString());
                    purchase.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(dt["IM_Chrg6Amt"].ToString());
                    purchase.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(dt["IM_Chrg7Amt"].ToString());
                    purchase.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(dt["IM_Chrg8Amt"].ToString());
                    purchase.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(dt["IM_Chrg9Amt"].ToString());
                    purchase.NetAmt__IM_NetAmt = Convert.ToDouble(dt["IM_NetAmt"].ToString());
                    purchase.ReceivedAmount = Convert.ToDouble(dt["IM_NetAmt"].ToString());
                    

                    // The received date is optional and is guarded the same way as the other
                    // dates.
                    if (dt["IM_RcvdDate"] != null && dt["IM_RcvdDate"].ToString() != "")
                    {
                        purchase.RcvdDate__IM_RcvdDate = Convert.ToDateTime(dt["IM_RcvdDate"].ToString());
                    }
                    

                    // PendingAmount is set only when NetAmt is non-zero. A bill of 1000 with
                    // NetAmt 400 gives 600, while a NetAmt of 0 leaves PendingAmount unassigned.
                    if (purchase.NetAmt__IM_NetAmt != 0)
                    {
                        purchase.PendingAmount = purchase.BillAmt__IM_BillAmt - purchase.NetAmt__IM_NetAmt;
                    }
                    // ReceivedClear becomes T only when the two doubles are exactly equal, which
                    // includes a bill of 0 with NetAmt 0. Otherwise it keeps the value a new
                    // Purchase starts with.
                    if (purchase.BillAmt__IM_BillAmt == purchase.NetAmt__IM_NetAmt)
                    {
                        purchase.ReceivedClear = "T";
                    }

                    // Mtrs is the per-invoice total from the Tb subquery; the join guarantees a Tb
                    // row, but a NULL sum would still throw here.
                    purchase.TotalQty = Convert.ToDouble(dt["Mtrs"].ToString());
                    // Read_RcvdMTrs runs once for each row while this reader is still open, keyed
                    // by the purchase id and prefix, so a long result makes one extra call per
                    // purchase.
                    purchase.RcvdQty = Read_RcvdMTrs(purchase.Id__IM_Id, purchase.Prefix__IM_Prefix);

                    purchase.AddInStock__IM_AddInStock = dt["IM_AddInStock"].ToString();
                    // VoucherId is read as a 64-bit value like the purchase id, and PymtDays as
                    // 32-bit; both throw on NULL.
                    purchase.VoucherId__IM_VoucherId = Convert.ToInt64(dt["IM_VoucherId"].ToString());
                    purchase.PymtDays__IM_PymtDays = Convert.ToInt32(dt["IM_PymtDays"].ToString());

                   
                    purchase.PaymentRemarks__IM_PaymentRemarks = dt["IM_PaymentRemarks"].ToString();
                    purchase.ChallanId__IM_ChallanIds = dt["IM_ChallanIds"].ToString();
                    purchase.Paid__IM_Paid = dt["IM_Paid"].ToString();
                    purchase.Cleared__IM_Cleared = dt["IM_Cleared"].ToString();
                    PurchaseList.Add(purchase);
                    
                }
                // Closed before returning so the connection is free for other commands. If a row
                // fails, the catch closes the reader instead.
                dt.Close();

                return PurchaseList;
            }
            catch (Exception err)
            {
                // The reader is null if connecting or executing failed, and already closed if the
                // exception came after the normal close, so both cases are checked before closing.
                if (dt != null && !dt.IsClosed)
                {
                    dt.Close();
                }
                // The message carries the class name and this method's name so the log shows where
                // the failure happened; err.Source adds the source the exception reports.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                // MessageBox.Show blocks until the user dismisses it, so the log write and the
                // null return wait on the dialog.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null rather than an empty list is what tells the caller that the read failed.
                return null;
            }
        }


    }
}
