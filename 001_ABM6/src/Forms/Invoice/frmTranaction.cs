/*
 * Displays the item lines of one entry. The caller sets the public fields and then shows the form.
 * The Load handler builds the header labels from those fields, then Fill_GridView reads the lines
 * and binds them to the read-only grid. Any exception while loading, including one from the query,
 * is shown in a message box and written to the exception log, and the grid is then left without
 * data.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace ABM_6.Forms.Invoice
{
    /// <summary>
    /// Shows the item lines (rows of TableName whose IT_Id is Id) of one invoice, challan, purchase
    /// or jobwork entry, under a header with the entry's number, date, party and amounts that the
    /// list screens hand over.
    /// </summary>
    public partial class frmTranaction : System.Windows.Forms.Form
    {
        /// <summary>
        /// Key matched against IT_Id; it must be set before the form is shown, because the query
        /// runs during Load.
        /// </summary>
        public long Id;
        public string InvoiceNum = "";
        public DateTime InvDate;
        public string AccName = "";
        public string AccName2 = "";
        public string Amt = "";
        public string RcvdAmt = "";
        public string PendingAmt = "";
        public string SrAmt = "";
        public string EntNo = "";
        public string TypeFlag = "";
        public string ListName = "";
        /// <summary>
        /// The table name is built into the SQL text rather than passed as a parameter, so it must
        /// hold a plain table name.
        /// </summary>
        public string TableName = "invoice_transaction";
        public string SectionName = "";
        string LogMessage;

        public frmTranaction()
        {
            InitializeComponent();
        }

        private void frmTranaction_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                this.CancelButton = btnCancel;
                // Optional parts are added only when not empty; for example InvoiceNum "12" with
                // EntNo "5" shows "No : 12 / 5", and with EntNo "" just "No : 12".
                lblInvoiceNo.Text = "No : " + InvoiceNum + (EntNo != "" ? " / " + EntNo : "");
                lblDate.Text = "Date : " + InvDate.ToString("dd/MM/yyyy");
                lblAccName.Text = AccName + (AccName2 != "" ? " / " + AccName2 : "");
                // Amounts are shown exactly as passed in; with Amt "1000" and only RcvdAmt "400"
                // set, the label reads "Amount : 1000   Received : 400".
                lblAmt.Text = "Amount : " + Amt
                    + (RcvdAmt != "" ? "   Received : " + RcvdAmt : "")
                    + (SrAmt != "" ? "   Return : " + SrAmt : "")
                    + (PendingAmt != "" ? "   Pending : " + PendingAmt : "");
                Fill_GridView();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads the lines of the entry in their serial order into the grid.
        /// </summary>
        public void Fill_GridView()
        {
            // Fill opens the connection itself if it is closed and returns it to its earlier
            // state.
            MySqlConnection cn = Program.MyCmp2.ConnectForReader(0);
            string sSQL = "select * from " + TableName + " where IT_Id = @Id order by IT_SrNo";
            MySqlDataAdapter dataAdapter = new MySqlDataAdapter(sSQL, cn);
            // Id goes in as a parameter; only the table name is part of the text.
            dataAdapter.SelectCommand.Parameters.AddWithValue("@Id", Id);
            DataTable myTable = new DataTable();
            dataAdapter.Fill(myTable);
            // The designer defines no columns, so the grid builds one column per table column.
            dataGridView1.DataSource = myTable;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
