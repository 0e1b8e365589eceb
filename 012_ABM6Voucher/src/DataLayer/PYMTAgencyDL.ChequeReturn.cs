/*
 * Database routines for payment vouchers that are handled as cheque returns. They build a report
 * record, reduce a voucher to its kept rows, clear the return flag, copy remarks into invoice and
 * reference rows, and look up an account name. Every method gets its connection from objCmp and
 * assigns it to the shared cn field, so each call replaces the connection the previous step used.
 * Ids and amounts are concatenated into the SQL, while the voucher type in the first query and the
 * remarks are passed as parameters. Methods with a try block report failures by showing a message
 * box and writing the exception log. The int-returning methods give 1 on success and 0 on failure.
 */
using ABM6_reference;
using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Voucher.Defination;
using ABM6_Account;
using System.Windows.Forms;
using Weldano;
using System.Reflection;
using System.Linq;




namespace ABM6_Voucher.DataLayer
{
    public partial class PYMTAgencyDL
    {

        /// <summary>
        /// Folds every row of voucher Id with type RFlag into one RPTvouchers record and saves it.
        /// It then appends the voucher's reference details and stamps RD_Type 'PYMT' when any were
        /// added.
        /// </summary>
        public void InsertData_rpt_vouchersOnAcc_WELNEFEN(Int64 Id, string RFlag, char WithAdd)
        {
            MySqlDataReader dtInvmaster = null;
            try
            {
                List<RPTvouchers> lstrpt = new List<RPTvouchers>();

                string Query = "";

                cn = objCmp.ConnectForReader(0);

                // Subquery A joins each voucher row to its own account name and city. The left
                // join B adds the name and city of V_Acc2Id, so rows without a second account
                // still come through.
                Query = " select * from ( ";
                Query += "select V.*,  AM.AM_AccName AccName,  AD.AD_City AccAdd  from vouchers V ,account_master AM ,account_detail AD";
                Query += " where  V.V_AccID = AM.Am_AccId and V.V_AccID = AD.AD_AccId  ";
                Query += " and V.V_Id = " + Id + "  and V.V_Type  = @RFlag";
                Query += ") A Left join ";
                Query += "(select AM.AM_AccId,AM.AM_AccName CustName,AD.AD_City CustCity from account_master AM,account_detail AD where AD.AD_AccId = AM.AM_AccId ) B  on B.AM_AccId = A.V_Acc2Id ";

                MySqlCommand objCmd = new MySqlCommand(Query, cn);
                objCmd.Parameters.AddWithValue("@RFlag", RFlag);
                dtInvmaster = objCmd.ExecuteReader();

                // One record is shared by all rows, and each row fills the slot picked by its
                // V_SrNo. A voucher with rows 1, 2 and 9 ends as one report line carrying all
                // three. A later row with the same V_SrNo overwrites the earlier one.
                RPTvouchers objRPTvouchers = new RPTvouchers(objCmp, oGlobal);

                while (dtInvmaster.Read())
                {
                    objRPTvouchers.Visible__R_Visible = WithAdd;
                    objRPTvouchers.Id__R_Id = Convert.ToInt64(dtInvmaster["V_Id"].ToString());

                    objRPTvouchers.TypeR__R_Type = dtInvmaster["V_Type"].ToString();
                    objRPTvouchers.MacId__R_MacId = oGlobal.MacId;
                    objRPTvouchers.VoucherNo__R_VoucherNo = dtInvmaster["V_VoucherNo"].ToString();
                    // A database NULL reads as DBNull, whose ToString is empty, so a missing date
                    // leaves Date__R_Date unset instead of throwing.
                    if (dtInvmaster["V_Date"] != null && dtInvmaster["V_Date"].ToString() != "")
                    {
                        objRPTvouchers.Date__R_Date = Convert.ToDateTime(dtInvmaster["V_Date"].ToString());
                    }
                    objRPTvouchers.CustId__R_CustId = Convert.ToInt64(dtInvmaster["V_AccId"].ToString());
                    objRPTvouchers.Visible__R_Visible = WithAdd;
                    objRPTvouchers.Type__RD_Type = "";

                    objRPTvouchers.Remarks__R_Remarks = dtInvmaster["V_Remarks"].ToString();
                    objRPTvouchers.Extra3__R_Extra3 = dtInvmaster["V_Extra3"].ToString();
                    // V_SrNo must parse as an integer. A value outside 1 to 10 matches no branch,
                    // so only the shared fields above are taken from that row.
                    int VSrno = int.Parse(dtInvmaster["V_SrNo"].ToString());
                    if (VSrno == 1)
                    {
                        objRPTvouchers.Acc1Id__R_Acc1Id = Convert.ToInt64(dtInvmaster["V_AccId"].ToString());
                        objRPTvouchers.Acc1Name__R_Acc1Name = dtInvmaster["AccName"].ToString();
                        objRPTvouchers.Acc1Amt__R_Acc1Amt = Convert.ToDouble(dtInvmaster["V_Amt"].ToString());
                    }
                    else if (VSrno == 9)
                    {
                        objRPTvouchers.Acc9Id__R_Acc9Id = Convert.ToInt64(dtInvmaster["V_AccId"].ToString());
                        objRPTvouchers.CustName__R_CustName = dtInvmaster["AccName"].ToString();
                        
                        Double amt = Convert.ToDouble(dtInvmaster["V_Amt"].ToString());
                        AmiGridView objgrid = new AmiGridView();
                        string DisplayText = AmiGridView.CurrencyToWord(amt, "");
                        objRPTvouchers.AmountInWords__R_AmountInWords = DisplayText + " only /-";
                        objRPTvouchers.SuppAmt__R_SuppAmt = amt;
                        objRPTvouchers.Remarks__R_Remarks = dtInvmaster["V_Remarks"].ToString();
                        // An unmatched left join gives DBNull, not null, so this test passes and
                        // the supplier name and city become empty strings.
                        if (dtInvmaster["CustName"] != null)
                        {
                            objRPTvouchers.SuppName__R_SuppName = dtInvmaster["CustName"].ToString();
                            objRPTvouchers.SuppAdd__R_SuppAdd = dtInvmaster["CustCity"].ToString();
                        }
                        objRPTvouchers.CustAdd__R_CustAdd = dtInvmaster["AccAdd"].ToString();
                    }
                    else if (VSrno == 2)
                    {
                        objRPTvouchers.Acc2Id__R_Acc2Id = Convert.ToInt64(dtInvmaster["V_AccId"].ToString());
                        objRPTvouchers.Acc2Name__R_Acc2Name = dtInvmaster["AccName"].ToString();
                        objRPTvouchers.Acc2Amt__R_Acc2Amt = Convert.ToDouble(dtInvmaster["V_Amt"].ToString());
                    }
                    else if (VSrno == 3)
                    {
                        objRPTvouchers.Acc3Id__R_Acc3Id = Convert.ToInt64(dtInvmaster["V_AccId"].ToString());
                        objRPTvouchers.Acc3Name__R_Acc3Name = dtInvmaster["AccName"].ToString();
                        objRPTvouchers.Acc3Amt__R_Acc3Amt = Convert.ToDouble(dtInvmaster["V_Amt"].ToString());
                    }
                    else if (VSrno == 4)
                    {
                        objRPTvouchers.Acc4Id__R_Acc4Id = Convert.ToInt64(dtInvmaster["V_AccId"].ToString());
                        objRPTvouchers.Acc4Name__R_Acc4Name = dtInvmaster["AccName"].ToString();
                        objRPTvouchers.Acc4Amt__R_Acc4Amt = Convert.ToDouble(dtInvmaster["V_Amt"].ToString());
                    }
                    else if (VSrno == 5)
                    {
                        objRPTvouchers.Acc5Id__R_Acc5Id = Convert.ToInt64(dtInvmaster["V_AccId"].ToString());
                        objRPTvouchers.Acc5Name__R_Acc5Name = dtInvmaster["AccName"].ToString();
                        objRPTvouchers.Acc5Amt__R_Acc5Amt = Convert.ToDouble(dtInvmaster["V_Amt"].ToString());
                    }
                    else if (VSrno == 6)
                    {
                        objRPTvouchers.Acc6Id__R_Acc6Id = Convert.ToInt64(dtInvmaster["V_AccId"].ToString());
                        objRPTvouchers.Acc6Name__R_Acc6Name = dtInvmaster["AccName"].ToString();
                        objRPTvouchers.Acc6Amt__R_Acc6Amt = Convert.ToDouble(dtInvmaster["V_Amt"].ToString());
                    }
                    else if (VSrno == 7)
                    {
                        objRPTvouchers.Acc7Id__R_Acc7Id = Convert.ToInt64(dtInvmaster["V_AccId"].ToString());
                        objRPTvouchers.Acc7Name__R_Acc7Name = dtInvmaster["AccName"].ToString();
                        objRPTvouchers.Acc7Amt__R_Acc7Amt = Convert.ToDouble(dtInvmaster["V_Amt"].ToString());
                    }
                    else if (VSrno == 8)
                    {
                        objRPTvouchers.Acc8Id__R_Acc8Id = Convert.ToInt64(dtInvmaster["V_AccId"].ToString());
                        objRPTvouchers.Acc8Name__R_Acc8Name = dtInvmaster["AccName"].ToString();
                        objRPTvouchers.Acc8Amt__R_Acc8Amt = Convert.ToDouble(dtInvmaster["V_Amt"].ToString());
                    }
                    else if (VSrno == 10)
                    {
                        objRPTvouchers.Acc9Id__R_Acc9Id = Convert.ToInt64(dtInvmaster["V_AccId"].ToString());
                        objRPTvouchers.Acc9Name__R_Acc9Name = dtInvmaster["AccName"].ToString();
                        objRPTvouchers.Acc9Amt__R_Acc9Amt = Convert.ToDouble(dtInvmaster["V_Amt"].ToString());
                    }

                }

                // The record is added even when the reader returned no rows. An unmatched Id
                // therefore still saves one record holding only what the constructor set.
                lstrpt.Add(objRPTvouchers);

                dtInvmaster.Close();

                SaveIntoRptvouchersCtr(lstrpt, WithAdd);


                int TotalRows = 0;
                // RFlag is reset here whatever type was passed in, so the reference-detail insert
                // and the RD_Type update use PYMT.
                RFlag = "PYMT";
                InsertData_FromReferenceDetails_To_rpt_vouchers(Id, RFlag, ref TotalRows);


                if (TotalRows > 0)
                {
                    cn = objCmp.ConnectForReader(0);
                    // Updates every rpt_vouchers row whose R_Id is Id, including the record saved
                    // above, with no MacId filter.
                    MySqlCommand objCmd1 = new MySqlCommand("Update rpt_vouchers Set RD_Type='" + RFlag + "' where R_Id=" + Id, cn);
                    objCmd1.ExecuteNonQuery();
                }

            }
            catch (Exception ex)
            {
                if (dtInvmaster != null && !dtInvmaster.IsClosed) dtInvmaster.Close();
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }




        }

