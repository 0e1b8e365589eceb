/*
 * Builds MySQL queries over payment vouchers whose v_srno is 9, narrows them by whichever optional
 * filters the caller supplies, and turns each row into a Payment object or a DataTable row. Each
 * query string gets its WHERE, JOIN and HAVING pieces appended under conditions. Matching
 * parameters are then added under those same conditions, so the two sets of conditions must stay
 * in step. Per row, GetDiscAmount and GetAgainstInv are called and their outputs are copied onto
 * the result. On any exception each method shows and logs a message and returns null instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;
using LorraTor;
using ClassLibrary1;
using MySql.Data.MySqlClient;
using System.Linq;
using System.Data.SqlTypes;
using System.Reflection;

namespace ABM6_Voucher.DataLayer
{
    public partial class PYMTAgencyDL
    {
        /// <summary>
        /// Unlike ReadAllAgency_1, this supports city, agent and commission filters, may restrict
        /// by V_Year, and fills CustName only when an INI switch is set. SuppCity, CustCity and
        /// Chqno must be non-null strings. A null SuppCity or CustCity fails at .Length, and that
        /// exception is caught, so the method returns null. Numeric ids of zero or less mean "no
        /// filter".
        /// </summary>
        public List<Payment> ReadAllAgency_270121(string SDate, string EDate, int CashBankId, int CustomerId, string strStartNum, string strEndNum, long UserId, int CustomerId2, string Chqno, string DeliverFlag, string CustCity,string SuppCity, long AgentId,string CommStatus)
        {
            MySqlDataReader dt = null;
            try
            {
                List<Payment> cList = new List<Payment>();
                cn = objCmp.ConnectForReader(0); string strSQL = "";

                strSQL = "";
                // The outer select wraps the whole filtered voucher query as A so the commission
                // join at the end can add CommId and PaidComm; ifnull turns a missing commission
                // row into 0.
                strSQL = " select A.*,ifnull(D.IT_RefId,0) CommId,ifnull(D.PaidComm,0) PaidComm from ( " + Environment.NewLine;
                strSQL += "   select * from ( ";
                strSQL += " select V.*,AM.AM_AccName AccName  from vouchers V ,account_master AM ";
                // Extra tables are added to the comma join only when their filter is used; the
                // matching join conditions are appended after the WHERE keyword below, so both
                // halves must be added together.
                if (CashBankId > 0)
                {
                    strSQL += ", vouchers B  ";
                }
                if (SuppCity.Length > 0)
                {
                    strSQL += ", account_detail SD ";
                }
                if (CustCity.Length > 0)
                {
                    strSQL += ", account_detail CD ";
                }
                strSQL += "  where V.v_type='PAYMENT' and V.v_srno=9 and V.V_AccId = AM.AM_AccId ";
                if (CashBankId > 0)
                {

                    // B is a second vouchers row for the same V_Id with srno 1 or 8 posted to the
                    // chosen cash/bank account; a voucher with no such row is dropped.
                    strSQL += @"  and  B.v_type='PAYMENT' and B.v_srno in (1,8) and V.V_Id = B.V_Id and B.V_AccId = " + CashBankId;
                }
                if (SuppCity.Length > 0)
                {
                    strSQL += " and V.V_AccId = SD.AD_AccId and SD.AD_City like @SuppCity";
                }
                if (CustCity.Length > 0)
                {
                    strSQL += "  and V.V_Acc2Id = CD.AD_AccId and CD.AD_City like @CustCity";
                }
                // Both bounds must be non-empty for the range filter. A null bound passes the !=
                // "" test and is then bound as an empty string by the ?? in the parameter step.
                if (strStartNum != "" && strEndNum != "")
                {
                    strSQL += " and V.V_VchNo between  (@StartNum) and (@EndNum)  ";
                }
                if (CustomerId > 0)
                {

                    strSQL += @" and V.V_AccId = " + CustomerId;
                }

                if (UserId > 0)
                {
                    strSQL += " and V.V_UserId = " + UserId + "  ";
                }

                if (SDate != null && EDate != null)
                {
                    // The V_Year filter is added only when the whole requested range lies inside
                    // the company's FromDate..ToDate; a range reaching outside it searches every
                    // year. An unparsable SDate or EDate throws here and ends in the catch block.
                    if (LorraTor.Company.FromDate <= Convert.ToDateTime(SDate) && Convert.ToDateTime(EDate) <= LorraTor.Company.ToDate)
                    {
                        strSQL += " And V.V_Year = '" + objCmp.CurrentYear + "' ";
                    }

                    strSQL += " and V.V_Date BETWEEN   (@SDate) AND  ( @EDate) ";
                }

                // "T" keeps only vouchers whose V_Extra3 is 'T' and "F" keeps those that are not
                // 'T'; in SQL a NULL V_Extra3 fails both tests. Any other value applies no filter.
                if (DeliverFlag == "T")
                {
                    strSQL += " and V.V_Extra3 ='T'  ";
                }
                else
                {
                    if (DeliverFlag == "F")
                    {
                        strSQL += " and V.V_Extra3 !='T'  ";

                    }
                }

                strSQL += "  order by V.V_Date, V.V_VchNo )M ";



                // Cheque details are grouped per RD_Id with Group_Concat, so several cheques come
                // back as one comma-separated string. The LEFT JOIN keeps vouchers without
                // cheques, and their NULL columns later become empty strings.
                strSQL += "  left join    (select RD_Id,Group_Concat(RD_ChqNo) ChqNo,Group_Concat(date(Rd_Date)) ChqDate,Group_Concat(RD_DrawnOn) DrawnOn,RD_Type from reference_details where  RD_Type = 'PYMT' group by RD_Id) D ";

                // Matching on V_EntryType as well as the id means only vouchers whose entry type
                // is 'PYMT' pick up cheque details.
                strSQL += "  on M.V_Id = D.RD_Id and M.V_EntryType = D.RD_Type";

                // This is an inner JOIN, so when a customer or agent is given, vouchers without a
                // matching 'PYMT' reference row are dropped. Grouping by R_Id stops a voucher from
                // appearing once per matching reference row.
                if (CustomerId2 > 0 || AgentId > 0)
                {

                    strSQL += "   JOIN    ";
                    strSQL += "   (select R_Id,R_Type from  reference";
                    strSQL += "  where  R_Type ='PYMT'";

                    if (CustomerId2 > 0)
                    {
                        strSQL += "  and  R_Acc2Id = " + CustomerId2 + "";
                    }

                    if (AgentId > 0)
                    {
                        strSQL += "  and  R_AgentId = " + AgentId + "";
                    }

                    strSQL += "     Group by R_Id)A ON  M.V_Id =  A.R_Id  AND  M.V_EntryType = A.R_Type ";
                }

                // The test runs on the concatenated ChqNo list, so a voucher matches when any of
                // its cheque numbers contains the text. A null Chqno passes the != "" test and
                // binds "%%", which keeps only vouchers that have some cheque.
                if (Chqno != "")
                {
                    strSQL += "  Having D.ChqNo like @ChqNo  ";

                }

                strSQL += "  order by M.V_Date, M.V_VchNo";
                // The alias A is reused for the whole inner query; the earlier A inside it names
                // the reference subquery, and the outer D names the commission subquery, not
                // cheque details.
                strSQL += " ) A  ";

                // PaidComm is the sum of IT_InvQty over 'ACP' invoice_transaction rows whose
                // IT_RefId equals the voucher id.
                strSQL += " left join (select IT_RefId,sum(IT_InvQty) PaidComm from invoice_transaction where IT_RefType = 'ACP' group by IT_RefId) D on  A.V_Id = D.IT_RefId  ";
                 // "T" keeps vouchers with at least one commission row, and "F" keeps those with
                 // none. Any other value keeps all.
                 if (CommStatus == "T")
                {
                    strSQL += "  where ifnull(D.IT_RefId,0) > 0 ";
                }
                else
                {
                    if (CommStatus == "F")
                    {
                        strSQL += "  where ifnull(D.IT_RefId,0) = 0   ";

                    }
                }



                // Each AddWithValue below is guarded by the same test that added its placeholder
                // above; adding a placeholder without its parameter, or the reverse, makes the
                // command fail.
                MySqlCommand cmd_pan = new MySqlCommand(strSQL, cn);
                if (SuppCity.Length > 0)
                {
                    cmd_pan.Parameters.AddWithValue("@SuppCity", "%" + SuppCity + "%");
                }
                if (CustCity.Length > 0)
                {
                    cmd_pan.Parameters.AddWithValue("@CustCity", "%" + CustCity + "%");
                }
                if (strStartNum != "" && strEndNum != "")
                {
                    cmd_pan.Parameters.AddWithValue("@StartNum", strStartNum ?? "");
                    cmd_pan.Parameters.AddWithValue("@EndNum", strEndNum ?? "");
                }
                if (SDate != null && EDate != null)
                {
                    cmd_pan.Parameters.AddWithValue("@SDate", SDate);
                    cmd_pan.Parameters.AddWithValue("@EDate", EDate);
                }
                if (Chqno != "")
                {
                    cmd_pan.Parameters.AddWithValue("@ChqNo", "%" + Chqno + "%");
                }
                dt = cmd_pan.ExecuteReader();
                while (dt.Read())
                {
                    Payment oLoad = new Payment();
                    // Values go through ToString before Convert; a NULL column gives "" and
                    // Convert.ToInt64("") throws a FormatException, which aborts the whole read
                    // and returns null.
                    oLoad.ID__V_Id = Convert.ToInt64(dt["V_Id"].ToString());
                    oLoad.MacId__V_MacId = Convert.ToInt32(dt["V_MacId"].ToString());
                    oLoad.RecordId__V_RecId = Convert.ToInt32(dt["V_RecId"].ToString());
                    oLoad.UserId__V_UserId = Convert.ToInt32(dt["V_UserId"].ToString());
                    oLoad.Year__V_Year = dt["V_Year"].ToString();
                    // SerialNumber, AccountId, Amount and AmountSign get fixed values here; the
                    // row's own V_AccId and V_Amt are kept in SupplierAccountId and SupplierAmount
                    // instead.
                    oLoad.SerialNumber__V_SrNo = 0;
                    if (dt["V_Date"] != null && dt["V_Date"].ToString() != "")
                    {
                        oLoad.VoucherDate__V_Date = Convert.ToDateTime(dt["V_Date"].ToString());
                    }
                    oLoad.AccountId__V_AccId = 0;
                    oLoad.Amount__V_Amt = 0;
                    oLoad.AmountSign__V_Sign = "A";
                    oLoad.RefNo__V_RefNo = dt["V_RefNo"].ToString();
                    oLoad.RefType__V_RefType = dt["V_RefType"].ToString();
                    oLoad.Remarks__V_Remarks = dt["V_Remarks"].ToString();
                    oLoad.Extra3__V_Extra3 = dt["V_Extra3"].ToString();
                    oLoad.VoucherType__V_Type = dt["V_Type"].ToString();
                    oLoad.Prefix__V_Prefix = dt["V_Prefix"].ToString();
                    oLoad.Suffix__V_Suffix = dt["V_Suffix"].ToString();
                    oLoad.VchNo__V_VchNo = Convert.ToInt32(dt["V_VchNo"].ToString());
                    oLoad.VoucherNo__V_VoucherNo = dt["V_VoucherNo"].ToString();
                    oLoad.OrderId__V_OrderId = Convert.ToInt64(dt["V_OrderId"].ToString());
                    oLoad.SupplierAccountId = Convert.ToInt64(dt["V_AccId"].ToString());
                    oLoad.SupplierAccountName = dt["AccName"].ToString();
                    oLoad.CustomerAccountId = Convert.ToInt64(dt["V_Acc2Id"].ToString());
                    oLoad.onAccAmt__V_onAccAmt = Convert.ToDouble(dt["V_onAccAmt"].ToString());
                    if (dt["V_AgainInvNo"] != null && dt["V_AgainInvNo"].ToString() != "")
                    {
                        oLoad.AgainInvNo__V_AgainInvNo = dt["V_AgainInvNo"].ToString();
                    }
                    else
                    {
                        oLoad.AgainInvNo__V_AgainInvNo = "";
                    }

                    // The INI value is read once per row, with "F" as the default, and only "T"
                    // triggers the extra GetName lookup for the customer name.
                    if (INIAccess.INIRead(oGlobal.CompanyIni, "PaymentAgencyNew", "CustomerSave", "F") == "T")
                    {
                        oLoad.CustName = GetName(oLoad.CustomerAccountId);
                    }

                    oLoad.SupplierAmount = Convert.ToDouble(dt["V_Amt"].ToString());
                    if (dt["ChqNo"] != null && dt["ChqNo"].ToString() != "")
                    {
                        oLoad.ChqNo__V_ChqNo = dt["ChqNo"].ToString();
                    }
                    else
                    {
                        oLoad.ChqNo__V_ChqNo = "";
                    }

                    if (dt["ChqDate"] != null && dt["ChqDate"].ToString() != "")
                    {
                        // The concatenated cheque dates are stored in the Branch field.
                        oLoad.Branch__V_Branch = dt["ChqDate"].ToString();
                    }
                    else
                    {
                        oLoad.Branch__V_Branch = "";
                    }

                    if (dt["DrawnOn"] != null && dt["DrawnOn"].ToString() != "")
                    {
                        oLoad.DrawnOn__V_DrawnOn = dt["DrawnOn"].ToString();
                    }
                    else
                    {
                        oLoad.DrawnOn__V_DrawnOn = "";
                    }

                    // CommId is 0 when the voucher has no commission rows, because of the ifnull
                    // in the outer select.
                    if (dt["CommId"] != null && dt["CommId"].ToString() != "")
                    {
                        oLoad.CommId = Convert.ToInt64(dt["CommId"].ToString());
                    }

                    double dblCashAmt = 0, dblAcc2Amt = 0, dblAcc3Amt = 0, dblAcc4Amt = 0, dblAcc5Amt = 0, dblAcc6Amt = 0, dblAcc7Amt = 0, dblAcc9Amt = 0, dblAcc10Amt = 0;
                    // The return value becomes CashBankAmount and the nine ref arguments are
                    // copied to the matching fields; note that dblCashAmt is passed seventh, not
                    // first. This runs once per row while the reader is still open.
                    double dblBankAmt = GetDiscAmount(oLoad.ID__V_Id, ref dblAcc2Amt, ref dblAcc3Amt, ref dblAcc4Amt, ref dblAcc5Amt, ref dblAcc6Amt, ref dblAcc7Amt, ref dblCashAmt, ref dblAcc9Amt, ref dblAcc10Amt);
                    oLoad.CashBankAmount = dblBankAmt;
                    oLoad.CashAmt = dblCashAmt;
                    oLoad.Account2Amt = dblAcc2Amt;
                    oLoad.Account3Amt = dblAcc3Amt;
                    oLoad.Account4Amt = dblAcc4Amt;
                    oLoad.Account5Amt = dblAcc5Amt;
                    oLoad.Account6Amt = dblAcc6Amt;
                    oLoad.Account7Amt = dblAcc7Amt;
                    oLoad.Account9Amt = dblAcc9Amt;
                    oLoad.Account10Amt = dblAcc10Amt;

                    cList.Add(oLoad);
                }

                // A successful call returns a list, empty when nothing matches. Null is returned
                // only from the catch block, so callers can tell "no rows" from "failed".
                dt.Close();

                return cList;

            }

            catch (Exception ex)
            {
                if (dt != null && !dt.IsClosed) dt.Close();
                // The message names the class and method, then the exception text and source. It
                // is shown to the user and also written to the exception log.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }


        


        
        /// <summary>
        /// Reads the same voucher set with a smaller filter set: no city, agent or commission
        /// filters and no V_Year restriction. The customer name comes from a join rather than an
        /// INI switch, and GetAgainstInv is called per row to fill Invno, RefAmt, RefIds and
        /// RefIdsSupp. Chqno must be non-null for the same reasons as above.
        /// </summary>
        public List<Payment> ReadAllAgency_1(string SDate, string EDate, int CashBankId, int CustomerId, string strStartNum, string strEndNum, long UserId, int CustomerId2, string Chqno, string DeliverFlag)
        {
            MySqlDataReader dt = null;
            try
            {
                List<Payment> cList = new List<Payment>();
               cn = objCmp.ConnectForReader(0); string strSQL = "";

                strSQL = "  select * from ( ";
                strSQL += "Select A.*,  AM.AM_AccName AccName from";
                // A and B are derived tables comma-joined; the link A.V_ID = B.V_Id is appended
                // further down only when B was added, so those two steps must stay paired.
                strSQL += " (select * from vouchers where v_type='PAYMENT' and v_srno=9) A, ";
                if (CashBankId > 0)
                {
                    strSQL += @"(select * from vouchers where V_Type = 'PAYMENT' and v_srno in (1,8) and V_AccID = " + CashBankId  + ") B, ";
                }
               
                strSQL += " account_master AM ";
                strSQL += " where A.V_AccId=AM.AM_AccId";
                if (strStartNum != "" && strEndNum != "")
                {
                    strSQL += " and A.V_VchNo between  (@StartNum) and (@EndNum)  ";
                }
                if (CustomerId > 0)
                {

                    strSQL += @" and A.V_AccId = " + CustomerId;
                }
               
                if (UserId > 0)
                {
                    strSQL += " and A.V_UserId = " + UserId + "  ";
                }
                if (CashBankId > 0)
                {
                    strSQL += " and A.V_ID = B.V_Id ";
                }


                if (SDate != null && EDate != null)
                {
                    strSQL += " and A.V_Date BETWEEN   (@SDate) AND  ( @EDate) ";
                }

                if (DeliverFlag == "T")
                {
                    strSQL += " and A.V_Extra3 ='T'  ";
                }
                else
                {
                    if (DeliverFlag == "F")
                    {
                        strSQL += " and A.V_Extra3 !='T'  ";

                    }
                }

                // After M is closed the alias B is reused for the customer name lookup. The LEFT
                // JOIN keeps vouchers whose V_Acc2Id has no account_master row.
                strSQL += "  order by A.V_Date, A.V_VchNo )M left join";
                strSQL += "  (select AM_AccId,AM_AccName CustName from account_master ) B  on B.AM_AccId = M.V_Acc2Id ";

                strSQL += "  left join    (select RD_Id,Group_Concat(RD_ChqNo) ChqNo,Group_Concat(date(Rd_Date)) ChqDate,Group_Concat(RD_DrawnOn) DrawnOn,RD_Type from reference_details where  RD_Type = 'PYMT' group by RD_Id) D ";

                strSQL += "  on M.V_Id = D.RD_Id and M.V_EntryType = D.RD_Type";

                
                // With a customer id, vouchers with no 'PYMT' reference row for that customer are
                // dropped by the inner JOIN.
                if (CustomerId2 > 0)
                {
                    strSQL += "   JOIN    ";
                    strSQL += "   (select R_Id,R_Type from  reference";
                    // This reference filter keeps only payment reference rows carrying the
                    // customer id; the join condition on entry type then narrows it.
                    strSQL += "  where R_Type ='PYMT' and R_Acc2Id = " + CustomerId2 + "";
                    strSQL += "     Group by R_Id)A ON  M.V_Id =  A.R_Id  AND  M.V_EntryType = A.R_Type ";
                }

                if (Chqno != "")
                {
                    strSQL += "  Having D.ChqNo like @ChqNo  ";

                }

                strSQL += "  order by M.V_Date, M.V_VchNo";




                MySqlCommand cmd_pan = new MySqlCommand(strSQL, cn);
                if (strStartNum != "" && strEndNum != "")
                {
                    cmd_pan.Parameters.AddWithValue("@StartNum", strStartNum ?? "");
                    cmd_pan.Parameters.AddWithValue("@EndNum", strEndNum ?? "");
                }
                if (SDate != null && EDate != null)
                {
                    cmd_pan.Parameters.AddWithValue("@SDate", SDate);
                    cmd_pan.Parameters.AddWithValue("@EDate", EDate);
                }
                if (Chqno != "")
                {
                    cmd_pan.Parameters.AddWithValue("@ChqNo", "%" + Chqno + "%");
                }
                dt = cmd_pan.ExecuteReader();
                // When the reader has no rows the loop is skipped and an empty list is returned.
                if (dt.HasRows)
                {
                    while (dt.Read())
                    {
                        Payment oLoad = new Payment();
                        oLoad.ID__V_Id = Convert.ToInt64(dt["V_Id"].ToString());
                        oLoad.MacId__V_MacId = Convert.ToInt32(dt["V_MacId"].ToString());
                        oLoad.RecordId__V_RecId = Convert.ToInt32(dt["V_RecId"].ToString());
                        oLoad.UserId__V_UserId = Convert.ToInt32(dt["V_UserId"].ToString());
                        oLoad.SerialNumber__V_SrNo = 0;
                        if (dt["V_Date"] != null && dt["V_Date"].ToString() != "")
                        {
                            oLoad.VoucherDate__V_Date = Convert.ToDateTime(dt["V_Date"].ToString());
                        }
                        oLoad.AccountId__V_AccId = 0;
                        oLoad.Amount__V_Amt = 0;
                        oLoad.AmountSign__V_Sign = "A";
                        oLoad.Year__V_Year = dt["V_Year"].ToString();
                        oLoad.RefNo__V_RefNo = dt["V_RefNo"].ToString();
                        oLoad.RefType__V_RefType = dt["V_RefType"].ToString();
                        oLoad.Remarks__V_Remarks = dt["V_Remarks"].ToString();
                        oLoad.Extra3__V_Extra3 = dt["V_Extra3"].ToString();
                        oLoad.VoucherType__V_Type = dt["V_Type"].ToString();
                        oLoad.Prefix__V_Prefix = dt["V_Prefix"].ToString();
                        oLoad.Suffix__V_Suffix = dt["V_Suffix"].ToString();
                        oLoad.VchNo__V_VchNo = Convert.ToInt32(dt["V_VchNo"].ToString());
                        oLoad.VoucherNo__V_VoucherNo = dt["V_VoucherNo"].ToString();
                        oLoad.OrderId__V_OrderId = Convert.ToInt64(dt["V_OrderId"].ToString());
                        oLoad.SupplierAccountId = Convert.ToInt64(dt["V_AccId"].ToString());
                        oLoad.SupplierAccountName = dt["AccName"].ToString();
                        oLoad.CustomerAccountId = Convert.ToInt64(dt["V_Acc2Id"].ToString());
                        // CustName is an empty string when the left join found no customer
                        // account, since a NULL column's ToString is empty.
                        oLoad.CustName = dt["CustName"].ToString();


                        oLoad.SupplierAmount = Convert.ToDouble(dt["V_Amt"].ToString());


                        if (dt["ChqNo"] != null && dt["ChqNo"].ToString() != "")
                        {
                            oLoad.ChqNo__V_ChqNo = dt["ChqNo"].ToString();
                        }
                        else
                        {
                            oLoad.ChqNo__V_ChqNo = "";
                        }

                        if (dt["ChqDate"] != null && dt["ChqDate"].ToString() != "")
                        {
                            oLoad.Branch__V_Branch = dt["ChqDate"].ToString();
                        }
                        else
                        {
                            oLoad.Branch__V_Branch = "";
                        }

                        if (dt["DrawnOn"] != null && dt["DrawnOn"].ToString() != "")
                        {
                            oLoad.DrawnOn__V_DrawnOn = dt["DrawnOn"].ToString();
                        }
                        else
                        {
                            oLoad.DrawnOn__V_DrawnOn = "";
                        }

                        double dblRefAmt = 0; string strvn = "", strvtinv = "";
                        // Invno takes the return value of GetAgainstInv, and the three ref outputs
                        // are stored afterwards as RefAmt, RefIds and RefIdsSupp.
                        oLoad.Invno = GetAgainstInv(oLoad.ID__V_Id, oLoad.VoucherNo__V_VoucherNo.ToString(), ref dblRefAmt, ref strvn, ref strvtinv);

                        double dblCashAmt = 0, dblAcc2Amt = 0, dblAcc3Amt = 0, dblAcc4Amt = 0, dblAcc5Amt = 0, dblAcc6Amt = 0, dblAcc7Amt = 0, dblAcc9Amt = 0, dblAcc10Amt = 0;
                        double dblBankAmt = GetDiscAmount(oLoad.ID__V_Id, ref dblAcc2Amt, ref dblAcc3Amt, ref dblAcc4Amt, ref dblAcc5Amt, ref dblAcc6Amt, ref dblAcc7Amt, ref dblCashAmt, ref dblAcc9Amt, ref dblAcc10Amt);
                        oLoad.CashBankAmount = dblBankAmt;
                        oLoad.CashAmt = dblCashAmt;
                        oLoad.Account2Amt = dblAcc2Amt;
                        oLoad.Account3Amt = dblAcc3Amt;
                        oLoad.Account4Amt = dblAcc4Amt;
                        oLoad.Account5Amt = dblAcc5Amt;
                        oLoad.Account6Amt = dblAcc6Amt;
                        oLoad.Account7Amt = dblAcc7Amt;
                        oLoad.Account9Amt = dblAcc9Amt;
                        oLoad.Account10Amt = dblAcc10Amt;
                        oLoad.RefAmt = dblRefAmt;
                        oLoad.RefIds = strvn;
                        oLoad.RefIdsSupp = strvtinv;

                        cList.Add(oLoad);
                    }
                }

                dt.Close();

                return cList;

            }

            catch (Exception ex)
            {
                if (dt != null && !dt.IsClosed) dt.Close();
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }


        /// <summary>
        /// Returns payment vouchers with srno 9 and a positive V_onAccAmt, optionally limited to
        /// one supplier (V_AccId) and/or customer (V_Acc2Id); ids of zero or less skip that filter.
        /// Each row also gets an onAccAmt column holding the amount GetAgainstInv reports for that
        /// voucher.
        /// </summary>
        public DataTable Read_onAccount(long suppid, long custid)
        {
            try
            {
                DataTable dtSale = new DataTable();
                cn = objCmp.ConnectForReader(0);
                string strSQL = "";
                strSQL = " ";
                strSQL += " select * from vouchers where v_type='PAYMENT' and v_srno=9  and V_onAccAmt > 0";
                if (suppid > 0)
                {
                    strSQL += " and V_AccId = " + suppid;
                }
                if (custid > 0)
                {
                    strSQL += " and V_Acc2Id = " + custid;
                }
                strSQL += "  order by V_Date, V_VchNo";

                MySqlDataAdapter cmdSale = new MySqlDataAdapter(strSQL, cn);
                cmdSale.Fill(dtSale);
                // The column is added after Fill, so it is not part of the query; each row holds
                // DBNull until the loop below sets it.
                dtSale.Columns.Add("onAccAmt", typeof(double));
                for (int i = 0; i < dtSale.Rows.Count; i++)
                {
                    long id = 0;
                    id = Convert.ToInt64(dtSale.Rows[i]["V_Id"].ToString());
                    string str1 = "";
                    str1 = dtSale.Rows[i]["V_VoucherNo"].ToString();
                    string strvn = "", strvtinv = "";
                    double dblRefAmt = 0;
                    // Of GetAgainstInv's outputs only dblRefAmt is kept for the row; the returned
                    // string and the two string refs are not stored in the table.
                    str1 = GetAgainstInv(id, str1, ref dblRefAmt, ref strvn, ref strvtinv);

                    dtSale.Rows[i]["onAccAmt"] = Convert.ToDouble(dblRefAmt);
                }

                return dtSale;
            }

            catch (Exception ex)
            {
                // Errors are shown, logged and turned into a null return, as in the reader
                // methods; there is no reader to close here.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }


    }



}
