/*
 * Reads jobwork master records that match an InvoiceFilter and returns them as Jobwork objects,
 * each with the summed quantities of its transaction rows. The one method builds a single SQL text
 * in steps. First comes a grouped inner query that joins each master to its party account names,
 * city and transaction rows. Filter clauses are appended only for filter values that are set, and
 * an outer left join then adds the piece total of transactions that point back to the master as
 * their challan. Each result row is copied column by column into a new Jobwork in date and invoice
 * number order. Any failure closes the reader, shows and logs the message, and returns null
 * instead of a list.
 */
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Collections.Generic;
using ABM6_Invoice.Defination;
using LorraTor;
using Weldano;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        #region Declaration



        #endregion
        #region Methods

        /// <summary>
        /// Description:- used for Getting all Jobwork List.
        /// </summary>
        /// <param name="ObjInvoiceFilter"></param>
        /// <returns></returns>
        public List<ABM6_Invoice.Defination.Jobwork> ReadAll_JobworkInNew(InvoiceFilter ObjInvoiceFilter)
        {
            // Declared outside the try so the catch block can close a reader that was already
            // opened when the failure happened.
            MySqlDataReader Dr = null;
            try
            {
                // The connection comes from objCmp and is kept in the cn field; the command is
                // bound to it only after the query text is complete.
                this.cn = objCmp.ConnectForReader(0);
                // When the query matches no rows, this list is returned empty rather than null.
                List<ABM6_Invoice.Defination.Jobwork> LstJobwrk = new List<ABM6_Invoice.Defination.Jobwork>();
                // The command exists before the query text so each optional filter can add its
                // parameter as its clause is appended; parameter names must match the @
                // placeholders in the final text.
                MySqlCommand cmd = new MySqlCommand();

                string Query = "";
                // Both dates are formatted as yyyy-MM-dd, the literal form compared against
                // date(M.IM_Date) further down.
                string strFromDt = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string strToDt = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // In the outer query, A is the grouped per-master result and B supplies
                // RcvdPcsPacking; the closing part of this wrapper is appended only after all
                // filters.
                Query = @" select A.* ,B.RcvdPcsPacking  from ( ";
                // account_master is joined three times under different aliases: A through
                // IM_CustId gives WorkerName, B through IM_SuppId gives SuppName, and D through
                // IM_SalesAccId gives SalesAcc; account_detail C, also through IM_CustId, gives
                // City.
                Query += @"  select M.*, A.Am_AccName WorkerName ,B.AM_AccName SuppName, C.AD_City City,D.AM_AccName SalesAcc,  ";
                // These sums run over every transaction row joined to the master in its group; for
                // example, two rows with IT_pcs 10 and 15 give totalQty 25.
                Query += @" sum(IT_pcs) totalQty,sum(IT_RcvdPcs) RcvdPcs,sum(IT_DamagedPCS) DamagedPcs,sum(IT_SortedPcs) SortedPcs,sum(IT_TotalPcs) TotalPcs, Sum(IT_InvQty) InvQty, Sum(IT_PTS) TotalFaint, IT_Id ";
                // Comma joins act as inner joins, so a master lacking any of these matches is left
                // out of the result, including one with no jobwork_transaction row whose IT_Id
                // equals its IM_Id.
                Query += @"  from jobwork_master M, account_master A, account_master B,account_detail C,account_master D , jobwork_transaction TB";

                // TB.IT_Id = M.IM_Id ties transaction rows to their master here, while the outer
                // join later uses IT_ChallanId for a separate relation.
                Query += @" where  M.IM_CustId=A.AM_AccId  and M.IM_SuppId= B.Am_AccId and TB.IT_Id = M.IM_Id     ";

                Query += @"  and M.IM_CustId = C.AD_AccId  and M.IM_SalesAccId = D.AM_AccID ";
                // Zero in SubSalesManId, CustId or SuppId means no filter on that column; a
                // nonzero id is written straight into the text.
                if (ObjInvoiceFilter.SubSalesManId != 0)
                {
                    Query += " and M.IM_SubSalesManId=" + ObjInvoiceFilter.SubSalesManId;
                }
                if (ObjInvoiceFilter.CustId != 0)
                {
                    Query += " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                }
                if (ObjInvoiceFilter.SuppId != 0)
                {
                    Query += " and M.IM_SuppId=" + ObjInvoiceFilter.SuppId;
                }
                // The invoice range is bound through @StartNum and @EndNum from strStartNum and
                // strEndNum, and BETWEEN keeps both end values.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    Query += " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    cmd.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum);
                    cmd.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum);
                }
                // The challan number must match exactly and is bound as text.
                if (ObjInvoiceFilter.ChallanNo.ToString() != "")
                {
                    Query += " and M.IM_ChallanNo = @ChallanNo";
                    cmd.Parameters.AddWithValue("@ChallanNo", ObjInvoiceFilter.ChallanNo.ToString());
                }
                // Prefix and Suffix filters apply only when the value is neither null nor empty,
                // and each one must match exactly through its parameter.
                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType.ToString() != "")
                {
                    Query += " and M.IM_Prefix = @Prefix";
                    cmd.Parameters.AddWithValue("@Prefix", ObjInvoiceFilter.InvType.ToString());
                }
                if (ObjInvoiceFilter.Suffix != null && ObjInvoiceFilter.Suffix.ToString() != "")
                {
                    Query += " and M.IM_Suffix = @Suffix";
                    cmd.Parameters.AddWithValue("@Suffix", ObjInvoiceFilter.Suffix.ToString());
                }
                // A value of -1 marks an unset bound, and either bound may be given alone.
                // Together they keep IM_BillAmt from AmountFrom to AmountTo inclusive; for
                // example, 100 and 500 keep bills of 100 through 500.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    Query += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    Query += " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                }
                // SalesAccIds holds a comma-separated list of ids; a null or empty value adds no
                // clause.
                if (ObjInvoiceFilter.SalesAccIds != null)
                {
                    if (ObjInvoiceFilter.SalesAccIds.Length > 0)
                    {
                        string[] SalesAccIdList = ObjInvoiceFilter.SalesAccIds.Split(',');
                        List<string> SalesAccParams = new List<string>();
                        for (int i = 0; i < SalesAccIdList.Length; i++)
                        {
                            // Entries are trimmed and blank ones skipped, but each parameter name
                            // keeps its original position. For example, "5, ,7" yields
                            // @SalesAccId0 and @SalesAccId2 and the clause IM_SalesAccId in
                            // (@SalesAccId0,@SalesAccId2).
                            string SalesAccId = SalesAccIdList[i].Trim();
                            if (SalesAccId == "")
                            {
                                continue;
                            }
                            string ParamName = "@SalesAccId" + i;
                            SalesAccParams.Add(ParamName);
                            cmd.Parameters.AddWithValue(ParamName, SalesAccId);
                        }
                        // If every entry was blank, no IN clause is added, so the sales account
                        // filter is dropped rather than matching nothing.
                        if (SalesAccParams.Count > 0)
                        {
                            Query += " and M.IM_SalesAccId in (" + string.Join(",", SalesAccParams) + ")";
                        }
                    }
                }
                // Only a positive UserId restricts the rows by IM_UserId.
                if (ObjInvoiceFilter.UserId > 0)
                {
                    Query += " and M.IM_UserId =" + ObjInvoiceFilter.UserId;
                }

                // When the whole requested range lies inside the company's FromDate to ToDate
                // period, rows are also limited to IM_Year equal to objCmp.CurrentYear. A range
                // reaching outside that period skips the year test and relies on the date filter
                // alone.
                if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                {
                    Query += " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                }
                // date() drops the time part, so a record at any hour on strToDt is still
                // included.
                Query += "  and  date(M.IM_Date) BETWEEN  ('" + strFromDt + "') and ('" + strToDt + "')  ";
                // Grouping by TB.IT_Id, which the join ties to M.IM_Id, yields one row per master.
                // Derived table B sums IT_Pcs per IT_ChallanId across all transactions, and the
                // left join keeps masters that no row points to, with RcvdPcsPacking null.
                Query += " group by TB.IT_Id) A Left join (select Sum(IT_Pcs) RcvdPcsPacking,IT_ChallanId from jobwork_transaction group by IT_ChallanId)   B on B.IT_ChallanId = A.IM_Id ";
                // Rows are sorted by date, then IM_InvNo, then IM_InvoiceNo, and the list keeps
                // that order because rows are added as read.
                Query += "  Order By A.IM_Date, A.IM_InvNo,A.IM_InvoiceNo";


                cmd.CommandText = Query;
                cmd.Connection = cn;
                // Runs the finished text with every parameter added above.
                Dr = cmd.ExecuteReader();
                while (Dr.Read())
                {
                    ABM6_Invoice.Defination.Jobwork SalesChallan = new ABM6_Invoice.Defination.Jobwork();
                    // Numeric columns are converted from their text. A null column reads as an
                    // empty string, which makes the conversion throw; control then goes to the
                    // catch, and the whole call returns null.
                    SalesChallan.Id__IM_Id = Convert.ToInt64(Dr["IM_Id"].ToString());
                    SalesChallan.MacId__IM_MacId = Convert.ToInt32(Dr["IM_MacId"].ToString());
                    SalesChallan.RecordId__IM_RecId = Convert.ToInt32(Dr["IM_RecId"].ToString());
                    SalesChallan.UserId__IM_UserId = Convert.ToInt32(Dr["IM_UserId"].ToString());
                    SalesChallan.Type__IM_Type = Dr["IM_Type"].ToString();
                    SalesChallan.Prefix__IM_Prefix = Dr["IM_Prefix"].ToString();
                    SalesChallan.Suffix__IM_Suffix = Dr["IM_Suffix"].ToString();
                    SalesChallan.InvNo__IM_InvNo = Convert.ToInt32(Dr["IM_InvNo"].ToString());
                    // Date columns are set only when their text is non-empty, so a null date
                    // leaves the property as Jobwork initialises it instead of failing the read.
                    if (Dr["IM_Date"] != null && Dr["IM_Date"].ToString() != "")
                    {
                        SalesChallan.Date__IM_Date = Convert.ToDateTime(Dr["IM_Date"].ToString());
                    }


                    SalesChallan.InvoiceNumber__IM_InvoiceNo = Dr["IM_InvoiceNo"].ToString();
                    if (Dr["IM_EntryDate"] != null && Dr["IM_EntryDate"].ToString() != "")
                    {
                        SalesChallan.EntryDate__IM_EntryDate = Convert.ToDateTime(Dr["IM_EntryDate"].ToString());
                    }
                    SalesChallan.OrderNo__IM_OrderNo = Dr["IM_OrderNo"].ToString();
                    SalesChallan.ChallanNo__IM_ChallanNo = Dr["IM_ChallanNo"].ToString();
                    if (Dr["IM_ChallanDate"] != null && Dr["IM_ChallanDate"].ToString() != "")
                    {
                        SalesChallan.ChallanDate__IM_ChallanDate = Convert.ToDateTime(Dr["IM_ChallanDate"].ToString());
                    }
                    SalesChallan.LRNo__IM_LRNo = Dr["IM_LRNo"].ToString();
                    if (Dr["IM_LRDate"] != null && Dr["IM_LRDate"].ToString() != "")
                    {
                        SalesChallan.LRDate__IM_LRDate = Convert.ToDateTime(Dr["IM_LRDate"].ToString());
                    }
                    SalesChallan.CustRefNo__IM_CustRefNo = Dr["IM_CustRefNo"].ToString();
                    SalesChallan.OtherRef__IM_OtherRef = Dr["IM_OtherRef"].ToString();
                    SalesChallan.BaleNo__IM_BaleNo = Dr["IM_BaleNo"].ToString();
                    // IM_NoOfBale and IM_CustId use int.Parse, which also fails on empty text.
                    SalesChallan.NoOFBale__IM_NoOfBale = int.Parse(Dr["IM_NoOfBale"].ToString());
                    SalesChallan.CashCredit__IM_CashCredit = Dr["IM_CashCredit"].ToString();
                    SalesChallan.PartyId__IM_CPartyId = Convert.ToInt32(Dr["IM_CPartyId"].ToString());
                    SalesChallan.CustomerAdd__IM_CustAdd = Dr["IM_CustAdd"].ToString();
                    SalesChallan.CustomerId__IM_CustId = int.Parse(Dr["IM_CustId"].ToString());
                    // CustName takes WorkerName, the account name reached through IM_CustId.
                    SalesChallan.CustName = Dr["WorkerName"].ToString();
                    SalesChallan.SuppPartyId__IM_SPartyId = Convert.ToInt32(Dr["IM_SPartyId"].ToString());

                    // SalesAccName comes from alias D, the account matched on IM_SalesAccId.
                    SalesChallan.SalesAccName = Dr["SalesAcc"].ToString();
                    SalesChallan.SalesAccId__IM_SalesAccId = Convert.ToInt32(Dr["IM_SalesAccId"].ToString());
                    SalesChallan.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(Dr["IM_SalesDrAccId"].ToString());

                    SalesChallan.SuppId__IM_SuppId = Convert.ToInt32(Dr["IM_SuppId"].ToString());
                    SalesChallan.SuppName = Dr["SuppName"].ToString();

                    SalesChallan.SubAgentId__IM_SubAgentId = Convert.ToInt32(Dr["IM_SubAgentId"].ToString());
                    SalesChallan.HasteId__IM_HasteId = Convert.ToInt32(Dr["IM_HasteId"].ToString());
                    SalesChallan.TransportName__IM_Transport = Dr["IM_Transport"].ToString();
                    SalesChallan.From__IM_From = Dr["IM_From"].ToString();
                    SalesChallan.To__IM_To = Dr["IM_To"].ToString();
                    SalesChallan.DeliveryAt__IM_DeliveryAt = Dr["IM_DeliveryAt"].ToString();
                    SalesChallan.Freight__IM_Freight = Dr["IM_Freight"].ToString();
                    SalesChallan.Weight__IM_Weight = Dr["IM_Weight"].ToString();
                    SalesChallan.Courier__IM_Courier = Dr["IM_Courier"].ToString();
                    SalesChallan.Insurance__IM_Insurance = Dr["IM_Insurance"].ToString();
                    SalesChallan.Rno__IM_RNo = Dr["IM_Rno"].ToString();

                    SalesChallan.Remarks1__IM_Remarks1 = Dr["IM_Remarks1"].ToString();
                    SalesChallan.Remarks2__IM_Remarks2 = Dr["IM_Remarks2"].ToString();
                    SalesChallan.Remarks3__IM_Remarks3 = Dr["IM_Remarks3"].ToString();
                    SalesChallan.Note1__IM_Note1 = Dr["IM_Note1"].ToString();
                    SalesChallan.Note2__IM_Note2 = Dr["IM_Note2"].ToString();
                    SalesChallan.Note3__IM_Note3 = Dr["IM_Note3"].ToString();
                    // The charge and tax blocks repeat one pattern: descriptions and percentages
                    // stay as text, while amounts and running totals are parsed as doubles and
                    // must be present.
                    SalesChallan.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(Dr["IM_TotalAmt01"].ToString());
                    SalesChallan.Charges01Desc__IM_Charges01Desc = Dr["IM_Charges01Desc"].ToString();
                    SalesChallan.Charges01Perc__IM_Charges01Perc = Dr["IM_Charges01Perc"].ToString();
                    SalesChallan.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(Dr["IM_Charges01Amt"].ToString());
                    SalesChallan.Charges02Desc__IM_Charges02Desc = Dr["IM_Charges02Desc"].ToString();
                    SalesChallan.Charges02Perc__IM_Charges02Perc = Dr["IM_Charges02Perc"].ToString();
                    SalesChallan.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(Dr["IM_Charges02Amt"].ToString());
                    SalesChallan.Charges03Desc__IM_Charges03Desc = Dr["IM_Charges03Desc"].ToString();
                    SalesChallan.Charges03Perc__IM_Charges03Perc = Dr["IM_Charges03Perc"].ToString();
                    SalesChallan.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(Dr["IM_Charges03Amt"].ToString());
                    SalesChallan.Charges04Desc__IM_Charges04Desc = Dr["IM_Charges04Desc"].ToString();
                    SalesChallan.Charges04Perc__IM_Charges04Perc = Dr["IM_Charges04Perc"].ToString();
                    SalesChallan.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(Dr["IM_Charges04Amt"].ToString());
                    SalesChallan.Charges05Desc__IM_Charges05Desc = Dr["IM_Charges05Desc"].ToString();
                    SalesChallan.Charges05Perc__IM_Charges05Perc = Dr["IM_Charges05Perc"].ToString();
                    SalesChallan.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(Dr["IM_Charges05Amt"].ToString());
                    SalesChallan.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(Dr["IM_TotalAmt02"].ToString());
                    SalesChallan.Tax01Desc__IM_Tax01Desc = Dr["IM_Tax01Desc"].ToString();
                    SalesChallan.Tax01Perc__IM_Tax01Perc = Dr["IM_Tax01Perc"].ToString();
                    SalesChallan.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(Dr["IM_Tax01Amt"].ToString());
                    SalesChallan.Tax02Desc__IM_Tax02Desc = Dr["IM_Tax02Desc"].ToString();
                    SalesChallan.Tax02Perc__IM_Tax02Perc = Dr["IM_Tax02Perc"].ToString();
                    SalesChallan.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(Dr["IM_Tax02Amt"].ToString());
                    SalesChallan.Tax03Des__IM_Tax03Desc = Dr["IM_Tax03Desc"].ToString();
                    SalesChallan.Tax03Perc__IM_Tax03Perc = Dr["IM_Tax03Perc"].ToString();
                    SalesChallan.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(Dr["IM_Tax03Amt"].ToString());
                    SalesChallan.Tax04Desc__IM_Tax04Desc = Dr["IM_Tax04Desc"].ToString();
                    SalesChallan.Tax04Perc__IM_Tax04Perc = Dr["IM_Tax04Perc"].ToString();
                    SalesChallan.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(Dr["IM_Tax04Amt"].ToString());
                    SalesChallan.Tax05Desc__IM_Tax05Desc = Dr["IM_Tax05Desc"].ToString();
                    SalesChallan.Tax05Perc__IM_Tax05Perc = Dr["IM_Tax05Perc"].ToString();
                    SalesChallan.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(Dr["IM_Tax05Amt"].ToString());
                    SalesChallan.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(Dr["IM_TotalAmt03"].ToString());

                    SalesChallan.Charges06Desc__IM_Charges06Desc = Dr["IM_Charges06Desc"].ToString();
                    SalesChallan.Charges06Perc__IM_Charges06Perc = Dr["IM_Charges06Perc"].ToString();
                    SalesChallan.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(Dr["IM_Charges06Amt"].ToString());
                    SalesChallan.Charges07Desc__IM_Charges07Desc = Dr["IM_Charges07Desc"].ToString();
                    SalesChallan.Charges07Perc__IM_Charges07Perc = Dr["IM_Charges07Perc"].ToString();
                    SalesChallan.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(Dr["IM_Charges07Amt"].ToString());
                    SalesChallan.Charges08Desc__IM_Charges08Desc = Dr["IM_Charges08Desc"].ToString();
                    SalesChallan.Charges08Perc__IM_Charges08Perc = Dr["IM_Charges08Perc"].ToString();
                    SalesChallan.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(Dr["IM_Charges08Amt"].ToString());
                    SalesChallan.Charges09Desc__IM_Charges09Desc = Dr["IM_Charges09Desc"].ToString();
                    SalesChallan.Charges09Perc__IM_Charges09Perc = Dr["IM_Charges09Perc"].ToString();
                    SalesChallan.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(Dr["IM_Charges09Amt"].ToString());
                    SalesChallan.Charges10Desc__IM_Charges10Desc = Dr["IM_Charges10Desc"].ToString();
                    SalesChallan.Charges10Perc__IM_Charges10Perc = Dr["IM_Charges10Perc"].ToString();
                    SalesChallan.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(Dr["IM_Charges10Amt"].ToString());
                    SalesChallan.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(Dr["IM_TotalAmt04"].ToString());
                    SalesChallan.tax06Desc__IM_Tax06Desc = Dr["IM_Tax06Desc"].ToString();
                    SalesChallan.Tax06Perc__IM_Tax06Perc = Dr["IM_Tax06Perc"].ToString();
                    SalesChallan.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(Dr["IM_Tax06Amt"].ToString());
                    SalesChallan.tax07Desc__IM_Tax07Desc = Dr["IM_Tax07Desc"].ToString();
                    SalesChallan.Tax07Perc__IM_Tax07Perc = Dr["IM_Tax07Perc"].ToString();
                    SalesChallan.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(Dr["IM_Tax07Amt"].ToString());
                    SalesChallan.tax08Desc__IM_Tax08Desc = Dr["IM_Tax08Desc"].ToString();
                    SalesChallan.Tax08Perc__IM_Tax08Perc = Dr["IM_Tax08Perc"].ToString();
                    SalesChallan.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(Dr["IM_Tax08Amt"].ToString());
                    SalesChallan.tax09Desc__IM_Tax09Desc = Dr["IM_Tax09Desc"].ToString();
                    SalesChallan.Tax09Perc__IM_Tax09Perc = Dr["IM_Tax09Perc"].ToString();
                    SalesChallan.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(Dr["IM_Tax09Amt"].ToString());
                    SalesChallan.tax10Desc__IM_Tax10Desc = Dr["IM_Tax10Desc"].ToString();
                    SalesChallan.Tax10Perc__IM_Tax10Perc = Dr["IM_Tax10Perc"].ToString();
                    SalesChallan.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(Dr["IM_Tax10Amt"].ToString());
                    SalesChallan.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(Dr["IM_TotalAmt05"].ToString());
                    SalesChallan.Charges11Desc__IM_Charges11Desc = Dr["IM_Charges11Desc"].ToString();
                    SalesChallan.Charges11Perc__IM_Charges11Perc = Dr["IM_Charges11Perc"].ToString();
                    SalesChallan.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(Dr["IM_Charges11Amt"].ToString());
                    SalesChallan.Charges12Desc__IM_Charges12Desc = Dr["IM_Charges12Desc"].ToString();
                    SalesChallan.Charges12Perc__IM_Charges12Perc = Dr["IM_Charges12Perc"].ToString();
                    SalesChallan.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(Dr["IM_Charges12Amt"].ToString());
                    SalesChallan.Charges13Desc__IM_Charges13Desc = Dr["IM_Charges13Desc"].ToString();
                    SalesChallan.Charges13Perc__IM_Charges13Perc = Dr["IM_Charges13Perc"].ToString();
                    SalesChallan.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(Dr["IM_Charges13Amt"].ToString());
                    SalesChallan.Charges14Desc__IM_Charges14Desc = Dr["IM_Charges14Desc"].ToString();
                    SalesChallan.Charges14Perc__IM_Charges14Perc = Dr["IM_Charges14Perc"].ToString();
                    SalesChallan.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(Dr["IM_Charges14Amt"].ToString());
                    SalesChallan.Charges15Desc__IM_Charges15Desc = Dr["IM_Charges15Desc"].ToString();
                    SalesChallan.Charges15Perc__IM_Charges15Perc = Dr["IM_Charges15Perc"].ToString();
                    SalesChallan.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(Dr["IM_Charges15Amt"].ToString());

                    SalesChallan.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(Dr["IM_TotalAmt06"].ToString());
                    SalesChallan.RoundOff__IM_RndOff = Convert.ToDouble(Dr["IM_RndOff"].ToString());
                    SalesChallan.BillAmt__IM_BillAmt = Convert.ToDouble(Dr["IM_BillAmt"].ToString());
                    SalesChallan.AddInStock__IM_AddInStock = Dr["IM_AddInStock"].ToString();
                    // VoucherId and RefId are read as 64-bit values, the same as IM_Id.
                    SalesChallan.VoucherId__IM_VoucherId = Convert.ToInt64(Dr["IM_VoucherId"].ToString());
                    SalesChallan.PymtDays__IM_PymtDays = Convert.ToInt32(Dr["IM_PymtDays"].ToString());
                    SalesChallan.PaymentRemarks__IM_PaymentRemarks = Dr["IM_PaymentRemarks"].ToString();

                    SalesChallan.ChallanId__IM_ChallanIds = Dr["IM_ChallanIds"].ToString();
                    SalesChallan.Paid__IM_Paid = Dr["IM_Paid"].ToString();
                    SalesChallan.Cleared__IM_Cleared = Dr["IM_Cleared"].ToString();
                    SalesChallan.RefId__IM_RefId = Convert.ToInt64(Dr["IM_RefId"].ToString());

                    // RcvdPcsPacking is null when no transaction names this master as its challan,
                    // so RcvdCommAmount is set only when a sum came back.
                    if (Dr["RcvdPcsPacking"] != null && Dr["RcvdPcsPacking"].ToString() != "")
                    {
                        SalesChallan.RcvdCommAmount = Convert.ToDouble(Dr["RcvdPcsPacking"].ToString());
                    }
                    // These quantities come from the grouped inner query: InvQty, RcvdPcs,
                    // DamagedPcs, SortedPcs and TotalPcs are sums over the transaction group, and
                    // totalQty is the sum of IT_pcs over the group.
                    SalesChallan.InvQty = Convert.ToDouble(Dr["InvQty"].ToString());
                    SalesChallan.TotalQty = Convert.ToDouble(Dr["totalQty"].ToString());
                    SalesChallan.RcvdQty = Convert.ToDouble(Dr["RcvdPcs"].ToString());
                    SalesChallan.DamagedQty = Convert.ToDouble(Dr["DamagedPcs"].ToString());
                    SalesChallan.SortedQty = Convert.ToDouble(Dr["SortedPcs"].ToString());
                    SalesChallan.NetRcvdQty = Convert.ToDouble(Dr["TotalPcs"].ToString());
                    // TotalRoundOff receives TotalFaint, the summed IT_PTS of the group.
                    SalesChallan.TotalRoundOff = Convert.ToDouble(Dr["TotalFaint"].ToString());

                    LstJobwrk.Add(SalesChallan);
                }
                // The reader is closed here on success and in the catch on failure, so it is
                // released on both paths.
                Dr.Close();
                return LstJobwrk;
            }
            catch (Exception Ex)
            {
                if (Dr != null) Dr.Close();
                // The message names the class, and the method through reflection, followed by the
                // exception message and its source.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                // The message is shown to the user first and then written to the exception log
                // through oGlobal.objLog.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers must tell null, meaning a failure, apart from an empty list, meaning no
                // rows matched.
                return null;
            }
        }
        #endregion
    }
}
