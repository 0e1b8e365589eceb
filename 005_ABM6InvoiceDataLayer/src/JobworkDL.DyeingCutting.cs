/*
 * Records dyeing and cutting jobwork in MySQL tables and keeps the completion flags of the
 * documents that jobwork refers to up to date. Read_PendinChallan_Dyeing totals one purchase
 * challan's lines and joins the 'Jo' jobwork already issued against it, giving the figures a
 * dyeing entry starts from. Save_Dyeing and Save_Cutting each write a jobwork header through
 * ObjAmiDL.Save and then its lines. Each can also rebuild stock entries, and each finally calls
 * Clear_Challan_Dyeing or Clear_Cutting to recompute flags on the referenced challan or jobwork.
 * All methods share the class fields cn, InvoiceId and LogMessage, so one instance should run one
 * of them at a time.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using System.Reflection;
using ABM6_Item;
using ClassLibrary1;
using ABM6_Invoice.Defination;
using System.Text.RegularExpressions;
using ABM6_Challan;
using ABM6_Challan.Defination;
using LorraTor;
using Weldano;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        /// <summary>
        /// Returns a PChallan filled from challan Id, or null if any step throws; the catch shows
        /// and logs the error first. An Id with no matching lines still yields one aggregate row
        /// whose IM_Id is null, and converting that empty text throws, so such an Id also ends with
        /// null.
        /// </summary>
        public PChallan Read_PendinChallan_Dyeing(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string SqlCmd = "";
                #region Read
            // Subquery A sums the challan's line quantities across all its items; with no GROUP BY
            // it collapses to one row, so the item name and item id columns come from one of the
            // lines only.
            SqlCmd = "select * from ( select " +
                " IM.IM_Id, sum(IT.IT_PCs) TotalQty," +
                "sum(IT.IT_Pts) Roll,IM.IM_CustRefNo," +
                "IM.IM_InvoiceNo,I.IM_ItemName,IT.IT_ItemId,IM.IM_Prefix ";
            SqlCmd += " from purchasechallan_transaction  IT,purchasechallan_master IM,items I ";
            SqlCmd += " where IM.IM_Id = IT.IT_Id and IT.IT_ItemId = I.IM_Itemid and " +
                " IM.IM_Id = " + Id + " ";
            SqlCmd += " ) A left join ";
            // Subquery B totals IT_Pcs of every jobwork with prefix 'Jo' per IM_RefId; the left
            // join keeps the challan row when nothing has been issued yet, leaving JobPcs null.
            SqlCmd += " (select  IM_RefId ,sum(IT_Pcs) JobPcs from jobwork_transaction IT,jobwork_master IM ";
            SqlCmd += " where IM.IM_Id  = IT.IT_Id and IM.IM_Prefix = 'Jo' Group by IM_RefId) B on A.IM_Id  = B.IM_RefId ";
            MySqlCommand com = new MySqlCommand(SqlCmd, cn);
            MySqlDataReader dr = com.ExecuteReader();
            PChallan lst = new PChallan();
            // The loop writes into one object, so if several rows came back the last one would
            // win.
            while (dr.Read())
            {
                lst.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                lst.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                lst.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                // The summed IT_Pts (alias Roll) goes to TotalQty and the summed IT_PCs (alias
                // TotalQty) goes to Mtrs; the SQL aliases do not match the target property names.
                lst.TotalQty = Convert.ToDouble(dr["Roll"].ToString());
                lst.Mtrs = Convert.ToDouble(dr["TotalQty"].ToString());
                lst.HasteId__IM_HasteId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                lst.HasteName = dr["IM_ItemName"].ToString(); ;
                lst.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                // JobPcs is null when no jobwork exists, which reads back as empty text, so
                // RcvdQty keeps its default then. Example: jobwork lines of 10 and 15 pieces
                // against this challan give RcvdQty 25.
                if (dr["JobPcs"] != null && dr["JobPcs"].ToString() != "")
                {
                    lst.RcvdQty = Convert.ToDouble(dr["JobPcs"].ToString());
                }
            }
            dr.Close();
            #endregion
            return lst;
            }
            catch (Exception ex)
            {
                // The error text names class, method, message and source, is shown in a dialog,
                // and is written to the exception log.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
         
        /// <summary>
        /// Saves a dyeing jobwork for SaveFlag "New" or "Edit" and returns the header id on
        /// success, 0 when nothing was saved or an exception occurred. Any other SaveFlag saves
        /// nothing but still refreshes the challan flags at the end.
        /// </summary>
        public long Save_Dyeing(BaseInvoice ObjInvoice)
        {
            try
            {
                AmiData Dlobj = new AmiData();
                List<Item> lstre = new List<Item>();
                long Result = 0;
                long ResultDtl = 0;
                if (ObjInvoice.SaveFlag == "New")
                {
                    //1) save Jobwork master
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    // The record id is drawn per type first because GetId takes it to build the
                    // header id; the id is kept in the InvoiceId field, which the line loop below
                    // reads.
                    ObjInvoice.RecordId__IM_RecId = GetRecId(ObjInvoice.Type__IM_Type); ;
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);
                    if (ResultDtl > 0)
                    {
                        long InvoiceNumber = GetInvNoTypeWise(ObjInvoice.Prefix__IM_Prefix, "", "", "");
                        ObjInvoice.InvNo__IM_InvNo = Convert.ToInt32(InvoiceNumber);
                        ObjInvoice.InvoiceNumber__IM_InvoiceNo = GetInvoiceNumber(ObjInvoice.InvNo__IM_InvNo);
                        ObjInvoice.ChallanNo__IM_ChallanNo = Convert.ToString(InvoiceNumber);
                    }
                    // The amount in words is recomputed from BillAmt on every save so it matches
                    // the total being stored.
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    Dlobj = ObjInvoice;
                    // ObjAmiDL.Save reports success as 1; that is replaced by the header id so
                    // Result > 0 both signals success and carries the id back to the caller.
                    Result = ObjAmiDL.Save(Dlobj);
                    if (Result == 1)
                    {
                        Result = Convert.ToInt64(InvoiceId);
                    }
                    if (Result > 0)
                    {
                        // The cast requires the object passed in to be a Jobwork; any other
                        // BaseInvoice throws InvalidCastException after the header is already
                        // written, and the method returns 0.
                        Jobwork InvoiceObj = (Jobwork)ObjInvoice;
                        for (int i = 0; i < InvoiceObj.InvoiceItemDetail.Count; i++)
                        {
                            //2) save Jobwork Transaction
                            InvoiceObj.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;
                            // Each line is tied to the new header id and marked "New" so Save
                            // treats it as a new row.
                            InvoiceObj.InvoiceItemDetail[i].SaveFlag = "New";
                            Item lstitems = new Item();
                            lstitems.Id__IM_ItemId = Convert.ToInt64(InvoiceObj.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            lstitems.SaleRate1__IM_SRate1 = InvoiceObj.InvoiceItemDetail[i].Rate__IT_Rate;
                            lstre.Add(lstitems);

                            Dlobj = InvoiceObj.InvoiceItemDetail[i];    //call method to save item Wise                   
                            // Result is overwritten per line, so after the loop it holds the last
                            // line's outcome; a jobwork with no lines keeps the header id.
                            Result = ObjAmiDL.Save(Dlobj);
                            if (Result == 1)
                            {
                                Result = Convert.ToInt64(InvoiceId);
                            }
                        }
                    }
                    // Stock posting is on unless the company INI sets StockSaveFlag under
                    // JobworkOutNewProcess2 to something other than "T"; the default argument "T"
                    // covers a missing key.
                    string StockSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "JobworkOutNewProcess2", "StockSaveFlag", "T");
                    if (Result > 0 && StockSaveFlag.ToString() == "T")
                        Save_JoboutToStockMaster_Dueing(ref ObjInvoice, "New");
                }
                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    Dlobj = ObjInvoice;
                    // Edit reuses the existing Id__IM_Id; no new record id or header id is drawn.
                    Result = ObjAmiDL.Save(Dlobj);
                    if (Result == 1)//1 = Save Success
                    {
                        Result = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                    }

                    // for item detail
                    cn = objCmp.ConnectForReader(0);
                    if (Result > 0)
                    {
                        // delete old item detail
                        string SqlCmdPurDel = "Delete from jobwork_transaction where IT_Id=" + ObjInvoice.Id__IM_Id + " ";
                        MySqlCommand CmdPurDel = new MySqlCommand(SqlCmdPurDel, cn);
                        CmdPurDel.ExecuteNonQuery();

                        Jobwork InvoiceObj = (Jobwork)ObjInvoice;
                        for (int i = 0; i < InvoiceObj.InvoiceItemDetail.Count; i++)
                        {
                            InvoiceObj.InvoiceItemDetail[i].SaveFlag = "New";
                            InvoiceObj.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;
                            Dlobj = InvoiceObj.InvoiceItemDetail[i];
                            Result = ObjAmiDL.Save(Dlobj);
                            if (Result == 1)
                            {
                                Result = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                            }
                        }
                    }
                    string StockSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "JobworkOutNewProcess2", "StockSaveFlag", "T");
                    if (Result > 0 && StockSaveFlag.ToString() == "T")
                    {
                        // Old stock entries are removed under the current prefix and, if the
                        // prefix was changed during the edit, under OldPrefix too, before stock is
                        // posted again; without the second delete the entries filed under the
                        // former prefix would remain beside the new ones.
                        Delete_Fromstock_master(ObjInvoice.Id__IM_Id, ObjInvoice.Prefix__IM_Prefix);
                        if (ObjInvoice.OldPrefix != null && ObjInvoice.OldPrefix.ToString() != "")
                        {
                            if (ObjInvoice.OldPrefix != ObjInvoice.Prefix__IM_Prefix)
                            {
                                Delete_Fromstock_master(ObjInvoice.Id__IM_Id, ObjInvoice.OldPrefix);
                            }
                        }
                        Save_JoboutToStockMaster_Dueing(ref ObjInvoice, "New");
                    }
                }
                // Runs after both branches so the source challan's flags reflect the quantities
                // just saved.
                Clear_Challan_Dyeing(ObjInvoice.RefId__IM_RefId, 0, ObjInvoice.InvoiceNumber__IM_InvoiceNo);
                return Result;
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
        /// Marks purchase challan RefId by comparing its total IT_PTS with the IT_Pcs of all 'JO'
        /// jobwork lines referencing it, and stores the distinct jobwork invoice numbers in
        /// IM_Note2. Errors are shown and logged, not rethrown.
        /// </summary>
        public void Clear_Challan_Dyeing(long RefId, long Id, string InvoiceNo)
        {
            try
            {
                String SqlCmd = "";
                cn = objCmp.ConnectForReader(0);
                SqlCmd = " select * from ";
                SqlCmd += " ( select sum(IT_PTS)  ChallanPcs  ,IT_Id ";
                SqlCmd += " from purchasechallan_transaction where IT_Id = " + RefId + 
                    " Group by IT_Id ) A";
                
                SqlCmd += " left join";
                // Group_Concat with distinct joins the invoice numbers of every referencing
                // jobwork into one comma-separated text; for example invoices J1 and J2 become
                // "J1,J2".
                SqlCmd += " (select sum(IT_Pcs) JobPcs,IM_RefId,Group_Concat(distinct(IM.IM_InvoiceNo)) InvoiceNo from jobwork_master IM,jobwork_transaction IT ";
                SqlCmd += " where IM_Prefix = 'JO' and IM.IM_Id  = IT.IT_Id and IM_RefId= " + RefId + " ) B";
                SqlCmd += " on A.IT_Id= B.IM_RefId ;";
                MySqlCommand cmd = new MySqlCommand(SqlCmd, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                double ChallanPcs = 0;
                double JobPcs = 0;
                // InvoiceNo starts empty so a challan with no jobwork stores an empty IM_Note2.
                InvoiceNo = "";
                while (dr.Read())
                {
                    ChallanPcs = Convert.ToDouble(dr["ChallanPcs"].ToString()); 
                    // Null JobPcs means nothing issued yet; JobPcs then stays 0 and InvoiceNo
                    // stays empty.
                    if (dr["JobPcs"] != null && dr["JobPcs"].ToString() != "")
                    {
                        JobPcs = Convert.ToDouble(dr["JobPcs"].ToString()); 
                        InvoiceNo = dr["InvoiceNo"].ToString();
                    }
                }
                dr.Close();
                // Example: challan total 50 against jobwork total 30 gives IM_Note1 'F'; 50
                // against 50, or 50 against 60, gives 'T', so 'T' means the jobwork quantity has
                // reached the challan quantity.
                if (ChallanPcs > JobPcs)
                {
                    SqlCmd = " update purchasechallan_master set IM_Note1 = 'F',IM_Note2 = @InvoiceNo " +
                        " where IM_Id  = " + RefId + " ";
                }
                else
                {
                    SqlCmd = " update purchasechallan_master set IM_Note1 = 'T',IM_Note2 = @InvoiceNo " +
                        " where IM_Id  = " + RefId + " ";
                }
                // The update takes a fresh connection after the reader is closed, and the invoice
                // text goes in as a parameter.
                cn = objCmp.ConnectForReader(0);
                cmd = new MySqlCommand(SqlCmd, cn);
                cmd.Parameters.AddWithValue("@InvoiceNo", InvoiceNo);
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
         
        /// <summary>
        /// Follows the same save sequence as Save_Dyeing, but posts stock through
        /// Save_JoboutToStockMaster_Cutting and afterwards rechecks, through Clear_Cutting, the
        /// clearance flags of the entries that this jobwork's lines reference.
        /// </summary>
        public long Save_Cutting(BaseInvoice ObjInvoice)
        {
            try
            {
                AmiData Dlobj = new AmiData();
                List<Item> lstre = new List<Item>();
                long Result = 0;
                long ResultDtl = 0;
                if (ObjInvoice.SaveFlag == "New")
                {
                    //1) save Jobwork master
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    // As in the dyeing save, the record id must be fetched before GetId, and
                    // InvoiceId carries the header id into the line loop.
                    ObjInvoice.RecordId__IM_RecId = GetRecId(ObjInvoice.Type__IM_Type); ;
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);
                    if (ResultDtl > 0)
                    {
                        long InvoiceNumber = GetInvNoTypeWise(ObjInvoice.Prefix__IM_Prefix, "", "", "");
                        ObjInvoice.InvNo__IM_InvNo = Convert.ToInt32(InvoiceNumber);
                        ObjInvoice.InvoiceNumber__IM_InvoiceNo = GetInvoiceNumber(ObjInvoice.InvNo__IM_InvNo);
                        ObjInvoice.ChallanNo__IM_ChallanNo = Convert.ToString(InvoiceNumber);
                    }
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    Dlobj = ObjInvoice;
                    Result = ObjAmiDL.Save(Dlobj);
                    if (Result == 1)
                    {
                        Result = Convert.ToInt64(InvoiceId);
                    }
                    if (Result > 0)
                    {
                        // A non-Jobwork argument throws here after the header is written, ending
                        // in the catch with 0.
                        Jobwork InvoiceObj = (Jobwork)ObjInvoice;
                        for (int i = 0; i < InvoiceObj.InvoiceItemDetail.Count; i++)
                        {
                            //2) save Jobwork Transaction
                            InvoiceObj.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;
                            InvoiceObj.InvoiceItemDetail[i].SaveFlag = "New";
                            Item lstitems = new Item();
                            lstitems.Id__IM_ItemId = Convert.ToInt64(InvoiceObj.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            lstitems.SaleRate1__IM_SRate1 = InvoiceObj.InvoiceItemDetail[i].Rate__IT_Rate;
                            lstre.Add(lstitems);

                            Dlobj = InvoiceObj.InvoiceItemDetail[i];    //call method to save item Wise                   
                            Result = ObjAmiDL.Save(Dlobj);
                            if (Result == 1)
                            {
                                Result = Convert.ToInt64(InvoiceId);
                            }
                        }
                    }
                    string StockSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "JobworkOutNewProcess2", "StockSaveFlag", "T");
                    if (Result > 0 && StockSaveFlag.ToString() == "T")
                        Save_JoboutToStockMaster_Cutting(ref ObjInvoice, "New");
                }
                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    Dlobj = ObjInvoice;
                    Result = ObjAmiDL.Save(Dlobj);
                    if (Result == 1)//1 = Save Success
                    {
                        Result = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                    }

                    // for item detail
                    cn = objCmp.ConnectForReader(0);
                    if (Result > 0)
                    {
                        // delete old item detail
                        string SqlCmdPurDel = "Delete from jobwork_transaction where IT_Id=" + ObjInvoice.Id__IM_Id + " ";
                        MySqlCommand CmdPurDel = new MySqlCommand(SqlCmdPurDel, cn);
                        CmdPurDel.ExecuteNonQuery();

                        Jobwork InvoiceObj = (Jobwork)ObjInvoice;
                        for (int i = 0; i < InvoiceObj.InvoiceItemDetail.Count; i++)
                        {
                            InvoiceObj.InvoiceItemDetail[i].SaveFlag = "New";
                            InvoiceObj.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;
                            Dlobj = InvoiceObj.InvoiceItemDetail[i];
                            Result = ObjAmiDL.Save(Dlobj);
                            if (Result == 1)
                            {
                                Result = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                            }
                        }
                    }
                    string StockSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "JobworkOutNewProcess2", "StockSaveFlag", "T");
                    if (Result > 0 && StockSaveFlag.ToString() == "T")
                    {
                        // A prefix change is handled as in Save_Dyeing: stock entries under both
                        // the current and the former prefix are deleted before reposting.
                        Delete_Fromstock_master(ObjInvoice.Id__IM_Id, ObjInvoice.Prefix__IM_Prefix);
                        if (ObjInvoice.OldPrefix != null && ObjInvoice.OldPrefix.ToString() != "")
                        {
                            if (ObjInvoice.OldPrefix != ObjInvoice.Prefix__IM_Prefix)
                            {
                                Delete_Fromstock_master(ObjInvoice.Id__IM_Id, ObjInvoice.OldPrefix);
                            }
                        }
                        Save_JoboutToStockMaster_Cutting(ref ObjInvoice, "New");
                    }
                }
                // Called with the jobwork's own id and an empty Flag, so the stock_reference rows
                // its lines point to are recounted rather than forced to 'F'.
                Clear_Cutting(ObjInvoice.Id__IM_Id, "");
                return Result;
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
        /// For each line of jobwork Ids, sets SR_Clear on stock_reference rows matching the line's
        /// IT_RefId, item and IT_Extra4 remarks. It then sets IM_Note3 on the referenced jobwork
        /// master to 'T' when none of its stock_reference rows is left uncleared, else 'F'. Flag
        /// "Delete" forces SR_Clear to 'F'.
        /// </summary>
        public void Clear_Cutting(long Ids, string Flag)
        {
            #region Update JW
            MySqlDataReader dr = null;
            try
            {
                // Connection 0 holds the reader for the whole loop; the inner queries use indices
                // 1 to 3, since a MySQL connection permits only one open reader at a time.
                cn = objCmp.ConnectForReader(0);
                String SqlCmd = "";
                SqlCmd = " select * from jobwork_transaction IT ";
                SqlCmd += "  where IT.IT_Id = " + Ids + " ";
                MySqlCommand cmd = new MySqlCommand(SqlCmd, cn);
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    string SrId = "";
                    string SrItemId = "";
                    string Remarks = "";
                    Remarks = dr["IT_Extra4"].ToString();
                    SrId = dr["IT_RefId"].ToString();
                    SrItemId = dr["IT_ItemId"].ToString();
                    string Code = "";
                    // Any Flag other than "Delete", including the empty one from Save_Cutting,
                    // takes the recount path.
                    if (Flag != "Delete")
                    {
                        // The count is limited to SR_Type 'JO', but the updates below match only
                        // id, item and remarks, so they also reach rows of other types with the
                        // same keys.
                        Code = " select count(*) from stock_reference where SR_Type = 'JO'  ";
                        Code = Code + " and Sr_Id = " + SrId + "  and Sr_ItemId = " + SrItemId + " and SR_Remarks = @Remarks ";
                        cn = objCmp.ConnectForReader(1);
                        MySqlCommand sqlCommo = new MySqlCommand(Code, cn);
                        sqlCommo.Parameters.AddWithValue("@Remarks", Remarks);
                        int count1 = int.Parse(sqlCommo.ExecuteScalar().ToString());
                        // Example: two 'JO' rows with SrId 12, item 5 and remark R give count1 2,
                        // and every row with those keys becomes 'T'; with no such 'JO' row they
                        // are set to 'F'.
                        if (count1 > 0)
                        {
                            Code = " Update  stock_reference set SR_Clear ='T' ";
                            Code = Code + " where Sr_Id = " + SrId + " ";
                            Code = Code + " and Sr_ItemId = " + SrItemId + "";
                            Code = Code + " and SR_Remarks = @Remarks ";
                            cmd = new MySqlCommand(Code, cn);
                            cmd.Parameters.AddWithValue("@Remarks", Remarks);
                            cmd.ExecuteNonQuery();
                        }
                        else
                        {
                            Code = " Update  stock_reference set SR_Clear ='F' ";
                            Code = Code + " where Sr_Id = " + SrId + " ";
                            Code = Code + " and Sr_ItemId = " + SrItemId + "";
                            Code = Code + " and SR_Remarks = @Remarks ";
                            cmd = new MySqlCommand(Code, cn);
                            cmd.Parameters.AddWithValue("@Remarks", Remarks);
                            cmd.ExecuteNonQuery();
                        }
                    }
                    else
                    {
                        cn = objCmp.ConnectForReader(1);
                        Code = " Update  stock_reference set SR_Clear ='F' ";
                        Code = Code + " where Sr_Id = " + SrId + " ";
                        Code = Code + " and Sr_ItemId = " + SrItemId + "";
                        Code = Code + " and SR_Remarks = @Remarks ";
                        cmd = new MySqlCommand(Code, cn);
                        cmd.Parameters.AddWithValue("@Remarks", Remarks);
                        cmd.ExecuteNonQuery();
                    }
                    cn = objCmp.ConnectForReader(2);
                    // This count covers all stock_reference rows of SrId regardless of item or
                    // type; rows with a null SR_Clear are not counted, because a comparison with
                    // null is not true.
                    Code = "select count(*) from stock_reference where SR_Id= " + SrId + " and SR_Clear !='T' ";
                    MySqlCommand sqlCommoJO = new MySqlCommand(Code, cn);
                    int countJO = int.Parse(sqlCommoJO.ExecuteScalar().ToString());
                    // Example: SrId 12 with three rows, two 'T' and one 'F', gives countJO 1 and
                    // IM_Note3 'F'; once all three are 'T', IM_Note3 becomes 'T'.
                    if (countJO == 0)
                    {
                        cn = objCmp.ConnectForReader(3);
                        Code = "Update  jobwork_master set IM_Note3 ='T' where IM_Id = " + SrId + " ";
                        MySqlCommand cmd1 = new MySqlCommand(Code, cn);
                        cmd1.ExecuteNonQuery();
                    }
                    else
                    {
                        cn = objCmp.ConnectForReader(3);
                        Code = "Update  jobwork_master set IM_Note3 ='F' where IM_Id = " + SrId + " ";
                        MySqlCommand cmd1 = new MySqlCommand(Code, cn);
                        cmd1.ExecuteNonQuery();
                    }
                }
                dr.Close();
            }
            catch (Exception ex)
            {
                // The reader is closed on failure so connection 0 can serve later commands.
                if (dr != null && !dr.IsClosed) dr.Close();
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion
        }  
    }
}
