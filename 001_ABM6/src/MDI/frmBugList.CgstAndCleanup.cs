using System;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using ABM6_Invoice.DataLayer;

namespace ABM_6.MDI
{
    public partial class frmBugList : Form
    {
        /// <summary>
        /// Finds agent ids in account_detail that have no matching account_master row and points
        /// every such row at Program.oGlobal.AgentAcc, then does the same for transport ids; the
        /// left join keeps every detail id, and the null filter drops the ones that found a master
        /// row.
        /// </summary>
        private void button49_Click_1(object sender, EventArgs e)
        {
            cn = Program.MyCmp2.ConnectForReader(0);
            string sql = "";
            DataTable dt = new DataTable();

            sql += " select * from ( " + Environment.NewLine;
            sql += " select ad_agentid1 from account_detail) A left join " + Environment.NewLine;
            sql += " (select am_Accid from account_master) B   " + Environment.NewLine;
            sql += " on A.ad_agentid1 = B.am_Accid " + Environment.NewLine;
            // In MySQL, isnull() returns 1 only when the joined am_Accid is null, so only
            // unmatched ids remain; group by leaves each orphan id once. Example: detail agent ids
            // 7, 7, 9 where only 9 exists in account_master give a single row, 7.
            sql += " where isnull(am_Accid) group by ad_agentid1 " + Environment.NewLine;

            MySqlDataAdapter da = new MySqlDataAdapter(sql, cn);
            da.Fill(dt);

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // One update rewrites every detail row holding that old id, so each orphan id
                // needs only one statement.
                sql = " update account_detail set ad_agentid1  = @agentAcc where ad_agentid1  = @oldId   ";
                var cmd = new MySqlCommand(sql, cn);
                cmd.Parameters.AddWithValue("@agentAcc", Program.oGlobal.AgentAcc);
                cmd.Parameters.AddWithValue("@oldId", dt.Rows[i]["ad_agentid1"]);
                cmd.ExecuteNonQuery();
            }


            // A fresh table is needed because Fill adds rows to an existing DataTable; reusing dt
            // would keep the agent-id rows beside the transport-id rows.
            dt = new DataTable();
            sql = " select * from ( " + Environment.NewLine;
            sql += " select AD_TransportId from account_detail) A left join " + Environment.NewLine;
            sql += " (select am_Accid from account_master) B   " + Environment.NewLine;
            sql += " on A.AD_TransportId = B.am_Accid " + Environment.NewLine;
            sql += " where isnull(am_Accid) group by AD_TransportId " + Environment.NewLine;

            da = new MySqlDataAdapter(sql, cn);
            da.Fill(dt);

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Orphan transport ids are also reassigned to the AgentAcc value, not to a
                // separate transport account.
                sql = " update account_detail set AD_TransportId  = @agentAcc where AD_TransportId  = @oldId   ";
                var cmd = new MySqlCommand(sql, cn);
                cmd.Parameters.AddWithValue("@agentAcc", Program.oGlobal.AgentAcc);
                cmd.Parameters.AddWithValue("@oldId", dt.Rows[i]["AD_TransportId"]);
                cmd.ExecuteNonQuery();
            }

