/*
 * Reads rows for commission-bill entry screens from MySQL into Invoice objects.
 * Read_PendinCommBill_Agency_Paymentsr sums PYMT payment references against IS invoices, one row
 * per payment and customer account, and appends them to a list the caller supplies.
 * Read_PendinCommBill_Agency_Solmefen reads a supplier's IC invoices together with their AC
 * commission transactions, bank or cash receipts and sales-return amounts, and returns a new list.
 * Both methods build the SQL by concatenation, fill a DataTable through the shared cn field from
 * objCmp.ConnectForReader(0), then map each row by column name. With a positive EditId, rows
 * linked to that entry are marked ReceivedClear "T" and unlinked rows "F"; without one, every row
 * is "F".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Data;
using MySql.Data.MySqlClient;
using ABM6_Invoice.Defination;
using System.Reflection;
using System.Windows.Forms;
using INIFILE = ClassLibrary1.INIAccess;
using ABM6_Account.Defination;
using ABM6_Account.DataLayer;
using ABM6_Item.Defination;
using ABM6_Item.DataLayer;
using ABM6_Voucher.Defination;
using ABM6_Voucher.DataLayer;
using ABM6_Challan.Defination;



namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {


        /// <summary>
        /// Appends rows to LstInvoice without clearing it, so they add to whatever the caller
        /// already holds. Each row is one payment voucher (RT.R_Id) for one customer account
        /// (I.R_Acc2Id). It carries the comma-joined invoice numbers, the summed invoice and paid
        /// amounts, and the commission percent from the invoice master row the payment refers to. A
        /// positive EditId limits the rows to those matched by ACP transactions of that entry.
        /// </summary>
        public void Read_PendinCommBill_Agency_Paymentsr(string SuppId, Int64 EditId, string strId, Int64 SalesAccId, string CustSuppFlag, bool blnflag, string AccId, ref List<Invoice> LstInvoice)
        {
            try
            {
                string strSql = "";
                // When editing, the grouped payment query becomes derived table A, so that its
                // per-payment rows can be joined to the edited entry's transactions at the end.
                if (EditId > 0)
                {
                    strSql += " select * from ( ";
                }

                // Group_Concat joins the R_No of every invoice the payment settles into one
                // string. For example, invoices 101 and 105 give "101,105", and this string is
                // later stored as CustRefNo.
                strSql += " select  RT.R_Id,R.R_No VchNo,R.R_Date VchDate,Group_Concat(I.R_No) InvNo,IM.IM_CommPer,";
                strSql += " sum(I.R_Amt) InvAmt, sum(RT.R_Amt) RcvdAmt ,R.R_AccId,R.R_Acc2Id,AM.AM_AccName CustName,AD.AD_City City, RT.R_AccId TraAccId   " + Environment.NewLine;
                strSql += " from reference_transaction RT,reference R ,reference I,account_master AM ,account_detail AD,invoice_master IM " + Environment.NewLine;
                // RT rows are linked to their own voucher header R by id, type and RefId.
                // R.R_RefId also locates the invoice_master row that supplies IM_CommPer.
                strSql += " where RT.R_Id = R.R_Id and RT.R_Type = R.R_Type  and R.R_RefId = RT.R_RefId  and R.R_RefId = IM.IM_Id" + Environment.NewLine;
                strSql += " and RT.R_RefId = I.R_Id and RT.R_RefType = I.R_Type and I.R_Acc2Id = AM.AM_AccId and AM.AM_AccId = AD.AD_AccId " + Environment.NewLine;
                strSql += " and RT.R_Type = 'PYMT'  and I.R_Type = 'IS' " + Environment.NewLine;


                // An empty strId adds no filter, so all payments matching the supplier and account
                // conditions below are returned.
                if (strId.Length > 0)
                {
                    strSql += " and RT.R_Id in (" + ToIdList(strId) + ")  " + Environment.NewLine;
                }

                // The supplier id is compared with "=" while the accounts use IN, so AccId may
                // hold several ids and SuppId is placed as a single value.
                strSql += " and I.R_AccId = " + ToIdList(SuppId) + "   and RT.R_AccId in (" + ToIdList(AccId) + ") " + Environment.NewLine;
                // Grouping by payment and customer makes InvAmt and RcvdAmt totals over all
                // invoices one payment settles for one customer.
                strSql += " group by RT.R_Id,I.R_Acc2Id " + Environment.NewLine;

                if (EditId > 0)
                {

                    // This is an inner join, so in edit mode only payment/customer pairs that
                    // already have an ACP transaction in entry EditId come back. IT_RefId holds
                    // the payment id and IT_ItemId the customer account.
                    strSql += " ) A  join (select IT_Id,IT_RefId,IT_ItemId,IT_Pts,IT_Ptr,IT_Pcs from invoice_transaction where IT_RefType = 'ACP'  ";
                    strSql += " and IT_Id = " + EditId;
                    strSql += " group by IT_RefId,IT_ItemId ) M on  M.IT_RefId = A.R_Id and M.IT_ItemId = A.R_Acc2Id " + Environment.NewLine;
                }
                
                DataTable dt = new DataTable();
                // cn is a class field shared with the other readers, and the adapter runs the
                // query on it.
                cn = objCmp.ConnectForReader(0);
                MySqlDataAdapter da = new MySqlDataAdapter(strSql, cn);
                da.Fill(dt);

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    Invoice oInvoice = new Invoice();

                    // Id holds the payment reference id, not an invoice master id. The edit join
                    // matches on this same value.
                    oInvoice.Id__IM_Id = Convert.ToInt64(dt.Rows[i]["R_Id"].ToString());
                   


                    if (dt.Rows[i]["VchDate"] != null && dt.Rows[i]["VchDate"].ToString() != "")
                    {
                        oInvoice.Date__IM_Date = Convert.ToDateTime(dt.Rows[i]["VchDate"].ToString());
                    }

                    oInvoice.CustRefNo__IM_CustRefNo = dt.Rows[i]["InvNo"].ToString();
                    oInvoice.InvoiceNumber__IM_InvoiceNo = dt.Rows[i]["VchNo"].ToString();

                    // R_Acc2Id here comes from the voucher header R, while TraAccId is the account
                    // posted on the transaction row.
                    oInvoice.CustomerId__IM_CustId = Convert.ToInt32(dt.Rows[i]["R_Acc2Id"].ToString());
                    oInvoice.Customer2Id__IM_Cust2Id = Convert.ToInt32(dt.Rows[i]["TraAccId"].ToString());
                    
                    oInvoice.CustName = dt.Rows[i]["CustName"].ToString(); 
                    oInvoice.City = dt.Rows[i]["City"].ToString();

                    oInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dt.Rows[i]["InvAmt"].ToString());
                    // ReceivedAmount stays 0 when the transaction account equals oGlobal.chrg2, so
                    // amounts posted to that account are not counted as received.
                    oInvoice.ReceivedAmount = 0;
                    if (oInvoice.Customer2Id__IM_Cust2Id != oGlobal.chrg2)
                    {
                        if (dt.Rows[i]["RcvdAmt"] != null && dt.Rows[i]["RcvdAmt"].ToString() != "")
                        {
                            oInvoice.ReceivedAmount = Convert.ToDouble(dt.Rows[i]["RcvdAmt"].ToString());

                        }
                    }
                    // This commission percent is taken from invoice_master. In edit mode IT_Pcs of
                    // the saved transaction replaces it below.
                    oInvoice.CommPer__IM_CommPer = Convert.ToDouble(dt.Rows[i]["IM_CommPer"].ToString());
                    if (EditId > 0)
                    {
                        // EditId1 keeps 0 when the joined IT_Id is empty. That 0 is what sends a
                        // row to the unlinked "F" branch.
                        Int64 EditId1 = 0;
                        if (dt.Rows[i]["IT_Id"] != null && dt.Rows[i]["IT_Id"].ToString() != "")
                        {
                            EditId1 = Convert.ToInt64(dt.Rows[i]["IT_Id"].ToString());
                        }

                        if (dt.Rows[i]["IT_PTS"] != null && dt.Rows[i]["IT_PTS"].ToString() != "")
                        {
                            oInvoice.PendingQty = Convert.ToDouble(dt.Rows[i]["IT_PTS"].ToString());
                        }
                        if (dt.Rows[i]["IT_Pcs"] != null && dt.Rows[i]["IT_Pcs"].ToString() != "")
                        {
                            // The saved transaction's IT_Pcs holds the commission percent stored
                            // for this entry, and it overrides the invoice master value.
                            oInvoice.CommPer__IM_CommPer = Convert.ToDouble(dt.Rows[i]["IT_Pcs"].ToString());
                        }

                        if (dt.Rows[i]["IT_Ptr"] != null && dt.Rows[i]["IT_Ptr"].ToString() != "")
                        {
                            oInvoice.Mtrs__IM_Mtrs = Convert.ToDouble(dt.Rows[i]["IT_Ptr"].ToString());
                        }
                        // Rows whose IT_Id equals EditId are marked "T", and rows with no IT_Id
                        // are marked "F". Rows whose IT_Id is any other nonzero value are not
                        // added at all.
                        if (EditId1 == EditId) //clear
                        {
                            oInvoice.ReceivedClear = "T";
                            LstInvoice.Add(oInvoice);
                        }
                        else if (EditId1 == 0)
                        {
                            oInvoice.ReceivedClear = "F";
                            LstInvoice.Add(oInvoice);
                        }
                    }
                    else
                    {
                        oInvoice.ReceivedClear = "F";
                        LstInvoice.Add(oInvoice);
                    }

                }

            }
            catch (Exception er)
            {
                // Any failure, including a FormatException from converting an empty value in an
                // unguarded column, ends the read here. Rows added before the failure stay in
                // LstInvoice, and the message is shown to the user and written to the exception
                // log.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);


            }
        }

        #region Read_PendinCommBill_Agency_Solmefen
        /// <summary>
        /// Returns one Invoice per IC invoice of the suppliers in Id. Each carries its master
        /// fields, total pieces, received amount, sales-return amount and GST, and any commission
        /// already recorded in AC transactions. It returns null, not an empty list, when anything
        /// throws, so callers must test for null.
        /// </summary>
        public List<Invoice> Read_PendinCommBill_Agency_Solmefen(string Id, long EditId, string strId, long SalesAccId)
        {
            try
            {
                string strSql = "";
                // A new list is created on each call, so unlike the payment reader the results
                // never merge with earlier ones.
                List<Invoice> LstInvoice = new List<Invoice>();


                 // The whole query selects from derived table D, which is one row per invoice. The
                 // later joins M, B and SR each add at most one aggregated row per invoice.
                 strSql = " select *  from  " + Environment.NewLine;
                // IM.* brings every invoice_master column that the loop maps. TotalQty sums IT_Pcs
                // across the invoice's transaction lines, and AM1 is the party account found
                // through the customer's AD_partyID.
                strSql += "( select  IM.*,sum(IT_Pcs) TotalQty,R.R_Clear, AM.AM_AccName CustName,AM1.AM_AccName CustMain,AD.AD_partyID,  AD.AD_City City " + Environment.NewLine;
                strSql += " from invoice_master IM ,account_master AM ,account_detail AD ,account_master AM1,reference R,  invoice_transaction IT " + Environment.NewLine;
                // R must share the invoice id, and with R.R_Type = 'IC' below, only invoices
                // having an IC reference row are read.
                strSql += " where  IM.IM_Id = R.R_Id  AND IM.IM_Id = IT.IT_Id and " +
                " AM.AM_AccId =  IM.IM_CustId and AD.AD_AccID =  IM.IM_CustId and AD.AD_partyID =  AM1.AM_Accid" + Environment.NewLine;
                // The test is Length > 1, so a strId of a single character adds no id filter, just
                // like an empty one.
                if (strId.Length > 1)
                 {
                     strSql += " and  IM.IM_Id in (" + ToIdList(strId) + ") " + Environment.NewLine;

                 }
                    // Invoices with prefix AC are excluded. Grouping by IT.IT_Id collapses the
                    // invoice's transaction lines into one row for TotalQty.
                    strSql += "  and  IM.IM_SuppId in( " + ToIdList(Id) + " ) and IM.IM_Prefix != 'AC'and R.R_Type = 'IC'  group by IT.IT_Id ) " + Environment.NewLine;
                    strSql += "  D  ";
                // A new entry uses a left join, so invoices without commission transactions still
                // appear with empty M columns.
                if (EditId <= 0) 
                {
                    strSql += " left join "; 
                }
                else if (INIFILE.INIRead(oGlobal.CompanyIni, "Common", "ShowAllRecordINCommBill", "F") == "T")
                {
                    strSql += " left join ";
                }
                else
                {
                    strSql += " join ";
                }
                // M totals the AC commission transactions per invoice: IT_Pts as InvGST, IT_Ptr as
                // SrGST and IT_Rate as PaidComm. IT_Id identifies the entry they belong to.
                strSql += "(select IT_Id,IT_RefId,sum(IT_Pts) InvGST,sum(IT_Ptr) SrGST,sum(IT_Rate) PaidComm from invoice_transaction  where  IT_RefType = 'AC'  ";
                // In edit mode M only counts the edited entry's transactions. Without EditId it
                // spans all AC entries for the invoice.
                if (EditId > 0)
                {
                    strSql += " and IT_Id = " + EditId;
                }
                strSql += "  group by IT_RefId ) M on  M.IT_RefId = D.IM_Id " + Environment.NewLine;

                // B totals IC receipts per invoice, leaving out rows flagged SR. Because it is a
                // left join, an invoice with no receipts gets an empty RcvdAMt, which the loop
                // turns into 0.
                strSql += " left join (select sum(R_Amt) RcvdAMt,R_RefId from reference_transaction where R_RefType in ('IC')  and R_Flag != 'SR' " + Environment.NewLine;
                // Only receipts posted to accounts in the bank or cash groups count as received.
                strSql += " and ( R_AccId in (select AM_AccId from account_master where AM_GrpNo in (" + oGlobal.GrpBank + "," + oGlobal.GrpCash + ")) " + Environment.NewLine;
                // When CommOnInterest is "T", receipts posted to account oGlobal.chrg7 are also
                // counted in RcvdAMt.
                if (ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "Common", "CommOnInterest", "F") == "T")
                {
                   strSql += " or R_AccId in (" + oGlobal.chrg7 + ")" + Environment.NewLine;
                }
                strSql += "  ) group by R_RefId)  B on D.IM_Id = B.R_RefId " + Environment.NewLine;
                
                
                strSql += "  left join (   select * from ( ";
                // SR totals the amounts posted to account oGlobal.chrg2 per invoice.
                // IF(IT_GSTPer,0,5) is 0 when IT_GSTPer is nonzero and 5 when it is zero or null.
                // For example, 1050 with a zero IT_GSTPer gives TaxableSR 1050/1.05 = 1000 and
                // SrGST1 50, while a nonzero IT_GSTPer gives divisor 1 and SrGST1 0.
                strSql += "  select  R.R_Id,sum(R.R_Amt) SRAmt,R_RefId  SrRefId,(Sum(R_Amt) / (1+(if(IT_GSTPer,0,5)*0.01)))   TaxableSR ,(sum(R_Amt)-(Sum(R_Amt) / (1+(if(IT_GSTPer,0,5)*0.01)))) SrGST1   " + Environment.NewLine;
                strSql += " from reference_transaction R ,invoice_transaction IT where  IT.IT_Id = R.R_RefId and  R_RefType in ('IC')  and R_Flag != 'SR' " + Environment.NewLine;
                strSql += " and R_AccId in (" + oGlobal.chrg2 + ") " + Environment.NewLine;
                // The GR reference_details row with the same id as the sales-return reference
                // supplies stored taxable and GST amounts. The loop prefers these over the
                // computed ones.
                strSql += "   group by R_RefId  ) A1 left join ";
                strSql += " (   select RD_Id,RD_Amt1 TaxableSRRef,RD_Amt2 SRGSTRef from reference_details where RD_Type = 'GR' Group by RD_Id) ";
                strSql += " A2 on A1.R_Id = A2.RD_Id ";                            
                strSql += " ) SR on D.IM_Id = SR.SrRefId " + Environment.NewLine;
           
                 // Rows come back by invoice date, then customer reference number, then received
                 // date.
                 strSql += "   order by IM_Date,IM_CustRefNo,IM_RcvdDate " + Environment.NewLine;
             
                 
                DataTable oDataTable = new DataTable();
                // The same shared cn field is reused, set here from objCmp.ConnectForReader(0).
                cn = objCmp.ConnectForReader(0);
                MySqlDataAdapter da = new MySqlDataAdapter(strSql, cn);
                da.Fill(oDataTable);

                for (int i = 0; i < oDataTable.Rows.Count; i++)
                {
                    Invoice oInvoice = new Invoice();


                    // The invoice-master columns below are converted without null checks. An empty
                    // value in any of them throws and ends the whole read with a null result.
                    oInvoice.Id__IM_Id = Convert.ToInt64(oDataTable.Rows[i]["IM_Id"].ToString());
                    oInvoice.MacId__IM_MacId = Convert.ToInt32(oDataTable.Rows[i]["IM_MacId"].ToString());
                    oInvoice.RecordId__IM_RecId = Convert.ToInt32(oDataTable.Rows[i]["IM_RecId"].ToString());
                    oInvoice.UserId__IM_UserId = Convert.ToInt32(oDataTable.Rows[i]["IM_UserId"].ToString());
                    oInvoice.Type__IM_Type = oDataTable.Rows[i]["IM_Type"].ToString();
                    oInvoice.Prefix__IM_Prefix = oDataTable.Rows[i]["IM_Prefix"].ToString();
                    oInvoice.Suffix__IM_Suffix = oDataTable.Rows[i]["IM_Suffix"].ToString();
                    oInvoice.InvNo__IM_InvNo = Convert.ToInt32(oDataTable.Rows[i]["IM_InvNo"].ToString());
                    if (oDataTable.Rows[i]["IM_Date"] != null && oDataTable.Rows[i]["IM_Date"].ToString() != "")
                    {
                        oInvoice.Date__IM_Date = Convert.ToDateTime(oDataTable.Rows[i]["IM_Date"].ToString());


                    }

                    oInvoice.InvoiceNumber__IM_InvoiceNo = oDataTable.Rows[i]["IM_InvoiceNo"].ToString();
                    if (oDataTable.Rows[i]["IM_EntryDate"] != null && oDataTable.Rows[i]["IM_EntryDate"].ToString() != "")
                    { oInvoice.EntryDate__IM_EntryDate = Convert.ToDateTime(oDataTable.Rows[i]["IM_EntryDate"].ToString()); }
                    oInvoice.OrderNo__IM_OrderNo = oDataTable.Rows[i]["IM_OrderNo"].ToString();
                    if (oDataTable.Rows[i]["IM_OrderDate"] != null && oDataTable.Rows[i]["IM_OrderDate"].ToString() != "")
                    {
                        oInvoice.OrderDate__IM_OrderDate = Convert.ToDateTime(oDataTable.Rows[i]["IM_OrderDate"].ToString());
                    }
                    oInvoice.ChallanNo__IM_ChallanNo = oDataTable.Rows[i]["IM_ChallanNo"].ToString();
                    if (oDataTable.Rows[i]["IM_ChallanDate"] != null && oDataTable.Rows[i]["IM_ChallanDate"].ToString() != "")
                    {
                        oInvoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(oDataTable.Rows[i]["IM_ChallanDate"].ToString());
                    }
                    oInvoice.LRNo__IM_LRNo = oDataTable.Rows[i]["IM_LRNo"].ToString();
                    if (oDataTable.Rows[i]["IM_LRDate"] != null && oDataTable.Rows[i]["IM_LRDate"].ToString() != "")
                    {
                        oInvoice.LRDate__IM_LRDate = Convert.ToDateTime(oDataTable.Rows[i]["IM_LRDate"].ToString());
                    }
                    oInvoice.CustRefNo__IM_CustRefNo = oDataTable.Rows[i]["IM_CustRefNo"].ToString();
                    oInvoice.OtherRef__IM_OtherRef = oDataTable.Rows[i]["IM_OtherRef"].ToString();
                    oInvoice.BaleNo__IM_BaleNo = oDataTable.Rows[i]["IM_BaleNo"].ToString();
                    oInvoice.NoOFBale__IM_NoOfBale = Convert.ToInt32(oDataTable.Rows[i]["IM_NoOfBale"].ToString());
                    oInvoice.CashCredit__IM_CashCredit = oDataTable.Rows[i]["IM_CashCredit"].ToString();


                    // IM_CPartyId is read here but replaced two lines down by the customer's
                    // AD_PartyId. AD_PartyId is the value the list carries.
                    oInvoice.PartyId__IM_CPartyId = Convert.ToInt32(oDataTable.Rows[i]["IM_CPartyId"].ToString());


                    oInvoice.CustomerId__IM_CustId = Convert.ToInt32(oDataTable.Rows[i]["IM_CustId"].ToString());
                    oInvoice.PartyId__IM_CPartyId = Convert.ToInt32(oDataTable.Rows[i]["AD_PartyId"].ToString());
                    
                    oInvoice.CustName = oDataTable.Rows[i]["CustName"].ToString();
                    oInvoice.PartyNameCustomer = oDataTable.Rows[i]["CustMain"].ToString();
                    oInvoice.City = oDataTable.Rows[i]["City"].ToString();

                    oInvoice.CustomerAdd__IM_CustAdd = oDataTable.Rows[i]["IM_CustAdd"].ToString();
                    oInvoice.SuppId__IM_SuppId = Convert.ToInt32(oDataTable.Rows[i]["IM_SuppId"].ToString());
                    oInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(oDataTable.Rows[i]["IM_SalesAccId"].ToString());
                    if (oDataTable.Rows[i]["IM_Tax1AccId"] != null && oDataTable.Rows[i]["IM_Tax1AccId"].ToString() != "")
                        oInvoice.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(oDataTable.Rows[i]["IM_Tax1AccId"].ToString());
                    if (oDataTable.Rows[i]["IM_Tax2AccId"] != null && oDataTable.Rows[i]["IM_Tax2AccId"].ToString() != "")
                        oInvoice.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(oDataTable.Rows[i]["IM_Tax2AccId"].ToString());
                    oInvoice.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(oDataTable.Rows[i]["IM_SalesDrAccId"].ToString());
                    oInvoice.AgentId__IM_AgentId = Convert.ToInt32(oDataTable.Rows[i]["IM_AgentId"].ToString());
                    oInvoice.SubAgentId__IM_SubAgentId = Convert.ToInt32(oDataTable.Rows[i]["IM_SubAgentId"].ToString());
                    oInvoice.HasteId__IM_HasteId = Convert.ToInt32(oDataTable.Rows[i]["IM_HasteId"].ToString());
                    oInvoice.TransportName__IM_Transport = oDataTable.Rows[i]["IM_Transport"].ToString();
                    oInvoice.From__IM_From = oDataTable.Rows[i]["IM_From"].ToString();
                    oInvoice.To__IM_To = oDataTable.Rows[i]["IM_To"].ToString();
                    oInvoice.DeliveryAt__IM_DeliveryAt = oDataTable.Rows[i]["IM_DeliveryAt"].ToString();
                    oInvoice.Freight__IM_Freight = oDataTable.Rows[i]["IM_Freight"].ToString();
                    oInvoice.Weight__IM_Weight = oDataTable.Rows[i]["IM_Weight"].ToString();
                    oInvoice.Courier__IM_Courier = oDataTable.Rows[i]["IM_Courier"].ToString();
                    oInvoice.Insurance__IM_Insurance = oDataTable.Rows[i]["IM_Insurance"].ToString();
                    oInvoice.Rno__IM_RNo = oDataTable.Rows[i]["IM_Rno"].ToString();
                    oInvoice.Remarks1__IM_Remarks1 = oDataTable.Rows[i]["IM_Remarks1"].ToString();
                    oInvoice.Remarks2__IM_Remarks2 = oDataTable.Rows[i]["IM_Remarks2"].ToString();
                    oInvoice.Remarks3__IM_Remarks3 = oDataTable.Rows[i]["IM_Remarks3"].ToString();
                    oInvoice.Note1__IM_Note1 = oDataTable.Rows[i]["IM_Note1"].ToString();
                    oInvoice.Note2__IM_Note2 = oDataTable.Rows[i]["IM_Note2"].ToString();
                    oInvoice.Note3__IM_Note3 = oDataTable.Rows[i]["IM_Note3"].ToString();
                    oInvoice.RoundOff__IM_RndOff = Convert.ToDouble(oDataTable.Rows[i]["IM_RndOff"].ToString());
                    oInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(oDataTable.Rows[i]["IM_BillAmt"].ToString());
                    oInvoice.GST__IM_GST = Convert.ToDouble(oDataTable.Rows[i]["IM_GST"].ToString());
                    oInvoice.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(oDataTable.Rows[i]["IM_Chrg1Amt"].ToString());
                    oInvoice.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(oDataTable.Rows[i]["IM_Chrg2Amt"].ToString());
                    oInvoice.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(oDataTable.Rows[i]["IM_Chrg3Amt"].ToString());
                    oInvoice.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(oDataTable.Rows[i]["IM_Chrg4Amt"].ToString());
                    oInvoice.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(oDataTable.Rows[i]["IM_Chrg5Amt"].ToString());
                    oInvoice.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(oDataTable.Rows[i]["IM_Chrg6Amt"].ToString());
                    oInvoice.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(oDataTable.Rows[i]["IM_Chrg7Amt"].ToString());
                    oInvoice.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(oDataTable.Rows[i]["IM_Chrg8Amt"].ToString());
                    oInvoice.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(oDataTable.Rows[i]["IM_Chrg9Amt"].ToString());
                    oInvoice.NetAmt__IM_NetAmt = Convert.ToDouble(oDataTable.Rows[i]["IM_NetAmt"].ToString());

                    // PendingAmount is set only for a nonzero NetAmt. For example, BillAmt 1200
                    // and NetAmt 1000 give 200, while a NetAmt of 0 leaves PendingAmount at its
                    // default.
                    if (oInvoice.NetAmt__IM_NetAmt != 0)
                    {
                        oInvoice.PendingAmount = oInvoice.BillAmt__IM_BillAmt - oInvoice.NetAmt__IM_NetAmt;
                    }

                    // Every row that is added gets ReceivedClear set again to "T" or "F" at the
                    // end of the loop, replacing the R_Clear value read here.
                    if (oDataTable.Rows[i]["R_Clear"] != null && oDataTable.Rows[i]["R_Clear"].ToString() != "")
                    {
                        oInvoice.ReceivedClear = oDataTable.Rows[i]["R_Clear"].ToString();
                    }
                    // An empty RcvdAMt means the left-joined receipts table B had no row for this
                    // invoice, so the received amount is 0.
                    if (oDataTable.Rows[i]["RcvdAMt"] != null && oDataTable.Rows[i]["RcvdAMt"].ToString() != "")
                    {
                        oInvoice.ReceivedAmount = Convert.ToDouble(oDataTable.Rows[i]["RcvdAMt"].ToString());
                    }
                    else
                    {
                        oInvoice.ReceivedAmount = 0;
                    }

                    if (oDataTable.Rows[i]["IM_RcvdDate"] != null && oDataTable.Rows[i]["IM_RcvdDate"].ToString() != "")
                    {

                        oInvoice.RcvdDate__IM_RcvdDate = Convert.ToDateTime(oDataTable.Rows[i]["IM_RcvdDate"].ToString());
                    }
                    oInvoice.AddInStock__IM_AddInStock = oDataTable.Rows[i]["IM_AddInStock"].ToString();
                    oInvoice.VoucherId__IM_VoucherId = Convert.ToInt64(oDataTable.Rows[i]["IM_VoucherId"].ToString());
                    oInvoice.PymtDays__IM_PymtDays = Convert.ToInt32(oDataTable.Rows[i]["IM_PymtDays"].ToString());
                    oInvoice.PaymentRemarks__IM_PaymentRemarks = oDataTable.Rows[i]["IM_PaymentRemarks"].ToString();
                    if (oDataTable.Rows[i]["IM_ChallanIds"] != null && oDataTable.Rows[i]["IM_ChallanIds"].ToString() != "")
                    {
                        oInvoice.ChallanId__IM_ChallanIds = oDataTable.Rows[i]["IM_ChallanIds"].ToString();
                    }
                    oInvoice.Paid__IM_Paid = oDataTable.Rows[i]["IM_Paid"].ToString();
                    oInvoice.Cleared__IM_Cleared = oDataTable.Rows[i]["IM_Cleared"].ToString();
                    oInvoice.RcvdChallan__IM_RcvdChallan = oDataTable.Rows[i]["IM_RcvdChallan"].ToString();
                    // The commission percent is only set when present, so a null IM_CommPer keeps
                    // the Invoice default.
                    if (oDataTable.Rows[i]["IM_CommPer"] != null && oDataTable.Rows[i]["IM_CommPer"].ToString() != "")
                    {
                        oInvoice.CommPer__IM_CommPer = Convert.ToDouble(oDataTable.Rows[i]["IM_CommPer"].ToString());
                    }
                    // id receives M.IT_Id below. It stays 0 when the invoice has no matching AC
                    // transaction.
                    Int64 id = 0;
                    if (oDataTable.Rows[i]["IM_CommFlag"] != null && oDataTable.Rows[i]["IM_CommFlag"].ToString() != "")
                    {
                        oInvoice.CommFlag__IM_CommFlag = char.Parse(oDataTable.Rows[i]["IM_CommFlag"].ToString());
                    }
                    // TotalQty is converted unguarded. The inner join with invoice_transaction in
                    // D gives each invoice at least one line to sum.
                    oInvoice.TotalQty = Convert.ToDouble(oDataTable.Rows[i]["TotalQty"].ToString());
                    if (oDataTable.Rows[i]["SRAmt"] != null && oDataTable.Rows[i]["SRAmt"].ToString() != "")
                    {
                        oInvoice.SRAmt = Convert.ToDouble(oDataTable.Rows[i]["SRAmt"].ToString());
                    }

                    // The sales-return GST comes from the stored GR detail (SRGSTRef) when it is
                    // nonzero. Otherwise it falls back to SrGST1, computed in the query, and stays
                    // 0 if both are missing.
                    double SRTax=0; 
                    if (oDataTable.Rows[i]["SRGSTRef"] != null && oDataTable.Rows[i]["SRGSTRef"].ToString() != "")
                    {
                        SRTax = Convert.ToDouble(oDataTable.Rows[i]["SRGSTRef"].ToString());
                    }
                    if (SRTax == 0)
                    {
                        if (oDataTable.Rows[i]["SrGST1"] != null && oDataTable.Rows[i]["SrGST1"].ToString() != "")
                        {
                            SRTax = Convert.ToDouble(oDataTable.Rows[i]["SrGST1"].ToString());
                        }
                    }

                    oInvoice.SortedQty = SRTax;

                    // The GST is stored in SortedQty and rounded to two decimals with halves going
                    // away from zero. For example, 47.625 becomes 47.63.
                    oInvoice.SortedQty = Math.Round(oInvoice.SortedQty, 2, MidpointRounding.AwayFromZero);
                    if (oDataTable.Rows[i]["PaidComm"] != null && oDataTable.Rows[i]["PaidComm"].ToString() != "")
                    {
                        oInvoice.RcvdCommAmount = Convert.ToDouble(oDataTable.Rows[i]["PaidComm"].ToString());
                    }
                    // In edit mode M holds only the edited entry's own AC amounts. Zeroing
                    // RcvdCommAmount keeps those amounts from showing as commission already paid
                    // on this invoice.
                    if (EditId > 0)
                    {
                        oInvoice.RcvdCommAmount = 0;
                    }

                    if (oDataTable.Rows[i]["IT_Id"] != null && oDataTable.Rows[i]["IT_Id"].ToString() != "")
                    {
                        id = Convert.ToInt64(oDataTable.Rows[i]["IT_Id"].ToString());
                    }

                    // SrGST and InvGST are the edited or earlier entries' stored GST totals from
                    // M. They stay unset when the invoice has no AC transaction.
                    if (oDataTable.Rows[i]["SrGST"] != null && oDataTable.Rows[i]["SrGST"].ToString() != "")
                    {
                        oInvoice.SRGST = Convert.ToDouble(oDataTable.Rows[i]["SrGST"].ToString());
                    }

                    if (oDataTable.Rows[i]["InvGST"] != null && oDataTable.Rows[i]["InvGST"].ToString() != "")
                    {
                        oInvoice.InvGST = Convert.ToDouble(oDataTable.Rows[i]["InvGST"].ToString());
                    }
                    // In edit mode, invoices whose AC transaction belongs to EditId are marked "T"
                    // and invoices without one are marked "F". Invoices whose M row has some other
                    // nonzero IT_Id are skipped. Without an edit, every invoice is added as "F".
                    if (EditId > 0)
                        {

                            if (id == EditId) //clear
                            {
                                oInvoice.ReceivedClear = "T";
                                LstInvoice.Add(oInvoice);
                            }
                            else if (id == 0)
                            {
                                oInvoice.ReceivedClear = "F";
                                LstInvoice.Add(oInvoice);
                            }
                        }
                        else
                        {
                            oInvoice.ReceivedClear = "F";
                            LstInvoice.Add(oInvoice);

                        }

                }
                return LstInvoice;
            }
            catch (Exception er)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning null tells the caller that the read failed after the error was shown
                // and logged. An empty list means the query ran and found no rows.
                return null;


            }
        }
        #endregion
    }
}
