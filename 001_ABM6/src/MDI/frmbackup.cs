/*
 * Lets the user pick a folder and writes a backup of the open company there, as a copy of its INI
 * file and a SQL script of its database. btnStart_Click checks that a path was given and calls
 * Backup_Company, which makes the folder and copies the INI, then calls Backup_Database.
 * Backup_Database opens its own connection and walks SHOW FULL TABLES twice: the first pass writes
 * the tables with their rows, the second writes the views. Sql_Value turns each column value into
 * a MySQL literal. Show_Create reads one CREATE statement from the server. Any exception is shown
 * and logged by the click handler's catch.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using MySql.Data.Types;
using Weldano;

namespace ABM_6.MDI
{
    /// <summary>
    /// Company Backup: writes the open company into a folder named after its code under the
    /// chosen path, as frmrestore reads a backup back: CODE\CODE.ini (the company INI) and
    /// CODE\CODE.sql (every table and view of the company database as SQL statements).
    /// </summary>
    public partial class frmbackup : Form
    {
        /// <summary>
        /// Each catch block fills this with the form name, the method name, the message and the
        /// source, then shows it and writes it to the exception log.
        /// </summary>
        private string LogMessage;
        /// <summary>
        /// One dialog serves every Browse click, so a second click opens at the folder chosen the
        /// first time.
        /// </summary>
        FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();

        public frmbackup()
        {
            InitializeComponent();
        }

        private void frmbackup_Load(object sender, EventArgs e)
        {
            try
            {
                AmiTheme2016.ApplyTheme(this);
                this.CancelButton = btnCancel;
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
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                txtBackupLoc.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            try
            {
                // A path of only spaces counts as empty, and the trimmed text is what gets passed
                // on.
                if (txtBackupLoc.Text.Trim() == "")
                {
                    MessageBox.Show("Select Backup Path... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    btnBrowse.Focus();
                    return;
                }
                // An exception from the backup jumps to the catch below, so the "completed"
                // message appears only when the whole file was written.
                string strFile = Backup_Company(txtBackupLoc.Text.Trim());
                MessageBox.Show("Backup Completed... " + strFile, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Makes BackPath\CODE\, copies the company INI there as CODE.ini and dumps the database
        /// to CODE.sql, as frmrestore lists and restores them; returns the path of the sql file.
        /// </summary>
        public string Backup_Company(string BackPath)
        {
            string strFolder = Path.Combine(BackPath, Program.CmpCode);
            string strCode = Program.CmpCode;
            // CreateDirectory does nothing if the folder already exists, and the file writes that
            // follow replace any earlier backup in it.
            Directory.CreateDirectory(strFolder);
            string strIni = Program.MyCmp2.CompanyINI.Replace('\\', Path.DirectorySeparatorChar);
            // A relative company INI lies under the program's folder, where the INI library reads it.
            strIni = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, strIni);
            // If no INI file is found, the backup goes on and contains only the sql file.
            if (File.Exists(strIni))
                File.Copy(strIni, Path.Combine(strFolder, strCode + ".ini"), true);
            string strFile = Path.Combine(strFolder, strCode + ".sql");
            Backup_Database(strFile);
            return strFile;
        }

        /// <summary>
        /// Writes each table (DROP, CREATE, then its rows as INSERTs of up to 100 rows) and then
        /// each view of the company database into the file, in a form frmimport runs back.
        /// </summary>
        public void Backup_Database(string strFile)
        {
            // With AllowZeroDateTime the reader returns MySqlDateTime values, so a zero date such
            // as 0000-00-00 reads without throwing; Sql_Value writes these back as zero literals.
            MySqlConnectionStringBuilder csb = new MySqlConnectionStringBuilder(Program.MyCmp2.strConnString);
            csb.AllowZeroDateTime = true;
            // The connection and the writer are disposed on every exit, and the writer creates the
            // file new (append false) as UTF-8 without a byte order mark.
            using (MySqlConnection cn = new MySqlConnection(csb.ConnectionString))
            using (StreamWriter sw = new StreamWriter(strFile, false, new UTF8Encoding(false)))
            {
                cn.Open();
                sw.WriteLine("SET NAMES utf8mb4;");
                sw.WriteLine("SET FOREIGN_KEY_CHECKS = 0;");
                DataTable dtTables = new DataTable();
                // SHOW FULL TABLES returns the object name in column 0 and its type in column 1,
                // which is "BASE TABLE" or "VIEW".
                new MySqlDataAdapter("show full tables", cn).Fill(dtTables);
                foreach (DataRow drTable in dtTables.Rows)
                {
                    if (drTable[1].ToString() != "BASE TABLE")
                        continue;
                    string strTable = drTable[0].ToString();
                    sw.WriteLine("DROP TABLE IF EXISTS `" + strTable + "`;");
                    sw.WriteLine(Show_Create(cn, "show create table `" + strTable + "`") + ";");

                    // The reader is disposed before the loop moves on, because the connection
                    // allows only one open reader at a time and the next Show_Create needs it.
                    MySqlCommand cmd = new MySqlCommand("select * from `" + strTable + "`", cn);
                    using (MySqlDataReader rd = cmd.ExecuteReader())
                    {
                        int intRows = 0;
                        StringBuilder sb = new StringBuilder();
                        while (rd.Read())
                        {
                            // Rows are grouped into multi-row INSERTs. For a table of 250 rows the
                            // file gets statements of 100, 100 and 50 rows, and an empty table
                            // gets no INSERT at all.
                            sb.Append(intRows == 0 ? "INSERT INTO `" + strTable + "` VALUES " : ",");
                            sb.Append("(");
                            for (int i = 0; i < rd.FieldCount; i++)
                            {
                                if (i > 0) sb.Append(",");
                                sb.Append(Sql_Value(rd.GetValue(i)));
                            }
                            sb.Append(")");
                            intRows++;
                            if (intRows == 100)
                            {
                                sw.WriteLine(sb.ToString() + ";");
                                sb.Clear();
                                intRows = 0;
                            }
                        }
                        // This writes the last, partly filled group, which is left over when the
                        // row count is not a multiple of 100.
                        if (intRows > 0)
                            sw.WriteLine(sb.ToString() + ";");
                    }
                }
                // The views are written after every table exists, since a view's CREATE refers to
                // the tables it selects from.
                foreach (DataRow drTable in dtTables.Rows)
                {
                    if (drTable[1].ToString() != "VIEW")
                        continue;
                    string strView = drTable[0].ToString();
                    sw.WriteLine("DROP VIEW IF EXISTS `" + strView + "`;");
                    sw.WriteLine(Show_Create(cn, "show create view `" + strView + "`") + ";");
                }
                sw.WriteLine("SET FOREIGN_KEY_CHECKS = 1;");
            }
        }

        /// <summary>
        /// Runs a SHOW CREATE TABLE or SHOW CREATE VIEW query and returns column 1 of its first
        /// row, where the server puts the full CREATE statement.
        /// </summary>
        static string Show_Create(MySqlConnection cn, string strSql)
        {
            using (MySqlDataReader rd = new MySqlCommand(strSql, cn).ExecuteReader())
            {
                rd.Read();
                return rd.GetString(1);
            }
        }

        /// <summary>
        /// Formats one value as a SQL literal. The order of the checks matters: DateTime is
        /// IFormattable, so it must be matched before the generic case near the end, or it would be
        /// written in a culture-neutral general format instead of as a quoted yyyy-MM-dd HH:mm:ss.
        /// </summary>
        static string Sql_Value(object obj)
        {
            if (obj == null || obj is DBNull)
                return "NULL";
            if (obj is MySqlDateTime)
            {
                MySqlDateTime mdt = (MySqlDateTime)obj;
                // An invalid MySqlDateTime, such as a zero date, becomes the zero literal instead
                // of a converted DateTime.
                return mdt.IsValidDateTime ? "'" + mdt.GetDateTime().ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'" : "'0000-00-00 00:00:00'";
            }
            if (obj is DateTime)
                return "'" + ((DateTime)obj).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
            if (obj is TimeSpan)
                return "'" + ((TimeSpan)obj).ToString() + "'";
            if (obj is bool)
                return (bool)obj ? "1" : "0";
            if (obj is byte[])
            {
                byte[] b = (byte[])obj;
                // The bytes {0x01, 0xAB} become 0x01AB. An empty array becomes '' because "0x" on
                // its own is not a valid literal.
                return b.Length == 0 ? "''" : "0x" + BitConverter.ToString(b).Replace("-", "");
            }
            if (obj is string || obj is Guid)
                return "'" + MySqlHelper.EscapeString(obj.ToString()) + "'";
            if (obj is IFormattable)
                return ((IFormattable)obj).ToString(null, CultureInfo.InvariantCulture);
            return "'" + MySqlHelper.EscapeString(obj.ToString()) + "'";
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
