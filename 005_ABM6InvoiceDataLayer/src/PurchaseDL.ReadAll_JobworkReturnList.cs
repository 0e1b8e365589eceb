/*
 * Loads purchase invoices into the caller's list by building one MySQL query, running it, and
 * turning each row into a Purchase object. The inner query joins purchase_master to three
 * account_master roles (customer, agent, sales account), to account_detail for the city, and to
 * per-invoice totals of metres and pieces from purchase_transaction. Optional InvoiceFilter fields
 * add conditions to that inner query. Two outer left joins then add the summed received amount and
 * the summed PR-flagged amount from the reference table. Rows come back ordered by invoice date,
 * and any failure is reported to the user and the log rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Invoice.Defination;
using ABM6_Account.Defination;
using ABM6_Voucher.Defination;
using Weldano;



namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        /// <summary>
        /// Results are appended to LstInvoice, so the caller must pass a list that already exists,
        /// and any entries it already holds are kept. The filter must be non-null, because its
        /// dates are read before any check. No text of the query uses Id.
        /// </summary>
        public void ReadAll_JobworkReturnList(ref List<Purchase> LstInvoice, InvoiceFilter ObjInvoiceFilter, long Id)
        {
            // Declared outside the try block so the catch can close a reader that is still open.
            MySqlDataReader dr = null;
            try
            {
                cn = objCmp.ConnectForReader(0);
                string sqlQry = "";
                List<MySqlParameter> cmdParams = new List<MySqlParameter>();
                // The filter dates are formatted as yyyy-MM-dd so they can be compared as MySQL
                // date literals against date(M.IM_Date).
                string FromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string ToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                sqlQry = " select * from ";
                // The outer select * wraps this derived table, which is aliased A. This lets the
                // reference joins below attach to each filtered invoice without being limited by
                // the filters.
                sqlQry += " (select M.*,Tb.*, A.Am_AccName CustName ,B.AM_AccName AgentName, C.AD_City City,D.AM_AccName SalesAcc  ";
                sqlQry += "  from purchase_master M, account_master A, account_master B,account_detail C,account_master D , ";
                // Tb holds one row per IT_Id, with summed IT_Mtrs as Mtrs and summed IT_Pcs as
                // TotalPcs. Because the join to it is an inner join, an invoice with no
                // purchase_transaction rows is left out.
                sqlQry += " (select sum(IT_Mtrs) Mtrs,sum(IT_Pcs) TotalPcs ,It_Id from purchase_transaction group by IT_Id ) Tb ";
                // Every join here is an inner join. An invoice is listed only when its customer,
                // agent and sales account exist in account_master and its customer has an
                // account_detail row. Invoices with prefix J are always excluded.
                sqlQry += " where  M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId  and M.IM_CustId = C.AD_AccId  and M.IM_Id = Tb.It_Id   and M.IM_SalesAccId = D.AM_AccID  and M.IM_Prefix != 'J'";
                if (ObjInvoiceFilter.FilterAccType != null)
                {

                    // The customer restriction applies only when the account type is the text
                    // Worker and a customer id other than 0 is given. Any other account type
                    // leaves the customer unrestricted.
                    if (ObjInvoiceFilter.FilterAccType.ToString() == "Worker")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                        { sqlQry = sqlQry + " and M.IM_CustId=" + ObjInvoiceFilter.CustId + ""; }

                    }
                }

                // Both bounds of the range are passed as parameters. A missing start or end number
                // becomes an empty string instead of a null parameter.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    sqlQry = sqlQry + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    cmdParams.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum ?? ""));
                    cmdParams.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum ?? ""));
                }
                // The LR number filter matches the start of IM_CustRefNo, not IM_LRNo. For
                // example, LRNo 12 becomes the pattern 12% and matches 12, 120 and 12A.
                if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo.ToString() != "")
                {
                    sqlQry = sqlQry + " and M.IM_CustRefNo like @LRNo";
                    cmdParams.Add(new MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo + "%"));
                }
                if (ObjInvoiceFilter.TransportName != null && ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    sqlQry = sqlQry + " and M.IM_Transport = @TransportName";
                    cmdParams.Add(new MySqlParameter("@TransportName", ObjInvoiceFilter.TransportName.ToString()));
                }

                // The literal text null acts as a marker that selects invoices whose delivery
                // place is stored as a single space. Any other non-empty value must match exactly.
                if (ObjInvoiceFilter.DeliveryAt != null && ObjInvoiceFilter.DeliveryAt.ToString() != "")
                {
                    if (ObjInvoiceFilter.DeliveryAt == "null")
                    {
                        sqlQry += " and M.IM_DeliveryAt   = ' ' ";
                    }
                    else
                    {
                        sqlQry = sqlQry + " and M.IM_DeliveryAt = @DeliveryAt";
                        cmdParams.Add(new MySqlParameter("@DeliveryAt", ObjInvoiceFilter.DeliveryAt));
                    }
                }

                // This condition is added alongside the earlier prefix test, so an InvType of J
                // can never return rows.
                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType.ToString() != "")
                {
                    sqlQry = sqlQry + " and M.IM_Prefix = @InvType";
                    cmdParams.Add(new MySqlParameter("@InvType", ObjInvoiceFilter.InvType.ToString()));
                }
                // -1 means no lower bound. Both amount bounds are inclusive, so AmountFrom 500
                // with AmountTo 500 returns only bills of exactly 500.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    sqlQry = sqlQry + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + "";
                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    sqlQry = sqlQry + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + "";
                }
                if (ObjInvoiceFilter.CashCredit != null && ObjInvoiceFilter.CashCredit != "")
                {
                    sqlQry = sqlQry + " and M.IM_CashCredit = @CashCredit";
                    cmdParams.Add(new MySqlParameter("@CashCredit", ObjInvoiceFilter.CashCredit));
                }

                if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City.ToString() != "")
                {

                    // As with the delivery place, the text null selects customers whose city is
                    // stored as a single space.
                    if (ObjInvoiceFilter.City == "null")
                    {
                        sqlQry += " and C.AD_City   = ' ' ";
                    }
                    else
                    {
                        sqlQry = sqlQry + " and C.AD_City = @City";
                        cmdParams.Add(new MySqlParameter("@City", ObjInvoiceFilter.City));
                    }
                }
                // Sales account and user filters apply only to positive ids, so 0 or a negative
                // value leaves them off.
                if (ObjInvoiceFilter.SalesId > 0)
                {
                    sqlQry = sqlQry + "  and M.IM_SalesAccId =" + ObjInvoiceFilter.SalesId + "";
                }

                if (ObjInvoiceFilter.UserId > 0)
                {
                    sqlQry = sqlQry + " and M.IM_UserId =" + ObjInvoiceFilter.UserId + "";
                }
                if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType != "")
                {
                    // Due Bills keeps invoices whose due date is on or before DueDate, where the
                    // due date is IM_Date plus IM_PymtDays days. For example, an invoice with 30
                    // payment days is included once DueDate is 30 or more days after its date. Any
                    // other BillType adds nothing.
                    if (ObjInvoiceFilter.BillType == "Due Bills")
                    {
                        sqlQry = sqlQry + " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "' ";
                    }
                }
               
                if (ObjInvoiceFilter.LastYearFlag != null)
                {
                    // With flag T the date range and a month test are joined by OR inside one pair
                    // of brackets. The bracket opened here is closed by whichever month clause
                    // follows.
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {
                       
                            sqlQry = sqlQry + " And (date(M.IM_Date) BETWEEN('" + FromDate + "') and ('" + ToDate + "')";
                        // When AmiMonthId is 0 the month test covers months 1 to 12, so any
                        // invoice with a date passes and the date range no longer narrows the
                        // result.
                        if (ObjInvoiceFilter.AmiMonthId == 0)
                        {
                            sqlQry = sqlQry + "  or month(M.IM_Date)  between ('1') and ('12')  ) ";
                        }
                        else
                        {
                            // The month numbers come from the filter dates and apply in every
                            // year. For example, FromDate in April and ToDate in June give months
                            // 4 to 6. If FromDate's month is later than ToDate's, as with 11 and
                            // 2, this part matches nothing and only the date range remains.
                            sqlQry = sqlQry + "  or month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')  ) ";
                        }
                    }
                    else
                    {
                        // The financial-year restriction is added only when the whole requested
                        // range lies inside the company's current period. A range that reaches
                        // outside that period searches across all years by date alone.
                        if(LorraTor.Company.FromDate  <= ObjInvoiceFilter.FromDate &&  ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                        {
                            sqlQry = sqlQry + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                        }
                        sqlQry = sqlQry + "  and  date(M.IM_Date) BETWEEN  ('" + FromDate + "') and ('" + ToDate + "')";
                    }
                }
                else
                {

                    // With no LastYearFlag the same rule applies: filter by the current year only
                    // when the range fits inside the company period. Then apply the inclusive date
                    // range, compared on the date part alone.
                    if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                    {
                        sqlQry = sqlQry + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                    } 
                    sqlQry = sqlQry + "  and  date(M.IM_Date) BETWEEN  ('" + FromDate + "') and ('" + ToDate + "')";
                }

                // The first join sums references of type P whose flag is not PR. The is null test
                // is needed because a NOT IN test on a null flag is not true, so those rows would
                // otherwise be dropped. R_Clear, R_Date and R_No are not aggregated, so when an
                // invoice has several references they come from one of the grouped rows.
                sqlQry = sqlQry + ") A left join (Select sum(R_Amt) RcvdAmount,R_Clear,R_Date,R_REfId,R_No VchNo from reference where  R_RefType = 'P' and (R_Flag not in ('PR') or R_Flag is null) group by R_RefId) b on A.IM_Id = b.R_REfId ";
                // The second join sums only PR-flagged references as SRAmt. Together with the
                // first join, every P reference of an invoice is counted once in one of the two
                // sums.
                sqlQry = sqlQry + " left join (Select sum(R_Amt) SRAmt,R_RefId from reference where  R_RefType = 'P' and R_Flag= 'PR' group by R_RefId) C on A.IM_Id = C.R_REfId";
                sqlQry = sqlQry + " Order by A.IM_Date ";
                MySqlCommand cmd = new MySqlCommand(sqlQry, cn);
                // Only the values that were added to cmdParams are bound as parameters. Every
                // other value has already been written into the query text.
                cmd.Parameters.AddRange(cmdParams.ToArray());
                dr = cmd.ExecuteReader();
                // Each row becomes a new Purchase object that is added to the list. If a
                // conversion fails part way, the rows already added stay in the list and the rest
                // are skipped.
                while (dr.Read())
                {
                    Purchase dt = new Purchase();

                    // Numeric columns are converted from their text form. A NULL column gives an
                    // empty string, and the conversion throws, ending the whole read through the
                    // catch.
                    dt.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    dt.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    dt.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    dt.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    dt.Type__IM_Type = dr["IM_Type"].ToString();
                    dt.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    dt.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    dt.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    dt.Year__IM_Year = dr["IM_Year"].ToString();

                    // Date columns are converted only when they hold text. An empty or NULL date
                    // leaves the property at its default instead of throwing.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        dt.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }

                    dt.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();

                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {
                        dt.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    dt.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    dt.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();

                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        dt.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    dt.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        dt.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    dt.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    dt.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    dt.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    dt.NoOFBale__IM_NoOfBale = int.Parse(dr["IM_NoOfBale"].ToString());
                    dt.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    dt.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    dt.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    dt.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());
                    dt.CustName = dr["CustName"].ToString();
                    dt.City = dr["City"].ToString();
                    dt.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    dt.SalesAccName = dr["SalesAcc"].ToString();
                    dt.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    dt.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    dt.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    dt.AgentName = dr["AgentName"].ToString();
                    dt.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    dt.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    dt.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    dt.From__IM_From = dr["IM_From"].ToString();
                    dt.To__IM_To = dr["IM_To"].ToString();
                    dt.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    dt.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    dt.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    dt.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    dt.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    dt.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    dt.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    dt.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    dt.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    dt.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    dt.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    dt.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    dt.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    dt.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    dt.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    dt.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    dt.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    dt.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    dt.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    dt.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    dt.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    dt.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    dt.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    dt.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    dt.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    dt.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    dt.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    dt.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    dt.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    dt.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    dt.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    dt.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    dt.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    dt.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    dt.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    dt.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    dt.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    dt.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    dt.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    dt.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    dt.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    dt.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    dt.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    dt.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    dt.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    dt.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    dt.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    dt.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    dt.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    dt.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    dt.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    dt.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    dt.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    dt.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    dt.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    dt.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    dt.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    dt.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    dt.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    dt.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    dt.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                    dt.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    dt.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    dt.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    dt.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    dt.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    dt.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    dt.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    dt.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    dt.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    dt.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    dt.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    dt.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    dt.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    dt.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    dt.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    dt.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    dt.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    dt.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    dt.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    dt.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    dt.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    dt.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    dt.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    dt.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    dt.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    dt.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    dt.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    dt.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    dt.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    dt.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    dt.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    dt.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    dt.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    dt.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    // An invoice with no matching reference gets an empty voucher number instead
                    // of the text of a NULL value.
                    if (dr["VchNO"] != null && dr["VchNO"].ToString() != "")
                    {
                        dt.VoucherNo = dr["VchNO"].ToString();
                    }
                    else
                    {
                        dt.VoucherNo = "";
                    }

                    // A NULL RcvdAmount, which means the left join found no payments, is treated
                    // as 0 received.
                    if (dr["RcvdAmount"] != null && dr["RcvdAmount"].ToString() != "")
                    {
                        dt.ReceivedAmount = Convert.ToDouble(dr["RcvdAmount"].ToString());
                    }
                    else
                    {
                        dt.ReceivedAmount = 0;
                    }
                    // SRAmt and ReceivedDate have no else branch, so they keep their defaults when
                    // the joins found nothing.
                    if (dr["SRAmt"] != null && dr["SRAmt"].ToString() != "")
                    {
                        dt.SRAmt = Convert.ToDouble(dr["SRAmt"].ToString());
                    }

                    if (dr["R_Date"] != null && dr["R_Date"].ToString() != "")
                    {
                        dt.ReceivedDate = Convert.ToDateTime(dr["R_Date"].ToString());
                    }

                    // The Chrg1 to Chrg9 amounts and the net amount are read only for invoices
                    // with a positive received amount. For other invoices those properties keep
                    // their defaults.
                    if (dt.ReceivedAmount > 0)
                    {
                        dt.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dr["IM_Chrg1Amt"].ToString());
                        dt.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dr["IM_Chrg2Amt"].ToString());
                        dt.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(dr["IM_Chrg3Amt"].ToString());
                        dt.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(dr["IM_Chrg4Amt"].ToString());
                        dt.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(dr["IM_Chrg5Amt"].ToString());
                        dt.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(dr["IM_Chrg6Amt"].ToString());
                        dt.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(dr["IM_Chrg7Amt"].ToString());
                        dt.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(dr["IM_Chrg8Amt"].ToString());
                        dt.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(dr["IM_Chrg9Amt"].ToString());
                        dt.NetAmt__IM_NetAmt = Convert.ToDouble(dr["IM_NetAmt"].ToString());
                    }
                    // The pending amount is computed only when something was received. For
                    // example, a bill of 1000 with 400 received gives 600, while an invoice with 0
                    // received leaves PendingAmount unset.
                    if (dt.ReceivedAmount != 0)
                    {
                        dt.PendingAmount = dt.BillAmt__IM_BillAmt - dt.ReceivedAmount;
                    }

                    // Marked cleared only on exact equality of the two doubles. A bill of 1000
                    // with 999.99 received stays uncleared, and a bill of 0 with nothing received
                    // is marked T.
                    if (dt.BillAmt__IM_BillAmt == dt.ReceivedAmount)
                    {
                        dt.ReceivedClear = "T";
                    }
                    // Mtrs and TotalPcs come from the Tb totals, so TotalQty is the invoice's
                    // total metres and InvQty its total pieces.
                    dt.TotalQty = Convert.ToDouble(dr["Mtrs"].ToString());
                    dt.InvQty = Convert.ToDouble(dr["TotalPcs"].ToString());


                    // Read_RcvdMTrs is called once for every row while the reader is still open,
                    // using the invoice id and prefix already copied onto dt.
                    dt.RcvdQty = Read_RcvdMTrs(dt.Id__IM_Id, dt.Prefix__IM_Prefix);
                    dt.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    dt.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    dt.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    dt.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    dt.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();

                    dt.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    dt.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                    // The object is added only after all its fields are set, so a row that fails
                    // to convert is never added half-filled.
                    LstInvoice.Add(dt);
                }

                // The reader is closed here on success; after an exception the catch closes it,
                // and cn is left as it is.
                dr.Close();
            }
            catch (Exception ex)
            {
                // Closing the reader here means a failed query or conversion does not leave it
                // open.
                if (dr != null && !dr.IsClosed) dr.Close();
                // The message names the class and the method that was running, followed by the
                // exception text and its source.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                // The error is shown in a message box and written to the exception log, then
                // swallowed. The caller gets no exception and sees only whatever rows were added
                // before the failure.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}
