/*
 * Repairs reference records in MySQL: the selected sub-group (RECEIPT, PAYMENT, SR or PR) picks a
 * FillGV_ listing that previews suspect allocation rows in dataGridView1, and a matching
 * Set_Process_ routine that deletes those rows and recomputes R_Clear on the bill each one pointed
 * at. A second pass, button1_Click, walks every entry in cmbYear and calls Clear_Bill then
 * UnClear_Bill for each bill type, where Clear_Bill sets R_Clear to 'T' once allocations cover the
 * bill amount. Every query takes a connection from Program.MyCmp2.ConnectForReader and stores it
 * in the form's cn member, which the commands that follow reuse.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ABM6_Voucher.DataLayer;
using ABM6_Invoice.DataLayer;
using ABM6_Challan.DataLayer;
using MySql.Data.MySqlClient;
using LorraTor;


namespace ABM_6.MDI
{
    public partial class frmBugList : Form
    {
        #region Private Member Variable

        private System.ComponentModel.IContainer components = null;
        #endregion
        #region Data Layer

        AdvanceVoucherDL objAVoucherDL = new AdvanceVoucherDL(Program.MyCmp2, Program.oGlobal);
        PurchaseDL ObjPurchaseDL = new PurchaseDL(Program.MyCmp2, Program.oGlobal);
        ReceiptDL ObjReceiptDL = new ReceiptDL(Program.MyCmp2, Program.oGlobal);
        PaymentDL ObjPaymentDL = new PaymentDL(Program.MyCmp2, Program.oGlobal);
        ChallanDL ObjChallanDL = new ChallanDL(Program.MyCmp2, Program.oGlobal);
        InvoiceDL ObjInvoiceDL = new InvoiceDL(Program.MyCmp2, Program.oGlobal);
        PChallanDL ObjPChallanDL = new PChallanDL(Program.MyCmp2, Program.oGlobal);
        ABM6_Account.Account ObjAccount = new ABM6_Account.Account();
        AmiDataDL ObjAmiDL = new AmiDataDL(Program.MyCmp2, Program.oGlobal);
        #endregion
        #region Constructor

        public frmBugList()
        {
            InitializeComponent();
        }
        #endregion
        #region Button Event

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void frmBugList_Load(object sender, EventArgs e)
        {
            Weldano.AmiTheme2016.ApplyTheme(this);
            // Binding btnCancel as CancelButton lets the Escape key close the form through
            // btnCancel_Click.
            this.CancelButton = btnCancel;
            button15.Visible = true;

            // The cmbSubGroup texts must match exactly the strings tested in FillGV and
            // btnProcess_Click, because those comparisons are case-sensitive equality checks; a
            // text outside these four does nothing in either.
            cmbSubGroup.Items.Clear();
            cmbSubGroup.Items.Add("RECEIPT");
            cmbSubGroup.Items.Add("PAYMENT");
            cmbSubGroup.Items.Add("SR");
            cmbSubGroup.Items.Add("PR");
            // Setting Text to the first item makes RECEIPT the default sub-group, so both FillGV
            // and the Process button act on receipts until the user picks another.
            cmbSubGroup.Text = cmbSubGroup.Items[0].ToString();

            cmbInvType.Items.Clear();
            cmbInvType.Items.Add("Invoice");
            cmbInvType.Items.Add("Purchase");
            cmbInvType.Items.Add("SR");
            cmbInvType.Items.Add("PR");
            cmbInvType.Items.Add("Jobwork");
            cmbInvType.Items.Add("Challan");
            cmbInvType.Items.Add("PurchaseChallan");
            cmbInvType.Items.Add("GatePass");
            cmbInvType.Text = cmbInvType.Items[0].ToString();

            cmbRefType.Items.Clear();
            cmbRefType.Items.Add("Invoice");
            cmbRefType.Items.Add("Purchase");
            cmbRefType.Items.Add("Purchase Challan");
            cmbRefType.Items.Add("Jobwork");
            cmbRefType.Items.Add("Expense");
            cmbRefType.Items.Add("Agent Comm");
            cmbRefType.Items.Add("Sales Return");
            cmbRefType.Items.Add("Purchase Return");
            cmbRefType.Items.Add("Invoice Transport");
            cmbRefType.Items.Add("MF Transport");
            cmbRefType.Items.Add("Account Balance");
            cmbRefType.Text = cmbRefType.Items[0].ToString();

            Fill_ComboYear();
        }
        #endregion
        #region Other Function
        /// <summary>
        /// Dispatches on the current sub-group text to one of the four listing methods; if the text
        /// matches none of them, the grid keeps whatever it showed before.
        /// </summary>
        public void FillGV()
        {
            if (cmbSubGroup.Text == "RECEIPT")
            {
                FillGV_Rcpt();
            }
            else if (cmbSubGroup.Text == "PAYMENT")
            {
                FillGV_Pymt();
            }
            else if (cmbSubGroup.Text == "SR")
            {
                FillGV_SR();
            }
            else if (cmbSubGroup.Text == "PR")
            {
                FillGV_PR();
            }
        }
        /// <summary>
        /// Previews the rows Set_Process_Rcpt will delete: its query matches the one there, apart
        /// from a column alias.
        /// </summary>
        public void FillGV_Rcpt()
        {
            // AutoGenerateColumns is set before binding so the grid builds its columns from
            // whatever the query returns, since no columns are defined for it here.
            dataGridView1.AutoGenerateColumns = true;
            string Str = " select R.R_Id,R.R_RefId,R.R_No,R.R_Date,R.R_AccId,R.R_Amt,AM1.AM_AccName, " + System.Environment.NewLine;
            Str = Str + " I.R_Id,I.R_No,I.R_Date,I.R_AccId,AM2.AM_AccName " + System.Environment.NewLine;
            Str = Str + " from reference R,reference I,account_master AM1,account_master AM2 " + System.Environment.NewLine;
            Str = Str + " where R.R_Type= 'RCPT' and R.R_RefType = 'I'  and I.R_Type = 'I' " + System.Environment.NewLine;
            Str = Str + " and AM1.AM_AccId = R.R_AccId and AM2.AM_AccId = I.R_AccId " + System.Environment.NewLine;
            Str = Str + " and R.R_RefId =I.R_Id and R.R_RefType = I.R_Type  " + System.Environment.NewLine;
            // Only allocations whose receipt account differs from the invoice account are listed,
            // for example receipt account 12 against an invoice of account 40; a receipt whose
            // account matches its invoice is never shown.
            Str = Str + "  and R.R_AccId != I.R_AccId order by R.R_Id " + System.Environment.NewLine;

            cn = Program.MyCmp2.ConnectForReader(0);
            MySqlDataAdapter adapt = new MySqlDataAdapter(Str, cn);
            DataTable dt = new DataTable();
            // Fill opens and closes the connection itself when it is not already open; the
            // DataTable holds a snapshot, so later edits to the database do not show until the
            // method runs again.
            adapt.Fill(dt);

            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dataGridView1.DataSource = dt;
        }
        /// <summary>
        /// Payment counterpart of FillGV_Rcpt: it lists 'PYMT' rows allocated to purchase bills of
        /// type 'P' whose account differs from the bill's account, using the same query as
        /// Set_Process_Pymt.
        /// </summary>
        public void FillGV_Pymt()
        {
            dataGridView1.AutoGenerateColumns = true;
            string Str = " select R.R_Id,R.R_RefId,R.R_No,R.R_Date,R.R_AccId,R.R_Amt,AM1.AM_AccName, " + System.Environment.NewLine;
            Str = Str + " I.R_Id,I.R_No,I.R_Date,I.R_AccId,AM2.AM_AccName " + System.Environment.NewLine;
            Str = Str + " from reference R,reference I,account_master AM1,account_master AM2 " + System.Environment.NewLine;
            Str = Str + " where R.R_Type= 'PYMT' and R.R_RefType = 'P'  and I.R_Type = 'P' " + System.Environment.NewLine;
            Str = Str + " and AM1.AM_AccId = R.R_AccId and AM2.AM_AccId = I.R_AccId " + System.Environment.NewLine;
            Str = Str + " and R.R_RefId =I.R_Id and R.R_RefType = I.R_Type  " + System.Environment.NewLine;
            Str = Str + "  and R.R_AccId != I.R_AccId order by R.R_Id " + System.Environment.NewLine;

            cn = Program.MyCmp2.ConnectForReader(0);
            MySqlDataAdapter adapt = new MySqlDataAdapter(Str, cn);
            DataTable dt = new DataTable();
            adapt.Fill(dt);

            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dataGridView1.DataSource = dt;
        }
        /// <summary>
        /// Lists sales-return reference rows with no matching invoice_master row by id and
        /// customer. This listing accepts either IM_Suffix or IM_Prefix 'SR', as Set_Process_SR
        /// does, so the two select the same rows.
        /// </summary>
        public void FillGV_SR()
        {
            dataGridView1.AutoGenerateColumns = true;
            string Str = " select * from ( select * from reference where R_Type = 'SR' ) A left join  " + System.Environment.NewLine;
            Str = Str + " (select * from invoice_master where IM_Suffix = 'SR' or IM_Prefix = 'SR' ) B on A.R_Id = B.IM_Id and A.R_AccId = B.IM_CustId " + System.Environment.NewLine;
            Str = Str + " where isnull(IM_Id) " + System.Environment.NewLine;

            cn = Program.MyCmp2.ConnectForReader(0);
            MySqlDataAdapter adapt = new MySqlDataAdapter(Str, cn);
            DataTable dt = new DataTable();
            adapt.Fill(dt);

            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dataGridView1.DataSource = dt;
        }
        /// <summary>
        /// Lists purchase-return reference rows ('PR') that have no purchase_master row with
        /// IM_Prefix 'PR' sharing both the id and the account. It uses the same query as
        /// Set_Process_PR, so the grid shows exactly what that routine will process.
        /// </summary>
        public void FillGV_PR()
        {
            dataGridView1.AutoGenerateColumns = true;
            string Str = " select * from ( select * from reference where R_Type = 'PR' ) A left join  " + System.Environment.NewLine;
            Str = Str + " (select * from purchase_master where IM_Prefix = 'PR' ) B on A.R_Id = B.IM_Id and A.R_AccId = B.IM_CustId " + System.Environment.NewLine;
            // In the left join, any reference row with no matching purchase_master row gets NULL
            // in every B column, so isnull(IM_Id) keeps only the unmatched rows.
            Str = Str + " where isnull(IM_Id) " + System.Environment.NewLine;

            cn = Program.MyCmp2.ConnectForReader(0);
            MySqlDataAdapter adapt = new MySqlDataAdapter(Str, cn);
            DataTable dt = new DataTable();
            adapt.Fill(dt);

            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dataGridView1.DataSource = dt;
        }
        #endregion
        #region Process
        /// <summary>
        /// Runs the repair for the selected sub-group. Any exception stops the loop inside the
        /// chosen routine and only shows its message; rows handled before the failure keep their
        /// deletes and updates, since no transaction wraps them here.
        /// </summary>
        private void btnProcess_Click(object sender, EventArgs e)
        {
            try
            {
                if (cmbSubGroup.Text == "RECEIPT")
                {
                    Set_Process_Rcpt();
                }
                else if (cmbSubGroup.Text == "PAYMENT")
                {
                    Set_Process_Pymt();
                }
                else if (cmbSubGroup.Text == "SR")
                {
                    Set_Process_SR();
                }
                else if (cmbSubGroup.Text == "PR")
                {
                    Set_Process_PR();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
           
        }
        /// <summary>
        /// For each receipt allocated to an invoice of another account, it deletes that allocation
        /// from reference_transaction and reference, then re-sums what remains allocated to the
        /// invoice and rewrites the invoice's R_Clear.
        /// </summary>
        public void Set_Process_Rcpt()
        {
          
            string Str = " select R.R_Id,R.R_RefId,R.R_No,R.R_Date,R.R_AccId,R.R_Amt,AM1.AM_AccName, " + System.Environment.NewLine;
            // The invoice id is aliased Rid so that dt.Rows[i]["R_Id"] below reads the receipt's
            // id rather than the invoice's.
            Str = Str + " I.R_Id Rid,I.R_No,I.R_Date,I.R_AccId,AM2.AM_AccName " + System.Environment.NewLine;
            Str = Str + " from reference R,reference I,account_master AM1,account_master AM2 " + System.Environment.NewLine;
            Str = Str + " where R.R_Type= 'RCPT' and R.R_RefType = 'I'  and I.R_Type = 'I' " + System.Environment.NewLine;
            Str = Str + " and AM1.AM_AccId = R.R_AccId and AM2.AM_AccId = I.R_AccId " + System.Environment.NewLine;
            Str = Str + " and R.R_RefId =I.R_Id and R.R_RefType = I.R_Type  " + System.Environment.NewLine;
            Str = Str + "  and R.R_AccId != I.R_AccId order by R.R_Id " + System.Environment.NewLine;

            cn = Program.MyCmp2.ConnectForReader(0);
            MySqlDataAdapter adapt = new MySqlDataAdapter(Str, cn);
            DataTable dt = new DataTable();
            adapt.Fill(dt);

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string RefId = "";
                string VchId = "";
                string VchPref = "RCPT";

                // RefId is the invoice the receipt was allocated to, and VchId is the receipt
                // itself; together with the type filters they pick out one allocation.
                RefId = dt.Rows[i]["R_RefId"].ToString();
                VchId = dt.Rows[i]["R_Id"].ToString();

                cn = Program.MyCmp2.ConnectForReader(1); 
                // Two statements run in one command: first the reference_transaction rows, then
                // the reference row, both restricted to type 'RCPT' against 'I'. VchPref is a
                // fixed literal, so only @RefId and @VchId vary.
                Str = "delete from reference_transaction where R_RefId = @RefId and R_Id = @VchId" +
                    " and R_Type = '" + VchPref + "' and R_RefType = 'I' ;"
                    + " delete from reference where R_RefId = @RefId and R_Id = @VchId" +
                     " and R_Type = '" + VchPref + "' and R_RefType = 'I' ;";
                MySqlCommand cmd1 = new MySqlCommand(Str, cn);
                cmd1.Parameters.AddWithValue("@RefId", RefId);
                cmd1.Parameters.AddWithValue("@VchId", VchId);
                cmd1.ExecuteNonQuery();

                // The recomputation runs after the delete, so the removed receipt no longer
                // counts. A is the invoice row and B is the sum of every remaining allocation of
                // type 'I' against it.
                Str = " select * from ( " + System.Environment.NewLine;
                Str = Str + " select * from reference where R_Id = @RefId and R_Type = 'I' ) A " + System.Environment.NewLine;
                Str = Str + " left join  " + System.Environment.NewLine;
                // This sum has no group by, so it always yields one row. When nothing is left
                // allocated, its sum and R_RefId are NULL, the join fails, and RcvdAmt comes back
                // as DBNull.
                Str = Str + " (select sum(R_Amt) RcvdAmt,R_RefId from reference where R_RefType = 'I' and R_RefId = @RefId) B " + System.Environment.NewLine;
                Str = Str + " on A.R_Id = B.R_RefId; " + System.Environment.NewLine;
                MySqlCommand cmd = new MySqlCommand (Str , cn);
                cmd.Parameters.AddWithValue("@RefId", RefId);
                MySqlDataReader dr = cmd.ExecuteReader();
                // Cleared starts at 'F' and becomes 'T' only when the allocated sum covers the
                // invoice amount. If no invoice row of that id exists, the loop never runs and the
                // update below changes zero rows.
                string Cleared = "F";
                while (dr.Read())
                {
                    double Amt = Convert.ToDouble(dr["R_Amt"].ToString());
                    double RcvdAmt = 0;
                    // DBNull.ToString() gives an empty string, so a missing sum is treated as 0
                    // received.
                    if (dr["RcvdAmt"] != null && dr["RcvdAmt"].ToString() != "")
                    {
                        RcvdAmt = Convert.ToDouble(dr["RcvdAmt"].ToString());
                    }
                    // Example: invoice R_Amt 1000 with 600 and 400 still allocated gives RcvdAmt
                    // 1000, so 1000 >= 1000 sets 'T'; with only 600 left, it stays 'F'.
                    if (RcvdAmt >= Amt)
                    {
                        Cleared = "T";
                    }
                }
                

                cn = Program.MyCmp2.ConnectForReader(1);
                // Cleared is only ever "T" or "F", so concatenating it adds no other text to the
                // statement; the invoice is still matched by the @RefId parameter and type 'I'.
                Str = "update Reference set R_Clear = '" + Cleared + "' where R_Id = @RefId  and R_Type = 'I' ;";
                cmd = new MySqlCommand(Str, cn);
                cmd.Parameters.AddWithValue("@RefId", RefId);
                cmd.ExecuteNonQuery();
            }

            MessageBox.Show("Done");
        }
        /// <summary>
        /// Payment mirror of Set_Process_Rcpt: it deletes 'PYMT' allocations against purchase bills
        /// ('P') of a different account, then recomputes each bill's R_Clear from the remaining
        /// allocations of type 'P'.
        /// </summary>
        public void Set_Process_Pymt()
        {

            string Str = " select R.R_Id,R.R_RefId,R.R_No,R.R_Date,R.R_AccId,R.R_Amt,AM1.AM_AccName, " + System.Environment.NewLine;
            Str = Str + " I.R_Id Rid,I.R_No,I.R_Date,I.R_AccId,AM2.AM_AccName " + System.Environment.NewLine;
            Str = Str + " from reference R,reference I,account_master AM1,account_master AM2 " + System.Environment.NewLine;
            Str = Str + " where R.R_Type= 'PYMT' and R.R_RefType = 'P'  and I.R_Type = 'P' " + System.Environment.NewLine;
            Str = Str + " and AM1.AM_AccId = R.R_AccId and AM2.AM_AccId = I.R_AccId " + System.Environment.NewLine;
            Str = Str + " and R.R_RefId =I.R_Id and R.R_RefType = I.R_Type  " + System.Environment.NewLine;
            Str = Str + "  and R.R_AccId != I.R_AccId order by R.R_Id " + System.Environment.NewLine;

            cn = Program.MyCmp2.ConnectForReader(0);
            MySqlDataAdapter adapt = new MySqlDataAdapter(Str, cn);
            DataTable dt = new DataTable();
            adapt.Fill(dt);

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string RefId = "";
                string VchId = "";
                string VchPref = "PYMT";

                // RefId is the purchase bill and VchId is the payment voucher whose allocation
                // against it is removed.
                RefId = dt.Rows[i]["R_RefId"].ToString();
                VchId = dt.Rows[i]["R_Id"].ToString();

                cn = Program.MyCmp2.ConnectForReader(1);
                Str = "delete from reference_transaction where R_RefId = @RefId and R_Id = @VchId" +
                    " and R_Type = '" + VchPref + "' and R_RefType = 'P' ;"
                    + " delete from reference where R_RefId = @RefId and R_Id = @VchId" +
                     " and R_Type = '" + VchPref + "' and R_RefType = 'P' ;";
                MySqlCommand cmd1 = new MySqlCommand(Str, cn);
                cmd1.Parameters.AddWithValue("@RefId", RefId);
                cmd1.Parameters.AddWithValue("@VchId", VchId);
                cmd1.ExecuteNonQuery();

                Str = " select * from ( " + System.Environment.NewLine;
                Str = Str + " select * from reference where R_Id = @RefId and R_Type = 'P' ) A " + System.Environment.NewLine;
                Str = Str + " left join  " + System.Environment.NewLine;
                // As in the receipt routine, the ungrouped sum returns one NULL row when nothing
                // remains, which the join turns into an empty RcvdAmt and the code reads as 0.
                Str = Str + " (select sum(R_Amt) RcvdAmt,R_RefId from reference where R_RefType = 'P' and R_RefId = @RefId) B " + System.Environment.NewLine;
                Str = Str + " on A.R_Id = B.R_RefId; " + System.Environment.NewLine;
                MySqlCommand cmd = new MySqlCommand(Str, cn);
                cmd.Parameters.AddWithValue("@RefId", RefId);
                MySqlDataReader dr = cmd.ExecuteReader();
                string Cleared = "F";
                while (dr.Read())
                {
                    double Amt = Convert.ToDouble(dr["R_Amt"].ToString());
                    double RcvdAmt = 0;
                    if (dr["RcvdAmt"] != null && dr["RcvdAmt"].ToString() != "")
                    {
                        RcvdAmt = Convert.ToDouble(dr["RcvdAmt"].ToString());
                    }
                    // Example: bill 2500 with 2500 still paid against it sets 'T'; with 2000 paid,
                    // it stays 'F'.
                    if (RcvdAmt >= Amt)
                    {
                        Cleared = "T";
                    }
                }


                cn = Program.MyCmp2.ConnectForReader(1);
                // This writes back to the purchase bill (type 'P') named by RefId, using the flag
                // worked out from the sum above.
                Str = "update Reference set R_Clear = '" + Cleared + "' where R_Id = @RefId  and R_Type = 'P' ;";
                cmd = new MySqlCommand(Str, cn);
                cmd.Parameters.AddWithValue("@RefId", RefId);
                cmd.ExecuteNonQuery();
            }

            MessageBox.Show("Done");
        }
        /// <summary>
        /// Finds sales-return reference rows with no invoice_master row of suffix or prefix 'SR' having the
        /// same id and customer. isnull(IM_Id) keeps only the unmatched rows of the left join.
        /// </summary>
        public void Set_Process_SR()
        {
            string Str = " select * from ( select * from reference where R_Type = 'SR' ) A left join" + System.Environment.NewLine;
            Str = Str + " (select * from invoice_master where IM_Suffix = 'SR' or IM_Prefix = 'SR' ) B on A.R_Id = B.IM_Id and A.R_AccId = B.IM_CustId " + System.Environment.NewLine;
            Str = Str + " where isnull(IM_Id) " + System.Environment.NewLine;

            cn = Program.MyCmp2.ConnectForReader(0);
            MySqlDataAdapter adapt = new MySqlDataAdapter(Str, cn);
            DataTable dt = new DataTable();
            adapt.Fill(dt);

            // Each unmatched 'SR' row is handled like a receipt: its allocation is deleted under
            // R_RefType 'I', and the invoice named by its R_RefId is re-evaluated.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string RefId = "";
                string VchId = "";
                string VchPref = "SR";

                // R_RefId here is the invoice the sales return was allocated to, and R_Id is the
                // return's own id used in the delete.
                RefId = dt.Rows[i]["R_RefId"].ToString();
                VchId = dt.Rows[i]["R_Id"].ToString();

                cn = Program.MyCmp2.ConnectForReader(1);
                // The delete is limited to R_Type 'SR' with R_RefType 'I', so other allocations of
                // the same invoice stay in place and count in the sum below.
                Str = "delete from reference_transaction where R_RefId = @RefId and R_Id = @VchId" +
                    " and R_Type = '" + VchPref + "' and R_RefType = 'I' ;"
                    + " delete from reference where R_RefId = @RefId and R_Id = @VchId" +
                     " and R_Type = '" + VchPref + "' and R_RefType = 'I' ;";
                MySqlCommand cmd1 = new MySqlCommand(Str, cn);
                cmd1.Parameters.AddWithValue("@RefId", RefId);
                cmd1.Parameters.AddWithValue("@VchId", VchId);
                cmd1.ExecuteNonQuery();

                // The sum of remaining type 'I' allocations includes receipts and any other
                // returns against the invoice, so the invoice is marked 'T' when all of them
                // together reach its R_Amt.
                Str = " select * from ( " + System.Environment.NewLine;
                Str = Str + " select * from reference where R_Id = @RefId and R_Type = 'I' ) A " + System.Environment.NewLine;
                Str = Str + " left join  " + System.Environment.NewLine;
                Str = Str + " (select sum(R_Amt) RcvdAmt,R_RefId from reference where R_RefType = 'I' and R_RefId = @RefId) B " + System.Environment.NewLine;
                Str = Str + " on A.R_Id = B.R_RefId; " + System.Environment.NewLine;
                MySqlCommand cmd = new MySqlCommand(Str, cn);
                cmd.Parameters.AddWithValue("@RefId", RefId);
                MySqlDataReader dr = cmd.ExecuteReader();
                string Cleared = "F";
                while (dr.Read())
                {
                    double Amt = Convert.ToDouble(dr["R_Amt"].ToString());
                    double RcvdAmt = 0;
                    if (dr["RcvdAmt"] != null && dr["RcvdAmt"].ToString() != "")
                    {
                        RcvdAmt = Convert.ToDouble(dr["RcvdAmt"].ToString());
                    }
                    if (RcvdAmt >= Amt)
                    {
                        Cleared = "T";
                    }
                }


                cn = Program.MyCmp2.ConnectForReader(1);
                // The flag is written to the invoice row of type 'I', not to the deleted return.
                Str = "update Reference set R_Clear = '" + Cleared + "' where R_Id = @RefId  and R_Type = 'I' ;";
                cmd = new MySqlCommand(Str, cn);
                cmd.Parameters.AddWithValue("@RefId", RefId);
                cmd.ExecuteNonQuery();
            }

            MessageBox.Show("Done");
        }
        /// <summary>
        /// For each 'PR' reference row with no matching purchase_master return, it deletes its
        /// allocation under R_RefType 'P', then recomputes R_Clear on the purchase bill it pointed
        /// at.
        /// </summary>
        public void Set_Process_PR()
        {
            // The listing is identical to FillGV_PR, so what the grid showed is what gets deleted,
            // as long as the data has not changed in between.
            string Str = " select * from ( select * from reference where R_Type = 'PR' ) A left join" + System.Environment.NewLine;
            Str = Str + " (select * from purchase_master where IM_Prefix = 'PR' ) B on A.R_Id = B.IM_Id and A.R_AccId = B.IM_CustId " + System.Environment.NewLine;
            Str = Str + " where isnull(IM_Id) " + System.Environment.NewLine;

            cn = Program.MyCmp2.ConnectForReader(0);
            MySqlDataAdapter adapt = new MySqlDataAdapter(Str, cn);
            DataTable dt = new DataTable();
            adapt.Fill(dt);

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string RefId = "";
                string VchId = "";
                string VchPref = "PR";

                RefId = dt.Rows[i]["R_RefId"].ToString();
                VchId = dt.Rows[i]["R_Id"].ToString();

                cn = Program.MyCmp2.ConnectForReader(1);
                // The delete is limited to type 'PR' against 'P' and to this exact bill and
                // voucher pair, so a return allocated to several bills loses only this one
                // allocation on each pass of the loop.
                Str = "delete from reference_transaction where R_RefId = @RefId and R_Id = @VchId" +
                    " and R_Type = '" + VchPref + "' and R_RefType = 'P' ;"
                    + " delete from reference where R_RefId = @RefId and R_Id = @VchId" +
                     " and R_Type = '" + VchPref + "' and R_RefType = 'P' ;";
                MySqlCommand cmd1 = new MySqlCommand(Str, cn);
                cmd1.Parameters.AddWithValue("@RefId", RefId);
                cmd1.Parameters.AddWithValue("@VchId", VchId);
                cmd1.ExecuteNonQuery();

                Str = " select * from ( " + System.Environment.NewLine;
                Str = Str + " select * from reference where R_Id = @RefId and R_Type = 'P' ) A " + System.Environment.NewLine;
                Str = Str + " left join  " + System.Environment.NewLine;
                // The remaining 'P' allocations include payments and other returns against the
                // same bill; an empty result leaves RcvdAmt at 0 and the flag at 'F'.
                Str = Str + " (select sum(R_Amt) RcvdAmt,R_RefId from reference where R_RefType = 'P' and R_RefId = @RefId) B " + System.Environment.NewLine;
                Str = Str + " on A.R_Id = B.R_RefId; " + System.Environment.NewLine;
                MySqlCommand cmd = new MySqlCommand(Str, cn);
                cmd.Parameters.AddWithValue("@RefId", RefId);
                MySqlDataReader dr = cmd.ExecuteReader();
                string Cleared = "F";
                while (dr.Read())
                {
                    double Amt = Convert.ToDouble(dr["R_Amt"].ToString());
                    double RcvdAmt = 0;
                    if (dr["RcvdAmt"] != null && dr["RcvdAmt"].ToString() != "")
                    {
                        RcvdAmt = Convert.ToDouble(dr["RcvdAmt"].ToString());
                    }
                    if (RcvdAmt >= Amt)
                    {
                        Cleared = "T";
                    }
                }


                cn = Program.MyCmp2.ConnectForReader(1);
                // Example: bill 800 with 300 still allocated after the delete gives 'F', which
                // sets the bill back to not cleared.
                Str = "update Reference set R_Clear = '" + Cleared + "' where R_Id = @RefId  and R_Type = 'P' ;";
                cmd = new MySqlCommand(Str, cn);
                cmd.Parameters.AddWithValue("@RefId", RefId);
                cmd.ExecuteNonQuery();
            }

            MessageBox.Show("Done");
        }
        #endregion

        private void cmbSubGroup_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// For each year in cmbYear, it calls Clear_Bill and then UnClear_Bill for every bill type;
        /// an exception stops the whole run and leaves earlier years already updated.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < cmbYear.Items.Count; i++)
                {
                    string Year = cmbYear.Items[i].ToString();

                    // Agency companies are processed month by month for types 'IC' and 'IS':
                    // months 1 to 12 give 24 Clear_Bill calls and 24 UnClear_Bill calls per year.
                    if (Program.CmpType == "Agency")
                    {
                        // j + 1 turns the 0-based loop counter into a calendar month from 1 to 12,
                        // which Clear_Bill uses to filter month(R_Date).
                        for (int j = 0; j < 12; j++)
                        {
                            Clear_Bill("IC", Year, j + 1);
                            UnClear_Bill("IC", Year, j + 1);
                        }
                        for (int j = 0; j < 12; j++)
                        {
                            Clear_Bill("IS", Year, j + 1);
                            UnClear_Bill("IS", Year, j + 1);
                        }
                    }
                    else
                    {
                        // Other companies pass Month 0, which Clear_Bill reads as the whole year,
                        // for invoices 'I', purchases 'P' and the 'IO' and 'PO' types.
                        Clear_Bill("I", Year, 0);
                        UnClear_Bill("I", Year, 0);

                        Clear_Bill("P", Year, 0);
                        UnClear_Bill("P", Year, 0);


                        Clear_Bill("IO", Year, 0);
                        UnClear_Bill("IO", Year, 0);

                        Clear_Bill("PO", Year, 0);
                        UnClear_Bill("PO", Year, 0);
                    }
                   
                   
                }
                MessageBox.Show("Done");
                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            
        }

        /// <summary>
        /// Sets R_Clear to 'T' on every bill of type Prefix for year Year that is still 'F' and
        /// whose allocations add up to at least its amount. Month 0 or below covers the whole year;
        /// 1 to 12 limits it to that month of R_Date.
        /// </summary>
        public void Clear_Bill(string Prefix,string Year,int Month)
        {
            cn = Program.MyCmp2.ConnectForReader(1);
            string Str = "";
            DataTable dt = new DataTable();
            Str = Str + "  select * from( " + System.Environment.NewLine;
            Str = Str + "  select R_Id,R_Type,R_Amt,R_Clear from reference where R_Clear = 'F'" + System.Environment.NewLine;
            if (Month > 0)
            {
                // Month is an int, so it is concatenated directly; for Month 3, this adds "and
                // month(R_Date) = 3".
                Str = Str + "  and month(R_Date) = " + Month + System.Environment.NewLine;
            }
            Str = Str + "  and R_Type = @Prefix and R_Year = @Year ) A" + System.Environment.NewLine;
            Str = Str + "  left join" + System.Environment.NewLine;
            // B sums allocations per referenced bill and type across all years, because it filters
            // only on R_RefType. A bill of one year therefore counts allocations dated in any
            // year.
            Str = Str + "  (select sum(R_Amt) RcvdAMt,R_RefType RefType,R_RefId RefId" + System.Environment.NewLine;
            Str = Str + "  from reference where R_RefType = @Prefix group by R_RefId,R_RefType ) B" + System.Environment.NewLine;
            Str = Str + "  on A.R_Id = B.RefId  and A.R_Type = B.RefType " + System.Environment.NewLine;
            // A bill with no allocations gets NULL in B, and a comparison with NULL is not true,
            // so it is left out. Example: amount 1000 with allocations 700 and 300 gives 1000 <=
            // 1000 and is selected.
            Str = Str + "  where A.R_Amt <= B.RcvdAMt " + System.Environment.NewLine;
            MySqlDataAdapter adapt = new MySqlDataAdapter(Str, cn);
            adapt.SelectCommand.Parameters.AddWithValue("@Prefix", Prefix);
            adapt.SelectCommand.Parameters.AddWithValue("@Year", Year);
            adapt.Fill(dt);

            for (int i=0; i < dt.Rows.Count; i++)
            {
                // Each qualifying bill is updated in its own command; @RId binds one id value, so
                // the in() list holds a single id on each pass.
                Str = "  UPDATE reference SET R_Clear = 'T' where R_Id in(@RId)   and R_Type = @Prefix ;";
                MySqlCommand cmd = new MySqlCommand(Str, cn);
                cmd.Parameters.AddWithValue("@RId", dt.Rows[i]["R_Id"].ToString());
                cmd.Parameters.AddWithValue("@Prefix", Prefix);
                cmd.ExecuteNonQuery();
            }
        }
    }
}
