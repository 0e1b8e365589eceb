/*
 * Applies numbered database patches 29 through 36 from button clicks. Each patch is raw MySQL
 * text, sent first to the current company's database and then, when
 * Program.oGlobal.RunAllCompanyPatch is "T", to every database named in objCmp.dtCmpName. Every
 * click handler follows the same order: confirm the previous patch's button is disabled, ask
 * Get_Id whether the patch number is already recorded, build and run the SQL, then set the shared
 * CurrentVerson, date and Msg fields before calling Save with that patch number. The handlers
 * share the cn connection field, which each company loop reassigns. Hover handlers only attach
 * tooltip text to the buttons.
 */
using LorraTor;
using MySql.Data.MySqlClient;
using System;
using System.Globalization;
using System.Windows.Forms;

namespace ABM_6.MDI
{
    public partial class frmPatchHistory1617 : Form
    {
        /// <summary>
        /// Hover handlers only set the tooltip that describes what each patch changes.
        /// </summary>
        private void btnPatch28_MouseHover(object sender, EventArgs e)
        {
            // SetToolTip replaces any text set earlier for this control, so repeated hovers leave
            // a single tooltip rather than stacking them.
            DescTip.SetToolTip((Control)btnPatch28, "Changes in Database");
        }

        /// <summary>
        /// Adds a hidden parent menu row and two hidden child rows to m_menumaster in each targeted
        /// database, then records patch 29 through Save.
        /// </summary>
        private void btnPatch29_Click(object sender, EventArgs e)
        {
            // Any exception from connecting, executing or the company loop jumps straight to the
            // catch block, so a partial run is still recorded through Save, with the failure text
            // in Msg.
            try
            {
                // Each patch runs only once the previous patch button is disabled. The catch block
                // below also disables its button, so a failed patch still unlocks the next one.
                if (btnPatch28.Enabled == false)
                {
                    // A nonzero Get_Id means this patch number is already recorded. The SQL is
                    // then skipped, but the version, Save call and success message below still
                    // run.
                    if (Get_Id(29) == 0)
                    {
                        // Str collects the statements. Each one ends with a semicolon and a
                        // newline, so the three inserts travel together as one script.
                        string Str = "";

                        // The current company's database is always patched first. The loop below
                        // repeats the same script on each listed company when the all-company flag
                        // is set.
                        cn = objCmp.ConnectForReader(0);

                        // M_GrpNO '0' makes this a top-level menu. The two rows after it point at
                        // '160000' to sit under it, so the parent row is inserted first.
                        Str += " INSERT INTO `m_menumaster` (`M_Id`, `M_Name`, `M_Visible`, `M_MainForm`, `M_FormType`, `M_Form`, `M_Remarks`, `M_GrpNO`) VALUES ('160000', 'mnuFinalAccReports', 'F', 'Account Reports', '', ' ', ' ', '0'); " + System.Environment.NewLine;
                        // The child rows leave M_MainForm as a single space and fill M_FormType
                        // and M_Form instead, which is the reverse of the parent row's pattern.
                        Str += " INSERT INTO `m_menumaster` (`M_Id`, `M_Name`, `M_Visible`, `M_MainForm`, `M_FormType`, `M_Form`, `M_Remarks`, `M_GrpNO`) VALUES ('160010', 'mnuAccMisReports', 'F', ' ', 'MIS Account Reports', 'frmMISReportAccount', ' ', '160000'); " + System.Environment.NewLine;
                        // All three rows are inserted with M_Visible 'F', so none of them is
                        // marked visible by this patch.
                        Str += " INSERT INTO `m_menumaster` (`M_Id`, `M_Name`, `M_Visible`, `M_MainForm`, `M_FormType`, `M_Form`, `M_Remarks`, `M_GrpNO`) VALUES ('160020', 'mnuStockMisReports', 'F', ' ', 'MIS Stock Reports', 'frmMISReportStock', ' ', '160000'); " + System.Environment.NewLine;

                        // All statements in Str go to the server as one batch. If a later
                        // statement fails, the earlier ones stay applied and the exception skips
                        // every remaining company.
                        MySqlCommand cmdNew = new MySqlCommand(Str, cn);
                        // The row count returned by ExecuteNonQuery is ignored. Success here means
                        // only that no exception was raised.
                        cmdNew.ExecuteNonQuery();

                        // The flag is the string "T". Any other value, including null, patches
                        // only the current company.
                        if (Program.oGlobal.RunAllCompanyPatch == "T")
                        {
                            // This overwrites cn with each company's connection. After the loop,
                            // cn refers to the last company, not the current one.
                            for (int j = 0; j < objCmp.dtCmpName.Rows.Count; j++)
                            {
                                // The DBName column of each row supplies the database name passed
                                // to ConnectForNewConnection. If that list also holds the current
                                // company's database, the script runs on it a second time.
                                string CmpNm = objCmp.dtCmpName.Rows[j]["DBName"].ToString();
                                cn = objCmp.ConnectForNewConnection(CmpNm);

                                // A company whose connection comes back null is skipped without
                                // any message, and that skip does not change the recorded outcome.
                                if (cn != null)
                                {
                                    // A new command is built for each company because a
                                    // MySqlCommand is bound to the connection given to its
                                    // constructor. Str itself is reused unchanged.
                                    cmdNew = new MySqlCommand(Str, cn);
                                    cmdNew.ExecuteNonQuery();
                                }
                            }
                        }
                    }

                    // CurrentVerson, date and Msg are all assigned before Save is called, so they
                    // hold this patch's values when it runs.
                    CurrentVerson = "6.2.67.12" + Environment.NewLine;
                    // btnPatch30_Click checks btnPatch29.Enabled, so disabling this button is what
                    // lets patch 30 run.
                    btnPatch29.Enabled = false;
                    // The literal is day/month/year and is parsed with that exact format, so the
                    // current culture does not affect it.
                    date = DateTime.ParseExact("27/12/2016", "dd/MM/yyyy", CultureInfo.InvariantCulture);
                    // Msg is set before Save and is the same text the message box shows after Save
                    // returns.
                    Msg = "Success........" + Environment.NewLine;
                    // The patch number passed here must match the one given to Get_Id above. If
                    // this patch is renumbered, both calls must change together.
                    Save(29, "Mirel", "", "");
                    // The success box appears only after Save returns. If Save throws, control
                    // passes to the catch block, which calls Save again with the failure text.
                    MessageBox.Show(Msg);
                }
                else
                {
                    // Nothing is executed or saved on this path. The button stays enabled, so the
                    // user can retry once the earlier patch has run.
                    MessageBox.Show("Please Run Previous Patch ");
                }
            }
            catch (Exception)
            {
                // Msg is shown here, then replaced before Save, so the stored outcome is
                // "UnSuccess........" whichever statement failed.
                Msg = "Err ~ frmZ_Testing ~  btnPatch18_Click :" + Environment.NewLine;
                // The catch declares no exception variable, so the box shows only this fixed text
                // and no details of the error.
                MessageBox.Show(Msg);
                Msg = "UnSuccess........";
                // This Save runs inside the catch block, so an exception thrown by it leaves the
                // handler unhandled.
                Save(29, "Mirel", "", "");
                // Disabling the button here lets the next patch start even though this one failed.
                btnPatch29.Enabled = false;
            }
        }

