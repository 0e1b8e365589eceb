/*
 * Reads jobwork entries with their piece totals for a filter, and deletes outgoing and incoming
 * stitching entries along with their lines and stock rows. The read builds one SQL join over the
 * jobwork master, account, item and transaction tables, adds a condition for each filter field
 * that is set, and maps each result row to a Jobwork object. Both delete methods work in the same
 * order: remove the master and transaction rows, collect the distinct items in the entry's stock
 * rows, delete those stock rows, then recompute opening and closing stock for each collected item.
 * They share the class field cn, which is taken again from objCmp before each group of commands,
 * and they report errors through a message box and the exception log instead of throwing.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using LorraTor;

using MySql.Data.MySqlClient;

using System.Data;
using Weldano;

using ABM6_Invoice.Defination;
using ABM6_Item;

using ABM6_Voucher.DataLayer;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {

        /// <summary>
        /// Returns one Jobwork per entry that matches the filter, an empty list when nothing
        /// matches, or null when any exception is caught, so callers must check for null.
        /// </summary>
        public List<Jobwork> ReadAll_Jobwork_Packing_In(InvoiceFilter ObjInvoiceFilter)
        {
            // Declared outside the try so the catch block can close a reader that was left open.
            MySqlDataReader dt = null;
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<Jobwork> lstJobworkIn = new List<Jobwork>();
                List<MySqlParameter> lstParams = new List<MySqlParameter>();
                string strSelectQur = "";
                string MinRptDates;
                string MaxRptDates;
                // Dates are formatted as yyyy-MM-dd so the default date can be detected as the
                // text "0001-01-01" below, and so they can be placed straight into the date()
                // comparison.
                MinRptDates = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                MaxRptDates = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                
                // The joins are inner joins, so an entry with no lines, or with no matching
                // account or item, is left out. WorkerName comes from the account on IM_CustId,
                // and Haste comes from the item of a transaction line.
                strSelectQur = "  select M.*,sum(TB.IT_Pcs) TotalPcs,TB.IT_Id,IT_ItemId, A.Am_AccName WorkerName,I.IM_ItemName Haste ";
                strSelectQur += "  from jobwork_master M, account_master A, items I, jobwork_transaction TB";
                strSelectQur += " where  M.IM_CustId=A.AM_AccId   and TB.IT_Id = M.IM_Id and TB.IT_ItemId = I.IM_ItemId";

                // A zero Id or CustId means that filter is not applied.
                if (ObjInvoiceFilter.Id != 0)
                {
                    strSelectQur += " and M.IM_Id=" + ObjInvoiceFilter.Id;
                }
                if (ObjInvoiceFilter.CustId != 0)
                {
                    strSelectQur += " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                }
                // A non-empty InvoiceNo only turns on the range filter. The bounds come from
                // strStartNum and strEndNum, and a null bound is sent as an empty string.
                if (ObjInvoiceFilter.InvoiceNo != null && ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    strSelectQur = strSelectQur + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    lstParams.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum ?? ""));
                    lstParams.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum ?? ""));
                }
                // The literal text "null" selects rows whose IM_CustRefNo is a single space. Any
                // other value is a prefix match, so "AB" becomes "AB%" and matches "AB12".
                if (ObjInvoiceFilter.CustRefNo != null && ObjInvoiceFilter.CustRefNo.ToString() != "")
                {
                    if (ObjInvoiceFilter.CustRefNo == "null")
                    {
                        strSelectQur += " and M.IM_CustRefNo  = ' ' ";
                    }
                    else
                    {
                        strSelectQur = strSelectQur + " and M.IM_CustRefNo like @CustRefNo";
                        lstParams.Add(new MySqlParameter("@CustRefNo", ObjInvoiceFilter.CustRefNo + "%"));
                    }
                }
                // Uses the same rule as CustRefNo: "null" matches a single space, and any other
                // value is a prefix match on IM_OtherRef.
                if (ObjInvoiceFilter.OtherRefNo != null && ObjInvoiceFilter.OtherRefNo.ToString() != "")
                {
                    if (ObjInvoiceFilter.OtherRefNo == "null")
                    {
                        strSelectQur += " and M.IM_OtherRef  = ' ' ";
                    }
                    else
                    {
                        strSelectQur = strSelectQur + " and M.IM_OtherRef like @OtherRefNo";
                        lstParams.Add(new MySqlParameter("@OtherRefNo", ObjInvoiceFilter.OtherRefNo + "%"));
                    }
                }
                if (ObjInvoiceFilter.Suffix != null && ObjInvoiceFilter.Suffix.ToString() != "")
                {
                    strSelectQur = strSelectQur + " and M.IM_Suffix = @Suffix";
                    lstParams.Add(new MySqlParameter("@Suffix", ObjInvoiceFilter.Suffix.ToString()));

                }
                // InvType is matched exactly against the IM_Prefix column, not against IM_Type.
                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType.ToString() != "")
                {
                    strSelectQur = strSelectQur + " and M.IM_Prefix = @InvType";
                    lstParams.Add(new MySqlParameter("@InvType", ObjInvoiceFilter.InvType.ToString()));
                }
                // -1 means no bound, and both bounds are inclusive. For example, AmountFrom 100
                // with AmountTo -1 adds only IM_BillAmt >= 100.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    strSelectQur += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    strSelectQur += " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                }
                // The user filter applies only to positive ids, so 0 or a negative value returns
                // entries from all users.
                if (ObjInvoiceFilter.UserId > 0)
                {
                    strSelectQur += " and M.IM_UserId =" + ObjInvoiceFilter.UserId;
                }
                // The date filter is used only when FromDate is not the default DateTime value.
                if (MinRptDates != "0001-01-01")
                {
                    // The year condition is added only when the whole range lies inside the
                    // company's FromDate to ToDate. A range that reaches outside it searches every
                    // year.
                    if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                    {
                        strSelectQur = strSelectQur + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    // date() drops the time part, so entries at any time on either end day are
                    // included.
                    strSelectQur = strSelectQur + "  and  date(M.IM_Date) BETWEEN  ('" + MinRptDates + "') and ('" + MaxRptDates + "') ";
                }

                // All lines of one entry share the same IT_Id, so grouping by it gives one row per
                // entry. TotalPcs becomes the sum of that entry's line pieces, and IT_ItemId and
                // Haste come from a single line of the group.
                strSelectQur += " Group By TB.IT_Id   ";
                strSelectQur += "  Order By M.IM_Date, M.IM_InvNo,M.IM_InvoiceNo ";


                MySqlCommand cmdEmp = new MySqlCommand(strSelectQur, cn);
                cmdEmp.Parameters.AddRange(lstParams.ToArray());
                dt = cmdEmp.ExecuteReader();
                while (dt.Read())
                {
                    Jobwork objJobworkIn = new Jobwork();

                    // Numeric columns are converted through ToString. A NULL in any of them gives
                    // an empty string, the conversion throws, and the whole call returns null.
                    objJobworkIn.Id__IM_Id = Convert.ToInt64(dt["IM_Id"].ToString());
                    objJobworkIn.MacId__IM_MacId = Convert.ToInt32(dt["IM_MacId"].ToString());
                    objJobworkIn.RecordId__IM_RecId = Convert.ToInt32(dt["IM_RecId"].ToString());
                    objJobworkIn.UserId__IM_UserId = Convert.ToInt32(dt["IM_UserId"].ToString());
                    objJobworkIn.Type__IM_Type = dt["IM_Type"].ToString();
                    objJobworkIn.Prefix__IM_Prefix = dt["IM_Prefix"].ToString();
                    objJobworkIn.Suffix__IM_Suffix = dt["IM_Suffix"].ToString();
                    objJobworkIn.InvNo__IM_InvNo = Convert.ToInt32(dt["IM_InvNo"].ToString());
                    objJobworkIn.Year__IM_Year = dt["IM_Year"].ToString();

                    // Date columns are checked first, and a Date property is left at its default
                    // when the column is empty.
                    if (dt["IM_Date"] != null && dt["IM_Date"].ToString() != "")
                    {
                        objJobworkIn.Date__IM_Date = Convert.ToDateTime(dt["IM_Date"].ToString());
                    }

                    objJobworkIn.InvoiceNumber__IM_InvoiceNo = dt["IM_InvoiceNo"].ToString();
                    if (dt["IM_EntryDate"] != null && dt["IM_EntryDate"].ToString() != "")
                    {
                        objJobworkIn.EntryDate__IM_EntryDate = Convert.ToDateTime(dt["IM_EntryDate"].ToString());
                    }
                    objJobworkIn.OrderNo__IM_OrderNo = dt["IM_OrderNo"].ToString();
                    objJobworkIn.ChallanNo__IM_ChallanNo = dt["IM_ChallanNo"].ToString();

                    if (dt["IM_ChallanDate"] != null && dt["IM_ChallanDate"].ToString() != "")
                    {
                        objJobworkIn.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dt["IM_ChallanDate"].ToString());
                    }
                    objJobworkIn.LRNo__IM_LRNo = dt["IM_LRNo"].ToString();

                    if (dt["IM_LRDate"] != null && dt["IM_LRDate"].ToString() != "")
                    {
                        objJobworkIn.LRDate__IM_LRDate = Convert.ToDateTime(dt["IM_LRDate"].ToString());
                    }
                    objJobworkIn.OtherRef__IM_OtherRef = dt["IM_OtherRef"].ToString();
                    objJobworkIn.BaleNo__IM_BaleNo = dt["IM_BaleNo"].ToString();
                    objJobworkIn.NoOFBale__IM_NoOfBale = int.Parse(dt["IM_NoOfBale"].ToString());
                    objJobworkIn.CashCredit__IM_CashCredit = dt["IM_CashCredit"].ToString();
                    objJobworkIn.PartyId__IM_CPartyId = Convert.ToInt32(dt["IM_CPartyId"].ToString());
                    objJobworkIn.CustomerAdd__IM_CustAdd = dt["IM_CustAdd"].ToString();
                    objJobworkIn.CustomerId__IM_CustId = int.Parse(dt["IM_CustId"].ToString());
                    // CustName comes from the joined account name, not from a master column.
                    objJobworkIn.CustName = dt["WorkerName"].ToString();
                    objJobworkIn.SuppPartyId__IM_SPartyId = Convert.ToInt32(dt["IM_SPartyId"].ToString());
                    objJobworkIn.SalesAccId__IM_SalesAccId = Convert.ToInt32(dt["IM_SalesAccId"].ToString());
                    objJobworkIn.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dt["IM_SalesDrAccId"].ToString());
                    objJobworkIn.SuppId__IM_SuppId = Convert.ToInt32(dt["IM_SuppId"].ToString());
                    objJobworkIn.SubAgentId__IM_SubAgentId = Convert.ToInt32(dt["IM_SubAgentId"].ToString());
                    // HasteId is filled from the transaction line's item, not from a master
                    // column.
                    objJobworkIn.HasteId__IM_HasteId = Convert.ToInt32(dt["IT_ItemId"].ToString());
                    objJobworkIn.HasteName = dt["Haste"].ToString();
                    objJobworkIn.TransportName__IM_Transport = dt["IM_Transport"].ToString();
                    objJobworkIn.From__IM_From = dt["IM_From"].ToString();
                    objJobworkIn.To__IM_To = dt["IM_To"].ToString();
                    objJobworkIn.DeliveryAt__IM_DeliveryAt = dt["IM_DeliveryAt"].ToString();
                    objJobworkIn.Freight__IM_Freight = dt["IM_Freight"].ToString();
                    objJobworkIn.Weight__IM_Weight = dt["IM_Weight"].ToString();
                    objJobworkIn.Courier__IM_Courier = dt["IM_Courier"].ToString();
                    objJobworkIn.Insurance__IM_Insurance = dt["IM_Insurance"].ToString();
                    objJobworkIn.Rno__IM_RNo = dt["IM_Rno"].ToString();
                    objJobworkIn.Remarks1__IM_Remarks1 = dt["IM_Remarks1"].ToString();
                    objJobworkIn.Remarks2__IM_Remarks2 = dt["IM_Remarks2"].ToString();
                    objJobworkIn.Remarks3__IM_Remarks3 = dt["IM_Remarks3"].ToString();
                    objJobworkIn.Note1__IM_Note1 = dt["IM_Note1"].ToString();
                    objJobworkIn.Note2__IM_Note2 = dt["IM_Note2"].ToString();
                    objJobworkIn.Note3__IM_Note3 = dt["IM_Note3"].ToString();
                    objJobworkIn.RoundOff__IM_RndOff = Convert.ToDouble(dt["IM_RndOff"].ToString());
                    objJobworkIn.BillAmt__IM_BillAmt = Convert.ToDouble(dt["IM_BillAmt"].ToString());
                    objJobworkIn.AddInStock__IM_AddInStock = dt["IM_AddInStock"].ToString();
                    objJobworkIn.VoucherId__IM_VoucherId = Convert.ToInt64(dt["IM_VoucherId"].ToString());
                    objJobworkIn.PymtDays__IM_PymtDays = Convert.ToInt32(dt["IM_PymtDays"].ToString());
                    objJobworkIn.PaymentRemarks__IM_PaymentRemarks = dt["IM_PaymentRemarks"].ToString();
                    objJobworkIn.ChallanId__IM_ChallanIds = dt["IM_ChallanIds"].ToString();
                    // A NULL column comes back as DBNull, not null, so it passes this check and
                    // ToString turns it into an empty string.
                    if (dt["IM_Next"] != null)
                    {
                        objJobworkIn.Next__IM_Next = dt["IM_Next"].ToString();
                    }
                    if (dt["IM_Previous"] != null)
                    {
                        objJobworkIn.Previous__IM_Previous = dt["IM_Previous"].ToString();
                    }
                   
                    objJobworkIn.RefId__IM_RefId = Convert.ToInt64(dt["IM_RefId"].ToString());
                    // TotalQty keeps its default value when the sum is empty.
                    if (dt["TotalPcs"] != null && dt["TotalPcs"].ToString() != "")
                    {
                        objJobworkIn.TotalQty = Convert.ToDouble(dt["TotalPcs"].ToString());
                    }
                    // An empty or NULL IM_Cleared is stored as an empty string, so callers can
                    // compare the text without a null check.
                    if (dt["IM_Cleared"] != null && dt["IM_Cleared"].ToString() != "")
                    {
                        objJobworkIn.Cleared__IM_Cleared = dt["IM_Cleared"].ToString();
                    }
                    else 
                    {
                        objJobworkIn.Cleared__IM_Cleared = "";
                    }
                    lstJobworkIn.Add(objJobworkIn);
                }
                dt.Close();
                return lstJobworkIn;
            }
            catch (Exception ex)
            {
                // Closes the reader only if it was opened and is still open, then shows the error
                // and writes it to the exception log.
                if (dt != null && !dt.IsClosed)
                {
                    dt.Close();
                }
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }


        
        /// <summary>
        /// Deletes an outgoing stitching entry with its lines and its stock rows, then recomputes
        /// stock for each affected item. It returns 0 on success and -1 when an error is caught.
        /// </summary>
        public int DeleteJobworkOut_Stitch(long Id, string Prefix)
        {
            try
            {
                // Runs before any row is removed, so it works on the entry as it is still stored.
                update_JobOut_Clear_Stitch(Id, "Delete");

                cn = objCmp.ConnectForReader(0);

                long HasteId = 0;

                // The master row is matched on IM_Id and its lines on IT_Id, and both use the same
                // entry id.
                MySqlCommand cmdSal = new MySqlCommand("delete from jobwork_master where IM_Id=" + Id, cn);
                cmdSal.ExecuteNonQuery();

                MySqlCommand cmdSalTrans = new MySqlCommand("delete from jobwork_transaction where IT_Id=" + Id, cn);
                cmdSalTrans.ExecuteNonQuery();


                // The stock rows are read before they are deleted, because afterwards nothing
                // would show which items to recompute. Grouping by S_ItemId lists each item once:
                // three rows for item 5 and one for item 8 give two rows and two recomputations.
                string strSelStkQry = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = @Prefix  group by S_ItemId  ";

                MySqlDataAdapter adpStk = new MySqlDataAdapter(strSelStkQry, cn);
                // The Prefix limits the rows to this voucher type, so stock rows of other types
                // with the same S_Id are kept. A null Prefix is sent as an empty string.
                adpStk.SelectCommand.Parameters.AddWithValue("@Prefix", Prefix ?? "");
                DataTable dtStk = new DataTable();
                adpStk.Fill(dtStk);


                cn = objCmp.ConnectForReader(0);
                // Deletes every stock row of this entry and voucher type, not only the grouped
                // rows read above.
                MySqlCommand cmdStk1 = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType=@Prefix", cn);
                cmdStk1.Parameters.AddWithValue("@Prefix", Prefix ?? "");
                cmdStk1.ExecuteNonQuery();
                

                // Stock is recomputed after the delete, so the new totals leave out the removed
                // rows.
                for (int i = 0; i < dtStk.Rows.Count; i++)
                {
                   
                    HasteId = long.Parse(dtStk.Rows[i]["S_ItemId"].ToString());
                    UpdateOPStock.UpdateopeningClosing_Stock(HasteId, objCmp, oGlobal, ObjAmiDL);
                }
                
                return 0;
            }
            catch (Exception ex)
            {
                // No transaction wraps the steps. If a step fails after the first delete, the
                // method returns -1 and the deletions already made stay in place.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                oGlobal.objLog.WriteExceptionLog(LogMessage);

                return -1;
            }
        }



        /// <summary>
        /// Deletes an incoming stitching entry the same way as the outgoing one, then updates the
        /// clear status of the outgoing entry it refers to. It returns 0 on success and -1 on error.
        /// </summary>
        public int DeleteJobworkIN_Stitch(long Id, string Prefix)
        {
            try
            {
                // RefId stays 0 when Id is not positive or when no master row is found.
                long RefId = 0;

                if (Id > 0)
                {
                    // IM_RefId is read before the master row is deleted, because it cannot be read
                    // afterwards. If the reader returned several rows, the last one would win.
                    string strSelq = " select IM_RefId from jobwork_master where IM_Id = " + Id + " ";

                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand cmdSel = new MySqlCommand(strSelq, cn);
                    MySqlDataReader dtSel;
                    dtSel = cmdSel.ExecuteReader();
                    while (dtSel.Read())
                    {
                        RefId = Convert.ToInt64(dtSel["IM_RefId"].ToString());
                    }
                    dtSel.Close();
                }
               

                cn = objCmp.ConnectForReader(0);
                
                long HasteId = 0;

                // From here on, the steps are the same as in the outgoing delete: master, lines,
                // collected stock items, stock rows, then recomputation.
                MySqlCommand cmdSal = new MySqlCommand("delete from jobwork_master where IM_Id=" + Id, cn);
                cmdSal.ExecuteNonQuery();

                MySqlCommand cmdSalTrans = new MySqlCommand("delete from jobwork_transaction where IT_Id=" + Id, cn);
                cmdSalTrans.ExecuteNonQuery();


                // Only the distinct items are needed here, for the recomputation loop below.
                string strSelStkQry = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = @Prefix  group by S_ItemId  ";

                MySqlDataAdapter adpStk = new MySqlDataAdapter(strSelStkQry, cn);
                adpStk.SelectCommand.Parameters.AddWithValue("@Prefix", Prefix ?? "");
                DataTable dtStk = new DataTable();
                adpStk.Fill(dtStk);


                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmdStk1 = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType=@Prefix", cn);
                cmdStk1.Parameters.AddWithValue("@Prefix", Prefix ?? "");
                cmdStk1.ExecuteNonQuery();


                // Each item read above is recomputed once, after its stock rows for this entry are
                // gone.
                for (int i = 0; i < dtStk.Rows.Count; i++)
                {

                    HasteId = long.Parse(dtStk.Rows[i]["S_ItemId"].ToString());
                    UpdateOPStock.UpdateopeningClosing_Stock(HasteId, objCmp, oGlobal, ObjAmiDL);
                }

                // Runs last, with the outgoing entry's id, so its clear status is worked out after
                // this incoming entry's rows are removed. It is still called when RefId is 0.
                update_JobIn_Clear_Stitch(RefId);


                return 0;
            }
            catch (Exception ex)
            {
                // Any failure, including one from the clear-status update, is shown and logged,
                // and the method returns -1.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                oGlobal.objLog.WriteExceptionLog(LogMessage);

                return -1;
            }
        }
    }
}
