/*
 * Reads, deletes and saves purchase challans that carry LR rows, together with their item rows,
 * voucher postings and reference rows in MySQL. ReadAll_ChallanList_Tracking_LR builds one SQL
 * query from whichever InvoiceFilter fields are set and fills a DataTable. Save_LR writes the
 * master and detail rows for a New or Edit save. For an edit it first removes the old voucher and
 * reference rows through Delete_FromVoucher and Delete_FromReference, then regenerates them. Each
 * step fetches a connection from objCmp.ConnectForReader(0) into the shared cn field just before
 * it runs its commands. Errors are written to the shared LogMessage field and the exception log;
 * all methods except Delete_FromReference also show a message box and return a fallback value.
 */
using System;
using System.Data;
using System.Linq;
using Weldano;
using LorraTor;
using ABM6_Account;
using MySql.Data.MySqlClient;
using ABM6_Challan.Defination;
using ABM6_Item.Defination;
using ABM6_reference;
using System.Reflection;

namespace ABM6_Challan.DataLayer
{
    public partial class PChallanDL
    {
        /// <summary>
        /// Joins five tables into one select, appends one "and" condition for each filter field
        /// that holds a value, and replaces dt with a new table filled from the result. Each
        /// purchasechallan_transaction row yields its own result row, so a challan with three LR
        /// rows appears three times.
        /// </summary>
        public void ReadAll_ChallanList_Tracking_LR(ref DataTable dt, InvoiceFilter ObjInvoiceFilter, long EditId)
        {
            string strSql;
            string str1, str2, R_str1, R_str2;
            // DiscSign is copied into the SQL text only when its trimmed value is one of these
            // seven operators; any other sign drops the discount filter.
            string[] AllowedSigns = { "=", "<", ">", "<=", ">=", "<>", "!=" };
            try
            {

                // dt is replaced before any database work, so after a failure the caller gets an
                // empty table rather than its old contents.
                dt = new DataTable();
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmdSelect = new MySqlCommand();
                strSql = Environment.NewLine;
                str1 = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                str2 = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                R_str1 = ObjInvoiceFilter.RFromDate.ToString("yyyy-MM-dd");
                R_str2 = ObjInvoiceFilter.RToDate.ToString("yyyy-MM-dd");

                // The whole query is wrapped in a derived table aliased A; the closing parenthesis
                // and alias are appended after the ORDER BY.
                strSql = strSql + " select * from ( " + Environment.NewLine;
                strSql = strSql + " select M.*,IT.*,M.IM_RMClear R_ManualClear,M.IM_RClear R_Clear, M.IM_CommId AgentCommId,M.IM_Pcs Pcs,M.IM_Mtrs Mtrs,  " + Environment.NewLine;
                strSql = strSql + " IFNULL(M.IM_GrAmt,0) SRAmt,IFNULL(M.IM_NetAMT,0)   RcvdAmount,M.IM_VchNo VchNo,M.IM_RcvdDate R_Date,  " + Environment.NewLine;
                // Null received and returned amounts count as zero. Example: BillAmt 1000, GrAmt
                // NULL and NetAMT 600 give PendingAmt 400, and with IM_CommAMt 50, FPending is
                // 350.
                strSql = strSql + " M.IM_BillAmt BillAmt,(M.IM_BillAmt - (IFNULL(M.IM_GrAmt,0)+IFNULL(M.IM_NetAMT,0))) PendingAmt,(M.IM_BillAmt - (IFNULL(M.IM_GrAmt,0)+IFNULL(M.IM_NetAMT,0)) - IM_CommAMt) FPending,IM_Charges11Amt TcsAmt," + Environment.NewLine;
                strSql = strSql + " ifnull(M.IM_Chrg2Amt,0) GRAmt,ifnull(M.IM_Chrg2Amt,0) DiscAmt,ifnull(M.IM_Chrg3Amt,0) RDAmt,ifnull(M.IM_Chrg1Amt,0) BankCashAmt, " + Environment.NewLine;
                strSql = strSql + " A.Am_AccName CustName , C.AD_City City,C.AD_CGSTNo CustGSTNo, " + Environment.NewLine;
                strSql = strSql + " D.BM_AccName SalesAcc " + Environment.NewLine;
                // The comma joins plus the where conditions act as inner joins, so a challan with
                // no matching transaction, account, account_detail or branch row is left out.
                strSql = strSql + " from purchasechallan_master M ,purchasechallan_transaction IT, account_master A,  " + Environment.NewLine;
                strSql = strSql + " account_detail C,branch_master D" + Environment.NewLine;
                strSql = strSql + " where  M.IM_Id = IT.IT_Id and  M.IM_CustId=A.AM_AccId  " + Environment.NewLine;
                strSql = strSql + " and M.IM_CustId = C.AD_AccId  and M.IM_SalesAccId = D.BM_AccID " + Environment.NewLine;
                // A zero id means "no filter"; nonzero ids are written into the SQL text as
                // numbers.
                if (ObjInvoiceFilter.CustId != 0) { strSql = strSql + " and M.IM_CustId=" + ObjInvoiceFilter.CustId + Environment.NewLine; }                
                if (ObjInvoiceFilter.HasteId != 0) { strSql = strSql + " and M.IM_HasteId=" + ObjInvoiceFilter.HasteId + Environment.NewLine; }                
                if (ObjInvoiceFilter.Cust2Id != 0) { strSql = strSql + " and M.IM_Cust2Id=" + ObjInvoiceFilter.Cust2Id + Environment.NewLine; }                
                // Example: DiscSign ">=" and Discper 5 append "and C.AD_Discount >= 5". A negative
                // Discper disables the filter even when the sign is valid.
                if ((ObjInvoiceFilter.Discper >= 0) && (ObjInvoiceFilter.DiscSign != null) && AllowedSigns.Contains(ObjInvoiceFilter.DiscSign.Trim())) { strSql = strSql + " and C.AD_Discount  " + ObjInvoiceFilter.DiscSign + " " + ObjInvoiceFilter.Discper + Environment.NewLine; }
                // Agent, sales and user filters apply only to positive ids, while the customer,
                // haste and second-customer filters apply to any nonzero id.
                if (ObjInvoiceFilter.AgentId > 0) { strSql = strSql + " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId + Environment.NewLine; }                
                // Text filters are skipped when null or empty; when used, the value goes in as a
                // command parameter instead of as SQL text.
                if ((ObjInvoiceFilter.InvType != null) && (ObjInvoiceFilter.InvType != "")) { strSql = strSql + " and M.IM_Prefix = @InvType" + Environment.NewLine; cmdSelect.Parameters.AddWithValue("@InvType", ObjInvoiceFilter.InvType); }
                if ((ObjInvoiceFilter.From != null) && (ObjInvoiceFilter.From != "")) { strSql = strSql + " and M.IM_From = @From" + Environment.NewLine; cmdSelect.Parameters.AddWithValue("@From", ObjInvoiceFilter.From); }
                if ((ObjInvoiceFilter.To != null) && (ObjInvoiceFilter.To != "")) { strSql = strSql + " and M.IM_To = @To" + Environment.NewLine; cmdSelect.Parameters.AddWithValue("@To", ObjInvoiceFilter.To); }
                if ((ObjInvoiceFilter.TruckType != null) && (ObjInvoiceFilter.TruckType != "")) { strSql = strSql + " and M.IM_vehicleType = @TruckType" + Environment.NewLine; cmdSelect.Parameters.AddWithValue("@TruckType", ObjInvoiceFilter.TruckType); }
                if ((ObjInvoiceFilter.Note1 != null) && (ObjInvoiceFilter.Note1 != "")) { strSql = strSql + " and M.IM_Note1 = @Note1" + Environment.NewLine; cmdSelect.Parameters.AddWithValue("@Note1", ObjInvoiceFilter.Note1); }
                // Rows whose prefix or suffix is SR are excluded on every call, whatever the
                // filter holds.
                strSql = strSql + " and M.IM_Suffix != 'SR'  and M.IM_Prefix != 'SR'" + Environment.NewLine;
                // The range is added whenever InvoiceNo's text is non-empty, but its bounds come
                // from strStartNum and strEndNum, not from InvoiceNo itself.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    strSql = strSql + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)" + Environment.NewLine;
                    cmdSelect.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum);
                    cmdSelect.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum);
                }
                // The leading wildcard matches Godown values that end with the given text.
                // Example: "45" matches "LR1245" but not "4512".
                if ((ObjInvoiceFilter.LRNo != null) && (ObjInvoiceFilter.LRNo != "")) { strSql = strSql + " and IT.IT_Godown like CONCAT('%', @LRNo)" + Environment.NewLine; cmdSelect.Parameters.AddWithValue("@LRNo", ObjInvoiceFilter.LRNo); }
                if ((ObjInvoiceFilter.TransportName != null) && (ObjInvoiceFilter.TransportName.ToString() != ""))
                {
                    // The literal text "null" selects rows whose transport is a single space, not
                    // rows where the column is SQL NULL. DeliveryAt, DeliveryBy and City use the
                    // same convention.
                    if (ObjInvoiceFilter.TransportName == "null")
                    {
                        strSql = strSql + " and M.IM_Transport  = ' ' " + Environment.NewLine; 
                    }
                    else
                    {
                        strSql = strSql + " and M.IM_Transport = @TransportName" + Environment.NewLine;
                        cmdSelect.Parameters.AddWithValue("@TransportName", ObjInvoiceFilter.TransportName.ToString());
                    }
                }
                // "Yes" keeps rows with a positive TCS amount and "No" keeps rows where it is
                // zero. Any other non-null value adds no condition.
                if (ObjInvoiceFilter.TCSFlag != null)
                {
                    if (ObjInvoiceFilter.TCSFlag == "Yes") { strSql = strSql + " and M.IM_Charges11Amt > 0" + Environment.NewLine; }
                    else if (ObjInvoiceFilter.TCSFlag == "No") { strSql = strSql + " and M.IM_Charges11Amt = 0" + Environment.NewLine; }
                }            
                if ((ObjInvoiceFilter.GstInvoiceType != null) && (ObjInvoiceFilter.GstInvoiceType != "")) { strSql = strSql + " and M.IM_Remarks3 = @GstInvoiceType" + Environment.NewLine; cmdSelect.Parameters.AddWithValue("@GstInvoiceType", ObjInvoiceFilter.GstInvoiceType); }
                if ((ObjInvoiceFilter.LocalOutStation != null) && (ObjInvoiceFilter.LocalOutStation != ""))
                {
                    // "L" keeps rows with zero IGST and "O" keeps rows with positive IGST. Other
                    // values add nothing.
                    if (ObjInvoiceFilter.LocalOutStation == "L") { strSql = strSql + " and M.IM_GIGST = 0" + Environment.NewLine; }
                    else if (ObjInvoiceFilter.LocalOutStation == "O") { strSql = strSql + " and M.IM_GIGST > 0" + Environment.NewLine; }
                }
                if (ObjInvoiceFilter.DeliveryAt != null)
                {
                    if (ObjInvoiceFilter.DeliveryAt.ToString() != "")
                    {
                        if (ObjInvoiceFilter.DeliveryAt == "null") { strSql = strSql + " and M.IM_DeliveryAt  = ' ' " + Environment.NewLine; }
                        else { strSql = strSql + " and M.IM_DeliveryAt = @DeliveryAt" + Environment.NewLine; cmdSelect.Parameters.AddWithValue("@DeliveryAt", ObjInvoiceFilter.DeliveryAt.ToString()); }
                    }
                }
                if (ObjInvoiceFilter.DeliveryBy != null)
                {
                    if (ObjInvoiceFilter.DeliveryBy.ToString() != "")
                    {
                        if (ObjInvoiceFilter.DeliveryBy == "null") { strSql = strSql + " and M.IM_DeliverdBy  = ' ' " + Environment.NewLine; }
                        else { strSql = strSql + " and M.IM_DeliverdBy = @DeliveryBy" + Environment.NewLine; cmdSelect.Parameters.AddWithValue("@DeliveryBy", ObjInvoiceFilter.DeliveryBy.ToString()); }
                    }
                }
                if ((ObjInvoiceFilter.TruckNo != null) && (ObjInvoiceFilter.TruckNo != "")) { strSql = strSql + " and M.IM_vehicleNo = @TruckNo" + Environment.NewLine; cmdSelect.Parameters.AddWithValue("@TruckNo", ObjInvoiceFilter.TruckNo); }
                // -1 turns a bound off, and both bounds are inclusive. Example: AmountFrom 0 with
                // AmountTo 500 keeps bills from 0 through 500.
                if (ObjInvoiceFilter.AmountFrom != -1) { strSql = strSql + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + Environment.NewLine; }
                if (ObjInvoiceFilter.AmountTo != -1) { strSql = strSql + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + Environment.NewLine; }
                if ((ObjInvoiceFilter.CashCredit != null) && (ObjInvoiceFilter.CashCredit != "")) { strSql = strSql + " and M.IM_CashCredit = @CashCredit" + Environment.NewLine; cmdSelect.Parameters.AddWithValue("@CashCredit", ObjInvoiceFilter.CashCredit); }
                if ((ObjInvoiceFilter.City != null) && (ObjInvoiceFilter.City != ""))
                {
                    if (ObjInvoiceFilter.City == "null")
                    {
                        strSql = strSql + " and C.AD_City  = ' ' " + Environment.NewLine;
                    }
                    else { strSql = strSql + " and C.AD_City = @City" + Environment.NewLine; cmdSelect.Parameters.AddWithValue("@City", ObjInvoiceFilter.City); }
                }
                if (ObjInvoiceFilter.SalesId > 0) { strSql = strSql + " and M.IM_SalesAccId = '" + ObjInvoiceFilter.SalesId + "'" + Environment.NewLine; }                
                if (ObjInvoiceFilter.UserId > 0) { strSql = strSql + " and M.IM_UserId = '" + ObjInvoiceFilter.UserId + "'" + Environment.NewLine; }               
                // Sorting by the calendar day, then invoice number, then Godown keeps a challan's
                // LR rows together within each day.
                strSql = strSql + " Order by date(M.IM_date), M.IM_InvNo ,IT.IT_Godown " + Environment.NewLine;
                strSql = strSql + "  )  A " + Environment.NewLine;

