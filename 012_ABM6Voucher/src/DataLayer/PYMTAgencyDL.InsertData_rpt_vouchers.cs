/*
 * Builds the printable rows for one payment voucher and writes them to the report table. For each
 * reference row with the given id and type it joins account names, party details, cities,
 * addresses and the linked invoice. It then reads the voucher's serial lines to fill up to ten
 * account slots and the reference_transaction rows to attach amounts to those slots. The rows are
 * collected in a list and passed to SaveIntoRptvouchersCtr, then
 * InsertData_FromReferenceDetails_To_rpt_vouchers runs with a counter passed by ref, and a
 * positive count stamps RD_Type on the saved rows. Any exception closes the open readers, shows a
 * message box and writes the exception log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Reflection;
using LorraTor;

namespace ABM6_Voucher.DataLayer
{
    public partial class PYMTAgencyDL
    {

        public void InsertData_rpt_vouchers(long Id, string RFlag, char WithAdd)
        {
            // Declared outside the try block so the catch block can close whichever readers are
            // still open when an exception occurs.
            MySqlDataReader reader = null, reader5 = null, reader1 = null;
            try
            {

                List<Defination.RPTvouchers> RE = new List<Defination.RPTvouchers>();
                string query = "";
                Defination.RPTvouchers RPTv;

                cn = objCmp.ConnectForReader(0);
                // All joins are inner joins. A reference row produces a report row only when all
                // of these exist: account_master and account_detail rows for both R_AccId and
                // R_Acc2Id, party masters for both details' AD_PartyId, an invoice reference R1
                // matching R_RefId and R_RefType, and a vouchers row of type PYMT with serial 9
                // and V_Id equal to R_Id.
                query = "Select R.* ,V.V_Extra3, AM1.AM_AccName AccName,AM2.AM_AccName Acc2Name, R1.R_Date InvDate ,R1.R_No Invno,";
                query += " R1.R_Amt InvAmt,AD1.AD_PartyId MainCustId,AMC.Am_AccNAme MainCust,AD2.AD_PartyId MaiSuppId,AD2.AD_City SuppCity,AD1.AD_City CustCity,AMS.Am_AccName MainSupp,AD1.AD_PrintingAddress AccAdd, AD2.AD_PrintingAddress Acc2Add";
                query += " ,AD1.AD_CtMob1 AccMob,AD2.AD_CtMob1 Acc2Mob,AD1.AD_Comm SuppComm";
                query += " from reference R ,account_master AM1 ,account_master AM2,  account_detail AD1,account_master AMC,account_detail AD2,account_master AMS,  reference R1,vouchers V";
                query += " where R.R_AccId = AM1.AM_AccId and AD1.AD_AccId = R.R_AccID  and AD1.AD_PartyId = AMC.Am_AccID and AD2.AD_AccId = R.R_Acc2ID  ";
                query += " and AD2.AD_PartyId = AMS.Am_AccID and R.R_Acc2Id = Am2.Am_AccId and R1.R_Id = R.R_RefId and R1.R_Type = R.R_RefType ";
                query += " and V.V_EntryType = 'PYMT' and V.V_SrNo = 9 and V.V_Id = R.R_Id ";

                // The ORDER BY on invoice date then invoice number sets the order in which rows
                // are added to RE and later saved.
                query += " and R.R_Id = " + Id + "  and R.R_Type = @RFlag Order by R1.R_Date ,R1.R_No ";

                MySqlCommand cmd = new MySqlCommand(query, cn);
                cmd.Parameters.AddWithValue("@RFlag", RFlag);
                reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    // One report object is built per reference row and kept in reader order.
                    RPTv = new Defination.RPTvouchers(objCmp, oGlobal);
                    RPTv.Visible__R_Visible = WithAdd;
                    RPTv.Id__R_Id = Convert.ToInt64(reader["R_Id"].ToString());
                    RPTv.TypeR__R_Type = reader["R_Type"].ToString();
                    RPTv.MacId__R_MacId = oGlobal.MacId;
                    RPTv.RefIdR__R_RefId = Convert.ToInt64(reader["R_RefId"].ToString());
                    RPTv.RefTypeR__R_RefType = reader["R_RefType"].ToString();
                    RPTv.VoucherNo__R_VoucherNo = reader["R_No"].ToString();

                    // A DBNull column turns into an empty string, so the date is left at the
                    // object's default instead of failing the conversion.
                    if (reader["R_Date"] != null && reader["R_Date"].ToString() != "")
                    {
                        RPTv.Date__R_Date = Convert.ToDateTime(reader["R_Date"].ToString());
                    }

                    // Convert.ToInt64 on an empty string throws. A null id in any of these columns
                    // therefore sends control to the catch block before anything is saved.
                    RPTv.CustId__R_CustId = Convert.ToInt64(reader["R_AccId"].ToString());
                    RPTv.SuppId__R_SuppId = Convert.ToInt64(reader["R_Acc2Id"].ToString());
                    RPTv.CustName__R_CustName = reader["AccName"].ToString();
                    RPTv.SuppName__R_SuppName = reader["Acc2Name"].ToString();

                    RPTv.Cust2Id__R_Cust2Id = Convert.ToInt64(reader["MainCustId"].ToString());
                    RPTv.Supp2Id__R_Supp2Id = Convert.ToInt64(reader["MaiSuppId"].ToString());

                    RPTv.Cust2Name__R_Cust2Name = reader["MainCust"].ToString();
                    RPTv.Supp2Name__R_Supp2Name = reader["MainSupp"].ToString();



                    RPTv.CustAdd__R_CustAdd = reader["AccAdd"].ToString();
                    // The mobile number is placed on its own line after the printing address, in
                    // both the customer and supplier addresses.
                    RPTv.CustAdd__R_CustAdd = RPTv.CustAdd__R_CustAdd + Environment.NewLine + reader["AccMob"].ToString();
                    // The customer's city is stored in CustAmtSign__R_CustAmtSign, and the
                    // supplier's city goes into SuppAmtSign__R_SuppAmtSign below.
                    RPTv.CustAmtSign__R_CustAmtSign = reader["CustCity"].ToString();

                    RPTv.SuppAdd__R_SuppAdd = reader["Acc2Add"].ToString();
                    RPTv.SuppAdd__R_SuppAdd = RPTv.SuppAdd__R_SuppAdd + Environment.NewLine + reader["Acc2Mob"].ToString();
                    RPTv.SuppAmtSign__R_SuppAmtSign = reader["SuppCity"].ToString();


                    RPTv.Visible__R_Visible = WithAdd;
                    // SuppComm is aliased from AD1, the detail row of R_AccId. It is stored in
                    // CustAmt__R_CustAmt only when it is non-empty.
                    if (reader["SuppComm"] != null && reader["SuppComm"].ToString() != "")
                    {
                        RPTv.CustAmt__R_CustAmt = Convert.ToDouble(reader["SuppComm"].ToString());
                    }

                    RPTv.InvNo__R_InvNo = reader["Invno"].ToString();

                    if (reader["InvDate"] != null && reader["InvDate"].ToString() != "")
                    {
                        RPTv.InvDate__R_InvDate = Convert.ToDateTime(reader["InvDate"].ToString());
                    }

                    // InvAmt has no empty check, so a null invoice amount throws here.
                    RPTv.InvAmt__R_InvAmt = Convert.ToDouble(reader["InvAmt"].ToString());
                    RPTv.Type__RD_Type = "";
                    RPTv.Extra3__R_Extra3 = reader["V_Extra3"].ToString();




                    ABM6_reference.referenceM REM = new ABM6_reference.referenceM(objCmp, oGlobal);
                    // The received amount comes from referenceM.GetAmtRcvd_Edit for the invoice's
                    // ref id and type, with the current Id passed in. The pending amount is the
                    // invoice amount minus that value. For example, an invoice of 10000 with 4000
                    // received gives 6000 pending.
                    RPTv.RcvdAmt__R_RcvdAmt = REM.GetAmtRcvd_Edit(RPTv.RefIdR__R_RefId, RPTv.RefTypeR__R_RefType.ToString(), Id, "", 0);
                    RPTv.PendingAmt__R_PendingAmt = RPTv.InvAmt__R_InvAmt - RPTv.RcvdAmt__R_RcvdAmt;

                    RPTv.Amount__R_Amount = Convert.ToDouble(reader["R_Amt"].ToString());

                    // This query runs once per outer row. It reads every vouchers line for this Id
                    // and entry type, with the account name, the city aliased as Address, and the
                    // mobile. It is left-joined to GR reference_details grouped by RD_Id, where
                    // GROUP_CONCAT joins the RD_ChqNo and RD_Drawnon values into LRno and
                    // Transport. Only Id filters it, so each outer row reads the same lines.
                    cn = objCmp.ConnectForReader(1);
                    query = "select * from ( ";
                    query += "select V.*,  AM.AM_AccName AccName,  AD.AD_City Address,AD.AD_CtMob1 from vouchers V ,account_master AM ,account_detail AD ";
                    query += " where  V.V_AccID = AM.Am_AccId  and V.V_AccID = AD.AD_AccId ";

                    query += " and V.V_Id = " + Id + " and V.V_EntryType  = @RFlag";
                    query += " ) A left join ";
                    query += " (select Group_concat(RD_ChqNo) LRno,Group_concat(RD_Drawnon) Transport,RD_Id,RD_Date from reference_details where RD_Type = 'GR' Group by RD_Id ,RD_Type) B on B.RD_Id = A.V_Id ";

                    MySqlCommand cmd5 = new MySqlCommand(query, cn);
                    cmd5.Parameters.AddWithValue("@RFlag", RFlag);
                    reader5 = cmd5.ExecuteReader();

                    // V_SrNo picks what each line fills. Serial 9 fills the header fields, 1 to 8
                    // fill Acc1 to Acc8, 10 sets Acc9Id and Acc9Name, and 11 sets Acc10Id and puts
                    // its account name into Extra3. Any other serial is ignored, and a non-numeric
                    // serial makes int.Parse throw.
                    while (reader5.Read())
                    {
                        int Sr = int.Parse(reader5["V_SrNo"].ToString());

                        // The serial 9 line replaces the CustName taken from the first query. It
                        // stores V_GSTRate in Amt__RD_Amt and uses V_Amt both for the amount in
                        // words and for SuppAmt__R_SuppAmt.
                        if (Sr == 9)
                        {
                            RPTv.Acc9Id__R_Acc9Id = Convert.ToInt64(reader5["V_AccId"].ToString());
                            RPTv.CustName__R_CustName = reader5["AccName"].ToString();
                            RPTv.Amt__RD_Amt = Convert.ToDouble(reader5["V_GSTRate"].ToString());
                            double WorldAmt = Convert.ToDouble(reader5["V_Amt"].ToString());
                            // Fallback address used only when the text is empty: "mobile-city"
                            // when a mobile exists, otherwise just the city.
                            if (RPTv.CustAdd__R_CustAdd == "")
                            {
                                RPTv.CustAdd__R_CustAdd = reader5["AD_CtMob1"].ToString();
                                if(RPTv.CustAdd__R_CustAdd.Length > 0)
                                {
                                    RPTv.CustAdd__R_CustAdd = RPTv.CustAdd__R_CustAdd + "-" + reader5["Address"].ToString();
                                }
                                else
                                {
                                    RPTv.CustAdd__R_CustAdd = reader5["Address"].ToString();
                                }
                            }

                            Weldano.AmiGridView GE = new Weldano.AmiGridView();
                            // The words come from CurrencyToWord for V_Amt with an empty second
                            // argument, and the suffix " only /-" is appended.
                            string Word = Weldano.AmiGridView.CurrencyToWord(WorldAmt, "");
                            RPTv.AmountInWords__R_AmountInWords = Word + " only /-";
                            RPTv.SuppAmt__R_SuppAmt = WorldAmt;
                            RPTv.Remarks__R_Remarks = reader5["V_Remarks"].ToString();
                            // LRno, Transport and RD_Date are DBNull when no GR detail matched the
                            // left join. The earlier values are then kept.
                            if (reader5["LRno"] != null && reader5["LRno"].ToString() != "")
                            {
                                RPTv.Extra1__R_Extra1 = reader5["LRno"].ToString();
                            }

                            if (reader5["Transport"] != null && reader5["Transport"].ToString() != "")
                            {
                                RPTv.Extra2__R_Extra2 = reader5["Transport"].ToString();
                            }
                            // This line's V_Extra3 replaces the value read in the first query only
                            // when it is non-empty.
                            if (reader5["V_Extra3"] != null && reader5["V_Extra3"].ToString() != "")
                            {
                                RPTv.Extra3__R_Extra3 = reader5["V_Extra3"].ToString();
                            }

                            if (reader5["RD_Date"] != null && reader5["RD_Date"].ToString() != "")
                            {
                                RPTv.Date__RD_Date = Convert.ToDateTime(reader5["RD_Date"].ToString());
                            }
                        }
                        else if (Sr == 1)
                        {
                            RPTv.Acc1Id__R_Acc1Id = Convert.ToInt64(reader5["V_AccId"].ToString());
                            RPTv.Acc1Name__R_Acc1Name = reader5["AccName"].ToString();
                        }
                        else if (Sr == 2)
                        {
                            RPTv.Acc2Id__R_Acc2Id = Convert.ToInt64(reader5["V_AccId"].ToString());
                            RPTv.Acc2Name__R_Acc2Name = reader5["AccName"].ToString();
                        }
                        else if (Sr == 3)
                        {
                            RPTv.Acc3Id__R_Acc3Id = Convert.ToInt64(reader5["V_AccId"].ToString());
                            RPTv.Acc3Name__R_Acc3Name = reader5["AccName"].ToString();
                        }
                        else if (Sr == 4)
                        {
                            RPTv.Acc4Id__R_Acc4Id = Convert.ToInt64(reader5["V_AccId"].ToString());
                            RPTv.Acc4Name__R_Acc4Name = reader5["AccName"].ToString();
                        }
                        else if (Sr == 5)
                        {
                            RPTv.Acc5Id__R_Acc5Id = Convert.ToInt64(reader5["V_AccId"].ToString());
                            RPTv.Acc5Name__R_Acc5Name = reader5["AccName"].ToString();
                        }
                        else if (Sr == 6)
                        {
                            RPTv.Acc6Id__R_Acc6Id = Convert.ToInt64(reader5["V_AccId"].ToString());
                            RPTv.Acc6Name__R_Acc6Name = reader5["AccName"].ToString();
                        }
                        else if (Sr == 7)
                        {
                            RPTv.Acc7Id__R_Acc7Id = Convert.ToInt64(reader5["V_AccId"].ToString());
                            RPTv.Acc7Name__R_Acc7Name = reader5["AccName"].ToString();
                        }
                        else if (Sr == 8)
                        {
                            RPTv.Acc8Id__R_Acc8Id = Convert.ToInt64(reader5["V_AccId"].ToString());
                            RPTv.Acc8Name__R_Acc8Name = reader5["AccName"].ToString();
                        }
                        else if (Sr == 10)
                        {
                            RPTv.Acc9Id__R_Acc9Id = Convert.ToInt64(reader5["V_AccId"].ToString());
                            RPTv.Acc9Name__R_Acc9Name = reader5["AccName"].ToString();
                        }
                        else if (Sr == 11)
                        {
                            RPTv.Acc10Id = Convert.ToInt64(reader5["V_AccId"].ToString());
                            RPTv.Extra3__R_Extra3 = reader5["AccName"].ToString();
                        }
                    }

                    reader5.Close();

                    // Reads the transaction amounts for this Id, restricted to the current row's
                    // RefId and to type RFlag.
                    cn = objCmp.ConnectForReader(1);
                    query = "Select * from reference_transaction where R_Id=" + Id;
                    query += " And R_RefId=" + RPTv.RefIdR__R_RefId + " and R_Type=@RFlag";

                    MySqlCommand cmd1 = new MySqlCommand(query, cn);
                    cmd1.Parameters.AddWithValue("@RFlag", RFlag);
                    reader1 = cmd1.ExecuteReader();

                    // Each transaction's account is compared against the slots in order, Acc1 to
                    // Acc9 then Acc10, and only the first match receives R_Amt. If two slots hold
                    // the same account, only the earlier slot gets the amount. A later transaction
                    // for the same account overwrites the earlier amount.
                    while (reader1.Read())
                    {
                        ABM6_reference.referenceT RT = new ABM6_reference.referenceT(objCmp, oGlobal);
                        // Convert.ToInt32 throws OverflowException for account ids above
                        // Int32.MaxValue, even though the slot ids it is compared with are Int64.
                        RT.AccId__R_AccId = Convert.ToInt32(reader1["R_AccId"].ToString());

                        if (RT.AccId__R_AccId == RPTv.Acc1Id__R_Acc1Id)
                        {
                            RPTv.Acc1Amt__R_Acc1Amt = Convert.ToDouble(reader1["R_Amt"].ToString());
                        }
                        else if (RT.AccId__R_AccId == RPTv.Acc2Id__R_Acc2Id)
                        {
                            RPTv.Acc2Amt__R_Acc2Amt = Convert.ToDouble(reader1["R_Amt"].ToString());
                        }
                        else if (RT.AccId__R_AccId == RPTv.Acc3Id__R_Acc3Id)
                        {
                            RPTv.Acc3Amt__R_Acc3Amt = Convert.ToDouble(reader1["R_Amt"].ToString());
                        }
                        else if (RT.AccId__R_AccId == RPTv.Acc4Id__R_Acc4Id)
                        {
                            RPTv.Acc4Amt__R_Acc4Amt = Convert.ToDouble(reader1["R_Amt"].ToString());
                        }
                        else if (RT.AccId__R_AccId == RPTv.Acc5Id__R_Acc5Id)
                        {
                            RPTv.Acc5Amt__R_Acc5Amt = Convert.ToDouble(reader1["R_Amt"].ToString());
                        }
                        else if (RT.AccId__R_AccId == RPTv.Acc6Id__R_Acc6Id)
                        {
                            RPTv.Acc6Amt__R_Acc6Amt = Convert.ToDouble(reader1["R_Amt"].ToString());
                        }
                        else if (RT.AccId__R_AccId == RPTv.Acc7Id__R_Acc7Id)
                        {
                            RPTv.Acc7Amt__R_Acc7Amt = Convert.ToDouble(reader1["R_Amt"].ToString());
                        }
                        else if (RT.AccId__R_AccId == RPTv.Acc8Id__R_Acc8Id)
                        {
                            RPTv.Acc8Amt__R_Acc8Amt = Convert.ToDouble(reader1["R_Amt"].ToString());
                        }
                        else if (RT.AccId__R_AccId == RPTv.Acc9Id__R_Acc9Id)
                        {
                            RPTv.Acc9Amt__R_Acc9Amt = Convert.ToDouble(reader1["R_Amt"].ToString());
                        }
                        else if (RT.AccId__R_AccId == RPTv.Acc10Id)
                        {
                            RPTv.Amt__RT_Amt = Convert.ToDouble(reader1["R_Amt"].ToString());
                        }

                    }

                    reader1.Close();

                    // A row is added only after both inner readers have finished, so every slot
                    // and amount is already filled.
                    RE.Add(RPTv);
                }

                reader.Close();

                // Saving happens only once, after the outer reader is closed and every row is
                // built. An exception at any earlier step means nothing from this call is saved.
                SaveIntoRptvouchersCtr(RE, WithAdd);

                int I = 0;

                InsertData_FromReferenceDetails_To_rpt_vouchers(Id, RFlag, ref I);
                if (I > 0)
                {
                    cn = objCmp.ConnectForReader(0);
                    // Sets RD_Type to RFlag on every rpt_vouchers row with this R_Id, replacing
                    // the empty string each built row was given.
                    MySqlCommand cmd2 = new MySqlCommand("Update rpt_vouchers Set RD_Type=@RFlag where R_Id=" + Id, cn);
                    cmd2.Parameters.AddWithValue("@RFlag", RFlag);
                    cmd2.ExecuteNonQuery();
                }


            }
            catch (Exception ex)
            {
                // Readers are closed innermost first. The exception is not rethrown, so the caller
                // gets no signal that the insert failed, apart from the message box and the log
                // entry.
                if (reader1 != null && !reader1.IsClosed) reader1.Close();
                if (reader5 != null && !reader5.IsClosed) reader5.Close();
                if (reader != null && !reader.IsClosed) reader.Close();
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }




    }
}
