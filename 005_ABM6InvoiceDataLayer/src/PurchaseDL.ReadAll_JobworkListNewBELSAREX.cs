/*
 * Builds one filtered MySQL query over purchase_master and runs it. Each matching row becomes an
 * ABM6_Invoice.Defination.Purchase appended to the caller's list. The query joins account_master
 * and account_detail for display names and city. It also left-joins a per-invoice total of 'P'
 * rows from the reference table, which drives the received, pending and cleared values set on each
 * object. The reader loop also calls Read_RcvdMTrs once per invoice. The connection (cn, objCmp)
 * and error reporting (LogMessage, oGlobal) come from fields of this partial class. Failures are
 * shown and logged, not thrown.
 */
#region NameSpaces
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Reflection;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;
using Weldano;
using ABM6_Invoice;
#endregion

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        /// <summary>
        /// Appends rather than replaces, so ObjLstInvoice must already exist and keeps whatever it
        /// held before the call. Id, when above zero, narrows the result to one IM_SalesAccId.
        /// Every other filter comes from ObjInvoiceFilter, and unset fields (null, empty, 0 or -1
        /// as checked below) add no condition.
        /// </summary>
        public void ReadAll_JobworkListNewBELSAREX(ref List<ABM6_Invoice.Defination.Purchase> ObjLstInvoice, InvoiceFilter ObjInvoiceFilter, long Id)
        {
            try
            {
                // The connection handed back here is the one the command below runs on.
                cn = objCmp.ConnectForReader();
                string strTempQry = "";
                int intDelPos = 0;
                intDelPos = strTempQry.Length;
                intDelPos -= 1;
                // 1. Variable Declaration 
                //for invoice detail 
                string strYears = ObjInvoiceFilter.FromDate.Day.ToString();
                string strMonth = ObjInvoiceFilter.FromDate.Month.ToString();
                string strYear = ObjInvoiceFilter.FromDate.Year.ToString();

                //for to  date
                string strYear1 = ObjInvoiceFilter.ToDate.Day.ToString();
                string strMonth1 = ObjInvoiceFilter.ToDate.Month.ToString();
                string strYear2 = ObjInvoiceFilter.ToDate.Year.ToString();

                 
                // Both bounds are formatted as date-only text and compared against
                // date(M.IM_Date), so the range is inclusive of whole days. A ToDate with an
                // afternoon time still includes every row dated that day.
                string strFromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string strToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                // The whole filtered invoice query is wrapped as a derived table named A so it can
                // be left-joined to the reference totals. Every date-clause branch further down
                // must close this opening parenthesis before " A left join" is appended.
                strTempQry = "select * from  (";
                // account_master is joined four times under different aliases, giving the
                // worker/customer name (A), agent name (B), sales account name (D) and TDS account
                // name (E). C supplies the city from account_detail.
                strTempQry  += " select M.*, A.Am_AccName CustName ,B.AM_AccName AgentName, C.AD_City City,D.AM_AccName SalesAcc,E.AM_AccName TDSAcc ";
                strTempQry  += "  from purchase_master M, account_master A, account_master B,account_detail C,account_master D , account_master E ";
                // These are inner joins, so an invoice appears only if its customer, agent,
                // customer detail row, sales account and the account held in IM_OrderId all exist.
                // IM_OrderId is the column joined to the TDS account, matching the TDSAccId filter
                // below.
                strTempQry += " where  M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId " +
                              " and M.IM_CustId = C.AD_AccId " +
                           "    and M.IM_SalesAccId = D.AM_AccID "+
                           " and M.IM_OrderId = E.AM_AccID";
                // When FilterAccType is null, none of the account-type conditions are added,
                // whatever CustId holds.
                if(ObjInvoiceFilter.FilterAccType != null)
                    {
                        // The chosen account type decides which column CustId is matched against:
                        // "Supplier" uses IM_SuppId and "Supp Agent" uses IM_AgentId. "Worker" and
                        // "Supplier Packing" both use IM_CustId, and any other text adds nothing.
                        if(ObjInvoiceFilter.FilterAccType.ToString() ==  "Supplier")
                        {
                            // A CustId of 0 means no particular account, so the type is accepted
                            // but no condition is added.
                            if(ObjInvoiceFilter.CustId != 0)
                            {
                                strTempQry  += " and M.IM_SuppId=" + ObjInvoiceFilter.CustId;
                            }
                        }
                        else if(ObjInvoiceFilter.FilterAccType.ToString() ==  "Supp Agent")
                        {
                            if(ObjInvoiceFilter.CustId != 0)
                            {
                                strTempQry  += " and M.IM_AgentId=" + ObjInvoiceFilter.CustId;
                            }
                        }
                        else if(ObjInvoiceFilter.FilterAccType.ToString() ==  "Worker")
                        {
                            if(ObjInvoiceFilter.CustId != 0)
                            {
                                strTempQry  += " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                            }
                        }else if(ObjInvoiceFilter.FilterAccType.ToString() ==  "Supplier Packing")
                        {
                            if(ObjInvoiceFilter.CustId != 0)
                            {
                                strTempQry  += " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                            }
                        }
                    }
                   
                    
                 // The TDS account is stored in IM_OrderId, the same column the E join uses, so
                 // this keeps only invoices posted to that TDS account.
                 if(ObjInvoiceFilter.TDSAccId > 0 )
                {
                    strTempQry = strTempQry + " and M.IM_OrderId = '" + ObjInvoiceFilter.TDSAccId + "'";
                }
                // A non-empty InvoiceNo only switches the range on. The bounds themselves come
                // from strStartNum and strEndNum, bound as @StartNum and @EndNum below.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    strTempQry = strTempQry + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                }
                // This is a prefix match, because "%" is appended when @LRNo is bound. An LRNo of
                // "12" matches "12", "123" and "12A". The value is compared with IM_CustRefNo, not
                // IM_LRNo.
                if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo.ToString() != "")
                {
                    strTempQry += " and M.IM_CustRefNo like @LRNo";
                }
                // Transport, delivery place and invoice type are exact matches through parameters
                // bound further down.
                if (ObjInvoiceFilter.TransportName != null && ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    strTempQry += " and M.IM_Transport = @Transport";
                }
                if (ObjInvoiceFilter.DeliveryAt != null && ObjInvoiceFilter.DeliveryAt.ToString() != "")
                {
                    strTempQry += " and M.IM_DeliveryAt = @DeliveryAt";
                }
                // InvType is matched against the stored prefix column.
                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType.ToString() != "")
                {
                    strTempQry += " and M.IM_Prefix = @InvType";
                }
                // This is added unconditionally. Because SQL treats a comparison with NULL as
                // unknown, rows whose suffix is NULL are excluded along with rows whose suffix is
                // empty.
                strTempQry += " and M.IM_Suffix != '' ";
                
              
                // -1 is the "no bound" value for both amount limits. For example, AmountFrom 500
                // with AmountTo -1 keeps bills of 500 and above with no upper limit.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    strTempQry = strTempQry + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + "";
                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    strTempQry = strTempQry + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + "";
                }
                // CashCredit is compared exactly through @CashCredit.
                if (ObjInvoiceFilter.CashCredit != null && ObjInvoiceFilter.CashCredit != "")
                {
                    strTempQry = strTempQry + " and M.IM_CashCredit = @CashCredit";
                }
                // When both this and SalesAccIds are given, both conditions apply with AND, so a
                // row must satisfy both.
                if (Id > 0)
                {
                    strTempQry = strTempQry + " and M.IM_SalesAccId =" + Id + "";
                }
                // A UserId of 0 or less leaves invoices of every user in the result.
                if (ObjInvoiceFilter.UserId > 0)
                {
                    strTempQry = strTempQry + " and M.IM_UserId =" + ObjInvoiceFilter.UserId + "";
                }
                // Declared outside the if so the parameter-binding loop after the query can read
                // it even when no ids were given, in which case it stays empty.
                List<string> lstSalesAccIds = new List<string>();
                if (ObjInvoiceFilter.SalesAccIds != null && ObjInvoiceFilter.SalesAccIds != "")
                {
                    // Each id gets its own placeholder. For example, "'5', 7" splits into "'5'"
                    // and " 7", which are trimmed of spaces and single quotes to "5" and "7". The
                    // clause becomes "in (@SalesAccId0,@SalesAccId1)".
                    string[] arrSalesAccIds = ObjInvoiceFilter.SalesAccIds.Split(',');
                    List<string> lstSalesAccParams = new List<string>();
                    for (int i = 0; i < arrSalesAccIds.Length; i++)
                    {
                        // The id text and its placeholder are added at the same index, which is
                        // how the later loop pairs @SalesAccId{i} with its value.
                        lstSalesAccIds.Add(arrSalesAccIds[i].Trim().Trim('\''));
                        lstSalesAccParams.Add("@SalesAccId" + i);
                    }
                    strTempQry = strTempQry + " and M.IM_SalesAccId  in (" + string.Join(",", lstSalesAccParams) + ")";
                }
                // City has two modes, depending on whether it holds the literal text "null" or a
                // real city name.
                if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City.ToString() != "")
                {
                    // The literal text "null" selects customers whose city is stored as a single
                    // space, rather than matching a city named "null".
                    if (ObjInvoiceFilter.City == "null")
                    {
                        strTempQry += " and C.AD_City   = ' ' ";  
                    }                    
                    else
                    {
                        strTempQry = strTempQry + " and C.AD_City = @City";
                    }
                    
                }

                // With "Due Bills", an invoice is kept once its date plus IM_PymtDays is on or
                // before DueDate. An invoice dated day D with 30 payment days qualifies when D+30
                // is not after DueDate.
                if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType != "")
                {
                    if (ObjInvoiceFilter.BillType == "Due Bills")
                    {
                        strTempQry = strTempQry + " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "' ";
                    }
                }
                if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType != "")
                {
                    if (ObjInvoiceFilter.BillType == "Due Bills")
                    {
                        strTempQry = strTempQry + " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "' ";
                    }
                }

                // The date clause also closes the derived table, so each of the branches below
                // ends with the closing parenthesis that the opening "select * from (" needs.
                if (ObjInvoiceFilter.LastYearFlag != null)
                {


                    // With "T", an invoice passes the date test if it falls in the FromDate–ToDate
                    // range or if its month falls in a month range. The two tests are grouped
                    // inside one parenthesis so the OR does not bypass the other filters.
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {
                        strTempQry = strTempQry + " And (date(M.IM_Date) BETWEEN('" + strFromDate + "') and ('" + strToDate + "')";
                        // An AmiMonthId of 0 uses months 1 to 12, a test that any row with a date
                        // passes. The range test then adds no further restriction.
                        if (ObjInvoiceFilter.AmiMonthId == 0)
                        {
                            // The first closing parenthesis ends the "And (" group and the second
                            // closes the derived table.
                            strTempQry = strTempQry + "  or month(M.IM_Date)  between ('" + 1 + "') and ('" + 12 + "')  ) ) ";
                        }
                        else
                        {
                            // This compares month numbers only, across all years. FromDate in
                            // month 4 and ToDate in month 6 admit April to June of any year,
                            // besides the exact date range.
                            strTempQry = strTempQry + "  or month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')  ) ) ";
                        }
                    }
                    else
                    {
                        // The trailing parenthesis after the ORDER BY closes the derived table
                        // opened at the start of the query.
                        strTempQry = strTempQry + "  and  date(M.IM_Date) BETWEEN  ('" + strFromDate + "') and ('" + strToDate + "')  Order By M.IM_Date, M.IM_InvNo,M.IM_InvoiceNo )";
                    }
                }
                else
                {
                    strTempQry = strTempQry + "  and  date(M.IM_Date) BETWEEN  ('" + strFromDate + "') and ('" + strToDate + "')  Order By M.IM_Date, M.IM_InvNo,M.IM_InvoiceNo )";
                }
                // b holds one row per referenced invoice, with R_Amt summed over its 'P' reference
                // rows as RcvdAmount, plus R_Date and the voucher number as VchNo. Because this is
                // a left join, invoices with no reference rows still appear, with NULL in b's
                // columns.
                strTempQry  += " A left join (Select sum(R_Amt) RcvdAmount,R_Clear,R_Date,R_REfId,R_No VchNo from reference where  R_RefType = 'P' group by R_RefId) b on A.IM_Id = b.R_REfId    ";
                // This outer ORDER BY sets the order in which rows are read, and therefore the
                // order in which they are appended to the list.
                strTempQry += "  Order By A.IM_Date  ";

                // Values typed by the user go in through the parameters bound next. Numeric
                // filters, ids and dates were already written into the text above.
                MySqlCommand cmd = new MySqlCommand(strTempQry, cn);
                // Every named parameter is bound whether or not its clause was appended, so this
                // block does not have to repeat the conditions above.
                cmd.Parameters.AddWithValue("@StartNum", Convert.ToString(ObjInvoiceFilter.strStartNum));
                cmd.Parameters.AddWithValue("@EndNum", Convert.ToString(ObjInvoiceFilter.strEndNum));
                // The "%" added here is what makes the IM_CustRefNo condition a prefix match.
                cmd.Parameters.AddWithValue("@LRNo", Convert.ToString(ObjInvoiceFilter.LRNo) + "%");
                cmd.Parameters.AddWithValue("@Transport", Convert.ToString(ObjInvoiceFilter.TransportName));
                cmd.Parameters.AddWithValue("@DeliveryAt", Convert.ToString(ObjInvoiceFilter.DeliveryAt));
                cmd.Parameters.AddWithValue("@InvType", Convert.ToString(ObjInvoiceFilter.InvType));
                cmd.Parameters.AddWithValue("@CashCredit", Convert.ToString(ObjInvoiceFilter.CashCredit));
                cmd.Parameters.AddWithValue("@City", Convert.ToString(ObjInvoiceFilter.City));
                // This loop relies on lstSalesAccIds having the same order as the placeholders
                // built earlier. When no ids were given, the list is empty and nothing is bound.
                for (int i = 0; i < lstSalesAccIds.Count; i++)
                {
                    cmd.Parameters.AddWithValue("@SalesAccId" + i, lstSalesAccIds[i]);
                }
                // Rows are read one at a time, and each becomes a new Purchase appended in query
                // order.
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    // A fresh object per row keeps the list entries from sharing state.
                    ABM6_Invoice.Defination.Purchase ObjInvoice = new ABM6_Invoice.Defination.Purchase();
                    // Numeric columns are converted through their text. A NULL column reads as an
                    // empty string, so its conversion throws and the catch ends the loop, leaving
                    // rows already added in the list.
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    ObjInvoice.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    ObjInvoice.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    ObjInvoice.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    ObjInvoice.Type__IM_Type = dr["IM_Type"].ToString();
                    ObjInvoice.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    ObjInvoice.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    ObjInvoice.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    ObjInvoice.Year__IM_Year = dr["IM_Year"].ToString();
                    ObjInvoice.OrderId__IM_OrderId = Convert.ToInt64(dr["IM_OrderId"].ToString());
                    string strTest = dr["IM_Date"].ToString();
                    // Date columns are converted only when their text is non-empty, because a NULL
                    // column reads as an empty string. When the text is empty, the property keeps
                    // the value Purchase gives it.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        ObjInvoice.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    ObjInvoice.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {
                        ObjInvoice.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    ObjInvoice.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    ObjInvoice.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        ObjInvoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    ObjInvoice.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        ObjInvoice.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    ObjInvoice.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    ObjInvoice.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    ObjInvoice.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    // The number of bales is parsed with Int32.Parse, so non-numeric text stops
                    // the whole read just like a NULL does.
                    ObjInvoice.NoOFBale__IM_NoOfBale = Int32.Parse(dr["IM_NoOfBale"].ToString());
                    ObjInvoice.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    ObjInvoice.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    ObjInvoice.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    ObjInvoice.CustomerId__IM_CustId = Int32.Parse(dr["IM_CustId"].ToString());
                    // CustName, City, SalesAcc, AgentName and TDSAcc are the aliases given in the
                    // inner select, not purchase_master columns.
                    ObjInvoice.CustName = dr["CustName"].ToString();
                    ObjInvoice.City = dr["City"].ToString();
                    ObjInvoice.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    ObjInvoice.SalesAccName = dr["SalesAcc"].ToString();
                    ObjInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    ObjInvoice.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    ObjInvoice.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    ObjInvoice.AgentName = dr["AgentName"].ToString();
                    ObjInvoice.TDSName = dr["TDSAcc"].ToString();
                    ObjInvoice.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    ObjInvoice.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    ObjInvoice.From__IM_From = dr["IM_From"].ToString();
                    ObjInvoice.To__IM_To = dr["IM_To"].ToString();
                    ObjInvoice.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    ObjInvoice.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    ObjInvoice.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    ObjInvoice.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    ObjInvoice.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    ObjInvoice.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    ObjInvoice.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    ObjInvoice.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    ObjInvoice.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    ObjInvoice.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    ObjInvoice.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    ObjInvoice.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    // Each level has a running total (TotalAmt01 to TotalAmt06). Each charge and
                    // tax slot carries a description, a percentage kept as text and an amount
                    // converted to double.
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    ObjInvoice.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    ObjInvoice.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    ObjInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    ObjInvoice.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    ObjInvoice.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    ObjInvoice.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    ObjInvoice.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    ObjInvoice.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    ObjInvoice.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    ObjInvoice.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    ObjInvoice.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    ObjInvoice.Charges05Amt__IM_Charges05Amt=Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    ObjInvoice.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    ObjInvoice.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    ObjInvoice.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    ObjInvoice.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    ObjInvoice.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    ObjInvoice.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    ObjInvoice.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    ObjInvoice.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    ObjInvoice.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    ObjInvoice.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    ObjInvoice.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    ObjInvoice.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    ObjInvoice.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    ObjInvoice.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    ObjInvoice.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    ObjInvoice.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    ObjInvoice.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    ObjInvoice.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    ObjInvoice.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    ObjInvoice.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                    ObjInvoice.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    ObjInvoice.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    ObjInvoice.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    ObjInvoice.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    ObjInvoice.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    ObjInvoice.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    ObjInvoice.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    ObjInvoice.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    ObjInvoice.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    ObjInvoice.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    ObjInvoice.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    ObjInvoice.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    ObjInvoice.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    ObjInvoice.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    ObjInvoice.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    ObjInvoice.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    ObjInvoice.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    ObjInvoice.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    ObjInvoice.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    ObjInvoice.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    // Round-off and the final bill amount are read before the received figures,
                    // because the pending and cleared values below are worked out from the bill
                    // amount.
                    ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    // An invoice with no 'P' reference rows gets NULL from the left join, which
                    // reads as empty text here, so its received amount becomes 0.
                    if (dr["RcvdAmount"] != null && dr["RcvdAmount"].ToString() != "")
                    {
                        ObjInvoice.ReceivedAmount = Convert.ToDouble(dr["RcvdAmount"].ToString());
                    }
                    else
                    {
                        ObjInvoice.ReceivedAmount = 0;
                    }
                    // R_Date is set only when the invoice has reference rows. Otherwise
                    // ReceivedDate keeps the value Purchase gives it.
                    if (dr["R_Date"] != null && dr["R_Date"].ToString() != "")
                    {
                        ObjInvoice.ReceivedDate = Convert.ToDateTime(dr["R_Date"].ToString());
                    }
                    // The Chrg1–Chrg9 amounts and the net amount are read only for invoices with a
                    // positive received amount. For the rest, those properties are left as
                    // Purchase sets them.
                    if (ObjInvoice.ReceivedAmount > 0)
                    {
                        ObjInvoice.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dr["IM_Chrg1Amt"].ToString());
                        ObjInvoice.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dr["IM_Chrg2Amt"].ToString());
                        ObjInvoice.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(dr["IM_Chrg3Amt"].ToString());
                        ObjInvoice.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(dr["IM_Chrg4Amt"].ToString());
                        ObjInvoice.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(dr["IM_Chrg5Amt"].ToString());
                        ObjInvoice.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(dr["IM_Chrg6Amt"].ToString());
                        ObjInvoice.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(dr["IM_Chrg7Amt"].ToString());
                        ObjInvoice.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(dr["IM_Chrg8Amt"].ToString());
                        ObjInvoice.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(dr["IM_Chrg9Amt"].ToString());
                        ObjInvoice.NetAmt__IM_NetAmt = Convert.ToDouble(dr["IM_NetAmt"].ToString());
                    }
                    // PendingAmount is set only when something was received. A bill of 1000 with
                    // 400 received gives a pending amount of 600.
                    if (ObjInvoice.ReceivedAmount != 0)
                    {
                        ObjInvoice.PendingAmount = ObjInvoice.BillAmt__IM_BillAmt - ObjInvoice.ReceivedAmount;
                    }
                    // The invoice is marked cleared only when the received total equals the bill
                    // exactly. A bill of 1000 with 1000 received becomes "T", while 999.5 received
                    // leaves it unset.
                    if (ObjInvoice.BillAmt__IM_BillAmt == ObjInvoice.ReceivedAmount)
                    {
                        ObjInvoice.ReceivedClear = "T";
                    }
                    // With no reference rows the voucher number is set to an empty string rather
                    // than left unset.
                    if (dr["VchNO"] != null && dr["VchNO"].ToString() != "")
                    {
                        ObjInvoice.VoucherNo = dr["VchNO"].ToString();
                    }
                    else
                    {
                        ObjInvoice.VoucherNo = "";
                    }
                   // This runs once per invoice, inside the read loop, so each row costs an extra
                   // call keyed by the invoice id and its prefix.
                   ObjInvoice.RcvdQty = Read_RcvdMTrs(ObjInvoice.Id__IM_Id, ObjInvoice.Prefix__IM_Prefix);

                    ObjInvoice.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    ObjInvoice.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    ObjInvoice.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    ObjInvoice.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    ObjInvoice.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    ObjInvoice.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    ObjInvoice.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                  
                    // Only fully mapped rows are added, since an exception anywhere above skips
                    // this line for the row being read.
                    ObjLstInvoice.Add(ObjInvoice);
                }
                // The reader is closed here only after every row has been read.
                dr.Close();
            }
            catch (Exception Ex)
            {
                // The message names the class and this method, followed by the exception text and
                // source. The method then returns normally, so callers get no exception and only
                // the rows appended before the failure.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                // The same message is both shown to the user and written to the exception log.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
