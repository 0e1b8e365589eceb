/*
 * Loads one order by its id into an Order object: a single joined query supplies the header row,
 * and a second step fills in the remaining order data. The customer, agent and haste names and the
 * customer's city come from joins on the account tables, while the party name comes from a
 * separate GetAgentName call. The connection is kept in the shared field cn. On any exception the
 * reader is closed, the error is shown in a dialog and written to the log, and the method returns
 * null instead of throwing.
 */
using System;
using System.Linq;
using MySql.Data.MySqlClient;
using IxveRix.Defination;
using System.Windows.Forms;
using LorraTor;
using ABM6_Account.Defination;
using ABM6_Item.Defination;
using IxveRix;
using System.Reflection;
using ABM6_Reference.Defination;




namespace IxveRix.DataLayer
{
    public partial class OrderDL
    {
        /// <summary>
        /// Builds the returned Order in two stages. The header fields are copied from the joined
        /// row first, and only after the reader is closed does Read_Transaction_Data_Invoice add
        /// the remaining data. Callers get null when any step throws, so they must check for null
        /// before use.
        /// </summary>
        public Order Read_orderNew(long Id)
        {
            // Declared outside the try block so the catch block can still reach the reader and
            // close it when a failure happens partway through reading.
            MySqlDataReader dr = null;
            try
            {
                // The connection goes into the class field cn rather than a local variable, so it
                // is the same connection object other members of this partial class can reach.
                cn = objCmp.ConnectForReader(0);
                // Created before the query runs. If no row matches, this default-built Order is
                // what later steps receive and what the method returns, not null.
                Order oInvoice = new Order();

                string strQry = "";

                // The FROM and WHERE clauses form inner joins, so the order row appears only if
                // its customer, agent and haste ids all match rows in account_master and the
                // customer id matches a row in account_detail. If any link is missing the query
                // returns nothing. Column aliases CustName, AgentName, HasteName and City are the
                // names the loop reads below.
                strQry = "select  IM.*, C.AM_AccName CustName ,A.AM_AccName AgentName , H.AM_AccName HasteName , AD.AD_City City ";
                strQry += "  from order_master IM   , account_master C, account_master A, account_master H ,  account_detail AD ";
                strQry += " where  IM.IM_CustId = C.AM_AccId and  IM.IM_CustId = AD.AD_AccId and  IM.IM_AgentId = A.AM_AccId and";
                strQry += "  IM.IM_HasteId = H.AM_AccId   and  IM.IM_Id=@Id";

                MySqlCommand cmd = new MySqlCommand(strQry, cn);
                // The id is bound as a parameter instead of being pasted into the SQL text, so the
                // query text stays fixed for every id.
                cmd.Parameters.AddWithValue("@Id", Id);
                dr = cmd.ExecuteReader();



                // Every returned row writes onto the same object, so the last row wins. For
                // example, if the customer had two account_detail rows, both rows would be read
                // and the second row's City would remain.
                while (dr.Read())
                {

                    // Each column goes through ToString and then Convert. A NULL column reads as
                    // DBNull, whose string is empty, and Convert.ToInt64("") throws a
                    // FormatException. That exception lands in the catch block and makes the
                    // method return null. Only the fields wrapped in an empty-string test below
                    // can be NULL without causing that.
                    oInvoice.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    oInvoice.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    oInvoice.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    oInvoice.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    oInvoice.Type__IM_Type = dr["IM_Type"].ToString();

                    // The empty-string test is the part that actually skips a NULL column, because
                    // the reader returns DBNull rather than null. When the column is skipped, the
                    // property keeps whatever value the new Order started with.
                    if (dr["IM_TaxTypeId"] != null && dr["IM_TaxTypeId"].ToString() != "")
                    {
                        oInvoice.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dr["IM_TaxTypeId"].ToString());
                    }

                    if (dr["IM_InvoiceTypeId"] != null && dr["IM_InvoiceTypeId"].ToString() != "")
                    {
                        oInvoice.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(dr["IM_InvoiceTypeId"].ToString());
                    }
                    oInvoice.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();

                    oInvoice.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    // Unguarded, so a NULL invoice number fails the whole read.
                    oInvoice.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        oInvoice.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }

                    oInvoice.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();

                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {
                        oInvoice.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    oInvoice.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();

                    if (dr["IM_OrderDate"] != null && dr["IM_OrderDate"].ToString() != "")
                    {
                        oInvoice.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                    }

                    oInvoice.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        oInvoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    oInvoice.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        oInvoice.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }

                    oInvoice.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    oInvoice.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    oInvoice.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();

                    // The bale count is parsed as an integer, while the bale number above stays a
                    // string.
                    oInvoice.NoOFBale__IM_NoOfBale = Convert.ToInt32(dr["IM_NoOfBale"].ToString());
                    oInvoice.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    oInvoice.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    oInvoice.CustomerId__IM_CustId = Convert.ToInt32(dr["IM_CustId"].ToString());
                    // The second customer id is read as a 64-bit value, unlike the 32-bit customer
                    // id on the next line.
                    oInvoice.Customer2Id__IM_Cust2Id = Convert.ToInt64(dr["IM_Cust2Id"].ToString());
                    oInvoice.CustName = dr["CustName"].ToString();
                    // The party name is not in the query. It comes from GetAgentName using the
                    // party id read two lines up, so that id must be set first. The call runs
                    // while the reader is still open.
                    oInvoice.PartyNameCustomer = GetAgentName(oInvoice.PartyId__IM_CPartyId); 
                    oInvoice.City = dr["City"].ToString();
                    // Address text is taken from the order row itself, not from account_detail.
                    oInvoice.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();

                    oInvoice.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    // The supplier, sales and debit account ids are all required integers. A NULL
                    // or non-numeric value in any of them ends the read in the catch block.
                    oInvoice.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    oInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    // Both tax account ids are optional and are left at their defaults when the
                    // column is NULL.
                    if (dr["IM_Tax1AccId"] != null && dr["IM_Tax1AccId"].ToString() != "")
                    {
                        oInvoice.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(dr["IM_Tax1AccId"].ToString());
                    }
                    if (dr["IM_Tax2AccId"] != null && dr["IM_Tax2AccId"].ToString() != "")
                    {
                        oInvoice.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(dr["IM_Tax2AccId"].ToString());
                    }
                    oInvoice.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());

