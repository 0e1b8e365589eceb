/*
 * Copies one jobwork record into report rows, and lists the jobwork records linked to a reference.
 * Both methods read joined jobwork master, transaction, account and item tables through a MySQL
 * data reader on the shared connection field cn. InsertData_FromJobworkIn_Torpt_invoice builds one
 * rpt_invoice per transaction line of a single master Id, putting header and line data together in
 * each row, then passes the whole list to SaveTo_rpt_invoice. Read_JobworkAgainJonIn returns one
 * Jobwork per transaction line whose master points at a given reference id, and can leave out the
 * record being edited. Both close the reader on success and on failure, and on failure show the
 * error in a message box and write it to the exception log.
 */
using System;
using System.Collections.Generic;
using LorraTor;
using Weldano;
using MySql.Data.MySqlClient;
using System.Reflection;
using ABM6_Account.Defination;
using ABM6_Voucher;
using ABM6_Item.Defination;
using ABM6_Invoice.Defination;
using ABM6_Challan;
using ABM6_Challan.Defination;
using ABM6_Quote.Defination;
using ABM6_Reference.Defination;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        /// <summary>
        /// Id selects the jobwork master. PrintFlag and withaddress are stamped onto every row, and
        /// PrintFlag is also passed to SaveTo_rpt_invoice. Nothing is returned. Any exception while
        /// reading skips the save step entirely, so one unconvertible column means none of the
        /// record's lines are saved.
        /// </summary>
        public void InsertData_FromJobworkIn_Torpt_invoice(long Id, string PrintFlag, char withaddress,string Prefix)
        {
            #region DataMembers

            // All rows are collected before saving, so SaveTo_rpt_invoice receives the complete
            // record in one call.
            List<rpt_invoice> lst = new List<rpt_invoice>();
            // Declared outside the try block so the catch block can close it.
            MySqlDataReader dtrr = null;

            #endregion
            try
            {
                // Assigns the shared cn field, which the command below runs on.
                cn = objCmp.ConnectForReader(0);
                #region Master

                string sql = "";
                sql += " select   OM.*,OT.*,A.AM_AccName SuppName,C.AM_AccName CustName,P.AD_PrintingAddress Address, SI.IM_ItemName ItemName,I.IM_ItemName DuptaQuality ";
                sql += " from jobwork_master OM , jobwork_transaction OT, account_master C,  account_master A,account_detail P,items SI ,items I  ";
                // All joins are inner joins, so a line appears only if its item, the supplier, the
                // customer, a customer account_detail row and the IM_SpartyId item all exist. Each
                // extra account_detail row for the customer repeats every line.
                sql += " where OT.It_Id =   OM.IM_Id  and  OT.IT_ItemId =SI.IM_ItemId  and   OM.IM_SuppId = A.Am_Accid and P.AD_AccId =   OM.IM_CustId   and   OM.IM_CustId = C.AM_AccId  and   OM.IM_SpartyId = I.IM_ItemId   ";


                // Id is a long, so the appended text is only a number; for example, Id 57 gives "
                // and OM.IM_Id = 57".
                sql += " and   OM.IM_Id = " + Id + "   ";

                MySqlCommand cmm = new MySqlCommand(sql, cn);
                dtrr = cmm.ExecuteReader();


                // One iteration per joined row, that is, per transaction line. With zero rows, lst
                // stays empty and SaveTo_rpt_invoice is still called with it.
                while (dtrr.Read())
                {


                    rpt_invoice objd = new rpt_invoice();
                    // Numeric columns go through ToString() first. A NULL column yields an empty
                    // string, which Convert.ToInt32 rejects with a FormatException, sending
                    // control to the catch block.
                    objd.Id__IM_Id = Convert.ToInt64(dtrr["IM_Id"].ToString());
                    // Takes the current machine id from oGlobal rather than the stored IM_MacId
                    // column.
                    objd.MacId__IM_MacId = oGlobal.MacId;
                    objd.RecordId__IM_RecId = Convert.ToInt32(dtrr["IM_RecId"].ToString());
                    objd.UserId__IM_UserId = Convert.ToInt32(dtrr["IM_UserId"].ToString());
                    objd.Type__IM_Type = dtrr["IM_Type"].ToString();
                    objd.InvNo__IM_InvNo = Convert.ToInt32(dtrr["IM_InvNo"].ToString());
                    // The reader returns a NULL column as DBNull, whose ToString() is empty. The
                    // empty-string test is therefore what leaves the date at its default; the
                    // other optional columns below use the same pattern.
                    if (dtrr["IM_Date"] != null && dtrr["IM_Date"].ToString() != "")
                    {
                        objd.Date__IM_Date = Convert.ToDateTime(dtrr["IM_Date"].ToString());
                    }
                    objd.InvoiceNumber__IM_InvoiceNo = dtrr["IM_InvoiceNo"].ToString();
                    if (dtrr["IM_EntryDate"] != null && dtrr["IM_EntryDate"].ToString() != "")
                    {
                        objd.EntryDate__IM_EntryDate = Convert.ToDateTime(dtrr["IM_EntryDate"].ToString());
                    }
                    objd.OrderNo__IM_OrderNo = dtrr["IM_OrderNo"].ToString();
                    if (dtrr["IM_OrderDate"] != null && dtrr["IM_OrderDate"].ToString() != "")
                    {
                        objd.OrderDate__IM_OrderDate = Convert.ToDateTime(dtrr["IM_OrderDate"].ToString());
                    }
                    objd.ChallanNo__IM_ChallanNo = dtrr["IM_ChallanNo"].ToString();
                    if (dtrr["IM_ChallanDate"] != null && dtrr["IM_ChallanDate"].ToString() != "")
                    {
                        objd.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dtrr["IM_ChallanDate"].ToString());
                    }
                    objd.LRNo__IM_LRNo = dtrr["IM_LRNo"].ToString();
                    if (dtrr["IM_LRDate"] != null && dtrr["IM_LRDate"].ToString() != "")
                    {
                        objd.LRDate__IM_LRDate = Convert.ToDateTime(dtrr["IM_LRDate"].ToString());
                    }
                    objd.CustRefNo__IM_CustRefNo = dtrr["IM_CustRefNo"].ToString();
                    objd.OtherRef__IM_OtherRef = dtrr["IM_OtherRef"].ToString();
                    objd.BaleNo__IM_BaleNo = dtrr["IM_BaleNo"].ToString();
                    objd.NoOfBale__IM_NoOfBale = dtrr["IM_NoOfBale"].ToString();
                    objd.CashCredit__IM_CashCredit = dtrr["IM_CashCredit"].ToString();
                    objd.PartyId__IM_CPartyId = Convert.ToInt32(dtrr["IM_CPartyId"].ToString());
                    objd.CustomerId__IM_CustId = Convert.ToInt32(dtrr["IM_CustId"].ToString());
                    objd.PrintingAddress__IM_PrintingAddress = dtrr["IM_SuppAdd"].ToString();
                    if (dtrr["IM_DeliverDate"] != null && dtrr["IM_DeliverDate"].ToString() != "")
                    {
                        objd.DeliverDate__IM_DeliverDate = Convert.ToDateTime(dtrr["IM_DeliverDate"].ToString());
                    }

                    objd.CustomerAddress1__IM_CustAdd1 = dtrr["IM_CustAdd"].ToString();
                    objd.PartyId__IM_CPartyId = Convert.ToInt32(dtrr["IM_CPartyId"].ToString());                    
                    objd.SuppPartyId__IM_SPartyId = Convert.ToInt32(dtrr["IM_SPartyId"].ToString());
                    objd.SuppId__IM_SuppId = Convert.ToInt32(dtrr["IM_SuppId"].ToString());
                    objd.PrintingAddress__IM_PrintingAddress = dtrr["Address"].ToString();
                    objd.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dtrr["IM_SalesDrAccId"].ToString());
                    objd.AgentId__IM_AgentId = Convert.ToInt32(dtrr["IM_AgentId"].ToString());
                    objd.SubAgentId__IM_SubAgentId = Convert.ToInt32(dtrr["IM_SubAgentId"].ToString());

                    objd.HasteId__IM_HasteId = Convert.ToInt32(dtrr["IM_HasteId"].ToString());
                    objd.TransportName__IM_Transport = dtrr["IM_Transport"].ToString();
                    objd.From__IM_From = dtrr["IM_From"].ToString();
                    objd.To__IM_To = dtrr["IM_To"].ToString();
                    objd.DeliveryAt__IM_DeliveryAt = dtrr["IM_DeliveryAt"].ToString();
                    objd.Freight__IM_Freight = dtrr["IM_Freight"].ToString();
                    objd.Weight__IM_Weight = dtrr["IM_Weight"].ToString();
                    objd.Courier__IM_Courier = dtrr["IM_Courier"].ToString();

                    objd.Insurance__IM_Insurance = dtrr["IM_Insurance"].ToString();
                    objd.Rno__IM_RNo = dtrr["IM_Rno"].ToString();
                    objd.Remarks1__IM_Remarks1 = dtrr["IM_Remarks1"].ToString();
                    objd.Remarks2__IM_Remarks2 = dtrr["IM_Remarks2"].ToString();
                    objd.Remarks3__IM_Remarks3 = dtrr["IM_Remarks3"].ToString();
                    objd.Note1__IM_Note1 = dtrr["IM_Note1"].ToString();
                    objd.Note2__IM_Note2 = dtrr["IM_Note2"].ToString();
                    objd.Note3__IM_Note3 = dtrr["IM_Note3"].ToString();
                    
                    // BillAmt must be set before the amount-in-words text is built from it further
                    // down.
                    objd.BillAmt__IM_BillAmt = Convert.ToDouble(dtrr["IM_BillAmt"].ToString());
                    objd.AddInStock__IM_AddInStock = dtrr["IM_AddInStock"].ToString();
                    objd.VoucherId__IM_VoucherId = Convert.ToInt64(dtrr["IM_VoucherId"].ToString());

                    objd.PymtDays__IM_PymtDays = Convert.ToInt32(dtrr["IM_PymtDays"].ToString());

                    objd.PaymentRemarks__IM_PaymentRemarks = dtrr["IM_PaymentRemarks"].ToString();
                    if (dtrr["IM_ChallanIds"] != null && dtrr["IM_ChallanIds"].ToString() != "")
                    {
                        objd.ChallanId__IM_ChallanIds = dtrr["IM_ChallanIds"].ToString();
                    }

                    objd.Paid__IM_Paid = dtrr["IM_Paid"].ToString();
                    objd.Cleared__IM_Cleared = dtrr["IM_Cleared"].ToString();
                    #region//Transaction
                    // From here on, transaction-line columns fill the IT_ properties of the same
                    // row object that holds the header values.
                    objd.Id__IT_Id = Convert.ToInt64(dtrr["IT_Id"].ToString());
                    objd.SrNo__IT_SrNo = Convert.ToInt32(dtrr["IT_SrNo"].ToString());
                    objd.ItemId__IT_ItemId = Convert.ToInt32(dtrr["IT_ItemId"].ToString());
                    objd.Pcs__IT_Pcs = Convert.ToDouble(dtrr["IT_Pcs"].ToString());
                    objd.Cut__IT_Cut = Convert.ToDouble(dtrr["IT_Cut"].ToString());
                    objd.Mtrs__IT_Mtrs = Convert.ToDouble(dtrr["IT_Cut"].ToString());
                    objd.RateType__IT_RateType = dtrr["IT_RateType"].ToString();
                    objd.StockQty__IT_StockQty = Convert.ToDouble(dtrr["IT_StockQty"].ToString());
                    objd.InvQty__IT_InvQty = Convert.ToDouble(dtrr["IT_InvQty"].ToString());
                    objd.Rate__IT_Rate = Convert.ToDouble(dtrr["IT_Rate"].ToString());                    
                    objd.SubTotal__IT_SubTotal = Convert.ToDouble(dtrr["IT_SubTotal"].ToString());                    
                    objd.Desc1__IT_Desc1 = dtrr["IT_Desc1"].ToString();
                    objd.Desc2__IT_Desc2 = dtrr["IT_Desc2"].ToString();
                    objd.Desc3__IT_Desc3 = dtrr["IT_Desc3"].ToString();
                    objd.Desc4__IT_Desc4 = dtrr["IT_Desc4"].ToString();
                    objd.Remark1__IT_Remark1 = dtrr["IT_Remark1"].ToString();
                    objd.Remark2__IT_Remark2 = dtrr["IT_Remark2"].ToString();
                    objd.Remark3__IT_Remark3 = dtrr["IT_Remark3"].ToString();
                    objd.Remark4__IT_Remark4 = dtrr["IT_Remark4"].ToString();
                    objd.Extra1__IT_Extra1 = dtrr["IT_Extra1"].ToString();
                    objd.Extra2__IT_Extra2 = dtrr["IT_Extra2"].ToString();
                    objd.Extra3__IT_Extra3 = dtrr["IT_Extra3"].ToString();
                    // These three assignments replace the Mtrs, Cut and Pcs values set a few lines
                    // above. The saved row therefore carries the damaged, sorted and received
                    // piece counts in those properties.
                    objd.Mtrs__IT_Mtrs = Convert.ToDouble(dtrr["IT_DamagedPCS"].ToString());
                    objd.Cut__IT_Cut = Convert.ToDouble(dtrr["IT_SortedPcs"].ToString());
                    objd.Pcs__IT_Pcs = Convert.ToDouble(dtrr["IT_RcvdPcs"].ToString());
                    objd.StockRemarks__IT_StockRemarks = dtrr["IT_StockRemarks"].ToString();                    
                    // RefId is parsed as a double, so a NULL or empty IT_RefId throws like the
                    // integer columns do.
                    objd.RefId__IT_refId = Convert.ToDouble(dtrr["IT_RefId"].ToString());
                    objd.RefType__IT_RefType = dtrr["IT_RefType"].ToString();
                    objd.Cleared__IT_Cleared = dtrr["IT_CLeared"].ToString();
                    objd.ManualClear__IT_ManualCLeared = dtrr["IT_ManualCLeared"].ToString();

                    // Discount percent and net payment days are optional; when NULL, these
                    // properties keep their defaults.
                    if (dtrr["IM_DiscPer"] != null && dtrr["IM_DiscPer"].ToString() != "")
                    {
                        objd.DiscPer__IM_DiscPer = Convert.ToDouble(dtrr["IM_DiscPer"].ToString());
                    }

                    objd.PymtDays__IM_PymtDays = Convert.ToInt32(dtrr["IM_PymtDays"].ToString());                    
                    if (dtrr["IM_NetPymtDays"] != null && dtrr["IM_NetPymtDays"].ToString() != "")
                    {
                        objd.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(dtrr["IM_NetPymtDays"].ToString());
                    }

                    

                    Weldano.AmiGridView ao = new Weldano.AmiGridView();
                    // The returned words get " only /-" appended; for example, words "X" become "X
                    // only /-".
                    string notformat = Weldano.AmiGridView.CurrencyToWord(objd.BillAmt__IM_BillAmt, "");
                    objd.BillAmountInWords__IM_BillAountInWords = notformat + " only /-";
                    objd.CustomerName__IM_CustName = dtrr["CustName"].ToString();
                    objd.SuppName__IM_SuppName = dtrr["SuppName"].ToString();
                    objd.ItemName__IT_ItemName = dtrr["ItemName"].ToString();
                    // withaddress and PrintFlag come from the caller, so every line of the record
                    // gets the same values.
                    objd.Visible__IM_Visible = withaddress;
                    objd.InvoiceType__IM_InvoiceType = PrintFlag;
                    // When the IM_SpartyId item has an empty name, SuppPartyName keeps its
                    // default.
                    if (dtrr["DuptaQuality"] != null && dtrr["DuptaQuality"].ToString() != "")
                    {
                        objd.SuppPartyName__IM_SPartyName = dtrr["DuptaQuality"].ToString();
                    }
                    #endregion
                    lst.Add(objd);
                }
                #endregion

                // A MySqlConnection allows only one open reader at a time, so closing here frees
                // cn before the save step runs.
                dtrr.Close();
                SaveTo_rpt_invoice(lst, PrintFlag);

            }
            catch (Exception excep)
            {
                // dtrr is still null if the failure happened before ExecuteReader returned.
                if (dtrr != null) dtrr.Close();
                // Produces text such as "Err ~ JobworkDL ~
                // InsertData_FromJobworkIn_Torpt_invoice()  :   <message> Source : <source>".
                // GetType() gives the runtime type of the instance.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + excep.Message + " Source : " + excep.Source;
                // MessageBox.Show blocks until the user dismisses it, so the log write happens
                // only after that.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Returns one Jobwork per transaction line of every master whose IM_RefId equals Id. A
        /// JonInEditId above zero excludes that master, so a record being edited does not count
        /// itself. The result is an empty list when nothing matches and null on any exception, so
        /// callers must tell those two cases apart.
        /// </summary>
        public List<Jobwork> Read_JobworkAgainJonIn(long Id, long JonInEditId)
        {
            MySqlDataReader dtrr = null;
            try
            {
                cn = objCmp.ConnectForReader(0);
                string sql = "";
                // Created inside the try block, so the catch block returns null rather than a
                // partly filled list.
                List<Jobwork> Job_ = new List<Jobwork>();
                #region Master
                
                sql = "";
                // Aliases A and C both join on IM_CustId. The ItemName alias holds the item code,
                // not the item name.
                sql += " select M.*,TB.*, A.Am_AccName WorkerName ,B.AM_AccName SuppName, C.AD_City City,D.AM_AccName SalesAcc , I.IM_ItemCode ItemName  ";
                sql += "  from jobwork_master M, account_master A, account_master B,account_detail C,account_master D , jobwork_transaction TB,items I";
                sql += " where  M.IM_CustId=A.AM_AccId  and M.IM_SuppId= B.Am_AccId  and M.IM_CustId = C.AD_AccId  and M.IM_ID = TB.IT_ID  ";
                sql += " and M.IM_SalesAccId = D.AM_AccID and TB.IT_Id = M.IM_Id  and TB.IT_ItemId = I.IM_ItemId";
                sql += " and M.IM_RefId  = " + Id + "";
                // For example, Id 10 with JonInEditId 25 selects the lines referencing 10 from
                // every master except 25; a JonInEditId of 0 or less adds no filter.
                if (JonInEditId > 0)
                {
                    sql += " and M.IM_Id  != " + JonInEditId + "";
                }
                MySqlCommand cmm = new MySqlCommand(sql, cn);
                dtrr = cmm.ExecuteReader();

                while (dtrr.Read())
                {
                    Jobwork JonIn = new Jobwork();
                    JonIn.Id__IM_Id = Convert.ToInt64(dtrr["IM_Id"].ToString());
                    // Unlike the report method, this keeps the stored IM_MacId.
                    JonIn.MacId__IM_MacId = Convert.ToInt32(dtrr["IM_MacId"].ToString());
                    JonIn.RecordId__IM_RecId = Convert.ToInt32(dtrr["IM_RecId"].ToString());
                    JonIn.UserId__IM_UserId = Convert.ToInt32(dtrr["IM_UserId"].ToString());
                    JonIn.Type__IM_Type = dtrr["IM_Type"].ToString();
                    JonIn.Prefix__IM_Prefix = dtrr["IM_Prefix"].ToString();
                    JonIn.Suffix__IM_Suffix = dtrr["IM_Suffix"].ToString();
                    JonIn.InvNo__IM_InvNo = Convert.ToInt32(dtrr["IM_InvNo"].ToString());
                    if (dtrr["IM_Date"] != null && dtrr["IM_Date"].ToString() != "")
                    {
                        JonIn.Date__IM_Date = Convert.ToDateTime(dtrr["IM_Date"].ToString());
                    }
                    JonIn.InvoiceNumber__IM_InvoiceNo = dtrr["IM_InvoiceNo"].ToString();
                    if (dtrr["IM_EntryDate"] != null && dtrr["IM_EntryDate"].ToString() != "")
                    {
                        JonIn.EntryDate__IM_EntryDate = Convert.ToDateTime(dtrr["IM_EntryDate"].ToString());
                    }
                    JonIn.OrderNo__IM_OrderNo = dtrr["IM_OrderNo"].ToString();
                    JonIn.ChallanNo__IM_ChallanNo = dtrr["IM_ChallanNo"].ToString();
                    if (dtrr["IM_ChallanDate"] != null && dtrr["IM_ChallanDate"].ToString() != "")
                    {
                        JonIn.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dtrr["IM_ChallanDate"].ToString());
                    }
                    JonIn.LRNo__IM_LRNo = dtrr["IM_LRNo"].ToString();
                    if (dtrr["IM_LRDate"] != null && dtrr["IM_LRDate"].ToString() != "")
                    {
                        JonIn.LRDate__IM_LRDate = Convert.ToDateTime(dtrr["IM_LRDate"].ToString());
                    }
                    JonIn.CustRefNo__IM_CustRefNo = dtrr["IM_CustRefNo"].ToString();
                    JonIn.OtherRef__IM_OtherRef = dtrr["IM_OtherRef"].ToString();
                    JonIn.BaleNo__IM_BaleNo = dtrr["IM_BaleNo"].ToString();
                    // Int32.Parse throws on an empty or non-numeric IM_NoOfBale, which aborts the
                    // whole read.
                    JonIn.NoOFBale__IM_NoOfBale = Int32.Parse(dtrr["IM_NoOfBale"].ToString());
                    JonIn.CashCredit__IM_CashCredit = dtrr["IM_CashCredit"].ToString();
                    JonIn.PartyId__IM_CPartyId = Convert.ToInt32(dtrr["IM_CPartyId"].ToString());
                    JonIn.CustomerAdd__IM_CustAdd = dtrr["IM_CustAdd"].ToString();
                    JonIn.CustomerId__IM_CustId = Int32.Parse(dtrr["IM_CustId"].ToString());
                    JonIn.CustName = dtrr["WorkerName"].ToString();
                    JonIn.SuppPartyId__IM_SPartyId = Convert.ToInt32(dtrr["IM_SPartyId"].ToString());
                    JonIn.SalesAccName = dtrr["SalesAcc"].ToString();
                    JonIn.SalesAccId__IM_SalesAccId = Convert.ToInt32(dtrr["IM_SalesAccId"].ToString());
                    JonIn.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dtrr["IM_SalesDrAccId"].ToString());
                    JonIn.SuppId__IM_SuppId = Convert.ToInt32(dtrr["IM_SuppId"].ToString());
                    JonIn.SuppName = dtrr["SuppName"].ToString();
                    // Line-level piece counts are copied into quantity properties of the Jobwork
                    // object.
                    JonIn.RcvdQty = Convert.ToDouble(dtrr["IT_RcvdPcs"].ToString());
                    JonIn.DamagedQty = Convert.ToDouble(dtrr["IT_DamagedPCS"].ToString());
                    JonIn.SortedQty = Convert.ToDouble(dtrr["IT_SortedPcs"].ToString());
                    JonIn.TotalQty = Convert.ToDouble(dtrr["IT_TotalPcs"].ToString());
                    // The line subtotal is stored in BillAmt and the line rate in NetAmt, so these
                    // hold per-line values, not header totals.
                    JonIn.BillAmt__IM_BillAmt = Convert.ToDouble(dtrr["IT_SubTotal"].ToString());
                    JonIn.NetAmt__IM_NetAmt = Convert.ToDouble(dtrr["IT_Rate"].ToString());
                    JonIn.InvoiceTypeName = dtrr["ItemName"].ToString();
					// InvQty is read from IT_Cut and FoldQty from IT_Mtrs.
					JonIn.InvQty = double.Parse(dtrr["IT_Cut"].ToString());
                    JonIn.FoldQty = double.Parse(dtrr["IT_Mtrs"].ToString());


                    Job_.Add(JonIn);

                }
                #endregion
                dtrr.Close();
                // Returned after the reader closes; the list is empty when no row matched.
                return Job_;
            }
            catch (Exception excep)
            {
                if (dtrr != null) dtrr.Close();
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + excep.Message + " Source : " + excep.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null signals failure, as distinct from an empty result.
                return null;
            }
        }
    }
}
