/*
 * Runs two MySQL queries for agent commission work and maps each result row into an Invoice
 * object. Read_PendinCommBill_Agency lists IC-referenced bills for a customer, agent or supplier.
 * It drops bills that already have a commission receipt or belong to another AC commission entry,
 * and joins per-bill received, sales-return and commission totals.
 * Read_PendinCommBill_Agency_Payment lists PYMT vouchers against IS invoices for a supplier and a
 * set of accounts. When EditId is above zero, both join the saved entry's transaction rows and set
 * ReceivedClear to "T" for rows of that entry and "F" for open rows. Both open the shared cn field
 * through objCmp, and on any exception they show a message box, write the exception log and return
 * null.
 */
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Data;
using System.Collections.Generic;
using System.Reflection;
using ABM6_Invoice.Defination;
using ClassLibrary1;
using LorraTor;
namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {


        #region Agent Calculations
        #region Read_PendinCommBill
        /// <summary>
        /// Returns the bills that an agent commission entry can pick. SuppId and strId are comma id
        /// lists, and CustSuppFlag chooses which invoice column SuppId filters. SalesAccId selects
        /// the receipts counted as commission already paid. EditId is the commission record being
        /// edited, or 0 for a new one. blnflag only matters when editing: true keeps every open
        /// bill, false keeps only bills already in that record. The result is an empty list when
        /// nothing matches and null after any exception, so callers must check for both.
        /// </summary>
        public List<Invoice> Read_PendinCommBill_Agency(string SuppId, long EditId, string strId, long SalesAccId, string CustSuppFlag, bool blnflag)
        {
            try
            {
                String QryStr = "";
                List<Invoice> GetIMList = new List<Invoice>();
                // The grouped bill query becomes derived table D so the per-bill subqueries M, K,
                // B, SR and C can be joined on D.IM_Id afterwards.
                QryStr = " select *  from  " + Environment.NewLine;
                 // Grouping by IT.IT_Id gives one row per invoice, and TotalQty is the sum of
                 // IT_Pcs over that invoice's transaction lines.
                 QryStr = QryStr + "( select  IM.*,sum(IT_Pcs) TotalQty,R.R_Clear, AM.AM_AccName CustName,AM1.AM_AccName CustMain,AD.AD_partyID,  AD.AD_City City " + Environment.NewLine;
                QryStr = QryStr + " from invoice_master IM ,account_master AM ,account_detail AD ,account_master AM1,reference R,  invoice_transaction IT " + Environment.NewLine;
                 QryStr = QryStr + " where  IM.IM_Id = R.R_Id  AND IM.IM_Id = IT.IT_Id and   AM.AM_AccId =  IM.IM_CustId and AD.AD_AccID =  IM.IM_CustId and AD.AD_partyID =  AM1.AM_Accid" + Environment.NewLine;
                // The bill id filter is applied whenever the list is not empty.
                if (strId.Length > 0)
                {
                    QryStr = QryStr + " and  IM.IM_Id in (" + SafeIdList(strId) + ") " + Environment.NewLine;
                }

                // "Cust" filters by IM_CustId and "Agent" by IM_AgentId; any other value,
                // including null, falls through to IM_SuppId.
                if (CustSuppFlag == "Cust")
                {
                    QryStr = QryStr + "  and  IM.IM_CustId in( " + SafeIdList(SuppId) + " ) ";
                }
                else if (CustSuppFlag == "Agent")
                {
                    QryStr = QryStr + "  and  IM.IM_AgentId in( " + SafeIdList(SuppId) + " ) ";
                }
                else
                {
                    QryStr = QryStr + "  and  IM.IM_SuppId in( " + SafeIdList(SuppId) + " ) ";
                }
                // AC-prefixed invoices are excluded and only references of type IC are joined,
                // which closes the D subquery.
                QryStr = QryStr + "  and IM.IM_Prefix != 'AC'and R.R_Type = 'IC'  group by IT.IT_Id ) " + Environment.NewLine;
                QryStr = QryStr + "  D  ";
                // An inner join is used only when editing with blnflag false, so D is cut down to
                // bills present in the edited commission record; every other case uses a left join
                // and keeps all bills.
                if (EditId > 0)
                {
                    if (blnflag)
                    {
                        QryStr = QryStr + " left join ";
                    }
                    else
                    {
                        QryStr = QryStr + " join ";
                    }
                }
                else
                {

                    QryStr = QryStr + " left join ";
                }

                // M holds AC-type transaction rows grouped by the bill they refer to; its IT_Id,
                // IT_Pts and IT_Ptr are read back per row in the loop.
                QryStr = QryStr + "(select IT_Id,IT_RefId,IT_Pts,IT_Ptr from invoice_transaction where IT_RefType = 'AC'  ";
                if (EditId > 0)
                {
                    // While editing, M only contains rows of the record being edited, so a joined
                    // IT_Id equals EditId or is null.
                    QryStr = QryStr + " and IT_Id = " + EditId;
                }
                QryStr = QryStr + "  group by IT_RefId ) M on  M.IT_RefId = D.IM_Id " + Environment.NewLine;
                // K collects bills already used by AC entries other than EditId. With EditId 5, a
                // bill referenced by entry 7 lands in K and is removed by the isnull filter, while
                // a bill only in entry 5 stays.
                QryStr = QryStr + "  left join (select IT_RefId CommId from invoice_transaction where IT_RefType = 'AC'  " + Environment.NewLine;
                QryStr = QryStr + "  and IT_Id != " + EditId + " group by IT_RefId ) K on  K.CommId = D.IM_Id " + Environment.NewLine;
                // B sums IC receipts, leaving out SR-flagged rows, that were posted to accounts in
                // the bank or cash groups.
                QryStr = QryStr + " left join (select sum(R_Amt) RcvdAMt,R_RefId from reference_transaction where R_RefType in ('IC')  and R_Flag != 'SR' " + Environment.NewLine;
                QryStr = QryStr + " and ( R_AccId in (select AM_AccId from account_master where AM_GrpNo in (" + oGlobal.GrpBank + "," + oGlobal.GrpCash + ")) " + Environment.NewLine;
                // The chrg7 accounts are added to B only when the CommOnInterest setting in the
                // company INI reads "T".
                if (INIAccess.INIRead(oGlobal.CompanyIni, "Common", "CommOnInterest", "F") == "T")
                {
                    QryStr = QryStr + " or R_AccId in (" + oGlobal.chrg7 + ")" + Environment.NewLine;
                }
                QryStr = QryStr + "  ) group by R_RefId)  B on D.IM_Id = B.R_RefId " + Environment.NewLine;

                // SR sums the sales-return references of type SR per bill they point to, and also
                // carries that return invoice's taxable value and GST.
                QryStr = QryStr + "  left join (select sum(R.R_Amt) SRAmt,R_RefId  SrRefId,IM_GTaxable TaxableSR ,IM_GST SrGST    " + Environment.NewLine;
                QryStr = QryStr + "  from reference R, invoice_master IM " + Environment.NewLine;
                QryStr = QryStr + "  where IM.IM_Id = R.R_Id  " + Environment.NewLine;
                QryStr = QryStr + "  and R.R_Type = 'SR' " + Environment.NewLine;
                QryStr = QryStr + "  group by R_RefId ) SR on D.IM_Id =SR.SRRefId " + Environment.NewLine;
                QryStr = QryStr + " left join (select sum(R_Amt) CommAmt,R_RefId from reference_transaction where R_Type = 'RCPT'  and R_Flag != 'SR' and R_RefType = 'I' and R_AccID = " + SalesAccId + " group by R_RefId ) C on  D.IM_Id =  C.R_RefId " + Environment.NewLine;
                // Keeps only bills that no other commission entry has claimed, as collected in K.
                QryStr = QryStr + "  where isnull(K.CommId ) ";

                QryStr = QryStr + "   order by IM_Date,IM_CustRefNo,IM_RcvdDate " + Environment.NewLine;
                DataTable dt = new DataTable();
                // cn is a shared field of the partial class, so this call replaces whatever
                // connection it held before.
                cn = objCmp.ConnectForReader(0);
                MySqlDataAdapter da = new MySqlDataAdapter(QryStr, cn);
                da.Fill(dt);
                // Columns without a guard are converted directly. A DBNull in one of them becomes
                // "" and makes Convert throw, so the catch returns null for the whole list.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    Invoice struct_Invoice = new Invoice();
                    struct_Invoice.Id__IM_Id = Convert.ToInt64(dt.Rows[i]["IM_Id"].ToString());
                    struct_Invoice.MacId__IM_MacId = Convert.ToInt32(dt.Rows[i]["IM_MacId"].ToString());
                    struct_Invoice.RecordId__IM_RecId = Convert.ToInt32(dt.Rows[i]["IM_RecId"].ToString());
                    struct_Invoice.UserId__IM_UserId = Convert.ToInt32(dt.Rows[i]["IM_UserId"].ToString());
                    struct_Invoice.Type__IM_Type = dt.Rows[i]["IM_Type"].ToString();
                    struct_Invoice.Prefix__IM_Prefix = dt.Rows[i]["IM_Prefix"].ToString();
                    struct_Invoice.Suffix__IM_Suffix = dt.Rows[i]["IM_Suffix"].ToString();
                    struct_Invoice.InvNo__IM_InvNo = Convert.ToInt32(dt.Rows[i]["IM_InvNo"].ToString());
                    // The != null test alone does not catch DBNull. The "" test does, because
                    // DBNull.ToString() returns an empty string, so an empty date leaves the
                    // property at its default.
                    if (dt.Rows[i]["IM_Date"] != null && dt.Rows[i]["IM_Date"].ToString() != "")
                        struct_Invoice.Date__IM_Date = Convert.ToDateTime(dt.Rows[i]["IM_Date"].ToString());
                    struct_Invoice.InvoiceNumber__IM_InvoiceNo = dt.Rows[i]["IM_InvoiceNo"].ToString();
                    if (dt.Rows[i]["IM_EntryDate"] != null && dt.Rows[i]["IM_EntryDate"].ToString() != "")
                        struct_Invoice.EntryDate__IM_EntryDate = Convert.ToDateTime(dt.Rows[i]["IM_EntryDate"].ToString());
                    struct_Invoice.OrderNo__IM_OrderNo = dt.Rows[i]["IM_OrderNo"].ToString();
                    if (dt.Rows[i]["IM_OrderDate"] != null && dt.Rows[i]["IM_OrderDate"].ToString() != "")
                        struct_Invoice.OrderDate__IM_OrderDate = Convert.ToDateTime(dt.Rows[i]["IM_OrderDate"].ToString());
                    struct_Invoice.ChallanNo__IM_ChallanNo = dt.Rows[i]["IM_ChallanNo"].ToString();
                    if (dt.Rows[i]["IM_ChallanDate"] != null && dt.Rows[i]["IM_ChallanDate"].ToString() != "")
                        struct_Invoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dt.Rows[i]["IM_ChallanDate"].ToString());
                    struct_Invoice.LRNo__IM_LRNo = dt.Rows[i]["IM_LRNo"].ToString();
                    if (dt.Rows[i]["IM_LRDate"] != null && dt.Rows[i]["IM_LRDate"].ToString() != "")
                        struct_Invoice.LRDate__IM_LRDate = Convert.ToDateTime(dt.Rows[i]["IM_LRDate"].ToString());
                    struct_Invoice.CustRefNo__IM_CustRefNo = dt.Rows[i]["IM_CustRefNo"].ToString();
                    struct_Invoice.OtherRef__IM_OtherRef = dt.Rows[i]["IM_OtherRef"].ToString();
                    struct_Invoice.BaleNo__IM_BaleNo = dt.Rows[i]["IM_BaleNo"].ToString();
                    struct_Invoice.NoOFBale__IM_NoOfBale = Convert.ToInt32(dt.Rows[i]["IM_NoOfBale"].ToString());
                    struct_Invoice.CashCredit__IM_CashCredit = dt.Rows[i]["IM_CashCredit"].ToString();
                    struct_Invoice.PartyId__IM_CPartyId = Convert.ToInt32(dt.Rows[i]["IM_CPartyId"].ToString());
                    struct_Invoice.CustomerId__IM_CustId = Convert.ToInt32(dt.Rows[i]["IM_CustId"].ToString());
                    struct_Invoice.PartyId__IM_CPartyId = Convert.ToInt32(dt.Rows[i]["AD_PartyId"].ToString());
                    struct_Invoice.CustName = dt.Rows[i]["CustName"].ToString();
                    struct_Invoice.PartyNameCustomer = dt.Rows[i]["CustMain"].ToString();
                    struct_Invoice.City = dt.Rows[i]["City"].ToString();
                    struct_Invoice.CustomerAdd__IM_CustAdd = dt.Rows[i]["IM_CustAdd"].ToString();
                    struct_Invoice.SuppId__IM_SuppId = Convert.ToInt32(dt.Rows[i]["IM_SuppId"].ToString());
                    struct_Invoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(dt.Rows[i]["IM_SalesAccId"].ToString());
                    if (dt.Rows[i]["IM_Tax1AccId"] != null && dt.Rows[i]["IM_Tax1AccId"].ToString() != "")
                        struct_Invoice.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(dt.Rows[i]["IM_Tax1AccId"].ToString());
                    if (dt.Rows[i]["IM_Tax2AccId"] != null && dt.Rows[i]["IM_Tax2AccId"].ToString() != "")
                        struct_Invoice.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(dt.Rows[i]["IM_Tax2AccId"].ToString());
                    struct_Invoice.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dt.Rows[i]["IM_SalesDrAccId"].ToString());
                    struct_Invoice.AgentId__IM_AgentId = Convert.ToInt32(dt.Rows[i]["IM_AgentId"].ToString());
                    struct_Invoice.SubAgentId__IM_SubAgentId = Convert.ToInt32(dt.Rows[i]["IM_SubAgentId"].ToString());
                    struct_Invoice.HasteId__IM_HasteId = Convert.ToInt32(dt.Rows[i]["IM_HasteId"].ToString());
                    struct_Invoice.TransportName__IM_Transport = dt.Rows[i]["IM_Transport"].ToString();
                    struct_Invoice.From__IM_From = dt.Rows[i]["IM_From"].ToString();
                    struct_Invoice.To__IM_To = dt.Rows[i]["IM_To"].ToString();
                    struct_Invoice.DeliveryAt__IM_DeliveryAt = dt.Rows[i]["IM_DeliveryAt"].ToString();
                    struct_Invoice.Freight__IM_Freight = dt.Rows[i]["IM_Freight"].ToString();
                    struct_Invoice.Weight__IM_Weight = dt.Rows[i]["IM_Weight"].ToString();
                    struct_Invoice.Courier__IM_Courier = dt.Rows[i]["IM_Courier"].ToString();
                    struct_Invoice.Insurance__IM_Insurance = dt.Rows[i]["IM_Insurance"].ToString();
                    struct_Invoice.Rno__IM_RNo = dt.Rows[i]["IM_Rno"].ToString();
                    struct_Invoice.Remarks1__IM_Remarks1 = dt.Rows[i]["IM_Remarks1"].ToString();
                    struct_Invoice.Remarks2__IM_Remarks2 = dt.Rows[i]["IM_Remarks2"].ToString();
                    struct_Invoice.Remarks3__IM_Remarks3 = dt.Rows[i]["IM_Remarks3"].ToString();
                    struct_Invoice.Note1__IM_Note1 = dt.Rows[i]["IM_Note1"].ToString();
                    struct_Invoice.Note2__IM_Note2 = dt.Rows[i]["IM_Note2"].ToString();
                    struct_Invoice.Note3__IM_Note3 = dt.Rows[i]["IM_Note3"].ToString();
                    struct_Invoice.RoundOff__IM_RndOff = Convert.ToDouble(dt.Rows[i]["IM_RndOff"].ToString());
                    struct_Invoice.BillAmt__IM_BillAmt = Convert.ToDouble(dt.Rows[i]["IM_BillAmt"].ToString());
                    struct_Invoice.GST__IM_GST = Convert.ToDouble(dt.Rows[i]["IM_GST"].ToString());
                    struct_Invoice.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dt.Rows[i]["IM_Chrg1Amt"].ToString());
                    struct_Invoice.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dt.Rows[i]["IM_Chrg2Amt"].ToString());
                    struct_Invoice.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(dt.Rows[i]["IM_Chrg3Amt"].ToString());
                    struct_Invoice.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(dt.Rows[i]["IM_Chrg4Amt"].ToString());
                    struct_Invoice.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(dt.Rows[i]["IM_Chrg5Amt"].ToString());
                    struct_Invoice.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(dt.Rows[i]["IM_Chrg6Amt"].ToString());
                    struct_Invoice.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(dt.Rows[i]["IM_Chrg7Amt"].ToString());
                    struct_Invoice.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(dt.Rows[i]["IM_Chrg8Amt"].ToString());
                    struct_Invoice.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(dt.Rows[i]["IM_Chrg9Amt"].ToString());
                    struct_Invoice.Chrg10Amt__IM_Chrg10Amt = Convert.ToDouble(dt.Rows[i]["IM_Chrg10Amt"].ToString());
                    struct_Invoice.NetAmt__IM_NetAmt = Convert.ToDouble(dt.Rows[i]["IM_NetAmt"].ToString());
                    
                    // PendingAmount is set only when NetAmt is non-zero; for example BillAmt 1000
                    // and NetAmt 850 give 150, while NetAmt 0 leaves it unset.
                    if (struct_Invoice.NetAmt__IM_NetAmt != 0)
                    {
                        struct_Invoice.PendingAmount = struct_Invoice.BillAmt__IM_BillAmt - struct_Invoice.NetAmt__IM_NetAmt;
                    }
                    if (dt.Rows[i]["R_Clear"] != null && dt.Rows[i]["R_Clear"].ToString() != "")
                        struct_Invoice.ReceivedClear = dt.Rows[i]["R_Clear"].ToString();
                    // A bill with no matching B row comes back with a null RcvdAMt, which is
                    // turned into a received amount of 0.
                    if (dt.Rows[i]["RcvdAMt"] != null && dt.Rows[i]["RcvdAMt"].ToString() != "")
                        struct_Invoice.ReceivedAmount = Convert.ToDouble(dt.Rows[i]["RcvdAMt"].ToString());
                    else
                        struct_Invoice.ReceivedAmount = 0;
                    if (dt.Rows[i]["IM_RcvdDate"] != null && dt.Rows[i]["IM_RcvdDate"].ToString() != "")
                        struct_Invoice.RcvdDate__IM_RcvdDate = Convert.ToDateTime(dt.Rows[i]["IM_RcvdDate"].ToString());
                    struct_Invoice.AddInStock__IM_AddInStock = dt.Rows[i]["IM_AddInStock"].ToString();
                    struct_Invoice.VoucherId__IM_VoucherId = Convert.ToInt64(dt.Rows[i]["IM_VoucherId"].ToString());
                    struct_Invoice.PymtDays__IM_PymtDays = Convert.ToInt32(dt.Rows[i]["IM_PymtDays"].ToString());
                    struct_Invoice.PaymentRemarks__IM_PaymentRemarks = dt.Rows[i]["IM_PaymentRemarks"].ToString();
                    if (dt.Rows[i]["IM_ChallanIds"] != null && dt.Rows[i]["IM_ChallanIds"].ToString() != "")
                        struct_Invoice.ChallanId__IM_ChallanIds = dt.Rows[i]["IM_ChallanIds"].ToString();
                    struct_Invoice.Paid__IM_Paid = dt.Rows[i]["IM_Paid"].ToString();
                    struct_Invoice.Cleared__IM_Cleared = dt.Rows[i]["IM_Cleared"].ToString();
                    struct_Invoice.RcvdChallan__IM_RcvdChallan = dt.Rows[i]["IM_RcvdChallan"].ToString();
                    if (dt.Rows[i]["IM_CommPer"] != null && dt.Rows[i]["IM_CommPer"].ToString() != "")
                        struct_Invoice.CommPer__IM_CommPer = Convert.ToDouble(dt.Rows[i]["IM_CommPer"].ToString());
                    // CommRecId stays 0 unless the M join supplied an IT_Id; 0 marks a bill that
                    // is not in the edited record.
                    long CommRecId = 0;
                    double CommAmt = 0;
                    if (dt.Rows[i]["CommAmt"] != null && dt.Rows[i]["CommAmt"].ToString() != "")
                        CommAmt = Convert.ToDouble(dt.Rows[i]["CommAmt"].ToString());
                    if (dt.Rows[i]["IM_CommFlag"] != null && dt.Rows[i]["IM_CommFlag"].ToString() != "")
                        struct_Invoice.CommFlag__IM_CommFlag = char.Parse(dt.Rows[i]["IM_CommFlag"].ToString());
                    struct_Invoice.TotalQty = Convert.ToDouble(dt.Rows[i]["TotalQty"].ToString());
                    if (dt.Rows[i]["SRAmt"] != null && dt.Rows[i]["SRAmt"].ToString() != "")
                        struct_Invoice.SRAmt = Convert.ToDouble(dt.Rows[i]["SRAmt"].ToString());//Added to get the credit amount
                    // TaxableSR is filled from the SrGST column of the SR join, not from
                    // TaxableSR.
                    double TaxableSR = 0;
                    if (dt.Rows[i]["SrGST"] != null && dt.Rows[i]["SrGST"].ToString() != "")
                        TaxableSR = Convert.ToDouble(dt.Rows[i]["SrGST"].ToString());
                    struct_Invoice.SortedQty=TaxableSR;
                    // Rounds to two places with midpoints away from zero, so 12.125 becomes 12.13.
                    struct_Invoice.SortedQty = Math.Round(struct_Invoice.SortedQty, 2, MidpointRounding.AwayFromZero);
                    // Only bills with no commission receipt in C are added; all other rows are
                    // read and then dropped.
                    if (CommAmt == 0)
                    {
                        if (EditId > 0)
                        {
                            // These values come from the M join and are present only when the bill
                            // is in the edited commission record.
                            if (dt.Rows[i]["IT_Id"] != null && dt.Rows[i]["IT_Id"].ToString() != "")
                                CommRecId = Convert.ToInt64(dt.Rows[i]["IT_Id"].ToString());
                            if (dt.Rows[i]["IT_PTS"] != null && dt.Rows[i]["IT_PTS"].ToString() != "")
                                struct_Invoice.PendingQty = Convert.ToDouble(dt.Rows[i]["IT_PTS"].ToString());
                            if (dt.Rows[i]["IT_Ptr"] != null && dt.Rows[i]["IT_Ptr"].ToString() != "")
                                struct_Invoice.Mtrs__IM_Mtrs = Convert.ToDouble(dt.Rows[i]["IT_Ptr"].ToString());
                            // A bill already in the edited record is added with ReceivedClear "T"
                            // so it shows as selected.
                            if (CommRecId == EditId)
                            {
                                struct_Invoice.ReceivedClear = "T";
                                GetIMList.Add(struct_Invoice);
                            }
                            // A bill with no joined M row is added as "F". A CommRecId that is
                            // neither 0 nor EditId adds nothing, because neither branch matches.
                            if (CommRecId == 0)
                            {
                                struct_Invoice.ReceivedClear = "F";
                                GetIMList.Add(struct_Invoice);
                            }
                            

                        }
                        else
                        {
                            // For a new entry, every bill that survives the filters is added
                            // unselected.
                            struct_Invoice.ReceivedClear = "F";
                            GetIMList.Add(struct_Invoice);
                        }
                    }
                }
                return GetIMList;
            }
            catch (Exception Ex)
            {
                // The log text combines the class name, the method name, the exception message and
                // its source.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning null rather than an empty list is how callers can tell that the query
                // or a row conversion failed.
                return null;
            }
        }
        #endregion
        #endregion
        #region Agent Payment
        /// <summary>
        /// Lists agent payment vouchers for commission entry, reusing Invoice as the carrier.
        /// SuppId filters I.R_AccId, AccId lists the accounts the PYMT transactions were posted to,
        /// and strId limits the voucher ids. EditId above zero restricts the result to rows of the
        /// saved ACP record. CustSuppFlag, SalesAccId and blnflag are not read here. The method
        /// returns null after any exception.
        /// </summary>
        public List<Invoice> Read_PendinCommBill_Agency_Payment(string SuppId, long EditId, string strId, long SalesAccId, string CustSuppFlag, bool blnflag,string AccId)
        {
            try
            {
                String QryStr = "";
                List<Invoice> GetIMList = new List<Invoice>();

                // The outer select is opened only when editing, so the grouped query can be
                // wrapped as A and joined to M below.
                if (EditId > 0)
                { 
                    QryStr = QryStr + " select * from ( ";
                }
                // Each row sums invoice and paid amounts for one voucher and customer, and
                // Group_Concat joins the IS reference numbers into one text value.
                QryStr = QryStr + " select  RT.R_Id,R.R_No VchNo,R.R_Date VchDate,Group_Concat(I.R_No) InvNo,IM.IM_CommPer,sum(I.R_Amt) InvAmt, sum(RT.R_Amt) RcvdAmt ,R.R_AccId,R.R_Acc2Id,AM.AM_AccName CustName,AD.AD_City City, RT.R_AccId TraAccId  " + Environment.NewLine;
                QryStr = QryStr + " from reference_transaction RT,reference R ,reference I,account_master AM ,account_detail AD,invoice_master IM " + Environment.NewLine;
                QryStr = QryStr + " where RT.R_Id = R.R_Id and RT.R_Type = R.R_Type  and R.R_RefId = RT.R_RefId  and R.R_RefId = IM.IM_Id" + Environment.NewLine;
                QryStr = QryStr + " and RT.R_RefId = I.R_Id and RT.R_RefType = I.R_Type and I.R_Acc2Id = AM.AM_AccId and AM.AM_AccId = AD.AD_AccId  " + Environment.NewLine;
                QryStr = QryStr + " and RT.R_Type = 'PYMT'  and I.R_Type = 'IS' " + Environment.NewLine;
                // As in the bill list above, any non-empty id list is used as a filter here.
                if (strId.Length > 0)
                {
                    QryStr = QryStr + " and RT.R_Id in (" + SafeIdList(strId) + ")  " + Environment.NewLine;
                }
                QryStr = QryStr + " and I.R_AccId = " + SafeIdList(SuppId) + "   and RT.R_AccId in (" + SafeIdList(AccId) + ") " + Environment.NewLine;
                // Grouping by voucher and customer splits a voucher that pays several customers'
                // invoices into one row per customer.
                QryStr = QryStr + " group by RT.R_Id,I.R_Acc2Id " + Environment.NewLine;
                if (EditId > 0)
                {
                    // The inner join drops every voucher row not saved in the edited ACP record,
                    // matching on both voucher id and customer through IT_ItemId.
                    QryStr = QryStr + " ) A  join (select IT_Id,IT_RefId,IT_ItemId,IT_Pts,IT_Ptr,IT_Pcs from invoice_transaction where IT_RefType = 'ACP'  ";
                    QryStr = QryStr + " and IT_Id = " + EditId;
                    QryStr = QryStr + " group by IT_RefId,IT_ItemId ) M on  M.IT_RefId = A.R_Id and M.IT_ItemId = A.R_Acc2Id " + Environment.NewLine;
                }
                DataTable dt = new DataTable();
                cn = objCmp.ConnectForReader(0);
                MySqlDataAdapter da = new MySqlDataAdapter(QryStr, cn);
                da.Fill(dt);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    Invoice struct_Invoice = new Invoice();
                    // The Invoice fields hold payment data here: Id is the voucher id,
                    // InvoiceNumber the voucher number, Date the voucher date and CustRefNo the
                    // joined invoice numbers.
                    struct_Invoice.Id__IM_Id = Convert.ToInt64(dt.Rows[i]["R_Id"].ToString());                    
                    if (dt.Rows[i]["VchDate"] != null && dt.Rows[i]["VchDate"].ToString() != "")
                        struct_Invoice.Date__IM_Date = Convert.ToDateTime(dt.Rows[i]["VchDate"].ToString());
                    struct_Invoice.CustRefNo__IM_CustRefNo = dt.Rows[i]["InvNo"].ToString();
                    struct_Invoice.InvoiceNumber__IM_InvoiceNo = dt.Rows[i]["VchNo"].ToString();
                    struct_Invoice.CustomerId__IM_CustId = Convert.ToInt32(dt.Rows[i]["R_Acc2Id"].ToString());
                    // Customer2Id keeps the account the payment line was posted to, which is one
                    // of the AccId values.
                    struct_Invoice.Customer2Id__IM_Cust2Id = Convert.ToInt32(dt.Rows[i]["TraAccId"].ToString());
                    struct_Invoice.CustName = dt.Rows[i]["CustName"].ToString();
                    struct_Invoice.City = dt.Rows[i]["City"].ToString();
                    struct_Invoice.BillAmt__IM_BillAmt = Convert.ToDouble(dt.Rows[i]["InvAmt"].ToString());
                    if (dt.Rows[i]["RcvdAmt"] != null && dt.Rows[i]["RcvdAmt"].ToString() != "")
                        struct_Invoice.ReceivedAmount = Convert.ToDouble(dt.Rows[i]["RcvdAmt"].ToString());
                    else
                        struct_Invoice.ReceivedAmount = 0;
                    // This conversion is unguarded, so a null IM_CommPer makes the catch return
                    // null for the whole list.
                    struct_Invoice.CommPer__IM_CommPer = Convert.ToDouble(dt.Rows[i]["IM_CommPer"].ToString());
                    if (EditId > 0)
                    {
                        long CommRecId = 0;
                        if (dt.Rows[i]["IT_Id"] != null && dt.Rows[i]["IT_Id"].ToString() != "")
                            CommRecId = Convert.ToInt64(dt.Rows[i]["IT_Id"].ToString());
                        if (dt.Rows[i]["IT_PTS"] != null && dt.Rows[i]["IT_PTS"].ToString() != "")
                            struct_Invoice.PendingQty = Convert.ToDouble(dt.Rows[i]["IT_PTS"].ToString());
                        // When editing, the percentage saved in the entry's IT_Pcs replaces the
                        // invoice's IM_CommPer.
                        if (dt.Rows[i]["IT_Pcs"] != null && dt.Rows[i]["IT_Pcs"].ToString() != "")
                            struct_Invoice.CommPer__IM_CommPer = Convert.ToDouble(dt.Rows[i]["IT_Pcs"].ToString());
                        if (dt.Rows[i]["IT_Ptr"] != null && dt.Rows[i]["IT_Ptr"].ToString() != "")
                            struct_Invoice.Mtrs__IM_Mtrs = Convert.ToDouble(dt.Rows[i]["IT_Ptr"].ToString());
                        // Because of the inner join, a row reaching here normally carries IT_Id
                        // equal to EditId and is marked "T". The "F" branch covers a row whose
                        // IT_Id came back empty.
                        if (CommRecId == EditId)
                        {
                            struct_Invoice.ReceivedClear = "T";
                            GetIMList.Add(struct_Invoice);
                        }
                        if (CommRecId == 0)
                        {
                            struct_Invoice.ReceivedClear = "F";
                            GetIMList.Add(struct_Invoice);
                        }


                    }
                    else
                    {
                        // For a new entry, every voucher row is added unselected.
                        struct_Invoice.ReceivedClear = "F";
                        GetIMList.Add(struct_Invoice);
                    }
                }
                return GetIMList;
            }
            catch (Exception Ex)
            {
                // Same error path as the bill list: a message box, an exception log entry and a
                // null result.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        #endregion
    }
}
