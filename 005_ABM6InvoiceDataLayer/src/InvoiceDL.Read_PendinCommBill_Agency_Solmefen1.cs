/*
 * Loads the invoices that are still open for an agency commission bill for the given supplier ids,
 * as a list of Invoice objects. One MySQL statement is built as a string: a derived table D with
 * the invoice header, customer names, city and summed pieces is joined to three subqueries. These
 * are commission already billed (M), receipts from bank and cash accounts (B) and amounts booked
 * to the chrg2 accounts (SR). The rows are read into a DataTable and mapped field by field. In
 * edit mode, rows are then kept or dropped depending on which commission bill they belong to.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using ClassLibrary1;
using LorraTor;
using ABM6_Account.Defination;
using ABM6_Voucher.Defination;
using ABM6_Invoice.Defination;
using ABM6_Item.Defination;
using ABM6_Challan.Defination;
using ABM6_Reference.Defination;
using Weldano;
using System.Data;
using MySql.Data.MySqlClient;
using ABM6_Invoice.DataLayer;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        #region Function              
        /// <summary>
        /// Id and strId are comma-separated id lists put into IN clauses, and EditId is the
        /// commission bill being edited, or 0 when a new one is made. Returns the filtered list, or
        /// null after any exception has been shown and logged.
        /// </summary>
        public List<Invoice> Read_PendinCommBill_Agency_Solmefen1(string Id, long EditId, string strId, long SalesAccId)
        {
            List<Invoice> oListInvoice;
            try
            {
                string sql = "";
                oListInvoice = new List<Invoice>();

                // The statement is assembled step by step, so the order of appends matters: D must
                // be closed and aliased before the join keyword, and each subquery's alias must
                // follow its closing parenthesis.
                sql = " select *  from  " + Environment.NewLine;
                // R_Clear comes from reference and the two account_master aliases give the
                // customer's own name (AM) and its party's name (AM1), reached through
                // account_detail AD_partyID.
                sql = sql + "( select  IM.*,sum(IT_Pcs) TotalQty,R.R_Clear, AM.AM_AccName CustName,AM1.AM_AccName CustMain,AD.AD_partyID,  AD.AD_City City " + Environment.NewLine;
                sql = sql + " from invoice_master IM ,account_master AM ,account_detail AD ,account_master AM1,reference R,  invoice_transaction IT " + Environment.NewLine;
                sql = sql + " where  IM.IM_Id = R.R_Id  AND IM.IM_Id = IT.IT_Id and   AM.AM_AccId =  IM.IM_CustId and AD.AD_AccID =  IM.IM_CustId and AD.AD_partyID =  AM1.AM_Accid" + Environment.NewLine;
                // The invoice-id filter is applied only when strId is longer than one character,
                // so a single-character list such as "7" adds no IN clause and every invoice of
                // the suppliers is considered.
                if (strId.Length > 1)
                {
                    sql = sql + " and  IM.IM_Id in (" + SafeIdList(strId) + ") " + Environment.NewLine;
                }
                // Only invoices whose prefix is not 'AC' and whose reference type is 'IC' qualify,
                // and grouping by IT_Id folds the transaction rows into one row per invoice with
                // TotalQty as the sum of IT_Pcs.
                sql = sql + "  and  IM.IM_SuppId in( " + SafeIdList(Id) + " ) and IM.IM_Prefix != 'AC'and R.R_Type = 'IC'  group by IT.IT_Id ) " + Environment.NewLine;
                sql = sql + "  D  ";
                // The join type decides which invoices survive. A new bill uses a left join, so
                // invoices without commission rows are kept. An edit uses an inner join unless the
                // ShowAllRecordINCommBill setting reads "T", in which case only invoices already
                // on some AC commission row in M are kept.
                if (EditId > 0)
                {
                    if (INIAccess.INIRead(oGlobal.CompanyIni, "Common", "ShowAllRecordINCommBill", "F") == "T")
                    {
                        sql = sql + " left join ";
                    }
                    else
                    {
                        sql = sql + " join ";
                    }
                }
                else
                {
                    sql = sql + " left join ";
                }
                // M totals commission transaction rows (IT_RefType 'AC') per referenced invoice:
                // IT_Pts as InvGST, IT_Ptr as SrGST and IT_Rate as PaidComm, keyed by IT_RefId.
                sql = sql + "(select IT_Id,IT_RefId,sum(IT_Pts) InvGST,sum(IT_Ptr) SrGST,sum(IT_Rate) PaidComm from invoice_transaction  where  IT_RefType = 'AC'  ";
                if (EditId > 0)
                {
                    // In edit mode M is narrowed to the rows of the bill being edited, so any
                    // non-null M.IT_Id read back later equals EditId.
                    sql = sql + " and IT_Id = " + EditId;
                }
                sql = sql + "  group by IT_RefId ) M on  M.IT_RefId = D.IM_Id " + Environment.NewLine;
                // B sums 'IC' reference receipts, excluding flag 'SR', per invoice, counting only
                // accounts in the bank and cash groups.
                sql = sql + " left join (select sum(R_Amt) RcvdAMt,R_RefId from reference_transaction where R_RefType in ('IC')  and R_Flag != 'SR' " + Environment.NewLine;
                sql = sql + " and ( R_AccId in (select AM_AccId from account_master where AM_GrpNo in (" + oGlobal.GrpBank + "," + oGlobal.GrpCash + ")) " + Environment.NewLine;
                // When the CommOnInterest setting reads "T", receipts booked to the chrg7 accounts
                // are also counted as received, inside the same parenthesised OR.
                if (INIAccess.INIRead(oGlobal.CompanyIni, "Common", "CommOnInterest", "F") == "T")
                {
                    sql = sql + " or R_AccId in (" + oGlobal.chrg7 + ")" + Environment.NewLine;
                }
                sql = sql + "  ) group by R_RefId)  B on D.IM_Id = B.R_RefId " + Environment.NewLine;

                sql = sql + "  left join (   select * from ( ";
                // TaxableSR backs tax out of the summed amount by dividing by 1 plus a percentage
                // chosen by MySQL IF on IT_GSTPer, and SrGST1 is the difference between the sum
                // and that taxable part.
                sql = sql + "  select  R.R_Id,sum(R.R_Amt) SRAmt,R_RefId  SrRefId,(Sum(R_Amt) / (1+(if(IT_GSTPer,0,5)*0.01)))   TaxableSR ,(sum(R_Amt)-(Sum(R_Amt) / (1+(if(IT_GSTPer,0,5)*0.01)))) SrGST1   " + Environment.NewLine;
                sql = sql + " from reference_transaction R ,invoice_transaction IT where  IT.IT_Id = R.R_RefId and  R_RefType in ('IC')  and R_Flag != 'SR' " + Environment.NewLine;
                // SR is limited to reference rows posted to the chrg2 accounts, one row per
                // referenced invoice.
                sql = sql + " and R_AccId in (" + oGlobal.chrg2 + ") " + Environment.NewLine;
                sql = sql + "   group by R_RefId  ) A1 left join ";
                // A2 adds the 'GR' reference_details amounts (RD_Amt1 and RD_Amt2) for the same
                // reference id, and left joining keeps A1 rows that have no detail.
                sql = sql + " (   select RD_Id,RD_Amt1 TaxableSRRef,RD_Amt2 SRGSTRef from reference_details where RD_Type = 'GR' Group by RD_Id) ";
                sql = sql + " A2 on A1.R_Id = A2.RD_Id ";
                sql = sql + " ) SR on D.IM_Id = SR.SrRefId " + Environment.NewLine;
                // Rows come back sorted by invoice date, then customer reference number, then
                // received date, and the list keeps that order.
                sql = sql + "   order by IM_Date,IM_CustRefNo,IM_RcvdDate " + Environment.NewLine;

                DataTable dt1 = new DataTable();
                // The connection comes from objCmp.ConnectForReader and the adapter fills the
                // whole result into dt1 before mapping starts.
                cn = objCmp.ConnectForReader();
                MySqlDataAdapter da = new MySqlDataAdapter(sql, cn);
                da.Fill(dt1);
                for (int i = 0; i < dt1.Rows.Count; i++)
                {
                    // Columns that are NULL in MySQL arrive as DBNull, whose ToString is empty.
                    // The direct Convert calls here therefore throw on a NULL in those columns,
                    // and the method ends in the catch. The guarded fields further down skip on an
                    // empty string instead.
                    Invoice o = new Invoice
                    {
                      
                        Id__IM_Id = Convert.ToInt64(dt1.Rows[i]["IM_Id"].ToString()),
                        MacId__IM_MacId = Convert.ToInt32(dt1.Rows[i]["IM_MacId"].ToString()),
                        RecordId__IM_RecId = Convert.ToInt32(dt1.Rows[i]["IM_RecId"].ToString()),
                        UserId__IM_UserId = Convert.ToInt32(dt1.Rows[i]["IM_UserId"].ToString()),
                        Type__IM_Type = dt1.Rows[i]["IM_Type"].ToString(),
                        Prefix__IM_Prefix = dt1.Rows[i]["IM_Prefix"].ToString(),
                        Suffix__IM_Suffix = dt1.Rows[i]["IM_Suffix"].ToString(),
                        InvNo__IM_InvNo = Convert.ToInt32(dt1.Rows[i]["IM_InvNo"].ToString()),
                        InvoiceNumber__IM_InvoiceNo = dt1.Rows[i]["IM_InvoiceNo"].ToString(),
                        OrderNo__IM_OrderNo = dt1.Rows[i]["IM_OrderNo"].ToString(),
                        ChallanNo__IM_ChallanNo = dt1.Rows[i]["IM_ChallanNo"].ToString(),
                        LRNo__IM_LRNo = dt1.Rows[i]["IM_LRNo"].ToString(),
                        CustRefNo__IM_CustRefNo = dt1.Rows[i]["IM_CustRefNo"].ToString(),
                        OtherRef__IM_OtherRef = dt1.Rows[i]["IM_OtherRef"].ToString(),
                        BaleNo__IM_BaleNo = dt1.Rows[i]["IM_BaleNo"].ToString(),
                        NoOFBale__IM_NoOfBale = Convert.ToInt32(dt1.Rows[i]["IM_NoOfBale"].ToString()),
                        CashCredit__IM_CashCredit = dt1.Rows[i]["IM_CashCredit"].ToString(),
                        PartyId__IM_CPartyId = Convert.ToInt32(dt1.Rows[i]["IM_CPartyId"].ToString()),
                        CustomerId__IM_CustId = Convert.ToInt32(dt1.Rows[i]["IM_CustId"].ToString()),  
                        CustName = dt1.Rows[i]["CustName"].ToString(),
                        PartyNameCustomer= dt1.Rows[i]["CustMain"].ToString(),
                        City=  dt1.Rows[i]["City"].ToString(),
                        CustomerAdd__IM_CustAdd = dt1.Rows[i]["IM_CustAdd"].ToString(),
                        SuppId__IM_SuppId = Convert.ToInt32(dt1.Rows[i]["IM_SuppId"].ToString()),
                        SalesAccId__IM_SalesAccId = Convert.ToInt32(dt1.Rows[i]["IM_SalesAccId"].ToString()),

                        SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dt1.Rows[i]["IM_SalesDrAccId"].ToString()),
                        AgentId__IM_AgentId = Convert.ToInt32(dt1.Rows[i]["IM_AgentId"].ToString()),
                        SubAgentId__IM_SubAgentId = Convert.ToInt32(dt1.Rows[i]["IM_SubAgentId"].ToString()),
                        HasteId__IM_HasteId = Convert.ToInt32(dt1.Rows[i]["IM_HasteId"].ToString()),
                        TransportName__IM_Transport = dt1.Rows[i]["IM_Transport"].ToString(),
                        From__IM_From = dt1.Rows[i]["IM_From"].ToString(),
                        To__IM_To = dt1.Rows[i]["IM_To"].ToString(),
                        DeliveryAt__IM_DeliveryAt = dt1.Rows[i]["IM_DeliveryAt"].ToString(),
                        Freight__IM_Freight = dt1.Rows[i]["IM_Freight"].ToString(),
                        Weight__IM_Weight = dt1.Rows[i]["IM_Weight"].ToString(),
                        Courier__IM_Courier = dt1.Rows[i]["IM_Courier"].ToString(),
                        Insurance__IM_Insurance = dt1.Rows[i]["IM_Insurance"].ToString(),
                        Rno__IM_RNo = dt1.Rows[i]["IM_Rno"].ToString(),
                        Remarks1__IM_Remarks1 = dt1.Rows[i]["IM_Remarks1"].ToString(),
                        Remarks2__IM_Remarks2 = dt1.Rows[i]["IM_Remarks2"].ToString(),
                        Remarks3__IM_Remarks3 = dt1.Rows[i]["IM_Remarks3"].ToString(),
                        Note1__IM_Note1 = dt1.Rows[i]["IM_Note1"].ToString(),
                        Note2__IM_Note2 = dt1.Rows[i]["IM_Note2"].ToString(),
                        Note3__IM_Note3 = dt1.Rows[i]["IM_Note3"].ToString(), 
                        RoundOff__IM_RndOff = Convert.ToDouble(dt1.Rows[i]["IM_RndOff"].ToString()),
                        BillAmt__IM_BillAmt = Convert.ToDouble(dt1.Rows[i]["IM_BillAmt"].ToString()),
                        GST__IM_GST = Convert.ToDouble(dt1.Rows[i]["IM_GST"].ToString()),
                        Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dt1.Rows[i]["IM_Chrg1Amt"].ToString()),
                        Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dt1.Rows[i]["IM_Chrg2Amt"].ToString()),
                        Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(dt1.Rows[i]["IM_Chrg3Amt"].ToString()),
                        Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(dt1.Rows[i]["IM_Chrg4Amt"].ToString()),
                        Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(dt1.Rows[i]["IM_Chrg5Amt"].ToString()),
                        Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(dt1.Rows[i]["IM_Chrg6Amt"].ToString()),
                        Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(dt1.Rows[i]["IM_Chrg7Amt"].ToString()),
                        Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(dt1.Rows[i]["IM_Chrg8Amt"].ToString()),
                        Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(dt1.Rows[i]["IM_Chrg9Amt"].ToString()),
                        NetAmt__IM_NetAmt = Convert.ToDouble(dt1.Rows[i]["IM_NetAmt"].ToString()),
                        AddInStock__IM_AddInStock = dt1.Rows[i]["IM_AddInStock"].ToString(),

                        VoucherId__IM_VoucherId = Convert.ToInt64(dt1.Rows[i]["IM_VoucherId"].ToString()),

                        PymtDays__IM_PymtDays = Convert.ToInt32(dt1.Rows[i]["IM_PymtDays"].ToString()),
                        PaymentRemarks__IM_PaymentRemarks = dt1.Rows[i]["IM_PaymentRemarks"].ToString()
                   };
                    // The party id set from IM_CPartyId above is replaced by the party linked to
                    // the customer in account_detail.
                    o.PartyId__IM_CPartyId = Convert.ToInt32(dt1.Rows[i]["AD_PartyId"].ToString());
                    // PendingAmount is set only for a nonzero net amount, for example bill 1000
                    // and net 950 give 50; with net 0 it keeps its default.
                    if (o.NetAmt__IM_NetAmt != 0)
                    {
                        o.PendingAmount = o.BillAmt__IM_BillAmt - o.NetAmt__IM_NetAmt;
                    }
                    if (dt1.Rows[i]["R_Clear"] != null && dt1.Rows[i]["R_Clear"].ToString() != "")
                    {
                        o.ReceivedClear = dt1.Rows[i]["R_Clear"].ToString();
                    }
                    // RcvdAMt is NULL when the left join to B finds no receipts, and that case is
                    // stored as 0 rather than left unset.
                    if (dt1.Rows[i]["RcvdAMt"] != null && dt1.Rows[i]["RcvdAMt"].ToString() != "")
                    {
                        o.ReceivedAmount = Convert.ToDouble(dt1.Rows[i]["RcvdAMt"].ToString());
                    }
                    else
                    {
                        o.ReceivedAmount = 0;
                    }
                    // Each date is converted only when the column is not NULL, so an empty date
                    // leaves the property at whatever default Invoice gives it.
                    if (dt1.Rows[i]["IM_RcvdDate"] != null && dt1.Rows[i]["IM_RcvdDate"].ToString() != "")
                    {
                        o.RcvdDate__IM_RcvdDate = Convert.ToDateTime(dt1.Rows[i]["IM_RcvdDate"].ToString());
                    }
                    if (dt1.Rows[i]["IM_EntryDate"] != null && dt1.Rows[i]["IM_EntryDate"].ToString() != "")
                    {
                        o.EntryDate__IM_EntryDate = Convert.ToDateTime(dt1.Rows[i]["IM_EntryDate"].ToString());
                    }
                    if (dt1.Rows[i]["IM_Date"] != null && dt1.Rows[i]["IM_Date"].ToString() != "")
                    {
                        o.Date__IM_Date = Convert.ToDateTime(dt1.Rows[i]["IM_Date"].ToString());
                    }
                    if (dt1.Rows[i]["IM_OrderDate"] != null && dt1.Rows[i]["IM_OrderDate"].ToString() != "")
                    {
                        o.OrderDate__IM_OrderDate = Convert.ToDateTime(dt1.Rows[i]["IM_OrderDate"].ToString());
                    }
                    if (dt1.Rows[i]["IM_ChallanDate"] != null && dt1.Rows[i]["IM_ChallanDate"].ToString() != "")
                    {
                        o.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dt1.Rows[i]["IM_ChallanDate"].ToString());
                    }
                    if (dt1.Rows[i]["IM_LRDate"] != null && dt1.Rows[i]["IM_LRDate"].ToString() != "")
                    {
                        o.LRDate__IM_LRDate = Convert.ToDateTime(dt1.Rows[i]["IM_LRDate"].ToString());
                    }
                    if (dt1.Rows[i]["IM_Tax1AccId"] != null && dt1.Rows[i]["IM_Tax1AccId"].ToString() != "")
                    {
                        o.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(dt1.Rows[i]["IM_Tax1AccId"].ToString());
                    }
                    if (dt1.Rows[i]["IM_Tax2AccId"] != null && dt1.Rows[i]["IM_Tax2AccId"].ToString() != "")
                    {
                        o.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(dt1.Rows[i]["IM_Tax2AccId"].ToString());
                    }
                    if (dt1.Rows[i]["IM_ChallanIds"] != null && dt1.Rows[i]["IM_ChallanIds"].ToString() != "")
                    {
                        o.ChallanId__IM_ChallanIds = dt1.Rows[i]["IM_ChallanIds"].ToString();
                    }
                    // These three flags are copied without a guard; a NULL becomes an empty string
                    // rather than an exception.
                    o.Paid__IM_Paid = dt1.Rows[i]["IM_Paid"].ToString();
                    o.Cleared__IM_Cleared = dt1.Rows[i]["IM_Cleared"].ToString();
                    o.RcvdChallan__IM_RcvdChallan = dt1.Rows[i]["IM_RcvdChallan"].ToString();
                  
                    if (dt1.Rows[i]["IM_CommPer"] != null && dt1.Rows[i]["IM_CommPer"].ToString() != "")
                    {
                       o.CommPer__IM_CommPer = Convert.ToDouble(dt1.Rows[i]["IM_CommPer"].ToString());
                    }
                    // commHeadId will hold M.IT_Id, the commission bill already covering this
                    // invoice, and stays 0 when the left join to M found nothing.
                    long commHeadId = 0;

                  
                    if (dt1.Rows[i]["IM_CommFlag"] != null && dt1.Rows[i]["IM_CommFlag"].ToString() != "")
                    {
                  
                       // char.Parse needs exactly one character, so a flag value of two or more
                       // characters throws and ends in the catch.
                       o.CommFlag__IM_CommFlag = char.Parse(dt1.Rows[i]["IM_CommFlag"].ToString());
                    }
                    // TotalQty is converted without a guard and relies on D always producing a
                    // summed value for each invoice row.
                    o.TotalQty = Convert.ToDouble(dt1.Rows[i]["TotalQty"].ToString());
                    if (dt1.Rows[i]["SRAmt"] != null && dt1.Rows[i]["SRAmt"].ToString() != "")
                    {
                        o.SRAmt = Convert.ToDouble(dt1.Rows[i]["SRAmt"].ToString());
                    }
                    double dTotalSortedQty = 0;
                    // SortedQty is filled from SRGSTRef, the RD_Amt2 value of the 'GR' reference
                    // detail, and is 0 when there is none.
                    if (dt1.Rows[i]["SRGSTRef"] != null && dt1.Rows[i]["SRGSTRef"].ToString() != "")
                    {
                        dTotalSortedQty = Convert.ToDouble(dt1.Rows[i]["SRGSTRef"].ToString());
                        
                    }
                    o.SortedQty = dTotalSortedQty;
                    // Rounding is to two decimals with ties away from zero, so 2.125 becomes 2.13.
                    o.SortedQty = Math.Round(o.SortedQty, 2, MidpointRounding.AwayFromZero);
                    if (dt1.Rows[i]["PaidComm"] != null && dt1.Rows[i]["PaidComm"].ToString() != "")
                    {
                        // PaidComm is the commission already billed for this invoice through M.
                        o.RcvdCommAmount = Convert.ToDouble(dt1.Rows[i]["PaidComm"].ToString());
                    }
                    // In edit mode the paid figure is cleared, so amounts on the bill being edited
                    // are not reported as already paid against it.
                    if (EditId > 0)
                    {
                        o.RcvdCommAmount = 0;
                    }
                    // IT_Id here is M's column, the commission bill id; it is NULL when the
                    // invoice has no commission row in M.
                    if (dt1.Rows[i]["IT_Id"] != null && dt1.Rows[i]["IT_Id"].ToString() != "")
                    {
                        commHeadId = Convert.ToInt64(dt1.Rows[i]["IT_Id"].ToString());
                    }
                    if (dt1.Rows[i]["SrGST"] != null && dt1.Rows[i]["SrGST"].ToString() != "")
                    {
                        o.SRGST = Convert.ToDouble(dt1.Rows[i]["SrGST"].ToString());
                    }
                    if (dt1.Rows[i]["InvGST"] != null && dt1.Rows[i]["InvGST"].ToString() != "")
                    {
                        o.InvGST = Convert.ToDouble(dt1.Rows[i]["InvGST"].ToString());
                    }
                    // In edit mode an invoice already on the edited bill is marked "T" and one on
                    // no bill is marked "F". Any other row is left out of the list; with M
                    // filtered to EditId, that applies only to rows whose IT_Id does not match.
                    // Outside edit mode every row is added and marked "F".
                    if (EditId > 0)
                    {
                        if (commHeadId == EditId)
                        {
                            o.ReceivedClear = "T";
                            oListInvoice.Add(o);
                        }
                        else if (commHeadId == 0)
                        {
                            o.ReceivedClear = "F";
                            oListInvoice.Add(o);
                        }
                    }
                    else
                    {
                        o.ReceivedClear = "F";
                        oListInvoice.Add(o);
                    }
                }
                // An empty result gives an empty list, not null.
                return oListInvoice;
            }
            catch (Exception er)
            {
                // The message names the class, the method and the exception's text and source. It
                // is shown to the user in a MessageBox and written to the exception log, and null
                // is returned, so callers must tell null apart from an empty list.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        #endregion
    }
}
