/*
 * Builds invoice report rows for one jobwork record and hands them to the report save step. A
 * single joined query reads the jobwork master, its transaction lines, the customer and supplier
 * account names, the customer's printing address and each item's name. Each result row becomes one
 * rpt_invoice object; the master fields repeat on every row and the line fields differ. After the
 * reader is closed, the whole list goes to SaveTo_rpt_invoice. Any failure is shown in a message
 * box and written to the exception log.
 */
using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using LorraTor;
using System.Windows.Forms;
using Weldano;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        /// <summary>
        /// Id selects the jobwork master row. PrintFlag is stored on every row and also passed to
        /// the save step. withaddress is copied into each row's Visible field.
        /// </summary>
        public void InsertData_FromJobworkIn_Torpt_invoiceProcess3(long Id, string PrintFlag, char withaddress, string Prefix)
        {
            // Declared outside the try so the finally block can still close the reader when an
            // exception is thrown part way through reading.
            MySqlDataReader dr = null;
            try
            {
                List<ABM6_Quote.Defination.rpt_invoice> dt = new List<ABM6_Quote.Defination.rpt_invoice>();
                // The connection is kept in the class field cn and is used by the command below.
                cn = objCmp.ConnectForReader(0);
                string strQry = "";
                // The aliases SuppName, CustName, Address and ItemName are read back by name
                // further down, so they must match the strings used with dr.
                strQry += " select   OM.*,OT.*,A.AM_AccName SuppName,C.AM_AccName CustName,P.AD_PrintingAddress Address, SI.IM_ItemName ItemName  ";
                strQry += " from jobwork_master OM , jobwork_transaction OT, account_master C,  account_master A,account_detail P,items SI  ";
                // These are all inner-join conditions. A transaction line without a matching item,
                // supplier, customer or account_detail row drops out of the result. A customer
                // with several account_detail rows makes each line appear once per address row.
                strQry += " where OT.It_Id =   OM.IM_Id  and  OT.IT_ItemId =SI.IM_ItemId  and   OM.IM_SuppId = A.Am_Accid and P.AD_AccId =   OM.IM_CustId   and   OM.IM_CustId = C.AM_AccId   ";
                // Id is a long, so it is written into the SQL text as its decimal digits.
                strQry += " and   OM.IM_Id = " + Id + "   ";
                MySqlCommand cmd = new MySqlCommand(strQry, cn);
                dr = cmd.ExecuteReader();
                // One rpt_invoice is built per joined row. With no matching rows the list stays
                // empty, and the empty list is still passed to the save step.
                while (dr.Read())
                {
                    ABM6_Quote.Defination.rpt_invoice row = new ABM6_Quote.Defination.rpt_invoice();
                    // Numeric columns are parsed from their string form. A DB NULL reads as an
                    // empty string, so Convert throws FormatException. The catch block then ends
                    // the whole method before anything is saved.
                    row.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    // MacId comes from the running application's global state, not from the
                    // database row.
                    row.MacId__IM_MacId = oGlobal.MacId;
                    row.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    row.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    row.Type__IM_Type = dr["IM_Type"].ToString();
                    row.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    // A DB NULL converts to an empty string, so this test skips null dates and the
                    // property keeps its default. Non-empty text is parsed with the current
                    // culture's date rules.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        row.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    row.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "") 
                    {
                        row.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    row.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    if (dr["IM_OrderDate"] != null && dr["IM_OrderDate"].ToString() != "")
                    {
                        row.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                    }
                    row.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        row.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    row.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "") 
                    {
                        row.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    row.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    row.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    row.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    row.NoOfBale__IM_NoOfBale = dr["IM_NoOfBale"].ToString();
                    row.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    // Each Convert.ToInt32 call here has the same rule: a null or non-integer
                    // value throws and aborts the method.
                    row.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    row.CustomerId__IM_CustId = Convert.ToInt32(dr["IM_CustId"].ToString());
                    row.PrintingAddress__IM_PrintingAddress = dr["IM_SuppAdd"].ToString();

                    if (dr["IM_DeliverDate"] != null && dr["IM_DeliverDate"].ToString() != "")
                    {
                        row.DeliverDate__IM_DeliverDate = Convert.ToDateTime(dr["IM_DeliverDate"].ToString());
                    }
                    row.CustomerAddress1__IM_CustAdd1 = dr["IM_CustAdd"].ToString();
                    row.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    row.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    row.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    row.PrintingAddress__IM_PrintingAddress = dr["Address"].ToString();
                    row.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    row.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    row.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    row.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    row.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    row.From__IM_From = dr["IM_From"].ToString();
                    row.To__IM_To = dr["IM_To"].ToString();
                    row.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    row.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    row.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    row.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    row.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    row.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    row.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    row.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    row.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    row.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    row.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    row.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    // BillAmt is parsed as a double using the current culture, and the same value
                    // is converted to words further down.
                    row.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    row.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    row.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    row.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    row.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    // A null or empty challan list leaves ChallanId at its default instead of
                    // setting it to an empty string.
                    if (dr["IM_ChallanIds"] != null && dr["IM_ChallanIds"].ToString() != "")
                    {
                        row.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    }
                    row.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    row.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                    row.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                    row.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());
                    row.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    row.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    row.Cut__IT_Cut = Convert.ToDouble(dr["IT_Cut"].ToString());
                    row.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Cut"].ToString());
                    row.RateType__IT_RateType = dr["IT_RateType"].ToString();
                    row.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());
                    row.InvQty__IT_InvQty = Convert.ToDouble(dr["IT_InvQty"].ToString());
                    row.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    row.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    row.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                    row.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    row.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    row.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();
                    row.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    row.Remark2__IT_Remark2 = dr["IT_Remark2"].ToString();
                    row.Remark3__IT_Remark3 = dr["IT_Remark3"].ToString();
                    row.Remark4__IT_Remark4 = dr["IT_Remark4"].ToString();
                    row.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                    row.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                    row.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
                    // The size is stored in the Extra4 field, and only when a value is present.
                    if (dr["IT_Size"] != null && dr["IT_Size"].ToString() != "")
                    {
                        row.Extra4__IT_Extra4 = dr["IT_Size"].ToString();
                    }
                    row.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_DamagedPCS"].ToString());
                    row.Cut__IT_Cut = Convert.ToDouble(dr["IT_SortedPcs"].ToString());
                    row.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();
                    row.RefId__IT_refId = Convert.ToDouble(dr["IT_RefId"].ToString());
                    row.RefType__IT_RefType = dr["IT_RefType"].ToString();
                    row.Cleared__IT_Cleared = dr["IT_CLeared"].ToString();
                    row.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString();
                    // The discount percentage and net payment days are optional: each is set only
                    // when the column is non-empty. IM_PymtDays has no such guard and throws when
                    // null.
                    if (dr["IM_DiscPer"] != null && dr["IM_DiscPer"].ToString() != "")
                    {
                        row.DiscPer__IM_DiscPer = Convert.ToDouble(dr["IM_DiscPer"].ToString());
                    }
                    row.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    if (dr["IM_NetPymtDays"] != null && dr["IM_NetPymtDays"].ToString() != "")
                    {
                        row.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(dr["IM_NetPymtDays"].ToString());
                    }

                    AmiGridView AGS = new AmiGridView();
                    // The static CurrencyToWord is called with the parsed bill amount and an empty
                    // second argument. For example, if it returns the text W, the stored value
                    // becomes "W only /-".
                    string BillAmountinword = AmiGridView.CurrencyToWord(row.BillAmt__IM_BillAmt,"");
                    row.BillAmountInWords__IM_BillAountInWords = BillAmountinword + " only /-";

                    // These three values come from the aliased joined columns, not from the
                    // jobwork tables themselves.
                    row.CustomerName__IM_CustName = dr["CustName"].ToString();
                    row.SuppName__IM_SuppName = dr["SuppName"].ToString();
                    row.ItemName__IT_ItemName = dr["ItemName"].ToString();

                    // The withaddress character is stored unchanged so the report can use it to
                    // decide what to show.
                    row.Visible__IM_Visible = withaddress;

                    row.InvoiceType__IM_InvoiceType = PrintFlag;
                    dt.Add(row);
                }

                // The reader is closed before saving so the connection is free for the save step;
                // if an exception is thrown earlier, the finally block closes the reader.
                dr.Close();
                // This runs only when every row was read and converted without error. Exceptions
                // thrown inside SaveTo_rpt_invoice are also caught by the handler below.
                SaveTo_rpt_invoice(dt, PrintFlag);
            }
            catch (Exception exc)
            {
                // The text has the form "Err ~ <runtime type name> ~  <method name>()  :
                // <message> Source : <source>". The message box blocks until the user dismisses
                // it, and only then is the same text written to the log.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            {
                // Closes the reader only if it is still open, which happens when an exception was
                // thrown before the explicit close. The connection in cn is not closed here.
                if (dr != null && !dr.IsClosed)
                {
                    dr.Close();
                }
            }
        }
    }
}
