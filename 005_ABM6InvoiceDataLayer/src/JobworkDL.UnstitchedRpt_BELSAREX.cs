/*
 * Reads jobwork records from MySQL for reports and editing screens. The first method joins one
 * jobwork master row with its transaction lines, the supplier and customer accounts, the
 * customer's printing address and item names. It builds one rpt_invoice per joined row, adds the
 * bill amount in words, and hands the whole list to SaveTo_rpt_invoice. The second method reads
 * transaction rows for one id, joined three times to items, into JobworkTransaction objects and
 * returns them. Both methods open the shared cn field through objCmp.ConnectForReader and close
 * their reader before leaving. On an error both build the shared LogMessage field, show it in a
 * message box and write it to oGlobal.objLog.
 */
using System;
using System.Collections.Generic;
using LorraTor;
using MySql.Data.MySqlClient;
using ABM6_Invoice.Defination;
using System.Reflection;
using Weldano;
using System.Windows.Forms;
using ABM6_Challan.Defination;
using ABM6_Quote.Defination;
using ABM6_Account.DataLayer;
namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {

        #region Read Send To Rpt_Invoice IN JOOBWORK BELSAREX

        /// <summary>
        /// Builds the invoice report rows for one jobwork entry and saves them. PrintFlag is
        /// stamped on every row as InvoiceType and is also passed to SaveTo_rpt_invoice.
        /// withaddress is copied onto each row's Visible field.
        /// </summary>
        public void InsertData_FromJobworkInUnstiched_To_rpt_invoice_BELSAREX(Int64 Id, string PrintFlag,char withaddress,string Prefix)
        {
            // Declared outside the try so the catch block can close a reader that was opened
            // before the failure.
            MySqlDataReader rd_Invoice = null;
            try
            {


                // Gets one entry per row the join returns, which is one per matching transaction
                // line. If the join finds nothing, the empty list is still passed to
                // SaveTo_rpt_invoice.
                List<rpt_invoice> list = new List<rpt_invoice>();
                cn = objCmp.ConnectForReader();

                string str = "";
                // account_master is joined twice: alias A is the supplier and gives SuppName,
                // alias C is the customer and gives CustName. Address comes from the customer's
                // account_detail row.
                str += " select   OM.*,OT.*,A.AM_AccName SuppName,C.AM_AccName CustName,P.AD_PrintingAddress Address, SI.IM_ItemName ItemName ";

                str += " from jobwork_master OM , jobwork_transaction OT, account_master C,  account_master A,account_detail P,items SI   ";
                // The comma-separated tables with WHERE conditions behave as inner joins. A master
                // whose supplier, customer, account_detail or item row is missing produces no rows
                // at all. If the customer has several account_detail rows, every transaction line
                // is returned once per detail row.
                str += " where OT.It_Id =   OM.IM_Id  and  OT.IT_ItemId =SI.IM_ItemId  and   OM.IM_SuppId = A.Am_Accid and P.AD_AccId =   OM.IM_CustId   and   OM.IM_CustId = C.AM_AccId     ";

                // Restricts the join to the single master whose IM_Id equals the Id argument.
                str += " and   OM.IM_Id = " + Id + "   ";
                MySqlCommand cmd = new MySqlCommand(str, cn);

                rd_Invoice = cmd.ExecuteReader();


                while (rd_Invoice.Read())
                {

                    #region Read
                    rpt_invoice objinv = new rpt_invoice();


                    #region Fill In Table


                    // Each numeric field is parsed from its string form. A NULL column reads as
                    // DBNull, whose ToString() is "", and Convert.ToInt64("") throws
                    // FormatException. The exception jumps to the catch, so no row is saved for
                    // the whole entry.
                    objinv.Id__IM_Id = Convert.ToInt64(rd_Invoice["IM_Id"].ToString());
                    // MacId is not read from the row; it comes from oGlobal.MacId, so each report
                    // row carries the current machine's value.
                    objinv.MacId__IM_MacId = oGlobal.MacId;
                    objinv.RecordId__IM_RecId = Convert.ToInt32(rd_Invoice["IM_RecId"].ToString());
                    objinv.UserId__IM_UserId = Convert.ToInt32(rd_Invoice["IM_UserId"].ToString());
                    objinv.Type__IM_Type = rd_Invoice["IM_Type"].ToString();
                    objinv.InvNo__IM_InvNo = Convert.ToInt32(rd_Invoice["IM_InvNo"].ToString());



                    // The null test is always true, because the reader indexer returns DBNull
                    // rather than null. The empty-string test is the real guard. When it fails,
                    // Date keeps the rpt_invoice default.
                    if (rd_Invoice["IM_Date"] != null && rd_Invoice["IM_Date"].ToString() != "")
                    {
                        objinv.Date__IM_Date = Convert.ToDateTime(rd_Invoice["IM_Date"].ToString());
                    }


                    objinv.InvoiceNumber__IM_InvoiceNo = rd_Invoice["IM_InvoiceNo"].ToString();

                    if (rd_Invoice["IM_EntryDate"] != null && rd_Invoice["IM_EntryDate"].ToString() != "")
                    {
                        objinv.EntryDate__IM_EntryDate = Convert.ToDateTime(rd_Invoice["IM_EntryDate"].ToString());
                    }


                    objinv.OrderNo__IM_OrderNo = rd_Invoice["IM_OrderNo"].ToString();


                    if (rd_Invoice["IM_OrderDate"] != null && rd_Invoice["IM_OrderDate"].ToString() != "")
                    {
                        objinv.OrderDate__IM_OrderDate = Convert.ToDateTime(rd_Invoice["IM_OrderDate"].ToString());
                    }

                 

                
                    
                    
                    
                    objinv.ChallanNo__IM_ChallanNo = rd_Invoice["IM_ChallanNo"].ToString();


                    if (rd_Invoice["IM_ChallanDate"] != null && rd_Invoice["IM_ChallanDate"].ToString() != "")
                    {
                        objinv.ChallanDate__IM_ChallanDate = Convert.ToDateTime(rd_Invoice["IM_ChallanDate"].ToString());
                    }

                    objinv.LRNo__IM_LRNo = rd_Invoice["IM_LRNo"].ToString();

                    if (rd_Invoice["IM_LRDate"] != null && rd_Invoice["IM_LRDate"].ToString() != "")
                    {
                        objinv.LRDate__IM_LRDate= Convert.ToDateTime(rd_Invoice["IM_LRDate"].ToString());

                    }

                    objinv.CustRefNo__IM_CustRefNo = rd_Invoice["IM_CustRefNo"].ToString();




                    objinv.OtherRef__IM_OtherRef = rd_Invoice["IM_OtherRef"].ToString();
                    objinv.BaleNo__IM_BaleNo = rd_Invoice["IM_BaleNo"].ToString();
                    objinv.NoOfBale__IM_NoOfBale = rd_Invoice["IM_NoOfBale"].ToString();
                    objinv.CashCredit__IM_CashCredit = rd_Invoice["IM_CashCredit"].ToString();
                    objinv.PartyId__IM_CPartyId = Convert.ToInt32(rd_Invoice["IM_CPartyId"].ToString());
                    objinv.CustomerId__IM_CustId = Convert.ToInt32(rd_Invoice["IM_CustId"].ToString());


                    // This value is overwritten a few lines below by the account_detail Address,
                    // so the printed address is the customer's printing address, not IM_SuppAdd.
                    objinv.PrintingAddress__IM_PrintingAddress = rd_Invoice["IM_SuppAdd"].ToString();

                    if (rd_Invoice["IM_DeliverDate"] != null && rd_Invoice["IM_DeliverDate"].ToString() != "")
                    {
                        objinv.DeliverDate__IM_DeliverDate = Convert.ToDateTime(rd_Invoice["IM_DeliverDate"].ToString());
                    }


                    objinv.CustomerAddress1__IM_CustAdd1 = rd_Invoice["IM_CustAdd"].ToString();
                    objinv.PartyId__IM_CPartyId = Convert.ToInt32(rd_Invoice["IM_CPartyId"].ToString());
                    objinv.SuppPartyId__IM_SPartyId = Convert.ToInt32(rd_Invoice["IM_SPartyId"].ToString());
                    objinv.SuppId__IM_SuppId = Convert.ToInt32(rd_Invoice["IM_SuppId"].ToString());
                    // This is the final value of PrintingAddress. It comes from the joined
                    // account_detail row for IM_CustId.
                    objinv.PrintingAddress__IM_PrintingAddress = rd_Invoice["Address"].ToString();
                    objinv.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(rd_Invoice["IM_SalesDrAccId"].ToString());
                    objinv.AgentId__IM_AgentId = Convert.ToInt32(rd_Invoice["IM_AgentId"].ToString());

                    objinv.SubAgentId__IM_SubAgentId = Convert.ToInt32(rd_Invoice["IM_SubAgentId"].ToString());
                    objinv.HasteId__IM_HasteId = Convert.ToInt32(rd_Invoice["IM_HasteId"].ToString());

                    objinv.TransportName__IM_Transport = rd_Invoice["IM_Transport"].ToString();


                    objinv.From__IM_From = rd_Invoice["IM_From"].ToString();
                    objinv.To__IM_To = rd_Invoice["IM_To"].ToString();
                    objinv.DeliveryAt__IM_DeliveryAt = rd_Invoice["IM_DeliveryAt"].ToString();
                    objinv.Freight__IM_Freight = rd_Invoice["IM_Freight"].ToString();
                    objinv.Weight__IM_Weight = rd_Invoice["IM_Weight"].ToString();
                    objinv.Courier__IM_Courier = rd_Invoice["IM_Courier"].ToString();
                    objinv.Insurance__IM_Insurance = rd_Invoice["IM_Insurance"].ToString();
                    objinv.Rno__IM_RNo = rd_Invoice["IM_Rno"].ToString();


                    objinv.Remarks1__IM_Remarks1 = rd_Invoice["IM_Remarks1"].ToString();
                    objinv.Remarks2__IM_Remarks2 = rd_Invoice["IM_Remarks2"].ToString();
                    objinv.Remarks3__IM_Remarks3 = rd_Invoice["IM_Remarks3"].ToString();
                    objinv.Note1__IM_Note1 = rd_Invoice["IM_Note1"].ToString();
                    objinv.Note2__IM_Note2 = rd_Invoice["IM_Note2"].ToString();
                    objinv.Note3__IM_Note3 = rd_Invoice["IM_Note3"].ToString();

                    // BillAmt must be numeric and non-NULL. It is parsed here and also feeds the
                    // amount-in-words text further down.
                    objinv.BillAmt__IM_BillAmt = Convert.ToDouble(rd_Invoice["IM_BillAmt"].ToString());

                    objinv.AddInStock__IM_AddInStock = rd_Invoice["IM_AddInStock"].ToString();
                    objinv.VoucherId__IM_VoucherId = Convert.ToInt64(rd_Invoice["IM_VoucherId"].ToString());
                    objinv.PymtDays__IM_PymtDays = Convert.ToInt32(rd_Invoice["IM_PymtDays"].ToString());
                    objinv.PaymentRemarks__IM_PaymentRemarks = rd_Invoice["IM_PaymentRemarks"].ToString();


                    // ChallanIds is assigned only when the column has text. Otherwise the property
                    // keeps its default.
                    if (rd_Invoice["IM_ChallanIds"] != null && rd_Invoice["IM_ChallanIds"].ToString() != "")
                    {
                        objinv.ChallanId__IM_ChallanIds = rd_Invoice["IM_ChallanIds"].ToString();
                    }



                    objinv.Paid__IM_Paid = rd_Invoice["IM_Paid"].ToString();
                    objinv.Cleared__IM_Cleared = rd_Invoice["IM_Cleared"].ToString();

                    #endregion


                    #region Transaction


                    objinv.Id__IT_Id = Convert.ToInt64(rd_Invoice["IT_Id"].ToString());
                    objinv.SrNo__IT_SrNo = Convert.ToInt32(rd_Invoice["IT_SrNo"].ToString());
                    objinv.ItemId__IT_ItemId = Convert.ToInt32(rd_Invoice["IT_ItemId"].ToString());
                    objinv.RateType__IT_RateType = rd_Invoice["IT_RateType"].ToString();
                    objinv.StockQty__IT_StockQty = Convert.ToDouble(rd_Invoice["IT_StockQty"].ToString());
                    objinv.InvQty__IT_InvQty = Convert.ToDouble(rd_Invoice["IT_InvQty"].ToString());
                    objinv.Rate__IT_Rate = Convert.ToDouble(rd_Invoice["IT_Rate"].ToString());
                    objinv.SubTotal__IT_SubTotal = Convert.ToDouble(rd_Invoice["IT_SubTotal"].ToString());
                    objinv.Desc1__IT_Desc1 = rd_Invoice["IT_Desc1"].ToString();
                    objinv.Desc2__IT_Desc2 = rd_Invoice["IT_Desc2"].ToString();
                    objinv.Desc3__IT_Desc3 = rd_Invoice["IT_Desc3"].ToString();
                    objinv.Desc4__IT_Desc4 = rd_Invoice["IT_Desc4"].ToString();
                    objinv.Remark1__IT_Remark1 = rd_Invoice["IT_Remark1"].ToString();
                    objinv.Remark2__IT_Remark2 = rd_Invoice["IT_Remark2"].ToString();
                    objinv.Remark3__IT_Remark3 = rd_Invoice["IT_Remark3"].ToString();
                    objinv.Remark4__IT_Remark4 = rd_Invoice["IT_Remark4"].ToString();
                    objinv.Extra1__IT_Extra1 = rd_Invoice["IT_Extra1"].ToString();
                    objinv.Extra2__IT_Extra2 = rd_Invoice["IT_Extra2"].ToString();
                    objinv.Extra3__IT_Extra3 = rd_Invoice["IT_Extra3"].ToString();
                    objinv.Pcs__IT_Pcs = Convert.ToDouble(rd_Invoice["IT_Pcs"].ToString());
                    objinv.Cut__IT_Cut = Convert.ToDouble(rd_Invoice["IT_Cut"].ToString());
                    objinv.Mtrs__IT_Mtrs = Convert.ToDouble(rd_Invoice["IT_Mtrs"].ToString());
                    // The FreeQty, PTR and PTS report fields are filled from IT_RcvdPcs,
                    // IT_DamagedPcs and IT_SortedPcs. A report layout bound to these three
                    // properties therefore shows received, damaged and sorted piece counts.
                    objinv.FreeQty__IT_FreeQty = Convert.ToDouble(rd_Invoice["IT_RcvdPcs"].ToString());
                    objinv.PTR__IT_PTR = Convert.ToDouble(rd_Invoice["IT_DamagedPcs"].ToString());
                    objinv.PTS__IT_PTS = Convert.ToDouble(rd_Invoice["IT_SortedPcs"].ToString());


                    objinv.StockRemarks__IT_StockRemarks = rd_Invoice["IT_StockRemarks"].ToString();
                    // RefId is parsed as a double here, whereas the transaction reader below
                    // parses the same column as Int64.
                    objinv.RefId__IT_refId = Convert.ToDouble(rd_Invoice["IT_RefId"].ToString());
                    objinv.RefType__IT_RefType = rd_Invoice["IT_RefType"].ToString();
                    objinv.Cleared__IT_Cleared = rd_Invoice["IT_CLeared"].ToString();
                    objinv.ManualClear__IT_ManualCLeared = rd_Invoice["IT_ManualCLeared"].ToString();
                    #endregion


                    // DiscPer and NetPymtDays may be blank and are skipped in that case. PymtDays,
                    // in contrast, is parsed unconditionally and throws on NULL.
                    if (rd_Invoice["IM_DiscPer"] != null && rd_Invoice["IM_DiscPer"].ToString() != "")
                    {
                        objinv.DiscPer__IM_DiscPer = Convert.ToDouble(rd_Invoice["IM_DiscPer"].ToString());

                    }

                    objinv.PymtDays__IM_PymtDays = Convert.ToInt32(rd_Invoice["IM_PymtDays"].ToString());

                    if (rd_Invoice["IM_NetPymtDays"] != null && rd_Invoice["IM_NetPymtDays"].ToString() != "")
                    {
                        objinv.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(rd_Invoice["IM_NetPymtDays"].ToString());

                    }


                    Weldano.AmiGridView dt = new AmiGridView();

                    // CurrencyToWord is called statically with the numeric bill amount and an
                    // empty second argument. Whatever text it returns gets " only /-" appended, so
                    // a result X becomes "X only /-".
                    string BillAmt = Weldano.AmiGridView.CurrencyToWord(objinv.BillAmt__IM_BillAmt, "");

                    objinv.BillAmountInWords__IM_BillAountInWords = BillAmt + " only /-";




                    // CustName, SuppName and ItemName are the column aliases defined in the select
                    // list. Renaming an alias there breaks these lookups with an
                    // IndexOutOfRangeException.
                    objinv.CustomerName__IM_CustName = rd_Invoice["CustName"].ToString();
                    objinv.SuppName__IM_SuppName = rd_Invoice["SuppName"].ToString();
                    objinv.ItemName__IT_ItemName = rd_Invoice["ItemName"].ToString();
                    // The withaddress character is stored as-is on every row, so the report can
                    // decide per print whether to show the address.
                    objinv.Visible__IM_Visible = withaddress;

                    objinv.InvoiceType__IM_InvoiceType = PrintFlag;



                    list.Add(objinv);
                    #endregion

                }

                // A MySQL connection allows only one open reader at a time. Closing it before
                // SaveTo_rpt_invoice lets any later command on cn run.
                rd_Invoice.Close();

                // Runs only after every row parsed successfully. A parse failure on any row skips
                // the save entirely.
                SaveTo_rpt_invoice(list, PrintFlag);


            }
            catch (Exception ex)
            {
                // The exception is not rethrown, so the caller gets no signal beyond the message
                // box and the log entry. Nothing is saved in that case.
                if (rd_Invoice != null && !rd_Invoice.IsClosed)
                    rd_Invoice.Close();
                // The message looks like "Err ~ JobworkDL ~ MethodName() : text Source : source".
                // GetType().Name gives the runtime class name, and GetCurrentMethod() gives this
                // method's name.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                            + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        #endregion


        #region READ TRANSACTION IN JOBINUNSTITCH DUPTTA
        /// <summary>
        /// Returns the transaction lines whose IT_Id equals Id. The first query links IT_Id to the
        /// master's IM_Id, so this yields all lines of one jobwork entry. The result is an empty
        /// list when none match and null when an error occurs.
        /// </summary>
        public List<JobworkTransaction> Read_Transaction_For_JobInDuptta_BELSAREX(Int64 Id)
        {
            MySqlDataReader rd = null;
            try
            {

                cn = objCmp.ConnectForReader();

                string Str;
                List<JobworkTransaction> List = new List<JobworkTransaction>();

                Str = "  select IT.*,I.IM_ItemName ItemName , I1.IM_ItemName RawMaterial,I2.IM_ItemName Duptta";
                Str += " from jobwork_transaction  IT,items I,items I1,items I2";
                // These are inner joins, so a line whose item, raw material or challan id has no
                // matching items row is left out of the result.
                Str += " where IT.IT_ItemId = I.IM_ItemId and IT.IT_RmItemId = I1.IM_ItemId and IT.IT_ChallanId = I2.IM_ItemId";



                // The id is appended directly into the SQL text. Because it is an Int64, it can
                // only contribute digits and a possible minus sign.
                Str += " and  IT.IT_Id  =" + Id + "  ";
                MySqlCommand cmd = new MySqlCommand(Str, cn);



                rd = cmd.ExecuteReader();

                while (rd.Read())
                {

                    JobworkTransaction obTr = new JobworkTransaction();
                    #region Fill Data In Table
                    // As in the report method, a NULL in any numeric column throws on conversion.
                    // That sends control to the catch, which discards the lines already read and
                    // returns null.
                    obTr.Id__IT_Id = Convert.ToInt64(rd["IT_Id"].ToString());

                    obTr.ItemId__IT_ItemId = Convert.ToInt32(rd["IT_ItemId"].ToString());
                    obTr.ItemName = rd["ItemName"].ToString();


                    obTr.SrNo__IT_SrNo = int.Parse(rd["IT_SrNo"].ToString());
                    obTr.Mtrs__IT_Mtrs = Convert.ToDouble(rd["IT_Mtrs"].ToString());

                    obTr.RMItemId__IT_RMItemId = Convert.ToInt32(rd["IT_RMItemId"].ToString());
                    obTr.RMName = rd["RawMaterial"].ToString();
                    // GrpName carries the items name looked up through IT_ChallanId, aliased
                    // Duptta in the query.
                    obTr.GrpName = rd["Duptta"].ToString();
                    obTr.Remark1__IT_Remark1 = rd["IT_Remark1"].ToString();



                    obTr.Cleared__IT_Cleared = rd["IT_Cleared"].ToString();
                    obTr.ManualClear__IT_ManualCLeared = rd["IT_ManualCLeared"].ToString();

                    obTr.Pcs__IT_Pcs = Convert.ToDouble(rd["IT_Pcs"].ToString());

                    obTr.Packing__IT_Packing = Convert.ToDouble(rd["IT_Packing"].ToString());
                    obTr.Cut = Convert.ToDouble(rd["IT_Cut"].ToString());
                    obTr.Mtrs__IT_Mtrs = Convert.ToDouble(rd["IT_Mtrs"].ToString());
                    obTr.RateType__IT_RateType = rd["IT_RateType"].ToString();
                    obTr.InvQty = Convert.ToDouble(rd["IT_InvQty"].ToString());

                    obTr.StockQty__IT_StockQty = Convert.ToDouble(rd["IT_StockQty"].ToString());
                    obTr.Rate__IT_Rate = Convert.ToDouble(rd["IT_Rate"].ToString());
                    obTr.SubTotal__IT_SubTotal = Convert.ToDouble(rd["IT_SubTotal"].ToString());
                    obTr.Desc1__IT_Desc1 = rd["IT_Desc1"].ToString();
                    obTr.Desc2__IT_Desc2 = rd["IT_Desc2"].ToString();
                    obTr.Desc3__IT_Desc3 = rd["IT_Desc3"].ToString();
                    obTr.Desc4__IT_Desc4 = rd["IT_Desc4"].ToString();
                    obTr.Remark1__IT_Remark1 = rd["IT_Remark1"].ToString();
                    obTr.Extra1__IT_Extra1 = rd["IT_Extra1"].ToString();
                    obTr.Extra2__IT_Extra2 = rd["IT_Extra2"].ToString();
                    obTr.Extra4__IT_Extra4 = rd["IT_Extra4"].ToString();
                    obTr.Extra3__IT_Extra3 = rd["IT_Extra3"].ToString();


                    obTr.StockRemarks__IT_StockRemarks = rd["IT_StockRemarks"].ToString();
                    // RefId is parsed as Int64 here, so a non-integer value in IT_RefId throws
                    // even though the report method accepts it as a double.
                    obTr.RefId__IT_refId = Convert.ToInt64(rd["IT_RefId"].ToString());
                    obTr.RefType__IT_RefType = rd["IT_RefType"].ToString();
                    obTr.Cleared__IT_Cleared = rd["IT_CLeared"].ToString();
                    obTr.ManualClear__IT_ManualCLeared = rd["IT_ManualCLeared"].ToString();

                    
                    obTr.DiscPer__IT_DisPer = Convert.ToDouble(rd["IT_DisPer"].ToString());
                    obTr.VatPer__IT_VatPer = Convert.ToDouble(rd["IT_VatPer"].ToString());
                    obTr.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(rd["IT_AddTaxPer"].ToString());
                    obTr.DisAmt__IT_DisAmt = Convert.ToDouble(rd["IT_DisAmt"].ToString());
                    obTr.VatAmt__IT_VatAmt = Convert.ToDouble(rd["IT_VatAmt"].ToString());
                    obTr.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(rd["IT_AddtaxAmt"].ToString());
                    obTr.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(rd["IT_ToatalRare1"].ToString());
                    obTr.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(rd["IT_ToatalRare2"].ToString());
                    obTr.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(rd["IT_ToatalRare3"].ToString());
                    obTr.MRP__IT_MRP = Convert.ToDouble(rd["IT_MRP"].ToString());
                    obTr.PTS__IT_PTS = Convert.ToDouble(rd["IT_PTS"].ToString());
                    obTr.PTR__IT_PTR = Convert.ToDouble(rd["IT_PTR"].ToString());
                    obTr.FreeQty__IT_FreeQty = Convert.ToDouble(rd["IT_FreeQty"].ToString());

                    // As with the dates above, only the empty-string test matters. MfgDate keeps
                    // its default when the column is NULL or blank.
                    if (rd["IT_MfgDate"] != null && rd["IT_MfgDate"].ToString() != "")
                    {
                        obTr.MfgDate__IT_MfgDate = Convert.ToDateTime(rd["IT_MfgDate"].ToString());
                    }


                    // The empty-string test runs first and decides. The null test after it can
                    // never be false, since the indexer returns DBNull rather than null.
                    if (rd["IT_Flag"].ToString() != "" && rd["IT_Flag"] != null)
                    {
                        obTr.Flag__IT_Flag = int.Parse(rd["IT_Flag"].ToString());
                    }


                    obTr.TotalPCS__IT_TotalPCS = Convert.ToDouble(rd["IT_TotalPCS"].ToString());
                    obTr.DamagedPCS__IT_DamagedPCS = Convert.ToDouble(rd["IT_DamagedPCS"].ToString());
                    obTr.RcvdPcs = Convert.ToDouble(rd["IT_RcvdPcs"].ToString());
                    obTr.SortedPcs__IT_SortedPcs = Convert.ToDouble(rd["IT_SortedPcs"].ToString());


                    // RefSrNo is parsed last and throws like the other numeric columns when
                    // IT_RefSrNo is NULL.
                    obTr.RefSrNo__IT_RefSrNo = Convert.ToInt32(rd["IT_RefSrNo"].ToString());
                    #endregion
                    List.Add(obTr);

                }
                // The reader is closed before returning so the connection can serve the next
                // command. On an exception the reader is closed in the catch.
                rd.Close();

                // Reached only after every row parsed. Callers get the full list in read order,
                // which is the order MySQL returned because the query has no ORDER BY.
                return List;

            }

            catch (Exception excsp)
            {
                // Closes the reader only if it was opened and is still open, so the shared
                // connection can serve the next command.
                if (rd != null && !rd.IsClosed)
                    rd.Close();
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                             + excsp.Message + " Source : " + excsp.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                // Callers must check for null as well as for an empty list, because null is the
                // only failure signal after the message box has been shown.
                return null;

            }

        }
        #endregion

    }
}