        /// <summary>
        /// Disabled buttons raise no MouseHover event, so this tooltip is set only while patch 29
        /// has not yet been run in this session.
        /// </summary>
        private void btnPatch29_MouseHover(object sender, EventArgs e)
        {
            DescTip.SetToolTip((Control)btnPatch29, "Changes in Menumaster");
        }

        /// <summary>
        /// Adds IM_AddAmt and IM_LessAmt to the challan, invoice, jobwork, order, purchase and
        /// purchase challan master tables in each targeted database, then records patch 30.
        /// </summary>
        private void btnPatch30_Click(object sender, EventArgs e)
        {
            try
            {
                // btnPatch29 is disabled by its own handler on both success and failure, so this
                // check passes after any attempt at patch 29.
                if (btnPatch29.Enabled == false)
                {
                    // One Get_Id check guards all six ALTER batches together. There is no check
                    // per table, so a table already altered by an earlier partial run stops this
                    // patch at that table.
                    if (Get_Id(30) == 0)
                    {
                        string Str = "";
                        // Each of the six tables gets its own batch and its own company loop. A
                        // failure part way leaves the earlier tables already altered in every
                        // database reached so far.
                        cn = objCmp.ConnectForReader(0);

                        // IM_LessAmt is placed after IM_AddAmt in the same statement, so the two
                        // ADD clauses must stay in this order. Both need IM_RndOff to exist
                        // already.
                        Str = " ALTER TABLE challan_master ADD COLUMN IM_AddAmt DECIMAL(18,2) NULL DEFAULT 0  after IM_RndOff, " + System.Environment.NewLine;
                        // DEFAULT 0 gives existing rows 0.00 in both new columns, while NULL is
                        // still accepted on later writes.
                        Str += "  ADD COLUMN IM_LessAmt DECIMAL(18,2) NULL DEFAULT 0  after IM_AddAmt  ; " + System.Environment.NewLine;

                        // cmdNew is declared once here and reassigned for each of the five later
                        // batches in this method.
                        MySqlCommand cmdNew = new MySqlCommand(Str, cn);
                        // The columns are added without an existence check. Running the ALTER
                        // again on a table that already has them raises an error, which sends the
                        // patch to the catch block.
                        cmdNew.ExecuteNonQuery();
                        // Only challan_master's ALTER runs in this loop. The next table does not
                        // start until every listed database has been given this one.
                        if (Program.oGlobal.RunAllCompanyPatch == "T")
                        {
                            for (int j = 0; j < objCmp.dtCmpName.Rows.Count; j++)
                            {
                                string CmpNm = objCmp.dtCmpName.Rows[j]["DBName"].ToString();
                                cn = objCmp.ConnectForNewConnection(CmpNm);
                                if (cn != null)
                                {
                                    cmdNew = new MySqlCommand(Str, cn);
                                    cmdNew.ExecuteNonQuery();
                                }
                            }
                        }



                        Str = "";
                        // cn is reconnected to the current company here because the loop above
                        // left it pointing at the last company in the list.
                        cn = objCmp.ConnectForReader(0);

                        // This is the same two-column ALTER as for challan_master. Across the six
                        // batches, only the table name changes.
                        Str = " ALTER TABLE invoice_master ADD COLUMN IM_AddAmt DECIMAL(18,2) NULL DEFAULT 0  after IM_RndOff, " + System.Environment.NewLine;
                        Str += "  ADD COLUMN IM_LessAmt DECIMAL(18,2) NULL DEFAULT 0  after IM_AddAmt  ; " + System.Environment.NewLine;

                        cmdNew = new MySqlCommand(Str, cn);
                        cmdNew.ExecuteNonQuery();
                        if (Program.oGlobal.RunAllCompanyPatch == "T")
                        {
                            for (int j = 0; j < objCmp.dtCmpName.Rows.Count; j++)
                            {
                                string CmpNm = objCmp.dtCmpName.Rows[j]["DBName"].ToString();
                                cn = objCmp.ConnectForNewConnection(CmpNm);
                                if (cn != null)
                                {
                                    cmdNew = new MySqlCommand(Str, cn);
                                    cmdNew.ExecuteNonQuery();
                                }
                            }
                        }



                        Str = "";
                        cn = objCmp.ConnectForReader(0);

                        // jobwork_master also needs an existing IM_RndOff column, because the new
                        // columns are placed after it.
                        Str = " ALTER TABLE jobwork_master ADD COLUMN IM_AddAmt DECIMAL(18,2) NULL DEFAULT 0  after IM_RndOff, " + System.Environment.NewLine;
                        Str += "  ADD COLUMN IM_LessAmt DECIMAL(18,2) NULL DEFAULT 0  after IM_AddAmt  ; " + System.Environment.NewLine;

                        cmdNew = new MySqlCommand(Str, cn);
                        cmdNew.ExecuteNonQuery();
                        if (Program.oGlobal.RunAllCompanyPatch == "T")
                        {
                            for (int j = 0; j < objCmp.dtCmpName.Rows.Count; j++)
                            {
                                string CmpNm = objCmp.dtCmpName.Rows[j]["DBName"].ToString();
                                cn = objCmp.ConnectForNewConnection(CmpNm);
                                if (cn != null)
                                {
                                    cmdNew = new MySqlCommand(Str, cn);
                                    cmdNew.ExecuteNonQuery();
                                }
                            }
                        }

                        Str = "";
                        // The reconnect before each batch has the same reason as the one before
                        // invoice_master: the previous loop left cn on the last listed company.
                        cn = objCmp.ConnectForReader(0);

                        // If order_master fails here, challan, invoice and jobwork masters are
                        // already altered in every database reached, and the catch block still
                        // records patch 30.
                        Str = " ALTER TABLE order_master ADD COLUMN IM_AddAmt DECIMAL(18,2) NULL DEFAULT 0  after IM_RndOff, " + System.Environment.NewLine;
                        Str += "  ADD COLUMN IM_LessAmt DECIMAL(18,2) NULL DEFAULT 0  after IM_AddAmt  ; " + System.Environment.NewLine;

                        cmdNew = new MySqlCommand(Str, cn);
                        cmdNew.ExecuteNonQuery();
                        if (Program.oGlobal.RunAllCompanyPatch == "T")
                        {
                            for (int j = 0; j < objCmp.dtCmpName.Rows.Count; j++)
                            {
                                string CmpNm = objCmp.dtCmpName.Rows[j]["DBName"].ToString();
                                cn = objCmp.ConnectForNewConnection(CmpNm);
                                if (cn != null)
                                {
                                    cmdNew = new MySqlCommand(Str, cn);
                                    cmdNew.ExecuteNonQuery();
                                }
                            }
                        }


                        Str = "";
                        cn = objCmp.ConnectForReader(0);
                        // purchase_master gets the same two columns with the same positions and
                        // defaults.
                        Str = " ALTER TABLE purchase_master ADD COLUMN IM_AddAmt DECIMAL(18,2) NULL DEFAULT 0  after IM_RndOff, " + System.Environment.NewLine;
                        Str += "  ADD COLUMN IM_LessAmt DECIMAL(18,2) NULL DEFAULT 0  after IM_AddAmt  ; " + System.Environment.NewLine;

                        cmdNew = new MySqlCommand(Str, cn);
                        cmdNew.ExecuteNonQuery();
                        if (Program.oGlobal.RunAllCompanyPatch == "T")
                        {
                            for (int j = 0; j < objCmp.dtCmpName.Rows.Count; j++)
                            {
                                string CmpNm = objCmp.dtCmpName.Rows[j]["DBName"].ToString();
                                cn = objCmp.ConnectForNewConnection(CmpNm);
                                if (cn != null)
                                {
                                    cmdNew = new MySqlCommand(Str, cn);
                                    cmdNew.ExecuteNonQuery();
                                }
                            }
                        }


                        Str = "";
                        cn = objCmp.ConnectForReader(0);

                        // This is the last of the six tables. Only when its loop finishes does
                        // control reach the version and Save step below.
                        Str = " ALTER TABLE purchasechallan_master ADD COLUMN IM_AddAmt DECIMAL(18,2) NULL DEFAULT 0  after IM_RndOff, " + System.Environment.NewLine;
                        Str += "  ADD COLUMN IM_LessAmt DECIMAL(18,2) NULL DEFAULT 0  after IM_AddAmt  ; " + System.Environment.NewLine;

                        cmdNew = new MySqlCommand(Str, cn);
                        cmdNew.ExecuteNonQuery();
                        if (Program.oGlobal.RunAllCompanyPatch == "T")
                        {
                            for (int j = 0; j < objCmp.dtCmpName.Rows.Count; j++)
                            {
                                string CmpNm = objCmp.dtCmpName.Rows[j]["DBName"].ToString();
                                cn = objCmp.ConnectForNewConnection(CmpNm);
                                if (cn != null)
                                {
                                    cmdNew = new MySqlCommand(Str, cn);
                                    cmdNew.ExecuteNonQuery();
                                }
                            }
                        }

                    }

                    // Patch 30 records the same version string as patch 29.
                    CurrentVerson = "6.2.67.12" + Environment.NewLine;
                    btnPatch30.Enabled = false;
                    date = DateTime.ParseExact("27/12/2016", "dd/MM/yyyy", CultureInfo.InvariantCulture);
                    Msg = "Success........" + Environment.NewLine;
                    // Save is called with 30 here and with 30 again in the catch block, so one
                    // patch number covers all six tables whatever the outcome.
                    Save(30, "Mirel", "", "");
                    MessageBox.Show(Msg);
                }
                else
                {
                    MessageBox.Show("Please Run Previous Patch ");
                }
            }
            catch (Exception)
            {
                // Whichever of the six tables failed, the same failure is saved under patch 30.
                // Tables altered earlier remain altered.
                Msg = "Err ~ frmZ_Testing ~  btnPatch18_Click :" + Environment.NewLine;
                MessageBox.Show(Msg);
                Msg = "UnSuccess........";
                Save(30, "Mirel", "", "");
                btnPatch30.Enabled = false;
            }
        }