                    oInvoice.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    oInvoice.AgentName = dr["AgentName"].ToString();
                    oInvoice.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    oInvoice.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    oInvoice.HasteName = dr["HasteName"].ToString();
                    oInvoice.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    oInvoice.From__IM_From = dr["IM_From"].ToString();
                    oInvoice.To__IM_To = dr["IM_To"].ToString();
                    oInvoice.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    oInvoice.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    oInvoice.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    oInvoice.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    oInvoice.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    oInvoice.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    oInvoice.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    oInvoice.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    oInvoice.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    oInvoice.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    oInvoice.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    oInvoice.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    oInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    oInvoice.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    oInvoice.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    oInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    oInvoice.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    oInvoice.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    oInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    oInvoice.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    oInvoice.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    oInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    oInvoice.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    oInvoice.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    oInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    oInvoice.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    oInvoice.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    oInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    oInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    oInvoice.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    oInvoice.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    oInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    oInvoice.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    oInvoice.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    oInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    oInvoice.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    oInvoice.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    oInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    oInvoice.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    oInvoice.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    oInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    oInvoice.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    oInvoice.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    oInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    // The stored totals are copied as they are and are not recomputed from the
                    // charge and tax amounts read around them.
                    oInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());

                    // Charges 06 to 10, taxes 06 to 10 and charges 11 to 15 repeat the same
                    // pattern: description and percent as strings, amount as a double, then a
                    // stored running total.
                    oInvoice.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    oInvoice.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    oInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    oInvoice.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    oInvoice.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    oInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    oInvoice.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    oInvoice.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    oInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    oInvoice.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    oInvoice.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    oInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    oInvoice.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    oInvoice.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    oInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    oInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                    oInvoice.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    oInvoice.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    oInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());

                    oInvoice.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    oInvoice.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    oInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    oInvoice.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    oInvoice.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    oInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    oInvoice.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    oInvoice.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    oInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    oInvoice.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    oInvoice.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    oInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    oInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());

                    oInvoice.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    oInvoice.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    oInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    oInvoice.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    oInvoice.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    oInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    oInvoice.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    oInvoice.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    oInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    oInvoice.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    oInvoice.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    oInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    oInvoice.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    oInvoice.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    oInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    oInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    // The round-off and the bill amount are both required. A NULL in either throws
                    // and makes the method return null.
                    oInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    oInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());

                    // Derived rather than read from the row. ReceivedAmount is not loaded anywhere
                    // in this method, so it holds whatever value the new Order had. For example, a
                    // bill of 1500 with ReceivedAmount at 0 gives a PendingAmount of 1500.
                    oInvoice.PendingAmount = oInvoice.BillAmt__IM_BillAmt - oInvoice.ReceivedAmount;

                    // Kept as text, as are Paid and Cleared below. Their contents are not checked
                    // here.
                    oInvoice.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    // The voucher id is a required 64-bit value, and the payment day counts that
                    // follow are required integers.
                    oInvoice.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    oInvoice.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());

                    oInvoice.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(dr["IM_NetPymtDays"].ToString());

                    oInvoice.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    // The challan id list is stored as one string without being split. A NULL
                    // leaves the property at its default.
                    if (dr["IM_ChallanIds"] != null && dr["IM_ChallanIds"].ToString() != "")
                    {
                        oInvoice.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    }
                    oInvoice.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    oInvoice.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();

                    // Here the empty-string test comes first and alone decides the outcome,
                    // because a NULL column arrives as DBNull and never as null.
                    if (dr["IM_DiscPer"].ToString() != "" && dr["IM_DiscPer"] != null)
                    {
                        oInvoice.DiscPer__IM_DiscPer = Convert.ToDouble(dr["IM_DiscPer"].ToString());
                    }
                }
                // A MySqlConnection allows only one open data reader at a time. Closing this
                // reader before the next step lets further commands run on the same connection.
                dr.Close();


                // Receives the order by ref after all header fields are set, so this call can
                // modify or replace the object returned on the next line. It runs even when no
                // header row was found.
                Read_Transaction_Data_Invoice(ref oInvoice, Id);
               
               
                return oInvoice;

            }
            catch (Exception Ex)
            {
                // The reader can already be closed if the failure came after the normal close, so
                // it is closed here only when it is still open.
                if (dr != null && !dr.IsClosed)
                {
                    dr.Close();
                }
                // Combines the runtime class name, this method's name, the exception message and
                // its source. The same text is used for both the dialog and the log.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                // The data layer shows a modal dialog here, which blocks until the user dismisses
                // it, before the log entry is written.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Every failure, including a single NULL in a required column, comes back to the
                // caller as null rather than as an exception.
                return null;
            }

        }


  
    }

    }
