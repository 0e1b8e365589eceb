/*
 * Keeps stock_reference bookkeeping in step for manufacturing job-in entries, using the shared
 * connection field cn obtained from objCmp, the ObjAmiDL saver and the oGlobal log. Saving an
 * entry writes one stock reference row per line that points back to a job-out ('JO') job and may
 * also post to stock master. Deleting an entry removes its master, transaction, stock and
 * reference rows, refreshes each affected item's stock, then recomputes the clear flags on the
 * originating job-out rows. The two readers load transaction lines for display, one matched
 * against stock references and one not. Every public method catches its exceptions, shows the
 * message in a box and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using ABM6_Invoice.Defination;
using LorraTor;
using ABM6_Voucher.Defination;
using ABM6_Item;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        /// <summary>
        /// Recomputes SR_Clear for every 'JO' row of one job, per item, by comparing what went out
        /// against what has been used. All rows are first reset to 'F', and then each item whose
        /// pending amount is exactly zero is set back to 'T'.
        /// </summary>
        public void Set_RawMaterial_Clear_Manucaturing(long JobId, int Level)
        {
            // This blanket reset runs first, so an item the query below no longer returns keeps
            // 'F' rather than an older 'T'.
            string StrSql = "update stock_reference  set SR_Clear = 'F'  " +
                            " where SR_Id = @JobId and SR_Type = 'JO' ";

            cn = objCmp.ConnectForReader(0);
            MySql.Data.MySqlClient.MySqlCommand cmdescape = new MySql.Data.MySqlClient.MySqlCommand(StrSql, cn);
            cmdescape.Parameters.AddWithValue("@JobId", JobId);
            cmdescape.ExecuteNonQuery();

             StrSql = " ";

            // Subquery A sums SR_Mtrs per item over the job's 'JO' rows as OutMtrs. Subquery B
            // sums SR_Mtrs per referenced job and item over rows that point at a 'JO' with level 0
            // and an empty job type. The left join with ifnull gives Used 0 when nothing
            // references the item, so Pending then equals OutMtrs.
            StrSql = StrSql + " select A.*,ifnull(B.Used,0)  Used , (A.OutMtrs - ifnull(B.Used,0) ) Pending  " + Environment.NewLine;
            StrSql = StrSql + " from ( select SR.*,I.IM_ItemName ItemName ,sum(SR_Mtrs) OutMtrs  " + Environment.NewLine;
            StrSql = StrSql + " from stock_reference SR,items I " + Environment.NewLine;
            StrSql = StrSql + " where SR_Type = 'JO' and SR_Id = @JobId and SR.SR_ItemId = I.IM_ItemId  group by SR_ItemId ) A  " + Environment.NewLine;
            StrSql = StrSql + " left join  " + Environment.NewLine;
            StrSql = StrSql + " (select sum(SR_Mtrs) Used,SR_RefId RefId ,SR_ItemId ItemId  " + Environment.NewLine;
            StrSql = StrSql + " from stock_reference SR " + Environment.NewLine;
            // Rows written by Save_JobInStockRefernce carry job type 'I', so this filter leaves
            // them out of Used.
            StrSql = StrSql + " where SR_RefType = 'JO' and SR_Level =0 and SR_JobType = '' group by SR_RefId,SR_ItemId) B  " + Environment.NewLine;
            StrSql = StrSql + " on A.SR_Id = B.RefId and A.SR_ItemId = B.ItemId " + Environment.NewLine;

            cn = objCmp.ConnectForReader(0);
            MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand(StrSql, cn);
            cmd.Parameters.AddWithValue("@JobId", JobId);
            // The reader stays open on the connection from index 0 while each update below runs on
            // the connection from index 1.
            MySql.Data.MySqlClient.MySqlDataReader dr = cmd.ExecuteReader();

            while (dr.Read())
            {
               double  Pending = 0;
               double  Used = 0;

                // Example: OutMtrs 100 with Used 100 gives Pending 0 and the item is marked 'T'.
                // With Used 60, Pending is 40 and the item stays 'F'. The comparison is exact, so
                // any fractional remainder keeps the item uncleared.
                Pending = double.Parse(dr["Pending"].ToString());
                Used = double.Parse(dr["Used"].ToString());
                string strItemId = "";
                strItemId = dr["SR_ItemId"].ToString();

                string fStr = " update stock_reference  set SR_Clear= 'F' ";

                if (Pending == 0)
                {
                    fStr = " update stock_reference  set SR_Clear= 'T' ";
                }
                fStr = fStr + " where SR_Id = @JobId and SR_Type = 'JO'" ;
                fStr = fStr + " and SR_ItemId = @ItemId ";

                // A MySQL connection cannot run a second command while a reader on it is open,
                // which is why these updates use index 1 rather than the reader's index 0.
                cn = objCmp.ConnectForReader(1);
                MySql.Data.MySqlClient.MySqlCommand cmd1 = new MySql.Data.MySqlClient.MySqlCommand(fStr, cn);
                cmd1.Parameters.AddWithValue("@JobId", JobId);
                cmd1.Parameters.AddWithValue("@ItemId", strItemId);
                cmd1.ExecuteNonQuery();
            }
            dr.Close();
        }

        /// <summary>
        /// Deletes one job-in entry and all of its rows, then recomputes the clear flags of the job
        /// it was received against. It returns 0 whether it succeeds or fails, so callers cannot
        /// tell the two outcomes apart from the return value.
        /// </summary>
        public int DeleteJobworkIn_Manucaturing(long Id,string Prifix, string Suffix)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                long JobId = 0;
                string jType = "T";
                // Reads the job reference before anything is deleted, because the master row is
                // the only place it comes from. If no row matches, JobId stays 0, and the final
                // recompute then targets job 0.
                string StrSql1 = "SELECT * from jobwork_master where IM_Id=@Id";
                MySql.Data.MySqlClient.MySqlCommand cmd1 = new MySql.Data.MySqlClient.MySqlCommand(StrSql1, cn);
                cmd1.Parameters.AddWithValue("@Id", Id);
                MySql.Data.MySqlClient.MySqlDataReader dr = cmd1.ExecuteReader();
                while (dr.Read())
                {
                    JobId = Convert.ToInt64(dr["IM_RefId"].ToString());
                    jType = dr["IM_Note1"].ToString();
                }
                dr.Close();

                    // The master and its transaction lines are removed on the connection from
                    // index 1, after the reader on index 0 has been closed.
                    cn = objCmp.ConnectForReader(1);
                    string StrSql1a = "delete from jobwork_master where IM_Id=@Id";
                    MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand(StrSql1a, cn);
                    cmd.Parameters.AddWithValue("@Id", Id);
                    cmd.ExecuteNonQuery();
                    string StrSql2 = "delete from jobwork_transaction where IT_Id=@Id";
                    MySql.Data.MySqlClient.MySqlCommand cmdt = new MySql.Data.MySqlClient.MySqlCommand(StrSql2, cn);
                    cmdt.Parameters.AddWithValue("@Id", Id);
                    cmdt.ExecuteNonQuery();
                    cn = objCmp.ConnectForReader(0);
                    // The distinct items are collected before their stock_master rows are deleted.
                    // The loop below can then refresh each item's opening and closing stock after
                    // its rows are gone.
                    string StrSql = " select * from stock_master where S_Id=@Id and S_VoucherType = @Prifix  group by S_ItemId  ";
                    MySql.Data.MySqlClient.MySqlDataAdapter objDataAdap = new MySql.Data.MySqlClient.MySqlDataAdapter(StrSql, cn);
                    objDataAdap.SelectCommand.Parameters.AddWithValue("@Id", Id);
                    objDataAdap.SelectCommand.Parameters.AddWithValue("@Prifix", Prifix);
                    DataTable objDataTab = new DataTable();
                    objDataAdap.Fill(objDataTab);
                    cn = objCmp.ConnectForReader(0);
                    StrSql = "delete from stock_master where S_Id=@Id and S_VoucherType=@Prifix";
                    MySql.Data.MySqlClient.MySqlCommand Cmd = new MySql.Data.MySqlClient.MySqlCommand(StrSql, cn);
                    Cmd.Parameters.AddWithValue("@Id", Id);
                    Cmd.Parameters.AddWithValue("@Prifix", Prifix);
                    Cmd.ExecuteNonQuery();
                    // Runs once per item, so an entry with three lines of the same item triggers
                    // only one refresh. That holds because the query grouped its result by
                    // S_ItemId.
                    for (int Ctr1 = 0; Ctr1 < objDataTab.Rows.Count; Ctr1++)
                    {
                        long ItemId1 = long.Parse(objDataTab.Rows[Ctr1]["S_ItemId"].ToString());
                        ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock(ItemId1, objCmp, oGlobal, ObjAmiDL);
                    }

                    // With a single parameter, "in (@Prifix)" matches only rows whose type equals
                    // Prifix exactly.
                    StrSql = "delete from stock_reference where SR_Id=@Id and SR_Type in (@Prifix)";
                    MySql.Data.MySqlClient.MySqlCommand cmdd = new MySql.Data.MySqlClient.MySqlCommand(StrSql, cn);
                    cmdd.Parameters.AddWithValue("@Id", Id);
                    cmdd.Parameters.AddWithValue("@Prifix", Prifix);
                    cmdd.ExecuteNonQuery();
                    // This runs last so the recompute sees the reference rows after this entry's
                    // rows have been deleted. Suffix must parse as an integer; otherwise a
                    // FormatException lands in the catch after all the deletes have already run.
                    Set_RawMaterial_Clear_Manucaturing(JobId, int.Parse(Suffix));
                    return 0;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Writes one stock_reference row per line item of a job-in entry, each pointing back to
        /// the job-out job with type 'JO' and job type 'I'. If any saved line is marked as a
        /// return, the entry is also posted to stock master, unless its sales account equals
        /// oGlobal.LastProcess.
        /// </summary>
        public void Save_JobInStockRefernce(ref Jobwork ObjInvoice, string SaveFlag)
        {
            try
            {
                // Set to 'T' by any single returned line and never reset, so one return among many
                // lines is enough to trigger the stock master posting.
                string Clear = "F";
                foreach (var Ctr in ObjInvoice.InvoiceItemDetail)
                {

                    ABM6_Voucher.Defination.Stockreference objInvoice = new ABM6_Voucher.Defination.Stockreference();

                    objInvoice.Id__SR_Id = ObjInvoice.Id__IM_Id;
                    objInvoice.MacId__SR_MacId = ObjInvoice.MacId__IM_MacId;
                    objInvoice.RecId__SR_RecId = ObjInvoice.RecordId__IM_RecId;
                    objInvoice.UserId__SR_UserId = ObjInvoice.UserId__IM_UserId;
                    objInvoice.Date__SR_Date = ObjInvoice.Date__IM_Date;
                    objInvoice.Year__SR_Year = ObjInvoice.Year__IM_Year;
                    objInvoice.Type__SR_Type = ObjInvoice.Prefix__IM_Prefix;
                    if (Ctr.Remark1__IT_Remark1 != null)
                    {
                        objInvoice.Remarks__SR_Remarks = Ctr.Remark1__IT_Remark1;
                    }
                    objInvoice.AccId__SR_AccId = ObjInvoice.CustomerId__IM_CustId;
                    objInvoice.RefNo__SR_RefNo = ObjInvoice.CustRefNo__IM_CustRefNo;
                    objInvoice.InvNo__SR_InvNo = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                    // The line's SrNo, ItemId, Pcs, Cut and Rate are read through ToString and
                    // then parsed. A null or non-numeric value therefore throws, and the exception
                    // is caught below.
                    objInvoice.SrNo__SR_SRNo = int.Parse(Ctr.SrNo__IT_SrNo.ToString());
                    objInvoice.ItemId__SR_ItemId = long.Parse(Ctr.ItemId__IT_ItemId.ToString());
                    objInvoice.RefId__SR_RefId = Ctr.RefId__IT_refId;
                    objInvoice.RefType__SR_RefType = ObjInvoice.Prefix__IM_Prefix;
                    objInvoice.Qty__SR_Qty = double.Parse(Ctr.Pcs__IT_Pcs.ToString());
                    objInvoice.Cut__SR_Cut = double.Parse(Ctr.Cut__IT_Cut.ToString());
                    objInvoice.ThreeXL__SR_3XL = double.Parse(Ctr.ThreeXL__IT_3XL.ToString());
                    objInvoice.FourXL__SR_4XL = double.Parse(Ctr.FourXL__IT_4XL.ToString());
                    // Mtrs is filled from the line's Pcs, like Qty. The SR_Mtrs totals summed in
                    // Set_RawMaterial_Clear_Manucaturing therefore count pieces for these rows.
                    objInvoice.Mtrs__SR_Mtrs = double.Parse(Ctr.Pcs__IT_Pcs.ToString());
                    objInvoice.UnitId__SR_UnitId = Ctr.UnitId__IT_UnitId;
                    objInvoice.Rate__SR_Rate = double.Parse(Ctr.Rate__IT_Rate.ToString()); ;
                    // The header's RefId replaces the line value assigned above, so every row of
                    // one entry references the same job.
                    objInvoice.RefId__SR_RefId = ObjInvoice.RefId__IM_RefId;
                    objInvoice.RefType__SR_RefType ="JO";
                    // The level comes from the header Suffix, so it must be numeric. Example:
                    // Suffix "3" gives level 3, or level 2 when the line is a return.
                    objInvoice.Level__SR_Level = int.Parse(ObjInvoice.Suffix__IM_Suffix.ToString());
                    objInvoice.JobType__SR_JobType = "I";
                    objInvoice.Clear__SR_Clear = "F";
                    objInvoice.ManualClear__SR_ManualClear = "F";
                    if (Ctr.StockRemarks__IT_StockRemarks != null)
                    {
                        objInvoice.Return__SR_Return = Ctr.StockRemarks__IT_StockRemarks;
                    }
                    // A return line is stored one level below the entry's level. Example: Suffix 5
                    // with return 'T' gives level 4, and that row is saved.
                    if ((objInvoice.Return__SR_Return == "T"))
                    {
                        objInvoice.Level__SR_Level = objInvoice.Level__SR_Level -1;
                        Clear = "T";
                    }
                    objInvoice.ProcessType__SR_ProcessType = Ctr.Desc4__IT_Desc4;
                    objInvoice.SaveFlag = "New";
                    objInvoice.WhereCondition = "";
                    // Rows above level 4 and rows with zero or negative pieces are not written.
                    // Example: Suffix 5 without a return stays at level 5 and is skipped. Such a
                    // skipped line can still set Clear when it is a return.
                    if (objInvoice.Level__SR_Level <= 4)
                    {
                        if (objInvoice.Qty__SR_Qty > 0)
                        {
                            AmiData objInvoicen = new AmiData();
                            // The stock reference row is passed to ObjAmiDL.Save as AmiData,
                            // together with SaveFlag "New" and an empty WhereCondition.
                            objInvoicen = objInvoice;
                            ObjAmiDL.Save(objInvoicen);
                        }
                    }
                }

                // Both conditions must hold: the entry's sales account differs from
                // oGlobal.LastProcess, and at least one line was a return.
                if (ObjInvoice.SalesAccId__IM_SalesAccId != oGlobal.LastProcess)
                {
                    if (Clear == "T")
                    {
                        this.Save_JonInToStockMaster_Manufacuring(ref ObjInvoice, "New");
                    }
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Loads an entry's transaction lines matched to the job-in stock reference rows they came
        /// from, and fills the entry number, invoice number, date and supplier from the reference
        /// row. On any error it returns null; if nothing matches, it returns an empty list.
        /// </summary>
        public List<JobworkTransaction> Read_Transaction_OutProcess1_Manufacuring(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string StrSql = "";
                List<JobworkTransaction> objList = new List<JobworkTransaction>();

                StrSql = StrSql + " select IT.*,I.IM_ItemName ItemName,I1.IM_ItemName RMItemName ,G.IM_ItemName GrpName,G.IM_ItemId GrpId , " + Environment.NewLine;
                StrSql = StrSql + " AM.AM_AccName SuppName,UM.UM_Unit Unit,SR.* " + Environment.NewLine;
                // Every table is joined with an inner join. A line is dropped when its item, item
                // group, raw material item, unit, stock reference or account row is missing.
                StrSql = StrSql + " from jobwork_transaction  IT ,items I,items I1, items G ,stock_reference SR,account_master AM,unit_master UM  " + Environment.NewLine;
                StrSql = StrSql + " where IT.IT_ItemId = I.IM_ItemId and UM.UM_Id = IT.IT_UnitId and I.IM_grpno = G.IM_ItemId and IT.IT_RMItemId = I1.IM_ItemId   " + Environment.NewLine;
                // Matches only references of job type 'I' whose id, serial number, item, type and
                // level equal the line's IT_RefId, IT_RefSrNo, IT_ItemId, IT_RefType and IT_Flag.
                StrSql = StrSql + " And IT.IT_Id=@Id  and SR_JobType = 'I' " + Environment.NewLine;
                StrSql = StrSql + " and SR.SR_Id = IT.IT_RefId and IT.IT_RefSrNo = SR.SR_SrNo and IT.IT_ItemId = SR.SR_ITemId " + Environment.NewLine;
                StrSql = StrSql + " and AM.AM_AccId = SR.SR_AccId  and IT.IT_RefType = SR.SR_Type and SR.SR_Level = IT.IT_Flag  " + Environment.NewLine;
                StrSql = StrSql + " order by IT.IT_SrNo " + Environment.NewLine;

                MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand(StrSql, cn);
                cmd.Parameters.AddWithValue("@Id", Id);
                MySql.Data.MySqlClient.MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    JobworkTransaction objInvoice = new JobworkTransaction();
                    objInvoice.RefSrNo__IT_RefSrNo = Convert.ToInt32(dr["IT_RefSrNo"].ToString());
                    objInvoice.RefId__IT_refId = Convert.ToInt64(dr["IT_RefId"].ToString());
                    objInvoice.EntryNo = dr ["SR_RefNo"].ToString();
                    objInvoice.InvoiceNo = dr ["SR_InvNo"].ToString();
                    objInvoice.MfgDate__IT_MfgDate = Convert.ToDateTime(dr["SR_Date"].ToString());
                    // In this method RMItemId and RMName hold the supplier account id and name
                    // taken from the reference row.
                    objInvoice.RMItemId__IT_RMItemId = Convert.ToInt32(dr["SR_AccId"].ToString());
                    objInvoice.RMName = dr["SuppName"].ToString();
                    objInvoice.GrpName = dr["GrpName"].ToString();
                    objInvoice.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    objInvoice.ItemName = dr["ItemName"].ToString();
                    objInvoice.Unit = dr["Unit"].ToString();
                    objInvoice.UnitId__IT_UnitId = Convert.ToInt32(dr["IT_UnitId"].ToString());
                    objInvoice.RefType__IT_RefType = dr["SR_Type"].ToString();
                    objInvoice.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    objInvoice.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                    objInvoice.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());
                    objInvoice.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    objInvoice.Packing__IT_Packing = Convert.ToDouble(dr["IT_Packing"].ToString());
                    objInvoice.Cut__IT_Cut = Convert.ToDouble(dr["IT_Cut"].ToString());
                    objInvoice.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    objInvoice.RateType__IT_RateType = dr["IT_RateType"].ToString();
                    objInvoice.InvQty__IT_InvQty = Convert.ToDouble(dr["IT_InvQty"].ToString());
                    objInvoice.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());
                    objInvoice.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    objInvoice.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    objInvoice.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                    objInvoice.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    objInvoice.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    objInvoice.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();
                    objInvoice.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    objInvoice.Remark2__IT_Remark2 = dr["IT_Remark2"].ToString();
                    objInvoice.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                    objInvoice.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                    objInvoice.Extra4__IT_Extra4 = dr["IT_Extra4"].ToString();
                    objInvoice.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
                    objInvoice.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();
                    objInvoice.Color__IT_Color = dr["IT_Color"].ToString();
                    objInvoice.Cleared__IT_Cleared = dr["IT_CLeared"].ToString();
                    objInvoice.FreeQty__IT_FreeQty = Convert.ToDouble(dr["IT_FreeQty"].ToString());
                    // SR_Level equals IT_Flag because of the join, so Flag gets the same value
                    // here either way.
                    objInvoice.Flag__IT_Flag = Convert.ToInt32(dr["SR_Level"].ToString());
                    objList.Add(objInvoice);
                }
                dr.Close();
                return objList;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // A null result means an error, which differs from an empty list. Callers need to
                // check for null before they iterate.
                return null;
            }
        }

        /// <summary>
        /// Loads an entry's transaction lines with item, group and unit names but without any stock
        /// reference join. This method therefore also returns lines that have no matching
        /// reference, and it includes the size columns as well.
        /// </summary>
        public List<JobworkTransaction> Read_Transaction_InProcess1_Manufacuring(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string StrSql = "";
                List<JobworkTransaction> objList = new List<JobworkTransaction>();

                // The inner joins still drop any line whose item, its group row or its unit row
                // cannot be found.
                StrSql = " select IT.*,I.IM_ItemName ItemName,G.IM_ItemName GrpName,G.IM_ItemId GrpId ,UM.UM_Unit Unit" + Environment.NewLine;
                StrSql = StrSql + " from jobwork_transaction  IT ,items I, items G,unit_master UM  " + Environment.NewLine;
                StrSql = StrSql + " where IT.IT_ItemId = I.IM_ItemId and I.IM_grpno = G.IM_ItemId and UM.UM_Id = IT.IT_UnitId  " + Environment.NewLine;
                StrSql = StrSql + " And IT.IT_Id=@Id " + Environment.NewLine;
                StrSql = StrSql + " order by IT.IT_SrNo " + Environment.NewLine;

                MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand(StrSql, cn);
                cmd.Parameters.AddWithValue("@Id", Id);
                MySql.Data.MySqlClient.MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    JobworkTransaction objInvoice = new JobworkTransaction();
                    objInvoice.RefSrNo__IT_RefSrNo = Convert.ToInt32(dr["IT_RefSrNo"].ToString());
                    objInvoice.RefId__IT_refId = Convert.ToInt64(dr["IT_RefId"].ToString());
                    objInvoice.GrpId = dr["GrpId"].ToString();
                    objInvoice.GrpName = dr["GrpName"].ToString();
                    objInvoice.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    // A database NULL becomes an empty string through ToString, and
                    // Convert.ToInt32 then throws. The catch below turns that into a null return.
                    objInvoice.UnitId__IT_UnitId = Convert.ToInt32 (dr["IT_UnitId"].ToString());                  
                    objInvoice.ItemName = dr["ItemName"].ToString();
                    objInvoice.Unit = dr["Unit"].ToString();
                    objInvoice.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    objInvoice.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                    objInvoice.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());
                    objInvoice.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    objInvoice.Packing__IT_Packing = Convert.ToDouble(dr["IT_Packing"].ToString());
                    objInvoice.Cut__IT_Cut = Convert.ToDouble(dr["IT_Cut"].ToString());
                    objInvoice.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    objInvoice.RateType__IT_RateType = dr["IT_RateType"].ToString();
                    objInvoice.InvQty__IT_InvQty = Convert.ToDouble(dr["IT_InvQty"].ToString());
                    objInvoice.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());
                    objInvoice.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    objInvoice.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    objInvoice.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                    objInvoice.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    objInvoice.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    objInvoice.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();
                    objInvoice.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    objInvoice.Remark2__IT_Remark2 = dr["IT_Remark2"].ToString();
                    objInvoice.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                    objInvoice.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                    objInvoice.Extra4__IT_Extra4 = dr["IT_Extra4"].ToString();
                    objInvoice.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
                    objInvoice.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();
                    objInvoice.Cleared__IT_Cleared = dr["IT_Cleared"].ToString();
                    objInvoice.FreeQty__IT_FreeQty = Convert.ToDouble(dr["IT_FreeQty"].ToString());
                    // Flag is read from the line itself here, whereas the out-process reader takes
                    // it from the reference row's level.
                    objInvoice.Flag__IT_Flag = Convert.ToInt32(dr["IT_Flag"].ToString());
                    objInvoice.Color__IT_Color = dr["IT_Color"].ToString();
                    objInvoice.TwoXL__IT_2XL = Convert.ToDouble(dr["IT_2XL"].ToString());
                    objInvoice.XL__IT_XL = Convert.ToDouble(dr["IT_XL"].ToString());
                    objInvoice.ThreeXL__IT_3XL = Convert.ToDouble(dr["IT_3XL"].ToString());
                    objInvoice.FourXL__IT_4XL = Convert.ToDouble(dr["IT_4XL"].ToString()); 
                    objInvoice.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();
                    objList.Add(objInvoice);
                }
                dr.Close();
                return objList;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Saves caller-built stock reference rows under the given invoice, stamping each row with
        /// the invoice's id, machine, record, user, year, type and customer. Each row keeps the
        /// date it already holds.
        /// </summary>
        public void Save_JobInToStockRefernce_Manufacuring_Clear(List<ABM6_Voucher.Defination.Stockreference> lststockReference, BaseInvoice ObjInvoice)
        {
            try
            {
                for (int Ctr = 0; Ctr < lststockReference.Count; Ctr++)
                {

                    ABM6_Voucher.Defination.Stockreference objInvoice = lststockReference[Ctr];
                    objInvoice.Id__SR_Id = ObjInvoice.Id__IM_Id;
                    objInvoice.MacId__SR_MacId = ObjInvoice.MacId__IM_MacId;
                    objInvoice.RecId__SR_RecId = ObjInvoice.RecordId__IM_RecId;
                    objInvoice.UserId__SR_UserId = ObjInvoice.UserId__IM_UserId;
                    objInvoice.Year__SR_Year = ObjInvoice.Year__IM_Year;
                    objInvoice.Type__SR_Type = ObjInvoice.Prefix__IM_Prefix;
                    objInvoice.AccId__SR_AccId = ObjInvoice.CustomerId__IM_CustId;
                    // An invoice number already on the row is kept; only a null or empty one is
                    // filled from the invoice.
                    if (objInvoice.InvNo__SR_InvNo == null || objInvoice.InvNo__SR_InvNo == "")
                    {
                        objInvoice.InvNo__SR_InvNo = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                    }
                    // Every row is saved with both clear flags set to 'F', whatever values the
                    // caller supplied.
                    objInvoice.Clear__SR_Clear = "F";
                    objInvoice.ManualClear__SR_ManualClear = "F";
                    objInvoice.SaveFlag = "New";
                    objInvoice.WhereCondition = "";
                    AmiData objInvoices = new AmiData();
                    objInvoices = objInvoice;
                    // Each row is saved on its own. If one save throws, the loop stops, and the
                    // rows already saved stay in place.
                    ObjAmiDL.Save(objInvoices);
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
