/*
 * Builds printable invoice rows for one sales invoice. A single query joins the invoice header,
 * its transaction lines, item and unit names, three account names with their address details, and
 * an LR number taken from purchase_master; the company INI file picks the row order. Each result
 * row becomes one rpt_invoice object: the header fields are repeated beside that line's own
 * fields, some percentage strings are reformatted, the invoice number gets a prefix and suffix,
 * and the bill amount is spelled out in words. The caller's print options are set on every row,
 * and the list goes to SaveTo_rpt_invoice only after the reader is closed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MySql.Data;
using MySql.Data.MySqlClient;
using ClassLibrary1;
using Weldano;
using System.Reflection;
using ABM6_Challan.Defination;
using ABM6_Quote.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Reads invoice Id and saves one report row per invoice line through SaveTo_rpt_invoice.
        /// Originaldup and PrintFlag are copied onto every row, withaddress becomes the Visible
        /// value, and Flag is used only when PrintFlag is "Challan". Errors are shown and logged
        /// here and not rethrown, so the caller returns normally even when nothing was saved.
        /// </summary>
        public void InsertData_FromInvoice_ToRptInvoice_Inventory(long Id, string Originaldup, String Flag, String PrintFlag, char withaddress)
        {
            // Declared outside the try so the finally block can close the reader after an
            // exception in the query or in the row loop.
            MySqlDataReader reader = null;
            try
            {
                // Collects every built row so they can all be saved in one call after reading
                // ends; if the query returns no rows, an empty list is still passed on.
                List<rpt_invoice> rptlist = new List<rpt_invoice>();
                // The reader is opened on the shared cn connection obtained here, so the command
                // below must use the same cn.
                cn = objCmp.ConnectForReader(0);
                // The derived table A holds the joined invoice lines and B supplies Extra4; the
                // outer select * returns the columns of both.
                string _sqlCommand = " select * from (";

                // Names from account_master come in under the aliases AgentName, CustName and
                // SalesName. Addresses from account_detail come in as Address, HasteAddress and
                // SalesAddress. The loop reads these aliases, so renaming one here means changing
                // the matching reader key.
                _sqlCommand += " select   OM.*,OT.*,A.AM_AccName AgentName,C.AM_AccName CustName,S.AM_AccName SalesName, I.IM_ItemName  ItemName,P.AD_PrintingAddress Address,P.AD_TinNo TinNo,UM.UM_UnitCode UnitName,D.AD_PrintingAddress HasteAddress,D.AD_Mobile1 HasteMob,SD.AD_PrintingAddress SalesAddress      ";
                // account_master is joined three times (agent, customer, sales account) and
                // account_detail three times (customer, haste, sales account), each under its own
                // alias.
                _sqlCommand += " from invoice_master  OM , invoice_transaction OT, items I, account_master C, account_master A,account_detail P,unit_master UM  ,account_detail D,account_master S,account_detail SD";
                // These are inner joins written as WHERE conditions, so an invoice line appears
                // only if its item, unit, agent, customer, sales account and all three
                // account_detail rows exist.
                _sqlCommand += " where OT.It_Id =   OM.IM_Id  and OT.IT_ItemId = I.IM_ItemId and   OM.IM_AgentId = A.Am_Accid and P.AD_AccId =   OM.IM_CustId  and Om.IM_SalesAccId = S.AM_AccId ";
                _sqlCommand += " and   OM.IM_CustId = C.AM_AccId   and UM.UM_Id = I.IM_UnitId  and  OM.IM_HasteId = D.AD_AccId  and OM.IM_SalesAccId = SD.AD_AccId";
                // Id is a long, so it is concatenated as plain digits. The condition keeps only
                // the lines of that single invoice.
                _sqlCommand += " and   OM.IM_Id = " + Id + " ) A left join   ";
                _sqlCommand += "  ";
                // The left join keeps every invoice line. When IT_RefId matches no purchase_master
                // row, Extra4 is NULL and reaches the loop as an empty string.
                _sqlCommand += " (select IM_Id,IM_LrNo Extra4 from purchase_master) B on  B.IM_Id = A.IT_RefId ";
                // The OrderFlag setting picks the sort: "T" sorts by item name, "RollWise" sorts
                // by item name, then IT_Desc3, then IT_SrNo, and any other value sorts by line
                // serial number. The setting is read once per branch with the same arguments.
                if (INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "OrderFlag", "T") == "T")
                {
                    // ItemName is the alias given to I.IM_ItemName inside A, so it has to be
                    // qualified with A here.
                    _sqlCommand += "    order by A.ItemName";
                }
                else if (INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "OrderFlag", "T") == "RollWise")
                {
                    _sqlCommand += "    order by  A.ItemName,A.IT_Desc3,A.IT_SrNo ";
                }
                else
                {
                    _sqlCommand += "    order by A.IT_SrNo ";
                }
                MySqlCommand _sqlCMD = new MySqlCommand(_sqlCommand, cn);
                // Each row read is one invoice line joined with a copy of the header, so the
                // header fields below are read again for every line.
                reader = _sqlCMD.ExecuteReader();
                while (reader.Read())
                {
                    rpt_invoice a = new rpt_invoice();
                    a.Id__IM_Id = Convert.ToInt64(reader["IM_Id"].ToString());
                    // MacId comes from the global settings, not from the query, and is the same on
                    // every row of this print.
                    a.MacId__IM_MacId = oGlobal.MacId;
                    a.RecordId__IM_RecId = Convert.ToInt32(reader["IM_RecId"].ToString());
                    a.UserId__IM_UserId = Convert.ToInt32(reader["IM_UserId"].ToString());
                    a.Type__IM_Type = reader["IM_Type"].ToString();
                    // The empty-string check on ToString() skips DBNull values, because DBNull
                    // converts to "". The target property is then left unassigned.
                    if ((reader["IM_TaxTypeId"] != null && reader["IM_TaxTypeId"].ToString() != ""))
                    {
                        a.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(reader["IM_TaxTypeId"].ToString());
                    }
                    if ((reader["IM_InvoiceTypeId"] != null && reader["IM_InvoiceTypeId"].ToString() != ""))
                    {
                        a.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(reader["IM_InvoiceTypeId"].ToString());
                    }
                    a.InvNo__IM_InvNo = Convert.ToInt32(reader["IM_InvNo"].ToString());
                    if ((reader["IM_Date"] != null && reader["IM_Date"].ToString() != ""))
                    {
                        // Dates are parsed from their string form with Convert.ToDateTime, which
                        // uses the current culture.
                        a.Date__IM_Date = Convert.ToDateTime(reader["IM_Date"].ToString());
                    }
                    // The stored invoice number is the starting point; the prefix and suffix steps
                    // below only extend it.
                    a.InvoiceNumber__IM_InvoiceNo = reader["IM_InvoiceNo"].ToString();

                    // When SetPrefix is "T" the prefix is joined with " - ", even if the prefix is
                    // empty. For example, prefix "S" with number "101" gives "S - 101", while an
                    // empty prefix gives " - 101".
                    if (INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceList", "SetPrefix", "T") == "T")
                    {
                        string prefix = reader["IM_Prefix"].ToString();
                        a.InvoiceNumber__IM_InvoiceNo = prefix + " - " + a.InvoiceNumber__IM_InvoiceNo;
                    }
                    // A non-empty suffix is appended the same way, so "S - 101" with suffix "A"
                    // becomes "S - 101 - A"; with no suffix the number is unchanged.
                    if ((reader["IM_Suffix"] != null && reader["IM_Suffix"].ToString() != ""))
                    {
                        string suffix = reader["IM_Suffix"].ToString();
                        a.InvoiceNumber__IM_InvoiceNo = a.InvoiceNumber__IM_InvoiceNo + " - " + suffix;
                    }
                    else
                    {
                        a.InvoiceNumber__IM_InvoiceNo = a.InvoiceNumber__IM_InvoiceNo;
                    }
                    if ((reader["IM_EntryDate"] != null && reader["IM_EntryDate"].ToString() != ""))
                    {
                        a.EntryDate__IM_EntryDate = Convert.ToDateTime(reader["IM_EntryDate"].ToString());
                    }
                    a.OrderNo__IM_OrderNo = reader["IM_OrderNo"].ToString();
                    if ((reader["IM_OrderDate"] != null && reader["IM_OrderDate"].ToString() != ""))
                    {
                        a.OrderDate__IM_OrderDate = Convert.ToDateTime(reader["IM_OrderDate"].ToString());
                    }
                    a.ChallanNo__IM_ChallanNo = reader["IM_ChallanNo"].ToString();
                    if ((reader["IM_ChallanDate"] != null && reader["IM_ChallanDate"].ToString() != ""))
                    {
                        a.ChallanDate__IM_ChallanDate = Convert.ToDateTime(reader["IM_ChallanDate"].ToString());
                    }

                    a.LRNo__IM_LRNo = reader["IM_LRNo"].ToString();
                    if ((reader["IM_LRDate"] != null && reader["IM_LRDate"].ToString() != ""))
                    {
                        a.LRDate__IM_LRDate = Convert.ToDateTime(reader["IM_LRDate"].ToString());
                    }
                    a.CustRefNo__IM_CustRefNo = reader["IM_CustRefNo"].ToString();
                    a.OtherRef__IM_OtherRef = reader["IM_OtherRef"].ToString();
                    a.BaleNo__IM_BaleNo = reader["IM_BaleNo"].ToString();
                    a.NoOfBale__IM_NoOfBale = reader["IM_NoOfBale"].ToString();
                    a.CashCredit__IM_CashCredit = reader["IM_CashCredit"].ToString();
                    a.PartyId__IM_CPartyId = Convert.ToInt32(reader["IM_CPartyId"].ToString());
                    // TinNo and Address (below) come from the customer's account_detail row P, not
                    // from the invoice header.
                    a.TinNo__IM_TinNo = reader["TinNo"].ToString();
                    a.CustomerId__IM_CustId = Convert.ToInt32(reader["IM_CustId"].ToString());
                    if ((reader["IM_DeliverDate"] != null && reader["IM_DeliverDate"].ToString() != ""))
                    {
                        a.DeliverDate__IM_DeliverDate = Convert.ToDateTime(reader["IM_DeliverDate"].ToString());
                    }
                    // CustomerAddress1 takes the address saved on the invoice itself, while
                    // PrintingAddress below takes the customer's current account_detail address.
                    a.CustomerAddress1__IM_CustAdd1 = reader["IM_CustAdd"].ToString();
                    a.PartyId__IM_CPartyId = Convert.ToInt32(reader["IM_CPartyId"].ToString());
                    a.SuppPartyId__IM_SPartyId = Convert.ToInt32(reader["IM_SPartyId"].ToString());
                    a.SuppId__IM_SuppId = Convert.ToInt32(reader["IM_SuppId"].ToString());
                    a.PrintingAddress__IM_PrintingAddress = reader["Address"].ToString();
                    a.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(reader["IM_SalesDrAccId"].ToString());
                    a.AgentId__IM_AgentId = Convert.ToInt32(reader["IM_AgentId"].ToString());
                    a.SubAgentId__IM_SubAgentId = Convert.ToInt32(reader["IM_SubAgentId"].ToString());
                    a.HasteId__IM_HasteId = Convert.ToInt32(reader["IM_HasteId"].ToString());
                    // The haste name comes from a separate GetAgentName call on the id read just
                    // above, made once for every line.
                    a.HasteName__IM_HasteName = GetAgentName(a.HasteId__IM_HasteId);
                    a.TransportName__IM_Transport = reader["IM_Transport"].ToString();
                    a.From__IM_From = reader["IM_From"].ToString();
                    a.To__IM_To = reader["IM_To"].ToString();
                    a.DeliveryAt__IM_DeliveryAt = reader["IM_DeliveryAt"].ToString();
                    a.Freight__IM_Freight = reader["IM_Freight"].ToString();
                    a.Weight__IM_Weight = reader["IM_Weight"].ToString();
                    a.Courier__IM_Courier = reader["IM_Courier"].ToString();
                    a.Insurance__IM_Insurance = reader["IM_Insurance"].ToString();
                    a.Rno__IM_RNo = reader["IM_Rno"].ToString();
                    a.Remarks1__IM_Remarks1 = reader["IM_Remarks1"].ToString();
                    a.Remarks2__IM_Remarks2 = reader["IM_Remarks2"].ToString();
                    a.Remarks3__IM_Remarks3 = reader["IM_Remarks3"].ToString();
                    a.Note1__IM_Note1 = reader["IM_Note1"].ToString();
                    a.Note2__IM_Note2 = reader["IM_Note2"].ToString();
                    a.Note3__IM_Note3 = reader["IM_Note3"].ToString();
                    a.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(reader["IM_TotalAmt01"].ToString());
                    a.Charges01Desc__IM_Charges01Desc = reader["IM_Charges01Desc"].ToString();
                    a.Charges01Perc__IM_Charges01Perc = reader["IM_Charges01Perc"].ToString();

                    // Reformats the Charges01 percentage. The last four characters are dropped,
                    // then everything after the first comma found from index 2 onward is kept, and
                    // "@ " and "%" are added. For "x,yy,9.00abcd" (13 chars), trimming gives
                    // "x,yy,9.00", IndexOf finds the comma at 4, l becomes 5, and Substring(5, 4)
                    // gives "9.00", so the result is "@ 9.00%".
                    string p1 = a.Charges01Perc__IM_Charges01Perc.ToString();
                    int l = 0;
                    l = p1.Length;
                    int x = 0;
                    // An empty value is left as it is. With no comma at index 2 or later, x is -1
                    // and the whole trimmed text is kept. A non-empty value shorter than six
                    // characters makes Substring or IndexOf throw, which ends in the catch block.
                    if (p1 != "")
                    {
                        p1 = p1.Substring(0, l - 4);
                        x = p1.IndexOf(",", 2);
                        l = p1.Length - x;
                        p1 = p1.Substring(x + 1, l - 1);
                        a.Charges01Perc__IM_Charges01Perc = "@ " + p1 + "%";

                    }


                    a.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(reader["IM_Charges01Amt"].ToString());
                    a.Charges02Desc__IM_Charges02Desc = reader["IM_Charges02Desc"].ToString();
                    // Of all the charge and tax percentages, only Charges01, Tax03, Charges06,
                    // Tax06, Tax07 and Charges15 are reformatted; the others, like this one, are
                    // copied as stored.
                    a.Charges02Perc__IM_Charges02Perc = reader["IM_Charges02Perc"].ToString();
                    a.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(reader["IM_Charges02Amt"].ToString());
                    a.Charges03Desc__IM_Charges03Desc = reader["IM_Charges03Desc"].ToString();
                    a.Charges03Perc__IM_Charges03Perc = reader["IM_Charges03Perc"].ToString();
                    a.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(reader["IM_Charges03Amt"].ToString());
                    a.Charges04Desc__IM_Charges04Desc = reader["IM_Charges04Desc"].ToString();
                    a.Charges04Perc__IM_Charges04Perc = reader["IM_Charges04Perc"].ToString();
                    a.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(reader["IM_Charges04Amt"].ToString());
                    a.Charges05Desc__IM_Charges05Desc = reader["IM_Charges05Desc"].ToString();
                    a.Charges05Perc__IM_Charges05Perc = reader["IM_Charges05Perc"].ToString();
                    a.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(reader["IM_Charges05Amt"].ToString());
                    a.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(reader["IM_TotalAmt02"].ToString());
                    a.Tax01Desc__IM_Tax01Desc = reader["IM_Tax01Desc"].ToString();
                    a.Tax01Perc__IM_Tax01Perc = reader["IM_Tax01Perc"].ToString();
                    a.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(reader["IM_Tax01Amt"].ToString());
                    a.Tax02Desc__IM_Tax02Desc = reader["IM_Tax02Desc"].ToString();
                    a.Tax02Perc__IM_Tax02Perc = reader["IM_Tax02Perc"].ToString();
                    a.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(reader["IM_Tax02Amt"].ToString());
                    a.Tax03Des__IM_Tax03Desc = reader["IM_Tax03Desc"].ToString();
                    a.Tax03Perc__IM_Tax03Perc = reader["IM_Tax03Perc"].ToString();

                    // Same trimming as Charges01, reading the column again from the reader, and
                    // the result gets the "@ " prefix.
                    p1 = reader["IM_Tax03Perc"].ToString();
                    l = 0;
                    l = p1.Length;
                    x = 0;
                    if (p1 != "")
                    {
                        p1 = p1.Substring(0, l - 4);
                        x = p1.IndexOf(",", 2);
                        l = p1.Length - x;
                        p1 = p1.Substring(x + 1, l - 1);
                        a.Tax03Perc__IM_Tax03Perc = "@ " + p1 + "%";
                    }

                    a.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(reader["IM_Tax03Amt"].ToString());
                    a.Tax04Desc__IM_Tax04Desc = reader["IM_Tax04Desc"].ToString();
                    a.Tax04Perc__IM_Tax04Perc = reader["IM_Tax04Perc"].ToString();
                    a.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(reader["IM_Tax04Amt"].ToString());
                    a.Tax05Desc__IM_Tax05Desc = reader["IM_Tax05Desc"].ToString();
                    a.Tax05Perc__IM_Tax05Perc = reader["IM_Tax05Perc"].ToString();
                    a.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(reader["IM_Tax05Amt"].ToString());
                    a.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(reader["IM_TotalAmt03"].ToString());
                    a.Charges06Desc__IM_Charges06Desc = reader["IM_Charges06Desc"].ToString();
                    // The raw value is assigned first and then replaced just below with the
                    // trimmed form.
                    a.Charges06Perc__IM_Charges06Perc = reader["IM_Charges06Perc"].ToString();

                    // Like Charges15, only "%" is added, and an empty percentage stays empty.
                    string p = a.Charges06Perc__IM_Charges06Perc;
                    l = p.Length;
                    x = 0;
                    if (p != "")
                    {
                        p = p.Substring(0, l - 4);
                        x = p.IndexOf(",", 2);
                        l = p.Length - x;
                        p = p.Substring(x + 1, l - 1);
                    }
                    // Unlike the "@ " fields, a non-empty value gets only "%" appended; for the
                    // same sample input this gives "9.00%".
                    a.Charges06Perc__IM_Charges06Perc = p == "" ? p : p + "%";

                    a.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(reader["IM_Charges06Amt"].ToString());
                    a.Charges07Desc__IM_Charges07Desc = reader["IM_Charges07Desc"].ToString();
                    a.Charges07Perc__IM_Charges07Perc = reader["IM_Charges07Perc"].ToString();
                    a.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(reader["IM_Charges07Amt"].ToString());
                    a.Charges08Desc__IM_Charges08Desc = reader["IM_Charges08Desc"].ToString();
                    a.Charges08Perc__IM_Charges08Perc = reader["IM_Charges08Perc"].ToString();
                    a.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(reader["IM_Charges08Amt"].ToString());
                    a.Charges09Desc__IM_Charges09Desc = reader["IM_Charges09Desc"].ToString();
                    a.Charges09Perc__IM_Charges09Perc = reader["IM_Charges09Perc"].ToString();
                    a.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(reader["IM_Charges09Amt"].ToString());
                    a.Charges10Desc__IM_Charges10Desc = reader["IM_Charges10Desc"].ToString();
                    a.Charges10Perc__IM_Charges10Perc = reader["IM_Charges10Perc"].ToString();
                    a.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(reader["IM_Charges10Amt"].ToString());
                    a.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(reader["IM_TotalAmt04"].ToString());
                    a.tax06Desc__IM_Tax06Desc = reader["IM_Tax06Desc"].ToString();
                    a.Tax06Perc__IM_Tax06Perc = reader["IM_Tax06Perc"].ToString();
                    // Tax06 and Tax07 use the same trimming as Charges01 and get "@ " and "%"
                    // added.
                    p1 = reader["IM_Tax06Perc"].ToString();
                    l = 0;
                    l = p1.Length;
                    x = 0;
                    if (p1 != "")
                    {
                        p1 = p1.Substring(0, l - 4);
                        x = p1.IndexOf(",", 2);
                        l = p1.Length - x;
                        p1 = p1.Substring(x + 1, l - 1);
                        a.Tax06Perc__IM_Tax06Perc = "@ " + p1 + "%";
                    }


                    a.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(reader["IM_Tax06Amt"].ToString());
                    a.tax07Desc__IM_Tax07Desc = reader["IM_Tax07Desc"].ToString();
                    a.Tax07Perc__IM_Tax07Perc = reader["IM_Tax07Perc"].ToString();

                    p1 = reader["IM_Tax07Perc"].ToString();
                    l = 0;
                    l = p1.Length;
                    x = 0;
                    if (p1 != "")
                    {
                        p1 = p1.Substring(0, l - 4);
                        x = p1.IndexOf(",", 2);
                        l = p1.Length - x;
                        p1 = p1.Substring(x + 1, l - 1);
                        a.Tax07Perc__IM_Tax07Perc = "@ " + p1 + "%";
                    }

                    a.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(reader["IM_Tax07Amt"].ToString());
                    a.tax08Desc__IM_Tax08Desc = reader["IM_Tax08Desc"].ToString();
                    a.Tax08Perc__IM_Tax08Perc = reader["IM_Tax08Perc"].ToString();
                    a.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(reader["IM_Tax08Amt"].ToString());
                    a.tax09Desc__IM_Tax09Desc = reader["IM_Tax09Desc"].ToString();
                    a.Tax09Perc__IM_Tax09Perc = reader["IM_Tax09Perc"].ToString();
                    a.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(reader["IM_Tax09Amt"].ToString());
                    a.tax10Desc__IM_Tax10Desc = reader["IM_Tax10Desc"].ToString();
                    a.Tax10Perc__IM_Tax10Perc = reader["IM_Tax10Perc"].ToString();
                    a.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(reader["IM_Tax10Amt"].ToString());
                    a.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(reader["IM_TotalAmt05"].ToString());
                    a.Charges11Desc__IM_Charges11Desc = reader["IM_Charges11Desc"].ToString();
                    a.Charges11Perc__IM_Charges11Perc = reader["IM_Charges11Perc"].ToString();
                    a.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(reader["IM_Charges11Amt"].ToString());
                    a.Charges12Desc__IM_Charges12Desc = reader["IM_Charges12Desc"].ToString();
                    a.Charges12Perc__IM_Charges12Perc = reader["IM_Charges12Perc"].ToString();
                    a.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(reader["IM_Charges12Amt"].ToString());
                    a.Charges13Desc__IM_Charges13Desc = reader["IM_Charges13Desc"].ToString();
                    a.Charges13Perc__IM_Charges13Perc = reader["IM_Charges13Perc"].ToString();
                    a.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(reader["IM_Charges13Amt"].ToString());
                    a.Charges14Desc__IM_Charges14Desc = reader["IM_Charges14Desc"].ToString();
                    a.Charges14Perc__IM_Charges14Perc = reader["IM_Charges14Perc"].ToString();
                    a.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(reader["IM_Charges14Amt"].ToString());
                    a.Charges15Desc__IM_Charges15Desc = reader["IM_Charges15Desc"].ToString();
                    a.Charges15Perc__IM_Charges15Perc = reader["IM_Charges15Perc"].ToString();

                    // Charges15 adds only "%" with no "@ ". When the value is empty the assignment
                    // is skipped, so the raw empty value stays.
                    p1 = reader["IM_Charges15Perc"].ToString();
                    l = 0;
                    l = p1.Length;
                    x = 0;
                    if (p1 != "")
                    {
                        p1 = p1.Substring(0, l - 4);
                        x = p1.IndexOf(",", 2);
                        l = p1.Length - x;
                        p1 = p1.Substring(x + 1, l - 1);
                        a.Charges15Perc__IM_Charges15Perc = p1 + "%";
                    }
                    a.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(reader["IM_Charges15Amt"].ToString());
                    a.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(reader["IM_TotalAmt06"].ToString());
                    a.RoundOff__IM_RndOff = Convert.ToDouble(reader["IM_RndOff"].ToString());
                    a.BillAmt__IM_BillAmt = Convert.ToDouble(reader["IM_BillAmt"].ToString());
                    a.AddInStock__IM_AddInStock = reader["IM_AddInStock"].ToString();
                    // VoucherId is converted to a 64-bit integer, while most other ids here are
                    // 32-bit; a NULL voucher id throws.
                    a.VoucherId__IM_VoucherId = Convert.ToInt64(reader["IM_VoucherId"].ToString());
                    a.PymtDays__IM_PymtDays = Convert.ToInt32(reader["IM_PymtDays"].ToString());
                    a.PaymentRemarks__IM_PaymentRemarks = reader["IM_PaymentRemarks"].ToString();

                    // An empty or NULL challan id list leaves ChallanId unassigned instead of
                    // setting it to "".
                    if ((reader["IM_ChallanIds"] != null && reader["IM_ChallanIds"].ToString() != ""))
                    {
                        a.ChallanId__IM_ChallanIds = reader["IM_ChallanIds"].ToString();
                    }
                    a.Paid__IM_Paid = reader["IM_Paid"].ToString();
                    a.Cleared__IM_Cleared = reader["IM_Cleared"].ToString();
                    // The IT_ fields from here on belong to the current transaction line; the IM_
                    // fields above repeat on every line of the invoice.
                    a.Id__IT_Id = Convert.ToInt64(reader["IT_Id"].ToString());
                    a.SrNo__IT_SrNo = Convert.ToInt32(reader["IT_SrNo"].ToString());
                    a.ItemId__IT_ItemId = Convert.ToInt32(reader["IT_ItemId"].ToString());
                    a.Pcs__IT_Pcs = Convert.ToDouble(reader["IT_Pcs"].ToString());
                    a.Cut__IT_Cut = Convert.ToDouble(reader["IT_Cut"].ToString());
                    a.Mtrs__IT_Mtrs = Convert.ToDouble(reader["IT_Mtrs"].ToString());
                    a.RateType__IT_RateType = reader["IT_RateType"].ToString();
                    a.StockQty__IT_StockQty = Convert.ToDouble(reader["IT_StockQty"].ToString());
                    a.InvQty__IT_InvQty = Convert.ToDouble(reader["IT_InvQty"].ToString());
                    a.Rate__IT_Rate = Convert.ToDouble(reader["IT_Rate"].ToString());
                    a.SubTotal__IT_SubTotal = Convert.ToDouble(reader["IT_SubTotal"].ToString());
                    a.Desc1__IT_Desc1 = reader["IT_Desc1"].ToString();
                    a.Desc2__IT_Desc2 = reader["IT_Desc2"].ToString();
                    a.Desc3__IT_Desc3 = reader["IT_Desc3"].ToString();
                    a.Desc4__IT_Desc4 = reader["IT_Desc4"].ToString();
                    a.Remark1__IT_Remark1 = reader["IT_Remark1"].ToString();
                    a.Remark2__IT_Remark2 = reader["IT_Remark2"].ToString();
                    a.Remark3__IT_Remark3 = reader["IT_Remark3"].ToString();
                    a.Remark4__IT_Remark4 = reader["IT_Remark4"].ToString();
                    a.Extra1__IT_Extra1 = reader["IT_Extra1"].ToString();
                    a.Extra2__IT_Extra2 = reader["IT_Extra2"].ToString();
                    a.Extra3__IT_Extra3 = reader["IT_Extra3"].ToString();
                    a.StockRemarks__IT_StockRemarks = reader["IT_StockRemarks"].ToString();
                    // IT_RefId is stored as a double on the report row. It is also the column the
                    // query uses to pick Extra4 from purchase_master.
                    a.RefId__IT_refId = Convert.ToDouble(reader["IT_RefId"].ToString());
                    a.RefType__IT_RefType = reader["IT_RefType"].ToString();
                    a.Cleared__IT_Cleared = reader["IT_CLeared"].ToString();
                    a.ManualClear__IT_ManualCLeared = reader["IT_ManualCLeared"].ToString();

                    if ((reader["IM_DiscPer"] != null && reader["IM_DiscPer"].ToString() != ""))
                    {
                        a.DiscPer__IM_DiscPer = Convert.ToDouble(reader["IM_DiscPer"].ToString());
                    }
                    a.PymtDays__IM_PymtDays = Convert.ToInt32(reader["IM_PymtDays"].ToString());

                    if ((reader["IM_NetPymtDays"] != null && reader["IM_NetPymtDays"].ToString() != ""))
                    {
                        a.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(reader["IM_NetPymtDays"].ToString());
                    }
                    // Extra3 is overwritten with the item's unit code from unit_master, so the
                    // IT_Extra3 value read above never reaches the saved row.
                    a.Extra3__IT_Extra3 = reader["UnitName"].ToString();

                    AmiGridView Am = new AmiGridView();
                    // The bill amount is spelled out by the static CurrencyToWord with an empty
                    // second argument, and " only /-" is appended to the result.
                    string WordAmt00 = AmiGridView.CurrencyToWord(a.BillAmt__IM_BillAmt, "");

                    a.BillAmountInWords__IM_BillAountInWords = WordAmt00 + " only /-";
                    // When no purchase row matched, the value is DBNull rather than null, so this
                    // branch still runs and ToString() yields "".
                    if (reader["Extra4"] != null)
                    {
                        a.Extra4__IT_Extra4 = reader["Extra4"].ToString();
                    }
                    else
                    {
                        a.Extra4__IT_Extra4 = "";
                    }

                    a.CustomerName__IM_CustName = reader["CustName"].ToString();
                    a.AgentName__IM_AgentName = reader["AgentName"].ToString();
                    a.ItemName__IT_ItemName = reader["ItemName"].ToString();

                    // The haste account's address and first mobile number go into the second
                    // customer address and second mobile fields. When either is empty, the field
                    // is left unassigned.
                    if ((reader["HasteAddress"] != null && reader["HasteAddress"].ToString() != ""))
                    {
                        a.CustomerAddress2__IM_CustAdd2 = reader["HasteAddress"].ToString();
                    }

                    if ((reader["HasteMob"] != null && reader["HasteMob"].ToString() != ""))
                    {
                        a.MobileNo2__IM_Mobile2 = reader["HasteMob"].ToString();

                    }

                    if ((reader["SalesName"] != null && reader["SalesName"].ToString() != ""))
                    {
                        a.SalesAccName__IM_SalesAccName = reader["SalesName"].ToString();
                    }
                    // The caller's withaddress char is copied unchanged onto every row.
                    a.Visible__IM_Visible = withaddress;

                    // Only challan prints replace Remarks3 with the caller's Flag; in every other
                    // case the stored Remarks3 is kept and Flag is ignored.
                    if (PrintFlag == "Challan")
                    {
                        a.Remarks3__IM_Remarks3 = Flag;
                    }
                    a.OriinalDuplicate__IM_OriginalDup = Originaldup;
                    a.InvoiceType__IM_InvoiceType = PrintFlag;

                    // The comparison is exact and case-sensitive. Only "Credit" gives the debit
                    // memo title, and any other value, including empty, "Cash" or "credit", gives
                    // the cash memo title.
                    if (a.CashCredit__IM_CashCredit == "Credit")
                    {
                        a.CashCreditMemo__IM_CashCreditMemo = "D E B I T - M E M O";
                    }
                    else
                    {
                        a.CashCreditMemo__IM_CashCreditMemo = "C A S H - M E M O";
                    }
                    rptlist.Add(a);

                }
                // The reader is closed here on success, and by the finally block after an
                // exception. The rows are saved only after every line has been read, so a
                // failure midway saves none of them.
                reader.Close();
                // PrintFlag is passed on with the list.
                SaveTo_rpt_invoice(rptlist, PrintFlag);
            }
            catch (Exception Ex)
            {
                // The message holds the class name, the method name, the exception message and its
                // source. It is shown to the user and also written to the exception log.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            {
                // Closes the reader only if the try block failed before its own Close call, so it
                // is never closed twice.
                if (reader != null && !reader.IsClosed)
                {
                    reader.Close();
                }
            }
        }

    }
}
