/*
 * Computes an account's opening balance as of a date and lists the other legs of a voucher for
 * display. Each balance method reads a stored opening amount and sign, sums voucher amounts per
 * V_Sign before or up to the date, and applies them. A debit sign adds debits and subtracts
 * credits; any other sign does the reverse. A negative result under sign D or C is then made
 * positive and its sign flipped. The methods share the objCmp connection source, the cn field and
 * oGlobal. On any exception each method shows a message box, writes the exception log and returns
 * 0, or null for the voucher list.
 */
using System;
using System.Collections.Generic;
using System.Linq;


using LorraTor;
using ABM6_Voucher;
using System.Data;
using MySql.Data.MySqlClient;
using amidst = ClassLibrary1;

namespace ABM6_Reports.DataLayer
{
    public partial class LedgerDL
    {
      
        /// <summary>
        /// Returns the opening balance of AccId before SDate. It starts from AM_Opening and adds
        /// the voucher totals dated strictly before SDate. Through the ref parameters it also
        /// returns the final sign and the account's name, alias and PAN taken from account_master
        /// joined with account_detail. For expense ("E") and income ("I") account types it returns
        /// 0, but the ref outputs are still filled.
        /// </summary>
        public double GetOpeninBalance_Ledger_New(long AccId, DateTime SDate, ref string OpSign, string DBName, ref string AccName, ref string AccAlias, ref string strPanNo)
        {
            try
            {
                MySqlConnection conn;
                // A non-empty DBName opens a new connection to that database; otherwise the
                // connection comes from ConnectForReader(0).
                if (DBName.Length > 0)
                {
                    conn = objCmp.ConnectForNewConnection(DBName);
                }
                else
                { conn = objCmp.ConnectForReader(0); }

                double RetVal = 0;

                string AccType = "";
                string cmdText = "";

                // The join with account_detail on the account id means an account with no
                // account_detail row returns no row here.
                cmdText += " select AM_AccName,AM_AccAlias, AM_Opening,AM_OpeningSign,AM_AccType,AD_PanNo,AM_UpOpening ";
                cmdText += "  from account_master AM,account_detail ";
                cmdText += "  where AM_AccId = AD_AccId and AM_AccId = " + AccId + " and AM_DeleteFlag != 'T'";    // 13-11-2012 made the change to accommodate voucher deletion feature

                DataTable dt = new DataTable();
                MySqlDataAdapter da = new MySqlDataAdapter(cmdText, conn);
                da.Fill(dt);

                string OpType = "";
                // Holds AM_UpOpening; the value "F" limits the voucher sum below to the current
                // year.
                string UpdateRecord = "";


                // If several rows come back, the last row's values win. If none come back, RetVal
                // stays 0 and AccName, AccAlias, strPanNo and OpSign keep whatever the caller
                // passed in.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    AccType = dt.Rows[i]["AM_AccType"].ToString();

                    AccName = dt.Rows[i]["AM_AccName"].ToString();
                    AccAlias = dt.Rows[i]["AM_AccAlias"].ToString();
                    strPanNo = dt.Rows[i]["AD_PanNo"].ToString();
                    UpdateRecord = dt.Rows[i]["AM_UpOpening"].ToString();

                    // A missing or blank opening amount counts as 0 rather than failing the
                    // conversion.
                    if (dt.Rows[i]["AM_Opening"] != null && dt.Rows[i]["AM_Opening"].ToString() != "")
                    {
                        RetVal = Convert.ToDouble(dt.Rows[i]["AM_Opening"].ToString());
                    }
                    else
                    {
                        RetVal = 0;
                    }

                    if (dt.Rows[i]["AM_OpeningSign"] != null && dt.Rows[i]["AM_OpeningSign"].ToString() != "")
                    {
                        OpSign = dt.Rows[i]["AM_OpeningSign"].ToString();
                    }
                    else
                    {
                        OpSign = "";
                    }
                }

                // The sum is grouped by V_Sign, so the reader yields one row per sign value and
                // the loop below picks the credit and debit totals out of them.
                cmdText = "select sum(V_Amt)OpngBal, V_Sign from vouchers where V_AccID = " + AccId;
                cmdText = cmdText + " and  date(V_Date) < '" + SDate.ToString("yyyy-MM-dd") + "' ";

                // With this filter, only vouchers of objCmp.CurrentYear count, which fits an
                // AM_Opening that is the opening of the current year. Without it (UpOpening not
                // "F" and not the P&L account), every earlier voucher of every year is added to
                // AM_Opening.
                if (UpdateRecord == "F" || oGlobal.PLAccountId == AccId)
                {
                    cmdText = cmdText + " and V_Year = @Year ";
                }

                cmdText += "  group by V_Sign ";
                double CRAmt = 0;
                double DRAmt = 0;

                MySqlCommand MyCmd = new MySqlCommand(cmdText, conn);
                MyCmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                MySqlDataReader MyRdr = MyCmd.ExecuteReader();

               

                if (MyRdr.HasRows)
                {
                    while (MyRdr.Read())
                    {
                        string OpBalanceSign = "";
                        OpBalanceSign = MyRdr["V_Sign"].ToString();

                        // Every sign other than "C" is treated as debit. If there were several
                        // non-C sign groups, the last one read would overwrite DRAmt instead of
                        // adding to it.
                        if (OpBalanceSign == "C")
                        {
                            CRAmt = Convert.ToDouble(MyRdr["OpngBal"].ToString());
                        }
                        else
                        {
                            DRAmt = Convert.ToDouble(MyRdr["OpngBal"].ToString());
                        }
                    }
                }

                MyRdr.Close();
           
                // With no stored sign, the side with the larger voucher total becomes the sign. A
                // tie, including no vouchers at all, gives "D".
                if (OpSign == "")
                {
                    if (CRAmt > DRAmt)
                    {
                        OpSign = "C";
                    }
                    else
                    {
                        OpSign = "D";
                    }
                }

                // Example: an opening of 1000 with sign D, debits of 300 and credits of 1800 give
                // 1000 + 300 - 1800 = -500.
                if (OpSign == "D")
                {
                    RetVal = RetVal + DRAmt - CRAmt;
                }
                else
                {
                    RetVal = RetVal - DRAmt + CRAmt;
                }


                // Continuing the example, -500 under D becomes 500 under C. The C check that
                // follows then sees a non-negative value and leaves it alone, so the value flips
                // at most once.
                if (OpSign=="D")
                {
                    //Agency>Stock
                    if(RetVal>=0)
                    {
                       
                    }
                    else
                    {
                        OpSign = "C";
                        RetVal = RetVal * -1;
                    }
                }

                // A credit balance that went negative, such as a stored 200 C with debits of 450,
                // gives -250 and becomes 250 D.
                if (OpSign == "C")
                {
                    //Liab>Credit card
                    if (RetVal >= 0)
                    {

                    }
                    else
                    {
                        OpSign = "D";
                        RetVal = RetVal * -1;
                    }
                }


                // This zeroing happens after the sign work, so OpSign still carries the computed
                // sign even though 0 is returned.
                if (AccType == "E" || AccType == "I")
                { RetVal = 0; }

                return RetVal;
            }
            catch (Exception ex)
            {
                // Errors are reported and 0 is returned, which the caller cannot tell apart from a
                // genuine zero balance.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                return 0;

            }
            finally
            {

            }
        }

       

