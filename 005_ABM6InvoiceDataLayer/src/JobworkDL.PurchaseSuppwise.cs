/*
 * Reads purchase headers that still have open stock references for one account, and deletes
 * jobwork records together with their stock rows and stock references. The two read methods build
 * one SQL join over a header table, the account tables and a grouped stock_reference subquery, run
 * it on the shared connection field cn, and copy each row field by field into a Purchase. The
 * delete method removes master, transaction and stock rows in that order, recomputes stock for
 * each affected item, then calls Delete_From_reference_StockProcess.
 * Delete_From_reference_StockProcess2 resets the 'JI' references a record points to before
 * deleting that record's own references. Each method catches exceptions, shows the message in a
 * dialog and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorraTor;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Data;
using System.Reflection;
using ABM6_Invoice.Defination;
using Weldano;

namespace ABM6_Invoice.DataLayer
{
public partial class JobworkDL
    {
 /// <summary>
 /// Returns the purchase_master rows for customer Id that are tied to a stock reference, either an
 /// uncleared 'P' reference of account Id or the single reference RefId; returns an empty list when
 /// nothing matches and null when any step throws.
 /// </summary>
 public List<Purchase> Read_Purchase_Suppwise(long Id, long RefId)
        {
            try
            {
                // cn is a class field, so each call replaces the connection left by the previous
                // call on this instance.
                cn = objCmp.ConnectForReader(0);
                string cmdstring = "";
                List<Purchase> objList = new List<Purchase>();

                cmdstring += "  select M.*,SR.*, A.Am_AccName CustName, D.AD_City City ";
                cmdstring += "  from purchase_master M, account_master A ,account_detail D, ";
                // SQL evaluates AND before OR, so the filter reads (type 'P' and account Id and
                // not cleared) or SR_Id = RefId. For example, Id = 12 and RefId = 40 selects every
                // uncleared 'P' reference of account 12 plus reference 40 whatever its type,
                // account or clear flag. The outer filter on IM_CustId = 12 still drops purchase
                // 40 unless it belongs to customer 12. Grouping by SR_Id leaves one subquery row
                // per id, so a purchase with several matching references joins to SR only once.
                cmdstring += "  (select count(*),SR_Id from stock_reference  where "
                           + "  SR_Type = 'P' and sr_AccId = " + Id + " and SR_Clear = 'F'  or sr_Id = " + RefId + "    group by SR_Id) SR ";

                // SR.* adds the count and SR_Id columns to each row, but the mapping below reads
                // neither of them.
                cmdstring += " where  M.IM_CustId=A.AM_AccId  and A.Am_AccID = D.AD_AccId  and SR.SR_Id = M.IM_Id ";
                cmdstring += " and M.IM_CustId = " + Id + "  ";


                MySqlCommand cmd = new MySqlCommand(cmdstring, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                 Purchase objInvoice = new Purchase();
                 objInvoice.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                        objInvoice.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                        objInvoice.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                        objInvoice.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                        objInvoice.Type__IM_Type = dr["IM_Type"].ToString();
                    // A database NULL arrives as DBNull rather than null, and DBNull.ToString()
                    // gives "", so the inner empty-string test is what skips NULL columns and
                    // leaves the property at its default.
                    if (dr["IM_TaxTypeId"]!=null)
                        if (dr["IM_TaxTypeId"].ToString() != "")
                        {
                            objInvoice.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dr["IM_TaxTypeId"].ToString());
                        }
                        if (dr["IM_InvoiceTypeId"]!=null)
                        if (dr["IM_InvoiceTypeId"].ToString() != "")
                        {
                            objInvoice.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(dr["IM_InvoiceTypeId"].ToString());
                        }
                        
                        objInvoice.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                        objInvoice.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                        // Columns converted without the empty-string guard must hold a value. A
                        // NULL here makes Convert throw a FormatException, which ends in the catch
                        // block, so the whole call returns null instead of a partial list.
                        objInvoice.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                        if(dr["IM_Date"]!=null)
                        if (dr["IM_Date"].ToString() != "")
                        {
                            objInvoice.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                        }
                        objInvoice.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                        if (dr["IM_EntryDate"]!=null)
                        if (dr["IM_EntryDate"].ToString() != "")
                        {
                            objInvoice.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                        }
                        objInvoice.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                        if (dr["IM_OrderDate"]!=null)
                        if (dr["IM_OrderDate"].ToString() != "")
                        {
                            objInvoice.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                        }
                        objInvoice.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                        if (dr["IM_ChallanDate"]!=null)
                        if (dr["IM_ChallanDate"].ToString() != "")
                        {
                            objInvoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                        }
                        objInvoice.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                        if (dr["IM_LRDate"]!=null)
                        if (dr["IM_LRDate"].ToString() != "")
                        {
                            objInvoice.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                        }
                        objInvoice.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                        objInvoice.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                        objInvoice.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                        objInvoice.NoOFBale__IM_NoOfBale = Convert.ToInt32(dr["IM_NoOfBale"].ToString());
                        objInvoice.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                        objInvoice.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                        objInvoice.CustomerId__IM_CustId = Convert.ToInt32(dr["IM_CustId"].ToString());
                        // CustName and City come from the aliases in the select list, from
                        // account_master and account_detail, not from the purchase header.
                        objInvoice.CustName = dr["CustName"].ToString();
                        objInvoice.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                        objInvoice.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                        objInvoice.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                        objInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                        if (dr["IM_Tax1AccId"]!=null)
                        if (dr["IM_Tax1AccId"].ToString() != "")
                        {
                            objInvoice.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(dr["IM_Tax1AccId"].ToString());
                        }
                        if (dr["IM_Tax2AccId"]!=null)
                        if (dr["IM_Tax2AccId"].ToString() != "")
                        {
                            objInvoice.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(dr["IM_Tax2AccId"].ToString());
                        }
                        objInvoice.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                        objInvoice.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                        objInvoice.City = dr["City"].ToString();
                        objInvoice.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                        objInvoice.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                        objInvoice.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                        objInvoice.From__IM_From = dr["IM_From"].ToString();
                        objInvoice.To__IM_To = dr["IM_To"].ToString();
                        objInvoice.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                        objInvoice.Freight__IM_Freight = dr["IM_Freight"].ToString();
                        objInvoice.Weight__IM_Weight = dr["IM_Weight"].ToString();
                        objInvoice.Courier__IM_Courier = dr["IM_Courier"].ToString();
                        objInvoice.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                        objInvoice.Rno__IM_RNo = dr["IM_Rno"].ToString();
                        objInvoice.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                        objInvoice.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                        objInvoice.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString(); ;
                        objInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    objList.Add(objInvoice);
                }
                dr.Close();
              
                return objList;
            }
            catch (System.Exception Dex)
            {
                // The log line holds the runtime class name, this method's name, and the exception
                // message and source.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Dex.Message + " Source : " + Dex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers must tell null (a failure that has already been shown to the user) from
                // an empty list (no matching purchases).
                return null;
            }

        }
 /// <summary>
 /// Works like Read_Purchase_Suppwise but reads headers from purchasechallan_master and, on the
 /// uncleared-reference branch, only counts references whose item belongs to group
 /// oGlobal.SliveGrp.
 /// </summary>
 public List<Purchase> Read_Purchase_Suppwise_VELLAVAN(long Id, long RefId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string cmdstring = "";
                List<Purchase> objList = new List<Purchase>();

                cmdstring += "  select M.*,SR.*, A.Am_AccName CustName, D.AD_City City ";
                cmdstring += "  from purchasechallan_master M, account_master A ,account_detail D, ";
                // The item join sits inside the AND chain only. A row matching SR_Id = RefId
                // therefore pairs with every items row, and GROUP BY SR_Id collapses those pairs
                // back into one row per id. Only the count grows, and nothing reads it.
                cmdstring += "  (select count(*),SR.SR_Id,SR.SR_ItemId from stock_reference SR,items I  where SR.SR_ItemId = I.IM_ItemId and I.IM_GrpNo = "
                            + oGlobal.SliveGrp + " and  SR.SR_Type = 'P' and SR.SR_AccId = " + Id + " and SR.SR_Clear = 'F'  or SR.SR_Id = " + RefId + "    group by SR.SR_Id) SR ";

                cmdstring += " where  M.IM_CustId=A.AM_AccId  and A.Am_AccID = D.AD_AccId  and SR.SR_Id = M.IM_Id ";
                // As in the other read method, the RefId branch yields a header only when that
                // header's IM_CustId equals Id.
                cmdstring += " and M.IM_CustId = " + Id + "  ";


                MySqlCommand cmd = new MySqlCommand(cmdstring, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                 // The mapping matches Read_Purchase_Suppwise column for column, so the same NULL
                 // rules apply: guarded columns are skipped and unguarded NULLs make the call
                 // return null.
                 Purchase objInvoice = new Purchase();
                 objInvoice.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                        objInvoice.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                        objInvoice.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                        objInvoice.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                        objInvoice.Type__IM_Type = dr["IM_Type"].ToString();
                    if (dr["IM_TaxTypeId"]!=null)
                        if (dr["IM_TaxTypeId"].ToString() != "")
                        {
                            objInvoice.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dr["IM_TaxTypeId"].ToString());
                        }
                        if (dr["IM_InvoiceTypeId"]!=null)
                        if (dr["IM_InvoiceTypeId"].ToString() != "")
                        {
                            objInvoice.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(dr["IM_InvoiceTypeId"].ToString());
                        }
                        
                        objInvoice.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                        objInvoice.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                        objInvoice.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                        if(dr["IM_Date"]!=null)
                        if (dr["IM_Date"].ToString() != "")
                        {
                            objInvoice.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                        }
                        objInvoice.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                        if (dr["IM_EntryDate"]!=null)
                        if (dr["IM_EntryDate"].ToString() != "")
                        {
                            objInvoice.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                        }
                        objInvoice.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                        if (dr["IM_OrderDate"]!=null)
                        if (dr["IM_OrderDate"].ToString() != "")
                        {
                            objInvoice.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                        }
                        objInvoice.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                        if (dr["IM_ChallanDate"]!=null)
                        if (dr["IM_ChallanDate"].ToString() != "")
                        {
                            objInvoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                        }
                        objInvoice.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                        if (dr["IM_LRDate"]!=null)
                        if (dr["IM_LRDate"].ToString() != "")
                        {
                            objInvoice.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                        }
                        objInvoice.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                        objInvoice.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                        objInvoice.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                        objInvoice.NoOFBale__IM_NoOfBale = Convert.ToInt32(dr["IM_NoOfBale"].ToString());
                        objInvoice.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                        objInvoice.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                        objInvoice.CustomerId__IM_CustId = Convert.ToInt32(dr["IM_CustId"].ToString());
                        objInvoice.CustName = dr["CustName"].ToString();
                        objInvoice.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                        objInvoice.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                        objInvoice.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                        objInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                        if (dr["IM_Tax1AccId"]!=null)
                        if (dr["IM_Tax1AccId"].ToString() != "")
                        {
                            objInvoice.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(dr["IM_Tax1AccId"].ToString());
                        }
                        if (dr["IM_Tax2AccId"]!=null)
                        if (dr["IM_Tax2AccId"].ToString() != "")
                        {
                            objInvoice.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(dr["IM_Tax2AccId"].ToString());
                        }
                        objInvoice.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                        objInvoice.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                        objInvoice.City = dr["City"].ToString();
                        objInvoice.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                        objInvoice.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                        objInvoice.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                        objInvoice.From__IM_From = dr["IM_From"].ToString();
                        objInvoice.To__IM_To = dr["IM_To"].ToString();
                        objInvoice.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                        objInvoice.Freight__IM_Freight = dr["IM_Freight"].ToString();
                        objInvoice.Weight__IM_Weight = dr["IM_Weight"].ToString();
                        objInvoice.Courier__IM_Courier = dr["IM_Courier"].ToString();
                        objInvoice.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                        objInvoice.Rno__IM_RNo = dr["IM_Rno"].ToString();
                        objInvoice.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                        objInvoice.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                        objInvoice.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString(); ;
                        objInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    objList.Add(objInvoice);
                }
                dr.Close();
              
                return objList;
            }
            catch (System.Exception Dex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Dex.Message + " Source : " + Dex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }
 /// <summary>
 /// Deletes jobwork record Id from the master and transaction tables, deletes its stock_master rows
 /// of voucher type Prefix, recomputes opening and closing stock for each item those rows touched,
 /// then calls Delete_From_reference_StockProcess. It returns 0 on success and also after a caught
 /// exception, so the return value does not show whether the delete worked.
 /// </summary>
 public int DeleteJobworkOutProcess(long Id, string Prefix)
        {
            try
            {
                
                cn = objCmp.ConnectForReader(0);
                // Each statement runs on its own with no transaction. If a later step throws, the
                // rows already deleted stay deleted.
                MySqlCommand cmd = new MySqlCommand("delete from jobwork_master where IM_Id=" + Id ,cn );
                cmd.ExecuteNonQuery();

                MySqlCommand Transcmd = new MySqlCommand("delete from jobwork_transaction where IT_Id=" + Id , cn);
                Transcmd.ExecuteNonQuery();
               

                // The affected items are read before the stock rows are deleted, because
                // afterwards the rows are gone. GROUP BY S_ItemId leaves one row per item, so an
                // item with several stock lines is recomputed only once.
                string strStockSql = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = @Prefix  group by S_ItemId  ";
                MySqlDataAdapter StockAdp = new MySqlDataAdapter(strStockSql, cn);
                // A null Prefix is sent as "", which matches only rows whose voucher type is an
                // empty string.
                StockAdp.SelectCommand.Parameters.AddWithValue("@Prefix", Prefix ?? "");
                DataTable StockDt = new DataTable();
               // Fill reads every row into the DataTable and leaves no reader open, so the
               // commands that follow can use the same connection.
               StockAdp.Fill(StockDt);

                // cn is assigned again from objCmp.ConnectForReader(0) before the stock delete,
                // and the command uses that connection.
                cn = objCmp.ConnectForReader(0);
                MySqlCommand Stokcmd = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType=@Prefix" , cn);
                Stokcmd.Parameters.AddWithValue("@Prefix", Prefix ?? "");
                Stokcmd.ExecuteNonQuery();

                // The recompute runs after the delete, so whatever UpdateopeningClosing_Stock
                // reads from stock_master no longer includes this record's rows.
                for (int i=0;i<StockDt.Rows.Count;i++)
                {
                    long iItemId = long.Parse(StockDt.Rows[i]["S_ItemId"].ToString());
                    ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock(iItemId, objCmp, oGlobal, ObjAmiDL);
                }
               // The reference cleanup comes last, after the stock recompute, and receives the
               // same Id and Prefix.
               Delete_From_reference_StockProcess(Id, Prefix);
                return 0;
            }
            catch (System.Exception Dex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Dex.Message + " Source : " + Dex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // The error path also returns 0, the same as success.
                return 0;
            }
        }
 /// <summary>
 /// Finds the stock_reference rows of record Id and type strType, resets every 'JI' reference they
 /// point to (SR_Clear back to 'F' and SR_RefId back to 0), then deletes the record's own rows.
 /// Errors are shown and logged, not rethrown, so a failure partway leaves the earlier updates in
 /// place.
 /// </summary>
 public void Delete_From_reference_StockProcess2(long Id, string strType)
        {
            try
            {
                // Id is concatenated into the text and only the type is passed as a parameter; a
                // null type is sent as "".
                string strSql = "Select * from stock_reference where SR_Id=" + Id.ToString() + " and SR_Type=@Type ";
                cn = objCmp.ConnectForReader(0);
                MySqlCommand SRcmd = new MySqlCommand(strSql , cn);
                SRcmd.Parameters.AddWithValue("@Type", strType ?? "");
                MySqlDataReader SRdr = SRcmd.ExecuteReader();
                // The pointers are collected into a list first so that the reader can be closed
                // before any update runs.
                List<AmisysItem> _Items = new List<AmisysItem>();
                if (SRdr.HasRows)
                {
                    while (SRdr.Read())
                    {
                        // Despite its name, Amount holds the SR_RefId of the row, and SR_RefType
                        // is stored with it in the same entry.
                        long Amount = Convert.ToInt64(SRdr["SR_RefId"].ToString());
                        string type = SRdr["SR_RefType"].ToString();
                        AmisysItem _SingleServive = new AmisysItem(type, Amount);
                        _Items.Add(_SingleServive);
                    }
                }
                // A MySQL connection allows only one open data reader, so this Close must come
                // before the update and delete commands that reuse cn.
                SRdr.Close();

                for (int j = 0; j < _Items.Count; j++)
                {
                   
                    // The SR_Type filter is always the literal 'JI'. The SR_RefType stored in each
                    // entry is not used here, and only its Value selects the rows by SR_Id.
                    MySqlCommand deletecmd = new MySqlCommand(@"Update stock_reference Set SR_Clear='F',sr_RefId = 0 where SR_Id=" + _Items[j].Value + " and SR_Type='JI'", cn);
                    deletecmd.ExecuteNonQuery();
                }


                // The record's own references are deleted only after their pointers have been read
                // and reset. Doing it earlier would lose the SR_RefId values needed by the loop
                // above.
                MySqlCommand deletecmd1 = new MySqlCommand("Delete from stock_reference where SR_Id=" + Id + " and SR_Type=@Type" , cn);
                deletecmd1.Parameters.AddWithValue("@Type", strType ?? "");
                deletecmd1.ExecuteNonQuery();
            }
            catch (System.Exception Dex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Dex.Message + " Source : " + Dex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
}
}
