/*
 * Reads invoice rows for a filtered list and turns each row into an Invoice. The query joins the
 * invoice master to account names, customer and supplier cities, and per-invoice transaction
 * totals. It adds settlement data from the reference table: received amounts, sales-return
 * amounts, commission receipts and commission links. Only the filter fields that are set add
 * conditions, and most text values go in as parameters. For each invoice with a positive received
 * amount, Get_Amount runs a second query while the main reader is still open, and it adds payment
 * lines per account into the invoice's charge amounts. Both methods write the shared cn field. An
 * error in Get_Amount is rethrown and ends the whole read with null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using ABM6_Invoice.Defination;
using System.Reflection;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        //Meyhod to read all Invoice
        public List<Invoice> ReadAllInvoice_AgencyList_CommNewAgency(Weldano.InvoiceFilter ObjInvoiceFilter,string DateType, string RFlag)
        {
            // Any exception in this block, including one rethrown by Get_Amount, ends in the catch
            // below. The caller then gets null instead of a partial list. A query that matches
            // nothing returns an empty list, not null.
            try
            {
                // Connection index 0 is used here; Get_Amount opens index 1 through the same field
                // while this method's reader is still reading rows.
                cn = objCmp.ConnectForReader(0);
                List<Invoice> ObjListInvoice = new List<Invoice>();
                List<MySqlParameter> ObjListParameters = new List<MySqlParameter>();

                // The dates are formatted as yyyy-MM-dd so the strings can be placed straight into
                // the BETWEEN clauses below, which MySQL reads as date literals.
                string FromDate;
                FromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");

                string ToDate;
                ToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // The query has three levels. The innermost select joins invoice data and applies
                // the filters. The middle level, aliased A, attaches the commission-generation
                // link. The outer level joins the settlement sums and applies the settled or
                // unsettled condition.
                string sqlq = " select * from ";
                // M.* and tb.* bring in the invoice columns and the quantity totals. The
                // account_master table is joined five times under different aliases, so each role
                // (customer party, customer, supplier party, supplier, agent, second customer)
                // gets its own name column.
                sqlq += "(select * from(select M.*, tb.*, A.Am_AccName PartyNameCustomer, B.Am_AccName CustomerName ,C.Am_AccName PartyNameSupplier ,D.Am_AccName SupplierName, E.Am_AccName AgentName, AD.AD_City  City,AD1.AD_City  SuppCity ,F.AM_AccName Cust2Name ";
                sqlq += " from invoice_master M , account_master A, account_master B,  account_master C,account_master D,  account_detail AD,account_detail AD1 ,account_master E,account_master F,";
                // Groups invoice lines by invoice id. BalseNo wraps the comma-joined bale numbers
                // in extra commas: lines with bale values 12 and 15 give ",12,15,". Because tb is
                // an inner join, an invoice with no transaction lines is left out of the result.
                sqlq += " (select T.IT_Id ItemId,sum(T.IT_PCs) TotalQty,sum(T.IT_Desc1) Bales,concat(',',group_concat(T.IT_Desc4),',') BalseNo  from invoice_transaction T group by T.IT_Id) tb ";
                sqlq += " where  M.IM_Id=tb.ItemId and M.IM_CPartyId=A.AM_AccId and M.IM_CustId=B.AM_AccId "; //Links
                sqlq += " and M.IM_SPartyId=C.AM_AccId  and M.IM_SuppId=D.AM_AccId and M.IM_AgentId=E.AM_AccId "; //Links
                // These are inner joins, so an invoice whose account id has no matching
                // account_master row is dropped. Invoices with prefix AC are always excluded.
                sqlq += " and  M.IM_Cust2Id=F.AM_AccId and IM_Prefix != 'AC'";
                // Customer and supplier cities come from account_detail; an invoice whose customer
                // or supplier has no detail row does not appear.
                sqlq += "  and M.IM_CustId = AD.AD_AccId ";
                sqlq += "  and M.IM_SuppId = AD1.AD_AccId ";

                // Checks for null first, because the length test below would throw on a null
                // value.
                if (ObjInvoiceFilter.BaleNoTran != null)
                {
                    if (ObjInvoiceFilter.BaleNoTran.Length > 0)
                    {
                        // The pattern is built with commas on both sides, which matches whole bale
                        // numbers only. For example, with BalseNo ",12,15,", the value 12 matches
                        // ",12,", but 1 does not match, since ",1," is not in the string.
                        sqlq = sqlq + "  and BalseNo like  concat('%,', @BaleNoTran, ',%')";
                        ObjListParameters.Add(new MySqlParameter("@BaleNoTran", ObjInvoiceFilter.BaleNoTran));
                    }
                }

                // Only these three DateType values add a date range; any other value means no date
                // condition. A null DateType throws here and lands in the catch.
                if (DateType.ToString() == "InvoiceDate")
                {
                    // date() drops the time part of IM_Date, so a whole day is included at both
                    // ends. The entry and delivery date conditions below compare their columns as
                    // stored.
                    sqlq = sqlq + " and date(M.IM_Date) BETWEEN ('" + FromDate + "') and ('" + ToDate + "')";
                }

                if (DateType.ToString() == "EntryDate")
                {
                    sqlq = sqlq + " and M.IM_EntryDate BETWEEN ('" + FromDate + "') and ('" + ToDate + "')";
                }

                if (DateType.ToString() == "DeliverDate")
                {
                    sqlq = sqlq + " and M.IM_DeliverDate BETWEEN ('" + FromDate + "') and ('" + ToDate + "')";
                }


                // A zero id means no filter on that account role. Ids are appended as numbers, not
                // as parameters.
                if (ObjInvoiceFilter.PartyId != 0)
                {
                    sqlq = sqlq + " and M.IM_CPartyId=" + ObjInvoiceFilter.PartyId;
                }

                if (ObjInvoiceFilter.CustId != 0)
                {
                    sqlq = sqlq + " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                }

                if (ObjInvoiceFilter.Cust2Id != 0)
                {
                    sqlq = sqlq + " and M.IM_Cust2Id=" + ObjInvoiceFilter.Cust2Id;
                }

                if (ObjInvoiceFilter.SuppId != 0)
                {
                    sqlq = sqlq + " and M.IM_SuppId=" + ObjInvoiceFilter.SuppId;
                }

                if (ObjInvoiceFilter.SuppPartyId != 0)
                {
                    sqlq = sqlq + " and M.IM_SPartyId=" + ObjInvoiceFilter.SuppPartyId;
                }


                // The text --All-- disables the station filter; any other value must equal
                // IM_Remarks2 exactly.
                if (ObjInvoiceFilter.StationType.ToString() != "--All--")
                {
                    sqlq = sqlq + " and M.IM_Remarks2=@StationType";
                    ObjListParameters.Add(new MySqlParameter("@StationType", ObjInvoiceFilter.StationType.ToString()));
                }


                if (ObjInvoiceFilter.AgentId != 0)
                {
                    sqlq = sqlq + " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId;
                }

                if (ObjInvoiceFilter.InvoiceNo != null && ObjInvoiceFilter.InvoiceNo != "")
                {
                    sqlq = sqlq + " and M.IM_InvoiceNo=@InvoiceNo";
                    ObjListParameters.Add(new MySqlParameter("@InvoiceNo", ObjInvoiceFilter.InvoiceNo));
                }

                if (ObjInvoiceFilter.Suffix != null && ObjInvoiceFilter.Suffix.ToString() != "")
                {
                    // This condition excludes invoices with the given prefix rather than selecting
                    // them.
                    sqlq = sqlq + " and M.IM_Prefix !=@Suffix";
                    ObjListParameters.Add(new MySqlParameter("@Suffix", ObjInvoiceFilter.Suffix.ToString()));
                }

                // An empty LRNo adds nothing. The literal text "null" selects invoices whose LR
                // number is a single space. Any other value is a prefix match; for example, 45
                // matches 4501.
                if (ObjInvoiceFilter.LRNo != "")
                {
                    if (ObjInvoiceFilter.LRNo.ToString() == "null")
                    {
                        sqlq += " and M.IM_LRNo  = ' ' ";
                    }
                    else
                    {
                        sqlq = sqlq + " and M.IM_LRNo Like concat(@LRNo, '%')";
                        ObjListParameters.Add(new MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo));
                    }
                }

                // The same "null" convention as the LR number applies here: that text selects
                // customers whose city is a single space, and any other value must match exactly.
                if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City != "")
                {
                    if (ObjInvoiceFilter.City.ToString() == "null")
                    {
                        sqlq += " and AD.AD_City  = ' ' ";
                    }
                    else
                    {
                        sqlq = sqlq + " and AD.AD_City  = @City";
                        ObjListParameters.Add(new MySqlParameter("@City", ObjInvoiceFilter.City));
                    }
                }

                // This applies the same rules as the customer city, but to the supplier's
                // account_detail row (AD1).
                if (ObjInvoiceFilter.SuppCity != null && ObjInvoiceFilter.SuppCity != "")
                {
                    if (ObjInvoiceFilter.SuppCity.ToString() == "null")
                    {
                        sqlq += " and AD1.AD_City  = ' ' ";
                    }
                    else
                    {
                        sqlq = sqlq + " and AD1.AD_City  = @SuppCity";
                        ObjListParameters.Add(new MySqlParameter("@SuppCity", ObjInvoiceFilter.SuppCity));
                    }
                }

                if (ObjInvoiceFilter.CommFlag != null && ObjInvoiceFilter.CommFlag != "")
                {
                    sqlq = sqlq + " and M.IM_CommFlag  = @CommFlag";
                    ObjListParameters.Add(new MySqlParameter("@CommFlag", ObjInvoiceFilter.CommFlag));
                }

                // A value of -1 leaves that side of the amount range open; both bounds are
                // inclusive. For example, AmountFrom 500 with AmountTo -1 keeps bills of 500 or
                // more.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    sqlq = sqlq + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                }

                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    sqlq = sqlq + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                }

                if (ObjInvoiceFilter.CustRefNo != null && ObjInvoiceFilter.CustRefNo.ToString() != "")
                {
                    sqlq = sqlq + " and M.IM_CustRefNo=@CustRefNo";
                    ObjListParameters.Add(new MySqlParameter("@CustRefNo", ObjInvoiceFilter.CustRefNo.ToString()));
                }

                if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType != "")
                {
                    if (ObjInvoiceFilter.BillType == "Due Bills")
                    {
                        // The due date is the invoice date plus IM_PymtDays. For example, invoice
                        // 2020-01-01 with 30 days falls due 2020-01-31 and is kept when DueDate is
                        // that day or later. BillType values other than Due Bills add nothing.
                        sqlq = sqlq + " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "' ";
                    }
                }
                // Unlike the other id filters, this one needs a positive value; zero or a negative
                // value means all users.
                if (ObjInvoiceFilter.UserId > 0)
                {
                    sqlq = sqlq + " and M.IM_UserId=" + ObjInvoiceFilter.UserId;
                }

                // Closes the filtered select as IM. The left join finds invoice_transaction rows
                // of type AC that point back to the invoice; these later set GenerateComm.
                // Grouping by IT_RefId keeps this join from repeating an invoice.
                sqlq += ")IM left join (select IT_RefId from invoice_transaction where IT_RefType = 'AC' group by IT_RefId) IT on  IM.IM_Id = IT.IT_RefId ) A ";

                // Sums receipts per invoice, leaving out sales-return rows; rows with a null flag
                // are counted as receipts. The clear flag, date and number come from rows in the
                // group, not from a sum.
                sqlq += " left join (Select sum(R_Amt) RcvdAmount,R_Clear,R_Date  RcvdDate,R_REfId,R_No  from reference where  R_RefType = 'IS' and (R_Flag not in ('SR') or R_Flag is null) group by R_RefId) B On B.R_RefId = A.IM_Id ";
                // Sales-return amounts are summed separately, so both received and returned totals
                // are available for the settlement test below.
                sqlq += " left join (Select sum(R_Amt) SRAmt,R_Clear,R_Date,R_REfId,R_No SrNo from reference  where  R_RefType = 'IS'  and R_Flag = 'SR' group by R_RefId)  C on A.IM_Id = C.R_RefId ";
                // This joins on the reference row's own id, R_Id, not on R_RefId. A row of type
                // COMR whose id equals the invoice id supplies the RefId value.
                sqlq += " left join (select R_Id from reference where R_Type = 'COMR') D  on A.IM_Id = D.R_Id ";
                // Commission receipts of type RCPTC are summed per invoice into CommAmount.
                sqlq += " left join (select sum(R_Amt) CommAmount, R_RefId from reference where R_Type = 'RCPTC' group by R_RefId) E  on A.IM_Id = E.R_RefId ";
                // T keeps invoices where receipts plus sales returns equal the bill amount, with
                // missing sums counted as 0. F keeps the rest; any other Flag value applies no
                // settlement filter. For example, a bill of 1000 with 700 received and 300
                // returned passes T.
                if (ObjInvoiceFilter.Flag == "T")
                {
                    sqlq += "   where (A.IM_BillAmt) = (ifnull(B.RcvdAmount,0)+ifnull(C.SRAmt,0)) ";
                }
                else if (ObjInvoiceFilter.Flag == "F")
                {
                    sqlq += "   where (A.IM_BillAmt) != (ifnull(B.RcvdAmount,0)+ifnull(C.SRAmt,0)) ";
                }


                // Only the text filters were added as parameters. Dates, ids and amounts are
                // already part of the SQL text.
                MySqlCommand cmd = new MySqlCommand(sqlq, cn);
                cmd.Parameters.AddRange(ObjListParameters.ToArray());

                MySqlDataReader dt = cmd.ExecuteReader();

                // Each pass builds a new Invoice, so the charge sums that Get_Amount adds start
                // from that object's initial values.
                while (dt.Read())
                {
                    Invoice ObjInvoice = new Invoice();

                    //Inilialising properties to list
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(dt["IM_Id"].ToString());
                    // Numeric columns are converted through their string form; a NULL in any of
                    // them gives an empty string, and the conversion throws, which ends the whole
                    // read.
                    ObjInvoice.MacId__IM_MacId = Convert.ToInt32(dt["IM_MacId"].ToString());
                    ObjInvoice.RecordId__IM_RecId = Convert.ToInt32(dt["IM_RecId"].ToString());
                    ObjInvoice.UserId__IM_UserId = Convert.ToInt32(dt["IM_UserId"].ToString());
                    ObjInvoice.Type__IM_Type = dt["IM_Type"].ToString();
                    ObjInvoice.Prefix__IM_Prefix = dt["IM_Prefix"].ToString();
                    ObjInvoice.Suffix__IM_Suffix = dt["IM_Suffix"].ToString();
                    ObjInvoice.InvNo__IM_InvNo = Convert.ToInt32(dt["IM_InvNo"].ToString());
                    ObjInvoice.Year__IM_Year = dt["IM_Year"].ToString();

                    // The null check never catches a NULL column, because the reader returns
                    // DBNull for it. The empty-string test does the work, since DBNull turns into
                    // "". A missing date leaves the property at its default.
                    if (dt["IM_Date"] != null && dt["IM_Date"].ToString() != "")
                    {
                        ObjInvoice.Date__IM_Date = Convert.ToDateTime(dt["IM_Date"].ToString());
                    }

                    ObjInvoice.InvoiceNumber__IM_InvoiceNo = dt["IM_InvoiceNo"].ToString();

                    if (dt["IM_EntryDate"] != null && dt["IM_EntryDate"].ToString() != "")
                    {
                        ObjInvoice.EntryDate__IM_EntryDate = Convert.ToDateTime(dt["IM_EntryDate"].ToString());
                    }

                    ObjInvoice.OrderNo__IM_OrderNo = dt["IM_OrderNo"].ToString();
                    ObjInvoice.ChallanNo__IM_ChallanNo = dt["IM_ChallanNo"].ToString();

                    if (dt["IM_ChallanDate"] != null && dt["IM_ChallanDate"].ToString() != "")
                    {
                        ObjInvoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dt["IM_ChallanDate"].ToString());
                    }

                    ObjInvoice.LRNo__IM_LRNo = dt["IM_LRNo"].ToString();

                    if (dt["IM_LRDate"] != null && dt["IM_LRDate"].ToString() != "")
                    {
                        ObjInvoice.LRDate__IM_LRDate = Convert.ToDateTime(dt["IM_LRDate"].ToString());
                    }

                    ObjInvoice.CustRefNo__IM_CustRefNo = dt["IM_CustRefNo"].ToString();
                    ObjInvoice.OtherRef__IM_OtherRef = dt["IM_OtherRef"].ToString();
                    ObjInvoice.BaleNo__IM_BaleNo = dt["IM_BaleNo"].ToString();
                    // This value is replaced further down by the Bales total from the transaction
                    // lines.
                    ObjInvoice.NoOFBale__IM_NoOfBale = int.Parse(dt["IM_NoOfBale"].ToString());
                    ObjInvoice.CashCredit__IM_CashCredit = dt["IM_CashCredit"].ToString();
                    ObjInvoice.PartyId__IM_CPartyId = Convert.ToInt32(dt["IM_CPartyId"].ToString());
                    ObjInvoice.CustomerId__IM_CustId = int.Parse(dt["IM_CustId"].ToString());
                    ObjInvoice.Customer2Id__IM_Cust2Id = int.Parse(dt["IM_Cust2Id"].ToString());
                    ObjInvoice.CustomerAdd__IM_CustAdd = dt["IM_CustAdd"].ToString();

                    if (dt["IM_DeliverDate"] != null && dt["IM_DeliverDate"].ToString() != "")
                    {
                        ObjInvoice.DeliverDate__IM_DeliverDate = Convert.ToDateTime(dt["IM_DeliverDate"].ToString());
                    }

                    ObjInvoice.SuppPartyId__IM_SPartyId = Convert.ToInt32(dt["IM_SPartyId"].ToString());
                    ObjInvoice.SuppId__IM_SuppId = Convert.ToInt32(dt["IM_SuppId"].ToString());
                    ObjInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(dt["IM_SalesAccId"].ToString());
                    ObjInvoice.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dt["IM_SalesDrAccId"].ToString());

                    ObjInvoice.AgentId__IM_AgentId = Convert.ToInt32(dt["IM_AgentId"].ToString());

                    ObjInvoice.PartyNameCustomer = dt["PartyNameCustomer"].ToString();
                    ObjInvoice.CustName = dt["CustomerName"].ToString();
                    ObjInvoice.PartyNameSupplier = dt["PartyNameSupplier"].ToString();
                    ObjInvoice.SuppName = dt["SupplierName"].ToString();
                    ObjInvoice.AgentName = dt["AgentName"].ToString();
                    ObjInvoice.Customer2Name = dt["Cust2Name"].ToString();
                    ObjInvoice.City = dt["City"].ToString();
                    ObjInvoice.SuppCity = dt["SuppCity"].ToString();

                    ObjInvoice.SubAgentId__IM_SubAgentId = Convert.ToInt32(dt["IM_SubAgentId"].ToString());
                    ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(dt["IM_HasteId"].ToString());

                    ObjInvoice.TransportName__IM_Transport = dt["IM_Transport"].ToString();
                    ObjInvoice.From__IM_From = dt["IM_From"].ToString();
                    ObjInvoice.To__IM_To = dt["IM_To"].ToString();
                    ObjInvoice.DeliveryAt__IM_DeliveryAt = dt["IM_DeliveryAt"].ToString();
                    ObjInvoice.Freight__IM_Freight = dt["IM_Freight"].ToString();
                    ObjInvoice.Weight__IM_Weight = dt["IM_Weight"].ToString();
                    ObjInvoice.Courier__IM_Courier = dt["IM_Courier"].ToString();
                    ObjInvoice.Insurance__IM_Insurance = dt["IM_Insurance"].ToString();
                    ObjInvoice.Rno__IM_RNo = dt["IM_Rno"].ToString();

                    ObjInvoice.Remarks1__IM_Remarks1 = dt["IM_Remarks1"].ToString();
                    ObjInvoice.Remarks2__IM_Remarks2 = dt["IM_Remarks2"].ToString();
                    ObjInvoice.Remarks3__IM_Remarks3 = dt["IM_Remarks3"].ToString();

                    ObjInvoice.Note1__IM_Note1 = dt["IM_Note1"].ToString();
                    ObjInvoice.Note2__IM_Note2 = dt["IM_Note2"].ToString();
                    ObjInvoice.Note3__IM_Note3 = dt["IM_Note3"].ToString();

                    // TotalQty comes from the tb aggregate, the sum of IT_PCs across the invoice's
                    // lines.
                    ObjInvoice.TotalQuntityBill = Convert.ToDouble(dt["TotalQty"].ToString());
                    ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dt["IM_BillAmt"].ToString());

                    // An invoice with no receipt rows gets 0 here, because the left join leaves
                    // RcvdAmount NULL.
                    if (dt["RcvdAmount"] != null && dt["RcvdAmount"].ToString() != "")
                    {
                        ObjInvoice.ReceivedAmount = Convert.ToDouble(dt["RcvdAmount"].ToString());
                    }
                    else
                    {
                        ObjInvoice.ReceivedAmount = 0;
                    }

                    if (dt["RcvdDate"] != null && dt["RcvdDate"].ToString() != "")
                    {
                        ObjInvoice.RcvdDate__IM_RcvdDate = Convert.ToDateTime(dt["RcvdDate"].ToString());
                    }

                    if (dt["R_Clear"] != null && dt["R_Clear"].ToString() != "")
                    {
                        ObjInvoice.ReceivedClear = dt["R_Clear"].ToString();
                    }

                    // Pending is set only when something was received. For example, bill 1000 with
                    // 400 received gives 600. Sales-return amounts are not taken off, and with
                    // nothing received PendingAmount keeps its default.
                    if (ObjInvoice.ReceivedAmount != 0)
                    {
                        ObjInvoice.PendingAmount = ObjInvoice.BillAmt__IM_BillAmt - ObjInvoice.ReceivedAmount;
                    }

                    if (dt["R_No"] != null && dt["R_No"].ToString() != "")
                    {
                        ObjInvoice.VoucherNo = dt["R_No"].ToString();
                    }
                    else
                    {
                        ObjInvoice.VoucherNo = "";
                    }

                    // When a sales-return sum exists, its voucher number replaces the receipt
                    // number set just above, or becomes empty if there is none. VoucherNo then
                    // shows the sales-return voucher.
                    if (dt["SRAmt"] != null && dt["SRAmt"].ToString() != "")
                    {
                        ObjInvoice.SRAmt = Convert.ToDouble(dt["SRAmt"].ToString());

                        if (dt["SRNo"] != null && dt["SRNo"].ToString() != "")
                        {
                            ObjInvoice.VoucherNo = dt["SRNo"].ToString();
                        }
                        else
                        {
                            ObjInvoice.VoucherNo = "";
                        }
                    }

                    // The breakdown of payment lines is loaded only for invoices with a positive
                    // received amount. ObjInvoice is passed by ref, so the charge sums land on
                    // this same object before it is added to the list.
                    if (ObjInvoice.ReceivedAmount > 0)
                    {
                        Get_Amount(ObjInvoice.Id__IM_Id, ref ObjInvoice);
                    }

                    ObjInvoice.AddInStock__IM_AddInStock = dt["IM_AddInStock"].ToString();
                    ObjInvoice.VoucherId__IM_VoucherId = Convert.ToInt64(dt["IM_VoucherId"].ToString());
                    ObjInvoice.PymtDays__IM_PymtDays = Convert.ToInt32(dt["IM_PymtDays"].ToString());
                    ObjInvoice.PaymentRemarks__IM_PaymentRemarks = dt["IM_PaymentRemarks"].ToString();

                    if (dt["IM_ChallanIds"] != null && dt["IM_ChallanIds"].ToString() != "")
                    {
                        ObjInvoice.ChallanId__IM_ChallanIds = dt["IM_ChallanIds"].ToString();
                    }

                    ObjInvoice.Paid__IM_Paid = dt["IM_Paid"].ToString();
                    ObjInvoice.Cleared__IM_Cleared = dt["IM_Cleared"].ToString();
                    // This overwrites the IM_NoOfBale value set earlier with the sum of IT_Desc1
                    // over the invoice's lines, so the line total is what callers see.
                    ObjInvoice.NoOFBale__IM_NoOfBale = int.Parse(dt["Bales"].ToString());
                    ObjInvoice.CommPer__IM_CommPer = Convert.ToDouble(dt["IM_CommPer"].ToString());

                    if (dt["IM_CommFlag"] != null && dt["IM_CommFlag"].ToString() != "")
                    {
                        ObjInvoice.CommFlag__IM_CommFlag = Convert.ToChar(dt["IM_CommFlag"].ToString());
                    }

                    ObjInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(dt["IM_AgentCommPer"].ToString());

                    // R_Id comes from the COMR join and is present only when such a reference row
                    // exists for this invoice id.
                    if (dt["R_Id"] != null && dt["R_Id"].ToString() != "")
                    {
                        ObjInvoice.RefId__IM_RefId = Convert.ToInt64(dt["R_Id"].ToString());
                    }
                    if (dt["CommAmount"] != null && dt["CommAmount"].ToString() != "")
                    {
                        ObjInvoice.RcvdCommAmount = Convert.ToDouble(dt["CommAmount"].ToString());
                    }

                    // The AC join matched on IT_RefId = IM_Id, so any non-empty value marks that a
                    // commission-type transaction refers to this invoice.
                    if (dt["IT_RefId"] != null && dt["IT_RefId"].ToString() != "")
                    {
                        Int64 RefId = Convert.ToInt64(dt["IT_RefId"].ToString());

                        if (RefId == ObjInvoice.Id__IM_Id)
                        {
                            ObjInvoice.GenerateComm = "T";
                        }
                    }

                    ObjListInvoice.Add(ObjInvoice);
                }
                // The reader is closed once all rows are read, so the connection can run later
                // commands.
                dt.Close();

                return ObjListInvoice;
            }
            catch (Exception ex)
            {
                // The message holds the class name, the method name, the exception text and its
                // source. It is shown to the user and written to the exception log.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers must check for null; it stands for any failure, including a failure in
                // Get_Amount for a single invoice.
                return null;
            }
        }



        /// <summary>
        /// Adds the payment-type reference_transaction amounts for invoice RefId into ObjInvoice's
        /// charge amounts. Each account is matched against the configured accounts in oGlobal. The
        /// method only adds to existing values, so calling it twice on the same object counts the
        /// amounts twice.
        /// </summary>
        public void Get_Amount(Int64 RefId, ref Invoice ObjInvoice)
        {
            try
            {
                // This overwrites the shared cn field with connection index 1. After this call, cn
                // refers to this connection, while the caller's reader keeps using its own
                // command.
                cn = objCmp.ConnectForReader(1);

                // Sums PYMT lines per account for one invoice. The join to account_master drops
                // lines whose account is not found there, and their amounts are not counted.
                string sql = "  SELECT sum(RT.R_Amt) Amt,RT.R_AccId,Am_AccName,RT.R_Flag from reference_transaction RT,account_master AM ";
                sql += " WHERE RT.R_RefId =" + RefId + "  AND  RT.R_Type = 'PYMT' and RT.R_AccID = AM.AM_AccId ";
                sql += "  group by RT.R_RefId,RT.R_AccId; ";

                MySqlCommand cmd1 = new MySqlCommand(sql, cn);

                MySqlDataReader dr = cmd1.ExecuteReader();

                // There is one row per account. For example, rows of (GoodsReturnAcc, 50),
                // (RateDiffAcc, 20) and an unlisted account with 30 add 50 to Chrg2, 20 to Chrg3
                // and 30 to Chrg1.
                while (dr.Read())
                {
                    double Amount = 0;
                    Int64 AccId = 0;

                    Amount = Convert.ToDouble(dr["Amt"].ToString());
                    AccId = Convert.ToInt64(dr["R_AccId"].ToString());

                    // The first matching branch wins. If two configured accounts share an id, the
                    // amount goes to the earlier slot only.
                    if (AccId == oGlobal.GoodsReturnAcc)
                    {
                        ObjInvoice.Chrg2Amt__IM_Chrg2Amt = ObjInvoice.Chrg2Amt__IM_Chrg2Amt + Amount;
                    }
                    else if (AccId == oGlobal.RateDiffAcc)
                    {
                        ObjInvoice.Chrg3Amt__IM_Chrg3Amt = ObjInvoice.Chrg3Amt__IM_Chrg3Amt + Amount;
                    }
                    else if (AccId == oGlobal.chrg4)
                    {
                        ObjInvoice.Chrg4Amt__IM_Chrg4Amt = ObjInvoice.Chrg4Amt__IM_Chrg4Amt + Amount;
                    }
                    else if (AccId == oGlobal.chrg5)
                    {
                        ObjInvoice.Chrg5Amt__IM_Chrg5Amt = ObjInvoice.Chrg5Amt__IM_Chrg5Amt + Amount;
                    }
                    else if (AccId == oGlobal.chrg6)
                    {
                        ObjInvoice.Chrg6Amt__IM_Chrg6Amt = ObjInvoice.Chrg6Amt__IM_Chrg6Amt + Amount;
                    }
                    else if (AccId == oGlobal.chrg7)
                    {
                        ObjInvoice.Chrg7Amt__IM_Chrg7Amt = ObjInvoice.Chrg7Amt__IM_Chrg7Amt + Amount;
                    }
                    else if (AccId == oGlobal.cashAcc)
                    {
                        // The cash account's share goes to the Chrg8 slot, not to a slot named
                        // after cash.
                        ObjInvoice.Chrg8Amt__IM_Chrg8Amt = ObjInvoice.Chrg8Amt__IM_Chrg8Amt + Amount;
                    }
                    else if (AccId == oGlobal.chrg9)
                    {
                        ObjInvoice.Chrg9Amt__IM_Chrg9Amt = ObjInvoice.Chrg9Amt__IM_Chrg9Amt + Amount;
                    }
                    else if (AccId == oGlobal.chrg10)
                    {
                        ObjInvoice.Chrg10Amt__IM_Chrg10Amt = ObjInvoice.Chrg10Amt__IM_Chrg10Amt + Amount;
                    }
                    else
                    {
                        // Any account not matched above goes to Chrg1, so Chrg1 collects all
                        // payment lines that the configuration does not place elsewhere.
                        ObjInvoice.Chrg1Amt__IM_Chrg1Amt = ObjInvoice.Chrg1Amt__IM_Chrg1Amt + Amount;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors here are logged and no message is shown. The error is then passed on to
                // the caller, so the invoice is not used with partial sums.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                oGlobal.objLog.WriteExceptionLog(LogMessage);
                throw;
            }
        }
    }

}
