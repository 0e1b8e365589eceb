/*
 * Builds and runs one MySQL query that lists invoices with their account names, city, summed item
 * quantities and bale data, and the amounts received and returned against each, then maps every
 * row into an Invoice object. The filter object and the date-type string decide which WHERE
 * conditions are appended to an inner query. Text values go in as parameters, while account ids,
 * amounts and dates are written into the SQL text itself. The inner result is left-joined to two
 * per-invoice sums from the reference table and ordered by invoice date and number. While reading,
 * each row with a received amount is passed by reference to Get_Amount before its last fields are
 * filled, and any exception is shown in a message box, logged and turned into a null result.
 */
namespace ABM6_Invoice.DataLayer
{
    using ABM6_Account.Defination;
    using ABM6_Challan.Defination;
    using ABM6_Invoice.Defination;
    using ABM6_Item.Defination;
    using LorraTor;
    using Weldano;
    using MySql.Data.MySqlClient;
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Windows.Forms;

    public partial class InvoiceDL
    {
        /// <summary>
        /// Returns the matching invoices in date and number order, or null if anything throws; an
        /// empty list means the query ran and matched no invoice. DateType selects which date
        /// column the FromDate..ToDate range applies to.
        /// </summary>
        public List<Invoice> ReadAllInvoice_AgencyList_Comm(InvoiceFilter ObjInvoiceFilter, string DateType, string RFlag)
        {
            try
            {
                // The reader connection is kept in the cn field, which the command below is built
                // on.
                this.cn = this.objCmp.ConnectForReader(0L);
                List<Invoice> list = new List<Invoice>();
                List<MySqlParameter> parameters = new List<MySqlParameter>();
                // Both range ends are formatted as yyyy-MM-dd text so they can be placed inside
                // the SQL as quoted literals further down.
                string str = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string str2 = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                // The query is built in layers: an inner select aliased A holds the invoice, names
                // and item totals and is closed after all filters; the two receipt subqueries are
                // then joined to it.
                string cmdText = " select * from ";
                // account_master is joined six times under different aliases so each account id on
                // the invoice gets its own name column. The tb subquery totals invoice_transaction
                // per IT_Id, and because it is an inner join on M.IM_Id, an invoice with no
                // transaction rows does not appear at all. BalseNo wraps the comma-joined bale
                // numbers in a leading and a trailing comma for the bale search below.
                cmdText = ((((cmdText + "(select M.*, tb.*, A.Am_AccName PartyNameCustomer, B.Am_AccName CustomerName ,C.Am_AccName PartyNameSupplier ,D.Am_AccName SupplierName, E.Am_AccName AgentName, AD.AD_City  City ,F.AM_AccName Cust2Name ") + " from invoice_master M , account_master A, account_master B,  account_master C,account_master D,  account_detail AD ,account_master E,account_master F,") + " (select T.IT_Id ItemId,sum(T.IT_PCs) TotalQty,sum(T.IT_Desc1) Bales,concat(',',group_concat(T.IT_Desc4),',') BalseNo  from invoice_transaction T group by T.IT_Id) tb ") + " where  M.IM_Id=tb.ItemId and M.IM_CPartyId=A.AM_AccId and M.IM_CustId=B.AM_AccId  and M.IM_SPartyId=C.AM_AccId  and M.IM_SuppId=D.AM_AccId and M.IM_AgentId=E.AM_AccId  and  M.IM_Cust2Id=F.AM_AccId");
                // account_detail AD is listed in FROM without a condition, and each branch here
                // adds exactly one. It ties AD to the customer when CityFlag is "C", and to the
                // supplier for any other value or for null, so City and the City filter follow
                // that account.
                if (ObjInvoiceFilter.CityFlag != null)
                {
                    if (ObjInvoiceFilter.CityFlag == "C")
                    {
                        cmdText = cmdText + "  and M.IM_CustId = AD.AD_AccId ";
                    }
                    else
                    {
                        cmdText = cmdText + "  and M.IM_SuppId = AD.AD_AccId ";
                    }
                }
                else
                {
                    cmdText = cmdText + "  and M.IM_SuppId = AD.AD_AccId ";
                }
                // Example: bale numbers 12 and 125 give BalseNo ",12,125,". Searching 12 becomes
                // "%,12,%" and matches, while searching 25 becomes "%,25,%" and does not, because
                // the commas force a whole-entry match. A null or empty BaleNoTran adds no
                // condition.
                if (ObjInvoiceFilter.BaleNoTran != null)
                {
                    if (ObjInvoiceFilter.BaleNoTran.Length > 0)
                    {
                        cmdText = cmdText + "  and BalseNo like  concat('%,', @BaleNoTran, ',%')";
                        parameters.Add(new MySqlParameter("@BaleNoTran", ObjInvoiceFilter.BaleNoTran));
                    }
                }
                // The year condition is added only when the whole requested range lies inside the
                // company's FromDate..ToDate; a range reaching outside it searches across all
                // years.
                if ((LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate) && (ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate))
                {
                    cmdText = cmdText + " And M.IM_Year = @CurrentYear ";
                    parameters.Add(new MySqlParameter("@CurrentYear", Convert.ToString(this.objCmp.CurrentYear)));
                }
                // The three DateType values are compared exactly, so any other value, including a
                // different letter case, applies no date restriction at all. BETWEEN includes both
                // ends of the range.
                if (DateType.ToString() == "InvoiceDate")
                {
                    object obj2 = cmdText;
                    // date() drops the time part of IM_Date, so invoices at any time on the ToDate
                    // day still fall inside the range; the entry and delivery dates below are
                    // compared as stored.
                    cmdText = string.Concat(new object[] { obj2, " and date(M.IM_Date) BETWEEN ('", str, "') and ('", str2, "')" });
                }
                if (DateType.ToString() == "EntryDate")
                {
                    object obj3 = cmdText;
                    cmdText = string.Concat(new object[] { obj3, " and M.IM_EntryDate BETWEEN ('", str, "') and ('", str2, "')" });
                }
                if (DateType.ToString() == "DeliverDate")
                {
                    object obj4 = cmdText;
                    cmdText = string.Concat(new object[] { obj4, " and M.IM_DeliverDate BETWEEN ('", str, "') and ('", str2, "')" });
                }
                // Id filters use zero to mean no filter and write the numeric id straight into the
                // SQL text. CustId, Cust2Id, SuppId, SuppPartyId and AgentId below follow the same
                // pattern.
                if (ObjInvoiceFilter.PartyId != 0L)
                {
                    cmdText = cmdText + " and M.IM_CPartyId=" + ObjInvoiceFilter.PartyId;
                }
                if (ObjInvoiceFilter.CustId != 0L)
                {
                    cmdText = cmdText + " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                }
                if (ObjInvoiceFilter.Cust2Id != 0L)
                {
                    cmdText = cmdText + " and M.IM_Cust2Id=" + ObjInvoiceFilter.Cust2Id;
                }
                if (ObjInvoiceFilter.SuppId != 0L)
                {
                    cmdText = cmdText + " and M.IM_SuppId=" + ObjInvoiceFilter.SuppId;
                }
                if (ObjInvoiceFilter.SuppPartyId != 0L)
                {
                    cmdText = cmdText + " and M.IM_SPartyId=" + ObjInvoiceFilter.SuppPartyId;
                }
                // The literal "--All--" switches this filter off; any other value must equal
                // IM_Remarks2 exactly.
                if (ObjInvoiceFilter.StationType.ToString() != "--All--")
                {
                    cmdText = cmdText + " and M.IM_Remarks2=@StationType";
                    parameters.Add(new MySqlParameter("@StationType", ObjInvoiceFilter.StationType.ToString()));
                }
                if (ObjInvoiceFilter.AgentId != 0L)
                {
                    cmdText = cmdText + " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId;
                }
                // A null InvoiceNo is not equal to "", so it still adds the condition, and the ??
                // then binds an empty string, matching only invoices with an empty number.
                if (ObjInvoiceFilter.InvoiceNo != "")
                {
                    cmdText = cmdText + " and M.IM_InvoiceNo=@InvoiceNo";
                    parameters.Add(new MySqlParameter("@InvoiceNo", ObjInvoiceFilter.InvoiceNo ?? ""));
                }
                // This keeps only invoices whose IM_Prefix differs from the given value, so it
                // excludes that prefix rather than selecting it.
                if ((ObjInvoiceFilter.Suffix != null) && (ObjInvoiceFilter.Suffix.ToString() != ""))
                {
                    cmdText = cmdText + " and M.IM_Prefix !=@Suffix";
                    parameters.Add(new MySqlParameter("@Suffix", ObjInvoiceFilter.Suffix.ToString()));
                }
                // The text "null" is a sentinel that asks for rows whose LRNo is a single space.
                // Any other value is a prefix match, so "AB" finds "AB", "AB12" and "ABX".
                if (ObjInvoiceFilter.LRNo != "")
                {
                    if (ObjInvoiceFilter.LRNo.ToString() == "null")
                    {
                        cmdText = cmdText + " and M.IM_LRNo  = ' ' ";
                    }
                    else
                    {
                        cmdText = cmdText + " and M.IM_LRNo Like concat(@LRNo, '%')";
                        parameters.Add(new MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo));
                    }
                }
                // Same "null" sentinel as LRNo, but a real value must match the transport name
                // exactly rather than as a prefix.
                if (ObjInvoiceFilter.TransportName != "")
                {
                    if (ObjInvoiceFilter.TransportName.ToString() == "null")
                    {
                        cmdText = cmdText + " and M.IM_Transport  = ' ' ";
                    }
                    else
                    {
                        cmdText = cmdText + " and M.IM_Transport = @TransportName";
                        parameters.Add(new MySqlParameter("@TransportName", ObjInvoiceFilter.TransportName));
                    }
                }
                // City filters on AD.AD_City, so it tests the customer's or the supplier's city
                // depending on the CityFlag branch above. The "null" text again selects a single
                // space.
                if ((ObjInvoiceFilter.City != null) && (ObjInvoiceFilter.City != ""))
                {
                    if (ObjInvoiceFilter.City.ToString() == "null")
                    {
                        cmdText = cmdText + " and AD.AD_City  = ' ' ";
                    }
                    else
                    {
                        cmdText = cmdText + " and AD.AD_City  = @City";
                        parameters.Add(new MySqlParameter("@City", ObjInvoiceFilter.City));
                    }
                }
                // -1.0 means no bound, and both bounds are inclusive, so AmountFrom 500 with
                // AmountTo 1000 keeps bills of 500 through 1000.
                if (ObjInvoiceFilter.AmountFrom != -1.0)
                {
                    cmdText = cmdText + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                }
                if (ObjInvoiceFilter.AmountTo != -1.0)
                {
                    cmdText = cmdText + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                }
                if ((ObjInvoiceFilter.CustRefNo != null) && (ObjInvoiceFilter.CustRefNo.ToString() != ""))
                {
                    cmdText = cmdText + " and M.IM_CustRefNo=@CustRefNo";
                    parameters.Add(new MySqlParameter("@CustRefNo", ObjInvoiceFilter.CustRefNo.ToString()));
                }
                // Only the value "Due Bills" adds this condition. A bill is due when its date plus
                // IM_PymtDays days is on or before DueDate; for example, a 30-day bill qualifies
                // once DueDate is at least 30 days after its invoice date. DueDate is written in
                // yyyy/MM/dd form.
                if (((ObjInvoiceFilter.BillType != null) && (ObjInvoiceFilter.BillType != "")) && (ObjInvoiceFilter.BillType == "Due Bills"))
                {
                    cmdText = cmdText + " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "' ";
                }
                // Unlike the other ids, only positive user ids filter; zero or negative values add
                // nothing.
                if (ObjInvoiceFilter.UserId > 0L)
                {
                    cmdText = cmdText + " and M.IM_UserId=" + ObjInvoiceFilter.UserId;
                }
                // Closes the filtered inner query as A, so every filter above must be appended
                // before this line to take effect.
                cmdText = cmdText + "  ) A left join";
                // B sums reference amounts of type 'IS' per invoice, leaving out rows flagged 'SR'
                // but keeping rows whose flag is null, which NOT IN alone would drop. Because this
                // is a left join, an invoice with no such rows keeps null receipt columns.
                cmdText = cmdText + " (Select sum(R_Amt) RcvdAmount,R_Clear,R_Date,R_REfId,R_No  from reference where  R_RefType = 'IS' and (R_Flag not in ('SR') or R_Flag is null) group by R_RefId) B On B.R_RefId = A.IM_Id ";
                // C sums only the 'SR' rows of type 'IS' per invoice, so no reference row is
                // counted in both B and C. Its number column is exposed as SrNo.
                cmdText = cmdText + " left join (Select sum(R_Amt) SRAmt,R_Clear,R_Date,R_REfId,R_No SrNo from reference  where  R_RefType = 'IS'  and R_Flag = 'SR' group by R_RefId)  C on A.IM_Id = C.R_RefId ";
                // Ordering uses columns of A, the inner result.
                cmdText = cmdText + " Order By A.IM_Date, A.IM_InvNo ";
                MySqlCommand command = new MySqlCommand(cmdText, this.cn);
                // Only the text filters were collected as parameters. They are bound here in one
                // step, and each must match an @ name used in the text.
                command.Parameters.AddRange(parameters.ToArray());
                MySqlDataReader reader = command.ExecuteReader();
                try
                {
                // Each column is read by name and converted through its string form. A NULL in a
                // column that is parsed as a number gives an empty string that fails to convert,
                // which ends the whole call through the catch with a null result.
                while (reader.Read())
                {
                    Invoice item = new Invoice();
                    item.Id__IM_Id = Convert.ToInt64(reader["IM_Id"].ToString());
                    item.MacId__IM_MacId = Convert.ToInt32(reader["IM_MacId"].ToString());
                    item.RecordId__IM_RecId = Convert.ToInt32(reader["IM_RecId"].ToString());
                    item.UserId__IM_UserId = Convert.ToInt32(reader["IM_UserId"].ToString());
                    item.Type__IM_Type = reader["IM_Type"].ToString();
                    item.Prefix__IM_Prefix = reader["IM_Prefix"].ToString();
                    item.Suffix__IM_Suffix = reader["IM_Suffix"].ToString();
                    item.InvNo__IM_InvNo = Convert.ToInt32(reader["IM_InvNo"].ToString());
                    // Date columns are set only when their text is non-empty, so a NULL date
                    // leaves the property at whatever Invoice holds by default.
                    if ((reader["IM_Date"] != null) && (reader["IM_Date"].ToString() != ""))
                    {
                        item.Date__IM_Date = Convert.ToDateTime(reader["IM_Date"].ToString());
                    }
                    item.InvoiceNumber__IM_InvoiceNo = reader["IM_InvoiceNo"].ToString();
                    if ((reader["IM_EntryDate"] != null) && (reader["IM_EntryDate"].ToString() != ""))
                    {
                        item.EntryDate__IM_EntryDate = Convert.ToDateTime(reader["IM_EntryDate"].ToString());
                    }
                    item.OrderNo__IM_OrderNo = reader["IM_OrderNo"].ToString();
                    item.ChallanNo__IM_ChallanNo = reader["IM_ChallanNo"].ToString();
                    if ((reader["IM_ChallanDate"] != null) && (reader["IM_ChallanDate"].ToString() != ""))
                    {
                        item.ChallanDate__IM_ChallanDate = Convert.ToDateTime(reader["IM_ChallanDate"].ToString());
                    }
                    item.LRNo__IM_LRNo = reader["IM_LRNo"].ToString();
                    if ((reader["IM_LRDate"] != null) && (reader["IM_LRDate"].ToString() != ""))
                    {
                        item.LRDate__IM_LRDate = Convert.ToDateTime(reader["IM_LRDate"].ToString());
                    }
                    item.CustRefNo__IM_CustRefNo = reader["IM_CustRefNo"].ToString();
                    item.OtherRef__IM_OtherRef = reader["IM_OtherRef"].ToString();
                    item.BaleNo__IM_BaleNo = reader["IM_BaleNo"].ToString();
                    item.NoOFBale__IM_NoOfBale = int.Parse(reader["IM_NoOfBale"].ToString());
                    item.CashCredit__IM_CashCredit = reader["IM_CashCredit"].ToString();
                    // Account ids are parsed with both Convert.ToInt32 and int.Parse; both throw
                    // on empty text, so every id column must hold a number.
                    item.PartyId__IM_CPartyId = Convert.ToInt32(reader["IM_CPartyId"].ToString());
                    item.CustomerId__IM_CustId = int.Parse(reader["IM_CustId"].ToString());
                    item.Customer2Id__IM_Cust2Id = int.Parse(reader["IM_Cust2Id"].ToString());
                    item.CustomerAdd__IM_CustAdd = reader["IM_CustAdd"].ToString();
                    if ((reader["IM_DeliverDate"] != null) && (reader["IM_DeliverDate"].ToString() != ""))
                    {
                        item.DeliverDate__IM_DeliverDate = Convert.ToDateTime(reader["IM_DeliverDate"].ToString());
                    }
                    item.SuppPartyId__IM_SPartyId = Convert.ToInt32(reader["IM_SPartyId"].ToString());
                    item.SuppId__IM_SuppId = Convert.ToInt32(reader["IM_SuppId"].ToString());
                    item.SalesAccId__IM_SalesAccId = Convert.ToInt32(reader["IM_SalesAccId"].ToString());
                    item.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(reader["IM_SalesDrAccId"].ToString());
                    item.AgentId__IM_AgentId = Convert.ToInt32(reader["IM_AgentId"].ToString());
                    // These names come from the aliased account joins and the account_detail city
                    // of the inner query, not from invoice_master.
                    item.PartyNameCustomer = reader["PartyNameCustomer"].ToString();
                    item.CustName = reader["CustomerName"].ToString();
                    item.PartyNameSupplier = reader["PartyNameSupplier"].ToString();
                    item.SuppName = reader["SupplierName"].ToString();
                    item.AgentName = reader["AgentName"].ToString();
                    item.Customer2Name = reader["Cust2Name"].ToString();
                    item.City = reader["City"].ToString();
                    item.SubAgentId__IM_SubAgentId = Convert.ToInt32(reader["IM_SubAgentId"].ToString());
                    item.HasteId__IM_HasteId = Convert.ToInt32(reader["IM_HasteId"].ToString());
                    item.TransportName__IM_Transport = reader["IM_Transport"].ToString();
                    item.From__IM_From = reader["IM_From"].ToString();
                    item.To__IM_To = reader["IM_To"].ToString();
                    item.DeliveryAt__IM_DeliveryAt = reader["IM_DeliveryAt"].ToString();
                    item.Freight__IM_Freight = reader["IM_Freight"].ToString();
                    item.Weight__IM_Weight = reader["IM_Weight"].ToString();
                    item.Courier__IM_Courier = reader["IM_Courier"].ToString();
                    item.Insurance__IM_Insurance = reader["IM_Insurance"].ToString();
                    item.Rno__IM_RNo = reader["IM_Rno"].ToString();
                    item.Remarks1__IM_Remarks1 = reader["IM_Remarks1"].ToString();
                    item.Remarks2__IM_Remarks2 = reader["IM_Remarks2"].ToString();
                    item.Remarks3__IM_Remarks3 = reader["IM_Remarks3"].ToString();
                    item.Note1__IM_Note1 = reader["IM_Note1"].ToString();
                    item.Note2__IM_Note2 = reader["IM_Note2"].ToString();
                    item.Note3__IM_Note3 = reader["IM_Note3"].ToString();
                    // The amounts come in blocks: TotalAmt01, five charges, TotalAmt02, five
                    // taxes, TotalAmt03, five charges, TotalAmt04, five taxes, TotalAmt05, five
                    // charges, then TotalAmt06. Each Perc value is kept as text, while each Amt is
                    // parsed as a double.
                    item.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(reader["IM_TotalAmt01"].ToString());
                    item.Charges01Desc__IM_Charges01Desc = reader["IM_Charges01Desc"].ToString();
                    item.Charges01Perc__IM_Charges01Perc = reader["IM_Charges01Perc"].ToString();
                    item.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(reader["IM_Charges01Amt"].ToString());
                    item.Charges02Desc__IM_Charges02Desc = reader["IM_Charges02Desc"].ToString();
                    item.Charges02Perc__IM_Charges02Perc = reader["IM_Charges02Perc"].ToString();
                    item.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(reader["IM_Charges02Amt"].ToString());
                    item.Charges03Desc__IM_Charges03Desc = reader["IM_Charges03Desc"].ToString();
                    item.Charges03Perc__IM_Charges03Perc = reader["IM_Charges03Perc"].ToString();
                    item.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(reader["IM_Charges03Amt"].ToString());
                    item.Charges04Desc__IM_Charges04Desc = reader["IM_Charges04Desc"].ToString();
                    item.Charges04Perc__IM_Charges04Perc = reader["IM_Charges04Perc"].ToString();
                    item.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(reader["IM_Charges04Amt"].ToString());
                    item.Charges05Desc__IM_Charges05Desc = reader["IM_Charges05Desc"].ToString();
                    item.Charges05Perc__IM_Charges05Perc = reader["IM_Charges05Perc"].ToString();
                    item.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(reader["IM_Charges05Amt"].ToString());
                    item.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(reader["IM_TotalAmt02"].ToString());
                    item.Tax01Desc__IM_Tax01Desc = reader["IM_Tax01Desc"].ToString();
                    item.Tax01Perc__IM_Tax01Perc = reader["IM_Tax01Perc"].ToString();
                    item.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(reader["IM_Tax01Amt"].ToString());
                    item.Tax02Desc__IM_Tax02Desc = reader["IM_Tax02Desc"].ToString();
                    item.Tax02Perc__IM_Tax02Perc = reader["IM_Tax02Perc"].ToString();
                    item.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(reader["IM_Tax02Amt"].ToString());
                    item.Tax03Des__IM_Tax03Desc = reader["IM_Tax03Desc"].ToString();
                    item.Tax03Perc__IM_Tax03Perc = reader["IM_Tax03Perc"].ToString();
                    item.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(reader["IM_Tax03Amt"].ToString());
                    item.Tax04Desc__IM_Tax04Desc = reader["IM_Tax04Desc"].ToString();
                    item.Tax04Perc__IM_Tax04Perc = reader["IM_Tax04Perc"].ToString();
                    item.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(reader["IM_Tax04Amt"].ToString());
                    item.Tax05Desc__IM_Tax05Desc = reader["IM_Tax05Desc"].ToString();
                    item.Tax05Perc__IM_Tax05Perc = reader["IM_Tax05Perc"].ToString();
                    item.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(reader["IM_Tax05Amt"].ToString());
                    item.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(reader["IM_TotalAmt03"].ToString());
                    item.Charges06Desc__IM_Charges06Desc = reader["IM_Charges06Desc"].ToString();
                    item.Charges06Perc__IM_Charges06Perc = reader["IM_Charges06Perc"].ToString();
                    item.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(reader["IM_Charges06Amt"].ToString());
                    item.Charges07Desc__IM_Charges07Desc = reader["IM_Charges07Desc"].ToString();
                    item.Charges07Perc__IM_Charges07Perc = reader["IM_Charges07Perc"].ToString();
                    item.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(reader["IM_Charges07Amt"].ToString());
                    item.Charges08Desc__IM_Charges08Desc = reader["IM_Charges08Desc"].ToString();
                    item.Charges08Perc__IM_Charges08Perc = reader["IM_Charges08Perc"].ToString();
                    item.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(reader["IM_Charges08Amt"].ToString());
                    item.Charges09Desc__IM_Charges09Desc = reader["IM_Charges09Desc"].ToString();
                    item.Charges09Perc__IM_Charges09Perc = reader["IM_Charges09Perc"].ToString();
                    item.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(reader["IM_Charges09Amt"].ToString());
                    item.Charges10Desc__IM_Charges10Desc = reader["IM_Charges10Desc"].ToString();
                    item.Charges10Perc__IM_Charges10Perc = reader["IM_Charges10Perc"].ToString();
                    item.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(reader["IM_Charges10Amt"].ToString());
                    item.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(reader["IM_TotalAmt04"].ToString());
                    item.tax06Desc__IM_Tax06Desc = reader["IM_Tax06Desc"].ToString();
                    item.Tax06Perc__IM_Tax06Perc = reader["IM_Tax06Perc"].ToString();
                    item.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(reader["IM_Tax06Amt"].ToString());
                    item.tax07Desc__IM_Tax07Desc = reader["IM_Tax07Desc"].ToString();
                    item.Tax07Perc__IM_Tax07Perc = reader["IM_Tax07Perc"].ToString();
                    item.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(reader["IM_Tax07Amt"].ToString());
                    item.tax08Desc__IM_Tax08Desc = reader["IM_Tax08Desc"].ToString();
                    item.Tax08Perc__IM_Tax08Perc = reader["IM_Tax08Perc"].ToString();
                    item.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(reader["IM_Tax08Amt"].ToString());
                    item.tax09Desc__IM_Tax09Desc = reader["IM_Tax09Desc"].ToString();
                    item.Tax09Perc__IM_Tax09Perc = reader["IM_Tax09Perc"].ToString();
                    item.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(reader["IM_Tax09Amt"].ToString());
                    item.tax10Desc__IM_Tax10Desc = reader["IM_Tax10Desc"].ToString();
                    item.Tax10Perc__IM_Tax10Perc = reader["IM_Tax10Perc"].ToString();
                    item.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(reader["IM_Tax10Amt"].ToString());
                    item.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(reader["IM_TotalAmt05"].ToString());
                    item.Charges11Desc__IM_Charges11Desc = reader["IM_Charges11Desc"].ToString();
                    item.Charges11Perc__IM_Charges11Perc = reader["IM_Charges11Perc"].ToString();
                    item.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(reader["IM_Charges11Amt"].ToString());
                    item.Charges12Desc__IM_Charges12Desc = reader["IM_Charges12Desc"].ToString();
                    item.Charges12Perc__IM_Charges12Perc = reader["IM_Charges12Perc"].ToString();
                    item.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(reader["IM_Charges12Amt"].ToString());
                    item.Charges13Desc__IM_Charges13Desc = reader["IM_Charges13Desc"].ToString();
                    item.Charges13Perc__IM_Charges13Perc = reader["IM_Charges13Perc"].ToString();
                    item.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(reader["IM_Charges13Amt"].ToString());
                    item.Charges14Desc__IM_Charges14Desc = reader["IM_Charges14Desc"].ToString();
                    item.Charges14Perc__IM_Charges14Perc = reader["IM_Charges14Perc"].ToString();
                    item.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(reader["IM_Charges14Amt"].ToString());
                    item.Charges15Desc__IM_Charges15Desc = reader["IM_Charges15Desc"].ToString();
                    item.Charges15Perc__IM_Charges15Perc = reader["IM_Charges15Perc"].ToString();
                    item.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(reader["IM_Charges15Amt"].ToString());
                    item.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(reader["IM_TotalAmt06"].ToString());
                    item.RoundOff__IM_RndOff = Convert.ToDouble(reader["IM_RndOff"].ToString());
                    // TotalQty is the sum of IT_PCs from the tb subquery, not a column of
                    // invoice_master.
                    item.TotalQuntityBill = Convert.ToDouble(reader["TotalQty"].ToString());
                    item.BillAmt__IM_BillAmt = Convert.ToDouble(reader["IM_BillAmt"].ToString());
                    // RcvdAmount is null when the left join to B found no receipt rows, and the
                    // empty-string check turns that into 0.0.
                    if ((reader["RcvdAmount"] != null) && (reader["RcvdAmount"].ToString() != ""))
                    {
                        item.ReceivedAmount = Convert.ToDouble(reader["RcvdAmount"].ToString());
                    }
                    else
                    {
                        item.ReceivedAmount = 0.0;
                    }
                    // When there is no receipt row, the date, clear and number columns are empty
                    // and these properties are left unassigned.
                    if ((reader["R_Date"] != null) && (reader["R_Date"].ToString() != ""))
                    {
                        item.RcvdDate__IM_RcvdDate = Convert.ToDateTime(reader["R_Date"].ToString());
                    }
                    if ((reader["R_Clear"] != null) && (reader["R_Clear"].ToString() != ""))
                    {
                        item.ReceivedClear = reader["R_Clear"].ToString();
                    }
                    // Pending is computed only when something was received: a bill of 1000 with
                    // 400 received gives 600. With nothing received, PendingAmount is not assigned
                    // here.
                    if (item.ReceivedAmount != 0.0)
                    {
                        item.PendingAmount = item.BillAmt__IM_BillAmt - item.ReceivedAmount;
                    }
                    // VoucherNo falls back to an empty string, so this step never leaves it
                    // unassigned.
                    if ((reader["R_No"] != null) && (reader["R_No"].ToString() != ""))
                    {
                        item.VoucherNo = reader["R_No"].ToString();
                    }
                    else
                    {
                        item.VoucherNo = "";
                    }
                    // When the invoice has an SR total, its number replaces the receipt voucher
                    // number set just above, or clears it if the number is empty. SRAmt itself
                    // stays unassigned when there is no SR row.
                    if ((reader["SRAmt"] != null) && (reader["SRAmt"].ToString() != ""))
                    {
                        item.SRAmt = Convert.ToDouble(reader["SRAmt"].ToString());
                        if ((reader["SRNo"] != null) && (reader["SRNo"].ToString() != ""))
                        {
                            item.VoucherNo = reader["SRNo"].ToString();
                        }
                        else
                        {
                            item.VoucherNo = "";
                        }
                    }
                    // Get_Amount receives the invoice id and the item by reference, so it can
                    // change this item. It runs while this reader is still open, and any field it
                    // sets that is also assigned below is overwritten by those lines.
                    if (item.ReceivedAmount > 0.0)
                    {
                        this.Get_Amount(item.Id__IM_Id, ref item);
                    }
                    item.AddInStock__IM_AddInStock = reader["IM_AddInStock"].ToString();
                    // VoucherId is parsed as a 64-bit value, while the other ids in this row are
                    // 32-bit.
                    item.VoucherId__IM_VoucherId = Convert.ToInt64(reader["IM_VoucherId"].ToString());
                    item.PymtDays__IM_PymtDays = Convert.ToInt32(reader["IM_PymtDays"].ToString());
                    item.PaymentRemarks__IM_PaymentRemarks = reader["IM_PaymentRemarks"].ToString();
                    // ChallanIds is copied only when non-empty; otherwise the property keeps its
                    // default.
                    if ((reader["IM_ChallanIds"] != null) && (reader["IM_ChallanIds"].ToString() != ""))
                    {
                        item.ChallanId__IM_ChallanIds = reader["IM_ChallanIds"].ToString();
                    }
                    item.Paid__IM_Paid = reader["IM_Paid"].ToString();
                    item.Cleared__IM_Cleared = reader["IM_Cleared"].ToString();
                    // This replaces the NoOFBale value read from IM_NoOfBale earlier with the
                    // Bales sum of IT_Desc1 from the transaction subquery, so the final count
                    // comes from the transaction rows. int.Parse accepts only whole-number text
                    // here.
                    item.NoOFBale__IM_NoOfBale = int.Parse(reader["Bales"].ToString());
                    item.CommPer__IM_CommPer = Convert.ToDouble(reader["IM_CommPer"].ToString());
                    item.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(reader["IM_AgentCommPer"].ToString());
                    list.Add(item);
                }
                }
                finally
                {
                    // The reader is closed whether reading ends normally or throws.
                    reader.Close();
                }
                // This is reached only after every row has been mapped without error.
                return list;
            }
            catch (Exception exception)
            {
                // The log text joins the runtime class name, this method's name, the exception
                // message and its source.
                this.LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                // The message box blocks until it is dismissed, so the error is written to the log
                // only afterwards, and the caller receives null only then.
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                // Callers must check for null, which stands for failure and is distinct from an
                // empty list.
                return null;
            }
        }
    }
}
