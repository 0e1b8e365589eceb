/*
 * Loads jobwork entries from MySQL that match an InvoiceFilter. ReadAll_JobworkInNewForDupta
 * builds one SELECT that joins each jobwork_master row to its worker, supplier and sales account,
 * the customer's account_detail row, the jobwork_master row named by its IM_RefId, and per-entry
 * quantity totals. It then appends one condition for each filter value that is set. Text filters
 * are passed as command parameters, while ids, amounts, the year and the dates are written
 * straight into the SQL text. Each result row is copied field by field into a new Jobwork; any
 * exception is logged, shown in a message box and reported by returning null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using Weldano;
using ABM6_Invoice.Defination;
using LorraTor;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {

        /// <summary>
        /// Builds the SQL and the command's parameters together, runs them through one reader, and
        /// returns a list with one Jobwork per result row in date and number order. An empty list
        /// means nothing matched. A null return means an exception occurred, so callers must tell
        /// the two apart.
        /// </summary>
        public List<Jobwork> ReadAll_JobworkInNewForDupta(InvoiceFilter ObjInvoiceFilter)
        {
            // Declared outside the try so the catch block can still close the reader if execution
            // fails partway through.
            MySql.Data.MySqlClient.MySqlDataReader dt = null;
            try
            {
                // cn is a class field that is reassigned on every call; the command is bound to it
                // just before execution.
                cn = objCmp.ConnectForReader();

                List<Jobwork> ListInvoiceAllDetails = new List<Jobwork>();

                String strSQL = "";
                // The command is created before the SQL text is finished because the optional
                // filters below add their parameters to it while appending their clauses.
                MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand();

                // The yyyy-MM-dd strings are compared against date(M.IM_Date) in the final date
                // clause. Because the time part is dropped on both sides, the whole of the ToDate
                // day is included.
                String dateFrom = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                String dateTo = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // M.* and TB.* supply the raw entry and quantity columns. The aliases WorkerName,
                // SuppName, SalesAcc and JobOut are the names the loop reads back. JobOut is the
                // challan number of the referenced jobwork_master row JM.
                strSQL = "  select M.*,TB.*, A.Am_AccName WorkerName ,B.AM_AccName SuppName, C.AD_City City,D.AM_AccName SalesAcc,JM.IM_ChallanNo JobOut  ";

                // account_master appears three times (A, B, D) and jobwork_master twice (M, JM),
                // so each role needs its own alias. All of the joins are written as where
                // conditions.
                strSQL += "  from jobwork_master M, account_master A, account_master B,account_detail C,account_master D ,jobwork_master JM, ";
                // TB collapses jobwork_transaction to one row per IT_Id, so each entry appears
                // once with summed received, damaged, sorted, total and invoiced pieces. totalQty
                // is the sum of IT_pcs across the entry's rows.
                strSQL += "   (select sum(IT_pcs) totalQty,sum(IT_RcvdPcs) RcvdPcs,sum(IT_DamagedPCS) DamagedPcs,sum(IT_SortedPcs) SortedPcs,sum(IT_TotalPcs) TotalPcs, Sum(IT_InvQty) InvQty, IT_Id  from jobwork_transaction group by IT_ID) TB ";
                // These are inner joins, so an entry is left out if its customer, supplier or
                // totals row has no match.
                strSQL += " where  M.IM_CustId=A.AM_AccId  and M.IM_SuppId= B.Am_AccId and TB.IT_Id = M.IM_Id     ";
                // Requiring a JM row by IM_RefId means only entries whose reference points at an
                // existing jobwork_master row are returned.
                strSQL += " and JM.IM_Id = M.IM_RefId  and M.IM_CustId = C.AD_AccId  and M.IM_SalesAccId = D.AM_AccID ";

                // FilterAccType decides which column CustId filters. With no type, or with a type
                // other than the two shown, no account condition is added.
                if (ObjInvoiceFilter.FilterAccType != null)
                {
                    if (ObjInvoiceFilter.FilterAccType.ToString() == "Worker")
                    {
                        // A CustId of 0 means no account filter, even when the type is set.
                        if (ObjInvoiceFilter.CustId != 0)
                        {
                            strSQL += " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                        }
                    }
                    else if (ObjInvoiceFilter.FilterAccType.ToString() == "Supplier")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                        {
                            // The same CustId value is matched against the supplier column when
                            // the type is Supplier.
                            strSQL += " and M.IM_SuppId=" + ObjInvoiceFilter.CustId;
                        }
                    }
                }

                // InvoiceNo only switches the range on. The bounds themselves come from
                // strStartNum and strEndNum, and BETWEEN includes both ends.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    strSQL += " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    cmd.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum);
                    cmd.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum);
                }

                // The null check runs first so that ToString is never called on a missing
                // ChallanNo.
                if ((ObjInvoiceFilter.ChallanNo != null) && (ObjInvoiceFilter.ChallanNo.ToString() != ""))
                {
                    strSQL += "  and M.IM_ChallanNo = @ChallanNo";
                    cmd.Parameters.AddWithValue("@ChallanNo", ObjInvoiceFilter.ChallanNo.ToString());
                }

                if ((ObjInvoiceFilter.OrderNo != null) && (ObjInvoiceFilter.OrderNo.ToString() != ""))
                {
                    // OrderNo is matched against the referenced row's challan number, the same
                    // value that is returned as JobOut, not against a column of M.
                    strSQL += " and JM.IM_ChallanNo = @OrderNo";
                    cmd.Parameters.AddWithValue("@OrderNo", ObjInvoiceFilter.OrderNo.ToString());
                }

                if ((ObjInvoiceFilter.InvType != null) && (ObjInvoiceFilter.InvType.ToString() != ""))
                {
                    // The invoice type filter compares against the entry's prefix column.
                    strSQL += " and M.IM_Prefix = @InvType";
                    cmd.Parameters.AddWithValue("@InvType", ObjInvoiceFilter.InvType.ToString());
                }

                if ((ObjInvoiceFilter.Suffix != null) && (ObjInvoiceFilter.Suffix.ToString() != ""))
                {
                    strSQL += " and M.IM_Suffix = @Suffix";
                    cmd.Parameters.AddWithValue("@Suffix", ObjInvoiceFilter.Suffix.ToString());
                }

                // -1 is the "no bound" value for both amount limits. For example, AmountFrom 500
                // with AmountTo -1 appends only "IM_BillAmt >= 500".
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    strSQL += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                }

                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    strSQL += " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                }

                // Zero or negative ids mean no filter, so only positive sales account and user ids
                // narrow the result.
                if (ObjInvoiceFilter.SalesId > 0)
                {
                    strSQL += " and M.IM_SalesAccId =" + ObjInvoiceFilter.SalesId;
                }
                if (ObjInvoiceFilter.UserId > 0)
                {
                    strSQL += " and M.IM_UserId =" + ObjInvoiceFilter.UserId;
                }

                // The year condition is added only when the whole requested range lies inside the
                // Company FromDate–ToDate period. A range that reaches outside that period
                // searches every year and relies on the date clause alone.
                if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                {
                    // CurrentYear is written into the text as a quoted string literal.
                    strSQL += " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                }


                // The date clause is always added, so every call is limited to the FromDate–ToDate
                // range.
                strSQL += "  and  date(M.IM_Date) BETWEEN  ('" + dateFrom + "') and ('" + dateTo + "') ";

                // Results come back by entry date and then by the two number columns, and the list
                // keeps that order.
                strSQL += "  Order By M.IM_Date, M.IM_InvNo,M.IM_InvoiceNo";

                cmd.CommandText = strSQL;
                cmd.Connection = cn;
                // Rows are read one by one while the reader is open; an exception in the loop
                // leaves the connection open, and no partial list is returned.
                dt = cmd.ExecuteReader();
                // Each row becomes a new Jobwork. Fields are read as text and then converted, so a
                // NULL in a numeric column becomes an empty string, Convert throws a
                // FormatException, and the whole call ends in the catch.
                while (dt.Read())
                {
                    Jobwork ObjIant = new Jobwork();
                    // The id is read as a 64-bit value, unlike most other ids here, which are read
                    // with Convert.ToInt32.
                    ObjIant.Id__IM_Id = Convert.ToInt64(dt["IM_Id"].ToString());
                    ObjIant.MacId__IM_MacId = Convert.ToInt32(dt["IM_MacId"].ToString());
                    ObjIant.RecordId__IM_RecId = Convert.ToInt32(dt["IM_RecId"].ToString());
                    ObjIant.UserId__IM_UserId = Convert.ToInt32(dt["IM_UserId"].ToString());
                    ObjIant.Type__IM_Type = dt["IM_Type"].ToString();
                    ObjIant.Prefix__IM_Prefix = dt["IM_Prefix"].ToString();
                    ObjIant.Suffix__IM_Suffix = dt["IM_Suffix"].ToString();
                    ObjIant.InvNo__IM_InvNo = Convert.ToInt32(dt["IM_InvNo"].ToString());
                    // A reader returns DBNull rather than null, so the empty-string test is what
                    // skips a NULL date. In that case the property keeps its default value.
                    if ((dt["IM_Date"] != null) && (dt["IM_Date"].ToString() != ""))
                    {
                        ObjIant.Date__IM_Date = Convert.ToDateTime(dt["IM_Date"].ToString());
                    }
                    ObjIant.InvoiceNumber__IM_InvoiceNo = dt["IM_InvoiceNo"].ToString();
                    if ((dt["IM_EntryDate"] != null) && (dt["IM_EntryDate"].ToString() != ""))
                    {
                        ObjIant.EntryDate__IM_EntryDate = Convert.ToDateTime(dt["IM_EntryDate"].ToString());
                    }
                    // OrderNo is filled from JobOut, the referenced row's challan number, rather
                    // than from any order column of M.
                    ObjIant.OrderNo__IM_OrderNo = dt["JobOut"].ToString();
                    ObjIant.ChallanNo__IM_ChallanNo = dt["IM_ChallanNo"].ToString();
                    if ((dt["IM_ChallanDate"] != null) && (dt["IM_ChallanDate"].ToString() != ""))
                    {
                        ObjIant.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dt["IM_ChallanDate"].ToString());
                    }
                    ObjIant.LRNo__IM_LRNo = dt["IM_LRNo"].ToString();
                    if ((dt["IM_LRDate"] != null) && (dt["IM_LRDate"].ToString() != ""))
                    {
                        ObjIant.LRDate__IM_LRDate = Convert.ToDateTime(dt["IM_LRDate"].ToString());
                    }
                    ObjIant.CustRefNo__IM_CustRefNo = dt["IM_CustRefNo"].ToString();
                    ObjIant.OtherRef__IM_OtherRef = dt["IM_OtherRef"].ToString();
                    ObjIant.BaleNo__IM_BaleNo = dt["IM_BaleNo"].ToString();
                    // int.Parse behaves like Convert.ToInt32 here: a NULL column, seen as an empty
                    // string, throws.
                    ObjIant.NoOFBale__IM_NoOfBale = int.Parse(dt["IM_NoOfBale"].ToString());
                    ObjIant.CashCredit__IM_CashCredit = dt["IM_CashCredit"].ToString();
                    ObjIant.PartyId__IM_CPartyId = Convert.ToInt32(dt["IM_CPartyId"].ToString());
                    ObjIant.CustomerAdd__IM_CustAdd = dt["IM_CustAdd"].ToString();
                    ObjIant.CustomerId__IM_CustId = int.Parse(dt["IM_CustId"].ToString());
                    // CustName takes the worker's account name joined through IM_CustId.
                    ObjIant.CustName = dt["WorkerName"].ToString();
                    ObjIant.SuppPartyId__IM_SPartyId = Convert.ToInt32(dt["IM_SPartyId"].ToString());
                    ObjIant.SalesAccName = dt["SalesAcc"].ToString();
                    ObjIant.SalesAccId__IM_SalesAccId = Convert.ToInt32(dt["IM_SalesAccId"].ToString());
                    ObjIant.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dt["IM_SalesDrAccId"].ToString());
                    ObjIant.SuppId__IM_SuppId = Convert.ToInt32(dt["IM_SuppId"].ToString());
                    ObjIant.SuppName = dt["SuppName"].ToString();
                    ObjIant.SubAgentId__IM_SubAgentId = Convert.ToInt32(dt["IM_SubAgentId"].ToString());
                    ObjIant.HasteId__IM_HasteId = Convert.ToInt32(dt["IM_HasteId"].ToString());
                    ObjIant.TransportName__IM_Transport = dt["IM_Transport"].ToString();
                    ObjIant.From__IM_From = dt["IM_From"].ToString();
                    ObjIant.To__IM_To = dt["IM_To"].ToString();
                    ObjIant.DeliveryAt__IM_DeliveryAt = dt["IM_DeliveryAt"].ToString();
                    ObjIant.Freight__IM_Freight = dt["IM_Freight"].ToString();
                    ObjIant.Weight__IM_Weight = dt["IM_Weight"].ToString();
                    ObjIant.Courier__IM_Courier = dt["IM_Courier"].ToString();
                    ObjIant.Insurance__IM_Insurance = dt["IM_Insurance"].ToString();
                    ObjIant.Rno__IM_RNo = dt["IM_Rno"].ToString();
                    ObjIant.Remarks1__IM_Remarks1 = dt["IM_Remarks1"].ToString();
                    ObjIant.Remarks2__IM_Remarks2 = dt["IM_Remarks2"].ToString();
                    ObjIant.Remarks3__IM_Remarks3 = dt["IM_Remarks3"].ToString();
                    ObjIant.Note1__IM_Note1 = dt["IM_Note1"].ToString();
                    ObjIant.Note2__IM_Note2 = dt["IM_Note2"].ToString();
                    ObjIant.Note3__IM_Note3 = dt["IM_Note3"].ToString();

                    ObjIant.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dt["IM_TotalAmt01"].ToString());
                    ObjIant.Charges01Desc__IM_Charges01Desc = dt["IM_Charges01Desc"].ToString();
                    // Percentages are stored as the raw text of the column and are never parsed,
                    // so a NULL percentage simply becomes an empty string.
                    ObjIant.Charges01Perc__IM_Charges01Perc = dt["IM_Charges01Perc"].ToString();
                    ObjIant.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dt["IM_Charges01Amt"].ToString());

                    ObjIant.Charges02Desc__IM_Charges02Desc = dt["IM_Charges02Desc"].ToString();
                    ObjIant.Charges02Perc__IM_Charges02Perc = dt["IM_Charges02Perc"].ToString();
                    ObjIant.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dt["IM_Charges02Amt"].ToString());

                    ObjIant.Charges03Desc__IM_Charges03Desc = dt["IM_Charges03Desc"].ToString();
                    ObjIant.Charges03Perc__IM_Charges03Perc = dt["IM_Charges03Perc"].ToString();
                    ObjIant.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dt["IM_Charges03Amt"].ToString());

                    ObjIant.Charges04Desc__IM_Charges04Desc = dt["IM_Charges04Desc"].ToString();
                    ObjIant.Charges04Perc__IM_Charges04Perc = dt["IM_Charges04Perc"].ToString();
                    ObjIant.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dt["IM_Charges04Amt"].ToString());

                    ObjIant.Charges05Desc__IM_Charges05Desc = dt["IM_Charges05Desc"].ToString();
                    ObjIant.Charges05Perc__IM_Charges05Perc = dt["IM_Charges05Perc"].ToString();
                    ObjIant.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dt["IM_Charges05Amt"].ToString());

                    // Each TotalAmt column is copied as stored; none of the charge or tax amounts
                    // are added up here.
                    ObjIant.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dt["IM_TotalAmt02"].ToString());

                    ObjIant.Tax01Desc__IM_Tax01Desc = dt["IM_Tax01Desc"].ToString();
                    ObjIant.Tax01Perc__IM_Tax01Perc = dt["IM_Tax01Perc"].ToString();
                    ObjIant.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dt["IM_Tax01Amt"].ToString());

                    ObjIant.Tax02Desc__IM_Tax02Desc = dt["IM_Tax02Desc"].ToString();
                    ObjIant.Tax02Perc__IM_Tax02Perc = dt["IM_Tax02Perc"].ToString();
                    ObjIant.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dt["IM_Tax02Amt"].ToString());

                    ObjIant.Tax03Des__IM_Tax03Desc = dt["IM_Tax03Desc"].ToString();
                    ObjIant.Tax03Perc__IM_Tax03Perc = dt["IM_Tax03Perc"].ToString();
                    ObjIant.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dt["IM_Tax03Amt"].ToString());

                    ObjIant.Tax04Desc__IM_Tax04Desc = dt["IM_Tax04Desc"].ToString();
                    ObjIant.Tax04Perc__IM_Tax04Perc = dt["IM_Tax04Perc"].ToString();
                    ObjIant.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dt["IM_Tax04Amt"].ToString());

                    ObjIant.Tax05Desc__IM_Tax05Desc = dt["IM_Tax05Desc"].ToString();
                    ObjIant.Tax05Perc__IM_Tax05Perc = dt["IM_Tax05Perc"].ToString();
                    ObjIant.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dt["IM_Tax05Amt"].ToString());

                    ObjIant.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dt["IM_TotalAmt03"].ToString());

                    ObjIant.Charges06Desc__IM_Charges06Desc = dt["IM_Charges06Desc"].ToString();
                    ObjIant.Charges06Perc__IM_Charges06Perc = dt["IM_Charges06Perc"].ToString();
                    ObjIant.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dt["IM_Charges06Amt"].ToString());
                    ObjIant.Charges07Desc__IM_Charges07Desc = dt["IM_Charges07Desc"].ToString();
                    ObjIant.Charges07Perc__IM_Charges07Perc = dt["IM_Charges07Perc"].ToString();
                    ObjIant.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dt["IM_Charges07Amt"].ToString());
                    ObjIant.Charges08Desc__IM_Charges08Desc = dt["IM_Charges08Desc"].ToString();
                    ObjIant.Charges08Perc__IM_Charges08Perc = dt["IM_Charges08Perc"].ToString();
                    ObjIant.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dt["IM_Charges08Amt"].ToString());
                    ObjIant.Charges09Desc__IM_Charges09Desc = dt["IM_Charges09Desc"].ToString();
                    ObjIant.Charges09Perc__IM_Charges09Perc = dt["IM_Charges09Perc"].ToString();
                    ObjIant.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dt["IM_Charges09Amt"].ToString());
                    ObjIant.Charges10Desc__IM_Charges10Desc = dt["IM_Charges10Desc"].ToString();
                    ObjIant.Charges10Perc__IM_Charges10Perc = dt["IM_Charges10Perc"].ToString();
                    ObjIant.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dt["IM_Charges10Amt"].ToString());

                    ObjIant.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dt["IM_TotalAmt04"].ToString());

                    ObjIant.tax06Desc__IM_Tax06Desc = dt["IM_Tax06Desc"].ToString();
                    ObjIant.Tax06Perc__IM_Tax06Perc = dt["IM_Tax06Perc"].ToString();
                    ObjIant.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dt["IM_Tax06Amt"].ToString());
                    ObjIant.tax07Desc__IM_Tax07Desc = dt["IM_Tax07Desc"].ToString();
                    ObjIant.Tax07Perc__IM_Tax07Perc = dt["IM_Tax07Perc"].ToString();
                    ObjIant.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dt["IM_Tax07Amt"].ToString());
                    ObjIant.tax08Desc__IM_Tax08Desc = dt["IM_Tax08Desc"].ToString();
                    ObjIant.Tax08Perc__IM_Tax08Perc = dt["IM_Tax08Perc"].ToString();
                    ObjIant.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dt["IM_Tax08Amt"].ToString());
                    ObjIant.tax09Desc__IM_Tax09Desc = dt["IM_Tax09Desc"].ToString();
                    ObjIant.Tax09Perc__IM_Tax09Perc = dt["IM_Tax09Perc"].ToString();
                    ObjIant.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dt["IM_Tax09Amt"].ToString());
                    ObjIant.tax10Desc__IM_Tax10Desc = dt["IM_Tax10Desc"].ToString();
                    ObjIant.Tax10Perc__IM_Tax10Perc = dt["IM_Tax10Perc"].ToString();
                    ObjIant.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dt["IM_Tax10Amt"].ToString());

                    ObjIant.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dt["IM_TotalAmt05"].ToString());

                    ObjIant.Charges11Desc__IM_Charges11Desc = dt["IM_Charges11Desc"].ToString();
                    ObjIant.Charges11Perc__IM_Charges11Perc = dt["IM_Charges11Perc"].ToString();
                    ObjIant.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dt["IM_Charges11Amt"].ToString());
                    ObjIant.Charges12Desc__IM_Charges12Desc = dt["IM_Charges12Desc"].ToString();
                    ObjIant.Charges12Perc__IM_Charges12Perc = dt["IM_Charges12Perc"].ToString();
                    ObjIant.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dt["IM_Charges12Amt"].ToString());
                    ObjIant.Charges13Desc__IM_Charges13Desc = dt["IM_Charges13Desc"].ToString();
                    ObjIant.Charges13Perc__IM_Charges13Perc = dt["IM_Charges13Perc"].ToString();
                    ObjIant.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dt["IM_Charges13Amt"].ToString());
                    ObjIant.Charges14Desc__IM_Charges14Desc = dt["IM_Charges14Desc"].ToString();
                    ObjIant.Charges14Perc__IM_Charges14Perc = dt["IM_Charges14Perc"].ToString();
                    ObjIant.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dt["IM_Charges14Amt"].ToString());
                    ObjIant.Charges15Desc__IM_Charges15Desc = dt["IM_Charges15Desc"].ToString();
                    ObjIant.Charges15Perc__IM_Charges15Perc = dt["IM_Charges15Perc"].ToString();
                    ObjIant.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dt["IM_Charges15Amt"].ToString());
                    ObjIant.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dt["IM_TotalAmt06"].ToString());

                    // Round-off and bill amount are copied as stored and not recomputed from the
                    // charges and taxes above.
                    ObjIant.RoundOff__IM_RndOff = Convert.ToDouble(dt["IM_RndOff"].ToString());
                    ObjIant.BillAmt__IM_BillAmt = Convert.ToDouble(dt["IM_BillAmt"].ToString());
                    ObjIant.AddInStock__IM_AddInStock = dt["IM_AddInStock"].ToString();
                    // The voucher and reference ids are read as 64-bit values, like IM_Id.
                    ObjIant.VoucherId__IM_VoucherId = Convert.ToInt64(dt["IM_VoucherId"].ToString());
                    ObjIant.PymtDays__IM_PymtDays = Convert.ToInt32(dt["IM_PymtDays"].ToString());
                    ObjIant.PaymentRemarks__IM_PaymentRemarks = dt["IM_PaymentRemarks"].ToString();
                    // IM_ChallanIds is kept as one text value and is not split into ids.
                    ObjIant.ChallanId__IM_ChallanIds = dt["IM_ChallanIds"].ToString();
                    ObjIant.Paid__IM_Paid = dt["IM_Paid"].ToString();
                    ObjIant.Cleared__IM_Cleared = dt["IM_Cleared"].ToString();
                    ObjIant.RefId__IM_RefId = Convert.ToInt64(dt["IM_RefId"].ToString());

                    // These six values come from TB, so each one is a sum over all of the entry's
                    // jobwork_transaction rows. For example, two rows with IT_pcs 10 and 15 give
                    // TotalQty 25.
                    ObjIant.InvQty = Convert.ToDouble(dt["InvQty"].ToString());
                    ObjIant.TotalQty = Convert.ToDouble(dt["totalQty"].ToString());
                    ObjIant.RcvdQty = Convert.ToDouble(dt["RcvdPcs"].ToString());
                    ObjIant.DamagedQty = Convert.ToDouble(dt["DamagedPcs"].ToString());
                    ObjIant.SortedQty = Convert.ToDouble(dt["SortedPcs"].ToString());
                    // NetRcvdQty takes the summed IT_TotalPcs column.
                    ObjIant.NetRcvdQty = Convert.ToDouble(dt["TotalPcs"].ToString());

                    // The object is added only after every field has converted, so a half-filled
                    // Jobwork never enters the list.
                    ListInvoiceAllDetails.Add(ObjIant);
                }
                // The reader is closed here or in the catch; the connection in cn is never closed here.
                dt.Close();

                // When no rows match, the list is returned empty rather than null.
                return ListInvoiceAllDetails;
            }

            catch (Exception ex)
            {
                // The reader may still be null if the failure came before or during ExecuteReader,
                // so it is checked before closing.
                if (dt != null) dt.Close();
                // The message combines the class name, the method name, the exception text and its
                // source, so the log line identifies where it came from.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; ;
                // MessageBox.Show is modal, so this call waits until the user dismisses the box
                // before writing the log entry and returning.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning null, rather than rethrowing, is how failure reaches the caller.
                return null;
            }
        }
    }
}
