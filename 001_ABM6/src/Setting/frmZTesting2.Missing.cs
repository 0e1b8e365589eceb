using System;
using System.Data.OleDb;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using LorraTor;
using Weldano;

namespace ABM_6.Setting
{
    /// <summary>
    /// The fields the transfer pieces share and the handlers that the designer (frmZTesting2.Layout.cs)
    /// wires and no piece holds. Where the work of a button is in the repo under another name (a
    /// data layer transfer, AccTransfer, the orphan clean-ups that frmBugList keeps as copies of
    /// this screen's button5 / button6) the handler runs it; the steps of the other transfers are
    /// not in this program's source, so their buttons say so and run nothing.
    /// </summary>
    public partial class frmZTesting2 : Form
    {
        LorraTor.Company objCmp = Program.MyCmp2;
        AmiDataDL ObjAmiDL;
        IxveRix.DataLayer.OrderDL ObjOrderDL = new IxveRix.DataLayer.OrderDL(Program.MyCmp2, Program.oGlobal);
        ABM6_Invoice.DataLayer.PurchaseDL ObjPurchaseDL = new ABM6_Invoice.DataLayer.PurchaseDL(Program.MyCmp2, Program.oGlobal);
        // cn: the company database; cn1: the ABM5 Access file (Jet OLE DB).
        MySqlConnection cn;
        OleDbConnection cn1;
        // AccessDBName: the Access file name typed in txtAccessDbNameNew (under ABM5_DataTransfer);
        // strName: the table suffix taken from it; ConnectionString1: the Jet connection string.
        string AccessDBName = "";
        string strName = "";
        string ConnectionString1 = "";

        private void frmZTesting2_Load(object sender, EventArgs e)
        {
            AmiTheme2016.ApplyTheme(this);
            this.CancelButton = this.btnCancel;
            objCmp = Program.MyCmp2;
            ObjAmiDL = new AmiDataDL(Program.MyCmp2, Program.oGlobal);
        }

        private void frmZTesting2_Activated(object sender, EventArgs e)
        {
            AmiTheme2016.ApplyTheme(this);
            this.CancelButton = this.btnCancel;
        }

        private void frmZTesting2_KeyDown(object sender, KeyEventArgs e)
        {
            // Esc closes the screen through its CancelButton (set in Load).
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        void Transfer_NotInBuild(string Transfer)
        {
            MessageBox.Show(Transfer + ": the steps of this transfer are not in this build.");
        }

        private void btnReceipt_Click(object sender, EventArgs e)
        {
            Transfer_NotInBuild("Receipt");
        }

        private void btnTDS_Click(object sender, EventArgs e)
        {
            Transfer_NotInBuild("TDS");
        }

        private void btnJV_Click(object sender, EventArgs e)
        {
            Transfer_NotInBuild("Journal");
        }

        private void btnDN_Click(object sender, EventArgs e)
        {
            Transfer_NotInBuild("Debit Note");
        }

        private void btnCN_Click(object sender, EventArgs e)
        {
            Transfer_NotInBuild("Credit Note");
        }

        private void btnContra_Click(object sender, EventArgs e)
        {
            Transfer_NotInBuild("Contra");
        }

        private void btnIncome_Click(object sender, EventArgs e)
        {
            Transfer_NotInBuild("Income");
        }

        private void btnExpense_Click(object sender, EventArgs e)
        {
            Transfer_NotInBuild("Expense");
        }

        private void btnreference_Click(object sender, EventArgs e)
        {
            Transfer_NotInBuild("referenceR");
        }

        private void btnReferenceP_Click(object sender, EventArgs e)
        {
            Transfer_NotInBuild("referenceP");
        }

        private void btnReferenceRT_Click(object sender, EventArgs e)
        {
            Transfer_NotInBuild("referenceT (Receipt)");
        }

        private void btnReferencePT_Click(object sender, EventArgs e)
        {
            Transfer_NotInBuild("referenceT (Payment)");
        }

        private void btnreferenceTransfer_Click(object sender, EventArgs e)
        {
            Transfer_NotInBuild("OPreference");
        }

        private void btnOpeningFlag_Click(object sender, EventArgs e)
        {
            Transfer_NotInBuild("UpdateOpening");
        }

        private void btnEVRARAAcc_Click(object sender, EventArgs e)
        {
            Transfer_NotInBuild("Account FillGroup");
        }

        private void btnDatabaseItem_Click(object sender, EventArgs e)
        {
            Transfer_NotInBuild("Item FillGroup");
        }

        private void btnItemTransfer_Click(object sender, EventArgs e)
        {
            Transfer_NotInBuild("Item Tranfer");
        }

        private void btnEVRARAItemTransfer_Click(object sender, EventArgs e)
        {
            Transfer_NotInBuild("RateList Tranfer");
        }

        /// <summary>
        /// The EVRARA "Account Tranfer" button: AccTransfer (its messages name btnEVRARAAccTransfer).
        /// </summary>
        private void btnEVRARAAccTransfer_Click(object sender, EventArgs e)
        {
            AccTransfer();
        }

        private void btnAgencyInvoicereference_Click(object sender, EventArgs e)
        {
            Program.ObjInvoiceDL.TransferAgencyInvoicereference();
        }

        private void btnAgencyVouchercher_Click(object sender, EventArgs e)
        {
            Program.ObjInvoiceDL.TransferAgencyInvoiceVoucher();
        }

        /// <summary>
        /// Rebuilds the purchase rows of stock_master from every purchase (an empty from-date means
        /// the whole table), as the purchase reference and voucher buttons beside it do.
        /// </summary>
        private void btnPurToStock_Click(object sender, EventArgs e)
        {
            ObjPurchaseDL.TransferPurchaseToStockMaster("", "");
        }

        /// <summary>
        /// "Account Detail": deletes the account_detail rows whose account id is not exactly once in
        /// account_master.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand("select * from  account_detail ", cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                int L = 0;
                while (dr.Read())
                {
                    Int64 NewAccId = Convert.ToInt64(dr["AD_ACCId"].ToString());

                    MySqlCommand cmd1 = new MySqlCommand("Select count(*) from account_master where AM_AccId = @AccId", objCmp.ConnectForReader(1));
                    cmd1.Parameters.AddWithValue("@AccId", NewAccId);
                    int CheckExist = int.Parse(cmd1.ExecuteScalar().ToString());
                    if (CheckExist != 1)
                    {
                        L++;
                        MySqlCommand cmd2 = new MySqlCommand("delete from  account_detail where Ad_AccId = @AccId", objCmp.ConnectForReader(2));
                        cmd2.Parameters.AddWithValue("@AccId", NewAccId);
                        cmd2.ExecuteNonQuery();
                    }
                }
                dr.Close();
                MessageBox.Show("Success........:" + L.ToString());
                button5.Enabled = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~ frmZTesting ~ button5_Click" + ex.Message);
            }
        }

