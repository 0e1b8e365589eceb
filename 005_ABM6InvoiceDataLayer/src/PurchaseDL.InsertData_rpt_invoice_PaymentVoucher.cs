/*
 * Copies job work invoice rows from the database into report records, one record per transaction
 * line. InsertData_rpt_invoice_PaymentVoucher takes a comma separated list of master ids and reads
 * each master row joined with its transaction lines and the account names it references. It maps
 * every column onto a new rpt_invoice and passes each record to ObjAmiDL.Save marked "New". It
 * uses members of PurchaseDL defined elsewhere in the class: the cn connection field, objCmp,
 * ObjAmiDL, LogMessage and oGlobal. An exception stops the copy, is shown in a message box and
 * written to the exception log, and is not passed on to the caller.
 */
namespace ABM6_Invoice.DataLayer
{
    using ABM6_Challan.Defination;
    using LorraTor;
    using Weldano;
    using MySql.Data.MySqlClient;
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Windows.Forms;
    using ABM6_Quote.Defination;

    public partial class PurchaseDL
    {


        /// <summary>
        /// Id is a comma separated list of master ids such as "12, 15", and each part is trimmed
        /// and bound as its own parameter. WithAdd plays no part in the query; it is only copied
        /// onto the Visible field of every saved record. The method returns nothing, so a caller
        /// cannot tell how many rows were saved or whether the copy stopped part way.
        /// </summary>
        public void InsertData_rpt_invoice_PaymentVoucher( string Id,  char WithAdd)
        {
            // Declared outside the try so the finally block can close the reader even when the
            // query or a row conversion throws.
            MySqlDataReader dr = null;
            try
            {

                List<rpt_invoice> AslrptInvoice = new List<rpt_invoice>();
                string SQL = "";

                // A null Id is treated as empty. Splitting "" still yields one empty part, so the
                // query still runs, with a single parameter bound to an empty string, rather than
                // being skipped.
                string[] idParts = (Id ?? "").Split(',');
                string idList = "";
                // Builds one named placeholder per part so that no id value is placed in the SQL
                // text. For Id "12,15,20" this yields "@Id0,@Id1,@Id2". The binding loop below
                // walks the same idParts array, so both loops produce the same count.
                for (int n = 0; n < idParts.Length; n++)
                {
                    // The comma goes before every part except the first, so the list never starts
                    // or ends with a comma.
                    if (n > 0)
                    {
                        idList = idList + ",";
                    }
                    idList = idList + "@Id" + n;
                }

                // Assigns the class-level cn field, so other code in PurchaseDL that uses cn
                // afterwards sees this connection.
                cn = objCmp.ConnectForReader();
                // JM.* and JT.* bring every master and transaction column into a single row. The
                // five account names come back under the aliases CustomerMain, Customer,
                // SupplierMain, Supplier and AgentName, and those aliases are read by name further
                // down.
                SQL = SQL + " SELECT JM.*,JT.*,a1.am_accname CustomerMain,a2.am_accname Customer,a3.am_accname SupplierMain,a4.am_accname Supplier  ,A5.AM_ACCNAME AgentName ";
                SQL = SQL + "  FROM jobwork_master JM, jobwork_transaction JT, ";
                // account_master appears five times under separate aliases because the CPartyId,
                // CustId, SPartyId, SuppId and AgentId columns each need their own name lookup.
                SQL = SQL + "  account_master A1,account_master A2,account_master A3,account_master A4 ,account_master A5";
                // These are inner joins written as WHERE conditions. A master row with no
                // transaction lines produces no output, and so does one whose party, customer,
                // supplier or agent id has no account_master row. A master with three lines
                // produces three rows.
                SQL = SQL + "  WHERE JM.IM_ID = JT.IT_ID ";
                SQL = SQL + "  and JM.IM_CPartyId= A1.AM_AccId  ";
                SQL = SQL + "  and JM.IM_CustId= A2.AM_AccId  ";
                SQL = SQL + "  and JM.IM_SPartyId= A3.AM_AccId  ";
                // Only the placeholder text is concatenated here; the id values themselves are
                // supplied as parameters below.
                SQL = SQL + "  and JM.IM_SuppId = A4.AM_AccId and JM.IM_AgentId = A5.AM_AccId AND JM.IM_ID in(" + idList + ")  ";
                MySqlCommand cmd = new MySqlCommand(SQL, cn);
                for (int n = 0; n < idParts.Length; n++)
                {
                    // Trimming lets "12, 15" bind the same values as "12,15". The values are bound
                    // as strings, so the server converts them when comparing them with IM_ID.
                    cmd.Parameters.AddWithValue("@Id" + n, idParts[n].Trim());
                }
                dr = cmd.ExecuteReader();
                // Each row is one transaction line with its master columns repeated. A master with
                // several lines therefore yields several report records that share header values
                // and totals but differ in their line values.
                while (dr.Read())
                {
                    rpt_invoice MainSales = new rpt_invoice();

                    // Each value is read through ToString and parsed with Convert, which uses the
                    // current culture. A NULL in an unguarded column becomes an empty string, and
                    // Convert then throws FormatException. That exception ends the loop in the
                    // catch block after any earlier rows have already gone to Save.
                    MainSales.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    MainSales.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    MainSales.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    MainSales.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    MainSales.Type__IM_Type = dr["IM_Type"].ToString();
                    // A NULL column comes back as DBNull rather than null, and DBNull.ToString()
                    // is empty, so the empty-string test is what skips NULLs here. A skipped
                    // property keeps whatever default rpt_invoice gives it.
                    if (dr["IM_TaxTypeId"] != null && dr["IM_TaxTypeId"].ToString() != "")
                    {
                        MainSales.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dr["IM_TaxTypeId"].ToString());
                    }
                    if (dr["IM_InvoiceTypeId"] != null && dr["IM_InvoiceTypeId"].ToString() != "")
                    {
                        MainSales.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(dr["IM_InvoiceTypeId"].ToString());
                    }
                    MainSales.Prefix = dr["IM_Prefix"].ToString();
                    // Unlike the guarded fields around it, InvNo has no empty check, so every row
                    // needs a numeric value here.
                    MainSales.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        MainSales.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    MainSales.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {
                        MainSales.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    MainSales.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    if (dr["IM_OrderDate"] != null && dr["IM_OrderDate"].ToString() != "")
                    {
                        MainSales.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                    }
                    MainSales.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        MainSales.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    MainSales.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        MainSales.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    MainSales.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    MainSales.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    MainSales.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    MainSales.NoOfBale__IM_NoOfBale = dr["IM_NoOfBale"].ToString();
                    MainSales.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    MainSales.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    // The joined account name is copied only when it is non-empty; an empty name
                    // leaves the property unset rather than setting it to "".
                    if (dr["CustomerMain"] != null && dr["CustomerMain"].ToString() != "")
                    {
                        MainSales.PartyName__IM_CPartyName = dr["CustomerMain"].ToString();
                    }
                    MainSales.CustomerId__IM_CustId = Convert.ToInt32(dr["IM_CustId"].ToString());
                    if (dr["Customer"] != null && dr["Customer"].ToString() != "")
                    {
                        MainSales.CustomerName__IM_CustName = dr["Customer"].ToString();
                    }
                    MainSales.CustomerAddress1__IM_CustAdd1 = dr["IM_CustAdd"].ToString();
                    MainSales.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    if (dr["SupplierMain"] != null && dr["SupplierMain"].ToString() != "")
                    {
                        MainSales.SuppPartyName__IM_SPartyName = dr["SupplierMain"].ToString();
                    }
                    MainSales.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    if (dr["Supplier"] != null && dr["Supplier"].ToString() != "")
                    {
                        MainSales.SuppName__IM_SuppName = dr["Supplier"].ToString();
                    }
                    MainSales.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    if (dr["IM_Tax1AccId"] != null && dr["IM_Tax1AccId"].ToString() != "")
                    {
                        MainSales.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(dr["IM_Tax1AccId"].ToString());
                    }
                    if (dr["IM_Tax2AccId"] != null && dr["IM_Tax2AccId"].ToString() != "")
                    {
                        MainSales.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(dr["IM_Tax2AccId"].ToString());
                    }
                    MainSales.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    MainSales.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    // AgentName is assigned without the empty check used for the other four
                    // account names, so an empty name is stored as "".
                    MainSales.AgentName__IM_AgentName = dr["AgentName"].ToString();
                    MainSales.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    MainSales.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    MainSales.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    MainSales.From__IM_From = dr["IM_From"].ToString();
                    MainSales.To__IM_To = dr["IM_To"].ToString();
                    MainSales.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    MainSales.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    MainSales.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    MainSales.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    MainSales.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    MainSales.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    MainSales.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    MainSales.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    MainSales.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    MainSales.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    MainSales.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    MainSales.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    // The amounts come in groups that follow the column names: TotalAmt01 with
                    // charges 01 to 05, TotalAmt02 with taxes 01 to 05, and so on through
                    // TotalAmt06. Each value is copied as stored and none is computed here. The
                    // Perc columns stay strings, while the Amt columns are parsed to double.
                    MainSales.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    MainSales.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    MainSales.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    MainSales.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    MainSales.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    MainSales.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    MainSales.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    MainSales.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    MainSales.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    MainSales.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    MainSales.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    MainSales.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    MainSales.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    MainSales.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    MainSales.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    MainSales.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    MainSales.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    MainSales.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    MainSales.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    MainSales.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    MainSales.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    MainSales.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    MainSales.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    MainSales.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    MainSales.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    MainSales.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    MainSales.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    MainSales.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    MainSales.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    MainSales.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    MainSales.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    MainSales.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    MainSales.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    MainSales.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    MainSales.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    MainSales.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    MainSales.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    MainSales.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    MainSales.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    MainSales.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    MainSales.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    MainSales.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    MainSales.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    MainSales.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    MainSales.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    MainSales.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    MainSales.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    MainSales.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    MainSales.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                    MainSales.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    MainSales.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    MainSales.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    MainSales.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    MainSales.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    MainSales.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    MainSales.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    MainSales.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    MainSales.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    MainSales.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    MainSales.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    MainSales.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    MainSales.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    MainSales.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    MainSales.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    MainSales.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    MainSales.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    MainSales.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    MainSales.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    MainSales.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    MainSales.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    MainSales.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    MainSales.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    MainSales.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    MainSales.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    MainSales.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    MainSales.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    MainSales.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    MainSales.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    MainSales.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    MainSales.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    MainSales.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    MainSales.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    MainSales.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    // Chrg1Amt through Chrg9Amt are columns separate from the Charges01 to
                    // Charges15 groups above, and they are parsed the same way.
                    MainSales.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dr["IM_Chrg1Amt"].ToString());
                    MainSales.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dr["IM_Chrg2Amt"].ToString());
                    MainSales.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(dr["IM_Chrg3Amt"].ToString());
                    MainSales.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(dr["IM_Chrg4Amt"].ToString());
                    MainSales.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(dr["IM_Chrg5Amt"].ToString());
                    MainSales.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(dr["IM_Chrg6Amt"].ToString());
                    MainSales.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(dr["IM_Chrg7Amt"].ToString());
                    MainSales.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(dr["IM_Chrg8Amt"].ToString());
                    MainSales.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(dr["IM_Chrg9Amt"].ToString());
                    MainSales.NetAmt__IM_NetAmt = Convert.ToDouble(dr["IM_NetAmt"].ToString());
                    // ReceivedAmount has no column of its own and is filled from IM_NetAmt, so it
                    // always holds the same number as NetAmt.
                    MainSales.ReceivedAmount = Convert.ToDouble(dr["IM_NetAmt"].ToString());
                    MainSales.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    // VoucherId is parsed as a 64-bit value, like IM_Id, while the other ids are
                    // parsed as Int32.
                    MainSales.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    MainSales.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    MainSales.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    MainSales.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    MainSales.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    MainSales.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();


                    // From here the values come from the jobwork_transaction side of the row, so
                    // they differ between records that share one master.
                    MainSales.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    MainSales.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    MainSales.Cut__IT_Cut = Convert.ToDouble(dr["IT_Cut"].ToString());
                    MainSales.DisAmt__IT_DisAmt = Convert.ToDouble(dr["IT_DisAmt"].ToString());
                    MainSales.VatAmt__IT_VatAmt = Convert.ToDouble(dr["IT_VatAmt"].ToString());
                    MainSales.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    MainSales.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    MainSales.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                    AmiGridView dt = new AmiGridView();
                    // The amount in words is built from this line's SubTotal, not from BillAmt or
                    // NetAmt. A master with lines of 1,000 and 2,500 therefore gives two records
                    // whose words describe 1,000 and 2,500. " only /-" is appended to whatever
                    // CurrencyToWord returns.
                    string Billamt = AmiGridView.CurrencyToWord(MainSales.SubTotal__IT_SubTotal, "");
                    MainSales.BillAmountInWords__IM_BillAountInWords = Billamt + " only /-";
                    // The WithAdd character from the caller is stored unchanged on every record
                    // written by this call.
                    MainSales.Visible__IM_Visible = WithAdd;



                    // Each record is marked "New" before Save. Nothing here looks for earlier
                    // records with the same ids, so a second call with the same Id hands the same
                    // rows to Save again, still marked "New".
                    MainSales.SaveFlag = "New";
                    long retVal = 0;

                    AmiData obj = new AmiData();
                    // Save takes an AmiData, and this assignment compiles only because rpt_invoice
                    // converts implicitly to AmiData.
                    obj = MainSales;

                    // Save runs once per row while the reader is still open, so records are
                    // written one at a time as rows arrive. An exception from Save also ends the
                    // loop through the catch block.
                    retVal = Convert.ToInt64(ObjAmiDL.Save(obj));
                }
            }

            catch (Exception ex)
            {
                // The message combines the runtime class name, the method name found by
                // reflection, the exception text and its source, e.g. "Err ~ PurchaseDL ~
                // InsertData_rpt_invoice_PaymentVoucher()  :   ...". It is shown to the user and
                // then logged, and the exception is not rethrown, so the caller carries on as if
                // the call had succeeded.
                LogMessage = ("Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            {
                // The null check covers a failure before ExecuteReader returned, when dr was never
                // assigned.
                if (dr != null)
                {
                    dr.Close();
                }
            }
        }
    }
}
