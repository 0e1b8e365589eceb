/*
 * Returns challan records from MySQL that match an InvoiceFilter. It opens a reader connection
 * through objCmp and builds one SELECT. That query joins challan_master to account_master four
 * times (customer, agent, haste, sales), to account_detail for the city, and to a per-challan sum
 * of transaction pieces. Filter fields then add WHERE clauses one by one. Text filters are bound
 * as MySqlParameters, while dates, ids and amounts are written straight into the SQL. Each row
 * becomes a Challan, and the list comes back ordered by prefix and invoice number. On any
 * exception the error is shown, logged, and null is returned instead of a list.
 */
#region USING DIRECTIVES
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Reflection;
using MySql.Data.MySqlClient;
using ABM6_Challan.Defination;
using LorraTor;
using System.Windows.Forms;
using ABM6_Utilites;
using ABM6_Voucher.Defination; 
using Weldano;
using System.Linq;
#endregion

namespace ABM6_Challan.DataLayer
{
    public partial class ChallanDL
    {

        

        #region Read All Challan  List
        /// <summary>
        /// Callers must handle two results: an empty list when nothing matches, and null when any
        /// step threw, including a single bad value in any row.
        /// </summary>
        public List<Challan> ReadAll_ChallanList(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                // The reader below runs on this connection, which is kept in the shared class
                // field cn rather than a local variable.
                cn = objCmp.ConnectForReader(0);
               
                
                // Rows are only ever appended here, so when no row matches this list is returned
                // empty, not null.
                List<Challan> Alll = new List<Challan>();
                string strSelect = "";
                // Only values referenced by @names in the SQL go into this list; each Add below is
                // paired with the clause that names it, so every placeholder has exactly one
                // value.
                List<MySqlParameter> Params = new List<MySqlParameter>();

                // Filter dates are reduced to day precision in yyyy-MM-dd text, dropping any time
                // of day, to match the date() comparison added to the WHERE clause.
                string strFromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string strToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                // M.* and tb.* bring in every master column plus InvQty and IT_Id; the aliases
                // CustName, AgentName, City, HasteName and SalesName are read by these exact names
                // in the row loop, so renaming one here means changing the mapping too.
                strSelect += " select M.*,tb.*, A.AM_AccName CustName ,B.AM_AccName AgentName, C.AD_City City,E.AM_AccName HasteName,F.AM_AccName SalesName  ";
                // account_master appears four times under different aliases because the customer,
                // agent, haste and sales ids on a challan each need their own name lookup.
                strSelect += "  from challan_master M, account_master A, account_master B,account_detail C,account_master E,account_master F, ";
                // The derived table tb sums IT_Pcs per IT_Id. A challan with no
                // challan_transaction rows has no tb row and so drops out of the inner join
                // entirely.
                strSelect += " (select sum(IT_Pcs) InvQty,IT_Id from challan_transaction group by IT_Id) tb ";
                // These are implicit inner joins, so a master row is returned only if its agent,
                // haste, sales and customer accounts and its account_detail row all exist. If
                // account_detail held two rows for one customer, that challan would be listed
                // twice.
                strSelect += " where  M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId  and M.IM_CustId = C.AD_AccId and F.AM_AccId = M.IM_SalesAccId   and E.AM_AccId = M.IM_HasteId and tb.IT_Id = M.IM_Id ";

                // The IM_Year restriction is added only when the whole filter range lies inside
                // the company's period; a range reaching outside it skips the year test so that
                // only the date bounds apply.
                if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                {
                    strSelect += " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                }

                // date() strips the time from IM_Date, so BETWEEN includes every entry on both the
                // first and the last day of the range.
                strSelect += "  and  date(M.IM_Date) BETWEEN  ('" + strFromDate + "') and ('" + strToDate + "')";

                // CustId holds the selected account id for all three account types, and the type
                // decides which column it is matched against. A CustId of 0 adds no clause, and
                // any type other than these three strings adds none either.
                if (ObjInvoiceFilter.FilterAccType.ToString() == "Customer")
                {
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        strSelect += " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                    }
                }
                else if (ObjInvoiceFilter.FilterAccType.ToString() == "Agent")
                {
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        strSelect += " and M.IM_AgentId=" + ObjInvoiceFilter.CustId;
                    }
                }
                else if (ObjInvoiceFilter.FilterAccType.ToString() == "Haste")
                {
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        strSelect += " and M.IM_HasteId=" + ObjInvoiceFilter.CustId;
                    }
                }

