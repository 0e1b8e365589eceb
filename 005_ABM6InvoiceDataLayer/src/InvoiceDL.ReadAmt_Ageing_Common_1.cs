/*
 * Builds an ageing table with one saved row per matching account. For each account it reads the
 * current year's closing balance and spreads the pending amount of every uncleared invoice over up
 * to six day-based buckets, whose limits come from the company INI file. It then combines the
 * bucket total with the closing balance according to the balance's sign and the filter's flag.
 * Data passes from one account query, through one invoice query per account on the shared
 * connection cn, into rpt_invoice objects that are kept in memory and saved through ObjAmiDL only
 * after every account has been processed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Data.OleDb;
using System.Data;
using LorraTor;
using Weldano;
using System.Windows.Forms;
using System.Reflection;
using ClassLibrary1;
using ABM6_Invoice.DataLayer;
using ABM6_Challan.Defination;
using ABM6_Quote.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        #region Variable
        #region CLass Objects
        #endregion

        #endregion

        /// <summary>
        /// ObjFilter supplies GrpNo as a comma-separated list of group numbers and ToDate as the
        /// ageing cut-off. It also supplies the optional CustId, AgentId and City filters, Flag,
        /// which picks the excluded invoice prefixes and the sign rule, and the blnDetails and
        /// blnAdjustOP switches. Nothing is returned: results reach callers only as saved rows, and
        /// failures are shown and logged instead of thrown.
        /// </summary>
        public void ReadAmt_Ageing_Common_1(Weldano.InvoiceFilter ObjFilter)
        {
            try
            {

                int intAda1, intAda2, intAda3, intAda4, intAda5, intAda6;
                string stFDate, stTDate, st3;
                List<rpt_invoice> Limc = new List<rpt_invoice>();
                string strSql;
                intAda1 = 0;
                intAda2 = 0;
                intAda3 = 0;
                intAda4 = 0;
                intAda5 = 0;
                intAda6 = 0;
                // Each Tn value is the upper day limit of bucket n, and a missing key reads as 0.
                // int.Parse throws on non-numeric text, and the catch block then ends the whole
                // run before anything is saved.
                intAda1 = int.Parse(INIAccess.INIRead(oGlobal.CompanyIni, "AgeingDays", "T1", "0"));
                intAda2 = int.Parse(INIAccess.INIRead(oGlobal.CompanyIni, "AgeingDays", "T2", "0"));
                intAda3 = int.Parse(INIAccess.INIRead(oGlobal.CompanyIni, "AgeingDays", "T3", "0"));
                intAda4 = int.Parse(INIAccess.INIRead(oGlobal.CompanyIni, "AgeingDays", "T4", "0"));
                intAda5 = int.Parse(INIAccess.INIRead(oGlobal.CompanyIni, "AgeingDays", "T5", "0"));
                intAda6 = int.Parse(INIAccess.INIRead(oGlobal.CompanyIni, "AgeingDays", "T6", "0"));

                stFDate = objCmp.CurrentYear.ToString();
                stFDate = stFDate.Substring(0, 4);
                stFDate = stFDate +"-04-01"  ;
                stTDate = ObjFilter.ToDate.ToString("yyyy-MM-dd");
                st3 = "";

                //////////////////---Getting Account Balance

               strSql = "";
                // The joins are inner joins, so an account only appears if it has a detail row and
                // a balance row whose AB_Year equals the current year.
                strSql += "Select * from account_master AM, account_detail AD,account_balance AB";
                strSql += "  where AD.AD_AccId = AM.AM_AccId  and AM.AM_AccId = AB.AB_AccId and  AB.AB_Year = '" + objCmp.CurrentYear.ToString() + "' ";
                // Each group number gets its own placeholder, @GrpNo0, @GrpNo1 and so on, so the
                // IN list has exactly one slot per value. For example, "3,7" gives "in
                // (@GrpNo0,@GrpNo1)".
                string[] grpNos = Convert.ToString(ObjFilter.GrpNo).Split(',');
                List<string> grpParams = new List<string>();
                for (int g = 0; g < grpNos.Length; g++)
                {
                    grpParams.Add("@GrpNo" + g);
                }
                strSql += "  and  AM_GrpNo in (" + string.Join(",", grpParams) + ") ";
                // With details off, only accounts with a positive closing balance are fetched.
                // With details on, zero and negative closings are kept as well.
                if (ObjFilter.blnDetails == false)
                {
                    strSql += " and AB_Closing > 0 "; 
                }
                // A CustId or AgentId of 0 or less means no filter on that column.
                if(ObjFilter.CustId > 0)
                {
                    strSql += "  and AM_AccId  = " + ObjFilter.CustId  + " ";
                }
                if(ObjFilter.AgentId > 0)
                {
                    strSql += "  and AD_AgentId1  = " + ObjFilter.AgentId + " ";
                }
                // An empty City means no city filter. Otherwise the value is bound later as @City
                // instead of being joined into the text.
                if(ObjFilter.City != "")
                {
                    strSql += "  and AD_City  = @City ";
                }
                
                // Deleted accounts are left out, and the name order here sets the order in which
                // rows are built and saved.
                strSql += "  and AM_DeleteFlag != 'T'   order by AM_AccName";

                DataTable dtObj = new DataTable();
                cn = objCmp.ConnectForReader(0);
                MySqlDataAdapter daObj = new MySqlDataAdapter(strSql, cn);
                // Parameters are bound by the same index used to build the placeholders, so
                // @GrpNo0 always gets the first listed value.
                for (int g = 0; g < grpNos.Length; g++)
                {
                    // Spaces are trimmed first and then single and double quotes. A value written
                    // as ' 5 ' or "'5'" therefore binds as 5.
                    daObj.SelectCommand.Parameters.AddWithValue(grpParams[g], grpNos[g].Trim().Trim('\'', '"'));
                }
                if (ObjFilter.City != "")
                {
                    daObj.SelectCommand.Parameters.AddWithValue("@City", ObjFilter.City);
                }
                daObj.Fill(dtObj);

                for (int i = 0; i < dtObj.Rows.Count;i++)
                {
                    
                    rpt_invoice objRptAgeing = new rpt_invoice();
                    string strOS = "";
                    double dblOpening = 0;
                    // DataTable column lookup falls back to a case-insensitive match, which is why
                    // "AM_AccID", "Am_AccName" and "AB_closing" resolve despite their casing.
                    objRptAgeing.CustomerId__IM_CustId = Convert.ToInt32(dtObj.Rows[i]["AM_AccID"].ToString());
                    objRptAgeing.CustomerName__IM_CustName = dtObj.Rows[i]["Am_AccName"].ToString();
                    objRptAgeing.Note3__IM_Note3 = st3.ToString();

                    // A NULL column comes back as DBNull, whose ToString() is an empty string. The
                    // empty-string test is what leaves the opening at 0 in that case.
                    if ((dtObj.Rows[i]["AB_closing"] != null)
                        && (dtObj.Rows[i]["AB_closing"].ToString() != ""))
                    {
                        dblOpening = Convert.ToDouble(dtObj.Rows[i]["AB_closing"].ToString());
                    }

                    // The balance row's own sign wins, and the account master's opening flag is
                    // used only when that sign is blank or NULL.
                    if ((dtObj.Rows[i]["AB_closingSign"] != null)
                        && (dtObj.Rows[i]["AB_closingSign"].ToString() != ""))
                    {
                        strOS = dtObj.Rows[i]["AB_closingSign"].ToString();
                    }
                    else
                    {
                        strOS = dtObj.Rows[i]["AM_OpeningFlag"].ToString();
                    }

                    // The closing balance and its sign are carried in the delivery-charge fields
                    // of the report row, and the netting step below reads them back from there.
                    objRptAgeing.DeliveryCharges__IM_DeliveryCharges = dblOpening;
                    objRptAgeing.DeliveryPaidFlag__IM_DeliveryPaidFlag = strOS;

                    // With details off, an account whose closing is exactly 0 produces no row,
                    // even if it still has open invoices.
                    if (ObjFilter.blnDetails == false)
                    {
                        if (objRptAgeing.DeliveryCharges__IM_DeliveryCharges == 0)
                        {
                            continue;
                        }
                    }

                    string strExcludePrefix = "('AC','SR')";

                    // The prefix list is pasted into a NOT IN clause. Flags P and J exclude AC,
                    // PR, JP, J and T, and every other flag excludes AC and SR.
                    if (ObjFilter.Flag == "P" || ObjFilter.Flag == "J")
                    {
                        strExcludePrefix = "('AC','PR','JP','J','T')";
                    }
                    else
                    {
                        strExcludePrefix = "('AC','SR')";
                    }
                    strSql = "";
                    // The inner query lists this customer's uncleared invoices dated on or before
                    // ToDate and derives RcvdAmt and PendingAmt from them. It then attaches the
                    // customer's summed on-account receipt amount to each invoice row.
                    strSql = strSql +  " select * from ( " + Environment.NewLine;
                    strSql = strSql +  " select A.* ,ifnull(V.OnAccAmount,0) OnAccAmount  " + Environment.NewLine;
                    strSql = strSql +  " from ( select IM_Id,IM_CustId,IM_Date,IM_BillAmt ,IM_PymtDays, " + Environment.NewLine;
                    strSql = strSql +  " ifnull(IM_NetAmt,0) RcvdAmt, IM_RcvdDate ReceiptDate,(im_billAmt - ifnull(IM_NetAmt,0)  ) PendingAmt,  " + Environment.NewLine;
                    // DAYS counts from the due date (invoice date plus payment days, with 0 days
                    // when NULL) to the receipt date, or to ToDate when no receipt date exists.
                    // For example, a due date 10 days before ToDate with no receipt gives 10.
                    strSql = strSql +  " DATEDIFF(ifnull(IM_RcvdDate,'" + ObjFilter.ToDate.ToString("yyyy-MM-dd")  + "'),date_Add(im_Date,interval ifnull(IM_PymtDays,0) day)) DAYS   " + Environment.NewLine;
                    strSql = strSql +  " from   invoice_master IM  " + Environment.NewLine;
                    strSql = strSql +  " WHERE IM.IM_Prefix not in  " + strExcludePrefix + "    " + Environment.NewLine;
                    strSql = strSql +  " and IM.im_custId = " + objRptAgeing.CustomerId__IM_CustId + "  and IM.im_cleared = 'F'  and date(IM.im_Date) <= '" + ObjFilter.ToDate.ToString("yyyy-MM-dd")  + "'   ) A  " + Environment.NewLine;
                    strSql = strSql +  "  left join  " + Environment.NewLine;
                    // Only RCPT and SR vouchers with a positive on-account amount, V_Extra2 not
                    // 'T', and a date on or before ToDate are summed. The left join turns a
                    // missing sum into 0 through ifnull.
                    strSql = strSql +  "   (select sum(V_OnAccAmt) OnAccAmount,V_AccId from  vouchers where  V_EntryType in ('RCPT','SR')  " + Environment.NewLine;
                    strSql = strSql +  "   and V_Extra2 != 'T' and V_AccId = " + objRptAgeing.CustomerId__IM_CustId + "   " + Environment.NewLine;
                    strSql = strSql +  "  and date(V_Date) <= '" + ObjFilter.ToDate.ToString("yyyy-MM-dd")  + "'    and V_OnAccAmt > 0 group by V_AccId ) V on A.IM_custId = V.V_AccId  " + Environment.NewLine;
                    // Invoices whose bill and received amounts are equal are dropped, so both
                    // under-paid rows (positive PendingAmt) and over-paid rows (negative
                    // PendingAmt) remain.
                    strSql = strSql +  " ) A where   IM_BillAmt != RcvdAmt " + Environment.NewLine;
                    strSql = strSql +  "  order by  A.IM_Date  ; " + Environment.NewLine;


                
                    DataTable dtInvoice = new DataTable();
                    MySqlDataAdapter daInvoice = new MySqlDataAdapter(strSql, cn);
                    // The invoice query runs on the same connection cn that was opened for the
                    // account list.
                    daInvoice.Fill(dtInvoice);
                    for (int j = 0; j < dtInvoice.Rows.Count; j++)
                    {
                        int intAda;
                        double dblPendingAmt = 0;
                        double dblOnAccAmt = 0;
                        if ((dtInvoice.Rows[j]["PendingAmt"] != null)
                            && (dtInvoice.Rows[j]["PendingAmt"].ToString() != ""))
                        {
                            dblPendingAmt = Convert.ToDouble(dtInvoice.Rows[j]["PendingAmt"].ToString());
                        }
                        // intAda starts at 0, so a row with NULL DAYS and a non-positive pending
                        // amount falls into bucket 1.
                        intAda = 0;
                        if ((dtInvoice.Rows[j]["DAYS"] != null)
                            && (dtInvoice.Rows[j]["DAYS"].ToString() != ""))
                        {
                            intAda = Convert.ToInt32(dtInvoice.Rows[j]["DAYS"].ToString());
                        }
                        // For a positive pending amount, the age is replaced by whole days from
                        // the invoice date to ToDate, ignoring payment days and receipt date. For
                        // example, an invoice 50 days old with 30 payment days has SQL DAYS of 20
                        // but is aged as 50. The SQL DAYS value is only used when the pending
                        // amount is 0 or less.
                        if (dblPendingAmt > 0)
                        {
                            DateTime stakedDate = Convert.ToDateTime(dtInvoice.Rows[j]["IM_Date"].ToString());
                            TimeSpan span = (ObjFilter.ToDate - stakedDate);
                            intAda = span.Days;
                            if ((dtInvoice.Rows[j]["OnAccAmount"] != null)
                                && (dtInvoice.Rows[j]["OnAccAmount"].ToString() != ""))
                            {
                                dblOnAccAmt = Convert.ToDouble(dtInvoice.Rows[j]["OnAccAmount"].ToString());
                            }
                        }


                        // The amount goes to the first bucket whose limit is 0 or less, or is at
                        // least the age. With T1=30, T2=60, T3=90 and T4–T6 unset, an age of 45
                        // lands in bucket 2 and an age of 100 lands in bucket 4. If all six limits
                        // are positive and the age exceeds T6, the amount is added to no bucket.
                        if ((intAda1 <= 0) || (intAda <= intAda1))
                        {
                            objRptAgeing.Chrg1Amt__IM_Chrg1Amt = objRptAgeing.Chrg1Amt__IM_Chrg1Amt + dblPendingAmt;
                        }
                        else if ((intAda2 <= 0) || (intAda <= intAda2))
                        {
                            objRptAgeing.Chrg2Amt__IM_Chrg2Amt = objRptAgeing.Chrg2Amt__IM_Chrg2Amt + dblPendingAmt;
                        }
                        else if ((intAda3 <= 0) || (intAda <= intAda3))
                        {
                            objRptAgeing.Chrg3Amt__IM_Chrg3Amt = objRptAgeing.Chrg3Amt__IM_Chrg3Amt + dblPendingAmt;
                        }
                        else if ((intAda4 <= 0) || (intAda <= intAda4))
                        {
                            objRptAgeing.Chrg4Amt__IM_Chrg4Amt = objRptAgeing.Chrg4Amt__IM_Chrg4Amt + dblPendingAmt;
                        }
                        else if ((intAda5 <= 0) || (intAda <= intAda5))
                        {
                            objRptAgeing.Chrg5Amt__IM_Chrg5Amt = objRptAgeing.Chrg5Amt__IM_Chrg5Amt + dblPendingAmt;
                        }
                        else if ((intAda6 <= 0) || (intAda <= intAda6))
                        {
                            objRptAgeing.Chrg6Amt__IM_Chrg6Amt = objRptAgeing.Chrg6Amt__IM_Chrg6Amt + dblPendingAmt;
                        }
                    }



                    // This is the bucket total before any opening adjustment, and the sign rule
                    // below uses it.
                    objRptAgeing.Chrg9Amt__IM_Chrg9Amt = objRptAgeing.Chrg1Amt__IM_Chrg1Amt + objRptAgeing.Chrg2Amt__IM_Chrg2Amt + objRptAgeing.Chrg3Amt__IM_Chrg3Amt + objRptAgeing.Chrg4Amt__IM_Chrg4Amt + objRptAgeing.Chrg5Amt__IM_Chrg5Amt + objRptAgeing.Chrg6Amt__IM_Chrg6Amt;


                    // With Flag "I", a C closing is added to the bucket total and a D closing is
                    // subtracted. The result is stored as a positive amount, with a flag telling
                    // which way it fell. For example, a total of 1000 with a D closing of 300
                    // gives 700 flagged C, and a D closing of 1300 gives 300 flagged D. A sign
                    // that is neither C nor D leaves the packing fields untouched.
                    if (ObjFilter.Flag == "I")
                    {
                        if(objRptAgeing.DeliveryPaidFlag__IM_DeliveryPaidFlag == "C")
                        {
                            objRptAgeing.PackinCharges__IM_PackingCharges = objRptAgeing.Chrg9Amt__IM_Chrg9Amt + objRptAgeing.DeliveryCharges__IM_DeliveryCharges;
                            objRptAgeing.PackingPaidFlag__IM_PackingPaidFlag = "D";
                            if(objRptAgeing.PackinCharges__IM_PackingCharges < 0) 
                            {
                                objRptAgeing.PackinCharges__IM_PackingCharges = objRptAgeing.PackinCharges__IM_PackingCharges * -1;
                                objRptAgeing.PackingPaidFlag__IM_PackingPaidFlag = "C";
                            }
                        }
                        if (objRptAgeing.DeliveryPaidFlag__IM_DeliveryPaidFlag == "D")
                        {
                            objRptAgeing.PackinCharges__IM_PackingCharges = objRptAgeing.Chrg9Amt__IM_Chrg9Amt - objRptAgeing.DeliveryCharges__IM_DeliveryCharges;
                            objRptAgeing.PackingPaidFlag__IM_PackingPaidFlag = "C";
                            if (objRptAgeing.PackinCharges__IM_PackingCharges < 0)
                            {
                                objRptAgeing.PackinCharges__IM_PackingCharges = objRptAgeing.PackinCharges__IM_PackingCharges * -1;
                                objRptAgeing.PackingPaidFlag__IM_PackingPaidFlag = "D";
                            }
                        }
                    }
                    else
                    {
                        // For any other flag the rule is mirrored. A C closing is subtracted and a
                        // D closing is added, again with the result stored as a positive amount
                        // plus a C or D flag.
                        if (objRptAgeing.DeliveryPaidFlag__IM_DeliveryPaidFlag == "C")
                        {
                            objRptAgeing.PackinCharges__IM_PackingCharges = objRptAgeing.Chrg9Amt__IM_Chrg9Amt - objRptAgeing.DeliveryCharges__IM_DeliveryCharges;
                            objRptAgeing.PackingPaidFlag__IM_PackingPaidFlag = "D";
                            if (objRptAgeing.PackinCharges__IM_PackingCharges < 0)
                            {
                                objRptAgeing.PackinCharges__IM_PackingCharges = objRptAgeing.PackinCharges__IM_PackingCharges * -1;
                                objRptAgeing.PackingPaidFlag__IM_PackingPaidFlag = "C";
                            }
                        }
                        if (objRptAgeing.DeliveryPaidFlag__IM_DeliveryPaidFlag == "D")
                        {
                            objRptAgeing.PackinCharges__IM_PackingCharges = objRptAgeing.Chrg9Amt__IM_Chrg9Amt + objRptAgeing.DeliveryCharges__IM_DeliveryCharges;
                            objRptAgeing.PackingPaidFlag__IM_PackingPaidFlag = "C";
                            if (objRptAgeing.PackinCharges__IM_PackingCharges < 0)
                            {
                                objRptAgeing.PackinCharges__IM_PackingCharges = objRptAgeing.PackinCharges__IM_PackingCharges * -1;
                                objRptAgeing.PackingPaidFlag__IM_PackingPaidFlag = "D";
                            }
                        }
                    }

                    // When adjustment is requested and the netted amount is positive, that amount
                    // is used up against the buckets. After this block, the packing field holds
                    // only the part that could not be absorbed.
                    if (ObjFilter.blnAdjustOP && objRptAgeing.PackinCharges__IM_PackingCharges > 0)
                    {
                        double dblOpening1;
                        dblOpening1 = objRptAgeing.PackinCharges__IM_PackingCharges;

                        while (dblOpening1 > 0)
                        {
                            // Buckets are drained from 6 down to 1, each one either cleared or
                            // reduced. For example, an amount of 500 against bucket 6 = 200 and
                            // bucket 4 = 400 leaves both at 0 and 100, with nothing remaining.
                            // Each pass either clears a positive bucket or ends the loop, so it
                            // stops once the amount reaches 0 or every bucket is 0 or less.
                            if(objRptAgeing.Chrg6Amt__IM_Chrg6Amt > 0)
                            {
                                if(dblOpening1 >= objRptAgeing.Chrg6Amt__IM_Chrg6Amt)
                                {
                                    dblOpening1 = dblOpening1 - objRptAgeing.Chrg6Amt__IM_Chrg6Amt;
                                    objRptAgeing.Chrg6Amt__IM_Chrg6Amt = 0;
                                }
                                else
                                {
                                    objRptAgeing.Chrg6Amt__IM_Chrg6Amt = objRptAgeing.Chrg6Amt__IM_Chrg6Amt - dblOpening1;
                                    dblOpening1 = 0;
                                }
                            }
                            else if(objRptAgeing.Chrg5Amt__IM_Chrg5Amt > 0)
                            {
                                if(dblOpening1 >= objRptAgeing.Chrg5Amt__IM_Chrg5Amt)
                                {
                                    dblOpening1 = dblOpening1 - objRptAgeing.Chrg5Amt__IM_Chrg5Amt;
                                    objRptAgeing.Chrg5Amt__IM_Chrg5Amt = 0;
                                }
                                else
                                {
                                    objRptAgeing.Chrg5Amt__IM_Chrg5Amt = objRptAgeing.Chrg5Amt__IM_Chrg5Amt - dblOpening1;
                                    dblOpening1 = 0;
                                }
                            }
                            else if(objRptAgeing.Chrg4Amt__IM_Chrg4Amt > 0)
                            {
                                if(dblOpening1 >= objRptAgeing.Chrg4Amt__IM_Chrg4Amt)
                                {
                                    dblOpening1 = dblOpening1 - objRptAgeing.Chrg4Amt__IM_Chrg4Amt;
                                    objRptAgeing.Chrg4Amt__IM_Chrg4Amt = 0;
                                }
                                else
                                {
                                    objRptAgeing.Chrg4Amt__IM_Chrg4Amt = objRptAgeing.Chrg4Amt__IM_Chrg4Amt - dblOpening1;
                                    dblOpening1 = 0;
                                }
                            }
                            else if(objRptAgeing.Chrg3Amt__IM_Chrg3Amt > 0)
                            {
                                if(dblOpening1 >= objRptAgeing.Chrg3Amt__IM_Chrg3Amt)
                                {
                                    dblOpening1 = dblOpening1 - objRptAgeing.Chrg3Amt__IM_Chrg3Amt;
                                    objRptAgeing.Chrg3Amt__IM_Chrg3Amt = 0;
                                }
                                else
                                {
                                    objRptAgeing.Chrg3Amt__IM_Chrg3Amt = objRptAgeing.Chrg3Amt__IM_Chrg3Amt - dblOpening1;
                                    dblOpening1 = 0;
                                }
                            }
                            else if(objRptAgeing.Chrg2Amt__IM_Chrg2Amt > 0)
                            
                            {
                                if(dblOpening1 >= objRptAgeing.Chrg2Amt__IM_Chrg2Amt)
                                {
                                    dblOpening1 = dblOpening1 - objRptAgeing.Chrg2Amt__IM_Chrg2Amt;
                                    objRptAgeing.Chrg2Amt__IM_Chrg2Amt = 0;
                                }
                                else
                                {
                                    objRptAgeing.Chrg2Amt__IM_Chrg2Amt = objRptAgeing.Chrg2Amt__IM_Chrg2Amt - dblOpening1;
                                    dblOpening1 = 0;
                                }

                            }
                            else if(objRptAgeing.Chrg1Amt__IM_Chrg1Amt > 0)
                            {
                                if(dblOpening1 >= objRptAgeing.Chrg1Amt__IM_Chrg1Amt)
                                {
                                    dblOpening1 = dblOpening1 - objRptAgeing.Chrg1Amt__IM_Chrg1Amt;
                                    objRptAgeing.Chrg1Amt__IM_Chrg1Amt = 0;
                                }
                                else
                                {
                                    objRptAgeing.Chrg1Amt__IM_Chrg1Amt = objRptAgeing.Chrg1Amt__IM_Chrg1Amt - dblOpening1;
                                    dblOpening1 = 0;
                                }
                            }
                            else
                            {
                                objRptAgeing.PackinCharges__IM_PackingCharges = dblOpening1;
                               break;
                            }
                        }
                        
                        // The loop exits with the remainder still held once every bucket is
                        // cleared, so this leaves the packing amount at that remainder or 0.
                        objRptAgeing.PackinCharges__IM_PackingCharges = dblOpening1;
                    }

                    // The total is recalculated so that it matches the buckets after any
                    // adjustment.
                    objRptAgeing.Chrg9Amt__IM_Chrg9Amt = objRptAgeing.Chrg1Amt__IM_Chrg1Amt + objRptAgeing.Chrg2Amt__IM_Chrg2Amt + objRptAgeing.Chrg3Amt__IM_Chrg3Amt + objRptAgeing.Chrg4Amt__IM_Chrg4Amt + objRptAgeing.Chrg5Amt__IM_Chrg5Amt + objRptAgeing.Chrg6Amt__IM_Chrg6Amt;

                    
                    // Each row is marked as new and tagged with this machine's id from oGlobal
                    // before it is queued.
                    objRptAgeing.SaveFlag = "New";
                    objRptAgeing.MacId__IM_MacId = oGlobal.MacId;

                    ///////Add In List
                    Limc.Add(objRptAgeing);

                }

                // Saving starts only after every account has been read. An exception while reading
                // therefore saves nothing, while one during this loop keeps the rows already
                // saved. Each queued rpt_invoice is assigned to an AmiData variable and passed to
                // ObjAmiDL.Save, and the new AmiData created just before is replaced by that
                // assignment.
                for (int i = 0; i < Limc.Count; i++)
                {
                    AmiData objData = new AmiData();
                    objData = Limc[i];
                    objData.SaveFlag = "New";
                    int result = ObjAmiDL.Save(objData);
                }
            }
            catch (Exception ex)
            {
                // The message names the class, this method, the exception text and its source. It
                // is shown in a message box and written to the exception log, and the exception is
                // not rethrown.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
    
}
