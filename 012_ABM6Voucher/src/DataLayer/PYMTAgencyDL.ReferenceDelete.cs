/*
 * Deletes payment-agency vouchers along with their reference rows, and reads payment-agency
 * vouchers for listing. The delete path starts in DeleteBRIBERIO, which removes the voucher rows
 * and cheque details. It then calls Delete_From_reference_Master_TransactionBRIBERIO to reopen the
 * invoice references the payment cleared and drop its own references, and finally recalculates
 * balances for each account the voucher used. A general reference delete for one transaction type
 * works the same way, reopening whatever entries the transaction cleared. Each method takes the
 * shared connection field cn from objCmp, closes its reader before running further commands on it,
 * and shows and logs its own exceptions instead of rethrowing them.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using LorraTor;
using ClassLibrary1;
using Weldano;
using ABM6_reference;

namespace ABM6_Voucher.DataLayer
{
    public partial class PYMTAgencyDL
    {
        /// <summary>
        /// Permanently delete the reference entries of a transaction and reopen the references it cleared.
        /// </summary>
        /// <param name="Id">parameter have the id of the transaction</param>
        /// <param name="strType">parameter have the type of the transaction</param>
        public void Delete_From_reference_Master_Transaction(long Id, string strType)
        {
            try
            {
                // Each reference row of this transaction names an entry it cleared, through
                // R_RefId and R_RefType; those pairs are collected first so the reader can be
                // closed before any update runs.
                string strVRid = "Select * from reference where R_Id=" + Id + " and R_Type = @R_Type";
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmdVRid = new MySqlCommand(strVRid, cn);
                cmdVRid.Parameters.AddWithValue("@R_Type", strType);
                MySqlDataReader drVRid = cmdVRid.ExecuteReader();
                List<AmisysItem> lstRefid = new List<AmisysItem>();
                if (drVRid.HasRows)
                {
                    while (drVRid.Read())
                    {
                        long VRId = Convert.ToInt64(drVRid["R_RefId"].ToString());
                        String VRType = drVRid["R_RefType"].ToString();
                        // The update loop below reads the id back from Value and the type from
                        // Text.
                        AmisysItem itm = new AmisysItem(VRType, VRId);
                        lstRefid.Add(itm);

                    }
                }
                // The reader must be closed here because the updates and deletes below reuse cn,
                // and a MySqlConnection allows only one open reader at a time.
                drVRid.Close();
                for (int i = 0; i < lstRefid.Count; i++)
                {
                    // Setting R_Clear to 'F' reopens each entry this transaction had cleared; when
                    // no reference rows were found, the loop does nothing and only the deletes
                    // run.
                    MySqlCommand cmdInsert = new MySqlCommand("Update reference Set R_Clear='F' where R_Id=" + lstRefid[i].Value + " and R_Type=@R_Type", cn);
                    cmdInsert.Parameters.AddWithValue("@R_Type", lstRefid[i].Text);
                    cmdInsert.ExecuteNonQuery();
                }
                // Both commands are built first and then run in order: reference rows first, then
                // reference_transaction rows.
                MySqlCommand cmd = new MySqlCommand("Delete from reference where R_Id=" + Id + " and R_Type = @R_Type", cn);
                cmd.Parameters.AddWithValue("@R_Type", strType);
                MySqlCommand cmd1 = new MySqlCommand("Delete from reference_transaction where R_Id=" + Id + " and R_Type = @R_Type", cn);
                cmd1.Parameters.AddWithValue("@R_Type", strType);
                cmd.ExecuteNonQuery();
                cmd1.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // The error is shown and logged but not rethrown, so the caller gets no sign of
                // whether the updates and deletes finished.
                LogMessage = string.Format("Err ~ {0} ~  {1}()  :   {2} Source : {3}", this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message, ex.Source);
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletes the PYMT or RCPT voucher with this id, its cheque details and its references,
        /// then recalculates balances for its accounts. Returns 1 when every step ran and 0 if one
        /// threw. The reference step catches its own errors, so a failure inside it still yields 1.
        /// </summary>
        public int DeleteBRIBERIO(long id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string sql = "select *  from vouchers where V_Id=" + id + " and V_EntryType in ('PYMT','RCPT')";
                MySqlCommand cmd13 = new MySqlCommand(sql, cn);
                // Holds the account id of each voucher row in read order; slots fill from index 0
                // without gaps, so the first null marks the end of the list.
                string[] strValues = new string[100];
                MySqlDataReader dr13 = cmd13.ExecuteReader();
                int valueCount = 0;
                while (dr13.Read())
                {
                    long accid = Convert.ToInt64(dr13["V_AccId"].ToString());
                    strValues[valueCount] = accid.ToString();
                    valueCount++;

                }

                sql = "Delete from vouchers where V_Id=" + id + " and V_EntryType in ('PYMT','RCPT')";
                // dr13 is closed before the connection is taken again for the deletes.
                dr13.Close();
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand(sql, cn);
                cmd.ExecuteNonQuery();

                // Cheque details are removed under PYMT, GR and PYMTC, which is a different type
                // list from the voucher delete above.
                sql = "delete from reference_details where RD_Id = " + id + " And RD_Type in ('PYMT','GR','PYMTC')";
                MySqlCommand cmd1 = new MySqlCommand(sql, cn);
                cmd1.ExecuteNonQuery();

                // The type list is passed as ready-quoted SQL text because the callee splices it
                // straight into IN (...).
                Delete_From_reference_Master_TransactionBRIBERIO(id, "'PYMT','RCPT'");

                // Balances are recalculated only after all deletes have run. An account that
                // appears on several rows is recalculated once per row: for rows with accounts 5,
                // 12, 5 the calls go 5, 12, 5, and the loop stops at the null in slot 3.
                for (int i = 0; i < strValues.Length; i++)
                {
                    if (strValues[i] != null)
                    {
                        long accountId1 = long.Parse(strValues[i].ToString());
                        ABM6_Account.UpdateOP.UpdateopeningClosing_Transaction(accountId1, objCmp, oGlobal, ObjAmiDL);
                    }
                    else
                    {
                        break;
                    }
                }


                return 1;
            }
            catch (Exception ex)
            {
                LogMessage = string.Format("Err ~ {0} ~  {1}()  :   {2} Source : {3}", this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message, ex.Source);
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Reopens the IS and IC entries a payment cleared, deletes the payment's reference rows
        /// for the types in strType, and then hands the reopened list to
        /// Update_NetAmountIn_invoice_masterForBRIBERIO. strType must be comma-separated quoted SQL
        /// literals such as 'PYMT','RCPT'.
        /// </summary>
        public void Delete_From_reference_Master_TransactionBRIBERIO(long Id, string strType)
        {
            try
            {
                // Only PYMT rows are read, whatever strType holds, so only a payment's references
                // are reopened; RCPT rows are still deleted below without reopening anything.
                string strVRid = "Select * from reference where R_Id=" + Id + " and R_Type in ('PYMT')";
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmdVRid = new MySqlCommand(strVRid, cn);
                MySqlDataReader drVRid = cmdVRid.ExecuteReader();
                List<referenceM> lstRefid = new List<referenceM>();
                if (drVRid.HasRows)
                {
                    while (drVRid.Read())
                    {
                        // Only R_RefId is set on each referenceM; the type of the rows to reopen
                        // is fixed to IS or IC in the update.
                        referenceM itm = new referenceM(objCmp, oGlobal);
                        itm.RefId__R_RefId = Convert.ToInt64(drVRid["R_RefId"].ToString());
                        lstRefid.Add(itm);

                    }
                }
                drVRid.Close();
                for (int i = 0; i < lstRefid.Count; i++)
                {
                    MySqlCommand cmdInsert = new MySqlCommand("Update reference Set R_Clear='F' where R_Id=" + lstRefid[i].RefId__R_RefId + " and R_Type in ('IS','IC')", cn);
                    cmdInsert.ExecuteNonQuery();
                }
                MySqlCommand cmd = new MySqlCommand("Delete from reference where R_Id=" + Id + " and R_Type in (" + strType + ")", cn);
                MySqlCommand cmd1 = new MySqlCommand("Delete from reference_transaction where R_Id=" + Id + " and R_Type in (" + strType + ")", cn);
                cmd.ExecuteNonQuery();
                cmd1.ExecuteNonQuery();

                // The list is passed by ref, so the callee can replace it; nothing here reads it
                // afterwards.
                Update_NetAmountIn_invoice_masterForBRIBERIO(ref lstRefid, 0);
            }
            catch (Exception ex)
            {
                LogMessage = string.Format("Err ~ {0} ~  {1}()  :   {2} Source : {3}", this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message, ex.Source);
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns one Payment per PAYMENT voucher row with serial 9 that passes the filters,
        /// ordered by date and voucher number. Returns null on error, so callers must check for
        /// null as well as for an empty list. A filter is off when its id is zero or less, when
        /// either voucher number or the cheque number is empty, when either date is null, or when
        /// DeliverFlag is anything other than T or F.
        /// </summary>
        public List<Payment> ReadAllAgency_180620(string SDate, string EDate, int CashBankId, int CustomerId, string strStartNum, string strEndNum, long UserId, int CustomerId2, string Chqno, string DeliverFlag)
        {

            MySqlDataReader dr = null;
            try
            {
                List<Payment> lstpayment = new List<Payment>();
                cn = objCmp.ConnectForReader(0);
                string sql = "";

                sql += "  select * from ( ";
                // BankId, BankName: the cash/bank account, the voucher's row with serial 1.
                sql += " select V.*,AM.AM_AccName AccName, (select C.V_AccId from vouchers C where C.V_Id = V.V_Id and C.V_EntryType = V.V_EntryType and C.V_SrNo = 1 limit 1) BankId,"
                    + " (select CM.AM_AccName from vouchers C, account_master CM where C.V_Id = V.V_Id and C.V_EntryType = V.V_EntryType and C.V_SrNo = 1 and CM.AM_AccId = C.V_AccId limit 1) BankName  from vouchers V ,account_master AM ";
                if (CashBankId > 0)
                {
                    // B is a second alias of vouchers, used to keep only vouchers whose serial 1
                    // or 8 row posts to the chosen cash/bank account.
                    sql += ", vouchers B  ";
                }
                sql += "  where V.v_type='PAYMENT' and V.v_srno=9 and V.V_AccId = AM.AM_AccId ";
                if (CashBankId > 0)
                {
                    sql = sql + "  and  B.v_type='PAYMENT' and B.v_srno in (1,8) and V.V_Id = B.V_Id and B.V_AccId = " + CashBankId + "";
                }
                if (strStartNum != "" && strEndNum != "")
                {
                    sql = sql + " and V.V_VchNo between  (@StartNum) and (@EndNum)  ";
                }
                if (CustomerId > 0)
                {
                    sql = sql + " and V.V_AccId = " + CustomerId + "";
                }
                if (UserId > 0)
                {
                    sql = sql + " and V.V_UserId = " + UserId + "  ";
                }
                if ((SDate != null) && (EDate != null))
                {
                    // When the whole date range lies inside the company's financial year, V_Year
                    // must also equal the current year; a range reaching outside it is filtered by
                    // date alone. SDate and EDate are parsed with Convert.ToDateTime, so they must
                    // be text it can read.
                    if ((Company.FromDate <= Convert.ToDateTime(SDate)) && (Convert.ToDateTime(EDate) <= Company.ToDate))
                    {
                        sql = sql + " And V.V_Year = @CurrentYear ";
                    }
                    sql = sql + " and V.V_Date BETWEEN   (@SDate) AND  ( @EDate) ";
                }
                if (DeliverFlag == "T")
                {
                    sql += " and V.V_Extra3 ='T'  ";
                }
                else if (DeliverFlag == "F")
                {
                    // In SQL, != 'T' is not true for NULL, so rows whose V_Extra3 is NULL are left
                    // out under F as well as under T.
                    sql += " and V.V_Extra3 !='T'  ";
                }

                sql += "  order by V.V_Date, V.V_VchNo )M ";

                // Cheque number, date and drawn-on values are grouped per voucher, so a payment
                // with two cheques gets comma-separated lists such as 101,102 in ChqNo. The left
                // join keeps vouchers with no cheque row, and those get NULL in these columns.
                sql += "  left join    (select RD_Id,Group_Concat(RD_ChqNo) ChqNo,Group_Concat(date(Rd_Date)) ChqDate,Group_Concat(RD_DrawnOn) DrawnOn,RD_Type from reference_details where  RD_Type = 'PYMT' group by RD_Id) D ";
                sql += "  on M.V_Id = D.RD_Id and M.V_EntryType = D.RD_Type";

                // The inner join keeps only vouchers that have a PYMT reference row for
                // CustomerId2; grouping by R_Id gives one row per voucher, so payments are not
                // repeated.
                if (CustomerId2 > 0)
                {
                    sql += "   JOIN    ";
                    sql += "   (select R_Id,R_Type from  reference";
                    sql = sql + "  where R_Type ='PYMT' and R_Acc2Id = " + CustomerId2 + "";
                    sql += "     Group by R_Id)A ON  M.V_Id =  A.R_Id  AND  M.V_EntryType = A.R_Type ";
                }

                if (Chqno != "")
                {
                    // With no GROUP BY in the outer query, MySQL applies HAVING as a plain filter
                    // on the joined rows; it matches the search text anywhere in the concatenated
                    // cheque list.
                    sql = sql + "  Having D.ChqNo like @ChqNo  ";
                }

                sql += "  order by M.V_Date, M.V_VchNo";
                MySqlCommand command = new MySqlCommand(sql, cn);
                // Every parameter is bound on each call, while the SQL text refers only to those
                // its filters added.
                command.Parameters.AddWithValue("@StartNum", strStartNum);
                command.Parameters.AddWithValue("@EndNum", strEndNum);
                command.Parameters.AddWithValue("@CurrentYear", objCmp.CurrentYear);
                command.Parameters.AddWithValue("@SDate", SDate);
                command.Parameters.AddWithValue("@EDate", EDate);
                command.Parameters.AddWithValue("@ChqNo", "%" + Chqno + "%");
                dr = command.ExecuteReader();
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        Payment objpayment = new Payment();
                        objpayment.ID__V_Id = Convert.ToInt64(dr["V_Id"].ToString());
                        objpayment.MacId__V_MacId = Convert.ToInt32(dr["V_MacId"].ToString());
                        objpayment.RecordId__V_RecId = Convert.ToInt32(dr["V_RecId"].ToString());
                        objpayment.UserId__V_UserId = Convert.ToInt32(dr["V_UserId"].ToString());
                        objpayment.Year__V_Year = dr["V_Year"].ToString();
                        // Serial number, account, amount and sign are set to fixed values rather
                        // than read; the row's own account and amount go to SupplierAccountId and
                        // SupplierAmount below.
                        objpayment.SerialNumber__V_SrNo = 0;
                        if (dr["V_Date"] != null && dr["V_Date"].ToString() != "")
                        {
                            objpayment.VoucherDate__V_Date = Convert.ToDateTime(dr["V_Date"].ToString());
                        }
                        objpayment.AccountId__V_AccId = 0;
                        objpayment.Amount__V_Amt = 0;
                        objpayment.AmountSign__V_Sign = "A";
                        objpayment.RefNo__V_RefNo = dr["V_RefNo"].ToString();
                        objpayment.RefType__V_RefType = dr["V_RefType"].ToString();
                        objpayment.Remarks__V_Remarks = dr["V_Remarks"].ToString();
                        objpayment.Extra3__V_Extra3 = dr["V_Extra3"].ToString();
                        objpayment.VoucherType__V_Type = dr["V_Type"].ToString();
                        objpayment.Prefix__V_Prefix = dr["V_Prefix"].ToString();
                        objpayment.Suffix__V_Suffix = dr["V_Suffix"].ToString();
                        objpayment.VchNo__V_VchNo = Convert.ToInt32(dr["V_VchNo"].ToString());
                        objpayment.VoucherNo__V_VoucherNo = dr["V_VoucherNo"].ToString();
                        objpayment.OrderId__V_OrderId = Convert.ToInt64(dr["V_OrderId"].ToString());
                        objpayment.SupplierAccountId = Convert.ToInt64(dr["V_AccId"].ToString());
                        objpayment.SupplierAccountName = dr["AccName"].ToString();
                        objpayment.CustomerAccountId = Convert.ToInt64(dr["V_Acc2Id"].ToString());
                        // The customer name is looked up only when the company INI has
                        // CustomerSave set to T under PaymentAgencyNew; the default read is F, so
                        // otherwise CustName stays unset.
                        if (ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "PaymentAgencyNew", "CustomerSave", "F") == "T")
                        {
                            objpayment.CustName = GetName(objpayment.CustomerAccountId);
                        }
                        objpayment.SupplierAmount = Convert.ToDouble(dr["V_Amt"].ToString());
                        // BankId is NULL when the voucher has no serial 1 row, and 0 is stored in
                        // that case.
                        objpayment.CashBankAccountId = dr["BankId"] is DBNull ? 0 : Convert.ToInt64(dr["BankId"]);
                        objpayment.CashBankAccountName = dr["BankName"].ToString();
                        if (dr["ChqNo"] != null && dr["ChqNo"].ToString() != "")
                        {
                            objpayment.ChqNo__V_ChqNo = dr["ChqNo"].ToString();
                        }
                        else
                        {
                            objpayment.ChqNo__V_ChqNo = "";
                        }
                        if (dr["ChqDate"] != null && dr["ChqDate"].ToString() != "")
                        {
                            // The cheque date list is stored in the Branch field.
                            objpayment.Branch__V_Branch = dr["ChqDate"].ToString();
                        }
                        else
                        {
                            objpayment.Branch__V_Branch = "";
                        }
                        if (dr["DrawnOn"] != null && dr["DrawnOn"].ToString() != "")
                        {
                            objpayment.DrawnOn__V_DrawnOn = dr["DrawnOn"].ToString();
                        }
                        else
                        {
                            objpayment.DrawnOn__V_DrawnOn = "";
                        }

                        string RefIds = "";
                        string RefIdsSupp = "";
                        double RefAmt = 0;
                        // GetAgainstInv returns the invoice numbers and fills the reference amount
                        // and the two id lists through its ref arguments.
                        objpayment.Invno = GetAgainstInv(objpayment.ID__V_Id, objpayment.VoucherNo__V_VoucherNo.ToString(), ref RefAmt, ref RefIds, ref RefIdsSupp);

                        double CashAmt = 0;
                        double Account2Amt = 0;
                        double Account3Amt = 0;
                        double Account4Amt = 0;
                        double Account5Amt = 0;
                        double Account6Amt = 0;
                        double Account7Amt = 0;
                        double Account9Amt = 0;
                        double Account10Amt = 0;
                        // GetDiscAmount returns the cash/bank amount and fills the other amounts
                        // through ref arguments. CashAmt is the seventh ref argument, after
                        // Account7Amt, so the order must match its signature.
                        double CashBankAmount = GetDiscAmount(objpayment.ID__V_Id, ref Account2Amt, ref Account3Amt, ref Account4Amt, ref Account5Amt, ref Account6Amt, ref Account7Amt, ref CashAmt, ref Account9Amt, ref Account10Amt);
                        objpayment.CashBankAmount = CashBankAmount;
                        objpayment.CashAmt = CashAmt;

                        objpayment.Account2Amt = Account2Amt;
                        objpayment.Account3Amt = Account3Amt;
                        objpayment.Account4Amt = Account4Amt;
                        objpayment.Account5Amt = Account5Amt;
                        objpayment.Account6Amt = Account6Amt;
                        objpayment.Account7Amt = Account7Amt;
                        objpayment.Account9Amt = Account9Amt;
                        objpayment.Account10Amt = Account10Amt;
                      
                        objpayment.RefAmt = RefAmt;
                        objpayment.RefIds = RefIds;
                        objpayment.RefIdsSupp = RefIdsSupp;
                        
                        lstpayment.Add(objpayment);
                    }
                }
                dr.Close();
                return lstpayment;
            }
            catch (Exception ex)
            {
                LogMessage = string.Format("Err ~ {0} ~  {1}()  :   {2} Source : {3}", this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message, ex.Source);
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // The reader is also closed here when the exception came after it opened; the null
                // return tells the caller the read failed.
                if (dr != null) dr.Close();
                return null;
            }
        }
    }
}
