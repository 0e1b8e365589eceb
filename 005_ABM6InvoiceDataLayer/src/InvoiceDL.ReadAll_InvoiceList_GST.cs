/*
 * Builds one MySQL query over the invoice master table joined to the customer, agent, customer
 * detail, sales account and haste account rows, then loads the result into the caller's DataTable.
 * Each filter field that is set appends one more condition. Free text goes in as command
 * parameters; ids, amounts and dates are written into the text. The filtered rows form a derived
 * table, which can be joined to receipt totals in a second date window before the final sort.
 * Errors are shown in a message box and logged, not rethrown, so the caller may get an empty
 * table.
 */
using System;
using System.Linq;
using MySql.Data.MySqlClient;
using LorraTor;
using Weldano;
using System.Data;
using System.Windows.Forms;
 
using System.Reflection;
namespace ABM6_Invoice.DataLayer
{
   public partial class InvoiceDL
    {
       /// <summary>
       /// The ref argument is replaced, not refilled. EditId of 0 means a normal filtered list; any
       /// other value limits the query to that one invoice id. ObjInvoiceFilter may be changed
       /// here, since a null FormRcvd is set to an empty string.
       /// </summary>
       public void ReadAll_InvoiceList_GST(ref DataTable dt, InvoiceFilter ObjInvoiceFilter, long EditId)
        {
            string strQry;
            try
            {
                // A fresh table is made before anything can throw, so on failure the caller still
                // gets an empty table rather than null or its old rows.
                dt = new DataTable();
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand();

                // The query starts with a line break and every fragment ends with one, so the
                // built text can be logged or read line by line.
                strQry = Environment.NewLine;
                // Dates go out as yyyy-MM-dd text, which MySQL compares correctly with date(...)
                // values; the two R dates are used only by the receipt join further down.
                string fromdate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string todate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                string Rfromdate = ObjInvoiceFilter.RFromDate.ToString("yyyy-MM-dd");
                string Rtodate = ObjInvoiceFilter.RToDate.ToString("yyyy-MM-dd");
                strQry = strQry + " select * from ( " + Environment.NewLine;
                // The inner select returns every invoice column plus the aliases the report reads,
                // such as InvoiceDate, Pcs and VchNo.
                strQry = strQry + " select date(M.IM_Date) InvoiceDate,M.*,M.IM_RMClear R_ManualClear,M.IM_RClear R_Clear, M.IM_CommId AgentCommId,M.IM_Pcs Pcs,M.IM_Mtrs Mtrs,  " + Environment.NewLine;
                strQry = strQry + " IFNULL(M.IM_GrAmt,0) SRAmt,IFNULL(M.IM_NetAMT,0)   RcvdAmount,M.IM_VchNo VchNo,M.IM_RcvdDate R_Date,  " + Environment.NewLine;
                // Amounts that are NULL count as 0. With BillAmt 1000, GrAmt NULL, NetAMT 600 and
                // CommAMt 50, PendingAmt is 1000 - (0 + 600) = 400 and FPending is 400 - 50 = 350.
                strQry = strQry + " M.IM_BillAmt BillAmt,(M.IM_BillAmt - (IFNULL(M.IM_GrAmt,0)+IFNULL(M.IM_NetAMT,0))) PendingAmt,(M.IM_BillAmt - (IFNULL(M.IM_GrAmt,0)+IFNULL(M.IM_NetAMT,0)) - IM_CommAMt) FPending,IM_Charges11Amt TcsAmt ," + Environment.NewLine;
                // GRAmt and DiscAmt both read IM_Chrg2Amt, and NULL charges show as 0.
                strQry = strQry + " ifnull(M.IM_Chrg2Amt,0) GRAmt,ifnull(M.IM_Chrg2Amt,0) DiscAmt,ifnull(M.IM_Chrg3Amt,0) RDAmt,ifnull(M.IM_Chrg1Amt,0) BankCashAmt, " + Environment.NewLine;
                strQry = strQry + " A.Am_AccName CustName ,B.AM_AccName AgentName, C.AD_City City, C.AD_State State,C.AD_CGSTNo CustGSTNo, " + Environment.NewLine;
                strQry = strQry + " D.AM_AccName SalesAcc ,E.AM_AccName HasteName " + Environment.NewLine;
                // These are comma joins, so they act as inner joins: an invoice with no matching
                // customer, agent, customer detail, sales account or haste row does not appear.
                strQry = strQry + " from invoice_master M , account_master A, account_master B, " + Environment.NewLine;
                strQry = strQry + " account_detail C,account_master D,account_master E" + Environment.NewLine;

                // With an item filter, the transaction table joins in, and each invoice can then
                // match once per transaction row.
                if (ObjInvoiceFilter.ItemId > 0)
                {
                    strQry = strQry + "   , invoice_transaction IT";
                }

                strQry = strQry + " where  M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId  " + Environment.NewLine;
                // Only sales accounts whose AM_Type is 'G' are kept.
                strQry = strQry + " and M.IM_CustId = C.AD_AccId  and M.IM_SalesAccId = D.AM_AccID  and M.IM_HasteId= E.Am_AccId   and D.AM_Type  = 'G' " + Environment.NewLine;

                if (ObjInvoiceFilter.ItemId > 0)
                {
                    strQry = strQry + " and M.IM_Id = IT.IT_Id ";

                }
                // An edit id skips the year, date range and item conditions, but every later
                // filter below still applies to that one invoice.
                if (EditId != 0)
                    strQry = strQry + " and M.IM_Id = " + EditId + " " + Environment.NewLine;
                else
                {
                    // The year column is used only when the requested range lies wholly inside the
                    // company's current year; a range that goes past either end of that year is
                    // matched by date alone.
                    if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                    {
                        strQry = strQry + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    strQry = strQry + " And  date(M.IM_Date) BETWEEN ('" + fromdate + "') and ('" + todate + "')" + Environment.NewLine;

                    // The item id condition sits in the non-edit branch. With an edit id, the
                    // transaction join stays but no item is chosen, and the group by further down
                    // folds the rows back to one.
                    if (ObjInvoiceFilter.ItemId > 0)
                    {
                        strQry = strQry + " and  IT.IT_ItemId = " + ObjInvoiceFilter.ItemId + "";
                    }

                }

                // An empty value or the text "MSME" means no filter. "Yes" keeps customers whose
                // AD_IGSTNo is 'Yes', and any other value keeps those whose AD_IGSTNo is not
                // 'Yes'.
                if (!string.IsNullOrEmpty(ObjInvoiceFilter.MSME) && ObjInvoiceFilter.MSME != "MSME")
                {
                    if (ObjInvoiceFilter.MSME == "Yes")
                    {
                        strQry = strQry + " and C.AD_IGSTNo ='" + ObjInvoiceFilter.MSME + "'" + Environment.NewLine;
                    }
                    else
                        strQry = strQry + " and C.AD_IGSTNo !='Yes'" + Environment.NewLine;
                }
                if (ObjInvoiceFilter.CustId != 0)
                {
                    strQry = strQry + " and M.IM_CustId=" + ObjInvoiceFilter.CustId + "" + Environment.NewLine;
                }
                if (ObjInvoiceFilter.SubSalesManId != 0)
                {
                    strQry = strQry + " and M.IM_SubSalesManId=" + ObjInvoiceFilter.SubSalesManId + "";
                }
                if (ObjInvoiceFilter.HasteId != 0)
                {
                    strQry = strQry + " and M.IM_HasteId=" + ObjInvoiceFilter.HasteId + "" + Environment.NewLine;
                }
                if (ObjInvoiceFilter.TransportId != 0)
                {
                    strQry = strQry + " and M.IM_TransportId=" + ObjInvoiceFilter.TransportId + "" + Environment.NewLine;
                }

                // The comparison sign goes into the query text, so only these seven operators
                // pass; any other sign, or a negative Discper, adds no discount condition.
                string[] allowedSigns = { "=", "<", ">", "<=", ">=", "!=", "<>" };
                if (ObjInvoiceFilter.Discper >= 0 && ObjInvoiceFilter.DiscSign != null && allowedSigns.Contains(ObjInvoiceFilter.DiscSign.Trim()))
                {
                    strQry = strQry + " and C.AD_Discount  " + ObjInvoiceFilter.DiscSign.Trim() + " " + ObjInvoiceFilter.Discper + "" + Environment.NewLine;
                }

                if (ObjInvoiceFilter.AgentId > 0)
                {
                    strQry = strQry + " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId + "" + Environment.NewLine;
                }
                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType != "")
                {
                    // Text filters from here on go through named parameters on the same command.
                    // Each name may appear only once.
                    strQry = strQry + " and M.IM_Prefix = @InvType" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@InvType", ObjInvoiceFilter.InvType);
                }
                strQry = strQry + " and M.IM_Suffix != 'SR'  and M.IM_Prefix != 'SR'" + Environment.NewLine;
                // The invoice number range reads strStartNum and strEndNum, with null sent as an
                // empty string.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    strQry = strQry + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum ?? "");
                    cmd.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum ?? "");
                }

