/*
 * Builds and runs MySQL statements over the invoice tables for the partial InvoiceDL class. The
 * listing method assembles one large filtered query, fills a DataTable and works out each
 * invoice's received, sales-return and pending amounts. The customer methods work on one invoice
 * id: the update method moves it from an old customer to a new one across invoice, stock,
 * reference and voucher rows and its linked SR invoices, and the validate method counts cleared
 * stock rows for the transactions linked to it. All three open the shared cn field through
 * objCmp.ConnectForReader. On any exception they fill LogMessage, show it in a message box and
 * write it to the exception log.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using LorraTor;
using Weldano;
using System.Reflection;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {




        /// <summary>
        /// Replaces dt with a new table holding one row per matching invoice. PendingAmt is the
        /// bill amount minus received minus sales-return amounts. Example: IM_BillAmt 1000,
        /// receipts 600, returns 100 gives PendingAmt 300. With no reference rows, both ifnull
        /// calls give 0, so PendingAmt is 1000. An error before the new table is created leaves dt
        /// as it was passed in.
        /// </summary>
        public void ReadAllInvoice_AgencyOrderList_DataTable(ref DataTable dt, InvoiceFilter ObjInvoiceFilter, string DateType, string RFlag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);                
                MySqlCommand oCmd = new MySqlCommand();
                string myDateFrom = "", myDateTo = "";
                // Both dates are formatted as yyyy-MM-dd because they are written as literals into
                // the BETWEEN comparisons further down.
                myDateFrom = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                myDateTo = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // The outer select wraps the filtered inner table A and left-joins receipt totals
                // B and return totals C. The left joins keep invoices that have no reference rows.
                string strSql = " select *,(A.IM_BillAmt -ifnull(B.Rcvd,0) - ifnull(C.SRAmt,0)) PendingAmt, ifnull(B.Rcvd,0) RcvdAmt, ifnull(C.SRAmt,0) SrAmt from " + Environment.NewLine;

                // account_master is joined six times under different aliases for the different
                // parties, and account_detail twice for the customer and supplier cities. These
                // are inner joins, so an invoice with no matching account or detail row is
                // dropped.
                strSql = strSql + "(select M.*, tb.*, A.Am_AccName CustMain, B.Am_AccName CustName ,C.Am_AccName SuppMain ,D.Am_AccName SuppName, E.Am_AccName AgentName, AD.AD_City  City ,F.AM_AccName Cust2Name,AD1.AD_City SuppCity " + Environment.NewLine;
                strSql = strSql + " from invoice_master M , account_master A, account_master B,  account_master C,account_master D,  account_detail AD,account_detail AD1 ,account_master E,account_master F," + Environment.NewLine;
                // tb totals invoice_transaction per IT_Id: it sums pieces, sums IT_Desc1 as Bales
                // and wraps the IT_Desc4 list in commas. The wrapping lets the bale filter match
                // whole entries. For values 12 and 15, BalseNo is ",12,15,", which matches
                // "%,12,%" but not "%,1,%".
                strSql = strSql + " (select T.IT_Id ItemId,sum(T.IT_PCs) TotalQty,sum(T.IT_Desc1) Bales,concat(',',group_concat(T.IT_Desc4),',') BalseNo  from invoice_transaction T group by T.IT_Id) tb " + Environment.NewLine;


                // When Cleared is not 'A', reference is added to the FROM list so its clear status
                // can be filtered. Its join conditions follow the main WHERE conditions.
                if (ObjInvoiceFilter.Cleared != 'A')
                { strSql += " ,reference R"; }

                strSql = strSql + " where  M.IM_Id=tb.ItemId and M.IM_CPartyId=A.AM_AccId and M.IM_CustId=B.AM_AccId  and M.IM_SPartyId=C.AM_AccId  and M.IM_SuppId=D.AM_AccId and M.IM_AgentId=E.AM_AccId  and  M.IM_Cust2Id=F.AM_AccId" + Environment.NewLine;
                strSql = strSql + "  and M.IM_CustId = AD.AD_AccId " + Environment.NewLine;
                strSql = strSql + "  and M.IM_SuppId = AD1.AD_AccId " + Environment.NewLine;
                
                if (ObjInvoiceFilter.Cleared != 'A')
                {
                    strSql = strSql + "  and R.R_Id = M.IM_Id " + Environment.NewLine;
                    // The explicit IS NULL test is needed because NOT IN returns no match for a
                    // NULL flag. Without it, references with no flag would be lost.
                    strSql += "  and R.R_Type = 'IS'  and (R.R_Flag not in ('SR') or R.R_Flag is null) ";
                
                }

                // A positive EditId selects that one invoice and skips every other filter,
                // including the date range and the year restriction.
                if (ObjInvoiceFilter.EditId > 0)
                {
                    strSql = strSql + "  and M.IM_Id=" + ObjInvoiceFilter.EditId + Environment.NewLine;
                }
                else
                {



                    if (ObjInvoiceFilter.Cleared != 'A')
                    {
                        strSql = strSql + " and R.R_Clear = @Cleared  ";
                        oCmd.Parameters.AddWithValue("@Cleared", ObjInvoiceFilter.Cleared.ToString());
                    }

                    if (ObjInvoiceFilter.BaleNoTran != null)
                    {
                        if (ObjInvoiceFilter.BaleNoTran.Length > 0)
                        {
                            strSql = strSql + "  and BalseNo like  concat('%,', @BaleNoTran, ',%')" + Environment.NewLine;
                            oCmd.Parameters.AddWithValue("@BaleNoTran", ObjInvoiceFilter.BaleNoTran);
                        }
                    }


                    // The year restriction applies only when the whole requested range lies inside
                    // the company's FromDate to ToDate period. A range reaching outside that
                    // period searches all years.
                    if ((Company.FromDate <= ObjInvoiceFilter.FromDate) && (ObjInvoiceFilter.ToDate <= Company.ToDate))
                    {
                        strSql = strSql + " And M.IM_Year = @CurrentYear ";
                        oCmd.Parameters.AddWithValue("@CurrentYear", objCmp.CurrentYear.ToString());

                    }
                    // With LastYearFlag "T", a parenthesis is opened so the date range can be ORed
                    // with the month condition added below. Otherwise the date range is simply
                    // ANDed.
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {
                        strSql = strSql + " and ( " + Environment.NewLine;
                    }
                    else
                    {
                        strSql = strSql + " and" + Environment.NewLine;
                    }
                    // DateType picks the compared column by exact match on "InvoiceDate",
                    // "EntryDate" or "DeliverDate".
                    if (DateType.ToString() == "InvoiceDate")
                    { strSql = strSql + "  M.IM_Date BETWEEN ('" + myDateFrom + "') and ('" + myDateTo + "')" + Environment.NewLine; }
                    if (DateType.ToString() == "EntryDate")
                    { strSql = strSql + " M.IM_EntryDate BETWEEN ('" + myDateFrom + "') and ('" + myDateTo + "')" + Environment.NewLine; }
                    if (DateType.ToString() == "DeliverDate")
                    { strSql = strSql + " M.IM_DeliverDate BETWEEN ('" + myDateFrom + "') and ('" + myDateTo + "')" + Environment.NewLine; }

                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {
                        // AmiMonthId 0 ORs in months 1 to 12, so any row with an entry date passes
                        // and the date range no longer narrows results. Otherwise the month
                        // numbers of FromDate and ToDate are used. For example, April to June
                        // gives months 4 to 6 in any year.
                        if (ObjInvoiceFilter.AmiMonthId == 0)
                        {
                            strSql = strSql + "  or month(M.IM_EntryDate)  between ('1') and ('12')  ) " + Environment.NewLine;
                        }
                        else
                        {
                            strSql = strSql + "  or month(M.IM_EntryDate)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')  ) " + Environment.NewLine;
                        }

                    }


                    // In these id filters, zero means no filter on that party. Non-zero ids are
                    // written directly into the SQL text.
                    if (ObjInvoiceFilter.PartyId != 0) { strSql = strSql + " and M.IM_CPartyId=" + ObjInvoiceFilter.PartyId + Environment.NewLine; }
                    if (ObjInvoiceFilter.CustId != 0) { strSql = strSql + " and M.IM_CustId=" + ObjInvoiceFilter.CustId + Environment.NewLine; }
                    if (ObjInvoiceFilter.Cust2Id != 0) { strSql = strSql + " and M.IM_Cust2Id=" + ObjInvoiceFilter.Cust2Id + Environment.NewLine; }
                    if (ObjInvoiceFilter.SuppId != 0) { strSql = strSql + " and M.IM_SuppId=" + ObjInvoiceFilter.SuppId + Environment.NewLine; }
                    if (ObjInvoiceFilter.SuppPartyId != 0) { strSql = strSql + " and M.IM_SPartyId=" + ObjInvoiceFilter.SuppPartyId + Environment.NewLine; }
                    // The literal "--All--" turns the station filter off. The station is compared
                    // against IM_Remarks2.
                    if (ObjInvoiceFilter.StationType.ToString() != "--All--")
                    {
                        strSql = strSql + " and M.IM_Remarks2=@StationType" + Environment.NewLine;
                        oCmd.Parameters.AddWithValue("@StationType", ObjInvoiceFilter.StationType.ToString());
                    }
                    if (ObjInvoiceFilter.AgentId != 0) { strSql = strSql + " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId + Environment.NewLine; }
                    // An empty InvoiceNo means no filter; otherwise the invoice number must match
                    // exactly.
                    if (ObjInvoiceFilter.InvoiceNo != "")
                    {
                        strSql = strSql + " and M.IM_InvoiceNo=@InvoiceNo" + Environment.NewLine;
                        oCmd.Parameters.AddWithValue("@InvoiceNo", ObjInvoiceFilter.InvoiceNo);
                    }
                    if (ObjInvoiceFilter.Suffix != null && ObjInvoiceFilter.Suffix.ToString() != "")
                    {
                        strSql = strSql + " and M.IM_Prefix NOT IN (@Suffix)" + Environment.NewLine;
                        oCmd.Parameters.AddWithValue("@Suffix", ObjInvoiceFilter.Suffix.ToString());
                    }
                    if (ObjInvoiceFilter.CommFlag != null && ObjInvoiceFilter.CommFlag.ToString() != "")
                    {
                        strSql = strSql + " and M.IM_CommFlag=@CommFlag" + Environment.NewLine;
                        oCmd.Parameters.AddWithValue("@CommFlag", ObjInvoiceFilter.CommFlag);
                    }
                    // An empty LRNo means no filter. The text "null" selects invoices whose LR
                    // number is a single space. Any other value is a prefix match, so "AB" matches
                    // "AB12".
                    if (ObjInvoiceFilter.LRNo != "")
                    {
                        if (ObjInvoiceFilter.LRNo.ToString() == "null")
                        {
                            strSql = strSql + " and M.IM_LRNo  = ' ' " + Environment.NewLine;
                        }
                        else
                        {
                            strSql = strSql + " and M.IM_LRNo Like concat(@LRNo, '%')" + Environment.NewLine;
                            oCmd.Parameters.AddWithValue("@LRNo", ObjInvoiceFilter.LRNo);
                        }
                    }

                    if (ObjInvoiceFilter.OrderNo != null && ObjInvoiceFilter.OrderNo.Length > 0)
                    {
                        strSql = strSql + " and M.IM_OrderNo Like concat(@OrderNo, '%')" + Environment.NewLine;
                        oCmd.Parameters.AddWithValue("@OrderNo", ObjInvoiceFilter.OrderNo);
                    }

                    // TransportName follows the same rule as LRNo: empty means no filter and
                    // "null" means a single space. Other values must match exactly rather than by
                    // prefix.
                    if (ObjInvoiceFilter.TransportName != "") 
                    {
                        if (ObjInvoiceFilter.TransportName.ToString() == "null")
                        {
                            strSql = strSql + " and M.IM_Transport  = ' ' " + Environment.NewLine;
                        }
                        else
                        {
                            strSql = strSql + " and M.IM_Transport = @TransportName" + Environment.NewLine; 
                            oCmd.Parameters.AddWithValue("@TransportName", ObjInvoiceFilter.TransportName);
                        }
                    }
                    // The customer city is checked against AD and the supplier city against AD1,
                    // using the same "null" rule. A null or empty value skips the filter.
                    if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City != "") 
                    {
                        if (ObjInvoiceFilter.City.ToString() == "null")
                        {
                            strSql = strSql + " and AD.AD_City  = ' ' " + Environment.NewLine;
                        }
                        else
                        {
                            strSql = strSql + " and AD.AD_City  = @City" + Environment.NewLine; 
                            oCmd.Parameters.AddWithValue("@City", ObjInvoiceFilter.City);
                        }
                    }
                    if (ObjInvoiceFilter.SuppCity != null && ObjInvoiceFilter.SuppCity != "") 
                    {
                        if (ObjInvoiceFilter.SuppCity.ToString() == "null")
                        {
                            strSql = strSql + " and AD1.AD_City  = ' ' " + Environment.NewLine;
                        }
                        else
                        {
                            strSql = strSql + " and AD1.AD_City  = @SuppCity" + Environment.NewLine; 
                            oCmd.Parameters.AddWithValue("@SuppCity", ObjInvoiceFilter.SuppCity);
                        }
                    }
                    // -1 switches either amount bound off. AmountFrom 500 with AmountTo 2000 keeps
                    // bills from 500 to 2000 inclusive.
                    if (ObjInvoiceFilter.AmountFrom != -1) { strSql = strSql + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + Environment.NewLine; }
                    if (ObjInvoiceFilter.AmountTo != -1) { strSql = strSql + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + Environment.NewLine; }
                    if (ObjInvoiceFilter.CustRefNo != null && ObjInvoiceFilter.CustRefNo.ToString() != "")
                    {
                        strSql = strSql + " and M.IM_CustRefNo=@CustRefNo" + Environment.NewLine;
                        oCmd.Parameters.AddWithValue("@CustRefNo", ObjInvoiceFilter.CustRefNo);
                    }
                    if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType != "")
                    {
                        // "Due Bills" keeps invoices whose date plus IM_PymtDays falls on or
                        // before DueDate. An invoice dated the 1st with 30 payment days is due on
                        // the 31st. Any other BillType adds nothing.
                        if (ObjInvoiceFilter.BillType == "Due Bills") { strSql = strSql + " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "' " + Environment.NewLine; }
                    }
                    if (ObjInvoiceFilter.UserId > 0) { strSql = strSql + " and M.IM_UserId=" + ObjInvoiceFilter.UserId + Environment.NewLine; }

                    if (ObjInvoiceFilter.EditId > 0)
                    {
                        strSql = strSql + " and M.IM_Id=" + ObjInvoiceFilter.EditId + Environment.NewLine;
                    }
                }

                // B sums R_Amt per R_RefId over IS references that are not flagged SR. C sums
                // SR-flagged references whose R_Id is an invoice_master row. Each is joined back
                // to A on the invoice id.
                strSql = strSql + "  ) A left join" + Environment.NewLine;
                strSql = strSql + " (Select sum(R_Amt) Rcvd,R_Clear,R_Date,R_REfId,R_No  from reference where  R_RefType = 'IS' and (R_Flag not in ('SR') or R_Flag is null) group by R_RefId) B On B.R_RefId = A.IM_Id " + Environment.NewLine;
                strSql = strSql + " left join (Select sum(R_Amt) SRAmt,R_Clear,R_Date,R_REfId,R_No SrNo,IM_InvNo InvNo,R_Id SrId  " + Environment.NewLine;
                strSql = strSql + "  from reference  R ,invoice_master IM where  R_RefType = 'IS'  and R_Flag = 'SR'  and IM.IM_Id = R.R_Id  group by R_RefId)  C on A.IM_Id = C.R_RefId " + Environment.NewLine;

                // OrderByFlag "InvNo" sorts by IM_Date, then IM_CustRefNo, whatever the DateType.
                // Any other flag, or null, sorts by entry date when DateType is "EntryDate" and by
                // invoice date otherwise, then by IM_InvNo.
                if (ObjInvoiceFilter.OrderByFlag != null)
                {
                    if (ObjInvoiceFilter.OrderByFlag == "InvNo")
                    {

                        if (DateType.ToString() == "EntryDate") { strSql = strSql + " Order By A.IM_Date, A.IM_CustRefNo " + Environment.NewLine; }
                        else { strSql = strSql + " Order By A.IM_Date, A.IM_CustRefNo" + Environment.NewLine; }
                    }
                    else
                    {


                        if (DateType.ToString() == "EntryDate") { strSql = strSql + " Order By A.IM_EntryDate, A.IM_InvNo " + Environment.NewLine; }
                        else { strSql = strSql + " Order By A.IM_Date, A.IM_InvNo " + Environment.NewLine; }
                    }
                }
                else
                {
                    if (DateType.ToString() == "EntryDate") { strSql = strSql + " Order By A.IM_EntryDate, A.IM_InvNo " + Environment.NewLine; }
                    else { strSql = strSql + " Order By A.IM_Date, A.IM_InvNo " + Environment.NewLine; }
                }

                oCmd.CommandText = strSql;
                oCmd.Connection = cn;
                // The adapter runs the command with every parameter added above and fills the new
                // table. The shared connection is then closed.
                MySqlDataAdapter da = new MySqlDataAdapter(oCmd);
                dt = new DataTable();
                da.Fill(dt);
                cn.Close();
               
            }
            catch (Exception ex)
            {
                // The message records the class name, the method name, the exception text and its
                // source in one line.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Moves invoice Id from OldCustId to CustId. Every update also requires the old customer
        /// id, so rows already on another account stay untouched. After the main rows, the SR
        /// invoices whose transactions reference Id are found and moved the same way.
        /// </summary>
        public void Update_Customer(long CustId, long Id, long OldCustId)
        {

            try
            {
                cn = objCmp.ConnectForReader(0);
                string strSql = "";
                string strSql1 = "";

                // The invoice, stock and reference rows match by Id. The voucher row must also be
                // of type 'Sales'. All four statements are joined with semicolons and sent in one
                // ExecuteNonQuery call.
                strSql = strSql + "update invoice_master set IM_CustId = " + CustId + " WHERE IM_ID= " + Id + " AND IM_custId = " + OldCustId + ";";
                strSql = strSql + " update stock_master set S_AccId = " + CustId + " WHERE S_ID= " + Id + " AND S_AccId = " + OldCustId + ";";
                strSql = strSql + " update reference set R_AccId = " + CustId + " WHERE R_ID= " + Id + " AND R_AccId = " + OldCustId + ";";
                strSql = strSql + " update vouchers set V_AccId = " + CustId + " WHERE V_ID= " + Id + " AND V_Type = 'Sales' AND V_AccId = " + OldCustId + ";";


                MySqlCommand oCmd = new MySqlCommand(strSql, cn);
                oCmd.ExecuteNonQuery();

                // The SR lookup opens a connection with index 1, while the updates use index 0.
                cn = objCmp.ConnectForReader(1);
                strSql = "select IM_Id from invoice_master where IM_Suffix = 'SR' And IM_Id in (select IT_ID from  invoice_transaction   where IT_refId = " + Id + ") ";
                MySqlCommand oCmd1 = new MySqlCommand(strSql, cn);
                MySqlDataReader odr1 = oCmd1.ExecuteReader();
                while (odr1.Read())
                {

                    // Matching ids are collected into a comma list. For example, ids 41 and 57
                    // give "41,57,", and the trailing comma is trimmed below.
                    strSql1 = strSql1 + odr1["IM_Id"].ToString() + ",";
                }
                odr1.Close();
                // With no linked SR invoices, the list is empty and the second update is skipped.
                if (strSql1.Length > 0)
                {
                    strSql1 = strSql1.Substring(0, strSql1.Length - 1);
                    strSql = "";
                    strSql = strSql + "update invoice_master set IM_CustId = " + CustId + " WHERE IM_ID in(" + strSql1 + ") And IM_Suffix = 'SR' AND IM_custId = " + OldCustId + ";";
                    // Only stock rows with voucher type SR are moved, so other stock rows for the
                    // same ids keep their account.
                    strSql = strSql + " update stock_master set S_AccId = " + CustId + " WHERE S_ID in(" + strSql1 + ")and S_VoucherType ='SR' AND S_AccId = " + OldCustId + ";";

                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand oCmd2 = new MySqlCommand(strSql, cn);
                    oCmd2.ExecuteNonQuery();

                }



            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Collects the IT_Id of every transaction whose IT_refId equals Id. It then counts
        /// stock_master rows among those ids that are still on OldCustId with S_Cleared 'T'. The
        /// result is 0 when there are no linked transactions or none are cleared.
        /// </summary>
        public int Validate_UpdateCustomer(long Id, long OldCustId)
        {
            try
            {
                int Qty = 0;
                cn = objCmp.ConnectForReader(0);
                String strSql = "";
                string strId = "";

                strSql = " select * from  invoice_transaction   where IT_refId = " + Id + " ";
                MySqlCommand oCmd = new MySqlCommand(strSql, cn);
                MySqlDataReader odr = oCmd.ExecuteReader();
                while (odr.Read())
                {

                    // select * returns one row per transaction line, so the same IT_Id can repeat.
                    // Repeats in the IN list do not change the count.
                    strId = strId + odr["IT_Id"].ToString() + ",";
                }
                odr.Close();

                if (strId.Length > 0)
                {
                    strId = strId.Substring(0, strId.Length - 1);
                    strSql = "";
                    cn = objCmp.ConnectForReader(1);
                    strSql = " select count(*) Cnt from stock_master  WHERE S_ID in(" + strId + ") AND S_AccId = " + OldCustId + " and S_Cleared = 'T'";



                    MySqlCommand oCmd1 = new MySqlCommand(strSql, cn);
                    MySqlDataReader odr1 = oCmd1.ExecuteReader();
                    while (odr1.Read())
                    {

                        // count(*) always returns one row, so Qty is assigned exactly once when
                        // the list is non-empty.
                        Qty = int.Parse(odr1["Cnt"].ToString());
                    }
                    odr1.Close();
                }

                return Qty;



            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                // An exception returns 1, so a failed check reads the same as one cleared row.
                return 1;
            }
        }
    }
}
