/*
 * Copies one receipt's reference rows and payment detail rows into the rpt_vouchers report table.
 * The main method reads the reference rows for an Id and type, each joined with the invoice it
 * points to and the linked main customer and supplier. It fills one RPTvouchers per row, adds the
 * voucher's account lines, and saves the rows padded to a page size read from the company INI. It
 * then copies the matching reference_details rows as a second set of rows under the same R_Id and,
 * if any were found, stamps RD_Type on every row for that R_Id. All methods share the class's cn
 * connection field and report failures through a message box and the exception log instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Weldano;
using LorraTor;
using ABM6_Voucher.Defination;
using ABM6_reference;
using ClassLibrary1;

namespace ABM6_Voucher.DataLayer
{
    public partial class ReceiptAgencyDL
    {
        /// <summary>
        /// The order of steps matters. Header rows are saved and stamped with RT_MaxSrNo before the
        /// detail rows exist, so that update never touches detail rows, while the final RD_Type
        /// update covers both kinds. WithAdd is stored as the visible flag on every header and
        /// padding row.
        /// </summary>
        public void InsertData_In_RPTVoucherFOrReceipt_Briberio(Int64 Id, string RFlag, char WithAdd)
        {
            try
            {
                System.Collections.Generic.List<RPTvouchers> RvList = new List<RPTvouchers>();
                string sSql = "";

                // The outer reader runs on connection 0; the inner voucher query switches cn to
                // connection 1 while dr is still open.
                cn = objCmp.ConnectForReader(0);

                //For reference data details
                sSql = "Select R.* , AM1.AM_AccName AccName,AM2.AM_AccName Acc2Name, R1.R_Date InvDate ,R1.R_No Invno,";
                sSql += " R1.R_Amt InvAmt,AD1.AD_PartyId MainCustId,AMC.Am_AccNAme MainCust,AD2.AD_PartyId MaiSuppId,AD2.AD_City SuppCity,AMS.Am_AccName MainSupp";
                sSql += " from reference R ,account_master AM1 ,account_master AM2,  account_detail AD1,account_master AMC,account_detail AD2,account_master AMS,  reference R1";
                sSql += " where R.R_AccId = AM1.AM_AccId and AD1.AD_AccId = R.R_AccID  and AD1.AD_PartyId = AMC.Am_AccID and AD2.AD_AccId = R.R_Acc2ID  ";
                sSql += " and AD2.AD_PartyId = AMS.Am_AccID and R.R_Acc2Id = Am2.Am_AccId and R1.R_Id = R.R_RefId and R1.R_Type = R.R_RefType ";
                // Id is a number and is concatenated into the text; only RFlag is passed as a
                // parameter. R1 is the invoice this receipt row points to through R_RefId and
                // R_RefType. Ordering by its date and number fixes the serial numbers given when
                // saving.
                sSql += " and R.R_Id = " + Id + "  and R.R_Type = @RFlag Order by R1.R_Date ,R1.R_No ";

                MySqlCommand cmd = new MySqlCommand(sSql, cn);
                cmd.Parameters.AddWithValue("@RFlag", RFlag);
                MySqlDataReader dr;
                dr = cmd.ExecuteReader();

                double tot = 0;
                while (dr.Read())
                {
                    RPTvouchers objrpt = new RPTvouchers(objCmp, oGlobal);

                    objrpt.Visible__R_Visible = WithAdd;
                    objrpt.Id__R_Id = Convert.ToInt64(dr["R_Id"].ToString());
                    objrpt.TypeR__R_Type = dr["R_Type"].ToString();
                    objrpt.MacId__R_MacId = oGlobal.MacId;
                    objrpt.RefIdR__R_RefId = Convert.ToInt64(dr["R_RefId"].ToString());
                    objrpt.RefTypeR__R_RefType = dr["R_RefType"].ToString();
                    objrpt.VoucherNo__R_VoucherNo = dr["R_No"].ToString();
                    // Dates are set only when the column is non-empty; otherwise the object's
                    // default is kept.
                    if (dr["R_Date"] != null && dr["R_Date"].ToString() != "")
                    {
                        objrpt.Date__R_Date = Convert.ToDateTime(dr["R_Date"].ToString());
                    }
                    // A null id column becomes an empty string and makes Convert.ToInt64 throw.
                    // The catch then ends the method before anything is saved, because saving
                    // happens only after this loop.
                    objrpt.CustId__R_CustId = Convert.ToInt64(dr["R_AccId"].ToString());
                    objrpt.SuppId__R_SuppId = Convert.ToInt64(dr["R_Acc2Id"].ToString());
                    objrpt.CustName__R_CustName = dr["AccName"].ToString();
                    objrpt.SuppName__R_SuppName = dr["Acc2Name"].ToString();

                    objrpt.Cust2Id__R_Cust2Id = Convert.ToInt64(dr["MainCustId"].ToString());
                    objrpt.Supp2Id__R_Supp2Id = Convert.ToInt64(dr["MaiSuppId"].ToString());
                    objrpt.Cust2Name__R_Cust2Name = dr["MainCust"].ToString();
                    objrpt.Supp2Name__R_Supp2Name = dr["MainSupp"].ToString();

                    objrpt.Visible__R_Visible = WithAdd;
                    objrpt.SuppAdd__R_SuppAdd = dr["SuppCity"].ToString();

                    objrpt.InvNo__R_InvNo = dr["Invno"].ToString();

                    if (dr["InvDate"] != null && dr["InvDate"].ToString() != "")
                    {
                        objrpt.InvDate__R_InvDate = Convert.ToDateTime(dr["InvDate"].ToString());
                    }

                    objrpt.InvAmt__R_InvAmt = Convert.ToDouble(dr["InvAmt"].ToString());
                    tot = tot + objrpt.InvAmt__R_InvAmt;

                    AmiGridView objAmi = new AmiGridView();
                    // The words are recomputed after each row from the running total, so row k
                    // carries the sum of the first k invoices. For example, invoices of 1000 and
                    // 500 give words for 1000 on the first row and 1500 on the second, and only
                    // the last row shows the full total.
                    string AmtW = AmiGridView.CurrencyToWord(tot, "");

                    objrpt.AmountInWords__R_AmountInWords = AmtW + " only /-";
                    // Header rows start with an empty RD_Type. The update at the end fills it only
                    // when detail rows exist.
                    objrpt.Type__RD_Type = "";
                    objrpt.Extra3__R_Extra3 = dr["R_Remarks"].ToString();

                    referenceM objRef = new referenceM(objCmp, oGlobal);
                    objrpt.RcvdAmt__R_RcvdAmt = objRef.GetAmtRcvd_Edit(objrpt.RefIdR__R_RefId, objrpt.RefTypeR__R_RefType.ToString(), Id, "",0);
                    // Pending is the invoice amount minus whatever GetAmtRcvd_Edit returns for
                    // this invoice, with the current receipt Id passed in.
                    objrpt.PendingAmt__R_PendingAmt = objrpt.InvAmt__R_InvAmt - objrpt.RcvdAmt__R_RcvdAmt;

                    objrpt.Amount__R_Amount = Convert.ToDouble(dr["R_Amt"].ToString());

                    //voucher data
                    cn = objCmp.ConnectForReader(1);

                    sSql = "select V.*,  AM.AM_AccName AccName,  AD.AD_City Address from vouchers V ,account_master AM ,account_detail AD ";
                    sSql += " where  V.V_AccID = AM.Am_AccId  and V.V_AccID = AD.AD_AccId ";
                    // This query depends only on Id and RFlag, not on the current reference row,
                    // so every header row receives the same account slots.
                    sSql += " and V.V_Id = " + Id + " and V.V_EntryType  = @RFlag";

                    MySqlCommand cmd1 = new MySqlCommand(sSql, cn);
                    cmd1.Parameters.AddWithValue("@RFlag", RFlag);
                    MySqlDataReader dr1;
                    dr1 = cmd1.ExecuteReader();

                    while (dr1.Read())
                    {
                        // V_SrNo picks the slot: 1 to 8 fill Acc1 to Acc8, and any other serial is
                        // skipped. A later row with the same serial overwrites an earlier one.
                        int SrChk = int.Parse(dr1["V_SrNo"].ToString());

                        if (SrChk == 1)
                        {
                            objrpt.Acc1Name__R_Acc1Name = dr1["AccName"].ToString();
                            objrpt.Acc1Amt__R_Acc1Amt = Convert.ToDouble(dr1["V_Amt"].ToString());
                            objrpt.Acc1AmtSign__R_Acc1AmtSign = Convert.ToChar(dr1["V_Sign"].ToString());
                        }

                        if (SrChk == 2)
                        {
                            objrpt.Acc2Name__R_Acc2Name = dr1["AccName"].ToString();
                            objrpt.Acc2Amt__R_Acc2Amt = Convert.ToDouble(dr1["V_Amt"].ToString());
                            objrpt.Acc2AmtSign__R_Acc2AmtSign = Convert.ToChar(dr1["V_Sign"].ToString());
                        }

                        if (SrChk == 3)
                        {
                            objrpt.Acc3Name__R_Acc3Name = dr1["AccName"].ToString();
                            objrpt.Acc3Amt__R_Acc3Amt = Convert.ToDouble(dr1["V_Amt"].ToString());
                            objrpt.Acc3AmtSign__R_Acc3AmtSign = Convert.ToChar(dr1["V_Sign"].ToString());
                        }

                        if (SrChk == 4)
                        {
                            objrpt.Acc4Name__R_Acc4Name = dr1["AccName"].ToString();
                            objrpt.Acc4Amt__R_Acc4Amt = Convert.ToDouble(dr1["V_Amt"].ToString());
                            objrpt.Acc4AmtSign__R_Acc4AmtSign = Convert.ToChar(dr1["V_Sign"].ToString());
                        }

                        if (SrChk == 5)
                        {
                            objrpt.Acc5Name__R_Acc5Name = dr1["AccName"].ToString();
                            objrpt.Acc5Amt__R_Acc5Amt = Convert.ToDouble(dr1["V_Amt"].ToString());
                            objrpt.Acc5AmtSign__R_Acc5AmtSign = Convert.ToChar(dr1["V_Sign"].ToString());
                        }

                        if (SrChk == 6)
                        {
                            objrpt.Acc6Name__R_Acc6Name = dr1["AccName"].ToString();
                            objrpt.Acc6Amt__R_Acc6Amt = Convert.ToDouble(dr1["V_Amt"].ToString());
                            objrpt.Acc6AmtSign__R_Acc6AmtSign = Convert.ToChar(dr1["V_Sign"].ToString());
                        }

                        if (SrChk == 8)
                        {
                            objrpt.Acc8Name__R_Acc8Name = dr1["AccName"].ToString();
                            objrpt.Acc8Amt__R_Acc8Amt = Convert.ToDouble(dr1["V_Amt"].ToString());
                            objrpt.Acc8AmtSign__R_Acc8AmtSign = Convert.ToChar(dr1["V_Sign"].ToString());
                        }

                        if (SrChk == 7)
                        {
                            objrpt.Acc7Name__R_Acc7Name = dr1["AccName"].ToString();
                            objrpt.Acc7Amt__R_Acc7Amt = Convert.ToDouble(dr1["V_Amt"].ToString());
                            objrpt.Acc7AmtSign__R_Acc7AmtSign = Convert.ToChar(dr1["V_Sign"].ToString());
                        }
                    }

                    // Closed before the next outer row, so connection 1 can run the voucher query
                    // again.
                    dr1.Close();

                    RvList.Add(objrpt);
                }
                dr.Close();
                // Saves the header rows with page padding. That method catches its own errors, so
                // the detail step below still runs if it fails.
                SaveIntoRptvouchersCtr_BRIBERIO(RvList, WithAdd);

                int Ctr = 0;
                // Ctr starts at zero and comes back holding the number of detail rows read.
                InsertData_FromReferenceDetails_rpt_vouchers_BRIBERIO(Id, RFlag, ref Ctr);

                if (Ctr > 0)
                {
                    cn = objCmp.ConnectForReader(0);
                    // Every rpt_vouchers row with this R_Id gets RD_Type set to RFlag: header,
                    // padding and detail rows alike.
                    MySqlCommand cmd2 = new MySqlCommand("Update rpt_vouchers Set RD_Type=@RFlag where R_Id=" + Id + "", cn);
                    cmd2.Parameters.AddWithValue("@RFlag", RFlag);
                    cmd2.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                // Errors are shown and logged, not rethrown, so the caller cannot tell that the
                // copy stopped.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        /// <summary>
        /// Each reference_details row whose RD_Id equals Id becomes an rpt_vouchers row linked to
        /// the header rows by R_Id. Ctr is incremented, not reset, once per row read, so the caller
        /// must pass zero to get a plain count.
        /// </summary>
        public void InsertData_FromReferenceDetails_rpt_vouchers_BRIBERIO(Int64 Id, string RFlag, ref int Ctr)
        {
            try
            {
                System.Collections.Generic.List<RPTvouchers> RvList = new List<RPTvouchers>();
                string sSql = "";

                cn = objCmp.ConnectForReader(0);

                sSql = "Select * from reference_details where RD_Id = " + Id + " and RD_Type = @RFlag";

                MySqlCommand cmd = new MySqlCommand(sSql, cn);
                cmd.Parameters.AddWithValue("@RFlag", RFlag);
                MySqlDataReader dr;
                dr = cmd.ExecuteReader();

                double tot = 0;
                while (dr.Read())
                {
                    RPTvouchers objrpt = new RPTvouchers(objCmp, oGlobal);

                    objrpt.Id__R_Id = Id;
                    objrpt.Id__RD_Id = Convert.ToInt64(dr["RD_Id"].ToString());
                    objrpt.Type__RD_Type = dr["RD_Type"].ToString();
                    // MacId is fixed at 0 here, while header rows take oGlobal.MacId.
                    objrpt.MacId__R_MacId = 0;
                    objrpt.RefId__RD_RefId = Convert.ToInt64(dr["RD_RefId"].ToString());
                    objrpt.RefType__RD_RefType = dr["RD_RefType"].ToString();

                    if (dr["Rd_Date"] != null && dr["Rd_Date"].ToString() != "")
                    {
                        objrpt.Date__RD_Date = Convert.ToDateTime(dr["Rd_Date"].ToString());
                    }
                    objrpt.AccId__RD_AccId = Convert.ToInt64(dr["RD_AccId"].ToString());
                    objrpt.DrawnOn__RD_DrawnOn = dr["RD_DrawnOn"].ToString();
                    objrpt.Branch__RD_Branch = dr["RD_Branch"].ToString();
                    objrpt.ChqNo__RD_ChqNo = dr["RD_ChqNo"].ToString();

                    objrpt.Amt__RD_Amt = Convert.ToDouble(dr["RD_Amt"].ToString());
                    objrpt.Remarks__RD_Remarks = dr["RD_Remarks"].ToString();

                    // tot sums every detail amount, and its words are applied to all detail rows
                    // alike.
                    tot = tot + objrpt.Amt__RD_Amt;

                    RvList.Add(objrpt);
                    Ctr++;
                }

                AmiGridView objAmi = new AmiGridView();
                // With no rows, the empty list makes the save loop do nothing, so only the words
                // for a zero total are computed.
                string AmtW = AmiGridView.CurrencyToWord(tot, "");

                AmtW += " only /-";
                SaveIntoRptvouchers_BRIBERIO(RvList, AmtW);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        /// <summary>
        /// Saves the list in order, with R_SrNo numbered from 1. A non-empty AmountInWords replaces
        /// each row's own value, so every detail row shows the same total. A null AmountInWords
        /// throws at Length and is caught.
        /// </summary>
        public void SaveIntoRptvouchers_BRIBERIO(List<RPTvouchers> LstRPTVch, string AmountInWords)
        {

            try
            {
                int i = 0;
                while (i < LstRPTVch.Count)
                {
                    AmiData objAmiData = new AmiData();

                    int num;

                    if (AmountInWords.Length > 0)
                    {
                        LstRPTVch[i].AmountInWords__R_AmountInWords = AmountInWords;
                    }

                    LstRPTVch[i].SrNo__R_SrNo = i + 1;
                    LstRPTVch[i].SaveFlag = "New";

                    objAmiData = LstRPTVch[i];
                    // Each object is handed to Save as AmiData with SaveFlag "New"; the return
                    // value is not checked.
                    num = ObjAmiDL.Save(objAmiData);

                    i++;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        /// <summary>
        /// Saves the rows with R_SrNo and RT_SrNo numbered from 1. It then adds blank rows so the
        /// count fills whole pages of MaxCounter rows, and records the final count, padding
        /// included, as RT_MaxSrNo.
        /// </summary>
        public void SaveIntoRptvouchersCtr_BRIBERIO(List<RPTvouchers> LstRPTVch, char WithAdd)
        {

            try
            {
                AmiData objAmiData = new AmiData();
                RPTvouchers objRPTVch = new RPTvouchers(objCmp, oGlobal);

                int num = 0;

                int MaxItem = 0;
                int MaxItem2 = 0; ;
                int MaxIter = 0;
                int CntPgT = 0;
                int lines = 0;

                // The page size comes from the MaxCounter key of the PaymentAgencyList section,
                // with a default of 5. A non-numeric value makes Convert.ToInt32 throw, and the
                // catch ends the method before any save.
                string MaxCounter = INIAccess.INIRead(oGlobal.CompanyIni, "PaymentAgencyList", "MaxCounter", "5");
                MaxItem = Convert.ToInt32(MaxCounter.ToString());

                MaxItem2 = MaxItem;
                MaxIter = 1;
                CntPgT = 0;

                while (CntPgT < LstRPTVch.Count)
                {
                    // Both serials follow list order, which the caller fixed by invoice date and
                    // number.
                    LstRPTVch[CntPgT].SrNo__R_SrNo = CntPgT + 1;
                    LstRPTVch[CntPgT].SrNo__RT_SrNo = CntPgT + 1;
                    LstRPTVch[CntPgT].Visible__R_Visible = WithAdd;
                    LstRPTVch[CntPgT].DFactore__R_DFactore = 1;

                    LstRPTVch[CntPgT].SaveFlag = "New";

                    objRPTVch = LstRPTVch[CntPgT];
                    objAmiData = LstRPTVch[CntPgT];
                    num = ObjAmiDL.Save(objAmiData);

                    if (((CntPgT + 1) / MaxIter == MaxItem2))
                    {
                        MaxIter++;
                    }

                    CntPgT++;
                }
                lines = 0;

                // After the loop CntPgT equals the list count. With a page size of 5, exactly 5
                // rows take this branch: MaxItem becomes -1, lines stays 0 and no padding is
                // written. With 7 rows, lines is 2 and MaxItem becomes 3, so three blank rows
                // bring the total to 10. With 10 rows, lines is 0 and nothing is added.
                if (CntPgT == MaxItem)
                {
                    MaxItem = MaxItem - (CntPgT + 1);
                }
                else
                {
                    lines = CntPgT % MaxItem2;

                    if (lines > 0)
                    {
                        MaxItem = MaxItem - lines;
                    }
                }

                if (lines > 0)
                {
                    // Blank rows reuse objRPTVch, which is the last list item already saved. It is
                    // passed to ClearData and saved again as a new row, with RT_SrNo continuing
                    // after the real rows.
                    int i = 1;

                    while (i <= MaxItem)
                    {
                        CntPgT++;

                        objRPTVch.InvNo__R_InvNo = "";
                        objRPTVch.SrNo__RT_SrNo = CntPgT;
                        objRPTVch.Visible__R_Visible = WithAdd;

                        ClearData(ref objRPTVch);
                        
                        objRPTVch.SaveFlag = "New";

                        objAmiData = objRPTVch;
                        num = ObjAmiDL.Save(objAmiData);

                        i++;
                    }
                }
                else if (lines == 0 && (CntPgT + 1) < MaxItem2)
                {
                    // This branch needs lines to be 0 and fewer than MaxCounter minus one rows,
                    // which only an empty list meets. MaxItem is then still the full page size,
                    // and that many blank rows are built from the fresh object created at the top,
                    // numbered 1 upward.
                    int i = 1;

                    while (i <= MaxItem)
                    {
                        CntPgT++;

                        objRPTVch.InvNo__R_InvNo = "";

                        ClearData(ref objRPTVch);

                        objRPTVch.SrNo__RT_SrNo = CntPgT;
                        objRPTVch.Visible__R_Visible = WithAdd;

                        objRPTVch.SaveFlag = "New";

                        objAmiData = objRPTVch;
                        num = ObjAmiDL.Save(objAmiData);

                        i++;
                    }
                }

                Int32 MaxCnt = 0;
                // CntPgT now includes the padding rows, so for 7 real rows on pages of 5 it is 10.
                MaxCnt = CntPgT;

                cn = objCmp.ConnectForReader(0);

                // The update matches the R_Id of the last object handled. Detail rows are saved
                // later under the same R_Id, so this update leaves them out.
                MySqlCommand cmd2 = new MySqlCommand("Update rpt_vouchers Set RT_MaxSrNo=" + MaxCnt + " where R_Id=" + objRPTVch.Id__R_Id + "", cn);
                cmd2.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                // The error is shown and logged here, and the caller continues with its next step.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }
    }
}
