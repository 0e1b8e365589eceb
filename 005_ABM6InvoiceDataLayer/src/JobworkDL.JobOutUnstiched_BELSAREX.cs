/*
 * Keeps jobwork stock links and job-out listings in step with the MySQL tables stock_reference,
 * jobwork_master, jobwork_transaction and the account tables. The save path reads the
 * stock_reference rows stored under an Id and invoice suffix. It reopens the rows they pointed at,
 * deletes them, saves the entries of the invoice's StockSummory, and then writes each entry's
 * clear flag back onto the row it references. The read path builds one SQL statement from an
 * InvoiceFilter, joins in account names and transaction totals, and maps each result row to a
 * Jobwork. Both methods reassign the shared cn field through objCmp.ConnectForReader and log
 * through LogMessage and oGlobal.objLog. Saving rethrows errors, while reading shows them and
 * returns null.
 */
namespace ABM6_Invoice.DataLayer
{
    #region NameSpaces

    using System;
    using ABM6_Invoice.Defination;
    using System.Windows.Forms;
    using Weldano;
    using MySql.Data.MySqlClient;
    using System.Collections.Generic;
    using LorraTor;
    using ABM6_Account;

    using ABM6_Reference;

    #endregion

    public partial class JobworkDL
    {
        #region All Declarations

        #endregion

        #region Save Save_JobOutUnstiched_to_stockreferenceBELSAREX

