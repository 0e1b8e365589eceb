/*
 * Maintenance and lookup queries for receipt vouchers and their bill references, all run against
 * MySQL through the shared `cn` field, which each method re-opens through
 * `objCmp.ConnectForReader`. `GetBankAmount` writes the unallocated part of each receipt into
 * `reference_transaction`. `CheckStatus` sets the clear flags on invoice references from the
 * receipts that point at them. The Validate methods answer whether a voucher number is still free,
 * and the Check/Cheak methods only report rows through message boxes. `ReadAll_DataTable` builds
 * the receipt list, joining one receipt's line rows and its reference totals into a single row.
 * Every public method catches its own exceptions, shows them and writes them to `oGlobal.objLog`,
 * and never rethrows.
 */
using System;
using System.Linq;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using LorraTor;
using ABM6_Reference;
using MySql.Data.MySqlClient;


namespace ABM6_Voucher.DataLayer
{
    public partial class ReceiptDL
    {
        /// <summary>
        /// For each receipt, posts the part of its referenced amounts not yet recorded in
        /// `reference_transaction` as a new row with serial number 1. For example, a reference of
        /// 1000 with 600 already posted gives a remainder of 400: the existing rows for that
        /// reference move from 1,2 to 2,3 and a 400 'C' row takes serial 1. A reference already
        /// fully posted, or over-posted, is left unchanged.
        /// </summary>
        public void GetBankAmount()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                string sqlQry = "";

                // `V_SrNo=1` picks one line per receipt voucher, and its `V_AccId` becomes the
                // account of every inserted row.
                sqlQry = " select * from vouchers where V_EntryType = 'RCPT' and V_SrNo=1";

                MySqlCommand com = new MySqlCommand(sqlQry, cn);
                MySqlDataReader dr = com.ExecuteReader();

                while (dr.Read())
                {
                    long VID = 0;
                    long AccId = 0;
                    VID = Convert.ToInt64(dr["V_Id"].ToString());
                    AccId = int.Parse(dr["V_AccId"].ToString());

                    // The nested commands take the connection returned by `ConnectForReader(1)`,
                    // while `dr` stays on the connection its command was built with.
                    cn = objCmp.ConnectForReader(1);
                    // Each reference row of this receipt names one bill (`R_RefId`/`R_RefType`)
                    // and the amount allotted to it.
                    sqlQry = "Select * from reference where R_Id=" + VID.ToString() + " And R_Type='RCPT'";
                    MySqlCommand cmdRef = new MySqlCommand(sqlQry, cn);
                    MySqlDataReader drRef = cmdRef.ExecuteReader();

                    while (drRef.Read())
                    {
                        long RefId = 0;
                        string RefType = "";
                        double Amt = 0;
                        double AmtT = 0;
                        double Amt2 = 0;

                        RefId = Convert.ToInt64(drRef["R_RefId"].ToString());
                        RefType = drRef["R_RefType"].ToString();
                        Amt = Convert.ToDouble(drRef["R_Amt"].ToString());

                        // Sums what is already posted for this receipt and bill pair, so running
                        // the method again only adds the difference that is still left.
                        sqlQry = "Select Sum(R_Amt) from reference_transaction where R_Id=" + VID.ToString() + " And R_Type='RCPT'";
                        sqlQry = sqlQry + " And R_RefId=" + RefId.ToString() + " And R_RefType=@RefType";

                        MySqlCommand cmdRef1 = new MySqlCommand(sqlQry, cn);
                        cmdRef1.Parameters.AddWithValue("@RefType", RefType);
                        MySqlDataReader drRef1 = cmdRef1.ExecuteReader();

                        if (drRef1.HasRows)
                        {
                            drRef1.Read();
                            // SUM over no matching rows returns one NULL row, not an empty result,
                            // so the NULL check is what sets AmtT to 0 for a bill with nothing
                            // posted yet.
                            if (drRef1[0] is DBNull)
                                AmtT = 0;
                            else
                                AmtT = Convert.ToDouble(drRef1[0].ToString());
                        }
                        drRef1.Close();
                        drRef1.Dispose();

                        Amt2 = Amt - AmtT;
                        if (Amt2 > 0)
                        {
                            // Serial numbers of the existing rows are raised first, so that serial
                            // 1 is free for the row inserted next.
                            sqlQry = "Update reference_transaction Set R_SrNo=R_SrNo+1 ";
                            sqlQry = sqlQry + " where R_Id=" + VID.ToString() + " And R_Type='RCPT'";
                            sqlQry = sqlQry + " And R_RefId=" + RefId.ToString() + " And R_RefType=@RefType";

                            MySqlCommand cmdRefUp = new MySqlCommand(sqlQry, cn);
                            cmdRefUp.Parameters.AddWithValue("@RefType", RefType);
                            cmdRefUp.ExecuteNonQuery();
                            cmdRefUp.Dispose();

                            // The insert lists no columns, so the values must match the column
                            // order of `reference_transaction`: receipt id, type, bill id, bill
                            // type, serial, account, amount, sign.
                            sqlQry = "Insert into reference_transaction values(" + VID.ToString() + ",";
                            sqlQry = sqlQry + "'RCPT'," + RefId.ToString() + ",@RefType,";
                            sqlQry = sqlQry + "1," + AccId.ToString() + ",@Amt,'C')";

                            MySqlCommand cmdVch = new MySqlCommand(sqlQry, cn);
                            cmdVch.Parameters.AddWithValue("@RefType", RefType);
                            cmdVch.Parameters.AddWithValue("@Amt", Amt2);
                            cmdVch.ExecuteNonQuery();
                            cmdVch.Dispose();
                        }
                    }
                }
                dr.Close();
                dr.Dispose();

