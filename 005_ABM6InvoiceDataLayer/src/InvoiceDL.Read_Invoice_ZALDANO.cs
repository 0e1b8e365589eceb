/*
 * Loads one invoice header by id from MySQL and returns it as an Invoice object. A single query
 * joins the invoice_master row to account names for the customer, sales account, agent and haste,
 * and to the customer's city. Two one-row aggregates are then left-joined onto it: total pieces
 * from invoice_transaction, and the received amount from reference rows of type RCPT or SR. Each
 * reader column is turned into text and converted into the matching Invoice property. The
 * connection comes from the shared cn field through objCmp, and any exception is shown, logged and
 * turned into a null result.
 */
namespace ABM6_Invoice.DataLayer
{
    using System;
    using System.Windows.Forms;
    using System.Reflection;
    using System.Linq;
    using MySql.Data.MySqlClient;
    using ABM6_Invoice.Defination;
    using LorraTor;
    
    public partial class InvoiceDL
    {
        
    	/// <summary>
    	/// Returns three kinds of result. A filled Invoice means a row matched. An Invoice left at
    	/// its constructor defaults means the query returned no row. Null means an exception was
    	/// caught. Callers that only test for null cannot tell a missing invoice from a found one.
    	/// </summary>
    	public Invoice Read_Invoice_ZALDANO(long Id)
    	{
    	    // Everything from opening the connection to closing the reader sits inside this try. A
    	    // failed connect, a SQL error or a bad conversion therefore all end in the same catch
    	    // block.
    	    try
    	    {
    		// Stores the connection in the shared cn field, so other members of this partial class
    		// that use cn see the same connection. The argument 3 is passed through as it stands.
    		cn = objCmp.ConnectForReader(3);
                // Created before the query runs. If the loop below never executes, this object is
                // returned with whatever defaults the Invoice constructor sets.
                Invoice objInvoice = new Invoice();
                string SQL = "";
                // The derived table CM yields the invoice row plus looked-up names. It uses
                // CustName, SalesAccName, City, AgentName and HasteName as aliases, and the reader
                // reads those exact names below.
                SQL = "   select * from    (select  IM.*,  AM.AM_AccName CustName, AM2.AM_AccName SalesAccName, AD.AD_City City,A.AM_AccName AgentName,H.AM_AccName HasteName    ";
                SQL = SQL + " from invoice_master IM  ,account_master AM , account_master AM2 ,account_detail AD,account_master A,account_master H  ";
                // These are comma joins filtered in WHERE, so they behave as inner joins. If the
                // customer, agent, haste or sales account id has no matching account_master row,
                // or the customer has no account_detail row, CM is empty and no invoice is read.
                SQL = SQL + " where  IM.IM_CustId = AD.AD_AccId AND IM.IM_AgentId = A.AM_AccId AND IM.IM_HasteId = H.AM_AccId and  IM.IM_CustId = AM.AM_AccId  ";
                // Id is a long, so concatenating it produces only a number in the text. For
                // example, Id 42 gives "IM.IM_Id = 42". The same value is repeated in both
                // aggregate subqueries.
                SQL = SQL + " and  IM.IM_SalesAccId = AM2.AM_AccId   and IM.IM_Id = " + Id + ") CM LEFT JOIN  ";
                // SUM with no GROUP BY returns exactly one row. For example, transaction rows with
                // IT_PCs 5 and 3 for invoice 42 give TotalQty 8 and IT_Id 42, which matches
                // CM.IM_Id in the LEFT JOIN.
                SQL = SQL + " (select  sum(IT_PCs) TotalQty,IT_Id from invoice_transaction   where IT_Id = " + Id + " ) CT ON CM.IM_Id = CT.IT_Id ";
                // Only RCPT and SR rows count toward RcvdAmt. For example, an RCPT of 100, an SR
                // of 50 and a row of any other type give 150. With no such rows, the sum is NULL
                // and R_RefId does not match, so RcvdAmt is NULL.
                SQL = SQL + " left join (select Sum(R_Amt) RcvdAmt,R_RefId from reference where R_reFiD = "+Id+" AND R_Type in ('RCPT','SR')  ) B  on CM.IM_ID = B.R_REfId ";


                // The command is bound to the connection just stored in cn.
                MySqlCommand MyComm = new MySqlCommand(SQL, cn);
                MySqlDataReader MyReader;
                MyReader = MyComm.ExecuteReader();
                // Every iteration writes the same properties. If the joins ever produce more than
                // one row, each row overwrites the previous one, and the last row read is what
                // gets returned.
                while (MyReader.Read())
                {

                    // Each value goes through ToString before conversion. A SQL NULL arrives as
                    // DBNull, whose text is empty, and Convert.ToInt64 or Convert.ToInt32 of an
                    // empty string throws FormatException. Because of that, every unguarded
                    // numeric column here must be non-NULL, or the whole call returns null from
                    // the catch block.
                    objInvoice.Id__IM_Id = Convert.ToInt64(MyReader["IM_Id"].ToString());
                    objInvoice.MacId__IM_MacId = Convert.ToInt32(MyReader["IM_MacId"].ToString());
                    objInvoice.RecordId__IM_RecId = Convert.ToInt32(MyReader["IM_RecId"].ToString());
                    objInvoice.UserId__IM_UserId = Convert.ToInt32(MyReader["IM_UserId"].ToString());
                    objInvoice.Type__IM_Type = MyReader["IM_Type"].ToString();
                    objInvoice.Prefix__IM_Prefix = MyReader["IM_Prefix"].ToString();
                    objInvoice.Suffix__IM_Suffix = MyReader["IM_Suffix"].ToString();
                    objInvoice.InvNo__IM_InvNo = Convert.ToInt32(MyReader["IM_InvNo"].ToString());
                    // The reader returns DBNull rather than null for a SQL NULL, so the
                    // empty-string test is what skips NULL dates. When a date is skipped, the
                    // property keeps its default. The text is parsed back with the current
                    // culture, the same culture ToString used to produce it.
                    if (MyReader["IM_Date"] != null && MyReader["IM_Date"].ToString() != "") { objInvoice.Date__IM_Date = Convert.ToDateTime(MyReader["IM_Date"].ToString()); }
                    objInvoice.InvoiceNumber__IM_InvoiceNo = MyReader["IM_InvoiceNo"].ToString();
                    if (MyReader["IM_EntryDate"] != null && MyReader["IM_EntryDate"].ToString() != "") { objInvoice.EntryDate__IM_EntryDate = Convert.ToDateTime(MyReader["IM_EntryDate"].ToString()); }
                    objInvoice.OrderNo__IM_OrderNo = MyReader["IM_OrderNo"].ToString();
                    if (MyReader["IM_OrderDate"] != null && MyReader["IM_OrderDate"].ToString() != "") { objInvoice.OrderDate__IM_OrderDate = Convert.ToDateTime(MyReader["IM_OrderDate"].ToString()); }
                    objInvoice.ChallanNo__IM_ChallanNo = MyReader["IM_ChallanNo"].ToString();
                    if (MyReader["IM_ChallanDate"] != null && MyReader["IM_ChallanDate"].ToString() != "") { objInvoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(MyReader["IM_ChallanDate"].ToString()); }
                    objInvoice.LRNo__IM_LRNo = MyReader["IM_LRNo"].ToString();
                    if (MyReader["IM_LRDate"] != null && MyReader["IM_LRDate"].ToString() != "") { objInvoice.LRDate__IM_LRDate = Convert.ToDateTime(MyReader["IM_LRDate"].ToString()); }
                    objInvoice.CustRefNo__IM_CustRefNo = MyReader["IM_CustRefNo"].ToString();
                    objInvoice.OtherRef__IM_OtherRef = MyReader["IM_OtherRef"].ToString();
                    objInvoice.BaleNo__IM_BaleNo = MyReader["IM_BaleNo"].ToString();
                    // Has no guard, unlike the date and tax-type columns. A NULL IM_NoOfBale
                    // therefore throws and makes the method return null.
                    objInvoice.NoOFBale__IM_NoOfBale = Convert.ToInt32(MyReader["IM_NoOfBale"].ToString());
                    objInvoice.CashCredit__IM_CashCredit = MyReader["IM_CashCredit"].ToString();
                    objInvoice.PartyId__IM_CPartyId = Convert.ToInt32(MyReader["IM_CPartyId"].ToString());
                    objInvoice.CustomerId__IM_CustId = Convert.ToInt32(MyReader["IM_CustId"].ToString());
                    objInvoice.CustName = MyReader["CustName"].ToString();
                    // IM_OrderId is parsed as a long. Like the unguarded Convert calls, it fails
                    // on a NULL column.
                    objInvoice.OrderId__IM_OrderId = long.Parse(MyReader["IM_OrderId"].ToString());
                    objInvoice.CustomerAdd__IM_CustAdd = MyReader["IM_CustAdd"].ToString();
                    objInvoice.SuppPartyId__IM_SPartyId = Convert.ToInt32(MyReader["IM_SPartyId"].ToString());
                    objInvoice.SuppId__IM_SuppId = Convert.ToInt32(MyReader["IM_SuppId"].ToString());
                    objInvoice.SalesAccName = MyReader["SalesAccName"].ToString();
                    objInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(MyReader["IM_SalesAccId"].ToString());
                    // The five columns from here to the Tax3 account use the same empty-text guard
                    // as the dates. When the column is NULL, the property keeps its default
                    // instead of causing an exception.
                    if (MyReader["IM_TaxTypeId"] != null && MyReader["IM_TaxTypeId"].ToString() != "") { objInvoice.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(MyReader["IM_TaxTypeId"].ToString()); }
                    if (MyReader["IM_InvoiceTypeId"] != null && MyReader["IM_InvoiceTypeId"].ToString() != "") { objInvoice.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(MyReader["IM_InvoiceTypeId"].ToString()); }
                    if (MyReader["IM_Tax1AccId"] != null && MyReader["IM_Tax1AccId"].ToString() != "") { objInvoice.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(MyReader["IM_Tax1AccId"].ToString()); }
                    if (MyReader["IM_Tax2AccId"] != null && MyReader["IM_Tax2AccId"].ToString() != "") { objInvoice.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(MyReader["IM_Tax2AccId"].ToString()); }
                    if (MyReader["IM_Tax3AccId"] != null && MyReader["IM_Tax3AccId"].ToString() != "") { objInvoice.Tax3AccId__IM_Tax3AccId = Convert.ToInt32(MyReader["IM_Tax3AccId"].ToString()); }
                    objInvoice.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(MyReader["IM_SalesDrAccId"].ToString());
                    objInvoice.AgentId__IM_AgentId = Convert.ToInt32(MyReader["IM_AgentId"].ToString());
                    objInvoice.AgentName = MyReader["AgentName"].ToString();
                    objInvoice.City = MyReader["City"].ToString();
                    objInvoice.SubAgentId__IM_SubAgentId = Convert.ToInt32(MyReader["IM_SubAgentId"].ToString());
                    objInvoice.HasteId__IM_HasteId = Convert.ToInt32(MyReader["IM_HasteId"].ToString());
                    objInvoice.HasteName  = MyReader["HasteName"].ToString();
                    objInvoice.TransportName__IM_Transport = MyReader["IM_Transport"].ToString();
                    objInvoice.From__IM_From = MyReader["IM_From"].ToString();
                    objInvoice.To__IM_To = MyReader["IM_To"].ToString();
                    objInvoice.DeliveryAt__IM_DeliveryAt = MyReader["IM_DeliveryAt"].ToString();
                    objInvoice.Freight__IM_Freight = MyReader["IM_Freight"].ToString();
                    objInvoice.Weight__IM_Weight = MyReader["IM_Weight"].ToString();
                    objInvoice.Courier__IM_Courier = MyReader["IM_Courier"].ToString();
                    objInvoice.Insurance__IM_Insurance = MyReader["IM_Insurance"].ToString();
                    objInvoice.Rno__IM_RNo = MyReader["IM_Rno"].ToString();
                    objInvoice.Remarks1__IM_Remarks1 = MyReader["IM_Remarks1"].ToString();
                    objInvoice.Remarks2__IM_Remarks2 = MyReader["IM_Remarks2"].ToString();
                    objInvoice.Remarks3__IM_Remarks3 = MyReader["IM_Remarks3"].ToString();
                    objInvoice.Note1__IM_Note1 = MyReader["IM_Note1"].ToString();
                    objInvoice.Note2__IM_Note2 = MyReader["IM_Note2"].ToString();
                    objInvoice.Note3__IM_Note3 = MyReader["IM_Note3"].ToString();
                    objInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(MyReader["IM_TotalAmt01"].ToString());
                    objInvoice.Charges01Desc__IM_Charges01Desc = MyReader["IM_Charges01Desc"].ToString();
                    // The Perc columns are copied as text and never converted. Whatever is stored,
                    // including an empty value, reaches the Invoice unchanged.
                    objInvoice.Charges01Perc__IM_Charges01Perc = MyReader["IM_Charges01Perc"].ToString();
                    objInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(MyReader["IM_Charges01Amt"].ToString());
                    objInvoice.Charges02Desc__IM_Charges02Desc = MyReader["IM_Charges02Desc"].ToString();
                    objInvoice.Charges02Perc__IM_Charges02Perc = MyReader["IM_Charges02Perc"].ToString();
                    objInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(MyReader["IM_Charges02Amt"].ToString());
                    objInvoice.Charges03Desc__IM_Charges03Desc = MyReader["IM_Charges03Desc"].ToString();
                    objInvoice.Charges03Perc__IM_Charges03Perc = MyReader["IM_Charges03Perc"].ToString();
                    objInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(MyReader["IM_Charges03Amt"].ToString());
                    objInvoice.Charges04Desc__IM_Charges04Desc = MyReader["IM_Charges04Desc"].ToString();
                    objInvoice.Charges04Perc__IM_Charges04Perc = MyReader["IM_Charges04Perc"].ToString();
                    objInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(MyReader["IM_Charges04Amt"].ToString());
                    objInvoice.Charges05Desc__IM_Charges05Desc = MyReader["IM_Charges05Desc"].ToString();
                    objInvoice.Charges05Perc__IM_Charges05Perc = MyReader["IM_Charges05Perc"].ToString();
                    objInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(MyReader["IM_Charges05Amt"].ToString());
                    objInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(MyReader["IM_TotalAmt02"].ToString());
                    objInvoice.Tax01Desc__IM_Tax01Desc = MyReader["IM_Tax01Desc"].ToString();
                    objInvoice.Tax01Perc__IM_Tax01Perc = MyReader["IM_Tax01Perc"].ToString();
                    objInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(MyReader["IM_Tax01Amt"].ToString());
                    objInvoice.Tax02Desc__IM_Tax02Desc = MyReader["IM_Tax02Desc"].ToString();
                    objInvoice.Tax02Perc__IM_Tax02Perc = MyReader["IM_Tax02Perc"].ToString();
                    objInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(MyReader["IM_Tax02Amt"].ToString());
                    objInvoice.Tax03Des__IM_Tax03Desc = MyReader["IM_Tax03Desc"].ToString();
                    objInvoice.Tax03Perc__IM_Tax03Perc = MyReader["IM_Tax03Perc"].ToString();
                    objInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(MyReader["IM_Tax03Amt"].ToString());
                    objInvoice.Tax04Desc__IM_Tax04Desc = MyReader["IM_Tax04Desc"].ToString();
                    objInvoice.Tax04Perc__IM_Tax04Perc = MyReader["IM_Tax04Perc"].ToString();
                    objInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(MyReader["IM_Tax04Amt"].ToString());
                    objInvoice.Tax05Desc__IM_Tax05Desc = MyReader["IM_Tax05Desc"].ToString();
                    objInvoice.Tax05Perc__IM_Tax05Perc = MyReader["IM_Tax05Perc"].ToString();
                    objInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(MyReader["IM_Tax05Amt"].ToString());
                    objInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(MyReader["IM_TotalAmt03"].ToString());
                    objInvoice.Charges06Desc__IM_Charges06Desc = MyReader["IM_Charges06Desc"].ToString();
                    objInvoice.Charges06Perc__IM_Charges06Perc = MyReader["IM_Charges06Perc"].ToString();
                    objInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(MyReader["IM_Charges06Amt"].ToString());
                    objInvoice.Charges07Desc__IM_Charges07Desc = MyReader["IM_Charges07Desc"].ToString();
                    objInvoice.Charges07Perc__IM_Charges07Perc = MyReader["IM_Charges07Perc"].ToString();
                    objInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(MyReader["IM_Charges07Amt"].ToString());
                    objInvoice.Charges08Desc__IM_Charges08Desc = MyReader["IM_Charges08Desc"].ToString();
                    objInvoice.Charges08Perc__IM_Charges08Perc = MyReader["IM_Charges08Perc"].ToString();
                    objInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(MyReader["IM_Charges08Amt"].ToString());
                    objInvoice.Charges09Desc__IM_Charges09Desc = MyReader["IM_Charges09Desc"].ToString();
                    objInvoice.Charges09Perc__IM_Charges09Perc = MyReader["IM_Charges09Perc"].ToString();
                    objInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(MyReader["IM_Charges09Amt"].ToString());
                    objInvoice.Charges10Desc__IM_Charges10Desc = MyReader["IM_Charges10Desc"].ToString();
                    objInvoice.Charges10Perc__IM_Charges10Perc = MyReader["IM_Charges10Perc"].ToString();
                    objInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(MyReader["IM_Charges10Amt"].ToString());
                    objInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(MyReader["IM_TotalAmt04"].ToString());
                    // The Desc properties for the Tax06 to Tax10 slots have a lowercase tax
                    // prefix. The names are used exactly as the Invoice type declares them.
                    objInvoice.tax06Desc__IM_Tax06Desc = MyReader["IM_Tax06Desc"].ToString();
                    objInvoice.Tax06Perc__IM_Tax06Perc = MyReader["IM_Tax06Perc"].ToString();
                    objInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(MyReader["IM_Tax06Amt"].ToString());
                    objInvoice.tax07Desc__IM_Tax07Desc = MyReader["IM_Tax07Desc"].ToString();
                    objInvoice.Tax07Perc__IM_Tax07Perc = MyReader["IM_Tax07Perc"].ToString();
                    objInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(MyReader["IM_Tax07Amt"].ToString());
                    objInvoice.tax08Desc__IM_Tax08Desc = MyReader["IM_Tax08Desc"].ToString();
                    objInvoice.Tax08Perc__IM_Tax08Perc = MyReader["IM_Tax08Perc"].ToString();
                    objInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(MyReader["IM_Tax08Amt"].ToString());
                    objInvoice.tax09Desc__IM_Tax09Desc = MyReader["IM_Tax09Desc"].ToString();
                    objInvoice.Tax09Perc__IM_Tax09Perc = MyReader["IM_Tax09Perc"].ToString();
                    objInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(MyReader["IM_Tax09Amt"].ToString());
                    objInvoice.tax10Desc__IM_Tax10Desc = MyReader["IM_Tax10Desc"].ToString();
                    objInvoice.Tax10Perc__IM_Tax10Perc = MyReader["IM_Tax10Perc"].ToString();
                    objInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(MyReader["IM_Tax10Amt"].ToString());
                    objInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(MyReader["IM_TotalAmt05"].ToString());
                    objInvoice.Charges11Desc__IM_Charges11Desc = MyReader["IM_Charges11Desc"].ToString();
                    objInvoice.Charges11Perc__IM_Charges11Perc = MyReader["IM_Charges11Perc"].ToString();
                    objInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(MyReader["IM_Charges11Amt"].ToString());
                    objInvoice.Charges12Desc__IM_Charges12Desc = MyReader["IM_Charges12Desc"].ToString();
                    objInvoice.Charges12Perc__IM_Charges12Perc = MyReader["IM_Charges12Perc"].ToString();
                    objInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(MyReader["IM_Charges12Amt"].ToString());
                    objInvoice.Charges13Desc__IM_Charges13Desc = MyReader["IM_Charges13Desc"].ToString();
                    objInvoice.Charges13Perc__IM_Charges13Perc = MyReader["IM_Charges13Perc"].ToString();
                    objInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(MyReader["IM_Charges13Amt"].ToString());
                    objInvoice.Charges14Desc__IM_Charges14Desc = MyReader["IM_Charges14Desc"].ToString();
                    objInvoice.Charges14Perc__IM_Charges14Perc = MyReader["IM_Charges14Perc"].ToString();
                    objInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(MyReader["IM_Charges14Amt"].ToString());
                    objInvoice.Charges15Desc__IM_Charges15Desc = MyReader["IM_Charges15Desc"].ToString();
                    objInvoice.Charges15Perc__IM_Charges15Perc = MyReader["IM_Charges15Perc"].ToString();
                    objInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(MyReader["IM_Charges15Amt"].ToString());
                    objInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(MyReader["IM_TotalAmt06"].ToString());
                    // The round-off, bill amount and net amount are taken as stored. This method
                    // does not recompute them from the charge and tax slots above.
                    objInvoice.RoundOff__IM_RndOff = Convert.ToDouble(MyReader["IM_RndOff"].ToString());
                    objInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(MyReader["IM_BillAmt"].ToString());
                    objInvoice.NetAmt__IM_NetAmt = Convert.ToDouble(MyReader["IM_NetAmt"].ToString());
                    // TotalQty comes from the CT subquery. For an invoice with no transaction rows
                    // it is NULL, and TotalQuntityBill stays at its default.
                    if (MyReader["TotalQty"] != null && MyReader["TotalQty"].ToString() != "") { objInvoice.TotalQuntityBill = Convert.ToDouble(MyReader["TotalQty"].ToString()); }
                    // The add-in-stock flag is copied as raw text without interpretation.
                    objInvoice.AddInStock__IM_AddInStock = MyReader["IM_AddInStock"].ToString();
                    // VoucherId is read as a 64-bit value, like IM_Id, while most other ids here
                    // are 32-bit.
                    objInvoice.VoucherId__IM_VoucherId = Convert.ToInt64(MyReader["IM_VoucherId"].ToString());
                    objInvoice.PymtDays__IM_PymtDays = Convert.ToInt32(MyReader["IM_PymtDays"].ToString());
                    objInvoice.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(MyReader["IM_NetPymtDays"].ToString());
                    objInvoice.DiscPer__IM_DiscPer = Convert.ToDouble(MyReader["IM_DiscPer"].ToString());
                    objInvoice.PaymentRemarks__IM_PaymentRemarks = MyReader["IM_PaymentRemarks"].ToString();
                    // All challan ids are kept as one string exactly as stored. This method does
                    // not split it.
                    objInvoice.ChallanId__IM_ChallanIds = MyReader["IM_ChallanIds"].ToString();
                    objInvoice.Paid__IM_Paid = MyReader["IM_Paid"].ToString();
                    objInvoice.Cleared__IM_Cleared = MyReader["IM_Cleared"].ToString();
                    // RcvdAmt has a guard, because an invoice with
                    // no receipts is a normal case.
                    if (MyReader["RcvdAmt"] != null && MyReader["RcvdAmt"].ToString() != "") { objInvoice.ReceivedAmount = double.Parse(MyReader["RcvdAmt"].ToString()); }
               
                }
                // Closing the reader frees the connection for the next command. MySqlConnection
                // allows only one open reader at a time.
                MyReader.Close();
    	       
                // The connection in cn is left as it is, and the method hands back the populated
                // or default invoice.
                return objInvoice;
    	    }
    	    catch (Exception ex)
            {
                // LogMessage is a shared field. The message combines the runtime class name, the
                // method name from reflection, the exception text and its source.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // Shows the error to the user in a modal dialog before logging it. This method is
                // therefore meant to run where a UI message box can appear.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null signals that an exception was caught, as opposed to a default-filled
                // Invoice for an id that matched no row.
                return null;
            }

    	}
    	
    }
}
