/*
 * Saves challan records and then recalculates the cleared flags on the orders and jobwork records
 * they draw from. SaveAgainOrder, Save and Save_AgainProcess follow one pattern. On SaveFlag "New"
 * they assign MacId, a record id from GetRecId and a master id from GetId, save the master through
 * ObjAmiDL.Save, and then save each item pointing at that id. On "Edit" they save the master
 * again, delete its challan_transaction rows and insert the items again as new. When the company
 * INI key StockSaveFlag (default "T") is "T", stock rows are rewritten through
 * Save_ChallanToStockMaster. The three methods differ in their follow-up step, UpdateOrderClear or
 * Clear_Process, and each turns an exception into a MessageBox, a log entry and a return of 0.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Data;
using MySql.Data.MySqlClient;

using LorraTor;
using Weldano;

namespace ABM6_Challan.DataLayer
{
    public partial class ChallanDL
    {
        /// <summary>
        /// Saves a challan and relinks it to orders. On edit, OrderId is compared with the
        /// challan's own IM_OrderId, and DeleteFlag is passed only to UpdateOrderClear. Returns the
        /// challan master id rather than the id from the last item save, or 0 when an exception was
        /// caught.
        /// </summary>
        public long SaveAgainOrder(ABM6_Challan.baseChallan ObjChallan, long OrderId, string DeleteFlag)
        {
            try
            {
                AmiData ObjAmiData = new AmiData();
                long SaveId = 0;
                // A SaveFlag other than "New" or "Edit" saves nothing here, yet UpdateOrderClear
                // still runs and the current Id__IM_Id is returned.
                if (ObjChallan.SaveFlag == "New")
                {
                    ObjChallan.MacId__IM_MacId = oGlobal.MacId;
                    // The record id must be obtained before GetId, because GetId takes it together
                    // with the challan type to produce the master id.
                    ObjChallan.RecordId__IM_RecId = this.GetRecId(ObjChallan.Type__IM_Type);
                    // ChallanId is a class field, not a local. It holds the new master id as GetId
                    // returned it and is reused below as each item's link to the master.
                    ChallanId = GetId(ObjChallan.Type__IM_Type, ObjChallan.RecordId__IM_RecId);
                    ObjChallan.Id__IM_Id = Convert.ToInt64(ChallanId);
                    // The amount in words is recomputed from BillAmt on every New or Edit save, so
                    // the stored text follows the current amount.
                    ObjChallan.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjChallan.BillAmt__IM_BillAmt, "");
                    ObjAmiData = (AmiData)ObjChallan;
                    SaveId = ObjAmiDL.Save(ObjAmiData);
                    // ItemDetail is only reachable through the derived Challan type, so this cast
                    // throws InvalidCastException, caught below, when a caller passes another
                    // baseChallan subtype.
                    ABM6_Challan.Defination.Challan ObjCln = (ABM6_Challan.Defination.Challan)ObjChallan;

                    for (int i = 0; i < ObjCln.ItemDetail.Count; i++)
                    {
                        // Items are filtered only in this method's New branch: a line is saved
                        // when it has pieces or is marked manually cleared with "T". For example,
                        // a line with 0 pcs and ManualClear "F" is skipped. The Edit branch below
                        // saves every line.
                        if (ObjCln.ItemDetail[i].Pcs__IT_Pcs > 0 || ObjCln.ItemDetail[i].ManualClear__IT_ManualCLeared == "T")
                        {
                            ObjCln.ItemDetail[i].Id__IT_Id = ChallanId;
                            ObjCln.ItemDetail[i].SaveFlag = "New";
                            ObjAmiData = (AmiData)ObjCln.ItemDetail[i];
                            SaveId = ObjAmiDL.Save(ObjAmiData);
                        }
                    }

                    // A missing key yields the default "T", so stock is written unless the INI
                    // sets the key to another value.
                    string StockSaveFlag = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "ChallanItemNew", "StockSaveFlag", "T");

                    if (StockSaveFlag.ToString() == "T")
                    {
                        // ObjChallan is passed by ref, so Save_ChallanToStockMaster can replace
                        // the reference held here.
                        this.Save_ChallanToStockMaster(ref ObjChallan, "New");
                    }
                }
                else
                {
                    // Edit keeps the existing Id__IM_Id and record id; no new id is generated.
                    if (ObjChallan.SaveFlag == "Edit")
                    {
                        ObjChallan.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjChallan.BillAmt__IM_BillAmt, "");

                        ObjAmiData = (AmiData)ObjChallan;
                        SaveId = ObjAmiDL.Save(ObjAmiData);

                        cn = objCmp.ConnectForReader(0);
                        // All existing item rows of this challan are removed first, so the loop
                        // below can insert the current list as fresh rows and lines dropped from
                        // the list disappear.
                        string Strqry = "Delete from challan_transaction where IT_Id=" + ObjChallan.Id__IM_Id;
                        MySqlCommand Cmd = new MySqlCommand(Strqry, cn);
                        Cmd.ExecuteNonQuery();

                        ABM6_Challan.Defination.Challan ObjCln = (ABM6_Challan.Defination.Challan)ObjChallan;
                        for (int i = 0; i < ObjCln.ItemDetail.Count; i++)
                        {
                            // Items point at the existing master id and are forced to "New",
                            // because their old rows were just deleted.
                            ObjCln.ItemDetail[i].Id__IT_Id = ObjChallan.Id__IM_Id;
                            ObjCln.ItemDetail[i].SaveFlag = "New";
                            ObjAmiData = (AmiData)ObjCln.ItemDetail[i];
                            SaveId = ObjAmiDL.Save(ObjAmiData);
                        }

                        // Runs only when the challan now points at a different order than OrderId;
                        // if the two match, no order rows are touched here.
                        if (ObjChallan.OrderId__IM_OrderId != OrderId)
                        {
                            string qry = "";
                            // Three statements run in one command. The order identified by OrderId
                            // has its lines unlinked and uncleared and its master uncleared. Then
                            // the lines of the challan's current order are linked to this challan
                            // id and set uncleared. Example: OrderId 5 with IM_OrderId 8 resets
                            // order 5 and links order 8's lines to the challan.
                            qry = "update order_transaction set IT_OrderId = 0 ,It_Cleared = 'F' where IT_Id = " + OrderId + " ;" +
                                  " update order_master set IM_Cleared = 'F' where IM_Id = " + OrderId + ";" +
                                  " update order_transaction set IT_OrderId =" + ObjChallan.Id__IM_Id + "  ,It_Cleared = 'F' where IT_Id = " + ObjChallan.OrderId__IM_OrderId + "; ";
                            Cmd = new MySqlCommand(qry, cn);
                            Cmd.ExecuteNonQuery();
                        }
                        string StockSaveFlag = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "ChallanItemNew", "StockSaveFlag", "T");

                        if (StockSaveFlag.ToString() == "T")
                        {
                            // Stock rows of type "C" for this challan are deleted before they are
                            // rebuilt, so an edit replaces its stock entries instead of adding to
                            // them.
                            this.Delete_Fromstock_master(ObjChallan.Id__IM_Id, "C");
                            this.Save_ChallanToStockMaster(ref ObjChallan, "New");
                        }
                    }
                }

                // Runs after both branches with DeleteFlag. SaveId is then overwritten with the
                // master id, so item save results are not returned.
                UpdateOrderClear(ObjChallan, DeleteFlag);
                SaveId = ObjChallan.Id__IM_Id;

                return SaveId;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers can detect failure only through the return value 0, because the
                // exception is not rethrown.
                return 0;
            }
        }

        /// <summary>
        /// Performs the same save as SaveAgainOrder but without item filtering or order relinking.
        /// Order clearing goes through the three-argument UpdateOrderClear with the challan's order
        /// id, its own id and its SaveFlag.
        /// </summary>
        public long Save(ABM6_Challan.baseChallan ObjChallan)
        {
            try
            {
                AmiData ObjAmiData = new AmiData();
                long SaveId = 0;
                if (ObjChallan.SaveFlag == "New")
                {
                    ObjChallan.MacId__IM_MacId = oGlobal.MacId;
                    ObjChallan.RecordId__IM_RecId = this.GetRecId(ObjChallan.Type__IM_Type);
                    ChallanId = GetId(ObjChallan.Type__IM_Type, ObjChallan.RecordId__IM_RecId);
                    ObjChallan.Id__IM_Id = Convert.ToInt64(ChallanId);
                    ObjChallan.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjChallan.BillAmt__IM_BillAmt, "");
                    ObjAmiData = (AmiData)ObjChallan;
                    SaveId = ObjAmiDL.Save(ObjAmiData);
                    ABM6_Challan.Defination.Challan ObjCln = (ABM6_Challan.Defination.Challan)ObjChallan;

                    // Every item line is saved, including lines with zero pieces.
                    for (int i = 0; i < ObjCln.ItemDetail.Count; i++)
                    {
                        ObjCln.ItemDetail[i].Id__IT_Id = ChallanId;
                        ObjCln.ItemDetail[i].SaveFlag = "New";
                        ObjAmiData = (AmiData)ObjCln.ItemDetail[i];
                        SaveId = ObjAmiDL.Save(ObjAmiData);
                    }

                    string StockSaveFlag = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "ChallanItemNew", "StockSaveFlag", "T");

                    if (StockSaveFlag.ToString() == "T")
                    {
                        this.Save_ChallanToStockMaster(ref ObjChallan, "New");
                    }

                    // On New, order clearing runs after the stock save; on Edit below, it runs
                    // before the stock rows are rebuilt.
                    UpdateOrderClear(ObjChallan.OrderId__IM_OrderId, ObjChallan.Id__IM_Id, ObjChallan.SaveFlag);
                }
                else
                {
                    if (ObjChallan.SaveFlag == "Edit")
                    {
                        ObjAmiData = (AmiData)ObjChallan;
                        ObjChallan.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjChallan.BillAmt__IM_BillAmt, "");
                        SaveId = ObjAmiDL.Save(ObjAmiData);

                        cn = objCmp.ConnectForReader(0);
                        string Strqry = "Delete from challan_transaction where IT_Id=" + ObjChallan.Id__IM_Id;
                        MySqlCommand Cmd = new MySqlCommand(Strqry, cn);
                        Cmd.ExecuteNonQuery();

                        ABM6_Challan.Defination.Challan ObjCln = (ABM6_Challan.Defination.Challan)ObjChallan;
                        for (int i = 0; i < ObjCln.ItemDetail.Count; i++)
                        {
                            ObjCln.ItemDetail[i].Id__IT_Id = ObjChallan.Id__IM_Id;
                            ObjCln.ItemDetail[i].SaveFlag = "New";
                            ObjAmiData = (AmiData)ObjCln.ItemDetail[i];
                            SaveId = ObjAmiDL.Save(ObjAmiData);
                        }

                        UpdateOrderClear(ObjChallan.OrderId__IM_OrderId, ObjChallan.Id__IM_Id, ObjChallan.SaveFlag);
                        string StockSaveFlag = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "ChallanItemNew", "StockSaveFlag", "T");

                        if (StockSaveFlag.ToString() == "T")
                        {
                            this.Delete_Fromstock_master(ObjChallan.Id__IM_Id, "C");
                            this.Save_ChallanToStockMaster(ref ObjChallan, "New");
                        }
                    }
                }
                SaveId = ObjChallan.Id__IM_Id;
                return SaveId;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Replaces order clearing with a recalculation of jobwork cleared flags for the
        /// comma-separated ids in IM_ChallanIds, passing Note2 as the item flag and 0 as the id.
        /// </summary>
        public long Save_AgainProcess(ABM6_Challan.baseChallan ObjChallan)
        {
            try
            {
                AmiData ObjAmiData = new AmiData();
                long SaveId = 0;
                if (ObjChallan.SaveFlag == "New")
                {
                    ObjChallan.MacId__IM_MacId = oGlobal.MacId;
                    ObjChallan.RecordId__IM_RecId = this.GetRecId(ObjChallan.Type__IM_Type);
                    ChallanId = GetId(ObjChallan.Type__IM_Type, ObjChallan.RecordId__IM_RecId);
                    ObjChallan.Id__IM_Id = Convert.ToInt64(ChallanId);
                    ObjChallan.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjChallan.BillAmt__IM_BillAmt, "");
                    ObjAmiData = (AmiData)ObjChallan;
                    SaveId = ObjAmiDL.Save(ObjAmiData);
                    ABM6_Challan.Defination.Challan ObjCln = (ABM6_Challan.Defination.Challan)ObjChallan;                    

                    for (int i = 0; i < ObjCln.ItemDetail.Count; i++)
                    {
                        ObjCln.ItemDetail[i].Id__IT_Id = ChallanId;
                        ObjCln.ItemDetail[i].SaveFlag = "New";
                        ObjAmiData = (AmiData)ObjCln.ItemDetail[i];
                        SaveId = ObjAmiDL.Save(ObjAmiData);
                    }

                    string StockSaveFlag = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "ChallanItemNew", "StockSaveFlag", "T");

                    if (StockSaveFlag.ToString() == "T")
                    {
                        this.Save_ChallanToStockMaster(ref ObjChallan, "New");
                    }
                }
                else
                {
                    if (ObjChallan.SaveFlag == "Edit")
                    {
                        ObjAmiData = (AmiData)ObjChallan;
                        ObjChallan.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjChallan.BillAmt__IM_BillAmt, "");
                        SaveId = ObjAmiDL.Save(ObjAmiData);

                        cn = objCmp.ConnectForReader(0);
                        string Strqry = "Delete from challan_transaction where IT_Id=" + ObjChallan.Id__IM_Id;
                        MySqlCommand Cmd = new MySqlCommand(Strqry, cn);
                        Cmd.ExecuteNonQuery();

                        ABM6_Challan.Defination.Challan ObjCln = (ABM6_Challan.Defination.Challan)ObjChallan;
                        for (int i = 0; i < ObjCln.ItemDetail.Count; i++)
                        {
                            ObjCln.ItemDetail[i].Id__IT_Id = ObjChallan.Id__IM_Id;
                            ObjCln.ItemDetail[i].SaveFlag = "New";
                            ObjAmiData = (AmiData)ObjCln.ItemDetail[i];
                            SaveId = ObjAmiDL.Save(ObjAmiData);
                        }

                        // This Edit-branch call is followed by the call after the branches, so on
                        // Edit Clear_Process runs twice for the same ids.
                        if (ObjChallan.ChallanId__IM_ChallanIds.Length > 0)
                        {
                            Clear_Process(ObjChallan.ChallanId__IM_ChallanIds, 0, ObjChallan.Note2__IM_Note2);
                        }

                        string StockSaveFlag = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "ChallanItemNew", "StockSaveFlag", "T");

                        if (StockSaveFlag.ToString() == "T")
                        {
                            this.Delete_Fromstock_master(ObjChallan.Id__IM_Id, "C");
                            this.Save_ChallanToStockMaster(ref ObjChallan, "New");
                        }
                    }
                }
                SaveId = ObjChallan.Id__IM_Id;
                // Runs for every SaveFlag, New included, whenever IM_ChallanIds is non-empty.
                if (ObjChallan.ChallanId__IM_ChallanIds.Length > 0)
                {
                    Clear_Process(ObjChallan.ChallanId__IM_ChallanIds, 0, ObjChallan.Note2__IM_Note2);
                }
                return SaveId;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Recomputes cleared flags on the jobwork_transaction lines and jobwork_master rows whose
        /// ids are listed in the comma-separated RefId, based on matching challan_transaction rows.
        /// When ItemFlag is "T", lines are matched by item only. For any other value, the challan
        /// IT_Flag must also equal the jobwork serial number.
        /// </summary>
        public void Clear_Process(string RefId, long Id, string ItemFlag)
        {
            try
            {
                string qry = "";

                MySqlCommand RefCmd = new MySqlCommand();
                // The ids become @RefId0, @RefId1 and so on, on RefCmd, and the returned
                // placeholder list is spliced into the IN clause.
                string RefIdList = AddRefIdParameters(RefCmd, RefId);

                qry = "";
                qry = qry + " select * from jobwork_transaction where IT_Id in (" + RefIdList + ")";
                // Grouping by item and id gives one row per item within each jobwork id, which
                // matches the item-only test below.
                if (ItemFlag == "T")
                {
                    qry = qry + " group by IT_ItemId,IT_Id ";
                }

                cn = objCmp.ConnectForReader(0);
                RefCmd.CommandText = qry;
                RefCmd.Connection = cn;
                MySqlDataAdapter Ada = new MySqlDataAdapter(RefCmd);
                DataTable dt = new DataTable();
                Ada.Fill(dt);

                int i;
                string ItId;
                string SrNo, IMId;
                string Flag = "F";

                for (i = 0; i < dt.Rows.Count; i++)
                {
                    ItId = dt.Rows[i]["IT_ItemId"].ToString();
                    SrNo = dt.Rows[i]["IT_Srno"].ToString();
                    IMId = dt.Rows[i]["IT_Id"].ToString();

                    // A line counts as delivered when at least one challan line refers to its
                    // jobwork id with the same item and IT_desc4 'T'.
                    qry = " select count(*) from challan_transaction where IT_RefId in ( " + IMId + ")  and IT_ItemId = " + ItId + "  and IT_desc4  = 'T' ";
                    if (ItemFlag != "T")
                    {
                        qry = qry + "   and IT_Flag = " + SrNo + "";
                    }

                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand Cmd = new MySqlCommand(qry, cn);
                    int j = int.Parse(Cmd.ExecuteScalar().ToString());
                    // Flag is reset for each row, so a previous row's 'T' does not carry over.
                    Flag = "F";
                    if (j > 0)
                    {
                        Flag = "T";
                    }

                    // Writes 'T' or 'F' to every jobwork line of that id and item, and of that
                    // serial number unless ItemFlag is "T". An earlier 'T' can therefore be set
                    // back to 'F'.
                    qry = " update jobwork_transaction set IT_Cleared = '" + Flag + "' where IT_Id  in (" + IMId + ")  and IT_ItemId = " + ItId + " ";
                    if (ItemFlag != "T")
                    {
                        qry = qry + "   and IT_srno = " + SrNo + "";
                    }

                    cn = objCmp.ConnectForReader(1);
                    Cmd = new MySqlCommand(qry, cn);
                    Cmd.ExecuteNonQuery();
                }

                // The second query runs on a separate MySqlCommand, so the same parameters are
                // added to it again.
                MySqlCommand RefCmd2 = new MySqlCommand();
                RefIdList = AddRefIdParameters(RefCmd2, RefId);

                qry = "";
                // Returns one row per jobwork id for the master-level pass.
                qry = qry + " select * from jobwork_transaction where IT_Id in (" + RefIdList + ") group by IT_Id";

                cn = objCmp.ConnectForReader(0);
                RefCmd2.CommandText = qry;
                RefCmd2.Connection = cn;
                Ada = new MySqlDataAdapter(RefCmd2);
                dt = new DataTable();
                Ada.Fill(dt);
                for (i = 0; i < dt.Rows.Count; i++)
                {
                    IMId = dt.Rows[i]["IT_Id"].ToString();
                    // The master is cleared only when none of its lines has IT_Cleared other than
                    // 'T'. Lines with a NULL IT_Cleared are not counted by the != test. Example:
                    // lines T, T, F give a count of 1 and a master flag of 'F'.
                    qry = " select count(*) from jobwork_transaction where IT_Id in (" + IMId + ") and IT_Cleared  != 'T' ";
                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand Cmd = new MySqlCommand(qry, cn);
                    int j = int.Parse(Cmd.ExecuteScalar().ToString());
                    Flag = "F";
                    if (j == 0)
                    {
                        Flag = "T";
                    }

                    // Sums the stock quantity across all challan lines that refer to this jobwork
                    // id. With no such lines the sum is NULL and DeliveredPcs stays "0".
                    qry = " select sum(IT_StockQty) DeliveredPcs from challan_transaction where IT_RefId = '" + IMId + "' ";
                    cn = objCmp.ConnectForReader(0);
                    Cmd = new MySqlCommand(qry, cn);
                    MySqlDataReader dr = Cmd.ExecuteReader();
                    string DeliveredPcs = "0";
                    while (dr.Read())
                    {
                        if ((dr["DeliveredPcs"] != null) && (dr["DeliveredPcs"].ToString() != ""))
                        {
                            DeliveredPcs = dr["DeliveredPcs"].ToString();
                        }
                    }
                    dr.Close();

                    // Besides the cleared flag, IM_Note2 receives ItemFlag and IM_DeliveryCharges
                    // receives the delivered quantity. Only masters with prefix 'P3' are updated.
                    qry = " update jobwork_master set IM_Cleared = '" + Flag + "',IM_Note2 = @ItemFlag ,IM_DeliveryCharges = " + DeliveredPcs + " where IM_Id = '" + IMId + "'  and IM_Prefix = 'P3'";

                    cn = objCmp.ConnectForReader(1);
                    Cmd = new MySqlCommand(qry, cn);
                    // A null ItemFlag is stored as an empty string.
                    Cmd.Parameters.AddWithValue("@ItemFlag", ItemFlag ?? "");
                    Cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Adds one string parameter to Cmd for each non-empty entry of a comma-separated id list,
        /// and returns the parameter names joined with commas for use in an IN clause.
        /// </summary>
        private static string AddRefIdParameters(MySqlCommand Cmd, string RefIds)
        {
            System.Collections.Generic.List<string> Names = new System.Collections.Generic.List<string>();
            foreach (string Part in (RefIds ?? "").Split(','))
            {
                // Surrounding spaces and single or double quotes are stripped, so input that is
                // already quoted for SQL yields the bare value.
                string Value = Part.Trim().Trim('\'', '"').Trim();
                if (Value.Length == 0)
                {
                    continue;
                }
                // Names use the count of parameters added so far, so skipped blank parts leave no
                // gaps. For example, "12, '15',,\"7\"" gives @RefId0=12, @RefId1=15 and @RefId2=7,
                // and returns "@RefId0,@RefId1,@RefId2".
                string Name = "@RefId" + Names.Count;
                Cmd.Parameters.AddWithValue(Name, Value);
                Names.Add(Name);
            }
            // With no usable ids, "NULL" produces IN (NULL), which matches no rows; an empty IN ()
            // would be a MySQL syntax error.
            return Names.Count > 0 ? string.Join(",", Names) : "NULL";
        }

        /// <summary>
        /// Recalculates the cleared state of one order's lines and master from the pieces on
        /// challans whose master references that order, and links the examined lines to InvoiceId.
        /// SFlag "New" examines lines not yet cleared; any other value examines lines already
        /// linked to InvoiceId.
        /// </summary>
        public void UpdateOrderClearNew(long OrderId, long InvoiceId, string SFlag)
        {
            try
            {
                string qry = "";
                MySqlCommand Cmd;
                MySqlDataReader dr;

                // An OrderId of 0 or less leaves everything unchanged.
                if (OrderId > 0)
                {
                    cn = objCmp.ConnectForReader(1);

                    if (SFlag == "New")
                    {
                        qry = "Select * from  order_transaction where IT_Id = " + OrderId + " and IT_Cleared != 'T' ";
                    }
                    else
                    {
                        qry = "Select * from  order_transaction where IT_Id = " + OrderId + " and IT_OrderId = " + InvoiceId + " ";
                    }

                    Cmd = new MySqlCommand(qry, cn);
                    dr = Cmd.ExecuteReader();

                    double OrderPcs = 0, ChallanPcs = 0;
                    int ITSrNo;
                    string ManualCleared = "";
                    long ItemId = 0; ;

                    // The outer reader, opened from connection index 1, stays open while each
                    // line's queries fetch connections with indices 0 and 2.
                    while (dr.Read())
                    {
                        ManualCleared = "";
                        ChallanPcs = 0;

                        ItemId = Convert.ToInt64(dr["IT_ItemId"].ToString());
                        OrderPcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                        ITSrNo = Convert.ToInt32(dr["IT_Srno"].ToString());

                        cn = objCmp.ConnectForReader(0);
                        // Pieces are summed over all challans of the order, not only over
                        // InvoiceId. They are matched by item and by IT_Flag equal to the order
                        // line's serial number.
                        qry = "select sum(IT_Pcs)Qty from challan_transaction where IT_Id in  (select IM_Id from challan_master where IM_OrderId = " + OrderId + " ) and IT_ItemId = " + ItemId + " and IT_Flag = '" + ITSrNo + "'   ";
                        MySqlCommand Cmd1 = new MySqlCommand(qry, cn);
                        MySqlDataReader dr1 = Cmd1.ExecuteReader();
                        while (dr1.Read())
                        {
                            ManualCleared = "";
                            // When no challan line exists the sum is NULL, and ChallanPcs keeps
                            // the 0 set at the start of this order line.
                            if ((dr1["Qty"].ToString() != "") && (dr1["Qty"] != null))
                            {
                                ChallanPcs = Convert.ToDouble(dr1["Qty"].ToString());
                            }

                            // Example: an order line of 10 pcs against challan lines of 6 and 4
                            // sums to 10 and is cleared; with only the 6, it stays uncleared. A
                            // line with 0 pcs is cleared even when no challan line exists, because
                            // ChallanPcs then stays 0.
                            if (OrderPcs <= ChallanPcs)
                            {
                                cn = objCmp.ConnectForReader(2);
                                qry = "Update order_transaction set IT_Cleared ='T',IT_OrderId = " + InvoiceId + " where IT_Id = " + OrderId + " and IT_ItemId = " + ItemId + " and IT_SrNo = '" + ITSrNo + "'  ";
                                MySqlCommand Cmd3 = new MySqlCommand(qry, cn);
                                Cmd3.ExecuteNonQuery();
                                ChallanPcs = 0;
                            }
                            else
                            {
                                cn = objCmp.ConnectForReader(2);
                                // When delivery falls short, the line gets 'T' in IT_ManualCleared
                                // if any matching challan line was manually cleared, and an empty
                                // string otherwise.
                                qry = "select * from challan_transaction where IT_Id in  (select IM_Id from challan_master where IM_OrderId = " + OrderId + " ) and IT_ItemId = " + ItemId + "  and IT_ManualCleared = 'T' and IT_Flag = " + ITSrNo + " ";
                                MySqlCommand Cmd3 = new MySqlCommand(qry, cn);
                                MySqlDataReader dr3 = Cmd3.ExecuteReader();
                                while (dr3.Read())
                                {
                                    if ((dr3["IT_ManualCleared"].ToString() != "") && (dr3["IT_ManualCleared"] != null))
                                    {
                                        ManualCleared = dr3["IT_ManualCleared"].ToString();
                                    }
                                }

                                cn.Close();

                                cn = objCmp.ConnectForReader(2);
                                // The uncleared line is still linked to InvoiceId.
                                qry = "Update order_transaction set IT_Cleared ='F',IT_ManualCleared = @ManualCleared,IT_OrderId = " + InvoiceId + " where IT_Id = " + OrderId + " and IT_ItemId = " + ItemId + "  and IT_SrNo = '" + ITSrNo + "'  ";
                                MySqlCommand Cmd4 = new MySqlCommand(qry, cn);
                                Cmd4.Parameters.AddWithValue("@ManualCleared", ManualCleared);
                                Cmd4.ExecuteNonQuery();
                            }
                        }
                        dr1.Close();
                    }

                    dr.Close();

                    cn = objCmp.ConnectForReader(0);
                    // Lines marked manually cleared are not counted as open. A NULL
                    // IT_ManualCleared also fails the != 'T' test, so those lines are not counted
                    // either.
                    qry = "select count(*) from order_transaction where IT_Id= " + OrderId + " and IT_Cleared ='F' and IT_ManualCleared != 'T'";
                    MySqlCommand Cmd2 = new MySqlCommand(qry, cn);
                    int j = int.Parse(Cmd2.ExecuteScalar().ToString());
                    // The master flag is written in both cases, so a previously cleared order is
                    // reopened when an open line remains.
                    if (j == 0)
                    {
                        qry = "Update  order_master set IM_Cleared ='T' where IM_Id = " + OrderId + " ";
                        MySqlCommand Cmd1 = new MySqlCommand(qry, cn);
                        Cmd1.ExecuteNonQuery();
                    }
                    else
                    {
                        qry = "Update  order_master set IM_Cleared ='F' where IM_Id = " + OrderId + " ";
                        MySqlCommand Cmd1 = new MySqlCommand(qry, cn);
                        Cmd1.ExecuteNonQuery();

                    }

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}