        /// <summary>
        /// Turns voucher id into a cheque return. It keeps rows 1, 8 and 9, sets extra2 to 'T',
        /// stores the sum of rows 1 and 8 as the on-account amount and as row 9's amount, deletes
        /// the reference entries, then recomputes balances for each account read.
        /// </summary>
        public int Delete_ChqueReturn(Int64 id)
        {
            try
            {
                string Query = "";

                //Get the AccID before deleting the rows

                Query = "select *  from vouchers where V_Id=" + id + " and V_EntryType in ('PYMT')";

                cn = objCmp.ConnectForReader(0);
                MySqlCommand objCmd = new MySqlCommand(Query, cn);

                // Account ids are captured before the delete removes their rows. More than 100
                // PYMT rows throws here, before anything changes, and the method returns 0.
                string[] AccID = new string[100];
                double rAmt = 0;

                MySqlDataReader lo_oprec = objCmd.ExecuteReader();
                int i = 0;
                while (lo_oprec.Read())
                {
                    // Example: row 1 of 500 and row 8 of 20 give rAmt 520.
                    if (lo_oprec["V_Srno"].ToString() == "1" || lo_oprec["V_Srno"].ToString() == "8")
                    {
                        rAmt += Convert.ToDouble(lo_oprec["V_Amt"].ToString());

                    }
                    Int64 vAccid = Convert.ToInt64(lo_oprec["V_AccId"].ToString());
                   AccID[i] = vAccid.ToString();
                    i++;
                }
                lo_oprec.Close();

                // Rows 1, 8 and 9 survive; every other row of both entry types is removed.
                string Query1 = "Delete from vouchers where V_Id=" + id + " and V_EntryType in ('PYMT','RCPT') and V_SrNo Not in (1,9,8)";
                cn = objCmp.ConnectForReader(0);
                MySqlCommand objCmd1 = new MySqlCommand(Query1, cn);
                objCmd1.ExecuteNonQuery();

                // Both updates run as one batch. All surviving rows get the flag and rAmt, then
                // row 9's amount is overwritten, so in the example row 9 reads 520.
                Query1 = "update  vouchers set V_extra2 = 'T' , V_onAccAmt = " + rAmt + " where V_Id=" + id + " and V_EntryType in ('PYMT','RCPT') ;" + Environment.NewLine;
                Query1 = Query1 + "update  vouchers set V_Amt = '" + rAmt + "' where V_Id=" + id + " and V_EntryType in ('PYMT','RCPT')  and V_SrNo  in (9);";

              
                cn = objCmp.ConnectForReader(0);
                objCmd1 = new MySqlCommand(Query1, cn);
                objCmd1.ExecuteNonQuery();
                Delete_From_reference_Master_TransactionBRIBERIO(id,"'PYMT','RCPT'");

               int i1 = 0;

                // Walks the captured ids until the first empty slot. An account that appeared on
                // several rows is recomputed once per row.
                while (i1 < AccID.Length)
                {


                    if (AccID[i1] != null)
                    {
                       long AccountID = long.Parse(AccID[i1].ToString());

                        ABM6_Account.UpdateOP.UpdateopeningClosing_Transaction(AccountID, objCmp, oGlobal, ObjAmiDL);
                        

                    }
                    else
                    {
                        break;
                    }
                    i1 += 1;

                }


                return 1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Resets extra2 to 'F' on all PYMT and RCPT rows of voucher id. Rows deleted and amounts
        /// changed by Delete_ChqueReturn are not restored.
        /// </summary>
        public int RetriveChqueReturn(Int64 id)
        {
            try
            {
                string Query = "";

                Query = "update  vouchers set V_extra2 = 'F' where V_Id=" + id + " and V_EntryType in ('PYMT','RCPT')";
                cn = objCmp.ConnectForReader(0);
                MySqlCommand objCmd = new MySqlCommand(Query, cn);
                objCmd.ExecuteNonQuery();



                return 1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Copies each entry's remarks onto the invoice_master row whose IM_Id equals the entry's
        /// Id and onto its reference rows of type IS or IC. An empty list runs nothing. If one
        /// entry fails, entries already written stay written and the rest are skipped.
        /// </summary>
        public void Update_Remarks_ChequeReturn(List<referenceM> lstReference)
        {
            try
            {
                
                cn = objCmp.ConnectForReader(0);
                for (int co = 0; co < lstReference.Count; co++) {
                    string Query = "update  invoice_master set IM_Remarks1  =  @Remarks   where IM_Id=" + lstReference[co].Id__R_Id + " ;" + Environment.NewLine;
                    Query = Query + "  update  reference set R_Remarks  =  @Remarks   where R_Id=" + lstReference[co].Id__R_Id + " and R_Type in ('IS','IC') ;";
                    MySqlCommand objCmd1 = new MySqlCommand(Query, cn);
                    // The one parameter serves @Remarks in both statements of the batch.
                    objCmd1.Parameters.AddWithValue("@Remarks", lstReference[co].Remarks__R_Remarks);
                    objCmd1.ExecuteNonQuery();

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
        /// Returns the name of account AccId, or an empty string when nothing matches; with several
        /// matches the last row read wins. It uses connection 1, unlike the 0 used elsewhere, and
        /// has no catch, so errors reach the caller.
        /// </summary>
        public string GetName(Int64 AccId)
        {
            cn = objCmp.ConnectForReader(1);
            string Query = " select am_accname from account_master where am_accid = " + AccId;
            MySqlCommand Cmd = new MySqlCommand(Query, cn);
            MySqlDataReader dr = Cmd.ExecuteReader();
            string DepName = "";
            while (dr.Read())
            {
                DepName = dr["am_Accname"].ToString();
            }
            dr.Close();
            return DepName;
        }

    }


}
