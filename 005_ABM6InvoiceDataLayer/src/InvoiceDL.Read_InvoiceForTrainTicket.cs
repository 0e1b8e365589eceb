/*
 * Loads one invoice header and copies every column of the matched row into a Defination.Invoice.
 * It joins invoice_master to account_master on the customer id and filters by invoice id and
 * suffix. Each column is read as a string and then converted, so a SQL NULL arrives as an empty
 * string, and only some columns are checked for that before conversion. After the header reader is
 * closed, Read_Transaction_Data_Invoice fills the same object using the requested id. Any
 * exception is shown in a message box, written to the exception log, and turns the result into
 * null.
 */
using System;
using System.Linq;
using LorraTor;
using MySql.Data.MySqlClient;
using System.Windows.Forms;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Get Invoice Details
        /// </summary>
        /// <param name="Id">Invoice Id</param>
        /// <param name="flag">Invoice suffix</param>
        /// <returns>Invoice</returns>
        public Defination.Invoice Read_InvoiceForTrainTicket(long Id, string flag)
        {
            // The reader is declared outside the try block so the catch handler can still close it
            // if a read or a conversion fails partway through the row.
            MySqlDataReader mydaterader = null;
            try
            {
                // The connection is kept in the class-level cn field rather than a local, and the
                // command below runs on it.
                cn = objCmp.ConnectForReader(0L);
                // The Invoice is created before the query runs. When no row matches, this
                // default-constructed object still goes on to the transaction read and is
                // returned, so a missing invoice is not signalled by null.
                Defination.Invoice Invoice = new Defination.Invoice();
                // The inner join drops any invoice whose IM_CustId has no matching AM_AccId in
                // account_master, so such an invoice reads as not found. IM.* supplies every
                // header column, and the customer's account name is aliased as CustName.
                string sqlstr = "select  IM.*,  AM.AM_AccName CustName from invoice_master IM ,account_master AM " 
                                          + "  where  IM.IM_CustId = AM.AM_AccId and  IM.IM_Id=@Id and  IM.IM_Suffix = @flag";
                MySqlCommand cmd = new MySqlCommand(sqlstr, cn);
                // Id and suffix are bound as parameters rather than concatenated into the SQL
                // text, so a suffix containing quotes is matched literally.
                cmd.Parameters.AddWithValue("@Id", Id);
                // A null suffix is sent as an empty string. For example,
                // Read_InvoiceForTrainTicket(5, null) matches only the row with Id 5 whose
                // IM_Suffix is empty, not one whose suffix is SQL NULL, because NULL never equals
                // ''.
                cmd.Parameters.AddWithValue("@flag", flag ?? "");
                mydaterader = cmd.ExecuteReader();
                // Id and suffix are expected to pick out at most one row. If several match, each
                // pass overwrites the same object and the last row wins; if none match, the loop
                // body never runs.
                while (mydaterader.Read())
                {
                    // Every column is read through ToString and then parsed. SQL NULL comes back
                    // as DBNull, whose ToString is an empty string, so an unguarded
                    // Convert.ToInt32 on a NULL column throws FormatException and the whole read
                    // ends in the catch with a null result.
                    Invoice.Id__IM_Id = Convert.ToInt64(mydaterader["IM_Id"].ToString());
                    Invoice.MacId__IM_MacId = Convert.ToInt32(mydaterader["IM_MacId"].ToString());
                    Invoice.RecordId__IM_RecId = Convert.ToInt32(mydaterader["IM_RecId"].ToString());
                    Invoice.UserId__IM_UserId = Convert.ToInt32(mydaterader["IM_UserId"].ToString());

                    Invoice.Type__IM_Type = mydaterader["IM_Type"].ToString();
                    // A NULL column arrives as DBNull rather than null, so it is the empty-string
                    // test that skips a NULL IM_TaxTypeId. The property then keeps whatever
                    // default the Invoice constructor gives it.
                    if (!(mydaterader["IM_TaxTypeId"] == null) && !(mydaterader["IM_TaxTypeId"].ToString() == ""))
                    {
                        Invoice.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(mydaterader["IM_TaxTypeId"].ToString());
                    }

                    if (!(mydaterader["IM_InvoiceTypeId"] == null) && !(mydaterader["IM_InvoiceTypeId"].ToString() == ""))
                    {
                        Invoice.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(mydaterader["IM_InvoiceTypeId"].ToString());
                    }

                    Invoice.Prefix__IM_Prefix = mydaterader["IM_Prefix"].ToString();
                    Invoice.Suffix__IM_Suffix = mydaterader["IM_Suffix"].ToString();
                    // IM_InvNo is parsed as Int32 with no guard. A NULL, or a number beyond Int32
                    // range such as 3000000000, throws and makes the method return null.
                    Invoice.InvNo__IM_InvNo = Convert.ToInt32(mydaterader["IM_InvNo"].ToString());
                    if (!(mydaterader["IM_Date"] == null) && !(mydaterader["IM_Date"].ToString() == ""))
                    {
                        // Dates are turned into text and parsed back with Convert.ToDateTime, both
                        // under the current culture. A NULL date in a guarded column leaves the
                        // property at its default.
                        Invoice.Date__IM_Date = Convert.ToDateTime(mydaterader["IM_Date"].ToString());
                    }
                    Invoice.InvoiceNumber__IM_InvoiceNo = mydaterader["IM_InvoiceNo"].ToString();
                    if (!(mydaterader["IM_EntryDate"] == null) && !(mydaterader["IM_EntryDate"].ToString() == ""))
                    {
                        Invoice.EntryDate__IM_EntryDate = Convert.ToDateTime(mydaterader["IM_EntryDate"].ToString());
                    }
                    Invoice.OrderNo__IM_OrderNo = mydaterader["IM_OrderNo"].ToString();
                    if (!(mydaterader["IM_OrderDate"] == null) && !(mydaterader["IM_OrderDate"].ToString() == ""))
                    {
                        Invoice.OrderDate__IM_OrderDate = Convert.ToDateTime(mydaterader["IM_OrderDate"].ToString());
                    }
                    Invoice.ChallanNo__IM_ChallanNo = mydaterader["IM_ChallanNo"].ToString();
                    if (!(mydaterader["IM_ChallanDate"] == null) && !(mydaterader["IM_ChallanDate"].ToString() == ""))
                    {
                        Invoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(mydaterader["IM_ChallanDate"].ToString());
                    }
                    Invoice.LRNo__IM_LRNo = mydaterader["IM_LRNo"].ToString();
                    if (!(mydaterader["IM_LRDate"] == null) && !(mydaterader["IM_LRDate"].ToString() == ""))
                    {
                        Invoice.LRDate__IM_LRDate = Convert.ToDateTime(mydaterader["IM_LRDate"].ToString());
                    }
                    Invoice.CustRefNo__IM_CustRefNo = mydaterader["IM_CustRefNo"].ToString();
                    Invoice.OtherRef__IM_OtherRef = mydaterader["IM_OtherRef"].ToString();
                    Invoice.BaleNo__IM_BaleNo = mydaterader["IM_BaleNo"].ToString();
                    // IM_NoOfBale and the id columns after it have no guard. A row with NULL in
                    // any of them, for example NoOfBale, gives Convert.ToInt32("") and a
                    // FormatException, so these columns must be non-NULL for the read to succeed.
                    Invoice.NoOFBale__IM_NoOfBale = Convert.ToInt32(mydaterader["IM_NoOfBale"].ToString());

                    Invoice.CashCredit__IM_CashCredit = mydaterader["IM_CashCredit"].ToString();
                    Invoice.PartyId__IM_CPartyId =Convert.ToInt32 (mydaterader["IM_CPartyId"].ToString());
                    // CustName comes from the joined account_master row, while IM_CustAdd below is
                    // the address stored on the invoice row itself.
                    Invoice.CustName = mydaterader["CustName"].ToString();
                    Invoice.CustomerId__IM_CustId = Convert.ToInt32(mydaterader["IM_CustId"].ToString());
                    Invoice.CustomerAdd__IM_CustAdd = mydaterader["IM_CustAdd"].ToString();
                    Invoice.SuppPartyId__IM_SPartyId = Convert.ToInt32(mydaterader["IM_SPartyId"].ToString());
                    Invoice.SuppId__IM_SuppId = Convert.ToInt32(mydaterader["IM_SuppId"].ToString());
                    Invoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(mydaterader["IM_SalesAccId"].ToString());
                    // The two tax account ids may be NULL and are converted only when a value is
                    // present; otherwise the properties keep their defaults.
                    if (!(mydaterader["IM_Tax1AccId"] == null) && !(mydaterader["IM_Tax1AccId"].ToString() == ""))
                    {
                        Invoice.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(mydaterader["IM_Tax1AccId"].ToString());
                    }
                    if (!(mydaterader["IM_Tax2AccId"] == null) && !(mydaterader["IM_Tax2AccId"].ToString() == ""))
                    {
                        Invoice.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(mydaterader["IM_Tax2AccId"].ToString());
                    }
                         
                    Invoice.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(mydaterader["IM_SalesDrAccId"].ToString());
                    Invoice.AgentId__IM_AgentId = Convert.ToInt32(mydaterader["IM_AgentId"].ToString());
                    Invoice.SubAgentId__IM_SubAgentId = Convert.ToInt32(mydaterader["IM_SubAgentId"].ToString());
                    Invoice.HasteId__IM_HasteId = Convert.ToInt32(mydaterader["IM_HasteId"].ToString());

                    // Transport, freight, weight, remarks and note columns are copied as plain
                    // strings, so a NULL in any of them becomes an empty string rather than null.
                    Invoice.TransportName__IM_Transport = mydaterader["IM_Transport"].ToString();
                    Invoice.From__IM_From = mydaterader["IM_From"].ToString();
                    Invoice.To__IM_To = mydaterader["IM_To"].ToString();
                    Invoice.DeliveryAt__IM_DeliveryAt = mydaterader["IM_DeliveryAt"].ToString();
                    Invoice.Freight__IM_Freight = mydaterader["IM_Freight"].ToString();
                    Invoice.Weight__IM_Weight = mydaterader["IM_Weight"].ToString();
                    Invoice.Courier__IM_Courier = mydaterader["IM_Courier"].ToString();
                    Invoice.Insurance__IM_Insurance = mydaterader["IM_Insurance"].ToString();
                    Invoice.Rno__IM_RNo = mydaterader["IM_Rno"].ToString();          
                    Invoice.Remarks1__IM_Remarks1 = mydaterader["IM_Remarks1"].ToString();
                    Invoice.Remarks2__IM_Remarks2 = mydaterader["IM_Remarks2"].ToString();
                    Invoice.Remarks3__IM_Remarks3 = mydaterader["IM_Remarks3"].ToString();
                    Invoice.Note1__IM_Note1 = mydaterader["IM_Note1"].ToString();
                    Invoice.Note2__IM_Note2 = mydaterader["IM_Note2"].ToString();
                    Invoice.Note3__IM_Note3 = mydaterader["IM_Note3"].ToString();

                    // Amounts are taken as stored, and nothing here recomputes a total from its
                    // charges or taxes. The columns come in blocks: TotalAmt01, charges 01 to 05,
                    // TotalAmt02, taxes 01 to 05, TotalAmt03, charges 06 to 10, TotalAmt04, taxes
                    // 06 to 10, TotalAmt05, charges 11 to 15, then TotalAmt06.
                    Invoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(mydaterader["IM_TotalAmt01"].ToString());
                    Invoice.Charges01Desc__IM_Charges01Desc = mydaterader["IM_Charges01Desc"].ToString();
                    Invoice.Charges01Perc__IM_Charges01Perc = mydaterader["IM_Charges01Perc"].ToString();
                    Invoice.Charges01Amt__IM_Charges01Amt =Convert .ToDouble(mydaterader["IM_Charges01Amt"].ToString());

                    Invoice.Charges02Desc__IM_Charges02Desc = mydaterader["IM_Charges02Desc"].ToString();
                    Invoice.Charges02Perc__IM_Charges02Perc = mydaterader["IM_Charges02Perc"].ToString();
                    Invoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(mydaterader["IM_Charges02Amt"].ToString());

                    Invoice.Charges03Desc__IM_Charges03Desc = mydaterader["IM_Charges03Desc"].ToString();
                    Invoice.Charges03Perc__IM_Charges03Perc = mydaterader["IM_Charges03Perc"].ToString();
                    Invoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(mydaterader["IM_Charges03Amt"].ToString());

                    Invoice.Charges04Desc__IM_Charges04Desc = mydaterader["IM_Charges04Desc"].ToString();
                    Invoice.Charges04Perc__IM_Charges04Perc = mydaterader["IM_Charges04Perc"].ToString();
                    Invoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(mydaterader["IM_Charges04Amt"].ToString());

                    Invoice.Charges05Desc__IM_Charges05Desc = mydaterader["IM_Charges05Desc"].ToString();
                    Invoice.Charges05Perc__IM_Charges05Perc = mydaterader["IM_Charges05Perc"].ToString();
                    Invoice.Charges05Amt__IM_Charges05Amt =Convert.ToDouble(mydaterader["IM_Charges05Amt"].ToString());

                    Invoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(mydaterader["IM_TotalAmt02"].ToString());
                    Invoice.Tax01Desc__IM_Tax01Desc = mydaterader["IM_Tax01Desc"].ToString();
                    Invoice.Tax01Perc__IM_Tax01Perc = mydaterader["IM_Tax01Perc"].ToString();
                    Invoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(mydaterader["IM_Tax01Amt"].ToString());

                    Invoice.Tax02Desc__IM_Tax02Desc = mydaterader["IM_Tax02Desc"].ToString();
                    Invoice.Tax02Perc__IM_Tax02Perc = mydaterader["IM_Tax02Perc"].ToString();
                    Invoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(mydaterader["IM_Tax02Amt"].ToString());

                    Invoice.Tax03Des__IM_Tax03Desc = mydaterader["IM_Tax03Desc"].ToString();
                    Invoice.Tax03Perc__IM_Tax03Perc = mydaterader["IM_Tax03Perc"].ToString();
                    Invoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(mydaterader["IM_Tax03Amt"].ToString());

                    Invoice.Tax04Desc__IM_Tax04Desc = mydaterader["IM_Tax04Desc"].ToString();
                    Invoice.Tax04Perc__IM_Tax04Perc = mydaterader["IM_Tax04Perc"].ToString();
                    Invoice.Tax04Amt__IM_Tax04Amt =Convert.ToDouble(mydaterader["IM_Tax04Amt"].ToString());

                    Invoice.Tax05Desc__IM_Tax05Desc = mydaterader["IM_Tax05Desc"].ToString();
                    Invoice.Tax05Perc__IM_Tax05Perc = mydaterader["IM_Tax05Perc"].ToString();
                    Invoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(mydaterader["IM_Tax05Amt"].ToString());

                    Invoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(mydaterader["IM_TotalAmt03"].ToString());
                    Invoice.Charges06Desc__IM_Charges06Desc = mydaterader["IM_Charges06Desc"].ToString();
                    Invoice.Charges06Perc__IM_Charges06Perc = mydaterader["IM_Charges06Perc"].ToString();
                    Invoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(mydaterader["IM_Charges06Amt"].ToString());

                    Invoice.Charges07Desc__IM_Charges07Desc = mydaterader["IM_Charges07Desc"].ToString();
                    Invoice.Charges07Perc__IM_Charges07Perc = mydaterader["IM_Charges07Perc"].ToString();
                    Invoice.Charges07Amt__IM_Charges07Amt =Convert .ToDouble(mydaterader["IM_Charges07Amt"].ToString());

                    Invoice.Charges08Desc__IM_Charges08Desc = mydaterader["IM_Charges08Desc"].ToString();
                    Invoice.Charges08Perc__IM_Charges08Perc = mydaterader["IM_Charges08Perc"].ToString();
                    Invoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(mydaterader["IM_Charges08Amt"].ToString());

                    Invoice.Charges09Desc__IM_Charges09Desc = mydaterader["IM_Charges09Desc"].ToString();
                    Invoice.Charges09Perc__IM_Charges09Perc = mydaterader["IM_Charges09Perc"].ToString();
                    Invoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(mydaterader["IM_Charges09Amt"].ToString());

                    Invoice.Charges10Desc__IM_Charges10Desc = mydaterader["IM_Charges10Desc"].ToString();
                    Invoice.Charges10Perc__IM_Charges10Perc = mydaterader["IM_Charges10Perc"].ToString();
                    Invoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(mydaterader["IM_Charges10Amt"].ToString());

                    Invoice.TotalAmt04__IM_TotalAmt04 =Convert.ToDouble(mydaterader["IM_TotalAmt04"].ToString());
                    Invoice.tax06Desc__IM_Tax06Desc = mydaterader["IM_Tax06Desc"].ToString();
                    Invoice.Tax06Perc__IM_Tax06Perc = mydaterader["IM_Tax06Perc"].ToString();
                    Invoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(mydaterader["IM_Tax06Amt"].ToString());

                    Invoice.tax07Desc__IM_Tax07Desc = mydaterader["IM_Tax07Desc"].ToString();
                    Invoice.Tax07Perc__IM_Tax07Perc = mydaterader["IM_Tax07Perc"].ToString();
                    Invoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(mydaterader["IM_Tax07Amt"].ToString());

                    Invoice.tax08Desc__IM_Tax08Desc = mydaterader["IM_Tax08Desc"].ToString();
                    Invoice.Tax08Perc__IM_Tax08Perc = mydaterader["IM_Tax08Perc"].ToString();
                    Invoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(mydaterader["IM_Tax08Amt"].ToString());

                    Invoice.tax09Desc__IM_Tax09Desc = mydaterader["IM_Tax09Desc"].ToString();
                    Invoice.Tax09Perc__IM_Tax09Perc = mydaterader["IM_Tax09Perc"].ToString();
                    Invoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(mydaterader["IM_Tax09Amt"].ToString());

                    Invoice.tax10Desc__IM_Tax10Desc = mydaterader["IM_Tax10Desc"].ToString();
                    Invoice.Tax10Perc__IM_Tax10Perc = mydaterader["IM_Tax10Perc"].ToString();
                    Invoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(mydaterader["IM_Tax10Amt"].ToString());

                    Invoice.TotalAmt05__IM_TotalAmt05 =Convert.ToDouble(mydaterader["IM_TotalAmt05"].ToString());
                    Invoice.Charges11Desc__IM_Charges11Desc = mydaterader["IM_Charges11Desc"].ToString();
                    Invoice.Charges11Perc__IM_Charges11Perc = mydaterader["IM_Charges11Perc"].ToString();
                    Invoice.Charges11Amt__IM_Charges11Amt =Convert.ToDouble (mydaterader["IM_Charges11Amt"].ToString());

                    Invoice.Charges12Desc__IM_Charges12Desc = mydaterader["IM_Charges12Desc"].ToString();
                    Invoice.Charges12Perc__IM_Charges12Perc = mydaterader["IM_Charges12Perc"].ToString();
                    Invoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(mydaterader["IM_Charges12Amt"].ToString());

                    Invoice.Charges13Desc__IM_Charges13Desc = mydaterader["IM_Charges13Desc"].ToString();
                    Invoice.Charges13Perc__IM_Charges13Perc = mydaterader["IM_Charges13Perc"].ToString();
                    Invoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(mydaterader["IM_Charges13Amt"].ToString());

                    Invoice.Charges14Desc__IM_Charges14Desc = mydaterader["IM_Charges14Desc"].ToString();
                    Invoice.Charges14Perc__IM_Charges14Perc = mydaterader["IM_Charges14Perc"].ToString();
                    Invoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(mydaterader["IM_Charges14Amt"].ToString());

                    Invoice.Charges15Desc__IM_Charges15Desc = mydaterader["IM_Charges15Desc"].ToString();
                    Invoice.Charges15Perc__IM_Charges15Perc = mydaterader["IM_Charges15Perc"].ToString();
                    Invoice.Charges15Amt__IM_Charges15Amt =Convert.ToDouble(mydaterader["IM_Charges15Amt"].ToString());

                    // TotalAmt06 is the last running total. The round-off and bill amount read
                    // next are also parsed as doubles with no NULL guard.
                    Invoice.TotalAmt06__IM_TotalAmt06 =Convert.ToDouble(mydaterader["IM_TotalAmt06"].ToString());

                    Invoice.RoundOff__IM_RndOff = Convert.ToDouble(mydaterader["IM_RndOff"].ToString());
                    Invoice.BillAmt__IM_BillAmt = Convert.ToDouble(mydaterader["IM_BillAmt"].ToString());
                    if (!(mydaterader["IM_OrderDate"] == null) && !(mydaterader["IM_OrderDate"].ToString() == ""))
                    {
                        Invoice.OrderDate__IM_OrderDate = Convert.ToDateTime(mydaterader["IM_OrderDate"].ToString());
                    }

                    // VoucherId is parsed as Int64, like IM_Id, while the other ids are parsed as
                    // Int32, so only these two accept values beyond Int32 range.
                    Invoice.VoucherId__IM_VoucherId = Convert.ToInt64(mydaterader["IM_VoucherId"].ToString());
                    Invoice.PymtDays__IM_PymtDays = Convert.ToInt32(mydaterader["IM_PymtDays"].ToString());
                    Invoice.PaymentRemarks__IM_PaymentRemarks = mydaterader["IM_PaymentRemarks"].ToString();
                    // IM_ChallanIds is kept as text and assigned only when non-empty, so a NULL
                    // leaves the property at its constructor default instead of an empty string.
                    if (!(mydaterader["IM_ChallanIds"] == null) && !(mydaterader["IM_ChallanIds"].ToString() == ""))
                    {
                        Invoice.ChallanId__IM_ChallanIds =Convert. ToString(mydaterader["IM_ChallanIds"].ToString());
                    }

                    // Paid, Cleared, PackedBy and DeliverdBy are copied as raw strings with no
                    // parsing or validation.
                    Invoice.Paid__IM_Paid = mydaterader["IM_Paid"].ToString();
                    Invoice.Cleared__IM_Cleared = mydaterader["IM_Cleared"].ToString();
                    Invoice.PackedBy__IM_PackedBy = mydaterader["IM_PackedBy"].ToString();
                    Invoice.DeliverdBy__IM_DeliverdBy = mydaterader["IM_DeliverdBy"].ToString();
                }

                // The reader is closed before Read_Transaction_Data_Invoice runs. A
                // MySqlConnection allows only one open data reader at a time, which matters if
                // that method reads through the same connection. It also means the IsClosed test
                // in the catch skips this reader if the later call throws.
                mydaterader.Close();
                // The requested Id, not the IM_Id read from the row, is passed along, and the call
                // happens even when no row matched. Invoice goes by ref, so that method can fill
                // or replace the object that is finally returned.
                Read_Transaction_Data_Invoice(ref Invoice, Id);

                return Invoice;
            }
            catch (Exception ex)
            {
                // The message names the runtime class and this method, for example "Err ~
                // InvoiceDL ~  Read_InvoiceForTrainTicket()  :   " followed by the exception
                // message and its source.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                  + "()  :   " + ex.Message + " Source : " + ex.Source;
                // MessageBox.Show is modal, so the exception log entry is written only after the
                // user dismisses the dialog.
                MessageBox.Show(LogMessage); oGlobal.objLog.WriteExceptionLog(LogMessage);

                // The reader is closed here only if it was opened and is still open; an exception
                // thrown before ExecuteReader leaves it null, and the success path has already
                // closed it.
                if (mydaterader != null && !mydaterader.IsClosed)
                {
                    mydaterader.Close();
                }

                // Null signals a failure of any kind, such as a connection error, a NULL in an
                // unguarded column or a failure inside the transaction read. This differs from the
                // default Invoice returned when no row matches.
                return null;
            }
        }
     
    }

}
