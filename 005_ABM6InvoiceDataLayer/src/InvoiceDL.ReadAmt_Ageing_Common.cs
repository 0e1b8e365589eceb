/*
 * Builds an outstanding-balance ageing report for the sales or purchase side of the ledger and
 * stores one row per account through ObjAmiDL.Save. A first query lists the selected accounts with
 * their year closing balance and their summed on-account voucher amounts. For each account, a
 * second query lists its open bills up to the report date with the pending amount and age in days.
 * Each pending amount is added to one of six ageing buckets, whose day limits T1 to T6 come from
 * the AgeingDays section of the company INI file. The buckets are then netted against the closing
 * balance and, if asked for, the net balance is offset against the oldest buckets first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using LorraTor;
using ABM6_Challan.Defination;
using MySql.Data.MySqlClient;
using ClassLibrary1;
using ABM6_Quote.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Fills and saves one rpt_invoice per matching account, reusing its charge and flag fields
        /// as report columns. ObjFilter.Flag picks the side: "P" or "J" reads purchase bills, and
        /// any other value reads sales invoices. Everything up to the final save loop only builds
        /// ObjList in memory. Any exception is caught and reported at the end, so the caller gets
        /// no result or error back.
        /// </summary>
        public void ReadAmt_Ageing_Common(InvoiceFilter ObjFilter, string DBName, bool blncreditdebitflag)
        {
            string SaveFlag, Flag;
            int T1, T2, T3, T4, T5, T6;
            string ToDate;
            List<rpt_invoice> ObjList = new List<rpt_invoice>();

            try
            {
                // SaveFlag filters reference rows by R_type in the account query, and Flag filters
                // them by R_RefType in the bill query. Both are "I" only when ObjFilter.Flag is
                // exactly "I". Every other flag, "J" included, uses "P".
                SaveFlag = "I";
                Flag = "I";
                if (ObjFilter.Flag != "I") { SaveFlag = "P"; Flag = "P"; }


                T1 = 0; T2 = 0; T3 = 0; T4 = 0; T5 = 0; T6 = 0;
                // Each limit is the upper day bound of one ageing bucket. A value that is not an
                // integer makes int.Parse throw, and the catch block at the end reports it. The
                // bucket code below expects the limits that are set to be ascending (T1 < T2 <
                // ...). A zero limit means that bucket and every later one is unused.
                T1 = int.Parse(INIAccess.INIRead(oGlobal.CompanyIni, "AgeingDays", "T1", "0"));
                T2 = int.Parse(INIAccess.INIRead(oGlobal.CompanyIni, "AgeingDays", "T2", "0"));
                T3 = int.Parse(INIAccess.INIRead(oGlobal.CompanyIni, "AgeingDays", "T3", "0"));
                T4 = int.Parse(INIAccess.INIRead(oGlobal.CompanyIni, "AgeingDays", "T4", "0"));
                T5 = int.Parse(INIAccess.INIRead(oGlobal.CompanyIni, "AgeingDays", "T5", "0"));
                T6 = int.Parse(INIAccess.INIRead(oGlobal.CompanyIni, "AgeingDays", "T6", "0"));




                // This date string is the report cut-off. It is used as the DATEDIFF reference
                // when ageing by bill date.
                ToDate = ObjFilter.ToDate.ToString("yyyy-MM-dd");

                // strcondition lists the voucher entry types whose on-account amounts are summed.
                // Sales reads 'RCPT' and 'SR', and purchase ("P" or "J") reads 'PYMT' and 'PR'.
                string strinvtable = DBName + ".invoice_master",strcondition = "'RCPT','SR'";
                if (ObjFilter.Flag == "P" || ObjFilter.Flag == "J")
                {
                    strinvtable = DBName + ".purchase_master";
                    strcondition = "'PYMT','PR'";
                }
                else
                {
                    strinvtable = DBName + ".invoice_master";
                    strcondition = "'RCPT','SR'";
                }
                
                string strsql = "";


                
                
                // The derived table A returns one row per account that has at least one reference
                // row of type SaveFlag. It joins on account detail and on the balance row for the
                // company's current year, so an account without such a balance row drops out.
                strsql = " select * from ( ";
                strsql = strsql + " Select AB.AB_Closing,AB.AB_ClosingSign,AM_AccID,Am_AccName ";
                strsql = strsql + " from " + DBName + ".account_master AM," + DBName + ".reference R," + DBName + ".account_detail AD ," + DBName + ".account_balance AB ";
                strsql = strsql + " where R.R_type = '" + SaveFlag + "' and R.R_AccId = AM.AM_AccId ";
                strsql = strsql + " and AD.AD_AccId = AM.AM_AccId and AM.AM_AccId = AB.AB_AccId and AB.AB_Year = '" + objCmp.CurrentYear + "'";
                // GrpNo is inserted as written, so it must already be a comma-separated list of
                // group numbers that is valid inside IN ( ).
                strsql = strsql + " and  AM_GrpNo in (" + ObjFilter.GrpNo + ") ";
                // Zero or negative CustId and AgentId mean no filter on customer or agent.
                if (ObjFilter.CustId > 0)
                    strsql = strsql + "  and AM_AccId  = " + ObjFilter.CustId + " ";

                if (ObjFilter.AgentId > 0)
                    strsql = strsql + "  and AD_AgentId1  = " + ObjFilter.AgentId + " ";

                // Only the city is passed as a parameter. The same null-or-empty test must be
                // repeated where the parameter is added, or the query would reference @City
                // without a value.
                if (ObjFilter.City != null && ObjFilter.City != "")
                {
                    strsql = strsql + "  and AD_City  = @City ";
                }
                strsql = strsql + "  and AM_DeleteFlag != 'T' ";
                // Grouping by R_AccId collapses the several reference rows an account can have
                // into one output row.
                strsql = strsql + " group by R.R_AccId  ) A ";

                // The left join keeps accounts with no matching vouchers. For them OnAccAmount
                // comes back as DBNull, which the row loop treats as zero. Only positive
                // on-account amounts dated on or before the cut-off count, and vouchers with
                // V_Extra2 = 'T' are left out.
                strsql = strsql + " left join ";
                strsql = strsql + " ( select sum(V_OnAccAmt) OnAccAmount,V_AccId from vouchers ";
                strsql = strsql + " where  V_EntryType in (" + strcondition + ") and V_Extra2 != 'T' ";
                strsql = strsql + "  and date(V_Date) <= '" + ObjFilter.ToDate.ToString("yyyy-MM-dd")
                    + "' ";
                if (ObjFilter.CustId > 0)
                    strsql = strsql + "  and V_AccId  = " + ObjFilter.CustId + " ";

                strsql = strsql + " and V_OnAccAmt > 0 group by V_AccId ";
                strsql = strsql + " ) B on A.AM_Accid = B.V_AccId ";
                // Rows come back ordered by account name, and that order is the order in which
                // rows are added to ObjList and saved.
                strsql = strsql + " order by A.AM_AccName ";

                DataTable dtmain = new DataTable();
                
                // The same connection, cn, is used for the account query and for every per-account
                // bill query inside the loop.
                cn = objCmp.ConnectForReader();
                MySqlDataAdapter da = new MySqlDataAdapter(strsql, cn);
                if (ObjFilter.City != null && ObjFilter.City != "")
                    da.SelectCommand.Parameters.AddWithValue("@City", ObjFilter.City);
                da.Fill(dtmain);
                // Each account row yields exactly one rpt_invoice. Every bucket total and balance
                // below is built up on that single object before it is added to ObjList.
                for (int i = 0; i < dtmain.Rows.Count; i++)
                {

                    rpt_invoice obj = new rpt_invoice();
                    string strSrDr = "";
                    double valclosing = 0, valonaccamt = 0;

                    
                    // These DataRow indexers return DBNull rather than null for empty columns.
                    // DBNull.ToString() is the empty string, which is why each value is tested
                    // against "" before it is converted.
                    obj.CustomerId__IM_CustId = Convert.ToInt32(dtmain.Rows[i]["AM_AccID"].ToString());
                    obj.CustomerName__IM_CustName = dtmain.Rows[i]["Am_AccName"].ToString();
                    // Each row is tagged with the database name it was read from.
                    obj.Note3__IM_Note3 = DBName.ToString();
                    if (dtmain.Rows[i]["AB_Closing"] != null && dtmain.Rows[i]["AB_Closing"].ToString() != "")
                    {
                        valclosing = Convert.ToDouble(dtmain.Rows[i]["AB_Closing"].ToString());
                    }
                    if (dtmain.Rows[i]["AB_ClosingSign"] != null && dtmain.Rows[i]["AB_ClosingSign"].ToString() != "")
                    {
                        strSrDr = dtmain.Rows[i]["AB_ClosingSign"].ToString();
                    }                    
                    if (dtmain.Rows[i]["OnAccAmount"] != null && dtmain.Rows[i]["OnAccAmount"].ToString() != "")
                    {
                        valonaccamt = Convert.ToDouble(dtmain.Rows[i]["OnAccAmount"].ToString());
                        
                    }

                    // From here on DeliveryCharges holds the account's closing balance and
                    // DeliveryPaidFlag holds its closing sign. The netting step below reads the
                    // sign as "C" or "D".
                    obj.DeliveryCharges__IM_DeliveryCharges = valclosing;
                    obj.DeliveryPaidFlag__IM_DeliveryPaidFlag = strSrDr;

                    // PendingAmt is the bill amount minus what the reference table shows as
                    // received against that bill. A bill with no reference rows counts as fully
                    // pending because of ifnull(..., 0).
                    string strsql1 = " select A.*,ifnull(B.RcvdAmt,0) RcvdAmt,(A.IM_BillAmt - ifnull(B.RcvdAmt,0)) PendingAmt , ";
                    // DAYS is the age used for bucketing. In DueDate mode it counts from the bill
                    // date plus its payment days, otherwise from the bill date. Example: a bill
                    // dated 10 days before the cut-off with 30 payment days gives DAYS = -20 in
                    // DueDate mode and 10 otherwise. Negative ages fall into the first bucket.
                    if (ObjFilter.DateType == "DueDate")
                    {
                        strsql1 = strsql1 + " DATEDIFF( '" + ObjFilter.ToDate.ToString("yyyy-MM-dd") + "' , date_Add(A.IM_Date,interval ifnull(A.IM_PymtDays,0) day)) DAYS  " + Environment.NewLine;
                    }
                    else
                    {
                        strsql1 = strsql1 + "  DATEDIFF( '" + ToDate + "' ,  A.IM_Date ) DAYS ";
                    }

                    strsql1 = strsql1 + "   from ( select  IM_Id,IM_InvNo,IM_InvoiceNo,IM_Date,IM_CustId,IM_BillAmt,IM_PymtDays " + Environment.NewLine;
                    // Return and adjustment prefixes are left out so that only bills that raise a
                    // balance are aged. The purchase side also excludes 'JR'.
                    if (ObjFilter.Flag == "P" || ObjFilter.Flag == "J")
                    {
                        strsql1 = strsql1 + " from  purchase_master  M " + Environment.NewLine;
                        strsql1 = strsql1 + " WHERE   IM_Prefix not in ('PR','JR','AC')   " + Environment.NewLine;
                    }
                    else
                    {
                        strsql1 = strsql1 + " from  invoice_master M " + Environment.NewLine;
                        strsql1 = strsql1 + " WHERE   IM_Prefix not in ('SR','AC')  " + Environment.NewLine;
                    }
                   
                    strsql1 = strsql1 + " and M.IM_CustId = " + obj.CustomerId__IM_CustId;
                    strsql1 = strsql1 + " and date(M.IM_Date) <= '" + ObjFilter.ToDate.ToString("yyyy-MM-dd") + "' ";
                    strsql1 = strsql1 + "  ) A left join " + Environment.NewLine;
                    // Received amounts are summed per bill from reference rows of type Flag for
                    // this account. When blFlag is true, only receipts dated on or before the
                    // cut-off reduce the pending amount. Otherwise later receipts count too.
                    strsql1 = strsql1 + " (select R_RefId,sum(R_Amt) RcvdAmt,R_Date from reference R where R.R_Reftype = '" + Flag + "'  " + Environment.NewLine;
                    strsql1 = strsql1 + " and R_AccId = " + obj.CustomerId__IM_CustId;
                    if (ObjFilter.blFlag == true)
                        strsql1 = strsql1 + "  and  date(R.R_Date) <= '" + ObjFilter.ToDate.ToString("yyyy-MM-dd") + "' " + Environment.NewLine;
                    strsql1 = strsql1 + "  group by R_RefId,R_RefType) B " + Environment.NewLine;
                    strsql1 = strsql1 + "  on A.IM_Id = B.R_RefId  " + Environment.NewLine;
                    // HAVING on the PendingAmt alias keeps only bills that are still open, so
                    // fully settled or overpaid bills never reach the buckets.
                    strsql1 = strsql1 + "  having PendingAmt > 0   "+Environment.NewLine;
                    strsql1 = strsql1 + "  order by  A.IM_Date desc  " + Environment.NewLine;

                    DataTable dtinv = new DataTable();                    
                    MySqlDataAdapter dainv = new MySqlDataAdapter(strsql1, cn);
                    dainv.Fill(dtinv);
                    // Invoice number and date are overwritten for every bill. Because the bills
                    // are ordered newest first, the saved row ends up with the oldest open bill's
                    // number and date. An account with no open bills keeps all six buckets at
                    // zero.
                    for (int j = 0; j < dtinv.Rows.Count; j++)
                    {
                        int days = 0;
                        double pendingamtinv = 0;
                        if (dtinv.Rows[j]["PendingAmt"] != null && dtinv.Rows[j]["PendingAmt"].ToString() != "")
                        {
                            pendingamtinv = Convert.ToDouble(dtinv.Rows[j]["PendingAmt"].ToString());
                        }

                        // A DAYS value that cannot be read stays 0, which places the bill in the
                        // first bucket.
                        if (dtinv.Rows[j]["DAYS"] != null && dtinv.Rows[j]["DAYS"].ToString() != "")
                            days = Convert.ToInt32(dtinv.Rows[j]["DAYS"].ToString());

                        obj.InvoiceNumber__IM_InvoiceNo = dtinv.Rows[j]["IM_InvoiceNo"].ToString();
                        obj.Date__IM_Date = Convert.ToDateTime(dtinv.Rows[j]["IM_Date"].ToString());
                        // PackingCharges first holds the on-account voucher total. It keeps that
                        // value only if the closing sign is neither "C" nor "D", because the
                        // netting step overwrites it otherwise.
                        obj.PackinCharges__IM_PackingCharges = valonaccamt;
                        // Bucketing walks the limits in order and stops at the first bucket that
                        // takes the bill. The first bucket whose limit is zero also catches
                        // everything older than the last set limit. Example with T1=30, T2=60,
                        // T3=90 and the rest 0: DAYS 45 lands in bucket 2, and DAYS 120 lands in
                        // bucket 4. With T1 = 0 every bill lands in bucket 1.
                        if (T1 > 0)
                        {
                            if (days <= T1)
                            {
                                obj.Chrg1Amt__IM_Chrg1Amt = obj.Chrg1Amt__IM_Chrg1Amt + pendingamtinv;
                                continue;
                            }
                        }
                        else
                        {
                            obj.Chrg1Amt__IM_Chrg1Amt = obj.Chrg1Amt__IM_Chrg1Amt + pendingamtinv;
                            continue;
                        }

                        if (T2 > 0)
                        {
                            if (days > T1 && days <= T2)
                            {
                                obj.Chrg2Amt__IM_Chrg2Amt = obj.Chrg2Amt__IM_Chrg2Amt + pendingamtinv;
                                continue;
                            }
                        }
                        else
                        {
                            if (T1 > 0)
                            {
                                obj.Chrg2Amt__IM_Chrg2Amt = obj.Chrg2Amt__IM_Chrg2Amt + pendingamtinv;
                                continue;
                            }
                        }

                        if (T3 > 0)
                        {
                            if (days > T2 && days <= T3)
                            {
                                obj.Chrg3Amt__IM_Chrg3Amt = obj.Chrg3Amt__IM_Chrg3Amt + pendingamtinv;
                                continue;
                            }
                        }
                        else
                        {
                            if (T2 > 0)
                            {
                                obj.Chrg3Amt__IM_Chrg3Amt = obj.Chrg3Amt__IM_Chrg3Amt + pendingamtinv;
                                continue;
                            }
                        }

                        if (T4 > 0)
                        {
                            if (days > T3 && days <= T4)
                            {
                                obj.Chrg4Amt__IM_Chrg4Amt = obj.Chrg4Amt__IM_Chrg4Amt + pendingamtinv;
                                continue;
                            }
                        }
                        else
                        {
                            if (T3 > 0)
                            {
                                obj.Chrg4Amt__IM_Chrg4Amt = obj.Chrg4Amt__IM_Chrg4Amt + pendingamtinv;
                                continue;
                            }
                        }

                        if (T5 > 0)
                        {
                            if (days > T4 && days <= T5)
                            {
                                obj.Chrg5Amt__IM_Chrg5Amt = obj.Chrg5Amt__IM_Chrg5Amt + pendingamtinv;
                                continue;
                            }
                        }
                        else
                        {
                            if (T4 > 0)
                            {
                                obj.Chrg5Amt__IM_Chrg5Amt = obj.Chrg5Amt__IM_Chrg5Amt + pendingamtinv;
                                continue;
                            }
                        }

                        // With all six limits set, a bill older than T6 days matches no bucket and
                        // is not counted in any total.
                        if (T6 > 0)
                        {
                            if (days > T5 && days <= T6)
                            {
                                obj.Chrg6Amt__IM_Chrg6Amt = obj.Chrg6Amt__IM_Chrg6Amt + pendingamtinv;
                            }
                        }
                        else
                        {
                            if (T5 > 0)
                            {
                                obj.Chrg6Amt__IM_Chrg6Amt = obj.Chrg6Amt__IM_Chrg6Amt + pendingamtinv;
                            }
                        }


                    }
                   
                    // Chrg9Amt is the total pending across the six buckets. It is used in the
                    // netting step and recomputed after any adjustment.
                    obj.Chrg9Amt__IM_Chrg9Amt = obj.Chrg1Amt__IM_Chrg1Amt + obj.Chrg2Amt__IM_Chrg2Amt + obj.Chrg3Amt__IM_Chrg3Amt + obj.Chrg4Amt__IM_Chrg4Amt + obj.Chrg5Amt__IM_Chrg5Amt + obj.Chrg6Amt__IM_Chrg6Amt;


                    // The pending total is combined with the closing balance, and the result is
                    // stored as an absolute amount in PackingCharges with its sign in
                    // PackingPaidFlag. Sales example: pending 5000 with closing 2000 "C" gives
                    // 7000 "D". Pending 5000 with closing 8000 "D" gives -3000, which is stored as
                    // 3000 "D".
                    if (ObjFilter.Flag == "I")
                    {
                        if (obj.DeliveryPaidFlag__IM_DeliveryPaidFlag == "C")
                        {
                            obj.PackinCharges__IM_PackingCharges = obj.Chrg9Amt__IM_Chrg9Amt + obj.DeliveryCharges__IM_DeliveryCharges;
                            obj.PackingPaidFlag__IM_PackingPaidFlag = "D";
                            if (obj.PackinCharges__IM_PackingCharges < 0)
                            {
                                obj.PackinCharges__IM_PackingCharges = obj.PackinCharges__IM_PackingCharges * -1;
                                obj.PackingPaidFlag__IM_PackingPaidFlag = "C";
                            }
                        }
                        else if (obj.DeliveryPaidFlag__IM_DeliveryPaidFlag == "D")
                        {
                            obj.PackinCharges__IM_PackingCharges = obj.Chrg9Amt__IM_Chrg9Amt - obj.DeliveryCharges__IM_DeliveryCharges;
                            obj.PackingPaidFlag__IM_PackingPaidFlag = "C";
                            if (obj.PackinCharges__IM_PackingCharges < 0)
                            {
                                obj.PackinCharges__IM_PackingCharges = obj.PackinCharges__IM_PackingCharges * -1;
                                obj.PackingPaidFlag__IM_PackingPaidFlag = "D";
                            }
                        }
                    }
                    else
                    {
                        if (obj.DeliveryPaidFlag__IM_DeliveryPaidFlag == "C")
                        {
                            obj.PackinCharges__IM_PackingCharges = obj.Chrg9Amt__IM_Chrg9Amt - obj.DeliveryCharges__IM_DeliveryCharges;
                            obj.PackingPaidFlag__IM_PackingPaidFlag = "D";
                            if (obj.PackinCharges__IM_PackingCharges < 0)
                            {
                                obj.PackinCharges__IM_PackingCharges = obj.PackinCharges__IM_PackingCharges * -1;
                                obj.PackingPaidFlag__IM_PackingPaidFlag = "C";
                            }
                        }
                        else if (obj.DeliveryPaidFlag__IM_DeliveryPaidFlag == "D")
                        {
                            obj.PackinCharges__IM_PackingCharges = obj.Chrg9Amt__IM_Chrg9Amt + obj.DeliveryCharges__IM_DeliveryCharges;
                            obj.PackingPaidFlag__IM_PackingPaidFlag = "C";
                            if (obj.PackinCharges__IM_PackingCharges < 0)
                            {
                                obj.PackinCharges__IM_PackingCharges = obj.PackinCharges__IM_PackingCharges * -1;
                                obj.PackingPaidFlag__IM_PackingPaidFlag = "D";
                            }
                        }

                    }
                    //To adjust OPBalance into Current Balance with option allow.

                    if (ObjFilter.Flag == "P" || ObjFilter.Flag == "J")
                    {
                        // The adjustment runs only when blnAdjustOP is set and the net balance is
                        // positive. valtoadjust starts as that net balance and is consumed against
                        // the buckets from the oldest, bucket 6, down to bucket 1.
                        if (ObjFilter.blnAdjustOP && obj.PackinCharges__IM_PackingCharges > 0)
                        {

                            double valtoadjust = obj.PackinCharges__IM_PackingCharges;
                            do
                            {
                                // Each pass handles the oldest bucket that still holds a positive
                                // amount. If the remainder covers it, the bucket is cleared and
                                // the loop repeats with what is left. Otherwise the remainder is
                                // added to or taken from that bucket, depending on the "C" or "D"
                                // sign, and the loop ends. Example: net 700 with bucket 6 at 500
                                // and bucket 5 at 400 clears bucket 6 and leaves 200. Bucket 5
                                // then becomes 200 under "D".
                                if (obj.Chrg6Amt__IM_Chrg6Amt > 0)
                                {
                                    if (valtoadjust >= obj.Chrg6Amt__IM_Chrg6Amt)
                                    {
                                        valtoadjust = valtoadjust - obj.Chrg6Amt__IM_Chrg6Amt;
                                        obj.Chrg6Amt__IM_Chrg6Amt = 0;
                                    }
                                    else
                                    {
                                        if (obj.PackingPaidFlag__IM_PackingPaidFlag == "C")
                                        {
                                            obj.Chrg6Amt__IM_Chrg6Amt = obj.Chrg6Amt__IM_Chrg6Amt + valtoadjust;
                                        }
                                        else
                                        {
                                            obj.Chrg6Amt__IM_Chrg6Amt = obj.Chrg6Amt__IM_Chrg6Amt - valtoadjust;
                                        }
                                        valtoadjust = 0;
                                    }
                                }
                                else if (obj.Chrg5Amt__IM_Chrg5Amt > 0)
                                {
                                    if (valtoadjust >= obj.Chrg5Amt__IM_Chrg5Amt)
                                    {
                                        valtoadjust = valtoadjust - obj.Chrg5Amt__IM_Chrg5Amt;
                                        obj.Chrg5Amt__IM_Chrg5Amt = 0;
                                    }
                                    else
                                    {
                                        if (obj.PackingPaidFlag__IM_PackingPaidFlag == "C")
                                        {
                                            obj.Chrg5Amt__IM_Chrg5Amt = obj.Chrg5Amt__IM_Chrg5Amt + valtoadjust;
                                        }
                                        else
                                        {
                                            obj.Chrg5Amt__IM_Chrg5Amt = obj.Chrg5Amt__IM_Chrg5Amt - valtoadjust;
                                        }
                                        valtoadjust = 0;
                                    }
                                }
                                else if (obj.Chrg4Amt__IM_Chrg4Amt > 0)
                                {
                                    if (valtoadjust >= obj.Chrg4Amt__IM_Chrg4Amt)
                                    {
                                        valtoadjust = valtoadjust - obj.Chrg4Amt__IM_Chrg4Amt;
                                        obj.Chrg4Amt__IM_Chrg4Amt = 0;
                                    }
                                    else
                                    {
                                        if (obj.PackingPaidFlag__IM_PackingPaidFlag == "C")
                                        {
                                            obj.Chrg4Amt__IM_Chrg4Amt = obj.Chrg4Amt__IM_Chrg4Amt + valtoadjust;
                                        }
                                        else
                                        {
                                            obj.Chrg4Amt__IM_Chrg4Amt = obj.Chrg4Amt__IM_Chrg4Amt - valtoadjust;
                                        }
                                        valtoadjust = 0;
                                    }
                                }
                                else if (obj.Chrg3Amt__IM_Chrg3Amt > 0)
                                {
                                    if (valtoadjust >= obj.Chrg3Amt__IM_Chrg3Amt)
                                    {
                                        valtoadjust = valtoadjust - obj.Chrg3Amt__IM_Chrg3Amt;
                                        obj.Chrg3Amt__IM_Chrg3Amt = 0;
                                    }
                                    else
                                    {
                                        if (obj.PackingPaidFlag__IM_PackingPaidFlag == "C")
                                        {
                                            obj.Chrg3Amt__IM_Chrg3Amt = obj.Chrg3Amt__IM_Chrg3Amt + valtoadjust;
                                        }
                                        else
                                        {
                                            obj.Chrg3Amt__IM_Chrg3Amt = obj.Chrg3Amt__IM_Chrg3Amt - valtoadjust;
                                        }
                                        valtoadjust = 0;
                                    }
                                }
                                else if (obj.Chrg2Amt__IM_Chrg2Amt > 0)
                                {
                                    if (valtoadjust >= obj.Chrg2Amt__IM_Chrg2Amt)
                                    {
                                        valtoadjust = valtoadjust - obj.Chrg2Amt__IM_Chrg2Amt;
                                        obj.Chrg2Amt__IM_Chrg2Amt = 0;
                                    }
                                    else
                                    {
                                        if (obj.PackingPaidFlag__IM_PackingPaidFlag == "C")
                                        {
                                            obj.Chrg2Amt__IM_Chrg2Amt = obj.Chrg2Amt__IM_Chrg2Amt + valtoadjust;
                                        }
                                        else
                                        {
                                            obj.Chrg2Amt__IM_Chrg2Amt = obj.Chrg2Amt__IM_Chrg2Amt - valtoadjust;
                                        }
                                        valtoadjust = 0;
                                    }
                                }
                                else if (obj.Chrg1Amt__IM_Chrg1Amt > 0)
                                {
                                    if (valtoadjust >= obj.Chrg1Amt__IM_Chrg1Amt)
                                    {
                                        valtoadjust = valtoadjust - obj.Chrg1Amt__IM_Chrg1Amt;
                                        obj.Chrg1Amt__IM_Chrg1Amt = 0;
                                    }
                                    else
                                    {
                                        if (obj.PackingPaidFlag__IM_PackingPaidFlag == "C")
                                        {
                                            obj.Chrg1Amt__IM_Chrg1Amt = obj.Chrg1Amt__IM_Chrg1Amt + valtoadjust;
                                        }
                                        else
                                        {
                                            obj.Chrg1Amt__IM_Chrg1Amt = obj.Chrg1Amt__IM_Chrg1Amt - valtoadjust;
                                        }
                                        valtoadjust = 0;
                                    }
                                }
                                else
                                {
                                    obj.PackinCharges__IM_PackingCharges = valtoadjust;
                                    valtoadjust = 0;
                                }
                            } while (valtoadjust > 0);
                            obj.PackinCharges__IM_PackingCharges = valtoadjust;




                        }
                    }
                    else
                    {
                        // The sales branch walks the buckets in the same oldest-first order. The
                        // partial case uses the reverse sign rule: a "D" sign adds the remainder
                        // to the bucket, and any other sign subtracts it.
                        if (ObjFilter.blnAdjustOP && obj.PackinCharges__IM_PackingCharges > 0)
                        {

                            double valtoadjust = obj.PackinCharges__IM_PackingCharges;
                            do
                            {
                                if (obj.Chrg6Amt__IM_Chrg6Amt > 0)
                                {
                                    if (valtoadjust >= obj.Chrg6Amt__IM_Chrg6Amt)
                                    {
                                        valtoadjust = valtoadjust - obj.Chrg6Amt__IM_Chrg6Amt;
                                        
                                    }
                                    else
                                    {
                                        if (obj.PackingPaidFlag__IM_PackingPaidFlag == "D")
                                        {
                                            obj.Chrg6Amt__IM_Chrg6Amt = obj.Chrg6Amt__IM_Chrg6Amt + valtoadjust;
                                        }
                                        else
                                        {
                                            obj.Chrg6Amt__IM_Chrg6Amt = obj.Chrg6Amt__IM_Chrg6Amt - valtoadjust;
                                        }
                                        valtoadjust = 0;
                                    }
                                }
                                else if (obj.Chrg5Amt__IM_Chrg5Amt > 0)
                                {
                                    if (valtoadjust >= obj.Chrg5Amt__IM_Chrg5Amt)
                                    {
                                        valtoadjust = valtoadjust - obj.Chrg5Amt__IM_Chrg5Amt;
                                        
                                    }
                                    else
                                    {
                                        if (obj.PackingPaidFlag__IM_PackingPaidFlag == "D")
                                        {
                                            obj.Chrg5Amt__IM_Chrg5Amt = obj.Chrg5Amt__IM_Chrg5Amt + valtoadjust;
                                        }
                                        else
                                        {
                                            obj.Chrg5Amt__IM_Chrg5Amt = obj.Chrg5Amt__IM_Chrg5Amt - valtoadjust;
                                        }
                                        valtoadjust = 0;
                                    }
                                }
                                else if (obj.Chrg4Amt__IM_Chrg4Amt > 0)
                                {
                                    if (valtoadjust >= obj.Chrg4Amt__IM_Chrg4Amt)
                                    {
                                        valtoadjust = valtoadjust - obj.Chrg4Amt__IM_Chrg4Amt;
                                        
                                    }
                                    else
                                    {
                                        if (obj.PackingPaidFlag__IM_PackingPaidFlag == "D")
                                        {
                                            obj.Chrg4Amt__IM_Chrg4Amt = obj.Chrg4Amt__IM_Chrg4Amt + valtoadjust;
                                        }
                                        else
                                        {
                                            obj.Chrg4Amt__IM_Chrg4Amt = obj.Chrg4Amt__IM_Chrg4Amt - valtoadjust;
                                        }
                                        valtoadjust = 0;
                                    }
                                }
                                else if (obj.Chrg3Amt__IM_Chrg3Amt > 0)
                                {
                                    if (valtoadjust >= obj.Chrg3Amt__IM_Chrg3Amt)
                                    {
                                        valtoadjust = valtoadjust - obj.Chrg3Amt__IM_Chrg3Amt;
                                        
                                    }
                                    else
                                    {
                                        if (obj.PackingPaidFlag__IM_PackingPaidFlag == "D")
                                        {
                                            obj.Chrg3Amt__IM_Chrg3Amt = obj.Chrg3Amt__IM_Chrg3Amt + valtoadjust;
                                        }
                                        else
                                        {
                                            obj.Chrg3Amt__IM_Chrg3Amt = obj.Chrg3Amt__IM_Chrg3Amt - valtoadjust;
                                        }
                                        valtoadjust = 0;
                                    }
                                }
                                else if (obj.Chrg2Amt__IM_Chrg2Amt > 0)
                                {
                                    if (valtoadjust >= obj.Chrg2Amt__IM_Chrg2Amt)
                                    {
                                        valtoadjust = valtoadjust - obj.Chrg2Amt__IM_Chrg2Amt;
                                        
                                    }
                                    else
                                    {
                                        if (obj.PackingPaidFlag__IM_PackingPaidFlag == "D")
                                        {
                                            obj.Chrg2Amt__IM_Chrg2Amt = obj.Chrg2Amt__IM_Chrg2Amt + valtoadjust;
                                        }
                                        else
                                        {
                                            obj.Chrg2Amt__IM_Chrg2Amt = obj.Chrg2Amt__IM_Chrg2Amt - valtoadjust;
                                        }
                                        valtoadjust = 0;
                                    }
                                }
                                else if (obj.Chrg1Amt__IM_Chrg1Amt > 0)
                                {
                                    if (valtoadjust >= obj.Chrg1Amt__IM_Chrg1Amt)
                                    {
                                        valtoadjust = valtoadjust - obj.Chrg1Amt__IM_Chrg1Amt;
                                        
                                    }
                                    else
                                    {
                                        if (obj.PackingPaidFlag__IM_PackingPaidFlag == "D")
                                        {
                                            obj.Chrg1Amt__IM_Chrg1Amt = obj.Chrg1Amt__IM_Chrg1Amt + valtoadjust;
                                        }
                                        else
                                        {
                                            obj.Chrg1Amt__IM_Chrg1Amt = obj.Chrg1Amt__IM_Chrg1Amt - valtoadjust;
                                        }
                                        valtoadjust = 0;
                                    }
                                }
                                else
                                {
                                    obj.PackinCharges__IM_PackingCharges = valtoadjust;
                                    valtoadjust = 0;
                                }
                            } while (valtoadjust > 0);
                            obj.PackinCharges__IM_PackingCharges = valtoadjust;




                        }
                    }

                    // The bucket total is recomputed so that Chrg9Amt matches the buckets after
                    // any adjustment.
                    obj.Chrg9Amt__IM_Chrg9Amt = obj.Chrg1Amt__IM_Chrg1Amt + obj.Chrg2Amt__IM_Chrg2Amt + obj.Chrg3Amt__IM_Chrg3Amt + obj.Chrg4Amt__IM_Chrg4Amt + obj.Chrg5Amt__IM_Chrg5Amt + obj.Chrg6Amt__IM_Chrg6Amt;
                    obj.SaveFlag = "New";
                    // Each row is stamped with the machine id held in oGlobal.
                    obj.MacId__IM_MacId = oGlobal.MacId;
                    ObjList.Add(obj);
                }

                // Saving starts only after every account row has been built, so a failure while
                // reading or computing saves nothing. The result of Save is not checked. Rows
                // already passed to Save before a later exception are not undone here.
                for (int i = 0; i < ObjList.Count; i++)
                {
                    // Each rpt_invoice is assigned to an AmiData variable, so ObjAmiDL.Save
                    // receives the report row itself, with its save flag set to "New" again.
                    LorraTor.AmiData obj1 = new LorraTor.AmiData();
                    obj1 = ObjList[i];
                    obj1.SaveFlag = "New";
                    int result = ObjAmiDL.Save(obj1);
                }
            }
            catch (Exception e)
            {
                // The log text combines the class name, the method name, the exception message and
                // its source. It is both shown to the user and written to the exception log, and
                // the exception is not rethrown.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
    

}