        private void btnPatch30_MouseHover(object sender, EventArgs e)
        {
            // The tooltip only describes the patch. Hovering neither checks Get_Id nor changes the
            // enabled state.
            DescTip.SetToolTip((Control)btnPatch30, "Changes in Database");
        }

        /// <summary>
        /// Adds one row to z_keywords in each targeted database, then records patch 31.
        /// </summary>
        private void btnPatch31_Click(object sender, EventArgs e)
        {
            try
            {
                if (btnPatch30.Enabled == false)
                {
                    // Get_Id(31) is the only guard against inserting this row twice, because the
                    // statement carries no existence check of its own.
                    if (Get_Id(31) == 0)
                    {
                        string Str = "";
                        // cn is reassigned first, so whatever connection an earlier handler left
                        // in the shared field is replaced by the current company's.
                        cn = objCmp.ConnectForReader(0);
                        // The VALUES list is positional, with nine values and no column names. It
                        // must match z_keywords' column count and order, or the insert fails.
                        Str = " INSERT INTO z_keywords VALUES ('67', '1', '67', '1', 'G', '0', 'FormType', 'FormType', ' ');";

                        // Str holds a single statement here, unlike patches 29 and 32, which batch
                        // several.
                        MySqlCommand cmdNew = new MySqlCommand(Str, cn);
                        cmdNew.ExecuteNonQuery();
                        if (Program.oGlobal.RunAllCompanyPatch == "T")
                        {
                            for (int j = 0; j < objCmp.dtCmpName.Rows.Count; j++)
                            {
                                string CmpNm = objCmp.dtCmpName.Rows[j]["DBName"].ToString();
                                cn = objCmp.ConnectForNewConnection(CmpNm);
                                if (cn != null)
                                {
                                    cmdNew = new MySqlCommand(Str, cn);
                                    cmdNew.ExecuteNonQuery();
                                }
                            }
                        }
                    }

                    // Save records patch 31 here even when Get_Id skipped the insert.
                    CurrentVerson = "6.2.67.20" + Environment.NewLine;
                    btnPatch31.Enabled = false;
                    date = DateTime.ParseExact("02/01/2017", "dd/MM/yyyy", CultureInfo.InvariantCulture);
                    Msg = "Success........" + Environment.NewLine;
                    // The Get_Id check above and this Save both use 31, so they must stay in step.
                    Save(31, "Mirel", "", "");
                    MessageBox.Show(Msg);
                }
                else
                {
                    MessageBox.Show("Please Run Previous Patch ");
                }
            }
            catch (Exception)
            {
                // As in the other handlers, this text is fixed and does not say which statement or
                // database failed.
                Msg = "Err ~ frmZ_Testing ~  btnPatch18_Click :" + Environment.NewLine;
                MessageBox.Show(Msg);
                Msg = "UnSuccess........";
                Save(31, "Mirel", "", "");
                btnPatch31.Enabled = false;
            }
        }

