/*
 * Recomputes summary columns on invoices and vouchers in MySQL tables, and repairs account ids and
 * reference rows, each from its own form button. Most handlers follow the same path: fill a
 * DataTable or open a reader with the driving rows, compute totals per invoice or voucher, then
 * issue one UPDATE or INSERT per row and show "Done". Handlers share the form fields cn and cn1
 * and reassign them from Program.MyCmp2 as they go, so where a reader is still open, later
 * statements must run on a different connection. Only some handlers catch exceptions. Where they
 * do, statements already executed stay applied because no transaction wraps them.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ABM_6.MDI
{
	public partial class frmBugList : Form
	{
        /// <summary>
        /// For every invoice that has transaction rows, writes the total pieces into
        /// IM_PackingCharges and the distinct IT_Desc4 values into IM_Note3. For example, lines of
        /// 5 and 3 pieces both tagged B1 give Pcs 8 and BaleNo "B1". Invoices with no
        /// invoice_transaction rows drop out of the join and keep their old values.
        /// </summary>
        private void btnInvoice_Click(object sender, EventArgs e)
        {
            // group_concat joins the distinct values with commas by default, and MySQL truncates
            // its result at group_concat_max_len.
            string strSql = " select sum(IT_Pcs) Pcs,group_concat(distinct(IT_Desc4)) BaleNo,IM_Id  from invoice_master IM,invoice_transaction IT where IT.IT_Id = IM.IM_Id Group by IM_Id  ";
            cn = Program.MyCmp2.ConnectForReader(0L);
            MySql.Data.MySqlClient.MySqlDataAdapter da = new MySql.Data.MySqlClient.MySqlDataAdapter(strSql, cn);
            DataTable dt = new DataTable();
            da.Fill(dt);
            for (int I = 0; I < dt.Rows.Count; I++)
            {
                string InvId = "";
                string BaleNo = "";
                string Qty = "";
                InvId = dt.Rows[I]["IM_Id"].ToString();

                // A null or empty bale list leaves BaleNo as "", so the column is set to an empty
                // string rather than NULL.
                if (dt.Rows[I]["BaleNo"] != DBNull.Value && dt.Rows[I]["BaleNo"].ToString() != "")
                {
                    BaleNo = dt.Rows[I]["BaleNo"].ToString();
                }

                if (dt.Rows[I]["Pcs"] != DBNull.Value && dt.Rows[I]["Pcs"].ToString() != "")
                {
                    Qty = dt.Rows[I]["Pcs"].ToString();
                }

                // The update reuses the connection that filled dt, which is possible because Fill
                // has already finished reading all rows.
                strSql = " update invoice_master  set IM_Note3 = @BaleNo,IM_PackingCharges = @Qty where  IM_Id = @InvId";
                MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand(strSql, cn);
                cmd.Parameters.AddWithValue("@BaleNo", BaleNo);
                cmd.Parameters.AddWithValue("@Qty", Qty);
                cmd.Parameters.AddWithValue("@InvId", InvId);
                cmd.ExecuteNonQuery();
            }

            MessageBox.Show("Done");
        }

        /// <summary>
        /// For each invoice, sums the PYMT reference transactions per paying account. It sorts each
        /// account total into one of nine charge buckets, then writes the buckets, their sum, a
        /// received date and the voucher numbers back onto the invoice.
        /// </summary>
        private void btnPymtvouchers_Click(object sender, EventArgs e)
        {
            try
            {
                cn = Program.MyCmp2.ConnectForReader(1L);
                DataTable dtInvoiceId = new DataTable();
                // Invoices with prefix AC or SR are skipped and keep their current charge columns.
                string strSqlInvoice = " select IM_Id,IM_GrAmt from invoice_master where IM_Prefix not in ('AC','SR')  order by IM_Date desc,IM_Invno  desc ";
                MySql.Data.MySqlClient.MySqlDataAdapter daIm = new MySql.Data.MySqlClient.MySqlDataAdapter(strSqlInvoice, cn);
                daIm.Fill(dtInvoiceId);
                // Counts processed invoices so that cn is fetched again after every 1000 of them.
                int intCn1ReOpen = 0;
                for (int i = 0; i < dtInvoiceId.Rows.Count; i++)
                {
                    #region Declarations
                    // The buckets are reset for each invoice, so an invoice with no payments is
                    // still written with zeros in every charge column.
                    double Chr1Amt = 0;
                    double Chr2Amt = 0;
                    double Chr3Amt = 0;
                    double Chr4Amt = 0;
                    double Chr5Amt = 0;
                    double Chr6Amt = 0;
                    double Chr7Amt = 0;
                    double Chr8Amt = 0;
                    double Chr9Amt = 0;
                    double NetAmt = 0;
                    // Vchno and rcvdDate keep the value from the last account row read. When no
                    // payment row exists, rcvdDate stays at the current time until the clean-up
                    // statement after the loop.
                    string Vchno = "";
                    DateTime rcvdDate = DateTime.Now;
                    #endregion Declarations
                    string InvId = dtInvoiceId.Rows[i]["IM_Id"].ToString();
                    double InvAmt = 0;
                    if (dtInvoiceId.Rows[i]["IM_GrAmt"] != DBNull.Value && dtInvoiceId.Rows[i]["IM_GrAmt"].ToString() != "")
                    {
                        InvAmt = double.Parse(dtInvoiceId.Rows[i]["IM_GrAmt"].ToString());
                    }
                    // The reader runs on cn1 while the update runs on cn, because a
                    // MySqlDataReader keeps its connection busy until it is closed at the end of
                    // the iteration.
                    cn1 = Program.MyCmp2.ConnectForReader(2L);
                    // Grouping by R_AccId yields one row per paying account for this invoice, with
                    // its summed amount and its distinct R_No values. R_Date is not aggregated, so
                    // MySQL supplies one date from each group.
                    strSqlInvoice = "select sum(RT.R_Amt) RcvdAmt  ,RT.R_AccId ,Group_concat(distinct(R_No)) VchNo,R.R_Date ";
                    strSqlInvoice += "  from reference_transaction RT ,reference R";
                    strSqlInvoice += " where RT.R_Type = 'PYMT' and RT.R_Id = R.R_Id and RT.R_Type = R.R_Type and RT.R_RefId = R.R_RefId";
                    strSqlInvoice += "  and RT.R_RefId = @InvId  group by RT.R_AccId order by R_No";
                    MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand(strSqlInvoice, cn1);
                    cmd.Parameters.AddWithValue("@InvId", InvId);
                    MySql.Data.MySqlClient.MySqlDataReader dr;
                    dr = cmd.ExecuteReader();
                    while (dr.Read())
                    {
                        double ReceiptAmt = 0;
                        long AccId = 0;
                        ReceiptAmt = Convert.ToDouble(dr["RcvdAmt"].ToString());
                        AccId = Convert.ToInt64(dr["R_AccId"].ToString());
                        Vchno = dr["VchNo"].ToString();
                        if (dr["R_Date"] != DBNull.Value && dr["R_Date"].ToString() != "")
                        {
                            rcvdDate = Convert.ToDateTime(dr["R_Date"].ToString());
                        }

                        // The first matching branch wins, in the order GoodsReturnAcc,
                        // RateDiffAcc, chrg4 to chrg7, chrg9, then cashAcc into Chr8Amt; any other
                        // account goes to Chr1Amt. For example, rows (GoodsReturnAcc, 100),
                        // (cashAcc, 250) and (another account, 50) give Chr2Amt 100, Chr8Amt 250,
                        // Chr1Amt 50 and NetAmt 400.
                        if (AccId == Program.oGlobal.GoodsReturnAcc)
                        {
                            Chr2Amt = Chr2Amt + ReceiptAmt;
                        }
                        else if (AccId == Program.oGlobal.RateDiffAcc)
                        {
                            Chr3Amt = Chr3Amt + ReceiptAmt;
                        }
                        else if (AccId == Program.oGlobal.chrg4)
                        {
                            Chr4Amt = Chr4Amt + ReceiptAmt;
                        }
                        else if (AccId == Program.oGlobal.chrg5)
                        {
                            Chr5Amt = Chr5Amt + ReceiptAmt;
                        }
                        else if (AccId == Program.oGlobal.chrg6)
                        {
                            Chr6Amt = Chr6Amt + ReceiptAmt;
                        }
                        else if (AccId == Program.oGlobal.chrg7)
                        {
                            Chr7Amt = Chr7Amt + ReceiptAmt;
                        }
                        else if (AccId == Program.oGlobal.chrg9)
                        {
                            Chr9Amt = Chr9Amt + ReceiptAmt;
                        }
                        else if (AccId == Program.oGlobal.cashAcc)
                        {
                            Chr8Amt = Chr8Amt + ReceiptAmt;
                        }
                        else
                        {
                            Chr1Amt = Chr1Amt + ReceiptAmt;
                        }

                        NetAmt = NetAmt + ReceiptAmt;
                    }

                    // The counter advances once per invoice, whether or not any payment rows were
                    // read.
                    intCn1ReOpen = intCn1ReOpen + 1;
                    if (intCn1ReOpen > 1000)
                    {
                        cn = Program.MyCmp2.ConnectForReader(1L);//Re Open connectin to get fresh field
                        intCn1ReOpen = 0;
                    }
                    // The received date is formatted as yyyy-MM-dd for the quoted SQL literal.
                    string dt = "";
                    dt = rcvdDate.ToString("yyyy-MM-dd");
                    // The amounts are placed into the SQL text, while the voucher numbers and
                    // invoice id go in as parameters.
                    strSqlInvoice = "update invoice_master  set IM_Chrg1Amt = " + Chr1Amt + ", IM_Chrg2Amt = " + Chr2Amt + ",IM_Chrg3Amt = " + Chr3Amt + ","
                        + "IM_Chrg4Amt = " + Chr4Amt + ",IM_Chrg5Amt = " + Chr5Amt + ",IM_Chrg6Amt = " + Chr6Amt + ","
                        + "IM_Chrg7Amt = " + Chr7Amt + ",IM_Chrg8Amt = " + Chr8Amt + ",IM_Chrg9Amt = " + Chr9Amt + ",IM_RcvdDate = '" + dt + "',"
                        + "IM_NetAmt = " + NetAmt + " ,IM_VchNo = @VchNo where IM_Id = @InvId";

                    MySql.Data.MySqlClient.MySqlCommand cmd1 = new MySql.Data.MySqlClient.MySqlCommand(strSqlInvoice, cn);
                    cmd1.Parameters.AddWithValue("@VchNo", Vchno);
                    cmd1.Parameters.AddWithValue("@InvId", InvId);
                    cmd1.ExecuteNonQuery();
                    // The reader is closed only after the update, and cn1 is replaced on the next
                    // iteration.
                    dr.Close();
                }
                // Clears IM_RcvdDate on every invoice whose net amount is 0. This removes the
                // current-time default written above for unpaid invoices, and it also touches rows
                // the loop skipped.
                strSqlInvoice = " update  invoice_master set IM_RcvdDate = null where IM_NetAmt =0;";
                MySql.Data.MySqlClient.MySqlCommand cmd2 = new MySql.Data.MySqlClient.MySqlCommand(strSqlInvoice, cn);
                cmd2.ExecuteNonQuery();
                MessageBox.Show("Done");
            }
            catch (Exception ex)
            {
                // Any failure stops the loop, and only the message is shown. Invoices updated
                // before the failure keep their new values.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Finds every invoice that SR references point to and totals the SR documents against it.
        /// It writes the amount, the SR invoice numbers, the latest SR date and the pieces into
        /// IM_GRAmt, IM_GRNo, IM_GRDate and IM_DeliveryCharges of the referred invoice.
        /// </summary>
        private void button12_Click(object sender, EventArgs e)
        {
            try
            {                
                // month() ignores the year, so each pass covers the same month of every year in
                // the table.
                for (int m = 1; m <= 12; m++)
                {                    
                    cn = Program.MyCmp2.ConnectForReader(2L);
                    DataTable dtInvoice = new DataTable();
                    // Grouping by R_RefId gives one row per referred invoice within the month. An
                    // invoice referred to in two months is processed twice, but the totals query
                    // below is not limited by month, so both passes write the same values.
                    string strSqlInvoice = " select * from reference where R_Type = 'SR'  and R_RefType = 'IS' ";
                    strSqlInvoice = strSqlInvoice + " and month(R_Date) = " + m + " group by R_RefId order by R_Date,R_No ";
                    MySql.Data.MySqlClient.MySqlDataAdapter daSR = new MySql.Data.MySqlClient.MySqlDataAdapter(strSqlInvoice, cn);
                    daSR.Fill(dtInvoice);
                    // cn is closed once the month's rows are loaded, and a new connection is
                    // fetched for each invoice.
                    cn.Close();
                    #region Invoice Loop
                    for (int i = 0; i < dtInvoice.Rows.Count; i++)
                    {
                        #region Declarations
                        // GRDate defaults to the current time when no SR row has a date. The final
                        // statement clears it again where the amount is 0.
                        double SrAmt = 0;
                        string GRNo = "";
                        double Qty = 0;
                        DateTime GRDate = DateTime.Now;
                        #endregion Declarations
                        // R_RefId must parse as a long; a non-numeric value throws and ends the
                        // run through the catch.
                        long IAmdId = long.Parse(dtInvoice.Rows[i]["R_RefId"].ToString());
                        cn = Program.MyCmp2.ConnectForReader(1L);

                        #region Old
                        // The inner query treats each SR reference as an invoice_master row (R_Id
                        // = IM_Id) and sums its pieces; the outer query adds these up across the
                        // SR documents. For example, two SR documents of 500 and 300 with 4 and 2
                        // pieces give SrAmt 800, Qty 6 and InvNo "n1,n2".
                        strSqlInvoice = "   select sum(R_Amt) SrAmt,max(IM_Date) IM_Date ,group_concat(IM_InvNo) InvNo ,sum(Pcs) Qty from ( " + Environment.NewLine;
                        strSqlInvoice = strSqlInvoice + "  SELECT R.R_Amt R_Amt,max(IM.IM_Date) IM_Date ,IM_InvNo,sum(IT_Pcs) Pcs " + Environment.NewLine;
                        strSqlInvoice = strSqlInvoice + "  from reference R ,invoice_master IM, invoice_transaction IT " + Environment.NewLine;
                        strSqlInvoice = strSqlInvoice + "  where   R.R_Id = IM.IM_Id and IT.IT_Id = IM.IM_Id " + Environment.NewLine;
                        strSqlInvoice = strSqlInvoice + "  and   R.R_RefId =  " + IAmdId + "    " + Environment.NewLine;
                        strSqlInvoice = strSqlInvoice + "  and R.R_Type = 'SR'  " + Environment.NewLine;
                        strSqlInvoice = strSqlInvoice + "  group by R_Id ) A " + Environment.NewLine;
                        #endregion Old

                        MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand(strSqlInvoice, cn);
                        MySql.Data.MySqlClient.MySqlDataReader dr;
                        dr = cmd.ExecuteReader();
                        // The outer query aggregates without GROUP BY, so it returns one row. Its
                        // columns are NULL when nothing matched, which leaves the defaults in
                        // place.
                        while (dr.Read())
                        {
                            if (dr["SrAmt"] != DBNull.Value && dr["SrAmt"].ToString() != "")
                            {
                                SrAmt = Convert.ToDouble(dr["SrAmt"].ToString());
                            }
                            if (dr["InvNo"] != DBNull.Value && dr["InvNo"].ToString() != "")
                            {
                                GRNo = dr["InvNo"].ToString();
                            }
                            if (dr["IM_Date"] != DBNull.Value && dr["IM_Date"].ToString() != "")
                            {
                                GRDate = Convert.ToDateTime(dr["IM_Date"].ToString());
                            }
                            if (dr["Qty"] != DBNull.Value && dr["Qty"].ToString() != "")
                            {
                                Qty = Convert.ToDouble(dr["Qty"].ToString());
                            }
                        }

                        // The GR date uses yyyy/MM/dd in its quoted literal, unlike the dash
                        // format used for IM_RcvdDate above.
                        string gr = GRDate.ToString("yyyy/MM/dd");
                        #region Old
                        // cn is replaced before the update because the reader opened on the
                        // previous cn stays open until dr.Close below.
                        cn = Program.MyCmp2.ConnectForReader(2L);//Re Open connectin to get fresh field                        
                        strSqlInvoice = "update invoice_master  set IM_GRAmt = " + SrAmt + ",IM_GRNo = @GRNo,IM_DeliveryCharges = " + Qty + " , IM_GRDate = '" + gr + "'";
                        strSqlInvoice = strSqlInvoice + " where IM_Id = " + IAmdId;
                        
                        MySql.Data.MySqlClient.MySqlCommand cmd1 = new MySql.Data.MySqlClient.MySqlCommand(strSqlInvoice, cn);
                        cmd1.Parameters.AddWithValue("@GRNo", GRNo);
                        cmd1.ExecuteNonQuery();
                        dr.Close();
                        #endregion Old
                    }
                    #endregion Invoice Loop
                }

                // After all twelve months, clears IM_GRDate on every invoice whose IM_GRAmt is 0,
                // including invoices no SR reference pointed to.
                string strSqlInvoice1 = " update  invoice_master set IM_GRDate = null where IM_GRAmt =0;";
                MySql.Data.MySqlClient.MySqlCommand cmd2 = new MySql.Data.MySqlClient.MySqlCommand(strSqlInvoice1, cn);
                cmd2.ExecuteNonQuery();
                MessageBox.Show("Done");
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message);
            }
        }

        /// <summary>
        /// For PYMT vouchers with V_SrNo 9, finds the documents the voucher references and their
        /// total. It stores the list in V_AgainInvNo and the unallocated remainder in V_onAccAmt.
        /// </summary>
        private void button13_Click(object sender, EventArgs e)
        {
            try
            {
                cn = Program.MyCmp2.ConnectForReader(1L);
                DataTable dtPymtRcpt = new DataTable();
                // Newest vouchers are processed first, and cn is fetched again after every 1000
                // vouchers.
                string strSqlInvoice = " select V_Id ,V_Amt from vouchers where V_EntryType = 'PYMT' and V_SrNo = 9 order by V_Year desc,V_Id Desc";
                MySql.Data.MySqlClient.MySqlDataAdapter daIm = new MySql.Data.MySqlClient.MySqlDataAdapter(strSqlInvoice, cn);
                daIm.Fill(dtPymtRcpt);
                int intCn1ReOpen = 0;
                #region Invoice Loop
                for (int i = 0; i < dtPymtRcpt.Rows.Count; i++)
                {
                    intCn1ReOpen = intCn1ReOpen + 1;
                    if (intCn1ReOpen > 1000)
                    {
                        cn = Program.MyCmp2.ConnectForReader(1L);//Re Open connectin to get fresh field
                        intCn1ReOpen = 0;
                    }
                    string VId = dtPymtRcpt.Rows[i]["V_Id"].ToString();
                    // V_Amt is parsed directly, so a NULL amount throws and ends the loop through
                    // the catch.
                    double VAmt = double.Parse(dtPymtRcpt.Rows[i]["V_Amt"].ToString());
                    // Self-join of reference: the voucher's rows (R) point through R_RefId and
                    // R_RefType to the referenced document's rows (I). InvNo lists the distinct
                    // I.R_No values, and RefAmt sums R.R_Amt.
                    strSqlInvoice = " select group_concat(distinct(I.R_No)) InvNo,sum(R.R_Amt) RefAmt from reference R,reference I where R.R_RefId = I.R_Id and R.R_RefType = I.R_Type " + Environment.NewLine;
                    strSqlInvoice = strSqlInvoice + " and R.R_Id= @VId and R.R_Type = 'PYMT'; " + Environment.NewLine;
                    DataTable dtInvoice = new DataTable();
                    daIm = new MySql.Data.MySqlClient.MySqlDataAdapter(strSqlInvoice, cn);
                    daIm.SelectCommand.Parameters.AddWithValue("@VId", VId);
                    daIm.Fill(dtInvoice);
                    // An aggregate without GROUP BY always returns one row. With no references,
                    // both columns are NULL, so RefAmt is 0, InvNo is "" and the whole V_Amt is
                    // treated as on account.
                    if (dtInvoice.Rows.Count > 0)
                    {
                        double RefAmt = 0;
                        double OnACAmt = 0;
                        string InvNo = "";
                        if (dtInvoice.Rows[0]["RefAmt"] != DBNull.Value && dtInvoice.Rows[0]["RefAmt"].ToString() != "")
                        {
                            RefAmt = Convert.ToDouble(dtInvoice.Rows[0]["RefAmt"].ToString());
                        }
                        if (dtInvoice.Rows[0]["InvNo"] != DBNull.Value && dtInvoice.Rows[0]["InvNo"].ToString() != "")
                        {
                            InvNo = dtInvoice.Rows[0]["InvNo"].ToString();
                        }
                        // For example, a voucher of 1000 with references of 600 and 300 gives
                        // OnACAmt 100.
                        OnACAmt = VAmt - RefAmt;

                        // One command carries two statements, updating both the PYMT and the RCPT
                        // voucher rows that share this V_Id with the same values.
                        strSqlInvoice = "update vouchers  set V_AgainInvNo = @InvNo ,V_onAccAmt = " + OnACAmt + " where V_EntryType = 'PYMT'  "
                            + " and V_Id = @VId;" + Environment.NewLine;
                        strSqlInvoice = strSqlInvoice + "update vouchers  set V_AgainInvNo = @InvNo ,V_onAccAmt = " + OnACAmt + " where V_EntryType = 'RCPT'  "
                            + " and V_Id = @VId;" + Environment.NewLine;
                        MySql.Data.MySqlClient.MySqlCommand cmd1 = new MySql.Data.MySqlClient.MySqlCommand(strSqlInvoice, cn);
                        cmd1.Parameters.AddWithValue("@InvNo", InvNo);
                        cmd1.Parameters.AddWithValue("@VId", VId);
                        cmd1.ExecuteNonQuery();
                    }
                }
                #endregion Invoice Loop

                MessageBox.Show("Done");
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message);
            }
        }

        /// <summary>
        /// Runs in two phases. First it fills zero V_AccId values from another PYMT row with the
        /// same V_SrNo. Then, for each voucher that had a zero account, it compares reference
        /// totals with reference_transaction totals and inserts transaction rows for the
        /// outstanding amounts.
        /// </summary>
        private void button14_Click(object sender, EventArgs e)
        {
            try
            {
                cn = Program.MyCmp2.ConnectForReader(1L);
                DataTable dtPymtRcpt = new DataTable();
                // The voucher ids are read before phase one runs, so the list holds the vouchers
                // that had V_Accid 0 at the start, one row per V_Id.
                string strSqlInvoice = " select V_VchNo,V_Year,V_Id from vouchers where V_Accid =0 group by V_Id Desc";
                MySql.Data.MySqlClient.MySqlDataAdapter daIm = new MySql.Data.MySqlClient.MySqlDataAdapter(strSqlInvoice, cn);
                daIm.Fill(dtPymtRcpt);

                DataTable dtSrNo = new DataTable();
                // For each V_SrNo that has a zero-account row, the query returns one PYMT row with
                // a positive account. MySQL chooses which V_AccId represents the group.
                strSqlInvoice = "select V_AccId ,V_SrNo from vouchers where V_SrNo in (  select v_SrNo from vouchers where V_Accid =0 group by V_SrNo)  and V_EntryType = 'PYMT' and V_AccId > 0 group by V_SrNo;   ";
                daIm = new MySql.Data.MySqlClient.MySqlDataAdapter(strSqlInvoice, cn);
                daIm.Fill(dtSrNo);
                for (int i = 0; i < dtSrNo.Rows.Count; i++)
                {
                    strSqlInvoice = " update vouchers set V_AccId = @AccId where V_SrNo = @SrNo and V_Accid =0 ; ";
                    MySql.Data.MySqlClient.MySqlCommand cmd2 = new MySql.Data.MySqlClient.MySqlCommand(strSqlInvoice, cn);
                    cmd2.Parameters.AddWithValue("@AccId", dtSrNo.Rows[i]["V_AccId"].ToString());
                    cmd2.Parameters.AddWithValue("@SrNo", dtSrNo.Rows[i]["V_SrNo"].ToString());
                    cmd2.ExecuteNonQuery();
                }
                cn = Program.MyCmp2.ConnectForReader(1L);//Re Open connectin to get fresh field

                #region Invoice Loop
                for (int i = 0; i < dtPymtRcpt.Rows.Count; i++)
                {
                    long VId = Convert.ToInt64(dtPymtRcpt.Rows[i]["V_Id"].ToString());

                    #region tst
                    // Returns a row only for a V_SrNo 9 PYMT voucher whose reference total differs
                    // from its reference_transaction total, with a missing transaction total
                    // counted as 0. If the voucher has no reference rows, B.Amt is NULL and the
                    // comparison drops the row.
                    strSqlInvoice = " select * from ( " + Environment.NewLine;
                    strSqlInvoice = strSqlInvoice + " select * from vouchers where V_EntryType = 'PYMT' and V_Id  = " + VId + " and V_SrNo = 9 ) A  " + Environment.NewLine;
                    strSqlInvoice = strSqlInvoice + " left join " + Environment.NewLine;
                    strSqlInvoice = strSqlInvoice + " (select sum(R_Amt) Amt,R_Id RId from reference where R_Type ='PYMT' and R_Id  = " + VId + ") B  " + Environment.NewLine;

                    strSqlInvoice = strSqlInvoice + " on A.V_Id = B.RId " + Environment.NewLine;
                    strSqlInvoice = strSqlInvoice + " left join " + Environment.NewLine;
                    strSqlInvoice = strSqlInvoice + " (select sum(R_Amt) AmtT,R_Id TId from reference_transaction where R_Type ='PYMT' and R_Id  = " + VId + ") C  " + Environment.NewLine;
                    strSqlInvoice = strSqlInvoice + " on A.V_Id = C.TId " + Environment.NewLine;
                    strSqlInvoice = strSqlInvoice + " where B.Amt != ifnull(C.AmtT,0)  ; " + Environment.NewLine;
                    DataTable dtTest1 = new DataTable();
                    daIm = new MySql.Data.MySqlClient.MySqlDataAdapter(strSqlInvoice, cn);
                    daIm.Fill(dtTest1);
                    #endregion tst
                    if (dtTest1.Rows.Count > 0)
                    {
                        #region tst2
                        // Lists this voucher's PYMT rows, other than V_SrNo 1 and 9, whose V_Amt
                        // differs from the transaction total booked under the same account.
                        strSqlInvoice = " select * from ( " + Environment.NewLine;
                        strSqlInvoice = strSqlInvoice + " select * from vouchers where V_EntryType = 'PYMT' and V_SrNo not in (1,9) and V_Id  = " + VId + " ) A  " + Environment.NewLine;
                        strSqlInvoice = strSqlInvoice + " left join " + Environment.NewLine;
                        strSqlInvoice = strSqlInvoice + " (select sum(R_Amt) Amt,R_AccId,R_Id from reference_transaction where R_Type = 'PYMT'  and  R_Id  = " + VId + " group by R_AccId) B  " + Environment.NewLine;
                        strSqlInvoice = strSqlInvoice + " on A.V_AccId = B.R_AccId and A.V_Id = B.R_Id  " + Environment.NewLine;
                        strSqlInvoice = strSqlInvoice + " where A.V_Amt != ifnull(B.Amt,0); " + Environment.NewLine;
                        DataTable dtTest2 = new DataTable();
                        daIm = new MySql.Data.MySqlClient.MySqlDataAdapter(strSqlInvoice, cn);
                        daIm.Fill(dtTest2);
                        for (int j = 0; j < dtTest2.Rows.Count; j++)
                        {
                            string AccId = dtTest2.Rows[j]["V_AccId"].ToString();
                            double Amt = double.Parse(dtTest2.Rows[j]["V_Amt"].ToString());
                            int SrNo = int.Parse(dtTest2.Rows[j]["V_SrNo"].ToString());

                            #region test3

                            // Gives, per referenced document, the reference amount not yet covered
                            // by transactions, and only nonzero ones. For example, references to
                            // RefId 55 totalling 700 against transactions of 200 give Amt 500 for
                            // RefId 55.
                            strSqlInvoice = "  select (B.Amt - ifnull(C.AmtT,0)) Amt,B.RefId from (  " + Environment.NewLine;
                            strSqlInvoice = strSqlInvoice + "  select sum(R_Amt) Amt,R_Id RId ,R_RefId RefId from reference where R_Type ='PYMT' and R_Id  = " + VId + " group by R_RefId) B   " + Environment.NewLine;
                            strSqlInvoice = strSqlInvoice + " left join  " + Environment.NewLine;
                            strSqlInvoice = strSqlInvoice + "  (select sum(R_Amt) AmtT,R_Id TId, R_RefId RefIdT from reference_transaction where R_Type ='PYMT' and R_Id  = " + VId + " group by R_RefId) C   " + Environment.NewLine;
                            strSqlInvoice = strSqlInvoice + "  on B.RId = C.TId  and  B.RefId = C.RefIdT " + Environment.NewLine;
                            strSqlInvoice = strSqlInvoice + "  where B.Amt != ifnull(C.AmtT,0)  ;  " + Environment.NewLine;
                            DataTable dtTest3 = new DataTable();
                            daIm = new MySql.Data.MySqlClient.MySqlDataAdapter(strSqlInvoice, cn);
                            daIm.Fill(dtTest3);
                            for (int z = 0; z < dtTest3.Rows.Count; z++)
                            {
                                string RefId = dtTest3.Rows[z]["RefId"].ToString();
                                double RefTAmt = double.Parse(dtTest3.Rows[z]["Amt"].ToString());
                                #region Logic
                                if (Amt >= RefTAmt && Amt > 0)
                                {
                                    Amt = Amt - RefTAmt;
                                }
                                #endregion Logic

                                // Inserts a pair of rows per outstanding document: a PYMT/IS debit
                                // and an RCPT/IC credit for RefTAmt, carrying the current row's
                                // V_SrNo and account. The positional VALUES list depends on the
                                // column order of reference_transaction.
                                strSqlInvoice = " insert into  reference_transaction values(" + VId + ",'PYMT',@RefId,'IS'," + SrNo + ",@AccId," + RefTAmt + ",'D','','0' );";
                                strSqlInvoice = strSqlInvoice + " insert into  reference_transaction values(" + VId + ",'RCPT',@RefId,'IC'," + SrNo + ",@AccId," + RefTAmt + ",'C','','0' );";
                                MySql.Data.MySqlClient.MySqlCommand cmd1 = new MySql.Data.MySqlClient.MySqlCommand(strSqlInvoice, cn);
                                cmd1.Parameters.AddWithValue("@RefId", RefId);
                                cmd1.Parameters.AddWithValue("@AccId", AccId);
                                // The new PYMT row raises the C total for that RefId by RefTAmt. A
                                // later pass of the query above for the same voucher therefore no
                                // longer lists that RefId, unless the totals still differ.
                                cmd1.ExecuteNonQuery();
                            }

                            #endregion test3
                        }
                        #endregion tst2
                    }
                }
                #endregion Invoice Loop

                MessageBox.Show("Done");
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message);
            }
        }

        private void button15_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Refuses to run when the current year is "2017-2018". Otherwise it finds accounts used in
        /// this year's vouchers that have no account_master row for the year, and sets AM_Year to
        /// the current year on every account_master row with that id, whatever year it held.
        /// </summary>
        private void button16_Click(object sender, EventArgs e)
        {
            if (Program.CurrentYear == "2017-2018")
            {
                MessageBox.Show("Please run this patch ( 2016-2017 ) Year", "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                #region Invoice Loop
                string strSqlInvoice = "";
                strSqlInvoice = strSqlInvoice + " select * from ( " + Environment.NewLine;
                // Grouping by V_Sign as well means an account can appear once per sign. It is then
                // updated twice with the same value.
                strSqlInvoice = strSqlInvoice + " select sum(V_Amt),V_Sign,V_AccID,V_Id from vouchers where  V_Year = @Year  " + Environment.NewLine;
                strSqlInvoice = strSqlInvoice + " group by V_Sign,V_Year,V_AccID  )A left join " + Environment.NewLine;
                strSqlInvoice = strSqlInvoice + " (select AM_AccId,AM_Opening,AM_OpeningSign,AM_AccName,AM_grpNo from account_master where AM_Year = @Year)  B on  " + Environment.NewLine;
                strSqlInvoice = strSqlInvoice + " A.V_AccID = B.AM_AccID " + Environment.NewLine;
                // Only voucher accounts with no matching account_master row in the current year
                // survive the left join.
                strSqlInvoice = strSqlInvoice + " where isnull(AM_AccId) " + Environment.NewLine;
                strSqlInvoice = strSqlInvoice + " order by B.AM_grpNo,B.AM_AccName,A.V_AccID; " + Environment.NewLine;
                cn = Program.MyCmp2.ConnectForReader(0L);
                MySql.Data.MySqlClient.MySqlDataAdapter da = new MySql.Data.MySqlClient.MySqlDataAdapter(strSqlInvoice, cn);
                da.SelectCommand.Parameters.AddWithValue("@Year", Program.CurrentYear);
                DataTable dt = new DataTable();
                da.Fill(dt);

                #region Loop
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string accid = dt.Rows[i]["V_AccId"].ToString();

                    strSqlInvoice = "Update account_master set AM_Year = @Year where AM_AccId = @AccId";
                    MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand(strSqlInvoice, cn);
                    cmd.Parameters.AddWithValue("@Year", Program.CurrentYear);
                    cmd.Parameters.AddWithValue("@AccId", accid);
                    cmd.ExecuteNonQuery();
                }
                #endregion Loop

                #endregion Invoice Loop
                MessageBox.Show("Done");
            }
        }

        /// <summary>
        /// Deletes every row of rate_list through the connection from ConnectForReader(0L). It then
        /// does the same in each database named in the DBName column of dtCmpName, with no
        /// confirmation and no exception handling.
        /// </summary>
        private void button17_Click(object sender, EventArgs e)
        {
            cn = Program.MyCmp2.ConnectForReader(0L);
            string str1 = " delete from rate_list; ";
            MySql.Data.MySqlClient.MySqlCommand cmd1 = new MySql.Data.MySqlClient.MySqlCommand(str1, cn);
            cmd1.ExecuteNonQuery();
            for (int i = 0; i < Program.MyCmp2.dtCmpName.Rows.Count; i++)
            {
                str1 = " delete from rate_list; ";
                string strConn = Program.MyCmp2.dtCmpName.Rows[i]["DBName"].ToString();
                cn = Program.MyCmp2.ConnectForNewConnection(strConn);
                cmd1 = new MySql.Data.MySqlClient.MySqlCommand(str1, cn);
                cmd1.ExecuteNonQuery();
            }
            MessageBox.Show("Done");
        }


        private void btnTrsrInvoiceRef_Click(object sender, EventArgs e)
        {
        }

        private void button18_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Fills zero V_AccId values for V_SrNo 2, 4 and 5 with chrg2, chrg4 and chrg5. It then
        /// deletes reference_transaction rows whose R_Id has no reference row, and calls
        /// ObjReceiptDL.GetBankAmount. Unlike the other handlers, it shows no message when
        /// finished.
        /// </summary>
        private void button21_Click(object sender, EventArgs e)
        {
            cn = Program.MyCmp2.ConnectForReader(0L);
            string str1 = " update vouchers set V_AccId = " + Program.oGlobal.chrg2 + " where V_AccId = 0 and  V_SrNo  = 2; ";
            str1 = str1 + " update vouchers set V_AccId = " + Program.oGlobal.chrg4 + " where V_AccId = 0 and  V_SrNo  = 4; ";
            str1 = str1 + " update vouchers set V_AccId = " + Program.oGlobal.chrg5 + " where V_AccId = 0 and  V_SrNo  = 5; ";
            // Under standard NOT IN semantics, a NULL R_Id in reference makes the subquery match
            // nothing, and no rows are deleted.
            str1 = str1 + " delete from reference_transaction where R_Id not IN (select R_Id from reference ); ";
            
            // All four statements go to the server as one command, so a failure in a later
            // statement can leave the earlier updates applied.
            MySql.Data.MySqlClient.MySqlCommand cmd1 = new MySql.Data.MySqlClient.MySqlCommand(str1, cn);
            cmd1.ExecuteNonQuery();

           
            ObjReceiptDL.GetBankAmount();
        }
    }
}
