/*
 * Loads challan headers, and the challan lines that still have pieces left to invoice, from MySQL
 * for a comma-separated list of challan ids. Both public readers first pass the id list through
 * GetInClauseParams, which turns each id into its own named parameter and returns the placeholder
 * text spliced into an IN clause. The same placeholder text is used for every IN list in a query,
 * so one parameter set serves them all. Each reader opens its reader connection into the shared cn
 * field, maps every row into a definition object and returns the list. On any exception a reader
 * shows a message box, writes the exception log and returns null, so callers must treat null as
 * failure and an empty list as no matching rows.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Reference;
using ABM6_Account;
using ABM6_Item;
using System.Collections.Generic;
namespace ABM6_Challan.DataLayer
{
    public partial class ChallanDL
    {
        private static string GetInClauseParams(string Id, List<MySqlParameter> prms)
        {
            List<string> names = new List<string>();
            // A null Id is treated as empty text, which still splits into one empty entry, so the
            // query gets "IN (@id0)" bound to an empty string and does not fail on an empty IN
            // list. Blank entries, such as the middle of "1,,2", likewise become empty-string
            // parameters.
            string[] parts = (Id ?? "").Split(',');
            for (int i = 0; i < parts.Length; i++)
            {
                // The index suffix keeps the names unique within one call; repeated ids are not
                // merged and each gets its own parameter.
                string name = "@id" + i;
                names.Add(name);
                // Trim removes spaces around each id, so "1, 2" and "1,2" bind the same values.
                prms.Add(new MySqlParameter(name, parts[i].Trim()));
            }
            // The returned text holds only parameter names, never the ids themselves.
            return string.Join(",", names);
        }
        /// <summary>
        /// Returns one Challan for each master row whose IM_Id is in the comma-separated Id list.
        /// Each Challan carries the customer, agent and haste account names, the customer's city
        /// and an order id taken from the challan's lines. Returns null after reporting any error.
        /// </summary>
        public List<Defination.Challan> Read_ChallanForInvoiceForLornelio(string Id)
        {

            try
            {
                // The connection is stored in the class field cn rather than a local, so it is
                // shared with anything else in the class that uses cn.
                cn = objCmp.ConnectForReader(0);

                List<Defination.Challan> Lst = new List<Defination.Challan>();
                List<MySqlParameter> prms = new List<MySqlParameter>();
                // inIds appears in both IN lists below; they name the same parameters, so prms is
                // added to the command only once.
                string inIds = GetInClauseParams(Id, prms);
                string sqlDr = "";
                // The inner query joins account_master three times, as customer C, agent A and
                // haste H, and joins account_detail on the customer for the city.
                sqlDr = "SELECT * FROM (select  IM.*, C.AM_AccName CustName ,A.AM_AccName AgentName , H.AM_AccName HasteName , AD.AD_City City ";
                sqlDr += "  from challan_master IM, account_master C, account_master A, account_master H ,  account_detail AD";
                // These are inner joins, so a challan is left out when its customer, agent or
                // haste has no account_master row, or its customer has no account_detail row.
                sqlDr += " where  IM.IM_CustId = C.AM_AccId and  IM.IM_CustId = AD.AD_AccId and  IM.IM_AgentId = A.AM_AccId and";
                sqlDr += "  IM.IM_HasteId = H.AM_AccId and  IM.IM_Id in (" + inIds + "))A LEFT JOIN";
                // The left join adds ORDERId from challan_transaction, grouped to one row per
                // challan id. A challan without lines still comes back, with ORDERId as NULL.
                sqlDr += " (select IT_ORDERId ORDERId,IT_Id  from challan_transaction where it_Id in (" + inIds + ") GROUP BY IT_Id) B ON A.IM_Id = B.IT_Id ";
                MySqlCommand cmdDr = new MySqlCommand(sqlDr, cn);
                cmdDr.Parameters.AddRange(prms.ToArray());
                MySqlDataReader dtrDr = cmdDr.ExecuteReader();
                while (dtrDr.Read())
                {
                    Defination.Challan objChln = new Defination.Challan();
                    objChln.Id__IM_Id = Convert.ToInt64(dtrDr["IM_Id"].ToString());
                    objChln.MacId__IM_MacId = Convert.ToInt32(dtrDr["IM_MacId"].ToString());
                    objChln.RecordId__IM_RecId = Convert.ToInt32(dtrDr["IM_RecId"].ToString());
                    objChln.UserId__IM_UserId = Convert.ToInt32(dtrDr["IM_UserId"].ToString());
                    objChln.Type__IM_Type = dtrDr["IM_Type"].ToString();
                    // The null comparison does not match a database NULL, which arrives as DBNull;
                    // the empty-string test is what skips NULL columns. A skipped property keeps
                    // the value the new Challan starts with.
                    if (!(dtrDr["IM_TaxTypeId"] == null || dtrDr["IM_TaxTypeId"].ToString() == ""))
                    {
                        objChln.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dtrDr["IM_TaxTypeId"].ToString());
                    }
                    if (!(dtrDr["IM_InvoiceTypeId"] == null || dtrDr["IM_InvoiceTypeId"].ToString() == ""))
                    {
                        objChln.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(dtrDr["IM_InvoiceTypeId"].ToString());
                    }
                    objChln.Prefix__IM_Prefix = dtrDr["IM_Prefix"].ToString();
                    objChln.Suffix__IM_Suffix = dtrDr["IM_Suffix"].ToString();
                    // IM_InvNo is parsed as an int, while IM_InvoiceNo below is kept as text.
                    objChln.InvNo__IM_InvNo = Convert.ToInt32(dtrDr["IM_InvNo"].ToString());
                    // Dates go through ToString and then Convert.ToDateTime, so the text is parsed
                    // under the current culture; only empty values are skipped.
                    if (!(dtrDr["IM_Date"] == null || dtrDr["IM_Date"].ToString() == ""))
                    {
                        objChln.Date__IM_Date = Convert.ToDateTime(dtrDr["IM_Date"].ToString());
                    }
                    objChln.InvoiceNumber__IM_InvoiceNo = dtrDr["IM_InvoiceNo"].ToString();
                    if (!(dtrDr["IM_EntryDate"] == null || dtrDr["IM_EntryDate"].ToString() == ""))
                    {
                        objChln.EntryDate__IM_EntryDate = Convert.ToDateTime(dtrDr["IM_EntryDate"].ToString());
                    }
                    objChln.OrderNo__IM_OrderNo = dtrDr["IM_OrderNo"].ToString();
                    if (!(dtrDr["IM_OrderDate"] == null || dtrDr["IM_OrderDate"].ToString() == ""))
                    {
                        objChln.OrderDate__IM_OrderDate = Convert.ToDateTime(dtrDr["IM_OrderDate"].ToString());
                    }
                    objChln.ChallanNo__IM_ChallanNo = dtrDr["IM_ChallanNo"].ToString();
                    if (!(dtrDr["IM_ChallanDate"] == null || dtrDr["IM_ChallanDate"].ToString() == ""))
                    {
                        objChln.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dtrDr["IM_ChallanDate"].ToString());
                    }
                    objChln.LRNo__IM_LRNo = dtrDr["IM_LRNo"].ToString();
                    if (!(dtrDr["IM_LRDate"] == null || dtrDr["IM_LRDate"].ToString() == ""))
                    {
                        objChln.LRDate__IM_LRDate = Convert.ToDateTime(dtrDr["IM_LRDate"].ToString());
                    }
                    objChln.CustRefNo__IM_CustRefNo = dtrDr["IM_CustRefNo"].ToString();
                    objChln.OtherRef__IM_OtherRef = dtrDr["IM_OtherRef"].ToString();
                    objChln.BaleNo__IM_BaleNo = dtrDr["IM_BaleNo"].ToString();
                    objChln.NoOFBale__IM_NoOfBale = Convert.ToInt32(dtrDr["IM_NoOfBale"].ToString());
                    objChln.CashCredit__IM_CashCredit = dtrDr["IM_CashCredit"].ToString();
                    objChln.PartyId__IM_CPartyId = Convert.ToInt32(dtrDr["IM_CPartyId"].ToString());
                    objChln.CustomerId__IM_CustId = Convert.ToInt32(dtrDr["IM_CustId"].ToString());
                    // CustName comes from the customer account joined as C in the query.
                    objChln.CustName = dtrDr["CustName"].ToString();
                    // The party name is not part of the query. It comes from a separate
                    // GetAgentName lookup on the IM_CPartyId just read, so PartyId must be
                    // assigned before this line.
                    objChln.PartyNameCustomer = GetAgentName(objChln.PartyId__IM_CPartyId);
                    // City comes from the customer's account_detail row joined above.
                    objChln.City = dtrDr["City"].ToString();
                    objChln.CustomerAdd__IM_CustAdd = dtrDr["IM_CustAdd"].ToString();
                    objChln.SalesAccId__IM_SalesAccId = Convert.ToInt32(dtrDr["IM_SalesAccId"].ToString());
                    if (!(dtrDr["IM_Tax1AccId"] == null || dtrDr["IM_Tax1AccId"].ToString() == ""))
                    {
                        objChln.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(dtrDr["IM_Tax1AccId"].ToString());
                    }
                    if (!(dtrDr["IM_Tax2AccId"] == null || dtrDr["IM_Tax2AccId"].ToString() == ""))
                    {
                        objChln.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(dtrDr["IM_Tax2AccId"].ToString());
                    }
                    objChln.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dtrDr["IM_SalesDrAccId"].ToString());
                    objChln.TransportName__IM_Transport = dtrDr["IM_Transport"].ToString();
                    objChln.From__IM_From = dtrDr["IM_From"].ToString();
                    objChln.To__IM_To = dtrDr["IM_To"].ToString();
                    objChln.DeliveryAt__IM_DeliveryAt = dtrDr["IM_DeliveryAt"].ToString();
                    objChln.Freight__IM_Freight = dtrDr["IM_Freight"].ToString();
                    objChln.Weight__IM_Weight = dtrDr["IM_Weight"].ToString();
                    objChln.Courier__IM_Courier = dtrDr["IM_Courier"].ToString();
                    objChln.Insurance__IM_Insurance = dtrDr["IM_Insurance"].ToString();
                    objChln.Rno__IM_RNo = dtrDr["IM_Rno"].ToString();
                    objChln.Remarks1__IM_Remarks1 = dtrDr["IM_Remarks1"].ToString();
                    objChln.Remarks2__IM_Remarks2 = dtrDr["IM_Remarks2"].ToString();
                    objChln.Remarks3__IM_Remarks3 = dtrDr["IM_Remarks3"].ToString();
                    objChln.Note1__IM_Note1 = dtrDr["IM_Note1"].ToString();
                    objChln.Note2__IM_Note2 = dtrDr["IM_Note2"].ToString();
                    objChln.Note3__IM_Note3 = dtrDr["IM_Note3"].ToString();
                    // Totals 01 to 06 are read between the charge and tax groups exactly as
                    // stored, and none is recomputed here. Percent fields stay as text while
                    // amounts are parsed as doubles.
                    objChln.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dtrDr["IM_TotalAmt01"].ToString());
                    objChln.Charges01Desc__IM_Charges01Desc = dtrDr["IM_Charges01Desc"].ToString();
                    objChln.Charges01Perc__IM_Charges01Perc = dtrDr["IM_Charges01Perc"].ToString();
                    objChln.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dtrDr["IM_Charges01Amt"].ToString());
                    objChln.Charges02Desc__IM_Charges02Desc = dtrDr["IM_Charges02Desc"].ToString();
                    objChln.Charges02Perc__IM_Charges02Perc = dtrDr["IM_Charges02Perc"].ToString();
                    objChln.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dtrDr["IM_Charges02Amt"].ToString());
                    objChln.Charges03Desc__IM_Charges03Desc = dtrDr["IM_Charges03Desc"].ToString();
                    objChln.Charges03Perc__IM_Charges03Perc = dtrDr["IM_Charges03Perc"].ToString();
                    objChln.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dtrDr["IM_Charges03Amt"].ToString());
                    objChln.Charges04Desc__IM_Charges04Desc = dtrDr["IM_Charges04Desc"].ToString();
                    objChln.Charges04Perc__IM_Charges04Perc = dtrDr["IM_Charges04Perc"].ToString();
                    objChln.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dtrDr["IM_Charges04Amt"].ToString());
                    objChln.Charges05Desc__IM_Charges05Desc = dtrDr["IM_Charges05Desc"].ToString();
                    objChln.Charges05Perc__IM_Charges05Perc = dtrDr["IM_Charges05Perc"].ToString();
                    objChln.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dtrDr["IM_Charges05Amt"].ToString());
                    objChln.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dtrDr["IM_TotalAmt02"].ToString());
                    objChln.Tax01Desc__IM_Tax01Desc = dtrDr["IM_Tax01Desc"].ToString();
                    objChln.Tax01Perc__IM_Tax01Perc = dtrDr["IM_Tax01Perc"].ToString();
                    objChln.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dtrDr["IM_Tax01Amt"].ToString());
                    objChln.Tax02Desc__IM_Tax02Desc = dtrDr["IM_Tax02Desc"].ToString();
                    objChln.Tax02Perc__IM_Tax02Perc = dtrDr["IM_Tax02Perc"].ToString();
                    objChln.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dtrDr["IM_Tax02Amt"].ToString());
                    objChln.Tax03Des__IM_Tax03Desc = dtrDr["IM_Tax03Desc"].ToString();
                    objChln.Tax03Perc__IM_Tax03Perc = dtrDr["IM_Tax03Perc"].ToString();
                    objChln.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dtrDr["IM_Tax03Amt"].ToString());
                    objChln.Tax04Desc__IM_Tax04Desc = dtrDr["IM_Tax04Desc"].ToString();
                    objChln.Tax04Perc__IM_Tax04Perc = dtrDr["IM_Tax04Perc"].ToString();
                    objChln.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dtrDr["IM_Tax04Amt"].ToString());
                    objChln.Tax05Desc__IM_Tax05Desc = dtrDr["IM_Tax05Desc"].ToString();
                    objChln.Tax05Perc__IM_Tax05Perc = dtrDr["IM_Tax05Perc"].ToString();
                    objChln.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dtrDr["IM_Tax05Amt"].ToString());
                    objChln.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dtrDr["IM_TotalAmt03"].ToString());
                    objChln.Charges06Desc__IM_Charges06Desc = dtrDr["IM_Charges06Desc"].ToString();
                    objChln.Charges06Perc__IM_Charges06Perc = dtrDr["IM_Charges06Perc"].ToString();
                    objChln.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dtrDr["IM_Charges06Amt"].ToString());
                    objChln.Charges07Desc__IM_Charges07Desc = dtrDr["IM_Charges07Desc"].ToString();
                    objChln.Charges07Perc__IM_Charges07Perc = dtrDr["IM_Charges07Perc"].ToString();
                    objChln.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dtrDr["IM_Charges07Amt"].ToString());
                    objChln.Charges08Desc__IM_Charges08Desc = dtrDr["IM_Charges08Desc"].ToString();
                    objChln.Charges08Perc__IM_Charges08Perc = dtrDr["IM_Charges08Perc"].ToString();
                    objChln.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dtrDr["IM_Charges08Amt"].ToString());
                    objChln.Charges09Desc__IM_Charges09Desc = dtrDr["IM_Charges09Desc"].ToString();
                    objChln.Charges09Perc__IM_Charges09Perc = dtrDr["IM_Charges09Perc"].ToString();
                    objChln.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dtrDr["IM_Charges09Amt"].ToString());
                    objChln.Charges10Desc__IM_Charges10Desc = dtrDr["IM_Charges10Desc"].ToString();
                    objChln.Charges10Perc__IM_Charges10Perc = dtrDr["IM_Charges10Perc"].ToString();
                    objChln.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dtrDr["IM_Charges10Amt"].ToString());
                    objChln.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dtrDr["IM_TotalAmt04"].ToString());
                    objChln.tax06Desc__IM_Tax06Desc = dtrDr["IM_Tax06Desc"].ToString();
                    objChln.Tax06Perc__IM_Tax06Perc = dtrDr["IM_Tax06Perc"].ToString();
                    objChln.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dtrDr["IM_Tax06Amt"].ToString());
                    objChln.tax07Desc__IM_Tax07Desc = dtrDr["IM_Tax07Desc"].ToString();
                    objChln.Tax07Perc__IM_Tax07Perc = dtrDr["IM_Tax07Perc"].ToString();
                    objChln.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dtrDr["IM_Tax07Amt"].ToString());
                    objChln.tax08Desc__IM_Tax08Desc = dtrDr["IM_Tax08Desc"].ToString();
                    objChln.Tax08Perc__IM_Tax08Perc = dtrDr["IM_Tax08Perc"].ToString();
                    objChln.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dtrDr["IM_Tax08Amt"].ToString());
                    objChln.tax09Desc__IM_Tax09Desc = dtrDr["IM_Tax09Desc"].ToString();
                    objChln.Tax09Perc__IM_Tax09Perc = dtrDr["IM_Tax09Perc"].ToString();
                    objChln.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dtrDr["IM_Tax09Amt"].ToString());
                    objChln.tax10Desc__IM_Tax10Desc = dtrDr["IM_Tax10Desc"].ToString();
                    objChln.Tax10Perc__IM_Tax10Perc = dtrDr["IM_Tax10Perc"].ToString();
                    objChln.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dtrDr["IM_Tax10Amt"].ToString());
                    objChln.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dtrDr["IM_TotalAmt05"].ToString());
                    objChln.Charges11Desc__IM_Charges11Desc = dtrDr["IM_Charges11Desc"].ToString();
                    objChln.Charges11Perc__IM_Charges11Perc = dtrDr["IM_Charges11Perc"].ToString();
                    objChln.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dtrDr["IM_Charges11Amt"].ToString());
                    objChln.Charges12Desc__IM_Charges12Desc = dtrDr["IM_Charges12Desc"].ToString();
                    objChln.Charges12Perc__IM_Charges12Perc = dtrDr["IM_Charges12Perc"].ToString();
                    objChln.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dtrDr["IM_Charges12Amt"].ToString());
                    objChln.Charges13Desc__IM_Charges13Desc = dtrDr["IM_Charges13Desc"].ToString();
                    objChln.Charges13Perc__IM_Charges13Perc = dtrDr["IM_Charges13Perc"].ToString();
                    objChln.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dtrDr["IM_Charges13Amt"].ToString());
                    objChln.Charges14Desc__IM_Charges14Desc = dtrDr["IM_Charges14Desc"].ToString();
                    objChln.Charges14Perc__IM_Charges14Perc = dtrDr["IM_Charges14Perc"].ToString();
                    objChln.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dtrDr["IM_Charges14Amt"].ToString());
                    objChln.Charges15Desc__IM_Charges15Desc = dtrDr["IM_Charges15Desc"].ToString();
                    objChln.Charges15Perc__IM_Charges15Perc = dtrDr["IM_Charges15Perc"].ToString();
                    objChln.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dtrDr["IM_Charges15Amt"].ToString());
                    objChln.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dtrDr["IM_TotalAmt06"].ToString());
                    objChln.RoundOff__IM_RndOff = Convert.ToDouble(dtrDr["IM_RndOff"].ToString());
                    objChln.BillAmt__IM_BillAmt = Convert.ToDouble(dtrDr["IM_BillAmt"].ToString());
                    // PendingAmount subtracts ReceivedAmount, which this method never assigns, so
                    // the result depends on the value the new Challan holds for it. For example,
                    // with ReceivedAmount 0, a BillAmt of 1000 gives 1000.
                    objChln.PendingAmount = objChln.BillAmt__IM_BillAmt - objChln.ReceivedAmount;
                    objChln.AddInStock__IM_AddInStock = dtrDr["IM_AddInStock"].ToString();
                    objChln.VoucherId__IM_VoucherId = Convert.ToInt64(dtrDr["IM_VoucherId"].ToString());
                    objChln.PymtDays__IM_PymtDays = Convert.ToInt32(dtrDr["IM_PymtDays"].ToString());
                    objChln.PaymentRemarks__IM_PaymentRemarks = dtrDr["IM_PaymentRemarks"].ToString();
                    if (!(dtrDr["IM_ChallanIds"] == null || dtrDr["IM_ChallanIds"].ToString() == ""))
                    {
                        objChln.ChallanId__IM_ChallanIds = dtrDr["IM_ChallanIds"].ToString();
                    }
                    // ORDERId comes from the left-joined line subquery. It is NULL when the
                    // challan has no lines, and OrderId then keeps its initial value.
                    if (!(dtrDr["ORDERId"] == null || dtrDr["ORDERId"].ToString() == ""))
                    {
                        objChln.OrderId__IM_OrderId = Convert.ToInt64(dtrDr["ORDERId"].ToString());
                    }
                    objChln.Paid__IM_Paid = dtrDr["IM_Paid"].ToString();
                    objChln.Cleared__IM_Cleared = dtrDr["IM_Cleared"].ToString();
                    // The two tests are in the opposite order from the other columns; again, the
                    // empty-string test is the one that catches NULL.
                    if (!(dtrDr["IM_DiscPer"].ToString() == "" || dtrDr["IM_DiscPer"] == null))
                    {
                        objChln.DiscPer__IM_DiscPer = Convert.ToDouble(dtrDr["IM_DiscPer"].ToString());
                    }
                    // Rows are added in the order the server returns them, because the query has
                    // no ORDER BY.
                    Lst.Add(objChln);
                }
                // MySQL Connector allows only one open reader per connection, so closing it here
                // frees cn for the next command.
                dtrDr.Close();
                return Lst;


            }
            catch (Exception Ex)
            {
                // The message holds the runtime class name, this method's name, the exception
                // message and its source. MessageBox.Show is modal, so the log write waits until
                // the user closes the box.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null signals failure here, as against an empty list when no challan matched.
                return null;
            }


        }
        /// <summary>
        /// Returns the lines of the listed challans that are not manually cleared and still have
        /// pieces left to invoice. Each line carries its item name, the ordered quantity from the
        /// linked order and the quantity already invoiced. Returns null after reporting any error.
        /// </summary>
        public List<ChallanTransaction> Read_Transaction_Data_ForDirectInvoiceForLornelio(string Id)
        {

            try
            {
                cn = objCmp.ConnectForReader(0);
                string Qry = "";
                // mrp holds the summed order quantity for the current line, not a price.
                double mrp = 0;
                List<ChallanTransaction> lstTrans = new List<ChallanTransaction>();
                List<MySqlParameter> prms = new List<MySqlParameter>();
                // inIds appears in both IN lists of the query, bound by the one set of parameters
                // in prms.
                string inIds = GetInClauseParams(Id, prms);

                Qry = "select * from (select  * from challan_transaction  where it_Id in ("+inIds+")  AND IT_MANUALCLEARED != 'T')CT LEFT JOIN (SELECT SUM(IT_PCS) OrderQty,IT_Id OTId  ,IT_SRNO,IT_ITEMID FROM order_transaction  GROUP BY IT_Id ,IT_SRNO,IT_ITEMID)OT  ON CT.IT_OrderId = OT.OTId   AND CT.IT_SRNO = OT.IT_SRNO AND CT.IT_ITEMID = OT.IT_ITEMID  AND CT.IT_FLAG = 0 left join (select IM_ITEMNAME ITNAME ,IM_ITEMId from items )I on CT.IT_ITEMId = I.IM_ITEMId  left join  (select sum(it_pcs) challanpcs ,it_challanId ,IT_SRNO ITSRNO from invoice_transaction where it_challanId   in ("+inIds+") AND IT_FLAG = 0 group by it_srno,it_itemId,it_challanId)IT on CT.IT_Id = IT.IT_ChallanId and CT.IT_SRNO = IT.ITSRNO  ";

                MySqlCommand cmdTr = new MySqlCommand(Qry, cn);
                cmdTr.Parameters.AddRange(prms.ToArray());
                MySqlDataReader drTr = cmdTr.ExecuteReader();

                while (drTr.Read())
                {
                    mrp = 0;
                    ChallanTransaction objItm = new ChallanTransaction();
                    // As in the header reader, any NULL in a column converted without a check
                    // throws and ends the call with null.
                    objItm.Id__IT_Id = Convert.ToInt64(drTr["IT_Id"].ToString());
                    objItm.SrNo__IT_SrNo = Convert.ToInt32(drTr["IT_SrNo"].ToString());
                    objItm.ItemId__IT_ItemId = Convert.ToInt32(drTr["IT_ItemId"].ToString());
                    // ITNAME comes from the items left join; when no item matches it is NULL, and
                    // ItemName becomes empty text.
                    objItm.ItemName = drTr["ITNAME"].ToString();
                    objItm.Rate__IT_Rate = Convert.ToDouble(drTr["IT_Rate"].ToString());
                    objItm.SubTotal__IT_SubTotal = Convert.ToDouble(drTr["IT_SubTotal"].ToString());
                    objItm.Desc2__IT_Desc2 = drTr["IT_Desc2"].ToString();
                    objItm.Desc3__IT_Desc3 = drTr["IT_Desc3"].ToString();
                    objItm.SrNo__IT_SrNo = int.Parse(drTr["IT_SRNO"].ToString());
                    objItm.Remark1__IT_Remark1 = drTr["IT_Remark1"].ToString();
                    objItm.Remark3__IT_Remark3 = drTr["IT_Remark3"].ToString();
                    // When the line has no matching order row, or its IT_FLAG is not 0, OrderQty
                    // is NULL and mrp falls to 0.
                    if ((!(drTr["OrderQty"] == null || drTr["OrderQty"].ToString() == "")))
                    {
                        mrp = Convert.ToDouble(drTr["OrderQty"].ToString());

                    }
                    else 
                    {
                        mrp = 0;
                    }
                    // Pcs is set to the summed order quantity only when that quantity is non-zero;
                    // otherwise Pcs keeps the new object's initial value. Pcs therefore holds the
                    // order's pieces, not the challan's.
                    if (mrp != 0)
                    {
                        objItm.Pcs__IT_Pcs = mrp ;
                    }
                    // The challan line's own pieces are stored in MRP.
                    if (!(drTr["IT_Pcs"] == null || drTr["IT_Pcs"].ToString() == ""))
                    {
                        objItm.MRP__IT_MRP = Convert.ToDouble(drTr["IT_Pcs"].ToString());
                    }
                    // challanpcs is the quantity already invoiced from this challan line. When
                    // nothing has been invoiced it is NULL, and InvQty keeps its initial value.
                    if (!(drTr["challanpcs"] == null || drTr["challanpcs"].ToString() == ""))
                    {
                        objItm.InvQty__IT_InvQty = Convert.ToDouble(drTr["challanpcs"].ToString());
                    }
                    // Extra2 carries the raw IT_Flag text of the challan line.
                    objItm.Extra2__IT_Extra2 = drTr["IT_Flag"].ToString();
                    // Only lines with pieces left are returned: a line of 10 pieces with 4
                    // invoiced is kept, while 10 with 10 invoiced is dropped. If IT_Pcs was empty,
                    // MRP keeps its initial value and the comparison uses that value.
                    if (objItm.MRP__IT_MRP > objItm.InvQty__IT_InvQty)
                    {
                        lstTrans.Add(objItm);
                    }

                }
                // Closing the reader frees cn for the next command on the same connection.
                drTr.Close();
                return lstTrans;
            }
            catch (Exception Ex)
            {
                // The message is built, shown and logged the same way as in the header reader.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null means failure. An empty list means every matching line was manually cleared
                // or fully invoiced, or that none matched the ids.
                return null;
            }


        }
    }
}
