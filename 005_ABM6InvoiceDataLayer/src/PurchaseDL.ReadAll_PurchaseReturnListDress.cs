/*
 * Lists purchase returns matching an InvoiceFilter. It builds one MySQL query over
 * purchase_master, joined to the supplier name, agent name, supplier city, sales account name and
 * per-invoice metre and piece totals, and adds a clause for each filter field that is set. The
 * whole inner query is then left-joined to two per-invoice sums from the reference table: ordinary
 * payment references, and references flagged 'PR'. Each row becomes a Purchase that is appended to
 * the caller's list, with received, pending and cleared values worked out from those sums. The
 * connection comes from objCmp into the class field cn, and errors are reported through LogMessage
 * and oGlobal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Invoice.Defination;
using ABM6_Item;
using Weldano;
using System.Reflection;


namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        #region Selection

        /// <summary>
        /// Fills LstInvoice in place by appending rows; entries already in the list stay. Filter
        /// fields left empty, null, zero or -1 add no clause, so a mostly blank filter returns
        /// every return in the date window.
        /// </summary>
        public void ReadAll_PurchaseReturnListDress(ref List<Purchase> LstInvoice,InvoiceFilter ObjInvoiceFilter,long Id)
        {
            string sqlstr;
            string startViewDate;
            string endViewDate;
            try
            {
                // The connection returned here is stored in the class field cn, which the command
                // is bound to before it runs.
                cn = objCmp.ConnectForReader(0);

                // The command exists before the SQL text so each optional clause can add its
                // parameter at the point it appends its placeholder.
                MySqlCommand cmd = new MySqlCommand();

                sqlstr = "";

                // Only the date part is kept, and the query compares date(M.IM_Date), so both ends
                // are inclusive whole days and any time of day on the filter dates has no effect.
                startViewDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                endViewDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // The join query is wrapped as derived table A so the reference sums added at the
                // end can join to it by IM_Id without disturbing the filter clauses.
                sqlstr = " select * from ";
                sqlstr = sqlstr + " (select M.*,Tb.*, A.Am_AccName CustName ,B.AM_AccName AgentName, C.AD_City City,D.AM_AccName SalesAcc  ";
                // These are inner joins. An invoice appears only if its customer, agent, sales
                // account, account_detail row and at least one purchase_transaction row all exist.
                // Prefix 'J' is excluded in every case.
                sqlstr = sqlstr + "  from purchase_master M, account_master A, account_master B,account_detail C,account_master D , ";
                // Tb collapses purchase_transaction to one row per invoice, giving the summed
                // metres (Mtrs) and pieces (TotalPcs) that later feed TotalQty and InvQty.
                sqlstr = sqlstr + " (select sum(IT_Mtrs) Mtrs,sum(IT_Pcs) TotalPcs ,It_Id from purchase_transaction group by IT_Id ) Tb ";
                sqlstr = sqlstr + " where  M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId  and M.IM_CustId = C.AD_AccId  and M.IM_Id = Tb.It_Id   and M.IM_SalesAccId = D.AM_AccID  and M.IM_Prefix != 'J'";

                // A non-empty PurSuffixFlag switches the selection to suffix 'PR' with the prefix
                // otherwise unrestricted. Without it, the prefix must be 'PR' or 'JR'. Exactly one
                // of the two clauses is always added.
                if (ObjInvoiceFilter.PurSuffixFlag != null && ObjInvoiceFilter.PurSuffixFlag.ToString() != "")
                {
                    if (ObjInvoiceFilter.PurSuffixFlag.Length > 0)
                    {
                        sqlstr = sqlstr + " and M.IM_Suffix = 'PR'";
                    }
                }
                else
                {
                    sqlstr = sqlstr + " and M.IM_Prefix   in ('PR','JR')";
                }

                // FilterAccType decides which column CustId is matched against: "Supplier" uses
                // IM_CustId and "Supp Agent" uses IM_AgentId. Any other value, or a CustId of 0,
                // adds no account restriction.
                if (ObjInvoiceFilter.FilterAccType != null)
                {
                    if (ObjInvoiceFilter.FilterAccType.ToString() == "Supplier")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                        {
                            sqlstr = sqlstr + " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                        }
                    }
                    else if (ObjInvoiceFilter.FilterAccType.ToString() == "Supp Agent")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                        {
                            sqlstr = sqlstr + " and M.IM_AgentId=" + ObjInvoiceFilter.CustId;
                        }
                    }
                }

                // A non-empty InvoiceNo only turns the range on. The bounds come from strStartNum
                // and strEndNum, and BETWEEN includes both ends.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    sqlstr = sqlstr + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    cmd.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum);
                    cmd.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum);
                }

                // This is a prefix match on IM_CustRefNo. For example, "LR12" becomes the pattern
                // "LR12%" and matches "LR12" and "LR123" but not "XLR12".
                if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo.ToString() != "")
                {
                    sqlstr = sqlstr + " and M.IM_CustRefNo like @LRNo";
                    cmd.Parameters.AddWithValue("@LRNo", ObjInvoiceFilter.LRNo + "%");
                }

                if (ObjInvoiceFilter.TransportName != null && ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    sqlstr = sqlstr + " and M.IM_Transport = @Transport";
                    cmd.Parameters.AddWithValue("@Transport", ObjInvoiceFilter.TransportName.ToString());
                }

                // The literal text "null" is a sentinel that selects rows whose IM_DeliveryAt is a
                // single space. Any other text must match exactly.
                if (ObjInvoiceFilter.DeliveryAt != null && ObjInvoiceFilter.DeliveryAt.ToString() != "")
                {
                    if (ObjInvoiceFilter.DeliveryAt == "null")
                    {
                        sqlstr = sqlstr + " and M.IM_DeliveryAt   = ' ' ";
                    }
                    else
                    {
                        sqlstr = sqlstr + " and M.IM_DeliveryAt = @DeliveryAt";
                        cmd.Parameters.AddWithValue("@DeliveryAt", ObjInvoiceFilter.DeliveryAt);
                    }
                }

                // This stacks on the earlier prefix clause. With no suffix flag and InvType "JR",
                // only JR rows remain, and an InvType outside PR and JR returns nothing.
                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType.ToString() != "")
                {
                    sqlstr = sqlstr + " and M.IM_Prefix = @InvType";
                    cmd.Parameters.AddWithValue("@InvType", ObjInvoiceFilter.InvType);
                }

                // -1 means no bound. Both bounds are inclusive, so AmountFrom 0 still adds a
                // clause, keeping bills of 0 or more.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    sqlstr = sqlstr + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    sqlstr = sqlstr + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                }

                if (ObjInvoiceFilter.CashCredit != null && ObjInvoiceFilter.CashCredit != "")
                {
                    sqlstr = sqlstr + " and M.IM_CashCredit = @CashCredit";
                    cmd.Parameters.AddWithValue("@CashCredit", ObjInvoiceFilter.CashCredit);
                }

                // This uses the same "null" sentinel as DeliveryAt, here against the city from
                // account_detail.
                if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City.ToString() != "")
                {
                    if (ObjInvoiceFilter.City == "null")
                    {
                        sqlstr = sqlstr + " and C.AD_City   = ' ' ";
                    }
                    else
                    {
                        sqlstr = sqlstr + " and C.AD_City = @City";
                        cmd.Parameters.AddWithValue("@City", ObjInvoiceFilter.City);
                    }
                }

                // Only positive ids filter. 0 or a negative value leaves sales account and user
                // unrestricted.
                if (ObjInvoiceFilter.SalesId > 0)
                {
                    sqlstr = sqlstr + "  and M.IM_SalesAccId =" + ObjInvoiceFilter.SalesId;
                }

                if (ObjInvoiceFilter.UserId > 0)
                {
                    sqlstr = sqlstr + " and M.IM_UserId =" + ObjInvoiceFilter.UserId;
                }

                // A bill is due on IM_Date plus IM_PymtDays days. For example, an invoice with 30
                // payment days is listed once DueDate is at least 30 days after its date. BillType
                // values other than "Due Bills" add nothing. MySQL accepts the slash-separated
                // date literal.
                if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType != "")
                {
                    if (ObjInvoiceFilter.BillType == "Due Bills")
                    {
                        sqlstr = sqlstr + " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "' ";
                    }
                }

                // LastYearFlag "T" widens the date test: a row passes if it falls in the date
                // range or its month lies in a month range. No IM_Year restriction is added in
                // this branch.
                if (ObjInvoiceFilter.LastYearFlag != null)
                {
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {
                        // The parenthesis opened here is closed by whichever month clause follows,
                        // so the OR stays grouped and does not escape the AND chain.
                        sqlstr = sqlstr + " And (date(M.IM_Date) BETWEEN('" + startViewDate + "') and ('" + endViewDate + "')";
                        if (ObjInvoiceFilter.AmiMonthId == 0)
                        {
                            // Months 1 through 12 cover any non-null date, so with AmiMonthId 0
                            // this branch in effect drops the date filter.
                            sqlstr = sqlstr + "  or month(M.IM_Date)  between ('1') and ('12')  ) ";
                        }
                        else
                        {
                            // The month numbers come from the filter dates and apply across all
                            // years. For example, FromDate in month 4 and ToDate in month 6 keep
                            // April to June of every year. When the range wraps past the year end
                            // (month 11 to month 2), BETWEEN 11 and 2 matches nothing, so only the
                            // date range applies.
                            sqlstr = sqlstr + "  or month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')  ) ";
                        }

                    }
                    else if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                    {
                        sqlstr = sqlstr + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                        sqlstr = sqlstr + "  and  date(M.IM_Date) BETWEEN  ('" + startViewDate + "') and ('" + endViewDate + "')";
                    }
                    else
                    {
                        // A range reaching outside the company window filters by date alone, so
                        // invoices from any IM_Year in the range are included.
                        sqlstr = sqlstr + "  and  date(M.IM_Date) BETWEEN  ('" + startViewDate + "') and ('" + endViewDate + "')";
                    }
                }
                else if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                {
                    sqlstr = sqlstr + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                    sqlstr = sqlstr + "  and  date(M.IM_Date) BETWEEN  ('" + startViewDate + "') and ('" + endViewDate + "')";
                }
                else
                {
                    sqlstr = sqlstr + "  and  date(M.IM_Date) BETWEEN  ('" + startViewDate + "') and ('" + endViewDate + "')";
                }



                // This closes derived table A. It then sums, per invoice, the type 'P' references
                // not flagged 'PR'. The explicit "R_Flag is null" is needed because NOT IN on a
                // null flag is not true, so unflagged references would otherwise drop out.
                // R_Clear, R_Date and R_No are not aggregated, so an invoice with several
                // references shows the values of one of its rows.
                sqlstr = sqlstr + ") A left join (Select sum(R_Amt) RcvdAmount,R_Clear,R_Date,R_REfId,R_No VchNo from reference where "
                           + " R_RefType = 'P' and (R_Flag not in ('PR') or R_Flag is null) group by R_RefId) b on A.IM_Id = b.R_REfId ";

                // The alias C here names the 'PR'-flagged reference sum. The earlier C is
                // account_detail, which lives inside A and is out of scope at this level.
                sqlstr = sqlstr + " left join (Select sum(R_Amt) SRAmt,R_RefId from reference where "
                                  +" R_RefType = 'P' and R_Flag= 'PR' group by R_RefId) C on A.IM_Id = C.R_REfId";

                // Because of the left joins, invoices without references are still listed, with
                // null sums. Ties on the same date have no defined order.
                sqlstr = sqlstr + " Order by A.IM_Date ";



                cmd.CommandText = sqlstr;
                cmd.Connection = cn;

                // Columns are read by name. Each numeric value goes through ToString before
                // conversion, so a NULL in an unguarded column gives "" and Convert throws, which
                // ends the loop in the catch block. Rows added before that remain in the list.
                MySqlDataReader dt = cmd.ExecuteReader();
                while (dt.Read())
                {
                    Purchase objInvoice = new Purchase();
                    objInvoice.Id__IM_Id = Convert.ToInt64(dt["IM_Id"].ToString());
                    objInvoice.MacId__IM_MacId = Convert.ToInt32(dt["IM_MacId"].ToString());
                    objInvoice.RecordId__IM_RecId = Convert.ToInt32(dt["IM_RecId"].ToString());
                    objInvoice.UserId__IM_UserId = Convert.ToInt32(dt["IM_UserId"].ToString());
                    objInvoice.Type__IM_Type = dt["IM_Type"].ToString();
                    objInvoice.Prefix__IM_Prefix = dt["IM_Prefix"].ToString();
                    objInvoice.Suffix__IM_Suffix = dt["IM_Suffix"].ToString();
                    objInvoice.InvNo__IM_InvNo = Convert.ToInt32(dt["IM_InvNo"].ToString());
                    objInvoice.Year__IM_Year = dt["IM_Year"].ToString();
                    // Each date column is guarded: a NULL or empty value leaves the property at
                    // whatever default Purchase gives it instead of throwing.
                    if (dt["IM_Date"] != null && dt["IM_Date"].ToString() != "")
                    {
                        objInvoice.Date__IM_Date = Convert.ToDateTime(dt["IM_Date"].ToString());
                    }
                    objInvoice.InvoiceNumber__IM_InvoiceNo = dt["IM_InvoiceNo"].ToString();
                    if (dt["IM_EntryDate"] != null && dt["IM_EntryDate"].ToString() != "")
                    {
                        objInvoice.EntryDate__IM_EntryDate = Convert.ToDateTime(dt["IM_EntryDate"].ToString());
                    }
                    objInvoice.OrderNo__IM_OrderNo = dt["IM_OrderNo"].ToString();
                    objInvoice.ChallanNo__IM_ChallanNo = dt["IM_ChallanNo"].ToString();
                    if (dt["IM_ChallanDate"] != null && dt["IM_ChallanDate"].ToString() != "")
                    {
                        objInvoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dt["IM_ChallanDate"].ToString());
                    }
                    objInvoice.LRNo__IM_LRNo = dt["IM_LRNo"].ToString();
                    if (dt["IM_LRDate"] != null && dt["IM_LRDate"].ToString() != "")
                    {
                        objInvoice.LRDate__IM_LRDate = Convert.ToDateTime(dt["IM_LRDate"].ToString());
                    }
                    objInvoice.CustRefNo__IM_CustRefNo = dt["IM_CustRefNo"].ToString();
                    objInvoice.OtherRef__IM_OtherRef = dt["IM_OtherRef"].ToString();
                    objInvoice.BaleNo__IM_BaleNo = dt["IM_BaleNo"].ToString();
                    // int.Parse fails on NULL the same way the Convert calls do.
                    objInvoice.NoOFBale__IM_NoOfBale = int.Parse(dt["IM_NoOfBale"].ToString());
                    objInvoice.CashCredit__IM_CashCredit = dt["IM_CashCredit"].ToString();
                    objInvoice.PartyId__IM_CPartyId = Convert.ToInt32(dt["IM_CPartyId"].ToString());
                    objInvoice.CustomerAdd__IM_CustAdd = dt["IM_CustAdd"].ToString();
                    objInvoice.CustomerId__IM_CustId = int.Parse(dt["IM_CustId"].ToString());
                    objInvoice.CustName = dt["CustName"].ToString();
                    objInvoice.City = dt["City"].ToString();
                    objInvoice.SuppPartyId__IM_SPartyId = Convert.ToInt32(dt["IM_SPartyId"].ToString());
                    objInvoice.SalesAccName = dt["SalesAcc"].ToString();
                    objInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(dt["IM_SalesAccId"].ToString());
                    objInvoice.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dt["IM_SalesDrAccId"].ToString());
                    objInvoice.AgentId__IM_AgentId = Convert.ToInt32(dt["IM_AgentId"].ToString());
                    objInvoice.AgentName = dt["AgentName"].ToString();
                    objInvoice.SubAgentId__IM_SubAgentId = Convert.ToInt32(dt["IM_SubAgentId"].ToString());
                    objInvoice.HasteId__IM_HasteId = Convert.ToInt32(dt["IM_HasteId"].ToString());
                    objInvoice.TransportName__IM_Transport = dt["IM_Transport"].ToString();
                    objInvoice.From__IM_From = dt["IM_From"].ToString();
                    objInvoice.To__IM_To = dt["IM_To"].ToString();
                    objInvoice.DeliveryAt__IM_DeliveryAt = dt["IM_DeliveryAt"].ToString();
                    objInvoice.Freight__IM_Freight = dt["IM_Freight"].ToString();
                    objInvoice.Weight__IM_Weight = dt["IM_Weight"].ToString();
                    objInvoice.Courier__IM_Courier = dt["IM_Courier"].ToString();
                    objInvoice.Insurance__IM_Insurance = dt["IM_Insurance"].ToString();
                    objInvoice.Rno__IM_RNo = dt["IM_Rno"].ToString();
                    objInvoice.Remarks1__IM_Remarks1 = dt["IM_Remarks1"].ToString();
                    objInvoice.Remarks2__IM_Remarks2 = dt["IM_Remarks2"].ToString();
                    objInvoice.Remarks3__IM_Remarks3 = dt["IM_Remarks3"].ToString();
                    objInvoice.Note1__IM_Note1 = dt["IM_Note1"].ToString();
                    objInvoice.Note2__IM_Note2 = dt["IM_Note2"].ToString();
                    objInvoice.Note3__IM_Note3 = dt["IM_Note3"].ToString();
                    objInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dt["IM_TotalAmt01"].ToString());
                    objInvoice.Charges01Desc__IM_Charges01Desc = dt["IM_Charges01Desc"].ToString();
                    objInvoice.Charges01Perc__IM_Charges01Perc = dt["IM_Charges01Perc"].ToString();
                    objInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dt["IM_Charges01Amt"].ToString());
                    objInvoice.Charges02Desc__IM_Charges02Desc = dt["IM_Charges02Desc"].ToString();
                    objInvoice.Charges02Perc__IM_Charges02Perc = dt["IM_Charges02Perc"].ToString();
                    objInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dt["IM_Charges02Amt"].ToString());
                    objInvoice.Charges03Desc__IM_Charges03Desc = dt["IM_Charges03Desc"].ToString();
                    objInvoice.Charges03Perc__IM_Charges03Perc = dt["IM_Charges03Perc"].ToString();
                    objInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dt["IM_Charges03Amt"].ToString());
                    objInvoice.Charges04Desc__IM_Charges04Desc = dt["IM_Charges04Desc"].ToString();
                    objInvoice.Charges04Perc__IM_Charges04Perc = dt["IM_Charges04Perc"].ToString();
                    objInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dt["IM_Charges04Amt"].ToString());
                    objInvoice.Charges05Desc__IM_Charges05Desc = dt["IM_Charges05Desc"].ToString();
                    objInvoice.Charges05Perc__IM_Charges05Perc = dt["IM_Charges05Perc"].ToString();
                    objInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dt["IM_Charges05Amt"].ToString());
                    objInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dt["IM_TotalAmt02"].ToString());
                    objInvoice.Tax01Desc__IM_Tax01Desc = dt["IM_Tax01Desc"].ToString();
                    objInvoice.Tax01Perc__IM_Tax01Perc = dt["IM_Tax01Perc"].ToString();
                    objInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dt["IM_Tax01Amt"].ToString());
                    objInvoice.Tax02Desc__IM_Tax02Desc = dt["IM_Tax02Desc"].ToString();
                    objInvoice.Tax02Perc__IM_Tax02Perc = dt["IM_Tax02Perc"].ToString();
                    objInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dt["IM_Tax02Amt"].ToString());
                    objInvoice.Tax03Des__IM_Tax03Desc = dt["IM_Tax03Desc"].ToString();
                    objInvoice.Tax03Perc__IM_Tax03Perc = dt["IM_Tax03Perc"].ToString();
                    objInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dt["IM_Tax03Amt"].ToString());
                    objInvoice.Tax04Desc__IM_Tax04Desc = dt["IM_Tax04Desc"].ToString();
                    objInvoice.Tax04Perc__IM_Tax04Perc = dt["IM_Tax04Perc"].ToString();
                    objInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dt["IM_Tax04Amt"].ToString());
                    objInvoice.Tax05Desc__IM_Tax05Desc = dt["IM_Tax05Desc"].ToString();
                    objInvoice.Tax05Perc__IM_Tax05Perc = dt["IM_Tax05Perc"].ToString();
                    objInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dt["IM_Tax05Amt"].ToString());
                    objInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dt["IM_TotalAmt03"].ToString());
                    objInvoice.Charges06Desc__IM_Charges06Desc = dt["IM_Charges06Desc"].ToString();
                    objInvoice.Charges06Perc__IM_Charges06Perc = dt["IM_Charges06Perc"].ToString();
                    objInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dt["IM_Charges06Amt"].ToString());
                    objInvoice.Charges07Desc__IM_Charges07Desc = dt["IM_Charges07Desc"].ToString();
                    objInvoice.Charges07Perc__IM_Charges07Perc = dt["IM_Charges07Perc"].ToString();
                    objInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dt["IM_Charges07Amt"].ToString());
                    objInvoice.Charges08Desc__IM_Charges08Desc = dt["IM_Charges08Desc"].ToString();
                    objInvoice.Charges08Perc__IM_Charges08Perc = dt["IM_Charges08Perc"].ToString();
                    objInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dt["IM_Charges08Amt"].ToString());
                    objInvoice.Charges09Desc__IM_Charges09Desc = dt["IM_Charges09Desc"].ToString();
                    objInvoice.Charges09Perc__IM_Charges09Perc = dt["IM_Charges09Perc"].ToString();
                    objInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dt["IM_Charges09Amt"].ToString());
                    objInvoice.Charges10Desc__IM_Charges10Desc = dt["IM_Charges10Desc"].ToString();
                    objInvoice.Charges10Perc__IM_Charges10Perc = dt["IM_Charges10Perc"].ToString();
                    objInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dt["IM_Charges10Amt"].ToString());
                    objInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dt["IM_TotalAmt04"].ToString());
                    objInvoice.tax06Desc__IM_Tax06Desc = dt["IM_Tax06Desc"].ToString();
                    objInvoice.Tax06Perc__IM_Tax06Perc = dt["IM_Tax06Perc"].ToString();
                    objInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dt["IM_Tax06Amt"].ToString());
                    objInvoice.tax07Desc__IM_Tax07Desc = dt["IM_Tax07Desc"].ToString();
                    objInvoice.Tax07Perc__IM_Tax07Perc = dt["IM_Tax07Perc"].ToString();
                    objInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dt["IM_Tax07Amt"].ToString());
                    objInvoice.tax08Desc__IM_Tax08Desc = dt["IM_Tax08Desc"].ToString();
                    objInvoice.Tax08Perc__IM_Tax08Perc = dt["IM_Tax08Perc"].ToString();
                    objInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dt["IM_Tax08Amt"].ToString());
                    objInvoice.tax09Desc__IM_Tax09Desc = dt["IM_Tax09Desc"].ToString();
                    objInvoice.Tax09Perc__IM_Tax09Perc = dt["IM_Tax09Perc"].ToString();
                    objInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dt["IM_Tax09Amt"].ToString());
                    objInvoice.tax10Desc__IM_Tax10Desc = dt["IM_Tax10Desc"].ToString();
                    objInvoice.Tax10Perc__IM_Tax10Perc = dt["IM_Tax10Perc"].ToString();
                    objInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dt["IM_Tax10Amt"].ToString());
                    objInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dt["IM_TotalAmt05"].ToString());
                    objInvoice.Charges11Desc__IM_Charges11Desc = dt["IM_Charges11Desc"].ToString();
                    objInvoice.Charges11Perc__IM_Charges11Perc = dt["IM_Charges11Perc"].ToString();
                    objInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dt["IM_Charges11Amt"].ToString());
                    objInvoice.Charges12Desc__IM_Charges12Desc = dt["IM_Charges12Desc"].ToString();
                    objInvoice.Charges12Perc__IM_Charges12Perc = dt["IM_Charges12Perc"].ToString();
                    objInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dt["IM_Charges12Amt"].ToString());
                    objInvoice.Charges13Desc__IM_Charges13Desc = dt["IM_Charges13Desc"].ToString();
                    objInvoice.Charges13Perc__IM_Charges13Perc = dt["IM_Charges13Perc"].ToString();
                    objInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dt["IM_Charges13Amt"].ToString());
                    objInvoice.Charges14Desc__IM_Charges14Desc = dt["IM_Charges14Desc"].ToString();
                    objInvoice.Charges14Perc__IM_Charges14Perc = dt["IM_Charges14Perc"].ToString();
                    objInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dt["IM_Charges14Amt"].ToString());
                    objInvoice.Charges15Desc__IM_Charges15Desc = dt["IM_Charges15Desc"].ToString();
                    objInvoice.Charges15Perc__IM_Charges15Perc = dt["IM_Charges15Perc"].ToString();
                    objInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dt["IM_Charges15Amt"].ToString());
                    objInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dt["IM_TotalAmt06"].ToString());
                    objInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dt["IM_RndOff"].ToString());
                    objInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dt["IM_BillAmt"].ToString());
                    // VchNo is null when no non-'PR' reference exists, so the voucher number falls
                    // back to an empty string.
                    if (dt["VchNO"] != null && dt["VchNO"].ToString() != "")
                    {
                        objInvoice.VoucherNo = dt["VchNO"].ToString();
                    }
                    else
                    {
                        objInvoice.VoucherNo = "";
                    }
                    // With no payment reference the received amount is set to 0 explicitly. The
                    // checks below depend on that value.
                    if (dt["RcvdAmount"] != null && dt["RcvdAmount"].ToString() != "")
                    {
                        objInvoice.ReceivedAmount = Convert.ToDouble(dt["RcvdAmount"].ToString());
                    }
                    else
                    {
                        objInvoice.ReceivedAmount = 0;
                    }

                    // SRAmt and ReceivedDate are set only when present. Otherwise they keep the
                    // defaults of a new Purchase.
                    if (dt["SRAmt"] != null && dt["SRAmt"].ToString() != "")
                    {
                        objInvoice.SRAmt = Convert.ToDouble(dt["SRAmt"].ToString());
                    }
                    if (dt["R_Date"] != null && dt["R_Date"].ToString() != "")
                    {
                        objInvoice.ReceivedDate = Convert.ToDateTime(dt["R_Date"].ToString());
                    }
                    // The Chrg1–Chrg9 amounts and NetAmt are read only for invoices with a
                    // positive received total. For others, including a negative total, they stay
                    // at their defaults.
                    if (objInvoice.ReceivedAmount > 0)
                    {
                        objInvoice.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dt["IM_Chrg1Amt"].ToString());
                        objInvoice.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dt["IM_Chrg2Amt"].ToString());
                        objInvoice.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(dt["IM_Chrg3Amt"].ToString());
                        objInvoice.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(dt["IM_Chrg4Amt"].ToString());
                        objInvoice.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(dt["IM_Chrg5Amt"].ToString());
                        objInvoice.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(dt["IM_Chrg6Amt"].ToString());
                        objInvoice.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(dt["IM_Chrg7Amt"].ToString());
                        objInvoice.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(dt["IM_Chrg8Amt"].ToString());
                        objInvoice.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(dt["IM_Chrg9Amt"].ToString());
                        objInvoice.NetAmt__IM_NetAmt = Convert.ToDouble(dt["IM_NetAmt"].ToString());
                    }

                    // Pending is computed only when something was received. For example, bill 1000
                    // with 400 received gives 600. With nothing received, PendingAmount is left
                    // unset rather than set to the bill amount.
                    if (objInvoice.ReceivedAmount != 0)
                    {
                        objInvoice.PendingAmount = objInvoice.BillAmt__IM_BillAmt - objInvoice.ReceivedAmount;
                    }
                    // This is an exact equality of doubles. A bill of 0 with no receipts also
                    // compares 0 == 0 and is marked "T".
                    if (objInvoice.BillAmt__IM_BillAmt == objInvoice.ReceivedAmount)
                    {
                        objInvoice.ReceivedClear = "T";
                    }
                    // TotalQty takes the summed metres and InvQty the summed pieces from Tb.
                    objInvoice.TotalQty = Convert.ToDouble(dt["Mtrs"].ToString());
                    objInvoice.InvQty = Convert.ToDouble(dt["TotalPcs"].ToString());
                    // Read_RcvdMTrs runs once per row, with the invoice id and prefix, while this
                    // reader is still open.
                    objInvoice.RcvdQty = Read_RcvdMTrs(objInvoice.Id__IM_Id, objInvoice.Prefix__IM_Prefix);
                    objInvoice.AddInStock__IM_AddInStock = dt["IM_AddInStock"].ToString();
                    objInvoice.VoucherId__IM_VoucherId = Convert.ToInt64(dt["IM_VoucherId"].ToString());
                    objInvoice.PymtDays__IM_PymtDays = Convert.ToInt32(dt["IM_PymtDays"].ToString());
                    objInvoice.PaymentRemarks__IM_PaymentRemarks = dt["IM_PaymentRemarks"].ToString();
                    objInvoice.ChallanId__IM_ChallanIds= dt["IM_ChallanIds"].ToString();
                    objInvoice.Paid__IM_Paid= dt["IM_Paid"].ToString();
                    objInvoice.Cleared__IM_Cleared= dt["IM_Cleared"].ToString();

                    // The finished object is appended, so rows arrive in IM_Date order.
                    LstInvoice.Add(objInvoice);
                }
                dt.Close();
            }
            catch (Exception ex)
            {
                // The error text records the class and method names. It is shown in a dialog and
                // written to the exception log, and the exception is not rethrown, so the caller
                // gets whatever rows were added before the failure.
                LogMessage = "Err ~ " + (this.GetType().Name) + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
    }
}
