/*
 * Loads one company_master row, chosen by Program.CmpId, into fourteen text boxes and writes the
 * boxes back with one parameterized UPDATE. The dicColumns map drives both directions, so a column
 * is added to the form by adding one entry there. Load applies the theme, makes Escape close the
 * form and fills the boxes. Save checks the name, builds the SET list from the same map and says
 * whether a row was updated. Load and Save show any exception and write it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Weldano;

namespace ABM_6.MDI
{
    /// <summary>
    /// Company Update: the details of the open company (its company_master row, Cmp_Id =
    /// Program.CmpId) shown for editing and saved back. Code and database stay as they are.
    /// </summary>
    public partial class frmcmpdetail : Form
    {
        /// <summary>
        /// Holds the text of the last caught exception, which is both shown and logged.
        /// </summary>
        private string LogMessage;
        // The company_master column each box edits.
        Dictionary<string, TextBox> dicColumns;

        public frmcmpdetail()
        {
            InitializeComponent();
            // This must run after InitializeComponent, because the text box fields are null before
            // it. Each key is used unchanged as a column name in the read and in the UPDATE text
            // and parameter names, so it must match a company_master column.
            dicColumns = new Dictionary<string, TextBox>
            {
                { "Cmp_Name", txtCmpName },
                { "CMP_Address1", txtAddress1 },
                { "Cmp_Address2", txtAddress2 },
                { "Cmp_Address3", txtAddress3 },
                { "Cmp_Area", txtArea },
                { "Cmp_City", txtCity },
                { "Cmp_Pin", txtPin },
                { "Cmp_State", txtState },
                { "Cmp_Country", txtCountry },
                { "Cmp_Phone_01", txtPhone },
                { "Cmp_Mobile1", txtMobile },
                { "Cmp_Email", txtEmail },
                { "Cmp_PanNo", txtPanNo },
                { "Cmp_TinNo", txtTinNo }
            };
        }

        private void frmcmpdetail_Load(object sender, EventArgs e)
        {
            try
            {
                AmiTheme2016.ApplyTheme(this);
                // With CancelButton set, Escape clicks btnCancel, which closes the form.
                this.CancelButton = btnCancel;
                Fill_ControlsWithData();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_ControlsWithData()
        {
            DataTable dt = new DataTable();
            MySqlDataAdapter da = new MySqlDataAdapter("select * from company_master where Cmp_Id = @Id", Program.MyCmp2.ConnectForReader(0));
            da.SelectCommand.Parameters.AddWithValue("@Id", Program.CmpId);
            da.Fill(dt);
            // When no row has this id, the boxes keep their designer text and no message is shown.
            if (dt.Rows.Count == 0)
                return;
            // Each column is read by name from the first row. A key the table lacks makes the
            // indexer throw, and the Load handler catches it. A DBNull value becomes an empty
            // string.
            foreach (KeyValuePair<string, TextBox> kv in dicColumns)
                kv.Value.Text = dt.Rows[0][kv.Key].ToString();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the name is required. Other boxes may be blank and are saved as empty
                // strings.
                if (txtCmpName.Text.Trim() == "")
                {
                    MessageBox.Show("Please enter Company Name...", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtCmpName.Focus();
                    return;
                }
                string strSql = "";
                MySqlCommand cmd = new MySqlCommand();
                foreach (KeyValuePair<string, TextBox> kv in dicColumns)
                {
                    // The first entry gives "Cmp_Name = @Cmp_Name". The second appends ",
                    // CMP_Address1 = @CMP_Address1". The empty check keeps a comma off the front.
                    strSql += (strSql == "" ? "" : ", ") + kv.Key + " = @" + kv.Key;
                    cmd.Parameters.AddWithValue("@" + kv.Key, kv.Value.Text);
                }
                cmd.CommandText = "update company_master set " + strSql + " where Cmp_Id = @Id";
                cmd.Parameters.AddWithValue("@Id", Program.CmpId);
                cmd.Connection = Program.MyCmp2.ConnectForReader(0);
                // A result of zero shows the not-found message and skips the success message.
                if (cmd.ExecuteNonQuery() == 0)
                {
                    MessageBox.Show("Company details not found...", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                MessageBox.Show("Company Updated...", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
