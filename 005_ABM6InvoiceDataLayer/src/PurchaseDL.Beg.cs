/*
 * Loads one purchase jobwork record from MySQL by its IM_Id into a Purchase object, along with the
 * account names of its customer, supplier, sales account and agent, the customer's city, and a
 * total summed from the reference table. The method opens a reader connection into the class-level
 * cn, runs a single parameterised query and copies each column into the matching Purchase
 * property. It then derives the pending amount and the received-clear flag, and asks Read_RcvdMTrs
 * for the received quantity. It returns an empty Purchase when no row matches, and null after
 * showing and logging the error when anything throws.
 */
using System;
using System.Data.SqlClient;
using System.Data.OleDb;
 
using LorraTor;
using ABM6_Invoice.Defination;
using MySql.Data.MySqlClient;

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        /// <summary>
        /// Returns the Purchase whose IM_Id equals Id. The result has three states: a filled object
        /// when the query returns a row, a default-valued object when it returns none, and null
        /// when any step throws. Callers can tell "not found" from "failed" only by the null.
        /// </summary>
        public Purchase Read_Jobwork_MILEVIA(long Id)
        {
            try
            {
                // The connection is stored in the class-level cn, which the MySqlCommand below is
                // built on. This assignment must happen before the command is created.
                cn = objCmp.ConnectForReader(0);

                Purchase objData = new Purchase();

                string SQRY = "";

                // The outer select wraps the joined master row as A so that the reference totals
                // can be left-joined onto it by IM_Id.
                SQRY = "select * from (";
                // The four account_master aliases each give one name: A gives CustName, B gives
                // SalesAccName, AS1 gives SuppName and C gives AgentName. D supplies City from the
                // customer's account_detail row.
                SQRY += "  select M.*, A.Am_AccName CustName, B.Am_AccName SalesAccName,AS1.AM_AccName SuppName,C.AM_AccName AgentName,D.AD_City City ";
                SQRY += "  from purchase_master M, account_master A , account_master B,account_master C,account_detail D,account_master AS1";
                // These are inner joins written in the where clause. The purchase row comes back
                // only if its customer, supplier, sales account and agent ids all exist in
                // account_master and the customer has an account_detail row. If any one is
                // missing, the reader returns no row and the method returns an empty Purchase.
                SQRY += " where  M.IM_CustId=A.AM_AccId and AS1.AM_AccID = M.IM_SuppId  and M.IM_SalesAccId= B.AM_AccId  and M.IM_AgentId = C.AM_AccID  and A.Am_AccID = D.AD_AccId  ";
                SQRY += " and M.IM_Id = @Id ";
                // The sum has no group by, so the subquery always yields exactly one row. With no
                // matching reference rows, RcvdAmt and R_RefId are NULL, the left join matches
                // nothing, and the B columns reach the reader as NULL. Two matching rows of 500
                // and 300 give RcvdAmt 800.
                SQRY += " ) A left join (select sum(R_Amt) RcvdAmt,R_date,R_RefId from reference where     R_RefType in ('P','PO')  and R_RefId=@Id ) B on B.R_RefId = A.IM_Id; ";

                MySqlCommand obj = new MySqlCommand(SQRY, cn);
                // One parameter value serves both @Id placeholders: the master filter and the
                // reference filter. Id is bound as a parameter rather than joined into the SQL
                // text.
                obj.Parameters.AddWithValue("@Id", Id);
                MySqlDataReader oData = obj.ExecuteReader();

                // Each row overwrites the same objData, so the last row read wins. For example, a
                // customer with two account_detail rows yields two rows for one IM_Id, and the
                // City of the second one is kept.
                while (oData.Read())
                {
                    // Columns converted directly, without the emptiness guard, must be non-NULL
                    // and parseable. A NULL reaches Convert as an empty string, which throws and
                    // sends control to the catch block, so the method returns null.
                    objData.Id__IM_Id = Convert.ToInt64(oData["IM_Id"].ToString());
                    objData.MacId__IM_MacId = Convert.ToInt32(oData["IM_MacId"].ToString());
                    objData.RecordId__IM_RecId = Convert.ToInt32(oData["IM_RecId"].ToString());
                    objData.UserId__IM_UserId = Convert.ToInt32(oData["IM_UserId"].ToString());
                    objData.Type__IM_Type = oData["IM_Type"].ToString();
                    // The reader indexer gives DBNull.Value for SQL NULL rather than null.
                    // DBNull.Value turns into an empty string, so the inner "" test is what skips
                    // NULLs. A skipped property keeps the value the Purchase already held.
                    if (oData["IM_TaxTypeId"] != null)
                    {
                        if (oData["IM_TaxTypeId"].ToString() != "")
                        {
                            objData.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(oData["IM_TaxTypeId"].ToString());
                        }
                    }

                    if (oData["IM_InvoiceTypeId"] != null)
                    {
                        if (oData["IM_InvoiceTypeId"].ToString() != "")
                        {
                            objData.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(oData["IM_InvoiceTypeId"].ToString());
                        }
                    }

                    objData.Prefix__IM_Prefix = oData["IM_Prefix"].ToString();
                    objData.Suffix__IM_Suffix = oData["IM_Suffix"].ToString();
                    // InvNo is parsed as Int32. A value outside the Int32 range throws and ends in
                    // the catch block.
                    objData.InvNo__IM_InvNo = Convert.ToInt32(oData["IM_InvNo"].ToString());
                    if (oData["IM_Date"] != null)
                    {
                        if (oData["IM_Date"].ToString() != "")
                        {
                            // The date goes through ToString and back through Convert.ToDateTime,
                            // both under the current culture, so the round trip stays consistent
                            // on one machine.
                            objData.Date__IM_Date = Convert.ToDateTime(oData["IM_Date"].ToString());
                        }
                    }

                    objData.InvoiceNumber__IM_InvoiceNo = oData["IM_InvoiceNo"].ToString();
                    if (oData["IM_EntryDate"] != null)
                    {
                        if (oData["IM_EntryDate"].ToString() != "")
                        {
                            objData.EntryDate__IM_EntryDate = Convert.ToDateTime(oData["IM_EntryDate"].ToString());
                        }
                    }

                    objData.OrderNo__IM_OrderNo = oData["IM_OrderNo"].ToString();
                    if (oData["IM_OrderDate"] != null)
                    {
                        if (oData["IM_OrderDate"].ToString() != "")
                        {
                            objData.OrderDate__IM_OrderDate = Convert.ToDateTime(oData["IM_OrderDate"].ToString());
                        }
                    }

                    objData.ChallanNo__IM_ChallanNo = oData["IM_ChallanNo"].ToString();
                    if (oData["IM_ChallanDate"] != null)
                    {
                        if (oData["IM_ChallanDate"].ToString() != "")
                        {
                            objData.ChallanDate__IM_ChallanDate = Convert.ToDateTime(oData["IM_ChallanDate"].ToString());
                        }
                    }

                    objData.LRNo__IM_LRNo = oData["IM_LRNo"].ToString();
                    if (oData["IM_LRDate"] != null)
                    {
                        if (oData["IM_LRDate"].ToString() != "")
                        {
                            objData.LRDate__IM_LRDate = Convert.ToDateTime(oData["IM_LRDate"].ToString());
                        }
                    }

                    objData.CustRefNo__IM_CustRefNo = oData["IM_CustRefNo"].ToString();
                    objData.OtherRef__IM_OtherRef = oData["IM_OtherRef"].ToString();
                    objData.BaleNo__IM_BaleNo = oData["IM_BaleNo"].ToString();
                    // NoOfBale, the party, customer, supplier and order ids below are converted
                    // without a guard. Each must hold a number in every stored row.
                    objData.NoOFBale__IM_NoOfBale = Convert.ToInt32(oData["IM_NoOfBale"].ToString());
                    objData.CashCredit__IM_CashCredit = oData["IM_CashCredit"].ToString();
                    objData.PartyId__IM_CPartyId = Convert.ToInt32(oData["IM_CPartyId"].ToString());
                    objData.CustomerId__IM_CustId = Convert.ToInt32(oData["IM_CustId"].ToString());
                    // CustName is the alias from account_master A, matched on IM_CustId, not a
                    // column of purchase_master.
                    objData.CustName = oData["CustName"].ToString();
                    objData.CustomerAdd__IM_CustAdd = oData["IM_CustAdd"].ToString();
                    objData.SuppPartyId__IM_SPartyId = Convert.ToInt32(oData["IM_SPartyId"].ToString());
                    objData.SuppId__IM_SuppId = Convert.ToInt32(oData["IM_SuppId"].ToString());
                    objData.OrderId__IM_OrderId = Convert.ToInt64(oData["IM_OrderId"].ToString());
                    // SuppName comes from alias AS1, matched on IM_SuppId.
                    objData.SuppName = oData["SuppName"].ToString();
                    objData.SalesAccId__IM_SalesAccId = Convert.ToInt32(oData["IM_SalesAccId"].ToString());
                    // SalesAccName comes from alias B, matched on IM_SalesAccId.
                    objData.SalesAccName = oData["SalesAccName"].ToString();
                    // Both tax account ids are optional. When they are NULL or empty, the Purchase
                    // keeps its existing Tax1AccId and Tax2AccId.
                    if (oData["IM_Tax1AccId"] != null)
                    {

                        if (oData["IM_Tax1AccId"].ToString() != "")
                        {
                            objData.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(oData["IM_Tax1AccId"].ToString());
                        }
                    }

                    if (oData["IM_Tax2AccId"] != null)
                    {

                        if (oData["IM_Tax2AccId"].ToString() != "")
                        {
                            objData.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(oData["IM_Tax2AccId"].ToString());
                        }
                    }
                    objData.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(oData["IM_SalesDrAccId"].ToString());
                    objData.AgentId__IM_AgentId = Convert.ToInt32(oData["IM_AgentId"].ToString());
                    // AgentName comes from alias C, and City from the customer's account_detail
                    // row, not the agent's.
                    objData.AgentName = oData["AgentName"].ToString();
                    objData.City = oData["City"].ToString();
                    // SubAgentId and HasteId are parsed as integers without a guard, so they must
                    // be non-NULL.
                    objData.SubAgentId__IM_SubAgentId = Convert.ToInt32(oData["IM_SubAgentId"].ToString());
                    objData.HasteId__IM_HasteId = Convert.ToInt32(oData["IM_HasteId"].ToString());
                    objData.TransportName__IM_Transport = oData["IM_Transport"].ToString();
                    objData.From__IM_From = oData["IM_From"].ToString();
                    objData.To__IM_To = oData["IM_To"].ToString();
                    objData.DeliveryAt__IM_DeliveryAt = oData["IM_DeliveryAt"].ToString();
                    objData.Freight__IM_Freight = oData["IM_Freight"].ToString();
                    objData.Weight__IM_Weight = oData["IM_Weight"].ToString();
                    objData.Courier__IM_Courier = oData["IM_Courier"].ToString();
                    objData.Insurance__IM_Insurance = oData["IM_Insurance"].ToString();
                    objData.Rno__IM_RNo = oData["IM_Rno"].ToString();
                    objData.Remarks1__IM_Remarks1 = oData["IM_Remarks1"].ToString();
                    objData.Remarks2__IM_Remarks2 = oData["IM_Remarks2"].ToString();
                    objData.Remarks3__IM_Remarks3 = oData["IM_Remarks3"].ToString();
                    objData.Note1__IM_Note1 = oData["IM_Note1"].ToString();
                    objData.Note2__IM_Note2 = oData["IM_Note2"].ToString();
                    objData.Note3__IM_Note3 = oData["IM_Note3"].ToString();
                    objData.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(oData["IM_TotalAmt01"].ToString());
                    objData.Charges01Desc__IM_Charges01Desc = oData["IM_Charges01Desc"].ToString();
                    // The Perc columns are copied as text and are never parsed, so any stored
                    // format passes through unchanged.
                    objData.Charges01Perc__IM_Charges01Perc = oData["IM_Charges01Perc"].ToString();
                    objData.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(oData["IM_Charges01Amt"].ToString());
                    objData.Charges02Desc__IM_Charges02Desc = oData["IM_Charges02Desc"].ToString();
                    objData.Charges02Perc__IM_Charges02Perc = oData["IM_Charges02Perc"].ToString();
                    objData.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(oData["IM_Charges02Amt"].ToString());
                    objData.Charges03Desc__IM_Charges03Desc = oData["IM_Charges03Desc"].ToString();
                    objData.Charges03Perc__IM_Charges03Perc = oData["IM_Charges03Perc"].ToString();
                    objData.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(oData["IM_Charges03Amt"].ToString());
                    objData.Charges04Desc__IM_Charges04Desc = oData["IM_Charges04Desc"].ToString();
                    objData.Charges04Perc__IM_Charges04Perc = oData["IM_Charges04Perc"].ToString();
                    objData.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(oData["IM_Charges04Amt"].ToString());
                    objData.Charges05Desc__IM_Charges05Desc = oData["IM_Charges05Desc"].ToString();
                    objData.Charges05Perc__IM_Charges05Perc = oData["IM_Charges05Perc"].ToString();
                    objData.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(oData["IM_Charges05Amt"].ToString());
                    // TotalAmt02 through TotalAmt06 are each read as stored. None of them is
                    // recomputed here from the charge and tax amounts.
                    objData.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(oData["IM_TotalAmt02"].ToString());
                    objData.Tax01Desc__IM_Tax01Desc = oData["IM_Tax01Desc"].ToString();
                    objData.Tax01Perc__IM_Tax01Perc = oData["IM_Tax01Perc"].ToString();
                    objData.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(oData["IM_Tax01Amt"].ToString());
                    objData.Tax02Desc__IM_Tax02Desc = oData["IM_Tax02Desc"].ToString();
                    objData.Tax02Perc__IM_Tax02Perc = oData["IM_Tax02Perc"].ToString();
                    objData.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(oData["IM_Tax02Amt"].ToString());
                    objData.Tax03Des__IM_Tax03Desc = oData["IM_Tax03Desc"].ToString();
                    objData.Tax03Perc__IM_Tax03Perc = oData["IM_Tax03Perc"].ToString();
                    objData.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(oData["IM_Tax03Amt"].ToString());
                    objData.Tax04Desc__IM_Tax04Desc = oData["IM_Tax04Desc"].ToString();
                    objData.Tax04Perc__IM_Tax04Perc = oData["IM_Tax04Perc"].ToString();
                    objData.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(oData["IM_Tax04Amt"].ToString());
                    objData.Tax05Desc__IM_Tax05Desc = oData["IM_Tax05Desc"].ToString();
                    objData.Tax05Perc__IM_Tax05Perc = oData["IM_Tax05Perc"].ToString();
                    objData.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(oData["IM_Tax05Amt"].ToString());
                    objData.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(oData["IM_TotalAmt03"].ToString());
                    objData.Charges06Desc__IM_Charges06Desc = oData["IM_Charges06Desc"].ToString();
                    objData.Charges06Perc__IM_Charges06Perc = oData["IM_Charges06Perc"].ToString();
                    objData.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(oData["IM_Charges06Amt"].ToString());
                    objData.Charges07Desc__IM_Charges07Desc = oData["IM_Charges07Desc"].ToString();
                    objData.Charges07Perc__IM_Charges07Perc = oData["IM_Charges07Perc"].ToString();
                    objData.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(oData["IM_Charges07Amt"].ToString());
                    objData.Charges08Desc__IM_Charges08Desc = oData["IM_Charges08Desc"].ToString();
                    objData.Charges08Perc__IM_Charges08Perc = oData["IM_Charges08Perc"].ToString();
                    objData.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(oData["IM_Charges08Amt"].ToString());
                    objData.Charges09Desc__IM_Charges09Desc = oData["IM_Charges09Desc"].ToString();
                    objData.Charges09Perc__IM_Charges09Perc = oData["IM_Charges09Perc"].ToString();
                    objData.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(oData["IM_Charges09Amt"].ToString());
                    objData.Charges10Desc__IM_Charges10Desc = oData["IM_Charges10Desc"].ToString();
                    objData.Charges10Perc__IM_Charges10Perc = oData["IM_Charges10Perc"].ToString();
                    objData.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(oData["IM_Charges10Amt"].ToString());
                    objData.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(oData["IM_TotalAmt04"].ToString());
                    // The Tax06 to Tax10 descriptions go into properties spelled with a lowercase
                    // t.
                    objData.tax06Desc__IM_Tax06Desc = oData["IM_Tax06Desc"].ToString();
                    objData.Tax06Perc__IM_Tax06Perc = oData["IM_Tax06Perc"].ToString();
                    objData.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(oData["IM_Tax06Amt"].ToString());
                    objData.tax07Desc__IM_Tax07Desc = oData["IM_Tax07Desc"].ToString();
                    objData.Tax07Perc__IM_Tax07Perc = oData["IM_Tax07Perc"].ToString();
                    objData.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(oData["IM_Tax07Amt"].ToString());
                    objData.tax08Desc__IM_Tax08Desc = oData["IM_Tax08Desc"].ToString();
                    objData.Tax08Perc__IM_Tax08Perc = oData["IM_Tax08Perc"].ToString();
                    objData.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(oData["IM_Tax08Amt"].ToString());
                    objData.tax09Desc__IM_Tax09Desc = oData["IM_Tax09Desc"].ToString();
                    objData.Tax09Perc__IM_Tax09Perc = oData["IM_Tax09Perc"].ToString();
                    objData.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(oData["IM_Tax09Amt"].ToString());
                    objData.tax10Desc__IM_Tax10Desc = oData["IM_Tax10Desc"].ToString();
                    objData.Tax10Perc__IM_Tax10Perc = oData["IM_Tax10Perc"].ToString();
                    objData.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(oData["IM_Tax10Amt"].ToString());
                    objData.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(oData["IM_TotalAmt05"].ToString());
                    objData.Charges11Desc__IM_Charges11Desc = oData["IM_Charges11Desc"].ToString();
                    objData.Charges11Perc__IM_Charges11Perc = oData["IM_Charges11Perc"].ToString();
                    objData.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(oData["IM_Charges11Amt"].ToString());
                    objData.Charges12Desc__IM_Charges12Desc = oData["IM_Charges12Desc"].ToString();
                    objData.Charges12Perc__IM_Charges12Perc = oData["IM_Charges12Perc"].ToString();
                    objData.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(oData["IM_Charges12Amt"].ToString());
                    objData.Charges13Desc__IM_Charges13Desc = oData["IM_Charges13Desc"].ToString();
                    objData.Charges13Perc__IM_Charges13Perc = oData["IM_Charges13Perc"].ToString();
                    objData.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(oData["IM_Charges13Amt"].ToString());
                    objData.Charges14Desc__IM_Charges14Desc = oData["IM_Charges14Desc"].ToString();
                    objData.Charges14Perc__IM_Charges14Perc = oData["IM_Charges14Perc"].ToString();
                    objData.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(oData["IM_Charges14Amt"].ToString());
                    objData.Charges15Desc__IM_Charges15Desc = oData["IM_Charges15Desc"].ToString();
                    objData.Charges15Perc__IM_Charges15Perc = oData["IM_Charges15Perc"].ToString();
                    objData.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(oData["IM_Charges15Amt"].ToString());
                    objData.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(oData["IM_TotalAmt06"].ToString());
                    // RndOff and BillAmt are read as stored, and BillAmt is the figure that the
                    // pending and cleared checks below compare against.
                    objData.RoundOff__IM_RndOff = Convert.ToDouble(oData["IM_RndOff"].ToString());
                    objData.BillAmt__IM_BillAmt = Convert.ToDouble(oData["IM_BillAmt"].ToString());
                    // PendingAmount is BillAmt minus NetAmt, for example 1180 - 1000 = 180. It is
                    // set only when NetAmt is nonzero; otherwise PendingAmount keeps its existing
                    // value.
                    if (objData.NetAmt__IM_NetAmt != 0)
                    {
                        objData.PendingAmount = objData.BillAmt__IM_BillAmt - objData.NetAmt__IM_NetAmt;
                    }

                    if (objData.BillAmt__IM_BillAmt == objData.NetAmt__IM_NetAmt)
                    {
                        objData.ReceivedClear = "T";
                    }

                    // This branch runs only when the reference subquery found at least one 'P' or
                    // 'PO' row for this Id. Without one, ReceivedAmount, ReceivedDate, the Chrg1
                    // to Chrg9 amounts and NetAmt all keep the values the Purchase already held.
                    if (oData["RcvdAmt"] != null)
                    {
                        if (oData["RcvdAmt"].ToString() != "")
                        {
                            objData.ReceivedAmount = Convert.ToDouble(oData["RcvdAmt"].ToString());
                            // R_date is an ungrouped column beside the sum, and it is parsed only
                            // when it is present and non-empty.
                            if (oData["R_date"] != null)
                            {
                                if (oData["R_date"].ToString() != "")
                                {
                                    objData.ReceivedDate = Convert.ToDateTime(oData["R_date"].ToString());
                                }
                            }

                            // The nine Chrg amounts and NetAmt are parsed without a guard inside
                            // this branch, so all ten columns must be non-NULL whenever reference
                            // rows exist.
                            objData.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(oData["IM_Chrg1Amt"].ToString());
                            objData.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(oData["IM_Chrg2Amt"].ToString());
                            objData.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(oData["IM_Chrg3Amt"].ToString());
                            objData.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(oData["IM_Chrg4Amt"].ToString());
                            objData.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(oData["IM_Chrg5Amt"].ToString());
                            objData.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(oData["IM_Chrg6Amt"].ToString());
                            objData.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(oData["IM_Chrg7Amt"].ToString());
                            objData.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(oData["IM_Chrg8Amt"].ToString());
                            objData.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(oData["IM_Chrg9Amt"].ToString());
                            objData.NetAmt__IM_NetAmt = Convert.ToDouble(oData["IM_NetAmt"].ToString());
                            objData.ReceivedAmount = Convert.ToDouble(oData["IM_NetAmt"].ToString());
                        }
                    }

                    // Because the else branch always assigns, ReceivedClear is set on every row
                    // from this comparison. It uses exact double equality with no tolerance: a
                    // bill of 1180.00 against 1180.00 received gives "T", and 1179.99 received
                    // gives "F".
                    if (objData.BillAmt__IM_BillAmt == objData.ReceivedAmount)
                    {
                        objData.ReceivedClear = "T";
                    }
                    else
                    {

                        objData.ReceivedClear = "F";
                    }
                    // Read_RcvdMTrs is called while the reader is still open on this row, with the
                    // Id and Prefix already assigned above. Its result becomes RcvdQty.
                    objData.RcvdQty = Read_RcvdMTrs(objData.Id__IM_Id, objData.Prefix__IM_Prefix);
                    objData.AddInStock__IM_AddInStock = oData["IM_AddInStock"].ToString();
                    // VoucherId and PymtDays are parsed without a guard and must be numeric. The
                    // remaining fields are copied as text.
                    objData.VoucherId__IM_VoucherId = Convert.ToInt64(oData["IM_VoucherId"].ToString());
                    objData.PymtDays__IM_PymtDays = Convert.ToInt32(oData["IM_PymtDays"].ToString());
                    objData.PaymentRemarks__IM_PaymentRemarks = oData["IM_PaymentRemarks"].ToString();
                    objData.ChallanId__IM_ChallanIds = oData["IM_ChallanIds"].ToString();
                    objData.Paid__IM_Paid = oData["IM_Paid"].ToString();
                    objData.Cleared__IM_Cleared = oData["IM_Cleared"].ToString();

                }
                // The reader is closed only on this success path before the object is returned.
                oData.Close();
                return objData;

            }
            catch (Exception ex)
            {

                // The logged text has the form "Err ~ PurchaseDL ~  Read_Jobwork_MILEVIA()  :
                // <message> Source : <source>". The class and method names come from reflection,
                // so they follow any rename.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // The message box blocks until it is dismissed, and only then is the same text
                // written to the exception log.
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null signals failure to the caller. An empty result set instead returns the
                // default-valued Purchase above.
                return null;
            }
        }

    }
}
