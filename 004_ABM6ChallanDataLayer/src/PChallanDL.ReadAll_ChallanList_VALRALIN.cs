/*
 * Builds one filtered SQL query over purchase challans and turns each row into a PChallan,
 * returning them as a list ordered by challan date and then invoice number. The filter object's
 * fields are read in a fixed sequence, each appending an AND clause to the inner query and, for
 * most, a matching MySqlParameter. All of them must be appended before the inner query is closed.
 * The closing step wraps that query in a LEFT JOIN that brings in received quantities. Any
 * exception is shown to the user and logged, and then null is returned instead of a list.
 */
using LorraTor;
using ABM6_Challan.Defination;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Reflection;

namespace ABM6_Challan.DataLayer
{
    public partial class PChallanDL
    {
        /// <summary>
        /// Returns every challan that matches ObjInvoiceFilter, with quantity totals attached, or
        /// null if building the query, running it or reading any row throws.
        /// </summary>
        public List<PChallan> ReadAll_ChallanList_VALRALIN(Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            // Declared outside the try so the catch block can close a reader that was left open
            // when a row failed to convert.
            MySqlDataReader dr = null;
            try
            {
                cn = objCmp.ConnectForReader(0);

                List<PChallan> lstSuppInvoices = new List<PChallan>();
                // Parameters are collected here and attached in one step after the text is
                // complete. A parameter is added only in the same branch that writes its
                // placeholder, so each @name in the text has exactly one binding.
                List<MySqlParameter> lstParams = new List<MySqlParameter>();

                string sqlCmdRead = "";
                // Both bounds are reduced to date-only text and compared against date(M.IM_Date),
                // so the time of day is ignored. BETWEEN includes both ends, so a one-day range
                // (FromDate equal to ToDate) returns that whole day.
                string FromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string ToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // The outer SELECT stays open until the closing parenthesis near the end. Every
                // filter below goes into the inner query, where the M and C aliases are still
                // visible.
                sqlCmdRead = " SELECT * FROM ( ";

                // account_master is joined three times under different aliases: A gives the
                // customer name, B the agent name and E the haste name, while C gives the city
                // from account_detail. These are inner joins, so a challan whose customer, agent
                // or haste id has no matching row is left out.
                sqlCmdRead += " select M.*,Tb.*, A.AM_AccName CustName ,B.AM_AccName AgentName, C.AD_City City,E.AM_AccName HasteName  ";
                sqlCmdRead += "  from purchasechallan_master M, account_master A, account_master B,account_detail C,account_master E, ";
                // Tb totals IT_Mtrs per IT_Id. Joining it on M.IM_Id keeps only challans with at
                // least one transaction row, and the total comes back as the Mtrs column.
                sqlCmdRead += "  (select sum(IT_Mtrs) Mtrs ,It_Id from purchasechallan_transaction group by IT_Id ) Tb ";
                sqlCmdRead += " where  M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId  and M.IM_CustId = C.AD_AccId  and M.IM_Id = Tb.It_Id ";
                sqlCmdRead += "   and E.AM_AccId = M.IM_HasteId";

                // The IM_Year restriction is added only when the requested range lies wholly
                // inside Company.FromDate..Company.ToDate. A range that reaches outside those
                // bounds searches every year, limited only by the dates.
                if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                {
                    sqlCmdRead += " And M.IM_Year = @CurrentYear ";
                    lstParams.Add(new MySqlParameter("@CurrentYear", Convert.ToString(objCmp.CurrentYear)));
                }

                sqlCmdRead += "  and  date(M.IM_Date) BETWEEN  (@FromDate) and (@ToDate)";
                lstParams.Add(new MySqlParameter("@FromDate", FromDate));
                lstParams.Add(new MySqlParameter("@ToDate", ToDate));

                // CustId is read as a customer id for "Supplier" and as an agent id for "Supp
                // Agent". Zero means no account filter, and any other FilterAccType adds no
                // account clause at all.
                if (ObjInvoiceFilter.FilterAccType.ToString() == "Supplier")
                {
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        sqlCmdRead = sqlCmdRead + " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                    }
                }
                else if (ObjInvoiceFilter.FilterAccType.ToString() == "Supp Agent")
                {
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        sqlCmdRead = sqlCmdRead + " and M.IM_AgentId=" + ObjInvoiceFilter.CustId;
                    }
                }
                // A non-empty InvoiceNo only switches the range filter on. The bounds themselves
                // come from strStartNum and strEndNum, and both ends are inclusive.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    sqlCmdRead = sqlCmdRead + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    lstParams.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum));
                    lstParams.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum));
                }
                if (ObjInvoiceFilter.CustRefNo.ToString() != "")
                {
                    sqlCmdRead = sqlCmdRead + " and M.IM_CustRefNo = @CustRefNo";
                    lstParams.Add(new MySqlParameter("@CustRefNo", ObjInvoiceFilter.CustRefNo));
                }

                // City has three outcomes. Null or empty adds no clause. The literal text "null"
                // matches rows whose city is a single space. Any other value must match exactly.
                if (ObjInvoiceFilter.City != null)
                {
                    if (ObjInvoiceFilter.City.ToString() != "")
                    {
                        if (ObjInvoiceFilter.City == "null")
                        {
                            sqlCmdRead += " and C.AD_City = ' ' ";
                        }
                        else
                        {
                            sqlCmdRead = sqlCmdRead + " and C.AD_City= @City";
                            lstParams.Add(new MySqlParameter("@City", ObjInvoiceFilter.City));
                        }
                    }

                }

                // LRNo follows the same three-way rule as City, except that an ordinary value is a
                // prefix match. For example, "LR12" becomes "LR12%", which matches both LR12 and
                // LR123.
                if (ObjInvoiceFilter.LRNo != null)
                {
                    if (ObjInvoiceFilter.LRNo != "")
                    {
                        if (ObjInvoiceFilter.LRNo == "null")
                        {
                            sqlCmdRead += " and M.IM_LRNo  = ' ' ";
                        }
                        else
                        {
                            sqlCmdRead = sqlCmdRead + " and M.IM_LRNo like @LRNo";
                            lstParams.Add(new MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo + "%"));
                        }
                    }

                }
                // TransportName is converted with ToString() without a null check first, so the
                // filter must always supply a value. Empty text means no transport filter, and
                // "null" selects a single-space transport.
                if (ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    if (ObjInvoiceFilter.TransportName == "null")
                    {
                        sqlCmdRead += " and M.IM_Transport  = ' ' ";
                    }
                    else
                    {
                        sqlCmdRead = sqlCmdRead + " and M.IM_Transport = @Transport";
                        lstParams.Add(new MySqlParameter("@Transport", ObjInvoiceFilter.TransportName.ToString()));
                    }
                }
                // -1 turns off each bound on its own. For example, AmountFrom 500 with AmountTo -1
                // gives only "IM_BillAmt >= 500", and both at -1 add nothing. The number is
                // written into the SQL text rather than bound as a parameter.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    sqlCmdRead = sqlCmdRead + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + "";
                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    sqlCmdRead = sqlCmdRead + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + "";
                }

                // Both null and empty CashCredit skip the filter.
                if (ObjInvoiceFilter.CashCredit != "" && ObjInvoiceFilter.CashCredit != null)
                {
                    sqlCmdRead += " and M.IM_CashCredit = @CashCredit";
                    lstParams.Add(new MySqlParameter("@CashCredit", ObjInvoiceFilter.CashCredit));
                }

                // Only a positive UserId filters. Zero or a negative value returns records from
                // all users.
                if (ObjInvoiceFilter.UserId > 0)
                {
                    sqlCmdRead = sqlCmdRead + " and M.IM_UserId = '" + ObjInvoiceFilter.UserId + "'";
                }

                // The inner query is closed and aliased A, then left-joined to the received totals
                // from challan_transaction. A challan with no received rows is still returned, but
                // its RcvdMtrs comes back as NULL, which the row loop turns into 0. A.IT_Id is the
                // It_Id column carried out of Tb.
                sqlCmdRead += ") A LEFT JOIN  (select sum(IT_Mtrs) RcvdMtrs,IT_ChallanId from challan_transaction Group by IT_ChallanId) B on  A.IT_Id  =B.IT_ChallanId ";
                sqlCmdRead += " Order by  A.IM_Date, A.IM_InvoiceNo";

                MySqlCommand cmd = new MySqlCommand(sqlCmdRead, cn);
                // All parameters are attached at once, after the text is final, so the order they
                // were added in does not matter.
                cmd.Parameters.AddRange(lstParams.ToArray());


                dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    PChallan Invoice = new PChallan();

                    Invoice.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    Invoice.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    Invoice.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    Invoice.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    Invoice.Type__IM_Type = dr["IM_Type"].ToString();
                    // The guarded columns are assigned only when the text is non-empty. When the
                    // column is NULL, the property keeps whatever value a new PChallan starts
                    // with.
                    if (dr["IM_TaxTypeId"] != null && dr["IM_TaxTypeId"].ToString() != "")
                        Invoice.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dr["IM_TaxTypeId"].ToString());
                    if (dr["IM_InvoiceTypeId"] != null && dr["IM_InvoiceTypeId"].ToString() != "")
                        Invoice.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(dr["IM_InvoiceTypeId"].ToString());
                    Invoice.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    Invoice.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    Invoice.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    // The three date columns IM_Date, IM_EntryDate and IM_ChallanDate use the same
                    // guard, so a NULL date leaves the property at its initial value rather than
                    // throwing.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                        Invoice.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    Invoice.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();

                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                        Invoice.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    Invoice.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    Invoice.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                        Invoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    Invoice.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                        Invoice.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    Invoice.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    Invoice.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    Invoice.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    Invoice.NoOFBale__IM_NoOfBale = int.Parse(dr["IM_NoOfBale"].ToString());
                    Invoice.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    Invoice.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    Invoice.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    Invoice.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());
                    // CustName, City, AgentName and HasteName come from the column aliases given
                    // in the inner SELECT, not from purchasechallan_master itself.
                    Invoice.CustName = dr["CustName"].ToString();
                    Invoice.City = dr["City"].ToString();
                    Invoice.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    Invoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    if (dr["IM_Tax1AccId"] != null && dr["IM_Tax1AccId"].ToString() != "")
                        Invoice.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(dr["IM_Tax1AccId"].ToString());
                    if (dr["IM_Tax2AccId"] != null && dr["IM_Tax2AccId"].ToString() != "")
                        Invoice.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(dr["IM_Tax2AccId"].ToString());
                    Invoice.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    Invoice.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    Invoice.AgentName = dr["AgentName"].ToString();
                    Invoice.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    Invoice.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    Invoice.HasteName = dr["HasteName"].ToString();
                    Invoice.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    Invoice.From__IM_From = dr["IM_From"].ToString();
                    Invoice.To__IM_To = dr["IM_To"].ToString();
                    Invoice.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    Invoice.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    Invoice.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    Invoice.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    Invoice.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    Invoice.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    Invoice.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    Invoice.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    Invoice.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    Invoice.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    Invoice.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    Invoice.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    // The amount columns alternate between running totals (TotalAmt01..06) and
                    // groups of charges or taxes. Each charge or tax has a description, a
                    // percentage kept as text, and an amount parsed as double.
                    Invoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    Invoice.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    Invoice.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    Invoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    Invoice.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    Invoice.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    Invoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    Invoice.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    Invoice.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    Invoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    Invoice.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    Invoice.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    Invoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    Invoice.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    Invoice.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    Invoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    Invoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    Invoice.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    Invoice.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    Invoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    Invoice.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    Invoice.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    Invoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    Invoice.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    Invoice.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    Invoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    Invoice.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    Invoice.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    Invoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    Invoice.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    Invoice.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    Invoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    Invoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    Invoice.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    Invoice.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    Invoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    Invoice.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    Invoice.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    Invoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    Invoice.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    Invoice.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    Invoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    Invoice.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    Invoice.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    Invoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    Invoice.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    Invoice.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    Invoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    Invoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                    Invoice.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    Invoice.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    Invoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    Invoice.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    Invoice.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    Invoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    Invoice.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    Invoice.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    Invoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    Invoice.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    Invoice.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    Invoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    Invoice.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    Invoice.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    Invoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    Invoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    Invoice.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    Invoice.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    Invoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    Invoice.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    Invoice.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    Invoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    Invoice.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    Invoice.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    Invoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    Invoice.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    Invoice.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    Invoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    Invoice.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    Invoice.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    Invoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    Invoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    Invoice.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    Invoice.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    // PendingAmount is computed from ReceivedAmount as it stands on the newly
                    // created PChallan, because this method never assigns ReceivedAmount.
                    Invoice.PendingAmount = Invoice.BillAmt__IM_BillAmt - Invoice.ReceivedAmount;
                    // Mtrs is the per-challan total from the Tb subquery. The inner join
                    // guarantees at least one transaction row behind it.
                    Invoice.TotalQty = Convert.ToDouble(dr["Mtrs"].ToString());
                    // RcvdMtrs is empty when the LEFT JOIN found no challan_transaction rows. For
                    // example, a challan with no receipts gets RcvdQty 0 while TotalQty still
                    // holds its full metres.
                    if (dr["RcvdMtrs"] != null && dr["RcvdMtrs"].ToString() != "")
                    {
                        Invoice.RcvdQty = Convert.ToDouble(dr["RcvdMtrs"].ToString());
                    }
                    else
                    {
                        Invoice.RcvdQty = 0;
                    }
                    Invoice.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    // IM_VoucherId is read as Int64, and an empty value throws like the other
                    // unguarded numbers.
                    Invoice.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    Invoice.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    Invoice.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    // IM_ChallanIds is copied only when non-empty, so a NULL leaves the property's
                    // initial value in place rather than setting an empty string.
                    if (dr["IM_ChallanIds"] != null && dr["IM_ChallanIds"].ToString() != "")
                        Invoice.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    Invoice.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    Invoice.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();

                    lstSuppInvoices.Add(Invoice);
                }
                // The reader is closed on the success path before returning.
                dr.Close();

                return lstSuppInvoices;

            }
            catch (Exception ex)
            {
                // An exception can occur while the reader is still open on a half-read row, so it
                // is closed here only if it exists and is not already closed.
                if (dr != null && !dr.IsClosed)
                    dr.Close();
                // The log line has the form "Err ~ PChallanDL ~  ReadAll_ChallanList_VALRALIN()  :
                // message Source : source", so log entries can be searched by class and method
                // name.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                // The message box blocks until the user dismisses it, and only then is the same
                // text written to the exception log.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers have to tell null (failure) apart from an empty list, which means no
                // challan matched the filter.
                return null;
            }

        }

    }
}
