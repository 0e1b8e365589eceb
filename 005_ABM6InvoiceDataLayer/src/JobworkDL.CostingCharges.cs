/*
 * Reads and updates job-work costing data in MySQL. Two list readers build Jobwork objects from
 * jobwork_master joined with jobwork_transaction, items and stock_reference. Two more readers
 * return DataTables of material and worker charges for a lot, and three writers update master rows
 * or replace expense items. Every method takes its connection from objCmp.ConnectForReader and
 * stores it in the shared cn field, so each call replaces whatever connection cn held before. All
 * methods catch every exception, show it in a message box and write it through oGlobal.objLog.
 * They then return null for readers or 0 for writers, so callers must check for those values
 * instead of catching.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Data.OleDb;


using Excel = Microsoft.Office.Interop.Excel;
using Excel1 = Microsoft.Office.Interop.Excel;


using MySql.Data.MySqlClient;

using LorraTor;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;



namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        /// <summary>
        /// Builds costing lines for job-work invoice No in two passes. The outer query yields one
        /// row per item of the matching 'JO' masters flagged IM_Note3 = 'T', with IT_Pcs summed
        /// over transactions flagged IT_Extra4 = 'Y' and grouped by item and master. For each such
        /// row, an inner query fetches every transaction of that item from the invoice's masters
        /// and from 'DO'/'P2' masters whose IM_CustRefNo equals No.
        /// </summary>
        public List<Jobwork> ReadAll_JobworkNew_CostingZENVOBEX(string No, string SType)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                List<Jobwork> ObjList = new List<Jobwork>();
                string StrSql = "";
                StrSql = "select * from ( ";
                StrSql = StrSql + " SELECT IM.*,AM.AM_AccName SalesAccName FROM jobwork_master IM,account_master AM  ";
                StrSql = StrSql + "  where Am.AM_AccId = IM.IM_SalesAccId and IM_Suffix = 'JO' and IM_InvNo = @No  and IM_Note3 = 'T' ";
                StrSql = StrSql + " ) A  join ";
                // Of this grouped result the method reads only IT_ItemId, ItemName and IT_Pcs from
                // the outer reader.
                StrSql = StrSql + " (select IT.IT_ItemId,I.IM_ItemName ItemName,sum(IT_Pcs) IT_Pcs,IT_Rate ,IT_RefId from jobwork_transaction IT,items I where IT.IT_ItemId = I.IM_ItemId  and  IT.IT_Extra4 = 'Y' Group by IT.IT_ItemId,IT.IT_RefId) ";
                StrSql = StrSql + " B on A.IM_Id = B.IT_RefId; ";
               

                MySqlCommand cmd = new MySqlCommand(StrSql, cn);
                // No is the only bound parameter here; the inner query binds the same name again
                // on its own command.
                cmd.Parameters.AddWithValue("@No", No);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    // The item id of the current outer row drives the inner query; it is parsed as
                    // a 32-bit integer, so a non-numeric or out-of-range value throws and ends the
                    // whole method in the catch block.
                    long HasteId = Convert.ToInt32(dr["IT_ItemId"].ToString());

                    // The inner query runs on a connection requested with argument 1 while dr is
                    // still open on the one obtained with argument 0, and cn is overwritten with
                    // it.
                    cn = objCmp.ConnectForReader(1);

                    string StrSql2 = "select * from ( ";
                    StrSql2 = StrSql2 + " SELECT IM.*,AM.AM_AccName SalesAccName FROM jobwork_master IM,account_master AM  ";
                    StrSql2 = StrSql2 + "  where Am.AM_AccId = IM.IM_SalesAccId and IM_Suffix = 'JO' and IM_InvNo = @No ";
                    StrSql2 = StrSql2 + " order by IM.IM_Note3 Desc ) A  join ";
                    // HasteId is a number parsed above, so it is joined into the SQL text; this
                    // half of the union pairs transactions with the invoice's masters by IT_RefId.
                    StrSql2 = StrSql2 + " (select IT.*,I.IM_ItemName RawMaterial, I1.IM_ItemName ItemName  from jobwork_transaction IT,items I,items I1 where I.IM_ItemId = IT.IT_RMItemId and I1.IM_ItemId = IT.IT_ItemId and IT.IT_ItemId = " + HasteId + ") ";
                    StrSql2 = StrSql2 + " B on A.IM_Id = B.IT_RefId ";
                    StrSql2 = StrSql2 + " union";
                    StrSql2 = StrSql2 + " select * from ( ";
                    StrSql2 = StrSql2 + " SELECT IM.*,AM.AM_AccName SalesAccName FROM jobwork_master IM,account_master AM  ";
                    StrSql2 = StrSql2 + "  where Am.AM_AccId = IM.IM_SalesAccId and IM_Suffix = 'P2' and IM_CustRefNo = @No ";
                    StrSql2 = StrSql2 + " and IM_Prefix =  'DO' ) A  join ";
                    StrSql2 = StrSql2 + " (select IT.*,I.IM_ItemName RawMaterial, I1.IM_ItemName ItemName  from jobwork_transaction IT,items I,items I1 where I.IM_ItemId = IT.IT_RMItemId and I1.IM_ItemId = IT.IT_ItemId and IT.IT_ItemId = " + HasteId + ") ";
                    // This half pairs 'DO'/'P2' masters with transactions by IT_Id rather than
                    // IT_RefId. UNION drops rows that are identical across both halves.
                    StrSql2 = StrSql2 + " B on A.IM_Id = B.IT_Id ";

                    MySqlCommand cmd1 = new MySqlCommand(StrSql2, cn);
                    cmd1.Parameters.AddWithValue("@No", No);
                    MySqlDataReader dr2 = cmd1.ExecuteReader();
                    // row only marks whether the first inner row of the current item has been
                    // handled; it restarts at 0 for each outer item.
                    int row = 0;
                    while (dr2.Read())
                    {
                        Jobwork rdr = new Jobwork();

                        rdr.SalesAccName = dr2["SalesAccName"].ToString();

                        // The item id comes from the outer row, while BillAmt is filled from the
                        // inner transaction's IT_Rate, not from IM_BillAmt.
                        rdr.HasteId__IM_HasteId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                        rdr.BillAmt__IM_BillAmt = Convert.ToDouble(dr2["IT_Rate"].ToString());

                        // The first inner row for an item carries the outer item name and the
                        // summed IT_Pcs; each later row uses its own IT_Remark1 as name and its
                        // own IT_Pcs. A three-row result therefore gives one summed line followed
                        // by two per-transaction lines, with "first" meaning the first row the
                        // union returns.
                        if (row == 0)
                        {
                            rdr.HasteName = dr["ItemName"].ToString();
                            rdr.Mtrs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                            row = row + 1;
                        }
                        else
                        {
                            rdr.HasteName = dr2["IT_Remark1"].ToString();
                            rdr.Mtrs = Convert.ToDouble(dr2["IT_Pcs"].ToString());
                        }
                        rdr.Id__IM_Id = Convert.ToInt64(dr2["IM_Id"].ToString());

                        rdr.Item.RMName = dr2["RawMaterial"].ToString();
                        rdr.Item.RMItemId__IT_RMItemId = int.Parse(dr2["IT_RMItemId"].ToString());

                        rdr.Item.SrNo__IT_SrNo = int.Parse(dr2["IT_SRNo"].ToString());
                        rdr.Item.RcvdPcs__IT_RcvdPcs = Convert.ToDouble(dr2["IT_RcvdPcs"].ToString());

                        rdr.Item.Cut__IT_Cut = Convert.ToDouble(dr2["IT_Cut"].ToString());
                        rdr.Item.Mtrs__IT_Mtrs = Convert.ToDouble(dr2["IT_Mtrs"].ToString());
                        // Received pieces are subtracted from meters only when they do not exceed
                        // them: 100 meters with 40 received gives 60, while 30 meters with 40
                        // received keeps 30.
                        if (rdr.Item.Mtrs__IT_Mtrs >= rdr.Item.RcvdPcs__IT_RcvdPcs)
                        {
                            rdr.Item.Mtrs__IT_Mtrs = rdr.Item.Mtrs__IT_Mtrs - rdr.Item.RcvdPcs__IT_RcvdPcs;
                        }
                        rdr.Item.MRP__IT_MRP = Convert.ToDouble(dr2["IT_MRP"].ToString());
                        rdr.Item.Pcs__IT_Pcs = Convert.ToDouble(dr2["IT_Pcs"].ToString());
                        rdr.Item.Rate__IT_Rate = Convert.ToDouble(dr2["IT_Rate"].ToString());
                        rdr.Item.Pcs__IT_Pcs = Convert.ToDouble(dr2["IT_Pcs"].ToString());
                        rdr.Item.SubTotal__IT_SubTotal = Convert.ToDouble(dr2["IT_SubTotal"].ToString());


                        ObjList.Add(rdr);
                    }
                    // Each inner reader is closed before the next outer row is read, so at most
                    // one inner reader is open at a time.
                    dr2.Close();
                }
                dr.Close();
                return ObjList;
            }
            catch (Exception ex)
            {
                // On any error the partly built list is discarded and null is returned.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Returns the material charges of lot lotNo. Each 'JO' stock_reference row of reference
        /// type 'P' for that lot, with process, item and worker names, is left-joined to the type
        /// 'P' stock_reference row it refers to by id, item and serial number, and that row
        /// supplies Rate.
        /// </summary>
        public DataTable Read_Material_Charges_BELSAREX(string lotNo)
        {
            DataTable dt = new DataTable();
            string StrSql = "";
            try
            {
                dt = new DataTable();
                StrSql = "";
                // SubTotal is SR_Mtrs times the referenced row's Rate, for example 12.5 × 8 = 100;
                // when no referenced row matches, Rate and SubTotal are NULL and reach callers as
                // DBNull.
                StrSql = StrSql + " select *,(A.SR_Mtrs * B.Rate) SubTotal from ( " + Environment.NewLine;
                StrSql = StrSql + " select S1.AM_AccName ProcessName,I.IM_ItemName ItemName,AM.AM_AccName WorkerName, S.*  " + Environment.NewLine;
                StrSql = StrSql + " from stock_reference  S,Items I,account_master S1,account_master AM " + Environment.NewLine;
                StrSql = StrSql + " where   SR_RefType = 'P' and SR_Type = 'JO'  " + Environment.NewLine;
                StrSql = StrSql + " and S.SR_AccId= AM.AM_AccId " + Environment.NewLine;
                // ProcessName comes from the account in SR_SalesAccId and WorkerName from the
                // account in SR_AccId; these inner joins drop any row whose item or either account
                // is missing.
                StrSql = StrSql + " and S.SR_ItemId = I.IM_ItemId and S.SR_SalesAccId= S1.AM_AccId " + Environment.NewLine;
                StrSql = StrSql + " and SR_RefNo =  @lotNo " + Environment.NewLine;
                StrSql = StrSql + " order by SR_Date,SR_InvNo) A left join  " + Environment.NewLine;
                StrSql = StrSql + " (select SR_Id RefId,Sr_Type RefType,SR_ITemId ItemId,SR_SrNo SrNo,SR_Rate Rate  " + Environment.NewLine;
                StrSql = StrSql + " from stock_reference  where  SR_Type = 'P' " + Environment.NewLine;
                StrSql = StrSql + " ) B on A.SR_RefId = B.RefId and A.Sr_RefType = B.RefType  " + Environment.NewLine;
                StrSql = StrSql + " and A.SR_ITemId = B.ItemId and A.SR_SerialNo = B.SrNo " + Environment.NewLine;
                // The result order is set by this outer ORDER BY, by date and then invoice number.
                StrSql = StrSql + " order by A.SR_Date,A.SR_InvNo " + Environment.NewLine;
                cn = objCmp.ConnectForReader(0);
                MySqlDataAdapter da = new MySqlDataAdapter(StrSql, cn);
                da.SelectCommand.Parameters.AddWithValue("@lotNo", lotNo);
                // If cn is closed, Fill opens it and closes it again afterwards; an open cn is
                // left open.
                da.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Returns the worker charges of lot lotNo as one table filled by two queries. The first
        /// query takes each 'JI' stock_reference row of the lot with a non-zero SR_Level. The
        /// second takes the level-0 'JI' rows whose process account equals oGlobal.LastProcess.
        /// SubTotal in both is SR_Mtrs × SR_Rate, for example 40 × 2.5 = 100.
        /// </summary>
        public DataTable Read_Worker_Charges_BELSAREX(string lotNo)
        {
            DataTable dt = new DataTable();
            string StrSql = "";
            try
            {
                dt = new DataTable();
                StrSql = "";
                StrSql = StrSql + " select S1.AM_AccName ProcessName,I.IM_ItemName ItemName,AM.AM_AccName WorkerName, S.*,(S.SR_Mtrs * S.SR_Rate) SubTotal,SR_ItemId  " + Environment.NewLine;
                StrSql = StrSql + " from stock_reference  S,Items I,account_master S1,account_master AM " + Environment.NewLine;
                StrSql = StrSql + " where S.SR_Type in ('JI') and SR_Level != 0 " + Environment.NewLine;
                StrSql = StrSql + " and S.SR_AccId= AM.AM_AccId " + Environment.NewLine;
                StrSql = StrSql + " and S.SR_ItemId = I.IM_ItemId and S.SR_SalesAccId= S1.AM_AccId " + Environment.NewLine;
                StrSql = StrSql + " and SR_RefNo =  @lotNo " + Environment.NewLine;
                StrSql = StrSql + " order by SR_Date,SR_InvNo,S1.AM_AccName  " + Environment.NewLine;
                cn = objCmp.ConnectForReader(0);   
                MySqlDataAdapter da = new MySqlDataAdapter(StrSql, cn);
                da.SelectCommand.Parameters.AddWithValue("@lotNo", lotNo);
                da.Fill(dt);
           

            StrSql = "";
            StrSql = StrSql + " select S1.AM_AccName ProcessName,I.IM_ItemName ItemName,AM.AM_AccName WorkerName, S.*,(S.SR_Mtrs * S.SR_Rate) SubTotal  " + Environment.NewLine;
            StrSql = StrSql + " from stock_reference  S,Items I,account_master S1,account_master AM " + Environment.NewLine;
            // Level-0 rows are kept only for the process in oGlobal.LastProcess, so the result
            // depends on that global value at call time; level-0 rows of other processes in the
            // lot are left out.
            StrSql = StrSql + " where S.SR_Type in ('JI') and SR_Level = 0  and SR_SalesAccId = @LastProcess" + Environment.NewLine;
            StrSql = StrSql + " and S.SR_AccId= AM.AM_AccId " + Environment.NewLine;
            StrSql = StrSql + " and S.SR_ItemId = I.IM_ItemId and S.SR_SalesAccId= S1.AM_AccId " + Environment.NewLine;
            StrSql = StrSql + " and SR_RefNo =  @lotNo " + Environment.NewLine;
            StrSql = StrSql + " order by SR_Date,SR_InvNo,S1.AM_AccName  " + Environment.NewLine;
            cn = objCmp.ConnectForReader(0);     
            da = new MySqlDataAdapter(StrSql, cn);
            da.SelectCommand.Parameters.AddWithValue("@LastProcess", oGlobal.LastProcess);
            da.SelectCommand.Parameters.AddWithValue("@lotNo", lotNo);
            // This second Fill appends its rows to dt after the first set, matching columns by
            // name. The level-0 rows therefore follow the non-zero-level rows, and each group is
            // sorted by date, invoice number and process name.
            da.Fill(dt);
                
            return dt;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Writes five fields of the jobwork_master row whose id is ObjInvoice.Id__IM_Id and
        /// returns that id, or 0 after an error; if no row has that id, nothing changes and the id
        /// is still returned.
        /// </summary>
        public long UPdate_Rate_Job(Jobwork ObjInvoice)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                // The id is joined into the SQL text. The bill amount is passed as a parameter.
                MySqlCommand cmd = new MySqlCommand("update jobwork_master  Set IM_Chrg5Amt=@Chrg5Amt,IM_Chrg9Amt=@Chrg9Amt,IM_PaymentRemarks = @PaymentRemarks,IM_DeliverDate = @DeliverDate ,IM_BillAmt = @BillAmt  where IM_Id=" + ObjInvoice.Id__IM_Id, cn);
                cmd.Parameters.AddWithValue("@BillAmt", ObjInvoice.BillAmt__IM_BillAmt);
                cmd.Parameters.AddWithValue("@Chrg5Amt", ObjInvoice.Chrg5Amt__IM_Chrg5Amt);
                cmd.Parameters.AddWithValue("@Chrg9Amt", ObjInvoice.Chrg9Amt__IM_Chrg9Amt);
                cmd.Parameters.AddWithValue("@PaymentRemarks", ObjInvoice.PaymentRemarks__IM_PaymentRemarks);
                // The delivery date is sent as a yyyy-MM-dd string, so its time of day is not
                // stored.
                cmd.Parameters.AddWithValue("@DeliverDate", ObjInvoice.DeliverDate__IM_DeliverDate.ToString("yyyy-MM-dd"));

                cmd.ExecuteNonQuery();
                return ObjInvoice.Id__IM_Id;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }

        }
        /// <summary>
        /// Sets the customer reference number and remarks on master row Id. When StrType is exactly
        /// "JI" (an ordinal, case-sensitive comparison), the same customer reference is also
        /// written to row RefId, whose remarks stay as they were. Returns 1 once the command runs
        /// and 0 after an error; the result does not tell how many rows changed.
        /// </summary>
        public long UPdate_billNo_Job(string StrType, string CustRefNo, string Remarks, long Id, long RefId )
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string StrSql = " ";
                if (StrType == "JI")
                {
                    // Both statements go in one command text separated by semicolons and share the
                    // @CustRefNo parameter; the ids are numbers joined into the text.
                    StrSql = "update jobwork_master  Set IM_CustRefNo=@CustRefNo,IM_Remarks1 = @Remarks  where IM_Id=" + Id + ";" + Environment.NewLine;
                    StrSql = StrSql + "update jobwork_master  Set IM_CustRefNo=@CustRefNo  where IM_Id=" + RefId + ";" + Environment.NewLine;
                }
                else
                {
                    StrSql = "update jobwork_master  Set IM_CustRefNo=@CustRefNo,IM_Remarks1 = @Remarks  where IM_Id=" + Id + ";";
                }

                MySqlCommand cmd = new MySqlCommand(StrSql, cn);
                cmd.Parameters.AddWithValue("@CustRefNo", CustRefNo);
                cmd.Parameters.AddWithValue("@Remarks", Remarks);

                cmd.ExecuteNonQuery();
                return 1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }

        }
        
        /// <summary>
        /// Removes the jobwork_transaction rows whose IT_Id equals the invoice id and whose
        /// IT_RMExtra2 is 'T', then passes each entry of InvoiceItemDetail to ObjAmiDL.Save.
        /// </summary>
        public long SaveExpense(Jobwork ObjInvoice)
        {

            try
            {
                cn = objCmp.ConnectForReader(0);

                // The delete runs before any item is saved.
                string StrSql = "Delete from jobwork_transaction where IT_Id=" + ObjInvoice.Id__IM_Id + " and IT_RMExtra2 = 'T' ";
                MySqlCommand cmd = new MySqlCommand(StrSql, cn);
                cmd.ExecuteNonQuery();


                // Chqid ends as the value returned by the last Save, so an empty item list returns
                // 0 and the return values of earlier saves are discarded.
                long Chqid = 0;

                AmiData rdr =new AmiData();

                for (int i = 0; i < ObjInvoice.InvoiceItemDetail.Count; i++)
                {
                    rdr = ObjInvoice.InvoiceItemDetail[i];
                    // Every item is saved with SaveFlag "New", whatever flag it carried before.
                    rdr.SaveFlag = "New";
                    Chqid = ObjAmiDL.Save(rdr);
                }
                return Chqid;

                
               
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Reads damage lines for the masters whose IM_OrderId equals Ids. Each master is
        /// left-joined to its transactions with positive IT_Packing and IT_RMItemId, and those
        /// transactions are priced from the type 'P' stock_reference row they refer to by id, item
        /// and serial number.
        /// </summary>
        public List<Jobwork> ReadAll_JobworkNew_Costing_DamageBELSAREX(string Ids,string SType)
        {
            // dr is declared outside the try block so the catch block can close it.
            MySqlDataReader dr = null;
            try
            {
                cn = objCmp.ConnectForReader(0);

                List<Jobwork> ObjList = new List<Jobwork>();
                string StrSql = "";
                StrSql = StrSql + " select * from  ";
                StrSql = StrSql + " (select * from jobwork_master where IM_OrderId = @Ids) A left join ";
                StrSql = StrSql + " (select IT.*,I.IM_ItemName,SR.SR_Rate from jobwork_transaction IT,Items  I ,stock_reference SR ";
                StrSql = StrSql + " where IT_Packing > 0 and IT_RMItemId > 0 and I.IM_ItemId = IT.IT_ItemId and ";
                StrSql = StrSql + " IT.IT_RefId = SR.Sr_Id  and SR.SR_Type = 'P' ";
                StrSql = StrSql + "   and IT.IT_ItemId = SR.SR_ItemId and IT.IT_RefSrNo = SR.SR_SrNO) B  ";
                StrSql = StrSql + " on A.IM_Id = B.IT_OrderId ";


              
                MySqlCommand cmd = new MySqlCommand(StrSql, cn);
                // Ids is bound as one parameter value; the query does not split it into several
                // ids.
                cmd.Parameters.AddWithValue("@Ids", Ids);
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    // Masters with no matching transaction come back with IT_Packing NULL, which
                    // the reader returns as DBNull with empty text, so such rows produce no line.
                    if(dr["IT_Packing"] != null && dr["IT_Packing"].ToString()  != "")
                    {
                    
                    Jobwork rdr = new Jobwork();
                    // Id__IM_Id is filled from the transaction id IT_Id, the same value as
                    // Item.Id__IT_Id, not from IM_Id.
                    rdr.Id__IM_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                    rdr.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    rdr.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    rdr.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    rdr.Type__IM_Type = dr["IM_Type"].ToString();
                    rdr.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    rdr.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    rdr.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    rdr.Year__IM_Year = dr["IM_Year"].ToString();
                    // Only the date is guarded: a NULL date leaves Date__IM_Date as the new
                    // Jobwork set it, while the numeric master fields are parsed unguarded and
                    // throw on NULL.
                    if(dr["IM_Date"] != null && dr["IM_Date"].ToString() != "") 
                    {
                    rdr.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    rdr.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    rdr.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());
                    rdr.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    rdr.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    rdr.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    rdr.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());


                    rdr.Item.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                    rdr.Item.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    rdr.Item.RMName = dr["IM_ItemName"].ToString();

                    rdr.Item.Cut__IT_Cut = Convert.ToDouble(dr["IT_Cut"].ToString());


                    // Meters come from IT_Packing, and SubTotal is computed below as rate ×
                    // packing, for example 3.5 × 20 = 70, rather than read from IT_SubTotal.
                    rdr.Item.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Packing"].ToString());
                    rdr.Item.Rate__IT_Rate = Convert.ToDouble(dr["SR_Rate"].ToString());
                    rdr.Item.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();

                    
                    rdr.Item.SubTotal__IT_SubTotal = rdr.Item.Rate__IT_Rate * rdr.Item.Mtrs__IT_Mtrs;
                    ObjList.Add(rdr);
                    }

                }
                dr.Close();
                return ObjList;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // The reader is closed on the error path as well, before null is returned.
                if (dr != null) dr.Close();
                return null;
            }
        }
    }
}
