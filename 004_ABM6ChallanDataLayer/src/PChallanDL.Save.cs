/*
 * Writes purchase challans to the database and keeps the linked stock and order records in step
 * with them. Save, Save_MAT and Save_MST each assign ids to a new challan or rewrite an edited
 * one. They store the master and its item lines through ObjAmiDL.Save, then rebuild the stock
 * master and stock reference rows as the PurchaseChallanItemNew keys in the company INI file
 * allow. On edit, the old lines, stock rows and reference rows are deleted before the new ones are
 * written. Save and Save_MST then call UpdateOrderClear, which compares each open order line with
 * the pieces received on all challans for that order and sets the cleared marks.
 */
namespace ABM6_Challan.DataLayer 
{
    using ABM6_Account.Defination;
	using ABM6_Challan.Defination;
    using LorraTor;
    using ABM6_Voucher.Defination;
    using Weldano;
    using ClassLibrary1;
    using System;
    using System.Data;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using MySql.Data.MySqlClient;
    using ABM6_Item.Defination;

    public partial class PChallanDL
    {
        /// <summary>
        /// Builds one stock reference row per item on the challan. The query groups the challan's
        /// lines by IT_ItemId, totalling pieces and metres and joining the distinct IT_Desc3 values
        /// into BaleNO. It then left-joins, as RcvdMtrs, the metres already held in stock_reference
        /// for this challan with type 'P'. That joined total is one figure for the whole challan,
        /// so every item row carries the same RcvdMtrs, and IFNULL turns "nothing recorded" into 0.
        /// </summary>
        public void Save_InvoiceToStockRefernce_MST(ref basePChallan ObjInvoice, string SaveFlag)
        {
            try
            {
                // The connection goes into the shared cn field, which the other methods here also
                // overwrite before their own commands.
                cn = objCmp.ConnectForReader(0);
                DataTable dt = new DataTable();
                string sqlCmd = "";

                sqlCmd = " select A.*,IFNULL(B.Mtrs,0) RcvdMtrs from ( SELECT *,SUM(IT_Pcs) Pcs,SUM(IT_Mtrs) Mtrs,group_concat(distinct(IT_Desc3))BaleNO FROM purchasechallan_master, purchasechallan_transaction  ";
                sqlCmd = sqlCmd + " WHERE IM_Id = IT_Id and IT_ID = " + ObjInvoice.Id__IM_Id + " group BY IT_ItemId ) A ";
                sqlCmd = sqlCmd + " LEFT JOIN ";
                sqlCmd = sqlCmd + " (select sum(SR_Mtrs) Mtrs,Sr_RefId from stock_reference where Sr_RefId = " + ObjInvoice.Id__IM_Id + " and Sr_RefType = 'P')B ON A.IT_ID =B.Sr_RefId ";



                MySqlDataAdapter da = new MySqlDataAdapter(sqlCmd, cn);
                da.Fill(dt);

                // NoteMtrs is the challan's total metres over all item groups. It is summed before
                // the loop so each row compares RcvdMtrs against the whole challan, not its own
                // item; for example, items of 60 and 40 metres give 100.
                decimal NoteMtrs = 0;
                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    NoteMtrs += decimal.Parse(dt.Rows[j]["Mtrs"].ToString());
                }

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    Stockreference stock = new Stockreference();

                    // Id, machine, record, user, date, year, type, account and invoice number all
                    // come from the challan master, so every row of one challan shares SR_Id and
                    // has IM_Prefix as SR_Type, the pair Delete_Fromstock_reference matches on.
                    stock.Id__SR_Id = long.Parse(dt.Rows[i]["IM_Id"].ToString());
                    stock.MacId__SR_MacId = int.Parse(dt.Rows[i]["IM_MacId"].ToString());
                    stock.RecId__SR_RecId = int.Parse(dt.Rows[i]["IM_RecId"].ToString());
                    stock.UserId__SR_UserId = int.Parse(dt.Rows[i]["IM_UserId"].ToString());
                    stock.Date__SR_Date = DateTime.Parse(dt.Rows[i]["IM_Date"].ToString());
                    stock.Year__SR_Year = dt.Rows[i]["IM_Year"].ToString();
                    stock.Type__SR_Type = dt.Rows[i]["IM_Prefix"].ToString();
                    stock.AccId__SR_AccId = long.Parse(dt.Rows[i]["IM_CustId"].ToString());
                    stock.InvNo__SR_InvNo = dt.Rows[i]["IM_CustRefNo"].ToString();
                    // Serial numbers run 1, 2, 3 in the order the grouped query returned the
                    // items.
                    stock.SrNo__SR_SRNo = i + 1;
                    stock.ItemId__SR_ItemId = long.Parse(dt.Rows[i]["IT_ItemId"].ToString());
               
                    // A database NULL comes back as DBNull, not null, and its text is empty, so
                    // the empty-string check is what skips it. A value that is exactly a comma is
                    // stored as "-", and an empty value leaves BaleNo at the object's default.
                    if (dt.Rows[i]["BaleNO"] != null && dt.Rows[i]["BaleNO"].ToString() != "")
                    {
                        if (dt.Rows[i]["BaleNO"].ToString() != ",")
                        {
                            stock.BaleNo__SR_BaleNo = dt.Rows[i]["BaleNO"].ToString();
                        }
                        else
                        {
                            stock.BaleNo__SR_BaleNo = "-";
                        }
                    }
                    // Pcs and Mtrs are the per-item totals from the query; IT_Rate is not
                    // aggregated and is read from the grouped row.
                    stock.Qty__SR_Qty = double.Parse(dt.Rows[i]["Pcs"].ToString());
                    stock.Mtrs__SR_Mtrs = double.Parse(dt.Rows[i]["Mtrs"].ToString());
                    stock.Rate__SR_Rate = double.Parse(dt.Rows[i]["IT_Rate"].ToString());
                    // These rows carry a fixed RefId of 0 and RefType "Z", unlike the 'P' rows
                    // summed into RcvdMtrs.
                    stock.RefId__SR_RefId = 0;
                    stock.RefType__SR_RefType = "Z";
                    // The reference number is set only when IT_Desc1 has text; otherwise it keeps
                    // its default.
                    if (dt.Rows[i]["IT_Desc1"] != null && dt.Rows[i]["IT_Desc1"].ToString() != "")
                    {
                        stock.RefNo__SR_RefNo = dt.Rows[i]["IT_Desc1"].ToString();
                    }
                    stock.Clear__SR_Clear = "F";
                    stock.ManualClear__SR_ManualClear = "F";
                    // The row is cleared only when RcvdMtrs is positive and exactly equal to the
                    // note's total metres. For example, 150 received against 150 gives "T", while 150
                    // against 100 stays "F". Both totals are compared as decimals, as the columns
                    // hold them.
                    decimal RcvdMtrs = decimal.Parse(dt.Rows[i]["RcvdMtrs"].ToString());
                    // When nothing has been received, RcvdMtrs is 0 and the row keeps the "F" set
                    // just above.
                    if (RcvdMtrs > 0)
                    {
                        if (RcvdMtrs == NoteMtrs)
                        {
                            stock.Clear__SR_Clear = "T";
                        }
                        else
                        {
                            stock.Clear__SR_Clear = "F";
                        }
                    }
                    // Every row is saved as new; on edit, the callers first remove the old set
                    // with Delete_Fromstock_reference.
                    stock.SaveFlag = "New";
                    stock.WhereCondition = "";

                    // The Stockreference goes through an AmiData variable to ObjAmiDL.Save, the
                    // same route the challan master and lines take.
                    AmiData objAmiData = new AmiData();
                    objAmiData = stock;
                    ObjAmiDL.Save(objAmiData);
                }
            }
            catch (Exception exp)
            {
                // Errors are not rethrown: the message names the class and method, is shown to the
                // user and is written to the exception log.
                LogMessage = "Err ~ " + GetType().Name + " ~  " +
                    MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }




