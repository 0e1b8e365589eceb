/*
 * Loads one invoice header by its id, together with the names of its supplier, supplier party,
 * agent and haste accounts, the supplier's city, and the total already received against it for a
 * given reference type. A single SQL statement joins the invoice row to the account tables and
 * left-joins a summed reference subquery. The reader's columns are then copied one by one into a
 * new Invoice object, with NULL-able columns guarded and a few flags given defaults. Received,
 * pending and cleared values are derived from the bill amount and the summed receipts, and any
 * exception is shown in a message box, logged, and turned into a null return.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using ABM6_Invoice.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        #region Read Perticular Paramitor From Databsae

        /// <summary>
        /// Returns an Invoice filled from the row whose IM_Id equals Id, using RefType to choose
        /// which reference rows count as receipts. Callers can get three outcomes: a filled object;
        /// an object left at its initial values when the query returns no row; or null when any
        /// step throws.
        /// </summary>
        public ABM6_Invoice.Defination.Invoice Read_InvoiceAgency(Int64 Id, string RefType)
        {
            try
            {
                // Assigns the shared connection field from ConnectForReader(0) before the command
                // is built, because the command below is created on that field and so this
                // assignment must come first.
                cn = objCmp.ConnectForReader(0);
                // Created before the query runs, so if the reader yields no row this object is
                // returned with no column copied into it.
                ABM6_Invoice.Defination.Invoice objIns = new ABM6_Invoice.Defination.Invoice();
                string sSQL = "";
                // The inner derived table, aliased A, holds the invoice with its joined names, and
                // the outer part left-joins the receipt total onto it.
                sSQL = " select * from ( ";
                // The four account_master aliases supply four names for one invoice: C matched by
                // IM_SuppId, P by IM_SPartyId, A by IM_AgentId and H by IM_HasteId, while AD
                // supplies the city of the supplier account.
                sSQL += "select  IM.*, C.AM_AccName SuppName ,P.AM_AccName SuppMain ,A.AM_AccName AgentName , H.AM_AccName HasteName , AD.AD_City City ";
                sSQL += "  from invoice_master IM , account_master C, account_master A,account_master P, account_master H ,  account_detail AD ";
                // These are inner joins written in the WHERE clause, so the invoice row appears
                // only when each of its supplier, supplier party, agent and haste ids matches an
                // account and the supplier has an account_detail row. If one is missing, the
                // result is empty. If the supplier has several account_detail rows, the invoice
                // comes back once per detail row.
                sSQL += " where  IM.IM_suppId = C.AM_AccId and  IM.IM_suppId = AD.AD_AccId AND IM.IM_SPartyId = P.AM_ACCId and  IM.IM_AgentId = A.AM_AccId and";
                // Id is concatenated into the text rather than bound as a parameter. As an Int64
                // it can only render as digits with an optional minus sign.
                sSQL += "  IM.IM_HasteId = H.AM_AccId   and  IM.IM_Id=" + Id + "";
                // The subquery sums R_Amt over the reference rows of this RefType and Id with no
                // GROUP BY, so it yields one row. When nothing matches, its sum and R_RefId are
                // NULL, the join condition fails, and the left join still keeps the invoice with
                // NULL RcvdAmt and R_date. For example, receipts of 300 and 200 give RcvdAmt 500.
                sSQL = sSQL + " ) A left join (select sum(R_Amt) RcvdAmt,R_date,R_RefId from reference where   R_RefType = @RefType and R_RefId=" + Id + " ) B on B.R_RefId = A.IM_Id; ";

                MySqlCommand cmd = new MySqlCommand(sSQL, cn);
                // Binds RefType by name to the @RefType placeholder in the reference subquery.
                cmd.Parameters.AddWithValue("@RefType", RefType);

                MySqlDataReader myReader;

                // Runs the whole statement, so SQL or server errors surface here and go straight
                // to the catch block.
                myReader = cmd.ExecuteReader();

                //Read All Record
                while (myReader.Read())
                {
                    // Each copy reads the column by name, renders it as text and parses that text.
                    // With several result rows, each later row overwrites the fields set by the
                    // one before, so the last row wins. A NULL column renders as an empty string,
                    // which the Convert methods reject with a FormatException, so any unguarded
                    // numeric or date column that is NULL makes the method return null.
                    objIns.Id__IM_Id = System.Convert.ToInt64(myReader["IM_Id"].ToString());
                    objIns.MacId__IM_MacId = System.Convert.ToInt32(myReader["IM_MacId"].ToString());
                    objIns.RecordId__IM_RecId = System.Convert.ToInt32(myReader["IM_RecId"].ToString());
                    objIns.UserId__IM_UserId = System.Convert.ToInt32(myReader["IM_UserId"].ToString());
                    objIns.Type__IM_Type = myReader["IM_Type"].ToString();

                    // The working part of this guard is the empty-string test: the reader returns
                    // DBNull.Value rather than null for a NULL column, and DBNull renders as an
                    // empty string. When the column is NULL, the field keeps the value the new
                    // object started with.
                    if ((myReader["IM_TaxTypeId"] != null && myReader["IM_TaxTypeId"].ToString() != ""))
                    {
                        objIns.TaxTypeId__IM_TaxTypeId = System.Convert.ToInt32(myReader["IM_TaxTypeId"].ToString());
                    }
                    if ((myReader["IM_InvoiceTypeId"] != null && myReader["IM_InvoiceTypeId"].ToString() != ""))
                    {
                        objIns.InvoiceTypeId__IM_InvoiceTypeId = System.Convert.ToInt32(myReader["IM_InvoiceTypeId"].ToString());
                    }
                    if ((myReader["IM_PerformaNo"] != null && myReader["IM_PerformaNo"].ToString() != ""))
                    {
                        objIns.PerformaNo__IM_PerformaNo = System.Convert.ToInt32(myReader["IM_PerformaNo"].ToString());
                    }
                    // String columns are copied without a guard, since a NULL simply becomes an
                    // empty string.
                    objIns.Prefix__IM_Prefix = myReader["IM_Prefix"].ToString();
                    objIns.Suffix__IM_Suffix = myReader["IM_Suffix"].ToString();
                    objIns.InvNo__IM_InvNo = System.Convert.ToInt32(myReader["IM_InvNo"].ToString());
                    // Dates are parsed from the text the reader produced, and both the rendering
                    // and the parse use the current culture.
                    if ((myReader["IM_FormDate"] != null && myReader["IM_FormDate"].ToString() != ""))
                    {
                        objIns.FormDate__IM_FormDate = System.Convert.ToDateTime(myReader["IM_FormDate"].ToString());
                    }
                    if ((myReader["IM_DeliverDate"] != null && myReader["IM_DeliverDate"].ToString() != ""))
                    {
                        objIns.DeliverDate__IM_DeliverDate = System.Convert.ToDateTime(myReader["IM_DeliverDate"].ToString());
                    }

                    if ((myReader["IM_Date"] != null && myReader["IM_Date"].ToString() != ""))
                    {
                        objIns.Date__IM_Date = System.Convert.ToDateTime(myReader["IM_Date"].ToString());
                    }
                    objIns.InvoiceNumber__IM_InvoiceNo = myReader["IM_InvoiceNo"].ToString();
                    if ((myReader["IM_EntryDate"] != null && myReader["IM_EntryDate"].ToString() != ""))
                    {
                        objIns.EntryDate__IM_EntryDate = System.Convert.ToDateTime(myReader["IM_EntryDate"].ToString());
                    }
                    objIns.OrderNo__IM_OrderNo = myReader["IM_OrderNo"].ToString();
                    if ((myReader["IM_OrderDate"] != null && myReader["IM_OrderDate"].ToString() != ""))
                    {
                        objIns.OrderDate__IM_OrderDate=System.Convert.ToDateTime(myReader["IM_OrderDate"].ToString());
                    }
                    objIns.ChallanNo__IM_ChallanNo = myReader["IM_ChallanNo"].ToString();
                    if ((myReader["IM_ChallanDate"] != null && myReader["IM_ChallanDate"].ToString() != ""))
                    {
                        objIns.ChallanDate__IM_ChallanDate = System.Convert.ToDateTime(myReader["IM_ChallanDate"].ToString());
                    }
                    objIns.LRNo__IM_LRNo = myReader["IM_LRNo"].ToString();
                    if ((myReader["IM_LRDate"] != null && myReader["IM_LRDate"].ToString() != ""))
                    {
                        objIns.LRDate__IM_LRDate = System.Convert.ToDateTime(myReader["IM_LRDate"].ToString());
                    }
                    objIns.CustRefNo__IM_CustRefNo = myReader["IM_CustRefNo"].ToString();
                    objIns.OtherRef__IM_OtherRef = myReader["IM_OtherRef"].ToString();
                    objIns.BaleNo__IM_BaleNo = myReader["IM_BaleNo"].ToString();
                    // Unguarded: a NULL bale count makes the conversion throw and the whole read
                    // fail.
                    objIns.NoOFBale__IM_NoOfBale = System.Convert.ToInt32(myReader["IM_NoOfBale"].ToString());
                    objIns.CashCredit__IM_CashCredit = myReader["IM_CashCredit"].ToString();
                    objIns.PartyId__IM_CPartyId = System.Convert.ToInt32(myReader["IM_CPartyId"].ToString());
                    objIns.SuppId__IM_SuppId = System.Convert.ToInt32(myReader["IM_SuppId"].ToString());
                    // The joined names come from the inner query's aliases: SuppName from C, and
                    // SuppMain from P, which is stored as the supplier party's name.
                    objIns.SuppName = myReader["SuppName"].ToString();
                    objIns.SuppPartyId__IM_SPartyId = System.Convert.ToInt32(myReader["IM_SPartyId"].ToString());
                    objIns.PartyNameSupplier = myReader["SuppMain"].ToString();
                    // City comes from the account_detail row of the supplier account, not from the
                    // customer party.
                    objIns.City = myReader["City"].ToString();
                    objIns.CustomerAdd__IM_CustAdd = myReader["IM_CustAdd"].ToString();
                    objIns.SuppId__IM_SuppId = System.Convert.ToInt32(myReader["IM_SuppId"].ToString());
                    objIns.SalesAccId__IM_SalesAccId = System.Convert.ToInt32(myReader["IM_SalesAccId"].ToString());
                    if ((myReader["IM_Tax1AccId"] != null && myReader["IM_Tax1AccId"].ToString() != ""))
                    {
                        objIns.Tax1AccId__IM_Tax1AccId = System.Convert.ToInt32(myReader["IM_Tax1AccId"].ToString());
                    }
                    if ((myReader["IM_Tax2AccId"] != null && myReader["IM_Tax2AccId"].ToString() != ""))
                    {
                        objIns.Tax2AccId__IM_Tax2AccId = System.Convert.ToInt32(myReader["IM_Tax2AccId"].ToString());
                    }
                    objIns.SalesDrAccId__IM_SalesDrAccId = System.Convert.ToInt32(myReader["IM_SalesDrAccId"].ToString());
                    objIns.AgentId__IM_AgentId = System.Convert.ToInt32(myReader["IM_AgentId"].ToString());
                    objIns.SubAgentId__IM_SubAgentId = System.Convert.ToInt32(myReader["IM_SubAgentId"].ToString());
                    objIns.HasteId__IM_HasteId = System.Convert.ToInt32(myReader["IM_HasteId"].ToString());
                    objIns.TransportName__IM_Transport = myReader["IM_Transport"].ToString();
                    objIns.From__IM_From = myReader["IM_From"].ToString();
                    objIns.To__IM_To = myReader["IM_To"].ToString();
                    objIns.DeliveryAt__IM_DeliveryAt = myReader["IM_DeliveryAt"].ToString();
                    objIns.Freight__IM_Freight = myReader["IM_Freight"].ToString();
                    objIns.Weight__IM_Weight = myReader["IM_Weight"].ToString();
                    objIns.Courier__IM_Courier = myReader["IM_Courier"].ToString();
                    objIns.Insurance__IM_Insurance = myReader["IM_Insurance"].ToString();
                    objIns.Rno__IM_RNo = myReader["IM_Rno"].ToString();
                    objIns.Remarks1__IM_Remarks1 = myReader["IM_Remarks1"].ToString();
                    objIns.Remarks2__IM_Remarks2 = myReader["IM_Remarks2"].ToString();
                    objIns.Remarks3__IM_Remarks3 = myReader["IM_Remarks3"].ToString();
                    objIns.Note1__IM_Note1 = myReader["IM_Note1"].ToString();
                    objIns.Note2__IM_Note2 = myReader["IM_Note2"].ToString();
                    objIns.Note3__IM_Note3 = myReader["IM_Note3"].ToString();
                    // Amounts and subtotals are taken as stored. Nothing here recomputes them or
                    // checks them against the charge and tax lines.
                    objIns.TotalAmt01__IM_TotalAmt01 = System.Convert.ToDouble(myReader["IM_TotalAmt01"].ToString());
                    objIns.Charges01Desc__IM_Charges01Desc = myReader["IM_Charges01Desc"].ToString();
                    // Percentage columns are kept as text, so one may hold an empty string where
                    // the amount beside it is a number.
                    objIns.Charges01Perc__IM_Charges01Perc = myReader["IM_Charges01Perc"].ToString();
                    objIns.Charges01Amt__IM_Charges01Amt = System.Convert.ToDouble(myReader["IM_Charges01Amt"].ToString());
                    objIns.Charges02Desc__IM_Charges02Desc = myReader["IM_Charges02Desc"].ToString();
                    objIns.Charges02Perc__IM_Charges02Perc = myReader["IM_Charges02Perc"].ToString();
                    objIns.Charges02Amt__IM_Charges02Amt = System.Convert.ToDouble(myReader["IM_Charges02Amt"].ToString());
                    objIns.Charges03Desc__IM_Charges03Desc = myReader["IM_Charges03Desc"].ToString();
                    objIns.Charges03Perc__IM_Charges03Perc = myReader["IM_Charges03Perc"].ToString();
                    objIns.Charges03Amt__IM_Charges03Amt = System.Convert.ToDouble(myReader["IM_Charges03Amt"].ToString());
                    objIns.Charges04Desc__IM_Charges04Desc = myReader["IM_Charges04Desc"].ToString();
                    objIns.Charges04Perc__IM_Charges04Perc = myReader["IM_Charges04Perc"].ToString();
                    objIns.Charges04Amt__IM_Charges04Amt = System.Convert.ToDouble(myReader["IM_Charges04Amt"].ToString());
                    objIns.Charges05Desc__IM_Charges05Desc = myReader["IM_Charges05Desc"].ToString();
                    objIns.Charges05Perc__IM_Charges05Perc = myReader["IM_Charges05Perc"].ToString();
                    objIns.Charges05Amt__IM_Charges05Amt = System.Convert.ToDouble(myReader["IM_Charges05Amt"].ToString());
                    objIns.TotalAmt02__IM_TotalAmt02 = System.Convert.ToDouble(myReader["IM_TotalAmt02"].ToString());
                    objIns.Tax01Desc__IM_Tax01Desc = myReader["IM_Tax01Desc"].ToString();
                    objIns.Tax01Perc__IM_Tax01Perc = myReader["IM_Tax01Perc"].ToString();
                    objIns.Tax01Amt__IM_Tax01Amt = System.Convert.ToDouble(myReader["IM_Tax01Amt"].ToString());
                    objIns.Tax02Desc__IM_Tax02Desc =myReader["IM_Tax02Desc"].ToString();
                    objIns.Tax02Perc__IM_Tax02Perc = myReader["IM_Tax02Perc"].ToString();
                    objIns.Tax02Amt__IM_Tax02Amt = System.Convert.ToDouble(myReader["IM_Tax02Amt"].ToString());
                    objIns.Tax03Des__IM_Tax03Desc = myReader["IM_Tax03Desc"].ToString();
                    objIns.Tax03Perc__IM_Tax03Perc = myReader["IM_Tax03Perc"].ToString();
                    objIns.Tax03Amt__IM_Tax03Amt = System.Convert.ToDouble(myReader["IM_Tax03Amt"].ToString());
                    objIns.Tax04Desc__IM_Tax04Desc = myReader["IM_Tax04Desc"].ToString();
                    objIns.Tax04Perc__IM_Tax04Perc = myReader["IM_Tax04Perc"].ToString();
                    objIns.Tax04Amt__IM_Tax04Amt = System.Convert.ToDouble(myReader["IM_Tax04Amt"].ToString());
                    objIns.Tax05Desc__IM_Tax05Desc = myReader["IM_Tax05Desc"].ToString();
                    objIns.Tax05Perc__IM_Tax05Perc = myReader["IM_Tax05Perc"].ToString();
                    objIns.Tax05Amt__IM_Tax05Amt = System.Convert.ToDouble(myReader["IM_Tax05Amt"].ToString());
                    objIns.TotalAmt03__IM_TotalAmt03 = System.Convert.ToDouble(myReader["IM_TotalAmt03"].ToString());
                    objIns.Charges06Desc__IM_Charges06Desc = myReader["IM_Charges06Desc"].ToString();
                    objIns.Charges06Perc__IM_Charges06Perc = myReader["IM_Charges06Perc"].ToString();
                    objIns.Charges06Amt__IM_Charges06Amt = System.Convert.ToDouble(myReader["IM_Charges06Amt"].ToString());
                    objIns.Charges07Desc__IM_Charges07Desc = myReader["IM_Charges07Desc"].ToString();
                    objIns.Charges07Perc__IM_Charges07Perc = myReader["IM_Charges07Perc"].ToString();
                    objIns.Charges07Amt__IM_Charges07Amt = System.Convert.ToDouble(myReader["IM_Charges07Amt"].ToString());
                    objIns.Charges08Desc__IM_Charges08Desc = myReader["IM_Charges08Desc"].ToString();
                    objIns.Charges08Perc__IM_Charges08Perc = myReader["IM_Charges08Perc"].ToString();
                    objIns.Charges08Amt__IM_Charges08Amt = System.Convert.ToDouble(myReader["IM_Charges08Amt"].ToString());
                    objIns.Charges09Desc__IM_Charges09Desc = myReader["IM_Charges09Desc"].ToString();
                    objIns.Charges09Perc__IM_Charges09Perc = myReader["IM_Charges09Perc"].ToString();
                    objIns.Charges09Amt__IM_Charges09Amt = System.Convert.ToDouble(myReader["IM_Charges09Amt"].ToString());
                    objIns.Charges10Desc__IM_Charges10Desc = myReader["IM_Charges10Desc"].ToString();
                    objIns.Charges10Perc__IM_Charges10Perc = myReader["IM_Charges10Perc"].ToString();
                    objIns.Charges10Amt__IM_Charges10Amt = System.Convert.ToDouble(myReader["IM_Charges10Amt"].ToString());
                    objIns.TotalAmt04__IM_TotalAmt04 = System.Convert.ToDouble(myReader["IM_TotalAmt04"].ToString());
                    objIns.tax06Desc__IM_Tax06Desc = myReader["IM_Tax06Desc"].ToString();
                    objIns.Tax06Perc__IM_Tax06Perc = myReader["IM_Tax06Perc"].ToString();
                    objIns.Tax06Amt__IM_Tax06Amt = System.Convert.ToDouble(myReader["IM_Tax06Amt"].ToString());
                    objIns.tax07Desc__IM_Tax07Desc = myReader["IM_Tax07Desc"].ToString();
                    objIns.Tax07Perc__IM_Tax07Perc = myReader["IM_Tax07Perc"].ToString();
                    objIns.Tax07Amt__IM_Tax07Amt = System.Convert.ToDouble(myReader["IM_Tax07Amt"].ToString());
                    objIns.tax08Desc__IM_Tax08Desc = myReader["IM_Tax08Desc"].ToString();
                    objIns.Tax08Perc__IM_Tax08Perc = myReader["IM_Tax08Perc"].ToString();
                    objIns.Tax08Amt__IM_Tax08Amt = System.Convert.ToDouble(myReader["IM_Tax08Amt"].ToString());
                    objIns.tax09Desc__IM_Tax09Desc = myReader["IM_Tax09Desc"].ToString();
                    objIns.Tax09Perc__IM_Tax09Perc = myReader["IM_Tax09Perc"].ToString();
                    objIns.Tax09Amt__IM_Tax09Amt = System.Convert.ToDouble(myReader["IM_Tax09Amt"].ToString());
                    objIns.tax10Desc__IM_Tax10Desc = myReader["IM_Tax10Desc"].ToString();
                    objIns.Tax10Perc__IM_Tax10Perc = myReader["IM_Tax10Perc"].ToString();
                    objIns.Tax10Amt__IM_Tax10Amt = System.Convert.ToDouble(myReader["IM_Tax10Amt"].ToString());
                    objIns.TotalAmt05__IM_TotalAmt05 = System.Convert.ToDouble(myReader["IM_TotalAmt05"].ToString());
                    objIns.Charges11Desc__IM_Charges11Desc = myReader["IM_Charges11Desc"].ToString();
                    objIns.Charges11Perc__IM_Charges11Perc = myReader["IM_Charges11Perc"].ToString();
                    objIns.Charges11Amt__IM_Charges11Amt = System.Convert.ToDouble(myReader["IM_Charges11Amt"].ToString());
                    objIns.Charges12Desc__IM_Charges12Desc = myReader["IM_Charges12Desc"].ToString();
                    objIns.Charges12Perc__IM_Charges12Perc = myReader["IM_Charges12Perc"].ToString();
                    objIns.Charges12Amt__IM_Charges12Amt = System.Convert.ToDouble(myReader["IM_Charges12Amt"].ToString());
                    objIns.Charges13Desc__IM_Charges13Desc = myReader["IM_Charges13Desc"].ToString();
                    objIns.Charges13Perc__IM_Charges13Perc = myReader["IM_Charges13Perc"].ToString();
                    objIns.Charges13Amt__IM_Charges13Amt = System.Convert.ToDouble(myReader["IM_Charges13Amt"].ToString());
                    objIns.Charges14Desc__IM_Charges14Desc = myReader["IM_Charges14Desc"].ToString();
                    objIns.Charges14Perc__IM_Charges14Perc = myReader["IM_Charges14Perc"].ToString();
                    objIns.Charges14Amt__IM_Charges14Amt = System.Convert.ToDouble(myReader["IM_Charges14Amt"].ToString());
                    objIns.Charges15Desc__IM_Charges15Desc = myReader["IM_Charges15Desc"].ToString();
                    objIns.Charges15Perc__IM_Charges15Perc = myReader["IM_Charges15Perc"].ToString();
                    objIns.Charges15Amt__IM_Charges15Amt = System.Convert.ToDouble(myReader["IM_Charges15Amt"].ToString());
                    objIns.TotalAmt06__IM_TotalAmt06 = System.Convert.ToDouble(myReader["IM_TotalAmt06"].ToString());
                    // Round-off and bill amount are read before the receipt block because the
                    // derived values below depend on BillAmt.
                    objIns.RoundOff__IM_RndOff = System.Convert.ToDouble(myReader["IM_RndOff"].ToString());
                    objIns.BillAmt__IM_BillAmt = System.Convert.ToDouble(myReader["IM_BillAmt"].ToString());
                    objIns.PackingPaidFlag__IM_PackingPaidFlag = myReader["IM_PackingPaidFlag"].ToString();

                    // RcvdAmt is NULL when no reference row matched. In that case ReceivedAmount
                    // and ReceivedDate keep their initial values.
                    if ((myReader["RcvdAmt"] != null && myReader["RcvdAmt"].ToString() != ""))
                    {
                        objIns.ReceivedAmount = System.Convert.ToDouble(myReader["RcvdAmt"].ToString());
                        // R_date is read only inside the amount branch, so a receipt date is never
                        // set without an amount.
                        if ((myReader["R_date"] != null && myReader["R_date"].ToString() != ""))
                        {
                            objIns.ReceivedDate = System.Convert.ToDateTime(myReader["R_date"].ToString());
                        }
                    }
                    // Cleared is an exact double comparison of the bill and received amounts. For
                    // example, a bill of 1180 with 1180 received gives "T", while 1179.5 received
                    // gives "F".
                    if (objIns.BillAmt__IM_BillAmt == objIns.ReceivedAmount)
                    { objIns.ReceivedClear = "T"; }
                    else { objIns.ReceivedClear = "F"; }

                    // Pending is the plain difference and is not clamped: a bill of 1180 with 500
                    // received gives 680, and with 1200 received gives -20. With no receipts, it
                    // is the bill minus ReceivedAmount's initial value.
                    objIns.PendingAmount = objIns.BillAmt__IM_BillAmt - objIns.ReceivedAmount;

                    objIns.AddInStock__IM_AddInStock =myReader["IM_AddInStock"].ToString();
                    // VoucherId and PymtDays are unguarded, so a NULL in either makes the read
                    // fail.
                    objIns.VoucherId__IM_VoucherId =System.Convert.ToInt64(myReader["IM_VoucherId"].ToString());
                    objIns.PymtDays__IM_PymtDays = System.Convert.ToInt32(myReader["IM_PymtDays"].ToString());
                    objIns.PaymentRemarks__IM_PaymentRemarks = myReader["IM_PaymentRemarks"].ToString();
                    // A NULL challan id list leaves the field at its initial value instead of
                    // setting an empty string.
                    if ((myReader["IM_ChallanIds"] != null && myReader["IM_ChallanIds"].ToString() != ""))
                    {
                        objIns.ChallanId__IM_ChallanIds = myReader["IM_ChallanIds"].ToString();
                    }
                    objIns.Paid__IM_Paid = myReader["IM_Paid"].ToString();
                    objIns.Cleared__IM_Cleared = myReader["IM_Cleared"].ToString();

                    if ((myReader["IM_AgentCommPer"] != null && myReader["IM_AgentCommPer"].ToString() != ""))
                    {
                        objIns.AgentCommPer__IM_AgentCommPer = System.Convert.ToDouble(myReader["IM_AgentCommPer"].ToString());
                    }

                    // A missing received-challan flag is replaced by "N", so this field always
                    // comes back non-empty.
                    if ((myReader["IM_RcvdChallan"] != null && myReader["IM_RcvdChallan"].ToString() != ""))
                    {
                        objIns.RcvdChallan__IM_RcvdChallan = myReader["IM_RcvdChallan"].ToString();
                    }
                    else
                    { objIns.RcvdChallan__IM_RcvdChallan = "N"; }

                    objIns.DeliverdBy__IM_DeliverdBy = myReader["IM_DeliverdBy"].ToString();
                    // Discount percent is parsed as a double, unlike the charge and tax
                    // percentages above, which stay as text.
                    if ((myReader["IM_DiscPer"] != null && myReader["IM_DiscPer"].ToString() != ""))
                    {
                        objIns.DiscPer__IM_DiscPer = System.Convert.ToDouble(myReader["IM_DiscPer"].ToString());
                    }
                    // The nine charge amounts are unguarded and must all be non-NULL for the read
                    // to succeed.
                    objIns.Chrg1Amt__IM_Chrg1Amt = System.Convert.ToDouble(myReader["IM_Chrg1Amt"].ToString());
                    objIns.Chrg2Amt__IM_Chrg2Amt =System.Convert.ToDouble(myReader["IM_Chrg2Amt"].ToString());
                    objIns.Chrg3Amt__IM_Chrg3Amt = System.Convert.ToDouble(myReader["IM_Chrg3Amt"].ToString());
                    objIns.Chrg4Amt__IM_Chrg4Amt =System.Convert.ToDouble(myReader["IM_Chrg4Amt"].ToString());
                    objIns.Chrg5Amt__IM_Chrg5Amt =System.Convert.ToDouble(myReader["IM_Chrg5Amt"].ToString());
                    objIns.Chrg6Amt__IM_Chrg6Amt =System.Convert.ToDouble(myReader["IM_Chrg6Amt"].ToString());
                    objIns.Chrg7Amt__IM_Chrg7Amt =System.Convert.ToDouble(myReader["IM_Chrg7Amt"].ToString());
                    objIns.Chrg8Amt__IM_Chrg8Amt =System.Convert.ToDouble(myReader["IM_Chrg8Amt"].ToString());
                    objIns.Chrg9Amt__IM_Chrg9Amt = System.Convert.ToDouble(myReader["IM_Chrg9Amt"].ToString());
                    // A NULL order id leaves the field at its initial value.
                    if ((myReader["IM_OrderId"] != null && myReader["IM_OrderId"].ToString() != ""))
                    {
                        objIns.OrderId__IM_OrderId = System.Convert.ToInt64(myReader["IM_OrderId"].ToString());
                    }
                    objIns.PackinCharges__IM_PackingCharges = System.Convert.ToDouble(myReader["IM_PackingCharges"].ToString());
                    objIns.DeliveryCharges__IM_DeliveryCharges = System.Convert.ToDouble(myReader["IM_DeliveryCharges"].ToString());

                    // A missing delivery-paid flag defaults to "F", whereas PackingPaidFlag above
                    // has no such default and can come back empty.
                    if ((myReader["IM_DeliveryPaidFlag"] != null && myReader["IM_DeliveryPaidFlag"].ToString() != ""))
                    {
                        objIns.DeliveryPaidFlag__IM_DeliveryPaidFlag = myReader["IM_DeliveryPaidFlag"].ToString();
                    }
                    else
                    { objIns.DeliveryPaidFlag__IM_DeliveryPaidFlag = "F"; }
                }
                // Reached only when the loop finishes without an exception. The reader has to be
                // closed before the same MySql connection can run another command.
                myReader.Close();

                // Returns the object whether or not a row was read, so a caller can detect a
                // missing invoice only from fields still at their initial values, such as
                // Id__IM_Id.
                return objIns;
            }
            catch (Exception Ex)
            {
                // The message holds the runtime type name from GetType, the method name from
                // reflection, and the exception's message and source, for example "Err ~ InvoiceDL
                // ~  Read_InvoiceAgency()  :   ..." for this class.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + Ex.Message + " Source : " + Ex.Source + "";
                // The message box blocks the calling thread until the user dismisses it, so the
                // log entry is written only afterwards.
                MessageBox.Show(LogMessage);
                // The same text is written through the exception log of the shared oGlobal object.
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null marks failure, and callers must check for it before using the result, since
                // the no-row case returns an object instead.
                return null;
                
            }
        }

        #endregion
    }
}
