/*
 * Loads and saves packing-in jobwork documents, which are jobwork_master rows with prefix 'JI-P'
 * plus their jobwork_transaction lines. Read_JobworkIn_Packing loads one header, joined to account
 * and item names. Read_Transaction_Item_PackingIN_Edit loads the lines and, for each line, runs a
 * second query that sums what other packing-in lines referring to it have already received.
 * Save_JobIn_Packing writes the header and its lines through ObjAmiDL, optionally rebuilds stock
 * rows, and refreshes clearing on the referenced document. All three methods share the class
 * fields cn, InvoiceId and LogMessage. On any exception they show a message box, write the
 * exception log and return null or 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MySql.Data;
using MySql.Data.MySqlClient;
using System.Reflection;
using Weldano;
using ABM6_Account;
using ABM6_Item;
using ABM6_Voucher;
using ABM6_Invoice.Defination;
using ABM6_Reference;
using ABM6_Reference.Defination;

using Word = Microsoft.Office.Interop.Excel;

using ClassLibrary1;
namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {

        /// <summary>
        /// Returns a Jobwork filled from the jobwork_master row with this Id and prefix 'JI-P'. The
        /// query uses inner joins, so a header whose customer, sales account or item id has no
        /// matching row is not found. When nothing matches, the loop never runs and an empty
        /// Jobwork with default values is returned; null comes back only from the catch.
        /// </summary>
        public Jobwork Read_JobworkIn_Packing(long Id)
        {
            try
            {
                // The connection is kept in the shared cn field, which the other methods of this
                // class also reassign.
                cn = this.objCmp.ConnectForReader(0);
                string sSql = "";
                Jobwork objorder = new Jobwork();
                sSql = " select M.*, A.Am_AccName WorkerName,I.IM_ItemName Haste,D.AM_AccName SalesAcc  ";
                sSql += " from jobwork_master M, account_master A, items I,account_master D  ";
                sSql += " where  M.IM_CustId=A.AM_AccId  and M.IM_SalesAccId = D.AM_AccID and M.IM_HasteId = I.IM_ItemId";
                // Id is a long, so the concatenated text is only digits. If several rows matched,
                // each later row would overwrite the properties set by the one before it.
                sSql += " and M.IM_Prefix = 'JI-P' and M.IM_id = " + Id + "  ";
                MySqlCommand cmd = new MySqlCommand(sSql, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    // Numeric columns go through ToString, so a NULL value becomes "" and the
                    // Convert call throws FormatException, which ends in the catch. Only the date
                    // columns and IM_OrderId are guarded against empty values.
                    objorder.Id__IM_Id = System.Convert.ToInt64(dr["IM_Id"].ToString());
                    objorder.MacId__IM_MacId = System.Convert.ToInt32(dr["IM_MacId"].ToString());
                    objorder.RecordId__IM_RecId = System.Convert.ToInt32(dr["IM_RecId"].ToString());
                    objorder.UserId__IM_UserId = System.Convert.ToInt32(dr["IM_UserId"].ToString());
                    objorder.Type__IM_Type = dr["IM_Type"].ToString();
                    objorder.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    objorder.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    objorder.InvNo__IM_InvNo = System.Convert.ToInt32(dr["IM_InvNo"].ToString());
                    // For a NULL column the reader indexer returns DBNull.Value rather than null,
                    // and its ToString is "". The empty-string test is therefore the one that
                    // actually skips NULL dates, leaving the property at its default.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        objorder.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    objorder.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {
                        objorder.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }

                    objorder.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    objorder.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        objorder.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    objorder.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        objorder.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    objorder.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    objorder.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    objorder.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    objorder.NoOFBale__IM_NoOfBale = int.Parse(dr["IM_NoOfBale"].ToString());
                        objorder.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();

                       objorder.PartyId__IM_CPartyId = System.Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    objorder.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();

                    objorder.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());
                    // CustName comes from the WorkerName alias, which is account alias A joined on
                    // IM_CustId. SalesAccName below comes from the second alias D joined on
                    // IM_SalesAccId.
                    objorder.CustName = dr["WorkerName"].ToString();

                    if (dr["IM_DeliverDate"] != null && dr["IM_DeliverDate"].ToString() != "")
                    {
                        objorder.DeliverDate__IM_DeliverDate = Convert.ToDateTime(dr["IM_DeliverDate"].ToString());
                    }

                    // Unlike the other id columns, the order id is optional; a NULL leaves OrderId
                    // at its default value.
                    if (dr["IM_OrderId"] != null && dr["IM_OrderId"].ToString() != "")
                    {
                        objorder.OrderId__IM_OrderId = Convert.ToInt64(dr["IM_OrderId"].ToString());
                    }
                    objorder.SuppPartyId__IM_SPartyId = System.Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    objorder.SalesAccName = dr["SalesAcc"].ToString();
                    objorder.SalesAccId__IM_SalesAccId = System.Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    objorder.SalesDrAccId__IM_SalesDrAccId = System.Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                   
                    objorder.SuppId__IM_SuppId = System.Convert.ToInt32(dr["IM_SuppId"].ToString());
                    objorder.HasteName = dr["Haste"].ToString();
                    objorder.SubAgentId__IM_SubAgentId = System.Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    objorder.HasteId__IM_HasteId = System.Convert.ToInt32(dr["IM_HasteId"].ToString());

                    objorder.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    objorder.From__IM_From = dr["IM_From"].ToString();
                    objorder.To__IM_To = dr["IM_To"].ToString();
                    objorder.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    objorder.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    objorder.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    objorder.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    objorder.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    objorder.Rno__IM_RNo = dr["IM_Rno"].ToString();


                    objorder.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    objorder.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    objorder.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    objorder.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    objorder.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    objorder.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    objorder.RefId__IM_RefId = System.Convert.ToInt64(dr["IM_RefId"].ToString());
                    
                    objorder.NoOFBale__IM_NoOfBale = System.Convert.ToInt32(dr["IM_NoOfBale"].ToString());
                    objorder.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                    
                    objorder.Chrg1Amt__IM_Chrg1Amt = System.Convert.ToDouble(dr["IM_Chrg1Amt"].ToString());
                    objorder.Chrg2Amt__IM_Chrg2Amt = System.Convert.ToDouble(dr["IM_Chrg2Amt"].ToString());
                    objorder.TotalQty = System.Convert.ToDouble(dr["IM_NetAmt"].ToString());

                    
                }

                dr.Close();

                return objorder;
            }
            catch (Exception Ex)
            {
                // The log text has the form "Err ~ <class> ~ <method>() : <message> Source :
                // <source>". It is shown in a modal MessageBox, then written to the exception log,
                // and null is returned, so callers must test for null.
                this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Returns the lines of one jobwork document, each with received totals summed from other
        /// 'JI-P' lines that point at the same source. When EditId &gt; 0, it loads the lines of
        /// packing-in document EditId and leaves that document out of the sums. Otherwise it loads
        /// the lines of document Id, excluding those marked 'T', in SrNo order, and sums every
        /// packing-in line whose RefId is Id.
        /// </summary>
        public List<JobworkTransaction> Read_Transaction_Item_PackingIN_Edit(Int64 Id, long EditId)
        {
            try
            {
                cn = this.objCmp.ConnectForReader(0);
                string sSql;

                List<JobworkTransaction> objorderItemsColln = new List<JobworkTransaction>();

                // These inner joins drop any line whose item, raw-material item or item group (via
                // I.IM_grpno) has no row in items.
                sSql = "select IT.*,I.IM_ItemName ItemName,I1.IM_ItemName RMItemName ,G.IM_ItemName GrpName,G.IM_ItemId GrpId";
                sSql += " from jobwork_transaction  IT ,items I,items I1, items G ";
                sSql += " where IT.IT_ItemId = I.IM_ItemId and I.IM_grpno = G.IM_ItemId and IT.IT_RMItemId = I1.IM_ItemId ";



                if (EditId > 0)
                {
                    // In this branch there is neither the Extra3 filter nor an ORDER BY, so lines
                    // come back in whatever order the database returns them.
                    sSql += "   And IT.IT_Id=" + EditId + " ";
                }
                else
                {
                    // Lines whose IT_Extra3 is 'T' are left out only in this branch.
                    sSql += "   And IT.IT_Id=" + Id + " and IT_Extra3 != 'T' order by IT.IT_SrNo";
                }


                MySqlCommand cmd = new MySqlCommand(sSql, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    JobworkTransaction objorderItems = new JobworkTransaction();
                    objorderItems.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                    objorderItems.SrNo__IT_SrNo = System.Convert.ToInt32(dr["IT_SrNo"].ToString());

                    objorderItems.RMItemId__IT_RMItemId = System.Convert.ToInt32(dr["IT_RMItemId"].ToString());
                    objorderItems.RMCut__IT_RMCut = System.Convert.ToDouble(dr["IT_RMCut"].ToString());
                    objorderItems.RMPcs__IT_RMPcs = System.Convert.ToDouble(dr["IT_RMPcs"].ToString());
                    objorderItems.RMPacking__IT_RMPacking = System.Convert.ToDouble(dr["IT_RMPacking"].ToString());
                    objorderItems.RMMtrs__IT_RMMtrs = System.Convert.ToDouble(dr["IT_RMMtrs"].ToString());
                    objorderItems.RMExtra1__IT_RMExtra1 = dr["IT_RMExtra1"].ToString();
                    objorderItems.RMExtra2__IT_RMExtra2 = dr["IT_RMExtra2"].ToString();
                    objorderItems.RMExtra3__IT_RMExtra3 = dr["IT_RMExtra3"].ToString();


                    objorderItems.RMName = dr["RMItemName"].ToString();


                    objorderItems.GrpName = dr["GrpName"].ToString();

                    objorderItems.ItemId__IT_ItemId = System.Convert.ToInt32(dr["IT_ItemId"].ToString());
                   objorderItems.ItemName = dr["ItemName"].ToString();
                    objorderItems.Pcs__IT_Pcs = System.Convert.ToDouble(dr["IT_Pcs"].ToString());
                    objorderItems.Packing__IT_Packing = System.Convert.ToDouble(dr["IT_Packing"].ToString());
                  
                    
                    objorderItems.Cut__IT_Cut = System.Convert.ToDouble(dr["IT_Cut"].ToString());
                    objorderItems.Mtrs__IT_Mtrs = System.Convert.ToDouble(dr["IT_Mtrs"].ToString());

                    
                    objorderItems.RateType__IT_RateType = dr["IT_RateType"].ToString();

                     
                     objorderItems.InvQty__IT_InvQty = Convert.ToDouble(dr["IT_InvQty"].ToString());
                    objorderItems.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString()); 
                   objorderItems.Rate__IT_Rate = System.Convert.ToDouble(dr["IT_Rate"].ToString());
                    objorderItems.SubTotal__IT_SubTotal = System.Convert.ToDouble(dr["IT_SubTotal"].ToString());

                    objorderItems.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                    objorderItems.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    objorderItems.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    objorderItems.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();

                    objorderItems.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    objorderItems.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                    objorderItems.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                    objorderItems.Extra4__IT_Extra4 = dr["IT_Extra4"].ToString();
                    objorderItems.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
                    objorderItems.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();

                    objorderItems.RefId__IT_refId = System.Convert.ToInt64(dr["IT_RefId"].ToString());
                    objorderItems.RefType__IT_RefType = dr["IT_RefType"].ToString();
                    objorderItems.Cleared__IT_Cleared = dr["IT_CLeared"].ToString();
                    objorderItems.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString();

                    objorderItems.DiscPer__IT_DisPer = System.Convert.ToDouble(dr["IT_DisPer"].ToString());


                    objorderItems.VatPer__IT_VatPer = System.Convert.ToDouble(dr["IT_VatPer"].ToString());

                    objorderItems.AddTaxPer__IT_AddTaxPer = System.Convert.ToDouble(dr["IT_AddTaxPer"].ToString());
                    objorderItems.DisAmt__IT_DisAmt = System.Convert.ToDouble(dr["IT_DisAmt"].ToString());


                    objorderItems.VatAmt__IT_VatAmt = System.Convert.ToDouble(dr["IT_VatAmt"].ToString());

                    objorderItems.AddtaxAmt__IT_AddtaxAmt = System.Convert.ToDouble(dr["IT_AddtaxAmt"].ToString());
                    objorderItems.ToatalRare1__IT_ToatalRare1 = System.Convert.ToDouble(dr["IT_ToatalRare1"].ToString());
                    objorderItems.ToatalRare2__IT_ToatalRare2 = System.Convert.ToDouble(dr["IT_ToatalRare2"].ToString());
                    objorderItems.ToatalRare3__IT_ToatalRare3 = System.Convert.ToDouble(dr["IT_ToatalRare3"].ToString());

                    objorderItems.MRP__IT_MRP = System.Convert.ToDouble(dr["IT_MRP"].ToString());
                    objorderItems.PTS__IT_PTS = System.Convert.ToDouble(dr["IT_PTS"].ToString());
                    objorderItems.PTR__IT_PTR = System.Convert.ToDouble(dr["IT_PTR"].ToString());

                    objorderItems.FreeQty__IT_FreeQty = System.Convert.ToDouble(dr["IT_FreeQty"].ToString());
                    if (dr["IT_MfgDate"] != null && dr["IT_MfgDate"].ToString() != "")
                    {
                        objorderItems.MfgDate__IT_MfgDate = Convert.ToDateTime(dr["IT_MfgDate"].ToString());
                    }

                    // The same DBNull rule applies here: the null test never changes the outcome,
                    // and the empty-string test decides whether Flag is parsed.
                    if (dr["IT_Flag"].ToString() != "" && dr["IT_Flag"] != null)
                    {
                        objorderItems.Flag__IT_Flag = int.Parse(dr["IT_Flag"].ToString());
                    }

                    objorderItems.TotalPCS__IT_TotalPCS = System.Convert.ToDouble(dr["IT_TotalPCS"].ToString());
                    objorderItems.DamagedPCS__IT_DamagedPCS = System.Convert.ToDouble(dr["IT_DamagedPCS"].ToString());

                  // This is the received-pieces value stored on the line itself. RcvdPcs, filled
                  // further down, is a separate property holding the sum taken from other lines.
                  objorderItems.RcvdPcs__IT_RcvdPcs = System.Convert.ToDouble(dr["IT_RcvdPcs"].ToString());



                  objorderItems.RefSrNo__IT_RefSrNo = System.Convert.ToInt32(dr["IT_RefSrNo"].ToString());

                    string sSql1 = "";

                    // This query runs once per line. It sums DisAmt, VatAmt, AddTaxAmt,
                    // Toatalrare1 and Pcs over packing-in lines that have the same item and serial
                    // number and point at the same reference.
                    sSql1 = " select sum(IT.IT_DisAmt) RCVDPcs,sum(IT.IT_VatAmt) RCVDPcs1,sum(IT.IT_AddTaxAmt) RCVDPcs2,sum(IT.IT_Toatalrare1) RCVDPcs3,sum(IT.IT_Pcs) Pcs from jobwork_transaction IT,jobwork_master IM ";
                    sSql1 += " where IM.IM_Id = IT.IT_Id and IM.IM_Prefix = 'JI-P' ";
                    // SrNo is written as a quoted literal, and MySQL converts it when comparing
                    // with the numeric column.
                    sSql1 += "  and IT.IT_ItemId = " + objorderItems.ItemId__IT_ItemId + " and IT.IT_SrNo = '" + objorderItems.SrNo__IT_SrNo + "'";

                    if (EditId > 0)
                    {
                        // Example: editing document 500, whose line refers to source 200, sums all
                        // 'JI-P' lines with RefId 200 except those of document 500. The line's own
                        // quantity is therefore not counted as already received.
                        sSql1 += " and IT.IT_RefId = " + objorderItems.RefId__IT_refId + "  and IT.IT_Id != " + EditId + "";
                    }
                    else
                    {
                        // Here Id__IT_Id equals Id. Example: for Id 200, every 'JI-P' line with
                        // RefId 200 and the same item and SrNo is summed.
                        sSql1 += "   and IT.IT_RefId = " + objorderItems.Id__IT_Id + "";
                    }

                    // A second connection is opened because the outer reader dr is still open, and
                    // MySQL allows only one open reader per connection. The cn field now points to
                    // this new connection, while dr keeps reading from its own.
                    cn = objCmp.ConnectForReader(1);
                    MySqlCommand cmd1 = new MySqlCommand(sSql1, cn);
                    MySqlDataReader dr1 = cmd1.ExecuteReader();
                    // An aggregate without GROUP BY always returns exactly one row. When no line
                    // matches, SUM gives NULL, so the Pcs check leaves RcvdPcs and RcvdQty through
                    // RcvdQty3 at their defaults.
                    if (dr1.HasRows)
                    {
                        dr1.Read();
                        if (dr1["Pcs"] != null && dr1["Pcs"].ToString() != "")
                        {
                            objorderItems.RcvdPcs = Convert.ToDouble(dr1["Pcs"].ToString());
                            // RcvdQty, RcvdQty1, RcvdQty2 and RcvdQty3 receive the sums of DisAmt,
                            // VatAmt, AddTaxAmt and Toatalrare1, in that order. The check only
                            // tests Pcs for NULL, so it relies on the other sums being non-NULL
                            // whenever Pcs is.
                            objorderItems.RcvdQty = Convert.ToDouble(dr1["RCVDPcs"].ToString());
                            objorderItems.RcvdQty1 = Convert.ToDouble(dr1["RCVDPcs1"].ToString());
                            objorderItems.RcvdQty2 = Convert.ToDouble(dr1["RCVDPcs2"].ToString());
                            objorderItems.RcvdQty3 = Convert.ToDouble(dr1["RCVDPcs3"].ToString());
                        }
                    }

                    objorderItemsColln.Add(objorderItems);

                }
                dr.Close();

                // A document with no matching lines gives an empty list; null means an exception
                // was caught.
                return objorderItemsColln;
            }
            catch (Exception Ex)
            {
                // Same logging path as in the header reader; this method also returns null on
                // failure.
                this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }




        /// <summary>
        /// Saves a packing-in document according to SaveFlag. "New" assigns a record id and id,
        /// then saves the header, then each line, then optionally posts stock. "Edit" saves the
        /// header, deletes and reinserts all its lines, then rebuilds the stock rows. Any other
        /// SaveFlag skips both branches and returns 0. When ObjAmiDL.Save returns 1, RetVal is
        /// replaced by the header id; any other result is passed through unchanged.
        /// </summary>
        public Int64 Save_JobIn_Packing(BaseInvoice ObjInvoice)
        {
            try
            {
                LorraTor.AmiData ObjAmiData = new LorraTor.AmiData();
                List<Item> List_ObjInvoice = new List<Item>();
                Int64 RetVal = 0;
                long InvoiceNo = 0;

                if (ObjInvoice.SaveFlag == "New")
                {
                   
                    // GetRecId must run before GetId, because the id is obtained from the type and
                    // the record id. InvoiceId is a class field that is later stamped on every
                    // line, so it has to be set before the line loop.
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    ObjInvoice.RecordId__IM_RecId = this.GetRecId(ObjInvoice.Type__IM_Type);
                    this.InvoiceId = this.GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);

                    ObjInvoice.Id__IM_Id = System.Convert.ToInt64(this.InvoiceId);
                    if (InvoiceNo > 0)
                    {
                        long InvoiceNumber = GetInvNoTypeWise(ObjInvoice.Prefix__IM_Prefix, "", "", "");
                        ObjInvoice.InvNo__IM_InvNo = System.Convert.ToInt32(InvoiceNumber.ToString());
                        ObjInvoice.InvoiceNumber__IM_InvoiceNo = this.GetInvoiceNumber(ObjInvoice.InvNo__IM_InvNo);
                        ObjInvoice.ChallanNo__IM_ChallanNo = InvoiceNumber.ToString();
                    }
                    
                    // The amount in words is built from BillAmt before the header is saved, so it
                    // is stored together with the header.
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");

                    
                    // Casting to LorraTor.AmiData lets the general-purpose ObjAmiDL.Save persist
                    // the header. A result of 1 is turned into the new id, so a positive RetVal
                    // carries the id from this point on.
                    ObjAmiData = (LorraTor.AmiData)ObjInvoice; RetVal = ObjAmiDL.Save(ObjAmiData);

                    if (RetVal == 1)
                        RetVal = System.Convert.ToInt64(this.InvoiceId);

                    if (RetVal > 0)
                    {
                        // This cast requires ObjInvoice to really be a Jobwork; any other type
                        // throws InvalidCastException, which leads to the catch and a return of 0.
                        Jobwork objJobwork = (Jobwork)ObjInvoice;

                        for (int i = 0; i < objJobwork.InvoiceItemDetail.Count; i++)
                        {
                            objJobwork.InvoiceItemDetail[i].Id__IT_Id = this.InvoiceId;
                            // Each line gets the header id as its IT_Id and SaveFlag "New", so
                            // Save inserts it. RetVal is overwritten by each line's result, so
                            // after the loop it reflects the last line only. With no lines it
                            // keeps the header id.
                            objJobwork.InvoiceItemDetail[i].SaveFlag = "New";
                            Item stocksAMI = new Item();
                            stocksAMI.Id__IM_ItemId = Convert.ToInt64(objJobwork.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            stocksAMI.SaleRate1__IM_SRate1 = objJobwork.InvoiceItemDetail[i].Rate__IT_Rate;
                            List_ObjInvoice.Add(stocksAMI);
                            ObjAmiData = (LorraTor.AmiData)objJobwork.InvoiceItemDetail[i];
                            RetVal = ObjAmiDL.Save(ObjAmiData);
                            if (RetVal == 1)
                                RetVal = System.Convert.ToInt64(this.InvoiceId);
                        }
                    }
                    // The stock update runs after a successful save unless the company INI sets
                    // StockSaveFlag to something other than "T". A missing key counts as "T".
                    string IsCheckStockSaveFlag = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "JobworkINNewProcess2", "StockSaveFlag", "T");
                    if (RetVal > 0 && IsCheckStockSaveFlag.ToString() == "T")
                    {
                        // ObjInvoice is passed by ref, so the called method may replace the
                        // caller's reference.
                        Save_JobInToStockMaster_Packing(ref ObjInvoice, "New");
                    }

                }

                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    // The Edit branch keeps the ids already on the document; no record id or id is
                    // allocated here.
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    
                    ObjAmiData = (LorraTor.AmiData)ObjInvoice; 
                    RetVal = ObjAmiDL.Save(ObjAmiData);

                    if (RetVal == 1)
                        RetVal = System.Convert.ToInt64(ObjInvoice.Id__IM_Id);
                    // Clearing on the referenced document RefId runs right after the header save,
                    // whatever RetVal is. It runs again at the end once the lines and stock have
                    // been rewritten.
                    update_JobIn_Clear_PackingjBC(ObjInvoice.RefId__IM_RefId);
                    cn = objCmp.ConnectForReader(0);

                    if (RetVal > 0)
                    {
                        // Delete-then-reinsert: every stored line of this header is removed, and
                        // each current line is inserted fresh. Lines dropped from the document
                        // therefore disappear from the table.
                        string sSql = "Delete from jobwork_transaction where IT_Id=" + ObjInvoice.Id__IM_Id + " ";
                        MySqlCommand cmd = new MySqlCommand(sSql, cn);
                        cmd.ExecuteNonQuery();

                        Jobwork objJobwork = (Jobwork)ObjInvoice;

                        for (int i = 0; i < objJobwork.InvoiceItemDetail.Count; i++)
                        {
                            objJobwork.InvoiceItemDetail[i].SaveFlag = "New";
                            // Reinserted lines keep the existing header id instead of a newly
                            // generated one.
                            objJobwork.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;
                            ObjAmiData = (LorraTor.AmiData)objJobwork.InvoiceItemDetail[i];
                            RetVal = ObjAmiDL.Save(ObjAmiData);
                            if (RetVal == 1)
                                RetVal = System.Convert.ToInt64(ObjInvoice.Id__IM_Id);
                        }
                    }

                    string IsCheckStockSaveFlag = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "JobworkINNewProcess2", "StockSaveFlag", "T");
                    // This branch uses the same StockSaveFlag check as New. When it fails, the
                    // header and lines are saved but the stock rows stay as they were.
                    if (RetVal > 0 && IsCheckStockSaveFlag.ToString() == "T")
                    {
                        // Stock rows stored under the current prefix are removed before being
                        // posted again as "New", so an edit does not add a second set.
                        Delete_Fromstock_master(ObjInvoice.Id__IM_Id, ObjInvoice.Prefix__IM_Prefix);
                        
                        // A null or empty OldPrefix means no earlier prefix was recorded, and only
                        // the current-prefix stock rows are deleted.
                        if (ObjInvoice.OldPrefix != null && ObjInvoice.OldPrefix.ToString()!="")
                        {
                            if (ObjInvoice.OldPrefix != ObjInvoice.Prefix__IM_Prefix)
                            {
                                // When the prefix has changed, stock rows filed under the old
                                // prefix are removed as well, so the rebuild below is the only
                                // stock posting for this document.
                                Delete_Fromstock_master_StitchIn(ObjInvoice.Id__IM_Id, ObjInvoice.OldPrefix);
                            }
                        }
                        
                        Save_JobInToStockMaster_Packing(ref ObjInvoice, "New");
                    }

                }
                // This refresh runs for both branches whenever the result is positive; in Edit it
                // is the second call for the same RefId.
                if (RetVal > 0)
                {
                    update_JobIn_Clear_PackingjBC(ObjInvoice.RefId__IM_RefId);
                }
                // A positive value is the header id. Zero or another value returned by
                // ObjAmiDL.Save means the save did not complete.
                return RetVal;
            }
            catch (Exception Ex)
            {
                // Same logging path as the readers; 0 is returned so callers see a failed save.
                this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
    }
}