        /// <summary>
        /// Returns the opening balance of AccId before SDate. It starts from the account_master
        /// opening and adds non-receipt voucher totals, then receipt voucher totals when RCPT
        /// reference rows exist. When AccId2 is positive, every voucher and reference query is
        /// narrowed to that second account. The result is not rounded.
        /// </summary>
        public double GetOpeninBalanceForAgency(long AccId, long AccId2, DateTime SDate, ref string OpSign)
        {
            try
            {

                cn = objCmp.ConnectForReader(0);
                double OpVal = 0;
                string cmdText = "";

                // startdt is built from the first four characters of CurrentYear, but it is only
                // tested for being non-empty further down.
                string fy = objCmp.CurrentYear.Substring(0, 4);
                string startdt = "";
                string enddt = "";
                startdt = fy + "-04-01";
                DateTime date = SDate;
                enddt = date.ToString("yyyy-MM-dd");

                //Getting actual opening balance of Agency account
                cmdText = "";
                // Only the first matching row is read. If there is none, OpVal stays 0 and OpSign
                // keeps the caller's value.
                cmdText += " select * from account_master where AM_AccId = " + AccId + " and AM_DeleteFlag != 'T'";
                MySqlCommand cmd1 = new MySqlCommand(cmdText, cn);
                MySqlDataReader dr1 = cmd1.ExecuteReader();
                if (dr1.HasRows)
                {
                    dr1.Read();
                    {
                        OpVal = Convert.ToDouble(dr1["AM_Opening"].ToString());
                        OpSign = dr1["AM_OpeningSign"].ToString();
                    }
                }
                dr1.Close();

                //Get of balance
                cn = objCmp.ConnectForReader(0);
                // RCPT and RCPTD entries are left out of this first sum; RCPT vouchers are added
                // in a separate step below, and only under a condition.
                cmdText = "select sum(V_Amt)OpngBal, V_Sign from vouchers where V_AccID = " + AccId+" and V_EntryType not in ('RCPT','RCPTD')" ;
                // Zero or a negative AccId2 means vouchers against every counterpart account are
                // summed.
                if (AccId2 > 0)
                {
                    cmdText = cmdText + " and V_Acc2ID =  " + AccId2 + "  ";
                }

                // enddt is SDate and the comparison is strict, so vouchers dated up to the day
                // before SDate are included. For SDate 2024-04-10 the last day counted is
                // 2024-04-09.
                cmdText = cmdText + " and  date(V_Date) <  '" + enddt + "'  ";

                cmdText += "  group by V_Sign ";
                double CRAmt = 0;
                double DRAmt = 0;

                MySqlCommand MyCmd = new MySqlCommand(cmdText, cn);
                MySqlDataReader MyRdr = MyCmd.ExecuteReader();
                // The sums are applied only when voucher rows exist. OpSign here comes from
                // account_master, and any value other than "D", including an empty sign, uses the
                // credit formula.
                if (MyRdr.HasRows)
                {
                    while (MyRdr.Read())
                    {
                        string OpBalanceSign = "";
                        OpBalanceSign = MyRdr["V_Sign"].ToString();

                        if (OpBalanceSign == "C")
                        {
                            CRAmt = Convert.ToDouble(MyRdr["OpngBal"].ToString());
                        }
                        else
                        {
                            DRAmt = Convert.ToDouble(MyRdr["OpngBal"].ToString());
                        }
                    }

                    if (OpSign == "D")
                    {
                        OpVal = OpVal + DRAmt - CRAmt;
                    }
                    else
                    {
                        OpVal = OpVal - DRAmt + CRAmt;
                    }
                }

                MyRdr.Close();


                //Add for of receipt (Amt received from Agency but Amt not updated in voucher table)
                cn = objCmp.ConnectForReader(0);
                // Receipt reference rows are grouped by R_Acc2Id, so each counterpart account
                // appears once in the loop below.
                cmdText = "select * from reference where R_AccId=" + AccId + " and R_Type = 'RCPT' ";
                if (AccId2 > 0)
                {
                    cmdText = cmdText + " and R_Acc2ID =  " + AccId2 + "  ";
                }
                // startdt and enddt are both always filled above, so this date filter is always
                // added.
                if (startdt != "" && enddt != "")
                {
                    cmdText = cmdText + " and date(R_Date) < '" + enddt + "' ";
                }

                cmdText += " group by  R_Acc2Id  ";
                MySqlCommand cmdR = new MySqlCommand(cmdText, cn);
                MySqlDataReader MyRdrR = cmdR.ExecuteReader();
                string PRVId = "";
                // This builds a comma-separated id list; for example, ids 12 and 15 give "12,15,",
                // which is trimmed to "12,15" below.
                while(MyRdrR.Read())
                {
                    PRVId = PRVId + MyRdrR["R_Acc2Id"].ToString() + ",";
                }
                MyRdrR.Close();

                // The id list only serves as a test: receipt vouchers are summed only when at
                // least one RCPT reference row dated before SDate exists.
                if(PRVId.Length>0)
                {
                    PRVId = PRVId.Substring(0, PRVId.Length - 1);
                    //Amt received with New Credit Note
                    cn = objCmp.ConnectForReader(0);
                    // Only entry type RCPT is summed here; RCPTD vouchers are not counted anywhere
                    // in this method.
                    cmdText = "select sum(V_Amt)OpngBal, V_Sign from vouchers where V_AccID = " + AccId + " and V_EntryType in ('RCPT')";
                    if (AccId2 > 0)
                    {
                        cmdText = cmdText + " and V_Acc2ID =  " + AccId2 + "  ";
                    }

                    cmdText = cmdText + " and  date(V_Date) <  '" + enddt + "'  ";

                    cmdText += "  group by V_Sign ";
                    MySqlCommand cmd2 = new MySqlCommand(cmdText, cn);
                    MySqlDataReader dr2 = cmd2.ExecuteReader();
                    // These are reset so the first voucher totals are not applied a second time
                    // when no RCPT rows come back.
                    CRAmt = 0;
                    DRAmt = 0;
                    if (dr2.HasRows)
                    {
                        while (dr2.Read())
                        {
                            string OpBalanceSign = "";
                            OpBalanceSign = dr2["V_Sign"].ToString();
                            if (OpBalanceSign == "C")
                            {
                                CRAmt = Convert.ToDouble(dr2["OpngBal"].ToString());
                            }
                            else
                            {
                                DRAmt = Convert.ToDouble(dr2["OpngBal"].ToString());
                            }
                        }
                    }

                    // The same sign rule is used with the OpSign read from account_master, since
                    // nothing between the two steps changes it.
                    if (OpSign == "D")
                {
                    OpVal = OpVal + DRAmt - CRAmt;
                }
                else
                {
                    OpVal = OpVal - DRAmt + CRAmt;
                }
                }
                

                

                // Example: an opening of 100 D, non-receipt debits of 50 and receipt credits of
                // 400 give 100 + 50 - 400 = -250, which is returned as 250 with sign C.
                if (OpSign == "D")
                {
                    //Adv given to Employee/Customer amt
                    if (OpVal >= 0)
                    {

                    }
                    else
                    {
                        OpSign = "C";
                        OpVal = OpVal * -1;
                    }
                }

                if (OpSign == "C")
                {
                    //Excess rcpt from Customers
                    if (OpVal >= 0)
                    {

                    }
                    else
                    {
                        OpSign = "D";
                        OpVal = OpVal * -1;
                    }
                }



                return OpVal;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                return 0;


            }
            finally
            {

            }
        }

