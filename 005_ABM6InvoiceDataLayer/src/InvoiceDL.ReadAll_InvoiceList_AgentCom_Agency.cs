/*
 * Builds one MySQL query that selects invoices in a date range, narrows them by whichever optional
 * fields of the InvoiceFilter are set, and left-joins a per-invoice total of 'AC' reference rows.
 * Each result row is then copied into an Invoice, from which received, pending and cleared values
 * are derived. The list comes back ordered by invoice date, then invoice number. The method relies
 * on the shared partial-class members cn, objCmp, LogMessage and oGlobal. On any exception it
 * shows a message box, writes the exception log and returns null instead of throwing.
 */
using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Reflection;
using ABM6_Invoice.Defination;
using Weldano;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
       

        /// <summary>
        /// Returns an empty list when no row matches and null when anything throws, so callers must
        /// tell those two cases apart; the filter object is only read, never changed.
        /// </summary>
        public List<Invoice> ReadAll_InvoiceList_AgentCom_Agency(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                // The shared cn field is overwritten here with a reader connection from objCmp,
                // and the command below runs on it.
                cn = objCmp.ConnectForReader(0);
                List<Invoice> recordset = new List<Invoice>();

                string strQry = "";
                // Only the day part of each bound is kept, and date() strips the time from IM_Date
                // too, so a ToDate at any hour still takes in invoices from that whole day;
                // BETWEEN includes both ends.
                string fromdate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string todate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd"); 
                
              
                // The filtered invoice rows form the derived table A; the receipt totals are
                // joined onto A after every filter has been applied.
                strQry =  " select * from " ;
                // The aliases CustName, SuppMain, City, SalesAcc and TDSAcc are read back by these
                // exact names in the loop below, so renaming one here means renaming its reader
                // lookup too.
                strQry += " (select M.*, A.Am_AccName CustName ,P.Am_AccName SuppMain , C.AD_City City,D.AM_AccName SalesAcc,E.AM_AccName TDSAcc  ";
                strQry += "  from invoice_master M , account_master A , account_master P,account_detail C,account_master D ,account_master E";
                // These are inner joins. An invoice drops out if its supplier, sales account or
                // IM_OrderId account is missing from account_master, or if the supplier has no
                // account_detail row. A supplier with several account_detail rows yields the
                // invoice once per row.
                strQry += " where  M.IM_suppId=A.AM_AccId AND C.AD_PartyId = P.am_AccId  and M.IM_suppId = C.AD_AccId  and M.IM_SalesAccId = D.AM_AccID and M.IM_OrderId = E.AM_AccID  "; 
                strQry += " and date(M.IM_Date) BETWEEN ('" +fromdate+ "') and ('" +todate+ "')" ;

                // FilterAccType is compared by its text; CustId narrows the supplier only when
                // that text is "Supplier" and the id is non-zero, and every other type ignores
                // CustId.
                if (ObjInvoiceFilter.FilterAccType.ToString() == "Supplier")
                {
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        strQry += " and M.IM_SuppId=" + ObjInvoiceFilter.CustId;
                    }
                
                }

              
                // A null or empty InvType leaves invoices of every prefix; otherwise the value
                // reaches the query through the @InvType parameter bound below.
                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType != "")
                {
                    strQry = strQry + " and M.IM_Prefix = @InvType";
                }

                // InvoiceNo only decides whether a range is applied; the range itself comes from
                // strStartNum and strEndNum, bound as @StartNum and @EndNum, and BETWEEN keeps
                // both end values.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    strQry = strQry + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)" ;
                }
                // TDSAccId is matched against IM_OrderId, the same column whose account name is
                // returned as TDSAcc; zero or a negative id applies no filter.
                if (ObjInvoiceFilter.TDSAccId > 0)
                {
                    strQry = strQry + " and IM_OrderId = '" + ObjInvoiceFilter.TDSAccId + "'";
                }

                // -1 means no lower bound, so 0 still filters; with AmountFrom 500 and AmountTo
                // 1000, bills of exactly 500 and 1000 both stay in.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    strQry += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;

                }
                // Same -1 convention for the upper bound; the two bounds are independent, so
                // either can be given alone.
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    strQry += " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                }
                // The literal text "null" is handled apart from other values: it selects suppliers
                // whose AD_City is a single space, while any other non-empty value is matched
                // through @City.
                if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City.ToString() != "")
                {
                    if (ObjInvoiceFilter.City == "null")
                    {
                        strQry += " and C.AD_City  = ' ' ";
                    }
                    else
                        strQry = strQry + " and C.AD_City = @City";
                }
              
                // Only a positive SalesId narrows by sales account; the id is compared as a quoted
                // value.
                if (ObjInvoiceFilter.SalesId > 0)
                {

                    strQry = strQry + " and M.IM_SalesAccId = '" + ObjInvoiceFilter.SalesId + "'";
                }

                // Only a positive UserId narrows to invoices entered by that user.
                if (ObjInvoiceFilter.UserId > 0)
                {

                    strQry = strQry + " and M.IM_UserId = '" + ObjInvoiceFilter.UserId + "'";
                }


                // The ordering by date and then number is applied to the outer query, after the
                // receipts are joined on.
                strQry += " ) A left join";
                // Table b holds one row per R_RefId: summed R_Amt, the latest R_Date and the
                // largest R_Clear. Because b is grouped before the join, each invoice row appears
                // once however many receipts it has. The left join keeps invoices without
                // receipts, with RcvdAmount and R_Date as NULL.
                strQry += " (Select sum(R_Amt) RcvdAmount,max(R_Clear) R_Clear,max(R_Date) R_Date,R_REfId from reference where  R_refType = 'AC' group by R_RefId) b on A.IM_Id = b.R_REfId Order by A.IM_date, A.IM_InvoiceNo; ";



             // All four parameters are added whatever the text holds, so a placeholder that a
             // filter did not append simply has a value with nothing to bind to.
             MySqlCommand cmd = new MySqlCommand(strQry ,cn);
                cmd.Parameters.AddWithValue("@InvType", ObjInvoiceFilter.InvType);
                cmd.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum);
                cmd.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum);
                cmd.Parameters.AddWithValue("@City", ObjInvoiceFilter.City);
                
                // The try/finally around the loop closes the reader even when a conversion throws;
                // that exception then goes on to the outer catch.
                MySqlDataReader sqlreader = cmd.ExecuteReader();
                try
                {
                while (sqlreader.Read())
                {
                    // Each column is read as text and then converted. A database NULL turns into
                    // an empty string, so every unguarded Convert or Parse call needs a non-null
                    // column, or the whole call fails and returns null.
                    Invoice ObjInvoice = new Invoice();
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(sqlreader["IM_Id"].ToString());
                    ObjInvoice.MacId__IM_MacId = Convert.ToInt32(sqlreader["IM_MacId"].ToString());
                    ObjInvoice.RecordId__IM_RecId = Convert.ToInt32(sqlreader["IM_RecId"].ToString());
                    ObjInvoice.UserId__IM_UserId = Convert.ToInt32(sqlreader["IM_UserId"].ToString());
                    ObjInvoice.Type__IM_Type = sqlreader["IM_Type"].ToString();
                    ObjInvoice.TDSName = sqlreader["TDSAcc"].ToString();
                    // The test against "" is the one that catches a database NULL, because the
                    // indexer yields DBNull rather than null. A NULL here leaves TaxTypeId at the
                    // Invoice default.
                    if (sqlreader["IM_TaxTypeId"] != null && sqlreader["IM_TaxTypeId"].ToString() != "")
                    {
                        ObjInvoice.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(sqlreader["IM_TaxTypeId"].ToString());       
                    }
                    if (sqlreader["IM_InvoiceTypeId"] != null && sqlreader["IM_InvoiceTypeId"].ToString() != "")
                    {
                        ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(sqlreader["IM_InvoiceTypeId"].ToString());
                    }
                    ObjInvoice.Prefix__IM_Prefix = sqlreader["IM_Prefix"].ToString();
                    ObjInvoice.Suffix__IM_Suffix = sqlreader["IM_Suffix"].ToString();
                    // IM_InvNo is parsed as an integer, while IM_InvoiceNo below is kept as text;
                    // the two columns are read separately.
                    ObjInvoice.InvNo__IM_InvNo = Convert.ToInt32(sqlreader["IM_InvNo"].ToString());
                    // Guarded so that a NULL date leaves the property at its default instead of
                    // failing the whole read; the challan, LR and entry dates below follow the
                    // same rule.
                    if (sqlreader["IM_Date"] != null && sqlreader["IM_Date"].ToString() != "")
                    {
                        ObjInvoice.Date__IM_Date = Convert.ToDateTime(sqlreader["IM_Date"].ToString());
                    }
                    ObjInvoice.InvoiceNumber__IM_InvoiceNo = sqlreader["IM_InvoiceNo"].ToString();
                    if (sqlreader["IM_EntryDate"] != null && sqlreader["IM_EntryDate"].ToString() != "")
                    {
                        ObjInvoice.EntryDate__IM_EntryDate = Convert.ToDateTime(sqlreader["IM_EntryDate"].ToString());
                    }
                    ObjInvoice.OrderNo__IM_OrderNo = sqlreader["IM_OrderNo"].ToString();
                    ObjInvoice.ChallanNo__IM_ChallanNo = sqlreader["IM_ChallanNo"].ToString();
                    if (sqlreader["IM_ChallanDate"] != null && sqlreader["IM_ChallanDate"].ToString() != "")
                    {
                        ObjInvoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(sqlreader["IM_ChallanDate"].ToString());
                    }
                    ObjInvoice.LRNo__IM_LRNo = sqlreader["IM_LRNo"].ToString();
                    if (sqlreader["IM_LRDate"] != null && sqlreader["IM_LRDate"].ToString() != "")
                    {
                        ObjInvoice.LRDate__IM_LRDate = Convert.ToDateTime(sqlreader["IM_LRDate"].ToString());
                    }
                    ObjInvoice.CustRefNo__IM_CustRefNo = sqlreader["IM_CustRefNo"].ToString();
                    ObjInvoice.OtherRef__IM_OtherRef = sqlreader["IM_OtherRef"].ToString();
                    ObjInvoice.BaleNo__IM_BaleNo = sqlreader["IM_BaleNo"].ToString();
                    // IM_NoOfBale is not guarded, so a NULL or non-numeric value fails the whole
                    // read.
                    ObjInvoice.NoOFBale__IM_NoOfBale = int.Parse(sqlreader["IM_NoOfBale"].ToString());
                    ObjInvoice.CashCredit__IM_CashCredit = sqlreader["IM_CashCredit"].ToString();
                    ObjInvoice.PartyId__IM_CPartyId = Convert.ToInt32(sqlreader["IM_CPartyId"].ToString());
                    ObjInvoice.CustomerAdd__IM_CustAdd = sqlreader["IM_CustAdd"].ToString();
                    ObjInvoice.SuppId__IM_SuppId = int.Parse(sqlreader["IM_SuppId"].ToString());
                    // SuppName is the account joined directly through IM_suppId, while
                    // PartyNameSupplier is the account that the supplier's account_detail row
                    // points to through AD_PartyId.
                    ObjInvoice.SuppName = sqlreader["CustName"].ToString();
                    ObjInvoice.PartyNameSupplier = sqlreader["SuppMain"].ToString();
                    ObjInvoice.City = sqlreader["City"].ToString();
                    ObjInvoice.SuppPartyId__IM_SPartyId = Convert.ToInt32(sqlreader["IM_SPartyId"].ToString());
                    ObjInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(sqlreader["IM_SalesAccId"].ToString());
                    ObjInvoice.SalesAccName = sqlreader["SalesAcc"].ToString();
                    if (sqlreader["IM_Tax1AccId"] != null && sqlreader["IM_Tax1AccId"].ToString() != "")
                    {
                        ObjInvoice.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(sqlreader["IM_Tax1AccId"].ToString());
                    }
                    if (sqlreader["IM_Tax2AccId"] != null && sqlreader["IM_Tax2AccId"].ToString() != "")
                    {
                        ObjInvoice.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(sqlreader["IM_Tax2AccId"].ToString());
                    }
                    ObjInvoice.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(sqlreader["IM_SalesDrAccId"].ToString());
                    ObjInvoice.AgentId__IM_AgentId = Convert.ToInt32(sqlreader["IM_AgentId"].ToString());
                    ObjInvoice.SubAgentId__IM_SubAgentId = Convert.ToInt32(sqlreader["IM_SubAgentId"].ToString());
                    ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(sqlreader["IM_HasteId"].ToString());
                    ObjInvoice.TransportName__IM_Transport = sqlreader["IM_Transport"].ToString();
                    ObjInvoice.From__IM_From = sqlreader["IM_From"].ToString();
                    ObjInvoice.To__IM_To = sqlreader["IM_To"].ToString();
                    ObjInvoice.DeliveryAt__IM_DeliveryAt = sqlreader["IM_DeliveryAt"].ToString();
                    ObjInvoice.Freight__IM_Freight = sqlreader["IM_Freight"].ToString();
                    ObjInvoice.Weight__IM_Weight = sqlreader["IM_Weight"].ToString();
                    ObjInvoice.Courier__IM_Courier = sqlreader["IM_Courier"].ToString();
                    ObjInvoice.Insurance__IM_Insurance = sqlreader["IM_Insurance"].ToString();
                    ObjInvoice.Rno__IM_RNo = sqlreader["IM_Rno"].ToString();
                    ObjInvoice.Remarks1__IM_Remarks1 = sqlreader["IM_Remarks1"].ToString();
                    ObjInvoice.Remarks2__IM_Remarks2 = sqlreader["IM_Remarks2"].ToString();
                    ObjInvoice.Remarks3__IM_Remarks3 = sqlreader["IM_Remarks3"].ToString();
                    ObjInvoice.Note1__IM_Note1 = sqlreader["IM_Note1"].ToString();
                    ObjInvoice.Note2__IM_Note2 = sqlreader["IM_Note2"].ToString();
                    ObjInvoice.Note3__IM_Note3 = sqlreader["IM_Note3"].ToString();
                    // Amounts are turned into text and parsed back as double under the same
                    // current culture, so the decimal separator matches on both sides.
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(sqlreader["IM_TotalAmt01"].ToString());
                    ObjInvoice.Charges01Desc__IM_Charges01Desc = sqlreader["IM_Charges01Desc"].ToString();
                    ObjInvoice.Charges01Perc__IM_Charges01Perc = sqlreader["IM_Charges01Perc"].ToString();
                    ObjInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(sqlreader["IM_Charges01Amt"].ToString());
                    ObjInvoice.Charges02Desc__IM_Charges02Desc = sqlreader["IM_Charges02Desc"].ToString();
                    ObjInvoice.Charges02Perc__IM_Charges02Perc = sqlreader["IM_Charges02Perc"].ToString();
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(sqlreader["IM_Charges02Amt"].ToString());
                    ObjInvoice.Charges03Desc__IM_Charges03Desc = sqlreader["IM_Charges03Desc"].ToString();
                    ObjInvoice.Charges03Perc__IM_Charges03Perc = sqlreader["IM_Charges03Perc"].ToString();
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(sqlreader["IM_Charges03Amt"].ToString());
                    ObjInvoice.Charges04Desc__IM_Charges04Desc = sqlreader["IM_Charges04Desc"].ToString();
                    ObjInvoice.Charges04Perc__IM_Charges04Perc = sqlreader["IM_Charges04Perc"].ToString();
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(sqlreader["IM_Charges04Amt"].ToString());
                    ObjInvoice.Charges05Desc__IM_Charges05Desc = sqlreader["IM_Charges05Desc"].ToString();
                    ObjInvoice.Charges05Perc__IM_Charges05Perc = sqlreader["IM_Charges05Perc"].ToString();
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(sqlreader["IM_Charges05Amt"].ToString());
                    ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(sqlreader["IM_TotalAmt02"].ToString());
                    ObjInvoice.Tax01Desc__IM_Tax01Desc = sqlreader["IM_Tax01Desc"].ToString();
                    ObjInvoice.Tax01Perc__IM_Tax01Perc = sqlreader["IM_Tax01Perc"].ToString();
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(sqlreader["IM_Tax01Amt"].ToString());
                    ObjInvoice.Tax02Desc__IM_Tax02Desc = sqlreader["IM_Tax02Desc"].ToString();
                    ObjInvoice.Tax02Perc__IM_Tax02Perc = sqlreader["IM_Tax02Perc"].ToString();
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(sqlreader["IM_Tax02Amt"].ToString());
                    ObjInvoice.Tax03Des__IM_Tax03Desc = sqlreader["IM_Tax03Desc"].ToString();
                    ObjInvoice.Tax03Perc__IM_Tax03Perc = sqlreader["IM_Tax03Perc"].ToString();
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(sqlreader["IM_Tax03Amt"].ToString());
                    ObjInvoice.Tax04Desc__IM_Tax04Desc = sqlreader["IM_Tax04Desc"].ToString();
                    ObjInvoice.Tax04Perc__IM_Tax04Perc = sqlreader["IM_Tax04Perc"].ToString();
                    ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(sqlreader["IM_Tax04Amt"].ToString());
                    ObjInvoice.Tax05Desc__IM_Tax05Desc = sqlreader["IM_Tax05Desc"].ToString();
                    ObjInvoice.Tax05Perc__IM_Tax05Perc = sqlreader["IM_Tax05Perc"].ToString();
                    ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(sqlreader["IM_Tax05Amt"].ToString());
                    ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(sqlreader["IM_TotalAmt03"].ToString());
                    ObjInvoice.Charges06Desc__IM_Charges06Desc = sqlreader["IM_Charges06Desc"].ToString();
                    ObjInvoice.Charges06Perc__IM_Charges06Perc = sqlreader["IM_Charges06Perc"].ToString();
                    ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(sqlreader["IM_Charges06Amt"].ToString());
                    ObjInvoice.Charges07Desc__IM_Charges07Desc = sqlreader["IM_Charges07Desc"].ToString();
                    ObjInvoice.Charges07Perc__IM_Charges07Perc = sqlreader["IM_Charges07Perc"].ToString();
                    ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(sqlreader["IM_Charges07Amt"].ToString());
                    ObjInvoice.Charges08Desc__IM_Charges08Desc = sqlreader["IM_Charges08Desc"].ToString();
                    ObjInvoice.Charges08Perc__IM_Charges08Perc = sqlreader["IM_Charges08Perc"].ToString();
                    ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(sqlreader["IM_Charges08Amt"].ToString());
                    ObjInvoice.Charges09Desc__IM_Charges09Desc = sqlreader["IM_Charges09Desc"].ToString();
                    ObjInvoice.Charges09Perc__IM_Charges09Perc = sqlreader["IM_Charges09Perc"].ToString();
                    ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(sqlreader["IM_Charges09Amt"].ToString());
                    ObjInvoice.Charges10Desc__IM_Charges10Desc = sqlreader["IM_Charges10Desc"].ToString();
                    ObjInvoice.Charges10Perc__IM_Charges10Perc = sqlreader["IM_Charges10Perc"].ToString();
                    ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(sqlreader["IM_Charges10Amt"].ToString());
                    ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(sqlreader["IM_TotalAmt04"].ToString());
                    ObjInvoice.tax06Desc__IM_Tax06Desc = sqlreader["IM_Tax06Desc"].ToString();
                    ObjInvoice.Tax06Perc__IM_Tax06Perc = sqlreader["IM_Tax06Perc"].ToString();
                    ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(sqlreader["IM_Tax06Amt"].ToString());
                    ObjInvoice.tax07Desc__IM_Tax07Desc = sqlreader["IM_Tax07Desc"].ToString();
                    ObjInvoice.Tax07Perc__IM_Tax07Perc = sqlreader["IM_Tax07Perc"].ToString();
                    ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(sqlreader["IM_Tax07Amt"].ToString());
                    ObjInvoice.tax08Desc__IM_Tax08Desc = sqlreader["IM_Tax08Desc"].ToString();
                    ObjInvoice.Tax08Perc__IM_Tax08Perc = sqlreader["IM_Tax08Perc"].ToString();
                    ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(sqlreader["IM_Tax08Amt"].ToString());
                    ObjInvoice.tax09Desc__IM_Tax09Desc = sqlreader["IM_Tax09Desc"].ToString();
                    ObjInvoice.Tax09Perc__IM_Tax09Perc = sqlreader["IM_Tax09Perc"].ToString();
                    ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(sqlreader["IM_Tax09Amt"].ToString());
                    ObjInvoice.tax10Desc__IM_Tax10Desc = sqlreader["IM_Tax10Desc"].ToString();
                    ObjInvoice.Tax10Perc__IM_Tax10Perc = sqlreader["IM_Tax10Perc"].ToString();
                    ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(sqlreader["IM_Tax10Amt"].ToString());
                    ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(sqlreader["IM_TotalAmt05"].ToString());
                    ObjInvoice.Charges11Desc__IM_Charges11Desc = sqlreader["IM_Charges11Desc"].ToString();
                    ObjInvoice.Charges11Perc__IM_Charges11Perc = sqlreader["IM_Charges11Perc"].ToString();
                    ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(sqlreader["IM_Charges11Amt"].ToString());
                    ObjInvoice.Charges12Desc__IM_Charges12Desc = sqlreader["IM_Charges12Desc"].ToString();
                    ObjInvoice.Charges12Perc__IM_Charges12Perc = sqlreader["IM_Charges12Perc"].ToString();
                    ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(sqlreader["IM_Charges12Amt"].ToString());
                    ObjInvoice.Charges13Desc__IM_Charges13Desc = sqlreader["IM_Charges13Desc"].ToString();
                    ObjInvoice.Charges13Perc__IM_Charges13Perc = sqlreader["IM_Charges13Perc"].ToString();
                    ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(sqlreader["IM_Charges13Amt"].ToString());
                    ObjInvoice.Charges14Desc__IM_Charges14Desc = sqlreader["IM_Charges14Desc"].ToString();
                    ObjInvoice.Charges14Perc__IM_Charges14Perc = sqlreader["IM_Charges14Perc"].ToString();
                    ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(sqlreader["IM_Charges14Amt"].ToString());
                    ObjInvoice.Charges15Desc__IM_Charges15Desc = sqlreader["IM_Charges15Desc"].ToString();
                    ObjInvoice.Charges15Perc__IM_Charges15Perc = sqlreader["IM_Charges15Perc"].ToString();
                    ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(sqlreader["IM_Charges15Amt"].ToString());
                    ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(sqlreader["IM_TotalAmt06"].ToString());
                    // RoundOff and BillAmt are unguarded like the other totals; BillAmt feeds the
                    // pending and cleared values worked out below.
                    ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(sqlreader["IM_RndOff"].ToString());
                    ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(sqlreader["IM_BillAmt"].ToString());

                    // No matching reference rows gives a NULL sum, which is turned into 0 here.
                    if (sqlreader["RcvdAmount"] != null && sqlreader["RcvdAmount"].ToString() != "")
                    {
                        ObjInvoice.ReceivedAmount = Convert.ToDouble(sqlreader["RcvdAmount"].ToString());
                    }
                    else
                        ObjInvoice.ReceivedAmount = 0;

                    // ReceivedDate is the latest R_Date among the invoice's receipts and stays at
                    // its default when there are none.
                    if (sqlreader["R_Date"] != null && sqlreader["R_Date"].ToString() != "")
                    {
                        ObjInvoice.ReceivedDate = Convert.ToDateTime(sqlreader["R_Date"].ToString());
                    }
                      


                    


                    // Chrg1 to Chrg9 and NetAmt are read only for invoices with a positive
                    // received total; otherwise they keep their defaults, and a NULL in these
                    // columns only causes a failure for such invoices.
                    if (ObjInvoice.ReceivedAmount > 0)
                    {
                        ObjInvoice.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(sqlreader["IM_Chrg1Amt"].ToString());
                        ObjInvoice.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(sqlreader["IM_Chrg2Amt"].ToString());
                        ObjInvoice.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(sqlreader["IM_Chrg3Amt"].ToString());
                        ObjInvoice.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(sqlreader["IM_Chrg4Amt"].ToString());
                        ObjInvoice.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(sqlreader["IM_Chrg5Amt"].ToString());
                        ObjInvoice.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(sqlreader["IM_Chrg6Amt"].ToString());
                        ObjInvoice.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(sqlreader["IM_Chrg7Amt"].ToString());
                        ObjInvoice.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(sqlreader["IM_Chrg8Amt"].ToString());
                        ObjInvoice.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(sqlreader["IM_Chrg9Amt"].ToString());
                        ObjInvoice.NetAmt__IM_NetAmt = Convert.ToDouble(sqlreader["IM_NetAmt"].ToString());
                    }

                    // PendingAmount is the bill amount less what was received; with nothing
                    // received it is the bill amount. For
                    // example, a bill of 1000 with 400 received gives 600. Overpayment gives a
                    // negative value.
                    if (ObjInvoice.ReceivedAmount != 0 )
                    {
                       
                       ObjInvoice.PendingAmount =ObjInvoice.BillAmt__IM_BillAmt -  ObjInvoice.ReceivedAmount;
                      

                    }
                    else
                        ObjInvoice.PendingAmount = ObjInvoice.BillAmt__IM_BillAmt;
                    // This is an exact double comparison: a bill of 1000 with 1000 received gets
                    // "T", but 999.99 received does not. A bill of 0 with nothing received also
                    // gets "T", since 0 equals 0. When the values differ, ReceivedClear is left at
                    // its default rather than set to another value.
                    if (ObjInvoice.BillAmt__IM_BillAmt == ObjInvoice.ReceivedAmount)
                    {
                        ObjInvoice.ReceivedClear = "T";

                    }
                                      




                    ObjInvoice.AddInStock__IM_AddInStock =sqlreader["IM_AddInStock"].ToString();
                    // VoucherId is read as a 64-bit value, like IM_Id, and PymtDays as a 32-bit
                    // value; neither is guarded against NULL.
                    ObjInvoice.VoucherId__IM_VoucherId = Convert.ToInt64(sqlreader["IM_VoucherId"].ToString());
                    ObjInvoice.PymtDays__IM_PymtDays = Convert.ToInt32(sqlreader["IM_PymtDays"].ToString());
                    ObjInvoice.PaymentRemarks__IM_PaymentRemarks = sqlreader["IM_PaymentRemarks"].ToString();
                    // A NULL or empty IM_ChallanIds leaves ChallanId at its default rather than
                    // setting it to an empty string.
                    if (sqlreader["IM_ChallanIds"] != null && sqlreader["IM_ChallanIds"].ToString() != "")
                    {
                        ObjInvoice.ChallanId__IM_ChallanIds = sqlreader["IM_ChallanIds"].ToString();
                    }
                    ObjInvoice.Paid__IM_Paid = sqlreader["IM_Paid"].ToString();
                    ObjInvoice.Cleared__IM_Cleared =sqlreader["IM_Cleared"].ToString();
                    ObjInvoice.RcvdChallan__IM_RcvdChallan = sqlreader["IM_RcvdChallan"].ToString();
                    // The commission percentage is optional; when it is NULL the property keeps
                    // its default.
                    if (sqlreader["IM_AgentCommPer"] != null && sqlreader["IM_AgentCommPer"].ToString() != "")
                    {
                        ObjInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(sqlreader["IM_AgentCommPer"].ToString());
                    }
                    

                    // Rows are added in the order the outer query returns them, by date and then
                    // invoice number.
                    recordset.Add(ObjInvoice);
                }


                }
                finally
                {
                    // The list is returned only after the reader has closed; if the loop throws,
                    // the partly filled list is dropped.
                    sqlreader.Close();
                }
                return recordset;
            }
            catch (Exception error)
            {
                // LogMessage is the shared class field; it holds the class name, the method name,
                // the exception message and its source.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + error.Message + " Source : " + error.Source;

                // The message box is modal, so the calling thread waits until it is dismissed
                // before the log is written and null is returned.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null, rather than an empty list, is the only signal of failure that callers
                // receive.
                return null;
            }
        }

    }
}
