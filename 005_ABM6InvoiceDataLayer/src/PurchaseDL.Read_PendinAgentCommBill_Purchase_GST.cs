/*
 * Loads one agent's cleared purchase bills that can still go on an agent-commission bill, along
 * with receipt, purchase-return and commission data for each bill. A single MySQL query joins the
 * bill header, its reference row, customer and agent account details and per-bill quantity totals.
 * It then left-joins four per-bill aggregates: an existing commission entry, bank or cash
 * receipts, purchase-return amounts split into taxable and GST parts, and PYMT references on a
 * given account. Each row is mapped into an Invoice and then kept or dropped depending on its
 * commission amount and on EditId. On any exception the user sees a message box, the error is
 * logged and null is returned instead of a list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ABM6_Invoice.Defination;
using LorraTor;
using MySql.Data.MySqlClient;
using System.Reflection;
namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        /// <summary>
        /// Id is matched against IM_AgentId. EditId is the commission entry being edited, with 0
        /// meaning none. strId is an optional comma-separated list of bill ids. SalesAccId is the
        /// account whose PYMT references give a bill a CommAmt.
        /// </summary>
        public List<Invoice> Read_PendinAgentCommBill_Purchase_GST(long Id,long EditId,string strId,long SalesAccId)
        {
            string SQL = "";
            List<ABM6_Invoice.Defination.Invoice> Invoice;
            MySqlCommand Cmd;
            MySqlDataReader dr = null;
            ABM6_Invoice.Defination.Invoice objPrd;
            string TData;
            string[] tcom = null;
            // ECommId and ECommAmt hold, for each row, the commission entry id from M and the
            // amount from C that decide whether the bill is returned.
            Int64 ECommId;
            double ECommAmt,SrGST;
           try
            {
                cn = objCmp.ConnectForReader();  
                SQL = Environment.NewLine;
                cn = objCmp.ConnectForReader();  
                Invoice = new List<Defination.Invoice>();
                // The outer select wraps derived table A (bills plus commission entry M) and
                // left-joins B, SR and C onto it by bill id, so a bill with none of these still
                // yields a row with nulls in their columns.
                SQL = " select *  from  "+Environment.NewLine;
                SQL =SQL + "(select * from    (select  IM.*,R.R_Clear,  AM.AM_AccName CustName,  AD.AD_City City,AD.AD_Comm CPer,D1.AD_Comm APer  ,IT.*"+Environment.NewLine;
                // IT sums IT_Pcs per bill into TotalQty; because it is an inner join, a bill with
                // no purchase_transaction rows never appears in the result.
                SQL = SQL + " from purchase_master IM ,reference R,account_master AM ,account_detail AD,account_detail D1 , (select sum(IT_Pcs) TotalQty,IT_ID TraId from purchase_transaction group by IT_ID)IT " + Environment.NewLine;
                SQL = SQL + " where  IM.IM_Id = R.R_Id  AND IM.IM_Id = IT.TraId  and AM.AM_AccId =  IM.IM_CustId and AD.AD_AccID =  IM.IM_CustId and D1.AD_AccID =  IM.IM_AgentId " + Environment.NewLine;
                // The id filter is added only when strId has more than one character; a null strId
                // throws here, and the method returns null through the catch block.
                if (strId.Length > 1)
                {
                    // Each id gets its own placeholder, so the values are bound as parameters
                    // rather than spliced into the SQL; for "12,15" the clause becomes IM.IM_Id in
                    // (@sid0,@sid1).
                    tcom = strId.Split(',');
                    List<string> idParams = new List<string>();
                    for (int k = 0; k < tcom.Length; k++)
                        idParams.Add("@sid" + k);
                    SQL = SQL + " and  IM.IM_Id in (" + string.Join(",", idParams) + ")" + Environment.NewLine;
                }
                // IM_CommId equals EditId or 0, so EditId 0 picks bills with no commission entry. A
                // positive EditId picks that entry's bills plus bills with no commission entry.
                SQL = SQL + "  and  (IM.IM_CommId = " + EditId + " or IM.IM_CommId = 0) " ;
                // Id, EditId and SalesAccId are longs, so concatenating them only inserts digits.
                // Only bills whose reference row has R_Type 'P' and R_Clear 'T', and whose agent
                // is Id, are kept.
                SQL = SQL + " and R.R_Type = 'P' and R.R_Clear = 'T' and  IM.IM_AgentId = " + Id + "  order by IM_InvNo,IM_Date ) "+ Environment.NewLine;
                // M takes commission lines (IT_RefType 'AC') from bills with suffix 'P', grouped
                // to one row per referenced bill. IT_Id is the commission entry's id, IT_Pcs is
                // later read as the commission percent, and IT_Rate and IT_MRP surface as
                // CommPayable and GSTAmt.
                SQL = SQL + "  D left join  (select IT_Id,IT_RefId,IT_Pcs,IT_Rate CommPayable,IT_MRP GSTAmt,IT_PTR   from purchase_transaction IT, purchase_master IM  where IT_RefType = 'AC' and IT.IT_Id = IM.IM_id and IM_Suffix = 'P' group by IT_RefId,IM_Suffix) M on  M.IT_RefId = D.IM_Id) A  left join" + Environment.NewLine;
                // B totals, per bill, the reference_transaction amounts with R_RefType 'P' and a
                // flag other than 'PR', giving RcvdAMt.
                SQL = SQL + " (select sum(R_Amt) RcvdAMt,R_RefId from reference_transaction where R_RefType in ('P') and R_Flag != 'PR'    " + Environment.NewLine;
                // Only entries whose account belongs to the bank or cash group numbers held in
                // oGlobal count towards RcvdAMt.
                SQL = SQL + " and  R_AccId in (select AM_AccId from account_master where AM_GrpNo in (" + oGlobal.GrpBank + "," + oGlobal.GrpCash + ")) " + Environment.NewLine;
                SQL =SQL +"   group by R_RefId)  B on A.IM_Id = B.R_RefId " + Environment.NewLine;
                // SR totals the 'PR' reference amounts per bill and takes the GST out of that
                // gross total using the item GST percent. For example, 1180 at 18% gives TaxableSR
                // 1180 / 1.18 = 1000 and SrGST 180.
                SQL = SQL + " left join  (select sum(R.R_Amt) SRAmt,R_RefId  SrRefId  ,(Sum(R_Amt) / (1+(IT_GSTPer*0.01)))   TaxableSR ,(sum(R.R_Amt)-(Sum(R_Amt) / (1+(IT_GSTPer*0.01)))) SrGST" + Environment.NewLine;
                SQL = SQL + "  from reference R, purchase_transaction IT  " + Environment.NewLine;
                SQL = SQL + "  where IT.IT_Id = R.R_Id  and IT.IT_SrNo=1" + Environment.NewLine;
                SQL = SQL + "  and R.R_Type = 'PR'  " + Environment.NewLine;
                SQL = SQL + "  group by R_RefId ) SR on A.IM_Id =SR.SRRefId " + Environment.NewLine;
                // C gives CommAmt for bills that have a PYMT reference on SalesAccId; a nonzero
                // CommAmt later keeps the bill out of the list.
                SQL = SQL + " left join (select R_Amt CommAmt,R_RefId from reference_transaction where R_Type = 'PYMT'  and R_RefType = 'P' and R_AccID = " + SalesAccId;
                SQL = SQL + " group by R_RefId ) C on  A.IM_Id =  C.R_RefId "+Environment.NewLine;
                Cmd = new MySqlCommand(SQL, cn);
                // tcom is non-null only when the id clause was added, so placeholders and bound
                // values match in number. Each value is trimmed of spaces and then of single
                // quotes, so "'12', '15'" binds "12" and "15".
                if (tcom != null)
                {
                    for (int k = 0; k < tcom.Length; k++)
                        Cmd.Parameters.AddWithValue("@sid" + k, tcom[k].Trim().Trim('\''));
                }
                dr = Cmd.ExecuteReader();
                while (dr.Read())
                {
                    objPrd = new ABM6_Invoice.Defination.Invoice();
                    // Columns converted without a guard must be non-null. DBNull.ToString()
                    // returns an empty string, and Convert.ToInt64("") throws a FormatException.
                    // The catch then discards every row read so far and returns null.
                    objPrd.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    objPrd.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    objPrd.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    objPrd.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    objPrd.Type__IM_Type = dr["IM_Type"].ToString();
                    objPrd.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    objPrd.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    objPrd.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    // Nullable dates and ids are guarded by the empty-string check and keep the
                    // Invoice default when the column is null.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                        objPrd.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    objPrd.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                        objPrd.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    objPrd.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    if (dr["IM_OrderDate"] != null && dr["IM_OrderDate"].ToString() != "")
                        objPrd.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                    objPrd.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                        objPrd.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    objPrd.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                        objPrd.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    objPrd.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    objPrd.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    objPrd.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    objPrd.NoOFBale__IM_NoOfBale = Convert.ToInt32(dr["IM_NoOfBale"].ToString());
                    objPrd.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    objPrd.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    objPrd.CustomerId__IM_CustId = Convert.ToInt32(dr["IM_CustId"].ToString());
                    objPrd.CustName = dr["CustName"].ToString();
                    objPrd.City = dr["City"].ToString();
                    objPrd.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    objPrd.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    objPrd.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    if (dr["IM_Tax1AccId"] != null && dr["IM_Tax1AccId"].ToString() != "")
                        objPrd.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(dr["IM_Tax1AccId"].ToString());
                    if (dr["IM_Tax2AccId"] != null && dr["IM_Tax2AccId"].ToString() != "")
                        objPrd.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(dr["IM_Tax2AccId"].ToString());
                    objPrd.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    objPrd.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    // CPer is AD_Comm of the customer's account and APer that of the agent's
                    // account. A percent sign is stripped before parsing, so "2.5%" becomes 2.5.
                    if (dr["CPer"] != null && dr["CPer"].ToString() != "")
                    {
                        TData = dr["CPer"].ToString();
                        TData = TData.Replace("%", "");
                        objPrd.CommMasterPer = Convert.ToDouble(TData);
                    }
                    if (dr["APer"] != null && dr["APer"].ToString() != "")
                    {
                        TData = dr["APer"].ToString();
                        TData = TData.Replace("%", "");
                        objPrd.AgentMasterCommPer = Convert.ToDouble(TData);
                    }
                    objPrd.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    objPrd.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    objPrd.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    objPrd.From__IM_From = dr["IM_From"].ToString();
                    objPrd.To__IM_To = dr["IM_To"].ToString();
                    objPrd.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    objPrd.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    objPrd.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    objPrd.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    objPrd.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    objPrd.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    objPrd.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    objPrd.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    objPrd.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    objPrd.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    objPrd.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    objPrd.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    objPrd.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    objPrd.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    objPrd.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dr["IM_Chrg1Amt"].ToString());
                    objPrd.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dr["IM_Chrg2Amt"].ToString());
                    objPrd.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(dr["IM_Chrg3Amt"].ToString());
                    objPrd.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(dr["IM_Chrg4Amt"].ToString());
                    objPrd.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(dr["IM_Chrg5Amt"].ToString());
                    objPrd.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(dr["IM_Chrg6Amt"].ToString());
                    objPrd.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(dr["IM_Chrg7Amt"].ToString());
                    objPrd.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(dr["IM_Chrg8Amt"].ToString());
                    objPrd.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(dr["IM_Chrg9Amt"].ToString());
                    objPrd.NetAmt__IM_NetAmt = Convert.ToDouble(dr["IM_NetAmt"].ToString());
                    objPrd.GST__IM_GST = Convert.ToDouble(dr["IM_GST"].ToString());
                    // PendingAmount is BillAmt minus NetAmt only when NetAmt is nonzero. With
                    // BillAmt 1000 and NetAmt 950 it is 50; with NetAmt 0 it keeps its default.
                    if (objPrd.NetAmt__IM_NetAmt != 0)
                        objPrd.PendingAmount = objPrd.BillAmt__IM_BillAmt - objPrd.NetAmt__IM_NetAmt;
                    // A null or empty IM_RMClear is read as "T".
                    if (dr["IM_RMClear"] != null && dr["IM_RMClear"].ToString() != "")
                        objPrd.RMClear__IM_RMClear = dr["IM_RMClear"].ToString();
                    else
                        objPrd.RMClear__IM_RMClear = "T";
                    if (dr["R_Clear"] != null && dr["R_Clear"].ToString() != "")
                        objPrd.ReceivedClear = dr["R_Clear"].ToString();
                    // RcvdAMt is null when B found no qualifying bank or cash entries for the
                    // bill, and that case maps to 0.
                    if (dr["RcvdAMt"] != null && dr["RcvdAMt"].ToString() != "")
                        objPrd.ReceivedAmount = Convert.ToDouble(dr["RcvdAMt"].ToString());
                    else
                        objPrd.ReceivedAmount  = 0;
                    if (dr["IM_RcvdDate"] != null && dr["IM_RcvdDate"].ToString() != "")
                        objPrd.RcvdDate__IM_RcvdDate = Convert.ToDateTime(dr["IM_RcvdDate"].ToString());
                    objPrd.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    objPrd.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    objPrd.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    objPrd.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    if (dr["IM_ChallanIds"] != null && dr["IM_ChallanIds"].ToString() != "")
                        objPrd.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    objPrd.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    objPrd.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                    objPrd.RcvdChallan__IM_RcvdChallan = dr["IM_RcvdChallan"].ToString();
                    if (dr["IM_AgentCommPer"] != null && dr["IM_AgentCommPer"].ToString() != "")
                        objPrd.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(dr["IM_AgentCommPer"].ToString());
                    // Both values are reset for every row so that a previous bill's commission
                    // data cannot carry into this bill's checks.
                    ECommId = 0;
                    ECommAmt = 0;
                   
                    if (dr["CommAmt"] != null && dr["CommAmt"].ToString() != "")
                        ECommAmt  = Convert.ToDouble(dr["CommAmt"].ToString());

                    if (dr["IM_CommFlag"] != null && dr["IM_CommFlag"].ToString() != "")
                        objPrd.CommFlag__IM_CommFlag = Convert.ToChar(dr["IM_CommFlag"].ToString());
                    objPrd.TotalQty = Convert.ToDouble(dr["TotalQty"].ToString());
                    if (dr["SRAmt"] != null && dr["SRAmt"].ToString() != "")
                        objPrd.SRAmt = Convert.ToDouble(dr["SRAmt"].ToString());
                    SrGST = 0;
                    if (dr["SrGST"] != null && dr["SrGST"].ToString() != "")
                        SrGST = Convert.ToDouble(dr["SrGST"].ToString());
                    // SortedQty receives the purchase-return GST from SR, rounded to two decimals
                    // away from zero, so 12.125 becomes 12.13. It is 0 when the bill has no 'PR'
                    // references.
                    objPrd.SortedQty =SrGST;
                    objPrd.SortedQty = Math.Round(objPrd.SortedQty, 2, MidpointRounding.AwayFromZero);

                    // CommPayable and GSTEditAmt from M are copied only when an existing
                    // commission entry is being edited.
                    if (EditId > 0)
                    {
                        if (dr["CommPayable"] != null && dr["CommPayable"].ToString() != "")
                            objPrd.CommPayable = Convert.ToDouble(dr["CommPayable"].ToString());
                        if (dr["GSTAmt"] != null && dr["GSTAmt"].ToString() != "")
                            objPrd.GSTEditAmt  = Convert.ToDouble(dr["GSTAmt"].ToString());
                    }
                  
                    // Only rows with no CommAmt from C, or a CommAmt of 0, can reach the list;
                    // every other row is read and dropped.
                    if (ECommAmt == 0)
                    {
                        if (EditId > 0)
                        {
                            // When editing, a bill linked through M takes its commission entry id
                            // from IT_Id and its commission percent from IT_Pcs, replacing the
                            // IM_AgentCommPer value read earlier.
                            if (dr["IT_Id"] != null && dr["IT_Id"].ToString() != "")
                            {
                                ECommId = Convert.ToInt64(dr["IT_Id"].ToString());
                                objPrd.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(dr["IT_Pcs"].ToString());
                            }
                            // A bill on the entry being edited is added with ReceivedClear "T". A
                            // bill with no commission entry (ECommId 0) is added, and its
                            // ReceivedClear is set to "F". A bill on another entry is dropped. For
                            // EditId 7, rows with IT_Id 7, no IT_Id and 9 give "T", added, and
                            // dropped.
                            if (ECommId == EditId)
                            {
                                
                                objPrd.ReceivedClear = "T";
                                Invoice.Add(objPrd);
                            }
                            else
                            {
                                if (ECommId == 0)
                                {
                                    Invoice.Add(objPrd);
                                }
                                objPrd.ReceivedClear = "F";
                            }
                        }
                        else
                        {
                            // With EditId 0, every remaining row is added with ReceivedClear "F",
                            // whatever M holds for it.
                            objPrd.ReceivedClear = "F";
                            Invoice.Add(objPrd);
                        }
                    }
                }
                dr.Close(); 
                return Invoice;
            }
           catch (Exception ex)
            {
                // The reader is closed here only if it was created and is still open.
                if (dr != null && !dr.IsClosed)
                    dr.Close();
                LogMessage = "Err ~ " + GetType().Name +" ~  " +MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // The message combines the class name, method name, exception message and source.
                // MessageBox.Show is modal, so logging waits until the user dismisses the box.
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers get null on failure and an empty list when no bill qualifies, so they
                // must check for null before using the result.
                return null;
            }
        }
    }
}
