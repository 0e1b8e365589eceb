/*
 * Loads one purchase invoice by its key into a Purchase object. A single MySQL query takes the
 * invoice header row, adds the customer name, the sales account name and the customer's city, and
 * left-joins two one-row totals: the pieces summed over the invoice's transaction rows, and the
 * sum of its PYMT and PR reference amounts. The reader's columns are copied one by one into the
 * Purchase, and the reader is closed. The same object is then passed by reference to
 * Read_Transaction_Data_InvoiceForLornelio and returned. Any exception along the way is shown in a
 * message box, logged, and turned into a null result.
 */
using System;
using MySql.Data.MySqlClient;
using LorraTor;
using System.Windows.Forms;
using ABM6_Invoice.Defination;
using ABM6_Account.Defination;
using ABM6_Item.Defination;
using ABM6_Invoice.DataLayer;


namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {

        /// <summary>
        /// Takes the invoice key, which filters all three parts of the query, and returns either
        /// the filled Purchase or null when anything throws. When no header row survives the inner
        /// joins, the loop never runs. A default Purchase still goes on to the transaction read and
        /// back to the caller, so a non-null result does not by itself prove the invoice was found.
        /// </summary>
        public Purchase Read_Invoice_ForLornelio(Int64 Id)
        {

            try
            {
                // ConnectForReader is called with the fixed argument 3, and the connection it
                // returns is the one the command and reader below run on.
                cn = objCmp.ConnectForReader(3);
                // Created before the query so that every property the reader does not set keeps
                // its Purchase default; the guarded date, tax-id, TotalQty and RcvdAmt assignments
                // rely on this.
                Purchase Field = new Purchase();
                // CM is the header: purchase_master is inner-joined to account_master on IM_CustId
                // for CustName and again on IM_SalesAccId for SalesAccName, and to account_detail
                // on IM_CustId for City, so the invoice comes back only when all three matches
                // exist. CT and B are aggregates with no GROUP BY, so their join keys are NULL
                // when nothing matches, and the LEFT JOINs keep the header row in that case. B
                // sums R_Amt over reference rows for this invoice whose R_Type is PYMT or PR.
                string SqlStr = "";
                
                //Invoice Details

                SqlStr = @"   select * from 
                (select 
                IM.*, 
                AM.AM_AccName CustName, 
                AM2.AM_AccName SalesAccName,
                AD.AD_City City
                from purchase_master IM 
            ,account_master AM , account_master AM2 ,account_detail AD
                where 
                IM.IM_CustId = AD.AD_AccId and 
                IM.IM_CustId = AM.AM_AccId 
                and 
                IM.IM_SalesAccId = AM2.AM_AccId
                and IM.IM_Id = " + Id + ") CM LEFT JOIN  " +
                "(select sum(IT_PCs) TotalQty,IT_Id from purchase_transaction  " +

" where IT_Id = " + Id + " ) CT ON CM.IM_Id = CT.IT_Id " +
    " left join " +
   "(select Sum(R_Amt) RcvdAmt,R_RefId from reference where R_reFiD = " + Id + " AND R_Type in ('PYMT','PR') " +
    " ) B  on CM.IM_ID = B.R_REfId ";
                
                
                MySqlCommand cmd = new MySqlCommand(SqlStr, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                // Each row read overwrites the same Field, so if the joins produce more than one
                // row, for example two account_detail rows for the customer, the values of the
                // last row are the ones kept.
                while (dr.Read())
                {
                    Field.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    Field.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    Field.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    Field.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    Field.Type__IM_Type = dr["IM_Type"].ToString();
                    Field.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    Field.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    Field.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    // For a NULL column the reader returns DBNull rather than null, so the
                    // empty-string test is what skips a missing date and leaves the default
                    // DateTime. Convert.ToDateTime parses the text with the current culture.
                    if (dr["IM_Date"]!= null && dr["IM_Date"].ToString() != "")
                    {
                        Field.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    Field.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"]!= null && dr["IM_EntryDate"].ToString() != "")
                    {
                        Field.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    Field.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    if (dr["IM_OrderDate"]!= null && dr["IM_OrderDate"].ToString() != "")
                    {
                        Field.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                    }
                    Field.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"]!= null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        Field.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    Field.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        Field.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    Field.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    Field.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    Field.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    // IM_NoOfBale is converted without a guard, unlike the text columns around it,
                    // so a NULL bale count throws.
                    Field.NoOFBale__IM_NoOfBale = Convert.ToInt32(dr["IM_NoOfBale"].ToString());
                    
                    Field.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();

                    Field.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    Field.CustomerId__IM_CustId = Convert.ToInt32(dr["IM_CustId"].ToString());
                    Field.CustName = dr["CustName"].ToString();
                    // long.Parse behaves like the Convert calls here: the empty text from a NULL
                    // IM_OrderId throws.
                    Field.OrderId__IM_OrderId = long.Parse(dr["IM_OrderId"].ToString());
                    Field.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    Field.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    Field.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    Field.SalesAccName = dr["SalesAccName"].ToString();
                    Field.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    // These five id columns are tested only for empty text, which also covers NULL
                    // because DBNull becomes empty text. A NULL leaves the property at its default
                    // instead of throwing.
                    if (dr["IM_TaxTypeId"].ToString() != "")
                    {
                        Field.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dr["IM_TaxTypeId"].ToString());
                    }
                    if (dr["IM_InvoiceTypeId"].ToString() != "")
                    {
                        Field.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(dr["IM_InvoiceTypeId"].ToString());
                    }
                    if (dr["IM_Tax1AccId"].ToString() != "")
                    {
                        Field.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(dr["IM_Tax1AccId"].ToString());
                    }
                    if (dr["IM_Tax2AccId"].ToString() != "")
                    {
                        Field.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(dr["IM_Tax2AccId"].ToString());
                    }
                    if (dr["IM_Tax3AccId"].ToString() != "")
                    {
                        Field.Tax3AccId__IM_Tax3AccId = Convert.ToInt32(dr["IM_Tax3AccId"].ToString());
                    }
                    Field.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    Field.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    // City comes from the account_detail row joined on the customer id, not from
                    // purchase_master.
                    Field.City = dr["City"].ToString();
                    
                    Field.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    Field.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    Field.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    Field.From__IM_From = dr["IM_From"].ToString();
                    Field.To__IM_To = dr["IM_To"].ToString();
                    Field.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    Field.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    Field.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    Field.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    Field.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    Field.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    Field.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    Field.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    Field.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    Field.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    Field.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    Field.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    // The amounts follow a fixed pattern of groups, each entry having a
                    // description, a percentage and an amount. Charges 01 to 05 are followed by
                    // TotalAmt02, taxes 01 to 05 by TotalAmt03, charges 06 to 10 by TotalAmt04,
                    // taxes 06 to 10 by TotalAmt05, and charges 11 to 15 by TotalAmt06.
                    Field.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    
                    Field.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    // Perc values are copied as text and never parsed, so whatever format the
                    // column stores passes through. Only the Amt and TotalAmt columns must be
                    // numeric.
                    Field.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    Field.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    Field.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    Field.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    Field.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    Field.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    Field.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    Field.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    Field.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    Field.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    Field.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    Field.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    Field.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    Field.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    Field.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    Field.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    Field.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    Field.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    Field.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    Field.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    Field.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    Field.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    Field.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    Field.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    Field.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    Field.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    Field.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    Field.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    Field.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    Field.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    Field.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    Field.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    Field.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    Field.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    Field.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    Field.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    Field.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    Field.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    Field.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    Field.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    Field.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    Field.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    Field.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    Field.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    Field.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    Field.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    Field.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                    Field.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    Field.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    Field.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    Field.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    Field.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    Field.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    Field.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    Field.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    Field.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    Field.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    Field.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    Field.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    Field.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    Field.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    Field.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    Field.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    Field.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    Field.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    Field.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    Field.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    Field.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    Field.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    Field.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    Field.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    Field.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    Field.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    Field.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    Field.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    Field.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    Field.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    Field.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    Field.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    // Round-off, bill and net amounts are read as stored; nothing here recomputes
                    // them from the charges and taxes above.
                    Field.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    Field.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    Field.NetAmt__IM_NetAmt = Convert.ToDouble(dr["IM_NetAmt"].ToString());
                    // TotalQty is the sum of IT_PCs over the invoice lines, for example lines of
                    // 10 and 5 pieces give 15. It arrives through the LEFT JOIN on IT_Id, and is
                    // NULL for an invoice without lines, which keeps the default.
                    if (dr["TotalQty"] != null && dr["TotalQty"].ToString() != "")
                        Field.TotalQuntityBill = Convert.ToDouble(dr["TotalQty"].ToString());
                    // IM_AddInStock, IM_Paid and IM_Cleared are copied as text, so their values
                    // are left for callers to interpret.
                    Field.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    Field.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    Field.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    Field.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(dr["IM_NetPymtDays"].ToString());
                    Field.DiscPer__IM_DiscPer = Convert.ToDouble(dr["IM_DiscPer"].ToString());
                    Field.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    // IM_ChallanIds is kept as one string; any list it holds is not split here.
                    Field.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    Field.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    Field.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                    //to calculate closing amt to be recieved by party for purchase
                    if (dr["RcvdAmt"].ToString() != "")
                    {
                        // RcvdAmt is NULL when the invoice has no PYMT or PR reference, and
                        // ReceivedAmount then keeps its default. Otherwise it holds the sum, for
                        // example 750 from references of 500 and 250. double.Parse uses the
                        // current culture.
                        Field.ReceivedAmount = double.Parse(dr["RcvdAmt"].ToString());
                    }
                }

                // Closed before the follow-up read because MySQL Connector/NET allows only one
                // open data reader per connection. Any command run on that connection while this
                // reader stays open throws.
                dr.Close();

                // Field goes by ref with the same Id, so whatever that method sets on it, or any
                // replacement object it assigns, is what gets returned. It runs even when no
                // header row was found, and an exception inside it also ends in the catch block.
                Read_Transaction_Data_InvoiceForLornelio(ref Field, Id);

                // Reached only when the header read and the follow-up call both finish without
                // throwing.
                return Field;
            }
            catch (Exception Ex)
            {
                // The message takes the form "Err ~ PurchaseDL ~  Read_Invoice_ForLornelio()  :
                // <message> Source : <source>". The same text is shown to the user and then
                // written to the exception log.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                // MessageBox.Show is modal, so the log entry is written only after the user
                // dismisses the box.
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                // Any partly filled Purchase is discarded, so callers must check for null before
                // using the result.
                return null;
            }
        }

    }
}
