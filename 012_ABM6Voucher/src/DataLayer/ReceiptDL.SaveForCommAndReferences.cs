/*
 * Writes commission-style receipt postings and their invoice references to MySQL. Save_ForComm
 * turns one Receipt into up to eight "RCPTC" voucher rows sharing one voucher id, replacing the
 * earlier rows on edit. It then passes the reference list to
 * Save_Reference_Master_Transaction_ForComm and calls Update_OnAccount.
 * Save_Reference_Master_Transaction marks the documents behind a voucher's old "RCPT" references
 * as uncleared, deletes those references and rewrites them from the list, setting each target's
 * flag again through Update_InvoiceCleared_Flag. Update_NetAmountIn_invoice_master recomputes each
 * invoice's charge buckets, commission, net amount, receipt date and voucher numbers from
 * reference_transaction, using DistcintString to drop repeated numbers. The four methods with a
 * try block show failures in a message box and log them instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Account;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Item;
using ABM6_reference;
using System.Linq;
using Weldano;
using ClassLibrary1;
using Weldano;


namespace ABM6_Voucher.DataLayer
{
    public partial class ReceiptDL
    {
        /// <summary>
        /// Builds every voucher row for one receipt from the flat fields of oReceipt and returns
        /// their shared voucher id, or 0 when any step throws. Each row is a Clone of the receipt
        /// with the same VId, MacId, RecId, entry type "RCPTC", date and cheque details. Only the
        /// serial number, account, amount, amount in words and sign differ. SaveFlag "New" draws
        /// fresh ids, "Edit" keeps the receipt's ids and deletes the old rows first, and any other
        /// value keeps the ids without deleting.
        /// </summary>
        public long Save_ForComm(Receipt oReceipt, string SaveFlag, List<referenceM> ObjreferenceMLst)
        {
            try
            {
                long VId;
                int MacId = oReceipt.MacId__V_MacId;
                long RecId = oReceipt.RecordId__V_RecId;
                VId = oReceipt.ID__V_Id;
                // For a new receipt the machine id comes from oGlobal, the record id is requested
                // from oVDL for that machine and entry type, and the voucher id is derived from
                // the record id. For edits the ids read above from oReceipt are kept, so the
                // replacement rows land under the same voucher.
                if (SaveFlag == "New")
                {
                    MacId = oGlobal.MacId;
                    RecId = oVDL.GetRecId(MacId, "RCPTC");

                    VId = oVDL.GetId("G", Convert.ToInt64(RecId));
                }
                // The credit side is serial 9, which carries the customer account and
                // CustomerAmount with sign "C".
                Voucher oVchCrM = oReceipt.Clone();
                oVchCrM.ID__V_Id = VId;
                oVchCrM.UserId__V_UserId = oReceipt.UserId__V_UserId;
                oVchCrM.Year__V_Year = oReceipt.Year__V_Year;
                oVchCrM.EntryType__V_EntryType = "RCPTC";
                oVchCrM.MacId__V_MacId = MacId;
                oVchCrM.RecordId__V_RecId = RecId;
                oVchCrM.SerialNumber__V_SrNo = 9;
                oVchCrM.AccountId__V_AccId = oReceipt.CustomerAccountId;
                oVchCrM.Amount__V_Amt = oReceipt.CustomerAmount;
                oVchCrM.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(oVchCrM.Amount__V_Amt, "");
                oVchCrM.AmountSign__V_Sign = "C";
                oVchCrM.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                oVchCrM.ChqNo__V_ChqNo = oReceipt.ChqNo__V_ChqNo;
                oVchCrM.ChqDate__V_ChqDate = oReceipt.ChqDate__V_ChqDate;
                oVchCrM.Branch__V_Branch = oReceipt.Branch__V_Branch;
                oVchCrM.DrawnOn__V_DrawnOn = oReceipt.DrawnOn__V_DrawnOn;
                oVchCrM.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;





                // Debit rows follow with sign "D". Serials 2 to 7 carry Account2 to Account7 in
                // that order, and serial 1 further down carries the cash or bank account.
                Voucher oVchDrM = oReceipt.Clone();
                oVchDrM.ID__V_Id = VId;
                oVchDrM.UserId__V_UserId = oReceipt.UserId__V_UserId;
                oVchDrM.Year__V_Year = oReceipt.Year__V_Year;
                oVchDrM.EntryType__V_EntryType = "RCPTC";
                oVchDrM.MacId__V_MacId = MacId;
                oVchDrM.RecordId__V_RecId = RecId;
                oVchDrM.SerialNumber__V_SrNo = 2;
                oVchDrM.AccountId__V_AccId = oReceipt.Account2Id;
                oVchDrM.Amount__V_Amt = oReceipt.Account2Amt;
                oVchDrM.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(oVchDrM.Amount__V_Amt, "");
                oVchDrM.AmountSign__V_Sign = "D";
                oVchDrM.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                oVchDrM.ChqNo__V_ChqNo = oReceipt.ChqNo__V_ChqNo;
                oVchDrM.ChqDate__V_ChqDate = oReceipt.ChqDate__V_ChqDate;
                oVchDrM.Branch__V_Branch = oReceipt.Branch__V_Branch;
                oVchDrM.DrawnOn__V_DrawnOn = oReceipt.DrawnOn__V_DrawnOn;
                oVchDrM.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;


                Voucher oVchDrM1 = oReceipt.Clone();
                oVchDrM1.ID__V_Id = VId;
                oVchDrM1.UserId__V_UserId = oReceipt.UserId__V_UserId;
                oVchDrM1.Year__V_Year = oReceipt.Year__V_Year;
                oVchDrM1.EntryType__V_EntryType = "RCPTC";
                oVchDrM1.MacId__V_MacId = MacId;
                oVchDrM1.RecordId__V_RecId = RecId;
                oVchDrM1.SerialNumber__V_SrNo = 3;
                oVchDrM1.AccountId__V_AccId = oReceipt.Account3Id;
                oVchDrM1.Amount__V_Amt = oReceipt.Account3Amt;
                oVchDrM1.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(oVchDrM1.Amount__V_Amt, "");
                oVchDrM1.AmountSign__V_Sign = "D";
                oVchDrM1.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                oVchDrM1.ChqNo__V_ChqNo = oReceipt.ChqNo__V_ChqNo;
                oVchDrM1.ChqDate__V_ChqDate = oReceipt.ChqDate__V_ChqDate;
                oVchDrM1.Branch__V_Branch = oReceipt.Branch__V_Branch;
                oVchDrM1.DrawnOn__V_DrawnOn = oReceipt.DrawnOn__V_DrawnOn;
                oVchDrM1.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;




                Voucher oVchDrM2 = oReceipt.Clone();
                oVchDrM2.ID__V_Id = VId;
                oVchDrM2.UserId__V_UserId = oReceipt.UserId__V_UserId;
                oVchDrM2.Year__V_Year = oReceipt.Year__V_Year;
                oVchDrM2.EntryType__V_EntryType = "RCPTC";
                oVchDrM2.MacId__V_MacId = MacId;
                oVchDrM2.RecordId__V_RecId = RecId;
                oVchDrM2.SerialNumber__V_SrNo = 4;
                oVchDrM2.AccountId__V_AccId = oReceipt.Account4Id;
                oVchDrM2.Amount__V_Amt = oReceipt.Account4Amt;
                oVchDrM2.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(oVchDrM2.Amount__V_Amt, "");
                oVchDrM2.AmountSign__V_Sign = "D";
                oVchDrM2.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                oVchDrM2.ChqNo__V_ChqNo = oReceipt.ChqNo__V_ChqNo;
                oVchDrM2.ChqDate__V_ChqDate = oReceipt.ChqDate__V_ChqDate;
                oVchDrM2.Branch__V_Branch = oReceipt.Branch__V_Branch;
                oVchDrM2.DrawnOn__V_DrawnOn = oReceipt.DrawnOn__V_DrawnOn;
                oVchDrM2.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;




                Voucher oVchDrM3 = oReceipt.Clone();
                oVchDrM3.ID__V_Id = VId;
                oVchDrM3.UserId__V_UserId = oReceipt.UserId__V_UserId;
                oVchDrM3.Year__V_Year = oReceipt.Year__V_Year;
                oVchDrM3.EntryType__V_EntryType = "RCPTC";
                oVchDrM3.MacId__V_MacId = MacId;
                oVchDrM3.RecordId__V_RecId = RecId;
                oVchDrM3.SerialNumber__V_SrNo = 5;
                oVchDrM3.AccountId__V_AccId = oReceipt.Account5Id;
                oVchDrM3.Amount__V_Amt = oReceipt.Account5Amt;
                oVchDrM3.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(oVchDrM3.Amount__V_Amt, "");
                oVchDrM3.AmountSign__V_Sign = "D";
                oVchDrM3.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                oVchDrM3.ChqNo__V_ChqNo = oReceipt.ChqNo__V_ChqNo;
                oVchDrM3.ChqDate__V_ChqDate = oReceipt.ChqDate__V_ChqDate;
                oVchDrM3.Branch__V_Branch = oReceipt.Branch__V_Branch;
                oVchDrM3.DrawnOn__V_DrawnOn = oReceipt.DrawnOn__V_DrawnOn;
                oVchDrM3.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;





                Voucher oVchDrM4 = oReceipt.Clone();
                oVchDrM4.ID__V_Id = VId;
                oVchDrM4.UserId__V_UserId = oReceipt.UserId__V_UserId;
                oVchDrM4.Year__V_Year = oReceipt.Year__V_Year;
                oVchDrM4.EntryType__V_EntryType = "RCPTC";
                oVchDrM4.MacId__V_MacId = MacId;
                oVchDrM4.RecordId__V_RecId = RecId;
                oVchDrM4.SerialNumber__V_SrNo = 6;
                oVchDrM4.AccountId__V_AccId = oReceipt.Account6Id;
                oVchDrM4.Amount__V_Amt = oReceipt.Account6Amt;
                oVchDrM4.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(oVchDrM4.Amount__V_Amt, "");
                oVchDrM4.AmountSign__V_Sign = "D";
                oVchDrM4.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                oVchDrM4.ChqNo__V_ChqNo = oReceipt.ChqNo__V_ChqNo;
                oVchDrM4.ChqDate__V_ChqDate = oReceipt.ChqDate__V_ChqDate;
                oVchDrM4.Branch__V_Branch = oReceipt.Branch__V_Branch;
                oVchDrM4.DrawnOn__V_DrawnOn = oReceipt.DrawnOn__V_DrawnOn;
                oVchDrM4.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;



                Voucher oVchDrM5 = oReceipt.Clone();
                oVchDrM5.ID__V_Id = VId;
                oVchDrM5.UserId__V_UserId = oReceipt.UserId__V_UserId;
                oVchDrM5.Year__V_Year = oReceipt.Year__V_Year;
                oVchDrM5.EntryType__V_EntryType = "RCPTC";
                oVchDrM5.MacId__V_MacId = MacId;
                oVchDrM5.RecordId__V_RecId = RecId;
                oVchDrM5.SerialNumber__V_SrNo = 7;
                oVchDrM5.AccountId__V_AccId = oReceipt.Account7Id;
                oVchDrM5.Amount__V_Amt = oReceipt.Account7Amt;
                oVchDrM5.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(oVchDrM5.Amount__V_Amt, "");
                oVchDrM5.AmountSign__V_Sign = "D";
                oVchDrM5.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                oVchDrM5.ChqNo__V_ChqNo = oReceipt.ChqNo__V_ChqNo;
                oVchDrM5.ChqDate__V_ChqDate = oReceipt.ChqDate__V_ChqDate;
                oVchDrM5.Branch__V_Branch = oReceipt.Branch__V_Branch;
                oVchDrM5.DrawnOn__V_DrawnOn = oReceipt.DrawnOn__V_DrawnOn;
                oVchDrM5.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;





                // Serial 1, the cash or bank debit, is built last but is saved straight after the
                // credit row, and like the credit row it is saved even when its amount is zero.
                Voucher oVchDrM6 = oReceipt.Clone();
                oVchDrM6.ID__V_Id = VId;
                oVchDrM6.UserId__V_UserId = oReceipt.UserId__V_UserId;
                oVchDrM6.Year__V_Year = oReceipt.Year__V_Year;
                oVchDrM6.EntryType__V_EntryType = "RCPTC";
                oVchDrM6.MacId__V_MacId = MacId;
                oVchDrM6.RecordId__V_RecId = RecId;
                oVchDrM6.SerialNumber__V_SrNo = 1;
                oVchDrM6.AccountId__V_AccId = oReceipt.CashBankAccountId;
                oVchDrM6.Amount__V_Amt = oReceipt.CashBankAmount;
                oVchDrM6.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(oVchDrM6.Amount__V_Amt, "");
                oVchDrM6.AmountSign__V_Sign = "D";
                oVchDrM6.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                oVchDrM6.ChqNo__V_ChqNo = oReceipt.ChqNo__V_ChqNo;
                oVchDrM6.ChqDate__V_ChqDate = oReceipt.ChqDate__V_ChqDate;
                oVchDrM6.Branch__V_Branch = oReceipt.Branch__V_Branch;
                oVchDrM6.DrawnOn__V_DrawnOn = oReceipt.DrawnOn__V_DrawnOn;
                oVchDrM6.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;







                // Editing replaces rather than updates: every "RCPTC" row under the old voucher id
                // is removed, then all rows are inserted again as "New", so a line whose amount
                // became zero disappears. The delete must come before the saves, because the new
                // rows share the same id and type and would otherwise be removed too.
                if (SaveFlag == "Edit")
                {
                    string sqla = "Delete from vouchers where V_Id=" + oReceipt.ID__V_Id + " and V_EntryType='RCPTC'";
                    this.cn = objCmp.ConnectForReader(0);
                    MySqlCommand com = new MySqlCommand(sqla, this.cn);
                    com.ExecuteNonQuery();


                }

                // The credit row and the cash or bank row are always written, while the six
                // account rows below are written only when their amount is non-zero. For example,
                // Account2Amt 0 and Account3Amt 150 store serials 1, 3 and 9 plus any other
                // non-zero account rows.
                oVDL.Save(oVchCrM, "New");
                oVDL.Save(oVchDrM6, "New");



                if (oVchDrM.Amount__V_Amt != 0)
                {

                    oVDL.Save(oVchDrM, "New");
                }
                if (oVchDrM1.Amount__V_Amt != 0)
                {

                    oVDL.Save(oVchDrM1, "New");
                }
                if (oVchDrM2.Amount__V_Amt != 0)
                {
                    oVDL.Save(oVchDrM2, "New");

                }
                if (oVchDrM3.Amount__V_Amt != 0)
                {

                    oVDL.Save(oVchDrM3, "New");
                }
                if (oVchDrM4.Amount__V_Amt != 0)
                {

                    oVDL.Save(oVchDrM4, "New");
                }
                if (oVchDrM5.Amount__V_Amt != 0)
                {

                    oVDL.Save(oVchDrM5, "New");
                }



                // References are saved with the same VId and RecId as the voucher rows, after
                // those rows exist. The on-account update runs last for this voucher id and entry
                // type.
                Save_Reference_Master_Transaction_ForComm(ref ObjreferenceMLst, VId, RecId);
                Update_OnAccount(VId, "RCPTC");

                return VId;
            }
            catch (Exception ex)
            {
                // The caller can tell a failure only from the 0 return value.
                this.LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                return 0;
            }
        }


        /// <summary>
        /// Recomputes the totals of each invoice named in the list from its stored reference
        /// transactions and writes them onto the invoice_master row whose IM_Id equals the entry's
        /// RefId. Entries with a zero or negative amount and entries of RefType "IO" are skipped.
        /// The Id parameter is not read.
        /// </summary>
        public void Update_NetAmountIn_invoice_master(ref List<referenceM> ObjreferenceLst, long Id)
        {
            MySqlDataReader dr = null;
            try
            {

                String sql = "";
                for (int i = 0; i < ObjreferenceLst.Count; i++)
                {
                    if (ObjreferenceLst[i].Amount__R_Amt >0 && ObjreferenceLst[i].RefType__R_RefType != "IO")
                    {

                        // All buckets restart at zero for each invoice. Chrg7, Chrg8 and Chrg9 are
                        // never added to, so the update writes 0 into those columns. VchDate
                        // defaults to the current time, which is what gets stored when the query
                        // returns no rows.
                        Double Chrg1Amt = 0, Chrg2Amt = 0, Chrg3Amt = 0, Chrg4Amt = 0, Chrg5Amt = 0, Chrg6Amt = 0, Chrg7Amt = 0, Chrg8Amt = 0, Chrg9Amt = 0, Chrg12Amt = 0, CommAmt = 0, NetAmt = 0;
                        DateTime VchDate = DateTime.Now;
                        long _ID = ObjreferenceLst[i].RefId__R_RefId;
                        this.cn = objCmp.ConnectForReader(1);
                        // Sums every transaction against this invoice per account and type,
                        // keeping references of RefType 'I' and leaving out types 'SR' and 'CN'.
                        // Each group also yields its latest reference date and a comma-joined list
                        // of its voucher numbers.
                        sql = " SELECT sum(RT.R_Amt) R_Amt,max(R.R_Date) R_Date,R.R_Type , Group_concat(R.R_No) VchNo,RT.R_AccId from reference_transaction RT ,reference R  where  RT.R_RefId = R.R_RefId   and R.R_Id = RT.R_Id    and R.R_Type = RT.R_Type    and R.R_Type not in ('SR','CN')   and RT.R_RefId =  " + ObjreferenceLst[i].RefId__R_RefId + "  and R.R_RefType = 'I'  Group by RT.R_AccId,RT.R_Type";
                        MySqlCommand cmd = new MySqlCommand(sql, cn);
                        dr = cmd.ExecuteReader();
                        string Rmk = "";
                        while (dr.Read())
                        {
                            double AMT = 0; Int64 AccId = 0;
                            String RType = dr["R_Type"].ToString();
                            AMT = Convert.ToDouble(dr["R_Amt"].ToString());
                            AccId = Convert.ToInt64(dr["R_AccId"].ToString());
                            // Commission is tallied separately and then still falls into the chain
                            // below, so a commission row also counts in one charge bucket and in
                            // NetAmt. For example, a 50 commission row and a 1000 row for an
                            // ordinary account give CommAmt 50, Chrg1Amt 1050 if the commission
                            // account matches none of the listed accounts, and NetAmt 1050.
                            if (AccId == this.oGlobal.CommissionAcc)
                            {
                                CommAmt += AMT;
                            }

                            // The first match wins. Any "JN" row goes to Chrg12 whatever its
                            // account, then the goods return, rate difference, receipt discount
                            // and the two receipt accounts from oGlobal map to Chrg2 through
                            // Chrg6, and everything else goes to Chrg1.
                            if (RType == "JN")
                            {
                                Chrg12Amt += AMT;
                            }
                            else if (AccId == oGlobal.GoodsReturnAcc)
                            {
                                Chrg2Amt += AMT;
                            }
                            else if (AccId == oGlobal.RateDiffAcc)
                            {
                                Chrg3Amt += AMT;
                            }
                            else if (AccId == oGlobal.ReceiptDiscAcc)
                            {
                                Chrg4Amt += AMT;
                            }
                            else if (AccId == oGlobal.RcptAcc5Id)
                            {
                                Chrg5Amt += AMT;
                            }
                            else if (AccId == oGlobal.RcptAcc6Id)
                            {
                                Chrg6Amt += AMT;
                            }
                            else
                            {
                                Chrg1Amt += AMT;
                            }

                            // Each non-empty date overwrites the previous one, so the stored date
                            // is the one from the last group read.
                            if (dr["R_Date"] != null && dr["R_Date"].ToString() != "")
                            {
                                VchDate = Convert.ToDateTime(dr["R_Date"].ToString());
                            }
                            // The voucher lists from all groups are appended, each followed by a
                            // comma, which is the comma-terminated form DistcintString works on.
                            if (dr["VchNo"] != null && dr["VchNo"].ToString() != "")
                            {
                                Rmk = Rmk + dr["VchNo"].ToString() + ",";
                            }
                            NetAmt += AMT;

                        }
                        // If no group had voucher numbers, Rmk stays empty and "" is written to
                        // IM_VchNo.
                        if (Rmk != "")
                        {
                            Rmk = DistcintString(Rmk);
                        }
                        string VervoticalReceiveDate = "";
                        VervoticalReceiveDate = (VchDate.ToString("yyyy/MM/dd"));
                        // The reader from the earlier connection stays open until after this
                        // update, and a MySql.Data connection cannot run another command while a
                        // reader is open on it, so the update uses a different connection index.
                        this.cn = objCmp.ConnectForReader(2);
                        // Amounts and the invoice id are built into the SQL text, while the date
                        // (as a "yyyy/MM/dd" string) and the voucher list are passed as
                        // parameters. The update runs even when the query returned no rows, which
                        // resets that invoice's amounts to 0.
                        sql = "update invoice_master  set IM_Chrg1Amt = " + Chrg1Amt + ", IM_Chrg2Amt = " + Chrg2Amt + ",IM_Chrg3Amt = " + Chrg3Amt + ",";
                        sql = sql + "IM_Chrg4Amt = " + Chrg4Amt + ",IM_Chrg5Amt = " + Chrg5Amt + ",IM_Chrg6Amt = " + Chrg6Amt + ",";
                        sql = sql + "IM_Chrg7Amt = " + Chrg7Amt + ",IM_Chrg8Amt = " + Chrg8Amt + ",IM_Chrg9Amt = " + Chrg9Amt + ",IM_Chrg12Amt = " + Chrg12Amt + ",IM_RcvdDate = @RcvdDate,";
                        sql = sql + " IM_VchNo = @VchNo, IM_CommAmt = " + CommAmt + ",";
                        sql = sql + "IM_NetAmt = " + NetAmt + " where IM_Id = " + _ID + "";
                        MySqlCommand Cmd = new MySqlCommand(sql, cn);
                        Cmd.Parameters.AddWithValue("@RcvdDate", VervoticalReceiveDate);
                        Cmd.Parameters.AddWithValue("@VchNo", Rmk);
                        Cmd.ExecuteNonQuery();
                        dr.Close();



                    }
                }
            }
            catch (Exception ex)
            {
                // On failure the open reader is closed, and the invoices left in the list are not
                // processed.
                this.LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                if (dr != null) dr.Close();
            }
        }


        /// <summary>
        /// Removes repeated entries from a comma-terminated list, keeping first occurrences in
        /// their original order and dropping the final comma. For example, "12,5,12,5," becomes
        /// "12,5". A string with no comma comes back unchanged, and Str must not be null because
        /// ToString is called on it.
        /// </summary>
        public String DistcintString(String Str)
        {

            String RetVal = Str.ToString();
            String _RetStr = "";
            // Each pass takes the piece before the first comma, then removes that piece and its
            // comma from RetVal, so the loop ends once no comma is left.
            while (RetVal.Contains(','))
            {

                String _val = RetVal.Substring(0, RetVal.IndexOf(','));
                // The test matches whole comma-separated pieces kept so far, so "2" after "12" is
                // still kept.
                if (!(("," + _RetStr).Contains("," + _val + ",")))
                {
                    _RetStr = _RetStr + _val + ",";
                }
                RetVal = RetVal.Remove(0, RetVal.IndexOf(',') + 1);


            }
            // The trailing comma is trimmed from the collected result. _RetStr is empty only when
            // the input had no comma at all, and in that case the untouched input is returned.
            if (_RetStr.Length > 0)
            {
                _RetStr = _RetStr.Substring(0, _RetStr.Length - 1);
            }
            else
            {
                _RetStr = RetVal;
            }
            return _RetStr;
        }


        /// <summary>
        /// Sets the cleared flag on the reference row matched by the entry's RefId, RefType and
        /// account, leaving rows whose R_ManualClear is 'T' unchanged. Returns 1 on success, or 0
        /// after showing and logging a failure.
        /// </summary>
        public long Update_InvoiceCleared_Flag(referenceM ObjreferenceM)
        {
            try
            {
                String _Sql;

                _Sql = "update reference Set R_Clear=@Clear where R_Id=" + ObjreferenceM.RefId__R_RefId + " and R_Type=@RefType and R_AccId=" + ObjreferenceM.AccId__R_AccId + " AND R_ManualClear != 'T' ";
                this.cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand(_Sql, cn);
                cmd.Parameters.AddWithValue("@Clear", ObjreferenceM.Clear__R_Clear);
                cmd.Parameters.AddWithValue("@RefType", ObjreferenceM.RefType__R_RefType);
                cmd.ExecuteNonQuery();


                // An entry tied to an order also writes its amount into IM_PackingCharges of the
                // invoice whose IM_Id is RefId and whose customer is the same account.
                // Save_Reference_Master_Transaction resets that column to 0 before calling here,
                // so the column ends up holding the latest amount.
                if (ObjreferenceM.OrderId__R_OrderId > 0)
                {


                    _Sql = "update invoice_master Set IM_PackingCharges ='" + ObjreferenceM.Amount__R_Amt + "' where IM_Id=" + ObjreferenceM.RefId__R_RefId + "  and IM_CustId=" + ObjreferenceM.AccId__R_AccId + "  ";
                    this.cn = objCmp.ConnectForReader(0);
                    MySqlCommand cmdOr = new MySqlCommand(_Sql, cn);
                    cmdOr.ExecuteNonQuery();

                }


                return 1;
            }

            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }

        }


        /// <summary>
        /// Rewrites the "RCPT" references of voucher Id from ObjreferenceLst. When RefId is above
        /// 0, the read and both deletes are limited to references pointing at that one document,
        /// but the whole list is still saved. Returns whatever the last save or flag update
        /// returned, which is 0 for an empty list or after a failure.
        /// </summary>
        public long Save_Reference_Master_Transaction(ref List<referenceM> ObjreferenceLst, long Id, long RecId, long RefId)
        {
            try
            {

                long RetVal = 0;

                int cnt = ObjreferenceLst.Count;
                String _Qry = "";
                AmiData ObjReference = new AmiData();
                this.cn = objCmp.ConnectForReader(0);
                // The old references are read before deleting so that every document they pointed
                // at can first be marked uncleared. The loop further down then sets the flag again
                // only from the new entries, so a document dropped from the list stays uncleared.
                _Qry = "Select * from reference where R_Id=" + Id.ToString() + " and R_Type='RCPT'  ";
                if (RefId > 0)
                {
                    _Qry = _Qry + " and R_RefId = " + RefId + "";
                }
                MySqlCommand cmdx = new MySqlCommand(_Qry, cn);
                this.cn = objCmp.ConnectForReader(0);
                MySqlDataReader dr = cmdx.ExecuteReader();
                while (dr.Read())
                {
                    String _VchNo = "";
                    String _RefType = "";
                    long _PckOrder = 0;
                    // DBNull reads back as an empty string, so a row without a referenced document
                    // skips the flag reset. _VchNo holds that row's R_RefId, which the update
                    // matches against the R_Id of the target document's own reference row.
                    if (dr["R_RefId"].ToString() != "" && dr["R_RefId"] != null)
                    {
                        _VchNo = dr["R_RefId"].ToString();
                    }
                    if (dr["R_OrderId"] != null && dr["R_OrderId"].ToString() != "")
                    {
                        _PckOrder = long.Parse(dr["R_OrderId"].ToString());
                    }
                    _RefType = dr["R_REfType"].ToString();
                    if (_VchNo != "")
                    {
                        _Qry = " Update reference Set R_Clear='F' where R_Id = @VchNo  and R_Type = @RefType AND R_ManualClear != 'T' ";
                        this.cn = objCmp.ConnectForReader(1);
                        MySqlCommand cmd = new MySqlCommand(_Qry, cn);
                        cmd.Parameters.AddWithValue("@VchNo", _VchNo);
                        cmd.Parameters.AddWithValue("@RefType", _RefType);
                        cmd.ExecuteNonQuery();
                    }

                    // When the old reference was tied to an order, the packing charges on the
                    // invoice whose IM_Id is the referenced id are reset to 0.
                    if (_PckOrder > 0)
                    {
                        _Qry = " Update invoice_master Set IM_PackingCharges  ='0' where IM_Id = @VchNo   ";
                        this.cn = objCmp.ConnectForReader(1);
                        MySqlCommand cmd = new MySqlCommand(_Qry, cn);
                        cmd.Parameters.AddWithValue("@VchNo", _VchNo);
                        cmd.ExecuteNonQuery();
                    }




                }
                dr.Close();
                // The deletes come only after the loop, so the rows being read stay intact. Both
                // tables are cleared with the same voucher id, type and optional RefId filter, so
                // no transaction row is kept for a reference removed here.
                _Qry = "Delete from reference where R_Id=" + Id.ToString() + " and R_Type='RCPT'";
                if (RefId > 0)
                {
                    _Qry = _Qry + " and R_RefId  = " + RefId + "";
                }
                this.cn = objCmp.ConnectForReader(1);
                MySqlCommand cmxa = new MySqlCommand(_Qry, cn);
                cmxa.ExecuteNonQuery();

                _Qry = "Delete from reference_transaction where   R_Type='RCPT' and  R_Id=" + Id.ToString() + " ";
                if (RefId > 0)
                {
                    _Qry = _Qry + " and R_RefId = " + RefId + "";
                }
                this.cn = objCmp.ConnectForReader(1);
                MySqlCommand cmb = new MySqlCommand(_Qry, cn);
                cmb.ExecuteNonQuery();

                // Each entry is stamped with this voucher's Id and RecId and flagged "New". An
                // entry with a positive RefId gets its target's cleared flag set even when its own
                // amount is zero, but only positive amounts are stored. int.Parse throws for a
                // RecId outside the int range, which ends in the catch and returns 0.
                for (int i = 0; i < cnt; i++)
                {
                    if (ObjreferenceLst[i].RefId__R_RefId > 0)
                    {
                        RetVal = Update_InvoiceCleared_Flag(ObjreferenceLst[i]);
                    }
                    ObjreferenceLst[i].SaveFlag = "New";
                    ObjreferenceLst[i].Id__R_Id = Id;
                    ObjreferenceLst[i].RecId__R_RecId = int.Parse(RecId.ToString());

                    if (ObjreferenceLst[i].Amount__R_Amt > 0)
                    {
                        ObjreferenceLst[i].AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(ObjreferenceLst[i].Amount__R_Amt, "");
                        ObjReference = ObjreferenceLst[i];
                        RetVal = Convert.ToInt64(ObjAmiDL.Save(ObjReference));
                        // Item lines get this voucher id and serial numbers 1, 2, 3 and so on in
                        // list order. A negative amount is stored as its absolute value with the
                        // sign flipped, so -40 with "D" becomes 40 with "C", and signs other than
                        // "D" or "C" are left as they are. These changes are made on the caller's
                        // own objects, so afterwards the list shows the stored values.
                        for (int j = 0; j < ObjreferenceLst[i].ItemDetail.Count; j++)
                        {
                            Double _Val = ObjreferenceLst[i].ItemDetail[j].Amt__R_Amt;
                            if (ObjreferenceLst[i].ItemDetail[j].Amt__R_Amt < 0)
                            {
                                ObjreferenceLst[i].ItemDetail[j].Amt__R_Amt = ObjreferenceLst[i].ItemDetail[j].Amt__R_Amt * -1;
                                if (ObjreferenceLst[i].ItemDetail[j].Sign__R_Sign == "D")
                                {
                                    ObjreferenceLst[i].ItemDetail[j].Sign__R_Sign = "C";
                                }
                                else if (ObjreferenceLst[i].ItemDetail[j].Sign__R_Sign == "C")
                                {
                                    ObjreferenceLst[i].ItemDetail[j].Sign__R_Sign = "D";
                                }
                            }
                            ObjreferenceLst[i].ItemDetail[j].SaveFlag = "New";
                            ObjreferenceLst[i].ItemDetail[j].Id__R_Id = Convert.ToInt64(Id);
                            ObjreferenceLst[i].ItemDetail[j].SrNo__R_SrNo = j + 1;
                            ObjReference = ObjreferenceLst[i].ItemDetail[j];
                            RetVal = Convert.ToInt64(ObjAmiDL.Save(ObjReference));

                        }
                    }
                }
                return RetVal;
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);


                return 0;
            }

        }


    }
}
