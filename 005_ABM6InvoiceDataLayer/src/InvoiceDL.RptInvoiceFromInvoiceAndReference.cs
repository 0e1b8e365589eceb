/*
 * Copies filtered billing rows from the database into Rpt_InvoiceCMP report records, one record
 * per result row, each handed to ObjAmiDL.Save. Each of the two methods picks a connection from
 * DBName, builds one SQL string with optional customer, agent and city filters, fills a DataTable,
 * closes the connection, and then maps every row to a new record marked "New".
 * InsertData_FromInvoice_ToRptInvoice reads invoice_master rows tied to uncleared 'I' reference
 * rows, and InsertData_FromReferenceBill_ToRptInvoice reads uncleared 'IO' reference rows. The
 * methods share the class's connection field, objCmp, ObjAmiDL, LogMessage and oGlobal, and each
 * catches every exception, shows it in a message box and writes it to the exception log.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Data;
using MySql.Data.MySqlClient;
using ABM6_Invoice.Defination;
using ABM6_Item.DataLayer;
using Weldano;
using LorraTor;
using ABM6_Challan.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Gets its result in two phases: a single query brings every matching invoice with
        /// customer and agent names, city and summed receipts into DtInsert, and then each row
        /// becomes one saved Rpt_InvoiceCMP. FromDate and ToDate bound the invoice date, inclusive
        /// at both ends. A CustId or AgentId of zero or less means no filter on that field.
        /// </summary>
        public void InsertData_FromInvoice_ToRptInvoice(InvoiceFilter ObjFilter, string DBName, string CmpName)
        {

            try
            {

                DataTable DtInsert = new DataTable();
                // The yyyy-MM-dd form matches what MySQL's date() returns, so the BETWEEN below
                // compares whole calendar days.
                string StartDate = ObjFilter.FromDate.ToString("yyyy-MM-dd");
                string ToDate = ObjFilter.ToDate.ToString("yyyy-MM-dd");
                //======================================Function Name =============================
                /*
                 * InsertData_FromInvoice_ToRptInvoice() is used for  get filter records from invoice_master table and store into rpt_invoicecmp.
                 */

                //=======================================================
                #region StringSearch
                string StringSearch = "";
                // An empty DBName means the default reader connection and oGlobal.CmpName on every
                // record; any other value opens that database and stamps the CmpName argument
                // instead. The same test is repeated inside the loop, so the two choices stay
                // paired.
                if (DBName == "")
                {
                    cn = objCmp.ConnectForReader();
                }
                else
                {
                    cn = objCmp.ConnectForNewConnection(DBName);
                }

                StringSearch = "";
                // The inner query A is wrapped so that the three left joins can add amounts per
                // invoice and per customer; ifnull turns a missing join into 0, so RcvdAmt,
                // TotalRcvd and VchAmt are never null, while B.R_Date stays null when an invoice
                // has no receipt rows.
                StringSearch = StringSearch + " select A.*,ifnull(B.RcvdAmt,0) RcvdAmt,ifnull(R1.TotalRcvd,0) TotalRcvd,ifnull(V.VchAmt,0) VchAmt ,B.R_Date  "
                    +Environment.NewLine
                    + " from ( "
                    + Environment.NewLine
                     + " select IM.*,AM.AM_AccName CustName,AM1.AM_AccName Agentname,AD.AD_City CustCity  "
                     +Environment.NewLine
                     + "  from  invoice_master IM,reference R ,   account_master AM  , account_master AM1 ,  account_detail AD "
                     +Environment.NewLine
                     + "  WHERE   IM.IM_CUstId = AM.AM_AccId and IM.IM_AgentId = AM1.AM_AccId "
                     + Environment.NewLine
                     + "  and IM.IM_CUstId = AD.AD_AccId AND  R.R_Type = 'I' AND R.R_Clear != 'T'  AND IM.IM_Id =R.R_Id "
                     +Environment.NewLine;
                    
                // Inner join on account_master twice (customer and agent) and on account_detail,
                // so an invoice whose customer, agent or detail row is missing is left out
                // entirely. Each matching 'I' reference row with the same id gives its own result
                // row.
                if (ObjFilter.CustId > 0)
                {
                    StringSearch += " and IM.IM_CustId = "+ ObjFilter.CustId;                
                }
                if(ObjFilter.AgentId > 0)  
                {
                    StringSearch += " and IM.IM_AgentId = " + ObjFilter.AgentId;                
               }
                // City must not be null, since reading Length would throw and the catch below
                // would report it; an empty City adds no filter.
                if (ObjFilter.City.Length > 0)
                {
                    // The city is bound as the @City parameter at the adapter below rather than
                    // pasted into the text.
                    StringSearch +=" and AD.AD_City = @City";                
                }
                 // The date range is always applied, whatever other filters are set.
                 StringSearch = StringSearch + "  and date(IM.IM_Date) BETWEEN " +
                   "('" + StartDate + "') and ('" + ToDate + "')" + Environment.NewLine
                   + "  ORDER BY IM.IM_Date, IM.IM_InvoiceNo) A "
                   + Environment.NewLine
                   + " left join "
                    +Environment.NewLine
                   + " (select Sum(R_Amt) RcvdAmt,R_RefId,R_Date from reference where R_RefType = 'I' "
                    +Environment.NewLine
                   + "  group by R_RefId ) B On "
                    +Environment.NewLine
                   + "  A.IM_Id = B.R_RefId "
                    +Environment.NewLine
                    + "  left join  "
                    +Environment.NewLine
                    + "  (select Sum(V_Amt) VchAmt,V_AccId  from vouchers "
                    +Environment.NewLine
                    + "  where V_EntryType = 'RCPT'  Group by V_AccId) V "
                    +Environment.NewLine
                    + " on A.IM_CustId = V.V_ACCId "
                    +Environment.NewLine
                    + " left join  "
                    +Environment.NewLine
                    + " (select Sum(R_Amt) TotalRcvd,R_AccId  from reference "
                    +Environment.NewLine
                    + "  where R_Type = 'RCPT'  Group by R_AccId) R1 "
                    +Environment.NewLine
                    + " on A.IM_CustId = R1.R_AccId "
                    +Environment.NewLine;
                // Fill builds DtInsert's columns from the result set, so the column names read in
                // the loop must match the aliases and table columns in this query.
                MySqlDataAdapter Da1 = new MySqlDataAdapter(StringSearch, cn);
                Da1.SelectCommand.Parameters.AddWithValue("@City", ObjFilter.City);
                Da1.Fill(DtInsert);
                // The connection is closed before the loop, so all per-row work below runs on the
                // filled DataTable alone.
                cn.Close();
                #endregion
                // No rows means nothing is saved and the method returns quietly.
                for (int i = 0; i < DtInsert.Rows.Count; i++)
                {

                    Rpt_InvoiceCMP ObjData = new Rpt_InvoiceCMP();
                    // ToString of a DBNull value is an empty string, and Convert.ToInt32 or
                    // ToInt64 of an empty string throws, so every column converted without an
                    // empty-string guard must hold a value in the database. The guarded columns
                    // simply leave the property unset when empty.
                    ObjData.Id__IM_Id = Convert.ToInt64(DtInsert.Rows[i]["IM_Id"].ToString());
                    // MacId comes from oGlobal, not from the row, so every record saved in one run
                    // carries the same value.
                    ObjData.MacId__IM_MacId = oGlobal.MacId;
                    ObjData.RecordId__IM_RecId = Convert.ToInt32(DtInsert.Rows[i]["IM_RecId"].ToString());
                    ObjData.UserId__IM_UserId = Convert.ToInt32(DtInsert.Rows[i]["IM_UserId"].ToString());
                    ObjData.Type__IM_Type = (DtInsert.Rows[i]["IM_Type"].ToString());
                    // The null test never fails for a DataRow field; the empty-string test is what
                    // catches DBNull here and in the other guarded fields.
                    if(DtInsert.Rows[i]["IM_TaxTypeId"]!=null && DtInsert.Rows[i]["IM_TaxTypeId"].ToString()!="")
                    ObjData.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(DtInsert.Rows[i]["IM_TaxTypeId"].ToString());
                    if (DtInsert.Rows[i]["IM_InvoiceTypeId"] != null && DtInsert.Rows[i]["IM_InvoiceTypeId"].ToString() != "")
                    ObjData.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(DtInsert.Rows[i]["IM_InvoiceTypeId"].ToString());
                    ObjData.InvNo__IM_InvNo = Convert.ToInt32(DtInsert.Rows[i]["IM_InvNo"].ToString());
                    if (DtInsert.Rows[i]["IM_Date"] != null && DtInsert.Rows[i]["IM_Date"].ToString() != "")
                        ObjData.Date__IM_Date = Convert.ToDateTime(DtInsert.Rows[i]["IM_Date"].ToString());
                    ObjData.InvoiceNumber__IM_InvoiceNo = DtInsert.Rows[i]["IM_InvoiceNo"].ToString();
                    // With the INI key missing, the default "T" applies and the prefix is added.
                    // Example: prefix "A" and number "105" give "A - 105"; an empty prefix still
                    // gives " - 105".
                    if (ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceList", "SetPrefix", "T") == "T")
                    {
                        string Prefix = DtInsert.Rows[i]["IM_Prefix"].ToString();
                        ObjData.InvoiceNumber__IM_InvoiceNo = Prefix + " - " + ObjData.InvoiceNumber__IM_InvoiceNo;
                    }
                    // Unlike the prefix, the suffix is added only when it is non-empty. Example:
                    // "A - 105" with suffix "24" becomes "A - 105 - 24".
                    if (DtInsert.Rows[i]["IM_Suffix"] != null && DtInsert.Rows[i]["IM_Suffix"].ToString() != "")
                    {
                        string Suffix = DtInsert.Rows[i]["IM_Suffix"].ToString();
                        ObjData.InvoiceNumber__IM_InvoiceNo = ObjData.InvoiceNumber__IM_InvoiceNo + " - " + Suffix;
                    }

                    if (DtInsert.Rows[i]["IM_EntryDate"] != null && DtInsert.Rows[i]["IM_EntryDate"].ToString() != "")
                        ObjData.EntryDate__IM_EntryDate = Convert.ToDateTime(DtInsert.Rows[i]["IM_EntryDate"].ToString());
                    ObjData.OrderNo__IM_OrderNo = DtInsert.Rows[i]["IM_OrderNo"].ToString();
                    if (DtInsert.Rows[i]["IM_OrderDate"] != null && DtInsert.Rows[i]["IM_OrderDate"].ToString() != "")
                        ObjData.OrderDate__IM_OrderDate = Convert.ToDateTime(DtInsert.Rows[i]["IM_OrderDate"].ToString());
                    ObjData.ChallanNo__IM_ChallanNo = DtInsert.Rows[i]["IM_ChallanNo"].ToString();
                    if (DtInsert.Rows[i]["IM_ChallanDate"] != null && DtInsert.Rows[i]["IM_ChallanDate"].ToString() != "")
                        ObjData.ChallanDate__IM_ChallanDate = Convert.ToDateTime(DtInsert.Rows[i]["IM_ChallanDate"].ToString());
                    ObjData.LRNo__IM_LRNo = DtInsert.Rows[i]["IM_LRNo"].ToString();
                    if (DtInsert.Rows[i]["IM_LRDate"] != null && DtInsert.Rows[i]["IM_LRDate"].ToString() != "")
                        ObjData.LRDate__IM_LRDate = Convert.ToDateTime(DtInsert.Rows[i]["IM_LRDate"].ToString());
                    ObjData.CustRefNo__IM_CustRefNo = DtInsert.Rows[i]["IM_CustRefNo"].ToString();
                    ObjData.OtherRef__IM_OtherRef = DtInsert.Rows[i]["IM_OtherRef"].ToString();
                    ObjData.BaleNo__IM_BaleNo = DtInsert.Rows[i]["IM_BaleNo"].ToString();
                    ObjData.NoOfBale__IM_NoOfBale = DtInsert.Rows[i]["IM_NoOfBale"].ToString();
                    ObjData.CashCredit__IM_CashCredit = DtInsert.Rows[i]["IM_CashCredit"].ToString();
                    ObjData.PartyId__IM_CPartyId = Convert.ToInt32(DtInsert.Rows[i]["IM_CPartyId"].ToString());
                    ObjData.CustomerId__IM_CustId = Convert.ToInt32(DtInsert.Rows[i]["IM_CustId"].ToString());
                    if (DtInsert.Rows[i]["IM_DeliverDate"] != null && DtInsert.Rows[i]["IM_DeliverDate"].ToString() != "")
                        ObjData.DeliverDate__IM_DeliverDate = Convert.ToDateTime(DtInsert.Rows[i]["IM_DeliverDate"].ToString());
                    ObjData.CustomerAddress1__IM_CustAdd1 = DtInsert.Rows[i]["IM_CustAdd"].ToString();
                    ObjData.PartyId__IM_CPartyId = Convert.ToInt32(DtInsert.Rows[i]["IM_CPartyId"].ToString());
                    ObjData.SuppPartyId__IM_SPartyId = Convert.ToInt32(DtInsert.Rows[i]["IM_SPartyId"].ToString());
                    ObjData.SuppId__IM_SuppId = Convert.ToInt32(DtInsert.Rows[i]["IM_SuppId"].ToString());
                    // CustCity comes from account_detail through the query alias, not from an
                    // invoice_master column.
                    ObjData.CustCity__IM_CustCity = DtInsert.Rows[i]["CustCity"].ToString();

                    ObjData.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(DtInsert.Rows[i]["IM_SalesDrAccId"].ToString());
                    ObjData.AgentId__IM_AgentId = Convert.ToInt32(DtInsert.Rows[i]["IM_AgentId"].ToString());
                    ObjData.SubAgentId__IM_SubAgentId = Convert.ToInt32(DtInsert.Rows[i]["IM_SubAgentId"].ToString());
                    ObjData.HasteId__IM_HasteId = Convert.ToInt32(DtInsert.Rows[i]["IM_HasteId"].ToString());
                    // GetAgentName runs once per row with HasteId, so the name is looked up
                    // separately for each record.
                    ObjData.HasteName__IM_HasteName = GetAgentName(ObjData.HasteId__IM_HasteId);
                    ObjData.TransportName__IM_Transport = DtInsert.Rows[i]["IM_Transport"].ToString();
                    ObjData.From__IM_From = DtInsert.Rows[i]["IM_From"].ToString();
                    ObjData.To__IM_To = DtInsert.Rows[i]["IM_To"].ToString();
                    ObjData.DeliveryAt__IM_DeliveryAt = DtInsert.Rows[i]["IM_DeliveryAt"].ToString();
                    ObjData.Freight__IM_Freight = DtInsert.Rows[i]["IM_Freight"].ToString();
                    ObjData.Weight__IM_Weight = DtInsert.Rows[i]["IM_Weight"].ToString();
                    ObjData.Courier__IM_Courier = DtInsert.Rows[i]["IM_Courier"].ToString();
                    ObjData.Insurance__IM_Insurance = DtInsert.Rows[i]["IM_Insurance"].ToString();
                    ObjData.Rno__IM_RNo = (DtInsert.Rows[i]["IM_Rno"].ToString());

                    ObjData.Remarks1__IM_Remarks1 = DtInsert.Rows[i]["IM_Remarks1"].ToString();
                    ObjData.Remarks2__IM_Remarks2 = DtInsert.Rows[i]["IM_Remarks2"].ToString();
                    ObjData.Remarks3__IM_Remarks3 = DtInsert.Rows[i]["IM_Remarks3"].ToString();
                    ObjData.Note1__IM_Note1 = DtInsert.Rows[i]["IM_Note1"].ToString();
                    ObjData.Note2__IM_Note2 = DtInsert.Rows[i]["IM_Note2"].ToString();
                    ObjData.Note3__IM_Note3 = DtInsert.Rows[i]["IM_Note3"].ToString();
                    // Round-off and bill amount are converted unguarded, so a null in either
                    // column throws and ends the whole run.
                    ObjData.RoundOff__IM_RndOff = Convert.ToDouble(DtInsert.Rows[i]["IM_RndOff"].ToString());
                    ObjData.BillAmt__IM_BillAmt = Convert.ToDouble(DtInsert.Rows[i]["IM_BillAmt"].ToString());
                    // NetAmt receives the summed receipts from join B, not a net of the bill.
                    // Because of ifnull this is never empty: two receipts of 300 and 200 give 500,
                    // and none gives 0.
                    if (DtInsert.Rows[i]["RcvdAmt"] != null && DtInsert.Rows[i]["RcvdAmt"].ToString() != "")
                        ObjData.NetAmt__IM_NetAmt = Convert.ToDouble(DtInsert.Rows[i]["RcvdAmt"].ToString());
                    // R_Date comes from join B and is empty when the invoice has no receipt rows,
                    // leaving RcvdDate unset.
                    if (DtInsert.Rows[i]["R_Date"] != null && DtInsert.Rows[i]["R_Date"].ToString() != "")
                        ObjData.RcvdDate__IM_RcvdDate = Convert.ToDateTime(DtInsert.Rows[i]["R_Date"].ToString());
                    ObjData.AddInStock__IM_AddInStock = DtInsert.Rows[i]["IM_AddInStock"].ToString();
                    ObjData.VoucherId__IM_VoucherId = Convert.ToInt64(DtInsert.Rows[i]["IM_VoucherId"].ToString());
                    ObjData.PymtDays__IM_PymtDays = Convert.ToInt32(DtInsert.Rows[i]["IM_PymtDays"].ToString());
                    ObjData.PaymentRemarks__IM_PaymentRemarks = DtInsert.Rows[i]["IM_PaymentRemarks"].ToString();

                    if (DtInsert.Rows[i]["IM_ChallanIds"] != null && DtInsert.Rows[i]["IM_ChallanIds"].ToString() != "")
                        ObjData.ChallanId__IM_ChallanIds = DtInsert.Rows[i]["IM_ChallanIds"].ToString();
                    ObjData.Paid__IM_Paid = DtInsert.Rows[i]["IM_Paid"].ToString();
                    ObjData.Cleared__IM_Cleared = DtInsert.Rows[i]["IM_Cleared"].ToString();

                    ObjData.PymtDays__IM_PymtDays = Convert.ToInt32(DtInsert.Rows[i]["IM_PymtDays"].ToString());

                    if (DtInsert.Rows[i]["IM_NetPymtDays"] != null && DtInsert.Rows[i]["IM_NetPymtDays"].ToString() != "")
                        ObjData.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(DtInsert.Rows[i]["IM_NetPymtDays"].ToString());
                    // The words are built from BillAmt set above, so that assignment must come
                    // first; " only /-" is then appended to whatever CurrencyToWord returns.
                    string AmountInWords = AmiGridView.CurrencyToWord(ObjData.BillAmt__IM_BillAmt, "");
                    ObjData.BillAmountInWords__IM_BillAountInWords = AmountInWords + " only /-";
                    ObjData.CustomerName__IM_CustName = DtInsert.Rows[i]["CustName"].ToString();
                    // The query alias is "Agentname"; DataRow column lookup by name falls back to
                    // a case-insensitive match.
                    ObjData.AgentName__IM_AgentName = DtInsert.Rows[i]["Agentname"].ToString();
                    if (DBName == "")
                    {
                        ObjData.CmpName__IM_CmpName = oGlobal.CmpName;
                    }
                    else
                    {
                        ObjData.CmpName__IM_CmpName = CmpName;
                    }

                    // SaveFlag "New" is passed with every record, so each run hands ObjAmiDL.Save
                    // a fresh set of records.
                    ObjData.SaveFlag = "New";
                    AmiData ObjInsert = new AmiData();
                    // The Rpt_InvoiceCMP is assigned to an AmiData variable, so Save receives it
                    // through its AmiData type.
                    ObjInsert = ObjData;
                    ObjAmiDL.Save(ObjInsert);

                }
            }
            catch (Exception Exc)
            {
                // An exception from the query or from any row ends the method, so the rows after
                // the failing one are not processed. The message names the class and method and is
                // both shown to the user and written to the log.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " +
                                 Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Works like the invoice method but reads only the reference table. It turns each
        /// uncleared 'IO' row into one Rpt_InvoiceCMP with receipts summed from the 'IO' rows that
        /// refer to it. The period is matched by month number only, and the year is not used.
        /// </summary>
        public void InsertData_FromReferenceBill_ToRptInvoice(InvoiceFilter ObjInvoiceFilter, string DBName, string CmpName)
        {
            try
            {

                DataTable DtInsert = new DataTable();

                string StringSearch = "";
                // Same connection and company-name pairing as in the invoice method: an empty
                // DBName uses the reader connection and oGlobal.CmpName.
                if (DBName == "")
                {
                    cn = objCmp.ConnectForReader();
                }
                else
                {
                    cn = objCmp.ConnectForNewConnection(DBName);
                }
                //======================================Function Name =============================
                /*
                 * InsertData_FromReferenceBill_ToRptInvoice() is used for  get filter records from Refrence table and store into rpt_invoicecmp.
                 */

                //=======================================================
                #region StringSearch

                StringSearch = "";

                // PendAmt is the row amount minus its receipts: an R_Amt of 1000 with 400 received
                // gives 600, and with no receipts RcvdAmt is 0 and PendAmt is 1000. RcvdClear
                // falls back to 'F' when no receipt group joins.
                StringSearch = " SELECT *,IFNULL(RcvdAmount,0) RcvdAmt,(A.R_Amt - IFNULL(RcvdAmount,0)) PendAmt,IFNULL(b.R_Clear,'F') RcvdClear from ";
                // The inner joins to the customer and agent accounts need matching ids, so R_AccId
                // and R_AgentId are never null in the result, and the int.Parse calls below can
                // rely on that.
                StringSearch += " (select R.*,C.AM_AccName CustName,A.AM_AccName AgentName ,AD.AD_City City from reference R, account_master C,account_master A,account_detail AD  ";
                StringSearch += " where ";
                StringSearch += " R.R_AccId = AD.AD_AccId and R.R_AccId = C.AM_AccId and R.R_AgentId = A.AM_AccId  ";
                // An AmiMonthId of zero allows every month, so no date limit is applied. Otherwise
                // only the month numbers of FromDate and ToDate are compared: 4 to 6 matches April
                // through June of any year, and a later start month such as 11 to 2 matches no
                // rows.
                if (ObjInvoiceFilter.AmiMonthId == 0)
                {
                    StringSearch += "  and month(R.R_Date)  between ('1') and ('12')   ";
                }
                else
                {
                    StringSearch += "  and month(R.R_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and " +   
                        "('" + ObjInvoiceFilter.ToDate.Month + "')   ";
                }

                // As in the invoice method, zero or less for CustId or AgentId means no filter,
                // and City must not be null.
                if (ObjInvoiceFilter.CustId > 0)
                    StringSearch += " and R.R_AccId=" + ObjInvoiceFilter.CustId;
                if (ObjInvoiceFilter.AgentId > 0)
                    StringSearch += " and R.R_AgentId=" + ObjInvoiceFilter.AgentId;
                if (ObjInvoiceFilter.City.Length > 0)
                    StringSearch += " and AD.AD_City = @City";
                // In SQL, != 'T' is not true for a null R_Clear, so rows with a null clear flag
                // are left out along with cleared ones, here and in the invoice query.
                StringSearch += " and R.R_Type = 'IO'   AND R.R_Clear != 'T'  )A ";

                // The receipt group b is keyed by R_RefId, so each 'IO' row joins to at most one
                // group; R_Clear and R_Date in that group come from its rows, not from a sum.
                StringSearch += "   left join (Select sum(R_Amt) RcvdAmount,R_Clear ,R_Date RcvdDate,R_REfId  ";
                StringSearch += "   from reference where  R_RefType = 'IO' ";
                StringSearch += "   Group by R_RefId) b on A.R_Id = b.R_REfId ";

                MySqlDataAdapter Da1 = new MySqlDataAdapter(StringSearch, cn);
                Da1.SelectCommand.Parameters.AddWithValue("@City", ObjInvoiceFilter.City);
                Da1.Fill(DtInsert);
                cn.Close();
                #endregion

                for (int i = 0; i < DtInsert.Rows.Count; i++)
                {
                    Rpt_InvoiceCMP ObjData = new Rpt_InvoiceCMP();
                    // The reference row's R_Id and R_No stand in for the invoice id and number
                    // fields, so records from both methods share one layout.
                    ObjData.Id__IM_Id = Convert.ToInt64(DtInsert.Rows[i]["R_Id"].ToString());
                    ObjData.MacId__IM_MacId = oGlobal.MacId;
                    ObjData.InvNo__IM_InvNo = Convert.ToInt32(DtInsert.Rows[i]["R_No"].ToString());
                    if (DtInsert.Rows[i]["R_Date"] != null && DtInsert.Rows[i]["R_Date"].ToString() != "")
                        ObjData.Date__IM_Date = Convert.ToDateTime(DtInsert.Rows[i]["R_Date"].ToString());
                    // The displayed number is the type and the number joined by a dash, for
                    // example "IO-57".
                    ObjData.InvoiceNumber__IM_InvoiceNo = DtInsert.Rows[i]["R_Type"].ToString() + "-" + DtInsert.Rows[i]["R_No"].ToString();
                    ObjData.CustomerId__IM_CustId = int.Parse(DtInsert.Rows[i]["R_AccId"].ToString());
                    ObjData.AgentId__IM_AgentId = int.Parse(DtInsert.Rows[i]["R_AgentId"].ToString());
                    ObjData.CustomerName__IM_CustName = DtInsert.Rows[i]["CustName"].ToString();
                    ObjData.AgentName__IM_AgentName = DtInsert.Rows[i]["Agentname"].ToString();
                    ObjData.CustCity__IM_CustCity = DtInsert.Rows[i]["City"].ToString();
                    ObjData.BillAmt__IM_BillAmt = double.Parse(DtInsert.Rows[i]["R_Amt"].ToString());
                    // Because of IFNULL, RcvdAmt is never empty, so NetAmt is always set to the
                    // received total, and 0 when nothing joined.
                    if (DtInsert.Rows[i]["RcvdAmt"] != null && DtInsert.Rows[i]["RcvdAmt"].ToString() != "")
                        ObjData.NetAmt__IM_NetAmt = double.Parse(DtInsert.Rows[i]["RcvdAmt"].ToString());
                    // RcvdDate is empty when no receipt group joined, leaving the record's
                    // received date unset.
                    if (DtInsert.Rows[i]["RcvdDate"] != null && DtInsert.Rows[i]["RcvdDate"].ToString() != "")
                        ObjData.RcvdDate__IM_RcvdDate = Convert.ToDateTime(DtInsert.Rows[i]["RcvdDate"].ToString());
                    
                    // Fields not set above, such as HasteName or the amount in words, stay as a
                    // new Rpt_InvoiceCMP holds them.
                    if (DBName == "")
                    {
                        ObjData.CmpName__IM_CmpName = oGlobal.CmpName;
                    }
                    else
                    {
                        ObjData.CmpName__IM_CmpName = CmpName;
                    }

                    // Each row is saved on its own, so rows saved before a failing row are not
                    // undone by the catch below.
                    ObjData.SaveFlag = "New";
                    AmiData ObjInsert = new AmiData();
                    ObjInsert = ObjData;
                    ObjAmiDL.Save(ObjInsert);

                }
            }
            catch (Exception Exc)
            {
                // Any exception from the query or from any row ends the method, with the same
                // message shown and logged as in the invoice method.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " +
                                 Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
