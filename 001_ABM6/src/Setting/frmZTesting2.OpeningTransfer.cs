/*
 * Fills the year combo from a company's INI settings and copies a year's closing balances into
 * account openings. The selected row of cmbMaterCmp supplies the company code or database name.
 * Fill_ComboYear also sets Program.StartDate and Program.EndDate from the listed years. button30
 * runs one transfer routine, chosen by which checkbox is ticked.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using ABM6_Account;

using System.Web;
using System.Web.Script.Serialization;
using ClassLibrary1;
namespace ABM_6.Setting
{
    public partial class frmZTesting2 : Form
    {
        public void Fill_ComboYear()
        {
            DataRowView dr = (DataRowView)cmbMaterCmp.SelectedItem;
            DataRow dsrow1 = dr.Row;
            string CmpCode = dsrow1["CmpCode"].ToString();

            // The company INI path is the DBPath value from Weldano.InI, then a folder named by
            // the company code, then that code plus ".ini".
            string INIPath = Application.StartupPath + "\\" + "Weldano.InI";
            INIPath = ClassLibrary1.INIAccess.INIRead(INIPath, "Local", "DBPath", "");

            INIPath = INIPath + CmpCode + @"\" + CmpCode + ".ini";

            int Min = 1;


            // Common/Year gives how many YearN keys to read, defaulting to 1.
            Min = System.Convert.ToInt32(ClassLibrary1.INIAccess.INIRead(INIPath, "Common", "Year", "1"));

            cmbYear.Items.Clear();

            string FinalYear = "";
            for (int i = 0; i < Min; i++)
            {
                FinalYear = ClassLibrary1.INIAccess.INIRead(INIPath, "Common", "Year" + (i + 1).ToString(), "");
                cmbYear.Items.Add(new Weldano.AmisysItem(FinalYear, 0));
                if (i == 0)
                {

                    // Only the first listed year sets the start date, from its first four
                    // characters; for example "2022-2023" gives 01-04-2022.
                    Program.StartDate = System.Convert.ToDateTime("01-04-" + FinalYear.Substring(0, 4).ToString());
                }
            }

            // FinalYear holds the last year read, so characters 5 to 8 of "2022-2023" give an end
            // date of 31-03-2023.
            Program.EndDate = System.Convert.ToDateTime("31-03-" + FinalYear.Substring(5, 4).ToString());

            cmbYear.Text = cmbYear.Items[0].ToString();
        }

        private void button29_Click(object sender, EventArgs e)
        {
            DataRowView dr = (DataRowView)cmbMaterCmp.SelectedItem;
            DataRow dsrow1 = dr.Row;
            string CmpDbName = dsrow1["DBName"].ToString();
     
            List<ABM6_reference.referenceM> oldlist = new List<ABM6_reference.referenceM>();
            string Cmd = " select * from  account_balance where ab_Year = @Year  ; ";

            // Balances are read from the selected company's database, but the updates below go
            // through the connection from Program.MyCmp2.ConnectForReader(0).
            MySqlConnection con = objCmp.ConnectForNewConnection(CmpDbName);

            MySqlDataAdapter da = new MySqlDataAdapter(Cmd, con);
            da.SelectCommand.Parameters.AddWithValue("@Year", cmbYear.Text);
            DataTable dt = new DataTable();
            // The timeout is 720 seconds.
            da.SelectCommand.CommandTimeout = 120 * 6;
            da.Fill(dt);

            con.Close();

            // Each balance row sets the opening amount and sign of the account with the matching
            // AM_AccId.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Cmd = " update Account_Master Set AM_Opening  =  @Closing ,AM_OpeningSign =  @ClosingSign   where AM_AccId = @AccId; " + Environment.NewLine + "";

                MySqlCommand cmd = new MySqlCommand(Cmd, Program.MyCmp2.ConnectForReader(0));
                cmd.Parameters.AddWithValue("@Closing", dt.Rows[i]["AB_Closing"]);
                cmd.Parameters.AddWithValue("@ClosingSign", dt.Rows[i]["AB_ClosingSign"].ToString());
                cmd.Parameters.AddWithValue("@AccId", dt.Rows[i]["AB_AccId"].ToString());
                cmd.ExecuteNonQuery();
            }

            MessageBox.Show("Done");


        }

        private void button30_Click(object sender, EventArgs e)
        {
            // Only the first ticked box in this order runs; if none is ticked, nothing happens.
            if (chkRateList.Checked)
            {
                AccTransfer1();
            }
            else if (chkOnlyAgent.Checked)
            {
                AccAgentTransfer();
            }
            else if (chkOnlyDisc.Checked)
            {
                AccDiscTransfer();
            }
            else if (chkSelectAll.Checked)
            {
                AccOpeningTransfer();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
