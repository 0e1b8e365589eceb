/*
 * Saves, deletes and lists one kind of invoice through the shared InvoiceDL fields cn, objCmp,
 * ObjAmiDL and oGlobal. Save_LR writes the invoice master and its item rows, and may post
 * references and vouchers depending on a company ini flag. It then calls Clear_LRFromInvoice with
 * "T", which stamps each challan linked through IT_ChallanId with the invoice number and date.
 * Edits and DeleteInvoice_LR first call Clear_LRFromInvoice with "F", while the item rows that
 * hold those links still exist. ReadAll_InvoiceList_LR builds a filtered listing query, one row
 * per invoice. Each method catches any exception, shows it in a message box and logs it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using MySql.Data.MySqlClient;
using LorraTor;
using System.Reflection;
using ClassLibrary1;
using System.Windows.Forms;
using Weldano;
using ABM6_Account;
using ABM6_Voucher;
using ABM6_Invoice.Defination;
using ABM6_Item;


namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
         #region Lorry Receipt Invoice

        #region Save
        /// <summary>
        /// SaveFlag picks the path: "New" inserts and "Edit" replaces. Any other value skips both
        /// branches but still returns Id__IM_Id and still stamps challans. The return value is the
        /// invoice Id, or 0 after an exception.
        /// </summary>
        public long Save_LR(BaseInvoice ObjInvoice)
        {
            try
            {
                // objData is the AmiData-typed handle passed to ObjAmiDL.Save. Both the invoice
                // and each item row are assigned to it in turn.
                LorraTor.AmiData objData = new AmiData();
                // Each Save call overwrites result, and at the end it is replaced by the invoice
                // Id, so Save return values are never returned to the caller.
                long result = 0;

                if (ObjInvoice.SaveFlag == "New")
                {
                    #region Save
                    // The order matters. GetRecId runs before GetId because GetId takes the record
                    // id as input, and the Id must be set before the item loop copies it into each
                    // row.
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    ObjInvoice.RecordId__IM_RecId = GetRecId(ObjInvoice.Type__IM_Type, ObjInvoice.Year__IM_Year);
                    ObjInvoice.Id__IM_Id = GetId((ObjInvoice.Type__IM_Type), ObjInvoice.RecordId__IM_RecId);
                    // The amount in words is computed before the master save, so the saved row
                    // carries it.
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt,"");
                    objData = ObjInvoice;
                    result = ObjAmiDL.Save(objData);


                        // The runtime object must be a Defination.Invoice. Any other BaseInvoice
                        // type throws here, after the master row is already saved, and the method
                        // returns 0 from the catch.
                        Defination.Invoice objItem = (Defination.Invoice)ObjInvoice;
                    // Each item row gets the master Id as its IT_Id and SaveFlag "New", so it is
                    // saved as a new row. An empty item list saves only the master.
                    for (int i = 0; i < objItem.InvoiceItemDetail.Count; i++)
                    {
                        objItem.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;
                        objItem.InvoiceItemDetail[i].SaveFlag = "New";
                        objData = objItem.InvoiceItemDetail[i];
                        result = ObjAmiDL.Save(objData);

                    }

                    // If the key is missing from the company ini, the read falls back to "T", so
                    // posting is on by default.
                    String VoucherreferenceSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "InvoiceEntryNew", "VoucherreferenceSaveFlag", "T");
                    // The blank value is defaulted here, after the master save above, so it only
                    // drives the posting checks below and the object handed to them.
                    if (ObjInvoice.AddInStock__IM_AddInStock == null || ObjInvoice.AddInStock__IM_AddInStock == "")
                        ObjInvoice.AddInStock__IM_AddInStock = "T";

                    // With AddInStock "T", a reference is posted only for Cash invoices, but a
                    // voucher is posted for any CashCredit value. For example, a Credit invoice
                    // gets a voucher and no reference.
                    if (VoucherreferenceSaveFlag.ToString() == "T")
                    {
                        if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                        {
                            if (ObjInvoice.AddInStock__IM_AddInStock == "T")
                                Save_InvoiceToreference(ref ObjInvoice, "New");
                        }
                        if (ObjInvoice.AddInStock__IM_AddInStock == "T")
                        {
                            Save_InvoiceToVoucher_Transport(ref ObjInvoice, "New", ObjInvoice.blnclosing, "Sales");
                        }
                    }
                    #endregion

                }
                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    #region Edit

                    // Challans are reset with "F" before the item rows are deleted below, because
                    // Clear_LRFromInvoice finds challans through invoice_transaction. A challan
                    // dropped from the invoice stays reset, and the ones still listed are
                    // re-stamped at the end.
                    Clear_LRFromInvoice(ObjInvoice.Id__IM_Id, "F");
                    // Invoice Entry
                    objData = ObjInvoice;
                    // objData refers to the same object, so the words set after the assignment are
                    // still part of the save.
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    result = ObjAmiDL.Save(objData);

                    // Delete and Insert
                    cn = objCmp.ConnectForReader(0);
                    // All item rows are deleted and then rebuilt from the in-memory list, so
                    // InvoiceItemDetail must hold the complete item set, not only the changes.
                    string deletequery = "Delete from invoice_transaction where IT_Id=" + ObjInvoice.Id__IM_Id + ";";
                    MySqlCommand Mysqldeletequery = new MySqlCommand(deletequery, cn);
                    Mysqldeletequery.ExecuteNonQuery();

                    // reference_details rows of type 'OA' for this Id are removed only on edit.
                    // The New branch does not touch this table.
                    deletequery = "Delete from reference_details where RD_Id=" + ObjInvoice.Id__IM_Id + " and  RD_Type = 'OA'";
                    Mysqldeletequery = new MySqlCommand(deletequery, cn);
                    Mysqldeletequery.ExecuteNonQuery();

                     Defination.Invoice objItem = (Defination.Invoice)ObjInvoice;

                    for (int i = 0; i < objItem.InvoiceItemDetail.Count; i++)
                    {
                        objItem.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;
                        objItem.InvoiceItemDetail[i].SaveFlag = "New";
                        objData = objItem.InvoiceItemDetail[i];
                        result = ObjAmiDL.Save(objData);

                    }

                    // As in the New branch, this read falls back to "T". When the key is absent
                    // from the company ini, an edit reposts vouchers and references.
                    String VoucherreferenceSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "InvoiceEntryNew", "VoucherreferenceSaveFlag", "T");
                    if (ObjInvoice.AddInStock__IM_AddInStock == null || ObjInvoice.AddInStock__IM_AddInStock == "")
                        ObjInvoice.AddInStock__IM_AddInStock = "T";

                    if (VoucherreferenceSaveFlag.ToString() == "T")
                    {
                        // Earlier references and vouchers of type "I" are removed before
                        // reposting, so an edit does not leave duplicate postings. When the flag
                        // is not "T", earlier postings are left as they were.
                        Delete_FromReference(ObjInvoice.Id__IM_Id, "I");
                        Delete_FromVoucher(ObjInvoice.Id__IM_Id, "I");
                        if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                        {
                            if (ObjInvoice.AddInStock__IM_AddInStock == "T")
                                Save_InvoiceToreference(ref ObjInvoice, "New");
                        }
                        if (ObjInvoice.AddInStock__IM_AddInStock == "T")
                        {
                            Save_InvoiceToVoucher_Transport(ref ObjInvoice, "New", ObjInvoice.blnclosing, "Sales");
                        }
                    }

                    #endregion
                }

                // The Id is returned whatever the individual Save calls returned.
                result = ObjInvoice.Id__IM_Id;
                // Both branches end here, stamping every challan now linked by the saved item
                // rows.
                Clear_LRFromInvoice(ObjInvoice.Id__IM_Id, "T");    
                return result;
            }

            catch (Exception ex)
            {
                // An exception at any step leaves the writes already done in place and returns 0.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        #endregion

        #region Delete Materials

        /// <summary>
        /// Updates the challan_master rows linked from the item rows of invoice Id. With "T", each
        /// challan gets the invoice number in IM_VchNo and the invoice date in IM_Rcvddate. Any
        /// other flag blanks IM_VchNo and nulls IM_Rcvddate. Both paths store the flag itself in
        /// IM_Cleared and IM_ManualCLeared.
        /// </summary>
        public void Clear_LRFromInvoice(long Id, string ManualClearFlag)
        {

            string strSql;
            DataTable dt;

            try
            {
                // To Get Id 
                cn = objCmp.ConnectForReader(2);
                strSql = "";
                dt = new DataTable();
                // Only item rows with IT_ChallanId above zero are returned. With no such rows the
                // loop does nothing. A challan referenced by several item rows is updated once per
                // row, with the same values.
                strSql = " SELECT  IT.IT_ChallanId,IM.IM_InvoiceNo,IM.IM_Date from " +
                         " invoice_transaction IT,invoice_master IM WHERE IT.IT_Id = IM.IM_Id " +
                         " and IT.IT_Id in(" + Id + ") and IT_ChallanId > 0 ";
                MySqlDataAdapter MysqlDa = new MySqlDataAdapter(strSql, cn);
                MysqlDa.Fill(dt);
                string sqlStatement = "";
                for (int n = 0; n < dt.Rows.Count; n++)
                {
                    string challanId = "";
                    string LRNo = "";
                    DateTime LRDate; 
                    challanId = dt.Rows[n]["IT_ChallanId"].ToString();
                    LRNo = dt.Rows[n]["IM_InvoiceNo"].ToString();
                    // The date goes through its string form and Convert.ToDateTime, then is
                    // written as yyyy-MM-dd. For example, a stored 5 March value becomes '…-03-05'
                    // in the statement.
                    LRDate = Convert.ToDateTime(dt.Rows[n]["IM_Date"].ToString());

                    // Only the exact string "T" stamps. "F", "" and null (passed as "" below) all
                    // take the reset path and write that value as the cleared flags.
                    if (ManualClearFlag == "T")
                    {
                        sqlStatement = " Update  challan_master set IM_VchNo = @VchNo,IM_Rcvddate = '" + LRDate.ToString("yyyy-MM-dd") + "'" +
                                       ", IM_Cleared = @ClearFlag,IM_ManualCLeared = @ClearFlag";
                        sqlStatement = sqlStatement + " where IM_Id = " + challanId + ";";
                    }
                    else
                    {
                        sqlStatement = " Update  challan_master set IM_VchNo = '',IM_Rcvddate = null, IM_Cleared = @ClearFlag" +
                                       ",IM_ManualCLeared = @ClearFlag";
                        sqlStatement = sqlStatement + " where IM_Id = " + challanId + ";";
                    }
                    MySqlCommand uomSqlCommand = new MySqlCommand(sqlStatement, cn);
                    // The reset statement has no @VchNo placeholder, so in that path this
                    // parameter is added but not referenced.
                    uomSqlCommand.Parameters.AddWithValue("@VchNo", LRNo);
                    uomSqlCommand.Parameters.AddWithValue("@ClearFlag", ManualClearFlag ?? "");
                    uomSqlCommand.ExecuteNonQuery();


                }
               
               

            }
            catch (Exception ex)
            {
                // An exception stops the loop, so challans later in the table are left unchanged
                // while earlier updates stay.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        #endregion

        #region Delete

        // Delete
        public int DeleteInvoice_LR(long Id)
        {
            // The steps run in this order: reset linked challans while the item rows still exist,
            // delete the master and its items, read the affected account ids from the vouchers,
            // delete those vouchers and references, then recompute each account's opening and
            // closing. The method returns 0 on both success and failure.
            try
            {
                Clear_LRFromInvoice(Id, "F");

                // Delete
                cn = objCmp.ConnectForReader(0);

                // Invoice Delete
                MySqlCommand cmdSales = new MySqlCommand("delete from invoice_master where IM_Id=" + Id, cn);
                cmdSales.ExecuteNonQuery();

                // Delete from Invoice details
                cmdSales = new MySqlCommand("delete from invoice_transaction where IT_Id=" + Id, cn);
                cmdSales.ExecuteNonQuery();

                cn = objCmp.ConnectForReader(0);
                // Account ids are read before the voucher delete below, which removes the rows
                // they come from. An account with several vouchers is listed, and later
                // recomputed, once per voucher.
                string str_sqlselect = "select *  from vouchers where V_Id=" + Id + " and V_EntryType in ('I')";
                MySqlCommand mysqlCMD_Select = new MySqlCommand(str_sqlselect, cn);
                List<string> strArr = new List<string>();
                MySqlDataReader MysqlDataReader = mysqlCMD_Select.ExecuteReader();
                while (MysqlDataReader.Read())
                {
                    long accid = Convert.ToInt64(MysqlDataReader["V_AccId"].ToString());
                    strArr.Add(accid.ToString());
                }
                // The reader is closed before any further command runs.
                MysqlDataReader.Close();
                




                //sales voucher Delete
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmdVouch = new MySqlCommand("delete from vouchers where V_Id=" + Id + " and V_EntryType='I'", cn);
                cmdVouch.ExecuteNonQuery();
                // sales reference Delete
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmdRef = new MySqlCommand("delete from reference where R_Id=" + Id + " and R_Type='I'", cn);
                cmdRef.ExecuteNonQuery();


                // Balances are recomputed only after the vouchers are gone, so
                // UpdateopeningClosing_Transaction sees the account without this invoice.
                for (int arrcnt = 0; arrcnt < strArr.Count; arrcnt++)
                {
                    if (strArr[arrcnt] != null)
                    {
                        long Accountid = long.Parse(strArr[arrcnt].ToString());
                        UpdateOP.UpdateopeningClosing_Transaction(Accountid, objCmp, oGlobal, ObjAmiDL);
                    }
                    else
                    {
                        break;
                    }
                }

 
                return 0;
            }
            catch (Exception ex)
            {
                // Failures are shown and logged, but the caller gets the same 0 as on success.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        #endregion






        #region get detail
        /// <summary>
        /// The caller's dt is replaced with a new table at the start of the try. After an exception
        /// the caller gets that table, empty or partly filled. A nonzero EditId selects that single
        /// invoice and skips the date range, but the other filters still apply.
        /// </summary>
        public void ReadAll_InvoiceList_LR(ref DataTable dt, InvoiceFilter ObjInvoiceFilter, long EditId)
        {
            string strSql;
            string FromDate;
            string ToDate;
            string RFromDate;
            string RToDate;
            List<MySqlParameter> parameters = new List<MySqlParameter>();

            try
            {

                dt = new DataTable();
                cn = objCmp.ConnectForReader(0);

                strSql = Environment.NewLine ?? "";

                FromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                ToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                RFromDate = ObjInvoiceFilter.RFromDate.ToString("yyyy-MM-dd");
                RToDate = ObjInvoiceFilter.RToDate.ToString("yyyy-MM-dd");


                // The grouped, ordered query is wrapped as derived table A, and all its columns
                // are selected from it.
                strSql = strSql + " select * from ( " + Environment.NewLine;
                strSql = strSql + " select M.*,M.IM_RMClear R_ManualClear,M.IM_RClear R_Clear, M.IM_CommId AgentCommId,M.IM_Pcs Pcs,M.IM_Mtrs Mtrs,  " + Environment.NewLine;
                strSql = strSql + " IFNULL(M.IM_GrAmt,0) SRAmt,IFNULL(M.IM_NetAMT,0)   RcvdAmount,M.IM_VchNo VchNo,M.IM_RcvdDate R_Date,  " + Environment.NewLine;
                // PendingAmt is BillAmt minus (GrAmt + NetAMT), with nulls taken as 0. FPending
                // also subtracts IM_CommAMt. For example, bill 1000, GrAmt null, NetAMT 600 and
                // commission 50 give PendingAmt 400 and FPending 350. IM_CommAMt has no IFNULL, so
                // a null commission gives a null FPending.
                strSql = strSql + " M.IM_BillAmt BillAmt,(M.IM_BillAmt - (IFNULL(M.IM_GrAmt,0)+IFNULL(M.IM_NetAMT,0))) PendingAmt,(M.IM_BillAmt - (IFNULL(M.IM_GrAmt,0)+IFNULL(M.IM_NetAMT,0)) - IM_CommAMt) FPending,IM_Charges11Amt TcsAmt," + Environment.NewLine;
                // GRAmt and DiscAmt both read IM_Chrg2Amt, so they carry the same value.
                strSql = strSql + " ifnull(M.IM_Chrg2Amt,0) GRAmt,ifnull(M.IM_Chrg2Amt,0) DiscAmt,ifnull(M.IM_Chrg3Amt,0) RDAmt,ifnull(M.IM_Chrg1Amt,0) BankCashAmt, " + Environment.NewLine;
                strSql = strSql + " A.Am_AccName CustName , C.AD_City City,C.AD_CGSTNo CustGSTNo, " + Environment.NewLine;
                strSql = strSql + " D.BM_AccName SalesAcc " + Environment.NewLine;
                // Inner joins in the where clause drop any invoice with no item row, no
                // account_detail row or no branch_master match for IM_SalesDrAccId. The join with
                // items yields one row per item until the group by.
                strSql = strSql + " from invoice_master M , account_master A, invoice_transaction IT, " + Environment.NewLine;
                strSql = strSql + " account_detail C,branch_master D" + Environment.NewLine;
                strSql = strSql + " where M.IM_id = IT.IT_Id and M.IM_CustId=A.AM_AccId  " + Environment.NewLine;
                strSql = strSql + " and M.IM_CustId = C.AD_AccId  and M.IM_SalesDrAccId = D.BM_AccID " + Environment.NewLine;

                if (EditId != 0)
                {
                    strSql = strSql + " and M.IM_Id = " + EditId + " " + Environment.NewLine;
                }
                else
                {


                    // The year filter is added only when the requested range lies inside the
                    // company year. For example, a range that starts before Company.FromDate skips
                    // it and relies on the date range alone, so rows from several years can
                    // appear.
                    if (((Company.FromDate <= ObjInvoiceFilter.FromDate) && (ObjInvoiceFilter.ToDate <= Company.ToDate)))
                    {
                        strSql = strSql + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";

                    }

                    strSql = strSql + " And  date(M.IM_Date) BETWEEN ('" + FromDate + "') and ('" + ToDate + "')" + Environment.NewLine;
                }
                if (ObjInvoiceFilter.CustId != 0)
                {
                    strSql = strSql + " and M.IM_CustId=" + ObjInvoiceFilter.CustId + "" + Environment.NewLine;
                }
                if (ObjInvoiceFilter.HasteId != 0)
                {
                    strSql = strSql + " and M.IM_HasteId=" + ObjInvoiceFilter.HasteId + "" + Environment.NewLine;
                }
                if (ObjInvoiceFilter.Cust2Id != 0)
                {
                    strSql = strSql + " and M.IM_Cust2Id=" + ObjInvoiceFilter.Cust2Id + "" + Environment.NewLine;
                }
                // DiscSign goes into the SQL text directly, so it must be one of the listed
                // operators after trimming. A negative Discper or any other sign adds no discount
                // filter.
                if (ObjInvoiceFilter.Discper >= 0 && ObjInvoiceFilter.DiscSign != null
                    && new[] { "=", "<", ">", "<=", ">=", "<>", "!=" }.Contains(ObjInvoiceFilter.DiscSign.Trim()))
                {
                    strSql = strSql + " and C.AD_Discount  " + ObjInvoiceFilter.DiscSign + " " + ObjInvoiceFilter.Discper + "" + Environment.NewLine;
                }

                if (ObjInvoiceFilter.AgentId > 0)
                {
                    strSql = strSql + " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId + "" + Environment.NewLine;
                }

                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType != "")
                {
                    strSql = strSql + " and M.IM_Prefix = @InvType" + Environment.NewLine;
                    parameters.Add(new MySqlParameter("@InvType", ObjInvoiceFilter.InvType));
                }

                if (ObjInvoiceFilter.From != null && ObjInvoiceFilter.From != "")
                {
                    strSql = strSql + " and M.IM_From = @FromPlace" + Environment.NewLine;
                    parameters.Add(new MySqlParameter("@FromPlace", ObjInvoiceFilter.From));
                }
                if (ObjInvoiceFilter.To != null && ObjInvoiceFilter.To != "")
                {
                    strSql = strSql + " and M.IM_To = @ToPlace" + Environment.NewLine;
                    parameters.Add(new MySqlParameter("@ToPlace", ObjInvoiceFilter.To));
                }
                if (ObjInvoiceFilter.TruckType != null && ObjInvoiceFilter.TruckType != "")
                {
                    strSql = strSql + " and M.IM_vehicleType = @TruckType" + Environment.NewLine;
                    parameters.Add(new MySqlParameter("@TruckType", ObjInvoiceFilter.TruckType));
                }
                if (ObjInvoiceFilter.Note1 != null && ObjInvoiceFilter.Note1 != "")
                {
                    strSql = strSql + " and M.IM_Note1 = @Note1" + Environment.NewLine;
                    parameters.Add(new MySqlParameter("@Note1", ObjInvoiceFilter.Note1));
                }

                // By for sale register only ignore the record which has suffix as 'SR'
                strSql = strSql + " and M.IM_Suffix != 'SR'  and M.IM_Prefix != 'SR'" + Environment.NewLine;


                // When InvoiceNo is non-empty, the range bounds come from strStartNum and
                // strEndNum, and a null bound is sent as an empty string.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    strSql = strSql + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)" + Environment.NewLine;
                    parameters.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum ?? ""));
                    parameters.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum ?? ""));
                }

                // The literal text "null" selects rows whose IT_Godown is a single space. Other
                // values match as a suffix: "45" matches "A-45" and "145".
                if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo != "")
                {
                    if (ObjInvoiceFilter.LRNo == "null")
                    {
                        strSql = strSql + " and IT.IT_Godown  = ' ' " + Environment.NewLine;
                    }
                    else
                    {

                        strSql = strSql + " and IT.IT_Godown like CONCAT('%', @LRNo)" + Environment.NewLine;
                        parameters.Add(new MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo));
                    }
                }

                if (ObjInvoiceFilter.TransportName != null && ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    // As with LRNo, the text "null" matches a single-space transport, while other
                    // values must match exactly.
                    if (ObjInvoiceFilter.TransportName == "null")
                    {
                        strSql = strSql + " and M.IM_Transport  = ' ' " + Environment.NewLine;
                    }
                    else
                    {
                        strSql = strSql + " and M.IM_Transport = @Transport" + Environment.NewLine;
                        parameters.Add(new MySqlParameter("@Transport", ObjInvoiceFilter.TransportName.ToString()));
                    }

                }


                if (ObjInvoiceFilter.BaleNo != null && ObjInvoiceFilter.BaleNo != "")
                {
                    strSql = strSql + " and M.IM_BaleNo like CONCAT('%', @BaleNo, '%')" + Environment.NewLine;
                    parameters.Add(new MySqlParameter("@BaleNo", ObjInvoiceFilter.BaleNo));
                }

                // Only "Yes" and "No" filter on IM_Charges11Amt. Any other non-null value adds
                // nothing.
                if (ObjInvoiceFilter.TCSFlag != null)
                {
                    if (ObjInvoiceFilter.TCSFlag == "Yes")
                    {
                        strSql = strSql + " and M.IM_Charges11Amt > 0" + Environment.NewLine;
                    }
                    else if (ObjInvoiceFilter.TCSFlag == "No")
                    {
                        strSql = strSql + " and M.IM_Charges11Amt = 0" + Environment.NewLine;
                    }
                }

                //GSTINVOICEMODE
                if (ObjInvoiceFilter.GstInvoiceType != null && ObjInvoiceFilter.GstInvoiceType != "")
                {
                    strSql = strSql + " and M.IM_Remarks3 = @GstInvoiceType" + Environment.NewLine;
                    parameters.Add(new MySqlParameter("@GstInvoiceType", ObjInvoiceFilter.GstInvoiceType));
                }

                // "L" keeps invoices with zero IM_GIGST and "O" keeps those above zero. Other
                // values add no filter.
                if (ObjInvoiceFilter.LocalOutStation != null && ObjInvoiceFilter.LocalOutStation != "")
                {
                    if (ObjInvoiceFilter.LocalOutStation == "L")
                    {
                        strSql = strSql + " and M.IM_GIGST = 0" + Environment.NewLine;
                    }
                    else if (ObjInvoiceFilter.LocalOutStation == "O")
                    {
                        strSql = strSql + " and M.IM_GIGST > 0" + Environment.NewLine;
                    }
                }

                if (ObjInvoiceFilter.DeliveryAt != null)
                {
                    if (ObjInvoiceFilter.DeliveryAt.ToString() != "")
                    {
                        // The text "null" again stands for a single-space value in IM_DeliveryAt,
                        // and the same holds for IM_DeliverdBy below.
                        if (ObjInvoiceFilter.DeliveryAt == "null")
                        {
                            strSql = strSql + " and M.IM_DeliveryAt  = ' ' " + Environment.NewLine;
                        }
                        else
                        {
                            strSql = strSql + " and M.IM_DeliveryAt = @DeliveryAt" + Environment.NewLine;
                            parameters.Add(new MySqlParameter("@DeliveryAt", ObjInvoiceFilter.DeliveryAt.ToString()));
                        }

                    }
                }
                if (ObjInvoiceFilter.DeliveryBy != null)
                {
                    if (ObjInvoiceFilter.DeliveryBy.ToString() != "")
                    {

                        if (ObjInvoiceFilter.DeliveryBy == "null")
                        {
                            strSql = strSql + " and M.IM_DeliverdBy  = ' ' " + Environment.NewLine;
                        }
                        else
                        {
                            strSql = strSql + " and M.IM_DeliverdBy = @DeliveryBy" + Environment.NewLine;
                            parameters.Add(new MySqlParameter("@DeliveryBy", ObjInvoiceFilter.DeliveryBy.ToString()));
                        }
                    }
                }

                // -1 means no lower bound, while 0 is a real bound that still excludes negative
                // bill amounts. AmountTo follows the same rule.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    strSql = strSql + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + "" + Environment.NewLine;
                }

                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    strSql = strSql + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + "" + Environment.NewLine;
                }

                if (ObjInvoiceFilter.CashCredit != null && ObjInvoiceFilter.CashCredit != "")
                {
                    strSql = strSql + " and M.IM_CashCredit = @CashCredit" + Environment.NewLine;
                    parameters.Add(new MySqlParameter("@CashCredit", ObjInvoiceFilter.CashCredit));
                }

                if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City != "")
                {
                    // The text "null" matches customers whose AD_City is a single space.
                    if (ObjInvoiceFilter.City == "null")
                    {
                        strSql = strSql + " and C.AD_City  = ' ' " + Environment.NewLine;
                    }
                    else
                    {
                        strSql = strSql + " and C.AD_City = @City" + Environment.NewLine;
                        parameters.Add(new MySqlParameter("@City", ObjInvoiceFilter.City));
                    }

                }

                // This filter compares against IM_SalesAccId, while the SalesAcc column comes from
                // the join on IM_SalesDrAccId.
                if (ObjInvoiceFilter.SalesId > 0)
                {
                    strSql = strSql + " and M.IM_SalesAccId = '" + ObjInvoiceFilter.SalesId + "'" + Environment.NewLine;
                }
                if (ObjInvoiceFilter.UserId > 0)
                {
                    strSql = strSql + " and M.IM_UserId = '" + ObjInvoiceFilter.UserId + "'" + Environment.NewLine;
                }
            

                // Grouping by IM_Id folds the per-item join rows back into one row per invoice,
                // ordered by date and then IM_InvNo.
                strSql = strSql + "  group by M.IM_Id  " + Environment.NewLine;

                strSql = strSql + " Order by date(M.IM_date), M.IM_InvNo  " + Environment.NewLine;

                strSql = strSql + "    )  A " + Environment.NewLine;


                MySqlDataAdapter MysqlDa = new MySqlDataAdapter(strSql, cn);
                // Only parameters whose placeholders were appended above are in the list, and each
                // is added at most once.
                MysqlDa.SelectCommand.Parameters.AddRange(parameters.ToArray());
                MysqlDa.Fill(dt);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion

        #endregion
    }
}
