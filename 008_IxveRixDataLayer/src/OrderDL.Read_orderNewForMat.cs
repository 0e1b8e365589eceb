/*
 * Loads one order by id into a new Order object. A single joined query returns the order header
 * together with customer, agent and haste account names, the customer's city, the summed ordered
 * pieces and the summed pieces already received on challans, and each column is copied onto the
 * object. The shared connection field cn is opened for reading first, and the reader is drained
 * and closed. Only then is Read_Transaction_Data_Invoice asked to fill in further data on the same
 * object. Any exception is shown in a message box, logged and turned into a null return, so
 * callers get a filled order, a default-filled order when no row matched, or null.
 */
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using MySqlDataReader = MySql.Data.MySqlClient.MySqlDataReader;

namespace IxveRix.DataLayer
{
    public partial class OrderDL
    {
        #region "READ"

        /// <summary>
        /// Returns a new Order for the given IM_Id. Failures never reach the caller as exceptions:
        /// each one is caught below and reported as null.
        /// </summary>
        public IxveRix.Defination.Order Read_orderNewForMat(long Id)
        {
            // Declared before the try so the catch block can still reach the reader and close it
            // if the failure happened while it was open.
            MySqlDataReader dt = null;
            try
            {
                // The connection is stored in the class field cn rather than a local, so the
                // command below and other members of this partial class that use cn share it.
                cn = objCmp.ConnectForReader(0);
                // Created before the query runs, so if no row comes back the method still returns
                // this object with all of its fields at their defaults instead of null.
                IxveRix.Defination.Order objorder = new IxveRix.Defination.Order();

                string selectStr = "";
                // The outer select wraps two derived tables. A holds the order header with its
                // looked-up names and ordered quantity, and B holds received quantities, so the
                // single result row carries both sets of columns side by side.
                selectStr = " select * from  ";
                // account_master is joined three times under different aliases so that the
                // customer, agent and haste names each come back under their own column name
                // (CustName, AgentName, HasteName) instead of clashing.
                selectStr = selectStr + "  (select M.*,tb.*, A.Am_AccName CustName ,B.AM_AccName AgentName, C.AD_City City,E.AM_AccName HasteName   ";
                selectStr = selectStr + "   from order_master M, account_master A, account_master B,account_detail C,account_master E ,";
                // tb adds up IT_PCs per IT_Id across the order transaction rows. For example, two
                // rows of 10 and 15 pieces under one id give a TotalQty of 25, which is read into
                // InvQty near the end of the loop.
                selectStr = selectStr + "  (select T.IT_Id ItemId,sum(T.IT_PCs) TotalQty from order_transaction T group by T.IT_Id) tb  ";
                // These are inner joins, so the order only comes back if it has at least one order
                // transaction row, matching customer, agent and haste accounts, and a customer
                // detail row. If any of these is missing, the reader returns nothing and the loop
                // never runs.
                selectStr = selectStr + "   where  M.IM_CustId=A.AM_AccId  and M.IM_Id=tb.ItemId  and M.IM_AgentId= B.Am_AccId  and M.IM_CustId = C.AD_AccId   ";
                // The filter on M.IM_Id sits inside derived table A, so only the requested order
                // is joined with the account tables and carried out to the left join.
                selectStr = selectStr + "  and E.AM_AccId = M.IM_HasteId   and M.IM_Id="+ Id +") A left join";
                // B sums received pieces per order from challan transactions. The left join keeps
                // the order row even when no challan lines exist; in that case RcvdQty comes back
                // as NULL and the check near the end of the loop skips it.
                selectStr = selectStr + "  (select sum(IT_Pcs) RcvdQty,IT_OrderId BID from challan_transaction group by IT_OrderId) B on   A.IM_Id = B.BID ";

                MySqlCommand cmd = new MySqlCommand(selectStr, cn);
                // ExecuteReader opens a forward-only reader on cn. It stays open until the Close
                // call after the loop, or until the Close in the catch block.
                dt = cmd.ExecuteReader();

                            // Each row overwrites every field assigned below. If the joins produce
                            // more than one row, for instance two detail rows for the same
                            // customer, the values from the last row are what the method returns.
                            while (dt.Read())
                            {
                                objorder.Id__IM_Id = Convert.ToInt64(dt["IM_Id"].ToString());
                                objorder.MacId__IM_MacId = Convert.ToInt32(dt["IM_MacId"].ToString());
                                objorder.RecordId__IM_RecId = Convert.ToInt32(dt["IM_RecId"].ToString());
                                objorder.UserId__IM_UserId = Convert.ToInt32(dt["IM_UserId"].ToString());
                                objorder.Type__IM_Type = dt["IM_Type"].ToString();
                                
                                // The indexer yields DBNull rather than null for a NULL column, so
                                // the empty-string comparison is the part that filters NULLs. When
                                // the test fails, TaxTypeId keeps its default value.
                                if (dt["IM_TaxTypeId"] !=null &&  dt["IM_TaxTypeId"].ToString() !="" )
                                {
                                    objorder.TaxTypeId__IM_TaxTypeId=Convert.ToInt32(dt["IM_TaxTypeId"].ToString());
                                }
                                
                                if (dt["IM_InvoiceTypeId"] != null && dt["IM_InvoiceTypeId"].ToString() != "")
                                {
                                    objorder.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(dt["IM_InvoiceTypeId"].ToString());
                                }
                                

                                objorder.Prefix__IM_Prefix = dt["IM_Prefix"].ToString();
                                objorder.Suffix__IM_Suffix= dt["IM_Suffix"].ToString();
                                objorder.InvNo__IM_InvNo = Convert.ToInt32(dt["IM_InvNo"].ToString());
                                // Dates are turned into text by ToString and parsed back by
                                // Convert.ToDateTime, and both steps follow the current culture. A
                                // NULL or empty date leaves the field at its default.
                                if (dt["IM_Date"] != null && dt["IM_Date"].ToString() != "")
                                {
                                    objorder.Date__IM_Date = Convert.ToDateTime(dt["IM_Date"].ToString());
                               }
                                objorder.InvoiceNumber__IM_InvoiceNo = dt["IM_InvoiceNo"].ToString();
                                if (dt["IM_EntryDate"] != null && dt["IM_EntryDate"].ToString() != "")
                                {
                                    objorder.EntryDate__IM_EntryDate = Convert.ToDateTime(dt["IM_EntryDate"].ToString());
                                }                                  
                                objorder.OrderNo__IM_OrderNo = dt["IM_OrderNo"].ToString();
                                if (dt["IM_OrderDate"] != null && dt["IM_OrderDate"].ToString() != "")
                                {
                                    objorder.OrderDate__IM_OrderDate = Convert.ToDateTime(dt["IM_OrderDate"].ToString());
                                }
                                objorder.ChallanNo__IM_ChallanNo= dt["IM_ChallanNo"].ToString();
                                if (dt["IM_ChallanDate"] != null && dt["IM_ChallanDate"].ToString() != "")
                                { 

                                    objorder.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dt["IM_ChallanDate"].ToString());

                                }
                                objorder.LRNo__IM_LRNo = dt["IM_LRNo"].ToString();
                                if (dt["IM_LRDate"] != null && dt["IM_LRDate"].ToString() != "")
                                {
                                    objorder.LRDate__IM_LRDate = Convert.ToDateTime(dt["IM_LRDate"].ToString());
                                }
                                objorder.CustRefNo__IM_CustRefNo = dt["IM_CustRefNo"].ToString();
                                objorder.OtherRef__IM_OtherRef= dt["IM_OtherRef"].ToString();
                                objorder.BaleNo__IM_BaleNo = dt["IM_BaleNo"].ToString();
                                // NoOfBale and the ids that follow have no empty check, so those
                                // columns must always hold a number for the read to succeed.
                                objorder.NoOFBale__IM_NoOfBale = Convert.ToInt32(dt["IM_NoOfBale"].ToString());
                                objorder.CashCredit__IM_CashCredit = dt["IM_CashCredit"].ToString();
                                objorder.PartyId__IM_CPartyId = Convert.ToInt32(dt["IM_CPartyId"].ToString());
                                objorder.CustomerId__IM_CustId = Convert.ToInt32(dt["IM_CustId"].ToString());
                                objorder.CustName= dt["CustName"].ToString();
                                // The customer party name is looked up through GetAgentName using
                                // the party id read just above, while this reader is still open on
                                // the connection.
                                objorder.PartyNameCustomer = GetAgentName(objorder.PartyId__IM_CPartyId);
                                objorder.City = dt["City"].ToString();
                                objorder.CustomerAdd__IM_CustAdd = dt["IM_CustAdd"].ToString();
                                objorder.PartyId__IM_CPartyId = Convert.ToInt32(dt["IM_CPartyId"].ToString());
                                objorder.SuppId__IM_SuppId = Convert.ToInt32(dt["IM_SuppId"].ToString());
                                objorder.SalesAccId__IM_SalesAccId = Convert.ToInt32(dt["IM_SalesAccId"].ToString());

                                if (dt["IM_Tax1AccId"] != null && dt["IM_Tax1AccId"].ToString() != "")
                                {
                                    objorder.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(dt["IM_Tax1AccId"].ToString());
                                }
                                if (dt["IM_Tax2AccId"] != null && dt["IM_Tax2AccId"].ToString() != "")
                                {
                                    objorder.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(dt["IM_Tax2AccId"].ToString());
                                }
                                
                                objorder.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dt["IM_SalesDrAccId"].ToString());
                                objorder.AgentId__IM_AgentId = Convert.ToInt32(dt["IM_AgentId"].ToString());
                                objorder.AgentName = dt["AgentName"].ToString();
                                objorder.SubAgentId__IM_SubAgentId= Convert.ToInt32(dt["IM_SubAgentId"].ToString());
                                objorder.HasteId__IM_HasteId = Convert.ToInt32(dt["IM_HasteId"].ToString());

                                objorder.HasteName = dt["HasteName"].ToString();
                                objorder.TransportName__IM_Transport = dt["IM_Transport"].ToString();
                                objorder.From__IM_From= dt["IM_From"].ToString();
                                objorder.To__IM_To= dt["IM_To"].ToString();
                                objorder.DeliveryAt__IM_DeliveryAt = dt["IM_DeliveryAt"].ToString();
                                objorder.Freight__IM_Freight = dt["IM_Freight"].ToString();
                                objorder.Weight__IM_Weight= dt["IM_Weight"].ToString();
                                objorder.Courier__IM_Courier = dt["IM_Courier"].ToString();
                                objorder.Insurance__IM_Insurance= dt["IM_Insurance"].ToString();
                                objorder.Rno__IM_RNo= dt["IM_Rno"].ToString();
                                objorder.Remarks1__IM_Remarks1= dt["IM_Remarks1"].ToString();
                                objorder.Remarks2__IM_Remarks2= dt["IM_Remarks2"].ToString();
                                objorder.Remarks3__IM_Remarks3= dt["IM_Remarks3"].ToString();
                                objorder.Note1__IM_Note1 = dt["IM_Note1"].ToString();
                                objorder.Note2__IM_Note2= dt["IM_Note2"].ToString();
                                objorder.Note3__IM_Note3= dt["IM_Note3"].ToString();
                                // Amount columns are converted to double from their text, while
                                // the matching Perc columns are kept as raw text, so percentage
                                // values are not parsed here.
                                objorder.TotalAmt01__IM_TotalAmt01= Convert.ToDouble(dt["IM_TotalAmt01"].ToString());
                                objorder.Charges01Desc__IM_Charges01Desc= dt["IM_Charges01Desc"].ToString();
                                objorder.Charges01Perc__IM_Charges01Perc= dt["IM_Charges01Perc"].ToString();
                                objorder.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dt["IM_Charges01Amt"].ToString());
                                objorder.Charges02Desc__IM_Charges02Desc= dt["IM_Charges02Desc"].ToString();
                                objorder.Charges02Perc__IM_Charges02Perc = dt["IM_Charges02Perc"].ToString();
                                objorder.Charges02Amt__IM_Charges02Amt= Convert.ToDouble(dt["IM_Charges02Amt"].ToString());
                                objorder.Charges03Desc__IM_Charges03Desc= dt["IM_Charges03Desc"].ToString();
                                objorder.Charges03Perc__IM_Charges03Perc= dt["IM_Charges03Perc"].ToString();
                                objorder.Charges03Amt__IM_Charges03Amt= Convert.ToDouble(dt["IM_Charges03Amt"].ToString());
                                objorder.Charges04Desc__IM_Charges04Desc= dt["IM_Charges04Desc"].ToString();
                                objorder.Charges04Perc__IM_Charges04Perc= dt["IM_Charges04Perc"].ToString();
                                objorder.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dt["IM_Charges04Amt"].ToString());
                                objorder.Charges05Desc__IM_Charges05Desc= dt["IM_Charges05Desc"].ToString();
                                objorder.Charges05Perc__IM_Charges05Perc= dt["IM_Charges05Perc"].ToString();
                                objorder.Charges05Amt__IM_Charges05Amt= Convert.ToDouble(dt["IM_Charges05Amt"].ToString());
                                objorder.TotalAmt02__IM_TotalAmt02= Convert.ToDouble(dt["IM_TotalAmt02"].ToString());
                                objorder.Tax01Desc__IM_Tax01Desc= dt["IM_Tax01Desc"].ToString();
                                objorder.Tax01Perc__IM_Tax01Perc= dt["IM_Tax01Perc"].ToString();

