/*
 * Records inward job-work entries for two process stages and keeps the clearing flags on the
 * job-work and stock-reference tables in step with them. Each save method writes the header
 * through ObjAmiDL.Save and then writes every item line against the header id. It then
 * recalculates the clearing state of the outward job named in RefId__IM_RefId. The P1 path also
 * writes stock-master entries when the company INI allows it, attaches stock-reference rows and
 * re-flags raw-material lines. Queries are built as strings and run on the shared cn field, which
 * each step reassigns from objCmp.ConnectForReader.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing;
using Weldano;
using LorraTor;
using ABM6_Invoice.Defination;
using ClassLibrary1;
using MySql.Data.MySqlClient;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        /// <summary>
        /// For each line of the outward job RefId, sums the pieces on the rows that point back to
        /// it through IT_RefId with the same item and serial number. It writes those sums onto the
        /// outward line and marks the line cleared 'T' when the received total reaches the ordered
        /// IT_Pcs. The master is then flagged from the lines. For example, an order of 100 pcs with
        /// receipts of 60 and 40 gives 100 &gt;= 100, so 'T'; with only the 60 it gives 'F'.
        /// </summary>
        public void update_JobOut_ClearP2_CALRIVIO(Int64 RefId)
        {
            try
            {
                // The outer reader objRdr comes from this connection and stays open for the whole
                // loop below.
                cn = objCmp.ConnectForReader(0);
                string strQuery = "";

                // RefId is used here as the outward job's own IT_Id; its receipts are found by
                // IT_RefId in the inner query.
                strQuery = "select * from jobwork_transaction where IT_Id =  " + RefId + "  ";

                MySqlCommand Comm = new MySqlCommand(strQuery, cn);
                MySqlDataReader objRdr = Comm.ExecuteReader();

                while (objRdr.Read())
                {
                    Int64 ItemId = Convert.ToInt64(objRdr["IT_ItemId"].ToString());
                    Int64 RmItemId = Convert.ToInt64(objRdr["IT_RMItemId"].ToString());
                    // TotalPcs is the ordered quantity of the line, the value the received total
                    // is compared against.
                    double TotalPcs = Convert.ToDouble(objRdr["IT_Pcs"].ToString());
                    int SrNo = int.Parse(objRdr["IT_SrNo"].ToString());
                    // The sums start at zero, so a line with no receipts is written back with
                    // zeros. It is marked 'F' unless its own TotalPcs is zero or less, since 0 >=
                    // 0 makes it 'T'.
                    double RcvdPcs = 0, DamagedPcs = 0, SortedPcs = 0, ActualPack = 0;
                    // cn is reassigned while objRdr is still open; the inner reader and both
                    // updates run on what ConnectForReader(1) returns.
                    cn = objCmp.ConnectForReader(1);

                    // The receipts are matched to this outward line by job, item and serial
                    // number. Each SUM is NULL when no receipt row matches.
                    strQuery = "select sum(IT_TotalPCS) TotalPcs,sum(IT_RcvdPcs) RcvdPcs, sum(IT_DamagedPcs) DamagedPcs,sum(IT_SortedPcs) SortedPcs from jobwork_transaction where IT_RefId =  " + RefId + " " +
                        " and It_ItemId = " + ItemId + " and It_SrNo = " + SrNo + "";

                    MySqlCommand Command = new MySqlCommand(strQuery, cn);
                    MySqlDataReader objReader = Command.ExecuteReader();
                    while (objReader.Read())
                    {
                        if (objReader["TotalPcs"] != null && (objReader["TotalPcs"].ToString() != ""))
                        {
                            ActualPack = (Convert.ToDouble(objReader["TotalPcs"].ToString()));
                        }

                        if (objReader["RcvdPcs"] != null && (objReader["RcvdPcs"].ToString() != ""))
                        {
                            RcvdPcs = (Convert.ToDouble(objReader["RcvdPcs"].ToString()));
                        }
                        if (objReader["DamagedPcs"] != null && (objReader["DamagedPcs"].ToString() != ""))
                        {
                            DamagedPcs = (Convert.ToDouble(objReader["DamagedPcs"].ToString()));
                        }
                        if (objReader["SortedPcs"] != null && (objReader["SortedPcs"].ToString() != ""))
                        {
                            SortedPcs = (Convert.ToDouble(objReader["SortedPcs"].ToString()));
                        }
                    }
                    objReader.Close();

                    // The comparison uses the line's ordered IT_Pcs, while the update below also
                    // overwrites IT_TotalPCS with the received total ActualPack.
                    if ((ActualPack >= TotalPcs))
                    {
                        // Cleared case: this stores the receipt sums on the outward line, so a
                        // later call recalculates them from the receipts and does not add to them.
                        strQuery = " Update  jobwork_transaction set IT_Cleared ='T',IT_RcvdPcs = " + RcvdPcs + ",IT_DamagedPcs=" + DamagedPcs +
                            ",IT_SortedPcs=" + SortedPcs + ",IT_TotalPCS= " + ActualPack + " " +
                            " where IT_Id = " + RefId + "  " +
                            "  and IT_ItemId = " + ItemId + " and IT_SrNo = " + SrNo + " ";

                        MySqlCommand MyComman = new MySqlCommand(strQuery, cn);
                        MyComman.ExecuteNonQuery();
                    }
                    else
                    {

                        // Not-cleared case: this writes the same columns as the branch above, and
                        // only the flag value differs.
                        strQuery = " Update  jobwork_transaction set IT_Cleared ='F',IT_RcvdPcs = " + RcvdPcs + ",IT_DamagedPcs=" + DamagedPcs +
                            ",IT_SortedPcs=" + SortedPcs + ",IT_TotalPCS= " + ActualPack + " " +
                            " where IT_Id = " + RefId + " " +
                            "  and IT_ItemId = " + ItemId + " and IT_SrNo = " + SrNo + " ";

                        MySqlCommand MyComman = new MySqlCommand(strQuery, cn);
                        MyComman.ExecuteNonQuery();
                    }
                }
                objRdr.Close();
                cn = objCmp.ConnectForReader(0);
                // Only rows with 'F' count as pending, so a row with any other flag value counts
                // as cleared for the master.
                strQuery = "select count(*) from jobwork_transaction where IT_Id= " + RefId + " and IT_Cleared ='F' ";
                MySqlCommand comm = new MySqlCommand(strQuery, cn);
                int pendingQty = int.Parse(comm.ExecuteScalar().ToString());

                // The master flag mirrors its lines. With no 'F' line left, including when the job
                // has no lines at all, the master becomes 'T'.
                if (pendingQty == 0)
                {
                    cn = objCmp.ConnectForReader(0);
                    strQuery = "Update  jobwork_master set IM_Cleared ='T' where IM_Id = " + RefId + " ";
                    MySqlCommand comm1 = new MySqlCommand(strQuery, cn);
                    comm1.ExecuteNonQuery();
                }
                else
                {
                    cn = objCmp.ConnectForReader(0);
                    strQuery = "Update  jobwork_master set IM_Cleared ='F' where IM_Id = " + RefId + " ";
                    MySqlCommand comm1 = new MySqlCommand(strQuery, cn);
                    comm1.ExecuteNonQuery();

                }
            }

            catch (Exception Ex)
            {
                // Any failure on the way ends the method here. Updates already executed stay in
                // place, and the message is shown and logged, not rethrown.
                LogMessage = "Err ~ " + GetType().Name + " ~  " +
                       MethodBase.GetCurrentMethod().Name + "()  :   " +
                       Ex.Message + " Source : " +
                       Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Writes the photo as
        /// &lt;ItemImagesPath&gt;&lt;CmpCode&gt;\ProcessIn\&lt;TId&gt;\&lt;Id&gt;.Jpeg and replaces
        /// any existing file of that name. A line without a photo writes no file. Any failure is ignored.
        /// </summary>
        public void Save_ImagesJonIn(string Id, Image ObjImage, Int64 TId)
        {
            try
            {
                // Returns before any directory is created, so a missing photo leaves no empty
                // folder behind.
                if (ObjImage == null)
                    return;
                // One folder is made per entry TId and one file per line Id, so saving the same Id
                // twice overwrites the earlier photo.
                string strDirectory = oGlobal.ItemImagesPath + oGlobal.CmpCode + "\\ProcessIn\\" + TId.ToString() + "\\";
                if (!System.IO.Directory.Exists(strDirectory))
                {
                    System.IO.Directory.CreateDirectory(strDirectory);
                }
                string strfilename = strDirectory + Id + ".Jpeg";
                using (System.IO.FileStream fs = new System.IO.FileStream(strfilename, System.IO.FileMode.Create))
                {
                    ObjImage.Save(fs, System.Drawing.Imaging.ImageFormat.Jpeg);
                }
            }

            catch (Exception)
            { }

        }
        /// <summary>
        /// Uses the same folder and file layout as Save_ImagesJonIn, but under Process1In and with
        /// no null check. A null ObjImage throws at Save, and its message is shown in a box instead
        /// of being ignored. Failures are not written to the exception log.
        /// </summary>
        public void Save_ImagesProcess1JobIn(string Id, Image ObjImage, Int64 TId)
        {
            try
            {
                string strDirectory = oGlobal.ItemImagesPath + oGlobal.CmpCode + "\\Process1In\\" + TId.ToString() + "\\";
                if (!System.IO.Directory.Exists(strDirectory))
                {
                    System.IO.Directory.CreateDirectory(strDirectory);
                }
                string strfilename = strDirectory + Id + ".Jpeg";
                using (System.IO.FileStream fs = new System.IO.FileStream(strfilename, System.IO.FileMode.Create))
                {
                    ObjImage.Save(fs, System.Drawing.Imaging.ImageFormat.Jpeg);
                }
            }

            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message);
            }
        }
        /// <summary>
        /// Saves a stage-two inward entry. A new entry gets its machine id, record id and id before
        /// the header and its lines are saved. An edit resaves the header and replaces all its
        /// lines. Either way, it then recalculates the clearing of the referenced outward job. It
        /// returns the entry id when the last save reported 1, otherwise that save's own result,
        /// and 0 on any exception.
        /// </summary>
        public Int64 SaveToJobInP2(BaseInvoice ObjInvoice)
        {



            try
            {

                AmiData ObjData = new AmiData();

                List<ABM6_Item.Item> ItemChange = new List<ABM6_Item.Item>();
                Int64 FResult = 0;


                if (ObjInvoice.SaveFlag == "New")
                {
                    // The record id and id come from the entry type, so the header id is known
                    // before anything is written and the lines can carry it.
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    ObjInvoice.RecordId__IM_RecId = GetRecId(ObjInvoice.Type__IM_Type);
                    // InvoiceId is a class field, set here and read again for each line in the
                    // loop below.
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);

                    // The amount in words is recalculated on every save, so it always follows the
                    // current bill amount.
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    ObjData = ObjInvoice;

                    FResult = ObjAmiDL.Save(ObjData);

                    // A save result of 1 is taken as success and replaced with the new id, so the
                    // caller gets the id and not the status.
                    if (FResult == 1)
                    {
                        FResult = Convert.ToInt64(InvoiceId);
                    }

                    // Lines are written only when the header save gave a positive result; a failed
                    // header leaves no orphan lines.
                    if (FResult > 0)
                    {
                        // The cast requires ObjInvoice to be a Jobwork. Any other type throws
                        // here, the exception is caught, and the method returns 0 after the header
                        // has already been saved.
                        Jobwork ObjMain = (Jobwork)ObjInvoice;
                        for (int i = 0; i < ObjMain.InvoiceItemDetail.Count; i++)
                        {
                            ObjMain.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;
                            ObjMain.InvoiceItemDetail[i].SaveFlag = "New";

                            ABM6_Item.Item ObjItemChange = new ABM6_Item.Item();
                            ObjItemChange.Id__IM_ItemId = Convert.ToInt64(ObjMain.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            ObjItemChange.SaleRate1__IM_SRate1 = ObjMain.InvoiceItemDetail[i].Rate__IT_Rate;
                            ItemChange.Add(ObjItemChange);

                            ObjData = ObjMain.InvoiceItemDetail[i];
                            // FResult is overwritten for each line, so the returned value reflects
                            // the last line's save. With no lines it stays the header id.
                            FResult = ObjAmiDL.Save(ObjData);

                            if (FResult == 1)
                            {
                                FResult = Convert.ToInt64(InvoiceId);
                            }
                        }


                    }
                }
                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    ObjData = ObjInvoice;
                    FResult = ObjAmiDL.Save(ObjData);

                    if (FResult == 1)
                    {
                        FResult = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                    }
                    cn = objCmp.ConnectForReader(0);
                    if (FResult > 0)
                    {
                        // Edits replace all lines: every stored line of this entry is deleted, and
                        // the current grid lines are inserted again. A line removed on screen
                        // therefore disappears from the table.
                        string strSql = "Delete from jobwork_transaction where IT_Id=" + ObjInvoice.Id__IM_Id + " ";
                        MySqlCommand Command = new MySqlCommand(strSql, cn);
                        Command.ExecuteNonQuery();


                        Jobwork ObjMain = (Jobwork)ObjInvoice;

                        for (int i = 0; i < ObjMain.InvoiceItemDetail.Count; i++)
                        {
                            // The lines are flagged New because their old rows were just deleted,
                            // so each is saved in the same way as on a fresh entry.
                            ObjMain.InvoiceItemDetail[i].SaveFlag = "New";
                            ObjMain.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;


                            ObjData = ObjMain.InvoiceItemDetail[i];
                            FResult = ObjAmiDL.Save(ObjData);

                            if (FResult == 1)
                            {
                                FResult = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                            }

                        }

                    }

                }
                // This runs after both branches, even when the header save failed, so the outward
                // job's flags are always recalculated from the stored receipts.
                update_JobOut_ClearP2(ObjInvoice.RefId__IM_RefId);
                return FResult;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " +
                      MethodBase.GetCurrentMethod().Name + "()  :   " +
                      Ex.Message + " Source : " +
                      Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Ties each stock-reference row to the saved header by copying its id, machine, record,
        /// user, year, prefix and customer, and then saves each row as new. The save results are
        /// ignored. An exception stops the loop, but rows already saved stay saved.
        /// </summary>
        public void Save_JobInToStockRefernce(List<ABM6_Voucher.Defination.Stockreference> lststockReference, BaseInvoice ObjInvoice)
        {
            try
            {
                for (int i = 0; i < lststockReference.Count; i++)
                {
                    ABM6_Voucher.Defination.Stockreference newStockReferList = lststockReference[i];
                    newStockReferList.Id__SR_Id = ObjInvoice.Id__IM_Id;
                    newStockReferList.MacId__SR_MacId = ObjInvoice.MacId__IM_MacId;
                    newStockReferList.RecId__SR_RecId = ObjInvoice.RecordId__IM_RecId;
                    newStockReferList.UserId__SR_UserId = ObjInvoice.UserId__IM_UserId;
                    newStockReferList.Year__SR_Year = ObjInvoice.Year__IM_Year;
                    // SR_Type takes the header prefix, and the P1 edit path deletes
                    // stock-reference rows by that same prefix before these are saved again.
                    newStockReferList.Type__SR_Type = ObjInvoice.Prefix__IM_Prefix;
                    newStockReferList.AccId__SR_AccId = ObjInvoice.CustomerId__IM_CustId;
                    // An invoice number already on the row is kept; only a null or empty one is
                    // filled from the header.
                    if (newStockReferList.InvNo__SR_InvNo == null || newStockReferList.InvNo__SR_InvNo == "")
                    {
                        newStockReferList.InvNo__SR_InvNo = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                    }

                    // Each row starts uncleared, both automatically and manually. Clearing is left
                    // to the raw-material recalculation that runs afterwards.
                    newStockReferList.Clear__SR_Clear = "F";
                    newStockReferList.ManualClear__SR_ManualClear = "F";
                    ((LorraTor.AmiData)newStockReferList).SaveFlag = "New";
                    ((LorraTor.AmiData)newStockReferList).WhereCondition = "";

                    LorraTor.AmiData ObjData = new LorraTor.AmiData();
                    ObjData = newStockReferList;
                    ObjAmiDL.Save(ObjData);

                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " +
                      MethodBase.GetCurrentMethod().Name + "()  :   " +
                      Ex.Message + " Source : " +
                      Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);


            }
        }


        /// <summary>
        /// Recalculates the clear flag of the outward 'JO' stock-reference rows of JobId, item by
        /// item. It compares the metres sent out with the metres used by rows that refer back with
        /// SR_RefType 'JO'. It has no try block, so database errors reach the caller. For example,
        /// 50 sent out and 50 used gives Pending 0 and 'T', while 60 used gives -10, which stays
        /// 'F'.
        /// </summary>
        public void Set_RawMaterial_Clear_MST(Int64 JobId)
        {

            #region "Clear Raw Material"
            // Every row of the job is reset first, so an item dropped from the used side, or
            // missing from the query result, ends up uncleared.
            string Sql = "update stock_reference  set SR_Clear = 'F'  where SR_Id = " + JobId + " and SR_Type = 'JO' ";
            cn = objCmp.ConnectForReader(0);
            MySqlCommand comm1 = new MySqlCommand(Sql, cn);
            comm1.ExecuteNonQuery();

            string strSql = " ";
            // Part A totals the outward metres per item, and part B totals the metres used per
            // referring job and item. The left join turns a missing B row into 0 used through
            // ifnull.
            strSql = strSql + " select A.*,ifnull(B.Used,0)  Used , (A.OutMtrs - ifnull(B.Used,0) ) Pending  " + Environment.NewLine;
            strSql = strSql + " from ( select SR.*,I.IM_ItemName ItemName ,sum(SR_Mtrs) OutMtrs  " + Environment.NewLine;
            strSql = strSql + " from stock_reference SR,items I " + Environment.NewLine;
            strSql = strSql + " where SR_Type = 'JO' and SR_Id = " + JobId + " and SR.SR_ItemId = I.IM_ItemId  group by SR_ItemId ) A  " + Environment.NewLine;
            strSql = strSql + " left join  " + Environment.NewLine;
            strSql = strSql + " (select sum(SR_Mtrs) Used,SR_RefId RefId ,SR_ItemId ItemId  " + Environment.NewLine;
            strSql = strSql + " from stock_reference SR " + Environment.NewLine;
            strSql = strSql + " where SR_RefType = 'JO' group by SR_RefId,SR_ItemId) B  " + Environment.NewLine;
            strSql = strSql + " on A.SR_Id = B.RefId and A.SR_ItemId = B.ItemId " + Environment.NewLine;

            cn = objCmp.ConnectForReader(0);
            MySqlCommand Command = new MySqlCommand(strSql, cn);
            MySqlDataReader objReader = Command.ExecuteReader();

            while (objReader.Read())
            {
                double PendingPcs = 0, RcvdPcs = 0;

                PendingPcs = double.Parse(objReader["Pending"].ToString());

                RcvdPcs = double.Parse(objReader["Used"].ToString());

                string ItemId = "";

                ItemId = objReader["SR_ItemId"].ToString();


                string strQuery = " update stock_reference  set SR_Clear= 'F' ";
                // Only an exact zero clears the item, so both over-use, which gives a negative
                // value, and any remainder stay 'F'.
                if ((PendingPcs == 0))
                {
                    strQuery = " update stock_reference  set SR_Clear= 'T' ";
                }

                strQuery = strQuery + " where SR_Id = " + JobId + " and SR_Type = 'JO'";

                strQuery = strQuery + " and SR_ItemId = " + ItemId + " ";

                // The updates run through ConnectForReader(1) while objReader is still reading on
                // the connection taken earlier.
                cn = objCmp.ConnectForReader(1);
                MySqlCommand Command1 = new MySqlCommand(strQuery, cn);
                Command1.ExecuteNonQuery();
            }
            objReader.Close();


            #endregion
        }
        /// <summary>
        /// Sets IT_Extra4 on the lines of a P1 outward job, where it is the raw-material clear
        /// flag. A line that has free quantity is marked 'T' once the 'JI' stock-reference receipts
        /// against it reach that quantity. No try block is present, so errors reach the caller. For
        /// example, a free quantity of 20 with 12 metres, 3 damaged and 5 faint gives 20, which is
        /// not below 20, so 'T'; a total of 19 gives 'F'.
        /// </summary>
        public void Set_RawMaterial_Clear(Int64 JobId)
        {

            #region "Clear Raw Material"
            // All lines are reset first, and lines with zero free quantity are not selected below,
            // so they remain 'F'.
            string Sql = "update jobwork_transaction  set IT_Extra4= 'F'  where IT_Id = " + JobId + " ";
            cn = objCmp.ConnectForReader(0);
            MySqlCommand comm1 = new MySqlCommand(Sql, cn);
            comm1.ExecuteNonQuery();

            // The received total adds metres, damaged and faint, and ifnull treats an item with no
            // receipts as 0.
            string strSql = " select  A.*,(ifnull(B.Mtrs,0) + ifnull(B.damaged,0) + ifnull(B.faint,0)) TotalRcvd ," + Environment.NewLine;
            strSql = strSql + " (A.IT_FreeQty - (ifnull(B.Mtrs,0) + ifnull(B.damaged,0) + ifnull(B.faint,0)) ) Pending from (" + Environment.NewLine;
            strSql = strSql + " select * from jobwork_transaction IT, jobwork_master IM  " + Environment.NewLine;
            strSql = strSql + " where IT.IT_Id = " + JobId + " and IM.IM_Prefix = 'JO' and IM.IM_Suffix = 'P1'  " + Environment.NewLine;
            strSql = strSql + " and IM.IM_Id = IT.IT_Id  and IT_Freeqty > 0  " + Environment.NewLine;
            strSql = strSql + " ) A left join  " + Environment.NewLine;
            // As written, faint is summed from SR_Qty and damaged from SR_Rate. Receipts are
            // matched to a line by reference type, job, item and serial number.
            strSql = strSql + " (select sum(SR_Mtrs) Mtrs,sum(SR_Qty) Faint,sum(SR_Rate) damaged, SR_RefType,SR_RefId,SR_ItemId,SR_SrNo  " + Environment.NewLine;
            strSql = strSql + " from stock_reference where SR_Type = 'JI' group by SR_RefType,SR_RefId,SR_ItemId,SR_SrNo) B on " + Environment.NewLine;
            strSql = strSql + " A.IT_Id = B.SR_RefId and A.IM_Prefix = B.SR_RefType and A.IT_SrNo = B.SR_SrNo and A.IT_ItemId = B.SR_ItemId " + Environment.NewLine;

            cn = objCmp.ConnectForReader(0);
            MySqlCommand Command = new MySqlCommand(strSql, cn);
            MySqlDataReader objReader = Command.ExecuteReader();

            while (objReader.Read())
            {
                double PendingPcs = 0, RcvdPcs = 0;

                // PendingPcs holds the line's free quantity, not the Pending column, and it is the
                // limit that the received total is tested against.
                PendingPcs = double.Parse(objReader["IT_Freeqty"].ToString());

                RcvdPcs = double.Parse(objReader["TotalRcvd"].ToString());
                string ItemId = "";
                string SRNo = "";
                ItemId = objReader["IT_ItemId"].ToString();
                SRNo = objReader["IT_SrNo"].ToString();


                string strQuery = " update jobwork_transaction  set IT_Extra4= 'F' ";
                // Reaching or exceeding the free quantity clears the line, so over-receipt also
                // counts as cleared.
                if (!(RcvdPcs < PendingPcs))
                {
                    strQuery = " update jobwork_transaction  set IT_Extra4= 'T' ";
                }

                strQuery = strQuery + "   where IT_Id = " + JobId + " " +
                      " and IT_ItemId = " + ItemId + " and IT_SrNo = " + SRNo + "";

                cn = objCmp.ConnectForReader(1);
                MySqlCommand Command1 = new MySqlCommand(strQuery, cn);
                Command1.ExecuteNonQuery();
            }
            objReader.Close();


            #endregion
        }

        /// <summary>
        /// Saves a stage-one inward entry in the same way as SaveToJobInP2, with extra steps. When
        /// the company INI flag is 'T', it writes stock-master entries. In every case it attaches
        /// the given stock-reference rows and recalculates the raw-material flags of the referenced
        /// job. Returns the entry id, the last save's result, or 0 on any exception.
        /// </summary>
        public Int64 SaveToJobInP1_SOLMEREX(BaseInvoice ObjInvoice, List<ABM6_Voucher.Defination.Stockreference> lststockReference)
        {
            try
            {
                AmiData ObjData = new AmiData();
                List<ABM6_Item.Item> ItemChange = new List<ABM6_Item.Item>();
                Int64 FResult = 0;

                if (ObjInvoice.SaveFlag == "New")
                {
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    ObjInvoice.RecordId__IM_RecId = GetRecId(ObjInvoice.Type__IM_Type);
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);

                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    ObjData = ObjInvoice;

                    FResult = ObjAmiDL.Save(ObjData);

                    if (FResult == 1)
                    {
                        FResult = Convert.ToInt64(InvoiceId);
                    }

                    if (FResult > 0)
                    {
                        Jobwork ObjMain = (Jobwork)ObjInvoice;
                        for (int i = 0; i < ObjMain.InvoiceItemDetail.Count; i++)
                        {
                            ObjMain.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;
                            ObjMain.InvoiceItemDetail[i].SaveFlag = "New";

                            ABM6_Item.Item ObjItemChange = new ABM6_Item.Item();
                            ObjItemChange.Id__IM_ItemId = Convert.ToInt64(ObjMain.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            ObjItemChange.SaleRate1__IM_SRate1 = ObjMain.InvoiceItemDetail[i].Rate__IT_Rate;
                            ItemChange.Add(ObjItemChange);

                            ObjData = ObjMain.InvoiceItemDetail[i];
                            FResult = ObjAmiDL.Save(ObjData);

                            if (FResult == 1)
                            {
                                FResult = Convert.ToInt64(InvoiceId);
                            }


                        }

                    }

                    // The INI key defaults to "T" when it is absent, so stock entries are written
                    // unless the company explicitly sets another value.
                    string StockSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "JobworkINNew", "StockSaveFlag", "T");

                    if (StockSaveFlag.ToString() == "T")
                    {
                        Save_JonInToStockMasterP1(ref ObjInvoice, "New");
                    }
                }

                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    ObjData = ObjInvoice;
                    FResult = ObjAmiDL.Save(ObjData);

                    if (FResult == 1)
                    {
                        FResult = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                    }

                    cn = objCmp.ConnectForReader(0);

                    if (FResult > 0)
                    {
                        // Both deletes run as one command. The stock-reference rows removed are
                        // only those of this entry's prefix, which is bound as a parameter.
                        string strSql = " Delete from jobwork_transaction where IT_Id=" + ObjInvoice.Id__IM_Id + "; " +
                                        " Delete from stock_reference where SR_Id=" + ObjInvoice.Id__IM_Id + " and SR_Type = @Type ";
                        MySqlCommand Command = new MySqlCommand(strSql, cn);
                        Command.Parameters.AddWithValue("@Type", ObjInvoice.Prefix__IM_Prefix);
                        Command.ExecuteNonQuery();


                        Jobwork ObjMain = (Jobwork)ObjInvoice;

                        for (int i = 0; i < ObjMain.InvoiceItemDetail.Count; i++)
                        {
                            ObjMain.InvoiceItemDetail[i].SaveFlag = "New";
                            ObjMain.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;
                            ObjData = ObjMain.InvoiceItemDetail[i];
                            FResult = ObjAmiDL.Save(ObjData);

                            if (FResult == 1)
                            {
                                FResult = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                            }

                        }

                    }

                    string StockSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "JobworkINNew", "StockSaveFlag", "T");

                    if (StockSaveFlag.ToString() == "T") 
                    {
                        // Existing stock-master rows for this id and prefix are removed before
                        // they are written again as new, so an edit does not add a second set.
                        Delete_Fromstock_master(ObjInvoice.Id__IM_Id, ObjInvoice.Prefix__IM_Prefix);
                        Save_JonInToStockMasterP1(ref ObjInvoice, "New");
                    }

                }
                // This order matters: the outward job's clearing is recalculated first, then the
                // stock-reference rows are saved, and then the raw-material flags are
                // recalculated. The last step therefore sees the rows just written when their type
                // is 'JI'. These steps run even when the header save failed or SaveFlag was
                // neither New nor Edit.
                update_JobOut_ClearP1_SOLMEREX(ObjInvoice.RefId__IM_RefId);
                Save_JobInToStockRefernce(lststockReference, ObjInvoice);
                Set_RawMaterial_Clear(ObjInvoice.RefId__IM_RefId);
                return FResult;
            }
            catch (Exception Ex)
            {
                // Stock-master or stock-reference rows written before the failure are not removed
                // here; the method only reports the error and returns 0.
                LogMessage = "Err ~ " + GetType().Name + " ~  " +
                      MethodBase.GetCurrentMethod().Name + "()  :   " +
                      Ex.Message + " Source : " +
                      Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
    }
}
