/*
 * Runs MySQL queries for invoice reports and lookups, each built as a SQL string with some values
 * bound as parameters and read into DataTables through MySqlDataAdapter over the shared cn field
 * opened by objCmp. The supplier-reference method reads uncleared 'PO' reference entries with
 * their received totals and saves each one as a Rpt_InvoiceCMP row through ObjAmiDL. The
 * commission reader loads invoices with account names and merges receipt totals from a second
 * connection in memory. The VNT list turns the InvoiceFilter into WHERE clauses and adds received,
 * sales-return and pending amounts per invoice, while the two bale readers return the rolls that
 * still have pending quantity.
 */
using System;
using System.Linq;
using System.Data;
using Weldano;
using ABM6_Item.Defination;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Invoice.Defination;
using ABM6_Account.Defination;
using ABM6_Challan.Defination;
using System.Reflection;


namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {

        /// <summary>
        /// Reads pending 'PO' references for the filter and saves one report row per result through
        /// ObjAmiDL. An empty DBName uses the default reader connection and the global company
        /// name; any other value opens that database and stamps rows with CmpName instead.
        /// </summary>
        public void InsertData_FromSupplierReferenceBill_ToRptInvoice(InvoiceFilter ObjInvoiceFilter, string DBName, string CmpName)
        {
            try
            {
                DataTable dt = new DataTable();
                if (DBName == "")
                {
                    cn = objCmp.ConnectForReader(0);
                }
                else
                {
                    cn = objCmp.ConnectForNewConnection(DBName);
                }
                

                string str="";
                int j = 0;
                j = str.Length; j--;
                string FromPerDay = ObjInvoiceFilter.FromDate.Day.ToString();
                String FromPerMonth = ObjInvoiceFilter.FromDate.Month.ToString();
                String FromPerYear = ObjInvoiceFilter.FromDate.Year.ToString();
                String ToPerDay = ObjInvoiceFilter.ToDate.Day.ToString();
                String ToPerMonth = ObjInvoiceFilter.ToDate.Month.ToString();
                String ToPerYear = ObjInvoiceFilter.ToDate.Year.ToString();
                String FromPerDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                String ToPerDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // PendAmt is R_Amt less the summed receipts, and RcvdClear falls back to 'F' when
                // no receipt group joins; for example R_Amt 1000 with receipts of 400 gives
                // PendAmt 600, and with no receipts RcvdAmt 0 and PendAmt 1000.
                str = " SELECT *,IFNULL(RcvdAmount,0) RcvdAmt,(A.R_Amt - IFNULL(RcvdAmount,0)) PendAmt,IFNULL(b.R_Clear,'F') RcvdClear from ";
                // account_master is joined twice, once for the customer and once for the agent,
                // and account_detail supplies the city, so a reference missing any of these rows
                // drops out.
                str += " (select R.*,C.AM_AccName CustName,A.AM_AccName AgentName ,AD.AD_City City from reference R, account_master C,account_master A,account_detail AD  ";
                str += " where ";
                str += " R.R_AccId = AD.AD_AccId and R.R_AccId = C.AM_AccId and R.R_AgentId = A.AM_AccId  ";
                // A zero AmiMonthId accepts any month; otherwise only the month numbers of
                // FromDate and ToDate bound the range, with the year ignored, and a range that
                // wraps past December, such as 11 to 2, matches no month.
                if (ObjInvoiceFilter.AmiMonthId == 0)
                {
                    str += "  and month(R.R_Date)  between ('1') and ('12')   ";
                }
                else
                {
                    str += "  and month(R.R_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')   ";
                }
                // Only positive ids filter, so zero means every customer; the agent check below
                // uses the same rule.
                if (ObjInvoiceFilter.CustId > 0)
                {
                    str += " and R.R_AccId=" + ObjInvoiceFilter.CustId;
                }
                if (ObjInvoiceFilter.AgentId > 0)
                {
                    str += " and R.R_AgentId=" + ObjInvoiceFilter.AgentId;
                }
                // City must not be null, since a null would throw here and end in the catch block;
                // an empty string skips the filter.
                if (ObjInvoiceFilter.City.Length > 0)
                {
                    str += " and AD.AD_City = @City";
                }
                // Only purchase-order references that are not yet cleared are reported.
                str += " and R.R_Type = 'PO'  AND R.R_Clear != 'T')A ";
                // Receipts against each 'PO' reference are summed per R_RefId; R_Clear and the
                // received date come from one row of each group rather than from an aggregate.
                str += "   left join (Select sum(R_Amt) RcvdAmount,R_Clear ,R_Date RcvdDate,R_REfId  ";
                str += "   from reference where  R_RefType = 'PO'  ";
                str += "   Group by R_RefId) b on A.R_Id = b.R_REfId ";
                
                MySqlDataAdapter da = new MySqlDataAdapter(str, cn);
                // The city parameter is bound on every call; when the clause above was not
                // appended the query does not reference it.
                da.SelectCommand.Parameters.AddWithValue("@City", ObjInvoiceFilter.City);
                da.Fill(dt);
                // The connection is closed before the loop, since each row is saved through
                // ObjAmiDL rather than over cn.
                cn.Close();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    Rpt_InvoiceCMP oRptInv = new Rpt_InvoiceCMP();
                    // The reference id becomes the report row id, and the machine id tags the row
                    // with the workstation that built it.
                    oRptInv.Id__IM_Id = Convert.ToInt64(dt.Rows[i]["R_Id"].ToString());
                    oRptInv.MacId__IM_MacId = oGlobal.MacId;
                    oRptInv.InvNo__IM_InvNo = Convert.ToInt32(dt.Rows[i]["R_No"].ToString());
                    if (dt.Rows[i]["R_Date"] != null && dt.Rows[i]["R_Date"].ToString() != "")
                    {
                        oRptInv.Date__IM_Date = Convert.ToDateTime(dt.Rows[i]["R_Date"].ToString());
                    }
                    // The displayed number joins type and number, for example type PO and number
                    // 15 give "PO-15".
                    oRptInv.InvoiceNumber__IM_InvoiceNo = dt.Rows[i]["R_Type"].ToString() + "-" + dt.Rows[i]["R_No"].ToString();
                    oRptInv.CustomerId__IM_CustId = int.Parse(dt.Rows[i]["R_AccId"].ToString());
                    oRptInv.AgentId__IM_AgentId = int.Parse(dt.Rows[i]["R_AgentId"].ToString());
                    oRptInv.CustomerName__IM_CustName = dt.Rows[i]["CustName"].ToString();
                    oRptInv.AgentName__IM_AgentName = dt.Rows[i]["Agentname"].ToString();
                    oRptInv.CustCity__IM_CustCity = dt.Rows[i]["City"].ToString();
                    oRptInv.BillAmt__IM_BillAmt = double.Parse(dt.Rows[i]["R_Amt"].ToString());
                    // RcvdAmt comes from IFNULL, so it is 0 rather than empty when no receipts
                    // joined, and NetAmt here holds the received total.
                    if (dt.Rows[i]["RcvdAmt"] != null && dt.Rows[i]["RcvdAmt"].ToString() != "")
                    {
                        oRptInv.NetAmt__IM_NetAmt = double.Parse(dt.Rows[i]["RcvdAmt"].ToString());
                    }
                    // RcvdDate is NULL when no receipt group joined, and the field is then left
                    // unset.
                    if (dt.Rows[i]["RcvdDate"] != null && dt.Rows[i]["RcvdDate"].ToString() != "")
                    {
                        oRptInv.RcvdDate__IM_RcvdDate = Convert.ToDateTime(dt.Rows[i]["RcvdDate"].ToString());
                    }
                    if (DBName == "")
                    {
                        oRptInv.CmpName__IM_CmpName = oGlobal.CmpName;
                    }
                    else
                    {
                        oRptInv.CmpName__IM_CmpName = CmpName;
                    }
                    oRptInv.SaveFlag = "New";
                    // Rpt_InvoiceCMP converts to AmiData, so Save receives the report row itself
                    // with its "New" flag.
                    AmiData oAmi = new AmiData();
                    oAmi = oRptInv;
                    // Rows are saved one at a time, so a failure part way leaves the earlier rows
                    // saved while the catch only reports the error.
                    ObjAmiDL.Save(oAmi);
                }
            }
            catch (Exception ex)
            {
                // Errors are shown in a message box and written to the exception log, and the
                // caller receives no exception.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Replaces dt with every invoice joined to its customer, customer main, supplier and
        /// supplier main names, then fills RcvdAmt from summed 'IS' receipts. No exception is
        /// caught here, so failures reach the caller.
        /// </summary>
        public void ReadAll_CommissionWelnefen(ref DataTable dt)
        {
              cn = objCmp.ConnectForReader(0);
               DataTable ddt = new DataTable();
               string Id = "";
               string strSQL = "select IM_Id from invoice_master  ";
               MySqlDataAdapter da = new MySqlDataAdapter(strSQL, cn);
            da.Fill(ddt);
            for (int i = 0; i < ddt.Rows.Count; i++)
            {
                // Ids are gathered as a comma list for the IN clauses below, for example ids 5 and
                // 9 give "5,9," and the trailing comma is then cut to "5,9".
                Id = Id  +ddt.Rows[i]["IM_Id"].ToString()+ ",";
            }
            if (Id.Length > 0)
            {
                Id = Id.Substring(0, Id.Length - 1);
            }
            else
            {
                // With no invoices the list is NULL, which matches no row.
                Id = "NULL";
            }
            
            dt = new DataTable();
            String strSql = "select   ";
            strSql += " IM_ID,IM_INVOICENO,IM_Date,IM_LRNO,IM_LrDate, ";
            strSql += " IM_CustId,IM_SuppId,IM_SPartyId,IM_CPartyId, ";
            strSql += " IM_AgentId,IM_Transport,IM_CommPer,IM_AgentCommPer,C.AM_ACCName CustName,CM.AM_ACCName CustMain, ";
            // RcvdAmt starts as an empty string column so it can be filled from the receipt query
            // afterwards.
            strSql += " S.AM_ACCName SuppName,SM.AM_ACCName SuppMain,IM_BillAmt,'' RcvdAmt ";

            strSql += " FROM invoice_master  IM ";
            // All four account joins are inner joins, so an invoice missing any of those accounts
            // is left out.
            strSql += " INNER JOIN account_master C ON IM.IM_CustId= C.AM_ACCId ";
            strSql += " INNER JOIN account_master CM ON IM.IM_CPartyId= CM.AM_ACCId ";
            strSql += " INNER JOIN account_master SM ON IM.IM_SpartyId= SM.AM_ACCId ";
            strSql += " INNER JOIN account_master S ON IM.IM_SuppId= S.AM_ACCId";

            // This condition belongs to the last join's ON clause, which for an inner join filters
            // rows just as a WHERE would.
            strSql += " AND IM_ID IN (" + Id + ") ";

            da = new MySqlDataAdapter(strSql, cn);
            da.Fill(dt);
             // Receipts are read over connection 1 while invoices came over connection 0, and the
             // invoice ids are what link the two results.
             cn = objCmp.ConnectForReader(1);
            DataTable ddtReceipt = new DataTable();
            // Receipts are summed per referenced invoice, which yields at most one row per
            // R_RefId.
            strSql = "Select sum(R_Amt) RcvdAmount,R_Clear,R_Date,R_REfId,R_No  from reference where  R_RefType = 'IS' ";
            strSql += "    and (R_Flag not in ('SR') or R_Flag is null) AND R_RefId in ("+Id+") group by R_RefId";
            da = new MySqlDataAdapter(strSql, cn);
            da.Fill(ddtReceipt);
            cn.Close();

            // Each invoice is matched to its receipt row by comparing ids as text; a matched row
            // is removed and the inner loop stops, which is valid because grouping left one row
            // per invoice. Invoices without receipts keep the empty RcvdAmt.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                for (int j = 0; j < ddtReceipt.Rows.Count; j++)
                {
                    if (dt.Rows[i]["IM_ID"].ToString() == ddtReceipt.Rows[j]["R_RefId"].ToString())
                    {
                        dt.Rows[i]["RcvdAmt"] = ddtReceipt.Rows[j]["RcvdAmount"].ToString();
                        ddtReceipt.Rows.RemoveAt(j);
                        break ;
                    }
                }
            }

            
            
        }

        /// <summary>
        /// Builds the invoice list for the filter, joining customer, agent, city, sales and haste
        /// accounts, piece and metre totals, receipts, sales returns and commission per invoice.
        /// Errors are reported through the message box and log rather than thrown.
        /// </summary>
        public void ReadAll_InvoiceList_VNT(ref DataTable dt, InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                String newLine = System.Environment.NewLine ?? "";

                #region Stock Outward

                String dtFrom = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                String dtTo = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                #region StockOutward

                // PendAmt is bill amount less receipts less sales returns, for example a bill of
                // 10000 with 6000 received and 1000 returned leaves 3000; BankAmt adds charges 1
                // and 8.
                String strSql = " select A.*,IFNULL(B.RcvdAmount,0) RcvdAmount,ifnull(C.SRAmt,0) SRAmt,(A.IM_BillAmt- IFNULL(B.RcvdAmount,0) - ifnull(C.SRAmt,0)) PendAmt,IFNULL(B.R_Clear,'F')R_Clear ,B.VchNo   ,(IM_Chrg1Amt+IM_Chrg8Amt) BankAmt,B.R_Date  from " + System.Environment.NewLine;
                strSql += "(select * from  (select M.*,Tb.*, A.Am_AccName CustName ,B.AM_AccName AgentName, C.AD_City City,D.AM_AccName SalesAcc,E.AM_AccName HasteName  " + System.Environment.NewLine;
                strSql += "  from invoice_master M ,reference R, account_master A, account_master B,account_detail C,account_master D,account_master E, " + System.Environment.NewLine;
                // Tb sums pieces and metres per invoice from its transaction lines, so an invoice
                // with no lines is excluded by the join.
                strSql += " (select sum(IT_Pcs) Pcs ,sum(IT_Mtrs) Mtrs,It_Id from invoice_transaction group by IT_Id ) Tb " + System.Environment.NewLine;
                // Each invoice must have a reference row of type 'I' with the same id, and that
                // row's R_Clear drives the cleared filter below.
                strSql += " where  M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId  and M.IM_CustId = C.AD_AccId  and M.IM_SalesAccId = D.AM_AccID  and E.AM_AccId = M.IM_HasteId and Tb.IT_Id = M.IM_Id  and M.IM_Id =R.R_Id and R.R_Type = 'I'" + System.Environment.NewLine;
                // A non-zero EditId narrows the list to that single invoice, on top of the other
                // filters.
                if (ObjInvoiceFilter.EditId != 0)
                {
                    strSql += " and M.IM_Id = " + ObjInvoiceFilter.EditId + " " + System.Environment.NewLine;
                }
                if (ObjInvoiceFilter.LastYearFlag != null)
                {
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {
                        // With LastYearFlag "T" the date range and the month range are ORed inside
                        // one bracket, so an invoice in the month range of any year also matches;
                        // with AmiMonthId 0 the month test accepts every dated invoice.
                        strSql += " And (date(M.IM_Date) BETWEEN('" + dtFrom + "') and ('" + dtTo + "')" + System.Environment.NewLine;

                        if (ObjInvoiceFilter.AmiMonthId == 0)
                        {
                            strSql += "  or month(M.IM_Date)  between ('1') and ('12')  ) " + System.Environment.NewLine;
                        }
                        else
                        {
                            strSql += "  or month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')  ) " + System.Environment.NewLine;
                        }
                    }
                    else
                    {
                        // When the requested range lies inside the company's year bounds, the
                        // invoice must also carry the current year.
                        if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                        {
                            strSql += " And M.IM_Year = @CurrentYear ";
                        }
                        strSql += " and date(M.IM_Date) BETWEEN ('" + dtFrom + "') and ('" + dtTo + "')" + System.Environment.NewLine;
                    }
                }
                else
                {
                    // A null LastYearFlag follows the same rule as any flag other than "T".
                    if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                    {
                        strSql += " And M.IM_Year = @CurrentYear ";
                    }
                    strSql += " and date(M.IM_Date) BETWEEN ('" + dtFrom + "') and ('" + dtTo + "')" + System.Environment.NewLine;
                }

                // 'T' keeps cleared invoices, 'P' and 'M' keep uncleared ones, and 'M' also needs
                // a received amount above zero, which is added after the joins; any other value
                // applies no clearing filter.
                switch (ObjInvoiceFilter.Cleared)
                {
                    case 'T':
                        strSql += " and R.R_Clear  = 'T' " + System.Environment.NewLine;
                        break;
                    case 'P':
                        strSql += " and R.R_Clear  != 'T' " + System.Environment.NewLine;
                        break;
                    case 'M':
                        strSql += " and R.R_Clear  != 'T' " + System.Environment.NewLine;
                        break;
                    default: ;
                        break;
                }

                // FilterAccType decides which column CustId filters: customer, agent or haste; any
                // other type ignores CustId.
                if (ObjInvoiceFilter.FilterAccType.ToString() == "Customer")
                {
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        strSql += " and M.IM_CustId=" + ObjInvoiceFilter.CustId + "" + System.Environment.NewLine;
                    }
                }
                else if (ObjInvoiceFilter.FilterAccType.ToString() == "Agent")
                {
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        strSql += " and M.IM_AgentId=" + ObjInvoiceFilter.CustId + "" + System.Environment.NewLine;
                    }
                }
                else if (ObjInvoiceFilter.FilterAccType.ToString() == "Haste")
                {
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        strSql += " and M.IM_HasteId=" + ObjInvoiceFilter.CustId + "" + System.Environment.NewLine;
                    }
                }

                // AgentId is applied separately, so with the "Agent" type both agent conditions
                // must hold.
                if (ObjInvoiceFilter.AgentId > 0)
                {
                    strSql += " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId + "" + System.Environment.NewLine;
                }

                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType != "")
                {
                    strSql += " and M.IM_Prefix = @InvType" + System.Environment.NewLine;
                }

                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    // The range is bound from strStartNum and strEndNum, not from InvoiceNo
                    // itself.
                    strSql += " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)" + System.Environment.NewLine;
                }
                if (ObjInvoiceFilter.CustRefNo != "")
                {
                    // The literal text "null" selects invoices whose field is a single space, and
                    // the transport, delivery and city filters below use the same convention.
                    if (ObjInvoiceFilter.CustRefNo == "null")
                    {
                        strSql += " and M.IM_CustRefNo  = ' ' " + System.Environment.NewLine;
                    }
                    else
                    {
                        // CustRefNo is matched as a prefix because "%" is appended when the
                        // parameter is bound, so "AB" becomes "AB%".
                        strSql += " and M.IM_CustRefNo like @CustRefNo" + System.Environment.NewLine;
                    }
                }
                
                if (ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    if (ObjInvoiceFilter.TransportName == "null")
                    {
                        strSql += " and M.IM_Transport  = ' ' " + System.Environment.NewLine;
                    }
                    else
                    {
                        strSql += " and M.IM_Transport = @TransportName" + System.Environment.NewLine;
                    }
                }



                if (ObjInvoiceFilter.DeliveryAt != null)
                {
                    if (ObjInvoiceFilter.DeliveryAt.ToString() != "")
                    {
                        if (ObjInvoiceFilter.DeliveryAt == "null")
                        {
                            strSql += " and M.IM_DeliveryAt  = ' ' " + System.Environment.NewLine;
                        }
                        else
                        {
                            strSql += " and M.IM_DeliveryAt = @DeliveryAt" + System.Environment.NewLine;
                        }
                    }
                }
                // -1 marks an open bound, so either end of the amount range can be left unset.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    strSql += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + System.Environment.NewLine;
                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    strSql += " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + System.Environment.NewLine;
                }

                if (ObjInvoiceFilter.CashCredit != null && ObjInvoiceFilter.CashCredit != "")
                {
                    strSql += " and M.IM_CashCredit = @CashCredit" + System.Environment.NewLine;
                }

                if (ObjInvoiceFilter.City != "")
                {
                    if (ObjInvoiceFilter.City == "null")
                    {
                        strSql += " and C.AD_City  = ' ' " + System.Environment.NewLine;
                    }
                    else
                    {
                        strSql += " and C.AD_City = @City" + System.Environment.NewLine;
                    }
                }

                if (ObjInvoiceFilter.SalesId > 0)
                {
                    strSql += " and M.IM_SalesAccId = '" + ObjInvoiceFilter.SalesId + "'" + System.Environment.NewLine;
                }

                if (ObjInvoiceFilter.UserId > 0)
                {
                    strSql += " and M.IM_UserId = '" + ObjInvoiceFilter.UserId + "'" + System.Environment.NewLine;
                }
                
                if (ObjInvoiceFilter.ChallanRcvd != null && ObjInvoiceFilter.ChallanRcvd.ToString() != "")
                {
                    // "Y" keeps invoices with a received challan and any other non-empty value
                    // keeps the rest, though a NULL IM_RcvdChallan satisfies neither comparison.
                    if (ObjInvoiceFilter.ChallanRcvd == "Y")
                    {
                        strSql += " and M.IM_RcvdChallan = 'Y'" + System.Environment.NewLine;
                    }
                    else
                    {
                        strSql += " and M.IM_RcvdChallan != 'Y'" + System.Environment.NewLine;
                    }
                }

                if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType != "")
                {
                    if (ObjInvoiceFilter.BillType == "Due Bills")
                    {
                        // An invoice is due once its date plus IM_PymtDays is on or before
                        // DueDate, for example an invoice dated day 1 with 30 payment days is due
                        // on day 31.
                        strSql += " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "' " + System.Environment.NewLine;
                    }
                    else if (ObjInvoiceFilter.BillType == "ManualClear Bill")
                    {
                        // Manually cleared bills are picked by the IM_RMClear flag instead of by
                        // date.
                        strSql += " and M.IM_RMClear = 'T' " + System.Environment.NewLine;
                    }
                }
                
                // IT marks invoices referenced by an 'AC' transaction line; the left join keeps
                // the others with a NULL IT_RefId.
                strSql += "   ) IM   left join (select IT_RefId from invoice_transaction where IT_RefType = 'AC' group by IT_RefId) IT on  IM.IM_Id = IT.IT_RefId)A " + System.Environment.NewLine;
                // Receipts exclude sales returns, the same rule ReadAll_CommissionWelnefen uses.
                strSql += " left join (Select sum(R_Amt) RcvdAmount,R_Clear,R_Date,R_REfId,R_No VchNo,R_Year RYear from reference where  R_RefType = 'I'  " + System.Environment.NewLine;
                strSql += "  and (R_Flag not in ('SR') or R_Flag is null) group by R_RefId) b on A.IM_Id = b.R_REfId" + System.Environment.NewLine;
                // C totals the sales-return receipts per invoice, which are subtracted separately
                // in PendAmt.
                strSql += " left join (Select sum(R_Amt) SRAmt,R_RefId,R_Year SRYear from reference where  R_RefType = 'I' and R_Flag= 'SR' group by R_RefId) C on A.IM_Id = C.R_REfId" + System.Environment.NewLine;
                // D takes the receipt amount posted to the commission account CommAccId for each
                // invoice.
                strSql += " left join (select R_Amt CommAmt,R_RefId from reference_transaction where R_Type = 'RCPT' and R_RefType = 'I' and R_AccID = " + ObjInvoiceFilter.CommAccId + "";
                strSql += " group by R_RefId  ) D on A.IM_Id =D.R_RefId" + System.Environment.NewLine;


                if (ObjInvoiceFilter.Cleared == 'M')
                {
                    // This runs after the joins because RcvdAmount exists only in the joined
                    // receipt group.
                    strSql += "  where RcvdAmount > 0   " + System.Environment.NewLine;
                }
                strSql += "   Order by A.IM_date, A.IM_InvoiceNo  " + System.Environment.NewLine;

                #endregion

                #endregion

                MySqlDataAdapter da = new MySqlDataAdapter(strSql, cn);
                // Every parameter is bound each time, and the ones whose clause was not appended
                // are not referenced by the query.
                da.SelectCommand.Parameters.AddWithValue("@CurrentYear", objCmp.CurrentYear);
                da.SelectCommand.Parameters.AddWithValue("@InvType", ObjInvoiceFilter.InvType);
                da.SelectCommand.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum);
                da.SelectCommand.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum);
                da.SelectCommand.Parameters.AddWithValue("@CustRefNo", ObjInvoiceFilter.CustRefNo + "%");
                da.SelectCommand.Parameters.AddWithValue("@TransportName", ObjInvoiceFilter.TransportName);
                da.SelectCommand.Parameters.AddWithValue("@DeliveryAt", ObjInvoiceFilter.DeliveryAt);
                da.SelectCommand.Parameters.AddWithValue("@CashCredit", ObjInvoiceFilter.CashCredit);
                da.SelectCommand.Parameters.AddWithValue("@City", ObjInvoiceFilter.City);
                // dt is replaced only just before the fill, so an error while the query is built
                // leaves the caller's table as it was.
                dt = new DataTable();
                da.Fill(dt);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }


        /// <summary>
        /// Returns each roll of the item whose purchased quantity ('P') exceeds the quantity
        /// already issued ('I' or 'C'), with PendingQty as the difference. A positive GvId leaves
        /// that stock row out of the issued total, so its quantity counts as available again; for
        /// example purchases of 100 and issues of 60, 20 of them from GvId, give RcvdQty 40 and
        /// PendingQty 60.
        /// </summary>
        public void ReadALL_BaleNo(long ItemId, ref DataTable dt, long GvId)
        {
            cn = objCmp.ConnectForReader(0);
            String strSql = "SELECT * FROM(  SELECT A.S_RollNo,A.S_Rate,A.Qty,IFNULL(B.RcvdQty,0) RcvdQty,(A.Qty -IFNULL(B.RcvdQty,0) ) PendingQty  FROM  ";
            strSql += "  (select S_RollNo,S_ItemId,SUM(S_QTY) Qty,S_Rate from stock_master where S_VoucherType ='P' ";
            strSql += "  and S_ItemId = " + ItemId + " GROUP BY S_ItemId,S_RollNo) A LEFT JOIN ( ";
            strSql += "  select S_RollNo,S_ItemId,SUM(S_QTY) RcvdQty from stock_master where S_VoucherType IN('I','C') ";
            strSql += "  and S_ItemId = " + ItemId + "  ";
            if (GvId > 0)
            {
                strSql += "  and S_Id != " + GvId + "  ";
            }
            // Rolls are matched on both item and roll number, and fully issued rolls are dropped
            // by the final comparison.
            strSql += "  GROUP BY S_ItemId,S_RollNo )B ON A.S_ItemId = B.S_ItemId  AND A.S_RollNo = B.S_RollNo )C WHERE C.QTY > C.RcvdQty ";

            MySqlDataAdapter da = new MySqlDataAdapter(strSql, cn);
            dt = new DataTable();
            da.Fill(dt);
        }

        /// <summary>
        /// Returns each roll sold to the customer ('I') whose quantity exceeds what that customer
        /// has already returned ('SR'), with PendingQty as the returnable amount. A positive GvId
        /// leaves that return row out of the returned total, so its own quantity stays available;
        /// for example 50 sold and 10 returned gives PendingQty 40.
        /// </summary>
        public void ReadALLSR_BaleNo(long ItemId, long CustId, ref DataTable dt, long GvId)
        {
            cn = objCmp.ConnectForReader(0);
            String strSql = "SELECT * FROM ( ";
            strSql += "  SELECT A.S_RollNo,A.S_Rate,A.Qty,IFNULL(B.RcvdQty,0) RcvdQty,(A.Qty -IFNULL(B.RcvdQty,0) ) PendingQty  FROM  ";
            strSql += "  (select S_RollNo,S_ItemId,SUM(S_QTY) Qty,S_Rate from stock_master where S_VoucherType ='I' ";
            strSql += "  and S_ItemId = " + ItemId + " and S_AccId = " + CustId;
            strSql += " GROUP BY S_AccId,S_ItemId,S_RollNo) A LEFT JOIN ( ";
            strSql += "  select S_RollNo,S_ItemId,SUM(S_QTY) RcvdQty from stock_master where S_VoucherType IN('SR') ";
            strSql += "  and S_ItemId = " + ItemId + "  and S_AccId = " + CustId + " ";
            if (GvId > 0)
            {
                strSql += "  and S_Id != " + GvId + "  ";
            }
            strSql += "  GROUP BY S_ItemId,S_RollNo )B ";
            strSql += " ON A.S_ItemId = B.S_ItemId  AND A.S_RollNo = B.S_RollNo ";
            // Rolls already fully returned fail the final comparison and are left out.
            strSql += "  )C  WHERE C.QTY > C.RcvdQty ";

            MySqlDataAdapter da = new MySqlDataAdapter(strSql, cn);
            dt = new DataTable();
            da.Fill(dt);
        }
    }
}
