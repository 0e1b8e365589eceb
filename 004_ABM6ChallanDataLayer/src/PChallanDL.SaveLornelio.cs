/*
 * Keeps a purchase challan and the records tied to it consistent in the MySQL database.
 * Save_PurchaseChallanLornelio writes a new or edited challan header and its item lines. Depending
 * on a company INI setting, it also copies the lines into stock master rows through
 * Save_PurchaseChallanToStockMaster, and then it recomputes the cleared state of the linked
 * purchase order. Update_Supp moves one challan from an old supplier to a new one across the
 * challan, stock and job work tables, following job work records up to three links away.
 * Update_JobOutProcessClear writes a job-out number and a flag onto one challan. The methods share
 * the class's cn connection field and objCmp, and three of the four report errors by showing and
 * logging them instead of throwing.
 */
using ABM6_Challan.Defination;
using ABM6_Item;
using LorraTor;
using ABM6_Voucher.Defination;
using ClassLibrary1;
using MySql.Data.MySqlClient;
using System;
using System.Data.Common;
using System.Reflection;
using System.Windows.Forms;

namespace ABM6_Challan.DataLayer
{
    public partial class PChallanDL
    {
        #region Save Update Purchase OrderCleared For LORNELIO + PurchaseChallan  

        /// <summary>
        /// Changes the supplier of challan Id from OldSuppId to SuppId. Every statement also
        /// matches on OldSuppId, so rows that already carry another supplier are left alone. Errors
        /// are shown and logged here and not rethrown, so the caller cannot tell whether the move
        /// finished.
        /// </summary>
        public void Update_Supp(long SuppId, long Id, long OldSuppId)
        {
            try
            {

                cn = objCmp.ConnectForReader(0);
                string sqlStmt = "";
                string Query = "";
                string prefix = "";

                
            

                // The three updates are sent as one multi-statement command. They change the
                // challan header, its stock_master row and its own stock_reference row, all keyed
                // by the challan Id.
                sqlStmt = sqlStmt + "update purchasechallan_master set IM_CustId = " + SuppId + " WHERE IM_ID= " + Id +" AND IM_custId = "+OldSuppId+";";
                sqlStmt = sqlStmt + " update stock_master set S_AccId = " + SuppId + " WHERE S_ID= " + Id +" AND S_AccId = "+OldSuppId+";";
                sqlStmt = sqlStmt + " update stock_reference set SR_AccId = " + SuppId + " WHERE SR_ID= " + Id +" AND SR_AccId = "+OldSuppId+";";

                MySqlCommand cmdUpdate = new MySqlCommand(sqlStmt, cn);//update IM_CustId in purchasechallan_master and S_AccOD and SR_AccId
                cmdUpdate.ExecuteNonQuery();


                cn = objCmp.ConnectForReader(1);

                // Finds job work records three links away: a stock_reference row pointing at this
                // challan, then the job work entry it names, then two further job work rows
                // chained through IM_RefId. The deepest level is handled first because every
                // level's lookup filters on IM_SuppId = OldSuppId. Updating a nearer level first
                // would hide the deeper rows from their own query.
                Query = " select * from  jobwork_master   where IM_SuppId = " + OldSuppId + " and IM_RefId in  " +
                        " (select IM_Id from jobwork_master where IM_SuppId = " + OldSuppId+" and IM_RefId in " +
                        "  (select IM_ID from jobwork_master where IM_SuppId = " + OldSuppId+" and IM_id in  " +
                        " (select SR_id from stock_reference where  SR_AccId = " + OldSuppId+" and SR_RefId = " + Id +")));  " ;

                MySqlCommand  mysqlcdm1 = new MySqlCommand(Query, cn);
                MySqlDataReader odr1 = mysqlcdm1.ExecuteReader();
                sqlStmt = "";

                // Collects the matching ids and prefixes as comma lists. For example, rows (12,
                // 'J') and (15, 'K') give "12,15" and "J,K".
                while (odr1.Read())
                {

                     sqlStmt = sqlStmt + odr1["IM_Id"].ToString() + ",";
                     prefix = prefix + odr1["IM_Prefix"].ToString() + ",";
                         
                }
                // Drops the trailing comma so the prefix list can be used with FIND_IN_SET.
                if(prefix.Length>0)
                {
                    prefix = prefix.Substring(0,prefix.Length-1);
                }
                // If nothing matched, no update is sent. Otherwise, rows are changed only when
                // their id is in the collected list and their prefix is one of the collected
                // prefixes.
                if(sqlStmt.Length>0)
                {
                    sqlStmt = sqlStmt.Substring(0,sqlStmt.Length-1);
                    sqlStmt = " update  jobwork_master set IM_SuppId= " + SuppId +"  where IM_SuppId = "+ OldSuppId +" and FIND_IN_SET(IM_Prefix, @Prefix) > 0 and IM_Id in ("+ sqlStmt +") ";
                    cn = objCmp.ConnectForReader(0);
                    cmdUpdate = new MySqlCommand(sqlStmt, cn);
                    cmdUpdate.Parameters.AddWithValue("@Prefix", prefix);
                    cmdUpdate.ExecuteNonQuery();
                }
                cn = objCmp.ConnectForReader(1);

                // This is the second level, one IM_RefId link above the job work entry named by
                // stock_reference. It uses the same collect, trim and update pattern as above.
                Query = " select * from jobwork_master where IM_SuppId = " + OldSuppId+" and IM_RefId in "+
                        "  (select IM_ID from jobwork_master where IM_SuppId = "+ OldSuppId+" and IM_id in  "+
                        " (select SR_id from stock_reference where  SR_AccId = " + OldSuppId+" and SR_RefId = "+ Id +"));  " ;

                MySqlCommand mysqlcdm2= new MySqlCommand(Query, cn);
                MySqlDataReader odr2 = mysqlcdm2.ExecuteReader();
                sqlStmt = "";
                // The prefix list is reset so the second level's update does not also match the
                // first level's prefixes.
                prefix = "";

                while (odr2.Read())
                {
                    
                     sqlStmt = sqlStmt + odr2["IM_Id"].ToString() + ",";
                     prefix = prefix + odr2["IM_Prefix"].ToString() + ",";
                 
                }
                if(prefix.Length>0)
                {
                    prefix = prefix.Substring(0,prefix.Length-1);
                }
                if(sqlStmt.Length>0)
                {
                    sqlStmt = sqlStmt.Substring(0,sqlStmt.Length-1);
                    sqlStmt = " update  jobwork_master set IM_SuppId= " + SuppId +"  where IM_SuppId = "+ OldSuppId +" and FIND_IN_SET(IM_Prefix, @Prefix) > 0 and IM_Id in (" + sqlStmt + ") ";
                    cn = objCmp.ConnectForReader(0);
                    cmdUpdate = new MySqlCommand(sqlStmt, cn);
                    cmdUpdate.Parameters.AddWithValue("@Prefix", prefix);
                    cmdUpdate.ExecuteNonQuery();
                 }
                
                cn = objCmp.ConnectForReader(1);

                // This is the first level: job work entries named directly by stock_reference rows
                // that point at this challan.
                Query = " select * from jobwork_master where IM_SuppId = " + OldSuppId+" and IM_id in  " +
                        " (select SR_id from stock_reference where  SR_AccId = " + OldSuppId+" and SR_RefId = " + Id +");  " ;
                MySqlCommand mysqlcdm3= new MySqlCommand(Query, cn);
                MySqlDataReader odr3 = mysqlcdm3.ExecuteReader();
                sqlStmt = "";
                prefix = "";
                while (odr3.Read())
                {
                    
                     sqlStmt = sqlStmt + odr3["IM_Id"].ToString() + ",";
                     prefix = prefix + odr3["IM_Prefix"].ToString() + ",";
                 
                }
                if(prefix.Length>0)
                {
                    prefix = prefix.Substring(0,prefix.Length-1);
                }
                if(sqlStmt.Length>0)
                {
                    sqlStmt = sqlStmt.Substring(0,sqlStmt.Length-1);
                    sqlStmt = " update  jobwork_master set IM_SuppId= " + SuppId +"  where IM_SuppId = "+ OldSuppId +" and FIND_IN_SET(IM_Prefix, @Prefix) > 0 and IM_Id in (" + sqlStmt + ") ";
                    cn = objCmp.ConnectForReader(0);
                     cmdUpdate = new MySqlCommand(sqlStmt, cn);
                    cmdUpdate.Parameters.AddWithValue("@Prefix", prefix);
                    cmdUpdate.ExecuteNonQuery();
                }


                // This update must run last. All three job work lookups above find their rows
                // through stock_reference rows with SR_AccId = OldSuppId and SR_RefId = Id, and
                // those rows would no longer match once they carry the new supplier.
                sqlStmt = " update  stock_reference set SR_AccId = " + SuppId +" where  SR_AccId = "+ OldSuppId +" and SR_RefId = "+ Id +"; ";
                cn = objCmp.ConnectForReader(0);
                cmdUpdate = new MySqlCommand(sqlStmt, cn);
                cmdUpdate.ExecuteNonQuery();
            }

            catch (Exception e)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        /// <summary>
        /// Sets IM_Note2 and IM_Note3 on challan Id. Only a header whose IM_Prefix is 'P' is
        /// changed. A null JobOutNo or Flag is stored as an empty string.
        /// </summary>
        public void Update_JobOutProcessClear(string JobOutNo, long Id , string Flag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string sqlStmt = "";
                sqlStmt = "update purchasechallan_master set IM_Note2 = @JobOutNo , IM_Note3 = @Flag" +
                          "  WHERE IM_ID= " +Id +"  and IM_Prefix = 'P' " ;
                MySqlCommand cmdUpdate = new MySqlCommand(sqlStmt, cn);
                cmdUpdate.Parameters.AddWithValue("@JobOutNo", JobOutNo ?? "");
                cmdUpdate.Parameters.AddWithValue("@Flag", Flag ?? "");
                cmdUpdate.ExecuteNonQuery();

            }

            catch (Exception e)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Saves the challan according to its SaveFlag and returns its Id, or 0 if anything throws.
        /// With any flag other than "New" or "Edit", nothing is written, but the order clearing at
        /// the end still runs. OrderId is compared with the challan's own order id on edit, and
        /// DeleteFLag is passed through to the order-clearing step.
        /// </summary>
        public long Save_PurchaseChallanLornelio(basePChallan Objchallan, long OrderId, string DeleteFLag)
        {
            long Id = 0;

            try
            {

                AmiData ChallanData = new AmiData();
                long IDSave;

                if (Objchallan.SaveFlag == "New")
                {
                    Objchallan.MacId__IM_MacId =  oGlobal.MacId;

                    // GetRecId runs before GetId because the record id is one of the inputs GetId
                    // uses to produce the challan Id.
                    Objchallan.RecordId__IM_RecId = GetRecId(Objchallan.Type__IM_Type);//Because also in inLoop RecordId calls

                    Id = GetId(Objchallan.Type__IM_Type, Objchallan.RecordId__IM_RecId);

                    // The Id is stored on the header before it is saved so that the item lines
                    // below can carry the same value in IT_Id.
                    Objchallan.Id__IM_Id = Convert.ToInt64(Id);

                    Objchallan.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(
                                                                    Objchallan.BillAmt__IM_BillAmt, "");

                    ChallanData = Objchallan;
                    IDSave = ObjAmiDL.Save(ChallanData);

                    // Throws InvalidCastException if the object is not a PChallan; the catch below
                    // then makes the method return 0.
                    PChallan challeninvoice = (PChallan)Objchallan;

                    for (int j = 0; j < challeninvoice.InvoiceItemDetail.Count; j++)
                    {

                        challeninvoice.InvoiceItemDetail[j].Id__IT_Id = Id;
                        // Each line is marked "New" so that ObjAmiDL.Save inserts it instead of
                        // matching an existing row.
                        challeninvoice.InvoiceItemDetail[j].SaveFlag = "New";
                        ChallanData = challeninvoice.InvoiceItemDetail[j];
                        IDSave = ObjAmiDL.Save(ChallanData);

                    }


                    string StockSaveFlag = null;
                    // Stock rows are written only when the PurchaseChallanNewLornelio /
                    // StockSaveFlag setting reads "T". "T" is passed as the call's last argument.
                    StockSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseChallanNewLornelio", "StockSaveFlag", "T");
                    if (StockSaveFlag.ToString() == "T")
                    {
                        Save_PurchaseChallanToStockMaster(ref Objchallan, "New");
                    }
                }
                else if (Objchallan.SaveFlag == "Edit")
                {
                    Objchallan.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(
                                                                  Objchallan.BillAmt__IM_BillAmt, "");

                    ChallanData = Objchallan;
                    IDSave = ObjAmiDL.Save(ChallanData);

                    // I_CLEARED  FALG UPDATE


                    cn = objCmp.ConnectForReader(0);
                    Int64 getprodid = 0;
                    Int64 getitemid = 0;
                    int getsrno = 0;
                    string getcleared = "";
                    string str1 = "";
                    string sqlStmt = "";

                    // Before the old lines are deleted, every order line that they reference
                    // (it_flag = 0) is reopened. This must happen first because the select reads
                    // those same rows, and they are gone once the delete below runs.
                    str1 = "select * from purchasechallan_transaction where IT_Id =  " + Objchallan.Id__IM_Id + "  and it_flag = 0 ";
                    MySqlCommand odm = new MySqlCommand(str1, cn);
                    MySqlDataReader odr = odm.ExecuteReader();
                    while (odr.Read())
                    {
                        // A null column becomes "" through ToString, and Convert.ToInt64("")
                        // throws FormatException, which sends the whole save to the catch block.
                        getprodid = Convert.ToInt64( odr["IT_orderId"].ToString());
                        getitemid = Convert.ToInt64(odr["IT_ItemId"].ToString());
                        getsrno = int.Parse(odr["IT_SrNo"].ToString());
                        getcleared = odr["IT_Extra1"].ToString();
                        sqlStmt = "";
                        cn = objCmp.ConnectForReader(1);
                        // Both branches reopen the order line and its order header. Only a line
                        // whose IT_Extra1 is "T" also has IT_Manualcleared reset to 'F'.
                        if (getcleared == "T")
                        {
                            getcleared = "F";
                            sqlStmt = "update order_transaction set it_cleared = 'F' , IT_Manualcleared = '" + getcleared  + "' where IT_Id = " + getprodid + " and IT_ItemId = " + getitemid + " and IT_SrNo = " + getsrno + ";";
                            // The order header is reopened as well. It is re-cleared later by
                            // UpdatePurchaseOrderClearForLornelio if the new items still cover it.
                            sqlStmt = sqlStmt + " update order_master set im_cleared = 'F' where IM_Id = " + getprodid + "  ";
                        }
                        else
                        {
                            sqlStmt = "update order_transaction set it_cleared = 'F'  where IT_Id = " + getprodid + " and IT_ItemId = " + getitemid + " and IT_SrNo = " + getsrno + ";";
                            sqlStmt = sqlStmt + " update order_master set im_cleared = 'F' where IM_Id = " + getprodid + "  ";
                        }
                        MySqlCommand cmdUpdate = new MySqlCommand(sqlStmt, cn);
                        cmdUpdate.ExecuteNonQuery();
                        
                    }

                    cn = objCmp.ConnectForReader(1);
                    // Edit replaces the lines instead of updating them in place. Every old line of
                    // the challan is removed, and the current lines are inserted again as new.
                    string query = "Delete from purchasechallan_transaction where IT_Id=" + Objchallan.Id__IM_Id;

                    MySqlCommand cmdDelOld = new MySqlCommand(query, cn);

                    cmdDelOld.ExecuteNonQuery();


                    PChallan challeninvoice = (PChallan)Objchallan;


                    for (int j = 0; j < challeninvoice.InvoiceItemDetail.Count; j++)
                    {

                        challeninvoice.InvoiceItemDetail[j].Id__IT_Id = Objchallan.Id__IM_Id;
                        challeninvoice.InvoiceItemDetail[j].SaveFlag = "New";
                        ChallanData = challeninvoice.InvoiceItemDetail[j];
                        IDSave = ObjAmiDL.Save(ChallanData);

                    }

                    string StockSaveFlag = null;
                    StockSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseChallanNewLornelio", "StockSaveFlag", "T");
                    if (StockSaveFlag.ToString() == "T")
                    {
                        // The old stock rows, found by challan Id and prefix, are removed first so
                        // that the rebuilt lines do not add their quantities a second time.
                        Delete_Fromstock_master(Objchallan.Id__IM_Id, Objchallan.Prefix__IM_Prefix);
                        Save_PurchaseChallanToStockMaster(ref Objchallan, "New");

                    }



                    // When the challan now points at a different order than OrderId,
                    // UpdateOrderClearSalesOrderChange is called for OrderId. DeleteFLag is then
                    // forced to "F" before the final clearing step.
                    if (Objchallan.OrderId__IM_OrderId != OrderId)
                    {
                        DeleteFLag = "F";
                        UpdateOrderClearSalesOrderChange(OrderId);

                    }


                }

                // The return value is the challan Id, not the result of the last ObjAmiDL.Save
                // call.
                IDSave =Objchallan.Id__IM_Id;

                UpdatePurchaseOrderClearForLornelio(Objchallan, DeleteFLag);

                return IDSave;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                return 0;
            }
        }
        #endregion

        #region Save Update PurchaseChallan ToStockMaster

        /// <summary>
        /// Writes one stock row per challan line into stock_master. Each row carries the header's
        /// Id, record id, date, year, customer and prefix, together with the line's serial number,
        /// item, quantity taken from Pcs, roll number taken from PTS, and rate. The SaveFlag
        /// argument is not read here, because every row is saved as "New".
        /// </summary>
        public void Save_PurchaseChallanToStockMaster(ref basePChallan ObjInvoice, string SaveFlag)
        {
            try
            {

                // A single StockMaster object is reused for every line. Each field it saves is
                // reassigned on every pass, so no value from one line carries over to the next.
                StockMaster objICM = new StockMaster(objCmp,oGlobal);
                PChallan Objchallan = (PChallan)ObjInvoice;

                for (int k = 0; k < Objchallan.InvoiceItemDetail.Count; k++)
                {
                    objICM.Id__S_Id = Objchallan.Id__IM_Id;
                    objICM.MacId__S_MacId = Objchallan.MacId__IM_MacId;
                    objICM.RecId__S_RecId = Objchallan.RecordId__IM_RecId;

                    objICM.Date__S_Date = Objchallan.Date__IM_Date;

                    objICM.Year__S_Year = Objchallan.Year__IM_Year;
                    objICM.EntryNo__S_EntryNo = "";
                    objICM.Remarks__S_Remarks = Objchallan.Remarks1__IM_Remarks1;
                    // The explicit cast throws if the customer id cannot be converted to long, and
                    // the throw is rethrown from the catch below.
                    objICM.AccId__S_AccId = (long)Objchallan.CustomerId__IM_CustId;

                    // Every row gets a '+' quantity sign, so each challan line is recorded as a
                    // quantity added to stock.
                    objICM.QtySign__S_QtySign = '+';

                    objICM.BillNo__S_BillNo = Objchallan.InvoiceNumber__IM_InvoiceNo.ToString();
                    objICM.VoucherType__S_VoucherType = Objchallan.Prefix__IM_Prefix;
                    objICM.SrNo__S_SrNo = int.Parse((Objchallan.InvoiceItemDetail[k].SrNo__IT_SrNo).ToString());
                    objICM.ItemId__S_ItemId = long.Parse((Objchallan.InvoiceItemDetail[k].ItemId__IT_ItemId).ToString());
                    objICM.Qty__S_Qty = double.Parse((Objchallan.InvoiceItemDetail[k].Pcs__IT_Pcs).ToString());
                    objICM.RollNo__S_RollNo = Objchallan.InvoiceItemDetail[k].PTS__IT_PTS.ToString();

                    objICM.Rate__S_Rate = Objchallan.InvoiceItemDetail[k].Rate__IT_Rate;

                    objICM.SaveFlag = "New";
                    objICM.WhereCondition = "";
                    AmiData ObjInvoic = new AmiData();
                    ObjInvoic = objICM;

                    ObjAmiDL.Save(ObjInvoic);

                    // The item's opening and closing stock is recalculated after each row is
                    // saved. An item that appears on two lines is therefore recalculated twice.
                    UpdateOPStock.UpdateopeningClosing_Stock_Transaction(objICM.ItemId__S_ItemId, objCmp, oGlobal, ObjAmiDL);

                }


            }

            catch (Exception e)
            {
                // Logged here and passed on: each caller shows the error and returns 0, so the
                // note is not reported as saved.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                throw;

            }
        }
        #endregion

    }
}
