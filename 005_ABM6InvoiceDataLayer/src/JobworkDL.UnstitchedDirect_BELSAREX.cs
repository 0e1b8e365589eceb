/*
 * Reads jobwork data from MySQL and maps each result row onto JobworkTransaction or Jobwork
 * objects. The first method returns the lines of one entry, each with the meters that other
 * entries booked against it and, separately, the meters booked by the entry being edited. The
 * second returns master rows that match an InvoiceFilter, each with the meter, piece and
 * damaged-piece totals of its lines. Both methods follow the same path: open a reader connection
 * through objCmp, build the SQL, read the rows one by one, close the reader and return the list.
 * On any exception they show and log a message and return null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Reflection;
using Weldano;

using LorraTor;
using ABM6_Invoice.Defination;
using ABM6_Reference.Defination;
using ABM6_Reference.DataLayer;
namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {

        public List<JobworkTransaction> Read_Transaction_For_JobOutUnstiched_Direct_BELSAREX(Int64 Id, Int64 EditId)
        {
            MySqlDataReader dtrow = null;
            try
            {
                cn = objCmp.ConnectForReader(0);
                string sqlStr = "";
                List<JobworkTransaction> oT = new List<JobworkTransaction>();

                // Subquery A holds the lines of entry Id with their item names. It is an inner
                // join on items, so a line whose item id has no items row is dropped from the
                // result.
                sqlStr = "  select * from ( ";
                sqlStr += " select IT.*,I.IM_ItemName ItemName  ";
                sqlStr += " from jobwork_transaction IT,items I ";
                sqlStr += " where IT.IT_ItemId = I.IM_ItemId ";
                sqlStr += " and  IT_Id  =" + Id + " ) A left join ";

                // Subquery B sums IT_Mtrs over rows with an empty IT_RefType from every entry
                // except EditId. Each sum is grouped by referenced entry, flag, raw-material item
                // and Desc1.
                sqlStr += " (select IT_RefId, IT_RmItemId,IT_Flag ,IT_Desc1,sum(IT_Mtrs) RcvdMtrs";
                sqlStr += " from jobwork_transaction IT " +
                    "  where IT_RefType = '' and IT_Id != " + EditId;
                sqlStr += " Group by IT_RefId,IT_RmItemId,IT_Flag,IT_Desc1 ) B";
                // A referencing row counts against a line only when its IT_Flag equals the line's
                // IT_SrNo, its IT_RmItemId equals the line's item and its Desc1 matches. B is
                // grouped by exactly these join keys, so each A row matches at most one B row and
                // the line count does not grow.
                sqlStr += " on A.IT_Id = B.IT_RefId and A.IT_SrNo = B.IT_Flag and A.IT_ItemId = B.IT_RmItemId";
                sqlStr += " and A.IT_Desc1= B.IT_Desc1";


                // Subquery C is the same aggregate limited to IT_Id = EditId and joined on the
                // same keys. Because B and C are both left joins, lines that nothing references
                // still appear, with null sums.
                sqlStr += " left join  (select IT_RefId, IT_RmItemId,IT_Flag ," +
                    " IT_Desc1,sum(IT_Mtrs) CurrentMtrs from jobwork_transaction IT"+
                    " where IT_RefType = '' and IT_Id = " + EditId+
                    " Group by IT_RefId,IT_RmItemId,"+
                    " IT_Flag,IT_Desc1 ) C on A.IT_Id = C.IT_RefId and A.IT_SrNo = C.IT_Flag "+
                    " and A.IT_ItemId = C.IT_RmItemId and A.IT_Desc1= C.IT_Desc1;";
                MySqlCommand oCmdSel = new MySqlCommand(sqlStr, cn);
                dtrow = oCmdSel.ExecuteReader();
                while (dtrow.Read())
                {
                    JobworkTransaction objTrans = new JobworkTransaction();

                    // Every value is converted through ToString(). A database NULL becomes an
                    // empty string, and Convert/int.Parse then throws a FormatException. That
                    // makes the whole call return null, so each column converted here without a
                    // guard must be non-null in every row.
                    objTrans.Id__IT_Id = Convert.ToInt64(dtrow["IT_Id"].ToString());
                    objTrans.ItemId__IT_ItemId = Convert.ToInt32(dtrow["IT_ItemId"].ToString());
                    objTrans.ItemName = dtrow["ItemName"].ToString();
                    objTrans.SrNo__IT_SrNo = int.Parse(dtrow["IT_SrNo"].ToString());
                    objTrans.Mtrs__IT_Mtrs = Convert.ToDouble(dtrow["IT_Mtrs"].ToString());
                    objTrans.Remark1__IT_Remark1 = dtrow["IT_Remark1"].ToString();
                    objTrans.Cleared__IT_Cleared = dtrow["IT_Cleared"].ToString();
                    objTrans.ManualClear__IT_ManualCLeared = dtrow["IT_ManualCLeared"].ToString();
                    // RcvdMtrs is null when no other entry references the line. A DBNull value
                    // gives an empty string, so the else branch stores 0. The received meters go
                    // into the RcvdPcs property.
                    if (dtrow["RcvdMtrs"] != null && dtrow["RcvdMtrs"].ToString() != "")
                    {
                        objTrans.RcvdPcs__IT_RcvdPcs = Convert.ToDouble(dtrow["RcvdMtrs"].ToString());
                    }
                    else {
                        objTrans.RcvdPcs__IT_RcvdPcs = 0;
                    }

                    objTrans.Pcs__IT_Pcs = Convert.ToDouble(dtrow["IT_Pcs"].ToString());
                    objTrans.Packing__IT_Packing = Convert.ToDouble(dtrow["IT_Packing"].ToString());
                    objTrans.Cut__IT_Cut = Convert.ToDouble(dtrow["IT_Cut"].ToString());
                    objTrans.Mtrs__IT_Mtrs = Convert.ToDouble(dtrow["IT_Mtrs"].ToString());
                    objTrans.RateType__IT_RateType = dtrow["IT_RateType"].ToString();
                    objTrans.InvQty__IT_InvQty = Convert.ToDouble(dtrow["IT_InvQty"].ToString());
                    objTrans.StockQty__IT_StockQty = Convert.ToDouble(dtrow["IT_StockQty"].ToString());
                    objTrans.Rate__IT_Rate = Convert.ToDouble(dtrow["IT_Rate"].ToString());
                    objTrans.SubTotal__IT_SubTotal = Convert.ToDouble(dtrow["IT_SubTotal"].ToString());
                    objTrans.Desc1__IT_Desc1 = dtrow["IT_Desc1"].ToString();
                    objTrans.Desc2__IT_Desc2 = dtrow["IT_Desc2"].ToString();
                    objTrans.Desc3__IT_Desc3 = dtrow["IT_Desc3"].ToString();
                    objTrans.Desc4__IT_Desc4 = dtrow["IT_Desc4"].ToString();
                    objTrans.RMExtra1__IT_RMExtra1 = dtrow["IT_RMExtra1"].ToString();
                    objTrans.RMExtra2__IT_RMExtra2 = dtrow["IT_RMExtra2"].ToString();
                    objTrans.RMExtra3__IT_RMExtra3 = dtrow["IT_RMExtra3"].ToString();
                    objTrans.Remark1__IT_Remark1 = dtrow["IT_Remark1"].ToString();
                    objTrans.Extra1__IT_Extra1 = dtrow["IT_Extra1"].ToString();
                    objTrans.Extra2__IT_Extra2 = dtrow["IT_Extra2"].ToString();
                    objTrans.Extra4__IT_Extra4 = dtrow["IT_Extra4"].ToString();
                    objTrans.Extra3__IT_Extra3 = dtrow["IT_Extra3"].ToString();
                    objTrans.StockRemarks__IT_StockRemarks = dtrow["IT_StockRemarks"].ToString();
                    objTrans.RefId__IT_refId = Convert.ToInt64(dtrow["IT_RefId"].ToString());
                    objTrans.RefType__IT_RefType = dtrow["IT_RefType"].ToString();
                    objTrans.Cleared__IT_Cleared = dtrow["IT_CLeared"].ToString();
                    objTrans.ManualClear__IT_ManualCLeared = dtrow["IT_ManualCLeared"].ToString();
                    objTrans.DiscPer__IT_DisPer = Convert.ToDouble(dtrow["IT_DisPer"].ToString());
                    objTrans.VatPer__IT_VatPer = Convert.ToDouble(dtrow["IT_VatPer"].ToString());
                    objTrans.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(dtrow["IT_AddTaxPer"].ToString());
                    objTrans.DisAmt__IT_DisAmt = Convert.ToDouble(dtrow["IT_DisAmt"].ToString());
                    objTrans.VatAmt__IT_VatAmt = Convert.ToDouble(dtrow["IT_VatAmt"].ToString());
                    objTrans.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(dtrow["IT_AddtaxAmt"].ToString());
                    objTrans.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(dtrow["IT_ToatalRare1"].ToString());
                    objTrans.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(dtrow["IT_ToatalRare2"].ToString());
                    objTrans.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(dtrow["IT_ToatalRare3"].ToString());
                    objTrans.MRP__IT_MRP = Convert.ToDouble(dtrow["IT_MRP"].ToString());
                    objTrans.PTS__IT_PTS = Convert.ToDouble(dtrow["IT_PTS"].ToString());
                    objTrans.PTR__IT_PTR = Convert.ToDouble(dtrow["IT_PTR"].ToString());
                    objTrans.FreeQty__IT_FreeQty = Convert.ToDouble(dtrow["IT_FreeQty"].ToString());
                    // MfgDate keeps the property's default when the column is null or empty.
                    if (dtrow["IT_MfgDate"] != null && dtrow["IT_MfgDate"].ToString() != "")
                    {
                        objTrans.MfgDate__IT_MfgDate = Convert.ToDateTime(dtrow["IT_MfgDate"].ToString());
                    }
                    // IT_Flag is parsed only when it has a value; otherwise Flag keeps its
                    // default.
                    if (dtrow["IT_Flag"].ToString() != "" && dtrow["IT_Flag"] != null)
                    {
                        objTrans.Flag__IT_Flag = int.Parse(dtrow["IT_Flag"].ToString());
                    }

                    // When entry EditId references this line, FreeQty is overwritten with
                    // CurrentMtrs, replacing the IT_FreeQty value read above. With the 15 mtrs in
                    // the example, FreeQty becomes 15. Lines without a match keep IT_FreeQty.
                    if (dtrow["CurrentMtrs"].ToString() != "" && dtrow["CurrentMtrs"] != null)
                    {
                        objTrans.FreeQty__IT_FreeQty = double.Parse(dtrow["CurrentMtrs"].ToString());
                    }

                    objTrans.TotalPCS__IT_TotalPCS = Convert.ToDouble(dtrow["IT_TotalPCS"].ToString());
                    objTrans.DamagedPCS__IT_DamagedPCS = Convert.ToDouble(dtrow["IT_DamagedPCS"].ToString());
                    objTrans.RefSrNo__IT_RefSrNo = Convert.ToInt32(dtrow["IT_RefSrNo"].ToString());

                    oT.Add(objTrans);
                }
                // The reader is closed here on success and in the catch block on failure.
                dtrow.Close();


                return oT;
            }
            catch (Exception ex)
            {
                // Errors are reported as "Err ~ class ~ method() : message Source : source". The
                // text is shown in a modal message box before it is written to the exception log.
                // Callers get null rather than an empty list and must check for it.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                if (dtrow != null && !dtrow.IsClosed)
                {
                    dtrow.Close();
                }
                return null;

            }
        }
        /// <summary>
        /// Returns jobwork master rows that match the filter, ordered by date and invoice numbers.
        /// Each row carries the sums of its transaction lines. Literal filter values are
        /// concatenated into the SQL, while string filters are passed as MySqlParameters.
        /// </summary>
        public List<Jobwork> ReadAll_JobworkInUnstitchedNew_BELSAREX(InvoiceFilter ObjInvoiceFilter)
        {
            MySqlDataReader dtrow = null;
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<Jobwork> oT = new List<Jobwork>();
                List<MySqlParameter> oParams = new List<MySqlParameter>();
                string sqlStr = "";
                string fromdate;
                string Todate;
                fromdate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                Todate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                
                // The master row is inner-joined to its worker account, the worker's
                // account_detail row and its sales account. A master without all three is left
                // out. An account with several account_detail rows would repeat the master once
                // per detail row.
                sqlStr = " select A.* ,tb.* from ( ";
                sqlStr += "  select M.*, A.Am_AccName WorkerName , C.AD_City City,D.AM_AccName SalesAcc  ";
                sqlStr += "  from jobwork_master M, account_master A, account_detail C,account_master D ";
                sqlStr += " where  M.IM_CustId=A.AM_AccId  ";
                sqlStr += "  and M.IM_CustId = C.AD_AccId  and M.IM_SalesAccId = D.AM_AccID ";
                // Only the FilterAccType values "Worker" and "Supplier" add a condition. Both use
                // CustId: "Worker" compares it with IM_CustId and "Supplier" with IM_SuppId. A
                // CustId of 0 adds no condition, and any other type adds nothing.
                if (ObjInvoiceFilter.FilterAccType != null)
                {
                    if (ObjInvoiceFilter.FilterAccType.ToString() == "Worker")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                        {
                            sqlStr += " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                        }
                    }
                    else if (ObjInvoiceFilter.FilterAccType.ToString() == "Supplier")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                        {
                            sqlStr += " and M.IM_SuppId=" + ObjInvoiceFilter.CustId;
                        }
                    }
                }

                // A non-empty InvoiceNo switches on a range filter. The bounds come from
                // strStartNum and strEndNum, not from InvoiceNo itself, and BETWEEN includes both
                // bounds.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    sqlStr += " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    oParams.Add(new MySqlParameter("@StartNum", (object)ObjInvoiceFilter.strStartNum));
                    oParams.Add(new MySqlParameter("@EndNum", (object)ObjInvoiceFilter.strEndNum));
                }

                // ChallanNo must match exactly when it is given.
                if (ObjInvoiceFilter.ChallanNo.ToString() != "")
                {
                    sqlStr += " and M.IM_ChallanNo = @ChallanNo";
                    oParams.Add(new MySqlParameter("@ChallanNo", (object)ObjInvoiceFilter.ChallanNo.ToString()));
                }

                // InvType filters IM_Prefix here, and SuffixSL filters IM_From further down. A
                // null or empty value adds no condition.
                if ((ObjInvoiceFilter.InvType != null) && ObjInvoiceFilter.InvType.ToString() != "")
                {
                    sqlStr += " and M.IM_Prefix = @InvType";
                    oParams.Add(new MySqlParameter("@InvType", (object)ObjInvoiceFilter.InvType.ToString()));
                }

                if ((ObjInvoiceFilter.Suffix != null) && ObjInvoiceFilter.Suffix.ToString() != "")
                {
                    sqlStr += " and M.IM_Suffix = @Suffix";
                    oParams.Add(new MySqlParameter("@Suffix", (object)ObjInvoiceFilter.Suffix.ToString()));
                }

                if ((ObjInvoiceFilter.SuffixSL != null) && ObjInvoiceFilter.SuffixSL.ToString() != "")
                {
                    sqlStr += " and M.IM_From = @SuffixSL";
                    oParams.Add(new MySqlParameter("@SuffixSL", (object)ObjInvoiceFilter.SuffixSL.ToString()));
                }

                // A value of -1 disables either amount bound. Any other value, 0 included, is
                // applied as an inclusive limit on IM_BillAmt.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    sqlStr += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                }

                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    sqlStr += " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                }

                // SalesId and UserId are applied only when they are greater than 0.
                if (ObjInvoiceFilter.SalesId > 0)
                {
                    sqlStr += " and M.IM_SalesAccId =" + ObjInvoiceFilter.SalesId;
                }

                if (ObjInvoiceFilter.UserId > 0)
                {
                    sqlStr += " and M.IM_UserId =" + ObjInvoiceFilter.UserId;
                }

                // IM_Year is filtered to objCmp.CurrentYear only when the filter range lies fully
                // inside Company.FromDate to Company.ToDate. If the range starts before
                // Company.FromDate, the year condition is skipped, and rows from other years that
                // fall between the dates are returned too.
                if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                {
                    sqlStr += " And M.IM_Year = @CurrentYear ";
                    oParams.Add(new MySqlParameter("@CurrentYear", (object)(objCmp.CurrentYear + "")));
                }

                sqlStr += "  and  date(M.IM_Date) BETWEEN  ('" + fromdate + "') and ('" + Todate + "')  ";

                sqlStr += " ) A  ";
                sqlStr += "left join   (select SUM(IT_Mtrs) DiffMtrs,SUM(IT_Pcs) TotalPcs,sum(IT_DamagedPCS) DamagePcs,IT_Id from jobwork_transaction   Group by IT_Id) tb   On tb.IT_Id = A.IM_id ";

                sqlStr += "  Order By A.IM_Date, A.IM_InvNo,A.IM_InvoiceNo";

                MySqlCommand oCmdSel = new MySqlCommand(sqlStr, cn);
                // Each parameter was added together with its placeholder above, so the parameter
                // list matches the conditions present in sqlStr.
                oCmdSel.Parameters.AddRange(oParams.ToArray());
                dtrow = oCmdSel.ExecuteReader();
                while (dtrow.Read())
                {
                    Jobwork objInv = new Jobwork();
                    objInv.Id__IM_Id = Convert.ToInt64(dtrow["IM_Id"].ToString());
                    objInv.MacId__IM_MacId = Convert.ToInt32(dtrow["IM_MacId"].ToString());
                    objInv.RecordId__IM_RecId = Convert.ToInt32(dtrow["IM_RecId"].ToString());
                    objInv.UserId__IM_UserId = Convert.ToInt32(dtrow["IM_UserId"].ToString());
                    objInv.Type__IM_Type = dtrow["IM_Type"].ToString();
                    objInv.Prefix__IM_Prefix = dtrow["IM_Prefix"].ToString();
                    objInv.Suffix__IM_Suffix = dtrow["IM_Suffix"].ToString();
                    objInv.InvNo__IM_InvNo = Convert.ToInt32(dtrow["IM_InvNo"].ToString());
                    if (dtrow["IM_Date"] != null && dtrow["IM_Date"].ToString() != "")
                    {
                        objInv.Date__IM_Date = Convert.ToDateTime(dtrow["IM_Date"].ToString());
                    }
                    objInv.InvoiceNumber__IM_InvoiceNo = dtrow["IM_InvoiceNo"].ToString();
                    if (dtrow["IM_EntryDate"] != null && dtrow["IM_EntryDate"].ToString() != "")
                    {
                        objInv.EntryDate__IM_EntryDate = Convert.ToDateTime(dtrow["IM_EntryDate"].ToString());
                    }
                    objInv.OrderNo__IM_OrderNo = dtrow["IM_OrderNo"].ToString();
                    objInv.ChallanNo__IM_ChallanNo = dtrow["IM_ChallanNo"].ToString();
                    if (dtrow["IM_ChallanDate"] != null && dtrow["IM_ChallanDate"].ToString() != "")
                    {
                        objInv.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dtrow["IM_ChallanDate"].ToString());
                    }
                    objInv.LRNo__IM_LRNo = dtrow["IM_LRNo"].ToString();
                    if (dtrow["IM_LRDate"] != null && dtrow["IM_LRDate"].ToString() != "")
                    {
                        objInv.LRDate__IM_LRDate = Convert.ToDateTime(dtrow["IM_LRDate"].ToString());
                    }
                    objInv.CustRefNo__IM_CustRefNo = dtrow["IM_CustRefNo"].ToString();
                    objInv.OtherRef__IM_OtherRef = dtrow["IM_OtherRef"].ToString();
                    objInv.BaleNo__IM_BaleNo = dtrow["IM_BaleNo"].ToString();
                    // int.Parse and Convert throw on a NULL column, which sends the call into the
                    // catch block and returns null.
                    objInv.NoOFBale__IM_NoOfBale = int.Parse(dtrow["IM_NoOfBale"].ToString());
                    objInv.CashCredit__IM_CashCredit = dtrow["IM_CashCredit"].ToString();
                    objInv.PartyId__IM_CPartyId = Convert.ToInt32(dtrow["IM_CPartyId"].ToString());
                    objInv.CustomerAdd__IM_CustAdd = dtrow["IM_CustAdd"].ToString();
                    objInv.CustomerId__IM_CustId = int.Parse(dtrow["IM_CustId"].ToString());
                    objInv.CustName = dtrow["WorkerName"].ToString();
                    objInv.SuppPartyId__IM_SPartyId = Convert.ToInt32(dtrow["IM_SPartyId"].ToString());
                    objInv.SalesAccName = dtrow["SalesAcc"].ToString();
                    objInv.SalesAccId__IM_SalesAccId = Convert.ToInt32(dtrow["IM_SalesAccId"].ToString());
                    objInv.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dtrow["IM_SalesDrAccId"].ToString());
                    objInv.SuppId__IM_SuppId = Convert.ToInt32(dtrow["IM_SuppId"].ToString());
                    objInv.SubAgentId__IM_SubAgentId = Convert.ToInt32(dtrow["IM_SubAgentId"].ToString());
                    objInv.HasteId__IM_HasteId = Convert.ToInt32(dtrow["IM_HasteId"].ToString());
                    objInv.TransportName__IM_Transport = dtrow["IM_Transport"].ToString();
                    objInv.From__IM_From = dtrow["IM_From"].ToString();
                    objInv.To__IM_To = dtrow["IM_To"].ToString();
                    objInv.DeliveryAt__IM_DeliveryAt = dtrow["IM_DeliveryAt"].ToString();
                    objInv.Freight__IM_Freight = dtrow["IM_Freight"].ToString();
                    objInv.Weight__IM_Weight = dtrow["IM_Weight"].ToString();
                    objInv.Courier__IM_Courier = dtrow["IM_Courier"].ToString();
                    objInv.Insurance__IM_Insurance = dtrow["IM_Insurance"].ToString();
                    objInv.Rno__IM_RNo = dtrow["IM_Rno"].ToString();
                    objInv.Remarks1__IM_Remarks1 = dtrow["IM_Remarks1"].ToString();
                    objInv.Remarks2__IM_Remarks2 = dtrow["IM_Remarks2"].ToString();
                    objInv.Remarks3__IM_Remarks3 = dtrow["IM_Remarks3"].ToString();
                    objInv.Note1__IM_Note1 = dtrow["IM_Note1"].ToString();
                    objInv.Note2__IM_Note2 = dtrow["IM_Note2"].ToString();
                    objInv.Note3__IM_Note3 = dtrow["IM_Note3"].ToString();
                    objInv.RoundOff__IM_RndOff = Convert.ToDouble(dtrow["IM_RndOff"].ToString());
                    objInv.BillAmt__IM_BillAmt = Convert.ToDouble(dtrow["IM_BillAmt"].ToString());
                    objInv.AddInStock__IM_AddInStock = dtrow["IM_AddInStock"].ToString();
                    objInv.VoucherId__IM_VoucherId = Convert.ToInt64(dtrow["IM_VoucherId"].ToString());
                    objInv.PymtDays__IM_PymtDays = Convert.ToInt32(dtrow["IM_PymtDays"].ToString());
                    objInv.PaymentRemarks__IM_PaymentRemarks = dtrow["IM_PaymentRemarks"].ToString();
                    objInv.ChallanId__IM_ChallanIds = dtrow["IM_ChallanIds"].ToString();
                    objInv.Paid__IM_Paid = dtrow["IM_Paid"].ToString();
                    objInv.Cleared__IM_Cleared = dtrow["IM_Cleared"].ToString();
                    objInv.RefId__IM_RefId = Convert.ToInt64(dtrow["IM_RefId"].ToString());
                    // Chrg1Amt is read only when the column has a value.
                    if (dtrow["IM_Chrg1Amt"] != null && dtrow["IM_Chrg1Amt"].ToString() != "")
                    {
                        objInv.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dtrow["IM_Chrg1Amt"].ToString());
                    }
                    if (dtrow["DiffMtrs"] != null && dtrow["DiffMtrs"].ToString() != "")
                    {
                        // The summed line meters are stored in Chrg9Amt, the summed pieces in
                        // TotalQty and the summed damaged pieces in DamagedQty.
                        objInv.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(dtrow["DiffMtrs"].ToString());
                    }
                    if (dtrow["TotalPcs"] != null && dtrow["TotalPcs"].ToString() != "")
                    {
                        objInv.TotalQty = Convert.ToDouble(dtrow["TotalPcs"].ToString());
                    }
                    if (dtrow["DamagePcs"] != null && dtrow["DamagePcs"].ToString() != "")
                    {
                        objInv.DamagedQty = Convert.ToDouble(dtrow["DamagePcs"].ToString());
                    }

                    oT.Add(objInv);

                }
                dtrow.Close();
                return oT;
            }
            catch (Exception ex)
            {
                // On error the method shows and logs the message, closes an open reader and
                // returns null, like the first method.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                if (dtrow != null && !dtrow.IsClosed)
                {
                    dtrow.Close();
                }
                return null;
            }
        }
    }
}
