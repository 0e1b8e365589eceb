/*
 * Recomputes the cleared status of a job-out ('JO') entry from the receipts recorded against it.
 * For each line of the entry, it sums the total, received, damaged and sorted pieces of the rows
 * whose IT_RefId points back to the entry with the same item and serial number. It copies those
 * sums onto the line and flags the line cleared when the summed total reaches the line's IT_Mtrs.
 * The master record is then flagged cleared only when no line of the entry is left uncleared.
 * Errors are shown in a message box and written to the exception log rather than thrown.
 */
using System;
using MySql.Data.MySqlClient;
using LorraTor;


namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {

        /// <summary>
        /// RefId is the IT_Id/IM_Id of the job-out entry: its own lines are matched by IT_Id, and
        /// the receipts against it are matched by IT_RefId.
        /// </summary>
        public void update_JobOut_Clear_Dyeing(long RefId)
        {

            // Declared outside the try so the finally block can close it if an exception leaves it
            // open.
            MySqlDataReader DrIT_L1 = null;
            try
            {
                cn = objCmp.ConnectForReader(0);
                string Qry = "";

                // The join restricts the lines to entries whose master prefix is 'JO'. If RefId
                // names an entry with another prefix, no line is read and only the master flag
                // steps below run.
                Qry = "select * from jobwork_transaction IT,jobwork_master IM where IT.IT_Id = IM.IM_Id and IM.IM_Prefix = 'JO' and " +
                           " IT_Id =  @RefId  ";

                MySqlCommand CmdIT_L1 = new MySqlCommand(Qry, cn);
                CmdIT_L1.Parameters.AddWithValue("@RefId", RefId);
                DrIT_L1 = CmdIT_L1.ExecuteReader();
                while (DrIT_L1.Read())
                {
                    Int64 nItemid = Convert.ToInt64(DrIT_L1["IT_ItemId"].ToString());
                    Int64 nRmItemId = Convert.ToInt64(DrIT_L1["IT_RMItemId"].ToString());
                    double nMtrs = Convert.ToDouble(DrIT_L1["IT_Mtrs"].ToString());
                    int nSrNo = int.Parse(DrIT_L1["IT_SrNo"].ToString());
                    double nRcvdPcs = 0;
                    double nDamagedPcs = 0;
                    double nTotalPcs = 0;
                    double nSortedPcs = 0;
                    // The sums and updates below run on cn as returned by ConnectForReader(1)
                    // while DrIT_L1 is still reading. A MySqlConnection allows one open reader at
                    // a time, so this has to be a connection other than the outer reader's.
                    cn = objCmp.ConnectForReader(1);

                    Qry = "select sum(IT_TotalPCS) TotalPcs,sum(IT_RcvdPcs) RcvdPcs, sum(IT_DamagedPcs) DamagedPcs,sum(IT_SortedPcs) SortedPcs from jobwork_transaction where IT_RefId =  @RefId " +
                          " and It_ItemId = @ItemId and It_SrNo = @SrNo";

                    MySqlCommand Cmd = new MySqlCommand(Qry, cn);
                    Cmd.Parameters.AddWithValue("@RefId", RefId);
                    Cmd.Parameters.AddWithValue("@ItemId", nItemid);
                    Cmd.Parameters.AddWithValue("@SrNo", nSrNo);
                    MySqlDataReader Dr = Cmd.ExecuteReader();
                    while (Dr.Read())
                    {
                        // SUM over no matching rows yields NULL, which reads as an empty string,
                        // so the value stays 0. A line with no receipts yet therefore gets
                        // TotalPcs 0 and is marked uncleared unless its IT_Mtrs is 0 or less.
                        if (Dr["TotalPcs"] != null && Dr["TotalPcs"].ToString() != "")
                        {
                            nTotalPcs = Convert.ToDouble(Dr["TotalPcs"].ToString());
                        }
                        if (Dr["RcvdPcs"] != null && Dr["RcvdPcs"].ToString() != "")
                        {
                            nRcvdPcs = Convert.ToDouble(Dr["RcvdPcs"].ToString());
                        }
                        if (Dr["DamagedPcs"] != null && Dr["DamagedPcs"].ToString() != "")
                        {
                            nDamagedPcs = Convert.ToDouble(Dr["DamagedPcs"].ToString());
                        }
                        if (Dr["SortedPcs"] != null && Dr["SortedPcs"].ToString() != "")
                        {
                            nSortedPcs = Convert.ToDouble(Dr["SortedPcs"].ToString());
                        }

                    }
                    // Closed here because the update below runs on the same connection.
                    Dr.Close();
                    // Example: IT_Mtrs 100 with receipts of 60 and 40 total pieces gives 100 >=
                    // 100, so 'T'. Receipts of 60 and 30 give 90, so 'F'. Both branches write the
                    // same sums, and only the flag differs.
                    if (nTotalPcs >= nMtrs)
                    {
                        Qry = " Update  jobwork_transaction set IT_Cleared ='T'" +
                                      ",IT_RcvdPcs = @RcvdPcs,IT_DamagedPcs=@DamagedPcs,IT_SortedPcs=@SortedPcs,IT_TotalPCS= @TotalPcs ";

                        Qry = Qry + " where IT_Id = @RefId  ";

                        Qry = Qry + "  and IT_ItemId = @ItemId and IT_SrNo = @SrNo ";

                        MySqlCommand Cmd1 = new MySqlCommand(Qry, cn);
                        Cmd1.Parameters.AddWithValue("@RcvdPcs", nRcvdPcs);
                        Cmd1.Parameters.AddWithValue("@DamagedPcs", nDamagedPcs);
                        Cmd1.Parameters.AddWithValue("@SortedPcs", nSortedPcs);
                        Cmd1.Parameters.AddWithValue("@TotalPcs", nTotalPcs);
                        Cmd1.Parameters.AddWithValue("@RefId", RefId);
                        Cmd1.Parameters.AddWithValue("@ItemId", nItemid);
                        Cmd1.Parameters.AddWithValue("@SrNo", nSrNo);
                        Cmd1.ExecuteNonQuery();
                    }
                    else
                    {
                        Qry = " Update  jobwork_transaction set IT_Cleared ='F'" +
                                      ",IT_RcvdPcs = @RcvdPcs,IT_DamagedPcs=@DamagedPcs,IT_SortedPcs=@SortedPcs,IT_TotalPCS= @TotalPcs ";

                        Qry = Qry + " where IT_Id = @RefId ";

                        Qry = Qry + "  and IT_ItemId = @ItemId and IT_SrNo = @SrNo ";


                        MySqlCommand Cmd1 = new MySqlCommand(Qry, cn);
                        Cmd1.Parameters.AddWithValue("@RcvdPcs", nRcvdPcs);
                        Cmd1.Parameters.AddWithValue("@DamagedPcs", nDamagedPcs);
                        Cmd1.Parameters.AddWithValue("@SortedPcs", nSortedPcs);
                        Cmd1.Parameters.AddWithValue("@TotalPcs", nTotalPcs);
                        Cmd1.Parameters.AddWithValue("@RefId", RefId);
                        Cmd1.Parameters.AddWithValue("@ItemId", nItemid);
                        Cmd1.Parameters.AddWithValue("@SrNo", nSrNo);
                        Cmd1.ExecuteNonQuery();

                    }
                }
                // The outer reader must be closed before connection index 0 is used again for the
                // count.
                DrIT_L1.Close();
                cn = objCmp.ConnectForReader(0);
                Qry = "select count(*) from jobwork_transaction where IT_Id= @RefId and IT_Cleared ='F' ";
                MySqlCommand cmd2 = new MySqlCommand(Qry, cn);
                cmd2.Parameters.AddWithValue("@RefId", RefId);
                // Counts this entry's lines still flagged 'F', including the ones just updated
                // above.
                int cnts = int.Parse(cmd2.ExecuteScalar().ToString());
                // With zero uncleared lines, which also covers an entry with no lines at all, the
                // master is set to 'T'. Otherwise it is set to 'F', so the master flag follows its
                // lines in both directions.
                if (cnts == 0)
                {
                    cn = objCmp.ConnectForReader(0);
                    Qry = "Update  jobwork_master set IM_Cleared ='T' where IM_Id = @RefId ";
                    MySqlCommand Cmd3 = new MySqlCommand(Qry, cn);
                    Cmd3.Parameters.AddWithValue("@RefId", RefId);
                    Cmd3.ExecuteNonQuery();
                }
                else
                {
                    cn = objCmp.ConnectForReader(0);
                    Qry = "Update  jobwork_master set IM_Cleared ='F' where IM_Id = @RefId ";
                    MySqlCommand Cmd3 = new MySqlCommand(Qry, cn);
                    Cmd3.Parameters.AddWithValue("@RefId", RefId);
                    Cmd3.ExecuteNonQuery();
                }

            }

            catch (Exception ex)
            {
                // The exception is not rethrown, so the caller continues normally. Updates already
                // executed stay in the database, since no transaction wraps them.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " +
                      System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message +
                       " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            {
                // Closes the outer reader only when an exception left it open; on the normal path
                // it was already closed before the count.
                if (DrIT_L1 != null && !DrIT_L1.IsClosed)
                {
                    DrIT_L1.Close();
                }
            }
        }
    }
}
