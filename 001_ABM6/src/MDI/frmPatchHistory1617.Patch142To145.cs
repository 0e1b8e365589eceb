/*
 * Four click handlers apply patches 142 to 145 in sequence, and each refuses to run until the
 * previous patch's button has been disabled, so the buttons record which patches have run in this
 * session. Each handler sets the shared CurrentVerson and date fields and does its work inside a
 * try block. It then disables its own button, calls Save with the patch number and descriptions,
 * and shows Msg. Patch 142 runs SQL against the current database and, optionally, every company
 * database. Patches 143 to 145 write settings into each company INI file listed in
 * objCmp.dtCmpName and into the current company's INI file.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using ClassLibrary1;


using LorraTor;

namespace ABM_6.MDI
{
    public partial class frmPatchHistory1617 : Form
    {
        /// <summary>
        /// Replaces menu entry 203013 in m_menumaster. The current database is patched whenever
        /// this step runs, and each company database is patched as well when RunAllCompanyPatch is
        /// "T".
        /// </summary>
        private void btnPatch142_Click(object sender, EventArgs e)
        {
            int PatchNo = 142;
            string Description = " Database Changes";
            // CurrentVerson and date are set before the try, so they hold this patch's values even
            // when the patch is refused or fails. ParseExact with the invariant culture makes the
            // parse independent of the machine's regional settings, and a malformed literal would
            // throw outside the catch.
            CurrentVerson = "6.2.108.7" + Environment.NewLine;
            date = DateTime.ParseExact("21/12/2017", "dd/MM/yyyy", CultureInfo.InvariantCulture);

            string CompletePatchDescription = Description;

            // objBtn is the clicked button; disabling it on completion is what marks this patch as
            // run.
            Button objBtn = sender as Button;
            try
            {

                // Order guard: patch 141's button must already be disabled, which only happens
                // when that handler has finished. Otherwise nothing is changed and the user is
                // asked to run the previous patch.
                if (btnPatch141.Enabled == false)
                {
                    // Get_Id is queried with the patch number, and only a zero result runs the
                    // SQL. Any other result skips straight to disabling the button and calling
                    // Save, so the handler still reports success.
                    if (Get_Id(PatchNo) == 0)
                    {
                        // ConnectForReader(0) supplies the connection for the current database,
                        // which is patched first whatever the all-company setting is.
                        cn = objCmp.ConnectForReader(0);


                        string SQLString1 = "";

                        // Deleting the row first means the INSERT below never meets an existing
                        // 203013 row, so the pair of statements can be run again and still leaves
                        // a single entry.
                        SQLString1 = SQLString1 + " delete from m_menumaster where M_id = 203013; " + Environment.NewLine;
                        SQLString1 = SQLString1 + " INSERT INTO `m_menumaster` (`M_Id`, `M_Name`, `M_Visible`, `M_MainForm`, `M_FormType`, `M_Form`, `M_Remarks`, `M_GrpNO`) VALUES ('203013', 'mnuSalesGCommList', 'F', ' ', 'Agent Comm List', 'frmAgentcommList', ' ', '203010'); " + Environment.NewLine;

                        // Both statements travel in one command text separated by semicolons, so a
                        // single ExecuteNonQuery call runs them in order.
                        MySql.Data.MySqlClient.MySqlCommand cmdd = new MySql.Data.MySqlClient.MySqlCommand(SQLString1, cn);
                        cmdd.ExecuteNonQuery();

                        // Only the exact string "T" enables the per-company pass; any other value,
                        // including lower-case "t", leaves the company databases untouched.
                        if (Program.oGlobal.RunAllCompanyPatch == "T")
                        {
                            for (int i = 0; i < objCmp.dtCmpName.Rows.Count; i++)
                            {
                                string gDbName = objCmp.dtCmpName.Rows[i]["DBName"].ToString();

                                // cn is overwritten for each company. A null connection skips that
                                // company silently, so a database that cannot be opened is neither
                                // patched nor reported.
                                cn = objCmp.ConnectForNewConnection(gDbName);
                                if (cn != null)
                                {
                                    // The same SQL text is reused, so each company database ends
                                    // with the same single menu row as the current database.
                                    cmdd = new MySql.Data.MySqlClient.MySqlCommand(SQLString1, cn);
                                    cmdd.ExecuteNonQuery();

                                }
                            }
                        }


                    }
                    // Disabling the button releases patch 143's guard, so this step must happen
                    // before that patch can run.
                    objBtn.Enabled = false;
                    Msg = "Success........" + Environment.NewLine;
                    // Save receives the patch number, a fixed name string and the description
                    // twice, because CompletePatchDescription is just a copy of Description here.
                    Save(PatchNo, "Kiran", Description, CompletePatchDescription);
                    MessageBox.Show(Msg);
                }
                else
                {
                    MessageBox.Show("Please Run Previous Patch ");
                }
            }

            catch (Exception ex)
            {
                // Only this fixed text reaches the user; the exception's message is not displayed,
                // and changes made before the failure are not undone.
                Msg = "UnSuccess........";
                MessageBox.Show(Msg);
                Save(PatchNo, "Kiran", Description, CompletePatchDescription);
                objBtn.Enabled = false;
            }
        }


        /// <summary>
        /// Writes GST and round-off account ids into the Global section, and column layouts for the
        /// PaymentNew and ReceiptNew grids, into every company INI file.
        /// </summary>
        private void btnPatch143_Click(object sender, EventArgs e)
        {
            int PatchNo = 143;
            string Description = " Database Changes";
            CurrentVerson = "6.2.108.11" + Environment.NewLine;
            date = DateTime.ParseExact("25/12/2017", "dd/MM/yyyy", CultureInfo.InvariantCulture);

            string CompletePatchDescription = Description;

            Button objBtn = sender as Button;
            try
            {

                // Runs only after patch 142's button has been disabled.
                if (btnPatch142.Enabled == false)
                {
                    // The loop makes one more pass than dtCmpName has rows. Passes 0 to Count-1
                    // use each row's CmpINI, and the extra final pass uses the current company's
                    // INI. With 3 rows, x takes 0, 1 and 2 for the listed files and 3 for
                    // Program.oGlobal.CompanyIni, so 4 files are written; with no rows, only the
                    // current company's file is written.
                    for (int x = 0; x < objCmp.dtCmpName.Rows.Count + 1; x++)
                    {
                        string gCmpIni = "";

                        if (x >= objCmp.dtCmpName.Rows.Count)
                        {
                            // If the current company's INI is also listed in dtCmpName, it is
                            // written twice with identical values.
                            gCmpIni = Program.oGlobal.CompanyIni;
                        }
                        else
                        {
                            gCmpIni = objCmp.dtCmpName.Rows[x]["CmpINI"].ToString();
                        }

                        // The four keys ending in RC get account ids that differ from the matching
                        // keys without that suffix, which are written below.
                        INIAccess.INIWrite(gCmpIni, "Global", "CESSAccRC", "29900031");
                        INIAccess.INIWrite(gCmpIni, "Global", "IGSTAccRC", "29900032");
                        INIAccess.INIWrite(gCmpIni, "Global", "SGSTAccRC", "29900033");
                        INIAccess.INIWrite(gCmpIni, "Global", "CGSTAccRC", "29900034");


                        // Sales and purchase round-off are given the same account id.
                        INIAccess.INIWrite(gCmpIni, "Global", "RoundOffSales", "29900025");
                        INIAccess.INIWrite(gCmpIni, "Global", "RoundOffPurchase", "29900025");


                        INIAccess.INIWrite(gCmpIni, "Global", "IGSTAcc", "29900022");
                        INIAccess.INIWrite(gCmpIni, "Global", "CGSTAcc", "29900024");
                        INIAccess.INIWrite(gCmpIni, "Global", "SGSTAcc", "29900023");
                        INIAccess.INIWrite(gCmpIni, "Global", "CESSAcc", "29900021");









                        // MaxCounter1 is 25, matching the 25 column keys C00_Name to C24_Name
                        // written next. Each value has six comma-separated fields, and the third
                        // is always T or F.
                        INIAccess.INIWrite(gCmpIni, "PaymentNew", "MaxCounter1", "25");

                        INIAccess.INIWrite(gCmpIni, "PaymentNew", "C00_Name", "Flag,Flag,F,50,1,1");
                        INIAccess.INIWrite(gCmpIni, "PaymentNew", "C01_Name", "No.,No,T,20,1,1");
                        INIAccess.INIWrite(gCmpIni, "PaymentNew", "C02_Name", "R Id,R Id,F,70,1,1");
                        INIAccess.INIWrite(gCmpIni, "PaymentNew", "C03_Name", "R Type,R Type,F,100,1,1");
                        INIAccess.INIWrite(gCmpIni, "PaymentNew", "C04_Name", "Invoice No,Inv.No,T,75,1,1");
                        INIAccess.INIWrite(gCmpIni, "PaymentNew", "C05_Name", "Date,Inv.Date,T,70,1,2");
                        INIAccess.INIWrite(gCmpIni, "PaymentNew", "C06_Name", "Inv.Amount,Inv.Amt,T,70,1,3");
                        INIAccess.INIWrite(gCmpIni, "PaymentNew", "C07_Name", "RcvdAmt,PymtAmt,T,70,1,3");
                        INIAccess.INIWrite(gCmpIni, "PaymentNew", "C08_Name", "SRAmt,PrAmt,T,50,1,3");
                        INIAccess.INIWrite(gCmpIni, "PaymentNew", "C09_Name", "TotalRcvd,TotalRcvd,T,75,1,3");
                        INIAccess.INIWrite(gCmpIni, "PaymentNew", "C10_Name", "Amt Pending,Pending,T,70,1,3");
                        INIAccess.INIWrite(gCmpIni, "PaymentNew", "C11_Name", "Cash/Bank,Cash/Bank,T,77,1,3");
                        INIAccess.INIWrite(gCmpIni, "PaymentNew", "C12_Name", "G.R,G.R,T,70,1,3");
                        INIAccess.INIWrite(gCmpIni, "PaymentNew", "C13_Name", "R.D.,R.D.,T,70,1,3");
                        INIAccess.INIWrite(gCmpIni, "PaymentNew", "C14_Name", "Disc.,Disc.,T,70,1,3");
                        INIAccess.INIWrite(gCmpIni, "PaymentNew", "C15_Name", "C-4,C-4,F,50,1,3");
                        INIAccess.INIWrite(gCmpIni, "PaymentNew", "C16_Name", "C-5,C-5,F,50,1,3");
                        INIAccess.INIWrite(gCmpIni, "PaymentNew", "C17_Name", "C-6,C-6,F,50,1,3");
                        INIAccess.INIWrite(gCmpIni, "PaymentNew", "C18_Name", "C-7,C-7,F,50,1,3");
                        INIAccess.INIWrite(gCmpIni, "PaymentNew", "C19_Name", "Total,Total,T,70,1,3");
                        INIAccess.INIWrite(gCmpIni, "PaymentNew", "C20_Name", "NetAmt,NetAmt,T,70,1,3");
                        INIAccess.INIWrite(gCmpIni, "PaymentNew", "C21_Name", "AgentId,AgentId,F,100,1,1");
                        INIAccess.INIWrite(gCmpIni, "PaymentNew", "C22_Name", "Agentname,Agent,F,100,1,1");
                        INIAccess.INIWrite(gCmpIni, "PaymentNew", "C23_Name", "ManualFlag,ManualFlag,F,100,1,1");
                        INIAccess.INIWrite(gCmpIni, "PaymentNew", "C24_Name", "OrderId,OrderId,F,100,1,1");



                        // ReceiptNew repeats the PaymentNew layout except for three entries: C07
                        // and C08 have different second fields, and C22 has T instead of F as its
                        // third field.
                        INIAccess.INIWrite(gCmpIni, "ReceiptNew", "MaxCounter1", "25");

                        INIAccess.INIWrite(gCmpIni, "ReceiptNew", "C00_Name", "Flag,Flag,F,50,1,1");
                        INIAccess.INIWrite(gCmpIni, "ReceiptNew", "C01_Name", "No.,No,T,20,1,1");
                        INIAccess.INIWrite(gCmpIni, "ReceiptNew", "C02_Name", "R Id,R Id,F,70,1,1");
                        INIAccess.INIWrite(gCmpIni, "ReceiptNew", "C03_Name", "R Type,R Type,F,100,1,1");
                        INIAccess.INIWrite(gCmpIni, "ReceiptNew", "C04_Name", "Invoice No,Inv.No,T,75,1,1");
                        INIAccess.INIWrite(gCmpIni, "ReceiptNew", "C05_Name", "Date,Inv.Date,T,70,1,2");
                        INIAccess.INIWrite(gCmpIni, "ReceiptNew", "C06_Name", "Inv.Amount,Inv.Amt,T,70,1,3");
                        INIAccess.INIWrite(gCmpIni, "ReceiptNew", "C07_Name", "RcvdAmt,RcvdAmt,T,70,1,3");
                        INIAccess.INIWrite(gCmpIni, "ReceiptNew", "C08_Name", "SRAmt,SrAmt,T,50,1,3");
                        INIAccess.INIWrite(gCmpIni, "ReceiptNew", "C09_Name", "TotalRcvd,TotalRcvd,T,75,1,3");
                        INIAccess.INIWrite(gCmpIni, "ReceiptNew", "C10_Name", "Amt Pending,Pending,T,70,1,3");
                        INIAccess.INIWrite(gCmpIni, "ReceiptNew", "C11_Name", "Cash/Bank,Cash/Bank,T,77,1,3");
                        INIAccess.INIWrite(gCmpIni, "ReceiptNew", "C12_Name", "G.R,G.R,T,70,1,3");
                        INIAccess.INIWrite(gCmpIni, "ReceiptNew", "C13_Name", "R.D.,R.D.,T,70,1,3");
                        INIAccess.INIWrite(gCmpIni, "ReceiptNew", "C14_Name", "Disc.,Disc.,T,70,1,3");
                        INIAccess.INIWrite(gCmpIni, "ReceiptNew", "C15_Name", "C-4,C-4,F,50,1,3");
                        INIAccess.INIWrite(gCmpIni, "ReceiptNew", "C16_Name", "C-5,C-5,F,50,1,3");
                        INIAccess.INIWrite(gCmpIni, "ReceiptNew", "C17_Name", "C-6,C-6,F,50,1,3");
                        INIAccess.INIWrite(gCmpIni, "ReceiptNew", "C18_Name", "C-7,C-7,F,50,1,3");
                        INIAccess.INIWrite(gCmpIni, "ReceiptNew", "C19_Name", "Total,Total,T,70,1,3");
                        INIAccess.INIWrite(gCmpIni, "ReceiptNew", "C20_Name", "NetAmt,NetAmt,T,70,1,3");
                        INIAccess.INIWrite(gCmpIni, "ReceiptNew", "C21_Name", "AgentId,AgentId,F,100,1,1");
                        INIAccess.INIWrite(gCmpIni, "ReceiptNew", "C22_Name", "Agentname,Agent,T,100,1,1");
                        INIAccess.INIWrite(gCmpIni, "ReceiptNew", "C23_Name", "ManualFlag,ManualFlag,F,100,1,1");
                        INIAccess.INIWrite(gCmpIni, "ReceiptNew", "C24_Name", "OrderId,OrderId,F,100,1,1");
                    }
                    // Success is reported only after every INI file in the loop has been written.
                    // An exception from INIWrite partway through leaves the files written before
                    // it changed.
                    objBtn.Enabled = false;
                    Msg = "Success........" + Environment.NewLine;
                    Save(PatchNo, "Kiran", Description, CompletePatchDescription);
                    MessageBox.Show(Msg);
                }
                else
                {
                    MessageBox.Show("Please Run Previous Patch ");
                }
            }

            catch (Exception ex)
            {
                Msg = "UnSuccess........";
                MessageBox.Show(Msg);
                Save(PatchNo, "Kiran", Description, CompletePatchDescription);
                objBtn.Enabled = false;
            }
        }


        /// <summary>
        /// Turns on ShowInAllvouchers in the Common section, then writes the grid width, column
        /// count and column layout for BankReconcilationReport into every company INI file.
        /// </summary>
        private void btnPatch144_Click(object sender, EventArgs e)
        {
            int PatchNo = 144;
            string Description = " Database Changes";
            CurrentVerson = "6.2.109.1" + Environment.NewLine;
            date = DateTime.ParseExact("26/12/2017", "dd/MM/yyyy", CultureInfo.InvariantCulture);

            string CompletePatchDescription = Description;

            Button objBtn = sender as Button;
            try
            {

                // Runs only after patch 143's button has been disabled.
                if (btnPatch143.Enabled == false)
                {
                    // Same rows-plus-one loop as patch 143, so the current company's INI is
                    // written on the final pass.
                    for (int x = 0; x < objCmp.dtCmpName.Rows.Count + 1; x++)
                    {
                        string gCmpIni = "";

                        if (x >= objCmp.dtCmpName.Rows.Count)
                        {
                            gCmpIni = Program.oGlobal.CompanyIni;
                        }
                        else
                        {
                            gCmpIni = objCmp.dtCmpName.Rows[x]["CmpINI"].ToString();
                        }

                        INIAccess.INIWrite(gCmpIni, "Common", "ShowInAllvouchers", "Y");

                        INIAccess.INIWrite(gCmpIni, "BankReconcilationReport", "GridWidth", "990");
                        INIAccess.INIWrite(gCmpIni, "BankReconcilationReport", "NoOfCols", "20");
                        // Column keys run from C00_Name to C18_Name, and each value keeps the
                        // six-field comma-separated format used by the other grids.
                        INIAccess.INIWrite(gCmpIni, "BankReconcilationReport", "C00_Name", "Sr No.,SrNo.,T,45,1,2");
                        INIAccess.INIWrite(gCmpIni, "BankReconcilationReport", "C01_Name", "Voucher Id,Voucher Id,F,50,1,1");
                        INIAccess.INIWrite(gCmpIni, "BankReconcilationReport", "C02_Name", "Voucher Date,Vch.Date,T,72,1,2");
                        INIAccess.INIWrite(gCmpIni, "BankReconcilationReport", "C03_Name", "Account Id,Account Id,F,150,1,1");
                        INIAccess.INIWrite(gCmpIni, "BankReconcilationReport", "C04_Name", "Account Name,Account Name,T,230,1,1");
                        INIAccess.INIWrite(gCmpIni, "BankReconcilationReport", "C05_Name", "Details,Details,F,80,1,1");
                        INIAccess.INIWrite(gCmpIni, "BankReconcilationReport", "C06_Name", "Ref NO,Ref No,F,80,1,2");
                        INIAccess.INIWrite(gCmpIni, "BankReconcilationReport", "C07_Name", "Vch NO,VchNo,T,62,1,2");
                        INIAccess.INIWrite(gCmpIni, "BankReconcilationReport", "C08_Name", "V. Type,V.Type,T,61,1,1");
                        INIAccess.INIWrite(gCmpIni, "BankReconcilationReport", "C09_Name", "Remarks,Remarks,F,200,1,1");
                        INIAccess.INIWrite(gCmpIni, "BankReconcilationReport", "C10_Name", "Debit Amount,Debit Amount,T,95,1,3");
                        INIAccess.INIWrite(gCmpIni, "BankReconcilationReport", "C11_Name", "Credit Amount,Credit Amount,T,95,1,3");
                        INIAccess.INIWrite(gCmpIni, "BankReconcilationReport", "C12_Name", "Bal Amount Sign,Bal Amount Sign,F,130,1,2");
                        INIAccess.INIWrite(gCmpIni, "BankReconcilationReport", "C13_Name", "Bal Amount,Bal Amount,T,105,1,3");
                        INIAccess.INIWrite(gCmpIni, "BankReconcilationReport", "C14_Name", "Remarks,Remarks,F,150,1,1");
                        INIAccess.INIWrite(gCmpIni, "BankReconcilationReport", "C15_Name", "Sort Flag,Sort Flag,F,150,1,2");
                        INIAccess.INIWrite(gCmpIni, "BankReconcilationReport", "C16_Name", "ChqDetail,ChqDetail,T,130,1,3");
                        INIAccess.INIWrite(gCmpIni, "BankReconcilationReport", "C17_Name", "Extra1,Extra1,F,200,1,1");
                        INIAccess.INIWrite(gCmpIni, "BankReconcilationReport", "C18_Name", "Extra1,Extra1,F,150,1,2");
                    }
                    // Disabling this button unblocks patch 145.
                    objBtn.Enabled = false;
                    Msg = "Success........" + Environment.NewLine;
                    Save(PatchNo, "Kiran", Description, CompletePatchDescription);
                    MessageBox.Show(Msg);
                }
                else
                {
                    MessageBox.Show("Please Run Previous Patch ");
                }
            }

            catch (Exception ex)
            {
                Msg = "UnSuccess........";
                MessageBox.Show(Msg);
                Save(PatchNo, "Kiran", Description, CompletePatchDescription);
                objBtn.Enabled = false;
            }
        }

        /// <summary>
        /// Writes one column entry for the ChequeBookList grid into every company INI file.
        /// </summary>
        private void btnPatch145_Click(object sender, EventArgs e)
        {
            int PatchNo = 145;
            string Description = " Database Changes";
            CurrentVerson = "6.2.109.2" + Environment.NewLine;
            date = DateTime.ParseExact("27/12/2017", "dd/MM/yyyy", CultureInfo.InvariantCulture);

            string CompletePatchDescription = Description;

            Button objBtn = sender as Button;
            try
            {

                // Runs only once patch 144's button is disabled.
                if (btnPatch144.Enabled == false)
                {
                    // Same rows-plus-one loop as the two previous patches: the listed company
                    // files first, then the current company's file.
                    for (int x = 0; x < objCmp.dtCmpName.Rows.Count + 1; x++)
                    {
                        string gCmpIni = "";

                        if (x >= objCmp.dtCmpName.Rows.Count)
                        {
                            gCmpIni = Program.oGlobal.CompanyIni;
                        }
                        else
                        {
                            gCmpIni = objCmp.dtCmpName.Rows[x]["CmpINI"].ToString();
                        }

                        // Only C00_Name is written. Its second field is empty, so the value holds
                        // two consecutive commas.
                        INIAccess.INIWrite(gCmpIni, "ChequeBookList", "C00_Name", "chk,,T,20,1,1");

                    }
                    // Reaching this line means the key was written to every file in the loop; an
                    // exception partway through jumps to the catch instead.
                    objBtn.Enabled = false;
                    Msg = "Success........" + Environment.NewLine;
                    Save(PatchNo, "Kiran", Description, CompletePatchDescription);
                    MessageBox.Show(Msg);
                }
                else
                {
                    MessageBox.Show("Please Run Previous Patch ");
                }
            }

            catch (Exception ex)
            {
                Msg = "UnSuccess........";
                MessageBox.Show(Msg);
                Save(PatchNo, "Kiran", Description, CompletePatchDescription);
                objBtn.Enabled = false;
            }
        }

    }
}
