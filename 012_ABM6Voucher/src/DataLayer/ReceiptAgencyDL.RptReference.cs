/*
 * Reads receipt voucher rows and reference rows from MySQL and turns them into amounts or report
 * rows. GetDiscAmountBRIBERIO sorts the serial-numbered rows of one RCPTD voucher into the
 * caller's ref variables. InsertData_In_RPTVoucherForReceipt folds every row of one voucher into a
 * single RPTvouchers object and calls referenceName for the second account's name and address. It
 * tags the object with the shared oGlobal.MacId, saves it, and then adds reference-detail rows.
 * The two delete methods remove rpt_vouchers rows for this machine or for MacId 0. Every method
 * catches its own exception, shows it in a message box, logs it through oGlobal.objLog and returns
 * 0, null or nothing.
 */
using System;
using System.Linq;
using ABM6_reference;
using ABM6_Voucher.Defination;
using LorraTor;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Reflection;
using Weldano;
using ClassLibrary1;

namespace ABM6_Voucher.DataLayer
{
    public partial class ReceiptAgencyDL
    {
        //Code for getting Discount Amount from the database 
        public double GetDiscAmountBRIBERIO(long Id, ref double GRAmt, ref double RDAmt, ref double DiscAmt, ref double CDAmt, ref double BroAmt, ref double IntAmt, ref double CashAmt)
        {
            // Declared outside the try so the catch block can close a reader that was opened
            // before the failure.
            MySqlDataReader dr = null;
            try
            {
                cn = objCmp.ConnectForReader(1);

                // Serial 9 is filtered out here, so only serials 1 to 8 reach the loop; V_SrNo
                // decides which output each row's V_Amt goes to.
                string s = " select * from vouchers where V_Id = " + Id + " and V_EntryType = 'RCPTD' and V_SrNo not in(9) ";
                MySqlCommand m2 = new MySqlCommand(s, cn);
                dr = m2.ExecuteReader();
                // Stays 0 when the voucher has no serial 1 row, so a missing voucher and a zero
                // amount look the same to the caller.
                double FinalAmount = 0;
                while (dr.Read())
                {
                    // Each serial writes one ref variable, and a ref variable whose serial has no
                    // row keeps whatever value the caller passed in. Example: rows serial 1 = 500
                    // and serial 4 = 20 give a return value of 500 and DiscAmt = 20. If two rows
                    // share a serial, the last one read wins.
                    int S = int.Parse(dr["V_srno"].ToString());

                    if (S == 2)
                    {
                        GRAmt = Convert.ToDouble(dr["V_Amt"].ToString());
                    }
                    if (S == 3)
                    {
                        RDAmt = Convert.ToDouble(dr["V_Amt"].ToString());
                    }
                    if (S == 4)
                    {
                        DiscAmt = Convert.ToDouble(dr["V_Amt"].ToString());
                    }
                    if (S == 5)
                    {
                        CDAmt = Convert.ToDouble(dr["V_Amt"].ToString());
                    }
                    if (S == 6)
                    {
                        BroAmt = Convert.ToDouble(dr["V_Amt"].ToString());
                    }
                    if (S == 7)
                    {
                        IntAmt = Convert.ToDouble(dr["V_Amt"].ToString());
                    }
                    if (S == 8)
                    {
                        CashAmt = Convert.ToDouble(dr["V_Amt"].ToString());
                    }
                    if (S == 1)
                    {
                        FinalAmount = Convert.ToDouble(dr["V_Amt"].ToString());
                    }
                }
                dr.Close();
                return FinalAmount;
            }
            catch (Exception ex)
            {
                if (dr != null) dr.Close();
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // The 0 returned on failure is the same value as a voucher with no serial 1 row;
                // the ref amounts may already be partly filled.
                return 0;
            }
        }
        public string GetVoucherNumber(long no)
        {
            try
            {
                // The number format comes from the VoucherNo key in the Common section of the
                // company INI file and defaults to "00000". Example: no = 42 with "00000" gives
                // "00042", while 123456 keeps all six digits.
                string format = INIAccess.INIRead(oGlobal.CompanyIni, "Common", "VoucherNo", "00000");
                string result = no.ToString(format);
                return result;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        public referenceM referenceName(long Id, string RefFlag)
        {
            MySqlDataReader dr = null;
            try
            {
                // Created before the query, so a lookup that matches no row returns an object with
                // default fields rather than null; only an exception returns null.
                referenceM objrfm = new referenceM(objCmp, oGlobal);
                cn = objCmp.ConnectForReader(1);
                string s = "";
                // Joins account_master and account_detail twice each. AM1/AD1 resolve R_AccId into
                // AccName and CustAdd, and AM2/AD2 resolve R_Acc2Id into Acc1Name and SuppAdd.
                // Because these are inner joins, a reference row that lacks a master or detail row
                // for either account yields nothing.
                s = "select R.*,AM1.AM_AccName AccName, AM2.AM_AccName Acc1Name," +
                "AD1.AD_PrintingAddress CustAdd, AD2.AD_PrintingAddress SuppAdd " +
                "from reference R,account_master AM1 ,account_master AM2,account_detail Ad1,account_detail Ad2 where R.R_AccId" +
                " = AM1.Am_AccId and R.R_Acc2Id = AM2.Am_AccId and AD1.AD_AccId = R.R_AccId " +
                "and  AD2.AD_AccID = R.R_Acc2Id and R.R_Id = " + Id + " and R.R_Type = @RefFlag";

                MySqlCommand cm = new MySqlCommand(s, cn);
                // Only the type flag is bound as a parameter; the Id is joined into the SQL text
                // as a number.
                cm.Parameters.AddWithValue("@RefFlag", RefFlag);

                dr = cm.ExecuteReader();
                // If several rows match, each one overwrites the same object and the last row read
                // is returned.
                while (dr.Read())
                {
                    objrfm.Id__R_Id = Convert.ToInt64(dr["R_Id"].ToString());
                    objrfm.MacId__R_MacId = int.Parse(dr["R_MacId"].ToString());
                    objrfm.RecId__R_RecId = int.Parse(dr["R_RecId"].ToString());
                    objrfm.UserId__R_UserId = int.Parse(dr["R_UserId"].ToString());
                    objrfm.Type__R_Type = dr["R_Type"].ToString();
                    objrfm.RefId__R_RefId = Convert.ToInt64(dr["R_RefId"].ToString());
                    objrfm.RefType__R_RefType = dr["R_RefType"].ToString();
                    objrfm.No__R_No = dr["R_No"].ToString();
                    // A NULL date reads as DBNull, whose ToString is empty, so this check also
                    // covers NULL and leaves Date__R_Date at its default.
                    if (dr["R_Date"] != null && dr["R_Date"].ToString() != "")
                    {
                        objrfm.Date__R_Date = Convert.ToDateTime(dr["R_Date"].ToString());
                    }
                    objrfm.AccId__R_AccId = Convert.ToInt32(dr["R_AccId"].ToString());
                    objrfm.Acc2Id__R_Acc2Id = Convert.ToInt32(dr["R_Acc2Id"].ToString());
                    objrfm.Amount__R_Amt = Convert.ToDouble(dr["R_Amt"].ToString());
                    // Built from the parsed amount with CurrencyToWord rather than read from a
                    // stored column.
                    objrfm.AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(objrfm.Amount__R_Amt, "");
                    // Convert.ToChar needs a string of exactly one character; an empty or longer
                    // R_Sign throws and ends in the catch block, which returns null.
                    objrfm.Sign__R_Sign = Convert.ToChar(dr["R_Sign"].ToString());
                    objrfm.Clear__R_Clear = dr["R_Clear"].ToString();
                    if (dr["R_ManualClear"] != null && dr["R_ManualClear"].ToString() != "")
                    {
                        objrfm.ManualClear__R_ManualClear = dr["R_ManualClear"].ToString();
                    }
                    objrfm.Acc1Name = dr["Acc1Name"].ToString();
                    objrfm.AccName = dr["AccName"].ToString();
                    objrfm.CustAdd = dr["CustAdd"].ToString();
                    objrfm.SuppAdd = dr["SuppAdd"].ToString();
                }
                dr.Close();
                return objrfm;
            }
            catch (Exception ex)
            {
                if (dr != null) dr.Close();
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Delete the records of this machine in rpt_vouchers table
        /// </summary>
        /// <returns></returns>
        public int Delete_Rpt_reference()
        {
            try
            {
                // Uses connection argument 0, while the readers in this class use 1.
                cn = objCmp.ConnectForReader(0);
                int MacId = oGlobal.MacId;
                // Removes only the rows tagged with this machine's MacId. The method returns 1 no
                // matter how many rows were deleted, and 0 only when an exception occurs.
                MySqlCommand Cm = new MySqlCommand("delete from rpt_vouchers where R_MacId=" + MacId + "", cn);
                Cm.ExecuteNonQuery();
                return 1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        public void InsertData_In_RPTVoucherForReceipt(long Id, string Type, char WithAdd)
        {
            MySqlDataReader Dreader = null;
            try
            {
                // One object gathers every row of the voucher, so the whole voucher becomes a
                // single report row with slots Acc1 to Acc8.
                RPTvouchers objymn = new RPTvouchers(objCmp, oGlobal);
                cn = objCmp.ConnectForReader(0);
                string str = "";
                // These are inner joins, so a voucher row whose V_AccID has no account_master or
                // account_detail row is dropped and its slot stays empty.
                str += "select V.*,  AM.AM_AccName AccName,  AD.AD_PrintingAddress AccAdd  from vouchers V ,account_master AM ,account_detail AD";
                str += " where  V_AccID = AM.Am_AccId and V_AccID = AD.AD_AccId  ";
                str += " and V_Id = " + Id + " and V_EntryType  = @EntryType";
                MySqlCommand cmd = new MySqlCommand(str, cn);
                cmd.Parameters.AddWithValue("@EntryType", Type);

                Dreader = cmd.ExecuteReader();
                while (Dreader.Read())
                {
                    // Serial 9 fills the header fields and serials 1 to 8 fill the matching AccN
                    // slot. Rows with any other serial are ignored.
                    int S = int.Parse(Dreader["V_SrNo"].ToString());

                    if (S == 9)
                    {
                        objymn.Id__R_Id = Convert.ToInt64(Dreader["V_Id"].ToString());
                        objymn.VoucherNo__R_VoucherNo = Dreader["V_VoucherNo"].ToString();
                        if (Dreader["V_Date"] != null && Dreader["V_Date"].ToString() != "")
                        {
                            objymn.Date__R_Date = Convert.ToDateTime(Dreader["V_Date"].ToString());
                        }
                        objymn.CustName__R_CustName = Dreader["AccName"].ToString();
                        objymn.CustAdd__R_CustAdd = Dreader["AccAdd"].ToString();


                        referenceM objrm = new referenceM(objCmp, oGlobal);
                        // Always looks up the reference with flag "RCPTD", whatever entry type was
                        // passed in Type.
                        objrm = referenceName(Convert.ToInt64(objymn.Id__R_Id.ToString()), "RCPTD");
                        objymn.SuppId__R_SuppId = objrm.Acc2Id__R_Acc2Id;
                        // These checks matter when referenceName found no matching row, because
                        // the name and address fields then keep their defaults.
                        if (objrm.Acc1Name != null)
                        {
                            objymn.SuppName__R_SuppName = objrm.Acc1Name.ToString();
                        }
                        if (objrm.SuppAdd != null)
                        {
                            objymn.SuppAdd__R_SuppAdd = objrm.SuppAdd.ToString();
                        }
                        // The serial 9 amount is stored both as the customer amount and as the
                        // report amount.
                        objymn.CustAmt__R_CustAmt = Convert.ToDouble(Dreader["V_Amt"].ToString());
                        objymn.CustAmtSign__R_CustAmtSign = Dreader["V_Sign"].ToString();
                        objymn.Amount__R_Amount = Convert.ToDouble(Dreader["V_Amt"].ToString());
                        objymn.Remarks__R_Remarks = Dreader["V_Remarks"].ToString();


                        objymn.Type__RD_Type = "";
                        objymn.TypeR__R_Type = Dreader["V_EntryType"].ToString();
                        // Extra1 keeps the entry type that was requested.
                        objymn.Extra1__R_Extra1 = Type;

                        AmiGridView objam = new AmiGridView();
                        string AmountInWords1 = AmiGridView.CurrencyToWord(objymn.Amount__R_Amount, "");
                        // Example: if CurrencyToWord returns "Five Hundred", the stored text is
                        // "Five Hundred only /-".
                        objymn.AmountInWords__R_AmountInWords = AmountInWords1 + " only /-";
                    }
                    if (S == 1)
                    {
                        objymn.Acc1Name__R_Acc1Name = Dreader["AccName"].ToString();
                        objymn.Acc1Amt__R_Acc1Amt = Convert.ToDouble(Dreader["V_Amt"].ToString());
                        objymn.Acc1AmtSign__R_Acc1AmtSign = Convert.ToChar(Dreader["V_Sign"].ToString());
                    }
                    if (S == 2)
                    {
                        objymn.Acc2Name__R_Acc2Name = Dreader["AccName"].ToString();
                        objymn.Acc2Amt__R_Acc2Amt = Convert.ToDouble(Dreader["V_Amt"].ToString());
                        objymn.Acc2AmtSign__R_Acc2AmtSign = Convert.ToChar(Dreader["V_Sign"].ToString());
                    }
                    if (S == 3)
                    {
                        objymn.Acc3Name__R_Acc3Name = Dreader["AccName"].ToString();
                        objymn.Acc3Amt__R_Acc3Amt = Convert.ToDouble(Dreader["V_Amt"].ToString());
                        objymn.Acc3AmtSign__R_Acc3AmtSign = Convert.ToChar(Dreader["V_Sign"].ToString());
                    }
                    if (S == 4)
                    {
                        objymn.Acc4Name__R_Acc4Name = Dreader["AccName"].ToString();
                        objymn.Acc4Amt__R_Acc4Amt = Convert.ToDouble(Dreader["V_Amt"].ToString());
                        objymn.Acc4AmtSign__R_Acc4AmtSign = Convert.ToChar(Dreader["V_Sign"].ToString());
                    }
                    if (S == 5)
                    {
                        objymn.Acc5Name__R_Acc5Name = Dreader["AccName"].ToString();
                        objymn.Acc5Amt__R_Acc5Amt = Convert.ToDouble(Dreader["V_Amt"].ToString());
                        objymn.Acc5AmtSign__R_Acc5AmtSign = Convert.ToChar(Dreader["V_Sign"].ToString());
                    }
                    if (S == 6)
                    {
                        objymn.Acc6Name__R_Acc6Name = Dreader["AccName"].ToString();
                        objymn.Acc6Amt__R_Acc6Amt = Convert.ToDouble(Dreader["V_Amt"].ToString());
                        objymn.Acc6AmtSign__R_Acc6AmtSign = Convert.ToChar(Dreader["V_Sign"].ToString());
                    }
                    if (S == 8)
                    {
                        objymn.Acc8Name__R_Acc8Name = Dreader["AccName"].ToString();
                        objymn.Acc8Amt__R_Acc8Amt = Convert.ToDouble(Dreader["V_Amt"].ToString());
                        objymn.Acc8AmtSign__R_Acc8AmtSign = Convert.ToChar(Dreader["V_Sign"].ToString());
                    }
                    if (S == 7)
                    {
                        objymn.Acc7Name__R_Acc7Name = Dreader["AccName"].ToString();
                        objymn.Acc7Amt__R_Acc7Amt = Convert.ToDouble(Dreader["V_Amt"].ToString());
                        objymn.Acc7AmtSign__R_Acc7AmtSign = Convert.ToChar(Dreader["V_Sign"].ToString());
                    }

                }
                Dreader.Close();
                // These fields are set after the loop whether or not a serial 9 row was read, so a
                // voucher with no matching rows still saves a row for this machine.
                objymn.SaveFlag = "New";
                objymn.MacId__R_MacId = oGlobal.MacId;
                objymn.Visible__R_Visible = WithAdd;
                objymn.SrNo__R_SrNo = 1;
                AmiData objad = new AmiData();
                // The RPTvouchers object is given to Save through its AmiData type, and the
                // freshly created AmiData is replaced by it.
                objad = objymn;
                objad.SaveFlag = "New";
                int i = ObjAmiDL.Save(objad);

                int Cnt = 0;
                // Cnt is set by the called method through ref; the RD_Type update below runs only
                // when it comes back greater than 0.
                InsertData_FromReferenceDetails_To_rpt_vouchers(Id, Type, ref Cnt);
                if (Cnt > 0)
                {
                    cn = objCmp.ConnectForReader(1);
                    // This sets RD_Type on every rpt_vouchers row with this R_Id, with no filter
                    // on MacId.
                    MySqlCommand cmd1 = new MySqlCommand("Update rpt_vouchers Set RD_Type=@Type where R_Id=" + Id + "", cn);
                    cmd1.Parameters.AddWithValue("@Type", Type);
                    cmd1.ExecuteNonQuery();

                }
            }
            catch (Exception ex)
            {
                // Exceptions raised after the reader has closed also arrive here; closing it again
                // is guarded only by the null check.
                if (Dreader != null) Dreader.Close();
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Delete the records in rpt_vouchers whose R_MacId is 0
        /// </summary>
        public void Delete_Fromrpt_vouchers()
        {
            try
            {
                string str = "";
                cn = objCmp.ConnectForReader(0);
                // Deletes the MacId 0 rows no matter which machine runs it; it returns nothing, so
                // callers learn of a failure only through the message box and the log.
                str = "Delete from rpt_vouchers where R_MacId = 0";
                MySqlCommand cmd = new MySqlCommand(str, cn);
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }

        }
    }
}
