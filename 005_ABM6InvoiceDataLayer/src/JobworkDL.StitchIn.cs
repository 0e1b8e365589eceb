/*
 * Reads and saves jobwork records for the stitch flow, mapping between a MySQL jobwork_master row
 * and an ABM6_Invoice.Defination.Jobwork object. Both read overloads run a joined query through
 * the shared connection field cn and copy the columns of each row read onto one fresh object. The
 * second overload also attaches the metres summed from 'JI-C' transactions that match on
 * reference, item and serial number. Save_JobIn_Stitch writes the master row through
 * ObjAmiDL.Save, then every detail line, then, depending on an INI flag, the stock entries, and it
 * finishes by calling update_JobIn_Clear_Stitch for the reference. Every method shows exceptions
 * in a message box, writes them to the log and returns null or 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorraTor;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;
using System.Reflection;
using System.Windows.Forms;
using Weldano;

using MySql.Data.MySqlClient;
using System.Resources;

using System.Net.Mail;
namespace ABM6_Invoice.DataLayer
{
     public partial class JobworkDL
    {
         /// <summary>
         /// Loads the master row with prefix 'JO-S' and the given Id, joined to the customer
         /// account (as WorkerName), the sales account (as SalesAcc) and the item (as Haste). These
         /// are inner joins, so if any linked account or item is missing no row comes back, and a
         /// new Jobwork with default values is returned instead of null. Null is returned only when
         /// an exception is caught.
         /// </summary>
         public ABM6_Invoice.Defination.Jobwork Read_JobworkIn_Stitch(Int64 Id, Int64 ItemId ,Int64 SrNo)
         {
           try
           {
               // cn is a class-level field, so this reader connection is shared with the other
               // methods of the partial class.
               cn = objCmp.ConnectForReader(0);
                string sq = "";
                ABM6_Invoice.Defination.Jobwork InVoice = new ABM6_Invoice.Defination.Jobwork();

                // The joined select is wrapped in derived table A so that the outer select *
                // exposes M's columns and the three aliases by plain names for the reader indexers
                // below.
                sq = " select * from  ";
                sq = sq + " ( select M.*, A.Am_AccName WorkerName,I.IM_ItemName Haste,D.AM_AccName SalesAcc  ";
                sq = sq + " from jobwork_master M, account_master A, items I,account_master D  ";
                sq = sq + " where  M.IM_CustId=A.AM_AccId  and M.IM_SalesAccId = D.AM_AccID and M.IM_HasteId = I.IM_ItemId";
                sq = sq + " and M.IM_Prefix = 'JO-S' and M.IM_id = " + Id + "  ";
                sq = sq + " ) A ";

                MySqlCommand cmd = new MySqlCommand(sq, cn);
                MySqlDataReader dr = cmd.ExecuteReader();

                // Every row read overwrites the same object, so if several rows matched, the
                // values of the last row are the ones returned.
                while (dr.Read())
                {

                    // Each value goes through ToString before conversion, and a database NULL
                    // becomes "". Convert.ToInt64("") throws a FormatException, which ends in the
                    // catch, so every numeric column read this way must be non-null.
                    InVoice.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    InVoice.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    InVoice.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    InVoice.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    InVoice.Type__IM_Type = dr["IM_Type"].ToString();
                    InVoice.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    InVoice.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    InVoice.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    // The reader returns DBNull rather than null for a NULL column, so the
                    // comparison with "" is what actually skips a NULL date; the property then
                    // keeps its default value.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        InVoice.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    InVoice.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"]!=null && dr["IM_EntryDate"].ToString() != "")
                    {
                        InVoice.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    InVoice.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    InVoice.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"]!=null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        InVoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    InVoice.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"]!=null && dr["IM_LRDate"].ToString() != "")
                    {

                        InVoice.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    
                    InVoice.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    InVoice.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    InVoice.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    // int.Parse fails on an empty string just as Convert does, so IM_NoOfBale must
                    // also be non-null.
                    InVoice.NoOFBale__IM_NoOfBale = int.Parse(dr["IM_NoOfBale"].ToString());
                    InVoice.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    InVoice.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    InVoice.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    InVoice.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());
                    // CustName comes from the account_master name joined on IM_CustId, not from a
                    // jobwork_master column.
                    InVoice.CustName = dr["WorkerName"].ToString();

                    InVoice.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    InVoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    InVoice.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    InVoice.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    InVoice.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    InVoice.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    InVoice.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    InVoice.From__IM_From = dr["IM_From"].ToString();
                    InVoice.To__IM_To = dr["IM_To"].ToString();
                    InVoice.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    InVoice.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    InVoice.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    InVoice.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    InVoice.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    InVoice.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    InVoice.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    InVoice.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    InVoice.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    InVoice.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    InVoice.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    InVoice.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    InVoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    InVoice.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    InVoice.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    InVoice.RefId__IM_RefId = Convert.ToInt64(dr["IM_RefId"].ToString());
                    InVoice.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    InVoice.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());

                    InVoice.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    InVoice.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    InVoice.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    InVoice.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    InVoice.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                }
                dr.Close();
              return InVoice;
           }
           catch (Exception ex)
           {
               // The message has the form "Err ~ <type> ~  <method>()  :   <message> Source :
               // <source>". It is shown to the user before it is logged, and callers must handle
               // the null return.
               LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                            "()  :   " + ex.Message + " Source : " + ex.Source;

               MessageBox.Show(LogMessage);
               oGlobal.objLog.WriteExceptionLog(LogMessage);
               return null;
           }
         }
       

         /// <summary>
         /// Loads the master row with prefix 'JI-S' and the given Id, with the same joins as the
         /// other overload. It also reads DeliverDate, OrderId, SalesAccName, HasteName, the charge
         /// amounts and the received metres, which the other overload does not.
         /// </summary>
         public ABM6_Invoice.Defination.Jobwork Read_JobworkIn_Stitch(Int64 Id)
         {
           try
           {
               cn = objCmp.ConnectForReader(0);
                string sq = "";
                ABM6_Invoice.Defination.Jobwork InVoice = new ABM6_Invoice.Defination.Jobwork();

                sq = " select * from  ";
                sq = sq + " ( select M.*, A.Am_AccName WorkerName,I.IM_ItemName Haste,D.AM_AccName SalesAcc  ";
                sq = sq + " from jobwork_master M, account_master A, items I,account_master D  ";
                sq = sq + " where  M.IM_CustId=A.AM_AccId  and M.IM_SalesAccId = D.AM_AccID and M.IM_HasteId = I.IM_ItemId";
                sq = sq + " and M.IM_Prefix = 'JI-S' and M.IM_id = " + Id + "  ";
                // This is a left join, so the master row is always kept even when no 'JI-C'
                // transactions match; B's columns are then NULL.
                sq = sq + " ) A Left join ";

                // B sums IT_Mtrs per (RefId, ItemId, SrNo) over transaction lines whose master has
                // prefix 'JI-C' and a different Id. For example, two such lines of 40 and 60
                // metres with RefId 10, ItemId 5 and SrNo 2 give one B row with RcvdMtrs 100.
                sq = sq + " (select sum(IT.IT_Mtrs) RcvdMtrs ,IT.IT_RefId  RefId,IT.IT_ItemId ItemId,IT.IT_SrNo SrNo ";
                sq = sq + " from jobwork_transaction IT ,jobwork_master IM ";
                sq = sq + " where IM.IM_Id = IT.IT_Id and IM.IM_Prefix = 'JI-C' and IM_Id != " + Id +" ";
                // The match uses this record's IM_RefId, IM_HasteId and IM_NoOfBale against B's
                // RefId, ItemId and SrNo. Since B is grouped on exactly those keys, at most one B
                // row joins each master row.
                sq = sq + " group by IT.IT_RefId,IT.IT_ItemId,IT.IT_SrNo) B on A.IM_RefId= B.refId and A.IM_hasteId = B.ItemId and A.IM_NoOfBale = B.SrNo ";

                MySqlCommand cmd = new MySqlCommand(sq, cn);
                MySqlDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {

                    InVoice.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    InVoice.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    InVoice.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    InVoice.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    InVoice.Type__IM_Type = dr["IM_Type"].ToString();
                    InVoice.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    InVoice.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    InVoice.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        InVoice.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    InVoice.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"]!=null && dr["IM_EntryDate"].ToString() != "")
                    {
                        InVoice.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    InVoice.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    InVoice.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"]!=null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        InVoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    InVoice.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"]!=null && dr["IM_LRDate"].ToString() != "")
                    {

                        InVoice.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }

                    InVoice.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    InVoice.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    InVoice.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    InVoice.NoOFBale__IM_NoOfBale = int.Parse(dr["IM_NoOfBale"].ToString());
                    InVoice.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    InVoice.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    InVoice.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    InVoice.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());
                    InVoice.CustName = dr["WorkerName"].ToString();

                    // DeliverDate and OrderId are nullable here: they are set only when the column
                    // is not NULL and otherwise keep their default values.
                    if (dr["IM_DeliverDate"] != null && dr["IM_DeliverDate"].ToString() != "")
                    {
                        InVoice.DeliverDate__IM_DeliverDate = Convert.ToDateTime(dr["IM_DeliverDate"].ToString());
                    }
                    if (dr["IM_OrderId"] != null && dr["IM_OrderId"].ToString() != "")
                    {
                        InVoice.OrderId__IM_OrderId = Convert.ToInt64( dr["IM_OrderId"].ToString());
                    }
                    InVoice.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    // SalesAccName and HasteName come from the SalesAcc and Haste aliases of the
                    // joined accounts and item.
                    InVoice.SalesAccName = dr["SalesAcc"].ToString();
                    InVoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    InVoice.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    InVoice.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    InVoice.HasteName = dr["Haste"].ToString();
                    InVoice.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    InVoice.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    InVoice.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    InVoice.From__IM_From = dr["IM_From"].ToString();
                    InVoice.To__IM_To = dr["IM_To"].ToString();
                    InVoice.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    InVoice.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    InVoice.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    InVoice.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    InVoice.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    InVoice.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    InVoice.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    InVoice.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    InVoice.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    InVoice.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    InVoice.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    InVoice.Note3__IM_Note3 = dr["IM_Note3"].ToString();
               
                    InVoice.RefId__IM_RefId = Convert.ToInt64(dr["IM_RefId"].ToString());
                    InVoice.NoOFBale__IM_NoOfBale = Convert.ToInt32(dr["IM_NoOfBale"].ToString());
                    InVoice.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                    InVoice.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dr["IM_Chrg1Amt"].ToString());
                    InVoice.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dr["IM_Chrg2Amt"].ToString());
                    // TotalQty is filled from the IM_NetAmt column.
                    InVoice.TotalQty = Convert.ToDouble(dr["IM_NetAmt"].ToString());

                    // RcvdMtrs is NULL when the left join found no matching B row; RMMtrs then
                    // keeps its default value.
                    if (dr["RcvdMtrs"] != null && dr["RcvdMtrs"].ToString() != "")
                    {
                        InVoice.RMMtrs = Convert.ToDouble(dr["RcvdMtrs"].ToString());
                    }
                 
                }
                dr.Close();
              return InVoice;

           }
           catch (Exception ex)
           {
               LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                            "()  :   " + ex.Message + " Source : " + ex.Source;

               MessageBox.Show(LogMessage);
               oGlobal.objLog.WriteExceptionLog(LogMessage);
               return null;
           }
         }

         /// <summary>
         /// Saves the invoice according to SaveFlag: "New" inserts it and "Edit" rewrites it. With
         /// any other flag nothing is written and 0 is returned. On success the result is the
         /// record Id, and on exception it is 0. Anything written before the exception stays
         /// written, since no transaction wraps these steps.
         /// </summary>
         public Int64 Save_JobIn_Stitch(BaseInvoice ObjInvoice)
         {
           try
           {
               // ObjClass is typed as AmiData and is reassigned to the master and then to each
               // detail line, so that ObjAmiDL.Save receives each of them in turn.
               AmiData ObjClass = new AmiData();

                List<ABM6_Item.Item> StkDJobIn = new List<ABM6_Item.Item>();

                Int64 iResult = 0;
                Int64 CheckInStock = 0;

                if (ObjInvoice.SaveFlag == "New")
                {
                    // The order matters: RecId is obtained for the type first, because GetId needs
                    // both the type and the RecId. The resulting Id is kept in the shared
                    // InvoiceId field and reused for the detail lines.
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    ObjInvoice.RecordId__IM_RecId = GetRecId(ObjInvoice.Type__IM_Type);
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);
                    if (CheckInStock > 0)
                    {
                        object objInvNo = GetInvNoTypeWise(ObjInvoice.Prefix__IM_Prefix, "", "", "");
                        ObjInvoice.InvNo__IM_InvNo = Convert.ToInt32(objInvNo.ToString());
                        ObjInvoice.InvoiceNumber__IM_InvoiceNo = GetInvoiceNumber(ObjInvoice.InvNo__IM_InvNo);
                        ObjInvoice.ChallanNo__IM_ChallanNo = objInvNo.ToString();
                    }

                    // The amount in words is computed from BillAmt before the save, so it is
                    // stored together with the master row.
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    ObjClass = ObjInvoice;
                    iResult = ObjAmiDL.Save(ObjClass);

                    // A Save result of 1 is replaced by the new Id, so the checks for a positive
                    // value and the final return carry the Id. Any other positive value passes
                    // through unchanged.
                    if (iResult == 1)
                    {
                        iResult = Convert.ToInt64(InvoiceId);
                    }

                    // Detail lines are written only when the master save gave a positive result.
                    if (iResult > 0) // save detail table
                    {
                        // The downcast requires ObjInvoice to be a Defination.Jobwork. Any other
                        // BaseInvoice throws an InvalidCastException here, after the master row
                        // has already been saved.
                        Defination.Jobwork objInvSale = (ABM6_Invoice.Defination.Jobwork)ObjInvoice;
                        for (int iIndex = 0; iIndex <= objInvSale.InvoiceItemDetail.Count - 1; iIndex++)
                        {
                            // Each line is linked to the new master through IT_Id and flagged
                            // "New", so it is inserted. iResult ends up holding the result of the
                            // last line saved.
                            objInvSale.InvoiceItemDetail[iIndex].Id__IT_Id = InvoiceId;
                            objInvSale.InvoiceItemDetail[iIndex].SaveFlag = "New";

                            ABM6_Item.Item objitm = new ABM6_Item.Item();
                            objitm.Id__IM_ItemId = Convert.ToInt64(objInvSale.InvoiceItemDetail[iIndex].ItemId__IT_ItemId);
                            objitm.SaleRate1__IM_SRate1 = objInvSale.InvoiceItemDetail[iIndex].Rate__IT_Rate;
                            StkDJobIn.Add(objitm);

                            ObjClass = objInvSale.InvoiceItemDetail[iIndex];
                            iResult = ObjAmiDL.Save(ObjClass);
                            if (iResult == 1)
                            {
                                iResult = Convert.ToInt64(InvoiceId);
                            }
                        }
                    }


                          // Stock is posted only when the StockSaveFlag key in section
                          // JobworkINNewProcess2 of the company INI reads exactly "T" (the default
                          // when the key is absent) and the save gave a positive result.
                          string alwstock = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "JobworkINNewProcess2", "StockSaveFlag", "T");
                        if (iResult > 0 && alwstock.ToString()=="T")
                        {
                            // The invoice is passed by ref with mode "New", so any changes the
                            // stock routine makes to it are visible here afterwards.
                            Save_JobInToStockMaster_Stitch(ref ObjInvoice, "New");
                        }
                }
                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    // Edit keeps the existing Id and RecId and re-saves the master with a freshly
                    // computed amount in words.
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    ObjClass = ObjInvoice;

                    iResult = ObjAmiDL.Save(ObjClass);
                    if (iResult == 1)
                    {
                        iResult = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                    }

                    // update_JobIn_Clear_Stitch runs here for the reference regardless of the save
                    // result, and again at the end if the result is positive.
                    update_JobIn_Clear_Stitch(ObjInvoice.RefId__IM_RefId);

                    // A new reader connection is put into the shared cn field before the delete
                    // statement below.
                    cn =objCmp.ConnectForReader(0);
                    if (iResult > 0) // delete and save detail table
                    {
                        //Delete Item Tran
                        string sSQL = "Delete from jobwork_transaction where IT_Id=" + ObjInvoice.Id__IM_Id + " ";
                        MySqlCommand Cmd = new MySqlCommand(sSQL, cn);
                        Cmd.ExecuteNonQuery();

                        Defination.Jobwork objInvSale = (ABM6_Invoice.Defination.Jobwork)ObjInvoice;
                        for (int iIndex = 0; iIndex <= objInvSale.InvoiceItemDetail.Count - 1; iIndex++)
                        {
                            objInvSale.InvoiceItemDetail[iIndex].SaveFlag = "New";
                            objInvSale.InvoiceItemDetail[iIndex].Id__IT_Id = ObjInvoice.Id__IM_Id;
                            ObjClass = objInvSale.InvoiceItemDetail[iIndex];
                            iResult = ObjAmiDL.Save(ObjClass);
                            if (iResult == 1)
                            {
                                iResult = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                            }
                        }
                    }

                 

                    // In Edit, when the flag is "T", the stock rows for the current prefix are
                    // always deleted and then posted again. Unlike the New branch, this step does
                    // not check iResult.
                    string alwstock = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "JobworkINNewProcess2", "StockSaveFlag", "T");
                        if (alwstock.ToString()=="T")
                        {
                            Delete_Fromstock_master(ObjInvoice.Id__IM_Id, ObjInvoice.Prefix__IM_Prefix);
                            if(ObjInvoice.OldPrefix!=null && ObjInvoice.OldPrefix.ToString()!="")
                            {
                                
                                // The old prefix's stock rows are also removed when the prefix has
                                // changed. For example, with OldPrefix "A" and Prefix "B", stock
                                // under both A and B is deleted and then posted again under B.
                                if (ObjInvoice.OldPrefix != ObjInvoice.Prefix__IM_Prefix)
                                {
                                    Delete_Fromstock_master_StitchIn(ObjInvoice.Id__IM_Id, ObjInvoice.OldPrefix);
                                }
                            }
                                
                            Save_JobInToStockMaster_Stitch(ref ObjInvoice, "New");
                        }
                }

                // A positive result in either branch triggers the clear update for the reference
                // invoice.
                if (iResult > 0)
                {
                    update_JobIn_Clear_Stitch(ObjInvoice.RefId__IM_RefId);
                }
                return iResult;
            }
            catch (Exception ex)
            {
                // The error is shown and logged, and 0 is returned, the same value as for an
                // unknown SaveFlag, so a caller cannot tell these two cases apart from the return
                // value.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
         }

    }
}
