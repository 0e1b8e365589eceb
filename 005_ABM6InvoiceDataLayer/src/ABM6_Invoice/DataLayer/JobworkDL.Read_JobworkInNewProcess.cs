/*
 * Reads one jobwork record by its id and returns it as a Jobwork object, together with account
 * names, summed transaction quantities and the metres received under a reference id. The method
 * opens a reader connection through the class's objCmp into the shared cn field. It builds one
 * MySQL query and binds @Id and @RefId as parameters. It then copies the columns of the returned
 * row into a fresh Jobwork. On any exception it builds LogMessage, shows it in a message box,
 * writes it to the exception log through oGlobal and returns null instead of throwing.
 */
using LorraTor;
using System;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

using ABM6_Invoice.Defination;

namespace ABM6_Invoice.DataLayer
{
   public partial class JobworkDL
    {
        /// <summary>
        /// Id selects the jobwork_master row through IM_Id. RefId only feeds the received-quantity
        /// subquery. The result has three distinct outcomes that callers must tell apart: a filled
        /// object when a row matches, a default-valued Jobwork when no row matches, and null when
        /// any step throws.
        /// </summary>
        public Jobwork Read_JobworkInNewProcess(Int64 Id, Int64 RefId)
        {
            try
            {
                // The connection is stored in the class field cn, not in a local, and the command
                // below uses that shared connection.
                cn = objCmp.ConnectForReader(0);
                string strSql = "";
                Jobwork objRd_IM = new Jobwork();

                // The outer query wraps everything in a derived table JO so that the
                // received-metres subquery JI can be left-joined onto it. Because JO selects M.*
                // and TB.*, every IM_ column and the TB aliases are readable by name from the
                // reader.
                strSql = " select * from  ";
                // The same account_master table is joined three times under different aliases, so
                // the three names do not collide. WorkerName comes from the customer account (A),
                // SuppName from the supplier account (B) and SalesAcc from the sales account (D).
                strSql += " (select M.*,TB.*, A.Am_AccName WorkerName ,B.AM_AccName SuppName, C.AD_City City,D.AM_AccName SalesAcc  ";
                strSql += "  from jobwork_master M, account_master A, account_master B,account_detail C,account_master D ,";
                // TB sums the line quantities per IT_Id, one row per jobwork id. The aliases do
                // not match their source columns: InvQty sums IT_RMcut, Shrinkage sums IT_Cut,
                // ShinPer sums IT_Packing and Fold sums IT_InvQty. BillingQty is IT_Mtrs unsummed.
                strSql += "   (select IT_Mtrs BillingQty,sum(IT_RMmtrs) working,sum(IT_RMcut) InvQty,sum(IT_Cut) Shrinkage,  sum(IT_Packing) ShinPer, Sum(IT_InvQty) Fold, IT_Id  from jobwork_transaction group by IT_ID) TB   ";
                // These are inner joins. A master row with no matching customer, supplier,
                // account_detail or sales account row, or with no transaction lines in TB, yields
                // no row at all.
                strSql += " where  M.IM_CustId=A.AM_AccId  and M.IM_SuppId= B.Am_AccId  and M.IM_CustId = C.AD_AccId   ";
                strSql += " and M.IM_SalesAccId = D.AM_AccID and TB.IT_Id = M.IM_Id ";
                // @Id restricts JO to the one requested master record.
                strSql += " and M.IM_Id  = @Id ) JO";

                // JI sums IT_RMmtrs over all transaction lines carrying @RefId, excluding lines of
                // this record itself (IT_Id != @Id). It joins only when JO.IM_RefId equals that
                // reference. Example: Id=10, RefId=5, with lines for ids 11 (40) and 12 (25) under
                // ref 5 and id 10's own 30 also under ref 5, gives NetRcvd 65 if IM_RefId is 5.
                // Without the left join, a record with no other receipts would vanish from the
                // result.
                strSql += " left join (select  Sum(IT_RMmtrs) NetRcvd ,IT_RefId Id,IT_Id from jobwork_transaction where IT_REfId = @RefId and IT_Id != @Id) JI on  JO.IM_RefId = JI.Id ";


                MySqlCommand Cmd_IM = new MySqlCommand(strSql, cn);
                // @Id appears twice in the SQL text but is bound once; the same value serves both
                // places.
                Cmd_IM.Parameters.AddWithValue("@Id", Id);
                Cmd_IM.Parameters.AddWithValue("@RefId", RefId);
                MySqlDataReader Rd_IM = Cmd_IM.ExecuteReader();
                // Each pass overwrites the same object, so if the joins produce several rows the
                // values of the last row read are returned. If no row is returned, the loop never
                // runs and every property keeps its default.
                while (Rd_IM.Read())
                {
                    // Values are converted through their string form. A NULL column becomes "" and
                    // makes Convert or int.Parse throw a FormatException, which sends control to
                    // the catch block and makes the method return null. Only the date fields and
                    // NetRcvd below are guarded against this.
                    objRd_IM.Id__IM_Id = Convert.ToInt64(Rd_IM["IM_Id"].ToString());
                    objRd_IM.MacId__IM_MacId = Convert.ToInt32(Rd_IM["IM_MacId"].ToString());
                    objRd_IM.RecordId__IM_RecId = Convert.ToInt32(Rd_IM["IM_RecId"].ToString());
                    objRd_IM.UserId__IM_UserId = Convert.ToInt32(Rd_IM["IM_UserId"].ToString());
                    objRd_IM.Type__IM_Type = Rd_IM["IM_Type"].ToString();
                    objRd_IM.Prefix__IM_Prefix = Rd_IM["IM_Prefix"].ToString();
                    objRd_IM.Suffix__IM_Suffix = Rd_IM["IM_Suffix"].ToString();
                    objRd_IM.InvNo__IM_InvNo = Convert.ToInt32(Rd_IM["IM_InvNo"].ToString());
                    // A NULL date reads as DBNull, whose string is empty. The empty-string test is
                    // what skips the assignment, leaving Date at its default value rather than
                    // failing the whole read.
                    if (Rd_IM["IM_Date"] != null && Rd_IM["IM_Date"].ToString() != "")
                    {
                        objRd_IM.Date__IM_Date = Convert.ToDateTime(Rd_IM["IM_Date"].ToString());
                    }
                    objRd_IM.InvoiceNumber__IM_InvoiceNo = Rd_IM["IM_InvoiceNo"].ToString();
                    if (Rd_IM["IM_EntryDate"] != null && Rd_IM["IM_EntryDate"].ToString() != "")
                    {
                        objRd_IM.EntryDate__IM_EntryDate = Convert.ToDateTime(Rd_IM["IM_EntryDate"].ToString());
                    }
                    objRd_IM.OrderNo__IM_OrderNo = Rd_IM["IM_OrderNo"].ToString();
                    objRd_IM.ChallanNo__IM_ChallanNo = Rd_IM["IM_ChallanNo"].ToString();
                    if (Rd_IM["IM_ChallanDate"] != null && Rd_IM["IM_ChallanDate"].ToString() != "")
                    {
                        objRd_IM.ChallanDate__IM_ChallanDate = Convert.ToDateTime(Rd_IM["IM_ChallanDate"].ToString());
                    }
                    objRd_IM.LRNo__IM_LRNo = Rd_IM["IM_LRNo"].ToString();
                    if (Rd_IM["IM_LRDate"] != null && Rd_IM["IM_LRDate"].ToString() != "")
                    {
                        objRd_IM.LRDate__IM_LRDate = Convert.ToDateTime(Rd_IM["IM_LRDate"].ToString());
                    }
                    objRd_IM.CustRefNo__IM_CustRefNo = Rd_IM["IM_CustRefNo"].ToString();
                    objRd_IM.OtherRef__IM_OtherRef = Rd_IM["IM_OtherRef"].ToString();
                    objRd_IM.BaleNo__IM_BaleNo = Rd_IM["IM_BaleNo"].ToString();
                    if (Rd_IM["IM_OrderDate"] != null && Rd_IM["IM_OrderDate"].ToString() != "")
                    {
                        objRd_IM.OrderDate__IM_OrderDate = Convert.ToDateTime(Rd_IM["IM_OrderDate"].ToString());
                    }
                    // int.Parse behaves like Convert.ToInt32 here. Both throw on an empty string
                    // from a NULL column.
                    objRd_IM.NoOFBale__IM_NoOfBale = int.Parse(Rd_IM["IM_NoOfBale"].ToString());
                    objRd_IM.CashCredit__IM_CashCredit = Rd_IM["IM_CashCredit"].ToString();
                    objRd_IM.PartyId__IM_CPartyId = Convert.ToInt32(Rd_IM["IM_CPartyId"].ToString());
                    objRd_IM.CustomerAdd__IM_CustAdd = Rd_IM["IM_CustAdd"].ToString();
                    objRd_IM.CustomerId__IM_CustId = int.Parse(Rd_IM["IM_CustId"].ToString());
                    // CustName is filled from WorkerName, the name of the account joined on
                    // IM_CustId.
                    objRd_IM.CustName = Rd_IM["WorkerName"].ToString();

                    // Both party ids go through Convert.ToInt32, so a value outside the Int32
                    // range throws and the method returns null.
                    objRd_IM.SuppPartyId__IM_SPartyId = Convert.ToInt32(Rd_IM["IM_SPartyId"].ToString());

                    objRd_IM.SalesAccName = Rd_IM["SalesAcc"].ToString();
                    objRd_IM.SalesAccId__IM_SalesAccId = Convert.ToInt32(Rd_IM["IM_SalesAccId"].ToString());
                    objRd_IM.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(Rd_IM["IM_SalesDrAccId"].ToString());
                    objRd_IM.SuppId__IM_SuppId = Convert.ToInt32(Rd_IM["IM_SuppId"].ToString());
                    objRd_IM.SuppName = Rd_IM["SuppName"].ToString();
                    objRd_IM.SubAgentId__IM_SubAgentId = Convert.ToInt32(Rd_IM["IM_SubAgentId"].ToString());
                    objRd_IM.HasteId__IM_HasteId = Convert.ToInt32(Rd_IM["IM_HasteId"].ToString());
                    objRd_IM.TransportName__IM_Transport = Rd_IM["IM_Transport"].ToString();

                    objRd_IM.From__IM_From = Rd_IM["IM_From"].ToString();
                    objRd_IM.To__IM_To = Rd_IM["IM_To"].ToString();
                    objRd_IM.DeliveryAt__IM_DeliveryAt = Rd_IM["IM_DeliveryAt"].ToString();
                    objRd_IM.Freight__IM_Freight = Rd_IM["IM_Freight"].ToString();
                    objRd_IM.Weight__IM_Weight = Rd_IM["IM_Weight"].ToString();
                    objRd_IM.Courier__IM_Courier = Rd_IM["IM_Courier"].ToString();
                    objRd_IM.Insurance__IM_Insurance = Rd_IM["IM_Insurance"].ToString();
                    objRd_IM.Rno__IM_RNo = Rd_IM["IM_Rno"].ToString();
                    objRd_IM.Remarks1__IM_Remarks1 = Rd_IM["IM_Remarks1"].ToString();
                    objRd_IM.Remarks2__IM_Remarks2 = Rd_IM["IM_Remarks2"].ToString();
                    objRd_IM.Remarks3__IM_Remarks3 = Rd_IM["IM_Remarks3"].ToString();
                    objRd_IM.Note1__IM_Note1 = Rd_IM["IM_Note1"].ToString();
                    objRd_IM.Note2__IM_Note2 = Rd_IM["IM_Note2"].ToString();
                    objRd_IM.Note3__IM_Note3 = Rd_IM["IM_Note3"].ToString();
                    // Charge and tax amounts and totals are parsed as doubles, while their
                    // percentages and descriptions are kept as plain strings. A NULL in any amount
                    // column fails the read; a NULL percentage just becomes an empty string.
                    objRd_IM.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(Rd_IM["IM_TotalAmt01"].ToString());
                    objRd_IM.Charges01Desc__IM_Charges01Desc = Rd_IM["IM_Charges01Desc"].ToString();
                    objRd_IM.Charges01Perc__IM_Charges01Perc = Rd_IM["IM_Charges01Perc"].ToString();
                    objRd_IM.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(Rd_IM["IM_Charges01Amt"].ToString());
                    objRd_IM.Charges02Desc__IM_Charges02Desc = Rd_IM["IM_Charges02Desc"].ToString();
                    objRd_IM.Charges02Perc__IM_Charges02Perc = Rd_IM["IM_Charges02Perc"].ToString();
                    objRd_IM.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(Rd_IM["IM_Charges02Amt"].ToString());
                    objRd_IM.Charges03Desc__IM_Charges03Desc = Rd_IM["IM_Charges03Desc"].ToString();
                    objRd_IM.Charges03Perc__IM_Charges03Perc = Rd_IM["IM_Charges03Perc"].ToString();
                    objRd_IM.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(Rd_IM["IM_Charges03Amt"].ToString());
                    objRd_IM.Charges04Desc__IM_Charges04Desc = Rd_IM["IM_Charges04Desc"].ToString();
                    objRd_IM.Charges04Perc__IM_Charges04Perc = Rd_IM["IM_Charges04Perc"].ToString();
                    objRd_IM.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(Rd_IM["IM_Charges04Amt"].ToString());
                    objRd_IM.Charges05Desc__IM_Charges05Desc = Rd_IM["IM_Charges05Desc"].ToString();
                    objRd_IM.Charges05Perc__IM_Charges05Perc = Rd_IM["IM_Charges05Perc"].ToString();
                    objRd_IM.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(Rd_IM["IM_Charges05Amt"].ToString());
                    objRd_IM.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(Rd_IM["IM_TotalAmt02"].ToString());
                    objRd_IM.Tax01Desc__IM_Tax01Desc = Rd_IM["IM_Tax01Desc"].ToString();
                    objRd_IM.Tax01Perc__IM_Tax01Perc = Rd_IM["IM_Tax01Perc"].ToString();
                    objRd_IM.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(Rd_IM["IM_Tax01Amt"].ToString());
                    objRd_IM.Tax02Desc__IM_Tax02Desc = Rd_IM["IM_Tax02Desc"].ToString();
                    objRd_IM.Tax02Perc__IM_Tax02Perc = Rd_IM["IM_Tax02Perc"].ToString();
                    objRd_IM.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(Rd_IM["IM_Tax02Amt"].ToString());
                    objRd_IM.Tax03Des__IM_Tax03Desc = Rd_IM["IM_Tax03Desc"].ToString();
                    objRd_IM.Tax03Perc__IM_Tax03Perc = Rd_IM["IM_Tax03Perc"].ToString();
                    objRd_IM.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(Rd_IM["IM_Tax03Amt"].ToString());
                    objRd_IM.Tax04Desc__IM_Tax04Desc = Rd_IM["IM_Tax04Desc"].ToString();
                    objRd_IM.Tax04Perc__IM_Tax04Perc = Rd_IM["IM_Tax04Perc"].ToString();
                    objRd_IM.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(Rd_IM["IM_Tax04Amt"].ToString());
                    objRd_IM.Tax05Desc__IM_Tax05Desc = Rd_IM["IM_Tax05Desc"].ToString();
                    objRd_IM.Tax05Perc__IM_Tax05Perc = Rd_IM["IM_Tax05Perc"].ToString();
                    objRd_IM.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(Rd_IM["IM_Tax05Amt"].ToString());
                    objRd_IM.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(Rd_IM["IM_TotalAmt03"].ToString());
                    objRd_IM.Charges06Desc__IM_Charges06Desc = Rd_IM["IM_Charges06Desc"].ToString();
                    objRd_IM.Charges06Perc__IM_Charges06Perc = Rd_IM["IM_Charges06Perc"].ToString();
                    objRd_IM.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(Rd_IM["IM_Charges06Amt"].ToString());
                    objRd_IM.Charges07Desc__IM_Charges07Desc = Rd_IM["IM_Charges07Desc"].ToString();
                    objRd_IM.Charges07Perc__IM_Charges07Perc = Rd_IM["IM_Charges07Perc"].ToString();
                    objRd_IM.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(Rd_IM["IM_Charges07Amt"].ToString());
                    objRd_IM.Charges08Desc__IM_Charges08Desc = Rd_IM["IM_Charges08Desc"].ToString();
                    objRd_IM.Charges08Perc__IM_Charges08Perc = Rd_IM["IM_Charges08Perc"].ToString();
                    objRd_IM.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(Rd_IM["IM_Charges08Amt"].ToString());
                    objRd_IM.Charges09Desc__IM_Charges09Desc = Rd_IM["IM_Charges09Desc"].ToString();
                    objRd_IM.Charges09Perc__IM_Charges09Perc = Rd_IM["IM_Charges09Perc"].ToString();
                    objRd_IM.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(Rd_IM["IM_Charges09Amt"].ToString());
                    objRd_IM.Charges10Desc__IM_Charges10Desc = Rd_IM["IM_Charges10Desc"].ToString();
                    objRd_IM.Charges10Perc__IM_Charges10Perc = Rd_IM["IM_Charges10Perc"].ToString();
                    objRd_IM.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(Rd_IM["IM_Charges10Amt"].ToString());
                    objRd_IM.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(Rd_IM["IM_TotalAmt04"].ToString());
                    objRd_IM.tax06Desc__IM_Tax06Desc = Rd_IM["IM_Tax06Desc"].ToString();
                    objRd_IM.Tax06Perc__IM_Tax06Perc = Rd_IM["IM_Tax06Perc"].ToString();
                    objRd_IM.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(Rd_IM["IM_Tax06Amt"].ToString());
                    objRd_IM.tax07Desc__IM_Tax07Desc = Rd_IM["IM_Tax07Desc"].ToString();
                    objRd_IM.Tax07Perc__IM_Tax07Perc = Rd_IM["IM_Tax07Perc"].ToString();
                    objRd_IM.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(Rd_IM["IM_Tax07Amt"].ToString());
                    objRd_IM.tax08Desc__IM_Tax08Desc = Rd_IM["IM_Tax08Desc"].ToString();
                    objRd_IM.Tax08Perc__IM_Tax08Perc = Rd_IM["IM_Tax08Perc"].ToString();
                    objRd_IM.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(Rd_IM["IM_Tax08Amt"].ToString());
                    objRd_IM.tax09Desc__IM_Tax09Desc = Rd_IM["IM_Tax09Desc"].ToString();
                    objRd_IM.Tax09Perc__IM_Tax09Perc = Rd_IM["IM_Tax09Perc"].ToString();
                    objRd_IM.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(Rd_IM["IM_Tax09Amt"].ToString());
                    objRd_IM.tax10Desc__IM_Tax10Desc = Rd_IM["IM_Tax10Desc"].ToString();
                    objRd_IM.Tax10Perc__IM_Tax10Perc = Rd_IM["IM_Tax10Perc"].ToString();
                    objRd_IM.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(Rd_IM["IM_Tax10Amt"].ToString());
                    objRd_IM.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(Rd_IM["IM_TotalAmt05"].ToString());
                    objRd_IM.Charges11Desc__IM_Charges11Desc = Rd_IM["IM_Charges11Desc"].ToString();
                    objRd_IM.Charges11Perc__IM_Charges11Perc = Rd_IM["IM_Charges11Perc"].ToString();
                    objRd_IM.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(Rd_IM["IM_Charges11Amt"].ToString());
                    objRd_IM.Charges12Desc__IM_Charges12Desc = Rd_IM["IM_Charges12Desc"].ToString();
                    objRd_IM.Charges12Perc__IM_Charges12Perc = Rd_IM["IM_Charges12Perc"].ToString();
                    objRd_IM.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(Rd_IM["IM_Charges12Amt"].ToString());
                    objRd_IM.Charges13Desc__IM_Charges13Desc = Rd_IM["IM_Charges13Desc"].ToString();
                    objRd_IM.Charges13Perc__IM_Charges13Perc = Rd_IM["IM_Charges13Perc"].ToString();
                    objRd_IM.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(Rd_IM["IM_Charges13Amt"].ToString());
                    objRd_IM.Charges14Desc__IM_Charges14Desc = Rd_IM["IM_Charges14Desc"].ToString();
                    objRd_IM.Charges14Perc__IM_Charges14Perc = Rd_IM["IM_Charges14Perc"].ToString();
                    objRd_IM.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(Rd_IM["IM_Charges14Amt"].ToString());
                    objRd_IM.Charges15Desc__IM_Charges15Desc = Rd_IM["IM_Charges15Desc"].ToString();
                    objRd_IM.Charges15Perc__IM_Charges15Perc = Rd_IM["IM_Charges15Perc"].ToString();
                    objRd_IM.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(Rd_IM["IM_Charges15Amt"].ToString());
                    objRd_IM.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(Rd_IM["IM_TotalAmt06"].ToString());

                    // Converting through ToString uses the current culture's number format, so the
                    // decimal separator of the running machine affects how these values parse.
                    objRd_IM.RoundOff__IM_RndOff = Convert.ToDouble(Rd_IM["IM_RndOff"].ToString());
                    objRd_IM.BillAmt__IM_BillAmt = Convert.ToDouble(Rd_IM["IM_BillAmt"].ToString());
                    // IM_RefId is read as Int64, matching the RefId parameter type. It is the
                    // column JI is joined on.
                    objRd_IM.RefId__IM_RefId = Convert.ToInt64(Rd_IM["IM_RefId"].ToString());
                    objRd_IM.AddInStock__IM_AddInStock = Rd_IM["IM_AddInStock"].ToString();
                    // VoucherId is Int64 like IM_Id and IM_RefId. The other id columns above are
                    // read as Int32.
                    objRd_IM.VoucherId__IM_VoucherId = Convert.ToInt64(Rd_IM["IM_VoucherId"].ToString());
                    objRd_IM.PymtDays__IM_PymtDays = Convert.ToInt32(Rd_IM["IM_PymtDays"].ToString());
                    objRd_IM.PaymentRemarks__IM_PaymentRemarks = Rd_IM["IM_PaymentRemarks"].ToString();
                    objRd_IM.ChallanId__IM_ChallanIds = Rd_IM["IM_ChallanIds"].ToString();
                    objRd_IM.Paid__IM_Paid = Rd_IM["IM_Paid"].ToString();
                    objRd_IM.Cleared__IM_Cleared = Rd_IM["IM_Cleared"].ToString();

                    // NetRcvd is NULL when no other lines carry @RefId, or when IM_RefId differs
                    // from @RefId so the left join finds nothing. In that case NetRcvdQty keeps
                    // its default.
                    if (Rd_IM["NetRcvd"] != null && Rd_IM["NetRcvd"].ToString() != "")
                    {
                        objRd_IM.NetRcvdQty = Convert.ToDouble(Rd_IM["NetRcvd"].ToString());
                    }

                    // These come from TB, so a record with transaction lines always has them. Note
                    // the alias-to-property mapping: BillingQty goes to Mtrs, working (summed
                    // IT_RMmtrs) to WorkingQty, ShinPer (summed IT_Packing) to ShrinkagePer, and
                    // Fold (summed IT_InvQty) to FoldQty.
                    objRd_IM.Mtrs =Convert.ToDouble( Rd_IM["BillingQty"].ToString());
                    objRd_IM.WorkingQty = Convert.ToDouble(Rd_IM["working"].ToString());
                    objRd_IM.InvQty = Convert.ToDouble(Rd_IM["InvQty"].ToString());
                    objRd_IM.Shrinkage = Convert.ToDouble(Rd_IM["Shrinkage"].ToString());
                    objRd_IM.ShrinkagePer = Convert.ToDouble(Rd_IM["ShinPer"].ToString());

                    objRd_IM.FoldQty =Convert.ToDouble( Rd_IM["Fold"].ToString());
                }
                // The reader is closed before returning so that the shared connection cn can serve
                // another reader.
                Rd_IM.Close();
                return objRd_IM;
            }
            catch (Exception ex)
            {
                // Example text: "Err ~ JobworkDL ~  Read_JobworkInNewProcess()  :   <message>
                // Source : <source>". The type name comes from the runtime object and the method
                // name from reflection.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source ;
                // The message box blocks the calling thread until it is dismissed. The log write
                // below therefore happens only after the user closes it.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning null signals failure; an empty Jobwork means no matching row. Callers
                // should check for null before reading any property.
                return null;
            }
        }
    }
}
