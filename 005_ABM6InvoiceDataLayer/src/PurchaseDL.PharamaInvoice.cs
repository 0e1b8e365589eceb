/*
 * Loads one purchase invoice, with its customer's city and received and pending amounts, and
 * writes a report row for it. Read_Invoice_Pharama joins the purchase master row with the
 * customer's account_detail row and copies every column into a Purchase object. It adds the
 * received and pending figures from Read_TotalReceived_AmountBy_InvoiceId, then lets
 * Read_Transaction_Data_Invoice add to that same object. Print_InvoiceList takes such an object,
 * copies its received and pending figures and master data into an rpt_invoice, and saves it
 * through ObjAmiDL. Both methods use fields of the partial class (cn, objCmp, oGlobal,
 * LogMessage); on failure each shows and logs the error, then returns null or 0.
 */
using ABM6_Account.Defination;
using LorraTor;
using ABM6_Voucher.Defination;
using Weldano;
using MySql.Data.MySqlClient;
using System;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;
using ABM6_Challan.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        #region Search Invoice

        /// <summary>
        /// Returns the invoice whose IM_Id equals Id, a default-filled Purchase when no row
        /// matches, or null when any step throws.
        /// </summary>
        public ABM6_Invoice.Defination.Purchase Read_Invoice_Pharama(long Id)
        {
            try
            {
                // cn is assigned here but declared elsewhere in the partial class, so this call
                // replaces whatever connection that field held before.
                cn = objCmp.ConnectForReader(0);
                Defination.Purchase objInvoice = new ABM6_Invoice.Defination.Purchase();

                // Id is a long, so it adds only digits and a sign to the SQL text. The join keeps
                // only invoices whose IM_CustId has a matching account_detail row, so an invoice
                // without one reads as not found.
                string cmdText = "select  P.*,AD.AD_City City  from purchase_master P ,account_detail AD where P.IM_Id=" + Id + " AND P.IM_CustId = AD.AD_AccId";
                MySqlCommand cmd = new MySqlCommand(cmdText, cn);

                MySqlDataReader dr = cmd.ExecuteReader();
                // Every matching row writes into the same object, so if several rows match, the
                // last one wins. With no rows the loop is skipped, and a default Purchase still
                // goes on to the transaction read and is returned.
                while (dr.Read())
                {
                    objInvoice.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    objInvoice.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    objInvoice.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    objInvoice.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    objInvoice.Type__IM_Type = dr["IM_Type"].ToString();

                    // The indexer returns DBNull rather than null, so the empty-string test skips
                    // a NULL column and leaves the property at its default. Only the tax type,
                    // invoice type, the five dates and the two tax account ids get this guard.
                    if (dr["IM_TaxTypeId"] != null && dr["IM_TaxTypeId"].ToString() != "")
                    {
                        objInvoice.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dr["IM_TaxTypeId"].ToString());
                    }
                    if (dr["IM_InvoiceTypeId"] != null && dr["IM_InvoiceTypeId"].ToString() != "")
                    {
                        objInvoice.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(dr["IM_InvoiceTypeId"].ToString());
                    }

                    objInvoice.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    objInvoice.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    objInvoice.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());

                    // Dates are parsed from their string form with Convert.ToDateTime, so the
                    // parse follows the current culture's date format.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        objInvoice.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }

                    objInvoice.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();

                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {
                        objInvoice.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    objInvoice.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();

                    if (dr["IM_OrderDate"] != null && dr["IM_OrderDate"].ToString() != "")
                    {
                        objInvoice.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                    }
                    objInvoice.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();

                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        objInvoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    objInvoice.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();

                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        objInvoice.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    objInvoice.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    objInvoice.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    objInvoice.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    objInvoice.NoOFBale__IM_NoOfBale = Convert.ToInt32(dr["IM_NoOfBale"].ToString());
                    objInvoice.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    objInvoice.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    // Each id that has a name property (party, customer, supplier, agent, haste
                    // and rate list) is passed to GetAgentName right after it is read, while the
                    // reader is still open.
                    objInvoice.PartyNameCustomer = GetAgentName(objInvoice.PartyId__IM_CPartyId);

                    objInvoice.CustomerId__IM_CustId = Convert.ToInt32(dr["IM_CustId"].ToString());
                    objInvoice.CustName = GetAgentName(objInvoice.CustomerId__IM_CustId);
                    // City comes from the AD_City alias of the joined account_detail row, that is,
                    // the row whose AD_AccId equals the invoice's IM_CustId.
                    objInvoice.City = dr["City"].ToString();

                    objInvoice.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    objInvoice.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    objInvoice.PartyNameSupplier = GetAgentName(objInvoice.SuppPartyId__IM_SPartyId);

                    objInvoice.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    objInvoice.SuppName = GetAgentName(objInvoice.SuppId__IM_SuppId);

                    objInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());

                    if (dr["IM_Tax1AccId"] != null && dr["IM_Tax1AccId"].ToString() != "")
                    {
                        objInvoice.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(dr["IM_Tax1AccId"].ToString());
                    }
                    if (dr["IM_Tax2AccId"] != null && dr["IM_Tax2AccId"].ToString() != "")
                    {
                        objInvoice.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(dr["IM_Tax2AccId"].ToString());
                    }
                    objInvoice.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    objInvoice.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    objInvoice.AgentName = GetAgentName(objInvoice.AgentId__IM_AgentId);
                    objInvoice.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    objInvoice.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    objInvoice.HasteName = GetAgentName(objInvoice.HasteId__IM_HasteId);
                    objInvoice.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    objInvoice.RateListId__IM_RateListId = Convert.ToInt32(dr["IM_RateListId"].ToString());
                    objInvoice.RateName = GetAgentName(objInvoice.RateListId__IM_RateListId);
                    objInvoice.From__IM_From = dr["IM_From"].ToString();
                    objInvoice.To__IM_To = dr["IM_To"].ToString();
                    objInvoice.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    objInvoice.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    objInvoice.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    objInvoice.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    objInvoice.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    objInvoice.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    objInvoice.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    objInvoice.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    objInvoice.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    objInvoice.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    objInvoice.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    objInvoice.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    // Amounts are read as double, while descriptions and percentage columns stay
                    // as strings exactly as stored. The order is TotalAmt01, charges 1 to 5,
                    // TotalAmt02, tax 1 to 5, TotalAmt03, charges 6 to 10, TotalAmt04, tax 6 to
                    // 10, TotalAmt05, charges 11 to 15, TotalAmt06, round-off and bill amount.
                    objInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    objInvoice.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    objInvoice.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    objInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    objInvoice.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    objInvoice.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    objInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    objInvoice.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    objInvoice.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    objInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    objInvoice.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    objInvoice.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    objInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    objInvoice.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    objInvoice.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    objInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    objInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    objInvoice.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    objInvoice.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    objInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    objInvoice.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    objInvoice.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    objInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    objInvoice.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    objInvoice.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    objInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    objInvoice.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    objInvoice.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    objInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    objInvoice.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    objInvoice.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    objInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    objInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    objInvoice.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    objInvoice.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    objInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    objInvoice.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    objInvoice.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    objInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    objInvoice.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    objInvoice.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    objInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    objInvoice.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    objInvoice.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    objInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    objInvoice.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    objInvoice.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    objInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    objInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                    objInvoice.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    objInvoice.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    objInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    objInvoice.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    objInvoice.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    objInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    objInvoice.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    objInvoice.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    objInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    objInvoice.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    objInvoice.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    objInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    objInvoice.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    objInvoice.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    objInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    objInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    objInvoice.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    objInvoice.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    objInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    objInvoice.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    objInvoice.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    objInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    objInvoice.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    objInvoice.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    objInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    objInvoice.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    objInvoice.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    objInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    objInvoice.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    objInvoice.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    objInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    objInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    objInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    objInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());

                    ABM6_reference.referenceM objR = new ABM6_reference.referenceM(objCmp, oGlobal);
                    // The received figures come from a separate lookup keyed by invoice id and
                    // type, so IM_Id and IM_Type must already be set above. This lookup runs once
                    // per matching row.
                    objR = Read_TotalReceived_AmountBy_InvoiceId(objInvoice.Id__IM_Id, objInvoice.Type__IM_Type);
                    objInvoice.ReceivedAmount = objR.Amount__R_Amt;
                    objInvoice.ReceivedDate = objR.Date__R_Date;
                    objInvoice.ReceivedClear = objR.Clear__R_Clear;
                    // Pending is bill minus received; for example, a bill of 1180.00 with 500.00
                    // received gives 680.00. The result is negative when more has been received
                    // than billed.
                    objInvoice.PendingAmount = objInvoice.BillAmt__IM_BillAmt - objInvoice.ReceivedAmount;

                    objInvoice.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    // The voucher id is read as Int64, unlike the other ids, which are Int32.
                    objInvoice.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    objInvoice.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    objInvoice.DiscPer__IM_DiscPer = Convert.ToDouble(dr["IM_DiscPer"].ToString());
                    objInvoice.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    // The challan ids column is kept as the raw stored string, with no splitting
                    // or conversion.
                    objInvoice.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    objInvoice.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    objInvoice.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                }
                // The reader is closed before the transaction read. MySqlConnection allows only
                // one open reader at a time, so any further query on this connection needs it
                // closed first.
                dr.Close();

                // This call uses the requested Id rather than IM_Id, so it runs even when no
                // master row was found. Because it receives the invoice by ref, what it adds lands
                // on the same object that is returned.
                Read_Transaction_Data_Invoice(ref objInvoice, Id);


                return objInvoice;
            }
            catch (Exception ex)
            {
                // The message names the class and method and carries the exception's message and
                // source, so a log entry points back to this read.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Any failure gives the caller null, including a bad value in a single column, so
                // callers must check the result before use.
                return null;
            }
        }



        #endregion

        #region Print Invoice

        /// <summary>
        /// Builds one rpt_invoice report row from an invoice that is already loaded and saves it.
        /// It returns 1 on success, or 0 after any exception has been shown and logged. OriginalDup
        /// and WithAddress are copied onto the row as given.
        /// </summary>
        public int Print_InvoiceList(ABM6_Invoice.Defination.Purchase ObjInvoice, string OriginalDup, char WithAddress, string SectionType)
        {
            try
            {
                //---------------Saving Report Data-----------------
                AmiData objRpt = new AmiData(); //rpt_invoice
                ABM6_Quote.Defination.rpt_invoice cls = new ABM6_Quote.Defination.rpt_invoice();

                int MAxCounter = 0;
                // SectionType is compared exactly and is case-sensitive. "Invoice" reads the
                // SalesInvoiceList counter, "Challan" and "Transport" both read ChallanList,
                // "InvoiceList" is fixed at 1, and any other text leaves 0. A null SectionType
                // throws at the first ToString and the method returns 0.
                if (SectionType.ToString() == "Invoice")
                {
                    MAxCounter = Read_MaxCounter_ForReport("SalesInvoiceList");
                }
                else if (SectionType.ToString() == "Challan")
                {
                    MAxCounter = Read_MaxCounter_ForReport("ChallanList");
                }
                else if (SectionType.ToString() == "Transport")
                {
                    MAxCounter = Read_MaxCounter_ForReport("ChallanList");
                }
                else if (SectionType.ToString() == "InvoiceList")
                {
                    MAxCounter = 1;
                }

                cls = new ABM6_Quote.Defination.rpt_invoice();
                // The received amount goes into both the rate field and ReceivedAmount, and the
                // pending amount into both the subtotal field and PendingAmount.
                cls.Rate__IT_Rate = ObjInvoice.ReceivedAmount;
                cls.SubTotal__IT_SubTotal = ObjInvoice.PendingAmount;
                cls.ReceivedAmount = ObjInvoice.ReceivedAmount;
                cls.PendingAmount = ObjInvoice.PendingAmount;
                // The entry date field carries the invoice's received date from the receipt
                // lookup, not IM_EntryDate.
                cls.EntryDate__IM_EntryDate = ObjInvoice.ReceivedDate;

                // Master fields are copied after the received figures are set. If Print_MasterData
                // writes any of those same properties, its values replace the ones above.
                Print_MasterData(ref cls, ref ObjInvoice);
                // A null OriginalDup throws on ToString, and the method then returns 0 without
                // saving.
                cls.OriinalDuplicate__IM_OriginalDup = OriginalDup.ToString();
                cls.Visible__IM_Visible = WithAddress;

                // The row is marked New before saving and is handed to ObjAmiDL.Save through the
                // AmiData variable.
                cls.SaveFlag = "New";
                objRpt = cls;
                // Save's result is converted to a long. If it can't be converted, the method
                // throws and returns 0, even though Save has already run.
                long i = Convert.ToInt64(ObjAmiDL.Save(objRpt));
                return 1;
            }
            catch (Exception ex)
            {
                // Same message format as the read method, so print failures are logged under this
                // class and method name.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }







        #endregion



    }
}