                // InvoiceNo only switches this filter on; the actual bounds come from strStartNum
                // and strEndNum, and a null bound is sent as an empty string.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    strSelect += " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    Params.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum ?? ""));
                    Params.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum ?? ""));
                }
                // The %…% wrapping makes this a substring match, so an OrderNo of "12" also
                // matches "A-120" and "312".
                if (ObjInvoiceFilter.OrderNo != null && ObjInvoiceFilter.OrderNo.ToString() != "")
                {
                    strSelect += " and M.IM_OrderNo like @OrderNo";
                    Params.Add(new MySqlParameter("@OrderNo", "%" + ObjInvoiceFilter.OrderNo + "%"));
                }
                if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City.ToString() != "")
                {
                    // The literal text "null" acts as a marker meaning "customers with a blank
                    // city" and is matched against a single-space value rather than bound as a
                    // parameter.
                    if (ObjInvoiceFilter.City == "null")
                    {
                        strSelect += " and C.AD_City = ' ' ";
                    }
                    else
                    {
                        strSelect += " and C.AD_City= @City";
                        Params.Add(new MySqlParameter("@City", ObjInvoiceFilter.City));
                    }
                }

                // As with City, the text "null" selects records whose LR number is a single space
                // instead of searching for that text.
                if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo != "")
                {
                    if (ObjInvoiceFilter.LRNo == "null")
                    {
                        strSelect += " and M.IM_LRNo  = ' ' ";
                    }
                    else
                    {
                        strSelect += " and M.IM_LRNo like @LRNo";
                        // Only a trailing % is added, so this is a prefix match: "45" matches
                        // "450" and "45A" but not "145".
                        Params.Add(new MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo + "%"));
                    }
                }
                if (ObjInvoiceFilter.TransportName != null && ObjInvoiceFilter.TransportName != "")
                {
                    // The text "null" again selects a single-space transport; any other value must
                    // equal IM_Transport exactly.
                    if (ObjInvoiceFilter.TransportName == "null")
                    {
                        strSelect += " and M.IM_Transport  = ' ' ";
                    }
                    else
                    {
                        strSelect += " and M.IM_Transport = @TransportName";
                        Params.Add(new MySqlParameter("@TransportName", ObjInvoiceFilter.TransportName));
                    }
                }
                // -1 means no lower bound. Each bound works on its own and both are inclusive:
                // AmountFrom 1000 with AmountTo -1 keeps bills of 1000 and above, and 1000 with
                // 5000 keeps 1000 through 5000.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    strSelect += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    strSelect += " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                }
                // The null and empty checks both skip the filter; any other value must equal
                // IM_CashCredit exactly.
                if (ObjInvoiceFilter.CashCredit != "" && ObjInvoiceFilter.CashCredit != null)
                {
                    strSelect += " and M.IM_CashCredit = @CashCredit";
                    Params.Add(new MySqlParameter("@CashCredit", ObjInvoiceFilter.CashCredit));
                }

                if (ObjInvoiceFilter.ChallanRcvd != null && ObjInvoiceFilter.ChallanRcvd.ToString() != "")
                {
                    // "Y" selects received challans, and every other non-empty value selects the
                    // rest. Under SQL comparison rules, rows whose IM_RcvdChallan is NULL satisfy
                    // neither != 'Y' nor = 'Y', so they appear in neither case.
                    if (ObjInvoiceFilter.ChallanRcvd == "Y")
                    {
                        strSelect += " and M.IM_RcvdChallan = 'Y'";
                    }
                    else
                    {
                        strSelect += " and M.IM_RcvdChallan != 'Y'";
                    }
                }
                // Only positive ids narrow the result; 0 or a negative SalesId or UserId leaves
                // those columns unfiltered.
                if (ObjInvoiceFilter.SalesId > 0)
                {
                    strSelect += " and M.IM_SalesAccId = '" + ObjInvoiceFilter.SalesId + "'";
                }
                if (ObjInvoiceFilter.UserId > 0)
                {
                    strSelect += " and M.IM_UserId = '" + ObjInvoiceFilter.UserId + "'";
                }

                // Appended last so ORDER BY follows every WHERE condition; results group by
                // prefix, then run by invoice number within each prefix.
                strSelect += " Order by M.IM_Prefix, M.IM_InvoiceNo";


                MySqlCommand cmd = new MySqlCommand(strSelect, cn);
                // Parameters are attached only after the SQL text is final, because each
                // conditional clause above added its own parameter.
                cmd.Parameters.AddRange(Params.ToArray());
                // The using block disposes the reader even when a conversion throws partway
                // through the rows; the exception still goes to the catch below.
                using (MySqlDataReader rdr = cmd.ExecuteReader())
                {
                while (rdr.Read())
                {
                    Challan I = new Challan();
                    // Each value is turned into text and then converted. A NULL column reads as
                    // DBNull, whose text is empty, and converting an empty string throws. So every
                    // unguarded numeric or date column must be non-null in every matching row, or
                    // the whole call returns null.
                    I.Id__IM_Id = Convert.ToInt64(rdr["IM_Id"].ToString());
                    I.MacId__IM_MacId = Convert.ToInt32(rdr["IM_MacId"].ToString());
                    I.RecordId__IM_RecId = Convert.ToInt32(rdr["IM_RecId"].ToString());
                    I.UserId__IM_UserId = Convert.ToInt32(rdr["IM_UserId"].ToString());
                    I.Type__IM_Type = rdr["IM_Type"].ToString();
                    // Null-tolerant columns are guarded by the empty-string test, which is what
                    // catches DBNull. When it fails the property keeps whatever value a new
                    // Challan starts with.
                    if (rdr["IM_TaxTypeId"] != null && rdr["IM_TaxTypeId"].ToString() != "")
                    {
                        I.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(rdr["IM_TaxTypeId"].ToString());
                    }
                    if (rdr["IM_InvoiceTypeId"] != null && rdr["IM_InvoiceTypeId"].ToString() != "")
                    {
                        I.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(rdr["IM_InvoiceTypeId"].ToString());
                    }
                    I.Prefix__IM_Prefix = rdr["IM_Prefix"].ToString();
                    I.Suffix__IM_Suffix = rdr["IM_Suffix"].ToString();
                    I.InvNo__IM_InvNo = Convert.ToInt32(rdr["IM_InvNo"].ToString());
                    // The date columns use the same guard, so a missing IM_Date, IM_EntryDate,
                    // IM_ChallanDate or IM_LRDate leaves that property unset instead of failing
                    // the row.
                    if (rdr["IM_Date"] != null && rdr["IM_Date"].ToString() != "")
                    {
                        I.Date__IM_Date = Convert.ToDateTime(rdr["IM_Date"].ToString());
                    }
                    I.InvoiceNumber__IM_InvoiceNo = rdr["IM_InvoiceNo"].ToString();
                    if (rdr["IM_EntryDate"] != null && rdr["IM_EntryDate"].ToString() != "")
                    {
                        I.EntryDate__IM_EntryDate = Convert.ToDateTime(rdr["IM_EntryDate"].ToString());
                    }
                    I.OrderNo__IM_OrderNo = rdr["IM_OrderNo"].ToString();
                    I.ChallanNo__IM_ChallanNo = rdr["IM_ChallanNo"].ToString();
                    if (rdr["IM_ChallanDate"] != null && rdr["IM_ChallanDate"].ToString() != "")
                    {
                        I.ChallanDate__IM_ChallanDate = Convert.ToDateTime(rdr["IM_ChallanDate"].ToString());
                    }
                    I.LRNo__IM_LRNo = rdr["IM_LRNo"].ToString();
                    if (rdr["IM_LRDate"] != null && rdr["IM_LRDate"].ToString() != "")
                    {
                        I.LRDate__IM_LRDate = Convert.ToDateTime(rdr["IM_LRDate"].ToString());
                    }
                    I.CustRefNo__IM_CustRefNo = rdr["IM_CustRefNo"].ToString();
                    I.OtherRef__IM_OtherRef = rdr["IM_OtherRef"].ToString();
                    I.BaleNo__IM_BaleNo = rdr["IM_BaleNo"].ToString();
                    // int.Parse behaves like Convert.ToInt32 on these strings: an empty or NULL
                    // bale count throws and ends the whole read.
                    I.NoOFBale__IM_NoOfBale = int.Parse(rdr["IM_NoOfBale"].ToString());
                    I.CashCredit__IM_CashCredit = rdr["IM_CashCredit"].ToString();
                    I.PartyId__IM_CPartyId = Convert.ToInt32(rdr["IM_CPartyId"].ToString());
                    I.CustomerAdd__IM_CustAdd = rdr["IM_CustAdd"].ToString();
                    I.CustomerId__IM_CustId = int.Parse(rdr["IM_CustId"].ToString());
                    // CustName, City and SalesName come from the join aliases, not from
                    // challan_master, so they reflect the account tables at read time.
                    I.CustName = rdr["CustName"].ToString();
                    I.City = rdr["City"].ToString();
                    I.SalesAccName = rdr["SalesName"].ToString();
                    I.SuppPartyId__IM_SPartyId = Convert.ToInt32(rdr["IM_SPartyId"].ToString());
                    I.SalesAccId__IM_SalesAccId = Convert.ToInt32(rdr["IM_SalesAccId"].ToString());
                    if (rdr["IM_Tax1AccId"] != null && rdr["IM_Tax1AccId"].ToString() != "")
                    {
                        I.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(rdr["IM_Tax1AccId"].ToString());
                    }
                    if (rdr["IM_Tax2AccId"] != null && rdr["IM_Tax2AccId"].ToString() != "")
                    {
                        I.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(rdr["IM_Tax2AccId"].ToString());
                    }
                    I.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(rdr["IM_SalesDrAccId"].ToString());
                    I.AgentId__IM_AgentId = Convert.ToInt32(rdr["IM_AgentId"].ToString());
                    I.AgentName = rdr["AgentName"].ToString();
                    I.SubAgentId__IM_SubAgentId = Convert.ToInt32(rdr["IM_SubAgentId"].ToString());
                    I.HasteId__IM_HasteId = Convert.ToInt32(rdr["IM_HasteId"].ToString());
                    I.HasteName = rdr["HasteName"].ToString();
                    I.TransportName__IM_Transport = rdr["IM_Transport"].ToString();
                    I.From__IM_From = rdr["IM_From"].ToString();
                    I.To__IM_To = rdr["IM_To"].ToString();
                    I.DeliveryAt__IM_DeliveryAt = rdr["IM_DeliveryAt"].ToString();
                    I.Freight__IM_Freight = rdr["IM_Freight"].ToString();
                    I.Weight__IM_Weight = rdr["IM_Weight"].ToString();
                    I.Courier__IM_Courier = rdr["IM_Courier"].ToString();
                    I.Insurance__IM_Insurance = rdr["IM_Insurance"].ToString();
                    I.Rno__IM_RNo = rdr["IM_Rno"].ToString();
                    I.Remarks1__IM_Remarks1 = rdr["IM_Remarks1"].ToString();
                    I.Remarks2__IM_Remarks2 = rdr["IM_Remarks2"].ToString();
                    I.Remarks3__IM_Remarks3 = rdr["IM_Remarks3"].ToString();
                    I.Note1__IM_Note1 = rdr["IM_Note1"].ToString();
                    I.Note2__IM_Note2 = rdr["IM_Note2"].ToString();
                    I.Note3__IM_Note3 = rdr["IM_Note3"].ToString();
                    // All amount columns are converted without a guard. A NULL in any TotalAmt,
                    // Charges or Tax amount makes the method return null; the Desc and Perc
                    // columns stay as text, so they accept NULL as an empty string.
                    I.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(rdr["IM_TotalAmt01"].ToString());
                    I.Charges01Desc__IM_Charges01Desc = rdr["IM_Charges01Desc"].ToString();
                    I.Charges01Perc__IM_Charges01Perc = rdr["IM_Charges01Perc"].ToString();
                    I.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(rdr["IM_Charges01Amt"].ToString());
                    I.Charges02Desc__IM_Charges02Desc = rdr["IM_Charges02Desc"].ToString();
                    I.Charges02Perc__IM_Charges02Perc = rdr["IM_Charges02Perc"].ToString();
                    I.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(rdr["IM_Charges02Amt"].ToString());
                    I.Charges03Desc__IM_Charges03Desc = rdr["IM_Charges03Desc"].ToString();
                    I.Charges03Perc__IM_Charges03Perc = rdr["IM_Charges03Perc"].ToString();
                    I.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(rdr["IM_Charges03Amt"].ToString());
                    I.Charges04Desc__IM_Charges04Desc = rdr["IM_Charges04Desc"].ToString();
                    I.Charges04Perc__IM_Charges04Perc = rdr["IM_Charges04Perc"].ToString();
                    I.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(rdr["IM_Charges04Amt"].ToString());
                    I.Charges05Desc__IM_Charges05Desc = rdr["IM_Charges05Desc"].ToString();
                    I.Charges05Perc__IM_Charges05Perc = rdr["IM_Charges05Perc"].ToString();
                    I.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(rdr["IM_Charges05Amt"].ToString());
                    I.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(rdr["IM_TotalAmt02"].ToString());
                    I.Tax01Desc__IM_Tax01Desc = rdr["IM_Tax01Desc"].ToString();
                    I.Tax01Perc__IM_Tax01Perc = rdr["IM_Tax01Perc"].ToString();
                    I.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(rdr["IM_Tax01Amt"].ToString());
                    I.Tax02Desc__IM_Tax02Desc = rdr["IM_Tax02Desc"].ToString();
                    I.Tax02Perc__IM_Tax02Perc = rdr["IM_Tax02Perc"].ToString();
                    I.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(rdr["IM_Tax02Amt"].ToString());
                    I.Tax03Des__IM_Tax03Desc = rdr["IM_Tax03Desc"].ToString();
                    I.Tax03Perc__IM_Tax03Perc = rdr["IM_Tax03Perc"].ToString();
                    I.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(rdr["IM_Tax03Amt"].ToString());
                    I.Tax04Desc__IM_Tax04Desc = rdr["IM_Tax04Desc"].ToString();
                    I.Tax04Perc__IM_Tax04Perc = rdr["IM_Tax04Perc"].ToString();
                    I.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(rdr["IM_Tax04Amt"].ToString());
                    I.Tax05Desc__IM_Tax05Desc = rdr["IM_Tax05Desc"].ToString();
                    I.Tax05Perc__IM_Tax05Perc = rdr["IM_Tax05Perc"].ToString();
                    I.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(rdr["IM_Tax05Amt"].ToString());
                    I.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(rdr["IM_TotalAmt03"].ToString());
                    I.Charges06Desc__IM_Charges06Desc = rdr["IM_Charges06Desc"].ToString();
                    I.Charges06Perc__IM_Charges06Perc = rdr["IM_Charges06Perc"].ToString();
                    I.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(rdr["IM_Charges06Amt"].ToString());
                    I.Charges07Desc__IM_Charges07Desc = rdr["IM_Charges07Desc"].ToString();
                    I.Charges07Perc__IM_Charges07Perc = rdr["IM_Charges07Perc"].ToString();
                    I.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(rdr["IM_Charges07Amt"].ToString());
                    I.Charges08Desc__IM_Charges08Desc = rdr["IM_Charges08Desc"].ToString();
                    I.Charges08Perc__IM_Charges08Perc = rdr["IM_Charges08Perc"].ToString();
                    I.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(rdr["IM_Charges08Amt"].ToString());
                    I.Charges09Desc__IM_Charges09Desc = rdr["IM_Charges09Desc"].ToString();
                    I.Charges09Perc__IM_Charges09Perc = rdr["IM_Charges09Perc"].ToString();
                    I.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(rdr["IM_Charges09Amt"].ToString());
                    I.Charges10Desc__IM_Charges10Desc = rdr["IM_Charges10Desc"].ToString();
                    I.Charges10Perc__IM_Charges10Perc = rdr["IM_Charges10Perc"].ToString();
                    I.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(rdr["IM_Charges10Amt"].ToString());
                    I.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(rdr["IM_TotalAmt04"].ToString());
                    I.tax06Desc__IM_Tax06Desc = rdr["IM_Tax06Desc"].ToString();
                    I.Tax06Perc__IM_Tax06Perc = rdr["IM_Tax06Perc"].ToString();
                    I.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(rdr["IM_Tax06Amt"].ToString());
                    I.tax07Desc__IM_Tax07Desc = rdr["IM_Tax07Desc"].ToString();
                    I.Tax07Perc__IM_Tax07Perc = rdr["IM_Tax07Perc"].ToString();
                    I.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(rdr["IM_Tax07Amt"].ToString());
                    I.tax08Desc__IM_Tax08Desc = rdr["IM_Tax08Desc"].ToString();
                    I.Tax08Perc__IM_Tax08Perc = rdr["IM_Tax08Perc"].ToString();
                    I.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(rdr["IM_Tax08Amt"].ToString());
                    I.tax09Desc__IM_Tax09Desc = rdr["IM_Tax09Desc"].ToString();
                    I.Tax09Perc__IM_Tax09Perc = rdr["IM_Tax09Perc"].ToString();
                    I.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(rdr["IM_Tax09Amt"].ToString());
                    I.tax10Desc__IM_Tax10Desc = rdr["IM_Tax10Desc"].ToString();
                    I.Tax10Perc__IM_Tax10Perc = rdr["IM_Tax10Perc"].ToString();
                    I.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(rdr["IM_Tax10Amt"].ToString());
                    I.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(rdr["IM_TotalAmt05"].ToString());
                    I.Charges11Desc__IM_Charges11Desc = rdr["IM_Charges11Desc"].ToString();
                    I.Charges11Perc__IM_Charges11Perc = rdr["IM_Charges11Perc"].ToString();
                    I.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(rdr["IM_Charges11Amt"].ToString());
                    I.Charges12Desc__IM_Charges12Desc = rdr["IM_Charges12Desc"].ToString();
                    I.Charges12Perc__IM_Charges12Perc = rdr["IM_Charges12Perc"].ToString();
                    I.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(rdr["IM_Charges12Amt"].ToString());
                    I.Charges13Desc__IM_Charges13Desc = rdr["IM_Charges13Desc"].ToString();
                    I.Charges13Perc__IM_Charges13Perc = rdr["IM_Charges13Perc"].ToString();
                    I.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(rdr["IM_Charges13Amt"].ToString());
                    I.Charges14Desc__IM_Charges14Desc = rdr["IM_Charges14Desc"].ToString();
                    I.Charges14Perc__IM_Charges14Perc = rdr["IM_Charges14Perc"].ToString();
                    I.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(rdr["IM_Charges14Amt"].ToString());
                    I.Charges15Desc__IM_Charges15Desc = rdr["IM_Charges15Desc"].ToString();
                    I.Charges15Perc__IM_Charges15Perc = rdr["IM_Charges15Perc"].ToString();
                    I.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(rdr["IM_Charges15Amt"].ToString());
                    I.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(rdr["IM_TotalAmt06"].ToString());
                    // The round-off and final bill amount are read directly as stored; nothing
                    // here recomputes them from the charge and tax columns above.
                    I.RoundOff__IM_RndOff = Convert.ToDouble(rdr["IM_RndOff"].ToString());
                    I.BillAmt__IM_BillAmt = Convert.ToDouble(rdr["IM_BillAmt"].ToString());
                    // ReceivedAmount is not assigned anywhere in this method, so PendingAmount is
                    // the bill amount minus whatever value ReceivedAmount holds on a new Challan.
                    I.PendingAmount = I.BillAmt__IM_BillAmt - I.ReceivedAmount;
                    I.AddInStock__IM_AddInStock = rdr["IM_AddInStock"].ToString();
                    // VoucherId is read as a 64-bit value like IM_Id, and like the other unguarded
                    // ids a NULL here throws.
                    I.VoucherId__IM_VoucherId = Convert.ToInt64(rdr["IM_VoucherId"].ToString());
                    I.PymtDays__IM_PymtDays = Convert.ToInt32(rdr["IM_PymtDays"].ToString());
                    I.PaymentRemarks__IM_PaymentRemarks = rdr["IM_PaymentRemarks"].ToString();
                    // IM_ChallanIds may be NULL or empty; in that case ChallanId__IM_ChallanIds is
                    // left at its initial value.
                    if (rdr["IM_ChallanIds"] != null && rdr["IM_ChallanIds"].ToString() != "")
                    {
                        I.ChallanId__IM_ChallanIds = rdr["IM_ChallanIds"].ToString();
                    }
                    I.Paid__IM_Paid = rdr["IM_Paid"].ToString();
                    I.Cleared__IM_Cleared = rdr["IM_Cleared"].ToString();
                    I.RcvdChallan__IM_RcvdChallan = rdr["IM_RcvdChallan"].ToString();
                   
                    // InvQty is the IT_Pcs sum from tb. Because of the inner join on tb every
                    // returned row has one, but the guard still covers a NULL sum.
                    if (rdr["InvQty"] != null && rdr["InvQty"].ToString() != "")
                    {
                        I.InvQty = Convert.ToDouble(rdr["InvQty"].ToString());
                    }


                    // Each Challan is added only after all its fields convert, so a failure
                    // mid-row never leaves a half-filled entry in the list, though the whole list
                    // is then discarded.
                    Alll.Add(I);
                }
                // The reader is closed explicitly inside the using block; the dispose that follows
                // at the block's end closes it again.
                rdr.Close();
                }
                // The list is returned in the database's row order, which the ORDER BY clause
                // above sets.
                return Alll;
            }
            catch (Exception ex)
            {

                // The message has the form "Err ~ <runtime class name> ~  ReadAll_ChallanList()  :
                // <message> Source : <source>". GetType() gives the runtime type, so a subclass
                // name would appear here.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // The message box is shown from inside the data layer and blocks until the user
                // closes it, before the error is logged.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning null here, instead of the empty list, is what lets callers tell a
                // failed read apart from a search with no matches.
                return null;
            }

        } 
        #endregion
    }
}
