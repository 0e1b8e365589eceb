/*
 * Loads, totals and saves challan lines in MySQL, and keeps the cleared status of the source
 * documents in step with them. Read_Transaction_Data_Invoice_VALRALIN fills a challan's ItemDetail
 * from challan_transaction. ReadAll_PendingQty_VALRALIN sums the metres recorded for one cut,
 * godown and case outside a given challan. Save_VALRALIN writes the header and its lines, may
 * repost stock, then calls Update_PurchaseChallan_VALRALIN, which settles ordinary lines against
 * purchasechallan_transaction and then calls Update_SalesReturnChallan_VALRALIN for lines marked
 * "SR" against invoice_transaction. Every method uses the class fields cn, objCmp and oGlobal, and
 * reports errors by message box and log instead of throwing.
 */
namespace ABM6_Challan.DataLayer
{
    using System;
    using System.Windows.Forms;
    using MySql.Data.MySqlClient;
    using ABM6_Challan.Defination;
    using LorraTor;

    public partial class ChallanDL
    {
        /// <summary>
        /// Appends one ChallanTransaction per stored line of challan Id to ObjInvoice.ItemDetail
        /// without clearing what is already there, so calling it twice on the same object repeats
        /// the lines. The query inner-joins items twice and unit_master, so a line comes back only
        /// when its IT_ItemId, IT_ItemId1 and IT_UnitId all match a row; rows are sorted by item
        /// name, then by serial number. On any exception the message is shown and logged, and the
        /// method returns normally with the rows added so far.
        /// </summary>
        public void Read_Transaction_Data_Invoice_VALRALIN(ref Challan ObjInvoice, Int64 Id)
        {
            try
            {
                this.cn = this.objCmp.ConnectForReader(0L);
                string cmdText = "Select IT.*,I.IM_ItemName ItemName,B.IM_ItemName ItemName1,UM_Unit Unit from challan_transaction IT, items I,items B ,unit_master UM ";
                cmdText = cmdText + " WHERE I.IM_ItemId = IT.IT_ItemId and B.IM_ItemId = IT.IT_ItemId1 and IT.IT_UnitId = UM.UM_id " +
                    " and IT.IT_Id=" + Id + "   order by I.IM_ItemName,IT.IT_SrNo";
                MySqlCommand command = new MySqlCommand(cmdText, this.cn);
                MySqlDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    ChallanTransaction Transaction = new ChallanTransaction();
                    {
                        // Numbers are read through ToString and Convert; a NULL in any column not
                        // guarded below becomes an empty string, makes Convert throw a
                        // FormatException, and ends the read at that row through the catch.
                        Transaction.Id__IT_Id = Convert.ToInt64(reader["IT_Id"].ToString());
                        Transaction.SrNo__IT_SrNo = Convert.ToInt32(reader["IT_SrNo"].ToString());
                        Transaction.ItemId__IT_ItemId = Convert.ToInt32(reader["IT_ItemId"].ToString());
                        Transaction.ItemName = reader["ItemName"].ToString();
                        Transaction.ItemId1__IT_ItemId1 = Convert.ToInt32(reader["IT_ItemId1"].ToString());
                        Transaction.ItemName1 = reader["ItemName1"].ToString();
                        Transaction.Pcs__IT_Pcs = Convert.ToDouble(reader["IT_Pcs"].ToString());
                        Transaction.Packing__IT_Packing = Convert.ToDouble(reader["IT_Packing"].ToString());
                        Transaction.Cut__IT_Cut = Convert.ToDouble(reader["IT_Cut"].ToString());
                        Transaction.Mtrs__IT_Mtrs = Convert.ToDouble(reader["IT_Mtrs"].ToString());
                        Transaction.RateType__IT_RateType = reader["IT_RateType"].ToString();
                        Transaction.StockQty__IT_StockQty = Convert.ToDouble(reader["IT_StockQty"].ToString());
                        Transaction.InvQty__IT_InvQty = Convert.ToDouble(reader["IT_InvQty"].ToString());
                        Transaction.Rate__IT_Rate = Convert.ToDouble(reader["IT_Rate"].ToString());
                        Transaction.SubTotal__IT_SubTotal = Convert.ToDouble(reader["IT_SubTotal"].ToString());
                        Transaction.Desc1__IT_Desc1 = reader["IT_Desc1"].ToString();
                        Transaction.Desc2__IT_Desc2 = reader["IT_Desc2"].ToString();
                        Transaction.Desc3__IT_Desc3 = reader["IT_Desc3"].ToString();
                        Transaction.Desc4__IT_Desc4 = reader["IT_Desc4"].ToString();
                        Transaction.Remark1__IT_Remark1 = reader["IT_Remark1"].ToString();
                        Transaction.Remark2__IT_Remark2 = reader["IT_Remark2"].ToString();
                        Transaction.Remark3__IT_Remark3 = reader["IT_Remark3"].ToString();
                        Transaction.Remark4__IT_Remark4 = reader["IT_Remark4"].ToString();
                        Transaction.Extra1__IT_Extra1 = reader["IT_Extra1"].ToString();
                        Transaction.Extra2__IT_Extra2 = reader["IT_Extra2"].ToString();
                        Transaction.Extra3__IT_Extra3 = reader["IT_Extra3"].ToString();
                        Transaction.Extra4__IT_Extra4 = reader["IT_Extra4"].ToString();
                        Transaction.StockRemarks__IT_StockRemarks = reader["IT_StockRemarks"].ToString();
                        // A NULL column comes back as DBNull, whose ToString is empty, so the
                        // empty-string test is what skips NULL here and leaves the property as it
                        // was on the new object.
                        if ((reader["IT_RefId"] != null) && (reader["IT_RefId"].ToString() != ""))
                        {
                            Transaction.RefId__IT_refId = Convert.ToInt64(reader["IT_RefId"].ToString());
                        }
                        if ((reader["IT_ChallanId"] != null) && (reader["IT_ChallanId"].ToString() != ""))
                        {
                            Transaction.ChallanId__IT_ChallanId = Convert.ToInt64(reader["IT_ChallanId"].ToString());
                        }
                        if ((reader["It_OrderId"] != null) && (reader["IT_OrderId"].ToString() != ""))
                        {
                            Transaction.OrderId__IT_OrderId = Convert.ToInt64(reader["IT_OrderId"].ToString());
                        }
                        if ((reader["IT_UnitId"] != null) && (reader["IT_UnitId"].ToString() != ""))
                        {
                            // Unit is set only in the same case as UnitId.
                            Transaction.UnitId__IT_UnitId = Convert.ToInt32(reader["IT_UnitId"].ToString());
                            Transaction.Unit = reader["Unit"].ToString();
                        }
                        Transaction.RefType__IT_RefType = reader["IT_RefType"].ToString();
                        Transaction.Cleared__IT_Cleared = reader["IT_CLeared"].ToString();
                        Transaction.ManualClear__IT_ManualCLeared = reader["IT_ManualCLeared"].ToString();
                        Transaction.DiscPer__IT_DisPer = Convert.ToDouble(reader["IT_DisPer"].ToString());
                        Transaction.VatPer__IT_VatPer = Convert.ToDouble(reader["IT_VatPer"].ToString());
                        Transaction.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(reader["IT_AddTaxPer"].ToString());
                        Transaction.DisAmt__IT_DisAmt = Convert.ToDouble(reader["IT_DisAmt"].ToString());
                        Transaction.VatAmt__IT_VatAmt = Convert.ToDouble(reader["IT_VatAmt"].ToString());
                        Transaction.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(reader["IT_AddtaxAmt"].ToString());
                        Transaction.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(reader["IT_ToatalRare1"].ToString());
                        Transaction.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(reader["IT_ToatalRare2"].ToString());
                        Transaction.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(reader["IT_ToatalRare3"].ToString());
                        Transaction.MRP__IT_MRP = Convert.ToDouble(reader["IT_MRP"].ToString());
                        Transaction.PTS__IT_PTS = Convert.ToDouble(reader["IT_PTS"].ToString());
                        Transaction.PTR__IT_PTR = Convert.ToDouble(reader["IT_PTR"].ToString());
                        Transaction.FreeQty__IT_FreeQty = Convert.ToDouble(reader["IT_FreeQty"].ToString());
                        Transaction.Flag__IT_Flag = Convert.ToInt32(reader["IT_Flag"].ToString());
                        // MfgDate is parsed with Convert.ToDateTime from the reader's string form
                        // and is set only when the column is not NULL.
                        if ((reader["IT_MfgDate"].ToString() != "") && (reader["IT_MfgDate"] != null))
                        {
                            Transaction.MfgDate__IT_MfgDate = Convert.ToDateTime(reader["IT_MfgDate"].ToString());
                        }

                    }
                    // The object is added to the list only after every assignment above has
                    // succeeded, so a failing row is never added half filled.
                    ObjInvoice.ItemDetail.Add(Transaction);
                }
                reader.Close();
            }
            catch (Exception Ex)
            {
                // The message joins the type name, method name, exception message and source; it
                // is shown and logged, and the caller never sees the exception.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns the total IT_Mtrs in challan_transaction for item ItemId whose IT_Desc1,
        /// IT_Desc2 and IT_Desc3 equal CutNo, Godown and CaseNo, leaving out every line of challan
        /// GvId. For example, two other challans carrying 12.5 and 7.5 metres of the same cut give
        /// 20, whatever GvId itself holds. No matching rows, a NULL sum and any exception all give
        /// 0, so the result alone cannot tell them apart.
        /// </summary>
        public double ReadAll_PendingQty_VALRALIN(Int64 ItemId, string CutNo, string Godown, string CaseNo, Int64 GvId)
        {
            try
            {
                double Qty = 0;
                this.cn = this.objCmp.ConnectForReader(0L);
                // SUM without GROUP BY returns exactly one row, holding NULL when nothing matches;
                // that NULL reads as an empty string and leaves Qty at 0.
                string cmdText = "select Sum(IT_Mtrs) RcvdMtrs from challan_transaction " +
                    " where IT_Desc1 = @CutNo" +
                    " and IT_Desc2 = @Godown and IT_Desc3 = @CaseNo" +
                    " and IT_ItemId= " + ItemId +
                    " and IT_Id  != " + GvId;
                MySqlCommand command = new MySqlCommand(cmdText, this.cn);
                // The three text keys are sent as parameters, while ItemId and GvId are numbers
                // written straight into the SQL text.
                command.Parameters.AddWithValue("@CutNo", CutNo);
                command.Parameters.AddWithValue("@Godown", Godown);
                command.Parameters.AddWithValue("@CaseNo", CaseNo);
                MySqlDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    if ((reader["RcvdMtrs"] != null) && (reader["RcvdMtrs"].ToString() != ""))
                    {
                        Qty = Convert.ToDouble(reader["RcvdMtrs"].ToString());
                    }
                }
                return Qty;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Saves a challan header and its lines according to SaveFlag and returns the header Id, or
        /// 0 after any exception. For "New" the header first gets MacId, a RecId from GetRecId and
        /// an Id from GetId, both keyed by type; for "Edit" the stored Id is kept. In both branches
        /// the amount in words is rebuilt from BillAmt, and each line is given the header Id and
        /// SaveFlag "New" before ObjAmiDL.Save. Any other SaveFlag writes nothing but still runs
        /// Update_PurchaseChallan_VALRALIN.
        /// </summary>
        public Int64 Save_VALRALIN(baseChallan ObjChallan)
        {
            try
            {
                AmiData objData = new AmiData();
                Int64 Id = 0;
                if (ObjChallan.SaveFlag == "New")
                {
                    ObjChallan.MacId__IM_MacId = oGlobal.MacId;
                    ObjChallan.RecordId__IM_RecId = GetRecId(ObjChallan.Type__IM_Type);
                    // ChallanId is a class field; its value becomes both the header Id and the
                    // IT_Id of every line saved below.
                    ChallanId = GetId(ObjChallan.Type__IM_Type, ObjChallan.RecordId__IM_RecId);
                    ObjChallan.Id__IM_Id = Convert.ToInt64(ChallanId);
                    ObjChallan.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjChallan.BillAmt__IM_BillAmt, "");
                    objData = ObjChallan;
                    Id = ObjAmiDL.Save(objData);
                    // ObjChallan is typed as baseChallan; if it is not a Challan this cast throws
                    // after the header has already been saved, and the method returns 0.
                    Challan ObjTrData = (Challan)ObjChallan;
                    for (int i = 0; i < ObjTrData.ItemDetail.Count; i++)
                    {
                        ObjTrData.ItemDetail[i].Id__IT_Id = ChallanId;
                        ObjTrData.ItemDetail[i].SaveFlag = "New";
                        objData = ObjTrData.ItemDetail[i];
                        Id = ObjAmiDL.Save(objData);
                    }
                    // The stock switch is read from the company INI file, section ChallanItemNew,
                    // key StockSaveFlag; only the exact value "T" posts the challan to stock.
                    string StockSaveFlag = Convert.ToString(ClassLibrary1.INIAccess.INIRead(this.oGlobal.CompanyIni, "ChallanItemNew", "StockSaveFlag", "T"));

                    if (StockSaveFlag.ToString() == "T")
                    {
                        Save_ChallanToStockMaster(ref ObjChallan, "New");
                    }

                }
                else if (ObjChallan.SaveFlag == "Edit")
                {
                    objData = ObjChallan;
                    ObjChallan.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjChallan.BillAmt__IM_BillAmt, "");
                    Id = ObjAmiDL.Save(objData);
                    // This call runs while the challan's old lines are still in
                    // challan_transaction, before the delete below removes them.
                    Update_PurchaseChallanDelete_VALRALIN(ObjChallan.Id__IM_Id);

                    cn = objCmp.ConnectForReader(0);
                    // Every stored line of the challan is deleted and the current ItemDetail list
                    // is written back in full, so lines dropped from the list are gone and the
                    // remaining ones are saved again with SaveFlag "New".
                    string SqlItem = "Delete from challan_transaction where IT_Id=" + ObjChallan.Id__IM_Id;
                    MySqlCommand cmdItem = new MySqlCommand(SqlItem, cn);
                    cmdItem.ExecuteNonQuery();

                    Challan ObjTrData = (Challan)ObjChallan;
                    for (int i = 0; i < ObjTrData.ItemDetail.Count; i++)
                    {
                        ObjTrData.ItemDetail[i].Id__IT_Id = ObjChallan.Id__IM_Id;
                        ObjTrData.ItemDetail[i].SaveFlag = "New";
                        objData = ObjTrData.ItemDetail[i];
                        Id = ObjAmiDL.Save(objData);
                    }

                    string StockSaveFlag = Convert.ToString(ClassLibrary1.INIAccess.INIRead(this.oGlobal.CompanyIni, "ChallanItemNew", "StockSaveFlag", "T"));

                    if (StockSaveFlag.ToString() == "T")
                    {
                        // Delete_Fromstock_master is called with the challan Id and "C" before
                        // Save_ChallanToStockMaster posts the current lines with "New", the same
                        // posting call the new-challan branch makes.
                        Delete_Fromstock_master(ObjChallan.Id__IM_Id, "C");
                        Save_ChallanToStockMaster(ref ObjChallan, "New");
                    }

                }
                // Both branches return the header Id: ChallanId for a new challan, the existing Id
                // for an edit.
                Id = ObjChallan.Id__IM_Id;
                // Clearing runs after the lines are saved, so the delivered totals it reads from
                // challan_transaction already include this challan's lines.
                Update_PurchaseChallan_VALRALIN(ObjChallan);
                return Id;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// For each line not marked "SR", compares the metres on the purchase challan named by the
        /// line's IT_ChallanId with the metres delivered against it, keyed by item and IT_Desc1,
        /// IT_Desc2 and IT_Desc3. For example, 100 metres purchased and 60 plus 40 delivered on two
        /// challans gives 100 &lt;= 100 and IT_Cleared 'T'; with only 60 delivered it is 'F'. An
        /// exception stops the loop at that line and also skips the sales-return pass at the end.
        /// </summary>
        public void Update_PurchaseChallan_VALRALIN(baseChallan ObjChallan)
        {
            try
            {
                for (int i = 0; i < ObjChallan.ItemDetail.Count; i++)
                {
                    // Sales-return lines are skipped here and handled against invoices in
                    // Update_SalesReturnChallan_VALRALIN, called at the end.
                    if (ObjChallan.ItemDetail[i].Remark4__IT_Remark4 == "SR")
                        continue ;
                    // A connection is asked for again on every line, and each nested level below
                    // asks with a different index, 1 and then 2, while the readers above it are
                    // still open.
                    this.cn = this.objCmp.ConnectForReader(0L);
                    string Cut = "";
                    string Go = "";
                    string Case = "";
                    string ItemId = "";
                    string chlid = "";
                    Cut = ObjChallan.ItemDetail[i].Desc1__IT_Desc1.ToString();
                    Go = ObjChallan.ItemDetail[i].Desc2__IT_Desc2.ToString();
                    Case = ObjChallan.ItemDetail[i].Desc3__IT_Desc3.ToString();
                    ItemId = ObjChallan.ItemDetail[i].ItemId__IT_ItemId.ToString();
                    chlid = ObjChallan.ItemDetail[i].ChallanId__IT_ChallanId.ToString();
                    // SUM without GROUP BY gives one row, so the outer and inner while loops each
                    // run once per line; a purchase sum of NULL reads as 0.
                    string Query = "select SUM(IT_Mtrs) TotalMtrs from purchasechallan_transaction ";
                    Query = Query + " where IT_ItemId = " + ItemId + " and IT_Desc1 = @Cut";
                    Query = Query + " and IT_Desc2 = @Go and IT_Desc3 = @Case";
                    Query = Query + " and IT_Id = " + chlid;
                    MySqlCommand objPCmd = new MySqlCommand(Query, cn);
                    objPCmd.Parameters.AddWithValue("@Cut", Cut);
                    objPCmd.Parameters.AddWithValue("@Go", Go);
                    objPCmd.Parameters.AddWithValue("@Case", Case);
                    MySqlDataReader objPRdr = objPCmd.ExecuteReader();
                    while (objPRdr.Read())
                    {
                        double ortQty = 0;
                        double detQty = 0;
                        if ((objPRdr["TotalMtrs"] != null) && (objPRdr["TotalMtrs"].ToString() != ""))
                        {
                            ortQty = Convert.ToDouble(objPRdr["TotalMtrs"].ToString());
                        }
                        this.cn = this.objCmp.ConnectForReader(1L);
                        // Delivered metres are summed over all challan lines that point at the
                        // same purchase challan, this challan's included, leaving out sales-return
                        // lines; in SQL a NULL IT_Remark4 also fails the != 'SR' test, so such
                        // rows are not counted either.
                        string query = "select SUM(IT_Mtrs) RcvdMtrs from challan_transaction ";
                        query = query + " where IT_ItemId = " + ItemId + " and IT_Desc1 = @Cut";
                        query = query + " and IT_Desc2 = @Go and IT_Desc3 = @Case";
                        query = query + " and IT_ChallanId = " + chlid + " and IT_Remark4 != 'SR'";
                        MySqlCommand objCmd = new MySqlCommand(query, cn);
                        objCmd.Parameters.AddWithValue("@Cut", Cut);
                        objCmd.Parameters.AddWithValue("@Go", Go);
                        objCmd.Parameters.AddWithValue("@Case", Case);
                        MySqlDataReader objRdr = objCmd.ExecuteReader();
                        while (objRdr.Read())
                        {
                            if ((objRdr["RcvdMtrs"] != null) && (objRdr["RcvdMtrs"].ToString() != ""))
                            {
                                detQty = Convert.ToDouble(objRdr["RcvdMtrs"].ToString());
                            }
                            string strCleared = "F";
                            // Cleared means the delivered metres reached or passed the purchased
                            // metres; when the purchase sum was NULL, ortQty is 0 and the test
                            // gives 'T' for any delivered total of 0 or more.
                            if (ortQty <= detQty)
                            {
                                strCleared = "T";
                            }

                            // All matching purchase lines are updated together, and their
                            // IT_ChallanId is set to this line's IT_Id, which holds the header Id
                            // when called from Save_VALRALIN.
                            string Query1 = "update purchasechallan_transaction set IT_Cleared = '" + strCleared + "' ," +
                                "IT_ChallanId= " + ObjChallan.ItemDetail[i].Id__IT_Id;
                            Query1 = Query1 + " where IT_ItemId = " + ItemId + " and IT_Desc1 = @Cut";
                            Query1 = Query1 + " and IT_Desc2 = @Go and IT_Desc3 = @Case";
                            Query1 = Query1 + " and IT_Id = " + chlid;
                            this.cn = this.objCmp.ConnectForReader(2L);
                            MySqlCommand objCmd1 = new MySqlCommand(Query1, cn);
                            objCmd1.Parameters.AddWithValue("@Cut", Cut);
                            objCmd1.Parameters.AddWithValue("@Go", Go);
                            objCmd1.Parameters.AddWithValue("@Case", Case);
                            objCmd1.ExecuteNonQuery();

                        }

                    }
                }
                Update_SalesReturnChallan_VALRALIN(ObjChallan);

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// For each line marked "SR", compares the metres on the invoice named by IT_ChallanId for
        /// the same item, cut, godown and case with the metres returned on all "SR" challan lines
        /// pointing at that invoice. IT_Cleared on those invoice lines becomes 'T' once the returns
        /// reach the invoiced total, else 'F'. For example, 50 metres invoiced and 20 returned
        /// gives 'F'; another 30 returned on a second challan brings the total to 50 and 'T'. The
        /// invoice lines also get IT_ChallanId set to this line's IT_Id.
        /// </summary>
        public void Update_SalesReturnChallan_VALRALIN(baseChallan ObjChallan)
        {
            try
            {
                for (int i = 0; i < ObjChallan.ItemDetail.Count; i++)
                {
                    // Only sales-return lines are handled here; the other lines were handled in
                    // Update_PurchaseChallan_VALRALIN.
                    if (ObjChallan.ItemDetail[i].Remark4__IT_Remark4 != "SR") 
                        continue;
                    this.cn = this.objCmp.ConnectForReader(0L);
                    string Cut = "";
                    string Go = "";
                    string Case = "";
                    string ItemId = "";
                    string chlid = "";
                    Cut = ObjChallan.ItemDetail[i].Desc1__IT_Desc1.ToString();
                    Go = ObjChallan.ItemDetail[i].Desc2__IT_Desc2.ToString();
                    Case = ObjChallan.ItemDetail[i].Desc3__IT_Desc3.ToString();
                    ItemId = ObjChallan.ItemDetail[i].ItemId__IT_ItemId.ToString();
                    chlid = ObjChallan.ItemDetail[i].ChallanId__IT_ChallanId.ToString();
                    // The query has the same shape as the purchase pass but reads
                    // invoice_transaction, where IT_Id is the invoice that the returned line's
                    // IT_ChallanId names.
                    string Query = "select SUM(IT_Mtrs) TotalMtrs from invoice_transaction ";
                    Query = Query + " where IT_ItemId = " + ItemId + " and IT_Desc1 = @Cut";
                    Query = Query + " and IT_Desc2 = @Go and IT_Desc3 = @Case";
                    Query = Query + " and IT_Id = " + chlid;
                    MySqlCommand objPCmd = new MySqlCommand(Query, cn);
                    objPCmd.Parameters.AddWithValue("@Cut", Cut);
                    objPCmd.Parameters.AddWithValue("@Go", Go);
                    objPCmd.Parameters.AddWithValue("@Case", Case);
                    MySqlDataReader objPRdr = objPCmd.ExecuteReader();
                    while (objPRdr.Read())
                    {
                        double ortQty = 0;
                        double detQty = 0;
                        if ((objPRdr["TotalMtrs"] != null) && (objPRdr["TotalMtrs"].ToString() != ""))
                        {
                            ortQty = Convert.ToDouble(objPRdr["TotalMtrs"].ToString());
                        }
                        this.cn = this.objCmp.ConnectForReader(1L);
                        string query = "select SUM(IT_Mtrs) RcvdMtrs from challan_transaction ";
                        query = query + " where IT_ItemId = " + ItemId + " and IT_Desc1 = @Cut";
                        query = query + " and IT_Desc2 = @Go and IT_Desc3 = @Case";
                        // Only "SR" lines count here, so ordinary deliveries that carry the same
                        // IT_ChallanId are left out of the returned total.
                        query = query + " and IT_ChallanId = " + chlid + " and IT_Remark4 = 'SR' ";
                        MySqlCommand objCmd = new MySqlCommand(query, cn);
                        objCmd.Parameters.AddWithValue("@Cut", Cut);
                        objCmd.Parameters.AddWithValue("@Go", Go);
                        objCmd.Parameters.AddWithValue("@Case", Case);
                        MySqlDataReader objRdr = objCmd.ExecuteReader();
                        while (objRdr.Read())
                        {
                            if ((objRdr["RcvdMtrs"] != null) && (objRdr["RcvdMtrs"].ToString() != ""))
                            {
                                detQty = Convert.ToDouble(objRdr["RcvdMtrs"].ToString());
                            }
                            string strCleared = "F";
                            if (ortQty <= detQty)
                            {
                                strCleared = "T";
                            }

                            // As in the purchase pass, every invoice line matching the item, the
                            // three description keys and the invoice id is updated in one
                            // statement.
                            string Query1 = "update invoice_transaction set IT_Cleared = '" + strCleared + "' ," +
                                "IT_ChallanId= " + ObjChallan.ItemDetail[i].Id__IT_Id;
                            Query1 = Query1 + " where IT_ItemId = " + ItemId + " and IT_Desc1 = @Cut";
                            Query1 = Query1 + " and IT_Desc2 = @Go and IT_Desc3 = @Case";
                            Query1 = Query1 + " and IT_Id = " + chlid;
                            this.cn = this.objCmp.ConnectForReader(2L);
                            MySqlCommand objCmd1 = new MySqlCommand(Query1, cn);
                            objCmd1.Parameters.AddWithValue("@Cut", Cut);
                            objCmd1.Parameters.AddWithValue("@Go", Go);
                            objCmd1.Parameters.AddWithValue("@Case", Case);
                            objCmd1.ExecuteNonQuery();

                        }

                    }
                }
               

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}
