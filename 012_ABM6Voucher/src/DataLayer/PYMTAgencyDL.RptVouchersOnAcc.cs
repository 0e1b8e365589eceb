/*
 * Builds one printable payment-voucher record in rpt_vouchers from every vouchers row that shares
 * a V_Id and V_Type, with account names, addresses and amounts looked up by join. Both methods
 * follow the same path: read the rows, pour them into a single RPTvouchers object, pass it in a
 * one-item list to SaveIntoRptvouchersCtr, then call
 * InsertData_FromReferenceDetails_To_rpt_vouchers with "PYMT" and tag the saved rows when that
 * reports a positive count. The first method takes the date, mobile number, address and GR
 * reference columns. The GPA variant takes the entry date, city, V_Extra3 and the counterparty's
 * city. Both share the cn connection field, and each catches its own errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using ABM6_Voucher.Defination;
using LorraTor;
using System.Reflection;
using Weldano;

namespace ABM6_Voucher.DataLayer
{
    public partial class PYMTAgencyDL
    {
        /// <summary>
        /// Reads the voucher rows where V_Id = Id and V_Type = RFlag. WithAdd is copied into
        /// R_Visible and passed on to the save. If no row matches, the object is still saved,
        /// holding only what its constructor set.
        /// </summary>
        public void InsertData_rpt_vouchersOnAcc(long Id, string RFlag, char WithAdd)
        {
            try
            {
                List<RPTvouchers> myList = new List<RPTvouchers>();
                string sSQL = "";
                // cn is a class field, so this reassignment replaces any connection it held
                // before, and the update further down replaces it again.
                cn = objCmp.ConnectForReader(0);

                // The inner joins in A drop any voucher row whose account lacks either an
                // account_master or an account_detail row. B comma-joins, per RD_Id, the RD_ChqNo
                // and RD_Drawnon values of the 'GR' reference rows. C looks up the name of the
                // V_Acc2Id account. Because B and C are left joins, a missing match gives NULL
                // columns, not a lost row.
                sSQL = "Select * from ( ";
                sSQL = sSQL + "select V.*,  AM.AM_AccName AccName,  AD.AD_PrintingAddress AccAdd ,  AD.AD_City AccCity,  AD.AD_CtMob1 Mob1  from vouchers V ,account_master AM ,account_detail AD";
                sSQL = sSQL + " where  V.V_AccID = AM.Am_AccId and V.V_AccID = AD.AD_AccId  ";
                sSQL = sSQL + " and V.V_Id = @Id  and V.V_Type  = @RFlag";
                sSQL = sSQL + " ) A left join ";
                sSQL = sSQL + " (select Group_concat(RD_ChqNo) LRno,Group_concat(RD_Drawnon) Transport,RD_Id from reference_details where RD_Type = 'GR' Group by RD_Id ,RD_Type) B on B.RD_Id = A.V_Id ";
                sSQL = sSQL + " left join (select AM_AccId ,AM_AccName CustName from account_master ) C on A.V_Acc2Id = C.AM_AccId ";

                MySqlCommand cmd = new MySqlCommand(sSQL, cn);
                cmd.Parameters.AddWithValue("@Id", Id);
                cmd.Parameters.AddWithValue("@RFlag", RFlag);
                MySqlDataReader dt = cmd.ExecuteReader();

              
                // A single object is created before the loop, so every row writes into it. Header
                // fields such as date, address and remarks end up holding the values of the last
                // row read.
                RPTvouchers objList = new RPTvouchers(objCmp, oGlobal);

                while (dt.Read())
                {
                    objList.Visible__R_Visible = WithAdd;
                    objList.Id__R_Id = Convert.ToInt64(dt["V_Id"].ToString());
                    objList.TypeR__R_Type = dt["V_Type"].ToString();
                    objList.MacId__R_MacId = oGlobal.MacId;
                    objList.VoucherNo__R_VoucherNo = dt["V_VoucherNo"].ToString();
                    // A NULL date reads back as DBNull, whose ToString is empty, so the date is
                    // left as the constructor set it and Convert.ToDateTime is not reached.
                    if (dt["V_Date"] != null && dt["V_Date"].ToString() != "")
                    {
                        objList.Date__R_Date = Convert.ToDateTime(dt["V_Date"].ToString());
                    }
                    
                    objList.CustId__R_CustId = Convert.ToInt64(dt["V_AccId"].ToString());

                    // Joins the mobile number and the printing address with a dash. Mob1 "12345"
                    // and AccAdd "Main Rd" give "12345-Main Rd". An empty mobile gives just "Main
                    // Rd".
                    objList.CustAdd__R_CustAdd = dt["Mob1"].ToString() ;
                    if (objList.CustAdd__R_CustAdd.Length > 0) {
                        objList.CustAdd__R_CustAdd = objList.CustAdd__R_CustAdd + "-" + dt["AccAdd"].ToString();
                    } else {
                        objList.CustAdd__R_CustAdd = dt["AccAdd"].ToString();
                    } 
                    // The city is stored in the CustAmtSign field, not in an address field.
                    objList.CustAmtSign__R_CustAmtSign = dt["AccCity"].ToString();
                    objList.Visible__R_Visible = WithAdd;

                    objList.Type__RD_Type = "";
                    objList.Remarks__R_Remarks = dt["V_Remarks"].ToString();
                    // With no GR reference rows, LRno and Transport come back NULL from the left
                    // join. The Extra1 and Extra2 fields then keep their earlier values.
                    if (dt["LRno"] != null && dt["LRno"].ToString() != "")
                    {
                        objList.Extra1__R_Extra1 = dt["LRno"].ToString();
                    }
                    if (dt["Transport"] != null && dt["Transport"].ToString() != "")
                    {
                        objList.Extra2__R_Extra2 = dt["Transport"].ToString();
                    }
                    // V_SrNo picks the slot for this row. Values 1 to 8 fill the matching AccN
                    // fields. A value of 9 fills the customer name, the V_Acc2Id name and the
                    // amount in words. A value of 10 fills the Acc9 fields, and any other number
                    // is ignored. A NULL or non-numeric V_SrNo makes int.Parse throw, which lands
                    // in the catch. Rows 9 and 10 both write Acc9Id, so whichever comes later
                    // wins.
                    int iData = int.Parse(dt["V_SrNo"].ToString());
                    if (iData == 1)
                    {
                        objList.Acc1Id__R_Acc1Id = Convert.ToInt64(dt["V_AccId"].ToString());
                        objList.Acc1Name__R_Acc1Name = dt["AccName"].ToString();
                        objList.Acc1Amt__R_Acc1Amt = Convert.ToDouble(dt["V_Amt"].ToString());
                    }
                    else if (iData == 9)
                    {
                        objList.Acc9Id__R_Acc9Id = Convert.ToInt64(dt["V_AccId"].ToString());
                        objList.CustName__R_CustName = dt["AccName"].ToString();
                        objList.SuppName__R_SuppName = dt["CustName"].ToString(); 
                        // The amount is turned to words by AmiGridView.CurrencyToWord with an
                        // empty second argument, and " only /-" is appended to the result.
                        double dbAmt = Convert.ToDouble(dt["V_Amt"].ToString());
                        AmiGridView oGrd = new AmiGridView();
                        string AmtInWord = AmiGridView.CurrencyToWord(dbAmt, "");
                        objList.AmountInWords__R_AmountInWords = AmtInWord + " only /-";
                        objList.Remarks__R_Remarks = dt["V_Remarks"].ToString();
                    }
                    else if (iData == 2)
                    {
                        objList.Acc2Id__R_Acc2Id = Convert.ToInt64(dt["V_AccId"].ToString());
                        objList.Acc2Name__R_Acc2Name = dt["AccName"].ToString();
                        objList.Acc2Amt__R_Acc2Amt = Convert.ToDouble(dt["V_Amt"].ToString());
                    }
                    else if (iData == 3)
                    {
                        objList.Acc3Id__R_Acc3Id = Convert.ToInt64(dt["V_AccId"].ToString());
                        objList.Acc3Name__R_Acc3Name = dt["AccName"].ToString();
                        objList.Acc3Amt__R_Acc3Amt = Convert.ToDouble(dt["V_Amt"].ToString());
                    }
                    else if (iData == 4)
                    {
                        objList.Acc4Id__R_Acc4Id = Convert.ToInt64(dt["V_AccId"].ToString());
                        objList.Acc4Name__R_Acc4Name = dt["AccName"].ToString();
                        objList.Acc4Amt__R_Acc4Amt = Convert.ToDouble(dt["V_Amt"].ToString());
                    }
                    else if (iData == 5)
                    {
                        objList.Acc5Id__R_Acc5Id = Convert.ToInt64(dt["V_AccId"].ToString());
                        objList.Acc5Name__R_Acc5Name = dt["AccName"].ToString();
                        objList.Acc5Amt__R_Acc5Amt = Convert.ToDouble(dt["V_Amt"].ToString());
                    }
                    else if (iData == 6)
                    {
                        objList.Acc6Id__R_Acc6Id = Convert.ToInt64(dt["V_AccId"].ToString());
                        objList.Acc6Name__R_Acc6Name = dt["AccName"].ToString();
                        objList.Acc6Amt__R_Acc6Amt = Convert.ToDouble(dt["V_Amt"].ToString());
                    }
                    else if (iData == 7)
                    {
                        objList.Acc7Id__R_Acc7Id = Convert.ToInt64(dt["V_AccId"].ToString());
                        objList.Acc7Name__R_Acc7Name = dt["AccName"].ToString();
                        objList.Acc7Amt__R_Acc7Amt = Convert.ToDouble(dt["V_Amt"].ToString());
                    }
                    else if (iData == 8)
                    {
                        objList.Acc8Id__R_Acc8Id = Convert.ToInt64(dt["V_AccId"].ToString());
                        objList.Acc8Name__R_Acc8Name = dt["AccName"].ToString();
                        objList.Acc8Amt__R_Acc8Amt = Convert.ToDouble(dt["V_Amt"].ToString());
                    }
                    else if (iData == 10)
                    {
                        objList.Acc9Id__R_Acc9Id = Convert.ToInt64(dt["V_AccId"].ToString());
                        objList.Acc9Name__R_Acc9Name = dt["AccName"].ToString();
                        objList.Acc9Amt__R_Acc9Amt = Convert.ToDouble(dt["V_Amt"].ToString());
                    }
                     
                  
                   
                }

                // The reader is closed before the later steps, because MySqlConnection allows no
                // other command while a reader is open on it.
                dt.Close();

                // The save step takes a list, but here it only ever holds this one object.
                myList.Add(objList);
                SaveIntoRptvouchersCtr(myList, WithAdd);

                int iCount = 0;
                // RFlag is overwritten with "PYMT" whatever type was passed in, so the reference
                // lookup and the RD_Type tag always use "PYMT".
                RFlag = "PYMT";
                // iCount is passed by ref and read after the call. Only a positive value leads to
                // the update below.
                InsertData_FromReferenceDetails_To_rpt_vouchers(Id, RFlag, ref iCount);

                if (iCount > 0)
                {
                    cn = objCmp.ConnectForReader(0);
                    // Sets RD_Type on every rpt_vouchers row with R_Id = Id, including the rows
                    // the reference step just added. The values are joined into the SQL text
                    // rather than bound as parameters.
                    MySqlCommand cmd1 = new MySqlCommand("Update rpt_vouchers Set RD_Type='" + RFlag + "' where R_Id=" + Id + "", cn);
                    cmd1.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                // Any failure from any step is shown in a message box and written to the exception
                // log, and nothing is rethrown. The caller cannot tell that it failed, and rows
                // already saved are not undone.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   "
                          + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Follows the same steps as the method above. It reads V_EntryDate instead of V_Date and
        /// uses the account city as the address. It also copies V_Extra3 and takes the
        /// counterparty's name and city through V_Acc2Id. It does not join reference_details for LR
        /// or transport values.
        /// </summary>
        public void InsertData_rpt_vouchersOnAcc_GPA(long Id, string RFlag, char WithAdd)
        {
            try
            {
                List<RPTvouchers> myList = new List<RPTvouchers>();
                string sSQL = "";
                cn = objCmp.ConnectForReader(0);

                sSQL = " select * from ( ";
                // Here AccAdd is the city column, not the printing address. B pairs every account
                // with its city, so V_Acc2Id gives the counterparty's name and city in one left
                // join.
                sSQL = sSQL + "select V.*,  AM.AM_AccName AccName,  AD.AD_City AccAdd  from vouchers V ,account_master AM ,account_detail AD";
                sSQL = sSQL + " where  V.V_AccID = AM.Am_AccId and V.V_AccID = AD.AD_AccId  ";
                sSQL = sSQL + " and V.V_Id = @Id  and V.V_Type  = @RFlag";
                sSQL = sSQL + ") A Left join ";
                sSQL = sSQL + "(select AM.AM_AccId,AM.AM_AccName CustName,AD.AD_City CustCity from account_master AM,account_detail AD where AD.AD_AccId = AM.AM_AccId ) B  on B.AM_AccId = A.V_Acc2Id ";

                MySqlCommand cmd = new MySqlCommand(sSQL, cn);
                cmd.Parameters.AddWithValue("@Id", Id);
                cmd.Parameters.AddWithValue("@RFlag", RFlag);
                MySqlDataReader dt = cmd.ExecuteReader();
              
                // As above, every row writes into this one object, so header fields hold the
                // values of the last row read.
                RPTvouchers objList = new RPTvouchers(objCmp, oGlobal);

                while (dt.Read())
                {
                    objList.Visible__R_Visible = WithAdd;
                    objList.Id__R_Id = Convert.ToInt64(dt["V_Id"].ToString());
                    objList.TypeR__R_Type = dt["V_Type"].ToString();
                    objList.MacId__R_MacId = oGlobal.MacId;
                    objList.VoucherNo__R_VoucherNo = dt["V_VoucherNo"].ToString();
                    // A NULL entry date gives an empty string, so the date is left as the
                    // constructor set it.
                    if (dt["V_EntryDate"] != null && dt["V_EntryDate"].ToString() != "")
                    {
                        objList.Date__R_Date = Convert.ToDateTime(dt["V_EntryDate"].ToString());
                    }
                    
                    objList.CustId__R_CustId = Convert.ToInt64(dt["V_AccId"].ToString());
                    objList.Visible__R_Visible = WithAdd;

                    objList.Type__RD_Type = "";
                    objList.Remarks__R_Remarks = dt["V_Remarks"].ToString();
                    // V_Extra3 is copied from every row, so the last row's value is the one kept.
                    objList.Extra3__R_Extra3 = dt["V_Extra3"].ToString();

                    // The V_SrNo slot mapping matches the first method. Only row 9 differs: it
                    // also stores the amount in SuppAmt and fills in the counterparty's name and
                    // city.
                    int iData = int.Parse(dt["V_SrNo"].ToString());
                    if (iData == 1)
                    {
                        objList.Acc1Id__R_Acc1Id = Convert.ToInt64(dt["V_AccId"].ToString());
                        objList.Acc1Name__R_Acc1Name = dt["AccName"].ToString();
                        objList.Acc1Amt__R_Acc1Amt = Convert.ToDouble(dt["V_Amt"].ToString());
                    }
                    else if (iData == 9)
                    {
                        objList.Acc9Id__R_Acc9Id = Convert.ToInt64(dt["V_AccId"].ToString());
                        objList.CustName__R_CustName = dt["AccName"].ToString();
                        double dbAmt = Convert.ToDouble(dt["V_Amt"].ToString());
                        AmiGridView oGrd = new AmiGridView();
                        string AmtInWord = AmiGridView.CurrencyToWord(dbAmt, "");
                        objList.AmountInWords__R_AmountInWords = AmtInWord + " only /-";
                        objList.SuppAmt__R_SuppAmt = dbAmt;
                        objList.Remarks__R_Remarks = dt["V_Remarks"].ToString();
                        // When the left join finds no counterparty, CustName and CustCity are
                        // DBNull, and their ToString gives empty strings.
                        if (dt["CustName"] != null)
                        {
                            objList.SuppName__R_SuppName = dt["CustName"].ToString();
                            objList.SuppAdd__R_SuppAdd = dt["CustCity"].ToString();
                        }
                        // The voucher account's city goes into CustAdd, while the counterparty's
                        // city goes into SuppAdd.
                        objList.CustAdd__R_CustAdd = dt["AccAdd"].ToString();
                    }
                    else if (iData == 2)
                    {
                        objList.Acc2Id__R_Acc2Id = Convert.ToInt64(dt["V_AccId"].ToString());
                        objList.Acc2Name__R_Acc2Name = dt["AccName"].ToString();
                        objList.Acc2Amt__R_Acc2Amt = Convert.ToDouble(dt["V_Amt"].ToString());
                    }
                    else if (iData == 3)
                    {
                        objList.Acc3Id__R_Acc3Id = Convert.ToInt64(dt["V_AccId"].ToString());
                        objList.Acc3Name__R_Acc3Name = dt["AccName"].ToString();
                        objList.Acc3Amt__R_Acc3Amt = Convert.ToDouble(dt["V_Amt"].ToString());
                    }
                    else if (iData == 4)
                    {
                        objList.Acc4Id__R_Acc4Id = Convert.ToInt64(dt["V_AccId"].ToString());
                        objList.Acc4Name__R_Acc4Name = dt["AccName"].ToString();
                        objList.Acc4Amt__R_Acc4Amt = Convert.ToDouble(dt["V_Amt"].ToString());
                    }
                    else if (iData == 5)
                    {
                        objList.Acc5Id__R_Acc5Id = Convert.ToInt64(dt["V_AccId"].ToString());
                        objList.Acc5Name__R_Acc5Name = dt["AccName"].ToString();
                        objList.Acc5Amt__R_Acc5Amt = Convert.ToDouble(dt["V_Amt"].ToString());
                    }
                    else if (iData == 6)
                    {
                        objList.Acc6Id__R_Acc6Id = Convert.ToInt64(dt["V_AccId"].ToString());
                        objList.Acc6Name__R_Acc6Name = dt["AccName"].ToString();
                        objList.Acc6Amt__R_Acc6Amt = Convert.ToDouble(dt["V_Amt"].ToString());
                    }
                    else if (iData == 7)
                    {
                        objList.Acc7Id__R_Acc7Id = Convert.ToInt64(dt["V_AccId"].ToString());
                        objList.Acc7Name__R_Acc7Name = dt["AccName"].ToString();
                        objList.Acc7Amt__R_Acc7Amt = Convert.ToDouble(dt["V_Amt"].ToString());
                    }
                    else if (iData == 8)
                    {
                        objList.Acc8Id__R_Acc8Id = Convert.ToInt64(dt["V_AccId"].ToString());
                        objList.Acc8Name__R_Acc8Name = dt["AccName"].ToString();
                        objList.Acc8Amt__R_Acc8Amt = Convert.ToDouble(dt["V_Amt"].ToString());
                    }
                    else if (iData == 10)
                    {
                        objList.Acc9Id__R_Acc9Id = Convert.ToInt64(dt["V_AccId"].ToString());
                        objList.Acc9Name__R_Acc9Name = dt["AccName"].ToString();
                        objList.Acc9Amt__R_Acc9Amt = Convert.ToDouble(dt["V_Amt"].ToString());
                    }
                }

                // The reader is closed here so that the save and reference steps can run further
                // commands.
                dt.Close();

                myList.Add(objList);
                SaveIntoRptvouchersCtr(myList, WithAdd);

                int iCount = 0;
                // As in the first method, the reference step and the RD_Type tag run with "PYMT",
                // not the caller's RFlag.
                RFlag = "PYMT";
                InsertData_FromReferenceDetails_To_rpt_vouchers(Id, RFlag, ref iCount);

                if (iCount > 0)
                {
                    // This opens a fresh reader connection into cn for the tagging update, which
                    // runs only when the reference step reported rows.
                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand cmd1 = new MySqlCommand("Update rpt_vouchers Set RD_Type='" + RFlag + "' where R_Id=" + Id + "", cn);
                    cmd1.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                // Failures are shown and logged in the same way as the first method, and nothing
                // is rethrown to the caller.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   "
                          + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

      

    }
}