        private void btnPatch31_MouseHover(object sender, EventArgs e)
        {
            // Tooltip text is the only effect of hovering over this button.
            DescTip.SetToolTip((Control)btnPatch31, "Changes in Keyword");
        }

        private void btnPatch32_MouseHover(object sender, EventArgs e)
        {
            // The tooltip refers to the item_size table that patch 32 creates.
            DescTip.SetToolTip((Control)btnPatch32, "Add New Table");
        }

        /// <summary>
        /// Adds two size rows, renames size 5, and creates item_size keyed by item and size in each
        /// targeted database, then records patch 32.
        /// </summary>
        private void btnPatch32_Click(object sender, EventArgs e)
        {
            try
            {
                // Patch 32 waits on btnPatch31, which its handler disables on both success and
                // failure.
                if (btnPatch31.Enabled == false)
                {
                    if (Get_Id(32) == 0)
                    {
                        string Str = "";

                        cn = objCmp.ConnectForReader(0);

                        // Size ids 6 and 7 are new rows and id 5 is renamed in the same batch. If
                        // either id already exists, the insert fails before item_size is created.
                        Str += " INSERT INTO `size_master` (`S_Id`, `S_Name`, `S_DefaultValue`, `S_Type`) VALUES ('6', '3XL', '0.00', ' '); " + System.Environment.NewLine;
                        Str += " INSERT INTO `size_master` (`S_Id`, `S_Name`, `S_DefaultValue`, `S_Type`) VALUES ('7', '4XL', '0.00', ' '); " + System.Environment.NewLine;
                        // The UPDATE matches only on S_Id. If no row has id 5, it changes nothing
                        // and raises no error, so the batch continues.
                        Str += " UPDATE `size_master` SET `S_Name`='2XL' WHERE `S_Id`='5'; " + System.Environment.NewLine;

                        // The composite primary key allows one row per item and size pair. Without
                        // IF NOT EXISTS, a second run fails because the table already exists.
                        Str += "  CREATE  TABLE `item_size` ( " + System.Environment.NewLine;
                        // IM_ItemId and IM_SizeId are NOT NULL because together they form the
                        // primary key. The other columns are optional, with empty or zero
                        // defaults.
                        Str += "   `IM_ItemId` DECIMAL(18,0) NOT NULL , " + System.Environment.NewLine;
                        Str += "   `IM_SizeId` DECIMAL(18,0) NOT NULL , " + System.Environment.NewLine;
                        Str += "   `IM_Size` VARCHAR(45) NULL DEFAULT '', " + System.Environment.NewLine;
                        Str += "   `IM_SRate` DECIMAL(18,2) NULL DEFAULT 0  , " + System.Environment.NewLine;
                        Str += "   `IM_PRate` DECIMAL(18,2) NULL DEFAULT 0 , " + System.Environment.NewLine;
                        // A second rate or size for the same item and size pair has to update the
                        // existing row, because inserting another row with that pair fails on this
                        // key.
                        Str += "   PRIMARY KEY (`IM_ItemId`, `IM_SizeId`) ); " + System.Environment.NewLine;


                        MySqlCommand cmdNew = new MySqlCommand(Str, cn);
                        // The inserts and update run before CREATE TABLE within this batch. A
                        // failure at CREATE therefore leaves the size rows already changed in that
                        // database.
                        cmdNew.ExecuteNonQuery();
                        if (Program.oGlobal.RunAllCompanyPatch == "T")
                        {
                            for (int j = 0; j < objCmp.dtCmpName.Rows.Count; j++)
                            {
                                string CmpNm = objCmp.dtCmpName.Rows[j]["DBName"].ToString();
                                cn = objCmp.ConnectForNewConnection(CmpNm);
                                if (cn != null)
                                {
                                    cmdNew = new MySqlCommand(Str, cn);
                                    cmdNew.ExecuteNonQuery();
                                }
                            }
                        }

                    }

                    // Patch 33 saves this same version string, so patches 32 and 33 share one
                    // version value.
                    CurrentVerson = "6.2.68.5" + Environment.NewLine;
                    btnPatch32.Enabled = false;
                    date = DateTime.ParseExact("05/01/2017", "dd/MM/yyyy", CultureInfo.InvariantCulture);
                    Msg = "Success........" + Environment.NewLine;
                    Save(32, "Mirel", "", "");
                    MessageBox.Show(Msg);
                }
                else
                {
                    MessageBox.Show("Please Run Previous Patch ");
                }
            }
            catch (Exception)
            {
                Msg = "Err ~ frmZ_Testing ~  btnPatch18_Click :" + Environment.NewLine;
                MessageBox.Show(Msg);
                Msg = "UnSuccess........";
                Save(32, "Mirel", "", "");
                btnPatch32.Enabled = false;
            }
        }

