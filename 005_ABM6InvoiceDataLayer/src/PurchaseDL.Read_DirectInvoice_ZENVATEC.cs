/*
 * Loads one purchase invoice by its IM_Id. A single MySQL query joins the purchase_master row to
 * the customer, sales-account and haste rows of account_master, the customer's account_detail row,
 * and a per-invoice sum of purchase_transaction pieces. Each column is then copied into a Purchase
 * object. Once the reader is closed, that object is handed by reference, with the same Id, to
 * Read_Transaction_Data_InvoiceForLornelio, and whatever object it leaves is returned. The
 * connection cn and the text LogMessage are not declared locally, so they are instance state of
 * the class rather than locals of this method.
 */
using System;
using System.Linq;
namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        /// <summary>
        /// Returns the invoice whose IM_Id equals Id, with its lines added by
        /// Read_Transaction_Data_InvoiceForLornelio. Any exception, including a failed parse of a
        /// column, is shown in a message box, logged, and turns into a null return, so callers must
        /// check for null.
        /// </summary>
        public ABM6_Invoice.Defination.Purchase Read_DirectInvoice_ZENVATEC(long Id)
        {
            // Declared outside the try so the catch block can reach and close the reader when a
            // failure happens after ExecuteReader. It stays null if the failure comes earlier,
            // such as while connecting.
            MySql.Data.MySqlClient.MySqlDataReader objReader = null;
            try
            {
                // The connection is stored in the field cn rather than a local, and the command
                // below is built on it.
                cn = objCmp.ConnectForReader(3);
                string s= "";
                // Created before the query runs. If no row comes back, the loop never fills it, so
                // a default-valued Purchase, not null, is passed on and returned. Null comes only
                // from the catch block.
                ABM6_Invoice.Defination.Purchase strcData = new ABM6_Invoice.Defination.Purchase();
                // The CM part uses inner joins. The invoice row appears only when IM_CustId
                // matches both an account_master row and an account_detail row, and IM_SalesAccId
                // and IM_HasteId each match an account_master row. If any of these is missing, no
                // row is read and the result is the default object described above.
                s = "select * from ( "
                   + "select  IM.*,  AM.AM_AccName CustName, AM2.AM_AccName SalesAccName, AD.AD_City City ,H.AM_AccName HasteName "
                     +"  from purchase_master IM  ,account_master AM , account_master AM2, account_master H ,account_detail AD "
                      +" where  IM.IM_CustId = AD.AD_AccId and  IM.IM_CustId = AM.AM_AccId " 
                     +" and  IM.IM_SalesAccId = AM2.AM_AccId" +
                      " and IM.IM_HasteId = H.AM_AccId and IM.IM_Id = " + Id + ""
                          + ") CM LEFT JOIN   (select  sum(IT_PCs) TotalQty,IT_Id from purchase_transaction "
                           + "  where IT_Id = " + Id + " ) CT ON CM.IM_Id = CT.IT_Id ";
                MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand(s, cn);
                // On the success path the reader is closed before the line items are read on the
                // same connection. If an exception occurs, the catch block closes it.
                objReader = cmd.ExecuteReader();
                // If the joins yield several rows, for instance several account_detail rows for
                // the same customer, each row overwrites the same fields and the last row read
                // wins.
                while (objReader.Read())
                {
                    // Columns are read by name and converted through their string form. A SQL NULL
                    // comes back as DBNull, whose ToString is an empty string. Convert.ToInt32,
                    // Convert.ToInt64, long.Parse and double.Parse all throw FormatException on an
                    // empty string, so a NULL in any unguarded numeric column sends control to the
                    // catch block and the method returns null.
                    strcData.Id__IM_Id = Convert.ToInt64(objReader["IM_Id"].ToString());
                    strcData.MacId__IM_MacId = Convert.ToInt32(objReader["IM_MacId"].ToString());
                    strcData.RecordId__IM_RecId = Convert.ToInt32(objReader["IM_RecId"].ToString());
                    strcData.UserId__IM_UserId = Convert.ToInt32(objReader["IM_UserId"].ToString());
                    // Text columns only call ToString, so a NULL here becomes an empty string
                    // instead of an error.
                    strcData.Type__IM_Type = objReader["IM_Type"].ToString();
                    strcData.Prefix__IM_Prefix = objReader["IM_Prefix"].ToString();
                    strcData.Suffix__IM_Suffix = objReader["IM_Suffix"].ToString();
                    strcData.InvNo__IM_InvNo = Convert.ToInt32(objReader["IM_InvNo"].ToString());
                    // Date columns are guarded. Because the reader yields DBNull rather than null,
                    // the empty-string test is the one that skips a NULL, leaving the property at
                    // its default. Convert.ToDateTime parses the text with the current culture,
                    // and the default DateTime text has no fractional seconds, so any sub-second
                    // part is dropped.
                    if (objReader["IM_Date"] != null && objReader["IM_Date"].ToString() != "")
                    {
                        strcData.Date__IM_Date = Convert.ToDateTime(objReader["IM_Date"].ToString());
                    }
                    strcData.InvoiceNumber__IM_InvoiceNo = objReader["IM_InvoiceNo"].ToString();
                    if (objReader["IM_EntryDate"] != null && objReader["IM_EntryDate"].ToString() != "")
                    {
                        strcData.EntryDate__IM_EntryDate = Convert.ToDateTime(objReader["IM_EntryDate"].ToString());
                    }
                    strcData.OrderNo__IM_OrderNo = objReader["IM_OrderNo"].ToString();
                    if (objReader["IM_OrderDate"] != null && objReader["IM_OrderDate"].ToString() != "")
                    {
                        strcData.OrderDate__IM_OrderDate = Convert.ToDateTime(objReader["IM_OrderDate"].ToString());
                    }
                    strcData.ChallanNo__IM_ChallanNo = objReader["im_challanno"].ToString();
                    if (objReader["IM_ChallanDate"] != null && objReader["IM_ChallanDate"].ToString() != "")
                    {
                        strcData.ChallanDate__IM_ChallanDate = Convert.ToDateTime(objReader["IM_ChallanDate"].ToString());
                    }
                    strcData.LRNo__IM_LRNo = objReader["IM_LRNo"].ToString();
                    if (objReader["IM_LRDate"] != null && objReader["IM_LRDate"].ToString() != "")
                    {
                        strcData.LRDate__IM_LRDate = Convert.ToDateTime(objReader["IM_LRDate"].ToString());
                    }
                    strcData.CustRefNo__IM_CustRefNo = objReader["IM_CustRefNo"].ToString();
                    strcData.OtherRef__IM_OtherRef = objReader["IM_OtherRef"].ToString();
                    strcData.BaleNo__IM_BaleNo = objReader["IM_BaleNo"].ToString();
                    strcData.NoOFBale__IM_NoOfBale = Convert.ToInt32(objReader["IM_NoOfBale"].ToString());
                    strcData.CashCredit__IM_CashCredit = objReader["IM_CashCredit"].ToString();
                    strcData.PartyId__IM_CPartyId = Convert.ToInt32(objReader["IM_CPartyId"].ToString());
                    strcData.CustomerId__IM_CustId = Convert.ToInt32(objReader["IM_CustId"].ToString());
                    // CustName, SalesAccName, City and HasteName are aliases from the joined
                    // account rows, not purchase_master columns. CustName and City both belong to
                    // the account whose id is IM_CustId.
                    strcData.CustName = objReader["CustName"].ToString();
                    strcData.OrderId__IM_OrderId = long.Parse(objReader["IM_OrderId"].ToString());
                    strcData.CustomerAdd__IM_CustAdd = objReader["IM_CustAdd"].ToString();
                    strcData.SuppPartyId__IM_SPartyId = Convert.ToInt32(objReader["IM_SPartyId"].ToString());
                    strcData.SuppId__IM_SuppId = Convert.ToInt32(objReader["IM_SuppId"].ToString());
                    strcData.SalesAccName = objReader["SalesAccName"].ToString();
                    
                    // The tax-type id, the invoice-type id and the three tax-account ids are
                    // guarded like the dates, so a NULL leaves each at its default instead of
                    // failing the read.
                    if (objReader["IM_TaxTypeId"] != null && objReader["IM_TaxTypeId"].ToString() != "")
                    {
                        strcData.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(objReader["IM_TaxTypeId"].ToString());
                    }
                    if (objReader["IM_InvoiceTypeId"] != null && objReader["IM_InvoiceTypeId"].ToString() != "")
                    {
                        strcData.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(objReader["IM_InvoiceTypeId"].ToString());
                    }
                    if (objReader["IM_Tax1AccId"] != null && objReader["IM_Tax1AccId"].ToString() != "")
                    {
                        strcData.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(objReader["IM_Tax1AccId"].ToString());
                    }
                    if (objReader["IM_Tax2AccId"] != null && objReader["IM_Tax2AccId"].ToString() != "")
                    {
                        strcData.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(objReader["IM_Tax2AccId"].ToString());
                    }
                    if (objReader["IM_Tax3AccId"] != null && objReader["IM_Tax3AccId"].ToString() != "")
                    {
                        strcData.Tax3AccId__IM_Tax3AccId = Convert.ToInt32(objReader["IM_Tax3AccId"].ToString());
                    }
                    // From here the ids are unguarded again, so a NULL in IM_SalesDrAccId,
                    // IM_AgentId or IM_SubAgentId makes the whole call return null.
                    strcData.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(objReader["IM_SalesDrAccId"].ToString());
                    strcData.AgentId__IM_AgentId = Convert.ToInt32(objReader["IM_AgentId"].ToString());
                    strcData.City = objReader["City"].ToString();
                    strcData.SubAgentId__IM_SubAgentId = Convert.ToInt32(objReader["IM_SubAgentId"].ToString());
                    // IM_HasteId cannot be NULL on a row read here, because the inner join on H
                    // needs a matching account_master row.
                    strcData.HasteId__IM_HasteId = Convert.ToInt32(objReader["IM_HasteId"].ToString());
                    strcData.HasteName = objReader["HasteName"].ToString();
                    strcData.TransportName__IM_Transport = objReader["IM_Transport"].ToString();
                    strcData.From__IM_From = objReader["IM_From"].ToString();
                    strcData.To__IM_To = objReader["IM_To"].ToString();
                    strcData.DeliveryAt__IM_DeliveryAt = objReader["IM_DeliveryAt"].ToString();
                    strcData.Freight__IM_Freight = objReader["IM_Freight"].ToString();
                    strcData.Weight__IM_Weight = objReader["IM_Weight"].ToString();
                    strcData.Courier__IM_Courier = objReader["IM_Courier"].ToString();
                    strcData.Insurance__IM_Insurance = objReader["IM_Insurance"].ToString();
                    strcData.Rno__IM_RNo = objReader["IM_Rno"].ToString();
                    strcData.Remarks1__IM_Remarks1 = objReader["IM_Remarks1"].ToString();
                    strcData.Remarks2__IM_Remarks2 = objReader["IM_Remarks2"].ToString();
                    strcData.Remarks3__IM_Remarks3 = objReader["IM_Remarks3"].ToString();
                    strcData.Note1__IM_Note1 = objReader["IM_Note1"].ToString();
                    strcData.Note2__IM_Note2 = objReader["IM_Note2"].ToString();
                    strcData.Note3__IM_Note3 = objReader["IM_Note3"].ToString();
                    // Amounts go through double.Parse, which reads the text with the current
                    // culture. The matching Desc and Perc columns are kept as raw strings. Every
                    // total is copied as stored; none is recomputed from the charges or taxes
                    // here.
                    strcData.TotalAmt01__IM_TotalAmt01 = double.Parse(objReader["IM_TotalAmt01"].ToString());
                    strcData.Charges01Desc__IM_Charges01Desc = objReader["IM_Charges01Desc"].ToString();
                    strcData.Charges01Perc__IM_Charges01Perc = objReader["IM_Charges01Perc"].ToString();
                    strcData.Charges01Amt__IM_Charges01Amt = double.Parse(objReader["IM_Charges01Amt"].ToString());
                    strcData.Charges02Desc__IM_Charges02Desc = objReader["IM_Charges02Desc"].ToString();
                    strcData.Charges02Perc__IM_Charges02Perc = objReader["IM_Charges02Perc"].ToString();
                    strcData.Charges02Amt__IM_Charges02Amt = double.Parse(objReader["IM_Charges02Amt"].ToString());
                    strcData.Charges03Desc__IM_Charges03Desc = objReader["IM_Charges03Desc"].ToString();
                    strcData.Charges03Perc__IM_Charges03Perc = objReader["IM_Charges03Perc"].ToString();
                    strcData.Charges03Amt__IM_Charges03Amt = double.Parse(objReader["IM_Charges03Amt"].ToString());
                    strcData.Charges04Desc__IM_Charges04Desc = objReader["IM_Charges04Desc"].ToString();
                    strcData.Charges04Perc__IM_Charges04Perc = objReader["IM_Charges04Perc"].ToString();
                    strcData.Charges04Amt__IM_Charges04Amt = double.Parse(objReader["IM_Charges04Amt"].ToString());
                    strcData.Charges05Desc__IM_Charges05Desc = objReader["IM_Charges05Desc"].ToString();
                    strcData.Charges05Perc__IM_Charges05Perc = objReader["IM_Charges05Perc"].ToString();
                    strcData.Charges05Amt__IM_Charges05Amt = double.Parse(objReader["IM_Charges05Amt"].ToString());
                    strcData.TotalAmt02__IM_TotalAmt02 = double.Parse(objReader["IM_TotalAmt02"].ToString());
                    strcData.Tax01Desc__IM_Tax01Desc = objReader["IM_Tax01Desc"].ToString();
                    strcData.Tax01Perc__IM_Tax01Perc = objReader["IM_Tax01Perc"].ToString();
                    strcData.Tax01Amt__IM_Tax01Amt = double.Parse(objReader["IM_Tax01Amt"].ToString());
                    strcData.Tax02Desc__IM_Tax02Desc = objReader["IM_Tax02Desc"].ToString();
                    strcData.Tax02Perc__IM_Tax02Perc = objReader["IM_Tax02Perc"].ToString();
                    strcData.Tax02Amt__IM_Tax02Amt = double.Parse(objReader["IM_Tax02Amt"].ToString());
                    strcData.Tax03Des__IM_Tax03Desc = objReader["IM_Tax03Desc"].ToString();
                    strcData.Tax03Perc__IM_Tax03Perc = objReader["IM_Tax03Perc"].ToString();
                    strcData.Tax03Amt__IM_Tax03Amt = double.Parse(objReader["IM_Tax03Amt"].ToString());
                    strcData.Tax04Desc__IM_Tax04Desc = objReader["IM_Tax04Desc"].ToString();
                    strcData.Tax04Perc__IM_Tax04Perc = objReader["IM_Tax04Perc"].ToString();
                    strcData.Tax04Amt__IM_Tax04Amt = double.Parse(objReader["IM_Tax04Amt"].ToString());
                    strcData.Tax05Desc__IM_Tax05Desc = objReader["IM_Tax05Desc"].ToString();
                    strcData.Tax05Perc__IM_Tax05Perc = objReader["IM_Tax05Perc"].ToString();
                    strcData.Tax05Amt__IM_Tax05Amt = double.Parse(objReader["IM_Tax05Amt"].ToString());
                    strcData.TotalAmt03__IM_TotalAmt03 = double.Parse(objReader["IM_TotalAmt03"].ToString());
                    strcData.Charges06Desc__IM_Charges06Desc = objReader["IM_Charges06Desc"].ToString();
                    strcData.Charges06Perc__IM_Charges06Perc = objReader["IM_Charges06Perc"].ToString();
                    strcData.Charges06Amt__IM_Charges06Amt = double.Parse(objReader["IM_Charges06Amt"].ToString());
                    strcData.Charges07Desc__IM_Charges07Desc = objReader["IM_Charges07Desc"].ToString();
                    strcData.Charges07Perc__IM_Charges07Perc = objReader["IM_Charges07Perc"].ToString();
                    strcData.Charges07Amt__IM_Charges07Amt = double.Parse(objReader["IM_Charges07Amt"].ToString());
                    strcData.Charges08Desc__IM_Charges08Desc = objReader["IM_Charges08Desc"].ToString();
                    strcData.Charges08Perc__IM_Charges08Perc = objReader["IM_Charges08Perc"].ToString();
                    strcData.Charges08Amt__IM_Charges08Amt = double.Parse(objReader["IM_Charges08Amt"].ToString());
                    strcData.Charges09Desc__IM_Charges09Desc = objReader["IM_Charges09Desc"].ToString();
                    strcData.Charges09Perc__IM_Charges09Perc = objReader["IM_Charges09Perc"].ToString();
                    strcData.Charges09Amt__IM_Charges09Amt = double.Parse(objReader["IM_Charges09Amt"].ToString());
                    strcData.Charges10Desc__IM_Charges10Desc = objReader["IM_Charges10Desc"].ToString();
                    strcData.Charges10Perc__IM_Charges10Perc = objReader["IM_Charges10Perc"].ToString();
                    strcData.Charges10Amt__IM_Charges10Amt = double.Parse(objReader["IM_Charges10Amt"].ToString());
                    strcData.TotalAmt04__IM_TotalAmt04 = double.Parse(objReader["IM_TotalAmt04"].ToString());
                    strcData.tax06Desc__IM_Tax06Desc = objReader["IM_Tax06Desc"].ToString();
                    strcData.Tax06Perc__IM_Tax06Perc = objReader["IM_Tax06Perc"].ToString();
                    strcData.Tax06Amt__IM_Tax06Amt = double.Parse(objReader["IM_Tax06Amt"].ToString());
                    strcData.tax07Desc__IM_Tax07Desc = objReader["IM_Tax07Desc"].ToString();
                    strcData.Tax07Perc__IM_Tax07Perc = objReader["IM_Tax07Perc"].ToString();
                    strcData.Tax07Amt__IM_Tax07Amt = double.Parse(objReader["IM_Tax07Amt"].ToString());
                    strcData.tax08Desc__IM_Tax08Desc = objReader["IM_Tax08Desc"].ToString();
                    strcData.Tax08Perc__IM_Tax08Perc = objReader["IM_Tax08Perc"].ToString();
                    strcData.Tax08Amt__IM_Tax08Amt = double.Parse(objReader["IM_Tax08Amt"].ToString());
                    strcData.tax09Desc__IM_Tax09Desc = objReader["IM_Tax09Desc"].ToString();
                    strcData.Tax09Perc__IM_Tax09Perc = objReader["IM_Tax09Perc"].ToString();
                    strcData.Tax09Amt__IM_Tax09Amt = double.Parse(objReader["IM_Tax09Amt"].ToString());
                    strcData.tax10Desc__IM_Tax10Desc = objReader["IM_Tax10Desc"].ToString();
                    strcData.Tax10Perc__IM_Tax10Perc = objReader["IM_Tax10Perc"].ToString();
                    strcData.Tax10Amt__IM_Tax10Amt = double.Parse(objReader["IM_Tax10Amt"].ToString());
                    strcData.TotalAmt05__IM_TotalAmt05 = double.Parse(objReader["IM_TotalAmt05"].ToString());
                    strcData.Charges11Desc__IM_Charges11Desc = objReader["IM_Charges11Desc"].ToString();
                    strcData.Charges11Perc__IM_Charges11Perc = objReader["IM_Charges11Perc"].ToString();
                    strcData.Charges11Amt__IM_Charges11Amt = double.Parse(objReader["IM_Charges11Amt"].ToString());
                    strcData.Charges12Desc__IM_Charges12Desc = objReader["IM_Charges12Desc"].ToString();
                    strcData.Charges12Perc__IM_Charges12Perc = objReader["IM_Charges12Perc"].ToString();
                    strcData.Charges12Amt__IM_Charges12Amt = double.Parse(objReader["IM_Charges12Amt"].ToString());
                    strcData.Charges13Desc__IM_Charges13Desc = objReader["IM_Charges13Desc"].ToString();
                    strcData.Charges13Perc__IM_Charges13Perc = objReader["IM_Charges13Perc"].ToString();
                    strcData.Charges13Amt__IM_Charges13Amt = double.Parse(objReader["IM_Charges13Amt"].ToString());
                    strcData.Charges14Desc__IM_Charges14Desc = objReader["IM_Charges14Desc"].ToString();
                    strcData.Charges14Perc__IM_Charges14Perc = objReader["IM_Charges14Perc"].ToString();
                    strcData.Charges14Amt__IM_Charges14Amt = double.Parse(objReader["IM_Charges14Amt"].ToString());
                    strcData.Charges15Desc__IM_Charges15Desc = objReader["IM_Charges15Desc"].ToString();
                    strcData.Charges15Perc__IM_Charges15Perc = objReader["IM_Charges15Perc"].ToString();
                    strcData.Charges15Amt__IM_Charges15Amt = double.Parse(objReader["IM_Charges15Amt"].ToString());
                    strcData.TotalAmt06__IM_TotalAmt06 = double.Parse(objReader["IM_TotalAmt06"].ToString());
                    strcData.RoundOff__IM_RndOff = double.Parse(objReader["IM_RndOff"].ToString());
                    strcData.BillAmt__IM_BillAmt = double.Parse(objReader["IM_BillAmt"].ToString());
                    strcData.NetAmt__IM_NetAmt = Convert.ToDouble(objReader["IM_NetAmt"].ToString());
                    // TotalQty comes from the CT subquery, which sums IT_PCs over the
                    // purchase_transaction rows whose IT_Id equals Id; lines of 10 and 5 pieces
                    // give 15. With no such rows, the sum and IT_Id are NULL and the LEFT JOIN
                    // finds no match, so the guard skips the column and TotalQuntityBill keeps its
                    // default.
                    if (objReader["TotalQty"] != null && objReader["TotalQty"].ToString() != "")
                        strcData.TotalQuntityBill = Convert.ToDouble(objReader["TotalQty"].ToString());
                    strcData.AddInStock__IM_AddInStock = objReader["IM_AddInStock"].ToString();
                    // IM_VoucherId is read as a 64-bit value, like IM_Id and IM_OrderId, while
                    // most other ids use 32 bits. A stored value beyond Int32 range in one of
                    // those would make Convert.ToInt32 throw OverflowException.
                    strcData.VoucherId__IM_VoucherId = Convert.ToInt64(objReader["IM_VoucherId"].ToString());
                    strcData.PymtDays__IM_PymtDays = Convert.ToInt32(objReader["IM_PymtDays"].ToString());
                    strcData.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(objReader["IM_NetPymtDays"].ToString());
                    // IM_DiscPer is converted to double, unlike the charge and tax percentages
                    // above, which stay strings.
                    strcData.DiscPer__IM_DiscPer = Convert.ToDouble(objReader["IM_DiscPer"].ToString());
                    strcData.PaymentRemarks__IM_PaymentRemarks = objReader["IM_PaymentRemarks"].ToString();
                    strcData.ChallanId__IM_ChallanIds = objReader["IM_ChallanIds"].ToString();
                    strcData.Paid__IM_Paid = objReader["IM_Paid"].ToString();
                    strcData.Cleared__IM_Cleared = objReader["IM_Cleared"].ToString();
                }
                objReader.Close();
                // strcData is passed by ref, so the callee may replace the object; the next line
                // returns whatever reference it holds afterwards. This call runs even when no
                // invoice row was read, and an exception it raises is handled by the catch block
                // below, giving null.
                Read_Transaction_Data_InvoiceForLornelio(ref strcData, Id);
                return strcData;
            }
            catch (Exception Ex)
            {
                // The reader is already closed if the failure came from
                // Read_Transaction_Data_InvoiceForLornelio. It is still null if the failure came
                // before ExecuteReader. Both cases skip the Close call.
                if (objReader != null && !objReader.IsClosed)
                {
                    objReader.Close();
                }
                // The log text has the form "Err ~ PurchaseDL ~  Read_DirectInvoice_ZENVATEC()  :
                // <message> Source : <source>".
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                // MessageBox.Show is modal, so the log entry on the next line is written only
                // after the user dismisses the box.
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Every failure collapses into null, whether it was a bad column value, a failed
                // join query or an error while reading lines. Callers can tell these apart only
                // through the logged message.
                return null;
            }
        }
    }
}
