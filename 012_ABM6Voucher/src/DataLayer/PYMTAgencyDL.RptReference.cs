/*
 * Builds one printable receipt row in the rpt_vouchers table from a stored voucher, and clears
 * this machine's rows from that table. InsertData_In_RPTVoucherForReceipt reads every vouchers row
 * for a voucher id and entry type. It flattens them into one RPTvouchers object, using
 * referenceName to add the other party's account details from the reference table, and passes it
 * to ObjAmiDL.Save. It then calls InsertData_FromReferenceDetails_To_rpt_vouchers and may stamp
 * the written rows with the type. Each method reassigns the shared cn connection field, and each
 * reports errors through a message box and the exception log.
 */
using System;
using LorraTor;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Reflection;
using ABM6_Voucher.Defination;
using ABM6_reference;

namespace ABM6_Voucher.DataLayer
{
    public partial class PYMTAgencyDL
    {
        #region Method
        /// <summary>
        /// Joins one reference row to account_master and account_detail twice each. R_AccId
        /// supplies AccName and CustAdd, and R_Acc2Id supplies Acc1Name and SuppAdd. These are
        /// inner joins, so a reference row is missed if either account lacks a master or detail
        /// row. With several matching rows the last one read wins. With none, the freshly built
        /// referenceM is returned unfilled. Null is returned only when an exception was caught.
        /// </summary>
        public referenceM referenceName(Int64 Id, string RefFlag)
        {
            try
            {
                referenceM objRef = new referenceM(objCmp, oGlobal);
                cn = objCmp.ConnectForReader(1);

                string Sql = "";

                Sql = "select R.*,AM1.AM_AccName AccName, AM2.AM_AccName Acc1Name,AD1.AD_PrintingAddress CustAdd, AD2.AD_PrintingAddress SuppAdd from reference R,account_master AM1 ,account_master AM2,account_detail Ad1,account_detail Ad2 where R.R_AccId = AM1.Am_AccId and R.R_Acc2Id = AM2.Am_AccId and AD1.AD_AccId = R.R_AccId and  AD2.AD_AccID = R.R_Acc2Id and R.R_Id = " + Id + " and R.R_Type = @RefFlag";

                MySqlCommand cmd = new MySqlCommand(Sql, cn);
                // A null flag is sent as an empty string rather than as DBNull, so the comparison
                // still runs against a string value.
                cmd.Parameters.AddWithValue("@RefFlag", RefFlag ?? "");
                MySqlDataReader srd = cmd.ExecuteReader();
                while (srd.Read())
                {
                    objRef.Id__R_Id = Convert.ToInt64(srd["R_Id"].ToString());
                    objRef.MacId__R_MacId = int.Parse(srd["R_MacId"].ToString());
                    objRef.RecId__R_RecId = int.Parse(srd["R_RecId"].ToString());
                    objRef.UserId__R_UserId = int.Parse(srd["R_UserId"].ToString());
                    objRef.Type__R_Type = srd["R_Type"].ToString();
                    objRef.RefId__R_RefId = Convert.ToInt64(srd["R_RefId"].ToString());
                    objRef.RefType__R_RefType = srd["R_RefType"].ToString();
                    objRef.No__R_No = srd["R_No"].ToString();

                    // The date is copied only when the column text is non-empty, so an empty date
                    // keeps whatever referenceM starts with instead of failing in
                    // Convert.ToDateTime.
                    if (srd["R_Date"] != null && srd["R_Date"].ToString() != "")
                    {
                        objRef.Date__R_Date = Convert.ToDateTime(srd["R_Date"].ToString());
                    }

                    objRef.AccId__R_AccId = Convert.ToInt32(srd["R_AccId"].ToString());
                    objRef.Acc2Id__R_Acc2Id = Convert.ToInt32(srd["R_Acc2Id"].ToString());
                    objRef.Amount__R_Amt = Convert.ToDouble(srd["R_Amt"].ToString());
                    // The words form is derived from the amount already parsed on the line above,
                    // not read from the row.
                    objRef.AmtInWords__R_AmtInWords = Weldano.AmiGridView.CurrencyToWord(objRef.Amount__R_Amt, "");
                    // Convert.ToChar on a string throws unless it has exactly one character. That
                    // exception lands in the catch below, and the method returns null.
                    objRef.Sign__R_Sign = Convert.ToChar(srd["R_Sign"].ToString());
                    objRef.Clear__R_Clear = srd["R_Clear"].ToString();

                    if (srd["R_ManualClear"] != null && srd["R_ManualClear"].ToString() != "")
                    {
                        objRef.ManualClear__R_ManualClear = srd["R_ManualClear"].ToString();
                    }

                    objRef.Acc1Name = srd["Acc1Name"].ToString();
                    objRef.AccName = srd["AccName"].ToString();
                    objRef.CustAdd = srd["CustAdd"].ToString();
                    objRef.SuppAdd = srd["SuppAdd"].ToString();
                }
                return objRef;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  "
                    + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// V_SrNo routes each voucher row into fixed fields. Row 9 fills the header: voucher,
        /// customer, supplier from the reference table, amount and amount in words. Rows 1 to 8
        /// fill the matching AccN name, amount and sign fields, and any other serial number is
        /// ignored. Row order does not matter because each serial number writes its own fields, but
        /// a repeated serial number overwrites the earlier row's values. Without a row 9 the
        /// reference lookup never runs.
        /// </summary>
        public void InsertData_In_RPTVoucherForReceipt(Int64 Id, string Type, char WithAdd)
        {
            try
            {
                RPTvouchers objPY = new RPTvouchers(objCmp, oGlobal);
                cn = objCmp.ConnectForReader(0);

                string sql = "";
                sql = sql + "select V.*,  AM.AM_AccName AccName,  AD.AD_PrintingAddress AccAdd  from vouchers V ,account_master AM ,account_detail AD";
                sql = sql + " where  V_AccID = AM.Am_AccId and V_AccID = AD.AD_AccId  ";
                sql = sql + " and V_Id = " + Id + " and V_EntryType  = @Type";

                MySqlCommand cmd = new MySqlCommand(sql, cn);
                cmd.Parameters.AddWithValue("@Type", Type ?? "");
                MySqlDataReader srd = cmd.ExecuteReader();
                while (srd.Read())
                {
                    int iCount;
                    iCount = int.Parse(srd["V_SrNo"].ToString());

                    if (iCount == 9)
                    {
                        objPY.Id__R_Id = Convert.ToInt64(srd["V_Id"].ToString());
                        objPY.VoucherNo__R_VoucherNo = srd["V_VoucherNo"].ToString();

                        if (srd["V_Date"] != null && srd["V_Date"].ToString() != "")
                        {
                            objPY.Date__R_Date = Convert.ToDateTime(srd["V_Date"].ToString());
                        }

                        objPY.CustName__R_CustName = srd["AccName"].ToString();
                        objPY.CustAdd__R_CustAdd = srd["AccAdd"].ToString();

                        referenceM objRef = new referenceM(objCmp, oGlobal);
                        // The voucher's V_Id is used as the reference R_Id, always with the fixed
                        // type RCPTD, whatever Type the caller passed.
                        objRef = referenceName(Convert.ToInt64(objPY.Id__R_Id.ToString()), "RCPTD");

                        objPY.SuppId__R_SuppId = objRef.Acc2Id__R_Acc2Id;

                        // When referenceName found no row, the name and address were never
                        // assigned, so they are copied only when present.
                        if (objRef.Acc1Name != null)
                        {
                            objPY.SuppName__R_SuppName = objRef.Acc1Name.ToString();
                        }

                        if (objRef.SuppAdd != null)
                        {
                            objPY.SuppAdd__R_SuppAdd = objRef.SuppAdd.ToString();
                        }

                        // V_Amt is stored twice, as the customer amount and as the amount shown in
                        // words. Here the sign stays a string, while rows 1 to 8 convert theirs to
                        // a char.
                        objPY.CustAmt__R_CustAmt = Convert.ToDouble(srd["V_Amt"].ToString());
                        objPY.CustAmtSign__R_CustAmtSign = (srd["V_Sign"].ToString());
                        objPY.Amount__R_Amount = Convert.ToDouble(srd["V_Amt"].ToString());
                        objPY.Remarks__R_Remarks = (srd["V_Remarks"].ToString());
                        objPY.Type__RD_Type = "";

                        objPY.TypeR__R_Type = (srd["V_EntryType"].ToString());
                        // Extra1 keeps the entry type the caller asked for, alongside TypeR, which
                        // holds the value read from the row.
                        objPY.Extra1__R_Extra1 = Type;

                        Weldano.AmiGridView clsObj = new Weldano.AmiGridView();
                        string strInword = Weldano.AmiGridView.CurrencyToWord(objPY.Amount__R_Amount, "");
                        // Example: a words string W is stored as W followed by " only /-".
                        objPY.AmountInWords__R_AmountInWords = strInword + " only /-";
                    }
                    if (iCount == 1)
                    {
                        objPY.Acc1Name__R_Acc1Name = srd["AccName"].ToString();
                        objPY.Acc1Amt__R_Acc1Amt = Convert.ToDouble(srd["V_Amt"].ToString());
                        objPY.Acc1AmtSign__R_Acc1AmtSign = Convert.ToChar(srd["V_Sign"].ToString());
                    }
                    if (iCount == 2)
                    {
                        objPY.Acc2Name__R_Acc2Name = srd["AccName"].ToString();
                        objPY.Acc2Amt__R_Acc2Amt = Convert.ToDouble(srd["V_Amt"].ToString());
                        objPY.Acc2AmtSign__R_Acc2AmtSign = Convert.ToChar(srd["V_Sign"].ToString());
                    }
                    if (iCount == 3)
                    {
                        objPY.Acc3Name__R_Acc3Name = srd["AccName"].ToString();
                        objPY.Acc3Amt__R_Acc3Amt = Convert.ToDouble(srd["V_Amt"].ToString());
                        objPY.Acc3AmtSign__R_Acc3AmtSign = Convert.ToChar(srd["V_Sign"].ToString());
                    }
                    if (iCount == 4)
                    {
                        objPY.Acc4Name__R_Acc4Name = srd["AccName"].ToString();
                        objPY.Acc4Amt__R_Acc4Amt = Convert.ToDouble(srd["V_Amt"].ToString());
                        objPY.Acc4AmtSign__R_Acc4AmtSign = Convert.ToChar(srd["V_Sign"].ToString());
                    }
                    if (iCount == 5)
                    {
                        objPY.Acc5Name__R_Acc5Name = srd["AccName"].ToString();
                        objPY.Acc5Amt__R_Acc5Amt = Convert.ToDouble(srd["V_Amt"].ToString());
                        objPY.Acc5AmtSign__R_Acc5AmtSign = Convert.ToChar(srd["V_Sign"].ToString());
                    }
                    if (iCount == 6)
                    {
                        objPY.Acc6Name__R_Acc6Name = srd["AccName"].ToString();
                        objPY.Acc6Amt__R_Acc6Amt = Convert.ToDouble(srd["V_Amt"].ToString());
                        objPY.Acc6AmtSign__R_Acc6AmtSign = Convert.ToChar(srd["V_Sign"].ToString());
                    }
                    if (iCount == 8)
                    {
                        objPY.Acc8Name__R_Acc8Name = srd["AccName"].ToString();
                        objPY.Acc8Amt__R_Acc8Amt = Convert.ToDouble(srd["V_Amt"].ToString());
                        objPY.Acc8AmtSign__R_Acc8AmtSign = Convert.ToChar(srd["V_Sign"].ToString());
                    }
                    if (iCount == 7)
                    {
                        objPY.Acc7Name__R_Acc7Name = srd["AccName"].ToString();
                        objPY.Acc7Amt__R_Acc7Amt = Convert.ToDouble(srd["V_Amt"].ToString());
                        objPY.Acc7AmtSign__R_Acc7AmtSign = Convert.ToChar(srd["V_Sign"].ToString());
                    }
                }
                // The reader is closed before the save and detail steps, because a MySqlConnection
                // allows only one open reader at a time.
                srd.Close();

                objPY.SaveFlag = "New";
                // Tagging the row with oGlobal.MacId is what lets Delete_Rpt_reference later
                // remove exactly this machine's report rows.
                objPY.MacId__R_MacId = oGlobal.MacId;
                objPY.Visible__R_Visible = WithAdd;
                objPY.SrNo__R_SrNo = 1;

                AmiData obj = new AmiData();
                // The new AmiData is replaced at once by objPY, so Save receives the filled report
                // object through its AmiData base type.
                obj = objPY;
                obj.SaveFlag = "New";
                int R_Id;
                R_Id = ObjAmiDL.Save((AmiData)obj);
                // iLineCount starts at 0 and is passed by ref. Only a positive value after the
                // call triggers the type update below.
                int iLineCount = 0;
                InsertData_FromReferenceDetails_To_rpt_vouchers(Id, Type, ref iLineCount);

                if (iLineCount > 0)
                {
                    cn = this.objCmp.ConnectForReader(1);
                    MySqlCommand cmdDetail;
                    // Every rpt_vouchers row whose R_Id equals the voucher id gets RD_Type set,
                    // whatever its R_MacId, and this includes a saved header whose Type__RD_Type
                    // was left empty.
                    cmdDetail = new MySqlCommand("Update rpt_vouchers Set RD_Type=@Type where R_Id=" + Id, cn);
                    cmdDetail.Parameters.AddWithValue("@Type", Type ?? "");
                    cmdDetail.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                // The error is only shown and logged. The method returns nothing, so the caller
                // cannot tell that the report row may be missing or incomplete.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  "
                    + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletes every rpt_vouchers row tagged with this machine's MacId and leaves other
        /// machines' rows alone. It returns 1 when the statement ran, even if no row matched, and 0
        /// after a caught error.
        /// </summary>
        public int Delete_Rpt_reference()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int MachineNo = oGlobal.MacId;
                string sql = "delete from rpt_vouchers where R_MacId=" + MachineNo + "";
                MySqlCommand cmd = new MySqlCommand(sql, cn);
                cmd.ExecuteNonQuery();
                return 1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  "
                    + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        #endregion
    }
}
