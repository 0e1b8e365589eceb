/*
 * Builds one MySQL query that lists invoices matching an InvoiceFilter, runs it, and maps each row
 * to an Invoice object. The query has three layers: a derived table A joins invoice_master to its
 * account names, cities and per-invoice transaction totals, and applies every filter; derived
 * tables B and C are left-joined to add received amounts and sales-return amounts from the
 * reference table. While the main reader is open, each invoice with a positive return amount
 * triggers a second query that sums the returned pieces. It shares the cn connection field and
 * objCmp with the rest of the partial InvoiceDL class. Any exception is logged and shown, and the
 * method then returns null instead of a list.
 */
using System;
using System.Reflection;

using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using MySql.Data.MySqlClient;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {        
        /// <summary>
        /// DateType chooses which invoice date column the FromDate–ToDate range applies to:
        /// "InvoiceDate", "EntryDate" or "DeliverDate". A null DateType throws at its first
        /// ToString call, which the catch block turns into a null result.
        /// </summary>
        public List<ABM6_Invoice.Defination.Invoice> ReadAllInvoice_AgencyList(InvoiceFilter ObjInvoiceFilter, string DateType, string RFlag)
        {
          
            try
            {

                // Assigns the class-level cn field, so the reader opened below stays on this
                // connection until dr is closed.
                cn = objCmp.ConnectForReader(0);
                List<ABM6_Invoice.Defination.Invoice> List = new List<ABM6_Invoice.Defination.Invoice>();
                List<MySqlParameter> QeParams = new List<MySqlParameter>();
                string DayFrom = ObjInvoiceFilter.FromDate.Day.ToString();
                string MnthFrom = ObjInvoiceFilter.FromDate.Month.ToString();
                string YearFrom = ObjInvoiceFilter.FromDate.Year.ToString();
                string DayTo = ObjInvoiceFilter.ToDate.Day.ToString();
                string MnthTo = ObjInvoiceFilter.ToDate.Month.ToString();
                string YearTo = ObjInvoiceFilter.ToDate.Year.ToString();
                // Both bounds are formatted as four-digit year, two-digit month and two-digit day
                // joined by dashes, then spliced as quoted literals into the BETWEEN conditions
                // below.
                string Fromdate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string Todate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                // The outer select wraps derived table A, so the ORDER BY and the B and C joins
                // refer to A's columns by the alias A.
                string Qe = " select * from ";
                // account_master is joined under six aliases, one per role (customer party,
                // customer, supplier party, supplier, agent, second customer). account_detail is
                // joined twice, giving the customer's city and the supplier's city.
                Qe += "(select M.*, tb.*, A.Am_AccName PartyNameCustomer, B.Am_AccName CustomerName ,C.Am_AccName PartyNameSupplier ,D.Am_AccName SupplierName, E.Am_AccName AgentName, AD.AD_City  City ,F.AM_AccName Cust2Name,AD1.AD_City SuppCity ";
                Qe += " from invoice_master M , account_master A, account_master B,  account_master C,account_master D,  account_detail AD,account_detail AD1 ,account_master E,account_master F,";
                // tb collapses invoice_transaction to one row per invoice id: total pieces, the
                // sum of IT_Desc1 as Bales, and the IT_Desc4 values joined by commas with an extra
                // comma at each end.
                Qe += " (select T.IT_Id ItemId,sum(T.IT_PCs) TotalQty,sum(T.IT_Desc1) Bales,concat(',',group_concat(T.IT_Desc4),',') BalseNo  from invoice_transaction T group by T.IT_Id) tb ";
                // These are inner joins in the WHERE clause, so an invoice is left out if any of
                // the six account ids, either city row or its transaction rows has no match.
                Qe += " where  M.IM_Id=tb.ItemId and M.IM_CPartyId=A.AM_AccId and M.IM_CustId=B.AM_AccId  and M.IM_SPartyId=C.AM_AccId  and M.IM_SuppId=D.AM_AccId and M.IM_AgentId=E.AM_AccId  and  M.IM_Cust2Id=F.AM_AccId";
                Qe += "  and M.IM_CustId = AD.AD_AccId ";
                Qe += "  and M.IM_SuppId = AD1.AD_AccId ";
                if (ObjInvoiceFilter.BaleNoTran != null)
                {
                    if (ObjInvoiceFilter.BaleNoTran.Length > 0)
                    {
                        // The leading and trailing commas in BalseNo make this an exact token
                        // match. For example, with BalseNo ",12,123," a filter of "12" matches
                        // ",12," but a filter of "1" does not.
                        Qe = Qe + "  and BalseNo like " + " concat('%,', @BaleNoTran, ',%')";
                        QeParams.Add(new MySqlParameter("@BaleNoTran", ObjInvoiceFilter.BaleNoTran));
                    }
                }
                // With LastYearFlag "T" an opening parenthesis is added, so the date-range
                // condition below is ORed with a month-of-entry-date condition. Otherwise the date
                // condition is simply ANDed.
                if (ObjInvoiceFilter.LastYearFlag == "T")
                {

                    Qe += " and ( ";
                }
                else
                {
                    Qe += " and";
                }
                // Only one of these three branches can apply. Each compares a different date
                // column against the same inclusive range.
                if (DateType.ToString() == "InvoiceDate")
                {
                    Qe += "  M.IM_Date BETWEEN ('" + Fromdate + "') and ('" + Todate + "')";
                }
                if (DateType.ToString() == "EntryDate")
                {
                    Qe += " M.IM_EntryDate BETWEEN ('" + Fromdate + "') and ('" + Todate + "')";
                }
                if (DateType.ToString() == "DeliverDate")
                {
                    Qe += " M.IM_DeliverDate BETWEEN ('" + Fromdate + "') and ('" + Todate + "')";
                }

                if (ObjInvoiceFilter.LastYearFlag == "T")
                {
                    // AmiMonthId 0 matches entry-date months 1 through 12, which is any row with a
                    // non-null IM_EntryDate. Otherwise only the month numbers of FromDate and
                    // ToDate are used, so months 4 to 6 give "between ('4') and ('6')" whatever
                    // the years. This branch closes the parenthesis opened above.
                    if (ObjInvoiceFilter.AmiMonthId == 0)
                    {
                        Qe += "  or month(M.IM_EntryDate)  between ('1') and ('12')  ) ";
                    }
                    else
                    {
                        Qe += "  or month(M.IM_EntryDate)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')  ) ";
                    }
                }


                // Each id filter treats 0 as "no filter". The integer is written straight into the
                // SQL text, not bound as a parameter.
                if (ObjInvoiceFilter.PartyId != 0)
                {
                    Qe += " and M.IM_CPartyId=" + ObjInvoiceFilter.PartyId;
                }
                if (ObjInvoiceFilter.CustId != 0)
                {
                    Qe += " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                }

                if (ObjInvoiceFilter.Cust2Id != 0)
                {
                    Qe += " and M.IM_Cust2Id=" + ObjInvoiceFilter.Cust2Id;
                }


                if (ObjInvoiceFilter.SuppId != 0)
                {
                    Qe += " and M.IM_SuppId=" + ObjInvoiceFilter.SuppId;
                }

                if (ObjInvoiceFilter.SuppPartyId != 0)
                {
                    Qe += " and M.IM_SPartyId=" + ObjInvoiceFilter.SuppPartyId;
                }

                // "--All--" turns the station filter off. Otherwise the value is compared with
                // IM_Remarks2. A null StationType throws here and ends in the catch block.
                if (ObjInvoiceFilter.StationType.ToString() != "--All--")
                {
                    Qe = Qe + " and M.IM_Remarks2=@StationType";
                    QeParams.Add(new MySqlParameter("@StationType", ObjInvoiceFilter.StationType.ToString()));
                }
                if (ObjInvoiceFilter.AgentId != 0)
                {
                    Qe += " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId;
                }
                // Only the empty string skips this filter. A null InvoiceNo passes the test and is
                // bound as the parameter value.
                if (ObjInvoiceFilter.InvoiceNo != "")
                {
                    Qe = Qe + " and M.IM_InvoiceNo=@InvoiceNo";
                    QeParams.Add(new MySqlParameter("@InvoiceNo", ObjInvoiceFilter.InvoiceNo));
                }

                if (ObjInvoiceFilter.Suffix != null && ObjInvoiceFilter.Suffix.ToString() != "")
                {
                    // The whole Suffix string is bound as one value, so NOT IN excludes a single
                    // prefix. Text such as "A,B" is compared as one string, not as two prefixes.
                    Qe = Qe + " and M.IM_Prefix NOT IN (@Suffix)";
                    QeParams.Add(new MySqlParameter("@Suffix", ObjInvoiceFilter.Suffix.ToString()));
                }

                if (ObjInvoiceFilter.CommFlag != null && ObjInvoiceFilter.CommFlag.ToString() != "")
                {
                    Qe = Qe + " and M.IM_CommFlag=@CommFlag";
                    QeParams.Add(new MySqlParameter("@CommFlag", ObjInvoiceFilter.CommFlag.ToString()));
                }
                // The literal text "null" selects invoices whose LR number is a single space. Any
                // other non-empty value is a prefix match through LIKE. A null LRNo passes the !=
                // "" test and throws on ToString.
                if (ObjInvoiceFilter.LRNo != "")
                {
                    if (ObjInvoiceFilter.LRNo.ToString() == "null")
                    {
                        Qe += " and M.IM_LRNo  = ' ' ";
                    }
                    else
                    {
                        Qe = Qe + " and M.IM_LRNo Like concat(@LRNo, '%')";
                        QeParams.Add(new MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo));
                    }
                }
                // Works like the LR number filter: "null" selects a single-space transport, and
                // other values must match exactly. A null TransportName also throws on ToString.
                if (ObjInvoiceFilter.TransportName != "")
                {
                    if (ObjInvoiceFilter.TransportName.ToString() == "null")
                    {
                        Qe += " and M.IM_Transport  = ' ' ";
                    }
                    else
                    {
                        Qe = Qe + " and M.IM_Transport = @TransportName";
                        QeParams.Add(new MySqlParameter("@TransportName", ObjInvoiceFilter.TransportName));
                    }
                }

                // City filters on the customer's address row (AD). The same "null" convention
                // selects a single-space city.
                if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City != "")
                {
                    if (ObjInvoiceFilter.City.ToString() == "null")
                    {
                        Qe += " and AD.AD_City  = ' ' ";
                    }
                    else
                    {
                        Qe = Qe + " and AD.AD_City  = @City";
                        QeParams.Add(new MySqlParameter("@City", ObjInvoiceFilter.City));
                    }
                }

                // SuppCity filters on the supplier's address row (AD1) and follows the same rules
                // as City.
                if (ObjInvoiceFilter.SuppCity != null && ObjInvoiceFilter.SuppCity != "")
                {
                    if (ObjInvoiceFilter.SuppCity.ToString() == "null")
                    {
                        Qe += " and AD1.AD_City  = ' ' ";
                    }
                    else
                    {
                        Qe = Qe + " and AD1.AD_City  = @SuppCity";
                        QeParams.Add(new MySqlParameter("@SuppCity", ObjInvoiceFilter.SuppCity));
                    }
                }

                // -1 disables each amount bound. Both bounds are inclusive, and the values are
                // written into the SQL as text.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    Qe += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                }

                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    Qe += " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                }
                if (ObjInvoiceFilter.CustRefNo != null && ObjInvoiceFilter.CustRefNo.ToString() != "")
                {
                    Qe = Qe + " and M.IM_CustRefNo=@CustRefNo";
                    QeParams.Add(new MySqlParameter("@CustRefNo", ObjInvoiceFilter.CustRefNo.ToString()));
                }

                // Only "Due Bills" adds a condition: the due date is IM_Date plus IM_PymtDays
                // days, and it must fall on or before DueDate. For example, with IM_PymtDays 30 an
                // invoice is kept once DueDate is at least 30 days after its date. Any other
                // BillType adds nothing.
                if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType != "")
                {
                    if (ObjInvoiceFilter.BillType == "Due Bills")
                    {
                        Qe = Qe + " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "' ";
                    }
                }
                // UserId and EditId use > 0 rather than != 0, so negative values are ignored as
                // well.
                if (ObjInvoiceFilter.UserId > 0)
                {
                    Qe += " and M.IM_UserId=" + ObjInvoiceFilter.UserId;
                }
                if (ObjInvoiceFilter.EditId > 0)
                {
                    Qe += " and M.IM_Id=" + ObjInvoiceFilter.EditId;
                }
                // Closes derived table A. The left joins that follow keep invoices that have no
                // receipts or no returns, and give NULL columns for them.
                Qe += "  ) A left join";

                // B sums every 'IS' reference per invoice except sales returns. The explicit "is
                // null" is needed because NOT IN alone gives unknown for a NULL flag, which would
                // drop those rows. R_Clear, R_Date and R_No are not aggregated, so each takes its
                // value from one row of the group.
                Qe += " (Select sum(R_Amt) RcvdAmount,R_Clear,R_Date,R_REfId,R_No  from reference where  R_RefType = 'IS' and (R_Flag not in ('SR') or R_Flag is null) group by R_RefId) B On B.R_RefId = A.IM_Id ";

                // C sums only the 'SR' references per invoice. It joins invoice_master on R_Id so
                // that InvNo and SrId identify the return invoice itself, which the piece lookup
                // below uses.
                Qe += " left join (Select sum(R_Amt) SRAmt,R_Clear,R_Date,R_REfId,R_No SrNo,IM_InvNo InvNo,R_Id SrId  ";
                Qe += "  from reference  R ,invoice_master IM where  R_RefType = 'IS'  and R_Flag = 'SR'  and IM.IM_Id = R.R_Id  group by R_RefId)  C on A.IM_Id = C.R_RefId ";

                // With OrderByFlag "InvNo", both branches sort by invoice date and then CustRefNo,
                // whatever DateType is. Any other flag, and a null flag, sorts by entry date when
                // DateType is "EntryDate" and by invoice date otherwise, then by InvNo.
                if (ObjInvoiceFilter.OrderByFlag != null)
                {
                    if (ObjInvoiceFilter.OrderByFlag == "InvNo")
                    {
                        if (DateType.ToString() == "EntryDate")
                        {
                            Qe += " Order By A.IM_Date, A.IM_CustRefNo ";
                        }
                        else
                        {
                            Qe += " Order By A.IM_Date, A.IM_CustRefNo";
                        }
                    }
                    else
                    {
                        if (DateType.ToString() == "EntryDate")
                        {
                            Qe += " Order By A.IM_EntryDate, A.IM_InvNo ";
                        }
                        else
                        {
                            Qe += " Order By A.IM_Date, A.IM_InvNo ";
                        }
                    }
                }
                else
                {
                    if (DateType.ToString() == "EntryDate")
                    {
                        Qe += " Order By A.IM_EntryDate, A.IM_InvNo ";
                    }
                    else
                    {
                        Qe += " Order By A.IM_Date, A.IM_InvNo ";
                    }
                }
                // Only the string filters added to QeParams are bound as parameters. Numbers and
                // dates are already part of Qe.
                MySqlCommand cmd = new MySqlCommand(Qe, cn); cmd.Parameters.AddRange(QeParams.ToArray()); MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    // Values are read through ToString. A NULL column gives "", and Convert or
                    // int.Parse then throws FormatException, which makes the whole call return
                    // null. Columns read without a guard must therefore be non-null in every row.
                    ABM6_Invoice.Defination.Invoice Obj = new ABM6_Invoice.Defination.Invoice();
                    Obj.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    Obj.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    Obj.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    Obj.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    Obj.Type__IM_Type = dr["IM_Type"].ToString();
                    Obj.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    Obj.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    Obj.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    Obj.Year__IM_Year = dr["IM_Year"].ToString();
                    // Nullable dates are checked for "" first. When the column is NULL, the
                    // property keeps its default value.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        Obj.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    Obj.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {
                        Obj.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    Obj.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    Obj.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        Obj.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    Obj.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        Obj.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    Obj.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    Obj.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    Obj.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    Obj.NoOFBale__IM_NoOfBale = int.Parse(dr["IM_NoOfBale"].ToString());
                    Obj.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    Obj.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    Obj.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());
                    Obj.Customer2Id__IM_Cust2Id = int.Parse(dr["IM_Cust2Id"].ToString());
                    Obj.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    if (dr["IM_DeliverDate"] != null && dr["IM_DeliverDate"].ToString() != "")
                    {
                        Obj.DeliverDate__IM_DeliverDate = Convert.ToDateTime(dr["IM_DeliverDate"].ToString());
                    }
                    Obj.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    Obj.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    Obj.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    Obj.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    Obj.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    Obj.PartyNameCustomer = dr["PartyNameCustomer"].ToString();
                    Obj.CustName = dr["CustomerName"].ToString();
                    Obj.PartyNameSupplier = dr["PartyNameSupplier"].ToString();
                    Obj.SuppName = dr["SupplierName"].ToString();
                    Obj.AgentName = dr["AgentName"].ToString();
                    Obj.Customer2Name = dr["Cust2Name"].ToString();
                    // City is the customer's city from AD. The supplier's city comes from AD1
                    // below and is set only when non-empty.
                    Obj.City = dr["City"].ToString();

                    if (dr["SuppCity"] != null && dr["SuppCity"].ToString() != "")
                    {
                        Obj.SuppCity = dr["SuppCity"].ToString();
                    }
                    Obj.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    Obj.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    Obj.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    Obj.From__IM_From = dr["IM_From"].ToString();
                    Obj.To__IM_To = dr["IM_To"].ToString();
                    Obj.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    Obj.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    Obj.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    Obj.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    Obj.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    Obj.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    Obj.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    Obj.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    Obj.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    Obj.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    Obj.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    Obj.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    Obj.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    // TotalQty is the sum of pieces from tb, not a column of invoice_master.
                    Obj.TotalQuntityBill = Convert.ToDouble(dr["TotalQty"].ToString());
                    Obj.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    // RcvdAmount is NULL when B has no row for this invoice. In that case
                    // ReceivedAmount is set to 0, and PendingAmount and VoucherNo are left unset.
                    if (dr["RcvdAmount"] != null && dr["RcvdAmount"].ToString() != "")
                    {
                        Obj.ReceivedAmount = Convert.ToDouble(dr["RcvdAmount"].ToString());
                        if (dr["R_Date"] != null && dr["R_Date"].ToString() != "")
                        {
                            Obj.RcvdDate__IM_RcvdDate = Convert.ToDateTime(dr["R_Date"].ToString());
                        }
                        if (dr["R_Clear"] != null && dr["R_Clear"].ToString() != "")
                        {
                            Obj.ReceivedClear = dr["R_Clear"].ToString();
                        }

                        // PendingAmount is computed only when something was received. For example,
                        // a bill of 1000 with 400 received gives 600. With nothing received it
                        // keeps its default.
                        if (Obj.ReceivedAmount != 0)
                        {
                            Obj.PendingAmount = Obj.BillAmt__IM_BillAmt - Obj.ReceivedAmount;
                        }

                        if (dr["R_No"] != null && dr["R_No"].ToString() != "")
                        {
                            Obj.VoucherNo = dr["R_No"].ToString();
                        }
                        else
                        {
                            Obj.VoucherNo = "";
                        }
                    }
                    else
                    {
                        Obj.ReceivedAmount = 0;
                    }

                    // A return appends the return invoice number to VoucherNo. For example, R_No
                    // "R5" and InvNo "17" give "R5,17". If no receipt set VoucherNo, C# treats the
                    // null as empty and the result is ",17". An empty InvNo clears VoucherNo,
                    // including any receipt number.
                    if (dr["SRAmt"] != null && dr["SRAmt"].ToString() != "")
                    {
                        Obj.SRAmt = Convert.ToDouble(dr["SRAmt"].ToString());
                        if (dr["InvNo"] != null && dr["InvNo"].ToString() != "")
                        {
                            Obj.VoucherNo = Obj.VoucherNo + "," + dr["InvNo"].ToString();
                        }
                        else
                        {
                            Obj.VoucherNo = "";
                        }
                        // The piece lookup runs only when the returned amount is positive and a
                        // return invoice id is present.
                        if (Obj.SRAmt > 0)
                        {
                            if (dr["SrId"] != null && dr["SrId"].ToString() != "")
                            {
                                string PCs = dr["SrId"].ToString();
                                // Returned pieces are read through a separate connection, because
                                // dr is still open on the first one. The connection is reassigned
                                // on every returned invoice; its reader is closed once the pieces
                                // have been read.
                                cn = objCmp.ConnectForReader(2);
                                // SUM returns a single row. When the return invoice has no
                                // transaction rows, SrQty is NULL and SortedQty keeps its previous
                                // value.
                                MySqlCommand cmdSr = new MySqlCommand("select Sum(IT_Pcs) SrQty from invoice_transaction IT where IT_Id = @SrId", cn); cmdSr.Parameters.AddWithValue("@SrId", PCs); MySqlDataReader drSR = cmdSr.ExecuteReader();
                                while (drSR.Read())
                                {

                                    if (drSR["SrQty"] != null && drSR["SrQty"].ToString() != "")
                                    {
                                        Obj.SortedQty = Convert.ToDouble(drSR["SrQty"].ToString());
                                    }
                                }
                                drSR.Close();
                            }
                        }
                    }
                    // These columns are also read without NULL checks, so every row must supply
                    // them.
                    Obj.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    Obj.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    Obj.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    Obj.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    if (dr["IM_ChallanIds"] != null && dr["IM_ChallanIds"].ToString() != "")
                    {
                        Obj.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    }
                    Obj.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    Obj.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                    // Replaces the IM_NoOfBale value read earlier with the Bales total from tb.
                    // int.Parse throws if that sum is NULL or not a whole-number string.
                    Obj.NoOFBale__IM_NoOfBale = int.Parse(dr["Bales"].ToString());
                    Obj.CommPer__IM_CommPer = Convert.ToDouble(dr["IM_CommPer"].ToString());
                    Obj.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(dr["IM_AgentCommPer"].ToString());

                    List.Add(Obj);
                }
                // The main reader is closed only after every row has been mapped. An empty result
                // gives an empty list, not null.
                dr.Close();

                return (List);

            }
            catch (Exception ex)
            {

                // The message records the class name, the method name, and the exception's message
                // and source. Any failure discards the rows mapped so far, so callers must tell a
                // null result apart from an empty list.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
    }
}
