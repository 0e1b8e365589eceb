/*
 * Lists invoices dated within a range, optionally narrowed by party, customer, supplier, agent,
 * station, invoice number, LR number, transport, amount bounds and customer reference, and pairs
 * each with the summed piece count of its transaction rows. Each result row is mapped column by
 * column onto an Invoice, and the party, customer, supplier and agent names are filled in through
 * GetAgentName. A second method totals the reference amounts recorded against one invoice id and
 * reference type. Both methods work through the shared fields objCmp, oGlobal and LogMessage of
 * this partial class. On any exception, each shows a message box, writes an exception log entry
 * and returns null.
 */
using Weldano;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using ABM6_Invoice.Defination;
using LorraTor;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        #region Item TQ Mangement

        /// <summary>
        /// Returns the matching invoices in ascending IM_Id order. A query with no matching rows
        /// returns an empty list, while any failure, including a column value that cannot be
        /// converted, returns null. Callers therefore have to tell "nothing found" apart from
        /// "error" by checking for null.
        /// </summary>
        public List<Invoice> ReadAllInvoice_AgencyList(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<Invoice> InvoiceList = new List<Invoice>();
                List<MySqlParameter> sqlParams = new List<MySqlParameter>();
                string fDay = ObjInvoiceFilter.FromDate.Day.ToString();
                string fMonth = ObjInvoiceFilter.FromDate.Month.ToString();
                string fYear = ObjInvoiceFilter.FromDate.Year.ToString();

                string tDay = ObjInvoiceFilter.ToDate.Day.ToString();
                string tMonth = ObjInvoiceFilter.ToDate.Month.ToString();
                string tYear = ObjInvoiceFilter.ToDate.Year.ToString();

                // Both bounds are formatted as yyyy-MM-dd, so only the calendar day of FromDate
                // and ToDate reaches the query and any time part of the filter values is dropped.
                string fDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string tDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");


                // M.* and TB.* are both selected, so each row exposes every invoice_master column
                // plus ItemId and TotalQty from the derived table.
                string sqlComm = " select M.*, TB.* from invoice_master M , ";
                // The derived table sums IT_PCs per IT_Id and is joined on IM_Id = ItemId through
                // the WHERE clause. This makes it an inner join, so an invoice with no
                // invoice_transaction rows drops out of the list entirely. For example,
                // transaction rows for IT_Id 7 holding 10, 5 and 3 pieces give TotalQty 18 for
                // invoice 7.
                sqlComm += " (select T.IT_Id ItemId,sum(T.IT_PCs) TotalQty from invoice_transaction T group by T.IT_Id) TB where M.IM_Id=TB.ItemId ";
                // BETWEEN is inclusive at both ends, and date() strips the time from IM_Date. An
                // invoice stamped late on the ToDate day therefore still matches, and FromDate
                // equal to ToDate selects exactly that one day.
                sqlComm += " and date(M.IM_Date) BETWEEN ('" + fDate + "') and ('" + tDate + "')";
                // Each id filter uses 0 to mean "no filter", so a real id of 0 cannot be searched
                // for through these four id filters or the agent filter below.
                if (ObjInvoiceFilter.PartyId != 0)
                {
                    sqlComm += " and M.IM_CPartyId=" + ObjInvoiceFilter.PartyId;
                }
                if (ObjInvoiceFilter.CustId != 0)
                {
                    sqlComm += " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                }

                if (ObjInvoiceFilter.SuppId != 0)
                {
                    sqlComm += " and M.IM_SuppId=" + ObjInvoiceFilter.SuppId;
                }

                if (ObjInvoiceFilter.SuppPartyId != 0)
                {
                    sqlComm += " and M.IM_SPartyId=" + ObjInvoiceFilter.SuppPartyId;
                }

                // The literal "--All--" is the no-filter value for StationType, and any other
                // value is matched exactly against IM_Remarks2.
                if (ObjInvoiceFilter.StationType.ToString() != "--All--")
                {
                    sqlComm = sqlComm + " and M.IM_Remarks2=@StationType";
                    sqlParams.Add(new MySqlParameter("@StationType", ObjInvoiceFilter.StationType.ToString()));
                }
                if (ObjInvoiceFilter.AgentId != 0)
                {
                    sqlComm += " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId;
                }
                // Only an empty string skips this filter. A null InvoiceNo passes the check and is
                // bound as an empty string, which then restricts the result to rows whose
                // IM_InvoiceNo is empty.
                if (ObjInvoiceFilter.InvoiceNo != "")
                {
                    sqlComm = sqlComm + " and M.IM_InvoiceNo=@InvoiceNo";
                    sqlParams.Add(new MySqlParameter("@InvoiceNo", ObjInvoiceFilter.InvoiceNo ?? ""));
                }
                // The LR number is a prefix match, not an exact one. For example, LRNo "12" binds
                // "12%", which matches "12", "123" and "12A" but not "312".
                if (ObjInvoiceFilter.LRNo != "")
                {
                    sqlComm = sqlComm + " and M.IM_LRNo Like @LRNo";
                    sqlParams.Add(new MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo + "%"));
                }
                if (ObjInvoiceFilter.TransportName != "")
                {
                    sqlComm = sqlComm + " and M.IM_Transport = @TransportName";
                    sqlParams.Add(new MySqlParameter("@TransportName", ObjInvoiceFilter.TransportName ?? ""));
                }
                // Amount bounds use -1 as "no bound" and are inclusive. For example, AmountFrom
                // 1000 with AmountTo -1 keeps every invoice whose IM_BillAmt is at least 1000.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    sqlComm += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    sqlComm += " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                }
                // The customer reference is compared through its string form and bound as a
                // parameter, the same way as the invoice number and transport name.
                if (ObjInvoiceFilter.CustRefNo.ToString() != "")
                {
                    sqlComm = sqlComm + " and M.IM_CustRefNo=@CustRefNo";
                    sqlParams.Add(new MySqlParameter("@CustRefNo", ObjInvoiceFilter.CustRefNo.ToString()));
                }
                
                // The ORDER BY is appended after every optional condition, so new filters must be
                // added above this line to keep the SQL valid.
                sqlComm += " Order By M.IM_Id";

                MySqlCommand sqlCmd = new MySqlCommand(sqlComm, cn);
                sqlCmd.Parameters.AddRange(sqlParams.ToArray());
                // The reader is closed after the loop and disposed on the exception path too. The
                // connection comes from ConnectForReader(0); the received-amount method below uses
                // slot 1.
                using (MySqlDataReader objSQLReader = sqlCmd.ExecuteReader())
                {

                // Each row read produces one new Invoice, and rows are added in the order the
                // query returns them.
                while (objSQLReader.Read())
                {
                    Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();
                    
                    // Numeric columns are converted from their string form. A NULL column reads as
                    // DBNull, whose string is empty, so the conversion throws a FormatException.
                    // That exception lands in the catch block and makes the whole call return
                    // null.
                    objInvoice.Id__IM_Id = System.Convert.ToInt64(objSQLReader["IM_Id"].ToString());
                    objInvoice.MacId__IM_MacId = System.Convert.ToInt32(objSQLReader["IM_MacId"].ToString());
                    objInvoice.RecordId__IM_RecId = System.Convert.ToInt32(objSQLReader["IM_RecId"].ToString());
                    objInvoice.UserId__IM_UserId = System.Convert.ToInt32(objSQLReader["IM_UserId"].ToString());
                    objInvoice.Type__IM_Type = objSQLReader["IM_Type"].ToString();
                    objInvoice.Prefix__IM_Prefix = objSQLReader["IM_Prefix"].ToString();
                    objInvoice.Suffix__IM_Suffix = objSQLReader["IM_Suffix"].ToString();
                    objInvoice.InvNo__IM_InvNo = Convert.ToInt32(objSQLReader["IM_InvNo"].ToString());
                    string d1=objSQLReader["IM_Date"].ToString();
                    // The reader returns DBNull rather than null for a NULL column, so it is the
                    // empty-string test that actually skips NULL dates. A skipped date property is
                    // left unassigned instead of causing a failed conversion.
                    if (objSQLReader["IM_Date"] != null && objSQLReader["IM_Date"].ToString() != "")
                    {
                        objInvoice.Date__IM_Date = System.Convert.ToDateTime(objSQLReader["IM_Date"].ToString());
                    }
                    objInvoice.InvoiceNumber__IM_InvoiceNo = objSQLReader["IM_InvoiceNo"].ToString();
                   
                    if (objSQLReader["IM_EntryDate"] != null && objSQLReader["IM_EntryDate"].ToString() != "")
                    {
                        objInvoice.EntryDate__IM_EntryDate = System.Convert.ToDateTime(objSQLReader["IM_EntryDate"].ToString());
                    }

                    objInvoice.OrderNo__IM_OrderNo = objSQLReader["IM_OrderNo"].ToString();
                    
                    objInvoice.ChallanNo__IM_ChallanNo = objSQLReader["IM_ChallanNo"].ToString();
                   
                    if (objSQLReader["IM_ChallanDate"] != null && objSQLReader["IM_ChallanDate"].ToString() != "")
                    {
                        objInvoice.ChallanDate__IM_ChallanDate=System.Convert.ToDateTime(objSQLReader["IM_ChallanDate"].ToString());
                    }
                    
                    objInvoice.LRNo__IM_LRNo = objSQLReader["IM_LRNo"].ToString();
                    if (objSQLReader["IM_LRDate"] != null && objSQLReader["IM_LRDate"].ToString() != "")
                    {
                        objInvoice.LRDate__IM_LRDate = System.Convert.ToDateTime(objSQLReader["IM_LRDate"].ToString());
                    }
                    objInvoice.CustRefNo__IM_CustRefNo = objSQLReader["IM_CustRefNo"].ToString();
                    objInvoice.OtherRef__IM_OtherRef = objSQLReader["IM_OtherRef"].ToString();
                    objInvoice.BaleNo__IM_BaleNo = objSQLReader["IM_BaleNo"].ToString();
                    // IM_NoOfBale goes through Int32.Parse, which also throws on an empty string,
                    // so a NULL bale count fails the whole read just like the Convert calls.
                    objInvoice.NoOFBale__IM_NoOfBale= Int32.Parse(objSQLReader["IM_NoOfBale"].ToString());

                  
                    objInvoice.CashCredit__IM_CashCredit = objSQLReader["IM_CashCredit"].ToString();

                    // Five ids per row are resolved to names through GetAgentName: counter party,
                    // customer, supplier party, supplier and agent. That means one name lookup
                    // each per invoice returned.
                    objInvoice.PartyId__IM_CPartyId = System.Convert.ToInt32(objSQLReader["IM_CPartyId"].ToString());
                    int iCPartyId = objInvoice.PartyId__IM_CPartyId;
                    string CPartyName = GetAgentName(iCPartyId);
                    objInvoice.PartyNameCustomer = CPartyName.ToString();
                    objInvoice.CustomerId__IM_CustId =Int32.Parse(objSQLReader["IM_CustId"].ToString());
                    objInvoice.CustName = GetAgentName(objInvoice.CustomerId__IM_CustId);
                    objInvoice.CustomerAdd__IM_CustAdd = objSQLReader["IM_CustAdd"].ToString();

                    objInvoice.SuppPartyId__IM_SPartyId = System.Convert.ToInt32(objSQLReader["IM_SPartyId"].ToString());
                    int iSPartyId = objInvoice.SuppPartyId__IM_SPartyId;
                    string SPartyName = GetAgentName(iSPartyId);
                    objInvoice.PartyNameSupplier = SPartyName.ToString();
                    objInvoice.SuppId__IM_SuppId = System.Convert.ToInt32(objSQLReader["IM_SuppId"].ToString());
                    objInvoice.SuppName = GetAgentName(objInvoice.SuppId__IM_SuppId);
                    objInvoice.SalesAccId__IM_SalesAccId = System.Convert.ToInt32(objSQLReader["IM_SalesAccId"].ToString());
                    objInvoice.SalesDrAccId__IM_SalesDrAccId = System.Convert.ToInt32(objSQLReader["IM_SalesDrAccId"].ToString());

                    objInvoice.AgentId__IM_AgentId = System.Convert.ToInt32(objSQLReader["IM_AgentId"].ToString());
                    objInvoice.AgentName = GetAgentName(objInvoice.AgentId__IM_AgentId);
                    objInvoice.SubAgentId__IM_SubAgentId = System.Convert.ToInt32(objSQLReader["IM_SubAgentId"].ToString());

                    
                   objInvoice.HasteId__IM_HasteId = System.Convert.ToInt32(objSQLReader["IM_HasteId"].ToString());

                   
                    objInvoice.TransportName__IM_Transport = objSQLReader["IM_Transport"].ToString();

                   

                    objInvoice.From__IM_From = objSQLReader["IM_From"].ToString();

                 

                    objInvoice.To__IM_To = objSQLReader["IM_To"].ToString();

                    

                    objInvoice.DeliveryAt__IM_DeliveryAt = objSQLReader["IM_DeliveryAt"].ToString();

                                            
                    
                    objInvoice.Freight__IM_Freight = objSQLReader["IM_Freight"].ToString();

                    
                    objInvoice.Weight__IM_Weight = objSQLReader["IM_Weight"].ToString();

                   

                    objInvoice.Courier__IM_Courier = objSQLReader["IM_Courier"].ToString();

                  

                    objInvoice.Insurance__IM_Insurance = objSQLReader["IM_Insurance"].ToString();

                    

                    objInvoice.Rno__IM_RNo = objSQLReader["IM_Rno"].ToString();

                  

                    objInvoice.Remarks1__IM_Remarks1 = objSQLReader["IM_Remarks1"].ToString();

                   

                    objInvoice.Remarks2__IM_Remarks2 = objSQLReader["IM_Remarks2"].ToString();

                  

                    objInvoice.Remarks3__IM_Remarks3 = objSQLReader["IM_Remarks3"].ToString();

                   

                    objInvoice.Note1__IM_Note1 = objSQLReader["IM_Note1"].ToString();

                    

                    objInvoice.Note2__IM_Note2 = objSQLReader["IM_Note2"].ToString();

                    

                    objInvoice.Note3__IM_Note3 = objSQLReader["IM_Note3"].ToString();

                    

                    // The amount block is read in a fixed sequence. TotalAmt01 comes first, then
                    // charges 01 to 05, then TotalAmt02, then taxes 01 to 05, then TotalAmt03, and
                    // so on through TotalAmt06. Every Desc and Perc value is kept as a string and
                    // every Amt value is converted to double, with values taken as stored and
                    // nothing recomputed here.
                    objInvoice.TotalAmt01__IM_TotalAmt01 = System.Convert.ToDouble(objSQLReader["IM_TotalAmt01"].ToString());

                    

                    objInvoice.Charges01Desc__IM_Charges01Desc = objSQLReader["IM_Charges01Desc"].ToString();
                    objInvoice.Charges01Perc__IM_Charges01Perc = objSQLReader["IM_Charges01Perc"].ToString();
                    objInvoice.Charges01Amt__IM_Charges01Amt = System.Convert.ToDouble(objSQLReader["IM_Charges01Amt"].ToString());
                    objInvoice.Charges02Desc__IM_Charges02Desc = objSQLReader["IM_Charges02Desc"].ToString();
                    objInvoice.Charges02Perc__IM_Charges02Perc = objSQLReader["IM_Charges02Perc"].ToString();
                    objInvoice.Charges02Amt__IM_Charges02Amt = System.Convert.ToDouble(objSQLReader["IM_Charges02Amt"].ToString());
                    objInvoice.Charges03Desc__IM_Charges03Desc = objSQLReader["IM_Charges03Desc"].ToString();
                    objInvoice.Charges03Perc__IM_Charges03Perc = objSQLReader["IM_Charges03Perc"].ToString();
                    objInvoice.Charges03Amt__IM_Charges03Amt = System.Convert.ToDouble(objSQLReader["IM_Charges03Amt"].ToString());
                    objInvoice.Charges04Desc__IM_Charges04Desc = objSQLReader["IM_Charges04Desc"].ToString();
                    objInvoice.Charges04Perc__IM_Charges04Perc = objSQLReader["IM_Charges04Perc"].ToString();
                    objInvoice.Charges04Amt__IM_Charges04Amt = System.Convert.ToDouble(objSQLReader["IM_Charges04Amt"].ToString());
                    objInvoice.Charges05Desc__IM_Charges05Desc = objSQLReader["IM_Charges05Desc"].ToString();
                    objInvoice.Charges05Perc__IM_Charges05Perc = objSQLReader["IM_Charges05Perc"].ToString();
                    objInvoice.Charges05Amt__IM_Charges05Amt = System.Convert.ToDouble(objSQLReader["IM_Charges05Amt"].ToString());

                    // TotalAmt02 through TotalAmt06 follow their charge or tax groups and are
                    // copied exactly as they appear in invoice_master.
                    objInvoice.TotalAmt02__IM_TotalAmt02 = System.Convert.ToDouble(objSQLReader["IM_TotalAmt02"].ToString());

                   
                    objInvoice.Tax01Desc__IM_Tax01Desc = objSQLReader["IM_Tax01Desc"].ToString();
                    objInvoice.Tax01Perc__IM_Tax01Perc = objSQLReader["IM_Tax01Perc"].ToString();
                    objInvoice.Tax01Amt__IM_Tax01Amt = System.Convert.ToDouble(objSQLReader["IM_Tax01Amt"].ToString());
                    objInvoice.Tax02Desc__IM_Tax02Desc = objSQLReader["IM_Tax02Desc"].ToString();
                    objInvoice.Tax02Perc__IM_Tax02Perc = objSQLReader["IM_Tax02Perc"].ToString();
                    objInvoice.Tax02Amt__IM_Tax02Amt = System.Convert.ToDouble(objSQLReader["IM_Tax02Amt"].ToString());
                    objInvoice.Tax03Des__IM_Tax03Desc = objSQLReader["IM_Tax03Desc"].ToString();
                    objInvoice.Tax03Perc__IM_Tax03Perc = objSQLReader["IM_Tax03Perc"].ToString();
                    objInvoice.Tax03Amt__IM_Tax03Amt = System.Convert.ToDouble(objSQLReader["IM_Tax03Amt"].ToString());
                    objInvoice.Tax04Desc__IM_Tax04Desc = objSQLReader["IM_Tax04Desc"].ToString();
                    objInvoice.Tax04Perc__IM_Tax04Perc = objSQLReader["IM_Tax04Perc"].ToString();
                    objInvoice.Tax04Amt__IM_Tax04Amt = System.Convert.ToDouble(objSQLReader["IM_Tax04Amt"].ToString());
                    objInvoice.Tax05Desc__IM_Tax05Desc = objSQLReader["IM_Tax05Desc"].ToString();
                    objInvoice.Tax05Perc__IM_Tax05Perc = objSQLReader["IM_Tax05Perc"].ToString();
                    objInvoice.Tax05Amt__IM_Tax05Amt = System.Convert.ToDouble(objSQLReader["IM_Tax05Amt"].ToString());
                    objInvoice.TotalAmt03__IM_TotalAmt03 = System.Convert.ToDouble(objSQLReader["IM_TotalAmt03"].ToString());
                    objInvoice.Charges06Desc__IM_Charges06Desc = objSQLReader["IM_Charges06Desc"].ToString();
                    objInvoice.Charges06Perc__IM_Charges06Perc = objSQLReader["IM_Charges06Perc"].ToString();
                    objInvoice.Charges06Amt__IM_Charges06Amt = System.Convert.ToDouble(objSQLReader["IM_Charges06Amt"].ToString());
                    objInvoice.Charges07Desc__IM_Charges07Desc = objSQLReader["IM_Charges07Desc"].ToString();
                    objInvoice.Charges07Perc__IM_Charges07Perc = objSQLReader["IM_Charges07Perc"].ToString();
                    objInvoice.Charges07Amt__IM_Charges07Amt = System.Convert.ToDouble(objSQLReader["IM_Charges07Amt"].ToString());
                    objInvoice.Charges08Desc__IM_Charges08Desc = objSQLReader["IM_Charges08Desc"].ToString();
                    objInvoice.Charges08Perc__IM_Charges08Perc = objSQLReader["IM_Charges08Perc"].ToString();
                    objInvoice.Charges08Amt__IM_Charges08Amt = System.Convert.ToDouble(objSQLReader["IM_Charges08Amt"].ToString());
                    objInvoice.Charges09Desc__IM_Charges09Desc = objSQLReader["IM_Charges09Desc"].ToString();
                    objInvoice.Charges09Perc__IM_Charges09Perc = objSQLReader["IM_Charges09Perc"].ToString();
                    objInvoice.Charges09Amt__IM_Charges09Amt = System.Convert.ToDouble(objSQLReader["IM_Charges09Amt"].ToString());
                    objInvoice.Charges10Desc__IM_Charges10Desc = objSQLReader["IM_Charges10Desc"].ToString();
                    objInvoice.Charges10Perc__IM_Charges10Perc = objSQLReader["IM_Charges10Perc"].ToString();
                    objInvoice.Charges10Amt__IM_Charges10Amt = System.Convert.ToDouble(objSQLReader["IM_Charges10Amt"].ToString());
                    objInvoice.TotalAmt04__IM_TotalAmt04 = System.Convert.ToDouble(objSQLReader["IM_TotalAmt04"].ToString());

                   
                    objInvoice.tax06Desc__IM_Tax06Desc = objSQLReader["IM_Tax06Desc"].ToString();
                    objInvoice.Tax06Perc__IM_Tax06Perc = objSQLReader["IM_Tax06Perc"].ToString();
                    objInvoice.Tax06Amt__IM_Tax06Amt = System.Convert.ToDouble(objSQLReader["IM_Tax06Amt"].ToString());

                    
                    objInvoice.tax07Desc__IM_Tax07Desc = objSQLReader["IM_Tax07Desc"].ToString();
                    objInvoice.Tax07Perc__IM_Tax07Perc = objSQLReader["IM_Tax07Perc"].ToString();
                    objInvoice.Tax07Amt__IM_Tax07Amt = System.Convert.ToDouble(objSQLReader["IM_Tax07Amt"].ToString());

                    objInvoice.tax08Desc__IM_Tax08Desc = objSQLReader["IM_Tax08Desc"].ToString();
                    objInvoice.Tax08Perc__IM_Tax08Perc = objSQLReader["IM_Tax08Perc"].ToString();
                    objInvoice.Tax08Amt__IM_Tax08Amt = System.Convert.ToDouble(objSQLReader["IM_Tax08Amt"].ToString());

                    objInvoice.tax09Desc__IM_Tax09Desc = objSQLReader["IM_Tax09Desc"].ToString();
                    objInvoice.Tax09Perc__IM_Tax09Perc = objSQLReader["IM_Tax09Perc"].ToString();
                    objInvoice.Tax09Amt__IM_Tax09Amt = System.Convert.ToDouble(objSQLReader["IM_Tax09Amt"].ToString());
                    objInvoice.tax10Desc__IM_Tax10Desc = objSQLReader["IM_Tax10Desc"].ToString();
                    objInvoice.Tax10Perc__IM_Tax10Perc = objSQLReader["IM_Tax10Perc"].ToString();
                    objInvoice.Tax10Amt__IM_Tax10Amt = System.Convert.ToDouble(objSQLReader["IM_Tax10Amt"].ToString());
                    
                    
                    objInvoice.TotalAmt05__IM_TotalAmt05 = System.Convert.ToDouble(objSQLReader["IM_TotalAmt05"].ToString());


                    objInvoice.Charges11Desc__IM_Charges11Desc = objSQLReader["IM_Charges11Desc"].ToString();
                    objInvoice.Charges11Perc__IM_Charges11Perc = objSQLReader["IM_Charges11Perc"].ToString();
                    objInvoice.Charges11Amt__IM_Charges11Amt = System.Convert.ToDouble(objSQLReader["IM_Charges11Amt"].ToString());
                    objInvoice.Charges12Desc__IM_Charges12Desc = objSQLReader["IM_Charges12Desc"].ToString();
                    objInvoice.Charges12Perc__IM_Charges12Perc = objSQLReader["IM_Charges12Perc"].ToString();
                    objInvoice.Charges12Amt__IM_Charges12Amt = System.Convert.ToDouble(objSQLReader["IM_Charges12Amt"].ToString());
                    objInvoice.Charges13Desc__IM_Charges13Desc = objSQLReader["IM_Charges13Desc"].ToString();
                    objInvoice.Charges13Perc__IM_Charges13Perc = objSQLReader["IM_Charges13Perc"].ToString();
                    objInvoice.Charges13Amt__IM_Charges13Amt = System.Convert.ToDouble(objSQLReader["IM_Charges13Amt"].ToString());
                    objInvoice.Charges14Desc__IM_Charges14Desc = objSQLReader["IM_Charges14Desc"].ToString();
                    objInvoice.Charges14Perc__IM_Charges14Perc = objSQLReader["IM_Charges14Perc"].ToString();
                    objInvoice.Charges14Amt__IM_Charges14Amt = System.Convert.ToDouble(objSQLReader["IM_Charges14Amt"].ToString());
                    objInvoice.Charges15Desc__IM_Charges15Desc = objSQLReader["IM_Charges15Desc"].ToString();
                    objInvoice.Charges15Perc__IM_Charges15Perc = objSQLReader["IM_Charges15Perc"].ToString();
                    objInvoice.Charges15Amt__IM_Charges15Amt = System.Convert.ToDouble(objSQLReader["IM_Charges15Amt"].ToString());
                    objInvoice.TotalAmt06__IM_TotalAmt06 = System.Convert.ToDouble(objSQLReader["IM_TotalAmt06"].ToString());                   
                                                            
                    
                    objInvoice.RoundOff__IM_RndOff = System.Convert.ToDouble(objSQLReader["IM_RndOff"].ToString());
                    // TotalQty does not come from invoice_master. It is the per-invoice sum of
                    // IT_PCs produced by the derived table in the query.
                    objInvoice.TotalQuntityBill = System.Convert.ToDouble(objSQLReader["TotalQty"].ToString());
                    objInvoice.BillAmt__IM_BillAmt =  System.Convert.ToDouble(objSQLReader["IM_BillAmt"].ToString());

                    
                    objInvoice.AddInStock__IM_AddInStock = objSQLReader["IM_AddInStock"].ToString();
                   
                    objInvoice.VoucherId__IM_VoucherId = System.Convert.ToInt64(objSQLReader["IM_VoucherId"].ToString());
                 

                    objInvoice.PymtDays__IM_PymtDays = System.Convert.ToInt32(objSQLReader["IM_PymtDays"].ToString());

                   

                    objInvoice.PaymentRemarks__IM_PaymentRemarks = objSQLReader["IM_PaymentRemarks"].ToString();

                   

                    // IM_ChallanIds uses the same empty-string guard as the dates, so a NULL or
                    // empty value leaves ChallanId__IM_ChallanIds unassigned rather than setting
                    // it to an empty string.
                    if (objSQLReader["IM_ChallanIds"] !=null && objSQLReader["IM_ChallanIds"].ToString() != "")
                    {
                      objInvoice.ChallanId__IM_ChallanIds = objSQLReader["IM_ChallanIds"].ToString();
                    }
                    
                    objInvoice.Paid__IM_Paid = objSQLReader["IM_Paid"].ToString();
                    
                    objInvoice.Cleared__IM_Cleared = objSQLReader["IM_Cleared"].ToString();

                    InvoiceList.Add(objInvoice);
                }
                objSQLReader.Close();
                }

                // This point is reached only when every row converted without error, so the list
                // is complete. It is empty, never null, when no invoice matched.
                return InvoiceList;
            }
            catch (Exception ex)
            {
                // The log text joins the runtime class name, this method's name, the exception
                // message and its source, with "~" and ":" as separators.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // A null return tells callers that the read failed after the message has already
                // been shown and logged. Any invoices built before the failing row are discarded.
                return null;
            }
        }

        #endregion

        #region Invoice Report Decleration

        /// <summary>
        /// Builds a referenceM for one invoice id and reference type. Its amount is the sum of
        /// R_Amt over every matching reference row, and its date and clear flag are taken from the
        /// last row the loop reads.
        /// </summary>
        public ABM6_reference.referenceM Read_TotalReceived_AmountBy_InvoiceId(long InvId,String Type)
        {
            try
            {
                cn = objCmp.ConnectForReader(1);
                // The scalar subquery repeats the same id and type conditions as the outer query,
                // so every row returned carries the identical total. For example, three rows with
                // R_Amt 100, 250 and 50 each come back with RcdAmt 350.
                string SqlComm = "select R_date,R_Clear,(Select sum(R_Amt) from reference where R_RefId ="+InvId+" and R_RefType = @Type) RcdAmt from reference where R_refId="+InvId+" and R_RefType= @Type";
                double RcdAmt = 0;
                // The object is built before the query runs, so when no reference rows match, the
                // loop never executes. The method then returns this object with none of its fields
                // set by this method.
                ABM6_reference.referenceM oreferenceM = new ABM6_reference.referenceM(objCmp, oGlobal);

                MySqlCommand sqlCmd = new MySqlCommand(SqlComm, cn);
                // @Type appears twice in the SQL, once in the subquery and once in the outer
                // filter, and this single parameter supplies both. A null Type is bound as an
                // empty string.
                sqlCmd.Parameters.AddWithValue("@Type", Type ?? "");
                using (MySqlDataReader objSQLReader = sqlCmd.ExecuteReader())
                {
                // Each pass overwrites the same object. With rows A, B and C, the date and clear
                // flag of C survive, and since the query has no ORDER BY, which row comes last is
                // not fixed by the SQL.
                while (objSQLReader.Read())
                {
                    // SUM yields NULL when every matching R_Amt is NULL. In that case this test
                    // fails and the else branch records 0 instead of attempting to convert an
                    // empty string.
                    if (objSQLReader["RcdAmt"] != null && objSQLReader["RcdAmt"].ToString() != "")
                    {
                        // A NULL R_date is skipped, so the previous row's date, or whatever the
                        // constructor set, stays in place.
                        if (objSQLReader["R_Date"] != null && objSQLReader["R_Date"].ToString() != "")
                        {
                            oreferenceM.Date__R_Date = Convert.ToDateTime(objSQLReader["R_date"]);
                        }
                        oreferenceM.Clear__R_Clear = objSQLReader["R_Clear"].ToString();
                        RcdAmt = Convert.ToDouble(objSQLReader["RcdAmt"].ToString());
                        oreferenceM.Amount__R_Amt = RcdAmt;
                    }
                    else
                    {
                        // Setting RcdAmt to 0 here keeps the amount at zero for this row rather
                        // than leaving a total from a previous iteration in place.
                        RcdAmt = 0;
                        oreferenceM.Amount__R_Amt = RcdAmt;
                    }
                }
                objSQLReader.Close();
                }

                // The returned object holds the total amount together with the date and clear flag
                // of the final row. On failure, null is returned instead.
                return oreferenceM;
            }
            catch (Exception ex)
            {
                // This uses the same log format and error path as the list method: the message is
                // shown first, then written to the exception log, and then null is returned.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        #endregion
    }
}