                cmdSelect.CommandText = strSql;
                cmdSelect.Connection = cn;
                MySqlDataAdapter dtAdapter = new MySqlDataAdapter(cmdSelect);
                dtAdapter.Fill(dt);
            }
            catch (Exception ErrorObject)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ErrorObject.Message + " Source : " + ErrorObject.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// Returns true when at least one 'P' reference row points at this note. It also returns
        /// true after an error, so a failed check blocks the delete as if a reference existed.
        /// </summary>
        public bool Validate_InvoiceDelete(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                // Counts reference rows of type P whose R_RefId is this id; the method returns
                // false only when the count is exactly zero.
                string strSql = "select count(*) from reference where R_RefType = 'P' and R_RefId = " + Id;
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                int x = int.Parse(cmd.ExecuteScalar().ToString());
                if (x == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }             
            }
            catch (Exception ErrorObject)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ErrorObject.Message + " Source : " + ErrorObject.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
                

        /// <summary>
        /// Removes one challan: it clears its LR entries with flag "F", deletes the master and both
        /// transaction tables' rows, and collects the voucher accounts before deleting the
        /// vouchers. It then deletes the P reference rows and refreshes each collected account's
        /// balances.
        /// </summary>
        public int DeleteChallan_LR(long Id)
        {
            try
            {
                // Runs while the master and transaction rows for this id still exist.
                Clear_LRFromMF(Id,"F");

                cn = objCmp.ConnectForReader(0);
                // Each delete is its own command. If a later step throws, the earlier deletes
                // remain applied and the catch still returns 0.
                MySqlCommand cmd1 = new MySqlCommand("delete from purchasechallan_master where IM_Id=" + Id, cn);
                cmd1.ExecuteNonQuery();

                MySqlCommand cmd = new MySqlCommand("delete from purchasechallan_transaction where IT_Id=" + Id, cn);
                cmd.ExecuteNonQuery();
                cmd = new MySqlCommand("delete from purchasechallan_transaction1 where IT_Id=" + Id, cn);
                cmd.ExecuteNonQuery();


                cn = objCmp.ConnectForReader(0);
                // The account ids must be read before the vouchers are deleted, because after the
                // delete nothing links the accounts to this challan any more.
                string strSql1 = "select *  from vouchers where V_Id=" + Id + " and V_EntryType in ('P')";
                MySqlCommand cmd2 = new MySqlCommand(strSql1, cn);

                // Starts with room for 10 accounts and doubles whenever it fills, so every voucher
                // row is kept.
                string[] AccUpdate = new string[10];
                MySqlDataReader dr = cmd2.ExecuteReader();
                int i = 0;
                while (dr.Read())
                {
                    if (i == AccUpdate.Length) Array.Resize(ref AccUpdate, AccUpdate.Length * 2);
                    // Converting to Int64 and back makes the read fail on any non-numeric account
                    // id before anything more is deleted.
                    AccUpdate[i] = Convert.ToInt64(dr["V_AccId"].ToString()).ToString();
                    i++;
                }
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd3 = new MySqlCommand("delete from vouchers where V_Id=" + Id + " and V_EntryType='P'", cn);
                cmd3.ExecuteNonQuery();
                cn = objCmp.ConnectForReader(0);
                // This matches on R_Id and R_Type, while Validate_InvoiceDelete counts by R_RefId
                // and R_RefType.
                MySqlCommand cmd4 = new MySqlCommand("delete from reference where R_Id=" + Id + " and R_Type='P'", cn);
                cmd4.ExecuteNonQuery();

                // Slots are filled in order, so the first null marks the end of the list. An
                // account that appears on two voucher rows is refreshed twice.
                for (i = 0; i < AccUpdate.Length; i++)
                {
                    if (AccUpdate[i] != null)
                    {
                        long AccountID = long.Parse(AccUpdate[i].ToString());
                        UpdateOP.UpdateopeningClosing_Transaction(AccountID, objCmp, oGlobal, ObjAmiDL);
                    }
                    else
                    {
                        break;
                    }

                }


                // Success and failure both return 0, so the return value does not signal whether
                // the delete happened.
                return 0;
            }
            catch (Exception ErrorObject)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ErrorObject.Message + " Source : " + ErrorObject.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Writes a challan and returns its master id, or 0 after an error. "New" assigns ids and
        /// inserts every row, and "Edit" rewrites the master and replaces all detail rows. Any
        /// other SaveFlag skips both branches, but vouchers, references and RefD rows are still
        /// written.
        /// </summary>
        public long Save_LR(PChallan ObjChallan, string ClearFlag)
        {
            try
            {
                AmiData objData;
                long Id = 0;
                int x;
                int SaveResult;
                PChallan objSale;
                string strSql;

                if (ObjChallan.SaveFlag == "New")
                {
                    ObjChallan.MacId__IM_MacId = oGlobal.MacId;
                    // RecId must be set first, because GetId takes it along with the type to build
                    // the master id.
                    ObjChallan.RecordId__IM_RecId = GetRecId(ObjChallan.Type__IM_Type);
                    ObjChallan.Id__IM_Id = GetId(ObjChallan.Type__IM_Type, ObjChallan.RecordId__IM_RecId);
                    // The amount in words is regenerated from BillAmt on every save, so a
                    // caller-supplied value is overwritten.
                    ObjChallan.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjChallan.BillAmt__IM_BillAmt, "");
                    objData = ObjChallan;
                    Id = ObjAmiDL.Save(objData);

                    objSale = ObjChallan;
                    for (x = 0; x < objSale.InvoiceItemDetail.Count; x++)
                    {
                        // Each detail row is tied to the master through IT_Id and forced to "New",
                        // so it is inserted rather than updated.
                        objSale.InvoiceItemDetail[x].Id__IT_Id = ObjChallan.Id__IM_Id;
                        objSale.InvoiceItemDetail[x].SaveFlag = "New";
                        objData = objSale.InvoiceItemDetail[x];
                        Id = ObjAmiDL.Save(objData);
                    }
                    for (x = 0; x < objSale.InvoiceItemDetail1.Count; x++)
                    {
                        objSale.InvoiceItemDetail1[x].Id__IT_Id = ObjChallan.Id__IM_Id;
                        objSale.InvoiceItemDetail1[x].SaveFlag = "New";
                        objData = objSale.InvoiceItemDetail1[x];
                        Id = ObjAmiDL.Save(objData);

                    }
                }
                else if (ObjChallan.SaveFlag == "Edit")
                {
                    // An edit clears LR entries with flag "F" before rewriting them; the caller's
                    // ClearFlag is applied only later.
                    Clear_LRFromMF(ObjChallan.Id__IM_Id, "F");
                    objData = ObjChallan;
                    ObjChallan.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjChallan.BillAmt__IM_BillAmt, "");
                    Id = ObjAmiDL.Save(objData);

                    cn = objCmp.ConnectForReader(0);

                    // Both detail-table deletes are sent as one command separated by semicolons.
                    // After that, every current detail row is reinserted, so an edit replaces
                    // detail rows rather than updating them.
                    strSql = "Delete from purchasechallan_transaction where IT_Id=" + ObjChallan.Id__IM_Id + ";";
                    strSql += "Delete from purchasechallan_transaction1 where IT_Id=" + ObjChallan.Id__IM_Id + ";";
                    MySqlCommand cmd = new MySqlCommand(strSql, cn);
                    cmd.ExecuteNonQuery();
                    // Reference_details rows of type OA for this challan are removed only on the
                    // Edit path.
                    strSql = "Delete from reference_details where RD_Id=" + ObjChallan.Id__IM_Id + " and  RD_Type = 'OA'";
                    cmd = new MySqlCommand(strSql, cn);
                    cmd.ExecuteNonQuery();

                    objSale = ObjChallan;
                    for (x = 0; x < objSale.InvoiceItemDetail.Count; x++)
                    {
                        objSale.InvoiceItemDetail[x].Id__IT_Id = ObjChallan.Id__IM_Id;
                        objSale.InvoiceItemDetail[x].SaveFlag = "New";
                        objData = objSale.InvoiceItemDetail[x];
                        Id = ObjAmiDL.Save(objData);
                    }

                    for (x = 0; x < objSale.InvoiceItemDetail1.Count; x++)
                    {
                        objSale.InvoiceItemDetail1[x].Id__IT_Id = ObjChallan.Id__IM_Id;
                        objSale.InvoiceItemDetail1[x].SaveFlag = "New";
                        objData = objSale.InvoiceItemDetail1[x];
                        Id = ObjAmiDL.Save(objData);

                    }
                }
                // Id was overwritten by each Save call above; resetting it here makes the method
                // return the master id rather than the last detail row's result.
                Id = ObjChallan.Id__IM_Id;

                // On edit, the old P references, TDS references and P vouchers are removed first,
                // and the voucher removal refreshes the affected balances. The calls below then
                // recreate them; a new challan has nothing to remove.
                if (ObjChallan.SaveFlag == "Edit")
                {
                    Delete_FromReference(ObjChallan.Id__IM_Id, "P");
                    Delete_FromVoucher(ObjChallan.Id__IM_Id, "P");
                }

                // Purchase vouchers, then hamali/broker vouchers, then reference rows are written
                // in this order with the same SaveFlag.
                Save_PurchaseToVoucher_LR(ref ObjChallan, ObjChallan.SaveFlag, "Purchase", true);
                
                Save_PurchaseToVoucher_HamaliBroker_LR(ref ObjChallan, ObjChallan.SaveFlag, "Purchase", true);

                Save_PurchaseToreference_LR(ref ObjChallan, ObjChallan.SaveFlag);

                

                // The caller's ClearFlag is applied last, after vouchers and references exist.
                Clear_LRFromMF(ObjChallan.Id__IM_Id,ClearFlag);


                PChallan objFPSR = ObjChallan;
                // A null or empty RefD list skips this block.
                if (objFPSR.RefD != null)
                {
                    if (objFPSR.RefD.Count > 0)
                    {
                        ABM6_reference.referenceD refM = new ABM6_reference.referenceD(objCmp, oGlobal);

                        double AmtTotal = 0;
                        double AmtCash = 0;
                        double AmtBank = 0;
                        for (x = 0; x < objFPSR.RefD.Count; x++)
                        {
                            // Each RefD row is stamped with the challan's customer as its account
                            // and the challan id as its RD_Id, then inserted as "New". Example:
                            // three RefD rows produce three inserts, all pointing at this challan.
                            objFPSR.RefD[x].AccId__RD_AccId = (long)ObjChallan.CustomerId__IM_CustId;
                            AmtTotal = objFPSR.RefD[x].Amt__RD_Amt + AmtTotal;
                            if (objFPSR.RefD[x].RefType__RD_RefType == "C")
                            {
                                AmtCash = AmtCash + objFPSR.RefD[x].Amt__RD_Amt;
                            }
                            else
                            {
                                AmtBank = AmtBank + objFPSR.RefD[x].Amt__RD_Amt;
                            }
                            objFPSR.RefD[x].Id__RD_Id = ObjChallan.Id__IM_Id;
                            objFPSR.RefD[x].SaveFlag = "New";
                            objData = objFPSR.RefD[x];
                            objData.SaveFlag = "New";
                            SaveResult = ObjAmiDL.Save(objData);

                        }
                    }
                }

                return Id;
            }
            catch (Exception ErrorObject)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ErrorObject.Message + " Source : " + ErrorObject.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        
        /// <summary>
        /// Deletes vouchers of one entry type for an id and refreshes the balances of the affected
        /// accounts.
        /// </summary>
        public void Delete_FromVoucher(long Id, string Flag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                // A single parameter inside IN matches only V_EntryType equal to Flag; a
                // comma-separated Flag would be compared as one string, not as several types.
                string strSql = "select *  from vouchers where V_Id=" + Id + " and V_EntryType in (@Flag)";
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                cmd.Parameters.AddWithValue("@Flag", Flag);

                // Grows by doubling as rows arrive. Example: 150 voucher rows grow it from 100 to
                // 200 slots, and the refresh loop stops at slot 150, the first null.
                string[] AccUpdate = new string[100];
                MySqlDataReader dr = cmd.ExecuteReader();
                int i = 0;
                while (dr.Read())
                {
                    if (i == AccUpdate.Length) Array.Resize(ref AccUpdate, AccUpdate.Length * 2);
                    AccUpdate[i] = Convert.ToInt64(dr["V_AccId"].ToString()).ToString();
                    i++;
                }
                cn = objCmp.ConnectForReader(0);
                // The delete runs only after every account id has been read.
                MySqlCommand cmd1 = new MySqlCommand("delete from vouchers where V_Id=" + Id + " and V_EntryType=@Flag", cn);
                cmd1.Parameters.AddWithValue("@Flag", Flag);
                cmd1.ExecuteNonQuery();

                for (i = 0; i < AccUpdate.Length; i++)
                {
                    if (AccUpdate[i] != null)
                    {
                        long AccountID = long.Parse(AccUpdate[i].ToString());
                        UpdateOP.UpdateopeningClosing_Transaction(AccountID, objCmp, oGlobal, ObjAmiDL);
                    }
                    else
                    {
                        break;
                    }

                }
            }
            catch (Exception ErrorObject)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ErrorObject.Message + " Source : " + ErrorObject.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Deletes reference rows of the given type for this id, then that id's TDS rows.
        /// </summary>
        public void Delete_FromReference(long Id, string Flag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                MySqlCommand cmd = new MySqlCommand("delete from reference where R_Id=" + Id + " and R_Type=@Flag", cn);
                cmd.Parameters.AddWithValue("@Flag", Flag);
                cmd.ExecuteNonQuery();
                
                cn = objCmp.ConnectForReader(0);
                // TDS rows are removed whatever Flag is passed.
                cmd = new MySqlCommand("delete from reference where R_Id=" + Id + " and R_Type='TDS'", cn);
                cmd.ExecuteNonQuery();
            }
            catch (Exception ErrorObject)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ErrorObject.Message + " Source : " + ErrorObject.Source;
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                throw;
            }
        }
    }
}
