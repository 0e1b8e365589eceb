/*
 * Reads one order_master row into an Order object along with the customer and agent names, and
 * counts other rows of the current year that share a customer, supplier and reference number to
 * flag duplicates. Every method gets its connection from objCmp.ConnectForReader(0) and stores it
 * in the class-level cn field, so each call replaces the reference left by the previous one. The
 * order reader turns each column into text and then converts it, testing dates for blank text but
 * not numbers. On an exception all three methods build the same "Err ~ class ~ method()" message,
 * show it in a message box, write it to oGlobal.objLog and return a fixed fallback value instead
 * of rethrowing.
 */
using System;
using System.Linq;
using MySql.Data.MySqlClient;
using LorraTor;
using System.Reflection;
using System.Windows.Forms;

namespace IxveRix.DataLayer
{
    public partial class OrderDL
    {
        /// <summary>
        /// Returns a new Order filled from the order whose IM_Id equals Id, or null if any step
        /// throws. If no row matches, the loop never runs and the caller gets an Order that still
        /// holds its default values, not null, so callers must tell these two outcomes apart.
        /// ItemId does not appear in the query.
        /// </summary>
        public IxveRix.Defination.Order Read_PurchaeOrder(Int64 Id, int ItemId)
        {
            // Declared outside the try so the catch block can see it and close it.
            MySqlDataReader dt = null;
            try
            {
                IxveRix.Defination.Order ord = new IxveRix.Defination.Order();
                // The connection is kept in the shared cn field, not in a local, and this method
                // does not close it.
                cn = objCmp.ConnectForReader(0);

                // The two aliases of account_master supply the customer and agent display names,
                // read back below as the CustName and AgentName columns.
                string str = "Select OM.*,AM.AM_AccName CustName,A.AM_AccName AgentName  ";

                // These are inner joins written in the where clause, so an order whose IM_CustId
                // or IM_AgentId matches no account_master row yields no row at all, and the method
                // returns the blank Order.
                str += "  From order_master OM  ,account_master AM,account_master A  where   OM.IM_CustId=AM.AM_AccId and OM.IM_AgentId=A.AM_AccId and    OM.IM_Id=@Id ";

                MySqlCommand cmd = new MySqlCommand(str, cn);
                cmd.Parameters.AddWithValue("@Id", Id);
                // If a conversion below throws, control jumps to the catch block, which closes
                // the reader.
                dt = cmd.ExecuteReader();
                // Each row read overwrites every field of the same ord, so if several rows came
                // back the last one's values would be the ones returned.
                while (dt.Read())
                {
                    // Numbers are read as text and parsed back; a NULL column comes back as
                    // DBNull, whose text is empty, and Convert.ToInt64("") throws a
                    // FormatException, which sends control to the catch and makes the method
                    // return null.
                    ord.Id__IM_Id = Convert.ToInt64(dt["IM_Id"].ToString());
                    ord.MacId__IM_MacId = Convert.ToInt32(dt["IM_MacId"].ToString());
                    ord.RecordId__IM_RecId = Convert.ToInt32(dt["IM_RecId"].ToString());
                    ord.UserId__IM_UserId = Convert.ToInt32(dt["IM_UserId"].ToString());

                    ord.Type__IM_Type = dt["IM_Type"].ToString();
                    ord.Prefix__IM_Prefix = dt["IM_Prefix"].ToString();
                    ord.Suffix__IM_Suffix = dt["IM_Suffix"].ToString();
                    ord.InvNo__IM_InvNo = Convert.ToInt32(dt["IM_InvNo"].ToString());
                    ord.InvoiceNumber__IM_InvoiceNo = dt["IM_InvoiceNo"].ToString();

                    // The empty-text test is what skips a NULL date, since the indexer yields
                    // DBNull rather than null; the date property then keeps whatever value Order
                    // gives it. The text is parsed with the current culture, the same one ToString
                    // used to format it.
                    if (dt["IM_Date"] != null && dt["IM_Date"].ToString() != "")
                    {
                        ord.Date__IM_Date = Convert.ToDateTime(dt["IM_Date"].ToString());
                    }
                    ord.OrderNo__IM_OrderNo = dt["IM_OrderNo"].ToString();
                    if (dt["IM_OrderDate"] != null && dt["IM_OrderDate"].ToString() != "")
                    {
                        ord.OrderDate__IM_OrderDate = Convert.ToDateTime(dt["IM_OrderDate"].ToString());
                    }

                    ord.ChallanNo__IM_ChallanNo = dt["IM_ChallanNo"].ToString();
                    if (dt["IM_ChallanDate"] != null && dt["IM_ChallanDate"].ToString() != "")
                    {
                        ord.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dt["IM_ChallanDate"].ToString());
                    }

                    ord.AONo__IM_AONo = dt["IM_AONo"].ToString();
                    if (dt["IM_AODate"] != null && dt["IM_AODate"].ToString() != "")
                    {
                        ord.AODate__IM_AODate = Convert.ToDateTime(dt["IM_AODate"].ToString());
                    }
                    if (dt["IM_CustRefDate"] != null && dt["IM_CustRefDate"].ToString() != "")
                    {
                        ord.CustRefDate__IM_CustRefDate = Convert.ToDateTime(dt["IM_CustRefDate"].ToString());
                    }

                    ord.LRNo__IM_LRNo = dt["IM_LRNo"].ToString();
                    if (dt["IM_LRDate"] != null && dt["IM_LRDate"].ToString() != "")
                    {
                        ord.LRDate__IM_LRDate = Convert.ToDateTime(dt["IM_LRDate"].ToString());
                    }

                    ord.CustRefNo__IM_CustRefNo = dt["IM_CustRefNo"].ToString();
                    ord.OtherRef__IM_OtherRef = dt["IM_OtherRef"].ToString();
                    ord.BaleNo__IM_BaleNo = dt["IM_BaleNo"].ToString();
                    ord.CashCredit__IM_CashCredit = dt["IM_CashCredit"].ToString();


                    // From here the account ids are parsed as Int32, while Id and VoucherId are
                    // parsed as Int64.
                    ord.CustomerId__IM_CustId = Convert.ToInt32(dt["IM_CustId"].ToString());
                    ord.Customer2Id__IM_Cust2Id = Convert.ToInt32(dt["IM_Cust2Id"].ToString());
                    // CustName and AgentName come from the joined account rows, not from
                    // order_master.
                    ord.CustName = dt["CustName"].ToString();
                    ord.CustomerAdd__IM_CustAdd = dt["IM_CustAdd"].ToString();
                    ord.PartyId__IM_CPartyId = Convert.ToInt32(dt["IM_CPartyId"].ToString());
                    ord.AgentName = dt["AgentName"].ToString();
                    ord.SalesAccId__IM_SalesAccId = Convert.ToInt32(dt["IM_SalesAccId"].ToString());
                    ord.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dt["IM_SalesDrAccId"].ToString());
                    ord.AgentId__IM_AgentId = Convert.ToInt32(dt["IM_AgentId"].ToString());
                    ord.SuppPartyId__IM_SPartyId = Convert.ToInt32(dt["IM_SPartyId"].ToString());
                    ord.SuppId__IM_SuppId = Convert.ToInt32(dt["IM_SuppId"].ToString());
                    ord.SubAgentId__IM_SubAgentId = Convert.ToInt32(dt["IM_SubAgentId"].ToString());
                    ord.HasteId__IM_HasteId = Convert.ToInt32(dt["IM_HasteId"].ToString());
                    ord.TransportName__IM_Transport = dt["IM_Transport"].ToString();
                    ord.From__IM_From = dt["IM_From"].ToString();
                    ord.To__IM_To = dt["IM_To"].ToString();
                    ord.DeliveryAt__IM_DeliveryAt = dt["IM_DeliveryAt"].ToString();
                    ord.TransportName__IM_Transport = dt["IM_Transport"].ToString();
                    ord.Freight__IM_Freight = dt["IM_Freight"].ToString();
                    ord.Weight__IM_Weight = dt["IM_Weight"].ToString();
                    ord.Courier__IM_Courier = dt["IM_Courier"].ToString();
                    ord.Insurance__IM_Insurance = dt["IM_Insurance"].ToString();
                    ord.Rno__IM_RNo = dt["IM_Rno"].ToString();
                    ord.Remarks1__IM_Remarks1 = dt["IM_Remarks1"].ToString();
                    ord.Remarks2__IM_Remarks2 = dt["IM_Remarks2"].ToString();
                    ord.Remarks3__IM_Remarks3 = dt["IM_Remarks3"].ToString();
                    ord.Note1__IM_Note1 = dt["IM_Note1"].ToString();
                    ord.Note2__IM_Note2 = dt["IM_Note2"].ToString();
                    ord.Note3__IM_Note3 = dt["IM_Note3"].ToString();


                    // The totals, charges and taxes come in blocks: a running total, five charge
                    // or tax lines, then the next total. Amounts are parsed as double with the
                    // current culture, so a NULL or non-numeric amount throws just as the integer
                    // fields do.
                    ord.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dt["IM_TotalAmt01"].ToString());
                    ord.Charges01Desc__IM_Charges01Desc = dt["IM_Charges01Desc"].ToString();
                    // Percentages are copied as raw text with no parsing, so an empty or NULL
                    // percentage never throws here.
                    ord.Charges01Perc__IM_Charges01Perc = dt["IM_Charges01Perc"].ToString();
                    ord.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dt["IM_Charges01Amt"].ToString());
                    ord.Charges02Desc__IM_Charges02Desc = dt["IM_Charges02Desc"].ToString();
                    ord.Charges02Perc__IM_Charges02Perc = dt["IM_Charges02Perc"].ToString();
                    ord.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dt["IM_Charges02Amt"].ToString());
                    ord.Charges03Desc__IM_Charges03Desc = dt["IM_Charges03Desc"].ToString();
                    ord.Charges03Perc__IM_Charges03Perc = dt["IM_Charges03Perc"].ToString();
                    ord.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dt["IM_Charges03Amt"].ToString());
                    ord.Charges04Desc__IM_Charges04Desc = dt["IM_Charges04Desc"].ToString();
                    ord.Charges04Perc__IM_Charges04Perc = dt["IM_Charges04Perc"].ToString();
                    ord.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dt["IM_Charges04Amt"].ToString());
                    ord.Charges05Desc__IM_Charges05Desc = dt["IM_Charges05Desc"].ToString();
                    ord.Charges05Perc__IM_Charges05Perc = dt["IM_Charges05Perc"].ToString();
                    ord.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dt["IM_Charges05Amt"].ToString());
                    ord.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dt["IM_TotalAmt02"].ToString());
                    ord.Tax01Desc__IM_Tax01Desc = dt["IM_Tax01Desc"].ToString();
                    ord.Tax01Perc__IM_Tax01Perc = dt["IM_Tax01Perc"].ToString();
                    ord.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dt["IM_Tax01Amt"].ToString());
                    ord.Tax02Desc__IM_Tax02Desc = dt["IM_Tax02Desc"].ToString();
                    ord.Tax02Perc__IM_Tax02Perc = dt["IM_Tax02Perc"].ToString();
                    ord.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dt["IM_Tax02Amt"].ToString());
                    ord.Tax03Des__IM_Tax03Desc = dt["IM_Tax03Desc"].ToString();
                    ord.Tax03Perc__IM_Tax03Perc = dt["IM_Tax03Perc"].ToString();
                    ord.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dt["IM_Tax03Amt"].ToString());
                    ord.Tax04Desc__IM_Tax04Desc = dt["IM_Tax04Desc"].ToString();
                    ord.Tax04Perc__IM_Tax04Perc = dt["IM_Tax04Perc"].ToString();
                    ord.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dt["IM_Tax04Amt"].ToString());
                    ord.Tax05Desc__IM_Tax05Desc = dt["IM_Tax05Desc"].ToString();
                    ord.Tax05Perc__IM_Tax05Perc = dt["IM_Tax05Perc"].ToString();
                    ord.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dt["IM_Tax05Amt"].ToString());
                    ord.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dt["IM_TotalAmt03"].ToString());
                    ord.Charges06Desc__IM_Charges06Desc = dt["IM_Charges06Desc"].ToString();
                    ord.Charges06Perc__IM_Charges06Perc = dt["IM_Charges06Perc"].ToString();
                    ord.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dt["IM_Charges06Amt"].ToString());
                    ord.Charges07Desc__IM_Charges07Desc = dt["IM_Charges07Desc"].ToString();
                    ord.Charges07Perc__IM_Charges07Perc = dt["IM_Charges07Perc"].ToString();
                    ord.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dt["IM_Charges07Amt"].ToString());
                    ord.Charges08Desc__IM_Charges08Desc = dt["IM_Charges08Desc"].ToString();
                    ord.Charges08Perc__IM_Charges08Perc = dt["IM_Charges08Perc"].ToString();
                    ord.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dt["IM_Charges08Amt"].ToString());
                    ord.Charges09Desc__IM_Charges09Desc = dt["IM_Charges09Desc"].ToString();
                    ord.Charges09Perc__IM_Charges09Perc = dt["IM_Charges09Perc"].ToString();
                    ord.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dt["IM_Charges09Amt"].ToString());
                    ord.Charges10Desc__IM_Charges10Desc = dt["IM_Charges10Desc"].ToString();
                    ord.Charges10Perc__IM_Charges10Perc = dt["IM_Charges10Perc"].ToString();
                    ord.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dt["IM_Charges10Amt"].ToString());
                    ord.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dt["IM_TotalAmt04"].ToString());
                    ord.tax06Desc__IM_Tax06Desc = dt["IM_Tax06Desc"].ToString();
                    ord.Tax06Perc__IM_Tax06Perc = dt["IM_Tax06Perc"].ToString();
                    ord.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dt["IM_Tax06Amt"].ToString());
                    ord.tax07Desc__IM_Tax07Desc = dt["IM_Tax07Desc"].ToString();
                    ord.Tax07Perc__IM_Tax07Perc = dt["IM_Tax07Perc"].ToString();
                    ord.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dt["IM_Tax07Amt"].ToString());
                    ord.tax08Desc__IM_Tax08Desc = dt["IM_Tax08Desc"].ToString();
                    ord.Tax08Perc__IM_Tax08Perc = dt["IM_Tax08Perc"].ToString();
                    ord.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dt["IM_Tax08Amt"].ToString());
                    ord.tax09Desc__IM_Tax09Desc = dt["IM_Tax09Desc"].ToString();
                    ord.Tax09Perc__IM_Tax09Perc = dt["IM_Tax09Perc"].ToString();
                    ord.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dt["IM_Tax09Amt"].ToString());
                    ord.tax10Desc__IM_Tax10Desc = dt["IM_Tax10Desc"].ToString();
                    ord.Tax10Perc__IM_Tax10Perc = dt["IM_Tax10Perc"].ToString();
                    ord.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dt["IM_Tax10Amt"].ToString());
                    ord.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dt["IM_TotalAmt05"].ToString());
                    ord.Charges11Desc__IM_Charges11Desc = dt["IM_Charges11Desc"].ToString();
                    ord.Charges11Perc__IM_Charges11Perc = dt["IM_Charges11Perc"].ToString();
                    ord.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dt["IM_Charges11Amt"].ToString());
                    ord.Charges12Desc__IM_Charges12Desc = dt["IM_Charges12Desc"].ToString();
                    ord.Charges12Perc__IM_Charges12Perc = dt["IM_Charges12Perc"].ToString();
                    ord.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dt["IM_Charges12Amt"].ToString());
                    ord.Charges13Desc__IM_Charges13Desc = dt["IM_Charges13Desc"].ToString();
                    ord.Charges13Perc__IM_Charges13Perc = dt["IM_Charges13Perc"].ToString();
                    ord.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dt["IM_Charges13Amt"].ToString());
                    ord.Charges14Desc__IM_Charges14Desc = dt["IM_Charges14Desc"].ToString();
                    ord.Charges14Perc__IM_Charges14Perc = dt["IM_Charges14Perc"].ToString();
                    ord.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dt["IM_Charges14Amt"].ToString());
                    ord.Charges15Desc__IM_Charges15Desc = dt["IM_Charges15Desc"].ToString();
                    ord.Charges15Perc__IM_Charges15Perc = dt["IM_Charges15Perc"].ToString();
                    ord.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dt["IM_Charges15Amt"].ToString());
                    ord.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dt["IM_TotalAmt06"].ToString());



                    // Rounding and bill amount follow the last total block and are parsed the same
                    // way, as double from text.
                    ord.RoundOff__IM_RndOff = Convert.ToDouble(dt["IM_RndOff"].ToString());
                    ord.BillAmt__IM_BillAmt = Convert.ToDouble(dt["IM_BillAmt"].ToString());
                    ord.AddInStock__IM_AddInStock = dt["IM_AddInStock"].ToString();
                    // VoucherId is parsed as Int64, like the order Id.
                    ord.VoucherId__IM_VoucherId = Convert.ToInt64(dt["IM_VoucherId"].ToString());

                    ord.PymtDays__IM_PymtDays = Convert.ToInt32(dt["IM_PymtDays"].ToString());
                    ord.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(dt["IM_NetPymtDays"].ToString());
                    ord.DiscPer__IM_DiscPer = Convert.ToDouble(dt["IM_DiscPer"].ToString());
                    ord.PaymentRemarks__IM_PaymentRemarks = dt["IM_PaymentRemarks"].ToString();
                    // IM_ChallanIds is copied as one string, with no splitting into separate ids.
                    ord.ChallanId__IM_ChallanIds = dt["IM_ChallanIds"].ToString();
                    ord.Paid__IM_Paid = dt["IM_Paid"].ToString();
                    ord.Cleared__IM_Cleared = dt["IM_Cleared"].ToString();
                }

                // Reached only when every row converted without error; the catch closes the reader
                // on the other path.
                dt.Close();

                // Returned whether or not a row was found; only an exception yields null.
                return ord;
            }
            catch (Exception Ex)
            {
                // IsClosed guards against closing twice when the exception came after the close
                // above; dt stays null if the failure happened before ExecuteReader.
                if (dt != null && !dt.IsClosed) dt.Close();
                // GetType() gives the runtime class name, and GetCurrentMethod() names this
                // method, so the log line identifies where the error arose.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                // The message box is modal, so the calling code waits here until the user
                // dismisses it.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null signals failure to the caller, unlike the blank Order returned when nothing
                // matched.
                return null;
            }
        }

        /// <summary>
        /// Returns true when another order of the current year already has this customer, supplier
        /// and customer reference number (IM_CustRefNo). Id is left out of the count so a record
        /// being edited does not match itself; an Id that matches no row excludes nothing.
        /// </summary>
        public bool IsDuplicate_Record(Int64 CustId, Int64 SuppId, string BillNo, Int64 Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                string q = "";
                // The count is scoped to objCmp.CurrentYear through IM_Year, so the same reference
                // number in another year is not treated as a duplicate.
                q = "select count(*) from order_master where IM_CustId= @CustId and IM_SuppId =@SuppId and IM_CustRefNo = @BillNo and IM_Year = @Year  and IM_ID != @Id";
                MySqlCommand cmd = new MySqlCommand(q, cn);
                cmd.Parameters.AddWithValue("@CustId", CustId);
                cmd.Parameters.AddWithValue("@SuppId", SuppId);
                cmd.Parameters.AddWithValue("@BillNo", BillNo);
                // The year comes from objCmp rather than from a parameter, so callers cannot check
                // other years with this method.
                cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                // Example: editing order 42 with reference "B-7" when only order 42 holds that
                // reference counts 0 and returns false; a second order 43 with "B-7" would count 1
                // and return true.
                cmd.Parameters.AddWithValue("@Id", Id);
                // ExecuteScalar returns count(*) as a boxed number; it is turned into text and
                // parsed into an int.
                int cnt = int.Parse(cmd.ExecuteScalar().ToString());
                // Any count of one or more means a duplicate; the actual number is not returned.
                if (cnt == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // On an error the method reports a duplicate, so a database failure stops the
                // save after the message has been shown.
                return true;
            }
        }

        /// <summary>
        /// Same check as IsDuplicate_Record, but BillNo is compared with IM_OrderNo instead of
        /// IM_CustRefNo; the customer, supplier, year and Id rules are unchanged.
        /// </summary>
        public bool IsDuplicate_Record_VNT(Int64 CustId, Int64 SuppId, string BillNo, Int64 Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                string q = "";
                // Only the reference column differs from the query in IsDuplicate_Record; the
                // parameter keeps the name @BillNo.
                q = "select count(*) from order_master where IM_CustId= @CustId and IM_SuppId =@SuppId and IM_OrderNo = @BillNo and IM_Year = @Year  and IM_ID != @Id";
                MySqlCommand cmd = new MySqlCommand(q, cn);
                cmd.Parameters.AddWithValue("@CustId", CustId);
                cmd.Parameters.AddWithValue("@SuppId", SuppId);
                cmd.Parameters.AddWithValue("@BillNo", BillNo);
                cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                cmd.Parameters.AddWithValue("@Id", Id);
                // As in IsDuplicate_Record, the count is parsed from text into an int, and zero is
                // the only value that returns false.
                int cnt = int.Parse(cmd.ExecuteScalar().ToString());
                if (cnt == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // As above, any error is reported as a duplicate.
                return true;
            }
        }
    }
}
