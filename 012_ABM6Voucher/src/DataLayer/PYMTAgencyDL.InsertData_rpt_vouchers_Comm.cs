/*
 * Builds the report rows for a payment voucher's commission printout and stores them in
 * rpt_vouchers. An outer query reads each reference row for the given id, joined with its two
 * accounts, their party accounts, the invoice reference it points to and the voucher's serial-9
 * line. For every such row, two inner queries run in turn: one places the voucher's other lines
 * into numbered account slots, and one adds their transaction amounts. The finished list is saved
 * in one call. The reference details are then copied, and if any were copied, the RD_Type of all
 * rows for the id is stamped with RFlag.
 */
#region "IMPORTS"
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

using ABM6_Voucher.Defination;
using LorraTor;
using ABM6_Voucher.DataLayer;
using Weldano;
using ABM6_reference;
#endregion
namespace ABM6_Voucher.DataLayer
{
    public partial class PYMTAgencyDL
    {
        /// <summary>
        /// Id selects the reference and voucher. RFlag is bound to R_Type, V_EntryType and the
        /// transaction R_Type. WithAdd is copied onto every row and passed on to the save call.
        /// Every exception is caught below, so none reaches the caller.
        /// </summary>
        public void InsertData_rpt_vouchers_Comm(long Id, string RFlag, char WithAdd)
        {
            try
            {
                // Rows collect here while the outer reader is open, and all are saved together
                // only after it closes.
                List<RPTvouchers> RPTvouchers1 = new List<RPTvouchers>();

                string StrSql = "";

                // The outer reader uses connection index 0, and the inner queries ask for index 1
                // while this reader is still open.
                cn = objCmp.ConnectForReader(0);

                // Every join is an inner join, so a reference missing an account, a party account,
                // its invoice reference or a PYMT voucher line with serial 9 yields no row.
                StrSql = "Select R.* ,V.V_Extra3, V.V_AgainInvNo,  AM1.AM_AccName AccName,AM2.AM_AccName Acc2Name, R1.R_Date InvDate ,R1.R_No Invno,";
                StrSql = StrSql + " R1.R_Amt InvAmt,AD1.AD_PartyId MainCustId,AMC.Am_AccNAme MainCust,AD2.AD_PartyId MaiSuppId,AD2.AD_City SuppCity,AD1.AD_City CustCity,AMS.Am_AccName MainSupp,AD1.AD_PrintingAddress AccAdd, AD2.AD_PrintingAddress Acc2Add";
                StrSql = StrSql + ", AD1.AD_Mobile1 AccMob, AD2.AD_Mobile1 Acc2Mob  ,AD1.AD_CtMob1 AccctMob1,AD2.AD_CtMob1 Acc2ctMob1,AD1.AD_Comm SuppComm";
                StrSql = StrSql + " from reference R ,account_master AM1 ,account_master AM2,  account_detail AD1,account_master AMC,account_detail AD2,account_master AMS,  reference R1,vouchers V";
                StrSql = StrSql + " where R.R_AccId = AM1.AM_AccId and AD1.AD_AccId = R.R_AccID  and AD1.AD_PartyId = AMC.Am_AccID and AD2.AD_AccId = R.R_Acc2ID  ";
                StrSql = StrSql + " and AD2.AD_PartyId = AMS.Am_AccID and R.R_Acc2Id = Am2.Am_AccId and R1.R_Id = R.R_RefId and R1.R_Type = R.R_RefType ";
                StrSql = StrSql + " and V.V_EntryType = 'PYMT' and V.V_SrNo = 9 and V.V_Id = R.R_Id ";

                // Rows are sorted by the invoice reference's date and then its number.
                StrSql = StrSql + " and R.R_Id = " + Id + "  and R.R_Type = @RFlag Order by R1.R_Date ,R1.R_No ";

                MySqlCommand sqlcmd = new MySqlCommand(StrSql, cn);
                sqlcmd.Parameters.AddWithValue("@RFlag", RFlag);
                MySqlDataReader dt = sqlcmd.ExecuteReader();
                while (dt.Read())
                {
                    RPTvouchers objRPTvouchers = new RPTvouchers(objCmp, oGlobal);

                    objRPTvouchers.Visible__R_Visible = WithAdd;

                    objRPTvouchers.Id__R_Id = Convert.ToInt64(dt["R_Id"].ToString());
                    objRPTvouchers.TypeR__R_Type = dt["R_Type"].ToString();
                    // MacId comes from oGlobal, not from the query.
                    objRPTvouchers.MacId__R_MacId = oGlobal.MacId;
                    objRPTvouchers.RefIdR__R_RefId = Convert.ToInt64(dt["R_RefId"].ToString());
                    objRPTvouchers.RefTypeR__R_RefType = dt["R_RefType"].ToString();
                    objRPTvouchers.VoucherNo__R_VoucherNo = dt["R_No"].ToString();
                    // A NULL column turns into an empty string through ToString, so the empty
                    // check also covers NULL and leaves the date unset.
                    if (dt["R_Date"] != null && dt["R_Date"].ToString() != "") { objRPTvouchers.Date__R_Date = Convert.ToDateTime(dt["R_Date"].ToString()); }
                    // These conversions throw on an empty or NULL id, which sends control to the
                    // catch block with nothing saved.
                    objRPTvouchers.CustId__R_CustId = Convert.ToInt64(dt["R_AccId"].ToString());
                    objRPTvouchers.SuppId__R_SuppId = Convert.ToInt64(dt["R_Acc2Id"].ToString());
                    objRPTvouchers.CustName__R_CustName = dt["AccName"].ToString();
                    objRPTvouchers.SuppName__R_SuppName = dt["Acc2Name"].ToString();
                    objRPTvouchers.Cust2Id__R_Cust2Id = Convert.ToInt64(dt["MainCustId"].ToString());
                    objRPTvouchers.Supp2Id__R_Supp2Id = Convert.ToInt64(dt["MaiSuppId"].ToString());
                    objRPTvouchers.Cust2Name__R_Cust2Name = dt["MainCust"].ToString();
                    objRPTvouchers.Supp2Name__R_Supp2Name = dt["MainSupp"].ToString();

                    objRPTvouchers.CustAdd__R_CustAdd = dt["AccAdd"].ToString();
                    // The mobile number always goes on its own line. For example, address "Shop 4"
                    // with an empty mobile gives "Shop 4", a newline, then "(M):".
                    objRPTvouchers.CustAdd__R_CustAdd = objRPTvouchers.CustAdd__R_CustAdd + System.Environment.NewLine + "(M):" + dt["AccMob"].ToString();
                    // The city is stored in the AmtSign fields, not in a field of its own.
                    objRPTvouchers.CustAmtSign__R_CustAmtSign = dt["CustCity"].ToString();
                    objRPTvouchers.SuppAdd__R_SuppAdd = dt["Acc2Add"].ToString();
                    objRPTvouchers.SuppAdd__R_SuppAdd = objRPTvouchers.SuppAdd__R_SuppAdd + System.Environment.NewLine + "(M):" + dt["Acc2Mob"].ToString();
                    objRPTvouchers.SuppAmtSign__R_SuppAmtSign = dt["SuppCity"].ToString();

                    objRPTvouchers.Visible__R_Visible = WithAdd;
                    // Extra2 holds the voucher's V_AgainInvNo from the serial-9 line.
                    objRPTvouchers.Extra2__R_Extra2 = dt["V_AgainInvNo"].ToString();

                    objRPTvouchers.InvNo__R_InvNo = dt["Invno"].ToString();
                    if (dt["InvDate"] != null && dt["InvDate"].ToString() != "") { objRPTvouchers.InvDate__R_InvDate = Convert.ToDateTime(dt["InvDate"].ToString()); }
                    objRPTvouchers.InvAmt__R_InvAmt = Convert.ToDouble(dt["InvAmt"].ToString());
                    objRPTvouchers.Type__RD_Type = "";
                    objRPTvouchers.Extra3__R_Extra3 = dt["V_Extra3"].ToString();

                    ABM6_reference.referenceM cRef = new ABM6_reference.referenceM(objCmp, oGlobal);
                    // The received amount is looked up for the invoice reference, with this Id
                    // passed along. The pending amount is the invoice amount minus that figure: an
                    // invoice of 10000 with 6000 received leaves 4000.
                    objRPTvouchers.RcvdAmt__R_RcvdAmt = cRef.GetAmtRcvd_Edit(objRPTvouchers.RefIdR__R_RefId, objRPTvouchers.RefTypeR__R_RefType.ToString(), Id, "", 0);
                    objRPTvouchers.PendingAmt__R_PendingAmt = objRPTvouchers.InvAmt__R_InvAmt - objRPTvouchers.RcvdAmt__R_RcvdAmt;
                    // R_Amt is the amount of this reference row, kept apart from the invoice total
                    // above.
                    objRPTvouchers.Amount__R_Amount = Convert.ToDouble(dt["R_Amt"].ToString());

                    string StrSql_Cmd = "";
                    cn = objCmp.ConnectForReader(1);

                    // This query reads every voucher line with V_Id = Id and entry type RFlag,
                    // along with its account name, its city (aliased Address) and its contact
                    // mobile. The left join attaches comma-joined GR cheque numbers (LRno) and
                    // drawn-on values (Transport) per RD_Id. Lines with no GR details still
                    // appear, with a NULL LRno.
                    StrSql_Cmd = "select * from ( ";
                    StrSql_Cmd = StrSql_Cmd + "select V.*,  AM.AM_AccName AccName,  AD.AD_City Address,AD.AD_CtMob1 from vouchers V ,account_master AM ,account_detail AD ";
                    StrSql_Cmd = StrSql_Cmd + " where  V.V_AccID = AM.Am_AccId  and V.V_AccID = AD.AD_AccId ";


                    StrSql_Cmd = StrSql_Cmd + " and V.V_Id = " + Id + " and V.V_EntryType  = @RFlag";
                    StrSql_Cmd = StrSql_Cmd + " ) A left join ";
                    StrSql_Cmd = StrSql_Cmd + " (select Group_concat(RD_ChqNo) LRno,Group_concat(RD_Drawnon) Transport,RD_Id,RD_Date from reference_details where RD_Type = 'GR' Group by RD_Id ,RD_Type) B on B.RD_Id = A.V_Id ";

                    MySqlCommand sqlcmd1 = new MySqlCommand(StrSql_Cmd, cn);
                    sqlcmd1.Parameters.AddWithValue("@RFlag", RFlag);
                    MySqlDataReader dt1 = sqlcmd1.ExecuteReader();
                    while (dt1.Read())
                    {
                        // V_SrNo decides which slot a line fills, and int.Parse throws if the
                        // value is not numeric.
                        int SRno = int.Parse(dt1["V_SrNo"].ToString());

                        // The serial-9 line replaces CustName with its own account name. It puts
                        // V_GSTRate into Amt and V_Amt into SuppAmt and into the words. It sets
                        // Acc9Id but not Acc9Name, and a serial-10 line read later replaces that
                        // Acc9Id.
                        if (SRno == 9)
                        {
                            objRPTvouchers.Acc9Id__R_Acc9Id = Convert.ToInt64(dt1["V_AccId"].ToString());
                            objRPTvouchers.CustName__R_CustName = dt1["AccName"].ToString();
                            objRPTvouchers.Amt__RD_Amt = Convert.ToDouble(dt1["V_GSTRate"].ToString());
                            double iamount = Convert.ToDouble(dt1["V_Amt"].ToString());
                            if (objRPTvouchers.CustAdd__R_CustAdd == "")
                            {
                                // The fallback address puts the mobile before the city, for
                                // example "5551234-Town", or just "Town" when the mobile is empty.
                                objRPTvouchers.CustAdd__R_CustAdd = dt1["AD_CtMob1"].ToString();
                                if (objRPTvouchers.CustAdd__R_CustAdd.Length > 0) { objRPTvouchers.CustAdd__R_CustAdd = objRPTvouchers.CustAdd__R_CustAdd + "-" + dt1["Address"].ToString(); }
                                else
                                {
                                    objRPTvouchers.CustAdd__R_CustAdd = dt1["Address"].ToString();
                                }
                            }
                            AmiGridView objAmiGridView1 = new AmiGridView();
                            // The amount in words ends with " only /-".
                            string amountinword = AmiGridView.CurrencyToWord(iamount, "");
                            objRPTvouchers.AmountInWords__R_AmountInWords = amountinword + " only /-";
                            objRPTvouchers.SuppAmt__R_SuppAmt = iamount;
                            objRPTvouchers.Remarks__R_Remarks = dt1["V_Remarks"].ToString();

                            // Each of these three values overwrites the field only when non-empty,
                            // so a blank V_Extra3 here keeps the Extra3 read by the outer query.
                            if (dt1["LRno"] != null && dt1["LRno"].ToString() != "") { objRPTvouchers.Extra1__R_Extra1 = dt1["LRno"].ToString(); }

                            if (dt1["V_Extra3"] != null && dt1["V_Extra3"].ToString() != "") { objRPTvouchers.Extra3__R_Extra3 = dt1["V_Extra3"].ToString(); }
                            if (dt1["RD_Date"] != null && dt1["RD_Date"].ToString() != "") { objRPTvouchers.Date__RD_Date = Convert.ToDateTime(dt1["RD_Date"].ToString()); }
                        }

                        // Serials 1 to 8 fill slots 1 to 8, and serial 10 fills slot 9. Serial 11
                        // stores its id in Acc10Id and its account name in Extra3, replacing any
                        // earlier Extra3. Any other serial fills no slot.
                        if (SRno == 1)
                        {
                            objRPTvouchers.Acc1Id__R_Acc1Id = Convert.ToInt64(dt1["V_AccId"].ToString());
                            objRPTvouchers.Acc1Name__R_Acc1Name = dt1["AccName"].ToString();
                        }
                        else if (SRno == 2)
                        {
                            objRPTvouchers.Acc2Id__R_Acc2Id = Convert.ToInt64(dt1["V_AccId"].ToString());
                            objRPTvouchers.Acc2Name__R_Acc2Name = dt1["AccName"].ToString();
                        }
                        else if (SRno == 3)
                        {
                            objRPTvouchers.Acc3Id__R_Acc3Id = Convert.ToInt64(dt1["V_AccId"].ToString());
                            objRPTvouchers.Acc3Name__R_Acc3Name = dt1["AccName"].ToString();
                        }
                        else if (SRno == 4)
                        {
                            objRPTvouchers.Acc4Id__R_Acc4Id = Convert.ToInt64(dt1["V_AccId"].ToString());
                            objRPTvouchers.Acc4Name__R_Acc4Name = dt1["AccName"].ToString();
                        }
                        else if (SRno == 5)
                        {
                            objRPTvouchers.Acc5Id__R_Acc5Id = Convert.ToInt64(dt1["V_AccId"].ToString());
                            objRPTvouchers.Acc5Name__R_Acc5Name = dt1["AccName"].ToString();
                        }
                        else if (SRno == 6)
                        {
                            objRPTvouchers.Acc6Id__R_Acc6Id = Convert.ToInt64(dt1["V_AccId"].ToString());
                            objRPTvouchers.Acc6Name__R_Acc6Name = dt1["AccName"].ToString();
                        }
                        else if (SRno == 7)
                        {
                            objRPTvouchers.Acc7Id__R_Acc7Id = Convert.ToInt64(dt1["V_AccId"].ToString());
                            objRPTvouchers.Acc7Name__R_Acc7Name = dt1["AccName"].ToString();
                        }
                        else if (SRno == 8)
                        {
                            objRPTvouchers.Acc8Id__R_Acc8Id = Convert.ToInt64(dt1["V_AccId"].ToString());
                            objRPTvouchers.Acc8Name__R_Acc8Name = dt1["AccName"].ToString();
                        }
                        else if (SRno == 10)
                        {
                            objRPTvouchers.Acc9Id__R_Acc9Id = Convert.ToInt64(dt1["V_AccId"].ToString());
                            objRPTvouchers.Acc9Name__R_Acc9Name = dt1["AccName"].ToString();
                        }
                        else if (SRno == 11)
                        {
                            objRPTvouchers.Acc10Id = Convert.ToInt64(dt1["V_AccId"].ToString());
                            objRPTvouchers.Extra3__R_Extra3 = dt1["AccName"].ToString();
                        }
                    }


                    // The reader is closed before index 1 is requested again for the transaction
                    // query.
                    dt1.Close();
                    cn = objCmp.ConnectForReader(1);

                    // The transaction query reads rows for this Id and for the invoice reference
                    // of the current row, limited to type RFlag.
                    StrSql_Cmd = "Select * from reference_transaction where R_Id=";
                    StrSql_Cmd = StrSql_Cmd + Id;
                    StrSql_Cmd = StrSql_Cmd + " And R_RefId=";
                    StrSql_Cmd = StrSql_Cmd + objRPTvouchers.RefIdR__R_RefId;
                    StrSql_Cmd = StrSql_Cmd + " and R_Type=@RFlag";

                    MySqlCommand sqlcmd2 = new MySqlCommand(StrSql_Cmd, cn);
                    sqlcmd2.Parameters.AddWithValue("@RFlag", RFlag);
                    MySqlDataReader dt2 = sqlcmd2.ExecuteReader();
                    while (dt2.Read())
                    {
                        ABM6_reference.referenceT cTRef = new ABM6_reference.referenceT(objCmp, oGlobal);
                        // The account id is parsed as Int32 and compared against the long slot
                        // ids. Slots are tried in order 1 to 9 and then Acc10Id, and the first
                        // match wins. If two slots hold the same account, only the earlier one
                        // gets the amount, and a later row for the same account overwrites an
                        // earlier one.
                        cTRef.AccId__R_AccId = Convert.ToInt32(dt2["R_AccId"].ToString());

                        if (cTRef.AccId__R_AccId == objRPTvouchers.Acc1Id__R_Acc1Id)
                        {
                            objRPTvouchers.Acc1Amt__R_Acc1Amt = Convert.ToDouble(dt2["R_Amt"].ToString());

                        }
                        else if (cTRef.AccId__R_AccId == objRPTvouchers.Acc2Id__R_Acc2Id)
                        {
                            objRPTvouchers.Acc2Amt__R_Acc2Amt = Convert.ToDouble(dt2["R_Amt"].ToString());

                        }
                        else if (cTRef.AccId__R_AccId == objRPTvouchers.Acc3Id__R_Acc3Id)
                        {
                            objRPTvouchers.Acc3Amt__R_Acc3Amt = Convert.ToDouble(dt2["R_Amt"].ToString());

                        }
                        else if (cTRef.AccId__R_AccId == objRPTvouchers.Acc4Id__R_Acc4Id)
                        {
                            objRPTvouchers.Acc4Amt__R_Acc4Amt = Convert.ToDouble(dt2["R_Amt"].ToString());

                        }
                        else if (cTRef.AccId__R_AccId == objRPTvouchers.Acc5Id__R_Acc5Id)
                        {
                            objRPTvouchers.Acc5Amt__R_Acc5Amt = Convert.ToDouble(dt2["R_Amt"].ToString());

                        }
                        else if (cTRef.AccId__R_AccId == objRPTvouchers.Acc6Id__R_Acc6Id)
                        {
                            objRPTvouchers.Acc6Amt__R_Acc6Amt = Convert.ToDouble(dt2["R_Amt"].ToString());

                        }
                        else if (cTRef.AccId__R_AccId == objRPTvouchers.Acc7Id__R_Acc7Id)
                        {
                            objRPTvouchers.Acc7Amt__R_Acc7Amt = Convert.ToDouble(dt2["R_Amt"].ToString());

                        }
                        else if (cTRef.AccId__R_AccId == objRPTvouchers.Acc8Id__R_Acc8Id)
                        {
                            objRPTvouchers.Acc8Amt__R_Acc8Amt = Convert.ToDouble(dt2["R_Amt"].ToString());

                        }
                        else if (cTRef.AccId__R_AccId == objRPTvouchers.Acc9Id__R_Acc9Id)
                        {
                            objRPTvouchers.Acc9Amt__R_Acc9Amt = Convert.ToDouble(dt2["R_Amt"].ToString());

                        }
                        else if (cTRef.AccId__R_AccId == objRPTvouchers.Acc10Id)
                        {
                            // The amount for the serial-11 account goes to Amt__RT_Amt rather than
                            // a numbered slot.
                            objRPTvouchers.Amt__RT_Amt = Convert.ToDouble(dt2["R_Amt"].ToString());

                        }
                    }
                    dt2.Close();
                    // The row is added only after both inner readers have filled it.
                    RPTvouchers1.Add(objRPTvouchers);
                }

                dt.Close();

                // The rows are saved before the reference details are copied, and the RD_Type
                // update below depends on this order.
                SaveIntoRptvouchersCtr(RPTvouchers1, WithAdd);
                int iRefDetails = 0;

                // The call reports through iRefDetails whether it copied anything, and only a
                // positive count triggers the update.
                InsertData_FromReferenceDetails_To_rpt_vouchers(Id, RFlag, ref iRefDetails);
                if (iRefDetails > 0)
                {
                    cn = objCmp.ConnectForReader(0);
                    // The update sets RD_Type on every rpt_vouchers row with this R_Id. That
                    // includes the rows just saved, whose RD_Type was set to an empty string
                    // above.
                    MySqlCommand sqlcmd3 = new MySqlCommand("Update rpt_vouchers Set RD_Type=@RFlag where R_Id=" + Id, cn);
                    sqlcmd3.Parameters.AddWithValue("@RFlag", RFlag);
                    sqlcmd3.ExecuteNonQuery();

                }
            }
            catch (Exception ex)
            {
                // The message has the form "Err ~ <runtime class> ~  <method>()  :   <message>
                // Source : <source>". It is shown to the user and then written to the exception
                // log. Nothing here rolls back rows that were saved before the failure.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