        /// <summary>
        /// Rebuilds the stock references saved under Id for this suffix. The old links are undone
        /// first, then the rows are written again from StockSummory. Errors are logged and passed
        /// on, so the caller shows them and knows the step failed.
        /// </summary>
        public void Save_JobOutUnstiched_to_stockreferenceBELSAREX(ref BaseInvoice ObjInvoice, long Id)
        {
            // Every step sits inside one try, so a failure at any point is logged and rethrown;
            // steps that ran before the failure have already been executed against the database.
            try
            {
                MySqlCommand cmd;
                MySqlDataReader dr;
                MySqlCommand cmd1;

                // This placeholder is replaced by each StockSummory entry in turn before that
                // entry is handed to ObjAmiDL.Save.
                AmiData ObjInvAmi = new AmiData();
                // The reader dr below stays open on the connection from index 0 while its loop
                // runs, so the loop body asks for index 1 for its updates.
                cn = objCmp.ConnectForReader(0);
                // The rows selected here use the same key as the delete further down: this Id and
                // the invoice suffix stored as SR_Type.
                string strSqlCmd = "select * from stock_reference where SR_Id=" + Id + " and SR_Type=@SRType";
                cmd = new MySqlCommand(strSqlCmd, cn);
                cmd.Parameters.AddWithValue("@SRType", ObjInvoice.Suffix__IM_Suffix);
                dr = cmd.ExecuteReader();
                // Each existing row names the earlier row it consumed through SR_refId,
                // SR_refType, SR_ItemId and SR_SrNo. For example, a row with SR_refId 12 and
                // SR_SrNo 3 sets SR_Clear to 'F' on row 12 with that type, item and serial number,
                // reopening it before its link is removed.
                while (dr.Read())
                {
                    // A second connection is requested because MySqlDataReader keeps its own
                    // connection busy until it is closed.
                    cn = objCmp.ConnectForReader(1);
                    strSqlCmd = "update  stock_reference set SR_Clear = 'F' where SR_Id=" + dr["SR_refId"].ToString() + " and SR_Type = @RefType and SR_ItemId = @ItemId and SR_SrNo = " + dr["SR_SrNo"] + "";
                    cmd1 = new MySqlCommand(strSqlCmd, cn);
                    cmd1.Parameters.AddWithValue("@RefType", dr["SR_refType"].ToString());
                    cmd1.Parameters.AddWithValue("@ItemId", dr["SR_ItemId"].ToString());
                    cmd1.ExecuteNonQuery();
                }
                // The reader must be closed here so that connection index 0 can run the delete.
                dr.Close();
                cn = objCmp.ConnectForReader(0);
                // Removes every link row found by the select above, so the rows just reopened are
                // exactly the ones whose links disappear.
                strSqlCmd = "Delete from stock_reference where SR_Id=" + Id + " and SR_Type=@SRType";
                MySqlCommand cmd2 = new MySqlCommand(strSqlCmd, cn);
                cmd2.Parameters.AddWithValue("@SRType", ObjInvoice.Suffix__IM_Suffix);
                cmd2.ExecuteNonQuery();

                // ObjInvoice must really be a Jobwork; any other BaseInvoice throws
                // InvalidCastException, which the catch logs and rethrows.
                ABM6_Invoice.Defination.Jobwork ObjBase = (ABM6_Invoice.Defination.Jobwork)ObjInvoice;
                for (int a = 0; a < ObjBase.StockSummory.Count; a++)
                {
                    long RefId = ObjBase.StockSummory[a].RefId__SR_RefId; ;
                    // Only entries with more than zero metres are saved as new link rows. Entries
                    // with zero or negative metres are not saved, but they still reach the
                    // clear-flag update below.
                    if (ObjBase.StockSummory[a].Mtrs__SR_Mtrs > 0)
                    {
                        // Each saved entry is stamped with the same Id and with the invoice's
                        // MacId and RecId, so the new rows take the place of the ones deleted
                        // above.
                        ObjBase.StockSummory[a].Id__SR_Id = Id;
                        ObjBase.StockSummory[a].MacId__SR_MacId = ObjBase.MacId__IM_MacId;
                        ObjBase.StockSummory[a].RecId__SR_RecId = ObjBase.RecordId__IM_RecId;
                        ObjBase.StockSummory[a].SaveFlag = "New";
                        ObjInvAmi = ObjBase.StockSummory[a];
                        long SavedId = ObjAmiDL.Save(ObjInvAmi);
                        if (SavedId == 1)
                        {
                            SavedId = Convert.ToInt64(Id);
                        }

                    }
                    // This update runs for every entry, whatever its metres, and writes the
                    // entry's Clear value onto the row it references, matched by RefId, RefType,
                    // SrNo and ItemId. For example, an entry with RefId 12, ItemId 5, SrNo 3 and
                    // Clear 'T' closes that row again. A row reopened earlier but no longer
                    // referenced by any entry keeps 'F'.
                    strSqlCmd = "update stock_reference Set SR_Clear=@Clear where SR_Id=" + ObjBase.StockSummory[a].RefId__SR_RefId + " and SR_Type= @RefType and SR_SrNo=@SrNo and SR_ItemId=" + ObjBase.StockSummory[a].ItemId__SR_ItemId + "";
                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand cmd3 = new MySqlCommand(strSqlCmd, cn);
                    cmd3.Parameters.AddWithValue("@Clear", ObjBase.StockSummory[a].Clear__SR_Clear);
                    cmd3.Parameters.AddWithValue("@RefType", ObjBase.StockSummory[a].RefType__SR_RefType);
                    cmd3.Parameters.AddWithValue("@SrNo", ObjBase.StockSummory[a].SrNo__SR_SRNo);
                    cmd3.ExecuteNonQuery();
                }

            }
            catch (Exception ex)
            {
                // Produces text of the form "Err ~ JobworkDL ~  MethodName()  :   message Source :
                // source", where GetType().Name is the runtime type's name.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // A bare throw passes the original exception and its stack trace on to the caller.
                throw;
            }
        }
        #endregion

