/*
 * Loads one purchase-return record by id into a Defination.Purchase object for the PurchaseDL data
 * layer. A single SQL statement joins the master row with the customer, sales and agent account
 * names and the customer's city. It also adds the quantity totals from the transaction lines and
 * the summed payment references. Each result row is copied field by field, with received-amount
 * and clearance values worked out along the way. The reader is then closed and the transaction
 * lines are filled in through Read_Transaction_Data_Purchase. Any exception is shown to the user,
 * written to the exception log and turned into a null return.
 */
#region USING DIRECTIVES

using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Microsoft.Office.Interop.Excel;



#endregion

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {

        #region Read Purchase Return BELSAREX
        /// <summary>
        /// Returns the filled Purchase for master id Id, or null when any step throws. When the
        /// query yields no row, the object comes back with its default values, still passed through
        /// Read_Transaction_Data_Purchase. Callers therefore need to handle both an empty object
        /// and null.
        /// </summary>
        public Defination.Purchase Read_PurchaseReturn_BELSAREX(Int64 Id)
        {
            try
            {
                // Sets the shared class field cn from objCmp.ConnectForReader(0); the MySqlCommand
                // built below runs on this connection.
                cn = objCmp.ConnectForReader(0);

                // A fresh object per call, so values from an earlier read never leak into this
                // one; the row loop below writes into it.
                Defination.Purchase ray = new Defination.Purchase();

                string sqlstr = "";

                // The inner query is wrapped as derived table A so its columns can be left-joined
                // to the payment summary B; select * returns every master column plus the joined
                // names and totals under the aliases read below.
                sqlstr = " select * from ( ";
                sqlstr = sqlstr + "  select M.*,Tb.*, A.Am_AccName CustName, B.Am_AccName SalesAccName ,";
                sqlstr = sqlstr + "  C.AM_AccName AgentName,D.AD_City City ";

                // Account_master is joined three times under aliases A, B and C, for customer,
                // sales account and agent. These are inner joins, so a master row missing any of
                // these accounts, or a customer with no account_detail row, yields no result at
                // all.
                sqlstr = sqlstr + "  from purchase_master M, account_master A , account_master B,";
                sqlstr = sqlstr + "account_master C,account_detail D, ";
                sqlstr = sqlstr + "  (select sum(IT_Mtrs) Mtrs,sum(IT_Pcs) TotalPcs from purchase_transaction where It_Id = " + Id + ") Tb  ";


                sqlstr = sqlstr + " where  M.IM_CustId=A.AM_AccId and M.IM_SalesAccId= B.AM_AccId " +
                    " and M.IM_AgentId = C.AM_AccID  and A.Am_AccID = D.AD_AccId  ";
                // Id is an Int64 concatenated as digits; the same value filters the master row,
                // the transaction sums and the reference rows.
                sqlstr = sqlstr + " and M.IM_Id = " + Id + " ";

                // References are grouped by id and type, giving at most one row each for 'P' and
                // 'PO'. The join on IM_Type then keeps only the row whose type equals the
                // master's. For example, with IM_Type 'P' and references (P,400), (P,600) and
                // (PO,50), RcvdAmt is 1000 and R_date is the later P date. With no matching
                // references, RcvdAmt and R_date are NULL.
                sqlstr = sqlstr + " ) A left join (select sum(R_Amt) RcvdAmt,max(R_date) R_date,R_RefId,R_RefType " +
                    "from reference where     R_RefType in ('P','PO') " +
                    " and R_RefId=" + Id + " group by R_RefId,R_RefType) B on B.R_RefId = A.IM_Id and A.IM_Type = B.R_RefType; ";




                MySqlCommand reader = new MySqlCommand(sqlstr, cn);
                MySqlDataReader dr;
                // ExecuteReader runs the whole statement. Normally one row comes back, but several
                // account_detail rows for one customer would give several rows.
                dr = reader.ExecuteReader();


                // Each row overwrites the same object, so with several rows the last one read
                // decides every field.
                while (dr.Read())
                {

                    ray.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    ray.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    ray.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    ray.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    ray.Type__IM_Type = (dr["IM_Type"].ToString());

                    // The indexer returns DBNull.Value rather than null for SQL NULL, so the
                    // empty-string test is what actually skips NULLs. The property then keeps its
                    // default value.
                    if (dr["IM_TaxTypeId"] != null)
                        if (dr["IM_TaxTypeId"].ToString() != "")
                        {
                            ray.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dr["IM_TaxTypeId"].ToString());

                        }


                    if (dr["IM_InvoiceTypeId"] != null)
                        if (dr["IM_InvoiceTypeId"].ToString() != "")
                        {
                            ray.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(dr["IM_InvoiceTypeId"].ToString());

                        }

                    // Prefix is read here and also passed to Read_RcvdMTrs further down, so it
                    // must be assigned before that call.
                    ray.Prefix__IM_Prefix = (dr["IM_Prefix"].ToString());
                    ray.Suffix__IM_Suffix = (dr["IM_Suffix"].ToString());
                    ray.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());

                    // Dates go through their string form, so Convert.ToDateTime parses with the
                    // current culture. That is the same culture ToString used on this machine.
                    if (dr["IM_Date"] != null)
                        if (dr["IM_Date"].ToString() != "")
                        {
                            ray.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());

                        }
                    ray.InvoiceNumber__IM_InvoiceNo = (dr["IM_InvoiceNo"].ToString());

                    if (dr["IM_EntryDate"] != null)
                        if (dr["IM_EntryDate"].ToString() != "")
                        {
                            ray.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());

                        }
                    ray.OrderNo__IM_OrderNo = (dr["IM_OrderNo"].ToString());

                    if (dr["IM_OrderDate"] != null)
                        if (dr["IM_OrderDate"].ToString() != "")
                        {
                            ray.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString());

                        }


                    ray.ChallanNo__IM_ChallanNo = (dr["IM_ChallanNo"].ToString());

                    if (dr["IM_ChallanDate"] != null)
                        if (dr["IM_ChallanDate"].ToString() != "")
                        {
                            ray.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());

                        }
                    ray.LRNo__IM_LRNo = (dr["IM_LRNo"].ToString());

                    if (dr["IM_LRDate"] != null)
                        if (dr["IM_LRDate"].ToString() != "")
                        {
                            ray.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());

                        }
                    ray.CustRefNo__IM_CustRefNo = (dr["IM_CustRefNo"].ToString());
                    ray.OtherRef__IM_OtherRef = (dr["IM_OtherRef"].ToString());
                    ray.BaleNo__IM_BaleNo = (dr["IM_BaleNo"].ToString());
                    // IM_NoOfBale has no NULL guard, so a NULL here makes the whole read fail and
                    // return null.
                    ray.NoOFBale__IM_NoOfBale = Convert.ToInt32(dr["IM_NoOfBale"].ToString());
                    ray.CashCredit__IM_CashCredit = (dr["IM_CashCredit"].ToString());
                    ray.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    ray.CustomerId__IM_CustId = Convert.ToInt32(dr["IM_CustId"].ToString());
                    // CustName, SalesAccName, AgentName and City come from the join aliases in the
                    // inner select, not from purchase_master columns.
                    ray.CustName = (dr["CustName"].ToString());
                    ray.CustomerAdd__IM_CustAdd = (dr["IM_CustAdd"].ToString());
                    ray.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    ray.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    ray.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    ray.SalesAccName = dr["SalesAccName"].ToString();

                    // The two tax account ids may be NULL and are guarded like the optional dates.
                    // SalesDrAccId, AgentId, SubAgentId and HasteId below are not guarded.
                    if (dr["IM_Tax1AccId"] != null)
                        if (dr["IM_Tax1AccId"].ToString() != "")
                        {
                            ray.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(dr["IM_Tax1AccId"].ToString());

                        }

                    if (dr["IM_Tax2AccId"] != null)
                        if (dr["IM_Tax2AccId"].ToString() != "")
                        {
                            ray.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(dr["IM_Tax2AccId"].ToString());

                        }

                    ray.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    ray.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    ray.AgentName = dr["AgentName"].ToString();
                    // City is the customer's AD_City, because D is joined on the customer account
                    // A rather than on the agent.
                    ray.City = dr["City"].ToString();
                    ray.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    ray.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    ray.TransportName__IM_Transport = (dr["IM_Transport"].ToString());
                    ray.From__IM_From = (dr["IM_From"].ToString());
                    ray.To__IM_To = (dr["IM_To"].ToString());
                    ray.DeliveryAt__IM_DeliveryAt = (dr["IM_DeliveryAt"].ToString());
                    ray.Freight__IM_Freight = (dr["IM_Freight"].ToString());
                    ray.Weight__IM_Weight = (dr["IM_Weight"].ToString());
                    ray.Courier__IM_Courier = (dr["IM_Courier"].ToString());
                    ray.Insurance__IM_Insurance = (dr["IM_Insurance"].ToString());
                    ray.Rno__IM_RNo = (dr["IM_Rno"].ToString());
                    ray.Remarks1__IM_Remarks1 = (dr["IM_Remarks1"].ToString());
                    ray.Remarks2__IM_Remarks2 = (dr["IM_Remarks2"].ToString());
                    ray.Remarks3__IM_Remarks3 = (dr["IM_Remarks3"].ToString());
                    ray.Note1__IM_Note1 = (dr["IM_Note1"].ToString());
                    ray.Note2__IM_Note2 = (dr["IM_Note2"].ToString());
                    ray.Note3__IM_Note3 = (dr["IM_Note3"].ToString());
                    // The five total amounts sit between the charge and tax groups: TotalAmt01,
                    // then charges 1-5, TotalAmt02, taxes 1-5, TotalAmt03, charges 6-10,
                    // TotalAmt04, taxes 6-10, TotalAmt05, charges 11-15 and TotalAmt06. Each
                    // amount is copied as stored; none is recomputed here.
                    ray.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    ray.Charges01Desc__IM_Charges01Desc = (dr["IM_Charges01Desc"].ToString());
                    // Percentage columns stay as strings, while the matching amount columns are
                    // converted to double and need a numeric, non-NULL value.
                    ray.Charges01Perc__IM_Charges01Perc = (dr["IM_Charges01Perc"].ToString());
                    ray.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    ray.Charges02Desc__IM_Charges02Desc = (dr["IM_Charges02Desc"].ToString());
                    ray.Charges02Perc__IM_Charges02Perc = (dr["IM_Charges02Perc"].ToString());
                    ray.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    ray.Charges03Desc__IM_Charges03Desc = (dr["IM_Charges03Desc"].ToString());
                    ray.Charges03Perc__IM_Charges03Perc = (dr["IM_Charges03Perc"].ToString());
                    ray.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    ray.Charges04Desc__IM_Charges04Desc = (dr["IM_Charges04Desc"].ToString());
                    ray.Charges04Perc__IM_Charges04Perc = (dr["IM_Charges04Perc"].ToString());
                    ray.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    ray.Charges05Desc__IM_Charges05Desc = (dr["IM_Charges05Desc"].ToString());
                    ray.Charges05Perc__IM_Charges05Perc = (dr["IM_Charges05Perc"].ToString());
                    ray.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    ray.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    ray.Tax01Desc__IM_Tax01Desc = (dr["IM_Tax01Desc"].ToString());
                    ray.Tax01Perc__IM_Tax01Perc = (dr["IM_Tax01Perc"].ToString());
                    ray.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    ray.Tax02Desc__IM_Tax02Desc = (dr["IM_Tax02Desc"].ToString());
                    ray.Tax02Perc__IM_Tax02Perc = (dr["IM_Tax02Perc"].ToString());
                    ray.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    ray.Tax03Des__IM_Tax03Desc = (dr["IM_Tax03Desc"].ToString());
                    ray.Tax03Perc__IM_Tax03Perc = (dr["IM_Tax03Perc"].ToString());
                    ray.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    ray.Tax04Desc__IM_Tax04Desc = (dr["IM_Tax04Desc"].ToString());
                    ray.Tax04Perc__IM_Tax04Perc = (dr["IM_Tax04Perc"].ToString());
                    ray.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    ray.Tax05Desc__IM_Tax05Desc = (dr["IM_Tax05Desc"].ToString());
                    ray.Tax05Perc__IM_Tax05Perc = (dr["IM_Tax05Perc"].ToString());
                    ray.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    ray.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    ray.Charges06Desc__IM_Charges06Desc = (dr["IM_Charges06Desc"].ToString());
                    ray.Charges06Perc__IM_Charges06Perc = (dr["IM_Charges06Perc"].ToString());
                    ray.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    ray.Charges07Desc__IM_Charges07Desc = (dr["IM_Charges07Desc"].ToString());
                    ray.Charges07Perc__IM_Charges07Perc = (dr["IM_Charges07Perc"].ToString());
                    ray.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    ray.Charges08Desc__IM_Charges08Desc = (dr["IM_Charges08Desc"].ToString());
                    ray.Charges08Perc__IM_Charges08Perc = (dr["IM_Charges08Perc"].ToString());
                    ray.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    ray.Charges09Desc__IM_Charges09Desc = (dr["IM_Charges09Desc"].ToString());
                    ray.Charges09Perc__IM_Charges09Perc = (dr["IM_Charges09Perc"].ToString());
                    ray.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    ray.Charges10Desc__IM_Charges10Desc = (dr["IM_Charges10Desc"].ToString());
                    ray.Charges10Perc__IM_Charges10Perc = (dr["IM_Charges10Perc"].ToString());
                    ray.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    ray.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                    ray.tax06Desc__IM_Tax06Desc = (dr["IM_Tax06Desc"].ToString());
                    ray.Tax06Perc__IM_Tax06Perc = (dr["IM_Tax06Perc"].ToString());
                    ray.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    ray.tax07Desc__IM_Tax07Desc = (dr["IM_Tax07Desc"].ToString());
                    ray.Tax07Perc__IM_Tax07Perc = (dr["IM_Tax07Perc"].ToString());
                    ray.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    ray.tax08Desc__IM_Tax08Desc = (dr["IM_Tax08Desc"].ToString());
                    ray.Tax08Perc__IM_Tax08Perc = (dr["IM_Tax08Perc"].ToString());
                    ray.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    ray.tax09Desc__IM_Tax09Desc = (dr["IM_Tax09Desc"].ToString());
                    ray.Tax09Perc__IM_Tax09Perc = (dr["IM_Tax09Perc"].ToString());
                    ray.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    ray.tax10Desc__IM_Tax10Desc = (dr["IM_Tax10Desc"].ToString());
                    ray.Tax10Perc__IM_Tax10Perc = (dr["IM_Tax10Perc"].ToString());
                    ray.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    ray.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    ray.Charges11Desc__IM_Charges11Desc = (dr["IM_Charges11Desc"].ToString());
                    ray.Charges11Perc__IM_Charges11Perc = (dr["IM_Charges11Perc"].ToString());
                    ray.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    ray.Charges12Desc__IM_Charges12Desc = (dr["IM_Charges12Desc"].ToString());
                    ray.Charges12Perc__IM_Charges12Perc = (dr["IM_Charges12Perc"].ToString());
                    ray.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    ray.Charges13Desc__IM_Charges13Desc = (dr["IM_Charges13Desc"].ToString());
                    ray.Charges13Perc__IM_Charges13Perc = (dr["IM_Charges13Perc"].ToString());
                    ray.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    ray.Charges14Desc__IM_Charges14Desc = (dr["IM_Charges14Desc"].ToString());
                    ray.Charges14Perc__IM_Charges14Perc = (dr["IM_Charges14Perc"].ToString());
                    ray.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    ray.Charges15Desc__IM_Charges15Desc = (dr["IM_Charges15Desc"].ToString());
                    ray.Charges15Perc__IM_Charges15Perc = (dr["IM_Charges15Perc"].ToString());
                    ray.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    ray.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    // Round-off and bill amount are copied as stored. BillAmt is what the received
                    // amount is compared against below.
                    ray.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    ray.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());

                    if (dr["IM_RcvdDate"] != null)
                        if (dr["IM_RcvdDate"].ToString() != "")
                        {
                            ray.RcvdDate__IM_RcvdDate = Convert.ToDateTime(dr["IM_RcvdDate"].ToString());

                        }

                    ray.PendingAmount = ray.BillAmt__IM_BillAmt - ray.NetAmt__IM_NetAmt;

                    if (ray.BillAmt__IM_BillAmt == ray.NetAmt__IM_NetAmt)
                    {
                        ray.ReceivedClear = "T";
                    }

                    // RcvdAmt is NULL when the left join found no reference rows of the master's
                    // type; that case falls to the else branch and counts as zero received.
                    if (dr["RcvdAmt"] != null && dr["RcvdAmt"].ToString() != "")
                    {
                        ray.ReceivedAmount = Convert.ToDouble(dr["RcvdAmt"].ToString());

                        // R_date is only read when there is a received amount, so ReceivedDate
                        // keeps its default for unpaid records.
                        if (dr["R_date"] != null)
                            if (dr["R_date"].ToString() != "")
                                ray.ReceivedDate = Convert.ToDateTime(dr["R_date"].ToString());

                    }
                    else
                    {
                        ray.ReceivedAmount = 0;
                    }

                    // Exact double comparison between bill and received sums. For example, bill
                    // 1000 with references 400 and 600 gives "T", while 999.5 received gives "F".
                    // Whatever ReceivedClear held before is replaced here in both branches.
                    if (ray.BillAmt__IM_BillAmt == ray.ReceivedAmount)
                    {
                        ray.ReceivedClear = "T";
                    }
                    else
                    {
                        ray.ReceivedClear = "F";
                    }



                    // The Chrg1-Chrg9 amounts and NetAmt are read only when something has been
                    // received. Otherwise these properties keep their default values, even if the
                    // row holds values.
                    if (ray.ReceivedAmount > 0)
                    {
                        ray.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dr["IM_Chrg1Amt"].ToString());
                        ray.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dr["IM_Chrg2Amt"].ToString());
                        ray.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(dr["IM_Chrg3Amt"].ToString());
                        ray.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(dr["IM_Chrg4Amt"].ToString());
                        ray.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(dr["IM_Chrg5Amt"].ToString());
                        ray.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(dr["IM_Chrg6Amt"].ToString());
                        ray.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(dr["IM_Chrg7Amt"].ToString());
                        ray.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(dr["IM_Chrg8Amt"].ToString());
                        ray.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(dr["IM_Chrg9Amt"].ToString());
                        ray.NetAmt__IM_NetAmt = Convert.ToDouble(dr["IM_NetAmt"].ToString());
                    }

                    // Mtrs and TotalPcs are the Tb sums over all transaction lines of this id;
                    // they are NULL, and so throw here, when the purchase has no lines.
                    ray.TotalQty = Convert.ToDouble(dr["Mtrs"].ToString());
                    ray.InvQty = Convert.ToDouble(dr["TotalPcs"].ToString());
                    // Read_RcvdMTrs is called once per row with the id and prefix just read, and
                    // its result becomes RcvdQty. It runs while this reader is still open.
                    ray.RcvdQty = Read_RcvdMTrs(ray.Id__IM_Id, ray.Prefix__IM_Prefix);

                    ray.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    // VoucherId and PymtDays are converted without a NULL guard, so both columns
                    // must hold numbers.
                    ray.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    ray.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    ray.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    ray.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    ray.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    ray.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                }
                // The reader is closed only after every row has been copied. MySqlConnection
                // allows one open reader at a time, so this has to happen before any later command
                // runs on the same connection.
                dr.Close();

                // ray is passed by reference so the transaction-line reader can add to the object
                // built above, or replace it, before it is returned.
                Read_Transaction_Data_Purchase(ref ray, Id);

                // The object is returned even when the loop never ran, so an id with no matching
                // master row gives a default-valued Purchase rather than null.
                return ray;

            }
            catch (Exception ex)
            {
                // This builds a message like "Err ~ PurchaseDL ~  Read_PurchaseReturn_BELSAREX()
                // :   <message> Source : <source>".
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " +
               System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
               ex.Message + " Source : " + ex.Source;

                // The message is shown in a blocking dialog first and written to the exception log
                // second, so the log entry is written only after the user closes the dialog.
                MessageBox.Show(LogMessage); oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null is the only failure signal returned; the exception itself goes no further
                // than this catch.
                return null;
            }
        }
        #endregion
    }
}
