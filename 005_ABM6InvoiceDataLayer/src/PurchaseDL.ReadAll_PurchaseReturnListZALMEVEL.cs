/*
 * Reads purchase rows for a date range and a set of optional filters, and appends one Purchase
 * object per row to the caller's list. One SQL statement is built in steps. A derived table joins
 * each purchase to its customer, agent, city, sales account and summed transaction metres, and the
 * filters narrow that table. Two left-joined sums over the reference table then add paid and
 * return amounts. The statement runs on the class's shared connection field, every column is
 * mapped into the object, payment state is derived from the sums, and Read_RcvdMTrs is called for
 * each row while the reader is open. An exception stops the read and is shown and logged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Weldano;
using ABM6_Invoice.Defination;
using LorraTor;

using ABM6_Challan.DataLayer;

using ABM6_Invoice.DataLayer;

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        /// <summary>
        /// Results are appended to LstInvoice without clearing it, so the list must be non-null and
        /// any rows already in it stay ahead of the new ones. ObjInvoiceFilter supplies the
        /// conditions, and its FromDate and ToDate are read on every call.
        /// </summary>
        public void ReadAll_PurchaseReturnListZALMEVEL(ref List<Purchase> LstInvoice, InvoiceFilter ObjInvoiceFilter, long Id)
        {
            try
            {
                // The connection is stored in the class field cn, and the command below runs on
                // it; this method does not close it.
                cn = objCmp.ConnectForReader(0);

                string strSql = "";
                List<MySqlParameter> SqlParams = new List<MySqlParameter>();
                int z = 0;
                z = strSql.Length;
                z = z - 1;



                string stEntryDate;
                stEntryDate = ObjInvoiceFilter.FromDate.Day.ToString();
                string stEntryMonth;
                stEntryMonth = ObjInvoiceFilter.FromDate.Month.ToString();
                string stEntryYear;
                stEntryYear = ObjInvoiceFilter.FromDate.Year.ToString();

                string stEntryDate1;
                stEntryDate1 = ObjInvoiceFilter.ToDate.Day.ToString();
                string stEntryMonth1;
                stEntryMonth1 = ObjInvoiceFilter.ToDate.Month.ToString();
                string stEntryYear2;
                stEntryYear2 = ObjInvoiceFilter.ToDate.Year.ToString();


                object startDate;
                object endDate;

                // Both dates are formatted as yyyy-MM-dd and quoted into the SQL text, and the
                // range conditions compare them with date(M.IM_Date). The time of day on FromDate
                // and ToDate therefore plays no part, and both ends are inclusive. For example, a
                // FromDate set to 18:00 still keeps rows from earlier that same day.
                startDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                endDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");


                // The filtered purchase rows are wrapped in a derived table named A so the
                // reference sums can be left-joined onto it afterwards. Every filter below is
                // appended inside that derived table, before the closing parenthesis added at the
                // join step.
                strSql = " select * from ";

                strSql = strSql + " (select M.*,Tb.*, A.Am_AccName CustName ,B.AM_AccName AgentName, C.AD_City City,D.AM_AccName SalesAcc  ";


                // Comma joins with conditions in the WHERE clause act as inner joins. A purchase
                // is returned only when its customer, agent and sales account each exist in
                // account_master and its customer has a row in account_detail. account_master
                // appears three times, as A for the customer name, B for the agent name and D for
                // the sales account name. A customer with two account_detail rows would make the
                // purchase appear twice.
                strSql = strSql + "  from purchase_master M, account_master A, account_master B,account_detail C,account_master D , ";
                // Tb totals IT_Mtrs for each IT_Id, so each purchase joins to one row holding its
                // total metres. A purchase with no transaction rows has no Tb row and is dropped
                // by the inner join. This total later becomes TotalQty.
                strSql = strSql + " (select sum(IT_Mtrs) Mtrs ,It_Id from purchase_transaction group by IT_Id ) Tb ";
                strSql = strSql + " where  M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId  and M.IM_CustId = C.AD_AccId  and M.IM_Id = Tb.It_Id   and M.IM_SalesAccId = D.AM_AccID ";





                // The CustId filter applies to the customer column or the agent column, depending
                // on FilterAccType, and only when CustId is non-zero. Any other FilterAccType text
                // adds no account condition. For example, FilterAccType "Supp Agent" with CustId
                // 15 appends M.IM_AgentId=15.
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
                // When InvoiceNo is non-empty, the range comes from strStartNum and strEndNum, not
                // from InvoiceNo itself. A null bound is bound as an empty string, and BETWEEN
                // includes both ends.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {

                    strSql = strSql + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    SqlParams.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum ?? ""));
                    SqlParams.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum ?? ""));


                }
                // LRNo is matched as a prefix against IM_CustRefNo, not IM_LRNo. The "%" appended
                // to the parameter makes "AB" match "AB12" and "AB" but not "XAB".
                if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo.ToString() != "")
                {
                    strSql = strSql + " and M.IM_CustRefNo like @LRNo";
                    SqlParams.Add(new MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo + "%"));

                }
                if (ObjInvoiceFilter.TransportName != null && ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    strSql = strSql + " and M.IM_Transport = @Transport";
                    SqlParams.Add(new MySqlParameter("@Transport", ObjInvoiceFilter.TransportName.ToString()));
                }
                // The literal text "null" in DeliveryAt selects rows whose IM_DeliveryAt is a
                // single space; it is not a SQL NULL test. Any other non-empty value is matched
                // exactly through a parameter. City below follows the same convention.
                if (ObjInvoiceFilter.DeliveryAt != null && ObjInvoiceFilter.DeliveryAt.ToString() != "")
                {
                    if (ObjInvoiceFilter.DeliveryAt == "null")
                    {
                        strSql = strSql + " and M.IM_DeliveryAt  = ' ' ";
                    }
                    else
                    {
                        strSql = strSql + " and M.IM_DeliveryAt = @DeliveryAt";
                        SqlParams.Add(new MySqlParameter("@DeliveryAt", ObjInvoiceFilter.DeliveryAt.ToString()));
                    }
                }
                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType.ToString() != "")
                {
                    strSql = strSql + " and M.IM_Suffix = @InvType";
                    SqlParams.Add(new MySqlParameter("@InvType", ObjInvoiceFilter.InvType.ToString()));
                }
                // A value of -1 in AmountFrom or AmountTo means that bound is not applied. Any
                // other value, including 0, is written into the SQL text, and both bounds are
                // inclusive. For example, AmountFrom 500 with AmountTo -1 keeps every bill of 500
                // or more.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    strSql = strSql + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    strSql = strSql + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                }
                // Only a null or empty CashCredit skips this condition; any other value is
                // compared exactly.
                if (ObjInvoiceFilter.CashCredit != null && ObjInvoiceFilter.CashCredit != "")
                {
                    strSql = strSql + " and M.IM_CashCredit = @CashCredit";
                    SqlParams.Add(new MySqlParameter("@CashCredit", ObjInvoiceFilter.CashCredit));
                }
                // This tests C.AD_City, the customer's city from account_detail. It has to stay
                // inside the derived table, where alias C means account_detail, because outside it
                // C names the purchase-return sum.
                if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City.ToString() != "")
                {
                    if (ObjInvoiceFilter.City == "null")
                    {
                        strSql += " and C.AD_City   = ' ' ";
                    }
                    else
                    {
                        strSql += " and C.AD_City = @City";
                        SqlParams.Add(new MySqlParameter("@City", ObjInvoiceFilter.City));
                    }
                }

                // SalesId and UserId restrict the rows only when positive, so 0 or a negative
                // value means no restriction. Both are written into the SQL text.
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
                    // Only the BillType "Due Bills" adds a condition. A bill's due day is IM_Date
                    // plus IM_PymtDays days, and the bill is kept when that day falls on or before
                    // DueDate. For example, with IM_PymtDays 30, a bill dated 40 days before
                    // DueDate is kept and one dated 20 days before is not. Other BillType values
                    // add nothing.
                    if (ObjInvoiceFilter.BillType == "Due Bills")
                    {
                        strSql = strSql + " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "' ";
                    }
                }

                // LastYearFlag "T" widens the date condition with a month test. Any other value,
                // and null, use only the inclusive FromDate to ToDate range.
                if (ObjInvoiceFilter.LastYearFlag != null)
                {
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {
                        // With "T", the date range is ORed with a month test, and the pair is
                        // wrapped in one set of parentheses. The parenthesis is opened here and
                        // closed in whichever month clause follows, so the OR does not escape the
                        // other AND conditions.
                        strSql = strSql + " And (date(M.IM_Date) BETWEEN('" + startDate + "') and ('" + endDate + "')";


                        if (ObjInvoiceFilter.AmiMonthId == 0)
                        {
                            // When AmiMonthId is 0, the month test holds for every non-null
                            // IM_Date, so the date range then no longer limits the rows.
                            strSql = strSql + "  or month(M.IM_Date)  between ('1') and ('12')  ) ";
                        }
                        else
                        {
                            // Otherwise rows from any year are kept when their month number lies
                            // between the FromDate and ToDate months. For example, April to June
                            // keeps April to June rows of every year. A November to February range
                            // makes the month test false for all rows, which leaves only the date
                            // range.
                            strSql = strSql + "  or month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')  ) ";
                        }

                    }
                    else
                    {
                        strSql = strSql + "  and  date(M.IM_Date) BETWEEN  ('" + startDate + "') and ('" + endDate + "')";
                    }
                }
                else
                {
                    strSql = strSql + "  and  date(M.IM_Date) BETWEEN  ('" + startDate + "') and ('" + endDate + "')";
                }

                // This closes derived table A and left-joins b, the per-purchase sum of R_Amt over
                // reference rows with R_RefType 'P' whose R_Flag is not 'PR' or is null. The left
                // join keeps purchases with no such rows and gives them null RcvdAmount, VchNo and
                // R_Date. R_Date and the voucher number come from the grouped rows without
                // aggregation. The explicit "or R_Flag is null" is needed because NOT IN never
                // matches a null flag.
                strSql = strSql + ") A left join (Select sum(R_Amt) RcvdAmount,R_Clear,R_Date,R_REfId,R_No VchNo from reference where  R_RefType = 'P' and (R_Flag not in ('PR') or R_Flag is null) group by R_RefId) b on A.IM_Id = b.R_REfId ";
                // C sums only the 'PR' flagged reference rows per purchase into SRAmt. Together
                // with b, this splits each purchase's references into two totals that never share
                // a row.
                strSql = strSql + " left join (Select sum(R_Amt) SRAmt,R_RefId from reference where  R_RefType = 'P' and R_Flag= 'PR' group by R_RefId) C on A.IM_Id = C.R_REfId";
                // Rows come back ordered by purchase date; rows sharing a date have no set order
                // among themselves.
                strSql = strSql + " Order by A.IM_Date ";

                // Only the values gathered in SqlParams are bound as parameters. Account ids,
                // amounts and dates are already part of the SQL text.
                MySqlCommand MyCmd = new MySqlCommand(strSql, cn);
                MyCmd.Parameters.AddRange(SqlParams.ToArray());
                MySqlDataReader DrRcd = MyCmd.ExecuteReader();
                while (DrRcd.Read())
                {
                    Purchase ObjInvoice = new Purchase();

                    // The numeric columns read with Convert or int.Parse must hold a value,
                    // because a null column gives an empty string and the conversion throws. That
                    // ends the whole loop in the catch block, with only the earlier rows added.
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(DrRcd["IM_Id"].ToString());
                    ObjInvoice.MacId__IM_MacId = Convert.ToInt32(DrRcd["IM_MacId"].ToString());
                    ObjInvoice.RecordId__IM_RecId = Convert.ToInt32(DrRcd["IM_RecId"].ToString());
                    ObjInvoice.UserId__IM_UserId = Convert.ToInt32(DrRcd["IM_UserId"].ToString());
                    ObjInvoice.Type__IM_Type = DrRcd["IM_Type"].ToString();
                    ObjInvoice.Prefix__IM_Prefix = DrRcd["IM_Prefix"].ToString();
                    ObjInvoice.Suffix__IM_Suffix = DrRcd["IM_Suffix"].ToString();
                    ObjInvoice.InvNo__IM_InvNo = Convert.ToInt32(DrRcd["IM_InvNo"].ToString());
                    ObjInvoice.Year__IM_Year = DrRcd["IM_Year"].ToString();
                    string dt = DrRcd["IM_Date"].ToString();
                    // The date columns are checked first, so a null leaves the property at its
                    // default instead of failing the conversion.
                    if (DrRcd["IM_Date"] != null && DrRcd["IM_Date"].ToString() != "")
                    {
                        ObjInvoice.Date__IM_Date = Convert.ToDateTime(DrRcd["IM_Date"].ToString());
                    }
                    ObjInvoice.InvoiceNumber__IM_InvoiceNo = DrRcd["IM_InvoiceNo"].ToString();
                    if (DrRcd["IM_EntryDate"] != null && DrRcd["IM_EntryDate"].ToString() != "")
                    {
                        ObjInvoice.EntryDate__IM_EntryDate = Convert.ToDateTime(DrRcd["IM_EntryDate"].ToString());
                    }
                    ObjInvoice.OrderNo__IM_OrderNo = DrRcd["IM_OrderNo"].ToString();
                    ObjInvoice.ChallanNo__IM_ChallanNo = DrRcd["IM_ChallanNo"].ToString();
                    if (DrRcd["IM_ChallanDate"] != null && DrRcd["IM_ChallanDate"].ToString() != "")
                    {
                        ObjInvoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(DrRcd["IM_ChallanDate"].ToString());
                    }
                    ObjInvoice.LRNo__IM_LRNo = DrRcd["IM_LRNo"].ToString();
                    if (DrRcd["IM_LRDate"] != null && DrRcd["IM_LRDate"].ToString() != "")
                    {
                        ObjInvoice.LRDate__IM_LRDate = Convert.ToDateTime(DrRcd["IM_LRDate"].ToString());
                    }
                    ObjInvoice.CustRefNo__IM_CustRefNo = DrRcd["IM_CustRefNo"].ToString();
                    ObjInvoice.OtherRef__IM_OtherRef = DrRcd["IM_OtherRef"].ToString();
                    ObjInvoice.BaleNo__IM_BaleNo = DrRcd["IM_BaleNo"].ToString();
                    ObjInvoice.NoOFBale__IM_NoOfBale = int.Parse(DrRcd["IM_NoOfBale"].ToString());
                    ObjInvoice.CashCredit__IM_CashCredit = DrRcd["IM_CashCredit"].ToString();
                    ObjInvoice.PartyId__IM_CPartyId = Convert.ToInt32(DrRcd["IM_CPartyId"].ToString());
                    ObjInvoice.CustomerAdd__IM_CustAdd = DrRcd["IM_CustAdd"].ToString();
                    ObjInvoice.CustomerId__IM_CustId = int.Parse(DrRcd["IM_CustId"].ToString());
                    ObjInvoice.CustName = DrRcd["CustName"].ToString();
                    ObjInvoice.City = DrRcd["City"].ToString();
                    ObjInvoice.SuppPartyId__IM_SPartyId = Convert.ToInt32(DrRcd["IM_SPartyId"].ToString());
                    ObjInvoice.SalesAccName = DrRcd["SalesAcc"].ToString();
                    ObjInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(DrRcd["IM_SalesAccId"].ToString());
                    ObjInvoice.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(DrRcd["IM_SalesDrAccId"].ToString());
                    ObjInvoice.AgentId__IM_AgentId = Convert.ToInt32(DrRcd["IM_AgentId"].ToString());
                    ObjInvoice.AgentName = DrRcd["AgentName"].ToString();
                    ObjInvoice.SubAgentId__IM_SubAgentId = Convert.ToInt32(DrRcd["IM_SubAgentId"].ToString());
                    ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(DrRcd["IM_HasteId"].ToString());
                    ObjInvoice.TransportName__IM_Transport = DrRcd["IM_Transport"].ToString();
                    ObjInvoice.From__IM_From = DrRcd["IM_From"].ToString();
                    ObjInvoice.To__IM_To = DrRcd["IM_To"].ToString();
                    ObjInvoice.DeliveryAt__IM_DeliveryAt = DrRcd["IM_DeliveryAt"].ToString();
                    ObjInvoice.Freight__IM_Freight = DrRcd["IM_Freight"].ToString();
                    ObjInvoice.Weight__IM_Weight = DrRcd["IM_Weight"].ToString();
                    ObjInvoice.Courier__IM_Courier = DrRcd["IM_Courier"].ToString();
                    ObjInvoice.Insurance__IM_Insurance = DrRcd["IM_Insurance"].ToString();
                    ObjInvoice.Rno__IM_RNo = DrRcd["IM_Rno"].ToString();
                    ObjInvoice.Remarks1__IM_Remarks1 = DrRcd["IM_Remarks1"].ToString();
                    ObjInvoice.Remarks2__IM_Remarks2 = DrRcd["IM_Remarks2"].ToString();
                    ObjInvoice.Remarks3__IM_Remarks3 = DrRcd["IM_Remarks3"].ToString();
                    ObjInvoice.Note1__IM_Note1 = DrRcd["IM_Note1"].ToString();
                    ObjInvoice.Note2__IM_Note2 = DrRcd["IM_Note2"].ToString();
                    ObjInvoice.Note3__IM_Note3 = DrRcd["IM_Note3"].ToString();
                    // Charge and tax descriptions and percentages are kept as text, while each
                    // amount and running total is converted to double.
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(DrRcd["IM_TotalAmt01"].ToString());

                    ObjInvoice.Charges01Desc__IM_Charges01Desc = DrRcd["IM_Charges01Desc"].ToString();
                    ObjInvoice.Charges01Perc__IM_Charges01Perc = DrRcd["IM_Charges01Perc"].ToString();
                    ObjInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(DrRcd["IM_Charges01Amt"].ToString());
                    ObjInvoice.Charges02Desc__IM_Charges02Desc = DrRcd["IM_Charges02Desc"].ToString();
                    ObjInvoice.Charges02Perc__IM_Charges02Perc = DrRcd["IM_Charges02Perc"].ToString();
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(DrRcd["IM_Charges02Amt"].ToString());
                    ObjInvoice.Charges03Desc__IM_Charges03Desc = DrRcd["IM_Charges03Desc"].ToString();
                    ObjInvoice.Charges03Perc__IM_Charges03Perc = DrRcd["IM_Charges03Perc"].ToString();
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(DrRcd["IM_Charges03Amt"].ToString());
                    ObjInvoice.Charges04Desc__IM_Charges04Desc = DrRcd["IM_Charges04Desc"].ToString();
                    ObjInvoice.Charges04Perc__IM_Charges04Perc = DrRcd["IM_Charges04Perc"].ToString();
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(DrRcd["IM_Charges04Amt"].ToString());
                    ObjInvoice.Charges05Desc__IM_Charges05Desc = DrRcd["IM_Charges05Desc"].ToString();
                    ObjInvoice.Charges05Perc__IM_Charges05Perc = DrRcd["IM_Charges05Perc"].ToString();
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(DrRcd["IM_Charges05Amt"].ToString());     
                    ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(DrRcd["IM_TotalAmt02"].ToString());
                    ObjInvoice.Tax01Desc__IM_Tax01Desc = DrRcd["IM_Tax01Desc"].ToString();
                    ObjInvoice.Tax01Perc__IM_Tax01Perc = DrRcd["IM_Tax01Perc"].ToString();
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(DrRcd["IM_Tax01Amt"].ToString());
                    ObjInvoice.Tax02Desc__IM_Tax02Desc = DrRcd["IM_Tax02Desc"].ToString();
                    ObjInvoice.Tax02Perc__IM_Tax02Perc = DrRcd["IM_Tax02Perc"].ToString();
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(DrRcd["IM_Tax02Amt"].ToString());
                    ObjInvoice.Tax03Des__IM_Tax03Desc = DrRcd["IM_Tax03Desc"].ToString();
                    ObjInvoice.Tax03Perc__IM_Tax03Perc = DrRcd["IM_Tax03Perc"].ToString();
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(DrRcd["IM_Tax03Amt"].ToString());
                    ObjInvoice.Tax04Desc__IM_Tax04Desc = DrRcd["IM_Tax04Desc"].ToString();
                    ObjInvoice.Tax04Perc__IM_Tax04Perc = DrRcd["IM_Tax04Perc"].ToString();
                    ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(DrRcd["IM_Tax04Amt"].ToString());
                    ObjInvoice.Tax05Desc__IM_Tax05Desc = DrRcd["IM_Tax05Desc"].ToString();
                    ObjInvoice.Tax05Perc__IM_Tax05Perc = DrRcd["IM_Tax05Perc"].ToString();
                    ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(DrRcd["IM_Tax05Amt"].ToString());
                    ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(DrRcd["IM_TotalAmt03"].ToString());
                    ObjInvoice.Charges06Desc__IM_Charges06Desc = DrRcd["IM_Charges06Desc"].ToString();
                    ObjInvoice.Charges06Perc__IM_Charges06Perc = DrRcd["IM_Charges06Perc"].ToString();
                    ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(DrRcd["IM_Charges06Amt"].ToString());
                    ObjInvoice.Charges07Desc__IM_Charges07Desc = DrRcd["IM_Charges07Desc"].ToString();
                    ObjInvoice.Charges07Perc__IM_Charges07Perc = DrRcd["IM_Charges07Perc"].ToString();
                    ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(DrRcd["IM_Charges07Amt"].ToString());
                    ObjInvoice.Charges08Desc__IM_Charges08Desc = DrRcd["IM_Charges08Desc"].ToString();
                    ObjInvoice.Charges08Perc__IM_Charges08Perc = DrRcd["IM_Charges08Perc"].ToString();
                    ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(DrRcd["IM_Charges08Amt"].ToString());
                    ObjInvoice.Charges09Desc__IM_Charges09Desc = DrRcd["IM_Charges09Desc"].ToString();
                    ObjInvoice.Charges09Perc__IM_Charges09Perc = DrRcd["IM_Charges09Perc"].ToString();
                    ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(DrRcd["IM_Charges09Amt"].ToString());
                    ObjInvoice.Charges10Desc__IM_Charges10Desc = DrRcd["IM_Charges10Desc"].ToString();
                    ObjInvoice.Charges10Perc__IM_Charges10Perc = DrRcd["IM_Charges10Perc"].ToString();
                    ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(DrRcd["IM_Charges10Amt"].ToString());
                    ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(DrRcd["IM_TotalAmt04"].ToString());
                    ObjInvoice.tax06Desc__IM_Tax06Desc = DrRcd["IM_Tax06Desc"].ToString();
                    ObjInvoice.Tax06Perc__IM_Tax06Perc = DrRcd["IM_Tax06Perc"].ToString();
                    ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(DrRcd["IM_Tax06Amt"].ToString());
                    ObjInvoice.tax07Desc__IM_Tax07Desc = DrRcd["IM_Tax07Desc"].ToString();
                    ObjInvoice.Tax07Perc__IM_Tax07Perc = DrRcd["IM_Tax07Perc"].ToString();
                    ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(DrRcd["IM_Tax07Amt"].ToString());
                    ObjInvoice.tax08Desc__IM_Tax08Desc = DrRcd["IM_Tax08Desc"].ToString();
                    ObjInvoice.Tax08Perc__IM_Tax08Perc = DrRcd["IM_Tax08Perc"].ToString();
                    ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(DrRcd["IM_Tax08Amt"].ToString());
                    ObjInvoice.tax09Desc__IM_Tax09Desc = DrRcd["IM_Tax09Desc"].ToString();
                    ObjInvoice.Tax09Perc__IM_Tax09Perc = DrRcd["IM_Tax09Perc"].ToString();
                    ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(DrRcd["IM_Tax09Amt"].ToString());
                    ObjInvoice.tax10Desc__IM_Tax10Desc = DrRcd["IM_Tax10Desc"].ToString();
                    ObjInvoice.Tax10Perc__IM_Tax10Perc = DrRcd["IM_Tax10Perc"].ToString();
                    ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(DrRcd["IM_Tax10Amt"].ToString());
                    ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(DrRcd["IM_TotalAmt05"].ToString());
                    ObjInvoice.Charges11Desc__IM_Charges11Desc = DrRcd["IM_Charges11Desc"].ToString();
                    ObjInvoice.Charges11Perc__IM_Charges11Perc = DrRcd["IM_Charges11Perc"].ToString();
                    ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(DrRcd["IM_Charges11Amt"].ToString());
                    ObjInvoice.Charges12Desc__IM_Charges12Desc = DrRcd["IM_Charges12Desc"].ToString();
                    ObjInvoice.Charges12Perc__IM_Charges12Perc = DrRcd["IM_Charges12Perc"].ToString();
                    ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(DrRcd["IM_Charges12Amt"].ToString());
                    ObjInvoice.Charges13Desc__IM_Charges13Desc = DrRcd["IM_Charges13Desc"].ToString();
                    ObjInvoice.Charges13Perc__IM_Charges13Perc = DrRcd["IM_Charges13Perc"].ToString();
                    ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(DrRcd["IM_Charges13Amt"].ToString());
                    ObjInvoice.Charges14Desc__IM_Charges14Desc = DrRcd["IM_Charges14Desc"].ToString();
                    ObjInvoice.Charges14Perc__IM_Charges14Perc = DrRcd["IM_Charges14Perc"].ToString();
                    ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(DrRcd["IM_Charges14Amt"].ToString());
                    ObjInvoice.Charges15Desc__IM_Charges15Desc = DrRcd["IM_Charges15Desc"].ToString();
                    ObjInvoice.Charges15Perc__IM_Charges15Perc = DrRcd["IM_Charges15Perc"].ToString();
                    ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(DrRcd["IM_Charges15Amt"].ToString());
                    ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(DrRcd["IM_TotalAmt06"].ToString());
                    ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(DrRcd["IM_RndOff"].ToString());
                    ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(DrRcd["IM_BillAmt"].ToString());

                    // The reference-sum columns are null when a purchase has no matching reference
                    // rows. VoucherNo and ReceivedAmount then fall back to "" and 0.
                    if (DrRcd["VchNO"] != null && DrRcd["VchNO"].ToString()!="")
                    {
                        ObjInvoice.VoucherNo = DrRcd["VchNO"].ToString();
                    }
                    else
                    {
                        ObjInvoice.VoucherNo = "";
                    }


                    if (DrRcd["RcvdAmount"] != null && DrRcd["RcvdAmount"].ToString() != "")
                    {
                        ObjInvoice.ReceivedAmount = Convert.ToDouble(DrRcd["RcvdAmount"].ToString());
                    }
                    else
                    {
                        ObjInvoice.ReceivedAmount = 0;
                    }

                    // SRAmt and ReceivedDate are set only when present, so a purchase without
                    // return or reference rows keeps the Purchase defaults for them.
                    if (DrRcd["SRAmt"] != null && DrRcd["SRAmt"].ToString() != "")
                    {
                        ObjInvoice.SRAmt = Convert.ToDouble(DrRcd["SRAmt"].ToString());
                    }


                    if (DrRcd["R_Date"] != null && DrRcd["R_Date"].ToString() != "")
                    {
                        ObjInvoice.ReceivedDate = Convert.ToDateTime(DrRcd["R_Date"].ToString());
                    }
                    
                    // The Chrg amounts and the net amount are read only for purchases with a
                    // positive received sum; for the rest these properties keep their defaults.
                    if (ObjInvoice.ReceivedAmount > 0)
                    {

                        ObjInvoice.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(DrRcd["IM_Chrg1Amt"].ToString());
                        ObjInvoice.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(DrRcd["IM_Chrg2Amt"].ToString());
                        ObjInvoice.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(DrRcd["IM_Chrg3Amt"].ToString());
                        ObjInvoice.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(DrRcd["IM_Chrg4Amt"].ToString());
                        ObjInvoice.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(DrRcd["IM_Chrg5Amt"].ToString());
                        ObjInvoice.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(DrRcd["IM_Chrg6Amt"].ToString());
                        ObjInvoice.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(DrRcd["IM_Chrg7Amt"].ToString());
                        ObjInvoice.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(DrRcd["IM_Chrg8Amt"].ToString());
                        ObjInvoice.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(DrRcd["IM_Chrg9Amt"].ToString());
                        ObjInvoice.NetAmt__IM_NetAmt = Convert.ToDouble(DrRcd["IM_NetAmt"].ToString());
                    }

                // ReceivedClear becomes "T" only on exact equality of the two doubles. A bill of
                // 1000 with 1000 received is cleared. A bill amount of 0 with no receipts also
                // counts, since ReceivedAmount is then 0. Otherwise the property is left unset.
                if (ObjInvoice.BillAmt__IM_BillAmt == ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.ReceivedClear = "T";
                }
                // PendingAmount is set only when something was received. A bill of 1000 with 400
                // received gives 600, while a bill with no receipts keeps the default rather than
                // the full bill amount. SRAmt is not subtracted.
                if (ObjInvoice.ReceivedAmount != 0)
                {
                    ObjInvoice.PendingAmount = ObjInvoice.BillAmt__IM_BillAmt - ObjInvoice.ReceivedAmount;
                }
                // TotalQty is the metres total from Tb, which the inner join guarantees for every
                // returned row.
                ObjInvoice.TotalQty = Convert.ToDouble(DrRcd["Mtrs"].ToString());

                // Read_RcvdMTrs is called once per row, with the purchase id and prefix, while
                // this reader is still open.
                ObjInvoice.RcvdQty = Read_RcvdMTrs(ObjInvoice.Id__IM_Id, ObjInvoice.Prefix__IM_Prefix);
                ObjInvoice.AddInStock__IM_AddInStock = DrRcd["IM_AddInStock"].ToString();

                ObjInvoice.VoucherId__IM_VoucherId = Convert.ToInt64(DrRcd["IM_VoucherId"].ToString());
                ObjInvoice.PymtDays__IM_PymtDays = Convert.ToInt32(DrRcd["IM_PymtDays"].ToString());
                ObjInvoice.PaymentRemarks__IM_PaymentRemarks = DrRcd["IM_PaymentRemarks"].ToString();

                ObjInvoice.ChallanId__IM_ChallanIds = DrRcd["IM_ChallanIds"].ToString();
                ObjInvoice.Paid__IM_Paid = DrRcd["IM_Paid"].ToString();
                ObjInvoice.Cleared__IM_Cleared = DrRcd["IM_Cleared"].ToString();
                // Each object is added as soon as it is filled, so a later failing row leaves the
                // earlier ones in the list.
                LstInvoice.Add(ObjInvoice);
                }
                DrRcd.Close();
            }

            catch (Exception ex)
            {
                // The log text names the class, this method, the exception message and its source,
                // separated by tildes.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                               "()  :   " + ex.Message + " Source : " + ex.Source;

                // The error is shown in a dialog before it is logged, and the method then returns
                // normally. Callers see no exception and receive whatever rows were added before
                // the failure.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