        /// <summary>
        /// Returns the balance of AccId for the current year through SDate. It starts from the
        /// account_balance opening for objCmp.CurrentYear and adds the vouchers dated from April 1
        /// of that year up to and including SDate. COPBal and DOPBal receive the credit and debit
        /// voucher totals, and the result is rounded to two decimals.
        /// </summary>
        public double GetBalanceforGroupSummry(long AccId, DateTime SDate, ref string OpSign, ref double COPBal, ref double DOPBal)
        {
            double RetVal = 0;
            try
            {


                cn = objCmp.ConnectForReader(0);

                string cmdText = "";

                // If CurrentYear begins with yyyy, the range starts at yyyy-04-01.
                string fy = objCmp.CurrentYear.ToString();
                fy = fy.Substring(0, 4);
                string startdt = "";
                string enddt = "";
                startdt = fy + "-04-01";
                DateTime date = SDate;
                enddt = date.ToString("yyyy-MM-dd");

                
                // The inner join needs an account_balance row for the current year. The ordering
                // by name has no effect, since only the first row is read.
                cmdText = "select * from (";
                cmdText += " select * from account_master where AM_AccId = " + AccId + " and AM_DeleteFlag != 'T'";
                cmdText = cmdText + " ) A join  (select * from account_balance ) B on A.AM_AccId = B.AB_AccId and B.AB_Year = @Year  order by A.AM_AccName";
                MySqlCommand cmd = new MySqlCommand(cmdText, cn);
                cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                MySqlDataReader dr = cmd.ExecuteReader();
                // With no matching row, RetVal stays 0 and OpSign keeps the caller's value.
                if (dr.HasRows)
                {
                    dr.Read();
                    {
                        if (dr["AB_Opening"] != null && dr["AB_Opening"].ToString() != "")
                        {
                            RetVal = Convert.ToDouble(dr["AB_Opening"].ToString());
                        }
                        else
                        {
                            RetVal = 0;
                        }

                        if (dr["AB_OpeningSign"] != null && dr["AB_OpeningSign"].ToString() != "")
                        {
                            OpSign = dr["AB_OpeningSign"].ToString();
                        }
                        else
                        {
                            OpSign = "";
                        }                      
                    }
                }

                dr.Close();
                cmdText = "select sum(V_Amt)OpngBal, V_Sign from vouchers where V_AccID = " + AccId;
                // BETWEEN includes both ends, so vouchers dated on SDate itself count here, unlike
                // the strict "<" used by the two methods above.
                cmdText = cmdText + " and  date(V_Date) BETWEEN   ('" + startdt + "') AND  ( '" + enddt + "') ";
                cmdText += "  group by V_Sign ";

                MySqlCommand MyCmd = new MySqlCommand(cmdText, cn);
                MySqlDataReader MyRdr = MyCmd.ExecuteReader();
                if (MyRdr.HasRows)
                {
                    while (MyRdr.Read())
                    {
                        string OpBalanceSign = "";
                        OpBalanceSign = MyRdr["V_Sign"].ToString();

                        // COPBal and DOPBal are assigned only when a row of that sign exists.
                        // Otherwise they keep the caller's incoming values, and those values enter
                        // the formula below.
                        if (OpBalanceSign == "C")
                        {
                            COPBal = Convert.ToDouble(MyRdr["OpngBal"].ToString());
                        }
                        else
                        {
                            DOPBal = Convert.ToDouble(MyRdr["OpngBal"].ToString());
                        }
                    }
                }

                MyRdr.Close();
               

                // Example: an opening of 200 C, debits of 500 and credits of 100 give 200 - 500 +
                // 100 = -200, which the next step turns into 200 D.
                if (OpSign == "D")
                {
                    RetVal = RetVal + DOPBal - COPBal;
                }
                else
                {
                    RetVal = RetVal - DOPBal + COPBal;
                }


                // Only the signs "D" and "C" are normalised. An empty sign goes through the credit
                // formula and is returned as is.
                if (OpSign == "D")
                {
                    //Agency>Stock
                    if (RetVal >= 0)
                    {

                    }
                    else
                    {
                        OpSign = "C";
                        RetVal = RetVal * -1;
                    }
                }

                if (OpSign == "C")
                {
                    //Liab>Credit card
                    if (RetVal >= 0)
                    {

                    }
                    else
                    {
                        OpSign = "D";
                        RetVal = RetVal * -1;
                    }
                }
                // Rounding comes after the sign flip, so the sign is decided on the unrounded
                // value.
                RetVal = Math.Round(RetVal, 2);

                return RetVal;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                return 0;

            }
            finally
            {

            }
        }