        /// <summary>
        /// "Accout_master": deletes the account_master rows (and their account_balance rows) whose
        /// account has not exactly one account_detail row, showing each id it deletes.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand("Select *  from account_master ", cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                int L = 0;
                while (dr.Read())
                {
                    Int64 NewAccId = Convert.ToInt64(dr["AM_AccId"].ToString());

                    MySqlCommand cmd1 = new MySqlCommand("Select count(*) from  account_detail where AD_AccId = @AccId", objCmp.ConnectForReader(1));
                    cmd1.Parameters.AddWithValue("@AccId", NewAccId);
                    int CheckExist = int.Parse(cmd1.ExecuteScalar().ToString());
                    if (CheckExist != 1)
                    {
                        L++;
                        MessageBox.Show(NewAccId.ToString());
                        MySqlCommand cmd2 = new MySqlCommand("delete from account_balance where Ab_AccId = @AccId; delete from account_master where AM_AccId = @AccId;", objCmp.ConnectForReader(2));
                        cmd2.Parameters.AddWithValue("@AccId", NewAccId);
                        cmd2.ExecuteNonQuery();
                    }
                }
                dr.Close();
                MessageBox.Show("Success........" + L.ToString());
                button6.Enabled = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~ frmZTesting ~ button6_Click" + ex.Message);
            }
        }

        /// <summary>
        /// The ABM-6 account id of an ABM-5 account (or agent) id, the same mapping the account
        /// transfer uses.
        /// </summary>
        public long Get_AgetnId(long RecID)
        {
            return Program.ObjAccountDL.GetId("A", RecID, "", Program.oGlobal.MacId);
        }

        /// <summary>
        /// "Only Agent": sets the agent of accounts already transferred from the ABM-5 group chosen
        /// in cmbEvraraAbm5Acc, from the Access file's AD_AgentId (ids of 0 or less are skipped).
        /// </summary>
        public void AccAgentTransfer()
        {
            int Count = 0;
            try
            {
                switch (MessageBox.Show("Are You sure Want transfer Agent ", "Account", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        long AbmId = ((Weldano.AmisysItem)cmbEvraraAbm5Acc.SelectedItem).Value;

                        AccessDBName = txtAccessDbNameNew.Text;
                        strName = AccessDBName.ToString();
                        int index = strName.IndexOf(".");
                        strName = strName.Substring(3, index - 3);
                        ConnectionString1 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + AppDomain.CurrentDomain.BaseDirectory + "ABM5_DataTransfer\\" + AccessDBName;
                        cn1 = new OleDbConnection(ConnectionString1);
                        cn1.Open();
                        string Table_M = "Acc_master" + strName;
                        string Table_D = "Acc_Details" + strName;

                        string Qry_Acc = "select * from " + Table_M + " M," + Table_D + " D where M.AM_AccId = D.AD_AccId and M.AM_GrpNo = ? and M.Am_AccID > 0  Order By M.Am_AccID";
                        OleDbCommand cmd = new OleDbCommand(Qry_Acc, cn1);
                        cmd.Parameters.AddWithValue("@GrpNo", AbmId);
                        OleDbDataReader Dr_Acc = cmd.ExecuteReader();

                        int RECCNT = 0;
                        while (Dr_Acc.Read())
                        {
                            long AgentRecId = 0;
                            long.TryParse(Dr_Acc["AD_AgentId"].ToString(), out AgentRecId);
                            if (AgentRecId > 0)
                            {
                                long RecID = Get_AgetnId(System.Convert.ToInt64(Dr_Acc["AD_AccId"].ToString()));
                                long AgentId = Get_AgetnId(AgentRecId);

                                cn = objCmp.ConnectForReader(0);
                                MySqlCommand cmd1 = new MySqlCommand("Update account_detail set AD_AgentId1 = @AgentId where AD_AccId = @AccId", cn);
                                cmd1.Parameters.AddWithValue("@AgentId", AgentId);
                                cmd1.Parameters.AddWithValue("@AccId", RecID);
                                cmd1.ExecuteNonQuery();

                                RECCNT++;
                                Count++;
                            }
                        }
                        MessageBox.Show("Count" + RECCNT);
                        Dr_Acc.Close();
                        cn1.Close();
                        break;
                    case DialogResult.No:
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("" + Count + "");
                MessageBox.Show("Err ~ frmZTesting ~ btnEVRARAAccTransfer: " + ex.Message + "Source: " + ex.Source);
                if (cn1 != null) cn1.Close();
            }
        }
    }
}
