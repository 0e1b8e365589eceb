/*
 * Deletes the voucher rows for one voucher id and entry type, then recalculates opening and
 * closing balances for each account those rows named. It also reads amounts received against a
 * reference from the reference table, and copies each uncleared reference row of type P or PO into
 * report invoice records. Insert_DueData_In_RptInvoice calls
 * Read_TotalReceived_AmountBy_ReferemceId for each row and derives the pending amount from the
 * result. All four methods share the class field cn, opened through objCmp. On any exception they
 * show a message, log it the same way and return a failure value where they return one.
 */
using System;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Reflection;

using LorraTor;
using ABM6_Account;
using ABM6_reference;

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        public void Delete_FromVoucher(long Id, string Flag)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                // The select and the delete use the same Id and Flag, so the account ids collected
                // are those of the rows about to be removed. Flag is bound as a single parameter,
                // so IN (@Flag) matches exactly one entry type value.
                string Sql = "select *  from vouchers where V_Id=" + Id + " and V_EntryType in (@Flag)";
                MySqlCommand cmd = new MySqlCommand(Sql, cn);
                cmd.Parameters.AddWithValue("@Flag", Flag);
                // Account ids are stored as text in an array that starts with 100 slots and grows
                // as needed, filled from index 0 with no gaps.
                string[] AccountIds = new string[100];
                MySqlDataReader dr = cmd.ExecuteReader();
                int i = 0;
                while (dr.Read())
                {
                    // Grows by doubling when full; for example, the 101st row arrives with i at
                    // 100 and the array becomes 200 slots.
                    if (i == AccountIds.Length) Array.Resize(ref AccountIds, AccountIds.Length * 2);
                    // Parsing to long and back makes a non-numeric V_AccId throw here, which
                    // reaches the catch block before any row is deleted.
                    AccountIds[i] = Convert.ToInt64(dr["V_AccId"].ToString()).ToString();
                    i = i + 1;
                }
                dr.Close();
                // The reader is closed first, and the delete runs on a new connection from
                // ConnectForReader, stored back in cn.
                cn = objCmp.ConnectForReader();
                MySqlCommand cmd1 = new MySqlCommand("delete from vouchers where V_Id=" + Id + " and V_EntryType=@Flag", cn);
                cmd1.Parameters.AddWithValue("@Flag", Flag);

                cmd1.ExecuteNonQuery();
                // Stops at the first null slot, which marks the end of the ids read. An account
                // that appears in several deleted rows is recalculated once for each of those
                // rows.
                for (i = 0; i < AccountIds.Length; i++)
                {
                    if (AccountIds[i] != null)
                    {
                        long AccountId = long.Parse(AccountIds[i].ToString());
                        // This runs after the delete, so the recalculation sees the voucher rows
                        // already removed.
                        UpdateOP.UpdateopeningClosing_Transaction(AccountId, objCmp, oGlobal, ObjAmiDL);
                    }
                    else
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // The error text holds the class name, method name, exception message and source.
                // Since the method returns void, a caller cannot tell that the delete or the
                // updates failed.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public referenceM Read_TotalReceived_AmountBy_InvoiceId(long InvId, string Type)
        {
            try
            {
                cn = objCmp.ConnectForReader(1);
                // The subquery sums R_Amt over every row with this invoice id and type, so each
                // outer row carries the same total. For example, payments of 300 and 200 give
                // RcdAmt 500 on both rows.
                string Sql = "select R_date,R_Clear,(Select sum(R_Amt) from reference where R_RefId =" + InvId + " and R_RefType = @Type) RcdAmt from reference where R_refId=" + InvId + " and R_RefType= @Type";
                double dbl_rcvdamt = 0;
                referenceM refMod = new referenceM(objCmp, oGlobal);
                MySqlCommand cmd = new MySqlCommand(Sql, cn); ;
                cmd.Parameters.AddWithValue("@Type", Type);
                MySqlDataReader dr = cmd.ExecuteReader();
                // Each row overwrites the model, so the result holds the date and clear flag of
                // the last row read. With no rows the loop does not run, and refMod is returned as
                // constructed.
                while (dr.Read())
                {
                    // A NULL sum arrives as DBNull, whose text is empty, so it takes the else
                    // branch and the amount becomes 0.
                    if (dr["RcdAmt"] != null && dr["RcdAmt"].ToString() != "")
                    {
                        if ((dr["R_date"] != null && dr["R_date"].ToString() != ""))
                        {
                            refMod.Date__R_Date = Convert.ToDateTime(dr["R_date"]);
                        }

                        refMod.Clear__R_Clear=dr["R_Clear"].ToString();

                        dbl_rcvdamt = Convert.ToDouble(dr["RcdAmt"].ToString());

                        refMod.Amount__R_Amt = dbl_rcvdamt;
                    }
                    else
                    {
                        dbl_rcvdamt = 0;
                        refMod.Amount__R_Amt = dbl_rcvdamt;
                    }
                 }
                dr.Close();
                return refMod;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // A null return means failure, and callers must check for it before use.
                return null;
            }
        }      
        public int Insert_DueData_In_RptInvoice()
        {
            try
            {
                // One report object is reused for every row, and its fields are reassigned before
                // each save.
                ABM6_Quote.Defination.rpt_invoice objRptInvoice = new ABM6_Quote.Defination.rpt_invoice();
                cn = objCmp.ConnectForReader();

                // Keeps only references whose R_Clear is 'F' and joins account_master to get the
                // account name as CustName.
                string Sql = "select RM. *, AM.AM_AccName CustName from  reference RM ,account_master AM where R_Type in ('P','PO') and "
                           + " RM.R_AccId = AM.AM_AccId  and RM.R_AccId = AM.AM_AccId and RM.R_Clear = 'F' ";

                MySqlCommand cmd = new MySqlCommand(Sql, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    objRptInvoice.Id__IM_Id = Convert.ToInt64(dr["R_Id"].ToString());
                    objRptInvoice.MacId__IM_MacId = oGlobal.MacId;
                    objRptInvoice.RecordId__IM_RecId = Convert.ToInt32(dr["R_RecId"].ToString());
                    objRptInvoice.UserId__IM_UserId = Convert.ToInt32(dr["R_UserId"].ToString());
                    objRptInvoice.Type__IM_Type = dr["R_Type"].ToString();
                    objRptInvoice.InvoiceNumber__IM_InvoiceNo = dr["R_No"].ToString();

                    if (dr["R_Date"] != null && dr["R_Date"].ToString() != "")
                    {
                        objRptInvoice.Date__IM_Date = Convert.ToDateTime(dr["R_Date"].ToString());
                    }

                    objRptInvoice.CustomerId__IM_CustId = Convert.ToInt32(dr["R_AccId"].ToString());
                    objRptInvoice.CustomerName__IM_CustName = dr["CustName"].ToString();
                    objRptInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dr["R_Amt"].ToString());

                    long ReferenceId = objRptInvoice.Id__IM_Id;
                    long AccountId = objRptInvoice.CustomerId__IM_CustId;
                    string RefSign = dr["R_Type"].ToString();

                    referenceM refModMain = new referenceM(objCmp, oGlobal);

                    // The freshly constructed model above is replaced by this result. If the call
                    // fails and returns null, the next line throws and the catch block ends the
                    // whole loop.
                    refModMain = Read_TotalReceived_AmountBy_ReferemceId(ReferenceId, RefSign, AccountId);
                    objRptInvoice.ReceivedAmount = refModMain.TotalAmountRcvd;
                    objRptInvoice.Rate__IT_Rate=refModMain.TotalAmountRcvd;
                    objRptInvoice.EntryDate__IM_EntryDate = refModMain.Date__R_Date;
                    
                    // Pending amount is the bill amount minus the amount received; for example, a
                    // bill of 1000 with 400 received leaves 600, which is also copied to SubTotal.
                    objRptInvoice.PendingAmount = objRptInvoice.BillAmt__IM_BillAmt - objRptInvoice.ReceivedAmount;
                    objRptInvoice.SubTotal__IT_SubTotal = objRptInvoice.PendingAmount;

                    long DueId = 0;
                    // Each row is saved as a new record through ObjAmiDL.Save.
                    objRptInvoice.SaveFlag = "New";

                    AmiData amiDataModel = new AmiData();
                    amiDataModel = objRptInvoice;
                    DueId = Convert.ToInt64(ObjAmiDL.Save(amiDataModel));
                }
                dr.Close();

                // Returns 1 once every row has been processed, or 0 when any step throws.
                return 1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        
        public referenceM Read_TotalReceived_AmountBy_ReferemceId(long RefId, string Type, long CustId)
        {
            try
            {
                cn = objCmp.ConnectForReader();

                // The subquery sums only credit rows (R_Sign 'C') for this reference, account and
                // type. The outer query returns one row for each reference row with this R_RefId,
                // whatever its type or account, and each of those rows carries the same total.
                string Sql = "Select R_Date,(select sum(R_Amt)  from reference where " +
                            " R_RefId =" + RefId + " and R_AccId = " + CustId + " and R_Sign = 'C' and R_RefType = @Type) RcdAmt from reference " +
                            " where R_RefId =" + RefId + "  ";

                referenceM refModMain = new referenceM(objCmp,oGlobal);

                MySqlCommand cmd = new MySqlCommand(Sql, cn); ;
                cmd.Parameters.AddWithValue("@Type", Type);
                MySqlDataReader dr = cmd.ExecuteReader();
                // As in the invoice variant, the last row read supplies the date, and the total is
                // the same on every row.
                while (dr.Read())
                {
                    if (dr["RcdAmt"] != null && dr["RcdAmt"].ToString() != "")
                    {
                        if ((dr["R_Date"] != null && dr["R_Date"].ToString() != ""))
                        {
                            refModMain.Date__R_Date = Convert.ToDateTime(dr["R_date"]);
                        }
                        refModMain.TotalAmountRcvd = Convert.ToDouble(dr["RcdAmt"].ToString());
                    }
                    else
                    {
                        refModMain.TotalAmountRcvd = 0;
                    }
                }
                dr.Close();
                return refModMain;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returns null on failure, which Insert_DueData_In_RptInvoice does not check
                // before use.
                return null;
            }
        }
    }
}
