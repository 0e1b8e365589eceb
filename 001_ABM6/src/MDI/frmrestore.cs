/*
 * Lists company backups found in the subfolders of a chosen folder, and restores the checked ones
 * by running a batch script once per company. Load builds the grid columns. Picking a folder adds
 * one row per subfolder that holds a matching ini file, with its code, name, parent path and .sql
 * write time. Row selection lives in column 0 as 0 or 1, flipped by cell clicks and the select-all
 * box. Start reads database settings from the application's ini file and checks each selected
 * code. It asks before overwriting a local copy, then runs the script for each row in turn,
 * waiting for it to exit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ClassLibrary1;

namespace ABM_6.MDI
{
    /// <summary>
    /// Class Frmrestore.
    /// </summary>
    public class frmrestore : Form
    {
        /// <summary>
        /// The l BL header
        /// </summary>
        private Label lblHeader;
        /// <summary>
        /// The pb open
        /// </summary>
        private PictureBox pbOpen;
        /// <summary>
        /// The pb per wise
        /// </summary>
        private ProgressBar pbPerWise;
        /// <summary>
        /// The TXT backup loc
        /// </summary>
        private TextBox txtBackupLoc;
        /// <summary>
        /// The group box1
        /// </summary>
        private GroupBox groupBox1;
        /// <summary>
        /// The data grid view1
        /// </summary>
        private DataGridView dataGridView1;
        /// <summary>
        /// The check
        /// </summary>
        private DataGridViewCheckBoxColumn Check;
        /// <summary>
        /// The ochk
        /// </summary>
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        /// <summary>
        /// The CHK select all
        /// </summary>
        private CheckBox chkSelectAll;
        /// <summary>
        /// The button1
        /// </summary>
        private Button button1;
        /// <summary>
        /// The button start
        /// </summary>
        private Button btnStart;
        /// <summary>
        /// The folder browser dialog1
        /// </summary>
        FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();
        /// <summary>
        /// The components
        /// </summary>
        private IContainer components = null;
       
        /// <summary>
        /// Initializes a new instance of the <see cref="frmrestore"/> class.
        /// </summary>
        public frmrestore()
        {
            // InitializeComponent creates every control and wires the handlers, so it must run
            // before Load, which reads and styles those controls.
            InitializeComponent();
        }

        /// <summary>
        /// Frmrestores the load.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void frmrestore_Load(object sender, EventArgs e)
        {
            CancelButton = button1;
            // The columns are rebuilt here instead of taken from the designer; AddColumns clears
            // the designer's Check column and puts Ochk in its place.
            AddColumns();
            pbOpen.Focus();
            // The grid stays hidden until a folder has been picked in pbOpen_Click.
            dataGridView1.Visible = false;
            dataGridView1.Focus();

            this.BackColor = Program.FormBackColor;
            lblHeader.BackColor = Program.GridViewLastRorBackColor;
            lblHeader.ForeColor = Program.GridViewLastRorForeColor;
        }

        /// <summary>
        /// Adds the columns.
        /// </summary>
        public void AddColumns()
        {
            // Clearing first drops the designer's Check column, so Ochk becomes column 0. The
            // indexes below then match those used by FillGV, btnStart_Click and the click
            // handlers: 0 check, 1 No, 2 Code, 3 Company, 4 Path, 5 Time.
            dataGridView1.Columns.Clear();

            dataGridView1.Columns.Add(Ochk);

            dataGridView1.Columns.Add("No", "No");
            dataGridView1.Columns.Add("Code", "Code");
            dataGridView1.Columns.Add("Company", "Company");
            dataGridView1.Columns.Add("Path", "Path");
            dataGridView1.Columns.Add("Time", "Time");

            // No and Path stay hidden, but Path still carries the picked folder from which
            // btnStart_Click builds the restore paths.
            dataGridView1.Columns[1].Visible = false;
            dataGridView1.Columns[4].Visible = false;

            dataGridView1.Columns[0].Width = 20;
            dataGridView1.Columns[1].Width = 30;
            dataGridView1.Columns[2].Width = 60;

            dataGridView1.DefaultCellStyle.SelectionBackColor = Color.White;
            dataGridView1.ColumnHeadersVisible = true;
            dataGridView1.RowHeadersVisible = false;
            dataGridView1.ColumnHeadersDefaultCellStyle.ForeColor = Color.Black;
            dataGridView1.ColumnHeadersDefaultCellStyle.Font = new Font("Microsoft Sans Serif", 8.00F, FontStyle.Bold);
            dataGridView1.ColumnHeadersDefaultCellStyle.BackColor = Color.LightSteelBlue;
            dataGridView1.EnableHeadersVisualStyles = false;
            dataGridView1.BackgroundColor = BackColor;
            dataGridView1.AllowUserToResizeRows = false;
            // With the grid read-only the check boxes cannot be ticked directly, so
            // dataGridView1_CellClick and chkSelectAll_CheckedChanged set column 0 instead.
            dataGridView1.ReadOnly = true;
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView1.AllowUserToDeleteRows = false;



            // Starts at the last column, index 5; the backward search below moves it to the last
            // visible one.
            int indx = dataGridView1.Columns.Count - 1;

            int i = 0, tw = 0;
            // Sums the widths of visible columns only, so the hidden No and Path columns take no
            // space.
            for (i = 0; i < dataGridView1.Columns.Count; i++)
            {
                if (dataGridView1.Columns[i].Visible) tw += dataGridView1.Columns[i].Width;
            }
            // Example: the designer width is 302 and text columns start at the default 100.
            // Visible widths are 20 + 60 + 100 + 100 = 280, so 22 pixels remain, and Time, the
            // last visible column, is set to Fill to take them.
            if (dataGridView1.Width > tw)
            {
                // The loop stops before index 0, so the check column is never set to Fill.
                for (int ii = indx; ii > 0; ii--)
                {
                    if (dataGridView1.Columns[ii].Visible)
                    {
                        indx = ii;
                        // The test reduces to the grid width exceeding tw, which the outer if
                        // already ensures, so the first visible column found from the right gets
                        // Fill.
                        if (dataGridView1.Columns[ii].Width < dataGridView1.Width - tw + dataGridView1.Columns[ii].Width)
                        {
                            dataGridView1.Columns[ii].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                        }
                        break;
                    }
                }
            }

        }

        /// <summary>
        /// Handles the Click event of the pbOpen control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void pbOpen_Click(object sender, EventArgs e)
        {
            try
            {
                if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                {
                    txtBackupLoc.Text = folderBrowserDialog1.SelectedPath;
                }
                // A path shorter than three characters, as after cancelling the dialog with an
                // empty box, makes Substring throw. The catch then shows the error, and the grid
                // is neither shown nor filled.
                string firstChr = txtBackupLoc.Text;
                firstChr = firstChr.Substring(0, 3);

                // Cancelling the dialog while a path is already in the box rescans that same
                // folder.
                dataGridView1.Visible = true;
                FillGV();
            }
            catch (Exception)
            {
                MessageBox.Show("Err ~ frmBachUp _ pbOpen ", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Fills the gv.
        /// </summary>
        public void FillGV()
        {
            try
            {
                string path;

                string iniPath = System.Windows.Forms.Application.StartupPath + "\\Weldano.ini";
                string strDataSource = INIAccess.INIRead(iniPath, "Local", "DataSource", "dbhost.example");

                path = txtBackupLoc.Text.ToString();

                // Only the direct subfolders are listed. A missing or unreadable folder throws
                // here, before the rows are cleared, so the catch leaves the grid as it was.
                var folderPaths = Directory.GetDirectories(path);

                string rPath;
                // m counts only the rows actually added, so row indexes stay contiguous when a
                // subfolder lacks its ini; m + 1 also gives the No value.
                int m = 0;
                // Clearing before the scan makes a new pick replace the list instead of adding to
                // it.
                dataGridView1.Rows.Clear();
                for (int i = 0; i < folderPaths.Length; i++)
                {
                    rPath = folderPaths[i].ToString();

                    string strIni, strSql, strCmpcode, strCmp;

                    // The subfolder's name (the company code) gives the ini and sql file stem, as
                    // the restore below reads them: a folder "C01" is read as C01.ini and C01.sql.
                    // Folders without that ini are not listed.
                    strIni = rPath + "\\" + Path.GetFileName(rPath) + ".ini";
                    strSql = rPath + "\\" + Path.GetFileName(rPath) + ".sql";

                    if (System.IO.File.Exists(strIni))
                    {
                        strCmpcode = INIAccess.INIRead(strIni, "Company", "CmpCode");
                        strCmp = INIAccess.INIRead(strIni, "Company", "CmpName");

                        dataGridView1.Rows.Add();
                        dataGridView1.Rows[m].DefaultCellStyle.BackColor = BackColor;

                        //== Check the Company Match with runing comp
                        if (Program.CmpCode == strCmpcode)
                        {
                            dataGridView1[0, m].Value = true;
                        }
                        else
                        {
                            dataGridView1[0, m].Value = 0;
                        }
                        dataGridView1[0, m].Value = 0;

                        dataGridView1[1, m].Value = m + 1;
                        dataGridView1[2, m].Value = strCmpcode;
                        dataGridView1[3, m].Value = strCmp;
                        // Stores the picked parent folder, not rPath; btnStart_Click appends the
                        // company code to rebuild the subfolder path.
                        dataGridView1[4, m].Value = path;

                        // If the .sql file is missing, GetLastWriteTime does not throw but returns
                        // a fixed early date, so the row still appears.
                        DateTime a = System.IO.File.GetLastWriteTime(strSql);
                        // ToString keeps whole seconds only in the current culture. btnStart_Click
                        // parses the text back with Convert.ToDateTime, so its date comparison
                        // works to the second.
                        dataGridView1[5, m].Value = (a).ToString();
                        m++;


                    }
                }
            }
            catch (Exception err)
            {
                MessageBox.Show("Err ~ frmrestore ~ FillGV :" + err.Message);
            }
        }

        /// <summary>
        /// Handles the TextChanged event of the txtBackupLoc control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void txtBackupLoc_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Handles the Click event of the lblfreespace control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void lblfreespace_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Handles the Click event of the button1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void button1_Click(object sender, EventArgs e)
        {
            // button1 is also the form's CancelButton, set in Load, so Esc closes the form through
            // here as well.
            this.Close();
        }

        /// <summary>
        /// Handles the Click event of the lblHeader control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void lblHeader_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Handles the Enter event of the groupBox1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Creates the directory.
        /// </summary>
        /// <param name="BackPath">The back path.</param>
        /// <returns>System.Int32.</returns>
        public int createDirectory(String BackPath)
        {
            // Returns 1 when the folder already exists or was created, and 0 when creation throws,
            // for example on an invalid path or missing rights.
            try
            {
                if (!Directory.Exists(BackPath))
                {
                    // Directory.CreateDirectory also creates any missing parent folders along the
                    // path.
                    Directory.CreateDirectory(BackPath);
                }


                return 1;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Handles the Click event of the btnStart control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnStart_Click(object sender, EventArgs e)
        {
            try
            {
                string iniPath, strDataSource;
                iniPath = iniPath = System.Windows.Forms.Application.StartupPath + "\\Weldano.ini";
                string db;
                string cmpCode = "";
                string uid, pwd;
                string path;
                string backUpcmpPath = "";

                strDataSource = INIAccess.INIRead(iniPath, "Local", "DataSource", "dbhost.example");
                uid = INIAccess.INIRead(iniPath, "Local", "DBUser", "weldano");
                pwd = INIAccess.INIRead(iniPath, "Local", "DBPwd", "weldano");
                // db is the local database folder, and the paths below append the company code to
                // it directly, so it must end with a separator. For example, a db of D:\Data\ and
                // code C01 give D:\Data\C01\C01.sql.
                db = INIAccess.INIRead(iniPath, "Local", "DBPath", "");


                // The rows come from the last scan, not from this text, so the box only has to be
                // non-empty here.
                if (txtBackupLoc.Text == "")
                {
                    MessageBox.Show("Select Backup Path... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    pbOpen.Focus();
                    return;
                }
                if (MessageBox.Show("Are you sure want to restore data ??", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
                int r = 0;
                // Maximum equals the row count, so Value = i stays in range for every row, and the
                // final Value = Count at the end fills the bar.
                pbPerWise.Maximum = dataGridView1.Rows.Count;
                pbPerWise.Minimum = 0;


                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // FillGV sets column 0 on every row it adds, so Value is not null. Only rows
                    // holding 1, as set by the click and select-all handlers, are restored.
                    if (dataGridView1[0, i].Value.ToString() == "1")
                    {
                        // Value is set before the row's work, so the bar shows rows reached so
                        // far, not rows finished.
                        pbPerWise.Value = i;
                        // The bar and the path box share one spot on the form, so the box is
                        // hidden while the bar shows.
                        pbPerWise.Visible = true;
                        txtBackupLoc.Visible = false;

                        cmpCode = dataGridView1[2, i].Value.ToString();

                        // The code becomes a script argument and part of file paths. A code with
                        // spaces or shell characters skips the row with a warning and is not
                        // counted in r.
                        if (!IsPlainBatchArgument(cmpCode))
                        {
                            MessageBox.Show("Invalid company code in backup: " + cmpCode, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            continue;
                        }

                        string strcmp = cmpCode;

                        // r counts the rows that passed the code check, and it decides between the
                        // success message and the prompt to select rows.
                        r++;
                        // Column 4 holds the folder the user picked, not the subfolder scanned, so
                        // this path assumes the subfolder is named exactly after the company code
                        // read from its ini.
                        // The script's arguments are split as a shell splits them (Mono takes a
                        // backslash there as an escape), so the paths use this system's separator.
                        backUpcmpPath = dataGridView1[4, i].Value.ToString() + Path.DirectorySeparatorChar + cmpCode + Path.DirectorySeparatorChar;

                        // The overwrite question is asked only when a local copy exists at db,
                        // code, code.sql; otherwise the restore runs without asking.
                        if (System.IO.File.Exists(db + cmpCode + "\\" + cmpCode + ".sql"))
                        {
                            // Now stands in when the grid holds no time, so a local file dated
                            // before now gets the plain message.
                            DateTime lastIniModifyFileDate =DateTime.Now;
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "")
                            {
                                lastIniModifyFileDate = Convert.ToDateTime(dataGridView1[5, i].Value.ToString());
                            }
                            DateTime lastFileModifyFile = System.IO.File.GetLastWriteTime(db + cmpCode + "\\" + cmpCode + ".sql");

                            string message = "Are you sure you want overwrite data ??" + Environment.NewLine + Environment.NewLine;

                            // Example: a local .sql written at 10:05 with a backup time of 10:00
                            // gives the warning that the current data is newer. Equal times, or a
                            // newer backup, show only the backup's date.
                            if (lastFileModifyFile > lastIniModifyFileDate && lastFileModifyFile != lastIniModifyFileDate)
                            {
                                message += " Your current data is already latest  " + Environment.NewLine;
                                message += " Your current data date is " + lastFileModifyFile.ToString() + Environment.NewLine;
                                message += " Your new data date is " + lastIniModifyFileDate.ToString();
                            }
                            else
                            {
                                message += " Your last data modified date is " + lastIniModifyFileDate.ToString();
                            }



                            if (MessageBox.Show(message, "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            {
                                // Answering No ends the whole handler, so later checked rows are
                                // skipped and the reset steps at the end are not reached.
                                return;
                            }
                        }

                        if (backUpcmpPath != "")
                        {
                            string uid1 = uid;
                            string db1 = strDataSource;
                            string dbname1 = cmpCode;
                            string  db2 = db;
                            // The ini and sql files are named after the code inside the code's
                            // subfolder, matching how FillGV found them, and RPTS is a folder
                            // beside them.
                            string  iniFullPath = backUpcmpPath + strcmp + ".ini";
                            string sqlFullPath = backUpcmpPath + cmpCode + ".sql" ;
                            string  imgFullPath = backUpcmpPath + "RPTS";
                            string  mysqlDbPath = db + cmpCode ;
                            string  pwd1 = pwd;

                            // The nine values are joined unquoted with single spaces, so a batch
                            // file sees them as %1 to %9 in this order. A value holding a space
                            // would shift every later position; only the code is checked for that
                            // above.
                            string argument = String.Format("{0} {1} {2} {3} {4} {5} {6} {7} {8}  ",uid1,db1,dbname1,db2,iniFullPath,mysqlDbPath, sqlFullPath, imgFullPath ,pwd1);

                            string file = System.Windows.Forms.Application.StartupPath + "\\MyBackUpImport.bat";

                            // UseShellExecute must be false for output to be redirected, and
                            // CreateNoWindow keeps a console from showing.
                            ProcessStartInfo processStart = new ProcessStartInfo(file, argument)
                            {
                                UseShellExecute = false,
                                RedirectStandardOutput = true,
                                RedirectStandardInput = true,
                                CreateNoWindow = true
                            };
                            // Rows run one at a time: the next script starts only after this one
                            // exits.
                            using (Process proc = Process.Start(processStart))
                            {
                                // Reading all output before WaitForExit keeps the script from
                                // blocking on a full output pipe, which would leave both processes
                                // waiting.
                                proc.StandardOutput.ReadToEnd();
                                proc.WaitForExit();
                            }
                        }
                    }
                }

                if (r > 0)
                {
                    pbPerWise.Value = dataGridView1.Rows.Count;
                    MessageBox.Show("Success......", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // Reached when no row was checked or every checked code failed the check;
                    // returning here skips the reset below.
                    MessageBox.Show("Select Record you Want To Import..", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    dataGridView1.Focus();
                    return;
                }

                // Brings the path box back in place of the bar.
                pbPerWise.Value = 0;
                txtBackupLoc.Visible = true;
                pbPerWise.Visible = false;
                // Setting Checked to true and then false fires CheckedChanged on each change, so
                // every row ends unchecked whatever the box held before. If it was already true,
                // only the second step fires.
                chkSelectAll.Checked = true;
                chkSelectAll.Checked = false;
            }
            catch (Exception err)
            {
                MessageBox.Show("Err ~ frmrestore ~ btnStart_Click :" + err.Message);

            }
        }

        /// <summary>
        /// Determines whether a value can be passed as a single batch file argument.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns><c>true</c> if the value holds no whitespace or command shell characters.</returns>
        private static bool IsPlainBatchArgument(string value)
        {
            // Example: "C01" passes, while an empty code, "C 01" or "A&B" fail. The listed
            // characters are ones the Windows command shell treats as separators, redirection,
            // escapes or variable markers.
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            foreach (char c in value)
            {
                // Each character is tested, and a single whitespace or listed character rejects
                // the whole value.
                if (char.IsWhiteSpace(c) || "&|<>^\"%".IndexOf(c) >= 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Handles the Paint event of the panel2 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="PaintEventArgs"/> instance containing the event data.</param>
        private void panel2_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Handles the CellClick event of the dataGridView1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DataGridViewCellEventArgs"/> instance containing the event data.</param>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // CurrentCell, not e, picks the row, so a click on any column of a row toggles that
            // row's check.
            DataGridViewCell cell = dataGridView1.CurrentCell;
            if (cell == null)
            {
                return;
            }
            int tnum = dataGridView1.Rows.Count;
            int col = cell.ColumnIndex;
            int row = cell.RowIndex;
            // A null cell is left alone. Rows from FillGV hold 0 or 1, so 0 flips to 1 and 1 flips
            // to 0.
            if (dataGridView1[0, cell.RowIndex].Value != null)
            {
                if (dataGridView1[0, cell.RowIndex].Value.ToString() == "1")
                {
                    dataGridView1[0, cell.RowIndex].Value = 0;
                }
                else
                {
                    dataGridView1[0, cell.RowIndex].Value = 1;
                }
            }

        }

        /// <summary>
        /// Handles the CheckedChanged event of the chkSelectAll control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {

            // Writes 1 or 0 into column 0 of every row, the same values dataGridView1_CellClick
            // toggles and btnStart_Click tests.
            if (chkSelectAll.Checked == true)
            {
                int t = dataGridView1.Rows.Count;
                for (int i = 0; i < t; i++)
                {
                    dataGridView1[0, i].Value = 1;
                }
            }
            else if (chkSelectAll.Checked == false)
            {
                int t = dataGridView1.Rows.Count;
                for (int i = 0; i < t; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
        }

        /// <summary>
        /// Handles the CellContentClick event of the dataGridView1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DataGridViewCellEventArgs"/> instance containing the event data.</param>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Handles the Paint event of the panel1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="PaintEventArgs"/> instance containing the event data.</param>
        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent here never assigns components, so this check skips it and
            // base.Dispose releases the controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle alternatingCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowHeadersCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle checkCellStyle = new DataGridViewCellStyle();
            this.lblHeader = new Label();
            this.pbPerWise = new ProgressBar();
            this.txtBackupLoc = new TextBox();
            this.groupBox1 = new GroupBox();
            this.button1 = new Button();
            this.btnStart = new Button();
            this.chkSelectAll = new CheckBox();
            this.dataGridView1 = new DataGridView();
            this.Check = new DataGridViewCheckBoxColumn();
            this.pbOpen = new PictureBox();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((ISupportInitialize)(this.pbOpen)).BeginInit();
            this.SuspendLayout();
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = Color.SteelBlue;
            this.lblHeader.Font = new Font("Times New Roman", 17.25F, FontStyle.Bold);
            this.lblHeader.ForeColor = Color.Maroon;
            this.lblHeader.Location = new Point(-3, -1);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new Size(436, 37);
            this.lblHeader.TabIndex = 20;
            this.lblHeader.Text = "RESTORE";
            this.lblHeader.TextAlign = ContentAlignment.MiddleCenter;
            this.lblHeader.Click += new EventHandler(this.lblHeader_Click);
            // 
            // pbPerWise
            // 
            this.pbPerWise.Location = new Point(5, 8);
            this.pbPerWise.Name = "pbPerWise";
            this.pbPerWise.Size = new Size(361, 39);
            this.pbPerWise.TabIndex = 29;
            // 
            // txtBackupLoc
            // 
            this.txtBackupLoc.BackColor = SystemColors.ControlLightLight;
            this.txtBackupLoc.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.txtBackupLoc.Location = new Point(5, 8);
            this.txtBackupLoc.Multiline = true;
            this.txtBackupLoc.Name = "txtBackupLoc";
            this.txtBackupLoc.Size = new Size(361, 40);
            this.txtBackupLoc.TabIndex = 30;
            this.txtBackupLoc.TextChanged += new EventHandler(this.txtBackupLoc_TextChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Controls.Add(this.btnStart);
            this.groupBox1.Controls.Add(this.chkSelectAll);
            this.groupBox1.Controls.Add(this.dataGridView1);
            this.groupBox1.Controls.Add(this.pbOpen);
            this.groupBox1.Controls.Add(this.txtBackupLoc);
            this.groupBox1.Controls.Add(this.pbPerWise);
            this.groupBox1.Location = new Point(5, 37);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(421, 196);
            this.groupBox1.TabIndex = 33;
            this.groupBox1.TabStop = false;
            this.groupBox1.Enter += new EventHandler(this.groupBox1_Enter);
            // 
            // button1
            // 
            this.button1.BackColor = Color.LightSteelBlue;
            this.button1.DialogResult = DialogResult.Cancel;
            this.button1.FlatStyle = FlatStyle.Flat;
            this.button1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.button1.ForeColor = Color.Maroon;
            this.button1.Location = new Point(340, 165);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 23);
            this.button1.TabIndex = 40;
            this.button1.Text = "Cancel";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // btnStart
            // 
            this.btnStart.BackColor = Color.LightSteelBlue;
            this.btnStart.FlatStyle = FlatStyle.Flat;
            this.btnStart.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnStart.ForeColor = Color.Maroon;
            this.btnStart.Location = new Point(340, 136);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new Size(75, 23);
            this.btnStart.TabIndex = 39;
            this.btnStart.Text = "Start";
            this.btnStart.UseVisualStyleBackColor = false;
            this.btnStart.Click += new EventHandler(this.btnStart_Click);
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.chkSelectAll.ForeColor = SystemColors.ControlText;
            this.chkSelectAll.Location = new Point(329, 53);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new Size(86, 19);
            this.chkSelectAll.TabIndex = 35;
            this.chkSelectAll.Text = "Select &All";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            this.chkSelectAll.CheckedChanged += new EventHandler(this.chkSelectAll_CheckedChanged);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            alternatingCellStyle.BackColor = Color.FromArgb(255, 192, 192);
            alternatingCellStyle.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            alternatingCellStyle.SelectionBackColor = SystemColors.Highlight;
            this.dataGridView1.AlternatingRowsDefaultCellStyle = alternatingCellStyle;
            this.dataGridView1.BorderStyle = BorderStyle.Fixed3D;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
            this.Check});
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = Color.FromArgb(255, 128, 128);
            defaultCellStyle.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            defaultCellStyle.ForeColor = SystemColors.Desktop;
            defaultCellStyle.SelectionBackColor = SystemColors.Highlight;
            defaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
            defaultCellStyle.WrapMode = DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = defaultCellStyle;
            this.dataGridView1.Location = new Point(5, 54);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            rowHeadersCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            rowHeadersCellStyle.BackColor = Color.FromArgb(255, 128, 128);
            rowHeadersCellStyle.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            rowHeadersCellStyle.ForeColor = SystemColors.WindowText;
            rowHeadersCellStyle.SelectionBackColor = SystemColors.Highlight;
            rowHeadersCellStyle.SelectionForeColor = SystemColors.HighlightText;
            rowHeadersCellStyle.WrapMode = DataGridViewTriState.True;
            this.dataGridView1.RowHeadersDefaultCellStyle = rowHeadersCellStyle;
            this.dataGridView1.RowTemplate.DefaultCellStyle.BackColor = Color.FromArgb(255, 192, 192);
            this.dataGridView1.RowTemplate.DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.dataGridView1.RowTemplate.DefaultCellStyle.SelectionBackColor = Color.FromArgb(192, 192, 255);
            this.dataGridView1.Size = new Size(302, 136);
            this.dataGridView1.TabIndex = 38;
            this.dataGridView1.CellClick += new DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridView1.CellContentClick += new DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            // 
            // Check
            // 
            checkCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            checkCellStyle.NullValue = false;
            this.Check.DefaultCellStyle = checkCellStyle;
            this.Check.HeaderText = "";
            this.Check.Name = "Check";
            this.Check.ReadOnly = true;
            this.Check.Width = 20;
            // 
            // pbOpen
            // 
            this.pbOpen.BackgroundImage = global::ABM_6.Properties.Resources.folder;
            this.pbOpen.BackgroundImageLayout = ImageLayout.Stretch;
            this.pbOpen.InitialImage = global::ABM_6.Properties.Resources.folder;
            this.pbOpen.Location = new Point(369, 8);
            this.pbOpen.Name = "pbOpen";
            this.pbOpen.Size = new Size(46, 40);
            this.pbOpen.TabIndex = 28;
            this.pbOpen.TabStop = false;
            this.pbOpen.Click += new EventHandler(this.pbOpen_Click);
            // 
            // frmrestore
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.ControlLightLight;
            this.ClientSize = new Size(432, 237);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lblHeader);
            this.ForeColor = SystemColors.Desktop;
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "frmrestore";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "ABM-6.2 Backup Company";
            this.Load += new EventHandler(this.frmrestore_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            ((ISupportInitialize)(this.pbOpen)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
