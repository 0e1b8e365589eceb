/*
 * Copies jobwork voucher item lines into stock_master and recalculates each touched item's opening
 * and closing stock. It also tracks whether the lines of a 'JO-S' voucher have been received in
 * full and sets a clear flag on each line and on the voucher. It can remove a voucher's
 * stock_master rows and recalculate the items they covered, and it reads a voucher's uncleared
 * lines with item names and received totals. The shared cn field is reassigned through
 * objCmp.ConnectForReader, with index 1 used for queries issued while a reader from an earlier
 * connection is still open. Every method catches all exceptions, shows and logs them, and
 * Read_Transaction_Item_StitchIn then returns null.
 */
#region NameSpaces Using
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Reflection;
using System.Data.Sql;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;
using ABM6_Invoice.Defination;
using ABM6_Account.Defination;
using LorraTor;
using ABM6_Voucher;
using ABM6_Item;
#endregion

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        #region for Stitch In & Out VTR-11 & MainIMestation

        #region Save_JobInToStockMaster_Stitch
        /// <summary>
        /// For Stitch Out , this will Push the Data from Stitch Out tables to Stock Master Table
        /// </summary>
        /// <param name="ObjInvoice"></param>
        /// <param name="SaveFlag"></param>
        public void Save_JobInToStockMaster_Stitch(ref BaseInvoice ObjInvoice, string SaveFlag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                // One StockMaster instance is created once and refilled on every pass of the loop
                // below. Each field set here is overwritten per line, so no line's values carry
                // over into the next saved row.
                ABM6_Voucher.Defination.StockMaster objsto = new ABM6_Voucher.Defination.StockMaster(objCmp, oGlobal);

                // The cast throws InvalidCastException when ObjInvoice is not a Jobwork. The catch
                // below only shows and logs that, and nothing is saved.
                ABM6_Invoice.Defination.Jobwork objJobVch1 = (ABM6_Invoice.Defination.Jobwork)ObjInvoice;
                // Each invoice item line becomes one stock_master row. An empty InvoiceItemDetail
                // list saves nothing and triggers no stock recalculation.
                for (int i = 0; i < objJobVch1.InvoiceItemDetail.Count; i++)
                {
                    // The header fields (Id, MacId, RecId, date, year, account, bill number,
                    // prefix) come from the voucher, so every row of one voucher shares them and
                    // differs only in the line fields.
                    objsto.Id__S_Id = objJobVch1.Id__IM_Id;
                    objsto.MacId__S_MacId = objJobVch1.MacId__IM_MacId;
                    objsto.RecId__S_RecId = objJobVch1.RecordId__IM_RecId;
                    objsto.Date__S_Date = objJobVch1.Date__IM_Date;
                    objsto.Year__S_Year = objJobVch1.Year__IM_Year;
                    objsto.EntryNo__S_EntryNo = "";
                    objsto.AccId__S_AccId = objJobVch1.CustomerId__IM_CustId;
                    // Every row is written with QtySign '+', whatever the line holds.
                    objsto.QtySign__S_QtySign = '+';
                    objsto.BillNo__S_BillNo = objJobVch1.InvoiceNumber__IM_InvoiceNo.ToString();
                    // The voucher prefix becomes S_VoucherType. Delete_Fromstock_master_StitchIn
                    // matches rows on S_Id and S_VoucherType, so its Flag must equal this prefix
                    // to remove these rows.
                    objsto.VoucherType__S_VoucherType = objJobVch1.Prefix__IM_Prefix.ToString();
                    // These values go through ToString and then Parse, so a non-numeric value
                    // throws FormatException and stops the loop. For example, Pcs 12.5 becomes
                    // "12.5", which parses back to 12.5.
                    objsto.SrNo__S_SrNo = int.Parse(objJobVch1.InvoiceItemDetail[i].SrNo__IT_SrNo.ToString());
                    objsto.ItemId__S_ItemId = long.Parse(objJobVch1.InvoiceItemDetail[i].ItemId__IT_ItemId.ToString());
                    objsto.Qty__S_Qty = double.Parse(objJobVch1.InvoiceItemDetail[i].Pcs__IT_Pcs.ToString());
                    objsto.RollNo__S_RollNo = objJobVch1.InvoiceItemDetail[i].Extra4__IT_Extra4.ToString();  // HERE WE Store Color  
                    // The four amount fields are stored as text in Size and Extra1 to Extra3, so
                    // DisAmt 4 becomes "4". Read_Transaction_Item_StitchIn sums the same four
                    // jobwork_transaction columns as received quantities.
                    objsto.Size__S_Size = objJobVch1.InvoiceItemDetail[i].DisAmt__IT_DisAmt.ToString();
                    objsto.Extra1__S_Extra1 = objJobVch1.InvoiceItemDetail[i].VatAmt__IT_VatAmt.ToString();
                    objsto.Extra2__S_Extra2 = objJobVch1.InvoiceItemDetail[i].AddtaxAmt__IT_AddtaxAmt.ToString();
                    objsto.Extra3__S_Extra3 = objJobVch1.InvoiceItemDetail[i].ToatalRare1__IT_ToatalRare1.ToString();

                    objsto.SaveFlag = "New";
                    objsto.WhereCondition = "";
                    // The new AmiData is replaced at once by objsto, so Save receives the
                    // StockMaster through a reference of type AmiData.
                    LorraTor.AmiData objAmi = new LorraTor.AmiData();
                    objAmi = objsto;
                    this.ObjAmiDL.Save(objAmi);
                    // The recalculation runs right after each row is saved. An item that appears
                    // on three lines is recalculated three times, and the last run includes all
                    // three rows.
                    UpdateOPStock.UpdateopeningClosing_Stock(objsto.ItemId__S_ItemId, objCmp, oGlobal, this.ObjAmiDL);
                }
            }
            catch (Exception ex)
            {
                // The message holds the class name, the method name, the exception text and its
                // source. Rows saved before the failing line stay saved.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " +
                               ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Save_JobInToStockMaster_Packing
        /// <summary>
        /// For Packing Out ,this will Push the Data from Packing Out tables to Stock Master Table
        /// </summary>
        /// <param name="ObjInvoice"></param>
        /// <param name="SaveFlag"></param>
        public void Save_JobInToStockMaster_Packing(ref BaseInvoice ObjInvoice, string SaveFlag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                // The field-by-field mapping matches Save_JobInToStockMaster_Stitch, so the
                // packing and stitch stock rows have the same shape.
                ABM6_Voucher.Defination.StockMaster objsto = new ABM6_Voucher.Defination.StockMaster(objCmp, oGlobal);

                ABM6_Invoice.Defination.Jobwork objJobVch1 = (ABM6_Invoice.Defination.Jobwork)ObjInvoice;
                // One row is written per item line, and an empty line list writes nothing.
                for (int i = 0; i < objJobVch1.InvoiceItemDetail.Count; i++)
                {
                    objsto.Id__S_Id = objJobVch1.Id__IM_Id;
                    objsto.MacId__S_MacId = objJobVch1.MacId__IM_MacId;
                    objsto.RecId__S_RecId = objJobVch1.RecordId__IM_RecId;
                    objsto.Date__S_Date = objJobVch1.Date__IM_Date;
                    objsto.Year__S_Year = objJobVch1.Year__IM_Year;
                    objsto.EntryNo__S_EntryNo = "";
                    objsto.AccId__S_AccId = objJobVch1.CustomerId__IM_CustId;
                    // Packing rows also get QtySign '+'.
                    objsto.QtySign__S_QtySign = '+';
                    objsto.BillNo__S_BillNo = objJobVch1.InvoiceNumber__IM_InvoiceNo.ToString();
                    // The prefix saved as S_VoucherType is the key
                    // Delete_Fromstock_master_StitchIn matches on.
                    objsto.VoucherType__S_VoucherType = objJobVch1.Prefix__IM_Prefix.ToString();
                    objsto.SrNo__S_SrNo = int.Parse(objJobVch1.InvoiceItemDetail[i].SrNo__IT_SrNo.ToString());
                    objsto.ItemId__S_ItemId = long.Parse(objJobVch1.InvoiceItemDetail[i].ItemId__IT_ItemId.ToString());
                    // Pcs is the stock quantity. A value that is not numeric text throws, and the
                    // lines after it are not saved.
                    objsto.Qty__S_Qty = double.Parse(objJobVch1.InvoiceItemDetail[i].Pcs__IT_Pcs.ToString());
                    objsto.RollNo__S_RollNo = objJobVch1.InvoiceItemDetail[i].Extra4__IT_Extra4.ToString();  // HERE WE Store Color 
                    objsto.Size__S_Size = objJobVch1.InvoiceItemDetail[i].DisAmt__IT_DisAmt.ToString();
                    objsto.Extra1__S_Extra1 = objJobVch1.InvoiceItemDetail[i].VatAmt__IT_VatAmt.ToString();
                    objsto.Extra2__S_Extra2 = objJobVch1.InvoiceItemDetail[i].AddtaxAmt__IT_AddtaxAmt.ToString();
                    objsto.Extra3__S_Extra3 = objJobVch1.InvoiceItemDetail[i].ToatalRare1__IT_ToatalRare1.ToString();
                    // Each row is saved with SaveFlag "New" and an empty WhereCondition.
                    objsto.SaveFlag = "New";
                    objsto.WhereCondition = "";

                    LorraTor.AmiData objAmi = new LorraTor.AmiData();
                    objAmi = objsto;
                    // The item's opening and closing stock is recalculated after each row, so it
                    // reflects every row saved so far.
                    this.ObjAmiDL.Save(objAmi);
                    UpdateOPStock.UpdateopeningClosing_Stock(objsto.ItemId__S_ItemId, objCmp, oGlobal, this.ObjAmiDL);
                }
            }
            catch (Exception ex)
            {
                // On failure the error is shown and logged, and rows already saved remain in
                // stock_master.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " +
                               ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region update_JobIn_Clear_Stitch
        ///<summary>
        /// It us used in Stitch IN To update the JobIn Transaction Clear Column
        /// </summary>
        /// <param name="RefId"></param>
        public void update_JobIn_Clear_Stitch(long RefId)
        {
            try
            {
                // The outer reader uses connection index 0 and stays open during the nested
                // queries below.
                cn = objCmp.ConnectForReader(0);
                string sql = "";
                // Only lines whose master has prefix 'JO-S' are read. For any other voucher the
                // loop does nothing, but the count and master update below still run.
                sql = " select * from jobwork_transaction IT,jobwork_master IM where IT.IT_Id = IM.IM_Id and IM.IM_Prefix = 'JO-S' and  IT_Id =  " + RefId + " ";
                MySqlCommand cmd = new MySqlCommand(sql, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    // T_ItemPcs is the number of pieces on this sent line. It is compared against
                    // all pieces received under the reference.
                    double T_ItemPcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    double TotalPcs1 = 0, BalPcs = 0;
                    string ItemId = "";
                    // Color starts as "0" but is replaced at once by the line's IT_Extra4 value.
                    string Color = "0";
                    ItemId = dr["IT_ItemId"].ToString();
                    Color = dr["IT_Extra4"].ToString();

                    // Here We Sum the Pieces received against this Reference
                    cn = objCmp.ConnectForReader(1);
                    // This sums pieces on every line whose IT_RefId points at this voucher, for
                    // the same item and colour, with no prefix filter. Because a single colour is
                    // filtered, grouping yields at most one row; with no match, TotalPcs1 stays 0.
                    string sql1 = "select sum(IT_Pcs) TotalPcs from jobwork_transaction where IT_RefId =  " + RefId + " and IT_ItemId = @ItemId  and IT_Extra4 = @Color Group by IT_Extra4";
                    // This command is issued through ConnectForReader(1) while dr is still open. A
                    // MySqlConnection allows only one open reader, so this must be a different
                    // connection from dr's.
                    MySqlCommand cmd1 = new MySqlCommand(sql1, cn);
                    cmd1.Parameters.AddWithValue("@ItemId", ItemId);
                    cmd1.Parameters.AddWithValue("@Color", Color);
                    MySqlDataReader dr1 = cmd1.ExecuteReader();
                    while (dr1.Read())
                    {
                        // The SUM can be NULL, which reads as an empty string, so TotalPcs1 is
                        // left at 0 in that case.
                        if (dr1["TotalPcs"] != null && dr1["TotalPcs"].ToString() != "")
                        {
                            TotalPcs1 = Convert.ToDouble(dr1["TotalPcs"].ToString());
                        }
                    }
                    dr1.Close();


                    // if all Item PCs are received then Update Clear Status In Item Qty
                    if (TotalPcs1 == T_ItemPcs)
                    {
                        // The update hits every line of the voucher with this item and colour. Two
                        // such lines both get the flag from the later iteration, and each line's
                        // own pieces is compared with the combined received sum.
                        sql1 = " Update  jobwork_transaction set IT_Extra3 ='T' ";
                        sql1 += " where IT_Id = " + RefId + "  ";
                        sql1 += "  and IT_ItemId = @ItemId and IT_Extra4= @Color ";

                        MySqlCommand cmd2 = new MySqlCommand(sql1, cn);
                        cmd2.Parameters.AddWithValue("@ItemId", ItemId);
                        cmd2.Parameters.AddWithValue("@Color", Color);
                        cmd2.ExecuteNonQuery();
                    }
                    else
                    {
                        // A partial or excess receipt marks the line 'F', which keeps it counted
                        // in the check below.
                        sql1 = " Update  jobwork_transaction set IT_Extra3 ='F' ";
                        sql1 += " where IT_Id = " + RefId + " ";
                        sql1 += "  and IT_ItemId = @ItemId and IT_Extra4= @Color";
                        MySqlCommand cmd2 = new MySqlCommand(sql1, cn);
                        cmd2.Parameters.AddWithValue("@ItemId", ItemId);
                        cmd2.Parameters.AddWithValue("@Color", Color);
                        cmd2.ExecuteNonQuery();
                    }
                }
                // The outer reader is closed only after every line has been checked and updated.
                dr.Close();

                cn = objCmp.ConnectForReader(0);
                // Only lines explicitly flagged 'F' are counted. Lines with any other IT_Extra3
                // value, including NULL, do not stop the voucher from being marked cleared.
                sql = "select count(*) from jobwork_transaction where IT_Id= " + RefId + " and IT_Extra3 ='F' ";
                MySqlCommand cmdCount = new MySqlCommand(sql, cn);
                int J = int.Parse(cmdCount.ExecuteScalar().ToString());
                // When no line is 'F', IM_Note3 is set to 'T' on the master. Otherwise it is set
                // to 'F', so the voucher flag is recomputed from scratch on every call.
                if (J == 0)
                {
                    cn = objCmp.ConnectForReader(0);
                    sql = "Update  jobwork_master set IM_Note3 ='T' where IM_Id = " + RefId + " ";
                    MySqlCommand cmd3 = new MySqlCommand(sql, cn);
                    cmd3.ExecuteNonQuery();
                }
                else
                {
                    cn = objCmp.ConnectForReader(0);
                    sql = "Update  jobwork_master set IM_Note3 ='F' where IM_Id = " + RefId + " ";
                    MySqlCommand cmd3 = new MySqlCommand(sql, cn);
                    cmd3.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " +
                               ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Delete_FromMyMasterTables in StitchInVouchure Deleting
        /// <summary>
        /// For Stitchin Vouchure 1 to Delete Data from My Master Tables  Which are Affected By this Voucher While Voucher get Deleted
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="Flag"></param>
        public void Delete_Fromstock_master_StitchIn(long Id, string Flag)
        {
            try
            {
                // Distinct item ids are read before the delete, because after it the rows naming
                // the affected items are gone.
                string sql = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = @Flag  group by S_ItemId  ";
                MySqlDataAdapter da = new MySqlDataAdapter(sql, cn);
                da.SelectCommand.Parameters.AddWithValue("@Flag", Flag);
                DataTable dtstock = new DataTable();
                da.Fill(dtstock);
                cn = objCmp.ConnectForReader(0);
                // This removes every stock_master row for this voucher id and type in one
                // statement.
                MySqlCommand cmdDel = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType=@Flag", cn);
                cmdDel.Parameters.AddWithValue("@Flag", Flag);
                cmdDel.ExecuteNonQuery();

                // Each affected item is recalculated once, after the delete, so its totals no
                // longer include the removed rows.
                for (int i = 0; i < dtstock.Rows.Count; i++)
                {
                    long ItemId = long.Parse(dtstock.Rows[i]["S_ItemId"].ToString());
                    ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock(ItemId, objCmp, oGlobal, this.ObjAmiDL);
                }
            }
            catch (Exception ex)
            {
                // If the delete or the read fails, no item is recalculated and the error is only
                // shown and logged.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " +
                               ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Read_Transaction_Item_StitchIn
        /// <summary>
        /// Read Stitch IN Voucher Transaction Item Tale And Return the IT List For Front Side Data Display
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public List<JobworkTransaction> Read_Transaction_Item_StitchIn(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                string sql;
                List<JobworkTransaction> itemlist = new List<JobworkTransaction>();
                sql = "select IT.*,I.IM_ItemName ItemName,I1.IM_ItemName RMItemName ,G.IM_ItemName GrpName,G.IM_ItemId GrpId";
                sql += " from jobwork_transaction  IT ,items I,items I1, items G ";
                sql += " where IT.IT_ItemId = I.IM_ItemId and I.IM_grpno = G.IM_ItemId and IT.IT_RMItemId = I1.IM_ItemId ";
                // Lines marked 'T' by update_JobIn_Clear_Stitch are left out. A NULL IT_Extra3
                // makes the != comparison unknown in SQL, so those lines are left out too.
                sql += "   And IT.IT_Id=" + Id + " and IT_Extra3 != 'T' order by IT.IT_SrNo";
                MySqlCommand cmd = new MySqlCommand(sql, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    JobworkTransaction ItmLst = new JobworkTransaction();
                    // Numeric columns are converted from their text form. A NULL column gives an
                    // empty string, which makes the Convert call throw, so the whole list is
                    // discarded and the method returns null.
                    ItmLst.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                    ItmLst.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());
                    ItmLst.RMItemId__IT_RMItemId = Convert.ToInt32(dr["IT_RMItemId"].ToString());
                    ItmLst.RMCut__IT_RMCut = Convert.ToDouble(dr["IT_RMCut"].ToString());
                    ItmLst.RMPcs__IT_RMPcs = Convert.ToDouble(dr["IT_RMPcs"].ToString());
                    ItmLst.RMPacking__IT_RMPacking = Convert.ToDouble(dr["IT_RMPacking"].ToString());
                    ItmLst.RMMtrs__IT_RMMtrs = Convert.ToDouble(dr["IT_RMMtrs"].ToString());
                    ItmLst.RMExtra1__IT_RMExtra1 = dr["IT_RMExtra1"].ToString();
                    ItmLst.RMExtra2__IT_RMExtra2 = dr["IT_RMExtra2"].ToString();
                    ItmLst.RMExtra3__IT_RMExtra3 = dr["IT_RMExtra3"].ToString();
                    ItmLst.RMName = dr["RMItemName"].ToString();
                    ItmLst.GrpName = dr["GrpName"].ToString();
                    ItmLst.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    ItmLst.ItemName = dr["ItemName"].ToString();
                    ItmLst.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    ItmLst.Packing__IT_Packing = Convert.ToDouble(dr["IT_Packing"].ToString());
                    ItmLst.Cut__IT_Cut = Convert.ToDouble(dr["IT_Cut"].ToString());
                    ItmLst.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    ItmLst.RateType__IT_RateType = dr["IT_RateType"].ToString();
                    ItmLst.InvQty__IT_InvQty = Convert.ToDouble(dr["IT_InvQty"].ToString());
                    ItmLst.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());
                    ItmLst.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    ItmLst.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    ItmLst.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                    ItmLst.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    ItmLst.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    ItmLst.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();
                    ItmLst.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    ItmLst.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                    ItmLst.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                    ItmLst.Extra4__IT_Extra4 = dr["IT_Extra4"].ToString();
                    ItmLst.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
                    ItmLst.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();
                    ItmLst.RefId__IT_refId = Convert.ToInt64(dr["IT_RefId"].ToString());
                    ItmLst.RefType__IT_RefType = dr["IT_RefType"].ToString();
                    ItmLst.Cleared__IT_Cleared = dr["IT_CLeared"].ToString();
                    ItmLst.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString();
                    ItmLst.DiscPer__IT_DisPer = Convert.ToDouble(dr["IT_DisPer"].ToString());
                    ItmLst.VatPer__IT_VatPer = Convert.ToDouble(dr["IT_VatPer"].ToString());
                    ItmLst.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(dr["IT_AddTaxPer"].ToString());
                    ItmLst.DisAmt__IT_DisAmt = Convert.ToDouble(dr["IT_DisAmt"].ToString());
                    ItmLst.VatAmt__IT_VatAmt = Convert.ToDouble(dr["IT_VatAmt"].ToString());
                    ItmLst.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(dr["IT_AddtaxAmt"].ToString());
                    ItmLst.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(dr["IT_ToatalRare1"].ToString());
                    ItmLst.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(dr["IT_ToatalRare2"].ToString());
                    ItmLst.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(dr["IT_ToatalRare3"].ToString());
                    ItmLst.MRP__IT_MRP = Convert.ToDouble(dr["IT_MRP"].ToString());
                    ItmLst.PTS__IT_PTS = Convert.ToDouble(dr["IT_PTS"].ToString());
                    ItmLst.PTR__IT_PTR = Convert.ToDouble(dr["IT_PTR"].ToString());
                    ItmLst.FreeQty__IT_FreeQty = Convert.ToDouble(dr["IT_FreeQty"].ToString());
                    // A NULL date reads as an empty string and leaves MfgDate at its default.
                    if (dr["IT_MfgDate"] != null && dr["IT_MfgDate"].ToString() != "")
                    {
                        ItmLst.MfgDate__IT_MfgDate = Convert.ToDateTime(dr["IT_MfgDate"].ToString());
                    }
                    // IT_Flag is parsed only when it is non-empty, and otherwise it keeps its
                    // default value.
                    if (dr["IT_Flag"].ToString() != "" && dr["IT_Flag"] != null)
                    {
                        ItmLst.Flag__IT_Flag = int.Parse(dr["IT_Flag"].ToString());
                    }
                    ItmLst.TotalPCS__IT_TotalPCS = Convert.ToDouble(dr["IT_TotalPCS"].ToString());
                    ItmLst.DamagedPCS__IT_DamagedPCS = Convert.ToDouble(dr["IT_DamagedPCS"].ToString());

                    ItmLst.RcvdPcs__IT_RcvdPcs = Convert.ToDouble(dr["IT_RcvdPcs"].ToString());
                    ItmLst.RefSrNo__IT_RefSrNo = Convert.ToInt32(dr["IT_RefSrNo"].ToString());
                    string sql1 = "";
                    // This sums the four amount columns and the pieces over 'JI-S' lines that
                    // reference this line's voucher with the same item and colour. Unlike the sum
                    // in update_JobIn_Clear_Stitch, it counts only 'JI-S' lines.
                    sql1 = " select sum(IT.IT_DisAmt) RCVDPcs,sum(IT.IT_VatAmt) RCVDPcs1,sum(IT.IT_AddTaxAmt) RCVDPcs2,sum(IT.IT_Toatalrare1) RCVDPcs3,sum(IT.IT_Pcs) Pcs from jobwork_transaction IT,jobwork_master IM ";
                    sql1 += " where IM.IM_Id = IT.IT_Id and IM.IM_Prefix = 'JI-S' ";
                    sql1 += " and IT.IT_RefId = " + ItmLst.Id__IT_Id + " and IT.IT_ItemId = " + ItmLst.ItemId__IT_ItemId + " and IT.IT_extra4 = @Extra4";
                    // This nested reader runs through ConnectForReader(1) while dr is still open
                    // on the connection obtained earlier.
                    cn = objCmp.ConnectForReader(1);
                    MySqlCommand cmd1 = new MySqlCommand(sql1, cn);
                    cmd1.Parameters.AddWithValue("@Extra4", ItmLst.Extra4__IT_Extra4);
                    MySqlDataReader dr1 = cmd1.ExecuteReader();
                    // An aggregate without GROUP BY returns one row even when nothing matches,
                    // with every sum NULL. In that case the Pcs check below leaves the received
                    // fields at their defaults.
                    if (dr1.HasRows)
                    {
                        dr1.Read();
                        if (dr1["Pcs"] != null && dr1["Pcs"].ToString() != "")
                        {
                            // RcvdPcs holds the computed received total, kept apart from
                            // RcvdPcs__IT_RcvdPcs, which comes from the stored column.
                            ItmLst.RcvdPcs = Convert.ToDouble(dr1["Pcs"].ToString());
                            ItmLst.RcvdQty = Convert.ToDouble(dr1["RCVDPcs"].ToString());
                            ItmLst.RcvdQty1 = Convert.ToDouble(dr1["RCVDPcs1"].ToString());
                            ItmLst.RcvdQty2 = Convert.ToDouble(dr1["RCVDPcs2"].ToString());
                            ItmLst.RcvdQty3 = Convert.ToDouble(dr1["RCVDPcs3"].ToString());
                        }
                    }
                    dr1.Close();
                    itemlist.Add(ItmLst);
                }
                dr.Close();
                // When the voucher has no uncleared lines, the method returns an empty list rather
                // than null.
                return itemlist;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " +
                               ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null is returned only on an exception, so callers must tell it apart from an
                // empty list.
                return null;
            }
        }
        #endregion

        #endregion


    }
}