        /// <summary>
        /// Removes the stock_reference rows whose SR_Id and SR_Type both match. The values are sent
        /// as parameters, and a null Flag becomes an empty string, which matches only rows with an
        /// empty type. Callers pass the challan id and its prefix.
        /// </summary>
        public void Delete_Fromstock_reference(long Id, string Flag)
        {
            try
            {
                this.cn = this.objCmp.ConnectForReader(0L);
                MySqlCommand MyComm = new MySqlCommand("delete from stock_reference where SR_Id=@Id and SR_Type=@Flag", this.cn);
                MyComm.Parameters.AddWithValue("@Id", Id);
                MyComm.Parameters.AddWithValue("@Flag", Flag ?? "");
                MyComm.ExecuteNonQuery();
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " +
                    MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Saves a challan according to its SaveFlag and returns its IM_Id, or 0 if anything
        /// throws. "New" takes a fresh record id and challan id. "Edit" keeps the existing id and
        /// replaces the item lines. Any other flag writes nothing and returns the current id. In
        /// both paths the item lines and linked records are written only when the master save
        /// returns 1.
        /// </summary>
        public long Save(basePChallan ObjChallan)
        {
            try
            {
                AmiData objAccData = new AmiData();
                long lngChallanStatus = 0;

                if (ObjChallan.SaveFlag == "New")
                {
                    // The record id depends on the challan type, and the challan id is derived
                    // from that type and record id, so GetRecId must run before GetId. The id is
                    // also kept in the ChallanID field, which the line loop below reads.
                    ObjChallan.MacId__IM_MacId = this.oGlobal.MacId;
                    ObjChallan.RecordId__IM_RecId = this.GetRecId(ObjChallan.Type__IM_Type);
                    this.ChallanID = this.GetId(ObjChallan.Type__IM_Type, ObjChallan.RecordId__IM_RecId);
                    ObjChallan.Id__IM_Id = Convert.ToInt64(this.ChallanID);
                    // The amount in words is worked out again from BillAmt on both new and edit
                    // saves, so it matches the amount being stored.
                    ObjChallan.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjChallan.BillAmt__IM_BillAmt, "");
                    objAccData = ObjChallan;
                    lngChallanStatus = ObjAmiDL.Save(objAccData);

                    if (lngChallanStatus == 1)
                    {
                        // Each line gets the new challan id as its IT_Id, which links it to the
                        // master, and is saved as a new record.
                        for (int i = 0; i < ((PChallan)ObjChallan).InvoiceItemDetail.Count; i++)
                        {

                            ((PChallan)ObjChallan).InvoiceItemDetail[i].Id__IT_Id = this.ChallanID;
                            ((PChallan)ObjChallan).InvoiceItemDetail[i].SaveFlag = "New";

                            objAccData = ((PChallan)ObjChallan).InvoiceItemDetail[i];
                            lngChallanStatus = this.ObjAmiDL.Save(objAccData);

                        }
                        // StockSaveFlag defaults to "T" when the key is missing, so stock master
                        // rows are written unless the INI turns them off. The reference key,
                        // spelled SrockReferenceFlag, defaults to "F", so reference rows are
                        // written only when it is switched on.
                        String sqlCmd = INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseChallanItemNew", "StockSaveFlag", "T");
                        if (sqlCmd.ToString() == "T")
                        {
                            PChallan ObjInvoiceInPurchase = (PChallan)ObjChallan;
                            Save_ChallanToStockMaster(ref ObjInvoiceInPurchase, "New", true);
                        }

                        String sqlCmd1 = INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseChallanItemNew", "SrockReferenceFlag", "F");
                        if (sqlCmd1.ToString() == "T")
                        {
                            Save_InvoiceToStockRefernce(ref ObjChallan, "New");
                        }

                        // This runs after the lines are saved because it totals pieces from
                        // purchasechallan_transaction, which must already include this challan.
                        UpdateOrderClear(ObjChallan.OrderId__IM_OrderId, ObjChallan.Id__IM_Id, ObjChallan.SaveFlag);

                    }
                }
                else if (ObjChallan.SaveFlag == "Edit")
                {
                    // Update all values first.

                    ObjChallan.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjChallan.BillAmt__IM_BillAmt, "");
                    // On edit the master is saved first; only if that returns 1 are the lines and
                    // linked records rebuilt.
                    objAccData = ObjChallan;
                    lngChallanStatus = ObjAmiDL.Save(objAccData);

                    if (lngChallanStatus == 1)
                    {
                        //Delete first
                        this.cn = this.objCmp.ConnectForReader(0L);
                        // All existing lines are deleted and the current ones reinserted with
                        // SaveFlag "New", so lines removed in the form disappear and changed ones
                        // need no matching. The lines take IM_Id because ChallanID is set only on
                        // the new path.
                        MySqlCommand MyComm = new MySqlCommand("Delete from purchasechallan_transaction where IT_Id=" + ObjChallan.Id__IM_Id, this.cn);
                        MyComm.ExecuteNonQuery();

                        for (int i = 0; i < ((PChallan)ObjChallan).InvoiceItemDetail.Count; i++)
                        {

                            ((PChallan)ObjChallan).InvoiceItemDetail[i].Id__IT_Id = ObjChallan.Id__IM_Id;
                            ((PChallan)ObjChallan).InvoiceItemDetail[i].SaveFlag = "New";

                            objAccData = ((PChallan)ObjChallan).InvoiceItemDetail[i];
                            lngChallanStatus = this.ObjAmiDL.Save(objAccData);


                        }
                        // Called after the reinsert so the piece totals reflect the edited lines.
                        UpdateOrderClear(ObjChallan.OrderId__IM_OrderId, ObjChallan.Id__IM_Id, ObjChallan.SaveFlag);


                        String sqlCmd = INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseChallanItemNew", "StockSaveFlag", "T");
                        if (sqlCmd.ToString() == "T")
                        {
                            // Stock master rows of type "P" for this challan are deleted before
                            // being written again, so an edit does not leave the earlier rows
                            // beside the new ones.
                            Delete_Fromstock_master(ObjChallan.Id__IM_Id, "P");
                            PChallan ObjInvoiceInPurchase = (PChallan)ObjChallan;
                            Save_ChallanToStockMaster(ref ObjInvoiceInPurchase, "New", true);
                        }


                        String sqlCmd2 = INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseChallanItemNew", "SrockReferenceFlag", "F");
                        if (sqlCmd2.ToString() == "T")
                        {
                            // Reference rows are removed by challan id and prefix before they are
                            // rebuilt.
                            Delete_Fromstock_reference(ObjChallan.Id__IM_Id, ObjChallan.Prefix__IM_Prefix.ToString());
                            Save_InvoiceToStockRefernce(ref ObjChallan, "New");
                        }
                    }
                }
                // The id is returned whatever status codes the saves gave; only an exception leads
                // to 0.
                lngChallanStatus = ObjChallan.Id__IM_Id;
                return lngChallanStatus;
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " +
                    MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            return 0;

        }



        /// <summary>
        /// Sets IT_HSNId on the challan's stored lines with one UPDATE per item line, matched by
        /// challan id and item id. If two lines share an item, both rows end with the HSN of
        /// whichever line was updated last. Returns 1 when every update ran, or 0 after a logged
        /// exception.
        /// </summary>
        public long Update_HSn(basePChallan ObjChallan)
        {
            try
            {
                for (int i = 0; i < ((PChallan)ObjChallan).InvoiceItemDetail.Count; i++)
                {
                    this.cn = this.objCmp.ConnectForReader(0);
                    string sqlCmd = "update  purchasechallan_transaction set IT_HSNId = " + ((PChallan)ObjChallan).InvoiceItemDetail[i].HSNId__IT_HSNId + "  where IT_Id=" + ObjChallan.Id__IM_Id + " and IT_ItemId = " + ((PChallan)ObjChallan).InvoiceItemDetail[i].ItemId__IT_ItemId + "  ";
                    MySqlCommand MyComm = new MySqlCommand(sqlCmd, this.cn);
                    MyComm.ExecuteNonQuery();
                }
                return 1;

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " +
                       MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            return 0;
        }




        /// <summary>
        /// Same shape as Save, with three differences. The master save result is not checked before
        /// the lines are written. It uses the _MAT stock and reference methods with the
        /// basePChallan object. It never calls UpdateOrderClear.
        /// </summary>
        public long Save_MAT(basePChallan ObjChallan)
        {
            try
            {
                AmiData objAccData = new AmiData();
                long lngChallanStatus = 0;

                if (ObjChallan.SaveFlag == "New")
                {
                    ObjChallan.MacId__IM_MacId = this.oGlobal.MacId;
                    ObjChallan.RecordId__IM_RecId = this.GetRecId(ObjChallan.Type__IM_Type);
                    this.ChallanID = this.GetId(ObjChallan.Type__IM_Type, ObjChallan.RecordId__IM_RecId);
                    ObjChallan.Id__IM_Id = Convert.ToInt64(this.ChallanID);
                    ObjChallan.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjChallan.BillAmt__IM_BillAmt, "");
                    objAccData = ObjChallan;
                    lngChallanStatus = ObjAmiDL.Save(objAccData);

                        for (int i = 0; i < ((PChallan)ObjChallan).InvoiceItemDetail.Count; i++)
                        {

                            ((PChallan)ObjChallan).InvoiceItemDetail[i].Id__IT_Id = this.ChallanID;
                            ((PChallan)ObjChallan).InvoiceItemDetail[i].SaveFlag = "New";

                            objAccData = ((PChallan)ObjChallan).InvoiceItemDetail[i];
                            lngChallanStatus = this.ObjAmiDL.Save(objAccData);

                        }
                        String sqlCmd = INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseChallanItemNew", "StockSaveFlag", "T");
                        if (sqlCmd.ToString() == "T")
                        {
                            // The _MAT stock method takes the basePChallan by ref directly, where
                            // Save casts to PChallan first.
                            Save_ChallanToStockMaster_MAT(ref ObjChallan, "New");
                        }

                        String sqlCmd1 = INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseChallanItemNew", "SrockReferenceFlag", "F");
                        if (sqlCmd1.ToString() == "T")
                        {
                            Save_InvoiceToStockRefernce_MAT(ref ObjChallan, "New");
                        }

                  
                }
                else if (ObjChallan.SaveFlag == "Edit")
                {
                    // Update all values first.

                    ObjChallan.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjChallan.BillAmt__IM_BillAmt, "");
                    objAccData = ObjChallan;
                    lngChallanStatus = ObjAmiDL.Save(objAccData);

                        //Delete first
                        this.cn = this.objCmp.ConnectForReader(0L);
                        // On this edit path the lines are deleted and reinserted whatever the
                        // master save returned.
                        MySqlCommand MyComm = new MySqlCommand("Delete from purchasechallan_transaction where IT_Id=" + ObjChallan.Id__IM_Id, this.cn);
                        MyComm.ExecuteNonQuery();

                        for (int i = 0; i < ((PChallan)ObjChallan).InvoiceItemDetail.Count; i++)
                        {

                            ((PChallan)ObjChallan).InvoiceItemDetail[i].Id__IT_Id = ObjChallan.Id__IM_Id;
                            ((PChallan)ObjChallan).InvoiceItemDetail[i].SaveFlag = "New";

                            objAccData = ((PChallan)ObjChallan).InvoiceItemDetail[i];
                            lngChallanStatus = this.ObjAmiDL.Save(objAccData);


                        }
                        String sqlCmd = INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseChallanItemNew", "StockSaveFlag", "T");
                        if (sqlCmd.ToString() == "T")
                        {
                            // The stock rows go through the same delete-then-rewrite as in Save.
                            Delete_Fromstock_master(ObjChallan.Id__IM_Id, "P");
                            Save_ChallanToStockMaster_MAT(ref ObjChallan, "New");
                        }


                        String sqlCmd2 = INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseChallanItemNew", "SrockReferenceFlag", "F");
                        if (sqlCmd2.ToString() == "T")
                        {
                            Delete_Fromstock_reference(ObjChallan.Id__IM_Id, ObjChallan.Prefix__IM_Prefix.ToString());
                            Save_InvoiceToStockRefernce_MAT(ref ObjChallan, "New");
                        }

                }
                lngChallanStatus = ObjChallan.Id__IM_Id;
                return lngChallanStatus;
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " +
                    MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            return 0;

        }


        /// <summary>
        /// Like Save_MAT, it does not check the master result. It writes stock through
        /// Save_ChallanToStockMaster with a PChallan, builds reference rows with
        /// Save_InvoiceToStockRefernce_MST and, like Save, calls UpdateOrderClear.
        /// </summary>
        public long Save_MST(basePChallan ObjChallan)
        {
            try
            {
                AmiData objAccData = new AmiData();
                long lngChallanStatus = 0;

                if (ObjChallan.SaveFlag == "New")
                {
                    ObjChallan.MacId__IM_MacId = this.oGlobal.MacId;
                    ObjChallan.RecordId__IM_RecId = this.GetRecId(ObjChallan.Type__IM_Type);
                    this.ChallanID = this.GetId(ObjChallan.Type__IM_Type, ObjChallan.RecordId__IM_RecId);
                    ObjChallan.Id__IM_Id = Convert.ToInt64(this.ChallanID);
                    ObjChallan.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjChallan.BillAmt__IM_BillAmt, "");
                    objAccData = ObjChallan;
                    lngChallanStatus = ObjAmiDL.Save(objAccData);

                        for (int i = 0; i < ((PChallan)ObjChallan).InvoiceItemDetail.Count; i++)
                        {

                            ((PChallan)ObjChallan).InvoiceItemDetail[i].Id__IT_Id = this.ChallanID;
                            ((PChallan)ObjChallan).InvoiceItemDetail[i].SaveFlag = "New";

                            objAccData = ((PChallan)ObjChallan).InvoiceItemDetail[i];
                            lngChallanStatus = this.ObjAmiDL.Save(objAccData);

                        }
                        String sqlCmd = INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseChallanItemNew", "StockSaveFlag", "T");
                        if (sqlCmd.ToString() == "T")
                        {
                            PChallan ObjInvoiceInPurchase = (PChallan)ObjChallan;
                            Save_ChallanToStockMaster(ref ObjInvoiceInPurchase, "New", true);
                        }

                        String sqlCmd1 = INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseChallanItemNew", "SrockReferenceFlag", "F");
                        if (sqlCmd1.ToString() == "T")
                        {
                            Save_InvoiceToStockRefernce_MST(ref ObjChallan, "New");
                        }

                        // On the new path the order marks are updated after the stock and
                        // reference rows; on edit they are updated straight after the lines.
                        UpdateOrderClear(ObjChallan.OrderId__IM_OrderId, ObjChallan.Id__IM_Id, ObjChallan.SaveFlag);

                }
                else if (ObjChallan.SaveFlag == "Edit")
                {
                    // Update all values first.

                    ObjChallan.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjChallan.BillAmt__IM_BillAmt, "");
                    objAccData = ObjChallan;
                    lngChallanStatus = ObjAmiDL.Save(objAccData);

                        //Delete first
                        this.cn = this.objCmp.ConnectForReader(0L);
                        MySqlCommand MyComm = new MySqlCommand("Delete from purchasechallan_transaction where IT_Id=" + ObjChallan.Id__IM_Id, this.cn);
                        MyComm.ExecuteNonQuery();

                        for (int i = 0; i < ((PChallan)ObjChallan).InvoiceItemDetail.Count; i++)
                        {

                            ((PChallan)ObjChallan).InvoiceItemDetail[i].Id__IT_Id = ObjChallan.Id__IM_Id;
                            ((PChallan)ObjChallan).InvoiceItemDetail[i].SaveFlag = "New";

                            objAccData = ((PChallan)ObjChallan).InvoiceItemDetail[i];
                            lngChallanStatus = this.ObjAmiDL.Save(objAccData);


                        }
                        UpdateOrderClear(ObjChallan.OrderId__IM_OrderId, ObjChallan.Id__IM_Id, ObjChallan.SaveFlag);


                        String sqlCmd = INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseChallanItemNew", "StockSaveFlag", "T");
                        if (sqlCmd.ToString() == "T")
                        {
                            Delete_Fromstock_master(ObjChallan.Id__IM_Id, "P");
                            PChallan ObjInvoiceInPurchase = (PChallan)ObjChallan;
                            Save_ChallanToStockMaster(ref ObjInvoiceInPurchase, "New", true);
                        }


                        String sqlCmd2 = INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseChallanItemNew", "SrockReferenceFlag", "F");
                        if (sqlCmd2.ToString() == "T")
                        {
                            // The id and prefix used here match the SR_Id and SR_Type that
                            // Save_InvoiceToStockRefernce_MST writes, so the old set is removed
                            // before the rebuild.
                            Delete_Fromstock_reference(ObjChallan.Id__IM_Id, ObjChallan.Prefix__IM_Prefix.ToString());
                            Save_InvoiceToStockRefernce_MST(ref ObjChallan, "New");
                        }
                }
                lngChallanStatus = ObjChallan.Id__IM_Id;
                return lngChallanStatus;
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " +
                    MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            return 0;

        }

