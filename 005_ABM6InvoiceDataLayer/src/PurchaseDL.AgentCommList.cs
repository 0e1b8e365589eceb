/*
 * Reads and updates purchase bills, agent commission bills, opening references and GST report rows
 * in MySQL, loading query results into DataTables that callers pass by reference. Each method gets
 * a connection from objCmp.ConnectForReader and stores it in the shared cn field, so every call
 * replaces the connection held there. The list readers build a WHERE clause from InvoiceFilter
 * fields. String filters become MySqlParameter objects, while numeric ids, dates and amounts are
 * concatenated into the text. Comma-separated id columns are expanded into numbered parameters by
 * AddIdParameters. The try-wrapped methods show errors in a MessageBox and write them to the
 * exception log instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorraTor;
using MySql.Data.MySqlClient;
using System.Data;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using ABM6_Item;
using ABM6_Reference;
using Weldano;
using ABM6_Account;

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        /// <summary>
        /// Sets the clear and manual-clear flags of one purchase bill and of its reference row to
        /// Flag. The bill is read first so that its invoice number and customer id come from the
        /// stored row rather than from the caller. If Id matches no bill, the loop runs zero times
        /// and nothing changes. There is no try/catch here, so database errors reach the caller.
        /// </summary>
        public void ManualClear_Bill_AgentComm(Int64 Id,string Flag)
        {
            cn = objCmp.ConnectForReader(0);

            DataTable DtChallan = new DataTable();

            string sqltxt = "";
            sqltxt = "select IM_Id,IM_Type,IM_InvoiceNo,IM_CustId from purchase_master where IM_ID = " + Id + " ";

            MySqlDataAdapter MySqlDataAdapterobj = new MySqlDataAdapter(sqltxt, cn);
            MySqlDataAdapterobj.Fill(DtChallan);

            for (int i = 0; i < DtChallan.Rows.Count; i++)
            {
                // The updates run on a connection obtained with index 1, separate from the index 0
                // connection used for the read above.
                cn = objCmp.ConnectForReader(1);
                // Two statements run in one command. The first changes the reference row of type
                // 'P' for this bill and account. The second changes the purchase_master row, which
                // must also have IM_Type 'P', so a bill of another type keeps its own flags while
                // its reference row still changes.
                string sqlString = " update reference Set R_Clear=@Flag, R_ManualClear = @Flag"
                                    + "  where R_Id=" + DtChallan.Rows[i]["IM_Id"] + "  and R_Type='P'"
                                    + "  and R_AccId=@CustId; "
                                    + "  update purchase_master SET IM_RMClear = @Flag,IM_RClear = @Flag"
                                    + "   where IM_Id=" + DtChallan.Rows[i]["IM_Id"] + "  and IM_Type='P'"
                                    + " and IM_InvoiceNo=@InvoiceNo"
                                    + " and IM_CustId=@CustId  ";

                MySqlCommand cmd = new MySqlCommand(sqlString, cn);
                // A null Flag is stored as an empty string. Both flag columns in each table always
                // receive the same value.
                cmd.Parameters.AddWithValue("@Flag", Flag ?? "");
                cmd.Parameters.AddWithValue("@InvoiceNo", DtChallan.Rows[i]["IM_InvoiceNo"].ToString());
                cmd.Parameters.AddWithValue("@CustId", DtChallan.Rows[i]["IM_CustId"].ToString());
                cmd.ExecuteNonQuery();
            }

        }

        /// <summary>
        /// Lists purchase bills that have a reference row of type 'P', with customer, city, sales
        /// account, TDS account and TDS percent. Inner query A filters the bills. The left-joined
        /// query b sums the payments whose R_RefType is 'P'. For example, a bill of 1000 with
        /// payments of 250 and 150 gives RcvdAmount 400 and PendingAmt 600. A bill with no payments
        /// gets ifnull 0 and a PendingAmt of 1000.
        /// </summary>
        public void ReadAll_AgentCommList_DataTable(ref DataTable dt, InvoiceFilter ObjInvoiceFilter)
        {

            try
            {
                cn = objCmp.ConnectForReader(0);
                string sqltxt = "";
                // Both dates are formatted as yyyy-MM-dd and compared against date(M.IM_Date), so
                // both end days are included in full.
                string fromdate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string todate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                List<MySqlParameter> parameters = new List<MySqlParameter>();

                sqltxt = " select * , (A.IM_BillAmt- ifnull(b.RcvdAmount,0)) PendingAmt from ";
                sqltxt = sqltxt + " (select M.*, A.Am_AccName CustName , C.AD_City City,D.AM_AccName SalesAcc,E.AM_AccName TDSAcc,  ";
                // TdsPer drops the last 4 characters of IM_Charges05Perc and keeps the text after
                // the last remaining comma. For example, "0,3.50000" becomes "0,3.5", and the part
                // after the comma is "3.5".
                sqltxt = sqltxt + " right (MID(M.IM_Charges05Perc, 1,Length (M.IM_Charges05Perc)-4), instr(REVERSE(MID(M.IM_Charges05Perc, 1,Length (M.IM_Charges05Perc)-4)),',') -1) TdsPer ";
                // These comma joins are inner joins. A bill that lacks a match in account_detail,
                // its sales account, the IM_OrderId account or its reference row is left out of
                // the list.
                sqltxt = sqltxt + "  from purchase_master M , account_master A,account_detail C,account_master D ,account_master E ,reference R ";
                // Joining the transaction lines yields one row per line item. The group by
                // IT.IT_Id below collapses these back to one row per bill.
                sqltxt = sqltxt + " ,purchase_transaction IT  ";
                sqltxt = sqltxt + " where  M.IM_CustId=A.AM_AccId   and M.IM_CustId = C.AD_AccId  and M.IM_SalesAccId = D.AM_AccID and M.IM_OrderId = E.AM_AccID  and M.IM_Id =R.R_Id and R_Type = 'P'  ";
                sqltxt = sqltxt + "  and M.IM_Id = IT.IT_Id   ";

                sqltxt = sqltxt + "  and  date(M.IM_Date) BETWEEN  ('" + fromdate + "') and ('" + todate + "')";
                // CustId (any non-zero value) and CustId2 (positive values only) filter the same
                // column. If both are set to different ids, no rows match.
                if (ObjInvoiceFilter.CustId != 0)
                    sqltxt = sqltxt + " and M.IM_CustId=" + ObjInvoiceFilter.CustId;

                if (ObjInvoiceFilter.CustId2 > 0)
                    sqltxt = sqltxt + " and M.IM_CustId=" + ObjInvoiceFilter.CustId2;

                // The pattern has a leading % only, so it finds invoice numbers that end with the
                // text. For example, "12" matches "A-112".
                if (ObjInvoiceFilter.CustRefNo != null && ObjInvoiceFilter.CustRefNo != "")
                {
                    sqltxt = sqltxt + " and M.IM_InvoiceNo like @CustRefNo";
                    parameters.Add(new MySqlParameter("@CustRefNo", "%" + ObjInvoiceFilter.CustRefNo));
                }

                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType != "")
                {
                    sqltxt = sqltxt + " and M.IM_Prefix = @InvType";
                    parameters.Add(new MySqlParameter("@InvType", ObjInvoiceFilter.InvType));
                }

                if (ObjInvoiceFilter.Suffix != null && ObjInvoiceFilter.Suffix != "")
                {
                    // A Suffix of "I" selects every suffix except 'P'. In SQL, a NULL IM_Suffix
                    // also fails this != test. Any other value must match exactly.
                    if (ObjInvoiceFilter.Suffix == "I")
                    {
                        sqltxt += " and M.IM_Suffix != 'P'";
                    }
                    else
                    {
                        sqltxt = sqltxt + " and M.IM_Suffix = @Suffix";
                        parameters.Add(new MySqlParameter("@Suffix", ObjInvoiceFilter.Suffix));
                    }
                }

                // InvoiceNo only switches the range filter on. The bounds come from strStartNum
                // and strEndNum, and a null bound becomes an empty string.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    sqltxt = sqltxt + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    parameters.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum ?? ""));
                    parameters.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum ?? ""));
                }

                if (ObjInvoiceFilter.TDSAccId > 0)
                    sqltxt = sqltxt + " and IM_OrderId = '" + ObjInvoiceFilter.TDSAccId + "'";

                // -1 means no bound, so 0 is still a real lower or upper limit.
                if (ObjInvoiceFilter.AmountFrom != -1)
                    sqltxt = sqltxt + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;

                if (ObjInvoiceFilter.AmountTo != -1)
                    sqltxt = sqltxt + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;

                if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City.ToString() != "")
                {
                    // The literal text "null" selects accounts whose city is stored as a single
                    // space.
                    if (ObjInvoiceFilter.City == "null")
                    {
                        sqltxt = sqltxt + " and C.AD_City  = ' ' ";
                    }
                    else
                    {
                        sqltxt = sqltxt + " and C.AD_City = @City";
                        parameters.Add(new MySqlParameter("@City", ObjInvoiceFilter.City));
                    }
                }

                // 'T' keeps cleared references and 'P' keeps the others, though a NULL R_Clear
                // fails the != test in SQL. Any other Cleared value adds no filter.
                if (ObjInvoiceFilter.Cleared == 'T')
                    sqltxt = sqltxt + " and R.R_Clear  = 'T' ";
                else if (ObjInvoiceFilter.Cleared == 'P')
                    sqltxt = sqltxt + " and R.R_Clear  != 'T' ";

                if (ObjInvoiceFilter.SalesId > 0)
                    sqltxt = sqltxt + " and M.IM_SalesAccId = '" + ObjInvoiceFilter.SalesId + "'";

                if (ObjInvoiceFilter.UserId > 0)
                    sqltxt = sqltxt + " and M.IM_UserId = '" + ObjInvoiceFilter.UserId + "'";

                if (ObjInvoiceFilter.GstInvoiceType != null && ObjInvoiceFilter.GstInvoiceType != "")
                {
                    sqltxt = sqltxt + " and M.IM_Remarks3 = @GstInvoiceType" + Environment.NewLine;
                    parameters.Add(new MySqlParameter("@GstInvoiceType", ObjInvoiceFilter.GstInvoiceType));
                }

                sqltxt = sqltxt + "  group by IT.IT_Id ";
                sqltxt = sqltxt + " Order by M.IM_date, M.IM_InvoiceNo ) A left join";
                // Payment rows are grouped per referenced bill. group_concat(R_No) gives a
                // comma-separated voucher list. R_Clear and R_Date are not aggregated, so they
                // come from one row of each group.
                sqltxt = sqltxt + " (Select sum(R_Amt) RcvdAmount,R_Clear,R_Date RcvdDate,group_concat(R_No) VchNo,R_REfId from reference where  R_RefType = 'P' group by R_RefId) b on A.IM_Id = b.R_REfId; ";

                MySqlDataAdapter adapter = new MySqlDataAdapter(sqltxt, cn);
                adapter.SelectCommand.Parameters.AddRange(parameters.ToArray());
                adapter.Fill(dt);
                cn.Clone();

            }
            catch (Exception ex)
            {
                // The message carries the class and method names. The caller gets no exception and
                // learns of the failure only from the message box and the log.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Has the same shape as the agent commission list, but the bill's reference row must have
        /// type 'SC'. There is no transaction join or group by. It offers fewer filters: no
        /// CustId2, CustRefNo, Suffix or GstInvoiceType. Payments are still summed from references
        /// with R_RefType 'P'.
        /// </summary>
        public void ReadAll_AgentCommPurchaseList_DataTable(ref DataTable dt, InvoiceFilter ObjInvoiceFilter)
        {

            try
            {
                cn = objCmp.ConnectForReader(0);
                string sqltxt = "";
                string fromdate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string todate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                List<MySqlParameter> parameters = new List<MySqlParameter>();

                sqltxt = " select * , (A.IM_BillAmt- ifnull(b.RcvdAmount,0)) PendingAmt from ";
                sqltxt = sqltxt + " (select M.*, A.Am_AccName CustName , C.AD_City City,D.AM_AccName SalesAcc,E.AM_AccName TDSAcc,  ";
                sqltxt = sqltxt + " right (MID(M.IM_Charges05Perc, 1,Length (M.IM_Charges05Perc)-4), instr(REVERSE(MID(M.IM_Charges05Perc, 1,Length (M.IM_Charges05Perc)-4)),',') -1) TdsPer ";
                sqltxt = sqltxt + "  from purchase_master M , account_master A,account_detail C,account_master D ,account_master E ,reference R ";

                sqltxt = sqltxt + " where  M.IM_CustId=A.AM_AccId   and M.IM_CustId = C.AD_AccId  and M.IM_SalesAccId = D.AM_AccID and M.IM_OrderId = E.AM_AccID  and M.IM_Id =R.R_Id and R_Type = 'SC'  ";

                // When the requested range lies inside the company's current period, rows are also
                // limited to objCmp.CurrentYear. A range that crosses the period skips this
                // filter, so bills from other years can appear.
                if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                    sqltxt = sqltxt + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";

                sqltxt = sqltxt + "  and  date(M.IM_Date) BETWEEN  ('" + fromdate + "') and ('" + todate + "')";
                if (ObjInvoiceFilter.CustId != 0)
                    sqltxt = sqltxt + " and M.IM_CustId=" + ObjInvoiceFilter.CustId;

                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType != "")
                {
                    sqltxt = sqltxt + " and M.IM_Prefix = @InvType";
                    parameters.Add(new MySqlParameter("@InvType", ObjInvoiceFilter.InvType));
                }

                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    sqltxt = sqltxt + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    parameters.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum ?? ""));
                    parameters.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum ?? ""));
                }

                if (ObjInvoiceFilter.TDSAccId > 0)
                    sqltxt = sqltxt + " and IM_OrderId = '" + ObjInvoiceFilter.TDSAccId + "'";

                if (ObjInvoiceFilter.AmountFrom != -1)
                    sqltxt = sqltxt + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;

                if (ObjInvoiceFilter.AmountTo != -1)
                    sqltxt = sqltxt + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;

                if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City.ToString() != "")
                {
                    if (ObjInvoiceFilter.City == "null")
                    {
                        sqltxt = sqltxt + " and C.AD_City  = ' ' ";
                    }
                    else
                    {
                        sqltxt = sqltxt + " and C.AD_City = @City";
                        parameters.Add(new MySqlParameter("@City", ObjInvoiceFilter.City));
                    }
                }

                if (ObjInvoiceFilter.Cleared == 'T')
                    sqltxt = sqltxt + " and R.R_Clear  = 'T' ";
                else if (ObjInvoiceFilter.Cleared == 'P')
                    sqltxt = sqltxt + " and R.R_Clear  != 'T' ";

                if (ObjInvoiceFilter.SalesId > 0)
                    sqltxt = sqltxt + " and M.IM_SalesAccId = '" + ObjInvoiceFilter.SalesId + "'";

                if (ObjInvoiceFilter.UserId > 0)
                    sqltxt = sqltxt + " and M.IM_UserId = '" + ObjInvoiceFilter.UserId + "'";

                sqltxt = sqltxt + " Order by M.IM_date, M.IM_InvoiceNo ) A left join";
                // Unlike the previous list, the outer query sets its own order by date and invoice
                // number.
                sqltxt = sqltxt + " (Select sum(R_Amt) RcvdAmount,R_Clear,R_Date RcvdDate,group_concat(R_No) VchNo,R_REfId from reference where  R_RefType = 'P' group by R_RefId) b on A.IM_Id = b.R_REfId Order by A.IM_date, A.IM_InvoiceNo; ";

                MySqlDataAdapter adapter = new MySqlDataAdapter(sqltxt, cn);
                adapter.SelectCommand.Parameters.AddRange(parameters.ToArray());
                adapter.Fill(dt);
                cn.Clone();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Works on invoice_master. dt receives the sum, id list and number list of this customer's
        /// invoices that have the given prefix, a zero IM_Tax08Amt and IM_CommFlag not 'T',
        /// excluding EditId. TotalAmt receives the sum of all the customer's invoices with that
        /// prefix, again excluding EditId.
        /// </summary>
        public void Read_TotalBillAmt_AgentComm(Int64 CustId, string Prefix, ref double TotalAmt, ref DataTable dt,Int64 EditId,string EditChallanIds)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                string sqltxt = "";
                List<MySqlParameter> idParameters = new List<MySqlParameter>();

                // An aggregate without group by returns one row even when nothing matches, with
                // NULL values, so dt still gains a row.
                sqltxt = " select sum(IM_BillAmt) PendingAmt,group_concat(IM_Id) Ids,group_concat(IM_InvoiceNo) BillNo from invoice_master where IM_Prefix = @Prefix and IM_CustId = " + CustId + " and IM_Tax08Amt = 0 and IM_CommFlag != 'T' and IM_Id != " + EditId + " ";
                // When challan ids are supplied, a second row is added through the union. It sums
                // the customer's 'AC' invoices whose IM_ChallanIds is not one of those ids. A null
                // EditChallanIds throws here and ends up in the catch block.
                if (EditChallanIds.Length > 0)
                {
                    sqltxt = sqltxt + "  union ";
                    sqltxt = sqltxt + "  select sum(IM_BillAmt) PendingAmt,group_concat(IM_Id) Ids,group_concat(IM_InvoiceNo) BillNo from invoice_master ";
                    sqltxt = sqltxt  + "  where IM_Prefix = 'AC' and IM_CustId = " + CustId + " and IM_ChallanIds not in (" + AddIdParameters(EditChallanIds, "EditChallanId", idParameters) + ")";
                }

                MySqlDataAdapter adapter = new MySqlDataAdapter(sqltxt, cn);
                // @Prefix applies only to the first select, because the union part fixes its
                // prefix as 'AC'.
                adapter.SelectCommand.Parameters.AddWithValue("@Prefix", Prefix ?? "");
                adapter.SelectCommand.Parameters.AddRange(idParameters.ToArray());
                adapter.Fill(dt);

                sqltxt = "select sum(IM_BillAmt) BillAmt,IM_Prefix ,IM_CustId from invoice_master where IM_Prefix = @Prefix and IM_CustId = " + CustId + " and IM_Id != " + EditId + ";";

                MySqlCommand cmd = new MySqlCommand(sqltxt, cn);
                cmd.Parameters.AddWithValue("@Prefix", Prefix ?? "");
                MySqlDataReader Reader = cmd.ExecuteReader();
                while (Reader.Read())
                {
                    // When no invoice matches, the sum is NULL and reads as an empty string. In
                    // that case TotalAmt keeps the value the caller passed in.
                    if (Reader["BillAmt"] != null && Reader["BillAmt"].ToString() != "")
                    {
                        TotalAmt = Convert.ToDouble(Reader["BillAmt"].ToString());
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Lists opening references of type 'PO' with customer name, city and agent name. Payments
        /// with R_RefType 'PO' are summed per reference. For example, R_Amt 500 with 200 received
        /// gives RcvdAmt 200 and PendAmt 300. With no payments, RcvdClear defaults to 'F' and
        /// PendAmt equals R_Amt.
        /// </summary>
        public void ReadAll_OpeningReferenceList(ref DataTable dt, InvoiceFilter ObjInvoiceFilter)
        {

            try
            {
                cn = objCmp.ConnectForReader(0);
                string sqltxt = "";
                string fromdate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string todate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                List<MySqlParameter> parameters = new List<MySqlParameter>();

                sqltxt = " SELECT *,IFNULL(RcvdAmount,0) RcvdAmt,(A.R_Amt - IFNULL(RcvdAmount,0)) PendAmt,IFNULL(b.R_Clear,'F') RcvdClear ,G.AgentName from ";
                sqltxt = sqltxt + " (select R.*,C.AM_AccName CustName ,AD.AD_City City from reference R, account_master C,account_detail AD  ";
                sqltxt = sqltxt + " where ";
                sqltxt = sqltxt + " R.R_AccId = AD.AD_AccId and R.R_AccId = C.AM_AccId  ";

                // Restricts the list to accounts in the given group. GrpNo must not be null,
                // because its Length is read.
                if (ObjInvoiceFilter.GrpNo.Length > 0)
                {
                    sqltxt = sqltxt + " and R.R_AccId in (select AM_AccId  from account_master where AM_GrpNo = @GrpNo) ";
                    parameters.Add(new MySqlParameter("@GrpNo", ObjInvoiceFilter.GrpNo));
                }

                sqltxt = sqltxt + "  and date(R.R_Date)  between ('" + fromdate + "') and ('" + todate + "')   ";

                if (ObjInvoiceFilter.CustId != 0)
                    sqltxt = sqltxt + " and R.R_AccId=" + ObjInvoiceFilter.CustId;

                if (ObjInvoiceFilter.AgentId != 0)
                    sqltxt = sqltxt + " and R.R_AgentId=" + ObjInvoiceFilter.AgentId;

                // Here InvoiceNo itself is matched exactly against R_No, unlike the range filter
                // used in the purchase lists.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    sqltxt = sqltxt + " and R.R_No = @InvoiceNo";
                    parameters.Add(new MySqlParameter("@InvoiceNo", ObjInvoiceFilter.InvoiceNo.ToString()));
                }

                if (ObjInvoiceFilter.AmountFrom != -1)
                    sqltxt = sqltxt + " and R.R_Amt >= " + ObjInvoiceFilter.AmountFrom;

                if (ObjInvoiceFilter.AmountTo != -1)
                    sqltxt = sqltxt + " and R.R_Amt <= " + ObjInvoiceFilter.AmountTo;

                if (ObjInvoiceFilter.Cleared == 'T')
                    sqltxt = sqltxt + " and R.R_Clear = 'T'";
                else if (ObjInvoiceFilter.Cleared == 'P')
                    sqltxt = sqltxt + " and R.R_Clear != 'T'";

                // The R_Type condition is the last part of the WHERE clause and also closes
                // derived table A.
                sqltxt = sqltxt + " and R.R_Type = 'PO' )A ";

                sqltxt = sqltxt + "   left join (Select sum(R_Amt) RcvdAmount,R_Clear ,R_Date RcvdDate,R_REfId  ";
                sqltxt = sqltxt + "   from reference where  R_RefType = 'PO'  ";
                sqltxt = sqltxt + "   Group by R_RefId) b on A.R_Id = b.R_REfId ";
                // This is a left join, so references without an agent stay in the list with a null
                // AgentName.
                sqltxt = sqltxt + "   left join (Select AM_AccName AgentName,AM_AccId AgentId  ";
                sqltxt = sqltxt + "   from account_master ) G on A.R_AgentId = G.AgentId ";
                MySqlDataAdapter adapter = new MySqlDataAdapter(sqltxt, cn);
                adapter.SelectCommand.Parameters.AddRange(parameters.ToArray());
                adapter.Fill(dt);
                cn.Close();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Frees the job work challans linked to a purchase bill. It reads the bill's
        /// comma-separated IM_ChallanIds and sets IM_CommId to 0 on the matching jobwork_master
        /// rows. If the column is empty, nothing is updated.
        /// </summary>
        public void UpdateChallanId_Process(Int64 Id, string StrFlag)
        {

            try
            {
                string sqltxt = " select IM_ChallanIds from purchase_master where IM_Id = " + Id + " ";
                cn = objCmp.ConnectForReader(0);
                MySqlDataAdapter adapter = new MySqlDataAdapter(sqltxt, cn);
                DataTable dt = new DataTable();
                adapter.Fill(dt);

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string BillChallanIds = dt.Rows[i]["IM_ChallanIds"].ToString();
                    if (BillChallanIds.Length > 0)
                    {
                        List<MySqlParameter> idParameters = new List<MySqlParameter>();
                        string sqlString2 = " update jobwork_master set IM_CommId =0  where IM_Id in (" + AddIdParameters(BillChallanIds, "ChallanId", idParameters) + ")";

                        cn = objCmp.ConnectForReader(0);
                      
                        MySqlCommand cmd2 = new MySqlCommand(sqlString2, cn);
                        cmd2.Parameters.AddRange(idParameters.ToArray());
                        cmd2.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private static string AddIdParameters(string ids, string prefix, List<MySqlParameter> parameters)
        {
            List<string> names = new List<string>();
            foreach (string part in ids.Split(','))
            {
                string value = part.Trim();
                if (value.Length == 0)
                    continue;
                // The prefix keeps these names apart from the other parameters on the same
                // command.
                string name = "@" + prefix + names.Count;
                parameters.Add(new MySqlParameter(name, Int64.Parse(value)));
                names.Add(name);
            }
            return string.Join(",", names);
        }

        /// <summary>
        /// Builds the purchase rows for the GST 2A report. It takes bills with tax type 10 that are
        /// registered or under reverse charge and not cancelled, and returns one row per bill. The
        /// HSN code and GST percent come from one of the bill's lines. dt is replaced with a new
        /// table, so rows the caller already held are not kept.
        /// </summary>
        public void ReadAll_PurchaseList_GSTReport2A(ref DataTable dt, InvoiceFilter ObjInvoiceFilter)
        {

            try
            {
                dt = new DataTable();
                cn = objCmp.ConnectForReader(0);
                string sqltxt = Environment.NewLine + "";
                string fromdate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string todate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                sqltxt = sqltxt + " select IM_Id,IM_Date,IM_CustRefNo BillNo,IM_InvNo,IM_Prefix,IM_StrInvNo,IM_GTaxable,IM_GCGST,IM_GSGST,IM_GIGST,IM_GST,IM_CessAmt, " + Environment.NewLine;
                sqltxt = sqltxt + " IM_BillAmt,IM_RndOff,AM.AM_AccName CustName,AD.AD_CGSTNo,IM_ReverseCharge,IM_Remarks3,AD.AD_GStateCode,AD.AD_GState ,HM.HM_GSTPerc  GSTPer,HM.HM_HSNCode HSNCode " + Environment.NewLine;
                sqltxt = sqltxt + "  from  purchase_master IM,purchase_transaction IT,g_hsn_master HM, account_master AM, account_detail AD " + Environment.NewLine;
                sqltxt = sqltxt + "  where  IM.IM_CUstId = AM.AM_AccId   and  IM.IM_Id = IT.IT_Id  and IT.IT_HsnId = HM.HM_Id " + Environment.NewLine;
                sqltxt = sqltxt + "   and IM.IM_CUstId = AD.AD_AccId " + Environment.NewLine;
                sqltxt = sqltxt + "   and ( IM_Remarks3 = 'Registered'  or IM_ReverseCharge = 'T') " + Environment.NewLine;

                sqltxt = sqltxt + " and IM.IM_TaxTypeId = 10  " + Environment.NewLine;
                // MySQL's one-argument isnull returns 1 for NULL, so bills with no cancel flag are
                // counted as not cancelled.
                sqltxt = sqltxt + " and (IM.IM_Cancelled != 'Y' or isnull(IM.IM_Cancelled)) ";

                // OtherRefNo "P" excludes 'PR' bills and "PR" keeps only them. Any other value
                // includes both.
                if (ObjInvoiceFilter.OtherRefNo == "P")
                {
                    sqltxt = sqltxt + " and IM.IM_Prefix != 'PR'  " + Environment.NewLine;
                }
                if (ObjInvoiceFilter.OtherRefNo == "PR")
                {
                    sqltxt = sqltxt + " and IM.IM_Prefix = 'PR'  " + Environment.NewLine;
                }

                sqltxt = sqltxt + "  and  date(IM_Date) BETWEEN  ('" + fromdate + "') and ('" + todate + "')" + Environment.NewLine;
                sqltxt = sqltxt + " group by IT.IT_Id ";
                
                MySqlDataAdapter adapter = new MySqlDataAdapter(sqltxt, cn);
                adapter.Fill(dt);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets IM_GSTApproved on one purchase bill, storing a null Flag as an empty string.
        /// </summary>
        public void Update_GSTApproved(Int64 Id,string Flag) 
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd;
                cmd = new MySqlCommand("update purchase_master  set IM_GSTApproved = @Flag where IM_Id=" + Id + "", cn);
                cmd.Parameters.AddWithValue("@Flag", Flag ?? "");
                cmd.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads the lines of one purchase bill with item name, item group, color code and HSN
        /// code. The items table is joined a second time as G to get the group name. These are
        /// inner joins, so a line with no matching group, color or HSN row is left out. Rows are
        /// added to whatever dt already holds and are ordered by serial number and then IT_ItemId1.
        /// </summary>
        public void ReadTransactionForRES(Int64 Id, ref DataTable dt)
        {
            try
            {
                string sqltxt = "";
                sqltxt = sqltxt + "   select IT.*,I.IM_ItemName ItemName,I.IM_GrpNo GrpId ,G.IM_ItemName GrpName,CM.CM_ColorCode ColorCode,HM.HM_HSNCode HSNCode " + Environment.NewLine;
                sqltxt = sqltxt + "  from purchase_transaction IT,items I,Items G,color_master CM,g_hsn_master HM " + Environment.NewLine;
                sqltxt = sqltxt + "  where  IT_ID =" + Id + " AND IT.IT_ItemId = I.IM_ItemId and I.IM_GrpNo = G.IM_ItemId  and HM.HM_Id =IT.IT_HSNId  and IT.IT_ColorIds = CM.CM_Id" + Environment.NewLine;
                sqltxt = sqltxt + "  order by IT.IT_SrNo,IT.IT_ItemId1 ";

                cn = objCmp.ConnectForReader(0);
                MySqlDataAdapter adapter = new MySqlDataAdapter(sqltxt, cn);

                adapter.Fill(dt);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}
