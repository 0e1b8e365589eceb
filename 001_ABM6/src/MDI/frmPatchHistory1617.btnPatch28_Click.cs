/*
 * Adds 26 nullable DECIMAL(18,0) columns, each defaulting to 0, to six master tables, using one
 * ALTER TABLE statement per table in a fixed order inside a single button handler. Before touching
 * the schema, the handler needs btnPatch27 to be disabled and Get_Id(28) to return 0. For each
 * table it first runs the statement on the connection from objCmp.ConnectForReader(0). When
 * Program.oGlobal.RunAllCompanyPatch is "T", it then runs the same statement on a new connection
 * for every database listed in objCmp.dtCmpName. The form fields cn, CurrentVerson, date and Msg
 * are shared with the rest of the form and are overwritten here, and both the completed path and
 * the catch path call Save(28, ...), show a message box and disable btnPatch28.
 */
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Globalization;

namespace ABM_6.MDI
{
    public partial class frmPatchHistory1617 : Form
    {

         /// <summary>
         /// Click handler for step 28. It runs on the UI thread and every ExecuteNonQuery call is
         /// synchronous, so the form stays unresponsive until all the ALTER statements for all
         /// databases have returned.
         /// </summary>
         private void btnPatch28_Click(object sender, EventArgs e)
        {
            // One try covers all six tables, so the first failing statement stops every later
            // table and company database. MySQL commits each ALTER TABLE implicitly, so tables
            // altered before the failure keep their new columns.
            try
            {
                // Ordering gate: work goes ahead only while btnPatch27 is disabled, so the button
                // state left by the preceding step is what allows this one. With btnPatch27 still
                // enabled, the handler only shows the prompt in the else branch and changes
                // nothing.
                if (btnPatch27.Enabled == false)
                {
                    // Second gate, on the value Get_Id returns for 28: only 0 lets the ALTER
                    // statements run. Any other value skips all six tables, yet the code after
                    // this block still sets the version text, disables the button, calls Save and
                    // shows "Success". For example, if Get_Id(28) returns 5, no schema changes but
                    // success is reported.
                    if (Get_Id(28) == 0)
                    {
                        // Qry holds one complete ALTER TABLE statement at a time. It is rebuilt
                        // for each table and reused unchanged for every company database of that
                        // table.
                        string Qry = "";
                        // cn is a form field rather than a local, so the catch block can read
                        // cn.Database to name the database in use when a statement failed. This
                        // call points it at the ConnectForReader(0) connection before the first
                        // table.
                        cn = objCmp.ConnectForReader(0);
                        // A single ALTER TABLE adds all 26 columns: 15 charge account ids, 10 tax
                        // account ids and one round-off account id. The first id of each group
                        // goes after a total column (IM_TotalAmt01 to IM_TotalAmt06), and each
                        // later one after the previous slot's amount column. If any column named
                        // in an AFTER clause is missing, or any new name already exists, MySQL
                        // rejects the statement and the exception reaches the catch block. The
                        // Environment.NewLine pieces only add whitespace between clauses.
                        Qry = " ALTER TABLE challan_master " +
                         " ADD COLUMN IM_Charges01AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_TotalAmt01 ,  " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges02AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges01Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges03AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges02Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges04AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges03Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges05AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges04Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Tax01AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_TotalAmt02 , " + Environment.NewLine +
                         "    ADD COLUMN IM_Tax02AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Tax01Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Tax03AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Tax02Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Tax04AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Tax03Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Tax05AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Tax04Amt , " + Environment.NewLine +

                         "    ADD COLUMN IM_Charges06AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_TotalAmt03 , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges07AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges06Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges08AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges07Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges09AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges08Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges10AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges09Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Tax06AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_TotalAmt04 , " + Environment.NewLine +
                         "    ADD COLUMN IM_Tax07AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Tax06Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Tax08AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Tax07Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Tax09AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Tax08Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Tax10AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Tax09Amt , " + Environment.NewLine +

                         "    ADD COLUMN IM_Charges11AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_TotalAmt05 , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges12AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges11Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges13AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges12Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges14AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges13Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges15AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges14Amt , " + Environment.NewLine +

                         "    ADD COLUMN IM_RndOffAccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " AFTER IM_TotalAmt06 ; " + Environment.NewLine;

                        // The return value of ExecuteNonQuery is not used. For an ALTER TABLE,
                        // success is judged only by whether the call throws.
                        MySqlCommand SqlCmd = new MySqlCommand(Qry, cn);
                        SqlCmd.ExecuteNonQuery();
                        // Exact, case-sensitive comparison with "T". Any other value, including
                        // "t", an empty string or null, limits the change to the
                        // ConnectForReader(0) connection.
                        if (Program.oGlobal.RunAllCompanyPatch == "T")
                        {
                            int i;
                            // Walks every row of objCmp.dtCmpName in order. Worked count: with 3
                            // rows and the flag at "T", this table's statement runs 1 + 3 = 4
                            // times, giving 24 ALTER statements across the six tables, compared
                            // with 6 when the flag is anything else. If a listed database is the
                            // same one ConnectForReader(0) opened, the second run there finds the
                            // columns already present and throws, which ends the whole handler.
                            for (i = 0; i < objCmp.dtCmpName.Rows.Count; i++)
                            {
                                // Only the DBName column of each row is used. Because Qry has no
                                // database prefix, the statement applies to whichever database
                                // this connection selects.
                                string CmpDB = (objCmp.dtCmpName.Rows[i]["DBName"]).ToString();
                                // Overwrites cn with the company connection. After the loop, cn
                                // refers to the last company database opened, and the catch
                                // message names that database if a statement on it fails.
                                cn = objCmp.ConnectForNewConnection(CmpDB);
                                // A null connection skips that database silently, with no message,
                                // and the loop moves on to the next row.
                                if (cn != null)
                                {
                                    // Same Qry text as the primary run, so each company database
                                    // gets exactly the same 26 columns in the same positions.
                                    SqlCmd = new MySqlCommand(Qry, cn);
                                    SqlCmd.ExecuteNonQuery();
                                }
                            }
                        }

                        Qry = "";
                        // The connection is fetched again from ConnectForReader(0) because the
                        // loop above may have left cn on a company database. Without this call,
                        // the next statement would go to the last company database instead.
                        cn = objCmp.ConnectForReader(0);
                        // Same 26 columns, types, defaults and AFTER positions as the first
                        // statement, applied to invoice_master. Every column named in an AFTER
                        // clause must exist in this table too.
                        Qry = " ALTER TABLE invoice_master " +
                         " ADD COLUMN IM_Charges01AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_TotalAmt01 ,  " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges02AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges01Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges03AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges02Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges04AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges03Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges05AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges04Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Tax01AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_TotalAmt02 , " + Environment.NewLine +
                         "    ADD COLUMN IM_Tax02AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Tax01Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Tax03AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Tax02Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Tax04AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Tax03Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Tax05AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Tax04Amt , " + Environment.NewLine +

                         "    ADD COLUMN IM_Charges06AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_TotalAmt03 , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges07AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges06Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges08AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges07Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges09AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges08Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges10AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges09Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Tax06AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_TotalAmt04 , " + Environment.NewLine +
                         "    ADD COLUMN IM_Tax07AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Tax06Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Tax08AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Tax07Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Tax09AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Tax08Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Tax10AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Tax09Amt , " + Environment.NewLine +

                         "    ADD COLUMN IM_Charges11AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_TotalAmt05 , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges12AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges11Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges13AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges12Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges14AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges13Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges15AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges14Amt , " + Environment.NewLine +

                         "    ADD COLUMN IM_RndOffAccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " AFTER IM_TotalAmt06 ; " + Environment.NewLine;

                        // Runs only after the first table has been altered on the primary
                        // connection and in every company database. Tables are therefore changed
                        // one at a time across all databases, not database by database.
                        SqlCmd = new MySqlCommand(Qry, cn);
                        SqlCmd.ExecuteNonQuery();
                        if (Program.oGlobal.RunAllCompanyPatch == "T")
                        {
                            int i;
                            // The company loop repeats for this table, opening a fresh connection
                            // per database through ConnectForNewConnection. Connections from the
                            // previous table's loop are not reused.
                            for (i = 0; i < objCmp.dtCmpName.Rows.Count; i++)
                            {
                                string CmpDB = (objCmp.dtCmpName.Rows[i]["DBName"]).ToString();
                                cn = objCmp.ConnectForNewConnection(CmpDB);
                                if (cn != null)
                                {
                                    SqlCmd = new MySqlCommand(Qry, cn);
                                    SqlCmd.ExecuteNonQuery();
                                }
                            }
                        }

                        Qry = "";
                        // As with the second table, cn is reset to ConnectForReader(0) so
                        // jobwork_master is altered on that connection first and only then in the
                        // company databases.
                        cn = objCmp.ConnectForReader(0);
                        // Third table, with the identical column set. By this point challan_master
                        // and invoice_master have already been altered in every database reached,
                        // so a failure here leaves those two changed.
                        Qry = " ALTER TABLE jobwork_master " +
                         " ADD COLUMN IM_Charges01AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_TotalAmt01 ,  " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges02AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges01Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges03AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges02Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges04AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges03Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges05AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges04Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Tax01AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_TotalAmt02 , " + Environment.NewLine +
                         "    ADD COLUMN IM_Tax02AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Tax01Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Tax03AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Tax02Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Tax04AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Tax03Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Tax05AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Tax04Amt , " + Environment.NewLine +

                         "    ADD COLUMN IM_Charges06AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_TotalAmt03 , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges07AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges06Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges08AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges07Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges09AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges08Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges10AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges09Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Tax06AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_TotalAmt04 , " + Environment.NewLine +
                         "    ADD COLUMN IM_Tax07AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Tax06Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Tax08AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Tax07Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Tax09AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Tax08Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Tax10AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Tax09Amt , " + Environment.NewLine +

                         "    ADD COLUMN IM_Charges11AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_TotalAmt05 , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges12AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges11Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges13AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges12Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges14AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges13Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges15AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges14Amt , " + Environment.NewLine +

                         "    ADD COLUMN IM_RndOffAccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " AFTER IM_TotalAmt06 ; " + Environment.NewLine;

                        SqlCmd = new MySqlCommand(Qry, cn);
                        SqlCmd.ExecuteNonQuery();
                        if (Program.oGlobal.RunAllCompanyPatch == "T")
                        {
                            int i;
                            for (i = 0; i < objCmp.dtCmpName.Rows.Count; i++)
                            {
                                string CmpDB = (objCmp.dtCmpName.Rows[i]["DBName"]).ToString();
                                cn = objCmp.ConnectForNewConnection(CmpDB);
                                if (cn != null)
                                {
                                    SqlCmd = new MySqlCommand(Qry, cn);
                                    SqlCmd.ExecuteNonQuery();
                                }
                            }
                        }

                        Qry = "";
                        cn = objCmp.ConnectForReader(0);
                        // order_master is the fourth of the six and has an identical clause list.
                        // Any change to the column set has to be repeated in all six statement
                        // strings to keep the tables in step.
                        Qry = " ALTER TABLE order_master " +
                         " ADD COLUMN IM_Charges01AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_TotalAmt01 ,  " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges02AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges01Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges03AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges02Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges04AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges03Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges05AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges04Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Tax01AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_TotalAmt02 , " + Environment.NewLine +
                         "    ADD COLUMN IM_Tax02AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Tax01Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Tax03AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Tax02Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Tax04AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Tax03Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Tax05AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Tax04Amt , " + Environment.NewLine +

                         "    ADD COLUMN IM_Charges06AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_TotalAmt03 , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges07AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges06Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges08AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges07Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges09AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges08Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges10AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges09Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Tax06AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_TotalAmt04 , " + Environment.NewLine +
                         "    ADD COLUMN IM_Tax07AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Tax06Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Tax08AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Tax07Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Tax09AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Tax08Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Tax10AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Tax09Amt , " + Environment.NewLine +

                         "    ADD COLUMN IM_Charges11AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_TotalAmt05 , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges12AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges11Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges13AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges12Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges14AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges13Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges15AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges14Amt , " + Environment.NewLine +

                         "    ADD COLUMN IM_RndOffAccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " AFTER IM_TotalAmt06 ; " + Environment.NewLine;

                        SqlCmd = new MySqlCommand(Qry, cn);
                        // Returns only when the ALTER has finished on the server. MySQL may
                        // rebuild the table for column additions, so a large order_master can hold
                        // the form here for a noticeable time.
                        SqlCmd.ExecuteNonQuery();
                        if (Program.oGlobal.RunAllCompanyPatch == "T")
                        {
                            int i;
                            for (i = 0; i < objCmp.dtCmpName.Rows.Count; i++)
                            {
                                string CmpDB = (objCmp.dtCmpName.Rows[i]["DBName"]).ToString();
                                cn = objCmp.ConnectForNewConnection(CmpDB);
                                if (cn != null)
                                {
                                    SqlCmd = new MySqlCommand(Qry, cn);
                                    SqlCmd.ExecuteNonQuery();
                                }
                            }
                        }

                        Qry = "";
                        cn = objCmp.ConnectForReader(0);
                        // purchase_master is the fifth table; the statement text matches the
                        // others except for the table name.
                        Qry = " ALTER TABLE purchase_master " +
                         " ADD COLUMN IM_Charges01AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_TotalAmt01 ,  " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges02AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges01Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges03AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges02Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges04AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges03Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges05AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges04Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Tax01AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_TotalAmt02 , " + Environment.NewLine +
                         "    ADD COLUMN IM_Tax02AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Tax01Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Tax03AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Tax02Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Tax04AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Tax03Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Tax05AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Tax04Amt , " + Environment.NewLine +

                         "    ADD COLUMN IM_Charges06AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_TotalAmt03 , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges07AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges06Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges08AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges07Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges09AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges08Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges10AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges09Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Tax06AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_TotalAmt04 , " + Environment.NewLine +
                         "    ADD COLUMN IM_Tax07AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Tax06Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Tax08AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Tax07Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Tax09AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Tax08Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Tax10AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Tax09Amt , " + Environment.NewLine +

                         "    ADD COLUMN IM_Charges11AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_TotalAmt05 , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges12AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges11Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges13AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges12Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges14AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges13Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges15AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges14Amt , " + Environment.NewLine +

                         "    ADD COLUMN IM_RndOffAccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " AFTER IM_TotalAmt06 ; " + Environment.NewLine;

                        SqlCmd = new MySqlCommand(Qry, cn);
                        SqlCmd.ExecuteNonQuery();
                        if (Program.oGlobal.RunAllCompanyPatch == "T")
                        {
                            int i;
                            for (i = 0; i < objCmp.dtCmpName.Rows.Count; i++)
                            {
                                string CmpDB = (objCmp.dtCmpName.Rows[i]["DBName"]).ToString();
                                cn = objCmp.ConnectForNewConnection(CmpDB);
                                if (cn != null)
                                {
                                    SqlCmd = new MySqlCommand(Qry, cn);
                                    SqlCmd.ExecuteNonQuery();
                                }
                            }
                        }

                        Qry = "";
                        cn = objCmp.ConnectForReader(0);
                        // purchasechallan_master is the last table. Control reaches the
                        // bookkeeping below only after its statement and company loop have
                        // finished.
                        Qry = " ALTER TABLE purchasechallan_master " +
                         " ADD COLUMN IM_Charges01AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_TotalAmt01 ,  " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges02AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges01Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges03AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges02Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges04AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges03Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges05AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges04Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Tax01AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_TotalAmt02 , " + Environment.NewLine +
                         "    ADD COLUMN IM_Tax02AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Tax01Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Tax03AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Tax02Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Tax04AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Tax03Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Tax05AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Tax04Amt , " + Environment.NewLine +

                         "    ADD COLUMN IM_Charges06AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_TotalAmt03 , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges07AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges06Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges08AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges07Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges09AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges08Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges10AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges09Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Tax06AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_TotalAmt04 , " + Environment.NewLine +
                         "    ADD COLUMN IM_Tax07AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Tax06Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Tax08AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Tax07Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Tax09AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Tax08Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Tax10AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Tax09Amt , " + Environment.NewLine +

                         "    ADD COLUMN IM_Charges11AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_TotalAmt05 , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges12AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges11Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges13AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges12Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges14AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges13Amt , " + Environment.NewLine +
                         "    ADD COLUMN IM_Charges15AccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " after IM_Charges14Amt , " + Environment.NewLine +

                         "    ADD COLUMN IM_RndOffAccId DECIMAL(18,0) NULL DEFAULT 0 " +
                         " AFTER IM_TotalAmt06 ; " + Environment.NewLine;

                        SqlCmd = new MySqlCommand(Qry, cn);
                        // Last run on the primary connection; only the company loop for
                        // purchasechallan_master remains after it.
                        SqlCmd.ExecuteNonQuery();
                        if (Program.oGlobal.RunAllCompanyPatch == "T")
                        {
                            int i;
                            for (i = 0; i < objCmp.dtCmpName.Rows.Count; i++)
                            {
                                string CmpDB = (objCmp.dtCmpName.Rows[i]["DBName"]).ToString();
                                // cn again ends on the last company database and, unlike after the
                                // earlier tables, is not reset. If Save later throws, the catch
                                // message reports that database.
                                cn = objCmp.ConnectForNewConnection(CmpDB);
                                if (cn != null)
                                {
                                    SqlCmd = new MySqlCommand(Qry, cn);
                                    SqlCmd.ExecuteNonQuery();
                                }
                            }
                        }

                    }
                    // Reached both after all six tables are altered and when Get_Id(28) returned a
                    // non-zero value. The version text, with a trailing newline, is stored in a
                    // form field and is not passed to Save.
                    CurrentVerson = "6.2.67.08" + Environment.NewLine;
                    // Disabling the button stops this step from being started again from this
                    // form, where a second run would try to add columns that already exist. It is
                    // the same kind of button state this handler checks on btnPatch27 at the top.
                    btnPatch28.Enabled = false;
                    // ParseExact with the "dd/MM/yyyy" pattern and the invariant culture gives the
                    // same DateTime whatever the machine's regional settings. Text not in that
                    // exact shape would throw FormatException into the catch block.
                    date = DateTime.ParseExact("26/12/2016", "dd/MM/yyyy", CultureInfo.InvariantCulture);
                    // Msg gets the success text before Save is called, so the field holds this
                    // outcome while Save runs.
                    Msg = "Success........" + Environment.NewLine;
                    // Save receives only the step number 28, a fixed user label and two empty
                    // strings. The version text, date and message are not arguments; they are
                    // assigned to form fields just before this call.
                    Save(28, "DevUser", "", "");
                    // The confirmation appears only after Save returns. If Save throws, the
                    // success box never appears and the catch block handles the exception instead.
                    System.Windows.Forms.MessageBox.Show(Msg);
                }
                else
                {
                    // Shown while btnPatch27 is still enabled. No query runs, Save is not called
                    // and btnPatch28 stays enabled, so this step can be tried again once the
                    // earlier one is done.
                    System.Windows.Forms.MessageBox.Show("Please Run Previous Patch ");
                }
            }
            catch (Exception ex)
            {
                // The message carries the fixed text, the database of the last connection used
                // and the error text reported for the failing statement.
                Msg = "Err ~ frmZ_Testing ~  btnPatch18_Click :" + Environment.NewLine +
                      (cn != null ? cn.Database : "") + Environment.NewLine + ex.Message;

                // The message is shown before the failure is recorded, so the user sees the
                // database name and error text even if Save then throws.
                System.Windows.Forms.MessageBox.Show(Msg);
                // Msg is replaced with the short failure text after being displayed, so the
                // detailed error text is not what the field holds when Save runs. CurrentVerson
                // and date are not assigned in this block and keep whatever values they already
                // had.
                Msg = "UnSuccess........";
                // The failure is recorded under the same step number 28 and user label as a
                // success. Between the two calls, only the Msg field differs.
                Save(28, "DevUser", "", "");
                // The button is disabled after a failure too, so no retry can start from this form
                // instance. Tables altered before the failure keep their added columns.
                btnPatch28.Enabled = false;

            }
        }
    }
}
