/*
 * Lists every menu of m_menumaster in a grid with a tick for its M_Visible flag, and Save writes
 * the ticks back by M_Id as 'T' or 'F'. Load applies the theme and the user's rights before it
 * fills the grid. An error in Load or Save is shown in a message box and written to the exception
 * log.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Weldano;

namespace ABM_6.Forms.Utilites
{
    /// <summary>
    /// Menu Visible: every menu of m_menumaster with its M_Visible flag as a tick; Save writes the
    /// ticks back ('T' shown, 'F' hidden), which the main window applies to its menus when it
    /// opens (mdi1ABM6.MenuVisible).
    /// </summary>
    public partial class frmMenuVisible : Form
    {
        /// <summary>
        /// Holds the error text built in the catch blocks. It is shown and logged, so it reads like
        /// "Err ~ frmMenuVisible ~  btnSave_Click()  :   message Source : source".
        /// </summary>
        private string LogMessage;

        public frmMenuVisible()
        {
            InitializeComponent();
        }

        private void frmMenuVisible_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = btnCancel;
                FillGV();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void FillGV()
        {
            DataTable dt = new DataTable();
            // Ordering by M_Id keeps the grid rows in the same order each time the form opens.
            MySqlDataAdapter da = new MySqlDataAdapter("select M_Id, M_Name, M_Remarks, M_Visible from m_menumaster order by M_Id", Program.MyCmp2.ConnectForReader(0));
            da.Fill(dt);
            // Clearing the rows first means a second call replaces the list rather than adding to
            // it.
            dgMenu.Rows.Clear();
            // Only the exact stored value "T" becomes a tick. Any other value, such as "F", "t" or
            // an empty string, shows unticked and is saved back as 'F'.
            foreach (DataRow dr in dt.Rows)
                dgMenu.Rows.Add(dr["M_Id"].ToString(), dr["M_Name"].ToString(), dr["M_Remarks"].ToString(), dr["M_Visible"].ToString() == "T");
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                MySqlConnection cn = Program.MyCmp2.ConnectForReader(0);
                foreach (DataGridViewRow row in dgMenu.Rows)
                {
                    MySqlCommand cmd = new MySqlCommand("update m_menumaster set M_Visible = @Visible where M_Id = @Id", cn);
                    // A cell whose value was never set counts as unticked and is saved as 'F';
                    // true is saved as 'T'.
                    cmd.Parameters.AddWithValue("@Visible", row.Cells["MenuVisible"].Value != null && Convert.ToBoolean(row.Cells["MenuVisible"].Value) ? "T" : "F");
                    // The hidden MenuId column holds M_Id as text from FillGV, so it is parsed
                    // back to a number for the where clause.
                    cmd.Parameters.AddWithValue("@Id", long.Parse(row.Cells["MenuId"].Value.ToString()));
                    cmd.ExecuteNonQuery();
                }
                MessageBox.Show("Menus Saved...", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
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