        private void btnPatch33_MouseHover(object sender, EventArgs e)
        {
            // The tooltip refers to the R_SizeId and R_Size columns that patch 33 adds to
            // rate_list.
            DescTip.SetToolTip((Control)btnPatch33, "Add New Field In RateList");
        }

        /// <summary>
        /// Alters rate_list in each targeted database: adds size id and size name columns and
        /// redefines several existing columns' types and defaults, then records patch 33.
        /// </summary>
        private void btnPatch33_Click(object sender, EventArgs e)
        {
            try
            {
                if (btnPatch32.Enabled == false)
                {
                    if (Get_Id(33) == 0)
                    {
                        string Str = "";

                        // The whole change is one ALTER TABLE statement, so each database receives
                        // a single statement rather than a batch.
                        cn = objCmp.ConnectForReader(0);

                        // CHANGE COLUMN keeps each name and only redefines its type and default.
                        // The new R_SizeId must come before R_Size because R_Size is placed after
                        // it.
                        Str += " ALTER TABLE `rate_list` ADD COLUMN `R_SizeId` DECIMAL(18,0) NULL DEFAULT 0  AFTER `R_Extra3` , ADD COLUMN `R_Size` VARCHAR(45) NULL  AFTER `R_SizeId` , CHANGE COLUMN `R_MacId` `R_MacId` DECIMAL(18,0) NULL DEFAULT 0  , CHANGE COLUMN `R_RecId` `R_RecId` DECIMAL(18,0) NULL DEFAULT 0  , CHANGE COLUMN `R_UserId` `R_UserId` DECIMAL(18,0) NULL DEFAULT 0  , CHANGE COLUMN `R_CustId` `R_CustId` DECIMAL(18,0) NULL DEFAULT 0  , CHANGE COLUMN `R_ItemId` `R_ItemId` DECIMAL(18,0) NULL DEFAULT 0  , CHANGE COLUMN `R_Rate` `R_Rate` DECIMAL(18,2) NULL DEFAULT 0  , CHANGE COLUMN `R_Extra1` `R_Extra1` VARCHAR(500) NULL  , CHANGE COLUMN `R_Extra2` `R_Extra2` VARCHAR(500) NULL  , CHANGE COLUMN `R_Extra3` `R_Extra3` VARCHAR(500) NULL  ; " + System.Environment.NewLine;

                        // Redefining the id and rate columns as NULL DEFAULT 0 means rows inserted
                        // later without those columns get 0 rather than no value.
                        MySqlCommand cmdNew = new MySqlCommand(Str, cn);
                        cmdNew.ExecuteNonQuery();
                        // In a database that already has R_SizeId, the ADD clause fails and the
                        // run moves to the catch block for patch 33.
                        if (Program.oGlobal.RunAllCompanyPatch == "T")
                        {
                            for (int j = 0; j < objCmp.dtCmpName.Rows.Count; j++)
                            {
                                string CmpNm = objCmp.dtCmpName.Rows[j]["DBName"].ToString();
                                cn = objCmp.ConnectForNewConnection(CmpNm);
                                if (cn != null)
                                {
                                    cmdNew = new MySqlCommand(Str, cn);
                                    cmdNew.ExecuteNonQuery();
                                }
                            }
                        }
                    }


                    CurrentVerson = "6.2.68.5" + Environment.NewLine;
                    btnPatch33.Enabled = false;
                    date = DateTime.ParseExact("06/01/2017", "dd/MM/yyyy", CultureInfo.InvariantCulture);
                    Msg = "Success........" + Environment.NewLine;
                    Save(33, "Mirel", "", "");
                    MessageBox.Show(Msg);

                }
                else
                {
                    MessageBox.Show("Please Run Previous Patch ");
                }
            }
            catch (Exception)
            {
                Msg = "Err ~ frmZ_Testing ~  btnPatch18_Click :" + Environment.NewLine;
                MessageBox.Show(Msg);
                Msg = "UnSuccess........";
                Save(33, "Mirel", "", "");
                btnPatch33.Enabled = false;
            }
        }

