/*
 * Turns one stored invoice into report rows. A single query reads the invoice header together with
 * each of its line items, the customer and agent names, the customer's address details, each
 * item's name and unit, and any challan number linked to a line. Each result row becomes one
 * rpt_invoice object that repeats every header value next to that line's values and also carries
 * the print options the caller passed in. The finished list goes to SaveTo_rpt_invoice together
 * with PrintFlag. Two company INI settings control the line order and whether the invoice prefix
 * is printed, and any failure is shown to the user and logged but not thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ABM6_Challan;
using LorraTor;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using Weldano;
using System.Drawing.Printing;
using System.Data.OleDb;
using ClassLibrary1;
  
namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /* Inser Data From  invoice_master  to rpt_invoice */
        public void InsertData_FromInvoice_ToRptInvoice(long Id,string Originaldup,string Flag,string PrintFlag, char withaddress)
        {
            // Declared outside the try so the catch block can still close the reader when a
            // conversion or query step throws partway through.
            MySqlDataReader rd = null;
            try
            {
                // Collects one entry per invoice line; nothing is written until every row has been
                // read. If the invoice has no lines the query returns no rows, and an empty list
                // is still passed on to be saved.
                List<ABM6_Quote.Defination.rpt_invoice> bulkData = new List<ABM6_Quote.Defination.rpt_invoice>();
                
                // The connection is stored in the class field cn, so it is shared with the rest of
                // InvoiceDL rather than owned by this method.
                cn = objCmp.ConnectForReader(0L);

                // The inner query, aliased A, is an inner join, so a line only appears if its
                // item, customer, agent, customer address detail and unit all exist. A line with a
                // missing lookup is left out silently rather than causing an error.
                string sSql = " select * from (";
                sSql += " select   OM.*,OT.*,A.AM_AccName AgentName,C.AM_AccName CustName, I.IM_ItemName  ItemName,P.AD_PrintingAddress Address,P.AD_TinNo TinNo,P.AD_CtMob1 Mobile1,P.AD_CSTNo CSTNo,UM.UM_UnitCode UnitName  ";
                sSql += " from invoice_master  OM , invoice_transaction OT, items I, account_master C, account_master A,account_detail P,unit_master UM  ";
                // account_master is joined twice: A gives the agent's name through IM_AgentId and
                // C gives the customer's name through IM_CustId. account_detail supplies the
                // printing address, TIN, CST and first mobile number of the customer.
                sSql += " where OT.It_Id =   OM.IM_Id  and OT.IT_ItemId = I.IM_ItemId and   OM.IM_AgentId = A.Am_Accid and P.AD_AccId =   OM.IM_CustId  ";
                sSql += " and   OM.IM_CustId = C.AM_AccId   and UM.UM_Id = I.IM_UnitId   ";
                sSql += " and   OM.IM_Id = @Id ) A   ";
                sSql += " left join ";
                // This is a left join, so lines with no matching challan still appear, and their
                // ChallanNo column comes back as NULL.
                sSql += " (select IM_Id ChallanId ,IM_InvNo ChallanNo from challan_master ) B on A.IT_ChallanId = B.ChallanId ";
                // INI key OrderFlag under SalesInvoiceNew, defaulting to "T". With "T" the lines
                // are sorted by item name and then by serial number; with any other value they
                // keep their entry order by serial number alone.
                if ((INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "OrderFlag", "T") == "T"))
                {
                    sSql += "    order by A.ItemName,IT_SrNo";
                }
                else
                {
                    sSql += "    order by A.IT_SrNo";
                }

                MySqlCommand command = new MySqlCommand(sSql, cn);
                // The invoice id is bound as a parameter rather than concatenated into the SQL
                // text.
                command.Parameters.AddWithValue("@Id", Id);
                rd = command.ExecuteReader();
                // Each row is one invoice line. The header columns (IM_*) come back identical on
                // every row and are copied into every report row.
                while (rd.Read())
                {

                    ABM6_Quote.Defination.rpt_invoice bulkDataRowValue = new ABM6_Quote.Defination.rpt_invoice();
                    // Columns converted without a guard, like this one, throw a FormatException
                    // when the database value is NULL, because the NULL reads back as an empty
                    // string. That exception ends the whole copy in the catch block.
                    bulkDataRowValue.Id__IM_Id = Convert.ToInt64(rd["IM_Id"].ToString());
                    // The machine id comes from the running session, not from the stored invoice,
                    // so the report rows are tagged with the workstation that printed them.
                    bulkDataRowValue.MacId__IM_MacId = oGlobal.MacId ;
                    bulkDataRowValue.RecordId__IM_RecId = Convert.ToInt32(rd["IM_RecId"].ToString());
                    bulkDataRowValue.UserId__IM_UserId = Convert.ToInt32(rd["IM_UserId"].ToString());
                    bulkDataRowValue.Type__IM_Type = rd["IM_Type"].ToString();
                

                    // A reader returns DBNull for a NULL column, never null, and DBNull.ToString()
                    // is empty. The empty-string test is therefore what keeps a missing value from
                    // reaching Convert. When it is missing, the property simply stays at its
                    // default.
                    if (rd["IM_TaxTypeId"] != null && rd["IM_TaxTypeId"].ToString() != "")
                    {
                        bulkDataRowValue.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(rd["IM_TaxTypeId"].ToString());
                    }

                    if (rd["IM_InvoiceTypeId"] != null && rd["IM_InvoiceTypeId"].ToString() != "")
                    {
                        bulkDataRowValue.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(rd["IM_InvoiceTypeId"].ToString());
                    }

                    bulkDataRowValue.InvNo__IM_InvNo = Convert.ToInt32(rd["IM_InvNo"].ToString());
                    if (rd["IM_Date"] != null && rd["IM_Date"].ToString() != "")
                    {
                        bulkDataRowValue.Date__IM_Date = Convert.ToDateTime(rd["IM_Date"].ToString());
                    }
                    bulkDataRowValue.InvoiceNumber__IM_InvoiceNo = rd["IM_InvoiceNo"].ToString();
                    // INI key SetPrefix under SalesInvoiceList, defaulting to "T". When it is on,
                    // the prefix is joined with " - ", even if the prefix is empty. For example,
                    // prefix "INV", number "105" and suffix "A" give "INV - 105 - A". An empty
                    // prefix gives " - 105" before the suffix step.
                    if ((INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceList", "SetPrefix", "T") == "T"))
                    {
                        string Prefix =  rd["IM_Prefix"].ToString();
                        bulkDataRowValue.InvoiceNumber__IM_InvoiceNo = Prefix + " - " + bulkDataRowValue.InvoiceNumber__IM_InvoiceNo;
                    }

                    // The suffix is appended only when present, so with no suffix the number keeps
                    // whatever form the prefix step left it in.
                    if (rd["IM_Suffix"] != null && rd["IM_Suffix"].ToString() != "")
                    {

                        string Sufix =  rd["IM_Suffix"].ToString();
                        bulkDataRowValue.InvoiceNumber__IM_InvoiceNo = bulkDataRowValue.InvoiceNumber__IM_InvoiceNo + " - " + Sufix;

                    }
                    else
                    {
                        bulkDataRowValue.InvoiceNumber__IM_InvoiceNo = bulkDataRowValue.InvoiceNumber__IM_InvoiceNo;
                    }

                    if (rd["IM_EntryDate"] != null && rd["IM_EntryDate"].ToString() != "")
                    {
                        bulkDataRowValue.EntryDate__IM_EntryDate = Convert.ToDateTime(rd["IM_EntryDate"].ToString());
                    }
                    bulkDataRowValue.OrderNo__IM_OrderNo = rd["IM_OrderNo"].ToString();
                    if (rd["IM_OrderDate"] != null && rd["IM_OrderDate"].ToString() != "")
                    {
                        bulkDataRowValue.OrderDate__IM_OrderDate = Convert.ToDateTime(rd["IM_OrderDate"].ToString());
                    }
                    bulkDataRowValue.ChallanNo__IM_ChallanNo = rd["IM_ChallanNo"].ToString();
                    if (rd["IM_ChallanDate"] != null && rd["IM_ChallanDate"].ToString() != "")
                    {
                        bulkDataRowValue.ChallanDate__IM_ChallanDate = Convert.ToDateTime(rd["IM_ChallanDate"].ToString());
                    }
                    bulkDataRowValue.LRNo__IM_LRNo = rd["IM_LRNo"].ToString();
                    if (rd["IM_LRDate"] != null && rd["IM_LRDate"].ToString() != "")
                    {
                        bulkDataRowValue.LRDate__IM_LRDate = Convert.ToDateTime(rd["IM_LRDate"].ToString());
                    }
                    bulkDataRowValue.CustRefNo__IM_CustRefNo = rd["IM_CustRefNo"].ToString();
                    bulkDataRowValue.OtherRef__IM_OtherRef = rd["IM_OtherRef"].ToString();
                    bulkDataRowValue.BaleNo__IM_BaleNo = rd["IM_BaleNo"].ToString();
                    bulkDataRowValue.NoOfBale__IM_NoOfBale = rd["IM_NoOfBale"].ToString();
                    bulkDataRowValue.CashCredit__IM_CashCredit = rd["IM_CashCredit"].ToString();
                    // The party, customer, supplier, sales account, agent, sub-agent and haste ids
                    // are converted without a NULL guard. Each of them must hold a number, or the
                    // copy fails for the whole invoice.
                    bulkDataRowValue.PartyId__IM_CPartyId = Convert.ToInt32(rd["IM_CPartyId"].ToString());
                    bulkDataRowValue.TinNo__IM_TinNo = rd["TinNo"].ToString();
                    bulkDataRowValue.CSTNo__IM_CSTNo = rd["CSTNo"].ToString();
                    bulkDataRowValue.MobileNo1__IM_Mobile1 = rd["Mobile1"].ToString();
                    bulkDataRowValue.CustomerId__IM_CustId = Convert.ToInt32(rd["IM_CustId"].ToString());
                    if (rd["IM_DeliverDate"] != null && rd["IM_DeliverDate"].ToString() != "")
                    {
                        bulkDataRowValue.DeliverDate__IM_DeliverDate = Convert.ToDateTime(rd["IM_DeliverDate"].ToString());
                    }
                    // The customer address stored on the invoice goes to CustomerAddress1. The
                    // address from the customer's account_detail goes separately to
                    // PrintingAddress below.
                    bulkDataRowValue.CustomerAddress1__IM_CustAdd1 = rd["IM_CustAdd"].ToString();
                    bulkDataRowValue.PartyId__IM_CPartyId = Convert.ToInt32(rd["IM_CPartyId"].ToString());
                    bulkDataRowValue.SuppPartyId__IM_SPartyId = Convert.ToInt32(rd["IM_SPartyId"].ToString());
                    bulkDataRowValue.SuppId__IM_SuppId = Convert.ToInt32(rd["IM_SuppId"].ToString());
                    // Address, TinNo, CSTNo and Mobile1 are aliases defined in the query's select
                    // list. Renaming those aliases in the SQL would break these lookups.
                    bulkDataRowValue.PrintingAddress__IM_PrintingAddress = rd["Address"].ToString();
                    bulkDataRowValue.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(rd["IM_SalesDrAccId"].ToString());
                    bulkDataRowValue.AgentId__IM_AgentId = Convert.ToInt32(rd["IM_AgentId"].ToString());
                    bulkDataRowValue.SubAgentId__IM_SubAgentId = Convert.ToInt32(rd["IM_SubAgentId"].ToString());
                    bulkDataRowValue.HasteId__IM_HasteId = Convert.ToInt32(rd["IM_HasteId"].ToString());
                    // The haste name is not taken from the query; it is fetched by passing the id
                    // to GetAgentName, which runs once for every line of the invoice.
                    bulkDataRowValue.HasteName__IM_HasteName = GetAgentName(bulkDataRowValue.HasteId__IM_HasteId);
                    bulkDataRowValue.TransportName__IM_Transport = rd["IM_Transport"].ToString();
                    bulkDataRowValue.From__IM_From = rd["IM_From"].ToString();
                    bulkDataRowValue.To__IM_To = rd["IM_To"].ToString();
                    bulkDataRowValue.DeliveryAt__IM_DeliveryAt = rd["IM_DeliveryAt"].ToString();
                    bulkDataRowValue.Freight__IM_Freight = rd["IM_Freight"].ToString();
                    bulkDataRowValue.Weight__IM_Weight = rd["IM_Weight"].ToString();
                    bulkDataRowValue.Courier__IM_Courier = rd["IM_Courier"].ToString();
                    bulkDataRowValue.Insurance__IM_Insurance = rd["IM_Insurance"].ToString();
                    bulkDataRowValue.Rno__IM_RNo = rd["IM_Rno"].ToString();
                    bulkDataRowValue.Remarks1__IM_Remarks1 = rd["IM_Remarks1"].ToString();
                    bulkDataRowValue.Remarks2__IM_Remarks2 = rd["IM_Remarks2"].ToString();
                    bulkDataRowValue.Remarks3__IM_Remarks3 = rd["IM_Remarks3"].ToString();
                    bulkDataRowValue.Note1__IM_Note1 = rd["IM_Note1"].ToString();
                    bulkDataRowValue.Note2__IM_Note2 = rd["IM_Note2"].ToString();
                    bulkDataRowValue.Note3__IM_Note3 = rd["IM_Note3"].ToString();
                    bulkDataRowValue.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(rd["IM_TotalAmt01"].ToString());
                    bulkDataRowValue.Charges01Desc__IM_Charges01Desc = rd["IM_Charges01Desc"].ToString();
                    bulkDataRowValue.Charges01Perc__IM_Charges01Perc = rd["IM_Charges01Perc"].ToString();
                    // Rewrites the stored percentage text into a printable "@ n%" label. Only
                    // charges 01, 06 and 15 and taxes 03, 06 and 07 get this treatment; the other
                    // percentage fields are copied unchanged.
                    string Str = bulkDataRowValue.Charges01Perc__IM_Charges01Perc.ToString();
                    int Len = 0;
                    Len = Str.Length;
                    int point = 0;
                    if (Str != "")
                    {
                        // First the last four characters are dropped. A non-empty value shorter
                        // than four characters makes Substring throw, which aborts the whole copy
                        // through the catch block.
                        Str = Str.Substring(0, Len - 4);
                        // Next the code searches for a comma starting at index 2 and keeps only
                        // the text after it. For example, "AB,18.00WXYZ" loses "WXYZ" to become
                        // "AB,18.00". The comma is found at 2, Len becomes 8 - 2 = 6, and
                        // Substring(3, 5) yields "18.00", so the label reads "@ 18.00%".
                        point = Str.IndexOf(",", 2);
                        Len = Str.Length - point;
                        // If no comma is found, point is -1, Len becomes Length + 1, and
                        // Substring(0, Length) keeps the whole trimmed string.
                        Str = Str.Substring(point + 1, Len - 1);
                        bulkDataRowValue.Charges01Perc__IM_Charges01Perc = "@ " + Str + "%";
                    }
                    bulkDataRowValue.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(rd["IM_Charges01Amt"].ToString());
                    bulkDataRowValue.Charges02Desc__IM_Charges02Desc = rd["IM_Charges02Desc"].ToString();
                    bulkDataRowValue.Charges02Perc__IM_Charges02Perc = rd["IM_Charges02Perc"].ToString();
                    bulkDataRowValue.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(rd["IM_Charges02Amt"].ToString());
                    bulkDataRowValue.Charges03Desc__IM_Charges03Desc = rd["IM_Charges03Desc"].ToString();
                    bulkDataRowValue.Charges03Perc__IM_Charges03Perc = rd["IM_Charges03Perc"].ToString();
                    bulkDataRowValue.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(rd["IM_Charges03Amt"].ToString());
                    bulkDataRowValue.Charges04Desc__IM_Charges04Desc = rd["IM_Charges04Desc"].ToString();
                    bulkDataRowValue.Charges04Perc__IM_Charges04Perc = rd["IM_Charges04Perc"].ToString();
                    bulkDataRowValue.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(rd["IM_Charges04Amt"].ToString());
                    bulkDataRowValue.Charges05Desc__IM_Charges05Desc = rd["IM_Charges05Desc"].ToString();
                    bulkDataRowValue.Charges05Perc__IM_Charges05Perc = rd["IM_Charges05Perc"].ToString();
                    bulkDataRowValue.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(rd["IM_Charges05Amt"].ToString());
                    bulkDataRowValue.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(rd["IM_TotalAmt02"].ToString());
                    bulkDataRowValue.Tax01Desc__IM_Tax01Desc = rd["IM_Tax01Desc"].ToString();
                    bulkDataRowValue.Tax01Perc__IM_Tax01Perc = rd["IM_Tax01Perc"].ToString();
                    bulkDataRowValue.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(rd["IM_Tax01Amt"].ToString());
                    bulkDataRowValue.Tax02Desc__IM_Tax02Desc = rd["IM_Tax02Desc"].ToString();
                    bulkDataRowValue.Tax02Perc__IM_Tax02Perc = rd["IM_Tax02Perc"].ToString();
                    bulkDataRowValue.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(rd["IM_Tax02Amt"].ToString());
                    bulkDataRowValue.Tax03Des__IM_Tax03Desc = rd["IM_Tax03Desc"].ToString();
                    bulkDataRowValue.Tax03Perc__IM_Tax03Perc = rd["IM_Tax03Perc"].ToString();
                    // Same trimming as charge 01, here reading the raw column again instead of the
                    // property; both hold the same text at this point.
                    Str = rd["IM_Tax03Perc"].ToString();
                    Len = 0;
                    Len = Str.Length;
                    if (Str != "")
                    {
                        Str = Str.Substring(0, Len - 4);
                        point = Str.IndexOf(",", 2);
                        Len = Str.Length - point;
                        Str = Str.Substring(point + 1, Len - 1);
                        bulkDataRowValue.Tax03Perc__IM_Tax03Perc = "@ " + Str + "%";
                    }
                    bulkDataRowValue.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(rd["IM_Tax03Amt"].ToString());
                    bulkDataRowValue.Tax04Desc__IM_Tax04Desc = rd["IM_Tax04Desc"].ToString();
                    bulkDataRowValue.Tax04Perc__IM_Tax04Perc = rd["IM_Tax04Perc"].ToString();
                    bulkDataRowValue.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(rd["IM_Tax04Amt"].ToString());
                    bulkDataRowValue.Tax05Desc__IM_Tax05Desc = rd["IM_Tax05Desc"].ToString();
                    bulkDataRowValue.Tax05Perc__IM_Tax05Perc = rd["IM_Tax05Perc"].ToString();
                    bulkDataRowValue.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(rd["IM_Tax05Amt"].ToString());
                    bulkDataRowValue.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(rd["IM_TotalAmt03"].ToString());
                    bulkDataRowValue.Charges06Desc__IM_Charges06Desc = rd["IM_Charges06Desc"].ToString();
                    bulkDataRowValue.Charges06Perc__IM_Charges06Perc = rd["IM_Charges06Perc"].ToString();
                    // For charge 06 the label gets no "@ " in front. The "%" is added after the if
                    // block, so it is applied whether or not the value was trimmed.
                    Str = bulkDataRowValue.Charges06Perc__IM_Charges06Perc;
                    Len = Str.Length;
                    if (Str != "")
                    {
                        Str = Str.Substring(0, Len - 4);
                        point = Str.IndexOf(",", 2);
                        Len = Str.Length - point;
                        Str = Str.Substring(point + 1, Len - 1);
                    }
                    // When the column is empty, Str is still the empty string here, so the stored
                    // label becomes just "%".
                    bulkDataRowValue.Charges06Perc__IM_Charges06Perc = Str + "%";
                    bulkDataRowValue.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(rd["IM_Charges06Amt"].ToString());
                    bulkDataRowValue.Charges07Desc__IM_Charges07Desc = rd["IM_Charges07Desc"].ToString();
                    bulkDataRowValue.Charges07Perc__IM_Charges07Perc = rd["IM_Charges07Perc"].ToString();
                    bulkDataRowValue.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(rd["IM_Charges07Amt"].ToString());
                    bulkDataRowValue.Charges08Desc__IM_Charges08Desc = rd["IM_Charges08Desc"].ToString();
                    bulkDataRowValue.Charges08Perc__IM_Charges08Perc = rd["IM_Charges08Perc"].ToString();
                    bulkDataRowValue.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(rd["IM_Charges08Amt"].ToString());
                    bulkDataRowValue.Charges09Desc__IM_Charges09Desc = rd["IM_Charges09Desc"].ToString();
                    bulkDataRowValue.Charges09Perc__IM_Charges09Perc = rd["IM_Charges09Perc"].ToString();
                    bulkDataRowValue.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(rd["IM_Charges09Amt"].ToString());
                    bulkDataRowValue.Charges10Desc__IM_Charges10Desc = rd["IM_Charges10Desc"].ToString();
                    bulkDataRowValue.Charges10Perc__IM_Charges10Perc = rd["IM_Charges10Perc"].ToString();
                    bulkDataRowValue.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(rd["IM_Charges10Amt"].ToString());
                    bulkDataRowValue.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(rd["IM_TotalAmt04"].ToString());
                    bulkDataRowValue.tax06Desc__IM_Tax06Desc = rd["IM_Tax06Desc"].ToString();
                    bulkDataRowValue.Tax06Perc__IM_Tax06Perc = rd["IM_Tax06Perc"].ToString();
                    // Taxes 06 and 07 use the same trim-and-label steps as tax 03 and produce the
                    // "@ n%" form.
                    Str = rd["IM_Tax06Perc"].ToString();
                    Len = 0;
                    Len = Str.Length;
                    if (Str != "")
                    {
                        Str = Str.Substring(0, Len - 4);
                        point = Str.IndexOf(",", 2);
                        Len = Str.Length - point;
                        Str = Str.Substring(point + 1, Len - 1);
                        bulkDataRowValue.Tax06Perc__IM_Tax06Perc = "@ " + Str + "%";
                    }
                    bulkDataRowValue.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(rd["IM_Tax06Amt"].ToString());
                    bulkDataRowValue.tax07Desc__IM_Tax07Desc = rd["IM_Tax07Desc"].ToString();
                    bulkDataRowValue.Tax07Perc__IM_Tax07Perc = rd["IM_Tax07Perc"].ToString();
                    Str = rd["IM_Tax07Perc"].ToString();
                    Len = 0;
                    Len = Str.Length;
                    if (Str != "")
                    {
                        Str = Str.Substring(0, Len - 4);
                        point = Str.IndexOf(",", 2);
                        Len = Str.Length - point;
                        Str = Str.Substring(point + 1, Len - 1);
                        bulkDataRowValue.Tax07Perc__IM_Tax07Perc = "@ " + Str + "%";
                    }
                    bulkDataRowValue.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(rd["IM_Tax07Amt"].ToString());
                    bulkDataRowValue.tax08Desc__IM_Tax08Desc = rd["IM_Tax08Desc"].ToString();
                    bulkDataRowValue.Tax08Perc__IM_Tax08Perc = rd["IM_Tax08Perc"].ToString();
                    bulkDataRowValue.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(rd["IM_Tax08Amt"].ToString());
                    bulkDataRowValue.tax09Desc__IM_Tax09Desc = rd["IM_Tax09Desc"].ToString();
                    bulkDataRowValue.Tax09Perc__IM_Tax09Perc = rd["IM_Tax09Perc"].ToString();
                    bulkDataRowValue.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(rd["IM_Tax09Amt"].ToString());
                    bulkDataRowValue.tax10Desc__IM_Tax10Desc = rd["IM_Tax10Desc"].ToString();
                    bulkDataRowValue.Tax10Perc__IM_Tax10Perc = rd["IM_Tax10Perc"].ToString();
                    bulkDataRowValue.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(rd["IM_Tax10Amt"].ToString());
                    bulkDataRowValue.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(rd["IM_TotalAmt05"].ToString());
                    bulkDataRowValue.Charges11Desc__IM_Charges11Desc = rd["IM_Charges11Desc"].ToString();
                    bulkDataRowValue.Charges11Perc__IM_Charges11Perc = rd["IM_Charges11Perc"].ToString();
                    bulkDataRowValue.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(rd["IM_Charges11Amt"].ToString());
                    bulkDataRowValue.Charges12Desc__IM_Charges12Desc = rd["IM_Charges12Desc"].ToString();
                    bulkDataRowValue.Charges12Perc__IM_Charges12Perc = rd["IM_Charges12Perc"].ToString();
                    bulkDataRowValue.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(rd["IM_Charges12Amt"].ToString());
                    bulkDataRowValue.Charges13Desc__IM_Charges13Desc = rd["IM_Charges13Desc"].ToString();
                    bulkDataRowValue.Charges13Perc__IM_Charges13Perc = rd["IM_Charges13Perc"].ToString();
                    bulkDataRowValue.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(rd["IM_Charges13Amt"].ToString());
                    bulkDataRowValue.Charges14Desc__IM_Charges14Desc = rd["IM_Charges14Desc"].ToString();
                    bulkDataRowValue.Charges14Perc__IM_Charges14Perc = rd["IM_Charges14Perc"].ToString();
                    bulkDataRowValue.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(rd["IM_Charges14Amt"].ToString());
                    bulkDataRowValue.Charges15Desc__IM_Charges15Desc = rd["IM_Charges15Desc"].ToString();
                    bulkDataRowValue.Charges15Perc__IM_Charges15Perc = rd["IM_Charges15Perc"].ToString();
                    // Charge 15 is trimmed like the others, but inside the if it gets only a
                    // trailing "%", with no "@ " in front. An empty value is left empty.
                    Str = rd["IM_Charges15Perc"].ToString();
                    Len = 0;
                    Len = Str.Length;
                    if (Str != "")
                    {
                        Str = Str.Substring(0, Len - 4);
                        point = Str.IndexOf(",", 2);
                        Len = Str.Length - point;
                        Str = Str.Substring(point + 1, Len - 1);
                        bulkDataRowValue.Charges15Perc__IM_Charges15Perc = Str + "%";
                    }
                    bulkDataRowValue.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(rd["IM_Charges15Amt"].ToString());
                    bulkDataRowValue.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(rd["IM_TotalAmt06"].ToString());
                    bulkDataRowValue.RoundOff__IM_RndOff = Convert.ToDouble(rd["IM_RndOff"].ToString());
                    bulkDataRowValue.BillAmt__IM_BillAmt = Convert.ToDouble(rd["IM_BillAmt"].ToString());
                    bulkDataRowValue.AddInStock__IM_AddInStock = rd["IM_AddInStock"].ToString();
                    // The voucher id and payment days are required numbers here; a NULL in either
                    // makes the copy fail.
                    bulkDataRowValue.VoucherId__IM_VoucherId = Convert.ToInt64(rd["IM_VoucherId"].ToString());
                    bulkDataRowValue.PymtDays__IM_PymtDays = Convert.ToInt32(rd["IM_PymtDays"].ToString());
                    bulkDataRowValue.PaymentRemarks__IM_PaymentRemarks = rd["IM_PaymentRemarks"].ToString();
                    // The challan id list stays at its default when the column is empty.
                    if (rd["IM_ChallanIds"] != null && rd["IM_ChallanIds"].ToString() != "")
                    {
                        bulkDataRowValue.ChallanId__IM_ChallanIds = rd["IM_ChallanIds"].ToString();
                    }
                    bulkDataRowValue.Paid__IM_Paid = rd["IM_Paid"].ToString();
                    bulkDataRowValue.Cleared__IM_Cleared = rd["IM_Cleared"].ToString();
                    // for Transaction table

                    bulkDataRowValue.Id__IT_Id = Convert.ToInt64(rd["IT_Id"].ToString());
                  
                    bulkDataRowValue.SrNo__IT_SrNo = Convert.ToInt32(rd["IT_SrNo"].ToString());
                    bulkDataRowValue.ItemId__IT_ItemId = Convert.ToInt32(rd["IT_ItemId"].ToString());
                    bulkDataRowValue.Pcs__IT_Pcs = Convert.ToDouble(rd["IT_Pcs"].ToString());
                    bulkDataRowValue.Cut__IT_Cut = Convert.ToDouble(rd["IT_Cut"].ToString());
                    bulkDataRowValue.Mtrs__IT_Mtrs = Convert.ToDouble(rd["IT_Mtrs"].ToString());
                    bulkDataRowValue.RateType__IT_RateType = rd["IT_RateType"].ToString();
                    bulkDataRowValue.StockQty__IT_StockQty = Convert.ToDouble(rd["IT_StockQty"].ToString());
                    bulkDataRowValue.InvQty__IT_InvQty = Convert.ToDouble(rd["IT_InvQty"].ToString());
                    bulkDataRowValue.Rate__IT_Rate = Convert.ToDouble(rd["IT_Rate"].ToString());

                    bulkDataRowValue.SubTotal__IT_SubTotal = Convert.ToDouble(rd["IT_SubTotal"].ToString());
                    bulkDataRowValue.Desc1__IT_Desc1 = rd["IT_Desc1"].ToString();
                    bulkDataRowValue.Desc2__IT_Desc2 = rd["IT_Desc2"].ToString();
                    bulkDataRowValue.Desc3__IT_Desc3 = rd["IT_Desc3"].ToString();
                    bulkDataRowValue.Desc4__IT_Desc4 = rd["IT_Desc4"].ToString();
                    bulkDataRowValue.Remark1__IT_Remark1 = rd["IT_Remark1"].ToString();
                    bulkDataRowValue.Remark2__IT_Remark2 = rd["IT_Remark2"].ToString();
                    bulkDataRowValue.Remark3__IT_Remark3 = rd["IT_Remark3"].ToString();
                    // Remark4 is not filled from IT_Remark4. It holds the challan number from the
                    // left join, which is empty for lines with no linked challan.
                    bulkDataRowValue.Remark4__IT_Remark4 = rd["ChallanNo"].ToString();
                    bulkDataRowValue.Extra1__IT_Extra1 = rd["IT_Extra1"].ToString();
                    bulkDataRowValue.Extra2__IT_Extra2 = rd["IT_Extra2"].ToString();
                    bulkDataRowValue.Extra3__IT_Extra3 = rd["IT_Extra3"].ToString();
                    bulkDataRowValue.StockRemarks__IT_StockRemarks = rd["IT_StockRemarks"].ToString();
                    // RefId is parsed as a double, so a NULL reference id throws like the other
                    // unguarded conversions.
                    bulkDataRowValue.RefId__IT_refId = Convert.ToDouble(rd["IT_RefId"].ToString());
                    bulkDataRowValue.RefType__IT_RefType = rd["IT_RefType"].ToString();
                    bulkDataRowValue.Cleared__IT_Cleared = rd["IT_CLeared"].ToString();
                    bulkDataRowValue.ManualClear__IT_ManualCLeared = rd["IT_ManualCLeared"].ToString();
                    // The discount percentage and net payment days are optional and are left at
                    // their defaults when empty.
                    if (rd["IM_DiscPer"] != null && rd["IM_DiscPer"].ToString() != "")
                    {
                        bulkDataRowValue.DiscPer__IM_DiscPer = Convert.ToDouble(rd["IM_DiscPer"].ToString());
                    }
                    bulkDataRowValue.PymtDays__IM_PymtDays =(Convert.ToInt32(rd["IM_PymtDays"].ToString()));
                    if (rd["IM_NetPymtDays"] != null && rd["IM_NetPymtDays"].ToString() != "")
                    {
                        bulkDataRowValue.NetPymtDays__IM_NetPymtDays = (Convert.ToInt32(rd["IM_NetPymtDays"].ToString()));
                    }
                    
                    // Extra4 carries the unit code of the line's item, taken from unit_master
                    // through the item.
                    bulkDataRowValue.Extra4__IT_Extra4= rd["UnitName"].ToString();

                    
                    AmiGridView Amical = new AmiGridView();
                    // The amount in words is built from the whole bill amount, so every line of
                    // the invoice carries the same text, with " only /-" appended.
                    string AmtinWord = AmiGridView.CurrencyToWord(bulkDataRowValue.BillAmt__IM_BillAmt, "");
                    bulkDataRowValue.BillAmountInWords__IM_BillAountInWords = AmtinWord + " only /-";


                    bulkDataRowValue.CustomerName__IM_CustName = rd["CustName"].ToString();
                    bulkDataRowValue.AgentName__IM_AgentName = rd["AgentName"].ToString();
                    bulkDataRowValue.ItemName__IT_ItemName = rd["ItemName"].ToString();
                    // The withaddress flag from the caller is stored as is in Visible, for the
                    // report to read.
                    bulkDataRowValue.Visible__IM_Visible = withaddress;

                    // When printing as a challan, the caller's Flag replaces the stored third
                    // header remark on every row.
                    if (PrintFlag == "Challan")
                    {
                        bulkDataRowValue.Remarks3__IM_Remarks3 = Flag;
                    }

                    // These caller-supplied values do not come from the database; they label each
                    // row as an original or duplicate copy and record the print type.
                    bulkDataRowValue.OriinalDuplicate__IM_OriginalDup = Originaldup;
                    bulkDataRowValue.InvoiceType__IM_InvoiceType = PrintFlag;

                    // Only the exact value "Credit" gives the debit memo heading. "Cash", an empty
                    // value or any other text prints the cash memo heading.
                    if (bulkDataRowValue.CashCredit__IM_CashCredit == "Credit")
                    {
                        bulkDataRowValue.CashCreditMemo__IM_CashCreditMemo = "D E B I T - M E M O";
                    }
                    else
                    {
                        bulkDataRowValue.CashCreditMemo__IM_CashCreditMemo = "C A S H - M E M O";
                    }


                    bulkData.Add(bulkDataRowValue);
                }
                // The reader is closed before the save. MySQL Connector/NET will not run another
                // command on a connection while a reader on it is still open.
                rd.Close();
                 // Only reached when every row converted without error, so either the whole
                 // invoice is passed to the save or nothing is.
                 this.SaveTo_rpt_invoice(bulkData,PrintFlag);
            }
            catch (Exception Ex)
            {
                // The reader may be null if the failure happened before ExecuteReader, or already
                // closed if the failure was in the save step, hence both checks.
                if (rd != null && !rd.IsClosed)
                {
                    rd.Close();
                }
                // The message names the class and the method, taken from reflection, together with
                // the exception text and source.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                // The error is shown in a dialog and written to the exception log. It is not
                // rethrown, so the caller returns normally and cannot tell that no report rows
                // were saved.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
