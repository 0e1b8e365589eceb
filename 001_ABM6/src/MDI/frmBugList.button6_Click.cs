/*
 * Regenerates the voucher data for every purchase_master row whose IM_Prefix is 'J' when this
 * button is clicked. It first calls Update_JobChargesId, then one command deletes the vouchers
 * with entry type 'P' and prefix 'J' and rewrites account-id columns on the 'J' rows. It then
 * reads all 'J' rows into a DataTable, copies each row's columns into a new
 * ABM6_Invoice.BaseInvoice, and passes that object to
 * ObjPurchaseDL.Save_JobworkToVoucher_WithCharges. progressBar1 follows the loop, and a message
 * box reports how many rows were loaded. The delete and update finish before the select, so the
 * loaded rows already carry the rewritten columns.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace ABM_6.MDI
{
    public partial class frmBugList : Form
    {
        /// <summary>
        /// The handler runs on the UI thread with no yielding inside the loop, so the form takes no
        /// other input until every row is handled. Any exception from a conversion or database call
        /// ends the handler at that row. When that happens, later rows are not processed, the
        /// message box is not shown and the progress bar keeps its current value.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            // This runs before the delete and update below, so whatever it changes is in place
            // before the 'J' rows are selected and copied.
            Update_JobChargesId();
            string strQuery = "";
            // The delete runs once, before the loop, so vouchers written by the save call inside
            // the loop are not removed by it. Environment.NewLine only separates the two
            // statements in the text; the semicolon is what ends the first statement.
            strQuery = " delete from vouchers where V_EntryType = 'P' and V_Prefix = 'J' ;" + Environment.NewLine;
            // This runs in the same command as the delete, so both statements reach the server
            // through one ExecuteNonQuery. It assigns IM_Charges05AccId on every 'J' row from an
            // expression over IM_OrderId and IM_Tax06AccId. The select below reads that stored
            // result into Charges05AccId.
            strQuery += " update purchase_master set IM_Charges05AccId = IM_OrderId  and IM_Tax06AccId = IM_OrderId where IM_Prefix = 'J'";
            // cn is a form field, so the connection returned here replaces whatever the form held
            // before, and the command below is bound to it.
            cn = Program.MyCmp2.ConnectForReader(0);
            MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand(strQuery, cn);
            // This executes both statements in order. The count of affected rows it returns is
            // discarded, so nothing here checks whether any vouchers or rows matched.
            cmd.ExecuteNonQuery();

            // A connection is requested again for the adapter, and cn is overwritten with the new
            // result before the select runs.
            cn = Program.MyCmp2.ConnectForReader(0);
            DataTable dtbl = new DataTable();
            // select * returns every column of each 'J' row, and the loop looks each column up by
            // name. If a column is renamed or dropped, the DataRow indexer throws
            // ArgumentException as soon as the first row is processed.
            strQuery = "  select * from purchase_master where IM_Prefix = 'J';";
            MySql.Data.MySqlClient.MySqlDataAdapter da = new MySql.Data.MySqlClient.MySqlDataAdapter(strQuery, cn);
            // If the connection is closed, Fill opens it itself. Fill loads every matching row
            // into memory at once, so the loop works on a snapshot taken at this point rather than
            // a live reader.
            da.Fill(dtbl);
            // Maximum equals the row count. With 3 rows, the loop sets Value to 0, 1 and 2. With
            // no rows, the loop body never runs and the message reports 0.
            progressBar1.Maximum = dtbl.Rows.Count;
            progressBar1.Minimum = 0;
            // Each iteration builds one object from one row and saves it before moving on. Rows
            // are handled in the order Fill returned them, and the query has no ORDER BY, so that
            // order is whatever the server gives.
            for (int i = 0; i < dtbl.Rows.Count; i++)
            {
                long IM_Id = long.Parse(dtbl.Rows[i]["IM_Id"].ToString());
                // A new object is created per row, so values from one row never carry into the
                // next. Properties skipped by the guarded blocks below keep whatever BaseInvoice
                // gives them by default.
                ABM6_Invoice.BaseInvoice objPurchase = new ABM6_Invoice.BaseInvoice();

                // Every unguarded conversion here and below turns the cell into text first. A NULL
                // cell holds DBNull, whose ToString is an empty string, and Convert.ToInt64("")
                // throws FormatException. So a NULL in any unguarded numeric column stops the
                // whole loop at that row.
                objPurchase.Id__IM_Id = Convert.ToInt64(dtbl.Rows[i]["IM_Id"].ToString());
                // Convert.ToInt32 also throws OverflowException for text outside the int range;
                // for example, "3000000000" fails here.
                objPurchase.MacId__IM_MacId = Convert.ToInt32(dtbl.Rows[i]["IM_MacId"].ToString());
                objPurchase.RecordId__IM_RecId = Convert.ToInt32(dtbl.Rows[i]["IM_RecId"].ToString());
                objPurchase.UserId__IM_UserId = Convert.ToInt32(dtbl.Rows[i]["IM_UserId"].ToString());
                // String columns are copied with ToString alone, so a NULL becomes an empty string
                // instead of an error.
                objPurchase.Type__IM_Type = dtbl.Rows[i]["IM_Type"].ToString();
                objPurchase.Year__IM_Year = dtbl.Rows[i]["IM_Year"].ToString();
                // The null test never succeeds for a DataRow cell, because a missing value is
                // DBNull.Value, not null. The empty-string test is what skips NULL columns, which
                // leaves TaxTypeId at its default.
                if (dtbl.Rows[i]["IM_TaxTypeId"] != null && dtbl.Rows[i]["IM_TaxTypeId"].ToString() != "")
                {
                    objPurchase.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dtbl.Rows[i]["IM_TaxTypeId"].ToString());
                }
                if (dtbl.Rows[i]["IM_InvoiceTypeId"] != null && dtbl.Rows[i]["IM_InvoiceTypeId"].ToString() != "")
                {
                    objPurchase.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(dtbl.Rows[i]["IM_InvoiceTypeId"].ToString());
                }
                objPurchase.Prefix__IM_Prefix = dtbl.Rows[i]["IM_Prefix"].ToString();
                objPurchase.Suffix__IM_Suffix = dtbl.Rows[i]["IM_Suffix"].ToString();
                objPurchase.InvNo__IM_InvNo = Convert.ToInt32(dtbl.Rows[i]["IM_InvNo"].ToString());
                // A DateTime cell is formatted with the current culture and parsed back with that
                // same culture, so the value survives the round trip. Only NULL or empty cells are
                // skipped.
                if (dtbl.Rows[i]["IM_Date"] != null && dtbl.Rows[i]["IM_Date"].ToString() != "")
                {
                    objPurchase.Date__IM_Date = Convert.ToDateTime(dtbl.Rows[i]["IM_Date"].ToString());
                }
                if (dtbl.Rows[i]["IM_DeliverDate"] != null && dtbl.Rows[i]["IM_DeliverDate"].ToString() != "")
                {
                    objPurchase.DeliverDate__IM_DeliverDate = Convert.ToDateTime(dtbl.Rows[i]["IM_DeliverDate"].ToString());
                }

                // char.Parse needs text of exactly one character. "Y" becomes 'Y', while a
                // two-character value such as "YN" throws FormatException; the guard only catches
                // the empty case.
                if (dtbl.Rows[i]["IM_CommFlag"] != null && dtbl.Rows[i]["IM_CommFlag"].ToString() != "")
                {
                    objPurchase.CommFlag__IM_CommFlag = char.Parse(dtbl.Rows[i]["IM_CommFlag"].ToString());
                }

                objPurchase.InvoiceNumber__IM_InvoiceNo = dtbl.Rows[i]["IM_InvoiceNo"].ToString();
                if (dtbl.Rows[i]["IM_EntryDate"] != null && dtbl.Rows[i]["IM_EntryDate"].ToString() != "")
                {
                    objPurchase.EntryDate__IM_EntryDate = Convert.ToDateTime(dtbl.Rows[i]["IM_EntryDate"].ToString());
                }

                objPurchase.OrderNo__IM_OrderNo = dtbl.Rows[i]["IM_OrderNo"].ToString();
                if (dtbl.Rows[i]["IM_OrderDate"] != null && dtbl.Rows[i]["IM_OrderDate"].ToString() != "")
                {
                    objPurchase.OrderDate__IM_OrderDate = Convert.ToDateTime(dtbl.Rows[i]["IM_OrderDate"].ToString());
                }
                objPurchase.ChallanNo__IM_ChallanNo = dtbl.Rows[i]["IM_ChallanNo"].ToString();
                if (dtbl.Rows[i]["IM_ChallanDate"] != null && dtbl.Rows[i]["IM_ChallanDate"].ToString() != "")
                {
                    objPurchase.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dtbl.Rows[i]["IM_ChallanDate"].ToString());
                }
                objPurchase.LRNo__IM_LRNo = dtbl.Rows[i]["IM_LRNo"].ToString();
                if (dtbl.Rows[i]["IM_LRDate"] != null && dtbl.Rows[i]["IM_LRDate"].ToString() != "")
                {
                    objPurchase.LRDate__IM_LRDate = Convert.ToDateTime(dtbl.Rows[i]["IM_LRDate"].ToString());
                }
                objPurchase.CustRefNo__IM_CustRefNo = dtbl.Rows[i]["IM_CustRefNo"].ToString();
                objPurchase.OtherRef__IM_OtherRef = dtbl.Rows[i]["IM_OtherRef"].ToString();
                objPurchase.BaleNo__IM_BaleNo = dtbl.Rows[i]["IM_BaleNo"].ToString();
                // The text is parsed as an int and then widened, so it must fit the int range even
                // though the property takes a long. For example, "3000000000" throws
                // OverflowException before the cast is reached.
                objPurchase.NoOFBale__IM_NoOfBale = (long)Convert.ToInt32(dtbl.Rows[i]["IM_NoOfBale"].ToString());
                objPurchase.CashCredit__IM_CashCredit = dtbl.Rows[i]["IM_CashCredit"].ToString();
                objPurchase.PartyId__IM_CPartyId = Convert.ToInt32(dtbl.Rows[i]["IM_CPartyId"].ToString());
                objPurchase.CustomerId__IM_CustId = Convert.ToInt32(dtbl.Rows[i]["IM_CustId"].ToString());
                objPurchase.CustomerAdd__IM_CustAdd = dtbl.Rows[i]["IM_CustAdd"].ToString();
                objPurchase.SuppId__IM_SuppId = Convert.ToInt32(dtbl.Rows[i]["IM_SuppId"].ToString());
                objPurchase.SalesAccId__IM_SalesAccId = Convert.ToInt32(dtbl.Rows[i]["IM_SalesAccId"].ToString());
                if (dtbl.Rows[i]["IM_Tax1AccId"] != null && dtbl.Rows[i]["IM_Tax1AccId"].ToString() != "")
                {
                    objPurchase.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(dtbl.Rows[i]["IM_Tax1AccId"].ToString());
                }
                if (dtbl.Rows[i]["IM_Tax2AccId"] != null && dtbl.Rows[i]["IM_Tax2AccId"].ToString() != "")
                {
                    objPurchase.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(dtbl.Rows[i]["IM_Tax2AccId"].ToString());
                }
                objPurchase.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dtbl.Rows[i]["IM_SalesDrAccId"].ToString());
                objPurchase.AgentId__IM_AgentId = Convert.ToInt32(dtbl.Rows[i]["IM_AgentId"].ToString());
                objPurchase.TransportId__IM_TransportId = (long)Convert.ToInt32(dtbl.Rows[i]["IM_TransportId"].ToString());
                objPurchase.SubAgentId__IM_SubAgentId = Convert.ToInt32(dtbl.Rows[i]["IM_SubAgentId"].ToString());
                objPurchase.HasteId__IM_HasteId = Convert.ToInt32(dtbl.Rows[i]["IM_HasteId"].ToString());
                objPurchase.SalesManId__IM_SalesManId = Convert.ToInt32(dtbl.Rows[i]["IM_SalesManId"].ToString());
                objPurchase.TransportName__IM_Transport = dtbl.Rows[i]["IM_Transport"].ToString();
                objPurchase.PackedBy__IM_PackedBy = dtbl.Rows[i]["IM_PackedBy"].ToString();
                objPurchase.From__IM_From = dtbl.Rows[i]["IM_From"].ToString();
                objPurchase.To__IM_To = dtbl.Rows[i]["IM_To"].ToString();
                objPurchase.DeliveryAt__IM_DeliveryAt = dtbl.Rows[i]["IM_DeliveryAt"].ToString();
                objPurchase.Freight__IM_Freight = dtbl.Rows[i]["IM_Freight"].ToString();
                objPurchase.Weight__IM_Weight = dtbl.Rows[i]["IM_Weight"].ToString();
                objPurchase.Courier__IM_Courier = dtbl.Rows[i]["IM_Courier"].ToString();
                objPurchase.Insurance__IM_Insurance = dtbl.Rows[i]["IM_Insurance"].ToString();
                objPurchase.Rno__IM_RNo = dtbl.Rows[i]["IM_Rno"].ToString();
                objPurchase.Remarks1__IM_Remarks1 = dtbl.Rows[i]["IM_Remarks1"].ToString();
                objPurchase.Remarks2__IM_Remarks2 = dtbl.Rows[i]["IM_Remarks2"].ToString();
                objPurchase.Remarks3__IM_Remarks3 = dtbl.Rows[i]["IM_Remarks3"].ToString();
                objPurchase.Note1__IM_Note1 = dtbl.Rows[i]["IM_Note1"].ToString();
                objPurchase.Note2__IM_Note2 = dtbl.Rows[i]["IM_Note2"].ToString();
                objPurchase.Note3__IM_Note3 = dtbl.Rows[i]["IM_Note3"].ToString();
                // Amounts are parsed as double using the current culture. ToString on a numeric
                // cell uses that same culture, so a value such as 1250.5 parses back unchanged,
                // but a NULL amount throws.
                objPurchase.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dtbl.Rows[i]["IM_TotalAmt01"].ToString());
                objPurchase.Charges01Desc__IM_Charges01Desc = dtbl.Rows[i]["IM_Charges01Desc"].ToString();
                // Percent columns are copied as text, unlike the Amt columns beside them. No parse
                // happens, so a NULL percent becomes an empty string rather than an error.
                objPurchase.Charges01Perc__IM_Charges01Perc = dtbl.Rows[i]["IM_Charges01Perc"].ToString();
                objPurchase.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Charges01Amt"].ToString());
                objPurchase.Charges02Desc__IM_Charges02Desc = dtbl.Rows[i]["IM_Charges02Desc"].ToString();
                objPurchase.Charges02Perc__IM_Charges02Perc = dtbl.Rows[i]["IM_Charges02Perc"].ToString();
                objPurchase.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Charges02Amt"].ToString());
                objPurchase.Charges03Desc__IM_Charges03Desc = dtbl.Rows[i]["IM_Charges03Desc"].ToString();
                objPurchase.Charges03Perc__IM_Charges03Perc = dtbl.Rows[i]["IM_Charges03Perc"].ToString();
                objPurchase.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Charges03Amt"].ToString());
                objPurchase.Charges04Desc__IM_Charges04Desc = dtbl.Rows[i]["IM_Charges04Desc"].ToString();
                objPurchase.Charges04Perc__IM_Charges04Perc = dtbl.Rows[i]["IM_Charges04Perc"].ToString();
                objPurchase.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Charges04Amt"].ToString());
                objPurchase.Charges05Desc__IM_Charges05Desc = dtbl.Rows[i]["IM_Charges05Desc"].ToString();
                objPurchase.Charges05Perc__IM_Charges05Perc = dtbl.Rows[i]["IM_Charges05Perc"].ToString();
                objPurchase.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Charges05Amt"].ToString());
                objPurchase.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dtbl.Rows[i]["IM_TotalAmt02"].ToString());
                objPurchase.Tax01Desc__IM_Tax01Desc = dtbl.Rows[i]["IM_Tax01Desc"].ToString();
                objPurchase.Tax01Perc__IM_Tax01Perc = dtbl.Rows[i]["IM_Tax01Perc"].ToString();
                objPurchase.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Tax01Amt"].ToString());
                objPurchase.Tax02Desc__IM_Tax02Desc = dtbl.Rows[i]["IM_Tax02Desc"].ToString();
                objPurchase.Tax02Perc__IM_Tax02Perc = dtbl.Rows[i]["IM_Tax02Perc"].ToString();
                objPurchase.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Tax02Amt"].ToString());
                objPurchase.Tax03Des__IM_Tax03Desc = dtbl.Rows[i]["IM_Tax03Desc"].ToString();
                objPurchase.Tax03Perc__IM_Tax03Perc = dtbl.Rows[i]["IM_Tax03Perc"].ToString();
                objPurchase.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Tax03Amt"].ToString());
                objPurchase.Tax04Desc__IM_Tax04Desc = dtbl.Rows[i]["IM_Tax04Desc"].ToString();
                objPurchase.Tax04Perc__IM_Tax04Perc = dtbl.Rows[i]["IM_Tax04Perc"].ToString();
                objPurchase.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Tax04Amt"].ToString());
                objPurchase.Tax05Desc__IM_Tax05Desc = dtbl.Rows[i]["IM_Tax05Desc"].ToString();
                objPurchase.Tax05Perc__IM_Tax05Perc = dtbl.Rows[i]["IM_Tax05Perc"].ToString();
                objPurchase.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Tax05Amt"].ToString());
                objPurchase.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dtbl.Rows[i]["IM_TotalAmt03"].ToString());
                objPurchase.Charges06Desc__IM_Charges06Desc = dtbl.Rows[i]["IM_Charges06Desc"].ToString();
                objPurchase.Charges06Perc__IM_Charges06Perc = dtbl.Rows[i]["IM_Charges06Perc"].ToString();
                objPurchase.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Charges06Amt"].ToString());
                objPurchase.Charges07Desc__IM_Charges07Desc = dtbl.Rows[i]["IM_Charges07Desc"].ToString();
                objPurchase.Charges07Perc__IM_Charges07Perc = dtbl.Rows[i]["IM_Charges07Perc"].ToString();
                objPurchase.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Charges07Amt"].ToString());
                objPurchase.Charges08Desc__IM_Charges08Desc = dtbl.Rows[i]["IM_Charges08Desc"].ToString();
                objPurchase.Charges08Perc__IM_Charges08Perc = dtbl.Rows[i]["IM_Charges08Perc"].ToString();
                objPurchase.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Charges08Amt"].ToString());
                objPurchase.Charges09Desc__IM_Charges09Desc = dtbl.Rows[i]["IM_Charges09Desc"].ToString();
                objPurchase.Charges09Perc__IM_Charges09Perc = dtbl.Rows[i]["IM_Charges09Perc"].ToString();
                objPurchase.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Charges09Amt"].ToString());
                objPurchase.Charges10Desc__IM_Charges10Desc = dtbl.Rows[i]["IM_Charges10Desc"].ToString();
                objPurchase.Charges10Perc__IM_Charges10Perc = dtbl.Rows[i]["IM_Charges10Perc"].ToString();
                objPurchase.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Charges10Amt"].ToString());
                objPurchase.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dtbl.Rows[i]["IM_TotalAmt04"].ToString());
                objPurchase.tax06Desc__IM_Tax06Desc = dtbl.Rows[i]["IM_Tax06Desc"].ToString();
                objPurchase.Tax06Perc__IM_Tax06Perc = dtbl.Rows[i]["IM_Tax06Perc"].ToString();
                objPurchase.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Tax06Amt"].ToString());
                objPurchase.tax07Desc__IM_Tax07Desc = dtbl.Rows[i]["IM_Tax07Desc"].ToString();
                objPurchase.Tax07Perc__IM_Tax07Perc = dtbl.Rows[i]["IM_Tax07Perc"].ToString();
                objPurchase.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Tax07Amt"].ToString());
                objPurchase.tax08Desc__IM_Tax08Desc = dtbl.Rows[i]["IM_Tax08Desc"].ToString();
                objPurchase.Tax08Perc__IM_Tax08Perc = dtbl.Rows[i]["IM_Tax08Perc"].ToString();
                objPurchase.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Tax08Amt"].ToString());
                objPurchase.tax09Desc__IM_Tax09Desc = dtbl.Rows[i]["IM_Tax09Desc"].ToString();
                objPurchase.Tax09Perc__IM_Tax09Perc = dtbl.Rows[i]["IM_Tax09Perc"].ToString();
                objPurchase.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Tax09Amt"].ToString());
                objPurchase.tax10Desc__IM_Tax10Desc = dtbl.Rows[i]["IM_Tax10Desc"].ToString();
                objPurchase.Tax10Perc__IM_Tax10Perc = dtbl.Rows[i]["IM_Tax10Perc"].ToString();
                objPurchase.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Tax10Amt"].ToString());
                objPurchase.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dtbl.Rows[i]["IM_TotalAmt05"].ToString());
                objPurchase.Charges11Desc__IM_Charges11Desc = dtbl.Rows[i]["IM_Charges11Desc"].ToString();
                objPurchase.Charges11Perc__IM_Charges11Perc = dtbl.Rows[i]["IM_Charges11Perc"].ToString();
                objPurchase.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Charges11Amt"].ToString());
                objPurchase.Charges12Desc__IM_Charges12Desc = dtbl.Rows[i]["IM_Charges12Desc"].ToString();
                objPurchase.Charges12Perc__IM_Charges12Perc = dtbl.Rows[i]["IM_Charges12Perc"].ToString();
                objPurchase.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Charges12Amt"].ToString());
                objPurchase.Charges13Desc__IM_Charges13Desc = dtbl.Rows[i]["IM_Charges13Desc"].ToString();
                objPurchase.Charges13Perc__IM_Charges13Perc = dtbl.Rows[i]["IM_Charges13Perc"].ToString();
                objPurchase.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Charges13Amt"].ToString());
                objPurchase.Charges14Desc__IM_Charges14Desc = dtbl.Rows[i]["IM_Charges14Desc"].ToString();
                objPurchase.Charges14Perc__IM_Charges14Perc = dtbl.Rows[i]["IM_Charges14Perc"].ToString();
                objPurchase.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Charges14Amt"].ToString());
                objPurchase.Charges15Desc__IM_Charges15Desc = dtbl.Rows[i]["IM_Charges15Desc"].ToString();
                objPurchase.Charges15Perc__IM_Charges15Perc = dtbl.Rows[i]["IM_Charges15Perc"].ToString();
                objPurchase.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Charges15Amt"].ToString());
                objPurchase.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dtbl.Rows[i]["IM_TotalAmt06"].ToString());
                // RndOff is read the same way as the other amounts, and RndOffAccId below as a
                // long. Neither is guarded, so both columns must be non-NULL on every 'J' row.
                objPurchase.RoundOff__IM_RndOff = Convert.ToDouble(dtbl.Rows[i]["IM_RndOff"].ToString());
                objPurchase.RndOffAccId__IM_RndOffAccId = Convert.ToInt64(dtbl.Rows[i]["IM_RndOffAccId"].ToString());
                objPurchase.BillAmt__IM_BillAmt = Convert.ToDouble(dtbl.Rows[i]["IM_BillAmt"].ToString());

                // The account ids for charge slots 01 to 15, and below for tax slots 01 to 10, are
                // read as long with no guard. Charges05AccId takes the value written by the update
                // statement before the select.
                objPurchase.Charges01AccId__IM_Charges01AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Charges01AccId"].ToString());
                objPurchase.Charges02AccId__IM_Charges02AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Charges02AccId"].ToString());
                objPurchase.Charges03AccId__IM_Charges03AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Charges03AccId"].ToString());
                objPurchase.Charges04AccId__IM_Charges04AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Charges04AccId"].ToString());
                objPurchase.Charges05AccId__IM_Charges05AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Charges05AccId"].ToString());
                objPurchase.Charges06AccId__IM_Charges06AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Charges06AccId"].ToString());
                objPurchase.Charges07AccId__IM_Charges07AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Charges07AccId"].ToString());

                objPurchase.Charges08AccId__IM_Charges08AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Charges08AccId"].ToString());
                objPurchase.Charges09AccId__IM_Charges09AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Charges09AccId"].ToString());
                objPurchase.Charges10AccId__IM_Charges10AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Charges10AccId"].ToString());
                objPurchase.Charges11AccId__IM_Charges11AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Charges11AccId"].ToString());
                objPurchase.Charges12AccId__IM_Charges12AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Charges12AccId"].ToString());
                objPurchase.Charges13AccId__IM_Charges13AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Charges13AccId"].ToString());
                objPurchase.Charges14AccId__IM_Charges14AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Charges14AccId"].ToString());
                objPurchase.Charges15AccId__IM_Charges15AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Charges15AccId"].ToString());

                // Tax01AccId and Tax02AccId are different properties from Tax1AccId and Tax2AccId,
                // which were set earlier from IM_Tax1AccId and IM_Tax2AccId. Each property reads
                // its own column, and only these are unguarded.
                objPurchase.Tax01AccId__IM_Tax01AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Tax01AccId"].ToString());
                objPurchase.Tax02AccId__IM_Tax02AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Tax02AccId"].ToString());
                objPurchase.Tax03AccId__IM_Tax03AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Tax03AccId"].ToString());
                objPurchase.Tax04AccId__IM_Tax04AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Tax04AccId"].ToString());
                objPurchase.Tax05AccId__IM_Tax05AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Tax05AccId"].ToString());
                objPurchase.Tax06AccId__IM_Tax06AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Tax06AccId"].ToString());
                objPurchase.Tax07AccId__IM_Tax07AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Tax07AccId"].ToString());
                objPurchase.Tax08AccId__IM_Tax08AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Tax08AccId"].ToString());
                objPurchase.Tax09AccId__IM_Tax09AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Tax09AccId"].ToString());
                objPurchase.Tax10AccId__IM_Tax10AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Tax10AccId"].ToString());

                objPurchase.PackinCharges__IM_PackingCharges = Convert.ToDouble(dtbl.Rows[i]["IM_PackingCharges"].ToString());
                objPurchase.AddInStock__IM_AddInStock = dtbl.Rows[i]["IM_AddInStock"].ToString();
                objPurchase.VoucherId__IM_VoucherId = Convert.ToInt64(dtbl.Rows[i]["IM_VoucherId"].ToString());
                objPurchase.PymtDays__IM_PymtDays = Convert.ToInt32(dtbl.Rows[i]["IM_PymtDays"].ToString());
                objPurchase.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(dtbl.Rows[i]["IM_NetPymtDays"].ToString());
                objPurchase.PaymentRemarks__IM_PaymentRemarks = dtbl.Rows[i]["IM_PaymentRemarks"].ToString();
                // ChallanIds is kept as text. When the column is empty, the property is left
                // untouched rather than set to an empty string.
                if (dtbl.Rows[i]["IM_ChallanIds"] != null && dtbl.Rows[i]["IM_ChallanIds"].ToString() != "")
                {
                    objPurchase.ChallanId__IM_ChallanIds = dtbl.Rows[i]["IM_ChallanIds"].ToString();
                }
                if (dtbl.Rows[i]["IM_SComm"] != null && dtbl.Rows[i]["IM_SComm"].ToString() != "")
                {
                    objPurchase.SComm__IM_SComm = Convert.ToDouble(dtbl.Rows[i]["IM_SComm"].ToString());
                }
                objPurchase.SCommType__IM_SCommType = dtbl.Rows[i]["IM_SCommType"].ToString();
                objPurchase.Paid__IM_Paid = dtbl.Rows[i]["IM_Paid"].ToString();
                objPurchase.Cleared__IM_Cleared = dtbl.Rows[i]["IM_Cleared"].ToString();
                if (dtbl.Rows[i]["IM_AgentCommPer"] != null && dtbl.Rows[i]["IM_AgentCommPer"].ToString() != "")
                {
                    objPurchase.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(dtbl.Rows[i]["IM_AgentCommPer"].ToString());
                }
                objPurchase.DeliverdBy__IM_DeliverdBy = dtbl.Rows[i]["IM_DeliverdBy"].ToString();
                if (dtbl.Rows[i]["IM_DiscPer"] != null && dtbl.Rows[i]["IM_DiscPer"].ToString() != "")
                {
                    objPurchase.DiscPer__IM_DiscPer = Convert.ToDouble(dtbl.Rows[i]["IM_DiscPer"].ToString());
                }
                // Chrg1Amt to Chrg9Amt are separate from the Charges01Amt to Charges15Amt values
                // read above. Each is read from its own column and parsed without a guard.
                objPurchase.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Chrg1Amt"].ToString());
                objPurchase.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Chrg2Amt"].ToString());
                objPurchase.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Chrg3Amt"].ToString());
                objPurchase.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Chrg4Amt"].ToString());
                objPurchase.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Chrg5Amt"].ToString());
                objPurchase.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Chrg6Amt"].ToString());
                objPurchase.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Chrg7Amt"].ToString());
                objPurchase.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Chrg8Amt"].ToString());
                objPurchase.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Chrg9Amt"].ToString());

                objPurchase.RcvdChallan__IM_RcvdChallan = dtbl.Rows[i]["IM_RcvdChallan"].ToString();
                // OrderId is guarded, so a NULL IM_OrderId leaves the property at its default
                // instead of throwing.
                if (dtbl.Rows[i]["IM_OrderId"] != null && dtbl.Rows[i]["IM_OrderId"].ToString() != "")
                {
                    objPurchase.OrderId__IM_OrderId = Convert.ToInt64(dtbl.Rows[i]["IM_OrderId"].ToString());
                }

                // The object is passed by ref along with "New", "Jobwork" and false. Because a new
                // object is built on each iteration, any replacement the call makes affects only
                // this row. The progress value is set after the call, so it stays one below the
                // number of rows saved so far.
                ObjPurchaseDL.Save_JobworkToVoucher_WithCharges(ref objPurchase, "New", "Jobwork", false);
                progressBar1.Value = i;

            }
            // This reports dtbl.Rows.Count, the number of rows loaded, and is reached only if
            // every row converted and saved without an exception. For three rows it shows "Record
            // Update Successfully...3".
            MessageBox.Show("Record Update Successfully..." + dtbl.Rows.Count.ToString());
            // The bar is reset after the message is dismissed, so the next click starts from an
            // empty bar.
            progressBar1.Value = 0;
        }
    }
}
