/*
 * Builds ageing reports of unpaid bills as rpt_invoice rows tagged with the current machine id.
 * Each method reads six day limits, T1 to T6, from the company INI file and runs one MySQL query
 * that returns each open bill with its pending amount and a DAYS count. It then adds the pending
 * amount to the first Chrg1Amt to Chrg6Amt bucket that matches DAYS and saves each row through
 * ObjAmiDL. ReadAmt_Ageing_Outstanding takes paid amounts from the reference table and filters on
 * one customer, agent or city. ReadAmt_Ageing_Agency first deletes this machine's rpt_invoice
 * rows, takes paid amounts from the bill's own columns and accepts lists of ids and places.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using System.Linq;



using System.Xml.XPath;

using System.Data.Common;

using ClassLibrary1;

using ABM6_Account;
using ABM6_Item;
using ABM6_Voucher;

using ABM6_Challan;

using MySql.Data.MySqlClient;

using LorraTor;
using ABM6_Reference;

using Weldano;

namespace ABM6_Invoice.DataLayer
{
    public partial class  InvoiceDL 
    {

        /// <summary>
        /// Fills the ageing report for purchase or sales bills as of ObjFilter.ToDate, where the
        /// received amount is the sum of matching reference rows.
        /// </summary>
        public void ReadAmt_Ageing_Outstanding(InvoiceFilter ObjFilter, bool blncreditdebitflag)
        {
            

            // Upper day limits of the six buckets. Zero means the limit is not set, and the bucket
            // after the last set limit collects every older bill.
            int T1 = 0;
            int T2 = 0;
            int T3 = 0;
            int T4 = 0;
            int T5 = 0;
            int T6 = 0;

            try
            {
                // A missing key reads as "0". A non-numeric value makes int.Parse throw, which
                // jumps to the catch, so nothing is saved.
                T1 = int.Parse(INIAccess.INIRead(oGlobal.CompanyIni, "AgeingDays", "T1", "0"));
                T2 = int.Parse(INIAccess.INIRead(oGlobal.CompanyIni, "AgeingDays", "T2", "0"));
                T3 = int.Parse(INIAccess.INIRead(oGlobal.CompanyIni, "AgeingDays", "T3", "0"));
                T4 = int.Parse(INIAccess.INIRead(oGlobal.CompanyIni, "AgeingDays", "T4", "0"));
                T5 = int.Parse(INIAccess.INIRead(oGlobal.CompanyIni, "AgeingDays", "T5", "0"));
                T6 = int.Parse(INIAccess.INIRead(oGlobal.CompanyIni, "AgeingDays", "T6", "0"));

                string TDate = ObjFilter.ToDate.ToString("yyyy-MM-dd");
                string Typ = "";
                string prefix = "";

                // Flag "P" or "J" selects the purchase side, which uses purchase_master, excludes
                // the PR and AC prefixes and matches reference rows of type "P". Any other flag
                // selects invoice_master, excludes SR and AC, and uses type "I".
                if (ObjFilter.Flag == "P" || ObjFilter.Flag == "J")
                {
                    prefix = "'PR','AC'";
                    Typ = "P"; 
                }
                else
                {
                    prefix = "'SR','AC'";
                    Typ = "I";
                }

                List<ABM6_Quote.Defination.rpt_invoice> lstInv = new List<ABM6_Quote.Defination.rpt_invoice>();

                // PendingAmt is the bill amount minus the summed receipts, with a bill that has no
                // receipt counting as fully unpaid.
                string strSql = " select A.*,ifnull(B.RcvdAmt,0) RcvdAmt,(A.IM_BillAmt - ifnull(B.RcvdAmt,0)) PendingAmt , ";

                // With DueDate, days are counted from IM_Date plus IM_PymtDays, so a bill with 30
                // payment days measured 50 days after its date gives DAYS 20. A bill paid before
                // its due date gives a negative count. The end point is the matched receipt date,
                // or ToDate when the bill has no receipt.
                if (ObjFilter.DateType == "DueDate")
                {
                    strSql += " DATEDIFF(ifnull(B.R_Date,'" + ObjFilter.ToDate.ToString("yyyy-MM-dd") + "'), date_Add(A.IM_Date,interval ifnull(A.IM_PymtDays,0) day)) DAYS  " + Environment.NewLine;
                }
                else
                {
                    // Without DueDate, days run from the bill date itself to the receipt date, or
                    // to ToDate when the bill has no receipt.
                    strSql += "  DATEDIFF(ifnull(B.R_Date,'" + ObjFilter.ToDate.ToString("yyyy-MM-dd") + "'),  A.IM_Date ) DAYS ";
                }



                // Subquery A lists each bill with its account name, joined through account_master
                // and account_detail.
                strSql += "  from ( select  Am_AccName,IM_Id,IM_InvNo,IM_InvoiceNo,IM_Date,IM_CustId,IM_BillAmt,IM_PymtDays    " + Environment.NewLine;


                if (ObjFilter.Flag == "P" || ObjFilter.Flag == "J")
                {
                    strSql += " from  purchase_master  M " + Environment.NewLine;
                }
                else
                {
                    strSql += " from  invoice_master M " + Environment.NewLine;
                }
                
                strSql += " , account_master AM,account_detail AD  " + Environment.NewLine;
                strSql += " where M.IM_CustId = AM.AM_AccId and AM.AM_AccId = AD.AD_AccId   " + Environment.NewLine;
                // Bills whose prefix is in the chosen pair are left out of the report.
                strSql += " and IM_Prefix not in (" + prefix + ")    " + Environment.NewLine;

                // An id of zero or below means no customer filter. The agent filter below follows
                // the same rule.
                if (ObjFilter.CustId > 0)
                {
                    strSql += "  and M.IM_CustId  = " + ObjFilter.CustId + " ";
                }

                if (ObjFilter.AgentId > 0)
                {
                    strSql += "  and M.IM_AgentId = " + ObjFilter.AgentId + " ";
                }

                // The @City placeholder is bound later under the same condition. Both checks must
                // stay in step, or the query runs with an unbound parameter.
                if (ObjFilter.City != "")
                {
                    strSql += "  and AD.AD_City  = @City ";
                }

                // date() drops any time part, so every bill dated on ToDate is included.
                strSql += " and date(M.IM_Date) <= '" + ObjFilter.ToDate.ToString("yyyy-MM-dd") + "' ";
                
                strSql +=  "  ) A left join " ;

                // Subquery B sums reference amounts per bill id for the chosen type. The left join
                // keeps bills with no receipt, and ifnull turns their RcvdAmt into 0.
                strSql += " (select R.R_RefId,sum(R.R_Amt) RcvdAmt,R.R_Date from reference R where R.R_Reftype = '" + Typ + "'  " + Environment.NewLine;

                // When blFlag is true, only receipts dated up to ToDate count. When it is false,
                // later receipts also reduce the pending amount.
                if (ObjFilter.blFlag == true)
                {
                    strSql += "  and  date(R.R_Date) <= '" + ObjFilter.ToDate.ToString("yyyy-MM-dd") + "' " + Environment.NewLine; ;
                
                }

                strSql += "  group by R.R_RefId,R.R_RefType) B " + Environment.NewLine;
                strSql += "  on A.IM_Id = B.R_RefId  " + Environment.NewLine;
                // Only bills still owing are kept, so fully paid and overpaid bills drop out.
                // Results are ordered newest bill first.
                strSql += "  having PendingAmt > 0   " + Environment.NewLine;
                strSql += "  order by  A.IM_Date desc  " + Environment.NewLine;


                DataTable dt = new DataTable();
                cn = objCmp.ConnectForReader();
                // The adapter opens the reader connection and runs the text built above, with
                // @City as its only parameter.
                MySqlDataAdapter da = new MySqlDataAdapter(strSql, cn);
                if (ObjFilter.City != "")
                {
                    da.SelectCommand.Parameters.AddWithValue("@City", ObjFilter.City);
                }
                da.Fill(dt);


                // Converts each result row into one report row and places it in a single ageing
                // bucket.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    ABM6_Quote.Defination.rpt_invoice objInv = new ABM6_Quote.Defination.rpt_invoice();
                    objInv.CustomerName__IM_CustName = dt.Rows[i]["Am_AccName"].ToString();
                    objInv.SaveFlag = "New";
                    objInv.MacId__IM_MacId = oGlobal.MacId;
                    objInv.BillAmt__IM_BillAmt = Convert.ToDouble(dt.Rows[i]["IM_BillAmt"].ToString());
                    // In this report, NetAmt carries the total received against the bill.
                    objInv.NetAmt__IM_NetAmt = Convert.ToDouble(dt.Rows[i]["RcvdAmt"].ToString());
                    int Days = 0;
                    double PendingAmt = 0;

                    // A NULL column gives an empty string through ToString. In that case the
                    // amount stays 0 and DAYS stays 0, which puts the bill in the first bucket.
                    if ( dt.Rows[i]["PendingAmt"] != null && dt.Rows[i]["PendingAmt"].ToString() != "" )
                    {
                        PendingAmt = Convert.ToDouble(dt.Rows[i]["PendingAmt"].ToString());
                    }

                    if (dt.Rows[i]["DAYS"] != null && dt.Rows[i]["DAYS"].ToString() != "")
                    {
                        Days = Convert.ToInt32(dt.Rows[i]["DAYS"].ToString());
                    }

                    objInv.InvoiceNumber__IM_InvoiceNo = dt.Rows[i]["IM_InvoiceNo"].ToString();
                    // The date is parsed from its string form, so it depends on the current
                    // culture reading that text back.
                    objInv.Date__IM_Date = Convert.ToDateTime(dt.Rows[i]["IM_Date"].ToString());

                    // Each stage either places the row and moves to the next one, or falls through
                    // to the next stage. With T1=30, T2=60, T3=90 and T4 to T6 unset, DAYS 10 goes
                    // to bucket 1, 45 to bucket 2 and 120 to bucket 4. When T1 is unset, every
                    // bill goes to bucket 1.
                    if (T1 > 0)
                    {
                        if (Days <= T1)
                        {
                            objInv.Chrg1Amt__IM_Chrg1Amt = objInv.Chrg1Amt__IM_Chrg1Amt + PendingAmt;
                            lstInv.Add(objInv);
                            continue;
                        }
                    }
                    else
                    {
                            objInv.Chrg1Amt__IM_Chrg1Amt = objInv.Chrg1Amt__IM_Chrg1Amt + PendingAmt;
                            lstInv.Add(objInv);
                            continue;
                    }

                    // When T2 is unset but T1 is set, bucket 2 takes every bill older than T1.
                    // Each later stage repeats this pattern one level up.
                    if (T2 > 0)
                    {
                        if (Days > T1 && Days <= T2)
                        {
                            objInv.Chrg2Amt__IM_Chrg2Amt = objInv.Chrg2Amt__IM_Chrg2Amt + PendingAmt;
                            lstInv.Add(objInv);
                            continue;
                        }
                    }
                    else
                    {
                        if (T1 > 0)
                        {
                            objInv.Chrg2Amt__IM_Chrg2Amt = objInv.Chrg2Amt__IM_Chrg2Amt + PendingAmt;
                            lstInv.Add(objInv);
                            continue;
                        }
                    }

                    if (T3 > 0)
                    {
                        if (Days > T2 && Days <= T3)
                        {
                            objInv.Chrg3Amt__IM_Chrg3Amt = objInv.Chrg3Amt__IM_Chrg3Amt + PendingAmt;
                            lstInv.Add(objInv);
                            continue;
                        }
                    }
                    else
                    {
                        if (T2 > 0)
                        {
                            objInv.Chrg3Amt__IM_Chrg3Amt = objInv.Chrg3Amt__IM_Chrg3Amt + PendingAmt;
                            lstInv.Add(objInv);
                            continue;
                        }
                    }

                    if (T4 > 0)
                    {
                        if (Days > T3 && Days <= T4)
                        {
                            objInv.Chrg4Amt__IM_Chrg4Amt = objInv.Chrg4Amt__IM_Chrg4Amt + PendingAmt;
                            lstInv.Add(objInv);
                            continue;
                        }
                    }
                    else
                    {
                        if (T3 > 0)
                        {
                            objInv.Chrg4Amt__IM_Chrg4Amt = objInv.Chrg4Amt__IM_Chrg4Amt + PendingAmt;
                            lstInv.Add(objInv);
                            continue;
                        }
                    }


                    if (T5 > 0)
                    {
                        if (Days > T4 && Days <= T5)
                        {
                            objInv.Chrg5Amt__IM_Chrg5Amt = objInv.Chrg5Amt__IM_Chrg5Amt + PendingAmt;
                            lstInv.Add(objInv);
                            continue;
                        }
                    }
                    else
                    {
                        if (T4 > 0)
                        {
                            objInv.Chrg5Amt__IM_Chrg5Amt = objInv.Chrg5Amt__IM_Chrg5Amt + PendingAmt;
                            lstInv.Add(objInv);
                            continue;
                        }
                    }


                    // If all six limits are set and DAYS exceeds T6, no stage matches, so the row
                    // is never added and is missing from the report.
                    if (T6 > 0)
                    {
                        if (Days > T5 && Days <= T6)
                        {
                            objInv.Chrg6Amt__IM_Chrg6Amt = objInv.Chrg6Amt__IM_Chrg6Amt + PendingAmt;
                            lstInv.Add(objInv);
                            continue;
                        }
                    }
                    else
                    {
                        if (T5 > 0)
                        {
                            objInv.Chrg6Amt__IM_Chrg6Amt = objInv.Chrg6Amt__IM_Chrg6Amt + PendingAmt;
                            lstInv.Add(objInv);
                            continue;
                        }
                    }
                }


                // Each collected row is saved as a new record through ObjAmiDL, in the order of
                // the query.
                for (int i = 0; i < lstInv.Count; i++)
                {
                    AmiData objAmi = new AmiData();
                    objAmi = lstInv[i];
                    objAmi.SaveFlag = "New";
                    int key = ObjAmiDL.Save(objAmi);
                }


            }
            catch (Exception ex)
            {
                // The message names the class and method. It is shown to the user and written to
                // the exception log, and is not rethrown, so the caller cannot tell that the
                // report failed. Rows saved before the error stay in place.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }


        /// <summary>
        /// Fills the agency ageing report from invoice_master alone, where the paid amount is read
        /// from the bill's own columns. Supplier names are included, and filters accept value
        /// lists.
        /// </summary>
        public void ReadAmt_Ageing_Agency(InvoiceFilter ObjFilter, bool blncreditdebitflag)
        {
            try
            {
                // Clears this machine's earlier rows first, so running the report again replaces
                // them instead of adding to them. Because this runs before the INI values are
                // parsed, a bad value still leaves the table cleared.
                MySqlConnection conn = objCmp.ConnectForReader();
                MySqlCommand cmD = new MySqlCommand("delete from rpt_invoice where IM_MAcId = @MacId", conn);
                cmD.Parameters.AddWithValue("@MacId", oGlobal.MacId);
                cmD.ExecuteNonQuery();

                int T1 = 0;
                int T2 = 0;
                int T3 = 0;
                int T4 = 0;
                int T5 = 0;
                int T6 = 0;

                T1 = int.Parse(INIAccess.INIRead(oGlobal.CompanyIni, "AgeingDays", "T1", "0"));
                T2 = int.Parse(INIAccess.INIRead(oGlobal.CompanyIni, "AgeingDays", "T2", "0"));
                T3 = int.Parse(INIAccess.INIRead(oGlobal.CompanyIni, "AgeingDays", "T3", "0"));
                T4 = int.Parse(INIAccess.INIRead(oGlobal.CompanyIni, "AgeingDays", "T4", "0"));
                T5 = int.Parse(INIAccess.INIRead(oGlobal.CompanyIni, "AgeingDays", "T5", "0"));
                T6 = int.Parse(INIAccess.INIRead(oGlobal.CompanyIni, "AgeingDays", "T6", "0"));

                string TDate = ObjFilter.ToDate.ToString("yyyy-MM-dd");
                string prefix = "";

                // Here the flag only changes the excluded prefixes; the query always reads
                // invoice_master.
                if (ObjFilter.Flag == "P" || ObjFilter.Flag == "J")
                {
                    prefix = "'PR','AC'"; 
                }
                else
                {
                    prefix = "'SR','AC'"; 
                }
                
                List<ABM6_Quote.Defination.rpt_invoice> lstInv = new List<ABM6_Quote.Defination.rpt_invoice>();

                string strSql = "";
                // The command is created before the SQL text so that AddInListParameters can
                // attach its parameters to it. The adapter is later built from this same command,
                // so those parameters go with the query.
                MySqlCommand cmdSel = new MySqlCommand();

                // Pending is the bill amount less IM_GrAmt and IM_NetAMT, with NULLs read as 0.
                // For example, a bill of 1000 with 100 and 400 gives 500.
                strSql = " select  AM.Am_AccName CustName,S.AM_AccName SuppName,IM_Id,IM_InvNo,IM_InvoiceNo,IM_Date,IM_CustId,IM_BillAmt,IM_GrAmt,IM_NetAMT,(M.IM_BillAmt - (IFNULL(M.IM_GrAmt,0)+IFNULL(M.IM_NetAMT,0))) PendingAmt, " + Environment.NewLine;

                if (ObjFilter.DateType == "DueDate")
                {
                    // Days end at IM_RcvdDate when it is set, otherwise at ToDate. With DueDate
                    // they start from the bill date plus IM_PymtDays.
                    strSql += " DATEDIFF(ifnull(M.IM_RcvdDate,'" + ObjFilter.ToDate.ToString("yyyy-MM-dd") + "'), date_Add(M.IM_Date,interval ifnull(M.IM_PymtDays,0) day)) DAYS  " + Environment.NewLine;
                }
                else
                {
                    strSql += " DATEDIFF(ifnull(M.IM_RcvdDate,'" + ObjFilter.ToDate.ToString("yyyy-MM-dd") + "'),  M.IM_Date ) DAYS  " + Environment.NewLine;
                }

                // account_detail is left joined, but any filter on an AD column below drops bills
                // that have no detail row. The customer and supplier names come from two joins on
                // account_master.
                strSql += " from  invoice_master M left join account_detail AD on M.IM_CustId = AD.AD_AccId, account_master AM,account_master S " + Environment.NewLine;

                strSql += " where M.IM_CustId = AM.AM_AccId and M.IM_SuppId = S.AM_AccId   " + Environment.NewLine;

                strSql += " and IM_Prefix not in (" + prefix + ")    " + Environment.NewLine;


                // An empty string or "0" means no filter. Otherwise the list text goes to
                // AddInListParameters, whose result is placed inside IN(...) under the given name
                // prefix.
                if (ObjFilter.CustIds.Length > 0 && ObjFilter.CustIds != "0")
                {
                    strSql += "  and M.IM_CustId  in  (" + AddInListParameters(cmdSel, ObjFilter.CustIds, "CustId") + ") ";
                }

                if (ObjFilter.SuppIds.Length > 0 && ObjFilter.SuppIds != "0")
                {
                    strSql += "  and M.IM_SuppId  in  (" + AddInListParameters(cmdSel, ObjFilter.SuppIds, "SuppId") + ") ";
                }


                if (ObjFilter.AgentIds.Length > 0 && ObjFilter.AgentIds != "0")
                {
                    strSql += "  and M.IM_AgentId in  (" + AddInListParameters(cmdSel, ObjFilter.AgentIds, "AgentId") + ") ";
                }

                // For the place filters, an empty string skips the filter and any other text is
                // passed on as a list.
                if (ObjFilter.City != "")
                {
                    strSql += "  and AD.AD_City  in (" + AddInListParameters(cmdSel, ObjFilter.City, "City") + ") ";
                }

                if (ObjFilter.Area != "")
                {
                    strSql += "  and AD.AD_Area  in (" + AddInListParameters(cmdSel, ObjFilter.Area, "Area") + ") ";
                }

                if (ObjFilter.State != "")
                {
                    strSql += "  and AD.AD_State  in (" + AddInListParameters(cmdSel, ObjFilter.State, "State") + ") ";
                }

                if (ObjFilter.Brand != "")
                {
                    strSql += "  and AD.AD_Brand  in (" + AddInListParameters(cmdSel, ObjFilter.Brand, "Brand") + ") ";
                }

                if (ObjFilter.Category != "")
                {
                    // The category filter is matched against the AD_CtPerson5 column.
                    strSql += "  and AD.AD_CtPerson5  in (" + AddInListParameters(cmdSel, ObjFilter.Category, "Category") + ") ";
                }

                strSql += " and date(M.IM_Date) <= '" + ObjFilter.ToDate.ToString("yyyy-MM-dd") + "' ";

                // The pending expression is written out again because MySQL does not accept a
                // select alias in WHERE. Bills with nothing left to pay are excluded.
                strSql += " and (M.IM_BillAmt - (IFNULL(M.IM_GrAmt,0)+IFNULL(M.IM_NetAMT,0))) > 0";

                // Unlike the outstanding report, bills are ordered oldest first.
                strSql += " order by  M.IM_Date  " + Environment.NewLine;
                    
                DataTable dt = new DataTable();
                // The reader connection is fetched again and set on cmdSel before the adapter
                // fills the table.
                conn = objCmp.ConnectForReader();
                cmdSel.CommandText = strSql;
                cmdSel.Connection = conn;
                MySqlDataAdapter da = new MySqlDataAdapter(cmdSel);
                da.Fill(dt);

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    ABM6_Quote.Defination.rpt_invoice objInv = new ABM6_Quote.Defination.rpt_invoice();
                    objInv.CustomerName__IM_CustName = dt.Rows[i]["CustName"].ToString();
                    objInv.SuppName__IM_SuppName = dt.Rows[i]["SuppName"].ToString();

                    objInv.SaveFlag = "New";
                    objInv.MacId__IM_MacId = oGlobal.MacId;
                    objInv.BillAmt__IM_BillAmt = Convert.ToDouble(dt.Rows[i]["IM_BillAmt"].ToString());
                    // IM_NetAMT may be NULL, which reads as an empty string and becomes 0.
                    objInv.NetAmt__IM_NetAmt = dt.Rows[i]["IM_NetAMT"].ToString() != "" ? Convert.ToDouble(dt.Rows[i]["IM_NetAMT"].ToString()) : 0;
                    int Days = 0;
                    double PendingAmt = 0;

                    if (dt.Rows[i]["PendingAmt"] != null && dt.Rows[i]["PendingAmt"].ToString() != "")
                    {
                        PendingAmt = Convert.ToDouble(dt.Rows[i]["PendingAmt"].ToString());
                    }

                    if (dt.Rows[i]["DAYS"] != null && dt.Rows[i]["DAYS"].ToString() != "")
                    {
                        Days = Convert.ToInt32(dt.Rows[i]["DAYS"].ToString());
                    }

                    objInv.InvoiceNumber__IM_InvoiceNo = dt.Rows[i]["IM_InvoiceNo"].ToString();
                    objInv.Date__IM_Date = Convert.ToDateTime(dt.Rows[i]["IM_Date"].ToString());

                    // Uses the same bucket rules as the outstanding report. A bill older than T6
                    // when all six limits are set is left out.
                    if (T1 > 0)
                    {
                        if (Days <= T1)
                        {
                            objInv.Chrg1Amt__IM_Chrg1Amt = objInv.Chrg1Amt__IM_Chrg1Amt + PendingAmt;
                            lstInv.Add(objInv);
                            continue;
                        }
                    }
                    else
                    {
                        objInv.Chrg1Amt__IM_Chrg1Amt = objInv.Chrg1Amt__IM_Chrg1Amt + PendingAmt;
                        lstInv.Add(objInv);
                        continue;
                    }

                    if (T2 > 0)
                    {
                        if (Days > T1 && Days <= T2)
                        {
                            objInv.Chrg2Amt__IM_Chrg2Amt = objInv.Chrg2Amt__IM_Chrg2Amt + PendingAmt;
                            lstInv.Add(objInv);
                            continue;
                        }
                    }
                    else
                    {
                        if (T1 > 0)
                        {
                            objInv.Chrg2Amt__IM_Chrg2Amt = objInv.Chrg2Amt__IM_Chrg2Amt + PendingAmt;
                            lstInv.Add(objInv);
                            continue;
                        }
                    }

                    if (T3 > 0)
                    {
                        if (Days > T2 && Days <= T3)
                        {
                            objInv.Chrg3Amt__IM_Chrg3Amt = objInv.Chrg3Amt__IM_Chrg3Amt + PendingAmt;
                            lstInv.Add(objInv);
                            continue;
                        }
                    }
                    else
                    {
                        if (T2 > 0)
                        {
                            objInv.Chrg3Amt__IM_Chrg3Amt = objInv.Chrg3Amt__IM_Chrg3Amt + PendingAmt;
                            lstInv.Add(objInv);
                            continue;
                        }
                    }

                    if (T4 > 0)
                    {
                        if (Days > T3 && Days <= T4)
                        {
                            objInv.Chrg4Amt__IM_Chrg4Amt = objInv.Chrg4Amt__IM_Chrg4Amt + PendingAmt;
                            lstInv.Add(objInv);
                            continue;
                        }
                    }
                    else
                    {
                        if (T3 > 0)
                        {
                            objInv.Chrg4Amt__IM_Chrg4Amt = objInv.Chrg4Amt__IM_Chrg4Amt + PendingAmt;
                            lstInv.Add(objInv);
                            continue;
                        }
                    }


                    if (T5 > 0)
                    {
                        if (Days > T4 && Days <= T5)
                        {
                            objInv.Chrg5Amt__IM_Chrg5Amt = objInv.Chrg5Amt__IM_Chrg5Amt + PendingAmt;
                            lstInv.Add(objInv);
                            continue;
                        }
                    }
                    else
                    {
                        if (T4 > 0)
                        {
                            objInv.Chrg5Amt__IM_Chrg5Amt = objInv.Chrg5Amt__IM_Chrg5Amt + PendingAmt;
                            lstInv.Add(objInv);
                            continue;
                        }
                    }


                    if (T6 > 0)
                    {
                        if (Days > T5 && Days <= T6)
                        {
                            objInv.Chrg6Amt__IM_Chrg6Amt = objInv.Chrg6Amt__IM_Chrg6Amt + PendingAmt;
                            lstInv.Add(objInv);
                            continue;
                        }
                    }
                    else
                    {
                        if (T5 > 0)
                        {
                            objInv.Chrg6Amt__IM_Chrg6Amt = objInv.Chrg6Amt__IM_Chrg6Amt + PendingAmt;
                            lstInv.Add(objInv);
                            continue;
                        }
                    }
                }


                // Saves each collected row as a new record for this machine.
                for (int i = 0; i < lstInv.Count; i++)
                {
                    AmiData objAmi = new AmiData();
                    objAmi = lstInv[i];
                    objAmi.SaveFlag = "New";
                    int key = ObjAmiDL.Save(objAmi);
                }


            }
            catch (Exception ex)
            {
                // The error is reported and logged without rethrowing. The delete at the start has
                // already run, so this machine's report may be left empty or only partly filled.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }


    }
}