                if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo != "")
                {
                    // The text "null" is a marker for a blank field and matches a stored single
                    // space, not SQL NULL; the same marker is used for the filters below.
                    if (ObjInvoiceFilter.LRNo == "null")
                        strQry = strQry + " and M.IM_LRNo  = ' ' " + Environment.NewLine;
                    else
                    {
                        // LRNo matches as a prefix, so "12" finds "12", "123" and "12A".
                        strQry = strQry + " and M.IM_LRNo like CONCAT(@LRNo, '%')" + Environment.NewLine;
                        cmd.Parameters.AddWithValue("@LRNo", ObjInvoiceFilter.LRNo);
                    }
                }

                if (ObjInvoiceFilter.TransportName != null && ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    if (ObjInvoiceFilter.TransportName == "null")
                        strQry = strQry + " and M.IM_Transport  = ' ' " + Environment.NewLine;
                    else
                    {
                        strQry = strQry + " and M.IM_Transport = @TransportName" + Environment.NewLine;
                        cmd.Parameters.AddWithValue("@TransportName", ObjInvoiceFilter.TransportName.ToString());
                    }
                }

                if (ObjInvoiceFilter.Note1 != null && ObjInvoiceFilter.Note1.ToString() != "")
                {
                    if (ObjInvoiceFilter.Note1 == "null")
                        strQry = strQry + " and M.IM_Note1  = ' ' " + Environment.NewLine;
                    else
                    {
                        strQry = strQry + " and M.IM_Note1 = @Note1" + Environment.NewLine;
                        cmd.Parameters.AddWithValue("@Note1", ObjInvoiceFilter.Note1.ToString());
                    }
                }


