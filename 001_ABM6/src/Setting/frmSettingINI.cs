/*
 * Shows every key of the settings file as a Section, Key, Value row and writes the rows back.
 * Fill_Grid scans the file's text for section headers and key lines, reads each value through
 * INIAccess.INIRead, and records each loaded section and key in lstLoaded. Save writes every
 * remaining grid row with INIAccess.INIWrite. It then deletes each loaded key that the grid no
 * longer holds, comparing without regard to case, and finally reloads the grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using ClassLibrary1;
using Weldano;

namespace ABM_6.Setting
{
    /// <summary>
    /// The admin settings: every Section / Key / Value of the program's own settings file
    /// (Amisys.ini beside the program: the server, database and user the program connects
    /// with) in one grid. Save writes each row back through INIAccess and removes the keys whose
    /// rows were deleted.
    /// </summary>
    public partial class frmSettingINI : Form
    {
        private string LogMessage;
        DataTable dtIni = new DataTable();
        /// <summary>
        /// These are the section and key pairs found by the last Fill_Grid. Save deletes any of
        /// them that the grid no longer holds, so this list must match the file as it was loaded.
        /// </summary>
        List<string[]> lstLoaded = new List<string[]>();

        public frmSettingINI()
        {
            InitializeComponent();
        }

        /// <summary>The settings file this screen edits.</summary>
        protected virtual string IniPath
        {
            // The property is virtual, so a subclass can point the screen at another file.
            get { return AppDomain.CurrentDomain.BaseDirectory + "Amisys.ini"; }
        }

        private void frmSettingINI_Load(object sender, EventArgs e)
        {
            try
            {
                AmiTheme2016.ApplyTheme(this);
                lblHeader.Text = lblHeader.Text + " : " + IniPath;
                Fill_Grid();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lists the keys of the file section by section, as INIAccess finds them (the path with
        /// this system's separators, relative to the program's folder).
        /// </summary>
        void Fill_Grid()
        {
            dtIni = new DataTable();
            dtIni.Columns.Add("Section", typeof(string));
            dtIni.Columns.Add("Key", typeof(string));
            dtIni.Columns.Add("Value", typeof(string));
            lstLoaded.Clear();

            // Backslashes are replaced with the system's separator for the existence check and the
            // text scan. INIAccess still receives IniPath unchanged.
            string strPath = IniPath.Replace('\\', Path.DirectorySeparatorChar);
            if (!Path.IsPathRooted(strPath))
                strPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, strPath);
            if (File.Exists(strPath))
            {
                string strSection = "";
                foreach (string raw in File.ReadAllLines(strPath))
                {
                    string line = raw.Trim();
                    // A line like "[Server]" sets the current section to "Server" for the key
                    // lines that follow it.
                    if (line.StartsWith("[") && line.EndsWith("]"))
                    {
                        strSection = line.Substring(1, line.Length - 2).Trim();
                        continue;
                    }
                    int eq = line.IndexOf('=');
                    // Lines before the first section, lines without '=', and lines starting with
                    // '=' are skipped. For "Host = db1" the key is "Host".
                    if (strSection == "" || eq <= 0)
                        continue;
                    string strKey = line.Substring(0, eq).Trim();
                    dtIni.Rows.Add(strSection, strKey, INIAccess.INIRead(IniPath, strSection, strKey, ""));
                    lstLoaded.Add(new string[] { strSection, strKey });
                }
            }
            // This marks the loaded rows as unchanged, so a row deleted in the grid stays in the
            // table as Deleted instead of vanishing. Save must skip such rows because their fields
            // can no longer be read.
            dtIni.AcceptChanges();
            dgvSetting.DataSource = dtIni;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                dgvSetting.EndEdit();
                List<string> lstKept = new List<string>();
                foreach (DataRow dr in dtIni.Rows)
                {
                    if (dr.RowState == DataRowState.Deleted)
                        continue;
                    string strSection = dr["Section"].ToString().Trim();
                    string strKey = dr["Key"].ToString().Trim();
                    // Rows with a blank section or key, such as a new empty row, are neither
                    // written nor counted as kept.
                    if (strSection == "" || strKey == "")
                        continue;
                    INIAccess.INIWrite(IniPath, strSection, strKey, dr["Value"].ToString());
                    // The pair is lower-cased, so changing only the case of a key still counts as
                    // keeping it. The newline separator keeps section "ab" with key "c" apart from
                    // section "a" with key "bc".
                    lstKept.Add((strSection + "\n" + strKey).ToLower());
                }
                foreach (string[] pair in lstLoaded)
                {
                    // A key that was loaded but not kept is removed from the file. A key renamed
                    // in the grid is therefore written under its new name and deleted under its
                    // old one.
                    if (!lstKept.Contains((pair[0] + "\n" + pair[1]).ToLower()))
                        INIAccess.INIDelete(IniPath, pair[0], pair[1]);
                }
                // Reloading rebuilds lstLoaded from the file, so the next Save compares against
                // what was just written.
                Fill_Grid();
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