        /// <summary>
        /// Recomputes the cleared marks of a purchase order after a challan against it is saved.
        /// For each order line not yet cleared, it compares the ordered pieces with the pieces
        /// received on every challan whose IM_OrderId is this order. It then sets IM_Cleared on
        /// order_master from the count of lines still open.
        /// </summary>
        public void UpdateOrderClear(long OrderID, long InvoiceID, string Flag)
        {
            try
            {
                string sqlCmd = "";
                MySqlCommand MyComm;
                MySqlDataReader MyRdr;

                // An OrderID of 0 or less gives nothing to update, so the method returns at once.
                if (OrderID <= 0)
                    return;

                // The outer reader stays open while the loop runs further commands on connections
                // taken with argument 0 and stored in cn. The reader's own command keeps the
                // connection it was built with.
                this.cn = this.objCmp.ConnectForReader(1L);
                sqlCmd = "Select * from  order_transaction where IT_Id = " + OrderID + " and IT_Cleared != 'T' ";
                MyComm = new MySqlCommand(sqlCmd, this.cn);
                MyRdr = MyComm.ExecuteReader();
                double dblInvPcs = 0;
                double dblOrderPcs = 0;
                string strFlag = "";
                long LngProductID;
                while (MyRdr.Read())
                {
                    dblOrderPcs = 0;
                    // dblInvPcs holds the line's ordered pieces from order_transaction, and
                    // dblOrderPcs, reset for each line, will hold the received total.
                    LngProductID = Convert.ToInt64(MyRdr["IT_ItemId"].ToString());
                    dblInvPcs = Convert.ToDouble(MyRdr["IT_Pcs"].ToString());
                    this.cn = this.objCmp.ConnectForReader(0L);
                    // Sums this item's pieces over every challan linked to the order, not only the
                    // one being saved, so partial deliveries add up. For example, an order line of
                    // 50 with challans of 30 and 20 gives 50.
                    sqlCmd = "select sum(IT_Pcs)Qty from purchasechallan_transaction where IT_Id in "
                        + " (select IM_Id from purchasechallan_master where IM_OrderId = " + OrderID + " ) and IT_Itemid = "
                        + LngProductID + "   ";
                    MySqlCommand MyCommSecond = new MySqlCommand(sqlCmd, this.cn);
                    MySqlDataReader MyRdrSecond = MyCommSecond.ExecuteReader();
                    if (MyRdrSecond.HasRows)
                    {
                        strFlag = "";
                        MyRdrSecond.Read();
                        // SUM over no rows still returns one row holding NULL, whose text is
                        // empty, so dblOrderPcs stays 0.
                        if (MyRdrSecond["Qty"].ToString() != "" && MyRdrSecond["Qty"] != null)
                        {
                            dblOrderPcs = Convert.ToDouble(MyRdrSecond["Qty"].ToString());
                        }

                    }
                    MyRdrSecond.Close();
                    this.cn = this.objCmp.ConnectForReader(0);
                    // Ordered pieces at or below the received total clear the line: 50 ordered
                    // against 50 received gives 'T', while 50 against 30 takes the else branch and
                    // sets 'F'.
                    if (dblInvPcs <= dblOrderPcs )
                    {
                        // This update matches on order and item only, so every line of that item
                        // on the order is cleared and stamped with the invoice id.
                        sqlCmd = "Update order_transaction set IT_Cleared ='T',IT_OrderId = " + InvoiceID + " where IT_Id = " + OrderID + " and IT_ItemId = " + LngProductID + "   ";
                        MySqlCommand MyCmd = new MySqlCommand(sqlCmd, this.cn);
                        MyCmd.ExecuteNonQuery();
                        dblOrderPcs = 0;
                    }
                    else
                    {
                        this.cn = this.objCmp.ConnectForReader(0);
                        // strFlag is always empty at this point, so a line that is still open gets
                        // an empty manual-clear mark unless it is already manually cleared. Only
                        // this line (by its serial) is reopened.
                        sqlCmd = "Update order_transaction set IT_Cleared ='F',IT_ManualCleared = IF(IT_ManualCleared = 'T', 'T', '" + strFlag + "'),IT_OrderId = " + InvoiceID + " where IT_Id = " + OrderID + " and IT_ItemId = " + LngProductID + " and IT_SrNo = @SrNo ";
                        MySqlCommand MyCmd = new MySqlCommand(sqlCmd, this.cn);
                        // The serial comes from the outer reader's current row, which is still
                        // open.
                        MyCmd.Parameters.AddWithValue("@SrNo", MyRdr["IT_SrNo"]);
                        MyCmd.ExecuteNonQuery();
                    }
                }
                MyRdr.Close();

                this.cn = this.objCmp.ConnectForReader(0L);
                // Counts the lines still open that were not manually cleared, so manually cleared
                // lines do not keep the order open.
                sqlCmd = "select count(*) from order_transaction where IT_Id= " + OrderID
                    + " and IT_Cleared ='F' and IT_ManualCleared != 'T'";
                MySqlCommand MyCmd3 = new MySqlCommand(sqlCmd, this.cn);

                int intResult = int.Parse(MyCmd3.ExecuteScalar().ToString());

                // Zero open lines marks the whole order cleared; any open line sets it back to
                // 'F', so an edit that lowers the received pieces reopens the order.
                if (intResult == 0)
                {
                    this.cn = this.objCmp.ConnectForReader(0L);
                    sqlCmd = "Update  order_master set IM_Cleared ='T' where IM_Id = " + OrderID + " ";
                    MySqlCommand MyCmdSecond1 = new MySqlCommand(sqlCmd, this.cn);
                    MyCmdSecond1.ExecuteNonQuery();
                }
                else
                {
                    this.cn = this.objCmp.ConnectForReader(0L);
                    sqlCmd = "Update  order_master set IM_Cleared ='F' where IM_Id = " + OrderID + " ";
                    MySqlCommand MyCmdSecond1 = new MySqlCommand(sqlCmd, this.cn);
                    MyCmdSecond1.ExecuteNonQuery();
                }
            }
            catch (Exception exp)
            {
                // As in the other methods, the error is shown and logged and the method returns
                // with no status, so the marks may be only partly updated.
                LogMessage = "Err ~ " + GetType().Name + " ~  " +
                    MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }



        }




    }
}
