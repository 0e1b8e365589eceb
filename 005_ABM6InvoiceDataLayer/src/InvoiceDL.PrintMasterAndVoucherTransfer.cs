/*
 * Copies a saved invoice into the report object used for printing, and rebuilds the accounting
 * vouchers for this machine's invoices. Print_MasterData fills an rpt_invoice from an Invoice
 * field by field, looks up display names for each referenced id, chooses the memo caption and
 * writes two amounts out in words. TransferInvoiceVoucher first deletes this machine's type 'I'
 * vouchers, then reads every invoice_master row for the same MacId and passes each one, as a
 * partly filled BaseInvoice, to Save_InvoiceToVoucher_2019. Both methods report failures through a
 * message box and the exception log instead of throwing.
 */
namespace ABM6_Invoice.DataLayer
{
    using ABM6_Account;
    using ABM6_Challan.Defination;
    using ABM6_Quote.Defination;
    using ABM6_Invoice.Defination;
    using LorraTor;
    using Weldano;
    using MySql.Data.MySqlClient;
    using System;
    using System.Reflection;
    using System.Windows.Forms;

    public partial class InvoiceDL
    {
        /// <summary>
        /// Fills objIP from ObjInvoice and returns nothing; the result is the changed objIP. Fields
        /// with a matching id are paired with a name got from GetAgentName, so each name costs one
        /// extra call. Some report fields are set only under a condition, so when objIP is reused
        /// those fields can keep values from an earlier fill.
        /// </summary>
        public void Print_MasterData(ref rpt_invoice objIP, ref Invoice ObjInvoice)
        {
            try
            {
                Account agt = new Account();
                objIP.Id__IM_Id = ObjInvoice.Id__IM_Id;
                // MacId comes from the running session in oGlobal, not from the invoice, so the
                // report always carries the current machine's id.
                objIP.MacId__IM_MacId = this.oGlobal.MacId;
                objIP.RecordId__IM_RecId = ObjInvoice.RecordId__IM_RecId;
                objIP.UserId__IM_UserId = ObjInvoice.UserId__IM_UserId;
                // The report's Type field is filled from the invoice's Prefix value.
                objIP.Type__IM_Type = ObjInvoice.Prefix__IM_Prefix;
                objIP.TaxTypeId__IM_TaxTypeId = ObjInvoice.TaxTypeId__IM_TaxTypeId;
                // Tax type, invoice type, customer, party, sales, tax, debit, agent, sub agent and
                // haste ids all go through the same GetAgentName lookup to get the text shown on
                // the report.
                objIP.TaxTypeName__IM_TaxTypeName = this.GetAgentName(objIP.TaxTypeId__IM_TaxTypeId);
                objIP.InvoiceTypeId__IM_InvoiceTypeId = ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId;
                objIP.InvoiceTypeName__IM_InvoiceTypeName = this.GetAgentName(objIP.InvoiceTypeId__IM_InvoiceTypeId);
                objIP.InvNo__IM_InvNo = ObjInvoice.InvNo__IM_InvNo;
                objIP.InvoiceNumber__IM_InvoiceNo = ObjInvoice.InvoiceNumber__IM_InvoiceNo;
                objIP.Date__IM_Date = ObjInvoice.Date__IM_Date;
                objIP.OrderNo__IM_OrderNo = ObjInvoice.OrderNo__IM_OrderNo;
                objIP.OrderDate__IM_OrderDate = ObjInvoice.OrderDate__IM_OrderDate;
                objIP.ChallanNo__IM_ChallanNo = ObjInvoice.ChallanNo__IM_ChallanNo;
                objIP.ChallanDate__IM_ChallanDate = ObjInvoice.ChallanDate__IM_ChallanDate;
                objIP.LRNo__IM_LRNo = ObjInvoice.LRNo__IM_LRNo;
                objIP.LRDate__IM_LRDate = ObjInvoice.LRDate__IM_LRDate;
                objIP.CustRefNo__IM_CustRefNo = ObjInvoice.CustRefNo__IM_CustRefNo;
                objIP.OtherRef__IM_OtherRef = ObjInvoice.OtherRef__IM_OtherRef;
                objIP.BaleNo__IM_BaleNo = ObjInvoice.BaleNo__IM_BaleNo;
                // A zero bale count is not copied, so NoOfBale is left as it was instead of
                // showing "0"; for example 3 becomes "3", while 0 leaves the field untouched.
                if (ObjInvoice.NoOFBale__IM_NoOfBale != 0L)
                {
                    objIP.NoOfBale__IM_NoOfBale = ObjInvoice.NoOFBale__IM_NoOfBale.ToString();
                }
                objIP.CashCredit__IM_CashCredit = ObjInvoice.CashCredit__IM_CashCredit;
                // The match is exact and case sensitive: only "Credit" gives the debit memo
                // caption, and every other value, including null, empty or "credit", gives the
                // cash memo caption.
                if (ObjInvoice.CashCredit__IM_CashCredit == "Credit")
                {
                    objIP.CashCreditMemo__IM_CashCreditMemo = "D E B I T - M E M O";
                }
                else
                {
                    objIP.CashCreditMemo__IM_CashCreditMemo = "C A S H - M E M O";
                }
                objIP.CustomerId__IM_CustId = ObjInvoice.CustomerId__IM_CustId;
                objIP.CustomerName__IM_CustName = this.GetAgentName(objIP.CustomerId__IM_CustId);
                // The customer's printing address is taken from the invoice's stored address text
                // as it is, with no lookup.
                objIP.PrintingAddress__IM_PrintingAddress = ObjInvoice.CustomerAdd__IM_CustAdd;
                // City and TinNo are set only for the "Transport-Haste" print type, from the
                // invoice's haste fields; for any other print type those two report fields are not
                // touched.
                if ((ObjInvoice.PrintType != null) && (ObjInvoice.PrintType == "Transport-Haste"))
                {
                    objIP.City__IM_City = ObjInvoice.HasteCity;
                    objIP.TinNo__IM_TinNo = ObjInvoice.HasteTinNo;
                }
                objIP.PartyId__IM_CPartyId = ObjInvoice.PartyId__IM_CPartyId;
                objIP.PartyName__IM_CPartyName = this.GetAgentName(ObjInvoice.PartyId__IM_CPartyId);
                objIP.SalesAccId__IM_SalesAccId = ObjInvoice.SalesAccId__IM_SalesAccId;
                objIP.SalesAccName__IM_SalesAccName = this.GetAgentName(ObjInvoice.SalesAccId__IM_SalesAccId);
                objIP.Tax1AccId__IM_Tax1AccId = ObjInvoice.Tax1AccId__IM_Tax1AccId;
                objIP.Tax1AccName__IM_Tax1AccName = this.GetAgentName(objIP.Tax1AccId__IM_Tax1AccId);
                objIP.Tax2AccId__IM_Tax2AccId = ObjInvoice.Tax2AccId__IM_Tax2AccId;
                objIP.Tax2AccName__IM_Tax2AccName = this.GetAgentName(objIP.Tax2AccId__IM_Tax2AccId);
                objIP.SalesDrAccId__IM_SalesDrAccId = ObjInvoice.SalesDrAccId__IM_SalesDrAccId;
                objIP.SalesDrAccName__IM_SalesDrAccName = this.GetAgentName(ObjInvoice.SalesDrAccId__IM_SalesDrAccId);
                objIP.AgentId__IM_AgentId = ObjInvoice.AgentId__IM_AgentId;
                objIP.AgentName__IM_AgentName = this.GetAgentName(ObjInvoice.AgentId__IM_AgentId);
                objIP.SuppPartyId__IM_SPartyId = ObjInvoice.SuppPartyId__IM_SPartyId;
                // The supplier name is copied from the invoice itself rather than looked up by
                // SuppPartyId like the other names.
                objIP.SuppName__IM_SuppName = ObjInvoice.SuppName;
                objIP.SubAgentId__IM_SubAgentId = ObjInvoice.SubAgentId__IM_SubAgentId;
                objIP.SubAgentName__IM_SubAgentName = this.GetAgentName(ObjInvoice.SubAgentId__IM_SubAgentId);
                objIP.HasteId__IM_HasteId = ObjInvoice.HasteId__IM_HasteId;
                objIP.HasteName__IM_HasteName = this.GetAgentName(ObjInvoice.HasteId__IM_HasteId);
                objIP.TransportName__IM_Transport = ObjInvoice.TransportName__IM_Transport;
                objIP.From__IM_From = ObjInvoice.From__IM_From;
                objIP.To__IM_To = ObjInvoice.To__IM_To;
                // A null DeliveryAt is skipped, so the report keeps its earlier value rather than
                // being set to null.
                if (ObjInvoice.DeliveryAt__IM_DeliveryAt != null)
                {
                    objIP.DeliveryAt__IM_DeliveryAt = ObjInvoice.DeliveryAt__IM_DeliveryAt;
                }
                objIP.Freight__IM_Freight = ObjInvoice.Freight__IM_Freight;
                objIP.Weight__IM_Weight = ObjInvoice.Weight__IM_Weight;
                objIP.Courier__IM_Courier = ObjInvoice.Courier__IM_Courier;
                objIP.Insurance__IM_Insurance = ObjInvoice.Insurance__IM_Insurance;
                objIP.Rno__IM_RNo = ObjInvoice.Rno__IM_RNo;
                objIP.Remarks1__IM_Remarks1 = ObjInvoice.Remarks1__IM_Remarks1;
                objIP.Remarks2__IM_Remarks2 = ObjInvoice.Remarks2__IM_Remarks2;
                objIP.Remarks3__IM_Remarks3 = ObjInvoice.Remarks3__IM_Remarks3;
                objIP.Note1__IM_Note1 = ObjInvoice.Note1__IM_Note1;
                objIP.Note2__IM_Note2 = ObjInvoice.Note2__IM_Note2;
                objIP.Note3__IM_Note3 = ObjInvoice.Note3__IM_Note3;
                // The charge and tax blocks are copied in print order: charges 1 to 5, subtotal 2,
                // taxes 1 to 5, subtotal 3, charges 6 to 10, subtotal 4, taxes 6 to 10, subtotal
                // 5, charges 11 to 15 and subtotal 6. No amount or subtotal is recalculated here;
                // whatever the invoice holds is printed.
                objIP.TotalAmt01__IM_TotalAmt01 = ObjInvoice.TotalAmt01__IM_TotalAmt01;
                objIP.Charges01Desc__IM_Charges01Desc = ObjInvoice.Charges01Desc__IM_Charges01Desc;
                objIP.Charges01Perc__IM_Charges01Perc = ObjInvoice.Charges01Perc__IM_Charges01Perc;
                objIP.Charges01Amt__IM_Charges01Amt = ObjInvoice.Charges01Amt__IM_Charges01Amt;
                objIP.Charges02Desc__IM_Charges02Desc = ObjInvoice.Charges02Desc__IM_Charges02Desc;
                objIP.Charges02Perc__IM_Charges02Perc = ObjInvoice.Charges02Perc__IM_Charges02Perc;
                objIP.Charges02Amt__IM_Charges02Amt = ObjInvoice.Charges02Amt__IM_Charges02Amt;
                objIP.Charges03Desc__IM_Charges03Desc = ObjInvoice.Charges03Desc__IM_Charges03Desc;
                objIP.Charges03Perc__IM_Charges03Perc = ObjInvoice.Charges03Perc__IM_Charges03Perc;
                objIP.Charges03Amt__IM_Charges03Amt = ObjInvoice.Charges03Amt__IM_Charges03Amt;
                objIP.Charges04Desc__IM_Charges04Desc = ObjInvoice.Charges04Desc__IM_Charges04Desc;
                objIP.Charges04Perc__IM_Charges04Perc = ObjInvoice.Charges04Perc__IM_Charges04Perc;
                objIP.Charges04Amt__IM_Charges04Amt = ObjInvoice.Charges04Amt__IM_Charges04Amt;
                objIP.Charges05Desc__IM_Charges05Desc = ObjInvoice.Charges05Desc__IM_Charges05Desc;
                objIP.Charges05Perc__IM_Charges05Perc = ObjInvoice.Charges05Perc__IM_Charges05Perc;
                objIP.Charges05Amt__IM_Charges05Amt = ObjInvoice.Charges05Amt__IM_Charges05Amt;
                objIP.TotalAmt02__IM_TotalAmt02 = ObjInvoice.TotalAmt02__IM_TotalAmt02;
                objIP.Tax01Desc__IM_Tax01Desc = ObjInvoice.Tax01Desc__IM_Tax01Desc;
                objIP.Tax01Perc__IM_Tax01Perc = ObjInvoice.Tax01Perc__IM_Tax01Perc;
                objIP.Tax01Amt__IM_Tax01Amt = ObjInvoice.Tax01Amt__IM_Tax01Amt;
                objIP.Tax02Desc__IM_Tax02Desc = ObjInvoice.Tax02Desc__IM_Tax02Desc;
                objIP.Tax02Perc__IM_Tax02Perc = ObjInvoice.Tax02Perc__IM_Tax02Perc;
                objIP.Tax02Amt__IM_Tax02Amt = ObjInvoice.Tax02Amt__IM_Tax02Amt;
                objIP.Tax03Des__IM_Tax03Desc = ObjInvoice.Tax03Des__IM_Tax03Desc;
                objIP.Tax03Perc__IM_Tax03Perc = ObjInvoice.Tax03Perc__IM_Tax03Perc;
                objIP.Tax03Amt__IM_Tax03Amt = ObjInvoice.Tax03Amt__IM_Tax03Amt;
                objIP.Tax04Desc__IM_Tax04Desc = ObjInvoice.Tax04Desc__IM_Tax04Desc;
                objIP.Tax04Perc__IM_Tax04Perc = ObjInvoice.Tax04Perc__IM_Tax04Perc;
                objIP.Tax04Amt__IM_Tax04Amt = ObjInvoice.Tax04Amt__IM_Tax04Amt;
                objIP.Tax05Desc__IM_Tax05Desc = ObjInvoice.Tax05Desc__IM_Tax05Desc;
                objIP.Tax05Perc__IM_Tax05Perc = ObjInvoice.Tax05Perc__IM_Tax05Perc;
                objIP.Tax05Amt__IM_Tax05Amt = ObjInvoice.Tax05Amt__IM_Tax05Amt;
                objIP.TotalAmt03__IM_TotalAmt03 = ObjInvoice.TotalAmt03__IM_TotalAmt03;
                objIP.Charges06Desc__IM_Charges06Desc = ObjInvoice.Charges06Desc__IM_Charges06Desc;
                objIP.Charges06Perc__IM_Charges06Perc = ObjInvoice.Charges06Perc__IM_Charges06Perc;
                objIP.Charges06Amt__IM_Charges06Amt = ObjInvoice.Charges06Amt__IM_Charges06Amt;
                objIP.Charges07Desc__IM_Charges07Desc = ObjInvoice.Charges07Desc__IM_Charges07Desc;
                objIP.Charges07Perc__IM_Charges07Perc = ObjInvoice.Charges07Perc__IM_Charges07Perc;
                objIP.Charges07Amt__IM_Charges07Amt = ObjInvoice.Charges07Amt__IM_Charges07Amt;
                objIP.Charges08Desc__IM_Charges08Desc = ObjInvoice.Charges08Desc__IM_Charges08Desc;
                objIP.Charges08Perc__IM_Charges08Perc = ObjInvoice.Charges08Perc__IM_Charges08Perc;
                objIP.Charges08Amt__IM_Charges08Amt = ObjInvoice.Charges08Amt__IM_Charges08Amt;
                objIP.Charges09Desc__IM_Charges09Desc = ObjInvoice.Charges09Desc__IM_Charges09Desc;
                objIP.Charges09Perc__IM_Charges09Perc = ObjInvoice.Charges09Perc__IM_Charges09Perc;
                objIP.Charges09Amt__IM_Charges09Amt = ObjInvoice.Charges09Amt__IM_Charges09Amt;
                objIP.Charges10Desc__IM_Charges10Desc = ObjInvoice.Charges10Desc__IM_Charges10Desc;
                objIP.Charges10Perc__IM_Charges10Perc = ObjInvoice.Charges10Perc__IM_Charges10Perc;
                objIP.Charges10Amt__IM_Charges10Amt = ObjInvoice.Charges10Amt__IM_Charges10Amt;
                objIP.TotalAmt04__IM_TotalAmt04 = ObjInvoice.TotalAmt04__IM_TotalAmt04;
                objIP.tax06Desc__IM_Tax06Desc = ObjInvoice.tax06Desc__IM_Tax06Desc;
                objIP.Tax06Perc__IM_Tax06Perc = ObjInvoice.Tax06Perc__IM_Tax06Perc;
                objIP.Tax06Amt__IM_Tax06Amt = ObjInvoice.Tax06Amt__IM_Tax06Amt;
                objIP.tax07Desc__IM_Tax07Desc = ObjInvoice.tax07Desc__IM_Tax07Desc;
                objIP.Tax07Perc__IM_Tax07Perc = ObjInvoice.Tax07Perc__IM_Tax07Perc;
                objIP.Tax07Amt__IM_Tax07Amt = ObjInvoice.Tax07Amt__IM_Tax07Amt;
                objIP.tax08Desc__IM_Tax08Desc = ObjInvoice.tax08Desc__IM_Tax08Desc;
                objIP.Tax08Perc__IM_Tax08Perc = ObjInvoice.Tax08Perc__IM_Tax08Perc;
                objIP.Tax08Amt__IM_Tax08Amt = ObjInvoice.Tax08Amt__IM_Tax08Amt;
                objIP.tax09Desc__IM_Tax09Desc = ObjInvoice.tax09Desc__IM_Tax09Desc;
                objIP.Tax09Perc__IM_Tax09Perc = ObjInvoice.Tax09Perc__IM_Tax09Perc;
                objIP.Tax09Amt__IM_Tax09Amt = ObjInvoice.Tax09Amt__IM_Tax09Amt;
                objIP.tax10Desc__IM_Tax10Desc = ObjInvoice.tax10Desc__IM_Tax10Desc;
                objIP.Tax10Perc__IM_Tax10Perc = ObjInvoice.Tax10Perc__IM_Tax10Perc;
                objIP.Tax10Amt__IM_Tax10Amt = ObjInvoice.Tax10Amt__IM_Tax10Amt;
                objIP.TotalAmt05__IM_TotalAmt05 = ObjInvoice.TotalAmt05__IM_TotalAmt05;
                objIP.Charges11Desc__IM_Charges11Desc = ObjInvoice.Charges11Desc__IM_Charges11Desc;
                objIP.Charges11Perc__IM_Charges11Perc = ObjInvoice.Charges11Perc__IM_Charges11Perc;
                objIP.Charges11Amt__IM_Charges11Amt = ObjInvoice.Charges11Amt__IM_Charges11Amt;
                objIP.Charges12Desc__IM_Charges12Desc = ObjInvoice.Charges12Desc__IM_Charges12Desc;
                objIP.Charges12Perc__IM_Charges12Perc = ObjInvoice.Charges12Perc__IM_Charges12Perc;
                objIP.Charges12Amt__IM_Charges12Amt = ObjInvoice.Charges12Amt__IM_Charges12Amt;
                objIP.Charges13Desc__IM_Charges13Desc = ObjInvoice.Charges13Desc__IM_Charges13Desc;
                objIP.Charges13Perc__IM_Charges13Perc = ObjInvoice.Charges13Perc__IM_Charges13Perc;
                objIP.Charges13Amt__IM_Charges13Amt = ObjInvoice.Charges13Amt__IM_Charges13Amt;
                objIP.Charges14Desc__IM_Charges14Desc = ObjInvoice.Charges14Desc__IM_Charges14Desc;
                objIP.Charges14Perc__IM_Charges14Perc = ObjInvoice.Charges14Perc__IM_Charges14Perc;
                objIP.Charges14Amt__IM_Charges14Amt = ObjInvoice.Charges14Amt__IM_Charges14Amt;
                objIP.Charges15Desc__IM_Charges15Desc = ObjInvoice.Charges15Desc__IM_Charges15Desc;
                objIP.Charges15Perc__IM_Charges15Perc = ObjInvoice.Charges15Perc__IM_Charges15Perc;
                objIP.Charges15Amt__IM_Charges15Amt = ObjInvoice.Charges15Amt__IM_Charges15Amt;
                objIP.TotalAmt06__IM_TotalAmt06 = ObjInvoice.TotalAmt06__IM_TotalAmt06;
                // Round off and bill amount are copied as stored, so the printed total is the
                // saved total even if the lines above would add up differently.
                objIP.RoundOff__IM_RndOff = ObjInvoice.RoundOff__IM_RndOff;
                objIP.BillAmt__IM_BillAmt = ObjInvoice.BillAmt__IM_BillAmt;
                objIP.Chrg8Amt__IM_Chrg8Amt = ObjInvoice.Chrg8Amt__IM_Chrg8Amt;
                // Chrg9Amt is derived, not copied: it is the bill amount less charge 8, for
                // example 11800 - 1800 = 10000. If Chrg8Amt is larger than BillAmt the result is
                // negative and is still passed to the words conversion below.
                objIP.Chrg9Amt__IM_Chrg9Amt = ObjInvoice.BillAmt__IM_BillAmt - ObjInvoice.Chrg8Amt__IM_Chrg8Amt;
                AmiGridView objAmi = new AmiGridView();
                // CurrencyToWord is called statically, and " only /-" is appended to its text to
                // make the amount-in-words line for the bill amount.
                string bStr = AmiGridView.CurrencyToWord(objIP.BillAmt__IM_BillAmt, "") + " only /-";
                objIP.BillAmountInWords__IM_BillAountInWords = bStr;
                bStr = "";
                // The same conversion is applied to the derived Chrg9Amt, and that text is stored
                // in the CustomerAddress2 report field, so a report layout showing that field
                // prints this amount in words.
                bStr = AmiGridView.CurrencyToWord(objIP.Chrg9Amt__IM_Chrg9Amt, "") + " only /-";
                objIP.CustomerAddress2__IM_CustAdd2 = bStr;
                // The remaining fields (stock flag, voucher link, payment terms, challan ids and
                // paid or cleared state) are copied last and unchanged.
                objIP.AddInStock__IM_AddInStock = ObjInvoice.AddInStock__IM_AddInStock;
                objIP.VoucherId__IM_VoucherId = ObjInvoice.VoucherId__IM_VoucherId;
                objIP.PymtDays__IM_PymtDays = ObjInvoice.PymtDays__IM_PymtDays;
                objIP.PaymentRemarks__IM_PaymentRemarks = ObjInvoice.PaymentRemarks__IM_PaymentRemarks;
                objIP.ChallanId__IM_ChallanIds = ObjInvoice.ChallanId__IM_ChallanIds;
                objIP.Paid__IM_Paid = ObjInvoice.Paid__IM_Paid;
                objIP.Cleared__IM_Cleared = ObjInvoice.Cleared__IM_Cleared;
            }
            catch (Exception ex)
            {
                // The exception is handled here and not rethrown, so the caller cannot tell a
                // failed fill from a full one. objIP keeps every field set before the failing line
                // and nothing after it.
                this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds this machine's invoice vouchers in two steps that must stay in this order:
        /// delete the old ones, then save one new voucher per invoice row. The two steps do not run
        /// in one transaction. A failure part way leaves the old vouchers deleted and only the
        /// invoices read before the failure saved again.
        /// </summary>
        public void TransferInvoiceVoucher(long SalesAcId)
        {
            // Declared outside the try so the finally block can close the reader on both the
            // success path and the error path.
            MySqlDataReader DR = null;
            try
            {
                // The delete runs on the connection returned by ConnectForReader(2L), and the read
                // below uses the one returned by ConnectForReader(3L). A MySqlDataReader keeps its
                // connection busy until it is closed, so commands run while rows are still being
                // read must go through another connection.
                this.cn = this.objCmp.ConnectForReader(2L);
                // Only rows with entry type 'I' and this machine's MacId are removed, so vouchers
                // of other entry types and of other machines stay in place.
                string sqlStr = " Delete  from vouchers where V_MacId = @MacId and V_EntryType = 'I'";
                MySqlCommand cmd = new MySqlCommand(sqlStr, this.cn);
                cmd.Parameters.AddWithValue("@MacId", this.oGlobal.MacId);
                cmd.ExecuteNonQuery();
                this.cn = this.objCmp.ConnectForReader(3L);
                // select * reads every invoice row for this machine, but only the columns copied
                // below reach the voucher save.
                cmd = new MySqlCommand("select * from invoice_master where IM_MacId = @MacId", this.cn);
                cmd.Parameters.AddWithValue("@MacId", this.oGlobal.MacId);
                DR = cmd.ExecuteReader();
                // Counts the invoices handed to the save step, for the final message.
                int i = 0;
                while (DR.Read())
                {
                    BaseInvoice InvoiceMasterTmp = new BaseInvoice();
                    // Each value goes through ToString before parsing. A NULL column becomes an
                    // empty string, which makes int.Parse or Convert throw, ends the loop and
                    // reaches the catch block with the earlier rows already saved.
                    InvoiceMasterTmp.Id__IM_Id = Convert.ToInt64(DR["IM_Id"].ToString());
                    InvoiceMasterTmp.MacId__IM_MacId = int.Parse(DR["IM_MacId"].ToString());
                    InvoiceMasterTmp.RecordId__IM_RecId = int.Parse(DR["IM_RecId"].ToString());
                    InvoiceMasterTmp.UserId__IM_UserId = int.Parse(DR["IM_UserId"].ToString());
                    InvoiceMasterTmp.Year__IM_Year = DR["IM_Year"].ToString();
                    InvoiceMasterTmp.Type__IM_Type = DR["IM_Type"].ToString();
                    // A NULL date comes back as DBNull rather than null, and its ToString is
                    // empty, so the empty check is the test that matters here; for such a row
                    // Date__IM_Date is left unset.
                    if ((DR["IM_Date"] != null) && (DR["IM_Date"].ToString() != ""))
                    {
                        InvoiceMasterTmp.Date__IM_Date = Convert.ToDateTime(DR["IM_Date"].ToString());
                    }
                    InvoiceMasterTmp.CashCredit__IM_CashCredit = DR["IM_CashCredit"].ToString();
                    InvoiceMasterTmp.CustomerId__IM_CustId = int.Parse(DR["IM_CustId"].ToString());
                    InvoiceMasterTmp.BillAmt__IM_BillAmt = Convert.ToDouble(DR["IM_BillAmt"].ToString());
                    InvoiceMasterTmp.InvoiceNumber__IM_InvoiceNo = DR["IM_InvoiceNo"].ToString();
                    InvoiceMasterTmp.Type__IM_Type = DR["IM_Type"].ToString();
                    InvoiceMasterTmp.Suffix__IM_Suffix = DR["IM_Suffix"].ToString();
                    InvoiceMasterTmp.Prefix__IM_Prefix = DR["IM_Prefix"].ToString();
                    InvoiceMasterTmp.InvNo__IM_InvNo = int.Parse(DR["IM_InvNo"].ToString());
                    InvoiceMasterTmp.SalesAccId__IM_SalesAccId = Convert.ToInt32(DR["IM_SalesAccId"].ToString());
                    // Each row is saved as "New" with the "Sales" type and the flag set to true,
                    // one call per invoice, while the reader is still open.
                    this.Save_InvoiceToVoucher_2019(ref InvoiceMasterTmp, "New", true, "Sales");
                    i++;
                }
                // Shown only when every row was read and saved without error; the count is joined
                // straight onto the text, so 12 invoices show as "Succesfully.12".
                MessageBox.Show("Record is Transfered Succesfully." + i.ToString());
            }
            catch (Exception ex)
            {
                // Any error ends the whole transfer. It is shown and written to the exception log,
                // but not rethrown, and no count is reported, though i invoices had already been
                // saved.
                this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
            finally
            {
                // The reader is closed even after an exception, which frees its connection for
                // later commands. DR stays null if the failure came before ExecuteReader.
                if (DR != null)
                {
                    DR.Close();
                }
            }
        }
    }
}
