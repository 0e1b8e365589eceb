/*
 * Each handler runs a one-off data repair directly against the MySQL company databases with
 * hand-written SQL. Some handlers repair only the database from ConnectForReader(0); others repeat
 * the same SQL on every database named in Program.MyCmp2.dtCmpName. The repairs cover GST splits
 * on invoices, GST totals on purchase and invoice rows, menu rows in m_menumaster, invoice INI
 * column settings, and removal of vouchers whose debit and credit totals differ. Every handler
 * reassigns the shared cn field before each query or batch, so any later statement in the same
 * handler uses the connection set last. No SQL transaction is opened, so rows written before a
 * failure stay written.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ABM6_Item;
using ABM6_Account;
using ABM6_Invoice;
using IxveRix;
using System.Windows.Forms;
using ABM6_Challan;
using ABM6_Voucher;
using ABM6_Utilites;
using ABM6_Reference;
using ABM6_Reports;
using System.Timers;
using MySql.Data.MySqlClient;
using System.Data.OleDb;
using LorraTor;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using ABM6_Quote;
using ClassLibrary1;

namespace ABM_6.MDI
{
    public partial class frmBugList : Form
    {
        /// <summary>
        /// Moves a GST charge that sits in Charges06 into the Tax08 and Tax09 slots, for invoices
        /// in a fixed date range. Errors are caught and shown in a message box, so a failure on one
        /// row stops the loop and leaves the rows before it updated.
        /// </summary>
        private void button37_Click(object sender, EventArgs e)
        {
            try
            {
                ///---------- GST 05 % Increase In Invvoice GST".
                cn = Program.MyCmp2.ConnectForReader(0);

                // Rows qualify only if Charges06 carries an amount, Tax08 to Tax10 are all zero,
                // and the last five characters of IM_Charges06Perc compare equal to 5. MySQL
                // converts that text to a number by reading its leading digits, so a tail such as
                // "5,%,#" matches.
                string Str = " select * From invoice_master where  date(IM_Date) BETWEEN ('2017-07-01') and ('2017-11-30')  ";
                Str += " and IM_Charges06Amt > 0 and IM_Tax10Amt = 0 and IM_Tax09Amt =0 and IM_Tax08Amt =0 and right(IM_Charges06Perc,5) = 5  ";
                // Ordering by invoice number makes the updates run in invoice order.
                Str += " Order by IM_InvNo ";

                MySqlDataAdapter da = new MySqlDataAdapter(Str, cn);
                DataTable Dt06 = new DataTable();
                // The whole candidate set is loaded before any update runs, so rows changed by
                // this loop are not read back into it.
                da.Fill(Dt06);

                for (int i = 0; i < Dt06.Rows.Count; i++)
                {
                    BaseInvoice m = new BaseInvoice();
                    m.Id__IM_Id = long.Parse(Dt06.Rows[i]["IM_Id"].ToString());
                    m.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(Dt06.Rows[i]["IM_TotalAmt03"].ToString());
                    m.Charges06Desc__IM_Charges06Desc = Dt06.Rows[i]["IM_Charges06Desc"].ToString();
                    m.Charges06Perc__IM_Charges06Perc = Dt06.Rows[i]["IM_Charges06Perc"].ToString();
                    m.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(Dt06.Rows[i]["IM_Charges06Amt"].ToString());
                    m.Charges07Desc__IM_Charges07Desc = Dt06.Rows[i]["IM_Charges07Desc"].ToString();
                    m.Charges07Perc__IM_Charges07Perc = Dt06.Rows[i]["IM_Charges07Perc"].ToString();
                    m.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(Dt06.Rows[i]["IM_Charges07Amt"].ToString());
                    m.Charges08Desc__IM_Charges08Desc = Dt06.Rows[i]["IM_Charges08Desc"].ToString();
                    m.Charges08Perc__IM_Charges08Perc = Dt06.Rows[i]["IM_Charges08Perc"].ToString();
                    m.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(Dt06.Rows[i]["IM_Charges08Amt"].ToString());
                    m.Charges09Desc__IM_Charges09Desc = Dt06.Rows[i]["IM_Charges09Desc"].ToString();
                    m.Charges09Perc__IM_Charges09Perc = Dt06.Rows[i]["IM_Charges09Perc"].ToString();
                    m.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(Dt06.Rows[i]["IM_Charges09Amt"].ToString());
                    m.Charges10Desc__IM_Charges10Desc = Dt06.Rows[i]["IM_Charges10Desc"].ToString();
                    m.Charges10Perc__IM_Charges10Perc = Dt06.Rows[i]["IM_Charges10Perc"].ToString();
                    m.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(Dt06.Rows[i]["IM_Charges10Amt"].ToString());
                    m.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(Dt06.Rows[i]["IM_TotalAmt04"].ToString());
                    m.tax06Desc__IM_Tax06Desc = Dt06.Rows[i]["IM_Tax06Desc"].ToString();
                    m.Tax06Perc__IM_Tax06Perc = Dt06.Rows[i]["IM_Tax06Perc"].ToString();
                    m.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(Dt06.Rows[i]["IM_Tax06Amt"].ToString());
                    m.tax07Desc__IM_Tax07Desc = Dt06.Rows[i]["IM_Tax07Desc"].ToString();
                    m.Tax07Perc__IM_Tax07Perc = Dt06.Rows[i]["IM_Tax07Perc"].ToString();
                    m.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(Dt06.Rows[i]["IM_Tax07Amt"].ToString());
                    m.tax08Desc__IM_Tax08Desc = Dt06.Rows[i]["IM_Tax08Desc"].ToString();
                    m.Tax08Perc__IM_Tax08Perc = Dt06.Rows[i]["IM_Tax08Perc"].ToString();
                    m.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(Dt06.Rows[i]["IM_Tax08Amt"].ToString());
                    m.tax09Desc__IM_Tax09Desc = Dt06.Rows[i]["IM_Tax09Desc"].ToString();
                    m.Tax09Perc__IM_Tax09Perc = Dt06.Rows[i]["IM_Tax09Perc"].ToString();
                    m.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(Dt06.Rows[i]["IM_Tax09Amt"].ToString());
                    m.tax10Desc__IM_Tax10Desc = Dt06.Rows[i]["IM_Tax10Desc"].ToString();
                    m.Tax10Perc__IM_Tax10Perc = Dt06.Rows[i]["IM_Tax10Perc"].ToString();
                    m.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(Dt06.Rows[i]["IM_Tax10Amt"].ToString());
                    m.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(Dt06.Rows[i]["IM_TotalAmt05"].ToString());
                    m.Charges11Desc__IM_Charges11Desc = Dt06.Rows[i]["IM_Charges11Desc"].ToString();
                    m.Charges11Perc__IM_Charges11Perc = Dt06.Rows[i]["IM_Charges11Perc"].ToString();
                    m.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(Dt06.Rows[i]["IM_Charges11Amt"].ToString());
                    m.Charges12Desc__IM_Charges12Desc = Dt06.Rows[i]["IM_Charges12Desc"].ToString();
                    m.Charges12Perc__IM_Charges12Perc = Dt06.Rows[i]["IM_Charges12Perc"].ToString();
                    m.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(Dt06.Rows[i]["IM_Charges12Amt"].ToString());
                    m.Charges13Desc__IM_Charges13Desc = Dt06.Rows[i]["IM_Charges13Desc"].ToString();
                    m.Charges13Perc__IM_Charges13Perc = Dt06.Rows[i]["IM_Charges13Perc"].ToString();
                    m.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(Dt06.Rows[i]["IM_Charges13Amt"].ToString());
                    m.Charges14Desc__IM_Charges14Desc = Dt06.Rows[i]["IM_Charges14Desc"].ToString();
                    m.Charges14Perc__IM_Charges14Perc = Dt06.Rows[i]["IM_Charges14Perc"].ToString();
                    m.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(Dt06.Rows[i]["IM_Charges14Amt"].ToString());
                    m.Charges15Desc__IM_Charges15Desc = Dt06.Rows[i]["IM_Charges15Desc"].ToString();
                    m.Charges15Perc__IM_Charges15Perc = Dt06.Rows[i]["IM_Charges15Perc"].ToString();
                    m.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(Dt06.Rows[i]["IM_Charges15Amt"].ToString());
                    m.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(Dt06.Rows[i]["IM_TotalAmt06"].ToString());
                    m.RoundOff__IM_RndOff = Convert.ToDouble(Dt06.Rows[i]["IM_RndOff"].ToString());
                    m.BillAmt__IM_BillAmt = Convert.ToDouble(Dt06.Rows[i]["IM_BillAmt"].ToString());

                    double F1 = 0;
                    double F2 = 0;
                    // The new TotalAmt04 is the base total plus the Charges08 and Charges09
                    // amounts. Example: TotalAmt03 1000, Charges08 0, Charges09 0 gives F2 = 1000.
                    F2 = m.TotalAmt03__IM_TotalAmt03 + m.Charges08Amt__IM_Charges08Amt + m.Charges09Amt__IM_Charges09Amt;

                    // The old Charges06 amount is split in half into two equal tax amounts.
                    // Example: Charges06Amt 50 gives F1 = 25, which is stored in both Tax08Amt and
                    // Tax09Amt.
                    F1 = m.Charges06Amt__IM_Charges06Amt / 2;

                    // The Perc fields hold comma-separated text that embeds the taxable base F2.
                    // With F2 = 1000 this gives "+,1000,2.5,%,#" for Tax08 and Tax09 and
                    // "+,1000,0,%,#" for Tax10.
                    string t8 = "+," + F2 + ",2.5,%,#";
                    string t10 = "+," + F2 + ",0,%,#";

                    // Tax06 and Tax07 get the same base with a zero rate and an "x" marker in
                    // place of "%".
                    string t6 = "+," + F2 + ",0,x,#";
                    string t7 = "+," + F2 + ",0,x,#";

                    // Charges06 is zeroed, and its Perc text has "5,%" replaced by "0,%", so the
                    // row no longer matches the selection's right(...) = 5 test. Running the
                    // button again therefore skips rows it has already moved.
                    Str = " update  invoice_master  set IM_Charges06Amt =0,IM_Charges06Perc = replace(IM_Charges06Perc,'5,%','0,%')";
                    Str += "  , IM_TotalAmt04  = @TotalAmt04 ";
                    Str += "  , IM_Tax08Amt = @Tax08Amt ";
                    Str += "  , IM_Tax09Amt = @Tax09Amt ";
                    Str += "  , IM_Tax08Perc = @Tax08Perc ";
                    Str += "  , IM_Tax09Perc = @Tax09Perc ";
                    Str += "  , IM_Tax10Perc = @Tax10Perc ";
                    Str += "  , IM_Tax06Perc = @Tax06Perc ";
                    Str += "  , IM_Tax07Perc = @Tax07Perc ";
                    // The update is keyed on IM_Id alone, so it changes exactly the invoice row
                    // read in this iteration.
                    Str += "  where IM_Id = @Id";

                    MySqlCommand Cmdnq = new MySqlCommand(Str, cn);
                    Cmdnq.Parameters.AddWithValue("@TotalAmt04", F2);
                    Cmdnq.Parameters.AddWithValue("@Tax08Amt", F1);
                    Cmdnq.Parameters.AddWithValue("@Tax09Amt", F1);
                    Cmdnq.Parameters.AddWithValue("@Tax08Perc", t8);
                    Cmdnq.Parameters.AddWithValue("@Tax09Perc", t8);
                    Cmdnq.Parameters.AddWithValue("@Tax10Perc", t10);
                    Cmdnq.Parameters.AddWithValue("@Tax06Perc", t6);
                    Cmdnq.Parameters.AddWithValue("@Tax07Perc", t7);
                    Cmdnq.Parameters.AddWithValue("@Id", m.Id__IM_Id);
                    // Each invoice is updated with its own command. The loop does not batch its
                    // updates.
                    Cmdnq.ExecuteNonQuery();
                }

                // The message shows once after the last row, including when no invoice matched.
                MessageBox.Show("Done");

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        private void button38_Click(object sender, EventArgs e)
        {
            // The button only delegates to Agent_Comm, so the same repair can be started from
            // other code.
            Agent_Comm();
        }

        /// <summary>
        /// Copies the header GST figures of purchase bills with prefix 'AC' and tax type 10 onto
        /// one transaction line of each bill. It does this first for the database from
        /// ConnectForReader(0), then for each database in dtCmpName. Any exception ends the whole
        /// run at that point and is shown in a message box.
        /// </summary>
        public void Agent_Comm()
        {
            try
            {
                ///---------- Fix Bug Commission // Agent.
                cn = Program.MyCmp2.ConnectForReader(0);

                string Str = "";
                string Str2 = "";

                // The inner select limits the bills, and the join pairs each transaction line with
                // its bill header so the header totals (IM_GTaxable, IM_GCGST and others) are on
                // the same row.
                Str += " select * from  purchase_transaction A " + Environment.NewLine;
                Str += "  JOIN (select * from   purchase_master where IM_Prefix = 'AC' and IM_TaxTypeId = 10  ) B " + Environment.NewLine;
                // GROUP BY IT_Id leaves one row per bill, so only one IT_SrNo per bill gets the
                // header totals. MySQL accepts select * with this grouping only when
                // ONLY_FULL_GROUP_BY is off.
                Str += "  on B.IM_Id = A.IT_Id group by IT_Id order by IT_SrNo " + Environment.NewLine;

                DataTable Dt = new DataTable();
                MySqlDataAdapter da = new MySqlDataAdapter(Str, cn);

                da.Fill(Dt);

                // A new connection is taken before the updates, and it is used for every update in
                // the first loop.
                cn = Program.MyCmp2.ConnectForReader(0);
                for (int i = 0; i < Dt.Rows.Count; i++)
                {
                    string t1 = "";
                    string t2 = "";

                    t1 = Dt.Rows[i]["IT_SrNo"].ToString();
                    t2 = Dt.Rows[i]["IT_Id"].ToString();

                    Str2 = " update purchase_transaction SET IT_TaxablAmt = @TaxablAmt ,"
                                        + "IT_CGSTAmt = @CGSTAmt, IT_SGSTAmt = @SGSTAmt"
                                        + ",IT_IGSTAmt = @IGSTAmt,IT_TotalGST = @TotalGST ";
                    // The update is keyed by both bill id and line serial number, so only that
                    // single line changes, not every line of the bill.
                    Str2 += " where IT_Id = @Id and IT_SrNo = @SrNo ";



                    MySqlCommand cmdnq = new MySqlCommand(Str2, cn);
                    // The raw header values are passed as parameters without conversion, so they
                    // are written with whatever type MySqlDataAdapter gave them.
                    cmdnq.Parameters.AddWithValue("@TaxablAmt", Dt.Rows[i]["IM_GTaxable"]);
                    cmdnq.Parameters.AddWithValue("@CGSTAmt", Dt.Rows[i]["IM_GCGST"]);
                    cmdnq.Parameters.AddWithValue("@SGSTAmt", Dt.Rows[i]["IM_GSGST"]);
                    cmdnq.Parameters.AddWithValue("@IGSTAmt", Dt.Rows[i]["IM_GIGST"]);
                    cmdnq.Parameters.AddWithValue("@TotalGST", Dt.Rows[i]["IM_GST"]);
                    cmdnq.Parameters.AddWithValue("@Id", t2);
                    cmdnq.Parameters.AddWithValue("@SrNo", t1);

                    cmdnq.ExecuteNonQuery();
                }
                // Each company database listed in dtCmpName gets the same select-and-update pass.
                // Each database is opened by its DBName through ConnectForNewConnection.
                for (int n = 0; n < Program.MyCmp2.dtCmpName.Rows.Count; n++)
                {
                    string t3 = Program.MyCmp2.dtCmpName.Rows[n]["DBName"].ToString();
                    // This loop has no null check on the connection, unlike the menu handlers
                    // below.
                    cn = Program.MyCmp2.ConnectForNewConnection(t3);
                    Str = " select * from  purchase_transaction A " + Environment.NewLine;
                    Str += "  JOIN (select * from   purchase_master where IM_Prefix = 'AC' and IM_TaxTypeId = 10  ) B " + Environment.NewLine;
                    Str += "  on B.IM_Id = A.IT_Id group by IT_Id order by IT_SrNo " + Environment.NewLine;

                    // Dt and da are replaced for each company, so rows from one database are never
                    // written into another.
                    Dt = new DataTable();
                    da = new MySqlDataAdapter(Str, cn);

                    da.Fill(Dt);

                    // The update loop for this company uses a second connection opened for the
                    // same DBName.
                    cn = Program.MyCmp2.ConnectForNewConnection(t3);
                    for (int i = 0; i < Dt.Rows.Count; i++)
                    {
                        string t1 = "";
                        string t2 = "";

                        t1 = Dt.Rows[i]["IT_SrNo"].ToString();
                        t2 = Dt.Rows[i]["IT_Id"].ToString();

                        Str2 = " update purchase_transaction SET IT_TaxablAmt = @TaxablAmt ,"
                                            + "IT_CGSTAmt = @CGSTAmt, IT_SGSTAmt = @SGSTAmt"
                                            + ",IT_IGSTAmt = @IGSTAmt,IT_TotalGST = @TotalGST ";
                        Str2 += " where IT_Id = @Id and IT_SrNo = @SrNo ";

                        MySqlCommand cmdnq = new MySqlCommand(Str2, cn);
                        cmdnq.Parameters.AddWithValue("@TaxablAmt", Dt.Rows[i]["IM_GTaxable"]);
                        cmdnq.Parameters.AddWithValue("@CGSTAmt", Dt.Rows[i]["IM_GCGST"]);
                        cmdnq.Parameters.AddWithValue("@SGSTAmt", Dt.Rows[i]["IM_GSGST"]);
                        cmdnq.Parameters.AddWithValue("@IGSTAmt", Dt.Rows[i]["IM_GIGST"]);
                        cmdnq.Parameters.AddWithValue("@TotalGST", Dt.Rows[i]["IM_GST"]);
                        cmdnq.Parameters.AddWithValue("@Id", t2);
                        cmdnq.Parameters.AddWithValue("@SrNo", t1);

                        cmdnq.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// Sets M_Visible to 'T' on a fixed list of m_menumaster rows, then closes the application.
        /// The menu change is seen only after a restart.
        /// </summary>
        private void btnOpningBill_Click(object sender, EventArgs e)
        {
            ///------------------- Purchase Bill Menu -----///
            string Str = "";
            // All seven UPDATE statements are joined into one text and sent as a single batch, so
            // each database takes one ExecuteNonQuery call.
            Str += " UPDATE `m_menumaster` SET `M_Visible`='T' WHERE `M_Id`='103053'; " + Environment.NewLine;
            Str += " UPDATE `m_menumaster` SET `M_Visible`='T' WHERE `M_Id`='103113'; " + Environment.NewLine;
            Str += " UPDATE `m_menumaster` SET `M_Visible`='T' WHERE `M_Id`='103044'; " + Environment.NewLine;
            Str += " UPDATE `m_menumaster` SET `M_Visible`='T' WHERE `M_Id`='203014'; " + Environment.NewLine;
            Str += " UPDATE `m_menumaster` SET `M_Visible`='T' WHERE `M_Id`='203024'; " + Environment.NewLine;
            Str += " UPDATE `m_menumaster` SET `M_Visible`='T' WHERE `M_Id`='203033'; " + Environment.NewLine;
            Str += " UPDATE `m_menumaster` SET `M_Visible`='T' WHERE `M_Id`='203063'; " + Environment.NewLine;
            // The database from ConnectForReader(0) is updated first. The batch on it runs without
            // a null check, so a failed connection throws here before any company database is
            // touched.
            cn = Program.MyCmp2.ConnectForReader(0);

            MySqlCommand cmdnq = new MySqlCommand(Str, cn);

            cmdnq.ExecuteNonQuery();

            // The same batch is then replayed on every database in dtCmpName.
            for (int i = 0; i < Program.MyCmp2.dtCmpName.Rows.Count; i++)
            {
                string N = Program.MyCmp2.dtCmpName.Rows[i]["DBName"].ToString();
                cn = Program.MyCmp2.ConnectForNewConnection(N);

                // A company whose connection comes back null is skipped silently, and the loop
                // moves on to the next one.
                if (cn != null)
                {
                    cmdnq = new MySqlCommand(Str, cn);
                    cmdnq.ExecuteNonQuery();
                }
            }


            MessageBox.Show("Done");
            // Application.Exit runs straight after the message, so the application closes as soon
            // as the message is dismissed.
            Application.Exit();
        }

        /// <summary>
        /// Points two m_menumaster rows at the RD invoice forms, sets IT_MRP to IT_Rate on invoice
        /// lines of tax type 10, and rewrites four column definitions in each company INI.
        /// </summary>
        private void btnInvoiceRD_Click(object sender, EventArgs e)
        {
            string Str = "";
            Str += " UPDATE `m_menumaster` SET `M_Form`='frmGInvoiceDressRDNew' WHERE `M_Id`='203011';  " + Environment.NewLine;
            Str += " UPDATE `m_menumaster` SET `M_Form`='frmGInvoiceDressRDList' WHERE `M_Id`='203012'; " + Environment.NewLine;
            // The subquery picks invoice headers with IM_TaxTypeId = 10, so only their lines have
            // IT_MRP overwritten.
            Str += " Update invoice_transaction set IT_MRP = IT_Rate where IT_Id in (select IM_Id from invoice_master where IM_TaxTypeId =10); " + Environment.NewLine;
            cn = Program.MyCmp2.ConnectForReader(0);

            MySqlCommand cmdnq = new MySqlCommand(Str, cn);

            cmdnq.ExecuteNonQuery();

            // The SQL batch runs on the database from ConnectForReader(0) and then on each company
            // database that connects. Null connections are skipped.
            for (int i = 0; i < Program.MyCmp2.dtCmpName.Rows.Count; i++)
            {
                string N = Program.MyCmp2.dtCmpName.Rows[i]["DBName"].ToString();
                cn = Program.MyCmp2.ConnectForNewConnection(N);

                if (cn != null)
                {
                    cmdnq = new MySqlCommand(Str, cn);
                    cmdnq.ExecuteNonQuery();
                }
            }

            // The loop runs one step past the row count so that the final step writes the INI of
            // the current company. Example: 3 rows in dtCmpName gives i = 0, 1, 2 for their CmpINI
            // values and i = 3 for Program.oGlobal.CompanyIni.
            for (int i = 0; i < Program.MyCmp2.dtCmpName.Rows.Count + 1; i++)
            {
                string CmpIni = "";

                if (i >= Program.MyCmp2.dtCmpName.Rows.Count)
                {
                    CmpIni = Program.oGlobal.CompanyIni;
                }
                else
                {
                    CmpIni = Program.MyCmp2.dtCmpName.Rows[i]["CmpINI"].ToString();
                }

                // Four keys in section SalesGInvoiceNew are written with fixed comma-separated
                // values. Any existing values for those keys are overwritten.
                INIAccess.INIWrite(CmpIni, "SalesGInvoiceNew", "C30_Name", "Rate,Rate,T,60,1,3");
                INIAccess.INIWrite(CmpIni, "SalesGInvoiceNew", "C33_Name", "RD,RD,T,60,1,3");
                INIAccess.INIWrite(CmpIni, "SalesGInvoiceNew", "C34_Name", "Rate,NetRate,T,60,1,3");
                INIAccess.INIWrite(CmpIni, "SalesGInvoiceNew", "C35_Name", "Amount,Amount,T,80,1,3");
            }

            // The message asks for a restart because the new menu forms and INI columns take
            // effect only after the software is restarted.
            MessageBox.Show("Done.... Restart Software");
        }

        /// <summary>
        /// Recomputes the stored GST totals on purchase and invoice headers and lines of tax type
        /// 10 from their component columns. It runs on the database from ConnectForReader(0) and
        /// then on every company database that connects.
        /// </summary>
        private void btnGSTZeroBug_Click(object sender, EventArgs e)
        {
            cn = Program.MyCmp2.ConnectForReader(0);
            string Str = "";
            // Header rows are matched directly by IM_TaxTypeId. Line rows are matched through a
            // subquery on their header, because lines carry no tax type of their own in this SQL.
            Str += " update purchase_master set IM_GST = (IM_CessAmt+IM_GCGST+IM_GSGST+IM_GIGST+IM_CessAmt)   where IM_TaxTypeId = 10 ;  " + Environment.NewLine;
            // Each total is the sum of the columns listed in the expression, worked out row by row
            // from values already stored.
            Str += " update purchase_transaction set IT_TotalGST =  (IT_CessAmt+IT_CGSTAmt+IT_SGSTAmt+IT_IGSTAmt+IT_CessAmt)   where IT_Id in (select IM_Id from purchase_master where IM_TaxTypeId = 10  ); " + Environment.NewLine;
            Str += " update invoice_master set IM_GST = (IM_CessAmt+IM_GCGST+IM_GSGST+IM_GIGST+IM_CessAmt)   where IM_TaxTypeId = 10 ;  " + Environment.NewLine;
            Str += " update invoice_transaction set IT_TotalGST =  (IT_CessAmt+IT_CGSTAmt+IT_SGSTAmt+IT_IGSTAmt+ IT_CessAmt)   where IT_Id in (select IM_Id from invoice_master where IM_TaxTypeId = 10  ); " + Environment.NewLine;

            MySqlCommand cmdnq = new MySqlCommand(Str, cn);

            // The four statements run as one batch. There are no exception handlers here, so a
            // failure raises an unhandled exception.
            cmdnq.ExecuteNonQuery();

            for (int i = 0; i < Program.MyCmp2.dtCmpName.Rows.Count; i++)
            {
                string N = Program.MyCmp2.dtCmpName.Rows[i]["DBName"].ToString();
                cn = Program.MyCmp2.ConnectForNewConnection(N);

                if (cn != null)
                {
                    cmdnq = new MySqlCommand(Str, cn);
                    cmdnq.ExecuteNonQuery();
                }
            }

            MessageBox.Show("Done");
        }

        private void button23_Click(object sender, EventArgs e)
        {
            cn = Program.MyCmp2.ConnectForReader(0);
            string Str = " select * from vouchers where V_AccId = 0; ";
            MySqlCommand cmdnq = new MySqlCommand(Str, cn);
        }

        /// <summary>
        /// Set_Value1 runs first and Set_Value2 second. Vouchers that the first pass deletes are
        /// gone before the second pass reads, so each unbalanced voucher is cleaned once.
        /// </summary>
        private void button25_Click(object sender, EventArgs e)
        {
            Set_Value1();
            Set_Value2();
            MessageBox.Show("Done");
        }
        /// <summary>
        /// Finds voucher groups whose total debit differs from their total credit, and removes each
        /// one together with its references. This pass covers every group that has a debit side,
        /// whether or not it also has a credit side.
        /// </summary>
        public void Set_Value1()
        {
            int Cnt = 0;
            string Str = "";
            Str = "";
            // The debit sums are the left side of the join, so a group with debit rows but no
            // credit rows still appears, with CAmount NULL.
            Str += " select A.V_Id,A.V_EntryType,A.V_Type ,A.DAmount,B.CAmount from ( " + Environment.NewLine;
            Str += " SELECT SUM(V_Amt) DAmount,V_Id,V_EntryType,V_Type  " + Environment.NewLine;
            Str += " from vouchers where  V_Sign = 'D' group by V_Id,V_EntryType,V_Type) A " + Environment.NewLine;
            Str += " left join " + Environment.NewLine;
            Str += " ( " + Environment.NewLine;
            Str += " SELECT SUM(V_Amt) CAmount,V_Id,V_EntryType,V_Type " + Environment.NewLine;
            Str += " from vouchers where  V_Sign = 'C' group by V_Id,V_EntryType,V_Type) B " + Environment.NewLine;
            // A voucher is identified by V_Id, V_EntryType and V_Type together. Rows that share an
            // id but differ in type are balanced separately.
            Str += " on A.V_Id =B.V_Id and A.V_EntryType = B.V_EntryType and A.V_Type =B.V_Type " + Environment.NewLine;

            
            cn = Program.MyCmp2.ConnectForReader(0);

            DataTable Dt = new DataTable();
            MySqlDataAdapter da = new MySqlDataAdapter(Str, cn);
            da.Fill(Dt);

            for (int i = 0; i < Dt.Rows.Count; i++)
            {
                double damount = 0;
                double camount = 0;


                // NULL sums read back as DBNull, whose ToString is empty, so a missing side counts
                // as 0. Example: debit 300 with no credit rows gives damount 300 and camount 0.
                if (Dt.Rows[i]["DAmount"] != null && Dt.Rows[i]["DAmount"].ToString() != "")
                {
                    damount = double.Parse(Dt.Rows[i]["DAmount"].ToString());
                }
                if (Dt.Rows[i]["CAmount"] != null && Dt.Rows[i]["CAmount"].ToString() != "")
                {
                    camount = double.Parse(Dt.Rows[i]["CAmount"].ToString());
                }

                // The two sums are compared exactly as doubles. Example: debit 500 and credit 450
                // differ, so the voucher is removed, while 500 against 500 is kept.
                if (damount != camount)
                {
                    Cnt += 1;
                    long VID = long.Parse(Dt.Rows[i]["V_Id"].ToString());
                    string VType = Dt.Rows[i]["V_EntryType"].ToString();
                    string VType1 = Dt.Rows[i]["V_Type"].ToString();

                    // The reference rows owned by this voucher are looked up by its entry type and
                    // id, to find the references it points to.
                    Str = " select * from reference where R_Type = @RType and R_Id = @RId";
                    DataTable Dt1 = new DataTable();
                    da = new MySqlDataAdapter(Str, cn);
                    da.SelectCommand.Parameters.AddWithValue("@RType", VType);
                    da.SelectCommand.Parameters.AddWithValue("@RId", VID);

                    da.Fill(Dt1);

                    // Each reference the voucher points to, given by R_RefId and R_RefType, gets
                    // R_Clear set to 'T'.
                    for (int j = 0; j < Dt1.Rows.Count; j++)
                    {
                        string RID = "";
                        string RType = "";
                        RID = Dt1.Rows[j]["R_RefId"].ToString();
                        RType = Dt1.Rows[j]["R_RefType"].ToString();

                        Str = " update Reference set R_Clear = 'T' where R_Id = @RId and R_Type = @RType";
                        // cn is reset for every update inside this loop, so the next select in the
                        // outer loop also uses this latest connection.
                        cn = Program.MyCmp2.ConnectForReader(0);

                        MySqlCommand mycmd1 = new MySqlCommand(Str, cn);
                        mycmd1.Parameters.AddWithValue("@RId", RID);
                        mycmd1.Parameters.AddWithValue("@RType", RType);
                        mycmd1.ExecuteNonQuery();
                    }


                    // The net-amount method called depends on the entry type: RCPT, SR, PYMT or
                    // PR. Any other type gets no net-amount call and goes straight to the deletes.
                    if (VType == "RCPT")
                    {
                        // The net-amount update is called with "Delete" while this voucher's rows
                        // still exist, because the deletes come after it.
                        ObjReceiptDL.Update_NetAmountIn_invoice_master_Edit(VID, "Delete");
                    }
                    else if (VType == "SR")
                    {
                        Program.ObjInvoiceDL.Update_NetAmountIn_invoice_master_Edit(VID, "Delete");
                    }
                    else if (VType == "PYMT")
                    {
                        ObjPaymentDL.Update_NetAmountIn_purchase_master_Edit(VID, "Delete", "PYMT");
                    }
                    else if (VType == "PR")
                    {
                        ObjPurchaseDL.Update_NetAmountIn_invoice_master_Edit(VID, "Delete");
                    }


                    // References, reference transactions and voucher rows are deleted in one
                    // batch. Vouchers are matched on both type columns, while references are
                    // matched on the entry type only.
                    Str = " delete  from reference where R_Type = @VType and R_Id = @VId;" + Environment.NewLine;
                    Str += " delete  from reference_transaction where R_Type = @VType and R_Id = @VId;" + Environment.NewLine;
                    Str += " delete  from vouchers where V_EntryType = @VType and V_Type = @VType1 and V_Id = @VId;";

                    cn = Program.MyCmp2.ConnectForReader(0);

                    MySqlCommand mycmd = new MySqlCommand(Str, cn);
                    mycmd.Parameters.AddWithValue("@VType", VType);
                    mycmd.Parameters.AddWithValue("@VType1", VType1);
                    mycmd.Parameters.AddWithValue("@VId", VID);
                    mycmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Matches Set_Value1, but with credit sums on the left of the join. Groups that have
        /// credit rows but no debit rows are therefore found here too.
        /// </summary>
        public void Set_Value2()
        {
            int Cnt = 0;
            string Str = "";
            Str = "";
            Str += " select A.V_Id,A.V_EntryType,A.V_Type ,A.DAmount,B.CAmount from ( " + Environment.NewLine;
            Str += " SELECT SUM(V_Amt) DAmount,V_Id,V_EntryType,V_Type  " + Environment.NewLine;
            // The column named DAmount here holds the credit sum and CAmount holds the debit sum.
            // The names are swapped, but the comparison below is symmetric, so the result is not
            // affected.
            Str += " from vouchers where  V_Sign = 'C' group by V_Id,V_EntryType,V_Type) A " + Environment.NewLine;
            Str += " left join " + Environment.NewLine;
            Str += " ( " + Environment.NewLine;
            Str += " SELECT SUM(V_Amt) CAmount,V_Id,V_EntryType,V_Type " + Environment.NewLine;
            Str += " from vouchers where  V_Sign = 'D' group by V_Id,V_EntryType,V_Type) B " + Environment.NewLine;
            Str += " on A.V_Id =B.V_Id and A.V_EntryType = B.V_EntryType and A.V_Type =B.V_Type " + Environment.NewLine;


            cn = Program.MyCmp2.ConnectForReader(0);

            DataTable Dt = new DataTable();
            MySqlDataAdapter da = new MySqlDataAdapter(Str, cn);
            da.Fill(Dt);

            for (int i = 0; i < Dt.Rows.Count; i++)
            {
                double damount = 0;
                double camount = 0;


                if (Dt.Rows[i]["DAmount"] != null && Dt.Rows[i]["DAmount"].ToString() != "")
                {
                    damount = double.Parse(Dt.Rows[i]["DAmount"].ToString());
                }
                // A group with credits but no debits gets a NULL debit sum, which reads as 0.
                // Example: credit 200 with no debit rows gives 200 against 0, so the voucher is
                // removed.
                if (Dt.Rows[i]["CAmount"] != null && Dt.Rows[i]["CAmount"].ToString() != "")
                {
                    camount = double.Parse(Dt.Rows[i]["CAmount"].ToString());
                }

                // Groups that have both sides and are unequal were already deleted by Set_Value1,
                // so in practice this pass mostly removes credit-only groups.
                if (damount != camount)
                {
                    Cnt += 1;
                    long VID = long.Parse(Dt.Rows[i]["V_Id"].ToString());
                    string VType = Dt.Rows[i]["V_EntryType"].ToString();
                    string VType1 = Dt.Rows[i]["V_Type"].ToString();

                    Str = " select * from reference where R_Type = @RType and R_Id = @RId";
                    DataTable Dt1 = new DataTable();
                    da = new MySqlDataAdapter(Str, cn);
                    da.SelectCommand.Parameters.AddWithValue("@RType", VType);
                    da.SelectCommand.Parameters.AddWithValue("@RId", VID);

                    da.Fill(Dt1);

                    // References that this voucher points to are marked cleared before their
                    // owning rows are deleted, the same way as in Set_Value1.
                    for (int j = 0; j < Dt1.Rows.Count; j++)
                    {
                        string RID = "";
                        string RType = "";
                        RID = Dt1.Rows[j]["R_RefId"].ToString();
                        RType = Dt1.Rows[j]["R_RefType"].ToString();

                        Str = " update Reference set R_Clear = 'T' where R_Id = @RId and R_Type = @RType";
                        cn = Program.MyCmp2.ConnectForReader(0);

                        MySqlCommand mycmd1 = new MySqlCommand(Str, cn);
                        mycmd1.Parameters.AddWithValue("@RId", RID);
                        mycmd1.Parameters.AddWithValue("@RType", RType);
                        mycmd1.ExecuteNonQuery();
                    }


                    // The dispatch on entry type is the same as in Set_Value1, and it runs before
                    // the deletes here too.
                    if (VType == "RCPT")
                    {
                        ObjReceiptDL.Update_NetAmountIn_invoice_master_Edit(VID, "Delete");
                    }
                    else if (VType == "SR")
                    {
                        Program.ObjInvoiceDL.Update_NetAmountIn_invoice_master_Edit(VID, "Delete");
                    }
                    else if (VType == "PYMT")
                    {
                        ObjPaymentDL.Update_NetAmountIn_purchase_master_Edit(VID, "Delete", "PYMT");
                    }
                    else if (VType == "PR")
                    {
                        ObjPurchaseDL.Update_NetAmountIn_invoice_master_Edit(VID, "Delete");
                    }

                    // One batch deletes this voucher's reference, reference_transaction and
                    // voucher rows, using the same keys as Set_Value1.
                    Str = " delete  from reference where R_Type = @VType and R_Id = @VId;" + Environment.NewLine;
                    Str += " delete  from reference_transaction where R_Type = @VType and R_Id = @VId;" + Environment.NewLine;
                    Str += " delete  from vouchers where V_EntryType = @VType and V_Type = @VType1 and V_Id = @VId;";

                    cn = Program.MyCmp2.ConnectForReader(0);

                    MySqlCommand mycmd = new MySqlCommand(Str, cn);
                    mycmd.Parameters.AddWithValue("@VType", VType);
                    mycmd.Parameters.AddWithValue("@VType1", VType1);
                    mycmd.Parameters.AddWithValue("@VId", VID);
                    mycmd.ExecuteNonQuery();
                }
            }
        }
    }
}