                if (ObjInvoiceFilter.DeliveryBy != null && ObjInvoiceFilter.DeliveryBy.ToString() != "")
                {
                    if (ObjInvoiceFilter.DeliveryBy == "null")
                        strQry = strQry + " and M.IM_DeliverdBy  = ' ' " + Environment.NewLine;
                    else
                    {
                        strQry = strQry + " and M.IM_DeliverdBy = @DeliveryBy" + Environment.NewLine;
                        cmd.Parameters.AddWithValue("@DeliveryBy", ObjInvoiceFilter.DeliveryBy.ToString());
                    }
                }

                if (ObjInvoiceFilter.Category != null && ObjInvoiceFilter.Category.ToString() != "")
                {
                    strQry = strQry + " and M.IM_Category= @Category";
                    cmd.Parameters.AddWithValue("@Category", ObjInvoiceFilter.Category);
                }


                if (ObjInvoiceFilter.BaleNo != null && ObjInvoiceFilter.BaleNo != "")
                {
                    // BaleNo matches anywhere in the stored value.
                    strQry = strQry + " and M.IM_BaleNo like CONCAT('%', @BaleNo, '%')" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@BaleNo", ObjInvoiceFilter.BaleNo);
                }

                // "Yes" keeps invoices with a TCS charge above 0, "No" keeps those at exactly 0,
                // and any other value adds nothing.
                if (ObjInvoiceFilter.TCSFlag != null)
                {
                    if (ObjInvoiceFilter.TCSFlag == "Yes")
                        strQry = strQry + " and M.IM_Charges11Amt > 0" + Environment.NewLine;
                    else if (ObjInvoiceFilter.TCSFlag == "No")
                        strQry = strQry + " and M.IM_Charges11Amt = 0" + Environment.NewLine;
                }

