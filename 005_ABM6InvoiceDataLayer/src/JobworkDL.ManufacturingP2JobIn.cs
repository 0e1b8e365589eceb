/*
 * Writes and removes the stock records for a manufacturing jobwork invoice. Item lines become
 * stock_reference rows. Returned lines also trigger '+' movements in stock_master, and each stock
 * movement saved or removed is followed by an opening/closing stock recalculation for its item.
 * Deletion removes the header, lines, stock and reference rows in that order, then recomputes the
 * SR_Clear flags of the referenced job: rows become 'T' when the metres summed from level-0 rows
 * pointing at them equal their own. Direct SQL goes through the shared cn field, which is
 * reassigned from objCmp.ConnectForReader before each use, and methods with a try block log and
 * show errors instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data;
using System.Reflection;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        /// <summary>
        /// Posts one '+' stock_master movement per invoice line whose StockQty is above zero,
        /// stamped with the header's id, date, year, customer, invoice number and prefix. Lines
        /// with zero or negative StockQty produce nothing. Any exception, including a parse
        /// failure, is logged and shown and the method returns normally, so lines saved before the
        /// failure stay saved.
        /// </summary>
        public void Save_JonInToStockMaster_ManufacuringP2(ref ABM6_Invoice.Defination.Jobwork ObjInvoice, string SaveFlag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                // One StockMaster instance is refilled for each qualifying line, so every field
                // set in the loop replaces the previous line's value before the next save.
                ABM6_Voucher.Defination.StockMaster objStkMaster = new ABM6_Voucher.Defination.StockMaster(objCmp, oGlobal);
                ABM6_Invoice.Defination.Jobwork objInvoice = ObjInvoice;
                for (int i = 0; i < objInvoice.InvoiceItemDetail.Count; i++)
                {
                    if (objInvoice.InvoiceItemDetail[i].StockQty__IT_StockQty > 0)
                    {
                        objStkMaster.Id__S_Id = objInvoice.Id__IM_Id;
                        objStkMaster.MacId__S_MacId = objInvoice.MacId__IM_MacId;
                        objStkMaster.RecId__S_RecId = objInvoice.RecordId__IM_RecId;
                        objStkMaster.Date__S_Date = objInvoice.Date__IM_Date;
                        objStkMaster.Year__S_Year = objInvoice.Year__IM_Year;
                        objStkMaster.EntryNo__S_EntryNo = objInvoice.CustRefNo__IM_CustRefNo;
                        objStkMaster.Remarks__S_Remarks = objInvoice.Remarks1__IM_Remarks1;

                        objStkMaster.AccId__S_AccId = objInvoice.CustomerId__IM_CustId;

                        objStkMaster.QtySign__S_QtySign = '+';
                        objStkMaster.BillNo__S_BillNo = objInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                        objStkMaster.VoucherType__S_VoucherType = objInvoice.Prefix__IM_Prefix.ToString();
                        // Detail values go through ToString and Parse, so a value that does not
                        // render as a number throws FormatException and ends the loop through the
                        // catch.
                        objStkMaster.SrNo__S_SrNo = int.Parse(objInvoice.InvoiceItemDetail[i].SrNo__IT_SrNo.ToString());
                        objStkMaster.ItemId__S_ItemId = long.Parse(objInvoice.InvoiceItemDetail[i].ItemId__IT_ItemId.ToString());
                        objStkMaster.Qty__S_Qty = Double.Parse(objInvoice.InvoiceItemDetail[i].StockQty__IT_StockQty.ToString());
                        // The line's SerialNo becomes the stock level, the same value a returned
                        // line gets as its reference level in Save_JobInStockRefernceP2.
                        objStkMaster.Level_S_Level = int.Parse(objInvoice.InvoiceItemDetail[i].SerialNo__IT_SerialNo.ToString());
                        if (objStkMaster.Qty__S_Qty > 0)
                        {
                            // Insert Into Stock Table Values()
                            objStkMaster.SaveFlag = "New";
                            objStkMaster.WhereCondition = "";
                            LorraTor.AmiData objAmi = new LorraTor.AmiData();
                            objAmi = objStkMaster;
                            // The recalculation runs after each line's save rather than once at
                            // the end, so an item on several lines is recomputed once per line.
                            ObjAmiDL.Save(objAmi);
                            // update Opening Stock
                            ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock(objStkMaster.ItemId__S_ItemId, objCmp, oGlobal, ObjAmiDL);
                        }
                    }
                }
            }
            catch (Exception G2)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + G2.Message + " Source : " + G2.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Stamps header values onto caller-built reference rows and inserts each as a new row with
        /// Clear and ManualClear set to 'F'. Rows are written in list order; an empty list saves
        /// nothing, and an exception stops the loop with earlier rows already saved.
        /// </summary>
        public void Save_JobInToStockRefernce_Manufacuring_ClearP2(List<ABM6_Voucher.Defination.Stockreference> lststockReference, BaseInvoice ObjInvoice)
        {
            try
            {
                for (int i = 0; i < lststockReference.Count; i++)
                {
                    ABM6_Voucher.Defination.Stockreference objStkRef = lststockReference[i];
                    objStkRef.Id__SR_Id = ObjInvoice.Id__IM_Id;
                    objStkRef.MacId__SR_MacId = ObjInvoice.MacId__IM_MacId;
                    objStkRef.RecId__SR_RecId = ObjInvoice.RecordId__IM_RecId;
                    objStkRef.UserId__SR_UserId = ObjInvoice.UserId__IM_UserId;
                    objStkRef.Year__SR_Year = ObjInvoice.Year__IM_Year;
                    objStkRef.Type__SR_Type = ObjInvoice.Prefix__IM_Prefix;
                    objStkRef.RefNo__SR_RefNo = ObjInvoice.CustRefNo__IM_CustRefNo;

                    objStkRef.AccId__SR_AccId = ObjInvoice.CustomerId__IM_CustId;

                    // An invoice number already on the row is kept; only a null or empty one is
                    // replaced by the header's invoice number.
                    if (objStkRef.InvNo__SR_InvNo == null || objStkRef.InvNo__SR_InvNo == "")
                    {
                        objStkRef.InvNo__SR_InvNo = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                    }

                    objStkRef.Clear__SR_Clear = "F";
                    objStkRef.ManualClear__SR_ManualClear = "F";
                    objStkRef.SaveFlag = "New";
                    objStkRef.WhereCondition = "";
                    LorraTor.AmiData objAmi = new LorraTor.AmiData();
                    objAmi = objStkRef;
                    ObjAmiDL.Save(objAmi);

                }
            }
            catch (Exception G2)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + G2.Message + " Source : " + G2.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds one reference row per invoice line from header and line values, but only lines
        /// whose Extra3 is "1" are saved. If any line is marked as returned, stock movements for
        /// the invoice are posted afterwards through Save_JonInToStockMaster_ManufacuringP2.
        /// </summary>
        public void Save_JobInStockRefernceP2(ref ABM6_Invoice.Defination.Jobwork ObjInvoice, string SaveFlag)
        {
            try
            {
                // Becomes "T" as soon as one line carries return flag "T", whether or not that
                // line is saved, and stays "T" for the rest of the loop.
                string Raw_ClearFlag = "F";
                ABM6_Invoice.Defination.Jobwork objInvoice = ObjInvoice;
                for (int i = 0; i < objInvoice.InvoiceItemDetail.Count; i++)
                {
                    ABM6_Voucher.Defination.Stockreference objStkRef = new ABM6_Voucher.Defination.Stockreference();
                    objStkRef.Id__SR_Id = objInvoice.Id__IM_Id;
                    objStkRef.MacId__SR_MacId = objInvoice.MacId__IM_MacId;
                    objStkRef.RecId__SR_RecId = objInvoice.RecordId__IM_RecId;
                    objStkRef.UserId__SR_UserId = objInvoice.UserId__IM_UserId;
                    objStkRef.Date__SR_Date = objInvoice.Date__IM_Date;
                    objStkRef.Year__SR_Year = objInvoice.Year__IM_Year;
                    objStkRef.Type__SR_Type = objInvoice.Prefix__IM_Prefix;
                    // A null line remark leaves the new row's remark unset.
                    if (objInvoice.InvoiceItemDetail[i].Remark1__IT_Remark1 != null)
                    {
                        objStkRef.Remarks__SR_Remarks = objInvoice.InvoiceItemDetail[i].Remark1__IT_Remark1;
                    }

                    objStkRef.AccId__SR_AccId = objInvoice.CustomerId__IM_CustId;

                    objStkRef.SalesAccId__SR_SalesAccId = objInvoice.SalesAccId__IM_SalesAccId;
                    objStkRef.RefNo__SR_RefNo = ObjInvoice.CustRefNo__IM_CustRefNo;
                    objStkRef.InvNo__SR_InvNo = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                    objStkRef.SrNo__SR_SRNo = int.Parse(objInvoice.InvoiceItemDetail[i].SrNo__IT_SrNo.ToString());
                    objStkRef.ItemId__SR_ItemId = long.Parse(objInvoice.InvoiceItemDetail[i].ItemId__IT_ItemId.ToString());
                    // This line-level RefId and the prefix type set below are overwritten further
                    // down by the header RefId and "JO", so the saved row carries those later
                    // values.
                    objStkRef.RefId__SR_RefId = objInvoice.InvoiceItemDetail[i].RefId__IT_refId;
                    objStkRef.RefType__SR_RefType = ObjInvoice.Prefix__IM_Prefix;
                    // Qty and Mtrs both come from the line's Pcs.
                    objStkRef.Qty__SR_Qty = double.Parse(objInvoice.InvoiceItemDetail[i].Pcs__IT_Pcs.ToString());
                    objStkRef.Cut__SR_Cut = double.Parse(objInvoice.InvoiceItemDetail[i].Cut__IT_Cut.ToString());
                    objStkRef.ThreeXL__SR_3XL = double.Parse(objInvoice.InvoiceItemDetail[i].ThreeXL__IT_3XL.ToString());
                    objStkRef.FourXL__SR_4XL = double.Parse(objInvoice.InvoiceItemDetail[i].FourXL__IT_4XL.ToString());
                    objStkRef.Mtrs__SR_Mtrs = double.Parse(objInvoice.InvoiceItemDetail[i].Pcs__IT_Pcs.ToString());
                    objStkRef.UnitId__SR_UnitId = objInvoice.InvoiceItemDetail[i].UnitId__IT_UnitId;
                    objStkRef.Rate__SR_Rate = double.Parse(objInvoice.InvoiceItemDetail[i].Rate__IT_Rate.ToString());
                    objStkRef.RefId__SR_RefId = objInvoice.RefId__IM_RefId;
                    objStkRef.RefType__SR_RefType = "JO";
                    objStkRef.Color__SR_Color = objInvoice.InvoiceItemDetail[i].Color__IT_Color;
                    
                    // Level is SerialNo plus one, e.g. SerialNo 2 gives level 3; a returned line
                    // drops back to 2 below.
                    objStkRef.Level__SR_Level = int.Parse(objInvoice.InvoiceItemDetail[i].SerialNo__IT_SerialNo.ToString());
                    objStkRef.Level__SR_Level = objStkRef.Level__SR_Level + 1;
                    objStkRef.JobType__SR_JobType = "I";
                    objStkRef.Clear__SR_Clear = "F";
                    objStkRef.ManualClear__SR_ManualClear = "F";
                    // Return is read from the line's StockRemarks; a null remark leaves Return
                    // unchanged.
                    if (objInvoice.InvoiceItemDetail[i].StockRemarks__IT_StockRemarks != null)
                    {
                        objStkRef.Return__SR_Return = objInvoice.InvoiceItemDetail[i].StockRemarks__IT_StockRemarks;
                    }
                    if (objStkRef.Return__SR_Return == "T")
                    {
                        objStkRef.Level__SR_Level = objStkRef.Level__SR_Level - 1;
                        Raw_ClearFlag = "T";
                    }
                    objStkRef.ProcessType__SR_ProcessType = objInvoice.InvoiceItemDetail[i].Desc4__IT_Desc4;
                    // Insert Into Stock Table Values()
                    objStkRef.SaveFlag = "New";
                    objStkRef.WhereCondition = "";

                    // Rows are built for every line, but only those with Extra3 equal to "1" reach
                    // the database.
                    if (objInvoice.InvoiceItemDetail[i].Extra3__IT_Extra3 == "1")
                    {
                        LorraTor.AmiData objAmi11 = new LorraTor.AmiData();
                        objAmi11 = objStkRef;
                        ObjAmiDL.Save(objAmi11);
                    }
                }
                // Runs once after the loop and posts stock for every line with StockQty above
                // zero, not only the returned ones.
                if (Raw_ClearFlag == "T")
                {
                    Save_JonInToStockMaster_ManufacuringP2(ref ObjInvoice, "New");
                }
            }
            catch (Exception G2)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + G2.Message + " Source : " + G2.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Recomputes SR_Clear for the "JO" reference rows of the given job: all are first reset to
        /// 'F', then each item is set from how many metres remain pending.
        /// </summary>
        public void Set_RawMaterial_Clear_ManucaturingP2(long JobId, long SalesAccId)
        {
            string Sql = "update stock_reference  "
                         + "set SR_Clear = 'F' "
                         + " where SR_Id = " + JobId + " and SR_Type = 'JO' ";
            cn = objCmp.ConnectForReader(0);
            MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand(Sql, cn);
            cmd.ExecuteNonQuery();


            string str = " ";

            // A holds each JO row of the job with its own SR_Mtrs as OutMtrs; B sums SR_Mtrs of
            // level-0 rows with an empty JobType that point back through SR_RefId, grouped by
            // reference, item and serial number. The left join keeps unmatched rows with Used 0,
            // so Pending equals OutMtrs. Example: OutMtrs 50 and Used 50 give Pending 0; Used 30
            // gives Pending 20.
            str = str + " select A.*,ifnull(B.Used,0)  Used , (A.OutMtrs - ifnull(B.Used,0) ) Pending  " + Environment.NewLine;
            str = str + " from ( select SR.*,I.IM_ItemName ItemName ,SR_Mtrs OutMtrs  " + Environment.NewLine;
            str = str + " from stock_reference SR,items I " + Environment.NewLine;
            str = str + " where SR_Type = 'JO' and SR_Id = " + JobId + " " + Environment.NewLine;
            str = str + "  and SR.SR_ItemId = I.IM_ItemId  ) A  " + Environment.NewLine;
            str = str + " left join  " + Environment.NewLine;
            str = str + " (select sum(SR_Mtrs) Used,SR_RefId RefId ,SR_ItemId ItemId,SR_SerialNo SrNo ,SR_Level Level " + Environment.NewLine;
            str = str + " from stock_reference SR " + Environment.NewLine;
            str = str + " where SR_RefType = 'JO' and SR_Level =0 and SR_JobType = '' group by SR_RefId,SR_ItemId,SR_SerialNo) B  " + Environment.NewLine;
            str = str + " on A.SR_Id = B.RefId and A.SR_ItemId = B.ItemId and A.SR_SrNo = B.SrNo " + Environment.NewLine;

            cn = objCmp.ConnectForReader(0);
            MySql.Data.MySqlClient.MySqlCommand SqlCommand = new MySql.Data.MySqlClient.MySqlCommand(str, cn);
            MySql.Data.MySqlClient.MySqlDataReader dr = SqlCommand.ExecuteReader();
            while (dr.Read())
            {
                double Pending = 0;
                double Used = 0;
                Pending = double.Parse(dr["Pending"].ToString());
                Used = double.Parse(dr["Used"].ToString());
                string AccId = "";
                // AccId holds the row's SR_ItemId, and the update below targets every JO row of
                // the job with that item.
                AccId = dr["SR_ItemId"].ToString();
                string clear = " update stock_reference  "
                            + "set SR_Clear= 'F' ";
                // Only an exact zero marks the item clear; any remainder, or a negative Pending
                // when Used exceeds OutMtrs, writes 'F'. Because the update covers all rows of the
                // item, an item on several rows gets the flag of the last row read.
                if (Pending == 0)
                {
                    clear = " update stock_reference  "
                            + "set SR_Clear= 'T' ";
                }

                clear = clear + " where SR_Id = " + JobId + " and SR_Type = 'JO'";
                clear = clear + " and SR_ItemId = " + AccId + " ";
                // The update runs while the reader from the index-0 connection is still open; the
                // reader is closed only after the loop.
                cn = objCmp.ConnectForReader(1);
                MySql.Data.MySqlClient.MySqlCommand cmdClear = new MySql.Data.MySqlClient.MySqlCommand(clear, cn);
                cmdClear.ExecuteNonQuery();

            }
            dr.Close();
        }

        /// <summary>
        /// Deletes a jobwork record and everything posted for it, then recomputes the clear flags
        /// of the job it references. Returns 0 both on success and after a caught exception, so the
        /// return value does not tell the two apart.
        /// </summary>
        public int DeleteJobworkIn_Manucaturing2(long Id, string Prifix)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                long JobId = 0;
                long SalesAccId = 0;
                string GSTRICheck = "T";
                // The header is read first because its IM_RefId is needed after the master row is
                // gone; with no matching row JobId stays 0, and with several the last one read
                // wins. A null IM_RefId or IM_SalesAccId fails Convert.ToInt64 here, before
                // anything is deleted.
                MySql.Data.MySqlClient.MySqlCommand SqlComd = new MySql.Data.MySqlClient.MySqlCommand("SELECT * from jobwork_master where IM_Id=" + Id, cn);
                MySql.Data.MySqlClient.MySqlDataReader recSet = SqlComd.ExecuteReader();
                while (recSet.Read())
                {
                    JobId = Convert.ToInt64(recSet["IM_RefId"].ToString());
                    GSTRICheck = recSet["IM_Note1"].ToString();
                    SalesAccId = Convert.ToInt64(recSet["IM_SalesAccId"].ToString());
                }
                recSet.Close();


                cn = objCmp.ConnectForReader(1);
                MySql.Data.MySqlClient.MySqlCommand SqlCommand = new MySql.Data.MySqlClient.MySqlCommand("delete from jobwork_master where IM_Id=" + Id, cn);
                SqlCommand.ExecuteNonQuery();


                MySql.Data.MySqlClient.MySqlCommand SqlCommand1 = new MySql.Data.MySqlClient.MySqlCommand("delete from jobwork_transaction where IT_Id=" + Id, cn);
                SqlCommand1.ExecuteNonQuery();

                cn = objCmp.ConnectForReader(0);
                // Affected item ids are collected before the stock rows are deleted, since the
                // same query would find nothing afterwards; GROUP BY S_ItemId gives one row per
                // item.
                string Strsql = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = @Prifix  group by S_ItemId  ";
                MySql.Data.MySqlClient.MySqlDataAdapter da = new MySql.Data.MySqlClient.MySqlDataAdapter(Strsql, cn);
                da.SelectCommand.Parameters.AddWithValue("@Prifix", Prifix);
                DataTable dt = new DataTable();
                da.Fill(dt);

                cn = objCmp.ConnectForReader(0);
                MySql.Data.MySqlClient.MySqlCommand SqlCmd1 = new MySql.Data.MySqlClient.MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType=@Prifix", cn);
                SqlCmd1.Parameters.AddWithValue("@Prifix", Prifix);
                SqlCmd1.ExecuteNonQuery();


                // Recalculation runs after the delete so each item's opening and closing stock no
                // longer include the removed movements.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    long ItemId = long.Parse(dt.Rows[i]["S_ItemId"].ToString());
                    ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock(ItemId, objCmp, oGlobal, ObjAmiDL);
                }

                // The single @Prifix parameter makes IN (...) match exactly that one type.
                MySql.Data.MySqlClient.MySqlCommand SqlCmd2 = new MySql.Data.MySqlClient.MySqlCommand("delete from stock_reference where SR_Id=" + Id + " and SR_Type in (@Prifix)", cn);
                SqlCmd2.Parameters.AddWithValue("@Prifix", Prifix);
                SqlCmd2.ExecuteNonQuery();
                // Runs last, after this record's reference rows are gone, so their metres no
                // longer count as used toward the referenced job.
                Set_RawMaterial_Clear_ManucaturingP2(JobId, SalesAccId);

                return 0;
            }
            catch (Exception G2)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + G2.Message + " Source : " + G2.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Same clear-flag recomputation as Set_RawMaterial_Clear_ManucaturingP2 but per item
        /// rather than per row: A sums SR_Mtrs of all JO rows of the job per item, and B sums usage
        /// per reference and item without the serial number. Example: an item on two rows of 30 and
        /// 20 metres with 50 metres used gives Pending 0, and all its rows become 'T'.
        /// </summary>
        public void Set_RawMaterial_Clear_Manucaturing2(long JobId)
        {
            string Sql = "update stock_reference  "
                         + "set SR_Clear = 'F' "
                         + " where SR_Id = " + JobId + " and SR_Type = 'JO' ";
            cn = objCmp.ConnectForReader(0);
            MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand(Sql, cn);
            cmd.ExecuteNonQuery();


            string str = " ";

            str = str + " select A.*,ifnull(B.Used,0)  Used , (A.OutMtrs - ifnull(B.Used,0) ) Pending  " + Environment.NewLine;
            str = str + " from ( select SR.*,I.IM_ItemName ItemName ,sum(SR_Mtrs) OutMtrs  " + Environment.NewLine;
            str = str + " from stock_reference SR,items I " + Environment.NewLine;
            str = str + " where SR_Type = 'JO' and SR_Id = " + JobId + " " + Environment.NewLine;
            str = str + " and SR.SR_ItemId = I.IM_ItemId  group by SR_ItemId ) A  " + Environment.NewLine;
            str = str + " left join  " + Environment.NewLine;
            str = str + " (select sum(SR_Mtrs) Used,SR_RefId RefId ,SR_ItemId ItemId  " + Environment.NewLine;
            str = str + " from stock_reference SR " + Environment.NewLine;
            str = str + " where SR_RefType = 'JO' and SR_Level =0 and SR_JobType = '' group by SR_RefId,SR_ItemId) B  " + Environment.NewLine;
            // B rows are matched only on reference and item here.
            str = str + " on A.SR_Id = B.RefId and A.SR_ItemId = B.ItemId " + Environment.NewLine;

            cn = objCmp.ConnectForReader(0);
            MySql.Data.MySqlClient.MySqlCommand SqlCommand = new MySql.Data.MySqlClient.MySqlCommand(str, cn);
            MySql.Data.MySqlClient.MySqlDataReader dr = SqlCommand.ExecuteReader();
            while (dr.Read())
            {
                double Pending = 0;
                double Used = 0;
                Pending = double.Parse(dr["Pending"].ToString());
                Used = double.Parse(dr["Used"].ToString());
                string AccId = "";
                AccId = dr["SR_ItemId"].ToString();
                string clear = " update stock_reference  "
                            + "set SR_Clear= 'F' ";
                if (Pending == 0)
                {
                    clear = " update stock_reference  "
                            + "set SR_Clear= 'T' ";
                }

                clear = clear + " where SR_Id = " + JobId + " and SR_Type = 'JO'";
                clear = clear + " and SR_ItemId = " + AccId + " ";
                cn = objCmp.ConnectForReader(1);
                MySql.Data.MySqlClient.MySqlCommand cmdClear = new MySql.Data.MySqlClient.MySqlCommand(clear, cn);
                cmdClear.ExecuteNonQuery();

            }
        }

        /// <summary>
        /// Deletes a jobwork record, its "JO" stock movements and its reference rows, recalculating
        /// stock for every affected item. Returns 1 on success and 0 after a caught exception.
        /// </summary>
        public int Delete_Process2_Manufacturing(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string Sql;
                // Both deletes go in one command as two statements separated by semicolons.
                Sql = "   delete from jobwork_master where IM_Id = " + Id + "; " + Environment.NewLine;
                Sql = Sql + "  delete from jobwork_transaction  where IT_Id = " + Id + " ; ";
                MySql.Data.MySqlClient.MySqlCommand SqlComm1 = new MySql.Data.MySqlClient.MySqlCommand(Sql, cn);
                SqlComm1.ExecuteNonQuery();

                // Item ids are read before deletion for the same reason as in
                // DeleteJobworkIn_Manucaturing2; the voucher type is fixed to "JO" rather than
                // passed in.
                Sql = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = 'JO'  group by S_ItemId  ";
                MySql.Data.MySqlClient.MySqlDataAdapter da = new MySql.Data.MySqlClient.MySqlDataAdapter(Sql, cn);
                DataTable dt = new DataTable();
                da.Fill(dt);
                cn = objCmp.ConnectForReader(0);
                MySql.Data.MySqlClient.MySqlCommand SqlCmd1 = new MySql.Data.MySqlClient.MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType='JO'", cn);
                SqlCmd1.ExecuteNonQuery();


                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    long ItemId = long.Parse(dt.Rows[i]["S_ItemId"].ToString());
                    ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock(ItemId, objCmp, oGlobal, ObjAmiDL);
                }

                // Reference rows are removed last through
                // Delete_From_reference_Stock_P2_Manufacturing with the same id and type "JO".
                Delete_From_reference_Stock_P2_Manufacturing(Id, "JO");
                return 1;
            }
            catch (Exception G2)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + G2.Message + " Source : " + G2.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Sets one discount percentage on every jobwork header whose id appears in the
        /// comma-separated Id list. An empty list yields IN (NULL), which updates no rows; a
        /// non-numeric id makes AddIdListParameters throw, and the catch skips the update.
        /// </summary>
        public void Update_Discount(string Id, double Per)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string sql;
                MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand();
                cmd.Connection = cn;
                // Per is written into the SQL text through its string conversion, while the ids go
                // in as parameters.
                sql = "update jobwork_master "
                    + " set IM_DiscPer = " + Per + " where IM_Id in ( " + AddIdListParameters(cmd, Id) + ")";
                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();
            }
            catch (Exception G2)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + G2.Message + " Source : " + G2.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Sets IM_RMClear and IM_Paid together to the same Flag for each listed id, e.g. strId
        /// "4,9" with Flag "T" marks both records.
        /// </summary>
        public void Job_ManualClear_Bill(string strId, string Flag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string sql = "";
                MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand();
                cmd.Connection = cn;
                sql = sql + "  update jobwork_master SET IM_RMClear = @Flag,IM_Paid = @Flag where IM_Id in (" + AddIdListParameters(cmd, strId) + ")";


                cmd.CommandText = sql;
                // Parameters are matched by name, so adding @Flag after the id parameters does not
                // matter.
                cmd.Parameters.AddWithValue("@Flag", Flag);
                cmd.ExecuteNonQuery();
            }
            catch (Exception G2)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + G2.Message + " Source : " + G2.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private static string AddIdListParameters(MySql.Data.MySqlClient.MySqlCommand cmd, string idList)
        {
            List<string> names = new List<string>();
            foreach (string part in idList.Split(','))
            {
                // Spaces are trimmed on both sides of the quote trim, so " ' 15 ' " becomes "15".
                string value = part.Trim().Trim('\'').Trim();
                // Empty parts, such as from a trailing comma, are skipped without using up a
                // parameter number.
                if (value.Length == 0)
                {
                    continue;
                }
                // The index is the count of names added so far, so names stay consecutive even
                // when parts are skipped.
                string name = "@IdList" + names.Count;
                // long.Parse throws FormatException for a non-numeric part, leaving the parameters
                // added before it on cmd.
                cmd.Parameters.AddWithValue(name, long.Parse(value));
                names.Add(name);
            }
            // "NULL" keeps the IN clause valid when the list has no ids; IN (NULL) matches no row.
            return names.Count > 0 ? string.Join(",", names) : "NULL";
        }
    }
}
