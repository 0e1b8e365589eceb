/*
 * Builds and runs one filtered MySQL query that lists invoices together with the names of their
 * customer, supplier and agent, their item and their cities, and returns the rows in a DataTable
 * passed by reference. The SQL text is built up in order: a fixed select list and join list, then
 * the join conditions, then a filter clause for each filter field that holds a value, then
 * optional grouping and the ordering. Text filters are passed as MySqlParameter objects collected
 * in one list. Numeric ids, dates and amounts are written straight into the SQL text. InParameters
 * turns a comma-separated id string into numbered parameters in that same list. Errors are caught,
 * shown in a message box and written to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

using System.Data;
using LorraTor;
using Weldano;
namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {

        /// <summary>
        /// Fills dt with the matching invoices. When EditId is positive, only that one invoice is
        /// selected and every other filter is skipped. The bale-number join and grouping still
        /// follow BaleNoTran in that case. DateType chooses whether the date range applies to the
        /// invoice date, the entry date or the deliver date.
        /// </summary>
        public void ReadAll_InvoiceList_Agency_NKA1(InvoiceFilter ObjInvoiceFilter, String DateType, String RFlag, ref DataTable dt)
        {

            try
            {
                // A new table is created first so that callers get an empty table, not a null one,
                // if building the query throws.
                dt = new DataTable();
                // Holds every named parameter that is bound to the command at the end.
                // InParameters adds to this list too, so all entries must be in place before the
                // adapter is created.
                List<MySqlParameter> prms = new List<MySqlParameter>();

                // The yyyy-MM-dd format (four-digit year, two-digit month and day) is the form
                // MySQL compares against date columns.
                String FDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                String TDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                String strSQL = "  " + Environment.NewLine + "";
                strSQL = strSQL + " select M.IM_ID,M.IM_InvoiceNo,M.IM_EntryDate ,M.IM_Date,M.IM_CustRefNo,M.IM_CPartyId,M.IM_CustId, " + Environment.NewLine;
                strSQL = strSQL + " M.IM_RateListId,M.IM_AddAmt Rate,M.IM_GTotalAmt01,M.IM_GDiscAmt,M.IM_SPartyId,M.IM_SuppId,M.IM_AgentId,M.IM_BillAmt,M.IM_NetAmt,M.IM_CommPer,IM_Pcs,IM_Mtrs, " + Environment.NewLine;
                strSQL = strSQL + " M.IM_AgentCommPer,M.IM_DiscPer,M.IM_LRNo,M.IM_LRDate,M.IM_Transport,M.IM_Remarks2,M.IM_Remarks1,M.IM_PymtDays,IM_Note3,IM_PackingCharges,IM_DeliveryCharges,IM_GRAmt, " + Environment.NewLine;
                strSQL = strSQL + " IM_ASCommPer,IM_GTaxable,IM_GCGST,IM_GSGST,IM_GIGST,IM_GST,IM_RndOff," + Environment.NewLine;
                // RcvdAmt is the net amount plus IM_GrAmt, and PendingAmt is the bill amount minus
                // both. For example, a bill of 1000 with net 600 and GR 100 gives RcvdAmt 700 and
                // PendingAmt 300.
                strSQL = strSQL + "  M.IM_Year,M.IM_VchNo,M.IM_CommFlag,M.IM_Prefix,M.IM_GrNo,IM_RcvdDate,(IM_NetAmt + IM_GrAmt) RcvdAmt,(IM_BillAmt- IM_NetAmt - IM_GrAmt) PendingAmt" + Environment.NewLine;
                // account_master is joined five times, as aliases A to E, so that each of the five
                // account ids on the invoice gets its own name. AD gives the customer's city and
                // AD1 the supplier's.
                strSQL = strSQL + " ,I.IM_ItemName ItemName ,IM_CtPerson1,IM_Category, A.Am_AccName PartyNameCustomer, B.Am_AccName CustomerName ,C.Am_AccName PartyNameSupplier ,D.Am_AccName SupplierName, E.Am_AccName AgentName, AD.AD_City  City ,AD1.AD_City SuppCity " + Environment.NewLine;
                // The tables are listed with commas, so only the where conditions below pair up
                // their rows. An invoice with no matching account, account_detail or item row
                // drops out of the result.
                strSQL = strSQL + " from invoice_master M , account_master A, account_master B,  account_master C,account_master D,  account_detail AD,account_detail AD1 ,account_master E, items I" + Environment.NewLine;

                // invoice_transaction is joined only when a bale number is given. The same test
                // also guards the IT join condition, the IT_Desc4 filter and the group by, so all
                // four must stay in step.
                if (ObjInvoiceFilter.BaleNoTran != null & ObjInvoiceFilter.BaleNoTran != "")
                {
                    strSQL = strSQL + ", invoice_transaction IT";
                
                }

                strSQL = strSQL + " where  M.IM_CPartyId=A.AM_AccId and M.IM_CustId=B.AM_AccId  and M.IM_SPartyId=C.AM_AccId  and M.IM_SuppId=D.AM_AccId and M.IM_AgentId=E.AM_AccId  " + Environment.NewLine;

                if (ObjInvoiceFilter.BaleNoTran != null & ObjInvoiceFilter.BaleNoTran != "")
                {
                    strSQL = strSQL + " and M.IM_Id = IT.IT_Id ";
                
                }

                strSQL = strSQL + "  and M.IM_CustId = AD.AD_AccId and M.IM_HasteId = I.IM_ItemId" + Environment.NewLine;
                strSQL = strSQL + "  and M.IM_SuppId = AD1.AD_AccId " + Environment.NewLine;
                // Invoices with prefix SR, AC or ACP are always excluded, whatever filters are
                // set.
                strSQL = strSQL + " and M.IM_Prefix NOT IN ('SR','AC','ACP') " + Environment.NewLine;
                if (ObjInvoiceFilter.EditId > 0)
                {

                    strSQL = strSQL + " and  M.IM_Id = " + ObjInvoiceFilter.EditId;
                }
                else
                {
                    // Restricts rows to the company's current year only when the requested range
                    // lies wholly inside Company.FromDate..Company.ToDate. A range that reaches
                    // outside that period searches across years.
                    if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                    {
                        strSQL = strSQL + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";

                    }
                    

                    // This " and" joins onto the date condition written by whichever of the three
                    // DateType branches follows.
                    strSQL = strSQL + " and" + Environment.NewLine;
                    if (DateType.ToString() == "InvoiceDate")
                    {
                        strSQL = strSQL + "  M.IM_Date BETWEEN ('" + FDate + "') and ('" + TDate + "')" + Environment.NewLine;

                    }
                    else if (DateType.ToString() == "EntryDate")
                    {
                        strSQL = strSQL + " date(M.IM_EntryDate) BETWEEN ('" + FDate + "') and ('" + TDate + "')" + Environment.NewLine;

                    }
                    else if (DateType.ToString() == "DeliverDate")
                    {
                        strSQL = strSQL + " M.IM_DeliverDate BETWEEN ('" + FDate + "') and ('" + TDate + "')" + Environment.NewLine;

                    }

                    // For these numeric filters, zero means no filter. A discount percentage must
                    // be positive to apply, while any nonzero id is written into the SQL as a
                    // number.
                    if (ObjInvoiceFilter.Discper > 0)
                    {

                        strSQL = strSQL + " and M.IM_DiscPer =" + ObjInvoiceFilter.Discper + Environment.NewLine;

                    }

                    if (ObjInvoiceFilter.PartyId != 0)
                    {

                        strSQL = strSQL + " and M.IM_CPartyId=" + ObjInvoiceFilter.PartyId + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.CustId != 0)
                    {

                        strSQL = strSQL + " and M.IM_CustId=" + ObjInvoiceFilter.CustId + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.Cust2Id != 0)
                    {
                        strSQL = strSQL + " and M.IM_Cust2Id=" + ObjInvoiceFilter.Cust2Id + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.SuppId != 0)
                    {

                        strSQL = strSQL + " and M.IM_SuppId=" + ObjInvoiceFilter.SuppId + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.SuppPartyId != 0)
                    {

                        strSQL = strSQL + " and M.IM_SPartyId=" + ObjInvoiceFilter.SuppPartyId + Environment.NewLine;
                    }
                    // Multi-select id lists arrive as comma-separated strings, and "0" or an empty
                    // string means no filter. For example, "12, 15" becomes IN
                    // (@CustIds0,@CustIds1) with the values "12" and "15".
                    if (ObjInvoiceFilter.CustIds != null)
                    {
                        if ((ObjInvoiceFilter.CustIds != "0") && (ObjInvoiceFilter.CustIds != ""))
                        {
                            strSQL = strSQL + " and M.IM_CustId in (" + InParameters("CustIds", ObjInvoiceFilter.CustIds, prms) + ")" + Environment.NewLine;

                        }
                    }
                    if (ObjInvoiceFilter.CustPartyIds != null)
                    {
                        if ((ObjInvoiceFilter.CustPartyIds != "0") && (ObjInvoiceFilter.CustPartyIds != ""))
                        {
                            strSQL = strSQL + " and M.IM_CPartyId  in (" + InParameters("CustPartyIds", ObjInvoiceFilter.CustPartyIds, prms) + ")" + Environment.NewLine;

                        }
                    }
                    if (ObjInvoiceFilter.SuppIds != null)
                    {
                        if ((ObjInvoiceFilter.SuppIds != "0") && (ObjInvoiceFilter.SuppIds != ""))
                        {
                            strSQL = strSQL + " and M.IM_SuppId in (" + InParameters("SuppIds", ObjInvoiceFilter.SuppIds, prms) + ")" + Environment.NewLine;

                        }
                    }
                    if (ObjInvoiceFilter.SuppPartyIds != null)
                    {
                        if ((ObjInvoiceFilter.SuppPartyIds != "0") && (ObjInvoiceFilter.SuppPartyIds != ""))
                        {
                            strSQL = strSQL + " and M.IM_SPartyId in (" + InParameters("SuppPartyIds", ObjInvoiceFilter.SuppPartyIds, prms) + ")" + Environment.NewLine;

                        }
                    }                   
                    // "--All--" is the unfiltered choice. Any other station value must match
                    // IM_Remarks2 exactly.
                    if (ObjInvoiceFilter.StationType.ToString() != "--All--")
                    {

                        strSQL = strSQL + " and M.IM_Remarks2=@StationType" + Environment.NewLine;
                        prms.Add(new MySqlParameter("@StationType", ObjInvoiceFilter.StationType.ToString()));

                    }

                    if (ObjInvoiceFilter.AgentId != 0)
                    {

                        strSQL = strSQL + " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId + Environment.NewLine;

                    }
                    if (ObjInvoiceFilter.InvoiceNo != null && ObjInvoiceFilter.InvoiceNo != "")
                    {

                        strSQL = strSQL + " and M.IM_InvoiceNo=@InvoiceNo" + Environment.NewLine;
                        prms.Add(new MySqlParameter("@InvoiceNo", ObjInvoiceFilter.InvoiceNo));

                    }
                    if (ObjInvoiceFilter.Suffix != null && ObjInvoiceFilter.Suffix.ToString() != "")
                    {

                        // NOT IN with a single bound parameter excludes invoices whose prefix
                        // equals that one value.
                        strSQL = strSQL + " and M.IM_Prefix NOT IN (@Suffix)" + Environment.NewLine;
                        prms.Add(new MySqlParameter("@Suffix", ObjInvoiceFilter.Suffix));

                    }
                    if (ObjInvoiceFilter.RefNo != null & ObjInvoiceFilter.RefNo != "")
                    {
                        strSQL = strSQL + " and M.IM_RateListId= @RefNo" + Environment.NewLine;
                        prms.Add(new MySqlParameter("@RefNo", ObjInvoiceFilter.RefNo));
                    }
                    if (ObjInvoiceFilter.CommFlag != null && ObjInvoiceFilter.CommFlag.ToString() != "")
                    {

                        strSQL = strSQL + " and M.IM_CommFlag=@CommFlag" + Environment.NewLine;
                        prms.Add(new MySqlParameter("@CommFlag", ObjInvoiceFilter.CommFlag));

                    }

                    if (ObjInvoiceFilter.CtPerson1 != null & ObjInvoiceFilter.CtPerson1 != "")
                    {

                        // This clause and the Category clause start with a space but add no
                        // newline, so the next clause must also begin with a space.
                        strSQL = strSQL + " and M.IM_CtPerson1 = @CtPerson1";
                        prms.Add(new MySqlParameter("@CtPerson1", ObjInvoiceFilter.CtPerson1));
                    }
                    if (ObjInvoiceFilter.Category != null & ObjInvoiceFilter.Category != "")
                    {

                        strSQL = strSQL + " and M.IM_Category = @Category";
                        prms.Add(new MySqlParameter("@Category", ObjInvoiceFilter.Category));
                    }
                    // Logistic Fields

                    if (ObjInvoiceFilter.LRNo != "")
                    {
                        // The literal text "null" selects invoices whose LR number is stored as a
                        // single space. Any other value is a prefix match, so "LR1" matches "LR1",
                        // "LR10" and "LR123".
                        if (ObjInvoiceFilter.LRNo.ToString() == "null")
                        {
                            strSQL = strSQL + " and M.IM_LRNo  = ' ' " + Environment.NewLine;
                        }
                        else
                        {
                            strSQL = strSQL + " and M.IM_LRNo Like @LRNo" + Environment.NewLine;
                            prms.Add(new MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo + "%"));
                        }

                    }

                    if (ObjInvoiceFilter.TransportName != "")
                    {
                        // Same "null" convention as the LR number, but any other transport name
                        // must match exactly.
                        if (ObjInvoiceFilter.TransportName.ToString() == "null")
                        {
                            strSQL = strSQL + " and M.IM_Transport  = ' ' " + Environment.NewLine;
                        }
                        else
                        {
                            strSQL = strSQL + " and M.IM_Transport = @TransportName" + Environment.NewLine;
                            prms.Add(new MySqlParameter("@TransportName", ObjInvoiceFilter.TransportName));
                        }
                    }

                    // The city filter tests the customer's account_detail row (AD), and the
                    // supplier-city filter below tests AD1. Both use the same "null" convention.
                    if (ObjInvoiceFilter.City != null & ObjInvoiceFilter.City!= "")
                    { 

                        if (ObjInvoiceFilter.City.ToString()=="null")
                        {
                            strSQL = strSQL + " and AD.AD_City  = ' ' " + Environment.NewLine;
                        }
                        else
                        {
                            strSQL = strSQL + " and AD.AD_City  = @City" + Environment.NewLine;
                            prms.Add(new MySqlParameter("@City", ObjInvoiceFilter.City));
                        }
                    }

                    if (ObjInvoiceFilter.SuppCity != null & ObjInvoiceFilter.SuppCity != "")
                    {

                        if (ObjInvoiceFilter.SuppCity.ToString() == "null")
                        {
                            strSQL = strSQL + " and AD1.AD_City  = ' ' " + Environment.NewLine;
                        }
                        else
                        {
                            strSQL = strSQL + " and AD1.AD_City  = @SuppCity" + Environment.NewLine;
                            prms.Add(new MySqlParameter("@SuppCity", ObjInvoiceFilter.SuppCity));
                        }
                    }

                    // -1 means no bound. Both bounds are inclusive, so AmountFrom 500 and AmountTo
                    // 1000 keep bills of exactly 500 and exactly 1000.
                    if (ObjInvoiceFilter.AmountFrom != -1)
                    {

                        strSQL = strSQL + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + Environment.NewLine; ;

                    }
                    if (ObjInvoiceFilter.AmountTo != -1)
                    {

                        strSQL = strSQL + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + Environment.NewLine; ;

                    }

                    if (ObjInvoiceFilter.CustRefNo != null && ObjInvoiceFilter.CustRefNo.ToString() != "")
                    {

                        strSQL = strSQL + " and M.IM_CustRefNo=@CustRefNo" + Environment.NewLine;
                        prms.Add(new MySqlParameter("@CustRefNo", ObjInvoiceFilter.CustRefNo));

                    }
                    if (ObjInvoiceFilter.BillType != null & ObjInvoiceFilter.BillType != "")
                    {
                        // A bill is due when the invoice date plus IM_PymtDays days falls before
                        // DueDate. An invoice dated day 1 with 30 payment days falls due on day 31
                        // and is kept only if DueDate is later. The chain below also requires a
                        // positive pending amount.
                        if (ObjInvoiceFilter.BillType == "Due Bills")
                        {
                            strSQL = strSQL + " and date_Add(M.IM_Date,interval M.IM_PymtDays day) < '" + ObjInvoiceFilter.DueDate.ToString("yyyy-MM-dd") + "' " + Environment.NewLine; ;


                        }

                    }
                    // The bill type filters on the pending amount. "Paid Bills" needs it to be
                    // exactly 0, while "UnPaid Bills" and "Due Bills" need it above 0. "G.R.Bills"
                    // needs any positive IM_GrAmt, and other values add nothing.
                    if (ObjInvoiceFilter.BillType == "Paid Bills")
                    {
                        strSQL = strSQL + " and (IM_BillAmt- IM_NetAmt - IM_GrAmt) = 0 ";

                    }
                    else if (ObjInvoiceFilter.BillType == "UnPaid Bills" || ObjInvoiceFilter.BillType == "Due Bills")
                    {
                        strSQL = strSQL + " and  (IM_BillAmt- IM_NetAmt - IM_GrAmt) > 0 ";

                    }
                    else if (ObjInvoiceFilter.BillType == "G.R.Bills")
                    {
                        strSQL = strSQL + " and   IM_GrAmt > 0 ";

                    }

                    if (ObjInvoiceFilter.UserId > 0)
                    {

                        strSQL = strSQL + " and M.IM_UserId=" + ObjInvoiceFilter.UserId + Environment.NewLine;

                    }

                    if (ObjInvoiceFilter.BaleNoTran != null & ObjInvoiceFilter.BaleNoTran != "")
                    {

                        // IT_Desc4 holds the bale number that is matched against the joined
                        // transaction lines.
                        strSQL = strSQL + " and IT.IT_Desc4 = @BaleNoTran";
                        prms.Add(new MySqlParameter("@BaleNoTran", ObjInvoiceFilter.BaleNoTran));

                    }



                }
                // Grouping by IT_Id collapses the repeated invoice rows that arise when several
                // transaction lines of one invoice share the bale number. It sits outside the
                // EditId branch so that it follows the join in both cases.
                if (ObjInvoiceFilter.BaleNoTran != null & ObjInvoiceFilter.BaleNoTran != "")
                {

                    strSQL = strSQL + " group by IT.IT_Id";

                }

                // "InvNo" sorts by invoice date, then customer reference number, whatever the
                // DateType. Any other flag, or none, sorts by entry date when DateType is
                // EntryDate and by invoice date otherwise, then by invoice number.
                if (ObjInvoiceFilter.OrderByFlag != null)
                {
                    if ((ObjInvoiceFilter.OrderByFlag == "InvNo"))
                    {

                        if (DateType.ToString() == "EntryDate")
                        {
                            strSQL = strSQL + " Order By M.IM_Date, M.IM_CustRefNo " + Environment.NewLine;

                        }
                        else
                        {
                            strSQL = strSQL + " Order By M.IM_Date, M.IM_CustRefNo" + Environment.NewLine;

                        }

                    }
                    else
                    {
                        if (DateType.ToString() == "EntryDate")
                        {
                            strSQL = strSQL + " Order By M.IM_EntryDate, M.IM_InvoiceNo " + Environment.NewLine;

                        }
                        else
                        {
                            strSQL = strSQL + " Order By M.IM_Date, M.IM_InvoiceNo " + Environment.NewLine;

                        }
                    }
                }
                else
                {
                    if (DateType.ToString() == "EntryDate")
                    {
                        strSQL = strSQL + " Order By M.IM_EntryDate, M.IM_InvoiceNo " + Environment.NewLine;

                    }
                    else
                    {
                        strSQL = strSQL + " Order By M.IM_Date, M.IM_InvoiceNo " + Environment.NewLine;

                    }
                }
                dt = new DataTable();
                // The connection comes from objCmp. Every collected parameter is bound to the
                // select command before Fill runs the query and loads the rows into dt.
                cn = objCmp.ConnectForReader(0);
                MySqlDataAdapter da = new MySqlDataAdapter(strSQL, cn);
                da.SelectCommand.Parameters.AddRange(prms.ToArray());
                da.Fill(dt);
            }
            catch (Exception err)
            {
                // The log text names the class and method, as in "Err ~ InvoiceDL ~
                // ReadAll_InvoiceList_Agency_NKA1()  :   message Source : source". The exception
                // is not rethrown, so callers see only the message box and whatever dt holds at
                // that point.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Splits Ids on commas and adds one trimmed parameter per piece, then returns the joined
        /// parameter names for use inside an IN list. An empty piece, as in "1,,2", still becomes a
        /// parameter holding an empty string. Each call that shares prms needs a different Name so
        /// the generated names stay unique.
        /// </summary>
        private String InParameters(String Name, String Ids, List<MySqlParameter> prms)
        {
            String[] parts = Ids.Split(',');
            List<String> names = new List<String>();
            for (int k = 0; k < parts.Length; k++)
            {
                // The name is built from Name and the position of the piece. For example,
                // "SuppIds" with "4,7" gives @SuppIds0 and @SuppIds1 and returns
                // "@SuppIds0,@SuppIds1".
                String pName = "@" + Name + k;
                names.Add(pName);
                prms.Add(new MySqlParameter(pName, parts[k].Trim()));
            }
            return String.Join(",", names);
        }
    }
}
