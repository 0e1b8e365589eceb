/*
 * Copies selected invoices, joined with account names and their summed receipts, into report rows
 * that are saved one at a time through ObjAmiDL.Save. Both methods reduce the caller's
 * comma-separated id list to numeric ids, open a reader on the shared cn connection from objCmp,
 * build one rpt_invoice per result row and hand it to Save before reading the next row. The first
 * method is limited to one year and keeps only invoices whose receipts do not match the bill. The
 * second is keyed on the supplier account and keeps every listed invoice. Each returns 0 when the
 * reader is exhausted and -1 after showing and logging an exception.
 */
using System;
using System.Linq;
using LorraTor;
using MySql.Data.MySqlClient;
using System.Data;
using System.Windows.Forms;
using System.Reflection;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Builds due-list report rows for the invoices in strInvList that belong to Year and are
        /// not fully received. Returns 0 on success and -1 on any exception. Rows already passed to
        /// Save before a failure are not undone here.
        /// </summary>
        public int Insert_CurrentYearDueListReport(string strInvList ,  string Year)
        {
            // Declared outside the try so the catch block can close it if a later step throws.
            MySqlDataReader dr = null;
            try
            {
                // Keeps only tokens that parse as long after spaces and single quotes are trimmed,
                // so only digits reach the IN list built below. For example "'12', 7,abc" becomes
                // "12,7". Null or all-invalid input gives an empty list, which leaves "in ()" in
                // the query; the query then fails and the catch returns -1.
                strInvList = string.Join(",", (strInvList ?? "").Split(',').Select(s => s.Trim().Trim('\'')).Where(s => { long v; return long.TryParse(s, out v); }));
                // Assigns the shared cn field, so the reader below uses the connection that objCmp
                // hands out.
                cn = objCmp.ConnectForReader(0);
                string strQ = "  select * from  ";
                // The inner query joins account_master three times under different aliases, for
                // agent, customer and haste names. It also joins account_detail on the customer
                // for city and mobile, so an invoice without all of these matches is left out.
                strQ += " (select   OM.*,A.AM_AccName AgentName,C.AM_AccName CustName, P.AD_City City,P.AD_Mobile1 PhoneNo, H.AM_AccName HasteName  ";
                strQ += " from invoice_master  OM , account_master C, account_master A,account_detail P ,account_master H ";
                strQ += " where    OM.IM_AgentId = A.Am_Accid and P.AD_AccId =   OM.IM_CustId and H.AM_AccId =   OM.IM_HasteId ";
                strQ += " and   OM.IM_CustId = C.AM_AccId  and OM.IM_Year = @Year     ";
                // Only the sanitized numeric id list is concatenated here; the year goes through
                // the @Year parameter.
                strQ += " and   OM.IM_Id in (" + strInvList + ") ) A";
                // Sums the 'I' type receipts of the same year per referenced invoice. The left
                // join leaves RcvdAmount and R_Date null for invoices with no receipts.
                strQ += " left join (Select sum(R_Amt) RcvdAmount,R_Clear,R_Date,R_REfId  from reference where  R_RefType = 'I' and R_Year = @Year   group by R_RefId) b on A.IM_Id = b.R_REfId ";
                // Filters the joined rows: an invoice with bill 1000 and receipts of 1000 is
                // dropped, while one with receipts of 400 or with no receipts at all is kept.
                strQ += "   having A.IM_BillAmt != B.RcvdAmount OR b.RcvdAmount is null ";
                MySqlCommand cmd = new MySqlCommand(strQ, cn);
                // The single @Year parameter serves both places it appears, the invoice year and
                // the receipt year.
                cmd.Parameters.AddWithValue("@Year", Year);
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    // Save Data in Defination
                    ABM6_Quote.Defination.rpt_invoice inv = new ABM6_Quote.Defination.rpt_invoice();
                    inv.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    // Stamped from oGlobal.MacId for every row, not read from the invoice.
                    inv.MacId__IM_MacId = oGlobal.MacId;
                    inv.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    inv.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    inv.Type__IM_Type = dr["IM_Type"].ToString();
                    inv.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    // A NULL column comes back as DBNull, whose string form is empty, so the date
                    // is assigned only when a real value exists; otherwise it keeps its default.
                    if (!(dr["IM_Date"] == null || !(dr["IM_Date"].ToString() != "")))
                    {
                        inv.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    inv.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (!(dr["IM_EntryDate"] == null || !(dr["IM_EntryDate"].ToString() != "")))
                    {
                        inv.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    inv.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    if (!(dr["IM_OrderDate"] == null || !(dr["IM_OrderDate"].ToString() != "")))
                    {
                        inv.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                    }
                    inv.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (!(dr["IM_ChallanDate"] == null || !(dr["IM_ChallanDate"].ToString() != "")))
                    {
                        inv.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    inv.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (!(dr["IM_LRDate"] == null || !(dr["IM_LRDate"].ToString() != "")))
                    {
                        inv.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    inv.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    inv.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    inv.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    inv.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    inv.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    inv.CustomerId__IM_CustId = Convert.ToInt32(dr["IM_CustId"].ToString());
                    inv.CustomerName__IM_CustName = dr["CustName"].ToString();
                    inv.City__IM_City = dr["City"].ToString();
                    inv.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    inv.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    inv.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    inv.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    inv.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    inv.AgentName__IM_AgentName = dr["AgentName"].ToString();
                    inv.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    inv.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    inv.HasteName__IM_HasteName = dr["HasteName"].ToString();
                    inv.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    inv.From__IM_From = dr["IM_From"].ToString();
                    inv.To__IM_To = dr["IM_To"].ToString();
                    inv.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    inv.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    inv.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    inv.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    inv.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    inv.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    inv.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    inv.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    inv.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    inv.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    inv.Note2__IM_Note2 = dr["IM_Note2"].ToString();

                    // The customer's mobile number from account_detail is carried in the Note3
                    // field of the report row.
                    if (!(dr["PhoneNo"] == null || !(dr["PhoneNo"].ToString() != "")))
                    {
                        inv.Note3__IM_Note3 = dr["PhoneNo"].ToString();
                    }

                    inv.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    // RcvdAmount is null when the left join found no receipts; that case becomes
                    // 0. Rate holds the same received figure in both branches.
                    if (!(dr["RcvdAmount"] == null || !(dr["RcvdAmount"].ToString() != "")))
                    {
                        inv.ReceivedAmount = Convert.ToDouble(dr["RcvdAmount"].ToString());
                        inv.Rate__IT_Rate = inv.ReceivedAmount;
                    }
                    else
                    {
                        inv.ReceivedAmount = 0;
                        inv.Rate__IT_Rate = inv.ReceivedAmount;

                    }

                    // Charge and net amounts are copied only when something was received;
                    // otherwise they keep their defaults.
                    if (inv.ReceivedAmount > 0)
                    {
                        inv.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dr["IM_Chrg1Amt"].ToString());
                        inv.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dr["IM_Chrg2Amt"].ToString());
                        inv.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(dr["IM_Chrg3Amt"].ToString());
                        inv.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(dr["IM_Chrg4Amt"].ToString());
                        inv.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(dr["IM_Chrg5Amt"].ToString());
                        inv.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(dr["IM_Chrg6Amt"].ToString());
                        inv.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(dr["IM_Chrg7Amt"].ToString());
                        inv.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(dr["IM_Chrg8Amt"].ToString());
                        inv.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(dr["IM_Chrg9Amt"].ToString());
                        inv.NetAmt__IM_NetAmt = Convert.ToDouble(dr["IM_NetAmt"].ToString());

                    }

                   
                    // Example: bill 1000 with 400 received gives 600 pending; with nothing
                    // received, pending is the full 1000. SubTotal then carries the same pending
                    // value.
                    if(inv.ReceivedAmount != 0)
                    {
                        inv.PendingAmount = inv.BillAmt__IM_BillAmt - inv.ReceivedAmount ;
                    }
                    else
                    {
                        inv.PendingAmount = inv.BillAmt__IM_BillAmt;
                    }
                   

                    inv.SubTotal__IT_SubTotal = inv.PendingAmount;

                    // When a receipt date exists it replaces the entry date read above, so the
                    // report shows the receipt date instead.
                    if (!(dr["R_Date"] == null || !(dr["R_Date"].ToString() != "")))
                    {
                        inv.EntryDate__IM_EntryDate  = Convert.ToDateTime(dr["R_Date"].ToString());
                    }
                    

                    // Every row is saved with the same fixed original/visible markers and the
                    // "New" save flag.
                    inv.OriinalDuplicate__IM_OriginalDup = "Original";
                    inv.Visible__IM_Visible = 'Y';
                   
                   
                    inv.SaveFlag = "New";

                    long obj = 0;
                    AmiData dt = new AmiData();
                    // rpt_invoice is assignable to AmiData, which is the type ObjAmiDL.Save takes.
                    dt = inv;
                    // One Save call per reader row, made while the reader is still open.
                    obj = Convert.ToInt64(ObjAmiDL.Save(dt));  // save data in database
                    
                    
                   
                }
                // Reached only after every row was read and saved; the reader is closed before
                // returning 0.
                dr.Close();

                return 0;
            }
            catch (Exception ex)
            {
                // Closes the reader if it was opened, so the catch also covers failures that
                // happen before or during reading.
                if (dr != null) dr.Close();
                // Message format is "Err ~ class ~ method() : message Source : source". It is
                // shown in a message box before it is written to the exception log, so logging
                // waits until the box is dismissed.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                return -1;
            }
            finally
            {

            }
          }


        /// <summary>
        /// Builds report rows for the listed invoices under their supplier account, with no year
        /// filter and no filter on payment state, so fully paid invoices are included. Returns 0 on
        /// success and -1 on any exception.
        /// </summary>
        public int Insert_Data_In_RptInvoice_Agency(string strInvList   )
        {
            MySqlDataReader dr = null;
            try
            {
                // Same id sanitizing as the due-list method: only long-parsable tokens survive,
                // with quotes and spaces trimmed.
                strInvList = string.Join(",", (strInvList ?? "").Split(',').Select(s => s.Trim().Trim('\'')).Where(s => { long v; return long.TryParse(s, out v); }));
                cn = objCmp.ConnectForReader(0);
                string strQ = "  select * from  ";
                // Name, city, printing address and both mobile numbers all come from the supplier
                // account (IM_SuppId), not the customer.
                strQ += " (select   OM.*,A.AM_AccName SuppName,P.AD_City City ,P.AD_PrintingAddress SuppAdd  ,P.AD_CtMob1 SuppCtMob1,P.AD_Mobile1 SuppMobileNo ";
                strQ += " from invoice_master  OM , account_master A,account_detail P  ";
                strQ += " where    OM.IM_SuppId = A.Am_Accid and P.AD_AccId =   OM.IM_SuppId  ";
                strQ += " and   OM.IM_Id in (" + strInvList +  ") ) A";
                // Receipts are summed over all years for each referenced invoice, since this
                // subquery has no year condition.
                strQ += " left join (Select sum(R_Amt) RcvdAmount,R_Clear,R_Date,R_REfId  from reference where  R_RefType = 'I' group by R_RefId) b on A.IM_Id = b.R_REfId; ";
                MySqlCommand cmd = new MySqlCommand(strQ, cn);
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                   
                    // Save Data in Defination
                    ABM6_Quote.Defination.rpt_invoice inv = new ABM6_Quote.Defination.rpt_invoice();
                    inv.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    inv.MacId__IM_MacId = oGlobal.MacId;
                    inv.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    inv.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    inv.Type__IM_Type = dr["IM_Type"].ToString();
                    inv.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    if (!(dr["IM_Date"] == null || !(dr["IM_Date"].ToString() != "")))
                    {
                        inv.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    inv.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (!(dr["IM_EntryDate"] == null || !(dr["IM_EntryDate"].ToString() != "")))
                    {
                        inv.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    inv.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    if (!(dr["IM_OrderDate"] == null || !(dr["IM_OrderDate"].ToString() != "")))
                    {
                        inv.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                    }
                    inv.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (!(dr["IM_ChallanDate"] == null || !(dr["IM_ChallanDate"].ToString() != "")))
                    {
                        inv.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    inv.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (!(dr["IM_LRDate"] == null || !(dr["IM_LRDate"].ToString() != "")))
                    {
                        inv.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    inv.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    inv.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    inv.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    inv.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    inv.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    inv.CustomerId__IM_CustId = Convert.ToInt32(dr["IM_CustId"].ToString());
                    // CustomerName is filled with the supplier's name, and the printing address
                    // and mobile fields below also come from the supplier's detail row.
                    inv.CustomerName__IM_CustName = dr["SuppName"].ToString();
                    inv.PrintingAddress__IM_PrintingAddress = dr["SuppAdd"].ToString();
                    inv.MobileNo1__IM_Mobile1 = dr["SuppCtMob1"].ToString(); 
                    inv.MobileNo2__IM_Mobile2 = dr["SuppMobileNo"].ToString();
                    inv.City__IM_City = dr["City"].ToString();
                    inv.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    inv.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    inv.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    inv.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    inv.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    inv.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    inv.From__IM_From = dr["IM_From"].ToString();
                    inv.To__IM_To = dr["IM_To"].ToString();
                    inv.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    inv.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    inv.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    inv.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    inv.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    inv.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    inv.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    inv.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    inv.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    inv.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    inv.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    // Unlike the due-list method, Note3 keeps the invoice's own note rather than a
                    // phone number.
                    inv.Note3__IM_Note3 = dr["IM_Note3"].ToString();  


                    inv.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    // RcvdAmount is null for invoices with no receipts and becomes 0; Rate mirrors
                    // the received amount.
                    if (!(dr["RcvdAmount"] == null || !(dr["RcvdAmount"].ToString() != "")))
                    {
                        inv.ReceivedAmount = Convert.ToDouble(dr["RcvdAmount"].ToString());
                        inv.Rate__IT_Rate = inv.ReceivedAmount;
                    }
                    else
                    {
                        inv.ReceivedAmount = 0;
                        inv.Rate__IT_Rate = inv.ReceivedAmount;

                    }

                    // Charges and net amount are copied only when the received amount is positive.
                    if (inv.ReceivedAmount > 0)
                    {
                        inv.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dr["IM_Chrg1Amt"].ToString());
                        inv.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dr["IM_Chrg2Amt"].ToString());
                        inv.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(dr["IM_Chrg3Amt"].ToString());
                        inv.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(dr["IM_Chrg4Amt"].ToString());
                        inv.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(dr["IM_Chrg5Amt"].ToString());
                        inv.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(dr["IM_Chrg6Amt"].ToString());
                        inv.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(dr["IM_Chrg7Amt"].ToString());
                        inv.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(dr["IM_Chrg8Amt"].ToString());
                        inv.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(dr["IM_Chrg9Amt"].ToString());
                        inv.NetAmt__IM_NetAmt = Convert.ToDouble(dr["IM_NetAmt"].ToString());

                    }

                    // Example: bill 1000 with 250 received gives 750, and with 1000 received gives
                    // 0. When nothing was received, PendingAmount is not assigned here and keeps
                    // whatever value rpt_invoice starts with.
                    if (inv.ReceivedAmount != 0)
                    {
                        inv.PendingAmount = inv.BillAmt__IM_BillAmt - inv.ReceivedAmount;
                    }
                   

                    // SubTotal copies PendingAmount in both cases, including the unassigned one.
                    inv.SubTotal__IT_SubTotal = inv.PendingAmount;

                    // A receipt date, when present, overwrites the invoice entry date set earlier.
                    if (!(dr["R_Date"] == null || !(dr["R_Date"].ToString() != "")))
                    {
                        inv.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["R_Date"].ToString());
                    }


                    inv.OriinalDuplicate__IM_OriginalDup = "Original";
                    inv.Visible__IM_Visible = 'Y';


                    inv.SaveFlag = "New";

                    long obj = 0;
                    AmiData dt = new AmiData();
                    dt = inv;
                    // Each reader row is saved individually as soon as it is built.
                    obj = Convert.ToInt64(ObjAmiDL.Save(dt));  // save data in database

                }
                dr.Close();

                return 0;
            }
            catch (Exception ex)
            {
                // The reader is closed on failure too, and the same log format as the due-list
                // method is used.
                if (dr != null) dr.Close();
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                return -1;
            }
            finally
            {

            }
        }
    }
}
