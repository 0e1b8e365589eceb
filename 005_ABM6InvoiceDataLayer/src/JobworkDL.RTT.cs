/*
 * Reads, saves and summarises jobwork records kept in jobwork_master, jobwork_transaction and
 * stock_master, using the shared connection field cn, which objCmp.ConnectForReader(0) opens again
 * before each query. The read methods map joined rows into JobworkTransaction objects, count stock
 * references, or fill DataTables with quantity totals per date. Save_RTTP1 and Save_RTTP2 save the
 * master record through ObjAmiDL.Save, then its detail rows under the same id, then its stock
 * rows; on edit they delete and rewrite the detail and stock rows. Every method except
 * Update_stock_master_RTT_P1 catches exceptions, shows and logs the message, and returns a
 * fallback value where it returns one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using MySql.Data.MySqlClient;
using LorraTor;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Invoice.Defination;
using Weldano;
namespace ABM6_Invoice.DataLayer
{
   public partial class JobworkDL
    {
        #region JobInNew_Transaction_VELLAVAN

        /// <summary>
        /// Returns the transaction rows of jobwork record Id, sorted by raw-material item name and
        /// then by serial number. Each row is joined to its item name, its raw-material item name,
        /// and the name and id of the item's group through three lookups into items. The joins are
        /// inner joins, so a row whose item, raw-material item or group is missing from items is
        /// left out. On any error it shows and logs the message and returns null, not an empty
        /// list, so callers must check for null.
        /// </summary>
        public List<ABM6_Invoice.Defination.JobworkTransaction> Read_JobworkOutNew_Transaction_VELLAVAN(Int64 Id)
        {
            // The reader is declared outside the try block so that the catch block can close it.
            MySqlDataReader dr = null;
            try
            {
                cn = objCmp.ConnectForReader(0);
                string collection;
                List<ABM6_Invoice.Defination.JobworkTransaction> objCollection = new List<ABM6_Invoice.Defination.JobworkTransaction>();
                // The aliases ItemName, RMItemName, GrpName and GrpId are read by name below, so
                // renaming them here breaks the mapping.
                collection = "select IT.*,I.IM_ItemName ItemName,I1.IM_ItemName RMItemName ,G.IM_ItemName GrpName,G.IM_ItemId GrpId";
                collection += " from jobwork_transaction  IT ,items I,items I1, items G ";
                collection += " where IT.IT_ItemId = I.IM_ItemId and I.IM_grpno = G.IM_ItemId and IT.IT_RMItemId = I1.IM_ItemId ";
                collection += "   And IT.IT_Id=" + Id + " order by I1.IM_ItemName,IT.IT_SrNo";
                MySqlCommand cmd = new MySqlCommand(collection, cn);
                dr = cmd.ExecuteReader();
               
                // Each row becomes one JobworkTransaction. A record with no matching rows gives an
                // empty list.
                while (dr.Read())
                {
                    
                   
                    ABM6_Invoice.Defination.JobworkTransaction objDef = new Defination.JobworkTransaction();

                    // Each value goes through ToString before Convert. A NULL in any of these
                    // numeric columns therefore becomes an empty string, Convert throws, and the
                    // whole read ends in the catch block.
                    objDef.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                    objDef.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());
                    

                    objDef.RMItemId__IT_RMItemId = Convert.ToInt32(dr["IT_RMItemId"].ToString());
                    objDef.RMCut__IT_RMCut = Convert.ToDouble(dr["IT_RMCut"].ToString());
                    objDef.RMPcs__IT_RMPcs = Convert.ToDouble(dr["IT_RMPcs"].ToString());
                    objDef.RMPacking__IT_RMPacking = Convert.ToDouble(dr["IT_RMPacking"].ToString());
                    objDef.RMMtrs__IT_RMMtrs = Convert.ToDouble(dr["IT_RMMtrs"].ToString());
                    objDef.RMExtra1__IT_RMExtra1 = dr["IT_RMExtra1"].ToString();
                    objDef.RMExtra2__IT_RMExtra2 = dr["IT_RMExtra2"].ToString();
                    objDef.RMExtra3__IT_RMExtra3 = dr["IT_RMExtra3"].ToString();

                    objDef.RMName = dr["RMItemName"].ToString();
                    objDef.GrpName = dr["GrpName"].ToString();

                    objDef.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    objDef.ItemName = dr["ItemName"].ToString();
                    objDef.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    objDef.Packing__IT_Packing = Convert.ToDouble(dr["IT_Packing"].ToString());
                    objDef.Cut__IT_Cut = Convert.ToDouble(dr["IT_Cut"].ToString());
                    objDef.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    objDef.RateType__IT_RateType = dr["IT_RateType"].ToString();
                    objDef.InvQty__IT_InvQty = Convert.ToDouble(dr["IT_InvQty"].ToString());
                    objDef.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());
                    objDef.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    objDef.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    objDef.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                    objDef.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    objDef.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    objDef.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();
                    objDef.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    objDef.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                    objDef.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                    objDef.Extra4__IT_Extra4 = dr["IT_Extra4"].ToString();
                    objDef.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
                    objDef.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();
                    objDef.RefId__IT_refId = Convert.ToInt64(dr["IT_RefId"].ToString());
                    objDef.RefType__IT_RefType = dr["IT_RefType"].ToString();
                    objDef.Cleared__IT_Cleared = dr["IT_CLeared"].ToString();
                    objDef.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString();
                    objDef.DiscPer__IT_DisPer = Convert.ToDouble(dr["IT_DisPer"].ToString());
                    objDef.VatPer__IT_VatPer = Convert.ToDouble(dr["IT_VatPer"].ToString());
                    objDef.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(dr["IT_AddTaxPer"].ToString());
                    objDef.DisAmt__IT_DisAmt = Convert.ToDouble(dr["IT_DisAmt"].ToString());
                    objDef.VatAmt__IT_VatAmt = Convert.ToDouble(dr["IT_VatAmt"].ToString());
                    objDef.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(dr["IT_AddtaxAmt"].ToString());
                    objDef.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(dr["IT_ToatalRare1"].ToString());
                    objDef.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(dr["IT_ToatalRare2"].ToString());
                    objDef.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(dr["IT_ToatalRare3"].ToString());
                    objDef.MRP__IT_MRP = Convert.ToDouble(dr["IT_MRP"].ToString());
                    objDef.PTS__IT_PTS = Convert.ToDouble(dr["IT_PTS"].ToString());
                    objDef.PTR__IT_PTR = Convert.ToDouble(dr["IT_PTR"].ToString());
                    objDef.FreeQty__IT_FreeQty = Convert.ToDouble(dr["IT_FreeQty"].ToString());

                    // MfgDate and Flag are the only columns tested for emptiness. When they are
                    // empty, the properties keep their defaults instead of failing the read.
                    if (dr["IT_MfgDate"] != null && dr["IT_MfgDate"].ToString() != "")
                    {
                        objDef.MfgDate__IT_MfgDate = Convert.ToDateTime(dr["IT_MfgDate"].ToString());
                    }

                    if (dr["IT_Flag"].ToString() != "" && dr["IT_Flag"] != null)
                    {
                        // int.Parse throws on any value that is not a whole number, which sends
                        // the whole read to the catch block.
                        objDef.Flag__IT_Flag = int.Parse(dr["IT_Flag"].ToString());
                    }
                    
                    objDef.TotalPCS__IT_TotalPCS = Convert.ToDouble(dr["IT_TotalPCS"].ToString());
                    objDef.DamagedPCS__IT_DamagedPCS = Convert.ToDouble(dr["IT_DamagedPCS"].ToString());
                    objDef.RcvdPcs__IT_RcvdPcs = Convert.ToDouble(dr["IT_RcvdPcs"].ToString());
                    objDef.RefSrNo__IT_RefSrNo = Convert.ToInt32(dr["IT_RefSrNo"].ToString());
                    
                    objCollection.Add(objDef);
                    
                }
                dr.Close();
                return objCollection;
            
            }
            catch (Exception ex)
            {
                if (dr != null) dr.Close();
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message+ " Source : "+ ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null is the failure signal. The message has already been shown and logged at
                // this point.
                return null ;
            }
        }
        #endregion

        /// <summary>
        /// Returns the number of stock_reference rows of type 'JI-R' that point to this receipt. A
        /// value above 0 means other records still refer to it. After an error it returns 1, so
        /// the receipt is treated as still referenced.
        /// </summary>
        public Int64 Validate_Delete_JobIn(Int64 Id)
        {
            try
            {
                // A count(*) query always returns exactly one row, so the loop below runs once and
                // count only stays 0 if that row's value is empty.
                Int64 count=0;
                cn = objCmp.ConnectForReader(0);
                // Only references of type 'JI-R' are counted. References of other types do not
                // block the delete.
                string query = " select count(*) Count from stock_reference where SR_RefType = 'JI-R' and  SR_RefID = "+ Id +" ";
              
              
                MySqlCommand cmd = new MySqlCommand(query, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
               
                while (dr.Read())
                {
                 if (dr["Count"] != null && dr["Count"].ToString() != "")
                    {
                        count = long.Parse(dr["Count"].ToString());
                    }

                    
                }
                dr.Close();
                return count;
               
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message+ " Source : "+ ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 1;
            }
        }

        /// <summary>
        /// Fills dt with one row per date, holding the total received pieces of 'JI' records in the
        /// filter's date range, newest date first. The inner query sums IT_RcvdPcs per master
        /// record, and the outer query adds those sums per IM_Date. For example, two JI records
        /// dated the same day with 10 and 5 received pieces give one row with TotalQty 15.
        /// </summary>
        public void Readall_JobIn_dashboard(ref System.Data.DataTable dt, Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                // dt is replaced before connecting. If the connection or query fails, the caller
                // gets this new empty table, not its old contents.
                dt = new System.Data.DataTable();
                cn = objCmp.ConnectForReader(0);
                // The yyyy-MM-dd format matches MySQL date literals. BETWEEN includes both end
                // dates, and date() removes any time of day from IM_Date before the comparison.
                string fdate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");

                string tDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                string collection = " select  A.IM_Date Date,  sum(A.TotalQty) TotalQty from (";
                collection += " SELECT M.IM_Date ,Sum(IT.IT_RcvdPcs) TotalQty ";
                collection += " FROM jobwork_master M,jobwork_transaction IT ";
                collection += " WHERE M.IM_ID = IT.IT_ID   and M.IM_Prefix = 'JI'  ";
                collection += "   and  date(M.IM_Date) BETWEEN  ('" + fdate + "') and ('" + tDate + "')";
                collection += " group by M.IM_Id ) A  ";
                // The outer query groups by the raw IM_Date value. If that column stores times,
                // records from the same day with different times give separate rows.
                collection += " group by A.IM_Date order by A.IM_Date desc ";
                MySqlDataAdapter da = new MySqlDataAdapter(collection, cn);
                da.Fill(dt);
                cn.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Works the same way as Readall_JobIn_dashboard, but sums IT_Pcs of 'JO-P' records instead
        /// of received pieces of 'JI' records.
        /// </summary>
        public void Readall_JobOutPacking_dashboard(ref System.Data.DataTable dt, Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                dt = new System.Data.DataTable();
                cn = objCmp.ConnectForReader(0);
                string fdate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");

                string tDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                string collection = " select  A.IM_Date Date,  sum(A.TotalQty) TotalQty from (";
                collection += " SELECT M.IM_Date ,Sum(IT.IT_Pcs) TotalQty ";
                collection += " FROM jobwork_master M,jobwork_transaction IT ";
                collection += " WHERE M.IM_ID = IT.IT_ID   and M.IM_Prefix = 'JO-P'  ";
                collection += "   and  date(M.IM_Date) BETWEEN  ('" + fdate + "') and ('" + tDate + "')";
                collection += " group by M.IM_Id ) A  ";
                collection += " group by A.IM_Date order by A.IM_Date desc ";
                MySqlDataAdapter da = new MySqlDataAdapter(collection, cn);
                da.Fill(dt);
                cn.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Saves a jobwork record, its detail rows and its stock entries according to SaveFlag,
        /// "New" or "Edit". It returns the record id when the last save reported 1. Any other flag
        /// does nothing and returns 0, and an exception returns 0 after the message is shown and
        /// logged. Only the Edit path calls Update_stock_master_RTT_P1.
        /// </summary>
        public long Save_RTTP1(ABM6_Invoice.Defination.Jobwork ObjInvoice)
        {
            try
            {
                LorraTor.AmiData ObjAmiData = new LorraTor.AmiData();
                List<ABM6_Item.Item> Rowc = new List<ABM6_Item.Item>();
                long iValue = 0;

                if (ObjInvoice.SaveFlag == "New")
                {
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    // GetRecId must run first, because GetId builds the id from that record
                    // number. InvoiceId is a class field, and the detail loop below reads it.
                    ObjInvoice.RecordId__IM_RecId = GetRecId(ObjInvoice.Type__IM_Type);
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);
                    // The amount in words is built from BillAmt before the master save, so it is
                    // stored with the record.
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");

                    ObjAmiData = ObjInvoice;
                    iValue = ObjAmiDL.Save(ObjAmiData);
                    // A Save result of 1 is turned into the new record id, so that the caller
                    // receives the id. Any other result is kept as it is.
                    if (iValue == 1)
                        iValue = Convert.ToInt64(InvoiceId);

                    if (iValue > 0)
                    {
                        ABM6_Invoice.Defination.Jobwork abc = ObjInvoice;
                        // Each detail row is linked to the master id and flagged New. iValue is
                        // overwritten by every row's save, so after the loop it reflects only the
                        // last row. With no detail rows it keeps the master result.
                        for (int Row = 0; Row < abc.InvoiceItemDetail.Count; Row++)
                        {
                            abc.InvoiceItemDetail[Row].Id__IT_Id = InvoiceId;
                            abc.InvoiceItemDetail[Row].SaveFlag = "New";
                            ObjAmiData = abc.InvoiceItemDetail[Row];
                            iValue = ObjAmiDL.Save( ObjAmiData);
                            if (iValue == 1)
                                iValue = Convert.ToInt64(InvoiceId);
                        }
                    }
                   
                    // Stock rows are written only when the save returned a positive value.
                    if (iValue > 0)
                    {
                        // The record is passed by ref with "New", since on this path no stock rows
                        // exist yet for the id.
                        Save_JoboutToStockMaster_RTT(ref ObjInvoice, "New");
                    }
                }
                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    // The Edit path keeps the existing Id, RecId and MacId, and only refreshes the
                    // amount in words before saving the master.
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    ObjAmiData = ObjInvoice;
                    iValue = ObjAmiDL.Save( ObjAmiData);
                    if (iValue == 1)
                        iValue = Convert.ToInt64(ObjInvoice.Id__IM_Id);

                    cn = objCmp.ConnectForReader(0);
                    if (iValue > 0)
                    {

                        // All old detail rows of the record are deleted, and every row now in
                        // InvoiceItemDetail is inserted again as New. Rows removed in the editor
                        // therefore disappear from the table.
                        string collection = "Delete from jobwork_transaction where IT_Id=" + ObjInvoice.Id__IM_Id + " ";

                        MySqlCommand Cmd1 = new MySqlCommand(collection, cn);
                        Cmd1.ExecuteNonQuery();
                        ABM6_Invoice.Defination.Jobwork abc = ObjInvoice;
                        for (int Row = 0; Row < abc.InvoiceItemDetail.Count; Row++)
                        {
                            abc.InvoiceItemDetail[Row].SaveFlag = "New";
                            abc.InvoiceItemDetail[Row].Id__IT_Id = ObjInvoice.Id__IM_Id;
                            ObjAmiData = abc.InvoiceItemDetail[Row];
                            iValue = ObjAmiDL.Save(ObjAmiData);
                            if (iValue == 1)
                                iValue = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                        }
                    }

                

                    // Returns 0 before any stock row is touched when the master save, or the last
                    // detail save, did not give a positive value.
                    if (iValue <= 0)
                    {
                        return 0;
                    }
                    cn = objCmp.ConnectForReader(0);
                    cn = objCmp.ConnectForReader(0);
                    // Captures one row per item (group by S_ItemId) of this record's stock rows of
                    // voucher type Prefix, leaving out the 'P1-R' rows. This must happen before
                    // the delete below, because the item ids are gone afterwards.
                    string query1 = " select * from stock_master where S_Id=" + ObjInvoice.Id__IM_Id + " and S_VoucherType  =  @Prefix and S_Extra3 != 'P1-R'   group by S_ItemId  ";
                    MySqlDataAdapter da = new MySqlDataAdapter(query1, cn);
                    da.SelectCommand.Parameters.AddWithValue("@Prefix", ObjInvoice.Prefix__IM_Prefix);
                    DataTable dt = new DataTable();
                    da.Fill(dt);

                    cn = objCmp.ConnectForReader(0);
                    // Uses the same filter as the select above, so the 'P1-R' rows survive.
                    // Update_stock_master_RTT_P1 then updates them.
                    MySqlCommand Cmd = new MySqlCommand("delete from stock_master where S_Id=" + ObjInvoice.Id__IM_Id + " and S_VoucherType  =  @Prefix and S_Extra3 != 'P1-R' ", cn);
                    Cmd.Parameters.AddWithValue("@Prefix", ObjInvoice.Prefix__IM_Prefix);
                    Cmd.ExecuteNonQuery();
                    // Recomputes opening and closing stock for each item that lost rows. This runs
                    // after the delete and before the new stock rows are written.
                    for (int PreFill1 = 0; PreFill1 < dt.Rows.Count; PreFill1++)
                    {
                        long ItemId = long.Parse(dt.Rows[PreFill1]["S_ItemId"].ToString());
                        ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock(ItemId, objCmp, oGlobal, ObjAmiDL);
                    }

                    // Passes "New" because the old stock rows for this voucher type were already
                    // deleted.
                    Save_JoboutToStockMaster_RTT(ref ObjInvoice, "New");

                    // Copies header fields onto the kept 'P1-R' rows. An exception thrown there is
                    // caught by this method's catch, which returns 0 even though the rows above
                    // were already written.
                    Update_stock_master_RTT_P1(ObjInvoice.Id__IM_Id);
                }
               
                return iValue;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Copies the account, bill number, item and category of the first 'P1' stock row with sign
        /// '+' for S_Id Id onto that record's 'P1' rows with sign '-' and S_Extra3 'P1-R'. If there
        /// is no '+' row, dt.Rows[0] throws IndexOutOfRangeException. This method has no catch, so
        /// the exception reaches the caller. When there are several '+' rows, the query has no
        /// ORDER BY, so the first row returned is the one used.
        /// </summary>
        public void Update_stock_master_RTT_P1(Int64 Id)
        {
            cn = objCmp.ConnectForReader(0);

            string query1 = " select * from stock_master where S_Vouchertype = 'P1'   and S_QtySign = '+' AND S_Id = " + Id;
            MySqlDataAdapter da = new MySqlDataAdapter(query1, cn);
            DataTable dt = new DataTable();
            da.Fill(dt);
            cn = objCmp.ConnectForReader(0);

            query1 = "update stock_master set S_AccId = @AccId , S_BillNo = @BillNo" +
              " , S_ItemId = @ItemId  , S_Category= @Category  " +
             " where S_Vouchertype = 'P1'   and S_QtySign = '-' AND S_Id = " + Id + " and S_Extra3 = 'P1-R' ";
            MySqlCommand Cmd = new MySqlCommand(query1, cn);
            // AccId and ItemId are passed as the raw column objects, while BillNo and Category are
            // passed as strings.
            Cmd.Parameters.AddWithValue("@AccId", dt.Rows[0]["S_AccId"]);
            Cmd.Parameters.AddWithValue("@BillNo", dt.Rows[0]["S_BillNo"].ToString());
            Cmd.Parameters.AddWithValue("@ItemId", dt.Rows[0]["S_ItemId"]);
            Cmd.Parameters.AddWithValue("@Category", dt.Rows[0]["S_Category"].ToString());
            Cmd.ExecuteNonQuery();
        }

        public long Save_RTTP2(ABM6_Invoice.Defination.Jobwork ObjInvoice)
        {
            try
            {
                LorraTor.AmiData ObjAmiData = new LorraTor.AmiData();
                List<ABM6_Item.Item> Rowc = new List<ABM6_Item.Item>();
                long iValue = 0;

                if (ObjInvoice.SaveFlag == "New")
                {
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    ObjInvoice.RecordId__IM_RecId = GetRecId(ObjInvoice.Type__IM_Type);
                    // GetId takes the record number fetched just above, and the result is stored
                    // in the shared InvoiceId field, which the detail loop reads.
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");

                    ObjAmiData = ObjInvoice;
                    iValue = ObjAmiDL.Save(ObjAmiData);
                    if (iValue == 1)
                        iValue = Convert.ToInt64(InvoiceId);

                    if (iValue > 0)
                    {
                        ABM6_Invoice.Defination.Jobwork abc = ObjInvoice;
                        for (int Row = 0; Row < abc.InvoiceItemDetail.Count; Row++)
                        {
                            abc.InvoiceItemDetail[Row].Id__IT_Id = InvoiceId;
                            abc.InvoiceItemDetail[Row].SaveFlag = "New";
                            ObjAmiData = abc.InvoiceItemDetail[Row];
                            // As in Save_RTTP1, every row's save overwrites iValue, so only the
                            // last detail row decides whether stock rows are written.
                            iValue = ObjAmiDL.Save(ObjAmiData);
                            if (iValue == 1)
                                iValue = Convert.ToInt64(InvoiceId);
                        }
                    }

                    if (iValue > 0)
                    {
                        Save_JoboutToStockMaster_RTTP2(ref ObjInvoice, "New");
                    }
                }
                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    ObjAmiData = ObjInvoice;
                    iValue = ObjAmiDL.Save(ObjAmiData);
                    if (iValue == 1)
                        iValue = Convert.ToInt64(ObjInvoice.Id__IM_Id);

                    cn = objCmp.ConnectForReader(0);
                    // Clear_Process1 with "Delete" runs before iValue is checked, so it runs even
                    // when the master save did not succeed.
                    Clear_Process1(ObjInvoice.Id__IM_Id, "Delete");
                    if (iValue > 0)
                    {

                        // All detail rows of the record are deleted and re-inserted from
                        // InvoiceItemDetail as New, the same way as in Save_RTTP1.
                        string collection = "Delete from jobwork_transaction where IT_Id=" + ObjInvoice.Id__IM_Id + " ";

                        MySqlCommand Cmd1 = new MySqlCommand(collection, cn);
                        Cmd1.ExecuteNonQuery();
                        ABM6_Invoice.Defination.Jobwork abc = ObjInvoice;
                        for (int Row = 0; Row < abc.InvoiceItemDetail.Count; Row++)
                        {
                            abc.InvoiceItemDetail[Row].SaveFlag = "New";
                            abc.InvoiceItemDetail[Row].Id__IT_Id = ObjInvoice.Id__IM_Id;
                            ObjAmiData = abc.InvoiceItemDetail[Row];
                            iValue = ObjAmiDL.Save(ObjAmiData);
                            if (iValue == 1)
                                iValue = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                        }
                    }

                    if (iValue > 0)
                    {
                        Delete_Fromstock_master(ObjInvoice.Id__IM_Id, ObjInvoice.Prefix__IM_Prefix);
                        Save_JoboutToStockMaster_RTTP2(ref ObjInvoice, "New");
                    }
                }

                // On the Edit path this is the second call, after the earlier "Delete" call. On
                // the New path it is the only call, made with "New".
                Clear_Process1(ObjInvoice.Id__IM_Id, ObjInvoice.SaveFlag);

                return iValue;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Sets IM_Suffix to the empty string for jobwork_master record InvoiceId, but only if that
        /// record's prefix is 'P2'. A record with another prefix is left unchanged, and no error is
        /// raised.
        /// </summary>
        public void Update_Suffix(Int64 InvoiceId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string collection = "update jobwork_master IM set IM_Suffix = ''  where IM_Prefix = 'P2'  and IM_Id = " + InvoiceId + "  ";
                MySqlCommand cmd = new MySqlCommand(collection, cn);
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
    }
}