        private void btnPatch34_MouseHover(object sender, EventArgs e)
        {
            // This tooltip describes patch 34, which rebuilds the rows under menu group 160000.
            DescTip.SetToolTip((Control)btnPatch34, "Add New Menu for MIS Reports");
        }

        /// <summary>
        /// Replaces the child rows of menu group 160000 with four visible report entries in each
        /// targeted database, then records patch 34.
        /// </summary>
        private void btnPatch34_Click(object sender, EventArgs e)
        {
            try
            {
                if (btnPatch33.Enabled == false)
                {
                    if (Get_Id(34) == 0)
                    {
                        string Str = "";

                        cn = objCmp.ConnectForReader(0);
                        // Rows 160010 to 160040 are deleted before the inserts, so ids left by
                        // patch 29 cannot collide with the new rows.
                        Str += " DELETE FROM m_menumaster WHERE `M_Id`='160010'; " + System.Environment.NewLine;
                        // Each DELETE matches one M_Id. An id with no row deletes nothing and does
                        // not stop the batch.
                        Str += " DELETE FROM m_menumaster WHERE `M_Id`='160020'; " + System.Environment.NewLine;
                        Str += " DELETE FROM m_menumaster WHERE `M_Id`='160030'; " + System.Environment.NewLine;
                        Str += " DELETE FROM m_menumaster WHERE `M_Id`='160040'; " + System.Environment.NewLine;
                        // The parent menu stays hidden ('F'), while the new child rows are
                        // inserted visible ('T').
                        Str += " UPDATE m_menumaster SET M_Visible='F' WHERE `M_Id`='160000'; " + System.Environment.NewLine;
                        // These inserts give no column list, so the eight values rely on
                        // m_menumaster's column order, which patch 29 spells out as M_Id through
                        // M_GrpNO.
                        Str += " INSERT INTO m_menumaster VALUES ('160010', 'mnuMISsalepurchaseregister', 'T', ' ', 'Sale Purchase Register', 'frmMISSalePurchaseRegister', ' ', '160000'); " + System.Environment.NewLine;
                        Str += " INSERT INTO m_menumaster VALUES ('160020', 'mnuMISbankcashregisters', 'T', ' ', 'Bank Cash Register', 'frmMISBankCashRegister', ' ', '160000'); " + System.Environment.NewLine;
                        Str += " INSERT INTO m_menumaster VALUES ('160030', 'mnuMISoutstandingreports', 'T', ' ', 'Outstanding Reports', 'frmMISOutstandingReports', ' ', '160000'); " + System.Environment.NewLine;
                        // This row is inserted under the id '163040', not one of the deleted ids.
                        // Rerunning only its insert would collide on that key.
                        Str += " INSERT INTO m_menumaster VALUES ('163040', 'mnuMISStockports', 'T', ' ', 'Stock Reports', 'frmMISStockReports', ' ', '160000'); " + System.Environment.NewLine;

                        // Str runs as one batch. A failed insert leaves the deletes, the update
                        // and any earlier inserts already applied in that database.
                        MySqlCommand cmdNew = new MySqlCommand(Str, cn);
                        cmdNew.ExecuteNonQuery();
                        if (Program.oGlobal.RunAllCompanyPatch == "T")
                        {
                            for (int j = 0; j < objCmp.dtCmpName.Rows.Count; j++)
                            {
                                string CmpNm = objCmp.dtCmpName.Rows[j]["DBName"].ToString();
                                cn = objCmp.ConnectForNewConnection(CmpNm);
                                if (cn != null)
                                {
                                    cmdNew = new MySqlCommand(Str, cn);
                                    cmdNew.ExecuteNonQuery();
                                }
                            }
                        }
                    }
                    // The version, button state and date are set only after every targeted
                    // database has run the batch, or after Get_Id skipped it.
                    CurrentVerson = "6.2.68.13" + Environment.NewLine;
                    btnPatch34.Enabled = false;
                    date = DateTime.ParseExact("12/01/2017", "dd/MM/yyyy", CultureInfo.InvariantCulture);
                    Msg = "Success........" + Environment.NewLine;
                    Save(34, "Mirel", "", "");
                    MessageBox.Show(Msg);
                }
                else
                {
                    MessageBox.Show("Please Run Previous Patch ");
                }
            }
            catch (Exception)
            {
                Msg = "Err ~ frmZ_Testing ~  btnPatch18_Click :" + Environment.NewLine;
                MessageBox.Show(Msg);
                Msg = "UnSuccess........";
                Save(34, "Mirel", "", "");
                btnPatch34.Enabled = false;
            }
        }

