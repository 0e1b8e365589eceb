/*
 * Reads jobwork master records from MySQL into Jobwork objects, as part of the JobworkDL partial
 * class. One method builds a filtered list query from an InvoiceFilter. It joins each master's
 * transaction totals and the received metres from 'JI'-prefixed entries that refer back to that
 * master. The other method loads a single master by id, with an item name and received and
 * returned metre totals from stock_reference. Both open the connection through
 * objCmp.ConnectForReader into the shared cn field, run a reader and map columns by name; on any
 * exception they show and log a message and return null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Reflection;
using ABM6_Invoice.Defination;
using LorraTor;
using Weldano;
using Microsoft.Office.Interop.Excel;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {

        /// <summary>
        /// Returns one Jobwork per master row that passes the filter, ordered by date and then by
        /// numbers. Any exception returns null rather than an empty list, including a conversion
        /// failure on a single row, so callers must check for null. An empty list means the query
        /// ran and matched nothing.
        /// </summary>
        public List<Jobwork> ReadAll_JobworkProcess(InvoiceFilter ObjInvoiceFilter)
        {
            // Declared outside the try so the catch block can close a reader that a failure left
            // open while reading.
            MySqlDataReader dt = null;
            try
            {
                // The connection is kept in the shared cn field, and the command built below uses
                // it.
                cn = objCmp.ConnectForReader(0);
                List<Jobwork> oTList = new List<Jobwork>();

                string str = "";
                // Both bounds are formatted as year-month-day text with the time part dropped, so
                // they line up with date(M.IM_Date) in the BETWEEN clauses below.
                string datefrom = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string dateto = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // The inner query is wrapped twice, as JO and then as A, so the final year filter
                // and the ordering can refer to the joined JI columns through the alias A.
                str = "  select * from (select * from ";
                str += "  (select M.*,TB.*, A.Am_AccName WorkerName ,B.AM_AccName SuppName, C.AD_City City,D.AM_AccName SalesAcc  ";
                str += "  from jobwork_master M, account_master A, account_master B,account_detail C,account_master D , ";
                // TB totals each master's transaction rows by IT_Id. Because it is an inner join,
                // a master with no transaction rows is left out entirely, as is a master whose
                // customer, supplier, city or sales account row is missing.
                str += "   (select sum(IT_Mtrs) BillingQty,sum(IT_RMMtrs) RvcdQty,sum(IT_RMcut) Rejection,sum(IT_Cut) Sortage  ,sum(IT_InvQty) TotalQty, IT_Id    from jobwork_transaction group by IT_ID) TB ";
                str += " where  M.IM_CustId=A.AM_AccId  and M.IM_SuppId= B.Am_AccId and TB.IT_Id = M.IM_Id     ";
                str += " and M.IM_CustId = C.AD_AccId  and M.IM_SalesAccId = D.AM_AccID ";

                // FilterAccType decides which column CustId restricts: "Worker" matches the
                // customer column and "Supplier" matches the supplier column. Any other value, or
                // a CustId of 0, adds no party filter.
                if (ObjInvoiceFilter.FilterAccType != null)
                {
                    if (ObjInvoiceFilter.FilterAccType.ToString() == "Worker")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                        {
                            str += " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                        }
                    }
                    else if (ObjInvoiceFilter.FilterAccType.ToString() == "Supplier")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                        {
                            str += " and M.IM_SuppId=" + ObjInvoiceFilter.CustId;
                        }
                    }
                }
                // Any non-empty InvoiceNo turns on a range filter. The bounds come from
                // strStartNum and strEndNum, bound below as parameters, not from InvoiceNo itself;
                // null bounds are bound as empty strings.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    str += " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                }
                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType.ToString() != "")
                {
                    str += " and M.IM_Prefix = @InvType";
                }
                if (ObjInvoiceFilter.Suffix != null && ObjInvoiceFilter.Suffix.ToString() != "")
                {
                    str += " and M.IM_Suffix = @Suffix";
                }
                if (ObjInvoiceFilter.CustRefNo != null && ObjInvoiceFilter.CustRefNo.ToString() != "")
                {
                    str += " and M.IM_ChallanNo = @CustRefNo";
                }

                // -1 marks an open bound. For example, AmountFrom 1000 with AmountTo -1 keeps
                // bills of 1000 and above with no upper limit. 0 is a real bound, not "no filter".
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    str += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    str += " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                }

                // A SalesId or UserId of zero or less adds no filter on that column.
                if (ObjInvoiceFilter.SalesId > 0)
                {
                    str += " and M.IM_SalesAccId =" + ObjInvoiceFilter.SalesId;
                }

                if (ObjInvoiceFilter.UserId > 0)
                {
                    str += " and M.IM_UserId =" + ObjInvoiceFilter.UserId;
                }

                // With LastYearFlag "T", the date range is widened by an OR inside one
                // parenthesised group, so the OR does not escape the preceding AND conditions.
                // Whichever branch below runs appends the closing parenthesis.
                if (ObjInvoiceFilter.LastYearFlag != null)
                {
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {
                        str += " And (date(M.IM_Date) BETWEEN('" + datefrom + "') and ('" + dateto + "')";
                        // A non-zero AmiMonthId makes the month part accept months 1 to 12, so any
                        // dated row matches and the date range stops limiting the result. When it
                        // is zero, only months from FromDate.Month to ToDate.Month are added; for
                        // example, April to June adds months 4 to 6 of any year. A range that
                        // wraps the year end, such as 11 to 2, adds no months.
                        if (ObjInvoiceFilter.AmiMonthId != 0)
                        {
                            str += "  or month(M.IM_Date)  between ('1') and ('12')  ) ";
                        }
                        else
                        {
                            str += "  or month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')  ) ";
                        }

                    }
                    else
                    {
                        // Any flag other than "T" behaves like a null flag. The year column is
                        // restricted to objCmp.CurrentYear only when the requested range lies
                        // wholly inside Company.FromDate to Company.ToDate, and the date range
                        // always applies.
                        if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                        {
                            str += " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                        }
                        str += "  and  date(M.IM_Date) BETWEEN  ('" + datefrom + "') and ('" + dateto + "')";
                    }
                }
                else
                {
                    // Same rule as the non-"T" branch above, used when no LastYearFlag is given.
                    if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                    {
                        str += " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }

                    str += "  and  date(M.IM_Date) BETWEEN  ('" + datefrom + "') and ('" + dateto + "')";
                }

                // JI sums IT_RMMtrs for each referenced master id, counting only transactions
                // whose master has prefix 'JI', and takes the highest year among those masters as
                // CYear. The left join keeps masters that no 'JI' entry refers to, with Processing
                // and CYear null.
                str += "   )  JO left join (select sum(JT.IT_RMMtrs) Processing,JT.IT_RefId ,max(JM.IM_Year) CYear from jobwork_transaction JT,jobwork_master JM  ";
                str += "  Where JM.IM_Prefix = 'JI' and JT.IT_ID = JM.IM_Id  ";
                str += " group by JT.IT_RefId) JI on JO.IM_Id = JI.IT_RefId  ";
                str += "  )A";


                // Flag "C" keeps current-year masters whose latest referencing 'JI' entry is from
                // another year. A master with no referencing entry has a null CYear, the !=
                // comparison yields null, so those rows are dropped as well.
                if (ObjInvoiceFilter.Flag == "C")
                {
                    str += " Where  A.IM_Year = '" + objCmp.CurrentYear + "' and A.CYear != '" + objCmp.CurrentYear + "' ";
                }
                str += "  Order By A.IM_Date, A.IM_InvNo, A.IM_InvoiceNo ";

                // All five parameters are bound every time; the query text references only those
                // whose conditions were appended above.
                MySqlCommand cmd = new MySqlCommand(str, cn);
                cmd.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum ?? "");
                cmd.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum ?? "");
                cmd.Parameters.AddWithValue("@InvType", Convert.ToString(ObjInvoiceFilter.InvType));
                cmd.Parameters.AddWithValue("@Suffix", Convert.ToString(ObjInvoiceFilter.Suffix));
                cmd.Parameters.AddWithValue("@CustRefNo", Convert.ToString(ObjInvoiceFilter.CustRefNo));
                dt = cmd.ExecuteReader();

                // Columns are read by name, so the aliases in the SQL (WorkerName, SuppName,
                // SalesAcc, RvcdQty and the other totals) must match these strings exactly.
                while (dt.Read())
                {
                    Jobwork MyTrf = new Jobwork();
                    // Numeric fields pass through ToString before Convert. A database null becomes
                    // an empty string, which makes the conversion throw, sends the whole call to
                    // the catch block and returns null for the list.
                    MyTrf.Id__IM_Id = Convert.ToInt64(dt["IM_Id"].ToString());
                    MyTrf.MacId__IM_MacId = Convert.ToInt32(dt["IM_MacId"].ToString());
                    MyTrf.RecordId__IM_RecId = Convert.ToInt32(dt["IM_RecId"].ToString());
                    MyTrf.UserId__IM_UserId = Convert.ToInt32(dt["IM_UserId"].ToString());
                    MyTrf.Type__IM_Type = dt["IM_Type"].ToString();
                    MyTrf.Prefix__IM_Prefix = dt["IM_Prefix"].ToString();
                    MyTrf.Suffix__IM_Suffix = dt["IM_Suffix"].ToString();
                    MyTrf.InvNo__IM_InvNo = Convert.ToInt32(dt["IM_InvNo"].ToString());
                    MyTrf.Year__IM_Year = dt["IM_Year"].ToString();
                    // Date columns are guarded, so a null or empty value leaves the property at
                    // its default instead of failing.
                    if (dt["IM_Date"] != null && dt["IM_Date"].ToString() != "")
                    {
                        MyTrf.Date__IM_Date = Convert.ToDateTime(dt["IM_Date"].ToString());
                    }
                    MyTrf.InvoiceNumber__IM_InvoiceNo = dt["IM_InvoiceNo"].ToString();
                    if (dt["IM_EntryDate"] != null && dt["IM_EntryDate"].ToString() != "")
                    {
                        MyTrf.EntryDate__IM_EntryDate = Convert.ToDateTime(dt["IM_EntryDate"].ToString());
                    }
                    MyTrf.OrderNo__IM_OrderNo = dt["IM_OrderNo"].ToString();
                    MyTrf.ChallanNo__IM_ChallanNo = dt["IM_ChallanNo"].ToString();
                    if (dt["IM_ChallanDate"] != null && dt["IM_ChallanDate"].ToString() != "")
                    {
                        MyTrf.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dt["IM_ChallanDate"].ToString());
                    }
                    MyTrf.LRNo__IM_LRNo = dt["IM_LRNo"].ToString();

                    if (dt["IM_LRDate"] != null && dt["IM_LRDate"].ToString() != "")
                    {
                        MyTrf.LRDate__IM_LRDate = Convert.ToDateTime(dt["IM_LRDate"].ToString());
                    }

                    MyTrf.CustRefNo__IM_CustRefNo = dt["IM_CustRefNo"].ToString();
                    MyTrf.OtherRef__IM_OtherRef = dt["IM_OtherRef"].ToString();
                    MyTrf.BaleNo__IM_BaleNo = dt["IM_BaleNo"].ToString();
                    MyTrf.NoOFBale__IM_NoOfBale = int.Parse(dt["IM_NoOfBale"].ToString());
                    MyTrf.CashCredit__IM_CashCredit = dt["IM_CashCredit"].ToString();
                    MyTrf.PartyId__IM_CPartyId = Convert.ToInt32(dt["IM_CPartyId"].ToString());
                    MyTrf.CustomerAdd__IM_CustAdd = dt["IM_CustAdd"].ToString();
                    MyTrf.CustomerId__IM_CustId = int.Parse(dt["IM_CustId"].ToString());
                    // CustName comes from the account joined on IM_CustId; SuppName below comes
                    // from the one joined on IM_SuppId.
                    MyTrf.CustName = dt["WorkerName"].ToString();

                    MyTrf.SuppPartyId__IM_SPartyId = Convert.ToInt32(dt["IM_SPartyId"].ToString());
                    MyTrf.SalesAccName = dt["SalesAcc"].ToString();
                    MyTrf.SalesAccId__IM_SalesAccId = Convert.ToInt32(dt["IM_SalesAccId"].ToString());
                    MyTrf.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dt["IM_SalesDrAccId"].ToString());
                    MyTrf.SuppId__IM_SuppId = Convert.ToInt32(dt["IM_SuppId"].ToString());
                    MyTrf.SuppName = dt["SuppName"].ToString();
                    MyTrf.SubAgentId__IM_SubAgentId = Convert.ToInt32(dt["IM_SubAgentId"].ToString());
                    MyTrf.HasteId__IM_HasteId = Convert.ToInt32(dt["IM_HasteId"].ToString());
                    MyTrf.TransportName__IM_Transport = dt["IM_Transport"].ToString();
                    MyTrf.From__IM_From = dt["IM_From"].ToString();
                    MyTrf.To__IM_To = dt["IM_To"].ToString();
                    MyTrf.DeliveryAt__IM_DeliveryAt = dt["IM_DeliveryAt"].ToString();
                    MyTrf.Freight__IM_Freight = dt["IM_Freight"].ToString();
                    MyTrf.Weight__IM_Weight = dt["IM_Weight"].ToString();
                    MyTrf.Courier__IM_Courier = dt["IM_Courier"].ToString();
                    MyTrf.Insurance__IM_Insurance = dt["IM_Insurance"].ToString();
                    MyTrf.Rno__IM_RNo = dt["IM_Rno"].ToString();
                    MyTrf.Remarks1__IM_Remarks1 = dt["IM_Remarks1"].ToString();
                    MyTrf.Remarks2__IM_Remarks2 = dt["IM_Remarks2"].ToString();
                    MyTrf.Remarks3__IM_Remarks3 = dt["IM_Remarks3"].ToString();
                    MyTrf.Note1__IM_Note1 = dt["IM_Note1"].ToString();
                    MyTrf.Note2__IM_Note2 = dt["IM_Note2"].ToString();
                    MyTrf.Note3__IM_Note3 = dt["IM_Note3"].ToString();
                    MyTrf.BillAmt__IM_BillAmt = Convert.ToDouble(dt["IM_BillAmt"].ToString());
                    MyTrf.AddInStock__IM_AddInStock = dt["IM_AddInStock"].ToString();                    
                    MyTrf.VoucherId__IM_VoucherId = Convert.ToInt64(dt["IM_VoucherId"].ToString());
                    MyTrf.PymtDays__IM_PymtDays = Convert.ToInt32(dt["IM_PymtDays"].ToString());
                    MyTrf.PaymentRemarks__IM_PaymentRemarks = dt["IM_PaymentRemarks"].ToString();
                    MyTrf.ChallanId__IM_ChallanIds = dt["IM_ChallanIds"].ToString();
                    MyTrf.Paid__IM_Paid = dt["IM_Paid"].ToString();
                    MyTrf.Cleared__IM_Cleared = dt["IM_Cleared"].ToString();
                    MyTrf.RefId__IM_RefId = Convert.ToInt64(dt["IM_RefId"].ToString());
                    // Transaction totals map by alias: TotalQty from IT_InvQty, RcvdQty from
                    // IT_RMMtrs, DamagedQty from IT_RMcut, SortedQty from IT_Cut and Mtrs from
                    // IT_Mtrs.
                    MyTrf.TotalQty     = Convert.ToDouble(dt["TotalQty"].ToString());                    
                    MyTrf.RcvdQty      = Convert.ToDouble(dt["RvcdQty"].ToString()); 
                    MyTrf.DamagedQty   = Convert.ToDouble(dt["Rejection"].ToString()); 
                    MyTrf.SortedQty    = Convert.ToDouble(dt["Sortage"].ToString()); 
                    MyTrf.Mtrs         = Convert.ToDouble(dt["BillingQty"].ToString()); 
                    // Processing is null when no 'JI' entry refers to this master, and NetRcvdQty
                    // then keeps its default.
                    if (dt["Processing"] != null && dt["Processing"].ToString() != "")
                    {
                        MyTrf.NetRcvdQty = Convert.ToDouble(dt["Processing"].ToString());
                    }

                    oTList.Add(MyTrf);
                }
                // The reader is closed here on the normal path; the catch block closes it on the
                // failure path.
                dt.Close();
                return oTList;
            }
            catch (Exception ex)
            {
                // The reader is closed only if one was opened and is still open. The error text
                // then carries the class and method names, is shown in a message box and written
                // to the exception log, and null is returned.
                if (dt != null && !dt.IsClosed)
                {
                    dt.Close();
                }
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }

        /// <summary>
        /// Loads one master by id with its item name and stock totals. objInv is created before the
        /// query runs, so an id with no matching row returns an empty Jobwork with default values
        /// rather than null. That includes a master whose joined account or city row is missing.
        /// Null is returned only when an exception occurs.
        /// </summary>
        public Jobwork Read_JobworkProcess1_SOLMEREX(Int64 Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                string strQry = Environment.NewLine;

                Jobwork objInv = new Jobwork();

                // ifnull turns a missing stock sum into 0, so RcvdQty and RetrunMtrs get 0 for a
                // master with no stock rows. Account B is joined on IM_HasteId here, giving
                // HasteName, and supplier fields are not read.
                strQry = " SELECT A.*,I.IM_ItemName ItemName,ifnull(B.RcvdMtrs,0) RcvdMtrs ,ifnull(C.RetrunMtrs,0) RetrunMtrs from (  " + Environment.NewLine;
                strQry += " select M.*, A.Am_AccName WorkerName ,B.AM_AccName Haste, C.AD_City City,D.AM_AccName SalesAcc   " + Environment.NewLine;
                strQry += "  from jobwork_master M, account_master A, account_master B,account_detail C,account_master D  " + Environment.NewLine;
                strQry += " where  M.IM_CustId=A.AM_AccId  and M.IM_HasteId= B.Am_AccId  and M.IM_CustId = C.AD_AccId " + Environment.NewLine;
                strQry += " and M.IM_SalesAccId = D.AM_AccID   " + Environment.NewLine;
                // Id is an Int64, so it is concatenated into the text as plain digits.
                strQry += " and M.IM_Id  = " + Id + ")A  " + Environment.NewLine;

                // Items is matched on IM_AgentId, and the matched ItemName is stored as AgentName
                // further down. The left join keeps the master when no item matches, which leaves
                // AgentName empty.
                strQry += " left join  ( SELECT IM_ItemId,IM_ItemName FROM Items )I  ON I.IM_ItemId = A.IM_AgentId  " + Environment.NewLine;


                // B and C split this master's stock_reference rows of type 'JI' by SR_Color: rows
                // other than 'T' sum into RcvdMtrs and rows equal to 'T' sum into RetrunMtrs. Both
                // are matched on the master id, with the master's prefix as the reference type. A
                // row with a null SR_Color falls into neither sum.
                strQry += " left join (select SR_RefId,SR_RefType,sum(SR_Mtrs) RcvdMtrs from stock_reference " + Environment.NewLine;
                strQry += " where SR_Type = 'JI' and SR_Color != 'T' Group by SR_RefId,SR_RefType ) B " + Environment.NewLine;
                strQry += " on A.IM_Id = B.SR_RefId and A.IM_Prefix = B.SR_RefType " + Environment.NewLine;

                strQry += " left join " + Environment.NewLine;
                strQry += " (select SR_RefId,SR_RefType,sum(SR_Mtrs) RetrunMtrs from stock_reference " + Environment.NewLine;
                strQry += " where SR_Type = 'JI' and SR_Color = 'T' Group by SR_RefId,SR_RefType ) C " + Environment.NewLine;
                strQry += " on A.IM_Id = C.SR_RefId and A.IM_Prefix = C.SR_RefType " + Environment.NewLine;

                MySqlCommand cmd = new MySqlCommand(strQry, cn);
                MySqlDataReader dt = cmd.ExecuteReader();

                // If several rows come back, each one overwrites the same object, so the last row
                // wins.
                while (dt.Read())
                {

                    // The same conversion rule applies as in the list reader: a null in a numeric
                    // column throws, and the method returns null.
                    objInv.Id__IM_Id = Convert.ToInt64(dt["IM_Id"].ToString());
                    objInv.MacId__IM_MacId = Convert.ToInt32(dt["IM_MacId"].ToString());
                    objInv.RecordId__IM_RecId = Convert.ToInt32(dt["IM_RecId"].ToString());
                    objInv.UserId__IM_UserId = Convert.ToInt32(dt["IM_UserId"].ToString());
                    objInv.Type__IM_Type = dt["IM_Type"].ToString();
                    objInv.Prefix__IM_Prefix = dt["IM_Prefix"].ToString();
                    objInv.Suffix__IM_Suffix = dt["IM_Suffix"].ToString();
                    objInv.InvNo__IM_InvNo = Convert.ToInt32(dt["IM_InvNo"].ToString());
                    if (dt["IM_Date"] != null && dt["IM_Date"].ToString() != "")
                    {
                        objInv.Date__IM_Date = Convert.ToDateTime(dt["IM_Date"].ToString());
                    }

                    objInv.InvoiceNumber__IM_InvoiceNo = dt["IM_InvoiceNo"].ToString();
                    if (dt["IM_EntryDate"] != null && dt["IM_EntryDate"].ToString() != "")
                    {
                        objInv.EntryDate__IM_EntryDate = Convert.ToDateTime(dt["IM_EntryDate"].ToString());
                    }
                    objInv.OrderNo__IM_OrderNo = dt["IM_OrderNo"].ToString();
                    objInv.ChallanNo__IM_ChallanNo = dt["IM_ChallanNo"].ToString();
                    if (dt["IM_ChallanDate"] != null && dt["IM_ChallanDate"].ToString() != "")
                    {
                        objInv.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dt["IM_ChallanDate"].ToString());
                    }
                    objInv.LRNo__IM_LRNo = dt["IM_LRNo"].ToString();
                    if (dt["IM_LRDate"] != null && dt["IM_LRDate"].ToString() != "")
                    {
                        objInv.LRDate__IM_LRDate = Convert.ToDateTime(dt["IM_LRDate"].ToString());
                    }

                    objInv.OtherRef__IM_OtherRef = dt["IM_OtherRef"].ToString();
                    objInv.BaleNo__IM_BaleNo = dt["IM_BaleNo"].ToString();
                    objInv.NoOFBale__IM_NoOfBale = int.Parse(dt["IM_NoOfBale"].ToString());
                    objInv.CashCredit__IM_CashCredit = dt["IM_CashCredit"].ToString();
                    objInv.PartyId__IM_CPartyId = Convert.ToInt32(dt["IM_CPartyId"].ToString());
                    objInv.CustomerAdd__IM_CustAdd = dt["IM_CustAdd"].ToString();
                    objInv.CustomerId__IM_CustId = int.Parse(dt["IM_CustId"].ToString());
                    objInv.CustName = dt["WorkerName"].ToString();

                    // DeliverDate and OrderId are guarded, so a null in either one leaves that
                    // property at its default.
                    if (dt["IM_DeliverDate"] != null && dt["IM_DeliverDate"].ToString() != "")
                    {
                        objInv.DeliverDate__IM_DeliverDate = Convert.ToDateTime(dt["IM_DeliverDate"].ToString());
                    }
                    if (dt["IM_OrderId"] != null && dt["IM_OrderId"].ToString() != "")
                    {
                        objInv.OrderId__IM_OrderId = Convert.ToInt64(dt["IM_OrderId"].ToString());
                    }

                    objInv.SuppPartyId__IM_SPartyId = Convert.ToInt32(dt["IM_SPartyId"].ToString());
                    objInv.SalesAccName = dt["SalesAcc"].ToString();
                    objInv.SalesAccId__IM_SalesAccId = Convert.ToInt32(dt["IM_SalesAccId"].ToString());
                    objInv.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dt["IM_SalesDrAccId"].ToString());
                    objInv.HasteId__IM_HasteId = Convert.ToInt32(dt["IM_HasteId"].ToString());
                    objInv.HasteName = dt["Haste"].ToString();
                    // AgentId holds IM_AgentId, and AgentName holds the item name matched on it,
                    // not an account name.
                    objInv.AgentId__IM_AgentId = Convert.ToInt32(dt["IM_AgentId"].ToString());
                    objInv.AgentName = dt["ItemName"].ToString();
                    objInv.SubAgentId__IM_SubAgentId = Convert.ToInt32(dt["IM_SubAgentId"].ToString());
                    objInv.HasteId__IM_HasteId = Convert.ToInt32(dt["IM_HasteId"].ToString());
                    objInv.TransportName__IM_Transport = dt["IM_Transport"].ToString();
                    objInv.From__IM_From = dt["IM_From"].ToString();
                    objInv.To__IM_To = dt["IM_To"].ToString();
                    objInv.DeliveryAt__IM_DeliveryAt = dt["IM_DeliveryAt"].ToString();
                    objInv.Freight__IM_Freight = dt["IM_Freight"].ToString();
                    objInv.Weight__IM_Weight = dt["IM_Weight"].ToString();
                    objInv.Courier__IM_Courier = dt["IM_Courier"].ToString();
                    objInv.Insurance__IM_Insurance = dt["IM_Insurance"].ToString();
                    objInv.Rno__IM_RNo = dt["IM_Rno"].ToString();
                    objInv.Remarks1__IM_Remarks1 = dt["IM_Remarks1"].ToString();
                    objInv.Remarks2__IM_Remarks2 = dt["IM_Remarks2"].ToString();
                    objInv.Remarks3__IM_Remarks3 = dt["IM_Remarks3"].ToString();
                    objInv.Note1__IM_Note1 = dt["IM_Note1"].ToString();
                    objInv.Note2__IM_Note2 = dt["IM_Note2"].ToString();
                    objInv.Note3__IM_Note3 = dt["IM_Note3"].ToString();
                    objInv.RefId__IM_RefId = Convert.ToInt64(dt["IM_RefId"].ToString());
                    objInv.AddInStock__IM_AddInStock = dt["IM_AddInStock"].ToString();
                    objInv.VoucherId__IM_VoucherId = Convert.ToInt64(dt["IM_VoucherId"].ToString());
                    objInv.PymtDays__IM_PymtDays = Convert.ToInt32(dt["IM_PymtDays"].ToString());
                    objInv.GRAmt__IM_GRAmt = Convert.ToDouble(dt["IM_GrAmt"].ToString());
                    objInv.ChallanId__IM_ChallanIds = dt["IM_ChallanIds"].ToString();
                    objInv.Cleared__IM_Cleared = dt["IM_Cleared"].ToString();


                    // Because the query applies ifnull, these checks pass whenever a row exists,
                    // and a master with no stock rows gets 0.
                    if (dt["RcvdMtrs"] != null && dt["RcvdMtrs"].ToString() != "")
                    {
                        objInv.RcvdQty = Convert.ToDouble(dt["RcvdMtrs"].ToString());
                    }

                    if (dt["RetrunMtrs"] != null && dt["RetrunMtrs"].ToString() != "")
                    {
                        objInv.RetrunMtrs = Convert.ToDouble(dt["RetrunMtrs"].ToString());
                    }
                }
                dt.Close();
                return objInv;
            }
            catch (Exception ex)
            {
                // Same handling as the list reader: the message is shown, logged, and null is
                // returned.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        
    }
}
