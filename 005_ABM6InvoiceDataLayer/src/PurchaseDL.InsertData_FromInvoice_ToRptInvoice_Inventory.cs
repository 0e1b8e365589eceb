/*
 * Builds report rows for one purchase invoice and passes them to SaveTo_rpt_invoice. A single SQL
 * query joins the invoice header, its line items, the item, unit, agent, customer, sales and haste
 * account tables, and sorts the lines according to the company INI file. Each result row becomes
 * one rpt_invoice object that carries both header and line values. While rows are read, some
 * values are reformatted: the invoice number gets a prefix and suffix, several percentage strings
 * are trimmed, and the bill amount is written out in words. The caller's print options are stamped
 * onto every row before the list is saved.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using MySql.Data.MySqlClient;
using System.Reflection;
using ClassLibrary1;
namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        #region  ---------------

        /// <summary>
        /// Reads purchase invoice Id and hands one rpt_invoice per line item to SaveTo_rpt_invoice.
        /// Originaldup and PrintFlag are copied onto every row, withaddress goes into Visible, and
        /// Flag replaces Remarks3 only when PrintFlag is "Challan". Errors are not thrown back to
        /// the caller. Any exception, including a bad value in one column of one row, is shown in a
        /// message box and logged, and nothing is saved.
        /// </summary>
        public void InsertData_FromInvoice_ToRptInvoice_Inventory(long Id, string Originaldup, string Flag, string PrintFlag, char withaddress)
        {
            try
            {
                // Collects every line's row so the save happens once, after the reader is closed.
                List<ABM6_Quote.Defination.rpt_invoice> lstObj = new List<ABM6_Quote.Defination.rpt_invoice>();
                // Overwrites the shared cn field with a fresh reader connection, so later uses of
                // cn in this class see this connection.
                cn = objCmp.ConnectForReader(0);
                string strSQL = " ";

                // The aliases (AgentName, CustName, ItemName, Address, TinNo, UnitName,
                // HasteAddress, HasteMob, SalesAddress) are the names the loop below reads.
                // Renaming one here means changing the matching dr[...] lookup as well.
                strSQL += " select   OM.*,OT.*,A.AM_AccName AgentName,C.AM_AccName CustName,S.AM_AccName SalesName, I.IM_ItemName  ItemName,P.AD_PrintingAddress Address,P.AD_TinNo TinNo,UM.UM_UnitCode UnitName,D.AD_PrintingAddress HasteAddress,D.AD_Mobile1 HasteMob,SD.AD_PrintingAddress SalesAddress      ";
                // All joins are inner joins written in the WHERE clause. If any related row is
                // missing, such as the haste or sales account's detail row, the invoice yields no
                // rows and an empty list is saved.
                strSQL += " from purchase_master  OM , purchase_transaction OT, items I, account_master C, account_master A,account_detail P,unit_master UM  ,account_detail D,account_master S,account_detail SD";
                strSQL += " where OT.It_Id =   OM.IM_Id  and OT.IT_ItemId = I.IM_ItemId and   OM.IM_AgentId = A.Am_Accid and P.AD_AccId =   OM.IM_CustId  and Om.IM_SalesAccId = S.AM_AccId ";
                strSQL += " and   OM.IM_CustId = C.AM_AccId   and UM.UM_Id = I.IM_UnitId  and  OM.IM_HasteId = D.AD_AccId  and OM.IM_SalesAccId = SD.AD_AccId";
                // Id is a long, so concatenating it can only produce digits. The filter limits the
                // result to one invoice header, with one row per transaction line.
                strSQL += " and   OM.IM_Id = " + Id + "    ";

                // OrderFlag defaults to "T" when the key is absent, which sorts the lines
                // alphabetically by item name.
                bool orderflag = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "OrderFlag", "T") == "T";
                if (orderflag)

                { strSQL += "    order by ItemName"; }
                else
                {
                    // The same key is read again to test for "RollWise". Any value other than "T"
                    // or "RollWise" falls through to line serial order.
                    orderflag = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "OrderFlag", "T") == "RollWise";
                    if (orderflag)
                    {
                        // RollWise groups lines by item, then by IT_Desc3, then by serial number
                        // within each group.
                        strSQL += "    order by  ItemName,OT.IT_Desc3,OT.IT_SrNo ";
                    }
                    else
                    {
                        strSQL += "    order by OT.IT_SrNo ";
                    }
                }

                MySqlCommand cmd = new MySqlCommand(strSQL, cn);
                // The reader is closed in the finally block below, even when converting a row
                // fails partway through the loop.
                MySqlDataReader dr = cmd.ExecuteReader();
                try
                {
                // Each iteration produces one report row. Header columns repeat unchanged on every
                // line of the same invoice.
                while (dr.Read())
                {
                    ABM6_Quote.Defination.rpt_invoice objRptinv = new ABM6_Quote.Defination.rpt_invoice();

                    objRptinv.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    // MacId comes from the running session, not from the database, so the saved
                    // rows carry this machine's id.
                    objRptinv.MacId__IM_MacId = oGlobal.MacId;
                    // A NULL column reads as DBNull, whose ToString is empty. Convert.ToInt32("")
                    // throws a FormatException, so every unguarded numeric or date conversion in
                    // this loop requires the column to be non-NULL.
                    objRptinv.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    objRptinv.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    objRptinv.Type__IM_Type = dr["IM_Type"].ToString();

                    // The empty-string test is what actually skips NULL values. DBNull is not
                    // null, so the null check alone would let it through.
                    if (dr["IM_TaxTypeId"] != null && dr["IM_TaxTypeId"].ToString() != "")
                        objRptinv.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dr["IM_TaxTypeId"].ToString());

                    if (dr["IM_InvoiceTypeId"] != null && dr["IM_InvoiceTypeId"].ToString() != "")
                        objRptinv.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(dr["IM_InvoiceTypeId"].ToString());

                    objRptinv.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                        objRptinv.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    objRptinv.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    // SetPrefix defaults to "T". For prefix "PI", number "102" and suffix "A", the
                    // result is "PI - 102 - A". An empty prefix still adds the separator, giving "
                    // - 102".
                    if (ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceList", "SetPrefix", "T") == "T")
                    {
                        string prefix = dr["IM_Prefix"].ToString();
                        objRptinv.InvoiceNumber__IM_InvoiceNo = prefix + " - " + objRptinv.InvoiceNumber__IM_InvoiceNo;

                    }
                    // A suffix is appended only when the column has text. Otherwise the number
                    // stays as built above.
                    if (dr["IM_Suffix"] != null && dr["IM_Suffix"].ToString() != "")
                    {
                        string suffix = dr["IM_Suffix"].ToString();
                        objRptinv.InvoiceNumber__IM_InvoiceNo = objRptinv.InvoiceNumber__IM_InvoiceNo + " - " + suffix;
                    }
                    else
                    {
                        objRptinv.InvoiceNumber__IM_InvoiceNo = objRptinv.InvoiceNumber__IM_InvoiceNo;
                    }
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                        objRptinv.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    objRptinv.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    if (dr["IM_OrderDate"] != null && dr["IM_OrderDate"].ToString() != "")
                        objRptinv.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                    objRptinv.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                        objRptinv.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    objRptinv.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                        objRptinv.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    objRptinv.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    objRptinv.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    objRptinv.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    objRptinv.NoOfBale__IM_NoOfBale = dr["IM_NoOfBale"].ToString();
                    objRptinv.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    objRptinv.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    objRptinv.TinNo__IM_TinNo = dr["TinNo"].ToString();
                    objRptinv.CustomerId__IM_CustId = Convert.ToInt32(dr["IM_CustId"].ToString());
                    if (dr["IM_DeliverDate"] != null && dr["IM_DeliverDate"].ToString() != "")
                        objRptinv.DeliverDate__IM_DeliverDate = Convert.ToDateTime(dr["IM_DeliverDate"].ToString());
                    objRptinv.CustomerAddress1__IM_CustAdd1 = dr["IM_CustAdd"].ToString();
                    objRptinv.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    objRptinv.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    objRptinv.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    objRptinv.PrintingAddress__IM_PrintingAddress = dr["Address"].ToString();
                    objRptinv.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    objRptinv.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    objRptinv.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    objRptinv.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    // Calls GetAgentName once per line item, using the haste account id from the
                    // header.
                    objRptinv.HasteName__IM_HasteName = GetAgentName(objRptinv.HasteId__IM_HasteId);
                    objRptinv.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    objRptinv.From__IM_From = dr["IM_From"].ToString();
                    objRptinv.To__IM_To = dr["IM_To"].ToString();
                    objRptinv.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    objRptinv.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    objRptinv.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    objRptinv.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    objRptinv.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    objRptinv.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    objRptinv.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    objRptinv.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    objRptinv.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    objRptinv.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    objRptinv.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    objRptinv.Note3__IM_Note3 = dr["IM_Note3"].ToString();

                    // Amount columns are converted to double. A NULL in any of them aborts the
                    // whole method through the outer catch.
                    objRptinv.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());

                    objRptinv.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    objRptinv.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    // Trims the stored percentage text for display. The same steps are repeated
                    // for Tax03, Charges06, Tax06, Tax07 and Charges15.
                    string val1 = objRptinv.Charges01Perc__IM_Charges01Perc.ToString();
                    int l1 = 0;
                    l1 = val1.Length;
                    int pos1 = 0;
                    // An empty string skips the trimming and leaves the stored field empty. A
                    // non-empty value shorter than six characters makes Substring or IndexOf
                    // throw, which ends the method.
                    if (val1 != "")
                    {
                        // Removes the last four characters. For "AB,18.5xxxx" (11 chars), this
                        // leaves "AB,18.5" (7 chars).
                        val1 = val1.Substring(0, l1 - 4);
                        // Looks for the first comma at index 2 or later. In "AB,18.5" it is found
                        // at index 2. If there is no comma, pos1 is -1, and the next Substring
                        // returns the whole trimmed string.
                        pos1 = val1.IndexOf(",", 2);
                        l1 = val1.Length - pos1;
                        // Takes everything after the comma. The length 7 - 2 - 1 = 4 from index 3
                        // gives "18.5", which is displayed as "@ 18.5%".
                        val1 = val1.Substring(pos1 + 1, l1 - 1);
                        objRptinv.Charges01Perc__IM_Charges01Perc = "@ " + val1 + "%";
                    }

                    objRptinv.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    objRptinv.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    // The Charges02 to Charges05 percentages are stored exactly as read, without
                    // trimming.
                    objRptinv.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    objRptinv.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    objRptinv.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    objRptinv.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    objRptinv.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    objRptinv.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    objRptinv.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    objRptinv.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    objRptinv.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    objRptinv.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    objRptinv.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());

                    objRptinv.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    objRptinv.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    objRptinv.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    objRptinv.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    objRptinv.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    objRptinv.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    objRptinv.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    objRptinv.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    objRptinv.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    // The Tax03 percentage is re-read from the column rather than from the object.
                    // The result is the same because the field was set from that column on the
                    // previous line.
                    string val2 = dr["IM_Tax03Perc"].ToString();
                    int l2 = 0;
                    l2 = val2.Length;
                    if (val2 != "")
                    {
                        val2 = val2.Substring(0, l2 - 4);
                        pos1 = val2.IndexOf(",", 2);
                        l2 = val2.Length - pos1;
                        val2 = val2.Substring(pos1 + 1, l2 - 1);
                        objRptinv.Tax03Perc__IM_Tax03Perc = "@ " + val2 + "%";
                    }

                    objRptinv.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    objRptinv.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    objRptinv.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    objRptinv.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    objRptinv.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    objRptinv.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    objRptinv.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    objRptinv.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    objRptinv.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    objRptinv.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    // Charges06 follows the same trimming steps but adds no "@ " prefix.
                    string val7 = objRptinv.Charges06Perc__IM_Charges06Perc;
                    int length7 = val7.Length;
                    if (val7 != "")
                    {
                        val7 = val7.Substring(0, length7 - 4);
                        pos1 = val7.IndexOf(",", 2);
                        length7 = val7.Length - pos1;
                        val7 = val7.Substring(pos1 + 1, length7 - 1);

                    }
                    // The "%" is appended outside the if, so an empty Charges06 percentage becomes
                    // "%" on the report.
                    objRptinv.Charges06Perc__IM_Charges06Perc = val7 + "%";
                    objRptinv.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    objRptinv.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    objRptinv.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    objRptinv.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    objRptinv.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    objRptinv.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    objRptinv.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    objRptinv.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    objRptinv.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    objRptinv.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    objRptinv.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    objRptinv.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    objRptinv.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    objRptinv.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                    objRptinv.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    objRptinv.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    string val6 = dr["IM_Tax06Perc"].ToString();
                    int length6 = 0;
                    length6 = val6.Length;
                    if (val6 != "")
                    {
                        val6 = val6.Substring(0, length6 - 4);
                        pos1 = val6.IndexOf(",", 2);
                        length6 = val6.Length - pos1;
                        val6 = val6.Substring(pos1 + 1, length6 - 1);
                        objRptinv.Tax06Perc__IM_Tax06Perc = "@ " + val6 + "%";
                    }
                    objRptinv.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    objRptinv.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    objRptinv.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    string val5 = dr["IM_Tax07Perc"].ToString();
                    int length5 = 0;
                    length5 = val5.Length;
                    if (val5 != "")
                    {
                        val5 = val5.Substring(0, length5 - 4);
                        pos1 = val5.IndexOf(",", 2);
                        length5 = val5.Length - pos1;
                        val5 = val5.Substring(pos1 + 1, length5 - 1);
                        objRptinv.Tax07Perc__IM_Tax07Perc = "@ " + val5 + "%";
                    }
                    objRptinv.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    objRptinv.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    objRptinv.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    objRptinv.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    objRptinv.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    objRptinv.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    objRptinv.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    objRptinv.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    objRptinv.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    objRptinv.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    objRptinv.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    objRptinv.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    objRptinv.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    objRptinv.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    objRptinv.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    objRptinv.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    objRptinv.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    objRptinv.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    objRptinv.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    objRptinv.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    objRptinv.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    objRptinv.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    objRptinv.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    objRptinv.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    objRptinv.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    // Charges15 uses the same trimming, gives "value%" without the "@ ", and
                    // leaves an empty value empty.
                    string val8 = dr["IM_Charges15Perc"].ToString();
                    int length8 = 0;
                    length8 = val8.Length;
                    if (val8 != "")
                    {
                        val8 = val8.Substring(0, length8 - 4);
                        pos1 = val8.IndexOf(",", 2);
                        length8 = val8.Length - pos1;
                        val8 = val8.Substring(pos1 + 1, length8 - 1);
                        objRptinv.Charges15Perc__IM_Charges15Perc = val8 + "%";
                    }

                    objRptinv.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    objRptinv.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    // Round-off and bill amount are read as stored. Nothing here checks them
                    // against the totals above.
                    objRptinv.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    objRptinv.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    objRptinv.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    objRptinv.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    objRptinv.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    objRptinv.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    if (dr["IM_ChallanIds"] != null && dr["IM_ChallanIds"].ToString() != "")
                        objRptinv.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    objRptinv.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    objRptinv.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                    // From here on, the fields come from the transaction (OT) columns of the
                    // current line.
                    objRptinv.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                    objRptinv.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());
                    objRptinv.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    objRptinv.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    objRptinv.Cut__IT_Cut = Convert.ToDouble(dr["IT_Cut"].ToString());
                    objRptinv.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    objRptinv.RateType__IT_RateType = dr["IT_RateType"].ToString();
                    objRptinv.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());
                    objRptinv.InvQty__IT_InvQty = Convert.ToDouble(dr["IT_InvQty"].ToString());
                    objRptinv.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    objRptinv.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    objRptinv.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                    objRptinv.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    objRptinv.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    objRptinv.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();
                    objRptinv.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    objRptinv.Remark2__IT_Remark2 = dr["IT_Remark2"].ToString();
                    objRptinv.Remark3__IT_Remark3 = dr["IT_Remark3"].ToString();
                    objRptinv.Remark4__IT_Remark4 = dr["IT_Remark4"].ToString();
                    objRptinv.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                    objRptinv.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                    objRptinv.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
                    objRptinv.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();
                    // IT_RefId is converted to double, so any non-numeric text in it throws.
                    objRptinv.RefId__IT_refId = Convert.ToDouble(dr["IT_RefId"].ToString());
                    objRptinv.RefType__IT_RefType = dr["IT_RefType"].ToString();
                    objRptinv.Cleared__IT_Cleared = dr["IT_CLeared"].ToString();
                    objRptinv.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString();

                    // Unlike the amount columns, the discount percentage and net payment days may
                    // be NULL and are left at their defaults.
                    if (dr["IM_DiscPer"] != null && dr["IM_DiscPer"].ToString() != "")
                        objRptinv.DiscPer__IM_DiscPer = Convert.ToDouble(dr["IM_DiscPer"].ToString());

                    objRptinv.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    if (dr["IM_NetPymtDays"] != null && dr["IM_NetPymtDays"].ToString() != "")
                        objRptinv.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(dr["IM_NetPymtDays"].ToString());
                    // Extra3 is assigned a second time here, so the saved row holds the unit code,
                    // not IT_Extra3.
                    objRptinv.Extra3__IT_Extra3 = dr["UnitName"].ToString();
                    Weldano.AmiGridView obj2 = new AmiGridView();
                    // The words come from Weldano's CurrencyToWord for the bill amount, with "
                    // only /-" appended. The AmiGridView instance on the line above is not used by
                    // this call.
                    string amtInWords = Weldano.AmiGridView.CurrencyToWord(objRptinv.BillAmt__IM_BillAmt, "");
                    amtInWords = amtInWords + " " + "only /-";
                    objRptinv.BillAmountInWords__IM_BillAountInWords = amtInWords;
                    // This check is always true for a reader column, so a NULL LR number ends up
                    // as an empty string through DBNull's ToString.
                    if (dr["IM_LrNo"] != null)
                        objRptinv.Extra4__IT_Extra4 = dr["IM_LrNo"].ToString();
                    else
                        objRptinv.Extra4__IT_Extra4 = "";
                    // Customer, agent and item names come from the joined account and item tables,
                    // using the aliases in the SELECT.
                    objRptinv.CustomerName__IM_CustName = dr["CustName"].ToString();
                    objRptinv.AgentName__IM_AgentName = dr["AgentName"].ToString();
                    objRptinv.ItemName__IT_ItemName = dr["ItemName"].ToString();

                    // The haste account's address and mobile number go into the second customer
                    // address and mobile fields. They are set only when present, so empty values
                    // leave the defaults.
                    if (dr["HasteAddress"] != null && dr["HasteAddress"].ToString() != "")
                        objRptinv.CustomerAddress2__IM_CustAdd2 = dr["HasteAddress"].ToString();
                    if (dr["HasteMob"] != null && dr["HasteMob"].ToString() != "")
                        objRptinv.MobileNo2__IM_Mobile2 = dr["HasteMob"].ToString();
                    if (dr["SalesName"] != null && dr["SalesName"].ToString() != "")
                        objRptinv.SalesAccName__IM_SalesAccName = dr["SalesName"].ToString();
                    // The withaddress character is stored as given. How it affects the report is
                    // decided by whatever reads Visible.
                    objRptinv.Visible__IM_Visible = withaddress;
                    // Only challan printing overrides Remarks3 with the caller's Flag. Other print
                    // types keep the database remark.
                    if (PrintFlag == "Challan")
                    {
                        objRptinv.Remarks3__IM_Remarks3 = Flag;
                    }
                    objRptinv.OriinalDuplicate__IM_OriginalDup = Originaldup;

                    objRptinv.InvoiceType__IM_InvoiceType = PrintFlag;
                    // The comparison is exact and case-sensitive. Any value other than "Credit",
                    // including empty, gets the cash memo heading.
                    if (objRptinv.CashCredit__IM_CashCredit == "Credit")
                        objRptinv.CashCreditMemo__IM_CashCreditMemo = "D E B I T - M E M O";
                    else
                        objRptinv.CashCreditMemo__IM_CashCreditMemo = "C A S H - M E M O";

                    // Rows are added in the query's ORDER BY order, which SaveTo_rpt_invoice
                    // receives unchanged.
                    lstObj.Add(objRptinv);

                }
                }
                finally
                {
                // Closing here frees the connection for the save that follows. Without it, an
                // exception partway through the loop would leave the reader open.
                dr.Close();
                }
                // This is reached only when every row converted without error. PrintFlag is passed
                // again so the save can tell the print types apart.
                SaveTo_rpt_invoice(lstObj, PrintFlag);
            }
            catch (Exception ex)
            {
                // The log text names the class, method, exception message and source. The
                // exception is swallowed after it is shown and written to the exception log.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
      
    #endregion
}
