/*
 * Builds one MySQL SELECT that lists invoice_master rows with the names of five linked accounts
 * and the customer and supplier cities, runs it, and fills the caller's DataTable with the result.
 * The SQL text grows by string concatenation. Numeric ids and amounts are written straight into
 * the text, while most text filters are bound as MySqlParameter objects gathered in one list.
 * BuildInParams adds to that same list when it turns comma-separated id lists into numbered
 * parameters. A positive EditId selects that single invoice and skips every other filter. Errors
 * are caught, shown and logged, not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.Windows.Forms;
using LorraTor;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// DateType picks the date column that the From/To range applies to: "InvoiceDate",
        /// "EntryDate" or "DeliverDate". It also picks the sort column further down. Because
        /// failures are swallowed in the catch block, callers learn of an error only through an
        /// empty or partly filled dt.
        /// </summary>
        public void ReadAll_InvoiceList_Agency_Common(Weldano.InvoiceFilter ObjInvoiceFilter, string DateType, string RFlag, ref DataTable dt)
        {
         
            try
            {
                dt = new DataTable();
                string FromDate, ToDate;
                List<MySql.Data.MySqlClient.MySqlParameter> SqlParams = new List<MySql.Data.MySqlClient.MySqlParameter>();

                // Both bounds are cut to day precision as yyyy-MM-dd text, which MySQL compares as
                // date literals, so any time of day in the filter is ignored.
                FromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                ToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                string SQL;

                SQL = "  " + Environment.NewLine;

                SQL = SQL + " select M.IM_ID,M.IM_InvoiceNo,M.IM_EntryDate ,M.IM_Date,M.IM_CustRefNo,M.IM_CPartyId,M.IM_CustId, " + Environment.NewLine;
                SQL = SQL + " M.IM_RateListId,M.IM_GTotalAmt01,M.IM_GDiscAmt,M.IM_SPartyId,M.IM_SuppId,M.IM_AgentId,M.IM_BillAmt,M.IM_NetAmt,M.IM_CommPer,IM_Pcs,IM_Mtrs, " + Environment.NewLine;
                SQL = SQL + " M.IM_AgentCommPer,M.IM_DiscPer,M.IM_LRNo,M.IM_LRDate,M.IM_Transport,M.IM_Remarks2,M.IM_Remarks1,M.IM_PymtDays,IM_Note3,IM_PackingCharges,IM_DeliveryCharges,IM_GRAmt, " + Environment.NewLine;
                SQL = SQL + " IM_ASCommPer,IM_GTaxable,IM_GCGST,IM_GSGST,IM_GIGST,IM_GST,IM_RndOff," + Environment.NewLine; 
                // RcvdAmt is IM_NetAmt + IM_GrAmt, and PendingAmt is what remains of IM_BillAmt.
                // For example, a bill of 1000 with net 600 and G.R. 100 gives received 700 and
                // pending 300. The balance filters further down repeat the same expression because
                // MySQL cannot use a select alias in WHERE.
                SQL = SQL + "  M.IM_Year,M.IM_VchNo,M.IM_CommFlag,M.IM_Prefix,M.IM_GrNo,IM_RcvdDate,(IM_NetAmt + IM_GrAmt) RcvdAmt,(IM_BillAmt- IM_NetAmt - IM_GrAmt) PendingAmt" + Environment.NewLine; 
                SQL = SQL + " ,IM_CtPerson1,IM_Category, A.Am_AccName PartyNameCustomer, B.Am_AccName CustomerName ,C.Am_AccName PartyNameSupplier ,D.Am_AccName SupplierName, E.Am_AccName AgentName, AD.AD_City  City ,AD1.AD_City SuppCity " + Environment.NewLine;
                // These are comma joins with every join condition in WHERE, so they act as inner
                // joins. Aliases A to E resolve the party, customer, supplier party, supplier and
                // agent ids. An invoice is dropped if any of those ids has no account_master row,
                // or if its customer or supplier has no account_detail row.
                SQL = SQL + " from invoice_master M , account_master A, account_master B,  account_master C,account_master D,  account_detail AD,account_detail AD1 ,account_master E" + Environment.NewLine;
                
                // invoice_transaction joins only when a bale number is given. The same test guards
                // the join condition, the IT_Desc4 match and the GROUP BY, so all four must change
                // together or the query loses its join or names an alias that is not there.
                if (ObjInvoiceFilter.BaleNoTran != null && ObjInvoiceFilter.BaleNoTran != "")
                {
                    SQL += ", invoice_transaction IT";
                }
                SQL = SQL + " where  M.IM_CPartyId=A.AM_AccId and M.IM_CustId=B.AM_AccId  and M.IM_SPartyId=C.AM_AccId  and M.IM_SuppId=D.AM_AccId and M.IM_AgentId=E.AM_AccId  " + Environment.NewLine;
                if (ObjInvoiceFilter.BaleNoTran != null && ObjInvoiceFilter.BaleNoTran != "")
                {
                    // One invoice can have many transaction rows, so this join repeats invoice
                    // rows until the GROUP BY collapses them.
                    SQL += " and M.IM_Id = IT.IT_Id ";
                }
                SQL = SQL + "  and M.IM_CustId = AD.AD_AccId " + Environment.NewLine;
                SQL = SQL + "  and M.IM_SuppId = AD1.AD_AccId " + Environment.NewLine;
                // These prefixes are excluded on both paths, so even an EditId lookup returns
                // nothing for such an invoice.
                SQL = SQL + " and M.IM_Prefix NOT IN ('SR','AC','ACP') " + Environment.NewLine;

                // With EditId set, the date range, year and every other filter are skipped. Only
                // the bale join and grouping can still apply; the IT_Desc4 match sits inside the
                // else branch, so it does not.
                if (ObjInvoiceFilter.EditId > 0)
                {
                    SQL = SQL + " and  M.IM_Id = " + ObjInvoiceFilter.EditId;
                }
                else
                {
                    // The year condition is added only when the whole requested range lies inside
                    // Company.FromDate..Company.ToDate. A range that reaches outside those bounds
                    // drops it, so invoices from other years can match on date alone.
                    if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                    {
                        SQL = SQL + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }

                    // This dangling "and" is completed by one of the three date conditions that
                    // follow.
                    SQL = SQL + " and" + Environment.NewLine;

                    if (DateType.ToString() == "InvoiceDate")
                    {
                        SQL = SQL + "  M.IM_Date BETWEEN ('" + FromDate + "') and ('" + ToDate + "')" + Environment.NewLine;
                    }
                    else
                    {
                        if (DateType.ToString() == "EntryDate")
                        {
                            // date() strips the time from IM_EntryDate. Without it, entries made
                            // after midnight on the last day would compare greater than the
                            // day-only ToDate and fall outside BETWEEN.
                            SQL = SQL + " date(M.IM_EntryDate) BETWEEN ('" + FromDate + "') and ('" + ToDate + "')" + Environment.NewLine;
                        }
                        else
                        {
                            if (DateType.ToString() == "DeliverDate")
                            {
                                SQL = SQL + " M.IM_DeliverDate BETWEEN ('" + FromDate + "') and ('" + ToDate + "')" + Environment.NewLine;
                            }
                        }
                    }

                    // For the id and discount filters, zero means no restriction. A discount
                    // filter matches only an exact percentage.
                    if (ObjInvoiceFilter.Discper > 0)
                    {
                        SQL = SQL + " and M.IM_DiscPer =" + ObjInvoiceFilter.Discper + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.PartyId != 0)
                    {
                        SQL = SQL + " and M.IM_CPartyId=" + ObjInvoiceFilter.PartyId + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        SQL = SQL + " and M.IM_CustId=" + ObjInvoiceFilter.CustId + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.Cust2Id != 0)
                    {
                        SQL = SQL + " and M.IM_Cust2Id=" + ObjInvoiceFilter.Cust2Id + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.SuppId != 0)
                    {
                        SQL = SQL + " and M.IM_SuppId=" + ObjInvoiceFilter.SuppId + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.SuppPartyId != 0)
                    {
                        SQL = SQL + " and M.IM_SPartyId=" + ObjInvoiceFilter.SuppPartyId + Environment.NewLine;
                    }
                    // Each of the four id-list filters takes a comma-separated string, where null,
                    // empty or "0" means no filter. For example, CustIds "12, 15" becomes "in
                    // (@CustIds0,@CustIds1)".
                    if (ObjInvoiceFilter.CustIds != null)
                    {
                        if (ObjInvoiceFilter.CustIds != "0" && ObjInvoiceFilter.CustIds != "")
                        {
                            SQL = SQL + " and M.IM_CustId in (" + BuildInParams(ObjInvoiceFilter.CustIds, "CustIds", SqlParams) + ")" + Environment.NewLine;
                        }
                    }
                    if (ObjInvoiceFilter.CustPartyIds != null)
                    {
                        if (ObjInvoiceFilter.CustPartyIds != "0" && ObjInvoiceFilter.CustPartyIds != "")
                        {
                            SQL = SQL + " and M.IM_CPartyId  in (" + BuildInParams(ObjInvoiceFilter.CustPartyIds, "CustPartyIds", SqlParams) + ")" + Environment.NewLine;
                        }
                    }
                    if (ObjInvoiceFilter.SuppIds != null)
                    {
                        if (ObjInvoiceFilter.SuppIds != "0" && ObjInvoiceFilter.SuppIds != "")
                        {
                            SQL = SQL + " and M.IM_SuppId in (" + BuildInParams(ObjInvoiceFilter.SuppIds, "SuppIds", SqlParams) + ")" + Environment.NewLine;
                        }
                    }
                    if (ObjInvoiceFilter.SuppPartyIds != null)
                    {
                        if (ObjInvoiceFilter.SuppPartyIds != "0" && ObjInvoiceFilter.SuppPartyIds != "")
                        {
                            SQL = SQL + " and M.IM_SPartyId in (" + BuildInParams(ObjInvoiceFilter.SuppPartyIds, "SuppPartyIds", SqlParams) + ")" + Environment.NewLine;
                        }
                    }
                    // StationType is compared against IM_Remarks2. The text "--All--" turns the
                    // filter off.
                    if ((ObjInvoiceFilter.StationType.ToString() != "--All--"))
                    {
                        SQL = SQL + " and M.IM_Remarks2=@StationType" + Environment.NewLine;
                        SqlParams.Add(new MySql.Data.MySqlClient.MySqlParameter("@StationType", ObjInvoiceFilter.StationType.ToString()));
                    }
                    if (ObjInvoiceFilter.AgentId != 0)
                    {
                        SQL = SQL + " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.InvoiceNo != null && ObjInvoiceFilter.InvoiceNo != "")
                    {
                        SQL = SQL + " and M.IM_InvoiceNo=@InvoiceNo" + Environment.NewLine;
                        SqlParams.Add(new MySql.Data.MySqlClient.MySqlParameter("@InvoiceNo", ObjInvoiceFilter.InvoiceNo));
                    }
                    if (ObjInvoiceFilter.Suffix != null && ObjInvoiceFilter.Suffix.ToString() != "")
                    {
                        // Suffix is bound as one parameter, so this NOT IN excludes exactly one
                        // IM_Prefix value that equals the whole Suffix string.
                        SQL = SQL + " and M.IM_Prefix NOT IN (@Suffix)" + Environment.NewLine;
                        SqlParams.Add(new MySql.Data.MySqlClient.MySqlParameter("@Suffix", ObjInvoiceFilter.Suffix));
                    }
                    if (ObjInvoiceFilter.RefNo!= null && ObjInvoiceFilter.RefNo != "")
                    {
                        // RefNo is matched against IM_RateListId, not a reference-number column.
                        SQL = SQL + " and M.IM_RateListId= @RefNo" + Environment.NewLine;
                        SqlParams.Add(new MySql.Data.MySqlClient.MySqlParameter("@RefNo", ObjInvoiceFilter.RefNo));
                    }
                    if (ObjInvoiceFilter.CommFlag != null && ObjInvoiceFilter.CommFlag.ToString() != "")
                    {
                        SQL = SQL + " and M.IM_CommFlag=@CommFlag" + Environment.NewLine;
                        SqlParams.Add(new MySql.Data.MySqlClient.MySqlParameter("@CommFlag", ObjInvoiceFilter.CommFlag));
                    }
                    if (ObjInvoiceFilter.CtPerson1 != null && ObjInvoiceFilter.CtPerson1 != "")
                    {
                        SQL = SQL + " and M.IM_CtPerson1 = @CtPerson1";
                        SqlParams.Add(new MySql.Data.MySqlClient.MySqlParameter("@CtPerson1", ObjInvoiceFilter.CtPerson1));
                    }

                    if (ObjInvoiceFilter.Category != null && ObjInvoiceFilter.Category != "")
                    {
                        SQL = SQL + " and M.IM_Category = @Category";
                        SqlParams.Add(new MySql.Data.MySqlClient.MySqlParameter("@Category", ObjInvoiceFilter.Category));
                    }
                    // The literal text "null" selects invoices whose LR number is a single space.
                    // Any other text is a prefix match: "45" matches "450" and "45A".
                    if (ObjInvoiceFilter.LRNo != "")
                    {
                        if (ObjInvoiceFilter.LRNo.ToString() == "null")
                        {
                            SQL = SQL + " and M.IM_LRNo  = ' ' " + Environment.NewLine;
                        }
                        else
                        {
                            SQL = SQL + " and M.IM_LRNo Like CONCAT(@LRNo, '%')" + Environment.NewLine;
                            SqlParams.Add(new MySql.Data.MySqlClient.MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo));
                        }
                    }
                    // This uses the same "null" sentinel for a single-space transport, but other
                    // names must match exactly.
                    if (ObjInvoiceFilter.TransportName != "")
                    {
                        if (ObjInvoiceFilter.TransportName.ToString() == "null")
                        {
                            SQL = SQL + " and M.IM_Transport  = ' ' " + Environment.NewLine;
                        }
                        else
                        {
                            SQL = SQL + " and M.IM_Transport = @TransportName" + Environment.NewLine;
                            SqlParams.Add(new MySql.Data.MySqlClient.MySqlParameter("@TransportName", ObjInvoiceFilter.TransportName));
                        }
                    }
                    // City applies to the customer's address (AD). SuppCity below applies to the
                    // supplier's address (AD1).
                    if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City != "")
                    {
                        if (ObjInvoiceFilter.City.ToString() == "null")
                        {
                            SQL = SQL + " and AD.AD_City  = ' ' " + Environment.NewLine;
                        }
                        else
                        {
                            SQL = SQL + " and AD.AD_City  = @City" + Environment.NewLine;
                            SqlParams.Add(new MySql.Data.MySqlClient.MySqlParameter("@City", ObjInvoiceFilter.City));
                        }
                    }

                    if (ObjInvoiceFilter.SuppCity != null && ObjInvoiceFilter.SuppCity != "")
                    {
                        if (ObjInvoiceFilter.SuppCity.ToString() == "null")
                        {
                            SQL = SQL + " and AD1.AD_City  = ' ' " + Environment.NewLine;
                        }
                        else
                        {
                            SQL = SQL + " and AD1.AD_City  = @SuppCity" + Environment.NewLine;
                            SqlParams.Add(new MySql.Data.MySqlClient.MySqlParameter("@SuppCity", ObjInvoiceFilter.SuppCity));
                        }
                    }

                    // -1 means no bound, so 0 remains a usable lower limit. Both ends are
                    // inclusive: 500 to 1000 keeps bills of exactly 500 and exactly 1000.
                    if (ObjInvoiceFilter.AmountFrom != -1)
                    {
                        SQL = SQL + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.AmountTo != -1)
                    {
                        SQL = SQL + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + Environment.NewLine;
                    }

                    if (ObjInvoiceFilter.CustRefNo != null && ObjInvoiceFilter.CustRefNo.ToString() != "")
                    {
                        SQL = SQL + " and M.IM_CustRefNo=@CustRefNo" + Environment.NewLine;
                        SqlParams.Add(new MySql.Data.MySqlClient.MySqlParameter("@CustRefNo", ObjInvoiceFilter.CustRefNo));
                    }
                    if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType != "")
                    {
                        if (ObjInvoiceFilter.BillType == "Due Bills")
                        {
                            // A bill counts as due when IM_Date plus IM_PymtDays days is strictly
                            // before DueDate. An invoice dated day D with 30 payment days is due
                            // only if D+30 falls before DueDate. The next block also requires a
                            // positive balance.
                            SQL = SQL + " and date_Add(M.IM_Date,interval M.IM_PymtDays day) < '" + ObjInvoiceFilter.DueDate.ToString("yyyy-MM-dd") + "' " + Environment.NewLine;
                        }
                    }
                    // Paid means the pending balance is exactly zero. UnPaid and Due mean it is
                    // positive. G.R.Bills means any G.R. amount. Other BillType values add no
                    // balance condition.
                    if (ObjInvoiceFilter.BillType == "Paid Bills")
                    {
                        SQL += " and (IM_BillAmt- IM_NetAmt - IM_GrAmt) = 0 ";
                    }
                    else
                    {
                        if (ObjInvoiceFilter.BillType == "UnPaid Bills" || ObjInvoiceFilter.BillType == "Due Bills")
                        {
                            SQL += " and  (IM_BillAmt- IM_NetAmt - IM_GrAmt) > 0 ";
                        }
                        else
                        {
                            if (ObjInvoiceFilter.BillType == "G.R.Bills")
                            {
                                SQL += " and   IM_GrAmt > 0 ";
                            }
                        }
                    }
                    // A positive UserId limits the list to invoices whose IM_UserId equals it.
                    if (ObjInvoiceFilter.UserId > 0)
                    {
                        SQL = SQL + " and M.IM_UserId=" + ObjInvoiceFilter.UserId + Environment.NewLine;
                    }

                    if (ObjInvoiceFilter.BaleNoTran != null && ObjInvoiceFilter.BaleNoTran != "")
                    {
                        SQL = SQL + " and IT.IT_Desc4 = @BaleNoTran";
                        SqlParams.Add(new MySql.Data.MySqlClient.MySqlParameter("@BaleNoTran", ObjInvoiceFilter.BaleNoTran));
                    }
                }

                if (ObjInvoiceFilter.BaleNoTran != null && ObjInvoiceFilter.BaleNoTran != "")
                {
                    // Grouping by IT_Id, which equals IM_Id through the join, keeps a single row
                    // for each invoice even when several of its transaction rows carry the bale
                    // number.
                    SQL += " group by IT.IT_Id";
                }

                // The "InvNo" flag sorts by IM_Date, then IM_CustRefNo, for every date type.
                // Otherwise an EntryDate search sorts by IM_EntryDate, and any other search by
                // IM_Date, with IM_InvoiceNo breaking ties.
                if (ObjInvoiceFilter.OrderByFlag != null)
                {
                    if (ObjInvoiceFilter.OrderByFlag == "InvNo")
                    {
                        if (DateType.ToString() == "EntryDate")
                        {
                            SQL = SQL + " Order By M.IM_Date, M.IM_CustRefNo " + Environment.NewLine;
                        }
                        else
                        {
                            SQL = SQL + " Order By M.IM_Date, M.IM_CustRefNo" + Environment.NewLine;
                        }
                    }
                    else
                    {
                        if (DateType.ToString() == "EntryDate")
                        {
                            SQL = SQL + " Order By M.IM_EntryDate, M.IM_InvoiceNo " + Environment.NewLine;
                        }
                        else
                        {
                            SQL = SQL + " Order By M.IM_Date, M.IM_InvoiceNo " + Environment.NewLine;
                        }
                    }
                }
                else
                {
                    if (DateType.ToString() == "EntryDate")
                    {
                        SQL = SQL + " Order By M.IM_EntryDate, M.IM_InvoiceNo " + Environment.NewLine;
                    }
                    else
                    {
                        SQL = SQL + " Order By M.IM_Date, M.IM_InvoiceNo " + Environment.NewLine;
                    }
                }

                // A fresh table is created again right before Fill, so the result holds only this
                // query's rows and columns.
                dt = new DataTable();

                MySql.Data.MySqlClient.MySqlDataAdapter Da;

                // The adapter runs SQL on the connection returned by objCmp.ConnectForReader(),
                // which is stored in cn.
                cn = objCmp.ConnectForReader();
                Da = new MySql.Data.MySqlClient.MySqlDataAdapter(SQL, cn);
                // Every parameter gathered above is attached here. Names must be unique within the
                // command; BuildInParams keeps them apart by prefixing the list name, so @CustIds0
                // and @SuppIds0 can both appear.
                Da.SelectCommand.Parameters.AddRange(SqlParams.ToArray());

                // Fill adds one column for each selected field or alias and one row for each
                // matching invoice. After grouping, that is one row for each invoice.
                Da.Fill(dt);

            }
            catch (Exception ex)
            {
                // GetCurrentMethod returns this method's name, so the message reads "Err ~
                // InvoiceDL ~ ReadAll_InvoiceList_Agency_Common() : ..." followed by the exception
                // text and source.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                // The message box blocks until the user dismisses it, and only then is the
                // exception log written.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private string BuildInParams(string Ids, string Name, List<MySql.Data.MySqlClient.MySqlParameter> SqlParams)
        {
            string[] Parts = Ids.Split(',');
            List<string> Names = new List<string>();
            for (int i = 0; i < Parts.Length; i++)
            {
                string ParamName = "@" + Name + i;
                Names.Add(ParamName);
                SqlParams.Add(new MySql.Data.MySqlClient.MySqlParameter(ParamName, Parts[i].Trim()));
            }
            return string.Join(",", Names);
        }
      
    }
}
