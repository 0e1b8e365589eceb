/*
 * Builds the rows of the rpt_vouchers report table for one receipt-agency entry, identified by an
 * id and a type flag. InsertData_rpt_vouchers reads each reference line of the entry with its
 * account and party names and the referenced invoice. It fills numbered account slots from the
 * entry's voucher lines and matches transaction amounts to those slots. SaveIntoRptvouchersCtr
 * then saves the rows, pads them with blank rows up to the next multiple of a page size read from
 * the company INI file, and records the final count in RT_MaxSrNo. The entry's reference_details
 * rows are then saved as further report rows, and RD_Type is stamped on every row of the entry if
 * any were found; each method shows and logs its errors instead of throwing, so the caller carries
 * on after a failed step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Weldano;
using System.Windows.Forms;
using System.Reflection;
using ABM6_Voucher.Defination;
using System.Data.Sql;
using LorraTor;
using System.Data.SqlClient;
using ClassLibrary1;

using ABM6_reference;
using MySql.Data.MySqlClient;
using ABM6_Item.Defination;



namespace ABM6_Voucher.DataLayer
{
    public partial class ReceiptAgencyDL
    {
        /// <summary>
        /// Entry point of the report build. Id is matched against R_Id, V_Id and RD_Id, and RFlag
        /// against R_Type, V_EntryType and RD_Type, so all three sources must share the same id and
        /// flag for one entry. WithAdd goes into each row's visible flag and is passed on to the
        /// padding step. Rows are written in a fixed order: voucher rows with padding, then
        /// reference detail rows, then the RD_Type update.
        /// </summary>
        public void InsertData_rpt_vouchers(Int64 Id, String RFlag, char WithAdd)
        {

            try
            {
                // Collects one report row per reference line; nothing is written until the whole
                // reader loop finishes, so a failure inside the loop saves nothing.
                List<RPTvouchers> LstrptVch = new List<RPTvouchers>();
                String SQL = "";
                
                cn = objCmp.ConnectForReader(0);
                
                // Joins the reference line R to the names of its two accounts, to the party of
                // each account through account_detail, and to the referenced document R1 found by
                // R_RefId and R_RefType. These are inner joins, so a line whose account has no
                // account_detail row or whose referenced document is missing produces no report
                // row.
                SQL = "Select R.* , AM1.AM_AccName AccName,AM2.AM_AccName Acc2Name, R1.R_Date InvDate ,R1.R_No Invno,";
                SQL += " R1.R_Amt InvAmt,AD1.AD_PartyId MainCustId,AMC.Am_AccNAme MainCust,AD2.AD_PartyId MaiSuppId,AD2.AD_City SuppCity,AMS.Am_AccName MainSupp";
                SQL += " from reference R ,account_master AM1 ,account_master AM2,  account_detail AD1,account_master AMC,account_detail AD2,account_master AMS,  reference R1";
                SQL += " where R.R_AccId = AM1.AM_AccId and AD1.AD_AccId = R.R_AccID  and AD1.AD_PartyId = AMC.Am_AccID and AD2.AD_AccId = R.R_Acc2ID  ";
                SQL += " and AD2.AD_PartyId = AMS.Am_AccID and R.R_Acc2Id = Am2.Am_AccId and R1.R_Id = R.R_RefId and R1.R_Type = R.R_RefType ";

                // Rows come out ordered by the referenced document's date and number, and this is
                // the serial order assigned later in SaveIntoRptvouchersCtr.
                SQL += " and R.R_Id = " + Id + "  and R.R_Type = @RFlag Order by R1.R_Date ,R1.R_No ";
                
                MySqlCommand cmd = new MySqlCommand(SQL, cn);
                cmd.Parameters.AddWithValue("@RFlag", RFlag);
                MySqlDataReader dt = cmd.ExecuteReader();
                while (dt.Read())
                {
                    RPTvouchers RptVch = new RPTvouchers(objCmp,oGlobal);

                    RptVch.Visible__R_Visible = WithAdd;

                    // DBNull turns into an empty string through ToString, which Convert.ToInt64
                    // rejects with a FormatException; the catch at the end then stops the whole
                    // method before any row is saved.
                    RptVch.Id__R_Id = Convert.ToInt64(dt["R_Id"].ToString());
                    RptVch.TypeR__R_Type = Convert.ToString(dt["R_Type"].ToString());
                    // MacId comes from the global session, unlike the reference detail rows, which
                    // store 0.
                    RptVch.MacId__R_MacId = oGlobal.MacId;

                    RptVch.RefIdR__R_RefId = Convert.ToInt64(dt["R_RefId"].ToString());
                    RptVch.RefTypeR__R_RefType = Convert.ToString(dt["R_RefType"].ToString());
                    // R_No here is the reference line's own number; the referenced document's
                    // number arrives under the alias Invno.
                    RptVch.VoucherNo__R_VoucherNo = Convert.ToString(dt["R_No"].ToString());

                    // Dates are parsed only when the column holds text; otherwise the property
                    // keeps whatever value the RPTvouchers constructor gave it.
                    if (dt["R_Date"] != null && dt["R_Date"].ToString() != "")
                    {
                        RptVch.Date__R_Date = Convert.ToDateTime(dt["R_Date"].ToString());
                    }

                    RptVch.CustId__R_CustId = Convert.ToInt64(dt["R_AccId"].ToString());
                    RptVch.SuppId__R_SuppId = Convert.ToInt64(dt["R_Acc2Id"].ToString());


                    // CustName starts as the first account's name but is replaced below by the
                    // name on the voucher line with serial 9, when one exists.
                    RptVch.CustName__R_CustName = Convert.ToString(dt["AccName"].ToString());
                    RptVch.SuppName__R_SuppName = Convert.ToString(dt["Acc2Name"].ToString());

                    RptVch.Cust2Id__R_Cust2Id = Convert.ToInt64(dt["MainCustId"].ToString());
                    RptVch.Supp2Id__R_Supp2Id = Convert.ToInt64(dt["MaiSuppId"].ToString());

                    RptVch.Cust2Name__R_Cust2Name = Convert.ToString(dt["MainCust"].ToString());
                    RptVch.Supp2Name__R_Supp2Name = Convert.ToString(dt["MainSupp"].ToString());

                    RptVch.Visible__R_Visible = WithAdd;


                    RptVch.SuppAdd__R_SuppAdd = Convert.ToString(dt["SuppCity"].ToString());

                    RptVch.InvNo__R_InvNo = Convert.ToString(dt["Invno"].ToString());
                    if (dt["InvDate"] != null && dt["InvDate"].ToString() != "")
                    {
                        RptVch.InvDate__R_InvDate = Convert.ToDateTime(dt["InvDate"].ToString());
                    }
                    // InvAmt has no empty check, so a NULL invoice amount throws here just as the
                    // id columns do.
                    RptVch.InvAmt__R_InvAmt = Convert.ToDouble(dt["InvAmt"].ToString());

                    // RD_Type stays empty for voucher rows; it is filled for the whole entry only
                    // after reference details are found.
                    RptVch.Type__RD_Type = "";

                    // Extra3 starts as the line's remarks and may be overwritten by V_Extra3 of
                    // voucher serial 9 and then by the account name of serial 11, whichever the
                    // reader reaches last.
                    RptVch.Extra3__R_Extra3 = Convert.ToString(dt["R_Remarks"].ToString());



                    ABM6_reference.referenceM objRM1 = new ABM6_reference.referenceM(objCmp,oGlobal);

                    // The received amount comes from referenceM for the referenced document, with
                    // the current Id passed along. Pending is what remains: an invoice of 1000
                    // with 400 received leaves 600.
                    RptVch.RcvdAmt__R_RcvdAmt = objRM1.GetAmtRcvd_Edit(RptVch.RefIdR__R_RefId, RptVch.RefTypeR__R_RefType.ToString(), Id, "", 0);
                    RptVch.PendingAmt__R_PendingAmt = RptVch.InvAmt__R_InvAmt - RptVch.RcvdAmt__R_RcvdAmt;
                    // Amount is this reference line's own R_Amt, separate from the invoice total.
                    RptVch.Amount__R_Amount = Convert.ToDouble(dt["R_Amt"].ToString());


                    cn = objCmp.ConnectForReader(1);

                    // This query depends only on Id and RFlag, not on the current reference line,
                    // so every reference line of the entry gets the same slot data. It lists the
                    // entry's voucher lines with account name and city, left-joined to GR
                    // reference details grouped per id, with cheque and drawn-on values
                    // concatenated into LRno and Transport. The left join keeps voucher lines that
                    // have no GR details and leaves those two columns NULL.
                    SQL = "select * from ( ";
                    SQL += "select V.*,  AM.AM_AccName AccName,  AD.AD_City Address from vouchers V ,account_master AM ,account_detail AD ";
                    SQL += " where  V.V_AccID = AM.Am_AccId  and V.V_AccID = AD.AD_AccId ";
                    SQL += " and V.V_Id = " + Id + " and V.V_EntryType  = @RFlag";
                    SQL += " ) A left join ";
                    SQL += " (select Group_concat(RD_ChqNo) LRno,Group_concat(RD_Drawnon) Transport,RD_Id,RD_Date from reference_details where RD_Type = 'GR' Group by RD_Id ,RD_Type) B on B.RD_Id = A.V_Id ";
                
                    MySqlCommand cmd1 = new MySqlCommand(SQL, cn);
                    cmd1.Parameters.AddWithValue("@RFlag", RFlag);
                    MySqlDataReader dt1 = cmd1.ExecuteReader();

                    
                    while (dt1.Read())
                    {
                        // V_SrNo picks which slot of the report row the voucher line fills;
                        // int.Parse throws on an empty or non-numeric value, which ends the whole
                        // method.
                        int ACNo = int.Parse(dt1["V_SrNo"].ToString());

                        // Serial 9 is handled outside the chain below: it supplies the Acc9 id,
                        // the customer name and address, the amount and its words, remarks and the
                        // GR data. None of the later branches matches 9, so serial 9 never sets
                        // Acc9Name.
                        if (ACNo == 9)
                        {
                            RptVch.Acc9Id__R_Acc9Id = Convert.ToInt64(dt1["V_AccId"].ToString());
                            RptVch.CustName__R_CustName = Convert.ToString(dt1["AccName"].ToString());
                            Double Amt = Convert.ToDouble(dt1["V_Amt"].ToString());
                             RptVch.CustAdd__R_CustAdd = Convert.ToString(dt1["Address"].ToString());

                            Weldano.AmiGridView objAmiGrid = new Weldano.AmiGridView();
                            String AmtStr = Weldano.AmiGridView.CurrencyToWord(Amt, "");
                            
                            // The words returned for the amount get the suffix " only /-", and the
                            // same amount is also kept as SuppAmt.
                            RptVch.AmountInWords__R_AmountInWords = AmtStr + " only /-";
                            RptVch.SuppAmt__R_SuppAmt = Amt;
                            
                            RptVch.Remarks__R_Remarks = Convert.ToString(dt1["V_Remarks"].ToString());

                            // GR columns are copied only when non-empty, so a NULL from the left
                            // join leaves Extra1, Extra2 and the RD date at their earlier values.
                            if (dt1["LRno"] != null && dt1["LRno"].ToString() != "")
                            {
                                RptVch.Extra1__R_Extra1 = Convert.ToString(dt1["LRno"].ToString());
                            }

                            if (dt1["Transport"] != null && dt1["Transport"].ToString() != "")
                            {
                                RptVch.Extra2__R_Extra2 = Convert.ToString(dt1["Transport"].ToString());
                            }

                            if (dt1["V_Extra3"] != null && dt1["V_Extra3"].ToString() != "")
                            {
                                RptVch.Extra3__R_Extra3 = Convert.ToString(dt1["V_Extra3"].ToString());
                            }


                            if (dt1["RD_Date"] != null && dt1["RD_Date"].ToString() != "")
                            {
                                RptVch.Date__RD_Date = Convert.ToDateTime(dt1["RD_Date"].ToString());
                            }

                        }

                        // Serials 1 to 8 each fill their own id and name slot; serials outside 1
                        // to 11 are ignored.
                        if (ACNo == 1)
                        {
                            RptVch.Acc1Id__R_Acc1Id = Convert.ToInt64(dt1["V_AccId"].ToString());
                            RptVch.Acc1Name__R_Acc1Name = Convert.ToString(dt1["AccName"].ToString());
                        }

                        else if (ACNo == 2)
                        {
                            RptVch.Acc2Id__R_Acc2Id = Convert.ToInt64(dt1["V_AccId"].ToString());
                            RptVch.Acc2Name__R_Acc2Name = Convert.ToString(dt1["AccName"].ToString());
                        }

                        else if (ACNo == 3)
                        {
                            RptVch.Acc3Id__R_Acc3Id = Convert.ToInt64(dt1["V_AccId"].ToString());
                            RptVch.Acc3Name__R_Acc3Name = Convert.ToString(dt1["AccName"].ToString());
                        }

                        else if (ACNo == 4)
                        {
                            RptVch.Acc4Id__R_Acc4Id = Convert.ToInt64(dt1["V_AccId"].ToString());
                            RptVch.Acc4Name__R_Acc4Name = Convert.ToString(dt1["AccName"].ToString());
                        }


                        else if (ACNo == 5)
                        {
                            RptVch.Acc5Id__R_Acc5Id = Convert.ToInt64(dt1["V_AccId"].ToString());
                            RptVch.Acc5Name__R_Acc5Name = Convert.ToString(dt1["AccName"].ToString());
                        }

                        else if (ACNo == 6)
                        {
                            RptVch.Acc6Id__R_Acc6Id = Convert.ToInt64(dt1["V_AccId"].ToString());
                            RptVch.Acc6Name__R_Acc6Name = Convert.ToString(dt1["AccName"].ToString());
                        }

                        else if (ACNo == 7)
                        {
                            RptVch.Acc7Id__R_Acc7Id = Convert.ToInt64(dt1["V_AccId"].ToString());
                            RptVch.Acc7Name__R_Acc7Name = Convert.ToString(dt1["AccName"].ToString());
                        }

                        else if (ACNo == 8)
                        {
                            RptVch.Acc8Id__R_Acc8Id = Convert.ToInt64(dt1["V_AccId"].ToString());
                            RptVch.Acc8Name__R_Acc8Name = Convert.ToString(dt1["AccName"].ToString());
                        }

                        else if (ACNo == 10)
                        {
                            // Serial 10 writes into the Acc9 id and name, so when both 9 and 10
                            // exist, the id read last is kept and used for matching amounts below.
                            RptVch.Acc9Id__R_Acc9Id = Convert.ToInt64(dt1["V_AccId"].ToString());
                            RptVch.Acc9Name__R_Acc9Name = Convert.ToString(dt1["AccName"].ToString());
                        }

                        else if (ACNo == 11)
                        {
                            // Serial 11 fills Acc10Id and puts its account name into Extra3 rather
                            // than a name slot; its amount is matched into Amt__RT_Amt below.
                            RptVch.Acc10Id = Convert.ToInt64(dt1["V_AccId"].ToString());
                            RptVch.Extra3__R_Extra3 = Convert.ToString(dt1["AccName"].ToString());
                        }
                    }
                    dt1.Close();

                    cn = objCmp.ConnectForReader(1);

                    // Transactions are fetched for this entry and for this line's referenced
                    // document, so unlike the voucher slots the amounts can differ from one
                    // reference line to the next.
                    SQL = "Select * from reference_transaction where R_Id=" + Id;
                    SQL += " And R_RefId=" + RptVch.RefIdR__R_RefId + " and R_Type=@RFlag";
                    
                    MySqlCommand cmd2 = new MySqlCommand(SQL, cn);
                    cmd2.Parameters.AddWithValue("@RFlag", RFlag);
                    MySqlDataReader dt2 = cmd2.ExecuteReader();
                    while (dt2.Read())
                    {
                        referenceT rt = new referenceT(objCmp,oGlobal);


                        rt.AccId__R_AccId = Convert.ToInt32(dt2["R_AccId"].ToString());


                        // Branches are tested in slot order and stop at the first equal id, so if
                        // two slots hold the same account only the lower slot gets the amount. A
                        // later row for the same account overwrites the earlier amount, and a
                        // transaction whose account matches no slot is dropped.
                        if (rt.AccId__R_AccId == RptVch.Acc1Id__R_Acc1Id)
                        {
                            RptVch.Acc1Amt__R_Acc1Amt = Convert.ToDouble(dt2["R_Amt"].ToString());
                        }

                        else if (rt.AccId__R_AccId == RptVch.Acc2Id__R_Acc2Id)
                        {
                            RptVch.Acc2Amt__R_Acc2Amt = Convert.ToDouble(dt2["R_Amt"].ToString());
                        }

                        else if (rt.AccId__R_AccId == RptVch.Acc3Id__R_Acc3Id)
                        {
                            RptVch.Acc3Amt__R_Acc3Amt = Convert.ToDouble(dt2["R_Amt"].ToString());
                        }

                        else if (rt.AccId__R_AccId == RptVch.Acc4Id__R_Acc4Id)
                        {
                            RptVch.Acc4Amt__R_Acc4Amt = Convert.ToDouble(dt2["R_Amt"].ToString());
                        }

                        else if (rt.AccId__R_AccId == RptVch.Acc5Id__R_Acc5Id)
                        {
                            RptVch.Acc5Amt__R_Acc5Amt = Convert.ToDouble(dt2["R_Amt"].ToString());
                        }

                        else if (rt.AccId__R_AccId == RptVch.Acc6Id__R_Acc6Id)
                        {
                            RptVch.Acc6Amt__R_Acc6Amt = Convert.ToDouble(dt2["R_Amt"].ToString());
                        }

                        else if (rt.AccId__R_AccId == RptVch.Acc7Id__R_Acc7Id)
                        {
                            RptVch.Acc7Amt__R_Acc7Amt = Convert.ToDouble(dt2["R_Amt"].ToString());
                        }

                        else if (rt.AccId__R_AccId == RptVch.Acc8Id__R_Acc8Id)
                        {
                            RptVch.Acc8Amt__R_Acc8Amt = Convert.ToDouble(dt2["R_Amt"].ToString());
                        }

                        else if (rt.AccId__R_AccId == RptVch.Acc9Id__R_Acc9Id)
                        {
                            RptVch.Acc9Amt__R_Acc9Amt = Convert.ToDouble(dt2["R_Amt"].ToString());
                        }

                        else if (rt.AccId__R_AccId == RptVch.Acc10Id)
                        {
                            RptVch.Amt__RT_Amt = Convert.ToDouble(dt2["R_Amt"].ToString());
                        }





                    }
                    // The row is added only after both nested readers finish, so it carries all
                    // slot data.
                    LstrptVch.Add(RptVch);
                    
                }
                dt.Close();

                // Voucher rows are saved and padded first; the reference detail rows saved next
                // are numbered from 1 again in their own sequence.
                SaveIntoRptvouchersCtr(LstrptVch, WithAdd);

                // Ctr is passed by reference and counts the reference_details rows read, and that
                // count decides whether the RD_Type update runs.
                Int32 Ctr = 0;
                InsertData_FromReferenceDetails_To_rpt_vouchers(Id, RFlag, ref Ctr);

                if (Ctr > 0)
                {
                    cn = objCmp.ConnectForReader(0);
                    // Stamps RFlag into RD_Type on every rpt_vouchers row of this entry, including
                    // the voucher and padding rows, which were saved with RD_Type empty.
                    MySqlCommand cmdUpdate = new MySqlCommand("Update rpt_vouchers Set RD_Type=@RFlag where R_Id=" + Id, cn);
                    cmdUpdate.Parameters.AddWithValue("@RFlag", RFlag);
                    cmdUpdate.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                // Errors are shown and logged but not rethrown, so the caller returns normally
                // whether or not the report was built.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }


        /// <summary>
        /// Saves the rows in order with serials 1, 2, 3 and so on, then adds blank rows until the
        /// total reaches the next multiple of MaxCounter from the PaymentAgencyList section of the
        /// company INI file (default 5). With 5, 3 rows get 2 blanks, 7 rows get 3, 5 or 10 rows
        /// get none and an empty list gets 5. The final count is stored in RT_MaxSrNo for the
        /// entry.
        /// </summary>
        public void SaveIntoRptvouchersCtr(List<RPTvouchers> LstRPTVch,char WithAdd)
        {
            try
            {
                AmiData DL = new AmiData();
                RPTvouchers rptVch = new RPTvouchers(objCmp,oGlobal);
                Int32 Ctr = 0;
                Int32 MaxRows = 0;
                Int32 ThresoldRows = 0;

                Int32 Reminder = 0;
                Int32 ResValue = 0;
                

                // A non-numeric MaxCounter makes Convert.ToInt32 throw, and the catch ends the
                // method before any row is saved; a zero value with a non-empty list makes the
                // modulo below throw after the rows are saved.
                String Max = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "PaymentAgencyList", "MaxCounter","5");
                MaxRows = Convert.ToInt32(Max.ToString());
                ThresoldRows = MaxRows;

                Reminder = 1;

                
                Ctr = 0;

                for (Ctr = 0; Ctr < LstRPTVch.Count; Ctr++)
                {
                    // Both serial fields get the 1-based position, and DFactore is set to 1 for
                    // every row.
                    LstRPTVch[Ctr].SrNo__R_SrNo = Ctr + 1;
                    LstRPTVch[Ctr].SrNo__RT_SrNo = Ctr + 1;
                    LstRPTVch[Ctr].Visible__R_Visible = WithAdd;
                    LstRPTVch[Ctr].DFactore__R_DFactore = 1;


                    LstRPTVch[Ctr].SaveFlag = "New";
                    // rptVch ends the loop holding the last row, which the padding loops below
                    // reuse as the template for blank rows.
                    rptVch = LstRPTVch[Ctr];
                    DL = LstRPTVch[Ctr];
                    ResValue = ObjAmiDL.Save(DL);

                    // Reminder counts completed groups plus one: with a threshold of 5 it rises at
                    // rows 5, 10 and 15, because 5/1, 10/2 and 15/3 all equal 5.
                    if (((Ctr + 1) / Reminder) == ThresoldRows)
                    {

                        Reminder = Reminder + 1;
                    }

                    
                }



                // After the loop Ctr equals the number of saved rows.
                Int32 ValRem = 0;
                // Exactly one page: MaxRows goes negative (5 - 6 = -1) and ValRem stays 0, so
                // neither padding loop runs and the count stays 5.
                if (Ctr == MaxRows)
                {
                    MaxRows = MaxRows - (Ctr + 1);
                }
                else
                {
                    // ValRem is how far the rows run into the last page, and MaxRows becomes the
                    // number of blanks needed to fill it: 7 rows with a threshold of 5 give ValRem
                    // 2 and 3 blanks.
                    ValRem = Ctr % ThresoldRows;

                    if (ValRem > 0)
                    {
                        MaxRows = MaxRows - ValRem;
                    }
                }

                // Each blank row is the last real row with its invoice number and amounts cleared
                // by ClearData and a new running serial in RT_SrNo, saved again as a new record;
                // its names, ids, R_SrNo and dates stay as they were.
                if (ValRem > 0)
                {
                    for (int i = 1; i <= MaxRows; i++)
                    {
                        Ctr = Ctr + 1;
                        rptVch.InvNo__R_InvNo = "";
                        rptVch.SrNo__RT_SrNo = Ctr;
                        rptVch.Visible__R_Visible = WithAdd;

                        ClearData(ref rptVch);

                        rptVch.SaveFlag = "New";
                        DL = rptVch;
                        ResValue = ObjAmiDL.Save(DL);
                    }
                }
                else
                {
                    // Reached for an empty list or for an exact multiple above one page. With a
                    // threshold above 1, only the empty list passes this check, and it then gets a
                    // full page of blanks built from the RPTvouchers created at the start.
                    if (ValRem == 0 && (Ctr + 1) < ThresoldRows)
                    {
                        for (int i = 1; i <= MaxRows; i++)
                        {
                            Ctr = Ctr + 1;
                            rptVch.InvNo__R_InvNo = "";
                            ClearData(ref rptVch);
                            rptVch.SrNo__RT_SrNo = Ctr;
                            rptVch.Visible__R_Visible = WithAdd;
                            rptVch.SaveFlag = "New";
                            DL = rptVch;
                            ResValue = ObjAmiDL.Save(DL);
                        }
                    }
                }

                // The count includes padding, so RT_MaxSrNo equals the highest RT_SrNo written.
                Int32 TCtr = 0;
                TCtr = Ctr;
                // Update Counter
                cn = objCmp.ConnectForReader(0);
                // The update targets the R_Id of the template row, which for a non-empty list is
                // the last saved row's entry.
                MySqlCommand cmd1 = new MySqlCommand("Update rpt_vouchers Set RT_MaxSrNo=" + TCtr + " where R_Id=" + rptVch.Id__R_Id, cn);
                cmd1.ExecuteNonQuery();
            
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Copies each reference_details row of the entry into a report row that carries the entry
        /// id in R_Id, and raises the caller's counter once per row read. Rows are saved together
        /// only after the reader finishes, so the counter can be non-zero even when a later row
        /// throws and nothing is saved.
        /// </summary>
        public void InsertData_FromReferenceDetails_To_rpt_vouchers(Int64 Id, String RFlag, ref Int32 Ctr)
        {
            try
            {
                List<RPTvouchers> LstrptVch = new List<RPTvouchers>();
                String SQL = "";

                cn = objCmp.ConnectForReader(0);

                SQL = "Select * from reference_details where RD_Id = " + Id + " and RD_Type = @RFlag";

                MySqlCommand cmd = new MySqlCommand(SQL, cn);
                cmd.Parameters.AddWithValue("@RFlag", RFlag);
                MySqlDataReader dt = cmd.ExecuteReader();
                while (dt.Read())
                {
                    RPTvouchers RptVch = new RPTvouchers(objCmp,oGlobal);

                    RptVch.Id__R_Id = Id;


                    // reference detail Pata
                    RptVch.Id__RD_Id = Convert.ToInt64(dt["RD_Id"].ToString());
                    RptVch.Type__RD_Type = Convert.ToString(dt["RD_Type"].ToString());
                    // MacId is set to 0 here, whereas the voucher rows carry the session's MacId.
                    RptVch.MacId__R_MacId = 0;

                    RptVch.RefId__RD_RefId = Convert.ToInt64(dt["RD_RefId"].ToString());
                    RptVch.RefType__RD_RefType = Convert.ToString(dt["RD_RefType"].ToString());

                    // The empty check leaves the date at its constructor value when the column is
                    // NULL.
                    if (dt["Rd_Date"] != null && dt["Rd_Date"].ToString() != "")
                    {
                        RptVch.Date__RD_Date = Convert.ToDateTime(dt["Rd_Date"].ToString());
                    }

                    RptVch.AccId__RD_AccId = Convert.ToInt64(dt["RD_AccId"].ToString());

                    RptVch.DrawnOn__RD_DrawnOn = Convert.ToString(dt["RD_DrawnOn"].ToString());
                    RptVch.Branch__RD_Branch = Convert.ToString(dt["RD_Branch"].ToString());
                    RptVch.ChqNo__RD_ChqNo = Convert.ToString(dt["RD_ChqNo"].ToString());
                    // RD_Amt has no empty check, so a NULL amount throws and none of this entry's
                    // details are saved.
                    RptVch.Amt__RD_Amt = Convert.ToDouble(dt["RD_Amt"].ToString());
                    RptVch.Remarks__RD_Remarks = Convert.ToString(dt["RD_Remarks"].ToString());


                    LstrptVch.Add(RptVch);
                    Ctr = Ctr + 1;
                    
                }


                SaveIntoRptvouchers(LstrptVch);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Saves each row as a new record with R_SrNo numbered from 1 in list order, without
        /// padding and without touching RT_SrNo; a failure on one row stops the loop, and the
        /// earlier rows stay saved.
        /// </summary>
        public void SaveIntoRptvouchers(List<RPTvouchers> LstRPTVch)
        {
            try
            {
                for (int i = 0; i < LstRPTVch.Count; i++)
                {
                    AmiData DL = new AmiData();

                    LstRPTVch[i].SrNo__R_SrNo = i + 1;

                    LstRPTVch[i].SaveFlag = "New";
                    DL = LstRPTVch[i];
                    Int32 ResValue = ObjAmiDL.Save(DL);

                }


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Zeroes the invoice and receipt figures and the amounts of slots 1 to 9 so that a reused
        /// row can serve as a blank; ids, names, dates and Amt__RT_Amt are left as they were.
        /// </summary>
        public void ClearData(ref RPTvouchers RptVch)
        {
            try
            {
                RptVch.InvNo__R_InvNo = "";
                RptVch.InvAmt__R_InvAmt = 0 ;
                RptVch.RcvdAmt__R_RcvdAmt = 0 ;
                RptVch.PendingAmt__R_PendingAmt = 0 ;


                RptVch.Acc1Amt__R_Acc1Amt = 0;
                RptVch.Acc2Amt__R_Acc2Amt = 0;
                RptVch.Acc3Amt__R_Acc3Amt = 0;
                RptVch.Acc4Amt__R_Acc4Amt = 0;
                RptVch.Acc5Amt__R_Acc5Amt = 0;
                RptVch.Acc6Amt__R_Acc6Amt = 0;
                RptVch.Acc7Amt__R_Acc7Amt = 0;
                RptVch.Acc8Amt__R_Acc8Amt = 0;
                RptVch.Acc9Amt__R_Acc9Amt = 0;
                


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