        private void btnPatch35_MouseHover(object sender, EventArgs e)
        {
            // The tooltip refers to the Analysis menu rows that patch 35 inserts.
            DescTip.SetToolTip((Control)btnPatch35, "Add New Menu for Analysis");
        }

        /// <summary>
        /// Renames the 160000 menu group and adds a three-level Analysis menu in each targeted
        /// database, then records patch 35.
        /// </summary>
        private void btnPatch35_Click(object sender, EventArgs e)
        {
            try
            {
                if (btnPatch34.Enabled == false)
                {
                    // The rename and the four inserts are guarded together. If 170000 already
                    // exists, the insert fails after the rename has been applied.
                    if (Get_Id(35) == 0)
                    {
                        string Str = "";

                        cn = objCmp.ConnectForReader(0);
                        // This renames the top-level label of the menu group that patches 29 and
                        // 34 built.
                        Str += " UPDATE `m_menumaster` SET `M_MainForm`='MIS Reports' WHERE `M_Id`='160000'; " + System.Environment.NewLine;
                        // Analysis is a new top level, '170010' and '170020' sit under it, and
                        // '170011' is nested one level deeper under '170010'.
                        Str += " INSERT INTO `m_menumaster` (`M_Id`, `M_Name`, `M_Visible`, `M_MainForm`, `M_FormType`, `M_Form`, `M_Remarks`, `M_GrpNO`) VALUES ('170000', 'mnuAnalysis', 'F', 'Analysis', ' ', ' ', ' ', '0'); " + System.Environment.NewLine;
                        // 170010 has no form name because it acts as the parent of 170011 rather
                        // than opening a form itself.
                        Str += " INSERT INTO `m_menumaster` (`M_Id`, `M_Name`, `M_Visible`, `M_MainForm`, `M_FormType`, `M_Form`, `M_Remarks`, `M_GrpNO`) VALUES ('170010', 'mnuSalesAnalysis', 'F', ' ', 'Sales Analysis', ' ', ' ', '170000'); " + System.Environment.NewLine;
                        // 170020 gets no form and has no child rows in this patch.
                        Str += " INSERT INTO `m_menumaster` (`M_Id`, `M_Name`, `M_Visible`, `M_MainForm`, `M_FormType`, `M_Form`, `M_Remarks`, `M_GrpNO`) VALUES ('170020', 'mnuPurchaseAnalysis', 'F', ' ', 'Purchase Analysis', ' ', ' ', '170000'); " + System.Environment.NewLine;
                        // The row for 170011 comes after its parent 170010 in the same batch, so
                        // the parent exists by the time this row is written.
                        Str += " INSERT INTO `m_menumaster` (`M_Id`, `M_Name`, `M_Visible`, `M_MainForm`, `M_FormType`, `M_Form`, `M_Remarks`, `M_GrpNO`) VALUES ('170011', 'mnuSalesPurchaseMonthlySummary', 'F', ' ', 'Sales Purchase Summary', 'frmSalesPurchaseSummary', ' ', '170010'); " + System.Environment.NewLine;


                        // The rename and all four inserts go to the server as a single command for
                        // each database.
                        MySqlCommand cmdNew = new MySqlCommand(Str, cn);
                        cmdNew.ExecuteNonQuery();
                        if (Program.oGlobal.RunAllCompanyPatch == "T")
                        {
                            for (int j = 0; j < objCmp.dtCmpName.Rows.Count; j++)
                            {
                                string CmpNm = objCmp.dtCmpName.Rows[j]["DBName"].ToString();
                                cn = objCmp.ConnectForNewConnection(CmpNm);
                                if (cn != null)
                                {
                                    cmdNew = new MySqlCommand(Str, cn);
                                    cmdNew.ExecuteNonQuery();
                                }
                            }
                        }
                    }

                    // The version value is set after the SQL step, so it applies whether the
                    // statements ran or Get_Id skipped them.
                    CurrentVerson = "6.2.68.16" + Environment.NewLine;
                    btnPatch35.Enabled = false;
                    date = DateTime.ParseExact("17/01/2017", "dd/MM/yyyy", CultureInfo.InvariantCulture);
                    Msg = "Success........" + Environment.NewLine;
                    Save(35, "Mirel", "", "");
                    MessageBox.Show(Msg);
                }
                else
                {
                    MessageBox.Show("Please Run Previous Patch ");
                }
            }
            catch (Exception)
            {
                Msg = "Err ~ frmZ_Testing ~  btnPatch18_Click :" + Environment.NewLine;
                MessageBox.Show(Msg);
                Msg = "UnSuccess........";
                Save(35, "Mirel", "", "");
                btnPatch35.Enabled = false;
            }
        }

