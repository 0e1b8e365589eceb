/*
 * Builds and runs one MySQL query that returns the jobwork master rows matching an InvoiceFilter,
 * and maps each row into a Jobwork object. Each row is joined with its worker account name, its
 * haste item name and roll and quantity totals summed from its transaction lines. A left join then
 * adds totals from rows with prefix JI whose IM_RefId points back to the master, including a
 * comma-joined list of their IM_InvNo values that replaces the customer reference number when
 * present. Optional filters are appended to the inner query, some as named parameters and some as
 * inline values, before the outer join and the ordering. On any exception the error is shown in a
 * message box, written to the log, and null is returned.
 */
using System;
using System.Collections.Generic;
using Weldano;
using ABM6_Invoice.Defination;
using MySql.Data.MySqlClient;
using System.Reflection;
using System.Windows.Forms;
using System.Linq;
namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        /// <summary>
        /// Returns the matching rows ordered by date, InvNo and InvoiceNo: an empty list when
        /// nothing matches and null when anything throws, so callers must tell those two cases
        /// apart. It assigns the class field cn and on failure writes the class field LogMessage.
        /// </summary>
        public List<Jobwork> ReadAll_JobworkDyeing(InvoiceFilter ObjInvoiceFilter)
        {
            // Declared outside the try so the catch block can close a reader left open by a
            // failing row.
            MySqlDataReader dt = null;
            try
            {
                // The reader connection from objCmp is kept in the field cn, which the command
                // below runs on.
                cn = objCmp.ConnectForReader(0);
                List<Jobwork> ObjJobworkList = new List<Jobwork>();
                string cmdText = "";
                List<MySqlParameter> Params = new List<MySqlParameter>();
                // Both dates are formatted once, for the default-date check below and for the
                // inline BETWEEN literals.
                string FromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string ToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // The filters go inside derived table A, so the left join and ordering below apply
                // only to rows that already passed them.
                cmdText = "select * from ";
                cmdText += "  (select M.*,TB.*, A.Am_AccName WorkerName,I.IM_ItemName Haste ";
                cmdText += "  from jobwork_master M, account_master A, items I, ";
                // TB gives one row per master id, with TotalRoll as the sum of IT_pcs and totalQty
                // as the sum of IT_Mtrs. Because the comma joins are inner joins, a master with no
                // transaction lines, no matching account or no matching item is not returned.
                cmdText += "   (select sum(IT_pcs) TotalRoll,sum(IT_Mtrs) totalQty, IT_Id  from jobwork_transaction group by IT_ID) TB ";
                cmdText += " where  M.IM_CustId=A.AM_AccId   and TB.IT_Id = M.IM_Id and M.IM_HasteId = I.IM_ItemId";
                // An Id of 0 means no id filter.
                if (ObjInvoiceFilter.Id != 0)
                    cmdText += " and M.IM_Id=" + ObjInvoiceFilter.Id;
                if (ObjInvoiceFilter.CustId != 0)
                    cmdText += " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                // A non-empty InvoiceNo only switches the range filter on. The bounds come from
                // strStartNum and strEndNum, and either one is sent as an empty string when it is
                // null.
                if (ObjInvoiceFilter.InvoiceNo != null && ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    cmdText += " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    Params.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum ?? ""));
                    Params.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum ?? ""));
                }

                // The literal text "null" selects rows whose challan number is a single space. Any
                // other non-empty value is a prefix match, so "CH1" becomes LIKE 'CH1%'.
                if (ObjInvoiceFilter.ChallanNo != null && ObjInvoiceFilter.ChallanNo.ToString() != "")
                    if (ObjInvoiceFilter.ChallanNo == "null")
                    {
                        cmdText += " and M.IM_ChallanNo  = ' ' ";
                    }
                    else
                    {
                        cmdText += " and M.IM_ChallanNo like @ChallanNo";
                        Params.Add(new MySqlParameter("@ChallanNo", ObjInvoiceFilter.ChallanNo + "%"));
                    }
                // This works the same way as the challan filter: "null" matches a single-space
                // IM_OtherRef, and any other value becomes a prefix LIKE.
                if (ObjInvoiceFilter.OtherRefNo != null && ObjInvoiceFilter.OtherRefNo.ToString() != "")
                    if (ObjInvoiceFilter.OtherRefNo == "null")
                    {
                        cmdText += " and M.IM_OtherRef  = ' ' ";
                    }
                    else
                    {
                        cmdText += " and M.IM_OtherRef like @OtherRefNo";
                        Params.Add(new MySqlParameter("@OtherRefNo", ObjInvoiceFilter.OtherRefNo + "%"));
                    }

                // A positive Id also decides, further down, whether Read_RcvdQty is called for
                // each row.
                if (ObjInvoiceFilter.Id > 0)//Invoice
                    cmdText += " and M.IM_Id = " + ObjInvoiceFilter.Id;
                // Suffix must match exactly; no wildcard is added.
                if (ObjInvoiceFilter.Suffix != null && ObjInvoiceFilter.Suffix.ToString() != "")//Search
                {
                    cmdText += " and M.IM_Suffix = @Suffix";
                    Params.Add(new MySqlParameter("@Suffix", ObjInvoiceFilter.Suffix));
                }
                // InvType is compared against the IM_Prefix column.
                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType.ToString() != "")
                {
                    cmdText += " and M.IM_Prefix = @InvType";
                    Params.Add(new MySqlParameter("@InvType", ObjInvoiceFilter.InvType));
                }
                // -1 means no bound, and both bounds are inclusive. For example, AmountFrom 100
                // with AmountTo -1 keeps only bills of 100 or more.
                if (ObjInvoiceFilter.AmountFrom != -1)
                    cmdText += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                if (ObjInvoiceFilter.AmountTo != -1)
                    cmdText += " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                // Only a positive UserId filters; 0 or a negative value returns every user's rows.
                if (ObjInvoiceFilter.UserId > 0)
                    cmdText += " and M.IM_UserId =" + ObjInvoiceFilter.UserId;

                // FromDate is formatted as yyyy-MM-dd, so a default DateTime becomes "0001-01-01";
                // no date filter is then appended.
                if (FromDate != "0001-01-01")
                {
                    // For checking Date is in Current Year date Range
                    if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                    {
                        // The year filter is added only when both filter dates fall inside the
                        // company's period. A range outside it is matched on dates alone, across
                        // years.
                        cmdText += " And M.IM_Year = @CurrentYear ";
                        Params.Add(new MySqlParameter("@CurrentYear", objCmp.CurrentYear));
                    }
                    // date() drops the time part, so every entry on the ToDate day is included.
                    cmdText += "  and  date(M.IM_Date) BETWEEN  ('" + FromDate + "') and ('" + ToDate + "') ";
                }

                cmdText += "  ) A ";

                // D groups JI-prefixed masters by IM_RefId and sums their received, damaged,
                // sorted and total pieces. It also joins their distinct IM_InvNo values into
                // PChallanNo. Because it is a left join, masters with no JI rows get NULLs in all
                // of these columns.
                cmdText += " left join (select IM_RefId,Group_Concat(distinct(J.IM_InvNo)) PChallanNo, ";
                cmdText += " sum(IT_RcvdPcs) RcvdPcs,sum(IT_DamagedPcs) DamagePcs,sum(IT_SortedPcs) SortedPcs,sum(IT_TotalPcs) TotalPcs ";
                cmdText += " from jobwork_master J,jobwork_transaction IT  where J.IM_Id = IT.IT_Id ";
                cmdText += " and  J.IM_Prefix = 'JI'  Group by J.IM_RefId ) D on A.IM_Id = D.IM_RefId  ";
                cmdText += "  Order By A.IM_Date, A.IM_InvNo, A.IM_InvoiceNo ";

                MySqlCommand dcmd = new MySqlCommand(cmdText, cn);
                // Only the parameters whose filters were appended are added, matching the
                // placeholders in cmdText.
                dcmd.Parameters.AddRange(Params.ToArray());
                dt = dcmd.ExecuteReader();
                while (dt.Read())
                {
                    Jobwork ObjJobwork = new Jobwork();
                    // Numeric columns go through ToString and then Convert. A NULL value yields an
                    // empty string, and the conversion then throws a FormatException, which ends
                    // the whole read in the catch block.
                    ObjJobwork.Id__IM_Id = Convert.ToInt64(dt["IM_Id"].ToString());
                    ObjJobwork.MacId__IM_MacId = Convert.ToInt32(dt["IM_MacId"].ToString());
                    ObjJobwork.RecordId__IM_RecId = Convert.ToInt32(dt["IM_RecId"].ToString());
                    ObjJobwork.UserId__IM_UserId = Convert.ToInt32(dt["IM_UserId"].ToString());
                    ObjJobwork.Type__IM_Type = dt["IM_Type"].ToString();
                    ObjJobwork.Prefix__IM_Prefix = dt["IM_Prefix"].ToString();
                    ObjJobwork.Suffix__IM_Suffix = dt["IM_Suffix"].ToString();
                    ObjJobwork.InvNo__IM_InvNo = Convert.ToInt32(dt["IM_InvNo"].ToString());
                    ObjJobwork.Year__IM_Year = dt["IM_Year"].ToString();
                    // Date columns are checked first, so a NULL date leaves the property at its
                    // default instead of throwing.
                    if (dt["IM_Date"] != null && dt["IM_Date"].ToString() != "")
                    {
                        ObjJobwork.Date__IM_Date = Convert.ToDateTime(dt["IM_Date"].ToString());
                    }
                    ObjJobwork.InvoiceNumber__IM_InvoiceNo = dt["IM_InvoiceNo"].ToString();
                    if (dt["IM_EntryDate"] != null && dt["IM_EntryDate"].ToString() != "")
                    {
                        ObjJobwork.EntryDate__IM_EntryDate = Convert.ToDateTime(dt["IM_EntryDate"].ToString());
                    }
                    ObjJobwork.OrderNo__IM_OrderNo = dt["IM_OrderNo"].ToString();
                    ObjJobwork.ChallanNo__IM_ChallanNo = dt["IM_ChallanNo"].ToString();
                    if (dt["IM_ChallanDate"] != null && dt["IM_ChallanDate"].ToString() != "")
                    {
                        ObjJobwork.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dt["IM_ChallanDate"].ToString());
                    }
                    ObjJobwork.LRNo__IM_LRNo = dt["IM_LRNo"].ToString();
                    if (dt["IM_LRDate"] != null && dt["IM_LRDate"].ToString() != "")
                    {
                        ObjJobwork.LRDate__IM_LRDate = Convert.ToDateTime(dt["IM_LRDate"].ToString());
                    }


                    // PChallanNo comes from D. When no JI rows refer to this master it is empty,
                    // and the master's own IM_CustRefNo is used instead.
                    if (dt["PChallanNo"] != null && dt["PChallanNo"].ToString() != "")
                    {
                        ObjJobwork.CustRefNo__IM_CustRefNo = dt["PChallanNo"].ToString();
                    }
                    else
                    {
                        ObjJobwork.CustRefNo__IM_CustRefNo = dt["IM_CustRefNo"].ToString();
                    }

                    ObjJobwork.OtherRef__IM_OtherRef = dt["IM_OtherRef"].ToString();
                    ObjJobwork.BaleNo__IM_BaleNo = dt["IM_BaleNo"].ToString();
                    // int.Parse throws on an empty value just as Convert does, so a NULL
                    // IM_NoOfBale also aborts the read.
                    ObjJobwork.NoOFBale__IM_NoOfBale = int.Parse(dt["IM_NoOfBale"].ToString());
                    ObjJobwork.CashCredit__IM_CashCredit = dt["IM_CashCredit"].ToString();
                    ObjJobwork.PartyId__IM_CPartyId = Convert.ToInt32(dt["IM_CPartyId"].ToString());
                    ObjJobwork.CustomerAdd__IM_CustAdd = dt["IM_CustAdd"].ToString();
                    ObjJobwork.CustomerId__IM_CustId = int.Parse(dt["IM_CustId"].ToString());
                    // WorkerName and Haste are the aliases given in the inner select to the
                    // account and item names.
                    ObjJobwork.CustName = dt["WorkerName"].ToString();
                    ObjJobwork.SuppPartyId__IM_SPartyId = Convert.ToInt32(dt["IM_SPartyId"].ToString());
                    ObjJobwork.SalesAccId__IM_SalesAccId = Convert.ToInt32(dt["IM_SalesAccId"].ToString());
                    ObjJobwork.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dt["IM_SalesDrAccId"].ToString());
                    ObjJobwork.SuppId__IM_SuppId = Convert.ToInt32(dt["IM_SuppId"].ToString());
                    ObjJobwork.SubAgentId__IM_SubAgentId = Convert.ToInt32(dt["IM_SubAgentId"].ToString());
                    ObjJobwork.HasteId__IM_HasteId = Convert.ToInt32(dt["IM_HasteId"].ToString());
                    ObjJobwork.HasteName = dt["Haste"].ToString();
                    ObjJobwork.TransportName__IM_Transport = dt["IM_Transport"].ToString();
                    ObjJobwork.From__IM_From = dt["IM_From"].ToString();
                    ObjJobwork.To__IM_To = dt["IM_To"].ToString();
                    ObjJobwork.DeliveryAt__IM_DeliveryAt = dt["IM_DeliveryAt"].ToString();
                    ObjJobwork.Freight__IM_Freight = dt["IM_Freight"].ToString();
                    ObjJobwork.Weight__IM_Weight = dt["IM_Weight"].ToString();
                    ObjJobwork.Courier__IM_Courier = dt["IM_Courier"].ToString();
                    ObjJobwork.Insurance__IM_Insurance = dt["IM_Insurance"].ToString();
                    ObjJobwork.Rno__IM_RNo = dt["IM_Rno"].ToString();
                    ObjJobwork.Remarks1__IM_Remarks1 = dt["IM_Remarks1"].ToString();
                    ObjJobwork.Remarks2__IM_Remarks2 = dt["IM_Remarks2"].ToString();
                    ObjJobwork.Remarks3__IM_Remarks3 = dt["IM_Remarks3"].ToString();
                    ObjJobwork.Note1__IM_Note1 = dt["IM_Note1"].ToString();
                    ObjJobwork.Note2__IM_Note2 = dt["IM_Note2"].ToString();
                    ObjJobwork.Note3__IM_Note3 = dt["IM_Note3"].ToString();
                    ObjJobwork.RoundOff__IM_RndOff = Convert.ToDouble(dt["IM_RndOff"].ToString());
                    ObjJobwork.BillAmt__IM_BillAmt = Convert.ToDouble(dt["IM_BillAmt"].ToString());
                    ObjJobwork.AddInStock__IM_AddInStock = dt["IM_AddInStock"].ToString();
                    ObjJobwork.VoucherId__IM_VoucherId = Convert.ToInt64(dt["IM_VoucherId"].ToString());
                    ObjJobwork.PymtDays__IM_PymtDays = Convert.ToInt32(dt["IM_PymtDays"].ToString());
                    ObjJobwork.PaymentRemarks__IM_PaymentRemarks = dt["IM_PaymentRemarks"].ToString();
                    ObjJobwork.ChallanId__IM_ChallanIds = dt["IM_ChallanIds"].ToString();

                    if (dt["IM_Next"] != null)
                    {
                        ObjJobwork.Next__IM_Next = dt["IM_Next"].ToString();
                    }
                    if (dt["IM_Previous"] != null)
                    {
                        ObjJobwork.Previous__IM_Previous = dt["IM_Previous"].ToString();
                    }
                    ObjJobwork.Cleared__IM_Cleared = dt["IM_Cleared"].ToString();
                    // RefId is read from the master row; it is also passed to Read_RcvdQty below.
                    ObjJobwork.RefId__IM_RefId = Convert.ToInt64(dt["IM_RefId"].ToString());
                    ObjJobwork.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dt["IM_Chrg1Amt"].ToString());
                    ObjJobwork.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dt["IM_Chrg2Amt"].ToString());
                    ObjJobwork.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(dt["IM_Chrg3Amt"].ToString());
                    // totalQty is TB's sum of metres. TotalRoll is selected but not mapped.
                    ObjJobwork.TotalQty = Convert.ToDouble(dt["totalQty"].ToString());
                    // TotalPcs marks whether D matched. All four received figures are set
                    // together, or all are left at their defaults.
                    if (dt["TotalPcs"] != null && dt["TotalPcs"].ToString() != "")
                    {
                        ObjJobwork.RcvdQty = Convert.ToDouble(dt["RcvdPcs"].ToString());
                        ObjJobwork.DamagedQty = Convert.ToDouble(dt["DamagePcs"].ToString());
                        ObjJobwork.SortedQty = Convert.ToDouble(dt["SortedPcs"].ToString());
                        ObjJobwork.NetRcvdQty = Convert.ToDouble(dt["TotalPcs"].ToString());
                    }
                    // Read_RcvdQty is called once per row, and only for a single-id lookup, while
                    // this reader is still open.
                    if (ObjInvoiceFilter.Id > 0)
                    {
                        ObjJobwork.RMMtrs = Read_RcvdQty(ObjJobwork.Id__IM_Id, ObjJobwork.RefId__IM_RefId);
                    }
                    ObjJobworkList.Add(ObjJobwork);                   
                }
                // The reader is closed here on success, and in the catch when a row throws.
                dt.Close();
                // The list holds rows in query order and can be empty.
                return ObjJobworkList;
            }

            catch (Exception ex)
            {
                // IsClosed is checked so a reader that was already closed is not closed again.
                if (dt != null && !dt.IsClosed) dt.Close();
                // The message carries the runtime type name, this method's name, the exception
                // message and, on the next line, its source.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message;
                LogMessage += " Source : " + ex.Source;
                // The message box blocks until it is dismissed, and the log entry is written only
                // after that.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null, unlike an empty list, signals that the query or the mapping failed.
                return null;
            }
        }
    }
}
