/*
 * Runs patches 11 to 21 of an ordered upgrade chain, one per button click. The patches change the
 * company databases, the per-company INI files and the Theme folder under the startup path. A
 * handler goes ahead only when the previous patch's button is already disabled, and it ends by
 * disabling its own button, which unlocks the next patch. The SQL patches ask Get_Id about their
 * patch number and run only when it returns 0. They run first on the connection from
 * ConnectForReader(0), then on each database in objCmp.dtCmpName when RunAllCompanyPatch is "T".
 * Both the success path and the catch path end in Save with the patch number, and the hover
 * handlers only set tooltip text.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using LorraTor;
using System.Drawing.Printing;
using ABM6_Account;
using System.IO;
namespace ABM_6.MDI
{
    public partial class frmPatchHistory1617 : Form
    {
        /// <summary>
        /// Patch 11 adds twelve DECIMAL(18,2) amount columns to rpt_finalaccounts in one ALTER
        /// TABLE. If Get_Id(11) is nonzero, the ALTER is skipped, but the version text, date, Save
        /// call and button disabling below still happen. So clicking a recorded patch again still
        /// records it again.
        /// </summary>
        private void btnPatch11_Click(object sender, EventArgs e)
        {
            try
            {
                // This is how the chain keeps its order. Every handler disables its own button at
                // the end, so an enabled patch 10 button sends control to the message in the else
                // branch and nothing is changed.
                if (btnPatch10.Enabled ==false)
                {
                    // The schema change runs only when Get_Id returns 0 for this patch number. Any
                    // other value skips straight to the bookkeeping after this block.
                    if (Get_Id(11) == 0)
                    {
                        cn = objCmp.ConnectForReader(0);
                        string Qry = "";
                        // Each ADD COLUMN puts its column AFTER the one added by the clause before
                        // it, and the first one needs T_Visible to exist already. Reordering the
                        // twelve clauses would make an AFTER name a column not yet created, and
                        // the statement would fail. Environment.NewLine only adds whitespace to
                        // the SQL text.
                        Qry = Qry + " ALTER TABLE rpt_finalaccounts ADD COLUMN T_OpeningCr DECIMAL(18,2) NULL DEFAULT 0  AFTER T_Visible , " + Environment.NewLine;
                        Qry = Qry + "  ADD COLUMN T_OpeningDr DECIMAL(18,2) NULL DEFAULT 0  AFTER T_OpeningCr , " + Environment.NewLine;
                        Qry = Qry + "  ADD COLUMN T_DiffOpCr DECIMAL(18,2) NULL DEFAULT 0  AFTER T_OpeningDr , " + Environment.NewLine;
                        Qry = Qry + "  ADD COLUMN T_DiffOpDr DECIMAL(18,2) NULL DEFAULT 0  AFTER T_DiffOpCr , " + Environment.NewLine;
                        Qry = Qry + "  ADD COLUMN T_TotalOpCr DECIMAL(18,2) NULL DEFAULT 0  AFTER T_DiffOpDr , " + Environment.NewLine;
                        Qry = Qry + "  ADD COLUMN T_TotalOpDr DECIMAL(18,2) NULL DEFAULT 0  AFTER T_TotalOpCr , " + Environment.NewLine;
                        Qry = Qry + "  ADD COLUMN T_Debit DECIMAL(18,2) NULL DEFAULT 0  AFTER T_TotalOpDr , " + Environment.NewLine;
                        Qry = Qry + "  ADD COLUMN T_Credit DECIMAL(18,2) NULL DEFAULT 0  AFTER T_Debit , " + Environment.NewLine;
                        Qry = Qry + "  ADD COLUMN T_DiffDebit DECIMAL(18,2) NULL DEFAULT 0  AFTER T_Credit , " + Environment.NewLine;
                        Qry = Qry + "  ADD COLUMN T_DiffCredit DECIMAL(18,2) NULL DEFAULT 0  AFTER T_DiffDebit , " + Environment.NewLine;
                        Qry = Qry + "  ADD COLUMN T_TotalDebit DECIMAL(18,2) NULL DEFAULT 0  AFTER T_DiffCredit , " + Environment.NewLine;
                        // This last clause ends with a semicolon instead of a comma, which closes
                        // the single ALTER TABLE statement.
                        Qry = Qry + "  ADD COLUMN T_TotalCredit DECIMAL(18,2) NULL DEFAULT 0  AFTER T_TotalDebit ;  " + Environment.NewLine;

                        MySqlCommand cmd = new MySqlCommand(Qry, cn);
                        // If a column already exists on this database, MySQL rejects the ALTER and
                        // the exception goes to the catch. The catch still records patch 11 and
                        // disables its button.
                        cmd.ExecuteNonQuery();
                        // The flag must be exactly the string "T". Any other value, including
                        // lower case or null, limits the patch to the first connection.
                        if (Program.oGlobal.RunAllCompanyPatch == "T")
                        {
                            // Each row of dtCmpName supplies one DBName. For example, with three
                            // rows the same Qry text runs three more times after the first
                            // execution.
                            for (int i = 0; i < objCmp.dtCmpName.Rows.Count; i++)
                            {
                                string strDBName = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
                                // cn is overwritten on each pass, and a null connection skips that
                                // company without any message. If the second company throws, the
                                // first stays altered and control jumps to the catch, so the later
                                // companies are not patched.
                                cn = objCmp.ConnectForNewConnection(strDBName);
                                if (cn != null)
                                {
                                    cmd = new MySqlCommand(Qry, cn);
                                    cmd.ExecuteNonQuery();
                                }
                            }
                        }
                    }
                    // CurrentVerson, date and Msg are assigned here, so by the time Save is called
                    // they hold this patch's values. The trailing NewLine is part of the text
                    // stored in CurrentVerson and Msg.
                    CurrentVerson = "6.2.64.39" + Environment.NewLine;
                    this.btnPatch11.Enabled = false;
                    // The literal is parsed as day/month/year whatever the current culture.
                    this.date = DateTime.ParseExact("10/09/2016", "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    Msg = "Success........" + Environment.NewLine;
                    // Save gets the patch number, a person's name and two empty strings.
                    Save(11, "Nisha", "", "");
                    MessageBox.Show(Msg);
                }
                else
                {
                    // Reached only while patch 10's button is still enabled. No SQL runs and Save
                    // is not called.
                    MessageBox.Show("Please Run Previous Patch ");
                }
            }
            catch (Exception ex)
            {
                // The error message shown to the user does not include the exception text. Msg is
                // then replaced with the failure text before Save, so Save sees "UnSuccess" rather
                // than the message the user saw. Because the button is disabled here too, patch 12
                // becomes runnable after a failure.
                Msg = "Err ~ frmZ_Testing ~  btnPatch11_Click :" + Environment.NewLine;
                MessageBox.Show(Msg);
                Msg = "UnSuccess........";
                Save(11, "Pooja", "", "");
                this.btnPatch11.Enabled = false;
            }
        }
        /// <summary>
        /// This text is the only description of the patch that the user sees, and it is set again
        /// on every hover.
        /// </summary>
        private void btnPatch11_MouseHover(object sender, EventArgs e)
        {
            DescTip.SetToolTip(this.btnPatch11, "Add New Field In rpt_finalaccounts");
        }
        /// <summary>
        /// Patch 12 adds AM_Prefix and AM_Suffix to account_master, after AM_DeleteFlag, with an
        /// empty-string default. Patch 19 places AM_Type after AM_Suffix, so it needs this patch to
        /// have run on each database it touches.
        /// </summary>
        private void btnPatch12_Click(object sender, EventArgs e)
        {
            try
            {
                //Add N Field In account_master AM_Prefix ,AM_Suffix
                if (btnPatch11.Enabled == false)
                {
                    if (Get_Id(12) == 0)
                    {
                        cn = objCmp.ConnectForReader(0);
                        string Qry = "";
                        // VARCHAR(3) limits each prefix and suffix to three characters. One ALTER
                        // statement adds both columns.
                        Qry = Qry + " ALTER TABLE account_master ADD COLUMN AM_Prefix VARCHAR(3) NULL DEFAULT ''  AFTER AM_DeleteFlag , ADD COLUMN AM_Suffix VARCHAR(3) NULL DEFAULT ''  AFTER AM_Prefix ";
                        MySqlCommand cmd = new MySqlCommand(Qry, cn);
                        cmd.ExecuteNonQuery();
                        // This uses the same all-company pass as patch 11. A database that already
                        // has either column throws and sends control to the catch.
                        if (Program.oGlobal.RunAllCompanyPatch == "T")
                        {
                            for (int i = 0; i < objCmp.dtCmpName.Rows.Count; i++)
                            {
                                //Run For All Company
                                string strDBName = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
                                cn = objCmp.ConnectForNewConnection(strDBName);
                                if (cn != null)
                                {
                                    cmd = new MySqlCommand(Qry, cn);
                                    cmd.ExecuteNonQuery();
                                }
                            }
                        }
                    }
                    // As in patch 11, this bookkeeping runs whether or not Get_Id(12) let the
                    // ALTER run.
                    CurrentVerson = "6.2.64.42" + Environment.NewLine;
                    this.btnPatch12.Enabled = false;
                    this.date = DateTime.ParseExact("12/09/2016", "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    Msg = "Success........" + Environment.NewLine;
                    Save(12, "Nisha", "", "");
                    MessageBox.Show(Msg);
                }
                else
                {
                    MessageBox.Show("Please Run Previous Patch ");
                }
            }
            catch (Exception ex)
            {
                Msg = "Err ~ frmZ_Testing ~  btnPatch12_Click :" + Environment.NewLine;
                MessageBox.Show(Msg);
                Msg = "UnSuccess........";
                Save(12, "Pooja", "", "");
                this.btnPatch12.Enabled = false;
            }
        }
        private void btnPatch12_MouseHover(object sender, EventArgs e)
        {
            DescTip.SetToolTip(this.btnPatch12, "Add New Field In account_master");
        }
        /// <summary>
        /// Patch 13 zeroes AM_Opening for account_master rows flagged deleted with 'T'. It then
        /// removes the rows flagged 'T' from setting_finalacc and account_balance.
        /// </summary>
        private void btnPatch13_Click(object sender, EventArgs e)
        {
            try
            {
                if (btnPatch12.Enabled == false)
                {
                    if (Get_Id(13) == 0)
                    {
                        cn = objCmp.ConnectForReader(0);
                        string Qry = "";
                        // The three statements are joined with semicolons and sent in one
                        // ExecuteNonQuery. If a later statement fails, this code does not undo the
                        // earlier ones.
                        Qry = " update  account_master set  AM_Opening = 0  where AM_DeleteFlag = 'T'; ";
                        // The deletes cannot be reversed by this form. The Get_Id(13) check is
                        // what keeps a recorded patch from running them again.
                        Qry = Qry + " delete from setting_finalacc where  T_DeleteFlag = 'T';  ";
                        Qry = Qry + " delete from account_balance where AB_DeleteFlag = 'T';  ";
                        MySqlCommand cmd = new MySqlCommand(Qry, cn);
                        cmd.ExecuteNonQuery();
                        if (Program.oGlobal.RunAllCompanyPatch == "T")
                        {
                            for (int i = 0; i < objCmp.dtCmpName.Rows.Count; i++)
                            {
                                //Run For All Company
                                string strDBName = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
                                cn = objCmp.ConnectForNewConnection(strDBName);
                                if (cn != null)
                                {
                                    cmd = new MySqlCommand(Qry, cn);
                                    cmd.ExecuteNonQuery();
                                }
                            }
                        }
                    }
                    // This bookkeeping runs whether or not Get_Id(13) let the statements run.
                    CurrentVerson = "6.2.64.58" + Environment.NewLine;
                    this.btnPatch13.Enabled = false;
                    this.date = DateTime.ParseExact("23/09/2016", "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    Msg = "Success........" + Environment.NewLine;
                    Save(13, "Pooja", "", "");
                    MessageBox.Show(Msg);
                }
                else
                {
                    MessageBox.Show("Please Run Previous Patch ");
                }
            }
            catch (Exception ex)
            {
                Msg = "Err ~ frmZ_Testing ~  btnPatch12_Click :" + Environment.NewLine;
                MessageBox.Show(Msg);
                Msg = "UnSuccess........";
                Save(13, "Pooja", "", "");
                this.btnPatch13.Enabled = false;
            }
        }
        private void btnPatch13_MouseHover(object sender, EventArgs e)
        {
            DescTip.SetToolTip(this.btnPatch13, "Update Opening Amount ");
        }
        /// <summary>
        /// Patch 14 removes the time part from every vouchers.V_Date. It rebuilds each value as its
        /// own date followed by midnight.
        /// </summary>
        private void btnPatch14_Click(object sender, EventArgs e)
        {
            try
            {
                if (btnPatch13.Enabled == false)
                {
                    if (Get_Id(14) == 0)
                    {
                        cn = objCmp.ConnectForReader(0);
                        string Qry = "";
                        // For example, a voucher stamped at 14:35:10 keeps its day and becomes
                        // 00:00:00. There is no WHERE clause, so every row is rewritten. A NULL
                        // date stays NULL, because MySQL's date() and concat() return NULL for
                        // NULL input.
                        Qry = " update vouchers set  V_Date =  concat(date(V_Date),' 00:00:00');  ";
                        MySqlCommand cmd = new MySqlCommand(Qry, cn);
                        cmd.ExecuteNonQuery();
                        if (Program.oGlobal.RunAllCompanyPatch == "T")
                        {
                            for (int i = 0; i < objCmp.dtCmpName.Rows.Count; i++)
                            {
                                //Run For All Company
                                string strDBName = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
                                cn = objCmp.ConnectForNewConnection(strDBName);
                                if (cn != null)
                                {
                                    cmd = new MySqlCommand(Qry, cn);
                                    cmd.ExecuteNonQuery();
                                }
                            }
                        }
                    }
                    // This runs even when Get_Id(14) skipped the update.
                    CurrentVerson = "6.2.64.62" + Environment.NewLine;
                    this.btnPatch14.Enabled = false;
                    this.date = DateTime.ParseExact("28/09/2016", "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    Msg = "Success........" + Environment.NewLine;
                    Save(14, "Pooja", "", "");
                    MessageBox.Show(Msg);
                }
                else
                {
                    MessageBox.Show("Please Run Previous Patch ");
                }
            }
            catch (Exception ex)
            {
                Msg = "Err ~ frmZ_Testing ~  btnPatch12_Click :" + Environment.NewLine;
                MessageBox.Show(Msg);
                Msg = "UnSuccess........";
                Save(14, "Pooja", "", "");
                this.btnPatch14.Enabled = false;
            }
        }
        private void btnPatch14_MouseHover(object sender, EventArgs e)
        {
            DescTip.SetToolTip(this.btnPatch14, "Update Date ");
        }
        /// <summary>
        /// Patch 15 writes receipt-list column settings to the INI files, then widens four text
        /// columns to VARCHAR(500). The INI writes sit outside the Get_Id check, so they repeat on
        /// every click. The ALTERs run only when Get_Id(15) returns 0.
        /// </summary>
        private void btnPatch15_Click(object sender, EventArgs e)
        {
            try
            {
                //INI Changes 
                if (btnPatch14.Enabled == false)
                {
                    // The loop runs Rows.Count + 1 times. Indices 0 to Rows.Count - 1 read CmpINI
                    // from dtCmpName, and the extra last pass uses Program.oGlobal.CompanyIni. For
                    // example, with two company rows, i = 0 and 1 write the listed files and i = 2
                    // writes the global one. This loop does not depend on RunAllCompanyPatch.
                    for (int i = 0; i < objCmp.dtCmpName.Rows.Count + 1; i++)
                    {
                        string CurrIni = "";
                        if (i >= objCmp.dtCmpName.Rows.Count)
                        {
                            CurrIni = Program .oGlobal .CompanyIni ;
                        }
                        else
                        {
                            CurrIni = objCmp.dtCmpName.Rows[i]["CmpINI"].ToString();
                        }
                        // Every file in the loop gets the same literal values for NoOfCols and the
                        // new column entries. These are 32 with C31_Name in DBReceiptList, and 25
                        // with C23_Name and C24_Name in ReceiptNew.
                        ClassLibrary1.INIAccess.INIWrite(CurrIni, "DBReceiptList", "NoOfCols", "32");
                        ClassLibrary1.INIAccess.INIWrite(CurrIni, "DBReceiptList", "C31_Name", "V_OrderId,OrderId,F,100,2,1");

                        ClassLibrary1.INIAccess.INIWrite(CurrIni, "ReceiptNew", "NoOfCols", "25");
                        ClassLibrary1.INIAccess.INIWrite(CurrIni, "ReceiptNew", "C23_Name", "ManualFlag,ManualFlag,F,100,1,1");
                        ClassLibrary1.INIAccess.INIWrite(CurrIni, "ReceiptNew", "C24_Name", "OrderId,OrderId,F,100,1,1");
                    }
                    if (Get_Id(15) == 0)
                    {
                        cn = objCmp.ConnectForReader(0);
                        string Qry = "";
                        // CHANGE COLUMN keeps each column's name and only sets its type to
                        // VARCHAR(500) with a NULL default. The three ALTER statements go together
                        // in one command.
                        Qry = " ALTER TABLE `account_detail` CHANGE COLUMN `AD_ExtraNo1` `AD_ExtraNo1` VARCHAR(500) NULL DEFAULT NULL  , CHANGE COLUMN `AD_ExtraNo2` `AD_ExtraNo2` VARCHAR(500) NULL DEFAULT NULL  ;    ";
                        Qry = Qry + " ALTER TABLE `invoice_master` CHANGE COLUMN `IM_PackedBy` `IM_PackedBy` VARCHAR(500) NULL DEFAULT NULL  ;  ";
                        Qry = Qry + " ALTER TABLE `invoice_master` CHANGE COLUMN `IM_PackingPaidFlag` `IM_PackingPaidFlag` VARCHAR(500) NULL DEFAULT NULL  ; ";

                        MySqlCommand cmd = new MySqlCommand(Qry, cn);
                        cmd.ExecuteNonQuery();
                        if (Program.oGlobal.RunAllCompanyPatch == "T")
                        {
                            for (int i = 0; i < objCmp.dtCmpName.Rows.Count; i++)
                            {
                                //Run For All Company
                                string strDBName = objCmp.dtCmpName.Rows[i] ["DBName"].ToString();
                                cn = objCmp.ConnectForNewConnection(strDBName);
                                if (cn != null)
                                {
                                    cmd = new MySqlCommand(Qry, cn);
                                    cmd.ExecuteNonQuery();
                                }
                            }
                        }
                    }
                    // This runs even when Get_Id(15) skipped the ALTERs. The INI changes above
                    // have already been written by then.
                    CurrentVerson = "6.2.64.64" + Environment.NewLine;
                    this.btnPatch15.Enabled = false;
                    this.date = DateTime.ParseExact("29/09/2016", "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    Msg = "Success........" + Environment.NewLine;
                    Save(15, "Pooja", "", "");
                    MessageBox.Show(Msg);
                }
                else
                {
                    MessageBox.Show("Please Run Previous Patch ");
                }
            }
            catch (Exception ex)
            {
                Msg = "Err ~ frmZ_Testing ~  btnPatch12_Click :" + Environment.NewLine;
                MessageBox.Show(Msg);
                Msg = "UnSuccess........";
                Save(15, "Pooja", "", "");
                this.btnPatch15.Enabled = false;
            }
        }
        private void btnPatch15_MouseHover(object sender, EventArgs e)
        {
            DescTip.SetToolTip(this.btnPatch15, "Changes In ReceiptList ");
        }
        private void btnPatch16_MouseHover(object sender, EventArgs e)
        {
            DescTip.SetToolTip(this.btnPatch16, "Add New Menu");
        }
        /// <summary>
        /// Patch 16 inserts one row into m_menumaster by position, without a column list. The eight
        /// values must therefore match the table's columns in count and order. The insert runs only
        /// when Get_Id(16) returns 0.
        /// </summary>
        private void btnPatch16_Click(object sender, EventArgs e)
        {
            try
            {
                if (btnPatch15.Enabled == false)
                {
                    if (Get_Id(16) == 0)
                    {
                        cn = objCmp.ConnectForReader(0);
                        string Qry = "";
                        // The last value is the same kind of numeric code as the first, and it is
                        // written as text, like the others.
                        Qry = " INSERT INTO `m_menumaster`  VALUES ('103056', 'mnuCustomerwiseItems', 'F', ' ', 'Customer Wise Items', 'frmCustomerWiseItemsZENVATEC', ' ', '103050'); ";
                        MySqlCommand cmd = new MySqlCommand(Qry, cn);
                        cmd.ExecuteNonQuery();
                        if (Program.oGlobal.RunAllCompanyPatch == "T")
                        {
                            for (int i = 0; i < objCmp.dtCmpName.Rows.Count; i++)
                            {
                                //Run For All Company
                                string strDBName = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
                                cn = objCmp.ConnectForNewConnection(strDBName);
                                if (cn != null)
                                {
                                    cmd = new MySqlCommand(Qry, cn);
                                    cmd.ExecuteNonQuery();
                                }
                            }
                        }
                    }
                    // This runs even when Get_Id(16) skipped the insert.
                    CurrentVerson = "6.2.65.7" + Environment.NewLine;
                    this.btnPatch16.Enabled = false;
                    this.date = DateTime.ParseExact("11/10/2016", "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    Msg = "Success........" + Environment.NewLine;
                    Save(16, "Pooja", "", "");
                    MessageBox.Show(Msg);
                }
                else
                {
                    MessageBox.Show("Please Run Previous Patch ");
                }
            }
            catch (Exception ex)
            {
                Msg = "Err ~ frmZ_Testing ~  btnPatch12_Click :" + Environment.NewLine;
                MessageBox.Show(Msg);
                Msg = "UnSuccess........";
                Save(16, "Pooja", "", "");
                this.btnPatch16.Enabled = false;
            }
        }
        /// <summary>
        /// Patch 17 writes ten AgeingDays entries, F1 to F5 and T1 to T5, to each company INI and
        /// to the global company INI. It uses the same Rows.Count + 1 loop as patch 15. It has no
        /// SQL and no Get_Id check, so every successful click writes the values again.
        /// </summary>
        private void btnPatch17_Click(object sender, EventArgs e)
        {
            try
            {
                if (btnPatch16.Enabled == false)
                {
                    for (int i = 0; i < objCmp.dtCmpName.Rows.Count + 1; i++)
                    {
                        string CurrIni = "";
                        if (i >= objCmp.dtCmpName.Rows.Count)
                        {
                            CurrIni = Program.oGlobal.CompanyIni;
                        }
                        else
                        {
                            CurrIni = objCmp.dtCmpName.Rows[i]["CmpINI"].ToString();
                        }
                        // Written values: F1 0, F2 31, F3 61, T1 30, T2 60, and 0 for F4, F5, T3,
                        // T4 and T5.
                        ClassLibrary1.INIAccess.INIWrite(CurrIni, "AgeingDays", "F1", "0");
                        ClassLibrary1.INIAccess.INIWrite(CurrIni, "AgeingDays", "F2", "31");
                        ClassLibrary1.INIAccess.INIWrite(CurrIni, "AgeingDays", "F3", "61");
                        ClassLibrary1.INIAccess.INIWrite(CurrIni, "AgeingDays", "F4", "0");
                        ClassLibrary1.INIAccess.INIWrite(CurrIni, "AgeingDays", "F5", "0");

                        ClassLibrary1.INIAccess.INIWrite(CurrIni, "AgeingDays", "T1", "30");
                        ClassLibrary1.INIAccess.INIWrite(CurrIni, "AgeingDays", "T2", "60");
                        ClassLibrary1.INIAccess.INIWrite(CurrIni, "AgeingDays", "T3", "0");
                        ClassLibrary1.INIAccess.INIWrite(CurrIni, "AgeingDays", "T4", "0");
                        ClassLibrary1.INIAccess.INIWrite(CurrIni, "AgeingDays", "T5", "0");
                    }
                    // Once the loop has written all the files, patch 17 is recorded the same way
                    // as the SQL patches.
                    CurrentVerson = "6.2.65.13" + Environment.NewLine;
                    this.btnPatch17.Enabled = false;
                    this.date = DateTime.ParseExact("20/10/2016", "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    Msg = "Success........" + Environment.NewLine;
                    Save(17, "Pooja", "", "");
                    MessageBox.Show(Msg);
                }
                else
                {
                    MessageBox.Show("Please Run Previous Patch ");
                }
            }
            catch (Exception ex)
            {
                Msg = "Err ~ frmZ_Testing ~  btnPatch12_Click :" + Environment.NewLine;
                MessageBox.Show(Msg);
                Msg = "UnSuccess........";
                Save(17, "Pooja", "", "");
                this.btnPatch17.Enabled = false;
            }
        }
        private void btnPatch17_MouseHover(object sender, EventArgs e)
        {
            DescTip.SetToolTip(this.btnPatch17, "Changes In INI");
        }
        /// <summary>
        /// Patch 18 deletes every .ini file in the Theme folder under the startup path, except 20
        /// named colour files. It has no database step and no Get_Id check.
        /// </summary>
        private void btnPatch18_Click(object sender, EventArgs e)
        {
            try
            {
                if (btnPatch17.Enabled == false)
                {
                    string path = System.Windows.Forms.Application.StartupPath;
                    string[] SubFolders = Directory.GetFiles(path);
                    // Only a subfolder whose lower-cased name is "theme" is processed. If the
                    // startup folder has none, nothing is deleted and the patch still reports
                    // success.
                    foreach (string subfolder in Directory.GetDirectories(path))
                    {
                        string Folderpath = subfolder;
                        string dirName = Path.GetFileName(Folderpath).ToLower();
                        if (dirName == "theme")
                        {
                            // The path is rebuilt as StartupPath plus "\\Theme" instead of using
                            // subfolder. On a case-insensitive file system the two name the same
                            // folder.
                            path = System.Windows.Forms.Application.StartupPath + "\\Theme";
                            SubFolders = Directory.GetFiles(path);
                            //Remove Old File. That Not Contain 
                            foreach (string Filepath in SubFolders)
                            {
                                string Filename = Path.GetFileName(Filepath);
                                var newFile = System.IO.Path.Combine(path, System.IO.Path.GetFileName(Filepath));
                                string FileExt = Path.GetExtension(Filepath);
                                // The names are compared with ==, which is case-sensitive. A kept
                                // file stored as colors-aquagreen.ini would not match here, and
                                // because its extension is .ini it would be deleted. This branch
                                // is empty on purpose: matching the list is what keeps a file.
                                if (Filename == "Colors-AquaGreen.ini" || Filename == "Colors-BluePassion.ini" || Filename == "Colors-BurgundyWine.ini" || Filename == "Colors-CadetBlue.ini" 
                                    || Filename == "Colors-CrazyTomato.ini" || Filename == "Colors-ElectricPurple.ini" || Filename == "Colors-Goddesgreen.ini" || Filename == "Colors-GreenEnvy.ini"
                                    || Filename == "Colors-IndiaFlag.ini" || Filename == "Colors-Mochaloca.ini" || Filename == "Colors-MoonLight.ini" || Filename == "Colors-ParrotEnvy.ini"
                                    || Filename == "Colors-PurplePassion.ini" || Filename == "Colors-RadiantRed.ini" || Filename == "Colors-RipePlume.ini" || Filename == "Colors-RoyalBlue.ini"
                                    || Filename == "Colors-SerineGreen.ini" || Filename == "Colors-SmokyBlack.ini" || Filename == "Colors-SoftPeach.ini" || Filename == "Colors-StrikingRose.ini")
                                {

                                }
                                else if (FileExt == ".ini")
                                {
                                    // Only files whose extension is exactly ".ini" in this case
                                    // reach the delete. Files in folders below Theme are never
                                    // seen, because GetFiles lists only the folder itself. newFile
                                    // is the same path as Filepath, rebuilt from folder and name.
                                    if (System.IO.File.Exists(newFile))
                                        System.IO.File.Delete(newFile);
                                }
                            }
                        }
                    }
                    // This runs after the scan whether or not any file was deleted.
                    CurrentVerson = "6.2.66.01" + Environment.NewLine;
                    this.btnPatch18.Enabled = false;
                    this.date = DateTime.ParseExact("07/11/2016", "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    Msg = "Success........" + Environment.NewLine;
                    Save(18, "Pooja", "", "");
                    MessageBox.Show(Msg);
                }
                else
                {
                    MessageBox.Show("Please Run Previous Patch ");
                }
            }
            catch (Exception ex)
            {
                Msg = "Err ~ frmZ_Testing ~  btnPatch18_Click :" + Environment.NewLine;
                MessageBox.Show(Msg);
                Msg = "UnSuccess........";
                Save(18, "Pooja", "", "");
                this.btnPatch18.Enabled = false;
            }
        }
        private void btnPatch18_MouseHover(object sender, EventArgs e)
        {
            DescTip.SetToolTip(this.btnPatch18, "Remove Old INI From Theme Folder");
        }
        /// <summary>
        /// Patch 19 adds AM_Type after AM_Suffix, which exists only once patch 12 has run on that
        /// database. It then writes '' to AM_Type on every account_master row.
        /// </summary>
        private void btnPatch19_Click(object sender, EventArgs e)
        {
            try
            {
                if (btnPatch18.Enabled == false)
                {
                    if (Get_Id(19) == 0)
                    {
                        cn = objCmp.ConnectForReader(0);
                        string Qry = "";
                        Qry = " ALTER TABLE `account_master` ADD COLUMN `AM_Type` VARCHAR(3) NULL DEFAULT ''  AFTER `AM_Suffix` ; ";
                        // The update has no WHERE clause, so it rewrites every account row. It
                        // runs in the same command as the ALTER, on each database the loop
                        // reaches.
                        Qry = Qry + " update  account_master set AM_Type='';  ";
                        MySqlCommand cmd = new MySqlCommand(Qry, cn);
                        cmd.ExecuteNonQuery();
                        if (Program.oGlobal.RunAllCompanyPatch == "T")
                        {
                            for (int i = 0; i < objCmp.dtCmpName.Rows.Count; i++)
                            {
                                //Run For All Company
                                string strDBName = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
                                cn = objCmp.ConnectForNewConnection(strDBName);
                                if (cn != null)
                                {
                                    cmd = new MySqlCommand(Qry, cn);
                                    cmd.ExecuteNonQuery();
                                }
                            }
                        }
                    }
                    // This runs even when Get_Id(19) skipped the ALTER and the update.
                    CurrentVerson = "6.2.66.04" + Environment.NewLine;
                    this.btnPatch19.Enabled = false;
                    this.date = DateTime.ParseExact("08/11/2016", "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    Msg = "Success........" + Environment.NewLine;
                    Save(19, "Pooja", "", "");
                    MessageBox.Show(Msg);
                }
                else
                {
                    MessageBox.Show("Please Run Previous Patch ");
                }
            }
            catch (Exception ex)
            {
                Msg = "Err ~ frmZ_Testing ~  btnPatch18_Click :" + Environment.NewLine;
                MessageBox.Show(Msg);
                Msg = "UnSuccess........";
                Save(19, "Pooja", "", "");
                this.btnPatch19.Enabled = false;
            }
        }
        private void btnPatch19_MouseHover(object sender, EventArgs e)
        {
            DescTip.SetToolTip(this.btnPatch19, "Add New Field In Account Table");
        }
        /// <summary>
        /// Patch 20 writes the C14_Name and C15_Name entries of the LedgerReport section to each
        /// company INI and to the global INI. NoOfCols for that section is not written. It has no
        /// Get_Id check.
        /// </summary>
        private void btnPatch20_Click(object sender, EventArgs e)
        {
            try
            {
                if (btnPatch19.Enabled == false)
                {
                    for (int i = 0; i < objCmp.dtCmpName.Rows.Count + 1; i++)
                    {
                        string CurrIni = "";
                        if (i >= objCmp.dtCmpName.Rows.Count)
                        {
                            CurrIni = Program.oGlobal.CompanyIni;
                        }
                        else
                        {
                            CurrIni = objCmp.dtCmpName.Rows[i]["CmpINI"].ToString();
                        }
                        ClassLibrary1.INIAccess.INIWrite(CurrIni, "LedgerReport", "C15_Name", "Remarks,Remarks,T,100,1,1");
                        ClassLibrary1.INIAccess.INIWrite(CurrIni, "LedgerReport", "C14_Name", "AgainInvNo,AgainInvNo,T,100,1,1");
                    }
                    // Once every file is written, patch 20 is recorded like the others.
                    CurrentVerson = "6.2.66.10" + Environment.NewLine;
                    this.btnPatch20.Enabled = false;
                    this.date = DateTime.ParseExact("15/11/2016", "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    Msg = "Success........" + Environment.NewLine;
                    Save(20, "Pooja", "", "");
                    MessageBox.Show(Msg);
                }
                else
                {
                    MessageBox.Show("Please Run Previous Patch ");
                }
            }
            catch (Exception ex)
            {
                Msg = "Err ~ frmZ_Testing ~  btnPatch18_Click :" + Environment.NewLine;
                MessageBox.Show(Msg);
                Msg = "UnSuccess........";
                Save(20, "Pooja", "", "");
                this.btnPatch20.Enabled = false;
            }
        }
        private void btnPatch20_MouseHover(object sender, EventArgs e)
        {
            DescTip.SetToolTip(this.btnPatch20, "Changes In Ini Section Of Ledger");
        }
        /// <summary>
        /// Patch 21 copies IM_Date into IM_OrderDate in invoice_master. It does so only when the
        /// mnuInvoiceList menu row, read through ConnectForReader(0), opens one of two named list
        /// forms. That single check decides the update for every company the loop reaches.
        /// </summary>
        private void btnPatch21_Click(object sender, EventArgs e)
        {
            try
            {
                if (btnPatch20.Enabled == false)
                {
                    if (Get_Id(21) == 0)
                    {
                        cn = objCmp.ConnectForReader(0);
                        string Qry = " select * from m_menumaster where M_Name = 'mnuInvoiceList' ";
                        MySqlDataAdapter da = new MySqlDataAdapter(Qry, cn);
                        DataTable dtInv = new DataTable();
                        da.Fill(dtInv);
                        string CurrentList = "";
                        // If no row matches, CurrentList stays empty and the update is skipped. If
                        // several rows match, only the first one counts.
                        if (dtInv.Rows.Count > 0)
                        {
                            // A database NULL arrives as DBNull.Value, which is not null, so this
                            // test passes. Its ToString() gives an empty string, which also skips
                            // the update.
                            if (dtInv.Rows[0]["M_Form"] != null)
                            {
                                CurrentList = dtInv.Rows[0]["M_Form"].ToString();
                            }
                        }
                        // The form name must match one of the two names exactly, including case.
                        if (CurrentList == "frmInvoiceGARRERELList" || CurrentList == "frmInvoiceMCFList")
                        {
                            string UpdateQry = "";
                            // A fresh connection is fetched for the update, replacing the one used
                            // for the menu query in cn.
                            cn = objCmp.ConnectForReader(0);
                            // There is no WHERE clause, so every invoice's order date is
                            // overwritten, even where it already differed from IM_Date.
                            UpdateQry = " update invoice_master set IM_OrderDate = IM_Date";
                            MySqlCommand cmd = new MySqlCommand(UpdateQry, cn);
                            cmd.ExecuteNonQuery();
                            // The companies in dtCmpName are updated without reading their own
                            // menu rows.
                            if (Program.oGlobal.RunAllCompanyPatch == "T")
                            {
                                for (int i = 0; i < objCmp.dtCmpName.Rows.Count; i++)
                                {
                                    //Run For All Company
                                    string strDBName = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
                                    cn = objCmp.ConnectForNewConnection(strDBName);
                                    if (cn != null)
                                    {
                                        cmd = new MySqlCommand(UpdateQry, cn);
                                        cmd.ExecuteNonQuery();
                                    }
                                }
                            }
                        }
                    }
                    // This runs even when Get_Id(21) is nonzero or the form check failed, so patch
                    // 21 is recorded as done in those cases too.
                    CurrentVerson = "6.2.66.14" + Environment.NewLine;
                    this.btnPatch21.Enabled = false;
                    this.date = DateTime.ParseExact("21/11/2016", "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    Msg = "Success........" + Environment.NewLine;
                    Save(21, "Pooja", "", "");
                    MessageBox.Show(Msg);
                }
                else
                {
                    MessageBox.Show("Please Run Previous Patch ");
                }
            }
            catch (Exception ex)
            {
                // As in the other handlers, the failure still calls Save with 21 and disables the
                // button.
                Msg = "Err ~ frmZ_Testing ~  btnPatch18_Click :" + Environment.NewLine;
                MessageBox.Show(Msg);
                Msg = "UnSuccess........";
                Save(21, "Pooja", "", "");
                this.btnPatch21.Enabled = false;
            }
        }
        private void btnPatch21_MouseHover(object sender, EventArgs e)
        {
            DescTip.SetToolTip(this.btnPatch21, "Changes In Database ");
        }
    }
}
