/*
 * Rebuilds reference rows from invoice data, and separately swaps the day and month in
 * invoice_master date columns, through two independent public methods of the InvoiceDL partial
 * class. Transfer_Invoice_ToReference_Agency deletes every reference row of type IS or IC. It then
 * reads invoice_master rows, maps each into a BaseInvoice and hands it to
 * SaveAgency_InvoiceToreference with mode "New". ChangeData_invoice_master_Solmefen runs a
 * select-then-update pass over four date columns and rewrites each qualifying value with its day
 * and month exchanged. Both methods use the class fields cn, objCmp, LogMessage and oGlobal,
 * report to the user through MessageBox, and write any exception to the class log instead of
 * rethrowing it.
 */
using LorraTor;
using MySql.Data.MySqlClient;
using System;
using System.Reflection;
using System.Windows.Forms;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// The delete runs first, as a statement of its own, and the invoices are then saved one at
        /// a time. An exception partway through therefore leaves the old IS/IC rows gone and only
        /// the invoices before the failing row saved. The catch block swallows the exception, so
        /// the caller sees nothing; the message box and the log line are the only signs. Running
        /// the method again starts over with the same delete.
        /// </summary>
        public void Transfer_Invoice_ToReference_Agency()
        {
            try
            {
                // cn is a class field, so this assignment replaces whatever connection was stored
                // there. The delete below runs on this connection, and the invoice read runs on
                // the one from the next call.
                cn = objCmp.ConnectForReader(2);

                // Only rows whose R_Type is IS or IC are removed, so reference rows of any other
                // type survive the rebuild.
                string qry = " Delete  from reference where   R_Type in ('IS','IC') ;" + Environment.NewLine;
                MySqlCommand cmd = new MySqlCommand(qry, cn);
                cmd.ExecuteNonQuery();

                // The field is overwritten before the read, but the delete command above keeps the
                // connection it was built with.
                cn = objCmp.ConnectForReader(3);

                // Invoices with prefix AC or SR are left out. Ordering by date and then invoice
                // number fixes the order in which SaveAgency_InvoiceToreference receives them, so
                // two invoices on the same date are saved in ascending IM_InvNo order. Every IM_
                // column read below must exist in the result; otherwise the DataRow indexer throws
                // and the whole transfer stops.
                qry = " select * from invoice_master where IM_Prefix not in ('AC','SR')    order by IM_Date,IM_InvNo";

                MySqlDataAdapter adap = new MySqlDataAdapter(qry, cn);
                System.Data.DataTable dt = new System.Data.DataTable();
                // Fill loads the whole result set before the loop starts, so the loop works on
                // that snapshot and is not affected by later changes to invoice_master.
                adap.Fill(dt);
                int i = 0;
                for (int j = 0; j < dt.Rows.Count; j++)
                {

                    // Each row gets a fresh BaseInvoice, so no value carries over from the
                    // previous invoice. Properties whose guards below skip an empty column keep
                    // whatever BaseInvoice starts with.
                    BaseInvoice oBaseInv = new BaseInvoice();
                    oBaseInv.Id__IM_Id = Convert.ToInt64(dt.Rows[j]["IM_Id"].ToString());
                    oBaseInv.MacId__IM_MacId = int.Parse(dt.Rows[j]["IM_MacId"].ToString());
                    oBaseInv.RecordId__IM_RecId = int.Parse(dt.Rows[j]["IM_RecId"].ToString());
                    oBaseInv.UserId__IM_UserId = int.Parse(dt.Rows[j]["IM_UserId"].ToString());
                    oBaseInv.Year__IM_Year = dt.Rows[j]["IM_Year"].ToString();
                    oBaseInv.Type__IM_Type = dt.Rows[j]["IM_Type"].ToString();
                    // For a NULL column the DataRow indexer returns DBNull.Value, not null, so the
                    // empty-string test is what actually skips a missing date. A present date is
                    // turned into a string and parsed back, both steps using the current culture.
                    if (dt.Rows[j]["IM_Date"] != null && dt.Rows[j]["IM_Date"].ToString() != "")
                    {
                        oBaseInv.Date__IM_Date = Convert.ToDateTime(dt.Rows[j]["IM_Date"].ToString());
                    }

                    oBaseInv.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dt.Rows[j]["IM_TaxTypeId"].ToString());
                    oBaseInv.CashCredit__IM_CashCredit = dt.Rows[j]["IM_CashCredit"].ToString();
                    oBaseInv.CustomerId__IM_CustId = int.Parse(dt.Rows[j]["IM_CustId"].ToString());
                    oBaseInv.SuppId__IM_SuppId = int.Parse(dt.Rows[j]["IM_SuppId"].ToString());
                    oBaseInv.PartyId__IM_CPartyId = int.Parse(dt.Rows[j]["IM_CPartyId"].ToString());
                    oBaseInv.AgentId__IM_AgentId = int.Parse(dt.Rows[j]["IM_AgentId"].ToString());
                    oBaseInv.OrderId__IM_OrderId = int.Parse(dt.Rows[j]["IM_OrderId"].ToString());
                    oBaseInv.SuppPartyId__IM_SPartyId = int.Parse(dt.Rows[j]["IM_SPartyId"].ToString());
                    oBaseInv.BillAmt__IM_BillAmt = Convert.ToDouble(dt.Rows[j]["IM_BillAmt"].ToString());
                    oBaseInv.InvoiceNumber__IM_InvoiceNo = dt.Rows[j]["IM_InvoiceNo"].ToString();
                    oBaseInv.CustRefNo__IM_CustRefNo = dt.Rows[j]["IM_CustRefNo"].ToString();
                    oBaseInv.Type__IM_Type = dt.Rows[j]["IM_Type"].ToString();
                    oBaseInv.Suffix__IM_Suffix = dt.Rows[j]["IM_Suffix"].ToString();
                    oBaseInv.Prefix__IM_Prefix = dt.Rows[j]["IM_Prefix"].ToString();
                    oBaseInv.InvNo__IM_InvNo = int.Parse(dt.Rows[j]["IM_InvNo"].ToString());
                    oBaseInv.Remarks1__IM_Remarks1 = dt.Rows[j]["IM_Remarks1"].ToString();
                    oBaseInv.SalesAccId__IM_SalesAccId = Convert.ToInt32(dt.Rows[j]["IM_SalesAccId"].ToString());
                    oBaseInv.Remarks1__IM_Remarks1 = dt.Rows[j]["IM_Remarks1"].ToString();
                    oBaseInv.Remarks2__IM_Remarks2 = dt.Rows[j]["IM_Remarks2"].ToString();
                    oBaseInv.Remarks3__IM_Remarks3 = dt.Rows[j]["IM_Remarks3"].ToString();
                    oBaseInv.Note1__IM_Note1 = dt.Rows[j]["IM_Note1"].ToString();
                    oBaseInv.Note2__IM_Note2 = dt.Rows[j]["IM_Note2"].ToString();
                    oBaseInv.Note3__IM_Note3 = dt.Rows[j]["IM_Note3"].ToString();

                    // The amounts come in groups: subtotals TotalAmt01 to TotalAmt06, with five
                    // charge slots or five tax slots between one subtotal and the next. Each slot
                    // has a description, a percentage kept as text and an amount. Descriptions and
                    // percentages are copied as strings, so a NULL there becomes an empty string
                    // instead of throwing.
                    oBaseInv.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dt.Rows[j]["IM_TotalAmt01"].ToString());
                    oBaseInv.Charges01Desc__IM_Charges01Desc = dt.Rows[j]["IM_Charges01Desc"].ToString();
                    oBaseInv.Charges01Perc__IM_Charges01Perc = dt.Rows[j]["IM_Charges01Perc"].ToString();
                    oBaseInv.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dt.Rows[j]["IM_Charges01Amt"].ToString());
                    oBaseInv.Charges02Desc__IM_Charges02Desc = dt.Rows[j]["IM_Charges02Desc"].ToString();
                    oBaseInv.Charges02Perc__IM_Charges02Perc = dt.Rows[j]["IM_Charges02Perc"].ToString();
                    oBaseInv.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dt.Rows[j]["IM_Charges02Amt"].ToString());
                    oBaseInv.Charges03Desc__IM_Charges03Desc = dt.Rows[j]["IM_Charges03Desc"].ToString();
                    oBaseInv.Charges03Perc__IM_Charges03Perc = dt.Rows[j]["IM_Charges03Perc"].ToString();
                    oBaseInv.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dt.Rows[j]["IM_Charges03Amt"].ToString());
                    oBaseInv.Charges04Desc__IM_Charges04Desc = dt.Rows[j]["IM_Charges04Desc"].ToString();
                    oBaseInv.Charges04Perc__IM_Charges04Perc = dt.Rows[j]["IM_Charges04Perc"].ToString();
                    oBaseInv.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dt.Rows[j]["IM_Charges04Amt"].ToString());
                    oBaseInv.Charges05Desc__IM_Charges05Desc = dt.Rows[j]["IM_Charges05Desc"].ToString();
                    oBaseInv.Charges05Perc__IM_Charges05Perc = dt.Rows[j]["IM_Charges05Perc"].ToString();
                    oBaseInv.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dt.Rows[j]["IM_Charges05Amt"].ToString());
                    oBaseInv.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dt.Rows[j]["IM_TotalAmt02"].ToString());
                    oBaseInv.Tax01Desc__IM_Tax01Desc = dt.Rows[j]["IM_Tax01Desc"].ToString();
                    oBaseInv.Tax01Perc__IM_Tax01Perc = dt.Rows[j]["IM_Tax01Perc"].ToString();
                    oBaseInv.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dt.Rows[j]["IM_Tax01Amt"].ToString());
                    oBaseInv.Tax02Desc__IM_Tax02Desc = dt.Rows[j]["IM_Tax02Desc"].ToString();
                    oBaseInv.Tax02Perc__IM_Tax02Perc = dt.Rows[j]["IM_Tax02Perc"].ToString();
                    oBaseInv.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dt.Rows[j]["IM_Tax02Amt"].ToString());
                    oBaseInv.Tax03Des__IM_Tax03Desc = dt.Rows[j]["IM_Tax03Desc"].ToString();
                    oBaseInv.Tax03Perc__IM_Tax03Perc = dt.Rows[j]["IM_Tax03Perc"].ToString();
                    oBaseInv.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dt.Rows[j]["IM_Tax03Amt"].ToString());
                    oBaseInv.Tax04Desc__IM_Tax04Desc = dt.Rows[j]["IM_Tax04Desc"].ToString();
                    oBaseInv.Tax04Perc__IM_Tax04Perc = dt.Rows[j]["IM_Tax04Perc"].ToString();
                    oBaseInv.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dt.Rows[j]["IM_Tax04Amt"].ToString());
                    oBaseInv.Tax05Desc__IM_Tax05Desc = dt.Rows[j]["IM_Tax05Desc"].ToString();
                    oBaseInv.Tax05Perc__IM_Tax05Perc = dt.Rows[j]["IM_Tax05Perc"].ToString();
                    oBaseInv.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dt.Rows[j]["IM_Tax05Amt"].ToString());
                    oBaseInv.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dt.Rows[j]["IM_TotalAmt03"].ToString());
                    oBaseInv.Charges06Desc__IM_Charges06Desc = dt.Rows[j]["IM_Charges06Desc"].ToString();
                    oBaseInv.Charges06Perc__IM_Charges06Perc = dt.Rows[j]["IM_Charges06Perc"].ToString();
                    oBaseInv.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dt.Rows[j]["IM_Charges06Amt"].ToString());
                    oBaseInv.Charges07Desc__IM_Charges07Desc = dt.Rows[j]["IM_Charges07Desc"].ToString();
                    oBaseInv.Charges07Perc__IM_Charges07Perc = dt.Rows[j]["IM_Charges07Perc"].ToString();
                    oBaseInv.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dt.Rows[j]["IM_Charges07Amt"].ToString());
                    oBaseInv.Charges08Desc__IM_Charges08Desc = dt.Rows[j]["IM_Charges08Desc"].ToString();
                    oBaseInv.Charges08Perc__IM_Charges08Perc = dt.Rows[j]["IM_Charges08Perc"].ToString();
                    oBaseInv.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dt.Rows[j]["IM_Charges08Amt"].ToString());
                    oBaseInv.Charges09Desc__IM_Charges09Desc = dt.Rows[j]["IM_Charges09Desc"].ToString();
                    oBaseInv.Charges09Perc__IM_Charges09Perc = dt.Rows[j]["IM_Charges09Perc"].ToString();
                    oBaseInv.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dt.Rows[j]["IM_Charges09Amt"].ToString());
                    oBaseInv.Charges10Desc__IM_Charges10Desc = dt.Rows[j]["IM_Charges10Desc"].ToString();
                    oBaseInv.Charges10Perc__IM_Charges10Perc = dt.Rows[j]["IM_Charges10Perc"].ToString();
                    oBaseInv.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dt.Rows[j]["IM_Charges10Amt"].ToString());
                    oBaseInv.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dt.Rows[j]["IM_TotalAmt04"].ToString());
                    oBaseInv.tax06Desc__IM_Tax06Desc = dt.Rows[j]["IM_Tax06Desc"].ToString();
                    oBaseInv.Tax06Perc__IM_Tax06Perc = dt.Rows[j]["IM_Tax06Perc"].ToString();
                    oBaseInv.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dt.Rows[j]["IM_Tax06Amt"].ToString());
                    oBaseInv.tax07Desc__IM_Tax07Desc = dt.Rows[j]["IM_Tax07Desc"].ToString();
                    oBaseInv.Tax07Perc__IM_Tax07Perc = dt.Rows[j]["IM_Tax07Perc"].ToString();
                    oBaseInv.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dt.Rows[j]["IM_Tax07Amt"].ToString());
                    oBaseInv.tax08Desc__IM_Tax08Desc = dt.Rows[j]["IM_Tax08Desc"].ToString();
                    oBaseInv.Tax08Perc__IM_Tax08Perc = dt.Rows[j]["IM_Tax08Perc"].ToString();
                    oBaseInv.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dt.Rows[j]["IM_Tax08Amt"].ToString());
                    oBaseInv.tax09Desc__IM_Tax09Desc = dt.Rows[j]["IM_Tax09Desc"].ToString();
                    oBaseInv.Tax09Perc__IM_Tax09Perc = dt.Rows[j]["IM_Tax09Perc"].ToString();
                    oBaseInv.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dt.Rows[j]["IM_Tax09Amt"].ToString());
                    oBaseInv.tax10Desc__IM_Tax10Desc = dt.Rows[j]["IM_Tax10Desc"].ToString();
                    oBaseInv.Tax10Perc__IM_Tax10Perc = dt.Rows[j]["IM_Tax10Perc"].ToString();
                    oBaseInv.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dt.Rows[j]["IM_Tax10Amt"].ToString());
                    oBaseInv.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dt.Rows[j]["IM_TotalAmt05"].ToString());
                    oBaseInv.Charges11Desc__IM_Charges11Desc = dt.Rows[j]["IM_Charges11Desc"].ToString();
                    oBaseInv.Charges11Perc__IM_Charges11Perc = dt.Rows[j]["IM_Charges11Perc"].ToString();
                    oBaseInv.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dt.Rows[j]["IM_Charges11Amt"].ToString());
                    oBaseInv.Charges12Desc__IM_Charges12Desc = dt.Rows[j]["IM_Charges12Desc"].ToString();
                    oBaseInv.Charges12Perc__IM_Charges12Perc = dt.Rows[j]["IM_Charges12Perc"].ToString();
                    oBaseInv.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dt.Rows[j]["IM_Charges12Amt"].ToString());
                    oBaseInv.Charges13Desc__IM_Charges13Desc = dt.Rows[j]["IM_Charges13Desc"].ToString();
                    oBaseInv.Charges13Perc__IM_Charges13Perc = dt.Rows[j]["IM_Charges13Perc"].ToString();
                    oBaseInv.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dt.Rows[j]["IM_Charges13Amt"].ToString());
                    oBaseInv.Charges14Desc__IM_Charges14Desc = dt.Rows[j]["IM_Charges14Desc"].ToString();
                    oBaseInv.Charges14Perc__IM_Charges14Perc = dt.Rows[j]["IM_Charges14Perc"].ToString();
                    oBaseInv.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dt.Rows[j]["IM_Charges14Amt"].ToString());
                    oBaseInv.Charges15Desc__IM_Charges15Desc = dt.Rows[j]["IM_Charges15Desc"].ToString();
                    oBaseInv.Charges15Perc__IM_Charges15Perc = dt.Rows[j]["IM_Charges15Perc"].ToString();
                    oBaseInv.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dt.Rows[j]["IM_Charges15Amt"].ToString());

                    oBaseInv.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dt.Rows[j]["IM_TotalAmt06"].ToString());
                    // When IM_RndOff is empty, the property is assigned its own current value, so
                    // a NULL round-off leaves the BaseInvoice starting value in place.
                    // IM_RndOffAccId on the next line has no such guard and must hold a number.
                    oBaseInv.RoundOff__IM_RndOff = dt.Rows[j]["IM_RndOff"].ToString() != "" ? Convert.ToDouble(dt.Rows[j]["IM_RndOff"].ToString()) : oBaseInv.RoundOff__IM_RndOff;
                    oBaseInv.RndOffAccId__IM_RndOffAccId = Convert.ToInt64(dt.Rows[j]["IM_RndOffAccId"].ToString());
                    oBaseInv.BillAmt__IM_BillAmt = Convert.ToDouble(dt.Rows[j]["IM_BillAmt"].ToString());


                    // One account id per charge slot, Charges01 to Charges15, each parsed as Int64
                    // without a NULL guard. Every slot therefore needs an account value, even when
                    // its amount is zero.
                    oBaseInv.Charges01AccId__IM_Charges01AccId = Convert.ToInt64(dt.Rows[j]["IM_Charges01AccId"].ToString());
                    oBaseInv.Charges02AccId__IM_Charges02AccId = Convert.ToInt64(dt.Rows[j]["IM_Charges02AccId"].ToString());
                    oBaseInv.Charges03AccId__IM_Charges03AccId = Convert.ToInt64(dt.Rows[j]["IM_Charges03AccId"].ToString());
                    oBaseInv.Charges04AccId__IM_Charges04AccId = Convert.ToInt64(dt.Rows[j]["IM_Charges04AccId"].ToString());
                    oBaseInv.Charges05AccId__IM_Charges05AccId = Convert.ToInt64(dt.Rows[j]["IM_Charges05AccId"].ToString());
                    oBaseInv.Charges06AccId__IM_Charges06AccId = Convert.ToInt64(dt.Rows[j]["IM_Charges06AccId"].ToString());
                    oBaseInv.Charges07AccId__IM_Charges07AccId = Convert.ToInt64(dt.Rows[j]["IM_Charges07AccId"].ToString());
                    oBaseInv.Charges08AccId__IM_Charges08AccId = Convert.ToInt64(dt.Rows[j]["IM_Charges08AccId"].ToString());
                    oBaseInv.Charges09AccId__IM_Charges09AccId = Convert.ToInt64(dt.Rows[j]["IM_Charges09AccId"].ToString());
                    oBaseInv.Charges10AccId__IM_Charges10AccId = Convert.ToInt64(dt.Rows[j]["IM_Charges10AccId"].ToString());
                    oBaseInv.Charges11AccId__IM_Charges11AccId = Convert.ToInt64(dt.Rows[j]["IM_Charges11AccId"].ToString());
                    oBaseInv.Charges12AccId__IM_Charges12AccId = Convert.ToInt64(dt.Rows[j]["IM_Charges12AccId"].ToString());
                    oBaseInv.Charges13AccId__IM_Charges13AccId = Convert.ToInt64(dt.Rows[j]["IM_Charges13AccId"].ToString());
                    oBaseInv.Charges14AccId__IM_Charges14AccId = Convert.ToInt64(dt.Rows[j]["IM_Charges14AccId"].ToString());
                    oBaseInv.Charges15AccId__IM_Charges15AccId = Convert.ToInt64(dt.Rows[j]["IM_Charges15AccId"].ToString());

                    // The ten tax account ids, one per tax slot, use the same unguarded Int64
                    // parse.
                    oBaseInv.Tax01AccId__IM_Tax01AccId = Convert.ToInt64(dt.Rows[j]["IM_Tax01AccId"].ToString());
                    oBaseInv.Tax02AccId__IM_Tax02AccId = Convert.ToInt64(dt.Rows[j]["IM_Tax02AccId"].ToString());
                    oBaseInv.Tax03AccId__IM_Tax03AccId = Convert.ToInt64(dt.Rows[j]["IM_Tax03AccId"].ToString());
                    oBaseInv.Tax04AccId__IM_Tax04AccId = Convert.ToInt64(dt.Rows[j]["IM_Tax04AccId"].ToString());
                    oBaseInv.Tax05AccId__IM_Tax05AccId = Convert.ToInt64(dt.Rows[j]["IM_Tax05AccId"].ToString());
                    oBaseInv.Tax06AccId__IM_Tax06AccId = Convert.ToInt64(dt.Rows[j]["IM_Tax06AccId"].ToString());
                    oBaseInv.Tax07AccId__IM_Tax07AccId = Convert.ToInt64(dt.Rows[j]["IM_Tax07AccId"].ToString());
                    oBaseInv.Tax08AccId__IM_Tax08AccId = Convert.ToInt64(dt.Rows[j]["IM_Tax08AccId"].ToString());
                    oBaseInv.Tax09AccId__IM_Tax09AccId = Convert.ToInt64(dt.Rows[j]["IM_Tax09AccId"].ToString());
                    oBaseInv.Tax10AccId__IM_Tax10AccId = Convert.ToInt64(dt.Rows[j]["IM_Tax10AccId"].ToString());

                    // The GST breakdown, cess, net amount, round-off and reverse-charge columns
                    // are optional. Each is copied only when its column is non-empty, so invoices
                    // stored without these values still transfer.
                    if (dt.Rows[j]["IM_GTaxable"] != null && dt.Rows[j]["IM_GTaxable"].ToString() != "")
                    {
                        oBaseInv.GTaxable__IM_GTaxable = Convert.ToDouble(dt.Rows[j]["IM_GTaxable"].ToString());
                    }
                    if (dt.Rows[j]["IM_GIGST"] != null && dt.Rows[j]["IM_GIGST"].ToString() != "")
                    {
                        oBaseInv.GIGST__IM_GIGST = Convert.ToDouble(dt.Rows[j]["IM_GIGST"].ToString());
                    }
                    if (dt.Rows[j]["IM_GSGST"] != null && dt.Rows[j]["IM_GSGST"].ToString() != "")
                    {
                        oBaseInv.GSGST__IM_GSGST = Convert.ToDouble(dt.Rows[j]["IM_GSGST"].ToString());
                    }
                    if (dt.Rows[j]["IM_GCGST"] != null && dt.Rows[j]["IM_GCGST"].ToString() != "")
                    {
                        oBaseInv.GCGST__IM_GCGST = Convert.ToDouble(dt.Rows[j]["IM_GCGST"].ToString());
                    }
                    if (dt.Rows[j]["IM_GST"] != null && dt.Rows[j]["IM_GST"].ToString() != "")
                    {
                        oBaseInv.GST__IM_GST = Convert.ToDouble(dt.Rows[j]["IM_GST"].ToString());
                    }
                    if (dt.Rows[j]["IM_CessAmt"] != null && dt.Rows[j]["IM_CessAmt"].ToString() != "")
                    {
                        oBaseInv.CessAmt__IM_CessAmt = Convert.ToDouble(dt.Rows[j]["IM_CessAmt"].ToString());
                    }
                    if (dt.Rows[j]["IM_GNetAmt"] != null && dt.Rows[j]["IM_GNetAmt"].ToString() != "")
                    {
                        oBaseInv.GNetAmt__IM_GNetAmt = Convert.ToDouble(dt.Rows[j]["IM_GNetAmt"].ToString());
                    }
                    if (dt.Rows[j]["IM_RndOff"] != null && dt.Rows[j]["IM_RndOff"].ToString() != "")
                    {
                        oBaseInv.RoundOff__IM_RndOff = Convert.ToDouble(dt.Rows[j]["IM_RndOff"].ToString());
                    }
                    // Kept as text. A NULL reverse-charge column leaves the property at its
                    // starting value rather than setting it to an empty string.
                    if (dt.Rows[j]["IM_ReverseCharge"] != null && dt.Rows[j]["IM_ReverseCharge"].ToString() != "")
                    {
                        oBaseInv.ReverseCharge__IM_ReverseCharge = dt.Rows[j]["IM_ReverseCharge"].ToString();
                    }

                    // The invoice is passed by ref with mode "New", and each row is saved before
                    // the next one is mapped.
                    SaveAgency_InvoiceToreference(ref oBaseInv, "New");
                    // i counts only rows that got through the save call. On success it equals
                    // dt.Rows.Count; after an exception the message below is skipped, so the count
                    // is never shown.
                    i++;
                }

                // The count is appended straight after the text. With no qualifying invoices the
                // message still appears, showing 0.
                MessageBox.Show("Record is Transfered Succesfully." + i.ToString());
            }
            catch (Exception ex)
            {
                // LogMessage is a class field, built from the runtime class name, this method's
                // name taken by reflection, and the exception's message and source. The same text
                // is shown to the user and written to the exception log.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Swaps day and month in four invoice_master date columns, one pass per column:
        /// IM_EntryDate, IM_Date, IM_ChallanDate and IM_LrDate. Each pass selects the affected
        /// rows, then updates them one at a time by IM_Id. Any exception ends all remaining passes
        /// and leaves rows already updated as they are. A swapped value again has a day below 13,
        /// so running the method a second time swaps those rows back. After a partial failure, a
        /// rerun would undo the rows that were already done.
        /// </summary>
        public void ChangeData_invoice_master_Solmefen()
        {
            try
            {
                // date() yields YYYY-MM-DD, so left(...,4) is the year, right(...,2) the day and
                // right(left(...,7),2) the month, and concat builds YYYY-DD-MM with a midnight
                // time. For example, 2021-03-07 14:25:00 gives dtpdate '2021-07-03 00:00:00', and
                // the time of day is lost. Only days 1 to 12 are selected because only they can
                // stand as a month. A NULL date makes day() NULL, so that row is not selected.
                string qry = " select IM_Id,IM_EntryDate,concat(left(date(IM_Entrydate),4),'-',right(date(IM_Entrydate),2),'-',right(left(date(IM_Entrydate),7),2),' 00:00:00') dtpdate from invoice_master where day(IM_EntryDate) < 13; ";

                // Each pass stores a new connection in the cn field, and this pass's row updates
                // run on that same connection.
                cn = objCmp.ConnectForReader(1);
                MySqlDataAdapter adap = new MySqlDataAdapter(qry, cn);
                System.Data.DataTable dt = new System.Data.DataTable();
                adap.Fill(dt);

                // The rows are read into a DataTable first, so the updates in this loop do not
                // change the set being looped over.
                for (int k = 0; k < dt.Rows.Count; k++)
                {
                    string sDate = dt.Rows[k]["dtpdate"].ToString();
                    long lImId = Convert.ToInt64(dt.Rows[k]["IM_Id"].ToString());
                    // A new parameterized command is built for every row, and nothing groups these
                    // updates, so each takes effect as it runs. The new value is bound as a
                    // string, which MySQL converts when it stores the column.
                    string strQry = " update invoice_master set IM_EntryDate = @sDate where  IM_Id = @lImId ;" + Environment.NewLine;
                    MySqlCommand cmds = new MySqlCommand(strQry, cn);
                    cmds.Parameters.AddWithValue("@sDate", sDate);
                    cmds.Parameters.AddWithValue("@lImId", lImId);
                    cmds.ExecuteNonQuery();
                }


                // Same swap for IM_Date. Each column is handled on its own, so a row can have its
                // entry date swapped while its invoice date, with a day of 13 or more, stays
                // unchanged.
                qry = " select IM_Id,IM_Date,concat(left(date(IM_Date),4),'-',right(date(IM_Date),2),'-',right(left(date(IM_Date),7),2),' 00:00:00') dtpdate from invoice_master where day(IM_Date) < 13; ";

                cn = objCmp.ConnectForReader(1);
                adap = new MySqlDataAdapter(qry, cn);
                dt = new System.Data.DataTable();
                adap.Fill(dt);

                for (int k = 0; k < dt.Rows.Count; k++)
                {
                    string sDate = dt.Rows[k]["dtpdate"].ToString();
                    long lImId = Convert.ToInt64(dt.Rows[k]["IM_Id"].ToString());
                    string strQry = " update invoice_master set IM_Date = @sDate where  IM_Id = @lImId ;" + Environment.NewLine;
                    MySqlCommand cmds = new MySqlCommand(strQry, cn);
                    cmds.Parameters.AddWithValue("@sDate", sDate);
                    cmds.Parameters.AddWithValue("@lImId", lImId);
                    cmds.ExecuteNonQuery();
                }


                // Same swap for IM_ChallanDate. Rows with no challan date are left out by the
                // day() filter.
                qry = " select IM_Id,IM_ChallanDate,concat(left(date(IM_ChallanDate),4),'-',right(date(IM_ChallanDate),2),'-',right(left(date(IM_ChallanDate),7),2),' 00:00:00') dtpdate from invoice_master where day(IM_ChallanDate) < 13; ";

                cn = objCmp.ConnectForReader(1);
                adap = new MySqlDataAdapter(qry, cn);
                dt = new System.Data.DataTable();
                adap.Fill(dt);

                for (int k = 0; k < dt.Rows.Count; k++)
                {
                    string sDate = dt.Rows[k]["dtpdate"].ToString();
                    long lImId = Convert.ToInt64(dt.Rows[k]["IM_Id"].ToString());
                    string strQry = " update invoice_master set IM_ChallanDate = @sDate where  IM_Id = @lImId ;" + Environment.NewLine;
                    MySqlCommand cmds = new MySqlCommand(strQry, cn);
                    cmds.Parameters.AddWithValue("@sDate", sDate);
                    cmds.Parameters.AddWithValue("@lImId", lImId);
                    cmds.ExecuteNonQuery();
                }


                // Last pass, for IM_LrDate. Like the others, it sets the time to midnight on every
                // row it changes.
                qry = " select IM_Id,IM_LrDate,concat(left(date(IM_LrDate),4),'-',right(date(IM_LrDate),2),'-',right(left(date(IM_LrDate),7),2),' 00:00:00') dtpdate from invoice_master where day(IM_LrDate) < 13; ";

                cn = objCmp.ConnectForReader(1);
                adap = new MySqlDataAdapter(qry, cn);
                dt = new System.Data.DataTable();
                adap.Fill(dt);

                for (int k = 0; k < dt.Rows.Count; k++)
                {
                    string sDate = dt.Rows[k]["dtpdate"].ToString();
                    long lImId = Convert.ToInt64(dt.Rows[k]["IM_Id"].ToString());
                    string strQry = " update invoice_master set IM_LrDate = @sDate where  IM_Id = @lImId ;" + Environment.NewLine;
                    MySqlCommand cmds = new MySqlCommand(strQry, cn);
                    cmds.Parameters.AddWithValue("@sDate", sDate);
                    cmds.Parameters.AddWithValue("@lImId", lImId);
                    cmds.ExecuteNonQuery();
                }

                // Shown only after all four passes finish, and it gives no count of changed rows.
                MessageBox.Show("Done");
            }
            catch (Exception ex)
            {
                // Same logging as the transfer method. The message names this method, but not
                // which of the four passes or which row failed.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
