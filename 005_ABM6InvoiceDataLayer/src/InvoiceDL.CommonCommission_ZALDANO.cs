/*
 * Builds and runs a filtered invoice report query that adds each invoice's paid common commission,
 * and recalculates challan cleared flags after a sales order edit. The report method builds one
 * SQL string from the filter object. Text filters become parameters on the same command, while
 * ids, amounts and dates are written straight into the text, and the result fills the caller's
 * DataTable. The challan method reads each challan line, compares it with invoice quantities,
 * writes line flags, then sets the challan header flag from a count of lines still open. Both
 * methods report errors in a message box and the exception log instead of rethrowing.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;
using LorraTor;
using System.Windows.Forms;
using Weldano;
using ABM6_Item;
using ABM6_Voucher;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        #region "Select"
        /// <summary>
        /// Replaces the caller's DataTable with the invoice rows that match the filter, each with
        /// CommId and PaidComm columns. If an exception is thrown before the fill, the caller keeps
        /// the empty table created at the start. DateType picks which invoice date the
        /// FromDate/ToDate range applies to. ObjInvoiceFilter.DateType1 separately picks a payment
        /// or cheque date range from RFromDate/RToDate.
        /// </summary>
        public void ReadAll_InvoiceList_Agency_Common_Commission(InvoiceFilter ObjInvoiceFilter, string DateType, string RFlag, ref DataTable dt)
        {
            try
            {
                dt = new DataTable();
                MySqlCommand cmdSelect = new MySqlCommand();
                // The yyyy-MM-dd form lets MySQL read the text as a date literal. These two
                // strings serve only the main invoice date range; the received, payment and cheque
                // ranges format RFromDate/RToDate inline.
                string Str_FromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string Str_ToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // The outer SELECT wraps the filtered invoice query as derived table A. This lets
                // the commission join and its status filter apply to it, and the outer query
                // orders the rows again. CommId and PaidComm fall back to 0 for invoices with no
                // 'AC' transactions.
                string str = " select A.*,ifnull(D.IT_RefId,0) CommId,ifnull(D.PaidComm,0) PaidComm from ( " + Environment.NewLine;

                // Derived columns: RcvdAmt = NetAmt + GrAmt, PendingAmt = BillAmt - NetAmt -
                // GrAmt, PymtAmt = Chrg1Amt + Chrg8Amt. For example, bill 1000, net 700 and GR 100
                // give RcvdAmt 800 and PendingAmt 200.
                str = str + " select M.IM_ID,M.IM_InvoiceNo,M.IM_EntryDate ,M.IM_Date,M.IM_CustRefNo,M.IM_CPartyId,M.IM_CustId, " + Environment.NewLine;
                str = str + " M.IM_SCommType,M.IM_SPartyId,M.IM_SuppId,M.IM_AgentId,M.IM_BillAmt,M.IM_NetAmt,M.IM_CommPer, " + Environment.NewLine;
                str = str + " M.IM_AgentCommPer,M.IM_LRNo,M.IM_LRDate,M.IM_Transport,M.IM_Remarks2,M.IM_Remarks1,M.IM_PymtDays,IM_Note3,IM_PackingCharges,IM_DeliveryCharges,IM_GRAmt, " + Environment.NewLine;
                str = str + " M.IM_Chrg1Amt,M.IM_Chrg2Amt,M.IM_Chrg3Amt,M.IM_Chrg4Amt,M.IM_Chrg5Amt,M.IM_Chrg6Amt,M.IM_Chrg7Amt,M.IM_Chrg8Amt,M.IM_Chrg9Amt,M.IM_Chrg10Amt, " + Environment.NewLine;
                str = str + "  M.IM_Year,M.IM_VchNo,M.IM_CommFlag,M.IM_Prefix,M.IM_GrNo,IM_RcvdDate,(IM_NetAmt + IM_GrAmt) RcvdAmt,(IM_BillAmt- IM_NetAmt - IM_GrAmt) PendingAmt ,(IM_Chrg1Amt + IM_Chrg8Amt) PymtAmt " + Environment.NewLine;
                str = str + " , A.Am_AccName PartyNameCustomer, B.Am_AccName CustomerName ,C.Am_AccName PartyNameSupplier ,D.Am_AccName SupplierName, E.Am_AccName AgentName, AD.AD_City  City ,AD1.AD_City SuppCity " + Environment.NewLine;
                // account_master is listed five times (A to E) for customer party, customer,
                // supplier party, supplier and agent, and account_detail twice for customer and
                // supplier city. These aliases live only inside the derived table, so the outer A
                // and D do not clash with them.
                str = str + " from invoice_master M , account_master A, account_master B,  account_master C,account_master D,  account_detail AD,account_detail AD1 ,account_master E" + Environment.NewLine;

                // Payment and cheque date modes add the reference tables to the FROM list here.
                // Their join conditions are added to the WHERE clause further down, so both
                // branches must stay in step.
                if (ObjInvoiceFilter.DateType1 == "PymtDate")

                    str += " ,reference R ";
                else if (ObjInvoiceFilter.DateType1 == "ChqDate")

                    str += ",reference R  ,reference_details RD ";

                // All joins are inner joins written in WHERE, so an invoice missing any of the
                // five account rows or either city row drops out of the report.
                str = str + " where  M.IM_CPartyId=A.AM_AccId and M.IM_CustId=B.AM_AccId  and M.IM_SPartyId=C.AM_AccId  and M.IM_SuppId=D.AM_AccId and M.IM_AgentId=E.AM_AccId  " + Environment.NewLine;

                str = str + "  and M.IM_CustId = AD.AD_AccId " + Environment.NewLine;
                str = str + "  and M.IM_SuppId = AD1.AD_AccId " + Environment.NewLine;

                if (ObjInvoiceFilter.DateType1 == "PymtDate")
                {
                    str += "  and  R.R_Type = 'PYMT'";
                    str += "  and  R.R_RefId =M.IM_Id";

                    // Payment mode keeps invoices that have a 'PYMT' reference dated inside
                    // RFromDate to RToDate. These are the same fields the received-date filter
                    // uses.
                    str += " and date(R.R_Date) BETWEEN ('" + ObjInvoiceFilter.RFromDate.ToString("yyyy-MM-dd") + "') and ('" + ObjInvoiceFilter.RToDate.ToString("yyyy-MM-dd") + "')" + Environment.NewLine;
                }
                else if (ObjInvoiceFilter.DateType1 == "ChqDate")
                {
                    // Cheque mode links each reference to its detail rows by id and type and
                    // filters on the detail date instead of the reference date.
                    str += " and RD.RD_Id = R.R_Id  and R.R_Type =RD.RD_Type  and  R.R_Type = 'PYMT'";
                    str += "  and  R.R_RefId =M.IM_Id";

                    str += " and date(RD.RD_Date) BETWEEN ('" + ObjInvoiceFilter.RFromDate.ToString("yyyy-MM-dd") + "') and ('" + ObjInvoiceFilter.RToDate.ToString("yyyy-MM-dd") + "')" + Environment.NewLine;
                }


                // Invoices with prefix AC or ACP are always left out of this report.
                str = str + " and M.IM_Prefix  != 'AC' and M.IM_Prefix  != 'ACP'" + Environment.NewLine;

                // The year condition is added only when the whole requested range falls inside the
                // company period. A range that reaches outside it searches every year.
                if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                {
                    str += " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                }
                // Any DateType other than these three adds no invoice date condition at all.
                if (DateType.ToString() == "InvoiceDate")
                {
                    str += " and M.IM_Date BETWEEN ('" + Str_FromDate + "') and ('" + Str_ToDate + "')" + Environment.NewLine;
                }
                else if (DateType.ToString() == "EntryDate")
                {
                    str += "and M.IM_EntryDate BETWEEN ('" + Str_FromDate + "') and ('" + Str_ToDate + "')" + Environment.NewLine;
                }
                else if (DateType.ToString() == "DeliverDate")
                {
                    str += "and M.IM_DeliverDate BETWEEN ('" + Str_FromDate + "') and ('" + Str_ToDate + "')" + Environment.NewLine;
                }

                if (ObjInvoiceFilter.Receiveddtflag)
                {
                    str += " and date(M.IM_RcvdDate) BETWEEN ('" + ObjInvoiceFilter.RFromDate.ToString("yyyy-MM-dd") + "') and ('" + ObjInvoiceFilter.RToDate.ToString("yyyy-MM-dd") + "')";
                }
                // Text filters are skipped when null or empty and otherwise bound as parameters.
                // Numeric ids below use 0 to mean no filter and are written into the SQL text.
                if (ObjInvoiceFilter.subAgentCommFlag != null && ObjInvoiceFilter.subAgentCommFlag != "")
                {
                    str += " and M.IM_SCommType=@SCommType" + Environment.NewLine;
                    cmdSelect.Parameters.AddWithValue("@SCommType", ObjInvoiceFilter.subAgentCommFlag);
                }
                if (ObjInvoiceFilter.PartyId != 0)
                {
                    str += " and M.IM_CPartyId=" + ObjInvoiceFilter.PartyId + Environment.NewLine;

                }
                if (ObjInvoiceFilter.CustId != 0)
                {
                    str += " and M.IM_CustId=" + ObjInvoiceFilter.CustId + Environment.NewLine;
                }
                if (ObjInvoiceFilter.Cust2Id != 0)
                {
                    str += " and M.IM_Cust2Id=" + ObjInvoiceFilter.Cust2Id + Environment.NewLine;
                }
                if (ObjInvoiceFilter.SuppId != 0)
                {
                    str += " and M.IM_SuppId=" + ObjInvoiceFilter.SuppId + Environment.NewLine;
                }
                if (ObjInvoiceFilter.SuppPartyId != 0)
                {
                    str += " and M.IM_SPartyId=" + ObjInvoiceFilter.SuppPartyId + Environment.NewLine;
                }
                // "--All--" turns the station filter off; otherwise the station is matched against
                // IM_Remarks2.
                if (ObjInvoiceFilter.StationType.ToString() != "--All--")
                {
                    str += " and M.IM_Remarks2=@StationType" + Environment.NewLine;
                    cmdSelect.Parameters.AddWithValue("@StationType", ObjInvoiceFilter.StationType.ToString());
                }
                if (ObjInvoiceFilter.AgentId != 0)
                {
                    str += " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId + Environment.NewLine;
                }
                if (ObjInvoiceFilter.InvoiceNo != null && ObjInvoiceFilter.InvoiceNo != "")
                {
                    str += " and M.IM_InvoiceNo=@InvoiceNo" + Environment.NewLine;
                    cmdSelect.Parameters.AddWithValue("@InvoiceNo", ObjInvoiceFilter.InvoiceNo);

                }

                if (ObjInvoiceFilter.Suffix != null && ObjInvoiceFilter.Suffix.ToString() != "")
                {
                    // The whole Suffix string is bound as a single value, so NOT IN excludes only
                    // the prefix exactly equal to that string.
                    str += " and M.IM_Prefix NOT IN (@Suffix)" + Environment.NewLine;
                    cmdSelect.Parameters.AddWithValue("@Suffix", ObjInvoiceFilter.Suffix.ToString());
                }

                if (ObjInvoiceFilter.CommFlag != null && ObjInvoiceFilter.CommFlag.ToString() != "")
                {
                    str += " and M.IM_CommFlag=@CommFlag" + Environment.NewLine;
                    cmdSelect.Parameters.AddWithValue("@CommFlag", ObjInvoiceFilter.CommFlag);
                }
                if (ObjInvoiceFilter.Category != null && ObjInvoiceFilter.Category != "")
                {
                    str += " and M.IM_Category = @Category";
                    cmdSelect.Parameters.AddWithValue("@Category", ObjInvoiceFilter.Category);
                }
                if (ObjInvoiceFilter.CtPerson1 != null && ObjInvoiceFilter.CtPerson1 != "")
                {
                    str += " and M.IM_CtPerson1 = @CtPerson1";
                    cmdSelect.Parameters.AddWithValue("@CtPerson1", ObjInvoiceFilter.CtPerson1);
                }

                // The literal text "null" selects invoices whose LR number is a single space. Any
                // other non-empty text is a prefix match, so "12" matches "123". Transport and the
                // two cities below follow the same "null" rule but use exact matches.
                if (ObjInvoiceFilter.LRNo != "")
                {
                    if (ObjInvoiceFilter.LRNo.ToString() == "null")
                        str += " and M.IM_LRNo  = ' ' " + Environment.NewLine; 
                    else
                    {
                        str += " and M.IM_LRNo Like CONCAT(@LRNo, '%')" + Environment.NewLine;
                        cmdSelect.Parameters.AddWithValue("@LRNo", ObjInvoiceFilter.LRNo);
                    }
                }

                if (ObjInvoiceFilter.TransportName != "")
                {
                    if (ObjInvoiceFilter.TransportName.ToString() == "null")
                        str += " and M.IM_Transport  = ' ' " + Environment.NewLine;
                    else
                    {
                        str += " and M.IM_Transport = @Transport" + Environment.NewLine;
                        cmdSelect.Parameters.AddWithValue("@Transport", ObjInvoiceFilter.TransportName);
                    }
                }

                if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City != "")
                {
                    if (ObjInvoiceFilter.City.ToString() == "null")
                        str += " and AD.AD_City  = ' ' " + Environment.NewLine;
                    else
                    {
                        str += " and AD.AD_City  = @City" + Environment.NewLine;
                        cmdSelect.Parameters.AddWithValue("@City", ObjInvoiceFilter.City);
                    }
                }

                if (ObjInvoiceFilter.SuppCity != null && ObjInvoiceFilter.SuppCity != "")
                {
                    if (ObjInvoiceFilter.SuppCity.ToString() == "null")
                        str += " and AD1.AD_City  = ' ' " + Environment.NewLine;
                    else
                    {
                        str += " and AD1.AD_City  = @SuppCity" + Environment.NewLine;
                        cmdSelect.Parameters.AddWithValue("@SuppCity", ObjInvoiceFilter.SuppCity);
                    }
                }

                // -1 means no bound. Both bounds are inclusive on IM_BillAmt.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    str += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + Environment.NewLine;
                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    str += " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + Environment.NewLine;
                }
                if (ObjInvoiceFilter.CustRefNo != null && ObjInvoiceFilter.CustRefNo.ToString() != "")
                {
                    str += " and M.IM_CustRefNo=@CustRefNo" + Environment.NewLine;
                    cmdSelect.Parameters.AddWithValue("@CustRefNo", ObjInvoiceFilter.CustRefNo);
                }
                if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType != "")
                {
                    // An invoice is due once invoice date plus IM_PymtDays is on or before
                    // DueDate. With 30 payment days it becomes due when DueDate reaches 30 days
                    // after IM_Date. Due Bills also needs a positive pending amount, added just
                    // below.
                    if (ObjInvoiceFilter.BillType == "Due Bills")
                    {
                        str += " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "' " + Environment.NewLine;

                    }
                }
                // Paid means the pending amount is zero or less. For example, bill 1000, net 900
                // and GR 100 give 0, so the invoice counts as paid. Any other BillType adds no
                // condition here.
                if (ObjInvoiceFilter.BillType == "Paid Bills")
                {
                    str += " and (IM_BillAmt- IM_NetAmt - IM_GrAmt) <= 0 ";
                }
                else if (ObjInvoiceFilter.BillType == "UnPaid Bills" || ObjInvoiceFilter.BillType == "Due Bills")
                {
                    str += " and  (IM_BillAmt- IM_NetAmt - IM_GrAmt) > 0 ";
                }
                else if (ObjInvoiceFilter.BillType == "G.R.Bills")
                {
                    str += " and   IM_GrAmt > 0 ";
                }
                if (ObjInvoiceFilter.UserId > 0)
                {
                    str += " and M.IM_UserId=" + ObjInvoiceFilter.UserId + Environment.NewLine;
                }
                // In payment and cheque modes several reference or detail rows can match one
                // invoice. Grouping by reference id and reference row leaves one row per invoice
                // and payment reference.
                if (ObjInvoiceFilter.DateType1 == "ChqDate" || ObjInvoiceFilter.DateType1 == "PymtDate")
                    str += " group by R.R_RefId,R.R_Id ";
                // This inner ordering does not decide the final row order, because a derived
                // table's order does not carry through to the outer query. The outer ORDER BY
                // added after the commission join sets the order returned.
                if (ObjInvoiceFilter.OrderByFlag != null)
                {
                    if (ObjInvoiceFilter.OrderByFlag == "InvNo")
                    {
                        if (DateType.ToString() == "EntryDate")
                            str += " Order By M.IM_Date, M.IM_CustRefNo " + Environment.NewLine;
                        else
                            str += " Order By M.IM_Date, M.IM_CustRefNo" + Environment.NewLine;
                    }
                    else
                    {
                        if (DateType.ToString() == "EntryDate")
                            str += " Order By M.IM_EntryDate, M.IM_InvoiceNo " + Environment.NewLine;
                        else
                            str += " Order By M.IM_Date, M.IM_InvoiceNo " + Environment.NewLine;
                    }
                }
                else
                {
                    if (DateType.ToString() == "EntryDate")
                        str += " Order By M.IM_EntryDate, M.IM_InvoiceNo " + Environment.NewLine;
                    else
                        str += " Order By M.IM_Date, M.IM_InvoiceNo " + Environment.NewLine;
                }
                
                // Closes derived table A. From here on, A.* is one filtered invoice row.
                str += " ) A  ";

                // Join the paid common commission per invoice and filter by its status
                str += " left join (select IT_RefId,sum(IT_InvQty) PaidComm from invoice_transaction where IT_RefType = 'AC' group by IT_RefId) D on  A.IM_Id = D.IT_RefId  ";
                // "T" keeps only invoices with commission rows. "F" keeps invoices without them
                // whose IM_Chrg2Amt differs from the bill amount. Any other value returns both
                // kinds.
                if (ObjInvoiceFilter.CommBillStatus == "T")
                {
                    str += "  where ifnull(D.IT_RefId,0) > 0 ";                
                }
                else if (ObjInvoiceFilter.CommBillStatus == "F")
                {
                    str += "  where ifnull(D.IT_RefId,0) = 0 " + " and IM_Chrg2Amt != im_billamt";
                }
                // Mirrors the inner ordering choice. InvNo orders by invoice date and customer ref
                // no; otherwise rows are ordered by entry date or invoice date, then invoice
                // number.
                str += ObjInvoiceFilter.OrderByFlag == "InvNo" ? " Order By A.IM_Date, A.IM_CustRefNo " : DateType.ToString() == "EntryDate" ? " Order By A.IM_EntryDate, A.IM_InvoiceNo " : " Order By A.IM_Date, A.IM_InvoiceNo ";

                dt = new DataTable();

                cn = objCmp.ConnectForReader(0);
                cmdSelect.CommandText = str;
                cmdSelect.Connection = cn;
                // The command carries every parameter added above, so the text and the parameter
                // list must be built on the same cmdSelect.
                MySqlDataAdapter dad = new MySqlDataAdapter(cmdSelect);
                dad.Fill(dt);
            }
            catch (Exception ex)
            {
                // Errors are shown to the user and logged, and the method returns normally, so
                // callers cannot tell an error from an empty result.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Recomputes the cleared flags of every line of one challan that belongs to the edited
        /// order, then the challan header's flag. Returns 1 when all statements run and 0 after any
        /// exception.
        /// </summary>
        public int UpdateChallanClearSalesOrderChange_ZALDANO(long EditOrderId, long challanId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string str = "Select * from  challan_transaction where  IT_Id = " + challanId + " and it_orderid = " + EditOrderId + " ";
                MySqlCommand cmd = new MySqlCommand(str, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                double oldOrderQty = 0;
                int InvCount = 0;
                long itemId = 0;

                while (dr.Read())
                {
                    // Each challan line starts with Extra1 "F"; flag is set from the invoice
                    // comparison below.
                    InvCount = 0;
                    string InvQtyCheck = "";
                    string Extra1 = "F";
                    string flag = "";
                    itemId = Convert.ToInt64(dr["IT_ItemId"].ToString());
                    oldOrderQty = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    int srNo = Convert.ToInt16(dr["IT_SrNo"].ToString());
                    InvQtyCheck = dr["IT_ManualCleared"].ToString();
                    // The line's it_flag is matched against invoice transactions' it_extra2 and
                    // also picks the exact challan line in the update.
                    long salesFlag = Convert.ToInt64(dr["it_flag"].ToString());


                    // A different connection index is used for the nested query while the outer
                    // reader on index 0 is still reading.
                    cn = objCmp.ConnectForReader(1);



                    // Two single-row aggregates are cross joined, so this query always returns
                    // exactly one row. Invoice counts this order, item and serial's invoice lines
                    // marked it_extra1 'T' on any challan. InvoiceQty sums pcs invoiced against
                    // this challan with matching it_extra2 and it_flag 0.
                    string invstr = " select * from   (select count(*) Invoice from invoice_transaction where      IT_OrderId =  " + EditOrderId + " and IT_ItemId = " + itemId + "  and IT_SrNo = " + srNo + " and it_extra1 = 'T')IT Cross Join  (select  sum(it_pcs) InvoiceQty from invoice_transaction where     IT_ChallanId = " + challanId + "  and  IT_OrderId =  " + EditOrderId + " and IT_ItemId = " + itemId + "  and IT_SrNo = " + srNo + " and it_extra2 = " + salesFlag + " and it_flag = 0   )IT1   ";
                    MySqlCommand invcmd = new MySqlCommand(invstr, cn);
                    MySqlDataReader invdr = invcmd.ExecuteReader();
                    while (invdr.Read())
                    {
                        double DelQtyInv = 0;
                        InvCount = int.Parse(invdr["Invoice"].ToString());
                        // SUM over no rows gives NULL, which reads as an empty string, so
                        // DelQtyInv stays 0 and the line is not cleared.
                        if (invdr["InvoiceQty"].ToString() != "" && invdr["InvoiceQty"] != null)
                            DelQtyInv = Convert.ToDouble(invdr["InvoiceQty"].ToString());

                        // A line is cleared once the invoiced pcs cover its pcs. With 10 pcs on
                        // the challan, 10 invoiced gives "T" and 6 gives "F".
                        if (oldOrderQty <= DelQtyInv)
                        {
                            flag = "T";
                        }
                        else
                        {
                            flag = "F";
                        }
                        // IT_ManualCleared becomes "T" if any matching invoice line carries
                        // it_extra1 'T', whatever the quantities are.
                        if (InvCount > 0)
                        {
                            Extra1 = "T";
                        }

                        // A third connection index runs the update while both readers are open.
                        cn = objCmp.ConnectForReader(2);
                        // Writes both flags back to the one line identified by order, challan,
                        // serial, item and flag.
                        string modifyquery = "Update  challan_transaction set It_Cleared ='" + flag + "' , IT_manualCleared = '" + Extra1 + "' where it_orderid = " + EditOrderId + " and It_Id = " + challanId + " and it_srno = " + srNo + " and IT_ItemId = " + itemId + " and it_flag = " + salesFlag + " ";
                        MySqlCommand cmdmodifyid = new MySqlCommand(modifyquery, cn);
                        cmdmodifyid.ExecuteNonQuery();
                    }
                    invdr.Close();

                }
                dr.Close();
                cn = objCmp.ConnectForReader(0);
                // Counts this challan's lines still open under both flags. For example, three
                // lines with one still "F"/"F" give 1, so the header is set to "F". Zero sets it
                // to "T".
                string orderItemCountStr = "select count(*) from challan_transaction where it_orderid = " + EditOrderId + " and IT_Id= " + challanId + " and IT_Cleared !='T' and IT_ManualCleared != 'T'";
                MySqlCommand orderItemCountcmd = new MySqlCommand(orderItemCountStr, cn);
                int OrderItemCount = int.Parse(orderItemCountcmd.ExecuteScalar().ToString());

                if (OrderItemCount == 0)
                {
                    string sql = "Update  challan_master set IM_Cleared ='T' where IM_Id = " + challanId + " ";
                    MySqlCommand cmdmodify = new MySqlCommand(sql, cn);
                    cmdmodify.ExecuteNonQuery();
                }
                else
                {
                    string sql = "Update  challan_master set IM_Cleared ='F' where IM_Id = " + challanId + " ";
                    MySqlCommand cmdmodify = new MySqlCommand(sql, cn);
                    cmdmodify.ExecuteNonQuery();
                }
                return 1;
            }
            catch (Exception ex)
            {
                // Updates that ran before the exception stay applied; the method only logs the
                // error and returns 0.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        #endregion
    }
}
