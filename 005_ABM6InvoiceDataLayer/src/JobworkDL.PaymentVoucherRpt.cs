/*
 * Copies jobwork invoice rows into report records, and deletes jobwork invoices.
 * InsertData_rpt_invoice_PaymentVoucher turns a comma list of master ids into query parameters. It
 * joins jobwork_master to jobwork_transaction and to account_master five times to get the party,
 * customer, supplier and agent names. It then maps each result row onto an
 * ABM6_Quote.Defination.rpt_invoice and hands it to ObjAmiDL.Save, one row at a time.
 * DeleteInvoice_Agency removes one master row and then its transaction rows by id. Both methods
 * take a connection from objCmp into the shared cn field, and both report an exception through a
 * message box and the exception log instead of rethrowing it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Data.Common;
using System.Windows.Forms;
using System.Reflection;
using LorraTor;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {


        /// <summary>
        /// Builds and saves one report record per joined master/transaction row for the given ids.
        /// Id is a comma-separated id list that may carry single quotes. Recid is appended as text
        /// to each master id to form the record id, and WithAdd is stored unchanged in the Visible
        /// field. Nothing is returned, and any failure ends in the catch block; records saved
        /// before the failure stay saved.
        /// </summary>
        public void InsertData_rpt_invoice_PaymentVoucher(string Id, int Recid, char WithAdd)
        {
            // Declared outside the try so the finally block can see it, whether the query
            // succeeds, fails part-way through the loop, or never opens.
            MySqlDataReader Dr = null;
            try
            {
                List<ABM6_Quote.Defination.rpt_invoice> ObjList = new List<ABM6_Quote.Defination.rpt_invoice>();
                string Sql = "";
                // The connection goes into the class-level cn field, so it replaces whatever
                // connection that field held before.
                cn = objCmp.ConnectForReader(0);

                List<string> IdValues = new List<string>();
                List<string> IdParams = new List<string>();
                // A null Id is treated as an empty string, which leaves both lists empty.
                foreach (string IdPart in (Id ?? "").Split(','))
                {
                    // Strips spaces, then single quotes, then spaces again, so a list written as
                    // '12', '15' yields the values 12 and 15.
                    string IdValue = IdPart.Trim().Trim('\'').Trim();
                    // Empty parts, from doubled commas, a trailing comma or an empty quoted pair,
                    // are skipped so they never become parameters.
                    if (IdValue == "")
                    {
                        continue;
                    }
                    // The parameter name is taken from the count before the value is added, so
                    // names run @Id0, @Id1 and so on and line up by index with IdValues.
                    IdParams.Add("@Id" + IdValues.Count);
                    IdValues.Add(IdValue);
                }

                // The inner joins return a row only when all five account ids (IM_CPartyId,
                // IM_CustId, IM_SPartyId, IM_SuppId, IM_AgentId) match an account_master row. They
                // give one row per transaction line, so a master with three lines yields three
                // rows. When no id survived parsing, the IN list is empty, MySQL rejects the
                // statement, and the catch block runs.
                Sql += " SELECT JM.*,JT.*,a1.am_accname CustomerMain,a2.am_accname Customer,a3.am_accname SupplierMain,a4.am_accname Supplier  ,A5.AM_ACCNAME AgentName "
                        + "  FROM jobwork_master JM, jobwork_transaction JT, "
                        + "  account_master A1,account_master A2,account_master A3,account_master A4 ,account_master A5"
                        + "  WHERE JM.IM_ID = JT.IT_ID "
                        + "  and JM.IM_CPartyId= A1.AM_AccId  "
                        + "  and JM.IM_CustId= A2.AM_AccId  "
                        + "  and JM.IM_SPartyId= A3.AM_AccId  "
                        + "  and JM.IM_SuppId = A4.AM_AccId and JM.IM_AgentId = A5.AM_AccId AND JM.IM_ID in(" + string.Join(",", IdParams) + ")  ";

                MySqlCommand cmd = new MySqlCommand(Sql, cn);
                // Values are bound by parameter name as strings, so the id text is never spliced
                // into the SQL.
                for (int p = 0; p < IdValues.Count; p++)
                {
                    cmd.Parameters.AddWithValue(IdParams[p], IdValues[p]);
                }
                // Rows are read forward one at a time, and each is mapped and saved before the
                // next Read call.
                Dr = cmd.ExecuteReader();
                while (Dr.Read())
                {
                    ABM6_Quote.Defination.rpt_invoice ObjrptInvoDefination = new ABM6_Quote.Defination.rpt_invoice();
                    // This is string concatenation, not arithmetic: IM_Id 45 with Recid 7 gives
                    // "457", not 52. Rows from the same master therefore all get the same value. A
                    // result beyond the Int64 range makes Convert.ToInt64 throw an
                    // OverflowException, which ends the loop in the catch block.
                    String id = Dr["IM_Id"].ToString() + Recid;
                    ObjrptInvoDefination.Id__IM_Id = Convert.ToInt64(id);

                    // The machine id comes from the running session, not from the stored row.
                    ObjrptInvoDefination.MacId__IM_MacId = oGlobal.MacId;
                    ObjrptInvoDefination.RecordId__IM_RecId = Convert.ToInt32(Dr["IM_RecId"].ToString());
                    ObjrptInvoDefination.UserId__IM_UserId = Convert.ToInt32(Dr["IM_UserId"].ToString());

                    ObjrptInvoDefination.Type__IM_Type = Dr["IM_Type"].ToString();
                    // The reader returns a NULL column as DBNull, whose ToString() is empty, so
                    // the empty-string test is what skips the conversion and leaves the property
                    // at its default. The same pattern guards the other optional ids, dates and
                    // account names below.
                    if (!(Dr["IM_TaxTypeId"] == null || Dr["IM_TaxTypeId"].ToString() == ""))
                    {
                        ObjrptInvoDefination.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(Dr["IM_TaxTypeId"].ToString());
                    }
                    if (!(Dr["IM_InvoiceTypeId"] == null || Dr["IM_InvoiceTypeId"].ToString() == ""))
                    {
                        ObjrptInvoDefination.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(Dr["IM_InvoiceTypeId"].ToString());
                    }
                    ObjrptInvoDefination.Prefix = Dr["IM_Prefix"].ToString();
                    // Unguarded conversions like this one throw a FormatException on a NULL or
                    // non-numeric value, which stops the loop at this row and skips every row
                    // after it.
                    ObjrptInvoDefination.InvNo__IM_InvNo = Convert.ToInt32(Dr["IM_InvNo"].ToString());
                    if (!(Dr["IM_Date"] == null || Dr["IM_Date"].ToString() == ""))
                    {
                        // Convert.ToDateTime parses the column's text with the current culture's
                        // date format.
                        ObjrptInvoDefination.Date__IM_Date = Convert.ToDateTime(Dr["IM_Date"].ToString());
                    }
                    ObjrptInvoDefination.InvoiceNumber__IM_InvoiceNo = Dr["IM_InvoiceNo"].ToString();
                    if (!(Dr["IM_EntryDate"] == null || Dr["IM_EntryDate"].ToString() == ""))
                    {
                        ObjrptInvoDefination.EntryDate__IM_EntryDate = Convert.ToDateTime(Dr["IM_EntryDate"].ToString());
                    }
                    ObjrptInvoDefination.OrderNo__IM_OrderNo = Dr["IM_OrderNo"].ToString();
                    if (!(Dr["IM_OrderDate"] == null || Dr["IM_OrderDate"].ToString() == ""))
                    {
                        ObjrptInvoDefination.OrderDate__IM_OrderDate = Convert.ToDateTime(Dr["IM_OrderDate"].ToString());
                    }
                    ObjrptInvoDefination.ChallanNo__IM_ChallanNo = Dr["IM_ChallanNo"].ToString();
                    if (!(Dr["IM_ChallanDate"] == null || Dr["IM_ChallanDate"].ToString() == ""))
                    {
                        ObjrptInvoDefination.ChallanDate__IM_ChallanDate = Convert.ToDateTime(Dr["IM_ChallanDate"].ToString());
                    }
                    ObjrptInvoDefination.LRNo__IM_LRNo = Dr["IM_LRNo"].ToString();
                    if (!(Dr["IM_LRDate"] == null || Dr["IM_LRDate"].ToString() == ""))
                    {
                        ObjrptInvoDefination.LRDate__IM_LRDate = Convert.ToDateTime(Dr["IM_LRDate"].ToString());
                    }
                    ObjrptInvoDefination.CustRefNo__IM_CustRefNo = Dr["IM_CustRefNo"].ToString();
                    ObjrptInvoDefination.OtherRef__IM_OtherRef = Dr["IM_OtherRef"].ToString();
                    ObjrptInvoDefination.BaleNo__IM_BaleNo = Dr["IM_BaleNo"].ToString();
                    ObjrptInvoDefination.NoOfBale__IM_NoOfBale = Dr["IM_NoOfBale"].ToString();
                    ObjrptInvoDefination.CashCredit__IM_CashCredit = Dr["IM_CashCredit"].ToString();
                    ObjrptInvoDefination.PartyId__IM_CPartyId = Convert.ToInt32(Dr["IM_CPartyId"].ToString());
                    // These names come from the account_master aliases in the query: CustomerMain
                    // from A1, Customer from A2, SupplierMain from A3 and Supplier from A4.
                    if (!(Dr["CustomerMain"] == null || Dr["CustomerMain"].ToString() == ""))
                    {
                        ObjrptInvoDefination.PartyName__IM_CPartyName = Dr["CustomerMain"].ToString();
                    }
                    ObjrptInvoDefination.CustomerId__IM_CustId = Convert.ToInt32(Dr["IM_CustId"].ToString());
                    if (!(Dr["Customer"] == null || Dr["Customer"].ToString() == ""))
                    {
                        ObjrptInvoDefination.CustomerName__IM_CustName = Dr["Customer"].ToString();
                    }
                    // The column read is IM_CustAdd, and it fills only the first address line.
                    ObjrptInvoDefination.CustomerAddress1__IM_CustAdd1 = Dr["IM_CustAdd"].ToString();
                    ObjrptInvoDefination.SuppPartyId__IM_SPartyId = Convert.ToInt32(Dr["IM_SPartyId"].ToString());
                    if (!(Dr["SupplierMain"] == null || Dr["SupplierMain"].ToString() == ""))
                    {
                        ObjrptInvoDefination.SuppPartyName__IM_SPartyName = Dr["SupplierMain"].ToString();
                    }
                    ObjrptInvoDefination.SuppId__IM_SuppId = Convert.ToInt32(Dr["IM_SuppId"].ToString());
                    if (!(Dr["Supplier"] == null || Dr["Supplier"].ToString() == ""))
                    {
                        ObjrptInvoDefination.SuppName__IM_SuppName = Dr["Supplier"].ToString();
                    }
                    // SalesAccId, SalesDrAccId, AgentId, SubAgentId and HasteId have no empty
                    // check, unlike the two tax account ids, so these columns must hold numbers
                    // for the row to be saved.
                    ObjrptInvoDefination.SalesAccId__IM_SalesAccId = Convert.ToInt32(Dr["IM_SalesAccId"].ToString());
                    if (!(Dr["IM_Tax1AccId"] == null || Dr["IM_Tax1AccId"].ToString() == ""))
                    {
                        ObjrptInvoDefination.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(Dr["IM_Tax1AccId"].ToString());
                    }
                    if (!(Dr["IM_Tax2AccId"] == null || Dr["IM_Tax2AccId"].ToString() == ""))
                    {
                        ObjrptInvoDefination.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(Dr["IM_Tax2AccId"].ToString());
                    }
                    ObjrptInvoDefination.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(Dr["IM_SalesDrAccId"].ToString());
                    ObjrptInvoDefination.AgentId__IM_AgentId = Convert.ToInt32(Dr["IM_AgentId"].ToString());
                    // AgentName is read without the empty check, so a NULL name is stored as an
                    // empty string.
                    ObjrptInvoDefination.AgentName__IM_AgentName = Dr["AgentName"].ToString();
                    ObjrptInvoDefination.SubAgentId__IM_SubAgentId = Convert.ToInt32(Dr["IM_SubAgentId"].ToString());
                    ObjrptInvoDefination.HasteId__IM_HasteId = Convert.ToInt32(Dr["IM_HasteId"].ToString());
                    ObjrptInvoDefination.TransportName__IM_Transport = Dr["IM_Transport"].ToString();
                    ObjrptInvoDefination.From__IM_From = Dr["IM_From"].ToString();
                    ObjrptInvoDefination.To__IM_To = Dr["IM_To"].ToString();
                    ObjrptInvoDefination.DeliveryAt__IM_DeliveryAt = Dr["IM_DeliveryAt"].ToString();
                    ObjrptInvoDefination.Freight__IM_Freight = Dr["IM_Freight"].ToString();
                    ObjrptInvoDefination.Weight__IM_Weight = Dr["IM_Weight"].ToString();
                    ObjrptInvoDefination.Courier__IM_Courier = Dr["IM_Courier"].ToString();
                    ObjrptInvoDefination.Insurance__IM_Insurance = Dr["IM_Insurance"].ToString();
                    ObjrptInvoDefination.Rno__IM_RNo = Dr["IM_Rno"].ToString();
                    ObjrptInvoDefination.Remarks1__IM_Remarks1 = Dr["IM_Remarks1"].ToString();
                    ObjrptInvoDefination.Remarks2__IM_Remarks2 = Dr["IM_Remarks2"].ToString();
                    ObjrptInvoDefination.Remarks3__IM_Remarks3 = Dr["IM_Remarks3"].ToString();
                    ObjrptInvoDefination.Note1__IM_Note1 = Dr["IM_Note1"].ToString();
                    ObjrptInvoDefination.Note2__IM_Note2 = Dr["IM_Note2"].ToString();
                    ObjrptInvoDefination.Note3__IM_Note3 = Dr["IM_Note3"].ToString();
                    ObjrptInvoDefination.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(Dr["IM_TotalAmt01"].ToString());
                    ObjrptInvoDefination.Charges01Desc__IM_Charges01Desc = Dr["IM_Charges01Desc"].ToString();
                    ObjrptInvoDefination.Charges01Perc__IM_Charges01Perc = Dr["IM_Charges01Perc"].ToString();
                    ObjrptInvoDefination.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(Dr["IM_Charges01Amt"].ToString());
                    ObjrptInvoDefination.Charges02Desc__IM_Charges02Desc = Dr["IM_Charges02Desc"].ToString();
                    ObjrptInvoDefination.Charges02Perc__IM_Charges02Perc = Dr["IM_Charges02Perc"].ToString();
                    ObjrptInvoDefination.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(Dr["IM_Charges02Amt"].ToString());
                    ObjrptInvoDefination.Charges03Desc__IM_Charges03Desc = Dr["IM_Charges03Desc"].ToString();
                    ObjrptInvoDefination.Charges03Perc__IM_Charges03Perc = Dr["IM_Charges03Perc"].ToString();
                    ObjrptInvoDefination.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(Dr["IM_Charges03Amt"].ToString());
                    ObjrptInvoDefination.Charges04Desc__IM_Charges04Desc = Dr["IM_Charges04Desc"].ToString();
                    ObjrptInvoDefination.Charges04Perc__IM_Charges04Perc = Dr["IM_Charges04Perc"].ToString();
                    ObjrptInvoDefination.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(Dr["IM_Charges04Amt"].ToString());
                    ObjrptInvoDefination.Charges05Desc__IM_Charges05Desc = Dr["IM_Charges05Desc"].ToString();
                    ObjrptInvoDefination.Charges05Perc__IM_Charges05Perc = Dr["IM_Charges05Perc"].ToString();
                    ObjrptInvoDefination.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(Dr["IM_Charges05Amt"].ToString());
                    ObjrptInvoDefination.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(Dr["IM_TotalAmt02"].ToString());
                    ObjrptInvoDefination.Tax01Desc__IM_Tax01Desc = Dr["IM_Tax01Desc"].ToString();
                    ObjrptInvoDefination.Tax01Perc__IM_Tax01Perc = Dr["IM_Tax01Perc"].ToString();
                    ObjrptInvoDefination.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(Dr["IM_Tax01Amt"].ToString());
                    ObjrptInvoDefination.Tax02Desc__IM_Tax02Desc = Dr["IM_Tax02Desc"].ToString();
                    ObjrptInvoDefination.Tax02Perc__IM_Tax02Perc = Dr["IM_Tax02Perc"].ToString();
                    ObjrptInvoDefination.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(Dr["IM_Tax02Amt"].ToString());
                    ObjrptInvoDefination.Tax03Des__IM_Tax03Desc = Dr["IM_Tax03Desc"].ToString();
                    ObjrptInvoDefination.Tax03Perc__IM_Tax03Perc = Dr["IM_Tax03Perc"].ToString();
                    ObjrptInvoDefination.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(Dr["IM_Tax03Amt"].ToString());
                    ObjrptInvoDefination.Tax04Desc__IM_Tax04Desc = Dr["IM_Tax04Desc"].ToString();
                    ObjrptInvoDefination.Tax04Perc__IM_Tax04Perc = Dr["IM_Tax04Perc"].ToString();
                    ObjrptInvoDefination.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(Dr["IM_Tax04Amt"].ToString());
                    ObjrptInvoDefination.Tax05Desc__IM_Tax05Desc = Dr["IM_Tax05Desc"].ToString();
                    ObjrptInvoDefination.Tax05Perc__IM_Tax05Perc = Dr["IM_Tax05Perc"].ToString();
                    ObjrptInvoDefination.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(Dr["IM_Tax05Amt"].ToString());
                    ObjrptInvoDefination.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(Dr["IM_TotalAmt03"].ToString());
                    ObjrptInvoDefination.Charges06Desc__IM_Charges06Desc = Dr["IM_Charges06Desc"].ToString();
                    ObjrptInvoDefination.Charges06Perc__IM_Charges06Perc = Dr["IM_Charges06Perc"].ToString();
                    ObjrptInvoDefination.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(Dr["IM_Charges06Amt"].ToString());
                    ObjrptInvoDefination.Charges07Desc__IM_Charges07Desc = Dr["IM_Charges07Desc"].ToString();
                    ObjrptInvoDefination.Charges07Perc__IM_Charges07Perc = Dr["IM_Charges07Perc"].ToString();
                    ObjrptInvoDefination.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(Dr["IM_Charges07Amt"].ToString());
                    ObjrptInvoDefination.Charges08Desc__IM_Charges08Desc = Dr["IM_Charges08Desc"].ToString();
                    ObjrptInvoDefination.Charges08Perc__IM_Charges08Perc = Dr["IM_Charges08Perc"].ToString();
                    ObjrptInvoDefination.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(Dr["IM_Charges08Amt"].ToString());
                    ObjrptInvoDefination.Charges09Desc__IM_Charges09Desc = Dr["IM_Charges09Desc"].ToString();
                    ObjrptInvoDefination.Charges09Perc__IM_Charges09Perc = Dr["IM_Charges09Perc"].ToString();
                    ObjrptInvoDefination.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(Dr["IM_Charges09Amt"].ToString());
                    ObjrptInvoDefination.Charges10Desc__IM_Charges10Desc = Dr["IM_Charges10Desc"].ToString();
                    ObjrptInvoDefination.Charges10Perc__IM_Charges10Perc = Dr["IM_Charges10Perc"].ToString();
                    ObjrptInvoDefination.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(Dr["IM_Charges10Amt"].ToString());
                    ObjrptInvoDefination.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(Dr["IM_TotalAmt04"].ToString());
                    ObjrptInvoDefination.tax06Desc__IM_Tax06Desc = Dr["IM_Tax06Desc"].ToString();
                    ObjrptInvoDefination.Tax06Perc__IM_Tax06Perc = Dr["IM_Tax06Perc"].ToString();
                    ObjrptInvoDefination.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(Dr["IM_Tax06Amt"].ToString());
                    ObjrptInvoDefination.tax07Desc__IM_Tax07Desc = Dr["IM_Tax07Desc"].ToString();
                    ObjrptInvoDefination.Tax07Perc__IM_Tax07Perc = Dr["IM_Tax07Perc"].ToString();
                    ObjrptInvoDefination.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(Dr["IM_Tax07Amt"].ToString());
                    ObjrptInvoDefination.tax08Desc__IM_Tax08Desc = Dr["IM_Tax08Desc"].ToString();
                    ObjrptInvoDefination.Tax08Perc__IM_Tax08Perc = Dr["IM_Tax08Perc"].ToString();
                    ObjrptInvoDefination.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(Dr["IM_Tax08Amt"].ToString());
                    ObjrptInvoDefination.tax09Desc__IM_Tax09Desc = Dr["IM_Tax09Desc"].ToString();
                    ObjrptInvoDefination.Tax09Perc__IM_Tax09Perc = Dr["IM_Tax09Perc"].ToString();
                    ObjrptInvoDefination.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(Dr["IM_Tax09Amt"].ToString());
                    ObjrptInvoDefination.tax10Desc__IM_Tax10Desc = Dr["IM_Tax10Desc"].ToString();
                    ObjrptInvoDefination.Tax10Perc__IM_Tax10Perc = Dr["IM_Tax10Perc"].ToString();
                    ObjrptInvoDefination.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(Dr["IM_Tax10Amt"].ToString());
                    ObjrptInvoDefination.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(Dr["IM_TotalAmt05"].ToString());
                    ObjrptInvoDefination.Charges11Desc__IM_Charges11Desc = Dr["IM_Charges11Desc"].ToString();
                    ObjrptInvoDefination.Charges11Perc__IM_Charges11Perc = Dr["IM_Charges11Perc"].ToString();
                    ObjrptInvoDefination.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(Dr["IM_Charges11Amt"].ToString());
                    ObjrptInvoDefination.Charges12Desc__IM_Charges12Desc = Dr["IM_Charges12Desc"].ToString();
                    ObjrptInvoDefination.Charges12Perc__IM_Charges12Perc = Dr["IM_Charges12Perc"].ToString();
                    ObjrptInvoDefination.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(Dr["IM_Charges12Amt"].ToString());
                    ObjrptInvoDefination.Charges13Desc__IM_Charges13Desc = Dr["IM_Charges13Desc"].ToString();
                    ObjrptInvoDefination.Charges13Perc__IM_Charges13Perc = Dr["IM_Charges13Perc"].ToString();
                    ObjrptInvoDefination.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(Dr["IM_Charges13Amt"].ToString());
                    ObjrptInvoDefination.Charges14Desc__IM_Charges14Desc = Dr["IM_Charges14Desc"].ToString();
                    ObjrptInvoDefination.Charges14Perc__IM_Charges14Perc = Dr["IM_Charges14Perc"].ToString();
                    ObjrptInvoDefination.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(Dr["IM_Charges14Amt"].ToString());
                    ObjrptInvoDefination.Charges15Desc__IM_Charges15Desc = Dr["IM_Charges15Desc"].ToString();
                    ObjrptInvoDefination.Charges15Perc__IM_Charges15Perc = Dr["IM_Charges15Perc"].ToString();
                    ObjrptInvoDefination.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(Dr["IM_Charges15Amt"].ToString());
                    ObjrptInvoDefination.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(Dr["IM_TotalAmt06"].ToString());
                    ObjrptInvoDefination.RoundOff__IM_RndOff = Convert.ToDouble(Dr["IM_RndOff"].ToString());
                    ObjrptInvoDefination.BillAmt__IM_BillAmt = Convert.ToDouble(Dr["IM_BillAmt"].ToString());
                    ObjrptInvoDefination.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(Dr["IM_Chrg1Amt"].ToString());
                    ObjrptInvoDefination.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(Dr["IM_Chrg2Amt"].ToString());
                    ObjrptInvoDefination.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(Dr["IM_Chrg3Amt"].ToString());
                    ObjrptInvoDefination.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(Dr["IM_Chrg4Amt"].ToString());
                    ObjrptInvoDefination.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(Dr["IM_Chrg5Amt"].ToString());
                    ObjrptInvoDefination.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(Dr["IM_Chrg6Amt"].ToString());
                    ObjrptInvoDefination.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(Dr["IM_Chrg7Amt"].ToString());
                    ObjrptInvoDefination.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(Dr["IM_Chrg8Amt"].ToString());
                    ObjrptInvoDefination.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(Dr["IM_Chrg9Amt"].ToString());
                    ObjrptInvoDefination.NetAmt__IM_NetAmt = Convert.ToDouble(Dr["IM_NetAmt"].ToString());
                    // ReceivedAmount is filled from the same IM_NetAmt column as NetAmt, so the
                    // two hold equal values in every saved record.
                    ObjrptInvoDefination.ReceivedAmount = Convert.ToDouble(Dr["IM_NetAmt"].ToString());
                    ObjrptInvoDefination.AddInStock__IM_AddInStock = Dr["IM_AddInStock"].ToString();
                    // VoucherId is parsed as Int64, while the other ids here are Int32.
                    ObjrptInvoDefination.VoucherId__IM_VoucherId = Convert.ToInt64(Dr["IM_VoucherId"].ToString());
                    ObjrptInvoDefination.PymtDays__IM_PymtDays = Convert.ToInt32(Dr["IM_PymtDays"].ToString());
                    ObjrptInvoDefination.PaymentRemarks__IM_PaymentRemarks = Dr["IM_PaymentRemarks"].ToString();
                    ObjrptInvoDefination.ChallanId__IM_ChallanIds = Dr["IM_ChallanIds"].ToString();
                    ObjrptInvoDefination.Paid__IM_Paid = Dr["IM_Paid"].ToString();
                    ObjrptInvoDefination.Cleared__IM_Cleared = Dr["IM_Cleared"].ToString();
                    // From here the values come from the jobwork_transaction line of the joined
                    // row. IT_MfgDate has no empty check, and Convert.ToDateTime throws on an
                    // empty string, so a NULL date ends the loop here.
                    ObjrptInvoDefination.MfgDate__IT_MfgDate = Convert.ToDateTime(Dr["IT_MfgDate"].ToString());
                    ObjrptInvoDefination.Pcs__IT_Pcs = Convert.ToDouble(Dr["IT_Pcs"].ToString());
                    ObjrptInvoDefination.Rate__IT_Rate = Convert.ToDouble(Dr["IT_Rate"].ToString());
                    ObjrptInvoDefination.Cut__IT_Cut = Convert.ToDouble(Dr["IT_Cut"].ToString());
                    ObjrptInvoDefination.DisAmt__IT_DisAmt = Convert.ToDouble(Dr["IT_DisAmt"].ToString());
                    ObjrptInvoDefination.VatAmt__IT_VatAmt = Convert.ToDouble(Dr["IT_VatAmt"].ToString());
                    ObjrptInvoDefination.FreeQty__IT_FreeQty = Convert.ToDouble(Dr["IT_IGSTAmt"].ToString());
                    ObjrptInvoDefination.SubTotal__IT_SubTotal = Convert.ToDouble(Dr["IT_SubTotal"].ToString());
                    ObjrptInvoDefination.BillAmt__IM_BillAmt = Convert.ToDouble(Dr["IM_BillAmt"].ToString());
                    ObjrptInvoDefination.Remark1__IT_Remark1 = Dr["IT_Remark1"].ToString();
                    ObjrptInvoDefination.Desc1__IT_Desc1 = Dr["IT_Desc1"].ToString();
                    Weldano.AmiGridView ob = new Weldano.AmiGridView();
                    // The words are built from BillAmt after it has been set from IM_BillAmt, and
                    // " only /-" is appended to whatever text CurrencyToWord returns.
                    string rsway = Weldano.AmiGridView.CurrencyToWord(ObjrptInvoDefination.BillAmt__IM_BillAmt, "");
                    ObjrptInvoDefination.BillAmountInWords__IM_BillAountInWords = rsway + " only /-";
                    // WithAdd is copied unchanged into every record this call saves.
                    ObjrptInvoDefination.Visible__IM_Visible = WithAdd;
                    // Every record is flagged New before saving, whether or not an earlier call
                    // already saved a record with the same Id.
                    ObjrptInvoDefination.SaveFlag = "New";
                    Int64 iResult = 0;
                    LorraTor.AmiData ODataInstance = new LorraTor.AmiData();
                    ODataInstance = ObjrptInvoDefination;
                    // Each record is saved as soon as its row is mapped, inside the read loop, so
                    // a later failing row does not undo the earlier saves.
                    iResult = Convert.ToInt64(ObjAmiDL.Save(ODataInstance));
                }
            }
            catch (Exception Ex)
            {
                // The log text names the class and this method through reflection, followed by the
                // exception message and source.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                // The dialog is modal, so the log write after it waits until the user dismisses
                // the message.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
            finally
            {
                // Dr stays null if the failure came before ExecuteReader, so the check avoids
                // closing a reader that never opened. Only the reader is closed here; cn is left
                // as it is.
                if (Dr != null)
                {
                    Dr.Close();
                }
            }
        }

        /// <summary>
        /// Deletes the jobwork_master row whose IM_Id equals Id, then the jobwork_transaction rows
        /// whose IT_Id equals Id. Returns 1 when both statements run and 0 after any exception. The
        /// number of deleted rows is not checked, so an Id that matches no rows still returns 1.
        /// </summary>
        public int DeleteInvoice_Agency(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                // Id is a long, so the text joined into the statement can only be a number.
                MySqlCommand cmd = new MySqlCommand("delete from jobwork_master  where IM_Id=" + Id + "", cn);
                cmd.ExecuteNonQuery();

                // Each statement takes a fresh connection from objCmp into cn, and the two run
                // without a shared transaction. If the second delete fails, the master row is
                // already gone and the method returns 0.
                cn = objCmp.ConnectForReader(0);
                cmd = new MySqlCommand("delete from jobwork_transaction where IT_Id=" + Id + "", cn);
                cmd.ExecuteNonQuery();

                return 1;
            }
            catch (Exception Ex)
            {
                // Logged the same way as in InsertData_rpt_invoice_PaymentVoucher, with the method
                // name filled in by reflection.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                // 0 signals failure to the caller, and the exception itself is not rethrown.
                return 0;
            }
        }

    }
}
