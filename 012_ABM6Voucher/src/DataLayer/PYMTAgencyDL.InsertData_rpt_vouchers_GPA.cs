/*
 * Builds the printable rows for one payment voucher and saves them. An outer query returns one row
 * per reference line of the voucher, joined to both accounts, their main parties, the referenced
 * invoice and the voucher's serial-9 line. For each row it creates an RPTvouchers object and fills
 * it in two further steps. A second query reads every voucher line of the same Id to fill account
 * slots by serial number and to add L/R numbers and transport from reference_details. A third
 * query reads reference_transaction and puts amounts into the slots whose account ids match. The
 * list is handed to SaveIntoRptvouchersCtr, then InsertData_FromReferenceDetails_To_rpt_vouchers
 * runs, and any exception is shown and logged instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LorraTor;
using MySql.Data.MySqlClient;

namespace ABM6_Voucher.DataLayer
{
    public partial class PYMTAgencyDL
    {
        /// <summary>
        /// Id is matched against R.R_Id, V.V_Id, reference_transaction.R_Id and rpt_vouchers.R_Id.
        /// RFlag is matched against R.R_Type and V.V_EntryType and may be written to RD_Type.
        /// WithAdd is copied into every row's Visible field and passed on to the save call.
        /// </summary>
        public void InsertData_rpt_vouchers_GPA(long Id, string RFlag, char WithAdd)
        {
            // The readers are declared outside the try so the catch block can close whichever of
            // them is still open.
            MySqlDataReader reader = null;
            MySqlDataReader reader1 = null;
            try
            {
                // Collects one object per outer result row; all of them are saved in a single call
                // after the loop.
                List<Defination.RPTvouchers> objLinqRptList = new List<Defination.RPTvouchers>();
                string strSQL = "";

                // The outer reader stays open while the inner queries run, so those queries ask
                // ConnectForReader for index 1 instead of 0.
                cn = objCmp.ConnectForReader(0);

                // The joins are inner joins, so a reference line is dropped if any joined record
                // is missing: account, account detail, main party, referenced document (R_RefId
                // and R_RefType) or a PYMT voucher line with serial 9. Results are ordered by
                // invoice date, then invoice number.
                strSQL = "Select R.*,V.V_EntryDate ,V.V_Extra3, AM1.AM_AccName AccName,AM2.AM_AccName Acc2Name, R1.R_Date InvDate ,R1.R_No Invno,";
                strSQL += " R1.R_Amt InvAmt,AD1.AD_PartyId MainCustId,AMC.Am_AccNAme MainCust,AD2.AD_PartyId MaiSuppId,AD2.AD_City SuppCity,AD1.AD_City CustCity,AMS.Am_AccName MainSupp,AD1.AD_PrintingAddress AccAdd, AD2.AD_PrintingAddress Acc2Add";
                strSQL += " ,AD1.AD_CtMob1 AccMob,AD2.AD_CtMob1 Acc2Mob,AD1.AD_Comm SuppComm";
                strSQL += " from reference R ,account_master AM1 ,account_master AM2,  account_detail AD1,account_master AMC,account_detail AD2,account_master AMS,  reference R1,vouchers V";
                strSQL += " where R.R_AccId = AM1.AM_AccId and AD1.AD_AccId = R.R_AccID  and AD1.AD_PartyId = AMC.Am_AccID and AD2.AD_AccId = R.R_Acc2ID  ";
                strSQL += " and AD2.AD_PartyId = AMS.Am_AccID and R.R_Acc2Id = Am2.Am_AccId and R1.R_Id = R.R_RefId and R1.R_Type = R.R_RefType ";
                strSQL += " and V.V_EntryType = 'PYMT' and V.V_SrNo = 9 and V.V_Id = R.R_Id ";
                strSQL += " and R.R_Id = " + Id + "  and R.R_Type = @RFlag Order by R1.R_Date ,R1.R_No ";

                MySqlCommand cmd = new MySqlCommand(strSQL, cn);
                cmd.Parameters.AddWithValue("@RFlag", RFlag);
                reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    Defination.RPTvouchers objDef = new Defination.RPTvouchers(objCmp, oGlobal);
                    objDef.Visible__R_Visible = WithAdd;

                    // A NULL column turns into an empty string here, so Convert.ToInt64 throws;
                    // the catch then ends the whole method and nothing is saved.
                    objDef.Id__R_Id = Convert.ToInt64(reader["R_Id"].ToString());
                    objDef.TypeR__R_Type = reader["R_Type"].ToString();
                    // The machine id comes from the global object, not from the query, so every
                    // row is tagged with the current machine.
                    objDef.MacId__R_MacId = oGlobal.MacId;
                    objDef.RefIdR__R_RefId = Convert.ToInt64(reader["R_RefId"].ToString());
                    objDef.RefTypeR__R_RefType = reader["R_RefType"].ToString();
                    objDef.VoucherNo__R_VoucherNo = reader["R_No"].ToString();

                    // A NULL date arrives as DBNull, whose text is empty, so the date is simply
                    // left unset rather than failing to convert.
                    if (reader["V_EntryDate"] != null && reader["V_EntryDate"].ToString() != "")
                    {
                        objDef.Date__R_Date = Convert.ToDateTime(reader["V_EntryDate"].ToString());
                    }

                    objDef.CustId__R_CustId = Convert.ToInt64(reader["R_AccId"].ToString());
                    objDef.SuppId__R_SuppId = Convert.ToInt64(reader["R_Acc2Id"].ToString());
                    objDef.CustName__R_CustName = reader["AccName"].ToString();
                    objDef.SuppName__R_SuppName = reader["Acc2Name"].ToString();
                    objDef.Cust2Id__R_Cust2Id = Convert.ToInt64(reader["MainCustId"].ToString());
                    objDef.Supp2Id__R_Supp2Id = Convert.ToInt64(reader["MaiSuppId"].ToString());
                    objDef.Cust2Name__R_Cust2Name = reader["MainCust"].ToString();
                    objDef.Supp2Name__R_Supp2Name = reader["MainSupp"].ToString();

                    objDef.CustAdd__R_CustAdd = reader["AccAdd"].ToString();
                    // The mobile number is added on a new line after the printing address, so a
                    // row with an empty address still holds at least the line break.
                    objDef.CustAdd__R_CustAdd = objDef.CustAdd__R_CustAdd + Environment.NewLine + reader["AccMob"].ToString();
                    // The customer's city is kept in the CustAmtSign field, and the supplier's
                    // city in SuppAmtSign below.
                    objDef.CustAmtSign__R_CustAmtSign = reader["CustCity"].ToString();

                    objDef.SuppAdd__R_SuppAdd = reader["Acc2Add"].ToString();
                    objDef.SuppAdd__R_SuppAdd = objDef.SuppAdd__R_SuppAdd + Environment.NewLine + reader["Acc2Mob"].ToString();
                    objDef.SuppAmtSign__R_SuppAmtSign = reader["SuppCity"].ToString();


                    objDef.Visible__R_Visible = WithAdd;

                    // SuppComm is AD1.AD_Comm, which belongs to the detail of R_AccId, and it
                    // fills CustAmt; when it is NULL, CustAmt keeps its default.
                    if (reader["SuppComm"] != null && reader["SuppComm"].ToString() != "")
                    {
                        objDef.CustAmt__R_CustAmt = Convert.ToDouble(reader["SuppComm"].ToString()); // don't change
                    }

                    objDef.InvNo__R_InvNo = reader["Invno"].ToString(); 
                    if (reader["InvDate"] != null && reader["InvDate"].ToString() != "")
                    {
                        objDef.InvDate__R_InvDate = Convert.ToDateTime(reader["InvDate"].ToString()); 
                    }
                    // Unlike the dates, the invoice amount is converted without a check, so a NULL
                    // R1.R_Amt throws.
                    objDef.InvAmt__R_InvAmt = Convert.ToDouble(reader["InvAmt"].ToString());
                    objDef.Type__RD_Type = "";

                    objDef.Extra3__R_Extra3 = reader["V_Extra3"].ToString();


                    // Getting amount received against Reference Id
                    ABM6_reference.referenceM objReference = new ABM6_reference.referenceM(objCmp,oGlobal);
                    // The amount already received against the referenced document is looked up
                    // with the current Id, an empty string and 0 as the remaining arguments.
                    objDef.RcvdAmt__R_RcvdAmt = objReference.GetAmtRcvd_Edit(objDef.RefIdR__R_RefId, objDef.RefTypeR__R_RefType.ToString(), Id, "", 0);

                    // Example: an invoice of 10000 with 6000 received gives a pending amount of
                    // 4000.
                    objDef.PendingAmt__R_PendingAmt = objDef.InvAmt__R_InvAmt - objDef.RcvdAmt__R_RcvdAmt;



                    // R_Amt of the reference line is the amount this voucher applies to the
                    // invoice.
                    objDef.Amount__R_Amount = Convert.ToDouble(reader["R_Amt"].ToString());

                    // Adding L/R No and Transport

                    cn = objCmp.ConnectForReader(1);
                    // The left side lists every line of voucher Id with entry type RFlag, with
                    // account name, city (as Address) and mobile. The left join adds, per voucher,
                    // the GR rows of reference_details, combined by GROUP_CONCAT into
                    // comma-separated LRno and Transport lists. Voucher lines with no GR rows
                    // still appear, with NULLs in those columns.
                    strSQL = "select * from ( ";
                    strSQL += "select V.*,  AM.AM_AccName AccName,  AD.AD_City Address,AD.AD_CtMob1 from vouchers V ,account_master AM ,account_detail AD ";
                    strSQL += " where  V.V_AccID = AM.Am_AccId  and V.V_AccID = AD.AD_AccId  and V.V_Id = " + Id + "" ;
                    strSQL += " and V.V_EntryType  = @RFlag";
                    strSQL += " ) A left join ";
                    strSQL += " (select Group_concat(RD_ChqNo) LRno,Group_concat(RD_Drawnon) Transport,RD_Id,RD_Date from reference_details where RD_Type = 'GR' Group by RD_Id ,RD_Type) B on B.RD_Id = A.V_Id ";
                    MySqlCommand cmd1 = new MySqlCommand(strSQL, cn);
                    cmd1.Parameters.AddWithValue("@RFlag", RFlag);
                    reader1 = cmd1.ExecuteReader();

                    while (reader1.Read())
                    {
                        // V_SrNo picks the slot to fill. Serial 9 is handled in its own block;
                        // serials 1 to 8, 10 and 11 go through the else-if chain below.
                        int Acc = int.Parse(reader1["V_SrNo"].ToString());

                        if (Acc == 9)
                        {
                            objDef.Acc9Id__R_Acc9Id = Convert.ToInt64(reader1["V_AccId"].ToString());
                            // For the serial-9 line, the account name from this query replaces the
                            // CustName set from AM1 earlier.
                            objDef.CustName__R_CustName = reader1["AccName"].ToString();
                            // The serial-9 line's GST rate is stored in Amt__RD_Amt.
                            objDef.Amt__RD_Amt = Convert.ToDouble(reader1["V_GSTRate"].ToString());

                            double a = Convert.ToDouble(reader1["V_Amt"].ToString());

                            if (objDef.CustAdd__R_CustAdd == "")
                            {
                                objDef.CustAdd__R_CustAdd = reader1["AD_CtMob1"].ToString();
                                if (objDef.CustAdd__R_CustAdd.Length > 0)
                                {
                                    objDef.CustAdd__R_CustAdd = objDef.CustAdd__R_CustAdd + "-" + reader1["Address"].ToString();
                                }
                                else
                                {
                                    objDef.CustAdd__R_CustAdd = reader1["Address"].ToString();
                                }
                            }
                            Weldano.AmiGridView oAmi = new Weldano.AmiGridView();
                            // The serial-9 line's V_Amt is spelled out in words with " only /-"
                            // appended, and the same number is stored as SuppAmt.
                            string sInWords = Weldano.AmiGridView.CurrencyToWord(a, "");
                            objDef.AmountInWords__R_AmountInWords = sInWords + " only /-";
                            objDef.SuppAmt__R_SuppAmt = a;

                            
                            objDef.Remarks__R_Remarks = reader1["V_Remarks"].ToString();
                            // L/R numbers, transport, Extra3 and the GR date are only assigned
                            // when non-empty, so an empty column keeps the earlier value.
                            if (reader1["LRno"] != null && reader1["LRno"].ToString() != "")
                            {
                                objDef.Extra1__R_Extra1 = reader1["LRno"].ToString(); //L R No
                            }
                            if (reader1["Transport"] != null && reader1["Transport"].ToString() != "")
                            {
                                objDef.Extra2__R_Extra2 = reader1["Transport"].ToString(); // Conveyed
                            }
                            if (reader1["V_Extra3"] != null && reader1["V_Extra3"].ToString() != "")
                            {
                                objDef.Extra3__R_Extra3 = reader1["V_Extra3"].ToString();
                            }
                            if (reader1["RD_Date"] != null && reader1["RD_Date"].ToString() != "")
                            {
                               objDef.Date__RD_Date = Convert.ToDateTime(reader1["RD_Date"].ToString());
                            }
                        }

                        // Each serial from 1 to 8 fills the matching AccN id and name; these ids
                        // are later used to route the reference_transaction amounts.
                        if (Acc == 1)
                        {
                            objDef.Acc1Id__R_Acc1Id = Convert.ToInt64(reader1["V_AccId"].ToString());
                            objDef.Acc1Name__R_Acc1Name = reader1["AccName"].ToString();
                        }
                        else if (Acc == 2)
                        {
                            objDef.Acc2Id__R_Acc2Id = Convert.ToInt64(reader1["V_AccId"].ToString());
                            objDef.Acc2Name__R_Acc2Name = reader1["AccName"].ToString();
                        }
                        else if (Acc == 3)
                        {
                            objDef.Acc3Id__R_Acc3Id = Convert.ToInt64(reader1["V_AccId"].ToString());
                            objDef.Acc3Name__R_Acc3Name = reader1["AccName"].ToString();
                        }
                        else if (Acc == 4)
                        {
                            objDef.Acc4Id__R_Acc4Id = Convert.ToInt64(reader1["V_AccId"].ToString());
                            objDef.Acc4Name__R_Acc4Name = reader1["AccName"].ToString();
                        }
                        else if (Acc == 5)
                        {
                            objDef.Acc5Id__R_Acc5Id = Convert.ToInt64(reader1["V_AccId"].ToString());
                            objDef.Acc5Name__R_Acc5Name = reader1["AccName"].ToString();
                        }
                        else if (Acc == 6)
                        {
                            objDef.Acc6Id__R_Acc6Id = Convert.ToInt64(reader1["V_AccId"].ToString());
                            objDef.Acc6Name__R_Acc6Name = reader1["AccName"].ToString();
                        }
                        else if (Acc == 7)
                        {
                            objDef.Acc7Id__R_Acc7Id = Convert.ToInt64(reader1["V_AccId"].ToString());
                            objDef.Acc7Name__R_Acc7Name = reader1["AccName"].ToString();
                        }
                        else if (Acc == 8)
                        {
                            objDef.Acc8Id__R_Acc8Id = Convert.ToInt64(reader1["V_AccId"].ToString());
                            objDef.Acc8Name__R_Acc8Name = reader1["AccName"].ToString();
                        }
                        else if (Acc == 10)
                        {
                            // Serial 10 writes into the Acc9 slot, the same id field that serial 9
                            // sets. The value that remains comes from whichever of the two rows is
                            // read last, and the query has no ORDER BY.
                            objDef.Acc9Id__R_Acc9Id = Convert.ToInt64(reader1["V_AccId"].ToString());
                            objDef.Acc9Name__R_Acc9Name = reader1["AccName"].ToString();
                        }
                        else if (Acc == 11)
                        {
                            // Serial 11 fills Acc10Id and puts its account name into Extra3,
                            // replacing any Extra3 set earlier.
                            objDef.Acc10Id = Convert.ToInt64(reader1["V_AccId"].ToString());
                            objDef.Extra3__R_Extra3 = reader1["AccName"].ToString();
                        }
                    }
                    // Closed here, before the next query for the same row opens another reader.
                    reader1.Close();




                    // Feeding Against Details

                    cn = objCmp.ConnectForReader(1);
                    // Only transactions for this voucher, this row's referenced document and type
                    // RFlag are read.
                    strSQL = "Select * from reference_transaction where R_Id=" + Id;
                    strSQL += " And R_RefId=" + objDef.RefIdR__R_RefId + " and R_Type=@RFlag";
                    MySqlCommand AGcmd = new MySqlCommand(strSQL, cn);
                    AGcmd.Parameters.AddWithValue("@RFlag", RFlag);
                    MySqlDataReader AGreader = AGcmd.ExecuteReader();
                    while (AGreader.Read())
                    {
                        ABM6_reference.referenceT objRefT = new ABM6_reference.referenceT(objCmp,oGlobal);
                        // The account id is compared with the slots in order, and the first match
                        // takes R_Amt. An account that matches no slot is ignored, and a repeated
                        // account keeps the last amount read. Ids beyond the int range make
                        // Convert.ToInt32 throw.
                        objRefT.AccId__R_AccId = Convert.ToInt32(AGreader["R_AccId"].ToString());
                        if (objRefT.AccId__R_AccId == objDef.Acc1Id__R_Acc1Id)
                        {
                            objDef.Acc1Amt__R_Acc1Amt = Convert.ToDouble(AGreader["R_Amt"].ToString());
                        }
                        else if (objRefT.AccId__R_AccId == objDef.Acc2Id__R_Acc2Id)
                        {
                            objDef.Acc2Amt__R_Acc2Amt = Convert.ToDouble(AGreader["R_Amt"].ToString());
                        }
                        else if (objRefT.AccId__R_AccId == objDef.Acc3Id__R_Acc3Id)
                        {
                            objDef.Acc3Amt__R_Acc3Amt = Convert.ToDouble(AGreader["R_Amt"].ToString());
                        }
                        else if (objRefT.AccId__R_AccId == objDef.Acc4Id__R_Acc4Id)
                        {
                            objDef.Acc4Amt__R_Acc4Amt = Convert.ToDouble(AGreader["R_Amt"].ToString());
                        }
                        else if (objRefT.AccId__R_AccId == objDef.Acc5Id__R_Acc5Id)
                        {
                            objDef.Acc5Amt__R_Acc5Amt = Convert.ToDouble(AGreader["R_Amt"].ToString());
                        }
                        else if (objRefT.AccId__R_AccId == objDef.Acc6Id__R_Acc6Id)
                        {
                            objDef.Acc6Amt__R_Acc6Amt = Convert.ToDouble(AGreader["R_Amt"].ToString());
                        }
                        else if (objRefT.AccId__R_AccId == objDef.Acc7Id__R_Acc7Id)
                        {
                            objDef.Acc7Amt__R_Acc7Amt = Convert.ToDouble(AGreader["R_Amt"].ToString());
                        }
                        else if (objRefT.AccId__R_AccId == objDef.Acc8Id__R_Acc8Id)
                        {
                            objDef.Acc8Amt__R_Acc8Amt = Convert.ToDouble(AGreader["R_Amt"].ToString());
                        }
                        else if (objRefT.AccId__R_AccId == objDef.Acc9Id__R_Acc9Id)
                        {
                            objDef.Acc9Amt__R_Acc9Amt = Convert.ToDouble(AGreader["R_Amt"].ToString());
                        }
                        else if (objRefT.AccId__R_AccId == objDef.Acc10Id)
                        {
                            // A match on the serial-11 account goes to Amt__RT_Amt instead of an
                            // AccN amount.
                            objDef.Amt__RT_Amt = Convert.ToDouble(AGreader["R_Amt"].ToString());
                        }
                    }


                    // Each outer row opens and closes its own transaction reader.
                    AGreader.Close();

                    // The row is added only after all three queries have filled it.
                    objLinqRptList.Add(objDef);

                }
                reader.Close();



                // Runs even when the outer query returned no rows, in which case an empty list is
                // passed.
                SaveIntoRptvouchersCtr(objLinqRptList, WithAdd);


                //Below table reference_details has transportation and lr number
                int chk=0;
                // The callee sets chk through the ref argument; it starts at 0, so the update
                // below runs only if the callee raises it.
                InsertData_FromReferenceDetails_To_rpt_vouchers(Id, RFlag, ref chk);
 
                // When chk is positive, every rpt_vouchers row for this Id gets RD_Type = RFlag,
                // replacing the empty RD_Type given to each row above.
                if(chk >0)
                {
                cn = objCmp.ConnectForReader(0);                               
                MySqlCommand cmmm = new MySqlCommand("Update rpt_vouchers Set RD_Type=@RFlag where R_Id=" + Id + "", cn);
                cmmm.Parameters.AddWithValue("@RFlag", RFlag);
                cmmm.ExecuteNonQuery();
                }

            }
            catch (Exception ex)
            {
                // Closes any reader still open so its connection can be reused after the error.
                if (reader1 != null && !reader1.IsClosed) reader1.Close();
                if (reader != null && !reader.IsClosed) reader.Close();
                // Example message: "Err ~ PYMTAgencyDL ~  InsertData_rpt_vouchers_GPA()  :
                // <message> Source : <source>".
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // The error is shown to the user and then written to the exception log. It is not
                // rethrown, so the caller cannot tell that the rows were not saved.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
