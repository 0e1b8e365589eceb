/*
 * Recomputes job-out progress and clearance flags from totals in jobwork_transaction and
 * jobwork_master. The two _Quavalia methods take a transaction id and find the master orders that
 * its rows point to through IT_OrderId. They write a summed piece count and supplier ids back onto
 * each of those orders. The three clear methods take an outward line id, sum the child rows whose
 * IT_RefId points at it, copy those sums onto the line and set IT_Cleared and IM_Cleared to 'T' or
 * 'F'. All of them build SQL by concatenation, reassign the shared cn field, and report errors
 * through a message box and the exception log without rethrowing.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using System.Reflection;
using MySql.Data.MySqlClient;
using LorraTor;
using System.Data.SqlClient;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        /// <summary>
        /// Refreshes the orders referenced by transaction Id with the summed pieces of rows whose
        /// master has prefix 'JIO-D' and suffix 'P2'. Pass strFlag "Delete" when row Id is about to
        /// be removed, so that its own pieces are left out of the sum.
        /// </summary>
        public void update_ClearJobOutProcess1_FromDuptta_Quavalia(Int64 Id, string strFlag)
        {
            try
            {

                // The argument 0 connection is held by the reader below until the read loop ends.
                cn = objCmp.ConnectForReader(0);
                string strSql = "";

                strSql += " select * from ( " + System.Environment.NewLine;
                strSql += " select IM_CommAmt,IM_Id from jobwork_master   " + System.Environment.NewLine;
                // Part A lists each master order that is the IT_OrderId of transaction Id, with
                // its IM_CommAmt.
                strSql += " where IM_id in (select IT_OrderId from jobwork_transaction where IT_Id =  " + Id + "))  " + System.Environment.NewLine;
                strSql += " A " + System.Environment.NewLine;

                strSql += " left join " + System.Environment.NewLine;
                strSql += " (select Sum(IT_Pcs) RcvdPcs,IT_OrderId,IM_Prefix,IM_CustId,IM_HasteId,IM_Suffix from jobwork_transaction,jobwork_master  " + System.Environment.NewLine;
                // Part B sums IT_Pcs per IT_OrderId over transaction rows joined to a master row
                // with IM_Id = IT_Id and the 'JIO-D'/'P2' markers. It also carries that master's
                // customer and IM_HasteId.
                strSql += " where IM_Prefix = 'JIO-D' and IM_Suffix = 'P2' and   IM_Id = IT_Id ";
                if (strFlag == "Delete")
                {
                    // For example, if the P2 rows of an order total 50 pieces and row Id holds 20
                    // of them, "Delete" makes the sum 30.
                    strSql = strSql + "  and IT_Id != " + Id;
                }
                strSql = strSql + "  Group by  IT_OrderId) B " + System.Environment.NewLine;
                // With a left join, an order that has no matching P2 rows still appears, but every
                // B column is NULL.
                strSql += " on A.IM_Id  = IT_OrderId " + System.Environment.NewLine;


                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                MySqlDataReader reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    Int64 TransId = 0;
                    Int64 SuppId = 0;
                    Int64 SParty = 0;
                    double dRcvdPcs = 0;
                    double dCommAmt = 0;

                    TransId = Convert.ToInt64(reader["IM_Id"].ToString());

                    // A NULL column reads as DBNull, whose text is empty, so SuppId stays 0 and
                    // the supplier column is left unchanged further down.
                    if (reader["IM_CustId"] != null && reader["IM_CustId"].ToString() != "")
                    {
                        SuppId = Convert.ToInt64(reader["IM_CustId"].ToString());
                    }

                    if (reader["IM_HasteId"] != null && reader["IM_HasteId"].ToString() != "")
                    {
                        SParty = Convert.ToInt64(reader["IM_HasteId"].ToString());
                    }
                    dRcvdPcs = 0;
                    dCommAmt = Convert.ToDouble(reader["IM_CommAmt"].ToString());

                    // With no P2 rows, dRcvdPcs stays 0, so IM_SComm is reset to 0 instead of
                    // being kept.
                    if (reader["RcvdPcs"] != null && reader["RcvdPcs"].ToString() != "")
                    {
                        dRcvdPcs = Convert.ToDouble(reader["RcvdPcs"].ToString());
                    }

                    // IM_SComm receives the summed piece count.
                    string strSql1 = " Update  jobwork_master set IM_SComm = " + dRcvdPcs + " ";


                    // The guards above mean IM_SuppId and IM_SPartyId are only overwritten when B
                    // supplied a positive id.
                    if (SuppId > 0)
                    {
                        strSql1 = strSql1 + "     , IM_SuppId = " + SuppId + "";
                    }

                    if (SParty > 0)
                    {
                        strSql1 = strSql1 + "    ,IM_SPartyId = " + SParty + "";
                    }

                    strSql1 = strSql1 + " where IM_Id = " + TransId + "  ";

                    // An open MySqlDataReader blocks other commands on its own connection. The
                    // update therefore goes through the connection requested with argument 1 while
                    // reading continues.
                    cn = objCmp.ConnectForReader(1);

                    MySqlCommand cmd1 = new MySqlCommand(strSql1, cn);
                    cmd1.ExecuteNonQuery();
                }

                reader.Close();

            }
            catch (Exception ex)
            {
                // The error is swallowed after it is shown and logged, so a caller gets no
                // exception and cannot tell a partial run from a full one.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Does the same refresh as the Duptta variant, but counts rows whose master suffix is 'P3'
        /// with any prefix. The sum is written to IM_SSComm and the customer to IM_Supp2Id, and no
        /// IM_SPartyId is set.
        /// </summary>
        public void update_ClearJobOutProcess1_FromPacking_Quavalia(Int64 Id, string strFlag)
        {
            try
            {

                cn = objCmp.ConnectForReader(0);
                string strSql = "";

                strSql += " select * from ( " + System.Environment.NewLine;
                strSql += " select IM_CommAmt,IM_Id from jobwork_master   " + System.Environment.NewLine;
                strSql += " where IM_id in (select IT_OrderId from jobwork_transaction where IT_Id =  " + Id + "))  " + System.Environment.NewLine;
                strSql += " A " + System.Environment.NewLine;

                strSql += " left join " + System.Environment.NewLine;

                strSql += " (select Sum(IT_Pcs) RcvdPcs,IT_OrderId,IM_Prefix,IM_CustId,IM_HasteId,IM_Suffix from jobwork_transaction,jobwork_master  " + System.Environment.NewLine;
                // Unlike the P2 query there is no IM_Prefix filter, so 'P3' rows of every prefix
                // add to the sum.
                strSql += " where  IM_Suffix = 'P3' and   IM_Id = IT_Id ";
                if (strFlag == "Delete")
                {
                    strSql = strSql + "  and IT_Id != " + Id;
                }
                // "Delete" again leaves row Id out of the sum, so the totals match the state after
                // deletion.
                strSql = strSql + "  Group by  IT_OrderId) B " + System.Environment.NewLine;
                strSql += " on A.IM_Id  = IT_OrderId " + System.Environment.NewLine;


                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                MySqlDataReader reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    Int64 TransId = 0;
                    Int64 SuppId = 0;
                    Int64 SParty = 0;
                    double dRcvdPcs = 0;
                    double dCommAmt = 0;

                    TransId = Convert.ToInt64(reader["IM_Id"].ToString());

                    if (reader["IM_CustId"] != null && reader["IM_CustId"].ToString() != "")
                    {
                        SuppId = Convert.ToInt64(reader["IM_CustId"].ToString());
                    }

                    if (reader["IM_HasteId"] != null && reader["IM_HasteId"].ToString() != "")
                    {
                        SParty = Convert.ToInt64(reader["IM_HasteId"].ToString());
                    }
                    dRcvdPcs = 0;
                    dCommAmt = Convert.ToDouble(reader["IM_CommAmt"].ToString());

                    // When the left join finds no P3 rows, RcvdPcs is NULL and IM_SSComm is
                    // written as 0.
                    if (reader["RcvdPcs"] != null && reader["RcvdPcs"].ToString() != "")
                    {
                        dRcvdPcs = Convert.ToDouble(reader["RcvdPcs"].ToString());
                    }

                    string strSql1 = " Update  jobwork_master set IM_SSComm = " + dRcvdPcs + " ";


                    // Only a positive customer id from B replaces IM_Supp2Id, and an order without
                    // P3 rows keeps its current value.
                    if (SuppId > 0)
                    {
                        strSql1 = strSql1 + "     , IM_Supp2Id = " + SuppId + "";
                    }

                    strSql1 = strSql1 + " where IM_Id = " + TransId + "  ";

                    // This is the second connection, as in the Duptta variant, because the
                    // argument 0 one still serves the open reader.
                    cn = objCmp.ConnectForReader(1);

                    MySqlCommand cmd1 = new MySqlCommand(strSql1, cn);
                    cmd1.ExecuteNonQuery();
                }

                reader.Close();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Recounts piece receipts against outward line RefId and flags the line and its master as
        /// cleared or open. Receipt rows are recognised by IT_RefId = RefId.
        /// </summary>
        public void update_JobOut_ClearP1(Int64 RefId)
        {
            try
            {


                cn = objCmp.ConnectForReader(0);


                string strSql = "";
                // IT_RefId = 0 picks the outward row itself. Rows that carry a reference are
                // receipts against some other line.
                strSql = "select * from jobwork_transaction where IT_Id =  " + RefId + " and IT_RefId = 0 ";
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                MySqlDataReader reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    Int64 ItemId = Convert.ToInt64(reader["IT_ItemId"].ToString());
                    Int64 RMItemId = Convert.ToInt64(reader["IT_RMItemId"].ToString());
                    // IT_Pcs is the quantity sent out, and the received total is compared against
                    // it below.
                    double TransPcs = Convert.ToDouble(reader["IT_Pcs"].ToString());
                    int SrNo = int.Parse(reader["IT_SrNo"].ToString());
                    double dpcs = 0;
                    double Rcvpcs = 0;

                    double dDampcs = 0;
                    double dSortedpcs = 0;


                    // The summing query runs on the argument 1 connection because the outer reader
                    // still occupies the argument 0 one.
                    cn = objCmp.ConnectForReader(1);


                    // These sums cover every receipt row pointing at RefId. With no receipts the
                    // aggregate row comes back with all NULLs.
                    strSql = "select sum(IT_TotalPCS) TotalPcs,sum(IT_RcvdPcs) RcvdPcs, sum(IT_DamagedPcs) DamagedPcs,sum(IT_SortedPcs) SortedPcs from jobwork_transaction where IT_RefId =  " + RefId + " ";

                    MySqlCommand cmd1 = new MySqlCommand(strSql, cn);
                    MySqlDataReader reader1 = cmd1.ExecuteReader();

                    while (reader1.Read())
                    {
                        // A NULL sum leaves its total at 0, so a line with no receipts clears only
                        // when its IT_Pcs is 0 or below.
                        if (reader1["TotalPcs"] != null && reader1["TotalPcs"].ToString() != "")
                        {
                            dpcs = Convert.ToDouble(reader1["TotalPcs"].ToString());
                        }
                        if (reader1["RcvdPcs"] != null && reader1["RcvdPcs"].ToString() != "")
                        {
                            Rcvpcs = Convert.ToDouble(reader1["RcvdPcs"].ToString());
                        }

                        if (reader1["DamagedPcs"] != null && reader1["DamagedPcs"].ToString() != "")
                        {
                            dDampcs = Convert.ToDouble(reader1["DamagedPcs"].ToString());
                        }

                        if (reader1["SortedPcs"] != null && reader1["SortedPcs"].ToString() != "")
                        {
                            dSortedpcs = Convert.ToDouble(reader1["SortedPcs"].ToString());
                        }
                    }

                    reader1.Close();

                    // For example, with IT_Pcs 100 and receipts of 60 and 40, the total is 100 and
                    // the line gets 'T'. With receipts totalling 90 it gets 'F'.
                    if (dpcs >= TransPcs)
                    {

                        // The receipt sums are copied onto the outward row in both branches, so
                        // its IT_RcvdPcs, IT_DamagedPcs, IT_SortedPcs and IT_TotalPCS always show
                        // the latest totals.
                        string strSql1 = " Update  jobwork_transaction set IT_Cleared ='T',IT_RcvdPcs = " + Rcvpcs + ",IT_DamagedPcs=" + dDampcs + ",IT_SortedPcs=" + dSortedpcs + ",IT_TotalPCS= " +  dpcs  + " ";

                        strSql1 = strSql1 + " where IT_Id = " + RefId + "  ";

                        // cn still points at the argument 1 connection. reader1 is closed by now,
                        // so that connection is free for this update.
                        MySqlCommand cmd2 = new MySqlCommand(strSql1, cn);
                        cmd2.ExecuteNonQuery();
                    }
                    else
                    {
                        string strSql1 = " Update  jobwork_transaction set IT_Cleared ='F',IT_RcvdPcs = " + Rcvpcs + ",IT_DamagedPcs=" + dDampcs + ",IT_SortedPcs=" + dSortedpcs + ",IT_TotalPCS= " + dpcs + " ";

                        strSql1 = strSql1 + " where IT_Id = " + RefId + " ";

                        MySqlCommand cmd2 = new MySqlCommand(strSql1, cn);
                        cmd2.ExecuteNonQuery();

                    }
                }

                reader.Close();

                cn = objCmp.ConnectForReader(0);
                // This counts rows with this IT_Id still flagged 'F', and the count is not limited
                // to IT_RefId = 0.
                strSql = "select count(*) from jobwork_transaction where IT_Id= " + RefId + " and IT_Cleared ='F' ";
                MySqlCommand cmd3 = new MySqlCommand(strSql, cn);
                int TotalPids = int.Parse(cmd3.ExecuteScalar().ToString());
                // The master flag mirrors the line flag, and IM_Id is matched against the same
                // RefId as IT_Id. If no outward row matched, the count is 0 and the master is set
                // to 'T'.
                if (TotalPids == 0)
                {
                    cn = objCmp.ConnectForReader(0);
                    strSql = "Update  jobwork_master set IM_Cleared ='T' where IM_Id = " + RefId + " ";
                    MySqlCommand cmd5 = new MySqlCommand(strSql, cn);
                    cmd5.ExecuteNonQuery();
                }
                else
                {
                    cn = objCmp.ConnectForReader(0);
                    strSql = "Update  jobwork_master set IM_Cleared ='F' where IM_Id = " + RefId + " ";
                    MySqlCommand cmd5 = new MySqlCommand(strSql, cn);
                    cmd5.ExecuteNonQuery();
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
        /// Checks meter receipts against outward line RefId and sets IT_Cleared and IM_Cleared
        /// together. The comparison is the received IT_TotalPCS sum against the outward IT_Mtrs
        /// sum.
        /// </summary>
        public void update_JobOut_ClearP2_AMI(Int64 RefId)
        {
            try
            {


                cn = objCmp.ConnectForReader(0);

                double Mtrs = 0;

                string strSql = "";
                // With no matching outward row the sum is NULL. Converting its empty text throws
                // FormatException, which lands in the catch block, and no update runs.
                strSql = "select sum(IT_Mtrs) Mtrs from jobwork_transaction where IT_Id =  " + RefId + " and IT_RefId = 0 ";
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                MySqlDataReader reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    Mtrs = Convert.ToDouble(reader["Mtrs"].ToString());
                }

                // The reader is closed before the next query, so the argument 0 connection is not
                // held while the receipts are summed.
                reader.Close();

                double RcvPcs = 0;
                double RcvMtrs = 0;
                double RcvGMtrs = 0;
                double FMtrs = 0;

                cn = objCmp.ConnectForReader(1);
                // Receipt sums are mapped as follows: IT_Pcs goes into RcvPcs, IT_Mtrs into
                // RcvMtrs, IT_TotalPCS into RcvGMtrs and IT_SortedPcs into FMtrs.
                strSql = "select sum(IT_Mtrs) TotalMtrs,sum(IT_Pcs) TotalPcs,sum(IT_TotalPCS) TotalGMtrs,sum(IT_SortedPcs) FaintMtrs from jobwork_transaction where IT_RefId =  " + RefId + " ";
                MySqlCommand cmd1 = new MySqlCommand(strSql, cn);
                MySqlDataReader reader1 = cmd1.ExecuteReader();

                while (reader1.Read())
                {
                    if (reader1["TotalPcs"] != null && reader1["TotalPcs"].ToString() != "")
                    {
                        RcvPcs = Convert.ToDouble(reader1["TotalPcs"].ToString());
                    }
                    if (reader1["TotalMtrs"] != null && reader1["TotalMtrs"].ToString() != "")
                    {
                        RcvMtrs = Convert.ToDouble(reader1["TotalMtrs"].ToString());
                    }


                    if (reader1["TotalGMtrs"] != null && reader1["TotalGMtrs"].ToString() != "")
                    {
                        RcvGMtrs = Convert.ToDouble(reader1["TotalGMtrs"].ToString());
                    }

                    if (reader1["FaintMtrs"] != null && reader1["FaintMtrs"].ToString() != "")
                    {
                        FMtrs = Convert.ToDouble(reader1["FaintMtrs"].ToString());
                    }
                }
                reader1.Close();

                // For example, with 120 outward meters and receipts whose IT_TotalPCS add up to
                // 120, both flags become 'T'. A total of 119.5 leaves both at 'F'.
                if (RcvGMtrs >= Mtrs)
                {
                    // The receipt totals go onto the outward row: RcvMtrs into IT_RMMtrs and
                    // RcvGMtrs into IT_TotalPCS.
                    string strSql1 = " Update  jobwork_transaction set IT_Cleared ='T',IT_RcvdPcs = " + RcvPcs + ",IT_RMMtrs=" + RcvMtrs + ",IT_SortedPcs=" + FMtrs + ",IT_TotalPCS= " + RcvGMtrs + " ";
                    strSql1 = strSql1 + " where IT_Id = " + RefId + " ; ";

                    // The line and master updates are joined with semicolons and sent as one
                    // command. Unlike ClearP1, the master flag here comes straight from this
                    // comparison and not from a count of open lines.
                    strSql1 = strSql1 + " Update  jobwork_master set IM_Cleared ='T' where IM_Id = " + RefId + " ;";
                    MySqlCommand cmd2 = new MySqlCommand(strSql1, cn);
                    cmd2.ExecuteNonQuery();
                }
                else
                {
                    string strSql1 = " Update  jobwork_transaction set IT_Cleared ='F',IT_RcvdPcs = " + RcvPcs + ",IT_RMMtrs=" + RcvMtrs + ",IT_SortedPcs=" + FMtrs + ",IT_TotalPCS= " + RcvGMtrs + " ";
                    strSql1 = strSql1 + " where IT_Id = " + RefId + " ; ";

                    strSql1 = strSql1 + " Update  jobwork_master set IM_Cleared ='F' where IM_Id = " + RefId + " ;";
                    MySqlCommand cmd2 = new MySqlCommand(strSql1, cn);
                    cmd2.ExecuteNonQuery();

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
        /// Works like ClearP1, but the cleared test uses meters. The outward IT_MTRS is compared
        /// with the summed IT_Mtrs of the receipts, and im_note3 is reset on the master.
        /// </summary>
        public void update_JobOut_ClearP1_Mtrs(Int64 RefId)
        {
            try
            {


                cn = objCmp.ConnectForReader(0);


                string strSql = "";
                strSql = "select * from jobwork_transaction where IT_Id =  " + RefId + " and IT_RefId = 0 ";
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                MySqlDataReader reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    Int64 ItemId = Convert.ToInt64(reader["IT_ItemId"].ToString());
                    Int64 RMItemId = Convert.ToInt64(reader["IT_RMItemId"].ToString());
                    // Despite its name, TransPcs holds the outward meters from IT_MTRS.
                    double TransPcs = Convert.ToDouble(reader["IT_MTRS"].ToString());
                    int SrNo = int.Parse(reader["IT_SrNo"].ToString());
                    double dpcs = 0;
                    double Rcvpcs = 0;

                    double dDampcs = 0;
                    double dSortedpcs = 0;


                    cn = objCmp.ConnectForReader(1);


                    // The TotalPcs alias here holds summed receipt meters, and that meter total is
                    // what ends up in IT_TotalPCS below.
                    strSql = "select sum(IT_Mtrs) TotalPcs,sum(IT_RcvdPcs) RcvdPcs, sum(IT_DamagedPcs) DamagedPcs,sum(IT_SortedPcs) SortedPcs " +
                        " from jobwork_transaction where IT_RefId =  " + RefId + " ";

                    MySqlCommand cmd1 = new MySqlCommand(strSql, cn);
                    MySqlDataReader reader1 = cmd1.ExecuteReader();

                    while (reader1.Read())
                    {
                        if (reader1["TotalPcs"] != null && reader1["TotalPcs"].ToString() != "")
                        {
                            dpcs = Convert.ToDouble(reader1["TotalPcs"].ToString());
                        }
                        if (reader1["RcvdPcs"] != null && reader1["RcvdPcs"].ToString() != "")
                        {
                            Rcvpcs = Convert.ToDouble(reader1["RcvdPcs"].ToString());
                        }

                        if (reader1["DamagedPcs"] != null && reader1["DamagedPcs"].ToString() != "")
                        {
                            dDampcs = Convert.ToDouble(reader1["DamagedPcs"].ToString());
                        }

                        if (reader1["SortedPcs"] != null && reader1["SortedPcs"].ToString() != "")
                        {
                            dSortedpcs = Convert.ToDouble(reader1["SortedPcs"].ToString());
                        }
                    }

                    reader1.Close();

                    // For example, 50 outward meters against receipts of 30 and 20 meters gives 50
                    // >= 50, so the line gets 'T'. With no receipts the total stays 0, so the line
                    // is 'F' unless IT_MTRS is 0 or below.
                    if (dpcs >= TransPcs)
                    {

                        string strSql1 = " Update  jobwork_transaction set IT_Cleared ='T',IT_RcvdPcs = " + Rcvpcs + ",IT_DamagedPcs=" + dDampcs + ",IT_SortedPcs=" + dSortedpcs + ",IT_TotalPCS= " + dpcs + " ";

                        strSql1 = strSql1 + " where IT_Id = " + RefId + "  ";

                        if (dpcs >= TransPcs)
                        {
                            MySqlCommand cmd2 = new MySqlCommand(strSql1, cn);
                            cmd2.ExecuteNonQuery();
                        }
                    }
                    else
                    {
                        string strSql1 = " Update  jobwork_transaction set IT_Cleared ='F',IT_RcvdPcs = " + Rcvpcs + ",IT_DamagedPcs=" + dDampcs + ",IT_SortedPcs=" + dSortedpcs + ",IT_TotalPCS= " + dpcs + " ";

                        strSql1 = strSql1 + " where IT_Id = " + RefId + " ";

                        MySqlCommand cmd2 = new MySqlCommand(strSql1, cn);
                        cmd2.ExecuteNonQuery();

                    }
                }

                reader.Close();

                cn = objCmp.ConnectForReader(0);
                // As in ClearP1, the master becomes cleared only when no row with this IT_Id is
                // still 'F'.
                strSql = "select count(*) from jobwork_transaction where IT_Id= " + RefId + " and IT_Cleared ='F' ";
                MySqlCommand cmd3 = new MySqlCommand(strSql, cn);
                int TotalPids = int.Parse(cmd3.ExecuteScalar().ToString());
                if (TotalPids == 0)
                {
                    cn = objCmp.ConnectForReader(0);
                    // im_note3 is set to 'F' in both branches, so every run of this method resets
                    // it whether or not the order clears.
                    strSql = "Update  jobwork_master set  IM_Cleared ='T',im_note3 = 'F' where IM_Id = " + RefId + " ";
                    MySqlCommand cmd5 = new MySqlCommand(strSql, cn);
                    cmd5.ExecuteNonQuery();
                }
                else
                {
                    cn = objCmp.ConnectForReader(0);

                    strSql = "Update  jobwork_master set IM_Cleared ='F',im_note3 = 'F' where IM_Id = " + RefId + " ";
                    MySqlCommand cmd5 = new MySqlCommand(strSql, cn);
                    cmd5.ExecuteNonQuery();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