                if (ObjInvoiceFilter.Note3 != null && ObjInvoiceFilter.Note3 != "")
                {
                    strQry = strQry + " and M.IM_Note3 = @Note3" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@Note3", ObjInvoiceFilter.Note3);
                }

                if (ObjInvoiceFilter.GstInvoiceType != null && ObjInvoiceFilter.GstInvoiceType != "")
                {
                    strQry = strQry + " and M.IM_Remarks3 = @GstInvoiceType" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@GstInvoiceType", ObjInvoiceFilter.GstInvoiceType);
                }

                if (ObjInvoiceFilter.LocalOutStation != null && ObjInvoiceFilter.LocalOutStation != "")
                {
                    // Local and outstation are told apart by the IGST amount: "L" keeps IGST 0,
                    // "O" keeps IGST above 0.
                    if (ObjInvoiceFilter.LocalOutStation == "L")
                        strQry = strQry + " and M.IM_GIGST = 0" + Environment.NewLine;
                    else if (ObjInvoiceFilter.LocalOutStation == "O")
                        strQry = strQry + " and M.IM_GIGST > 0" + Environment.NewLine;
                }

                if (ObjInvoiceFilter.DeliveryAt != null)
                {
                    if (ObjInvoiceFilter.DeliveryAt.ToString() != "")
                    {
                        if (ObjInvoiceFilter.DeliveryAt == "null")
                            strQry = strQry + " and M.IM_DeliveryAt  = ' ' " + Environment.NewLine;
                        else
                        {
                            strQry = strQry + " and M.IM_DeliveryAt = @DeliveryAt" + Environment.NewLine;
                            cmd.Parameters.AddWithValue("@DeliveryAt", ObjInvoiceFilter.DeliveryAt.ToString());
                        }
                    }
                }


                // "T" keeps cancelled invoices; any other value keeps the rest. The isnull test is
                // needed because a NULL flag fails "!= true" in SQL and would otherwise drop out.
                if (ObjInvoiceFilter.EInvoiceCancelled != null && ObjInvoiceFilter.EInvoiceCancelled != "")
                {
                    if (ObjInvoiceFilter.EInvoiceCancelled == "T")
                        strQry = strQry + " and M.IM_IsCancel  = true ";
                    else
                        strQry = strQry + " and (  M.IM_IsCancel != true or isnull( IM_IsCancel)  )  " + Environment.NewLine;
                }

                if (ObjInvoiceFilter.DeliveryBy != null)
                {
                    if (ObjInvoiceFilter.DeliveryBy.ToString() != "")
                    {
                        if (ObjInvoiceFilter.DeliveryBy == "null")
                            strQry = strQry + " and M.IM_DeliverdBy  = ' ' " + Environment.NewLine;
                        else
                        {
                            strQry = strQry + " and M.IM_DeliverdBy = @DeliveryBy2" + Environment.NewLine;
                            cmd.Parameters.AddWithValue("@DeliveryBy2", ObjInvoiceFilter.DeliveryBy.ToString());
                        }
                    }
                }

