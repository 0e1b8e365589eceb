/*
 * Lists jobwork "cutting in" documents that match an InvoiceFilter, and deletes a dyeing-in
 * document together with its stock effects. The read builds one SQL statement: jobwork_master is
 * joined to its account names, the worker's city and per-document piece totals, then left-joined
 * to receipts with prefix 'JO-S' that point back to each document through IT_RefId, and each row
 * becomes a Defination.Jobwork. The delete first reads the document's IM_RefId, then removes
 * master, transaction and stock rows, recalculates stock for each affected item, removes 'JO'
 * stock references and passes the saved reference id to update_JobOut_Clear_Dyeing. Both methods
 * use the connection field cn obtained from objCmp, and report failures through LogMessage, a
 * message box and oGlobal.objLog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MySql.Data.MySqlClient;
using Weldano;
using LorraTor;
using ABM6_Item;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Invoice.DataLayer;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection.Emit;
using ABM6_Invoice.Defination;
using ABM6_Reference;


namespace ABM6_Invoice.DataLayer
{
    #region JobWork DL
    public partial class JobworkDL
    {

        /// <summary>
        /// Returns one Jobwork per master row that has transaction rows and matches every active
        /// filter, ordered by date, then IM_InvNo, then IM_InvoiceNo; returns null after logging if
        /// any step throws.
        /// </summary>
        public List<Defination.Jobwork> ReadAll_JobworkCuttingIn(InvoiceFilter ObjInvoiceFilter)
        {
            {
                List<Defination.Jobwork> lstDetails = null;
                string _sql = "";
                string fromdate, todate;
                MySqlCommand cmd;
                MySqlDataReader dr;
                Defination.Jobwork IJobWork_Details;

                try
                {
                    {
                        cn = objCmp.ConnectForReader(0);
                        lstDetails = new List<Defination.Jobwork>();

                        _sql = "";

                        // Dates are formatted as yyyy-MM-dd so they can be embedded as MySQL date
                        // literals in the BETWEEN clause below.
                        fromdate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                        todate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                        _sql = " select *  from ( ";
                        _sql = _sql + "  select M.*,TB.*, A.Am_AccName WorkerName ,B.AM_AccName SuppName, C.AD_City City,D.AM_AccName SalesAcc  ";
                        _sql = _sql + "  from jobwork_master M, account_master A, account_master B,account_detail C,account_master D , ";
                        // TB collapses jobwork_transaction to one row of piece sums per document
                        // id; because it is inner-joined, a master with no transaction rows never
                        // appears in the result.
                        _sql = _sql + "   (select sum(IT_Pcs) totalQty,sum(IT_RcvdPcs) RcvdPcs,sum(IT_DamagedPCS) DamagedPcs,sum(IT_SortedPcs) SortedPcs,sum(IT_TotalPcs) TotalPcs, Sum(IT_InvQty) InvQty, Sum(IT_PTS) TotalFaint, IT_Id  from jobwork_transaction group by IT_ID) TB ";
                        _sql = _sql + " where  M.IM_CustId=A.AM_AccId  and M.IM_SuppId= B.Am_AccId and TB.IT_Id = M.IM_Id     ";
                        _sql = _sql + "  and M.IM_CustId = C.AD_AccId  and M.IM_SalesAccId = D.AM_AccID ";

                        // FilterAccType decides which master column CustId is matched against:
                        // "Worker" matches IM_CustId and "Supplier" matches IM_SuppId; any other
                        // value, or a CustId of 0, adds no account condition.
                        if (ObjInvoiceFilter.FilterAccType != null)
                        {
                            if (ObjInvoiceFilter.FilterAccType.ToString() == "Worker")
                            {
                                if (ObjInvoiceFilter.CustId != 0)
                                {
                                    _sql = _sql + " and M.IM_CustId=" + ObjInvoiceFilter.CustId + "";
                                }
                            }
                            else if (ObjInvoiceFilter.FilterAccType.ToString() == "Supplier")
                            {
                                if (ObjInvoiceFilter.CustId != 0)
                                {
                                    _sql = _sql + " and M.IM_SuppId=" + ObjInvoiceFilter.CustId + "";
                                }
                            }

                        }

                        // An Id of zero or less means "any document"; a positive Id narrows the
                        // result to that single master row.
                        if (ObjInvoiceFilter.Id > 0)
                        {
                            _sql = _sql + " and M.IM_Id = " + ObjInvoiceFilter.Id + "";
                        }

                        // A non-empty InvoiceNo only switches the range filter on; the bounds
                        // themselves come from strStartNum and strEndNum through @StartNum and
                        // @EndNum, and the comparison is on IM_InvoiceNo as stored.
                        if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                        {
                            _sql = _sql + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                        }
                        if (ObjInvoiceFilter.ChallanNo.ToString() != "")
                        {
                            _sql = _sql + " and M.IM_ChallanNo = @ChallanNo";
                        }
                        if (ObjInvoiceFilter.InvType != null)
                        {
                            if (ObjInvoiceFilter.InvType.ToString() != "")
                            {
                                _sql = _sql + " and M.IM_Prefix = @InvType";
                            }
                        }

                        if (ObjInvoiceFilter.Suffix != null)
                        {
                            if (ObjInvoiceFilter.Suffix.ToString() != "")
                            {
                                _sql = _sql + " and M.IM_Suffix = @Suffix";
                            }
                        }

                        // -1 is the "no bound" value for both AmountFrom and AmountTo, so either
                        // side of the IM_BillAmt range can be left open independently; both bounds
                        // are inclusive.
                        if (ObjInvoiceFilter.AmountFrom != -1)
                        {
                            _sql = _sql + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + "";
                        }

                        if (ObjInvoiceFilter.AmountTo != -1)
                        {
                            _sql = _sql + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + "";
                        }

                        if (ObjInvoiceFilter.SalesAccIds != null)
                        {
                            if (ObjInvoiceFilter.SalesAccIds.Length > 0)
                            {
                                // The comma-separated id string is split, empty entries are
                                // dropped and each part is trimmed and parsed as a long before
                                // being rejoined, so "12, 15,,20" becomes "12,15,20"; a part that
                                // is not a number throws, and the method then returns null through
                                // the catch block.
                                string salesAccIdList = string.Join(",", ObjInvoiceFilter.SalesAccIds.ToString()
                                    .Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                                    .Select(s => long.Parse(s.Trim())));
                                _sql = _sql + " and M.IM_SalesAccId in (" + salesAccIdList + ")";
                            }
                        }

                        if (ObjInvoiceFilter.UserId > 0)
                        {
                            _sql = _sql + " and M.IM_UserId =" + ObjInvoiceFilter.UserId + "";
                        }

                        // The IM_Year condition is added only when the whole filter range lies
                        // within Company.FromDate to Company.ToDate; a range reaching outside it
                        // matches documents of any year that fall between the dates.
                        if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                        {
                            _sql = _sql + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                        }

                        // date() drops the time part of IM_Date, so both endpoints are whole days
                        // and inclusive; this date condition is always applied.
                        _sql = _sql + "  and  date(M.IM_Date) BETWEEN  ('" + fromdate + "') and ('" + todate + "')  ";

                        _sql = _sql + " ) A Left join ";
                        // B groups 'JO-S' transactions by the id they reference, giving the
                        // distinct receiving invoice numbers joined with commas and the total
                        // pieces received against each document.
                        _sql = _sql + "   ( select Group_Concat(distinct(IM_InvoiceNo)) JobInNO,IT_RefId RefId,sum(IT_Pcs)   JobOutRcvdPcs ";
                        _sql = _sql + "  from jobwork_master IM ,jobwork_transaction IT where  IM.IM_Prefix = 'JO-S' and IM.IM_Id = IT.IT_Id ";
                        // The left join keeps documents with no 'JO-S' receipt yet; for them
                        // JobInNO and JobOutRcvdPcs come back as NULL.
                        _sql = _sql + "  group by IT.IT_RefId) B on  A.IM_Id= B.RefId Order By A.IM_Date, A.IM_InvNo,A.IM_InvoiceNo  ";

                        cmd = new MySqlCommand(_sql, cn);
                        // All five parameters are added on every call, even when their placeholder
                        // was not appended to the SQL, so the statement text alone decides which
                        // ones take effect.
                        cmd.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum);
                        cmd.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum);
                        cmd.Parameters.AddWithValue("@ChallanNo", Convert.ToString(ObjInvoiceFilter.ChallanNo));
                        cmd.Parameters.AddWithValue("@InvType", Convert.ToString(ObjInvoiceFilter.InvType));
                        cmd.Parameters.AddWithValue("@Suffix", Convert.ToString(ObjInvoiceFilter.Suffix));
                        dr = cmd.ExecuteReader();
                        while (dr.Read())
                        {
                            IJobWork_Details = new Defination.Jobwork();

                            // Numeric columns go through ToString and Convert, so a NULL value
                            // becomes an empty string and raises a FormatException, which abandons
                            // the whole list; only the date columns below are guarded against
                            // empty values.
                            IJobWork_Details.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                            IJobWork_Details.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                            IJobWork_Details.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                            IJobWork_Details.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                            IJobWork_Details.Type__IM_Type = dr["IM_Type"].ToString();
                            IJobWork_Details.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                            IJobWork_Details.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                            IJobWork_Details.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                            // The reader returns DBNull rather than null for a NULL column, so it
                            // is the empty-string test that skips a missing date and leaves the
                            // property at its default.
                            if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                            {
                                IJobWork_Details.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());

                            }
                            IJobWork_Details.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                            if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                            {
                                IJobWork_Details.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());

                            }
                            IJobWork_Details.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                            IJobWork_Details.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                            if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                            {
                                IJobWork_Details.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());

                            }
                            IJobWork_Details.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                            if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                            {
                                IJobWork_Details.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());

                            }
                            IJobWork_Details.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                            IJobWork_Details.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                            IJobWork_Details.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                            IJobWork_Details.NoOFBale__IM_NoOfBale = Int32.Parse(dr["IM_NoOfBale"].ToString());
                            IJobWork_Details.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                            IJobWork_Details.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                            IJobWork_Details.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                            IJobWork_Details.CustomerId__IM_CustId = Int32.Parse(dr["IM_CustId"].ToString());
                            // WorkerName, SuppName and SalesAcc are the aliases given to the three
                            // account_master joins, matched on IM_CustId, IM_SuppId and
                            // IM_SalesAccId respectively.
                            IJobWork_Details.CustName = dr["WorkerName"].ToString();
                            IJobWork_Details.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                            IJobWork_Details.SalesAccName = dr["SalesAcc"].ToString();
                            IJobWork_Details.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                            IJobWork_Details.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                            IJobWork_Details.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                            IJobWork_Details.SuppName = dr["SuppName"].ToString();
                            IJobWork_Details.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                            IJobWork_Details.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                            IJobWork_Details.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                            IJobWork_Details.From__IM_From = dr["IM_From"].ToString();
                            IJobWork_Details.To__IM_To = dr["IM_To"].ToString();
                            IJobWork_Details.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                            IJobWork_Details.Freight__IM_Freight = dr["IM_Freight"].ToString();
                            IJobWork_Details.Weight__IM_Weight = dr["IM_Weight"].ToString();
                            IJobWork_Details.Courier__IM_Courier = dr["IM_Courier"].ToString();
                            IJobWork_Details.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                            IJobWork_Details.Rno__IM_RNo = dr["IM_Rno"].ToString();
                            IJobWork_Details.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                            IJobWork_Details.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                            IJobWork_Details.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                            IJobWork_Details.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                            IJobWork_Details.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                            IJobWork_Details.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                            IJobWork_Details.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                            IJobWork_Details.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                            IJobWork_Details.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dr["IM_Chrg1Amt"].ToString());
                            IJobWork_Details.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dr["IM_Chrg2Amt"].ToString());
                            IJobWork_Details.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                            IJobWork_Details.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                            IJobWork_Details.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                            IJobWork_Details.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                            IJobWork_Details.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                            IJobWork_Details.Paid__IM_Paid = dr["IM_Paid"].ToString();
                            IJobWork_Details.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                            IJobWork_Details.RefId__IM_RefId = Convert.ToInt64(dr["IM_RefId"].ToString());

                            // These quantities are the per-document sums from TB; TotalFaint is
                            // the sum of IT_PTS, and NetRcvdQty is the sum of IT_TotalPcs.
                            IJobWork_Details.InvQty = Convert.ToDouble(dr["InvQty"].ToString());
                            IJobWork_Details.TotalQty = Convert.ToDouble(dr["totalQty"].ToString());
                            IJobWork_Details.DamagedQty = Convert.ToDouble(dr["DamagedPcs"].ToString());
                            IJobWork_Details.SortedQty = Convert.ToDouble(dr["SortedPcs"].ToString());
                            IJobWork_Details.NetRcvdQty = Convert.ToDouble(dr["TotalPcs"].ToString());
                            IJobWork_Details.TotalRoundOff = Convert.ToDouble(dr["TotalFaint"].ToString());


                            // From__IM_From is always replaced here, either by the comma-joined
                            // 'JO-S' invoice numbers or by an empty string, so the IM_From value
                            // assigned earlier never reaches the caller.
                            if (dr["JobInNO"] != null && dr["JobInNO"].ToString() != "")
                            {
                                IJobWork_Details.From__IM_From = dr["JobInNO"].ToString();

                            }
                            else
                            {
                                IJobWork_Details.From__IM_From = "";
                            }

                            // RcvdQty is set only when a 'JO-S' receipt exists; otherwise it keeps
                            // the value the Jobwork constructor gives it.
                            if (dr["JobOutRcvdPcs"] != null && dr["JobOutRcvdPcs"].ToString() != "")
                            {
                                IJobWork_Details.RcvdQty = Convert.ToDouble(dr["JobOutRcvdPcs"].ToString());

                            }

                            lstDetails.Add(IJobWork_Details);
                        }
                        // On the success path the reader is closed before the list is returned.
                        dr.Close();
                        return lstDetails;
                    }
                }
                catch (Exception ex)
                {
                    // The logged text has the form "Err ~ ClassName ~ MethodName() : message
                    // Source : source", and the same text is shown to the user before null is
                    // returned.
                    LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " +
                    ex.Source;
                    MessageBox.Show(LogMessage);
                    oGlobal.objLog.WriteExceptionLog(LogMessage);
                    return null;
                }
            }
        }


        /// <summary>
        /// Deletes the document Id whose prefix is Prifix and undoes its stock postings, then
        /// passes the document's IM_RefId to update_JobOut_Clear_Dyeing; it returns 0 on both the
        /// success and the error path.
        /// </summary>
        public int DeleteJobworkdyeingIn(long Id, string Prifix)
        {
            
            try
            {
                cn = objCmp.ConnectForReader(0);

                long Refrence = 0;
                // Only the reference id is read at this point, because it must be captured before
                // the master row is deleted; if no row matches Id and prefix, Refrence stays 0 and
                // is still passed on.
                MySqlCommand mydd = new MySqlCommand("SELECT * from jobwork_master where IM_Id=" + Id + " and IM_Prefix = @Prefix", cn);
                mydd.Parameters.AddWithValue("@Prefix", Prifix);
                MySqlDataReader myr = mydd.ExecuteReader();
                // If several rows matched, the last one read decides Refrence.
                while (myr.Read())
                {
                    Refrence = Convert.ToInt64(myr["IM_RefId"].ToString());
                }
                myr.Close();

                cn = objCmp.ConnectForReader(1);
                // The master and transaction rows are deleted by Id alone, without the prefix
                // condition the first query used.
                MySqlCommand cmd = new MySqlCommand("delete from jobwork_master where IM_Id=" + Id + "", cn);
                cmd.ExecuteNonQuery();

                cmd = new MySqlCommand("delete from jobwork_transaction where IT_Id=" + Id + "", cn);
                cmd.ExecuteNonQuery();

                // Grouping by S_ItemId yields one row per distinct item posted by this document,
                // so each item's stock is recalculated once however many stock rows it had.
                string strsql1 = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = @Prefix";
                strsql1 += "  group by S_ItemId  ";


                MySqlDataAdapter da = new MySqlDataAdapter(strsql1, cn);
                da.SelectCommand.Parameters.AddWithValue("@Prefix", Prifix);
                DataTable dt = new DataTable();

                // The affected item ids are loaded into a DataTable before the stock rows are
                // deleted, because they cannot be found once those rows are gone.
                da.Fill(dt);

                cn = objCmp.ConnectForReader(0);
                // Stock rows are removed before the loop below runs, so the recalculation for each
                // item no longer counts this document.
                cmd = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType=@Prefix", cn);
                cmd.Parameters.AddWithValue("@Prefix", Prifix);
                cmd.ExecuteNonQuery();

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    long ItemId = 0;
                    ItemId = long.Parse(dt.Rows[i]["S_ItemId"].ToString());
                    // Called once per affected item, with objCmp, oGlobal and ObjAmiDL passed
                    // through so it can reach the database and the shared log.
                    UpdateOPStock.UpdateopeningClosing_Stock(ItemId, objCmp, oGlobal, ObjAmiDL);
                }



                // Only stock references of type 'JO' are removed for this Id; references of other
                // types are left in place.
                cmd = new MySqlCommand("delete from stock_reference where SR_Id=" + Id + " and SR_Type in ('JO')", cn);
                cmd.ExecuteNonQuery();
                // This runs last, after every row of the document is gone, with the reference id
                // saved at the start; when that id is 0 it is still called.
                update_JobOut_Clear_Dyeing(Refrence);
                return 0;
            }
            catch (Exception ex)
            {
                // Same message format and reporting as in the read method; the error path also
                // returns 0, so the return value does not tell the caller whether the rows were
                // actually deleted.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " +
                   ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
    }
    #endregion
}
