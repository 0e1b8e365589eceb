/*
 * Builds a VAT summary report by reading sales or purchase headers in a date range, joined to
 * their account rows, into rpt_invoice objects and saving them to the report table.
 * ReadAll_ForVatSummary builds the query from its filters, maps each row to a new rpt_invoice and
 * hands the full list to SaveTo_rpt_invoiceForVat once the reader is done. Both methods use the
 * class-level cn, LogMessage, objCmp, oGlobal and ObjAmiDL. The read returns 1 when at least one
 * row was found and passed on for saving, and 0 when no row matched or any exception was caught.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using LorraTor;
using Weldano;
using ABM6_Challan.Defination;
using ABM6_Challan.DataLayer;
using ABM6_Quote.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Type picks the source table and how the invoice number is shown, period and MonthName
        /// choose the report label fields, WithAdd is copied onto every row, and OrderFlag picks
        /// the sort. A TaxId, InvId or AccId of zero or less applies no filter on that column.
        /// </summary>
        public int ReadAll_ForVatSummary(string Type, long TaxId, long InvId, char WithAdd, DateTime FromDate, DateTime ToDate,
           string period, string MonthName, long AccId, string OrderFlag)
        {
            try
            {
                // The reader below runs on this shared connection field, so it is replaced on
                // every call.
                cn = objCmp.ConnectForReader(0);

                // Both dates are formatted as yyyy-MM-dd so they can be written straight into the
                // SQL text as date literals, whatever the current culture is.
                string tD = FromDate.ToString("yyyy-MM-dd");
                string f_D = ToDate.ToString("yyyy-MM-dd");

                List<rpt_invoice> lstInv = new List<rpt_invoice>();

                string sqlRdr = "";
                string TranT = "";

                // Only "I" and "SR" read invoice_master, and any other Type, including unknown
                // ones, reads purchase_master. The IM_Type filter below still uses Type itself.
                if (Type == "I" || Type == "SR")
                    TranT = "invoice_master ";
                else
                    TranT = "purchase_master";

                // The comma join with the WHERE conditions below acts as an inner join, so a
                // header with no matching account_master or account_detail row is left out. A
                // header whose account has several account_detail rows comes back once per detail
                // row.
                sqlRdr = "SELECT  IM.* , AM.*,  AD.* FROM " + TranT + "  IM ,account_master AM ,account_detail AD ";

                sqlRdr = sqlRdr + "   where  IM.im_CustId = AM.Am_AccId and   IM.im_CustId = AD.ad_AccId and   IM.IM_Type = @Type  ";

                // AccId is matched against IM_SalesAccId, not against the customer id used in the
                // join.
                if (AccId > 0)
                {
                    sqlRdr = sqlRdr + " and  IM.IM_SalesAccId =" + AccId;
                }
                if (TaxId > 0)
                {
                    sqlRdr = sqlRdr + " and  IM.IM_TaxTypeId = " + TaxId + "";
                }
                if (InvId > 0)
                {
                    sqlRdr = sqlRdr + "  and  IM.IM_InvoiceTypeId = " + InvId + "";
                }

                // date() drops the time part of IM_Date, and BETWEEN includes both ends. A range
                // from 2024-04-01 to 2024-04-30 therefore takes rows at any time of day on both
                // the first and the last day.
                sqlRdr = sqlRdr + " and date(IM.IM_Date) BETWEEN ('" + tD + "') and ('" + f_D + "')";


                // "D" sorts by date and then invoice number. Any other value, null included, sorts
                // by invoice number and then date, so the saved rows follow that order.
                if (OrderFlag == "D")
                {
                    sqlRdr = sqlRdr + " order by  IM.IM_Date,IM.IM_InvoiceNo";
                }
                else
                {
                    sqlRdr = sqlRdr + " order by  IM.IM_InvoiceNo,IM.IM_Date";
                }

                MySqlCommand mcmd = new MySqlCommand(sqlRdr, cn);
                // Only Type is bound as a parameter. The numeric filters and the dates are already
                // in the command text as literal strings.
                mcmd.Parameters.AddWithValue("@Type", Type);
                // The using covers only the reader, which is disposed once the while loop has read
                // every row.
                using (MySqlDataReader mdr = mcmd.ExecuteReader())
                while (mdr.Read())
                {
                    rpt_invoice r_inv = new rpt_invoice();

                    // The customer name and TIN come from the joined account tables, not from the
                    // header row.
                    r_inv.CustomerName__IM_CustName = mdr["Am_AccName"].ToString();
                    r_inv.TinNo__IM_TinNo = mdr["AD_Tinno"].ToString();
                    // The header prefix is kept in Extra1 so that the sales invoice number below
                    // can be built from it.
                    r_inv.Extra1__IT_Extra1 = mdr["IM_prefix"].ToString();
                    // The match is case-sensitive: only "DATEWISE" fills the From and To range.
                    // Any other period leaves them unset and stores MonthName in Extra3 instead.
                    if (period == "DATEWISE")
                    {
                        // ToShortDateString uses the current culture, so the text depends on the
                        // machine's regional settings.
                        r_inv.From__IM_From = FromDate.ToShortDateString();
                        r_inv.To__IM_To = ToDate.ToShortDateString();
                    }
                    else
                    {
                        r_inv.Extra3__IT_Extra3 = MonthName;
                    }

                    // Unguarded numeric columns are parsed from their string form. A NULL gives an
                    // empty string, Convert then throws, and the catch ends the whole read with a
                    // return of 0.
                    r_inv.Id__IM_Id = Convert.ToInt64(mdr["IM_Id"].ToString());
                    // Every row gets the same oGlobal.MacId value rather than a value from the
                    // query.
                    r_inv.MacId__IM_MacId = oGlobal.MacId;
                    r_inv.RecordId__IM_RecId = Convert.ToInt32(mdr["IM_RecId"].ToString());
                    r_inv.UserId__IM_UserId = Convert.ToInt32(mdr["IM_UserId"].ToString());
                    r_inv.Type__IM_Type = mdr["IM_Type"].ToString();
                    r_inv.InvNo__IM_InvNo = Convert.ToInt32(mdr["IM_InvNo"].ToString());
                    // A NULL column comes back as DBNull, whose ToString is empty, so the
                    // empty-string test is what skips NULL dates and leaves the property at its
                    // default.
                    if (mdr["IM_Date"] != null && mdr["IM_Date"].ToString() != "")
                    {
                        r_inv.Date__IM_Date = Convert.ToDateTime(mdr["IM_Date"].ToString());
                    }

                    // Purchase rows ("P", "PR") show the party's reference number. All other types
                    // join the prefix and number, so prefix "A" with number 12 gives "A - 12".
                    if (Type == "P" || Type == "PR")
                    {
                        r_inv.InvoiceNumber__IM_InvoiceNo = mdr["IM_CustRefNo"].ToString();
                    }
                    else
                    {
                        r_inv.InvoiceNumber__IM_InvoiceNo = r_inv.Extra1__IT_Extra1 + " - " + mdr["IM_InvoiceNo"].ToString();
                    }

                    if (mdr["IM_EntryDate"] != null && mdr["IM_EntryDate"].ToString() != "")
                    {
                        r_inv.EntryDate__IM_EntryDate = Convert.ToDateTime(mdr["IM_EntryDate"].ToString());
                    }

                    r_inv.OrderNo__IM_OrderNo = mdr["IM_OrderNo"].ToString();
                    if (mdr["IM_OrderDate"] != null && mdr["IM_OrderDate"].ToString() != "")
                    {
                        r_inv.OrderDate__IM_OrderDate = Convert.ToDateTime(mdr["IM_OrderDate"].ToString());
                    }
                    r_inv.ChallanNo__IM_ChallanNo = mdr["IM_ChallanNo"].ToString();
                    if (mdr["IM_ChallanDate"] != null && mdr["IM_ChallanDate"].ToString() != "")
                    {
                        r_inv.ChallanDate__IM_ChallanDate = Convert.ToDateTime(mdr["IM_ChallanDate"].ToString());
                    }
                    r_inv.LRNo__IM_LRNo = mdr["IM_LRNo"].ToString();
                    if (mdr["IM_LRDate"] != null && mdr["IM_LRDate"].ToString() != "")
                    {
                        r_inv.LRDate__IM_LRDate = Convert.ToDateTime(mdr["IM_LRDate"].ToString());
                    }
                    r_inv.CustRefNo__IM_CustRefNo = mdr["IM_CustRefNo"].ToString();
                    r_inv.OtherRef__IM_OtherRef = mdr["IM_OtherRef"].ToString();
                    r_inv.BaleNo__IM_BaleNo = mdr["IM_BaleNo"].ToString();
                    r_inv.NoOfBale__IM_NoOfBale = mdr["IM_NoOfBale"].ToString();
                    r_inv.CashCredit__IM_CashCredit = mdr["IM_CashCredit"].ToString();
                    r_inv.PartyId__IM_CPartyId = Convert.ToInt32(mdr["IM_CPartyId"].ToString());
                    r_inv.CustomerId__IM_CustId = Convert.ToInt32(mdr["IM_CustId"].ToString());

                    if (mdr["IM_DeliverDate"] != null && mdr["IM_DeliverDate"].ToString() != "")
                    {
                        r_inv.DeliverDate__IM_DeliverDate = Convert.ToDateTime(mdr["IM_DeliverDate"].ToString());
                    }
                    r_inv.CustomerAddress1__IM_CustAdd1 = mdr["IM_CustAdd"].ToString();
                    r_inv.PartyId__IM_CPartyId = Convert.ToInt32(mdr["IM_CPartyId"].ToString());
                    r_inv.SuppPartyId__IM_SPartyId = Convert.ToInt32(mdr["IM_SPartyId"].ToString());
                    r_inv.SuppId__IM_SuppId = Convert.ToInt32(mdr["IM_SuppId"].ToString());

                    r_inv.PrintingAddress__IM_PrintingAddress = mdr["AD_PrintingAddress"].ToString();
                    r_inv.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(mdr["IM_SalesDrAccId"].ToString());
                    r_inv.AgentId__IM_AgentId = Convert.ToInt32(mdr["IM_AgentId"].ToString());
                    r_inv.SubAgentId__IM_SubAgentId = Convert.ToInt32(mdr["IM_SubAgentId"].ToString());
                    r_inv.HasteId__IM_HasteId = Convert.ToInt32(mdr["IM_HasteId"].ToString());
                    // GetAgentName is called once per row with the haste id, which adds one lookup
                    // for every header read.
                    r_inv.HasteName__IM_HasteName = GetAgentName(r_inv.HasteId__IM_HasteId);
                    r_inv.TransportName__IM_Transport = mdr["IM_Transport"].ToString();
                    r_inv.DeliveryAt__IM_DeliveryAt = mdr["IM_DeliveryAt"].ToString();
                    r_inv.Freight__IM_Freight = mdr["IM_Freight"].ToString();
                    r_inv.Weight__IM_Weight = mdr["IM_Weight"].ToString();
                    r_inv.Courier__IM_Courier = mdr["IM_Courier"].ToString();
                    r_inv.Insurance__IM_Insurance = mdr["IM_Insurance"].ToString();
                    r_inv.Rno__IM_RNo = mdr["IM_Rno"].ToString();
                    r_inv.Remarks1__IM_Remarks1 = mdr["IM_Remarks1"].ToString();
                    r_inv.Remarks2__IM_Remarks2 = mdr["IM_Remarks2"].ToString();
                    r_inv.Remarks3__IM_Remarks3 = mdr["IM_Remarks3"].ToString();
                    r_inv.Note1__IM_Note1 = mdr["IM_Note1"].ToString();
                    r_inv.Note2__IM_Note2 = mdr["IM_Note2"].ToString();
                    r_inv.Note3__IM_Note3 = mdr["IM_Note3"].ToString();
                    r_inv.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(mdr["IM_TotalAmt01"].ToString());
                    r_inv.Charges01Desc__IM_Charges01Desc = mdr["IM_Charges01Desc"].ToString();
                    r_inv.Charges01Perc__IM_Charges01Perc = mdr["IM_Charges01Perc"].ToString();
                    r_inv.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(mdr["IM_Charges01Amt"].ToString());
                    r_inv.Charges02Desc__IM_Charges02Desc = mdr["IM_Charges02Desc"].ToString();
                    r_inv.Charges02Perc__IM_Charges02Perc = mdr["IM_Charges02Perc"].ToString();
                    r_inv.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(mdr["IM_Charges02Amt"].ToString());
                    r_inv.Charges03Desc__IM_Charges03Desc = mdr["IM_Charges03Desc"].ToString();
                    r_inv.Charges03Perc__IM_Charges03Perc = mdr["IM_Charges03Perc"].ToString();
                    r_inv.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(mdr["IM_Charges03Amt"].ToString());
                    r_inv.Charges04Desc__IM_Charges04Desc = mdr["IM_Charges04Desc"].ToString();
                    r_inv.Charges04Perc__IM_Charges04Perc = mdr["IM_Charges04Perc"].ToString();
                    r_inv.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(mdr["IM_Charges04Amt"].ToString());
                    r_inv.Charges05Desc__IM_Charges05Desc = mdr["IM_Charges05Desc"].ToString();
                    r_inv.Charges05Perc__IM_Charges05Perc = mdr["IM_Charges05Perc"].ToString();
                    r_inv.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(mdr["IM_Charges05Amt"].ToString());
                    r_inv.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(mdr["IM_TotalAmt02"].ToString());
                    r_inv.Tax01Desc__IM_Tax01Desc = mdr["IM_Tax01Desc"].ToString();
                    r_inv.Tax01Perc__IM_Tax01Perc = mdr["IM_Tax01Perc"].ToString();
                    r_inv.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(mdr["IM_Tax01Amt"].ToString());
                    r_inv.Tax02Desc__IM_Tax02Desc = mdr["IM_Tax02Desc"].ToString();
                    r_inv.Tax02Perc__IM_Tax02Perc = mdr["IM_Tax02Perc"].ToString();
                    r_inv.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(mdr["IM_Tax02Amt"].ToString());
                    r_inv.Tax03Des__IM_Tax03Desc = mdr["IM_Tax03Desc"].ToString();
                    r_inv.Tax03Perc__IM_Tax03Perc = mdr["IM_Tax03Perc"].ToString();
                    r_inv.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(mdr["IM_Tax03Amt"].ToString());
                    r_inv.Tax04Desc__IM_Tax04Desc = mdr["IM_Tax04Desc"].ToString();
                    r_inv.Tax04Perc__IM_Tax04Perc = mdr["IM_Tax04Perc"].ToString();
                    r_inv.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(mdr["IM_Tax04Amt"].ToString());
                    r_inv.Tax05Desc__IM_Tax05Desc = mdr["IM_Tax05Desc"].ToString();
                    r_inv.Tax05Perc__IM_Tax05Perc = mdr["IM_Tax05Perc"].ToString();
                    r_inv.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(mdr["IM_Tax05Amt"].ToString());
                    r_inv.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(mdr["IM_TotalAmt03"].ToString());
                    r_inv.Charges06Desc__IM_Charges06Desc = mdr["IM_Charges06Desc"].ToString();
                    r_inv.Charges06Perc__IM_Charges06Perc = mdr["IM_Charges06Perc"].ToString();
                    r_inv.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(mdr["IM_Charges06Amt"].ToString());
                    r_inv.Charges07Desc__IM_Charges07Desc = mdr["IM_Charges07Desc"].ToString();
                    r_inv.Charges07Perc__IM_Charges07Perc = mdr["IM_Charges07Perc"].ToString();
                    r_inv.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(mdr["IM_Charges07Amt"].ToString());
                    r_inv.Charges08Desc__IM_Charges08Desc = mdr["IM_Charges08Desc"].ToString();
                    r_inv.Charges08Perc__IM_Charges08Perc = mdr["IM_Charges08Perc"].ToString();
                    r_inv.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(mdr["IM_Charges08Amt"].ToString());
                    r_inv.Charges09Desc__IM_Charges09Desc = mdr["IM_Charges09Desc"].ToString();
                    r_inv.Charges09Perc__IM_Charges09Perc = mdr["IM_Charges09Perc"].ToString();
                    r_inv.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(mdr["IM_Charges09Amt"].ToString());
                    r_inv.Charges10Desc__IM_Charges10Desc = mdr["IM_Charges10Desc"].ToString();
                    r_inv.Charges10Perc__IM_Charges10Perc = mdr["IM_Charges10Perc"].ToString();
                    r_inv.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(mdr["IM_Charges10Amt"].ToString());
                    r_inv.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(mdr["IM_TotalAmt04"].ToString());
                    r_inv.tax06Desc__IM_Tax06Desc = mdr["IM_Tax06Desc"].ToString();
                    r_inv.Tax06Perc__IM_Tax06Perc = mdr["IM_Tax06Perc"].ToString();
                    r_inv.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(mdr["IM_Tax06Amt"].ToString());
                    r_inv.tax07Desc__IM_Tax07Desc = mdr["IM_Tax07Desc"].ToString();
                    r_inv.Tax07Perc__IM_Tax07Perc = mdr["IM_Tax07Perc"].ToString();
                    r_inv.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(mdr["IM_Tax07Amt"].ToString());
                    r_inv.tax08Desc__IM_Tax08Desc = mdr["IM_Tax08Desc"].ToString();
                    r_inv.Tax08Perc__IM_Tax08Perc = mdr["IM_Tax08Perc"].ToString();
                    r_inv.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(mdr["IM_Tax08Amt"].ToString());
                    r_inv.tax09Desc__IM_Tax09Desc = mdr["IM_Tax09Desc"].ToString();
                    r_inv.Tax09Perc__IM_Tax09Perc = mdr["IM_Tax09Perc"].ToString();
                    r_inv.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(mdr["IM_Tax09Amt"].ToString());
                    r_inv.tax10Desc__IM_Tax10Desc = mdr["IM_Tax10Desc"].ToString();
                    r_inv.Tax10Perc__IM_Tax10Perc = mdr["IM_Tax10Perc"].ToString();
                    r_inv.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(mdr["IM_Tax10Amt"].ToString());
                    r_inv.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(mdr["IM_TotalAmt05"].ToString());
                    r_inv.Charges11Desc__IM_Charges11Desc = mdr["IM_Charges11Desc"].ToString();
                    r_inv.Charges11Perc__IM_Charges11Perc = mdr["IM_Charges11Perc"].ToString();
                    r_inv.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(mdr["IM_Charges11Amt"].ToString());
                    r_inv.Charges12Desc__IM_Charges12Desc = mdr["IM_Charges12Desc"].ToString();
                    r_inv.Charges12Perc__IM_Charges12Perc = mdr["IM_Charges12Perc"].ToString();
                    r_inv.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(mdr["IM_Charges12Amt"].ToString());
                    r_inv.Charges13Desc__IM_Charges13Desc = mdr["IM_Charges13Desc"].ToString();
                    r_inv.Charges13Perc__IM_Charges13Perc = mdr["IM_Charges13Perc"].ToString();
                    r_inv.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(mdr["IM_Charges13Amt"].ToString());
                    r_inv.Charges14Desc__IM_Charges14Desc = mdr["IM_Charges14Desc"].ToString();
                    r_inv.Charges14Perc__IM_Charges14Perc = mdr["IM_Charges14Perc"].ToString();
                    r_inv.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(mdr["IM_Charges14Amt"].ToString());
                    r_inv.Charges15Desc__IM_Charges15Desc = mdr["IM_Charges15Desc"].ToString();
                    r_inv.Charges15Perc__IM_Charges15Perc = mdr["IM_Charges15Perc"].ToString();
                    r_inv.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(mdr["IM_Charges15Amt"].ToString());
                    r_inv.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(mdr["IM_TotalAmt06"].ToString());
                    r_inv.RoundOff__IM_RndOff = Convert.ToDouble(mdr["IM_RndOff"].ToString());
                    r_inv.BillAmt__IM_BillAmt = Convert.ToDouble(mdr["IM_BillAmt"].ToString());
                    r_inv.AddInStock__IM_AddInStock = mdr["IM_AddInStock"].ToString();
                    r_inv.VoucherId__IM_VoucherId = Convert.ToInt64(mdr["IM_VoucherId"].ToString());
                    r_inv.PymtDays__IM_PymtDays = Convert.ToInt32(mdr["IM_PymtDays"].ToString());
                    r_inv.PaymentRemarks__IM_PaymentRemarks = mdr["IM_PaymentRemarks"].ToString();
                    // IM_ChallanIds is copied only when it holds text, so an empty value leaves
                    // the property at its default.
                    if (mdr["IM_ChallanIds"] != null && mdr["IM_ChallanIds"].ToString() != "")
                    {
                        r_inv.ChallanId__IM_ChallanIds = mdr["IM_ChallanIds"].ToString();
                    }
                    r_inv.Paid__IM_Paid = mdr["IM_Paid"].ToString();
                    r_inv.Cleared__IM_Cleared = mdr["IM_Cleared"].ToString();
                    // Discount percent and net payment days may be NULL, so they are guarded,
                    // unlike IM_PymtDays just above.
                    if (mdr["IM_DiscPer"] != null && mdr["IM_DiscPer"].ToString() != "")
                    {
                        r_inv.DiscPer__IM_DiscPer = Convert.ToDouble(mdr["IM_DiscPer"].ToString());
                    }
                    r_inv.PymtDays__IM_PymtDays = Convert.ToInt32(mdr["IM_PymtDays"].ToString());
                    if (mdr["IM_NetPymtDays"] != null && mdr["IM_NetPymtDays"].ToString() != "")
                    {
                        r_inv.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(mdr["IM_NetPymtDays"].ToString());
                    }

                    AmiGridView agv = new AmiGridView();
                    // CurrencyToWord is static and is called with the bill amount and an empty
                    // second argument. The words are then followed by " only /-".
                    string str = AmiGridView.CurrencyToWord(r_inv.BillAmt__IM_BillAmt, "");
                    r_inv.BillAmountInWords__IM_BillAountInWords = str + " only /-";
                    // The WithAdd flag from the caller is stored on every row, whatever the row's
                    // contents.
                    r_inv.Visible__IM_Visible = WithAdd;

                    lstInv.Add(r_inv);
                }

                // Rows are saved only after the reader has been fully read and disposed. An empty
                // result saves nothing and returns 0.
                if (lstInv.Count > 0)
                {
                    // SaveTo_rpt_invoiceForVat catches its own exceptions, so 1 is returned here
                    // even when a save fails there.
                    SaveTo_rpt_invoiceForVat(lstInv);
                    return 1;
                }

                return 0;
            }
            catch (Exception ex)
            {
                // This produces text such as "Err ~ InvoiceDL ~  ReadAll_ForVatSummary()  :
                // <message> Source : <source>". GetType().Name gives the runtime type name.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                    "()  :   " + ex.Message + " Source : " + ex.Source;

                // The message box blocks until the user closes it, and only then is the exception
                // logged and 0 returned.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Saves each rpt_invoice in list order through ObjAmiDL.Save with SaveFlag set to "New".
        /// An exception stops the loop, so rows before the failing one stay saved. The error is
        /// shown and logged here and not rethrown.
        /// </summary>
        public void SaveTo_rpt_invoiceForVat(List<rpt_invoice> lstRptInv)
        {
            try
            {
                AmiData objAmiData = new AmiData();

                // An empty list skips the loop and saves nothing.
                for (int y = 0; y < lstRptInv.Count; y++)
                {
                    objAmiData.SaveFlag = "New";
                    objAmiData.TableName = "rpt_invoice";
                    // This assignment compiles, so rpt_invoice can be used as an AmiData. From
                    // here on, objAmiData refers to the list element itself, and the settings on
                    // the next line apply to that row.
                    objAmiData = lstRptInv[y];
                    // SaveFlag is set again after the assignment, so the object passed to Save is
                    // marked "New".
                    objAmiData.SaveFlag = "New";
                    ObjAmiDL.Save(objAmiData);
                }
            }
            catch (Exception ex)
            {
                // This uses the same message format as the read method, with this method's name in
                // it.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                    "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
