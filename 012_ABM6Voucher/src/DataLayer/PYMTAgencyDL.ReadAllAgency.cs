/*
 * Loads agency payment vouchers (vouchers rows with v_type 'PAYMENT' and v_srno 9) from MySQL into
 * a list of Payment objects, narrowed by optional filters. Each method builds one SQL string step
 * by step: an inner select over vouchers and account_master, wrapped as derived table M,
 * left-joined to per-voucher cheque details D, and joined to a reference subquery A only when a
 * second-customer or agent filter is given. Each result row is mapped to a Payment, then enriched
 * through the class helpers GetAgainstInv and GetDiscAmount. Both methods read through the shared
 * connection field cn obtained from objCmp. On any exception they close the reader, show and log
 * the message, and return null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LorraTor;
using MySql.Data.MySqlClient;
using ABM6_Account;
using ClassLibrary1;



namespace ABM6_Voucher.DataLayer
{
    public partial class PYMTAgencyDL
    {
        /// <summary>
        /// Zero or negative ids, empty strings for the number range, cities and cheque number, and
        /// a DeliverFlag other than "T" or "F" each switch their filter off. A null city string
        /// throws at its Length check inside the try, so the method returns null. The result is an
        /// empty list when nothing matches and null only after an error.
        /// </summary>
        public List<Payment> ReadAllAgency_220604(string SDate, string EDate, int CashBankId, int CustomerId, string strStartNum, string strEndNum, long UserId, int CustomerId2, string Chqno, string DeliverFlag, string CustCity, string SuppCity, long AgentId, string DateType, double AmountFrom, double AmountTo)
        {
            List<Payment> arrList = new List<Payment>();
            string strSql;
            MySqlCommand cmd;
            MySqlDataReader drSupplier = null;
            Payment objVchHdr;
            
            try
            {
                arrList = new List<Payment>();
                cn = objCmp.ConnectForReader();
                                                
                // Wrapping the filtered voucher select as derived table M lets the cheque and
                // reference joins and the HAVING clause below act on the already filtered rows.
                strSql = "  select * from ( ";
                strSql = strSql + " select V.*,AM.AM_AccName AccName  from vouchers V ,account_master AM ";

                if (CashBankId > 0)
                {
                    strSql = strSql + ", vouchers B  ";
                }
                if (SuppCity.Length > 0)
                {
                    strSql = strSql + ", account_detail SD ";
                }
                if (CustCity.Length > 0)
                {
                    strSql = strSql + ", account_detail CD ";
                }
                strSql = strSql + "  where V.v_type='PAYMENT' and V.v_srno=9 and V.V_AccId = AM.AM_AccId ";

                if (CashBankId > 0)
                {
                    strSql = strSql + "  and  B.v_type='PAYMENT' and B.v_srno in (1,8) and V.V_Id = B.V_Id and B.V_AccId = " + CashBankId;
                }
                if (SuppCity.Length > 0)
                {
                    strSql = strSql + " and V.V_AccId = SD.AD_AccId and SD.AD_City like @SuppCity";
                }
                if (CustCity.Length > 0)
                {
                    strSql = strSql + "  and V.V_Acc2Id = CD.AD_AccId and CD.AD_City like @CustCity";
                }
                // The voucher-number range applies only when both bounds are given; a single bound
                // is ignored.
                if ((strStartNum != "") && (strEndNum != "")) { strSql = strSql + " and V.V_VchNo between  (@StartNum) and (@EndNum)  "; }

                // The CustomerId filter is applied to V_AccId, the column later stored as
                // SupplierAccountId.
                if (CustomerId > 0)
                {
                    strSql = strSql + " and V.V_AccId = " + CustomerId + "";
                }
                
                if (UserId > 0)
                {
                    strSql = strSql + " and V.V_UserId = " + UserId + "  ";
                }
                
                // Both dates are needed for any date filter. V_Year is pinned to
                // objCmp.CurrentYear only when the whole range lies inside
                // Company.FromDate..Company.ToDate; a range crossing either edge matches vouchers
                // of any year. A string that Convert.ToDateTime cannot parse throws, and null is
                // returned.
                if ((SDate != null) && (EDate != null))
                {
                    if ((Company.FromDate <= Convert.ToDateTime(SDate)) && (Convert.ToDateTime(EDate) <= Company.ToDate))
                    {
                        strSql = strSql + " And V.V_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    // Only the exact text "EntryDate" selects V_EntryDate; any other DateType,
                    // null included, filters on V_Date.
                    if (DateType == "EntryDate")
                    {
                        strSql = strSql + " and V.V_EntryDate BETWEEN   (@SDate) AND  ( @EDate) ";
                    }
                    else
                    {
                        strSql = strSql + " and V.V_Date BETWEEN   (@SDate) AND  ( @EDate) ";
                    }
                }
                

                // A NULL V_Extra3 matches neither branch, because in SQL a comparison with NULL is
                // not true.
                if (DeliverFlag == "T")
                {
                    strSql = strSql + " and V.V_Extra3 ='T'  ";
                }
                else if (DeliverFlag == "F")
                {
                    strSql = strSql + " and V.V_Extra3 !='T'  ";
                }
                strSql = strSql + "  order by V.V_Date, V.V_VchNo )M ";
                                
                // D gathers every 'PYMT' reference_details row of a voucher into one row, with
                // cheque numbers, dates and drawn-on values joined by GROUP_CONCAT's default
                // comma. For example, cheques 101 and 205 give ChqNo "101,205". The LEFT JOIN
                // keeps vouchers without cheque details, whose D columns come back NULL.
                strSql = strSql + "  left join    (select RD_Id,Group_Concat(RD_ChqNo) ChqNo,Group_Concat(date(Rd_Date)) ChqDate,Group_Concat(RD_DrawnOn) DrawnOn,RD_Type from reference_details where  RD_Type = 'PYMT' group by RD_Id) D ";
                strSql = strSql + "  on M.V_Id = D.RD_Id and M.V_EntryType = D.RD_Type";

                if (CustomerId2 > 0 || AgentId > 0)
                {
                    strSql = strSql + "   JOIN    ";
                    strSql = strSql + "   (select R.R_Id,R.R_Type,R.R_No ,I.R_AgentId from  reference R ,   reference I ";
                    strSql = strSql + "  where   R.R_Type ='PYMT'  and R.R_RefId= I.R_id and R.R_RefType = I.R_Type";
                    if (CustomerId2 > 0)
                    {
                        strSql = strSql + "  and  R.R_Acc2Id = " + CustomerId2;
                    }

                    if (AgentId > 0)
                    {
                        strSql = strSql + "  and  I.R_AgentId = " + AgentId;
                    }
                    strSql = strSql + "     Group by R_Id)A ON  M.V_Id =  A.R_Id  AND  M.V_EntryType = A.R_Type ";
                }

                // MySQL accepts HAVING without GROUP BY as a filter on the joined rows. The match
                // is a substring test on the concatenated list, so "10" matches "101,205".
                // Vouchers with no cheque details have a NULL ChqNo and are excluded.
                if (Chqno != "")
                {
                    strSql = strSql + "  Having D.ChqNo like @Chqno  ";                    
                }

                strSql = strSql + "  order by M.V_Date, M.V_VchNo";
                
                // All seven parameters are bound on every call; any placeholder that the built SQL
                // does not contain is simply left unused. The % wrapping turns the city and cheque
                // filters into substring matches.
                cmd = new MySqlCommand(strSql, cn);
                cmd.Parameters.AddWithValue("@SuppCity", "%" + SuppCity + "%");
                cmd.Parameters.AddWithValue("@CustCity", "%" + CustCity + "%");
                cmd.Parameters.AddWithValue("@StartNum", strStartNum);
                cmd.Parameters.AddWithValue("@EndNum", strEndNum);
                cmd.Parameters.AddWithValue("@SDate", SDate);
                cmd.Parameters.AddWithValue("@EDate", EDate);
                cmd.Parameters.AddWithValue("@Chqno", "%" + Chqno + "%");
                drSupplier = cmd.ExecuteReader();

                // When there are no rows, the loop is skipped and an empty list is returned.
                if (drSupplier.HasRows)
                {
                    while (drSupplier.Read())
                    {
                        objVchHdr = new Payment();

                        // Going through ToString means a NULL in these columns becomes "" and
                        // makes the conversion throw, which ends the whole read with null.
                        objVchHdr.ID__V_Id = Convert.ToInt64(drSupplier["V_Id"].ToString());
                        objVchHdr.MacId__V_MacId = Convert.ToInt32(drSupplier["V_MacId"].ToString());
                        objVchHdr.RecordId__V_RecId = Convert.ToInt32(drSupplier["V_RecId"].ToString());
                        objVchHdr.UserId__V_UserId = Convert.ToInt32(drSupplier["V_UserId"].ToString());
                        objVchHdr.Year__V_Year = drSupplier["V_Year"].ToString();
                        // The serial number, account id, amount and sign are fixed here. The
                        // voucher's real account and amount are carried in SupplierAccountId and
                        // SupplierAmount instead.
                        objVchHdr.SerialNumber__V_SrNo = 0;

                        // The reader gives DBNull rather than null for a NULL column, so the
                        // empty-string test is what catches it; in that case VoucherDate keeps the
                        // Payment default.
                        if (drSupplier["V_Date"] != null)
                            if (drSupplier["V_Date"].ToString() != "")
                            {
                                objVchHdr.VoucherDate__V_Date = Convert.ToDateTime(drSupplier["V_Date"].ToString());
                            }

                        // The else belongs to the inner if, so a NULL entry date is replaced by
                        // the current time.
                        if (drSupplier["V_EntryDate"] != null)
                            if (drSupplier["V_EntryDate"].ToString() != "")
                            {
                                objVchHdr.EntryDate__V_EntryDate = Convert.ToDateTime(drSupplier["V_EntryDate"].ToString());
                            }
                            else{
                                objVchHdr.EntryDate__V_EntryDate = DateTime.Now;
                            }

                        objVchHdr.AccountId__V_AccId = 0;
                        objVchHdr.Amount__V_Amt = 0;
                        objVchHdr.AmountSign__V_Sign = "A";
                        objVchHdr.RefNo__V_RefNo = drSupplier["V_RefNo"].ToString();
                        objVchHdr.RefType__V_RefType = drSupplier["V_RefType"].ToString();
                        objVchHdr.Remarks__V_Remarks = drSupplier["V_Remarks"].ToString();
                        objVchHdr.Extra3__V_Extra3 = drSupplier["V_Extra3"].ToString();// Dispatch Details.

                        objVchHdr.VoucherType__V_Type = drSupplier["V_Type"].ToString();
                        objVchHdr.Prefix__V_Prefix = drSupplier["V_Prefix"].ToString();
                        objVchHdr.Suffix__V_Suffix = drSupplier["V_Suffix"].ToString();
                        objVchHdr.VchNo__V_VchNo = Convert.ToInt32(drSupplier["V_VchNo"].ToString());
                        objVchHdr.VoucherNo__V_VoucherNo = drSupplier["V_VoucherNo"].ToString();
                        objVchHdr.OrderId__V_OrderId = Convert.ToInt64(drSupplier["V_OrderId"].ToString());

                        objVchHdr.SupplierAccountId = Convert.ToInt64(drSupplier["V_AccId"].ToString());
                        objVchHdr.SupplierAccountName = drSupplier["AccName"].ToString();
                        objVchHdr.CustomerAccountId = Convert.ToInt64(drSupplier["V_Acc2Id"].ToString());

                        // The INI setting is read once per row, with "F" passed as the fallback.
                        // Only "T" triggers the extra GetName lookup of the customer name.
                        if (INIAccess.INIRead(oGlobal.CompanyIni, "PaymentAgencyNew", "CustomerSave", "F") == "T")
                        {
                            objVchHdr.CustName = GetName(objVchHdr.CustomerAccountId);
                        }

                        objVchHdr.SupplierAmount = Convert.ToDouble(drSupplier["V_Amt"].ToString());

                        // ChqNo, ChqDate and DrawnOn come from D and are NULL for vouchers without
                        // cheque details, which leaves the fields as "". The concatenated cheque
                        // dates are stored in the Branch field.
                        if (drSupplier["ChqNo"] != null)
                            if (drSupplier["ChqNo"].ToString() != "")
                            {
                                objVchHdr.ChqNo__V_ChqNo = drSupplier["ChqNo"].ToString();
                            }
                            else
                            {
                                objVchHdr.ChqNo__V_ChqNo = "";
                            }

                        if (drSupplier["ChqDate"] != null)
                            if (drSupplier["ChqDate"].ToString() != "")
                            {
                                objVchHdr.Branch__V_Branch = drSupplier["ChqDate"].ToString();
                            }
                            else
                            {
                                objVchHdr.Branch__V_Branch = "";
                            }

                        if (drSupplier["DrawnOn"] != null)
                            if (drSupplier["DrawnOn"].ToString() != "")
                            {
                                objVchHdr.DrawnOn__V_DrawnOn = drSupplier["DrawnOn"].ToString();
                            }
                            else
                            {
                                objVchHdr.DrawnOn__V_DrawnOn = "";
                            }


                        string strINV = "";
                        string strINVSupp = "";
                        
                        double dblRefAmt = 0.00;
                        // GetAgainstInv returns the invoice numbers for Invno and fills the
                        // reference amount and the two reference-id strings through its ref
                        // arguments.
                        objVchHdr.Invno = GetAgainstInv(objVchHdr.ID__V_Id, objVchHdr.VoucherNo__V_VoucherNo.ToString(), ref dblRefAmt, ref strINV, ref strINVSupp);
                        
                        
                            double dAgntAmt = 0;

                            double dInv2Amt = 0, dInv3Amt = 0, dInv4Amt = 0, dInv5Amt = 0, dInv6Amt = 0, dInv7Amt = 0, dInv9Amt = 0;
                            double dInv10Amt = 0;
                            double dblSuppAmount = 0;
                            // GetDiscAmount returns the amount that is stored as CashBankAmount
                            // and used by the amount filter below. The seventh ref argument,
                            // dAgntAmt, ends up in CashAmt and the others fill Account2Amt to
                            // Account10Amt.
                            dblSuppAmount = GetDiscAmount(objVchHdr.ID__V_Id, ref dInv2Amt, ref dInv3Amt, ref dInv4Amt, ref dInv5Amt, ref dInv6Amt, ref dInv7Amt, ref dAgntAmt, ref dInv9Amt, ref dInv10Amt);

                            objVchHdr.CashBankAmount = dblSuppAmount;
                            objVchHdr.CashAmt = dAgntAmt ;
                            objVchHdr.Account2Amt = dInv2Amt;
                            objVchHdr.Account3Amt = dInv3Amt;
                            objVchHdr.Account4Amt = dInv4Amt;
                            objVchHdr.Account5Amt = dInv5Amt;
                            objVchHdr.Account6Amt = dInv6Amt;
                            objVchHdr.Account7Amt = dInv7Amt;
                            objVchHdr.Account9Amt= dInv9Amt ;
                            objVchHdr.Account10Amt = dInv10Amt;
                            objVchHdr.RefAmt = dblRefAmt;
                            objVchHdr.RefIds = strINV;
                            objVchHdr.RefIdsSupp = strINVSupp;
                            
                            // The range test uses the GetDiscAmount result, so it can only run
                            // after that call. A single positive bound is copied to the other
                            // side: From 500 with To 0 keeps only amounts of exactly 500. The
                            // filter is off only when a bound is still -1 after this step, as with
                            // both at -1 or -1 and 0; both at 0 keeps only zero amounts.
                            if (AmountFrom > 0 && AmountTo <= 0)
                            {
                                AmountTo = AmountFrom;
                            }
                            if (AmountTo > 0 && AmountFrom <=0)
                            {
                                AmountFrom = AmountTo;
                            }
                            if (AmountFrom != -1 && AmountTo != -1)
                            {
                                if ((dblSuppAmount >= AmountFrom) && (dblSuppAmount <= AmountTo))
                                {
                                    arrList.Add(objVchHdr);
                                }
                            }
                            else
                            {
                                arrList.Add(objVchHdr);
                            }

                    }
                }// If drSupplier.HasRows

                // The reader is closed here on success and in the catch block when an exception is thrown.
                drSupplier.Close();


                // The rows keep the SQL order by voucher date and number.
                return arrList;

            }
            catch (Exception ex)
            {
                // The reader may be null if the failure came before ExecuteReader, or already
                // closed if the failure came after the close.
                if (drSupplier != null && !drSupplier.IsClosed) drSupplier.Close();
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   "+ex.Message + " Source : " + ex.Source;
                // A message box is shown before logging, so this method expects to run on a thread
                // that can show UI.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers must check for null; it is the only signal that the read failed.
                return null;
            }
        }



        /// <summary>
        /// Builds the same query with fewer options. It always filters on V_Date, maps no entry
        /// date and has no amount range, so every row read is returned.
        /// </summary>
        public List<Payment> ReadAllAgency_180620(string SDate, string EDate, int CashBankId, int CustomerId, string strStartNum, string strEndNum, long UserId, int CustomerId2, string Chqno, string DeliverFlag, string CustCity, string SuppCity, long AgentId)
        {
            List<Payment> arrList = new List<Payment>();
            string strSql;
            MySqlCommand cmd;
            MySqlDataReader drSupplier = null;
            Payment objVchHdr;

            try
            {
                arrList = new List<Payment>();

                // The reader runs on the shared connection field cn.
                cn = objCmp.ConnectForReader();

                                                
                strSql = "  select * from ( ";
                strSql = strSql + " select V.*,AM.AM_AccName AccName  from vouchers V ,account_master AM ";

                if (CashBankId > 0)
                {
                    strSql = strSql + ", vouchers B  ";
                }
                if (SuppCity.Length > 0)
                {
                    strSql = strSql + ", account_detail SD ";
                }
                if (CustCity.Length > 0)
                {
                    strSql = strSql + ", account_detail CD ";
                }
                strSql = strSql + "  where V.v_type='PAYMENT' and V.v_srno=9 and V.V_AccId = AM.AM_AccId ";

                if (CashBankId > 0)
                {
                    strSql = strSql + "  and  B.v_type='PAYMENT' and B.v_srno in (1,8) and V.V_Id = B.V_Id and B.V_AccId = " + CashBankId;
                }
                if (SuppCity.Length > 0)
                {
                    strSql = strSql + " and V.V_AccId = SD.AD_AccId and SD.AD_City like @SuppCity";
                }
                if (CustCity.Length > 0)
                {
                    strSql = strSql + "  and V.V_Acc2Id = CD.AD_AccId and CD.AD_City like @CustCity";
                }
                // As in the method above, a single voucher-number bound is ignored.
                if ((strStartNum != "") && (strEndNum != "")) { strSql = strSql + " and V.V_VchNo between  (@StartNum) and (@EndNum)  "; }

                if (CustomerId > 0)
                {
                    strSql = strSql + " and V.V_AccId = " + CustomerId + "";
                }

                if (UserId > 0)
                {
                    strSql = strSql + " and V.V_UserId = " + UserId + "  ";
                }

                if ((SDate != null) && (EDate != null))
                {
                    // The current-year restriction is added only when the whole date range falls
                    // inside the company period.
                    if ((Company.FromDate <= Convert.ToDateTime(SDate)) && (Convert.ToDateTime(EDate) <= Company.ToDate))
                    {
                        strSql = strSql + " And V.V_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    strSql = strSql + " and V.V_Date BETWEEN   (@SDate) AND  ( @EDate) ";
                }


                if (DeliverFlag == "T")
                {
                    strSql = strSql + " and V.V_Extra3 ='T'  ";
                }
                else if (DeliverFlag == "F")
                {
                    strSql = strSql + " and V.V_Extra3 !='T'  ";
                }
                strSql = strSql + "  order by V.V_Date, V.V_VchNo )M ";
                // The cheque details are grouped per voucher and left-joined, so vouchers without
                // cheques still appear with NULL cheque columns.
                strSql = strSql + "  left join    (select RD_Id,Group_Concat(RD_ChqNo) ChqNo,Group_Concat(date(Rd_Date)) ChqDate,Group_Concat(RD_DrawnOn) DrawnOn,RD_Type from reference_details where  RD_Type = 'PYMT' group by RD_Id) D ";
                strSql = strSql + "  on M.V_Id = D.RD_Id and M.V_EntryType = D.RD_Type";
                if (CustomerId2 > 0 || AgentId > 0)
                {
                    strSql = strSql + "   JOIN    ";
                    // Here the customer and agent filters both test columns of the single payment
                    // reference row; no second reference row is joined.
                    strSql = strSql + "   (select R_Id,R_Type from  reference";
                    strSql = strSql + "  where  R_Type ='PYMT'";
                    if (CustomerId2 > 0)
                    {
                        strSql = strSql + "  and  R_Acc2Id = " + CustomerId2;
                    }

                    if (AgentId > 0)
                    {
                        strSql = strSql + "  and  R_AgentId = " + AgentId;
                    }
                    strSql = strSql + "     Group by R_Id)A ON  M.V_Id =  A.R_Id  AND  M.V_EntryType = A.R_Type ";
                }
                // The cheque filter is a substring test on the comma-joined cheque list, and it
                // excludes vouchers that have no cheques.
                if (Chqno != "")
                {
                    strSql = strSql + "  Having D.ChqNo like @Chqno  ";
                }

                strSql = strSql + "  order by M.V_Date, M.V_VchNo";
                
                // All seven parameters are bound whether or not their placeholders appear in the
                // SQL.
                cmd = new MySqlCommand(strSql, cn);
                cmd.Parameters.AddWithValue("@SuppCity", "%" + SuppCity + "%");
                cmd.Parameters.AddWithValue("@CustCity", "%" + CustCity + "%");
                cmd.Parameters.AddWithValue("@StartNum", strStartNum);
                cmd.Parameters.AddWithValue("@EndNum", strEndNum);
                cmd.Parameters.AddWithValue("@SDate", SDate);
                cmd.Parameters.AddWithValue("@EDate", EDate);
                cmd.Parameters.AddWithValue("@Chqno", "%" + Chqno + "%");
                drSupplier = cmd.ExecuteReader();

                if (drSupplier.HasRows)
                {
                    while (drSupplier.Read())
                    {
                        objVchHdr = new Payment();

                        objVchHdr.ID__V_Id = Convert.ToInt64(drSupplier["V_Id"].ToString());
                        objVchHdr.MacId__V_MacId = Convert.ToInt32(drSupplier["V_MacId"].ToString());
                        objVchHdr.RecordId__V_RecId = Convert.ToInt32(drSupplier["V_RecId"].ToString());
                        objVchHdr.UserId__V_UserId = Convert.ToInt32(drSupplier["V_UserId"].ToString());
                        objVchHdr.Year__V_Year = drSupplier["V_Year"].ToString();
                        objVchHdr.SerialNumber__V_SrNo = 0;

                        // Only V_Date is mapped; EntryDate keeps the Payment default.
                        if (drSupplier["V_Date"] != null)
                            if (drSupplier["V_Date"].ToString() != "")
                            {
                                objVchHdr.VoucherDate__V_Date = Convert.ToDateTime(drSupplier["V_Date"].ToString());
                            }

                        objVchHdr.AccountId__V_AccId = 0;
                        objVchHdr.Amount__V_Amt = 0;
                        objVchHdr.AmountSign__V_Sign = "A";
                        objVchHdr.RefNo__V_RefNo = drSupplier["V_RefNo"].ToString();
                        objVchHdr.RefType__V_RefType = drSupplier["V_RefType"].ToString();
                        objVchHdr.Remarks__V_Remarks = drSupplier["V_Remarks"].ToString();
                        objVchHdr.Extra3__V_Extra3 = drSupplier["V_Extra3"].ToString();// Dispatch Details.

                        objVchHdr.VoucherType__V_Type = drSupplier["V_Type"].ToString();
                        objVchHdr.Prefix__V_Prefix = drSupplier["V_Prefix"].ToString();
                        objVchHdr.Suffix__V_Suffix = drSupplier["V_Suffix"].ToString();
                        objVchHdr.VchNo__V_VchNo = Convert.ToInt32(drSupplier["V_VchNo"].ToString());
                        objVchHdr.VoucherNo__V_VoucherNo = drSupplier["V_VoucherNo"].ToString();
                        objVchHdr.OrderId__V_OrderId = Convert.ToInt64(drSupplier["V_OrderId"].ToString());

                        objVchHdr.SupplierAccountId = Convert.ToInt64(drSupplier["V_AccId"].ToString());
                        objVchHdr.SupplierAccountName = drSupplier["AccName"].ToString();
                        objVchHdr.CustomerAccountId = Convert.ToInt64(drSupplier["V_Acc2Id"].ToString());

                        // The customer-name lookup runs once per row, and only when the INI key
                        // reads "T".
                        if (INIAccess.INIRead(oGlobal.CompanyIni, "PaymentAgencyNew", "CustomerSave", "F") == "T")
                        {
                            objVchHdr.CustName = GetName(objVchHdr.CustomerAccountId);
                        }

                        objVchHdr.SupplierAmount = Convert.ToDouble(drSupplier["V_Amt"].ToString());

                        if (drSupplier["ChqNo"] != null)
                            if (drSupplier["ChqNo"].ToString() != "")
                            {
                                objVchHdr.ChqNo__V_ChqNo = drSupplier["ChqNo"].ToString();
                            }
                            else
                            {
                                objVchHdr.ChqNo__V_ChqNo = "";
                            }

                        if (drSupplier["ChqDate"] != null)
                            if (drSupplier["ChqDate"].ToString() != "")
                            {
                                objVchHdr.Branch__V_Branch = drSupplier["ChqDate"].ToString();
                            }
                            else
                            {
                                objVchHdr.Branch__V_Branch = "";
                            }

                        if (drSupplier["DrawnOn"] != null)
                            if (drSupplier["DrawnOn"].ToString() != "")
                            {
                                objVchHdr.DrawnOn__V_DrawnOn = drSupplier["DrawnOn"].ToString();
                            }
                            else
                            {
                                objVchHdr.DrawnOn__V_DrawnOn = "";
                            }


                        string strINV = "";
                        string strINVSupp = "";
                        double dblRefAmt = 0.00;
                        // The same helpers used above fill the invoice references and the split
                        // amounts of each row.
                        objVchHdr.Invno = GetAgainstInv(objVchHdr.ID__V_Id, objVchHdr.VoucherNo__V_VoucherNo.ToString(), ref dblRefAmt, ref strINV, ref strINVSupp);
                        
                            double dAgntAmt = 0;

                            double dInv2Amt = 0, dInv3Amt = 0, dInv4Amt = 0, dInv5Amt = 0, dInv6Amt = 0, dInv7Amt = 0, dInv9Amt = 0;
                            double dInv10Amt = 0;
                            double dblSuppAmount = 0;
                            dblSuppAmount = GetDiscAmount(objVchHdr.ID__V_Id, ref dInv2Amt, ref dInv3Amt, ref dInv4Amt, ref dInv5Amt, ref dInv6Amt, ref dInv7Amt, ref dAgntAmt, ref dInv9Amt, ref dInv10Amt);

                            objVchHdr.CashBankAmount = dblSuppAmount;
                            objVchHdr.CashAmt = dAgntAmt ;
                            objVchHdr.Account2Amt = dInv2Amt;
                            objVchHdr.Account3Amt = dInv3Amt;
                            objVchHdr.Account4Amt = dInv4Amt;
                            objVchHdr.Account5Amt = dInv5Amt;
                            objVchHdr.Account6Amt = dInv6Amt;
                            objVchHdr.Account7Amt = dInv7Amt;
                            objVchHdr.Account9Amt= dInv9Amt ;
                            objVchHdr.Account10Amt = dInv10Amt;
                            objVchHdr.RefAmt = dblRefAmt;
                            objVchHdr.RefIds = strINV;
                            objVchHdr.RefIdsSupp = strINVSupp;
                            // With no amount filter in this method, every mapped row is added.
                            arrList.Add(objVchHdr);

                    }
                }// If drSupplier.HasRows

                drSupplier.Close();


                return arrList;

            }
            catch (Exception ex)
            {
                // The same cleanup as above: the reader is closed if it is open, the message is
                // shown and logged, and null is returned.
                if (drSupplier != null && !drSupplier.IsClosed) drSupplier.Close();
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   "+ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

    }
}
