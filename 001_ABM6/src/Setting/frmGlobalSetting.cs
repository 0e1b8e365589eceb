/*
 * Edits the company's setting rows in a grid bound to a DataTable. Fill_Grid loads the table
 * through UserMasterDL and binds it. Save rewrites the whole setting table from the grid inside
 * one MySQL transaction. It then reloads the table with Fill_Grid and passes the reloaded table to
 * Program and Program.oGlobal. Grid edits, additions and deletions reach the database only through
 * Save.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ABM6_Item;
using MySql.Data.MySqlClient;
using Weldano;

namespace ABM_6.Setting
{
    /// <summary>
    /// The company's global settings: the rows of the setting table (S_Name, S_Keyword,
    /// S_Value) that Program.Set_Company reads into Program.oGlobal. Save writes the grid back
    /// as the whole table and hands the new rows to oGlobal at once.
    /// </summary>
    public partial class frmGlobalSetting : Form
    {
        private string LogMessage;
        /// <summary>
        /// Fill_Grid and Save share this table. It is the grid's data source, so edits in the grid
        /// land here, and Fill_Grid replaces it with a fresh table each time it runs.
        /// </summary>
        DataTable dtSetting = new DataTable();

        public frmGlobalSetting()
        {
            InitializeComponent();
        }

        private void frmGlobalSetting_Load(object sender, EventArgs e)
        {
            try
            {
                AmiTheme2016.ApplyTheme(this);
                Fill_Grid();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        void Fill_Grid()
        {
            UserMasterDL objUserDL = new UserMasterDL(Program.MyCmp2, Program.oGlobal);
            dtSetting = objUserDL.ReadAll_Setting();
            dgvSetting.DataSource = dtSetting;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // This commits a cell that is still being edited into dtSetting, otherwise the
                // last typed value would not be saved.
                dgvSetting.EndEdit();
                MySqlConnection cn = Program.MyCmp2.ConnectForReader(0);
                MySqlTransaction tr = cn.BeginTransaction();
                // Every row is deleted, and the surviving grid rows are inserted again in the same
                // transaction. Nothing is committed until the last insert has run.
                MySqlCommand cmd = new MySqlCommand("delete from setting", cn, tr);
                cmd.ExecuteNonQuery();
                foreach (DataRow dr in dtSetting.Rows)
                {
                    // Deleted rows are skipped because their values can no longer be read. A row
                    // whose S_Name is blank after trimming is also skipped, such as a row added
                    // and left empty.
                    if (dr.RowState == DataRowState.Deleted || dr["S_Name"].ToString().Trim() == "")
                        continue;
                    cmd = new MySqlCommand("insert into setting (S_Name, S_Keyword, S_Value) values (@Name, @Keyword, @Value)", cn, tr);
                    cmd.Parameters.AddWithValue("@Name", dr["S_Name"].ToString().Trim());
                    cmd.Parameters.AddWithValue("@Keyword", dr["S_Keyword"].ToString().Trim());
                    // The name and keyword are trimmed, but the value is kept as typed, so leading
                    // or trailing spaces in a value are saved.
                    cmd.Parameters.AddWithValue("@Value", dr["S_Value"].ToString());
                    cmd.ExecuteNonQuery();
                }
                tr.Commit();

                // Reloading after the commit means Program receives the rows as they are stored,
                // without the deleted or blank rows.
                Fill_Grid();
                Program.dtSetting = dtSetting;
                Program.oGlobal.dtSetting = dtSetting;
                Program.oGlobal.Z_setvalue(dtSetting);
                MessageBox.Show("Saved Successfully");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
