/*
 * Runs one MySQL query that lists purchase invoices matching an InvoiceFilter, then turns each
 * result row into a BL.Purchase appended to the caller's list. The query has two layers. An inner
 * derived table joins purchase_master to its supplier, agent, city and sales-account rows and to
 * per-invoice metre and piece totals, and every filter condition is appended to its WHERE clause.
 * The outer layer left-joins payment totals, PR reference totals and PR metres onto those rows.
 * While mapping, the method derives pending amount and a cleared flag, and makes one Read_RcvdMTrs
 * call per invoice. Errors are shown and logged instead of thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using BL = ABM6_Invoice.Defination;
using Weldano;
using ABM6_Account;
using ABM6_Invoice.Defination;
using ABM6_Voucher.Defination;
using ABM6_Voucher.DataLayer;
using ABM6_Item.DataLayer;
using LorraTor;
using ABM6_Challan.Defination;
using ABM6_Voucher;
using ABM6_Reference.DataLayer;
using ABM6_Account.DataLayer;
using ABM6_Challan.DataLayer;
using ClassLibrary1;


namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        /// <summary>
        /// Adds to LstInvoice without clearing it, so existing entries stay ahead of the new ones,
        /// and the new ones come in IM_Date order from the query's ORDER BY. The shared fields cn,
        /// objCmp, LogMessage and oGlobal must already be usable when this is called.
        /// </summary>
        public void ReadAll_PurchaseList_VALRALIN(ref List<BL.Purchase> LstInvoice, InvoiceFilter ObjInvoiceFilter, Int64 Id)
        {
            try
            {
                // The connection is stored in the shared field cn, and the command built further
                // down runs on it, so this call must come before the command is created.
                cn = objCmp.ConnectForReader();

                string strSql = "";
                string mydate1, mydate2;
                List<MySqlParameter> lstParams = new List<MySqlParameter>();
                // Both dates become yyyy-MM-dd text because the date conditions splice them into
                // the SQL as quoted literals rather than parameters. With date() applied to
                // IM_Date, both ends of the range are inclusive whatever the time part is.
                mydate1 = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                mydate2 = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // The filtered invoice rows are wrapped as derived table A so the later left joins
                // attach only to rows that passed every filter.
                strSql = " select * from ";
                strSql += " (select M.*,Tb.*, A.Am_AccName CustName ,B.AM_AccName AgentName, C.AD_City City,D.AM_AccName SalesAcc  ";
                strSql += "  from purchase_master M, account_master A, account_master B,account_detail C,account_master D , ";
                // Tb totals metres and pieces per invoice id. Because it is inner-joined on
                // M.IM_Id, an invoice with no purchase_transaction rows does not appear in the
                // result at all.
                strSql += " (select sum(IT_Mtrs) Mtrs,sum(IT_Pcs) TotalPcs ,It_Id from purchase_transaction group by IT_Id ) Tb ";
                // These are implicit inner joins, so an invoice appears only if its customer,
                // agent and sales account all exist in account_master and the customer has an
                // account_detail row. A customer with two detail rows makes the invoice appear
                // twice.
                strSql += " where  M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId  and M.IM_CustId = C.AD_AccId  and M.IM_Id = Tb.It_Id   and M.IM_SalesAccId = D.AM_AccID  ";


                // Any non-empty PurSuffixFlag keeps only rows whose suffix is 'PR', and otherwise
                // those rows are excluded. Under SQL comparison rules, a row with a NULL IM_Suffix
                // fails both conditions and is never listed.
                if (ObjInvoiceFilter.PurSuffixFlag != null && ObjInvoiceFilter.PurSuffixFlag.ToString() != "")
                {
                    strSql += " and M.IM_Suffix = 'PR'";
                }
                else
                {
                    strSql += " and M.IM_Suffix != 'PR'";
                }


                // FilterAccType chooses which column CustId is matched against: "Supplier" uses
                // IM_CustId and "Supp Agent" uses IM_AgentId. Any other text, or a CustId of 0,
                // adds no condition. The id goes into the SQL as a bare number.
                if (ObjInvoiceFilter.FilterAccType != null)
                {
                    if (ObjInvoiceFilter.FilterAccType.ToString() == "Supplier")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                        {
                            strSql = strSql + " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                        }
                    }
                    else if (ObjInvoiceFilter.FilterAccType.ToString() == "Supp Agent")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                        {
                            strSql = strSql + " and M.IM_AgentId=" + ObjInvoiceFilter.CustId;
                        }
                    }
                }


                // For Search By Invoice No Range                      
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    // InvoiceNo only switches this range on, and the bounds come from strStartNum
                    // and strEndNum, with a null bound sent as an empty string. BETWEEN includes
                    // both bounds, so start 10 and end 20 keep 10 and 20 as well as everything
                    // between.
                    strSql = strSql + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    lstParams.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum ?? ""));
                    lstParams.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum ?? ""));
                }

                if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo.ToString() != "")
                {
                    // The LRNo value is matched as a prefix of IM_CustRefNo: "AB" keeps "AB" and
                    // "AB12" but not "XAB". Any % or _ inside the value also acts as a LIKE
                    // wildcard.
                    strSql = strSql + " and M.IM_CustRefNo like concat(@LRNo, '%')";
                    lstParams.Add(new MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo.ToString()));
                }

                if (ObjInvoiceFilter.TransportName != null && ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    // Transport and DeliveryAt both need an exact, whole-value match with the
                    // stored text.
                    strSql = strSql + " and M.IM_Transport = @Transport";
                    lstParams.Add(new MySqlParameter("@Transport", ObjInvoiceFilter.TransportName.ToString()));
                }

                if (ObjInvoiceFilter.DeliveryAt.ToString() != "")
                {
                    strSql = strSql + " and M.IM_DeliveryAt = @DeliveryAt";
                    lstParams.Add(new MySqlParameter("@DeliveryAt", ObjInvoiceFilter.DeliveryAt.ToString()));
                }

                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType.ToString() != "")
                {
                    // InvType is compared with the invoice prefix column, not a separate type
                    // column.
                    strSql = strSql + " and M.IM_Prefix = @InvType";
                    lstParams.Add(new MySqlParameter("@InvType", ObjInvoiceFilter.InvType.ToString()));
                }

                // A value of -1 means no bound on that side, and each bound is inclusive.
                // AmountFrom 1000 with AmountTo -1 keeps every bill of 1000 or more, and any other
                // value is spliced in as a number.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    strSql = strSql + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                }

                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    strSql = strSql + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                }

                if (ObjInvoiceFilter.CashCredit != null && ObjInvoiceFilter.CashCredit != "")
                {
                    strSql = strSql + " and M.IM_CashCredit = @CashCredit";
                    lstParams.Add(new MySqlParameter("@CashCredit", ObjInvoiceFilter.CashCredit));
                }

                if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City.ToString() != "")
                {
                    // The literal text "null" asks for customers whose stored city is a single
                    // space. Every other non-empty value needs an exact city match.
                    if (ObjInvoiceFilter.City == "null")
                    {
                        strSql += " and C.AD_City   = ' ' ";
                    }
                    else
                    {
                        strSql = strSql + " and C.AD_City = @City";
                        lstParams.Add(new MySqlParameter("@City", ObjInvoiceFilter.City));
                    }
                }

                // Only positive ids filter, so 0 or a negative SalesId or UserId leaves that
                // column unrestricted.
                if (ObjInvoiceFilter.SalesId > 0)
                {
                    strSql = strSql + "  and M.IM_SalesAccId =" + ObjInvoiceFilter.SalesId;
                }

                if (ObjInvoiceFilter.UserId > 0)
                {
                    strSql = strSql + " and M.IM_UserId =" + ObjInvoiceFilter.UserId;
                }

                if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType != "")
                {
                    // Of the BillType values, only "Due Bills" adds anything. The due date is
                    // IM_Date plus IM_PymtDays days, so a bill with 30 payment days is kept once
                    // DueDate is at least 30 days after its invoice date.
                    if (ObjInvoiceFilter.BillType == "Due Bills")
                    {
                        strSql += " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "' ";
                    }
                }


                if (ObjInvoiceFilter.LastYearFlag != null)
                {
                    // With "T" the condition is one bracketed OR group: inside the date range OR
                    // inside a month range. The month range ignores the year, so rows from earlier
                    // years whose month falls in range also match. The bracket opened here is
                    // closed by whichever month branch runs.
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {
                        strSql = strSql + " And (date(M.IM_Date) BETWEEN('" + mydate1 + "') and ('" + mydate2 + "')";
                        if (ObjInvoiceFilter.AmiMonthId == 0)
                        {
                            // A month id of 0 makes the month range span 1 to 12, which every row
                            // meets. The date range then filters nothing, and only the other
                            // conditions limit the rows.
                            strSql = strSql + "  or month(M.IM_Date)  between ('1') and ('12')  ) ";
                        }
                        else
                        {
                            // The month range compares month numbers only. A period from November
                            // to February matches months 11 to 12 and 1 to 2.
                            if (ObjInvoiceFilter.FromDate.Month <= ObjInvoiceFilter.ToDate.Month)
                            {
                                // Months 4 to 6, for example, keep every April-to-June invoice of
                                // any year, in addition to those inside the exact dates.
                                strSql = strSql + "  or month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')  ) ";
                            }
                            else
                            {
                                strSql = strSql + "  or month(M.IM_Date) >= ('" + ObjInvoiceFilter.FromDate.Month + "') or month(M.IM_Date) <= ('" + ObjInvoiceFilter.ToDate.Month + "')  ) ";
                            }
                        }
                    }
                    else
                    {
                        // When both filter dates fall inside the company's current period, rows
                        // are also limited to IM_Year equal to objCmp.CurrentYear. A range
                        // reaching outside that period drops the year test and relies on the dates
                        // alone.
                        if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                        {
                            strSql = strSql + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                        }
                        strSql = strSql + "  and  date(M.IM_Date) BETWEEN  ('" + mydate1 + "') and ('" + mydate2 + "')";
                    }

                }
                else
                {
                    // With no LastYearFlag the same rule applies as in the non-"T" branch: the
                    // optional current-year test plus the inclusive date range.
                    if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                    {
                        strSql = strSql + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    strSql = strSql + "  and  date(M.IM_Date) BETWEEN  ('" + mydate1 + "') and ('" + mydate2 + "')";
                }



                // Alias b totals, per invoice, the 'P' references not flagged PR. The OR IS NULL
                // is needed because NOT IN drops NULL flags. The max() values give the latest
                // clear flag, date and voucher number. An invoice with no such references keeps
                // NULLs in these columns, which the mapping below turns into defaults.
                strSql += ") A left join (Select sum(R_Amt) RcvdAmount,max(R_Clear) R_Clear,max(R_Date) R_Date,R_REfId,max(R_No) VchNo from reference where  R_RefType = 'P' and (R_Flag not in ('PR') or R_Flag is null) group by R_RefId) b on A.IM_Id = b.R_REfId ";
                // Alias C gathers only the PR-flagged 'P' references, the part the other join
                // leaves out, into SRAmt. It lives in the outer query, so it does not clash with
                // the C alias used for account_detail inside A.
                strSql += " left join (Select sum(R_Amt) SRAmt,R_RefId from reference where  R_RefType = 'P' and R_Flag= 'PR' group by R_RefId) C on A.IM_Id = C.R_REfId";
                // PS totals the metres of transaction rows marked PR, grouped by the challan id
                // column, and matches that id to the invoice id.
                strSql += "  LEFT JOIN (select sum(IT_Mtrs)PRMtrs ,IT_ChallanId from purchase_transaction where IT_Remark3 = 'PR' group by IT_ChallanId)PS ";
                strSql += " ON PS.IT_ChallanId = A.IM_ID Order by A.IM_Date ";
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                // Only the parameters for conditions that were actually appended are in the list,
                // so each @ placeholder in the SQL has exactly one value.
                cmd.Parameters.AddRange(lstParams.ToArray());
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    BL.Purchase objPurchase = new BL.Purchase();


                    // Most columns are read as text and then converted. A NULL column becomes an
                    // empty string, and Convert or Parse then throws, which ends the whole loop in
                    // the catch below.
                    objPurchase.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    objPurchase.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    objPurchase.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    objPurchase.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    objPurchase.Type__IM_Type = dr["IM_Type"].ToString();

                    objPurchase.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    objPurchase.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    objPurchase.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    objPurchase.Year__IM_Year = dr["IM_Year"].ToString();

                    string dd1 = dr["IM_Date"].ToString();
                    // The date columns are guarded, so a NULL or empty date leaves the property at
                    // whatever value a new Purchase gives it.
                    if ((dr["IM_Date"] != null) && (dr["IM_Date"].ToString() != ""))
                    {
                        objPurchase.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    objPurchase.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();

                    if ((dr["IM_EntryDate"] != null) && (dr["IM_EntryDate"].ToString() != ""))
                    {
                        objPurchase.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    objPurchase.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    objPurchase.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if ((dr["IM_ChallanDate"] != null) && (dr["IM_ChallanDate"].ToString() != ""))
                    {
                        objPurchase.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    objPurchase.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if ((dr["IM_LRDate"] != null) && (dr["IM_LRDate"].ToString() != ""))
                    {
                        objPurchase.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    objPurchase.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    objPurchase.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    objPurchase.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    // IM_NoOfBale must hold an integer, and a decimal or empty value throws here.
                    objPurchase.NoOFBale__IM_NoOfBale = int.Parse(dr["IM_NoOfBale"].ToString());
                    objPurchase.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();

                    objPurchase.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());

                    objPurchase.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    objPurchase.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());
                    // CustName, City, SalesAcc and AgentName are the aliases from the account
                    // joins, not purchase_master columns.
                    objPurchase.CustName = dr["CustName"].ToString();
                    objPurchase.City = dr["City"].ToString();
                    objPurchase.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());



                    objPurchase.SalesAccName = dr["SalesAcc"].ToString();
                    objPurchase.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    objPurchase.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    objPurchase.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    objPurchase.AgentName = dr["AgentName"].ToString();
                    objPurchase.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());

                    objPurchase.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    objPurchase.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    objPurchase.From__IM_From = dr["IM_From"].ToString();
                    objPurchase.To__IM_To = dr["IM_To"].ToString();
                    objPurchase.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    objPurchase.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    objPurchase.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    objPurchase.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    objPurchase.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    objPurchase.Rno__IM_RNo = dr["IM_Rno"].ToString();

                    objPurchase.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    objPurchase.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    objPurchase.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    objPurchase.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    objPurchase.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    objPurchase.Note3__IM_Note3 = dr["IM_Note3"].ToString();

                    objPurchase.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    objPurchase.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    objPurchase.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    objPurchase.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    objPurchase.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    objPurchase.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    objPurchase.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    objPurchase.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    objPurchase.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    objPurchase.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    objPurchase.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    objPurchase.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    objPurchase.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    objPurchase.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    objPurchase.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    objPurchase.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    objPurchase.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());

                    objPurchase.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    objPurchase.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    objPurchase.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    objPurchase.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    objPurchase.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    objPurchase.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    objPurchase.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    objPurchase.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    objPurchase.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    objPurchase.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    objPurchase.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    objPurchase.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    objPurchase.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    objPurchase.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    objPurchase.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    objPurchase.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());

                    objPurchase.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    objPurchase.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    objPurchase.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    objPurchase.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    objPurchase.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    objPurchase.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    objPurchase.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    objPurchase.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    objPurchase.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    objPurchase.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    objPurchase.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    objPurchase.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    objPurchase.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    objPurchase.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    objPurchase.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    objPurchase.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());

                    objPurchase.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    objPurchase.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    objPurchase.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    objPurchase.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    objPurchase.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    objPurchase.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    objPurchase.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    objPurchase.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    objPurchase.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    objPurchase.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    objPurchase.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    objPurchase.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    objPurchase.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    objPurchase.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    objPurchase.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    objPurchase.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());

                    objPurchase.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    objPurchase.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    objPurchase.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    objPurchase.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    objPurchase.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    objPurchase.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    objPurchase.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    objPurchase.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    objPurchase.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    objPurchase.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    objPurchase.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    objPurchase.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    objPurchase.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    objPurchase.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    objPurchase.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    objPurchase.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());

                    objPurchase.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    objPurchase.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());

                    // When left join b found no references, VchNo and RcvdAmount are NULL, so the
                    // voucher number becomes "" and the received amount 0.
                    if ((dr["VchNO"] != null) && (dr["VchNO"].ToString() != ""))
                    {
                        objPurchase.VoucherNo = dr["VchNO"].ToString();
                    }
                    else
                    {
                        objPurchase.VoucherNo = "";
                    }

                    if ((dr["RcvdAmount"] != null) && (dr["RcvdAmount"].ToString() != ""))
                    {
                        objPurchase.ReceivedAmount = Convert.ToDouble(dr["RcvdAmount"].ToString());
                    }
                    else
                    {
                        objPurchase.ReceivedAmount = 0;
                    }

                    // SRAmt and SRPcs are set only when their joins found rows, and otherwise keep
                    // the new object's own values.
                    if ((dr["SRAmt"] != null) && (dr["SRAmt"].ToString() != ""))
                    {
                        objPurchase.SRAmt = Convert.ToDouble(dr["SRAmt"].ToString());
                    }

                    if ((dr["PRMtrs"] != null) && (dr["PRMtrs"].ToString() != ""))
                    {
                        // SRPcs takes the PR metres total from PS, not a piece count.
                        objPurchase.SRPcs = Convert.ToDouble(dr["PRMtrs"].ToString());
                    }

                    if ((dr["R_Date"] != null) && (dr["R_Date"].ToString() != ""))
                    {
                        objPurchase.ReceivedDate = Convert.ToDateTime(dr["R_Date"].ToString());
                    }

                    // The nine charge amounts and the net amount are read only when something has
                    // been received. A negative received total skips them, but it still gets a
                    // pending amount below.
                    if (objPurchase.ReceivedAmount > 0)
                    {
                        objPurchase.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dr["IM_Chrg1Amt"].ToString());
                        objPurchase.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dr["IM_Chrg2Amt"].ToString());
                        objPurchase.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(dr["IM_Chrg3Amt"].ToString());
                        objPurchase.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(dr["IM_Chrg4Amt"].ToString());
                        objPurchase.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(dr["IM_Chrg5Amt"].ToString());
                        objPurchase.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(dr["IM_Chrg6Amt"].ToString());
                        objPurchase.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(dr["IM_Chrg7Amt"].ToString());
                        objPurchase.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(dr["IM_Chrg8Amt"].ToString());
                        objPurchase.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(dr["IM_Chrg9Amt"].ToString());
                        objPurchase.NetAmt__IM_NetAmt = Convert.ToDouble(dr["IM_NetAmt"].ToString());
                    }

                    if (objPurchase.ReceivedAmount != 0)
                    {
                        // The pending amount is the bill minus the received total, so a 5000 bill
                        // with 2000 received gives 3000. With nothing received, PendingAmount is
                        // not set at all.
                        objPurchase.PendingAmount = objPurchase.BillAmt__IM_BillAmt - (objPurchase.ReceivedAmount);
                    }

                    // The comparison is exact floating-point equality, so 5000 against 5000 sets
                    // "T". A bill of 0 with no references also counts as cleared, because the
                    // received amount defaults to 0.
                    if (objPurchase.BillAmt__IM_BillAmt == (objPurchase.ReceivedAmount))
                    {
                        objPurchase.ReceivedClear = "T";
                    }

                    // Mtrs and TotalPcs come from the Tb totals: metres become TotalQty and pieces
                    // become InvQty.
                    objPurchase.TotalQty = Convert.ToDouble((dr["Mtrs"].ToString()));
                    objPurchase.InvQty = Convert.ToDouble((dr["TotalPcs"].ToString()));
                    // This runs once per result row while the reader is still open, so a long list
                    // means as many extra Read_RcvdMTrs calls.
                    objPurchase.RcvdQty = Read_RcvdMTrs(objPurchase.Id__IM_Id, objPurchase.Prefix__IM_Prefix);
                    objPurchase.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    objPurchase.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());

                    objPurchase.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    objPurchase.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();

                    objPurchase.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();

                    objPurchase.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    objPurchase.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();


                    // A row is added only after every field has converted, so a row that fails
                    // midway never reaches the list.
                    LstInvoice.Add(objPurchase);
                }
                // This is reached only when the loop ends normally, since an exception jumps
                // straight to the catch block.
                dr.Close();
            }
            catch (Exception e1)
            {
                // The message names the class and method, is shown in a dialog and is written to
                // the exception log. Nothing is rethrown, so the caller keeps any rows added
                // before the failure and gets no other sign that it happened.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + e1.Message + " Source : " + e1.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

    }
}
