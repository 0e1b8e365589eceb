/*
 * Loads one invoice, looked up by its IM_Id, into a Defination.Invoice and returns it, or returns
 * null if anything fails. A single SQL query joins the invoice_master row to the items table and
 * to five aliases of account_master, plus the customer's account_detail row, so the row comes back
 * with the item, customer, supplier, party, second-customer and city names already resolved. Each
 * column is copied into the object with string-to-number or string-to-date conversion. Per row it
 * also calls GetAgentName and Read_TotalReceived_AmountBy_InvoiceId, and after the reader closes
 * it calls Read_Transaction_Data_Invoice. It uses the class's shared cn, objCmp, oGlobal and
 * LogMessage fields.
 */
using System;
using System.Data.OleDb;
using System.Reflection;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using ABM6_Invoice.Defination;
using ABM6_reference;


namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Id is matched against invoice_master.IM_Id; RFlag is not used in the query and is only
        /// passed on to Read_TotalReceived_AmountBy_InvoiceId. On success the return value is never
        /// null, even when no invoice matches: it is then a default-constructed Invoice that has
        /// only been passed through Read_Transaction_Data_Invoice. Any exception gives null, so
        /// callers must test for null before using the result.
        /// </summary>
        public Defination.Invoice Read_Invoice_AgencyNew(Int64 Id, string RFlag)
        {
            // Declared outside the try so the catch block can see it and close a reader that is
            // still open when an exception is thrown.
            MySqlDataReader MyReader = null;
            try
            {
                // The connection is stored in the class field cn rather than a local, and the
                // command below runs on that field, so cn holds this connection after the method
                // returns.
                cn = objCmp.ConnectForReader(0);

                Defination.Invoice oInvoice = new Defination.Invoice();

                String strSelect = "";

                // Every alias given here (Itemname, CustName, SuppName, PartyNameCustomer,
                // PartyNameSupplier, City, Cust2Name) is read back by that name further down, so
                // renaming an alias means changing the matching reader lookup as well.
                strSelect = "select  IM.*,I.IM_ItemName Itemname, AM.AM_AccName CustName, AM3.AM_AccName SuppName,AM4.AM_AccName PartyNameCustomer,AM5.AM_AccName PartyNameSupplier , AD.AD_City City,AM6.Am_AccName Cust2Name  ";
                // account_master is listed five times under different aliases because the invoice
                // refers to five separate accounts, and each alias resolves the name of one of
                // them.
                strSelect += " from items I, invoice_master IM  ,account_master AM , account_master AM3,account_master AM4 , account_master AM5, account_master AM6 ,  account_detail AD ";
                // These comma joins with WHERE conditions act as inner joins: the invoice is
                // returned only if the customer, supplier, customer party, supplier party and
                // second customer all exist in account_master and the customer has an
                // account_detail row. If any one is missing, no row comes back and the invoice is
                // returned unfilled.
                strSelect += " where  IM.IM_CustId = AM.AM_AccId  And  IM.IM_SuppId = AM3.AM_AccId and  IM.IM_CPartyId = AM4.AM_AccId and  IM.IM_SPartyId = AM5.AM_AccId and  IM.IM_Cust2Id = AM6.AM_AccId and AD.AD_AccID =  IM.IM_CustId  and AM6.AM_AccId =  IM.IM_Cust2Id ";
                // IM_HasteId is joined to the items table, so an invoice whose IM_HasteId matches
                // no item is also left out of the result.
                strSelect += " and IM.IM_HasteId = I.IM_ItemId ";
                // The Int64 Id is appended as a number to the SQL text, for example Id 1024 gives
                // the clause " and IM.IM_Id = 1024 ".
                strSelect = strSelect + " and IM.IM_Id = " + Id + " ";

                MySqlCommand cmd = new MySqlCommand(strSelect, cn);
                MyReader = cmd.ExecuteReader();
                // Normally at most one row matches the Id. If the joins give several rows, for
                // example a customer with two account_detail rows, each pass overwrites the same
                // object and repeats the agent and received-amount lookups, so the last row read
                // is what gets returned.
                while (MyReader.Read())
                {
                    // Numeric columns are converted by way of their string form. A NULL column
                    // reads as DBNull, whose string is empty, and Convert.ToInt64("") throws
                    // FormatException. Every unguarded numeric conversion in this loop therefore
                    // makes the whole method return null when its column is NULL.
                    oInvoice.Id__IM_Id = Convert.ToInt64(MyReader["IM_Id"].ToString());
                    oInvoice.MacId__IM_MacId = Convert.ToInt32(MyReader["IM_MacId"].ToString());
                    oInvoice.RecordId__IM_RecId = Convert.ToInt32(MyReader["IM_RecId"].ToString());
                    oInvoice.UserId__IM_UserId = Convert.ToInt32(MyReader["IM_UserId"].ToString());
                    oInvoice.Type__IM_Type = (MyReader["IM_Type"].ToString());
                    oInvoice.Prefix__IM_Prefix = (MyReader["IM_Prefix"].ToString());
                    oInvoice.Suffix__IM_Suffix = (MyReader["IM_Suffix"].ToString());
                    oInvoice.InvNo__IM_InvNo = Convert.ToInt32(MyReader["IM_InvNo"].ToString());
                    // The indexer returns DBNull.Value rather than null for a NULL column, so the
                    // empty-string test is what skips NULL dates. A skipped date keeps whatever
                    // default the Invoice object gives it. Convert.ToDateTime parses the string
                    // with the current culture.
                    if (MyReader["IM_Date"] != null && MyReader["IM_Date"].ToString() != "")
                    {
                        oInvoice.Date__IM_Date = Convert.ToDateTime(MyReader["IM_Date"].ToString());
                    }
                    oInvoice.InvoiceNumber__IM_InvoiceNo = (MyReader["IM_InvoiceNo"].ToString());
                    if (MyReader["IM_EntryDate"] != null && MyReader["IM_EntryDate"].ToString() != "")
                    {
                        oInvoice.EntryDate__IM_EntryDate = Convert.ToDateTime(MyReader["IM_EntryDate"].ToString());
                    }
                    oInvoice.OrderNo__IM_OrderNo = (MyReader["IM_OrderNo"].ToString());
                    if (MyReader["IM_OrderDate"] != null && MyReader["IM_OrderDate"].ToString() != "")
                    {
                        oInvoice.OrderDate__IM_OrderDate = Convert.ToDateTime(MyReader["IM_OrderDate"].ToString());
                    }
                    if (MyReader["IM_DeliverDate"] != null && MyReader["IM_DeliverDate"].ToString() != "")
                    {
                        oInvoice.DeliverDate__IM_DeliverDate = Convert.ToDateTime(MyReader["IM_DeliverDate"].ToString());
                    }
                    oInvoice.ChallanNo__IM_ChallanNo = (MyReader["IM_ChallanNo"].ToString());
                    if (MyReader["IM_ChallanDate"] != null && MyReader["IM_ChallanDate"].ToString() != "")
                    {
                        oInvoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(MyReader["IM_ChallanDate"].ToString());
                    }
                    oInvoice.LRNo__IM_LRNo = (MyReader["IM_LRNo"].ToString());
                    if (MyReader["IM_LRDate"] != null && MyReader["IM_LRDate"].ToString() != "")
                    {
                        oInvoice.LRDate__IM_LRDate = Convert.ToDateTime(MyReader["IM_LRDate"].ToString());
                    }
                    oInvoice.CustRefNo__IM_CustRefNo = (MyReader["IM_CustRefNo"].ToString());
                    oInvoice.OtherRef__IM_OtherRef = (MyReader["IM_OtherRef"].ToString());
                    oInvoice.BaleNo__IM_BaleNo = (MyReader["IM_BaleNo"].ToString());
                    oInvoice.NoOFBale__IM_NoOfBale = Convert.ToInt32(MyReader["IM_NoOfBale"].ToString());
                    oInvoice.CashCredit__IM_CashCredit = (MyReader["IM_CashCredit"].ToString());
                    oInvoice.PartyId__IM_CPartyId = Convert.ToInt32(MyReader["IM_CPartyId"].ToString());
                    oInvoice.City = MyReader["City"].ToString();
                    oInvoice.CustomerId__IM_CustId = Convert.ToInt32(MyReader["IM_CustId"].ToString());
                    // A NULL or empty category is stored as an empty string instead of being left
                    // at the object's default, so later code can compare it with "" without a null
                    // check.
                    if (MyReader["IM_Category"] != null && MyReader["IM_Category"].ToString() != "")
                    {
                        oInvoice.Category__IM_Category = MyReader["IM_Category"].ToString();
                    }
                    else
                    {
                        oInvoice.Category__IM_Category = "";
                    }
                    oInvoice.CtPerson1__IM_CtPerson1 = (MyReader["IM_CtPerson1"].ToString());
                    oInvoice.CustomerAdd__IM_CustAdd = (MyReader["IM_CustAdd"].ToString());
                    oInvoice.SuppPartyId__IM_SPartyId = Convert.ToInt32(MyReader["IM_SPartyId"].ToString());
                    oInvoice.SuppId__IM_SuppId = Convert.ToInt32(MyReader["IM_SuppId"].ToString());
                    oInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(MyReader["IM_SalesAccId"].ToString());
                    oInvoice.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(MyReader["IM_SalesDrAccId"].ToString());
                    oInvoice.AgentId__IM_AgentId = Convert.ToInt32(MyReader["IM_AgentId"].ToString());
                    oInvoice.HasteId__IM_HasteId = Convert.ToInt32(MyReader["IM_HasteId"].ToString());//item
                    oInvoice.HasteName = (MyReader["ItemName"].ToString());//item
                    if (MyReader["IM_DeliverDate"] != null && MyReader["IM_DeliverDate"].ToString() != "")
                    {
                        oInvoice.DeliverDate__IM_DeliverDate = Convert.ToDateTime(MyReader["IM_DeliverDate"].ToString());
                    }
                    oInvoice.SubAgentId__IM_SubAgentId = Convert.ToInt32(MyReader["IM_SubAgentId"].ToString());
                    oInvoice.HasteId__IM_HasteId = Convert.ToInt32(MyReader["IM_HasteId"].ToString());
                    oInvoice.TransportName__IM_Transport = (MyReader["IM_Transport"].ToString());

                    oInvoice.From__IM_From = (MyReader["IM_From"].ToString());
                    oInvoice.To__IM_To = (MyReader["IM_To"].ToString());
                    oInvoice.DeliveryAt__IM_DeliveryAt = (MyReader["IM_DeliveryAt"].ToString());
                    oInvoice.Freight__IM_Freight = (MyReader["IM_Freight"].ToString());
                    oInvoice.Weight__IM_Weight = (MyReader["IM_Weight"].ToString());
                    oInvoice.Courier__IM_Courier = (MyReader["IM_Courier"].ToString());
                    oInvoice.Insurance__IM_Insurance = (MyReader["IM_Insurance"].ToString());
                    oInvoice.Rno__IM_RNo = (MyReader["IM_Rno"].ToString());
                    oInvoice.Remarks1__IM_Remarks1 = (MyReader["IM_Remarks1"].ToString());
                    oInvoice.Remarks2__IM_Remarks2 = (MyReader["IM_Remarks2"].ToString());
                    oInvoice.Remarks3__IM_Remarks3 = (MyReader["IM_Remarks3"].ToString());
                    oInvoice.Note1__IM_Note1 = (MyReader["IM_Note1"].ToString());
                    oInvoice.Note2__IM_Note2 = (MyReader["IM_Note2"].ToString());
                    oInvoice.Note3__IM_Note3 = (MyReader["IM_Note3"].ToString());
                    // In each charge and tax group below, Desc and Perc are kept as raw strings
                    // and only the Amt column is parsed to double, with the current culture's
                    // decimal separator. A NULL amount throws and ends the read in the catch
                    // block.
                    oInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(MyReader["IM_TotalAmt01"].ToString());
                    oInvoice.Charges01Desc__IM_Charges01Desc = (MyReader["IM_Charges01Desc"].ToString());
                    oInvoice.Charges01Perc__IM_Charges01Perc = (MyReader["IM_Charges01Perc"].ToString());
                    oInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(MyReader["IM_Charges01Amt"].ToString());
                    oInvoice.Charges02Desc__IM_Charges02Desc = (MyReader["IM_Charges02Desc"].ToString());
                    oInvoice.Charges02Perc__IM_Charges02Perc = (MyReader["IM_Charges02Perc"].ToString());
                    oInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(MyReader["IM_Charges02Amt"].ToString());
                    oInvoice.Charges03Desc__IM_Charges03Desc = (MyReader["IM_Charges03Desc"].ToString());
                    oInvoice.Charges03Perc__IM_Charges03Perc = (MyReader["IM_Charges03Perc"].ToString());
                    oInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(MyReader["IM_Charges03Amt"].ToString());
                    oInvoice.Charges04Desc__IM_Charges04Desc = (MyReader["IM_Charges04Desc"].ToString());
                    oInvoice.Charges04Perc__IM_Charges04Perc = (MyReader["IM_Charges04Perc"].ToString());
                    oInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(MyReader["IM_Charges04Amt"].ToString());
                    oInvoice.Charges05Desc__IM_Charges05Desc = (MyReader["IM_Charges05Desc"].ToString());
                    oInvoice.Charges05Perc__IM_Charges05Perc = (MyReader["IM_Charges05Perc"].ToString());
                    oInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(MyReader["IM_Charges05Amt"].ToString());
                    oInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(MyReader["IM_TotalAmt02"].ToString());
                    oInvoice.Tax01Desc__IM_Tax01Desc = (MyReader["IM_Tax01Desc"].ToString());
                    oInvoice.Tax01Perc__IM_Tax01Perc = (MyReader["IM_Tax01Perc"].ToString());
                    oInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(MyReader["IM_Tax01Amt"].ToString());
                    oInvoice.Tax02Desc__IM_Tax02Desc = (MyReader["IM_Tax02Desc"].ToString());
                    oInvoice.Tax02Perc__IM_Tax02Perc = (MyReader["IM_Tax02Perc"].ToString());
                    oInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(MyReader["IM_Tax02Amt"].ToString());
                    oInvoice.Tax03Des__IM_Tax03Desc = (MyReader["IM_Tax03Desc"].ToString());
                    oInvoice.Tax03Perc__IM_Tax03Perc = (MyReader["IM_Tax03Perc"].ToString());
                    oInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(MyReader["IM_Tax03Amt"].ToString());
                    oInvoice.Tax04Desc__IM_Tax04Desc = (MyReader["IM_Tax04Desc"].ToString());
                    oInvoice.Tax04Perc__IM_Tax04Perc = (MyReader["IM_Tax04Perc"].ToString());
                    oInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(MyReader["IM_Tax04Amt"].ToString());
                    oInvoice.Tax05Desc__IM_Tax05Desc = (MyReader["IM_Tax05Desc"].ToString());
                    oInvoice.Tax05Perc__IM_Tax05Perc = (MyReader["IM_Tax05Perc"].ToString());
                    oInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(MyReader["IM_Tax05Amt"].ToString());
                    oInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(MyReader["IM_TotalAmt03"].ToString());
                    oInvoice.Charges06Desc__IM_Charges06Desc = (MyReader["IM_Charges06Desc"].ToString());
                    oInvoice.Charges06Perc__IM_Charges06Perc = (MyReader["IM_Charges06Perc"].ToString());
                    oInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(MyReader["IM_Charges06Amt"].ToString());
                    oInvoice.Charges07Desc__IM_Charges07Desc = (MyReader["IM_Charges07Desc"].ToString());
                    oInvoice.Charges07Perc__IM_Charges07Perc = (MyReader["IM_Charges07Perc"].ToString());
                    oInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(MyReader["IM_Charges07Amt"].ToString());
                    oInvoice.Charges08Desc__IM_Charges08Desc = (MyReader["IM_Charges08Desc"].ToString());
                    oInvoice.Charges08Perc__IM_Charges08Perc = (MyReader["IM_Charges08Perc"].ToString());
                    oInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(MyReader["IM_Charges08Amt"].ToString());
                    oInvoice.Charges09Desc__IM_Charges09Desc = (MyReader["IM_Charges09Desc"].ToString());
                    oInvoice.Charges09Perc__IM_Charges09Perc = (MyReader["IM_Charges09Perc"].ToString());
                    oInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(MyReader["IM_Charges09Amt"].ToString());
                    oInvoice.Charges10Desc__IM_Charges10Desc = (MyReader["IM_Charges10Desc"].ToString());
                    oInvoice.Charges10Perc__IM_Charges10Perc = (MyReader["IM_Charges10Perc"].ToString());
                    oInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(MyReader["IM_Charges10Amt"].ToString());
                    oInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(MyReader["IM_TotalAmt04"].ToString());
                    oInvoice.tax06Desc__IM_Tax06Desc = (MyReader["IM_Tax06Desc"].ToString());
                    oInvoice.Tax06Perc__IM_Tax06Perc = (MyReader["IM_Tax06Perc"].ToString());
                    oInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(MyReader["IM_Tax06Amt"].ToString());
                    oInvoice.tax07Desc__IM_Tax07Desc = (MyReader["IM_Tax07Desc"].ToString());
                    oInvoice.Tax07Perc__IM_Tax07Perc = (MyReader["IM_Tax07Perc"].ToString());
                    oInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(MyReader["IM_Tax07Amt"].ToString());
                    oInvoice.tax08Desc__IM_Tax08Desc = (MyReader["IM_Tax08Desc"].ToString());
                    oInvoice.Tax08Perc__IM_Tax08Perc = (MyReader["IM_Tax08Perc"].ToString());
                    oInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(MyReader["IM_Tax08Amt"].ToString());
                    oInvoice.tax09Desc__IM_Tax09Desc = (MyReader["IM_Tax09Desc"].ToString());
                    oInvoice.Tax09Perc__IM_Tax09Perc = (MyReader["IM_Tax09Perc"].ToString());
                    oInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(MyReader["IM_Tax09Amt"].ToString());
                    oInvoice.tax10Desc__IM_Tax10Desc = (MyReader["IM_Tax10Desc"].ToString());
                    oInvoice.Tax10Perc__IM_Tax10Perc = (MyReader["IM_Tax10Perc"].ToString());
                    oInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(MyReader["IM_Tax10Amt"].ToString());
                    oInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(MyReader["IM_TotalAmt05"].ToString());
                    oInvoice.Charges11Desc__IM_Charges11Desc = (MyReader["IM_Charges11Desc"].ToString());
                    oInvoice.Charges11Perc__IM_Charges11Perc = (MyReader["IM_Charges11Perc"].ToString());
                    oInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(MyReader["IM_Charges11Amt"].ToString());
                    oInvoice.Charges12Desc__IM_Charges12Desc = (MyReader["IM_Charges12Desc"].ToString());
                    oInvoice.Charges12Perc__IM_Charges12Perc = (MyReader["IM_Charges12Perc"].ToString());
                    oInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(MyReader["IM_Charges12Amt"].ToString());
                    oInvoice.Charges13Desc__IM_Charges13Desc = (MyReader["IM_Charges13Desc"].ToString());
                    oInvoice.Charges13Perc__IM_Charges13Perc = (MyReader["IM_Charges13Perc"].ToString());
                    oInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(MyReader["IM_Charges13Amt"].ToString());
                    oInvoice.Charges14Desc__IM_Charges14Desc = (MyReader["IM_Charges14Desc"].ToString());
                    oInvoice.Charges14Perc__IM_Charges14Perc = (MyReader["IM_Charges14Perc"].ToString());
                    oInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(MyReader["IM_Charges14Amt"].ToString());
                    oInvoice.Charges15Desc__IM_Charges15Desc = (MyReader["IM_Charges15Desc"].ToString());
                    oInvoice.Charges15Perc__IM_Charges15Perc = (MyReader["IM_Charges15Perc"].ToString());
                    oInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(MyReader["IM_Charges15Amt"].ToString());
                    oInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(MyReader["IM_TotalAmt06"].ToString());
                    // The round-off and bill amount are read as stored, not recomputed from the
                    // charge and tax totals above, so BillAmt is exactly what is in the row.
                    oInvoice.RoundOff__IM_RndOff = Convert.ToDouble(MyReader["IM_RndOff"].ToString());
                    oInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(MyReader["IM_BillAmt"].ToString());
                    oInvoice.Customer2Id__IM_Cust2Id = Convert.ToInt32(MyReader["IM_Cust2Id"].ToString());
                    oInvoice.PartyNameCustomer = (MyReader["PartyNameCustomer"].ToString());
                    oInvoice.CustName = (MyReader["CustName"].ToString());
                    oInvoice.Customer2Name = (MyReader["Cust2Name"].ToString());
                    oInvoice.SuppName = (MyReader["SuppName"].ToString());
                    oInvoice.PartyNameSupplier = (MyReader["PartyNameSupplier"].ToString());
                    // The agent name comes from a separate GetAgentName call keyed by the agent id
                    // parsed a few lines up, so that id must be set before this line. The call
                    // runs while the reader is still open and once for every row read.
                    oInvoice.AgentName = GetAgentName(oInvoice.AgentId__IM_AgentId);
                    oInvoice.Pcs__IM_Pcs = Convert.ToDouble(MyReader["IM_Pcs"].ToString());
                    oInvoice.Mtrs__IM_Mtrs = Convert.ToDouble(MyReader["IM_Mtrs"].ToString());
                    oInvoice.AddAmt__IM_AddAmt = Convert.ToDouble(MyReader["IM_AddAmt"].ToString());
                    // The three optional amounts below are set only when their column has a value;
                    // otherwise they keep the Invoice default.
                    if (MyReader["IM_PackingCharges"] != null && MyReader["IM_PackingCharges"].ToString() != "")
                    {
                        oInvoice.PackinCharges__IM_PackingCharges = Convert.ToDouble(MyReader["IM_PackingCharges"].ToString());
                    }
                    if (MyReader["IM_ASCommPer"] != null && MyReader["IM_ASCommPer"].ToString() != "")
                    {
                        oInvoice.ASCommPer__IM_ASCommPer = Convert.ToDouble(MyReader["IM_ASCommPer"].ToString());
                    }
                    if (MyReader["IM_DeliveryCharges"] != null && MyReader["IM_DeliveryCharges"].ToString() != "")
                    {
                        oInvoice.DeliveryCharges__IM_DeliveryCharges = Convert.ToDouble(MyReader["IM_DeliveryCharges"].ToString());
                    }
                    if (MyReader["IM_PackingCharges"] != null && MyReader["IM_PackingCharges"].ToString() != "")
                    {
                        oInvoice.PackinCharges__IM_PackingCharges = Convert.ToDouble(MyReader["IM_PackingCharges"].ToString());
                    }
                    else
                    {
                        // A NULL packing charge is stored explicitly as 0, so the field always has
                        // a value once a row has been read.
                        oInvoice.PackinCharges__IM_PackingCharges = 0;
                    }
                    // OrderId and RateListId are parsed as Int64 only when present, so an invoice
                    // without an order or rate list keeps the object's default for these fields.
                    if (MyReader["IM_OrderId"] != null && MyReader["IM_OrderId"].ToString() != "")
                    {
                        oInvoice.OrderId__IM_OrderId = Convert.ToInt64(MyReader["IM_OrderId"].ToString());
                    }
                    if (MyReader["IM_RateListId"] != null && MyReader["IM_RateListId"].ToString() != "")
                    {
                        oInvoice.RateListId__IM_RateListId = Convert.ToInt64(MyReader["IM_RateListId"].ToString());
                    }

                    referenceM oRef = new referenceM(objCmp, oGlobal);
                    // The referenceM returned by Read_TotalReceived_AmountBy_InvoiceId replaces
                    // the one just built, and its amount, date and clear flag are copied into the
                    // invoice's received fields. It is called with the Id parsed from the row and
                    // the caller's RFlag.
                    oRef = Read_TotalReceived_AmountBy_InvoiceId(oInvoice.Id__IM_Id, RFlag);
                    oInvoice.ReceivedAmount = oRef.Amount__R_Amt;//total received amount
                    oInvoice.ReceivedDate = oRef.Date__R_Date;
                    oInvoice.ReceivedClear = oRef.Clear__R_Clear;
                    // Pending is the bill amount less what has been received, with no clamping.
                    // For example 1000 - 400 gives 600, while an overpayment of 1200 gives -200.
                    // It depends on BillAmt and ReceivedAmount both being set above.
                    oInvoice.PendingAmount = oInvoice.BillAmt__IM_BillAmt - oInvoice.ReceivedAmount;

                    oInvoice.AddInStock__IM_AddInStock = MyReader["IM_AddInStock"].ToString();
                    // VoucherId, the payment-days fields and DiscPer have no empty check, so a
                    // NULL in any of them makes the method return null.
                    oInvoice.VoucherId__IM_VoucherId = Convert.ToInt64(MyReader["IM_VoucherId"].ToString());
                    oInvoice.PymtDays__IM_PymtDays = Convert.ToInt32(MyReader["IM_PymtDays"].ToString());
                    oInvoice.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(MyReader["IM_NetPymtDays"].ToString());
                    oInvoice.DiscPer__IM_DiscPer = Convert.ToDouble(MyReader["IM_DiscPer"].ToString());
                    oInvoice.PaymentRemarks__IM_PaymentRemarks = (MyReader["IM_PaymentRemarks"].ToString());
                    // ChallanIds is kept as the raw string from the row and is assigned only when
                    // non-empty, so an invoice without challans keeps the object's default.
                    if (MyReader["IM_ChallanIds"] != null && MyReader["IM_ChallanIds"].ToString() != "")
                    {
                        oInvoice.ChallanId__IM_ChallanIds = (MyReader["IM_ChallanIds"].ToString());
                    }
                    oInvoice.Paid__IM_Paid = (MyReader["IM_Paid"].ToString());
                    oInvoice.Cleared__IM_Cleared = (MyReader["IM_Cleared"].ToString());
                    if (MyReader["IM_CommFlag"] != null && MyReader["IM_CommFlag"].ToString() != "")
                    {
                        // Convert.ToChar(string) accepts only a one-character string. The empty
                        // check covers NULL, but a value longer than one character would throw and
                        // send control to the catch block.
                        oInvoice.CommFlag__IM_CommFlag = Convert.ToChar(MyReader["IM_CommFlag"].ToString());
                    }
                    // The nine Chrg amounts and the G-prefixed totals that follow are plain double
                    // conversions of the stored columns. None of them is computed here, and each
                    // one throws on NULL.
                    oInvoice.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(MyReader["IM_Chrg1Amt"].ToString());
                    oInvoice.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(MyReader["IM_Chrg2Amt"].ToString());
                    oInvoice.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(MyReader["IM_Chrg3Amt"].ToString());
                    oInvoice.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(MyReader["IM_Chrg4Amt"].ToString());
                    oInvoice.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(MyReader["IM_Chrg5Amt"].ToString());
                    oInvoice.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(MyReader["IM_Chrg6Amt"].ToString());
                    oInvoice.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(MyReader["IM_Chrg7Amt"].ToString());
                    oInvoice.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(MyReader["IM_Chrg8Amt"].ToString());
                    oInvoice.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(MyReader["IM_Chrg9Amt"].ToString());
                    oInvoice.GTotalAmt01__IM_GTotalAmt01 = Convert.ToDouble(MyReader["IM_GTotalAmt01"].ToString());
                    oInvoice.DiscPer__IM_DiscPer = Convert.ToDouble(MyReader["IM_DiscPer"].ToString());
                    oInvoice.GDiscAmt__IM_GDiscAmt = Convert.ToDouble(MyReader["IM_GDiscAmt"].ToString());
                    oInvoice.GTaxable__IM_GTaxable = Convert.ToDouble(MyReader["IM_GTaxable"].ToString());
                    oInvoice.GCGST__IM_GCGST = Convert.ToDouble(MyReader["IM_GCGST"].ToString());
                    oInvoice.GSGST__IM_GSGST = Convert.ToDouble(MyReader["IM_GSGST"].ToString());
                    oInvoice.GIGST__IM_GIGST = Convert.ToDouble(MyReader["IM_GIGST"].ToString());
                    oInvoice.GST__IM_GST = Convert.ToDouble(MyReader["IM_GST"].ToString());
                    oInvoice.GNetAmt__IM_GNetAmt = Convert.ToDouble(MyReader["IM_GNetAmt"].ToString());

                    oInvoice.NetAmt__IM_NetAmt = Convert.ToDouble(MyReader["IM_NetAmt"].ToString());

                    oInvoice.CommPer__IM_CommPer = Convert.ToDouble(MyReader["IM_CommPer"].ToString());
                    oInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(MyReader["IM_AgentCommPer"].ToString());
                    oInvoice.DiscPer1__IM_DiscPer1 = Convert.ToDouble(MyReader["IM_DiscPer1"].ToString());


                }
                // On the success path this is the only place the reader is closed. It is closed
                // before Read_Transaction_Data_Invoice runs, so that call starts after the query's
                // reader has been released.
                MyReader.Close();

                // This runs even when the loop read no rows, so the transaction read always
                // receives the caller's Id and an Invoice object. Because the object is passed by
                // ref, that call may also replace it, and whatever it leaves in oInvoice is what
                // the method returns.
                Read_Transaction_Data_Invoice(ref oInvoice, Id);

                return oInvoice;
            }
            catch (Exception ex)
            {
                // The reader may be null if the failure happened before ExecuteReader returned, or
                // already closed if the failure came from Read_Transaction_Data_Invoice, so both
                // cases are checked before closing.
                if (MyReader != null && !MyReader.IsClosed)
                {
                    MyReader.Close();
                }
                // The message is built from the runtime type name and the current method name, in
                // the form "Err ~ InvoiceDL ~  Read_Invoice_AgencyNew()  :   " followed by the
                // exception message and its Source. It is stored in the shared LogMessage field.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // MessageBox.Show is modal, so the log entry is written only after the user
                // dismisses the dialog. This path therefore needs a UI thread that can show a
                // message box.
                MessageBox.Show(LogMessage); oGlobal.objLog.WriteExceptionLog(LogMessage);
                // The exception is swallowed here and the caller receives null, with no partly
                // filled invoice.
                return null;

            }
        }
    }
}
