/*
 * Reads invoice headers, each joined with its customer account name, for a date range and a suffix
 * value, with optional filters on account, invoice number and bill amount, and maps each row into
 * an Invoice. Two import methods write lists of invoices through ObjAmiDL.Save one at a time.
 * Before each save they mark the invoice as new, stamp the current machine id from oGlobal and
 * fill the amount in words from the bill amount. The non-GST variant also saves each invoice's
 * item rows, then posts the invoice to a sales voucher, to reference records unless it is a cash
 * sale, and to stock. In every method an exception is caught once around the whole body, shown in
 * a message box and logged, so one bad row or invoice ends the work.
 */
using MySql.Data.MySqlClient;
using LorraTor;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using ABM6_Item.Defination;
using System.Collections.Generic;
using System;
using System.Reflection;
using System.Linq;
using ABM6_Invoice.Defination;
using Weldano;
using ABM6_Account.Defination;
using ABM6_Reference.Defination;
using ABM6_Challan.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        #region ReadAllInvoiceListforRsm
        /// <summary>
        /// Builds the SQL text piece by piece. The join, the suffix match and the date range are
        /// always present, while each other filter is appended only when its field holds a value.
        /// It then reads every matching row into a new Invoice and returns the list in date order,
        /// or null if anything fails.
        /// </summary>
        public List<Invoice> ReadAllInvoiceListforRsm(InvoiceFilter ObjInvoiceFilter, string flag)
        {
            // Declared outside the try so the catch block can still close a reader left open by a
            // failed row.
            MySqlDataReader dr = null;
            try
            {
                // The result is kept in a class member rather than a local and is what the command
                // below runs on.
                cn = objCmp.ConnectForReader(0);
                List<Invoice> AllInvoice = new List<Invoice>();
                string s = "";

                // Both dates are written as yyyy-MM-dd and the time of day is dropped, matching
                // the date() comparison built further down.
                string dt1 = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string dt2 = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                // The account name is aliased as CustName so the row loop can read it by that name
                // alongside the IM_ columns.
                s = "select  IM.*,  AM.AM_Accname CustName  ";

                s += " from invoice_master IM  ";

                // The comma join plus the where condition below acts as an inner join: an invoice
                // whose IM_CustId has no account_master row is not returned.
                s = s + " ,account_master AM  ";

                s = s + " where  IM.IM_CustId = AM.AM_AccId ";

                // The suffix is bound as a parameter. A null flag is sent as an empty string, so
                // it matches only rows whose suffix is empty, not rows where the column is NULL.
                s = s + "   and  IM.IM_Suffix  = @flag ";

                // The filter type is compared by its text. The same CustId value filters IM_CustId
                // for "Customer" and IM_AgentId for "Agent". Any other type adds no account
                // filter, and a CustId of 0 also means every account.
                if (ObjInvoiceFilter.FilterAccType.ToString() == "Customer")
                {
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        s += " and  IM.IM_CustId=" + ObjInvoiceFilter.CustId;
                    }
                }
                else if (ObjInvoiceFilter.FilterAccType.ToString() == "Agent")
                {
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        s += " and  IM.IM_AgentId=" + ObjInvoiceFilter.CustId;
                    }
                }
                // An empty invoice number adds no condition. The @InvoiceNo parameter is still
                // bound later either way, and it has no effect when the text does not use it.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    s = s + " and  IM.IM_InvoiceNo = @InvoiceNo";
                }
                // -1 means no bound, and both bounds are inclusive. For example, AmountFrom 1000
                // with AmountTo -1 appends only "IM_BillAmt >= 1000", so every bill of 1000 or
                // more passes.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    s = s + " and  IM.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    s = s + " and  IM.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                }


                // date() strips the time from IM_Date, so an invoice entered late on the end date
                // still falls inside BETWEEN, which includes both ends.
                s = s + "  and   date(IM.IM_Date) BETWEEN ('" + dt1 + "') and ('" + dt2 + "')";

                // Rows with the same date come out in invoice-number order.
                s += " Order By  IM.IM_Date, IM.IM_InvNo";

                MySqlCommand cmd = new MySqlCommand(s, cn);
                cmd.Parameters.AddWithValue("@flag", flag ?? "");
                cmd.Parameters.AddWithValue("@InvoiceNo", ObjInvoiceFilter.InvoiceNo.ToString());
                // The reader uses the connection opened above and is closed after every row
                // has been read, or when an error ends the read.
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    Invoice aInvoice = new Invoice();

                    // Numeric columns go through ToString and then a conversion. A NULL column
                    // becomes "", which makes the conversion throw, and the catch then returns
                    // null for the whole list rather than skipping the row.
                    aInvoice.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    aInvoice.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    aInvoice.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    aInvoice.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    aInvoice.Type__IM_Type = dr["IM_Type"].ToString();
                    aInvoice.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    aInvoice.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    aInvoice.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    // A NULL date reads as an empty string, so this check leaves the property at
                    // its default instead of letting Convert.ToDateTime throw.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                        aInvoice.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    aInvoice.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                        aInvoice.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    aInvoice.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    aInvoice.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                        aInvoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    aInvoice.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                        aInvoice.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    aInvoice.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    aInvoice.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    aInvoice.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    // int.Parse behaves like the Convert calls here: it throws on an empty string,
                    // so a NULL bale count also ends the read.
                    aInvoice.NoOFBale__IM_NoOfBale = int.Parse(dr["IM_NoOfBale"].ToString());
                    aInvoice.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    aInvoice.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    aInvoice.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());
                    aInvoice.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    aInvoice.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    aInvoice.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    aInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    aInvoice.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    aInvoice.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    // Comes from the account_master alias, not from invoice_master, so it holds
                    // the customer's account name as the join found it.
                    aInvoice.CustName = dr["CustName"].ToString();
                    aInvoice.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    aInvoice.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    aInvoice.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    aInvoice.From__IM_From = dr["IM_From"].ToString();
                    aInvoice.To__IM_To = dr["IM_To"].ToString();
                    aInvoice.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    aInvoice.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    aInvoice.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    aInvoice.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    aInvoice.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    aInvoice.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    aInvoice.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    aInvoice.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    aInvoice.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    aInvoice.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    aInvoice.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    aInvoice.Note3__IM_Note3 = dr["IM_Note3"].ToString();

                    // Amounts are grouped as a running total followed by five description, percent
                    // and amount sets. The percent columns stay strings, while totals and amounts
                    // are parsed to double.
                    aInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    aInvoice.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    aInvoice.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    aInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    aInvoice.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    aInvoice.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    aInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    aInvoice.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    aInvoice.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    aInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    aInvoice.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    aInvoice.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    aInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    aInvoice.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    aInvoice.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    aInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());

                    aInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    aInvoice.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    aInvoice.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    aInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    aInvoice.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    aInvoice.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    aInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    aInvoice.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    aInvoice.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    aInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    aInvoice.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    aInvoice.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    aInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    aInvoice.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    aInvoice.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    aInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());

                    aInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    aInvoice.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    aInvoice.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    aInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    aInvoice.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    aInvoice.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    aInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    aInvoice.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    aInvoice.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    aInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    aInvoice.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    aInvoice.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    aInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    aInvoice.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    aInvoice.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    aInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());

                    aInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                    aInvoice.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    aInvoice.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    aInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    aInvoice.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    aInvoice.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    aInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    aInvoice.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    aInvoice.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    aInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    aInvoice.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    aInvoice.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    aInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    aInvoice.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    aInvoice.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    aInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());

                    aInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    aInvoice.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    aInvoice.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    aInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    aInvoice.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    aInvoice.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    aInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    aInvoice.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    aInvoice.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    aInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    aInvoice.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    aInvoice.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    aInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    aInvoice.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    aInvoice.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    aInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());

                    aInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    // Round-off and bill amount are read like the other amounts. A NULL value in
                    // either throws, just as it does for the totals above.
                    aInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    aInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    if (dr["IM_OrderDate"] != null && dr["IM_OrderDate"].ToString() != "")
                        aInvoice.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                    aInvoice.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    aInvoice.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    aInvoice.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    aInvoice.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    // An empty or NULL challan id list leaves the property at its default instead
                    // of setting it to an empty string.
                    if (dr["IM_ChallanIds"] != null && dr["IM_ChallanIds"].ToString() != "")

                        aInvoice.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    aInvoice.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    aInvoice.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                    aInvoice.PackedBy__IM_PackedBy = dr["IM_PackedBy"].ToString();
                    aInvoice.DeliverdBy__IM_DeliverdBy = dr["IM_DeliverdBy"].ToString();

                    AllInvoice.Add(aInvoice);

                }
                // Closed before returning so the connection is free for the next command. The
                // catch below covers the same need when an error occurs.
                dr.Close();
                return AllInvoice;
            }
            catch (Exception ex)
            {
                // Produces text such as "Err ~ InvoiceDL ~ ReadAllInvoiceListforRsm() : <message>
                // Source : <source>", using the runtime type name and the name of the current
                // method.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name +
                  "()  :   " + ex.Message + " Source : " + ex.Source + "";

                // The message box blocks until the user dismisses it, and only then is the message
                // written to the exception log.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                if (dr != null && !dr.IsClosed)
                    dr.Close();
                // Returns null, not an empty list, so callers must tell a failed read apart from a
                // read that found no invoices.
                return null;
            }

        }
        #endregion

        #region SaveFromAccessToSql_InvoiceMaster
        /// <summary>
        /// Saves each invoice header in list order, without item rows, voucher, reference or stock
        /// postings. An exception stops the loop, so the invoices after the failing one are not
        /// saved.
        /// </summary>
        public void SaveFromAccessToSql_InvoiceMaster(List<Invoice> LstInvoice)
        {
            try
            {
                for (int i = 0; i < LstInvoice.Count; i++)
                {
                    AmiData AD = new AmiData();
                    // Each invoice is flagged as new and takes the current machine id, replacing
                    // whatever id came from the source data.
                    LstInvoice[i].SaveFlag = "New";
                    LstInvoice[i].MacId__IM_MacId = oGlobal.MacId;

                    // Recomputes the amount in words from BillAmt with an empty second argument,
                    // so the stored words always follow the bill amount being saved.
                    LstInvoice[i].AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(LstInvoice[i].BillAmt__IM_BillAmt, "");
                    // The Invoice is handed to the save call through an AmiData variable; the
                    // AmiData created at the top of the loop is replaced here.
                    AD = LstInvoice[i];
                    int RetvalForInveMaster = ObjAmiDL.Save(AD);


                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name +
               "()  :   " + ex.Message + " Source : " + ex.Source + "";

                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        #endregion

        /// <summary>
        /// For each invoice it saves the header, then its item rows, then the voucher, the
        /// reference records for non-cash sales, and the stock entries, in that order. An exception
        /// ends the whole loop: later invoices are not processed, and later steps for the current
        /// invoice are skipped.
        /// </summary>
        public void SaveFromAccessToSql_InvoiceMaster_NotGST(List<BaseInvoice> LstInvoice)
        {
            try
            {
                for (int i = 0; i < LstInvoice.Count; i++)
                {
                    Invoice Obj = new Invoice();
                    // Every element must be an Invoice at run time, or the cast throws and the
                    // catch ends the loop. Obj and the list entry are the same object, so changes
                    // made through either one are seen by both.
                    Obj = (Invoice)LstInvoice[i];

                    AmiData AD = new AmiData();
                    // These fields are set before any save, so the header, voucher and stock steps
                    // below all see the new flag and the current machine id.
                    LstInvoice[i].SaveFlag = "New";
                    LstInvoice[i].MacId__IM_MacId = oGlobal.MacId;

                    // As in the GST import, the amount in words is derived from the bill amount
                    // just before the header is saved.
                    LstInvoice[i].AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(LstInvoice[i].BillAmt__IM_BillAmt, "");
                    AD = LstInvoice[i];
                    int RetvalForInveMaster = ObjAmiDL.Save(AD);

                    // Item rows are saved only after their header. The detail list must not be
                    // null, and an empty list simply saves no rows.
                    Invoice InvoiceMaster = (Invoice)LstInvoice[i];
                    for (int b = 0; b < InvoiceMaster.InvoiceItemDetail.Count; b++)
                    {
                        // Each item row is marked new on its own, because the header's flag is not
                        // passed on to its items.
                        InvoiceMaster.InvoiceItemDetail[b].SaveFlag = "New";
                        AD = InvoiceMaster.InvoiceItemDetail[b];
                        RetvalForInveMaster = ObjAmiDL.Save(AD);
                    }


                    // BInvoice refers to the same invoice. It is passed by ref, so a reassignment
                    // inside the called method changes only this local and not the list entry.
                    BaseInvoice BInvoice = new BaseInvoice();
                    BInvoice = LstInvoice[i];
                    // The voucher is posted with "New" and the "Sales" type. This happens after
                    // the header and items are saved, and before the reference and stock steps.
                    Save_InvoiceToVoucher_2019(ref BInvoice, "New", false, "Sales");
                    // The comparison is exact and case-sensitive, so only the value "Cash" skips
                    // the reference records, and any other text creates them.
                    if (Obj.CashCredit__IM_CashCredit != "Cash")
                        Save_InvoiceToreference(ref BInvoice, "New");

                    // Stock is posted last, using Obj, the Invoice-typed view of the same object.
                    Save_InvoiceToStockMaster(ref Obj, "New", false);
                }
            }
            catch (Exception ex)
            {
                // Uses the same message format as the read method, with this method's name, and
                // the message box is dismissed before the log write.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name +
               "()  :   " + ex.Message + " Source : " + ex.Source + "";

                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
    }
}
