/*
 * Reads jobwork orders for a date range from MySQL and returns them as a list of Jobwork objects.
 * The filter object decides which conditions are appended to one SQL string; some values go in as
 * named parameters and others as literal text. The query joins the master rows to account names, a
 * city, an item name and per-order piece totals. Rows are then read one by one and mapped field by
 * field. On any exception the reader is closed, the message is shown and logged, and null is
 * returned instead of a list.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Invoice.Defination;
using System.Linq;
using System.Windows.Forms;
using Weldano;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {

        /// <summary>
        /// Returns the matching orders sorted by order date, then IM_InvNo, then IM_InvoiceNo. The
        /// list is empty when nothing matches, and null when any step throws, so callers must tell
        /// these two cases apart.
        /// </summary>
        public List<Jobwork> ReadAll_JobworkOrderList(InvoiceFilter ObjInvoiceFilter)
        {
            // Declared outside the try so the catch block can still see the reader and close it if
            // it was opened.
            MySqlDataReader dt = null;
            try
            {
                // The connection is stored in the class field cn rather than a local, and the
                // command below is bound to it.
                cn = objCmp.ConnectForReader(0);
                List<Jobwork> ListLR = new List<Jobwork>();
                // Collects the named parameters as each filter adds its placeholder. They are
                // attached to the command only after the whole SQL string is built.
                List<MySqlParameter> QueryParams = new List<MySqlParameter>();
                String Query = "";

                // Both bounds keep only the calendar day. A FromDate carrying a time of day still
                // starts at that day's beginning, and the ToDate day is included in full by the
                // final BETWEEN on date(M.IM_Date).
                String strFrmDt = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                String strToDt = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // The aliases WorkerName, SuppName, SalesAcc and DuptaQuality are read back by
                // these exact names in the row loop. Renaming one here would make that read fail
                // for every row.
                Query = "  select M.*,TB.*,A.Am_AccName WorkerName ,B.AM_AccName SuppName, C.AD_City City,D.AM_AccName SalesAcc," +
                    "  I.IM_ItemName DuptaQuality";

                // account_master appears three times under different aliases: A for the
                // customer/worker, B for the supplier and D for the sales account.
                Query = Query + "  from jobwork_master M, account_master A, account_master B,account_detail C,account_master D, items I,";
                // Sums the transaction rows of each order. For example, two rows with IT_Pcs 10
                // and 15 give TotalPcs 25. Because this is an inner join, an order with no
                // transaction rows is not returned at all.
                Query = Query + "  (select sum(IT_RcvdPcs) TotalQty,sum(IT_Pcs) TotalPcs, IT_Id  from jobwork_transaction group by IT_ID) TB ";
                // All joins are inner. A master row is dropped when its customer, supplier, sales
                // account or item row is missing. It is repeated once per row when account_detail
                // holds several rows for the same AD_AccId.
                Query = Query + " where  M.IM_CustId=A.AM_AccId  and M.IM_SuppId= B.Am_AccId and TB.IT_Id = M.IM_Id and M.IM_SpartyId = I.IM_ItemId ";
                Query = Query + " and M.IM_CustId = C.AD_AccId  and M.IM_SalesAccId = D.AM_AccID ";

                #region Check Worker Type
                // The account type is compared as text. A value other than "Worker" or "Supplier"
                // adds nothing in this block.
                if (ObjInvoiceFilter.FilterAccType != null)
                {
                    if (ObjInvoiceFilter.FilterAccType.ToString() == "Worker")
                    {
                        // This test is != 0, but the one further down is > 0. A negative CustId is
                        // therefore applied here only, and a positive one adds the same condition
                        // twice, which leaves the result unchanged.
                        if (ObjInvoiceFilter.CustId != 0)
                        {
                            Query = Query + " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                        }
                    }
                    else if (ObjInvoiceFilter.FilterAccType.ToString() == "Supplier")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                        {
                            // For a supplier the id is matched against IM_SuppId. The later CustId
                            // check skips suppliers, so only this column must equal it.
                            Query = Query + " and M.IM_SuppId=" + ObjInvoiceFilter.CustId;
                        }
                    }
                }
                #endregion

                #region InvoiceNO filters

                // The range is taken from strStartNum and strEndNum, not from InvoiceNo itself.
                // BETWEEN includes both ends.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    Query = Query + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    QueryParams.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum));
                    QueryParams.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum));

                }
                if (ObjInvoiceFilter.OtherRefNo != null && ObjInvoiceFilter.OtherRefNo.ToString() != "")
                {
                    // The literal text "null" selects rows whose IM_OtherRef is a single space. It
                    // does not look for a database NULL.
                    if (ObjInvoiceFilter.OtherRefNo == "null")
                    {
                        Query = Query + " and M.IM_OtherRef  = ' ' ";
                    }
                    else
                    {
                        // Any other text is a prefix match, so "AB" matches "AB12". A % or _
                        // inside the value acts as a LIKE wildcard.
                        Query = Query + " and M.IM_OtherRef like CONCAT(@OtherRef, '%')";
                        QueryParams.Add(new MySqlParameter("@OtherRef", ObjInvoiceFilter.OtherRefNo));
                    }
                }
                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType.ToString() != "")
                {
                    // Exact match on the invoice prefix. An empty or null InvType adds no
                    // condition.
                    Query = Query + " and M.IM_Prefix = @Prefix";
                    QueryParams.Add(new MySqlParameter("@Prefix", ObjInvoiceFilter.InvType.ToString()));
                }
                if (ObjInvoiceFilter.Suffix != null && ObjInvoiceFilter.Suffix.ToString() != "")
                {
                    Query = Query + " and M.IM_Suffix = @Suffix";
                    QueryParams.Add(new MySqlParameter("@Suffix", ObjInvoiceFilter.Suffix.ToString()));
                }

                #endregion

                #region Amount filters
                // -1 means "no bound" for each end. Both bounds are inclusive. With AmountFrom
                // 1000 and AmountTo -1, only IM_BillAmt >= 1000 is added.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    Query = Query + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    Query = Query + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                }
                #endregion

                #region Other filters

                // SalesId and UserId filter only when positive. Zero or a negative value adds no
                // condition.
                if (ObjInvoiceFilter.SalesId > 0)
                {
                    Query = Query + " and M.IM_SalesAccId =" + ObjInvoiceFilter.SalesId;
                }
                if (ObjInvoiceFilter.UserId > 0)
                {
                    Query = Query + " and M.IM_UserId =" + ObjInvoiceFilter.UserId;
                }
                // This runs for every account type except Supplier. A positive CustId then
                // restricts the worker column.
                if (ObjInvoiceFilter.CustId > 0 && (ObjInvoiceFilter.FilterAccType == null || ObjInvoiceFilter.FilterAccType.ToString() != "Supplier"))
                {
                    Query = Query + " and M.IM_CustId =" + ObjInvoiceFilter.CustId;
                }
                // Matches the same column that is joined to items, so the filter also fixes which
                // item name comes back as DuptaQuality.
                if (ObjInvoiceFilter.DupattaItem > 0)
                {
                    Query = Query + " and M.IM_SPartyId =" + ObjInvoiceFilter.DupattaItem;
                }

                // The year condition is added only when the requested range lies wholly inside
                // Company.FromDate..Company.ToDate, and it uses objCmp.CurrentYear as text. A
                // range that reaches outside gets no year condition, so rows of any year within
                // the dates can match.
                if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                {
                    Query = Query + " And M.IM_Year = @Year ";
                    QueryParams.Add(new MySqlParameter("@Year", Convert.ToString(objCmp.CurrentYear)));

                }
                #endregion

                // The date range is always applied, whatever other filters are set. It must stay
                // before the ORDER BY clause that follows.
                Query = Query + "  and  date(M.IM_Date) BETWEEN  ('" + strFrmDt + "') and ('" + strToDt + "') ";
                Query = Query + "  Order By M.IM_Date, M.IM_InvNo,M.IM_InvoiceNo";
                

                MySqlCommand cmd = new MySqlCommand(Query, cn);
                // Every placeholder added above must have its parameter in this list. Each filter
                // adds both together, so keep them paired when adding a filter.
                cmd.Parameters.AddRange(QueryParams.ToArray());
                // The reader is closed after the loop on success, and in the catch block when an
                // exception is thrown.
                dt = cmd.ExecuteReader();
                while (dt.Read())
                {
                    // A fresh Jobwork is built for each row. Fields whose columns are not read
                    // keep their default values.
                    Jobwork ObjAs = new Jobwork();

                    // Numeric columns go through ToString before conversion. A NULL column becomes
                    // an empty string, Convert.ToInt64("") throws FormatException, and the whole
                    // call then ends in the catch and returns null.
                    ObjAs.Id__IM_Id = Convert.ToInt64(dt["IM_Id"].ToString());
                    ObjAs.MacId__IM_MacId = Convert.ToInt32(dt["IM_MacId"].ToString());
                    ObjAs.RecordId__IM_RecId = Convert.ToInt32(dt["IM_RecId"].ToString());
                    ObjAs.UserId__IM_UserId = Convert.ToInt32(dt["IM_UserId"].ToString());
                    ObjAs.Type__IM_Type = dt["IM_Type"].ToString();

                    #region Invoice Number
                    ObjAs.Prefix__IM_Prefix = dt["IM_Prefix"].ToString();
                    ObjAs.Suffix__IM_Suffix = dt["IM_Suffix"].ToString();
                    ObjAs.InvNo__IM_InvNo = Convert.ToInt32(dt["IM_InvNo"].ToString());
                    #endregion

                    // Date columns are guarded. A NULL date leaves the property at its default
                    // instead of throwing.
                    if (dt["IM_Date"] != null && dt["IM_Date"].ToString() != "")
                    {
                        ObjAs.Date__IM_Date = Convert.ToDateTime(dt["IM_Date"].ToString());
                    }

                    // ChallanIds is set to an empty string when the column is NULL or empty, so it
                    // is never left unset.
                    if (dt["IM_ChallanIds"] != null && dt["IM_ChallanIds"].ToString() != "")
                    {
                        ObjAs.ChallanId__IM_ChallanIds = dt["IM_ChallanIds"].ToString();
                    }
                    else
                    {
                        ObjAs.ChallanId__IM_ChallanIds = "";
                    }

                    ObjAs.InvoiceNumber__IM_InvoiceNo = dt["IM_InvoiceNo"].ToString();

                    if (dt["IM_EntryDate"] != null && dt["IM_EntryDate"].ToString() != "")
                    {
                        ObjAs.EntryDate__IM_EntryDate = Convert.ToDateTime(dt["IM_EntryDate"].ToString());
                    }

                    ObjAs.OrderNo__IM_OrderNo = dt["IM_OrderNo"].ToString();
                    ObjAs.ChallanNo__IM_ChallanNo = dt["IM_ChallanNo"].ToString();

                    if (dt["IM_ChallanDate"] != null && dt["IM_ChallanDate"].ToString() != "")
                    {
                        ObjAs.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dt["IM_ChallanDate"].ToString());
                    }


                    ObjAs.LRNo__IM_LRNo = dt["IM_LRNo"].ToString();

                    if (dt["IM_LRDate"] != null && dt["IM_LRDate"].ToString() != "")
                    {
                        ObjAs.LRDate__IM_LRDate = Convert.ToDateTime(dt["IM_LRDate"].ToString());
                    }
                    ObjAs.CustRefNo__IM_CustRefNo = dt["IM_CustRefNo"].ToString();
                    ObjAs.OtherRef__IM_OtherRef = dt["IM_OtherRef"].ToString();
                    ObjAs.BaleNo__IM_BaleNo = dt["IM_BaleNo"].ToString();
                    // int.Parse behaves like the Convert calls here: an empty or NULL bale count
                    // throws and aborts the read.
                    ObjAs.NoOFBale__IM_NoOfBale = int.Parse(dt["IM_NoOfBale"].ToString());
                    ObjAs.CashCredit__IM_CashCredit = dt["IM_CashCredit"].ToString();

                    ObjAs.PartyId__IM_CPartyId = Convert.ToInt32(dt["IM_CPartyId"].ToString());
                    ObjAs.CustomerAdd__IM_CustAdd = dt["IM_CustAdd"].ToString();

                    // The customer id comes from the master row, while CustName comes from the
                    // WorkerName alias of account A joined on that id.
                    ObjAs.CustomerId__IM_CustId = int.Parse(dt["IM_CustId"].ToString());
                    ObjAs.CustName = dt["WorkerName"].ToString();
                    ObjAs.SuppPartyId__IM_SPartyId = Convert.ToInt32(dt["IM_SPartyId"].ToString());
                    ObjAs.SalesAccName = dt["SalesAcc"].ToString();
                    ObjAs.SalesAccId__IM_SalesAccId = Convert.ToInt32(dt["IM_SalesAccId"].ToString());
                    ObjAs.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dt["IM_SalesDrAccId"].ToString());
                    // SuppName is read from alias B, which is joined on this same IM_SuppId.
                    ObjAs.SuppId__IM_SuppId = Convert.ToInt32(dt["IM_SuppId"].ToString());
                    ObjAs.SuppName = dt["SuppName"].ToString(); ;
                    ObjAs.SubAgentId__IM_SubAgentId = Convert.ToInt32(dt["IM_SubAgentId"].ToString());
                    
                    #region Transport
                    ObjAs.HasteId__IM_HasteId = Convert.ToInt32(dt["IM_HasteId"].ToString());
                    ObjAs.TransportName__IM_Transport = dt["IM_Transport"].ToString();
                    ObjAs.From__IM_From = dt["IM_From"].ToString();
                    ObjAs.To__IM_To = dt["IM_To"].ToString();
                    ObjAs.DeliveryAt__IM_DeliveryAt = dt["IM_DeliveryAt"].ToString();
                    ObjAs.Freight__IM_Freight = dt["IM_Freight"].ToString();
                    ObjAs.Weight__IM_Weight = dt["IM_Weight"].ToString();
                    ObjAs.Courier__IM_Courier = dt["IM_Courier"].ToString();
                    ObjAs.Insurance__IM_Insurance = dt["IM_Insurance"].ToString();

                    ObjAs.Rno__IM_RNo = dt["IM_Rno"].ToString(); ;
                    ObjAs.Remarks1__IM_Remarks1 = dt["IM_Remarks1"].ToString();
                    ObjAs.Remarks2__IM_Remarks2 = dt["IM_Remarks2"].ToString();
                    ObjAs.Remarks3__IM_Remarks3 = dt["IM_Remarks3"].ToString();
                    ObjAs.Note1__IM_Note1 = dt["IM_Note1"].ToString();
                    ObjAs.Note2__IM_Note2 = dt["IM_Note2"].ToString();
                    ObjAs.Note3__IM_Note3 = dt["IM_Note3"].ToString();
                    #endregion

                    
                    #region Charges & Tax

                    // Amounts are parsed as double from their text form. Percentage columns are
                    // kept as strings and not converted.
                    ObjAs.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dt["IM_TotalAmt01"].ToString());
                    ObjAs.Charges01Desc__IM_Charges01Desc = dt["IM_Charges01Desc"].ToString();
                    ObjAs.Charges01Perc__IM_Charges01Perc = dt["IM_Charges01Perc"].ToString();
                    ObjAs.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dt["IM_Charges01Amt"].ToString());
                    ObjAs.Charges02Desc__IM_Charges02Desc = dt["IM_Charges02Desc"].ToString();
                    ObjAs.Charges02Perc__IM_Charges02Perc = dt["IM_Charges02Perc"].ToString();
                    ObjAs.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dt["IM_Charges02Amt"].ToString());
                    ObjAs.Charges03Desc__IM_Charges03Desc = dt["IM_Charges03Desc"].ToString();
                    ObjAs.Charges03Perc__IM_Charges03Perc = dt["IM_Charges03Perc"].ToString();
                    ObjAs.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dt["IM_Charges03Amt"].ToString());
                    ObjAs.Charges04Desc__IM_Charges04Desc = dt["IM_Charges04Desc"].ToString();
                    ObjAs.Charges04Perc__IM_Charges04Perc = dt["IM_Charges04Perc"].ToString();
                    ObjAs.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dt["IM_Charges04Amt"].ToString());
                    ObjAs.Charges05Desc__IM_Charges05Desc = dt["IM_Charges05Desc"].ToString();
                    ObjAs.Charges05Perc__IM_Charges05Perc = dt["IM_Charges05Perc"].ToString();
                    ObjAs.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dt["IM_Charges05Amt"].ToString());
                    ObjAs.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dt["IM_TotalAmt02"].ToString());
                    ObjAs.Tax01Desc__IM_Tax01Desc = dt["IM_Tax01Desc"].ToString();
                    ObjAs.Tax01Perc__IM_Tax01Perc = dt["IM_Tax01Perc"].ToString();
                    ObjAs.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dt["IM_Tax01Amt"].ToString());
                    ObjAs.Tax02Desc__IM_Tax02Desc = dt["IM_Tax02Desc"].ToString();
                    ObjAs.Tax02Perc__IM_Tax02Perc = dt["IM_Tax02Perc"].ToString();
                    ObjAs.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dt["IM_Tax02Amt"].ToString());
                    ObjAs.Tax03Des__IM_Tax03Desc = dt["IM_Tax03Desc"].ToString();
                    ObjAs.Tax03Perc__IM_Tax03Perc = dt["IM_Tax03Perc"].ToString();
                    ObjAs.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dt["IM_Tax03Amt"].ToString());
                    ObjAs.Tax04Desc__IM_Tax04Desc = dt["IM_Tax04Desc"].ToString();
                    ObjAs.Tax04Perc__IM_Tax04Perc = dt["IM_Tax04Perc"].ToString();
                    ObjAs.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dt["IM_Tax04Amt"].ToString());
                    ObjAs.Tax05Desc__IM_Tax05Desc = dt["IM_Tax05Desc"].ToString();
                    ObjAs.Tax05Perc__IM_Tax05Perc = dt["IM_Tax05Perc"].ToString();
                    ObjAs.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dt["IM_Tax05Amt"].ToString());
                    ObjAs.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dt["IM_TotalAmt03"].ToString());
                    ObjAs.Charges06Desc__IM_Charges06Desc = dt["IM_Charges06Desc"].ToString();
                    ObjAs.Charges06Perc__IM_Charges06Perc = dt["IM_Charges06Perc"].ToString();
                    ObjAs.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dt["IM_Charges06Amt"].ToString());
                    ObjAs.Charges07Desc__IM_Charges07Desc = dt["IM_Charges07Desc"].ToString();
                    ObjAs.Charges07Perc__IM_Charges07Perc = dt["IM_Charges07Perc"].ToString();
                    ObjAs.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dt["IM_Charges07Amt"].ToString());
                    ObjAs.Charges08Desc__IM_Charges08Desc = dt["IM_Charges08Desc"].ToString();
                    ObjAs.Charges08Perc__IM_Charges08Perc = dt["IM_Charges08Perc"].ToString();
                    ObjAs.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dt["IM_Charges08Amt"].ToString());
                    ObjAs.Charges09Desc__IM_Charges09Desc = dt["IM_Charges09Desc"].ToString();
                    ObjAs.Charges09Perc__IM_Charges09Perc = dt["IM_Charges09Perc"].ToString();
                    ObjAs.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dt["IM_Charges09Amt"].ToString());
                    ObjAs.Charges10Desc__IM_Charges10Desc = dt["IM_Charges10Desc"].ToString();
                    ObjAs.Charges10Perc__IM_Charges10Perc = dt["IM_Charges10Perc"].ToString();
                    ObjAs.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dt["IM_Charges10Amt"].ToString());
                    ObjAs.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dt["IM_TotalAmt04"].ToString());
                    ObjAs.tax06Desc__IM_Tax06Desc = dt["IM_Tax06Desc"].ToString();
                    ObjAs.Tax06Perc__IM_Tax06Perc = dt["IM_Tax06Perc"].ToString();
                    ObjAs.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dt["IM_Tax06Amt"].ToString());
                    ObjAs.tax07Desc__IM_Tax07Desc = dt["IM_Tax07Desc"].ToString();
                    ObjAs.Tax07Perc__IM_Tax07Perc = dt["IM_Tax07Perc"].ToString();
                    ObjAs.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dt["IM_Tax07Amt"].ToString());
                    ObjAs.tax08Desc__IM_Tax08Desc = dt["IM_Tax08Desc"].ToString();
                    ObjAs.Tax08Perc__IM_Tax08Perc = dt["IM_Tax08Perc"].ToString();
                    ObjAs.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dt["IM_Tax08Amt"].ToString());
                    ObjAs.tax09Desc__IM_Tax09Desc = dt["IM_Tax09Desc"].ToString();
                    ObjAs.Tax09Perc__IM_Tax09Perc = dt["IM_Tax09Perc"].ToString();
                    ObjAs.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dt["IM_Tax09Amt"].ToString());
                    ObjAs.tax10Desc__IM_Tax10Desc = dt["IM_Tax10Desc"].ToString();
                    ObjAs.Tax10Perc__IM_Tax10Perc = dt["IM_Tax10Perc"].ToString();
                    ObjAs.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dt["IM_Tax10Amt"].ToString());
                    ObjAs.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dt["IM_TotalAmt05"].ToString());
                    ObjAs.Charges11Desc__IM_Charges11Desc = dt["IM_Charges11Desc"].ToString();
                    ObjAs.Charges11Perc__IM_Charges11Perc = dt["IM_Charges11Perc"].ToString();
                    ObjAs.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dt["IM_Charges11Amt"].ToString());
                    ObjAs.Charges12Desc__IM_Charges12Desc = dt["IM_Charges12Desc"].ToString();
                    ObjAs.Charges12Perc__IM_Charges12Perc = dt["IM_Charges12Perc"].ToString();
                    ObjAs.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dt["IM_Charges12Amt"].ToString());
                    ObjAs.Charges13Desc__IM_Charges13Desc = dt["IM_Charges13Desc"].ToString();
                    ObjAs.Charges13Perc__IM_Charges13Perc = dt["IM_Charges13Perc"].ToString();
                    ObjAs.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dt["IM_Charges13Amt"].ToString());
                    ObjAs.Charges14Desc__IM_Charges14Desc = dt["IM_Charges14Desc"].ToString();
                    ObjAs.Charges14Perc__IM_Charges14Perc = dt["IM_Charges14Perc"].ToString();
                    ObjAs.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dt["IM_Charges14Amt"].ToString());
                    ObjAs.Charges15Desc__IM_Charges15Desc = dt["IM_Charges15Desc"].ToString();
                    ObjAs.Charges15Perc__IM_Charges15Perc = dt["IM_Charges15Perc"].ToString();
                    ObjAs.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dt["IM_Charges15Amt"].ToString());
                    ObjAs.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dt["IM_TotalAmt06"].ToString());
                    ObjAs.RoundOff__IM_RndOff = Convert.ToDouble(dt["IM_RndOff"].ToString());
                    ObjAs.BillAmt__IM_BillAmt = Convert.ToDouble(dt["IM_BillAmt"].ToString());
                    ObjAs.AddInStock__IM_AddInStock = dt["IM_AddInStock"].ToString();
                    ObjAs.VoucherId__IM_VoucherId = Convert.ToInt64(dt["IM_VoucherId"].ToString());

                    ObjAs.PymtDays__IM_PymtDays = Convert.ToInt32(dt["IM_PymtDays"].ToString());
                    ObjAs.PaymentRemarks__IM_PaymentRemarks = dt["IM_PaymentRemarks"].ToString();
                    ObjAs.Paid__IM_Paid = dt["IM_Paid"].ToString();
                    ObjAs.Cleared__IM_Cleared = dt["IM_Cleared"].ToString();
                    ObjAs.RefId__IM_RefId = Convert.ToInt64(dt["IM_RefId"].ToString());

                    #endregion
                    // InvQty takes the sum of IT_Pcs (TotalPcs), while TotalQty takes the sum of
                    // IT_RcvdPcs. The two property names do not mirror the column aliases.
                    ObjAs.InvQty = Convert.ToDouble(dt["TotalPcs"].ToString());
                    ObjAs.TotalQty = Convert.ToDouble(dt["TotalQty"].ToString());
                    // Supp2Name is set only when the joined item name is non-empty; otherwise it
                    // keeps its default.
                    if (dt["DuptaQuality"] != null && dt["DuptaQuality"].ToString() != "")
                    {
                        ObjAs.Supp2Name =dt["DuptaQuality"].ToString(); 
                    }
                    ObjAs.CommId__IM_CommId = Convert.ToInt64(dt["IM_CommId"].ToString());

                    ListLR.Add(ObjAs);
                }
                // On the success path the reader is closed here, before the list is returned.
                dt.Close();
                return ListLR;
            }
            catch (Exception ex)
            {
                // dt is still null if the exception came before ExecuteReader, for example while
                // opening the connection or building the query.
                if (dt != null && !dt.IsClosed)
                {
                    dt.Close();
                }

                // The message combines the class name, the method name, and the exception's
                // message and source. It is shown in a modal message box, which blocks until
                // dismissed, and then written to the exception log before null is returned.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        

    }
}
