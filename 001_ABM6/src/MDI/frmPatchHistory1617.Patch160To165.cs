/*
 * Runs database and INI-file patches 160 through 165 from buttons on a patch-history form, with
 * one click handler per patch. Each handler goes ahead only when the previous patch's button is
 * already disabled, so patches must be applied in number order. Once past that gate, a handler
 * ends by disabling its own button and calling Save with its patch number, whether its work
 * completed or threw. INI changes go to the INI of every company row in objCmp.dtCmpName plus the
 * current company's INI. SQL changes run on the connection from ConnectForReader and, when
 * RunAllCompanyPatch is "T", again on each listed company database, and every database step runs
 * only when Get_Id returns 0 for the patch number. The handlers share the form fields
 * CurrentVerson, date, Msg and cn.
 */
using System;
using Weldano;
using ClassLibrary1;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Utilites;
using ABM6_Account;

namespace ABM_6.MDI
{
    public partial class frmPatchHistory1617 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Patch 160 writes eight GST account ids into the Global section of each INI; it has no
        /// database step and no Get_Id check, so the same writes repeat whenever the handler runs.
        /// </summary>
        private void btnPatch160_Click(object sender, EventArgs e)
        {
            // id is the patch number handed to Save on both the success and the failure path.
            int id = 160;
            string Dept = " Database Changes";
            // CurrentVerson and date are form fields set before the gate check, so they take this
            // patch's values even when the patch is refused.
            CurrentVerson = "6.2.112.0" + System.Environment.NewLine;
            // ParseExact with the invariant culture and a day-first pattern parses the literal the
            // same way on any machine locale.
            date = DateTime.ParseExact("05/02/2018", "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            string Details1 = Dept;

            // The handler relies on being wired to a Button: the as-cast yields null for any other
            // sender, and the later Enabled assignment would then throw.
            Button toolStripMenuItem = (sender as Button);
            try
            {
                // Ordering gate: the previous patch counts as done only when its button is
                // disabled, which every handler does after both success and failure.
                if (btnPatch159.Enabled == false)
                {

                    // Runs Rows.Count + 1 times. Indexes 0 to Count - 1 take each listed company's
                    // INI and the extra last pass takes the current company's INI, so with 3 rows
                    // passes 0, 1 and 2 use row INIs and pass 3 uses CompanyIni, and with no rows
                    // only CompanyIni is written.
                    for (int i = 0; i < objCmp.dtCmpName.Rows.Count + 1; i++)
                    {
                        string ini = "";
                        // Relational operators bind tighter than ==, so this reads as (i < Count)
                        // == false, which is true only on the final pass.
                        if (i < objCmp.dtCmpName.Rows.Count == false)
                        {
                            ini = Program.oGlobal.CompanyIni;
                        }
                        else
                        {
                            // The CmpINI column of the row is passed to INIWrite unchanged as the
                            // target INI.
                            ini = objCmp.dtCmpName.Rows[i]["CmpINI"].ToString();
                        }
                        // Each key receives a fixed account id as a string; a company row listed
                        // twice just repeats the same writes.
                        INIAccess.INIWrite(ini, "Global", "CESSAccRC_P", "29900131");
                        INIAccess.INIWrite(ini, "Global", "IGSTAccRC_P", "29900132");
                        INIAccess.INIWrite(ini, "Global", "SGSTAccRC_P", "29900133");
                        INIAccess.INIWrite(ini, "Global", "CGSTAccRC_P", "29900134");
                        INIAccess.INIWrite(ini, "Global", "IGSTAcc_P", "29900122");
                        INIAccess.INIWrite(ini, "Global", "CGSTAcc_P", "29900124");
                        INIAccess.INIWrite(ini, "Global", "SGSTAcc_P", "29900123");
                        INIAccess.INIWrite(ini, "Global", "CESSAcc_P", "29900121");
                    }
                    // Disabling this button is what opens the gate of the next patch.
                    toolStripMenuItem.Enabled = false;
                    Msg = "Success........" + Environment.NewLine;
                    // Details1 holds the same text as Dept, so both arguments carry the department
                    // label.
                    Save(id, "Brasadex", Dept, Details1);
                    MessageBox.Show(Msg);

                }
                else
                {
                    MessageBox.Show("Please Run Previous Patch ");
                }
            }
            catch (Exception)
            {
                Msg = "UnSuccess........";
                MessageBox.Show(Msg);
                Save(id, "Brasadex", Dept, Details1);
                toolStripMenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// Patch 161 sets fixed tax account ids and the round-off account on purchase_master rows
        /// of tax type 10, then moves purchase and purchase-return voucher lines from one set of
        /// account ids to another.
        /// </summary>
        private void btnPatch161_Click(object sender, EventArgs e)
        {
            int id = 161;
            string Dept = " Database Changes";
            CurrentVerson = "6.2.112.1" + System.Environment.NewLine;
            date = DateTime.ParseExact("05/02/2018", "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            string Details1 = Dept;

            Button toolStripMenuItem = (sender as Button);
            try
            {
                if (btnPatch160.Enabled == false)
                {
                    // When Get_Id returns nonzero the database work is skipped, but the button is
                    // still disabled and Save still called below.
                    if (Get_Id(id) == 0)
                    {
                        // The first pass uses the connection from ConnectForReader(0L); the
                        // per-company loop later reassigns cn.
                        cn = objCmp.ConnectForReader(0L);
                        string strCmd = "";
                        // RoundOffPurchase is concatenated straight into the SQL text, so it must
                        // render as a valid numeric literal, or the batch fails and control goes
                        // to the catch.
                        strCmd += " update purchase_master set IM_RndOffAccId  = " + Program.oGlobal.RoundOffPurchase + " ,IM_Tax07AccId  = 299000121,IM_Tax08AccId  = 299000124 ,IM_Tax09AccId  = 299000123 ,IM_Tax10AccId  = 299000122 where IM_TaxTypeId = 10;";
                        // Each voucher statement maps one old account id to a new one for entry
                        // types P and PR only. No target id is also a source id, so the statements
                        // never chain and their order does not matter: a P line on 29900031 moves
                        // to 29900131, while a line of any other type keeps 29900031.
                        strCmd += " update  vouchers set V_AccId = 29900131  where  V_EntryType in ('P','PR') and V_AccId = 29900031; " + Environment.NewLine;
                        strCmd += " update  vouchers set V_AccId = 29900132  where  V_EntryType in ('P','PR') and V_AccId = 29900032; " + Environment.NewLine;
                        strCmd += " update  vouchers set V_AccId = 29900133  where  V_EntryType in ('P','PR') and V_AccId = 29900033; " + Environment.NewLine;
                        strCmd += " update  vouchers set V_AccId = 29900134  where  V_EntryType in ('P','PR') and V_AccId = 29900034; " + Environment.NewLine;
                        strCmd += " update  vouchers set V_AccId = 29900121  where  V_EntryType in ('P','PR') and V_AccId = 29900021; " + Environment.NewLine;
                        strCmd += " update  vouchers set V_AccId = 29900122  where  V_EntryType in ('P','PR') and V_AccId = 29900022; " + Environment.NewLine;
                        strCmd += " update  vouchers set V_AccId = 29900123  where  V_EntryType in ('P','PR') and V_AccId = 29900023; " + Environment.NewLine;
                        strCmd += " update  vouchers set V_AccId = 29900124  where  V_EntryType in ('P','PR') and V_AccId = 29900024; " + Environment.NewLine;

                        // All statements share one command text and ExecuteNonQuery runs them in
                        // sequence; no transaction is opened here, so statements that ran before a
                        // failing one stay applied.
                        MySqlCommand cmd1 = new MySqlCommand(strCmd, cn);
                        cmd1.ExecuteNonQuery();

                        // Only the exact string "T" triggers the repeat of the same SQL text on
                        // every listed company database.
                        if (Program.oGlobal.RunAllCompanyPatch == "T")
                        {
                            for (int j = 0; j < objCmp.dtCmpName.Rows.Count; j++)
                            {
                                string DBName = objCmp.dtCmpName.Rows[j]["DBName"].ToString();
                                // ConnectForNewConnection gets each row's DBName; a null result
                                // skips that database without any message.
                                cn = objCmp.ConnectForNewConnection(DBName);
                                if (cn != null)
                                {
                                    cmd1 = new MySqlCommand(strCmd, cn);
                                    cmd1.ExecuteNonQuery();
                                }
                            }
                        }
                    }

                    toolStripMenuItem.Enabled = false;
                    Msg = "Success........" + Environment.NewLine;
                    Save(id, "Brasadex", Dept, Details1);
                    MessageBox.Show(Msg);

                }
                else
                {
                    MessageBox.Show("Please Run Previous Patch ");
                }
            }
            catch (Exception)
            {
                Msg = "UnSuccess........";
                MessageBox.Show(Msg);
                Save(id, "Brasadex", Dept, Details1);
                toolStripMenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// Patch 162 calls UpdateOP.UpdateopeningClosing once per GST account setting: first
        /// through the overload without a database name, then, when RunAllCompanyPatch is "T",
        /// through the overload that also takes each listed company's DBName.
        /// </summary>
        private void btnPatch162_Click(object sender, EventArgs e)
        {
            int id = 162;
            string Dept = " Database Changes";
            CurrentVerson = "6.2.112.1" + System.Environment.NewLine;
            date = DateTime.ParseExact("05/02/2018", "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            string Details1 = Dept;

            Button toolStripMenuItem = (sender as Button);
            try
            {
                if (btnPatch161.Enabled == false)
                {
                    if (Get_Id(id) == 0)
                    {
                        // The eight base accounts, plain and RC, come first, followed by the eight
                        // _P accounts, each group in IGST, CGST, SGST, CESS order; the per-company
                        // loop repeats the same sixteen calls.
                        UpdateOP.UpdateopeningClosing(Program.oGlobal.IGSTAcc, Program.MyCmp2, Program.oGlobal, ObjAmiDL);
                        UpdateOP.UpdateopeningClosing(Program.oGlobal.CGSTAcc, Program.MyCmp2, Program.oGlobal, ObjAmiDL);
                        UpdateOP.UpdateopeningClosing(Program.oGlobal.SGSTAcc, Program.MyCmp2, Program.oGlobal, ObjAmiDL);
                        UpdateOP.UpdateopeningClosing(Program.oGlobal.CESSAcc, Program.MyCmp2, Program.oGlobal, ObjAmiDL);
                        UpdateOP.UpdateopeningClosing(Program.oGlobal.IGSTAccRC, Program.MyCmp2, Program.oGlobal, ObjAmiDL);
                        UpdateOP.UpdateopeningClosing(Program.oGlobal.CGSTAccRC, Program.MyCmp2, Program.oGlobal, ObjAmiDL);
                        UpdateOP.UpdateopeningClosing(Program.oGlobal.SGSTAccRC, Program.MyCmp2, Program.oGlobal, ObjAmiDL);
                        UpdateOP.UpdateopeningClosing(Program.oGlobal.CESSAccRC, Program.MyCmp2, Program.oGlobal, ObjAmiDL);

                        UpdateOP.UpdateopeningClosing(Program.oGlobal.IGSTAcc_P, Program.MyCmp2, Program.oGlobal, ObjAmiDL);
                        UpdateOP.UpdateopeningClosing(Program.oGlobal.CGSTAcc_P, Program.MyCmp2, Program.oGlobal, ObjAmiDL);
                        UpdateOP.UpdateopeningClosing(Program.oGlobal.SGSTAcc_P, Program.MyCmp2, Program.oGlobal, ObjAmiDL);
                        UpdateOP.UpdateopeningClosing(Program.oGlobal.CESSAcc_P, Program.MyCmp2, Program.oGlobal, ObjAmiDL);
                        UpdateOP.UpdateopeningClosing(Program.oGlobal.IGSTAccRC_P, Program.MyCmp2, Program.oGlobal, ObjAmiDL);
                        UpdateOP.UpdateopeningClosing(Program.oGlobal.CGSTAccRC_P, Program.MyCmp2, Program.oGlobal, ObjAmiDL);
                        UpdateOP.UpdateopeningClosing(Program.oGlobal.SGSTAccRC_P, Program.MyCmp2, Program.oGlobal, ObjAmiDL);
                        UpdateOP.UpdateopeningClosing(Program.oGlobal.CESSAccRC_P, Program.MyCmp2, Program.oGlobal, ObjAmiDL);
                        // No connection is opened in this handler; DBName goes straight to the
                        // overload, and a failure for one company jumps to the catch, so later
                        // companies in the loop are not processed.
                        if (Program.oGlobal.RunAllCompanyPatch == "T")
                        {
                            for (int j = 0; j < objCmp.dtCmpName.Rows.Count; j++)
                            {
                                string DBName = objCmp.dtCmpName.Rows[j]["DBName"].ToString();
                                UpdateOP.UpdateopeningClosing(Program.oGlobal.IGSTAcc, Program.MyCmp2, Program.oGlobal, DBName, ObjAmiDL);
                                UpdateOP.UpdateopeningClosing(Program.oGlobal.CGSTAcc, Program.MyCmp2, Program.oGlobal, DBName, ObjAmiDL);
                                UpdateOP.UpdateopeningClosing(Program.oGlobal.SGSTAcc, Program.MyCmp2, Program.oGlobal, DBName, ObjAmiDL);
                                UpdateOP.UpdateopeningClosing(Program.oGlobal.CESSAcc, Program.MyCmp2, Program.oGlobal, DBName, ObjAmiDL);
                                UpdateOP.UpdateopeningClosing(Program.oGlobal.IGSTAccRC, Program.MyCmp2, Program.oGlobal, DBName, ObjAmiDL);
                                UpdateOP.UpdateopeningClosing(Program.oGlobal.CGSTAccRC, Program.MyCmp2, Program.oGlobal, DBName, ObjAmiDL);
                                UpdateOP.UpdateopeningClosing(Program.oGlobal.SGSTAccRC, Program.MyCmp2, Program.oGlobal, DBName, ObjAmiDL);
                                UpdateOP.UpdateopeningClosing(Program.oGlobal.CESSAccRC, Program.MyCmp2, Program.oGlobal, DBName, ObjAmiDL);

                                UpdateOP.UpdateopeningClosing(Program.oGlobal.IGSTAcc_P, Program.MyCmp2, Program.oGlobal, DBName, ObjAmiDL);
                                UpdateOP.UpdateopeningClosing(Program.oGlobal.CGSTAcc_P, Program.MyCmp2, Program.oGlobal, DBName, ObjAmiDL);
                                UpdateOP.UpdateopeningClosing(Program.oGlobal.SGSTAcc_P, Program.MyCmp2, Program.oGlobal, DBName, ObjAmiDL);
                                UpdateOP.UpdateopeningClosing(Program.oGlobal.CESSAcc_P, Program.MyCmp2, Program.oGlobal, DBName, ObjAmiDL);
                                UpdateOP.UpdateopeningClosing(Program.oGlobal.IGSTAccRC_P, Program.MyCmp2, Program.oGlobal, DBName, ObjAmiDL);
                                UpdateOP.UpdateopeningClosing(Program.oGlobal.CGSTAccRC_P, Program.MyCmp2, Program.oGlobal, DBName, ObjAmiDL);
                                UpdateOP.UpdateopeningClosing(Program.oGlobal.SGSTAccRC_P, Program.MyCmp2, Program.oGlobal, DBName, ObjAmiDL);
                                UpdateOP.UpdateopeningClosing(Program.oGlobal.CESSAccRC_P, Program.MyCmp2, Program.oGlobal, DBName, ObjAmiDL);
                            }
                        }
                    }

                    toolStripMenuItem.Enabled = false;
                    Msg = "Success........" + Environment.NewLine;
                    Save(id, "Brasadex", Dept, Details1);
                    MessageBox.Show(Msg);

                }
                else
                {
                    MessageBox.Show("Please Run Previous Patch ");
                }
            }
            catch (Exception)
            {
                Msg = "UnSuccess........";
                MessageBox.Show(Msg);
                Save(id, "Brasadex", Dept, Details1);
                toolStripMenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// Patch 163 adds a nullable IM_RndFlag column with default 'T' to six master tables, on
        /// the current database and optionally on every listed one.
        /// </summary>
        private void btnPatch163_Click(object sender, EventArgs e)
        {
            int id = 163;
            string Dept = " Database Changes";
            CurrentVerson = "6.2.112.3" + System.Environment.NewLine;
            date = DateTime.ParseExact("06/02/2018", "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            string Details1 = Dept;

            Button toolStripMenuItem = (sender as Button);
            try
            {
                if (btnPatch162.Enabled == false)
                {
                    if (Get_Id(id) == 0)
                    {
                        cn = objCmp.ConnectForReader(0L);
                        string strCmd = "";
                        // MySQL rejects ADD COLUMN for a column that already exists, so on a
                        // database that has it the batch stops at that table and the handler drops
                        // into the catch; ALTER TABLE commits implicitly, so tables earlier in the
                        // list stay altered.
                        strCmd += " ALTER TABLE jobwork_master ADD COLUMN IM_RndFlag VARCHAR(45) NULL DEFAULT 'T'   ; " + Environment.NewLine;
                        strCmd += " ALTER TABLE order_master ADD COLUMN IM_RndFlag VARCHAR(45) NULL DEFAULT 'T'   ; " + Environment.NewLine;
                        strCmd += " ALTER TABLE challan_master ADD COLUMN IM_RndFlag VARCHAR(45) NULL DEFAULT 'T'   ; " + Environment.NewLine;
                        strCmd += " ALTER TABLE invoice_master ADD COLUMN IM_RndFlag VARCHAR(45) NULL DEFAULT 'T'   ; " + Environment.NewLine;
                        strCmd += " ALTER TABLE purchase_master ADD COLUMN IM_RndFlag VARCHAR(45) NULL DEFAULT 'T'   ; " + Environment.NewLine;
                        strCmd += " ALTER TABLE purchasechallan_master ADD COLUMN IM_RndFlag VARCHAR(45) NULL DEFAULT 'T'   ; " + Environment.NewLine;
                        MySqlCommand cmd1 = new MySqlCommand(strCmd, cn);
                        // CommandTimeout is in seconds; 360 gives the batch far longer than the
                        // library default, since ALTER TABLE may rebuild large tables.
                        cmd1.CommandTimeout = 360;
                        cmd1.ExecuteNonQuery();

                        if (Program.oGlobal.RunAllCompanyPatch == "T")
                        {
                            for (int j = 0; j < objCmp.dtCmpName.Rows.Count; j++)
                            {
                                string DBName = objCmp.dtCmpName.Rows[j]["DBName"].ToString();
                                cn = objCmp.ConnectForNewConnection(DBName);
                                if (cn != null)
                                {
                                    // The timeout belongs to the command object, so it is set
                                    // again on each new command built per company.
                                    cmd1 = new MySqlCommand(strCmd, cn);
                                    cmd1.CommandTimeout = 360;
                                    cmd1.ExecuteNonQuery();
                                }
                            }
                        }
                    }

                    toolStripMenuItem.Enabled = false;
                    Msg = "Success........" + Environment.NewLine;
                    Save(id, "Brasadex", Dept, Details1);
                    MessageBox.Show(Msg);

                }
                else
                {
                    MessageBox.Show("Please Run Previous Patch ");
                }
            }
            catch (Exception)
            {
                Msg = "UnSuccess........";
                MessageBox.Show(Msg);
                Save(id, "Brasadex", Dept, Details1);
                toolStripMenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// Patch 164 rewrites grid column layouts in every INI: it extends ReceiptNew and
        /// PaymentNew to 32 columns, redefines all 34 DBPaymentList columns and adds a 54th column
        /// to DBPurchaseGInvoiceList. Nothing here depends on Get_Id, so each run rewrites the same
        /// keys.
        /// </summary>
        private void btnPatch164_Click(object sender, EventArgs e)
        {

            int id = 164;
            string Dept = " INI  Changes";
            CurrentVerson = "6.2.113.0" + System.Environment.NewLine;
            date = DateTime.ParseExact("07/02/2018", "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            string Details1 = Dept;

            Button toolStripMenuItem = (sender as Button);
            try
            {
                if (btnPatch163.Enabled == false)
                {

                    // Same pass as in patch 160: every listed company INI first, then the current
                    // company's INI on the extra last iteration.
                    for (int i = 0; i < objCmp.dtCmpName.Rows.Count + 1; i++)
                    {
                        string ini = "";
                        if (i < objCmp.dtCmpName.Rows.Count == false)
                        {
                            ini = Program.oGlobal.CompanyIni;
                        }
                        else
                        {
                            ini = objCmp.dtCmpName.Rows[i]["CmpINI"].ToString();
                        }

                        // NoOfCols is one more than the highest Cnn index, because numbering
                        // starts at C00: 32 columns end at C31 here, 34 at C33 and 54 at C53
                        // below. For ReceiptNew and PaymentNew this patch writes only C25 to C31.
                        INIAccess.INIWrite(ini, "ReceiptNew", "NoOfCols", "32");
                        // Entries follow the layout spelled out by DBPaymentList's C00_Desc:
                        // field, header, visible flag, width, header alignment, cell alignment. So
                        // Sign2 is hidden (F), 50 wide, with a left-aligned header (1) and centred
                        // cells (2).
                        INIAccess.INIWrite(ini, "ReceiptNew", "C25_Name", "Sign2,AccSign2,F,50,1,2");
                        INIAccess.INIWrite(ini, "ReceiptNew", "C26_Name", "Sign3,AccSign3,F,50,1,2");
                        INIAccess.INIWrite(ini, "ReceiptNew", "C27_Name", "Sign4,AccSign4,F,50,1,2");
                        INIAccess.INIWrite(ini, "ReceiptNew", "C28_Name", "Sign5,AccSign5,F,50,1,2");
                        INIAccess.INIWrite(ini, "ReceiptNew", "C29_Name", "Sign6,AccSign6,F,50,1,2");
                        INIAccess.INIWrite(ini, "ReceiptNew", "C30_Name", "Sign7,AccSign7,F,50,1,2");
                        INIAccess.INIWrite(ini, "ReceiptNew", "C31_Name", "Sign8,AccSign8,F,50,1,2");

                        INIAccess.INIWrite(ini, "PaymentNew", "NoOfCols", "32");
                        INIAccess.INIWrite(ini, "PaymentNew", "C25_Name", "Sign2,AccSign2,F,50,1,2");
                        INIAccess.INIWrite(ini, "PaymentNew", "C26_Name", "Sign3,AccSign3,F,50,1,2");
                        INIAccess.INIWrite(ini, "PaymentNew", "C27_Name", "Sign4,AccSign4,F,50,1,2");
                        INIAccess.INIWrite(ini, "PaymentNew", "C28_Name", "Sign5,AccSign5,F,50,1,2");
                        INIAccess.INIWrite(ini, "PaymentNew", "C29_Name", "Sign6,AccSign6,F,50,1,2");
                        INIAccess.INIWrite(ini, "PaymentNew", "C30_Name", "Sign7,AccSign7,F,50,1,2");
                        INIAccess.INIWrite(ini, "PaymentNew", "C31_Name", "Sign8,AccSign8,F,50,1,2");

                        INIAccess.INIWrite(ini, "DBPaymentList", "GridWidth", "990");
                        INIAccess.INIWrite(ini, "DBPaymentList", "NoOfCols", "34");
                        INIAccess.INIWrite(ini, "DBPaymentList", "AccountName", "10100106,10100205,10100108");
                        INIAccess.INIWrite(ini, "DBPaymentList", "C00_Desc", "Column_Id,Column_Name,Visibile,Col_Width,ColHeader_Alignment,Col_Alignment1-Left, 2-Center, 3-Right, 0-General");
                        // C00 is a visible 20-wide check column; counted with C01 to C33 it gives
                        // the 34 set in NoOfCols.
                        INIAccess.INIWrite(ini, "DBPaymentList", "C00_Name", "chk,chk,T,20,1,1");
                        INIAccess.INIWrite(ini, "DBPaymentList", "C01_Name", "No.,No.,F,30,1,1");
                        INIAccess.INIWrite(ini, "DBPaymentList", "C02_Name", "V_Id,Id,F,30,1,1");
                        // V_Date,Date,T,71,2,2 shows field V_Date under the header Date, visible,
                        // 71 wide, with header and cells both centred; amount columns such as
                        // BankAmt end in 3 to right-align their cells.
                        INIAccess.INIWrite(ini, "DBPaymentList", "C03_Name", "V_Date,Date,T,71,2,2");
                        INIAccess.INIWrite(ini, "DBPaymentList", "C04_Name", "V_VoucherNo,Vch.No,T,60,2,2");
                        INIAccess.INIWrite(ini, "DBPaymentList", "C05_Name", "V_AccId,Customer A/C Id,F,80,2,1");
                        INIAccess.INIWrite(ini, "DBPaymentList", "C06_Name", "CustName,Supplier,T,163,2,1");
                        INIAccess.INIWrite(ini, "DBPaymentList", "C07_Name", "BankId,Cash/Bank Id,F,150,2,1");
                        INIAccess.INIWrite(ini, "DBPaymentList", "C08_Name", "BankName,Cash/Bank,T,150,2,1");
                        INIAccess.INIWrite(ini, "DBPaymentList", "C09_Name", "BankAmt,Amount,T,112,2,3");
                        INIAccess.INIWrite(ini, "DBPaymentList", "C10_Name", "Charges2Amt,G.R.,T,81,2,3");
                        INIAccess.INIWrite(ini, "DBPaymentList", "C11_Name", "Charges3Amt,R.D.,T,73,2,3");
                        INIAccess.INIWrite(ini, "DBPaymentList", "C12_Name", "Charges4Amt,Disc,T,80,2,3");
                        INIAccess.INIWrite(ini, "DBPaymentList", "C13_Name", "Charges5Amt,Acc5Amt,F,73,2,3");
                        INIAccess.INIWrite(ini, "DBPaymentList", "C14_Name", "Charges6Amt,Acc6Amt,F,100,2,3");
                        INIAccess.INIWrite(ini, "DBPaymentList", "C15_Name", "Charges7Amt,Acc7Amt,F,100,2,3");
                        INIAccess.INIWrite(ini, "DBPaymentList", "C16_Name", "Charges8Amt,Acc8Amt,F,100,2,3");
                        INIAccess.INIWrite(ini, "DBPaymentList", "C17_Name", "Extra,Extra,F,100,2,3");
                        INIAccess.INIWrite(ini, "DBPaymentList", "C18_Name", "V_Amt,Total,T,100,2,3");
                        INIAccess.INIWrite(ini, "DBPaymentList", "C19_Name", "V_ChqNo,Chq NO,T,100,2,1");
                        INIAccess.INIWrite(ini, "DBPaymentList", "C20_Name", "V_ChqDate,Chq.Date,T,100,2,1");
                        INIAccess.INIWrite(ini, "DBPaymentList", "C21_Name", "V_DrawnOn,DrawnOn,T,90,2,1    ");
                        INIAccess.INIWrite(ini, "DBPaymentList", "C22_Name", "V_Branch,Branch,T,100,2,1");
                        INIAccess.INIWrite(ini, "DBPaymentList", "C23_Name", "V_Remarks,Remarks,T,100,2,1");
                        INIAccess.INIWrite(ini, "DBPaymentList", "C24_Name", "InvNo,Against Inv,T,100,2,1");
                        INIAccess.INIWrite(ini, "DBPaymentList", "C25_Name", "RefAmt,RefAmt,F,200,2,3");
                        INIAccess.INIWrite(ini, "DBPaymentList", "C26_Name", "OnAmount,OnAmount,T,100,2,3");
                        INIAccess.INIWrite(ini, "DBPaymentList", "C27_Name", "AgentName,AgentName,T,200,2,1");
                        INIAccess.INIWrite(ini, "DBPaymentList", "C28_Name", "V_VchFlag,VchFlage,T,100,2,1");
                        INIAccess.INIWrite(ini, "DBPaymentList", "C29_Name", "RFlag,RFlag,F,100,2,1");
                        INIAccess.INIWrite(ini, "DBPaymentList", "C30_Name", "V_ReferenceFlag,RFlag,F,100,2,1");
                        INIAccess.INIWrite(ini, "DBPaymentList", "C31_Name", "V_OrderId,OrderId,F,100,2,1");
                        INIAccess.INIWrite(ini, "DBPaymentList", "C32_Name", "V_Year,Year,F,120,2,1");
                        INIAccess.INIWrite(ini, "DBPaymentList", "C33_Name", "V_RefNo,DocNo,T,100,2,1");

                        // Raising NoOfCols to 54 makes C53 the new last column, which is written
                        // hidden (F).
                        INIAccess.INIWrite(ini, "DBPurchaseGInvoiceList", "NoOfCols", "54");
                        INIAccess.INIWrite(ini, "DBPurchaseGInvoiceList", "C53_Name", "IM_RMClear,RMClear,F,60,1,1");

                    }
                    toolStripMenuItem.Enabled = false;
                    Msg = "Success........" + Environment.NewLine;
                    Save(id, "Brasadex", Dept, Details1);
                    MessageBox.Show(Msg);

                }
                else
                {
                    MessageBox.Show("Please Run Previous Patch ");
                }
            }
            catch (Exception)
            {
                Msg = "UnSuccess........";
                MessageBox.Show(Msg);
                Save(id, "Brasadex", Dept, Details1);
                toolStripMenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// Patch 165, for Agency companies only, sets the CGST, SGST and IGST rows of the
        /// SalesReturnAgencyNew layout in every INI and then fixes tax fields on sales-return
        /// invoices. For any other company type it changes nothing but still records the patch as
        /// successful.
        /// </summary>
        private void btnPatch165_Click(object sender, EventArgs e)
        {
            int id = 165;
            string Dept = " INI  Changes";
            CurrentVerson = "6.2.117.4" + System.Environment.NewLine;
            date = DateTime.ParseExact("16/02/2018", "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            string Details1 = Dept;

            Button toolStripMenuItem = (sender as Button);
            try
            {
                if (btnPatch164.Enabled == false)
                {
                    // Exact, case-sensitive string comparison; any other CmpType skips both the
                    // INI and the database steps.
                    if (Program.CmpType == "Agency")
                    {
                        // Same INI pass as the other INI patches; these writes sit outside the
                        // Get_Id check and repeat on every run, whereas the SQL below runs only
                        // when Get_Id returns 0.
                        for (int i = 0; i < objCmp.dtCmpName.Rows.Count + 1; i++)
                        {
                            string ini = "";
                            if (i < objCmp.dtCmpName.Rows.Count == false)
                            {
                                ini = Program.oGlobal.CompanyIni;
                            }
                            else
                            {
                                ini = objCmp.dtCmpName.Rows[i]["CmpINI"].ToString();
                            }
                            INIAccess.INIWrite(ini, "SalesReturnAgencyNew", "R22_Name", "TX_08,CGST,T,+,T-04,%,0");
                            INIAccess.INIWrite(ini, "SalesReturnAgencyNew", "R23_Name", "TX_09,SGST,T,+,T-04,%,0");
                            INIAccess.INIWrite(ini, "SalesReturnAgencyNew", "R24_Name", "TX_10,IGST,T,+,T-04,%,0");
                        }
                        if (Get_Id(id) == 0)
                        {
                            cn = objCmp.ConnectForReader(0L);

                            string strCmd = "";
                            // Targets invoice_master rows whose IM_Suffix is 'SR'. REPLACE swaps
                            // every lowercase 'x' in the three percentage fields for '%' and
                            // resets the descriptions, so '9x' becomes '9%', while '9%' stays as
                            // it is, which makes the statement safe to repeat; an uppercase 'X' is
                            // not matched.
                            strCmd += "  update invoice_master  " + Environment.NewLine;
                            strCmd += "  set  IM_Tax08Perc = replace(IM_Tax08Perc,'x','%'),IM_Tax08Desc   = 'CGST',  " + Environment.NewLine;
                            strCmd += "    IM_Tax09Perc = replace(IM_Tax09Perc,'x','%'),IM_Tax09Desc   = 'SGST', " + Environment.NewLine;
                            strCmd += "   IM_Tax10Perc = replace(IM_Tax10Perc,'x','%'),IM_Tax10Desc   = 'IGST' " + Environment.NewLine;
                            strCmd += "  where IM_Suffix = 'SR' " + Environment.NewLine;

                            MySqlCommand cmd1 = new MySqlCommand(strCmd, cn);
                            cmd1.CommandTimeout = 360;
                            cmd1.ExecuteNonQuery();

                            // The identical statement text is rerun per listed company database,
                            // with null connections skipped as in the other SQL patches.
                            if (Program.oGlobal.RunAllCompanyPatch == "T")
                            {
                                for (int j = 0; j < objCmp.dtCmpName.Rows.Count; j++)
                                {
                                    string DBName = objCmp.dtCmpName.Rows[j]["DBName"].ToString();
                                    cn = objCmp.ConnectForNewConnection(DBName);
                                    if (cn != null)
                                    {
                                        cmd1 = new MySqlCommand(strCmd, cn);
                                        cmd1.CommandTimeout = 360;
                                        cmd1.ExecuteNonQuery();
                                    }
                                }
                            }
                        }
                    }
                    // Also reached for non-Agency companies, so the patch is saved and the next
                    // gate opens without any change having been made.
                    toolStripMenuItem.Enabled = false;
                    Msg = "Success........" + Environment.NewLine;
                    Save(id, "Brasadex", Dept, Details1);
                    MessageBox.Show(Msg);

                }
                else
                {
                    MessageBox.Show("Please Run Previous Patch ");
                }
            }
            catch (Exception)
            {
                // Same failure path as the other handlers: INI writes or SQL statements finished
                // before the exception are kept, and the patch is still saved and its button
                // disabled.
                Msg = "UnSuccess........";
                MessageBox.Show(Msg);
                Save(id, "Brasadex", Dept, Details1);
                toolStripMenuItem.Enabled = false;
            }
        }
    }
}
