/*
 * Turns a saved purchase challan into accounting records and keeps linked challans in step with
 * it. Save_PurchaseToVoucher_LR writes one header voucher line for the bill amount. It then reuses
 * that same Voucher object for every charge, discount, round-off and surcharge line, posting each
 * through Insert_salesData, which flips the sign and switches the account and serial number.
 * Save_PurchaseToVoucher_HamaliBroker_LR posts an owner-paid handling adjustment the same way, and
 * Save_PurchaseToreference_LR writes the matching outstanding-bill reference. Clear_LRFromMF
 * copies the purchase's invoice number and date onto linked challan_master rows, or blanks them.
 * Every method reports errors with a message box and a log entry instead of throwing.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.Data;
using System.Data.Common;
using MySql.Data.MySqlClient;

using LorraTor;
using ABM6_Account;
using ABM6_Item;
using ABM6_Voucher;
using ABM6_reference;

using Weldano;

namespace ABM6_Challan.DataLayer
{
   public partial class PChallanDL
    {

      
        /// <summary>
        /// For purchase Id, finds every transaction row linked to a challan (IT_ChallanId &gt; 0)
        /// and updates that challan_master row. The update uses the purchase master's invoice
        /// number and date. When no linked rows are found, nothing is updated.
        /// </summary>
        public void Clear_LRFromMF(long Id, String ManualClearFlag)
        {
            try
            {
                // The shared field cn is replaced here, so later calls on this instance use
                // whichever connection was opened last.
                cn = objCmp.ConnectForReader(2);
                String strSQL = "";
                DataTable dt = new DataTable();

                // The join on IT_Id = IM_Id gives every linked challan row the purchase's own
                // invoice number and date. Challans with id 0 or below are left out, so they are
                // never touched.
                strSQL = " SELECT  IT.IT_ChallanId,IM.IM_InvoiceNo,IM.IM_Date from purchasechallan_transaction IT,purchasechallan_master IM WHERE IT.IT_Id = IM.IM_Id and IT.IT_Id in(" + Id + ") and IT_ChallanId > 0 ";

                MySqlDataAdapter sda = new MySqlDataAdapter(strSQL, cn);
                sda.Fill(dt);

                String strUpdateSQL = "";
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    String strMFId = "";
                    String strMFInvoiceNo = "";
                    DateTime dtMFDate;
                    // A challan can be linked more than once. It then gets one UPDATE per row,
                    // each writing the same values.
                    strMFId = dt.Rows[i]["IT_ChallanId"].ToString();
                    strMFInvoiceNo = dt.Rows[i]["IM_InvoiceNo"].ToString();
                    // The date is parsed from its string form. A NULL IM_Date gives an empty
                    // string, so Convert.ToDateTime throws, the catch handles it, and any
                    // remaining rows go unprocessed.
                    dtMFDate = Convert.ToDateTime(dt.Rows[i]["IM_Date"].ToString());
                    // Only the exact string "T" stamps the GR number and date. Any other value,
                    // such as "F", blanks them and writes that same value into both clear flags.
                    if (ManualClearFlag == "T")
                    {
                        strUpdateSQL = " Update  challan_master set IM_GrNo = @GrNo,IM_Grdate = @GrDate, IM_RClear =@ClearFlag,IM_RMClear = @ClearFlag";
                        strUpdateSQL = strUpdateSQL + " where IM_Id = @MFId;";
                    }
                    else
                    {
                        // This branch sets GR number to an empty string and GR date to NULL; only
                        // @ClearFlag and @MFId from the bound parameters are referenced.
                        strUpdateSQL = " Update  challan_master set IM_GrNo = '',IM_Grdate = null, IM_RClear =@ClearFlag,IM_RMClear = @ClearFlag";
                        strUpdateSQL = strUpdateSQL + " where IM_Id = @MFId;";

                    }


                    MySqlCommand cmd = new MySqlCommand(strUpdateSQL, cn);
                    cmd.Parameters.AddWithValue("@GrNo", strMFInvoiceNo);
                    // The date is sent as a yyyy-MM-dd string, not as a DateTime value.
                    cmd.Parameters.AddWithValue("@GrDate", dtMFDate.ToString("yyyy-MM-dd"));
                    cmd.Parameters.AddWithValue("@ClearFlag", ManualClearFlag);
                    cmd.Parameters.AddWithValue("@MFId", strMFId);
                    cmd.ExecuteNonQuery();
                    
                }

            }
            catch (Exception ex)
            {
                // The exception is shown and logged but not rethrown. Callers cannot tell that
                // some or all of the updates failed.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        

        /// <summary>
        /// Writes the purchase voucher. Serial 1 credits the bill amount to the supplier, or to the
        /// cash account for non-credit bills. Each configured charge then gets a contra line on its
        /// own account, using the serial numbers 5–17, 8 and 9 seen below. For example, a 1000.00
        /// bill with 50.00 handling gives: supplier credit 1000.00 (serial 1), then handling
        /// account debit 50.00 (serial 5). If an exception occurs partway, lines saved before it
        /// stay saved.
        /// </summary>
        public void Save_PurchaseToVoucher_LR(ref Defination.PChallan ObjInvoice, String SaveFlag, String StrType, bool blnUpdateClosing)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                #region Voucher

                // One Voucher object carries the shared header fields (id, date, voucher number,
                // remarks, GST type) into every later line. Later blocks change only amount,
                // words, sign, account and serial.
                Voucher objV = new Voucher();

                objV.ID__V_Id = ObjInvoice.Id__IM_Id;
                objV.MacId__V_MacId = ObjInvoice.MacId__IM_MacId;
                objV.RecordId__V_RecId = ObjInvoice.RecordId__IM_RecId;
                objV.UserId__V_UserId = ObjInvoice.UserId__IM_UserId;
                objV.Year__V_Year = ObjInvoice.Year__IM_Year;
                objV.EntryType__V_EntryType = "P";
                objV.VoucherDate__V_Date = ObjInvoice.Date__IM_Date;
                // Only the exact text "Credit" posts against the customer account; any other
                // value, including null, posts against oGlobal.cashAcc.
                if (ObjInvoice.CashCredit__IM_CashCredit == "Credit")
                {
                    objV.AccountId__V_AccId = ObjInvoice.CustomerId__IM_CustId;
                }
                else
                {
                    objV.AccountId__V_AccId = oGlobal.cashAcc;
                }

                objV.Amount__V_Amt = ObjInvoice.BillAmt__IM_BillAmt;

                // Amounts are rounded to two decimals with halves away from zero, e.g. 100.005
                // becomes 100.01, before being saved and converted to words.
                objV.Amount__V_Amt = Math.Round(objV.Amount__V_Amt, 2, MidpointRounding.AwayFromZero);
                objV.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objV.Amount__V_Amt, "");
                objV.AmountSign__V_Sign = "C";
                // The header is serial 1. Each contra line below gets its serial from the SrNo
                // argument of Insert_salesData.
                objV.SerialNumber__V_SrNo = 1;
                objV.RefNo__V_RefNo = ObjInvoice.CustRefNo__IM_CustRefNo;
                objV.RefType__V_RefType = ObjInvoice.Type__IM_Type;
                objV.Prefix__V_Prefix = ObjInvoice.Prefix__IM_Prefix;
                objV.Suffix__V_Suffix = ObjInvoice.Suffix__IM_Suffix;

                objV.VchNo__V_VchNo = ObjInvoice.InvNo__IM_InvNo;
                objV.VoucherNo__V_VoucherNo = ObjInvoice.InvoiceNumber__IM_InvoiceNo;
                objV.Remarks__V_Remarks = ObjInvoice.Remarks1__IM_Remarks1;
                objV.GSTType__V_GSTType = ObjInvoice.Remarks3__IM_Remarks3;
                objV.ReverseFlag__V_ReverseFlag = ObjInvoice.ReverseCharge__IM_ReverseCharge;

                objV.VoucherType__V_Type = StrType;

                objV.SaveFlag = "New";
                objV.WhereCondition = "";

                // Voucher is handed to the generic Save through its AmiData type. The new
                // AmiData() instance is replaced straight away.
                AmiData objAmiData = new AmiData();
                objAmiData = objV;
                ObjAmiDL.Save(objAmiData);

                // Opening/closing balances are refreshed per account right after each line is
                // saved, only when the caller asks for it.
                if (blnUpdateClosing == true)
                {
                    UpdateOP.UpdateopeningClosing_Transaction(objV.AccountId__V_AccId, objCmp, oGlobal, ObjAmiDL);
                }


                //----- Net
                double intDiff = 0;
                // intAmount starts as the rounded bill amount and each posted charge is subtracted
                // from it. For example, 1000.00 − 50.00 handling − 20.00 detention leaves 930.00.
                double intAmount = ObjInvoice.BillAmt__IM_BillAmt;


                intAmount = Math.Round(intAmount, 2, MidpointRounding.AwayFromZero);

                double charges3 = 0;
                double charges2 = 0;
                double charges4 = 0;
                double Charges6 = 0;
                double charges11 = 0;
                double Charges9 = 0;
                double Charges10 = 0;
                double Charges12 = 0;
                double Charges13 = 0;
                double Charges14 = 0;
                double Charges15 = 0;

                #region Handling Charges

                // Each charge block runs only when its target account id is non-zero and its
                // amount is strictly positive. Zero or negative charges are skipped entirely.
                if ((oGlobal.HamaliCharges != 0) && (ObjInvoice.Chrg3Amt__IM_Chrg3Amt > 0))
                {
                    charges3 = ObjInvoice.Chrg3Amt__IM_Chrg3Amt;
                    charges3 = Math.Round(charges3, 2, MidpointRounding.AwayFromZero);
                    intAmount = intAmount - charges3;


                    // Setting "C" here makes Insert_salesData flip it to "D". Ordinary charges
                    // therefore land as debits, opposite the supplier's credit.
                    if (charges3 < 0)
                    {
                        objV.AmountSign__V_Sign = "D";
                        charges3 = charges3 * -1;
                    }
                    else
                    {
                        objV.AmountSign__V_Sign = "C";
                    }

                    // Amount and words are overwritten on the shared object. Each line must set
                    // them before calling Insert_salesData, or it would repost the previous line's
                    // figures.
                    objV.Amount__V_Amt = charges3;
                    objV.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objV.Amount__V_Amt, "");
                        // Serial 5 posts to the handling-charges account. Insert_salesData also
                        // changes objV's account, serial and sign, and those values persist into
                        // the next block.
                        Insert_salesData(objV, oGlobal.HamaliCharges, 5, blnUpdateClosing);

                }
                #endregion

                #region Detention Charges

                if ((oGlobal.DetentionCharges != 0) && (ObjInvoice.Chrg2Amt__IM_Chrg2Amt > 0))
                {
                    charges2 = ObjInvoice.Chrg2Amt__IM_Chrg2Amt;
                    charges2 = Math.Round(charges2, 2, MidpointRounding.AwayFromZero);
                    intAmount = intAmount - charges2;

                    if (charges2 < 0)
                    {
                        objV.AmountSign__V_Sign = "D";
                        charges2 = charges2 * -1;
                    }
                    else
                    {
                        objV.AmountSign__V_Sign = "C";
                    }

                    objV.Amount__V_Amt = charges2;
                    objV.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objV.Amount__V_Amt, "");
                        Insert_salesData(objV, oGlobal.DetentionCharges, 6, blnUpdateClosing);

                }
                #endregion

                #region CheckPost Charges

                if ((oGlobal.CheckPostCharges != 0) && (ObjInvoice.Chrg4Amt__IM_Chrg4Amt > 0))
                {
                    charges4 = ObjInvoice.Chrg4Amt__IM_Chrg4Amt;
                    charges4 = Math.Round(charges4, 2, MidpointRounding.AwayFromZero);
                    intAmount = intAmount - charges4;

                    if (charges4 < 0)
                    {
                        objV.AmountSign__V_Sign = "D";
                        charges4 = charges4 * -1;
                    }
                    else
                    {
                        objV.AmountSign__V_Sign = "C";
                    }

                    objV.Amount__V_Amt = charges4;
                    objV.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objV.Amount__V_Amt, "");
                        Insert_salesData(objV, oGlobal.CheckPostCharges, 7, blnUpdateClosing);

                }
                #endregion

                #region Loading Discount


                if ((oGlobal.LoadingDisc != 0) && (ObjInvoice.Chrg6Amt__IM_Chrg6Amt > 0))
                {
                    Charges6 = ObjInvoice.Chrg6Amt__IM_Chrg6Amt;
                    Charges6 = Math.Round(Charges6, 2, MidpointRounding.AwayFromZero);
                    intAmount = intAmount - Charges6;

                    // Discount-type lines start from "D", the reverse of charges. After the flip
                    // in Insert_salesData they are posted as credits, on the same side as the
                    // supplier. A 30.00 loading discount becomes a 30.00 credit at serial 11.
                    if (Charges6 < 0)
                    {
                        objV.AmountSign__V_Sign = "C";
                        Charges6 = Charges6 * -1;
                    }
                    else
                    {
                        objV.AmountSign__V_Sign = "D";
                    }

                    objV.Amount__V_Amt = Charges6;
                    objV.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objV.Amount__V_Amt, "");

                        Insert_salesData(objV, oGlobal.LoadingDisc, 11, blnUpdateClosing);

                }
                #endregion

                #region Discount

                // The account discount uses the same reversed signs as the loading discount,
                // posted at serial 12.
                if ((oGlobal.AccountDisc != 0) && (ObjInvoice.Chrg11Amt__IM_Chrg11Amt > 0))
                {
                    charges11 = ObjInvoice.Chrg11Amt__IM_Chrg11Amt;
                    charges11 = Math.Round(charges11, 2, MidpointRounding.AwayFromZero);
                    intAmount = intAmount - charges11;

                    if (charges11 < 0)
                    {
                        objV.AmountSign__V_Sign = "C";
                        charges11 = charges11 * -1;
                    }
                    else
                    {
                        objV.AmountSign__V_Sign = "D";
                    }

                    objV.Amount__V_Amt = charges11;
                    objV.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objV.Amount__V_Amt, "");
                        Insert_salesData(objV, oGlobal.AccountDisc, 12, blnUpdateClosing);

                }
                #endregion

                #region Other Charges

                // The target accounts for other charges (serial 13) and transport (serial 14) come
                // from the challan's party ids, not from global settings.
                if ((ObjInvoice.PartyId__IM_CPartyId != 0) && (ObjInvoice.Chrg9Amt__IM_Chrg9Amt > 0))
                {
                    Charges9 = ObjInvoice.Chrg9Amt__IM_Chrg9Amt;
                    Charges9 = Math.Round(Charges9, 2, MidpointRounding.AwayFromZero);
                    intAmount = intAmount - Charges9;

                    if (Charges9 < 0)
                    {
                        objV.AmountSign__V_Sign = "D";
                        Charges9 = Charges9 * -1;
                    }
                    else
                    {
                        objV.AmountSign__V_Sign = "C";
                    }

                    objV.Amount__V_Amt = Charges9;
                    objV.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objV.Amount__V_Amt, "");
                        Insert_salesData(objV, ObjInvoice.PartyId__IM_CPartyId, 13, blnUpdateClosing);

                }
                #endregion

                #region Transport Charges

                // Transport charges are posted to the supplier-party account at serial 14.
                // Charges10 is reset to the raw challan value only after the voucher amount has
                // been taken.
                if ((ObjInvoice.SuppPartyId__IM_SPartyId != 0) && (ObjInvoice.Chrg10Amt__IM_Chrg10Amt > 0))
                {
                    Charges10 = ObjInvoice.Chrg10Amt__IM_Chrg10Amt;
                    Charges10 = Math.Round(Charges10, 2, MidpointRounding.AwayFromZero);
                    intAmount = intAmount - Charges10;

                    if (Charges10 < 0)
                    {
                        objV.AmountSign__V_Sign = "D";
                        Charges10 = Charges10 * -1;
                    }
                    else
                    {
                        objV.AmountSign__V_Sign = "C";
                    }

                    objV.Amount__V_Amt = Charges10;
                    objV.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objV.Amount__V_Amt, "");
                    Charges10 = ObjInvoice.Chrg10Amt__IM_Chrg10Amt;
                        Insert_salesData(objV, ObjInvoice.SuppPartyId__IM_SPartyId, 14, blnUpdateClosing);

                }
                #endregion

                #region Broker Commission

                // Broker commission (serial 15), received commission (serial 16) and third-party
                // commission (serial 17) each post to the account id stored on the challan for
                // that charge.
                if ((ObjInvoice.Charges12AccId__IM_Charges12AccId != 0) && (ObjInvoice.CommAmt__IM_CommAmt > 0))
                {
                    Charges12 = ObjInvoice.CommAmt__IM_CommAmt;
                    Charges12 = Math.Round(Charges12, 2, MidpointRounding.AwayFromZero);
                    intAmount = intAmount - Charges12;

                    if (Charges12 < 0)
                    {
                        objV.AmountSign__V_Sign = "D";
                        Charges12 = Charges12 * -1;
                    }
                    else
                    {
                        objV.AmountSign__V_Sign = "C";
                    }

                    objV.Amount__V_Amt = Charges12;
                    objV.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objV.Amount__V_Amt, "");
                    Charges12 = ObjInvoice.CommAmt__IM_CommAmt;
                        Insert_salesData(objV, ObjInvoice.Charges12AccId__IM_Charges12AccId, 15, blnUpdateClosing);

                }
                #endregion

                #region Received  Commission


                if ((ObjInvoice.Charges13AccId__IM_Charges13AccId != 0) && (ObjInvoice.CommRcvd__IM_CommRcvd > 0))
                {

                    Charges13 = ObjInvoice.CommRcvd__IM_CommRcvd;
                    Charges13 = Math.Round(Charges13, 2, MidpointRounding.AwayFromZero);
                    intAmount = intAmount - Charges13;

                    if (Charges13 < 0)
                    {
                        objV.AmountSign__V_Sign = "D";
                        Charges13 = Charges13 * -1;
                    }
                    else
                    {
                        objV.AmountSign__V_Sign = "C";
                    }


                    objV.Amount__V_Amt = Charges13;
                    objV.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objV.Amount__V_Amt, "");
                    Charges13 = ObjInvoice.CommRcvd__IM_CommRcvd;


                        Insert_salesData(objV, ObjInvoice.Charges13AccId__IM_Charges13AccId, 16, blnUpdateClosing);

                }
                #endregion

                #region Third Party Commission

                if ((ObjInvoice.Charges14AccId__IM_Charges14AccId != 0) && (ObjInvoice.SComm__IM_SComm > 0))
                {
                    Charges14 = ObjInvoice.SComm__IM_SComm;
                    Charges14 = Math.Round(Charges14, 2, MidpointRounding.AwayFromZero);
                    intAmount = intAmount - Charges14;

                    if (Charges14 < 0)
                    {
                        objV.AmountSign__V_Sign = "D";
                        Charges14 = Charges14 * -1;
                    }
                    else
                    {
                        objV.AmountSign__V_Sign = "C";
                    }

                    objV.Amount__V_Amt = Charges14;
                    objV.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objV.Amount__V_Amt, "");
                    Charges14 = ObjInvoice.SComm__IM_SComm;


                        Insert_salesData(objV, ObjInvoice.Charges14AccId__IM_Charges14AccId, 17, blnUpdateClosing);

                }
                #endregion

                #region TDS


                // TDS uses the discount sign pattern, so a positive deduction becomes a credit on
                // oGlobal.TDSAcc at serial 9.
                if ((oGlobal.TDSAcc != 0) && (ObjInvoice.Chrg8Amt__IM_Chrg8Amt > 0))
                {
                    Charges15 = ObjInvoice.Chrg8Amt__IM_Chrg8Amt;
                    Charges15 = Math.Round(Charges15, 2, MidpointRounding.AwayFromZero);
                    intAmount = intAmount - Charges15;

                    if (Charges15 < 0)
                    {
                        objV.AmountSign__V_Sign = "C";
                        Charges15 = Charges15 * -1;
                    }
                    else
                    {
                        objV.AmountSign__V_Sign = "D";
                    }

                    objV.Amount__V_Amt = Charges15;
                    objV.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objV.Amount__V_Amt, "");
                    Charges15 = ObjInvoice.Chrg8Amt__IM_Chrg8Amt;

                        Insert_salesData(objV, oGlobal.TDSAcc, 9, blnUpdateClosing);
                }
                #endregion

                #region Round off


                // Round-off needs a non-zero round-off amount and a positive round-off account id.
                // A negative round-off can still be posted.
                if ((ObjInvoice.RoundOff__IM_RndOff != 0) && (ObjInvoice.RndOffAccId__IM_RndOffAccId > 0))
                {

                    // Charges15Amt is added to the round-off before posting. For example, −0.40 +
                    // 0.10 gives −0.30. That is negative, so the sign is set to "D", flipped to
                    // "C", and a 0.30 credit is posted at serial 8.
                    intDiff = ObjInvoice.RoundOff__IM_RndOff + ObjInvoice.Charges15Amt__IM_Charges15Amt;
                    intDiff = Math.Round(intDiff, 2, MidpointRounding.AwayFromZero);
                    intAmount = intAmount - intDiff;

                    if (intDiff < 0)
                    {
                        objV.AmountSign__V_Sign = "D";
                        intDiff = intDiff * -1;
                    }
                    else
                    {
                        objV.AmountSign__V_Sign = "C";
                    }

                    objV.Amount__V_Amt = intDiff;
                    objV.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objV.Amount__V_Amt, "");

                        Insert_salesData(objV, ObjInvoice.RndOffAccId__IM_RndOffAccId, 8, blnUpdateClosing);
                }

                #endregion

                #endregion

                //----------- Surcharge---------------------------

                objV.Amount__V_Amt = ObjInvoice.Chrg1Amt__IM_Chrg1Amt;
                objV.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objV.Amount__V_Amt, "");
                objV.AmountSign__V_Sign = "C";
                // The GST purchase line has no guard, so it is saved even when Chrg1Amt is zero.
                // Its amount is not rounded first. "C" flips to "D", making it a debit on
                // oGlobal.GSTPurchaseAcc at serial 9.
                Insert_salesData(objV, oGlobal.GSTPurchaseAcc, 9, blnUpdateClosing);



            }

            catch (Exception ex)
            {
                // Any failure stops the remaining lines, while lines already saved stay in place.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Posts the handling amount marked 'Owner' on this challan's transaction1 rows as a
        /// two-line voucher. Serial 20 credits oGlobal.HamaliPaidBySelfId, and serial 21 posts the
        /// contra on oGlobal.HamaliCharges. For example, owner rows of 70.00 and 50.50 give a
        /// 120.50 credit and a 120.50 debit.
        /// </summary>
        public void Save_PurchaseToVoucher_HamaliBroker_LR(ref Defination.PChallan ObjInvoice, String SaveFlag, String StrType, bool blnUpdateClosing)
        {
            try
            {
                double dbLRHandadj = 0.00;

                cn = objCmp.ConnectForReader(2);

                // SUM over no matching rows returns NULL, which comes back as DBNull. It prints as
                // an empty string, so the total stays 0.
                string strHamSQL = " SELECT sum( IT_Amount) Hamali FROM  purchasechallan_transaction1  where IT_Remarks1 = 'Owner'  and IT_Id = " + ObjInvoice.Id__IM_Id + "; ";

                MySqlCommand cmdHam = new MySqlCommand(strHamSQL, cn);
                MySqlDataReader drdHam = cmdHam.ExecuteReader();

                while (drdHam.Read())
                {

                    // DBNull is not a C# null, so this test passes for a NULL sum. The
                    // empty-string check below is what keeps such a result at 0.
                    if (drdHam["Hamali"] != null)
                    {
                        if (drdHam["Hamali"].ToString() != "")
                        {
                            dbLRHandadj = Convert.ToDouble(drdHam["Hamali"].ToString());
                        }
                    }

                }

                drdHam.Close();
                // With no owner handling amount there is nothing to post. The method ends without
                // writing any voucher.
                if (dbLRHandadj == 0)
                {
                    return;
                }


                // If no self-paid handling account is configured, the method also stops before
                // anything is saved.
                if (oGlobal.HamaliPaidBySelfId == 0)
                {
                    return;
                }

                cn = objCmp.ConnectForReader(0);



                #region Voucher

                Voucher objV = new Voucher();

                objV.ID__V_Id = ObjInvoice.Id__IM_Id;
                objV.MacId__V_MacId = ObjInvoice.MacId__IM_MacId;
                objV.RecordId__V_RecId = ObjInvoice.RecordId__IM_RecId;
                objV.UserId__V_UserId = ObjInvoice.UserId__IM_UserId;
                objV.Year__V_Year = ObjInvoice.Year__IM_Year;
                objV.EntryType__V_EntryType = "P";
                objV.VoucherDate__V_Date = ObjInvoice.Date__IM_Date;
                // The header line goes to the self-paid handling account, not the supplier. Its
                // sign is fixed at "C", whatever the sign of the sum.
                objV.AccountId__V_AccId = oGlobal.HamaliPaidBySelfId;
                objV.Amount__V_Amt = dbLRHandadj;

                objV.Amount__V_Amt = Math.Round(objV.Amount__V_Amt, 2, MidpointRounding.AwayFromZero);
                objV.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objV.Amount__V_Amt, "");
                objV.AmountSign__V_Sign = "C";
                // Serials 20 and 21 keep these lines apart from those written by
                // Save_PurchaseToVoucher_LR, which uses 1, 5–17, 8 and 9.
                objV.SerialNumber__V_SrNo = 20;
                objV.RefNo__V_RefNo = ObjInvoice.CustRefNo__IM_CustRefNo;
                objV.RefType__V_RefType = ObjInvoice.Type__IM_Type;
                objV.Prefix__V_Prefix = ObjInvoice.Prefix__IM_Prefix;
                objV.Suffix__V_Suffix = ObjInvoice.Suffix__IM_Suffix;

                objV.VchNo__V_VchNo = ObjInvoice.InvNo__IM_InvNo;
                objV.VoucherNo__V_VoucherNo = ObjInvoice.InvoiceNumber__IM_InvoiceNo;
                objV.Remarks__V_Remarks = ObjInvoice.Remarks1__IM_Remarks1;
                objV.GSTType__V_GSTType = ObjInvoice.Remarks3__IM_Remarks3;
                objV.ReverseFlag__V_ReverseFlag = ObjInvoice.ReverseCharge__IM_ReverseCharge;

                objV.VoucherType__V_Type = StrType;

                objV.SaveFlag = "New";
                objV.WhereCondition = "";

                AmiData objAmiData = new AmiData();
                objAmiData = objV;
                ObjAmiDL.Save(objAmiData);

                if (blnUpdateClosing == true)
                {
                    UpdateOP.UpdateopeningClosing_Transaction(objV.AccountId__V_AccId, objCmp, oGlobal, ObjAmiDL);
                }

                // Only the contra line takes the sign from the sum. For −40.00, the header is
                // saved as −40.00 with "C", while the contra gets "D", flipped to "C", with amount
                // 40.00.
                dbLRHandadj = Math.Round(dbLRHandadj, 2, MidpointRounding.AwayFromZero);


                if (dbLRHandadj < 0)
                {
                    objV.AmountSign__V_Sign = "D";
                    dbLRHandadj = dbLRHandadj * -1;
                }
                else
                {
                    objV.AmountSign__V_Sign = "C";
                }

                objV.Amount__V_Amt = dbLRHandadj;
                objV.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objV.Amount__V_Amt, "");

                // Insert_salesData switches the account to oGlobal.HamaliCharges and the serial to
                // 21 before saving.
                Insert_salesData(objV, oGlobal.HamaliCharges, 21, blnUpdateClosing);

                #endregion


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Saves one contra voucher line by reusing the caller's Voucher. Callers must set amount,
        /// words and sign before each call. The passed object is changed in place, and the caller
        /// keeps those changes.
        /// </summary>
        public void Insert_salesData(Voucher objV, Int64 SalesAcId, int SrNo, Boolean blnUpdateClosing)
        {
            try
            {
                AmiData ObjSG = new AmiData();

                // SaveFlag is forced to "New" so every call inserts a new line rather than
                // updating one.
                objV.SaveFlag = "New";

                // The sign is inverted so the line offsets the side the caller described. Only "C"
                // becomes "D"; any other value, including "D", empty or null, becomes "C".
                if (objV.AmountSign__V_Sign == "C")
                {
                    objV.AmountSign__V_Sign = "D";
                }
                else
                {
                    objV.AmountSign__V_Sign = "C";
                }

                // The serial number and account are overwritten here. These are the only fields
                // that tell apart lines saved from one shared header.
                objV.SerialNumber__V_SrNo = SrNo;
                objV.AccountId__V_AccId = SalesAcId;

                ObjSG = objV;
                ObjAmiDL.Save(ObjSG);

                // The balance refresh uses the account just posted to, and runs only when
                // requested.
                if (blnUpdateClosing == true)
                {
                    UpdateOP.UpdateopeningClosing_Transaction(SalesAcId, objCmp, oGlobal, ObjAmiDL);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes one outstanding-bill reference for the purchase, credited to the supplier
        /// account. Its clear flag shows whether the amount already received covers it.
        /// </summary>
        public void Save_PurchaseToreference_LR(ref Defination.PChallan ObjInvoice, String SaveFlag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                #region Reference

                // The reference object takes the company and global objects in its constructor.
                // Its fields are then filled from the challan.
                ABM6_reference.referenceM obj = new referenceM(objCmp, oGlobal);


                obj.Id__R_Id = ObjInvoice.Id__IM_Id;
                obj.MacId__R_MacId = ObjInvoice.MacId__IM_MacId;
                obj.RecId__R_RecId = ObjInvoice.RecordId__IM_RecId;
                obj.UserId__R_UserId = ObjInvoice.UserId__IM_UserId;
                obj.Year__R_Year = ObjInvoice.Year__IM_Year;
                // Type "P" with RefId 0 and RefType "Z" marks this as a fresh purchase entry, not
                // an adjustment against another reference.
                obj.Type__R_Type = "P";
                obj.RefId__R_RefId = 0;
                obj.RefType__R_RefType = "Z";
                obj.No__R_No = ObjInvoice.InvoiceNumber__IM_InvoiceNo;
                obj.Date__R_Date = ObjInvoice.Date__IM_Date;
                obj.AccId__R_AccId = ObjInvoice.CustomerId__IM_CustId;
                obj.Amount__R_Amt = ObjInvoice.BillAmt__IM_BillAmt;
                obj.AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(obj.Amount__R_Amt, "");

                // Remarks3 is also what the vouchers above store as the GST type.
                if (ObjInvoice.Remarks3__IM_Remarks3 != null)
                {
                    if (ObjInvoice.Remarks3__IM_Remarks3 == "UnRegistered")
                    {
                        if (ObjInvoice.RefAmt__IM_RefAmt > 0)
                        {
                            obj.Amount__R_Amt = ObjInvoice.RefAmt__IM_RefAmt;
                        }
                        // For "UnRegistered" bills, a positive RefAmt replaces the bill amount.
                        // The result is rounded to a whole number: 1234.50 becomes 1235.
                        obj.Amount__R_Amt = Math.Round(obj.Amount__R_Amt, 0, MidpointRounding.AwayFromZero);
                        obj.AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(obj.Amount__R_Amt, "");
                    }
                }

                // The sign is always credit, matching the supplier credit on voucher serial 1.
                obj.Sign__R_Sign = 'C';
                obj.AgentId__R_AgentId = ObjInvoice.AgentId__IM_AgentId;

                // Clear is "F" only while the amount is above ReceivedAmount. For example, 1000
                // against 400 received gives "F", and against 1000 or more it gives "T".
                if (obj.Amount__R_Amt > ObjInvoice.ReceivedAmount)
                {
                    obj.Clear__R_Clear = "F";
                }
                else
                {
                    obj.Clear__R_Clear = "T";
                }

                // ManualClear is always "F" here. Only Clear_LRFromMF writes manual clear flags,
                // and it writes them on challan_master.
                obj.ManualClear__R_ManualClear = "F";

                AmiData objSG = new AmiData();
                obj.SaveFlag = "New";
                objSG = obj;
                ObjAmiDL.Save(objSG);

                #endregion

            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



    }
}