        #region ReadAll_JobOutUnstiched_BELSAREX
        /// <summary>
        /// Returns the jobwork masters that match the filter, ordered by date, InvNo and InvoiceNo,
        /// each filled with its account names and transaction totals. On any error it shows and
        /// logs the message and returns null instead of a list, so callers must test for null.
        /// </summary>
        public List<ABM6_Invoice.Defination.Jobwork> ReadAll_JobOutUnstiched_BELSAREX(InvoiceFilter ObjInvoiceFilter)
        {
            // dr is declared outside the try so the catch can close it if the failure happened
            // while it was open.
            MySqlDataReader dr = null;
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<ABM6_Invoice.Defination.Jobwork> LstObjInvoice = new List<ABM6_Invoice.Defination.Jobwork>();
                // Parameters are collected while the clauses are appended and are attached only
                // once the SQL text is complete.
                List<MySqlParameter> LstParams = new List<MySqlParameter>();
                string strSqlCmd = "";
                // Both dates become yyyy-MM-dd text, so they can be compared with date(M.IM_Date)
                // as quoted literals.
                string FrmDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string ToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // Derived table A uses implicit inner joins: account_master A supplies the
                // customer name, account_detail supplies the city, and account_master D supplies
                // the sales account name. A master with no matching customer, detail or sales
                // account row is left out, and several account_detail rows for one customer repeat
                // the master.
                strSqlCmd = "select * from ";
                strSqlCmd += "  (select M.*, A.Am_AccName WorkerName , C.AD_City City,D.AM_AccName SalesAcc ";
                strSqlCmd += "  from jobwork_master M, account_master A, account_detail C,account_master D ";
                strSqlCmd += " where  M.IM_CustId=A.AM_AccId ";
                strSqlCmd += " and M.IM_CustId = C.AD_AccId  and M.IM_SalesAccId = D.AM_AccID ";

                // A CustId of 0 means no customer filter is applied.
                if (ObjInvoiceFilter.CustId != 0)
                {
                    strSqlCmd = strSqlCmd + " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                }

                // The range bounds come from strStartNum and strEndNum, not from InvoiceNo itself;
                // a null bound is sent as an empty string.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    strSqlCmd = strSqlCmd + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    LstParams.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum ?? ""));
                    LstParams.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum ?? ""));
                }
                // The literal text "null" selects masters whose IM_LrNo is a single space. Any
                // other value is a prefix match, so "AB" becomes LIKE 'AB%'.
                if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo.ToString() != "")
                {
                    if (ObjInvoiceFilter.LRNo == "null")
                    {
                        strSqlCmd += " and M.IM_LrNo  = ' ' ";
                    }
                    else
                    {
                        strSqlCmd = strSqlCmd + " and M.IM_LrNo like @LRNo";
                        LstParams.Add(new MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo + "%"));

                    }
                }
                // InvType is matched exactly against IM_Prefix.
                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType.ToString() != "")
                {
                    strSqlCmd = strSqlCmd + " and M.IM_Prefix = @InvType";
                    LstParams.Add(new MySqlParameter("@InvType", ObjInvoiceFilter.InvType));
                }

                if (ObjInvoiceFilter.Suffix != null && ObjInvoiceFilter.Suffix.ToString() != "")
                {
                    strSqlCmd = strSqlCmd + " and M.IM_Suffix = @Suffix";
                    LstParams.Add(new MySqlParameter("@Suffix", ObjInvoiceFilter.Suffix));
                }
                // -1 means no bound, and both bounds are inclusive. For example, AmountFrom 100
                // with AmountTo -1 keeps only bills of 100 or more.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    strSqlCmd = strSqlCmd + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + "";
                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    strSqlCmd = strSqlCmd + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + "";
                }
                // SalesId and UserId filter only when they are greater than zero.
                if (ObjInvoiceFilter.SalesId > 0)
                {
                    strSqlCmd = strSqlCmd + " and M.IM_SalesAccId =" + ObjInvoiceFilter.SalesId + "";
                }
                if (ObjInvoiceFilter.UserId > 0)
                {
                    strSqlCmd = strSqlCmd + " and M.IM_UserId =" + ObjInvoiceFilter.UserId + "";
                }

              
                // Only the value "T" takes the month-based branch. Any other non-null value
                // follows the same path as null.
                if (ObjInvoiceFilter.LastYearFlag != null)
                {
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {
                        // This branch opens a parenthesis joining the date range with an OR on
                        // months, and each of the three month branches closes it. Because of the
                        // OR, a row from any year passes if its month qualifies. With AmiMonthId
                        // 0, months 1 to 12 match every row. With 1 Apr to 30 Jun, months 4 to 6
                        // of any year match.
                        strSqlCmd = strSqlCmd + " And (date(M.IM_Date) BETWEEN('" + FrmDate + "') and ('" + ToDate + "')";
                        if (ObjInvoiceFilter.AmiMonthId == 0)
                        {
                            strSqlCmd = strSqlCmd + "  or month(M.IM_Date)  between ('1') and ('12')  ) ";
                        }
                        else if (ObjInvoiceFilter.FromDate.Month > ObjInvoiceFilter.ToDate.Month)
                        {
                            // A range that crosses a year end, such as 1 Nov to 28 Feb, matches
                            // months 11 to 12 and 1 to 2.
                            strSqlCmd = strSqlCmd + "  or month(M.IM_Date) >= ('" + ObjInvoiceFilter.FromDate.Month + "') or month(M.IM_Date) <= ('" + ObjInvoiceFilter.ToDate.Month + "')  ) ";
                        }
                        else
                        {
                            strSqlCmd = strSqlCmd + "  or month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')  ) ";
                        }
                    }
                    else
                    {
                        // The current-year restriction is added only when both filter dates lie
                        // inside the company's period. A range reaching outside that period
                        // searches by date alone, so rows of other years can match.
                        if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                        {
                            strSqlCmd = strSqlCmd + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                        }
                        strSqlCmd = strSqlCmd + "  and  date(M.IM_Date) BETWEEN  ('" + FrmDate + "') and ('" + ToDate + "')";
                    }
                }
                else
                {
                    // Same rule as the non-"T" branch: the year restriction applies only when the
                    // range lies inside the company's period.
                    if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                    {
                        strSqlCmd = strSqlCmd + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    strSqlCmd = strSqlCmd + "  and  date(M.IM_Date) BETWEEN  ('" + FrmDate + "') and ('" + ToDate + "')";
                }
                // Closes derived table A so that the totals below can be joined to it.
                strSqlCmd += "  ) A ";
                // TB sums metres, IT_Ptr and IT_Cut per master Id. It is a left join, so a master
                // with no transaction lines still appears, with null totals.
                strSqlCmd += " left join (select sum(IT_Mtrs) totalMtrs,sum(IT_Ptr) TotalDiff,sum(IT_Cut) TotalReQ, IT_Id from jobwork_transaction group by IT_ID) TB  on A.IM_Id = TB.IT_Id ";
                // B totals the lines of 'JI' masters grouped by the master they refer to through
                // IT_RefId. Joining on A.IM_Id gives each record the metres received against it
                // and the distinct list of those 'JI' InvNo values.
                strSqlCmd += " left join (select sum(IT_Mtrs) totalRcvd ,IT_RefId,Group_Concat(distinct(IM_InvNo)) InvoiceNo ,IM_date JonInDate";
                strSqlCmd += " from jobwork_transaction IT,jobwork_master IM  ";
                strSqlCmd += " where IM.IM_Id = IT.IT_Id and IM_Prefix = 'JI' ";
                strSqlCmd += " group by IT_RefID) B  on A.IM_Id = B.IT_RefId  ";
                strSqlCmd += "  Order By A.IM_Date, A.IM_InvNo, A.IM_InvoiceNo ";


                MySqlCommand cmd = new MySqlCommand(strSqlCmd, cn);
                // The collected parameters are attached here, after every clause has been
                // appended.
                foreach (MySqlParameter ObjParam in LstParams)
                {
                    cmd.Parameters.Add(ObjParam);
                }
                dr = cmd.ExecuteReader();

                // Each result row becomes a new Jobwork, so duplicate join rows become duplicate
                // list entries.
                while (dr.Read())
                {
                    ABM6_Invoice.Defination.Jobwork ObjJobwork = new ABM6_Invoice.Defination.Jobwork();

                    #region Parent

                    // Columns read without a guard go through ToString and Convert. A DBNull gives
                    // "", which makes Convert or int.Parse throw FormatException, so one null in
                    // such a column makes the whole call return null.
                    ObjJobwork.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    ObjJobwork.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    ObjJobwork.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    ObjJobwork.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());

                    ObjJobwork.Type__IM_Type = dr["IM_Type"].ToString();
                    ObjJobwork.Year__IM_Year = dr["IM_Year"].ToString();
                    ObjJobwork.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    ObjJobwork.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    ObjJobwork.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    ObjJobwork.Year__IM_Year = dr["IM_Year"].ToString();
                    // The null comparison never filters anything, because a reader returns DBNull
                    // rather than null. The "" test is what skips DBNull values, leaving the
                    // Jobwork's default date in place.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        ObjJobwork.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    ObjJobwork.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();

                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {
                        ObjJobwork.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }

                    ObjJobwork.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    ObjJobwork.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        ObjJobwork.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }

                    ObjJobwork.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();

                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        ObjJobwork.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    ObjJobwork.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    ObjJobwork.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    ObjJobwork.NoOFBale__IM_NoOfBale = int.Parse(dr["IM_NoOfBale"].ToString());
                    ObjJobwork.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    ObjJobwork.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    ObjJobwork.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();

                    ObjJobwork.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());
                    // WorkerName is the customer's account name from account_master A.
                    ObjJobwork.CustName = dr["WorkerName"].ToString();
                    ObjJobwork.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());

                    // SalesAcc is the name from the second account_master join, D, matched on
                    // IM_SalesAccId.
                    ObjJobwork.SalesAccName = dr["SalesAcc"].ToString();
                    ObjJobwork.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());

                    ObjJobwork.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    ObjJobwork.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    ObjJobwork.OrderId__IM_OrderId = Convert.ToInt64(dr["IM_OrderId"].ToString());
                    ObjJobwork.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    ObjJobwork.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());

                    ObjJobwork.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    ObjJobwork.From__IM_From = dr["IM_From"].ToString();
                    ObjJobwork.To__IM_To = dr["IM_To"].ToString();
                    ObjJobwork.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    ObjJobwork.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    ObjJobwork.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    ObjJobwork.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    ObjJobwork.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    ObjJobwork.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    ObjJobwork.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    ObjJobwork.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    ObjJobwork.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    ObjJobwork.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    ObjJobwork.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    ObjJobwork.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    ObjJobwork.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    ObjJobwork.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    ObjJobwork.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    // The charge amounts are set only when present, so a DBNull keeps the
                    // Jobwork's default value instead of throwing.
                    if (dr["IM_Chrg1Amt"] != null && dr["IM_Chrg1Amt"].ToString() != "")
                    {
                        ObjJobwork.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dr["IM_Chrg1Amt"].ToString());
                    }
                    if (dr["IM_Chrg2Amt"] != null && dr["IM_Chrg2Amt"].ToString() != "")
                    {
                        ObjJobwork.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dr["IM_Chrg2Amt"].ToString());
                    }
                    if (dr["IM_Chrg3Amt"] != null && dr["IM_Chrg3Amt"].ToString() != "")
                    {
                        ObjJobwork.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(dr["IM_Chrg3Amt"].ToString());
                    }

                    if (dr["IM_Chrg4Amt"] != null && dr["IM_Chrg4Amt"].ToString() != "")
                    {
                        ObjJobwork.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(dr["IM_Chrg4Amt"].ToString());
                    }

                    ObjJobwork.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    ObjJobwork.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    ObjJobwork.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    ObjJobwork.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    ObjJobwork.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    ObjJobwork.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                    ObjJobwork.RefId__IM_RefId = Convert.ToInt64(dr["IM_RefId"].ToString());
                    // totalMtrs is null when TB found no lines for this master; Mtrs then keeps
                    // its default.
                    if (dr["totalMtrs"] != null && dr["totalMtrs"].ToString() != "")
                    {
                        ObjJobwork.Mtrs = Convert.ToDouble(dr["totalMtrs"].ToString());
                    }
                    // RcvdQty is the metres received on 'JI' entries that refer back to this
                    // master.
                    if (dr["totalRcvd"] != null && dr["totalRcvd"].ToString() != "")
                    {
                        ObjJobwork.RcvdQty = Convert.ToDouble(dr["totalRcvd"].ToString());
                    }
                    // When 'JI' entries exist, OtherRef receives their comma-joined InvNo values,
                    // for example "14,17". Otherwise this method does not set it.
                    if (dr["InvoiceNo"] != null && dr["InvoiceNo"].ToString() != "")
                    {
                        ObjJobwork.OtherRef__IM_OtherRef = dr["InvoiceNo"].ToString();
                    }
                    // JobInDate is set only when B found a 'JI' row for this master.
                    if (dr["JonInDate"] != null && dr["JonInDate"].ToString() != "")
                    {
                        ObjJobwork.JobInDate = Convert.ToDateTime(dr["JonInDate"].ToString());
                    }

                    LstObjInvoice.Add(ObjJobwork);
                    #endregion
                }
                // The reader is closed before returning so connection index 0 can be reused by the
                // next call.
                dr.Close();

                return LstObjInvoice;

            }
            catch (Exception ex)
            {
                // The message box blocks until the user dismisses it, and only then is the error
                // logged, the reader closed if still open, and null returned.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                if (dr != null && !dr.IsClosed)
                {
                    dr.Close();
                }
                return null;
            }
        }
        #endregion ReadAll_JobOutUnstiched_BELSAREX

    }
}
