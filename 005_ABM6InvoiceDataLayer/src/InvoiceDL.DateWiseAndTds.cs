/*
 * Reads sales invoices in a date range into Invoice objects, clears and refills per-machine rows
 * of the rpt_invoice table, and updates the LR and received-challan fields of one invoice_master
 * row. Each method first opens a reader connection through objCmp.ConnectForReader(0) and stores
 * it in the shared cn field, which the commands then use. Errors follow one pattern in every
 * method: a message is built from the class name, method name, exception message and source, shown
 * in a modal message box, then written through oGlobal.objLog, and a fallback value is returned.
 * Only the date-wise read turns database rows into objects; the other three methods only write.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LorraTor;
using ABM6_Invoice.Defination;
using MySql.Data.MySqlClient;
using ABM6_Account;
using ABM6_Item.DataLayer;
using ABM6_Challan.Defination;
using Microsoft.Office.Interop.Excel;
using Weldano;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        #region Read Invoice

       
        /// <summary>
        /// Returns every invoice_master row with IM_Type 'I' and an IM_Id whose text begins with
        /// 100, whose date falls between SDate and EDate inclusive, ordered by IM_CPartyId. SDate
        /// and EDate are passed as strings and compared by MySQL against date(IM_Date), so they
        /// must be in a form MySQL can turn into a date, such as year-month-day. No matching rows
        /// gives an empty list, while any failure gives null.
        /// </summary>
        public List<ABM6_Invoice.Defination.Invoice> ReadAllInvoiceDateWise(string SDate, string EDate)
        {
            // Declared outside the try so that the catch block can still close the reader when a
            // row fails partway through.
            MySqlDataReader dr = null;
            try
            {
                // Get Data From Comapny
                cn = objCmp.ConnectForReader(0);

                // Create Collection Object
                List<ABM6_Invoice.Defination.Invoice> Invs = new List<ABM6_Invoice.Defination.Invoice>(); // Invoices Collection


                // Query Processing 
                string SQL = "";
                int Ans = 0;
                Ans=SQL.Length;
                Ans--;
                // The LIKE test works on the decimal text of the id, so 1005 and 100123 both match
                // while 2100 does not. Because date() strips the time, an invoice stamped at any
                // hour of EDate is still inside the inclusive BETWEEN range.
                SQL = "select * from invoice_master  where IM_Type='I' and IM_Id like ('100%') and date(IM_Date) BETWEEN   (@SDate) AND  ( @EDate) order by IM_CPartyId";
                MySqlCommand cmd = new MySqlCommand(SQL, cn);
                // The range bounds are bound as parameters rather than spliced into the SQL text.
                cmd.Parameters.AddWithValue("@SDate", SDate);
                cmd.Parameters.AddWithValue("@EDate", EDate);
                dr = cmd.ExecuteReader();
                // Each row becomes exactly one Invoice. If any conversion fails on any row,
                // control leaves the loop for the catch, and every invoice built so far is
                // discarded along with the list.
                while (dr.Read())
                {
                        {
                            ABM6_Invoice.Defination.Invoice Inv = new ABM6_Invoice.Defination.Invoice();
                            // Numeric columns are read as text and then converted. A NULL column
                            // prints as an empty string, and Convert throws on that, so a single
                            // NULL numeric field fails the whole read.
                            Inv.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                            Inv.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                            Inv.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                            Inv.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                            Inv.Type__IM_Type = dr["IM_Type"].ToString();
                            Inv.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                            Inv.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                            Inv.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());

                            // The indexer returns DBNull rather than null for an existing column,
                            // so it is the empty-string test that skips NULL dates. A skipped date
                            // leaves Date__IM_Date at its default value.
                            if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                            {
                                string DesireDate = dr["IM_Date"].ToString();
                                DateTime d = System.DateTime.Parse(DesireDate.ToString());
                                // Round-tripping through ToShortDateString drops the time of day,
                                // so a value at 14:30 comes back as the same day at midnight. Both
                                // the parse and the formatting use the current culture.
                                Inv.Date__IM_Date = System.DateTime.Parse(d.ToShortDateString());
                            }
                            Inv.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                            if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                            {
                                // Unlike IM_Date, the entry, challan and LR dates keep their time
                                // of day. Each of them is also skipped when it is NULL.
                                Inv.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                            }
                            Inv.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                            Inv.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                            if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                            {
                                Inv.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                            }
                            Inv.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                            if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                            {
                                Inv.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                            }
                            Inv.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                            Inv.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                            Inv.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                            // The bale count goes through int.Parse, so an empty or non-numeric
                            // value throws here as well.
                            Inv.NoOFBale__IM_NoOfBale = int.Parse(dr["IM_NoOfBale"].ToString());
                            Inv.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                            Inv.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                            int PartyIdar = Inv.PartyId__IM_CPartyId;
                          
                            // GetAgentName resolves names for customers, suppliers and agents
                            // alike, so building each invoice makes several lookups.
                            string o = GetAgentName(PartyIdar);
                            Inv.CustName = o.ToString();
                            Inv.CustName = GetAgentName(Inv.PartyId__IM_CPartyId);
                            Inv.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                            Inv.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());
                            // CustName ends up holding the name found for IM_CustId. The two
                            // earlier assignments made from IM_CPartyId are overwritten here.
                            Inv.CustName = GetAgentName(Inv.CustomerId__IM_CustId);

                            Inv.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                            int SuppName = Inv.SuppPartyId__IM_SPartyId;
                            string dd = GetAgentName(SuppName);
                            Inv.SuppName =dd.ToString();
                            // SuppName is resolved from IM_SPartyId and is not touched again later
                            // in the row.
                            Inv.SuppName = GetAgentName(Inv.SuppPartyId__IM_SPartyId);

                            Inv.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                            Inv.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                            Inv.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                            int Agent = Inv.AgentId__IM_AgentId;
                            string Agent1 = GetAgentName(Agent);
                            Inv.AgentName = Agent1.ToString();
                            // AgentName comes from IM_AgentId. The sub-agent and haste ids below
                            // are stored as ids only, with no name lookup.
                            Inv.AgentName = GetAgentName(Inv.AgentId__IM_AgentId);
                            
                            Inv.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                            Inv.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                            Inv.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                            Inv.From__IM_From = dr["IM_From"].ToString();
                            Inv.To__IM_To = dr["IM_To"].ToString();
                            Inv.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                            Inv.Freight__IM_Freight = dr["IM_Freight"].ToString();
                            Inv.Weight__IM_Weight = dr["IM_Weight"].ToString();
                            Inv.Courier__IM_Courier = dr["IM_Courier"].ToString();
                            Inv.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                            Inv.Rno__IM_RNo = dr["IM_Rno"].ToString();
                            Inv.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                            Inv.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                            Inv.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                            Inv.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                            Inv.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                            Inv.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                            // The amount columns are copied in the table's own order: a total,
                            // five charges, a total, five taxes, a total, five charges, a total,
                            // five taxes, a total, five charges, a total, then the round-off and
                            // the bill amount. Nothing is recomputed here, so the totals are only
                            // as consistent as the stored row. Percentages are kept as strings,
                            // and amounts are parsed as doubles using the current culture.
                            Inv.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                            Inv.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                            Inv.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                            Inv.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                            Inv.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                            Inv.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                            Inv.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                            Inv.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                            Inv.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                            Inv.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                            Inv.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                            Inv.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                            Inv.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                            Inv.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                            Inv.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                            Inv.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                            Inv.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                            Inv.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                            Inv.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                            Inv.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                            Inv.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                            Inv.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                            Inv.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                            Inv.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                            Inv.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                            Inv.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                            Inv.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                            Inv.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                            Inv.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                            Inv.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                            Inv.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                            Inv.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                            Inv.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                            Inv.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                            Inv.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                            Inv.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                            Inv.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                            Inv.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                            Inv.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                            Inv.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                            Inv.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                            Inv.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                            Inv.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                            Inv.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                            Inv.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                            Inv.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                            Inv.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                            Inv.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                            Inv.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                            Inv.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                            Inv.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                            Inv.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                            Inv.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                            Inv.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                            Inv.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                            Inv.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                            Inv.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                            Inv.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                            Inv.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                            Inv.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                            Inv.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                            Inv.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                            Inv.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                            Inv.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                            Inv.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                            Inv.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                            Inv.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                            Inv.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                            Inv.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                            Inv.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                            Inv.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                            Inv.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                            Inv.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                            Inv.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                            Inv.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                            Inv.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                            Inv.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                            Inv.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                            Inv.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                            Inv.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                            Inv.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                            // The round-off and bill amounts are taken as stored in the row. They
                            // are not derived from the totals above.
                            Inv.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                            Inv.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                            Inv.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                            // The voucher id is parsed as a 64-bit value, like IM_Id, and a NULL
                            // value throws in the same way as the other numeric columns.
                            Inv.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                            Inv.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                            Inv.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                            // The challan id list is optional. When it is NULL or empty, the
                            // property keeps its default value.
                            if (dr["IM_ChallanIds"] != null && dr["IM_ChallanIds"].ToString() != "")
                            {
                                Inv.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                            }
                            Inv.Paid__IM_Paid = dr["IM_Paid"].ToString();
                            Inv.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                            // An invoice is added only after every one of its fields has been
                            // converted, so the list never holds a partly filled invoice.
                            Invs.Add(Inv);
                        }
                }
                // The reader is closed before returning. The connection in cn stays as
                // ConnectForReader left it.
                dr.Close();
                return Invs;
            }
            catch (Exception Ex)
            {
                // The reader is closed only when it was opened and is still open, because the
                // failure may have happened before ExecuteReader or after the reader was already
                // closed.
                if (dr != null && !dr.IsClosed)
                {
                    dr.Close();
                }
                // MessageBox.Show is modal, so the log entry is written only after the user
                // dismisses the box.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning null separates a failure from an empty result, so callers must check
                // for null before iterating.
                return null;

            }
        }

         #endregion


         /// <summary>
         /// Deletes every rpt_invoice row whose IM_MacId equals oGlobal.MacId, which is the machine
         /// id held in global state. The statement is built only from that value. It returns 1 once
         /// the statement has run, even when no rows were deleted, and returns 0 when an exception
         /// was caught.
         /// </summary>
         public int Delete_rpt_invoice(long Id)
         {
             try
             {
                 // Get Data From Comapny
                 cn = objCmp.ConnectForReader(0);
                 int MacId = oGlobal.MacId;
                 // MacId is an int, so it is concatenated into the SQL text as plain digits.
                 MySqlCommand com = new MySqlCommand("delete from rpt_invoice where IM_MacId=" + MacId + "", cn);
                 com.ExecuteNonQuery();
                 return 1;

             }
             catch (Exception Ex)
             {
                 LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                 MessageBox.Show(LogMessage);
                 oGlobal.objLog.WriteExceptionLog(LogMessage);
                 return 0;

             }
         }

         /// <summary>
         /// Saves each rpt_invoice in the list, in list order, through ObjAmiDL.Save as a new
         /// record. An empty list saves nothing. If an exception occurs, the loop stops at that
         /// item, the items saved before it remain, and the caller gets no indication apart from
         /// the message box and the log.
         /// </summary>
         public void inset_data_into_rpt_invoice(List<ABM6_Quote.Defination.rpt_invoice> lstrptinvoice)
         {
             try
             {
                 // Get Data From Comapny
                 cn = objCmp.ConnectForReader(0);
                 for (int i = 0; i < lstrptinvoice.Count; i++)
                 {

                     // The object created here is replaced on the next lines by the list element
                     // itself. The SaveFlag that reaches Save is therefore the one set just before
                     // the call.
                     ABM6_Quote.Defination.rpt_invoice b = new ABM6_Quote.Defination.rpt_invoice();
                     b.SaveFlag = "New";
                     b = (ABM6_Quote.Defination.rpt_invoice)lstrptinvoice[i];
                     LorraTor.AmiData adm = new LorraTor.AmiData();
                     // The assignment compiles only because rpt_invoice is assignable to AmiData,
                     // which is the type Save accepts.
                     adm = b;
                     // SaveFlag "New" is set on the object actually passed to Save, so every item
                     // is handed over as a new record whatever flag it carried in the list.
                     adm.SaveFlag = "New";
                     int RetId = ObjAmiDL.Save(adm);
                 }

             }
             catch (Exception Ex)
             {
                 LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                 MessageBox.Show(LogMessage);
                 oGlobal.objLog.WriteExceptionLog(LogMessage);

             }
         }

        /// <summary>
        /// Writes the LR number, LR date, received-challan value and Note3 onto the invoice_master
        /// row whose IM_Id matches the given invoice. It returns that id after the update runs,
        /// whether or not a row matched, and returns 0 when an exception was caught.
        /// </summary>
        public Int64 UPdate_TDSStatus_Invoice(BaseInvoice ObjInvoice)
         {
             try
             {
                 // Get Data From Comapny
                 cn = objCmp.ConnectForReader(0);

                 // The LR date is turned into a DateTime and then rebuilt as text from its parts.
                 // Mt holds the minute and Month holds the month.
                 DateTime d = System.Convert.ToDateTime(ObjInvoice.LRDate__IM_LRDate);
                 string Day = "";
                 string Mt = "";
                 string Year = "";
                 string Month = "";
                 string Second = "";
                 string hour = "";
                 string DatePart = "";
                 Day = d.Day.ToString();
                 Mt = d.Minute.ToString();
                 Year = d.Year.ToString();
                 Month = d.Month.ToString();
                 Second = d.Second.ToString();
                 hour = d.Hour.ToString();
                 DatePart = "";
                 // The parts are not zero padded, so day 3, month 7, hour 9, minute 5 and second 0
                 // give Year/7/3 9:5:0. MySQL reads this relaxed form as a datetime when it is
                 // quoted in the statement below.
                 DatePart = Year + "/" + Month + "/" + Day + " " + hour + ":" + Mt + ":" + Second + "";

                 string SQL = "";

                 SQL = " update invoice_master  Set IM_LRNo=@LRNo  ";
                 // The formatted LR date is placed in the SQL text inside quotes, while the text
                 // fields below are bound as parameters.
                 SQL = SQL + " , IM_LRDate='" + DatePart + "' ";

                 SQL = SQL + " , IM_RcvdChallan = @RcvdChallan";
                 SQL = SQL + "  ,IM_Note3 = @Note3 ";
                 // IM_Id is a number, so it is appended as digits to select the single row to
                 // update.
                 SQL=SQL+"  where IM_Id = " + ObjInvoice.Id__IM_Id + "";
                 MySqlCommand cmd = new MySqlCommand(SQL, cn);
                 // Null strings are sent as empty strings, so these three columns receive ''
                 // rather than NULL.
                 cmd.Parameters.AddWithValue("@LRNo", ObjInvoice.LRNo__IM_LRNo == null ? "" : ObjInvoice.LRNo__IM_LRNo.ToString());
                 cmd.Parameters.AddWithValue("@RcvdChallan", ObjInvoice.RcvdChallan__IM_RcvdChallan == null ? "" : ObjInvoice.RcvdChallan__IM_RcvdChallan.ToString());
                 cmd.Parameters.AddWithValue("@Note3", ObjInvoice.Note3__IM_Note3 == null ? "" : ObjInvoice.Note3__IM_Note3.ToString());
                 cmd.ExecuteNonQuery();
                 // The id from the argument is echoed back after the update, so a nonzero return
                 // means only that no exception occurred.
                 return ObjInvoice.Id__IM_Id;
             }
             catch (Exception Ex)
             {
                 LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                 MessageBox.Show(LogMessage);
                 oGlobal.objLog.WriteExceptionLog(LogMessage);
                 // Zero tells the caller the update failed. The error has already been shown to
                 // the user and logged.
                 return 0;

             }
         }
    }
}
