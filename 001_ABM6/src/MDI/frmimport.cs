/*
 * Lets the user pick a .sql file and runs it against the open company's database. Browse puts the
 * chosen path in the text box. Import checks that the file exists, asks for confirmation naming
 * Program.CmpCode, and then calls Import_Database. Import_Database opens its own connection from
 * Program.MyCmp2.strConnString and runs the file's text as a MySqlScript. Any exception is shown
 * and logged.
 */
using System;
using System.IO;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Weldano;

namespace ABM_6.MDI
{
    /// <summary>
    /// Import Data: runs a backup file written by frmbackup (CODE.sql) into the database of the
    /// open company, replacing the tables the file holds.
    /// </summary>
    public partial class frmimport : Form
    {
        private string LogMessage;
        /// <summary>
        /// One dialog is kept for the life of the form, and its filter is set again on each Browse
        /// click.
        /// </summary>
        OpenFileDialog openFileDialog1 = new OpenFileDialog();

        public frmimport()
        {
            InitializeComponent();
        }

        private void frmimport_Load(object sender, EventArgs e)
        {
            try
            {
                AmiTheme2016.ApplyTheme(this);
                this.CancelButton = btnCancel;
                // The header names the target company, so the user sees which database will be
                // overwritten.
                lblCompany.Text = Program.CmpCode + " - " + Program.CmpName;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "Backup (*.sql)|*.sql";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                txtFile.Text = openFileDialog1.FileName;
            }
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            try
            {
                // The path is trimmed before both checks. An empty path or a missing file sends
                // focus back to Browse without running anything.
                if (txtFile.Text.Trim() == "" || !File.Exists(txtFile.Text.Trim()))
                {
                    MessageBox.Show("Select Backup File... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    btnBrowse.Focus();
                    return;
                }
                // The dialog offers only Yes and No, so any answer other than No goes on to the
                // import.
                if (MessageBox.Show("Are you sure want to import data into " + Program.CmpCode + " ??", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
                Import_Database(txtFile.Text.Trim());
                MessageBox.Show("Data Imported...", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs the statements of the file, one by one, on the company database.
        /// </summary>
        public void Import_Database(string strFile)
        {
            // The using block closes the connection after the script, also when a statement
            // throws. MySqlScript splits the text on its ";" delimiter and runs the statements in
            // order. When one fails, the exception reaches the Import handler's catch, and the
            // statements already run stay applied.
            using (MySqlConnection cn = new MySqlConnection(Program.MyCmp2.strConnString))
            {
                cn.Open();
                MySqlScript script = new MySqlScript(cn, File.ReadAllText(strFile));
                script.Execute();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
