/*
 * Reads invoices whose IM_Suffix matches the given flag, optionally narrowed to one customer and a
 * date range, joins each to account_master for the customer name, and copies every column into an
 * Invoice object in IM_Id order. It relies on members shared across the partial InvoiceDL class:
 * objCmp supplies the connection, cn holds it, and LogMessage and oGlobal.objLog carry error
 * reports. Any exception, including a conversion failure on a single row, closes the reader, shows
 * and logs a message, and returns null instead of a partial list. Callers must therefore tell null
 * (failure) apart from an empty list (no matching rows).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using ABM6_Invoice.Defination;
using Microsoft.Office.Interop.Excel;
using ABM6_Reference.Defination;
using Weldano;
using ABM6_Voucher.Defination;
using ABM6_Item.Defination;
using ABM6_Account.Defination;
using LorraTor;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {

        /// <summary>
        /// CustId of zero or below means all customers, and the date filter applies only when both
        /// SDate and Edate are non-empty. The flag is matched exactly against IM_Suffix. The result
        /// is the list in ascending IM_Id order: empty when nothing matches, null when anything
        /// throws.
        /// </summary>
        public List<ABM6_Invoice.Defination.Invoice> ReadAllInvoice_TicketTrain(long CustId, string SDate, string Edate,string flag)
        {
            // The reader is declared outside the try so the catch block can still close it after a
            // failure partway through reading.
            MySqlDataReader dr = null;
            try
            {
                // The connection goes into the class field cn rather than a local, so it is shared
                // state with other members of InvoiceDL.
                cn = objCmp.ConnectForReader(0);
                List<ABM6_Invoice.Defination.Invoice> Invoicelist = new List<ABM6_Invoice.Defination.Invoice>();
                string sb = "";
                // The comma join plus the IM_CustId = AM_AccId condition acts as an inner join. An
                // invoice whose customer id has no account_master row is left out of the result.
                // The alias CustName is the column read back later for the customer name.
                sb = "select  IM.*,  AM.AM_Accname CustName  ";
                sb += " from invoice_master IM  ,account_master AM  ";
                sb+=" where  IM.IM_CustId = AM.AM_AccId   and  IM.IM_Suffix  = @flag ";
                // The customer id is written into the SQL text as a number, not as a parameter.
                // For example, CustId 0 or -1 adds nothing and returns invoices for every customer
                // with the given flag.
                if (CustId > 0)
                {
                    sb += " and  IM.IM_CustId = " + CustId + "  ";
                }
                // Both dates must be non-empty. SDate set with Edate empty adds no date condition
                // at all rather than an open-ended range. date() drops the time part of IM_Date,
                // and BETWEEN includes both ends, so an invoice at any time on the end day is
                // included. The strings are compared with a DATE value, so they must be in a form
                // MySQL reads as a date.
                if (SDate != "" && Edate != "")
                {
                    sb += " and date(IM.IM_Date) BETWEEN (@SDate) and (@Edate)";
                }

                // This ordering is the only ordering of the returned list, since rows are appended
                // in the order the reader yields them.
                sb += " Order By  IM.IM_Id";

                MySqlCommand cmd = new MySqlCommand(sb, cn);
                // All three parameters are added unconditionally. When the date clause was not
                // appended, @SDate and @Edate are simply not referenced by the query text.
                cmd.Parameters.AddWithValue("@flag", flag);
                cmd.Parameters.AddWithValue("@SDate", SDate);
                cmd.Parameters.AddWithValue("@Edate", Edate);
                dr = cmd.ExecuteReader();
                // Each row becomes a new Invoice. Most numeric columns go through ToString() and
                // then a conversion. A NULL column reads as DBNull, whose ToString() is the empty
                // string, and converting "" to a number throws FormatException. That sends control
                // to the catch and discards every row already read.
                while (dr.Read())
                {
                    ABM6_Invoice.Defination.Invoice invoice = new ABM6_Invoice.Defination.Invoice();
                    // IM_Id is read as a 64-bit value while most other id columns are narrowed to
                    // int. Convert.ToInt32 throws OverflowException for a stored value outside the
                    // int range.
                    invoice.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    invoice.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    invoice.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    invoice.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    invoice.Type__IM_Type = dr["IM_Type"].ToString();
                    invoice.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    invoice.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    invoice.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    // Date columns are the ones guarded against NULL. DBNull turns into "", so the
                    // property keeps its default value instead of throwing. Convert.ToDateTime on
                    // a string parses with the current culture.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        invoice.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    invoice.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {
                        invoice.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    invoice.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    invoice.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        invoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    invoice.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        invoice.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    invoice.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    invoice.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    invoice.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    // int.Parse and Convert.ToInt32 behave the same here for non-empty text, and
                    // both throw on the empty string that a NULL column produces.
                    invoice.NoOFBale__IM_NoOfBale = int.Parse(dr["IM_NoOfBale"].ToString());
                    invoice.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    invoice.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    // The customer id is stored as int even though the CustId filter parameter is
                    // long.
                    invoice.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());
                    invoice.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    invoice.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    invoice.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    invoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    invoice.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    invoice.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    // CustName comes from the joined account_master row, not from invoice_master,
                    // so it reflects the account's current name.
                    invoice.CustName = dr["CustName"].ToString();
                    invoice.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    invoice.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    invoice.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    invoice.From__IM_From = dr["IM_From"].ToString();
                    invoice.To__IM_To = dr["IM_To"].ToString();
                    invoice.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    invoice.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    invoice.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    invoice.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    invoice.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    invoice.Rno__IM_RNo = dr["IM_Rno"].ToString();

                    invoice.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    invoice.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    invoice.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    invoice.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    invoice.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    invoice.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    invoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    invoice.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    invoice.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    invoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    invoice.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    invoice.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    invoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    invoice.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    invoice.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    invoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    invoice.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    invoice.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    invoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    invoice.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    invoice.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    invoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    invoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    invoice.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    invoice.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    invoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    invoice.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    invoice.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    invoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    // The property name here differs in spelling from its neighbours, but it is
                    // still filled from IM_Tax03Desc.
                    invoice.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    invoice.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    invoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    invoice.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    invoice.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    invoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    invoice.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    invoice.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    invoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    invoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    invoice.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    invoice.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    invoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    invoice.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    invoice.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    invoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    invoice.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    invoice.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    invoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    invoice.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    invoice.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    invoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    invoice.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    invoice.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    invoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    invoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                    // The tax 06–10 description properties start with a lower-case letter, unlike
                    // the other Desc properties, and must be referenced with that exact casing.
                    invoice.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    invoice.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    invoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    invoice.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    invoice.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    invoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    invoice.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    invoice.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    invoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    invoice.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    invoice.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    invoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    invoice.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    invoice.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    invoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    invoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    invoice.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    invoice.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    invoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    invoice.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    invoice.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    invoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    invoice.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    invoice.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    invoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    invoice.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    invoice.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    invoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    invoice.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    invoice.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    invoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    invoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    // The round-off and final bill amount are read directly rather than derived
                    // from TotalAmt06, so a change to rounding rules does not affect this method.
                    invoice.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    invoice.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    // Same guard as the other dates. A NULL order date leaves OrderDate at its
                    // default value.
                    if (dr["IM_OrderDate"] != null && dr["IM_OrderDate"].ToString() != "")
                    {
                        invoice.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                    }

                    invoice.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    // The voucher id is read as Int64, matching the width of IM_Id rather than the
                    // int ids above it.
                    invoice.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    invoice.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    invoice.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    // When IM_ChallanIds is NULL or empty, the property is left untouched instead
                    // of being set to "". It therefore keeps whatever value the Invoice
                    // constructor gives it.
                    if (dr["IM_ChallanIds"] != null && dr["IM_ChallanIds"].ToString() != "")
                    {
                        invoice.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    }

                    // The Paid, Cleared, PackedBy and DeliverdBy flags are kept as raw strings.
                    // Any interpretation of their values happens elsewhere.
                    invoice.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    invoice.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                    invoice.PackedBy__IM_PackedBy = dr["IM_PackedBy"].ToString();
                    invoice.DeliverdBy__IM_DeliverdBy = dr["IM_DeliverdBy"].ToString();
                    // An invoice is added only after every column converted, so the list never
                    // holds a half-filled object.
                    Invoicelist.Add(invoice);
                }
                // The reader is closed here and also in the catch block. The connection from
                // ConnectForReader is not closed here.
                dr.Close();
                return Invoicelist;
            }
            catch (Exception exp)
            {
                // dr is still null if the exception came from connecting, building the SQL or
                // executing the command. It is already closed if the failure came after the normal
                // close, so both cases are checked before calling Close.
                if (dr != null && !dr.IsClosed)
                {
                    dr.Close();
                }
                // For example, a bad number gives "Err ~ InvoiceDL ~  ReadAllInvoice_TicketTrain()
                // :   <exception message> Source : <source>". GetType().Name reports the runtime
                // type, so a derived class would show its own name.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                // MessageBox.Show blocks until the user dismisses the dialog. The exception log
                // entry is therefore written only after that, and the caller receives null only
                // then.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null signals failure to the caller, unlike the empty list returned when the
                // query succeeds with no rows.
                return null;
            }
        }
    }
}
