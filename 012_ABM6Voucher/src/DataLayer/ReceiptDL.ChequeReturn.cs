/*
 * Removes the supporting database rows of receipt vouchers and reads receipt vouchers back as
 * combined Receipt objects. Each voucher is a group of rows in the vouchers table that share V_Id
 * and are told apart by V_SrNo: row 9 carries the customer, row 1 the cash or bank account, and
 * rows 2 to 7 further amounts. The delete methods collect the affected account ids first, then
 * remove or rewrite rows, then clear the reference links, and last recompute opening and closing
 * balances for each collected account. Every method reports an error through a message box and the
 * exception log and returns 0, null or nothing instead of throwing, and each one takes a fresh
 * connection from objCmp into the shared field cn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using Weldano;

namespace ABM6_Voucher.DataLayer
{
    public partial class ReceiptDL
    {
         #region [RetriveChqueReturn]
        /// <summary>
        /// Sets V_extra2 back to 'F' on every RCPT row of the voucher, undoing the 'T' flag that
        /// Delete_ChqueReturn sets. Returns 1 on success and 0 after logging an error.
        /// </summary>
        public int RetriveChqueReturn(long id)
        {
            try
            {
                // Only the flag changes: rows that Delete_ChqueReturn removed and amounts it
                // rewrote stay as they are.
                string sQry = "update  vouchers set V_extra2 = 'F' where V_Id=" + id + " and V_EntryType='RCPT' ";
                cn = objCmp.ConnectForReader();
                MySqlCommand myCmd = new MySqlCommand(sQry, cn);

                myCmd.ExecuteNonQuery();                
                return 1;
            }
            catch (Exception ex)
            {
                // The log text holds the class name, the method name, the exception message and
                // its source. The user sees it before it is written to the exception log.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        #endregion

        #region [Delete]
        /// <summary>
        /// Collapses an RCPT voucher to its rows 1 and 9, sets both to the row 1 amount, and marks
        /// them with V_extra2 = 'T'. It then updates on-account and invoice net amounts, releases
        /// the reference links and recomputes each touched account's balances. Returns 1, or 0 if
        /// any step throws.
        /// </summary>
        public int Delete_ChqueReturn(long id)
        {
            try
            {
                    // Holds the row 1 (cash or bank) amount. It stays 0 if the voucher has no row
                    // 1, and then the update below writes 0 into rows 1 and 9.
                    double A = 0;
                    cn = objCmp.ConnectForReader();
                    string MyQry = "select *  from vouchers where V_Id=" + id + " and V_EntryType in ('RCPT')";
                    MySqlCommand myCmd = new MySqlCommand(MyQry, cn);
                    // Holds up to ten account ids, one per voucher row, in read order. The balance
                    // loop at the end stops at the first empty slot.
                    string[] arr = new string[10];
                    MySqlDataReader rs = myCmd.ExecuteReader();
                    int i = 0;
                    while (rs.Read())
                    {
                        Int64 acid = System.Convert.ToInt64(rs["V_AccId"].ToString());
                       // V_SrNo is compared as text, so only a value that prints exactly as "1"
                       // selects the cash or bank amount.
                       if (rs["V_Srno"].ToString() == "1")
                        {
                          A = System.Convert.ToDouble(rs["V_Amt"].ToString());
                        }
                        arr[i] = acid.ToString();
                        i++;
                    }
                    // The reader is closed before any other command runs, because a
                    // MySqlConnection allows only one open reader at a time.
                    rs.Close();

                    // Removes every row except the cash/bank row (1) and the customer row (9).
                    // This drops the rows for amounts 2 to 7.
                    string sQry = "Delete from vouchers where V_Id=" + id + " and V_EntryType='RCPT' and V_SrNo Not in (1,9)";
                    cn = objCmp.ConnectForReader();

                    MySqlCommand myCmd1 = new MySqlCommand(sQry, cn);
                    myCmd1.ExecuteNonQuery();

                    // Both remaining rows get the row 1 amount. Example: row 1 = 5000, row 9 =
                    // 4800 and row 4 = 200. After the delete above and this update, rows 1 and 9
                    // both read 5000 and row 4 is gone.
                    sQry = "update  vouchers set V_Amt = "+A+" ,V_extra2 = 'T' where V_Id=" + id + " and V_EntryType='RCPT' and V_SrNo  in (1,9)";
                    cn = objCmp.ConnectForReader();
                    myCmd1 = new MySqlCommand(sQry, cn);
                    myCmd1.ExecuteNonQuery();


                    // These run after the voucher rows have been rewritten, so they see the
                    // collapsed voucher. The reference cleanup logs its own errors and does not
                    // throw, so this method can still return 1 after a failure there.
                    Update_OnAccount(id, "RCPT");
                    Update_NetAmountIn_invoice_master_Edit(id, "Delete");

                    Delete_From_reference_Master_Transaction(id, "RCPT");

                    // Balances are recomputed for every account the voucher touched, including
                    // accounts whose rows were just deleted.
                    for (int j = 0; j < arr.Length; j++)
                    {
                        if (arr[j] != null)
                        {
                            Int64 acid = Int64.Parse(arr[j].ToString());
                            ABM6_Account.UpdateOP.UpdateopeningClosing_Transaction(acid, objCmp, oGlobal, ObjAmiDL);
                        }
                        else
                            break;
                    }
                    return 1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        #endregion

        #region [Delete_ForCom]
        /// <summary>
        /// Deletes an RCPTC voucher together with the bank receipt records it points to. Its rows
        /// of type BANKRCPT name u_reciept_transaction and u_reciept_master records through
        /// V_RefNo. Returns 1, or 0 after logging an error.
        /// </summary>
        public int Delete_ForCom(long id)
        {
            try
            {                

                cn = objCmp.ConnectForReader();
                // Only transaction rows that match both this voucher id and one of the voucher's
                // BANKRCPT references are removed. The subquery needs the vouchers rows, so they
                // must still exist at this point.
                string sQry = "delete from u_reciept_transaction where RT_VoucherId = "+id+" and "+
                                " RT_Id in (select V_RefNo from vouchers where V_Id=" + id + " "+
                                " and V_EntryType='RCPTC' and V_RefType ='BANKRCPT' );";
                MySqlCommand myCmd1 = new MySqlCommand(sQry, cn);
                myCmd1.ExecuteNonQuery();

                #region [CheckOtherItem]
                //  Delete data from u_reciept_master if all u_reciept_transaction Rows are deleted 
                sQry = "select count(*) from u_reciept_transaction where RT_Id in " +
                                " (select V_RefNo from vouchers where V_Id=" + id + " "+
                                " and V_EntryType='RCPTC' and V_RefType ='BANKRCPT' );";
                cn = objCmp.ConnectForReader();
                myCmd1 = new MySqlCommand(sQry, cn);
                // Counts the transaction rows still left under the same references, which decides
                // whether the master is deleted or re-totalled.
                int count = Int32.Parse(myCmd1.ExecuteScalar().ToString());
                if (count == 0)
                {
                    // No transaction rows are left, so the matching master record is removed as
                    // well.
                    cn = objCmp.ConnectForReader(1);
                    sQry = sQry = "delete from u_reciept_master where " + 
                                        "  RM_Id in (select V_RefNo from vouchers where V_Id=" + id + " "+
                                        " and V_EntryType='RCPTC' and V_RefType ='BANKRCPT' );";
                    myCmd1 = new MySqlCommand(sQry, cn);
                    myCmd1.ExecuteNonQuery();
                }
                else
                {
                    // Some transaction rows remain, so the master total is rebuilt from their sum.
                    // Example: the master had lines of 300 and 200, and this voucher removed the
                    // 300. The sum is 200, which becomes RM_TotalAmt.
                    sQry = "select sum(RT_Amt) Amt from u_reciept_transaction where RT_Id in " +
                                " (select V_RefNo from vouchers where V_Id=" + id + " " +
                                " and V_EntryType='RCPTC' and V_RefType ='BANKRCPT' );";
                    cn = objCmp.ConnectForReader(1);
                    MySqlCommand cmd = new MySqlCommand(sQry, cn);
                    MySqlDataReader dr = cmd.ExecuteReader();
                    double Amt = 0;
                    string str = "";
                    if (dr.HasRows)
                    {
                        dr.Read();
                        // SUM yields NULL when it finds no rows. In that case Amt stays 0 and the
                        // amount in words stays empty.
                        if (dr["Amt"] != null && dr["Amt"].ToString() != "")
                        {
                            Amt = Convert.ToDouble(dr["Amt"].ToString());
                            str = Weldano.AmiGridView.CurrencyToWord(Amt, "");
                        }
                    }
                    // The amount in words is bound as a parameter. The numeric total is put
                    // directly into the SQL text.
                    sQry = sQry = "update u_reciept_master set RM_TotalAmt = " + Amt + ",RM_AmtInWords = @AmtInWords "+
                                        " where " +
                                         "  RM_Id in (select V_RefNo from vouchers where V_Id=" + id + " " +
                                        " and V_EntryType='RCPTC' and V_RefType ='BANKRCPT' );";
                    cn = objCmp.ConnectForReader(1);
                    myCmd1 = new MySqlCommand(sQry, cn);
                    myCmd1.Parameters.AddWithValue("@AmtInWords", str);
                    myCmd1.ExecuteNonQuery();
                }
                #endregion

                #region [for voucher]
                // Account ids are read before the rows are deleted, so that their balances can be
                // recomputed afterwards. As in Delete_ChqueReturn, the ten-slot array expects at
                // most ten rows.
                cn = objCmp.ConnectForReader();
                string MyQry = "select *  from vouchers where V_Id=" + id + " and V_EntryType in ('RCPTC')";
                MySqlCommand myCmd = new MySqlCommand(MyQry, cn);
                string[] arr = new string[10];
                MySqlDataReader rs = myCmd.ExecuteReader();
                int i = 0;
                while (rs.Read())
                {
                    Int64 acid = System.Convert.ToInt64(rs["V_AccId"].ToString());


                    arr[i] = acid.ToString();
                    i++;
                }
                rs.Close();

                //delet voucher
                cn = objCmp.ConnectForReader(1);
                // This must run after the u_reciept steps above, because their subqueries find the
                // receipt records through these vouchers rows.
                sQry = "Delete from vouchers where V_Id=" + id + " and V_EntryType='RCPTC'";
                myCmd1 = new MySqlCommand(sQry, cn);
                myCmd1.ExecuteNonQuery();

                // delete references
                Delete_From_reference_Master_Transaction_ForComm(id, "RCPTC");
                // Recomputes opening and closing balances for each collected account, stopping at
                // the first unused slot.
                for (int j = 0; j < arr.Length; j++)
                {
                    if (arr[j] != null)
                    {
                        Int64 acid = Int64.Parse(arr[j].ToString());
                        ABM6_Account.UpdateOP.UpdateopeningClosing_Transaction(acid, objCmp, oGlobal, ObjAmiDL);
                    }
                    else
                        break;
                }
                #endregion

                return 1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        #endregion

        #region [Delete_From_reference_Master_Transaction]
        /// <summary>
        /// Undoes the settlement links of one voucher. Each reference row with this R_Id and R_Type
        /// points, through R_RefId and R_RefType, at another reference row. Those target rows are
        /// set back to not cleared, and then this voucher's own reference and reference_transaction
        /// rows are deleted.
        /// </summary>
        public void Delete_From_reference_Master_Transaction(long Id, string strType)
        {
            try
            {
                //Update reference Master table Flag = false 
                string sQry1 = "Select * from reference where R_Id=" + Id + " and R_Type=@Type";

                cn = objCmp.ConnectForReader();

                MySqlCommand myCmd1 = new MySqlCommand(sQry1, cn);
                myCmd1.Parameters.AddWithValue("@Type", strType);

                MySqlDataReader rs1 = myCmd1.ExecuteReader();

                // Each item pairs the target's R_RefType (Text) with its R_RefId (Value). The
                // pairs are gathered first so the reader can be closed before the updates run on
                // the same connection.
                List<AmisysItem> arr = new List<AmisysItem>();
                if (rs1.HasRows)
                {
                    while (rs1.Read())
                    {
                        long Refid = Convert.ToInt64(rs1["R_RefId"].ToString());
                        string RefType = rs1["R_RefType"].ToString();
                        AmisysItem oitem = new AmisysItem(RefType, Refid);
                        arr.Add(oitem);
                    }
                }
                rs1.Close();

                for (int i = 0; i < arr.Count; i++)
                {
                    // Targets marked R_ManualClear = 'T' keep their clear flag. Any other target
                    // is reset to 'F'.
                    String sQry = "Update reference Set R_Clear='F' where  R_ManualClear != 'T' AND R_Id=" + arr[i].Value + " and R_Type=@Type";
                    MySqlCommand myCmd = new MySqlCommand(sQry, cn);
                    myCmd.Parameters.AddWithValue("@Type", arr[i].Text);
                    myCmd.ExecuteNonQuery();
                }
                
                // Both deletes match on the same id and type. Here they run only after every
                // target has been reset.
                String sQry11 = "Delete from reference where R_Id=" + Id + " and R_Type=@Type";
                MySqlCommand myCmd11 = new MySqlCommand(sQry11, cn);
                myCmd11.Parameters.AddWithValue("@Type", strType);
                String sQry22 = "Delete from reference_transaction where R_Id=" + Id + " and R_Type=@Type";
                MySqlCommand myCmd22 = new MySqlCommand(sQry22, cn);
                myCmd22.Parameters.AddWithValue("@Type", strType);
                myCmd11.ExecuteNonQuery();
                myCmd22.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                // The error is logged and shown but not rethrown, so the caller goes on as if this
                // step had succeeded.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region [Delete_From_reference_Master_Transaction_ForComm]
        /// <summary>
        /// Works the same way as Delete_From_reference_Master_Transaction, with two differences: it
        /// resets R_Clear on every target without checking R_ManualClear, and it opens a
        /// ConnectForReader(1) connection for each update.
        /// </summary>
        public void Delete_From_reference_Master_Transaction_ForComm(long Id, string strType)
        {
            try
            {
                //Update reference Master table Flag = false 
                string sQry1 = "Select * from reference where R_Id=" + Id + " and R_Type=@Type";

                cn = objCmp.ConnectForReader();

                MySqlCommand myCmd1 = new MySqlCommand(sQry1, cn);
                myCmd1.Parameters.AddWithValue("@Type", strType);

                MySqlDataReader rs1 = myCmd1.ExecuteReader();

                List<AmisysItem> arr = new List<AmisysItem>();
                if (rs1.HasRows)
                {
                    while (rs1.Read())
                    {
                        long Refid = Convert.ToInt64(rs1["R_RefId"].ToString());
                        string RefType = rs1["R_RefType"].ToString();
                        AmisysItem oitem = new AmisysItem(RefType, Refid);
                        arr.Add(oitem);
                    }
                }
                rs1.Close();
              
                for (int i = 0; i < arr.Count; i++)
                {
                    // cn is replaced on each pass, so the two deletes below run on whichever
                    // connection the last pass opened, or on the reader connection if there were
                    // no targets.
                    cn = objCmp.ConnectForReader(1);
                    String sQry = "Update reference Set R_Clear='F' where R_Id=" + arr[i].Value + " and R_Type=@Type";
                    MySqlCommand myCmd = new MySqlCommand(sQry, cn);
                    myCmd.Parameters.AddWithValue("@Type", arr[i].Text);
                    myCmd.ExecuteNonQuery();
                }

              
                String sQry11 = "Delete from reference where R_Id=" + Id + " and R_Type=@Type";
                MySqlCommand myCmd11 = new MySqlCommand(sQry11, cn);
                myCmd11.Parameters.AddWithValue("@Type", strType);
                String sQry22 = "Delete from reference_transaction where R_Id=" + Id + " and R_Type=@Type";
                MySqlCommand myCmd22 = new MySqlCommand(sQry22, cn);
                myCmd22.Parameters.AddWithValue("@Type", strType);
                myCmd11.ExecuteNonQuery();
                myCmd22.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        
        #region [ReadALL]

        /// <summary>
        /// Lists receipt vouchers as Receipt objects, with filters for date range, cash or bank
        /// account, customer and voucher number. A filter is applied only when its id is above 0,
        /// or when both dates are given. Returns null after logging an error.
        /// </summary>
        public List<Receipt> ReadAllAgency(string SDate, string EDate, int CashBankId, int CustomerId, int InvNo)
        {
            try
            {
                List<Receipt> oList = new List<Receipt>();

                cn = objCmp.ConnectForReader();

                string stqry;
                stqry = "";

                // Builds one row per voucher from row 9 (A), row 1 (B) and rows 2 to 7 (C to H).
                // Two copies of account_master supply the customer and bank names.
                stqry = "Select A.*,B.BankId, B.BankAmt,B.BankSign,C.GRAmt,D.RDAmt,E.DiscAmt,F.CDAmt,G.BroAmt,H.IntAmt,  AM.AM_AccName CustName,AM2.AM_AccName BankName from";
                stqry += " (select * from vouchers where v_type='Receipt' and v_srno=9) A, ";
                // With a cash or bank id, only vouchers whose row 1 uses that account survive the
                // join.
                if (CashBankId > 0)
                {
                    stqry += " (select V_Id, V_AccId BankId, V_Amt BankAmt,V_Sign BankSign, V_Type from vouchers where v_type='Receipt'  and V_AccId = " + CashBankId + " and v_srno=1) B,";
                }
                else stqry += " (select V_Id, V_AccId BankId, V_Amt BankAmt,V_Sign BankSign, V_Type from vouchers where v_type='Receipt' and v_srno=1) B,";

                stqry += "(select V_Id,  V_Amt GRAmt, V_Type from vouchers where v_type='Receipt' and v_srno=2) C,";
                stqry += "(select V_Id,  V_Amt RDAmt, V_Type from vouchers where v_type='Receipt' and v_srno=3) D,";
                stqry += "(select V_Id,  V_Amt DiscAmt, V_Type from vouchers where v_type='Receipt' and v_srno=4) E,";
                stqry += "(select V_Id,  V_Amt CDAmt, V_Type from vouchers where v_type='Receipt' and v_srno=5) F,";
                stqry += "(select V_Id,  V_Amt BroAmt, V_Type from vouchers where v_type='Receipt' and v_srno=6) G,";
                stqry += "(select V_Id,  V_Amt IntAmt, V_Type from vouchers where v_type='Receipt' and v_srno=7) H,";
                stqry += " account_master AM , ";
                stqry += " account_master AM2 ";
                // All of these are inner joins, so a voucher that lacks any of rows 1 to 7 or 9,
                // or whose account ids have no account_master entry, is left out of the list.
                stqry += " where A.V_Id= B.V_Id ";
                stqry += " and A.V_Id= C.V_Id ";
                stqry += " and A.V_Id= D.V_Id ";
                stqry += " and A.V_Id= E.V_Id ";
                stqry += " and A.V_Id= F.V_Id ";
                stqry += " and A.V_Id= G.V_Id ";
                stqry += " and A.V_Id= H.V_Id ";
                stqry += " and A.V_Type=B.V_Type ";
                stqry += " And A.V_AccId=AM.AM_AccId";
                stqry += " ANd B.BankId=AM2.Am_AccId";

                if (InvNo > 0)
                {
                    stqry += " and A.V_VchNo = " + InvNo;
                }
                if (CustomerId > 0)
                {
                    stqry += " and A.V_AccId = " + CustomerId;
                }
                if (SDate != null && EDate != null)
                {
                    // The year filter is added only when the whole requested range lies inside the
                    // company's FromDate to ToDate period.
                    if (LorraTor.Company.FromDate <= Convert.ToDateTime(SDate) && Convert.ToDateTime(EDate) <= LorraTor.Company.ToDate)
                    {
                        stqry += " And A.V_Year = @Year ";
                    }
                    // Rows are sorted by voucher number only when a date range is given.
                    stqry = stqry + " and A.V_Date BETWEEN   (@SDate) AND  ( @EDate) order by A.V_VchNo";
                }
                        
                MySqlCommand myCmd = new MySqlCommand(stqry, cn);
                // @Year is bound whenever both dates are present, even if the year condition was
                // not added to the query.
                if (SDate != null && EDate != null)
                {
                    myCmd.Parameters.AddWithValue("@Year", Convert.ToString(objCmp.CurrentYear));
                    myCmd.Parameters.AddWithValue("@SDate", SDate);
                    myCmd.Parameters.AddWithValue("@EDate", EDate);
                }

                MySqlDataReader rs = myCmd.ExecuteReader();

                if (rs.HasRows == true)
                {
                    while (rs.Read())
                    {
                        Receipt obj = new Receipt();

                        obj.ID__V_Id = System.Convert.ToInt64(rs["V_Id"].ToString());
                        obj.MacId__V_MacId = System.Convert.ToInt32(rs["V_MacId"].ToString());
                        obj.RecordId__V_RecId = System.Convert.ToInt32(rs["V_RecId"].ToString());
                        // The combined receipt has no single serial number, account or amount, so
                        // these are set to 0, 0 and "A". The real values go into the Customer and
                        // CashBank fields below.
                        obj.SerialNumber__V_SrNo = 0;
                        if (rs["V_Date"] != null && rs["V_Date"].ToString() != "")
                        {
                            obj.VoucherDate__V_Date = System.Convert.ToDateTime(rs["V_Date"].ToString());
                        }
                        obj.AccountId__V_AccId = 0;
                        obj.Amount__V_Amt = 0;
                        obj.AmountSign__V_Sign = "A";
                        obj.RefNo__V_RefNo = rs["V_RefNo"].ToString();
                        obj.RefType__V_RefType = rs["V_RefType"].ToString();
                        obj.Remarks__V_Remarks = rs["V_Remarks"].ToString();
                        obj.VoucherType__V_Type = rs["V_Type"].ToString();
                        obj.Prefix__V_Prefix = rs["V_Prefix"].ToString();
                        obj.Suffix__V_Suffix = rs["V_Suffix"].ToString();
                        obj.VchNo__V_VchNo = System.Convert.ToInt32(rs["V_VchNo"].ToString());
                        obj.VoucherNo__V_VoucherNo = rs["V_VoucherNo"].ToString();
                        obj.CustomerAccountId = System.Convert.ToInt64(rs["V_AccId"].ToString());
                        obj.CustomerAccountName = rs["CustName"].ToString();
                        obj.CashBankAccountId = System.Convert.ToInt64(rs["BankId"].ToString());
                        obj.CashBankAccountName = rs["BankName"].ToString();
                        obj.CashBankAmount = System.Convert.ToDouble(rs["BankAmt"].ToString());
                        // V_Amt comes from row 9 (alias A), so it is the customer amount. The row
                        // 1 amount arrives as BankAmt.
                        obj.CustomerAmount = System.Convert.ToDouble(rs["V_Amt"].ToString());                        

                        // Account2Amt to Account7Amt map to rows 2 to 7 in order.
                        obj.Account2Amt = System.Convert.ToDouble(rs["GRAmt"].ToString());
                        obj.Account3Amt = System.Convert.ToDouble(rs["RDAmt"].ToString());
                        obj.Account4Amt = System.Convert.ToDouble(rs["DiscAmt"].ToString());
                        obj.Account5Amt = System.Convert.ToDouble(rs["CDAmt"].ToString());
                        obj.Account6Amt = System.Convert.ToDouble(rs["BroAmt"].ToString());
                        obj.Account7Amt = System.Convert.ToDouble(rs["IntAmt"].ToString());

                        oList.Add(obj);
                    }

                }
                rs.Close();
                return oList;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Builds one Receipt from the rows of a single voucher. Row 9 gives the header and
        /// customer, row 1 the cash or bank account, and rows 2 to 7 the extra amounts. If no row
        /// exists, an empty Receipt is returned, and null is returned after an error.
        /// </summary>
        public Receipt ReadNew(long VoucherId)
        {
            try
            {
                Receipt oCVoucher = new Receipt();

                Voucher oVch = new Voucher();
                Voucher oVch2 = new Voucher();
                Voucher oVch3 = new Voucher();
                Voucher oVch4 = new Voucher();
                Voucher oVch5 = new Voucher();
                Voucher oVch6 = new Voucher();
                Voucher oVch7 = new Voucher();
                Voucher oVch8 = new Voucher();

                cn = objCmp.ConnectForReader();

                // This reader only checks that some row with this V_Id exists, of any entry type.
                // The values themselves are loaded through oVDL.Read.
                MySqlCommand myCmd = new MySqlCommand("select * from vouchers where V_Id=" + VoucherId, cn);
                MySqlDataReader rs = myCmd.ExecuteReader();

                if (rs.HasRows == true)
                {

                    // Each call reads one RCPT row by serial number: 9, then 1, then 2 to 7. The
                    // header fields and customer come from the row 9 read.
                    oVch = oVDL.Read(VoucherId, 9, "RCPT");
                    oVch2 = oVDL.Read(VoucherId, 1, "RCPT");
                    oVch3 = oVDL.Read(VoucherId, 2, "RCPT");
                    oVch4 = oVDL.Read(VoucherId, 3, "RCPT");
                    oVch5 = oVDL.Read(VoucherId, 4, "RCPT");
                    oVch6 = oVDL.Read(VoucherId, 5, "RCPT");
                    oVch7 = oVDL.Read(VoucherId, 6, "RCPT");
                    oVch8 = oVDL.Read(VoucherId, 7, "RCPT");

                    oCVoucher.ID__V_Id = oVch.ID__V_Id;
                    oCVoucher.MacId__V_MacId = oVch.MacId__V_MacId;
                    oCVoucher.RecordId__V_RecId = oVch.RecordId__V_RecId;
                    oCVoucher.SerialNumber__V_SrNo = 0;
                    oCVoucher.VoucherDate__V_Date = oVch.VoucherDate__V_Date;
                    oCVoucher.AccountId__V_AccId = 0;
                    // The amount is the row 9 amount, the same value as CustomerAmount below.
                    oCVoucher.Amount__V_Amt = oVch.Amount__V_Amt;
                    oCVoucher.AmountSign__V_Sign = "A";
                    oCVoucher.RefNo__V_RefNo = oVch.RefNo__V_RefNo;
                    oCVoucher.RefType__V_RefType = oVch.RefType__V_RefType;
                    oCVoucher.Remarks__V_Remarks = oVch.Remarks__V_Remarks;
                    oCVoucher.VoucherType__V_Type = oVch.VoucherType__V_Type;
                    oCVoucher.Prefix__V_Prefix = oVch.Prefix__V_Prefix;
                    oCVoucher.Suffix__V_Suffix = oVch.Suffix__V_Suffix;
                    oCVoucher.VchNo__V_VchNo = oVch.VchNo__V_VchNo;
                    oCVoucher.VoucherNo__V_VoucherNo = oVch.VoucherNo__V_VoucherNo;
                    oCVoucher.VoucherType2__V_Type2 = oVch.VoucherType2__V_Type2;
                    oCVoucher.Prefix2__V_Prefix2 = oVch.Prefix2__V_Prefix2;
                    oCVoucher.Suffix2__V_Suffix2 = oVch.Suffix2__V_Suffix2;
                    oCVoucher.VchNo2__V_VchNo2 = oVch.VchNo2__V_VchNo2;
                    oCVoucher.VoucherNo2__V_VoucherNo2 = oVch.VoucherNo2__V_VoucherNo2;
                    oCVoucher.Flag__V_Flag = oVch.Flag__V_Flag;
                    oCVoucher.Extra1__V_Extra1 = oVch.Extra1__V_Extra1;
                    oCVoucher.Extra2__V_Extra2 = oVch.Extra2__V_Extra2;
                    oCVoucher.Extra3__V_Extra3 = oVch.Extra3__V_Extra3;

                    oCVoucher.CustomerAccountId = oVch.AccountId__V_AccId;
                    oCVoucher.CustomerAccountName = oVch.AccountName;
                    // The cash or bank account id, name and amount all come from the row 1 read.
                    oCVoucher.CashBankAccountId = oVch2.AccountId__V_AccId;
                    oCVoucher.CashBankAccountName = oVch2.AccountName;
                    oCVoucher.CashBankAmount = oVch2.Amount__V_Amt;
                    oCVoucher.CustomerAmount = oVch.Amount__V_Amt;

                    // Account2Amt to Account7Amt take the amounts of rows 2 to 7 in order.
                    oCVoucher.Account2Amt = oVch3.Amount__V_Amt;
                    oCVoucher.Account3Amt = oVch4.Amount__V_Amt;
                    oCVoucher.Account4Amt = oVch5.Amount__V_Amt;
                    oCVoucher.Account5Amt = oVch6.Amount__V_Amt;
                    oCVoucher.Account6Amt = oVch7.Amount__V_Amt;
                    oCVoucher.Account7Amt = oVch8.Amount__V_Amt;

                }
                rs.Close();

                // When no row matched, every field still has the Receipt defaults.
                return oCVoucher;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        #endregion
    }
}