        /// <summary>
        /// Returns the voucher legs of voucher ID and entry type Type other than serial SrNo, each
        /// with the account id, name, amount and sign. When there are exactly two legs, SR and PR
        /// take the supplier or customer from invoice_master. On the first serial, payment
        /// reference details can replace the name with a bank name and fill the cheque number. When
        /// there are fewer than two legs the list is empty, and on error the result is null.
        /// </summary>
        public List<Voucher> ReadReversAccNameForAgency(long ID, string Type, int SrNo)
        {
            // this function add for 
            // pr/sr :cust/supp name shold be displayed in stead of sales/purchase name



            try
            {
                cn = objCmp.ConnectForReader(0);
                List<Voucher> TheVouchers = new List<Voucher>();               

                string sqlCommand = "";
                // The number of legs picks the branch below. A count of 0 or 1 matches neither
                // branch and returns an empty list.
                sqlCommand = "select count(*) from vouchers where V_Id = " + ID + " and V_EntryType = @Type";
                MySqlCommand cmd = new MySqlCommand(sqlCommand, cn);
                // A null Type is bound as an empty string, so it matches only rows whose entry
                // type is empty.
                cmd.Parameters.AddWithValue("@Type", Type ?? "");
                int cnt = int.Parse(cmd.ExecuteScalar().ToString());



                if (cnt == 2)
                {
                    sqlCommand = " select * from ( ";
                    sqlCommand += " select V.* ,  AM.AM_AccName AccName  from vouchers V  ,account_master AM ";
                    sqlCommand += " where AM.AM_AccId = V.V_AccID and V.V_Id = " + ID + " ";
                    sqlCommand += " and V.V_EntryType = @Type";
                    // Leaving out SrNo drops the caller's own leg, so a two-leg voucher yields
                    // just its opposite leg.
                    sqlCommand += " and V.V_SRNo not in ( " + SrNo + ")) A ";
                    // The left join keeps the voucher row when no invoice has the same id. SR
                    // joins the supplier's account name as AccName2, and PR joins the customer's.
                    if (Type == "SR" || Type == "PR")
                    {
                        sqlCommand += " left join ";
                        sqlCommand += " (select IM_CustId,IM_SuppId,IM_Id, AM.AM_AccName AccName2 ";
                        sqlCommand += " from invoice_master IM,Account_Master AM ";
                        sqlCommand += " where IM_Id = " + ID + " ";
                        if (Type == "SR") { sqlCommand += " and IM.IM_SuppId = AM.AM_AccId "; } else { sqlCommand += " and IM.IM_CustId = AM.AM_AccId "; }
                        sqlCommand += " ) B on A.V_Id = B.IM_Id ";

                    }

                    MySqlCommand cmd1 = new MySqlCommand(sqlCommand, cn);
                    cmd1.Parameters.AddWithValue("@Type", Type ?? "");
                    MySqlDataReader dr = cmd1.ExecuteReader();

                    while (dr.Read())
                    {
                        Voucher oVoucher = new Voucher();                        
                        oVoucher.ID__V_Id = Convert.ToInt64(dr["V_Id"].ToString());
                        oVoucher.AccountId__V_AccId = Convert.ToInt64(dr["V_AccId"].ToString());
                        oVoucher.AccountName = dr["AccName"].ToString();
                        // For SR and PR, the id and name from the voucher row are replaced by the
                        // invoice's supplier or customer.
                        if (Type == "SR")
                        {
                            oVoucher.AccountId__V_AccId = Convert.ToInt64(dr["IM_SuppId"].ToString());
                            oVoucher.AccountName = dr["AccName2"].ToString();
                        }
                        else if (Type == "PR")
                        {
                            oVoucher.AccountId__V_AccId = Convert.ToInt64(dr["IM_CustId"].ToString());
                            oVoucher.AccountName = dr["AccName2"].ToString();
                        }                      
                        oVoucher.Amount__V_Amt = Convert.ToDouble(dr["V_Amt"].ToString());
                        oVoucher.AmountSign__V_Sign = dr["V_Sign"].ToString();
                        oVoucher.SerialNumber__V_SrNo = int.Parse(dr["V_Srno"].ToString());
                        oVoucher.ChqNo__V_ChqNo = "";
                        //Cheque no & bank name for vouchers other than income
                        if (Type != "I")
                        {
                            if (oVoucher.SerialNumber__V_SrNo == 1)
                            {
                                string cmdtext = "";
                                // group_concat joins every PYMT reference row of the voucher into
                                // comma-separated bank names and cheque numbers, grouped into one
                                // row.
                                cmdtext = " select group_concat(RD_DrawnOn) BankName,Group_concat(Rd_ChqNo) ChqNo from reference_details where RD_Id = " + oVoucher.ID__V_Id;
                                cmdtext += " and RD_Type = 'PYMT' Group by RD_Id; ";
                                // The lookup runs on a connection from ConnectForReader(2) while
                                // the outer reader is still open. The cn field keeps pointing at
                                // this connection afterwards.
                                cn = objCmp.ConnectForReader(2);
                                MySqlCommand cmdRef = new MySqlCommand(cmdtext, cn);
                                MySqlDataReader drRef = cmdRef.ExecuteReader();

                                while (drRef.Read())
                                {
                                    // The account name is replaced by the bank name only when the
                                    // bank name is non-empty; otherwise the account or invoice
                                    // name stays.
                                    if (drRef["BankName"] != null && drRef["BankName"].ToString() != "")
                                    {
                                        oVoucher.ChqNo__V_ChqNo = drRef["ChqNo"].ToString();
                                        oVoucher.AccountName = drRef["BankName"].ToString();

                                    }
                                }

                            }

                        }

                        TheVouchers.Add(oVoucher);

                    }
                    dr.Close();

                }

                // With more than two legs there is no invoice join and no income check. Every leg
                // except SrNo is returned, and the bank lookup runs for serial 1 whatever the
                // type. ChqNo is set in this branch only when a bank name is found.
                if (cnt > 2)
                {


                    sqlCommand = "select V.* ,  AM.AM_AccName AccName  from vouchers V  ,account_master AM ";
                    sqlCommand += " where AM.AM_AccId = V.V_AccID and  V.V_Id = " + ID + " ";
                    sqlCommand += " and V.V_EntryType = @Type";
                    sqlCommand += " and V.V_SRNo not in ( " + SrNo + ")";
                    MySqlCommand cmd2 = new MySqlCommand(sqlCommand, cn);
                    cmd2.Parameters.AddWithValue("@Type", Type ?? "");
                    MySqlDataReader dr1 = cmd2.ExecuteReader();

                    while (dr1.Read())
                    {
                        Voucher oVoucher = new Voucher();
                        
                        oVoucher.ID__V_Id = Convert.ToInt64(dr1["V_Id"].ToString());
                        oVoucher.AccountId__V_AccId = Convert.ToInt32(dr1["V_AccId"].ToString());
                        oVoucher.AccountName = dr1["AccName"].ToString();                        
                        oVoucher.Amount__V_Amt = Convert.ToDouble(dr1["V_Amt"].ToString());
                        oVoucher.AmountSign__V_Sign = dr1["V_Sign"].ToString();
                        oVoucher.SerialNumber__V_SrNo = int.Parse(dr1["V_Srno"].ToString());
                        if (oVoucher.SerialNumber__V_SrNo == 1)
                        {
                            string cmdtext = "";
                            cmdtext = " select group_concat(RD_DrawnOn) BankName,Group_concat(Rd_ChqNo) ChqNo from reference_details where RD_Id = " + oVoucher.ID__V_Id;
                            cmdtext += " and RD_Type = 'PYMT' Group by RD_Id; ";
                            cn = objCmp.ConnectForReader(2);
                            MySqlCommand cmdRef = new MySqlCommand(cmdtext, cn);
                            MySqlDataReader drRef = cmdRef.ExecuteReader();

                            while (drRef.Read())
                            {
                                if (drRef["BankName"] != null && drRef["BankName"].ToString() != "")
                                {
                                    oVoucher.ChqNo__V_ChqNo = drRef["ChqNo"].ToString();
                                    oVoucher.AccountName = drRef["BankName"].ToString();

                                }
                            }

                        }

                        TheVouchers.Add(oVoucher);

                    }
                    dr1.Close();

                }


                return TheVouchers;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null on error differs from the empty list returned when there are fewer than two
                // legs.
                return null;
            }
            finally
            {

            }
        }
    }
}
