/*
 * Builds outstanding-payment report rows and loads pending bills for receipt entry, using SQL text
 * assembled from filter values that always pass through ToIdList first.
 * Insert_OutStandingPayment_In_RptInvoiceNew runs two reader passes. The first reads invoices in
 * the date range with their received and on-account totals. The second reads supplier/customer
 * payment pairs that have no invoice. Each row becomes an rpt_invoice saved through ObjAmiDL, and
 * the method returns the number saved. ReadAll_PendingBill reads invoices and their received
 * totals into Invoice objects. When an edit id is given, it also adds the invoices tied to that
 * receipt and that receipt's own amounts.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Microsoft.Office.Interop.Excel;
using LorraTor;
using ABM6_Challan.Defination;
using ABM6_Reference.Defination;
using ABM6_Challan.DataLayer;
using ABM6_Invoice.Defination;
using ABM6_Quote.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {


        /// <summary>
        ///  rebuild a comma separated id list from numeric ids only
        /// </summary>
        private string ToIdList(string Ids)
        {
            // Collects the ids that survive parsing, so non-numeric pieces can never reach the SQL
            // text built by the callers.
            List<string> lstIds = new List<string>();
            // A null argument is treated as an empty string, so it yields no ids instead of
            // throwing.
            foreach (string strId in (Ids ?? "").Split(','))
            {
                long lngId;
                // Each piece is trimmed, stripped of single quotes and trimmed again before
                // parsing, so "12, '7' ,abc" gives 12 and 7 and drops abc.
                if (long.TryParse(strId.Trim().Trim('\'').Trim(), out lngId)) { lstIds.Add(lngId.ToString()); }
            }
            // When no id parses, "0" is returned so that "in (0)" stays valid SQL; that filter
            // then matches only an account id of 0.
            return lstIds.Count > 0 ? string.Join(",", lstIds) : "0";
        }

        /// <summary>
        /// Returns the count of report rows saved by both passes, or 0 after any exception. Rows
        /// already saved before the failure stay saved.
        /// </summary>
        public int Insert_OutStandingPayment_In_RptInvoiceNew(string CustId, string SuppId, char WithAdd, DateTime FromDate,DateTime ToDate,long AgentId)
        {
            try
            {
                #region  ACtivate Invoice
                // The connection is stored in the shared field cn, which the second pass replaces
                // with a new connection.
                cn = objCmp.ConnectForReader(0);
                List<rpt_invoice> lstInvoice = new List<rpt_invoice>();
                int cntIMGenerated = 0;
                int cntVRGenerated = 0;
                string str = "";
                

                str = "";
                // Both dates are put into the SQL as text. The query compares date(M.IM_Date), so
                // the time of day is ignored and both ends of the range are inclusive.
                string fromdate = FromDate.ToString("yyyy/MM/dd");
                string todate = ToDate.ToString("yyyy/MM/dd");

                // OnAccountAmt is the vouchers total V.TotalAmt minus the receipts total
                // G.TotalRcvdAmount. In SQL it is NULL whenever either left join found no row.
                str += " select *,(TotalAmt-TotalRcvdAmount)OnAccountAmt from  (select M.*,  A.Am_AccName PartyNameCustomer, B.Am_AccName CustomerName ,  ";
                str += " C.Am_AccName PartyNameSupplier ,D.Am_AccName SupplierName, E.Am_AccName AgentName,  ";
                str += " AD.AD_PrintingAddress  Address, AD1.AD_City  SuppCity   from invoice_master M , account_master A,  ";
                str += " account_master B,  account_master C,account_master D,  account_detail AD ,account_detail AD1,  ";
                str += " account_master E  ,reference R    ";
                str += " where M.IM_CPartyId=A.AM_AccId and M.IM_CustId=B.AM_AccId   ";
                // Only invoices that have an 'IS' reference row whose R_Clear is not 'T' take
                // part.
                str += " and R.R_Id = M.IM_Id  and R.R_Type = 'IS' and  R_Clear != 'T' ";
                str += " and M.IM_SPartyId=C.AM_AccId  and M.IM_SuppId=D.AM_AccId and M.IM_AgentId=E.AM_AccId   ";
                str += " and M.IM_CustId = AD.AD_AccId  and IM_SuppId = AD1.AD_AccId  ";
                //~ only Who has transiction                    
                str += " and date(M.IM_Date) BETWEEN ('"+fromdate+"') and ('"+todate+"')" ;
                //~ optional filer parameters                              
                if (SuppId != "") { str += " and M.IM_SuppId in (" + ToIdList(SuppId) + ")"; }
                // The supplier and customer filters are added only for non-empty strings, and each
                // id list is sanitised first. Several comma-separated ids select several accounts.
                if (CustId != "") { str += " and M.IM_CustId in (" + ToIdList(CustId) + ")"; }
                // An AgentId of 0 means no agent filter.
                if (AgentId !=0) { str +=" and M.IM_AgentId=" +AgentId +"" ;}
                // Invoices with prefix 'SR' are left out here, and the later joins also ignore
                // references flagged 'SR'.
                str += " and M.IM_Prefix !='SR'  ) A left join ";

                // B totals the 'IS' reference amounts for each invoice. Rows with a NULL R_Flag
                // are kept explicitly, because NOT IN on a NULL value is never true.
                str += " (Select sum(R_Amt) RcvdAmount,R_Clear,R_Date,R_REfId,R_No  from reference where  R_RefType = 'IS' and  ";
                str += " (R_Flag not in ('SR') or R_Flag is null) group by R_RefId) B On B.R_RefId = A.IM_Id   ";
                // add cash mema
                str += " left join  (Select sum(R_Amt)TotalRcvdAmount,R_AccId ,R_Acc2Id ";
                // G totals the 'IC'/'RCPT' receipt amounts for each customer/supplier account
                // pair, not for each invoice. Every invoice of the same pair therefore gets the
                // same TotalRcvdAmount.
                str += " from reference where  R_RefType = 'IC' AND R_Type = 'RCPT' and (R_Flag not in ('SR')  ";
                str += " or R_Flag is null) GROUP BY R_AccId,R_Acc2Id) G  ON A.IM_SuppId = G.R_Acc2Id and A.IM_CustId = G.R_AccId  ";
                //~ On Account Voucher Amount
                str += " left join  ";
                // V totals the 'PYMT' vouchers for each account pair, with no date limit. Here the
                // supplier is matched to V_AccId and the customer to V_Acc2Id, the reverse of G's
                // R_AccId/R_Acc2Id layout.
                str += " (SELECT sum(V_Amt)TotalAmt,V_AccId,V_Acc2Id FROM vouchers WHERE V_EntryType = 'PYMT' GROUP BY V_Acc2Id,V_AccId ) V  ";
                str += " ON A.IM_SuppId = V.V_AccId and A.IM_CustId = V.V_Acc2Id ";

                // Rows come out in entry-date order and then by invoice number, which is the order
                // they are saved in.
                str += " Order By A.IM_EntryDate, A.IM_InvNo   ";

                MySqlCommand cmd = new MySqlCommand(str, cn);
                MySqlDataReader rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    #region Save Data
                    rpt_invoice oInvoice = new rpt_invoice();
                    // Every column is parsed through ToString. A NULL in a numeric column such as
                    // IM_InvNo or IM_BillAmt throws and ends the whole run in the catch block.
                    oInvoice.Id__IM_Id = Convert.ToInt64(rs["IM_Id"].ToString());                                         
                    // The machine id comes from oGlobal rather than from the invoice row, so the
                    // saved rows belong to the current machine.
                    oInvoice.MacId__IM_MacId =  oGlobal.MacId;                    
                    oInvoice.RecordId__IM_RecId = Convert.ToInt32(rs["IM_RecId"].ToString());                    
                    oInvoice.UserId__IM_UserId = Convert.ToInt32(rs["IM_UserId"].ToString());
                    oInvoice.Type__IM_Type = rs["IM_Type"].ToString();
                    oInvoice.InvNo__IM_InvNo = Convert.ToInt32(rs["IM_InvNo"].ToString());
                    if (rs["IM_Date"] != null && rs["IM_Date"].ToString() != "") { oInvoice.Date__IM_Date = Convert.ToDateTime(rs["IM_Date"].ToString()); }
                    oInvoice.Prefix = rs["IM_Prefix"].ToString();  
                    oInvoice.InvoiceNumber__IM_InvoiceNo = rs["IM_CustRefNo"].ToString();  
                    if (rs["IM_EntryDate"] != null && rs["IM_EntryDate"].ToString() != "") { oInvoice.EntryDate__IM_EntryDate = Convert.ToDateTime(rs["IM_EntryDate"].ToString()); }
                    oInvoice.OrderNo__IM_OrderNo = rs["IM_OrderNo"].ToString();
                    oInvoice.ChallanNo__IM_ChallanNo = rs["IM_ChallanNo"].ToString();
                    oInvoice.LRNo__IM_LRNo = rs["IM_LRNo"].ToString();
                    oInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(rs["IM_TaxTypeId"].ToString());
                    oInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(rs["IM_InvoiceTypeId"].ToString());
                    if (rs["IM_LRDate"] != null && rs["IM_LRDate"].ToString() != "") { oInvoice.LRDate__IM_LRDate = Convert.ToDateTime(rs["IM_LRDate"].ToString()); }
                    oInvoice.CustRefNo__IM_CustRefNo = rs["IM_CustRefNo"].ToString();
                    oInvoice.BaleNo__IM_BaleNo = rs["IM_BaleNo"].ToString();
                    oInvoice.NoOfBale__IM_NoOfBale = rs["IM_NoOfBale"].ToString();
                    oInvoice.CashCredit__IM_CashCredit = rs["IM_CashCredit"].ToString();
                    if (rs["IM_DeliverDate"] != null && rs["IM_DeliverDate"].ToString() != "") { oInvoice.DeliverDate__IM_DeliverDate = Convert.ToDateTime(rs["IM_DeliverDate"].ToString()); }                                       
                    oInvoice.CustomerAddress1__IM_CustAdd1 = rs["Address"].ToString();
                    oInvoice.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(rs["IM_SalesDrAccId"].ToString());
                    oInvoice.AgentId__IM_AgentId = Convert.ToInt32(rs["IM_AgentId"].ToString());
                    oInvoice.SubAgentId__IM_SubAgentId = Convert.ToInt32(rs["IM_SubAgentId"].ToString());
                    oInvoice.HasteId__IM_HasteId = Convert.ToInt32(rs["IM_HasteId"].ToString());
                    oInvoice.TransportName__IM_Transport = rs["IM_Transport"].ToString();
                    oInvoice.From__IM_From = rs["IM_From"].ToString();
                    oInvoice.To__IM_To = rs["IM_To"].ToString();
                    oInvoice.DeliveryAt__IM_DeliveryAt = rs["IM_DeliveryAt"].ToString();
                    oInvoice.Freight__IM_Freight = rs["IM_Freight"].ToString();
                    oInvoice.Weight__IM_Weight = rs["IM_Weight"].ToString();
                    oInvoice.Courier__IM_Courier = rs["IM_Courier"].ToString();
                    oInvoice.Insurance__IM_Insurance = rs["IM_Insurance"].ToString();
                    oInvoice.Rno__IM_RNo = rs["IM_Rno"].ToString();
                    oInvoice.Remarks1__IM_Remarks1 = rs["IM_Remarks1"].ToString();
                    oInvoice.Remarks2__IM_Remarks2 = rs["IM_Remarks2"].ToString();
                    oInvoice.Remarks3__IM_Remarks3 = rs["IM_Remarks3"].ToString();
                    oInvoice.Note1__IM_Note1 = rs["IM_Note1"].ToString();
                    oInvoice.Note2__IM_Note2 = rs["IM_Note2"].ToString();
                    oInvoice.Note3__IM_Note3 = rs["IM_Note3"].ToString();
                    oInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(rs["IM_BillAmt"].ToString());
                    oInvoice.VoucherId__IM_VoucherId = Convert.ToInt64(rs["IM_VoucherId"].ToString());
                    oInvoice.PymtDays__IM_PymtDays = Convert.ToInt32(rs["IM_PymtDays"].ToString());
                    oInvoice.PaymentRemarks__IM_PaymentRemarks = rs["IM_PaymentRemarks"].ToString();
                    if (rs["IM_ChallanIds"] != null && rs["IM_ChallanIds"].ToString() != "") { oInvoice.ChallanId__IM_ChallanIds = rs["IM_ChallanIds"].ToString(); }
                    oInvoice.Paid__IM_Paid =  rs["IM_Paid"].ToString();                    
                    oInvoice.Cleared__IM_Cleared =  rs["IM_Cleared"].ToString();  
                    oInvoice.PartyId__IM_CPartyId = int.Parse(rs["IM_CPartyId"].ToString());
                    oInvoice.PartyName__IM_CPartyName = rs["PartyNameCustomer"].ToString();
                    oInvoice.CustomerId__IM_CustId = int.Parse(rs["IM_CustId"].ToString());
                    oInvoice.CustomerName__IM_CustName = rs["CustomerName"].ToString();
                    oInvoice.SuppPartyId__IM_SPartyId = int.Parse(rs["IM_SPartyId"].ToString());
                    oInvoice.SuppPartyName__IM_SPartyName = rs["PartyNameSupplier"].ToString();
                    oInvoice.SuppId__IM_SuppId = int.Parse(rs["IM_SuppId"].ToString());
                    oInvoice.SuppName__IM_SuppName = rs["SupplierName"].ToString();
                    oInvoice.AgentName__IM_AgentName = rs["AgentName"].ToString();
                    // The invoice's received total from B is stored in the Rate field, with 0 when
                    // B had no match.
                    if (rs["RcvdAmount"] != null && rs["RcvdAmount"].ToString() != "") 
                        { oInvoice.Rate__IT_Rate = Convert.ToDouble(rs["RcvdAmount"].ToString());
                        }
                    else { 
                        oInvoice.Rate__IT_Rate = 0;
                    }
                    // PTR holds the on-account balance. When G had no row, OnAccountAmt is NULL
                    // and the raw voucher total is used instead. When both are NULL, PTR is not
                    // assigned here.
                    if (rs["OnAccountAmt"] != null && rs["OnAccountAmt"].ToString() != "") { oInvoice.PTR__IT_PTR = Convert.ToDouble(rs["OnAccountAmt"].ToString()); }
                    else
                    {
                        if (rs["TotalAmt"] != null && rs["TotalAmt"].ToString() != "") 
                        {
                            oInvoice.PTR__IT_PTR = Convert.ToDouble(rs["TotalAmt"].ToString());
                        }

                    }

                    // R_Date and R_Clear come from B. Since B groups by R_RefId alone, MySQL
                    // returns them from one row of each group, and R_Clear overrides IM_Cleared
                    // when present.
                    if (rs["R_Date"] != null && rs["R_Date"].ToString() != "") { oInvoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(rs["R_Date"].ToString());}
                    if (rs["R_Clear"] != null && rs["R_Clear"].ToString() != "") { oInvoice.Cleared__IM_Cleared = rs["R_Clear"].ToString(); }                    
                    oInvoice.Visible__IM_Visible = 'Y';
                    // ~ other common parameter and for front shop blank grid 
                    oInvoice.SaveFlag = "New";
                    // A fully received bill is zeroed. For example, BillAmt 5000 with Rate 5000
                    // gives 0 and 0, so SubTotal is 0. With Rate 3000 the values stay and SubTotal
                    // becomes 2000. The test is an exact double comparison.
                    if (oInvoice.BillAmt__IM_BillAmt ==  oInvoice.Rate__IT_Rate)
                    {
                        oInvoice.BillAmt__IM_BillAmt = 0;
                        oInvoice.Rate__IT_Rate = 0;
                    }
                    oInvoice.SubTotal__IT_SubTotal = oInvoice.BillAmt__IM_BillAmt - oInvoice.Rate__IT_Rate;
                    oInvoice.City__IM_City = rs["SuppCity"].ToString();
                    // Note3 is overwritten with the report period, such as " FROM   01/04/2023  TO
                    // 31/03/2024", replacing the invoice's own note.
                    oInvoice.Note3__IM_Note3 = " FROM   " + FromDate.ToString("dd/MM/yyyy") + "  TO  " + ToDate.ToString("dd/MM/yyyy");
                    long Id = 0;
                    AmiData o = new AmiData();
                    o = oInvoice;
                    // Each row is saved as a new record through the base AmiData type, and the
                    // count of saved rows is incremented.
                    Id = Convert.ToInt64(ObjAmiDL.Save(o));
                    cntIMGenerated++;
                    #endregion
                }
                rs.Close();
                #endregion  


                #region  APartial  Invoice
                // The second pass adds pairs that have payments in the period but no invoice.
                // Before it starts, the first reader is closed.
                cn = objCmp.ConnectForReader(0);

                str = "";
                // A holds every non-SR invoice with no date filter, so any such invoice for the
                // pair at any date counts as an invoice.
                str += "  select * from   (select M.* from invoice_master M where M.IM_Prefix !='SR'      ";
                str += " order by IM_SuppId,IM_CustId  ) A ";

                //   ~ get partial voucher   
                str += "  RIGHT join  ";
                // V totals the 'PYMT' vouchers with V_srno 9 dated within the period for each
                // supplier/customer pair. It also fetches the names, the customer's printing
                // address and the supplier's city.
                str += "  (SELECT sum(v_amt) TotalAMT,V_AccId,V_Acc2Id,AM.AM_AccName  SupplierName, AM1.AM_AccName CustomerName,AM2.AM_AccName CustomerPartyName, AD.AD_PrintingAddress  Address, AD1.AD_City  SuppCity   ";
                str += "  FROM vouchers V,  account_master AM,  account_master AM1,account_master AM2,  account_detail AD ,account_detail AD1 where  ";
                str += "  V.V_AccId = AM.AM_AccId and  v.v_Acc2Id= AM1.AM_AccId   ";
                // AD is the customer's account detail, and AM2 is the account named by that
                // detail's AD_PartyId. Pairs lacking either detail row drop out of the inner join.
                str += "  and V.V_Acc2Id = AD.AD_AccId  and V.V_AccId = AD1.AD_AccId and AD.AD_PartyId = AM2.AM_AccId ";
                str += "  and  V_EntryType = 'PYMT'and V_srno =9 ";
                str += "  and date(V_Date) BETWEEN ('" + fromdate + "') and ('" + todate + "')" ;
                str += " GROUP BY V_Acc2Id,V_AccId ) V  ";
                // Because of the RIGHT JOIN, each voucher pair appears. Keeping only rows where
                // IM_ID IS NULL leaves just the pairs with no matching non-SR invoice.
                str += "  ON A.IM_SuppId = V.V_AccId and A.IM_CustId = V.V_Acc2Id WHERE IM_ID IS NULL ";
                                    
                // These filters apply to the voucher side, since the invoice columns are NULL on
                // every row that survives.
                if (SuppId != "") { str += " and V.V_AccId in (" + ToIdList(SuppId) + ")"; }
                if (CustId != "") { str += " and V.V_Acc2Id in (" + ToIdList(CustId) + ")"; }
                cmd = new MySqlCommand(str, cn);
                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    #region Save Data
                    rpt_invoice oInvoice = new rpt_invoice();
                    oInvoice.MacId__IM_MacId = oGlobal.MacId;
                    // customer farms                    
                    oInvoice.CustomerId__IM_CustId = int.Parse(rs["V_Acc2Id"].ToString());               
                    if (rs["CustomerName"] != null && rs["CustomerName"].ToString() != "") { oInvoice.CustomerName__IM_CustName = rs["CustomerName"].ToString(); }
                    if (rs["CustomerPartyName"] != null && rs["CustomerPartyName"].ToString() != "") { oInvoice.PartyName__IM_CPartyName = rs["CustomerPartyName"].ToString(); }                   
                    oInvoice.SuppId__IM_SuppId = int.Parse(rs["V_AccId"].ToString());
                    if (rs["SupplierName"] != null && rs["SupplierName"].ToString() != "") { oInvoice.SuppName__IM_SuppName = rs["SupplierName"].ToString(); }
                    // The pair's voucher total becomes PTR, matching the on-account column of the
                    // first pass.
                    oInvoice.PTR__IT_PTR = Convert.ToDouble(rs["TotalAMT"].ToString());
                    oInvoice.SaveFlag = "New";
                    oInvoice.Visible__IM_Visible = 'Y';
                    if (rs["Address"] != null) { oInvoice.CustomerAddress1__IM_CustAdd1 = rs["Address"].ToString(); }
                    if (rs["SuppCity"] != null) { oInvoice.City__IM_City = rs["SuppCity"].ToString(); }
                    oInvoice.Note3__IM_Note3 = " FROM   " + FromDate.ToString("dd/MM/yyyy") + "  TO  " + ToDate.ToString("dd/MM/yyyy");
                    // BillAmt and Rate are not read in this pass, so SubTotal is whatever their
                    // values are on a new rpt_invoice.
                    oInvoice.SubTotal__IT_SubTotal = oInvoice.BillAmt__IM_BillAmt - oInvoice.Rate__IT_Rate;
                    long Id = 0;
                    AmiData o = new AmiData();
                    o = oInvoice;
                    Id = Convert.ToInt64(ObjAmiDL.Save(o));
                    cntVRGenerated++;
                    #endregion
                }
                rs.Close();
                // The total is the sum of the invoice rows from the first pass and the
                // payment-only rows from the second.
                int cntRecord = cntIMGenerated + cntVRGenerated;
                return cntRecord;
                #endregion       
            }
            catch (Exception ex)
            {
                // The error is shown to the user and written to the exception log, and the method
                // returns 0.
                LogMessage = "Err ~ "+ GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +"()  :   " + ex.Message +" Source : "+ ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
             
        /// <summary>
        ///  load Invoice for edit and ready to use on load devaspect update    
        /// </summary>
        /// <param name="StrCustId"></param>
        /// <param name="StrSuppId"></param>
        /// <returns></returns>
        public List<Invoice> ReadAll_PendingBill(string StrCustId, string StrSuppId, long EditId)
        {
            // Returns the matching invoices, an empty list when nothing matches, or null after an
            // exception.
            try
            {
                List<Invoice> lstInvoice = new List<Invoice>();                
                cn = objCmp.ConnectForReader(0);
                string str = "";              
                str = "Select * From (select M.* ,B.AM_AccName Customer ,C.AM_AccName Supplier  ";
                str += "  from invoice_master M,account_master B,account_master C   ";
                str += "  where   M.IM_CustId = B.AM_AccId AND M.IM_SuppId = C.AM_AccId ";
                // optional parameter    
                if (StrCustId != "") { str += " and M.IM_CustId in (" + ToIdList(StrCustId) + ")"; }
                // The customer and supplier filters work as in the report method. An empty string
                // means no filter.
                if (StrSuppId != "") { str += " and M.IM_SuppId in (" + ToIdList(StrSuppId) + ")"; }
                // For a new receipt (EditId 0), only invoices whose IM_Rno and IM_Insurance are
                // both not 'T' are listed.
                if (EditId == 0)
                { str += " AND M.IM_Rno != 'T' AND M.IM_Insurance !='T' "; }
                else
                {
                    // For an edit, an open group is built. Because AND binds tighter than OR, it
                    // reads as "both flags not 'T'" OR "the invoice is referenced by receipt
                    // EditId", OR the IM_Courier test added below. Invoices already settled by
                    // that receipt therefore still appear.
                    str += "  AND (IM_Rno != 'T' AND M.IM_Insurance !='T'  or M.IM_Id in (" ;
                    str += "  SELECT R_RefId from reference WHERE r_tYPE = 'RCPTD' AND R_Id = " + EditId +" ) " ;
                }
                // For a positive EditId, this also adds invoices whose IM_Courier equals the edit
                // id and closes the group opened above.
                if (EditId > 0) { str += " or  IM_Courier = " + EditId +") "; }
                str += "   ) A1";
                str += "   LEFT JOIN  (select Sum(R_Amt) RcvdAmt,R_RefId,R_RefType from reference ";
                str += "  WHERE R_TYPE = 'RCPTD'";
                // The receipt being edited is left out of the received totals, so RcvdAmt counts
                // only other receipts. For example, with receipts of 400 and 600 on one invoice,
                // editing the 600 receipt gives RcvdAmt 400.
                if (EditId > 0) { str += "  AND  R_Id != " + EditId + "  "; }
                str += "    group by R_RefId,R_RefType)B1 ON A1.IM_ID = B1.R_RefId ";
                if (EditId > 0)
                {
                    // A2 brings in the edited receipt's own amount and manual-clear flag for each
                    // invoice it touches. Invoices without such a row get NULLs here.
                    str += "   Left Join (SELECT R_Amt,R_RefId,R_ManualClear from reference WHERE r_tYPE = 'RCPTD' AND R_Id =  " + EditId +" ) A2 " ;
                    str += "   on A1.IM_ID = A2.R_Refid  ";
                }

                
                MySqlCommand cmd = new MySqlCommand(str, cn);
                MySqlDataReader rs = cmd.ExecuteReader();
                // When the query returns no rows, the loop is skipped and the empty list is
                // returned.
                if (rs.HasRows)
                {
                    while (rs.Read())
                    {

                        #region Save Data
                        Invoice oInvoice = new Invoice();
                        oInvoice.Id__IM_Id = Convert.ToInt64(rs["IM_Id"].ToString());
                        // Unlike the report rows, the machine id here is read from the invoice
                        // row.
                        oInvoice.MacId__IM_MacId = Convert.ToInt32(rs["IM_MacId"].ToString());
                        oInvoice.RecordId__IM_RecId = Convert.ToInt32(rs["IM_RecId"].ToString());
                        oInvoice.UserId__IM_UserId = Convert.ToInt32(rs["IM_UserId"].ToString());                       
                        oInvoice.InvNo__IM_InvNo = Convert.ToInt32(rs["IM_InvNo"].ToString());
                        if (rs["IM_Date"] != null && rs["IM_Date"].ToString() != "") { oInvoice.Date__IM_Date = Convert.ToDateTime(rs["IM_Date"].ToString()); }
                        oInvoice.InvoiceNumber__IM_InvoiceNo = rs["IM_InvoiceNo"].ToString();
                        oInvoice.CustRefNo__IM_CustRefNo = rs["IM_CustRefNo"].ToString();
                        oInvoice.CustomerId__IM_CustId = int.Parse(rs["IM_CustId"].ToString());
                        if (rs["Customer"] != null && rs["Customer"].ToString() != "") { oInvoice.CustName = rs["Customer"].ToString(); }
                        oInvoice.AgentId__IM_AgentId = int.Parse(rs["IM_AgentId"].ToString());
                        oInvoice.SuppId__IM_SuppId = Convert.ToInt32(rs["IM_SuppId"].ToString());
                        if (rs["Supplier"] != null && rs["Supplier"].ToString() != "") { oInvoice.SuppName = rs["Supplier"].ToString(); }
                        oInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(rs["IM_BillAmt"].ToString());
                        oInvoice.Rno__IM_RNo = rs["IM_RNo"].ToString();
                        // In edit mode, the edited receipt's manual-clear flag replaces
                        // IM_Insurance when set. Its amount on the invoice goes into
                        // PendingAmount, which stays unset for invoices the receipt does not
                        // touch.
                        if (EditId > 0)
                        {
                            if (rs["R_ManualClear"] != null && rs["R_ManualClear"].ToString() != "")
                            {
                                oInvoice.Insurance__IM_Insurance = rs["R_ManualClear"].ToString();
                            }
                            else
                            {
                                oInvoice.Insurance__IM_Insurance = rs["IM_Insurance"].ToString();
                            }
                            if (rs["R_Amt"] != null && rs["R_Amt"].ToString() != "")
                            {
                                oInvoice.PendingAmount = Convert.ToDouble(rs["R_Amt"].ToString());
                            }

                        }
                        // ReceivedAmount is the sum of the other receipts' allocations, and is
                        // left unset when there are none.
                        if (rs["RcvdAmt"] != null && rs["RcvdAmt"].ToString() != "") { oInvoice.ReceivedAmount = Convert.ToDouble(rs["RcvdAmt"].ToString()); }
                        lstInvoice.Add(oInvoice);
                        #endregion
                    }
                }
                rs.Close();
                return lstInvoice;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers get null rather than an empty list on failure, after the message is
                // shown and logged.
                return null;
            }
        }
    }
}
