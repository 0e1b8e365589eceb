/*
 * Builds two invoice reports by copying matching invoice_master rows, with their account names,
 * into rpt_invoice records that are saved one by one through ObjAmiDL.
 * InsertInTo_RptInvoice_RptSalesSummary filters by date type, account ids, agents, prefix, address
 * and bill type, and adds received and returned amounts from the reference table to work out each
 * invoice's open balance. InsertInto_RptInvoice_CustListSuppWise keeps one row per party and
 * customer pair in an invoice-date range, ordered by supplier. Both read through the shared cn
 * connection from objCmp.ConnectForReader(0) and return the number of rows saved. Any exception
 * shows a message box, is logged, and gives 0.
 */
#region Using Declaration

using ABM6_Challan.Defination;
using LorraTor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MySql.Data;
using MySql.Data.MySqlClient;
using System.Drawing;//for Printdocument
using System.Drawing.Printing;//for Printdocument
using System.IO; //for StringReader
using ABM6_Quote.Defination;

#endregion

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        #region ADDNEW FUNCTION

        /// <summary>
        /// Builds one SQL text from the filter, runs it on cn, and saves one rpt_invoice per kept
        /// row. A row is kept unless the BillType test after reading rejects it, so the return
        /// value counts saved rows, not rows read. The method does not undo rows it saved before an
        /// exception.
        /// </summary>
        public int InsertInTo_RptInvoice_RptSalesSummary(Weldano.InvoiceFilter ObjRPTInvFilter, string DateType, string RFlag)
        {
            // Declared outside the try so the catch block can still close the reader.
            MySqlDataReader dr = null;
            try
            {
                int result = 0;
                // cn is a shared field; the command built below runs on this connection.
                cn = objCmp.ConnectForReader(0);
                // Both dates are written as yyyy-MM-dd text because they go straight into the SQL
                // as literals compared with date().
                string fdate = ObjRPTInvFilter.FromDate.ToString("yyyy-MM-dd");
                string tdate = ObjRPTInvFilter.ToDate.ToString("yyyy-MM-dd");
                // Only agent ids, suffix, city, area and state are sent as bound parameters;
                // account ids, dates and the due date are written into the query text.
                List<MySqlParameter> parameters = new List<MySqlParameter>();

                string query = " select * from ";
                // The inner select is wrapped as derived table A so that the receipt and return
                // totals can be left joined to it by IM_Id.
                query += "(select M.*, A.Am_AccName PartyNameCustomer, B.Am_AccName CustomerName ,C.Am_AccName PartyNameSupplier ,D.Am_AccName SupplierName, E.Am_AccName AgentName, AD.AD_City  City ,F.AM_AccName Cust2Name ";
                query += " from invoice_master M , account_master A, account_master B,  account_master C,account_master D,  account_detail AD ,account_master E,account_master F";
                // These are inner joins, so an invoice appears only if each of its six account ids
                // matches an account_master row, and once for each account_detail row that matches
                // the join chosen below.
                query += " where   M.IM_CPartyId=A.AM_AccId and M.IM_CustId=B.AM_AccId  and M.IM_SPartyId=C.AM_AccId  and M.IM_SuppId=D.AM_AccId and M.IM_AgentId=E.AM_AccId  and  M.IM_Cust2Id=F.AM_AccId";

                // CityFlag decides whose address AD holds: "C" ties it to the customer, and any
                // other value or null ties it to the supplier. The City, Area and State filters
                // and the City column all follow this choice.
                if (ObjRPTInvFilter.CityFlag != null)
                {
                    if (ObjRPTInvFilter.CityFlag == "C")
                    {
                        query += "  and M.IM_CustId = AD.AD_AccId ";
                    }
                    else
                    {
                        query += "  and M.IM_SuppId = AD.AD_AccId ";
                    }
                }
                else
                {
                    query += "  and M.IM_SuppId = AD.AD_AccId ";
                }

                // Only the three named date types add a range. Any other value lists invoices of
                // all dates. All three drop the time part with date(), so entries later on the
                // last day are kept.
                if (DateType.ToString() == "InvoiceDate")
                {
                    query += " and date(M.IM_Date) BETWEEN ('" + fdate + "') and ('" + tdate + "')";
                }
                if (DateType.ToString() == "EntryDate")
                {
                    query += " and date(M.IM_EntryDate) BETWEEN ('" + fdate + "') and ('" + tdate + "')";
                }
                if (DateType.ToString() == "DeliverDate")
                {
                    query += " and date(M.IM_DeliverDate) BETWEEN ('" + fdate + "') and ('" + tdate + "')";
                }
                

                //For Party
                if (ObjRPTInvFilter.PartyId != 0)
                {
                    // A zero id means no filter. Each nonzero id adds one more equality test, and
                    // all tests are ANDed, so party, customer, second customer, supplier and
                    // supplier party narrow the list together.
                    query += " and M.IM_CPartyId=" + ObjRPTInvFilter.PartyId ;
                }

                //Fr Customer
                if (ObjRPTInvFilter.CustId != 0)
                {
                    query += " and M.IM_CustId=" + ObjRPTInvFilter.CustId ;
                }
                //Fr Second Customer
                if (ObjRPTInvFilter.Cust2Id != 0)
                {
                    query += " and M.IM_Cust2Id=" + ObjRPTInvFilter.Cust2Id;
                }


                //Fr Supplier
                if (ObjRPTInvFilter.SuppId != 0)
                {
                    query += " and M.IM_SuppId=" + ObjRPTInvFilter.SuppId;
                }
                //Fr Supplier Party
                if (ObjRPTInvFilter.SuppPartyId != 0)
                {
                    query += " and M.IM_SPartyId=" + ObjRPTInvFilter.SuppPartyId ;
                }
                //Fr Agent
                if (ObjRPTInvFilter.AgentIds.Length > 0 && ObjRPTInvFilter.AgentIds != "0")
                {
                    // Each comma-separated id gets its own parameter. For "5, 7" this gives in
                    // (@AgentId0,@AgentId1) with values "5" and "7" after Trim. Only the exact
                    // text "0" or an empty string skips the filter.
                    string[] agentIds = ObjRPTInvFilter.AgentIds.Split(',');
                    List<string> agentParams = new List<string>();
                    for (int n = 0; n < agentIds.Length; n++)
                    {
                        agentParams.Add("@AgentId" + n);
                        parameters.Add(new MySqlParameter("@AgentId" + n, agentIds[n].Trim()));
                    }
                    // Parameter names are numbered by position, so duplicate ids just add repeated
                    // values to the IN list.
                    query += " and M.IM_AgentId  in (" + string.Join(",", agentParams) + ")";
                }
                //Fr Prefix
                if (ObjRPTInvFilter.Suffix != null && ObjRPTInvFilter.Suffix.ToString() != "")
                {
                    // The filter excludes rather than selects: with Suffix "X", invoices whose
                    // IM_Prefix is "X" are left out and every other prefix stays.
                    query += " and M.IM_Prefix !=@Suffix";
                    parameters.Add(new MySqlParameter("@Suffix", ObjRPTInvFilter.Suffix.ToString()));
                }
                if (ObjRPTInvFilter.City != null && ObjRPTInvFilter.City != "")
                {
                    
                    // The literal text "null" asks for addresses whose city is stored as a single
                    // space; null or empty City adds no test.
                    if (ObjRPTInvFilter.City.ToString() == "null")
                    {
                        query += " and AD.AD_City  = ' ' ";
                    }
                    else
                    {
                        query += " and AD.AD_City  = @City";
                        parameters.Add(new MySqlParameter("@City", ObjRPTInvFilter.City));
                    }
                }
                if (ObjRPTInvFilter.Area != null && ObjRPTInvFilter.Area != "")
                {
                    // Same rule as City: "null" matches a stored single space, any other non-empty
                    // text is bound as @Area.
                    if (ObjRPTInvFilter.Area.ToString() == "null")
                    {
                        query += " and AD.AD_Area  = ' ' ";
                    }
                    else
                    {
                        query += " and AD.AD_Area  = @Area";
                        parameters.Add(new MySqlParameter("@Area", ObjRPTInvFilter.Area));
                    }
                }
                if (ObjRPTInvFilter.State != null && ObjRPTInvFilter.State != "")
                {
                    // Same rule again for State.
                    if (ObjRPTInvFilter.State.ToString() == "null")
                    {
                        query += " and AD.AD_State  = ' ' ";
                    }
                    else
                    {
                        query += " and AD.AD_State  = @State";
                        parameters.Add(new MySqlParameter("@State", ObjRPTInvFilter.State));
                    }
                }
                if (ObjRPTInvFilter.BillType != null && ObjRPTInvFilter.BillType != "")
                {
                    // Due Bills is the only bill type filtered in SQL. An invoice is due
                    // IM_PymtDays days after IM_Date and is kept when that due day is on or before
                    // the filter's DueDate; an invoice with 30 payment days passes once DueDate is
                    // at least 30 days after its invoice date.
                    if (ObjRPTInvFilter.BillType == "Due Bills")
                    {
                        query += " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjRPTInvFilter.DueDate.ToString("yyyy/MM/dd") + "' ";
                    }
                }

                // Left joins keep invoices that have no reference rows; their RcvdAmount and SRAmt
                // come back null and are handled in the loop.
                query += "  ) A left join";

                // B sums every reference amount booked against the invoice except those flagged
                // SR. Rows with a null R_Flag are counted too, since NOT IN alone would drop them.
                query += " (Select sum(R_Amt) RcvdAmount,R_Clear,R_Date,R_REfId,R_No  from reference where  R_RefType = 'IS' and (R_Flag not in ('SR') or R_Flag is null) group by R_RefId) B On B.R_RefId = A.IM_Id ";
                // C sums only the SR-flagged amounts, which the loop treats as the returned part
                // of the bill.
                query += " left join (Select sum(R_Amt) SRAmt,R_Clear,R_Date,R_REfId,R_No SrNo from reference  where  R_RefType = 'IS'  and R_Flag = 'SR' group by R_RefId)  C on A.IM_Id = C.R_RefId ";

                // Rows arrive in invoice date order and by invoice number within a date, and are
                // saved in that order.
                query += " Order By A.IM_Date, A.IM_InvNo ";

                MySqlCommand cmd = new MySqlCommand(query, cn);
                cmd.Parameters.AddRange(parameters.ToArray());
                // All bound parameters must already be in the list here, because the query text
                // names them.
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    rpt_invoice objRptInvoice = new rpt_invoice();
                    // Convert and int.Parse on ToString fail on null columns, so these numeric
                    // columns must hold values. One failure jumps to the catch and stops all
                    // remaining rows.
                    objRptInvoice.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    // MacId is taken from oGlobal, not from the invoice row.
                    objRptInvoice.MacId__IM_MacId = oGlobal.MacId;
                    objRptInvoice.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    objRptInvoice.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    objRptInvoice.Type__IM_Type = dr["IM_Type"].ToString();
                    objRptInvoice.Prefix = dr["IM_Prefix"].ToString();
                    objRptInvoice.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    // Date columns are only copied when non-empty, so a null date leaves the
                    // property as the new object set it.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        objRptInvoice.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    objRptInvoice.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {
                        objRptInvoice.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    objRptInvoice.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    objRptInvoice.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        objRptInvoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    objRptInvoice.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        objRptInvoice.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    objRptInvoice.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    objRptInvoice.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    objRptInvoice.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    objRptInvoice.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    objRptInvoice.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    objRptInvoice.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());
                    if (dr["IM_DeliverDate"] != null && dr["IM_DeliverDate"].ToString() != "")
                    {
                        objRptInvoice.DeliverDate__IM_DeliverDate = Convert.ToDateTime(dr["IM_DeliverDate"].ToString());
                    }
                    objRptInvoice.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    objRptInvoice.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    objRptInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    objRptInvoice.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    objRptInvoice.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    objRptInvoice.PartyName__IM_CPartyName = dr["PartyNameCustomer"].ToString();
                    objRptInvoice.CustomerName__IM_CustName = dr["CustomerName"].ToString();
                    objRptInvoice.SuppPartyName__IM_SPartyName = dr["PartyNameSupplier"].ToString();
                    objRptInvoice.SuppName__IM_SuppName = dr["SupplierName"].ToString();
                    objRptInvoice.AgentName__IM_AgentName = dr["AgentName"].ToString();

                    // City is the AD_City of whichever account the CityFlag join picked.
                    objRptInvoice.City__IM_City = dr["City"].ToString();
                    objRptInvoice.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    objRptInvoice.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    objRptInvoice.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    objRptInvoice.From__IM_From = dr["IM_From"].ToString();
                    objRptInvoice.To__IM_To = dr["IM_To"].ToString();
                    objRptInvoice.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    objRptInvoice.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    objRptInvoice.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    objRptInvoice.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    objRptInvoice.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    objRptInvoice.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    objRptInvoice.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    objRptInvoice.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    // Remarks3 and Note3 carry the filter's from and to dates as short date
                    // strings instead of the invoice's own columns, in the current culture's
                    // format.
                    objRptInvoice.Remarks3__IM_Remarks3 = ObjRPTInvFilter.FromDate.ToShortDateString();
                    objRptInvoice.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    objRptInvoice.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    objRptInvoice.Note3__IM_Note3 = ObjRPTInvFilter.ToDate.ToShortDateString();
                    objRptInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());

                    if (dr["R_Date"] != null && dr["R_Date"].ToString() != "")
                    {
                        // When a receipt exists, DeliverDate is replaced by the reference R_Date,
                        // overwriting the value copied from IM_DeliverDate above.
                        objRptInvoice.DeliverDate__IM_DeliverDate = Convert.ToDateTime(dr["R_Date"].ToString());
                    }
                    if (dr["SRAmt"] != null && dr["SRAmt"].ToString() != "")
                    {
                        // MRP holds the SR-flagged (returned) total, not a price.
                        objRptInvoice.MRP__IT_MRP = Convert.ToDouble(dr["SRAmt"].ToString());
                    }
                    if (dr["RcvdAmount"] != null && dr["RcvdAmount"].ToString() != "")
                    {
                        // ReceivedAmount becomes 0 when the invoice has no non-SR reference rows,
                        // so the sum below never reads a null.
                        objRptInvoice.ReceivedAmount = Convert.ToDouble(dr["RcvdAmount"].ToString());
                    }
                    else
                    {
                        objRptInvoice.ReceivedAmount = 0;
                    }
                    // Rate is everything settled against the bill: received 600 plus returned 200
                    // gives 800.
                    objRptInvoice.Rate__IT_Rate = objRptInvoice.ReceivedAmount + objRptInvoice.MRP__IT_MRP; 

                    if (objRptInvoice.Rate__IT_Rate != 0)
                    {
                        // SubTotal is the balance still open. Bill 1000 with Rate 800 leaves 200.
                        // When nothing was received or returned, SubTotal is the whole bill amount.
                        objRptInvoice.SubTotal__IT_SubTotal = objRptInvoice.BillAmt__IM_BillAmt - objRptInvoice.Rate__IT_Rate;
                    }
                    else
                    {
                        objRptInvoice.SubTotal__IT_SubTotal = objRptInvoice.BillAmt__IM_BillAmt;
                    }
                    // Get_Amount gets the invoice id and the record by ref, and runs only when
                    // something was received or returned, before the remaining columns are copied.
                    if (objRptInvoice.Rate__IT_Rate > 0)
                        Get_Amount(objRptInvoice.Id__IM_Id, ref objRptInvoice);

                    objRptInvoice.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    objRptInvoice.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    objRptInvoice.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    if (dr["IM_ChallanIds"] != null && dr["IM_ChallanIds"].ToString() != "")
                    {
                        objRptInvoice.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    }
                    objRptInvoice.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    objRptInvoice.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                    // Commission percentages must be numeric text, or the row fails as above.
                    objRptInvoice.CommPer__IM_CommPer = Convert.ToDouble(dr["IM_CommPer"].ToString());
                    objRptInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(dr["IM_AgentCommPer"].ToString());
                    // Visible is always 'Y' in this report.
                    objRptInvoice.Visible__IM_Visible = 'Y';
                    // Iflag is the keep flag for the bill-type test, "T" to save and "F" to drop.
                    string Iflag = "F";
                    if (ObjRPTInvFilter.BillType == "Paid Bills")
                    {
                        // Paid Bills keeps only an exact zero balance. Bill 1000 with Rate 1000 is
                        // kept, while an overpaid bill with a negative balance is neither paid
                        // here nor unpaid below.
                        if (objRptInvoice.SubTotal__IT_SubTotal == 0)
                            Iflag = "T";
                    }
                    else if (ObjRPTInvFilter.BillType == "G.R.Bills")
                    {
                        // G.R.Bills keeps invoices with any SR-flagged returned amount.
                        if (objRptInvoice.MRP__IT_MRP > 0)
                            Iflag = "T";
                    }
                    else if (ObjRPTInvFilter.BillType == "UnPaid Bills")
                    {
                        // UnPaid Bills keeps any positive balance, for example 200 left of 1000.
                        if (objRptInvoice.SubTotal__IT_SubTotal > 0)
                            Iflag = "T";
                    }
                    else
                    {
                        // Any other bill type, including Due Bills, null and empty, keeps every
                        // row the SQL returned.
                        Iflag = "T";
                    }


                    if (Iflag == "T")
                    {
                        long lngid = 0;
                        objRptInvoice.SaveFlag = "New";
                        AmiData ObjAmiData = new AmiData();
                        // The AmiData made on the line above is replaced at once, so Save receives
                        // the rpt_invoice itself.
                        ObjAmiData = objRptInvoice;
                        lngid = Convert.ToInt64(ObjAmiDL.Save(ObjAmiData));
                        // Counted only after Save returns, so the total matches rows handed to
                        // Save.
                        result++;
                    }
                }
                // The reader is closed on success before returning; the catch closes it on
                // failure.
                dr.Close();

                return result;
            }
            catch (Exception ex)
            {
                // IsClosed is checked so a reader already closed is not closed twice.
                if (dr != null && !dr.IsClosed)
                    dr.Close();
                // The message names the class and method, so one log format serves every method
                // that uses it.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning 0 after an error looks the same to the caller as a search with no
                // matches; the message box and log are the only sign of failure.
                return 0;
            }
        }

        /// <summary>
        /// Lists each party and customer pair that invoiced in the date range, ordered by supplier,
        /// and saves every row read with no bill-type test, no reference totals and no Get_Amount
        /// call.
        /// </summary>
        public int InsertInto_RptInvoice_CustListSuppWise(Weldano.InvoiceFilter ObjRPTInvFilter)
        {
            MySqlDataReader dr = null;
            try
            {
                int result = 0;
                // A fresh rpt_invoice is made for every row, so each save sends only the fields
                // set in that pass.
                ABM6_Quote.Defination.rpt_invoice objRptInvoice = new ABM6_Quote.Defination.rpt_invoice();
                // Uses the same shared cn connection as the summary method.
                cn = objCmp.ConnectForReader(0);
                string query = "";
                string fdate = ObjRPTInvFilter.FromDate.ToString("yyyy-MM-dd");
                string tdate = ObjRPTInvFilter.ToDate.ToString("yyyy-MM-dd");

                query += "   select M.*,  A.Am_AccName PartyNameCustomer, B.Am_AccName CustomerName , ";
                query += "  C.Am_AccName PartyNameSupplier ,D.Am_AccName SupplierName  ";
                // Inner joins again, so an invoice is listed only when its party, customer,
                // supplier party and supplier all match account_master rows.
                query += "  from invoice_master M , account_master A, account_master B,  account_master C,  ";
                query += "  account_master D  ";
                query += "  where  M.IM_CPartyId=A.AM_AccId   ";
                query += "  and M.IM_CustId=B.AM_AccId  and M.IM_SPartyId=C.AM_AccId  and M.IM_SuppId=D.AM_AccId   ";

                // Unlike the summary, the range is always on invoice date and is always applied.
                query += " and date(M.IM_Date) BETWEEN ('" + fdate + "') and ('" + tdate + "')";
                //Fr Supplier
                if (ObjRPTInvFilter.SuppId != 0)
                {
                    // A zero id means no filter; nonzero ids are ANDed into the query text.
                    query += " and M.IM_SuppId=" + ObjRPTInvFilter.SuppId ;
                }
                //Fr Supplier Party
                if (ObjRPTInvFilter.SuppPartyId != 0)
                {
                    query += " and M.IM_SPartyId=" + ObjRPTInvFilter.SuppPartyId ;
                }
                //For Party
                if (ObjRPTInvFilter.PartyId != 0)
                {
                    query += " and M.IM_CPartyId=" + ObjRPTInvFilter.PartyId;
                }
                //Fr Customer
                if (ObjRPTInvFilter.CustId != 0)
                {
                    query += " and M.IM_CustId=" + ObjRPTInvFilter.CustId;
                }

                // Grouping by party and customer gives one row per pair. The M.* columns are not
                // aggregated, so the invoice number and bill amount read below describe a single
                // invoice of the group, not a total.
                query += "  group by   M.IM_CPartyId , M.IM_CustId  Order By D.Am_AccName,A.Am_AccName,B.AM_AccName";

                MySqlCommand cmd = new MySqlCommand(query, cn);
                // No parameters are bound here, because every value is already in the query text.
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    objRptInvoice = new ABM6_Quote.Defination.rpt_invoice();
                    objRptInvoice.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    objRptInvoice.MacId__IM_MacId = oGlobal.MacId;
                    objRptInvoice.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    objRptInvoice.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    objRptInvoice.Type__IM_Type = dr["IM_Type"].ToString();
                    objRptInvoice.Prefix = dr["IM_Prefix"].ToString();
                    objRptInvoice.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        objRptInvoice.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    objRptInvoice.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {
                        objRptInvoice.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    objRptInvoice.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    objRptInvoice.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        objRptInvoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    objRptInvoice.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        objRptInvoice.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    objRptInvoice.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    objRptInvoice.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    objRptInvoice.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    // As above, numeric columns must hold convertible values or the whole run
                    // stops in the catch.
                    objRptInvoice.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    objRptInvoice.CustomerId__IM_CustId = Convert.ToInt32(dr["IM_CustId"].ToString());
                    objRptInvoice.CustomerName__IM_CustName = dr["CustomerName"].ToString();
                    objRptInvoice.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    objRptInvoice.PartyName__IM_CPartyName = dr["PartyNameCustomer"].ToString();
                    objRptInvoice.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    objRptInvoice.SuppName__IM_SuppName = dr["SupplierName"].ToString();
                    objRptInvoice.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    objRptInvoice.SuppPartyName__IM_SPartyName = dr["PartyNameSupplier"].ToString();
                    objRptInvoice.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    objRptInvoice.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    objRptInvoice.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    objRptInvoice.From__IM_From = dr["IM_From"].ToString();
                    objRptInvoice.To__IM_To = dr["IM_To"].ToString();
                    objRptInvoice.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    objRptInvoice.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    objRptInvoice.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    objRptInvoice.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    objRptInvoice.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    objRptInvoice.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    objRptInvoice.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    objRptInvoice.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    // Here Remarks3 and Note3 come from the invoice's own columns, not from the
                    // filter dates.
                    objRptInvoice.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    objRptInvoice.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    objRptInvoice.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    objRptInvoice.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    objRptInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());

                    // Visible comes from the filter's Cleared value instead of the fixed 'Y' used
                    // in the summary.
                    objRptInvoice.Visible__IM_Visible = ObjRPTInvFilter.Cleared;
                    long lngid = 0;
                    objRptInvoice.SaveFlag = "New";
                    AmiData ObjAmiData = new AmiData();
                    ObjAmiData = objRptInvoice;
                    lngid = Convert.ToInt64(ObjAmiDL.Save(ObjAmiData));
                    // Every row read is saved and counted.
                    result++;
                }
                dr.Close();

                return result;
            }
            catch (Exception ex)
            {
                // Same handling as the summary: close an open reader, show, log, and return 0.
                if (dr != null && !dr.IsClosed)
                    dr.Close();
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        #endregion

    }

}
