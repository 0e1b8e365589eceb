/*
 * Deletes and lists agency receipts kept across the vouchers, reference, reference_details,
 * reference_transaction and invoice_master tables. The delete methods work on one receipt id in a
 * fixed order: they read any rows they will need later, delete the voucher rows, clear the linked
 * reference and invoice flags, and delete the reference rows. The list methods read the head
 * voucher row (serial 9) of each receipt. For each one they call GetAgainstInv for the invoice
 * numbers and GetDiscAmount (or GetDiscAmountBRIBERIO) for the amounts stored on the other serial
 * rows. All methods share the cn field, which each step reassigns from objCmp.ConnectForReader,
 * and each method catches every exception, shows and logs it, and returns 0, null or nothing.
 */
using System;
using System.Data.OleDb;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using MySql.Data;
using MySql;
using MySql.Data.Types;
using System.Windows.Forms;
using LorraTor;
using ABM6_Reference;
using ABM6_Account;
using ABM6_Account.DataLayer;
using ABM6_Voucher;
using Weldano;

namespace ABM6_Voucher.DataLayer
{
    public partial class ReceiptAgencyDL
    {
        #region Delete

        /// <summary>
        /// Removes a printing receipt (entry type RCPTD) and undoes its effect on invoices; returns
        /// 1 when every statement ran and 0 when any step threw, in which case the statements
        /// already executed stay applied.
        /// </summary>
        public int Delete_PrintingRcpt(long id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                //Delete From vouchers
                string sql = "";
                // Defaults to 'F' and carries over from one reference row to the next when a later
                // row has an empty R_ManualClear.
                char ManualClear = 'F';
                sql = "Delete from vouchers where V_Id=" + id.ToString() + " and V_EntryType='RCPTD'";

                MySqlCommand cmd = new MySqlCommand(sql, cn);
                cmd.ExecuteNonQuery();

                sql = "";


                //Delete reference details
                cn = objCmp.ConnectForReader(1);
                // The detail rows go first, while the reference rows are still there to be read
                // below for the invoice ids.
                sql = "delete from reference_details where RD_Id = " + id.ToString() + " And RD_Type = 'RCPTD'";

                MySqlCommand edf = new MySqlCommand(sql, cn);
                edf.ExecuteNonQuery();

                cn = objCmp.ConnectForReader(1);
                // This read must come before the delete of reference rows at the end of the
                // method, because R_RefId and R_ManualClear are only available here.
                sql = " Select R_RefId,R_ManualClear  from reference where R_Id=" + id.ToString() + " and R_Type='RCPTD' ";

                MySqlCommand cmd2 = new MySqlCommand(sql, cn);
                MySqlDataReader dr1;
                string strInvId;
                strInvId = "";
                dr1 = cmd2.ExecuteReader();

                while (dr1.Read())
                {

                    // When R_RefId is empty, strInvId keeps the id from the previous row, so that
                    // invoice is updated again rather than skipped.
                    if (dr1["R_RefId"] != null && dr1["R_RefId"].ToString() != "")
                    {
                        strInvId = dr1["R_RefId"].ToString();
                    }
                    if (dr1["R_ManualClear"] != null && dr1["R_ManualClear"].ToString() != "")
                    {
                        // char.Parse throws on any value longer than one character, which ends the
                        // method through the catch with a return of 0.
                        ManualClear = char.Parse(dr1["R_ManualClear"].ToString());
                    }
                    // Any value other than 'T', such as 'Y', is treated as 'F', so only 'T' also
                    // resets IM_Insurance.
                    if (ManualClear == 'T')
                    {
                        ManualClear = 'T';
                    }
                    else
                    {
                        ManualClear = 'F';
                    }
                    //Update Invoices Flage
                    cn = objCmp.ConnectForReader(0);
                    string strupdate1 = "update invoice_master Set IM_RNo ='F'   ";

                    if (ManualClear == 'T')
                    {
                        strupdate1 += " , IM_Insurance ='F' ";
                    }

                    // strInvId holds a single id per row, so the IN list matches one invoice, e.g.
                    // R_RefId "57" gives "where IM_Id in (57)".
                    strupdate1 += " where IM_Id in (" + strInvId + ") ";

                    MySqlCommand cmdupdate1 = new MySqlCommand(strupdate1, cn);
                    // The command is built on every pass but only run once some row has supplied
                    // an invoice id.
                    if (strInvId != "")
                        cmdupdate1.ExecuteNonQuery();
                }

                cn = objCmp.ConnectForReader(2);
                // Also resets every invoice whose IM_courier column holds this receipt id, and
                // blanks that column, whether or not a reference row pointed to it.
                string strupdate2 = "update invoice_master Set IM_RNo ='F' , IM_Insurance ='F',IM_courier = ''  where IM_courier in (" + id + ")";

                MySqlCommand cmdupdate2 = new MySqlCommand(strupdate2, cn);
                cmdupdate2.ExecuteNonQuery();

                //Delete reference
                sql = "";
                cn = objCmp.ConnectForReader(1);
                sql = "Delete from reference where R_Id=" + id.ToString() + " and R_Type='RCPTD'";

                MySqlCommand cmd1 = new MySqlCommand(sql, cn);
                cmd1.ExecuteNonQuery();

                // Reached only after all statements ran without throwing.
                return 1;

            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                        "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Deletes an RCPTD receipt with its reference and detail rows, then recomputes opening and
        /// closing figures for each account the receipt touched; returns 1 on success and 0 on any
        /// exception.
        /// </summary>
        public int DeleteBRIBERIO(long id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                string sql = "select *  from vouchers where V_Id=" + id + " and V_EntryType in ('RCPTD')";
                MySqlCommand cmd = new MySqlCommand(sql, cn);
                // Holds at most ten account ids; an eleventh voucher row throws inside the read
                // loop, so the catch returns 0 before any delete runs.
                string[] Acc=new string[10];
                MySqlDataReader Dr = cmd.ExecuteReader();
                int I = 0;
                while(Dr.Read())
                {
                    // Round-trips through Int64 to normalise the text, e.g. "0012" becomes "12",
                    // and to throw early on a non-numeric V_AccId.
                    Acc[I] = Convert.ToInt64(Dr["V_AccId"].ToString()).ToString();
                    I++;
                }

                //Delete From vouchers


                sql = "Delete from vouchers where V_Id=" + id.ToString() + " and V_EntryType='RCPTD'";


                cn = objCmp.ConnectForReader(0);
                cmd = new MySqlCommand(sql, cn);
                cmd.ExecuteNonQuery();


                //Delete reference details

                sql = "delete from reference_details where RD_Id = " + id.ToString() + " And RD_Type = 'RCPTD'";


                // This delete and the one below reuse the connection obtained just above.
                cmd = new MySqlCommand(sql, cn);
                cmd.ExecuteNonQuery();

                //Delete reference

                sql = "delete from reference where R_Id = " + id.ToString() + " And R_Type = 'RCPTD'";

                cmd = new MySqlCommand(sql, cn);
                cmd.ExecuteNonQuery();

                
                // Stops at the first empty slot, so only the ids actually read are recomputed,
                // once per voucher row, even if the same account appears on several rows.
                for (I = 0; I < Acc.Length; I++)
                {
                    if (Acc[I] != null)
                    {
                        long Acc1 = long.Parse(Acc[I].ToString());
                        // Runs after the deletes so the recomputation no longer includes this
                        // receipt's rows.
                        UpdateOP.UpdateopeningClosing_Transaction(Acc1, objCmp, oGlobal, ObjAmiDL);
                    }
                    else
                        break;
                    
                }
                return 1;
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                        "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Removes the reference rows of one entry (Id and strType) and first marks the rows they
        /// point at as not cleared; errors are shown and logged and nothing is returned.
        /// </summary>
        public void Delete_From_reference_Master_Transaction(long Id, string strType)
        {
            try
            {

                // Id is concatenated into the SQL while the type goes through a parameter.
                String Strsql = "Select * from reference where R_Id=" + Id + " and R_Type=@Type";
                cn = objCmp.ConnectForReader(0);

                MySqlCommand cmd2 = new MySqlCommand(Strsql, cn);
                cmd2.Parameters.AddWithValue("@Type", strType);
                MySqlDataReader dr;
                dr = cmd2.ExecuteReader();
                // Collects each referenced row as (R_RefType, R_RefId) so the reader can be closed
                // before the updates below run on the same connection.
                List<AmisysItem> LstWeldano = new List<AmisysItem>();
                if (dr.HasRows == true)
                {
                    while (dr.Read())
                    {
                        long tagvalue = Convert.ToInt64(dr["R_RefId"].ToString());
                        string Text = dr["R_RefType"].ToString();

                        AmisysItem item = new AmisysItem(Text, tagvalue);
                        LstWeldano.Add(item);
                    }
                }
                // The reader must be closed here: the updates that follow use the same cn, and a
                // MySQL connection cannot run commands while a reader is still open on it.
                dr.Close();

                for (int i = 0; i < LstWeldano.Count; i++)
                {
                    // Sets R_Clear to 'F' on the target reference row, matched by the item's Value
                    // as R_Id and its Text as R_Type; with no rows read, this loop does nothing.
                    MySqlCommand Cmd3 = new MySqlCommand("Update reference Set R_Clear='F' where R_Id=" + LstWeldano[i].Value + " and R_Type=@Type", cn);
                    Cmd3.Parameters.AddWithValue("@Type", LstWeldano[i].Text);
                    Cmd3.ExecuteNonQuery();
                }

                //Delete From references

                MySqlCommand cmd = new MySqlCommand("Delete from reference where R_Id=" + Id + " and R_Type=@Type", cn);
                cmd.Parameters.AddWithValue("@Type", strType);
                MySqlCommand cmd1 = new MySqlCommand("Delete from reference_transaction where R_Id=" + Id + " and R_Type=@Type", cn);
                cmd1.Parameters.AddWithValue("@Type", strType);
                cmd.ExecuteNonQuery();
                cmd1.ExecuteNonQuery();

            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                        "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        #endregion Delete

        #region Select

        /// <summary>
        /// Lists agency receipts, meaning the head rows of 'Receipt' vouchers with V_SrNo 9, joined
        /// to the customer name and the cash/bank account of serial 1. Each filter applies only when
        /// its argument is set; CashBankId is not used. Returns null on error.
        /// </summary>
        public List<Receipt> ReadAllAgency(string SDate, string EDate, int CashBankId, int CustomerId, string strStartNum, string strEndNum, long UserId)
        {
            try
            {
                List<Receipt> Lst = new List<Receipt>();


                cn = objCmp.ConnectForReader(0);


                string sql = "";
                
                // The comma join with account_master AM together with the WHERE clause below acts
                // as an inner join, so a head row whose V_AccId has no account is dropped, while a
                // missing serial 1 row only leaves the bank columns null.
                sql = "Select A.*,  AM.AM_AccName CustName, B.V_AccId BankId, BM.AM_AccName BankName from";
                // The cash/bank account is the receipt's row with serial 1.
                sql += " (select * from vouchers where v_type='Receipt' and v_srno=9) A left join vouchers B on B.V_Id = A.V_Id and B.V_EntryType = A.V_EntryType and B.V_SrNo = 1";
                sql += " left join account_master BM on BM.AM_AccId = B.V_AccId, ";
                sql += " account_master AM ";
                sql += " where A.V_AccId=AM.AM_AccId";
                // The voucher number range applies only when both bounds are given; one bound
                // alone is ignored.
                if ((strStartNum != "") && (strEndNum != ""))
                {
                    sql = sql + " and A.V_VchNo between  (@StartNum) and (@EndNum)  ";
                }
                if (CustomerId > 0)
                {
                    sql = sql + " and A.V_AccId = " + CustomerId;
                }
                if (UserId > 0)
                {
                    sql = sql + " and A.V_UserId = " + UserId + "  ";
                }
                // The date filter needs both dates. The fiscal-year condition is added only when
                // the range lies inside Company.FromDate..Company.ToDate; otherwise, rows from any
                // V_Year within the dates are returned. A date string that Convert.ToDateTime
                // cannot parse throws and the method returns null.
                if (SDate != null && EDate != null)
                {
                    if (Company.FromDate <= Convert.ToDateTime(SDate) && Convert.ToDateTime(EDate) <= Company.ToDate)
                    {
                        sql = sql + " And A.V_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    // ORDER BY is only appended together with the dates, so without dates the rows
                    // come back in no defined order.
                    sql = sql + " and A.V_Date BETWEEN   (@SDate) AND  ( @EDate) order by A.V_VchNo";
               }
                MySqlCommand cmd = new MySqlCommand(sql, cn);
                // Parameters are added under the same conditions that put their placeholders into
                // the SQL, so the two must be changed together.
                if ((strStartNum != "") && (strEndNum != ""))
                {
                    cmd.Parameters.AddWithValue("@StartNum", strStartNum);
                    cmd.Parameters.AddWithValue("@EndNum", strEndNum);
                }
                if (SDate != null && EDate != null)
                {
                    cmd.Parameters.AddWithValue("@SDate", SDate);
                    cmd.Parameters.AddWithValue("@EDate", EDate);
                }
                MySqlDataReader dr = cmd.ExecuteReader();

                if (dr.HasRows == true)
                {
                    while (dr.Read())
                    {
                        Receipt Rcpt = new Receipt();

                        Rcpt.ID__V_Id = Convert.ToInt64(dr["V_Id"].ToString());
                        Rcpt.MacId__V_MacId = Convert.ToInt32(dr["V_MacId"].ToString());
                        Rcpt.RecordId__V_RecId = Convert.ToInt32(dr["V_RecId"].ToString());
                        // Serial, account and amount of the header are zeroed; the receipt's own
                        // amount goes to CustomerAmount and the account to CustomerAccountId
                        // further down.
                        Rcpt.SerialNumber__V_SrNo = 0; ;
                        if (dr["V_Date"] != null && dr["V_Date"].ToString() != "")
                        {
                            Rcpt.VoucherDate__V_Date = Convert.ToDateTime(dr["V_Date"].ToString());
                        }

                        Rcpt.UserId__V_UserId = Convert.ToInt32(dr["V_UserId"].ToString());
                        Rcpt.AccountId__V_AccId = 0;
                        Rcpt.Amount__V_Amt = 0;
                        Rcpt.AmountSign__V_Sign = "A";
                        Rcpt.RefNo__V_RefNo = dr["V_RefNo"].ToString();
                        Rcpt.RefType__V_RefType = dr["V_RefType"].ToString();
                        Rcpt.Remarks__V_Remarks = dr["V_Remarks"].ToString();
                        Rcpt.VoucherType__V_Type = dr["V_Type"].ToString();
                        Rcpt.Prefix__V_Prefix = dr["V_Prefix"].ToString();
                        Rcpt.Suffix__V_Suffix = dr["V_Suffix"].ToString();
                        Rcpt.VchNo__V_VchNo = Convert.ToInt32(dr["V_VchNo"].ToString());
                        Rcpt.VoucherNo__V_VoucherNo = dr["V_VoucherNo"].ToString();
                        Rcpt.CustomerAccountId = Convert.ToInt64(dr["V_AccId"].ToString());
                        Rcpt.CustomerAccountName = dr["CustName"].ToString();
                        // BankId is DBNull when the receipt has no serial 1 row, because of the
                        // left join, and becomes 0 then.
                        Rcpt.CashBankAccountId = dr["BankId"] is DBNull ? 0 : Convert.ToInt64(dr["BankId"]);
                        Rcpt.CashBankAccountName = dr["BankName"].ToString();
                        Rcpt.CustomerAmount = Convert.ToDouble(dr["V_Amt"].ToString());
                        // Runs one more query per receipt and returns the linked invoice numbers
                        // as a comma-separated string.
                        Rcpt.Invno = GetAgainstInv(Rcpt.ID__V_Id,Rcpt.VoucherNo__V_VoucherNo.ToString());

                        double BroAmount = 0, DiscAmount = 0, IntAmount = 0, GRAmount = 0, CDAmount = 0, RDAmount = 0, CashAmt = 0;
                        // Fills the breakdown from the receipt's other serial rows: 2 to GRAmount,
                        // 3 RDAmount, 4 DiscAmount, 5 CDAmount, 6 BroAmount, 7 IntAmount, 8
                        // CashAmt. The return value is the serial 1 cash/bank amount. Locals start
                        // at 0, so a missing serial stays 0.
                        double cbamt = GetDiscAmount(Rcpt.ID__V_Id, ref GRAmount, ref RDAmount, ref DiscAmount, ref CDAmount, ref BroAmount, ref IntAmount, ref CashAmt);

                        Rcpt.CashBankAmount = cbamt;
                        Rcpt.CashAmt = CashAmt;
                        Rcpt.Account2Amt = GRAmount;
                        Rcpt.Account3Amt = RDAmount;
                        Rcpt.Account4Amt = DiscAmount;
                        Rcpt.Account5Amt = CDAmount;
                        Rcpt.Account6Amt = BroAmount;
                        Rcpt.Account7Amt = IntAmount;


                        Lst.Add(Rcpt);

                    }
                }
                dr.Close();
                return Lst;
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                        "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Pairs each RCPT reference row of this receipt with the IC row it points at (R2.R_Id =
        /// R1.R_RefId) and joins the IC numbers in R_No order.
        /// </summary>
        public string GetAgainstInv(long Id, string VchNo)
        {
            try
            {
                // Reassigning cn here does not disturb the caller's open reader, which holds its
                // own connection object.
                cn = objCmp.ConnectForReader(1);

                string Strsql = "select R1.*,R2.R_No  InvNo from reference R1,reference R2 where  R1.R_Type = 'RCPT' and R1.R_Id = " + Id + " and R1.R_Type = 'RCPT' and R1.R_No = @VchNo and R1.R_RefId = R2.R_Id  and R2.R_Type = 'IC' order By R2.R_NO";

                MySqlCommand cmd = new MySqlCommand(Strsql, cn);
                cmd.Parameters.AddWithValue("@VchNo", VchNo);
                MySqlDataReader dr;
                dr = cmd.ExecuteReader();
                string s = "";
                while (dr.Read())
                {
                    // Builds "101,105," for two invoices; the trailing comma is removed below.
                    s = s + dr["InvNo"].ToString() + ",";
                }
                dr.Close();
                // With no matching invoices the result is an empty string; null only comes back
                // from the catch.
                if(s.Length>0)
                { 
                    s = s.Substring(0, s.Length - 1); 
                }
                return s;
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                        "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Same listing as ReadAllAgency but for RCPTD entries, with the supplier name looked up
        /// through V_Acc2Id instead of a cash/bank account; CashBankId is not used here either, and
        /// null is returned on error.
        /// </summary>
        public List<Receipt> ReadAllAgencyBRIBERIO(string SDate, string EDate, int CashBankId, int CustomerId, string strStartNum, string strEndNum, long UserId)
        {
            try
            {
                List<Receipt> Lst = new List<Receipt>();


                cn = objCmp.ConnectForReader(0);


                string sql = "";
                
                // The filtered head rows form a derived table A that is then left-joined to
                // account_master on V_Acc2Id, so receipts without a matching supplier account
                // still appear.
                sql = "select * from ( Select A.*,  AM.AM_AccName CustName from";
                // Selects on V_EntryType 'RCPTD' rather than on V_Type as ReadAllAgency does.
                sql += " (select * from vouchers where v_Entrytype='RCPTD' and v_srno=9) A, ";
                sql += " account_master AM ";
                sql += " where A.V_AccId=AM.AM_AccId";
                if ((strStartNum != "") && (strEndNum != ""))
                {
                    sql = sql + " and A.V_VchNo between  (@StartNum) and (@EndNum)  ";
                }
                if (CustomerId > 0)
                {
                    sql = sql + " and A.V_AccId = " + CustomerId;
                }
                if (UserId > 0)
                {
                    sql = sql + " and A.V_UserId = " + UserId;
                }
                if (SDate != null && EDate != null)
                {
                    if (Company.FromDate <= Convert.ToDateTime(SDate) && Convert.ToDateTime(EDate) <= Company.ToDate)
                    {
                        sql = sql + " And A.V_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    // The ORDER BY sits inside the derived table; nothing after the outer join
                    // orders the final result.
                    sql = sql + " and A.V_Date BETWEEN   (@SDate) AND  ( @EDate) order by A.V_VchNo";
                }
                // Closes the derived table started with "select * from (" above, so any filter
                // added later must go before this line.
                sql = sql + " ) A left join ";
                sql = sql + " (select AM_AccID,AM_AccName SuppName from account_master AC ) B on A.V_Acc2Id = B.Am_AccId";
                MySqlCommand cmd = new MySqlCommand(sql, cn);
                if ((strStartNum != "") && (strEndNum != ""))
                {
                    cmd.Parameters.AddWithValue("@StartNum", strStartNum);
                    cmd.Parameters.AddWithValue("@EndNum", strEndNum);
                }
                if (SDate != null && EDate != null)
                {
                    cmd.Parameters.AddWithValue("@SDate", SDate);
                    cmd.Parameters.AddWithValue("@EDate", EDate);
                }
                MySqlDataReader dr = cmd.ExecuteReader();

                if (dr.HasRows == true)
                {
                    while (dr.Read())
                    {
                        Receipt Rcpt = new Receipt();

                        Rcpt.ID__V_Id = Convert.ToInt64(dr["V_Id"].ToString());
                        Rcpt.MacId__V_MacId = Convert.ToInt32(dr["V_MacId"].ToString());
                        Rcpt.RecordId__V_RecId = Convert.ToInt32(dr["V_RecId"].ToString());
                        Rcpt.SerialNumber__V_SrNo = 0; ;
                        if (dr["V_Date"] != null && dr["V_Date"].ToString() != "")
                        {
                            Rcpt.VoucherDate__V_Date = Convert.ToDateTime(dr["V_Date"].ToString());
                        }

                        Rcpt.UserId__V_UserId = Convert.ToInt32(dr["V_UserId"].ToString());
                        Rcpt.AccountId__V_AccId = 0;
                        Rcpt.Amount__V_Amt = 0;
                        Rcpt.AmountSign__V_Sign = "A";
                        Rcpt.RefNo__V_RefNo = dr["V_RefNo"].ToString();
                        Rcpt.RefType__V_RefType = dr["V_RefType"].ToString();
                        Rcpt.Remarks__V_Remarks = dr["V_Remarks"].ToString();
                        Rcpt.VoucherType__V_Type = dr["V_Type"].ToString();
                        Rcpt.Prefix__V_Prefix = dr["V_Prefix"].ToString();
                        Rcpt.Suffix__V_Suffix = dr["V_Suffix"].ToString();
                        Rcpt.VchNo__V_VchNo = Convert.ToInt32(dr["V_VchNo"].ToString());
                        Rcpt.VoucherNo__V_VoucherNo = dr["V_VoucherNo"].ToString();
                        Rcpt.CustomerAccountId = Convert.ToInt64(dr["V_AccId"].ToString());
                        Rcpt.CustomerAccountName = dr["CustName"].ToString();
                        if(dr["SuppName"] !=null)
                        {
                        // SupplierAccountId comes from V_Acc2Id and the supplier's name is stored
                        // in CustName, not in CustomerAccountName.
                        Rcpt.SupplierAccountId = Convert.ToInt64(dr["V_Acc2Id"].ToString());
                        Rcpt.CustName = dr["SuppName"].ToString();
                        }
                        Rcpt.CustomerAmount = Convert.ToDouble(dr["V_Amt"].ToString());

                        double BroAmount = 0, DiscAmount = 0, IntAmount = 0, GRAmount = 0, CDAmount = 0, RDAmount = 0, CashAmt = 0;
                        // Uses the BRIBERIO variant to fill the same breakdown as ReadAllAgency.
                        double cbamt = GetDiscAmountBRIBERIO(Rcpt.ID__V_Id, ref GRAmount, ref RDAmount, ref DiscAmount, ref CDAmount, ref BroAmount, ref IntAmount, ref CashAmt);

                        Rcpt.CashBankAmount = cbamt;
                        Rcpt.CashAmt = CashAmt;
                        Rcpt.Account2Amt = GRAmount;
                        Rcpt.Account3Amt = RDAmount;
                        Rcpt.Account4Amt = DiscAmount;
                        Rcpt.Account5Amt = CDAmount;
                        Rcpt.Account6Amt = BroAmount;
                        Rcpt.Account7Amt = IntAmount;


                        Lst.Add(Rcpt);

                    }
                }
                dr.Close();
                return Lst;
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                        "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Reads the non-head rows (serial other than 9) of an RCPT receipt and hands each amount
        /// out by serial number, returning the serial 1 amount.
        /// </summary>
        public double GetDiscAmount(long Id, ref double GRAmt, ref double RDAmt, ref double DiscAmt, ref double CDAmt, ref double BroAmt, ref double IntAmt, ref double CashAmt)
        {
            try
            {
                cn = objCmp.ConnectForReader(1);

                // Only RCPT rows are read, so an RCPTD receipt yields 0 and leaves every ref value
                // unchanged.
                string Strsql = " select * from vouchers where V_Id = " + Id + " and V_EntryType = 'RCPT' and V_SrNo not in(9) ";

                MySqlCommand cmd = new MySqlCommand(Strsql, cn);
                MySqlDataReader dr;
                dr = cmd.ExecuteReader();
                double Camt = 0;
                while (dr.Read())
                {
                    // Serial numbers outside 1 to 8 are ignored; if two rows share a serial, the
                    // one read last wins.
                    int SrNo = int.Parse(dr["V_srno"].ToString());
                    if (SrNo == 2)
                        GRAmt = Convert.ToDouble(dr["V_Amt"].ToString());
                    if (SrNo == 3)
                        RDAmt = Convert.ToDouble(dr["V_Amt"].ToString());
                    if (SrNo == 4)
                        DiscAmt = Convert.ToDouble(dr["V_Amt"].ToString());
                    if (SrNo == 5)
                        CDAmt = Convert.ToDouble(dr["V_Amt"].ToString());
                    if (SrNo == 6)
                        BroAmt = Convert.ToDouble(dr["V_Amt"].ToString());
                    if (SrNo == 7)
                        IntAmt = Convert.ToDouble(dr["V_Amt"].ToString());
                    if (SrNo == 8)
                        CashAmt = Convert.ToDouble(dr["V_Amt"].ToString());
                    // For example, rows (1, 900) and (4, 100) return 900 and set DiscAmt to 100,
                    // leaving the other outputs as the caller passed them.
                    if (SrNo == 1)
                        Camt = Convert.ToDouble(dr["V_Amt"].ToString());
                }
                dr.Close();
                return Camt;
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                        "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // On error the ref values already set before the failure are kept, and only the
                // return value drops to 0.
                return 0;
            }
        }
        #endregion select
    }
}
