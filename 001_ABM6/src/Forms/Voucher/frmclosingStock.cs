using System;
using System.Reflection;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace ABM_6.Forms.Voucher
{
    /// <summary>
    /// The closing stock of the current year: the amount of the stock-in-hand account
    /// (Program.oGlobal.StockInHand) that the trading account, the profit and loss account and the
    /// balance sheet read back as the closing stock. Save writes it on the account and on the
    /// account's balance row of the current year. DirectFlag "T" (opened from the trading account)
    /// closes the form after the save.
    /// </summary>
    public partial class frmclosingStock : Form
    {
        public string DirectFlag = "";

        string LogMessage = "";
        ABM6_Reports.DataLayer.LedgerDL ObjLedgerDL = new ABM6_Reports.DataLayer.LedgerDL(Program.MyCmp2, Program.oGlobal);

        public frmclosingStock()
        {
            InitializeComponent();
        }

        private void frmclosingStock_Load(object sender, EventArgs e)
        {
            try
            {
                Weldano.AmiTheme2016.ApplyTheme(this);
                this.CancelButton = btnCancel;
                lblYear.Text = "Closing Stock : " + Program.CurrentYear;
                double Closing = 0;
                string OpSign = "", ClSign = "";
                ObjLedgerDL.GetOpeningClosingStock(ref Closing, ref OpSign, ref ClSign, Program.CurrentYear);
                txtClosingStock.Text = Math.Round(Closing, 2).ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                double Amount;
                if (!double.TryParse(txtClosingStock.Text, out Amount))
                {
                    MessageBox.Show("Enter Closing Stock Amount");
                    txtClosingStock.Focus();
                    return;
                }
                long AccId = Program.oGlobal.StockInHand;
                ObjLedgerDL.Update_Closing_Stock(AccId, Amount);
                // The year's balance row is made first when the account has none yet.
                ABM6_Account.UpdateOP.UpdateopeningClosingStock(AccId, Program.MyCmp2, Program.oGlobal, new LorraTor.AmiDataDL(Program.MyCmp2, Program.oGlobal));
                MySqlCommand cmd = new MySqlCommand("update account_balance set AB_Closing = @Closing, AB_ClosingSign = 'D' where AB_AccId = @AccId and AB_Year = @Year", Program.MyCmp2.ConnectForReader(2));
                cmd.Parameters.AddWithValue("@Closing", Amount);
                cmd.Parameters.AddWithValue("@AccId", AccId);
                cmd.Parameters.AddWithValue("@Year", Program.CurrentYear);
                cmd.ExecuteNonQuery();
                MessageBox.Show("Closing Stock Updated");
                if (DirectFlag == "T")
                {
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
