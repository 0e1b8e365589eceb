/*
 * Reads invoice data from MySQL in two ways: two methods join the text of many challan_master rows
 * into one string, and the third loads one invoice_master row, with joined names, city, summed
 * quantity and summed receipts, into an Invoice object. Each method opens a reader connection
 * through objCmp.ConnectForReader(3) into the class-level cn field, runs one query built by string
 * concatenation, reads it with a MySqlDataReader and closes the reader. On an exception each
 * method builds the same message from the class and method names, shows it in a message box,
 * writes it to the exception log and returns null. Callers must therefore treat null as failure,
 * which is not the same as an empty result.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using ABM6_Invoice.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {



       /// <summary>
       /// Returns the customer reference numbers of each challan_master row whose im_id is in the
       /// given list, joined by MySQL's default comma separator into one string. For example, two
       /// matching rows with references A12 and B7 give "A12,B7", in an order that is not fixed
       /// because the query has no ORDER BY. No match gives an empty string and a failure gives
       /// null.
       /// </summary>
       public string readCustrefNoForLornelio(String challnid)
        {
            try
            {
                

                // cn is a member, not a local, so the connection object outlives this call and is
                // replaced by the next read in this class.
                cn = objCmp.ConnectForReader(3);
                Invoice oInvoice = new Invoice();
                string strSQL = "";
                string gpno = "";

                    // challnid is passed through SafeIdList, and what that returns is placed
                    // unchanged inside the IN (...) list. Because group_concat is an aggregate
                    // with no GROUP BY, the query returns exactly one row even when no id matches,
                    // and GPNO is then SQL NULL. MySQL also cuts the joined text at its
                    // group_concat_max_len setting.
                    strSQL = "SELECT group_concat( IM_CUSTREFNO) GPNO ,IM_ID FROM  challan_master where im_id in (" + SafeIdList(challnid) + ")";
                MySqlCommand objCmd = new MySqlCommand(strSQL, cn);
                MySqlDataReader sqlReader = objCmd.ExecuteReader();

                // The loop runs once, for the single aggregate row. If more rows ever came back,
                // only the last row's GPNO would be kept.
                while (sqlReader.Read())
                {
                    // A NULL GPNO arrives as DBNull, whose ToString() is the empty string. That is
                    // why no match returns "" and not null.
                    gpno = sqlReader["GPNO"].ToString();
                }

                sqlReader.Close();

                return gpno;
            }
            catch (System.Exception ex)
            {
                // The text looks like "Err ~ InvoiceDL ~  readCustrefNoForLornelio()  :
                // <message> Source : <source>". GetType().Name gives the runtime class name and
                // GetCurrentMethod().Name gives this method's name, so the same line can be pasted
                // into each method unchanged.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);//We are showing message to our layer for identifying the whre exception occured.
                oGlobal.objLog.WriteExceptionLog(LogMessage);//We have written the LogMessage into the file for log.
                return null;//this statement is standard in every class, because every method is returning something.
            }
        }

        /// <summary>
        /// Builds one label per matching challan_master row and joins the labels with commas. A
        /// label is the prefix, a hyphen, the invoice number and the suffix, followed by the
        /// customer reference in parentheses. For example, prefix GP, number 15, suffix /A and
        /// reference R9 give "GP-15/A (R9)", and a second row could make it "GP-15/A (R9),GP-16/A
        /// (R4)". Results follow readCustrefNoForLornelio: "" when nothing matched, null on
        /// failure.
        /// </summary>
        public string ReadGPInvNo(String challnid)
        {
            try
            {
                cn = objCmp.ConnectForReader(3);
                Invoice oInvoice = new Invoice();
                string strSQL = "";
                string gpno = "";
               
                // The label layout lives entirely in group_concat's argument list, so changing it
                // means editing this SQL, not the C# below. The same SafeIdList input and one-row
                // aggregate rules apply as in readCustrefNoForLornelio.
                strSQL = "SELECT group_concat(im_prefix,'-',IM_Invoiceno, im_suffix,' (',im_custrefno,')') GPNO ,IM_ID FROM  challan_master where im_id in (" + SafeIdList(challnid) + ")";
                MySqlCommand objCmd = new MySqlCommand(strSQL, cn);
                MySqlDataReader sqlReader = objCmd.ExecuteReader();

                // As in readCustrefNoForLornelio, the aggregate gives one row, and no matching
                // notes gives an empty string.
                while (sqlReader.Read())
                {
                    gpno = sqlReader["GPNO"].ToString();
                }

                sqlReader.Close();

                // Callers can tell the two outcomes apart: "" when no challan matched, and null
                // when the catch block ran.
                return gpno;
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);//We are showing message to our layer for identifying the whre exception occured.
                oGlobal.objLog.WriteExceptionLog(LogMessage);//We have written the LogMessage into the file for log.
                return null;//this statement is standard in every class, because every method is returning something.
            }
        }


        /// <summary>
        /// Loads the invoice whose IM_Id equals Id into a new Invoice, together with the customer
        /// name, sales account name, customer city, summed quantity and summed receipts. When the
        /// query returns no row, the loop never runs and an Invoice holding only default values is
        /// returned, not null. Null comes back only after an exception, such as a failed conversion
        /// of a NULL column.
        /// </summary>
        public Invoice Read_Invoice_ForLornelio(Int64 Id)
        {
            try
            {

                cn = objCmp.ConnectForReader(3);
                Invoice oInvoice = new Invoice();
                string strSQL = "";
                /*In this query we are creating a temporary table CM by joining
                 * Account_Master (for customer name and sales account name),
                 * Account_Detail (for city) and Invoice_Master
                 * for the record WHERE IM_Id = Entered id,
                 * CT gives the total quantity and B the received amount*/
                strSQL = @"   select * from    

                    (select  IM.*, 
                        AM.AM_AccName CustName, 
                        AM2.AM_AccName SalesAccName, AD.AD_City City   
                    from invoice_master IM, account_master AM , account_master AM2 ,account_detail AD
                    where  IM.IM_CustId = AD.AD_AccId and    
                        IM.IM_CustId = AM.AM_AccId and  
                        IM.IM_SalesAccId = AM2.AM_AccId  and IM.IM_Id = " + Id + @") CM LEFT JOIN
                     (select  sum(IT_PCs) TotalQty,IT_Id from invoice_transaction
                    where IT_Id = " + Id + @" ) CT
                ON CM.IM_Id = CT.IT_Id  left join (select Sum(R_Amt) RcvdAmt,R_RefId from reference where R_reFiD = " + Id + @" AND R_Type in ('RCPT','SR') 
                ) B  on CM.IM_ID = B.R_REfId ";

                // Id is an Int64, so concatenating it puts only digits into the SQL. CT and B are
                // aggregates without GROUP BY and always give one row. When the invoice has no
                // transaction rows or no RCPT/SR references, that row's IT_Id or R_RefId is NULL,
                // the ON test fails, and the LEFT JOIN keeps the invoice row with TotalQty or
                // RcvdAmt set to NULL. CM uses inner joins, so an invoice with no matching
                // account_master or account_detail row returns no rows at all.
                MySqlCommand objCmd = new MySqlCommand(strSQL, cn);
                MySqlDataReader sqlReader = objCmd.ExecuteReader();// ExecuteReader() is used because it returns a reader object of results.

                // An exception thrown while reading passes through the finally below and still
                // reaches the outer catch. That catch logs it and returns null in place of a
                // half-filled Invoice.
                try
                {
                // If the customer has several account_detail rows, CM yields several rows. Each
                // pass overwrites the same Invoice, so the last row's values win.
                while (sqlReader.Read())
                {
                    oInvoice.Id__IM_Id = Convert.ToInt64(sqlReader["IM_Id"].ToString());

                    //These are only to store the value...
                    oInvoice.MacId__IM_MacId = Convert.ToInt32(sqlReader["IM_MacId"].ToString());
                    oInvoice.RecordId__IM_RecId = Convert.ToInt32(sqlReader["IM_RecId"].ToString());
                    oInvoice.UserId__IM_UserId = Convert.ToInt32(sqlReader["IM_UserId"].ToString());
                    oInvoice.Type__IM_Type = sqlReader["IM_Type"].ToString();
                    oInvoice.Prefix__IM_Prefix = sqlReader["IM_Prefix"].ToString();
                    oInvoice.Suffix__IM_Suffix = sqlReader["IM_Suffix"].ToString();
                    oInvoice.StrInvNo__IM_StrInvNo = sqlReader["IM_StrInvNo"].ToString();
                    oInvoice.InvNo__IM_InvNo = Convert.ToInt32(sqlReader["IM_InvNo"].ToString());
                    // In these guarded reads the != null test always passes, because the reader
                    // returns DBNull rather than null. The empty-string test is what catches SQL
                    // NULL, and the property then keeps its default.
                    if (sqlReader["IM_Date"] != null && sqlReader["IM_Date"].ToString() != "")
                        oInvoice.Date__IM_Date = Convert.ToDateTime(sqlReader["IM_Date"].ToString());
                    oInvoice.InvoiceNumber__IM_InvoiceNo = sqlReader["IM_InvoiceNo"].ToString();
                    if (sqlReader["IM_EntryDate"] != null && sqlReader["IM_EntryDate"].ToString() != "")
                        oInvoice.EntryDate__IM_EntryDate = Convert.ToDateTime(sqlReader["IM_EntryDate"].ToString());
                    oInvoice.OrderNo__IM_OrderNo = sqlReader["IM_OrderNo"].ToString();
                    if (sqlReader["IM_OrderDate"] != null && sqlReader["IM_OrderDate"].ToString() != "")
                        oInvoice.OrderDate__IM_OrderDate = Convert.ToDateTime(sqlReader["IM_OrderDate"].ToString());
                    oInvoice.ChallanNo__IM_ChallanNo = sqlReader["IM_ChallanNo"].ToString();
                    if (sqlReader["IM_ChallanDate"] != null && sqlReader["IM_ChallanDate"].ToString() != "")
                        oInvoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(sqlReader["IM_ChallanDate"].ToString());
                    oInvoice.LRNo__IM_LRNo = sqlReader["IM_LRNo"].ToString();
                    if (sqlReader["IM_LRDate"] != null && sqlReader["IM_LRDate"].ToString() != "")
                        oInvoice.LRDate__IM_LRDate = Convert.ToDateTime(sqlReader["IM_LRDate"].ToString());
                    oInvoice.CustRefNo__IM_CustRefNo = sqlReader["IM_CustRefNo"].ToString();
                    oInvoice.OtherRef__IM_OtherRef = sqlReader["IM_OtherRef"].ToString();
                    oInvoice.BaleNo__IM_BaleNo = sqlReader["IM_BaleNo"].ToString();
                    oInvoice.NoOFBale__IM_NoOfBale = Convert.ToInt32(sqlReader["IM_NoOfBale"].ToString());
                    oInvoice.CashCredit__IM_CashCredit = sqlReader["IM_CashCredit"].ToString();
                    oInvoice.PartyId__IM_CPartyId = Convert.ToInt32(sqlReader["IM_CPartyId"].ToString());
                    oInvoice.CustomerId__IM_CustId = Convert.ToInt32(sqlReader["IM_CustId"].ToString());
                    oInvoice.CustName = sqlReader["CustName"].ToString();
                    // long.Parse throws on an empty string just like Convert.ToInt64, so a NULL
                    // IM_OrderId also fails the read.
                    oInvoice.OrderId__IM_OrderId = long.Parse(sqlReader["IM_OrderId"].ToString());
                    oInvoice.CustomerAdd__IM_CustAdd = sqlReader["IM_CustAdd"].ToString();
                    oInvoice.SuppPartyId__IM_SPartyId = Convert.ToInt32(sqlReader["IM_SPartyId"].ToString());
                    oInvoice.SuppId__IM_SuppId = Convert.ToInt32(sqlReader["IM_SuppId"].ToString());
                    oInvoice.SalesAccName = sqlReader["SalesAccName"].ToString();
                    oInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(sqlReader["IM_SalesAccId"].ToString());
                    // The tax type, invoice type and three tax account ids may be NULL. Each is
                    // set only when a value is present; otherwise it keeps the Invoice default.
                    if (sqlReader["IM_TaxTypeId"] != null && sqlReader["IM_TaxTypeId"].ToString() != "")
                        oInvoice.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(sqlReader["IM_TaxTypeId"].ToString());
                    if (sqlReader["IM_InvoiceTypeId"] != null && sqlReader["IM_InvoiceTypeId"].ToString() != "")
                        oInvoice.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(sqlReader["IM_InvoiceTypeId"].ToString());
                    if (sqlReader["IM_Tax1AccId"] != null && sqlReader["IM_Tax1AccId"].ToString() != "")
                        oInvoice.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(sqlReader["IM_Tax1AccId"].ToString());
                    if (sqlReader["IM_Tax2AccId"] != null && sqlReader["IM_Tax2AccId"].ToString() != "")
                        oInvoice.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(sqlReader["IM_Tax2AccId"].ToString());
                    if (sqlReader["IM_Tax3AccId"] != null && sqlReader["IM_Tax3AccId"].ToString() != "")
                        oInvoice.Tax3AccId__IM_Tax3AccId = Convert.ToInt32(sqlReader["IM_Tax3AccId"].ToString());
                    oInvoice.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(sqlReader["IM_SalesDrAccId"].ToString());
                    oInvoice.AgentId__IM_AgentId = Convert.ToInt32(sqlReader["IM_AgentId"].ToString());
                    oInvoice.City = sqlReader["City"].ToString();
                    oInvoice.SubAgentId__IM_SubAgentId = Convert.ToInt32(sqlReader["IM_SubAgentId"].ToString());
                    oInvoice.HasteId__IM_HasteId = Convert.ToInt32(sqlReader["IM_HasteId"].ToString());
                    oInvoice.TransportName__IM_Transport = sqlReader["IM_Transport"].ToString();
                    oInvoice.From__IM_From = sqlReader["IM_From"].ToString();
                    oInvoice.To__IM_To = sqlReader["IM_To"].ToString();
                    oInvoice.DeliveryAt__IM_DeliveryAt = sqlReader["IM_DeliveryAt"].ToString();
                    oInvoice.Freight__IM_Freight = sqlReader["IM_Freight"].ToString();
                    oInvoice.Weight__IM_Weight = sqlReader["IM_Weight"].ToString();
                    oInvoice.Courier__IM_Courier = sqlReader["IM_Courier"].ToString();
                    oInvoice.Insurance__IM_Insurance = sqlReader["IM_Insurance"].ToString();
                    oInvoice.Rno__IM_RNo = sqlReader["IM_Rno"].ToString();
                    oInvoice.Remarks1__IM_Remarks1 = sqlReader["IM_Remarks1"].ToString();
                    oInvoice.Remarks2__IM_Remarks2 = sqlReader["IM_Remarks2"].ToString();
                    oInvoice.Remarks3__IM_Remarks3 = sqlReader["IM_Remarks3"].ToString();
                    oInvoice.Note1__IM_Note1 = sqlReader["IM_Note1"].ToString();
                    oInvoice.Note2__IM_Note2 = sqlReader["IM_Note2"].ToString();
                    oInvoice.Note3__IM_Note3 = sqlReader["IM_Note3"].ToString();
                    // Totals, charge amounts and tax amounts are parsed as doubles from their text
                    // using the current culture. The matching Desc and Perc columns are kept as
                    // strings without any conversion.
                    oInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(sqlReader["IM_TotalAmt01"].ToString());
                    oInvoice.Charges01Desc__IM_Charges01Desc = sqlReader["IM_Charges01Desc"].ToString();
                    oInvoice.Charges01Perc__IM_Charges01Perc = sqlReader["IM_Charges01Perc"].ToString();
                    oInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(sqlReader["IM_Charges01Amt"].ToString());
                    oInvoice.Charges02Desc__IM_Charges02Desc = sqlReader["IM_Charges02Desc"].ToString();
                    oInvoice.Charges02Perc__IM_Charges02Perc = sqlReader["IM_Charges02Perc"].ToString();
                    oInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(sqlReader["IM_Charges02Amt"].ToString());
                    oInvoice.Charges03Desc__IM_Charges03Desc = sqlReader["IM_Charges03Desc"].ToString();
                    oInvoice.Charges03Perc__IM_Charges03Perc = sqlReader["IM_Charges03Perc"].ToString();
                    oInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(sqlReader["IM_Charges03Amt"].ToString());
                    oInvoice.Charges04Desc__IM_Charges04Desc = sqlReader["IM_Charges04Desc"].ToString();
                    oInvoice.Charges04Perc__IM_Charges04Perc = sqlReader["IM_Charges04Perc"].ToString();
                    oInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(sqlReader["IM_Charges04Amt"].ToString());
                    oInvoice.Charges05Desc__IM_Charges05Desc = sqlReader["IM_Charges05Desc"].ToString();
                    oInvoice.Charges05Perc__IM_Charges05Perc = sqlReader["IM_Charges05Perc"].ToString();
                    oInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(sqlReader["IM_Charges05Amt"].ToString());
                    oInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(sqlReader["IM_TotalAmt02"].ToString());
                    oInvoice.Tax01Desc__IM_Tax01Desc = sqlReader["IM_Tax01Desc"].ToString();
                    oInvoice.Tax01Perc__IM_Tax01Perc = sqlReader["IM_Tax01Perc"].ToString();
                    oInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(sqlReader["IM_Tax01Amt"].ToString());
                    oInvoice.Tax02Desc__IM_Tax02Desc = sqlReader["IM_Tax02Desc"].ToString();
                    oInvoice.Tax02Perc__IM_Tax02Perc = sqlReader["IM_Tax02Perc"].ToString();
                    oInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(sqlReader["IM_Tax02Amt"].ToString());
                    oInvoice.Tax03Des__IM_Tax03Desc = sqlReader["IM_Tax03Desc"].ToString();
                    oInvoice.Tax03Perc__IM_Tax03Perc = sqlReader["IM_Tax03Perc"].ToString();
                    oInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(sqlReader["IM_Tax03Amt"].ToString());
                    oInvoice.Tax04Desc__IM_Tax04Desc = sqlReader["IM_Tax04Desc"].ToString();
                    oInvoice.Tax04Perc__IM_Tax04Perc = sqlReader["IM_Tax04Perc"].ToString();
                    oInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(sqlReader["IM_Tax04Amt"].ToString());
                    oInvoice.Tax05Desc__IM_Tax05Desc = sqlReader["IM_Tax05Desc"].ToString();
                    oInvoice.Tax05Perc__IM_Tax05Perc = sqlReader["IM_Tax05Perc"].ToString();
                    oInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(sqlReader["IM_Tax05Amt"].ToString());
                    oInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(sqlReader["IM_TotalAmt03"].ToString());
                    oInvoice.Charges06Desc__IM_Charges06Desc = sqlReader["IM_Charges06Desc"].ToString();
                    oInvoice.Charges06Perc__IM_Charges06Perc = sqlReader["IM_Charges06Perc"].ToString();
                    oInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(sqlReader["IM_Charges06Amt"].ToString());
                    oInvoice.Charges07Desc__IM_Charges07Desc = sqlReader["IM_Charges07Desc"].ToString();
                    oInvoice.Charges07Perc__IM_Charges07Perc = sqlReader["IM_Charges07Perc"].ToString();
                    oInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(sqlReader["IM_Charges07Amt"].ToString());
                    oInvoice.Charges08Desc__IM_Charges08Desc = sqlReader["IM_Charges08Desc"].ToString();
                    oInvoice.Charges08Perc__IM_Charges08Perc = sqlReader["IM_Charges08Perc"].ToString();
                    oInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(sqlReader["IM_Charges08Amt"].ToString());
                    oInvoice.Charges09Desc__IM_Charges09Desc = sqlReader["IM_Charges09Desc"].ToString();
                    oInvoice.Charges09Perc__IM_Charges09Perc = sqlReader["IM_Charges09Perc"].ToString();
                    oInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(sqlReader["IM_Charges09Amt"].ToString());
                    oInvoice.Charges10Desc__IM_Charges10Desc = sqlReader["IM_Charges10Desc"].ToString();
                    oInvoice.Charges10Perc__IM_Charges10Perc = sqlReader["IM_Charges10Perc"].ToString();
                    oInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(sqlReader["IM_Charges10Amt"].ToString());
                    oInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(sqlReader["IM_TotalAmt04"].ToString());
                    oInvoice.tax06Desc__IM_Tax06Desc = sqlReader["IM_Tax06Desc"].ToString();
                    oInvoice.Tax06Perc__IM_Tax06Perc = sqlReader["IM_Tax06Perc"].ToString();
                    oInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(sqlReader["IM_Tax06Amt"].ToString());
                    oInvoice.tax07Desc__IM_Tax07Desc = sqlReader["IM_Tax07Desc"].ToString();
                    oInvoice.Tax07Perc__IM_Tax07Perc = sqlReader["IM_Tax07Perc"].ToString();
                    oInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(sqlReader["IM_Tax07Amt"].ToString());
                    oInvoice.tax08Desc__IM_Tax08Desc = sqlReader["IM_Tax08Desc"].ToString();
                    oInvoice.Tax08Perc__IM_Tax08Perc = sqlReader["IM_Tax08Perc"].ToString();
                    oInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(sqlReader["IM_Tax08Amt"].ToString());
                    oInvoice.tax09Desc__IM_Tax09Desc = sqlReader["IM_Tax09Desc"].ToString();
                    oInvoice.Tax09Perc__IM_Tax09Perc = sqlReader["IM_Tax09Perc"].ToString();
                    oInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(sqlReader["IM_Tax09Amt"].ToString());
                    oInvoice.tax10Desc__IM_Tax10Desc = sqlReader["IM_Tax10Desc"].ToString();
                    oInvoice.Tax10Perc__IM_Tax10Perc = sqlReader["IM_Tax10Perc"].ToString();
                    oInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(sqlReader["IM_Tax10Amt"].ToString());
                    oInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(sqlReader["IM_TotalAmt05"].ToString());
                    oInvoice.Charges11Desc__IM_Charges11Desc = sqlReader["IM_Charges11Desc"].ToString();
                    oInvoice.Charges11Perc__IM_Charges11Perc = sqlReader["IM_Charges11Perc"].ToString();
                    oInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(sqlReader["IM_Charges11Amt"].ToString());
                    oInvoice.Charges12Desc__IM_Charges12Desc = sqlReader["IM_Charges12Desc"].ToString();
                    oInvoice.Charges12Perc__IM_Charges12Perc = sqlReader["IM_Charges12Perc"].ToString();
                    oInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(sqlReader["IM_Charges12Amt"].ToString());
                    oInvoice.Charges13Desc__IM_Charges13Desc = sqlReader["IM_Charges13Desc"].ToString();
                    oInvoice.Charges13Perc__IM_Charges13Perc = sqlReader["IM_Charges13Perc"].ToString();
                    oInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(sqlReader["IM_Charges13Amt"].ToString());
                    oInvoice.Charges14Desc__IM_Charges14Desc = sqlReader["IM_Charges14Desc"].ToString();
                    oInvoice.Charges14Perc__IM_Charges14Perc = sqlReader["IM_Charges14Perc"].ToString();
                    oInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(sqlReader["IM_Charges14Amt"].ToString());
                    oInvoice.Charges15Desc__IM_Charges15Desc = sqlReader["IM_Charges15Desc"].ToString();
                    oInvoice.Charges15Perc__IM_Charges15Perc = sqlReader["IM_Charges15Perc"].ToString();
                    oInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(sqlReader["IM_Charges15Amt"].ToString());
                    oInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(sqlReader["IM_TotalAmt06"].ToString());
                    oInvoice.RoundOff__IM_RndOff = Convert.ToDouble(sqlReader["IM_RndOff"].ToString());
                    oInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(sqlReader["IM_BillAmt"].ToString());
                    oInvoice.NetAmt__IM_NetAmt = Convert.ToDouble(sqlReader["IM_NetAmt"].ToString());
                    // TotalQty is NULL when the invoice has no transaction rows, and in that
                    // case TotalQuntityBill is left at its default.
                    if (sqlReader["TotalQty"] != null && sqlReader["TotalQty"].ToString() != "")
                        oInvoice.TotalQuntityBill = Convert.ToDouble(sqlReader["TotalQty"].ToString());
                    oInvoice.AddInStock__IM_AddInStock = sqlReader["IM_AddInStock"].ToString();
                    oInvoice.VoucherId__IM_VoucherId = Convert.ToInt64(sqlReader["IM_VoucherId"].ToString());
                    oInvoice.PymtDays__IM_PymtDays = Convert.ToInt32(sqlReader["IM_PymtDays"].ToString());
                    oInvoice.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(sqlReader["IM_NetPymtDays"].ToString());
                    oInvoice.DiscPer__IM_DiscPer = Convert.ToDouble(sqlReader["IM_DiscPer"].ToString());
                    oInvoice.PaymentRemarks__IM_PaymentRemarks = sqlReader["IM_PaymentRemarks"].ToString();
                    oInvoice.ChallanId__IM_ChallanIds = sqlReader["IM_ChallanIds"].ToString();
                    oInvoice.Paid__IM_Paid = sqlReader["IM_Paid"].ToString();
                    oInvoice.Cleared__IM_Cleared = sqlReader["IM_Cleared"].ToString();
                    // RcvdAmt is NULL when this invoice has no RCPT or SR reference, and
                    // ReceivedAmount then stays at its default. Otherwise it holds the sum; for
                    // example, receipts of 500 and 250 give 750.
                    if (sqlReader["RcvdAmt"] != null && sqlReader["RcvdAmt"].ToString() != "")
                        oInvoice.ReceivedAmount = double.Parse(sqlReader["RcvdAmt"].ToString());
                    if (sqlReader["IM_RcvdForm"] != null && sqlReader["IM_RcvdForm"].ToString() != "")
                        oInvoice.RcvdForm__IM_RcvdForm = sqlReader["IM_RcvdForm"].ToString();
                    if (sqlReader["IM_RndFlag"] != null && sqlReader["IM_RndFlag"].ToString() != "")
                        oInvoice.RndFlag__IM_RndFlag = sqlReader["IM_RndFlag"].ToString();
                    // A form number made only of spaces is still stored in FormNo, because this
                    // test looks only for an empty string. The trimmed check below then keeps
                    // FormDate unset, even if IM_FormDate has a value.
                    if (sqlReader["IM_FormNo"] != null && sqlReader["IM_FormNo"].ToString() != "")
                    {
                        oInvoice.FormNo__IM_FormNo = sqlReader["IM_FormNo"].ToString();
                        if (oInvoice.FormNo__IM_FormNo.Trim() != "")
                        {
                            
                            if (sqlReader["IM_FormDate"] != null && sqlReader["IM_FormDate"].ToString() != "")
                                oInvoice.FormDate__IM_FormDate = Convert.ToDateTime(sqlReader["IM_FormDate"].ToString());
                        }


                    }

                }

                }
                finally
                {
                    // The reader is closed here whether or not reading succeeded.
                    sqlReader.Close();
                }

                // If the query returned no rows, this is the freshly built Invoice with no fields
                // filled.
                return oInvoice;
            }
            catch (System.Exception ex)
            {
                // MessageBox.Show blocks until the user closes it, so the log write and the null
                // return both wait for that.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);//We are showing message to our layer for identifying the whre exception occured.
                oGlobal.objLog.WriteExceptionLog(LogMessage);//We have written the LogMessage into the file for log.
                return null;//this statement is standard in every class, because every method is returning something.
            }
        }
    }
}