                MessageBox.Show("Process Completed Successfully...");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// Recomputes the clear flag of every invoice reference of type 'I' or 'IO' from the
        /// receipts that point at it, and resets the manual-clear flag to 'F' in both outcomes. For
        /// example, an invoice of 500 with receipts of 300 and 200 becomes 'T', and one with
        /// receipts totalling 499 becomes 'F'.
        /// </summary>
        public void CheckStatus()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string sqlQry = "";
                sqlQry = "Select * from reference where R_Type in ('I','IO')";
                MySqlCommand com = new MySqlCommand(sqlQry, cn);
                MySqlDataReader dr = com.ExecuteReader();
                while (dr.Read())
                {
                    long id = 0;
                    string Type = "";
                    double rAmt = 0, rAmt1 = 0;
                    id = Convert.ToInt64(dr["R_Id"].ToString());
                    Type = dr["R_Type"].ToString();
                    rAmt = Convert.ToDouble(dr["R_Amt"].ToString());
                    // Receipt references link to an invoice through `R_RefId`/`R_RefType`, which
                    // equal the invoice row's own `R_Id`/`R_Type`.
                    sqlQry = "select sum(R_Amt) from reference where R_RefId = " + id + " and R_RefType = @Type and R_Type = 'RCPT'";
                    MySqlCommand com2 = new MySqlCommand(sqlQry, cn);
                    com2.Parameters.AddWithValue("@Type", Type);
                    MySqlDataReader dr2 = com2.ExecuteReader();
                    if (dr2.HasRows)
                    {
                        dr2.Read();
                        if (dr2[0] is DBNull)
                            rAmt1 = 0;
                        else
                            rAmt1 = Convert.ToDouble(dr2[0].ToString());
                    }
                    dr2.Close();

                    // The invoice counts as cleared once the receipts reach its amount; an
                    // overpayment is also marked 'T'.
                    if (rAmt <= rAmt1)
                    {
                        sqlQry = "update reference set  R_Clear = 'T' , R_manualClear = 'F' where R_Id = " + id + " and R_type = @Type";
                        MySqlCommand cmdvch = new MySqlCommand(sqlQry, cn);
                        cmdvch.Parameters.AddWithValue("@Type", Type);
                        cmdvch.ExecuteNonQuery();
                    }
                    else
                    {
                        sqlQry = "update reference set  R_Clear = 'F' , R_manualClear = 'F' where R_Id = " + id + " and R_type = @Type";
                        MySqlCommand cmdvch = new MySqlCommand(sqlQry, cn);
                        cmdvch.Parameters.AddWithValue("@Type", Type);
                        cmdvch.ExecuteNonQuery();
                    }
                }
                dr.Close();
                MessageBox.Show(" Completed .....");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private double ReadToTalAmount(long RId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                double TotalAmt = 0;

                string SqlQry = "";

                SqlQry = "select  sum(R_Amt) TotalAmt from reference where R_Id = " + RId +
                                   " and R_Type = 'Rcpt' and R_RefType in('I','IO')";
                MySqlCommand cmd = new MySqlCommand(SqlQry, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    TotalAmt = Convert.ToDouble(dr["TotalAmt"].ToString());
                }

                return TotalAmt;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Same as `ReadToTalAmount` but summed from `reference_transaction`, and it also counts
        /// 'SR' entries. No matching rows likewise go through the catch block and yield 0 after an
        /// error message.
        /// </summary>
        private double ReadAmount(long RId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                double TotalAmt = 0;

                string SqlQry = "";

                SqlQry = "select Sum(R_Amt) Amt from reference_transaction where R_Id = " + RId +
                                   " and R_Type in ('Rcpt','SR') and R_RefType in('I','IO')";
                MySqlCommand cmd = new MySqlCommand(SqlQry, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    TotalAmt = Convert.ToDouble(dr["Amt"].ToString());
                }

                return TotalAmt;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Returns true when no other 'Receipt' voucher in `objCmp.CurrentYear` uses voucher number
        /// `InvNo`. `V_Id != Id` leaves out the voucher being edited, so it does not clash with
        /// itself. Any exception also returns false, so the caller treats it the same as a
        /// duplicate.
        /// </summary>
        public bool Validate_RcptNo(long InvNo, long Id, int Month, int Day)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                string SqlQry;
                SqlQry = "select count(*) from vouchers where V_Type = 'Receipt' and V_VchNo = " + InvNo + " and V_Year = @Year and V_Id != " + Id + "";
                // A positive `Month` adds the day-of-date condition using `Day`, and a positive
                // `Day` adds the month condition using `Month`. Passing both as 0 checks the whole
                // year.
                if (Month > 0)
                {
                    SqlQry = SqlQry + "  and day(V_Date) = " + Day;
                }
                if (Day > 0)
                {
                    SqlQry = SqlQry + " and month(V_Date) = " + Month;
                }

                MySqlCommand cmd = new MySqlCommand(SqlQry, cn);
                cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                int Res = int.Parse(cmd.ExecuteScalar().ToString());
                // COUNT(*) always yields one row, so ExecuteScalar has a value to parse here.
                if (Res == 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }

        /// <summary>
        /// Checks the voucher number the same way for 'ReceiptC' vouchers, for the whole current
        /// year with no day or month limit. It also returns false on any exception.
        /// </summary>
        public bool Validate_RcptNo_ForCom(long InvNo, long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                string SqlQry;
                SqlQry = "select count(*) from vouchers where V_Type = 'ReceiptC' and V_VchNo = " + InvNo + " and V_Year = @Year"
                    + "  and V_Id != " + Id + "";

                MySqlCommand cmd = new MySqlCommand(SqlQry, cn);
                cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                int Res = int.Parse(cmd.ExecuteScalar().ToString());
                if (Res == 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }

        /// <summary>
        /// Lists each 'Rcpt' reference whose `R_ID` has no voucher with a matching `V_EntryType`,
        /// showing one message box per orphan with its id and reference number. It changes no data.
        /// </summary>
        public void CheakRecieptReport()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string SqlQry = "";
                SqlQry = "select * from reference where R_Type = 'Rcpt'";

                MySqlCommand cmd = new MySqlCommand(SqlQry, cn);
                MySqlDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    long RId = Convert.ToInt64(dr["R_ID"].ToString());
                    string RType = dr["R_Type"].ToString();
                    string RNo = dr["R_No"].ToString();
                    // The reference's own `R_Type` value is passed to the voucher match as the
                    // entry type.
                    SqlQry = "select count(*) from vouchers where V_ID = " + RId + " and V_EntryType = @RType";
                    MySqlCommand cmd2 = new MySqlCommand(SqlQry, cn);
                    cmd2.Parameters.AddWithValue("@RType", RType);
                    int result = int.Parse(cmd2.ExecuteScalar().ToString());
                    if (result == 0)
                    {
                        MessageBox.Show("ID :  " + RId + "  RNO :  " + RNo);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The same orphan check for 'PYMT' references, except that the id and the number of each
        /// orphan appear in two separate message boxes.
        /// </summary>
        public void CheakPaymentReport()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string SqlQry = "";
                SqlQry = "select * from reference where R_Type = 'PYMT'";

                MySqlCommand cmd = new MySqlCommand(SqlQry, cn);
                MySqlDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    long RId = Convert.ToInt64(dr["R_ID"].ToString());
                    string RType = dr["R_Type"].ToString();
                    string RNo = dr["R_No"].ToString();
                    SqlQry = "select count(*) from vouchers where V_ID = " + RId + " and V_EntryType = @RType";
                    MySqlCommand cmd2 = new MySqlCommand(SqlQry, cn);
                    cmd2.Parameters.AddWithValue("@RType", RType);
                    int result = int.Parse(cmd2.ExecuteScalar().ToString());
                    if (result == 0)
                    {
                        MessageBox.Show("ID :  " + RId);
                        MessageBox.Show("No : " + RNo);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Read-only form of the `CheckStatus` comparison: it shows the id of each 'I'/'IO' invoice
        /// whose receipts add up to more than its amount. For example, an invoice of 500 with
        /// receipts of 520 is shown, and one with exactly 500 is not.
        /// </summary>
        public void CheckPendingAmount()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string sqlQry = "";
                sqlQry = "Select * from reference where R_Type in ('I','IO')";
                MySqlCommand com = new MySqlCommand(sqlQry, cn);
                MySqlDataReader dr = com.ExecuteReader();
                while (dr.Read())
                {
                    long id = 0;
                    string Type = "";
                    double rAmt = 0, rAmt1 = 0;
                    id = Convert.ToInt64(dr["R_Id"].ToString());
                    Type = dr["R_Type"].ToString();
                    rAmt = Convert.ToDouble(dr["R_Amt"].ToString());
                    sqlQry = "select sum(R_Amt) from reference where R_RefId = " + id + " and R_RefType = @Type and R_Type = 'RCPT'";
                    MySqlCommand com2 = new MySqlCommand(sqlQry, cn);
                    com2.Parameters.AddWithValue("@Type", Type);
                    MySqlDataReader dr2 = com2.ExecuteReader();
                    if (dr2.HasRows)
                    {
                        dr2.Read();
                        if (dr2[0] is DBNull)
                            rAmt1 = 0;
                        else
                            rAmt1 = Convert.ToDouble(dr2[0].ToString());
                    }
                    dr2.Close();

                    // The test is strict, so invoices paid exactly are not reported.
                    if (rAmt < rAmt1)
                    {
                        MessageBox.Show("ID :" + id);
                    }

                }
                dr.Close();
                MessageBox.Show(" Completed .....");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills `dt` with one row per receipt voucher and its joined data. The voucher's `V_SrNo`
        /// 9 line holds the party, its serial 1 line the cash or bank account, and serials 2 to 6
        /// the charge lines. Reference totals are added on top, and `OnAmount` is the voucher
        /// amount not allotted to bills. For example, a `V_Amt` of 1000 with 700 referenced gives
        /// an `OnAmount` of 300. A positive `EditId` selects that single voucher and ignores the
        /// customer, group, user, cheque, number, flag and date filters.
        /// </summary>
        public void ReadAll_DataTable(ref DataTable dt, String SDate, String EDate, int CashBankId, int CustomerId, string strStartNum, string strEndNum, int ChqNo, string VchFlag, Int64 Userid, int AgentId, string BillNo, Int64 GrpId, Int64 EditId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                //For Only Receipts 
                string sqlQry = "";
                sqlQry = "" +
                         " select A.*,B.* , " + Environment.NewLine +
                         "  ifnull(V2.Charges2Amt,0) Charges2Amt,ifnull(V2.Charges2Sign,'D') Charges2Sign,ifnull(V3.Charges3Amt,0) Charges3Amt,ifnull(V3.Charges3Sign,'D') Charges3Sign, " + Environment.NewLine +
                         "  ifnull(V4.Charges4Amt,0) Charges4Amt,ifnull(V4.Charges4Sign,'D') Charges4Sign,ifnull(V5.Charges5Amt,0) Charges5Amt,ifnull(V5.Charges5Sign,'D') Charges5Sign,  " + Environment.NewLine +
                         "  ifnull(V6.Charges6Amt,0) Charges6Amt,ifnull(V6.Charges6Sign,'D') Charges6Sign , " + Environment.NewLine +
                         "  ifnull(R.RefAmt,0) RefAmt,ifnull(R.InvNo,'') InvNo  ,ifnull(R.AgentName,'')AgentName ,(ifnull(A.V_Amt,0) -ifnull(R.RefAmt,0)) OnAmount   " + Environment.NewLine +
                         " from ( " + Environment.NewLine;
                // `V_extra2` is returned as RFlag, and the party account's name is returned as
                // CustName.
                sqlQry = sqlQry + " select V.*,V_extra2 RFlag,AM.AM_AccName CustName ";
                sqlQry = sqlQry + " from vouchers V,account_master AM ";
                sqlQry = sqlQry + " where  V.V_type='Receipt' and v_srno=9 and V.V_AccId = AM.AM_AccId " + Environment.NewLine;
                if (EditId > 0)
                {
                    sqlQry = sqlQry + " and V.V_Id = " + EditId;
                }
                else
                {
                    if (CustomerId > 0)
                    {
                        sqlQry = sqlQry + " and V.V_AccId = " + CustomerId;
                    }

                    if (GrpId > 0)
                    {
                        // `GrpId` limits the party to accounts whose `AM_GrpNo` equals that group
                        // number.
                        sqlQry = sqlQry + " and V.V_AccId  in  (select AM_AccId  from account_master where AM_GrpNo in  (" + GrpId + ")) ";
                    }

                    if (Userid > 0)
                    {
                        sqlQry = sqlQry + " and V.V_UserId = " + Userid + "  ";
                    }

                    if (ChqNo > 0)
                    {
                        sqlQry = sqlQry + " and V.V_ChqNo = " + ChqNo + "  ";
                    }

                    // The number range applies only when both bounds are given. They are bound as
                    // strings, so the comparison with `V_VchNo` follows MySQL's mixed-type rules.
                    if (strStartNum != "" && strEndNum != "")
                    {
                        sqlQry = sqlQry + " and V.V_VchNo between  (@StartNum) and (@EndNum)  ";
                    }

                    // An empty `VchFlag` turns off the flag filter. The literal text "null"
                    // selects vouchers whose flag is a single space, and any other value must
                    // match exactly.
                    if (VchFlag.ToString() != "")
                    {
                        if (VchFlag == "null")
                        {
                            sqlQry = sqlQry + " and V.V_VchFlag  = ' ' ";
                        }
                        else
                        {
                            sqlQry = sqlQry + " and V.V_VchFlag = @VchFlag";
                        }
                    }
                    // The year filter is added only when the whole date range lies inside the
                    // company's `FromDate` to `ToDate` period. Ranges that go past it can
                    // therefore return receipts of other years.
                    if (LorraTor.Company.FromDate <= Convert.ToDateTime(SDate) && Convert.ToDateTime(EDate) <= LorraTor.Company.ToDate)
                    {
                        sqlQry = sqlQry + " And V.V_Year = @Year ";
                    }
                    sqlQry = sqlQry + " and date(V.V_Date) BETWEEN    (@SDate) AND  ( @EDate)   " + Environment.NewLine;
                }


                sqlQry = sqlQry + "  ) A left join " + Environment.NewLine;
                // B supplies the cash or bank side as BankAmt, BankSign, BankName and BankId from
                // the voucher's serial 1 line.
                sqlQry = sqlQry + " (select V.V_Amt BankAmt,V_Sign  BankSign, AM.AM_AccName BankName ,V.V_AccId BankId,V_Id BID from vouchers V,account_master AM " + Environment.NewLine;
                sqlQry = sqlQry + " where  V.V_type='Receipt' and v_srno=1 and V.V_AccId = AM.AM_AccId ) B on A.V_Id = B.BID " + Environment.NewLine;
                sqlQry = sqlQry + " left join  " + Environment.NewLine;
                sqlQry = sqlQry + "  (select V_Id, V_Amt Charges2Amt,V_Sign  Charges2Sign from vouchers where v_type='Receipt' and v_srno=2) V2 on A.V_Id = V2.V_Id  " + Environment.NewLine;
                sqlQry = sqlQry + "  left join  " + Environment.NewLine;
                sqlQry = sqlQry + "  (select V_Id, V_Amt Charges3Amt,V_Sign  Charges3Sign from vouchers where v_type='Receipt' and v_srno=3) V3 on A.V_Id = V3.V_Id  " + Environment.NewLine;
                sqlQry = sqlQry + "  left join  " + Environment.NewLine;
                sqlQry = sqlQry + "  (select V_Id, V_Amt Charges4Amt,V_Sign  Charges4Sign from vouchers where v_type='Receipt' and v_srno=4) V4 on A.V_Id = V4.V_Id  " + Environment.NewLine;
                sqlQry = sqlQry + "  left join  " + Environment.NewLine;
                sqlQry = sqlQry + "  (select V_Id, V_Amt Charges5Amt,V_Sign  Charges5Sign from vouchers where v_type='Receipt' and v_srno=5) V5 on A.V_Id = V5.V_Id  " + Environment.NewLine;
                sqlQry = sqlQry + "  left join  " + Environment.NewLine;
                sqlQry = sqlQry + "  (select V_Id, V_Amt Charges6Amt,V_Sign  Charges6Sign from vouchers where v_type='Receipt' and v_srno=6) V6 on A.V_Id = V6.V_Id  " + Environment.NewLine;
                sqlQry = sqlQry + " left join   " + Environment.NewLine;
                // R totals, per receipt, the amounts allotted to bills. It also lists the bill
                // numbers (R1.R_No) and takes the agent name from the bill's own reference row.
                sqlQry = sqlQry + "  (select group_concat(R1.R_No) InvNo,sum(R.R_Amt) RefAmt,R.R_Id,AM.AM_AccName AgentName ,R1.R_AgentId  " + Environment.NewLine;
                sqlQry = sqlQry + "  from  reference R ,reference R1,account_master AM  where  R.R_Type = 'RCPT' and R1.R_AgentId = AM.AM_AccId   " + Environment.NewLine;
                // `R1.R_RefId = 0` keeps only bill rows that are not themselves pointing at
                // another reference. Only receipt references dated inside `SDate` to `EDate` are
                // counted, and this applies even when `EditId` is used.
                sqlQry = sqlQry + "   and R.R_RefId = R1.R_Id and R.R_RefType = R1.R_Type   and R1.R_RefId = 0 and R.R_Date BETWEEN     (@SDate) AND  ( @EDate)  group by R.R_Id   " + Environment.NewLine;

                sqlQry = sqlQry + "  ) R on A.V_Id = R.R_Id  " + Environment.NewLine;

                sqlQry = sqlQry + " where A.V_Id > 0 " + Environment.NewLine;
                // R is a left join, so the agent and bill-number filters drop receipts that have
                // no reference rows, because their R columns are NULL.
                if (AgentId > 0)
                {
                    sqlQry = sqlQry + " and R.R_AgentId = " + AgentId + " ";
                }

                if (CashBankId > 0)
                {
                    sqlQry = sqlQry + " and  B.BankId = " + CashBankId + " ";
                }

                // A null or empty `BillNo` skips the bill filter. Otherwise the bill number is
                // matched anywhere inside the concatenated number list.
                if (BillNo != null)
                {
                    if (BillNo.Length > 0)
                    {
                        sqlQry = sqlQry + " and  R.InvNo like @BillNo ";
                    }
                }

                sqlQry = sqlQry + "  order by A.V_Date,A.V_VchNo  " + Environment.NewLine;

                // All parameters are added whether or not the query uses them, since the query
                // text only sometimes contains their placeholders.
                MySqlDataAdapter cmd = new MySqlDataAdapter(sqlQry, cn);
                cmd.SelectCommand.Parameters.AddWithValue("@StartNum", strStartNum);
                cmd.SelectCommand.Parameters.AddWithValue("@EndNum", strEndNum);
                cmd.SelectCommand.Parameters.AddWithValue("@VchFlag", VchFlag);
                cmd.SelectCommand.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                cmd.SelectCommand.Parameters.AddWithValue("@SDate", SDate);
                cmd.SelectCommand.Parameters.AddWithValue("@EDate", EDate);
                cmd.SelectCommand.Parameters.AddWithValue("@BillNo", "%" + BillNo + "%");
                // Rows are added to the DataTable the caller passes in; nothing clears it first.
                cmd.Fill(dt);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
    }
}