            MessageBox.Show("Done");
        }

        private void btnCGSTAmt_Click(object sender, EventArgs e)
        {
            // The transfer itself runs in the data layer; this handler only reports completion.
            Program.ObjInvoiceDL.TransferGST_Invoice_Voucher_GST();
            MessageBox.Show("Done");
        }

        /// <summary>
        /// Streams every account_detail row and deletes the detail rows whose AD_ACCId does not
        /// match exactly one account_master row; L counts how many times a deletion was issued and
        /// is shown at the end.
        /// </summary>
        private void button16_Click_1(object sender, EventArgs e)
        {
            try
            {
                String sql = "";
                cn = Program.MyCmp2.ConnectForReader(0);
                sql = "select * from  account_detail ";
                MySqlCommand cmd = new MySqlCommand(sql, cn);
                MySqlDataReader dr;
                int L = 0;
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    // The id goes through its string form, so a null column becomes an empty
                    // string, Convert.ToInt64 throws, and the catch below shows the message.
                    Int64 NewAccId = Convert.ToInt64(dr["AD_ACCId"].ToString());

                    sql = "Select count(*) from account_master where AM_AccId = " + NewAccId + " ";
                    // The lookup and the delete ask for connections with indexes 1 and 2 rather
                    // than the outer reader's 0, since a MySqlConnection with an open reader
                    // cannot run other commands.
                    cn = Program.MyCmp2.ConnectForReader(1);
                    MySqlCommand cmd1 = new MySqlCommand(sql, cn);
                    int CheckExist = int.Parse(cmd1.ExecuteScalar().ToString());
                    // Both a missing master row (count 0) and duplicates (count 2 or more) lead to
                    // deletion. Example: id 15 with two master rows gives count 2, so the detail
                    // rows for 15 are removed.
                    if (CheckExist != 1)
                    {
                        L++;

                        sql = "delete from  account_detail where Ad_AccId = " + NewAccId + "";
                        cn = Program.MyCmp2.ConnectForReader(2);
                        MySqlCommand cmd2 = new MySqlCommand(sql, cn);
                        cmd2.ExecuteNonQuery();
                    }
                }
                MessageBox.Show("Success........:"+L.ToString());
                button5.Enabled = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~ frmZTesting ~ button6_Click" + ex.Message);
            }
        }

        /// <summary>
        /// Works the other way round: each account_master id with no account_detail rows is shown
        /// in a message box, then its account_balance rows and its master row are deleted.
        /// </summary>
        private void button23_Click_1(object sender, EventArgs e)
        {
            try
            {
                String sql = "";
                cn = Program.MyCmp2.ConnectForReader(0);
                sql = "Select *  from account_master ";
                MySqlCommand cmd = new MySqlCommand(sql, cn);
                MySqlDataReader dr;
                int L = 0;

                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    Int64 NewAccId = Convert.ToInt64(dr["AM_AccId"].ToString());

                    sql = "Select count(*) from  account_detail where AD_AccId = " + NewAccId + " ";
                    cn = Program.MyCmp2.ConnectForReader(1);
                    MySqlCommand cmd1 = new MySqlCommand(sql, cn);
                    int CheckExist = int.Parse(cmd1.ExecuteScalar().ToString());
                    if (CheckExist == 0)
                    {
                        {
                            L++;
                            MessageBox.Show(NewAccId.ToString());

                            // Both deletes go in one command text separated by semicolons, balance
                            // rows first and the master row second.
                            sql = "delete from account_balance where Ab_AccId = " + NewAccId + ";";
                            sql = sql + "delete from account_master where AM_AccId = " + NewAccId + ";";
                            cn = Program.MyCmp2.ConnectForReader(2);
                            MySqlCommand cmd2 = new MySqlCommand(sql, cn);
                            cmd2.ExecuteNonQuery();
                        }
                    }
                }
                MessageBox.Show("Success........" + L.ToString());
                button6.Enabled = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~ frmZTesting ~ button6_Click" + ex.Message);
            }
        }

        private void button25_Click_1(object sender, EventArgs e)
        {
            try
            {
                string sql = "";
                // RIGHT works on the id's text and keeps its last five characters. Example:
                // am_accid 1200034567 gives '34567', which is stored as recid 34567.
                sql = "update account_master set am_recid = RIGHT(am_accid,5)  where  am_recid =0; ";
                sql = sql + "update items set im_recid = RIGHT(im_itemid,5)  where  im_recid =0; ";
                sql = sql + "update invoice_master set im_recid = RIGHT(im_id,5)  where  im_recid =0; ";
                sql = sql + "update purchase_master set im_recid = RIGHT(im_id,5)  where  im_recid =0; ";
                sql = sql + "update jobwork_master set im_recid = RIGHT(im_id,5)  where  im_recid =0; ";
                sql = sql + "update challan_master set im_recid = RIGHT(im_id,5)  where  im_recid =0; ";
                sql = sql + "update purchasechallan_master set im_recid = RIGHT(im_id,5)  where  im_recid =0; ";
                sql = sql + "update order_master set im_recid = RIGHT(im_id,5)  where  im_recid =0; ";
                // Only rows whose recid is still 0 are touched, so a later run fills in only the
                // newer rows; all nine updates are sent in a single ExecuteNonQuery call.
                sql = sql + "update vouchers set v_recid = RIGHT(V_Id,5)  where  v_recid =0; ";

                cn = Program.MyCmp2.ConnectForReader(2);
                var cmd = new MySqlCommand(sql, cn);
                cmd.ExecuteNonQuery();

                MessageBox.Show("Success........");
            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~ frmZTesting ~ button6_Click" + ex.Message);
            }
        }

    }
}
