/*
 * Reads one challan together with all its line items and turns each line into a flat rpt_invoice
 * row for printing. A single joined query fetches the challan master, its transaction lines, the
 * item and item-group names, the agent, customer and sales account names, the customer's printing
 * address and TIN, and the unit code. Every result row repeats the master data next to one line's
 * data. The method copies those columns, adds the print options passed by the caller, and hands
 * the whole list to SaveTo_rpt_invoice with PrintFlag. It relies on the class fields cn, objCmp,
 * oGlobal and LogMessage, and it reports failures by message box and log instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace ABM6_Challan.DataLayer
{
    public partial class ChallanDL
    {
        #region Print


        #region Print from Table ToTable

        #region "Challan"/CashandCreditMemo/TaxInvoice/ExportInvoice/DomesticInvoice/ExportInvoiceNew

        /// <summary>
        /// Id selects the challan by OM.IM_Id. Originaldup, PrintFlag and withaddress are copied
        /// onto every row, and Flag is used only when PrintFlag is exactly "Challan". Nothing is
        /// returned, so the result is whatever SaveTo_rpt_invoice does with the list; on a failure
        /// nothing is saved and the caller still sees a normal return.
        /// </summary>
        public void InsertData_FromChallan_ToRptInvoiceTALMERA(long Id, string Originaldup, string Flag, string PrintFlag, char withaddress)
        {
            // Declared outside the try so the catch block can close a reader that was left open
            // when the query or a conversion failed.
            MySql.Data.MySqlClient.MySqlDataReader dr = null;
            try
            {
                // Holds one entry per query row, that is one per challan line, in the item-name
                // order set by the query.
                List<ABM6_Quote.Defination.rpt_invoice> lst_rpt_Invoice = new List<ABM6_Quote.Defination.rpt_invoice>();
                // The connection is stored in the shared class field cn, so this call reassigns
                // that field for the rest of the class as well.
                cn = objCmp.ConnectForReader(0);

                string qry = "";

                // OM.* and OT.* bring every master and transaction column. The aliases AgentName,
                // CustName, ItemName, GroupName, Address, TinNo, UnitName and SalesAccName are the
                // names read back further down, so renaming an alias here means changing the
                // matching dr[...] lookup too.
                qry += " select   OM.*,OT.*,A.AM_AccName AgentName,C.AM_AccName CustName, I.IM_ItemName  ItemName,G.IM_ItemName  GroupName,P.AD_PrintingAddress Address,P.AD_TinNo TinNo,UM.UM_UnitCode UnitName ,S.AM_AccName SalesAccName   ";
                qry += " from challan_master OM , challan_transaction OT, items I,items G, account_master C, account_master A,account_detail P, unit_master UM ,account_master S ";
                // These comma joins act as inner joins. If a linked item, group, agent, customer
                // detail, sales account or unit row is missing, that line or the whole challan
                // drops out of the result, and the list comes out short or empty.
                qry += " where OT.It_Id =   OM.IM_Id  and OT.IT_ItemId = I.IM_ItemId AND I.IM_GrpNo=G.IM_ItemId and   OM.IM_AgentId = A.Am_AccId and P.AD_AccId =   OM.IM_CustId and S.AM_AccId =   OM.IM_SalesAccId";
                qry += " and   OM.IM_CustId = C.AM_AccId   and UM.UM_Id = I.IM_UnitId   ";
                // Id is a long and is written into the SQL text as its decimal digits. Ordering by
                // item name decides the order in which lines reach the report.
                qry += " and   OM.IM_Id = " + Id + "    order BY I.IM_ItemName";
                MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand(qry, cn);
                dr = cmd.ExecuteReader();
                // Each Read moves to the next line row. A challan with no matching rows skips the
                // loop, and an empty list is still passed on to be saved.
                while (dr.Read())
                {
                    // A fresh object is made per row, so no values carry over between lines, and
                    // guarded fields that are left unset keep their defaults.
                    ABM6_Quote.Defination.rpt_invoice objinvoiceTALMERA = new ABM6_Quote.Defination.rpt_invoice();

                    // rpt_invoice
                    objinvoiceTALMERA.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    // MacId comes from oGlobal rather than from the database row, so every row of
                    // this print carries the value held there at print time.
                    objinvoiceTALMERA.MacId__IM_MacId = oGlobal.MacId;
                    objinvoiceTALMERA.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    objinvoiceTALMERA.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    // Type is filled from the IM_Prefix column.
                    objinvoiceTALMERA.Type__IM_Type = dr["IM_Prefix"].ToString();
                    objinvoiceTALMERA.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    // ToString turns DBNull.Value into an empty string, so the empty-string test
                    // is what skips NULL dates. The property then keeps the default that
                    // rpt_invoice gives it.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    { objinvoiceTALMERA.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString()); }
                    objinvoiceTALMERA.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    { objinvoiceTALMERA.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString()); }
                    objinvoiceTALMERA.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    if (dr["IM_OrderDate"] != null && dr["IM_OrderDate"].ToString() != "")
                    { objinvoiceTALMERA.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString()); }
                    objinvoiceTALMERA.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        objinvoiceTALMERA.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    objinvoiceTALMERA.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        objinvoiceTALMERA.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    objinvoiceTALMERA.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    objinvoiceTALMERA.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    objinvoiceTALMERA.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    objinvoiceTALMERA.NoOfBale__IM_NoOfBale = dr["IM_NoOfBale"].ToString();
                    objinvoiceTALMERA.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    objinvoiceTALMERA.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());


                    objinvoiceTALMERA.SalesAccName__IM_SalesAccName = dr["SalesAccName"].ToString();
                    objinvoiceTALMERA.CustomerId__IM_CustId = Convert.ToInt32(dr["IM_CustId"].ToString());
                    // A later assignment in this row replaces this IM_SuppAdd value with the
                    // customer's account_detail address, so the printed address comes from
                    // P.AD_PrintingAddress.
                    objinvoiceTALMERA.PrintingAddress__IM_PrintingAddress = dr["IM_SuppAdd"].ToString();
                    if (dr["IM_DeliverDate"] != null && dr["IM_DeliverDate"].ToString() != "")
                    { objinvoiceTALMERA.DeliverDate__IM_DeliverDate = Convert.ToDateTime(dr["IM_DeliverDate"].ToString()); }
                    objinvoiceTALMERA.TinNo__IM_TinNo = dr["TinNo"].ToString();
                    objinvoiceTALMERA.CustomerAddress1__IM_CustAdd1 = dr["IM_CustAdd"].ToString();
                    objinvoiceTALMERA.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    objinvoiceTALMERA.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    objinvoiceTALMERA.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    objinvoiceTALMERA.PrintingAddress__IM_PrintingAddress = dr["Address"].ToString();
                    objinvoiceTALMERA.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    objinvoiceTALMERA.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    objinvoiceTALMERA.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    objinvoiceTALMERA.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    objinvoiceTALMERA.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    objinvoiceTALMERA.From__IM_From = dr["IM_From"].ToString();
                    objinvoiceTALMERA.To__IM_To = dr["IM_To"].ToString();
                    objinvoiceTALMERA.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    objinvoiceTALMERA.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    objinvoiceTALMERA.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    objinvoiceTALMERA.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    objinvoiceTALMERA.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    objinvoiceTALMERA.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    objinvoiceTALMERA.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    objinvoiceTALMERA.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    objinvoiceTALMERA.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    // Note1 receives the item's group name from the items self-join, not a note
                    // column from the master.
                    objinvoiceTALMERA.Note1__IM_Note1 = dr["GroupName"].ToString();

                    objinvoiceTALMERA.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    objinvoiceTALMERA.Note3__IM_Note3 = dr["IM_Note3"].ToString();

                    // Each charge and tax slot keeps its description and percentage as text but
                    // converts its amount to a double, so only the amount columns can fail on
                    // empty values.
                    objinvoiceTALMERA.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    objinvoiceTALMERA.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    objinvoiceTALMERA.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    objinvoiceTALMERA.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    objinvoiceTALMERA.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    objinvoiceTALMERA.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    objinvoiceTALMERA.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    objinvoiceTALMERA.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    objinvoiceTALMERA.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    objinvoiceTALMERA.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    objinvoiceTALMERA.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    objinvoiceTALMERA.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    objinvoiceTALMERA.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    objinvoiceTALMERA.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    objinvoiceTALMERA.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    objinvoiceTALMERA.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    objinvoiceTALMERA.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());

                    objinvoiceTALMERA.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    objinvoiceTALMERA.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    objinvoiceTALMERA.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    objinvoiceTALMERA.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    objinvoiceTALMERA.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    objinvoiceTALMERA.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    objinvoiceTALMERA.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();

                    objinvoiceTALMERA.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();

                    // Tax03's percentage is reformatted for display: str starts as the raw text,
                    // and the result below replaces the value that was copied just above.
                    string str = dr["IM_Tax03Perc"].ToString();
                    int len = 0;
                    len = str.Length;
                    // A value shorter than 6 characters, including an empty or null column, is
                    // too short for this and keeps its raw text. If there is no comma, IndexOf
                    // returns -1 and the whole trimmed text is kept.
                    if (len >= 6)
                    {
                        // The last four characters are dropped first. For example, "ABC,18WXYZ"
                        // (length 10) becomes "ABC,18".
                        str = str.Substring(0, len - 4);
                        // The comma search starts at index 2, so a comma at index 0 or 1 is passed
                        // over. In the example the comma is found at index 3.
                        int i = str.IndexOf(",", 2);
                        len = str.Length - i;
                        // Keeps the text after that comma. With "ABC,18", len is 6 - 3 = 3, and
                        // Substring(4, 2) gives "18".
                        str = str.Substring(i + 1, len - 1);
                        // The kept text is wrapped with a prefix and a percent sign, giving "@
                        // 18%" for the example.
                        objinvoiceTALMERA.Tax03Perc__IM_Tax03Perc = "@ " + str + "%";
                    }


                    // Tax03's amount is converted like the other amounts; the text reformatting
                    // above only affects the percentage.
                    objinvoiceTALMERA.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    objinvoiceTALMERA.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    objinvoiceTALMERA.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    objinvoiceTALMERA.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    objinvoiceTALMERA.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    objinvoiceTALMERA.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    objinvoiceTALMERA.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    objinvoiceTALMERA.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());

                    objinvoiceTALMERA.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    objinvoiceTALMERA.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    objinvoiceTALMERA.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    objinvoiceTALMERA.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    objinvoiceTALMERA.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    objinvoiceTALMERA.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    objinvoiceTALMERA.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    objinvoiceTALMERA.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    objinvoiceTALMERA.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    objinvoiceTALMERA.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    objinvoiceTALMERA.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    objinvoiceTALMERA.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    objinvoiceTALMERA.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    objinvoiceTALMERA.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    objinvoiceTALMERA.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    objinvoiceTALMERA.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());

                    objinvoiceTALMERA.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    objinvoiceTALMERA.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    objinvoiceTALMERA.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    objinvoiceTALMERA.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    objinvoiceTALMERA.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    objinvoiceTALMERA.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    objinvoiceTALMERA.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    objinvoiceTALMERA.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    objinvoiceTALMERA.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    objinvoiceTALMERA.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    objinvoiceTALMERA.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    objinvoiceTALMERA.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    objinvoiceTALMERA.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    objinvoiceTALMERA.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    objinvoiceTALMERA.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    objinvoiceTALMERA.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());

                    objinvoiceTALMERA.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    objinvoiceTALMERA.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    objinvoiceTALMERA.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    objinvoiceTALMERA.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    objinvoiceTALMERA.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    objinvoiceTALMERA.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    objinvoiceTALMERA.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    objinvoiceTALMERA.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    objinvoiceTALMERA.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    objinvoiceTALMERA.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    objinvoiceTALMERA.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    objinvoiceTALMERA.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    objinvoiceTALMERA.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    objinvoiceTALMERA.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    objinvoiceTALMERA.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    objinvoiceTALMERA.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    // RoundOff and BillAmt are copied as stored, with no totalling done here.
                    // BillAmt also feeds the amount-in-words text further down.
                    objinvoiceTALMERA.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    objinvoiceTALMERA.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    objinvoiceTALMERA.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    objinvoiceTALMERA.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    objinvoiceTALMERA.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    objinvoiceTALMERA.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();

                    // Only a non-empty IM_ChallanIds value is copied; otherwise the property keeps
                    // its default.
                    if (dr["IM_ChallanIds"] != null && dr["IM_ChallanIds"].ToString() != "")
                    {
                        objinvoiceTALMERA.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    }

                    objinvoiceTALMERA.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    objinvoiceTALMERA.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();



                    // rpt_invoice_transactin
                    objinvoiceTALMERA.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                    // From here the values come from the current row's transaction line, so they
                    // differ from row to row while the master values above repeat.
                    objinvoiceTALMERA.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());
                    objinvoiceTALMERA.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    objinvoiceTALMERA.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    objinvoiceTALMERA.Cut__IT_Cut = Convert.ToDouble(dr["IT_Cut"].ToString());
                    objinvoiceTALMERA.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    objinvoiceTALMERA.RateType__IT_RateType = dr["IT_RateType"].ToString();
                    objinvoiceTALMERA.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());
                    objinvoiceTALMERA.InvQty__IT_InvQty = Convert.ToDouble(dr["IT_InvQty"].ToString());
                    objinvoiceTALMERA.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    objinvoiceTALMERA.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    objinvoiceTALMERA.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                    objinvoiceTALMERA.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    objinvoiceTALMERA.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    objinvoiceTALMERA.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();
                    objinvoiceTALMERA.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    objinvoiceTALMERA.Remark2__IT_Remark2 = dr["IT_Remark2"].ToString();
                    objinvoiceTALMERA.Remark3__IT_Remark3 = dr["IT_Remark3"].ToString();
                    objinvoiceTALMERA.Remark4__IT_Remark4 = dr["IT_Remark4"].ToString();
                    objinvoiceTALMERA.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                    objinvoiceTALMERA.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                    objinvoiceTALMERA.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
                    objinvoiceTALMERA.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();
                    objinvoiceTALMERA.RefId__IT_refId = Convert.ToDouble(dr["IT_RefId"].ToString());
                    objinvoiceTALMERA.RefType__IT_RefType = dr["IT_RefType"].ToString();
                    objinvoiceTALMERA.Cleared__IT_Cleared = dr["IT_CLeared"].ToString();
                    objinvoiceTALMERA.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString();

                    // Discount percentage and net payment days are guarded like the dates, so a
                    // NULL there leaves the default instead of aborting. PymtDays, assigned again
                    // between them, has no such guard.
                    if (dr["IM_DiscPer"] != null && dr["IM_DiscPer"].ToString() != "")
                    {
                        objinvoiceTALMERA.DiscPer__IM_DiscPer = Convert.ToDouble(dr["IM_DiscPer"].ToString());
                    }
                    objinvoiceTALMERA.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    if (dr["IM_NetPymtDays"] != null && dr["IM_NetPymtDays"].ToString() != "")
                    {
                        objinvoiceTALMERA.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(dr["IM_NetPymtDays"].ToString());
                    }
                    // Extra4 carries the unit code from unit_master, not a transaction extra
                    // column.
                    objinvoiceTALMERA.Extra4__IT_Extra4 = dr["UnitName"].ToString();

                    Weldano.AmiGridView objAmiG = new Weldano.AmiGridView();
                    // The words are built from the bill amount already set on this row, with an
                    // empty second argument. Because BillAmt is a master value, every row of the
                    // challan gets the same text.
                    string strToWord = Weldano.AmiGridView.CurrencyToWord(objinvoiceTALMERA.BillAmt__IM_BillAmt, "");
                    // " only /-" is appended to whatever CurrencyToWord returns.
                    objinvoiceTALMERA.BillAmountInWords__IM_BillAountInWords = strToWord + " only /-";
                    objinvoiceTALMERA.CustomerName__IM_CustName = dr["CustName"].ToString();
                    objinvoiceTALMERA.AgentName__IM_AgentName = dr["AgentName"].ToString();
                    objinvoiceTALMERA.ItemName__IT_ItemName = dr["ItemName"].ToString();
                    // The withaddress character is stored unchanged in Visible on each row.
                    objinvoiceTALMERA.Visible__IM_Visible = withaddress;


                    // For challan prints, the Flag argument replaces the Remarks3 value read from
                    // the database. Other print types keep IM_Remarks3.
                    if (PrintFlag == "Challan")
                    {
                        objinvoiceTALMERA.Remarks3__IM_Remarks3 = Flag;
                    }

                    objinvoiceTALMERA.OriinalDuplicate__IM_OriginalDup = Originaldup;  // Or "DUPLICATE"
                    // PrintFlag is stored on each row as the invoice type and is also passed to
                    // SaveTo_rpt_invoice.
                    objinvoiceTALMERA.InvoiceType__IM_InvoiceType = PrintFlag;

                    // Only an exact, case-sensitive "Credit" gives the debit memo heading. Any
                    // other value, including an empty one, falls through to the cash memo heading.
                    if (objinvoiceTALMERA.CashCredit__IM_CashCredit == "Credit")
                    {
                        objinvoiceTALMERA.CashCreditMemo__IM_CashCreditMemo = "D E B I T - M E M O";
                    }
                    else
                    {
                        objinvoiceTALMERA.CashCreditMemo__IM_CashCreditMemo = "C A S H - M E M O";
                    }

                    // The row is added only after all its conversions succeed, so a failing row
                    // never reaches the list.
                    lst_rpt_Invoice.Add(objinvoiceTALMERA);
                }
                // The reader is closed before saving, so it is not held open while
                // SaveTo_rpt_invoice runs.
                dr.Close();
                // Insert the data into the Temporary Table rpt_Invoice
                SaveTo_rpt_invoice(lst_rpt_Invoice, PrintFlag);

            }
            catch (Exception ex)
            {
                // The reader may already be closed if the failure came from the save, which is why
                // IsClosed is checked before closing.
                if (dr != null && !dr.IsClosed)
                {
                    dr.Close();
                }
                // The message names the class and this method through reflection, followed by the
                // exception's message and source.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message
                           + " Source : " + ex.Source;
                // The error is shown to the user first and then written to the exception log. It
                // is not rethrown, so callers cannot tell a failed print from a successful one.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #endregion

        #endregion
    }
}
