/*
 * Loads one agent's sales invoices that are still open for an agent commission bill, as
 * Defination.Invoice objects. Read_PendinAgentCommBill_GST builds a single MySQL query that joins
 * each invoice with its customer and agent details and its total pieces. It also joins any
 * commission purchase line already raised for the invoice, its bank and cash receipts, and its
 * sales returns or credit notes split into taxable and GST parts. Commission receipts posted to
 * SalesAccId are joined as well. Each row is copied into an object, and a final filter uses EditId
 * to tell a new bill from one being edited. Any failure shows a message box, is logged and gives
 * null.
 */
using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using System.Reflection;
using System.Windows.Forms;
using LorraTor;

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {




        /// <summary>
        /// Id is the agent, EditId is the commission bill being edited or 0 for a new one, strId is
        /// an optional comma-separated list of invoice ids, and SalesAccId is the account whose
        /// RCPT entries mark commission already received. Results come back in invoice number, then
        /// date, order.
        /// </summary>
        public List<Defination.Invoice> Read_PendinAgentCommBill_GST(long Id, long EditId, string strId, long SalesAccId)
        {
            // Declared outside the try so the catch block can close a reader that is still open.
            MySqlDataReader Track = null;
            try
            {
                string SqlCmd;
                cn = objCmp.ConnectForReader(0);
                MySqlCommand Cmd;
                SqlCmd = Environment.NewLine ?? "";
                cn = objCmp.ConnectForReader(0);
                List<Defination.Invoice> List = new List<Defination.Invoice>();
                List<string> IdValues = new List<string>();
                SqlCmd = " select *  from  " + Environment.NewLine;
                SqlCmd = SqlCmd + "(select * from    (select  IM.*,R.R_Clear,  AM.AM_AccName CustName,  AD.AD_City City,AD.AD_Comm CPer,D1.AD_Comm APer  ,IT.*" + Environment.NewLine;
                // The IT derived table sums pieces per invoice, so lines of 10 and 5 pieces give
                // TotalQty 15. Because it is an inner join, an invoice with no transaction lines
                // is dropped. AD supplies the customer's commission as CPer and D1 the agent's as
                // APer.
                SqlCmd = SqlCmd + " from invoice_master IM ,reference R,account_master AM ,account_detail AD,account_detail D1 , (select sum(IT_Pcs) TotalQty,IT_ID TraId from invoice_transaction group by IT_ID)IT " + Environment.NewLine;
                SqlCmd = SqlCmd + " where  IM.IM_Id = R.R_Id  AND IM.IM_Id = IT.TraId  and AM.AM_AccId =  IM.IM_CustId and AD.AD_AccID =  IM.IM_CustId and D1.AD_AccID =  IM.IM_AgentId " + Environment.NewLine;
                // An empty or one-character strId adds no IN filter, so every matching invoice of
                // the agent is listed. Values such as "12" or "5,6" do filter.
                if (strId.Length > 1)
                {
                    List<string> IdParams = new List<string>();
                    // Each part is trimmed and bound to its own parameter, so "12, 15" becomes IN
                    // (@InvId0,@InvId1) with the values '12' and '15'. An empty part such as in
                    // "12,,15" binds an empty string.
                    foreach (string IdPart in strId.Split(','))
                    {
                        IdParams.Add("@InvId" + IdValues.Count);
                        IdValues.Add(IdPart.Trim());
                    }
                    SqlCmd = SqlCmd + " and  IM.IM_Id in (" + string.Join(",", IdParams) + ")" + Environment.NewLine;
                }
                // With EditId 0, only invoices whose IM_CommId is 0 match. When editing, only
                // invoices tied to that bill match.
                SqlCmd = SqlCmd + "  and  IM.IM_CommId = " + EditId + " " + "";
                SqlCmd = SqlCmd + " and R.R_Type = 'I'   and  IM.IM_AgentId = " + Id + "  order by IM_InvNo,IM_Date ) " + Environment.NewLine;
                // M lists commission purchase lines (IT_RefType 'AC') from purchase masters whose
                // suffix is not 'P', one row per invoice and suffix. An invoice billed under two
                // suffixes therefore appears twice. It supplies the bill id IT_Id, IT_Pcs,
                // CommPayable and GSTAmt, which stay NULL when no line exists.
                SqlCmd = SqlCmd + "  D left join  (select IT_Id,IT_RefId,IT_Pcs,IT_Rate CommPayable,IT_MRP GSTAmt,IT_PTR   from purchase_transaction IT, purchase_master IM  where IT_RefType = 'AC' and IT.IT_Id = IM.IM_id and IM_Suffix != 'P' group by IT_RefId,IM_Suffix) M on  M.IT_RefId = D.IM_Id) A  left join" + Environment.NewLine;
                // B totals the payments against each invoice, leaving out rows flagged 'SR'. Only
                // rows whose account belongs to the bank or cash group count.
                SqlCmd = SqlCmd + " (select sum(R_Amt) RcvdAMt,R_RefId from reference_transaction where R_RefType in ('I') and R_Flag != 'SR'    " + Environment.NewLine;
                SqlCmd = SqlCmd + " and  R_AccId in (select AM_AccId from account_master where AM_GrpNo in (" + oGlobal.GrpBank + "," + oGlobal.GrpCash + ")) " + Environment.NewLine;
                SqlCmd = SqlCmd + "   group by R_RefId)  B on A.IM_Id = B.R_RefId " + Environment.NewLine;
                // SR totals returns and credit notes per invoice and takes the GST rate from the
                // first line (IT_SrNo=1) of the return document. For example, 1180 at 18% gives
                // TaxableSR 1180/1.18 = 1000 and SrGST 180.
                SqlCmd = SqlCmd + " left join  (select sum(R.R_Amt) SRAmt,R_RefId  SrRefId  ,(Sum(R_Amt) / (1+(IT_GSTPer*0.01)))   TaxableSR ,(sum(R.R_Amt)-(Sum(R_Amt) / (1+(IT_GSTPer*0.01)))) SrGST" + Environment.NewLine;
                SqlCmd = SqlCmd + "  from reference R, invoice_transaction IT  " + Environment.NewLine;
                SqlCmd = SqlCmd + "  where IT.IT_Id = R.R_Id  and IT.IT_SrNo=1" + Environment.NewLine;
                SqlCmd = SqlCmd + "  and R.R_Type in ('SR','CN')  " + Environment.NewLine;
                SqlCmd = SqlCmd + "  group by R_RefId ) SR on A.IM_Id =SR.SRRefId " + Environment.NewLine;
                // C picks an RCPT amount posted to SalesAccId for the invoice. A non-zero CommAmt
                // later keeps the invoice out of the result.
                SqlCmd = SqlCmd + " left join (select R_Amt CommAmt,R_RefId from reference_transaction where R_Type = 'RCPT'  and R_RefType = 'I' and R_AccID = " + SalesAccId + " group by R_RefId ) C on  A.IM_Id =  C.R_RefId " + Environment.NewLine;
                Cmd = new MySqlCommand(SqlCmd, cn);
                // Parameter names must match the @InvId placeholders built above, index for index.
                for (int IdIndex = 0; IdIndex < IdValues.Count; IdIndex++)
                {
                    Cmd.Parameters.AddWithValue("@InvId" + IdIndex, IdValues[IdIndex]);
                }
                Track = Cmd.ExecuteReader();
                while (Track.Read())
                {
                    Defination.Invoice Obj = new Defination.Invoice();
                    // Columns parsed without an empty check must not be NULL. DBNull turns into an
                    // empty string, Convert then throws, and the whole call falls into the catch
                    // and returns null.
                    Obj.Id__IM_Id = Convert.ToInt64(Track["IM_Id"].ToString());
                    Obj.MacId__IM_MacId = Convert.ToInt32(Track["IM_MacId"].ToString());
                    Obj.RecordId__IM_RecId = Convert.ToInt32(Track["IM_RecId"].ToString());
                    Obj.UserId__IM_UserId = Convert.ToInt32(Track["IM_UserId"].ToString());
                    Obj.Type__IM_Type = Track["IM_Type"].ToString();
                    Obj.Prefix__IM_Prefix = Track["IM_Prefix"].ToString();
                    Obj.Suffix__IM_Suffix = Track["IM_Suffix"].ToString();
                    Obj.InvNo__IM_InvNo = Convert.ToInt32(Track["IM_InvNo"].ToString());
                    // SQL NULL arrives as DBNull, not null, so the empty-string test is what skips
                    // missing dates and leaves the property at its default.
                    if (Track["IM_Date"] != null && (Track["IM_Date"].ToString() != ""))
                    {
                        Obj.Date__IM_Date = Convert.ToDateTime(Track["IM_Date"].ToString());
                    }
                    Obj.InvoiceNumber__IM_InvoiceNo = Track["IM_InvoiceNo"].ToString();
                    if (Track["IM_EntryDate"] != null && (Track["IM_EntryDate"].ToString() != ""))
                    {
                        Obj.EntryDate__IM_EntryDate = Convert.ToDateTime(Track["IM_EntryDate"].ToString());
                    }
                    Obj.OrderNo__IM_OrderNo = Track["IM_OrderNo"].ToString();
                    if (Track["IM_OrderDate"] != null && (Track["IM_OrderDate"].ToString() != ""))
                    {
                        Obj.OrderDate__IM_OrderDate = Convert.ToDateTime(Track["IM_OrderDate"].ToString());
                    }
                    Obj.ChallanNo__IM_ChallanNo = Track["IM_ChallanNo"].ToString();
                    if (Track["IM_ChallanDate"] != null && (Track["IM_ChallanDate"].ToString() != ""))
                    {
                        Obj.ChallanDate__IM_ChallanDate = Convert.ToDateTime(Track["IM_ChallanDate"].ToString());
                    }
                    Obj.LRNo__IM_LRNo = Track["IM_LRNo"].ToString();
                    if (Track["IM_LRDate"] != null && (Track["IM_LRDate"].ToString() != ""))
                    {
                        Obj.LRDate__IM_LRDate = Convert.ToDateTime(Track["IM_LRDate"].ToString());
                    }
                    Obj.CustRefNo__IM_CustRefNo = Track["IM_CustRefNo"].ToString();
                    Obj.OtherRef__IM_OtherRef = Track["IM_OtherRef"].ToString();
                    Obj.BaleNo__IM_BaleNo = Track["IM_BaleNo"].ToString();
                    Obj.NoOFBale__IM_NoOfBale = Convert.ToInt32(Track["IM_NoOfBale"].ToString());
                    Obj.CashCredit__IM_CashCredit = Track["IM_CashCredit"].ToString();
                    Obj.PartyId__IM_CPartyId = Convert.ToInt32(Track["IM_CPartyId"].ToString());
                    Obj.CustomerId__IM_CustId = Convert.ToInt32(Track["IM_CustId"].ToString());
                    Obj.CustName = Track["CustName"].ToString();
                    Obj.City = Track["City"].ToString();
                    Obj.CustomerAdd__IM_CustAdd = Track["IM_CustAdd"].ToString();
                    Obj.SuppId__IM_SuppId = Convert.ToInt32(Track["IM_SuppId"].ToString());
                    Obj.SalesAccId__IM_SalesAccId = Convert.ToInt32(Track["IM_SalesAccId"].ToString());
                    if (Track["IM_Tax1AccId"] != null && (Track["IM_Tax1AccId"].ToString() != ""))
                    {
                        Obj.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(Track["IM_Tax1AccId"].ToString());
                    }
                    if (Track["IM_Tax2AccId"] != null && (Track["IM_Tax2AccId"].ToString() != ""))
                    {
                        Obj.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(Track["IM_Tax2AccId"].ToString());
                    }
                    Obj.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(Track["IM_SalesDrAccId"].ToString());
                    Obj.AgentId__IM_AgentId = Convert.ToInt32(Track["IM_AgentId"].ToString());
                    // Commission percentages may be stored with a percent sign, so "2.5%" is
                    // stripped to 2.5 before parsing.
                    if (Track["CPer"] != null && (Track["CPer"].ToString() != ""))
                    {
                        string ValGetParse = Track["CPer"].ToString();
                        ValGetParse = ValGetParse.Replace("%", "");
                        Obj.CommMasterPer = Convert.ToDouble(ValGetParse);
                    }
                    if (Track["APer"] != null && (Track["APer"].ToString() != ""))
                    {
                        string ValGetParse = Track["APer"].ToString();
                        ValGetParse = ValGetParse.Replace("%", "");
                        Obj.AgentMasterCommPer = Convert.ToDouble(ValGetParse);
                    }
                    Obj.SubAgentId__IM_SubAgentId = Convert.ToInt32(Track["IM_SubAgentId"].ToString());
                    Obj.HasteId__IM_HasteId = Convert.ToInt32(Track["IM_HasteId"].ToString());
                    Obj.TransportName__IM_Transport = Track["IM_Transport"].ToString();
                    Obj.From__IM_From = Track["IM_From"].ToString();
                    Obj.To__IM_To = Track["IM_To"].ToString();
                    Obj.DeliveryAt__IM_DeliveryAt = Track["IM_DeliveryAt"].ToString();
                    Obj.Freight__IM_Freight = Track["IM_Freight"].ToString();
                    Obj.Weight__IM_Weight = Track["IM_Weight"].ToString();
                    Obj.Courier__IM_Courier = Track["IM_Courier"].ToString();
                    Obj.Insurance__IM_Insurance = Track["IM_Insurance"].ToString();
                    Obj.Rno__IM_RNo = Track["IM_Rno"].ToString();
                    Obj.Remarks1__IM_Remarks1 = Track["IM_Remarks1"].ToString();
                    Obj.Remarks2__IM_Remarks2 = Track["IM_Remarks2"].ToString();
                    Obj.Remarks3__IM_Remarks3 = Track["IM_Remarks3"].ToString();
                    Obj.Note1__IM_Note1 = Track["IM_Note1"].ToString();
                    Obj.Note2__IM_Note2 = Track["IM_Note2"].ToString();
                    Obj.Note3__IM_Note3 = Track["IM_Note3"].ToString();
                    Obj.RoundOff__IM_RndOff = Convert.ToDouble(Track["IM_RndOff"].ToString());
                    Obj.BillAmt__IM_BillAmt = Convert.ToDouble(Track["IM_BillAmt"].ToString());
                    Obj.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(Track["IM_Chrg1Amt"].ToString());
                    Obj.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(Track["IM_Chrg2Amt"].ToString());
                    Obj.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(Track["IM_Chrg3Amt"].ToString());
                    Obj.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(Track["IM_Chrg4Amt"].ToString());
                    Obj.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(Track["IM_Chrg5Amt"].ToString());
                    Obj.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(Track["IM_Chrg6Amt"].ToString());
                    Obj.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(Track["IM_Chrg7Amt"].ToString());
                    Obj.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(Track["IM_Chrg8Amt"].ToString());
                    Obj.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(Track["IM_Chrg9Amt"].ToString());
                    Obj.NetAmt__IM_NetAmt = Convert.ToDouble(Track["IM_NetAmt"].ToString());
                    Obj.GST__IM_GST = Convert.ToDouble(Track["IM_GST"].ToString());
                    // PendingAmount is set only when NetAmt is non-zero. For example, BillAmt 1000
                    // and NetAmt 800 give 200; otherwise it keeps its default.
                    if (Obj.NetAmt__IM_NetAmt != 0)
                        Obj.PendingAmount = Obj.BillAmt__IM_BillAmt - Obj.NetAmt__IM_NetAmt;
                    if (Track["IM_RMClear"] != null && (Track["IM_RMClear"].ToString() != ""))
                    {
                        Obj.RMClear__IM_RMClear = Track["IM_RMClear"].ToString();
                    }
                    else
                    {
                        // A missing RMClear is treated as "T".
                        Obj.RMClear__IM_RMClear = "T";
                    }
                    if (Track["R_Clear"] != null && (Track["R_Clear"].ToString() != ""))
                    {
                        Obj.ReceivedClear = Track["R_Clear"].ToString();
                    }
                    if (Track["RcvdAMt"] != null && (Track["RcvdAMt"].ToString() != ""))
                    {
                        Obj.ReceivedAmount = Convert.ToDouble(Track["RcvdAMt"].ToString());
                    }
                    else
                    {
                        // No bank or cash receipts means a received amount of 0.
                        Obj.ReceivedAmount = 0;
                    }
                    if (Track["IM_RcvdDate"] != null && (Track["IM_RcvdDate"].ToString() != ""))
                    {
                        Obj.RcvdDate__IM_RcvdDate = Convert.ToDateTime(Track["IM_RcvdDate"].ToString());
                    }
                    Obj.AddInStock__IM_AddInStock = Track["IM_AddInStock"].ToString();
                    Obj.VoucherId__IM_VoucherId = Convert.ToInt64(Track["IM_VoucherId"].ToString());
                    Obj.PymtDays__IM_PymtDays = Convert.ToInt32(Track["IM_PymtDays"].ToString());
                    Obj.PaymentRemarks__IM_PaymentRemarks = Track["IM_PaymentRemarks"].ToString();
                    if (Track["IM_ChallanIds"] != null && (Track["IM_ChallanIds"].ToString() != ""))
                    {
                        Obj.ChallanId__IM_ChallanIds = Track["IM_ChallanIds"].ToString();
                    }
                    Obj.Paid__IM_Paid = Track["IM_Paid"].ToString();
                    Obj.Cleared__IM_Cleared = Track["IM_Cleared"].ToString();
                    Obj.RcvdChallan__IM_RcvdChallan = Track["IM_RcvdChallan"].ToString();
                    if (Track["IM_AgentCommPer"] != null && (Track["IM_AgentCommPer"].ToString() != ""))
                    {
                        Obj.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(Track["IM_AgentCommPer"].ToString());
                    }
                    // IMId receives the commission bill id from M, and stays 0 when the invoice
                    // has no commission line.
                    long IMId = 0;
                    double CPayble = 0;
                    if (Track["CommAmt"] != null && (Track["CommAmt"].ToString() != ""))
                    {
                        CPayble  =  Convert.ToDouble(Track["CommAmt"].ToString());
                    }
                    if (Track["IM_CommFlag"] != null && (Track["IM_CommFlag"].ToString() != ""))
                    {
                        Obj.CommFlag__IM_CommFlag = Convert.ToChar((Track["IM_CommFlag"].ToString()));
                    }
                    Obj.TotalQty = Convert.ToDouble(Track["TotalQty"].ToString());
                    if (Track["SRAmt"] != null && (Track["SRAmt"].ToString() != ""))
                    {
                        Obj.SRAmt = Convert.ToDouble(Track["SRAmt"].ToString());
                    }
                    double Gst = 0;
                    if (Track["SrGST"] != null && (Track["SrGST"].ToString() != ""))
                    {
                        Gst = Convert.ToDouble(Track["SrGST"].ToString());
                    }
                    // SortedQty carries the GST part of returns, rounded to two places with halves
                    // away from zero, so 0.125 becomes 0.13. It is 0 when there are no returns.
                    Obj.SortedQty = Gst;
                    Obj.SortedQty = Math.Round(Obj.SortedQty,2, MidpointRounding.AwayFromZero);
                    // CommPayable and GSTEditAmt are read only in edit mode, from the existing
                    // commission line.
                    if (EditId > 0)
                    {
                        if (Track["CommPayable"] != null && (Track["CommPayable"].ToString() != ""))
                        {
                            Obj.CommPayable = Convert.ToDouble(Track["CommPayable"].ToString());
                        }
                        if (Track["GSTAmt"] != null && (Track["GSTAmt"].ToString() != ""))
                        {
                            Obj.GSTEditAmt = Convert.ToDouble(Track["GSTAmt"].ToString());
                        }
                    }
                    // An invoice with a non-zero commission receipt against SalesAccId is never
                    // added.
                    if (CPayble == 0)
                    {
                        if (EditId > 0)
                        {
                            if (Track["IT_Id"] != null && (Track["IT_Id"].ToString() != ""))
                            {
                                IMId = Convert.ToInt64(Track["IT_Id"].ToString());
                                // In edit mode the agent commission percentage is replaced by
                                // IT_Pcs from the existing commission line.
                                Obj.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(Track["IT_Pcs"].ToString());
                            }
                            // The invoice belongs to the bill being edited, so it is included and
                            // marked "T".
                            if (IMId == EditId)
                            {
                                Obj.ReceivedClear = "T";
                                List.Add(Obj);
                            }
                            else
                            {
                                // An invoice with no commission line is included. Setting "F"
                                // after Add still applies because the list holds the same object.
                                // An invoice on a different bill (IMId non-zero and not EditId) is
                                // skipped.
                                if (IMId == 0)
                                {
                                    List.Add(Obj);
                                }
                                Obj.ReceivedClear = "F";
                            }
                        }
                        else
                        {
                            // For a new bill, every invoice that passed the filters is included
                            // and marked "F".
                            Obj.ReceivedClear = "F";
                            List.Add(Obj);
                        }
                    }
                }
                // On success the reader is closed before the list is returned.
                Track.Close();
                return List;
            }
            catch (Exception ex)
            {
                // Any failure shows the message, logs it and returns null instead of a list, so
                // callers have to check for null. The reader is closed on this path.
                if (Track != null && !Track.IsClosed)
                {
                    Track.Close();
                }
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // MessageBox.Show is modal, so the log write happens only after the user dismisses
                // the message.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }


    }
}
