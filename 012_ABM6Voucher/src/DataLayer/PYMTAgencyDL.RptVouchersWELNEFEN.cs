/*
 * Fills the rpt_vouchers reporting table for one voucher, given by Id and a type flag, from the
 * reference, vouchers, reference_transaction and reference_details tables.
 * InsertData_rpt_vouchers_WELNEFEN builds one RPTvouchers row per matching reference line and
 * fills its account slots and amounts from nested queries. It passes that list to
 * SaveIntoRptvouchersCtr, which numbers the rows, saves them and pads them with blank rows up to
 * the next multiple of a configured page size. It then calls
 * InsertData_FromReferenceDetails_To_rpt_vouchers, which saves detail rows through
 * SaveIntoRptvouchers with one shared amount in words, and stamps RD_Type on all rows of the
 * voucher if any detail rows were written. The methods share the cn field, reassign it for each
 * query, and report failures through a message box and the exception log instead of throwing.
 */
using LorraTor;
using ABM6_reference;
using ABM6_Voucher.Defination;
using Weldano;
using ClassLibrary1;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ABM6_Voucher.DataLayer
{
	public partial class PYMTAgencyDL
	{
        #region ==============INSERT===============//
        /// <summary>
        /// Builds and saves the report rows for voucher Id of type RFlag, and copies WithAdd into
        /// each row's R_Visible. The order of steps matters: header rows are saved and padded
        /// first, detail rows are appended next, and only then is RD_Type stamped on every row with
        /// R_Id = Id, so the stamp reaches both sets.
        /// </summary>
        public void InsertData_rpt_vouchers_WELNEFEN(long Id, string RFlag, char WithAdd)
        {
            try
            {
                List<RPTvouchers> lstRVch = new List<RPTvouchers>();
                string str = "";
                cn = objCmp.ConnectForReader(0L);
                // Each reference row R with this Id and type is joined to its two accounts (AM1,
                // AM2), to each account's party through account_detail and account_master, and to
                // the reference R1 it points at through R_RefId/R_RefType, which supplies the
                // invoice date, number and amount. All joins are inner, so a reference row whose
                // account has no account_detail row produces no report row. Results are ordered by
                // invoice date, then by invoice number.
                str = "Select R.* , AM1.AM_AccName AccName,AM2.AM_AccName Acc2Name, R1.R_Date InvDate ,R1.R_No Invno,";
                str += " R1.R_Amt InvAmt,AD1.AD_PartyId MainCustId,AMC.Am_AccNAme MainCust,AD2.AD_PartyId MaiSuppId,AD2.AD_City SuppCity,AMS.Am_AccName MainSupp";
                str += " from reference R ,account_master AM1 ,account_master AM2,  account_detail AD1,account_master AMC,account_detail AD2,account_master AMS,  reference R1";
                str += " where R.R_AccId = AM1.AM_AccId and AD1.AD_AccId = R.R_AccID  and AD1.AD_PartyId = AMC.Am_AccID and AD2.AD_AccId = R.R_Acc2ID  ";
                str += " and AD2.AD_PartyId = AMS.Am_AccID and R.R_Acc2Id = Am2.Am_AccId and R1.R_Id = R.R_RefId and R1.R_Type = R.R_RefType ";
                str += " and R.R_Id = " + Id + "  and R.R_Type = @RFlag Order by R1.R_Date ,R1.R_No ";
                MySqlCommand cmd = new MySqlCommand(str, cn);
                cmd.Parameters.AddWithValue("@RFlag", RFlag);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    RPTvouchers objPYR = new RPTvouchers(objCmp, oGlobal);
                    objPYR.Visible__R_Visible = WithAdd;
                    objPYR.Id__R_Id = Convert.ToInt64(dr["R_Id"].ToString());
                    objPYR.TypeR__R_Type = dr["R_Type"].ToString();
                    objPYR.MacId__R_MacId = oGlobal.MacId;
                    objPYR.RefIdR__R_RefId = Convert.ToInt64(dr["R_RefId"].ToString());
                    objPYR.RefTypeR__R_RefType = dr["R_RefType"].ToString();
                    objPYR.VoucherNo__R_VoucherNo = dr["R_No"].ToString();
                    // R_Date is converted only when the column is non-empty; otherwise
                    // Date__R_Date keeps whatever value a new RPTvouchers starts with.
                    if (dr["R_Date"] != null && dr["R_Date"].ToString() != "")
                        objPYR.Date__R_Date = Convert.ToDateTime(dr["R_Date"].ToString());
                    objPYR.CustId__R_CustId = Convert.ToInt64(dr["R_AccId"].ToString());
                    objPYR.SuppId__R_SuppId = Convert.ToInt64(dr["R_Acc2Id"].ToString());
                    objPYR.CustName__R_CustName = dr["AccName"].ToString();
                    objPYR.SuppName__R_SuppName = dr["Acc2Name"].ToString();
                    objPYR.Cust2Id__R_Cust2Id = Convert.ToInt64(dr["MainCustId"].ToString());
                    objPYR.Supp2Id__R_Supp2Id = Convert.ToInt64(dr["MaiSuppId"].ToString());
                    objPYR.Cust2Name__R_Cust2Name = dr["MainCust"].ToString();
                    objPYR.Supp2Name__R_Supp2Name = dr["MainSupp"].ToString();
                    objPYR.Visible__R_Visible = WithAdd;
                    objPYR.SuppAdd__R_SuppAdd = dr["SuppCity"].ToString();
                    objPYR.InvNo__R_InvNo = dr["Invno"].ToString();
                    if (dr["InvDate"] != null && dr["InvDate"].ToString() != "")
                        objPYR.InvDate__R_InvDate = Convert.ToDateTime(dr["InvDate"].ToString());
                    objPYR.InvAmt__R_InvAmt = Convert.ToDouble(dr["InvAmt"].ToString());
                    objPYR.Type__RD_Type = "";
                    objPYR.Extra3__R_Extra3 = dr["R_Remarks"].ToString();


                    // The received amount for the referenced invoice comes from
                    // referenceM.GetAmtRcvd_Edit, which is given the invoice's RefId and RefType
                    // and this voucher's Id.
                    referenceM oRefM = new referenceM(objCmp, oGlobal);
                    objPYR.RcvdAmt__R_RcvdAmt = oRefM.GetAmtRcvd_Edit(objPYR.RefIdR__R_RefId, objPYR.RefTypeR__R_RefType.ToString(),
                        Id, "", 0);

                    // Pending is the invoice amount less the amount received; for example, 10000
                    // invoiced with 6000 received leaves 4000.
                    objPYR.PendingAmt__R_PendingAmt = (objPYR.InvAmt__R_InvAmt - objPYR.RcvdAmt__R_RcvdAmt);
                    objPYR.Amount__R_Amount = Convert.ToDouble(dr["R_Amt"].ToString());

                    // The outer reader dr is still open at this point, and a MySQL connection
                    // carries one open reader at a time, so the nested queries go through
                    // ConnectForReader(1) rather than the argument 0 that the outer query used.
                    cn = objCmp.ConnectForReader(1);
                    // Fetches the voucher lines of this Id and entry type, each with its account
                    // name and city. They are left-joined to reference_details rows of type 'GR',
                    // grouped per RD_Id, whose cheque numbers and drawn-on values are joined by
                    // GROUP_CONCAT into LRno and Transport. Because the join is a left join,
                    // voucher lines without such details are kept and get null in those columns.
                    str = "select * from ( ";
                    str += "select V.*,  AM.AM_AccName AccName,  AD.AD_City Address from vouchers V ,account_master AM ,account_detail AD ";
                    str += " where  V.V_AccID = AM.Am_AccId  and V.V_AccID = AD.AD_AccId ";
                    str += " and V.V_Id = " + Id + " and V.V_EntryType  = @RFlag";
                    str += " ) A left join ";
                    str += " (select Group_concat(RD_ChqNo) LRno,Group_concat(RD_Drawnon) Transport,RD_Id,RD_Date from reference_details where RD_Type = 'GR' Group by RD_Id ,RD_Type) B on B.RD_Id = A.V_Id ";

                    MySqlCommand cmd1 = new MySqlCommand(str, cn);
                    cmd1.Parameters.AddWithValue("@RFlag", RFlag);
                    MySqlDataReader dr1 = cmd1.ExecuteReader();
                    while (dr1.Read())
                    {
                        int SrNo = int.Parse(dr1["V_SrNo"].ToString());
                        if (SrNo == 9)
                        {
                            objPYR.Acc9Id__R_Acc9Id = Convert.ToInt64(dr1["V_AccId"].ToString());
                            objPYR.CustName__R_CustName = dr1["AccName"].ToString();

                            double Amt = Convert.ToDouble(dr1["V_Amt"].ToString());
                            objPYR.CustAdd__R_CustAdd = dr1["Address"].ToString();
                            AmiGridView oAmi = new AmiGridView();
                            // The words are built from the line-9 amount; for example, 1750 gives
                            // the words for 1750 followed by " only /-".
                            string AmtInWordNew = AmiGridView.CurrencyToWord(Amt, "");
                            objPYR.AmountInWords__R_AmountInWords = AmtInWordNew + " only /-";
                            objPYR.SuppAmt__R_SuppAmt = Amt;
                            objPYR.Remarks__R_Remarks = dr1["V_Remarks"].ToString();
                            if (dr1["LRno"] != null && dr1["LRno"].ToString() != "")
                                objPYR.Extra1__R_Extra1 = dr1["LRno"].ToString();
                            if (dr1["Transport"] != null && dr1["Transport"].ToString() != "")
                                objPYR.Extra2__R_Extra2 = dr1["Transport"].ToString();
                            if (dr1["V_Extra3"] != null && dr1["V_Extra3"].ToString() != "")
                                objPYR.Extra3__R_Extra3 = dr1["V_Extra3"].ToString();

                            // RD_Date comes from the grouped GR details; it is null when the left
                            // join found none, and the conversion is then skipped.
                            if (dr1["RD_Date"] != null && dr1["RD_Date"].ToString() != "")
                                objPYR.Date__RD_Date = Convert.ToDateTime(dr1["RD_Date"].ToString());
                        }
                        if (SrNo == 1)
                        {
                            objPYR.Acc1Id__R_Acc1Id = Convert.ToInt64(dr1["V_AccId"].ToString());
                            objPYR.Acc1Name__R_Acc1Name = dr1["AccName"].ToString();
                        }
                        else if (SrNo == 2)
                        {
                            objPYR.Acc2Id__R_Acc2Id = Convert.ToInt64(dr1["V_AccId"].ToString());
                            objPYR.Acc2Name__R_Acc2Name = dr1["AccName"].ToString();
                        }
                        else if (SrNo == 3)
                        {
                            objPYR.Acc3Id__R_Acc3Id = Convert.ToInt64(dr1["V_AccId"].ToString());
                            objPYR.Acc3Name__R_Acc3Name = dr1["AccName"].ToString();
                        }
                        else if (SrNo == 4)
                        {
                            objPYR.Acc4Id__R_Acc4Id = Convert.ToInt64(dr1["V_AccId"].ToString());
                            objPYR.Acc4Name__R_Acc4Name = dr1["AccName"].ToString();
                        }
                        else if (SrNo == 5)
                        {
                            objPYR.Acc5Id__R_Acc5Id = Convert.ToInt64(dr1["V_AccId"].ToString());
                            objPYR.Acc5Name__R_Acc5Name = dr1["AccName"].ToString();
                        }
                        else if (SrNo == 6)
                        {
                            objPYR.Acc6Id__R_Acc6Id = Convert.ToInt64(dr1["V_AccId"].ToString());
                            objPYR.Acc6Name__R_Acc6Name = dr1["AccName"].ToString();
                        }
                        else if (SrNo == 7)
                        {
                            objPYR.Acc7Id__R_Acc7Id = Convert.ToInt64(dr1["V_AccId"].ToString());
                            objPYR.Acc7Name__R_Acc7Name = dr1["AccName"].ToString();
                        }
                        else if (SrNo == 8)
                        {
                            objPYR.Acc8Id__R_Acc8Id = Convert.ToInt64(dr1["V_AccId"].ToString());
                            objPYR.Acc8Name__R_Acc8Name = dr1["AccName"].ToString();
                        }
                        else if (SrNo == 10)
                        {
                            objPYR.Acc9Id__R_Acc9Id = Convert.ToInt64(dr1["V_AccId"].ToString());
                            objPYR.Acc9Name__R_Acc9Name = dr1["AccName"].ToString();
                        }
                        else if (SrNo == 11)
                        {
                            objPYR.Acc10Id = Convert.ToInt64(dr1["V_AccId"].ToString());
                            objPYR.Extra3__R_Extra3 = dr1["AccName"].ToString();
                        }
                    }
                    dr1.Close();

                    cn = objCmp.ConnectForReader(1);
                    // Per-account amounts for this reference line come from the
                    // reference_transaction rows that match Id, this line's RefId and the type
                    // flag.
                    str = "Select * from reference_transaction where R_Id=" + Id + "";
                    str += " And R_RefId=" + objPYR.RefIdR__R_RefId + " and R_Type=@RFlag";
                    MySqlCommand cmd2 = new MySqlCommand(str, cn);
                    cmd2.Parameters.AddWithValue("@RFlag", RFlag);
                    MySqlDataReader dr2 = cmd2.ExecuteReader();
                    while (dr2.Read())
                    {
                        referenceT ot = new referenceT(objCmp, oGlobal);
                        // Each transaction's account is compared with the slot ids in order, Acc1
                        // to Acc9 and then Acc10, and the first equal slot takes the amount. An
                        // account sitting in two slots fills only the first one, and an account in
                        // no slot is dropped.
                        ot.AccId__R_AccId = Convert.ToInt32(dr2["R_AccId"].ToString());
                        if (ot.AccId__R_AccId == objPYR.Acc1Id__R_Acc1Id)
                        {
                            objPYR.Acc1Amt__R_Acc1Amt = Convert.ToDouble(dr2["R_Amt"].ToString());
                        }
                        else if (ot.AccId__R_AccId == objPYR.Acc2Id__R_Acc2Id)
                        {
                            objPYR.Acc2Amt__R_Acc2Amt = Convert.ToDouble(dr2["R_Amt"].ToString());
                        }
                        else if (ot.AccId__R_AccId == objPYR.Acc3Id__R_Acc3Id)
                        {
                            objPYR.Acc3Amt__R_Acc3Amt = Convert.ToDouble(dr2["R_Amt"].ToString());
                        }
                        else if (ot.AccId__R_AccId == objPYR.Acc4Id__R_Acc4Id)
                        {
                            objPYR.Acc4Amt__R_Acc4Amt = Convert.ToDouble(dr2["R_Amt"].ToString());
                        }
                        else if (ot.AccId__R_AccId == objPYR.Acc5Id__R_Acc5Id)
                        {
                            objPYR.Acc5Amt__R_Acc5Amt = Convert.ToDouble(dr2["R_Amt"].ToString());
                        }
                        else if (ot.AccId__R_AccId == objPYR.Acc6Id__R_Acc6Id)
                        {
                            objPYR.Acc6Amt__R_Acc6Amt = Convert.ToDouble(dr2["R_Amt"].ToString());
                        }
                        else if (ot.AccId__R_AccId == objPYR.Acc7Id__R_Acc7Id)
                        {
                            objPYR.Acc7Amt__R_Acc7Amt = Convert.ToDouble(dr2["R_Amt"].ToString());
                        }
                        else if (ot.AccId__R_AccId == objPYR.Acc8Id__R_Acc8Id)
                        {
                            objPYR.Acc8Amt__R_Acc8Amt = Convert.ToDouble(dr2["R_Amt"].ToString());
                        }
                        else if (ot.AccId__R_AccId == objPYR.Acc9Id__R_Acc9Id)
                        {
                            objPYR.Acc9Amt__R_Acc9Amt = Convert.ToDouble(dr2["R_Amt"].ToString());
                        }
                        else if (ot.AccId__R_AccId == objPYR.Acc10Id)
                        {
                            objPYR.Amt__RT_Amt = Convert.ToDouble(dr2["R_Amt"].ToString());
                        }
                    }
                    dr2.Close();

                    // The row joins the list only after both nested readers have been read and
                    // closed.
                    lstRVch.Add(objPYR);
                }
                dr.Close();

                // Header rows are saved and padded before any detail rows exist, so the RT_MaxSrNo
                // update inside that call reaches only the rows saved so far.
                SaveIntoRptvouchersCtr(lstRVch, WithAdd);
                //------from reference details----------------------------//
                int CtrDtl = 0;
                // CtrDtl starts at 0 and comes back holding the number of reference_details rows
                // that were read and saved.
                InsertData_FromReferenceDetails_To_rpt_vouchers(Id, RFlag, ref CtrDtl);
                if (CtrDtl > 0)
                {
                    // Every rpt_vouchers row with R_Id = Id, header and detail alike, gets RD_Type
                    // set to RFlag. The header rows were built with RD_Type "", so this update is
                    // what tags them.
                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand cmd3 = new MySqlCommand("Update rpt_vouchers Set RD_Type=@RFlag where R_Id=" + Id + "", cn);
                    cmd3.Parameters.AddWithValue("@RFlag", RFlag);
                    cmd3.ExecuteNonQuery();
                }
            }
            catch (Exception ae)
            {
                // The exception is not rethrown: the message is shown and logged, and any rows
                // already saved stay in rpt_vouchers.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ae.Message + " Source : " + ae.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies the reference_details rows of voucher Id into rpt_vouchers, adds their count to
        /// Ctr, and gives every row the total of their amounts in words. These rows carry R_MacId
        /// 0, which is the value Delete_Fromrpt_vouchers matches.
        /// </summary>
        public void InsertData_FromReferenceDetails_To_rpt_vouchers(long Id, string RFlag, ref int Ctr)
        {
            try
            {
                List<RPTvouchers> lstRVch = new List<RPTvouchers>();
                string str = "";
                cn = objCmp.ConnectForReader(0L);
                str = "Select * from reference_details where RD_Id = " + Id + " ";
                if (RFlag == "PYMT") //For Payment agency in payment voucher and payment slip both are same type do not confuse with vendor PYMT and PYMTC are same
                {
                    str += " and RD_Type in ('PYMT','PYMTC')";
                }
                else
                    str += " and RD_Type = @RFlag ";
                // @RFlag is added in both branches; in the PYMT branch the SQL simply does not
                // refer to it.
                MySqlCommand cmd = new MySqlCommand(str, cn);
                cmd.Parameters.AddWithValue("@RFlag", RFlag);
                MySqlDataReader dr = cmd.ExecuteReader();
                double TotalAmt = 0.0;

                while (dr.Read())
                {

                    RPTvouchers objRECH = new RPTvouchers(objCmp, oGlobal);
                    // R_Id is set from Id so that the caller's RD_Type update, which filters on
                    // R_Id, includes these rows.
                    objRECH.Id__R_Id = Id;
                    objRECH.Id__RD_Id = Convert.ToInt64(dr["RD_Id"].ToString());
                    objRECH.Type__RD_Type = dr["RD_Type"].ToString();
                    objRECH.MacId__R_MacId = 0;

                    objRECH.RefId__RD_RefId = Convert.ToInt64(dr["RD_RefId"].ToString());
                    objRECH.RefType__RD_RefType = dr["RD_RefType"].ToString();

                    if (dr["Rd_Date"] != null && dr["Rd_Date"].ToString() != "")
                        objRECH.Date__RD_Date = Convert.ToDateTime(dr["Rd_Date"].ToString());
                    objRECH.AccId__RD_AccId = Convert.ToInt64(dr["RD_AccId"].ToString());
                    objRECH.DrawnOn__RD_DrawnOn = dr["RD_DrawnOn"].ToString();
                    objRECH.Branch__RD_Branch = dr["RD_Branch"].ToString();
                    objRECH.ChqNo__RD_ChqNo = dr["RD_ChqNo"].ToString();
                    objRECH.Amt__RD_Amt = Convert.ToDouble(dr["RD_Amt"].ToString());
                    objRECH.Remarks__RD_Remarks = dr["RD_Remarks"].ToString();

                    // Keeps a running total; for example, rows of 1500 and 250 give 1750, and the
                    // words for 1750 become the single amount-in-words string for both rows.
                    TotalAmt = TotalAmt + objRECH.Amt__RD_Amt;
                    lstRVch.Add(objRECH);


                    // Ctr is incremented, never reset, so the count adds to whatever value the
                    // caller passed in.
                    Ctr = Ctr + 1;
                }
                dr.Close();
                AmiGridView oAmi = new AmiGridView();
                string AmountInWords = AmiGridView.CurrencyToWord(TotalAmt, "");
                AmountInWords += " only /-";

                // With no matching rows, TotalAmt stays 0 and the empty list saves nothing.
                SaveIntoRptvouchers(lstRVch, AmountInWords);

            }
            catch (Exception ae)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ae.Message + " Source : " + ae.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Numbers the rows 1..n in R_SrNo by their list position, marks each as new and saves it
        /// through ObjAmiDL.Save. An empty AmountInWords leaves each row's own words unchanged; a
        /// null one throws on Length and ends in the catch.
        /// </summary>
        public void SaveIntoRptvouchers(List<RPTvouchers> LstRPTVch, string AmountInWords)
        {
            try
            {
                int SrNo = 0;
                for (; SrNo < LstRPTVch.Count; SrNo++)
                {
                    AmiData rptData = new AmiData();
                    int I;
                    if (AmountInWords.Length > 0)
                    {
                        LstRPTVch[SrNo].AmountInWords__R_AmountInWords = AmountInWords;
                    }
                    LstRPTVch[SrNo].SrNo__R_SrNo = SrNo + 1;
                    LstRPTVch[SrNo].SaveFlag = "New";
                    rptData = LstRPTVch[SrNo];
                    I = ObjAmiDL.Save(rptData);

                }

            }
            catch (Exception ae)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ae.Message + " Source : " + ae.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// Saves the header rows with serials 1..n, then adds blank rows until the count reaches
        /// the next multiple of MaxCounter, and writes the last serial number into RT_MaxSrNo.
        /// </summary>
        public void SaveIntoRptvouchersCtr(List<RPTvouchers> LstRPTVch, char WithAdd)
        {

            try
            {
                AmiData rptData = new AmiData();
                RPTvouchers RptVch = new RPTvouchers(objCmp, oGlobal);

                int Counter = 0;
                int PageCount = 0;


                int TotalCount = 0;
                // The page size is read from the company INI under [PaymentAgencyList] MaxCounter,
                // and is 5 when the key is absent.
                string mnucptn = INIAccess.INIRead(oGlobal.CompanyIni, "PaymentAgencyList", "MaxCounter", "5");


                Counter = Convert.ToInt32(mnucptn.ToString());
                TotalCount = Counter;
                PageCount = 1;
                int SrNo = 0;
                for (; SrNo < LstRPTVch.Count; SrNo++)
                {
                    LstRPTVch[SrNo].SrNo__R_SrNo = SrNo + 1;
                    LstRPTVch[SrNo].SrNo__RT_SrNo = SrNo + 1;
                    LstRPTVch[SrNo].Visible__R_Visible = WithAdd;
                    LstRPTVch[SrNo].DFactore__R_DFactore = 1;
                    LstRPTVch[SrNo].SaveFlag = "New";
                    // After the loop, RptVch refers to the last saved item, and the padding below
                    // reuses and changes that same object.
                    RptVch = LstRPTVch[SrNo];
                    rptData = LstRPTVch[SrNo];
                    int I1 = ObjAmiDL.Save(rptData);

                    if ((SrNo + 1) / PageCount == TotalCount)
                    {
                        PageCount++;
                    }
                }
                // After the loop, SrNo equals the item count. With MaxCounter 5: 3 items give ctr1
                // 3 and Counter 2, so padding rows 4 and 5 are added; 7 items give ctr1 2 and
                // Counter 3, so rows 8 to 10 are added; 10 items give ctr1 0 and no padding,
                // because 11 < 5 fails.
                int ctr1 = 0;
                // When the count equals MaxCounter, Counter becomes -1 and ctr1 stays 0, so
                // neither padding branch runs, because SrNo + 1 exceeds TotalCount.
                if (SrNo == Counter)
                {
                    Counter = Counter - (SrNo + 1);
                }
                else
                {
                    ctr1 = SrNo % TotalCount;
                    if (ctr1 > 0)
                        Counter = Counter - ctr1;

                }


                // Each padding row keeps the last item's ids, names, dates and R_SrNo, while
                // ClearData zeroes its amounts and blanks its invoice number. RT_SrNo carries on
                // the count, and each Save with SaveFlag "New" writes one more row.
                if (ctr1 > 0)
                {
                    for (int i = 1; i <= Counter; i++)
                    {
                        SrNo = SrNo + 1;
                        RptVch.InvNo__R_InvNo = "";
                        RptVch.SrNo__RT_SrNo = SrNo;
                        RptVch.Visible__R_Visible = WithAdd;
                        ClearData(ref RptVch);
                        RptVch.SaveFlag = "New";
                        rptData = RptVch;
                        int I2 = ObjAmiDL.Save(rptData);
                    }
                }
                else if (ctr1 == 0 && (SrNo + 1) < TotalCount)
                {
                    for (int i = 1; i <= Counter; i++)
                    {
                        SrNo = SrNo + 1;
                        RptVch.InvNo__R_InvNo = "";
                        ClearData(ref RptVch);
                        RptVch.SrNo__RT_SrNo = SrNo;
                        RptVch.Visible__R_Visible = WithAdd;
                        RptVch.SaveFlag = "New";
                        rptData = RptVch;
                        int I3 = ObjAmiDL.Save(rptData);
                    }
                }

                // MaxSrNo is the last RT_SrNo written, for example 10 for 7 items. It goes to
                // every row sharing the last item's R_Id; rows saved later by the caller do not
                // get it.
                int MaxSrNo = 0;
                MaxSrNo = SrNo;
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd3 = new MySqlCommand("Update rpt_vouchers Set RT_MaxSrNo=" + MaxSrNo + " where R_Id=" + RptVch.Id__R_Id + "", cn);
                cmd3.ExecuteNonQuery();
            }
            catch (Exception ae)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ae.Message + " Source : " + ae.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Zeroes every amount field and blanks the invoice number so a padding row shows no
        /// figures, while ids, names, dates and serial numbers are kept. The object is changed in
        /// place, so the list entry it refers to changes too, even after that entry was saved.
        /// </summary>
        public void ClearData(ref RPTvouchers RptVch)
        {
            try
            {
                RptVch.InvNo__R_InvNo = "";
                RptVch.InvAmt__R_InvAmt = 0;
                RptVch.Amount__R_Amount = 0;
                RptVch.RcvdAmt__R_RcvdAmt = 0;
                RptVch.PendingAmt__R_PendingAmt = 0;
                RptVch.Acc1Amt__R_Acc1Amt = 0;
                RptVch.Acc2Amt__R_Acc2Amt = 0;
                RptVch.Acc3Amt__R_Acc3Amt = 0;
                RptVch.Acc4Amt__R_Acc4Amt = 0;
                RptVch.Acc5Amt__R_Acc5Amt = 0;
                RptVch.Acc6Amt__R_Acc6Amt = 0;
                RptVch.Acc7Amt__R_Acc7Amt = 0;
                RptVch.Acc8Amt__R_Acc8Amt = 0;
                RptVch.Acc9Amt__R_Acc9Amt = 0;
                RptVch.Amt__RT_Amt = 0;
            }
            catch (Exception ae)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ae.Message + " Source : " + ae.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region ==============DELETE===============//
        /// <summary>
        /// Deletes every rpt_vouchers row whose R_MacId is 0, which includes all rows written by
        /// InsertData_FromReferenceDetails_To_rpt_vouchers. Header rows carry oGlobal.MacId and are
        /// removed here only when that value is 0.
        /// </summary>
        public void Delete_Fromrpt_vouchers()
        {
            try
            {
                string str = "";
                cn = objCmp.ConnectForReader(0L);
                str = "Delete from rpt_vouchers where R_MacId = 0";
                MySqlCommand cmd = new MySqlCommand(str, cn);
                cmd.ExecuteNonQuery();
            }
            catch (Exception ae)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ae.Message + " Source : " + ae.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

    }
}
