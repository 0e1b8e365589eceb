/*
 * Loads purchase data from MySQL for the invoice data layer. Read_Purchase fetches purchase_master
 * rows matching an id and copies their columns into one Purchase object. It looks up display names
 * for the party, customer, supplier and agent ids through GetAgentName, then hands the object and
 * id to Read_Transaction_Data_Purchase to add more data. Errors in Read_Purchase are shown in a
 * message box, written to the exception log and turned into a null result. ReadId_Invoice returns
 * the invoice_master table as a DataTable. Both methods get their connection from
 * objCmp.ConnectForReader and keep it in the shared class field cn.
 */
using ABM6_Invoice.Defination;
using MySql.Data.MySqlClient;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        #region Method To Read Record By Id
        /// <summary>
        /// Builds a Purchase from the purchase_master rows whose IM_Id equals Id. If no row
        /// matches, the loop body never runs, and an unfilled Purchase still goes through
        /// Read_Transaction_Data_Purchase and is returned. If several rows matched, each pass
        /// writes into the same object, so the last row's values remain. A null result means an
        /// exception was caught, so callers have to check for null before using it.
        /// </summary>
        public Purchase Read_Purchase(Int64 Id)
        {
            try
            {
                // cn is a field of the partial class, so this call replaces whatever connection
                // another method last stored there.
                cn = objCmp.ConnectForReader();

                Purchase Reader = new Purchase();

                // Id is an Int64, so the concatenation puts only its digits into the text; for
                // example, Id 42 gives "select * from purchase_master where IM_Id=42".
                string SqlQuery = "select * from purchase_master where IM_Id=" + Id + "";
                MySqlCommand cmd = new MySqlCommand(SqlQuery, cn);
                MySqlDataReader rs = cmd.ExecuteReader();
                while (rs.Read())
                {

                    // Numeric columns go through ToString and then Convert. A SQL NULL reads as
                    // DBNull, whose text is empty, and Convert.ToInt32 or ToInt64 on an empty
                    // string throws FormatException. That exception lands in the catch block, so
                    // the whole read returns null.
                    Reader.Id__IM_Id = Convert.ToInt64(rs["IM_Id"].ToString());
                    Reader.MacId__IM_MacId = Convert.ToInt32(rs["IM_MacId"].ToString());
                    Reader.RecordId__IM_RecId = Convert.ToInt32(rs["IM_RecId"].ToString());
                    Reader.UserId__IM_UserId = Convert.ToInt32(rs["IM_UserId"].ToString());

                    #region Types & Numbers

                    // Text columns are kept as strings; a NULL column becomes an empty string
                    // rather than null, so no exception is raised here.
                    Reader.Type__IM_Type = rs["IM_Type"].ToString();
                    Reader.Prefix__IM_Prefix = rs["IM_Prefix"].ToString();
                    Reader.Suffix__IM_Suffix = rs["IM_Suffix"].ToString();
                    Reader.InvNo__IM_InvNo = Convert.ToInt32(rs["IM_InvNo"].ToString());

                    // The empty-text test is what skips a SQL NULL date, because DBNull's text is
                    // empty. The property then keeps whatever value Purchase already holds. A
                    // non-empty date is turned into text and parsed back with Convert.ToDateTime,
                    // which uses the current culture's date format.
                    if (rs["IM_Date"] != null && rs["IM_Date"].ToString() != "")
                    {
                        Reader.Date__IM_Date = Convert.ToDateTime(rs["IM_Date"].ToString());
                    }

                    Reader.InvoiceNumber__IM_InvoiceNo = rs["IM_InvoiceNo"].ToString();

                    if (rs["IM_EntryDate"] != null && rs["IM_EntryDate"].ToString() != "")
                    {
                        Reader.EntryDate__IM_EntryDate = Convert.ToDateTime(rs["IM_EntryDate"].ToString());
                    }

                    Reader.OrderNo__IM_OrderNo = rs["IM_OrderNo"].ToString();

                    if (rs["IM_OrderDate"] != null && rs["IM_OrderDate"].ToString() != "")
                    {
                        Reader.OrderDate__IM_OrderDate = Convert.ToDateTime(rs["IM_OrderDate"].ToString());
                    }

                    Reader.ChallanNo__IM_ChallanNo = rs["IM_ChallanNo"].ToString();

                    if (rs["IM_ChallanDate"] != null && rs["IM_ChallanDate"].ToString() != "")
                    {
                        Reader.ChallanDate__IM_ChallanDate = Convert.ToDateTime(rs["IM_ChallanDate"].ToString());
                    }

                    Reader.LRNo__IM_LRNo = rs["IM_LRNo"].ToString();

                    if (rs["IM_LRDate"] != null && rs["IM_LRDate"].ToString() != "")
                    {
                        Reader.LRDate__IM_LRDate = Convert.ToDateTime(rs["IM_LRDate"].ToString());
                    }

                    Reader.CustRefNo__IM_CustRefNo = rs["IM_CustRefNo"].ToString();
                    Reader.OtherRef__IM_OtherRef = rs["IM_OtherRef"].ToString();
                    Reader.BaleNo__IM_BaleNo = rs["IM_BaleNo"].ToString();
                    Reader.NoOFBale__IM_NoOfBale = Convert.ToInt32(rs["IM_NoOfBale"].ToString());
                    Reader.CashCredit__IM_CashCredit = rs["IM_CashCredit"].ToString();
                    Reader.PartyId__IM_CPartyId = Convert.ToInt32(rs["IM_CPartyId"].ToString());

                    // Each GetAgentName call turns an id into a name, with four lookups per row:
                    // party, customer, supplier and agent. Each runs while the reader is still
                    // open. Sub-agent and haste ids further down are stored without a name lookup.
                    Reader.PartyNameCustomer = GetAgentName(Reader.PartyId__IM_CPartyId);

                    Reader.CustomerId__IM_CustId = Convert.ToInt32(rs["IM_CustId"].ToString());

                    Reader.CustName = GetAgentName(Reader.CustomerId__IM_CustId);

                    Reader.CustomerAdd__IM_CustAdd = rs["IM_CustAdd"].ToString();
                    Reader.SuppPartyId__IM_SPartyId = Convert.ToInt32(rs["IM_SPartyId"].ToString());

                    Reader.PartyNameSupplier = GetAgentName(Reader.SuppPartyId__IM_SPartyId);

                    Reader.SuppId__IM_SuppId = Convert.ToInt32(rs["IM_SuppId"].ToString());

                    Reader.SuppName = GetAgentName(Reader.SuppId__IM_SuppId);

                    Reader.SalesAccId__IM_SalesAccId = Convert.ToInt32(rs["IM_SalesAccId"].ToString());
                    Reader.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(rs["IM_SalesDrAccId"].ToString());
                    Reader.AgentId__IM_AgentId = Convert.ToInt32(rs["IM_AgentId"].ToString());

                    Reader.AgentName = GetAgentName(Reader.AgentId__IM_AgentId);

                    Reader.SubAgentId__IM_SubAgentId = Convert.ToInt32(rs["IM_SubAgentId"].ToString());
                    Reader.HasteId__IM_HasteId = Convert.ToInt32(rs["IM_HasteId"].ToString());
                    Reader.TransportName__IM_Transport = rs["IM_Transport"].ToString();
                    Reader.From__IM_From = rs["IM_From"].ToString();
                    Reader.To__IM_To = rs["IM_To"].ToString();
                    Reader.DeliveryAt__IM_DeliveryAt = rs["IM_DeliveryAt"].ToString();
                    Reader.Freight__IM_Freight = rs["IM_Freight"].ToString();
                    Reader.Weight__IM_Weight = rs["IM_Weight"].ToString();
                    Reader.Courier__IM_Courier = rs["IM_Courier"].ToString();
                    Reader.Insurance__IM_Insurance = rs["IM_Insurance"].ToString();
                    Reader.Rno__IM_RNo = rs["IM_Rno"].ToString();
                    Reader.Remarks1__IM_Remarks1 = rs["IM_Remarks1"].ToString();
                    Reader.Remarks2__IM_Remarks2 = rs["IM_Remarks2"].ToString();
                    Reader.Remarks3__IM_Remarks3 = rs["IM_Remarks3"].ToString();
                    Reader.Note1__IM_Note1 = rs["IM_Note1"].ToString();
                    Reader.Note2__IM_Note2 = rs["IM_Note2"].ToString();
                    Reader.Note3__IM_Note3 = rs["IM_Note3"].ToString();
                    // The amount fields follow a repeating layout: a total, five charges, a total,
                    // five taxes, a total, five charges, a total, five taxes, a total, five
                    // charges, and a final total, followed by round-off and bill amount. This
                    // method only copies the stored values and does no arithmetic. Each amount is
                    // parsed as a double, so a NULL amount throws like the numeric ids do.
                    Reader.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(rs["IM_TotalAmt01"].ToString());
                    Reader.Charges01Desc__IM_Charges01Desc = rs["IM_Charges01Desc"].ToString();
                    // Percentage columns are read as strings, unlike the amounts, so an empty or
                    // NULL percentage passes through as an empty string without raising an error.
                    Reader.Charges01Perc__IM_Charges01Perc = rs["IM_Charges01Perc"].ToString();
                    Reader.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(rs["IM_Charges01Amt"].ToString());
                    Reader.Charges02Desc__IM_Charges02Desc = rs["IM_Charges02Desc"].ToString();
                    Reader.Charges02Perc__IM_Charges02Perc = rs["IM_Charges02Perc"].ToString();
                    Reader.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(rs["IM_Charges02Amt"].ToString());
                    Reader.Charges03Desc__IM_Charges03Desc = rs["IM_Charges03Desc"].ToString();
                    Reader.Charges03Perc__IM_Charges03Perc = rs["IM_Charges03Perc"].ToString();
                    Reader.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(rs["IM_Charges03Amt"].ToString());
                    Reader.Charges04Desc__IM_Charges04Desc = rs["IM_Charges04Desc"].ToString();
                    Reader.Charges04Perc__IM_Charges04Perc = rs["IM_Charges04Perc"].ToString();
                    Reader.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(rs["IM_Charges04Amt"].ToString());
                    Reader.Charges05Desc__IM_Charges05Desc = rs["IM_Charges05Desc"].ToString();
                    Reader.Charges05Perc__IM_Charges05Perc = rs["IM_Charges05Perc"].ToString();
                    Reader.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(rs["IM_Charges05Amt"].ToString());
                    Reader.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(rs["IM_TotalAmt02"].ToString());
                    Reader.Tax01Desc__IM_Tax01Desc = rs["IM_Tax01Desc"].ToString();
                    Reader.Tax01Perc__IM_Tax01Perc = rs["IM_Tax01Perc"].ToString();
                    Reader.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(rs["IM_Tax01Amt"].ToString());
                    Reader.Tax02Desc__IM_Tax02Desc = rs["IM_Tax02Desc"].ToString();
                    Reader.Tax02Perc__IM_Tax02Perc = rs["IM_Tax02Perc"].ToString();
                    Reader.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(rs["IM_Tax02Amt"].ToString());
                    Reader.Tax03Des__IM_Tax03Desc = rs["IM_Tax03Desc"].ToString();
                    Reader.Tax03Perc__IM_Tax03Perc = rs["IM_Tax03Perc"].ToString();
                    Reader.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(rs["IM_Tax03Amt"].ToString());
                    Reader.Tax04Desc__IM_Tax04Desc = rs["IM_Tax04Desc"].ToString();
                    Reader.Tax04Perc__IM_Tax04Perc = rs["IM_Tax04Perc"].ToString();
                    Reader.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(rs["IM_Tax04Amt"].ToString());
                    Reader.Tax05Desc__IM_Tax05Desc = rs["IM_Tax05Desc"].ToString();
                    Reader.Tax05Perc__IM_Tax05Perc = rs["IM_Tax05Perc"].ToString();
                    Reader.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(rs["IM_Tax05Amt"].ToString());
                    Reader.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(rs["IM_TotalAmt03"].ToString());
                    Reader.Charges06Desc__IM_Charges06Desc = rs["IM_Charges06Desc"].ToString();
                    Reader.Charges06Perc__IM_Charges06Perc = rs["IM_Charges06Perc"].ToString();
                    Reader.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(rs["IM_Charges06Amt"].ToString());
                    Reader.Charges07Desc__IM_Charges07Desc = rs["IM_Charges07Desc"].ToString();
                    Reader.Charges07Perc__IM_Charges07Perc = rs["IM_Charges07Perc"].ToString();
                    Reader.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(rs["IM_Charges07Amt"].ToString());
                    Reader.Charges08Desc__IM_Charges08Desc = rs["IM_Charges08Desc"].ToString();
                    Reader.Charges08Perc__IM_Charges08Perc = rs["IM_Charges08Perc"].ToString();
                    Reader.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(rs["IM_Charges08Amt"].ToString());
                    Reader.Charges09Desc__IM_Charges09Desc = rs["IM_Charges09Desc"].ToString();
                    Reader.Charges09Perc__IM_Charges09Perc = rs["IM_Charges09Perc"].ToString();
                    Reader.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(rs["IM_Charges09Amt"].ToString());
                    Reader.Charges10Desc__IM_Charges10Desc = rs["IM_Charges10Desc"].ToString();
                    Reader.Charges10Perc__IM_Charges10Perc = rs["IM_Charges10Perc"].ToString();
                    Reader.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(rs["IM_Charges10Amt"].ToString());
                    Reader.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(rs["IM_TotalAmt04"].ToString());
                    // These tax descriptions have lower-case property names on Purchase, while
                    // their percentage and amount properties start with upper case.
                    Reader.tax06Desc__IM_Tax06Desc = rs["IM_Tax06Desc"].ToString();
                    Reader.Tax06Perc__IM_Tax06Perc = rs["IM_Tax06Perc"].ToString();
                    Reader.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(rs["IM_Tax06Amt"].ToString());
                    Reader.tax07Desc__IM_Tax07Desc = rs["IM_Tax07Desc"].ToString();
                    Reader.Tax07Perc__IM_Tax07Perc = rs["IM_Tax07Perc"].ToString();
                    Reader.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(rs["IM_Tax07Amt"].ToString());
                    Reader.tax08Desc__IM_Tax08Desc = rs["IM_Tax08Desc"].ToString();
                    Reader.Tax08Perc__IM_Tax08Perc = rs["IM_Tax08Perc"].ToString();
                    Reader.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(rs["IM_Tax08Amt"].ToString());
                    Reader.tax09Desc__IM_Tax09Desc = rs["IM_Tax09Desc"].ToString();
                    Reader.Tax09Perc__IM_Tax09Perc = rs["IM_Tax09Perc"].ToString();
                    Reader.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(rs["IM_Tax09Amt"].ToString());
                    Reader.tax10Desc__IM_Tax10Desc = rs["IM_Tax10Desc"].ToString();
                    Reader.Tax10Perc__IM_Tax10Perc = rs["IM_Tax10Perc"].ToString();
                    Reader.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(rs["IM_Tax10Amt"].ToString());
                    Reader.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(rs["IM_TotalAmt05"].ToString());
                    Reader.Charges11Desc__IM_Charges11Desc = rs["IM_Charges11Desc"].ToString();
                    Reader.Charges11Perc__IM_Charges11Perc = rs["IM_Charges11Perc"].ToString();
                    Reader.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(rs["IM_Charges11Amt"].ToString());
                    Reader.Charges12Desc__IM_Charges12Desc = rs["IM_Charges12Desc"].ToString();
                    Reader.Charges12Perc__IM_Charges12Perc = rs["IM_Charges12Perc"].ToString();
                    Reader.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(rs["IM_Charges12Amt"].ToString());
                    Reader.Charges13Desc__IM_Charges13Desc = rs["IM_Charges13Desc"].ToString();
                    Reader.Charges13Perc__IM_Charges13Perc = rs["IM_Charges13Perc"].ToString();
                    Reader.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(rs["IM_Charges13Amt"].ToString());
                    Reader.Charges14Desc__IM_Charges14Desc = rs["IM_Charges14Desc"].ToString();
                    Reader.Charges14Perc__IM_Charges14Perc = rs["IM_Charges14Perc"].ToString();
                    Reader.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(rs["IM_Charges14Amt"].ToString());
                    Reader.Charges15Desc__IM_Charges15Desc = rs["IM_Charges15Desc"].ToString();
                    Reader.Charges15Perc__IM_Charges15Perc = rs["IM_Charges15Perc"].ToString();
                    Reader.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(rs["IM_Charges15Amt"].ToString());
                    Reader.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(rs["IM_TotalAmt06"].ToString());
                    // Round-off and bill amount are read as stored, with no check against the
                    // totals above.
                    Reader.RoundOff__IM_RndOff = Convert.ToDouble(rs["IM_RndOff"].ToString());
                    Reader.BillAmt__IM_BillAmt = Convert.ToDouble(rs["IM_BillAmt"].ToString());
                    Reader.AddInStock__IM_AddInStock = rs["IM_AddInStock"].ToString();
                    // VoucherId is parsed as Int64, the same width as IM_Id, while the other ids
                    // here are Int32.
                    Reader.VoucherId__IM_VoucherId = Convert.ToInt64(rs["IM_VoucherId"].ToString());
                    // Payment days is an Int32, so a NULL here also fails the whole read.
                    Reader.PymtDays__IM_PymtDays = Convert.ToInt32(rs["IM_PymtDays"].ToString());
                    Reader.PaymentRemarks__IM_PaymentRemarks = rs["IM_PaymentRemarks"].ToString();


                    // Unlike the other text columns, challan ids are assigned only when non-empty.
                    // A NULL therefore leaves the property at its existing value instead of
                    // setting it to an empty string.
                    if (rs["IM_ChallanIds"] != null && rs["IM_ChallanIds"].ToString() != "")
                    {
                        Reader.ChallanId__IM_ChallanIds = rs["IM_ChallanIds"].ToString();
                    }

                    Reader.Paid__IM_Paid = rs["IM_Paid"].ToString();
                    Reader.Cleared__IM_Cleared = rs["IM_Cleared"].ToString();
                  
                #endregion
              
                }

                // The reader is closed before the next call. A MySqlConnection can carry only one
                // open reader at a time, so this matters if that call reuses cn.
                rs.Close();
               
                // Reader is passed by ref with the same Id, so the callee can fill more fields or
                // swap in another Purchase instance. The returned object is whatever Reader refers
                // to after that call.
                Read_Transaction_Data_Purchase(ref Reader, Id);
               
                return Reader;
            }
            catch (Exception ex)
            {
                // The text built here has the form "Err ~ <runtime type name> ~  <method name>()
                // :   <message> Source : <source>". GetType() gives the runtime type, and
                // GetCurrentMethod gives this method's name.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // The message box blocks the calling thread until the user closes it. Only then is
                // the same text written to the exception log.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning null here is the only failure signal this method gives its caller.
                return null;
            }
        }
        #endregion
       
        #region Read Records By Id

        /// <summary>
        /// Takes no id and returns every row and column of invoice_master. There is no try/catch,
        /// so connection or query errors reach the caller instead of being logged. If the table is
        /// empty, the DataTable comes back with its columns and zero rows.
        /// </summary>
        public DataTable ReadId_Invoice()
        {
            DataTable Dt = new DataTable();
            // This also replaces the shared cn field, so a connection stored there by an earlier
            // call is no longer referenced by it.
            cn = objCmp.ConnectForReader();

            string SqlQuery = " select * from invoice_master";

            // Fill opens the connection if it is closed and returns it to closed afterwards. If
            // the connection is already open, Fill leaves it open.
            MySqlDataAdapter da = new MySqlDataAdapter(SqlQuery, cn);
            da.Fill(Dt);
            return Dt;
        }

        #endregion
    }
}
