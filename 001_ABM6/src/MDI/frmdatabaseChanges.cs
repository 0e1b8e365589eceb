/*
 * Brings the open company's database up to a CREATE TABLE script read from the program folder and
 * lists what it added. The click handler reads the table names through Read_Tables, passes the
 * whole script to CmpDL.CreateTable, then reads them again so the new names can be listed as
 * created. It then finds each CREATE TABLE IF NOT EXISTS statement in the script and reads that
 * table's columns from information_schema. For each definition from Read_Columns that the table
 * lacks, it runs ALTER TABLE ADD COLUMN. Any exception stops the run, and is shown and logged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ABM6_Account.DataLayer;
using MySql.Data.MySqlClient;
using Weldano;

namespace ABM_6
{
    /// <summary>
    /// Brings the open company's database up to the table script Crete.txt beside the program
    /// (the script a new company is made with): the tables it lacks are created by running the
    /// script (CmpDL.CreateTable), and the columns a table of the script has and the database's
    /// table lacks are added. Each change made is listed.
    /// </summary>
    public partial class frmdatabaseChanges : Form
    {
        private string LogMessage;

        public frmdatabaseChanges()
        {
            InitializeComponent();
        }

        private void frmdatabaseChanges_Load(object sender, EventArgs e)
        {
            try
            {
                AmiTheme2016.ApplyTheme(this);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The column definitions of a CREATE TABLE statement (name and the rest of its
        /// definition), leaving out the KEY, INDEX and constraint entries.
        /// </summary>
        static List<string[]> Read_Columns(string Statement)
        {
            List<string[]> lst = new List<string[]>();
            // The body runs from the first "(" to the last ")". Table options after the closing
            // parenthesis, such as an ENGINE clause, are left out.
            int open = Statement.IndexOf('(');
            int close = Statement.LastIndexOf(')');
            // Text with no parenthesis, or with a ")" only before the "(", gives an empty list.
            if (open < 0 || close <= open)
                return lst;
            string body = Statement.Substring(open + 1, close - open - 1);
            // depth counts open parentheses, so commas inside a type do not split it. "`id`
            // int(11) NOT NULL, `amt` decimal(10,2)" gives two parts, not three.
            int depth = 0, start = 0;
            List<string> parts = new List<string>();
            for (int i = 0; i < body.Length; i++)
            {
                if (body[i] == '(') depth++;
                else if (body[i] == ')') depth--;
                else if (body[i] == ',' && depth == 0)
                {
                    parts.Add(body.Substring(start, i - start));
                    start = i + 1;
                }
            }
            // The text after the last top-level comma is the final definition, so it is added
            // after the loop.
            parts.Add(body.Substring(start));
            foreach (string part in parts)
            {
                string def = part.Trim();
                // "`Cmp_Name` varchar(100) DEFAULT NULL" gives "Cmp_Name" and "varchar(100)
                // DEFAULT NULL". A part with no whitespace after its first word, such as an empty
                // one, is skipped.
                Match m = Regex.Match(def, @"^`?(\w+)`?\s+(.+)$", RegexOptions.Singleline);
                if (!m.Success)
                    continue;
                // The first word is upper-cased, so "primary key (`id`)" is skipped like "PRIMARY
                // KEY (`id`)".
                string word = m.Groups[1].Value.ToUpper();
                if (word == "KEY" || word == "PRIMARY" || word == "UNIQUE" || word == "INDEX" || word == "CONSTRAINT" || word == "FOREIGN" || word == "FULLTEXT")
                    continue;
                lst.Add(new string[] { m.Groups[1].Value, m.Groups[2].Value });
            }
            return lst;
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                lstChanges.Items.Clear();
                // The lines are joined with single spaces, so a statement split across lines still
                // matches the patterns below as one piece of text. A missing file throws, and the
                // catch below reports it.
                string strScript = string.Join(" ", File.ReadAllLines(AppDomain.CurrentDomain.BaseDirectory + "Crete.txt"));
                string DBName = Program.MyCmp2.CmpCode;

                // The tables before the script runs, so that the new ones can be told.
                List<string> lstBefore = Read_Tables(DBName);
                CmpDL objCmpDL = new CmpDL(Program.MyCmp2, Program.oGlobal);
                // The Use prefix selects the company database before the script runs, so
                // unqualified CREATE TABLE statements create their tables there. Doubling a
                // backquote escapes it inside a MySQL quoted identifier.
                objCmpDL.CreateTable("Use `" + DBName.Replace("`", "``") + "`; " + strScript);
                // Both lists hold lower-cased names, so the comparison ignores case.
                foreach (string table in Read_Tables(DBName))
                {
                    if (!lstBefore.Contains(table))
                        lstChanges.Items.Add("Table created : " + table);
                }

                // The same connection object serves the column reads and the ALTER statements
                // below.
                MySqlConnection cn = Program.MyCmp2.ConnectForReader(0);
                // Only statements written as CREATE TABLE IF NOT EXISTS and ended by ";" are
                // checked. Group 1 is the table name, and the whole match goes to Read_Columns.
                foreach (Match st in Regex.Matches(strScript, @"CREATE\s+TABLE\s+IF\s+NOT\s+EXISTS\s+`?(\w+)`?\s*\((.*?)\)\s*[^;()]*;", RegexOptions.IgnoreCase | RegexOptions.Singleline))
                {
                    string table = st.Groups[1].Value;
                    List<string> lstHave = new List<string>();
                    MySqlCommand cmd = new MySqlCommand("select column_name from information_schema.columns where table_schema = @DB and table_name = @Table", cn);
                    cmd.Parameters.AddWithValue("@DB", DBName);
                    cmd.Parameters.AddWithValue("@Table", table);
                    // The reader is closed before the ALTER commands run on this connection,
                    // because it cannot run another command while a reader is open.
                    using (MySqlDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                            lstHave.Add(dr[0].ToString().ToLower());
                    }
                    foreach (string[] col in Read_Columns(st.Value))
                    {
                        // Names are compared lower-cased, so `Cmp_Name` counts as present when the
                        // table has cmp_name.
                        if (lstHave.Contains(col[0].ToLower()))
                            continue;
                        // The definition from the script is used as written, for example "alter
                        // table `t` add column `Cmp_Email` varchar(100) DEFAULT NULL".
                        MySqlCommand alter = new MySqlCommand("alter table `" + table + "` add column `" + col[0] + "` " + col[1], cn);
                        alter.ExecuteNonQuery();
                        // Recording the new column keeps a second definition with the same name in
                        // one statement from being added again.
                        lstHave.Add(col[0].ToLower());
                        lstChanges.Items.Add("Column added : " + table + "." + col[0]);
                    }
                }
                // The count covers both created tables and added columns. Zero means nothing
                // changed.
                lstChanges.Items.Add(lstChanges.Items.Count == 0 ? "Database is up to date" : "Done");
                // This message appears whenever no exception occurred, including when nothing
                // changed.
                MessageBox.Show("Database Updated Successfully");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns the lower-cased names of every table in schema DBName. The list is empty when
        /// the schema has no tables.
        /// </summary>
        List<string> Read_Tables(string DBName)
        {
            List<string> lst = new List<string>();
            MySqlConnection cn = Program.MyCmp2.ConnectForReader(0);
            MySqlCommand cmd = new MySqlCommand("select table_name from information_schema.tables where table_schema = @DB", cn);
            cmd.Parameters.AddWithValue("@DB", DBName);
            using (MySqlDataReader dr = cmd.ExecuteReader())
            {
                while (dr.Read())
                    lst.Add(dr[0].ToString().ToLower());
            }
            return lst;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
