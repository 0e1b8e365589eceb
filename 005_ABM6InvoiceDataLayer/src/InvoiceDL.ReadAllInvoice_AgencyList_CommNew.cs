/*
 * Lists invoices that match an invoice filter, together with their party, customer, supplier and
 * agent names, city, item totals, receipts, sales returns and commission, and builds an Invoice
 * object from each row. An inner query joins invoice_master to several account_master aliases,
 * account_detail and a per-invoice transaction summary. It then appends one condition for each
 * filter field that is set, binding some values as parameters on the shared command and writing
 * others into the text. The outer query left-joins four aggregates from the reference table, so
 * invoices with no receipts still appear. On any exception the message is shown, logged and null
 * is returned.
 */
using ABM6_Invoice.DataLayer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// DateType chooses which date column the From/To range applies to. Any value other than
        /// "InvoiceDate", "EntryDate" or "DeliverDate" adds no date condition. The method returns
        /// an empty list when no row matches and null when anything throws.
        /// </summary>
        public List<ABM6_Invoice.Defination.Invoice> ReadAllInvoice_AgencyList_CommNew(Weldano.InvoiceFilter ObjInvoiceFilter,string DateType, string RFlag)
        {
            List<ABM6_Invoice.Defination.Invoice> Invoice_Master_List;
            string TFrom, TTo;
            try
            {
                // cn is a class field opened through objCmp.ConnectForReader. The reader below
                // runs on it.
                cn = objCmp.ConnectForReader(0);
                // One command collects parameters while conditions are appended. Each AddWithValue
                // must stay in the same branch as the placeholder it fills, or the query will
                // reference an unbound name.
                MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand();
                Invoice_Master_List = new List<ABM6_Invoice.Defination.Invoice>();
                // Only the day survives the yyyy-MM-dd format. A FromDate with a time of day still
                // starts the range at that day's date.
                TFrom = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                TTo = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                // The whole filtered invoice set becomes derived table A, so the outer joins can
                // attach the reference aggregates by A.IM_Id.
                string sqlquery = " select * from ";

                // account_master is read six times under different aliases, one for each role:
                // IM_CPartyId, IM_CustId, IM_SPartyId, IM_SuppId, IM_AgentId and IM_Cust2Id. The
                // aliases give the reader distinct column names for each name.
                sqlquery = sqlquery + "(select M.*, tb.*, A.Am_AccName PartyNameCustomer, B.Am_AccName CustomerName ,C.Am_AccName PartyNameSupplier ,D.Am_AccName SupplierName, E.Am_AccName AgentName, AD.AD_City  City ,F.AM_AccName Cust2Name ";
                // These are inner joins written as a comma list. An invoice whose account ids or
                // transaction summary have no matching row drops out. AD gets its join condition
                // from the CityFlag branch below.
                sqlquery = sqlquery + " from invoice_master M , account_master A, account_master B,  account_master C,account_master D,  account_detail AD ,account_master E,account_master F,";
                // For each invoice, tb sums IT_PCs into TotalQty and IT_Desc1 into Bales. It also
                // wraps the comma-joined IT_Desc4 values in outer commas, so 12 and 15 give
                // ",12,15,". Each bale number is then bounded by commas on both sides.
                sqlquery = sqlquery + " (select T.IT_Id ItemId,sum(T.IT_PCs) TotalQty,sum(T.IT_Desc1) Bales,concat(',',group_concat(T.IT_Desc4),',') BalseNo  from invoice_transaction T group by T.IT_Id) tb ";
                sqlquery = sqlquery + " where  M.IM_Id=tb.ItemId and M.IM_CPartyId=A.AM_AccId and M.IM_CustId=B.AM_AccId  and M.IM_SPartyId=C.AM_AccId  and M.IM_SuppId=D.AM_AccId and M.IM_AgentId=E.AM_AccId  and  M.IM_Cust2Id=F.AM_AccId";

                // With CityFlag "C", the City column and the city filter come from the customer's
                // account_detail row. Any other value, or null, uses the supplier's row.
                if (ObjInvoiceFilter.CityFlag != null)
                {
                    if (ObjInvoiceFilter.CityFlag == "C")
                    {
                        sqlquery = sqlquery + "  and M.IM_CustId = AD.AD_AccId ";
                    }
                    else
                    {
                        sqlquery = sqlquery + "  and M.IM_SuppId = AD.AD_AccId ";
                    }

                }
                else
                {
                    sqlquery = sqlquery + "  and M.IM_SuppId = AD.AD_AccId ";
                }

                // Matches a bale number as a whole item in BalseNo. For example, "7" matches
                // ",3,7," but not ",17,", because the pattern needs a comma on each side.
                if (ObjInvoiceFilter.BaleNoTran != null)
                {
                    if (ObjInvoiceFilter.BaleNoTran.Length > 0)
                    {
                        sqlquery = sqlquery + "  and BalseNo like  concat('%,', @BaleNoTran, ',%')";
                        cmd.Parameters.AddWithValue("@BaleNoTran", ObjInvoiceFilter.BaleNoTran);
                    }
                }

                // When the requested range lies inside the company's period, rows are limited to
                // objCmp.CurrentYear in IM_Year. A range that reaches outside that period puts no
                // limit on the year.
                if ((LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate))
                {
                    sqlquery = sqlquery + " And M.IM_Year = @CurrentYear ";
                    cmd.Parameters.AddWithValue("@CurrentYear", Convert.ToString(objCmp.CurrentYear));
                }

                // A null DateType throws here and the method returns null. Invoice date is
                // compared by day through date(). Entry and deliver dates are compared as stored.
                if (DateType.ToString() == "InvoiceDate")
                {
                    sqlquery = sqlquery + " and date(M.IM_Date) BETWEEN ('" + TFrom + "') and ('" + TTo + "')";
                }
                if (DateType.ToString() == "EntryDate")
                {
                    sqlquery = sqlquery + " and M.IM_EntryDate BETWEEN ('" + TFrom + "') and ('" + TTo + "')";
                }
                if (DateType.ToString() == "DeliverDate")
                {
                    sqlquery = sqlquery + " and M.IM_DeliverDate BETWEEN ('" + TFrom + "') and ('" + TTo + "')";
                }
                // For each id filter below, zero means no filter. A nonzero id is written into the
                // text as a number.
                if (ObjInvoiceFilter.PartyId != 0)
                {
                    sqlquery = sqlquery + " and M.IM_CPartyId=" + ObjInvoiceFilter.PartyId;
                }
                if (ObjInvoiceFilter.CustId != 0)
                {
                    sqlquery = sqlquery + " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                }
                if (ObjInvoiceFilter.Cust2Id != 0)
                {
                    sqlquery = sqlquery + " and M.IM_Cust2Id=" + ObjInvoiceFilter.Cust2Id;
                }
                if (ObjInvoiceFilter.SuppId != 0)
                {
                    sqlquery = sqlquery + " and M.IM_SuppId=" + ObjInvoiceFilter.SuppId;
                }
                if (ObjInvoiceFilter.SuppPartyId != 0)
                {
                    sqlquery = sqlquery + " and M.IM_SPartyId=" + ObjInvoiceFilter.SuppPartyId;
                }
                // "--All--" skips this filter. Any other value must equal IM_Remarks2 exactly.
                if (ObjInvoiceFilter.StationType.ToString() != "--All--")
                {
                    sqlquery = sqlquery + " and M.IM_Remarks2=@StationType";
                    cmd.Parameters.AddWithValue("@StationType", ObjInvoiceFilter.StationType.ToString());
                }
                if (ObjInvoiceFilter.AgentId != 0)
                {
                    sqlquery = sqlquery + " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId;
                }
                // An empty string skips this filter. A null InvoiceNo passes the test and binds ""
                // through the ?? operator, so it keeps only invoices with an empty IM_InvoiceNo.
                if (ObjInvoiceFilter.InvoiceNo != "")
                {
                    sqlquery = sqlquery + " and M.IM_InvoiceNo=@InvoiceNo";
                    cmd.Parameters.AddWithValue("@InvoiceNo", ObjInvoiceFilter.InvoiceNo ?? "");
                }
                // Keeps only invoices whose IM_Prefix differs from the given Suffix text.
                if (ObjInvoiceFilter.Suffix != null && ObjInvoiceFilter.Suffix.ToString() != "")
                {
                    sqlquery = sqlquery + " and M.IM_Prefix !=@Suffix";
                    cmd.Parameters.AddWithValue("@Suffix", ObjInvoiceFilter.Suffix.ToString());
                }

                // The text "null" selects invoices whose LR number is a single space. Other text
                // is a prefix match, so "45" matches "4501". A null LRNo passes the first test and
                // then throws on ToString, which makes the method return null.
                if (ObjInvoiceFilter.LRNo != "")
                {
                    if (ObjInvoiceFilter.LRNo.ToString() == "null")
                    {
                        sqlquery = sqlquery + " and M.IM_LRNo  = ' ' ";
                    }
                    else
                    {
                        sqlquery = sqlquery + " and M.IM_LRNo Like concat(@LRNo, '%')";
                        cmd.Parameters.AddWithValue("@LRNo", ObjInvoiceFilter.LRNo);
                    }

                }

                // Uses the same "null" convention as LRNo. It compares against whichever
                // account_detail row CityFlag selected above.
                if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City != "")
                {
                    if (ObjInvoiceFilter.City.ToString() == "null")
                    {
                        sqlquery = sqlquery + " and AD.AD_City  = ' ' ";
                    }
                    else
                    {
                        sqlquery = sqlquery + " and AD.AD_City  = @City";
                        cmd.Parameters.AddWithValue("@City", ObjInvoiceFilter.City);
                    }

                }

                // -1 leaves a bound open. Both bounds are inclusive, so AmountFrom 500 and
                // AmountTo 1000 keep bills from 500 up to 1000.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    sqlquery = sqlquery + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    sqlquery = sqlquery + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                }
                // Exact match on the customer reference. Null or empty skips it.
                if (ObjInvoiceFilter.CustRefNo != null && ObjInvoiceFilter.CustRefNo.ToString() != "")
                {
                    sqlquery = sqlquery + " and M.IM_CustRefNo=@CustRefNo";
                    cmd.Parameters.AddWithValue("@CustRefNo", ObjInvoiceFilter.CustRefNo.ToString());
                }

                // Only "Due Bills" adds a condition. A bill is due IM_PymtDays days after IM_Date,
                // so an invoice with 30 payment days is kept once its date plus 30 days is on or
                // before DueDate.
                if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType != "")
                {
                    if (ObjInvoiceFilter.BillType == "Due Bills")
                    {
                        sqlquery = sqlquery + " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "' ";
                    }
                }
                // Only a positive UserId restricts rows to invoices entered by that user.
                if (ObjInvoiceFilter.UserId > 0)
                {
                    sqlquery = sqlquery + " and M.IM_UserId=" + ObjInvoiceFilter.UserId;
                }

                // Closes the inner query as A. The A alias used for account_master inside it is in
                // a separate scope.
                sqlquery = sqlquery + "  ) A ";
                // Receipts exclude sales returns, with a NULL flag counted as a receipt. R_Clear,
                // R_Date and R_No take the highest value among an invoice's receipts.
                sqlquery = sqlquery + " left join (Select sum(R_Amt) RcvdAmount,max(R_Clear) R_Clear,max(R_Date) R_Date,R_REfId,max(R_No) R_No  from reference where  R_RefType = 'IS' and (R_Flag not in ('SR') or R_Flag is null) group by R_RefId) B On B.R_RefId = A.IM_Id ";
                // Sums sales-return amounts for each invoice. R_Clear, R_Date and R_No are not
                // aggregated here, so with several returns each of these comes from one of the
                // grouped rows.
                sqlquery = sqlquery + " left join (Select sum(R_Amt) SRAmt,R_Clear,R_Date,R_REfId,R_No SrNo from reference  where  R_RefType = 'IS'  and R_Flag = 'SR' group by R_RefId) ";
                sqlquery = sqlquery + " C on A.IM_Id = C.R_RefId ";
                // Matches COMR rows on R_Id, not R_RefId, and is not grouped. If more than one row
                // matched an invoice, that invoice would appear more than once in the list.
                sqlquery = sqlquery + " left join (select R_Id from reference where R_Type = 'COMR') D  on A.IM_Id = D.R_Id ";
                // Sums RCPTC amounts for each invoice. The loop reads this total as the commission
                // received.
                sqlquery = sqlquery + " left join (select sum(R_Amt) CommAmount, R_RefId from reference where R_Type = 'RCPTC' group by R_RefId) E  on A.IM_Id = E.R_RefId ";

                cmd.CommandText = sqlquery;
                cmd.Connection = cn;
                MySql.Data.MySqlClient.MySqlDataReader dr = cmd.ExecuteReader();

                // Each row becomes one Invoice object. A NULL column reads as DBNull, whose
                // ToString is "", so the checks below leave those properties at their defaults.
                while (dr.Read())
                {
                    ABM6_Invoice.Defination.Invoice objInv = new Defination.Invoice();
                    objInv.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    objInv.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    objInv.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    objInv.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    objInv.Type__IM_Type = dr["IM_Type"].ToString();
                    objInv.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    objInv.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    objInv.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        objInv.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    objInv.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {
                        objInv.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    objInv.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    objInv.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        objInv.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    objInv.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        objInv.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    objInv.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    objInv.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    objInv.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    // This value is replaced further down by the summed Bales from the transaction
                    // summary.
                    objInv.NoOFBale__IM_NoOfBale = int.Parse(dr["IM_NoOfBale"].ToString());
                    objInv.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    objInv.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    objInv.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());
                    objInv.Customer2Id__IM_Cust2Id = int.Parse(dr["IM_Cust2Id"].ToString());
                    objInv.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    if (dr["IM_DeliverDate"] != null && dr["IM_DeliverDate"].ToString() != "")
                    {
                        objInv.DeliverDate__IM_DeliverDate = Convert.ToDateTime(dr["IM_DeliverDate"].ToString());
                    }
                    objInv.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    objInv.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    objInv.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    objInv.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    objInv.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    objInv.PartyNameCustomer = dr["PartyNameCustomer"].ToString();
                    objInv.CustName = dr["CustomerName"].ToString();
                    objInv.PartyNameSupplier = dr["PartyNameSupplier"].ToString();
                    objInv.SuppName = dr["SupplierName"].ToString();
                    objInv.AgentName = dr["AgentName"].ToString();
                    objInv.Customer2Name = dr["Cust2Name"].ToString();
                    objInv.City = dr["City"].ToString();
                    objInv.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    objInv.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    objInv.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    objInv.From__IM_From = dr["IM_From"].ToString();
                    objInv.To__IM_To = dr["IM_To"].ToString();
                    objInv.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    objInv.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    objInv.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    objInv.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    objInv.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    objInv.Rno__IM_RNo = dr["IM_Rno"].ToString();

                    objInv.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    objInv.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    objInv.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    objInv.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    objInv.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    objInv.Note3__IM_Note3 = dr["IM_Note3"].ToString();

                    // TotalQty is the sum of IT_PCs from tb. Invoices without transaction rows
                    // were already excluded by the inner join.
                    objInv.TotalQuntityBill = Convert.ToDouble(dr["TotalQty"].ToString());
                    objInv.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());

                    // With no receipt row the left join yields NULL. ReceivedAmount then becomes
                    // 0, and PendingAmount below equals the whole bill.
                    if (dr["RcvdAmount"] != null && dr["RcvdAmount"].ToString() != "")
                        objInv.ReceivedAmount = Convert.ToDouble(dr["RcvdAmount"].ToString());
                    else
                        objInv.ReceivedAmount = 0;

                    if (dr["R_Date"] != null && dr["R_Date"].ToString() != "")
                        objInv.RcvdDate__IM_RcvdDate = Convert.ToDateTime(dr["R_Date"].ToString());


                    if (dr["R_Clear"] != null && dr["R_Clear"].ToString() != "")
                        objInv.ReceivedClear = dr["R_Clear"].ToString();

                    // PendingAmount is the bill less the amount received, e.g. bill 1000 and
                    // received 400 gives 600; with nothing received it is the whole bill.
                    objInv.PendingAmount = objInv.BillAmt__IM_BillAmt - objInv.ReceivedAmount;

                    // VoucherNo starts as the receipt voucher number. It is overwritten below when
                    // a sales return exists, and is blanked if that return has no number.
                    if (dr["R_No"] != null && dr["R_No"].ToString() != "")
                        objInv.VoucherNo = dr["R_No"].ToString();
                    else
                        objInv.VoucherNo = "";

                    // A sales return replaces VoucherNo with the return's number, or with "" when
                    // the number is missing, even if a receipt number was set.
                    if (dr["SRAmt"] != null && dr["SRAmt"].ToString() != "")
                    {
                        objInv.SRAmt = Convert.ToDouble(dr["SRAmt"].ToString());
                        if (dr["SRNo"] != null && dr["SRNo"].ToString() != "")
                            objInv.VoucherNo = dr["SRNo"].ToString();
                        else
                            objInv.VoucherNo = "";

                    }

                    // Invoices with nothing received skip this call. The id and the object are
                    // passed by reference while the reader is still open.
                    if (objInv.ReceivedAmount > 0)
                        Get_Amount(objInv.Id__IM_Id, ref objInv);
                    objInv.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    objInv.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    objInv.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    objInv.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    if (dr["IM_ChallanIds"] != null && dr["IM_ChallanIds"].ToString() != "")
                    {
                        objInv.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    }
                    objInv.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    objInv.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                    // Overwrites the IM_NoOfBale value read earlier with the Bales sum computed in
                    // tb.
                    objInv.NoOFBale__IM_NoOfBale = int.Parse(dr["Bales"].ToString());
                    objInv.CommPer__IM_CommPer = Convert.ToDouble(dr["IM_CommPer"].ToString());
                    objInv.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(dr["IM_AgentCommPer"].ToString());
                    // R_Id is present only when a COMR row matched this invoice in join D.
                    // Otherwise RefId keeps its default.
                    if (dr["R_Id"] != null && dr["R_Id"].ToString() != "")
                    {
                        objInv.RefId__IM_RefId = Convert.ToInt64(dr["R_Id"].ToString());
                    }
                    // Without RCPTC rows, RcvdCommAmount keeps its default value.
                    if (dr["CommAmount"] != null && dr["CommAmount"].ToString() != "")
                    {
                        objInv.RcvdCommAmount = Convert.ToDouble(dr["CommAmount"].ToString());
                    }
                    Invoice_Master_List.Add(objInv);
                }
                // The reader is closed only on this success path, once every row has been mapped.
                dr.Close();

                return Invoice_Master_List;
            }
            catch (Exception err)
            {
                // Any failure while building, running or mapping ends up here. The message
                // combines class name, method name, error text and source. It is shown in a
                // message box, then logged, and null is returned, so callers must tell null apart
                // from an empty list.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
    }
}
