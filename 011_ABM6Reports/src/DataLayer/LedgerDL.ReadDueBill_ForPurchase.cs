/*
 * Lists the purchase bills recorded against one account within a date range, together with any
 * payment references linked to them, for the ledger's due-bill report. A single SQL statement
 * filters purchase_master by account and date, then left-joins the 'PYMT' rows of the reference
 * table on the bill id. Each result row is copied column by column into a new Invoice. While it is
 * copied, a received amount, a pending amount, a cleared flag and a received date are filled in.
 * The method uses the class's shared connection field cn and reports any failure through a message
 * box and the exception log before returning null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using ABM6_Account.Defination;
using ABM6_Invoice;
using ABM6_Invoice.Defination;

namespace ABM6_Reports.DataLayer
{
    public partial class LedgerDL
    {
        /// <summary>
        /// Returns one Invoice per joined row, ordered by bill date then bill number; returns an
        /// empty list when no bill matches, and null when anything throws. AccId is matched against
        /// IM_CustId, and StrDate and EndDate are passed to MySQL as text to compare with the date
        /// part of IM_Date.
        /// </summary>
        public List<Invoice> ReadDueBill_ForPurchase(long AccId, string StrDate, string EndDate)
        {
            try
            {
                // The reader below runs on this connection, which is stored in the shared cn field
                // and is replaced each time the method runs.
                cn = objCmp.ConnectForReader(0);

                List<Invoice> l_Invoice = new List<Invoice>();
                string StrCmd = "";

                // The inner select on purchase_master keeps only the account's bills in range, so
                // the join works on that subset. BETWEEN is inclusive, so a bill dated exactly on
                // EndDate is kept. date() drops the time part, so a bill stamped late in the day
                // on EndDate is still included.
                StrCmd = " select  IM.*,R.* from  ";
                StrCmd = StrCmd + " (select * from purchase_master where IM_CustId = @AccId  and date(IM_Date) BETWEEN   (@StrDate) AND  (@EndDate) ) IM  ";
                // Because this is a left join, a bill with no 'PYMT' reference still yields one
                // row, with every R_ column NULL. A bill with several such references yields one
                // row per reference, so the same bill can appear more than once in the returned
                // list.
                StrCmd = StrCmd + "  left join (select * from  reference where R_Type = 'PYMT' order by R_Date) R  on  IM.Im_Id = R.R_RefId    ";
                // Only this outer ORDER BY fixes the output order. The order by R_Date inside the
                // joined subquery does not decide how several payment rows of the same bill are
                // ordered.
                StrCmd = StrCmd + "  order by  IM.IM_Date, IM.IM_InvNo ";

                MySqlCommand cmd = new MySqlCommand(StrCmd, cn);
                // Values are bound as parameters rather than pasted into the SQL text. The two
                // dates go in as strings, so MySQL must be able to read them as dates for the
                // range test to work.
                cmd.Parameters.AddWithValue("@AccId", AccId);
                cmd.Parameters.AddWithValue("@StrDate", StrDate);
                cmd.Parameters.AddWithValue("@EndDate", EndDate);
                MySqlDataReader dt = cmd.ExecuteReader();

                // Each pass builds a fresh Invoice from the current joined row. Nothing is merged
                // across rows, so payment rows of one bill stay as separate entries.
                while (dt.Read())
                {
                    Invoice inv = new Invoice();
                    // Unguarded numeric columns go through ToString and Convert. A NULL reads as
                    // an empty string and makes the conversion throw, which abandons the whole
                    // read and sends control to the catch block.
                    inv.Id__IM_Id = Convert.ToInt64(dt["IM_Id"].ToString());
                    inv.MacId__IM_MacId = Convert.ToInt32(dt["IM_MacId"].ToString());
                    inv.RecordId__IM_RecId = Convert.ToInt32(dt["IM_RecId"].ToString());
                    inv.UserId__IM_UserId = Convert.ToInt32(dt["IM_UserId"].ToString());
                    inv.Type__IM_Type = dt["IM_Type"].ToString();

                    // This check and the empty-string check below form the guard used for nullable
                    // columns. A database NULL turns into an empty string, so the conversion is
                    // skipped and the property keeps its default value.
                    if (dt["IM_TaxTypeId"] != null)
                    {
                        if (dt["IM_TaxTypeId"].ToString() != "")
                        {
                            inv.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dt["IM_TaxTypeId"].ToString());
                        }
                    }

                    if (dt["IM_InvoiceTypeId"] != null)
                    {
                        if (dt["IM_InvoiceTypeId"].ToString() != "")
                        {
                            inv.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(dt["IM_InvoiceTypeId"].ToString());
                        }
                    }

                    inv.Prefix__IM_Prefix = dt["IM_Prefix"].ToString();
                    inv.Suffix__IM_Suffix = dt["IM_Suffix"].ToString();
                    // InvNo is parsed as a 32-bit integer and has no NULL guard, so every matched
                    // bill must carry a bill number.
                    inv.InvNo__IM_InvNo = Convert.ToInt32(dt["IM_InvNo"].ToString());

                    if (dt["IM_Date"] != null)
                    {
                        if (dt["IM_Date"].ToString() != "")
                        {
                            // Dates are turned into text and parsed back with Convert.ToDateTime.
                            // Both steps use the current culture, so the round trip depends on the
                            // reader formatting and the parser agreeing.
                            inv.Date__IM_Date = Convert.ToDateTime(dt["IM_Date"].ToString());
                        }
                    }

                    inv.InvoiceNumber__IM_InvoiceNo = dt["IM_InvoiceNo"].ToString();

                    if (dt["IM_EntryDate"] != null)
                    {
                        if (dt["IM_EntryDate"].ToString() != "")
                        {
                            inv.EntryDate__IM_EntryDate = Convert.ToDateTime(dt["IM_EntryDate"].ToString());
                        }
                    }

                    inv.OrderNo__IM_OrderNo = dt["IM_OrderNo"].ToString();

                    if (dt["IM_OrderDate"] != null)
                    {
                        if (dt["IM_OrderDate"].ToString() != "")
                        {
                            inv.OrderDate__IM_OrderDate = Convert.ToDateTime(dt["IM_OrderDate"].ToString());
                        }
                    }

                    inv.ChallanNo__IM_ChallanNo = dt["IM_ChallanNo"].ToString();

                    if (dt["IM_ChallanDate"] != null)
                    {
                        if (dt["IM_ChallanDate"].ToString() != "")
                        {
                            inv.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dt["IM_ChallanDate"].ToString());
                        }
                    }

                    inv.LRNo__IM_LRNo = dt["IM_LRNo"].ToString();
                    if (dt["IM_LRDate"] != null)
                    {
                        if (dt["IM_LRDate"].ToString() != "")
                        {
                            inv.LRDate__IM_LRDate = Convert.ToDateTime(dt["IM_LRDate"].ToString());
                        }
                    }

                    inv.CustRefNo__IM_CustRefNo = dt["IM_CustRefNo"].ToString();
                    inv.OtherRef__IM_OtherRef = dt["IM_OtherRef"].ToString();
                    inv.BaleNo__IM_BaleNo = dt["IM_BaleNo"].ToString();
                    // NoOfBale, party, customer, supplier and sales account ids have no guard, so
                    // a NULL in any of them raises the exception described above.
                    inv.NoOFBale__IM_NoOfBale = Convert.ToInt32(dt["IM_NoOfBale"].ToString());
                    inv.CashCredit__IM_CashCredit = dt["IM_CashCredit"].ToString();
                    inv.PartyId__IM_CPartyId = Convert.ToInt32(dt["IM_CPartyId"].ToString());
                    inv.CustomerId__IM_CustId = Convert.ToInt32(dt["IM_CustId"].ToString());
                    inv.CustomerAdd__IM_CustAdd = dt["IM_CustAdd"].ToString();
                    inv.SuppId__IM_SuppId = Convert.ToInt32(dt["IM_SuppId"].ToString());
                    inv.SalesAccId__IM_SalesAccId = Convert.ToInt32(dt["IM_SalesAccId"].ToString());

                    if (dt["IM_Tax1AccId"] != null)
                    {
                        if (dt["IM_Tax1AccId"].ToString() != "")
                        {
                            // The two tax account ids are optional and are left at their defaults
                            // when the column is NULL.
                            inv.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(dt["IM_Tax1AccId"].ToString());
                        }
                    }

                    if (dt["IM_Tax2AccId"] != null)
                    {
                        if (dt["IM_Tax2AccId"].ToString() != "")
                        {
                            inv.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(dt["IM_Tax2AccId"].ToString());
                        }
                    }

                    inv.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dt["IM_SalesDrAccId"].ToString());
                    inv.AgentId__IM_AgentId = Convert.ToInt32(dt["IM_AgentId"].ToString());
                    inv.SubAgentId__IM_SubAgentId = Convert.ToInt32(dt["IM_SubAgentId"].ToString());
                    inv.HasteId__IM_HasteId = Convert.ToInt32(dt["IM_HasteId"].ToString());
                    inv.TransportName__IM_Transport = dt["IM_Transport"].ToString();
                    inv.From__IM_From = dt["IM_From"].ToString();
                    inv.To__IM_To = dt["IM_To"].ToString();
                    inv.DeliveryAt__IM_DeliveryAt = dt["IM_DeliveryAt"].ToString();
                    inv.Freight__IM_Freight = dt["IM_Freight"].ToString();
                    inv.Weight__IM_Weight = dt["IM_Weight"].ToString();
                    inv.Courier__IM_Courier = dt["IM_Courier"].ToString();
                    inv.Insurance__IM_Insurance = dt["IM_Insurance"].ToString();
                    inv.Rno__IM_RNo = dt["IM_Rno"].ToString();
                    inv.Remarks1__IM_Remarks1 = dt["IM_Remarks1"].ToString();
                    inv.Remarks2__IM_Remarks2 = dt["IM_Remarks2"].ToString();
                    inv.Remarks3__IM_Remarks3 = dt["IM_Remarks3"].ToString();
                    inv.Note1__IM_Note1 = dt["IM_Note1"].ToString();
                    inv.Note2__IM_Note2 = dt["IM_Note2"].ToString();
                    inv.Note3__IM_Note3 = dt["IM_Note3"].ToString();

                    // Each amount is read through its string form into a double, so a NULL amount
                    // column throws. The description and percentage columns next to it are kept as
                    // raw strings and are not parsed.
                    inv.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dt["IM_TotalAmt01"].ToString());
                    inv.Charges01Desc__IM_Charges01Desc = dt["IM_Charges01Desc"].ToString();
                    inv.Charges01Perc__IM_Charges01Perc = dt["IM_Charges01Perc"].ToString();
                    inv.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dt["IM_Charges01Amt"].ToString());
                    inv.Charges02Desc__IM_Charges02Desc = dt["IM_Charges02Desc"].ToString();
                    inv.Charges02Perc__IM_Charges02Perc = dt["IM_Charges02Perc"].ToString();
                    inv.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dt["IM_Charges02Amt"].ToString());
                    inv.Charges03Desc__IM_Charges03Desc = dt["IM_Charges03Desc"].ToString();
                    inv.Charges03Perc__IM_Charges03Perc = dt["IM_Charges03Perc"].ToString();
                    inv.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dt["IM_Charges03Amt"].ToString());
                    inv.Charges04Desc__IM_Charges04Desc = dt["IM_Charges04Desc"].ToString();
                    inv.Charges04Perc__IM_Charges04Perc = dt["IM_Charges04Perc"].ToString();
                    inv.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dt["IM_Charges04Amt"].ToString());
                    inv.Charges05Desc__IM_Charges05Desc = dt["IM_Charges05Desc"].ToString();
                    inv.Charges05Perc__IM_Charges05Perc = dt["IM_Charges05Perc"].ToString();
                    inv.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dt["IM_Charges05Amt"].ToString());
                    inv.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dt["IM_TotalAmt02"].ToString());
                    inv.Tax01Desc__IM_Tax01Desc = dt["IM_Tax01Desc"].ToString();
                    inv.Tax01Perc__IM_Tax01Perc = dt["IM_Tax01Perc"].ToString();
                    inv.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dt["IM_Tax01Amt"].ToString());
                    inv.Tax02Desc__IM_Tax02Desc = dt["IM_Tax02Desc"].ToString();
                    inv.Tax02Perc__IM_Tax02Perc = dt["IM_Tax02Perc"].ToString();
                    inv.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dt["IM_Tax02Amt"].ToString());
                    inv.Tax03Des__IM_Tax03Desc = dt["IM_Tax03Desc"].ToString();
                    inv.Tax03Perc__IM_Tax03Perc = dt["IM_Tax03Perc"].ToString();
                    inv.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dt["IM_Tax03Amt"].ToString());
                    inv.Tax04Desc__IM_Tax04Desc = dt["IM_Tax04Desc"].ToString();
                    inv.Tax04Perc__IM_Tax04Perc = dt["IM_Tax04Perc"].ToString();
                    inv.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dt["IM_Tax04Amt"].ToString());
                    inv.Tax05Desc__IM_Tax05Desc = dt["IM_Tax05Desc"].ToString();
                    inv.Tax05Perc__IM_Tax05Perc = dt["IM_Tax05Perc"].ToString();
                    inv.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dt["IM_Tax05Amt"].ToString());
                    inv.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dt["IM_TotalAmt03"].ToString());
                    inv.Charges06Desc__IM_Charges06Desc = dt["IM_Charges06Desc"].ToString();
                    inv.Charges06Perc__IM_Charges06Perc = dt["IM_Charges06Perc"].ToString();
                    inv.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dt["IM_Charges06Amt"].ToString());
                    inv.Charges07Desc__IM_Charges07Desc = dt["IM_Charges07Desc"].ToString();
                    inv.Charges07Perc__IM_Charges07Perc = dt["IM_Charges07Perc"].ToString();
                    inv.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dt["IM_Charges07Amt"].ToString());
                    inv.Charges08Desc__IM_Charges08Desc = dt["IM_Charges08Desc"].ToString();
                    inv.Charges08Perc__IM_Charges08Perc = dt["IM_Charges08Perc"].ToString();
                    inv.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dt["IM_Charges08Amt"].ToString());
                    inv.Charges09Desc__IM_Charges09Desc = dt["IM_Charges09Desc"].ToString();
                    inv.Charges09Perc__IM_Charges09Perc = dt["IM_Charges09Perc"].ToString();
                    inv.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dt["IM_Charges09Amt"].ToString());
                    inv.Charges10Desc__IM_Charges10Desc = dt["IM_Charges10Desc"].ToString();
                    inv.Charges10Perc__IM_Charges10Perc = dt["IM_Charges10Perc"].ToString();
                    inv.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dt["IM_Charges10Amt"].ToString());
                    inv.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dt["IM_TotalAmt04"].ToString());
                    inv.tax06Desc__IM_Tax06Desc = dt["IM_Tax06Desc"].ToString();
                    inv.Tax06Perc__IM_Tax06Perc = dt["IM_Tax06Perc"].ToString();
                    inv.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dt["IM_Tax06Amt"].ToString());
                    inv.tax07Desc__IM_Tax07Desc = dt["IM_Tax07Desc"].ToString();
                    inv.Tax07Perc__IM_Tax07Perc = dt["IM_Tax07Perc"].ToString();
                    inv.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dt["IM_Tax07Amt"].ToString());
                    inv.tax08Desc__IM_Tax08Desc = dt["IM_Tax08Desc"].ToString();
                    inv.Tax08Perc__IM_Tax08Perc = dt["IM_Tax08Perc"].ToString();
                    inv.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dt["IM_Tax08Amt"].ToString());
                    inv.tax09Desc__IM_Tax09Desc = dt["IM_Tax09Desc"].ToString();
                    inv.Tax09Perc__IM_Tax09Perc = dt["IM_Tax09Perc"].ToString();
                    inv.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dt["IM_Tax09Amt"].ToString());
                    inv.tax10Desc__IM_Tax10Desc = dt["IM_Tax10Desc"].ToString();
                    inv.Tax10Perc__IM_Tax10Perc = dt["IM_Tax10Perc"].ToString();
                    inv.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dt["IM_Tax10Amt"].ToString());
                    inv.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dt["IM_TotalAmt05"].ToString());
                    inv.Charges11Desc__IM_Charges11Desc = dt["IM_Charges11Desc"].ToString();
                    inv.Charges11Perc__IM_Charges11Perc = dt["IM_Charges11Perc"].ToString();
                    inv.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dt["IM_Charges11Amt"].ToString());
                    inv.Charges12Desc__IM_Charges12Desc = dt["IM_Charges12Desc"].ToString();
                    inv.Charges12Perc__IM_Charges12Perc = dt["IM_Charges12Perc"].ToString();
                    inv.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dt["IM_Charges12Amt"].ToString());
                    inv.Charges13Desc__IM_Charges13Desc = dt["IM_Charges13Desc"].ToString();
                    inv.Charges13Perc__IM_Charges13Perc = dt["IM_Charges13Perc"].ToString();
                    inv.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dt["IM_Charges13Amt"].ToString());
                    inv.Charges14Desc__IM_Charges14Desc = dt["IM_Charges14Desc"].ToString();
                    inv.Charges14Perc__IM_Charges14Perc = dt["IM_Charges14Perc"].ToString();
                    inv.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dt["IM_Charges14Amt"].ToString());
                    inv.Charges15Desc__IM_Charges15Desc = dt["IM_Charges15Desc"].ToString();
                    inv.Charges15Perc__IM_Charges15Perc = dt["IM_Charges15Perc"].ToString();
                    inv.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dt["IM_Charges15Amt"].ToString());
                    inv.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dt["IM_TotalAmt06"].ToString());
                    // Round-off, bill amount, the nine Chrg amounts and the net amount are all
                    // required. BillAmt and NetAmt feed the payment figures computed below.
                    inv.RoundOff__IM_RndOff = Convert.ToDouble(dt["IM_RndOff"].ToString());
                    inv.BillAmt__IM_BillAmt = Convert.ToDouble(dt["IM_BillAmt"].ToString());
                    inv.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dt["IM_Chrg1Amt"].ToString());
                    inv.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dt["IM_Chrg2Amt"].ToString());
                    inv.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(dt["IM_Chrg3Amt"].ToString());
                    inv.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(dt["IM_Chrg4Amt"].ToString());
                    inv.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(dt["IM_Chrg5Amt"].ToString());
                    inv.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(dt["IM_Chrg6Amt"].ToString());
                    inv.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(dt["IM_Chrg7Amt"].ToString());
                    inv.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(dt["IM_Chrg8Amt"].ToString());
                    inv.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(dt["IM_Chrg9Amt"].ToString());
                    inv.NetAmt__IM_NetAmt = Convert.ToDouble(dt["IM_NetAmt"].ToString());

                    //Payment Calculation 
                    if (dt["R_Amt"] != null)
                    {
                        // R_Amt is NULL when the left join found no payment reference, and
                        // ReceivedAmount then stays at its default. When several references match,
                        // each row carries only its own reference amount. This value is not used
                        // in the pending or cleared figures that follow.
                        if (dt["R_Amt"].ToString() != "")
                        {
                            inv.ReceivedAmount = Convert.ToDouble(dt["R_Amt"].ToString());
                        }
                    }

                    // Pending is computed only when NetAmt is non-zero. For example, BillAmt 1000
                    // and NetAmt 800 give PendingAmount 200. When NetAmt is 0, PendingAmount keeps
                    // its default.
                    if (inv.NetAmt__IM_NetAmt != 0)
                    {
                        inv.PendingAmount = inv.BillAmt__IM_BillAmt - inv.NetAmt__IM_NetAmt;
                    }

                    // The bill is marked "T" only when the two doubles are exactly equal, for
                    // example 500 and 500. Any difference, even a fractional one, leaves
                    // ReceivedClear unset. When both are 0, PendingAmount is skipped but the flag
                    // is still set.
                    if (inv.BillAmt__IM_BillAmt == inv.NetAmt__IM_NetAmt)
                    {
                        inv.ReceivedClear = "T";
                    }

                    if (dt["R_Date"] != null)
                    {
                        if (dt["R_Date"].ToString() != "")
                        {
                            // The received date comes from the joined reference row, not from a
                            // purchase_master column, so it is set only for rows that matched a
                            // payment.
                            inv.RcvdDate__IM_RcvdDate = Convert.ToDateTime(dt["R_Date"].ToString());
                        }
                    }

                    inv.AddInStock__IM_AddInStock = dt["IM_AddInStock"].ToString();
                    // VoucherId is parsed as 64-bit and PymtDays as 32-bit, and neither has a NULL
                    // guard.
                    inv.VoucherId__IM_VoucherId = Convert.ToInt64(dt["IM_VoucherId"].ToString());
                    inv.PymtDays__IM_PymtDays = Convert.ToInt32(dt["IM_PymtDays"].ToString());
                    inv.PaymentRemarks__IM_PaymentRemarks = dt["IM_PaymentRemarks"].ToString();

                    if (dt["IM_ChallanIds"] != null)
                    {
                        if (dt["IM_ChallanIds"].ToString() != "")
                        {
                            // ChallanIds is copied as text only when it is present. A NULL column
                            // leaves the property at its default instead of an empty string.
                            inv.ChallanId__IM_ChallanIds = dt["IM_ChallanIds"].ToString();
                        }
                    }

                    // Paid and Cleared are copied as raw strings from purchase_master, independent
                    // of the received and pending figures computed from the join.
                    inv.Paid__IM_Paid = dt["IM_Paid"].ToString();
                    inv.Cleared__IM_Cleared = dt["IM_Cleared"].ToString();

                    //Just For TRANSFER TYPE
                    inv.Note1__IM_Note1 = dt["R_Type"].ToString();
                    
                    // By this point Note1 no longer holds IM_Note1. It has been overwritten with
                    // R_Type, which is "PYMT" for rows that matched a payment and an empty string
                    // for bills without one, so callers can tell the two kinds of row apart.
                    l_Invoice.Add(inv);


                }
                // The reader is closed only after every row has been consumed into the list.
                dt.Close();

                // The list keeps the SQL order and may contain duplicate bills, one for each
                // linked payment.
                return l_Invoice;
            }
            catch (Exception ex)
            {

                // The message combines the runtime class name, the method name, the exception text
                // and its source. It is shown in a message box, then written to the exception log,
                // and null is returned, so callers have to check for null as well as for an empty
                // list.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
    }
}
