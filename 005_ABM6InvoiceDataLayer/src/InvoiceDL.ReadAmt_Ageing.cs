/*
 * Builds an ageing summary for the accounts of the chosen groups in one company database and saves
 * one row per account. For each account it works out the closing balance and its D/C side from the
 * year's opening figure plus voucher totals since April 1. It filters accounts by side and zero
 * balance, then reads that account's sales or purchase references and spreads each pending amount
 * into up to six age buckets set in the company ini. The bucket total is then netted against the
 * balance and, on request, taken out of the oldest buckets first. Rows are saved only after every
 * account is done, so an exception before that point saves none of them. QuoteIdentifier and
 * BuildInList supply the quoted database name and the parameter lists for the account query.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Data;
using ABM6_Account.Defination;
using ClassLibrary1 ;
using MySql.Data.MySqlClient;using ABM6_Account.DataLayer;using Weldano ;using LorraTor;using ABM6_Challan.Defination ;using ABM6_Challan.DataLayer ; using ABM6_Invoice.Defination;using ABM6_Voucher.DataLayer;
using ABM6_Quote.Defination;
namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Reads the ageing thresholds, loads the matching accounts with their yearly balance rows,
        /// and builds one rpt_invoice per account that passes the filters. Every query runs on the
        /// shared cn connection. The method returns nothing; its output is the rows handed to
        /// ObjAmiDL.Save. The filter drives the flow: Flag picks sales ("I" and others) or purchase
        /// ("P", "J") handling, CustId, AgentId, ManualGrpIds and City narrow the account list, and
        /// the three boolean flags control zero-balance rows, opening references and the adjustment
        /// step.
        /// </summary>
        public void ReadAmt_Ageing(InvoiceFilter ObjFilter,string DBName,bool blncreditdebitflag )
        {
            try
            {
                #region Age Days
                // The six values are the upper day limits of the age buckets, read from the
                // AgeingDays section as T1 to T6. A missing key gives "0", which the bucketing
                // treats as an unused bucket. A non-numeric value makes int.Parse throw, and
                // control jumps straight to the catch block.
                int intAge1 = 0, intAge2 = 0, intAge3 = 0, intAge4 = 0, intAge5 = 0, intAge6 = 0;
                intAge1 = int.Parse( INIAccess.INIRead(oGlobal.CompanyIni, "AgeingDays", "T1", "0"));
                intAge2 = int.Parse(INIAccess.INIRead(oGlobal.CompanyIni, "AgeingDays", "T2", "0"));
                intAge3 = int.Parse(INIAccess.INIRead(oGlobal.CompanyIni, "AgeingDays", "T3", "0"));
                intAge4 = int.Parse(INIAccess.INIRead(oGlobal.CompanyIni, "AgeingDays", "T4", "0"));
                intAge5 = int.Parse(INIAccess.INIRead(oGlobal.CompanyIni, "AgeingDays", "T5", "0"));
                intAge6 = int.Parse(INIAccess.INIRead(oGlobal.CompanyIni, "AgeingDays", "T6", "0"));
                #endregion Age Days

                // Only the first four characters of CurrentYear are used as the calendar year. For
                // example, a value starting "2024" gives a start date of "2024-04-01". The voucher
                // totals below cover that date up to ToDate.
                string strYear = objCmp.CurrentYear.ToString();
                strYear = strYear.Substring(0, 4);
                string startDate = strYear + "-04-01";
                string endDate = ObjFilter.ToDate.ToString("yyyy-MM-dd");
                // The database name is backtick-quoted once here and prefixed to every table name
                // below. This lets all the queries read from the database given by the caller
                // instead of the connection's default one.
                string strDb = QuoteIdentifier(DBName);
                List<MySqlParameter> lstAccParams = new List<MySqlParameter>();


                List<rpt_invoice> objLstinvoice = new List<rpt_invoice>();

                // The inner query selects matching, non-deleted accounts. The outer query
                // inner-joins them to account_balance for the current year, so an account with no
                // balance row for that year is left out of the report entirely.
                string sql = "select * from (";

                // GrpNo is turned into a string and split into @GrpNo0, @GrpNo1 and so on. Those
                // parameters are collected in lstAccParams and attached to the command before
                // Fill.
                sql +=   "Select AM.* from " + strDb + ".account_master AM," + strDb + ".account_detail AD where AD.AD_AccId = AM.AM_AccId and  AM_GrpNo in (" + BuildInList(Convert.ToString(ObjFilter.GrpNo), "@GrpNo", lstAccParams) + ") ";
                if (ObjFilter.CustId > 0)
                {
                    sql += "  and AM_AccId  = " + ObjFilter.CustId + " ";
                }
                if (ObjFilter.AgentId > 0)
                {
                    sql += "  and AD_AgentId1  = " + ObjFilter.AgentId + " ";
                }
                // The sub-group filter is skipped when ManualGrpIds is empty or the single value
                // "0". Any other value is split on commas into @SubGrpNo parameters, whose names
                // cannot clash with the @GrpNo ones.
                if (ObjFilter.ManualGrpIds != "" && ObjFilter.ManualGrpIds != "0")
                {
                    sql += "  and AM.AM_SubGrpNo  in (" + BuildInList(ObjFilter.ManualGrpIds, "@SubGrpNo", lstAccParams) + ") ";
                }
                // The @City placeholder is added under the same condition as the parameter binding
                // further down. Both checks must stay in step, or the command is sent with a
                // placeholder that has no value.
                if (ObjFilter.City != "")
                {
                    sql += "  and AD_City  = @City ";
                }
                    sql += "  and AM_DeleteFlag != 'T'   order by AM_AccName" ;

                sql +=  " ) A  join  (select * from " + strDb + ".account_balance  where AB_Year = '" + objCmp.CurrentYear +  "') B on A.AM_AccId = B.AB_AccId " +
                        "  order by A.AM_AccName";


                DataTable dtAcc = new DataTable();

                // The connection is taken once and then reused for the account query, the voucher
                // query and the reference query of every account in the loop.
                cn = objCmp.ConnectForReader(0);

                MySqlDataAdapter adError = new MySqlDataAdapter(sql, cn);
                if (ObjFilter.City != "")
                {
                    adError.SelectCommand.Parameters.AddWithValue("@City", ObjFilter.City ?? "");
                }
                adError.SelectCommand.Parameters.AddRange(lstAccParams.ToArray());
                adError.Fill(dtAcc);

                // Each account row becomes one rpt_invoice. A continue leaves the account out of
                // the report, and buckets are filled only for accounts that survive the side and
                // zero-balance filters.
                for (int j = 0; j < dtAcc.Rows.Count; j++)
                {
                    rpt_invoice objrpt_invoice = new rpt_invoice();
                    string strSign = "";
                    double dblOpng = 0;
                                                          
                    objrpt_invoice.CustomerId__IM_CustId = Convert.ToInt32(dtAcc.Rows[j]["AM_AccID"].ToString());
                    objrpt_invoice.CustomerName__IM_CustName = dtAcc.Rows[j]["Am_AccName"].ToString();
                    // The database name is stored on every row, so saved rows can be told apart by
                    // their source database.
                    objrpt_invoice.Note3__IM_Note3 = DBName.ToString();

                    // A DBNull opening amount turns into an empty string and stays at 0. The same
                    // empty-string test on the sign falls back to the account master's opening
                    // flag, and if that is empty too the sign is chosen below from the voucher
                    // totals.
                    if (dtAcc.Rows[j]["AB_Opening"] != null && dtAcc.Rows[j]["AB_Opening"].ToString() != "")
                    {
                        dblOpng = Convert.ToDouble(dtAcc.Rows[j]["AB_Opening"].ToString());
                    }
                    if (dtAcc.Rows[j]["AB_OpeningSign"] != null && dtAcc.Rows[j]["AB_OpeningSign"].ToString() != "")
                    {
                        strSign = dtAcc.Rows[j]["AB_OpeningSign"].ToString();
                    }
                    else
                    {
                        strSign = dtAcc.Rows[j]["AM_OpeningFlag"].ToString();
                    }

                    // Sums this account's vouchers for the current year from April 1 to ToDate,
                    // one row per V_Sign. The date clause is always added, because both date
                    // strings are built non-empty above.
                    sql = "select sum(V_Amt)OpngBal, V_Sign from "+ strDb +".vouchers where V_AccID = " + objrpt_invoice.CustomerId__IM_CustId + " and V_Year = '" + objCmp.CurrentYear + "'";
                    if (startDate != "" && endDate != "")
                    {
                        sql += " and  date(V_Date) BETWEEN   ('" + startDate + "') AND  ( '" + endDate + "') ";
                    }



                    sql += "  group by V_Sign ";

                    double debit = 0;
                    double credit = 0;

                    DataTable dt = new DataTable();
                    MySqlDataAdapter ad = new MySqlDataAdapter(sql, cn);
                    ad.Fill(dt);

                    // The sum for sign "C" is kept in debit and the sum for every other sign in
                    // credit. Because the query groups by V_Sign, each variable is assigned by at
                    // most one row, apart from non-C signs other than "D", which would overwrite
                    // credit.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        string sign = dt.Rows[i]["V_Sign"].ToString();
                        if (sign == "C")
                        {
                            debit = Convert.ToDouble(dt.Rows[i]["OpngBal"].ToString());
                        }
                        else
                        {
                            credit = Convert.ToDouble(dt.Rows[i]["OpngBal"].ToString());
                        }
                    }
                    // With no stored sign, the side whose voucher sum is larger decides the sign.
                    // A tie goes to "D".
                    if (strSign =="")
                    {
                        if (debit > credit)
                        {
                            strSign = "C";
                        }
                        else
                        {
                            strSign = "D";
                        }
                    }

                    // Vouchers on the same side as the opening sign increase the balance, and
                    // vouchers on the other side reduce it. Example: an opening of 100 D, "D"
                    // vouchers of 50 and "C" vouchers of 300 give 100 + 50 - 300 = -150.
                    if (strSign == "D")
                    {
                        dblOpng = dblOpng + credit - debit;
                    }
                    else
                    {
                        dblOpng = dblOpng + debit - credit;
                    }


                    // A negative balance is flipped to a positive amount on the other side, so the
                    // stored amount is never negative. In the example, -150 D becomes 150 C. The
                    // "C" check that follows then sees a positive amount and leaves it alone.
                    if (strSign == "D")
                    {
                        if (dblOpng >= 0)
                        {
                        }
                        else
                        {
                            strSign = "C";
                            dblOpng = dblOpng * -1;
                        }
                    }
                   

                    if (strSign == "C")
                    {
                        if (dblOpng >= 0)
                        {
                        }
                        else
                        {
                            strSign = "D";
                            dblOpng = dblOpng * -1;
                        }
                    }

                    // The balance and its side are kept in the DeliveryCharges and
                    // DeliveryPaidFlag fields of the row. The filters and the netting step below
                    // read them back from there.
                    objrpt_invoice.DeliveryCharges__IM_DeliveryCharges = dblOpng;
                    objrpt_invoice.DeliveryPaidFlag__IM_DeliveryPaidFlag = strSign;


                    // Unless both sides are wanted, Flag "I" keeps only "D" balances and every
                    // other Flag keeps only "C" balances. A zero balance keeps whatever sign it
                    // got, so it passes or fails this test on that sign alone.
                    if (blncreditdebitflag == false)
                    {
                        if (ObjFilter.Flag == "I" && objrpt_invoice.DeliveryPaidFlag__IM_DeliveryPaidFlag == "C")
                        {
                            continue;
                        }

                        if (ObjFilter.Flag != "I" && objrpt_invoice.DeliveryPaidFlag__IM_DeliveryPaidFlag == "D")
                        {
                            continue;
                        }
                    }

                    // Accounts whose balance is exactly zero are dropped unless detail rows are
                    // asked for.
                    if(ObjFilter.blnDetails == false)
                    {
                        if (objrpt_invoice.DeliveryCharges__IM_DeliveryCharges == 0)
                        {
                            continue;
                        }
                    }

                    #region get invoice

                    

                    // Purchase flags "P" and "J" read payment days from purchase_master, use
                    // reference types "P" (plus "PO" when opening references are shown), and take
                    // on-account amounts from PYMT and PR vouchers. Every other flag uses
                    // invoice_master, "I" (plus "IO"), and RCPT and SR vouchers. The initial
                    // strRTYpe is always replaced by one of the branches.
                    string tbl = strDb + ".invoice_master";
                    string strEtype = "'RCPT','SR'";
                    string strRTYpe = "I";
                    if (ObjFilter.Flag == "P" || ObjFilter.Flag =="J")
                    {
                        tbl = strDb + ".purchase_master";

                        if (ObjFilter.blnShowOpenning == true)
                        {
                            strRTYpe = "'P','PO'";
                        }
                        else
                        {
                            strRTYpe = "'P'";
                        }
                        strEtype = "'PYMT','PR'";
                    }
                    else
                    {
                        tbl = strDb + ".invoice_master";

                        if (ObjFilter.blnShowOpenning == true)
                        {
                            strRTYpe = "'I','IO'";
                        }
                        else
                        {
                            strRTYpe = "'I'";
                        }

                    }


                    // PendingAmt is the reference amount minus everything settled against it up to
                    // ToDate. DAYS counts from the due date (reference date plus IM_PymtDays) to
                    // the last settlement date, or to ToDate when nothing was settled. Example:
                    // dated 1 March with 30 payment days, due 31 March, settled 10 April, gives
                    // 10.
                    sql = " select A.* ,ifnull(RcvdAmt,0) RcvdAmt, B.ReceiptDate,ifnull(V.OnAccAmount,0) OnAccAmount , (R_Amt - ifnull(RcvdAmt,0)  ) PendingAmt, " + Environment.NewLine +
                        " DATEDIFF(ifnull(B.ReceiptDate,'" + ObjFilter.ToDate.ToString("yyyy-MM-dd") + "'),date_Add(R_Date,interval ifnull(IM_PymtDays,0) day)) DAYS     " + Environment.NewLine;


                    // This subquery selects this account's references of the chosen types dated on
                    // or before ToDate. It is left-joined to the master table by id so that a
                    // reference with no master row still appears, with null payment days.
                    sql += "  from ( select * from ( select R_Id,R_AccId,R_Date,R_Amt,R_Type  "+Environment.NewLine +
                        " from  " + strDb + ".reference RI " + Environment.NewLine +
                        " WHERE  RI.R_Type in  (" + strRTYpe + ")   " + Environment.NewLine;

                    sql += " and RI.R_AccId = " + objrpt_invoice.CustomerId__IM_CustId;
                    sql += " and date(RI.R_Date) <= '" + ObjFilter.ToDate.ToString("yyyy-MM-dd") + "' ";
                    sql += " ) R left JOIN " + Environment.NewLine;
                    sql += " (select IM_Id ,IM_PymtDays from  " + tbl + "  " + Environment.NewLine;
                  
                    sql += "   ) M on R.R_Id=M.IM_Id   " + Environment.NewLine;
                    sql +=   " ) A left JOIN " + Environment.NewLine;
                    // Settlements are references whose R_RefId and R_RefType point back at a
                    // reference row. Grouping by that pair gives one total and one latest date per
                    // settled reference, and the join matches on both id and type.
                    sql += " (Select Date(max(R_Date)) ReceiptDate,R_RefId,R_RefType,sum(R_Amt) RcvdAmt from " + strDb + ".reference where R_AccId = " + objrpt_invoice.CustomerId__IM_CustId + " and " +
                        "   R_RefType in (" + strRTYpe + ")   "+Environment.NewLine ;

                    sql += " and date(R_Date) <= '" + ObjFilter.ToDate.ToString("yyyy-MM-dd") + "' ";

                    sql += " group by R_RefId,R_RefType) B "+Environment.NewLine ;
                    sql += " ON A.R_Id = B.R_RefId  and A.R_Type = B.R_RefType "+Environment.NewLine ;

                    sql += " left join " + Environment.NewLine;

                    // On-account amounts are summed per account over vouchers of the chosen entry
                    // types up to ToDate. The value repeats on every reference row of the account,
                    // and a missing sum becomes 0 through ifnull.
                    sql +=" (select sum(V_OnAccAmt) OnAccAmount,V_AccId from " + strDb + ".vouchers where  V_EntryType in (" +strEtype + ") and V_Extra2 != 'T' and V_AccId = " + objrpt_invoice.CustomerId__IM_CustId + "  "+Environment.NewLine;
                    sql += " and date(V_Date) <= '" + ObjFilter.ToDate.ToString("yyyy-MM-dd") + "' ";
                    sql += "  and V_OnAccAmt > 0 group by V_AccId ) V on A.R_AccId = V.V_AccId "+Environment.NewLine ;


                  

                    // References come back oldest first. The bucket totals do not depend on this
                    // order, because every row is only added into one of the six buckets.
                    sql += " order by  A.R_Date  " + Environment.NewLine ;


                    DataTable dtInv= new DataTable();

                    MySqlDataAdapter adInv = new MySqlDataAdapter(sql, cn);
                    adInv.Fill(dtInv);

                    for (int i = 0; i < dtInv.Rows.Count; i++)
                    {
                        int intDays = 0;
                        double dblPendingAmt = 0;
                        double dblCreditAmount = 0;
                        // A null pending amount or day count reads as an empty string and stays 0.
                        // A fully settled reference therefore adds nothing to any bucket,
                        // whichever bucket its DAYS value picks.
                        if (dtInv.Rows[i]["PendingAmt"] != null && dtInv.Rows[i]["PendingAmt"].ToString() != "")
                        {
                            dblPendingAmt = Convert.ToDouble(dtInv.Rows[i]["PendingAmt"].ToString());
                        }

                        if (dtInv.Rows[i]["DAYS"] != null && dtInv.Rows[i]["DAYS"].ToString() != "")
                        {
                            intDays = Convert.ToInt32(dtInv.Rows[i]["DAYS"].ToString());
                        }
                        // For a reference still owed, the SQL day count is replaced by the plain
                        // days between the reference date and ToDate, without payment days.
                        // Example: dated 1 January with ToDate 31 March in a non-leap year gives
                        // 89.
                        if (dblPendingAmt > 0)
                        {
                            DateTime dttrno = Convert.ToDateTime(dtInv.Rows[i]["R_Date"].ToString());
                            TimeSpan tsSpan = ObjFilter.ToDate - dttrno;
                            intDays = tsSpan.Days;

                            if (dtInv.Rows[i]["OnAccAmount"] != null && dtInv.Rows[i]["OnAccAmount"].ToString() != "")
                            {
                                dblCreditAmount = Convert.ToDouble(dtInv.Rows[i]["OnAccAmount"].ToString());
                            }
                        }


                        // A bucket k with a positive limit takes day counts above limit k-1 and up
                        // to limit k. The first zero limit after a positive one makes that bucket
                        // open-ended. With T1=30, T2=60, T3=90 and the rest 0, a reference 45 days
                        // old goes to bucket 2 and one 120 days old goes to bucket 4. If T1 is 0
                        // or less, every reference lands in bucket 1.
                        if (intAge1 > 0)
                        {
                            // A negative day count, where the due date is still ahead of the
                            // settlement date, is at most T1 and so falls in bucket 1.
                            if (intDays <= intAge1)
                            {
                                objrpt_invoice.Chrg1Amt__IM_Chrg1Amt = objrpt_invoice.Chrg1Amt__IM_Chrg1Amt + dblPendingAmt;
                                continue;
                            }
                        }
                        else
                        {
                            objrpt_invoice.Chrg1Amt__IM_Chrg1Amt = objrpt_invoice.Chrg1Amt__IM_Chrg1Amt + dblPendingAmt;
                            continue;
                        }
                        if (intAge2 > 0)
                        {
                            if (intDays > intAge1 && intDays <= intAge2)
                            {
                                objrpt_invoice.Chrg2Amt__IM_Chrg2Amt = objrpt_invoice.Chrg2Amt__IM_Chrg2Amt + dblPendingAmt;
                                continue;
                            }
                        }
                        else
                        {
                            if (intAge1 > 0)
                            {
                                objrpt_invoice.Chrg2Amt__IM_Chrg2Amt = objrpt_invoice.Chrg2Amt__IM_Chrg2Amt + dblPendingAmt;
                                continue;
                            }
                        }

                        if (intAge3 > 0)
                        {
                            if (intDays > intAge2 && intDays <= intAge3)
                            {
                                objrpt_invoice.Chrg3Amt__IM_Chrg3Amt = objrpt_invoice.Chrg3Amt__IM_Chrg3Amt + dblPendingAmt;
                                continue;
                            }
                        }
                        else
                        {
                            if (intAge2 > 0)
                            {
                                objrpt_invoice.Chrg3Amt__IM_Chrg3Amt = objrpt_invoice.Chrg3Amt__IM_Chrg3Amt + dblPendingAmt;
                                continue;
                            }
                        }
                        if (intAge4 > 0)
                        {
                            if (intDays > intAge3 && intDays <= intAge4)
                            {
                                objrpt_invoice.Chrg4Amt__IM_Chrg4Amt = objrpt_invoice.Chrg4Amt__IM_Chrg4Amt + dblPendingAmt;
                                continue;
                            }
                        }
                        else
                        {
                            if (intAge3 > 0)
                            {
                                objrpt_invoice.Chrg4Amt__IM_Chrg4Amt = objrpt_invoice.Chrg4Amt__IM_Chrg4Amt + dblPendingAmt;
                                continue;
                            }
                        }

                        if (intAge5 > 0)
                        {
                            if (intDays > intAge4 && intDays <= intAge5)
                            {
                                objrpt_invoice.Chrg5Amt__IM_Chrg5Amt = objrpt_invoice.Chrg5Amt__IM_Chrg5Amt + dblPendingAmt;
                                continue;
                            }
                        }
                        else 
                        {
                            if (intAge4 > 0)
                            {
                                objrpt_invoice.Chrg5Amt__IM_Chrg5Amt = objrpt_invoice.Chrg5Amt__IM_Chrg5Amt + dblPendingAmt;
                                continue;
                            }
                        }

                        // Bucket 6 is the last test, so no continue is needed. With all six limits
                        // positive, only day counts up to T6 are added here.
                        if (intAge6 > 0)
                        {
                            if (intDays > intAge5 && intDays <= intAge6)
                            {
                                objrpt_invoice.Chrg6Amt__IM_Chrg6Amt = objrpt_invoice.Chrg6Amt__IM_Chrg6Amt + dblPendingAmt;
                            }
                        }
                        else
                        {
                            if (intAge5 > 0)
                            {
                                objrpt_invoice.Chrg6Amt__IM_Chrg6Amt = objrpt_invoice.Chrg6Amt__IM_Chrg6Amt + dblPendingAmt;
                            }
                        }

                    }

                    // Chrg9 holds the sum of the six buckets. The netting step below combines it
                    // with the account balance.
                    objrpt_invoice.Chrg9Amt__IM_Chrg9Amt = objrpt_invoice.Chrg1Amt__IM_Chrg1Amt + objrpt_invoice.Chrg2Amt__IM_Chrg2Amt +
                        objrpt_invoice.Chrg3Amt__IM_Chrg3Amt + objrpt_invoice.Chrg4Amt__IM_Chrg4Amt + objrpt_invoice.Chrg5Amt__IM_Chrg5Amt + objrpt_invoice.Chrg6Amt__IM_Chrg6Amt;

                    #endregion


                    #region calculate receipt  

                    


                    #region opening
                    // For sales flags, a "C" balance is added to the bucket total and a "D"
                    // balance is subtracted from it. The result is stored in PackinCharges as a
                    // positive amount with the opposite side flag. Example: a total of 500 and a
                    // balance of 700 D give -200, stored as 200 with flag "D".
                    if (ObjFilter.Flag == "I")
                    {

                        if (objrpt_invoice.DeliveryPaidFlag__IM_DeliveryPaidFlag == "C")
                        {
                            objrpt_invoice.PackinCharges__IM_PackingCharges = objrpt_invoice.Chrg9Amt__IM_Chrg9Amt + objrpt_invoice.DeliveryCharges__IM_DeliveryCharges;
                            objrpt_invoice.PackingPaidFlag__IM_PackingPaidFlag = "D";

                            if (objrpt_invoice.PackinCharges__IM_PackingCharges < 0)
                            {
                                objrpt_invoice.PackinCharges__IM_PackingCharges = objrpt_invoice.PackinCharges__IM_PackingCharges * -1;
                                objrpt_invoice.PackingPaidFlag__IM_PackingPaidFlag = "C";
                            }
                        }

                        if (objrpt_invoice.DeliveryPaidFlag__IM_DeliveryPaidFlag == "D")
                        {
                            objrpt_invoice.PackinCharges__IM_PackingCharges = objrpt_invoice.Chrg9Amt__IM_Chrg9Amt - objrpt_invoice.DeliveryCharges__IM_DeliveryCharges; ;
                            objrpt_invoice.PackingPaidFlag__IM_PackingPaidFlag = "C";
                            if (objrpt_invoice.PackinCharges__IM_PackingCharges < 0)
                            {
                                objrpt_invoice.PackinCharges__IM_PackingCharges = objrpt_invoice.PackinCharges__IM_PackingCharges * -1;
                                objrpt_invoice.PackingPaidFlag__IM_PackingPaidFlag = "D";
                            }
                        }


                       
                    }
                    else
                    {
                       

                        // Purchase and other flags use the mirror rule: a "C" balance is
                        // subtracted and a "D" balance is added. The same flip to a positive
                        // amount on the other side applies when the result is negative.
                        if (objrpt_invoice.DeliveryPaidFlag__IM_DeliveryPaidFlag == "C")
                        {
                            objrpt_invoice.PackinCharges__IM_PackingCharges = objrpt_invoice.Chrg9Amt__IM_Chrg9Amt - objrpt_invoice.DeliveryCharges__IM_DeliveryCharges;
                            objrpt_invoice.PackingPaidFlag__IM_PackingPaidFlag = "D";

                            if (objrpt_invoice.PackinCharges__IM_PackingCharges < 0)
                            {
                                objrpt_invoice.PackinCharges__IM_PackingCharges = objrpt_invoice.PackinCharges__IM_PackingCharges * -1;
                                objrpt_invoice.PackingPaidFlag__IM_PackingPaidFlag = "C";
                            }
                        }

                        if (objrpt_invoice.DeliveryPaidFlag__IM_DeliveryPaidFlag == "D")
                        {
                            objrpt_invoice.PackinCharges__IM_PackingCharges = objrpt_invoice.Chrg9Amt__IM_Chrg9Amt + objrpt_invoice.DeliveryCharges__IM_DeliveryCharges; ;
                            objrpt_invoice.PackingPaidFlag__IM_PackingPaidFlag = "C";
                            if (objrpt_invoice.PackinCharges__IM_PackingCharges < 0)
                            {
                                objrpt_invoice.PackinCharges__IM_PackingCharges = objrpt_invoice.PackinCharges__IM_PackingCharges * -1;
                                objrpt_invoice.PackingPaidFlag__IM_PackingPaidFlag = "D";
                            }
                        }

                        

                       
                    }
                    #endregion opening


                  

                  



                    // When adjustment is asked for and the netted amount is positive, the amount
                    // is taken out of the buckets from the oldest (6) toward the newest (1). A
                    // bucket no larger than the remaining amount is cleared and the rest carries
                    // on. The first larger bucket absorbs the remainder and ends the loop.
                    if (ObjFilter.Flag == "P" || ObjFilter.Flag == "J")
                    {
                     
                        if (ObjFilter.blnAdjustOP == true && objrpt_invoice.PackinCharges__IM_PackingCharges > 0)
                        {
                            double dblAmt = objrpt_invoice.PackinCharges__IM_PackingCharges;
                            // The loop always ends. Each pass either clears a positive bucket,
                            // which can happen at most six times, or sets dblAmt to 0.
                            while (dblAmt > 0)
                            {
                                if (objrpt_invoice.Chrg6Amt__IM_Chrg6Amt > 0)
                                {
                                    if (dblAmt >= objrpt_invoice.Chrg6Amt__IM_Chrg6Amt)
                                    {
                                        dblAmt = dblAmt - objrpt_invoice.Chrg6Amt__IM_Chrg6Amt;
                                        objrpt_invoice.Chrg6Amt__IM_Chrg6Amt = 0;
                                    }
                                    else
                                    {
                                        // For the purchase flags, a partly used bucket is
                                        // increased by the remainder when the netted flag is "C"
                                        // and reduced when it is "D". Example: 250 with flag "D"
                                        // against bucket 6 = 100 and bucket 4 = 200 clears bucket
                                        // 6, skips bucket 5 if it is zero, and leaves bucket 4 at
                                        // 200 - 150 = 50.
                                        if (objrpt_invoice.PackingPaidFlag__IM_PackingPaidFlag == "C")
                                        {
                                            objrpt_invoice.Chrg6Amt__IM_Chrg6Amt = objrpt_invoice.Chrg6Amt__IM_Chrg6Amt + dblAmt;
                                        }
                                        else
                                        {
                                            objrpt_invoice.Chrg6Amt__IM_Chrg6Amt = objrpt_invoice.Chrg6Amt__IM_Chrg6Amt - dblAmt;
                                        }

                                        dblAmt = 0;
                                    }
                                }
                                else
                                {
                                    if (objrpt_invoice.Chrg5Amt__IM_Chrg5Amt > 0)
                                    {
                                        if (dblAmt >= objrpt_invoice.Chrg5Amt__IM_Chrg5Amt)
                                        {
                                            dblAmt = dblAmt - objrpt_invoice.Chrg5Amt__IM_Chrg5Amt;
                                            objrpt_invoice.Chrg5Amt__IM_Chrg5Amt = 0;
                                        }
                                        else
                                        {
                                            if (objrpt_invoice.PackingPaidFlag__IM_PackingPaidFlag == "C")
                                            {
                                                objrpt_invoice.Chrg5Amt__IM_Chrg5Amt = objrpt_invoice.Chrg5Amt__IM_Chrg5Amt + dblAmt;
                                            }
                                            else
                                            {
                                                objrpt_invoice.Chrg5Amt__IM_Chrg5Amt = objrpt_invoice.Chrg5Amt__IM_Chrg5Amt - dblAmt;
                                            }

                                            dblAmt = 0;
                                        }
                                    }
                                    else
                                    {
                                        if (objrpt_invoice.Chrg4Amt__IM_Chrg4Amt > 0)
                                        {
                                            if (dblAmt >= objrpt_invoice.Chrg4Amt__IM_Chrg4Amt)
                                            {
                                                dblAmt = dblAmt - objrpt_invoice.Chrg4Amt__IM_Chrg4Amt;
                                                objrpt_invoice.Chrg4Amt__IM_Chrg4Amt = 0;
                                            }
                                            else
                                            {
                                                if (objrpt_invoice.PackingPaidFlag__IM_PackingPaidFlag == "C")
                                                {
                                                    objrpt_invoice.Chrg4Amt__IM_Chrg4Amt = objrpt_invoice.Chrg4Amt__IM_Chrg4Amt + dblAmt;
                                                }
                                                else
                                                {
                                                    objrpt_invoice.Chrg4Amt__IM_Chrg4Amt = objrpt_invoice.Chrg4Amt__IM_Chrg4Amt - dblAmt;
                                                }

                                                dblAmt = 0;
                                            }
                                        }
                                        else
                                        {
                                            if (objrpt_invoice.Chrg3Amt__IM_Chrg3Amt > 0)
                                            {
                                                if (dblAmt >= objrpt_invoice.Chrg3Amt__IM_Chrg3Amt)
                                                {
                                                    dblAmt = dblAmt - objrpt_invoice.Chrg3Amt__IM_Chrg3Amt;
                                                    objrpt_invoice.Chrg3Amt__IM_Chrg3Amt = 0;
                                                }
                                                else
                                                {
                                                    if (objrpt_invoice.PackingPaidFlag__IM_PackingPaidFlag == "C")
                                                    {
                                                        objrpt_invoice.Chrg3Amt__IM_Chrg3Amt = objrpt_invoice.Chrg3Amt__IM_Chrg3Amt + dblAmt;
                                                    }
                                                    else
                                                    {
                                                        objrpt_invoice.Chrg3Amt__IM_Chrg3Amt = objrpt_invoice.Chrg3Amt__IM_Chrg3Amt - dblAmt;
                                                    }

                                                    dblAmt = 0;
                                                }
                                            }
                                            else
                                            {
                                                if (objrpt_invoice.Chrg2Amt__IM_Chrg2Amt > 0)
                                                {
                                                    if (dblAmt >= objrpt_invoice.Chrg2Amt__IM_Chrg2Amt)
                                                    {
                                                        dblAmt = dblAmt - objrpt_invoice.Chrg2Amt__IM_Chrg2Amt;
                                                        objrpt_invoice.Chrg2Amt__IM_Chrg2Amt = 0;
                                                    }
                                                    else
                                                    {
                                                        if (objrpt_invoice.PackingPaidFlag__IM_PackingPaidFlag == "C")
                                                        {
                                                            objrpt_invoice.Chrg2Amt__IM_Chrg2Amt = objrpt_invoice.Chrg2Amt__IM_Chrg2Amt + dblAmt;
                                                        }
                                                        else
                                                        {
                                                            objrpt_invoice.Chrg2Amt__IM_Chrg2Amt = objrpt_invoice.Chrg2Amt__IM_Chrg2Amt - dblAmt;
                                                        }

                                                        dblAmt = 0;
                                                    }
                                                }
                                                else
                                                {
                                                    if (objrpt_invoice.Chrg1Amt__IM_Chrg1Amt > 0)
                                                    {
                                                        if (dblAmt >= objrpt_invoice.Chrg1Amt__IM_Chrg1Amt)
                                                        {
                                                            dblAmt = dblAmt - objrpt_invoice.Chrg1Amt__IM_Chrg1Amt;
                                                            objrpt_invoice.Chrg1Amt__IM_Chrg1Amt = 0;
                                                        }
                                                        else
                                                        {
                                                            if (objrpt_invoice.PackingPaidFlag__IM_PackingPaidFlag == "C")
                                                            {
                                                                objrpt_invoice.Chrg1Amt__IM_Chrg1Amt = objrpt_invoice.Chrg1Amt__IM_Chrg1Amt + dblAmt;
                                                            }
                                                            else
                                                            {
                                                                objrpt_invoice.Chrg1Amt__IM_Chrg1Amt = objrpt_invoice.Chrg1Amt__IM_Chrg1Amt - dblAmt;
                                                            }

                                                            dblAmt = 0;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        objrpt_invoice.PackinCharges__IM_PackingCharges = dblAmt;
                                                        dblAmt = 0;
                                                    }
                                                }
                                            }
                                        }
                                    }

                                }
                            }

                            objrpt_invoice.PackinCharges__IM_PackingCharges = dblAmt;
                          
                        }
                    }
                    else
                    {
                        // For sales flags the same oldest-first walk runs. Here a partly used
                        // bucket grows when the netted flag is "D" and shrinks when it is "C".
                        if (ObjFilter.blnAdjustOP == true && objrpt_invoice.PackinCharges__IM_PackingCharges > 0)
                        {
                            double dblAmt = objrpt_invoice.PackinCharges__IM_PackingCharges;
                            while (dblAmt > 0)
                            {
                                if (objrpt_invoice.Chrg6Amt__IM_Chrg6Amt > 0)
                                {
                                    if (dblAmt >= objrpt_invoice.Chrg6Amt__IM_Chrg6Amt)
                                    {
                                        dblAmt = dblAmt - objrpt_invoice.Chrg6Amt__IM_Chrg6Amt;
                                        objrpt_invoice.Chrg6Amt__IM_Chrg6Amt = 0;
                                    }
                                    else
                                    {
                                        if (objrpt_invoice.PackingPaidFlag__IM_PackingPaidFlag == "D")
                                        {
                                            objrpt_invoice.Chrg6Amt__IM_Chrg6Amt = objrpt_invoice.Chrg6Amt__IM_Chrg6Amt + dblAmt;
                                        }
                                        else
                                        {
                                            objrpt_invoice.Chrg6Amt__IM_Chrg6Amt = objrpt_invoice.Chrg6Amt__IM_Chrg6Amt - dblAmt;
                                        }

                                        dblAmt = 0;
                                    }
                                }
                                else
                                {
                                    if (objrpt_invoice.Chrg5Amt__IM_Chrg5Amt > 0)
                                    {
                                        if (dblAmt >= objrpt_invoice.Chrg5Amt__IM_Chrg5Amt)
                                        {
                                            dblAmt = dblAmt - objrpt_invoice.Chrg5Amt__IM_Chrg5Amt;
                                            objrpt_invoice.Chrg5Amt__IM_Chrg5Amt = 0;
                                        }
                                        else
                                        {
                                            if (objrpt_invoice.PackingPaidFlag__IM_PackingPaidFlag == "D")
                                            {
                                                objrpt_invoice.Chrg5Amt__IM_Chrg5Amt = objrpt_invoice.Chrg5Amt__IM_Chrg5Amt + dblAmt;
                                            }
                                            else
                                            {
                                                objrpt_invoice.Chrg5Amt__IM_Chrg5Amt = objrpt_invoice.Chrg5Amt__IM_Chrg5Amt - dblAmt;
                                            }

                                            dblAmt = 0;
                                        }
                                    }
                                    else
                                    {
                                        if (objrpt_invoice.Chrg4Amt__IM_Chrg4Amt > 0)
                                        {
                                            if (dblAmt >= objrpt_invoice.Chrg4Amt__IM_Chrg4Amt)
                                            {
                                                dblAmt = dblAmt - objrpt_invoice.Chrg4Amt__IM_Chrg4Amt;
                                                objrpt_invoice.Chrg4Amt__IM_Chrg4Amt = 0;
                                            }
                                            else
                                            {
                                                if (objrpt_invoice.PackingPaidFlag__IM_PackingPaidFlag == "D")
                                                {
                                                    objrpt_invoice.Chrg4Amt__IM_Chrg4Amt = objrpt_invoice.Chrg4Amt__IM_Chrg4Amt + dblAmt;
                                                }
                                                else
                                                {
                                                    objrpt_invoice.Chrg4Amt__IM_Chrg4Amt = objrpt_invoice.Chrg4Amt__IM_Chrg4Amt - dblAmt;
                                                }

                                                dblAmt = 0;
                                            }
                                        }
                                        else
                                        {
                                            if (objrpt_invoice.Chrg3Amt__IM_Chrg3Amt > 0)
                                            {
                                                if (dblAmt >= objrpt_invoice.Chrg3Amt__IM_Chrg3Amt)
                                                {
                                                    dblAmt = dblAmt - objrpt_invoice.Chrg3Amt__IM_Chrg3Amt;
                                                    objrpt_invoice.Chrg3Amt__IM_Chrg3Amt = 0;
                                                }
                                                else
                                                {
                                                    if (objrpt_invoice.PackingPaidFlag__IM_PackingPaidFlag == "D")
                                                    {
                                                        objrpt_invoice.Chrg3Amt__IM_Chrg3Amt = objrpt_invoice.Chrg3Amt__IM_Chrg3Amt + dblAmt;
                                                    }
                                                    else
                                                    {
                                                        objrpt_invoice.Chrg3Amt__IM_Chrg3Amt = objrpt_invoice.Chrg3Amt__IM_Chrg3Amt - dblAmt;
                                                    }

                                                    dblAmt = 0;
                                                }
                                            }
                                            else
                                            {
                                                if (objrpt_invoice.Chrg2Amt__IM_Chrg2Amt > 0)
                                                {
                                                    if (dblAmt >= objrpt_invoice.Chrg2Amt__IM_Chrg2Amt)
                                                    {
                                                        dblAmt = dblAmt - objrpt_invoice.Chrg2Amt__IM_Chrg2Amt;
                                                        objrpt_invoice.Chrg2Amt__IM_Chrg2Amt = 0;
                                                    }
                                                    else
                                                    {
                                                        if (objrpt_invoice.PackingPaidFlag__IM_PackingPaidFlag == "D")
                                                        {
                                                            objrpt_invoice.Chrg2Amt__IM_Chrg2Amt = objrpt_invoice.Chrg2Amt__IM_Chrg2Amt + dblAmt;
                                                        }
                                                        else
                                                        {
                                                            objrpt_invoice.Chrg2Amt__IM_Chrg2Amt = objrpt_invoice.Chrg2Amt__IM_Chrg2Amt - dblAmt;
                                                        }

                                                        dblAmt = 0;
                                                    }
                                                }
                                                else
                                                {
                                                    if (objrpt_invoice.Chrg1Amt__IM_Chrg1Amt > 0)
                                                    {
                                                        if (dblAmt >= objrpt_invoice.Chrg1Amt__IM_Chrg1Amt)
                                                        {
                                                            dblAmt = dblAmt - objrpt_invoice.Chrg1Amt__IM_Chrg1Amt;
                                                            objrpt_invoice.Chrg1Amt__IM_Chrg1Amt = 0;
                                                        }
                                                        else
                                                        {
                                                            if (objrpt_invoice.PackingPaidFlag__IM_PackingPaidFlag == "D")
                                                            {
                                                                objrpt_invoice.Chrg1Amt__IM_Chrg1Amt = objrpt_invoice.Chrg1Amt__IM_Chrg1Amt + dblAmt;
                                                            }
                                                            else
                                                            {
                                                                objrpt_invoice.Chrg1Amt__IM_Chrg1Amt = objrpt_invoice.Chrg1Amt__IM_Chrg1Amt - dblAmt;
                                                            }

                                                            dblAmt = 0;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        objrpt_invoice.PackinCharges__IM_PackingCharges = dblAmt;
                                                        dblAmt = 0;
                                                    }
                                                }
                                            }
                                        }
                                    }

                                }
                            }

                            objrpt_invoice.PackinCharges__IM_PackingCharges = dblAmt;
                           
                        }
                    }


                    objrpt_invoice.Chrg9Amt__IM_Chrg9Amt = objrpt_invoice.Chrg1Amt__IM_Chrg1Amt + objrpt_invoice.Chrg2Amt__IM_Chrg2Amt +
                        objrpt_invoice.Chrg3Amt__IM_Chrg3Amt + objrpt_invoice.Chrg4Amt__IM_Chrg4Amt + objrpt_invoice.Chrg5Amt__IM_Chrg5Amt;

                    #endregion


                    // Each surviving account row is marked as new and tagged with this machine's
                    // id before it is collected.
                    objrpt_invoice.SaveFlag = "New";
                    objrpt_invoice.MacId__IM_MacId = oGlobal.MacId;
                    objLstinvoice.Add(objrpt_invoice);
                }

                // Saving starts only after every account has been built. An exception raised
                // earlier in the loop therefore leaves nothing saved for this call. Each
                // rpt_invoice is passed to ObjAmiDL.Save as an AmiData.
                for (int j = 0; j < objLstinvoice.Count; j++)
                {
                    AmiData obj_Ami = new AmiData();
                    obj_Ami = objLstinvoice[j];
                    obj_Ami.SaveFlag = "New";
                    int intReturn = ObjAmiDL.Save(obj_Ami);
                }


            }

            catch (Exception ex)
            {
                // The message carries the class name, method name, exception text and source. It
                // is shown in a message box and written to the exception log, and the exception is
                // not rethrown, so callers get no error signal.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Wraps the name in backticks and doubles any backtick inside it, so the whole string
        /// stays one identifier. For example, acc`db becomes `acc``db`, and null becomes an empty
        /// quoted name.
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return "`" + (name ?? "").Replace("`", "``") + "`";
        }

        private static string BuildInList(string values, string prefix, List<MySqlParameter> parameters)
        {
            List<string> names = new List<string>();
            foreach (string part in (values ?? "").Split(','))
            {
                string name = prefix + names.Count;
                names.Add(name);
                parameters.Add(new MySqlParameter(name, part.Trim().Trim('\'')));
            }
            return string.Join(",", names);
        }

    }
}
