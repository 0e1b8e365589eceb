/*
 * Replaces and reads receipt reference data in the MySQL reference and vouchers tables.
 * Save_Reference_Master_Transaction_ForComm rebuilds the RCPTC reference rows for one voucher in a
 * fixed order: it sets R_Clear back to 'F' on the COMR/AC rows the old rows pointed at, deletes
 * the old rows from reference and reference_transaction, then saves each positive-amount entry and
 * its item details through ObjAmiDL. Read and Read_ForComm turn the voucher lines of an RCPT or
 * RCPTC voucher, fetched through oVDL, into one Receipt, then call GetAgainstInv for the linked
 * invoice numbers, summed reference amount and agent name. Every method opens its connections
 * through objCmp into the shared cn field, and on an exception logs the message, shows it in a
 * message box and returns 0 or null.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Data.OleDb;
using ABM6_reference;
using Weldano;
using System.Reflection;
using MySql.Data.MySqlClient;

using LorraTor;

namespace ABM6_Voucher.DataLayer
{
    public partial class ReceiptDL
    {
        /// <summary>
        /// Entries in ObjreferenceLst are changed in place (flag, Id, RecId, amount in words), so
        /// the caller sees those values afterwards. The return value is whatever the last Save or
        /// Update_InvoiceCleared_Flag call returned; it stays 0 when no entry has a positive
        /// amount.
        /// </summary>
        public long Save_Reference_Master_Transaction_ForComm(ref List<referenceM> ObjreferenceLst, long Id , long RecId)
        {
            try
            {
                long Result=0;
                // The count is taken once before the loop; the loop never adds or removes entries,
                // so it stays valid.
                int CountRmCompBillLst = ObjreferenceLst.Count;
                AmiData ObjAmiData = new AmiData();
                // cn is the shared connection field and is reassigned before each command below,
                // so each statement runs on the connection objCmp hands back at that moment.
                cn  = objCmp.ConnectForReader(0);
                // This reads every RCPTC row for this Id. Each R_RefId text goes straight
                // into the IN (...) list below, so each must hold one id or a comma-separated list
                // of ids.
                MySqlCommand cmd = new MySqlCommand( "Select R_RefId from reference where R_Id=" + Id.ToString() + " and R_Type='RCPTC'",cn);
                 MySqlDataReader Rdr; string RefIds= "";
                Rdr = cmd.ExecuteReader();
                if (Rdr.HasRows == true)
                {
                    while (Rdr.Read())
                    // Empty R_RefId values are skipped; if all are empty RefIds stays "", and the un-clear step is skipped.
                    if (Rdr["R_RefId"].ToString()!="" && Rdr["R_RefId"]!=null)
                    {

                        // Values are joined with commas, e.g. rows "12" and "15,16" give RefIds
                        // "12,15,16".
                        RefIds = (RefIds == "") ? Rdr["R_RefId"].ToString() : RefIds + "," + Rdr["R_RefId"].ToString();
                    }
                }
                Rdr.Close();
                string SqlQry = "";
                // This must run before the deletes below, because the R_RefId values come from the
                // RCPTC rows that are about to be removed. Only rows of type COMR or AC have
                // R_Clear reset.
                if (RefIds!="")
                {
                    SqlQry = " Update reference Set R_Clear='F' where R_Id in  (" + RefIds + ") and R_Type in ('COMR','AC')";
                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand cmd1 = new MySqlCommand(SqlQry,cn);
                    cmd1.ExecuteNonQuery();

                }
               
               


             // Old RCPTC rows are removed from both tables, so the loop below writes a fresh set
             // instead of adding to the existing one.
             SqlQry = "Delete from reference where R_Id=" + Id.ToString() + " and R_Type='RCPTC'";
             cn = objCmp.ConnectForReader(0);
             MySqlCommand sqlCommand = new MySqlCommand(SqlQry, cn);
             sqlCommand.ExecuteNonQuery();

             SqlQry = "Delete from reference_transaction where R_Id=" + Id.ToString() + " and R_Type='RCPTC'";
             cn = objCmp.ConnectForReader(0);
             MySqlCommand sqlCommand1 = new MySqlCommand(SqlQry, cn);
             sqlCommand1.ExecuteNonQuery(); 



                for (int i = 0; i < CountRmCompBillLst;i++ )
                {

                    // Every entry is marked "New" and given this voucher's Id and RecId whatever
                    // it held before, because its earlier rows no longer exist.
                    ObjreferenceLst[i].SaveFlag = "New";
                    ObjreferenceLst[i].Id__R_Id = Id;
                    // int.Parse throws an OverflowException if RecId exceeds the int range; the
                    // catch block then returns 0.
                    ObjreferenceLst[i].RecId__R_RecId = int.Parse(RecId.ToString());
                    

                  

                    // Entries with an amount of zero or less are skipped entirely, together with
                    // their ItemDetail lists, so they are not saved again after the delete above.
                    if (ObjreferenceLst[i].Amount__R_Amt > 0)
                    {
                        ObjreferenceLst[i].AmtInWords__R_AmtInWords =AmiGridView.CurrencyToWord(ObjreferenceLst[i].Amount__R_Amt, "");

                        ObjAmiData = ObjreferenceLst[i];

                        // Result is overwritten by each save, so only the last call's value
                        // reaches the caller.
                        Result = Convert.ToInt64(ObjAmiDL.Save(ObjAmiData));
                        // When the entry is marked cleared ("T"), Update_InvoiceCleared_Flag runs
                        // and its return value replaces Result.
                        if (ObjreferenceLst[i].Clear__R_Clear.ToString() == "T")
                        {
                            Result = Update_InvoiceCleared_Flag(ObjreferenceLst[i]);
                        }

                        for (int k = 0; k < ObjreferenceLst[i].ItemDetail.Count; k++)
                        {
                            ObjreferenceLst[i].ItemDetail[k].SaveFlag = "New";
                            ObjreferenceLst[i].ItemDetail[k].Id__R_Id = Convert.ToInt64(Id);
                            // Item details are numbered from 1 in list order, e.g. three details
                            // get SrNo 1, 2 and 3; they get the voucher Id but no RecId.
                            ObjreferenceLst[i].ItemDetail[k].SrNo__R_SrNo = k + 1;
                            ObjAmiData = ObjreferenceLst[i].ItemDetail[k];

                            Result = Convert.ToInt64(ObjAmiDL.Save(ObjAmiData));

                        }

                    }
                   
                }
                return Result;
            }
            catch (Exception Ex)
            {
                // Statements already executed before the exception are not undone here; the method
                // only logs, shows the message and returns 0.
                this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }



        public Receipt Read(long VoucherId) {

            try {
                Receipt Obj = new Receipt();
                Voucher AmtVoucher = new Voucher();
                Voucher CashBankVoucher = new Voucher();
                Voucher Account2 = new Voucher();
                Voucher Account3 = new Voucher();
                Voucher Account4 = new Voucher();
                Voucher Account5 = new Voucher();
                Voucher Account6 = new Voucher();
                Voucher Account7 = new Voucher();
                cn  = objCmp.ConnectForReader(0);
                MySqlCommand Cmd = new MySqlCommand("select * from vouchers where V_Id=" + VoucherId + " and V_EntryType='RCPT'",cn);
                // The reader is used only to test that a matching header row exists; the fields
                // themselves come from oVDL.Read.
                MySqlDataReader Rdr = Cmd.ExecuteReader();
                if (Rdr.HasRows == true) {

                    AmtVoucher = oVDL.Read(VoucherId, 9,"RCPT");
                    CashBankVoucher = oVDL.Read(VoucherId, 1,"RCPT");
                    Account2 = oVDL.Read(VoucherId, 2,"RCPT");
                    Account3= oVDL.Read(VoucherId, 3,"RCPT");
                    Account4 = oVDL.Read(VoucherId, 4,"RCPT");
                    Account5 = oVDL.Read(VoucherId, 5,"RCPT");
                    Account6 = oVDL.Read(VoucherId, 6,"RCPT");
                    Account7 = oVDL.Read(VoucherId, 7,"RCPT");
                    

                    Obj.ID__V_Id =AmtVoucher.ID__V_Id;
                    Obj.MacId__V_MacId = AmtVoucher.MacId__V_MacId;
                    Obj.RecordId__V_RecId = AmtVoucher.RecordId__V_RecId;
                     // Serial number, account id and sign are fixed values on the receipt header,
                     // not copied from the voucher line.
                     Obj.SerialNumber__V_SrNo = 0;
                     Obj.VoucherDate__V_Date = AmtVoucher.VoucherDate__V_Date;
                     Obj.OrderId__V_OrderId = AmtVoucher.OrderId__V_OrderId;
                     Obj.AccountId__V_AccId = 0;
                     Obj.Amount__V_Amt = AmtVoucher.Amount__V_Amt; 
                     Obj.AmountSign__V_Sign = "A";
                     Obj.VchFlag__V_VchFlag = AmtVoucher.VchFlag__V_VchFlag;
                     Obj.RefNo__V_RefNo = AmtVoucher.RefNo__V_RefNo;
                     Obj.RefType__V_RefType = AmtVoucher.RefType__V_RefType;
                     Obj.Remarks__V_Remarks = AmtVoucher.Remarks__V_Remarks;
                     Obj.VoucherType__V_Type = AmtVoucher.VoucherType__V_Type;
                     Obj.Prefix__V_Prefix = AmtVoucher.Prefix__V_Prefix;
                     Obj.Suffix__V_Suffix = AmtVoucher.Suffix__V_Suffix;
                     Obj.VchNo__V_VchNo = AmtVoucher.VchNo__V_VchNo;
                     Obj.VoucherNo__V_VoucherNo = AmtVoucher.VoucherNo__V_VoucherNo;
                     Obj.VoucherType2__V_Type2 = AmtVoucher.VoucherType2__V_Type2;
                     Obj.Prefix2__V_Prefix2 = AmtVoucher.Prefix2__V_Prefix2;
                     Obj.Suffix2__V_Suffix2 = AmtVoucher.Suffix2__V_Suffix2;
                     Obj.VchNo2__V_VchNo2 = AmtVoucher.VchNo2__V_VchNo2;
                     Obj.VoucherNo2__V_VoucherNo2 = AmtVoucher.VoucherNo2__V_VoucherNo2;
                     Obj.Flag__V_Flag = AmtVoucher.Flag__V_Flag;
                     Obj.Extra1__V_Extra1 = AmtVoucher.Extra1__V_Extra1;
                     Obj.Extra2__V_Extra2 = AmtVoucher.Extra2__V_Extra2;
                     Obj.Extra3__V_Extra3 = AmtVoucher.Extra3__V_Extra3;
                     Obj.BankDate__V_BankDate = AmtVoucher.BankDate__V_BankDate;
                     Obj.ReferenceFlag__V_ReferenceFlag = AmtVoucher.ReferenceFlag__V_ReferenceFlag;


                     Obj.CustomerAccountId=AmtVoucher.AccountId__V_AccId;
                     Obj.CustomerAccountName = AmtVoucher.AccountName;
                     Obj.CustomerAmount = AmtVoucher.Amount__V_Amt;

                     Obj.CashBankAccountId = CashBankVoucher.AccountId__V_AccId;
                     Obj.CashBankAccountName = CashBankVoucher.AccountName;
                     Obj.CashBankAmount = CashBankVoucher.Amount__V_Amt;

                     // Accounts 2 to 7 are copied only when their account id is positive;
                     // otherwise those Receipt fields keep their defaults. Each copy includes the
                     // amount sign.
                     if (Account2.AccountId__V_AccId>0) {
                         Obj.Account2Id = Account2.AccountId__V_AccId;
                         Obj.Account2Name = Account2.AccountName;
                         Obj.Account2Amt = Account2.Amount__V_Amt;
                         Obj.Account2Sign = Account2.AmountSign__V_Sign;
                     }

                     if (Account3.AccountId__V_AccId > 0)
                     {
                         Obj.Account3Id = Account3.AccountId__V_AccId;
                         Obj.Account3Name = Account3.AccountName;
                         Obj.Account3Amt = Account3.Amount__V_Amt;
                         Obj.Account3Sign = Account3.AmountSign__V_Sign;
                     }

                     if (Account4.AccountId__V_AccId > 0)
                     {
                         Obj.Account4Id = Account4.AccountId__V_AccId;
                         Obj.Account4Name = Account4.AccountName;
                         Obj.Account4Amt = Account4.Amount__V_Amt;
                         Obj.Account4Sign = Account4.AmountSign__V_Sign;
                     }


                     if (Account5.AccountId__V_AccId > 0)
                     {
                         Obj.Account5Id = Account5.AccountId__V_AccId;
                         Obj.Account5Name = Account5.AccountName;
                         Obj.Account5Amt = Account5.Amount__V_Amt;
                         Obj.Account5Sign = Account5.AmountSign__V_Sign;
                     }


                     if (Account6.AccountId__V_AccId > 0)
                     {
                         Obj.Account6Id = Account6.AccountId__V_AccId;
                         Obj.Account6Name = Account6.AccountName;
                         Obj.Account6Amt = Account6.Amount__V_Amt;
                         Obj.Account6Sign = Account6.AmountSign__V_Sign;
                     }

                     if (Account7.AccountId__V_AccId > 0)
                     {
                         Obj.Account7Id = Account7.AccountId__V_AccId;
                         Obj.Account7Name = Account7.AccountName;
                         Obj.Account7Amt = Account7.Amount__V_Amt;
                         Obj.Account7Sign = Account7.AmountSign__V_Sign;
                     }
                     Obj.DrawnOn__V_DrawnOn = CashBankVoucher.DrawnOn__V_DrawnOn;
                     Obj.Branch__V_Branch = CashBankVoucher.Branch__V_Branch;
                     Obj.ChqDate__V_ChqDate = CashBankVoucher.ChqDate__V_ChqDate;
                     Obj.ChqNo__V_ChqNo = CashBankVoucher.ChqNo__V_ChqNo;

                     string AgentName = "";double RefAmt = 0;
                     // AgentId 0 turns off the agent filter in GetAgainstInv, and RefAmt starts at
                     // 0, so it ends as the plain sum of the linked reference amounts.
                     Obj.Invno = GetAgainstInv(Obj.ID__V_Id, Obj.VoucherNo__V_VoucherNo, "RCPT","I",ref RefAmt,0,ref AgentName);
                     Obj.RefAmt = RefAmt;
                     Obj.AgentName = AgentName;
                }
                Rdr.Close();
                return Obj;
            } catch (Exception Ex) {
                this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }


        public Receipt Read_ForComm(long VoucherId)
        {

            try
            {
                Receipt Obj = new Receipt();
                Voucher AmtVoucher = new Voucher();
                Voucher CashBankVoucher = new Voucher();
                Voucher Account2 = new Voucher();
                Voucher Account3 = new Voucher();
                Voucher Account4 = new Voucher();
                Voucher Account5 = new Voucher();
                Voucher Account6 = new Voucher();
                Voucher Account7 = new Voucher();
                cn = objCmp.ConnectForReader(0);
                // The header check uses entry type RCPTC, matching the rows written by
                // Save_Reference_Master_Transaction_ForComm.
                MySqlCommand Cmd = new MySqlCommand("select * from vouchers where V_Id=" + VoucherId + " and V_EntryType='RCPTC'",cn);
                MySqlDataReader Rdr = Cmd.ExecuteReader();
                if (Rdr.HasRows == true)
                {

                    AmtVoucher = oVDL.Read(VoucherId, 9,"RCPTC");
                    CashBankVoucher = oVDL.Read(VoucherId, 1, "RCPTC");
                    Account2 = oVDL.Read(VoucherId, 2, "RCPTC");
                    Account3 = oVDL.Read(VoucherId, 3, "RCPTC");
                    Account4 = oVDL.Read(VoucherId, 4, "RCPTC");
                    Account5 = oVDL.Read(VoucherId, 5, "RCPTC");
                    Account6 = oVDL.Read(VoucherId, 6, "RCPTC");
                    Account7 = oVDL.Read(VoucherId, 7, "RCPTC");


                    Obj.ID__V_Id = AmtVoucher.ID__V_Id;
                    Obj.MacId__V_MacId = AmtVoucher.MacId__V_MacId;
                    Obj.RecordId__V_RecId = AmtVoucher.RecordId__V_RecId;
                    Obj.SerialNumber__V_SrNo = 0;
                    Obj.VoucherDate__V_Date = AmtVoucher.VoucherDate__V_Date;
                    Obj.AccountId__V_AccId = 0;
                    Obj.Amount__V_Amt = AmtVoucher.Amount__V_Amt;
                    Obj.AmountSign__V_Sign = "A";
                    Obj.RefNo__V_RefNo = AmtVoucher.RefNo__V_RefNo;
                    Obj.RefType__V_RefType = AmtVoucher.RefType__V_RefType;
                    Obj.Remarks__V_Remarks = AmtVoucher.Remarks__V_Remarks;
                    Obj.VoucherType__V_Type = AmtVoucher.VoucherType__V_Type;
                    Obj.Prefix__V_Prefix = AmtVoucher.Prefix__V_Prefix;
                    Obj.Suffix__V_Suffix = AmtVoucher.Suffix__V_Suffix;
                    Obj.VchNo__V_VchNo = AmtVoucher.VchNo__V_VchNo;
                    Obj.VoucherNo__V_VoucherNo = AmtVoucher.VoucherNo__V_VoucherNo;
                    Obj.VoucherType2__V_Type2 = AmtVoucher.VoucherType2__V_Type2;
                    Obj.Prefix2__V_Prefix2 = AmtVoucher.Prefix2__V_Prefix2;
                    Obj.Suffix2__V_Suffix2 = AmtVoucher.Suffix2__V_Suffix2;
                    Obj.VchNo2__V_VchNo2 = AmtVoucher.VchNo2__V_VchNo2;
                    Obj.VoucherNo2__V_VoucherNo2 = AmtVoucher.VoucherNo2__V_VoucherNo2;
                    Obj.Flag__V_Flag = AmtVoucher.Flag__V_Flag;
                    Obj.Extra1__V_Extra1 = AmtVoucher.Extra1__V_Extra1;
                    Obj.Extra2__V_Extra2 = AmtVoucher.Extra2__V_Extra2;
                    Obj.Extra3__V_Extra3 = AmtVoucher.Extra3__V_Extra3;
                    Obj.CustomerAccountId = AmtVoucher.AccountId__V_AccId;
                    Obj.CustomerAccountName = AmtVoucher.AccountName;
                    Obj.CustomerAmount = AmtVoucher.Amount__V_Amt;

                    Obj.CashBankAccountId = CashBankVoucher.AccountId__V_AccId;
                    Obj.CashBankAccountName = CashBankVoucher.AccountName;
                    Obj.CashBankAmount = CashBankVoucher.Amount__V_Amt;

                    // As in Read, extra accounts with a zero or negative id are left at their
                    // defaults.
                    if (Account2.AccountId__V_AccId > 0)
                    {
                        Obj.Account2Id = Account2.AccountId__V_AccId;
                        Obj.Account2Name = Account2.AccountName;
                        Obj.Account2Amt = Account2.Amount__V_Amt;
                    }

                    if (Account3.AccountId__V_AccId > 0)
                    {
                        Obj.Account3Id = Account3.AccountId__V_AccId;
                        Obj.Account3Name = Account3.AccountName;
                        Obj.Account3Amt = Account3.Amount__V_Amt;
                    }

                    if (Account4.AccountId__V_AccId > 0)
                    {
                        Obj.Account4Id = Account4.AccountId__V_AccId;
                        Obj.Account4Name = Account4.AccountName;
                        Obj.Account4Amt = Account4.Amount__V_Amt;
                    }


                    if (Account5.AccountId__V_AccId > 0)
                    {
                        Obj.Account5Id = Account5.AccountId__V_AccId;
                        Obj.Account5Name = Account5.AccountName;
                        Obj.Account5Amt = Account5.Amount__V_Amt;
                    }


                    if (Account6.AccountId__V_AccId > 0)
                    {
                        Obj.Account6Id = Account6.AccountId__V_AccId;
                        Obj.Account6Name = Account6.AccountName;
                        Obj.Account6Amt = Account6.Amount__V_Amt;
                    }

                    if (Account7.AccountId__V_AccId > 0)
                    {
                        Obj.Account7Id = Account7.AccountId__V_AccId;
                        Obj.Account7Name = Account7.AccountName;
                        Obj.Account7Amt = Account7.Amount__V_Amt;
                    }
                    Obj.DrawnOn__V_DrawnOn = CashBankVoucher.DrawnOn__V_DrawnOn;
                    Obj.Branch__V_Branch = CashBankVoucher.Branch__V_Branch;
                    Obj.ChqDate__V_ChqDate = CashBankVoucher.ChqDate__V_ChqDate;
                    Obj.ChqNo__V_ChqNo = CashBankVoucher.ChqNo__V_ChqNo;
                    Obj.BankDate__V_BankDate = CashBankVoucher.BankDate__V_BankDate;

                    
                    double RefAmt = 0;string AgentName="";
                    // On an exception GetAgainstInv returns null, so Invno can be null while
                    // RefAmt and AgentName keep whatever was gathered before the failure.
                    Obj.Invno = GetAgainstInv(Obj.ID__V_Id, Obj.VoucherNo__V_VoucherNo, "RCPTC", "I", ref RefAmt, 0, ref AgentName);
                    Obj.RefAmt = RefAmt;
                    Obj.AgentName = AgentName;
                }
                Rdr.Close();
                return Obj;
            }
            catch (Exception Ex)
            {
                this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }


        /// <summary>
        /// Joins the receipt's reference rows (R1, of type RcPTType and R_Id = Id) to the rows they
        /// point at (R2, matched on R_RefId and R_RefType) and to account_master for the agent
        /// name. It returns the R2 numbers as a comma-separated string ordered by R_No, adds each
        /// R1 amount onto the caller's RefAmt, and sets AgentName to the last non-empty agent name.
        /// </summary>
        public string GetAgainstInv(long Id, string VchNo, string RcPTType, string InvType,ref double RefAmt,int AgentId,ref string AgentName)
        {
            try
            {
               
                cn = objCmp.ConnectForReader(2);

                // The joins are inner joins, so a reference whose R2.R_AgentId has no
                // account_master row is left out of the invoice list and the amount sum.
                string SqlQry = " select R1.*,R2.R_No  InvNo,R2.R_AgentId ,AM_AccName AgentName from reference R1,reference R2 ,account_master AM  ";
                SqlQry = SqlQry + " where  R1.R_Type = @RcptType and R1.R_Id = " + Id + "   and R1.R_RefId = R2.R_Id and R2.R_AgentId = AM.AM_AccId  and R1.R_RefType = R2.R_Type ";

                // The agent filter applies only for a positive AgentId; 0 returns the references
                // of every agent.
                if (AgentId > 0)
                {
                    SqlQry = SqlQry + " and R2.R_AgentId = " + AgentId;
                }

                SqlQry = SqlQry + " order By R2.R_NO";


                MySqlCommand cmd = new MySqlCommand(SqlQry,cn);
                // The receipt type is bound as a parameter, while Id and AgentId are numbers
                // written straight into the SQL text.
                cmd.Parameters.AddWithValue("@RcptType", RcPTType);
                MySqlDataReader Rdr;
                Rdr = cmd.ExecuteReader();
                string Invoice = "";
                while (Rdr.Read())
                {
                    // Each number is followed by a comma that is trimmed after the loop, e.g. 101
                    // and 105 give "101,105," and then "101,105".
                    Invoice = Invoice + Rdr["InvNo"].ToString() + ",";
                    // A database NULL converts to an empty string, so rows with no amount add
                    // nothing.
                    if (Rdr["R_Amt"] != null && Rdr["R_Amt"].ToString() != "")
                    {
                        // RefAmt is not reset here, so the sum adds onto the caller's value, e.g.
                        // a start of 0 with rows 250.5 and 100 gives 350.5.
                        RefAmt = RefAmt + Convert.ToDouble(Rdr["R_Amt"].ToString());
                    }

                    if (Rdr["AgentName"] != null && Rdr["AgentName"].ToString() != "")
                    {
                        // Later rows overwrite earlier ones, so with several agents the name from
                        // the highest R_No row is kept.
                        AgentName =Rdr["AgentName"].ToString();
                    }

                }
                Rdr.Close();
                // With no matching rows the loop adds nothing, and the empty string is returned
                // without trimming.
                if (Invoice.Length > 0)
                {
                    Invoice = Invoice.Substring(0, Invoice.Length - 1);
                }
                return Invoice;
            }
            catch (Exception Ex)
            {
                // Returns null on failure instead of an empty string; RefAmt and AgentName keep
                // any values gathered before the exception.
                this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
    }
}
