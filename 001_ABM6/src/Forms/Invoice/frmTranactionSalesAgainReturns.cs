using System;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace ABM_6.Forms.Invoice
{
    /// <summary>
    /// Shows the item lines (rows of TableName) of the returns made against one bill: the returns
    /// whose reference rows of type ListName ("SR") point at the bill Id (R_RefId), as
    /// InvoiceDL.Update_salesReturnAmountIn_invoice_master sums them into the bill's IM_GRAmt. The
    /// invoice lists open it from a bill whose return amount is above 0, with the bill's number,
    /// date, party and amount for the header.
    /// </summary>
    public partial class frmTranactionSalesAgainReturns : System.Windows.Forms.Form
    {
        public long Id;
        public string InvoiceNum = "";
        public DateTime InvDate;
        public string AccName = "";
        public string Amt = "";
        public string ListName = "SR";
        public string TableName = "invoice_transaction";
        public string SectionName = "";
        string LogMessage;

        public frmTranactionSalesAgainReturns()
        {
            InitializeComponent();
        }

        private void frmTranactionSalesAgainReturns_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                this.CancelButton = btnCancel;
                lblInvoiceNo.Text = "No : " + InvoiceNum;
                lblDate.Text = "Date : " + InvDate.ToString("dd/MM/yyyy");
                lblAccName.Text = AccName;
                lblAmt.Text = "Amount : " + Amt;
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
        /// Reads the lines of the returns against the bill, return by return, into the grid.
        /// </summary>
        public void Fill_GridView()
        {
            MySqlConnection cn = Program.MyCmp2.ConnectForReader(0);
            string sSQL = "select T.* from " + TableName + " T where T.IT_Id in (select R_Id from reference where R_RefId = @Id and R_Type = @Type) order by T.IT_Id, T.IT_SrNo";
            MySqlDataAdapter dataAdapter = new MySqlDataAdapter(sSQL, cn);
            dataAdapter.SelectCommand.Parameters.AddWithValue("@Id", Id);
            dataAdapter.SelectCommand.Parameters.AddWithValue("@Type", ListName);
            DataTable myTable = new DataTable();
            dataAdapter.Fill(myTable);
            dataGridView1.DataSource = myTable;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
