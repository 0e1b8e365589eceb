/*
 * Loads one purchase invoice by its id into a Defination.Purchase object. A single MySQL query
 * joins the purchase_master header to its customer, sales, agent and transport accounts and to the
 * customer's city, adds meter and piece totals from purchase_transaction, and left-joins the
 * summed payment references of type P or PO. Each result row is copied field by field into one
 * object, and the received status and extra charges are derived from the reference total.
 * Read_RcvdMTrs and Read_Transaction_Data_Purchase then add further data to the same object. Any
 * exception is shown in a message box, logged, and turned into a null return.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using MySql.Data.MySqlClient;
using LorraTor;
using System.Reflection;
using System.Data.OleDb;

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        #region Read

        /// <summary>
        /// Returns a populated Purchase for the given id, or a default-constructed Purchase when
        /// the query finds no row. It returns null only when an exception is caught, so callers
        /// must handle both an empty object and null.
        /// </summary>
        public Defination.Purchase Read_Purchase_ZENVATEC(long Id)
        {
            try
            {
                // The connection is kept in the class-level field cn, and the command below runs
                // on it.
                cn = objCmp.ConnectForReader(0);

                // The object is created before the query runs, so a missing invoice still yields a
                // non-null result whose fields keep their constructed defaults.
                Defination.Purchase read_info = new Defination.Purchase();
                string Lang_Sql = "";

                #region Sql Statement

                // In the outer query, alias A is the whole header derived table and alias B is the
                // reference aggregate. These are not the inner account_master aliases A and B,
                // which stand for the customer and the sales account.
                Lang_Sql = " select * from ( ";
                // CustName comes from the customer account (A), SalesAccName from the sales
                // account (B), AgentName from the agent (C), City from the customer's
                // account_detail row (D) and TransportName from the transport account (T).
                Lang_Sql += "  select M.*,Tb.*, A.Am_AccName CustName, B.Am_AccName SalesAccName ,  C.AM_AccName AgentName,D.AD_City City,  T.AM_AccName TransportName";
                // All of these are inner joins. If the customer, sales, agent or transport account
                // or the customer's detail row is absent, the header row drops out entirely and
                // the loop below never runs.
                Lang_Sql += "  from purchase_master M, account_master A , account_master B,account_master C,account_detail D, account_master T,";
                // An aggregate with no GROUP BY always yields exactly one row, so cross-joining Tb
                // adds the Mtrs and TotalPcs columns without adding or removing header rows.
                Lang_Sql += "  (select sum(IT_Mtrs) Mtrs,sum(IT_Pcs) TotalPcs from purchase_transaction where It_Id = " + Id + ") Tb  ";
                Lang_Sql += " where  M.IM_CustId=A.AM_AccId and M.IM_SalesAccId= B.AM_AccId  and M.IM_AgentId = C.AM_AccID  and A.Am_AccID = D.AD_AccId  and M.IM_TransportId = T.AM_AccID ";
                // The id is written into the SQL text in three places: here, in Tb and in the
                // reference subquery. All three must name the same invoice.
                Lang_Sql += " and M.IM_Id = " + Id + " ";
                // The left join keeps the header even with no payment references, in which case
                // RcvdAmt and R_date come back NULL. Matching on IM_Type = R_RefType, together
                // with grouping by R_RefId and R_RefType, picks at most one reference group per
                // header row. R_date is the latest reference date.
                Lang_Sql += " ) A left join (select sum(R_Amt) RcvdAmt,max(R_date) R_date,R_RefId,R_RefType from reference where     R_RefType in ('P','PO')  and R_RefId=" + Id + " group by R_RefId,R_RefType) B on B.R_RefId = A.IM_Id and A.IM_Type = B.R_RefType; ";

                MySqlCommand mySqlCommand = new MySqlCommand(Lang_Sql, cn);
                MySqlDataReader myReader;
                myReader = mySqlCommand.ExecuteReader();

                #endregion

                // Each row is written into the same object. If the joins ever produce several
                // rows, the last row's values are the ones returned.
                while (myReader.Read())
                {
                    // Values are read through their string form. A NULL column reads as DBNull,
                    // whose ToString is empty, so any unguarded numeric or date conversion needs a
                    // non-NULL value or it raises and sends control to the catch.
                    read_info.Id__IM_Id = Convert.ToInt64(myReader["IM_Id"].ToString());
                    read_info.MacId__IM_MacId = Convert.ToInt32(myReader["IM_MacId"].ToString());
                    read_info.RecordId__IM_RecId = Convert.ToInt32(myReader["IM_RecId"].ToString());
                    read_info.UserId__IM_UserId = Convert.ToInt32(myReader["IM_UserId"].ToString());
                    read_info.Type__IM_Type = myReader["IM_Type"].ToString();

                    // This guard pattern treats NULL (empty text) as "not set". The conversion is
                    // skipped and the property keeps its default instead of raising.
                    if (!(myReader["IM_TaxTypeId"] == null || myReader["IM_TaxTypeId"].ToString() == ""))
                    {
                        read_info.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(myReader["IM_TaxTypeId"].ToString());
                    }

                    if (!(myReader["IM_InvoiceTypeId"] == null || myReader["IM_InvoiceTypeId"].ToString() == ""))
                    {
                        read_info.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(myReader["IM_InvoiceTypeId"].ToString());
                    }

                    read_info.Prefix__IM_Prefix = myReader["IM_Prefix"].ToString();
                    read_info.Suffix__IM_Suffix = myReader["IM_Suffix"].ToString();
                    // IM_InvNo is the numeric invoice number, converted without a guard.
                    // IM_InvoiceNo below is kept as text alongside it.
                    read_info.InvNo__IM_InvNo = Convert.ToInt32(myReader["IM_InvNo"].ToString());

                    if (!(myReader["IM_Date"] == null || myReader["IM_Date"].ToString() == ""))
                    {
                        read_info.Date__IM_Date = Convert.ToDateTime(myReader["IM_Date"].ToString());
                    }

                    read_info.InvoiceNumber__IM_InvoiceNo = myReader["IM_InvoiceNo"].ToString();

                    if (!(myReader["IM_EntryDate"] == null || myReader["IM_EntryDate"].ToString() == ""))
                    {
                        read_info.EntryDate__IM_EntryDate = Convert.ToDateTime(myReader["IM_EntryDate"].ToString());
                    }

                    // Order, challan and LR numbers are kept as text. Only their dates are
                    // converted, and each date is guarded so a missing date leaves the default.
                    read_info.OrderNo__IM_OrderNo = (myReader["IM_OrderNo"].ToString());

                    if (!(myReader["IM_OrderDate"] == null || myReader["IM_OrderDate"].ToString() == ""))
                    {
                        read_info.OrderDate__IM_OrderDate = Convert.ToDateTime(myReader["IM_OrderDate"].ToString());
                    }

                    read_info.ChallanNo__IM_ChallanNo = (myReader["IM_ChallanNo"].ToString());

                    if (!(myReader["IM_ChallanDate"] == null || myReader["IM_ChallanDate"].ToString() == ""))
                    {
                        read_info.ChallanDate__IM_ChallanDate = Convert.ToDateTime(myReader["IM_ChallanDate"].ToString());
                    }

                    read_info.LRNo__IM_LRNo = myReader["IM_LRNo"].ToString();

                    if (!(myReader["IM_LRDate"] == null || myReader["IM_LRDate"].ToString() == ""))
                    {
                        read_info.LRDate__IM_LRDate = Convert.ToDateTime(myReader["IM_LRDate"].ToString());
                    }
                    read_info.CustRefNo__IM_CustRefNo = myReader["IM_CustRefNo"].ToString();
                    read_info.OtherRef__IM_OtherRef = myReader["IM_OtherRef"].ToString();

                    read_info.BaleNo__IM_BaleNo = (myReader["IM_BaleNo"].ToString());
                    // IM_NoOfBale must be a whole number; IM_BaleNo above stays as free text.
                    read_info.NoOFBale__IM_NoOfBale = Convert.ToInt32(myReader["IM_NoOfBale"].ToString());
                    read_info.CashCredit__IM_CashCredit = myReader["IM_CashCredit"].ToString();

                    read_info.PartyId__IM_CPartyId = Convert.ToInt32(myReader["IM_CPartyId"].ToString());

                    if (!(myReader["IM_CommFlag"] == null || myReader["IM_CommFlag"].ToString() == ""))
                    {
                        // char.Parse accepts exactly one character, so this column must hold a
                        // single-character flag whenever it is non-empty.
                        read_info.CommFlag__IM_CommFlag = char.Parse(myReader["IM_CommFlag"].ToString());
                    }

                    read_info.CustomerId__IM_CustId = Convert.ToInt32(myReader["IM_CustId"].ToString());
                    // CustName is the joined name from account_master, while IM_CustAdd is the
                    // address stored on the header itself.
                    read_info.CustName = myReader["CustName"].ToString();
                    read_info.CustomerAdd__IM_CustAdd = myReader["IM_CustAdd"].ToString();

                    read_info.SuppPartyId__IM_SPartyId = Convert.ToInt32(myReader["IM_SPartyId"].ToString());
                    read_info.SuppId__IM_SuppId = Convert.ToInt32(myReader["IM_SuppId"].ToString());

                    read_info.SalesAccId__IM_SalesAccId = Convert.ToInt32(myReader["IM_SalesAccId"].ToString());
                    read_info.SalesAccName = myReader["SalesAccName"].ToString();

                    // The two tax account ids may be NULL on the header and are only set when
                    // present.
                    if (!(myReader["IM_Tax1AccId"] == null || myReader["IM_Tax1AccId"].ToString() == ""))
                    {
                        read_info.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(myReader["IM_Tax1AccId"].ToString());
                    }
                    if (!(myReader["IM_Tax2AccId"] == null || myReader["IM_Tax2AccId"].ToString() == ""))
                    {
                        read_info.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(myReader["IM_Tax2AccId"].ToString());
                    }

                    read_info.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(myReader["IM_SalesDrAccId"].ToString());

                    read_info.AgentId__IM_AgentId = Convert.ToInt32(myReader["IM_AgentId"].ToString());
                    read_info.AgentName = myReader["AgentName"].ToString();
                    // City is taken from the customer's account_detail row (joined through A), not
                    // from the agent.
                    read_info.City = myReader["City"].ToString();

                    read_info.SubAgentId__IM_SubAgentId = Convert.ToInt32(myReader["IM_SubAgentId"].ToString());

                    read_info.HasteId__IM_HasteId = Convert.ToInt32(myReader["IM_HasteId"].ToString());

                    // TransportName is joined from account_master through IM_TransportId. An empty
                    // name leaves both transport name properties at their defaults.
                    if (!(myReader["TransportName"] == null || myReader["TransportName"].ToString() == ""))
                    {
                        read_info.TransportName__IM_Transport = myReader["TransportName"].ToString();
                        // Also under the name the ZENVATEC screens read it.
                        read_info.TransportName = myReader["TransportName"].ToString();
                    }

                    // These transport and delivery details are copied as plain text with no
                    // conversion, so NULL simply becomes an empty string.
                    read_info.From__IM_From = myReader["IM_From"].ToString();
                    read_info.To__IM_To = myReader["IM_To"].ToString();
                    read_info.DeliveryAt__IM_DeliveryAt = myReader["IM_DeliveryAt"].ToString();
                    read_info.Freight__IM_Freight = myReader["IM_Freight"].ToString();
                    read_info.Weight__IM_Weight = myReader["IM_Weight"].ToString();
                    read_info.Courier__IM_Courier = myReader["IM_Courier"].ToString();
                    read_info.Insurance__IM_Insurance = myReader["IM_Insurance"].ToString();
                    read_info.Rno__IM_RNo = myReader["IM_Rno"].ToString();

                    read_info.Remarks1__IM_Remarks1 = myReader["IM_Remarks1"].ToString();
                    read_info.Remarks2__IM_Remarks2 = myReader["IM_Remarks2"].ToString();
                    read_info.Remarks3__IM_Remarks3 = myReader["IM_Remarks3"].ToString();

                    read_info.Note1__IM_Note1 = myReader["IM_Note1"].ToString();
                    read_info.Note2__IM_Note2 = myReader["IM_Note2"].ToString();
                    read_info.Note3__IM_Note3 = myReader["IM_Note3"].ToString();

                    // The amount blocks alternate between groups of charges or taxes and a running
                    // total (TotalAmt01 to TotalAmt06). Percentages are copied as text while
                    // amounts are converted to double, so each amount column must be non-NULL.
                    read_info.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(myReader["IM_TotalAmt01"].ToString());
                    read_info.Charges01Desc__IM_Charges01Desc = myReader["IM_Charges01Desc"].ToString();
                    read_info.Charges01Perc__IM_Charges01Perc = myReader["IM_Charges01Perc"].ToString();
                    read_info.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(myReader["IM_Charges01Amt"].ToString());
                    read_info.Charges02Desc__IM_Charges02Desc = myReader["IM_Charges02Desc"].ToString();
                    read_info.Charges02Perc__IM_Charges02Perc = myReader["IM_Charges02Perc"].ToString();
                    read_info.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(myReader["IM_Charges02Amt"].ToString());
                    read_info.Charges03Desc__IM_Charges03Desc = myReader["IM_Charges03Desc"].ToString();
                    read_info.Charges03Perc__IM_Charges03Perc = myReader["IM_Charges03Perc"].ToString();
                    read_info.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(myReader["IM_Charges03Amt"].ToString());
                    read_info.Charges04Desc__IM_Charges04Desc = myReader["IM_Charges04Desc"].ToString();
                    read_info.Charges04Perc__IM_Charges04Perc = myReader["IM_Charges04Perc"].ToString();
                    read_info.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(myReader["IM_Charges04Amt"].ToString());
                    read_info.Charges05Desc__IM_Charges05Desc = myReader["IM_Charges05Desc"].ToString();
                    read_info.Charges05Perc__IM_Charges05Perc = myReader["IM_Charges05Perc"].ToString();
                    read_info.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(myReader["IM_Charges05Amt"].ToString());
                    read_info.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(myReader["IM_TotalAmt02"].ToString());

                    read_info.Tax01Desc__IM_Tax01Desc = myReader["IM_Tax01Desc"].ToString();
                    read_info.Tax01Perc__IM_Tax01Perc = myReader["IM_Tax01Perc"].ToString();
                    read_info.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(myReader["IM_Tax01Amt"].ToString());
                    read_info.Tax02Desc__IM_Tax02Desc = myReader["IM_Tax02Desc"].ToString();
                    read_info.Tax02Perc__IM_Tax02Perc = myReader["IM_Tax02Perc"].ToString();
                    read_info.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(myReader["IM_Tax02Amt"].ToString());
                    read_info.Tax03Des__IM_Tax03Desc = myReader["IM_Tax03Desc"].ToString();
                    read_info.Tax03Perc__IM_Tax03Perc = myReader["IM_Tax03Perc"].ToString();
                    read_info.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(myReader["IM_Tax03Amt"].ToString());
                    read_info.Tax04Desc__IM_Tax04Desc = myReader["IM_Tax04Desc"].ToString();
                    read_info.Tax04Perc__IM_Tax04Perc = myReader["IM_Tax04Perc"].ToString();
                    read_info.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(myReader["IM_Tax04Amt"].ToString());
                    read_info.Tax05Desc__IM_Tax05Desc = myReader["IM_Tax05Desc"].ToString();
                    read_info.Tax05Perc__IM_Tax05Perc = myReader["IM_Tax05Perc"].ToString();
                    read_info.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(myReader["IM_Tax05Amt"].ToString());

                    read_info.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(myReader["IM_TotalAmt03"].ToString());

                    // The second group of charges, 06 to 10, follows the same description,
                    // percentage and amount layout and closes with TotalAmt04.
                    read_info.Charges06Desc__IM_Charges06Desc = myReader["IM_Charges06Desc"].ToString();
                    read_info.Charges06Perc__IM_Charges06Perc = myReader["IM_Charges06Perc"].ToString();
                    read_info.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(myReader["IM_Charges06Amt"].ToString());
                    read_info.Charges07Desc__IM_Charges07Desc = myReader["IM_Charges07Desc"].ToString();
                    read_info.Charges07Perc__IM_Charges07Perc = myReader["IM_Charges07Perc"].ToString();
                    read_info.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(myReader["IM_Charges07Amt"].ToString());
                    read_info.Charges08Desc__IM_Charges08Desc = myReader["IM_Charges08Desc"].ToString();
                    read_info.Charges08Perc__IM_Charges08Perc = myReader["IM_Charges08Perc"].ToString();
                    read_info.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(myReader["IM_Charges08Amt"].ToString());
                    read_info.Charges09Desc__IM_Charges09Desc = myReader["IM_Charges09Desc"].ToString();
                    read_info.Charges09Perc__IM_Charges09Perc = myReader["IM_Charges09Perc"].ToString();
                    read_info.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(myReader["IM_Charges09Amt"].ToString());
                    read_info.Charges10Desc__IM_Charges10Desc = myReader["IM_Charges10Desc"].ToString();
                    read_info.Charges10Perc__IM_Charges10Perc = myReader["IM_Charges10Perc"].ToString();
                    read_info.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(myReader["IM_Charges10Amt"].ToString());
                    read_info.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(myReader["IM_TotalAmt04"].ToString());

                    // Taxes 06 to 10 mirror taxes 01 to 05 and are followed by TotalAmt05.
                    read_info.tax06Desc__IM_Tax06Desc = myReader["IM_Tax06Desc"].ToString();
                    read_info.Tax06Perc__IM_Tax06Perc = myReader["IM_Tax06Perc"].ToString();
                    read_info.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(myReader["IM_Tax06Amt"].ToString());
                    read_info.tax07Desc__IM_Tax07Desc = myReader["IM_Tax07Desc"].ToString();
                    read_info.Tax07Perc__IM_Tax07Perc = myReader["IM_Tax07Perc"].ToString();
                    read_info.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(myReader["IM_Tax07Amt"].ToString());
                    read_info.tax08Desc__IM_Tax08Desc = myReader["IM_Tax08Desc"].ToString();
                    read_info.Tax08Perc__IM_Tax08Perc = myReader["IM_Tax08Perc"].ToString();
                    read_info.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(myReader["IM_Tax08Amt"].ToString());
                    read_info.tax09Desc__IM_Tax09Desc = myReader["IM_Tax09Desc"].ToString();
                    read_info.Tax09Perc__IM_Tax09Perc = myReader["IM_Tax09Perc"].ToString();
                    read_info.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(myReader["IM_Tax09Amt"].ToString());
                    read_info.tax10Desc__IM_Tax10Desc = myReader["IM_Tax10Desc"].ToString();
                    read_info.Tax10Perc__IM_Tax10Perc = myReader["IM_Tax10Perc"].ToString();
                    read_info.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(myReader["IM_Tax10Amt"].ToString());
                    read_info.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(myReader["IM_TotalAmt05"].ToString());

                    // Charges 11 to 15 form the last group before TotalAmt06, round-off and the
                    // final bill amount.
                    read_info.Charges11Desc__IM_Charges11Desc = myReader["IM_Charges11Desc"].ToString();
                    read_info.Charges11Perc__IM_Charges11Perc = myReader["IM_Charges11Perc"].ToString();
                    read_info.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(myReader["IM_Charges11Amt"].ToString());
                    read_info.Charges12Desc__IM_Charges12Desc = myReader["IM_Charges12Desc"].ToString();
                    read_info.Charges12Perc__IM_Charges12Perc = myReader["IM_Charges12Perc"].ToString();
                    read_info.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(myReader["IM_Charges12Amt"].ToString());
                    read_info.Charges13Desc__IM_Charges13Desc = myReader["IM_Charges13Desc"].ToString();
                    read_info.Charges13Perc__IM_Charges13Perc = myReader["IM_Charges13Perc"].ToString();
                    read_info.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(myReader["IM_Charges13Amt"].ToString());
                    read_info.Charges14Desc__IM_Charges14Desc = myReader["IM_Charges14Desc"].ToString();
                    read_info.Charges14Perc__IM_Charges14Perc = myReader["IM_Charges14Perc"].ToString();
                    read_info.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(myReader["IM_Charges14Amt"].ToString());
                    read_info.Charges15Desc__IM_Charges15Desc = myReader["IM_Charges15Desc"].ToString();
                    read_info.Charges15Perc__IM_Charges15Perc = myReader["IM_Charges15Perc"].ToString();
                    read_info.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(myReader["IM_Charges15Amt"].ToString());
                    read_info.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(myReader["IM_TotalAmt06"].ToString());

                    read_info.RoundOff__IM_RndOff = Convert.ToDouble(myReader["IM_RndOff"].ToString());

                    // BillAmt is the figure the received total is compared against further down.
                    read_info.BillAmt__IM_BillAmt = Convert.ToDouble(myReader["IM_BillAmt"].ToString());

                    if (!(myReader["IM_RcvdDate"] == null || myReader["IM_RcvdDate"].ToString() == ""))
                    {
                        read_info.RcvdDate__IM_RcvdDate = Convert.ToDateTime(myReader["IM_RcvdDate"].ToString());
                    }

                    read_info.PendingAmount = read_info.BillAmt__IM_BillAmt - read_info.NetAmt__IM_NetAmt;

                    if (read_info.BillAmt__IM_BillAmt == read_info.NetAmt__IM_NetAmt)
                    {
                        read_info.ReceivedClear = "T";
                    }

                    // RcvdAmt is NULL when no P or PO reference matched the left join. The
                    // received amount is then forced to 0 rather than left unset.
                    if (!(myReader["RcvdAmt"] == null || myReader["RcvdAmt"].ToString() == ""))
                    {
                        read_info.ReceivedAmount = Convert.ToDouble(myReader["RcvdAmt"].ToString());

                        // The reference date is read only when an amount exists, and it is guarded
                        // separately because max(R_date) can itself be NULL.
                        if (!(myReader["R_date"] == null || myReader["R_date"].ToString() == ""))
                        {
                            read_info.ReceivedDate = Convert.ToDateTime(myReader["R_date"].ToString());
                        }
                    }
                    else
                    {
                        read_info.ReceivedAmount = 0;
                    }

                    // Exact double equality decides the flag. For example, BillAmt 1000 with
                    // references summing to 1000 gives "T", a sum of 600 gives "F", and no
                    // references (amount 0) gives "F" unless the bill is 0.
                    if (read_info.BillAmt__IM_BillAmt == read_info.ReceivedAmount)
                    {
                        read_info.ReceivedClear = "T";
                    }
                    else
                    {
                        read_info.ReceivedClear = "F";
                    }

                    // The nine extra charge amounts and the net amount are read only when
                    // something has been received. With no references, or a total of 0 or below,
                    // they keep their defaults.
                    if (read_info.ReceivedAmount > 0)
                    {
                        read_info.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(myReader["IM_Chrg1Amt"].ToString());
                        read_info.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(myReader["IM_Chrg2Amt"].ToString());
                        read_info.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(myReader["IM_Chrg3Amt"].ToString());
                        read_info.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(myReader["IM_Chrg4Amt"].ToString());
                        read_info.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(myReader["IM_Chrg5Amt"].ToString());
                        read_info.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(myReader["IM_Chrg6Amt"].ToString());
                        read_info.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(myReader["IM_Chrg7Amt"].ToString());
                        read_info.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(myReader["IM_Chrg8Amt"].ToString());
                        read_info.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(myReader["IM_Chrg9Amt"].ToString());
                        read_info.NetAmt__IM_NetAmt = Convert.ToDouble(myReader["IM_NetAmt"].ToString());
                    }

                    // Mtrs is the summed IT_Mtrs and TotalPcs the summed IT_Pcs from the Tb
                    // subquery. They become TotalQty and InvQty respectively.
                    read_info.TotalQty = Convert.ToDouble(myReader["Mtrs"].ToString());
                    read_info.InvQty = Convert.ToDouble(myReader["TotalPcs"].ToString());

                    // The received quantity comes from Read_RcvdMTrs, keyed by the id and prefix
                    // just read from this row, not from the query's columns.
                    read_info.RcvdQty = Read_RcvdMTrs(read_info.Id__IM_Id, read_info.Prefix__IM_Prefix);

                    read_info.AddInStock__IM_AddInStock = myReader["IM_AddInStock"].ToString();

                    // The voucher id is read as a 64-bit value like IM_Id, while the payment days
                    // are a 32-bit count.
                    read_info.VoucherId__IM_VoucherId = Convert.ToInt64(myReader["IM_VoucherId"].ToString());
                    read_info.PymtDays__IM_PymtDays = Convert.ToInt32(myReader["IM_PymtDays"].ToString());
                    read_info.PaymentRemarks__IM_PaymentRemarks = myReader["IM_PaymentRemarks"].ToString();
                    // IM_ChallanIds is copied as raw text, however many ids it holds.
                    read_info.ChallanId__IM_ChallanIds = myReader["IM_ChallanIds"].ToString();

                    read_info.Paid__IM_Paid = myReader["IM_Paid"].ToString();
                    read_info.Cleared__IM_Cleared = myReader["IM_Cleared"].ToString();

                    // The agent commission percentage is optional and converted only when present.
                    if (!(myReader["IM_AgentCommPer"] == null || myReader["IM_AgentCommPer"].ToString() == ""))
                    {
                        read_info.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(myReader["IM_AgentCommPer"].ToString());
                    }

                }
                // The reader is closed only after the last row, before the follow-up call below.
                myReader.Close();

                // The object is passed by reference so Read_Transaction_Data_Purchase can add to
                // the instance already filled here. It receives the requested id, not the IM_Id
                // read from the row.
                Read_Transaction_Data_Purchase(ref read_info, Id);

                return read_info;
            }
            catch (Exception ex)
            {
                // The message has the form "Err ~ <runtime class name> ~  <method name>()  :
                // <exception message> Source : <exception source>". The same text is shown to the
                // user and written to the exception log.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                // Null signals failure. On this path the partly filled object is discarded even if
                // some fields had already been read.
                return null;
            }
        }

        #endregion
    }
}