                                objorder.Tax01Amt__IM_Tax01Amt= Convert.ToDouble(dt["IM_Tax01Amt"].ToString());
                                objorder.Tax02Desc__IM_Tax02Desc= dt["IM_Tax02Desc"].ToString();
                                objorder.Tax02Perc__IM_Tax02Perc = dt["IM_Tax02Perc"].ToString();
                                objorder.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dt["IM_Tax02Amt"].ToString());
                                objorder.Tax03Des__IM_Tax03Desc = dt["IM_Tax03Desc"].ToString();
                                objorder.Tax03Perc__IM_Tax03Perc= dt["IM_Tax03Perc"].ToString();
                                objorder.Tax03Amt__IM_Tax03Amt= Convert.ToDouble(dt["IM_Tax03Amt"].ToString());
                                objorder.Tax04Desc__IM_Tax04Desc= dt["IM_Tax04Desc"].ToString();

                                objorder.Tax04Perc__IM_Tax04Perc = dt["IM_Tax04Perc"].ToString();
                                objorder.Tax04Amt__IM_Tax04Amt= Convert.ToDouble(dt["IM_Tax04Amt"].ToString());
                                objorder.Tax05Desc__IM_Tax05Desc = dt["IM_Tax05Desc"].ToString();
                                objorder.Tax05Perc__IM_Tax05Perc= dt["IM_Tax05Perc"].ToString();
                                objorder.Tax05Amt__IM_Tax05Amt= Convert.ToDouble(dt["IM_Tax05Amt"].ToString());
                                objorder.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dt["IM_TotalAmt03"].ToString());
                                objorder.Charges06Desc__IM_Charges06Desc = dt["IM_Charges06Desc"].ToString();
                                objorder.Charges06Perc__IM_Charges06Perc = dt["IM_Charges06Perc"].ToString();
                                objorder.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dt["IM_Charges06Amt"].ToString());
                                objorder.Charges07Desc__IM_Charges07Desc= dt["IM_Charges07Desc"].ToString();
                                objorder.Charges07Perc__IM_Charges07Perc = dt["IM_Charges07Perc"].ToString();
                                objorder.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dt["IM_Charges07Amt"].ToString());
                                objorder.Charges08Desc__IM_Charges08Desc= dt["IM_Charges08Desc"].ToString();
                                objorder.Charges08Perc__IM_Charges08Perc= dt["IM_Charges08Perc"].ToString();
                                objorder.Charges08Amt__IM_Charges08Amt= Convert.ToDouble(dt["IM_Charges08Amt"].ToString());
                                objorder.Charges09Desc__IM_Charges09Desc = dt["IM_Charges09Desc"].ToString();
                                objorder.Charges09Perc__IM_Charges09Perc= dt["IM_Charges09Perc"].ToString();
                                objorder.Charges09Amt__IM_Charges09Amt= Convert.ToDouble(dt["IM_Charges09Amt"].ToString());
                                objorder.Charges10Desc__IM_Charges10Desc= dt["IM_Charges10Desc"].ToString();
                                objorder.Charges10Perc__IM_Charges10Perc= dt["IM_Charges10Perc"].ToString();
                                objorder.Charges10Amt__IM_Charges10Amt= Convert.ToDouble(dt["IM_Charges10Amt"].ToString());
                                objorder.TotalAmt04__IM_TotalAmt04= Convert.ToDouble(dt["IM_TotalAmt04"].ToString());
                                objorder.tax06Desc__IM_Tax06Desc= dt["IM_Tax06Desc"].ToString();
                                objorder.Tax06Perc__IM_Tax06Perc= dt["IM_Tax06Perc"].ToString();
                                objorder.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dt["IM_Tax06Amt"].ToString());
                                objorder.tax07Desc__IM_Tax07Desc = dt["IM_Tax07Desc"].ToString();
                                objorder.Tax07Perc__IM_Tax07Perc= dt["IM_Tax07Perc"].ToString();
                                objorder.Tax07Amt__IM_Tax07Amt= Convert.ToDouble(dt["IM_Tax07Amt"].ToString());
                                objorder.tax08Desc__IM_Tax08Desc= dt["IM_Tax08Desc"].ToString();
                                objorder.Tax08Perc__IM_Tax08Perc= dt["IM_Tax08Perc"].ToString();
                                objorder.Tax08Amt__IM_Tax08Amt= Convert.ToDouble(dt["IM_Tax08Amt"].ToString());
                                objorder.tax09Desc__IM_Tax09Desc = dt["IM_Tax09Desc"].ToString();
                                objorder.Tax09Perc__IM_Tax09Perc= dt["IM_Tax09Perc"].ToString();
                                objorder.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dt["IM_Tax09Amt"].ToString());
                                objorder.tax10Desc__IM_Tax10Desc= dt["IM_Tax10Desc"].ToString();
                                objorder.Tax10Perc__IM_Tax10Perc= dt["IM_Tax10Perc"].ToString();
                                objorder.Tax10Amt__IM_Tax10Amt= Convert.ToDouble(dt["IM_Tax10Amt"].ToString());
                                objorder.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dt["IM_TotalAmt05"].ToString());
                                objorder.Charges11Desc__IM_Charges11Desc = dt["IM_Charges11Desc"].ToString();
                                objorder.Charges11Perc__IM_Charges11Perc = dt["IM_Charges11Perc"].ToString();
                                objorder.Charges11Amt__IM_Charges11Amt= Convert.ToDouble(dt["IM_Charges11Amt"].ToString());
                                objorder.Charges12Desc__IM_Charges12Desc= dt["IM_Charges12Desc"].ToString();
                                objorder.Charges12Perc__IM_Charges12Perc= dt["IM_Charges12Perc"].ToString();
                                objorder.Charges12Amt__IM_Charges12Amt= Convert.ToDouble(dt["IM_Charges12Amt"].ToString());
                                objorder.Charges13Desc__IM_Charges13Desc= dt["IM_Charges13Desc"].ToString();
                                objorder.Charges13Perc__IM_Charges13Perc= dt["IM_Charges13Perc"].ToString();
                                objorder.Charges13Amt__IM_Charges13Amt= Convert.ToDouble(dt["IM_Charges13Amt"].ToString());
                                objorder.Charges14Desc__IM_Charges14Desc = dt["IM_Charges14Desc"].ToString();
                                objorder.Charges14Perc__IM_Charges14Perc = dt["IM_Charges14Perc"].ToString();
                                objorder.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dt["IM_Charges14Amt"].ToString());
                                objorder.Charges15Desc__IM_Charges15Desc= dt["IM_Charges15Desc"].ToString();
                                objorder.Charges15Perc__IM_Charges15Perc= dt["IM_Charges15Perc"].ToString();
                                objorder.Charges15Amt__IM_Charges15Amt= Convert.ToDouble(dt["IM_Charges15Amt"].ToString());
                                objorder.TotalAmt06__IM_TotalAmt06= Convert.ToDouble(dt["IM_TotalAmt06"].ToString());
                                // RoundOff and BillAmt come straight from stored columns; this
                                // method does not recompute them from the charge and tax totals
                                // read above.
                                objorder.RoundOff__IM_RndOff = Convert.ToDouble(dt["IM_RndOff"].ToString());
                                objorder.BillAmt__IM_BillAmt = Convert.ToDouble(dt["IM_BillAmt"].ToString());

                                
                                // PendingAmount is BillAmt minus whatever ReceivedAmount holds on
                                // the object at this point, since this method assigns nothing to
                                // ReceivedAmount. With BillAmt 1500 and ReceivedAmount 400, the
                                // result is 1100.
                                objorder.PendingAmount = objorder.BillAmt__IM_BillAmt - objorder.ReceivedAmount;
                                objorder.AddInStock__IM_AddInStock= dt["IM_AddInStock"].ToString();
                                // VoucherId is read as a 64-bit integer, unlike the other account
                                // ids here, which are converted to int.
                                objorder.VoucherId__IM_VoucherId = Convert.ToInt64(dt["IM_VoucherId"].ToString());
                                objorder.PymtDays__IM_PymtDays = Convert.ToInt32(dt["IM_PymtDays"].ToString());
                                objorder.PaymentRemarks__IM_PaymentRemarks= dt["IM_PaymentRemarks"].ToString();
                                // When the column is NULL or empty, ChallanId keeps its previous
                                // value instead of being set to an empty string.
                                if (dt["IM_ChallanIds"] != null && dt["IM_ChallanIds"].ToString() != "")
                                {
                                    objorder.ChallanId__IM_ChallanIds= dt["IM_ChallanIds"].ToString();
                                }
                                objorder.Paid__IM_Paid = dt["IM_Paid"].ToString();
                                objorder.Cleared__IM_Cleared= dt["IM_Cleared"].ToString();
                                objorder.ManualCLeared__IM_ManualCLeared = dt["IM_ManualCLeared"].ToString();
                                // Here the string form is tested first. A NULL column becomes an
                                // empty string, so the empty comparison alone is what skips NULL
                                // discount values.
                                if (dt["IM_DiscPer"].ToString() != "" && dt["IM_DiscPer"] != null)
                                {
                                    objorder.DiscPer__IM_DiscPer= Convert.ToDouble(dt["IM_DiscPer"].ToString());
                                }
                               // TotalQty comes from derived table tb, and InvQty is set only when
                               // that value is non-empty.
                               if (dt["TotalQty"] != null && dt["TotalQty"].ToString() != "")
                               {
                                   objorder.InvQty = Convert.ToDouble(dt["TotalQty"].ToString());
                               }
                               // Because of the left join, RcvdQty is NULL when the order has no
                               // challan lines, and the field then stays at its default. With 25
                               // pieces ordered and 10 received, InvQty becomes 25 and RcvdQty 10.
                               if (dt["RcvdQty"] != null && dt["RcvdQty"].ToString() != "")
                               {
                                   objorder.RcvdQty = Convert.ToDouble(dt["RcvdQty"].ToString());
                               }
                                    
                            }
                             #region Data Reader Close

                            // Closing here releases the reader on cn before
                            // Read_Transaction_Data_Invoice runs. A MySQL connection with an open
                            // reader rejects further commands until that reader is closed.
                            dt.Close();

                            #endregion

                            
                // Passes the same object by reference, with the order id, so the called method can
                // add its data to it. This call also runs when no header row was found, and the
                // object then still has default header fields.
                Read_Transaction_Data_Invoice(ref objorder, Id);

                return objorder;
            }
            catch (Exception exc)
            {
                // The reader is closed only if it was created and is still open, since the failure
                // may have come before ExecuteReader or after the normal Close.
                if (dt != null && !dt.IsClosed)
                {
                    dt.Close();
                }
                // The message joins the runtime class name, this method's name, the exception text
                // and its source, so the log entry shows where the failure came from.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                // The message box blocks until the user dismisses it, so the log write below
                // happens only afterwards.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null marks failure to the caller, distinct from the default-filled object
                // returned when the query found no row.
                return null;
            }

        }
        #endregion

    }
}
