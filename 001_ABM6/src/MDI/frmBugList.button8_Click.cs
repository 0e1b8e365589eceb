/*
 * Two button handlers on this form rewrite stored data through MySQL. button8_Click first calls
 * Update_ChargesId and copies the first two tax account ids into the sixth and seventh tax account
 * columns. It then loads every 'SR' invoice into a BaseInvoice object, deletes all 'SR' vouchers,
 * and saves each invoice again through Program.ObjInvoiceDL, moving progressBar1 as it goes.
 * button9_Click runs UnClear_Roll for the current year. UnClear_Roll sets S_Cleared back to 'F' on
 * the 'P' stock rows of cleared rolls that have no 'I' or 'PR' rows. Every step reassigns the
 * form's shared cn field from Program.MyCmp2.ConnectForReader instead of keeping one connection.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace ABM_6.MDI
{
    public partial class frmBugList : Form
    {
        /// <summary>
        /// The order of steps matters. The tax column copy must come before the select so the
        /// loaded objects carry the copied ids. All rows must be parsed before the delete, and the
        /// delete must come before the saves.
        /// </summary>
        void button8_Click(object sender, EventArgs e)
        {

            // Update_ChargesId runs before anything else here, so any change it makes to
            // invoice_master is already in place when the rows are selected below.
            Update_ChargesId();
            string Qry1 = "";

            // The update has no WHERE clause, so it changes every invoice_master row, not only
            // 'SR' ones. For example, a row with IM_Tax1AccId 12 and IM_Tax2AccId 15 ends with
            // IM_Tax06AccId 12 and IM_Tax07AccId 15.
            Qry1 = " update invoice_master set IM_Tax06AccId = IM_Tax1AccId ,IM_Tax07AccId=IM_Tax2AccId; ";


            // cn is the form's shared connection field and is replaced with a new
            // ConnectForReader(0) result before each database step.
            cn = Program.MyCmp2.ConnectForReader(0);
            MySqlCommand cmd12 = new MySqlCommand(Qry1, cn);
            // The update runs before the rows are loaded below.
            cmd12.ExecuteNonQuery();


            cn = Program.MyCmp2.ConnectForReader(0);
            // dtblg holds the 'SR' rows. It is read twice: once to build the objects and once for
            // the final row count in the message.
            System.Data.DataTable dtblg = new System.Data.DataTable();
            // The rows are loaded into memory in one go, so the voucher saves below do
            // not affect which rows this run processes.
            Qry1 = "  select * from invoice_master where IM_Suffix = 'SR';";
            MySqlDataAdapter dadg = new MySqlDataAdapter(Qry1, cn);
            dadg.Fill(dtblg);


            // The range runs from 0 to the row count, and the save loop sets Value to i, which
            // stays in that range. With 3 rows the bar shows 0, 1 and 2 and never reaches 3 before
            // it is reset. With no rows the save loop does not run.
            progressBar1.Maximum = dtblg.Rows.Count;
            progressBar1.Minimum = 0;
            // invoices gets one object per row of dtblg, in the order the select returned them,
            // and the save loop walks it in that same order.
            System.Collections.Generic.List<ABM6_Invoice.BaseInvoice> invoices = new System.Collections.Generic.List<ABM6_Invoice.BaseInvoice>();
            
            
            

            for (int i = 0; i < dtblg.Rows.Count; i++)
            {

                long _IM_Id = long.Parse(dtblg.Rows[i]["IM_Id"].ToString());


                ABM6_Invoice.BaseInvoice ObjInv = new ABM6_Invoice.BaseInvoice();

                // Each numeric column is converted from its string form. Convert.ToInt64 and
                // Convert.ToInt32 throw FormatException on text that is not a whole number, and
                // OverflowException on a value outside the target type.
                ObjInv.Id__IM_Id = Convert.ToInt64(dtblg.Rows[i]["IM_Id"].ToString());
                ObjInv.MacId__IM_MacId = Convert.ToInt32(dtblg.Rows[i]["IM_MacId"].ToString());
                ObjInv.RecordId__IM_RecId = Convert.ToInt32(dtblg.Rows[i]["IM_RecId"].ToString());
                ObjInv.UserId__IM_UserId = Convert.ToInt32(dtblg.Rows[i]["IM_UserId"].ToString());
                // Text columns are copied with ToString, so a NULL text column becomes an empty
                // string, not null.
                ObjInv.Type__IM_Type = dtblg.Rows[i]["IM_Type"].ToString();
                ObjInv.Year__IM_Year = dtblg.Rows[i]["IM_Year"].ToString();

                // Nullable columns are guarded this way because a DBNull value converts to an
                // empty string. When the column is empty, the object keeps its default value.
                // Columns read without this guard must hold a number. An empty value makes Convert
                // throw FormatException, which ends the whole run before any voucher is
                // deleted below.
                if (dtblg.Rows[i]["IM_TaxTypeId"] != (null) && dtblg.Rows[i]["IM_TaxTypeId"].ToString() != "")
                {
                    ObjInv.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dtblg.Rows[i]["IM_TaxTypeId"].ToString());
                }

                if (dtblg.Rows[i]["IM_InvoiceTypeId"] != (null) && dtblg.Rows[i]["IM_InvoiceTypeId"].ToString() != "")
                {
                    ObjInv.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(dtblg.Rows[i]["IM_InvoiceTypeId"].ToString());
                }

                ObjInv.Prefix__IM_Prefix = dtblg.Rows[i]["IM_Prefix"].ToString();
                ObjInv.Suffix__IM_Suffix = dtblg.Rows[i]["IM_Suffix"].ToString();
                // IM_InvNo is read without the empty-value guard, so a NULL here stops the whole
                // run.
                ObjInv.InvNo__IM_InvNo = Convert.ToInt32(dtblg.Rows[i]["IM_InvNo"].ToString());

                if (dtblg.Rows[i]["IM_Date"] != (null) && dtblg.Rows[i]["IM_Date"].ToString() != "")
                {
                    ObjInv.Date__IM_Date = Convert.ToDateTime(dtblg.Rows[i]["IM_Date"].ToString());
                }

                if (dtblg.Rows[i]["IM_DeliverDate"] != (null) && dtblg.Rows[i]["IM_DeliverDate"].ToString() != "")
                {
                    ObjInv.DeliverDate__IM_DeliverDate = Convert.ToDateTime(dtblg.Rows[i]["IM_DeliverDate"].ToString());
                }

                if (dtblg.Rows[i]["IM_CommFlag"] != (null) && dtblg.Rows[i]["IM_CommFlag"].ToString() != "")
                {
                    // char.Parse needs a string of exactly one character. A one-letter flag such
                    // as "T" works, but a longer value throws FormatException.
                    ObjInv.CommFlag__IM_CommFlag = char.Parse(dtblg.Rows[i]["IM_CommFlag"].ToString());
                }
                ObjInv.InvoiceNumber__IM_InvoiceNo = dtblg.Rows[i]["IM_InvoiceNo"].ToString();

                if (dtblg.Rows[i]["IM_EntryDate"] != (null) && dtblg.Rows[i]["IM_EntryDate"].ToString() != "")
                {
                    ObjInv.EntryDate__IM_EntryDate = Convert.ToDateTime(dtblg.Rows[i]["IM_EntryDate"].ToString());
                }
                ObjInv.OrderNo__IM_OrderNo = dtblg.Rows[i]["IM_OrderNo"].ToString();

                if (dtblg.Rows[i]["IM_OrderDate"] != (null) && dtblg.Rows[i]["IM_OrderDate"].ToString() != "")
                {
                    ObjInv.OrderDate__IM_OrderDate = Convert.ToDateTime(dtblg.Rows[i]["IM_OrderDate"].ToString());
                }
                ObjInv.ChallanNo__IM_ChallanNo = dtblg.Rows[i]["IM_ChallanNo"].ToString();

                if (dtblg.Rows[i]["IM_ChallanDate"] != (null) && dtblg.Rows[i]["IM_ChallanDate"].ToString() != "")
                {
                    ObjInv.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dtblg.Rows[i]["IM_ChallanDate"].ToString());
                }
                ObjInv.LRNo__IM_LRNo = dtblg.Rows[i]["IM_LRNo"].ToString();

                if (dtblg.Rows[i]["IM_LRDate"] != (null) && dtblg.Rows[i]["IM_LRDate"].ToString() != "")
                {
                    ObjInv.LRDate__IM_LRDate = Convert.ToDateTime(dtblg.Rows[i]["IM_LRDate"].ToString());
                }
                ObjInv.CustRefNo__IM_CustRefNo = dtblg.Rows[i]["IM_CustRefNo"].ToString();
                ObjInv.OtherRef__IM_OtherRef = dtblg.Rows[i]["IM_OtherRef"].ToString();
                ObjInv.BaleNo__IM_BaleNo = dtblg.Rows[i]["IM_BaleNo"].ToString();
                // IM_NoOfBale is converted as an Int32, so a NULL or decimal value such as "2.5"
                // throws.
                ObjInv.NoOFBale__IM_NoOfBale = Convert.ToInt32(dtblg.Rows[i]["IM_NoOfBale"].ToString());
                ObjInv.CashCredit__IM_CashCredit = dtblg.Rows[i]["IM_CashCredit"].ToString();

                // The party, customer, supplier and sales account ids below all have to hold
                // numbers for every 'SR' row.
                ObjInv.PartyId__IM_CPartyId = Convert.ToInt32(dtblg.Rows[i]["IM_CPartyId"].ToString());
                ObjInv.CustomerId__IM_CustId = Convert.ToInt32(dtblg.Rows[i]["IM_CustId"].ToString());
                ObjInv.CustomerAdd__IM_CustAdd = dtblg.Rows[i]["IM_CustAdd"].ToString();
                ObjInv.SuppId__IM_SuppId = Convert.ToInt32(dtblg.Rows[i]["IM_SuppId"].ToString());
                ObjInv.SalesAccId__IM_SalesAccId = Convert.ToInt32(dtblg.Rows[i]["IM_SalesAccId"].ToString());

                // The two tax account ids are guarded and keep the object's default when empty.
                // Their copies in IM_Tax06AccId and IM_Tax07AccId are read further down without a
                // guard.
                if (dtblg.Rows[i]["IM_Tax1AccId"] != (null) && dtblg.Rows[i]["IM_Tax1AccId"].ToString() != "")
                {
                    ObjInv.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(dtblg.Rows[i]["IM_Tax1AccId"].ToString());
                }

                if (dtblg.Rows[i]["IM_Tax2AccId"] != (null) && dtblg.Rows[i]["IM_Tax2AccId"].ToString() != "")
                {
                    ObjInv.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(dtblg.Rows[i]["IM_Tax2AccId"].ToString());
                }

                ObjInv.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dtblg.Rows[i]["IM_SalesDrAccId"].ToString());
                ObjInv.AgentId__IM_AgentId = Convert.ToInt32(dtblg.Rows[i]["IM_AgentId"].ToString());
                ObjInv.TransportId__IM_TransportId = Convert.ToInt32(dtblg.Rows[i]["IM_TransportId"].ToString());
                ObjInv.SubAgentId__IM_SubAgentId = Convert.ToInt32(dtblg.Rows[i]["IM_SubAgentId"].ToString());
                ObjInv.HasteId__IM_HasteId = Convert.ToInt32(dtblg.Rows[i]["IM_HasteId"].ToString());
                ObjInv.SalesManId__IM_SalesManId = Convert.ToInt32(dtblg.Rows[i]["IM_SalesManId"].ToString());
                ObjInv.TransportName__IM_Transport = dtblg.Rows[i]["IM_Transport"].ToString();
                ObjInv.PackedBy__IM_PackedBy = dtblg.Rows[i]["IM_PackedBy"].ToString();
                ObjInv.From__IM_From = dtblg.Rows[i]["IM_From"].ToString();
                ObjInv.To__IM_To = dtblg.Rows[i]["IM_To"].ToString();
                ObjInv.DeliveryAt__IM_DeliveryAt = dtblg.Rows[i]["IM_DeliveryAt"].ToString();
                ObjInv.Freight__IM_Freight = dtblg.Rows[i]["IM_Freight"].ToString();
                ObjInv.Weight__IM_Weight = dtblg.Rows[i]["IM_Weight"].ToString();
                ObjInv.Courier__IM_Courier = dtblg.Rows[i]["IM_Courier"].ToString();
                ObjInv.Insurance__IM_Insurance = dtblg.Rows[i]["IM_Insurance"].ToString();
                ObjInv.Rno__IM_RNo = dtblg.Rows[i]["IM_Rno"].ToString();
                ObjInv.Remarks1__IM_Remarks1 = dtblg.Rows[i]["IM_Remarks1"].ToString();
                ObjInv.Remarks2__IM_Remarks2 = dtblg.Rows[i]["IM_Remarks2"].ToString();
                ObjInv.Remarks3__IM_Remarks3 = dtblg.Rows[i]["IM_Remarks3"].ToString();
                ObjInv.Note1__IM_Note1 = dtblg.Rows[i]["IM_Note1"].ToString();
                ObjInv.Note2__IM_Note2 = dtblg.Rows[i]["IM_Note2"].ToString();
                ObjInv.Note3__IM_Note3 = dtblg.Rows[i]["IM_Note3"].ToString();
                ObjInv.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dtblg.Rows[i]["IM_TotalAmt01"].ToString());



                // Charge slots 01 to 05 each carry a description, a percentage kept as text and an
                // amount parsed as a double. Only the amount can throw on empty input.
                ObjInv.Charges01Desc__IM_Charges01Desc = dtblg.Rows[i]["IM_Charges01Desc"].ToString();
                ObjInv.Charges01Perc__IM_Charges01Perc = dtblg.Rows[i]["IM_Charges01Perc"].ToString();
                ObjInv.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dtblg.Rows[i]["IM_Charges01Amt"].ToString());
                ObjInv.Charges02Desc__IM_Charges02Desc = dtblg.Rows[i]["IM_Charges02Desc"].ToString();
                ObjInv.Charges02Perc__IM_Charges02Perc = dtblg.Rows[i]["IM_Charges02Perc"].ToString();
                ObjInv.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dtblg.Rows[i]["IM_Charges02Amt"].ToString());
                ObjInv.Charges03Desc__IM_Charges03Desc = dtblg.Rows[i]["IM_Charges03Desc"].ToString();
                ObjInv.Charges03Perc__IM_Charges03Perc = dtblg.Rows[i]["IM_Charges03Perc"].ToString();
                ObjInv.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dtblg.Rows[i]["IM_Charges03Amt"].ToString());
                ObjInv.Charges04Desc__IM_Charges04Desc = dtblg.Rows[i]["IM_Charges04Desc"].ToString();
                ObjInv.Charges04Perc__IM_Charges04Perc = dtblg.Rows[i]["IM_Charges04Perc"].ToString();
                ObjInv.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dtblg.Rows[i]["IM_Charges04Amt"].ToString());
                ObjInv.Charges05Desc__IM_Charges05Desc = dtblg.Rows[i]["IM_Charges05Desc"].ToString();
                ObjInv.Charges05Perc__IM_Charges05Perc = dtblg.Rows[i]["IM_Charges05Perc"].ToString();
                ObjInv.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dtblg.Rows[i]["IM_Charges05Amt"].ToString());




                // Tax slots 01 to 05 follow the same pattern as the charge slots: description and
                // percentage as text, amount as a double.
                ObjInv.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dtblg.Rows[i]["IM_TotalAmt02"].ToString());
                ObjInv.Tax01Desc__IM_Tax01Desc = dtblg.Rows[i]["IM_Tax01Desc"].ToString();
                ObjInv.Tax01Perc__IM_Tax01Perc = dtblg.Rows[i]["IM_Tax01Perc"].ToString();
                ObjInv.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dtblg.Rows[i]["IM_Tax01Amt"].ToString());
                ObjInv.Tax02Desc__IM_Tax02Desc = dtblg.Rows[i]["IM_Tax02Desc"].ToString();
                ObjInv.Tax02Perc__IM_Tax02Perc = dtblg.Rows[i]["IM_Tax02Perc"].ToString();
                ObjInv.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dtblg.Rows[i]["IM_Tax02Amt"].ToString());
                ObjInv.Tax03Des__IM_Tax03Desc = dtblg.Rows[i]["IM_Tax03Desc"].ToString();
                ObjInv.Tax03Perc__IM_Tax03Perc = dtblg.Rows[i]["IM_Tax03Perc"].ToString();
                ObjInv.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dtblg.Rows[i]["IM_Tax03Amt"].ToString());
                ObjInv.Tax04Desc__IM_Tax04Desc = dtblg.Rows[i]["IM_Tax04Desc"].ToString();
                ObjInv.Tax04Perc__IM_Tax04Perc = dtblg.Rows[i]["IM_Tax04Perc"].ToString();
                ObjInv.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dtblg.Rows[i]["IM_Tax04Amt"].ToString());
                ObjInv.Tax05Desc__IM_Tax05Desc = dtblg.Rows[i]["IM_Tax05Desc"].ToString();
                ObjInv.Tax05Perc__IM_Tax05Perc = dtblg.Rows[i]["IM_Tax05Perc"].ToString();
                ObjInv.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dtblg.Rows[i]["IM_Tax05Amt"].ToString());




                // Charge slots 06 to 10 sit between the running totals IM_TotalAmt03 and
                // IM_TotalAmt04.
                ObjInv.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dtblg.Rows[i]["IM_TotalAmt03"].ToString());
                ObjInv.Charges06Desc__IM_Charges06Desc = dtblg.Rows[i]["IM_Charges06Desc"].ToString();
                ObjInv.Charges06Perc__IM_Charges06Perc = dtblg.Rows[i]["IM_Charges06Perc"].ToString();
                ObjInv.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dtblg.Rows[i]["IM_Charges06Amt"].ToString());
                ObjInv.Charges07Desc__IM_Charges07Desc = dtblg.Rows[i]["IM_Charges07Desc"].ToString();
                ObjInv.Charges07Perc__IM_Charges07Perc = dtblg.Rows[i]["IM_Charges07Perc"].ToString();
                ObjInv.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dtblg.Rows[i]["IM_Charges07Amt"].ToString());
                ObjInv.Charges08Desc__IM_Charges08Desc = dtblg.Rows[i]["IM_Charges08Desc"].ToString();
                ObjInv.Charges08Perc__IM_Charges08Perc = dtblg.Rows[i]["IM_Charges08Perc"].ToString();
                ObjInv.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dtblg.Rows[i]["IM_Charges08Amt"].ToString());
                ObjInv.Charges09Desc__IM_Charges09Desc = dtblg.Rows[i]["IM_Charges09Desc"].ToString();
                ObjInv.Charges09Perc__IM_Charges09Perc = dtblg.Rows[i]["IM_Charges09Perc"].ToString();
                ObjInv.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dtblg.Rows[i]["IM_Charges09Amt"].ToString());
                ObjInv.Charges10Desc__IM_Charges10Desc = dtblg.Rows[i]["IM_Charges10Desc"].ToString();
                ObjInv.Charges10Perc__IM_Charges10Perc = dtblg.Rows[i]["IM_Charges10Perc"].ToString();
                ObjInv.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dtblg.Rows[i]["IM_Charges10Amt"].ToString());
                ObjInv.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dtblg.Rows[i]["IM_TotalAmt04"].ToString());
                // Tax slots 06 to 10 are read the same way. The object members for their
                // descriptions start with a lower-case "tax".
                ObjInv.tax06Desc__IM_Tax06Desc = dtblg.Rows[i]["IM_Tax06Desc"].ToString();
                ObjInv.Tax06Perc__IM_Tax06Perc = dtblg.Rows[i]["IM_Tax06Perc"].ToString();
                ObjInv.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dtblg.Rows[i]["IM_Tax06Amt"].ToString());
                ObjInv.tax07Desc__IM_Tax07Desc = dtblg.Rows[i]["IM_Tax07Desc"].ToString();
                ObjInv.Tax07Perc__IM_Tax07Perc = dtblg.Rows[i]["IM_Tax07Perc"].ToString();
                ObjInv.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dtblg.Rows[i]["IM_Tax07Amt"].ToString());
                ObjInv.tax08Desc__IM_Tax08Desc = dtblg.Rows[i]["IM_Tax08Desc"].ToString();
                ObjInv.Tax08Perc__IM_Tax08Perc = dtblg.Rows[i]["IM_Tax08Perc"].ToString();
                ObjInv.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dtblg.Rows[i]["IM_Tax08Amt"].ToString());
                ObjInv.tax09Desc__IM_Tax09Desc = dtblg.Rows[i]["IM_Tax09Desc"].ToString();
                ObjInv.Tax09Perc__IM_Tax09Perc = dtblg.Rows[i]["IM_Tax09Perc"].ToString();
                ObjInv.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dtblg.Rows[i]["IM_Tax09Amt"].ToString());
                ObjInv.tax10Desc__IM_Tax10Desc = dtblg.Rows[i]["IM_Tax10Desc"].ToString();
                ObjInv.Tax10Perc__IM_Tax10Perc = dtblg.Rows[i]["IM_Tax10Perc"].ToString();
                ObjInv.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dtblg.Rows[i]["IM_Tax10Amt"].ToString());




                // Charge slots 11 to 15 are followed by IM_TotalAmt06, the round-off amount and
                // its account, and the bill amount.
                ObjInv.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dtblg.Rows[i]["IM_TotalAmt05"].ToString());
                ObjInv.Charges11Desc__IM_Charges11Desc = dtblg.Rows[i]["IM_Charges11Desc"].ToString();
                ObjInv.Charges11Perc__IM_Charges11Perc = dtblg.Rows[i]["IM_Charges11Perc"].ToString();
                ObjInv.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dtblg.Rows[i]["IM_Charges11Amt"].ToString());
                ObjInv.Charges12Desc__IM_Charges12Desc = dtblg.Rows[i]["IM_Charges12Desc"].ToString();
                ObjInv.Charges12Perc__IM_Charges12Perc = dtblg.Rows[i]["IM_Charges12Perc"].ToString();
                ObjInv.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dtblg.Rows[i]["IM_Charges12Amt"].ToString());
                ObjInv.Charges13Desc__IM_Charges13Desc = dtblg.Rows[i]["IM_Charges13Desc"].ToString();
                ObjInv.Charges13Perc__IM_Charges13Perc = dtblg.Rows[i]["IM_Charges13Perc"].ToString();
                ObjInv.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dtblg.Rows[i]["IM_Charges13Amt"].ToString());
                ObjInv.Charges14Desc__IM_Charges14Desc = dtblg.Rows[i]["IM_Charges14Desc"].ToString();
                ObjInv.Charges14Perc__IM_Charges14Perc = dtblg.Rows[i]["IM_Charges14Perc"].ToString();
                ObjInv.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dtblg.Rows[i]["IM_Charges14Amt"].ToString());
                ObjInv.Charges15Desc__IM_Charges15Desc = dtblg.Rows[i]["IM_Charges15Desc"].ToString();
                ObjInv.Charges15Perc__IM_Charges15Perc = dtblg.Rows[i]["IM_Charges15Perc"].ToString();
                ObjInv.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dtblg.Rows[i]["IM_Charges15Amt"].ToString());
                ObjInv.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dtblg.Rows[i]["IM_TotalAmt06"].ToString());
                ObjInv.RoundOff__IM_RndOff = Convert.ToDouble(dtblg.Rows[i]["IM_RndOff"].ToString());
                // The round-off account id and every charge and tax account id below are parsed as
                // Int64 without a guard, so each of these 26 columns needs a numeric value.
                ObjInv.RndOffAccId__IM_RndOffAccId = Convert.ToInt64(dtblg.Rows[i]["IM_RndOffAccId"].ToString());
                ObjInv.BillAmt__IM_BillAmt = Convert.ToDouble(dtblg.Rows[i]["IM_BillAmt"].ToString());
                // Charge account ids 01 to 15 are read one by one, in the same order as their
                // slots.
                ObjInv.Charges01AccId__IM_Charges01AccId = Convert.ToInt64(dtblg.Rows[i]["IM_Charges01AccId"].ToString());
                ObjInv.Charges02AccId__IM_Charges02AccId = Convert.ToInt64(dtblg.Rows[i]["IM_Charges02AccId"].ToString());
                ObjInv.Charges03AccId__IM_Charges03AccId = Convert.ToInt64(dtblg.Rows[i]["IM_Charges03AccId"].ToString());
                ObjInv.Charges04AccId__IM_Charges04AccId = Convert.ToInt64(dtblg.Rows[i]["IM_Charges04AccId"].ToString());
                ObjInv.Charges05AccId__IM_Charges05AccId = Convert.ToInt64(dtblg.Rows[i]["IM_Charges05AccId"].ToString());
                ObjInv.Charges06AccId__IM_Charges06AccId = Convert.ToInt64(dtblg.Rows[i]["IM_Charges06AccId"].ToString());
                ObjInv.Charges07AccId__IM_Charges07AccId = Convert.ToInt64(dtblg.Rows[i]["IM_Charges07AccId"].ToString());
                ObjInv.Charges08AccId__IM_Charges08AccId = Convert.ToInt64(dtblg.Rows[i]["IM_Charges08AccId"].ToString());
                ObjInv.Charges09AccId__IM_Charges09AccId = Convert.ToInt64(dtblg.Rows[i]["IM_Charges09AccId"].ToString());
                ObjInv.Charges10AccId__IM_Charges10AccId = Convert.ToInt64(dtblg.Rows[i]["IM_Charges10AccId"].ToString());
                ObjInv.Charges11AccId__IM_Charges11AccId = Convert.ToInt64(dtblg.Rows[i]["IM_Charges11AccId"].ToString());
                ObjInv.Charges12AccId__IM_Charges12AccId = Convert.ToInt64(dtblg.Rows[i]["IM_Charges12AccId"].ToString());
                ObjInv.Charges13AccId__IM_Charges13AccId = Convert.ToInt64(dtblg.Rows[i]["IM_Charges13AccId"].ToString());
                ObjInv.Charges14AccId__IM_Charges14AccId = Convert.ToInt64(dtblg.Rows[i]["IM_Charges14AccId"].ToString());
                ObjInv.Charges15AccId__IM_Charges15AccId = Convert.ToInt64(dtblg.Rows[i]["IM_Charges15AccId"].ToString());
                ObjInv.Tax01AccId__IM_Tax01AccId = Convert.ToInt64(dtblg.Rows[i]["IM_Tax01AccId"].ToString());
                ObjInv.Tax02AccId__IM_Tax02AccId = Convert.ToInt64(dtblg.Rows[i]["IM_Tax02AccId"].ToString());
                ObjInv.Tax03AccId__IM_Tax03AccId = Convert.ToInt64(dtblg.Rows[i]["IM_Tax03AccId"].ToString());
                ObjInv.Tax04AccId__IM_Tax04AccId = Convert.ToInt64(dtblg.Rows[i]["IM_Tax04AccId"].ToString());
                ObjInv.Tax05AccId__IM_Tax05AccId = Convert.ToInt64(dtblg.Rows[i]["IM_Tax05AccId"].ToString());
                // These two values are the ones written by the update at the top of the method,
                // because the select ran after it.
                ObjInv.Tax06AccId__IM_Tax06AccId = Convert.ToInt64(dtblg.Rows[i]["IM_Tax06AccId"].ToString());
                ObjInv.Tax07AccId__IM_Tax07AccId = Convert.ToInt64(dtblg.Rows[i]["IM_Tax07AccId"].ToString());
                ObjInv.Tax08AccId__IM_Tax08AccId = Convert.ToInt64(dtblg.Rows[i]["IM_Tax08AccId"].ToString());
                ObjInv.Tax09AccId__IM_Tax09AccId = Convert.ToInt64(dtblg.Rows[i]["IM_Tax09AccId"].ToString());
                ObjInv.Tax10AccId__IM_Tax10AccId = Convert.ToInt64(dtblg.Rows[i]["IM_Tax10AccId"].ToString());
                ObjInv.PackinCharges__IM_PackingCharges = Convert.ToDouble(dtblg.Rows[i]["IM_PackingCharges"].ToString());
                ObjInv.AddInStock__IM_AddInStock = dtblg.Rows[i]["IM_AddInStock"].ToString();
                // IM_VoucherId is copied into the object together with every other field that is
                // passed to the save below.
                ObjInv.VoucherId__IM_VoucherId = Convert.ToInt64(dtblg.Rows[i]["IM_VoucherId"].ToString());
                ObjInv.PymtDays__IM_PymtDays = Convert.ToInt32(dtblg.Rows[i]["IM_PymtDays"].ToString());
                ObjInv.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(dtblg.Rows[i]["IM_NetPymtDays"].ToString());
                ObjInv.PaymentRemarks__IM_PaymentRemarks = dtblg.Rows[i]["IM_PaymentRemarks"].ToString();


                // IM_ChallanIds is kept as text. When it is empty, the object keeps its default
                // value instead of receiving an empty string.
                if (dtblg.Rows[i]["IM_ChallanIds"] != (null) && dtblg.Rows[i]["IM_ChallanIds"].ToString() != "")
                {
                    ObjInv.ChallanId__IM_ChallanIds = dtblg.Rows[i]["IM_ChallanIds"].ToString();
                }

                // The commission and discount values are guarded and become doubles only when the
                // column is non-empty. IM_SCommType and the other text columns next to them are
                // copied as they are.
                if (dtblg.Rows[i]["IM_SComm"] != (null) && dtblg.Rows[i]["IM_SComm"].ToString() != "")
                {
                    ObjInv.SComm__IM_SComm = Convert.ToDouble(dtblg.Rows[i]["IM_SComm"].ToString());
                }

               

                ObjInv.SCommType__IM_SCommType = dtblg.Rows[i]["IM_SCommType"].ToString();
                ObjInv.Paid__IM_Paid = dtblg.Rows[i]["IM_Paid"].ToString();
                ObjInv.Cleared__IM_Cleared = dtblg.Rows[i]["IM_Cleared"].ToString();

                if (dtblg.Rows[i]["IM_AgentCommPer"] != (null) && dtblg.Rows[i]["IM_AgentCommPer"].ToString() != "")
                {
                    ObjInv.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(dtblg.Rows[i]["IM_AgentCommPer"].ToString());
                }
                ObjInv.DeliverdBy__IM_DeliverdBy = dtblg.Rows[i]["IM_DeliverdBy"].ToString();

                if (dtblg.Rows[i]["IM_DiscPer"] != (null) && dtblg.Rows[i]["IM_DiscPer"].ToString() != "")
                {
                    ObjInv.DiscPer__IM_DiscPer = Convert.ToDouble(dtblg.Rows[i]["IM_DiscPer"].ToString());
                }

                // The nine IM_ChrgNAmt amounts are a separate set from the fifteen charge slots
                // and must also be numeric.
                ObjInv.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dtblg.Rows[i]["IM_Chrg1Amt"].ToString());
                ObjInv.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dtblg.Rows[i]["IM_Chrg2Amt"].ToString());
                ObjInv.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(dtblg.Rows[i]["IM_Chrg3Amt"].ToString());
                ObjInv.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(dtblg.Rows[i]["IM_Chrg4Amt"].ToString());
                ObjInv.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(dtblg.Rows[i]["IM_Chrg5Amt"].ToString());
                ObjInv.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(dtblg.Rows[i]["IM_Chrg6Amt"].ToString());
                ObjInv.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(dtblg.Rows[i]["IM_Chrg7Amt"].ToString());
                ObjInv.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(dtblg.Rows[i]["IM_Chrg8Amt"].ToString());
                ObjInv.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(dtblg.Rows[i]["IM_Chrg9Amt"].ToString());
                ObjInv.RcvdChallan__IM_RcvdChallan = dtblg.Rows[i]["IM_RcvdChallan"].ToString();
                // IM_OrderId is the last guarded column. When it is empty, the object keeps its
                // default order id.
                if (dtblg.Rows[i]["IM_OrderId"] != (null) && dtblg.Rows[i]["IM_OrderId"].ToString() != "")
                {
                    ObjInv.OrderId__IM_OrderId = Convert.ToInt64(dtblg.Rows[i]["IM_OrderId"].ToString());
                }




                invoices.Add(ObjInv);
            }

            // Every 'SR' voucher is removed once all rows have been read, because each
            // sales-return invoice is saved again below as a "New" voucher. Running this twice
            // gives one set of vouchers, not two. No transaction wraps the delete and the saves, so
            // if a save fails further down, the vouchers for that invoice and all later ones stay
            // deleted until the button is run again.
            Qry1 = "Delete from vouchers where V_EntryType in ('SR') ;";
            // The delete gets its own fresh connection from ConnectForReader(0), just like the
            // earlier update.
            cn = Program.MyCmp2.ConnectForReader(0);
            MySqlCommand cmdDel = new MySqlCommand(Qry1, cn);
            cmdDel.ExecuteNonQuery();

            // By this point every row has been parsed, so a FormatException can no longer stop the
            // run halfway through the saves.
            for (int i = 0; i < invoices.Count; i++)
            {
                // The list element is copied into a local so it can be passed by ref. If the save
                // assigns a new object to ObjInv, the list still holds the old reference.
                ABM6_Invoice.BaseInvoice ObjInv = invoices[i];

                // Each call gets the "New" mode string and true for every invoice, so all of them
                // are saved the same way.
                Program.ObjInvoiceDL.Save_SalesReturnToVoucher_WithCharges(ref ObjInv, "New", true);

                 // The bar is updated inside the loop, once per saved invoice.
                 progressBar1.Value =i;
            }


            // The count shown is the number of rows loaded from dtblg. It equals the number saved
            // only when no save threw.
            MessageBox.Show("Record Update Successfully..." + dtblg.Rows.Count.ToString());

            // The reset to 0 runs only after the message box is closed, because MessageBox.Show
            // blocks until then.
            progressBar1.Value = 0;

        }

        /// <summary>
        /// Runs the roll un-clearing for the current year. Any exception is shown as a message
        /// instead of being passed on.
        /// </summary>
        void button9_Click(object sender, EventArgs e)
        {

           
            
            // An exception thrown inside UnClear_Roll skips the "Done" message and shows the
            // exception text instead. Updates already made by then stay in place.
            try
            {

                // Program.CurrentYear is passed as text and is only used to filter the update
                // inside UnClear_Roll.
                string Year = Program.CurrentYear;

               
                // UnClear_Roll shows its own counter message first, so on success the user sees
                // two message boxes in a row.
                UnClear_Roll("I", Year, 0);
                MessageBox.Show("Done");

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

      /// <summary>
      /// For every stock row marked cleared with S_Rcvdstock 0, this method counts the 'I' and 'PR'
      /// rows with the same roll number and item. When that count is zero, it sets S_Cleared to 'F'
      /// on the 'P' rows for that roll and item in the given year. Prefix and Month are accepted
      /// but never used in the queries below.
      /// </summary>
      public void UnClear_Roll(string Prefix, string Year, int Month)
        {
            // This call passes 1 to ConnectForReader, not 0 as in button8_Click. The same cn is
            // then used for both the select and the per-row commands.
            cn = Program.MyCmp2.ConnectForReader(1);
            
            string Qry="";            
            DataTable dt = new DataTable();

            // The select has no year or voucher type filter. A roll with several cleared rows
            // appears several times, so its count query and update run once for each of those
            // rows.
            Qry += "   select S_RollNo,S_ItemId,S_Cleared from stock_master   where S_Cleared = 'T'  and S_Rcvdstock =0 ";     

            MySqlDataAdapter da = new MySqlDataAdapter(Qry, cn);
            // Fill reads the whole result into dt before the loop starts, so cn is free for the
            // count and update commands run inside the loop.
            da.Fill(dt);

            // counter goes up once for each dt row whose roll has no 'I' or 'PR' rows. It counts
            // the times the update was run, not the rows the update changed.
            int counter = 0;

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Roll number and item id are kept as strings and passed as parameters, so their
                // values never become part of the SQL text.
                string RollNo =  dt.Rows[i]["S_RollNo"].ToString();
                string ItemId = dt.Rows[i]["S_ItemId"].ToString();

                // This count spans all years, while the update below only touches rows in the
                // given year.
                string s = " select count(*) from stock_master  where S_VoucherType in ('I','PR') "+
                            " and S_RollNo = @RollNo and S_ItemId = @ItemId";



                MySqlCommand cmd = new MySqlCommand(s, cn);
                cmd.Parameters.AddWithValue("@RollNo", RollNo);
                cmd.Parameters.AddWithValue("@ItemId", ItemId);

                // ExecuteScalar returns the count(*) result, which is turned into text and then
                // parsed back into an int.
                int i1 = int.Parse(cmd.ExecuteScalar().ToString());

                // When the count is zero, no 'I' or 'PR' row exists for this roll and item in any
                // year.
                if(i1 ==0)
                {

                    string s1 = "";

                    // Only 'P' rows in the given year change. For example, if roll R1 of item 5
                    // has no 'I' or 'PR' rows but its 'P' row lies in another year, nothing is
                    // updated and counter still goes up. Running the update again for a duplicate
                    // dt row writes the same 'F'.
                    s1 = "  UPDATE stock_master  SET S_Cleared = 'F'  where S_VoucherType in ('P') ";
                    // The trailing newline after the semicolon is only whitespace at the end of
                    // the statement.
                    s1 += " and  S_RollNo = @RollNo and S_ItemId = @ItemId and S_year = @Year;" + Environment.NewLine;

                    MySqlCommand cmd1 = new MySqlCommand(s1, cn);
                    cmd1.Parameters.AddWithValue("@RollNo", RollNo);
                    cmd1.Parameters.AddWithValue("@ItemId", ItemId);
                    cmd1.Parameters.AddWithValue("@Year", Year);
                    cmd1.ExecuteNonQuery();

                    counter++;

                }
               



            }
            // The message reports counter, so repeated rows for the same roll raise the number
            // shown even though the stored result is the same.
            MessageBox.Show("Done and Counter is " + counter.ToString());

        }


    }
}