                // -1 on either bound means no limit there. With AmountFrom 100 and AmountTo -1,
                // only ">= 100" is added, checked on pending amount or on bill amount depending on
                // the field type.
                if (ObjInvoiceFilter.AmountFieldType == "PendingAmt")
                {
                    if (ObjInvoiceFilter.AmountFrom != -1)
                    {
                        strQry = strQry + " and  (M.IM_BillAmt - (IFNULL(M.IM_GrAmt,0)+IFNULL(M.IM_NetAMT,0))) >= " + ObjInvoiceFilter.AmountFrom + "" + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.AmountTo != -1)
                        strQry = strQry + " and (M.IM_BillAmt - (IFNULL(M.IM_GrAmt,0)+IFNULL(M.IM_NetAMT,0))) <= " + ObjInvoiceFilter.AmountTo + "" + Environment.NewLine;
                }
                else
                {
                    if (ObjInvoiceFilter.AmountFrom != -1)
                        strQry = strQry + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + "" + Environment.NewLine;
                    if (ObjInvoiceFilter.AmountTo != -1)
                        strQry = strQry + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + "" + Environment.NewLine;
                }

                if (ObjInvoiceFilter.CashCredit != null && ObjInvoiceFilter.CashCredit != "")
                {
                    strQry = strQry + " and M.IM_CashCredit = @CashCredit" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@CashCredit", ObjInvoiceFilter.CashCredit);
                }

