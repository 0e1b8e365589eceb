/*
 * Rebuilds the sales-invoice ledger vouchers from the stored invoice_master rows inside one button
 * handler. The steps run in a fixed order: Update_ChargesId, a column copy over invoice_master, a
 * read of the qualifying rows into a DataTable, conversion of each row into a BaseInvoice kept in
 * a list, the delete of the 'I' vouchers, and then one Save_InvoiceToVoucher_WithCharges call per
 * list entry. The shared cn member carries the connection from step to step, and progressBar1
 * tracks only the conversion loop. Every row is converted before the delete, so a conversion
 * failure ends the handler while the old vouchers are still in place.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ABM6_Invoice;
using MySql.Data.MySqlClient;
using ABM6_Invoice.DataLayer;


namespace ABM_6.MDI
{
    public partial class frmBugList : Form
    {
        /// <summary>
        /// Rebuilds the ledger vouchers for stored sales invoices. It reads every qualifying
        /// invoice_master row, then deletes every voucher with entry type 'I' and saves each
        /// invoice again through Save_InvoiceToVoucher_WithCharges. Nothing here is wrapped in a
        /// transaction. If a save throws, the deleted vouchers stay deleted and only the invoices
        /// already saved have vouchers again.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {

            // Called first, ahead of the column copy and the read, so whatever it writes to the
            // database is already in the rows that get converted below.
            Update_ChargesId();

            // str holds the column-copy statement first and the select afterwards. strDelete stays
            // separate so that it can run later on the connection used for the read.
            string str = "";

            // The delete is kept in its own command text and runs only after every invoice has
            // been read. The column copy runs here on its own.
            string strDelete = "Delete from vouchers where V_EntryType in ('I') ;";
            // There is no WHERE clause, so every invoice_master row is changed, including the 'SR'
            // and 'AC' rows that the select skips. The copy must run before the read so that
            // IM_Tax06AccId and IM_Tax07AccId already hold the Tax1 and Tax2 account ids when they
            // are loaded. Example: a row with IM_Tax1AccId 15 and IM_Tax2AccId NULL ends with
            // IM_Tax06AccId 15 and IM_Tax07AccId NULL, and the later Convert.ToInt64 of that NULL
            // column throws.
            str = " update invoice_master set IM_Tax06AccId = IM_Tax1AccId ,IM_Tax07AccId=IM_Tax2AccId; ";

             // This connection is used only by the column-copy command. cn is assigned again
             // before the read.
             cn = Program.MyCmp2.ConnectForReader(0);

            MySqlCommand cmd = new MySqlCommand(str,cn);
             // No transaction is opened around this statement, so the copy is not undone if a
             // later step in the handler throws.
             cmd.ExecuteNonQuery();

            cn = Program.MyCmp2.ConnectForReader(0);
            // The whole result set is held in memory before any voucher is touched, so the later
            // delete cannot change which invoices get rebuilt.
            DataTable dt = new DataTable();
            // Leaves out rows with suffix 'SR' and rows with prefix 'AC'. Under SQL comparison, a
            // row whose IM_Suffix or IM_Prefix is NULL also fails '!=', so it is left out too. Any
            // voucher such a row had before is still deleted below.
            str = "  select * from invoice_master where IM_Suffix != 'SR' and IM_Prefix != 'AC';";
            MySqlDataAdapter da = new MySqlDataAdapter(str, cn);
            // If no rows match, the loop below does nothing, but the delete still runs and removes
            // every 'I' voucher, nothing is saved, and the message reports 0.
            da.Fill(dt);

            // With N rows the bar spans 0 to N. The loop sets it to 0 through N-1, so 3 rows give
            // the values 0, 1 and 2.
            progressBar1.Maximum = dt.Rows.Count;
            progressBar1.Minimum = 0;

            // Every converted row is kept here so that all parsing finishes before the delete. A
            // row that fails to convert throws out of the handler before any voucher has been
            // removed.
            List<BaseInvoice> lstInvoice = new List<BaseInvoice>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {

                Int64 V_ID = Int64.Parse(dt.Rows[i]["IM_Id"].ToString());

                BaseInvoice objI = new BaseInvoice();

                // Numeric conversions without a guard, like this one, go through the column's
                // string form. A NULL column arrives as DBNull.Value, whose ToString is empty, and
                // Convert.ToInt64 of an empty string throws FormatException.
                objI.Id__IM_Id = Convert.ToInt64(dt.Rows[i]["IM_Id"].ToString());
                objI.MacId__IM_MacId = Convert.ToInt32(dt.Rows[i]["IM_MacId"].ToString());
                objI.RecordId__IM_RecId = Convert.ToInt32(dt.Rows[i]["IM_RecId"].ToString());
                objI.UserId__IM_UserId = Convert.ToInt32(dt.Rows[i]["IM_UserId"].ToString());
                // Plain string columns are copied with ToString, so a NULL becomes an empty string
                // rather than null.
                objI.Type__IM_Type = dt.Rows[i]["IM_Type"].ToString();
                objI.Year__IM_Year = dt.Rows[i]["IM_Year"].ToString();

                // A NULL column yields DBNull.Value, never null, so the != null test passes for
                // it. The empty-string test is what skips NULL, and the property is then left
                // unset here.
                if (dt.Rows[i]["IM_TaxTypeId"] != null && dt.Rows[i]["IM_TaxTypeId"].ToString() != "")
                {
                    objI.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dt.Rows[i]["IM_TaxTypeId"].ToString());
                }

                if (dt.Rows[i]["IM_InvoiceTypeId"] != null && dt.Rows[i]["IM_InvoiceTypeId"].ToString() != "")
                {
                    objI.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(dt.Rows[i]["IM_InvoiceTypeId"].ToString());
                }


                objI.Prefix__IM_Prefix = dt.Rows[i]["IM_Prefix"].ToString();
                objI.Suffix__IM_Suffix = dt.Rows[i]["IM_Suffix"].ToString();
                // IM_InvNo goes through Int32, so a stored value above Int32.MaxValue throws
                // OverflowException, and a NULL throws as with the other unguarded ids.
                objI.InvNo__IM_InvNo = Convert.ToInt32(dt.Rows[i]["IM_InvNo"].ToString());

                if (dt.Rows[i]["IM_Date"] != null && dt.Rows[i]["IM_Date"].ToString() != "")
                {
                    // The date is formatted to text in the current culture and parsed back in that
                    // same culture. Any part that the default format leaves out, such as fractions
                    // of a second, is dropped on the way.
                    objI.Date__IM_Date = Convert.ToDateTime(dt.Rows[i]["IM_Date"].ToString());
                }

                if (dt.Rows[i]["IM_DeliverDate"] != null && dt.Rows[i]["IM_DeliverDate"].ToString() != "")
                {
                    objI.DeliverDate__IM_DeliverDate = Convert.ToDateTime(dt.Rows[i]["IM_DeliverDate"].ToString());
                }

                if (dt.Rows[i]["IM_CommFlag"] != null && dt.Rows[i]["IM_CommFlag"].ToString() != "")
                {
                    // char.Parse needs a string of exactly one character. A flag stored with two
                    // or more characters throws FormatException, while a NULL or empty flag is
                    // skipped by the guard.
                    objI.CommFlag__IM_CommFlag = char.Parse(dt.Rows[i]["IM_CommFlag"].ToString());
                }

                objI.InvoiceNumber__IM_InvoiceNo = dt.Rows[i]["IM_InvoiceNo"].ToString();

                if (dt.Rows[i]["IM_EntryDate"] != null && dt.Rows[i]["IM_EntryDate"].ToString() != "")
                {
                    objI.EntryDate__IM_EntryDate = Convert.ToDateTime(dt.Rows[i]["IM_EntryDate"].ToString());
                }

                objI.OrderNo__IM_OrderNo = dt.Rows[i]["IM_OrderNo"].ToString();

                if (dt.Rows[i]["IM_OrderDate"] != null && dt.Rows[i]["IM_OrderDate"].ToString() != "")
                {
                    objI.OrderDate__IM_OrderDate = Convert.ToDateTime(dt.Rows[i]["IM_OrderDate"].ToString());
                }

                objI.ChallanNo__IM_ChallanNo = dt.Rows[i]["IM_ChallanNo"].ToString();

                if (dt.Rows[i]["IM_ChallanDate"] != null && dt.Rows[i]["IM_ChallanDate"].ToString() != "")
                {
                    objI.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dt.Rows[i]["IM_ChallanDate"].ToString());
                }

                objI.LRNo__IM_LRNo = dt.Rows[i]["IM_LRNo"].ToString();

                if (dt.Rows[i]["IM_LRDate"] != null && dt.Rows[i]["IM_LRDate"].ToString() != "")
                {
                    objI.LRDate__IM_LRDate = Convert.ToDateTime(dt.Rows[i]["IM_LRDate"].ToString());
                }

                objI.CustRefNo__IM_CustRefNo = dt.Rows[i]["IM_CustRefNo"].ToString();
                objI.OtherRef__IM_OtherRef = dt.Rows[i]["IM_OtherRef"].ToString();
                objI.BaleNo__IM_BaleNo = dt.Rows[i]["IM_BaleNo"].ToString();
                // IM_NoOfBale has no guard, so a NULL bale count stops the whole rebuild before
                // the delete.
                objI.NoOFBale__IM_NoOfBale = Convert.ToInt32(dt.Rows[i]["IM_NoOfBale"].ToString());
                objI.CashCredit__IM_CashCredit = dt.Rows[i]["IM_CashCredit"].ToString();
                // The party, customer, supplier and sales account ids in this block have no
                // empty-string guard, so each must be non-NULL in every selected row.
                objI.PartyId__IM_CPartyId = Convert.ToInt32(dt.Rows[i]["IM_CPartyId"].ToString());
                objI.CustomerId__IM_CustId = Convert.ToInt32(dt.Rows[i]["IM_CustId"].ToString());
                objI.CustomerAdd__IM_CustAdd = dt.Rows[i]["IM_CustAdd"].ToString();
                objI.SuppId__IM_SuppId = Convert.ToInt32(dt.Rows[i]["IM_SuppId"].ToString());
                objI.SalesAccId__IM_SalesAccId = Convert.ToInt32(dt.Rows[i]["IM_SalesAccId"].ToString());

                if (dt.Rows[i]["IM_Tax1AccId"] != null && dt.Rows[i]["IM_Tax1AccId"].ToString() != "")
                {
                    // IM_Tax1AccId is guarded here, but its copy in IM_Tax06AccId is not. A NULL
                    // here is skipped, yet the same row then throws at the Tax06 conversion below.
                    objI.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(dt.Rows[i]["IM_Tax1AccId"].ToString());
                }

                if (dt.Rows[i]["IM_Tax2AccId"] != null && dt.Rows[i]["IM_Tax2AccId"].ToString() != "")
                {
                    objI.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(dt.Rows[i]["IM_Tax2AccId"].ToString());
                }

                objI.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dt.Rows[i]["IM_SalesDrAccId"].ToString());
                objI.AgentId__IM_AgentId = Convert.ToInt32(dt.Rows[i]["IM_AgentId"].ToString());
                objI.TransportId__IM_TransportId = Convert.ToInt32(dt.Rows[i]["IM_TransportId"].ToString());
                objI.SubAgentId__IM_SubAgentId = Convert.ToInt32(dt.Rows[i]["IM_SubAgentId"].ToString());
                objI.HasteId__IM_HasteId = Convert.ToInt32(dt.Rows[i]["IM_HasteId"].ToString());
                objI.SalesManId__IM_SalesManId = Convert.ToInt32(dt.Rows[i]["IM_SalesManId"].ToString());
                objI.TransportName__IM_Transport = dt.Rows[i]["IM_Transport"].ToString();
                objI.PackedBy__IM_PackedBy = dt.Rows[i]["IM_PackedBy"].ToString();
                objI.From__IM_From = dt.Rows[i]["IM_From"].ToString();
                objI.To__IM_To = dt.Rows[i]["IM_To"].ToString();
                objI.DeliveryAt__IM_DeliveryAt = dt.Rows[i]["IM_DeliveryAt"].ToString();
                objI.Freight__IM_Freight = dt.Rows[i]["IM_Freight"].ToString();
                objI.Weight__IM_Weight = dt.Rows[i]["IM_Weight"].ToString();
                objI.Courier__IM_Courier = dt.Rows[i]["IM_Courier"].ToString();
                objI.Insurance__IM_Insurance = dt.Rows[i]["IM_Insurance"].ToString();
                objI.Rno__IM_RNo = dt.Rows[i]["IM_Rno"].ToString();
                objI.Remarks1__IM_Remarks1 = dt.Rows[i]["IM_Remarks1"].ToString();
                objI.Remarks2__IM_Remarks2 = dt.Rows[i]["IM_Remarks2"].ToString();
                objI.Remarks3__IM_Remarks3 = dt.Rows[i]["IM_Remarks3"].ToString();
                objI.Note1__IM_Note1 = dt.Rows[i]["IM_Note1"].ToString();
                objI.Note2__IM_Note2 = dt.Rows[i]["IM_Note2"].ToString();
                objI.Note3__IM_Note3 = dt.Rows[i]["IM_Note3"].ToString();
                objI.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dt.Rows[i]["IM_TotalAmt01"].ToString());
                objI.Charges01Desc__IM_Charges01Desc = dt.Rows[i]["IM_Charges01Desc"].ToString();
                // Percentages are kept as text and are not parsed, so an empty or non-numeric
                // value passes through unchanged.
                objI.Charges01Perc__IM_Charges01Perc = dt.Rows[i]["IM_Charges01Perc"].ToString();
                objI.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges01Amt"].ToString());
                objI.Charges02Desc__IM_Charges02Desc = dt.Rows[i]["IM_Charges02Desc"].ToString();
                objI.Charges02Perc__IM_Charges02Perc = dt.Rows[i]["IM_Charges02Perc"].ToString();
                objI.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges02Amt"].ToString());
                objI.Charges03Desc__IM_Charges03Desc = dt.Rows[i]["IM_Charges03Desc"].ToString();
                objI.Charges03Perc__IM_Charges03Perc = dt.Rows[i]["IM_Charges03Perc"].ToString();
                objI.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges03Amt"].ToString());
                objI.Charges04Desc__IM_Charges04Desc = dt.Rows[i]["IM_Charges04Desc"].ToString();
                objI.Charges04Perc__IM_Charges04Perc = dt.Rows[i]["IM_Charges04Perc"].ToString();
                objI.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges04Amt"].ToString());
                objI.Charges05Desc__IM_Charges05Desc = dt.Rows[i]["IM_Charges05Desc"].ToString();
                objI.Charges05Perc__IM_Charges05Perc = dt.Rows[i]["IM_Charges05Perc"].ToString();
                objI.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges05Amt"].ToString());
                objI.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dt.Rows[i]["IM_TotalAmt02"].ToString());
                objI.Tax01Desc__IM_Tax01Desc = dt.Rows[i]["IM_Tax01Desc"].ToString();
                objI.Tax01Perc__IM_Tax01Perc = dt.Rows[i]["IM_Tax01Perc"].ToString();
                objI.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax01Amt"].ToString());
                objI.Tax02Desc__IM_Tax02Desc = dt.Rows[i]["IM_Tax02Desc"].ToString();
                objI.Tax02Perc__IM_Tax02Perc = dt.Rows[i]["IM_Tax02Perc"].ToString();
                objI.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax02Amt"].ToString());
                objI.Tax03Des__IM_Tax03Desc = dt.Rows[i]["IM_Tax03Desc"].ToString();
                objI.Tax03Perc__IM_Tax03Perc = dt.Rows[i]["IM_Tax03Perc"].ToString();
                objI.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax03Amt"].ToString());
                objI.Tax04Desc__IM_Tax04Desc = dt.Rows[i]["IM_Tax04Desc"].ToString();
                objI.Tax04Perc__IM_Tax04Perc = dt.Rows[i]["IM_Tax04Perc"].ToString();
                objI.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax04Amt"].ToString());
                objI.Tax05Desc__IM_Tax05Desc = dt.Rows[i]["IM_Tax05Desc"].ToString();
                objI.Tax05Perc__IM_Tax05Perc = dt.Rows[i]["IM_Tax05Perc"].ToString();
                objI.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax05Amt"].ToString());
                objI.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dt.Rows[i]["IM_TotalAmt03"].ToString());
                objI.Charges06Desc__IM_Charges06Desc = dt.Rows[i]["IM_Charges06Desc"].ToString();
                objI.Charges06Perc__IM_Charges06Perc = dt.Rows[i]["IM_Charges06Perc"].ToString();
                objI.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges06Amt"].ToString());
                objI.Charges07Desc__IM_Charges07Desc = dt.Rows[i]["IM_Charges07Desc"].ToString();
                objI.Charges07Perc__IM_Charges07Perc = dt.Rows[i]["IM_Charges07Perc"].ToString();
                objI.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges07Amt"].ToString());
                objI.Charges08Desc__IM_Charges08Desc = dt.Rows[i]["IM_Charges08Desc"].ToString();
                objI.Charges08Perc__IM_Charges08Perc = dt.Rows[i]["IM_Charges08Perc"].ToString();
                objI.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges08Amt"].ToString());
                objI.Charges09Desc__IM_Charges09Desc = dt.Rows[i]["IM_Charges09Desc"].ToString();
                objI.Charges09Perc__IM_Charges09Perc = dt.Rows[i]["IM_Charges09Perc"].ToString();
                objI.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges09Amt"].ToString());
                objI.Charges10Desc__IM_Charges10Desc = dt.Rows[i]["IM_Charges10Desc"].ToString();
                objI.Charges10Perc__IM_Charges10Perc = dt.Rows[i]["IM_Charges10Perc"].ToString();
                objI.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges10Amt"].ToString());
                objI.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dt.Rows[i]["IM_TotalAmt04"].ToString());
                objI.tax06Desc__IM_Tax06Desc = dt.Rows[i]["IM_Tax06Desc"].ToString();
                objI.Tax06Perc__IM_Tax06Perc = dt.Rows[i]["IM_Tax06Perc"].ToString();
                objI.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax06Amt"].ToString());
                objI.tax07Desc__IM_Tax07Desc = dt.Rows[i]["IM_Tax07Desc"].ToString();
                objI.Tax07Perc__IM_Tax07Perc = dt.Rows[i]["IM_Tax07Perc"].ToString();
                objI.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax07Amt"].ToString());
                objI.tax08Desc__IM_Tax08Desc = dt.Rows[i]["IM_Tax08Desc"].ToString();
                objI.Tax08Perc__IM_Tax08Perc = dt.Rows[i]["IM_Tax08Perc"].ToString();
                objI.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax08Amt"].ToString());
                objI.tax09Desc__IM_Tax09Desc = dt.Rows[i]["IM_Tax09Desc"].ToString();
                objI.Tax09Perc__IM_Tax09Perc = dt.Rows[i]["IM_Tax09Perc"].ToString();
                objI.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax09Amt"].ToString());
                objI.tax10Desc__IM_Tax10Desc = dt.Rows[i]["IM_Tax10Desc"].ToString();
                objI.Tax10Perc__IM_Tax10Perc = dt.Rows[i]["IM_Tax10Perc"].ToString();
                objI.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax10Amt"].ToString());
                objI.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dt.Rows[i]["IM_TotalAmt05"].ToString());
                objI.Charges11Desc__IM_Charges11Desc = dt.Rows[i]["IM_Charges11Desc"].ToString();
                objI.Charges11Perc__IM_Charges11Perc = dt.Rows[i]["IM_Charges11Perc"].ToString();
                objI.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges11Amt"].ToString());
                objI.Charges12Desc__IM_Charges12Desc = dt.Rows[i]["IM_Charges12Desc"].ToString();
                objI.Charges12Perc__IM_Charges12Perc = dt.Rows[i]["IM_Charges12Perc"].ToString();
                objI.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges12Amt"].ToString());
                objI.Charges13Desc__IM_Charges13Desc = dt.Rows[i]["IM_Charges13Desc"].ToString();
                objI.Charges13Perc__IM_Charges13Perc = dt.Rows[i]["IM_Charges13Perc"].ToString();
                objI.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges13Amt"].ToString());
                objI.Charges14Desc__IM_Charges14Desc = dt.Rows[i]["IM_Charges14Desc"].ToString();
                objI.Charges14Perc__IM_Charges14Perc = dt.Rows[i]["IM_Charges14Perc"].ToString();
                objI.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges14Amt"].ToString());
                objI.Charges15Desc__IM_Charges15Desc = dt.Rows[i]["IM_Charges15Desc"].ToString();
                objI.Charges15Perc__IM_Charges15Perc = dt.Rows[i]["IM_Charges15Perc"].ToString();
                objI.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges15Amt"].ToString());
                objI.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dt.Rows[i]["IM_TotalAmt06"].ToString());
                // The round-off amount and its account id have no guard, so both must be non-NULL.
                objI.RoundOff__IM_RndOff = Convert.ToDouble((dt.Rows[i]["IM_RndOff"].ToString()));
                objI.RndOffAccId__IM_RndOffAccId = Convert.ToInt64((dt.Rows[i]["IM_RndOffAccId"].ToString()));

                objI.BillAmt__IM_BillAmt = Convert.ToDouble(dt.Rows[i]["IM_BillAmt"].ToString());
                // The fifteen charge account ids here and the ten tax account ids that follow are
                // all unguarded Int64 conversions, so each of these 25 columns must be non-NULL in
                // every selected row.
                objI.Charges01AccId__IM_Charges01AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges01AccId"].ToString());
                objI.Charges02AccId__IM_Charges02AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges02AccId"].ToString());
                objI.Charges03AccId__IM_Charges03AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges03AccId"].ToString());
                objI.Charges04AccId__IM_Charges04AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges04AccId"].ToString());
                objI.Charges05AccId__IM_Charges05AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges05AccId"].ToString());
                objI.Charges06AccId__IM_Charges06AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges06AccId"].ToString());
                objI.Charges07AccId__IM_Charges07AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges07AccId"].ToString());
                objI.Charges08AccId__IM_Charges08AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges08AccId"].ToString());
                objI.Charges09AccId__IM_Charges09AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges09AccId"].ToString());
                objI.Charges10AccId__IM_Charges10AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges10AccId"].ToString());
                objI.Charges11AccId__IM_Charges11AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges11AccId"].ToString());
                objI.Charges12AccId__IM_Charges12AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges12AccId"].ToString());
                objI.Charges13AccId__IM_Charges13AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges13AccId"].ToString());
                objI.Charges14AccId__IM_Charges14AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges14AccId"].ToString());
                objI.Charges15AccId__IM_Charges15AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges15AccId"].ToString());
                objI.Tax01AccId__IM_Tax01AccId = Convert.ToInt64(dt.Rows[i]["IM_Tax01AccId"].ToString());
                objI.Tax02AccId__IM_Tax02AccId = Convert.ToInt64(dt.Rows[i]["IM_Tax02AccId"].ToString());
                objI.Tax03AccId__IM_Tax03AccId = Convert.ToInt64(dt.Rows[i]["IM_Tax03AccId"].ToString());
                objI.Tax04AccId__IM_Tax04AccId = Convert.ToInt64(dt.Rows[i]["IM_Tax04AccId"].ToString());
                objI.Tax05AccId__IM_Tax05AccId = Convert.ToInt64(dt.Rows[i]["IM_Tax05AccId"].ToString());
                // After the column copy this value equals IM_Tax1AccId. A row with a NULL Tax1
                // account therefore throws here, even though the guarded Tax1 read above let it
                // pass.
                objI.Tax06AccId__IM_Tax06AccId =Convert.ToInt64(dt.Rows[i]["IM_Tax06AccId"].ToString());
                objI.Tax07AccId__IM_Tax07AccId = Convert.ToInt64(dt.Rows[i]["IM_Tax07AccId"].ToString());
                objI.Tax08AccId__IM_Tax08AccId = Convert.ToInt64(dt.Rows[i]["IM_Tax08AccId"].ToString());
                objI.Tax09AccId__IM_Tax09AccId = Convert.ToInt64(dt.Rows[i]["IM_Tax09AccId"].ToString());
                objI.Tax10AccId__IM_Tax10AccId = Convert.ToInt64(dt.Rows[i]["IM_Tax10AccId"].ToString());
                // The packing charge has no guard, so a NULL value stops the rebuild before the
                // delete.
                objI.PackinCharges__IM_PackingCharges = Convert.ToDouble(dt.Rows[i]["IM_PackingCharges"].ToString());
                objI.AddInStock__IM_AddInStock = dt.Rows[i]["IM_AddInStock"].ToString();
                // Passes the stored voucher id through unchanged. The voucher it points to may
                // be removed by the delete below.
                objI.VoucherId__IM_VoucherId =Convert.ToInt64(dt.Rows[i]["IM_VoucherId"].ToString());
                objI.PymtDays__IM_PymtDays = Convert.ToInt32(dt.Rows[i]["IM_PymtDays"].ToString());
                objI.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(dt.Rows[i]["IM_NetPymtDays"].ToString());
                objI.PaymentRemarks__IM_PaymentRemarks = dt.Rows[i]["IM_PaymentRemarks"].ToString();

                if (dt.Rows[i]["IM_ChallanIds"] != null && dt.Rows[i]["IM_ChallanIds"].ToString() != "")
                {
                    // When IM_ChallanIds is NULL or empty, the property is left untouched instead
                    // of being set to an empty string, unlike the plain string copies.
                    objI.ChallanId__IM_ChallanIds = dt.Rows[i]["IM_ChallanIds"].ToString();
                }

                if (dt.Rows[i]["IM_SComm"] != null && dt.Rows[i]["IM_SComm"].ToString() != "")
                {
                    // A NULL commission leaves SComm__IM_SComm unset, while the commission type on
                    // the next line is always copied, as an empty string when NULL.
                    objI.SComm__IM_SComm = Convert.ToDouble(dt.Rows[i]["IM_SComm"].ToString());
                }

                objI.SCommType__IM_SCommType = dt.Rows[i]["IM_SCommType"].ToString();
                objI.Paid__IM_Paid = dt.Rows[i]["IM_Paid"].ToString();
                objI.Cleared__IM_Cleared = dt.Rows[i]["IM_Cleared"].ToString();

                if (dt.Rows[i]["IM_AgentCommPer"] != null && dt.Rows[i]["IM_AgentCommPer"].ToString() != "")
                {
                    // The agent commission percent is parsed as a number here, unlike the charge
                    // and tax percentages, which stay as text.
                    objI.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(dt.Rows[i]["IM_AgentCommPer"].ToString());
                }

                objI.DeliverdBy__IM_DeliverdBy = dt.Rows[i]["IM_DeliverdBy"].ToString();

                if (dt.Rows[i]["IM_DiscPer"] != null && dt.Rows[i]["IM_DiscPer"].ToString() != "")
                {
                    // The discount percent follows the same guarded pattern, so a NULL discount
                    // leaves the property unset.
                    objI.DiscPer__IM_DiscPer = Convert.ToDouble(dt.Rows[i]["IM_DiscPer"].ToString());
                }

                // The nine Chrg amounts have no guard, so each must be non-NULL.
                objI.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dt.Rows[i]["IM_Chrg1Amt"].ToString());
                objI.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dt.Rows[i]["IM_Chrg2Amt"].ToString());
                objI.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(dt.Rows[i]["IM_Chrg3Amt"].ToString());
                objI.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(dt.Rows[i]["IM_Chrg4Amt"].ToString());
                objI.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(dt.Rows[i]["IM_Chrg5Amt"].ToString());
                objI.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(dt.Rows[i]["IM_Chrg6Amt"].ToString());
                objI.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(dt.Rows[i]["IM_Chrg7Amt"].ToString());
                objI.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(dt.Rows[i]["IM_Chrg8Amt"].ToString());
                objI.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(dt.Rows[i]["IM_Chrg9Amt"].ToString());
                objI.RcvdChallan__IM_RcvdChallan = dt.Rows[i]["IM_RcvdChallan"].ToString();

                if (dt.Rows[i]["IM_OrderId"] != null && dt.Rows[i]["IM_OrderId"].ToString() != "")
                {
                    // IM_OrderId is guarded, so invoices without an order keep the property unset
                    // instead of stopping the rebuild.
                    objI.OrderId__IM_OrderId = Convert.ToInt64(dt.Rows[i]["IM_OrderId"].ToString());
                }

                // An invoice reaches the list only after every one of its conversions has
                // succeeded, so no row is ever half-added.
                lstInvoice.Add(objI);


                // The bar is updated after the row is added, so its value is the index of the last
                // converted row.
                progressBar1.Value = i;
            }

            // This reuses cmd and the cn opened for the read. It runs only once the conversion
            // loop has finished without an exception.
            cmd = new MySqlCommand(strDelete, cn);
            cmd.ExecuteNonQuery();

            // The select has no ORDER BY, so the invoices are saved in whatever order the server
            // returned them.
            for (int i = 0; i < lstInvoice.Count; i++)
            {
                // objI is a local copy of the list slot, so if the call passed by ref assigns a
                // new object to objI, the list entry does not change.
                BaseInvoice objI = lstInvoice[i];
                // The same "New" and true arguments are passed for every invoice. The stored
                // IM_VoucherId travels along inside objI.
                Program.ObjInvoiceDL.Save_InvoiceToVoucher_WithCharges(ref objI, "New", true);
            }

            // This is reached only when every save has returned. The count is the number of rows
            // read, which equals the number of saves because each row became exactly one list
            // entry.
            MessageBox.Show("Record Update Successfully..." + dt.Rows.Count.ToString());
            // The reset runs only on success. After an exception the bar keeps the index it last
            // held.
            progressBar1.Value = 0;
        }
    }
}
