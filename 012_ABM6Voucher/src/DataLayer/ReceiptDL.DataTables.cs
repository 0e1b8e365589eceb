/*
 * Reads receipt vouchers into DataTables for display and updates invoice totals after a receipt is
 * saved, all through MySQL. Each receipt is stored as several vouchers rows that share one V_Id,
 * told apart by V_SrNo; the two ReadAll methods join those rows back into one line per receipt and
 * attach the summed reference (bill) allocations. Update_NetAmountIn_invoice_master_Edit walks the
 * receipt's reference_transaction rows and, for each linked invoice, totals every allocation to
 * that invoice and writes the totals into invoice_master. All methods share the class fields cn,
 * objCmp, oGlobal and LogMessage. Any exception is shown in a message box, logged and not
 * rethrown, so callers get no error signal.
 */
using System;
using System.Linq;
using System.Data;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Data.SqlClient;
using LorraTor;
namespace ABM6_Voucher.DataLayer
{
    public partial class ReceiptDL
    {
        /// <summary>
        /// Builds one row per 'Receipt' voucher: the V_SrNo 9 row plus its account name forms A,
        /// and the other rows of the same V_Id are left-joined as bank (V_SrNo 1) and charge
        /// columns (V_SrNo 2 to 6). Rows are appended to dt as passed, because Fill does not clear
        /// it. An integer filter of 0 or less means "no filter". EditId above 0 replaces every
        /// filter on A, but the outer agent, bank and bill filters still apply.
        /// </summary>
        public void ReadAll_DataTable_17122019(ref DataTable dt, string SDate, string EDate, int CashBankId, int CustomerId, string strStartNum, string strEndNum, int ChqNo, string VchFlag, long Userid, int AgentId, string BillNo, long GrpId, long EditId)
        {
            string strSQL;


            MySqlDataAdapter msda;

            try
            {

                // The connection is kept in the shared field cn, so any later call that reassigns
                // cn replaces it.
                cn = objCmp.ConnectForReader(0);

                strSQL = "";
                // The select list and the joins must stay paired: every alias used here (B, V2 to
                // V6, R) needs its matching left join below, or MySQL rejects the query.
                strSQL = strSQL + " select A.*,B.* , " + Environment.NewLine;
                strSQL = strSQL + "  ifnull(V2.Charges2Amt,0) Charges2Amt,ifnull(V2.Charges2Sign,'D') Charges2Sign,ifnull(V3.Charges3Amt,0) Charges3Amt,ifnull(V3.Charges3Sign,'D') Charges3Sign, " + Environment.NewLine;
                strSQL = strSQL + "  ifnull(V4.Charges4Amt,0) Charges4Amt,ifnull(V4.Charges4Sign,'D') Charges4Sign ";
                // The Charges5 and Charges6 columns exist only when the matching receipt account
                // is configured, so the columns of dt vary. Code that reads them must check
                // oGlobal.RcptAcc5Id and RcptAcc6Id in the same way.
                if (oGlobal.RcptAcc5Id > 0)
                {
                    strSQL = strSQL + "  ,ifnull(V5.Charges5Amt,0) Charges5Amt,ifnull(V5.Charges5Sign,'D') Charges5Sign  " + Environment.NewLine;
                }
                if (oGlobal.RcptAcc6Id > 0)
                {
                    strSQL = strSQL + "  ,ifnull(V6.Charges6Amt,0) Charges6Amt,ifnull(V6.Charges6Sign,'D') Charges6Sign  " + Environment.NewLine;
                }

                // OnAmount is the part of the receipt not allocated to bills. For example, V_Amt
                // 1000 with references summing to 600 gives 400, and a receipt with no references
                // gives 1000 because RefAmt falls back to 0.
                strSQL = strSQL + "  ,ifnull(R.RefAmt,0) RefAmt,ifnull(R.InvNo,'') InvNo  ,ifnull(R.AgentName,'')AgentName ,(ifnull(A.V_Amt,0) -ifnull(R.RefAmt,0)) OnAmount   " + Environment.NewLine;
                strSQL = strSQL + " from ( " + Environment.NewLine;

                // V_extra2 is exposed as RFlag and the account name as CustName, alongside every
                // vouchers column from V.*.
                strSQL = strSQL + " select V.*,V_extra2 RFlag,AM.AM_AccName CustName ";
                strSQL = strSQL + " from vouchers V,account_master AM ";
                strSQL = strSQL + " where  V.V_type='Receipt' and v_srno=9 and V.V_AccId = AM.AM_AccId " + Environment.NewLine;

                // With EditId set, A is not limited by date, but the B and V2 to V6 subqueries
                // still are. An edited voucher dated outside SDate to EDate therefore comes back
                // with null bank columns and zero charges.
                if (EditId > 0)
                {
                    strSQL = strSQL + " and V.V_Id = " + EditId + "";
                }
                else
                {
                    if (CustomerId > 0)
                    {
                        strSQL = strSQL + " and V.V_AccId = " + CustomerId + "";
                    }

                    if (GrpId > 0)
                    {

                        // GrpId is placed inside an IN list, so only one group number is matched.
                        strSQL = strSQL + " and V.V_AccId  in  (select AM_AccId  from account_master where AM_GrpNo in  (" + GrpId + ")) ";
                    }


                    if (Userid > 0)
                    {
                        strSQL = strSQL + " and V.V_UserId = " + Userid + "  ";
                    }
                    if (ChqNo > 0)
                    {
                        strSQL = strSQL + " and V.V_ChqNo = " + ChqNo + "  ";
                    }

                    // The voucher-number range applies only when both bounds are non-empty.
                    // BETWEEN includes both ends, and the comparison follows V_VchNo's column
                    // type, with the values bound as strings.
                    if (strStartNum != "" && strEndNum != "")
                    {
                        strSQL = strSQL + " and V.V_VchNo between  (@StartNum) and (@EndNum)  ";
                    }
                    // VchFlag must not be null. An empty string skips the filter, the literal text
                    // "null" matches a single-space flag, and any other value is compared through
                    // @VchFlag.
                    if (VchFlag.ToString() != "")
                    {
                        if (VchFlag == "null")
                        {
                            strSQL = strSQL + " and V.V_VchFlag  = ' ' ";
                        }
                        else
                        {
                            strSQL = strSQL + " and V.V_VchFlag = @VchFlag";
                        }
                    }

                    // The V_Year filter is added only when both dates fall inside the company's
                    // period. A range that crosses the period edge is matched by date alone.
                    // Convert.ToDateTime throws on an unparsable date, which ends in the catch
                    // block.
                    if (Company.FromDate <= Convert.ToDateTime(SDate) && Convert.ToDateTime(EDate) <= Company.ToDate)
                    {
                        strSQL = strSQL + " And V.V_Year = '" + objCmp.CurrentYear + "' ";
                    }

                    // date() strips the time from V_Date, so a voucher on EDate is included at any
                    // time of day.
                    strSQL = strSQL + " and date(V.V_Date) BETWEEN    (@SDate) AND  ( @EDate)   " + Environment.NewLine;
                }



                strSQL = strSQL + "  ) A left join " + Environment.NewLine;

                // Joins the bank row (V_SrNo 1) by V_Id. A receipt with no such row keeps its A
                // columns with null Bank fields.
                strSQL = strSQL + " (select V.V_Amt BankAmt,V_Sign  BankSign, AM.AM_AccName BankName ,V.V_AccId BankId,V_Id BID from vouchers V,account_master AM " + Environment.NewLine;
                strSQL = strSQL + " where  V.V_type='Receipt' and v_srno=1 and V.V_AccId = AM.AM_AccId";
                strSQL = strSQL + " and date(V_Date) BETWEEN    (@SDate) AND  ( @EDate)   " + Environment.NewLine;
                strSQL = strSQL + " ) B on A.V_Id = B.BID " + Environment.NewLine;
                // Charges 2

                strSQL = strSQL + " left join  " + Environment.NewLine;
                // Charge rows are matched only on V_Id and V_SrNo; ifnull in the select turns a
                // missing row into amount 0 and sign 'D'.
                strSQL = strSQL + "  (select V_Id, V_Amt Charges2Amt,V_Sign  Charges2Sign from vouchers where v_type='Receipt' and v_srno=2 ";
                strSQL = strSQL + " and date(V_Date) BETWEEN    (@SDate) AND  ( @EDate)   " + Environment.NewLine;
                strSQL = strSQL + " ) V2 on A.V_Id = V2.V_Id  " + Environment.NewLine;

                // Charges 3

                strSQL = strSQL + "  left join  " + Environment.NewLine;
                strSQL = strSQL + "  (select V_Id, V_Amt Charges3Amt,V_Sign  Charges3Sign from vouchers where v_type='Receipt' and v_srno=3 ";
                strSQL = strSQL + " and date(V_Date) BETWEEN    (@SDate) AND  ( @EDate)   " + Environment.NewLine;
                strSQL = strSQL + "  ) V3 on A.V_Id = V3.V_Id  " + Environment.NewLine;

                // Charges 4

                strSQL = strSQL + "  left join  " + Environment.NewLine;
                strSQL = strSQL + "  (select V_Id, V_Amt Charges4Amt,V_Sign  Charges4Sign from vouchers where v_type='Receipt' and v_srno=4 ";
                strSQL = strSQL + " and date(V_Date) BETWEEN    (@SDate) AND  ( @EDate)   " + Environment.NewLine;
                strSQL = strSQL + " ) V4 on A.V_Id = V4.V_Id  " + Environment.NewLine;

                //Charges 5
                if (oGlobal.RcptAcc5Id > 0)
                {
                    strSQL = strSQL + "  left join  " + Environment.NewLine;
                    // Appended only under the same condition as the Charges5 select columns at the
                    // top, which keeps the select list and the joins in step.
                    strSQL = strSQL + "  (select V_Id, V_Amt Charges5Amt,V_Sign  Charges5Sign from vouchers where v_type='Receipt' and v_srno=5";
                    strSQL = strSQL + " and date(V_Date) BETWEEN    (@SDate) AND  ( @EDate)   " + Environment.NewLine;
                    strSQL = strSQL + " ) V5 on A.V_Id = V5.V_Id  " + Environment.NewLine;
                }

                //Charges 6
                if (oGlobal.RcptAcc6Id > 0)
                {
                    strSQL = strSQL + "  left join  " + Environment.NewLine;
                    strSQL = strSQL + "  (select V_Id, V_Amt Charges6Amt,V_Sign  Charges6Sign from vouchers where v_type='Receipt' and v_srno=6 ";
                    strSQL = strSQL + " and date(V_Date) BETWEEN    (@SDate) AND  ( @EDate)   " + Environment.NewLine;
                    strSQL = strSQL + " ) V6 on A.V_Id = V6.V_Id  " + Environment.NewLine;
                }

                // Reference

                strSQL = strSQL + " left join   " + Environment.NewLine;

                // For each receipt reference row R, R1 is the bill it points to: R.R_RefId =
                // R1.R_Id with the same type, and R1.R_RefId 0. InvNo lists the bill numbers
                // comma-separated, and RefAmt sums the allocated amounts per R.R_Id.
                strSQL = strSQL + "  (select group_concat(R1.R_No) InvNo,sum(R.R_Amt) RefAmt,R.R_Id,AM.AM_AccName AgentName ,R1.R_AgentId  " + Environment.NewLine;

                strSQL = strSQL + "  from  reference R ,reference R1,account_master AM  where  R.R_Type = 'RCPT' and R1.R_AgentId = AM.AM_AccId   " + Environment.NewLine;
                // Because of the inner join to account_master on R1.R_AgentId, a bill whose agent
                // has no account row adds nothing to RefAmt or InvNo.
                strSQL = strSQL + "   and R.R_RefId = R1.R_Id and R.R_RefType = R1.R_Type   and R1.R_RefId = 0 and R.R_Date BETWEEN     (@SDate) AND  ( @EDate)  group by R.R_Id   " + Environment.NewLine;
                strSQL = strSQL + "  ) R on A.V_Id = R.R_Id  " + Environment.NewLine;

                // The filters below test the left-joined aliases in WHERE. With AgentId,
                // CashBankId or BillNo set, receipts with no reference or bank row drop out
                // entirely.
                strSQL = strSQL + " where A.V_Id > 0 " + Environment.NewLine;
                if (AgentId > 0)
                {
                    strSQL = strSQL + " and R.R_AgentId = " + AgentId + " ";
                }

                if (CashBankId > 0)
                {
                    strSQL = strSQL + " and  B.BankId = " + CashBankId + " ";
                }

                // BillNo is matched as a substring of the comma-joined InvNo. For example, "12"
                // matches both "12" and "112,305".
                if (BillNo != null && BillNo.Length > 0)
                {

                    strSQL = strSQL + " and  R.InvNo like concat('%', @BillNo, '%') ";
                }
                // Rows are sorted by date, then by voucher number.
                strSQL = strSQL + "  order by A.V_Date,A.V_VchNo  " + Environment.NewLine;

                // All six parameters are bound on every call, whether or not the branches above
                // put their placeholders in the text.
                msda = new MySqlDataAdapter(strSQL, cn);
                msda.SelectCommand.Parameters.AddWithValue("@SDate", SDate);
                msda.SelectCommand.Parameters.AddWithValue("@EDate", EDate);
                msda.SelectCommand.Parameters.AddWithValue("@StartNum", strStartNum);
                msda.SelectCommand.Parameters.AddWithValue("@EndNum", strEndNum);
                msda.SelectCommand.Parameters.AddWithValue("@VchFlag", VchFlag);
                msda.SelectCommand.Parameters.AddWithValue("@BillNo", BillNo);
                msda.Fill(dt);

            }
            catch (Exception ex)
            {
                // The log text holds the class name, the method name, the exception message and
                // its source.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Works like ReadAll_DataTable_17122019 but for 'ReceiptC' vouchers and 'RCPTC'
        /// references. It has no sign columns, always includes Charges5, has no Charges6 and
        /// returns no AgentName. Here only A and the reference subquery are limited by date.
        /// </summary>
        public void ReadAll_DataTable_CommAgency(ref DataTable dt, string SDate, string EDate, int CashBankId, int CustomerId, string strStartNum, string strEndNum, int ChqNo, string VchFlag, long Userid, int AgentId, string BillNo, long GrpId, long EditId)
        {
            string strSQL;


            MySqlDataAdapter msda;

            try
            {

                cn = objCmp.ConnectForReader(0);

                strSQL = "";
                strSQL = strSQL + " select A.*,B.* , " + Environment.NewLine;
                // These four charge aliases are always joined below, so this select list does not
                // depend on oGlobal settings.
                strSQL = strSQL + "  ifnull(V2.Charges2Amt,0) Charges2Amt,ifnull(V3.Charges3Amt,0) Charges3Amt, " + Environment.NewLine;
                strSQL = strSQL + "  ifnull(V4.Charges4Amt,0) Charges4Amt,ifnull(V5.Charges5Amt,0) Charges5Amt,  " + Environment.NewLine;

                strSQL = strSQL + "  ifnull(R.RefAmt,0) RefAmt,ifnull(R.InvNo,'') InvNo  ,(ifnull(A.V_Amt,0) -ifnull(R.RefAmt,0)) OnAmount   " + Environment.NewLine;

                strSQL = strSQL + " from ( " + Environment.NewLine;
                strSQL = strSQL + " select V.*,V_extra2 RFlag,AM.AM_AccName CustName ";
                strSQL = strSQL + " from vouchers V,account_master AM ";
                // EditId, the customer, group, user, cheque, number-range, flag and year filters
                // follow the same rules as in the 'Receipt' version.
                strSQL = strSQL + " where  V.V_type='ReceiptC' and v_srno=9 and V.V_AccId = AM.AM_AccId " + Environment.NewLine;

                if (EditId > 0)
                {
                    strSQL = strSQL + " and V.V_Id = " + EditId + "";
                }
                else
                {
                    if (CustomerId > 0)
                    {
                        strSQL = strSQL + " and V.V_AccId = " + CustomerId + "";
                    }

                    if (GrpId > 0)
                    {

                        strSQL = strSQL + " and V.V_AccId  in  (select AM_AccId  from account_master where AM_GrpNo in  (" + GrpId + ")) ";
                    }


                    if (Userid > 0)
                    {
                        strSQL = strSQL + " and V.V_UserId = " + Userid + "  ";
                    }
                    if (ChqNo > 0)
                    {
                        strSQL = strSQL + " and V.V_ChqNo = '" + ChqNo + "'  ";
                    }

                    if (strStartNum != "" && strEndNum != "")
                    {
                        strSQL = strSQL + " and V.V_VchNo between  (@StartNum) and (@EndNum)  ";
                    }
                    if (VchFlag.ToString() != "")
                    {
                        if (VchFlag == "null")
                        {
                            strSQL = strSQL + " and V.V_VchFlag  = ' ' ";
                        }
                        else
                        {
                            strSQL = strSQL + " and V.V_VchFlag = @VchFlag";
                        }
                    }
                    if (Company.FromDate <= Convert.ToDateTime(SDate) && Convert.ToDateTime(EDate) <= Company.ToDate)
                    {
                        strSQL = strSQL + " And V.V_Year = '" + objCmp.CurrentYear + "' ";
                    }

                    strSQL = strSQL + " and date(V.V_Date) BETWEEN    (@SDate) AND  ( @EDate)   " + Environment.NewLine;
                }

                strSQL = strSQL + "  ) A left join " + Environment.NewLine;


                // The bank and charge subqueries here read every 'ReceiptC' row without a date
                // limit and are matched only by V_Id.
                strSQL = strSQL + " (select V.V_Amt BankAmt, AM.AM_AccName BankName ,V.V_AccId BankId,V_Id BID from vouchers V,account_master AM " + Environment.NewLine;
                strSQL = strSQL + " where  V.V_type='ReceiptC' and v_srno=1 and V.V_AccId = AM.AM_AccId ) B on A.V_Id = B.BID " + Environment.NewLine;

                // Charges 2

                strSQL = strSQL + " left join  " + Environment.NewLine;
                // A missing charge row becomes 0 through the ifnull in the select list.
                strSQL = strSQL + "  (select V_Id, V_Amt Charges2Amt from vouchers where v_type='ReceiptC' and v_srno=2) V2 on A.V_Id = V2.V_Id  " + Environment.NewLine;

                // Charges 3

                strSQL = strSQL + "  left join  " + Environment.NewLine;
                strSQL = strSQL + "  (select V_Id, V_Amt Charges3Amt from vouchers where v_type='ReceiptC' and v_srno=3) V3 on A.V_Id = V3.V_Id  " + Environment.NewLine;

                // Charges 4

                strSQL = strSQL + "  left join  " + Environment.NewLine;
                strSQL = strSQL + "  (select V_Id, V_Amt Charges4Amt from vouchers where v_type='ReceiptC' and v_srno=4) V4 on A.V_Id = V4.V_Id  " + Environment.NewLine;

                //Charges 5

                strSQL = strSQL + "  left join  " + Environment.NewLine;
                strSQL = strSQL + "  (select V_Id, V_Amt Charges5Amt from vouchers where v_type='ReceiptC' and v_srno=5) V5 on A.V_Id = V5.V_Id  " + Environment.NewLine;

                // Reference

                strSQL = strSQL + "  left join  " + Environment.NewLine;

                strSQL = strSQL + "  (select group_concat(R1.R_No) InvNo,sum(R.R_Amt) RefAmt,R.R_Id " + Environment.NewLine;

                // Unlike the 'Receipt' version, there is no join to account_master, so every
                // matching bill counts toward RefAmt.
                strSQL = strSQL + "  from  reference R ,reference R1 where  R.R_Type = 'RCPTC'   " + Environment.NewLine;
                strSQL = strSQL + "   and R.R_RefId = R1.R_Id and R.R_RefType = R1.R_Type   and R1.R_RefId = 0 and R.R_Date BETWEEN     (@SDate) AND  ( @EDate)  group by R.R_Id   " + Environment.NewLine;
                strSQL = strSQL + "  ) R on A.V_Id = R.R_Id  " + Environment.NewLine;

                // Only the bank and bill-number filters are applied to the joined result in this
                // method.
                strSQL = strSQL + " where A.V_Id > 0 " + Environment.NewLine;

                if (CashBankId > 0)
                {
                    strSQL = strSQL + " and  B.BankId = " + CashBankId + " ";
                }

                if (BillNo != null && BillNo.Length > 0)
                {

                    strSQL = strSQL + " and  R.InvNo like concat('%', @BillNo, '%') ";
                }
                strSQL = strSQL + "  order by A.V_Date,A.V_VchNo  " + Environment.NewLine;

                // All six parameters are bound, as in the other read method; rows are added to the
                // dt passed in.
                msda = new MySqlDataAdapter(strSQL, cn);
                msda.SelectCommand.Parameters.AddWithValue("@SDate", SDate);
                msda.SelectCommand.Parameters.AddWithValue("@EDate", EDate);
                msda.SelectCommand.Parameters.AddWithValue("@StartNum", strStartNum);
                msda.SelectCommand.Parameters.AddWithValue("@EndNum", strEndNum);
                msda.SelectCommand.Parameters.AddWithValue("@VchFlag", VchFlag);
                msda.SelectCommand.Parameters.AddWithValue("@BillNo", BillNo);
                msda.Fill(dt);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// For receipt Id, finds each invoice it is linked to and recomputes that invoice's totals
        /// from all allocations against it, then writes them to invoice_master. With SaveFlag other
        /// than "New", this receipt's own allocations are left out of the totals. Only reference
        /// rows with R_RefType "IO" lead to an update.
        /// </summary>
        public void Update_NetAmountIn_invoice_master_Edit(long Id, string SaveFlag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string strSQL = "";
                // Id is placed into the SQL text as a number.
                strSQL = "select * from reference_transaction where R_Id = " + Id + " and R_Type = 'RCPT' ";
                MySqlCommand msCmd = new MySqlCommand(strSQL, cn);
                // msDR stays open for the whole loop, so the inner query and the update run on
                // connections requested with other arguments while it is read.
                MySqlDataReader msDR = msCmd.ExecuteReader();

                while (msDR.Read())
                {
                    double ChargesAmt = 0;
                    double FreightAmt = 0;
                    double InterestAmt = 0;
                    double ExciseAmt = 0;
                    double MemorandumAmt = 0;
                    double ExpAcc4Amt = 0;
                    double ExpAcc5Amt = 0;

                    double RefundAmt = 0;
                    double SalesTaxAmt = 0;
                    double CommissionAmt = 0;
                    double RateDiffAmt = 0;
                    double NetAmt = 0;

                    DateTime AdjDate = System.DateTime.Now;
                    // R_RefId is the invoice id (IM_Id) used in the update below. long.Parse
                    // throws if it is empty, which ends the whole method in the catch block.
                    long RefId = long.Parse(msDR["R_RefId"].ToString());
                    string RefType = msDR["R_RefType"].ToString();
                    if (RefType == "IO")
                    {
                        // This reassigns the shared cn field, so after this line cn no longer
                        // refers to msDR's connection.
                        cn = objCmp.ConnectForReader(1);
                        strSQL = "  select sum(RT.R_Amt) Amount,max(R.R_Date) R_Date,RT.R_Type,RT.R_AccId,Group_concat(R_No) VchNo from reference_transaction RT ,reference R ";
                        strSQL = strSQL + " where  RT.R_Id = R.R_Id and RT.R_RefId = R.R_RefId and RT.R_Type = R.R_Type and RT.R_RefType = 'I'";
                        // Sums allocations per account for this invoice, leaving out 'SR' and 'CN'
                        // entries. One result row comes back per R_AccId, with that group's latest
                        // date and its voucher numbers.
                        strSQL = strSQL + " and RT.R_RefId = " + RefId + "  and RT.R_Type not in ('SR','CN') ";
                        // For a new receipt nothing of it is stored yet, so nothing needs leaving
                        // out. On an edit, leaving out the current Id keeps its old amounts out of
                        // the totals.
                        if (SaveFlag != "New")
                        {
                            strSQL = strSQL + " and RT.R_Id != " + Id + " ";
                        }
                        strSQL = strSQL + " Group By RT.R_AccId ";
                        MySqlCommand msCmdd = new MySqlCommand(strSQL, cn);
                        MySqlDataReader msDRR = msCmdd.ExecuteReader();

                        string VchNo = "";
                        while (msDRR.Read())
                        {
                            // Groups with no account id are skipped and add to no total, including
                            // NetAmt.
                            if (msDRR["R_AccId"] != null && msDRR["R_AccId"].ToString() != "")
                            {
                                double Amount = 0;
                                long AccId = 0;
                                string Types = msDRR["R_Type"].ToString();
                                Amount = System.Convert.ToDouble(msDRR["Amount"].ToString());
                                AccId = System.Convert.ToInt64(msDRR["R_AccId"].ToString());
                                // The commission check stands apart from the chain below. A
                                // commission-account group adds to CommissionAmt and also to
                                // whichever bucket the chain picks: ChargesAmt, unless it is a
                                // 'JN' group or the account equals one of the listed ones.
                                if (AccId == oGlobal.CommissionAcc)
                                {
                                    CommissionAmt += Amount;
                                }
                                // 'JN' entries go to RateDiffAmt whatever their account. Otherwise
                                // the first matching account decides the bucket, and any other
                                // account goes to ChargesAmt. Example: groups of 100 on
                                // GoodsReturnAcc and 40 of type JN give FreightAmt 100,
                                // RateDiffAmt 40 and NetAmt 140.
                                if (Types == "JN")
                                {
                                    RateDiffAmt = RateDiffAmt + Amount;
                                }
                                else if (AccId == oGlobal.GoodsReturnAcc)
                                {
                                    FreightAmt = FreightAmt + Amount;
                                }
                                else if (AccId == oGlobal.RateDiffAcc)
                                {
                                    InterestAmt = InterestAmt + Amount;
                                }
                                else if (AccId == oGlobal.ReceiptDiscAcc)
                                {
                                    ExciseAmt = ExciseAmt + Amount;
                                }
                                else if (AccId == oGlobal.RcptAcc5Id)
                                {
                                    MemorandumAmt = MemorandumAmt + Amount;
                                }
                                else if (AccId == oGlobal.RcptAcc6Id)
                                {
                                    ExpAcc4Amt = ExpAcc4Amt + Amount;
                                }
                                else
                                {
                                    ChargesAmt = ChargesAmt + Amount;
                                }
                                // AdjDate ends up as the date of the last group read, not the
                                // latest over all groups. With no dated group it keeps the current
                                // time.
                                if (msDRR["R_Date"] != null && msDRR["R_Date"].ToString() != "")
                                {
                                    AdjDate = Convert.ToDateTime(msDRR["R_Date"].ToString());
                                }
                                // Each group's numbers are appended with a trailing comma, so the
                                // combined list reads like "5,7,5,".
                                if (msDRR["VchNo"] != null && msDRR["VchNo"].ToString() != "")
                                {
                                    VchNo = VchNo + msDRR["VchNo"].ToString() + ",";
                                }
                                NetAmt = NetAmt + Amount;
                            }
                        }

                        // The raw list is passed through DistcintString only when at least one
                        // number was collected.
                        if (VchNo != "")
                        {
                            VchNo = DistcintString(VchNo);
                        }

                        // The date is written as yyyy/MM/dd text inside the SQL.
                        string aDate = AdjDate.ToString("yyyy/MM/dd");
                        cn = objCmp.ConnectForReader(2); //save And update
                        // ExpAcc5Amt, RefundAmt and SalesTaxAmt are never assigned above, so
                        // IM_Chrg7Amt, IM_Chrg8Amt and IM_Chrg9Amt are always set to 0. Doubles
                        // are added to the text using the current culture's number format.
                        strSQL = "update invoice_master  set IM_Chrg1Amt = " + ChargesAmt + ", IM_Chrg2Amt = " + FreightAmt + ",IM_Chrg3Amt = " + InterestAmt + "," +
                         "IM_Chrg4Amt = " + ExciseAmt + ",IM_Chrg5Amt = " + MemorandumAmt + ",IM_Chrg6Amt = " + ExpAcc4Amt + "," +
                         "IM_Chrg7Amt = " + ExpAcc5Amt + ",IM_Chrg8Amt = " + RefundAmt + ",IM_Chrg9Amt = " + SalesTaxAmt + ",IM_Chrg12Amt = " + RateDiffAmt + "," +
                         " IM_VchNo = @VchNo, IM_CommAmt = " + CommissionAmt + ",";
                        // A zero total marks the invoice as not received by clearing IM_RcvdDate;
                        // any non-zero total, even a negative one, stores AdjDate.
                        if (NetAmt == 0)
                        {
                            strSQL = strSQL + "IM_RcvdDate = null, ";
                        }
                        else
                        {
                            strSQL = strSQL + "IM_RcvdDate = '" + aDate + "', ";
                        }
                        // RefId selects the one invoice row to update. If no IM_Id matches,
                        // nothing changes and no error is raised.
                        strSQL = strSQL + "IM_NetAmt = " + NetAmt + " where IM_Id = " + RefId + "";
                        MySqlCommand msCmdUpdate = new MySqlCommand(strSQL, cn);
                        msCmdUpdate.Parameters.AddWithValue("@VchNo", VchNo);
                        msCmdUpdate.ExecuteNonQuery();
                        // msDRR is closed only on success. If an exception is raised earlier, it
                        // stays open, and so does msDR.
                        msDRR.Close();
                    }
                }
                // msDR is closed after every linked invoice has been handled.
                msDR.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns true when at least one reference row not marked deleted (R_DeleteFlag 'F')
        /// points to GvId with reference type strType, meaning other entries still depend on it.
        /// </summary>
        public bool IsValidate_DeletePayment(long GvId, string strType)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string strSql = " ";
                // GvId is placed into the SQL text as a number, while strType is bound as a
                // parameter.
                strSql = " select count(*) from  reference  where R_DeleteFlag = 'F' and  R_RefId = " + GvId + " and R_RefType = @RefType";
                MySqlCommand mySqlcom;
                mySqlcom = new MySqlCommand(strSql, cn);
                mySqlcom.Parameters.AddWithValue("@RefType", strType);

                // count(*) always returns one row, so ExecuteScalar is not null here.
                int count = int.Parse(mySqlcom.ExecuteScalar().ToString());

                if (count > 0)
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
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // On any error it returns true, the same answer as when references exist, so a
                // failed check does not report the payment as free of references.
                return true;
            }
        }
        /// <summary>
        /// Loads the bank-side row (V_SrNo 1) of every 'RCPT' entry whose V_OrderId matches
        /// OrderId.
        /// </summary>
        public void Read_AdvancePayment(long OrderId, ref DataTable dt)
        {
            try
            {

                cn = objCmp.ConnectForReader(3);
                // This method filters on V_EntryType, not on V_type.
                string strSQL = " select * from vouchers where V_EntryType = 'RCPT' ";
                strSQL = strSQL + "  and V_OrderId = " + OrderId + " and V_SrNo =1";
                // The caller's table is replaced rather than appended to. If ConnectForReader
                // throws first, dt keeps what the caller passed in.
                dt = new DataTable();

                MySqlDataAdapter msda = new MySqlDataAdapter(strSQL, cn);
                // No rows found leaves dt empty but not null.
                msda.Fill(dt);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
    }
}