                if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City != "")
                {
                    if (ObjInvoiceFilter.City == "null")
                        strQry = strQry + " and C.AD_City  = ' ' " + Environment.NewLine;
                    else
                    {
                        strQry = strQry + " and C.AD_City = @City" + Environment.NewLine;
                        cmd.Parameters.AddWithValue("@City", ObjInvoiceFilter.City);
                    }
                }

                if (ObjInvoiceFilter.State != null && ObjInvoiceFilter.State != "")
                {
                    if (ObjInvoiceFilter.State == "null")
                        strQry = strQry + " and C.AD_State  = ' ' " + Environment.NewLine;
                    else
                    {
                        strQry = strQry + " and C.AD_State = @State" + Environment.NewLine;
                        cmd.Parameters.AddWithValue("@State", ObjInvoiceFilter.State);
                    }
                }

                if (ObjInvoiceFilter.AccSubType != null && ObjInvoiceFilter.AccSubType.ToString() != "")
                {
                    if (ObjInvoiceFilter.AccSubType == "null")
                        strQry = strQry + " and A.AM_SubType   = ' ' " + Environment.NewLine;
                    else
                    {
                        strQry = strQry + " and A.AM_SubType = @AccSubType" + Environment.NewLine;
                        cmd.Parameters.AddWithValue("@AccSubType", ObjInvoiceFilter.AccSubType);
                    }
                }

                if (ObjInvoiceFilter.CustomerType != null && ObjInvoiceFilter.CustomerType.ToString() != "")
                {
                    if (ObjInvoiceFilter.CustomerType == "null")
                        strQry = strQry + " and A.AM_CustType   = ' ' " + Environment.NewLine;
                    else
                    {
                        strQry = strQry + " and A.AM_CustType = @CustomerType" + Environment.NewLine;
                        cmd.Parameters.AddWithValue("@CustomerType", ObjInvoiceFilter.CustomerType);
                    }
                }

                if (ObjInvoiceFilter.InvoiceType != null && ObjInvoiceFilter.InvoiceType.ToString() != "")
                {
                    if (ObjInvoiceFilter.InvoiceType == "null")
                        strQry = strQry + " and M.IM_InvoiceType   = ' ' " + Environment.NewLine;
                    else
                    {
                        // "Regular Invoice" also matches invoices whose type is NULL.
                        if (ObjInvoiceFilter.InvoiceType == "Regular Invoice")
                            strQry = strQry + " and ( isnull(M.IM_InvoiceType) || M.IM_InvoiceType = @InvoiceType) " + Environment.NewLine;
                        else
                            strQry = strQry + " and M.IM_InvoiceType = @InvoiceType" + Environment.NewLine;
                        cmd.Parameters.AddWithValue("@InvoiceType", ObjInvoiceFilter.InvoiceType);
                    }
                }

                if (ObjInvoiceFilter.SalesId > 0)
                {
                    strQry = strQry + " and M.IM_SalesAccId = '" + ObjInvoiceFilter.SalesId + "'" + Environment.NewLine;
                }
                if (ObjInvoiceFilter.UserId > 0)
                {
                    strQry = strQry + " and M.IM_UserId = '" + ObjInvoiceFilter.UserId + "'" + Environment.NewLine;
                }
                if (ObjInvoiceFilter.ChallanRcvd != null && ObjInvoiceFilter.ChallanRcvd.ToString() != "")
                {
                    if (ObjInvoiceFilter.ChallanRcvd == "Y")
                        strQry = strQry + " and M.IM_RcvdChallan = 'Y'" + Environment.NewLine;
                    else
                        strQry = strQry + " and M.IM_RcvdChallan != 'Y'" + Environment.NewLine;
                }

                // This writes an empty string back to the caller's filter object so the
                // comparisons below cannot hit a null.
                if (ObjInvoiceFilter.FormRcvd == null)
                {
                    ObjInvoiceFilter.FormRcvd = "";
                }
                // "A" needs a tax form on the customer detail, "R" needs the form marked received,
                // and "P" needs it not received; other values add nothing.
                if (ObjInvoiceFilter.FormRcvd.ToString() == "A")
                    strQry += " and C.AD_TaxForm != ''";
                else if (ObjInvoiceFilter.FormRcvd.ToString() == "R")
                    strQry += " and M.IM_RcvdForm = 'T' ";
                else if (ObjInvoiceFilter.FormRcvd.ToString() == "P")
                    strQry += " and M.IM_RcvdForm != 'T' ";

                if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType != "")
                {
                    if (ObjInvoiceFilter.BillType == "Due Bills")
                    {
                        // The due date is the invoice date plus the payment days. An invoice with
                        // 30 payment days is due 30 days after its date and is kept once that day
                        // is on or before DueDate. "Due Bills" also gets the unpaid condition
                        // further down.
                        strQry = strQry + " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy-MM-dd") + "' " + Environment.NewLine;
                    }
                    else if (ObjInvoiceFilter.BillType == "ManualClear Bill")
                    {
                        strQry = strQry + " and M.IM_RMClear = 'T' " + Environment.NewLine;
                    }
                }
                if (ObjInvoiceFilter.strDiscounted != null && ObjInvoiceFilter.strDiscounted != "")
                {
                    if (ObjInvoiceFilter.strDiscounted == "T")
                    {
                        strQry = strQry + " and M.IM_GDiscAmt > 0 " + Environment.NewLine;
                    }
                    else if (ObjInvoiceFilter.strDiscounted == "F")
                    {
                        strQry = strQry + " and M.IM_GDiscAmt = 0 " + Environment.NewLine;
                    }
                }
                // "T" keeps invoices with a commission id, "F" keeps those with id 0, and null or
                // other values add nothing.
                if (ObjInvoiceFilter.CommFlag != null && ObjInvoiceFilter.CommFlag == "T")
                {
                    strQry = strQry + " and M.IM_CommId > 0 " + Environment.NewLine;
                }
                else if (ObjInvoiceFilter.CommFlag != null && ObjInvoiceFilter.CommFlag == "F")
                {
                    strQry = strQry + " and M.IM_CommId = 0 " + Environment.NewLine;
                }
                if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType == "Paid Bills")
                {
                    // These sums are not wrapped in IFNULL, so a NULL in NetAmt or GrAmt makes the
                    // comparison unknown. In that case the row passes only through the Cash or
                    // cleared branch here, and fails the unpaid and part-paid tests.
                    strQry = strQry + "  and   ((M.IM_NetAmt + M.IM_GrAmt) >= M.IM_BillAmt or M.IM_CashCredit = 'Cash' or IM_RClear = 'T') " + Environment.NewLine;
                }
                else if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType == "Fully UnPaid Bills")
                {
                    // "Fully UnPaid" needs a positive bill with nothing received or returned, on
                    // credit and not marked cleared.
                    strQry = strQry + " and M.IM_BillAmt > 0  and  ((M.IM_NetAmt + M.IM_GrAmt) <= 0 and M.IM_CashCredit <> 'Cash' and IM_RClear <> 'T') " + Environment.NewLine;
                }
                else if (ObjInvoiceFilter.BillType != null && (ObjInvoiceFilter.BillType == "UnPaid Bills" || ObjInvoiceFilter.BillType == "Due Bills" || ObjInvoiceFilter.BillType == "Till Due"))
                {
                    // "UnPaid", "Due" and "Till Due" share one test: received plus returned is
                    // below the bill, the sale is not cash, and the invoice is not cleared.
                    strQry = strQry + "  and  ((M.IM_NetAmt + M.IM_GrAmt) < IM_BillAmt and M.IM_CashCredit <> 'Cash' and IM_RClear <> 'T') " + Environment.NewLine;
                }
                else if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType == "PartPaid Bills")
                {
                    // "PartPaid" needs something received but less than the bill.
                    strQry = strQry + "  and  ((M.IM_NetAmt + M.IM_GrAmt) >0 and (M.IM_NetAmt + M.IM_GrAmt) < IM_BillAmt) " + Environment.NewLine;
                }

                if (ObjInvoiceFilter.ItemId > 0)
                {
                    // Grouping on the transaction id folds the repeated rows from the item join
                    // back to one row per invoice.
                    strQry += " group by IT.IT_Id";
                }
                // "N" sorts by invoice number first; any other value, including null, sorts by
                // date first.
                if (ObjInvoiceFilter.OrderByFlag != null && ObjInvoiceFilter.OrderByFlag == "N")
                {
                    strQry = strQry + " Order by M.IM_InvNo,date(M.IM_date)  " + Environment.NewLine;
                }
                else
                    strQry = strQry + " Order by date(M.IM_date), M.IM_InvNo  " + Environment.NewLine;



                // The filtered rows become derived table A. This alias is separate from the inner
                // account alias A, so the outer query sees only the inner result columns.
                strQry = strQry + "  )  A " + Environment.NewLine;

                // With "T", each invoice gets its summed receipts dated in the R range as column
                // Rcvd. Because this is an inner join, invoices with no such receipt drop out of
                // the result.
                if (ObjInvoiceFilter.LastYearFlagRcvdDate != null && ObjInvoiceFilter.LastYearFlagRcvdDate == "T")
                {
                    strQry = strQry + "     join " + Environment.NewLine;
                    strQry = strQry + "   (select sum(R_Amt) Rcvd,R_REfId from reference where R_RefType = 'I' and R_Type = 'RCPT' " + Environment.NewLine;
                    strQry = strQry + "  AND  date(R_Date) BETWEEN  ('" + Rfromdate + "') and ('" + Rtodate + "') " + Environment.NewLine;
                    strQry = strQry + "  group by R_RefId) B  " + Environment.NewLine;
                    strQry = strQry + "   on A.IM_Id = B.R_RefId " + Environment.NewLine;
                }

                // The order inside the derived table is not kept by the outer select, so the
                // same order is applied again here.
                if (ObjInvoiceFilter.OrderByFlag != null && ObjInvoiceFilter.OrderByFlag == "N")
                    strQry = strQry + " Order by A.IM_InvNo,date(A.IM_Date)  " + Environment.NewLine;
                else
                    strQry = strQry + " Order by date(A.IM_Date), A.IM_InvNo  " + Environment.NewLine;

                cmd.CommandText = strQry;
                cmd.Connection = cn;
                MySqlDataAdapter da = new MySqlDataAdapter(cmd);
                // Fill runs the command and adds one DataTable row for each result row.
                da.Fill(dt);

            }
            catch (Exception ex)
            {
                // The error text names the class, the method, the message and the source. It is
                // shown to the user and written to the exception log, and the method then returns
                // normally.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
    }
}
