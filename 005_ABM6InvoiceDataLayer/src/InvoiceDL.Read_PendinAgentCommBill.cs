/*
 * Loads one agent's invoices that can go onto an agent commission bill, reading them from MySQL
 * into a list of Invoice objects. Read_PendinAgentCommBill builds one SQL statement. It picks
 * cleared invoices that have no commission id, or the one given as EditId, and adds customer and
 * agent commission rates, total pieces, bank and cash receipts, and any receipt posted to
 * SalesAccId. Each row is then mapped field by field. Rows that already have such a receipt are
 * dropped in code, and EditId decides which of the other rows are kept. Any error is shown in a
 * message box, logged, and turned into a null result.
 */
using LorraTor;
using ABM6_Invoice.Defination;
using ABM6_Reference.Defination;
using System;
using MySql.Data.MySqlClient;
using ABM6_Item.DataLayer;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using ABM6_Voucher.Defination;
using ABM6_Voucher.DataLayer;
using ABM6_Account.DataLayer;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        
         /// <summary>
         /// Id selects the agent (IM_AgentId). EditId is matched both against IM_CommId and against
         /// the linked 'AC' transaction id, with 0 meaning no match is wanted. strId is an optional
         /// comma-separated list of invoice ids. SalesAccId is the account whose RCPT entries
         /// against an invoice take it off the list. Returns the kept rows, possibly an empty list,
         /// or null if anything throws.
         /// </summary>
         public List<Invoice> Read_PendinAgentCommBill(Int64 Id, Int64 EditId, string strId,Int64 SalesAccId)
        {
            // Declared outside the try so the finally block can still close it when mapping throws
            // part-way through the rows.
            MySqlDataReader Reader = null;
            try
            {
                cn = objCmp.ConnectForReader(0);
                string     strCondn = Environment.NewLine;
                cn = objCmp.ConnectForReader(0);
                List<Invoice> ADDs = new List<Invoice>();
                // The split runs even for a blank strId, but its result is only used when strId
                // has non-blank text.
                string[] idList = strId.Split(',');
                strCondn = " select *  from  "+ Environment.NewLine;
                strCondn = strCondn + "(select * from    (select  IM.*,R.R_Clear,  AM.AM_AccName CustName,  AD.AD_City City,AD.AD_Comm CPer,D1.AD_Comm APer  ,IT.*"+Environment.NewLine;
                // The IT subquery gives one row per invoice, with IT_Pcs summed as TotalQty.
                // Because these are plain comma (inner) joins, an invoice is returned only if it
                // has invoice_transaction rows, a reference row, a customer account_master row,
                // and account_detail rows for both the customer and the agent.
                strCondn = strCondn +" from invoice_master IM ,reference R,account_master AM ,account_detail AD,account_detail D1 , (select sum(IT_Pcs) TotalQty,IT_ID TraId from invoice_transaction group by IT_ID)IT "+ Environment.NewLine;
                strCondn = strCondn +" where  IM.IM_Id = R.R_Id  AND IM.IM_Id = IT.TraId  and AM.AM_AccId =  IM.IM_CustId and AD.AD_AccID =  IM.IM_CustId and D1.AD_AccID =  IM.IM_AgentId "+ Environment.NewLine;
                // The id filter only applies when strId is not blank. A blank strId lists all of
                // the agent's eligible invoices.
                if (strId.Trim().Length > 0)
                {
                    // Each id gets its own placeholder. For example, strId "12, 15" gives
                    // "IM.IM_Id in (@id0,@id1)", and the binding loop further down supplies "12"
                    // and "15".
                    string[] idParams = new string[idList.Length];
                    for (int k = 0; k < idList.Length; k++)
                        idParams[k] = "@id" + k;
                    strCondn = strCondn + " and  IM.IM_Id in (" + string.Join(",", idParams) + ")" + Environment.NewLine;
                }
                // EditId is an Int64, so it is written into the SQL text as a plain number rather
                // than bound as a parameter.
                strCondn = strCondn + "  and  ( IM.IM_CommId = 0   or IM.IM_CommId = " + EditId + "  )" + Environment.NewLine;  
                // The closing parenthesis ends the inner derived table that the next line aliases
                // as D.
                strCondn = strCondn + " and R.R_Type = 'I' and R.R_Clear = 'T' and  IM.IM_AgentId = " + Id + "   ) " + Environment.NewLine;
                // M finds an invoice_transaction row of type 'AC' whose IT_RefId points at the
                // invoice. Its IT_Id is what the loop compares with EditId, and it comes back NULL
                // when the invoice has no such row.
                strCondn = strCondn +"  D left join  (select IT_Id,IT_RefId from invoice_transaction where IT_RefType = 'AC' group by IT_RefId ) M on  M.IT_RefId = D.IM_Id) A  left join"+ Environment.NewLine;
                // B sums the invoice's receipt amounts from accounts in the bank or cash groups,
                // leaving out rows flagged 'SR'. RcvdAMt is NULL when there are no receipts.
                strCondn = strCondn +" (select sum(R_Amt) RcvdAMt,R_RefId from reference_transaction where R_RefType in ('I') and R_Flag != 'SR'    "+ Environment.NewLine;
                strCondn = strCondn +" and  R_AccId in (select AM_AccId from account_master where AM_GrpNo in ("+ oGlobal.GrpBank + "," + oGlobal.GrpCash + ")) "+ Environment.NewLine;
                strCondn = strCondn +"   group by R_RefId)  B on A.IM_Id = B.R_RefId "+ Environment.NewLine;
                // C sums the RCPT amounts for the invoice posted to SalesAccId. Any CommAmt other
                // than 0 removes the invoice in the loop below.
                strCondn = strCondn +" left join (select sum(R_Amt) CommAmt,R_RefId from reference_transaction where R_Type = 'RCPT'  and R_RefType = 'I' and R_AccID = "+ SalesAccId + " group by R_RefId ) C on  A.IM_Id =  C.R_RefId "+ Environment.NewLine;

                 MySqlCommand cmd = new MySqlCommand(strCondn, cn);
                // This must use the same condition and the same count as the placeholder loop
                // above, or the command would be left with unbound @id names. Values are trimmed,
                // so spaces around commas do not matter.
                if (strId.Trim().Length > 0)
                    for (int k = 0; k < idList.Length; k++)
                        cmd.Parameters.AddWithValue("@id" + k, idList[k].Trim());
                Reader = cmd.ExecuteReader();
                while (Reader.Read())
                {
                    Invoice ADD = new Invoice();
                    // Columns read without a guard must not be NULL. A NULL reads as DBNull, whose
                    // ToString is empty, and Convert on an empty string throws, which ends the
                    // whole read in the catch.
                    ADD.Id__IM_Id = Convert.ToInt64(Reader["IM_Id"].ToString());
                    ADD.MacId__IM_MacId = Convert.ToInt32(Reader["IM_MacId"].ToString());
                    ADD.RecordId__IM_RecId = Convert.ToInt32(Reader["IM_RecId"].ToString());
                    ADD.UserId__IM_UserId = Convert.ToInt32(Reader["IM_UserId"].ToString());
                    ADD.Type__IM_Type = Reader["IM_Type"].ToString();
                    ADD.Prefix__IM_Prefix = Reader["IM_Prefix"].ToString();
                    ADD.Suffix__IM_Suffix = Reader["IM_Suffix"].ToString();
                    ADD.InvNo__IM_InvNo = Convert.ToInt32(Reader["IM_InvNo"].ToString());
                    // Guarded columns skip NULL, since DBNull gives an empty string, so the
                    // property keeps its default value.
                    if((Reader["IM_Date"] != null) && (Reader["IM_Date"].ToString() != ""))
                        ADD.Date__IM_Date = Convert.ToDateTime(Reader["IM_Date"].ToString());
                    ADD.InvoiceNumber__IM_InvoiceNo = Reader["IM_InvoiceNo"].ToString();
                    if ((Reader["IM_EntryDate"] != null) && (Reader["IM_EntryDate"].ToString() != ""))
                        ADD.EntryDate__IM_EntryDate = Convert.ToDateTime(Reader["IM_EntryDate"].ToString());
                    ADD.OrderNo__IM_OrderNo = Reader["IM_OrderNo"].ToString();
                    if ((Reader["IM_OrderDate"] != null) && (Reader["IM_OrderDate"].ToString() != ""))
                        ADD.OrderDate__IM_OrderDate = Convert.ToDateTime(Reader["IM_OrderDate"].ToString());
                    ADD.ChallanNo__IM_ChallanNo = Reader["IM_ChallanNo"].ToString();
                    if ((Reader["IM_ChallanDate"] != null) && (Reader["IM_ChallanDate"].ToString() != ""))
                        ADD.ChallanDate__IM_ChallanDate = Convert.ToDateTime(Reader["IM_ChallanDate"].ToString());
                    ADD.LRNo__IM_LRNo = Reader["IM_LRNo"].ToString();
                    if ((Reader["IM_LRDate"] != null) && (Reader["IM_LRDate"].ToString() != ""))
                        ADD.LRDate__IM_LRDate = Convert.ToDateTime(Reader["IM_LRDate"].ToString());
                    ADD.CustRefNo__IM_CustRefNo = Reader["IM_CustRefNo"].ToString();
                    ADD.OtherRef__IM_OtherRef = Reader["IM_OtherRef"].ToString();
                    ADD.BaleNo__IM_BaleNo = Reader["IM_BaleNo"].ToString();
                    ADD.NoOFBale__IM_NoOfBale = Convert.ToInt32(Reader["IM_NoOfBale"].ToString());
                    ADD.CashCredit__IM_CashCredit = Reader["IM_CashCredit"].ToString();
                    ADD.PartyId__IM_CPartyId = Convert.ToInt32(Reader["IM_CPartyId"].ToString());

                    ADD.CustomerId__IM_CustId = Convert.ToInt32(Reader["IM_CustId"].ToString());
                    ADD.CustName = Reader["CustName"].ToString();
                    ADD.City = Reader["City"].ToString();
                    ADD.CustomerAdd__IM_CustAdd = Reader["IM_CustAdd"].ToString();

                    ADD.SuppId__IM_SuppId = Convert.ToInt32(Reader["IM_SuppId"].ToString());
                    ADD.SalesAccId__IM_SalesAccId = Convert.ToInt32(Reader["IM_SalesAccId"].ToString());
                    if ((Reader["IM_Tax1AccId"] != null) && (Reader["IM_Tax1AccId"].ToString() != ""))
                        ADD.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(Reader["IM_Tax1AccId"].ToString());
                    if ((Reader["IM_Tax2AccId"] != null) && (Reader["IM_Tax2AccId"].ToString() != ""))
                        ADD.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(Reader["IM_Tax2AccId"].ToString());

                    ADD.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(Reader["IM_SalesDrAccId"].ToString());

                    ADD.AgentId__IM_AgentId = Convert.ToInt32(Reader["IM_AgentId"].ToString());
                    // CPer comes from the customer's account_detail row and APer from the agent's.
                    // A stored "2.5%" loses its percent sign and becomes 2.5.
                    if ((Reader["CPer"] != null) && (Reader["CPer"].ToString() != ""))
                    {
                        string cPer = Reader["CPer"].ToString();
                        cPer = cPer.Replace("%", "");
                        ADD.CommMasterPer = Convert.ToDouble(cPer);
                    }
                    if ((Reader["APer"] != null) && (Reader["APer"].ToString() != ""))
                    {
                        string Aper = Reader["APer"].ToString();
                        Aper = Aper.Replace("%", "");
                        ADD.AgentMasterCommPer = Convert.ToDouble(Aper);
                    }
                    ADD.SubAgentId__IM_SubAgentId = Convert.ToInt32(Reader["IM_SubAgentId"].ToString());
                    ADD.HasteId__IM_HasteId = Convert.ToInt32(Reader["IM_HasteId"].ToString());
                    ADD.TransportName__IM_Transport = Reader["IM_Transport"].ToString();
                    ADD.From__IM_From = Reader["IM_From"].ToString();
                    ADD.To__IM_To = Reader["IM_To"].ToString();
                    ADD.DeliveryAt__IM_DeliveryAt = Reader["IM_DeliveryAt"].ToString();
                    ADD.Freight__IM_Freight = Reader["IM_Freight"].ToString();
                    ADD.Weight__IM_Weight = Reader["IM_Weight"].ToString();
                    ADD.Courier__IM_Courier = Reader["IM_Courier"].ToString();
                    ADD.Insurance__IM_Insurance = Reader["IM_Insurance"].ToString();
                    ADD.Rno__IM_RNo = Reader["IM_Rno"].ToString();
                    ADD.Remarks1__IM_Remarks1 = Reader["IM_Remarks1"].ToString();
                    ADD.Remarks2__IM_Remarks2 = Reader["IM_Remarks2"].ToString();
                    ADD.Remarks3__IM_Remarks3 = Reader["IM_Remarks3"].ToString();
                    ADD.Note1__IM_Note1 = Reader["IM_Note1"].ToString();
                    ADD.Note2__IM_Note2 = Reader["IM_Note2"].ToString();
                    ADD.Note3__IM_Note3 = Reader["IM_Note3"].ToString();
                    ADD.RoundOff__IM_RndOff = Convert.ToDouble(Reader["IM_RndOff"].ToString());
                    ADD.BillAmt__IM_BillAmt = Convert.ToDouble(Reader["IM_BillAmt"].ToString());
                    ADD.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(Reader["IM_Chrg1Amt"].ToString());
                    ADD.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(Reader["IM_Chrg2Amt"].ToString());
                    ADD.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(Reader["IM_Chrg3Amt"].ToString());
                    ADD.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(Reader["IM_Chrg4Amt"].ToString());
                    ADD.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(Reader["IM_Chrg5Amt"].ToString());
                    ADD.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(Reader["IM_Chrg6Amt"].ToString());
                    ADD.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(Reader["IM_Chrg7Amt"].ToString());
                    ADD.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(Reader["IM_Chrg8Amt"].ToString());
                    ADD.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(Reader["IM_Chrg9Amt"].ToString());
                    ADD.NetAmt__IM_NetAmt = Convert.ToDouble(Reader["IM_NetAmt"].ToString());
                    // PendingAmount is left at its default when NetAmt is 0. Otherwise, for
                    // example, BillAmt 1000 and NetAmt 950 give 50.
                    if (ADD.NetAmt__IM_NetAmt != 0)
                        ADD.PendingAmount = ADD.BillAmt__IM_BillAmt - ADD.NetAmt__IM_NetAmt;
                    // This value comes from the query, but it is reassigned below on every path
                    // that keeps the row.
                    if ((Reader["R_Clear"] != null) && (Reader["R_Clear"].ToString() != ""))
                        ADD.ReceivedClear = Reader["R_Clear"].ToString();
                    // An invoice with no bank or cash receipt gets 0 rather than staying unset.
                    if ((Reader["RcvdAMt"] != null) && (Reader["RcvdAMt"].ToString() != ""))
                        ADD.ReceivedAmount = Convert.ToDouble(Reader["RcvdAMt"].ToString());
                    else
                        ADD.ReceivedAmount =  0 ;
                    if ((Reader["IM_RcvdDate"] != null) && (Reader["IM_RcvdDate"].ToString() != ""))
                        ADD.RcvdDate__IM_RcvdDate = Convert.ToDateTime(Reader["IM_RcvdDate"].ToString());
                    ADD.AddInStock__IM_AddInStock = Reader["IM_AddInStock"].ToString();
                    // IM_VoucherId, IM_PymtDays and the other unguarded numeric columns follow the
                    // non-NULL rule described above.
                    ADD.VoucherId__IM_VoucherId = Convert.ToInt64(Reader["IM_VoucherId"].ToString());
                    ADD.PymtDays__IM_PymtDays = Convert.ToInt32(Reader["IM_PymtDays"].ToString());
                    ADD.PaymentRemarks__IM_PaymentRemarks = Reader["IM_PaymentRemarks"].ToString();
                    if ((Reader["IM_ChallanIds"] != null) && (Reader["IM_ChallanIds"].ToString() != ""))
                        ADD.ChallanId__IM_ChallanIds = Reader["IM_ChallanIds"].ToString();
                    ADD.Paid__IM_Paid = Reader["IM_Paid"].ToString();
                    ADD.Cleared__IM_Cleared = Reader["IM_Cleared"].ToString();
                    ADD.RcvdChallan__IM_RcvdChallan = Reader["IM_RcvdChallan"].ToString();
                    if ((Reader["IM_AgentCommPer"] != null) && (Reader["IM_AgentCommPer"].ToString() != ""))
                        ADD.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(Reader["IM_AgentCommPer"].ToString());

                    // tId stays 0 when the invoice has no 'AC' transaction, and the edit branch
                    // counts that as not linked.
                    Int64 tId = 0 ;
                    double commAmt = 0 ;
                    if ((Reader["CommAmt"] != null) && (Reader["CommAmt"].ToString() != ""))
                        commAmt = Convert.ToDouble(Reader["CommAmt"].ToString());

                    // Char.Parse needs exactly one character, so a longer stored flag throws and
                    // the method returns null.
                    if ((Reader["IM_CommFlag"] != null) && (Reader["IM_CommFlag"].ToString() != ""))
                        ADD.CommFlag__IM_CommFlag = Char.Parse(Reader["IM_CommFlag"].ToString());

                    // TotalQty is always present because the IT subquery is inner-joined.
                    ADD.TotalQty = Convert.ToDouble(Reader["TotalQty"].ToString());
                    // Only invoices without a commission receipt amount go further. A CommAmt that
                    // sums to exactly 0 is treated the same as none.
                    if (commAmt == 0)
                    {
                        // For example, with EditId 15: a row whose IT_Id is 15 is kept and marked
                        // "T", a row with no 'AC' transaction (tId 0) is kept, and a row whose
                        // IT_Id is 22 is not added.
                        if(EditId>0)
                        {
                            if ((Reader["IT_Id"] != null) && (Reader["IT_Id"].ToString() != ""))
                                tId = Convert.ToInt64(Reader["IT_Id"].ToString());
                            if (tId == EditId)
                            {
                                ADD.ReceivedClear = "T";
                                ADDs.Add(ADD);
                            }
                            else
                            {
                                if (tId == 0)
                                    ADDs.Add(ADD);
                                ADD.ReceivedClear = "F";
                            }
                        }
                        else
                        {
                            // When EditId is 0, every remaining row is kept and marked "F".
                            ADD.ReceivedClear = "F";
                            ADDs.Add(ADD);
                        }
                    }
                }

                // Closed on the normal path before returning. The finally block covers the
                // exception path.
                Reader.Close();
                return ADDs;
            }
            catch (Exception Ex)
            {
                // The text holds the class name, method name, exception message and source. It is
                // shown in a dialog and written to the exception log, and null is returned, so
                // callers must check for null and not only for an empty list.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message +" Source : "+Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
            finally
            {
                // The IsClosed check stops a second close after the normal path has already closed
                // the reader.
                if (Reader != null && !Reader.IsClosed)
                    Reader.Close();
            }
        }
    }
}
