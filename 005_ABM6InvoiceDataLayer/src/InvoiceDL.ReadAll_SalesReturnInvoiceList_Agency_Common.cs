/*
 * Builds and runs a MySQL query that lists sales return invoices (prefix SR), with the account
 * names for both parties, customer, supplier and agent and the customer and supplier cities, into
 * a DataTable passed by reference. ReadAll_SalesReturnInvoiceList_Agency_Common builds the SQL
 * text in stages: a fixed select and joins, then either a lookup of one invoice by EditId or a
 * chain of optional filters read from an InvoiceFilter, then grouping and ordering. Text filters
 * and comma-separated ID lists are passed as MySqlParameter objects gathered in one list, with
 * AddInListParams turning each ID list into numbered placeholders. Numeric filters, the year and
 * the dates are written straight into the text. Exceptions are caught here, shown in a message box
 * and written to the exception log.
 */
using LorraTor;
using ABM6_Item;
using ABM6_Challan;
using ABM6_Voucher;
using Weldano;
using ABM6_Reference;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
namespace ABM6_Invoice.DataLayer
{ 
    public partial class InvoiceDL
    {
        private static string AddInListParams(string ids, string prefix, List<MySqlParameter> sqlParams)
        {
            string[] parts = ids.Split(',');
            List<string> names = new List<string>();
            for (int i = 0; i < parts.Length; i++)
            {
                string name = "@" + prefix + i;
                names.Add(name);
                sqlParams.Add(new MySqlParameter(name, parts[i].Trim()));
            }
            return string.Join(",", names);
        }
        /// <summary>
        /// DateType picks the column that the From/To range applies to. dt is replaced with a new
        /// table, so the caller never gets back the table it passed in.
        /// </summary>
        public void ReadAll_SalesReturnInvoiceList_Agency_Common(InvoiceFilter ObjInvoiceFilter, string DateType, string RFlag, ref DataTable dt)
        {
            try
            {
                dt = new DataTable();
                List<MySqlParameter> SqlParams = new List<MySqlParameter>();
                // The yyyy-MM-dd form is the literal MySQL accepts for dates, and BETWEEN includes
                // both bounds.
                string FromDt = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string ToDt = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                string SqlCmd = "  " + Environment.NewLine;
                SqlCmd = SqlCmd + " select M.IM_ID,M.IM_InvoiceNo,M.IM_EntryDate ,M.IM_Date,M.IM_CustRefNo,M.IM_CPartyId,M.IM_CustId, " + Environment.NewLine;
                SqlCmd = SqlCmd + " M.IM_GTotalAmt01,M.IM_GDiscAmt,M.IM_SPartyId,M.IM_SuppId,M.IM_AgentId,M.IM_BillAmt,M.IM_NetAmt,M.IM_CommPer,IM_Pcs,IM_Mtrs, " + Environment.NewLine;
                SqlCmd = SqlCmd + " M.IM_AgentCommPer,M.IM_DiscPer,M.IM_LRNo,M.IM_LRDate,M.IM_Transport,M.IM_Remarks2,M.IM_Remarks1,M.IM_PymtDays,IM_Note3,IM_PackingCharges,IM_DeliveryCharges,IM_GRAmt, " + Environment.NewLine;
                SqlCmd = SqlCmd + " IM_ASCommPer,IM_GTaxable,IM_GCGST,IM_GSGST,IM_GIGST,IM_GST,IM_RndOff," + Environment.NewLine;
                // Derived columns: an invoice with BillAmt 1000, NetAmt 700 and GrAmt 100 gives
                // RcvdAmt 800 and PendingAmt 200. The BillType filters below use this same
                // PendingAmt expression.
                SqlCmd = SqlCmd + "  M.IM_Year,M.IM_VchNo,M.IM_CommFlag,M.IM_Prefix,M.IM_GrNo,IM_RcvdDate,(IM_NetAmt + IM_GrAmt) RcvdAmt,(IM_BillAmt- IM_NetAmt - IM_GrAmt) PendingAmt" + Environment.NewLine;
                SqlCmd = SqlCmd + " , A.Am_AccName PartyNameCustomer, B.Am_AccName CustomerName ,C.Am_AccName PartyNameSupplier ,D.Am_AccName SupplierName, E.Am_AccName AgentName, AD.AD_City  City ,AD1.AD_City SuppCity " + Environment.NewLine;
                // account_master appears five times and account_detail twice, and the where clause
                // ties each alias to one role. Because these are inner joins, an invoice whose
                // party, customer, supplier or agent has no account row, or whose customer or
                // supplier has no detail row, is left out.
                SqlCmd = SqlCmd + " from invoice_master M , account_master A, account_master B,  account_master C,account_master D,  account_detail AD,account_detail AD1 ,account_master E" + Environment.NewLine;

                // The invoice_transaction table is joined only when a bale number is given. The
                // same test controls the join condition, the IT_Desc4 filter and the group by, so
                // all four must change together.
                if (!(ObjInvoiceFilter.BaleNoTran == null) && ObjInvoiceFilter.BaleNoTran != "")
                {
                    SqlCmd = SqlCmd + ", invoice_transaction IT";
                }
                SqlCmd = SqlCmd + " where  M.IM_CPartyId=A.AM_AccId and M.IM_CustId=B.AM_AccId " + " and M.IM_SPartyId=C.AM_AccId " + " and M.IM_SuppId=D.AM_AccId" + " and M.IM_AgentId=E.AM_AccId  " + Environment.NewLine;
                if (!(ObjInvoiceFilter.BaleNoTran == null) && ObjInvoiceFilter.BaleNoTran != "")
                {
                    // Joining transactions yields one row per transaction line of an invoice. The
                    // group by on IT.IT_Id at the end folds these back to one row per invoice.
                    SqlCmd = SqlCmd + " and M.IM_Id = IT.IT_Id ";
                }
                SqlCmd = SqlCmd + "  and M.IM_CustId = AD.AD_AccId " + Environment.NewLine;
                SqlCmd = SqlCmd + "  and M.IM_SuppId = AD1.AD_AccId " + Environment.NewLine;
                SqlCmd = SqlCmd + " and M.IM_Prefix IN ('SR') " + Environment.NewLine;

                // A positive EditId fetches that single invoice, and every filter in the else
                // branch is skipped, including dates. The bale join and group by still apply when
                // BaleNoTran is set, but without the IT_Desc4 condition.
                if (ObjInvoiceFilter.EditId > 0)
                {
                    SqlCmd = SqlCmd + " and  M.IM_Id = " + ObjInvoiceFilter.EditId + "";
                }
                else
                {
                    // The year condition is added only when the whole requested range lies within
                    // Company's FromDate..ToDate. A wider range drops it, so the date range alone
                    // decides.
                    if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                    {
                        SqlCmd = SqlCmd + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    // This open "and" is completed by one of the three date branches below, so
                    // DateType must be "InvoiceDate", "EntryDate" or "DeliverDate".
                    SqlCmd = SqlCmd + " and" + Environment.NewLine;
                    if (DateType.ToString() == "InvoiceDate")
                    {
                        SqlCmd = SqlCmd + "  M.IM_Date BETWEEN ('" + FromDt + "') and ('" + ToDt + "')" + Environment.NewLine;
                    }
                    else if (DateType.ToString() == "EntryDate")
                    {
                        SqlCmd = SqlCmd + " M.IM_EntryDate BETWEEN ('" + FromDt + "') and ('" + ToDt + "')" + Environment.NewLine;
                    }
                    else if (DateType.ToString() == "DeliverDate")
                    {
                        SqlCmd = SqlCmd + " M.IM_DeliverDate BETWEEN ('" + FromDt + "') and ('" + ToDt + "')" + Environment.NewLine;
                    }

                    // Only a positive discount percentage filters, and it must match exactly.
                    if (ObjInvoiceFilter.Discper > 0)
                    {
                        SqlCmd = SqlCmd + " and M.IM_DiscPer =" + ObjInvoiceFilter.Discper + Environment.NewLine;
                    }
                    // For each single ID filter, zero means no filter.
                    if (ObjInvoiceFilter.PartyId != 0)
                    {
                        SqlCmd = SqlCmd + " and M.IM_CPartyId=" + ObjInvoiceFilter.PartyId + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        SqlCmd = SqlCmd + " and M.IM_CustId=" + ObjInvoiceFilter.CustId + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.Cust2Id != 0)
                    {
                        SqlCmd = SqlCmd + " and M.IM_Cust2Id=" + ObjInvoiceFilter.Cust2Id + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.SuppId != 0)
                    {
                        SqlCmd = SqlCmd + " and M.IM_SuppId=" + ObjInvoiceFilter.SuppId + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.SuppPartyId != 0)
                    {
                        SqlCmd = SqlCmd + " and M.IM_SPartyId=" + ObjInvoiceFilter.SuppPartyId + Environment.NewLine;
                    }
                    // For each ID list, null, "" or "0" means no filter. For example, CustIds
                    // "12,15" adds " and M.IM_CustId in (@CustIds0,@CustIds1)".
                    if (ObjInvoiceFilter.CustIds != null)
                    {
                        if (ObjInvoiceFilter.CustIds != "0" && ObjInvoiceFilter.CustIds != "")
                        {
                            SqlCmd = SqlCmd + " and M.IM_CustId in (" + AddInListParams(ObjInvoiceFilter.CustIds, "CustIds", SqlParams) + ")" + Environment.NewLine;
                        }
                    }
                    if (ObjInvoiceFilter.CustPartyIds != null)
                    {
                        if (ObjInvoiceFilter.CustPartyIds != "0" && ObjInvoiceFilter.CustPartyIds != "")
                        {
                            SqlCmd = SqlCmd + " and M.IM_CPartyId  in (" + AddInListParams(ObjInvoiceFilter.CustPartyIds, "CustPartyIds", SqlParams) + ")" + Environment.NewLine;
                        }
                    }
                    if (ObjInvoiceFilter.SuppIds != null)
                    {
                        if (ObjInvoiceFilter.SuppIds != "0" && ObjInvoiceFilter.SuppIds != "")
                        {
                            SqlCmd = SqlCmd + " and M.IM_SuppId in (" + AddInListParams(ObjInvoiceFilter.SuppIds, "SuppIds", SqlParams) + ")" + Environment.NewLine;
                        }
                    }
                    if (ObjInvoiceFilter.SuppPartyIds != null)
                    {
                        if (ObjInvoiceFilter.SuppPartyIds != "0" && ObjInvoiceFilter.SuppPartyIds != "")
                        {
                            SqlCmd = SqlCmd + " and M.IM_SPartyId in (" + AddInListParams(ObjInvoiceFilter.SuppPartyIds, "SuppPartyIds", SqlParams) + ")" + Environment.NewLine;
                        }
                    }
                    // The station type is matched against IM_Remarks2, and "--All--" turns the
                    // filter off.
                    if (ObjInvoiceFilter.StationType.ToString() != "--All--")
                    {
                        SqlCmd = SqlCmd + " and M.IM_Remarks2=@StationType" + Environment.NewLine;
                        SqlParams.Add(new MySqlParameter("@StationType", ObjInvoiceFilter.StationType.ToString()));
                    }
                    if (ObjInvoiceFilter.AgentId != 0)
                    {
                        SqlCmd = SqlCmd + " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.InvoiceNo != null && ObjInvoiceFilter.InvoiceNo != "")
                    {
                        SqlCmd = SqlCmd + " and M.IM_InvoiceNo=@InvoiceNo" + Environment.NewLine;
                        SqlParams.Add(new MySqlParameter("@InvoiceNo", ObjInvoiceFilter.InvoiceNo));
                    }

                    if (ObjInvoiceFilter.CommFlag != null && ObjInvoiceFilter.CommFlag.ToString() != "")
                    {
                        SqlCmd = SqlCmd + " and M.IM_CommFlag=@CommFlag" + Environment.NewLine;
                        SqlParams.Add(new MySqlParameter("@CommFlag", ObjInvoiceFilter.CommFlag));
                    }
                    // An empty LRNo means no filter. The text "null" selects invoices whose LR
                    // number is stored as a single space. Any other value is a prefix match, since
                    // % is appended, so "LR12" also matches "LR123".
                    if (ObjInvoiceFilter.LRNo != "")
                    {
                        if (ObjInvoiceFilter.LRNo.ToString() == "null")
                        {
                            SqlCmd = SqlCmd + " and M.IM_LRNo  = ' ' " + Environment.NewLine;
                        }
                        else
                        {
                            SqlCmd = SqlCmd + " and M.IM_LRNo Like @LRNo" + Environment.NewLine;
                            SqlParams.Add(new MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo + "%"));
                        }
                    }
                    // Transport name uses the same convention as LRNo, except that a real value
                    // must match exactly rather than by prefix.
                    if (ObjInvoiceFilter.TransportName != "")
                    {
                        if (ObjInvoiceFilter.TransportName.ToString() == "null")
                        {
                            SqlCmd = SqlCmd + " and M.IM_Transport  = ' ' " + Environment.NewLine;
                        }
                        else
                        {
                            SqlCmd = SqlCmd + " and M.IM_Transport = @TransportName" + Environment.NewLine;
                            SqlParams.Add(new MySqlParameter("@TransportName", ObjInvoiceFilter.TransportName));
                        }
                    }
                    // City filters on the customer's detail row (AD), and SuppCity below filters
                    // on the supplier's (AD1). For both, the text "null" selects a city stored as
                    // a single space.
                    if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City != "")
                    {
                        if (ObjInvoiceFilter.City.ToString() == "null")
                        {
                            SqlCmd = SqlCmd + " and AD.AD_City  = ' ' " + Environment.NewLine;
                        }
                        else
                        {
                            SqlCmd = SqlCmd + " and AD.AD_City  = @City" + Environment.NewLine;
                            SqlParams.Add(new MySqlParameter("@City", ObjInvoiceFilter.City));
                        }
                    }
                    if (ObjInvoiceFilter.SuppCity != null && ObjInvoiceFilter.SuppCity != "")
                    {
                        if (ObjInvoiceFilter.SuppCity.ToString() == "null")
                        {
                            SqlCmd = SqlCmd + " and AD1.AD_City  = ' ' " + Environment.NewLine;
                        }
                        else
                        {
                            SqlCmd = SqlCmd + " and AD1.AD_City  = @SuppCity" + Environment.NewLine;
                            SqlParams.Add(new MySqlParameter("@SuppCity", ObjInvoiceFilter.SuppCity));
                        }
                    }
                    // -1 marks an unset bound, so 0 is a valid lower or upper amount. Both bounds
                    // are inclusive.
                    if (ObjInvoiceFilter.AmountFrom != -1)
                    {
                        SqlCmd = SqlCmd + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.AmountTo != -1)
                    {
                        SqlCmd = SqlCmd + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + Environment.NewLine;
                    }

                    if (ObjInvoiceFilter.CustRefNo != null && ObjInvoiceFilter.CustRefNo.ToString() != "")
                    {
                        SqlCmd = SqlCmd + " and M.IM_CustRefNo=@CustRefNo" + Environment.NewLine;
                        SqlParams.Add(new MySqlParameter("@CustRefNo", ObjInvoiceFilter.CustRefNo));
                    }
                    if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType != "")
                    {
                        if (ObjInvoiceFilter.BillType == "Due Bills")
                        {
                            // An invoice counts as due when its date plus IM_PymtDays days falls
                            // strictly before DueDate. For example, an invoice with 30 payment
                            // days dated 40 days before DueDate qualifies, and one dated 20 days
                            // before does not. The next block also requires a positive pending
                            // amount for Due Bills.
                            SqlCmd = SqlCmd + " and date_Add(M.IM_Date,interval M.IM_PymtDays day) < '" + ObjInvoiceFilter.DueDate.ToString("yyyy-MM-dd") + "' " + Environment.NewLine;
                        }
                    }
                    // Paid Bills needs a pending amount of exactly zero, and G.R.Bills needs a
                    // positive IM_GrAmt. Any other BillType adds no pending or GR condition.
                    if (ObjInvoiceFilter.BillType == "Paid Bills")
                    {
                        SqlCmd += " and (IM_BillAmt- IM_NetAmt - IM_GrAmt) = 0 ";
                    }
                    else if (ObjInvoiceFilter.BillType == "UnPaid Bills" || ObjInvoiceFilter.BillType == "Due Bills")
                    {
                        SqlCmd += " and  (IM_BillAmt- IM_NetAmt - IM_GrAmt) > 0 ";
                    }
                    else if (ObjInvoiceFilter.BillType == "G.R.Bills")
                    {
                        SqlCmd += " and   IM_GrAmt > 0 ";
                    }

                    // Limits results to invoices entered by one user when UserId is positive.
                    if (ObjInvoiceFilter.UserId > 0)
                    {
                        SqlCmd = SqlCmd + " and M.IM_UserId=" + ObjInvoiceFilter.UserId + Environment.NewLine;

                    }
                    if (!(ObjInvoiceFilter.BaleNoTran == null) && ObjInvoiceFilter.BaleNoTran != "")
                    {
                        // The bale number is matched exactly against the transaction's IT_Desc4.
                        SqlCmd = SqlCmd + " and IT.IT_Desc4 = @BaleNoTran";
                        SqlParams.Add(new MySqlParameter("@BaleNoTran", ObjInvoiceFilter.BaleNoTran));
                    }
                }
                if (!(ObjInvoiceFilter.BaleNoTran == null) && ObjInvoiceFilter.BaleNoTran != "")
                {
                    SqlCmd = SqlCmd + " group by IT.IT_Id";
                }

                // OrderByFlag "InvNo" sorts by invoice date and then customer reference, whatever
                // DateType is. Any other value, or null, sorts by entry date when DateType is
                // "EntryDate" and by invoice date otherwise, then by invoice number.
                if (ObjInvoiceFilter.OrderByFlag != null)
                {
                    if (ObjInvoiceFilter.OrderByFlag == "InvNo")
                    {
                        if (DateType.ToString() == "EntryDate")
                        {
                            SqlCmd = SqlCmd + " Order By M.IM_Date, M.IM_CustRefNo " + Environment.NewLine;
                        }
                        else
                        {
                            SqlCmd = SqlCmd + " Order By M.IM_Date, M.IM_CustRefNo" + Environment.NewLine;
                        }
                    }
                    else
                    {
                        if (DateType.ToString() == "EntryDate")
                        {
                            SqlCmd = SqlCmd + " Order By M.IM_EntryDate, M.IM_InvoiceNo " + Environment.NewLine;
                        }
                        else
                        {
                            SqlCmd = SqlCmd + " Order By M.IM_Date, M.IM_InvoiceNo " + Environment.NewLine;
                        }
                    }
                }
                else
                {
                    if (DateType.ToString() == "EntryDate")
                    {
                        SqlCmd = SqlCmd + " Order By M.IM_EntryDate, M.IM_InvoiceNo " + Environment.NewLine;
                    }
                    else
                    {
                        SqlCmd = SqlCmd + " Order By M.IM_Date, M.IM_InvoiceNo " + Environment.NewLine;
                    }
                }
                // The table is created afresh just before the fill, so rows come only from this
                // query.
                dt = new DataTable();
                // cn is a member of the class, shared with its other methods, and this call
                // overwrites it with a connection from objCmp.
                cn = objCmp.ConnectForReader(0);
                MySqlDataAdapter da = new MySqlDataAdapter(@SqlCmd, cn);
                // Every parameter gathered above is attached at once. This relies on each
                // placeholder name in SqlCmd being unique and having a match in SqlParams.
                da.SelectCommand.Parameters.AddRange(SqlParams.ToArray());
                da.Fill(dt);
            }
            catch (Exception ex)
            {
                // The message reads "Err ~ <runtime class name> ~ <method name>() : <message>
                // Source : <source>".
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // The exception is not rethrown, so the method returns normally and the caller
                // sees only what dt holds.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
