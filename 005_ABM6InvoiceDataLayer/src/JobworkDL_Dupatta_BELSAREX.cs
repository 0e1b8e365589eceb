/*
 * Reads and deletes dupatta job-work records in MySQL through the shared `cn` connection field,
 * which each method reassigns from `objCmp.ConnectForReader`. One method loads the line rows of a
 * single master record, with item and raw-material names. Another lists master records matching an
 * `InvoiceFilter`, with metre, piece and damaged-piece totals summed from their lines. The delete
 * method reads the master's reference id first. It then removes the master, its lines and its
 * stock rows, recalculates stock for each affected item, and finally passes the reference id to
 * `update_JobOut_ClearP1_Dupatta_BELSAREX`. Every method reports an error in a dialog and the
 * exception log; the read methods then return null, the delete returns 0.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Weldano;
using LorraTor;
using ABM6_Invoice.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        /// <summary>
        /// Returns every line row whose `IT_Id` equals `Id`, the same key the delete method uses to
        /// remove a master's lines. The list is empty when nothing matches and null after any
        /// error.
        /// </summary>
        public List<ABM6_Invoice.Defination.JobworkTransaction> Read_Transaction_For_JobInDupatta_BELSAREX(long Id)
        {
            // Declared outside the try so the catch block can close a reader left open by a
            // failure.
            MySqlDataReader dr = null;
            try
            {
                // `cn` is a class-level field, so this call replaces whatever connection an
                // earlier method left in it.
                cn = objCmp.ConnectForReader(0);
                string strSql = "";
                List<ABM6_Invoice.Defination.JobworkTransaction> list = new List<ABM6_Invoice.Defination.JobworkTransaction>();

                strSql = "  select IT.*,I.IM_ItemName ItemName,RM.IM_ItemName RawMaterial ";

                // `items` is joined twice, as `I` for the product and `RM` for the raw material.
                // Both comma joins act as inner joins, so a line whose `IT_ItemId` or
                // `IT_RMItemId` has no row in `items` is not returned.
                strSql += " from jobwork_transaction  IT,items I,items RM ";

                strSql += " where IT.IT_ItemId = I.IM_ItemId and IT.IT_RMItemId = RM.IM_ItemId";

                // `Id` is a `long`, so the concatenated text is always a plain integer.
                strSql += " and  IT.IT_Id  =" + Id + "  ";

                MySqlCommand MyCmd = new MySqlCommand(strSql, cn);
                dr = MyCmd.ExecuteReader();
                while (dr.Read())
                {
                    ABM6_Invoice.Defination.JobworkTransaction ObjSampleTrans = new ABM6_Invoice.Defination.JobworkTransaction();

                    ObjSampleTrans.Id__IT_Id = System.Convert.ToInt64(dr["IT_Id"].ToString());

                    ObjSampleTrans.ItemId__IT_ItemId = System.Convert.ToInt32(dr["IT_ItemId"].ToString());
                    ObjSampleTrans.ItemName = dr["ItemName"].ToString();

                    ObjSampleTrans.SrNo__IT_SrNo = int.Parse(dr["IT_SrNo"].ToString());
                    ObjSampleTrans.Mtrs__IT_Mtrs = System.Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    ObjSampleTrans.RMItemId__IT_RMItemId = System.Convert.ToInt32(dr["IT_RMItemId"].ToString());
                    ObjSampleTrans.RMName = dr["RawMaterial"].ToString();
                    ObjSampleTrans.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    ObjSampleTrans.Cleared__IT_Cleared = dr["IT_Cleared"].ToString();
                    ObjSampleTrans.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString();
                    ObjSampleTrans.Pcs__IT_Pcs = System.Convert.ToDouble(dr["IT_Pcs"].ToString());
                    ObjSampleTrans.Packing__IT_Packing = System.Convert.ToDouble(dr["IT_Packing"].ToString());
                    ObjSampleTrans.Cut__IT_Cut = System.Convert.ToDouble(dr["IT_Cut"].ToString());
                    ObjSampleTrans.Mtrs__IT_Mtrs = System.Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    ObjSampleTrans.RateType__IT_RateType = dr["IT_RateType"].ToString();
                    ObjSampleTrans.InvQty__IT_InvQty = System.Convert.ToDouble(dr["IT_InvQty"].ToString());
                    ObjSampleTrans.StockQty__IT_StockQty = System.Convert.ToDouble(dr["IT_StockQty"].ToString());
                    ObjSampleTrans.Rate__IT_Rate = System.Convert.ToDouble(dr["IT_Rate"].ToString());
                    ObjSampleTrans.SubTotal__IT_SubTotal = System.Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    ObjSampleTrans.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                    ObjSampleTrans.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    ObjSampleTrans.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    ObjSampleTrans.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();
                    ObjSampleTrans.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    ObjSampleTrans.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                    ObjSampleTrans.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                    ObjSampleTrans.Extra4__IT_Extra4 = dr["IT_Extra4"].ToString();
                    ObjSampleTrans.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
                    ObjSampleTrans.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();
                    ObjSampleTrans.RefId__IT_refId=Convert.ToInt64(dr["IT_RefId"].ToString());
                    ObjSampleTrans.RefType__IT_RefType = dr["IT_RefType"].ToString();
                    ObjSampleTrans.Cleared__IT_Cleared = dr["IT_CLeared"].ToString();
                    ObjSampleTrans.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString();
                    ObjSampleTrans.DiscPer__IT_DisPer = System.Convert.ToDouble(dr["IT_DisPer"].ToString());
                    ObjSampleTrans.VatPer__IT_VatPer = System.Convert.ToDouble(dr["IT_VatPer"].ToString());
                    ObjSampleTrans.AddTaxPer__IT_AddTaxPer = System.Convert.ToDouble(dr["IT_AddTaxPer"].ToString());
                    ObjSampleTrans.DisAmt__IT_DisAmt = System.Convert.ToDouble(dr["IT_DisAmt"].ToString());
                    ObjSampleTrans.VatAmt__IT_VatAmt = System.Convert.ToDouble(dr["IT_VatAmt"].ToString());
                    ObjSampleTrans.AddtaxAmt__IT_AddtaxAmt = System.Convert.ToDouble(dr["IT_AddtaxAmt"].ToString());
                    ObjSampleTrans.ToatalRare1__IT_ToatalRare1 = System.Convert.ToDouble(dr["IT_ToatalRare1"].ToString());
                    ObjSampleTrans.ToatalRare2__IT_ToatalRare2 = System.Convert.ToDouble(dr["IT_ToatalRare2"].ToString());
                    ObjSampleTrans.ToatalRare3__IT_ToatalRare3 = System.Convert.ToDouble(dr["IT_ToatalRare3"].ToString());

                    ObjSampleTrans.MRP__IT_MRP = System.Convert.ToDouble(dr["IT_MRP"].ToString());
                    ObjSampleTrans.PTS__IT_PTS = System.Convert.ToDouble(dr["IT_PTS"].ToString());
                    ObjSampleTrans.PTR__IT_PTR = System.Convert.ToDouble(dr["IT_PTR"].ToString());
                    ObjSampleTrans.FreeQty__IT_FreeQty = System.Convert.ToDouble(dr["IT_FreeQty"].ToString());
                    // The date is set only when the column text is non-empty. A NULL date
                    // therefore leaves the property at its default instead of failing the
                    // conversion.
                    if ((dr["IT_MfgDate"] != null) && (dr["IT_MfgDate"].ToString() != ""))
                    {
                        ObjSampleTrans.MfgDate__IT_MfgDate = System.Convert.ToDateTime(dr["IT_MfgDate"].ToString());
                    }
                    // Same rule as the manufacturing date: an empty or NULL flag leaves
                    // `Flag__IT_Flag` at its default instead of reaching `int.Parse`.
                    if ((dr["IT_Flag"].ToString() != "") && (dr["IT_Flag"] != null))
                    {
                        ObjSampleTrans.Flag__IT_Flag = int.Parse(dr["IT_Flag"].ToString());
                    }
                    ObjSampleTrans.TotalPCS__IT_TotalPCS = System.Convert.ToDouble(dr["IT_TotalPCS"].ToString());
                    ObjSampleTrans.DamagedPCS__IT_DamagedPCS = System.Convert.ToDouble(dr["IT_DamagedPCS"].ToString());
                    ObjSampleTrans.RcvdPcs__IT_RcvdPcs = System.Convert.ToDouble(dr["IT_RcvdPcs"].ToString());
                    ObjSampleTrans.SortedPcs__IT_SortedPcs = System.Convert.ToDouble(dr["IT_SortedPcs"].ToString());
                    ObjSampleTrans.RefSrNo__IT_RefSrNo =  System.Convert.ToInt32(dr["IT_RefSrNo"].ToString());

                    list.Add(ObjSampleTrans);
                }
                // The reader is closed before returning because a MySQL connection carries only
                // one open reader at a time. The next command on `cn` needs it free.
                dr.Close();
                return list;
            }
            catch (Exception err)
            {
                // Closes the reader only if it was created and is still open, since the failure
                // may have come before or after `ExecuteReader`.
                if (dr != null && !dr.IsClosed) dr.Close();
                // Builds text such as "Err ~ JobworkDL ~
                // Read_Transaction_For_JobInDupatta_BELSAREX()  :   <message> Source : <source>",
                // using the runtime type name and this method's name.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message
                + " Source : " + err.Source;


                // The modal dialog is shown before the log write, so the log entry is written only
                // after the user dismisses it.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                // Null, unlike an empty list, marks a failure, so callers must test for it before
                // iterating.
                return null;
            }
        }

        /// <summary>
        /// Builds one query from the filter's fields. Filtered masters form derived table `A`,
        /// left-joined to per-master line totals `tb`. Each master comes back as a `Jobwork`
        /// ordered by date and invoice number. Returns null on error.
        /// </summary>
        public List<ABM6_Invoice.Defination.Jobwork> ReadAll_JobworkInDupattaNew_BELSAREX(Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            MySqlDataReader dr = null;
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<ABM6_Invoice.Defination.Jobwork> list = new List<ABM6_Invoice.Defination.Jobwork>();
                String strSql = "";
                List<MySqlParameter> parameters = new List<MySqlParameter>();

                // The dates are formatted to `yyyy-MM-dd` and compared with `date(M.IM_Date)`
                // later, so any time part of `FromDate` or `ToDate` is ignored.
                String startDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                String endDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                strSql = " select A.* ,tb.* from ( ";
                strSql += "  select M.*, A.Am_AccName WorkerName , C.AD_City City,D.AM_AccName SalesAcc  ";
                // Inner joins to the worker account, its `account_detail` row and the sales
                // account. A master missing any of these is omitted. Each matching
                // `account_detail` row for the worker yields its own output row.
                strSql += "  from jobwork_master M, account_master A, account_detail C,account_master D ";
                strSql += " where  M.IM_CustId=A.AM_AccId  ";
                strSql += "  and M.IM_CustId = C.AD_AccId  and M.IM_SalesAccId = D.AM_AccID ";

                // `FilterAccType` chooses which column `CustId` is compared with: "Worker" uses
                // `IM_CustId` and "Supplier" uses `IM_SuppId`. A `CustId` of 0, a null type or any
                // other type adds no party condition.
                if (ObjInvoiceFilter.FilterAccType != null)
                {
                    if (ObjInvoiceFilter.FilterAccType.ToString() == "Worker")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                        {
                            strSql += " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                        }
                    }
                    else if (ObjInvoiceFilter.FilterAccType.ToString() == "Supplier")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                        {
                            strSql += " and M.IM_SuppId=" + ObjInvoiceFilter.CustId;
                        }
                    }
                }
                // A non-empty `InvoiceNo` only switches this condition on. The bounds come from
                // `strStartNum` and `strEndNum`, and a null bound is sent as an empty string.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    strSql += " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    parameters.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum ?? ""));
                    parameters.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum ?? ""));
                }
                if (ObjInvoiceFilter.ChallanNo.ToString() != "")
                {
                    strSql += " and M.IM_ChallanNo = @ChallanNo";
                    parameters.Add(new MySqlParameter("@ChallanNo", ObjInvoiceFilter.ChallanNo.ToString()));
                }
                if ((ObjInvoiceFilter.CustRefNo != null) && (ObjInvoiceFilter.CustRefNo.ToString() != ""))
                {
                    // Prefix match: a `CustRefNo` of "AB" matches "AB12" and "ABX". Any `%` or `_`
                    // in the value also acts as a wildcard.
                    strSql += " and IM_CustRefNo like CONCAT(@CustRefNo, '%')";
                    parameters.Add(new MySqlParameter("@CustRefNo", ObjInvoiceFilter.CustRefNo.ToString()));
                }
                if ((ObjInvoiceFilter.InvType != null) && (ObjInvoiceFilter.InvType.ToString() != ""))
                {
                    strSql += " and M.IM_Prefix = @InvType";
                    parameters.Add(new MySqlParameter("@InvType", ObjInvoiceFilter.InvType.ToString()));
                }
                if ((ObjInvoiceFilter.Suffix != null) && (ObjInvoiceFilter.Suffix.ToString() != ""))
                {
                    strSql += " and M.IM_Suffix = @Suffix";
                    parameters.Add(new MySqlParameter("@Suffix", ObjInvoiceFilter.Suffix.ToString()));
                }
                // -1 means no bound. For example, `AmountFrom` 500 and `AmountTo` -1 add only
                // `IM_BillAmt >= 500`. Both bounds are inclusive.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    strSql += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    strSql += " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                }
                // A `SalesId` or `UserId` of 0 or less means no filter on that column.
                if (ObjInvoiceFilter.SalesId > 0)
                {
                    strSql += " and M.IM_SalesAccId =" + ObjInvoiceFilter.SalesId;
                }
                if (ObjInvoiceFilter.UserId > 0)
                {
                    strSql += " and M.IM_UserId =" + ObjInvoiceFilter.UserId;
                }
                // The year condition is added only when the whole filter range lies inside the
                // company's period from `LorraTor.Company`. A range that reaches outside that
                // period is searched by date alone, across all years.
                if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                {
                    strSql += " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                }

                // `date()` drops the time from `IM_Date`, so both end days are included whole.
                strSql += "  and  date(M.IM_Date) BETWEEN  ('" + startDate + "') and ('" + endDate + "')  ";
                strSql += " ) A  ";

                // `tb` sums metres, pieces and damaged pieces over all lines of each master. The
                // left join keeps masters with no lines, and for those the three sums are NULL.
                strSql += "left join   (select SUM(IT_Mtrs) DiffMtrs,SUM(IT_Pcs) TotalPcs,sum(IT_DamagedPCS) DamagePcs,IT_Id from jobwork_transaction   Group by IT_Id) tb   ";
                strSql += "On tb.IT_Id = A.IM_id ";

                strSql += "  Order By A.IM_Date, A.IM_InvNo,A.IM_InvoiceNo";
                MySqlCommand MyCmd = new MySqlCommand(strSql, cn);
                // Only the placeholders actually appended above have parameters in the list, so
                // every `@` name in the final SQL has exactly one value.
                MyCmd.Parameters.AddRange(parameters.ToArray());
                dr = MyCmd.ExecuteReader();
                while (dr.Read())
                {
                    ABM6_Invoice.Defination.Jobwork ObjJobwork = new ABM6_Invoice.Defination.Jobwork();

                    ObjJobwork.Id__IM_Id = System.Convert.ToInt64(dr["IM_Id"].ToString());
                    ObjJobwork.MacId__IM_MacId = System.Convert.ToInt32(dr["IM_MacId"].ToString());
                    ObjJobwork.RecordId__IM_RecId = System.Convert.ToInt32(dr["IM_RecId"].ToString());
                    ObjJobwork.UserId__IM_UserId = System.Convert.ToInt32(dr["IM_UserId"].ToString());
                    ObjJobwork.Type__IM_Type = dr["IM_Type"].ToString();
                    ObjJobwork.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    ObjJobwork.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    ObjJobwork.InvNo__IM_InvNo = System.Convert.ToInt32(dr["IM_InvNo"].ToString());
                    // Each date field is converted only when present. An empty or NULL date leaves
                    // the property at its default.
                    if ((dr["IM_Date"] != null) && (dr["IM_Date"].ToString() != ""))
                    {
                        ObjJobwork.Date__IM_Date = System.Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    ObjJobwork.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if ((dr["IM_EntryDate"] != null) && (dr["IM_EntryDate"].ToString() != ""))
                    {
                        ObjJobwork.EntryDate__IM_EntryDate = System.Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    ObjJobwork.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    ObjJobwork.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if ((dr["IM_ChallanDate"] != null) && (dr["IM_ChallanDate"].ToString() != ""))
                    {
                        ObjJobwork.ChallanDate__IM_ChallanDate = System.Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    ObjJobwork.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if ((dr["IM_LRDate"] != null) && (dr["IM_LRDate"].ToString() != ""))
                    {
                        ObjJobwork.LRDate__IM_LRDate = System.Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    ObjJobwork.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    ObjJobwork.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    ObjJobwork.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    // `int.Parse` and `Convert` throw on empty text, so a NULL in any of these
                    // integer or amount columns fails the whole listing, which then returns null.
                    ObjJobwork.NoOFBale__IM_NoOfBale = int.Parse(dr["IM_NoOfBale"].ToString());
                    ObjJobwork.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    ObjJobwork.PartyId__IM_CPartyId = System.Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    ObjJobwork.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    ObjJobwork.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());
                    ObjJobwork.CustName = dr["WorkerName"].ToString();
                    ObjJobwork.SuppPartyId__IM_SPartyId = System.Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    ObjJobwork.SalesAccName = dr["SalesAcc"].ToString();
                    ObjJobwork.SalesAccId__IM_SalesAccId = System.Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    ObjJobwork.SalesDrAccId__IM_SalesDrAccId = System.Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    ObjJobwork.SuppId__IM_SuppId = System.Convert.ToInt32(dr["IM_SuppId"].ToString());
                    ObjJobwork.SubAgentId__IM_SubAgentId = System.Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    ObjJobwork.HasteId__IM_HasteId = System.Convert.ToInt32(dr["IM_HasteId"].ToString());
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
                    ObjJobwork.RoundOff__IM_RndOff = System.Convert.ToDouble(dr["IM_RndOff"].ToString());
                    ObjJobwork.BillAmt__IM_BillAmt = System.Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    ObjJobwork.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    ObjJobwork.VoucherId__IM_VoucherId = System.Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    ObjJobwork.PymtDays__IM_PymtDays = int.Parse(dr["IM_PymtDays"].ToString());
                    ObjJobwork.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    ObjJobwork.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    ObjJobwork.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    ObjJobwork.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                    ObjJobwork.RefId__IM_RefId = System.Convert.ToInt64(dr["IM_RefId"].ToString());
                    // `IM_Chrg1Amt` is checked for empty text first, so a NULL here does not fail
                    // the read.
                    if ((dr["IM_Chrg1Amt"] != null) && (dr["IM_Chrg1Amt"].ToString() != ""))
                    {
                        ObjJobwork.Chrg1Amt__IM_Chrg1Amt = System.Convert.ToDouble(dr["IM_Chrg1Amt"].ToString());
                    }

                    // The summed line metres are carried in `Chrg9Amt__IM_Chrg9Amt`. For a master
                    // with no lines the sums are NULL, so this property, `TotalQty` and
                    // `DamagedQty` keep their defaults.
                    if ((dr["DiffMtrs"] != null) && (dr["DiffMtrs"].ToString() != ""))
                    {
                        ObjJobwork.Chrg9Amt__IM_Chrg9Amt = System.Convert.ToDouble(dr["DiffMtrs"].ToString());
                    }

                    if ((dr["TotalPcs"] != null) && (dr["TotalPcs"].ToString() != ""))
                    {
                        ObjJobwork.TotalQty = System.Convert.ToDouble(dr["TotalPcs"].ToString());
                    }
                    if ((dr["DamagePcs"] != null) && (dr["DamagePcs"].ToString() != ""))
                    {
                        ObjJobwork.DamagedQty = System.Convert.ToDouble(dr["DamagePcs"].ToString());
                    }
                    list.Add(ObjJobwork);
                }
                // Closed before returning so `cn` can run another command.
                dr.Close();
                return list;
            }
            catch (Exception err)
            {
                if (dr != null && !dr.IsClosed) dr.Close();
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message
                + " Source : " + err.Source;



                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                return null;
            }
        }
        /// <summary>
        /// The order of steps matters. The master's `IM_RefId` is read first, because the row is
        /// gone after the delete. Master and line rows are then deleted. The distinct stock items
        /// for this voucher and `Prifix` are captured before their stock rows are deleted, so each
        /// item can have its stock recalculated afterwards. The saved reference id is passed on
        /// last.
        /// </summary>
        public int DeleteJobworkInDupatta_BELSAREX(Int64 Id, String Prifix)
        {
            MySqlDataReader dr1 = null;
            try
            {
                cn = objCmp.ConnectForReader(0);
                long IM_RefId = 0;
                // If no master row matches, `IM_RefId` stays 0. If several match, the last one
                // read wins.
                MySqlCommand MyCmd1 = new MySqlCommand("SELECT * from jobwork_master where IM_Id=" + Id, cn);
                dr1 = MyCmd1.ExecuteReader();
                while (dr1.Read())
                {
                    IM_RefId = Convert.ToInt64(dr1["IM_RefId"].ToString());
                }

                // The reader must be closed before `cn` is reassigned and further commands are
                // issued.
                dr1.Close();

                // The two deletes run on the connection returned for index 1, while the stock
                // delete below runs on the one returned for index 0.
                cn = objCmp.ConnectForReader(1);
                MySqlCommand MyCmd = new MySqlCommand("delete from jobwork_master where IM_Id=" + Id, cn);
                MyCmd.ExecuteNonQuery();
                MySqlCommand MyCmdd = new MySqlCommand("delete from jobwork_transaction where IT_Id=" + Id, cn);
                MyCmdd.ExecuteNonQuery();
                // `group by S_ItemId` yields one row per item. For example, stock rows for items
                // 7, 7 and 9 give two rows, so each item is recalculated once.
                String sSql = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = @Prifix  group by S_ItemId  ";

                MySqlDataAdapter dadapter = new MySqlDataAdapter(sSql, cn);
                dadapter.SelectCommand.Parameters.AddWithValue("@Prifix", Prifix ?? "");
                System.Data.DataTable dtable = new System.Data.DataTable();
                // Filled before the stock delete below, because afterwards the voucher's rows no
                // longer exist to show which items were touched.
                dadapter.Fill(dtable);

                cn = objCmp.ConnectForReader(0);
                MySqlCommand MyCmdds = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType=@Prifix", cn);
                MyCmdds.Parameters.AddWithValue("@Prifix", Prifix ?? "");
                MyCmdds.ExecuteNonQuery();
                // Runs after the stock rows are deleted, so each recalculation happens once this
                // voucher's stock rows are gone.
                for (int k = 0; k < dtable.Rows.Count; k++)
                {
                    Int64 iId = long.Parse(dtable.Rows[k]["S_ItemId"].ToString());
                    ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock(iId, objCmp, oGlobal, ObjAmiDL);
                }

                // Receives the reference id read at the start, or 0 if no master row was found.
                update_JobOut_ClearP1_Dupatta_BELSAREX(IM_RefId);
                return 0;
            }
            catch (Exception err)
            {
                // Only the first reader needs closing here; the later steps use a data adapter and
                // non-query commands.
                if (dr1 != null && !dr1.IsClosed) dr1.Close();
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message
                + " Source : " + err.Source;


                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                // Errors are reported through the dialog and the exception log rather than thrown
                // to the caller.
                return 0;
            }

        }
    }
}
