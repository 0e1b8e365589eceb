/*
 * Reads order records for a filtered list, each with its total ordered quantity and its total
 * received quantity. One MySQL SELECT is built as text: order_master is joined to three
 * account_master aliases, to account_detail and to a per-order sum of IT_PCs from
 * order_transaction, and a per-order sum of IT_Pcs from challan_transaction is then left-joined
 * on. Each InvoiceFilter criterion adds a WHERE clause, either as a literal value in the text or
 * as a MySqlParameter collected in a list and attached to the command just before it runs. Each
 * result row is copied column by column into a new Order. On any exception the reader is closed,
 * the message is shown and logged, and null is returned instead of a list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data;
using MySql.Data.MySqlClient;
using LorraTor;
using IxveRix.Defination;
using ABM6_Reference.Defination;
using ABM6_Account.Defination;
using ABM6_Voucher.Defination;
using System.Windows.Forms;
using Weldano;

namespace IxveRix.DataLayer
{
    public partial class OrderDL
    {
        /// <summary>
        /// Returns an empty list when no rows match and null when anything throws, so callers must
        /// handle both. Any failed conversion in any row, such as a NULL in an unguarded numeric
        /// column, discards the rows read so far and yields null.
        /// </summary>
        public List<IxveRix.Defination.Order> ReadAll_OrderListMat(InvoiceFilter ObjInvoiceFilter)
        {
            // Declared outside the try so the catch block can close a reader that was opened
            // before the exception.
            MySqlDataReader dataReader = null;
            try
            {
                // The connection goes into the class field cn, which the command below uses; this
                // method never closes or disposes it.
                cn = objCmp.ConnectForReader();

               
                List<IxveRix.Defination.Order> ObjList = new List<IxveRix.Defination.Order>();
                List<MySqlParameter> sqlParams = new List<MySqlParameter>();
                string sSql = "";
                // Only the date part is kept, and the query compares date(M.IM_Date), so a
                // FromDate of 5 PM still includes orders from the start of that day.
                string FDT = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string TDT = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // The outer select * wraps the filtered order rows as derived table A, so the
                // challan totals can be joined onto them afterwards.
                sSql = "   select * from  ";
                // The aliases CustName, AgentName, City and HasteName are the exact column names
                // the reader looks up later; renaming one here means renaming its lookup too.
                sSql += "( select M.*,tb.*, A.Am_AccName CustName ,B.AM_AccName AgentName, C.AD_City City,E.AM_AccName HasteName  ";
                // These comma joins are inner joins, so an order appears only if its customer,
                // agent and IM_HasteId account all exist, and it appears once for each
                // account_detail row of its customer.
                sSql += "  from order_master M, account_master A, account_master B,account_detail C,account_master E ,";
                // tb groups order_transaction by IT_Id and is matched to M.IM_Id, so TotalQty is
                // the sum of IT_PCs over one order's lines; an order with no lines is dropped by
                // the inner join.
                sSql += "  (select T.IT_Id ItemId,sum(T.IT_PCs) TotalQty from order_transaction T group by T.IT_Id) tb ";
                sSql += " where  M.IM_CustId=A.AM_AccId  and M.IM_Id=tb.ItemId  and M.IM_AgentId= B.Am_AccId  and M.IM_CustId = C.AD_AccId   and E.AM_AccId = M.IM_HasteId";

              // add year
                if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate )
                {
                    // The year clause is added only when the whole filter range lies inside the
                    // Company range; a range that starts before Company.FromDate or ends after
                    // Company.ToDate matches orders of any year within the dates.
                    sSql += " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                }

               
                // BETWEEN is inclusive at both ends, so orders dated on FromDate and on ToDate are
                // both included.
                sSql = sSql + "  and  date(M.IM_Date) BETWEEN  ('" + FDT + "') and ('" + TDT + "')";

                //Customer Transaction

                if (ObjInvoiceFilter.FilterAccType.ToString() == "Customer")
                {

                    // CustId holds the account id for whichever role FilterAccType names; 0 adds
                    // no clause, and a FilterAccType other than the three named values adds none
                    // either.
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        sSql = sSql + " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                    }

                }

                    //Agent Transaction
                else if (ObjInvoiceFilter.FilterAccType.ToString() == "Agent")
                {

                    // For "Agent" the same CustId value is matched against IM_AgentId instead of
                    // the customer column.
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        sSql = sSql + " and M.IM_AgentId=" + ObjInvoiceFilter.CustId;
                    }

                }
                    //Haste Transaction
                else if (ObjInvoiceFilter.FilterAccType.ToString() == "Haste")
                {

                    // For "Haste" the CustId value is matched against IM_HasteId.
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        sSql = sSql + " and M.IM_HasteId=" + ObjInvoiceFilter.CustId;
                    }

                }

                //Sales account
                if (ObjInvoiceFilter.SalesId != 0)
                {
                    // Only a positive SalesId filters; negative values pass the outer check but
                    // add nothing here.
                    if (ObjInvoiceFilter.SalesId > 0)
                    {
                        sSql = sSql + " and M.IM_SalesAccID = '" + ObjInvoiceFilter.SalesId + "'";
                    }
                  }


                //Invoice filter
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    // InvoiceNo only switches this filter on; the bounds themselves come from
                    // strStartNum and strEndNum, and both are inclusive.
                    sSql = sSql + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    sqlParams.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum));
                    sqlParams.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum));
                }

                //LRFilter
                if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo != "")
                {
                    // This is a prefix match: an LRNo of "AB1" matches "AB1" and "AB12". Any % or
                    // _ inside LRNo still acts as a LIKE wildcard.
                    sSql = sSql + " and M.IM_LRNo like CONCAT(@LRNo, '%')";
                    sqlParams.Add(new MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo));
                }

                //Transport Filter

                if (ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    // The transport name must match exactly; no prefix or wildcard match is made.
                    sSql = sSql + " and M.IM_Transport = @Transport";
                    sqlParams.Add(new MySqlParameter("@Transport", ObjInvoiceFilter.TransportName.ToString()));
                }

                //AmountFilter
               


                if (ObjInvoiceFilter.AmountFrom != -1)
                {

                    // -1 means no lower bound. Any other value, 0 included, is applied
                    // inclusively; AmountFrom 0 with AmountTo 1000 keeps bills from 0 to 1000.
                    sSql = sSql + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                }


                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    // -1 likewise means no upper bound; both bounds can be set at once or
                    // independently.
                    sSql = sSql + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                    
                }

                // The empty check comes first, but a null value is still excluded by the second
                // check, so null and "" both skip this filter.
                if (ObjInvoiceFilter.CashCredit != "" && ObjInvoiceFilter.CashCredit != null)
                {
                    sSql = sSql + " and M.IM_CashCredit = @CashCredit";
                    sqlParams.Add(new MySqlParameter("@CashCredit", ObjInvoiceFilter.CashCredit));
                }

                //Cleared
                if (ObjInvoiceFilter.Flag != "")
                {
                    // An empty Flag adds no filter, "T" keeps rows whose IM_Cleared equals T, and
                    // any other value keeps rows not equal to T. In SQL, != also drops rows where
                    // IM_Cleared is NULL.
                    if (ObjInvoiceFilter.Flag != "T")
                    {
                        sSql = sSql + " and M.IM_Cleared != 'T'";
                    }
                  
                    else
                    {
                        sSql = sSql + " and M.IM_Cleared = @Cleared";
                        sqlParams.Add(new MySqlParameter("@Cleared", ObjInvoiceFilter.Flag));
                    }
                }

                // A UserId of 0 or below adds no user filter.
                if (ObjInvoiceFilter.UserId > 0)
                {
                    sSql = sSql + " and M.IM_UserId=" + ObjInvoiceFilter.UserId;
                }

                // The ORDER BY sits inside the derived table A, and MySQL need not keep that order
                // after the outer LEFT JOIN, so the same order is applied again to the joined
                // result.
                sSql += " Order by M.IM_Prefix,M.IM_InvoiceNo ) A Left join";
                // B sums challan_transaction pieces per IT_OrderId; the left join keeps orders
                // that have no challan rows, and their RcvdQty comes back NULL.
                sSql += "   (select sum(IT_Pcs) RcvdQty,IT_OrderId BID from challan_transaction group by IT_OrderId) B on   A.IM_Id = B.BID ";
                sSql += " Order by A.IM_Prefix,A.IM_InvoiceNo ";
              

                // The command text is complete at this point; every parameter it names was added
                // to sqlParams once, under the same condition that added its clause.
                MySqlCommand MCMD = new MySqlCommand(sSql,cn);
                MCMD.Parameters.AddRange(sqlParams.ToArray());

                // The reader is closed on the success path, and in the catch after an exception.
                dataReader = MCMD.ExecuteReader();

                // Each row becomes one new Order, appended in the order set by the final ORDER BY.
                while (dataReader.Read())
                {

                    IxveRix.Defination.Order MatObj = new IxveRix.Defination.Order();
                    // Each value goes through ToString before conversion. A NULL column becomes an
                    // empty string, which Convert.ToInt64 rejects with an exception, so unguarded
                    // columns must be non-NULL in every matching row.
                    MatObj.Id__IM_Id = Convert.ToInt64(dataReader["IM_Id"].ToString());
                    MatObj.MacId__IM_MacId = Convert.ToInt32(dataReader["IM_MacId"].ToString());

                    MatObj.RecordId__IM_RecId = Convert.ToInt32(dataReader["IM_RecId"].ToString());
                    MatObj.UserId__IM_UserId = Convert.ToInt32(dataReader["IM_UserId"].ToString());

                    MatObj.Type__IM_Type = dataReader["IM_Type"].ToString();
                    // The empty-string test is what catches a NULL here. When the column is NULL,
                    // the property keeps whatever value a new Order starts with instead of
                    // throwing.
                    if (dataReader["IM_TaxTypeId"] != null && dataReader["IM_TaxTypeId"].ToString() != "")
                        MatObj.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dataReader["IM_TaxTypeId"].ToString());

                    if (dataReader["IM_InvoiceTypeId"] != null && dataReader["IM_InvoiceTypeId"].ToString() != "")
                        MatObj.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(dataReader["IM_InvoiceTypeId"].ToString());
                    MatObj.Prefix__IM_Prefix = dataReader["IM_Prefix"].ToString();

                    MatObj.Suffix__IM_Suffix = dataReader["IM_Suffix"].ToString();
                    // IM_InvNo is parsed as an integer, while IM_InvoiceNo below is kept as text;
                    // the two are read from separate columns.
                    MatObj.InvNo__IM_InvNo = Convert.ToInt32(dataReader["IM_InvNo"].ToString());
                    if (dataReader["IM_Date"] != null && dataReader["IM_Date"].ToString() != "")
                        MatObj.Date__IM_Date = Convert.ToDateTime(dataReader["IM_Date"].ToString());

                    MatObj.InvoiceNumber__IM_InvoiceNo = dataReader["IM_InvoiceNo"].ToString();

                    if (dataReader["IM_EntryDate"] != null && dataReader["IM_EntryDate"].ToString() != "")
                        MatObj.EntryDate__IM_EntryDate = Convert.ToDateTime(dataReader["IM_EntryDate"].ToString());
                    MatObj.OrderNo__IM_OrderNo = dataReader["IM_OrderNo"].ToString();

                    MatObj.ChallanNo__IM_ChallanNo = dataReader["IM_ChallanNo"].ToString();

                    if (dataReader["IM_ChallanDate"] != null && dataReader["IM_ChallanDate"].ToString() != "")
                        MatObj.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dataReader["IM_ChallanDate"].ToString());

                    MatObj.LRNo__IM_LRNo = dataReader["IM_LRNo"].ToString();

                    if (dataReader["IM_LRDate"] != null && dataReader["IM_LRDate"].ToString() != "")
                        MatObj.LRDate__IM_LRDate = Convert.ToDateTime(dataReader["IM_LRDate"].ToString());

                    MatObj.CustRefNo__IM_CustRefNo = dataReader["IM_CustRefNo"].ToString();

                    MatObj.OtherRef__IM_OtherRef = dataReader["IM_OtherRef"].ToString();
                    MatObj.BaleNo__IM_BaleNo = dataReader["IM_BaleNo"].ToString();

                    // int.Parse throws on an empty string just as Convert does, so IM_NoOfBale
                    // must not be NULL.
                    MatObj.NoOFBale__IM_NoOfBale = int.Parse(dataReader["IM_NoOfBale"].ToString());

                    MatObj.CashCredit__IM_CashCredit = dataReader["IM_CashCredit"].ToString();

                    MatObj.PartyId__IM_CPartyId = Convert.ToInt32(dataReader["IM_CPartyId"].ToString());

                    MatObj.CustomerAdd__IM_CustAdd = dataReader["IM_CustAdd"].ToString();
                    // IM_CustId is the same value that the Customer filter compares with CustId.
                    MatObj.CustomerId__IM_CustId = int.Parse(dataReader["IM_CustId"].ToString());

                    // CustName comes from the customer alias A inside the derived table, not from
                    // order_master.
                    MatObj.CustName = dataReader["CustName"].ToString();

                    MatObj.City = dataReader["City"].ToString();
                    MatObj.SuppPartyId__IM_SPartyId = Convert.ToInt32(dataReader["IM_SPartyId"].ToString());
                   
                    MatObj.SalesAccId__IM_SalesAccId = Convert.ToInt32(dataReader["IM_SalesAccId"].ToString());
                    if (dataReader["IM_Tax1AccId"] != null && dataReader["IM_Tax1AccId"].ToString() != "")
                        MatObj.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(dataReader["IM_Tax1AccId"].ToString());
                    if (dataReader["IM_Tax2AccId"] != null && dataReader["IM_Tax2AccId"].ToString() != "")
                        MatObj.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(dataReader["IM_Tax2AccId"].ToString());

                    MatObj.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dataReader["IM_SalesDrAccId"].ToString());
                    MatObj.AgentId__IM_AgentId = Convert.ToInt32(dataReader["IM_AgentId"].ToString());

                    // AgentName comes from alias B, joined on IM_AgentId.
                    MatObj.AgentName = dataReader["AgentName"].ToString();

                    MatObj.SubAgentId__IM_SubAgentId = Convert.ToInt32(dataReader["IM_SubAgentId"].ToString());

                    MatObj.HasteId__IM_HasteId = Convert.ToInt32(dataReader["IM_HasteId"].ToString());

                    // HasteName comes from alias E, joined on IM_HasteId.
                    MatObj.HasteName = dataReader["HasteName"].ToString();

                    MatObj.TransportName__IM_Transport = dataReader["IM_Transport"].ToString();

                    MatObj.From__IM_From = dataReader["IM_From"].ToString();

                    MatObj.To__IM_To = dataReader["IM_To"].ToString();
                    MatObj.DeliveryAt__IM_DeliveryAt = dataReader["IM_DeliveryAt"].ToString();

                    MatObj.Freight__IM_Freight = dataReader["IM_Freight"].ToString();
                    MatObj.Weight__IM_Weight = dataReader["IM_Weight"].ToString();

                    MatObj.Courier__IM_Courier = dataReader["IM_Courier"].ToString();
                    MatObj.Insurance__IM_Insurance = dataReader["IM_Insurance"].ToString();

                    MatObj.Rno__IM_RNo = dataReader["IM_Rno"].ToString();
                    MatObj.Remarks1__IM_Remarks1 = dataReader["IM_Remarks1"].ToString();

                    MatObj.Remarks2__IM_Remarks2 = dataReader["IM_Remarks2"].ToString();
                    MatObj.Remarks3__IM_Remarks3 = dataReader["IM_Remarks3"].ToString();

                    MatObj.Note1__IM_Note1 = dataReader["IM_Note1"].ToString();
                    MatObj.Note2__IM_Note2 = dataReader["IM_Note2"].ToString();

                    MatObj.Note3__IM_Note3 = dataReader["IM_Note3"].ToString();
                    MatObj.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataReader["IM_TotalAmt01"].ToString());

                    MatObj.Charges01Desc__IM_Charges01Desc = dataReader["IM_Charges01Desc"].ToString();
                    // The Perc columns are stored as strings without parsing, so they never throw
                    // and are kept exactly as the database returns them.
                    MatObj.Charges01Perc__IM_Charges01Perc = dataReader["IM_Charges01Perc"].ToString();

                    MatObj.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dataReader["IM_Charges01Amt"].ToString());
                    MatObj.Charges02Desc__IM_Charges02Desc = dataReader["IM_Charges02Desc"].ToString();

                    MatObj.Charges02Perc__IM_Charges02Perc = dataReader["IM_Charges02Perc"].ToString();
                    MatObj.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataReader["IM_Charges02Amt"].ToString());

                    MatObj.Charges03Desc__IM_Charges03Desc = dataReader["IM_Charges03Desc"].ToString();
                    MatObj.Charges03Perc__IM_Charges03Perc = dataReader["IM_Charges03Perc"].ToString();

                    MatObj.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataReader["IM_Charges03Amt"].ToString());
                    MatObj.Charges04Desc__IM_Charges04Desc = dataReader["IM_Charges04Desc"].ToString();

                    MatObj.Charges04Perc__IM_Charges04Perc = dataReader["IM_Charges04Perc"].ToString();
                    MatObj.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataReader["IM_Charges04Amt"].ToString());

                    MatObj.Charges05Desc__IM_Charges05Desc = dataReader["IM_Charges05Desc"].ToString();
                    MatObj.Charges05Perc__IM_Charges05Perc = dataReader["IM_Charges05Perc"].ToString();

                    MatObj.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataReader["IM_Charges05Amt"].ToString());
                    MatObj.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataReader["IM_TotalAmt02"].ToString());

                    MatObj.Tax01Desc__IM_Tax01Desc = dataReader["IM_Tax01Desc"].ToString();

                    MatObj.Tax01Perc__IM_Tax01Perc = dataReader["IM_Tax01Perc"].ToString();
                    MatObj.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataReader["IM_Tax01Amt"].ToString());

                    MatObj.Tax02Desc__IM_Tax02Desc = dataReader["IM_Tax02Desc"].ToString();
                    MatObj.Tax02Perc__IM_Tax02Perc = dataReader["IM_Tax02Perc"].ToString();

                    MatObj.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataReader["IM_Tax02Amt"].ToString());
                    MatObj.Tax03Des__IM_Tax03Desc = dataReader["IM_Tax03Desc"].ToString();

                    MatObj.Tax03Perc__IM_Tax03Perc = dataReader["IM_Tax03Perc"].ToString();
                    MatObj.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataReader["IM_Tax03Amt"].ToString());

                    MatObj.Tax04Desc__IM_Tax04Desc = dataReader["IM_Tax04Desc"].ToString();
                    MatObj.Tax04Perc__IM_Tax04Perc = dataReader["IM_Tax04Perc"].ToString();

                    MatObj.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataReader["IM_Tax04Amt"].ToString());
                    MatObj.Tax05Desc__IM_Tax05Desc = dataReader["IM_Tax05Desc"].ToString();

                    MatObj.Tax05Perc__IM_Tax05Perc = dataReader["IM_Tax05Perc"].ToString();
                    MatObj.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataReader["IM_Tax05Amt"].ToString());

                    MatObj.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataReader["IM_TotalAmt03"].ToString());
                    MatObj.Charges06Desc__IM_Charges06Desc = dataReader["IM_Charges06Desc"].ToString();

                    MatObj.Charges06Perc__IM_Charges06Perc = dataReader["IM_Charges06Perc"].ToString();
                    MatObj.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataReader["IM_Charges06Amt"].ToString());

                    MatObj.Charges07Desc__IM_Charges07Desc = dataReader["IM_Charges07Desc"].ToString();
                    MatObj.Charges07Perc__IM_Charges07Perc = dataReader["IM_Charges07Perc"].ToString();

                    MatObj.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataReader["IM_Charges07Amt"].ToString());
                    MatObj.Charges08Desc__IM_Charges08Desc = dataReader["IM_Charges08Desc"].ToString();

                    MatObj.Charges08Perc__IM_Charges08Perc = dataReader["IM_Charges08Perc"].ToString();
                    MatObj.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataReader["IM_Charges08Amt"].ToString());

                    MatObj.Charges09Desc__IM_Charges09Desc = dataReader["IM_Charges09Desc"].ToString();
                    MatObj.Charges09Perc__IM_Charges09Perc = dataReader["IM_Charges09Perc"].ToString();

                    MatObj.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataReader["IM_Charges09Amt"].ToString());
                    MatObj.Charges10Desc__IM_Charges10Desc = dataReader["IM_Charges10Desc"].ToString();

                    MatObj.Charges10Perc__IM_Charges10Perc = dataReader["IM_Charges10Perc"].ToString();
                    MatObj.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataReader["IM_Charges10Amt"].ToString());

                    MatObj.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataReader["IM_TotalAmt04"].ToString());
                    MatObj.tax06Desc__IM_Tax06Desc = dataReader["IM_Tax06Desc"].ToString();

                    MatObj.Tax06Perc__IM_Tax06Perc = dataReader["IM_Tax06Perc"].ToString();
                    MatObj.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataReader["IM_Tax06Amt"].ToString());

                    MatObj.tax07Desc__IM_Tax07Desc = dataReader["IM_Tax07Desc"].ToString();
                    MatObj.Tax07Perc__IM_Tax07Perc = dataReader["IM_Tax07Perc"].ToString();

                    MatObj.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataReader["IM_Tax07Amt"].ToString());
                    MatObj.tax08Desc__IM_Tax08Desc = dataReader["IM_Tax08Desc"].ToString();

                    MatObj.Tax08Perc__IM_Tax08Perc = dataReader["IM_Tax08Perc"].ToString();
                    MatObj.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataReader["IM_Tax08Amt"].ToString());

                    MatObj.tax09Desc__IM_Tax09Desc = dataReader["IM_Tax09Desc"].ToString();
                    MatObj.Tax09Perc__IM_Tax09Perc = dataReader["IM_Tax09Perc"].ToString();

                    MatObj.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataReader["IM_Tax09Amt"].ToString());
                    MatObj.tax10Desc__IM_Tax10Desc = dataReader["IM_Tax10Desc"].ToString();

                    MatObj.Tax10Perc__IM_Tax10Perc = dataReader["IM_Tax10Perc"].ToString();
                    MatObj.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataReader["IM_Tax10Amt"].ToString());

                    MatObj.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataReader["IM_TotalAmt05"].ToString());
                    MatObj.Charges11Desc__IM_Charges11Desc = dataReader["IM_Charges11Desc"].ToString();

                    MatObj.Charges11Perc__IM_Charges11Perc = dataReader["IM_Charges11Perc"].ToString();
                    MatObj.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataReader["IM_Charges11Amt"].ToString());

                    MatObj.Charges12Desc__IM_Charges12Desc = dataReader["IM_Charges12Desc"].ToString();
                    MatObj.Charges12Perc__IM_Charges12Perc = dataReader["IM_Charges12Perc"].ToString();

                    MatObj.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataReader["IM_Charges12Amt"].ToString());
                    MatObj.Charges13Desc__IM_Charges13Desc = dataReader["IM_Charges13Desc"].ToString();

                    MatObj.Charges13Perc__IM_Charges13Perc = dataReader["IM_Charges13Perc"].ToString();
                    MatObj.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataReader["IM_Charges13Amt"].ToString());

                    MatObj.Charges14Desc__IM_Charges14Desc = dataReader["IM_Charges14Desc"].ToString();
                    MatObj.Charges14Perc__IM_Charges14Perc = dataReader["IM_Charges14Perc"].ToString();

                    MatObj.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataReader["IM_Charges14Amt"].ToString());
                    MatObj.Charges15Desc__IM_Charges15Desc = dataReader["IM_Charges15Desc"].ToString();

                    MatObj.Charges15Perc__IM_Charges15Perc = dataReader["IM_Charges15Perc"].ToString();
                    MatObj.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataReader["IM_Charges15Amt"].ToString());

                    MatObj.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataReader["IM_TotalAmt06"].ToString());
                    // IM_RndOff is unguarded like the other amounts, so a NULL round-off also
                    // fails the whole call.
                    MatObj.RoundOff__IM_RndOff = Convert.ToDouble(dataReader["IM_RndOff"].ToString());

                    // IM_BillAmt is the same column that the AmountFrom and AmountTo filters
                    // compare against.
                    MatObj.BillAmt__IM_BillAmt = Convert.ToDouble(dataReader["IM_BillAmt"].ToString());

                    
                    MatObj.AddInStock__IM_AddInStock = dataReader["IM_AddInStock"].ToString();
                    // VoucherId is read as Int64, like the order id, unlike the Int32 account ids
                    // around it.
                    MatObj.VoucherId__IM_VoucherId = Convert.ToInt64(dataReader["IM_VoucherId"].ToString());

                    MatObj.PymtDays__IM_PymtDays = Convert.ToInt32(dataReader["IM_PymtDays"].ToString());

                    MatObj.PaymentRemarks__IM_PaymentRemarks = dataReader["IM_PaymentRemarks"].ToString();

                    // A NULL or empty IM_ChallanIds leaves the property at its default instead of
                    // storing an empty string.
                    if (dataReader["IM_ChallanIds"] != null && dataReader["IM_ChallanIds"].ToString() != "")
                        MatObj.ChallanId__IM_ChallanIds = dataReader["IM_ChallanIds"].ToString();
                    MatObj.Paid__IM_Paid = dataReader["IM_Paid"].ToString();

                    MatObj.Cleared__IM_Cleared = dataReader["IM_Cleared"].ToString();

                    MatObj.ManualCLeared__IM_ManualCLeared = dataReader["IM_ManualCLeared"].ToString();

                    // TotalQty comes from tb; because tb is inner-joined, it is present for each
                    // row returned, but the guard keeps a NULL sum from throwing.
                    if (dataReader["TotalQty"] != null && dataReader["TotalQty"].ToString() != "")
                        MatObj.InvQty = Convert.ToDouble(dataReader["TotalQty"].ToString());


                    // RcvdQty is NULL for orders without challan rows because of the left join;
                    // InvQty minus RcvdQty then relies on RcvdQty keeping its default.
                    if (dataReader["RcvdQty"] != null && dataReader["RcvdQty"].ToString() != "")
                        MatObj.RcvdQty = Convert.ToDouble(dataReader["RcvdQty"].ToString());

                    ObjList.Add(MatObj);

                }
                // The reader is closed before returning, but the connection stays open in cn.
                dataReader.Close();
                return ObjList;

            }

            catch (Exception excep)
            {
                // The reader may still be null if the failure came before ExecuteReader, for
                // example while connecting or adding parameters.
                if (dataReader != null && !dataReader.IsClosed) dataReader.Close();
                // Builds a message such as "Err ~ OrderDL ~ ReadAll_OrderListMat()  :  <message>
                // Source : <source>"; GetType gives the runtime type name, so a derived class
                // would appear under its own name.
                LogMessage = "Err ~ " + (this.GetType().Name) + " ~  " + (System.Reflection.MethodBase.GetCurrentMethod().Name) + "()  :   " + excep.Message + " Source : " + excep.Source;
                // MessageBox.Show blocks until the user dismisses it, so the exception is written
                // to the log only after the dialog closes.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null, rather than an empty list, tells the caller the read failed; a successful
                // query with no matches returns an empty list.
                return null;
            }

        }
    }
}
