/*
 * Builds the printable rows for one receipt voucher. It first reads the voucher's SrNo 9 line with
 * its customer and supplier names, left-joined to any 'RCPTD' reference rows and the 'IC' invoice
 * each one points to, and turns each result row into one RPTvouchers object. For every such object
 * it then reads the voucher's lines of entry type RFlag into the numbered account slots, keyed by
 * V_SrNo. The collected list goes to SaveIntoRptvouchersCtr_BRIBERIO, then
 * InsertData_FromReferenceDetails_rpt_vouchers_BRIBERIO runs for the same Id, and a positive lRef
 * from it triggers the RD_Type update. Any exception is shown in a message box and logged but not
 * rethrown, so the caller cannot tell the method failed.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using LorraTor;
using ABM6_Voucher;
namespace ABM6_Voucher.DataLayer
{
    public partial class ReceiptAgencyDL
    {

        //-------------------------------------------
        public void InsertData_In_RPTVoucherFOrReceiptPrinting(long Id, string RFlag, char WithAdd )
        {
            // Both readers are declared outside the try so the catch block can close whichever one
            // is still open when an error occurs.
            MySqlDataReader dt = null, dtACC = null;

            try
            {
                List<ABM6_Voucher.Defination.RPTvouchers> obj = new List<ABM6_Voucher.Defination.RPTvouchers>();

                string strQry = "";


                // The shared field cn is reassigned here and again before each later query, so it
                // always holds the connection of the most recent step.
                cn = this.objCmp.ConnectForReader(0);

                //==================On (V.V_Id = B.R_Id) 
                strQry = " select * from ( ";
                strQry = strQry + " select V.*,AM.AM_AccName SuppName,AC.AM_Accname CustName from vouchers V,account_master AM,account_master AC ";
                // AM is joined on V_Acc2ID and returned as SuppName, while AC is joined on V_AccId
                // and returned as CustName. Id is a long, so concatenating it adds only digits to
                // the SQL.
                strQry = strQry + " where V.V_Acc2ID = AM.AM_AccId and V.V_AccId = AC.AM_AccID  ";
                strQry = strQry + " and V.V_Id = " + Id + " and V.V_EntryType = 'RCPTD' and V_SrNo = 9) ";
                // The left join keeps the voucher row when no reference exists, with B's columns
                // null. A receipt with several matching reference rows yields one result row each,
                // and so several RPTvouchers with the same Id.
                strQry = strQry + " A left join ( ";
                strQry = strQry + " select R.*,C.AM_AccName Cust2Name,S.AM_AccName Supp2Name ,REf.R_Id RID,Ref.R_Date InvDate,Ref.R_No InvNo,Ref.R_Amt RAmt ";
                strQry = strQry + " from reference R,account_master C ,account_master S,Reference Ref ";
                strQry = strQry + " where R.R_AccId = C.AM_AccId and R.R_Acc2Id = S.AM_AccId and R.R_REfId = Ref.R_Id and REf.R_Type = 'IC' and  R.R_Type = 'RCPTD' and R.R_Id = " + Id + ") B";
                strQry = strQry + " on A.V_Id = B.R_Id ";
                strQry = strQry + " order by A.V_Date,A.V_VchNo ";
                MySqlCommand cmd = new MySqlCommand(strQry, this.cn);
                dt = cmd .ExecuteReader ();

                while (dt.Read())
                {

                    ABM6_Voucher.Defination.RPTvouchers oDefinitinon = new ABM6_Voucher.Defination.RPTvouchers(this.objCmp, oGlobal);
                    oDefinitinon.Visible__R_Visible   = WithAdd;
                    oDefinitinon.Id__R_Id = Convert.ToInt64(dt["V_Id"].ToString());
                    oDefinitinon.TypeR__R_Type = dt["V_Type"].ToString();
                    oDefinitinon.MacId__R_MacId = oGlobal.MacId;
                    oDefinitinon.VoucherNo__R_VoucherNo = dt["V_VoucherNo"].ToString();
                    // A null column comes back as DBNull, whose ToString is "", so a missing date
                    // leaves Date__R_Date at its default instead of throwing.
                    if (dt["V_Date"] != null && dt["V_Date"].ToString() != "")
                    { oDefinitinon.Date__R_Date = Convert.ToDateTime(dt["V_Date"].ToString()); }
                    // These conversions have no empty check, so a null account id gives "",
                    // Convert.ToInt64 throws FormatException, and the whole method ends in the
                    // catch block.
                    oDefinitinon.CustId__R_CustId = Convert.ToInt64(dt["V_AccId"].ToString());
                    oDefinitinon.SuppId__R_SuppId = Convert.ToInt64(dt["V_Acc2Id"].ToString());
                    oDefinitinon.CustName__R_CustName = dt["CustName"].ToString();
                    oDefinitinon.SuppName__R_SuppName = dt["SuppName"].ToString();
                    oDefinitinon.Amount__R_Amount = Convert.ToDouble(dt["V_Amt"].ToString());
                    // The text " Only /- " is appended to the stored amount in words, so the
                    // printed line reads, for example, "One Hundred Only /- ".
                    oDefinitinon.AmountInWords__R_AmountInWords = dt["V_AmtInWords"].ToString() + " Only /- " ;
                    oDefinitinon.Remarks__R_Remarks = dt["V_Remarks"].ToString();
                    // R_Id is empty only when the left join found no reference row, and then all
                    // invoice fields keep their defaults.
                    if (dt["R_Id"] != null && dt["R_Id"].ToString() != "")
                    {
                        oDefinitinon.RefIdR__R_RefId = Convert.ToInt64(dt["R_Refid"].ToString());
                        oDefinitinon.InvDate__R_InvDate = Convert.ToDateTime(dt["InvDate"].ToString());
                        oDefinitinon.InvNo__R_InvNo = dt["InvNo"].ToString();
                        // InvAmt reads R_Amt, which in the joined row comes from R.*, while the
                        // invoice's own amount is returned under the alias RAmt.
                        oDefinitinon.InvAmt__R_InvAmt = Convert.ToDouble(dt["R_Amt"].ToString());
                        oDefinitinon.Cust2Name__R_Cust2Name = dt["Cust2Name"].ToString();
                        oDefinitinon.Supp2Name__R_Supp2Name = dt["Supp2Name"].ToString();
                        oDefinitinon.Cust2Id__R_Cust2Id= Convert.ToInt64(dt["R_AccId"].ToString());
                        oDefinitinon.Supp2Id__R_Supp2Id= Convert.ToInt64(dt["R_Acc2Id"].ToString());
                    }



                    //==============
                    cn = this.objCmp.ConnectForReader(1);


                    // This runs on the connection taken just above because dt still has a reader
                    // open on the earlier one, and a MySQL connection allows one open reader at a
                    // time. The query uses only Id and RFlag, so it returns the same lines for
                    // every outer row.
                    strQry = "select V.*,  AM.AM_AccName AccName,  AD.AD_City Address from vouchers V ,account_master AM ,account_detail AD ";
                    strQry = strQry + " where  V.V_AccID = AM.Am_AccId  and V.V_AccID = AD.AD_AccId ";
                    strQry = strQry + " and V.V_Id = " + (Id) + " and V.V_EntryType  = @RFlag";
                 
                    MySqlCommand cmdACC = new MySqlCommand(strQry, this.cn);
                    // Only RFlag is passed as a parameter, while Id is joined into the SQL text.
                    cmdACC.Parameters.AddWithValue("@RFlag", RFlag);

                    dtACC = cmdACC.ExecuteReader();

                    while (dtACC.Read())
                    {
                        int SrNo;
                        // int.Parse throws on an empty or null V_SrNo, which ends the method in
                        // the catch block.
                        SrNo = int.Parse( dtACC["V_SrNo"].ToString());
                        // SrNo 1 to 8 each fill one Acc slot, and any other value, such as the 9
                        // used by the first query, is skipped. If two lines share a SrNo, the
                        // later one overwrites the earlier.
                        if (SrNo == 1)
                        {
                            oDefinitinon .Acc1Name__R_Acc1Name = dtACC["AccName"].ToString();
                            oDefinitinon.Acc1Amt__R_Acc1Amt= Convert.ToDouble(dtACC["V_Amt"].ToString());
                            // Convert.ToChar on a string needs exactly one character, so an empty
                            // or longer V_Sign throws FormatException.
                            oDefinitinon.Acc1AmtSign__R_Acc1AmtSign = Convert.ToChar(dtACC["V_Sign"].ToString());
                        }
                        //----------------
                        if (SrNo == 2)
                        {
                            oDefinitinon .Acc2Name__R_Acc2Name = dtACC["AccName"].ToString();
                            oDefinitinon.Acc2Amt__R_Acc2Amt= Convert.ToDouble(dtACC["V_Amt"].ToString());
                            oDefinitinon.Acc2AmtSign__R_Acc2AmtSign = Convert.ToChar(dtACC["V_Sign"].ToString());
                        }
                        //------------
                        if (SrNo == 3)
                        {
                            oDefinitinon .Acc3Name__R_Acc3Name = dtACC["AccName"].ToString();
                            oDefinitinon.Acc3Amt__R_Acc3Amt= Convert.ToDouble(dtACC["V_Amt"].ToString());
                            oDefinitinon.Acc3AmtSign__R_Acc3AmtSign = Convert.ToChar(dtACC["V_Sign"].ToString());
                        }
                        //---------
                        if (SrNo == 4)
                        {
                            oDefinitinon .Acc4Name__R_Acc4Name = dtACC["AccName"].ToString();
                            oDefinitinon.Acc4Amt__R_Acc4Amt= Convert.ToDouble(dtACC["V_Amt"].ToString());
                            oDefinitinon.Acc4AmtSign__R_Acc4AmtSign = Convert.ToChar(dtACC["V_Sign"].ToString());
                        }
                        //---------
                        if (SrNo == 5)
                        {
                            oDefinitinon .Acc5Name__R_Acc5Name = dtACC["AccName"].ToString();
                            oDefinitinon.Acc5Amt__R_Acc5Amt= Convert.ToDouble(dtACC["V_Amt"].ToString());
                            oDefinitinon.Acc5AmtSign__R_Acc5AmtSign = Convert.ToChar(dtACC["V_Sign"].ToString());
                        }
                        //-----------
                        if (SrNo == 6)
                        {
                            oDefinitinon .Acc6Name__R_Acc6Name = dtACC["AccName"].ToString();
                            oDefinitinon.Acc6Amt__R_Acc6Amt = Convert.ToDouble(dtACC["V_Amt"].ToString());
                            oDefinitinon.Acc6AmtSign__R_Acc6AmtSign = Convert.ToChar(dtACC["V_Sign"].ToString());
                        }
                        //-------------
                        if (SrNo == 8)
                        {
                            oDefinitinon .Acc8Name__R_Acc8Name = dtACC["AccName"].ToString();
                            oDefinitinon.Acc8Amt__R_Acc8Amt = Convert.ToDouble(dtACC["V_Amt"].ToString());
                            oDefinitinon.Acc8AmtSign__R_Acc8AmtSign = Convert.ToChar(dtACC["V_Sign"].ToString());
                        }
                        //--------
                        if (SrNo == 7)
                        {
                            oDefinitinon .Acc7Name__R_Acc7Name = dtACC["AccName"].ToString();
                            oDefinitinon.Acc7Amt__R_Acc7Amt = Convert.ToDouble(dtACC["V_Amt"].ToString());
                            oDefinitinon.Acc7AmtSign__R_Acc7AmtSign = Convert.ToChar(dtACC["V_Sign"].ToString());
                        }
                        //---------------
                    }
                    // The inner reader is closed before the next outer row opens another one.
                    dtACC.Close();
                    //=============================
                    obj.Add(oDefinitinon);

                }

                // If the voucher was not found, obj is empty but is still passed on to the save
                // call.
                dt.Close();
                SaveIntoRptvouchersCtr_BRIBERIO(obj, WithAdd );
                int lRef=0;
                // lRef starts at 0 and is read back only through the ref argument, so the update
                // below runs only when that call sets it above 0.
                InsertData_FromReferenceDetails_rpt_vouchers_BRIBERIO (Id, RFlag , ref lRef );

                if (lRef > 0)
                {
                    // A fresh connection is taken because cn last pointed at the connection used
                    // by the per-row queries.
                    cn = this.objCmp.ConnectForReader(0);
					
                    // Every report row of this voucher gets the entry type, including those saved
                    // above by SaveIntoRptvouchersCtr_BRIBERIO.
                    MySqlCommand cmdR = new MySqlCommand("Update rpt_vouchers Set RD_Type=@RFlag where R_Id=" + Id + "", cn);
                    cmdR.Parameters.AddWithValue("@RFlag", RFlag);

                    cmdR.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                // Only readers that were actually opened are closed, since each is null until
                // ExecuteReader returns.
                if (dt != null) dt.Close();
                if (dtACC != null) dtACC.Close();
                LogMessage =  "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                // The message box blocks until the user dismisses it, and the log is written only
                // after that.
                MessageBox.Show(LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(LogMessage);
               

            }
        
        }
        //--------------------------------
    }
}