        /// <summary>
        /// Adds an IM_Hide flag column to item_color in each targeted database, then records patch
        /// 36.
        /// </summary>
        private void btnPatch36_Click(object sender, EventArgs e)
        {
            try
            {
                // Patch 36 waits on btnPatch35 in the same way each patch waits on the one before
                // it.
                if (btnPatch35.Enabled == false)
                {
                    if (Get_Id(36) == 0)
                    {
                        string Str = "";

                        cn = objCmp.ConnectForReader(0);
                        // NOT NULL with DEFAULT 'F' fills 'F' into every existing item_color row
                        // when the column is added.
                        Str += " ALTER TABLE `item_color` ADD COLUMN `IM_Hide` VARCHAR(10) NOT NULL DEFAULT 'F'  AFTER `IM_ColorId` ; ";
                        MySqlCommand cmdNew = new MySqlCommand(Str, cn);
                        // The ALTER needs an existing IM_ColorId column to place IM_Hide after.
                        // Without it, or with IM_Hide already present, the statement fails and
                        // patch 36 goes to the catch block.
                        cmdNew.ExecuteNonQuery();
                        if (Program.oGlobal.RunAllCompanyPatch == "T")
                        {
                            for (int j = 0; j < objCmp.dtCmpName.Rows.Count; j++)
                            {
                                string CmpNm = objCmp.dtCmpName.Rows[j]["DBName"].ToString();
                                cn = objCmp.ConnectForNewConnection(CmpNm);
                                if (cn != null)
                                {
                                    cmdNew = new MySqlCommand(Str, cn);
                                    cmdNew.ExecuteNonQuery();
                                }
                            }
                        }
                    }

                    // Disabling btnPatch36 on the next line ends this file's chain. No handler
                    // here checks its state afterwards.
                    CurrentVerson = "6.2.68.22" + Environment.NewLine;
                    btnPatch36.Enabled = false;
                    date = DateTime.ParseExact("23/01/2017", "dd/MM/yyyy", CultureInfo.InvariantCulture);
                    Msg = "Success........" + Environment.NewLine;
                    Save(36, "Mirel", "", "");
                    MessageBox.Show(Msg);
                }
                else
                {
                    MessageBox.Show("Please Run Previous Patch ");
                }
            }
            catch (Exception)
            {
                Msg = "Err ~ frmZ_Testing ~  btnPatch18_Click :" + Environment.NewLine;
                MessageBox.Show(Msg);
                Msg = "UnSuccess........";
                // The failure record uses the same Save call as success and differs only in the
                // Msg text.
                Save(36, "Mirel", "", "");
                btnPatch36.Enabled = false;
            }
        }

        private void btnPatch36_MouseHover(object sender, EventArgs e)
        {
            // Setting the tooltip is the only effect of hovering over this button.
            DescTip.SetToolTip((Control)btnPatch36, "Add New Field In item_color table");
        }
    }
}
