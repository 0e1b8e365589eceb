/*
 * Deletes a sales or purchase return entered through the agency screens and undoes its effects on
 * the documents it settled. The delete methods remove the return's invoice rows and voucher rows.
 * They clear its reference links and reopen the invoices it referred to, then recompute their
 * goods-return totals. The BRIBERIO variant also rebuilds the charge and net amounts on those
 * invoices. Finally they recalculate every affected account's opening and closing balances. A
 * separate reader lists the references still pending for a voucher being edited. All methods share
 * the class's connection field cn, objCmp and oGlobal, and they report failures through a message
 * box and the exception log instead of throwing.
 */
using System;
using MySql.Data.MySqlClient;
using LorraTor;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using System.Reflection;
using ABM6_Account;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Removes every reference and reference_transaction row for the entry Id whose type is in
        /// strType, after first marking the documents it pointed to as uncleared. It then
        /// recomputes the goods-return fields on each of those invoices from the returns that still
        /// point to them. Errors are shown and logged but not rethrown, so callers cannot tell a
        /// failed run from a successful one.
        /// </summary>
        public void Delete_From_reference_Master_TransactionAgency(long Id, string strType)
        {
            try
            {
                string sql;
                // The same cn field is used for the first reader and for the updates and deletes
                // that follow, so the reader must be closed before any of those commands run.
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand();
                cmd.Connection = cn;
                // AddInParameters is given this command and strType, and its result is placed
                // inside the IN list; each command below calls it again because parameters belong
                // to a single command.
                sql = "Select * from reference where R_Id=" + Id.ToString() + " and R_Type in (" + AddInParameters(cmd, "@Type", strType) + ")";
                cmd.CommandText = sql;
                MySqlDataReader dr = cmd.ExecuteReader();
                // Each item pairs the referenced document's type (R_RefType) with its id
                // (R_RefId); later code reads the id as Value and the type as Text.
                List<Weldano.AmisysItem> arr = new List<Weldano.AmisysItem>();
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        long Refid = Convert.ToInt64(dr["R_RefId"].ToString());
                        string strType2 = dr["R_RefType"].ToString();
                        AmisysItem a1 = new AmisysItem(strType2, Refid);
                        arr.Add(a1);

                    }
                }
                // The reader is closed here because a MySqlConnection cannot run another command
                // while a data reader is still open on it.
                dr.Close();
                for (int i = 0; i < arr.Count; i++)
                {
                    // Sets R_Clear back to 'F' on each document this entry had settled, so those
                    // documents show as open again once the links are deleted.
                    MySqlCommand cmdU2 = new MySqlCommand("Update reference Set R_Clear='F' where R_Id=" + arr[i].Value + " and R_Type=@RType", cn);
                    cmdU2.Parameters.AddWithValue("@RType", arr[i].Text);
                    cmdU2.ExecuteNonQuery();
                }
                MySqlCommand cmdD = new MySqlCommand();
                cmdD.Connection = cn;
                // Both delete commands are fully built before either runs, and the reference rows
                // are removed before reference_transaction.
                cmdD.CommandText = "Delete from reference where R_Id=" + Id + " and R_Type in (" + AddInParameters(cmdD, "@Type", strType) + ")";

                MySqlCommand cmdD2 = new MySqlCommand();
                cmdD2.Connection = cn;
                cmdD2.CommandText = "Delete from reference_transaction where R_Id=" + Id + " and R_Type in (" + AddInParameters(cmdD2, "@Type", strType) + ")";

                cmdD.ExecuteNonQuery();
                cmdD2.ExecuteNonQuery();
                // This runs after the deletes, so the aggregate below counts only the 'SR'
                // references that remain on each referenced invoice.
                for (int i = 0; i < arr.Count; i++)
                {
                    double IM_GRAmt = 0, IM_DeliveryCharges = 0;
                    string IM_GRNo = "";
                    DateTime DateGR = DateTime.Now;
                    long ID = arr[i].Value;
                    cn = objCmp.ConnectForReader(1);
                    // The inner query gives one row per remaining return document (R_Id). It holds
                    // that document's amount, latest date, invoice number and summed IT_Pcs. The
                    // outer query adds up the amounts and pieces and joins the invoice numbers
                    // with commas.
                    sql = "   select sum(R_Amt) SrAmt,IM_Date ,group_concat(IM_InvNo) InvNo ,sum(Pcs) Qty from ( " + Environment.NewLine;
                    sql = sql + "  SELECT R.R_Amt R_Amt,max(IM.IM_Date) IM_Date ,IM_InvNo,sum(IT_Pcs) Pcs " + Environment.NewLine;
                    sql = sql + "  from reference R ,invoice_master IM, invoice_transaction IT " + Environment.NewLine;
                    sql = sql + "  where   R.R_Id = IM.IM_Id and IT.IT_Id = IM.IM_Id " + Environment.NewLine;
                    sql = sql + "  and   R.R_RefId =  " + arr[i].Value + "    " + Environment.NewLine;
                    sql = sql + "  and R.R_Type = 'SR'  " + Environment.NewLine;
                    sql = sql + "  group by R_Id ) A " + Environment.NewLine;

                    cmd = new MySqlCommand(sql, cn);
                    dr = cmd.ExecuteReader();
                    while (dr.Read())
                    {

                        // An aggregate without GROUP BY still yields one row when nothing matches,
                        // with NULL sums; DBNull converts to an empty string, so these checks keep
                        // the defaults of 0, "" and DateTime.Now. For example, returns of 300 and
                        // 200 give IM_GRAmt 500.
                        if (dr["SrAmt"] != null && dr["SrAmt"].ToString() != "")
                        {

                            IM_GRAmt = Convert.ToDouble(dr["SrAmt"].ToString());
                        }

                        if (dr["InvNo"] != null && dr["InvNo"].ToString() != "")
                        {
                            IM_GRNo = dr["InvNo"].ToString();
                        }

                        if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                        {
                            DateGR = Convert.ToDateTime(dr["IM_Date"].ToString());
                        }

                        if (dr["Qty"] != null && dr["Qty"].ToString() != "")
                        {
                            IM_DeliveryCharges = Convert.ToDouble(dr["Qty"].ToString());
                        }
                    }
                    // When no return remains, the GR date written is today's date, because DateGR
                    // keeps its DateTime.Now default.
                    string DateGR2 = DateGR.ToString("yyyy/MM/dd");
                    cn = objCmp.ConnectForReader(2);
                    // The summed piece count (Qty) is what is stored in IM_DeliveryCharges; only
                    // the GR number is passed as a parameter, and the numbers and date are written
                    // into the SQL text.
                    sql = "update invoice_master  set IM_GRAmt = " + IM_GRAmt + ",IM_GRNo = @GRNo,IM_DeliveryCharges = " + IM_DeliveryCharges + " , IM_GRDate = '" + DateGR2 + "'";
                    sql += " where IM_Id = " + ID + "";
                    MySqlCommand cmdU4 = new MySqlCommand(sql, cn);
                    cmdU4.Parameters.AddWithValue("@GRNo", IM_GRNo);
                    cmdU4.ExecuteNonQuery();
                    // The aggregate reader from ConnectForReader(1) stays open during the update
                    // issued on ConnectForReader(2) and is closed only afterwards.
                    dr.Close();
                }
            }
            catch (Exception ex)
            {
                // The message holds the runtime class name, the method name, the exception message
                // and its source; it is shown to the user and then written to the exception log.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same steps as the Agency version up to the deletes, then for each referenced invoice
        /// rebuilds its charge columns, net amount and received date from the remaining 'SR'
        /// reference_transaction rows, before the same goods-return recomputation.
        /// </summary>
        public void Delete_From_reference_Master_TransactionBRIBERIO(long Id, string strType)
        {
            try
            {
                string sql;
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand();
                cmd.Connection = cn;
                sql = "Select * from reference where R_Id=" + Id.ToString() + " and R_Type in (" + AddInParameters(cmd, "@Type", strType) + ")";
                cmd.CommandText = sql;
                MySqlDataReader dr = cmd.ExecuteReader();
                List<Weldano.AmisysItem> arr = new List<Weldano.AmisysItem>();
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        long Refid = Convert.ToInt64(dr["R_RefId"].ToString());
                        string strType2 = dr["R_RefType"].ToString();
                        AmisysItem a1 = new AmisysItem(strType2, Refid);
                        arr.Add(a1);

                    }
                }
                dr.Close();
                for (int i = 0; i < arr.Count; i++)
                {
                    MySqlCommand cmdU2 = new MySqlCommand("Update reference Set R_Clear='F' where R_Id=" + arr[i].Value + " and R_Type=@RType", cn);
                    cmdU2.Parameters.AddWithValue("@RType", arr[i].Text);
                    cmdU2.ExecuteNonQuery();
                }
                MySqlCommand cmdD = new MySqlCommand();
                cmdD.Connection = cn;
                cmdD.CommandText = "Delete from reference where R_Id=" + Id + " and R_Type in (" + AddInParameters(cmdD, "@Type", strType) + ")";

                MySqlCommand cmdD2 = new MySqlCommand();
                cmdD2.Connection = cn;
                cmdD2.CommandText = "Delete from reference_transaction where R_Id=" + Id + " and R_Type in (" + AddInParameters(cmdD2, "@Type", strType) + ")";

                cmdD.ExecuteNonQuery();
                cmdD2.ExecuteNonQuery();

                // Each pass sums only the 'SR' rows that still point at this invoice, so totals
                // that came from the deleted entry drop out.
                for (int i = 0; i < arr.Count; i++)
                {
                    cn = objCmp.ConnectForReader(0);
                    // Every returned row adds its R_Amt to exactly one charge bucket, chosen by
                    // its account, and also to NetAmt.
                    sql = "select * from reference_transaction where R_RefId = " + arr[i].Value + "  and R_Type IN ('SR') ";
                    MySqlCommand cmd2 = new MySqlCommand(sql, cn);
                    MySqlDataReader dr2 = cmd2.ExecuteReader();
                    double NetAmt = 0;
                    double Chrg1Amt = 0, Chrg2Amt = 0, Chrg3Amt = 0, Chrg4Amt = 0, Chrg5Amt = 0, Chrg6Amt = 0,
                        Chrg7Amt = 0, Chrg8Amt = 0, Chrg9Amt = 0;
                    while (dr2.Read())
                    {
                        double Amt = 0;
                        long AccId = 0;
                        Amt = Convert.ToDouble(dr2["R_Amt"].ToString());
                        AccId = Convert.ToInt64(dr2["R_AccId"].ToString());

                        // Goods-return account goes to Chrg2, rate-difference to Chrg3,
                        // receipt-discount to Chrg4, cash to Chrg8 and any other account to Chrg1;
                        // Chrg5, Chrg6, Chrg7 and Chrg9 always stay 0. For example, 100 on the
                        // goods-return account and 20 on another account give Chrg2 100, Chrg1 20
                        // and NetAmt 120.
                        if (AccId == oGlobal.GoodsReturnAcc)
                        {
                            Chrg2Amt = Chrg2Amt + Amt;
                        }
                        else
                        {
                            if (AccId == oGlobal.RateDiffAcc)
                            {
                                Chrg3Amt = Chrg3Amt + Amt;
                            }
                            else
                            {
                                if (AccId == oGlobal.ReceiptDiscAcc)
                                {
                                    Chrg4Amt = Chrg4Amt + Amt;
                                }
                                else
                                {
                                    if (AccId == oGlobal.cashAcc)
                                    {
                                        Chrg8Amt = Chrg8Amt + Amt;
                                    }
                                    else
                                    {
                                        Chrg1Amt = Chrg1Amt + Amt;
                                    }
                                }
                            }
                        }
                        // If no rows remain, every bucket and NetAmt stay 0, so the invoice's
                        // charge and net columns are written as zero.
                        NetAmt = NetAmt + Amt;
                    }
                    cn = objCmp.ConnectForReader(0);
                    // The received date is built from DateTime's minimum value; note that zH holds
                    // the seconds and zh the hour.
                    DateTime D = Convert.ToDateTime("0001-01-01 00:00:00");
                    string zD = "", zm = "", zY = "", zM = "", zH = "", zh = "", zFullDate = "";
                    zD = D.Day.ToString();
                    zm = D.Minute.ToString();
                    zY = D.Year.ToString();
                    zM = D.Month.ToString();
                    zH = D.Second.ToString();
                    zh = D.Hour.ToString();
                    // Traced for 0001-01-01 00:00:00, this yields "1/1/1 0:0:0", which is written
                    // to IM_RcvdDate.
                    zFullDate = zY + "/" + zM + "/" + zD + " " + zh + ":" + zm + ":" + zH;
                    // The update targets the referenced invoice (arr[i].Value), not the entry
                    // being deleted, and overwrites all nine charge columns.
                    sql = "update invoice_master  set IM_Chrg1Amt = " + Chrg1Amt + ", IM_Chrg2Amt = " + Chrg2Amt + ",IM_Chrg3Amt = "
                         + Chrg3Amt + "," +
                            "IM_Chrg4Amt = " + Chrg4Amt + ",IM_Chrg5Amt = " + Chrg5Amt + ",IM_Chrg6Amt = " + Chrg6Amt + "," +
                            "IM_Chrg7Amt = " + Chrg7Amt + ",IM_Chrg8Amt = " + Chrg8Amt + ",IM_Chrg9Amt = " + Chrg9Amt + ",IM_RcvdDate = '" + zFullDate + "'," +
                            "IM_NetAmt = " + NetAmt + " where IM_Id = " + arr[i].Value + "";
                    MySqlCommand cmdU = new MySqlCommand(sql, cn);
                    cmdU.ExecuteNonQuery();
                    dr2.Close();


                    // From here the goods-return recomputation is the same as in the Agency
                    // version, and it runs after the charge update for the same invoice.
                    double IM_GRAmt = 0, IM_DeliveryCharges = 0;
                    string IM_GRNo = "";
                    DateTime DateGR = DateTime.Now;
                    long ID = arr[i].Value;
                    cn = objCmp.ConnectForReader(1);
                    sql = "   select sum(R_Amt) SrAmt,IM_Date ,group_concat(IM_InvNo) InvNo ,sum(Pcs) Qty from ( " + Environment.NewLine;
                    sql = sql + "  SELECT R.R_Amt R_Amt,max(IM.IM_Date) IM_Date ,IM_InvNo,sum(IT_Pcs) Pcs " + Environment.NewLine;
                    sql = sql + "  from reference R ,invoice_master IM, invoice_transaction IT " + Environment.NewLine;
                    sql = sql + "  where   R.R_Id = IM.IM_Id and IT.IT_Id = IM.IM_Id " + Environment.NewLine;
                    sql = sql + "  and   R.R_RefId =  " + arr[i].Value + "    " + Environment.NewLine;
                    sql = sql + "  and R.R_Type = 'SR'  " + Environment.NewLine;
                    sql = sql + "  group by R_Id ) A " + Environment.NewLine;

                    cmd = new MySqlCommand(sql, cn);
                    dr = cmd.ExecuteReader();
                    while (dr.Read())
                    {

                        if (dr["SrAmt"] != null && dr["SrAmt"].ToString() != "")
                        {

                            IM_GRAmt = Convert.ToDouble(dr["SrAmt"].ToString());
                        }

                        if (dr["InvNo"] != null && dr["InvNo"].ToString() != "")
                        {
                            IM_GRNo = dr["InvNo"].ToString();
                        }

                        if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                        {
                            DateGR = Convert.ToDateTime(dr["IM_Date"].ToString());
                        }

                        if (dr["Qty"] != null && dr["Qty"].ToString() != "")
                        {
                            IM_DeliveryCharges = Convert.ToDouble(dr["Qty"].ToString());
                        }
                    }
                    string DateGR2 = DateGR.ToString("yyyy/MM/dd");
                    cn = objCmp.ConnectForReader(2);
                    sql = "update invoice_master  set IM_GRAmt = " + IM_GRAmt + ",IM_GRNo = @GRNo,IM_DeliveryCharges = " + IM_DeliveryCharges + " , IM_GRDate = '" + DateGR2 + "'";
                    sql += " where IM_Id = " + ID + "";
                    MySqlCommand cmdU4 = new MySqlCommand(sql, cn);
                    cmdU4.Parameters.AddWithValue("@GRNo", IM_GRNo);
                    cmdU4.ExecuteNonQuery();
                    dr.Close();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletes the return's invoice header and lines and its 'SR'/'PR' vouchers. It updates the
        /// invoice net amount, removes the reference links, and then recalculates the balances of
        /// each account the vouchers touched. It always returns 0, whether or not an error
        /// occurred.
        /// </summary>
        public int DeleteSalesReturn_Agency(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                // The header and the lines are deleted by the same Id, because invoice_transaction
                // rows are keyed by IT_Id equal to the master's IM_Id.
                MySqlCommand cmd2 = new MySqlCommand("delete from invoice_master  where IM_Id=" + Id, cn);
                cmd2.ExecuteNonQuery();
                cn = objCmp.ConnectForReader(0);
                cmd2 = new MySqlCommand("delete from invoice_transaction where IT_Id=" + Id, cn);
                cmd2.ExecuteNonQuery();
                cn = objCmp.ConnectForReader(0);
                string sql = "select *  from vouchers where V_Id=" + Id + " and V_EntryType in ('SR','PR')";
                MySqlCommand cmd = new MySqlCommand(sql, cn);
                // Account ids are collected before the voucher delete, since the rows are gone
                // afterwards. The array has room for 100 entries; a 101st voucher row throws
                // IndexOutOfRangeException into the catch after the invoice rows are already
                // deleted.
                string[] arr = new string[100];
                MySqlDataReader dr = cmd.ExecuteReader();
                int o = 0;
                while (dr.Read())
                {
                    long AccId = Convert.ToInt64(dr["V_AccId"].ToString());
                    arr[o] = AccId.ToString();
                    o++;
                }

                // This reader is never closed; the delete runs on the connection returned by a new
                // ConnectForReader(0) call.
                cn = objCmp.ConnectForReader(0);
                cmd2 = new MySqlCommand("delete from vouchers where V_Id=" + Id + " and V_EntryType in ('SR','PR')", cn);
                cmd2.ExecuteNonQuery();
                //updating inv_master netamt
                Update_NetAmountIn_invoice_masterBRIBERIO_Edit(Id,"Delele");
                //Updating reference_master and  reference_th.
                Delete_From_reference_Master_TransactionAgency(Id, "'SR','PR'");

                //revenue year updation for  account delete------------

                for (o = 0; o < arr.Length; o++)
                {
                    // The loop stops at the first empty slot, so only the o ids actually filled
                    // are processed. An account that appears on several vouchers is recalculated
                    // once per voucher row.
                    if ((arr[o] != null))
                    {
                        long AccID = long.Parse(arr[o].ToString());
                        ABM6_Account.UpdateOP.UpdateopeningClosing_Transaction(AccID, objCmp, oGlobal, ObjAmiDL);
                    }
                    else
                    {
                        break;
                    }
                }
                // The same 0 is returned from the catch, so the return value does not signal
                // success.
                return 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Same as DeleteSalesReturn_Agency, except that net amounts and charges are rebuilt in
        /// Delete_From_reference_Master_TransactionBRIBERIO.
        /// </summary>
        public int DeleteSalesReturn_Agency_BRIBERIO(long Id)
        {
            // Apart from the reference step, the steps match DeleteSalesReturn_Agency: invoice
            // rows, then vouchers collected and deleted, then balances.
            try
            {
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd2 = new MySqlCommand("delete from invoice_master  where IM_Id=" + Id, cn);
                cmd2.ExecuteNonQuery();
                cn = objCmp.ConnectForReader(0);
                cmd2 = new MySqlCommand("delete from invoice_transaction where IT_Id=" + Id, cn);
                cmd2.ExecuteNonQuery();
                cn = objCmp.ConnectForReader(0);
                string sql = "select *  from vouchers where V_Id=" + Id + " and V_EntryType in ('SR','PR')";
                MySqlCommand cmd = new MySqlCommand(sql, cn);
                // Holds up to 100 voucher account ids; entries are filled from index 0 and the
                // balance loop below ends at the first null.
                string[] arr = new string[100];
                MySqlDataReader dr = cmd.ExecuteReader();
                int o = 0;
                while (dr.Read())
                {
                    long AccId = Convert.ToInt64(dr["V_AccId"].ToString());
                    arr[o] = AccId.ToString();
                    o++;
                }

                // The accounts were already read into arr, so deleting the vouchers here does not
                // affect the balance recalculation.
                cn = objCmp.ConnectForReader(0);
                cmd2 = new MySqlCommand("delete from vouchers where V_Id=" + Id + " and V_EntryType in ('SR','PR')", cn);
                cmd2.ExecuteNonQuery();
               
                //Updating reference_master and  reference_th.
                Delete_From_reference_Master_TransactionBRIBERIO(Id, "'SR','PR'");

                //revenue year updation for  account delete------------

                for (o = 0; o < arr.Length; o++)
                {
                    // Each collected account is passed to UpdateopeningClosing_Transaction once
                    // per voucher row that named it.
                    if ((arr[o] != null))
                    {
                        long AccID = long.Parse(arr[o].ToString());
                        ABM6_Account.UpdateOP.UpdateopeningClosing_Transaction(AccID, objCmp, oGlobal, ObjAmiDL);
                    }
                    else
                    {
                        break;
                    }
                }
                return 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Returns the references that are still open for the given supplier (and customer),
        /// together with those already settled by voucher Vid. Each carries its received and
        /// pending amounts, ordered by date and number. Returns null on any error, so callers must
        /// check for null as well as an empty list.
        /// </summary>
        public List<ABM6_reference.referenceM> Read_Pending_references_EditAgencyPYMTSVT(string SuppId, string CustId, string strFlag, long Vid, long OrderId)
        {
            try
            {
                string sql;
                string typeStr = "";
                // "I" selects 'IS','IO' types and "P" selects 'P','PO'. Any other flag leaves the
                // IN list empty, the query fails, and the method returns null.
                if (strFlag == "I")
                    typeStr = "'IS','IO'";
                else
                    if (strFlag == "P")
                    typeStr = "'P','PO'";
                cn = objCmp.ConnectForReader(1);
                List<ABM6_reference.referenceM> x1 = new  List<ABM6_reference.referenceM>();
                // With an order id, open rows are matched on supplier and R_OrderID only, and the
                // settled rows come from Vid's 'PYMT' references.
                if (OrderId>0)
                {
                     sql = "select * from reference where "; 
                    sql = sql + " (R_AccId in (" + IdList(SuppId) + ") and R_Type IN (" + typeStr + ") and R_OrderID = "+ OrderId + "  and R_Clear='F' and R_ManualClear='F')";
                    // This OR branch brings in rows that Vid already references even if they are
                    // cleared. The id and type are checked by two separate subqueries, so a row
                    // matches when its id is any referenced id and its type is any referenced
                    // type.
                    sql = sql + " or ( R_Id in (Select R_RefId from reference where ";
                    sql = sql + " R_Id=" + Vid.ToString() + " and R_Type='PYMT')";
                    sql = sql + " and R_Type in (Select R_RefType from reference where R_Id=" + Vid.ToString() + " and R_Type='PYMT') )";
                    sql = sql + " order by R_Date,R_No";
                }
                else
                {
                     // Without an order id, open rows must match both the supplier list (R_AccId)
                     // and the customer list (R_Acc2Id).
                     sql = "select * from reference where ";
                    sql = sql + " (R_AccId in (" + IdList(SuppId) + ") and R_Acc2Id in (" + IdList(CustId) + ") and " +
                        "   R_Type IN (" + typeStr + ")   and R_Clear='F' and R_ManualClear='F')";
                    // In this branch the already-referenced rows come from Vid's 'SR' references
                    // rather than 'PYMT'.
                    sql = sql + " or ( R_Id in (Select R_RefId from reference where ";
                    sql = sql + " R_Id=" + Vid.ToString() + " and R_Type='SR')";
                    sql = sql + " and R_Type in (Select R_RefType from reference where R_Id=" + Vid.ToString() + " and R_Type='SR') )";
                    sql = sql + " order by R_Date,R_No";
                }
                MySqlCommand cmd = new MySqlCommand(sql, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                // A single referenceT is reused to load the item detail of every returned
                // reference.
                ABM6_reference.referenceT Dt = new ABM6_reference.referenceT(objCmp, oGlobal);
                while (dr.Read())
                {
                    ABM6_reference.referenceM a1 = new ABM6_reference.referenceM(objCmp, oGlobal);
                    a1.Id__R_Id = Convert.ToInt64(dr["R_Id"].ToString());
                    a1.MacId__R_MacId = Int32.Parse(dr["R_MacId"].ToString());
                    a1.RecId__R_RecId = Int32.Parse(dr["R_RecId"].ToString());
                    a1.UserId__R_UserId = Int32.Parse(dr["R_UserId"].ToString());
                    a1.Type__R_Type = dr["R_Type"].ToString();
                    a1.RefId__R_RefId = Convert.ToInt64(dr["R_RefId"].ToString());
                    a1.RefType__R_RefType = dr["R_RefType"].ToString();
                    a1.No__R_No = dr["R_No"].ToString();
                    if (dr["R_Date"] != null && dr["R_Date"].ToString() != "")
                        a1.Date__R_Date = Convert.ToDateTime(dr["R_Date"].ToString());
                    a1.AccId__R_AccId = Convert.ToInt32(dr["R_AccId"].ToString());
                    a1.Acc2Id__R_Acc2Id = Convert.ToInt32(dr["R_Acc2Id"].ToString());
                    a1.Amount__R_Amt = Convert.ToDouble(dr["R_Amt"].ToString());
                    a1.Sign__R_Sign = Convert.ToChar(dr["R_Sign"].ToString());
                    a1.Clear__R_Clear = dr["R_Clear"].ToString();

                    a1.ManualClear__R_ManualClear = dr["R_ManualClear"].ToString();
                    // Vid is passed so that the received total and the item detail are worked out
                    // in the context of the voucher being edited.
                    a1.TotalAmountRcvd = a1.GetAmtRcvd_Edit(a1.Id__R_Id, a1.Type__R_Type, Vid, "",0);
                    a1.ItemDetail = Dt.ReadAllNew(Vid, a1.Id__R_Id, a1.Amount__R_Amt, a1.Type__R_Type, "");

                    // Pending is the reference amount minus what has been received, e.g. R_Amt
                    // 1000 with 400 received leaves 600; a NULL R_Date leaves Date__R_Date at its
                    // default.
                    a1.AmountPending = a1.Amount__R_Amt - a1.TotalAmountRcvd;
                    x1.Add(a1);

                }
                dr.Close();
                return x1;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null here, rather than an empty list, is what tells the caller that the read
                // failed.
                return null;
            }
        }

        /// <summary>
        /// Turns a comma-separated id string into a plain list of whole numbers for an SQL IN
        /// clause, e.g. "'12', 7" becomes "12,7".
        /// </summary>
        private static string IdList(string ids)
        {
            string[] parts = ids.Split(',');
            for (int i = 0; i < parts.Length; i++)
                parts[i] = long.Parse(parts[i].Trim(' ', '\'')).ToString();
            return string.Join(",", parts);
        }

    }
}
